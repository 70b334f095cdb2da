/*
 * Edits the comment of a Measurement in a multiline text box and writes it back only in the OK
 * click handler, so Cancel leaves the measurement as it was. The title and button texts are looked
 * up in the resource manager, and missing button texts keep the designer defaults.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace CalraLin
{
    /// <summary>
    /// Dialog für den Kommentar einer Messung
    /// </summary>
    public class FormComment : Form
    {
        Measurement measurement;

        private TextBox textBox_Comment;
        private Button button_OK;
        private Button button_Cancel;

        public FormComment(Measurement m, ResourceManager rm)
        {
            measurement = m;
            InitializeComponent();

            Text = Calraro.Common.GetString("commentToolStripMenuItem", rm);
            Calraro.Common.SetString(button_OK, rm);
            Calraro.Common.SetString(button_Cancel, rm);

            // der Kommentar trennt Zeilen mit '\n'
            textBox_Comment.Lines = measurement.Comment.Split('\n');
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Joins with '\n', the same separator the constructor splits on, so the stored format
            // is kept.
            measurement.Comment = String.Join("\n", textBox_Comment.Lines);
        }

        private void InitializeComponent()
        {
            this.textBox_Comment = new TextBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // textBox_Comment
            // 
            this.textBox_Comment.AcceptsReturn = true;
            this.textBox_Comment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Comment.Location = new Point(12, 12);
            this.textBox_Comment.Multiline = true;
            this.textBox_Comment.Name = "textBox_Comment";
            this.textBox_Comment.ScrollBars = ScrollBars.Vertical;
            this.textBox_Comment.Size = new Size(360, 160);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new Point(216, 180);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.Text = "OK";
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(297, 180);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.Text = "Cancel";
            // 
            // FormComment
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(384, 212);
            this.Controls.Add(this.textBox_Comment);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "FormComment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
