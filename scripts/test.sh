#!/usr/bin/env bash
# Builds the site, the SQL Server stand-in and the tests, then runs the tests under Mono.
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow "$@"
