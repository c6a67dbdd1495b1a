#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono and Xvfb (README).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# Stand-ins for the Windows programs that the code starts (README "Stand-ins").
export PATH="$PWD/stubs/programs:$PATH"
dotnet build ALPR.slnx
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Bounded in time: a runner that does not end (a hang) fails the run. SIGQUIT first makes Mono
# print every thread's stack to the output; the runner is killed 30 s later.
LOGS="$(mktemp -d)"
run_tests() {
  local log="$LOGS/$RUN.log" status=0
  xvfb-run -a timeout -s QUIT -k 30 1200 mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow "$@" >"$log" 2>&1 &
  local pid=$!
  tail -n +1 -f --pid="$pid" "$log" &
  # After a native crash Mono's crash reporter ("Telemetry Dumper") can hang instead of ending
  # the runtime: the runner is stopped then, and the run counts as the crash it is (exit 134).
  while kill -0 "$pid" 2>/dev/null; do
    if grep -q "Native Crash Reporting" "$log"; then
      sleep 15
      pkill -KILL -f "^mono $RUNNER" || true
      wait "$pid" || true
      return 134
    fi
    sleep 2
  done
  wait "$pid" || status=$?
  return "$status"
}
# Mono's drawing stack (libgdiplus on pango) is not thread-safe, and the first commit's controls
# are also touched from worker threads; now and then that aborts the runtime itself (SIGABRT or
# SIGSEGV, "a fatal error in the mono runtime"). Only such a crash is run again, at most twice; a
# failed test or a hang fails at once.
run_once_more_after_crash() {
  local status=0 attempt
  for attempt in 1 2 3; do
    status=0
    run_tests "$@" || status=$?
    if [ "$status" -ne 134 ] && [ "$status" -ne 139 ]; then
      break
    fi
    echo "The Mono runtime crashed (exit $status)."
  done
  return "$status"
}
# The program is started once per run with the licence the tests make; the jobs of a VMS licence
# run in a second run of their own (tests marked [Trait("Licence", "VMS")]).
RUN=main run_once_more_after_crash -notrait Licence=VMS
RUN=vms ALPR_TEST_LICENCE=VMS run_once_more_after_crash -trait Licence=VMS
# Both runs together, in one closing line.
cat "$LOGS"/*.log | sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' |
  awk '{ total += $1; failed += $2 + $3 } END { print total - failed " passed, " failed " failed" }'
