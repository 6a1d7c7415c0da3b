#!/bin/sh
# Builds the program, the stand-in engine and the tests, then runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build stubs/mono-webkit/mono-webkit.csproj -nologo -v q -c Release
dotnet build tests/FormBuilder.Tests.csproj -nologo -v q
sh stubs/seed-registry.sh
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
cd tests/bin/Debug/net48
set +e
MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH=../../../../stubs/mono-webkit/bin/Release/net48 \
  xvfb-run -a mono "$RUNNER" FormBuilder.Tests.dll -noshadow -noappdomain -parallel none > ../../../test-output.txt 2>&1
rc=$?
cat ../../../test-output.txt
total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' ../../../test-output.txt)
set -- $total
[ -n "$1" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$(($1 - $3 - $2)) passed, $(($3 + $2)) failed"
exit $rc
