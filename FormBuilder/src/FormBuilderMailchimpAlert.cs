/*
 * A warning dialog built on the shared message base form. The constructor takes the window title
 * and button captions from the project manager's localized strings and puts the caller's title and
 * message into the bold and plain labels. It then hides the left button and the checkbox and moves
 * the two remaining buttons just under the plain message. The right button closes the dialog. The
 * middle button opens one of two help articles in the default program, chosen by the isForFields
 * flag given at construction.
 */
using System;
using SdrCore;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

namespace FormBuilder
{
	/// <summary>
	/// Summary description for FormBuilderMailchimpAlert.
	/// </summary>
    public class FormBuilderMailchimpAlert : FormBuilder.FormBuilderMessageBasic
    {

        private ProjectManagerWrapper projectManager;
		/// <summary>
		/// Set by the constructor and read only by the middle-button handler. True picks the fields
		/// help article and false picks the other one.
		/// </summary>
		public bool _isForFields;

        #region Windows Form Designer generated code
        private IContainer components;
        #endregion

        #region PUBLIC_METHODS
		public FormBuilderMailchimpAlert(string sTitle, string sMessage, bool isForFields, ProjectManagerWrapper pm)
		{
			// Runs first so the inherited controls get their resource layout before the captions,
			// visibility and positions below overwrite it.
			InitializeComponent();

            projectManager = pm;

			_isForFields = isForFields;
            // The sTitle argument goes into the bold label, not the title bar, because the title
            // bar always shows the localized warning title.
            this.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpWarningTitleWrapper);
            labelMesssageBold.Text = sTitle;
            labelMessageNoBold.Text = sMessage;

            this.buttonRightAction.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpContinueWithoutWrapper);
            this.buttonMiddleAction.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.mailchimpLearnMoreWrapper);
            this.buttonLeftAction.Hide(); //We don't have a left button in this object.
            this.checkBoxDoNotShowAgain.Hide();

            // Puts the button's top 10 pixels below the bottom of the plain label and keeps its X.
            // For example, a label at Y 40 that is 26 high puts the button at Y 76. The label's
            // height is read after its text has been set above.
            this.buttonRightAction.Location = new System.Drawing.Point(this.buttonRightAction.Location.X, this.labelMessageNoBold.Location.Y+this.labelMessageNoBold.Height+10);
            this.buttonMiddleAction.Location = new System.Drawing.Point(this.buttonMiddleAction.Location.X, this.labelMessageNoBold.Location.Y + this.labelMessageNoBold.Height + 10);
		}
        #endregion

		#region PRIVATE_METHODS
        private void buttonRightAction_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonMiddleAction_Click(object sender, System.EventArgs e)
        {
            // Chooses the help article for the fields case or the other case. The dialog stays
            // open after the link is opened.
            string helpUrl = _isForFields ? "http://www.formhelp.example/help/articles/933/" : "http://www.formhelp.example/help/articles/930/";
			CoreWrapper.ProjectManagerCore.openInDefaultProgram(helpUrl);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region PRIVATE_METHODS_INITCOMPONENT
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuilder.FormBuilderMailchimpAlert));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFormBuilder
            // 
            this.pictureBoxFormBuilder.AccessibleDescription = null;
            this.pictureBoxFormBuilder.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxFormBuilder, "pictureBoxFormBuilder");
            this.pictureBoxFormBuilder.BackgroundImage = null;
            this.pictureBoxFormBuilder.Font = null;
            this.pictureBoxFormBuilder.ImageLocation = null;
            this.pictureBoxFormBuilder.InitialImage = null;
            // 
            // labelMesssageBold
            // 
            this.labelMesssageBold.AccessibleDescription = null;
            this.labelMesssageBold.AccessibleName = null;
            resources.ApplyResources(this.labelMesssageBold, "labelMesssageBold");
            this.labelMesssageBold.MaximumSize = new System.Drawing.Size(365, 0);
            // 
            // labelMessageNoBold
            // 
            this.labelMessageNoBold.AccessibleDescription = null;
            this.labelMessageNoBold.AccessibleName = null;
            resources.ApplyResources(this.labelMessageNoBold, "labelMessageNoBold");
            this.labelMessageNoBold.Font = null;
            this.labelMessageNoBold.MaximumSize = new System.Drawing.Size(365, 0);
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.AccessibleDescription = null;
            this.checkBoxDoNotShowAgain.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDoNotShowAgain, "checkBoxDoNotShowAgain");
            this.checkBoxDoNotShowAgain.BackgroundImage = null;
            this.checkBoxDoNotShowAgain.Font = null;
            // 
            // buttonLeftAction
            // 
            this.buttonLeftAction.AccessibleDescription = null;
            this.buttonLeftAction.AccessibleName = null;
            resources.ApplyResources(this.buttonLeftAction, "buttonLeftAction");
            this.buttonLeftAction.BackgroundImage = null;
            this.buttonLeftAction.Font = null;
            // 
            // buttonMiddleAction
            // 
            this.buttonMiddleAction.AccessibleDescription = null;
            this.buttonMiddleAction.AccessibleName = null;
            resources.ApplyResources(this.buttonMiddleAction, "buttonMiddleAction");
            this.buttonMiddleAction.BackgroundImage = null;
            this.buttonMiddleAction.Font = null;
            this.buttonMiddleAction.Click += new System.EventHandler(this.buttonMiddleAction_Click);
            // 
            // buttonRightAction
            // 
            this.buttonRightAction.AccessibleDescription = null;
            this.buttonRightAction.AccessibleName = null;
            resources.ApplyResources(this.buttonRightAction, "buttonRightAction");
            this.buttonRightAction.BackgroundImage = null;
            this.buttonRightAction.Font = null;
            this.buttonRightAction.Click += new System.EventHandler(this.buttonRightAction_Click);
            // 
            // FormBuilderMailchimpAlert
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "FormBuilderMailchimpAlert";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        #endregion
    }
}
