#!/bin/bash
# Starts the site on 127.0.0.1: the SQL Server stand-in, fastcgi-mono-server4 and nginx; Ctrl-C stops all three.
# DB names the SQLite file (default run/WRLJOB.db), made from src/App_Data/WRLJOB.sql when it is new.
cd "$(dirname "$0")" && mkdir -p run
PORT=$(sed -n 's/.*Data Source=127.0.0.1,\([0-9]*\).*/\1/p' src/web.config)
python3 stubs/sqlserver.py "$PORT" "${DB:-run/WRLJOB.db}" src/App_Data/WRLJOB.sql & pids=$!
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 & pids="$pids $!"
nginx -p "$PWD/" -c nginx.conf -e run/error.log & pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
trap exit INT TERM
echo "Open http://127.0.0.1:8080/ViewClgDetails.aspx"
wait
