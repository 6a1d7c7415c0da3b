/*
 * Displays exported head and body code in read-only boxes, along with the export folder path and
 * buttons that copy either block to the clipboard or open that folder in Explorer. The constructor
 * receives all of the content and the export type. It then picks the instruction text, shows or
 * hides control groups and adjusts the height. The stored export type is read again only when the
 * help icon is clicked, to choose which help dialog opens. Localized instruction text comes from
 * the project manager passed in.
 */
using System;
using SdrCore;
using System.Windows.Forms;
using FormBuilder.code.cs.Utilities;

namespace FormBuilder
{
    /// <summary>
    /// Shows the exported head and body code for copying, along with the export folder. Which parts
    /// are visible, the instructions and the height all depend on the WinExportType.
    /// </summary>
    public class FormColorboxExport : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Disposed together with the form in Dispose, but only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region PRIVATE_GLOBALS
        private FormMain fparent;
        /// <summary>
        /// Source of the localized instruction string chosen in the constructor.
        /// </summary>
        private ProjectManagerWrapper pManager;
        /// <summary>
        /// Kept after construction because the help-icon handler chooses its dialog from it.
        /// </summary>
        private WinExportType m_exportType;
        private Label labelGeneralInfo;
        private Label labelStep3;
        /// <summary>
        /// Besides displaying the path, this label's Text is the only place the Explorer button
        /// reads the folder from.
        /// </summary>
        private Label labelExporPath;
        private Button buttonOpenExplorer;
        private Label label3;
        private Label label5;
        private Button buttonCopyHead;
        private Label label7;
        private Button buttonCopyBody;
        private Button buttonOK;
        private RichTextBox textBoxHead;
        private RichTextBox textBoxBody;
        private PictureBox pictureBoxHelp;
        private Label labelSDriveDescription;
        private LinkLabel linkLaunchSDriveDashBoard;

        #endregion

