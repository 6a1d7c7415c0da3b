/*
 * Shows fixed help text for the popup (colorbox) export modes in a small fixed-size dialog. The
 * base form builds a label and an OK button, and each subclass only passes its own title and text
 * to the protected constructor. The OK button is also the AcceptButton, so pressing Enter closes
 * the dialog just as clicking does.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder.code.cs.Utilities
{
    /// <summary>A plain window of help text with an OK button; the colorbox export windows' help.</summary>
    public class ColorboxHelpBase : Form
    {
        private Label labelHelp;
        private Button buttonOK;

        /// <summary>
        /// Protected, so the window can only be made through a subclass. InitializeComponent must
        /// run first because it creates the label whose text is set here.
        /// </summary>
        protected ColorboxHelpBase(string title, string text)
        {
            InitializeComponent();
            this.Text = title;
            this.labelHelp.Text = text;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelHelp = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHelp
            // 
            this.labelHelp.Location = new System.Drawing.Point(12, 12);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(376, 150);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(313, 170);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ColorboxHelpBase
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 206);
            this.Controls.Add(this.labelHelp);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorboxHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Both the OK click and Enter, through AcceptButton, end here.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// The three subclasses differ only in their text. This one's steps have no upload step, while
    /// the two exported variants ask for the folder to be uploaded first.
    /// </summary>
    public class ColorboxPublishHelp : ColorboxHelpBase
    {
        public ColorboxPublishHelp() : base("Popup Form Help",
            "The form is published and opens in a popup on your page.\n\n" +
            "1. Copy the head code and paste it into the <head> of your page.\n" +
            "2. Copy the body code and paste it into the <body> where the link to the form goes.\n\n" +
            "Visitors open the form with the link; with the automatic popup set, it opens by itself after the set time.") { }
    }

    public class ColorboxManualHelp : ColorboxHelpBase
    {
        public ColorboxManualHelp() : base("Popup Form Help",
            "The form is exported with its PHP script and opens in a popup on your page.\n\n" +
            "1. Upload the exported folder to your web server (it needs PHP), beside your page.\n" +
            "2. Copy the head code and paste it into the <head> of your page.\n" +
            "3. Copy the body code and paste it into the <body> where the link to the form goes.") { }
    }

    public class ColorBoxAutomatedHelp : ColorboxHelpBase
    {
        public ColorBoxAutomatedHelp() : base("Popup Form Help",
            "The form is exported for automated processing and opens in a popup on your page.\n\n" +
            "1. Upload the exported folder to your web server, beside your page.\n" +
            "2. Copy the head code and paste it into the <head> of your page.\n" +
            "3. Copy the body code and paste it into the <body> where the link to the form goes.") { }
    }
}
