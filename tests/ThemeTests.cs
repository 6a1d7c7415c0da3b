/*
 * Covers theme handling in the core wrapper and in the theme browser window. The tests look themes
 * up by type, reject an import that isn't a theme, keep an applied theme through save and reopen
 * and through undo, and check how a project whose theme file is missing is opened. They also check
 * the browser's thumbnail list and its retry when the theme folder can't be read. The
 * missing-theme test routes the core's not-found callback to a static delegate that reads the
 * static answering and useDefault fields, so those fields must be set before a project is opened.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CoreWrapper;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    public class ThemeTests
    {
        /// <summary>
        /// The wrapper the not-found callback answers through; it is set by the test before the
        /// callback can fire.
        /// </summary>
        static ProjectManagerWrapper answering;
        /// <summary>
        /// Chooses the callback's answer: true opens the default theme, false does nothing, which
        /// leaves the missing theme in place.
        /// </summary>
        static bool useDefault;
        /// <summary>
        /// Held in a static field so the delegate stays reachable while native code holds the
        /// function pointer made from it.
        /// </summary>
        static Callback_displayOpenThemeNotFound themeNotFound = name =>
        {
            if (useDefault) answering.openThemeOK(answering.getOpenThemePath("Web_Form_Builder_Default_Responsive.fbt"));
        };

        [Fact]
        public void themesAreFoundByTypeAndANonThemeIsNotImported()
        {
            string dir = TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                ProjectManagerWrapper pm = new ProjectManagerWrapper();
                Assert.True(pm.themesFoundForType("responsive"));
                Assert.True(pm.themesFoundForType("standard"));
                Assert.False(pm.themesFoundForType("no-such-type"));
                Assert.Equal("standard", pm.getThemeType("Classic_Blue.fbt"));

                string notATheme = Path.Combine(dir, "not-a-theme.fbt");
                File.WriteAllText(notATheme, "<project/>");
                Assert.False(pm.importTheme(notATheme));
                // A rejected import must also leave no thumbnail folder named after the file.
                Assert.False(File.Exists(Path.Combine(pm.getThumbThemesPath(), "not-a-theme", "thumb.png")));
                pm.Release();
            });
        }
    
        [Fact]
        public void anAppliedThemeIsTheProjectsThemeAfterSaveAndReopen()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            pm.openThemeOK(pm.getOpenThemePath("Classic_Blue.fbt"));
            Assert.Equal("Classic_Blue.fbt", pm.GetThemeName());
            Assert.True(pm.isThereChanges());
            // A GUID in the "N" format (32 hex digits) gives each run its own project file.
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
            // THEN_NEW starts a new project after saving, so the theme falls back to the default.
            // Reopening the file then shows that the saved theme came from the file and not from
            // memory.
            pm.saveProjectOK(path, path, SdrCore.WinAfterSave.THEN_NEW);
            Assert.Equal("Web_Form_Builder_Default_Responsive.fbt", pm.GetThemeName());
            pm.openProjectOK(path, path, false);
            Assert.Equal("Classic_Blue.fbt", pm.GetThemeName());
            pm.Release();
        }

        [Fact]
        public void aThemeChangeStaysAChangeWhenTheEditAfterItIsUndone()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            pm.openThemeOK(pm.getOpenThemePath("Classic_Blue.fbt"));
            // The theme change comes before undo point "A", so undoing back to "A" still leaves
            // the theme change, and the project still counts as changed.
            pm.pushUndo("A");
            pm.undo();
            Assert.True(pm.isThereChanges());
            pm.Release();
        }

        [Fact]
        public unsafe void aMissingThemeIsKeptOnCancelAndUseDefaultIsAChange()
        {
            ProjectManagerWrapper pm = answering = ProjectTests.coreWithTestWindow();
            GuiWrapper.Instance.setdisplayOpenThemeNotFound(Marshal.GetFunctionPointerForDelegate(themeNotFound).ToPointer());
            pm.settingsAdapter().setShowResponsiveTheme(false);
            ProjectFile project = new ProjectFile();
            project.theme = "Gone.fbt";
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
            project.write(path);
            // Applying a different theme first means that "Gone.fbt" can only come from the
            // reopened file.
            pm.openThemeOK(pm.getOpenThemePath("Classic_Blue.fbt"));
            // With false, the callback does nothing, the name stays "Gone.fbt" and nothing counts
            // as changed. With true, the callback opens the default theme, and that counts as a
            // change.
            foreach (bool d in new[] { false, true })
            {
                useDefault = d;
                pm.openProjectOK(path, path, false);
                Assert.Equal(d ? "Web_Form_Builder_Default_Responsive.fbt" : "Gone.fbt", pm.GetThemeName());
                Assert.Equal(d, pm.isThereChanges());
            }
            pm.Release();
        }

        /// <summary>
        /// Reads a private instance field by reflection. A wrong name makes GetField return null,
        /// and the GetValue call then throws.
        /// </summary>
        static object field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the private Apply Theme click handler the way the menu would, with a null sender.
        /// </summary>
        static void applyTheme(FormMain form)
        {
            typeof(FormMain).GetMethod("applyThemeToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, System.EventArgs.Empty });
        }

        [Fact]
        public void aFilterChangeReleasesTheThumbnailsItReplaces()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                // The scanner raises its events on its worker thread here (the context's Send runs
                // there), where a control touched from that thread throws.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new SDriveTests.WindowContext(form));
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    // After each filter change the test waits for the filter to be enabled again
                    // before it reads the panel.
                    applyTheme(form);
                    FormBuilderThemeBrowser browser = (FormBuilderThemeBrowser)field(form, "fthemeBrowser");
                    ComboBox filter = (ComboBox)browser.Controls.Find("themes_filter", true)[0];
                    Control panel = browser.Controls.Find("flowLayoutPanelMain", true)[0];
                    SDriveTests.pump(() => filter.Enabled);
                    // Index 2 shows only standard themes, as the next assertion requires. Index 0
                    // must then show more viewers than that.
                    filter.SelectedIndex = 2;
                    SDriveTests.pump(() => filter.Enabled);
                    Control[] standard = panel.Controls.Cast<Control>().ToArray();
                    Assert.NotEmpty(standard);
                    Assert.All(standard, v => Assert.Equal("standard", ((ImageViewer)v).ImageType));
                    filter.SelectedIndex = 0;
                    SDriveTests.pump(() => filter.Enabled);
                    Assert.True(panel.Controls.Count > standard.Length);
                    // The viewers that were replaced must be disposed. OnImageSizeChanged must
                    // hold exactly one handler per viewer still in the panel, so old viewers are
                    // no longer subscribed.
                    Assert.All(standard, v => Assert.True(v.IsDisposed));
                    Assert.Equal(panel.Controls.Count, ((System.Delegate)field(browser, "OnImageSizeChanged")).GetInvocationList().Length);
                    form.Close();
                }
                finally
                {
                    // The flag is global to the process, so it is reset for the tests that follow.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    ((Form)field(form, "fthemeBrowser")).Dispose(); // closing only hides it, and later tests take a shown window for a dialog
                }
            });
        }

        [Fact]
        public void aThemeFolderThatCannotBeReadIsRetriedOnce()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                // Waits until the themes have been unpacked, so that the thumbnail folder exists
                // before it is deleted.
                SDriveTests.pump(() => (bool)field(form, "bThemesDecompressCompleted"));
                string thumbs = ExportTests.wrapperOf(form).getThumbThemesPath();
                Directory.Delete(thumbs, true);
                int alerts = 0;
                // A third alert brings the folder back, so that an endless retry ends.
                ExportTests.closingDialogs(form, () => applyTheme(form), d =>
                {
                    if (++alerts == 3) Directory.CreateDirectory(thumbs);
                    d.Close();
                });
                // Two alerts are the first failed read and its one retry. A third would mean a
                // second retry.
                Assert.Equal(2, alerts);
                form.Close();
            });
        }
    }
}