        #region PRIVATE_METHODS
        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base form
        /// release its child controls.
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
        #region PRIVATE_METHDOS_INNITIALIZECOMPONENT
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormColorboxExport));
            this.labelGeneralInfo = new System.Windows.Forms.Label();
            this.labelStep3 = new System.Windows.Forms.Label();
            this.labelExporPath = new System.Windows.Forms.Label();
            this.buttonOpenExplorer = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonCopyHead = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCopyBody = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxHead = new System.Windows.Forms.RichTextBox();
            this.textBoxBody = new System.Windows.Forms.RichTextBox();
            this.pictureBoxHelp = new System.Windows.Forms.PictureBox();
            this.labelSDriveDescription = new System.Windows.Forms.Label();
            this.linkLaunchSDriveDashBoard = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // labelGeneralInfo
            // 
            this.labelGeneralInfo.AccessibleDescription = null;
            this.labelGeneralInfo.AccessibleName = null;
            resources.ApplyResources(this.labelGeneralInfo, "labelGeneralInfo");
            this.labelGeneralInfo.Name = "labelGeneralInfo";
            // 
            // labelStep3
            // 
            this.labelStep3.AccessibleDescription = null;
            this.labelStep3.AccessibleName = null;
            resources.ApplyResources(this.labelStep3, "labelStep3");
            this.labelStep3.Name = "labelStep3";
            // 
            // labelExporPath
            // 
            this.labelExporPath.AccessibleDescription = null;
            this.labelExporPath.AccessibleName = null;
            resources.ApplyResources(this.labelExporPath, "labelExporPath");
            this.labelExporPath.AutoEllipsis = true;
            this.labelExporPath.Name = "labelExporPath";
            // 
            // buttonOpenExplorer
            // 
            this.buttonOpenExplorer.AccessibleDescription = null;
            this.buttonOpenExplorer.AccessibleName = null;
            resources.ApplyResources(this.buttonOpenExplorer, "buttonOpenExplorer");
            this.buttonOpenExplorer.BackgroundImage = null;
            this.buttonOpenExplorer.Name = "buttonOpenExplorer";
            this.buttonOpenExplorer.UseVisualStyleBackColor = true;
            this.buttonOpenExplorer.Click += new System.EventHandler(this.buttonOpenExplorer_Click);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonCopyHead
            // 
            this.buttonCopyHead.AccessibleDescription = null;
            this.buttonCopyHead.AccessibleName = null;
            resources.ApplyResources(this.buttonCopyHead, "buttonCopyHead");
            this.buttonCopyHead.BackgroundImage = null;
            this.buttonCopyHead.Name = "buttonCopyHead";
            this.buttonCopyHead.UseVisualStyleBackColor = true;
            this.buttonCopyHead.Click += new System.EventHandler(this.buttonCopyHead_Click);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonCopyBody
            // 
            this.buttonCopyBody.AccessibleDescription = null;
            this.buttonCopyBody.AccessibleName = null;
            resources.ApplyResources(this.buttonCopyBody, "buttonCopyBody");
            this.buttonCopyBody.BackgroundImage = null;
            this.buttonCopyBody.Name = "buttonCopyBody";
            this.buttonCopyBody.UseVisualStyleBackColor = true;
            this.buttonCopyBody.Click += new System.EventHandler(this.buttonCopyBody_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxHead
            // 
            this.textBoxHead.AccessibleDescription = null;
            this.textBoxHead.AccessibleName = null;
            resources.ApplyResources(this.textBoxHead, "textBoxHead");
            this.textBoxHead.BackColor = System.Drawing.Color.White;
            this.textBoxHead.BackgroundImage = null;
            this.textBoxHead.Font = null;
            this.textBoxHead.Name = "textBoxHead";
            this.textBoxHead.ReadOnly = true;
            // 
            // textBoxBody
            //  
            this.textBoxBody.AccessibleDescription = null;
            this.textBoxBody.AccessibleName = null;
            resources.ApplyResources(this.textBoxBody, "textBoxBody");
            this.textBoxBody.BackColor = System.Drawing.Color.White;
            this.textBoxBody.BackgroundImage = null;
            this.textBoxBody.Font = null;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ReadOnly = true;
            // 
            // pictureBoxHelp
            // 
            this.pictureBoxHelp.AccessibleDescription = null;
            this.pictureBoxHelp.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxHelp, "pictureBoxHelp");
            this.pictureBoxHelp.BackgroundImage = null;
            this.pictureBoxHelp.Font = null;
            this.pictureBoxHelp.ImageLocation = null;
            this.pictureBoxHelp.InitialImage = null;
            this.pictureBoxHelp.Name = "pictureBoxHelp";
            this.pictureBoxHelp.TabStop = false;
            this.pictureBoxHelp.Click += new System.EventHandler(this.pictureBoxHelp_Click);
            // 
            // labelSDriveDescription
            // 
            this.labelSDriveDescription.AccessibleDescription = null;
            this.labelSDriveDescription.AccessibleName = null;
            resources.ApplyResources(this.labelSDriveDescription, "labelSDriveDescription");
            this.labelSDriveDescription.Font = null;
            this.labelSDriveDescription.Name = "labelSDriveDescription";
            // 
            // linkLaunchSDriveDashBoard
            // 
            this.linkLaunchSDriveDashBoard.AccessibleDescription = null;
            this.linkLaunchSDriveDashBoard.AccessibleName = null;
            resources.ApplyResources(this.linkLaunchSDriveDashBoard, "linkLaunchSDriveDashBoard");
            this.linkLaunchSDriveDashBoard.Font = null;
            this.linkLaunchSDriveDashBoard.Name = "linkLaunchSDriveDashBoard";
            this.linkLaunchSDriveDashBoard.TabStop = true;
            this.linkLaunchSDriveDashBoard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLaunchSDriveDashBoard_LinkClicked);
            // 
            // FormColorboxExport
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLaunchSDriveDashBoard);
            this.Controls.Add(this.labelSDriveDescription);
            this.Controls.Add(this.pictureBoxHelp);
            this.Controls.Add(this.textBoxBody);
            this.Controls.Add(this.textBoxHead);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCopyBody);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonCopyHead);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonOpenExplorer);
            this.Controls.Add(this.labelExporPath);
            this.Controls.Add(this.labelStep3);
            this.Controls.Add(this.labelGeneralInfo);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColorboxExport";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region PUBLIC_METHODS
        /// <summary>
        /// InitializeComponent must run before any text or visibility is set, because it creates
        /// the controls.
        /// </summary>
        public FormColorboxExport(FormMain fm, ProjectManagerWrapper pm, string body, string head, string path, WinExportType exportType)
        {
            //Set variables
            this.fparent = fm;
            this.m_exportType = exportType;
            this.pManager = pm;

            //Build buttons and resize
            this.InitializeComponent();
            // These assignments must follow InitializeComponent, since resource loading there
            // would otherwise overwrite them.
            this.textBoxHead.Text = head;
            this.textBoxBody.Text = body;
            // AutoEllipsis on this label trims a long path only on screen, so Text still holds the
            // full path used by the Explorer button.
            this.labelExporPath.Text = path;
            // Local and Automated share one instruction string, and every other export type gets
            // the other one.
            if (exportType == WinExportType.MANUAL_IFRAME_COLORBOX || exportType == WinExportType.AUTOMATED_EXPORT_COLORBOX)
            {
                // The lookup happens once, at construction, so the text matches whatever
                // localization is active at that moment.
                this.labelGeneralInfo.Text = this.pManager.getLocalizedString(LocalizationStringsCodesWrapper.popupExportGeneralWrapper);
            }
            else
            {
                this.labelGeneralInfo.Text = this.pManager.getLocalizedString(LocalizationStringsCodesWrapper.popupPublishGeneralWrapper);
            }

            // The description and dashboard link are hidden only for Local.
            bool visible = true;
            if (exportType == WinExportType.MANUAL_IFRAME_COLORBOX)
            {
                visible = false;
            }
            this.labelSDriveDescription.Visible = visible;
            this.linkLaunchSDriveDashBoard.Visible = visible;

            // The folder step, path and Explorer button are hidden only for SDRIVE_PUBLISH_COLORBOX.
            visible = true;
            if (exportType == WinExportType.SDRIVE_PUBLISH_COLORBOX)
            {
                visible = false;
            }
            this.labelStep3.Visible = visible;
            this.labelExporPath.Visible = visible;
            this.buttonOpenExplorer.Visible = visible;

            //Make bigger version for color box.
            if (exportType == WinExportType.SDRIVE_PUBLISH_COLORBOX)
            {
                // This fixed height replaces the one loaded from resources.
                this.Height = 480;
            }
            else if (exportType == WinExportType.MANUAL_IFRAME_COLORBOX)
            {
                // The hidden description's height is removed so no blank band is left. For
                // example, a 400-pixel form with a 40-pixel label becomes 360 pixels.
                this.Height -= this.labelSDriveDescription.Height;
            }
        }
        #endregion

        #region PRIVATE_EVENTS
        /// <summary>
        /// Only closes the form and reports no choice back to the caller.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonCopyHead_Click(object sender, EventArgs e)
        {
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(this.textBoxHead.Text, true);
        }

        private void buttonCopyBody_Click(object sender, EventArgs e)
        {
            // Works the same way as the head copy, using the body box's full text.
            Clipboard.SetDataObject(this.textBoxBody.Text, true);
        }

        /// <summary>
        /// The folder comes from the label, so it is whatever path the constructor received. Any
        /// failure to start Explorer is shown to the user instead of being thrown.
        /// </summary>
        private void buttonOpenExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                string exportDir = labelExporPath.Text;
                // Quoting keeps a path with spaces as one argument. For example, C:\My Exports
                // reaches Explorer as a single folder, not as C:\My and Exports.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + exportDir + "\"");
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the export dialog stays open.
                MessageBox.Show("Error: Open the current directory. Original error: " + ex.Message);
            }
        }

        /// <summary>
        /// General and Automated each have their own help dialog. Local and any other type fall
        /// through to the manual help.
        /// </summary>
        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            if (m_exportType == WinExportType.SDRIVE_PUBLISH_COLORBOX)
            {
                // Each help form is shown modally with this dialog as its owner. It is disposed
                // right after it closes, because a form shown with ShowDialog is not disposed when
                // it closes.
                ColorboxPublishHelp f = new ColorboxPublishHelp();
                f.ShowDialog(this);
                f.Dispose();
            }
            else if (m_exportType == WinExportType.AUTOMATED_EXPORT_COLORBOX)
            {
                ColorBoxAutomatedHelp f = new ColorBoxAutomatedHelp();
                f.ShowDialog(this);
                f.Dispose();
            }
            else
            {
                ColorboxManualHelp f = new ColorboxManualHelp();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sHelpLink = "http://www.formhelp.example/help/articles/how-to-add-a-form-to-your-page/"; 
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(sHelpLink);
        }
        /// <summary>
        /// The URL opens in the default browser.
        /// </summary>
        private void linkLaunchSDriveDashBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sHelpLink = "http://www.formhelp.example/sdrive/dashboard/forms/"; 
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(sHelpLink);
        }

        #endregion
    }
}
