/*
 * Builds a message-box dialog at run time. The constructor fills in the caption, the text and an
 * icon, then adds one button per DialogResult for the given MessageBoxButtons value. The caller
 * reads the pressed button from ShowDialog(). Button texts come from MessageBoxManager fields, and
 * the dialog size is computed from the wrapped label text instead of being set in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalraLin
{
    /// <summary>
    /// Eigene Messagebox: ShowDialog() liefert die gedrueckte Schaltfläche
    /// </summary>
    public class Form_MessageBox : Form
    {
        private PictureBox pictureBox_Icon;
        private Label label_Text;

        public Form_MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            Text = caption;
            label_Text.Text = text;
            pictureBox_Icon.Image = GetIcon(icon).ToBitmap();

            // A MessageBoxButtons value not listed here adds no buttons and skips the size
            // computation.
            switch (buttons)
            {
                case MessageBoxButtons.OK: AddButtons(DialogResult.OK); break;
                case MessageBoxButtons.OKCancel: AddButtons(DialogResult.OK, DialogResult.Cancel); break;
                case MessageBoxButtons.AbortRetryIgnore: AddButtons(DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore); break;
                case MessageBoxButtons.YesNoCancel: AddButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel); break;
                case MessageBoxButtons.YesNo: AddButtons(DialogResult.Yes, DialogResult.No); break;
                case MessageBoxButtons.RetryCancel: AddButtons(DialogResult.Retry, DialogResult.Cancel); break;
            }
        }

        /// <summary>
        /// Any unmatched value, including None, uses the 'none' resource icon.
        /// </summary>
        private Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return Properties.Resources.error;
                case MessageBoxIcon.Information: return Properties.Resources.INFO;
                case MessageBoxIcon.Question: return Properties.Resources.question;
                case MessageBoxIcon.Warning: return Properties.Resources.warning;
                default: return Properties.Resources.none;
            }
        }

        // Schaltflächen mit den Texten des MessageBoxManagers rechts unter dem Text, die erste ist die Vorgabe
        private void AddButtons(params DialogResult[] results)
        {
            // The measuring width is capped at 400, matching the label's MaximumSize, so long text
            // wraps and grows in height instead.
            Size text = label_Text.GetPreferredSize(new Size(400, 0));
            // The width is the larger of the text's right edge plus a margin and the button row.
            // Each button takes 81 (75 wide plus a gap of 6), plus 18 in all; for example, three
            // buttons need 261.
            int width = Math.Max(label_Text.Left + text.Width + 12, results.Length * 81 + 18);
            // Buttons start 24 below the taller of the text and the 32-pixel icon.
            int top = Math.Max(text.Height, 32) + 24;
            ClientSize = new Size(width, top + 35);

            for (int i = 0; i < results.Length; i++)
            {
                Button b = new Button();
                b.DialogResult = results[i];
                // Buttons are right-aligned. With width 261 and three buttons, i=0 gives
                // 261-12-243+6=12, and the last button ends at 174+75=249.
                b.Location = new Point(width - 12 - (results.Length - i) * 81 + 6, top);
                switch (results[i])
                {
                    case DialogResult.OK: b.Text = MessageBoxManager.OK; break;
                    case DialogResult.Cancel: b.Text = MessageBoxManager.Cancel; CancelButton = b; break;
                    case DialogResult.Abort: b.Text = MessageBoxManager.Abort; break;
                    case DialogResult.Retry: b.Text = MessageBoxManager.Retry; break;
                    case DialogResult.Ignore: b.Text = MessageBoxManager.Ignore; break;
                    case DialogResult.Yes: b.Text = MessageBoxManager.Yes; break;
                    case DialogResult.No: b.Text = MessageBoxManager.No; break;
                }
                Controls.Add(b);
                // The first button becomes AcceptButton, so Enter picks it.
                if (i == 0)
                    AcceptButton = b;
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox_Icon = new PictureBox();
            this.label_Text = new Label();
            this.SuspendLayout();
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.Location = new Point(12, 12);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new Size(32, 32);
            this.pictureBox_Icon.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // label_Text
            // 
            this.label_Text.AutoSize = true;
            this.label_Text.Location = new Point(56, 12);
            this.label_Text.MaximumSize = new Size(400, 0);
            this.label_Text.MinimumSize = new Size(0, 32);
            this.label_Text.Name = "label_Text";
            this.label_Text.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Form_MessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.pictureBox_Icon);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
