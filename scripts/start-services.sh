#!/usr/bin/env bash
# Starts what the program needs on this machine, each only when it isn't running yet:
# MariaDB (standing in for SQL Server) with db/ loaded, the FBR gateway stand-in and the file server
# that serves the upload-format workbook. Ports match src/App.config.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
sql="mariadb -uroot"

if ! mariadb-admin -uroot ping >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 30); do mariadb-admin -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
if ! $sql -e "USE BeldarioDB" >/dev/null 2>&1; then
    for f in "$root"/db/*.sql; do $sql < "$f"; done
fi

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
listening 8089 || (nohup python3 "$root/stubs/fbr-gateway/gateway.py" 8089 >/dev/null 2>&1 &)
listening 8090 || (nohup python3 -m http.server 8090 --bind 127.0.0.1 --directory "$root/src/downloads" >/dev/null 2>&1 &)
for i in $(seq 1 20); do listening 8089 && listening 8090 && break; sleep 0.5; done
