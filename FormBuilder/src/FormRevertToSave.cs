/*
 * Asks before the form reverts to its last saved version. With the left button hidden, the answer
 * is 2 for Cancel or closing, or 3 for Revert.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class FormRevertToSave : FormBuilderMessageBasic
    {
        public FormRevertToSave(string sTitle)
        {
            InitializeComponent();
            answerByButtons();
            this.Text = sTitle;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "Do you want to revert to the last saved version of this form?";
            this.labelMessageNoBold.Text = "Your current changes will be lost.";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonRightAction.Text = "Revert";
            this.Name = "FormRevertToSave";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
