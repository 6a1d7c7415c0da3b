/*
 * Shows the code from a manual export in one read-only box, with a button that copies the whole
 * text to the clipboard. The export folder appears below it, with a button that starts
 * explorer.exe on that folder. All texts are set once in the constructor. A failure to start the
 * folder window shows a localized message and leaves the dialog open, and OK only closes it.
 */
using System;
using System.Windows.Forms;
using SdrCore;

namespace FormBuilder
{
    /// <summary>
    /// The result of a manual export: the code to put on a page (the iframe, or the form itself),
    /// a button copying it and one opening the export folder.
    /// </summary>
    public class FormIFrameExport : Form
    {
        private FormMain fparent;
        private ProjectManagerWrapper pManager;
        private Label labelInfo;
        private TextBox textBoxCode;
        private Button buttonCopy;
        private Label labelFolder;
        private Label labelExportPath;
        private Button buttonOpenExplorer;
        private Button buttonOK;

        public FormIFrameExport(FormMain fm, ProjectManagerWrapper pm, string html, string path)
        {
            this.fparent = fm;
            this.pManager = pm;
            // InitializeComponent creates the controls, so it must run before any of their texts
            // are set.
            InitializeComponent();
            this.Text = pm.applicationName();
            this.textBoxCode.Text = html;
            // The window builds the folder with a backslash; on other systems it is the separator.
            this.labelExportPath.Text = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.labelFolder = new System.Windows.Forms.Label();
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
            this.labelInfo.Text = "The form is exported. Upload the folder below to your web server (with PHP) and put this code on your page:";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(12, 48);
            this.textBoxCode.Multiline = true;
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.ReadOnly = true;
            this.textBoxCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCode.Size = new System.Drawing.Size(456, 110);
            this.textBoxCode.BackColor = System.Drawing.Color.White;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(368, 164);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(100, 24);
            this.buttonCopy.Text = "Copy Code";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // labelFolder
            // 
            this.labelFolder.Location = new System.Drawing.Point(12, 198);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(456, 16);
            this.labelFolder.Text = "The exported files are in:";
            // 
            // labelExportPath
            // 
            this.labelExportPath.AutoEllipsis = true;
            this.labelExportPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelExportPath.Location = new System.Drawing.Point(12, 218);
            this.labelExportPath.Name = "labelExportPath";
            this.labelExportPath.Size = new System.Drawing.Size(350, 22);
            // 
            // buttonOpenExplorer
            // 
            this.buttonOpenExplorer.Location = new System.Drawing.Point(368, 217);
            this.buttonOpenExplorer.Name = "buttonOpenExplorer";
            this.buttonOpenExplorer.Size = new System.Drawing.Size(100, 24);
            this.buttonOpenExplorer.Text = "Open Folder";
            this.buttonOpenExplorer.UseVisualStyleBackColor = true;
            this.buttonOpenExplorer.Click += new System.EventHandler(this.buttonOpenExplorer_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(393, 254);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormIFrameExport
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 290);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelExportPath);
            this.Controls.Add(this.buttonOpenExplorer);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIFrameExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Passing true keeps the copied code on the clipboard after the application exits.
            Clipboard.SetDataObject(this.textBoxCode.Text, true);
        }

        private void buttonOpenExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is quoted so that spaces in it keep it one argument.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + labelExportPath.Text + "\"");
            }
            catch (Exception)
            {
                MessageBox.Show(this, pManager.getLocalizedString(LocalizationStringsCodesWrapper.errorOpenFolderWrapper), pManager.applicationName());
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
