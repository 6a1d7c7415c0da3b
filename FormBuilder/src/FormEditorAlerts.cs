/*
 * Shows one editor message in bold with Help and OK buttons. Help opens the stored url in the
 * default program and leaves the alert open, while OK closes it. The dialog does not call
 * answerByButtons, so it reports no answer to its owner.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>An alert from the editor with a link to its help article.</summary>
    public class FormEditorAlerts : FormBuilderMessageBasic
    {
        private string _url;

        public FormEditorAlerts(string message, string url, ProjectManagerWrapper pm)
        {
            // The url is stored as given and only read when Help is pressed.
            _url = url;
            InitializeComponent();
            this.Text = pm.applicationName() + " - " + pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.alertTitleWrapper);
            this.labelMesssageBold.Text = message;
            this.buttonMiddleAction.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.helpButtonWrapper);
            this.buttonRightAction.Text = pm.getLocalizedString(SdrCore.LocalizationStringsCodesWrapper.okButtonWrapper);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMessageNoBold.Visible = false;
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormEditorAlerts";
            this.ResumeLayout(false);
        }
        #endregion

        private void buttonMiddleAction_Click(object sender, EventArgs e)
        {
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(_url);
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
