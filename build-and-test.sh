#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono and Xvfb (README).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# Stand-ins for the Windows programs that the code starts (README "Stand-ins").
export PATH="$PWD/stubs/programs:$PATH"
dotnet build ALPR.slnx
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow
