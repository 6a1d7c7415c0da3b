/*
 * Edits the application preferences. The constructor copies five flags from the settings adapter
 * into check boxes, and only OK writes them back, so Cancel or closing the window leaves the
 * settings unchanged. The log folder and the count of recent projects are shown as text. The
 * folder button creates the folder if needed and then opens it. The clear button changes the
 * settings at once, whether the dialog then ends with OK or Cancel.
 */
using System;
using SdrCore;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// The application's preferences: the alerts shown, logging, the S-Drive credentials, the log
    /// folder and the recent projects. The check boxes are applied through the settings adapter on OK.
    /// </summary>
    public class FormPreferences : Form
    {
        private ProjectManagerWrapper _projectManager;
        private CheckBox checkBoxShowAlertPreview;
        private CheckBox checkBoxShowAlreadySaved;
        private CheckBox checkBoxLogging;
        private CheckBox checkBoxShowResponsiveTheme;
        private CheckBox checkBoxLoadLastSDriveCredentials;
        private Label labelLogDir;
        private Button buttonOpenLogDir;
        private Label labelRecentProjects;
        private Button buttonClearRecentProjects;
        private Button buttonOK;
        private Button buttonCancel;

        public FormPreferences(ProjectManagerWrapper pm)
        {
            InitializeComponent();
            _projectManager = pm;
            // The adapter is read once here to fill the boxes, and the OK handler fetches it again
            // to write them back.
            SettingsAdapterWrapper settings = pm.settingsAdapter();
            checkBoxShowAlertPreview.Checked = settings.showAlertPreview();
            checkBoxShowAlreadySaved.Checked = settings.showAlreadySavedMessage();
            checkBoxLogging.Checked = settings.getLoggingActivated();
            checkBoxShowResponsiveTheme.Checked = settings.showResponsiveTheme();
            checkBoxLoadLastSDriveCredentials.Checked = settings.loadLastSDriveCredentials();
            // The label shows the folder as getLogDir returns it, and AutoEllipsis shortens a long
            // path to fit.
            labelLogDir.Text = "Log folder: " + pm.getLogDir();
            buttonOK.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.okButtonWrapper);
            buttonCancel.Text = pm.getLocalizedString(LocalizationStringsCodesWrapper.cancelButtonWrapper);
            showRecentProjects();
        }

        #region "Windows Form Designer generated code"
        private void InitializeComponent()
        {
            this.checkBoxShowAlertPreview = new System.Windows.Forms.CheckBox();
            this.checkBoxShowAlreadySaved = new System.Windows.Forms.CheckBox();
            this.checkBoxLogging = new System.Windows.Forms.CheckBox();
            this.checkBoxShowResponsiveTheme = new System.Windows.Forms.CheckBox();
            this.checkBoxLoadLastSDriveCredentials = new System.Windows.Forms.CheckBox();
            this.labelLogDir = new System.Windows.Forms.Label();
            this.buttonOpenLogDir = new System.Windows.Forms.Button();
            this.labelRecentProjects = new System.Windows.Forms.Label();
            this.buttonClearRecentProjects = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxShowAlertPreview
            // 
            this.checkBoxShowAlertPreview.AutoSize = true;
            this.checkBoxShowAlertPreview.Location = new System.Drawing.Point(12, 12);
            this.checkBoxShowAlertPreview.Name = "checkBoxShowAlertPreview";
            this.checkBoxShowAlertPreview.TabIndex = 0;
            this.checkBoxShowAlertPreview.Text = "Show the alert before previewing a form";
            // 
            // checkBoxShowAlreadySaved
            // 
            this.checkBoxShowAlreadySaved.AutoSize = true;
            this.checkBoxShowAlreadySaved.Location = new System.Drawing.Point(12, 36);
            this.checkBoxShowAlreadySaved.Name = "checkBoxShowAlreadySaved";
            this.checkBoxShowAlreadySaved.TabIndex = 1;
            this.checkBoxShowAlreadySaved.Text = "Show the message when the form is already saved";
            // 
            // checkBoxLogging
            // 
            this.checkBoxLogging.AutoSize = true;
            this.checkBoxLogging.Location = new System.Drawing.Point(12, 60);
            this.checkBoxLogging.Name = "checkBoxLogging";
            this.checkBoxLogging.TabIndex = 2;
            this.checkBoxLogging.Text = "Write a log";
            // 
            // checkBoxShowResponsiveTheme
            // 
            this.checkBoxShowResponsiveTheme.AutoSize = true;
            this.checkBoxShowResponsiveTheme.Location = new System.Drawing.Point(12, 84);
            this.checkBoxShowResponsiveTheme.Name = "checkBoxShowResponsiveTheme";
            this.checkBoxShowResponsiveTheme.TabIndex = 3;
            this.checkBoxShowResponsiveTheme.Text = "Show the alert for responsive themes";
            // 
            // checkBoxLoadLastSDriveCredentials
            // 
            this.checkBoxLoadLastSDriveCredentials.AutoSize = true;
            this.checkBoxLoadLastSDriveCredentials.Location = new System.Drawing.Point(12, 108);
            this.checkBoxLoadLastSDriveCredentials.Name = "checkBoxLoadLastSDriveCredentials";
            this.checkBoxLoadLastSDriveCredentials.TabIndex = 4;
            this.checkBoxLoadLastSDriveCredentials.Text = "Remember the last S-Drive credentials";
            // 
            // labelLogDir
            // 
            this.labelLogDir.AutoEllipsis = true;
            this.labelLogDir.Location = new System.Drawing.Point(12, 140);
            this.labelLogDir.Name = "labelLogDir";
            this.labelLogDir.Size = new System.Drawing.Size(300, 23);
            this.labelLogDir.TabIndex = 5;
            this.labelLogDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOpenLogDir
            // 
            this.buttonOpenLogDir.Location = new System.Drawing.Point(318, 140);
            this.buttonOpenLogDir.Name = "buttonOpenLogDir";
            this.buttonOpenLogDir.Size = new System.Drawing.Size(110, 23);
            this.buttonOpenLogDir.TabIndex = 6;
            this.buttonOpenLogDir.Text = "Open folder";
            this.buttonOpenLogDir.Click += new System.EventHandler(this.buttonOpenLogDir_Click);
            // 
            // labelRecentProjects
            // 
            this.labelRecentProjects.Location = new System.Drawing.Point(12, 170);
            this.labelRecentProjects.Name = "labelRecentProjects";
            this.labelRecentProjects.Size = new System.Drawing.Size(300, 23);
            this.labelRecentProjects.TabIndex = 7;
            this.labelRecentProjects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClearRecentProjects
            // 
            this.buttonClearRecentProjects.Location = new System.Drawing.Point(318, 170);
            this.buttonClearRecentProjects.Name = "buttonClearRecentProjects";
            this.buttonClearRecentProjects.Size = new System.Drawing.Size(110, 23);
            this.buttonClearRecentProjects.TabIndex = 8;
            this.buttonClearRecentProjects.Text = "Clear list";
            this.buttonClearRecentProjects.Click += new System.EventHandler(this.buttonClearRecentProjects_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(272, 212);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 212);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            // 
            // FormPreferences
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 247);
            this.Controls.Add(this.checkBoxShowAlertPreview);
            this.Controls.Add(this.checkBoxShowAlreadySaved);
            this.Controls.Add(this.checkBoxLogging);
            this.Controls.Add(this.checkBoxShowResponsiveTheme);
            this.Controls.Add(this.checkBoxLoadLastSDriveCredentials);
            this.Controls.Add(this.labelLogDir);
            this.Controls.Add(this.buttonOpenLogDir);
            this.Controls.Add(this.labelRecentProjects);
            this.Controls.Add(this.buttonClearRecentProjects);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void showRecentProjects()
        {
            int count = _projectManager.settingsAdapter().numRecentProjects();
            labelRecentProjects.Text = "Recent projects: " + count;
            // With no recent projects the clear button is disabled. For example, a count of 0
            // shows "Recent projects: 0" beside a greyed button.
            buttonClearRecentProjects.Enabled = count > 0;
        }

        private void buttonOpenLogDir_Click(object sender, EventArgs e)
        {
            string folder = _projectManager.getLogDir();
            try
            {
                // CreateDirectory does nothing when the folder already exists. Creating it first
                // lets the folder open even before any log has been written.
                System.IO.Directory.CreateDirectory(folder);
                System.Diagnostics.Process.Start("explorer.exe", "\"" + folder + "\"");
            }
            catch (Exception ex)
            {
                // Here the exception's own message is shown, not a localized text.
                MessageBox.Show(ex.Message, _projectManager.applicationName());
            }
        }

        /// <summary>
        /// The adapter gives the count but not the ids. A recent project's id is its place in the
        /// list, so deleting id 0 until the count is 0 empties the list.
        /// </summary>
        private void buttonClearRecentProjects_Click(object sender, EventArgs e)
        {
            SettingsAdapterWrapper settings = _projectManager.settingsAdapter();
            // The count is read again on each pass. For example, with 3 recent projects, three
            // deletions of id 0 bring it to 0.
            while (settings.numRecentProjects() > 0)
            {
                // A recent project's id is its place in the list, the newest first.
                settings.delRecentProject(0);
            }
            // The project manager's loadRecentProjects is called after the deletions, then the
            // count is read again to refresh the label and button.
            _projectManager.loadRecentProjects();
            showRecentProjects();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SettingsAdapterWrapper settings = _projectManager.settingsAdapter();
            settings.setShowAlertPreview(checkBoxShowAlertPreview.Checked);
            settings.setShowAlreadySavedMessage(checkBoxShowAlreadySaved.Checked);
            settings.setLoggingActivated(checkBoxLogging.Checked);
            settings.setShowResponsiveTheme(checkBoxShowResponsiveTheme.Checked);
            settings.setLoadLastSDriveCredentials(checkBoxLoadLastSDriveCredentials.Checked);
            // DialogResult is set before Close so that a caller using ShowDialog sees OK. Cancel
            // takes its result from the button's own DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
