/*
 * Checks that a project opened in the editor page comes back unchanged and keeps its own counter,
 * and provides showAndLoad, which the other test classes call inside TestSupport.sta to get a
 * shown window whose page has finished loading. Every page script call in these tests comes after
 * showAndLoad returns.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CoreWrapper.XmlSandBox;
using Xunit;

namespace FormBuilder.Tests
{
    public class PageTests
    {
        /// <summary>Shows the window and pumps messages until the editor page has loaded.</summary>
        internal static WebBrowser showAndLoad(FormMain form)
        {
            WebBrowser browser = (WebBrowser)form.Controls.Find("webBrowserfb", true)[0];
            bool loaded = false;
            // Subscribed before Show so the first DocumentCompleted cannot be missed.
            browser.DocumentCompleted += (s, e) => loaded = true;
            form.Show();
            // The runner's arguments are not the program's command line: the page load opens none of them.
            browser.DocumentCompleted -= (WebBrowserDocumentCompletedEventHandler)Delegate.CreateDelegate(typeof(WebBrowserDocumentCompletedEventHandler), form, "OnCompleted");
            DateTime end = DateTime.Now.AddSeconds(60);
            // DoEvents pumps this thread's messages, which the browser needs to finish loading;
            // after 60 seconds the loop ends and the assertion fails.
            while (!loaded && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(loaded, "the editor page did not load");
            return browser;
        }

        [Fact]
        public void openedProjectHtmlWithQuotesCommasAndNewLinesComesBackFromThePageAndIsSaved()
        {
            string dir = TestSupport.freshUserDir();
            // The name holds entity-quoted quotes and the title raw quotes, a comma and a newline;
            // each must survive the trip from file to page, back through js_get_html, and into the
            // saved file unchanged.
            string html = "<div id=\"fb_form\" class=\"fb-form\" data-name=\"Say, &quot;hi&quot;\" data-nodb=\"1\" data-noattach=\"1\"><h2 class=\"fb-title\">Say, \"hi\"\nnow</h2>"
                        + "<div id=\"fb_items\" class=\"fb-items\"></div></div>";
            ProjectFile project = new ProjectFile();
            project.html = html;
            string path = Path.Combine(dir, "quotes.fb");
            project.write(path);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                WebBrowser browser = showAndLoad(form);
                form.LoadNewInstance(path);
                Assert.Equal(html, browser.Document.InvokeScript("js_get_html").ToString());
                // The window title ends with the project's file name without its extension.
                Assert.Equal("MeldeRen Web Form Builder - quotes", form.Text);
                string saved = Path.Combine(dir, "saved.fb");
                form.callProjectManagerSaveOk(saved, saved, SdrCore.WinAfterSave.THEN_NOTHING);
                Assert.Equal(html, ProjectFile.read(saved).html);
                form.Close();
            });
        }

        [Fact]
        public void aProjectOpenedAfterAnotherKeepsItsOwnCounter()
        {
            // The template is saved elsewhere with counters set to 14 and opened first, then the
            // template itself is opened; the page must report the template's own counter, 4, not
            // the 14 left from the other project.
            string dir = TestSupport.freshUserDir();
            string template = Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "data", "templates", "Contact_Form.fb");
            ProjectFile project = ProjectFile.read(template);
            project.counters = "14";
            string other = Path.Combine(dir, "other.fb");
            project.write(other);
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                WebBrowser browser = showAndLoad(form);
                form.LoadNewInstance(other);
                form.LoadNewInstance(template);
                Assert.Equal("4", browser.Document.InvokeScript("js_get_Counters").ToString());
                form.Close();
            });
        }
    }
}
