#!/bin/bash
# Starts Security: with no argument the network window, with `safecase` the SafeCase create
# window, with the path of a safe case file its settings window.
# Puts in place the stand-ins of stubs/: netsh, diskpart and xdg-open on PATH, and the HTTP
# server (cloud and geolocation services) on 127.0.0.1:8742, started when it isn't running and
# reached by the geolocation requests through http_proxy.
ROOT="$(cd "$(dirname "$0")" && pwd)"
EXE="$ROOT/src/bin/Debug/net48/Security.exe"
PORT=8742

[ -f "$EXE" ] || dotnet build "$ROOT/src/Security.csproj" -nologo -v q || exit 1

export PATH="$ROOT/stubs:$PATH"
export http_proxy="http://127.0.0.1:$PORT"

if ! python3 -c "import socket,sys; socket.create_connection(('127.0.0.1', $PORT), 1)" 2>/dev/null; then
    setsid python3 "$ROOT/stubs/server.py" "$PORT" >/dev/null 2>&1 < /dev/null &
    for i in 1 2 3 4 5 6 7 8 9 10; do
        python3 -c "import socket; socket.create_connection(('127.0.0.1', $PORT), 1)" 2>/dev/null && break
        sleep 0.3
    done
fi

exec mono "$EXE" "$@"
