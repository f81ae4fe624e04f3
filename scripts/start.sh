#!/usr/bin/env bash
# Starts what the site needs: the SQL Server stand-in (stubs/SqlServer), fastcgi-mono-server4 for Web/ and nginx on
# 127.0.0.1:$PORT (default 8080). Ctrl-C (or scripts/stop.sh) stops all three.
# Settings (environment): PORT, DB_PORT (must match Web.config's Q_ConnectionString), FCGI_PORT, WEB (site folder), RUN (work folder).
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
PORT=${PORT:-8080}; DB_PORT=${DB_PORT:-14330}; FCGI_PORT=${FCGI_PORT:-9000}
WEB=${WEB:-$root/Web}; RUN=${RUN:-$root/.run}
mkdir -p "$RUN/nginx/tmp"
echo $$ > "$RUN/start.pid"
trap 'trap - INT TERM EXIT; kill $(jobs -p) 2>/dev/null; wait' INT TERM EXIT
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$DB_PORT" "$RUN/Repair.db" "$root/db/Repair.sql" &
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:"$FCGI_PORT" --printlog=false &
sed -e "s|@PORT@|$PORT|" -e "s|@FCGI_PORT@|$FCGI_PORT|" -e "s|@WEB@|$WEB|" "$root/scripts/nginx.conf" > "$RUN/nginx/nginx.conf"
nginx -p "$RUN/nginx" -c nginx.conf -e error.log -g 'daemon off;' &
echo "site: http://127.0.0.1:$PORT/"
wait
