/*
 * A yes/no dialog offering to patch a registry problem, with fixed English texts set in
 * InitializeComponent. The constructor ties the right button to No and the middle button to Yes,
 * so a modal caller reads the choice from the dialog result. The left button opens a help article
 * and leaves the dialog open. showAdminNote reveals a label about administrator privileges, which
 * is hidden by default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace FormBuilder.gui
{
	/// <summary>
	/// Summary description for FormMimeTypeAlert.
	/// </summary>
	public class FormMimeTypeAlert : FormBuilder.FormBuilderMessageBasic
	{
		private System.ComponentModel.IContainer components;
        private Label label_admin;
     
		public FormMimeTypeAlert()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      //Right button answers No, middle button answers Yes
      this.buttonRightAction.DialogResult = DialogResult.No;
      // A click sets the form's DialogResult to the button's value, so the Close calls in the
      // click handlers end the dialog with Yes or No rather than Cancel.
      this.buttonMiddleAction.DialogResult = DialogResult.Yes;
		}

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

		#region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.label_admin = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFormBuilder
            // 
            this.pictureBoxFormBuilder.Location = new System.Drawing.Point(12, 9);
            // 
            // labelMesssageBold
            // 
            this.labelMesssageBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMesssageBold.Location = new System.Drawing.Point(83, 9);
            this.labelMesssageBold.Text = "We have detected an error in your system registry that needs to be corrected for " +
    "Form Builder to function correctly. We can automatically correct this for you by" +
    " applying a patch to your registry.";
            // 
            // labelMessageNoBold
            // 
            this.labelMessageNoBold.Location = new System.Drawing.Point(84, 54);
            this.labelMessageNoBold.Size = new System.Drawing.Size(372, 20);
            this.labelMessageNoBold.Text = "Do you want to continue?";
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.Location = new System.Drawing.Point(12, 94);
            this.checkBoxDoNotShowAgain.Visible = false;
            // 
            // buttonLeftAction
            // 
            this.buttonLeftAction.Location = new System.Drawing.Point(201, 90);
            this.buttonLeftAction.Text = "Learn More";
            this.buttonLeftAction.Click += new System.EventHandler(this.learnAction_Click);
            // 
            // buttonMiddleAction
            // 
            this.buttonMiddleAction.Location = new System.Drawing.Point(291, 90);
            this.buttonMiddleAction.Text = "Yes";
            this.buttonMiddleAction.Click += new System.EventHandler(this.yesAction_Click);
            // 
            // buttonRightAction
            // 
            this.buttonRightAction.Location = new System.Drawing.Point(381, 90);
            this.buttonRightAction.Text = "No";
            this.buttonRightAction.Click += new System.EventHandler(this.noAction_Click);
            // 
            // label_admin
            // 
            this.label_admin.AutoSize = true;
            this.label_admin.Location = new System.Drawing.Point(84, 74);
            this.label_admin.Name = "label_admin";
            this.label_admin.Size = new System.Drawing.Size(322, 13);
            this.label_admin.TabIndex = 7;
            this.label_admin.Text = "Note: You might need Administrator privileges in order to run the fix.";
            this.label_admin.Visible = false;
            // 
            // FormMimeTypeAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(468, 125);
            this.Controls.Add(this.label_admin);
            this.Name = "FormMimeTypeAlert";
            this.Controls.SetChildIndex(this.buttonLeftAction, 0);
            this.Controls.SetChildIndex(this.checkBoxDoNotShowAgain, 0);
            this.Controls.SetChildIndex(this.buttonMiddleAction, 0);
            this.Controls.SetChildIndex(this.buttonRightAction, 0);
            this.Controls.SetChildIndex(this.label_admin, 0);
            this.Controls.SetChildIndex(this.labelMessageNoBold, 0);
            this.Controls.SetChildIndex(this.pictureBoxFormBuilder, 0);
            this.Controls.SetChildIndex(this.labelMesssageBold, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    #endregion

        /// <summary>
        /// Shows the hidden administrator note. It should be called before the dialog is displayed.
        /// </summary>
        public void showAdminNote()
        {
            label_admin.Show();
        }

        #region private methods

        private void yesAction_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void noAction_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the help article in the default program and does not close the dialog or set a
        /// result.
        /// </summary>
        private void learnAction_Click(object sender, System.EventArgs e)
        {
            string sHelpLink = "http://www.formhelp.example/help/articles/1115/";
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(sHelpLink);
        }

        #endregion
  }
}
