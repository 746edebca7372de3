#!/bin/bash
# Installs what the site needs, builds it, creates its databases when they are missing and
# serves it on http://127.0.0.1:$PORT/ (8080) through fastcgi-mono-server4 behind nginx.
# SITE names another directory to serve a copy of the built site from. Ctrl-C stops both servers.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
SITE=${SITE:-$PWD/StoreMVC}
PACKAGES="mono-fastcgi-server4 nginx-light libmono-system-web-mvc3.0-cil libmono-system-data-entity4.0-cil libmono-sqlite4.0-cil sqlite3"
dpkg -s $PACKAGES >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $PACKAGES; }
dotnet build -nologo -v q StoreMVC/StoreMVC.csproj
mkdir -p "$SITE/App_Data"
[ "$SITE" -ef StoreMVC ] || cp -r StoreMVC/{Global.asax,Web.config,Views,bin} "$SITE"
[ -f "$SITE/App_Data/aspnetdb.sqlite" ] || sqlite3 "$SITE/App_Data/aspnetdb.sqlite" < StoreMVC/aspnetdb.sql
[ -f "$SITE/App_Data/StoreDB.sqlite" ] || sqlite3 "$SITE/App_Data/StoreDB.sqlite" < StoreMVCModels/StoreDB.sql

RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1000));
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:$((PORT + 1000)) &
MONO=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $MONO $NGINX 2>/dev/null; wait; rm -rf "$RUN"' EXIT INT TERM
echo "StoreMVC on http://127.0.0.1:$PORT/"
wait
