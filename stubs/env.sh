# Sourced by start.sh and tests/run.sh: puts the stand-ins of stubs/ in place. netsh and diskpart
# come first on PATH; the HTTP server (cloud and geolocation services) listens on
# 127.0.0.1:8742, started when it isn't running, and the geolocation requests reach it through
# http_proxy.
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
STUB_PORT=8742

export PATH="$STUBS:$PATH"
export http_proxy="http://127.0.0.1:$STUB_PORT" no_proxy="127.0.0.1,localhost"

stub_server_up() {
    python3 -c "import socket; socket.create_connection(('127.0.0.1', $STUB_PORT), 1)" 2>/dev/null
}

if ! stub_server_up; then
    setsid python3 "$STUBS/server.py" "$STUB_PORT" >/dev/null 2>&1 < /dev/null &
    for i in $(seq 20); do stub_server_up && break; sleep 0.3; done
fi
