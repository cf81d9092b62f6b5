#!/bin/bash
# Builds the solution and runs the xunit tests under Mono (windows under Xvfb).
set -e
cd "$(dirname "$0")/.."
dotnet build Abgleich.sln -nologo -v q
export MONO_IOMAP=all
timeout 1800 xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/bin/Debug/net48/Abgleich.Tests.dll -noappdomain
