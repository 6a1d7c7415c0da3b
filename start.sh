#!/bin/sh
# Starts the program under Xvfb (or the current display) with what it needs from stubs/.
set -e
cd "$(dirname "$0")"
dotnet build stubs/mono-webkit/mono-webkit.csproj -nologo -v q -c Release
dotnet build 002_FormBuilder/FormBuilder.csproj -nologo -v q
sh stubs/seed-registry.sh
export PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH="$PWD/stubs/mono-webkit/bin/Release/net48"
# Mailchimp's API: its stand-in on a free port, its data kept in the temp folder between runs.
MC_DATA="${TMPDIR:-/tmp}/formbuilder-mailchimp.json"
[ -f "$MC_DATA" ] || cp stubs/mailchimp/data.json "$MC_DATA"
MC_PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/mailchimp/server.py "$MC_PORT" "$MC_DATA" &
export FORMBUILDER_MAILCHIMP_URL="http://127.0.0.1:$MC_PORT"
cd 002_FormBuilder/bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono FormBuilder.exe "$@"; else exec xvfb-run -a -s "-screen 0 1280x800x24" mono FormBuilder.exe "$@"; fi
