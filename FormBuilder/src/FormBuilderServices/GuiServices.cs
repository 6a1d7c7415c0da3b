/*
 * Connects a native core to the Windows Forms editor. The constructor wraps each handler method in
 * a delegate, keeps it in a static field and gives its function pointer to GuiWrapper.Instance, so
 * native code can call back into these methods. setInterface supplies the main window, the
 * WebBrowser that hosts the editor page, the transfer window and the project manager, and it must
 * run before native code fires any handler that uses them. Some handlers call JavaScript functions
 * in the loaded page through InvokeScript and pass strings back and forth. Others forward to the
 * main, settings or transfer window, or open file dialogs and modal windows. Most handlers trap
 * their own exceptions and either log the handler name or show the main window's script alert,
 * rather than rethrowing.
 */
using System;
using SdrCore;
using System.Linq;
using System.Runtime.InteropServices;

namespace FormBuilderServices
{
    /// <summary>
    /// Target of every native callback; the constructor binds this instance into the static
    /// delegate fields, so the handlers' instance methods run against this object's four
    /// references.
    /// </summary>
    internal class GuiServices
    {
        #region methods
        /// <summary>
        /// All four references start as null and are set only by setInterface. Handlers read them
        /// when they are called, so calling setInterface again points later callbacks at the new
        /// objects without registering anything again.
        /// </summary>
        FormBuilder.FormMain _mainWindow;
        System.Windows.Forms.WebBrowser _webBrowserfb;
        FormBuilder.SdriveTransferWindow _sdriveTransferWindow;
        ProjectManagerWrapper _projectManager;
        /// <summary>
        /// Upper limit in characters on the full path chosen in displaySaveProject. The check uses
        /// a strict greater-than, so a path of exactly 150 characters is accepted and one of 151 is
        /// rejected.
        /// </summary>
        private int MAX_LENGTH_FOR_PROJECT_PATH = 150;

        /// <summary>
        /// Stores the collaborators that the handlers use. It is separate from the constructor, so
        /// callbacks are already registered when this runs; any handler invoked before it finds
        /// null references and ends in its catch block.
        /// </summary>
        public void setInterface(FormBuilder.FormMain fm, System.Windows.Forms.WebBrowser wb,
            FormBuilder.SdriveTransferWindow sdtw, ProjectManagerWrapper pm)
        {
            _mainWindow = fm;
            _webBrowserfb = wb;
            _sdriveTransferWindow = sdtw;
            _projectManager = pm;
        }

