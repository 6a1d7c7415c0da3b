/*
 * Shows the result of a publish. The constructor puts the embed code in a read-only box and the
 * address in a link. Copy puts the code on the clipboard, the link opens the address in the
 * default program, and Close or Enter dismisses the dialog.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// After a publish to S-Drive: the code that embeds the form in a page, to copy, and the form's
    /// address as a link that opens it.
    /// </summary>
    public class FormPublishSuccess : Form
    {
        private Label labelCode;
        private TextBox textBoxCode;
        private Button buttonCopy;
        private Label labelAddress;
        private LinkLabel linkLabelAddress;
        private Button buttonClose;

        public FormPublishSuccess(string html, string url)
        {
            InitializeComponent();
            this.textBoxCode.Text = html;
            this.linkLabelAddress.Text = url;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.labelAddress = new System.Windows.Forms.Label();
            this.linkLabelAddress = new System.Windows.Forms.LinkLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCode
            // 
            this.labelCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelCode.Location = new System.Drawing.Point(12, 12);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(456, 20);
            this.labelCode.TabIndex = 0;
            this.labelCode.Text = "Your form is published. Copy this code into your web page:";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(12, 36);
            this.textBoxCode.Multiline = true;
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.ReadOnly = true;
            this.textBoxCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCode.Size = new System.Drawing.Size(456, 90);
            this.textBoxCode.TabIndex = 1;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(384, 132);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(84, 23);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // labelAddress
            // 
            this.labelAddress.Location = new System.Drawing.Point(12, 164);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(456, 18);
            this.labelAddress.TabIndex = 3;
            this.labelAddress.Text = "The form's address:";
            // 
            // linkLabelAddress
            // 
            this.linkLabelAddress.Location = new System.Drawing.Point(12, 184);
            this.linkLabelAddress.Name = "linkLabelAddress";
            this.linkLabelAddress.Size = new System.Drawing.Size(456, 18);
            this.linkLabelAddress.TabIndex = 4;
            this.linkLabelAddress.TabStop = true;
            this.linkLabelAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddress_LinkClicked);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(384, 214);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(84, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormPublishSuccess
            // 
            this.AcceptButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(480, 249);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.linkLabelAddress);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPublishSuccess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Published";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so Copy does nothing when no code was
            // passed in.
            if (textBoxCode.Text != "")
            {
                Clipboard.SetText(textBoxCode.Text);
            }
        }

        private void linkLabelAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CoreWrapper.ProjectManagerCore.openInDefaultProgram(linkLabelAddress.Text);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
