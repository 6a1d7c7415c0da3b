/*
 * Asks whether to save the current project, reusing the message layout of FormBuilderMessageBasic
 * with its do-not-show check box hidden. The owner, which must be a FormMain, receives the answer
 * through setLastResponseValue. Shown stores the cancel value first. Each of the three buttons
 * then overwrites it with its own value and closes the form.
 */
using System;
using SdrCore;
using System.Drawing;
using System.Windows.Forms;

namespace FormBuilder
{
    public class FormNewOpenMessage : FormBuilderMessageBasic
    {
        private System.ComponentModel.IContainer components;

        private ProjectManagerWrapper _manager;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates no controls. It only applies resources and click handlers to controls inherited
        /// from the base form, so base() must already have built them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewOpenMessage));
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
            this.buttonLeftAction.Click += new System.EventHandler(this.buttonLeftAction_Click);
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
            // FormNewOpenMessage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "FormNewOpenMessage";
            this.Shown += new System.EventHandler(this.FormNewOpenMessage_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormNewOpenMessage(ProjectManagerWrapper pm)
            : base()
        {
            _manager = pm;
            InitializeComponent();
            this.Text = pm.applicationName();
            // This prompt does not use the check box it inherits from the base form.
            this.checkBoxDoNotShowAgain.Hide();
            this.labelMesssageBold.Text = _manager.getLocalizedString(LocalizationStringsCodesWrapper.saveCurrentProjectWrapper);
            // The labels sit 10 and 30 pixels below the top of the picture box.
            this.labelMesssageBold.Top = this.pictureBoxFormBuilder.Top + 10;
            this.labelMessageNoBold.Top = this.pictureBoxFormBuilder.Top + 30;
        }

        private void FormNewOpenMessage_Shown(object sender, EventArgs e)
        {
            // Owner must be a FormMain. Any other owner makes the cast throw, and with no owner
            // the next call throws.
            FormMain parentFrom = (FormMain)this.Owner;
            // Shown records 2 before any button is pressed, so closing the prompt from the title
            // bar leaves the middle answer as the result. Buttons report 1 for left, 2 for middle
            // and 3 for right.
            parentFrom.setLastResponseValue((uint)OpenCloseWinMessage.WIN_CANCEL);
            // A focused button takes Enter, so pressing Enter records the save answer.
            this.buttonRightAction.Focus();
        }

        private void buttonLeftAction_Click(object sender, EventArgs e)
        {
            // The prompt is hidden before the owner is told, so it is not on screen while the
            // owner reacts to the answer.
            this.Visible = false;
            FormMain parentFrom = (FormMain)this.Owner;
            parentFrom.setLastResponseValue((uint)OpenCloseWinMessage.WIN_OK);
            this.Close();
        }

        /// <summary>
        /// Unlike the other two buttons, this one leaves the form visible until Close. It stores
        /// the same value that Shown already set.
        /// </summary>
        private void buttonMiddleAction_Click(object sender, EventArgs e)
        {
            FormMain parentFrom = (FormMain)this.Owner;
            parentFrom.setLastResponseValue((uint)OpenCloseWinMessage.WIN_CANCEL);
            this.Close();
        }

        private void buttonRightAction_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            FormMain parentFrom = (FormMain)this.Owner;
            parentFrom.setLastResponseValue((uint)OpenCloseWinMessage.WIN_SAVE);
            this.Close();
        }
    }
}
