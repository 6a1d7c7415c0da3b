using System.IO;
using System.Runtime.InteropServices;
using CoreWrapper;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    public class ThemeTests
    {
        static ProjectManagerWrapper answering;
        static bool useDefault;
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
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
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
            pm.openThemeOK(pm.getOpenThemePath("Classic_Blue.fbt"));
            foreach (bool d in new[] { false, true })
            {
                useDefault = d;
                pm.openProjectOK(path, path, false);
                Assert.Equal(d ? "Web_Form_Builder_Default_Responsive.fbt" : "Gone.fbt", pm.GetThemeName());
                Assert.Equal(d, pm.isThereChanges());
            }
            pm.Release();
        }
    }
}
