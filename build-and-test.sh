#!/usr/bin/env bash
# Builds every part, the stand-ins, the examples and the tests, then runs the tests under Mono in Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build QuataDex.slnx -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
export MONO_IOMAP=all
log=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/QuataDex.Tests/bin/Debug/QuataDex.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$log" || status=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  while read -r total errors failed skipped; do
    echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
  done
rm -f "$log"
exit $status
