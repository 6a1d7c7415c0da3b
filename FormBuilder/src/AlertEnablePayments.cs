/*
 * Tells the user that payments need an add-on and offers Cancel in the middle (answer 2) or
 * Continue on the right (answer 3). The left button is hidden, so answer 1 never comes.
 */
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
            answerByButtons();
            this.Text = "Payments";
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "Payments need an add-on.";
            this.labelMessageNoBold.Text = "Taking payments with a form needs the payments add-on, which is not enabled.";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonRightAction.Text = "Continue";
            this.Name = "AlertEnablePayments";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
