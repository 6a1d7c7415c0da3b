/*
 * Checks that user preferences persist in settings.xml under the fresh user folder across project
 * manager instances, and that removing a recent project also removes it from the Open Recent menu.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FormBuilder.Tests
{
    public class PreferencesTests
    {
        [Fact]
        public void preferenceSetThroughAdapterSurvivesNewCore()
        {
            string dir = TestSupport.freshUserDir();
            ProjectManagerWrapper first = new ProjectManagerWrapper();
            SettingsAdapterWrapper settings = first.settingsAdapter();
            Assert.True(settings.showAlertPreview());
            settings.setShowAlertPreview(false);
            settings.setLoggingActivated(true);
            settings.setLoadLastSDriveCredentials(false);
            // Release ends the first instance; the settings file must exist afterwards for the
            // second instance to read.
            first.Release();
            Assert.True(File.Exists(Path.Combine(dir, "FormBuilder", "settings.xml")));

            ProjectManagerWrapper second = new ProjectManagerWrapper();
            settings = second.settingsAdapter();
            // The three changed values come back, and the two never touched keep their default of
            // true.
            Assert.False(settings.showAlertPreview());
            Assert.True(settings.getLoggingActivated());
            Assert.False(settings.loadLastSDriveCredentials());
            Assert.True(settings.showAlreadySavedMessage());
            Assert.True(settings.showResponsiveTheme());
            second.Release();
        }
    
        [Fact]
        public void aRecentProjectRemovedIsGoneFromTheOpenRecentMenu()
        {
            string dir = TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                foreach (string name in new[] { "first.fb", "second.fb" })
                    form.callProjectManagerSaveOk(Path.Combine(dir, name), Path.Combine(dir, name), SdrCore.WinAfterSave.THEN_NOTHING);
                // Found by position: the fifth entry of the first top-level menu.
                ToolStripMenuItem recent = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems[4];
                form.loadRecentMenu();
                // Listed newest first.
                Assert.Equal(new[] { "second.fb", "first.fb" }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                ProjectManagerWrapper pm = (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // Index 0 is the newest entry, second.fb.
                pm.settingsAdapter().delRecentProject(0);
                form.loadRecentMenu();
                Assert.Equal(new[] { "first.fb" }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                form.Close();
            });
        }
    }
}
