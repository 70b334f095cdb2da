using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace CalraLin
{
    /// <summary>
    /// Shows one point of a curve: time (X), voltage (Y) and, for curves from an .hmpc file, which
    /// carry a Tag, current (Z). Back and next step through the points, update writes the typed
    /// values into the point and keeps the curve sorted by X, refresh reads the point again.
    /// </summary>
    public partial class PointEditor : Form
    {
        MainForm main;
        CurveItem curve;
        int point;

        System.Windows.Forms.Label lPoint, lTime, lVoltage, lCurrent;
        TextBox tTime, tVoltage, tCurrent;
        Button bBack, bNext, bUpdate, bRefresh;
        GroupBox grChange;

        public PointEditor(MainForm mainform, CurveItem curveItem, int actualPoint)
        {
            main = mainform;
            curve = curveItem;
            InitializeComponent();
            LoadLanguage();
            RefreshLabels(actualPoint);
        }

        private void InitializeComponent()
        {
            lPoint = new System.Windows.Forms.Label { Location = new Point(12, 12), Size = new Size(236, 20) };
            grChange = new GroupBox { Location = new Point(12, 36), Size = new Size(236, 110) };
            lTime = new System.Windows.Forms.Label { Location = new Point(8, 22), Size = new Size(90, 20) };
            lVoltage = new System.Windows.Forms.Label { Location = new Point(8, 50), Size = new Size(90, 20) };
            lCurrent = new System.Windows.Forms.Label { Location = new Point(8, 78), Size = new Size(90, 20) };
            tTime = new TextBox { Location = new Point(100, 20), Size = new Size(126, 20) };
            tVoltage = new TextBox { Location = new Point(100, 48), Size = new Size(126, 20) };
            tCurrent = new TextBox { Location = new Point(100, 76), Size = new Size(126, 20) };
            grChange.Controls.AddRange(new Control[] { lTime, lVoltage, lCurrent, tTime, tVoltage, tCurrent });
            bBack = new Button { Location = new Point(12, 154), Size = new Size(56, 24) };
            bNext = new Button { Location = new Point(72, 154), Size = new Size(56, 24) };
            bUpdate = new Button { Location = new Point(132, 154), Size = new Size(56, 24) };
            bRefresh = new Button { Location = new Point(192, 154), Size = new Size(56, 24) };
            bBack.Click += new EventHandler(bBack_Click);
            bNext.Click += new EventHandler(bNext_Click);
            bUpdate.Click += new EventHandler(bUpdate_Click);
            bRefresh.Click += new EventHandler(bRefresh_Click);
            Controls.AddRange(new Control[] { lPoint, grChange, bBack, bNext, bUpdate, bRefresh });
            AcceptButton = bUpdate;
            ClientSize = new Size(260, 190);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void LoadLanguage()
        {
            Text = main.rm.GetString("PointEditor");
            grChange.Text = main.rm.GetString("Change");
            lTime.Text = main.rm.GetString("Time");
            lVoltage.Text = main.rm.GetString("Voltage");
            lCurrent.Text = main.rm.GetString("Current");
            bBack.Text = main.rm.GetString("Back");
            bNext.Text = main.rm.GetString("Next");
            bUpdate.Text = main.rm.GetString("Update");
            bRefresh.Text = main.rm.GetString("Refresh");
        }

        /// <summary>
        /// Shows the given point, e.g. 'Point 3 / 10' for index 2 of ten points; an index outside
        /// the curve is moved to its first or last point.
        /// </summary>
        public void RefreshLabels(int actualPoint)
        {
            point = Math.Max(0, Math.Min(actualPoint, curve.Points.Count - 1));
            bool withZ = curve.Tag != null;
            lCurrent.Visible = withZ;
            tCurrent.Visible = withZ;
            if (curve.Points.Count == 0)
            {
                lPoint.Text = main.rm.GetString("Point") + " 0 / 0";
                tTime.Text = tVoltage.Text = tCurrent.Text = "";
                return;
            }
            lPoint.Text = main.rm.GetString("Point") + " " + (point + 1) + " / " + curve.Points.Count;
            tTime.Text = curve.Points[point].X.ToString();
            tVoltage.Text = curve.Points[point].Y.ToString();
            tCurrent.Text = curve.Points[point].Z.ToString();
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            RefreshLabels(point - 1);
        }

        private void bNext_Click(object sender, EventArgs e)
        {
            RefreshLabels(point + 1);
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            RefreshLabels(point);
        }

        /// <summary>
        /// Writes the typed values into the point; input that is not a number changes nothing. A
        /// new time re-sorts the curve, and the editor follows the point to its new index.
        /// </summary>
        private void bUpdate_Click(object sender, EventArgs e)
        {
            if (curve.Points.Count == 0) return;
            double x, y, z;
            try
            {
                x = double.Parse(tTime.Text);
                y = double.Parse(tVoltage.Text);
                z = curve.Tag != null ? double.Parse(tCurrent.Text) : curve.Points[point].Z;
            }
            catch
            {
                return;
            }
            PointPair p = curve.Points[point];
            p.X = x;
            p.Y = y;
            p.Z = z;
            main.Sort(curve.Points);
            for (int i = 0; i < curve.Points.Count; i++)
                if (curve.Points[i].X == x && curve.Points[i].Y == y && curve.Points[i].Z == z)
                {
                    point = i;
                    break;
                }
            main.ZGraph.Refresh();
            RefreshLabels(point);
        }
    }
}
