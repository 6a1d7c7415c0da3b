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
    }
}
