using System;
using System.IO;
using System.Threading;

namespace FormBuilder.Tests
{
    /// <summary>Runs a test body on an STA thread, as the window needs, with its own user folder.</summary>
    internal static class TestSupport
    {
        public static void sta(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception("test body failed", error);
        }

        /// <summary>A fresh user application-data folder for the core (Mono reads XDG_CONFIG_HOME).</summary>
        public static string freshUserDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fbtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            return dir;
        }
    }
}
