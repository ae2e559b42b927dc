#!/usr/bin/env bash
# Starts the program: MariaDB (schema created when absent), fastcgi-mono-server4 on the web folder and nginx on
# 127.0.0.1:$CPOS_PORT (default 8080). scripts/stop.sh stops all three.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN_DIR="${CPOS_RUN_DIR:-/tmp/velbeza-cpos}"
PORT="${CPOS_PORT:-8080}"
FCGI_PORT="${CPOS_FCGI_PORT:-9000}"
WEB="$ROOT/VELBEZA.CPOS.API"
cd "$ROOT"
scripts/install.sh
dotnet build "$WEB/VELBEZA.CPOS.API.csproj"
scripts/mariadb.sh start
mkdir -p "$RUN_DIR/nginx"
nohup fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:"$FCGI_PORT" >"$RUN_DIR/fastcgi.log" 2>&1 &
echo $! > "$RUN_DIR/fastcgi.pid"
cat > "$RUN_DIR/nginx/nginx.conf" <<CONF
daemon off;
pid $RUN_DIR/nginx/nginx.pid;
error_log $RUN_DIR/nginx/error.log;
events {}
http {
    access_log $RUN_DIR/nginx/access.log;
    client_body_temp_path $RUN_DIR/nginx/body;
    fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
    proxy_temp_path $RUN_DIR/nginx/proxy;
    server {
        listen 127.0.0.1:$PORT;
        location / {
            root $WEB;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
nohup nginx -c "$RUN_DIR/nginx/nginx.conf" >"$RUN_DIR/nginx/nginx.out" 2>&1 &
echo $! > "$RUN_DIR/nginx.pid"
echo "VELBEZA CPOS listening on http://127.0.0.1:$PORT/ (stop: scripts/stop.sh)"
