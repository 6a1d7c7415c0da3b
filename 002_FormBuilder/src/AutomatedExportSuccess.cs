using System;
using System.Windows.Forms;

namespace FormBuilder
{
    public class AutomatedExportSuccess : Form
    {
        public AutomatedExportSuccess(ProjectManagerWrapper pm, string html, string head, string path) { }
    }
}
