/*
 * Asks what to do when a project's theme path is missing, offering a new project, cancel or the
 * default theme.
 */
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
            answerByButtons();
            this.Text = "Theme not found";
            // Set after InitializeComponent, which blanks this label, so the missing path is what
            // shows.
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
            this.buttonMiddleAction.Text = "Cancel";
            this.buttonRightAction.Text = "Use Default";
            this.Name = "FormThemeNotFound";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
