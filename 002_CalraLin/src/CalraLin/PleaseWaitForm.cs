using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalraLin
{
    /// <summary>
    /// Small borderless window that DownloadCurve shows over the graph while traces are read.
    /// </summary>
    public partial class PleaseWaitForm : Form
    {
        private Label lWait;

        public PleaseWaitForm()
        {
            this.lWait = new Label();
            this.lWait.Dock = DockStyle.Fill;
            this.lWait.TextAlign = ContentAlignment.MiddleCenter;
            this.lWait.Font = new Font("Arial", 12f, FontStyle.Bold);
            this.Controls.Add(this.lWait);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ClientSize = new Size(200, 60);
        }

        /// <summary>
        /// Text shown in the window, e.g. 'Wait...'.
        /// </summary>
        public string Label_Wait
        {
            set { lWait.Text = value; }
        }
    }
}
