#!/usr/bin/env bash
# Stops what scripts/start.sh started.
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN_DIR="${CPOS_RUN_DIR:-/tmp/velbeza-cpos}"
for name in nginx fastcgi; do
    if [ -f "$RUN_DIR/$name.pid" ]; then
        kill "$(cat "$RUN_DIR/$name.pid")" 2>/dev/null
        rm -f "$RUN_DIR/$name.pid"
    fi
done
"$ROOT/scripts/mariadb.sh" stop
