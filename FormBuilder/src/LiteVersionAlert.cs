/*
 * Tells the user a feature is missing from this edition, under the caller's title, with a single
 * OK button on the right.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class LiteVersionAlert : FormBuilderMessageBasic
    {
        public LiteVersionAlert(string sTitle)
        {
            InitializeComponent();
            answerByButtons();
            this.Text = sTitle;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "This feature is not available in this edition.";
            this.labelMessageNoBold.Text = "";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Visible = false;
            this.buttonRightAction.Text = "OK";
            this.Name = "LiteVersionAlert";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
