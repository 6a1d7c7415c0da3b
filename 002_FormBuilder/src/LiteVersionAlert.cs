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
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "LiteVersionAlert";
            this.Shown += new System.EventHandler(this.LiteVersionAlert_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void LiteVersionAlert_Shown(object sender, EventArgs e)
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
