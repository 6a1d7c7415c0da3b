using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>The application's preferences.</summary>
    public class FormPreferences : Form
    {
        private ProjectManagerWrapper _projectManager;

        public FormPreferences(ProjectManagerWrapper pm)
        {
            _projectManager = pm;
        }
    }
}
