#!/bin/bash
# Builds the stand-ins in stubs/, then starts the SQL Server stand-in (on the port in src/web.config, loading
# src/App_Data/schema.sql and then any .sql files named here), fastcgi-mono-server4 serving src/, and nginx
# on the address in conf/nginx.conf. "bash start.sh stop" stops them.
set -e
cd "$(dirname "$0")"
socket=/tmp/emailonjobupload-fastcgi.sock
pkill -f 'run/TdsServer.exe' || true
pkill -f 'fastcgi-mono-server4.exe' || true
[ -f run/nginx.pid ] && nginx -p "$PWD/run/" -c "$PWD/conf/nginx.conf" -s quit 2>/dev/null || true
[ "$1" = stop ] && exit 0
mkdir -p src/bin run/tmp
mcs -target:library -r:System.Web -r:System.Web.Extensions -out:src/bin/Microsoft.Web.Atlas.dll stubs/Atlas.cs
mcs -r:System.Data -r:Mono.Data.Sqlite -out:run/TdsServer.exe stubs/TdsServer.cs
port=$(sed -n 's/.*Data Source=127\.0\.0\.1,\([0-9]*\);.*/\1/p' src/web.config)
mono run/TdsServer.exe "$port" run/JobPortal.db src/App_Data/schema.sql "$@" > run/sql.log 2>&1 &
sql=$!
until (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null; do kill -0 $sql || { cat run/sql.log; exit 1; }; sleep 0.2; done
rm -f $socket
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=unix:$socket > run/fastcgi.log 2>&1 &
until [ -S $socket ]; do sleep 0.2; done
nginx -p "$PWD/run/" -c "$PWD/conf/nginx.conf"
