using System.IO;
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
            first.Release();
            Assert.True(File.Exists(Path.Combine(dir, "FormBuilder", "settings.xml")));

            ProjectManagerWrapper second = new ProjectManagerWrapper();
            settings = second.settingsAdapter();
            Assert.False(settings.showAlertPreview());
            Assert.True(settings.getLoggingActivated());
            Assert.False(settings.loadLastSDriveCredentials());
            Assert.True(settings.showAlreadySavedMessage());
            Assert.True(settings.showResponsiveTheme());
            second.Release();
        }
    }
}
