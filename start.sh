#!/bin/sh
# Starts the program under Xvfb (or the current display) with what it needs from stubs/.
set -e
cd "$(dirname "$0")"
dotnet build stubs/mono-webkit/mono-webkit.csproj -nologo -v q -c Release
dotnet build 002_FormBuilder/FormBuilder.csproj -nologo -v q
sh stubs/seed-registry.sh
sh stubs/default-browser.sh
export PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH="$PWD/stubs/mono-webkit/bin/Release/net48"
cd 002_FormBuilder/bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono FormBuilder.exe "$@"; else exec xvfb-run -a -s "-screen 0 1280x800x24" mono FormBuilder.exe "$@"; fi
