using System.IO;
using Xunit;

namespace FormBuilder.Tests
{
    public class ThemeTests
    {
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
    }
}
