#!/usr/bin/env bash
# Starts the back end: starts the SQL Server stand-in (the P2P data store) and the NEPS stand-in, builds the service
# host (HIPS.SelfHost), makes the certificates if missing, makes the data folders the host configurations name, then starts the
# host for the local organisation (http://127.0.0.1:8401/, with the SMD, decrypter and P2P services) and a second
# instance, a copy of the same output with partner.config, for the partner organisation (http://127.0.0.1:8402/) that
# the local host forwards to, and waits until both answer. `stop` stops the hosts and both stand-ins.
# Logs and process ids: /var/lib/hips-backend/run.
# Usage: ./start-backend.sh [stop]
set -euo pipefail
cd "$(dirname "$0")"
data=/var/lib/hips-backend
run=$data/run

stop() {
    for name in local partner; do
        if [ -f "$run/$name.pid" ]; then
            kill "$(cat "$run/$name.pid")" 2>/dev/null || true
            rm -f "$run/$name.pid"
        fi
    done
}

stop
if [ "${1:-}" = stop ]; then
    stubs/Neps/neps.sh stop
    stubs/SqlServer/sqlserver.sh stop
    exit 0
fi

stubs/SqlServer/sqlserver.sh start
stubs/Neps/neps.sh start

dotnet build HIPS.SelfHost/HIPS.SelfHost.csproj -nologo -v q
if [ "$(cat "$data/certificates/made" 2>/dev/null)" != 5 ]; then
    certificates/make-certificates.sh
    # Messages stored earlier were sealed for the old keys, which the new certificates can't open.
    rm -rf "$data/local" "$data/partner"
fi
for name in local partner; do
    mkdir -p "$data/$name"/{sealed/{receive,archive,error},response/{receive,archive},error/{receive,archive},log,published}
done
mkdir -p "$run"
rm -rf "$run/local-host" "$run/partner-host"
cp -r HIPS.SelfHost/bin/Debug/net48 "$run/local-host"
cp -r HIPS.SelfHost/bin/Debug/net48 "$run/partner-host"
cp HIPS.SelfHost/partner.config "$run/partner-host/HIPS.SelfHost.exe.config"

export MONO_IOMAP=all
# Each host has a user certificate store of its own (Mono's is under XDG_CONFIG_HOME): Mono's chain building reads the
# user's trusted roots and revocation lists too, and fails now and then while a test process (the CDA package tests)
# adds and removes its own there.
for name in local partner; do
    (cd "$run/$name-host"; XDG_CONFIG_HOME="$run/$name-host/config" nohup mono HIPS.SelfHost.exe > "$run/$name.log" 2>&1 < /dev/null & echo $! > "$run/$name.pid")
done

for port in 8401 8402; do
    for i in $(seq 1 60); do
        if curl -s -m 5 -o /dev/null "http://127.0.0.1:$port/UnsealedMessageRetrieval"; then break; fi
        if [ "$i" = 60 ]; then echo "The host on port $port did not answer; see $run/*.log" >&2; exit 1; fi
        sleep 1
    done
done
echo "Back end started: local organisation on http://127.0.0.1:8401/, partner on http://127.0.0.1:8402/"
