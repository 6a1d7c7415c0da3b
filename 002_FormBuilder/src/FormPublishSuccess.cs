using System;
using System.Windows.Forms;

namespace FormBuilder
{
    public class FormPublishSuccess : Form
    {
        public FormPublishSuccess(string html, string url) { }
    }
}
