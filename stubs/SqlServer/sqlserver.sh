#!/bin/bash
# Stand-in for SQL Server: starts and stops PostgreSQL 15 and the TDS stand-in (stubs/SqlServer) that SqlClient talks to.
# Usage: stubs/SqlServer/sqlserver.sh start|stop|reset   (reset drops and re-creates the databases, then starts)
# Connection string of the parts: Server=127.0.0.1,14330;Initial Catalog=<database>;User ID=hips;Password=hips
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
PORT=${SQLSERVER_PORT:-14330}
DB_USER=hips
DB_PASSWORD=hips
STATE=${SQLSERVER_STATE:-/tmp/sqlserver-standin}
# Database name and the schema scripts (comma separated, in order) loaded into it while it holds no schema of its own
# yet. P2PDataStorePartner is the partner organisation's P2P data store (the partner host's P2P services).
DATABASES=("PcehrDataStore:HIPS.PcehrDataStore.DataAccess/sql/PcehrDataStore.sql" "P2PDataStore:HIPS.P2P.Data.DataAccess/sql/P2PDataStore.sql"
  "P2PDataStorePartner:HIPS.P2P.Data.DataAccess/sql/P2PDataStore.sql,HIPS.P2P.Data.DataAccess/sql/P2PDataStorePartner.sql")

as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
superuser_sql() { as_postgres psql -X -q -v ON_ERROR_STOP=1 -d postgres "$@"; }
user_sql() { PGPASSWORD=$DB_PASSWORD psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U "$DB_USER" "$@"; }
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start() {
  mkdir -p "$STATE"
  if ! pg_lsclusters -h | awk '$1 == 15 && $2 == "main" { print $4 }' | grep -q online; then pg_ctlcluster 15 main start; fi
  for _ in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
  # The stand-in logs in as this role over 127.0.0.1 with a password (Debian's pg_hba.conf: scram-sha-256).
  superuser_sql -c "do \$\$ begin if not exists (select from pg_roles where rolname = '$DB_USER') then create role $DB_USER login; end if; end \$\$;" \
    -c "alter role $DB_USER password '$DB_PASSWORD'"
  for entry in "${DATABASES[@]}"; do
    name=${entry%%:*}; scripts=${entry#*:}
    if [ -z "$(superuser_sql -tA -c "select 1 from pg_database where datname = '$name'")" ]; then
      superuser_sql -c "create database \"$name\" owner $DB_USER"
    fi
    user_sql -d "$name" -f "$HERE/compat.sql" >/dev/null
    own=$(user_sql -d "$name" -tA -c "select count(*) from pg_namespace where nspname not like 'pg\\_%' and nspname not in ('public', 'information_schema')")
    if [ "$own" = 0 ]; then
      for script in ${scripts//,/ }; do echo "Loading $script into $name"; user_sql -d "$name" -f "$ROOT/$script" >/dev/null; done
    fi
  done
  if port_open "$PORT"; then echo "SQL Server stand-in already answers on 127.0.0.1:$PORT"; return; fi
  dotnet build "$HERE/SqlServer.csproj" -nologo -v q -o "$STATE/bin" >/dev/null
  nohup mono "$STATE/bin/SqlServer.exe" "$PORT" >"$STATE/stand-in.log" 2>&1 &
  echo $! >"$STATE/stand-in.pid"
  for _ in $(seq 60); do port_open "$PORT" && { echo "SQL Server stand-in on 127.0.0.1:$PORT (log $STATE/stand-in.log)"; return; }; sleep 0.5; done
  echo "SQL Server stand-in did not start; see $STATE/stand-in.log" >&2; exit 1
}

stop() {
  if [ -f "$STATE/stand-in.pid" ]; then kill "$(cat "$STATE/stand-in.pid")" 2>/dev/null || true; rm -f "$STATE/stand-in.pid"; fi
  if pg_lsclusters -h | awk '$1 == 15 && $2 == "main" { print $4 }' | grep -q online; then pg_ctlcluster 15 main stop; fi
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  reset)
    # A running stand-in would keep its connections to the databases dropped here.
    stop
    start
    for entry in "${DATABASES[@]}"; do superuser_sql -c "drop database if exists \"${entry%%:*}\" with (force)"; done
    start ;;
  *) echo "usage: $0 start|stop|reset" >&2; exit 2 ;;
esac
