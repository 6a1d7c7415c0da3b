/*
 * Drives the settings window of a real FormMain on a window thread and checks what the
 * form-settings adapter ends up holding. Because ShowDialog blocks, dialog runs each test body
 * from a timer tick inside the dialog's own loop. messages closes any message box shown meanwhile
 * and records it. editEveryTab fills every tab, and assertEdited checks each settings block, both
 * straight after OK and after a save and reopen. Other tests cover tab choice by error flags, the
 * default message buttons, payments gated by AddOnStore's paid set, the validation done on OK,
 * picked templates, and links handed to xdg-open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CoreWrapper;
using SdrCore;
using Xunit;
using Code = SdrCore.LocalizationStringsCodesWrapper;

namespace FormBuilder.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Searches nested controls as well. It throws when no control has the name, or when the
        /// control is of another type.
        /// </summary>
        static T find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        static ProjectManagerWrapper projectManager(FormMain form)
        {
            // The field is private, so it is read by reflection.
            return (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs body inside the settings window's ShowDialog, as FormMain shows it.</summary>
        static void dialog(FormMain form, Action<FormSettings> body)
        {
            FormSettings settings = form.fsettings;
            Exception error = null;
            // A WinForms timer ticks on this thread's message loop, which ShowDialog runs, so the
            // body runs while the window is open.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Stopped first, so a body that lets messages run can't be entered a second time.
                timer.Stop();
                // A failure is kept instead of escaping the tick, so the window still closes and
                // the error is rethrown on the test's side once ShowDialog returns.
                try { body(settings); }
                catch (Exception x) { error = x; }
                // Closes the window if the body didn't end it with OK or Cancel; otherwise
                // ShowDialog would never return.
                if (settings.Visible) settings.Close();
            };
            timer.Start();
            settings.ShowDialog(form);
            timer.Dispose();
            // The original failure is kept as the inner exception.
            if (error != null) throw new Exception("in the settings window", error);
        }

        /// <summary>Runs the body, closing each message box it opens; gives each one's "title: text".</summary>
        static List<string> messages(Action body)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are found by their type name and their private msgbox_text field.
                // ToList takes a copy, so closing a form doesn't change the collection being
                // walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            // The body runs on this thread; a message box it shows runs its own loop, in which the
            // timer still ticks and closes it.
            try { body(); }
            finally { timer.Dispose(); }
            return seen;
        }

        static void click(FormSettings settings, string tab, string button)
        {
            // PerformClick does nothing for a button that can't be selected, so the button's tab
            // is selected first.
            settings.tabControlSettings.SelectedTab = find<TabPage>(settings, tab);
            find<Button>(settings, button).PerformClick();
        }

        static void text(Control settings, string name, string value) { find<Control>(settings, name).Text = value; }

        static void check(Control settings, string name) { find<CheckBox>(settings, name).Checked = true; }

        /// <summary>Sets a value in every tab, ends with OK and reads each block back from the adapter.</summary>
        static void editEveryTab(FormMain form, FormSettings settings, string template)
        {
            text(settings, "textBoxFormName", "Contact");
            ComboBox zones = find<ComboBox>(settings, "comboBoxTimeZone");
            // Picks the last zone; the test compares it with the last entry of the core's
            // getTimeZones.
            zones.SelectedIndex = zones.Items.Count - 1;
            check(settings, "checkBoxColorbox");
            ComboBox themes = find<ComboBox>(settings, "comboBoxColorboxTheme");
            // Items.Add returns the new item's index, so "dark" is added and selected in one step.
            themes.SelectedIndex = themes.Items.Add("dark");
            check(settings, "checkBoxColorboxAuto");
            find<NumericUpDown>(settings, "numericUpDownColorboxTime").Value = 7;
            check(settings, "checkBoxNotif");
            text(settings, "textBoxNotifTo", "to@example.org");
            text(settings, "textBoxNotifCc", "cc@example.org");
            text(settings, "textBoxNotifBcc", "bcc@example.org");
            text(settings, "textBoxNotifFrom", "from@example.org");
            text(settings, "textBoxNotifReplyTo", "reply@example.org");
            // Imports the template file as the notification's custom message. assertEdited expects
            // its key to be "welcome" and isFromRED to be false, with the file's subject and body.
            projectManager(form).importEmailNotificationOK(template);
            check(settings, "checkBoxAuto");
            text(settings, "textBoxAutoFrom", "shop@example.org");
            // The combo boxes here get free text rather than a chosen index.
            text(settings, "comboBoxAutoTo", "email");
            check(settings, "checkBoxAutoCustom");
            text(settings, "textBoxAutoSubject", "Thanks");
            text(settings, "textBoxAutoBody", "We got it.");
            check(settings, "checkBoxFile");
            text(settings, "textBoxFileName", "entries.csv");
            text(settings, "textBoxServer", "db.example.org");
            find<NumericUpDown>(settings, "numericUpDownPort").Value = 3307;
            text(settings, "textBoxUserName", "dbuser");
            text(settings, "textBoxPassword", "dbpass");
            text(settings, "textBoxDatabase", "forms");
            text(settings, "textBoxTableName", "entries");
            // Choosing the confirmation page makes the redirect type CONFIRM_PAGE. The go-to and
            // inline texts entered as well are kept all the same.
            find<RadioButton>(settings, "radioButtonConfirmPage").Checked = true;
            text(settings, "textBoxGotoPage", "http://example.org/thanks");
            text(settings, "textBoxConfirmPage", "<p>Thanks</p>");
            text(settings, "textBoxInLine", "Sent.");
            text(settings, "textBoxFixedPrice", "9.50");
            text(settings, "comboBoxCurrency", "EUR");
            check(settings, "checkBoxCustomSymbol");
            text(settings, "textBoxCustomSymbol", "e");
            text(settings, "textBoxInvoiceLabel", "Ticket");
            text(settings, "comboBoxPaymentType", "Priced fields");
            text(settings, "textBoxConfirmPayment", "Paid.");
            // The gateways are filled while the payments box stays unchecked. assertEdited expects
            // the gateway values kept but payments not present.
            check(settings, "checkBoxPayPalEnabled");
            text(settings, "textBoxPayPal1", "pay@example.org");
            text(settings, "textBoxPayPal2", "tok");
            check(settings, "checkBoxAuthorizeEnabled");
            text(settings, "textBoxAuthorize1", "api");
            text(settings, "textBoxAuthorize2", "akey");
            check(settings, "checkBoxAuthorizeTest");
            check(settings, "checkBoxTwoCheckoutEnabled");
            text(settings, "textBoxTwoCheckout1", "vendor");
            text(settings, "textBoxTwoCheckout2", "secret");
            text(settings, "textBoxSDriveUser", "sduser");
            // Feeds the window an account answer of two sites, each an id, a tab and an address.
            // Index 1 then picks s2.
            settings.applyAccountSuccess("s1\thttp://sdrive.example/a\ns2\thttp://sdrive.example/b");
            find<ComboBox>(settings, "comboBoxSlug").SelectedIndex = 1;
            text(settings, "textBoxApiKey", "key-us1");
            find<Button>(settings, "buttonOK").PerformClick();
            // True only once OK has passed the window's checks.
            Assert.True(settings.hasEndedOK());
        }

        static void assertEdited(FormSettingsAdapterWrapper fsa, string zone)
        {
            GeneralSettingsWrapper g = fsa.getGeneralSettings();
            // Each block is compared as one object array, so a single mismatch shows the whole
            // block.
            Assert.Equal(new object[] { "Contact", zone, true, "dark", true, 7 },
                         new object[] { g.formName, g.timeZone, g.colorboxEnabled, g.colorboxName, g.colorboxAutoEnabled, g.colorboxAutoTime });
            EmailSetsWrapper e = fsa.getEmailSettings();
            NotifMessage n = e.notification;
            Assert.Equal(new object[] { true, true, "to@example.org", "cc@example.org", "bcc@example.org", "from@example.org", "reply@example.org" },
                         new object[] { e.isPresent, n.isPresent, n.to, n.cc, n.bcc, n.from, n.replyto });
            Assert.Equal(new object[] { true, false, "welcome", "Hello [name]", "Line 1\nLine 2" },
                         new object[] { n.notifCustom.isPresent, n.notifCustom.isFromRED, n.notifCustom.key, n.notifCustom.subject, n.notifCustom.body });
            AutoMessage a = e.auto_response;
            Assert.Equal(new object[] { true, "shop@example.org", "email", true, false, "", "Thanks", "We got it." },
                         new object[] { a.isPresent, a.from, a.to, a.autoCustom.isPresent, a.autoCustom.isFromRED, a.autoCustom.key, a.autoCustom.subject, a.autoCustom.body });
            DataSetsWrapper d = fsa.getDataSettings();
            // The database fields are kept even though the database box was never checked, so
            // bbdd.isPresent is false.
            Assert.Equal(new object[] { true, true, "entries.csv", false, "db.example.org", 3307, "dbuser", "dbpass", "forms", "entries" },
                         new object[] { d.isPresent, d.textFile.isPresent, d.textFile.fileName, d.bbdd.isPresent, d.bbdd.server, d.bbdd.port, d.bbdd.userName, d.bbdd.password, d.bbdd.database, d.bbdd.tableName });
            RedirectSetsWrapper r = fsa.getRedirectSettings();
            Assert.Equal(new object[] { TypeRedirect.CONFIRM_PAGE, "http://example.org/thanks", "<p>Thanks</p>", "Sent." },
                         new object[] { r.type, r.gotoPage, r.confirmPage, r.inLine });
            PaymentSettingsWrapper p = fsa.getPaymentSettings();
            // isPresent is false because the payments box was never checked.
            Assert.Equal(new object[] { false, "9.50", "Ticket", "EUR", true, "e", "Priced fields", "Paid." },
                         new object[] { p.isPresent, p.fixedPrice, p.invoiceLabel, p.currency, p.useCustomSymbol, p.customSymbol, p.paymentType, p.confirmPayment });
            // Only the Authorize test box was checked, so the last value, twoCheckout.test, is
            // false.
            Assert.Equal(new object[] { "pay@example.org", "tok", true, "api", "akey", true, true, "vendor", "secret", true, false },
                         new object[] { p.paypalWPS.email, p.paypalWPS.token, p.paypalWPS.enabled, p.authorizeNet.apiID, p.authorizeNet.key, p.authorizeNet.enabled,
                                        p.authorizeNet.test, p.twoCheckout.vendor, p.twoCheckout.key, p.twoCheckout.enabled, p.twoCheckout.test });
            SDriveSetsWrapper s = fsa.getSDriveSettings();
            // The s2 slug keeps the address that came with it in the account answer.
            Assert.Equal(new object[] { "s2", "sduser", "http://sdrive.example/b" }, new object[] { s.idSlug, s.userName, s.urlSlug });
            Assert.Equal("key-us1", fsa.getMailChimpApiKey());
        }

        [Fact]
        public void editedSettingsReachTheAdapterAndComeBackAfterSaveAndReopen()
        {
            string dir = TestSupport.freshUserDir();
            string template = Path.Combine(dir, "welcome.fbe");
            File.WriteAllText(template, "<email><subject>Hello [name]</subject><body>Line 1\nLine 2</body></email>");
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                FormSettings settings = form.fsettings;
                ProjectManagerWrapper pm = projectManager(form);
                dialog(form, w => editEveryTab(form, w, template));
                Assert.True(settings.hasEndedOK());
                // The zone picked from the combo's last item must be the core's last time zone.
                string zone = pm.getTimeZones()[pm.getTimeZones().Count - 1];
                assertEdited(pm.formSettingsAdapter(), zone);
                // OK with edits marks the project as changed.
                Assert.True(pm.isThereChanges());

                // Cancel keeps the settings as they were.
                dialog(form, w =>
                {
                    Assert.Equal("to@example.org", find<TextBox>(w, "textBoxNotifTo").Text);
                    Assert.Equal("welcome", find<ComboBox>(w, "comboBoxNotifTemplate").Text);
                    text(w, "textBoxNotifTo", "other@example.org");
                    find<Button>(w, "buttonCancel").PerformClick();
                });
                Assert.False(settings.hasEndedOK());
                Assert.Equal("to@example.org", pm.formSettingsAdapter().getEmailSettings().notification.to);

                string saved = Path.Combine(dir, "settings.fb");
                // Saved through the window's own save path, which doesn't open a new project
                // afterwards.
                form.callProjectManagerSaveOk(saved, saved, WinAfterSave.THEN_NOTHING);
                pm.newProject();
                // A new project empties the settings, so the reopen below must bring them back.
                Assert.Equal("", pm.formSettingsAdapter().getGeneralSettings().formName);
                form.LoadNewInstance(saved);
                assertEdited(pm.formSettingsAdapter(), zone);
                dialog(form, w =>
                {
                    Assert.Equal("Contact", find<TextBox>(w, "textBoxFormName").Text);
                    Assert.Equal("welcome", find<ComboBox>(w, "comboBoxNotifTemplate").Text);
                    Assert.Equal("http://sdrive.example/b", find<ComboBox>(w, "comboBoxSlug").Text);
                    // After the reopen, the window shows the database option disabled.
                    Assert.False(find<CheckBox>(w, "checkBoxDatabase").Enabled);
                    find<Button>(w, "buttonOK").PerformClick();
                });
                assertEdited(pm.formSettingsAdapter(), zone);
                // OK without edits after a reopen leaves the project unchanged.
                Assert.False(pm.isThereChanges());
                form.Close();
            });
        }

        [Fact]
        public void flagsPickTheTabOfTheFirstErrorOrWarning()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                FormSettings settings = form.fsettings;
                // The selected tab, and the tabs whose controls show, once the window is shown (as after an alert's Continue).
                Func<string> shown = () =>
                {
                    string tabs = null;
                    // Read inside the dialog, because which tab pages are visible only holds while
                    // the window is shown.
                    dialog(form, w => tabs = w.tabControlSettings.SelectedTab.Name + " " +
                        string.Join(",", w.tabControlSettings.TabPages.Cast<TabPage>().Where(p => p.Visible).Select(p => p.Name)));
                    return tabs;
                };
                Assert.Equal("tabPageGeneral tabPageGeneral", shown());
                // The no-slug error outranks the notification error and the MySQL warning, so the
                // Publish tab is chosen.
                settings.setSelectedTabByFlags(ProjectManagerCore.ERROR_NO_SLUG_SELECTED | ProjectManagerCore.ERROR_NOTIFICACION_INCOMPLETE | ProjectManagerCore.WARNING_MYSQL_SELECTED);
                Assert.Equal("tabPagePublish tabPagePublish", shown());
                // With two errors, the autoresponse error's Email tab wins over the MySQL error.
                settings.setSelectedTabByFlags(ProjectManagerCore.ERROR_AUTORESPONSE_INCOMPLETE | ProjectManagerCore.ERROR_MYSQL_INCOMPLETE);
                Assert.Equal("tabPageEmail tabPageEmail", shown());
                // With only warnings, the Data tab is chosen.
                settings.setSelectedTabByFlags(ProjectManagerCore.WARNING_SAVE_TO_FILE_SELECTED | ProjectManagerCore.WARNING_NO_SETTINGS_PRESENT);
                Assert.Equal("tabPageData tabPageData", shown());
                // Selects the Payments tab directly, whatever flags were set before.
                settings.setPaymentsTabSelected();
                Assert.Equal("tabPagePayments tabPagePayments", shown());
                form.Close();
            });
        }

        [Fact]
        public void defaultButtonsFillTheCoresDefaultMessages()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                FormSettings settings = form.fsettings;
                FormSettingsAdapterWrapper fsa = projectManager(form).formSettingsAdapter();
                dialog(form, w =>
                {
                    // Each click selects its tab, then presses the default button there.
                    click(w, "tabPageEmail", "buttonNotifDefault");
                    click(w, "tabPageEmail", "buttonAutoDefault");
                    click(w, "tabPageRedirect", "buttonConfirmDefault");
                });
                // Only the notification subject is compared with literal text; the other fields
                // are compared with the core's defaults.
                Assert.Equal("New submission of [form_name]", find<TextBox>(settings, "textBoxNotifSubject").Text);
                Assert.Equal(fsa.getDefaultCustomizeValue(WinEDefaultMessages.eNotificationBody), find<TextBox>(settings, "textBoxNotifBody").Text);
                Assert.Equal(fsa.getDefaultCustomizeValue(WinEDefaultMessages.eAutoresponseSubject), find<TextBox>(settings, "textBoxAutoSubject").Text);
                Assert.Equal(fsa.getDefaultCustomizeValue(WinEDefaultMessages.eAutoresponseBody), find<TextBox>(settings, "textBoxAutoBody").Text);
                Assert.Equal("Thank you! Your submission has been received.", find<TextBox>(settings, "textBoxConfirmPage").Text);
                form.Close();
            });
        }

        [Fact]
        public void paymentsTurnOnOnlyWhenPaidFor()
        {
            TestSupport.freshUserDir();
            // The paid set is read by reflection, so the finally block can take the mark away
            // again; removal is done under a lock on the set itself.
            HashSet<string> paid = (HashSet<string>)typeof(AddOnStore).GetField("_paid", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                FormSettings settings = form.fsettings;
                ProjectManagerWrapper pm = projectManager(form);
                // Without the paid mark, the core won't enable payments.
                Assert.False(pm.canEnablePayments());
                try
                {
                    // Marks payments as paid for the rest of the process unless removed, which the
                    // finally block does.
                    AddOnStore.markPaidForTest(AddOnStore.PAYMENTS);
                    dialog(form, w =>
                    {
                        check(w, "checkBoxPayments");
                        check(w, "checkBoxAuthorizeEnabled");
                        find<Button>(w, "buttonOK").PerformClick();
                    });
                    Assert.True(pm.formSettingsAdapter().getPaymentSettings().isPresent);
                    // The window's payments state follows the paid set: true here while marked,
                    // false once the mark is removed below.
                    Assert.True(settings.getEnablePaymentsState());
                }
                finally
                {
                    lock (paid) paid.Remove(AddOnStore.PAYMENTS);
                }
                Assert.False(settings.getEnablePaymentsState());
                pm.formSettingsAdapter().saveProject();
                form.Close();
            });
        }

        [Fact]
        public void okShowsTheFirstFaultOfThePartsTurnedOnOnItsTabAndKeepsTheWindowOpen()
        {
            TestSupport.freshUserDir();
            HashSet<string> paid = (HashSet<string>)typeof(AddOnStore).GetField("_paid", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                ProjectManagerWrapper pm = projectManager(form);
                try
                {
                    AddOnStore.markPaidForTest(AddOnStore.PAYMENTS);
                    dialog(form, w =>
                    {
                        // Starts on the General tab and clicks OK. It expects exactly one message,
                        // titled for the tab's check and carrying the code's text, the window
                        // switched to that tab and still open, and OK not ended.
                        Action<string, Code> ok = (tab, code) =>
                        {
                            // Email faults use the email check's title; every other fault uses the
                            // payment check's title.
                            string expected = pm.getLocalizedString(tab == "tabPageEmail" ? Code.emailCheckEmailTitleWrapper : Code.paymentCheckPaymentTitleWrapper) + ": " + pm.getLocalizedString(code);
                            w.tabControlSettings.SelectedTab = find<TabPage>(w, "tabPageGeneral");
                            List<string> seen = messages(() => find<Button>(w, "buttonOK").PerformClick());
                            Assert.Equal(new object[] { expected, tab, true, false },
                                         new object[] { string.Join("|", seen), w.tabControlSettings.SelectedTab.Name, w.Visible, w.hasEndedOK() });
                        };
                        check(w, "checkBoxNotif");
                        // Each step below clears the last fault and leaves the next one. The order
                        // runs: a malformed To, a CC without a full domain, a missing From, a
                        // missing autoresponse From, no enabled gateway, and a gateway without its
                        // email.
                        text(w, "textBoxNotifTo", "not-an-email");
                        text(w, "textBoxNotifFrom", "me@example.org");
                        ok("tabPageEmail", Code.emailNotProperlyFormattedWrapper);
                        // Two addresses separated by a comma and a space are accepted as To.
                        text(w, "textBoxNotifTo", "a@example.org, b@example.org");
                        text(w, "textBoxNotifCc", "cc@example");
                        ok("tabPageEmail", Code.emailNotificationCCMissingWrapper);
                        text(w, "textBoxNotifCc", "");
                        text(w, "textBoxNotifFrom", "");
                        ok("tabPageEmail", Code.emailNotificationFromMissingWrapper);
                        text(w, "textBoxNotifFrom", "me@example.org");
                        check(w, "checkBoxAuto");
                        ok("tabPageEmail", Code.emailAutoresponseFromMissingWrapper);
                        text(w, "textBoxAutoFrom", "shop@example.org");
                        check(w, "checkBoxPayments");
                        ok("tabPagePayments", Code.paymentNoGatewayEnabledWrapper);
                        check(w, "checkBoxPayPalEnabled");
                        ok("tabPagePayments", Code.paymentEmailInvoiceMissingWrapper);
                        text(w, "textBoxPayPal1", "pay@example.org");
                        // With every fault cleared, OK shows no message and closes the window.
                        Assert.Empty(messages(() => find<Button>(w, "buttonOK").PerformClick()));
                    });
                }
                finally
                {
                    lock (paid) paid.Remove(AddOnStore.PAYMENTS);
                }
                Assert.True(form.fsettings.hasEndedOK());
                Assert.Equal("a@example.org, b@example.org", pm.formSettingsAdapter().getEmailSettings().notification.to);
                pm.formSettingsAdapter().saveProject();
                form.Close();
            });
            // A malformed address kept from a project file stops an export too.
            ProjectManagerCore core = new ProjectManagerCore();
            // Loads a model straight into the core's settings, bypassing the window. settingsFlags
            // then reports exactly the notification-incomplete flag for the malformed To.
            core.formSettings.load(new CoreWrapper.Model.FormSettingsModel { notifPresent = true, notifTo = "not-an-email", notifFrom = "b@example.org" });
            Assert.Equal(ProjectManagerCore.ERROR_NOTIFICACION_INCOMPLETE, core.settingsFlags(false));
        }

        [Fact]
        public void aTemplatePickedFromTheListShowsItsTextWhichIsKeptAsShown()
        {
            // Templates are listed from FormBuilder/email-templates/notification under the user
            // directory, by file name without the extension.
            string dir = Path.Combine(TestSupport.freshUserDir(), "FormBuilder", "email-templates", "notification");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "designed.fbe"), "<email><subject>Designed</subject><body>Body of [name]</body></email>");
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                ProjectManagerWrapper pm = projectManager(form);
                dialog(form, w =>
                {
                    ComboBox templates = find<ComboBox>(w, "comboBoxNotifTemplate");
                    // Picking the entry fills the subject and body from the file and checks the
                    // custom box.
                    templates.SelectedIndex = templates.FindStringExact("designed");
                    Assert.Equal(new object[] { "Designed", "Body of [name]", true },
                                 new object[] { find<TextBox>(w, "textBoxNotifSubject").Text, find<TextBox>(w, "textBoxNotifBody").Text, find<CheckBox>(w, "checkBoxNotifCustom").Checked });
                    // The typed subject is kept while the body stays as the file gave it. Unlike
                    // an imported file, a template picked from the list is kept with isFromRED
                    // true and key "designed".
                    text(w, "textBoxNotifSubject", "Typed");
                    find<Button>(w, "buttonOK").PerformClick();
                });
                NotifMessage n = pm.formSettingsAdapter().getEmailSettings().notification;
                Assert.Equal(new object[] { true, true, "designed", "Typed", "Body of [name]" },
                             new object[] { n.notifCustom.isPresent, n.notifCustom.isFromRED, n.notifCustom.key, n.notifCustom.subject, n.notifCustom.body });
                pm.formSettingsAdapter().saveProject();
                form.Close();
            });
        }

        [Fact]
        public void createAnAccountOpensTheGatewaysAddressAndTheProgramGoesOn()
        {
            // Passes once the click has handed the gateway's signup address to xdg-open and the
            // window closes normally.
            Assert.Equal("https://www.paypal.com/signup", addressOpenedBy(() =>
            {
                FormMain form = new FormMain();
                clickLink(find<LinkLabel>(form.fsettings, "linkLabelPayPal"));
                form.Close();
            }));
        }

        internal static void clickLink(LinkLabel link)
        {
            // Raises LinkClicked for the first link through the protected OnLinkClicked, as a
            // mouse click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>Runs the body on a window thread with an xdg-open on PATH that records the address it is given.</summary>
        internal static string addressOpenedBy(Action body)
        {
            // The opener script and its output file live in a bin folder inside a fresh user
            // directory, and the old PATH is kept so it can be put back.
            string bin = Path.Combine(TestSupport.freshUserDir(), "bin"), opened = Path.Combine(bin, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            // The script writes its first argument to opened.txt.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // Prepended, so this xdg-open is found before any other on PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                TestSupport.sta(body);
                // Waits up to 5 seconds (50 tries of 100 ms), since the opener may still be
                // running after the body returns.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
                // Trim drops the newline that echo adds; ReadAllText throws if the script never
                // ran.
                return File.ReadAllText(opened).Trim();
            }
            finally
            {
                // PATH is restored even when the body throws.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
