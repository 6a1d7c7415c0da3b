using System;
using System.Windows.Forms;

namespace FormBuilder
{
    public class FormIFrameExport : Form
    {
        public FormIFrameExport(FormMain fm, ProjectManagerWrapper pm, string html, string path) { }
    }
}
