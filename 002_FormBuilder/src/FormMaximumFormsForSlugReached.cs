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
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormMaximumFormsForSlugReached";
            this.Shown += new System.EventHandler(this.FormMaximumFormsForSlugReached_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void FormMaximumFormsForSlugReached_Shown(object sender, EventArgs e)
        {
            FormMain parentForm = this.Owner as FormMain;
            if (parentForm != null)
            {
                parentForm.setLastResponseValue(2);
            }
            this.buttonRightAction.Focus();
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            answer(3);
        }
    }
}
