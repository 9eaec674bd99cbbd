#!/bin/bash
# Builds the shop, creates its database from schema.sql when it is missing, and serves it on
# http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4 until stopped.
# SITE=<folder> serves a fresh copy of src/ (with a fresh database) from that folder instead.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -nologo -v q
site=${SITE:-$root/src}
if [ "$site" != "$root/src" ]; then rm -rf "$site"; cp -r "$root/src" "$site"; rm -f "$site/App_Data/OnlineShopping.db"; fi
[ -f "$site/App_Data/OnlineShopping.db" ] || sqlite3 "$site/App_Data/OnlineShopping.db" < "$site/App_Data/schema.sql"
run=$(mktemp -d)
chmod 755 "$run"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
mono=$!
nginx -e stderr -p "$run" -c "$root/nginx.conf" &
web=$!
trap 'exit' INT TERM
trap 'kill $mono $web; rm -rf "$run"' EXIT
wait
