/*
 * Tests the exports end to end. Each test writes a contact.fb project with chosen form settings,
 * opens it in a shown FormMain on an STA thread, and starts an export while a timer records and
 * closes every dialog that appears. The tests then check the dialogs' text, the files written to
 * contact_files, and how the exported process.php answers posts served by PHP's built-in server.
 * One test also stores posts in a MariaDB server started for that test. settingsFlags is checked
 * on a ProjectManagerCore with no window, and private members are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CoreWrapper;
using CoreWrapper.Model;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// The company field is required only when topic is Sales, and the submit item has no
        /// data-name. This is why the CSV header lists just name, email, topic and company.
        /// </summary>
        const string Items =
            "<div id=\"fbi1\" class=\"fb-item fb-text\" data-type=\"text\" data-name=\"name\" data-label=\"Name\" data-required=\"1\"></div>" +
            "<div id=\"fbi2\" class=\"fb-item fb-email\" data-type=\"email\" data-name=\"email\" data-label=\"Email\" data-required=\"1\"></div>" +
            "<div id=\"fbi3\" class=\"fb-item fb-select\" data-type=\"select\" data-name=\"topic\" data-label=\"Topic\" data-options='[\"Sales\",\"Support\"]'></div>" +
            "<div id=\"fbi4\" class=\"fb-item fb-text\" data-type=\"text\" data-name=\"company\" data-label=\"Company\" data-required=\"1\" data-cond=\"topic == Sales\"></div>" +
            "<div id=\"fbi5\" class=\"fb-item fb-submit\" data-type=\"submit\" data-label=\"Send\"></div>";

        /// <summary>Writes contact.fb (a form with fields and a background image) with the given settings.</summary>
        static string writeProject(string dir, FormSettingsModel settings)
        {
            string image = Path.Combine(dir, "bg.png");
            // The image's content is never inspected; the file only has to exist so the export can
            // copy it into images.
            File.WriteAllBytes(image, new byte[] { 137, 80, 78, 71 });
            ProjectFile p = new ProjectFile();
            // data-bg holds the image's absolute path. The manual export test expects it rewritten
            // as images/bg.png in the page.
            p.html = "<div id=\"fb_form\" class=\"fb-form\" data-name=\"Contact\" data-bg=\"" + image + "\"><h2 class=\"fb-title\">Contact</h2>" +
                     "<div id=\"fb_items\" class=\"fb-items\">" + Items + "</div></div>";
            p.settings = settings;
            string path = Path.Combine(dir, "contact.fb");
            p.write(path);
            return path;
        }

        internal static ProjectManagerWrapper wrapperOf(FormMain form)
        {
            // Reads the form's private projectManager field, so renaming that field breaks these
            // tests at run time.
            return (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs the body while closing each dialog it opens; gives each dialog's type and its controls' text.</summary>
        internal static List<KeyValuePair<string, string>> closingDialogs(FormMain form, Action body, Action<Form> answer = null)
        {
            List<KeyValuePair<string, string>> seen = new List<KeyValuePair<string, string>>();
            // A Windows Forms timer ticks on the UI thread's message loop. It therefore fires
            // while body is inside a modal dialog's loop, which is when the dialogs need closing.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // The forms are copied to a list first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The main window and hidden forms are left alone, so only dialogs are
                    // recorded.
                    if (f is FormMain || !f.Visible) continue;
                    StringBuilder text = new StringBuilder();
                    // Only the dialog's direct child controls are read; text inside panels or
                    // other containers is not collected.
                    foreach (Control c in f.Controls) text.Append(c.Text).Append('\n');
                    seen.Add(new KeyValuePair<string, string>(f.GetType().Name, text.ToString()));
                    (answer ?? (d => d.Close()))(f);
                }
            };
            t.Start();
            try { body(); }
            finally { t.Stop(); t.Dispose(); }
            return seen;
        }

        /// <summary>Opens the project in a shown main window and runs the body with it.</summary>
        static void withProject(FormSettingsModel settings, Action<FormMain, string> body)
        {
            // Each test gets a fresh user folder, which also holds the project and the export.
            string dir = TestSupport.freshUserDir();
            string project = writeProject(dir, settings);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                form.LoadNewInstance(project);
                try { body(form, dir); }
                finally { closingDialogs(form, () => form.Close()); form.Dispose(); }
            });
        }

        [Fact]
        public void manualExportWritesThePageImagesAndAScriptThatChecksStoresAndRedirects()
        {
            // The store path names another folder, yet the export keeps only the file name: the
            // CSV is expected inside the export folder. redirectType 1 sends successful posts to
            // confirmation.html with this text.
            FormSettingsModel s = new FormSettingsModel { dataPresent = true, filePresent = true, fileName = @"C:\data\subs.csv", redirectType = 1, confirmPage = "Thanks, we got it." };
            withProject(s, (form, dir) =>
            {
                string outDir = Path.Combine(dir, "out");
                Directory.CreateDirectory(outDir);
                var shown = closingDialogs(form, () => wrapperOf(form).manualExportOK(outDir));
                string export = Path.Combine(outDir, "contact_files");
                // Exactly one dialog must appear, the one showing the embedding code that posts to
                // process.php.
                Assert.Equal("FormIFrameExport", Assert.Single(shown).Key);
                Assert.Contains("action=\"process.php\"", shown[0].Value);

                string page = File.ReadAllText(Path.Combine(export, "index.html"));
                Assert.Contains("<form id=\"fb_form\" class=\"fb-form\" action=\"process.php\" method=\"post\"", page);
                Assert.Contains("name=\"email\"", page);
                Assert.Contains("images/bg.png", page);
                // The theme's empty style tag must have been filled in the exported page.
                Assert.DoesNotContain("<style id=\"theme\"></style>", page);
                Assert.True(File.Exists(Path.Combine(export, "images", "bg.png")));
                // The condition text "topic == Sales" is expected split into if, op and value in
                // rules.json.
                Assert.Contains("\"conditions\":[{\"name\":\"company\",\"if\":\"topic\",\"op\":\"==\",\"value\":\"Sales\"}]", File.ReadAllText(Path.Combine(export, "rules.json")));
                Assert.Contains("Thanks, we got it.", File.ReadAllText(Path.Combine(export, "confirmation.html")));

                using (PhpServer php = new PhpServer(export))
                {
                    // Email is missing, so the post is refused with status 400 and the field's
                    // message.
                    Response r = php.post("name=Ann&topic=Support");
                    Assert.Equal(400, r.status);
                    Assert.Contains("Email is required.", r.body);
                    // topic is Sales, so the conditional company field is now required.
                    r = php.post("name=Ann&email=ann%40example.com&topic=Sales");
                    Assert.Equal(400, r.status);
                    Assert.Contains("Company is required.", r.body);
                    // Other is not one of the select's options, so the post is refused, and no
                    // refused post ever creates the CSV.
                    r = php.post("name=Ann&email=ann%40example.com&topic=Other");
                    Assert.Equal(400, r.status);
                    Assert.False(File.Exists(Path.Combine(export, "subs.csv")));

                    // "+" decodes to a space. The stored value is expected quoted in the CSV, and
                    // the reply is a 303 to the confirmation page.
                    r = php.post("name=Ann+Lee&email=ann%40example.com&topic=Support");
                    Assert.Equal(303, r.status);
                    Assert.Equal("confirmation.html", r.location);
                }
                string[] csv = File.ReadAllLines(Path.Combine(export, "subs.csv"));
                // A header and one row: only the accepted post was stored.
                Assert.Equal(2, csv.Length);
                Assert.EndsWith("name,email,topic,company", csv[0]);
                // EndsWith is used because each row begins with at least one further column, as
                // the leading comma shows. company is empty for a Support post.
                Assert.EndsWith(",\"Ann Lee\",ann@example.com,Support,", csv[1]);
            });
        }

        [Fact]
        public void scriptRedirectsToThePageOrAnswersInlineAsSet()
        {
            // redirectType 0 sends successful posts to gotoPage.
            FormSettingsModel s = new FormSettingsModel { redirectType = 0, gotoPage = "https://example.com/thanks" };
            withProject(s, (form, dir) =>
            {
                closingDialogs(form, () => wrapperOf(form).manualExportOK(dir));
                string export = Path.Combine(dir, "contact_files");
                using (PhpServer php = new PhpServer(export))
                {
                    Response r = php.post("name=Ann&email=ann%40example.com");
                    Assert.Equal(303, r.status);
                    Assert.Equal("https://example.com/thanks", r.location);
                    // Rewrites the exported settings to redirectType 2. This relies on the server
                    // running without an opcode cache, so the next request reads the new file.
                    File.WriteAllText(Path.Combine(export, "settings.php"), File.ReadAllText(Path.Combine(export, "settings.php"))
                        .Replace("\"redirectType\":0", "\"redirectType\":2"));
                    r = php.post("name=Ann&email=ann%40example.com");
                    Assert.Equal(200, r.status);
                    // The inline reply carries the message in place of the page's form.
                    Assert.Contains("<p class=\"fb-message\">Thank you! Your submission has been received.</p>", r.body);
                    Assert.DoesNotContain("<form", r.body);
                }
            });
        }

        [Fact]
        public void iframeExportShowsTheIframeCodeOfTheWrittenPage()
        {
            withProject(new FormSettingsModel(), (form, dir) =>
            {
                var shown = closingDialogs(form, () => wrapperOf(form).manualIFrameExportOK(dir));
                Assert.Equal("FormIFrameExport", Assert.Single(shown).Key);
                // The iframe points at the page by a path relative to the chosen folder.
                Assert.Contains("<iframe src=\"contact_files/index.html\"", shown[0].Value);
                // The dialog also shows where the files were written.
                Assert.Contains(Path.Combine(dir, "contact_files"), shown[0].Value);
                Assert.True(File.Exists(Path.Combine(dir, "contact_files", "index.html")));
                Assert.True(File.Exists(Path.Combine(dir, "contact_files", "process.php")));
            });
        }

        [Fact]
        public void automatedExportWritesThePageOnlyAndShowsHeadAndHtml()
        {
            withProject(new FormSettingsModel(), (form, dir) =>
            {
                var shown = closingDialogs(form, () => wrapperOf(form).automatedExportOK(dir));
                Assert.Equal("AutomatedExportSuccess", Assert.Single(shown).Key);
                Assert.Contains("<meta charset=\"utf-8\">", shown[0].Value);
                // The automated export's form posts to a path ending in /forms/contact, named
                // after the project, and no process.php is written.
                Assert.Contains("/forms/contact\" method=\"post\"", shown[0].Value);
                Assert.True(File.Exists(Path.Combine(dir, "contact_files", "index.html")));
                Assert.False(File.Exists(Path.Combine(dir, "contact_files", "process.php")));
            });
        }

        [Fact]
        public void colorboxExportShowsThePopupCode()
        {
            withProject(new FormSettingsModel { colorboxEnabled = true }, (form, dir) =>
            {
                var shown = closingDialogs(form, () => wrapperOf(form).manualExportOK(dir));
                Assert.Equal("FormColorboxExport", Assert.Single(shown).Key);
                Assert.Contains("contact_files/index.html", shown[0].Value);
                Assert.Contains("fbOpenForm", shown[0].Value);
                // The dialog for the popup form holds no warning text for incomplete settings.
                Assert.DoesNotContain("need your attention", shown[0].Value);
            });
        }

        [Fact]
        public void exportAsksForTheSaveOrReportsIncompleteSettings()
        {
            // A notification with a sender but no recipient: the settings check must report it.
            withProject(new FormSettingsModel { notifPresent = true, notifFrom = "me@example.com" }, (form, dir) =>
            {
                // Saved and unchanged: the settings check reports the missing address.
                var shown = closingDialogs(form, () => form.manualExport());
                Assert.Equal("AlertErrorsAndWarnings", Assert.Single(shown).Key);
                Assert.Contains("notification", shown[0].Value.ToLower());
                Assert.Contains("need your attention", shown[0].Value);

                // Changed: the save prompt, unless its preference is off.
                wrapperOf(form).pushUndo("<div></div>");
                shown = closingDialogs(form, () => form.automatedExport());
                Assert.Equal("FormExportSaveFirstMessage", Assert.Single(shown).Key);
                // Turns off the save prompt, so the export saves without asking.
                form.setShowAlreadySavedMessage(false);
                string before = File.ReadAllText(Path.Combine(dir, "contact.fb"));
                Assert.EndsWith(" *", form.Text);
                try
                {
                    // Turned off, the message's save still happens before the export goes on.
                    shown = closingDialogs(form, () => form.manualIFrameExport());
                    Assert.Equal("AlertErrorsAndWarnings", Assert.Single(shown).Key);
                    // The file on disk changed and the title lost its mark: the silent save
                    // happened before the settings alert.
                    Assert.NotEqual(before, File.ReadAllText(Path.Combine(dir, "contact.fb")));
                    Assert.False(form.Text.EndsWith("*"));
                }
                finally { form.setShowAlreadySavedMessage(true); }
            });
        }

        [Fact]
        public void continueThenSkipRunsTheRestartedExportOnce()
        {
            // A file store alone gives a warning, so the export stops at the alert first.
            withProject(new FormSettingsModel { filePresent = true, fileName = "subs.csv" }, (form, dir) =>
            {
                int alerts = 0;
                var shown = closingDialogs(form, () => form.manualExport(), f =>
                {
                    // The first alert's buttonRightAction leads to FormSettings, whose buttonOK
                    // restarts the export. The restarted export's alert then gets buttonLeftAction
                    // and goes on. Any other dialog is simply closed.
                    string button = f is AlertErrorsAndWarnings ? (alerts++ == 0 ? "buttonRightAction" : "buttonLeftAction") : f is FormSettings ? "buttonOK" : null;
                    if (button == null) f.Close();
                    else ((Button)f.Controls.Find(button, true)[0]).PerformClick();
                });
                // The exact list proves that the restarted export ran once: a second run would
                // record another alert and dialog.
                Assert.Equal(new[] { "AlertErrorsAndWarnings", "FormSettings", "AlertErrorsAndWarnings", "DialogForm" }, shown.Select(p => p.Key));
            });
        }

        /// <summary>Runs the body with the add-on store saying the feature is paid.</summary>
        static void paidFor(string feature, Action body)
        {
            AddOnStore.markPaidForTest(feature);
            try { body(); }
            finally
            {
                // The feature is removed again through the private static _paid set, under a lock
                // on that set, so the paid state never leaks into other tests.
                HashSet<string> paid = (HashSet<string>)typeof(AddOnStore).GetField("_paid", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                lock (paid) paid.Remove(feature);
            }
        }

        [Fact]
        public void databaseStoreIsExportedOnlyWhenPaidAndTakesAnyTextAndNewFields()
        {
            using (MariaDb db = new MariaDb())
            {
                // No password is set. The server skips its grant tables, so the fb user name needs
                // none.
                FormSettingsModel s = new FormSettingsModel { databasePresent = true, server = "127.0.0.1", port = db.port, userName = "fb", database = "fb", tableName = "subs" };
                withProject(s, (form, dir) =>
                {
                    string export = Path.Combine(dir, "contact_files");
                    closingDialogs(form, () => wrapperOf(form).manualExportOK(dir));
                    // Unpaid, the export turns the database store off in settings.php even though
                    // the project has it on.
                    Assert.Contains("\"databasePresent\":false", File.ReadAllText(Path.Combine(export, "settings.php")));
                    // Exports again into the same folder with the feature paid, replacing the
                    // scripts.
                    paidFor(AddOnStore.DATABASE, () => closingDialogs(form, () => wrapperOf(form).manualExportOK(dir)));
                    using (PhpServer php = new PhpServer(export))
                    {
                        // The first post carries non-ASCII UTF-8 text. The query at the end
                        // expects it back unchanged, even though the server's default character
                        // set is latin1.
                        Assert.Equal(200, php.post("name=%C5%81ukasz+%E6%97%A5%E6%9C%AC&email=l%40example.com").status);
                        // Adds a phone field to rules.json after the first row is stored, so the
                        // script must accept a field it did not know before.
                        File.WriteAllText(Path.Combine(export, "rules.json"), File.ReadAllText(Path.Combine(export, "rules.json"))
                            .Replace("\"fields\":[", "\"fields\":[{\"name\":\"phone\",\"type\":\"text\",\"label\":\"Phone\"},"));
                        Assert.Equal(200, php.post("name=Ann&email=ann%40example.com&phone=555").status);
                    }
                    // The query's output is tab-separated with no column names. The first row's
                    // phone reads NULL because that post predates the field.
                    Assert.Equal("Łukasz 日本\tNULL\nAnn\t555\n", db.query("SELECT name, phone FROM subs ORDER BY id"));
                });
            }
        }

        [Fact]
        public unsafe void settingsFlagsNameWhatIsMissingOrDoubtful()
        {
            TestSupport.freshUserDir();
            ProjectManagerCore core = new ProjectManagerCore();
            // Module1.handleOf gives the add-on store a handle, so settingsFlags can ask it what
            // has been paid for.
            AppStore store = new AppStore { handle = Module1.handleOf(new AddOnStore()) };
            core.appStore = &store;
            core.formSettings.load(new FormSettingsModel());
            Assert.Equal(ProjectManagerCore.WARNING_NO_SETTINGS_PRESENT, core.settingsFlags(false));
            // Passing true adds ERROR_NO_SLUG_SELECTED to the flags for empty settings.
            Assert.Equal(ProjectManagerCore.WARNING_NO_SETTINGS_PRESENT | ProjectManagerCore.ERROR_NO_SLUG_SELECTED, core.settingsFlags(true));
            core.formSettings.load(new FormSettingsModel { notifPresent = true, notifTo = "a@example.com", notifFrom = "b@example.com" });
            // A notification with both addresses set raises no flag.
            Assert.Equal(0, core.settingsFlags(false));
            // An auto-response with no recipient and a database with only a server name: both are
            // incomplete.
            core.formSettings.load(new FormSettingsModel { autoPresent = true, autoFrom = "b@example.com", filePresent = true, databasePresent = true, server = "db" });
            // Unpaid, the database store counts as off.
            Assert.Equal(ProjectManagerCore.ERROR_AUTORESPONSE_INCOMPLETE | ProjectManagerCore.WARNING_SAVE_TO_FILE_SELECTED, core.settingsFlags(false));
            paidFor(AddOnStore.DATABASE, () => Assert.Equal(ProjectManagerCore.ERROR_AUTORESPONSE_INCOMPLETE | ProjectManagerCore.ERROR_MYSQL_INCOMPLETE |
                         ProjectManagerCore.WARNING_MYSQL_SELECTED | ProjectManagerCore.WARNING_SAVE_TO_FILE_SELECTED, core.settingsFlags(false)));
        }

        internal class Response { public int status; public string location, body; }

        /// <summary>A MariaDB server of its own (latin1 by default, no grant tables) on a free local port, with the database fb.</summary>
        class MariaDb : IDisposable
        {
            readonly Process _process;
            /// <summary>
            /// The port is picked when the field initializes, before the constructor starts the
            /// server on it.
            /// </summary>
            public readonly int port = freePort();

            public MariaDb()
            {
                string data = Path.Combine(Path.GetTempPath(), "fbdb-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                Directory.CreateDirectory(Path.Combine(data, "fb"));
                // --no-defaults ignores any configuration files, --skip-grant-tables lets any user
                // in, and the socket is kept inside the data folder.
                _process = Process.Start(new ProcessStartInfo("mariadbd", "--no-defaults --user=root --skip-grant-tables --skip-log-bin --datadir=" + data +
                    " --socket=" + data + "/s --bind-address=127.0.0.1 --port=" + port) { UseShellExecute = false, RedirectStandardError = true });
                // stderr is drained as it comes, so a full pipe cannot stall the server.
                _process.BeginErrorReadLine();
                // Blocks until the server accepts connections, or throws after 20 seconds.
                waitFor(port);
            }

            public string query(string sql)
            {
                // -N drops the column names. The SQL sits inside double quotes on the command
                // line, so it must contain none of its own.
                ProcessStartInfo i = new ProcessStartInfo("mariadb", "--no-defaults -h 127.0.0.1 -P " + port + " -u fb -N --default-character-set=utf8mb4 fb -e \"" + sql + "\"")
                    { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
                // All the output is read before waiting for exit, so a full output pipe cannot
                // hang the child process.
                using (Process p = Process.Start(i)) { string o = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return o; }
            }

            public void Dispose()
            {
                // Kill throws InvalidOperationException when the process has already ended; that
                // case is ignored.
                try { _process.Kill(); } catch (InvalidOperationException) { }
                _process.WaitForExit(5000);
                _process.Dispose();
            }
        }

        static int freePort()
        {
            // Port 0 lets the system choose a free port, which is read and then released for the
            // caller to use.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void waitFor(int port)
        {
            // Tries every 100 ms and rethrows the last SocketException once 20 seconds have
            // passed.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (true)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { if (DateTime.Now > end) throw; System.Threading.Thread.Sleep(100); }
            }
        }

        /// <summary>PHP's built-in web server serving an export folder on a free local port, with no opcode cache, so a rewritten settings.php is read at once.</summary>
        internal class PhpServer : IDisposable
        {
            readonly Process _process;
            readonly int _port;

            public PhpServer(string dir)
            {
                _port = freePort();
                // -S starts the built-in server on the port, and -t makes the export folder the
                // document root.
                _process = Process.Start(new ProcessStartInfo("php", "-d opcache.enable=0 -S 127.0.0.1:" + _port + " -t \"" + dir + "\"")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // Both output streams are drained so the server never blocks on a full pipe.
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
                waitFor(_port);
            }

            public Response post(string form)
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + _port + "/process.php");
                req.Method = "POST";
                // Redirects are not followed, so the 303 status and its Location header reach the
                // test.
                req.AllowAutoRedirect = false;
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
                HttpWebResponse res;
                try { res = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
                using (res)
                using (StreamReader r = new StreamReader(res.GetResponseStream()))
                    return new Response { status = (int)res.StatusCode, location = res.Headers["Location"], body = r.ReadToEnd() };
            }

            public void Dispose()
            {
                try { _process.Kill(); } catch (InvalidOperationException) { }
                _process.WaitForExit(5000);
                _process.Dispose();
            }
        }
    }
}
