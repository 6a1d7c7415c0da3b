/*
 * Mirrors a transfer run by the project manager. The manager's progress, notification and
 * completion calls update the window, and its buttons call back into the manager to replace, retry
 * or cancel. resertWindowState opens each run, and _running records whether a transfer is still
 * active so that cancelling knows whether there is work to undo. Two button pairs share one row,
 * Replace and Don't Replace against Retry and Cancel, and only one pair shows at a time.
 */
using System;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// Shows an S-Drive transfer's progress and notifications. Cancel stops it, Retry sends it again
    /// after a failure, and Yes/No answer whether a form of the same name is replaced. The window is
    /// hidden, not closed, so FormMain keeps the one it made.
    /// </summary>
    public class SdriveTransferWindow : Form
    {
        private ProjectManagerWrapper _projectManager;
        private FormMain _mainForm;
        /// <summary>
        /// True from resertWindowState until completion, the replace question or a cancel; it is
        /// the value passed to CancelSDriveTransfer.
        /// </summary>
        private bool _running;

        private Label labelProgress;
        private ListBox listBoxNotifications;
        private Button buttonYes;
        private Button buttonNo;
        private Button buttonRetry;
        private Button buttonCancel;

        public SdriveTransferWindow(ProjectManagerWrapper pm, FormMain fm)
        {
            InitializeComponent();
            _projectManager = pm;
            _mainForm = fm;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelProgress = new System.Windows.Forms.Label();
            this.listBoxNotifications = new System.Windows.Forms.ListBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelProgress.Location = new System.Drawing.Point(12, 12);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(376, 32);
            this.labelProgress.TabIndex = 0;
            // 
            // listBoxNotifications
            // 
            this.listBoxNotifications.Location = new System.Drawing.Point(12, 48);
            this.listBoxNotifications.Name = "listBoxNotifications";
            this.listBoxNotifications.Size = new System.Drawing.Size(376, 95);
            this.listBoxNotifications.TabIndex = 1;
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(124, 152);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(84, 23);
            this.buttonYes.TabIndex = 2;
            this.buttonYes.Text = "Replace";
            this.buttonYes.Visible = false;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(214, 152);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(84, 23);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "Don't Replace";
            this.buttonNo.Visible = false;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.Enabled = false;
            this.buttonRetry.Location = new System.Drawing.Point(214, 152);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(84, 23);
            this.buttonRetry.TabIndex = 4;
            this.buttonRetry.Text = "Retry";
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(304, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(84, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SdriveTransferWindow
            // 
            this.ClientSize = new System.Drawing.Size(400, 187);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.listBoxNotifications);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SdriveTransferWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Publishing to S-Drive";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SdriveTransferWindow_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>A transfer starts (or starts again): the window shows with an empty list.</summary>
        public void resertWindowState()
        {
            _running = true;
            labelProgress.Text = "";
            listBoxNotifications.Items.Clear();
            showReplaceQuestion(false);
            buttonRetry.Enabled = false;
            if (!Visible)
            {
                // Owned by the main form and shown only while hidden, so a retry reuses the window
                // that is already open.
                Show(_mainForm);
            }
        }

        /// <summary>A completed transfer closes the window; a failed one stays for Retry or Cancel.</summary>
        public void setTransferCompleted(bool success)
        {
            _running = false;
            if (success)
            {
                Hide();
            }
            else
            {
                buttonRetry.Enabled = true;
            }
        }

        public void updateProgressMessage(string message)
        {
            labelProgress.Text = message;
        }

        public void addNotificationMessage(string notification)
        {
            listBoxNotifications.Items.Add(notification);
            // Scrolling the last item into view keeps the newest notification visible.
            listBoxNotifications.TopIndex = listBoxNotifications.Items.Count - 1;
        }

        /// <summary>A form of that name exists on the address: asks whether to replace it.</summary>
        public void showConfirmReplaceForm()
        {
            // The transfer waits on the question, so closing the window now cancels without
            // rollback, just like Don't Replace.
            _running = false;
            showReplaceQuestion(true);
        }

        private void showReplaceQuestion(bool ask)
        {
            buttonYes.Visible = ask;
            buttonNo.Visible = ask;
            // Retry and Don't Replace share one location, so the two pairs must never show
            // together.
            buttonRetry.Visible = !ask;
            buttonCancel.Visible = !ask;
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            _projectManager.ReplaceSDriveForm();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            _projectManager.CancelSDriveTransfer(false);
            Hide();
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            _projectManager.RetrySDriveTransfer();
        }

        /// <summary>Cancelling a running transfer rolls back what it stores.</summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _projectManager.CancelSDriveTransfer(_running);
            _running = false;
            Hide();
        }

        private void SdriveTransferWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // A user close becomes a Cancel and only hides the window; any other close reason,
                // such as application shutdown, goes ahead.
                buttonCancel_Click(sender, e);
            }
        }
    }
}
