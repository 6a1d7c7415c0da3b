#!/bin/sh
# Stand-in for Windows' registry content: seeds Mono's emulated registry with what the program
# reads there, the installed browsers (Debian's chromium, through its launcher in stubs/bin, under
# SOFTWARE\Clients\StartMenuInternet) and the installed email designer (the stand-in
# stubs/email-designer, value ShellCommand).
CHROMIUM="$(cd "$(dirname "$0")/bin" && pwd)/chromium"
DESIGNER="$(cd "$(dirname "$0")" && pwd)/email-designer/email-designer" csharp -e '
var k = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\StartMenuInternet\Chromium";
Microsoft.Win32.Registry.SetValue(k, "", "Chromium");
Microsoft.Win32.Registry.SetValue(k + @"\shell\open\command", "", "'"$CHROMIUM"'");
Microsoft.Win32.Registry.SetValue(k + @"\DefaultIcon", "", "'"$CHROMIUM"'");
Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\MeldeRen Software, Inc.\Email Designer", "ShellCommand", System.Environment.GetEnvironmentVariable("DESIGNER"));
'
# Mono keeps key names in lower case, while the program looks for "Email Designer" among the
# subkey names: a link under the Windows spelling lists the key under that name too.
for r in /etc/mono/registry "$HOME/.mono/registry"; do
  d="$r/LocalMachine/software/melderen software, inc."
  [ -d "$d/email designer" ] && [ ! -e "$d/Email Designer" ] && ln -s "email designer" "$d/Email Designer"
done
exit 0
