#!/usr/bin/env bash
# Installs what is missing, resets the database, builds and runs the tests under Mono.
# Ends with the line "N passed, N failed"; exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
missing=()
command -v mono >/dev/null || missing+=(mono-complete)
[ -n "$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null)" ] && command -v psql >/dev/null || missing+=(postgresql)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
db/setup.sh --reset
dotnet build tests -nologo -v q
out=$(mktemp)
set +e
mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe \
  tests/bin/Debug/net48/Ixlelin.UserPanel.Tests.dll 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E 'Total: [0-9]+' "$out" | tail -1)
n() { echo "$line" | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
total=$(n Total); failed=$(( $(n Failed) + $(n Errors) )); skipped=$(n Skipped)
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
