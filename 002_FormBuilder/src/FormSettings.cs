using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>The project settings window: a tab for each group of the form settings.</summary>
    public class FormSettings : Form
    {
        public TabControl tabControlSettings;
        public TabPage tabPageGeneral;
        public FormFieldsMatchingWindow _fMatchingWindow;

        private FormMain _mainForm;
        private ProjectManagerWrapper _projectManager;
        private bool _endedOK;

        public FormSettings(FormMain fm, ProjectManagerWrapper pm)
        {
            _mainForm = fm;
            _projectManager = pm;
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabControlSettings.SuspendLayout();
            this.SuspendLayout();
            this.tabControlSettings.Controls.Add(this.tabPageGeneral);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Text = "General";
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.tabControlSettings);
            this.Name = "FormSettings";
            this.Text = "Settings";
            this.tabControlSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public bool hasEndedOK() { return _endedOK; }
        public bool getEnablePaymentsState() { return false; }
        public void setSelectedTabByFlags(int flags) { }
        public void setPaymentsTabSelected() { }
        public void applyAccountSuccess(String sites) { }
        public void hideLoggedUserPanel() { }
        public void clearREDTemplates(bool isNotification) { }
        public void redTemplateToSettings(string key, string path, string tooltip, bool isNotification) { }
        public void displayImportEmail(bool isNotification) { }
        public void setEmailTemplate(string key, string path, bool isFromRED, bool isNotification) { }
    }
}