        /// <summary>
        /// unsafe is needed because ToPointer yields a void*, which the GuiWrapper setters take.
        /// The constructor both creates and registers every delegate, so native code may call back
        /// as soon as it returns, even before setInterface has run.
        /// </summary>
        unsafe public GuiServices()
        {
            //assing functions
            _cbsetUrlToTempDir = new Callback_setUrlToTempDir(setUrlToTempDir);
            // Each delegate is bound to this instance's method, so the callback runs with this
            // object's fields. The static field keeps the delegate reachable after the constructor
            // ends.
            _cbdisplayOpenProject = new Callback_displayOpenProject(displayOpenProject);
            _cbsetWinTitle = new Callback_setWinTitle(setWinTitle);
            _cbdisplaySaveProject = new Callback_displaySaveProject(displaySaveProject);
            _cbapplyTheme = new Callback_applyTheme(applyTheme);
            _cbdisplayOpenTheme = new Callback_displayOpenTheme(displayOpenTheme);
            _cbdisplayOpenThemeNotFound = new Callback_displayOpenThemeNotFound(displayOpenThemeNotFound);
            _cbgetHtml = new Callback_getHtml(getHtml);
            _cbsetHtml = new Callback_setHtml(setHtml);
            _cbgetCounters = new Callback_getCounters(getCounters);
            _cbsetCounters = new Callback_setCounters(setCounters);
            _cbgetHtmlForPreview = new Callback_getHtmlForPreview(getHtmlForPreview);
            _cbgetHtmlForPublish = new Callback_getHtmlForPublish(getHtmlForPublish);
            _cbgetHeadForPublish = new Callback_getHeadForPublish(getHeadForPublish);
            _cbgetExampleForPublish = new Callback_getExampleForPublish(getExampleForPublish);
            _cbgetEmbeddedCode = new Callback_getEmbeddedCode(getEmbeddedCode);
            _cbgetManualIFrameCode = new Callback_getManualIFrameCode(getManualIFrameCode);
            _cbdisplayDirForExport = new Callback_displayDirForExport(displayDirForExport);
            _cbgetValidation = new Callback_getValidation(getValidation);
            _cbgetImagesApplied = new Callback_getImagesApplied(getImagesApplied);
            _cbgetFieldsType = new Callback_getFieldsType(getFieldsType);
            _cbgetSubscribeElements = new Callback_getSubscribeElements(getSubscribeElements);
            _cbgetColorboxHeader = new Callback_getColorboxHeader(getColorboxHeader);
            _cbgetColorboxBody = new Callback_getColorboxBody(getColorboxBody);
            _cbcreateMailchimpFields = new Callback_createMailchimpFields(createMailchimpFields);
            _cbsetValidation = new Callback_setValidation(setValidation);
            _cbsetPaymentsRules = new Callback_setPaymentsRules(setPaymentsRules);
            _cbgetValidationForClient = new Callback_getValidationForClient(getValidationForClient);
            _cbgetValidationForServer = new Callback_getValidationForServer(getValidationForServer);
            _cbgetPaymentsRules = new Callback_getPaymentsRules(getPaymentsRules);
            _cbgetPaymentsRulesForServer = new Callback_getPaymentsRulesForServer(getPaymentsRulesForServer);
            _cbgetConditionalRulesForServer = new Callback_getConditionalRulesForServer(getConditionalRulesForServer);
            _cbgetValidation = new Callback_getValidation(getValidation);
            _cbprojectToRecentsMenu = new Callback_projectToRecentsMenu(projectToRecentsMenu);
            _cbcleanRecentsMenu = new Callback_cleanRecentsMenu(cleanRecentsMenu);
            _cbdisplayColorboxExportWin = new Callback_displayColorboxExportWin(displayColorboxExportWin);
            _cbdisplayManualIFrameExportWin = new Callback_displayManualIFrameExportWin(displayManualIFrameExportWin);
            _cbdisplayAutomatedExportWin = new Callback_displayAutomatedExportWin(displayAutomatedExportWin);
            _cbdisplaySDrivePublishWin = new Callback_displaySDrivePublishWin(displaySDrivePublishWin);
            _cbdisplaySaveBeforeManualExport = new Callback_displaySaveBeforeManualExport(displaySaveBeforeManualExport);
            _cbdisplaySaveBeforeManualIFrameExport = new Callback_displaySaveBeforeManualIFrameExport(displaySaveBeforeManualIFrameExport);
            _cbdisplaySaveBeforeAutomatedExport = new Callback_displaySaveBeforeAutomatedExport(displaySaveBeforeAutomatedExport);
            _cbdisplaySaveBeforeSDrivePublish = new Callback_displaySaveBeforeSDrivePublish(displaySaveBeforeSDrivePublish);
            _cbdisplayResponsiveAlert = new Callback_displayResponsiveAlert(displayResponsiveAlert);
            _cbdisplayNewsLetterMessage = new Callback_displayNewsLetterMessage(displayNewsLetterMessage);
            _cbgetIdProject = new Callback_getIdProject(getIdProject);
            _cbdisplayAlertPreview = new Callback_displayAlertPreview(displayAlertPreview);
            _cbexit = new Callback_exit(exit);
            _cbsendToDock = new Callback_sendToDock(sendToDock);
            _cbdisplayNotExistsProject = new Callback_displayNotExistsProject(displayNotExistsProject);
            _cbgetPathFromDrag = new Callback_getPathFromDrag(getPathFromDrag);
            _cbgetFilenameFromDrag = new Callback_getFilenameFromDrag(getFilenameFromDrag);
            _cbdisplayAlert = new Callback_displayAlert(displayAlert);
            _cbrevertUndoBeforeSave = new Callback_revertUndoBeforeSave(revertUndoBeforeSave);
            _cbdoUndo = new Callback_doUndo(doUndo);
            _cbdisabledDatabase = new Callback_disabledDatabase(disabledDatabase);
            _cbdisabledMailNotif = new Callback_disabledMailNotif(disabledMailNotif);
            _cbrefreshEditor = new Callback_refreshEditor(refreshEditor);
            // The delegate type here is Callback__cbdisplayErrorsAndWarningAlert, with the doubled
            // underscore, and it must match the declaration below for this line to compile.
            _cbdisplayErrorsAndWarningAlert = new Callback__cbdisplayErrorsAndWarningAlert(displayErrorsAndWarningAlert);
            _cbthereisChanges = new Callback_thereisChanges(thereisChanges);
            _cbapplyAccountResult = new Callback_applyAccountResult(applyAccountResult);
            _cbgetBuildVersion = new Callback_getBuildVersion(getBuildVersion);
            _cbstartTransfer = new Callback_startTransfer(startTransfer);
            _cbfinishedProgress = new Callback_finishedProgress(finishedProgress);
            _cbsetMessageProgress = new Callback_setMessageProgress(setMessageProgress);
            _cbsetNotification = new Callback_setNotification(setNotification);
            _cbupdateThemeBrowserSelectedTheme = new Callback_updateThemeBrowserSelectedTheme(updateThemeBrowserSelectedTheme);
            _cbconfirmReplaceForm = new Callback_confirmReplaceForm(confirmReplaceForm);
            _cbdiplayMaximunFormsForSlugReached = new Callback_diplayMaximunFormsForSlugReached(diplayMaximunFormsForSlugReached);
            _cbtemplateToTemplatesMenu = new Callback_templateToTemplatesMenu(templateToTemplatesMenu);
            _cbclearREDTemplates = new Callback_clearREDTemplates(clearREDTemplates);
            _cbredTemplateToSettings = new Callback_redTemplateToSettings(redTemplateToSettings);
            _cbdisplayImportEmail = new Callback_displayImportEmail(displayImportEmail);
            _cbsetEmailTemplate = new Callback_setEmailTemplate(setEmailTemplate);

            //asign delegates
            GuiWrapper.Instance.setsetUrlToTempDir(Marshal.GetFunctionPointerForDelegate(_cbsetUrlToTempDir).ToPointer());
            // GetFunctionPointerForDelegate produces a native-callable entry point for the
            // delegate in the static field. The pointer stays usable only while that delegate is
            // alive, which the static field ensures.
            GuiWrapper.Instance.setdisplayOpenProject(Marshal.GetFunctionPointerForDelegate(_cbdisplayOpenProject).ToPointer());
            GuiWrapper.Instance.setsetWinTitle(Marshal.GetFunctionPointerForDelegate(_cbsetWinTitle).ToPointer());
            GuiWrapper.Instance.setdisplaySaveProject(Marshal.GetFunctionPointerForDelegate(_cbdisplaySaveProject).ToPointer());
            GuiWrapper.Instance.setapplyTheme(Marshal.GetFunctionPointerForDelegate(_cbapplyTheme).ToPointer());
            GuiWrapper.Instance.setdisplayOpenTheme(Marshal.GetFunctionPointerForDelegate(_cbdisplayOpenTheme).ToPointer());
            GuiWrapper.Instance.setdisplayOpenThemeNotFound(Marshal.GetFunctionPointerForDelegate(_cbdisplayOpenThemeNotFound).ToPointer());
            GuiWrapper.Instance.setgetHtml(Marshal.GetFunctionPointerForDelegate(_cbgetHtml).ToPointer());
            GuiWrapper.Instance.setsetHtml(Marshal.GetFunctionPointerForDelegate(_cbsetHtml).ToPointer());
            GuiWrapper.Instance.setgetCounters(Marshal.GetFunctionPointerForDelegate(_cbgetCounters).ToPointer());
            GuiWrapper.Instance.setsetCounters(Marshal.GetFunctionPointerForDelegate(_cbsetCounters).ToPointer());
            GuiWrapper.Instance.setgetHtmlForPreview(Marshal.GetFunctionPointerForDelegate(_cbgetHtmlForPreview).ToPointer());
            GuiWrapper.Instance.setgetHtmlForPublish(Marshal.GetFunctionPointerForDelegate(_cbgetHtmlForPublish).ToPointer());
            GuiWrapper.Instance.setgetHeadForPublish(Marshal.GetFunctionPointerForDelegate(_cbgetHeadForPublish).ToPointer());
            GuiWrapper.Instance.setgetExampleForPublish(Marshal.GetFunctionPointerForDelegate(_cbgetExampleForPublish).ToPointer());
            GuiWrapper.Instance.setgetEmbeddedCode(Marshal.GetFunctionPointerForDelegate(_cbgetEmbeddedCode).ToPointer());
            GuiWrapper.Instance.setgetManualIFrameCode(Marshal.GetFunctionPointerForDelegate(_cbgetManualIFrameCode).ToPointer());
            GuiWrapper.Instance.setdisplayDirForExport(Marshal.GetFunctionPointerForDelegate(_cbdisplayDirForExport).ToPointer());
            GuiWrapper.Instance.setgetValidation(Marshal.GetFunctionPointerForDelegate(_cbgetValidation).ToPointer());
            GuiWrapper.Instance.setgetImagesApplied(Marshal.GetFunctionPointerForDelegate(_cbgetImagesApplied).ToPointer());
            GuiWrapper.Instance.setgetFieldsType(Marshal.GetFunctionPointerForDelegate(_cbgetFieldsType).ToPointer());
            GuiWrapper.Instance.setgetSubscribeElements(Marshal.GetFunctionPointerForDelegate(_cbgetSubscribeElements).ToPointer());
            GuiWrapper.Instance.setgetColorboxHeader(Marshal.GetFunctionPointerForDelegate(_cbgetColorboxHeader).ToPointer());
            GuiWrapper.Instance.setgetColorboxBody(Marshal.GetFunctionPointerForDelegate(_cbgetColorboxBody).ToPointer());
            GuiWrapper.Instance.setcreateMailchimpFields(Marshal.GetFunctionPointerForDelegate(_cbcreateMailchimpFields).ToPointer());
            GuiWrapper.Instance.setsetValidation(Marshal.GetFunctionPointerForDelegate(_cbsetValidation).ToPointer());
            GuiWrapper.Instance.setsetPaymentsRules(Marshal.GetFunctionPointerForDelegate(_cbsetPaymentsRules).ToPointer());
            GuiWrapper.Instance.setgetValidationForClient(Marshal.GetFunctionPointerForDelegate(_cbgetValidationForClient).ToPointer());
            GuiWrapper.Instance.setgetValidationForServer(Marshal.GetFunctionPointerForDelegate(_cbgetValidationForServer).ToPointer());
            GuiWrapper.Instance.setgetPaymentsRules(Marshal.GetFunctionPointerForDelegate(_cbgetPaymentsRules).ToPointer());
            GuiWrapper.Instance.setgetPaymentsRulesForServer(Marshal.GetFunctionPointerForDelegate(_cbgetPaymentsRulesForServer).ToPointer());
            GuiWrapper.Instance.setgetConditionalRulesForServer(Marshal.GetFunctionPointerForDelegate(_cbgetConditionalRulesForServer).ToPointer());
            GuiWrapper.Instance.setprojectToRecentsMenu(Marshal.GetFunctionPointerForDelegate(_cbprojectToRecentsMenu).ToPointer());
            GuiWrapper.Instance.setcleanRecentsMenu(Marshal.GetFunctionPointerForDelegate(_cbcleanRecentsMenu).ToPointer());
            GuiWrapper.Instance.setdisplayColorboxExportWin(Marshal.GetFunctionPointerForDelegate(_cbdisplayColorboxExportWin).ToPointer());
            GuiWrapper.Instance.setdisplayManualIFrameExportWin(Marshal.GetFunctionPointerForDelegate(_cbdisplayManualIFrameExportWin).ToPointer());
            GuiWrapper.Instance.setdisplayAutomatedExportWin(Marshal.GetFunctionPointerForDelegate(_cbdisplayAutomatedExportWin).ToPointer());
            GuiWrapper.Instance.setdisplaySDrivePublishWin(Marshal.GetFunctionPointerForDelegate(_cbdisplaySDrivePublishWin).ToPointer());
            GuiWrapper.Instance.setdisplaySaveBeforeManualExport(Marshal.GetFunctionPointerForDelegate(_cbdisplaySaveBeforeManualExport).ToPointer());
            GuiWrapper.Instance.setdisplaySaveBeforeManualIFrameExport(Marshal.GetFunctionPointerForDelegate(_cbdisplaySaveBeforeManualIFrameExport).ToPointer());
            GuiWrapper.Instance.setdisplaySaveBeforeAutomatedExport(Marshal.GetFunctionPointerForDelegate(_cbdisplaySaveBeforeAutomatedExport).ToPointer());
            GuiWrapper.Instance.setdisplaySaveBeforeSDrivePublish(Marshal.GetFunctionPointerForDelegate(_cbdisplaySaveBeforeSDrivePublish).ToPointer());
            GuiWrapper.Instance.setdisplayResponsiveAlert(Marshal.GetFunctionPointerForDelegate(_cbdisplayResponsiveAlert).ToPointer());
            GuiWrapper.Instance.setdisplayNewsLetterMessage(Marshal.GetFunctionPointerForDelegate(_cbdisplayNewsLetterMessage).ToPointer());
            GuiWrapper.Instance.setgetIdProject(Marshal.GetFunctionPointerForDelegate(_cbgetIdProject).ToPointer());
            GuiWrapper.Instance.setdisplayAlertPreview(Marshal.GetFunctionPointerForDelegate(_cbdisplayAlertPreview).ToPointer());
            GuiWrapper.Instance.setexit(Marshal.GetFunctionPointerForDelegate(_cbexit).ToPointer());
            GuiWrapper.Instance.setsendToDock(Marshal.GetFunctionPointerForDelegate(_cbsendToDock).ToPointer());
            GuiWrapper.Instance.setdisplayNotExistsProject(Marshal.GetFunctionPointerForDelegate(_cbdisplayNotExistsProject).ToPointer());
            GuiWrapper.Instance.setgetPathFromDrag(Marshal.GetFunctionPointerForDelegate(_cbgetPathFromDrag).ToPointer());
            GuiWrapper.Instance.setgetFilenameFromDrag(Marshal.GetFunctionPointerForDelegate(_cbgetFilenameFromDrag).ToPointer());
            GuiWrapper.Instance.setdisplayAlert(Marshal.GetFunctionPointerForDelegate(_cbdisplayAlert).ToPointer());
            GuiWrapper.Instance.setrevertUndoBeforeSave(Marshal.GetFunctionPointerForDelegate(_cbrevertUndoBeforeSave).ToPointer());
            GuiWrapper.Instance.setdoUndo(Marshal.GetFunctionPointerForDelegate(_cbdoUndo).ToPointer());
            GuiWrapper.Instance.setdisabledDatabase(Marshal.GetFunctionPointerForDelegate(_cbdisabledDatabase).ToPointer());
            GuiWrapper.Instance.setdisabledMailNotif(Marshal.GetFunctionPointerForDelegate(_cbdisabledMailNotif).ToPointer());
            GuiWrapper.Instance.setrefreshEditor(Marshal.GetFunctionPointerForDelegate(_cbrefreshEditor).ToPointer());
            // The GuiWrapper setter is spelled setdisplayErrorsAndWarnignAlert, and the delegate
            // it receives is the one created from displayErrorsAndWarningAlert above.
            GuiWrapper.Instance.setdisplayErrorsAndWarnignAlert(Marshal.GetFunctionPointerForDelegate(_cbdisplayErrorsAndWarningAlert).ToPointer());
            GuiWrapper.Instance.setthereisChanges(Marshal.GetFunctionPointerForDelegate(_cbthereisChanges).ToPointer());
            GuiWrapper.Instance.setapplyAccountResult(Marshal.GetFunctionPointerForDelegate(_cbapplyAccountResult).ToPointer());
            GuiWrapper.Instance.setgetBuildVersion(Marshal.GetFunctionPointerForDelegate(_cbgetBuildVersion).ToPointer());
            GuiWrapper.Instance.setstartTransfer(Marshal.GetFunctionPointerForDelegate(_cbstartTransfer).ToPointer());
            GuiWrapper.Instance.setfinishedProgress(Marshal.GetFunctionPointerForDelegate(_cbfinishedProgress).ToPointer());
            GuiWrapper.Instance.setsetMessageProgress(Marshal.GetFunctionPointerForDelegate(_cbsetMessageProgress).ToPointer());
            GuiWrapper.Instance.setsetNotification(Marshal.GetFunctionPointerForDelegate(_cbsetNotification).ToPointer());
            GuiWrapper.Instance.setupdateThemeBrowserSelectedTheme(Marshal.GetFunctionPointerForDelegate(_cbupdateThemeBrowserSelectedTheme).ToPointer());
            GuiWrapper.Instance.setconfirmReplaceForm(Marshal.GetFunctionPointerForDelegate(_cbconfirmReplaceForm).ToPointer());
            GuiWrapper.Instance.setdiplayMaximunFormsForSlugReached(Marshal.GetFunctionPointerForDelegate(_cbdiplayMaximunFormsForSlugReached).ToPointer());
            GuiWrapper.Instance.settemplateToTemplatesMenu(Marshal.GetFunctionPointerForDelegate(_cbtemplateToTemplatesMenu).ToPointer());
            GuiWrapper.Instance.setclearREDTemplates(Marshal.GetFunctionPointerForDelegate(_cbclearREDTemplates).ToPointer());
            GuiWrapper.Instance.setredTemplateToSettings(Marshal.GetFunctionPointerForDelegate(_cbredTemplateToSettings).ToPointer());
            GuiWrapper.Instance.setdisplayImportEmail(Marshal.GetFunctionPointerForDelegate(_cbdisplayImportEmail).ToPointer());
            GuiWrapper.Instance.setsetEmailTemplate(Marshal.GetFunctionPointerForDelegate(_cbsetEmailTemplate).ToPointer());
        }

