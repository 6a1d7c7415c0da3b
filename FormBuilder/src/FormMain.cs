/*
 * Runs the main editor window: a WebBrowser control holds the form being edited, and menu, toolbar
 * and keyboard commands become calls on ProjectManagerWrapper or on script functions in the loaded
 * page through InvokeScript. Public methods let the wrapper, the scripting object and other
 * windows call back into this form, mostly to show a modal dialog and then act on its answer.
 * Answers travel through lastResponseValue, which callers read right after ShowDialog returns. A
 * background thread prepares theme thumbnails and signals through bThemesDecompressCompleted,
 * which applyTheme waits on before the theme browser is first filled. The unsaved-changes prompts
 * for new, open, template, command-line open and close all go through FormNewOpenMessage with its
 * WIN_OK, WIN_SAVE and WIN_CANCEL answers.
 */
using System;
using SdrCore;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormBuilderServices;
using Microsoft.Win32;
using System.Threading;
namespace FormBuilder
{
    public partial class FormMain : Form
    {
        // delegates
        public delegate void del_applyAccountSuccess(String sites);
        /// <summary>
        /// Both delegate types exist for manageAccountResult, which wraps
        /// fsettings.applyAccountSuccess and fsettings.hideLoggedUserPanel in them so
        /// Control.Invoke can run those calls on the thread that owns this window's handle.
        /// </summary>
        public delegate void del_hideLoggedUserPanel();

        // GUI
        private GuiServices guiServices;
        private SettingsUIServices setsuiServices;

        // core wraper
        ProjectManagerWrapper projectManager;
        /// <summary>
        /// One FormSettings instance is kept for the whole session and shown modally by
        /// settingsManager each time. State set on it before showing (setSelectedTabByFlags,
        /// setPaymentsTabSelected, tabControlSettings.SelectedTab) and read after closing
        /// (hasEndedOK) therefore lives on this object. Opening or creating a project selects its
        /// General tab, so the next settings view starts there.
        /// </summary>
        public FormSettings fsettings;
        /// <summary>
        /// Created once in the constructor but filled with thumbnails only on the first applyTheme
        /// call; it is shown non-modally, reused for the whole session, and is the owner of the
        /// responsive-theme alert.
        /// </summary>
        FormBuilderThemeBrowser fthemeBrowser;
        /// <summary>
        /// Shared with guiServices; showSDriveAlertWrongAccountInfo hides it while its error is up,
        /// and showMaximunFormsForSlugReached uses it as the alert's owner before marking its
        /// transfer completed.
        /// </summary>
        SdriveTransferWindow sdTransferWindow;
        // windows from wraper
        uint lastResponseValue;
        /// <summary>
        /// JSON handed over by the predefined options window through selectedListValues.
        /// showPredefinedOptionsWindow passes it to the page and resets it to the empty list right
        /// after, so a window closed without a choice sends an empty list.
        /// </summary>
        private String lastOptionsList;
        /// <summary>
        /// Starting folder for the folder dialog in showDirExport; it begins at the root of drive C
        /// and becomes the last folder accepted there, for the rest of the session only, since
        /// nothing here stores it.
        /// </summary>
        private String lastPublishDir;

        /// <summary>
        /// Project path held while LoadNewInstance asks about unsaved changes. Only that method
        /// writes it in this class and nothing here clears it, so it keeps the last path passed in.
        /// </summary>
        public string pathFromDrag = "";

        /// <summary>
        /// bThemesInitialized changes only in applyTheme. bThemesDecompressCompleted is written by
        /// the decompression thread. bThemesRetrying marks applyTheme's one retry after a failure.
        /// </summary>
        private bool bThemesInitialized;
        /// <summary>
        /// Goes from false to true once: decompressThemes sets it on its background thread, while
        /// applyTheme and updateThemeBrowserSelectedTheme poll it on the UI thread.
        /// </summary>
        private bool bThemesDecompressCompleted;
        /// <summary>
        /// Starts false and is set only for the duration of the nested applyTheme call in its catch
        /// block, which is what limits the retry to one level.
        /// </summary>
        private bool bThemesRetrying;

        #region "Class Init"
        /// <summary>
        /// Answer channel for modal dialogs: callers show a dialog, then read lastResponseValue.
        /// The field is not cleared before a dialog opens, so whatever value was set last is what
        /// the caller sees.
        /// </summary>
        public void setLastResponseValue(uint iValue) { lastResponseValue = iValue; }
        public uint getLastResponseValue() { return lastResponseValue;  }

        /// <summary>
        /// Order matters here: InitializeComponent must run before any control is touched, and
        /// projectManager must exist before FormSettings, SdriveTransferWindow,
        /// FormBuilderThemeBrowser, GuiServices and EditorApplicationManager, which all receive it.
        /// The theme thread is started last, after the completion flag has been set to false.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            // Flag init
            bThemesInitialized = false;
            bThemesDecompressCompleted = false;

            // Cross thread intentionally
            CheckForIllegalCrossThreadCalls = false;

            // Same empty-list JSON that resetlastOptionsList writes back after each use.
            lastOptionsList = "{\"list\":[]}";
            lastPublishDir = @"c:\";

            // view init
            setsuiServices = new SettingsUIServices();

            // controller init
            projectManager = new ProjectManagerWrapper();
            // The wrapper fills its time-zone map before any window that receives it is
            // constructed.
            projectManager.initTimeZonesMap();
             
            fsettings = new FormSettings(this, projectManager);
            sdTransferWindow = new SdriveTransferWindow(projectManager, this);

            // The word order of the help menu title depends on the UI language. For es, the
            // localized title comes first, joined by " de " to the name; for any other language,
            // the application name comes first. With title Ayuda and name X this gives "Ayuda de
            // X"; with Help it gives "X Help".
            string sTitleHelp = "";
            if (projectManager.getApplicationLanguage() == "es")
            {
                sTitleHelp = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.helpTitleWrapper) + " de " + projectManager.applicationName();
            }
            else // excentions
            {
                sTitleHelp = projectManager.applicationName() + " " + projectManager.getLocalizedString(LocalizationStringsCodesWrapper.helpTitleWrapper);
            }

