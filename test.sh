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
# An Xvfb of its own on a display it picks itself, kept from resetting between clients, reachable before the tests start.
x=$(mktemp -d)
Xvfb -displayfd 1 -noreset -nolisten tcp -screen 0 1280x800x24 > "$x/display" 2> "$x/log" &
xvfb=$!
for i in $(seq 100); do [ -s "$x/display" ] && DISPLAY=:$(cat "$x/display") xdpyinfo > /dev/null 2>&1 && break; sleep 0.1; done
DISPLAY=:$(cat "$x/display") MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH=../../../../stubs/mono-webkit/bin/Release/net48 \
  mono "$RUNNER" FormBuilder.Tests.dll -noshadow -noappdomain -parallel none > ../../../test-output.txt 2>&1
rc=$?
kill $xvfb
cat ../../../test-output.txt
[ $rc = 0 ] || { echo "Xvfb on :$(cat "$x/display"):"; cat "$x/log"; }
total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' ../../../test-output.txt)
set -- $total
[ -n "$1" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$(($1 - $3 - $2)) passed, $(($3 + $2)) failed"
exit $rc
