/*
 * Drives the editor's Mailchimp features end to end against a local Python server started from
 * stubs/mailchimp. The constructor copies the server's data.json to a unique temp file, finds a
 * free loopback port, starts the server on it, waits until it accepts connections, and points
 * FORMBUILDER_MAILCHIMP_URL at it; Dispose restores the variable and kills the server. Each test
 * loads the editor page, injects a form built from item markup, and reads the private project
 * manager through reflection. It then asks for lists, matches list fields to form elements, checks
 * or generates fields, or exports a PHP script whose subscriptions land in the temp data file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CoreWrapper.Model;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    /// <summary>The newsletter against the Mailchimp stand-in (stubs/mailchimp) on a free port.</summary>
    public class MailChimpTests : IDisposable
    {
        /// <summary>
        /// API key sent with every list request; showForm asserts that the server answers it with
        /// both lists, while the refused-key test shows another key gets nothing.
        /// </summary>
        const string KEY = "0123456789abcdef0123456789abcdef-us1";
        /// <summary>
        /// Id of the list every test matches against; the assertions show its fields come back as
        /// EMAIL, FNAME, AGE, COUNTRY in that order.
        /// </summary>
        const string CUSTOMERS = "f6e5d4c3b2";
        readonly Process _stub;
        /// <summary>
        /// Each instance gets its own copy of the server's data, so subscriptions written during
        /// one test never show up in another and the checked-in data.json is never written.
        /// </summary>
        readonly string _data = Path.Combine(Path.GetTempPath(), "mailchimp-" + Guid.NewGuid().ToString("N") + ".json");
        /// <summary>
        /// Read before the constructor overrides the variable, so Dispose can put back whatever the
        /// environment had; setting it back to null removes it.
        /// </summary>
        readonly string _previousUrl = Environment.GetEnvironmentVariable("FORMBUILDER_MAILCHIMP_URL");

        public MailChimpTests()
        {
            // Walks up from the test assembly's folder until one holds stubs/mailchimp/server.py;
            // past the root GetDirectoryName returns null and Path.Combine throws.
            string dir = Path.GetDirectoryName(typeof(MailChimpTests).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "stubs", "mailchimp", "server.py"))) dir = Path.GetDirectoryName(dir);
            File.Copy(Path.Combine(dir, "stubs", "mailchimp", "data.json"), _data);
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the server can bind that same number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // UseShellExecute false starts python3 directly as a child process, giving a handle
            // that Dispose can kill; the arguments are the script, the port and the data file.
            _stub = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "mailchimp", "server.py") + " " + port + " " + _data) { UseShellExecute = false });
            // Polls every 50 ms with a throwaway connection until the server listens; after 10
            // seconds the last SocketException is rethrown and construction fails.
            for (DateTime end = DateTime.Now.AddSeconds(10); ; System.Threading.Thread.Sleep(50))
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { if (DateTime.Now > end) throw; }
            }
            // Set only once the server answers, so every Mailchimp call the editor makes during
            // the test goes to this port.
            Environment.SetEnvironmentVariable("FORMBUILDER_MAILCHIMP_URL", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("FORMBUILDER_MAILCHIMP_URL", _previousUrl);
            // WaitForExit after Kill makes sure the process is gone before the next test's
            // constructor starts another server.
            _stub.Kill();
            _stub.WaitForExit();
        }

        /// <summary>
        /// Builds one editor element: id fbi&lt;n&gt;, class fb-&lt;type&gt;, and the name used as
        /// both data-name and data-label; extra is inserted raw inside the tag. For example,
        /// item(3, "number", "age") gives id fbi3 with data-type "number" and data-name "age".
        /// </summary>
        static string item(int n, string type, string name, string extra = "")
        {
            return "<div id=\"fbi" + n + "\" class=\"fb-item fb-" + type + "\" data-type=\"" + type + "\" data-name=\"" + name
                 + "\" data-label=\"" + name + "\"" + extra + "></div>";
        }

        /// <summary>Shows the main window with a form of these items; gives its project manager.</summary>
        static ProjectManagerWrapper showForm(FormMain form, WebBrowser browser, string items)
        {
            // js_put_html replaces the editor's page content with the wrapped items.
            browser.Document.InvokeScript("js_put_html", new object[] { page(items) });
            ProjectManagerWrapper pm = (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // Doubles as a check that the server is reachable with KEY: it must return exactly the
            // two lists, each as id, a tab, then name.
            Assert.Equal(new[] { "a1b2c3d4e5\tNewsletter", CUSTOMERS + "\tCustomers" }, pm.getMailChimpLists(KEY));
            return pm;
        }

        /// <summary>
        /// Wraps the items in the form container titled "Form" with the fb_items holder, the shape
        /// the editor expects.
        /// </summary>
        static string page(string items)
        {
            return "<div id=\"fb_form\" class=\"fb-form\" data-name=\"Form\"><h2 class=\"fb-title\">Form</h2><div id=\"fb_items\" class=\"fb-items\">" + items + "</div></div>";
        }

        /// <summary>Saves the changed project first, so closing asks nothing.</summary>
        static void saveAndClose(FormMain form)
        {
            // A unique temp name keeps runs from colliding; the file is removed once the window
            // has closed.
            string path = Path.Combine(Path.GetTempPath(), "mailchimp-" + Guid.NewGuid().ToString("N") + ".fb");
            // THEN_NOTHING leaves the window open after saving, so the Close below is what ends
            // it.
            form.callProjectManagerSaveOk(path, path, SdrCore.WinAfterSave.THEN_NOTHING);
            form.Close();
            File.Delete(path);
        }

        /// <summary>
        /// Four candidate elements of different types, a checkbox "news" and a submit; the
        /// assertions show only the checkbox is offered as subscribe element and the submit is
        /// never a candidate.
        /// </summary>
        static readonly string FORM = item(1, "email", "mail") + item(2, "text", "first") + item(3, "number", "age")
            + item(4, "select", "country", " data-options='[\"Spain\",\"Other\"]'") + item(5, "checkbox", "news", " data-options='[\"Yes\"]'")
            + "<div id=\"fbi6\" class=\"fb-item fb-submit\" data-type=\"submit\"></div>";

        /// <summary>
        /// Reads the matching for CUSTOMERS with nothing stored, then again after
        /// setMailChimpFields stores a choice, and finally checks that the choice is written into
        /// the saved project file.
        /// </summary>
        [Fact]
        public void listFieldsAreMatchedToFormElementsOfTheirTypeAndTheSavedMatchingComesBackWithTheProject()
        {
            string dir = TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                ProjectManagerWrapper pm = showForm(form, PageTests.showAndLoad(form), FORM);
                MailChimpListWrapper info = new MailChimpListWrapper();
                pm.MailChimpMatchFields(CUSTOMERS, ref info);
                Assert.Equal(new[] { "EMAIL", "FNAME", "AGE", "COUNTRY" }, info.vFields.Select(f => f.mailchimpTag));
                // AGE is the only optional field of the list.
                Assert.Equal(new[] { true, true, false, true }, info.vFields.Select(f => f.required));
                // EMAIL accepts only the email element, FNAME any named element but the checkbox,
                // AGE only the number and COUNTRY only the select.
                Assert.Equal(new[] { "mail" }, info.vFields[0].vTypeNames);
                Assert.Equal(new[] { "mail", "first", "age", "country" }, info.vFields[1].vTypeNames);
                Assert.Equal(new[] { "age" }, info.vFields[2].vTypeNames);
                Assert.Equal(new[] { "country" }, info.vFields[3].vTypeNames);
                // Unsaved: the email row takes the email element, the others an element named as their tag.
                Assert.Equal(new[] { "mail", "", "age", "country" }, info.vFields.Select(f => f.formElementName));
                // The checkbox "news" is the only element offered for the subscribe choice.
                Assert.Equal(new[] { "news" }, info.vSubscribeElements);
                Assert.False(info.doubleoptin);

                // Passes the list id, the subscribe element, a text argument, one element name per
                // list field in list order with "" leaving AGE unmatched, and double opt-in on.
                pm.formSettingsAdapter().setMailChimpFields(CUSTOMERS, "news", "Never unsubscribe", new List<string> { "mail", "first", "", "country" }, true);
                info = new MailChimpListWrapper();
                pm.MailChimpMatchFields(CUSTOMERS, ref info);
                // The stored names replace the defaults, so FNAME is now matched to "first".
                Assert.Equal(new[] { "mail", "first", "", "country" }, info.vFields.Select(f => f.formElementName));
                Assert.Equal("news", info.subscribeName);
                Assert.True(info.doubleoptin);

                string saved = Path.Combine(dir, "news.fb");
                form.callProjectManagerSaveOk(saved, saved, SdrCore.WinAfterSave.THEN_NOTHING);
                // The saved project carries the same four entries, in list-field order.
                Assert.Equal(new[] { "mail", "first", "", "country" }, ProjectFile.read(saved).settings.mailchimpFields);
                form.Close();
            });
        }

        /// <summary>
        /// Opens the matching window with FNAME unmatched, presses OK, answers the alert, matches
        /// FNAME and presses OK again; then calls the check directly with other choices.
        /// </summary>
        [Fact]
        public void anUnmatchedRequiredFieldBringsTheMailchimpAlertAndKeepsTheMatchingWindowOpen()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                ProjectManagerWrapper pm = showForm(form, PageTests.showAndLoad(form), FORM);
                FormFieldsMatchingWindow window = new FormFieldsMatchingWindow(pm);
                form.fsettings._fMatchingWindow = window;
                ListViewEx list = (ListViewEx)window.Controls.Find("listViewExMatchingFields", true)[0];
                Button ok = (Button)window.Controls.Find("buttonMatchingOk", true)[0];
                var alerts = new List<string>();
                var rows = new List<string>();
                int step = 0;
                Form lastAlert = null;
                DateTime end = DateTime.Now.AddSeconds(60);
                // The assertions after window.Show rely on it returning only once the window is
                // hidden, so a 100 ms timer drives the window from inside its message loop as a
                // state machine over step. On step 0 it reads the rows and presses OK; an alert is
                // answered by clicking its right button; on step 1 it matches FNAME and presses OK
                // again, which hides the window. After the 60-second deadline it closes any alert
                // and hides the window so the test still returns.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    FormBuilderMailchimpAlert alert = Application.OpenForms.OfType<FormBuilderMailchimpAlert>().FirstOrDefault();
                    if (DateTime.Now > end) { if (alert != null) alert.Close(); window.Hide(); }
                    else if (alert != null && alert != lastAlert)
                    {
                        // lastAlert keeps one alert from being counted twice while its posted
                        // click is still pending across ticks.
                        lastAlert = alert;
                        alerts.Add(alert.Controls.Find("labelMessageNoBold", true)[0].Text);
                        // Posted like the OK clicks below, so the tick returns before the alert is
                        // answered.
                        alert.BeginInvoke(new Action(((Button)alert.Controls.Find("buttonRightAction", true)[0]).PerformClick));
                    }
                    else if (alert == null && window.Visible && step == 0)
                    {
                        step = 1;
                        // Each row reads tag=element, and "-" marks a field with no element, as
                        // FNAME shows here.
                        foreach (ListViewItem i in list.Items) rows.Add(i.SubItems[0].Text + "=" + i.SubItems[1].Text);
                        // Clicked after the tick returns: a modal alert inside a tick would stop the timer.
                        window.BeginInvoke(new Action(ok.PerformClick));
                    }
                    else if (alert == null && window.Visible && step == 1)
                    {
                        step = 2;
                        // Opens the element combo on row 1 (FNAME), column 1, and picks "first".
                        list.showCombo(1, 1);
                        list.selectInCombo("first");
                        window.BeginInvoke(new Action(ok.PerformClick));
                    }
                };
                timer.Start();
                window.Show(form, "Customers", CUSTOMERS);
                // Rows were read before any click, so they show the unsaved defaults.
                Assert.Equal(new[] { "EMAIL=mail", "FNAME=-", "AGE=age", "COUNTRY=country" }, rows);
                Assert.Equal(1, alerts.Count);
                Assert.Contains("FNAME", alerts[0]);
                Assert.Equal(2, step);
                // The timer is still running and answers these alerts too; a failing check adds
                // one alert naming the unmatched required field, while the passing check below
                // adds none.
                Assert.False(pm.MailChimpCheckMatchFields(CUSTOMERS, new List<string> { "mail", "first", "age", "" }));
                Assert.Equal(2, alerts.Count);
                Assert.Contains("COUNTRY", alerts[1]);
                Assert.True(pm.MailChimpCheckMatchFields(CUSTOMERS, new List<string> { "mail", "first", "", "country" }));
                Assert.Equal(2, alerts.Count);
                timer.Stop();
                saveAndClose(form);
            });
        }

        /// <summary>
        /// Writes a project with the Mailchimp settings already filled in, opens it, exports the
        /// PHP form and posts two submissions to a local PHP server; only the one that ticks "news"
        /// must reach the list.
        /// </summary>
        [Fact]
        public void theExportedScriptSubscribesWhoTicksTheBoxWithTheMatchedFieldsThroughTheApi()
        {
            string dir = TestSupport.freshUserDir(), path = Path.Combine(dir, "news.fb");
            // Double opt-in is on, so the server records the subscriber as pending; AGE is
            // unmatched, so Bob's posted age is never sent.
            new ProjectFile { html = page(FORM), settings = new FormSettingsModel { mailchimpApiKey = KEY, mailchimpListId = CUSTOMERS, mailchimpSubscribe = "news",
                mailchimpDoubleOptin = true, mailchimpFields = new List<string> { "mail", "first", "", "country" } } }.write(path);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                form.LoadNewInstance(path);
                // closingDialogs runs the action while dismissing any dialogs it opens, so the
                // export call returns.
                ExportTests.closingDialogs(form, () => ExportTests.wrapperOf(form).manualIFrameExportOK(dir));
                using (var php = new ExportTests.PhpServer(Path.Combine(dir, "news_files")))
                {
                    // Ann leaves the checkbox unticked, so no subscription is expected for her.
                    Assert.Equal(200, php.post("mail=ann%40example.com&first=Ann&country=Spain").status);
                    // news%5B%5D is news[] URL-encoded, the array name PHP uses for checkbox
                    // values, and "Yes" is its only option.
                    Assert.Equal(200, php.post("mail=bob%40example.com&first=Bob&age=40&country=Other&news%5B%5D=Yes").status);
                }
                // Whitespace is stripped so the check does not depend on how the server lays out
                // its JSON.
                string data = Regex.Replace(File.ReadAllText(_data), "\\s", "");
                Assert.Contains("\"email_address\":\"bob@example.com\",\"status\":\"pending\",\"merge_fields\":{\"FNAME\":\"Bob\",\"COUNTRY\":\"Other\"}", data);
                Assert.DoesNotContain("ann@", data);
                ExportTests.closingDialogs(form, () => form.Close());
            });
        }

        /// <summary>
        /// A key the server refuses makes getMailChimpLists return nothing and raise one alert; the
        /// matching window, which reuses that key, raises a second alert with a different message.
        /// </summary>
        [Fact]
        public void aRefusedKeyBringsTheMailchimpAlertFromGetListsAndFromMatchFields()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                ProjectManagerWrapper pm = showForm(form, PageTests.showAndLoad(form), FORM);
                var shown = ExportTests.closingDialogs(form, () =>
                {
                    Assert.Empty(pm.getMailChimpLists("wrong-us1"));
                    // Match fields asks with the key last tried.
                    form.fsettings._fMatchingWindow.Show(form, "Customers", CUSTOMERS);
                });
                // shown pairs each dialog's type name with its text, in the order the dialogs
                // appeared.
                Assert.Equal(new[] { "FormBuilderMailchimpAlert", "FormBuilderMailchimpAlert" }, shown.Select(d => d.Key));
                Assert.Contains("The newsletter settings could not be updated.", shown[0].Value);
                Assert.Contains("The Mailchimp list could not be updated.", shown[1].Value);
                saveAndClose(form);
            });
        }

        /// <summary>
        /// Starts from a form with only an email and a text element, then asks for FNAME and
        /// COUNTRY to be created from the list's field definitions.
        /// </summary>
        [Fact]
        public void creatingFieldsAddsTheListsMissingFieldsToTheForm()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                WebBrowser browser = PageTests.showAndLoad(form);
                ProjectManagerWrapper pm = showForm(form, browser, item(1, "email", "mail") + item(2, "text", "phone"));
                List<string> made = pm.MailChimpGenerateFormFields(CUSTOMERS, new List<string> { "FNAME", "COUNTRY" });
                // One entry per list field in list order: "" for EMAIL and AGE, which were not
                // requested, and the tag as the new element's name for FNAME and COUNTRY.
                Assert.Equal(new[] { "", "FNAME", "", "COUNTRY" }, made);
                // The new elements are appended after the existing ones.
                Assert.Equal("mail,phone,FNAME,COUNTRY", browser.Document.InvokeScript("get_elements_names", new object[] { false }).ToString());
                // COUNTRY becomes a required select with the list's three options and the label
                // "Country".
                Assert.Contains("\"name\":\"COUNTRY\",\"type\":\"select\",\"required\":true,\"label\":\"Country\",\"options\":[\"Spain\",\"France\",\"Other\"]",
                                browser.Document.InvokeScript("js_get_validation").ToString());

                MailChimpListWrapper info = new MailChimpListWrapper();
                pm.MailChimpMatchFields(CUSTOMERS, ref info);
                Assert.Equal(new[] { "EMAIL", "FNAME", "AGE", "COUNTRY" }, info.vFields.Select(f => f.mailchimpTag));
                // The created elements are matched by name, while AGE stays unmatched because the
                // form has no number element.
                Assert.Equal(new[] { "mail", "FNAME", "", "COUNTRY" }, info.vFields.Select(f => f.formElementName));
                saveAndClose(form);
            });
        }
    }
}
