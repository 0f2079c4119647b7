#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (windows under Xvfb), on a clean checkout:
# sets the machine up first (setup.sh). Each test that starts the whole program runs in a process
# of its own, as the program does; the other tests share one.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build EV700.slnx -c Release -nologo -v quiet
export MELDARIA_IPCONFIG_TARGET=192.168.170.101 MONO_IOMAP=all
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=/tmp/ev700-tests.log
: > "$log"
status=0
run() {
  timeout 1200 xvfb-run -a mono "$runner" tests/EV700.Tests/bin/Release/EV700.Tests.dll -noappdomain "$@" 2>&1 | tee -a "$log"
  return "${PIPESTATUS[0]}"
}
run -noclass EV700.Tests.ProgramStartTests || status=1
for method in $(grep -oP 'public void \K\w+(?=\(\))' tests/EV700.Tests/ProgramStartTests.cs); do
  run -method "EV700.Tests.ProgramStartTests.$method" || status=1
done
read -r total errors failed skipped <<<"$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" \
  | tr -dc '0-9 \n' | awk '{t+=$1; e+=$2; f+=$3; s+=$4} END {print t+0, e+0, f+0, s+0}')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
exit "$status"
