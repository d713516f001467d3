#!/usr/bin/env bash
# Builds every project of CRM.slnx and runs every test project (net48 ones under Mono, under Xvfb
# when there is no display). Ends with the line "N passed, N failed"; exits non-zero on a build
# error, a failed test, a crashed test host or no test at all.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
log=$(mktemp)
xrun() { if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1280x1024x24" "$@"; else "$@"; fi; }

if ! dotnet build CRM.slnx -nologo -v q -clp:ErrorsOnly; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
xrun dotnet test CRM.slnx --no-build -nologo -- RunConfiguration.TreatNoTestsAsError=true 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
passed=$(grep -Eo 'Passed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
failed=$(grep -Eo 'Failed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
rm -f "$log"
[ "$rc" -ne 0 ] && [ "$failed" -eq 0 ] && failed=1
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
