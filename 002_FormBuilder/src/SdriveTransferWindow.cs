using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>Shows an S-Drive transfer's progress and notifications.</summary>
    public class SdriveTransferWindow : Form
    {
        private ProjectManagerWrapper _projectManager;
        private FormMain _mainForm;

        public SdriveTransferWindow(ProjectManagerWrapper pm, FormMain fm)
        {
            _projectManager = pm;
            _mainForm = fm;
        }

        public void resertWindowState() { }
        public void setTransferCompleted(bool success) { }
        public void updateProgressMessage(string message) { }
        public void addNotificationMessage(string notification) { }
        public void showConfirmReplaceForm() { }
    }
}
