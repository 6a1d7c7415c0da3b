/*
 * Asks before an undo that goes past the last save; only Don't Undo and Undo show, under the
 * caller's title.
 */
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
            answerByButtons();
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
            this.buttonRightAction.Text = "Undo";
            this.Name = "FormUndoMessage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
