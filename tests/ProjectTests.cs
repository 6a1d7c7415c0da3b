/*
 * Drives the core's project jobs, such as opening, saving, undoing and refusing files, through a
 * window of static delegates. These delegates record what the core asks of the GUI: the page
 * markup, the title, the undo-past-save question and alerts. Each test gets a fresh user directory
 * and core from coreWithTestWindow. It then checks the page, title, saved and changed state and
 * the written project file. Release ends every core. The delegates and their recorded values are
 * static, so tests that run one after another share them and set what they read before each step.
 */
using System.IO;
using System.Runtime.InteropServices;
using CoreWrapper;
using CoreWrapper.XmlSandBox;
using SdrCore;
using Xunit;

namespace FormBuilder.Tests
{
    /// <summary>
    /// The core's project jobs, with the test standing in for the window's callbacks (those a test
    /// reaches; the others stay as the last window registered them).
    /// </summary>
    public class ProjectTests
    {
        // The callbacks the core calls; kept here so their pointers stay valid.
        static string page = "";
        /// <summary>
        /// The last title the core set. A pending change shows as a trailing " *", as in "new form
        /// *".
        /// </summary>
        static string title = "";
        /// <summary>
        /// Set when the core asks the window whether to undo past the last save, instead of undoing
        /// at once.
        /// </summary>
        static bool askedUndoPastSave;
        /// <summary>
        /// The markup the core hands back through doUndo once an undo goes ahead.
        /// </summary>
        static string undoneMarkup = "";
        /// <summary>
        /// The core reads the page from here, so a save writes whatever the test last put in page.
        /// </summary>
        static Callback_getHtml getHtml = () => page;
        static Callback_setHtml setHtml = html => page = html;
        static Callback_setWinTitle setWinTitle = t => title = t;
        static Callback_revertUndoBeforeSave revertUndoBeforeSave = () => askedUndoPastSave = true;
        static Callback_doUndo doUndo = markup => undoneMarkup = markup;
        /// <summary>
        /// Fixed answers for the other queries the core may make of the window while saving or
        /// previewing.
        /// </summary>
        static Callback_getCounters getCounters = () => "1";
        static Callback_getValidation getValidation = () => "{}";
        static Callback_getPaymentsRules getPaymentsRules = () => "[]";
        static Callback_getImagesApplied getImagesApplied = () => "[]";
        static Callback_getHtmlForPreview getHtmlForPreview = () => "<html></html>";
        static string alert = "";
        static Callback_displayAlert displayAlert = m => alert = m;

        /// <summary>
        /// Resets the user directory, builds a core and points its window callbacks at this class's
        /// delegates. displayAlert is not set here, so a test that checks alerts registers it
        /// itself.
        /// </summary>
        internal static unsafe ProjectManagerWrapper coreWithTestWindow()
        {
            TestSupport.freshUserDir();
            ProjectManagerWrapper pm = new ProjectManagerWrapper();
            GuiWrapper gui = GuiWrapper.Instance;
            gui.setgetHtml(Marshal.GetFunctionPointerForDelegate(getHtml).ToPointer());
            gui.setsetHtml(Marshal.GetFunctionPointerForDelegate(setHtml).ToPointer());
            gui.setsetWinTitle(Marshal.GetFunctionPointerForDelegate(setWinTitle).ToPointer());
            gui.setrevertUndoBeforeSave(Marshal.GetFunctionPointerForDelegate(revertUndoBeforeSave).ToPointer());
            gui.setdoUndo(Marshal.GetFunctionPointerForDelegate(doUndo).ToPointer());
            gui.setgetCounters(Marshal.GetFunctionPointerForDelegate(getCounters).ToPointer());
            gui.setgetValidation(Marshal.GetFunctionPointerForDelegate(getValidation).ToPointer());
            gui.setgetPaymentsRules(Marshal.GetFunctionPointerForDelegate(getPaymentsRules).ToPointer());
            gui.setgetImagesApplied(Marshal.GetFunctionPointerForDelegate(getImagesApplied).ToPointer());
            gui.setgetHtmlForPreview(Marshal.GetFunctionPointerForDelegate(getHtmlForPreview).ToPointer());
            return pm;
        }

