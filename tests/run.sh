#!/usr/bin/env bash
# Builds the solution and runs every test under mono, on a virtual display.
# Needs the web service stand-in (stubs/WebService) on 127.0.0.1:18080 and RabbitMQ on localhost, as .ci/run starts them.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build MsgAuthentication.slnx -v q -nologo
cd tests/MsgAuthentication.Tests/bin/Debug/net48
log=$(mktemp)
status=0
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe MsgAuthentication.Tests.dll -noshadow "$@" | tee "$log" || status=$?
# the runner's totals as one closing line
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  { read -r total errors failed skipped && echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; }
rm -f "$log"
exit "$status"
