#!/usr/bin/env bash
# Builds every part and runs the tests on a fresh test database (posrest_test).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh posrest_test fresh
dotnet test POSRestWebPlateform.slnx "$@"
