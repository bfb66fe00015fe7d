#!/usr/bin/env bash
# Builds the site and its tests, then runs the tests against a throwaway PostgreSQL cluster on
# 127.0.0.1:5433 (tests/Talbera.Web.Tests/App.config), which is removed afterwards.
set -eu
cd "$(dirname "$0")"
pgbin=/usr/lib/postgresql/15/bin
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

data=$(mktemp -d /tmp/talbera-test-db.XXXXXX)
[ "$(id -u)" = 0 ] && chown postgres "$data"
as_postgres "$pgbin/initdb" -D "$data" -U postgres --auth=trust >/dev/null
as_postgres "$pgbin/pg_ctl" -D "$data" -l "$data/log" -w -o "-c listen_addresses=127.0.0.1 -p 5433 -k $data" start >/dev/null
trap 'as_postgres "$pgbin/pg_ctl" -D "$data" -m fast stop >/dev/null; rm -rf "$data"' EXIT

psql -h 127.0.0.1 -p 5433 -U postgres -q -c "CREATE DATABASE talbera_test"
psql -h 127.0.0.1 -p 5433 -U postgres -q -d talbera_test -v ON_ERROR_STOP=1 -f src/App_Data/schema.sql

dotnet build tests/Talbera.Web.Tests/Talbera.Web.Tests.csproj -nologo -v quiet
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/Talbera.Web.Tests/bin/Talbera.Web.Tests.dll
