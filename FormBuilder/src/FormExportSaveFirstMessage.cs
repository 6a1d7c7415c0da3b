/*
 * A prompt shown before export that asks the user to save the form first and reports the answer to
 * the owning FormMain through setLastResponseValue. The constructor picks the bold message and the
 * right-button caption by whether the form was already saved. When the form was not yet saved, it
 * also hides the do-not-show-again checkbox. When the dialog appears, it records cancel as the
 * response, and only the right button replaces that with proceed. Owner must be a FormMain set
 * before the dialog is shown, or the casts in the handlers fail.
 */
using System;
using SdrCore;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

namespace FormBuilder
{
	/// <summary>
	/// Summary description for FormExportSaveFirstMessage.
	/// </summary>
    public class FormExportSaveFirstMessage : FormBuilder.FormBuilderMessageBasic
    {
        private ProjectManagerWrapper projectManager;

        #region PRIVATE_GLOBALS
        private System.ComponentModel.IContainer components;
        #endregion
        #region PUBLIC_METHODS
		/// <summary>
		/// sNoBoldLabelText fills the plain label and sTitle becomes the window title.
		/// bAlreadySaved selects which message and save caption are used.
		/// </summary>
		public FormExportSaveFirstMessage(ProjectManagerWrapper pm, string sNoBoldLabelText, bool bAlreadySaved, string sTitle)
		{
			InitializeComponent();
     
      projectManager = pm;

      // Set the title, new save message, and text for 'save' depending on context for invocation
      this.Text = sTitle;
      // For an already saved form, the caption is the plain save text and the checkbox stays
      // visible.
      if(bAlreadySaved) 
      {
        labelMesssageBold.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveFormChangedWrapper);
        buttonRightAction.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveButtonWrapper);
      } 
      else 
      {
        labelMesssageBold.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveFormNeedsToBeSavedWrapper);
        // Without this hide, the user could turn off a prompt that has not been needed before.
        this.checkBoxDoNotShowAgain.Hide(); //checkbox should not appear if we haven't already saved
        buttonRightAction.Text = projectManager.getLocalizedString(LocalizationStringsCodesWrapper.saveDotsButtonWrapper);
      }

      labelMessageNoBold.Text = sNoBoldLabelText;

      this.buttonLeftAction.Hide(); //We don't have a left button in this object.
		}
        #endregion

		#region PRIVATE_EVENT
        private void FormExportSaveFirstMessage_Shown(object sender, System.EventArgs e)
        {
            FormMain parent = (FormMain)this.Owner;
            // Makes cancel the default, so closing with the middle button or the window frame
            // reports cancel.
            parent.setLastResponseValue((uint)ExportAlredySaveMessage.ESM_CANCEL);

            // Gives the right (save) button keyboard focus as soon as the dialog appears.
            this.buttonRightAction.Focus();
        }
        /// <summary>
        /// Closes without writing a response, which leaves the cancel recorded when the dialog was
        /// shown.
        /// </summary>
        private void buttonMiddleAction_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonRightAction_Click(object sender, System.EventArgs e)
        {
            FormMain parent = (FormMain)this.Owner; 
            // The only path that reports proceed. It is written before Close so the owner sees it
            // once the dialog ends.
            parent.setLastResponseValue((uint)ExportAlredySaveMessage.ESM_PROCEED);

            this.Close();

        }

        private void checkBoxDoNotShowAgain_Click(object sender, System.EventArgs e)
        {
            FormMain parent = (FormMain)this.Owner; 
            // Passes the inverse, so a checked box tells FormMain to stop showing this message.
            parent.setShowAlreadySavedMessage(!checkBoxDoNotShowAgain.Checked);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuilder.FormExportSaveFirstMessage));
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
            this.labelMesssageBold.Font = null;
            // 
            // labelMessageNoBold
            // 
            this.labelMessageNoBold.AccessibleDescription = null;
            this.labelMessageNoBold.AccessibleName = null;
            resources.ApplyResources(this.labelMessageNoBold, "labelMessageNoBold");
            this.labelMessageNoBold.Font = null;
            this.labelMessageNoBold.MaximumSize = new System.Drawing.Size(262, 29);
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.AccessibleDescription = null;
            this.checkBoxDoNotShowAgain.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDoNotShowAgain, "checkBoxDoNotShowAgain");
            this.checkBoxDoNotShowAgain.BackgroundImage = null;
            this.checkBoxDoNotShowAgain.Font = null;
            this.checkBoxDoNotShowAgain.Click += new System.EventHandler(this.checkBoxDoNotShowAgain_Click);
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
            // FormExportSaveFirstMessage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "FormExportSaveFirstMessage";
            this.Shown += new System.EventHandler(this.FormExportSaveFirstMessage_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        #endregion
    }
}
