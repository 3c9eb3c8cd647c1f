#!/usr/bin/env bash
# Builds both programs and their tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/LamdaUI.Tests/LamdaUI.Tests.csproj -c Release
dotnet build tests/Fusion2.Tests/Fusion2.Tests.csproj -c Release
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
timeout 1200 xvfb-run -a mono "$runner" tests/LamdaUI.Tests/bin/Release/net48/LamdaUI.Tests.dll \
  tests/Fusion2.Tests/bin/Release/net48/Fusion2.Tests.dll -parallel none -noshadow
