/*
 * Tells the user an address is full and shows only an OK button on the right. Pressing OK records
 * 3 with the owner, while closing the window leaves the default 2.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class FormMaximumFormsForSlugReached : FormBuilderMessageBasic
    {
        public FormMaximumFormsForSlugReached()
        {
            InitializeComponent();
            answerByButtons();
            this.Text = "S-Drive";
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "This address holds its maximum number of forms.";
            this.labelMessageNoBold.Text = "Remove a form from the address or choose another one.";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Visible = false;
            this.buttonRightAction.Text = "OK";
            this.Name = "FormMaximumFormsForSlugReached";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
