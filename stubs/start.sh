#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/TdsServer, a test double, not SQL Server) on 127.0.0.1:14333,
# the port App.config names, and the PostgreSQL database behind it on 127.0.0.1:55432. Installs
# PostgreSQL from Debian's packages where it is missing, creates the brazilFootballGame database and
# role and loads src/Database/brazilFootballGame.sql into a new database. Safe to run twice.
# `stubs/start.sh stop` stops both.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
state=${BFG_STATE:-/tmp/brazilFootballGame}
pgport=55432
tdsport=14333
connection="Host=127.0.0.1;Port=$pgport;Database=brazilFootballGame;Username=brazilFootballGame;Password=brazilFootballGame;Search Path=dbo"

if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
pgbin=$(dirname "$(ls /usr/lib/postgresql/*/bin/initdb | sort -V | tail -n 1)")
run_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if [ "${1:-}" = stop ]; then
  [ -f "$state/tds.pid" ] && kill "$(cat "$state/tds.pid")" 2>/dev/null || true
  rm -f "$state/tds.pid"
  [ -d "$state/pgdata" ] && run_pg "$pgbin/pg_ctl" -D "$state/pgdata" -m fast stop || true
  exit 0
fi

mkdir -p "$state"
[ "$(id -u)" = 0 ] && chown postgres "$state"
if [ ! -s "$state/pgdata/PG_VERSION" ]; then
  run_pg "$pgbin/initdb" -D "$state/pgdata" -A trust -E UTF8 --locale=C.UTF-8 -U postgres >/dev/null
fi
if ! run_pg "$pgbin/pg_ctl" -D "$state/pgdata" status >/dev/null 2>&1; then
  run_pg "$pgbin/pg_ctl" -D "$state/pgdata" -l "$state/pgdata/server.log" -w \
    -o "-p $pgport -k $state -c listen_addresses=127.0.0.1" start >/dev/null
fi
psql_as() { psql -h 127.0.0.1 -p "$pgport" -U "$1" -d "$2" -v ON_ERROR_STOP=1 -qtA "${@:3}"; }
if [ -z "$(psql_as postgres postgres -c "SELECT 1 FROM pg_database WHERE datname = 'brazilFootballGame'")" ]; then
  [ -n "$(psql_as postgres postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'brazilFootballGame'")" ] ||
    psql_as postgres postgres -c "CREATE ROLE \"brazilFootballGame\" LOGIN PASSWORD 'brazilFootballGame'"
  psql_as postgres postgres -c 'CREATE DATABASE "brazilFootballGame" OWNER "brazilFootballGame"'
  psql_as brazilFootballGame brazilFootballGame -f "$root/src/Database/brazilFootballGame.sql" >/dev/null
fi

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$tdsport") 2>/dev/null; }
if ! listening; then
  dotnet build "$here/TdsServer/TdsServer.csproj" -c Release -o "$state/tds" -nologo -v q >/dev/null
  setsid nohup dotnet "$state/tds/TdsServer.dll" "$tdsport" "$connection" >"$state/tds.log" 2>&1 </dev/null &
  echo $! >"$state/tds.pid"
  for _ in $(seq 1 100); do listening && break; sleep 0.2; done
  listening || { cat "$state/tds.log"; exit 1; }
fi
echo "SQL Server stand-in on 127.0.0.1:$tdsport, PostgreSQL on 127.0.0.1:$pgport"
