using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class FormPreviewMessage : FormBuilderMessageBasic
    {
        public FormPreviewMessage(string sTitle)
        {
            InitializeComponent();
            this.Text = sTitle;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "The form will be opened in your browser.";
            this.labelMessageNoBold.Text = "Submissions are not processed in the preview.";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            this.buttonRightAction.Text = "Preview";
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormPreviewMessage";
            this.Shown += new System.EventHandler(this.FormPreviewMessage_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void FormPreviewMessage_Shown(object sender, EventArgs e)
        {
            FormMain parentForm = this.Owner as FormMain;
            if (parentForm != null)
            {
                parentForm.setLastResponseValue(2);
            }
            this.buttonRightAction.Focus();
        }

        private void buttonMiddleAction_Click(object sender, EventArgs e)
        {
            answer(2);
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            answer(3);
        }
    }
}
