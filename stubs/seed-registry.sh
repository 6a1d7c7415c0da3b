#!/bin/sh
# Stand-in for Windows' registry content: seeds Mono's emulated registry with what the program
# reads there, the installed browsers (Debian's chromium under SOFTWARE\Clients\StartMenuInternet).
exec csharp -e '
var k = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\StartMenuInternet\Chromium";
Microsoft.Win32.Registry.SetValue(k, "", "Chromium");
Microsoft.Win32.Registry.SetValue(k + @"\shell\open\command", "", "/usr/bin/chromium");
Microsoft.Win32.Registry.SetValue(k + @"\DefaultIcon", "", "/usr/bin/chromium");
'
