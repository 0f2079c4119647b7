#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (windows under Xvfb), on a clean checkout:
# installs the Debian packages it needs first.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build EV700.slnx -c Release -nologo -v quiet
export MELDARIA_IPCONFIG_TARGET=127.0.0.1 MONO_IOMAP=all
runner="$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
xvfb-run -a mono "$runner" tests/EV700.Tests/bin/Release/EV700.Tests.dll -noappdomain 2>&1 | tee /tmp/ev700-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/ev700-tests.log | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
exit "$status"
