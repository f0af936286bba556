#!/usr/bin/env bash
# Starts a private MariaDB on 127.0.0.1:3306 (data in .db/) unless it runs, and creates database $1
# (user pos, password pos) from the Data part's Schema.sql: anew with "fresh", else only if missing.
set -euo pipefail
cd "$(dirname "$0")/.."
D=$PWD/.db; SQL="mariadb -uroot -S $D/s.sock"
if ! $SQL -e 'SELECT 1' >/dev/null 2>&1; then
  [ -d "$D/mysql" ] || mariadb-install-db --user=root --datadir="$D" --auth-root-authentication-method=socket --skip-test-db >/dev/null
  setsid mariadbd --no-defaults --user=root --datadir="$D" --socket="$D/s.sock" --port=3306 --bind-address=127.0.0.1 \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --old-mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS >"$D/server.log" 2>&1 < /dev/null &
  for _ in $(seq 60); do $SQL -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 0.5; done
fi
[ "${2:-}" = fresh ] && $SQL -e "DROP DATABASE IF EXISTS $1"
if ! $SQL -e "USE $1" 2>/dev/null; then
  $SQL -e "CREATE DATABASE $1; CREATE USER IF NOT EXISTS 'pos'@'127.0.0.1' IDENTIFIED BY 'pos'; GRANT ALL ON $1.* TO 'pos'@'127.0.0.1'"
  $SQL "$1" < POSRestWebPlateform.Data/Schema.sql
  [ "${2:-}" = fresh ] || $SQL "$1" < POSRestWebPlateform.Data/Seed.sql
fi
