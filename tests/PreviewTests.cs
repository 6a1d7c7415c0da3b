/*
 * Tests the core's preview job. With the alert preference off, preview writes the page's form and
 * theme into a per-process temp index.html and runs the given browser command. With the preference
 * on, it only passes that command to the registered alert callback and writes nothing. The first
 * test goes through a real FormMain; the second uses the callback-only core from ProjectTests.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using CoreWrapper;
using Xunit;

namespace FormBuilder.Tests
{
    public class PreviewTests
    {
        /// <summary>
        /// The command the alert callback last received. Null means the callback was not called
        /// since the test reset it.
        /// </summary>
        static string askedWith;
        /// <summary>
        /// Static so that the delegate behind the pointer handed to the core is never collected.
        /// </summary>
        static Callback_displayAlertPreview displayAlertPreview = path => askedWith = path;

        /// <summary>
        /// The temp folder is named after this process's id, so parallel test runs don't share a
        /// preview file.
        /// </summary>
        static string previewFile()
        {
            return Path.Combine(Path.GetTempPath(), "FormBuilder-" + System.Diagnostics.Process.GetCurrentProcess().Id, "preview", "index.html");
        }

        [Fact]
        public void previewWritesThePagesFormWithTheThemeAndStartsTheBrowser()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                PageTests.showAndLoad(form);
                ProjectManagerWrapper pm = (ProjectManagerWrapper)typeof(FormMain).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                pm.settingsAdapter().setShowAlertPreview(false);
                // Deleted first, so reading it afterwards proves that this call wrote it.
                File.Delete(previewFile());
                // /bin/true is given as the browser, so the command exits at once and nothing
                // opens.
                pm.preview("/bin/true");
                string html = File.ReadAllText(previewFile());
                Assert.Contains("id=\"fb_form\"", html);
                Assert.Contains(".fb-form{max-width:640px", html);
                form.Close();
            });
        }

        [Fact]
        public unsafe void previewAsksFirstOnlyWhileTheAlertPreferenceIsOn()
        {
            ProjectManagerWrapper pm = ProjectTests.coreWithTestWindow();
            GuiWrapper.Instance.setdisplayAlertPreview(Marshal.GetFunctionPointerForDelegate(displayAlertPreview).ToPointer());
            File.Delete(previewFile());
            askedWith = null;
            pm.preview("/bin/true");
            Assert.Equal("/bin/true", askedWith);
            Assert.False(File.Exists(previewFile()));
            // With the preference off, the same call skips the question and writes the file.
            pm.settingsAdapter().setShowAlertPreview(false);
            askedWith = null;
            pm.preview("/bin/true");
            Assert.Null(askedWith);
            Assert.True(File.Exists(previewFile()));
            pm.Release();
        }
    }
}
