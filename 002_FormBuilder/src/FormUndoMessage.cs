using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class FormUndoMessage : FormBuilderMessageBasic
    {
        public FormUndoMessage(string sTitle)
        {
            InitializeComponent();
            this.Text = sTitle;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "Undoing this change goes back past the last save.";
            this.labelMessageNoBold.Text = "Do you want to undo it anyway?";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Visible = false;
            this.buttonMiddleAction.Text = "Don't Undo";
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            this.buttonRightAction.Text = "Undo";
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormUndoMessage";
            this.Shown += new System.EventHandler(this.FormUndoMessage_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void FormUndoMessage_Shown(object sender, EventArgs e)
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