            formBuilderHelpToolStripMenuItem.Text = sTitleHelp;
            // The About entry is title then application name in every language, unlike the help
            // entry above.
            aboutFormBuilderToolStripMenuItem.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.aboutTitleWrapper) + " " + projectManager.applicationName();
            // The plain application name is only the start-up title; setWinTitle later replaces it
            // with a prefixed form title.
            this.Text = projectManager.applicationName();

            fthemeBrowser = new FormBuilderThemeBrowser(projectManager, this);

            guiServices = new GuiServices();
            guiServices.setInterface(this, webBrowserfb, sdTransferWindow, projectManager);

            // Scripts in the page reach host code through window.external, which the WebBrowser
            // control maps to ObjectForScripting; the object set here is given this form and the
            // wrapper.
            webBrowserfb.ObjectForScripting = new EditorApplicationManager(this, projectManager);

            // A blank project is set up, then recent projects, options lists, templates and color
            // box themes are loaded through the wrapper, all before the browser scan below.
            projectManager.newProject();
            loadRecentMenu();
            projectManager.initOptionsListMap();
            projectManager.loadTemplates();
            projectManager.initColoBoxThemes();

            // Installed browsers are found by reading the StartMenuInternet registry keys: first
            // the WOW6432Node view, then the native key only if the first is absent. Each subkey
            // is one browser. Its default value is the display name, and shell\open\command holds
            // the launch command. DefaultIcon is read into IconPath, but the menu icon is
            // extracted from the executable path.
            RegistryKey browser = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Clients\StartMenuInternet");
            //if the subkey doesn't exist, try another one
            if (browser == null)
            {
                browser = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
            }
            //list all installed browsers on the computer; none when neither key exists
            string[] listOfBrowsers = browser == null ? new string[0] : browser.GetSubKeyNames();
            // When neither key exists, the array is empty, so the loop and the final Close are
            // both skipped.
            for (int i = 0; i < listOfBrowsers.Length; i++)
            {
                ApplicationData newData = new ApplicationData();
                RegistryKey app = browser.OpenSubKey(listOfBrowsers[i]);
                if (app != null)
                {
                    // The default value may be missing, leaving Name null; such browsers are
                    // dropped by the Name check further down.
                    newData.Name = (string)app.GetValue(null);

                    RegistryKey cmd = app.OpenSubKey(@"shell\open\command");
                    if (cmd != null)
                    {
                        //get its path and "clean" it
                        newData.Path = (string)cmd.GetValue(null);
                        RegistryKey icon = app.OpenSubKey(@"DefaultIcon");
                        if (icon != null)
                        {
                            newData.IconPath = (string)icon.GetValue(null);
                            icon.Close();
                        }
                        // When the command is wrapped in double quotes, the Path methods reject
                        // it, so the first and last characters are cut off. A quoted C:\B\b.exe
                        // becomes C:\B\b.exe. A command with arguments after the closing quote
                        // loses only its last character instead; the result is not an existing
                        // file, and that browser is skipped.
                        bool hasInValidChars = FormMain.FilePathHasInvalidChars(newData.Path);
                        if (hasInValidChars)
                        {
                            newData.Path = newData.Path.Substring(1, newData.Path.Length - 2);
                        }
                        if (newData.Name != null && System.IO.File.Exists(newData.Path))
                        {
                            //add browsers to tool bar and menu item
                            Icon exeIcon = Icon.ExtractAssociatedIcon(newData.Path);
                            ToolStripItem tb = toolStripPreview.DropDownItems.Add(newData.Name, exeIcon.ToBitmap(), previewBrowserItem_Click);
                            tb.Tag = newData.Path;
                            ToolStripItem mbi = previewToolStripMenuItem.DropDownItems.Add(newData.Name, exeIcon.ToBitmap(), previewBrowserItem_Click);
                            mbi.Tag = newData.Path;
                            exeIcon.Dispose();
                        }
                        // Keys are closed from the inside out: the command key, then the browser
                        // key, and the root key only after the loop.
                        cmd.Close();
                    }
                    app.Close();
                }
            }
            if (browser != null)
            {
                browser.Close();
            }

            // decompress 
            System.Threading.Thread thread = new System.Threading.Thread(this.decompressThemes);
            // IsBackground lets the process exit even while initThemes is still running;
            // decompressThemes sets bThemesDecompressCompleted only when that call returns.
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Normal;
            thread.Start();           
        }
        //switches the tooltip between preview and browser selection depending on the mouse position
        private void toolStripPreview_MouseMove(object sender, MouseEventArgs e)
        {

            // The cursor X is compared with the split point, Bounds.X plus ButtonBounds.Width.
            // From there to the right edge, the browser-select tooltip is used; left of it, the
            // default-preview tooltip. With Bounds.X 200, ButtonBounds.Width 40 and Bounds.Width
            // 52, X from 240 to 252 picks the browser tooltip. Only on the exact columns 240
            // (entering) and 239 (leaving) is the item hidden and shown again.
            Point p = PointToClient(Cursor.Position);
            if (p.X >= toolStripPreview.Bounds.X + toolStripPreview.ButtonBounds.Width && p.X <= (toolStripPreview.Bounds.X + toolStripPreview.Bounds.Width))
            {
                toolStripPreview.ToolTipText = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.browserSelectTooltipWrapper);
                if (p.X == toolStripPreview.Bounds.X + toolStripPreview.ButtonBounds.Width)
                {
                    //handles the little dropdown menu to hide and pop up depending on mouse hover
                    toolStripPreview.Visible = false;
                    toolStripPreview.Visible = true;
                }
            }
            else
            {
                toolStripPreview.ToolTipText = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.browserDefaultTooltipWrapper);
                if (p.X == toolStripPreview.Bounds.X + toolStripPreview.ButtonBounds.Width - 1)
                {
                    toolStripPreview.Visible = false;
                    toolStripPreview.Visible = true;
                }
            }
        }
        //generates preview of the form
        private void generatePreview()
        {    
            // Focus moves to the page's first div before the wrapper is asked to preview; exports,
            // publishing, style reset and the File and Edit menus take the same step first. The
            // empty path is what the Default entry, the split button and Ctrl+P send;
            // previewBrowserItem_Click passes a chosen browser's executable path instead.
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            projectManager.preview("");      
        }
        //when a browser on the list is selected, select the browser and preview the form
        void previewBrowserItem_Click(object sender, EventArgs e)
        {
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            // sender is one of the toolbar or menu entries created in the constructor, whose Tag
            // holds the browser's executable path.
            ToolStripItem browser = (ToolStripItem)sender;
            projectManager.preview((string)browser.Tag);
        }
        private void defaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            generatePreview();
        }
        private void toolStripPreview_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void toolStripPreview_ButtonClick(object sender, EventArgs e)
        {
            generatePreview();
        }
        //checks whether it is a valid folder
        public static bool FilePathHasInvalidChars(string path)
        {
            // Returns true only when Path.GetFileName or Path.GetDirectoryName throws
            // ArgumentException for the string; their results are discarded. Null or empty input
            // returns false without calling either.
            bool returnbool = false;
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    string fileName = System.IO.Path.GetFileName(path);
                    string fileDir = System.IO.Path.GetDirectoryName(path);
                }
                catch (ArgumentException) { returnbool = true; }
            }
            return returnbool;
        }
        //decompress the thumb thumbs for the form
        void decompressThemes()
        {
            // Runs on the background thread started at the end of the constructor; the flag is set
            // only after initThemes has returned.
            projectManager.initThemes();
            this.bThemesDecompressCompleted = true;
        }

        #endregion

        #region "Events Handling"

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first. The handler added here runs alongside
            // webBrowserfb_DocumentCompleted, which the designer wires.
            base.OnLoad(e);
            webBrowserfb.DocumentCompleted += OnCompleted;
        }

        void OnCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The handler removes itself first, so only the first completed document processes the
            // command line; later navigations do not reopen the file. Argument 0 is the executable
            // and argument 1 the file to open; any further arguments are ignored.
            webBrowserfb.DocumentCompleted -= OnCompleted;
            String[] arguments = Environment.GetCommandLineArgs();
            if (arguments.Length > 1)
            {
                this.LoadNewInstance(arguments[1]);
            }
            else
            {
                this.LoadNewInstance("");
            }
        }

        /// <summary>
        /// Raises the window by setting TopMost briefly; an empty argument does nothing more. A
        /// path ending in fbt (case-sensitive) is imported as a theme, and anything else is opened
        /// as a project. If the project has unsaved changes, FormNewOpenMessage decides: WIN_OK
        /// discards them and opens the path, WIN_SAVE goes through the save flow.
        /// </summary>
        public void LoadNewInstance(String arg1) //NOT MAIN THREAD, BRING BACK TO FRONT
        {
            this.WindowState = FormWindowState.Normal;
            this.TopMost = true;
            this.Activate();
            this.BringToFront();
            this.Focus();
            this.TopMost = false;

            if (arg1 != "")
            {
                if (arg1.EndsWith("fbt")) // handle theme import
                {
                    string path = arg1;
                    string themeFileName = System.IO.Path.GetFileName(path);
                    string themeFileNameWE = System.IO.Path.GetFileNameWithoutExtension(path);

                    // On a failed import, the alert is shown and nothing else changes.
                    if (!projectManager.importTheme(path))
                    {
                        displayAlert(projectManager.getLocalizedString(LocalizationStringsCodesWrapper.wrongThemeWrapper));
                        return; // wrong theme
                    }

                    // Before the theme browser's first fill there is nothing to refresh.
                    // Afterwards only the new theme's thumbnail folder, named after the file
                    // without extension, is loaded, with false as the second argument, where
                    // applyTheme's full fill passes true.
                    if (this.bThemesInitialized == true)
                    {
                        string smallPath = projectManager.getThumbThemesPath() + "\\" + themeFileNameWE;
                        fthemeBrowser.setLastImportedTheme(themeFileName);
                        fthemeBrowser.initThemeBrowser(smallPath, false);
                    }
                    displayAlert("The theme has been successfully imported.");
                }
                else
                {
                    if (!projectManager.isThereChanges()) // no changes
                    {
                        // The path is passed as both arguments, and false marks it as a project;
                        // templateMenuItem_Click passes true for templates.
                        projectManager.openProjectOK(arg1, arg1, false);
                        fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                    }
                    else
                    {
                        // use have to close project. new or open, etc
                        this.pathFromDrag = arg1;
                        FormNewOpenMessage msg = new FormNewOpenMessage(projectManager);
                        msg.ShowDialog(this);

                        // WIN_SAVE only saves here, with THEN_OPEN_FROM_DRAG. The file to open
                        // afterwards is not passed; it stays in pathFromDrag, set just above.
                        // Cancel and any other answer do nothing.
                        if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                        {
                            projectManager.saveProject(WinAfterSave.THEN_OPEN_FROM_DRAG);
                        }
                        else if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_OK))
                        {
                            // is ok
                            projectManager.openProjectOK(arg1, arg1, false);
                            fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                        }
                    }
                }
            }
        }
        // manage preferences
        private void preferencesShow()
        {
            // A new preferences window is created per call and owned by this form; nothing is read
            // back from it.
            FormPreferences formPreferences = new FormPreferences(projectManager);
            formPreferences.ShowDialog(this);
        }

        /// <summary>
        /// The first call blocks the UI thread, polling every 200 ms until the decompression thread
        /// is done. It then fills the theme browser from the thumbnail root, records that in
        /// bThemesInitialized and shows it minimized. Later calls just show the browser, restore it
        /// from minimized and bring it forward. Any exception shows an error box followed by one
        /// retry.
        /// </summary>
        private void applyTheme()
        {
            try
            {
                // display theme browser
                if (this.bThemesInitialized == false)
                {
                    // wait if necessary
                    while (fthemeBrowser == null || this.bThemesDecompressCompleted == false)
                    {
                        Thread.Sleep(200);
                    }

                    string smallImagesPath = projectManager.getThumbThemesPath();
                    fthemeBrowser.initThemeBrowser(smallImagesPath, true);
                    this.bThemesInitialized = true;

                    fthemeBrowser.WindowState = FormWindowState.Minimized;
                    fthemeBrowser.Show();
                }
                else
                {
                    fthemeBrowser.Show();
                    if (fthemeBrowser.WindowState == FormWindowState.Minimized)
                    {
                        fthemeBrowser.WindowState = FormWindowState.Normal;
                    }
                    fthemeBrowser.BringToFront();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(projectManager.getLocalizedString(LocalizationStringsCodesWrapper.errorThemeLoadImagesWrapper),
                                projectManager.applicationName() + " Error");
                // The retry reruns the whole method once. If the exception came before
                // bThemesInitialized was set, initialization runs again from the start; a failure
                // that persists ends with the retry's alert.
                if (!bThemesRetrying)
                {
                    bThemesRetrying = true;
                    applyTheme(); // this goes  again, we have to initialized themes
                    bThemesRetrying = false;
                }
            }
        }

        /// <summary>
        /// Does nothing until theme decompression has finished; after that, it asks the theme
        /// browser to select the current project's theme name.
        /// </summary>
        public void updateThemeBrowserSelectedTheme()
        {
            if (fthemeBrowser != null && this.bThemesDecompressCompleted == true)
            {
                fthemeBrowser.selectLoaded(projectManager.GetThemeName());
            }
        }
        public void callOpenThemeOk(string path)
        {
            projectManager.openThemeOK(path);
        }
        /// <summary>
        /// The two answers are checked separately. THEME_NEW_PROJECT starts a blank project.
        /// THEME_USE_DEFAULT opens the default responsive theme file located by getOpenThemePath
        /// and then shows the theme browser through applyTheme. Any other answer leaves the project
        /// as it is.
        /// </summary>
        public void openThemeNotFound(string themepath)
        {
            FormThemeNotFound formNotFound = new FormThemeNotFound(themepath);
            formNotFound.ShowDialog(this);
            if (lastResponseValue == (uint)ThemeStatusWrapper.THEME_NEW_PROJECT)
            {
                projectManager.newProject();
            }
            if (lastResponseValue == (uint)ThemeStatusWrapper.THEME_USE_DEFAULT)
            {
                string defaultName = projectManager.getOpenThemePath("Web_Form_Builder_Default_Responsive.fbt");
                projectManager.openThemeOK(defaultName);
                applyTheme();
            }            
        }
        // new Project
        private void newProject()
        {
            // With no unsaved changes, the blank project is made at once. Otherwise
            // FormNewOpenMessage decides: WIN_CANCEL does nothing, WIN_OK discards changes and
            // starts a new project, and WIN_SAVE is handed to the save flow. Both acting branches
            // select the settings window's General tab.
            if (!projectManager.isThereChanges())
            {
                projectManager.newProject();
                fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
            }
            else
            {
                FormNewOpenMessage formNewOpenMessage = new FormNewOpenMessage(projectManager);
                formNewOpenMessage.ShowDialog(this);
                if (lastResponseValue != (uint)(OpenCloseWinMessage.WIN_CANCEL))
                {
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_OK))
                    {
                        projectManager.newProject();
                        fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                    }
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                    {
                        // The save is told THEN_NEW and newProject is not called here,
                        // so the new project depends on that save flow.
                        projectManager.saveProject(WinAfterSave.THEN_NEW);
                        fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                    }
                }
            }
        }

        private void settingsManager()
        {
            // The same FormSettings instance is shown every time, so tab selection set before this
            // call and hasEndedOK read after it both refer to this showing.
            fsettings.ShowDialog(this);
        }
        #endregion
        #region "Events Handling"
        // toolbar
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newProject();
        }

        private void hideToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu text swaps between the localized show and hide strings to describe what the
            // next click does. The starting text comes from the resources and has to match the
            // toolbar being visible at start.
            if (toolBar.Visible == true)
            {
                toolBar.Visible = false;
                hideToolbarToolStripMenuItem.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.showToolbarTitleWrapper);
            }
            else
            {
                toolBar.Visible = true;
                hideToolbarToolStripMenuItem.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.hideToolbarTitleWrapper);
            }
        }

        private void formBuilderHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fixed help page through the core's openInDefaultProgram, not in the embedded
            // browser.
            CoreWrapper.ProjectManagerCore.openInDefaultProgram("http://www.melderen.com/help/articles/1116/");
        }

        private void aboutFormBuilderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSplash splash = new FormSplash(projectManager);
            splash.ShowDialog(this);
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            preferencesShow();
        }

        // Actions
        // Apply Theme
        private void applyThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            applyTheme();
        }

        // Project Settings
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settingsManager();
        }

        private void PublishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Publish menu entry and the toolbar Publish button both go through sdrivepublish,
            // which focuses the page first.
            sdrivepublish();
        }
        #endregion
       
        private void webBrowserfb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs on every completed document, in addition to the one-time OnCompleted handler,
            // raising this window each time the page finishes loading.
            this.BringToFront();
        }


        #region "Edit Handling"

        void doUndo()
        {
            // The wrapper decides whether an undo exists and returns a key for the step it undid;
            // the page applies that key through js_undo_change. An empty key means there is
            // nothing to apply, and the page is not called.
            if (projectManager.isThereUndo())
            {
                string undo_key = projectManager.undo();
                if (undo_key.Length <= 0)
                    return;

                object[] paramsu = new object[1];
                paramsu[0] = undo_key;
                webBrowserfb.Document.InvokeScript("js_undo_change", paramsu);
            }
        }

        void doRedo()
        {
            // Mirrors doUndo, using isThereRedo, redo and js_redo_change.
            if (projectManager.isThereRedo())
            {
                string redo_key = projectManager.redo();
                if (redo_key.Length <= 0)
                    return;

                object[] paramsu = new object[1];
                paramsu[0] = redo_key;
                webBrowserfb.Document.InvokeScript("js_redo_change", paramsu);
            }
        }

        void doCopy()
        {
            // js_copy returns the copied content as text; an empty result leaves the clipboard
            // unchanged. The second argument of SetDataObject keeps the data on the clipboard
            // after the application exits.
            string doc = webBrowserfb.Document.InvokeScript("js_copy").ToString();
            if (doc.Length > 0)
            {
                Clipboard.SetDataObject(doc, true);
            }
        }

        void doCut()
        {
            // Same as doCopy, except that the page is asked through js_cut.
            string doc = webBrowserfb.Document.InvokeScript("js_cut").ToString();
            if (doc.Length > 0)
            {
                Clipboard.SetDataObject(doc, true);
            }
        }

        string doPaste()
        {
            // Returns "" without calling the page when the clipboard holds no text; otherwise
            // returns what js_paste answers. Callers treat NO as the page declining: the Paste
            // menu entry then falls back to the browser's own Paste command, and Ctrl+V leaves the
            // browser shortcut on. An empty clipboard returns "", which is not NO, so Ctrl+V then
            // has the browser shortcut turned off.
            string text = Clipboard.GetText();

            if (text.Length == 0)
                return "";

            object[] paramsf = new object[1];
            paramsf[0] = text;
            string result = webBrowserfb.Document.InvokeScript("js_paste", paramsf).ToString();
            return result;
        }

        private void doDelete()
        {
            // Deletes only when the page reports a form item selected; text selections are not
            // touched here.
            string isitem = webBrowserfb.Document.InvokeScript("js_isitemselected").ToString();
            if (isitem == "YES")
            {
                webBrowserfb.Document.InvokeScript("js_delete");
            }
        }

        private void webBrowserfb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Each handled key clears this flag, and the last line then turns the browser's own
            // shortcuts off for that key, so the page's handling is not followed by the browser's.
            // The flag is written on every key, so the next key not claimed here turns the
            // shortcuts back on.
            bool shhorcut = true;

            if (e.Control && e.KeyCode == Keys.P)             // Ctrl-P Preview
            {
                shhorcut = false;
                generatePreview();
            }
            else if (e.Control && e.KeyCode == Keys.F)        // Ctrl-F Preferences
            {
                shhorcut = false;
                preferencesShow();
            }
            else if (e.Control && e.KeyCode == Keys.O)        // Ctrl-O Add Project
            {
                shhorcut = false;
                // The designer sets no Tag on openToolStripMenuItem, so loadProject takes its
                // projectManager.openProject branch.
                loadProject(openToolStripMenuItem, null);
            }
            else if (e.KeyCode == Keys.F5)        // F5 -refresh
            {
                // F5 is only claimed, which turns off the browser shortcut that would reload the
                // editor page.
                shhorcut = false;
            }
            else if ((e.Control && e.KeyCode == Keys.Z))
            {
                shhorcut = false;
                // Ctrl+Z undoes and Ctrl+Shift+Z redoes.
                if (!e.Shift)
                {
                    shhorcut = false;
                    doUndo();
                }
                else
                {
                    shhorcut = false;
                    doRedo();
                }
            }
            else if ((e.Control && e.KeyCode == Keys.X))
            {
                // Ctrl+X, Ctrl+C and Ctrl+Delete are taken over only when a form item is selected;
                // otherwise the browser keeps its shortcut, so text inside a field is cut or
                // copied natively.
                bool result = getItemSelected();
                if (result == true)
                {
                    shhorcut = false;
                    doCut();
                }
            }
            else if ((e.Control && e.KeyCode == Keys.C))
            {
                bool result = getItemSelected();
                if (result == true)
                {
                    shhorcut = false;
                    doCopy();
                }
            }
            else if ((e.Control && e.KeyCode == Keys.V))
            {
                string result = doPaste();

                if (result != "NO")
                    shhorcut = false;
            }
            else if ((e.Control && e.KeyCode == Keys.Delete))
            {
                bool result = getItemSelected();
                if (result == true)
                {
                    shhorcut = false;
                    doDelete();
                }
            }
            webBrowserfb.WebBrowserShortcutsEnabled = shhorcut;
        }
        public bool getItemSelected()
        {
            // Only the exact string YES counts as selected, and any other answer gives false;
            // getInputTextSelected follows the same rule with js_input_text_selected.
            string selected = webBrowserfb.Document.InvokeScript("js_isitemselected").ToString();
            if (selected == "YES")
                return true;

            return false;
        }
        public bool getInputTextSelected()
        {
            string selected = webBrowserfb.Document.InvokeScript("js_input_text_selected").ToString();
            if (selected == "YES")
                return true;

            return false;
        }

        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Entries are enabled by position, so the FbConstants indexes must match the designer
            // order: undo, redo, separator, cut, copy, paste, delete. Reordering the items without
            // updating those indexes enables the wrong entries. Positions with no case, such as
            // the separator, are left as they are.
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");

            ToolStripItemCollection col = editToolStripMenuItem.DropDownItems;

            int max = col.Count;

            for (int i = 0; i < max; i++)
            {
                switch (i)
                {
                    case FbConstants.EDIT_MENU_ITEM_UNDO_INDEX:
                        {
                            col[i].Enabled = projectManager.isThereUndo();
                            break;
                        }
                    case FbConstants.EDIT_MENU_ITEM_REDO_INDEX:
                        {
                            col[i].Enabled = projectManager.isThereRedo();
                            break;
                        }
                    case FbConstants.EDIT_MENU_ITEM_CUT_INDEX:
                    case FbConstants.EDIT_MENU_ITEM_COPY_INDEX:
                    case FbConstants.EDIT_MENU_ITEM_DELETE_INDEX:
                        {
                            // Cut, copy and delete start disabled and are enabled when either a
                            // form item or text in an input is selected.
                            col[i].Enabled = false;
                            // if there is selection
                            bool result = getItemSelected();
                            if (result)
                            {
                                col[i].Enabled = true;
                            }
                            else
                            {
                                result = getInputTextSelected();
                                if (result)
                                {
                                    col[i].Enabled = true;
                                }
                            }
                        }
                        break;
                    case FbConstants.EDIT_MENU_ITEM_PASTE_INDEX:
                        {
                            // if there is clipboard data
                            string text = Clipboard.GetText();
                            if (text.Length == 0)
                            {
                                col[i].Enabled = false;
                                break;
                            }

                            bool result = getItemSelected();
                            string isitem = "";

                            if (result)
                            {
                                object[] paramsf = new object[1];
                                paramsf[0] = text;
                                isitem = webBrowserfb.Document.InvokeScript("js_isitem", paramsf).ToString();

                                if (isitem == "YES")
                                    col[i].Enabled = true;
                                else
                                    col[i].Enabled = false;

                                break;
                            }

                            isitem = webBrowserfb.Document.InvokeScript("js_focused").ToString();
                            if (isitem == "YES")
                            {
                                col[i].Enabled = true;
                                break;
                            }

                            object[] paramse = new object[1];
                            paramse[0] = text;
                            isitem = webBrowserfb.Document.InvokeScript("js_isitem", paramse).ToString();
                            if (isitem == "YES")
                            {
                                col[i].Enabled = true;
                                break;
                            }
                            col[i].Enabled = false;
                        }
                        break;
                }
            }
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // Recent projects are reloaded before positions are checked, so Open Recent
                // reflects the list at this moment. As in the Edit menu, the FbConstants indexes
                // must match the designer order of the File menu, separators included.
                webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
                loadRecentMenu();
                ToolStripItemCollection col = fileToolStripMenuItem.DropDownItems;
                int max = col.Count;
                for (int i = 0; i < max; i++)
                {
                    switch (i)
                    {
                        case FbConstants.FILE_MENU_ITEM_OPEN_RECENT_INDEX:
                            {
                                if (openRecentToolStripMenuItem.DropDownItems.Count > 0)
                                    col[i].Enabled = true;
                                else
                                    col[i].Enabled = false;
                                break;
                            }
                        case FbConstants.FILE_MENU_ITEM_SAVE_INDEX:
                            {
                                col[i].Enabled = projectManager.isThereChanges();
                                break;
                            }
                        case FbConstants.FILE_MENU_ITEM_SAVE_AS_INDEX:
                            {
                                // js_form_is_empty answers with the lowercase string true, not
                                // YES; only that exact value disables Save As.
                                string isempty = webBrowserfb.Document.InvokeScript("js_form_is_empty").ToString();
                                if (isempty == "true")
                                    col[i].Enabled = false;
                                else
                                    col[i].Enabled = true;
                                break;
                            }
                        case FbConstants.FILE_MENU_ITEM_REVERT_TO_SAVED_INDEX:
                            {
                                // Revert needs both a saved file and unsaved changes; a
                                // never-saved project keeps it disabled whatever its changes.
                                if (!projectManager.isSaved())
                                {
                                    col[i].Enabled = false;
                                    break;
                                }

                                if (projectManager.isThereChanges())
                                    col[i].Enabled = true;
                                else
                                    col[i].Enabled = false;
                                break;
                            }
                    }
                }
            }
            catch (Exception except)
            {
                // A failure while building the menu, including a failed script call, is shown with
                // full exception details, and the remaining entries are left as they were.
                MessageBox.Show("Problems initializing open file menu:\n\n" + except.ToString(), projectManager.applicationName());
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the page cut, the clipboard text is tested with js_isitem; NO means it is not
            // a form item, so the browser's own Cut runs on a text selection.
            doCut();
            // if is valid paste
            object[] paramsf = new object[1];
            paramsf[0] = Clipboard.GetText();
            string isitem = webBrowserfb.Document.InvokeScript("js_isitem", paramsf).ToString();
            if (isitem == "NO")
                webBrowserfb.Document.ExecCommand("Cut", false, null);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doCopy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The browser's own Paste runs only when the page answers NO; an empty clipboard
            // returns "", and nothing is pasted.
            string err = doPaste();

            if (err == "NO")
                webBrowserfb.Document.ExecCommand("Paste", false, null);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doDelete();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doUndo();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doRedo();
        }

        #endregion

        public void BringtoFrontEx()
        {
            // Raises the window, then focuses the browser control and raises it within the form.
            this.BringToFront();
            webBrowserfb.Focus();
            webBrowserfb.BringToFront();

        }

        // browser API
        public void GiveFocusBack(object focused_element)
        {
            // Does nothing when no document is loaded; otherwise the element handed over is passed
            // back to js_reset_focus unchanged.
            if (webBrowserfb.Document != null)
            {
                object[] paramsf = new object[1];
                paramsf[0] = focused_element;
                webBrowserfb.Document.InvokeScript("js_reset_focus", paramsf);
            }
        }

        public string getHeadContent()
        {
            // Line ends from the page are turned into CRLF, so a newline between a and b becomes
            // carriage return plus newline; getBodyContent applies the same conversion to
            // js_get_publish_body.
            string result = (string)(webBrowserfb.Document.InvokeScript("js_get_publish_header"));
            string html = result.Replace("\n", "\r\n");
            return html;
        }

        public string getBodyContent()
        {
            string result = (string)(webBrowserfb.Document.InvokeScript("js_get_publish_body"));
            string html = result.Replace("\n", "\r\n");
            return html;
        }

        public string getElementsNames()
        {
            object[] paramsection = new object[1];
            // The settings window's payments state is passed to get_elements_names, and the answer
            // goes through the wrapper's stringByBrackes, as do the email and contact list names
            // below.
            paramsection[0] = this.fsettings.getEnablePaymentsState();
            string sections = (string)(webBrowserfb.Document.InvokeScript("get_elements_names", paramsection));
            string result = projectManager.stringByBrackes(sections);
            return result;
        }

        public string getEmailNames()
        {
            string sections = (string)(webBrowserfb.Document.InvokeScript("get_email_names"));
            string result = projectManager.stringByBrackes(sections);
            return result;
        }

        public string getContactListNames()
        {
            string sections = (string)(webBrowserfb.Document.InvokeScript("get_contactlist_names"));
            string result = projectManager.stringByBrackes(sections);
            return result;
        }

        public void displayAlert(string smessage)
        {
            // A message of exactly two parts around |#| opens FormEditorAlerts with the text and
            // its link; displayScriptAlert builds its message that way. Anything else is shown
            // whole in a warning box, so a|#|b|#|c splits into three parts and appears with its
            // separators.
            string[] stringSeparators = new string[] { "|#|" };
            string[] resultParts = smessage.Split(stringSeparators, StringSplitOptions.None);
            if (resultParts.Count() == 2)
            {
                FormEditorAlerts formAlert = new FormEditorAlerts(resultParts[0], //warning message
                                                                  resultParts[1], //URL
                                                                  projectManager);
                formAlert.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, smessage, projectManager.applicationName() + " - " + projectManager.getLocalizedString(LocalizationStringsCodesWrapper.alertTitleWrapper), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }

        }

        public void callProjectManagerSaveOk(string path,string filename,WinAfterSave after)
        {
            // Hands the path, file name and after-save code straight to the wrapper.
            projectManager.saveProjectOK(path,filename,after);
        }

        #region "Recent Menu"
        public void addprojectToRecentsMenu(string sname, int id)
        {
            try
            {
                // The entry shows only the file name, while Tag keeps the full path, so two
                // recents with the same name in different folders look alike but open different
                // files. A click goes to toolStripLoad_Click and on to loadProject, which opens
                // the Tag path. A failure is shown with the localized recent-project error and the
                // exception text.
                ToolStripItem mbi = openRecentToolStripMenuItem.DropDownItems.Add(System.IO.Path.GetFileName(sname),
                                                      null, toolStripLoad_Click);
                mbi.Tag = sname;
            }
            catch (Exception ex)
            {
                MessageBox.Show(projectManager.getLocalizedString(LocalizationStringsCodesWrapper.errorOpenRecentWrapper) + ex.ToString(), projectManager.applicationName());
            }
        }

        public void clearRecentsMenu()
        {
            // With no items, the File menu's opening handler disables Open Recent until entries
            // are added again.
            openRecentToolStripMenuItem.DropDownItems.Clear();
        }

        public void loadRecentMenu()
        {
            // Runs in the constructor and again every time the File menu opens.
            projectManager.loadRecentProjects();
        }

        #endregion

        private void loadProject(object sender, EventArgs e)
        {
            // sender's Tag selects the source: a non-empty path opens that file, a null Tag calls
            // projectManager.openProject, and an empty string does nothing. The toolbar Load
            // button and the Open menu entry have no Tag in the designer, while recent entries
            // carry their path.
            ToolStripItem it = (ToolStripItem)sender;
            String recentSelected = "";

            if (!projectManager.isThereChanges())
            {
                if (it.Tag != null)
                {
                    if (it.Tag.ToString().Length > 0)
                    {
                        recentSelected = it.Tag.ToString();
                        projectManager.openProjectOK(recentSelected, recentSelected, false);
                        fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                    }
                }
                else
                {
                    projectManager.openProject();
                }
                return;
            }

            // With unsaved changes, WIN_SAVE saves with THEN_NOTHING and then opens at once,
            // WIN_OK opens without saving, and WIN_CANCEL or any other answer does nothing. This
            // path does not reset the settings window's tab, unlike the no-changes path for a
            // tagged entry.
            FormNewOpenMessage formNewOpenMessage = new FormNewOpenMessage(projectManager);
            formNewOpenMessage.ShowDialog(this);
            if (lastResponseValue != (uint)(OpenCloseWinMessage.WIN_CANCEL))
            {
                if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_OK) ||
                    lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                {
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                    {
                        projectManager.saveProject(WinAfterSave.THEN_NOTHING);
                    }

                    if (it.Tag != null)
                    {
                        if (it.Tag.ToString().Length > 0)
                        {
                            recentSelected = it.Tag.ToString();
                            projectManager.openProjectOK(recentSelected, recentSelected, false);
                        }
                    }
                    else
                    {
                        projectManager.openProject();
                    }
                }
            }
        }

        public void openDoc()
        {
            // Opens the chosen .fb file directly, without the unsaved-changes prompt that
            // loadProject shows.
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = projectManager.applicationName() + " Files (.fb)|*.fb";
            fdlg.FilterIndex = 1;
            fdlg.Multiselect = true;
            DialogResult res = fdlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                projectManager.openProjectOK(fdlg.FileName, fdlg.FileName, false);
            }
        }

        #region "File Handling"

        // Open      
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadProject(sender, e);
        }

        // Save
        private void saveProject()
        {
            // THEN_NOTHING means the save is not followed by any further step.
            projectManager.saveProject(WinAfterSave.THEN_NOTHING);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProject();
        }

        // Save As
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            projectManager.saveProjectAs();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through FormMain_FormClosing, so the unsaved-changes prompt can still cancel
            // the close.
            this.Close();
        }

        // on prepate closing
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // With unsaved changes, FormNewOpenMessage decides; with none, the theme browser's
                // worker thread is asked to stop before the window closes. A ThreadAbortException
                // from that call is swallowed so the close goes on.
                if (projectManager.isThereChanges())
                {
                    FormNewOpenMessage formNewOpenMessage = new FormNewOpenMessage(projectManager);
                    formNewOpenMessage.ShowDialog(this);
                    // Only WIN_CANCEL keeps the window open; WIN_SAVE saves with
                    // THEN_EXIT and the close continues.
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_CANCEL))
                    {
                        e.Cancel = true;
                    }
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                    {
                        projectManager.saveProject(WinAfterSave.THEN_EXIT);
                    }
                }
                else
                {
                    fthemeBrowser.callAbortWorkingThread();
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        private void revertToSavedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens without unsaved changes; otherwise only the WIN_REVERT answer of
            // FormRevertToSave reverts.
            if (projectManager.isThereChanges())
            {
                FormRevertToSave formRevertToSave = new FormRevertToSave(projectManager.applicationName());
                formRevertToSave.ShowDialog(this);
                if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_REVERT))
                {
                    projectManager.revertToSave();
                }
            }
        }

        public void showRevertUndoBeforeSave()
        {
            // Only RUM_CONTINUE goes on to revertBeforeSave; any other answer leaves the project
            // unchanged.
            FormUndoMessage formUndoMessage = new FormUndoMessage(projectManager.applicationName());
            formUndoMessage.ShowDialog(this);
            if (lastResponseValue == (uint)(RevertUndoMsg.RUM_CONTINUE))
            {
                projectManager.revertBeforeSave();
            }
        }

        public void showPreview(string pathToExe)
        {
            // pathToExe is held across the dialog and passed to previewOK only on PCM_OK, so the
            // chosen browser survives the confirmation.
            FormPreviewMessage formPreview = new FormPreviewMessage(projectManager.applicationName());
            formPreview.ShowDialog(this);
            if (lastResponseValue == (uint)
              (PreviewCancelMessage.PCM_OK))
            {
                projectManager.previewOK(pathToExe);
            }
        }

        public void setShowAlertPreview(bool bState)
        {
            // The preference getters and setters here only forward to the wrapper's settings
            // adapter; nothing is cached in this form.
            projectManager.settingsAdapter().setShowAlertPreview(bState);
        }

        public void setShowAlreadySavedMessage(bool bState)
        {
            projectManager.settingsAdapter().setShowAlreadySavedMessage(bState);
        }

        public void setLoggingActivated(bool bState)
        {
            projectManager.settingsAdapter().setLoggingActivated(bState);
        }

        public bool getShowAlertPreview()
        {
            return projectManager.settingsAdapter().showAlertPreview();
        }

        public bool getShowAlreadySavedMessage()
        {
            return projectManager.settingsAdapter().showAlreadySavedMessage();
        }

        public bool getLoggingActivated()
        {
            return projectManager.settingsAdapter().getLoggingActivated();
        }

        public string getLogDir()
        {
            return projectManager.getLogDir();
        }

        public void manualExport()
        {
            // Each export and publish entry focuses the page's first div and leaves the rest to
            // the wrapper. The after-save codes used below, THEN_MANUAL_EXPORT,
            // THEN_MANUAL_IFRAME_EXPORT, THEN_AUTOMATED_EXPORT and THEN_SDRIVE_PUBLISH, each lead
            // back to one of these entries.
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            projectManager.manualExport();
        }

        public void manualIFrameExport()
        {
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            projectManager.manualIFrameExport();
        }

        public void automatedExport()
        {
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            projectManager.automatedExport();
        }

        public void sdrivepublish()
        {
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            projectManager.sdrivepublish();
        }

        public void showSaveBeforeManualExport(bool bAlreadySaved)
        {
            // Only ESM_PROCEED acts, by saving with THEN_MANUAL_EXPORT; any other answer drops the
            // export. bAlreadySaved is passed to the dialog unchanged. The iframe and automated
            // variants differ only in the after-save code, and the publish one also in its
            // message.
            FormExportSaveFirstMessage formFirst = new FormExportSaveFirstMessage(projectManager, projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveBeforeExportingWrapper), bAlreadySaved, projectManager.applicationName());
            formFirst.ShowDialog(this);
            if (lastResponseValue == (uint)
              (ExportAlredySaveMessage.ESM_PROCEED))
            {
                projectManager.saveProject(WinAfterSave.THEN_MANUAL_EXPORT);
            }
        }

        public void showSaveBeforeManualIFrameExport(bool bAlreadySaved)
        {
            FormExportSaveFirstMessage formFirst = new FormExportSaveFirstMessage(projectManager, projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveBeforeExportingWrapper), bAlreadySaved, projectManager.applicationName());
            formFirst.ShowDialog(this);
            if (lastResponseValue == (uint)
              (ExportAlredySaveMessage.ESM_PROCEED))
            {
                projectManager.saveProject(WinAfterSave.THEN_MANUAL_IFRAME_EXPORT);
            }
        }

        public void showErrorsAndWarningAlert(int flags, WinAfterSave action)
        {
            // flags goes both to the alert and to setSelectedTabByFlags, so the settings window
            // opens on the tab tied to the reported problem. On EWM_CONTINUE the settings are
            // shown. Only if they end OK is the project saved and the original action started
            // again, with the save coming before the restart.
            AlertErrorsAndWarnings alertErrorsAndWarnings = new AlertErrorsAndWarnings(flags, action, projectManager);
            alertErrorsAndWarnings.ShowDialog(this);
            if (lastResponseValue == (uint)(ErrorsAndWarningMessage.EWM_CONTINUE))
            {
                fsettings.setSelectedTabByFlags(flags);
                settingsManager();

                if (fsettings.hasEndedOK())
                {
                    projectManager.saveProject(WinAfterSave.THEN_NOTHING);

                    // THEN_MANUAL_EXPORT leads to manualExport and
                    // THEN_AUTOMATED_EXPORT leads to automatedExport, matching the codes passed
                    // by showSaveBeforeManualExport and showSaveBeforeAutomatedExport.
                    if (action == WinAfterSave.THEN_SDRIVE_PUBLISH)
                    {
                        sdrivepublish();
                    }
                    else if (action == WinAfterSave.THEN_AUTOMATED_EXPORT)
                    {
                        automatedExport();
                    }
                    else if (action == WinAfterSave.THEN_MANUAL_EXPORT)
                    {
                        manualExport();
                    }
                    else if (action == WinAfterSave.THEN_MANUAL_IFRAME_EXPORT)
                    {
                        manualIFrameExport();
                    }
                }
            }
            // Skip goes straight to choosing a folder, or to publishing, with no save in between.
            // Only this alert's own answer: a restarted export above answers its own alert.
            else if (lastResponseValue == (uint)(ErrorsAndWarningMessage.EWM_EXPORT_SKIP))
            {
                // Action values other than the four listed are ignored here, as they are in the
                // continue branch.
                if (action == WinAfterSave.THEN_MANUAL_EXPORT)
                {
                    projectManager.exportChooseDir(WinAfterSave.THEN_MANUAL_EXPORT);
                }
                else if (action == WinAfterSave.THEN_MANUAL_IFRAME_EXPORT)
                {
                    projectManager.exportChooseDir(WinAfterSave.THEN_MANUAL_IFRAME_EXPORT);
                }
                else if (action == WinAfterSave.THEN_AUTOMATED_EXPORT)
                {
                    projectManager.exportChooseDir(WinAfterSave.THEN_AUTOMATED_EXPORT);
                }
                else if (action == WinAfterSave.THEN_SDRIVE_PUBLISH)
                {
                    projectManager.sdrivepublishOK();
                }
            }
        }

        public void showSaveBeforeAutomatedExport(bool bAlreadySaved)
        {
            FormExportSaveFirstMessage formFirst = new FormExportSaveFirstMessage(projectManager, projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveBeforeExportingWrapper), bAlreadySaved, projectManager.applicationName());
            formFirst.ShowDialog(this);
            if (lastResponseValue == (uint)
              (ExportAlredySaveMessage.ESM_PROCEED))
            {
                projectManager.saveProject(WinAfterSave.THEN_AUTOMATED_EXPORT);
            }
        }

        public void showSaveBeforeSDrivePublish(bool bAlreadySaved)
        {
            // Uses the publishing message key in place of the exporting one.
            FormExportSaveFirstMessage formFirst = new FormExportSaveFirstMessage(projectManager,
                                                                                  projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveBeforePublishingWrapper),
                                                                                  bAlreadySaved,
                                                                                  projectManager.applicationName());
            formFirst.ShowDialog(this);
            if (lastResponseValue == (uint)
              (ExportAlredySaveMessage.ESM_PROCEED))
            {
                // Publishing continues through the save flow with THEN_SDRIVE_PUBLISH.
                projectManager.saveProject(WinAfterSave.THEN_SDRIVE_PUBLISH);
            }
        }
        public void showResponsiveAlert()
        {
            // Owned by the theme browser rather than this form, so the alert opens over that
            // window.
            ResponsiveThemeAlert formAlert = new ResponsiveThemeAlert(projectManager);
            formAlert.ShowDialog(fthemeBrowser);
        }
        public void showDirExport(WinAfterSave action)
        {
            // The target folder is the chosen folder, a backslash, the project name and the
            // localized exported-folder suffix; for D:\out and project contact, that is
            // D:\out\contact followed by the suffix. If it exists, OK on the overwrite prompt
            // exports and Cancel reopens this dialog; a new folder exports at once. The OK methods
            // receive the chosen folder, not the computed subfolder.
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.ShowNewFolderButton = true;
            folderDlg.SelectedPath = this.lastPublishDir;
            folderDlg.Description = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.exportSelectFolderWrapper);

            DialogResult result = folderDlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // Remembered before the overwrite check, so a reopened dialog starts in this
                // folder.
                lastPublishDir = folderDlg.SelectedPath;
                string formName = projectManager.projectName(false);
                string folderWriteLocation = lastPublishDir + @"\" + formName + getExportedFolderName();

                if (System.IO.Directory.Exists(folderWriteLocation) == true)
                {
                    // Overwrite prompt
                    DialogResult resultOverwrite = MessageBox.Show(this, projectManager.getLocalizedString(LocalizationStringsCodesWrapper.exportOverwriteWrapper) +
                                                                   " \n \n" + projectManager.getLocalizedString(LocalizationStringsCodesWrapper.exportChangesLostWrapper),
                                                                         projectManager.getLocalizedString(LocalizationStringsCodesWrapper.confirmExportWrapper), MessageBoxButtons.OKCancel,
                                                                         MessageBoxIcon.Information);

                    // OK Pressed
                    if (resultOverwrite == DialogResult.OK)
                    {
                        if (action == (WinAfterSave.THEN_MANUAL_EXPORT))
                        {
                            projectManager.manualExportOK(folderDlg.SelectedPath);
                        }
                        else if (action ==(WinAfterSave.THEN_MANUAL_IFRAME_EXPORT))
                        {
                            projectManager.manualIFrameExportOK(folderDlg.SelectedPath);
                        }
                        else if (action == WinAfterSave.THEN_AUTOMATED_EXPORT)
                        {
                            projectManager.automatedExportOK(folderDlg.SelectedPath);
                        }
                    }
                    else
                    {
                        // Declining the overwrite reopens the folder dialog; cancelling the folder
                        // dialog ends the export. THEN_SDRIVE_PUBLISH is not handled in either
                        // branch.
                        showDirExport(action); // loop again
                    }
                }
                else
                {
                    if (action == (WinAfterSave.THEN_MANUAL_EXPORT))
                    {
                        projectManager.manualExportOK(folderDlg.SelectedPath);
                    }
                    else if (action == WinAfterSave.THEN_MANUAL_IFRAME_EXPORT)
                    {
                        projectManager.manualIFrameExportOK(folderDlg.SelectedPath);
                    }
                    else if (action == WinAfterSave.THEN_AUTOMATED_EXPORT)
                    {
                        projectManager.automatedExportOK(folderDlg.SelectedPath);
                    }
                }
            }
        }
        public string getExportedFolderName()
        { 
            return projectManager.getLocalizedString(LocalizationStringsCodesWrapper.exportedFolderNameWrapper);
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has let the close go on; the wrapper is released here, and
            // nothing in this form should use it afterwards.
            projectManager.Release();
        }

        // on wndk open close
        protected override void WndProc(ref Message m)
        {
            // base.WndProc handles the message first, so the restore has already happened before
            // the page is asked to resize. Only WM_SYSCOMMAND carrying either restore command
            // value triggers the resize; every other message passes through untouched.
            base.WndProc(ref m);


            const int WM_SYSCOMMAND = 0x0112;
            const int SC_RESTORE = 0xF120;
            const int SC_RESTORE2 = 0xF122;
            if (m.Msg == WM_SYSCOMMAND)
            {
                int command = m.WParam.ToInt32();
                if (command == SC_RESTORE || command == SC_RESTORE2)
                {
                    webBrowserfb.Document.InvokeScript("js_force_resize");
                    webBrowserfb.Document.InvokeScript("js_force_resize"); // second time, yes
                }
            }
        }
        #endregion

        private void toolStripNew_Click(object sender, EventArgs e)
        {
            // The toolbar buttons reuse the same methods as the menu entries, so both behave
            // alike.
            newProject();
        }

        private void toolStripLoad_Click(object sender, EventArgs e)
        {
            loadProject(sender, e);
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            saveProject();
        }

        private void toolStripTheme_Click(object sender, EventArgs e)
        {
            applyTheme();
        }

        private void toolStripSettings_Click(object sender, EventArgs e)
        {
            settingsManager();
        }

        private void toolStripPreview_Click(object sender, EventArgs e)
        {
            generatePreview();
        }

        private void toolStripPublish_Click(object sender, EventArgs e)
        {
            sdrivepublish();
        }

        #region "Predefined Values Window"

        public void callResetStyles()
        {
            // Focus moves to the first div before js_reset_styles runs, as it does before a
            // preview.
            webBrowserfb.Document.GetElementsByTagName("div")[0].InvokeMember("focus");
            webBrowserfb.Document.InvokeScript("js_reset_styles");
        }

        public void selectedListValues(String optionslist)
        {
            // Stores the JSON for showPredefinedOptionsWindow to pick up after its dialog closes.
            lastOptionsList = optionslist;
        }

        public void resetlastOptionsList()
        {
            lastOptionsList = "{\"list\":[]}";

        }

        public void showPredefinedOptionsWindow(string id)
        {
            FormPredefinedOptions predefEdit = new FormPredefinedOptions(projectManager);
            // The dialog is modal, so the list is read only after it closes. It is copied and
            // reset before the script call, so the next window starts from the empty list. The
            // page then receives the element id and the JSON through js_apply_list, including the
            // empty list when no choice was handed over.
            predefEdit.ShowDialog(this);

            // copy list
            String optionslist = this.lastOptionsList;
            resetlastOptionsList();

            // call the Js callback  
            // call JS and send json format
            object[] paramsf = new object[2];
            paramsf[0] = id;
            paramsf[1] = optionslist;
            webBrowserfb.Document.InvokeScript("js_apply_list", paramsf);
        }

        #endregion

        #region "SDrive Publish extra controls"
        public void showSDriveAlertWrongAccountInfo(string sUrl)
        {
            SdriveErrorAccount formErrorAccount = new SdriveErrorAccount(FbConstants.WRONG_ACCOUNT_INFO, sUrl, projectManager);
            // If the transfer window is visible, it is hidden while this alert is up and shown
            // again afterwards; if it was already hidden, it stays hidden. TopMost keeps the alert
            // above other windows.
            bool bWindowHide = false;
            if (sdTransferWindow.Visible)
            {
                sdTransferWindow.Visible = false;
                bWindowHide = true;
            }
            formErrorAccount.TopMost = true;
            formErrorAccount.ShowDialog(this);

            if (bWindowHide == true)
            {
                sdTransferWindow.Visible = true;
            }
        }

        public void showSDriveAlertNoFormsAvailable(string sUrl)
        {
            SdriveErrorAccount formErrorAccount = new SdriveErrorAccount(FbConstants.NO_FORMS_AVAILABLES, sUrl, projectManager);
            formErrorAccount.ShowDialog(this);
        }

        public void showSDriveConnectionTimeOut()
        {
            SdriveErrorAccount formErrorAccount = new SdriveErrorAccount(FbConstants.CONNECTION_TIME_OUT, "", projectManager);
            formErrorAccount.ShowDialog(this);
        }

        public void manageAccountResult(int result, string sites)
        {
            // The fsettings calls go through Invoke with the delegate types declared at the top,
            // so they run on this window's thread. The alerts are shown before the logged-user
            // panel is hidden. An unknown code is only written to the console.
            switch (result)
            {
                case FbConstants.ACCOUNT_VALIDATION_SUCCESS:
                    del_applyAccountSuccess call = new del_applyAccountSuccess(fsettings.applyAccountSuccess);
                    this.Invoke(call, new object[] { sites });
                    break;
                case FbConstants.NO_FORMS_AVAILABLES:
                    this.showSDriveAlertNoFormsAvailable(sites);
                    del_hideLoggedUserPanel callnoform = new del_hideLoggedUserPanel(fsettings.hideLoggedUserPanel);
                    this.Invoke(callnoform, new object[] { });
                    break;
                case FbConstants.WRONG_ACCOUNT_INFO:
                    this.showSDriveAlertWrongAccountInfo(sites);
                   del_hideLoggedUserPanel callwrongaccount = new del_hideLoggedUserPanel(fsettings.hideLoggedUserPanel);
                    this.Invoke(callwrongaccount, new object[] { });
                    break;
                case FbConstants.CONNECTION_TIME_OUT:
                    this.showSDriveConnectionTimeOut();
                    del_hideLoggedUserPanel calltimeout = new del_hideLoggedUserPanel(fsettings.hideLoggedUserPanel);
                    this.Invoke(calltimeout, new object[] { });
                    break;
                // -4: publishing with no password known asks to log in on the settings window's
                // publish tab, then publishes once it ends with OK.
                case -4:
                    fsettings.setSelectedTabByFlags((int)FbConstants.ERROR_NO_SLUG_SELECTED);
                    settingsManager();
                    if (fsettings.hasEndedOK())
                    {
                        projectManager.saveProject(WinAfterSave.THEN_NOTHING);
                        sdrivepublish();
                    }
                    break;
                default:
                    Console.WriteLine("Result code unknown");
                    break;
            }
        }

        #endregion

        private void manualServerSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (projectManager.applicationVersion() == 0)
            {
                manualExport();
            }
            else if (projectManager.applicationVersion() == 1)
            {
                LiteVersionAlert formAlert = new LiteVersionAlert(projectManager.applicationName());
                formAlert.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("Unknown");
            }
        }

        private void manualIFrameServerSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An applicationVersion of 0 runs the iframe export and 1 shows LiteVersionAlert
            // instead; any other value shows a plain Unknown box.
            if (projectManager.applicationVersion() == 0)
            {
                manualIFrameExport();
            }
            else if (projectManager.applicationVersion() == 1)
            {
                LiteVersionAlert formAlert = new LiteVersionAlert(projectManager.applicationName());
                formAlert.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("Unknown");
            }
        }

        private void automatedFormProcessingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            automatedExport();
        }

        public void showMaximunFormsForSlugReached()
        {
            // The alert is owned by the transfer window, and the transfer is marked completed only
            // after the alert closes.
            FormMaximumFormsForSlugReached formAlert = new FormMaximumFormsForSlugReached();
            formAlert.ShowDialog(this.sdTransferWindow);
            this.sdTransferWindow.setTransferCompleted(true);
        }

        public void setWinTitle(string sFormTitle)
        {
            // Titles under 20 characters, or exactly new form, are shown as given after a fixed
            // prefix and the application name; longer titles are replaced by projectName(false). A
            // 10-character title such as Contact us is kept, while a 25-character one shows the
            // project name instead.
            if (sFormTitle.Length < 20 || sFormTitle == "new form")
            {
                this.Text = "MeldeRen " + projectManager.applicationName() + " - " + sFormTitle;
            }
            else
            {
                this.Text = "MeldeRen " + projectManager.applicationName() + " - " + projectManager.projectName(false);
            }
        }


        public String applicationName()
        {
            return projectManager.applicationName();
        }

        public void showImageSelect(string item_id)
        {
            // The image is copied into a temporary folder through the wrapper. The page then gets
            // the element id and the copy's path, not the original path, through
            // js_apply_background_image. Cancelling the dialog changes nothing.
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = " " + projectManager.getLocalizedString(LocalizationStringsCodesWrapper.imageFilesTitleWrapper) + " (*.png,*.jpg,*.jpeg,*.gif)|*.png;*.jpg;*.jpeg;*.gif";
            fileDlg.InitialDirectory = projectManager.getImagesResourceFolder();
            fileDlg.RestoreDirectory = true;
            fileDlg.FilterIndex = 1;
            fileDlg.Multiselect = true;
            DialogResult res = fileDlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                String newpath = projectManager.copyImageToTempDir(fileDlg.FileName);

                // call the Js callback  
                // call JS and send json format
                object[] paramsf = new object[2];
                paramsf[0] = item_id;
                paramsf[1] = newpath;
                webBrowserfb.Document.InvokeScript("js_apply_background_image", paramsf);
            }
        }

        void templateMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as loadProject, but the Tag path is opened as a template (true as third
            // argument). A null Tag shows the template-not-found message. With unsaved changes,
            // WIN_SAVE saves with THEN_NOTHING before opening, and WIN_OK opens without saving.
            ToolStripItem it = (ToolStripItem)sender;
            String itemSelected = "";

            if (!projectManager.isThereChanges())
            {
                if (it.Tag != null)
                {
                    if (it.Tag.ToString().Length > 0)
                    {
                        itemSelected = it.Tag.ToString();
                        projectManager.openProjectOK(itemSelected, itemSelected, true/* template*/);
                        fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                    }
                }
                else
                {
                    MessageBox.Show(projectManager.getLocalizedString(LocalizationStringsCodesWrapper.errorNotFindTemplateWrapper), 
                                    projectManager.applicationName() + " " + projectManager.getLocalizedString(LocalizationStringsCodesWrapper.templateTitleWrapper));
                }
                return;
            }

            FormNewOpenMessage formNewOpenMessage = new FormNewOpenMessage(projectManager);
            formNewOpenMessage.ShowDialog(this);
            if (lastResponseValue != (uint)(OpenCloseWinMessage.WIN_CANCEL))
            {
                if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_OK) ||
                    lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                {
                    if (lastResponseValue == (uint)(OpenCloseWinMessage.WIN_SAVE))
                    {
                        projectManager.saveProject(WinAfterSave.THEN_NOTHING);
                    }

                    if (it.Tag != null)
                    {
                        if (it.Tag.ToString().Length > 0)
                        {
                            itemSelected = it.Tag.ToString();
                            projectManager.openProjectOK(itemSelected, itemSelected, true/* template*/);
                            fsettings.tabControlSettings.SelectedTab = fsettings.tabPageGeneral;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not find template", projectManager.applicationName() + " Error");
                    }
                }
            }
        }
        public void addTemplateToTemplatesMenu(string path, string tooltip, bool isPaymentTemplate)
        {
            // Regular templates go straight into New from template, after the payment submenu and
            // its separator; payment templates go into that submenu. The label is the file name
            // without extension, Tag keeps the full path for templateMenuItem_Click, and an empty
            // tooltip leaves none set.
            if (!isPaymentTemplate)
            {
                ToolStripItem mbi = this.newFromTemplateToolStripMenuItem.DropDownItems.Add(System.IO.Path.GetFileNameWithoutExtension(path),
                                                       null, this.templateMenuItem_Click);
                mbi.Tag = path;
                if (tooltip != "")
                { // check to see if a tooltip is to be set or not
                    mbi.ToolTipText = tooltip;
                }
            }
            else
            {
                ToolStripItem mbi = this.newFromPaymentTemplateToolStripMenuItem.DropDownItems.Add(System.IO.Path.GetFileNameWithoutExtension(path),
                                                       null, this.templateMenuItem_Click);
                mbi.Tag = path;
                if (tooltip != "")
                { // check to see if a tooltip is to be set or not
                    mbi.ToolTipText = tooltip;
                }
            }
        }

        public void displayScriptAlert()
        {
            // message params
            string sMessage = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.errorScriptAlertWrapper);
            // Appending |#| and a link gives displayAlert the two parts it needs to open
            // FormEditorAlerts.
            sMessage += "|#|http://www.melderen.com/help/articles/939/";
            displayAlert(sMessage);
        }

        public void getDefaultMessagesValues(int code, ref string subject, ref string body)
        {
            // Codes 1, 2 and 3 fill the subject and body from the form settings adapter's
            // defaults, and code 3 has no subject, so it clears it. Any other code leaves both ref
            // arguments as the caller passed them.
            if (code == 1) // notification
            {
                subject = projectManager.formSettingsAdapter().getDefaultCustomizeValue(
                                 WinEDefaultMessages.eNotificationSubject);
                body = projectManager.formSettingsAdapter().getDefaultCustomizeValue(
                                 WinEDefaultMessages.eNotificationBody);
                return;
            }
            if (code == 2) // auto response
            {
                subject = projectManager.formSettingsAdapter().getDefaultCustomizeValue(
                                 WinEDefaultMessages.eAutoresponseSubject);
                body = projectManager.formSettingsAdapter().getDefaultCustomizeValue(
                                 WinEDefaultMessages.eAutoresponseBody);
                return;
            }
            if (code == 3) // success page
            {
                subject = "";
                body = projectManager.formSettingsAdapter().getDefaultCustomizeValue(
                                 WinEDefaultMessages.eRedirectConfirmationMessage);
                return;
            }
            // default fall, never here
        }

        // enable payments
        public void showAlertEnablePayments()
        {
            // Reuses the EWM_CONTINUE answer of the errors-and-warnings alert; on that answer the
            // payments tab is selected and the settings are shown, and nothing is read back
            // afterwards.
            AlertEnablePayments message = new AlertEnablePayments();
            message.ShowDialog(this);
            if (lastResponseValue == (uint)
              (ErrorsAndWarningMessage.EWM_CONTINUE))
            {
                fsettings.setPaymentsTabSelected();
                settingsManager();
            }
        }

        private void importThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same import steps as the fbt branch of LoadNewInstance, except that a successful
            // import here shows no message and the dialog offers only fbt files.
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = projectManager.applicationName() + " Files (.fbt)|*.fbt";
            fdlg.FilterIndex = 1;
            fdlg.Multiselect = false;
            DialogResult res = fdlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                string path = fdlg.FileName;
                string themeFileName = System.IO.Path.GetFileName(path);
                string themeFileNameWE = System.IO.Path.GetFileNameWithoutExtension(path);

                if (!projectManager.importTheme(path))
                {
                    displayAlert(projectManager.getLocalizedString(LocalizationStringsCodesWrapper.wrongThemeWrapper));
                    return; // wrong theme
                }

                if (this.bThemesInitialized == true)
                {
                    string smallPath = projectManager.getThumbThemesPath() + "\\" + themeFileNameWE;
                    fthemeBrowser.setLastImportedTheme(themeFileName);
                    fthemeBrowser.initThemeBrowser(smallPath, false);
                }
            }
        }

        private void toolStripMenuItemOpenResources_Click(object sender, EventArgs e)
        {
            string resourceFolder = projectManager.getResourceFolder();
            // The folder path is quoted so that a path with spaces reaches Explorer as one
            // argument; the theme resources entry below does the same.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + resourceFolder + "\"");
        }

        private void toolStripMenuItemThemeResources_Click(object sender, EventArgs e)
        {
            string resourceFolder = projectManager.getImagesForThemeFolder();
            System.Diagnostics.Process.Start("explorer.exe", "\"" + resourceFolder + "\"");
        }

        #region "Import - Export from RED"

        public void openImportFromRed(bool isNotification)
        {
            // isNotification picks which of the two wrapper imports receives the chosen fbe file;
            // cancelling does nothing.
            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "Form Builder Email Files (.fbe)|*.fbe";
            fdlg.FilterIndex = 1;
            fdlg.Multiselect = false;
            DialogResult res = fdlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                string path = fdlg.FileName;
                if (isNotification == true)
                {
                    projectManager.importEmailNotificationOK(path);
                }
                else
                {
                    projectManager.importEmailAutoResponseOK(path);
                }
            }
        }

        public ApplicationData[] getREDApps()
        {
            // Reads the vendor's product subkeys under HKLM and keeps those whose names contain
            // either of the two product strings below. ShellCommand gives the executable, which is
            // normalized with GetFullPath and kept only if the file exists. Two products pointing
            // at the same executable give one entry, the first found. A missing vendor key returns
            // an empty array.
            List<ApplicationData> applications = new List<ApplicationData>();
            //First, get key
            RegistryKey meldeRen = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MeldeRen Software, Inc.");
            //if the subkey doesn't exist, destroy
            if (meldeRen == null)
            {
                return applications.ToArray();
            }
            string[] listOfMeldeRenProduct = meldeRen.GetSubKeyNames();
            for (int i = 0; i < listOfMeldeRenProduct.Length; i++)
            {
                if (listOfMeldeRenProduct[i].Contains("Email Designer") || //Check if the app is RED
                    listOfMeldeRenProduct[i].Contains("Mailer"))
                {
                    RegistryKey product = meldeRen.OpenSubKey(listOfMeldeRenProduct[i]);
                    if (product != null)
                    {
                        //create a new arrayList of applications
                        ApplicationData newData = new ApplicationData();
                        //get name
                        newData.Name = listOfMeldeRenProduct[i];
                        //get install path
                        string installPath = (string)product.GetValue("ShellCommand");
                        product.Close();
                        if (installPath != null)
                        {
                            //path comes back as "wFolder.ProductFiles"\*.exe", use this function to clean it
                            installPath = System.IO.Path.GetFullPath(installPath);
                            if (newData.Name != null && System.IO.File.Exists(installPath))
                            {
                                newData.Path = installPath;
                                if (!applications.Exists(x => x.Path == installPath)) // not to repeat
                                    applications.Add(newData);
                            }
                        }
                    }
                }
            }
            meldeRen.Close();
            return applications.ToArray();
        }

        public void openInRED(string pathToExe, string elements, bool isNotification)
        {
            // Hands the chosen executable, the element list and the notification flag straight to
            // the wrapper.
            projectManager.openInRedOK(pathToExe, elements, isNotification);
        }


        #endregion
    }
}
