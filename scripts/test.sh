#!/usr/bin/env bash
# Installs what is needed, builds everything and runs the tests against a MariaDB that it starts and stops.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$ROOT"
scripts/install.sh
dotnet build VELBEZA.CPOS.sln
export CPOS_RUN_DIR="${CPOS_RUN_DIR:-/tmp/velbeza-cpos-test}"
rm -rf "$CPOS_RUN_DIR"
scripts/mariadb.sh start
trap 'scripts/mariadb.sh stop; rm -rf "$CPOS_RUN_DIR"' EXIT
dotnet test VELBEZA.CPOS.sln --no-build
