#!/bin/bash
# Starts Security: with no argument the network window, with `safecase` the SafeCase create
# window, with the path of a safe case file its settings window. The stand-ins it needs are put
# in place by stubs/env.sh.
ROOT="$(cd "$(dirname "$0")" && pwd)"
EXE="$ROOT/src/bin/Debug/net48/Security.exe"

[ -f "$EXE" ] || dotnet build "$ROOT/src/Security.csproj" -nologo -v q || exit 1
source "$ROOT/stubs/env.sh"

exec mono "$EXE" "$@"
