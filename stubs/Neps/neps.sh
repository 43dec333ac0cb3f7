#!/bin/bash
# Stand-in for the NEPS national provider directory: builds stubs/Neps into a temporary folder and runs it under Mono.
# Usage: stubs/Neps/neps.sh start|stop   (port: NEPS_PORT, default 58750; state, build and log: NEPS_STATE, default /tmp/neps-standin)
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=${NEPS_PORT:-58750}
STATE=${NEPS_STATE:-/tmp/neps-standin}
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start() {
  if port_open "$PORT"; then echo "Something already answers on 127.0.0.1:$PORT (NEPS stand-in running?)"; return; fi
  mkdir -p "$STATE"
  dotnet build "$HERE/Neps.csproj" -nologo -v q -o "$STATE/bin" >/dev/null
  nohup mono "$STATE/bin/Neps.exe" "$PORT" "$HERE/Data/directory.xml" >"$STATE/stand-in.log" 2>&1 &
  echo $! >"$STATE/stand-in.pid"
  for _ in $(seq 60); do port_open "$PORT" && { echo "NEPS stand-in on http://127.0.0.1:$PORT/neps/ (log $STATE/stand-in.log)"; return; }; sleep 0.5; done
  echo "NEPS stand-in did not start; see $STATE/stand-in.log" >&2; exit 1
}

stop() {
  if [ -f "$STATE/stand-in.pid" ]; then kill "$(cat "$STATE/stand-in.pid")" 2>/dev/null || true; rm -f "$STATE/stand-in.pid"; fi
  for _ in $(seq 20); do port_open "$PORT" || return 0; sleep 0.5; done
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
