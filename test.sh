#!/usr/bin/env bash
# Builds the program and its tests and runs the tests with xunit's console runner under Mono and Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when a test fails.
set -e
cd "$(dirname "$0")"
scripts/start-services.sh
dotnet build tests/VELVOVEX.Desktop.Tests/VELVOVEX.Desktop.Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
set +e
xvfb-run -a mono "$runner" tests/VELVOVEX.Desktop.Tests/bin/Debug/net48/VELVOVEX.Desktop.Tests.dll -parallel none "$@" | tee "$out"
code=${PIPESTATUS[0]}
set -e
summary=$(grep -E '^\s*=== TEST EXECUTION SUMMARY ===' -A 3 "$out" | grep -E 'Total: ' | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -f "$out"
if [ -z "$total" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $failed failed"
exit $code
