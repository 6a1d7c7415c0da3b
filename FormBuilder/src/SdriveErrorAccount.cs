/*
 * Shows one of three account errors, chosen by the code passed in, with a localized title and
 * texts. The left button opens a stored web page and then closes; the right one just closes. The
 * page to open is fixed in the constructor, so the left handler depends on its switch having run.
 */
using System;
using System.Windows.Forms;
using SdrCore;

namespace FormBuilder
{
    /// <summary>
    /// An S-Drive account problem: -1 no forms available, -2 wrong account, -3 no connection; the
    /// left button opens the account or dashboard page.
    /// </summary>
    public class SdriveErrorAccount : FormBuilderMessageBasic
    {
        /// <summary>
        /// Page for the left button; it stays unset in the default case, where that button is
        /// hidden.
        /// </summary>
        private string _link;

        public SdriveErrorAccount(int code, string sUrl, ProjectManagerWrapper pm)
        {
            InitializeComponent();
            // Both button labels are set for every case; the switch below only changes the title
            // and the messages, and in the default case it hides the left button.
            this.buttonRightAction.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.okButtonWrapper);
            this.buttonLeftAction.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveTakeMeWrapper);
            switch (code)
            {
                case FbConstants.NO_FORMS_AVAILABLES:
                    this.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.formNotAvailableTitleWrapper);
                    this.labelMesssageBold.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.formNotAvailableWrapper);
                    // A page passed by the caller wins; an empty string falls back to the
                    // dashboard path constant.
                    _link = sUrl != "" ? sUrl : FbConstants.BRIMETIX_SDRIVE_DASHBOARD_PATH;
                    break;
                case FbConstants.WRONG_ACCOUNT_INFO:
                    this.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveWrongAccountTitleWrapper);
                    this.labelMesssageBold.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveWrongAccountInfoWrapper);
                    this.labelMessageNoBold.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveWrongRecordWrapper);
                    _link = FbConstants.BRIMETIX_SDRIVE_ACCOUNT_PATH;
                    break;
                // Any code other than the two named ones ends here, not only the connection code.
                default:
                    this.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveCouldNotConnectTitleWrapper);
                    this.labelMesssageBold.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveCouldNotConnectWrapper);
                    this.labelMessageNoBold.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.sdriveCheckInternetWrapper);
                    this.buttonLeftAction.Visible = false;
                    break;
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonMiddleAction.Visible = false;
            this.buttonLeftAction.Click += new System.EventHandler(this.buttonLeftAction_Click);
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "SdriveErrorAccount";
            this.ResumeLayout(false);
        }
        #endregion

        private void buttonLeftAction_Click(object sender, EventArgs e)
        {
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(_link);
            this.Close();
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
