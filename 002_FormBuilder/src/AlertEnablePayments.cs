using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class AlertEnablePayments : FormBuilderMessageBasic
    {
        public AlertEnablePayments()
        {
            InitializeComponent();
            this.Text = "Payments";
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "Payments are not enabled.";
            this.labelMessageNoBold.Text = "Enable them in the Payments tab of the settings.";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            this.buttonRightAction.Text = "Continue";
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "AlertEnablePayments";
            this.Shown += new System.EventHandler(this.AlertEnablePayments_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void AlertEnablePayments_Shown(object sender, EventArgs e)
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
