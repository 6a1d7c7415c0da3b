#!/bin/sh
# Stand-in for the desktop's default-browser setting: makes the chromium launcher in stubs/bin the
# program xdg-open uses for web pages and addresses (user's applications folder and mimeapps.list).
BIN="$(cd "$(dirname "$0")/bin" && pwd)"
APPS="${XDG_DATA_HOME:-$HOME/.local/share}/applications"
mkdir -p "$APPS"
printf '[Desktop Entry]\nType=Application\nName=Chromium\nExec=%s/chromium %%U\nMimeType=text/html;x-scheme-handler/http;x-scheme-handler/https;x-scheme-handler/file;\n' "$BIN" > "$APPS/formbuilder-chromium.desktop"
xdg-mime default formbuilder-chromium.desktop text/html x-scheme-handler/http x-scheme-handler/https x-scheme-handler/file
