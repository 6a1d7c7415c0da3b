/*
 * Asks before the form is previewed in the browser. The left button is hidden, so the answer can
 * only be 2 for Cancel or closing, or 3 for Preview.
 */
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
            answerByButtons();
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
            this.buttonRightAction.Text = "Preview";
            this.Name = "FormPreviewMessage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
