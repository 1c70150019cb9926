#!/usr/bin/env bash
# Builds every project of the solution and runs the tests (under Xvfb, for the vision window).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SRV1.sln -nologo -v quiet
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
timeout 900 xvfb-run -a -s "-screen 0 1024x768x24" \
  mono "$runner" tests/bin/Debug/SRV1.Tests.dll -parallel none -noshadow -appdomains denied
