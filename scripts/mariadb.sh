#!/usr/bin/env bash
# Starts/stops a private MariaDB server for VELBEZA CPOS (stands in for SQL Server).
#   scripts/mariadb.sh start   # init datadir if needed, start, create CPOS + user cpos/cpos, load schema
#   scripts/mariadb.sh stop
# Environment: CPOS_RUN_DIR (default /tmp/velbeza-cpos), CPOS_DB_PORT (default 3307).
set -e

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN_DIR="${CPOS_RUN_DIR:-/tmp/velbeza-cpos}"
PORT="${CPOS_DB_PORT:-3307}"
DATA_DIR="$RUN_DIR/mariadb"
SOCKET="$RUN_DIR/mariadb.sock"
PID_FILE="$RUN_DIR/mariadb.pid"
LOG_FILE="$RUN_DIR/mariadb.log"
SCHEMA="$ROOT/VELBEZA.CPOS.DAL/Database/CPOS.sql"

# Prints the server's pid when it is running, else nothing (and returns 1).
running_pid() {
    local pid
    [ -f "$PID_FILE" ] || return 1
    pid="$(cat "$PID_FILE" 2>/dev/null || true)"
    [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null || return 1
    echo "$pid"
}

root_sql() {
    mariadb --no-defaults --default-character-set=utf8mb4 -uroot --socket="$SOCKET" "$@"
}

start() {
    local pid
    if pid="$(running_pid)"; then
        echo "MariaDB already running (pid $pid, port $PORT, socket $SOCKET)"
        return 0
    fi
    rm -f "$PID_FILE"
    mkdir -p "$RUN_DIR"

    if [ ! -d "$DATA_DIR" ]; then
        echo "Initialising datadir $DATA_DIR"
        if ! mariadb-install-db --user=root --datadir="$DATA_DIR" \
                --auth-root-authentication-method=normal --skip-test-db >>"$LOG_FILE" 2>&1; then
            rm -rf "$DATA_DIR"
            echo "mariadb-install-db failed, see $LOG_FILE" >&2
            return 1
        fi
    fi

    echo "Starting mariadbd on 127.0.0.1:$PORT"
    nohup mariadbd --no-defaults --user=root --datadir="$DATA_DIR" --socket="$SOCKET" \
        --bind-address=127.0.0.1 --port="$PORT" --pid-file="$PID_FILE" \
        </dev/null >>"$LOG_FILE" 2>&1 &
    pid=$!

    local i
    for i in $(seq 1 60); do
        if mariadb-admin --no-defaults -uroot --socket="$SOCKET" ping >/dev/null 2>&1; then
            break
        fi
        if ! kill -0 "$pid" 2>/dev/null; then
            echo "mariadbd exited during start; last lines of $LOG_FILE:" >&2
            tail -n 20 "$LOG_FILE" >&2
            return 1
        fi
        sleep 0.5
    done
    if ! mariadb-admin --no-defaults -uroot --socket="$SOCKET" ping >/dev/null 2>&1; then
        echo "mariadbd did not answer within 30 s, see $LOG_FILE" >&2
        kill "$pid" 2>/dev/null || true
        return 1
    fi
    echo "MariaDB running (pid $pid)"

    if [ -z "$(root_sql -N -e "SHOW DATABASES LIKE 'CPOS'")" ]; then
        echo "Creating database CPOS and user cpos, loading $SCHEMA"
        root_sql -e "
            CREATE DATABASE CPOS CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
            CREATE USER IF NOT EXISTS 'cpos'@'127.0.0.1' IDENTIFIED BY 'cpos';
            CREATE USER IF NOT EXISTS 'cpos'@'localhost' IDENTIFIED BY 'cpos';
            CREATE USER IF NOT EXISTS 'cpos'@'%' IDENTIFIED BY 'cpos';
            GRANT ALL PRIVILEGES ON CPOS.* TO 'cpos'@'127.0.0.1';
            GRANT ALL PRIVILEGES ON CPOS.* TO 'cpos'@'localhost';
            GRANT ALL PRIVILEGES ON CPOS.* TO 'cpos'@'%';
            FLUSH PRIVILEGES;"
        if ! root_sql CPOS <"$SCHEMA"; then
            # Leave no half-loaded database behind: the next start retries.
            root_sql -e "DROP DATABASE IF EXISTS CPOS" || true
            echo "Loading $SCHEMA failed" >&2
            return 1
        fi
        echo "Schema loaded"
    else
        echo "Database CPOS exists, schema not reloaded"
    fi
}

stop() {
    local pid i
    if ! pid="$(running_pid)"; then
        echo "MariaDB not running"
        rm -f "$PID_FILE"
        return 0
    fi
    echo "Stopping mariadbd (pid $pid)"
    kill "$pid"
    for i in $(seq 1 120); do
        kill -0 "$pid" 2>/dev/null || { rm -f "$PID_FILE"; echo "Stopped"; return 0; }
        sleep 0.5
    done
    echo "mariadbd (pid $pid) still running after 60 s" >&2
    return 1
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
