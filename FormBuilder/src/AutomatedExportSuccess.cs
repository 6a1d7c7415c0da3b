/*
 * Shows the result of an export in a fixed dialog. Two read-only boxes hold the head code and the
 * body html, and each has a button that copies its whole text to the clipboard. Below them is the
 * export folder path, with a button that starts explorer.exe on it. The constructor sets every
 * text once, and OK only closes the window.
 */
using System;
using System.Windows.Forms;
using SdrCore;

namespace FormBuilder
{
    /// <summary>
    /// The result of an automated export: the head and the form's html to put on a page, each with a
    /// copy button, and the export folder with a button opening it.
    /// </summary>
    public class AutomatedExportSuccess : Form
    {
        private ProjectManagerWrapper pManager;
        private Label labelInfo;
        private Label labelHead;
        private TextBox textBoxHead;
        private Button buttonCopyHead;
        private Label labelBody;
        private TextBox textBoxBody;
        private Button buttonCopyBody;
        private Label labelExportPath;
        private Button buttonOpenExplorer;
        private Button buttonOK;

        public AutomatedExportSuccess(ProjectManagerWrapper pm, string html, string head, string path)
        {
            this.pManager = pm;
            InitializeComponent();
            this.Text = pm.applicationName();
            this.textBoxHead.Text = head;
            this.textBoxBody.Text = html;
            // Backslashes become the platform's separator, so on Windows the path is shown
            // unchanged.
            this.labelExportPath.Text = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelHead = new System.Windows.Forms.Label();
            this.textBoxHead = new System.Windows.Forms.TextBox();
            this.buttonCopyHead = new System.Windows.Forms.Button();
            this.labelBody = new System.Windows.Forms.Label();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.buttonCopyBody = new System.Windows.Forms.Button();
            this.labelExportPath = new System.Windows.Forms.Label();
            this.buttonOpenExplorer = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(456, 32);
            this.labelInfo.Text = "The form is exported. Its submissions are processed for you: put this code on your page, or upload the exported folder.";
            // 
            // labelHead
            // 
            this.labelHead.Location = new System.Drawing.Point(12, 50);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(350, 16);
            this.labelHead.Text = "1. Put this code in the <head> of your page:";
            // 
            // textBoxHead
            // 
            this.textBoxHead.BackColor = System.Drawing.Color.White;
            this.textBoxHead.Location = new System.Drawing.Point(12, 70);
            this.textBoxHead.Multiline = true;
            this.textBoxHead.Name = "textBoxHead";
            this.textBoxHead.ReadOnly = true;
            this.textBoxHead.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHead.Size = new System.Drawing.Size(350, 80);
            // 
            // buttonCopyHead
            // 
            this.buttonCopyHead.Location = new System.Drawing.Point(368, 70);
            this.buttonCopyHead.Name = "buttonCopyHead";
            this.buttonCopyHead.Size = new System.Drawing.Size(100, 24);
            this.buttonCopyHead.Text = "Copy Head";
            this.buttonCopyHead.UseVisualStyleBackColor = true;
            this.buttonCopyHead.Click += new System.EventHandler(this.buttonCopyHead_Click);
            // 
            // labelBody
            // 
            this.labelBody.Location = new System.Drawing.Point(12, 158);
            this.labelBody.Name = "labelBody";
            this.labelBody.Size = new System.Drawing.Size(350, 16);
            this.labelBody.Text = "2. Put this code in the <body> where the form goes:";
            // 
            // textBoxBody
            // 
            this.textBoxBody.BackColor = System.Drawing.Color.White;
            this.textBoxBody.Location = new System.Drawing.Point(12, 178);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ReadOnly = true;
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(350, 100);
            // 
            // buttonCopyBody
            // 
            this.buttonCopyBody.Location = new System.Drawing.Point(368, 178);
            this.buttonCopyBody.Name = "buttonCopyBody";
            this.buttonCopyBody.Size = new System.Drawing.Size(100, 24);
            this.buttonCopyBody.Text = "Copy Body";
            this.buttonCopyBody.UseVisualStyleBackColor = true;
            this.buttonCopyBody.Click += new System.EventHandler(this.buttonCopyBody_Click);
            // 
            // labelExportPath
            // 
            this.labelExportPath.AutoEllipsis = true;
            this.labelExportPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelExportPath.Location = new System.Drawing.Point(12, 290);
            this.labelExportPath.Name = "labelExportPath";
            this.labelExportPath.Size = new System.Drawing.Size(350, 22);
            // 
            // buttonOpenExplorer
            // 
            this.buttonOpenExplorer.Location = new System.Drawing.Point(368, 289);
            this.buttonOpenExplorer.Name = "buttonOpenExplorer";
            this.buttonOpenExplorer.Size = new System.Drawing.Size(100, 24);
            this.buttonOpenExplorer.Text = "Open Folder";
            this.buttonOpenExplorer.UseVisualStyleBackColor = true;
            this.buttonOpenExplorer.Click += new System.EventHandler(this.buttonOpenExplorer_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(393, 326);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // AutomatedExportSuccess
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 362);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelHead);
            this.Controls.Add(this.textBoxHead);
            this.Controls.Add(this.buttonCopyHead);
            this.Controls.Add(this.labelBody);
            this.Controls.Add(this.textBoxBody);
            this.Controls.Add(this.buttonCopyBody);
            this.Controls.Add(this.labelExportPath);
            this.Controls.Add(this.buttonOpenExplorer);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutomatedExportSuccess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void buttonCopyHead_Click(object sender, EventArgs e)
        {
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(this.textBoxHead.Text, true);
        }

        private void buttonCopyBody_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(this.textBoxBody.Text, true);
        }

        private void buttonOpenExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is wrapped in quotes so that a path with spaces reaches explorer.exe as
                // one argument.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + labelExportPath.Text + "\"");
            }
            catch (Exception)
            {
                // Any failure to start the process only shows a localized message, and the dialog
                // stays open.
                MessageBox.Show(this, pManager.getLocalizedString(LocalizationStringsCodesWrapper.errorOpenFolderWrapper), pManager.applicationName());
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
