/*
 * Builds the about dialog from the shared message form. The title, the bold application name and a
 * version-and-build line all come from the project manager, with localized labels. Only the
 * right-hand button stays visible, and it closes the window.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>About: the application's name, version and build.</summary>
    public class FormSplash : FormBuilderMessageBasic
    {
        public FormSplash(ProjectManagerWrapper pm)
        {
            // Runs first because it hides the unused controls and wires the close handler; the
            // texts below then fill the remaining labels.
            InitializeComponent();
            this.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.aboutTitleWrapper) + " " + pm.applicationName();
            this.labelMesssageBold.Text = pm.applicationName();
            // Gives one line made of the localized version label, the product version, three
            // spaces, the localized build label and the revision string.
            this.labelMessageNoBold.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.splashVersionWrapper) + " " + Application.ProductVersion
                + "   " + pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.splashBuildWrapper) + " " + FormBuilderSVN.FB_SVN_DATA.FB_SVN_REV_STR;
            this.buttonRightAction.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.closeButtonWrapper);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Visible = false;
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormSplash";
            this.ResumeLayout(false);
        }
        #endregion

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