        #region cb_methods
        /// <summary>
        /// Navigates the editor browser to the given path, then forces a complete refresh so the
        /// page is reloaded in full. Any failure, including a null _webBrowserfb before
        /// setInterface, is caught and only the handler name goes to the console.
        /// </summary>
        public void setUrlToTempDir([In][MarshalAs(UnmanagedType.LPWStr)]string sFilePath)
        {
            try
            {
                _webBrowserfb.Navigate(sFilePath);
                _webBrowserfb.Refresh(System.Windows.Forms.WebBrowserRefreshOption.Completely);
            }
            catch { Console.WriteLine("setUrlToTempDir"); }

        }

        /// <summary>
        /// Starts the main window's open-document flow. This handler returns nothing, so the native
        /// caller learns nothing from it about what openDoc did.
        /// </summary>
        public void displayOpenProject()
        {
            try
            {
                _mainWindow.openDoc();
            }
            catch { Console.WriteLine("displayOpenProject"); }

        }


        /// <summary>
        /// Passes the title text straight to the main window. A failure is logged by name only and
        /// the title stays as it was.
        /// </summary>
        public void setWinTitle([In][MarshalAs(UnmanagedType.LPWStr)]string sWinTitle)
        {
            try
            {
                _mainWindow.setWinTitle(sWinTitle);
            }
            catch { Console.WriteLine("setWinTitle"); }

        }

