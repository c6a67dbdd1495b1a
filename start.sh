#!/usr/bin/env bash
# Starts the program under Mono (README "Start"); builds it first when it is not built.
set -euo pipefail
cd "$(dirname "$0")"
EXE=ObdeNix.ALPR.UserControls/bin/Debug/net48/ObdeNixALPRUserControls.exe
[ -f "$EXE" ] || dotnet build ALPR.slnx
export MONO_IOMAP=all
# Stand-ins for the Windows programs that the code starts (README "Stand-ins").
export PATH="$PWD/stubs/programs:$PATH"
# Those that the code looks for beside the program go there.
cp -f stubs/programs/ObdeNix.WakeUpApplication.exe stubs/programs/ObdeNix.Command.exe "$(dirname "$EXE")/"
cd "$(dirname "$EXE")"
if [ -n "${DISPLAY:-}" ]; then
  exec mono ObdeNixALPRUserControls.exe "$@"
fi
exec xvfb-run -a mono ObdeNixALPRUserControls.exe "$@"
