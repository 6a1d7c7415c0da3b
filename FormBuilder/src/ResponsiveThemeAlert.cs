/*
 * Explains responsive themes in a one-button dialog. OK closes it, and each click of the check box
 * writes the show setting at once.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>Tells about responsive themes; its check box turns the alert off.</summary>
    public class ResponsiveThemeAlert : FormBuilderMessageBasic
    {
        private ProjectManagerWrapper _projectManager;

        public ResponsiveThemeAlert(ProjectManagerWrapper pm)
        {
            // Kept so the check box handler can reach the settings after the constructor returns.
            _projectManager = pm;
            InitializeComponent();
            this.Text = pm.applicationName();
            this.buttonRightAction.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.okButtonWrapper);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "This is a responsive theme.";
            this.labelMessageNoBold.Text = "The form adapts its layout to the width of the screen it is shown on.";
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Visible = false;
            this.checkBoxDoNotShowAgain.Click += new System.EventHandler(this.checkBoxDoNotShowAgain_Click);
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "ResponsiveThemeAlert";
            this.ResumeLayout(false);
        }
        #endregion

        private void checkBoxDoNotShowAgain_Click(object sender, EventArgs e)
        {
            // Checked is already toggled when Click runs, so a ticked box stores false and
            // unticking it again before closing stores true.
            _projectManager.settingsAdapter().setShowResponsiveTheme(!checkBoxDoNotShowAgain.Checked);
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
