/*
 * Exercises publishing to S-Drive against a Python server that each test starts on a free port,
 * reached through FORMBUILDER_SDRIVE_URL. The tests cover account checks, the save and slug
 * prompts before publishing, replacing and cancelling, a full slug, kept credentials after a
 * restart, and a whole publish from the main window. Callbacks go into the shared GuiWrapper;
 * OwnCallbacks empties its pointer table first and restores it when disposed. The core answers
 * several jobs through callbacks that may run on other threads. The tests therefore wait on
 * AutoResetEvents with a 20-second limit, and the window tests pump messages until a condition
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CoreWrapper;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    /// <summary>The S-Drive stand-in started on a free port, with FORMBUILDER_SDRIVE_URL pointing at it.</summary>
    internal sealed class SDriveStub : IDisposable
    {
        /// <summary>
        /// The base address taken from the server's first output line. Forms are served under url +
        /// "/forms/&lt;site&gt;/&lt;form&gt;/".
        /// </summary>
        public readonly string url;
        private readonly Process _process;
        /// <summary>
        /// A per-instance file in which the server keeps its accounts and forms. Dispose deletes
        /// it.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "sdrive-" + Guid.NewGuid().ToString("N") + ".json");
        /// <summary>
        /// Captured before the variable is overwritten, so Dispose can put back whatever value was
        /// there.
        /// </summary>
        private readonly string _previous = Environment.GetEnvironmentVariable("FORMBUILDER_SDRIVE_URL");

        public SDriveStub()
        {
            // Goes four folders up from the test assembly's folder to the one holding
            // stubs/sdrive/sdrive.py.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SDriveStub).Assembly.Location), "..", "..", "..", ".."));
            // The arguments are the port, with 0 asking for a free one, and the data file. Both
            // paths are quoted because they may contain spaces.
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "sdrive", "sdrive.py") + "\" 0 \"" + _data + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            _process = Process.Start(info);
            // Standard error is read and discarded, so a full error pipe can't block the server.
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginErrorReadLine();
            string line = _process.StandardOutput.ReadLine();
            url = line.Substring(line.IndexOf("http://"));
            // Set here, before the tests call the core, so that their calls reach this server.
            Environment.SetEnvironmentVariable("FORMBUILDER_SDRIVE_URL", url);
        }

        public void Dispose()
        {
            // Waiting for the exit after killing ensures the process is gone before its data file
            // is deleted.
            _process.Kill();
            _process.WaitForExit();
            File.Delete(_data);
            Environment.SetEnvironmentVariable("FORMBUILDER_SDRIVE_URL", _previous);
        }
    }

    public unsafe class SDriveTests
    {
        /// <summary>
        /// Every delegate turned into a pointer is kept for the test's lifetime, so none is
        /// collected while the core can still call it.
        /// </summary>
        private readonly List<Delegate> _kept = new List<Delegate>();

        private void* pointer(Delegate d)
        {
            _kept.Add(d);
            return Marshal.GetFunctionPointerForDelegate(d).ToPointer();
        }

        /// <summary>
        /// Clears the window's callbacks (a window of an earlier test may have left them) and puts
        /// them back when disposed.
        /// </summary>
        private sealed class OwnCallbacks : IDisposable
        {
            /// <summary>
            /// Reads, by reflection, the non-public _pointers table of the services object behind
            /// GuiWrapper.Instance.
            /// </summary>
            private readonly Dictionary<string, IntPtr> _pointers = (Dictionary<string, IntPtr>)typeof(CBGuiServices)
                .GetField("_pointers", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(typeof(GuiWrapper).GetProperty("services", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GuiWrapper.Instance));
            private readonly Dictionary<string, IntPtr> _saved;

            public OwnCallbacks()
            {
                // The copy and the clear happen under the table's own lock, so others that lock it
                // never see a half-emptied table.
                lock (_pointers) { _saved = new Dictionary<string, IntPtr>(_pointers); _pointers.Clear(); }
            }

            public void Dispose()
            {
                // Clears the pointers this test registered before putting the saved ones back, so
                // none of this test's callbacks survive it.
                lock (_pointers) { _pointers.Clear(); foreach (KeyValuePair<string, IntPtr> p in _saved) _pointers[p.Key] = p.Value; }
            }
        }

        /// <summary>A project of the form "name" on the slug, with its submissions saved to a file.</summary>
        private static string project(string dir, string name, string slug)
        {
            ProjectFile p = new ProjectFile();
            // The form has one text field labelled "Your city", which the window test later looks
            // for in the served page.
            p.html = "<div id=\"fb_form\" class=\"fb-form\" data-name=\"" + name + "\"><h2 class=\"fb-title\">" + name + "</h2><div id=\"fb_items\" class=\"fb-items\">"
                   + "<div id=\"fbi1\" class=\"fb-item fb-text\" data-type=\"text\" data-name=\"city\" data-label=\"Your city\"></div></div></div>";
            // An empty slug is what makes the publish check report a missing slug.
            p.settings.idSlug = slug;
            p.settings.sdriveUserName = "demo";
            p.settings.filePresent = true;
            p.settings.fileName = "data.csv";
            // Written as "<name>.fb" in dir, replacing an earlier file of the same name.
            string path = Path.Combine(dir, name + ".fb");
            p.write(path);
            return path;
        }

        [Fact]
        public void accountCheckAnswersSlugsWrongAccountNoFormsAndNoConnection()
        {
            string dir = TestSupport.freshUserDir();
            ProjectManagerWrapper pm = new ProjectManagerWrapper();
            // Starts at 1, so an answer that never arrives can't pass as the success code 0.
            int code = 1;
            string sites = null;
            // Set by applyAccountResult, which the check calls, possibly on another thread. Each
            // WaitOne consumes one answer.
            AutoResetEvent answered = new AutoResetEvent(false);
            OwnCallbacks own = new OwnCallbacks();
            GuiWrapper.Instance.setapplyAccountResult(pointer(new Callback_applyAccountResult((c, s) => { code = c; sites = s; answered.Set(); })));
            try
            {
                string url;
                using (SDriveStub stub = new SDriveStub())
                {
                    url = stub.url;
                    pm.checkSDriveAccount("demo", "demo");
                    Assert.True(answered.WaitOne(20000));
                    Assert.Equal(0, code);
                    // Sites come back one per line, each as an id, a tab and the site's address.
                    // Slug 101 is the demo site and 102 is demo-small.
                    Assert.Equal("101\t" + url + "/forms/demo/\n102\t" + url + "/forms/demo-small/", sites);
                    // A successful check records the user in settings.xml, and a project created
                    // afterwards takes that user for S-Drive.
                    Assert.Contains("<lastSDriveUser>demo</lastSDriveUser>", File.ReadAllText(Path.Combine(dir, "FormBuilder", "settings.xml")));
                    pm.newProject();
                    Assert.Equal("demo", pm.formSettingsAdapter().getSDriveSettings().userName);

                    pm.checkSDriveAccount("demo", "wrong");
                    Assert.True(answered.WaitOne(20000));
                    // A wrong password is answered with -2; the account "empty" below, which has
                    // no forms, is answered with -1.
                    Assert.Equal(-2, code);

                    pm.checkSDriveAccount("empty", "empty");
                    Assert.True(answered.WaitOne(20000));
                    Assert.Equal(-1, code);
                }
                // The server was disposed, so nothing listens at the address; the test expects -3
                // for this case.
                pm.checkSDriveAccount("demo", "demo");
                Assert.True(answered.WaitOne(20000));
                Assert.Equal(-3, code);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests find the previous callbacks
                // again.
                own.Dispose();
                pm.Release();
            }
        }

        [Fact]
        public void publishAsksToSaveAnUnsavedFormAndReportsAMissingSlug()
        {
            string dir = TestSupport.freshUserDir();
            ProjectManagerWrapper pm = new ProjectManagerWrapper();
            string seen = "";
            OwnCallbacks own = new OwnCallbacks();
            // The argument is false because the new project has never been saved.
            GuiWrapper.Instance.setdisplaySaveBeforeSDrivePublish(pointer(new Callback_displaySaveBeforeSDrivePublish(saved => seen += "save " + saved + ";")));
            GuiWrapper.Instance.setdisplayErrorsAndWarnignAlert(pointer(new Callback_displayErrorsAndWarnignAlert((flags, after) => seen += "flags " + flags + " " + after + ";")));
            try
            {
                pm.newProject();
                // A new project is unsaved, so publishing stops at the save question.
                pm.sdrivepublish();
                Assert.Equal("save False;", seen);
                pm.openProjectOK(project(dir, "NoSlug", ""), "", false);
                pm.sdrivepublish();
                // The saved project with no slug passes the save check and fails the settings
                // check. The window gets flags 1 and THEN_SDRIVE_PUBLISH as the step to resume
                // afterwards.
                Assert.Equal("save False;flags 1 THEN_SDRIVE_PUBLISH;", seen);
            }
            finally
            {
                own.Dispose();
                pm.Release();
            }
        }

        [Fact]
        public void publishingAgainAsksToReplaceAndAFullSlugIsToldSo()
        {
            string dir = TestSupport.freshUserDir();
            ProjectManagerWrapper pm = new ProjectManagerWrapper();
            List<string> events = new List<string>();
            AutoResetEvent happened = new AutoResetEvent(false);
            // Events are added under a lock because the callbacks may run on worker threads;
            // happened wakes the waiting test.
            Action<string> seen = e => { lock (events) events.Add(e); happened.Set(); };
            OwnCallbacks own = new OwnCallbacks();
            GuiWrapper.Instance.setapplyAccountResult(pointer(new Callback_applyAccountResult((c, s) => seen("account " + c))));
            GuiWrapper.Instance.setdisplaySDrivePublishWin(pointer(new Callback_displaySDrivePublishWin((h, u) => seen("published " + u))));
            GuiWrapper.Instance.setconfirmReplaceForm(pointer(new Callback_confirmReplaceForm(() => seen("replace?"))));
            GuiWrapper.Instance.setdiplayMaximunFormsForSlugReached(pointer(new Callback_diplayMaximunFormsForSlugReached(() => seen("full"))));
            try
            {
                using (SDriveStub stub = new SDriveStub())
                {
                    // Waits for one signal and returns the newest event. Since an AutoResetEvent
                    // doesn't count signals, two quick events would show only the later one.
                    Func<string> next = () => { Assert.True(happened.WaitOne(20000)); lock (events) return events[events.Count - 1]; };
                    pm.checkSDriveAccount("demo", "demo");
                    // The account check runs first, so the core holds credentials and the site
                    // list before any publish.
                    Assert.Equal("account 0", next());

                    pm.openProjectOK(project(dir, "First", "102"), "", false);
                    // Slug 102 is demo-small, so the form is served at /forms/demo-small/First/.
                    pm.sdrivepublishOK();
                    Assert.Equal("published " + stub.url + "/forms/demo-small/First/", next());

                    // The same form published again to the same place raises the replace question
                    // instead of uploading.
                    pm.sdrivepublishOK();
                    Assert.Equal("replace?", next());
                    pm.ReplaceSDriveForm();
                    Assert.Equal("published " + stub.url + "/forms/demo-small/First/", next());

                    // A cancelled replace leaves the form that was live there served.
                    pm.sdrivepublishOK();
                    Assert.Equal("replace?", next());
                    pm.ReplaceSDriveForm();
                    // The cancel follows the confirmation at once; the pause gives the transfer
                    // time to stop before the page is fetched.
                    pm.CancelSDriveTransfer(true);
                    Thread.Sleep(1500);
                    // Setting Proxy to null sends the request straight to the local server. The
                    // title shows that the First page is still served.
                    using (WebClient c = new WebClient()) { c.Proxy = null; Assert.Contains("<title>First</title>", c.DownloadString(stub.url + "/forms/demo-small/First/")); }

                    // A second form on demo-small, which already holds First, is refused with the
                    // full-slug callback.
                    pm.openProjectOK(project(dir, "Second", "102"), "", false);
                    pm.sdrivepublishOK();
                    Assert.Equal("full", next());
                }
            }
            finally
            {
                own.Dispose();
                pm.Release();
            }
        }

        [Fact]
        public void publishAfterARestartUsesTheKeptCredentialsWhileThePreferenceSaysSoAndElseAsksToLogIn()
        {
            string dir = TestSupport.freshUserDir();
            string seen = null;
            AutoResetEvent happened = new AutoResetEvent(false);
            OwnCallbacks own = new OwnCallbacks();
            GuiWrapper.Instance.setapplyAccountResult(pointer(new Callback_applyAccountResult((c, s) => { seen = "account " + c; happened.Set(); })));
            GuiWrapper.Instance.setdisplaySDrivePublishWin(pointer(new Callback_displaySDrivePublishWin((h, u) => { seen = "published " + u; happened.Set(); })));
            try
            {
                using (SDriveStub stub = new SDriveStub())
                {
                    // The first core logs in and is then released, leaving the credentials in the
                    // user's settings for the cores that follow.
                    ProjectManagerWrapper pm = new ProjectManagerWrapper();
                    pm.checkSDriveAccount("demo", "demo");
                    Assert.True(happened.WaitOne(20000));
                    pm.Release();
                    // Each pass builds a new core, as a restart would. On the first pass the kept
                    // credentials publish the form. Then the preference is turned off, so the
                    // second pass has none and is answered with -4.
                    foreach (bool keep in new[] { true, false })
                    {
                        pm = new ProjectManagerWrapper();
                        pm.openProjectOK(project(dir, "Kept", "101"), "", false);
                        pm.sdrivepublish();
                        Assert.True(happened.WaitOne(20000));
                        Assert.Equal(keep ? "published " + stub.url + "/forms/demo/Kept/" : "account -4", seen);
                        // Switched off at the end of each pass; only the first pass's change
                        // affects a later core.
                        pm.settingsAdapter().setLoadLastSDriveCredentials(false);
                        pm.Release();
                    }
                }
            }
            finally
            {
                own.Dispose();
            }
        }

        [Fact]
        public void publishFromTheWindowStoresThePageOnTheStubAndShowsItsAddress()
        {
            string dir = TestSupport.freshUserDir();
            // Written before the window opens, so LoadNewInstance can load it.
            string path = project(dir, "Contact", "101");
            using (SDriveStub stub = new SDriveStub())
            {
                TestSupport.sta(() =>
                {
                    FormMain form = new FormMain();
                    PageTests.showAndLoad(form);
                    form.LoadNewInstance(path);
                    // projectManager and sdTransferWindow are private fields of FormMain, read
                    // here by reflection.
                    ProjectManagerWrapper pm = (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Form transfer = (Form)typeof(FormMain).GetField("sdTransferWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    string settingsFile = Path.Combine(dir, "FormBuilder", "settings.xml");
                    // Makes work posted by the core run through this window's message loop; see
                    // WindowContext.
                    SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                    pm.checkSDriveAccount("demo", "demo");
                    // The check's finish is seen through settings.xml, which records the user once
                    // the account is accepted.
                    pump(() => File.Exists(settingsFile) && File.ReadAllText(settingsFile).Contains(">demo<"));

                    string address = null, code = null;
                    bool transferShown = false;
                    // A WinForms timer ticks on this thread whenever pump lets messages run. It
                    // finds the success dialog, reads its address and embed code, and closes it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 50;
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f is FormPublishSuccess)
                            {
                                address = f.Controls.Find("linkLabelAddress", true)[0].Text;
                                code = f.Controls.Find("textBoxCode", true)[0].Text;
                                f.Close();
                                return;
                            }
                        }
                    };
                    // Latches true once the transfer window has been visible at any moment, even
                    // though it may already be hidden when checked.
                    transfer.VisibleChanged += (s, e) => transferShown |= transfer.Visible;
                    timer.Start();
                    // Set again right before publishing, since WinForms may install its own
                    // context on this thread when windows are created or shown.
                    SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                    form.sdrivepublish();
                    pump(() => address != null);
                    timer.Stop();

                    Assert.True(transferShown);
                    // The notification list names index.html among the files sent.
                    Assert.Contains("index.html", items((ListBox)transfer.Controls.Find("listBoxNotifications", true)[0]));
                    Assert.Equal(stub.url + "/forms/demo/Contact/", address);
                    // The embed code must point at the same address through a src attribute.
                    Assert.Contains("src=\"" + address + "\"", code);
                    string page;
                    // Proxy is null so the request reaches the local server directly.
                    using (WebClient c = new WebClient()) { c.Proxy = null; page = c.DownloadString(address); }
                    Assert.Contains("<title>Contact</title>", page);
                    Assert.Contains("Your city", page);
                    Assert.Contains("<form", page);
                    form.Close();
                });
            }
        }

        [Fact]
        public void thePublishedAddressOpensInTheDefaultBrowser()
        {
            // addressOpenedBy returns what the xdg-open on PATH received when the link was
            // clicked.
            Assert.Equal("http://127.0.0.1/forms/contact", SettingsTests.addressOpenedBy(() =>
            {
                using (FormPublishSuccess success = new FormPublishSuccess("<form></form>", "http://127.0.0.1/forms/contact"))
                {
                    SettingsTests.clickLink((LinkLabel)success.Controls.Find("linkLabelAddress", true)[0]);
                }
            }));
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts through one control made on the first
        /// window thread of the process, gone with an earlier test's thread; this test's window
        /// thread posts through its own window, as the program's only window thread does.
        /// </summary>
        internal sealed class WindowContext : SynchronizationContext
        {
            private readonly Control _window;

            public WindowContext(Control window) { _window = window; }

            /// <summary>
            /// Only Post is overridden; every posted callback is queued on the window's thread with
            /// BeginInvoke.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { _window.BeginInvoke(d, state); }
        }

        internal static void pump(Func<bool> done)
        {
            // Gives up after 30 seconds. Between checks it handles pending messages and sleeps 20
            // ms, and the final assert reports "timed out".
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done(), "timed out");
        }

        private static List<string> items(ListBox list)
        {
            List<string> l = new List<string>();
            // The list's items are compared by their ToString text.
            foreach (object o in list.Items) l.Add(o.ToString());
            return l;
        }
    }

}