        /// <summary>
        /// The parameter defaultName is the default file name. After OK, the full path must be at most
        /// MAX_LENGTH_FOR_PROJECT_PATH characters, and the bare name must pass hasNoValidChars. If
        /// either check fails, an alert is shown and the dialog reopens with the bare name
        /// prefilled. This repeats until an acceptable path is chosen or the user cancels.
        /// Cancelling returns without calling callProjectManagerSaveOk.
        /// </summary>
        public void displaySaveProject([In][MarshalAs(UnmanagedType.LPWStr)]string defaultName, WinAfterSave after)
        {
            try
            {
                // A new dialog is created on every call, including every retry, so nothing from a
                // rejected attempt carries over except the prefilled bare name.
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                // The filter uses the WinForms "description|pattern" form, so only *.fb files are
                // listed. FilterIndex 1 selects that first and only pair.
                saveFileDialog1.Filter = this._mainWindow.applicationName() + "(.fb)|*.fb";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.FileName = defaultName;

                // Only OK continues. Cancel or closing the dialog returns from every nested retry
                // without a save.
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The bare name is what gets checked for characters and prefilled on a retry.
                    // For example, C:\forms\contact.fb gives contact.
                    String fb_name = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);

                    // The whole chosen path is measured, folder included. A 160-character path
                    // fails against the limit of 150 even when the file name itself is short.
                    if (saveFileDialog1.FileName.Length > MAX_LENGTH_FOR_PROJECT_PATH)
                    {
                        // The limit is supplied as format argument 0 to the localized message, so
                        // the text shown can state the current limit.
                        String message = String.Format(this._projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveExceedMaxCharsWinWrapper), MAX_LENGTH_FOR_PROJECT_PATH);
                        this._mainWindow.displayAlert(message);
                        // Retries by recursion and passes the same after value along, so the
                        // post-save choice survives rejected attempts. Each rejection adds a stack
                        // frame until the user cancels or picks an acceptable path.
                        this.displaySaveProject(fb_name, after);
                    }
                    else
                        if (this._projectManager.hasNoValidChars(fb_name))
                        {
                            String message = this._projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveInvalidCharactersWrapper);
                            this._mainWindow.displayAlert(message);
                            this.displaySaveProject(fb_name, after);
                        }
                        else
                            this._mainWindow.callProjectManagerSaveOk(saveFileDialog1.FileName, saveFileDialog1.FileName, after);
                }
            }
            catch { Console.WriteLine("displaySaveProject"); }

        }

        /// <summary>
        /// Sends the theme and the two plugin lists to the page's js_apply_theme, in that order.
        /// With no document loaded the call is skipped without notice; a script error shows the
        /// main window's script alert.
        /// </summary>
        public void applyTheme([In][MarshalAs(UnmanagedType.LPWStr)]string theme, [In][MarshalAs(UnmanagedType.LPWStr)]string jsPluginsList, [In][MarshalAs(UnmanagedType.LPWStr)]string cssPluginsList)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_apply_theme", new object[] { theme, jsPluginsList, cssPluginsList });
                }
            }
            catch { _mainWindow.displayScriptAlert(); }
        }

        /// <summary>
        /// Opens a single-file picker for .fbt themes and passes the chosen path to callOpenThemeOk
        /// only on OK. Cancel does nothing and the native caller gets no signal either way.
        /// </summary>
        public void displayOpenTheme()
        {
            try
            {
                System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
                // The filter text combines the application name, the localized theme title and the
                // .fbt pattern, separated by spaces, before the pattern part.
                fileDialog.Filter = this._mainWindow.applicationName() + " " + this._projectManager.getLocalizedString(LocalizationStringsCodesWrapper.themeTitleWrapper) + " (.fbt)|*.fbt";
                fileDialog.FilterIndex = 1;
                // With Multiselect off, FileName holds exactly one path when OK is pressed.
                fileDialog.Multiselect = false;

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this._mainWindow.callOpenThemeOk(fileDialog.FileName);
                }
            }
            catch { Console.WriteLine("displayOpenTheme"); }
        }

        /// <summary>
        /// Forwards the path that could not be found, so the main window can name it to the user. A
        /// failure is logged by name only.
        /// </summary>
        public void displayOpenThemeNotFound([In][MarshalAs(UnmanagedType.LPWStr)]string themepath)
        {
            try
            {
                _mainWindow.openThemeNotFound(themepath);
            }
            catch { Console.WriteLine("displayOpenThemeNotFound"); }

        }

        /// <summary>
        /// Returns the page markup produced by js_get_html. There are three outcomes. A loaded page
        /// returns the ToString of the script result. With no document you get an empty string and
        /// no alert. If the script throws or returns null, ToString throws, and the catch shows the
        /// script alert and returns an empty string. An empty result therefore does not say which
        /// case occurred.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getHtml()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    // InvokeScript returns an object, and ToString turns whatever the script
                    // returned into text. A script that returns a number comes back as its decimal
                    // string form.
                    result = _webBrowserfb.Document.InvokeScript("js_get_html").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Sends markup into the page through js_put_html. InvokeScript takes its arguments as an
        /// object array, so the single string is wrapped in one. With no document the markup is
        /// dropped silently.
        /// </summary>
        public void setHtml([In][MarshalAs(UnmanagedType.LPWStr)]string html)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_put_html", new object[] { html });
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Same pattern as getHtml, for js_get_Counters. JavaScript looks up functions by exact,
        /// case-sensitive name, so the capital C must match the page's function.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getCounters()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_Counters").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Counterpart of getCounters, sending the string to js_put_Counters. Reading with
        /// getCounters and writing back with setCounters restores the counters only if a document
        /// was loaded both times.
        /// </summary>
        public void setCounters([In][MarshalAs(UnmanagedType.LPWStr)]string counters)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_put_Counters", new object[] { counters });
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Returns the text from js_get_preview_html, with the same empty-string results as getHtml
        /// when there is no document or the script fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getHtmlForPreview()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_preview_html").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Calls js_get_publish_body with a literal false first, then actionUrl and typeAction.
        /// Argument position matters to the script, so the order must match its parameter list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getHtmlForPublish([In][MarshalAs(UnmanagedType.LPWStr)]string actionUrl, [In][MarshalAs(UnmanagedType.LPWStr)]string typeAction)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_publish_body", new object[] { false , actionUrl, typeAction }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Passes a single literal false to js_get_publish_header, as getHtmlForPublish does as its
        /// first argument to the body script.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getHeadForPublish()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_publish_header", new object[] { false }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Uses js_get_publish_html with actionUrl and typeAction but without the leading false
        /// that the body script receives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getExampleForPublish([In][MarshalAs(UnmanagedType.LPWStr)]string actionUrl, [In][MarshalAs(UnmanagedType.LPWStr)]string typeAction)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_publish_html", new object[] { actionUrl, typeAction }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// idSlug is the only script argument. The delegate declares this parameter as actionUrl,
        /// but marshalling goes by position and type, so the differing names have no effect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getEmbeddedCode([In][MarshalAs(UnmanagedType.LPWStr)]string idSlug)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_embedded_code", new object[] { idSlug }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Returns the js_get_manual_iframe text. Like the other getters, it returns an empty
        /// string both when no document is loaded and when the script fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getManualIFrameCode()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_manual_iframe").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Hands after to showDirExport. On failure the console text reads
        /// displayDirForManualExport rather than the method name, so search the log for that
        /// string.
        /// </summary>
        public void displayDirForExport(WinAfterSave after)
        {
            try
            {
                _mainWindow.showDirExport(after);
            }
            catch { Console.WriteLine("displayDirForManualExport"); }
        }

        /// <summary>
        /// Reads js_get_validation. The same delegate field is created twice in the constructor,
        /// and the later assignment is the one registered.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getValidation()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_validation").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Returns the js_get_images_applied text, or an empty string under the same conditions as
        /// getHtml.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getImagesApplied()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_images_applied").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Forwards type to js_get_mailchimp_field_type and returns its text result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getFieldsType([In][MarshalAs(UnmanagedType.LPWStr)]string type)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_mailchimp_field_type", new object[] { type }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Returns the text from js_get_mailchimp_subscribe, which takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getSubscribeElements()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_mailchimp_subscribe").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// getColorboxHeader and getColorboxBody pass the same url to two separate scripts,
        /// js_get_colorbox_head and js_get_colorbox_body. A caller that needs both makes two calls,
        /// and each needs a loaded document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getColorboxHeader([In][MarshalAs(UnmanagedType.LPWStr)]string url)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_colorbox_head", new object[] { url }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Body counterpart of getColorboxHeader. A failure here shows the script alert even if the
        /// header call succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getColorboxBody([In][MarshalAs(UnmanagedType.LPWStr)]string url)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_colorbox_body", new object[] { url }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Passes data to js_create_mailchimp_fields and returns the script's text result. Because
        /// it returns a value, ToString on a null result takes the alert path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string createMailchimpFields([In][MarshalAs(UnmanagedType.LPWStr)]string data)
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_create_mailchimp_fields", new object[] { data }).ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Writes validation text to the page through js_put_validation. With no document the value
        /// is lost silently, so a later getValidation returns an empty string.
        /// </summary>
        public void setValidation([In][MarshalAs(UnmanagedType.LPWStr)]string validation)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_put_validation", new object[] { validation });
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Writes payment rules through js_put_payments_rules. getPaymentsRules reads them back
        /// through a differently named script.
        /// </summary>
        public void setPaymentsRules([In][MarshalAs(UnmanagedType.LPWStr)]string paymentRules)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_put_payments_rules", new object[] { paymentRules });
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Client and server validation are read by two separate scripts,
        /// js_get_validation_for_client and js_get_validation_for_server, each returning its own
        /// text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getValidationForClient()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_validation_for_client").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Server-side counterpart of getValidationForClient, with the same empty-string behaviour
        /// on a missing document or script error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getValidationForServer()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_validation_for_server").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Reads js_get_payments_rules, the script paired with js_put_payments_rules in
        /// setPaymentsRules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getPaymentsRules()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_payments_rules").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Reads the server form of the payment rules from js_get_payments_rules_for_server.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getPaymentsRulesForServer()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_payments_rules_for_server").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }
        /// <summary>
        /// Reads js_get_conditional_rules_for_server. No matching setter exists among these
        /// handlers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getConditionalRulesForServer()
        {
            try
            {
                var result = "";
                if (_webBrowserfb.Document != null)
                {
                    result = _webBrowserfb.Document.InvokeScript("js_get_conditional_rules_for_server").ToString();
                }
                return result;
            }
            catch
            {
                _mainWindow.displayScriptAlert();
                return "";
            }
        }

        /// <summary>
        /// Adds one entry, with display name sname and numeric id, to the main window's
        /// recent-projects menu.
        /// </summary>
        public void projectToRecentsMenu([In][MarshalAs(UnmanagedType.LPWStr)]string sname, int id)
        {
            try
            {
                _mainWindow.addprojectToRecentsMenu(sname, id);
            }
            catch { Console.WriteLine("projectToRecentsMenu"); }

        }

        /// <summary>
        /// Empties the recent-projects menu. It is usually paired with repeated
        /// projectToRecentsMenu calls to rebuild the list, though nothing here enforces that order.
        /// </summary>
        public void cleanRecentsMenu()
        {
            try
            {
                _mainWindow.clearRecentsMenu();
            }
            catch { Console.WriteLine("cleanRecentsMenu"); }

        }

        /// <summary>
        /// Appends getExportedFolderName directly to path, with no separator inserted here. It then
        /// shows FormColorboxExport modally over the main window, and the native call does not
        /// return until that dialog closes.
        /// </summary>
        public void displayColorboxExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string head, [In][MarshalAs(UnmanagedType.LPWStr)]string path, WinExportType exportType)
        {
            try
            {
                var exportPath = path + this._mainWindow.getExportedFolderName();
                FormBuilder.FormColorboxExport exportWin = new FormBuilder.FormColorboxExport(this._mainWindow, this._projectManager, html, head, exportPath, exportType);
                exportWin.ShowDialog(this._mainWindow);
            }
            catch { Console.WriteLine("displayColorboxExportWin"); }
        }

        /// <summary>
        /// Builds the export folder from path, the bare project name and the exported-folder
        /// suffix, then shows FormIFrameExport modally over the main window.
        /// </summary>
        public void displayManualIFrameExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string projectName)
        {
            try
            {
                // Only the file name without extension is kept, so a projectName of D:\p\form.fb
                // becomes form.
                var fbName = System.IO.Path.GetFileNameWithoutExtension(projectName);
                var fullPath = "";
                // Last throws InvalidOperationException on an empty path, and the catch then logs
                // with no window opened. Otherwise a backslash is added only when missing: C:\out
                // and C:\out\ both give C:\out\form.
                if (path.Last() == '\\')
                    fullPath = path + fbName;
                else
                    fullPath = path + "\\" + fbName;

                // The suffix from getExportedFolderName is appended after the bare name with no
                // separator added here.
                fullPath = fullPath + this._mainWindow.getExportedFolderName();
                FormBuilder.FormIFrameExport exportWin = new FormBuilder.FormIFrameExport(this._mainWindow, this._projectManager, html, fullPath);
                exportWin.ShowDialog(this._mainWindow);
            }
            catch { Console.WriteLine("displayManualIFrameExportWin"); }
        }

        /// <summary>
        /// Shows AutomatedExportSuccess with the html, the head and the folder built from path plus
        /// getExportedFolderName. Like the colorbox case, no separator is added between them.
        /// </summary>
        public void displayAutomatedExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string head, [In][MarshalAs(UnmanagedType.LPWStr)]string path)
        {
            try
            {
                FormBuilder.AutomatedExportSuccess exportWin = new FormBuilder.AutomatedExportSuccess(this._projectManager, html, head, path + this._mainWindow.getExportedFolderName());
                exportWin.ShowDialog(this._mainWindow);
            }
            catch { Console.WriteLine("displayAutomatedExportWin"); }
        }

        /// <summary>
        /// FormPublishSuccess receives only the html and url, not the main window or project
        /// manager. The main window is still its modal owner.
        /// </summary>
        public void displaySDrivePublishWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string url)
        {
            try
            {
                FormBuilder.FormPublishSuccess publishSuccessWin = new FormBuilder.FormPublishSuccess(html, url);
                publishSuccessWin.ShowDialog(this._mainWindow);
            }
            catch { Console.WriteLine("displaySDrivePublishWin"); }
        }

        /// <summary>
        /// This and the next three handlers pass bAlreadySaved unchanged to the matching show
        /// method on the main window. Each differs only in which export or publish flow it targets.
        /// </summary>
        public void displaySaveBeforeManualExport(bool bAlreadySaved)
        {
            try
            {
                _mainWindow.showSaveBeforeManualExport(bAlreadySaved);
            }
            catch { Console.WriteLine("displaySaveBeforeManualExport"); }
        }

        /// <summary>
        /// Manual iframe variant; bAlreadySaved goes to showSaveBeforeManualIFrameExport.
        /// </summary>
        public void displaySaveBeforeManualIFrameExport(bool bAlreadySaved)
        {
            try
            {
                _mainWindow.showSaveBeforeManualIFrameExport(bAlreadySaved);
            }
            catch { Console.WriteLine("displaySaveBeforeManualIFrameExport"); }
        }

        /// <summary>
        /// Automated export variant; bAlreadySaved goes to showSaveBeforeAutomatedExport.
        /// </summary>
        public void displaySaveBeforeAutomatedExport(bool bAlreadySaved)
        {
            try
            {
                _mainWindow.showSaveBeforeAutomatedExport(bAlreadySaved);
            }
            catch { Console.WriteLine("displaySaveBeforeAutomatedExport"); }
        }

        /// <summary>
        /// Publish variant; bAlreadySaved goes to showSaveBeforeSDrivePublish.
        /// </summary>
        public void displaySaveBeforeSDrivePublish(bool bAlreadySaved)
        {
            try
            {
                _mainWindow.showSaveBeforeSDrivePublish(bAlreadySaved);
            }
            catch { Console.WriteLine("displaySaveBeforeSDrivePublish"); }
        }

        /// <summary>
        /// Asks the main window to show its responsive alert. No data comes from the native side.
        /// </summary>
        public void displayResponsiveAlert()
        {
            try
            {
                _mainWindow.showResponsiveAlert();
            }
            catch { Console.WriteLine("displayResponsiveAlert"); }
        }

        /// <summary>
        /// Passes pathToExe unchanged to the main window's showPreview.
        /// </summary>
        public void displayAlertPreview([In][MarshalAs(UnmanagedType.LPWStr)]string pathToExe)
        {
            try
            {
                _mainWindow.showPreview(pathToExe);
            }
            catch { Console.WriteLine("displayAlertPreview"); }

        }

        /// <summary>
        /// Closes the main window, which raises its closing events. If that form is the one running
        /// the application's message loop, closing it ends the loop.
        /// </summary>
        public void exit()
        {
            try
            {

                _mainWindow.Close();
            }
            catch { Console.WriteLine("exit"); }

        }

        public void sendToDock()
        {
        }

        /// <summary>
        /// Looks up the localized form-does-not-exist text through the project manager and shows it
        /// with the main window's displayAlert. Both references come from setInterface.
        /// </summary>
        public void displayNotExistsProject()
        {
            try
            {
                _mainWindow.displayAlert(this._projectManager.getLocalizedString(LocalizationStringsCodesWrapper.formDoesNotExistWrapper));
            }
            catch { Console.WriteLine("displayNotExistsProject"); }

        }

        /// <summary>
        /// Returns the main window's pathFromDrag field as it is at call time. There is no try
        /// block here, so an exception while reading it is not caught in this method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getPathFromDrag()
        {
            return _mainWindow.pathFromDrag;
        }

        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getFilenameFromDrag()
        {
            return _mainWindow.pathFromDrag;
        }

        public int getIdProject()
        {
            Console.WriteLine("getIdProject");
            return 0;

        }

        /// <summary>
        /// Shows the given message through the main window's displayAlert. It is the same route
        /// displaySaveProject and displayNotExistsProject use.
        /// </summary>
        public void displayAlert([In][MarshalAs(UnmanagedType.LPWStr)]string message)
        {
            try
            {
                _mainWindow.displayAlert(message);
            }
            catch { Console.WriteLine("displayAlert"); }

        }

        /// <summary>
        /// Builds the alert first, then picks its modal owner in order: the matching window if
        /// visible, else the settings window if visible, else the main window.
        /// </summary>
        public void displayNewsLetterMessage([In][MarshalAs(UnmanagedType.LPWStr)]string title, [In][MarshalAs(UnmanagedType.LPWStr)]string message, bool isForFields)
        {
            try
            {
                var alert  = new FormBuilder.FormBuilderMailchimpAlert(title, message, isForFields, this._projectManager);
                // The order matters because the matching window is reached through fsettings.
                // Checking it first keeps the alert above whichever of these windows the user is
                // in.
                if (this._mainWindow.fsettings._fMatchingWindow.Visible)
                    alert.ShowDialog(this._mainWindow.fsettings._fMatchingWindow);
                else
                    if(this._mainWindow.fsettings.Visible)
                        alert.ShowDialog(this._mainWindow.fsettings);
                    else
                        alert.ShowDialog(this._mainWindow);
            }
            catch { Console.WriteLine("displayNewsLetterMessage"); }

        }

        /// <summary>
        /// Delegates the revert-before-save prompt to the main window. Its outcome goes back
        /// through the main window rather than a return value.
        /// </summary>
        public void revertUndoBeforeSave()
        {
            try
            {
                _mainWindow.showRevertUndoBeforeSave();
            }
            catch { Console.WriteLine("revertUndoBeforeSave"); }
        }

        /// <summary>
        /// Sends markup to js_undo_change as the only argument. With no document the undo step is
        /// dropped without an alert.
        /// </summary>
        public void doUndo([In][MarshalAs(UnmanagedType.LPWStr)]string markup)
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_undo_change",
                    new object[] {markup });

                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Calls js_disable_store_in_database with no arguments. Like the other page calls, it is
        /// skipped when no document is loaded.
        /// </summary>
        public void disabledDatabase()
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_disable_store_in_database");
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Calls js_disable_attach_to_mail with no arguments, with the same skip and alert
        /// behaviour as disabledDatabase.
        /// </summary>
        public void disabledMailNotif()
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_disable_attach_to_mail");
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// Asks the page to redraw through js_refresh_editor, which takes no arguments.
        /// </summary>
        public void refreshEditor()
        {
            try
            {
                if (_webBrowserfb.Document != null)
                {
                    _webBrowserfb.Document.InvokeScript("js_refresh_editor");
                }
            }
            catch { _mainWindow.displayScriptAlert(); }

        }

        /// <summary>
        /// flags is passed on as a raw int. Any meaning of its bits, and what to do with action
        /// afterwards, is decided by showErrorsAndWarningAlert.
        /// </summary>
        public void displayErrorsAndWarningAlert(int flags, WinAfterSave action)
        {
            try
            {
                _mainWindow.showErrorsAndWarningAlert(flags, action);
            }
            catch { Console.WriteLine("displayErrorsAndWarningAlert"); }

        }

        public void thereisChanges(bool isthere)
        {
            Console.WriteLine("thereisChanges");
        }

        /// <summary>
        /// Returns a static string from FormBuilderSVN.FB_SVN_DATA and touches no window, so it
        /// works even before setInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public string getBuildVersion()
        {
            return FormBuilderSVN.FB_SVN_DATA.FB_SVN_REV_STR;
        }

        /// <summary>
        /// result and sites are passed straight to manageAccountResult, which interprets both.
        /// </summary>
        public void applyAccountResult(int result, [In][MarshalAs(UnmanagedType.LPWStr)]string sites)
        {
            try
            {
                _mainWindow.manageAccountResult(result, sites);
            }
            catch { Console.WriteLine("applyAccountResult"); }
        }

        /// <summary>
        /// startTransfer, setMessageProgress, setNotification, finishedProgress and
        /// confirmReplaceForm all act on _sdriveTransferWindow. This one calls resertWindowState.
        /// If that window was never supplied, each of them logs its name and does nothing else.
        /// </summary>
        public void startTransfer()
        {
            try
            {
                _sdriveTransferWindow.resertWindowState();
            }
            catch { Console.WriteLine("startTransfer"); }
        }

        /// <summary>
        /// success is forwarded to setTransferCompleted.
        /// </summary>
        public void finishedProgress(bool success)
        {
            try
            {
                _sdriveTransferWindow.setTransferCompleted(success);
            }
            catch { Console.WriteLine("finishedProgress"); }
        }

        /// <summary>
        /// Replaces the progress text through updateProgressMessage. setNotification goes through
        /// addNotificationMessage instead.
        /// </summary>
        public void setMessageProgress([In][MarshalAs(UnmanagedType.LPWStr)]string message)
        {
            try
            {
                _sdriveTransferWindow.updateProgressMessage(message);
            }
            catch { Console.WriteLine("setMessageProgress"); }
        }

        /// <summary>
        /// Passes each notification to addNotificationMessage, one call per message from the native
        /// side.
        /// </summary>
        public void setNotification([In][MarshalAs(UnmanagedType.LPWStr)]string notification)
        {
            try
            {
                _sdriveTransferWindow.addNotificationMessage(notification);
            }
            catch { Console.WriteLine("setNotification"); }
        }

        /// <summary>
        /// Asks the main window to update its theme browser's selection. No argument arrives, so
        /// the main window works out the selection itself.
        /// </summary>
        public void updateThemeBrowserSelectedTheme() {
            try {
                _mainWindow.updateThemeBrowserSelectedTheme();
            } catch { Console.WriteLine("updateThemeBrowserSelectedTheme"); }
        }

        /// <summary>
        /// Asks the transfer window, not the main window, to show the replace-form confirmation.
        /// </summary>
        public void confirmReplaceForm() {
            try {
                _sdriveTransferWindow.showConfirmReplaceForm();
            } catch { Console.WriteLine("confirmReplaceForm"); }
        }

        /// <summary>
        /// Shows the main window's maximum-forms message; the misspelt names are used as they stand
        /// on both sides.
        /// </summary>
        public void diplayMaximunFormsForSlugReached() {
            try {
                _mainWindow.showMaximunFormsForSlugReached();
            } catch { Console.WriteLine("diplayMaximunFormsForSlugReached");}
        }

        /// <summary>
        /// Adds one template entry with its path, tooltip and payment flag to the main window's
        /// templates menu.
        /// </summary>
        public void templateToTemplatesMenu([In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string tooltip, bool isPaymentTemplate){
            try
            {
                _mainWindow.addTemplateToTemplatesMenu(path, tooltip, isPaymentTemplate);
            }
            catch { Console.WriteLine("templateToTemplatesMenu"); }
        }

        /// <summary>
        /// This and the next three handlers reach through _mainWindow.fsettings. If the settings
        /// object is null, they log their name and do nothing.
        /// </summary>
        public void clearREDTemplates(bool isNotification)
        {
            try
            {
                _mainWindow.fsettings.clearREDTemplates(isNotification);
            }
            catch { Console.WriteLine("clearREDTemplates"); }
        }

        /// <summary>
        /// Forwards key, path, tooltip and isNotification, in that order, to
        /// fsettings.redTemplateToSettings.
        /// </summary>
        public void redTemplateToSettings([In][MarshalAs(UnmanagedType.LPWStr)]string key, [In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string tooltip, bool isNotification)
        {
            try
            {
                _mainWindow.fsettings.redTemplateToSettings(key, path, tooltip, isNotification);
            }
            catch { Console.WriteLine("redTemplateToSettings"); }
        }

        /// <summary>
        /// isNotification is passed on to fsettings.displayImportEmail.
        /// </summary>
        public void displayImportEmail(bool isNotification)
        {
            try
            {
                _mainWindow.fsettings.displayImportEmail(isNotification);
            }
            catch { Console.WriteLine("displayImportEmail"); }
        }

        /// <summary>
        /// All four arguments go to fsettings.setEmailTemplate in the same order they arrive.
        /// </summary>
        public void setEmailTemplate([In][MarshalAs(UnmanagedType.LPWStr)]string key, [In][MarshalAs(UnmanagedType.LPWStr)]string path, bool isFromRED, bool isNotification)
        {
            try
            {
                _mainWindow.fsettings.setEmailTemplate(key, path, isFromRED, isNotification);
            }
            catch { Console.WriteLine("setEmailTemplate"); }
        }

        #endregion
        #endregion

        #region callbacks & delegates methods
        /// <summary>
        /// Each delegate mirrors its handler's signature. With no UnmanagedFunctionPointer
        /// attribute, the pointer uses the platform default calling convention (stdcall on 32-bit
        /// Windows), which the native side must match. LPWStr parameters arrive as null-terminated
        /// UTF-16 pointers converted to managed strings.
        /// </summary>
        public delegate void Callback_setUrlToTempDir([In][MarshalAs(UnmanagedType.LPWStr)]string sFilePath);
        public delegate void Callback_displayOpenProject();
        public delegate void Callback_setWinTitle([In][MarshalAs(UnmanagedType.LPWStr)]string sWinTitle);
        public delegate void Callback_displaySaveProject([In][MarshalAs(UnmanagedType.LPWStr)]string defaultName, WinAfterSave after);
        public delegate void Callback_applyTheme([In][MarshalAs(UnmanagedType.LPWStr)]string theme, [In][MarshalAs(UnmanagedType.LPWStr)]string jsPluginsList, [In][MarshalAs(UnmanagedType.LPWStr)]string cssPluginsList);
        public delegate void Callback_displayOpenTheme();
        public delegate void Callback_displayOpenThemeNotFound([In][MarshalAs(UnmanagedType.LPWStr)]string themepath);
        /// <summary>
        /// For a string return marshalled as LPWStr, the marshaler copies the result into memory
        /// allocated with CoTaskMemAlloc. The native caller then owns that memory and must release
        /// it with CoTaskMemFree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getHtml();
        public delegate void Callback_setHtml([In][MarshalAs(UnmanagedType.LPWStr)]string html);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getCounters();
        public delegate void Callback_setCounters([In][MarshalAs(UnmanagedType.LPWStr)]string counters);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getHtmlForPreview();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getHtmlForPublish([In][MarshalAs(UnmanagedType.LPWStr)]string actionUrl, [In][MarshalAs(UnmanagedType.LPWStr)]string typeAction);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getHeadForPublish();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getExampleForPublish([In][MarshalAs(UnmanagedType.LPWStr)]string actionUrl, [In][MarshalAs(UnmanagedType.LPWStr)]string typeAction);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getEmbeddedCode([In][MarshalAs(UnmanagedType.LPWStr)]string actionUrl);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getManualIFrameCode();
        public delegate void Callback_displayDirForExport(WinAfterSave after);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getValidation();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getImagesApplied();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getFieldsType([In][MarshalAs(UnmanagedType.LPWStr)]string type);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getSubscribeElements();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getColorboxHeader([In][MarshalAs(UnmanagedType.LPWStr)]string url);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getColorboxBody([In][MarshalAs(UnmanagedType.LPWStr)]string url);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_createMailchimpFields([In][MarshalAs(UnmanagedType.LPWStr)]string data);
        public delegate void Callback_setValidation([In][MarshalAs(UnmanagedType.LPWStr)]string validation);
        public delegate void Callback_setPaymentsRules([In][MarshalAs(UnmanagedType.LPWStr)]string paymentRules);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getValidationForClient();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getValidationForServer();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getPaymentsRules();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getPaymentsRulesForServer();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getConditionalRulesForServer();
        public delegate void Callback_projectToRecentsMenu([In][MarshalAs(UnmanagedType.LPWStr)]string sname, int id);
        public delegate void Callback_cleanRecentsMenu();
        public delegate void Callback_displayColorboxExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string head, [In][MarshalAs(UnmanagedType.LPWStr)]string path, WinExportType exportType);
        public delegate void Callback_displayManualIFrameExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string projectName);
        public delegate void Callback_displayAutomatedExportWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string head, [In][MarshalAs(UnmanagedType.LPWStr)]string path);
        public delegate void Callback_displaySDrivePublishWin([In][MarshalAs(UnmanagedType.LPWStr)]string html, [In][MarshalAs(UnmanagedType.LPWStr)]string url);
        /// <summary>
        /// A bool parameter without MarshalAs is marshalled as a four-byte Win32 BOOL, so native
        /// code must pass a BOOL-sized value.
        /// </summary>
        public delegate void Callback_displaySaveBeforeManualExport(bool bAlreadySaved);
        public delegate void Callback_displaySaveBeforeManualIFrameExport(bool bAlreadySaved);
        public delegate void Callback_displaySaveBeforeAutomatedExport(bool bAlreadySaved);
        public delegate void Callback_displaySaveBeforeSDrivePublish(bool bAlreadySaved);
        public delegate void Callback_displayResponsiveAlert();
        public delegate void Callback_displayAlertPreview([In][MarshalAs(UnmanagedType.LPWStr)]string pathToExe);
        public delegate void Callback_exit();
        public delegate void Callback_sendToDock();
        public delegate void Callback_displayNotExistsProject();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getPathFromDrag();
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getFilenameFromDrag();
        /// <summary>
        /// A plain int return needs no marshalling attribute and is passed back by value.
        /// </summary>
        public delegate int Callback_getIdProject();
        public delegate void Callback_displayAlert([In][MarshalAs(UnmanagedType.LPWStr)]string message);
        public delegate void Callback_displayNewsLetterMessage([In][MarshalAs(UnmanagedType.LPWStr)]string title, [In][MarshalAs(UnmanagedType.LPWStr)]string message, bool isForFields);
        public delegate void Callback_revertUndoBeforeSave();
        public delegate void Callback_doUndo([In][MarshalAs(UnmanagedType.LPWStr)]string markup);
        public delegate void Callback_disabledDatabase();
        public delegate void Callback_disabledMailNotif();
        public delegate void Callback_refreshEditor();
        /// <summary>
        /// The delegate type carries the extra _cb in its name, and both the constructor and the
        /// static field below refer to it by that exact name.
        /// </summary>
        public delegate void Callback__cbdisplayErrorsAndWarningAlert(int flags, WinAfterSave action);
        public delegate void Callback_thereisChanges(bool isthere);
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getBuildVersion();
        public delegate void Callback_applyAccountResult(int result, [In][MarshalAs(UnmanagedType.LPWStr)]string sites);
        public delegate void Callback_startTransfer();
        public delegate void Callback_finishedProgress(bool success);
        public delegate void Callback_setMessageProgress([In][MarshalAs(UnmanagedType.LPWStr)]string message);
        public delegate void Callback_setNotification([In][MarshalAs(UnmanagedType.LPWStr)]string notification);
        public delegate void Callback_updateThemeBrowserSelectedTheme();
        public delegate void Callback_confirmReplaceForm();
        public delegate void Callback_diplayMaximunFormsForSlugReached();
        public delegate void Callback_templateToTemplatesMenu([In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string tooltip, bool isPaymentTemplate);
        public delegate void Callback_clearREDTemplates(bool isNotification);
        public delegate void Callback_redTemplateToSettings([In][MarshalAs(UnmanagedType.LPWStr)]string key, [In][MarshalAs(UnmanagedType.LPWStr)]string path, [In][MarshalAs(UnmanagedType.LPWStr)]string tooltip, bool isNotification);
        public delegate void Callback_displayImportEmail(bool isNotification);
        public delegate void Callback_setEmailTemplate([In][MarshalAs(UnmanagedType.LPWStr)]string key, [In][MarshalAs(UnmanagedType.LPWStr)]string path, bool isFromRED, bool isNotification);

        /// <summary>
        /// The static fields keep each delegate reachable, since the garbage collector does not
        /// track the raw pointers held by native code. Because they are static, a second
        /// GuiServices instance replaces every delegate and registers pointers bound to the new
        /// instance.
        /// </summary>
        public static Callback_setUrlToTempDir _cbsetUrlToTempDir = null;
        public static Callback_displayOpenProject _cbdisplayOpenProject = null;
        public static Callback_setWinTitle _cbsetWinTitle = null;
        public static Callback_displaySaveProject _cbdisplaySaveProject = null;
        public static Callback_applyTheme _cbapplyTheme = null;
        public static Callback_displayOpenTheme _cbdisplayOpenTheme = null;
        public static Callback_displayOpenThemeNotFound _cbdisplayOpenThemeNotFound = null;
        public static Callback_getHtml _cbgetHtml = null;
        public static Callback_setHtml _cbsetHtml = null;
        public static Callback_getCounters _cbgetCounters = null;
        public static Callback_setCounters _cbsetCounters = null;
        public static Callback_getHtmlForPreview _cbgetHtmlForPreview = null;
        public static Callback_getHtmlForPublish _cbgetHtmlForPublish = null;
        public static Callback_getHeadForPublish _cbgetHeadForPublish = null;
        public static Callback_getExampleForPublish _cbgetExampleForPublish = null;
        public static Callback_getEmbeddedCode _cbgetEmbeddedCode = null;
        public static Callback_getManualIFrameCode _cbgetManualIFrameCode = null;
        public static Callback_displayDirForExport _cbdisplayDirForExport = null;
        public static Callback_getValidation _cbgetValidation = null;
        public static Callback_getImagesApplied _cbgetImagesApplied = null;
        public static Callback_getFieldsType _cbgetFieldsType = null;
        public static Callback_getSubscribeElements _cbgetSubscribeElements = null;
        public static Callback_getColorboxHeader _cbgetColorboxHeader = null;
        public static Callback_getColorboxBody _cbgetColorboxBody = null;
        public static Callback_createMailchimpFields _cbcreateMailchimpFields = null;
        public static Callback_setValidation _cbsetValidation = null;
        public static Callback_setPaymentsRules _cbsetPaymentsRules = null;
        public static Callback_getValidationForClient _cbgetValidationForClient = null;
        public static Callback_getValidationForServer _cbgetValidationForServer = null;
        public static Callback_getPaymentsRules _cbgetPaymentsRules = null;
        public static Callback_getPaymentsRulesForServer _cbgetPaymentsRulesForServer = null;
        public static Callback_getConditionalRulesForServer _cbgetConditionalRulesForServer = null;
        public static Callback_projectToRecentsMenu _cbprojectToRecentsMenu = null;
        public static Callback_cleanRecentsMenu _cbcleanRecentsMenu = null;
        public static Callback_displayColorboxExportWin _cbdisplayColorboxExportWin = null;
        public static Callback_displayManualIFrameExportWin _cbdisplayManualIFrameExportWin = null;
        public static Callback_displayAutomatedExportWin _cbdisplayAutomatedExportWin = null;
        public static Callback_displaySDrivePublishWin _cbdisplaySDrivePublishWin = null;
        public static Callback_displaySaveBeforeManualExport _cbdisplaySaveBeforeManualExport = null;
        public static Callback_displaySaveBeforeManualIFrameExport _cbdisplaySaveBeforeManualIFrameExport = null;
        public static Callback_displaySaveBeforeAutomatedExport _cbdisplaySaveBeforeAutomatedExport = null;
        public static Callback_displaySaveBeforeSDrivePublish _cbdisplaySaveBeforeSDrivePublish = null;
        public static Callback_displayResponsiveAlert _cbdisplayResponsiveAlert = null;
        public static Callback_displayAlertPreview _cbdisplayAlertPreview = null;
        public static Callback_exit _cbexit = null;
        public static Callback_sendToDock _cbsendToDock = null;
        public static Callback_displayNotExistsProject _cbdisplayNotExistsProject = null;
        public static Callback_getPathFromDrag _cbgetPathFromDrag = null;
        public static Callback_getFilenameFromDrag _cbgetFilenameFromDrag = null;
        public static Callback_getIdProject _cbgetIdProject = null;
        public static Callback_displayAlert _cbdisplayAlert = null;
        public static Callback_displayNewsLetterMessage _cbdisplayNewsLetterMessage = null;
        public static Callback_revertUndoBeforeSave _cbrevertUndoBeforeSave = null;
        public static Callback_doUndo _cbdoUndo = null;
        public static Callback_disabledDatabase _cbdisabledDatabase = null;
        public static Callback_disabledMailNotif _cbdisabledMailNotif = null;
        public static Callback_refreshEditor _cbrefreshEditor = null;
        public static Callback__cbdisplayErrorsAndWarningAlert _cbdisplayErrorsAndWarningAlert = null;
        public static Callback_thereisChanges _cbthereisChanges = null;
        public static Callback_getBuildVersion _cbgetBuildVersion = null;
        public static Callback_applyAccountResult _cbapplyAccountResult = null;
        public static Callback_startTransfer _cbstartTransfer = null;
        public static Callback_finishedProgress _cbfinishedProgress = null;
        public static Callback_setMessageProgress _cbsetMessageProgress = null;
        public static Callback_setNotification _cbsetNotification = null;
        public static Callback_updateThemeBrowserSelectedTheme _cbupdateThemeBrowserSelectedTheme = null;
        public static Callback_confirmReplaceForm _cbconfirmReplaceForm = null;
        public static Callback_diplayMaximunFormsForSlugReached _cbdiplayMaximunFormsForSlugReached = null;
        public static Callback_templateToTemplatesMenu _cbtemplateToTemplatesMenu = null;
        public static Callback_clearREDTemplates _cbclearREDTemplates = null;
        public static Callback_redTemplateToSettings _cbredTemplateToSettings = null;
        public static Callback_displayImportEmail _cbdisplayImportEmail = null;
        public static Callback_setEmailTemplate _cbsetEmailTemplate = null;
        #endregion

    }
}
