#!/usr/bin/env bash
# Runs the site on http://127.0.0.1:8080 until Ctrl-C: PostgreSQL on 127.0.0.1:5432 (data in
# .pgdata/, the schema loaded when that folder is new) unless it already runs, then the build,
# fastcgi-mono-server4 on 127.0.0.1:9000 and nginx (nginx.conf, its files in .run/).
set -eu
cd "$(dirname "$0")"
root=$PWD
pgbin=/usr/lib/postgresql/15/bin
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if ! "$pgbin/pg_isready" -q -h 127.0.0.1 -p 5432; then
    new=
    if [ ! -d .pgdata ]; then
        new=1
        mkdir .pgdata
        [ "$(id -u)" = 0 ] && chown postgres .pgdata
        as_postgres "$pgbin/initdb" -D "$root/.pgdata" -U postgres --auth=trust >/dev/null
    fi
    as_postgres "$pgbin/pg_ctl" -D "$root/.pgdata" -l "$root/.pgdata/log" -w \
        -o "-c listen_addresses=127.0.0.1 -p 5432 -k $root/.pgdata" start
    if [ -n "$new" ]; then
        psql -h 127.0.0.1 -U postgres -q -c "CREATE DATABASE talbera"
        psql -h 127.0.0.1 -U postgres -q -d talbera -v ON_ERROR_STOP=1 -f src/App_Data/schema.sql
    fi
fi

dotnet build src/Talbera.Web.csproj -nologo -v quiet
mkdir -p .run/tmp
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9000 &
trap 'kill $! 2>/dev/null' EXIT
echo "The site answers on http://127.0.0.1:8080 (Ctrl-C stops it)."
nginx -p "$root/.run/" -c "$root/nginx.conf"
