#!/usr/bin/env bash
# Builds the solution and runs every test under mono, on a virtual display.
# Needs the web service stand-in (stubs/WebService) on 127.0.0.1:18080 and RabbitMQ on localhost, as .ci/run starts them.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build MsgAuthentication.slnx -v q -nologo
cd tests/MsgAuthentication.Tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe MsgAuthentication.Tests.dll -noshadow "$@"
