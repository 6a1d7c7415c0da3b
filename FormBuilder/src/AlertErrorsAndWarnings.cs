/*
 * Builds a warning dialog that lists what an export or publish lacks, then resizes itself to fit
 * the list. Each set bit in the flags adds one localized line. The title and heading come from the
 * project manager's localized strings. The heading depends on whether the action after saving is a
 * publish. Answers go through the shared answerByButtons, so the owner reads 1, 2 or 3 once the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SdrCore;

namespace FormBuilder
{
    /// <summary>
    /// Lists what the form settings miss for an export or publish (FbConstants' flags): Continue (3)
    /// opens the settings, Skip (1) goes on, Cancel (2) stops (ErrorsAndWarningMessage).
    /// </summary>
    public class AlertErrorsAndWarnings : FormBuilderMessageBasic
    {
        /// <summary>
        /// The bits are tested in a fixed order, so the lines always appear in that order whatever
        /// the flags hold. The action only chooses the heading: THEN_SDRIVE_PUBLISH gives the
        /// publish text, and any other value gives the export text.
        /// </summary>
        public AlertErrorsAndWarnings(int flags, WinAfterSave action, ProjectManagerWrapper pm)
        {
            InitializeComponent();
            answerByButtons();
            this.Text = pm.applicationName() + " - " + pm.getLocalizedString(LocalizationStringsCodesWrapper.warningTitleWrapper);
            this.labelMesssageBold.Text = pm.getLocalizedString(action == WinAfterSave.THEN_SDRIVE_PUBLISH ?
                LocalizationStringsCodesWrapper.errorsWarningsPublishWrapper : LocalizationStringsCodesWrapper.errorsWarningsExportWrapper);
            List<string> lines = new List<string>();
            uint f = (uint)flags;
            if ((f & FbConstants.ERROR_NO_SLUG_SELECTED) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.formNotPickedAddressWrapper));
            if ((f & FbConstants.ERROR_NOTIFICACION_INCOMPLETE) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorNotificationWrapper));
            if ((f & FbConstants.ERROR_AUTORESPONSE_INCOMPLETE) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorAutoresponseWrapper));
            if ((f & FbConstants.ERROR_MYSQL_INCOMPLETE) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorMySQLIncompleteWrapper));
            if ((f & FbConstants.WARNING_MYSQL_SELECTED) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorDataMySQLWrapper));
            if ((f & FbConstants.WARNING_SAVE_TO_FILE_SELECTED) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorDataTextFileWrapper));
            if ((f & FbConstants.WARNING_NO_SETTINGS_PRESENT) != 0) lines.Add(pm.getLocalizedString(LocalizationStringsCodesWrapper.preferencesErrorDataNoPresentWrapper));
            // The bold label is fixed at 40 pixels from its top of 12, so it ends at 52, just
            // above the plain label at 54. The base OnLoad still grows either label if its wrapped
            // text needs more height.
            this.labelMesssageBold.Height = 40;
            this.labelMessageNoBold.Text = string.Join("\n", lines);
            // Each line gets 16 pixels, with at least one row. For example, three set bits give
            // 48, and the list ends at 54 + 48 = 102. With no bits set, the label keeps one empty
            // row.
            this.labelMessageNoBold.Height = 16 * Math.Max(1, lines.Count);
            // The window ends 45 pixels under the list, which leaves room for the buttons placed
            // 10 pixels below it. In the three-bit example the height is 147 and the buttons' top
            // is 112.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.labelMessageNoBold.Bottom + 45);
            this.buttonLeftAction.Top = this.buttonMiddleAction.Top = this.buttonRightAction.Top = this.labelMessageNoBold.Bottom + 10;
            this.buttonMiddleAction.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.cancelButtonWrapper);
            // Errors must be fixed: Skip is offered only for warnings alone.
            this.buttonLeftAction.Visible = (f & 0xF) == 0;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Text = "Skip";
            this.buttonRightAction.Text = "Continue";
            this.Name = "AlertErrorsAndWarnings";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
