using System.Windows.Forms;

namespace FormBuilder.code.cs.Utilities
{
    public class ColorboxPublishHelp : Form { }
    public class ColorboxManualHelp : Form { }
    public class ColorBoxAutomatedHelp : Form { }
}
