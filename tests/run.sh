#!/bin/bash
# Builds Security and its tests, puts the stand-ins in place and runs every test under Xvfb.
# The tests keep their settings, firewall rules and disks in a HOME of their own.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"

dotnet build "$ROOT/tests/Tests.csproj" -nologo -v q
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

source "$ROOT/stubs/env.sh"
export HOME="$(mktemp -d)"

xvfb-run -a mono "$RUNNER" "$ROOT/tests/bin/Debug/net48/Tests.dll" -parallel none -noshadow -noappdomain
