#!/usr/bin/env bash
# Builds every program and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/LamdaUI.Tests/LamdaUI.Tests.csproj -c Release
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$runner" tests/LamdaUI.Tests/bin/Release/net48/LamdaUI.Tests.dll -parallel none
