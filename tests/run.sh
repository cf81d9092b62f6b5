#!/bin/bash
# Builds the solution and runs the xunit tests under Mono (windows under Xvfb).
set -e
cd "$(dirname "$0")/.."
dotnet build Abgleich.sln -nologo -v q
export MONO_IOMAP=all
# the user's profile (window positions, column layouts) stays untouched: the tests get their own
export XDG_CONFIG_HOME=$(mktemp -d)
timeout 1800 xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/bin/Debug/net48/Abgleich.Tests.dll -noappdomain
