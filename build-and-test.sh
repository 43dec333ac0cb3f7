#!/usr/bin/env bash
# Installs what a new Debian machine lacks, builds the solution and runs its tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q mono-complete xvfb postgresql-15
fi

export MONO_IOMAP=all
dotnet build Backend.sln -nologo -v q

# The data-layer tests run against PostgreSQL through the SQL Server stand-in, on freshly loaded schemas.
stubs/SqlServer/sqlserver.sh reset
for store in P2PDataStore P2PDataStorePartner; do
    PGPASSWORD=hips psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U hips -d "$store" -f tests/p2p-test-settings.sql
done
# The tests of the service host (SMD, P2P) share one back end, started once here before the test projects run side by
# side; its stop also stops the SQL Server and NEPS stand-ins.
trap './start-backend.sh stop' EXIT
./start-backend.sh
dotnet test Backend.sln --no-build -nologo 2>&1 | tee /tmp/backend-test.log
status=${PIPESTATUS[0]}
awk '/(Passed|Failed)!/ { for (i = 1; i <= NF; i++) { if ($i == "Passed:") p += $(i+1); if ($i == "Failed:") f += $(i+1) } }
     END { printf "%d passed, %d failed\n", p, f }' FS='[ ,]+' /tmp/backend-test.log
exit $status
