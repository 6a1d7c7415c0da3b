#!/bin/sh
# Starts the program under Xvfb (or the current display) with what it needs from stubs/.
set -e
cd "$(dirname "$0")"
dotnet build stubs/mono-webkit/mono-webkit.csproj -nologo -v q -c Release
dotnet build FormBuilder/FormBuilder.csproj -nologo -v q
sh stubs/seed-registry.sh
sh stubs/default-browser.sh
export PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_PATH="$PWD/stubs/mono-webkit/bin/Release/net48"
# The S-Drive stand-in on a free port of 127.0.0.1, stopped with the program; its data file stays in the temp folder.
sd="${TMPDIR:-/tmp}/formbuilder-sdrive"
python3 stubs/sdrive/sdrive.py 0 "$sd.json" > "$sd.log" 2>&1 &
sdrive=$!
trap 'kill $sdrive' EXIT
for i in 1 2 3 4 5 6 7 8 9 10; do grep -q "http://" "$sd.log" && break; sleep 0.3; done
export FORMBUILDER_SDRIVE_URL="$(sed -n 's/.* on \(http:.*\)/\1/p' "$sd.log")"
# Mailchimp's API: its stand-in on a free port, its data kept in the temp folder between runs.
MC_DATA="${TMPDIR:-/tmp}/formbuilder-mailchimp.json"
[ -f "$MC_DATA" ] || cp stubs/mailchimp/data.json "$MC_DATA"
MC_PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/mailchimp/server.py "$MC_PORT" "$MC_DATA" &
mc=$!
trap 'kill $sdrive $mc' EXIT
export FORMBUILDER_MAILCHIMP_URL="http://127.0.0.1:$MC_PORT"
cd FormBuilder/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono FormBuilder.exe "$@"; else xvfb-run -a -s "-screen 0 1280x800x24" mono FormBuilder.exe "$@"; fi
