#!/bin/sh
# Stand-in for Windows' registry content: seeds Mono's emulated registry with what the program
# reads there, the installed browsers (Debian's chromium, through its launcher in stubs/bin, under
# SOFTWARE\Clients\StartMenuInternet).
CHROMIUM="$(cd "$(dirname "$0")/bin" && pwd)/chromium"
exec csharp -e '
var k = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\StartMenuInternet\Chromium";
Microsoft.Win32.Registry.SetValue(k, "", "Chromium");
Microsoft.Win32.Registry.SetValue(k + @"\shell\open\command", "", "'"$CHROMIUM"'");
Microsoft.Win32.Registry.SetValue(k + @"\DefaultIcon", "", "'"$CHROMIUM"'");
'
