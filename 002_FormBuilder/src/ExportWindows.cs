using System;
using System.Windows.Forms;

namespace FormBuilder
{
    public class FormPublishSuccess : Form
    {
        public FormPublishSuccess(string html, string url) { }
    }

    public class FormIFrameExport : Form
    {
        public FormIFrameExport(FormMain fm, ProjectManagerWrapper pm, string html, string path) { }
    }

    public class AutomatedExportSuccess : Form
    {
        public AutomatedExportSuccess(ProjectManagerWrapper pm, string html, string head, string path) { }
    }
}
