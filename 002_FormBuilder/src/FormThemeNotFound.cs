using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Answers through FormMain.setLastResponseValue: 1 left, 2 middle (also on close), 3 right.
    /// </summary>
    public class FormThemeNotFound : FormBuilderMessageBasic
    {
        public FormThemeNotFound(string themepath)
        {
            InitializeComponent();
            this.Text = "Theme not found";
            this.labelMessageNoBold.Text = themepath;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelMesssageBold.Text = "The theme of this project was not found.";
            this.labelMessageNoBold.Text = "";
            this.checkBoxDoNotShowAgain.Visible = false;
            this.buttonLeftAction.Text = "New Project";
            this.buttonLeftAction.Click += new System.EventHandler(this.buttonLeftAction_Click);
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            this.buttonRightAction.Text = "Use Default";
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            this.Name = "FormThemeNotFound";
            this.Shown += new System.EventHandler(this.FormThemeNotFound_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void FormThemeNotFound_Shown(object sender, EventArgs e)
        {
            FormMain parentForm = this.Owner as FormMain;
            if (parentForm != null)
            {
                parentForm.setLastResponseValue(2);
            }
            this.buttonRightAction.Focus();
        }

        private void buttonLeftAction_Click(object sender, EventArgs e)
        {
            answer(1);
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