        [Fact]
        public void templateOpensAsNewUnsavedProjectWithItsForm()
        {
            ProjectManagerWrapper pm = coreWithTestWindow();
            // The template ships beside the wrapper assembly under data/templates.
            string template = Path.Combine(Path.GetDirectoryName(typeof(ProjectManagerWrapper).Assembly.Location), "data", "templates", "Contact_Form.fb");
            // Opening with the last argument true treats the file as a template. The page gets its
            // markup, but the project stays unsaved, unchanged and titled "new form".
            pm.openProjectOK(template, template, true);
            Assert.Equal(ProjectFile.read(template).html, page);
            Assert.False(pm.isSaved());
            Assert.False(pm.isThereChanges());
            Assert.Equal("new form", title);
            pm.Release();
        }

        [Fact]
        public void saveThenNewContinuesWithANewProjectAndTheFileHoldsThePage()
        {
            ProjectManagerWrapper pm = coreWithTestWindow();
            page = "<div id=\"fb_form\">saved</div>";
            // One pushed undo state counts as a change, so the title gains the star.
            pm.pushUndo("<div id=\"fb_form\"></div>");
            Assert.Equal("new form *", title);
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
            // THEN_NEW writes the file and then starts a new project, so the title resets and
            // isSaved is false again.
            pm.saveProjectOK(path, path, WinAfterSave.THEN_NEW);
            Assert.Equal("<div id=\"fb_form\">saved</div>", ProjectFile.read(path).html);
            Assert.False(pm.isSaved());
            Assert.Equal("new form", title);
            // Reopening shows that the page round-trips and that the title becomes the file name
            // without its extension.
            pm.openProjectOK(path, path, false);
            Assert.Equal(Path.GetFileNameWithoutExtension(path), title);
            Assert.Equal("<div id=\"fb_form\">saved</div>", page);
            pm.Release();
        }

        [Fact]
        public void projectNamesWithCharactersAFileNameCantHoldAreRefused()
        {
            ProjectManagerWrapper pm = coreWithTestWindow();
            // True means the name is refused: a colon or slash can't appear in a file name, while
            // letters, digits, spaces and dashes pass.
            Assert.True(pm.hasNoValidChars("a:b"));
            Assert.True(pm.hasNoValidChars("a/b"));
            Assert.False(pm.hasNoValidChars("my form-1"));
            pm.Release();
        }

        [Fact]
        public void undoPastTheSaveAsksFirstThenGivesThePageTheMarkup()
        {
            ProjectManagerWrapper pm = coreWithTestWindow();
            page = "B";
            // The history holds A while the page shows B. The save writes B, so the only undo step
            // lies before the save.
            pm.pushUndo("A");
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
            pm.saveProjectOK(path, path, WinAfterSave.THEN_NOTHING);
            askedUndoPastSave = false;
            // Undoing past a save returns an empty string and only raises the question. The markup
            // arrives after revertBeforeSave confirms.
            Assert.Equal("", pm.undo());
            Assert.True(askedUndoPastSave);
            pm.revertBeforeSave();
            Assert.Equal("A", undoneMarkup);
            // After the revert the page no longer matches the file, so the project reports
            // changes.
            Assert.True(pm.isThereChanges());
            pm.Release();
        }

        [Fact]
        public unsafe void aFileThatIsNotAProjectLeavesTheOpenProjectAndSaysItCantBeOpened()
        {
            ProjectManagerWrapper pm = coreWithTestWindow();
            // Registered here because coreWithTestWindow leaves displayAlert as the last window
            // set it.
            GuiWrapper.Instance.setdisplayAlert(Marshal.GetFunctionPointerForDelegate(displayAlert).ToPointer());
            page = "kept";
            string path = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
            // Saving first gives an open, titled project whose state the failed opens must not
            // touch.
            pm.saveProjectOK(path, path, WinAfterSave.THEN_NOTHING);
            // Both text that isn't XML and XML without the project layout must be refused the same
            // way.
            foreach (string content in new[] { "not xml", "<settings><html>other</html></settings>" })
            {
                string bad = Path.Combine(Path.GetTempPath(), "fbtest-" + System.Guid.NewGuid().ToString("N") + ".fb");
                File.WriteAllText(bad, content);
                alert = "";
                pm.openProjectOK(bad, bad, false);
                Assert.Equal("This file is not a valid project and can't be opened.", alert);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), title);
                Assert.Equal("kept", page);
            }
            // Only the saved project is listed as recent; the refused files add no entry.
            Assert.Equal(1, pm.settingsAdapter().numRecentProjects());
            pm.Release();
        }
    }
}
