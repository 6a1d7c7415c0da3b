/*
 * Drives the core wrapper, the main window and the option-list dialog. The tests cover option
 * lists reread from the resource folder, the folder handed to the system file browser, the check
 * of a conditional rule, the two kinds of alert, and a predefined list chosen in the dialog
 * reaching the page. Tests that need a dialog start a WinForms Timer before a call that shows the
 * dialog and waits. Its ticks run on the same thread while that call waits, find the dialog and
 * act on it, and the timer is stopped once the call returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FormBuilder.Tests
{
    /// <summary>Predefined option lists, the page's rule check and alerts.</summary>
    public class ToolsTests
    {
        [Fact]
        public void optionListsComeFromTheResourceFolderAndAreReread()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            pm.initOptionsListMap();
            // Titles come back joined by newlines; three lists are built in and come in this
            // order.
            Assert.Equal(new[] { "Countries", "Months", "U.S. States" }, pm.getOptionListsTitles().Split('\n'));
            Assert.StartsWith("January\nFebruary\n", pm.getValuesForListName("Months"));
            // The list's title is the file name without ".txt". The blank line and the trailing
            // newline are expected to be dropped, so "S\nM\n\nL\n" reads back as "S\nM\nL".
            File.WriteAllText(Path.Combine(pm.getResourceFolder(), "option-lists", "Sizes.txt"), "S\nM\n\nL\n");
            // Without a second init the new file would not be seen.
            pm.initOptionsListMap();
            Assert.Contains("Sizes", pm.getOptionListsTitles().Split('\n'));
            Assert.Equal("S\nM\nL", pm.getValuesForListName("Sizes"));
            pm.Release();
        }

        [Fact]
        public void browseHandsExplorerTheOptionListsFolderAsOneArgument()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            string bin = Path.Combine(Path.GetTempPath(), "fbtest-bin " + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string arg = Path.Combine(bin, "arg");
            // The fake explorer.exe is a shell script that prints each argument on its own line to
            // a temporary file and then renames it, so the result file only appears once it is
            // complete.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"" + arg + ".tmp\" && mv \"" + arg + ".tmp\" \"" + arg + "\"\n");
            // The script is made executable and PATH is joined with ':', so this test needs a
            // Unix-like host.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, "explorer.exe") + "\"").WaitForExit();
            string path = System.Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes the fake explorer.exe the one that is found.
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                TestSupport.sta(() => typeof(FormPredefinedOptions).GetMethod("browseLists_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new FormPredefinedOptions(pm), new object[] { null, System.EventArgs.Empty }));
                // Polls for up to 100 × 100 ms = 10 s, because the launched process finishes on
                // its own.
                for (int i = 0; i < 100 && !File.Exists(arg); i++) System.Threading.Thread.Sleep(100);
                // A single line proves the folder path reached the process as one argument, even
                // if it contains spaces.
                Assert.Equal(pm.getResourceFolder() + "\\option-lists\n", File.ReadAllText(arg));
            }
            finally { System.Environment.SetEnvironmentVariable("PATH", path); pm.Release(); }
        }

        [Fact]
        public void conditionalRulesAreCheckedForTheirFieldOperatorAndValue()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            // An empty string means the rule is accepted. Here "phone" depends on another field,
            // uses ==, and has a value with escaped quotes. The rejected rules depend on their own
            // field, use "<", or use != with an empty value.
            Assert.Equal("", pm.validateConditionalRule("{\"name\":\"phone\",\"if\":\"contact\",\"op\":\"==\",\"value\":\"by \\\"phone\\\"\"}"));
            Assert.NotEqual("", pm.validateConditionalRule("{\"name\":\"phone\",\"if\":\"phone\",\"op\":\"==\",\"value\":\"x\"}"));
            Assert.NotEqual("", pm.validateConditionalRule("{\"name\":\"phone\",\"if\":\"contact\",\"op\":\"<\",\"value\":\"x\"}"));
            Assert.NotEqual("", pm.validateConditionalRule("{\"name\":\"phone\",\"if\":\"contact\",\"op\":\"!=\",\"value\":\"\"}"));
            pm.Release();
        }

        [Fact]
        public void anAlertWithAHelpLinkGetsTheEditorAlertOtherwiseAPlainMessage()
        {
            TestSupport.freshUserDir();
            List<string> shown = new List<string>();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                // Every 100 ms, every visible window other than the main one is recorded by type
                // name and first label text, and then closed.
                Timer closer = new Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is FormMain) && f.Visible).ToList())
                    {
                        shown.Add(f.GetType().Name + ":" + f.Controls.OfType<Label>().Select(l => l.Text).FirstOrDefault());
                        f.Close();
                    }
                };
                closer.Start();
                // Text before "|#|" is the message and text after it is a help link. Only such an
                // alert should open FormEditorAlerts.
                form.displayAlert("Check the field|#|http://127.0.0.1/help");
                form.displayAlert("Just a message");
                closer.Stop();
                form.Close();
            });
            // The list is checked only after the window's thread has finished.
            Assert.Equal(2, shown.Count);
            Assert.Equal("FormEditorAlerts:Check the field", shown[0]);
            Assert.NotEqual("FormEditorAlerts", shown[1].Split(':')[0]);
        }
    
        [Fact]
        public void predefinedListChosenInTheDialogFillsThePagesDropDown()
        {
            string dir = TestSupport.freshUserDir();
            string template = Path.Combine(Path.GetDirectoryName(typeof(ProjectManagerWrapper).Assembly.Location), "data", "templates", "payments", "Order_Form.fb");
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                WebBrowser browser = PageTests.showAndLoad(form);
                form.LoadNewInstance(template);
                Timer chooser = new Timer { Interval = 100 };
                chooser.Tick += (s, e) =>
                {
                    FormPredefinedOptions dialog = Application.OpenForms.OfType<FormPredefinedOptions>().FirstOrDefault();
                    // Ticks that come before the dialog is shown are ignored.
                    if (dialog == null || !dialog.Visible) return;
                    ListBox topics = (ListBox)dialog.Controls.Find("listBoxTopics", true)[0];
                    // Selects "Months" and then presses the import button through its private
                    // handler, as a user would.
                    topics.SelectedIndex = topics.Items.IndexOf("Months");
                    typeof(FormPredefinedOptions).GetMethod("buttonPrededinedImport_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                };
                chooser.Start();
                ((EditorApplicationManager)browser.ObjectForScripting).getPredefinedList_("fbi3");
                chooser.Stop();
                // The first and last month in the page's HTML show that the whole list was written
                // into the drop-down.
                string html = browser.Document.InvokeScript("js_get_html").ToString();
                Assert.Contains("January", html);
                Assert.Contains("December", html);
                form.Dispose(); // the applied list is an unsaved change: closing would ask to save
            });
        }
    }
}
