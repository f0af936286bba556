#!/usr/bin/env bash
# Starts the whole program at http://127.0.0.1:8080/: MariaDB (database posrest, schema and seed
# loaded once), a build of the site, fastcgi-mono-server4 and nginx. "stop" stops the site.
set -euo pipefail
cd "$(dirname "$0")/.."
RUN=$PWD/.run; SITE=$PWD/POSRestWebPlateform
[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
rm -f "$RUN"/*.pid
[ "${1:-}" = stop ] && exit 0
bash scripts/db.sh posrest
dotnet build "$SITE/POSRestWebPlateform.csproj" -v q -nologo
mkdir -p "$RUN/home" "$RUN/tmp"
HOME=$RUN/home TMPDIR=$RUN/tmp MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$SITE" \
  /socket=tcp:127.0.0.1:9001 >"$RUN/fastcgi.log" 2>&1 </dev/null &
echo $! >"$RUN/fastcgi.pid"
sed "s|@SITE@|$SITE|; s|@RUN@|$RUN|g" host/nginx.conf >"$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
echo "Serving http://127.0.0.1:8080/ (the first page takes some seconds); stop: bash scripts/start.sh stop"
