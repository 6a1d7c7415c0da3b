/*
 * Provides the shared message dialog that the alerts derive from. The designer layout places a
 * picture, two message labels, a check box and three buttons. Subclasses set texts and visibility
 * in their own InitializeComponent, which runs after this constructor. On load, the layout
 * stretches to fit whatever texts were set. Dialogs that only need an answer call answerByButtons.
 * The owner is given a default answer of 2 when the dialog is shown, and a click replaces it.
 * Nothing is recorded unless the owner is a FormMain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// The message dialogs' common layout: the picture, a bold and a plain message, a "do not show
    /// again" check box and three action buttons (left, middle, right), which the subclasses label
    /// and wire.
    /// </summary>
    public class FormBuilderMessageBasic : Form
    {
        protected PictureBox pictureBoxFormBuilder;
        protected Label labelMesssageBold;
        protected Label labelMessageNoBold;
        protected CheckBox checkBoxDoNotShowAgain;
        protected Button buttonLeftAction;
        protected Button buttonMiddleAction;
        protected Button buttonRightAction;

        public FormBuilderMessageBasic()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBoxFormBuilder = new System.Windows.Forms.PictureBox();
            this.labelMesssageBold = new System.Windows.Forms.Label();
            this.labelMessageNoBold = new System.Windows.Forms.Label();
            this.checkBoxDoNotShowAgain = new System.Windows.Forms.CheckBox();
            this.buttonLeftAction = new System.Windows.Forms.Button();
            this.buttonMiddleAction = new System.Windows.Forms.Button();
            this.buttonRightAction = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFormBuilder
            // 
            this.pictureBoxFormBuilder.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxFormBuilder.Name = "pictureBoxFormBuilder";
            this.pictureBoxFormBuilder.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxFormBuilder.TabIndex = 0;
            this.pictureBoxFormBuilder.TabStop = false;
            // 
            // labelMesssageBold
            // 
            this.labelMesssageBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMesssageBold.Location = new System.Drawing.Point(84, 12);
            this.labelMesssageBold.Name = "labelMesssageBold";
            this.labelMesssageBold.Size = new System.Drawing.Size(372, 20);
            this.labelMesssageBold.TabIndex = 1;
            // 
            // labelMessageNoBold
            // 
            this.labelMessageNoBold.Location = new System.Drawing.Point(84, 54);
            this.labelMessageNoBold.Name = "labelMessageNoBold";
            this.labelMessageNoBold.Size = new System.Drawing.Size(372, 30);
            this.labelMessageNoBold.TabIndex = 2;
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.AutoSize = true;
            this.checkBoxDoNotShowAgain.Location = new System.Drawing.Point(12, 94);
            this.checkBoxDoNotShowAgain.Name = "checkBoxDoNotShowAgain";
            this.checkBoxDoNotShowAgain.TabIndex = 3;
            this.checkBoxDoNotShowAgain.Text = "Do not show this message again";
            // 
            // buttonLeftAction
            // 
            this.buttonLeftAction.Location = new System.Drawing.Point(201, 90);
            this.buttonLeftAction.Name = "buttonLeftAction";
            this.buttonLeftAction.Size = new System.Drawing.Size(84, 23);
            this.buttonLeftAction.TabIndex = 4;
            // 
            // buttonMiddleAction
            // 
            this.buttonMiddleAction.Location = new System.Drawing.Point(291, 90);
            this.buttonMiddleAction.Name = "buttonMiddleAction";
            this.buttonMiddleAction.Size = new System.Drawing.Size(84, 23);
            this.buttonMiddleAction.TabIndex = 5;
            // 
            // buttonRightAction
            // 
            this.buttonRightAction.Location = new System.Drawing.Point(381, 90);
            this.buttonRightAction.Name = "buttonRightAction";
            this.buttonRightAction.Size = new System.Drawing.Size(84, 23);
            this.buttonRightAction.TabIndex = 6;
            // 
            // FormBuilderMessageBasic
            // 
            this.ClientSize = new System.Drawing.Size(477, 125);
            this.Controls.Add(this.pictureBoxFormBuilder);
            this.Controls.Add(this.labelMesssageBold);
            this.Controls.Add(this.labelMessageNoBold);
            this.Controls.Add(this.checkBoxDoNotShowAgain);
            this.Controls.Add(this.buttonLeftAction);
            this.Controls.Add(this.buttonMiddleAction);
            this.Controls.Add(this.buttonRightAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBuilderMessageBasic";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFormBuilder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The texts are set after the layout: each message label grows to its wrapped text, moving
        /// what lies beneath it (and the window's bottom) down, and a button too narrow for its text
        /// widens to the left, moving the buttons left of it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (Label label in new Label[] { labelMesssageBold, labelMessageNoBold })
            {
                // The text is measured wrapped at the label's width. For example, a 20-pixel label
                // whose text wraps to 39 pixels gives dy 19.
                int dy = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak).Height - label.Height;
                if (dy <= 0) continue;
                // This runs before the label grows, so the comparison uses the old bottom. It
                // moves the buttons and the check box, and for the bold label also the plain label
                // beneath it.
                foreach (Control c in Controls) if (c.Top >= label.Bottom) c.Top += dy;
                label.Height += dy;
                // Each growth is added to the window so that the moved controls stay inside it.
                ClientSize = new Size(ClientSize.Width, ClientSize.Height + dy);
            }
            foreach (Button button in new Button[] { buttonRightAction, buttonMiddleAction, buttonLeftAction })
            {
                // Sixteen pixels of padding are added. For example, text 90 wide on an 84-pixel
                // button gives dx 22: the button starts 22 further left and becomes 106 wide, with
                // its right edge unchanged.
                int dx = TextRenderer.MeasureText(button.Text, button.Font).Width + 16 - button.Width;
                if (dx <= 0) continue;
                // Hidden buttons are still in Controls, so they shift too. Checking right to left
                // carries each shift to the buttons measured after it.
                foreach (Control c in Controls) if (c is Button && c.Right <= button.Left) c.Left -= dx;
                button.Left -= dx;
                button.Width += dx;
            }
            // The base call raises Load after the resizing, so Load handlers see the final layout.
            base.OnLoad(e);
        }

        /// <summary>
        /// For dialogs whose buttons only answer: each button reports its place and closes; the
        /// middle answer (2) stands until a button is pressed, so closing the dialog gives it.
        /// </summary>
        protected void answerByButtons()
        {
            this.buttonLeftAction.Click += delegate { answer(1); };
            this.buttonMiddleAction.Click += delegate { answer(2); };
            this.buttonRightAction.Click += delegate { answer(3); };
            // By the time Shown fires, the owner passed to Show or ShowDialog is set, so the
            // default can reach it.
            this.Shown += delegate
            {
                FormMain parentForm = this.Owner as FormMain;
                if (parentForm != null)
                {
                    parentForm.setLastResponseValue(2);
                }
                // The right button gets focus, so pressing Enter presses it.
                this.buttonRightAction.Focus();
            };
        }

        /// <summary>
        /// Tells the owning main window which button answered: 1 left, 2 middle, 3 right.
        /// </summary>
        protected void answer(uint value)
        {
            // Without a FormMain owner the answer is dropped, but the dialog still closes.
            FormMain parentForm = this.Owner as FormMain;
            if (parentForm != null)
            {
                parentForm.setLastResponseValue(value);
            }
            // The value is recorded before closing, so it is already set when ShowDialog returns
            // to the owner.
            this.Close();
        }
    }
}
