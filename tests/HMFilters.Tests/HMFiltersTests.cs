/*
 * Builds the filter plug-in forms the way their host does, through reflection on the first
 * constructor with each argument bound by its parameter type, then drives their controls and
 * checks the point lists they change in place. A shown host form holds a ZedGraphControl with four
 * one-point curves. The HMFPlugin test edits those curves through simulated key and mouse events.
 * Other tests cover the curve container's background calculation and grid editing, and the
 * progress column's drawing. Dispose disposes every open form, so no form outlives its test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HMFilters;
using Xunit;
using ZedGraph;

namespace CalraLin.Tests
{
    public class HMFiltersTests : IDisposable
    {
        readonly Form host = new Form { ClientSize = new Size(500, 400) };
        readonly ZedGraphControl zed = new ZedGraphControl { Dock = DockStyle.Fill };

        public HMFiltersTests()
        {
            // The chart as SellaTra sets it up: four curves, each starting with one point.
            for (int i = 0; i < 4; i++) zed.GraphPane.AddCurve("Curve" + (i + 1), new double[] { 0 }, new double[] { 0 }, Color.Blue);
            host.Controls.Add(zed);
            host.Show();
        }

        public void Dispose()
        {
            // ToArray copies the list first, because disposing a form removes it from OpenForms
            // and would change the collection during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
        }

        /// <summary>Creates a plug-in form the way SellaTra's LoadDllFilterForm does: first constructor, arguments bound by type.</summary>
        Form Plugin(string entry, IPointList points)
        {
            // An entry is ';'-separated: the first part names the type in the HMFilters namespace,
            // and the second must be "Form".
            string[] info = entry.Split(';');
            Assert.Equal("Form", info[1]);
            Type type = typeof(HMFPlugin).Assembly.GetType("HMFilters." + info[0]);
            ParameterInfo[] ps = type.GetConstructors()[0].GetParameters();
            object[] args = new object[ps.Length];
            foreach (ParameterInfo p in ps)
            {
                // Binding goes by the type's full name: both point-list types get the same list, a
                // string must be the parameter named Language, and any other type fails the test.
                switch (p.ParameterType.FullName)
                {
                    case "ZedGraph.IPointList":
                    case "ZedGraph.PointPairList": args[p.Position] = points; break;
                    case "System.String": Assert.Equal("Language", p.Name); args[p.Position] = "English"; break;
                    case "ZedGraph.ZedGraphControl": args[p.Position] = zed; break;
                    default: throw new Exception("SellaTra cannot bind " + p.ParameterType);
                }
            }
            Form form = (Form)Activator.CreateInstance(type, args);
            form.Show();
            return form;
        }

        Form BaseFilters(PointPairList points)
        {
            return Plugin(BaseFiltersForm.GetInformation("English")[0], points);
        }

        static void Apply(Form form, string control, decimal value, string button)
        {
            Ui.Field<NumericUpDown>(form, control).Value = value;
            Ui.Field<Button>(form, button).PerformClick();
        }

        static string Text(PointPairList points)
        {
            // Y is rounded to 6 digits so that sums such as 1 + 1.25 compare as plain text.
            return string.Join(" ", points.Select(p => p.X + ":" + Math.Round(p.Y, 6)));
        }

        [Fact]
        public void OffsetAddsTheValueToEveryY()
        {
            PointPairList points = new PointPairList(new double[] { 0, 1, 2 }, new double[] { 1, -2, 0.5 });
            Form form = BaseFilters(points);
            Assert.EndsWith(": English", Ui.Field<System.Windows.Forms.Label>(form, "label1").Text);
            Apply(form, "nOffset", 1.25m, "bOffset");
            Assert.Equal("0:2.25 1:-0.75 2:1.75", Text(points));
        }

        [Fact]
        public void MovingAverageTakesTheMeanOfTheValuesPresentAtTheTail()
        {
            PointPairList flat = new PointPairList(new double[] { 0, 1, 2, 3, 4 }, new double[] { 1, 1, 1, 1, 1 });
            Apply(BaseFilters(flat), "nAveragePoints", 3, "button1");
            Assert.Equal("0:1 1:1 2:1 3:1 4:1", Text(flat));

            PointPairList ramp = new PointPairList(new double[] { 0, 1, 2, 3, 4 }, new double[] { 1, 2, 3, 4, 8 });
            Apply(BaseFilters(ramp), "nAveragePoints", 3, "button1");
            // A window of 3 averages the point and the ones after it, or fewer at the tail: point
            // 0 is (1+2+3)/3 = 2, point 2 is (3+4+8)/3 = 5, point 3 is (4+8)/2 = 6 and point 4
            // stays 8.
            Assert.Equal("0:2 1:3 2:5 3:6 4:8", Text(ramp));

            // a window longer than the curve: no full window, every point averages what is left
            ramp = new PointPairList(new double[] { 0, 1, 2, 3, 4 }, new double[] { 1, 2, 3, 4, 8 });
            Apply(BaseFilters(ramp), "nAveragePoints", 10, "button1");
            // Point 0 averages all five values, 18/5 = 3.6, and point 1 the remaining four, 17/4 =
            // 4.25.
            Assert.Equal("0:3.6 1:4.25 2:5 3:6 4:8", Text(ramp));
        }

        [Fact]
        public void LinearInterpolationFillsGapsWiderThanTheStepAndSortsByX()
        {
            PointPairList points = new PointPairList(new double[] { 0, 1, 1.2 }, new double[] { 0, 2, 3 });
            Form form = BaseFilters(points);
            Apply(form, "nStep", 0.4m, "bLinearInterpolieren");
            // The gap from 0 to 1 is wider than 0.4, so 0.4 and 0.8 are added on the line y = 2x;
            // the gap from 1 to 1.2 is only 0.2, so nothing is added there.
            Assert.Equal("0:0 0.4:0.8 0.8:1.6 1:2 1.2:3", Text(points));

            PointPairList unsorted = new PointPairList(new double[] { 0, 2, 1 }, new double[] { 0, 2, 5 });
            Apply(BaseFilters(unsorted), "nStep", 1, "bLinearInterpolieren");
            // The point added at x = 1 between 0 and 2 lies on their line (y = 1) and, after
            // sorting, sits beside the original (1, 5).
            Assert.Equal("0:0 1:1 1:5 2:2", Text(unsorted));
        }

        [Fact]
        public void HMFPluginCreatesZeroPointsAndCtrlMouseMoveSetsClampedY()
        {
            // The form is given curve 1's points, yet the zero points it creates land in curve 0,
            // the curve checked below.
            Form form = Plugin(HMFPlugin.GetInformation("English")[0], zed.GraphPane.CurveList[1].Points);
            Apply(form, "numericUpDown1", 5, "button1");
            IPointList curve = zed.GraphPane.CurveList[0].Points;
            Assert.Equal(5, curve.Count);
            Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(new PointPair(i, 0), curve[i]));

            Action<double, double> move = (x, y) =>
            {
                // Axis values are turned into pixels and rounded before being sent as a mouse
                // move, so the Y read back is only close to the one asked for.
                PointF p = zed.GraphPane.GeneralTransform(x, y, CoordType.AxisXYScale);
                Ui.Call(zed, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, (int)Math.Round(p.X), (int)Math.Round(p.Y), 0));
            };
            // Pressing Ctrl before editing is switched on has no effect, and after button2 is
            // clicked Ctrl must be pressed again.
            Ui.Call(zed, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.ControlKey));
            move(2.2, 0.5);
            Assert.Equal(0, curve[2].Y);           // editing is still off

            Ui.Field<Button>(form, "button2").PerformClick();
            move(2.2, 0.5);
            Assert.Equal(0, curve[2].Y);           // no Ctrl since editing started
            Ui.Call(zed, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.ControlKey));
            move(2.2, 0.5);
            Assert.InRange(curve[2].Y, 0.4, 0.6);
            move(3.4, 7);
            move(4.1, -7);
            // Values outside the range are clamped: 7 gives 1 at point 3 and -7 gives -1 at point
            // 4, while points 0 and 1 keep 0.
            Assert.Equal(new double[] { 0, 0, curve[2].Y, 1, -1 }, Enumerable.Range(0, 5).Select(i => curve[i].Y));

            // With Ctrl released, moves no longer set Y.
            Ui.Call(zed, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            move(1.1, 0.5);
            Assert.Equal(0, curve[1].Y);
            Ui.Field<Button>(form, "button2").PerformClick();
            Ui.Call(zed, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.ControlKey));
            move(1.1, 0.5);
            Assert.Equal(0, curve[1].Y);           // editing switched off again
        }

        static void WaitReady(HMFCurveContainer container)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Pumps messages so results posted from the background calculation arrive, for at most
            // 10 s, then requires the container to be ready.
            while (!container.IsReady() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
            Assert.True(container.IsReady());
        }

        [Fact]
        public void ContainerComputesCurvesWithProgressAndAddsTheirSum()
        {
            SynchronizationContext old = SynchronizationContext.Current;
            // The container's progress goes through the current synchronization context; the
            // previous context is restored in finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                // Hides the chart so the grid can fill the host.
                zed.Visible = false;
                host.Controls.Add(grid);
                HMFCurveContainer container = new HMFCurveContainer(grid);
                container.Add(new FromCalculated("a", new double[] { 1, 2, 3, 4 }));
                container.Add(new FromCalculated("b", new double[] { 10, 20 }));
                var progress = new System.Collections.Generic.List<string>();
                // Records each change in column 4, the progress column, as "row:value".
                grid.CellValueChanged += (s, e) => { if (e.ColumnIndex == 4) progress.Add(e.RowIndex + ":" + grid[e.ColumnIndex, e.RowIndex].Value); };

                container.CalcValues(4);
                WaitReady(container);
                // Curve a's row reports 25, 50, 75 and 100, then 100 once more.
                Assert.Equal(new[] { "0:25", "0:50", "0:75", "0:100", "0:100" }, progress.Where(p => p.StartsWith("0:")));
                Assert.Equal("1:100", progress.Last(p => p.StartsWith("1:")));

                container.AddSumOfCurves();
                container.AddSumOfCurves();        // the old sum is replaced, not summed in
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("Calculated", grid[0, 2].Value);
                // Each of b's two values covers two of a's four points: 1+10 = 11, 2+10 = 12, 3+20
                // = 23 and 4+20 = 24.
                Assert.Equal(new double[] { 11, 12, 23, 24 }, ((HMFCurve)grid[0, 2].Tag).GetValues());

                grid[2, 0].Value = "2.5";
                grid[3, 0].Value = "0.75";
                // Setting Value in code does not end an edit, so the handler is called directly;
                // columns 2 and 3 set Period and Aplitude.
                Ui.Call(container, "_grid_CellEndEdit", grid, new DataGridViewCellEventArgs(2, 0));
                Ui.Call(container, "_grid_CellEndEdit", grid, new DataGridViewCellEventArgs(3, 0));
                HMFCurve a = (HMFCurve)grid[0, 0].Tag;
                Assert.Equal(new[] { 2.5, 0.75 }, new[] { a.Period, a.Aplitude });

                // text that is no number is rejected and the cell shows the curve's value again
                grid[2, 0].Value = "abc";
                grid[3, 0].Value = "";
                Ui.Call(container, "_grid_CellEndEdit", grid, new DataGridViewCellEventArgs(2, 0));
                Ui.Call(container, "_grid_CellEndEdit", grid, new DataGridViewCellEventArgs(3, 0));
                Assert.Equal(new[] { 2.5, 0.75 }, new[] { a.Period, a.Aplitude });
                Assert.Equal(new object[] { 2.5, 0.75 }, new[] { grid[2, 0].Value, grid[3, 0].Value });

                // with only the sum left, or nothing, there is nothing to sum
                DataGridView other = new DataGridView { AllowUserToAddRows = false };
                HMFCurveContainer alone = new HMFCurveContainer(other);
                // Both calls must leave the grid with no rows.
                alone.AddSumOfCurves();
                alone.Add(new FromCalculated("Calculated", new double[] { 1, 2 }));
                alone.AddSumOfCurves();
                Assert.Equal(0, other.Rows.Count);
            }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
        }

        [Fact]
        public void ProgressColumnDrawsABarAsWideAsThePercentage()
        {
            DataGridView grid = new DataGridView { Size = new Size(300, 120), AllowUserToAddRows = false, RowHeadersVisible = false };
            grid.Columns.Add(new Dalsavik.DataGridViewProgressColumn { Width = 200 });
            grid.Rows.Add(new object[] { 50 });
            grid.Rows.Add(new object[] { 0 });
            host.Controls.Add(grid);
            grid.BringToFront();
            grid.ClearSelection();
            Bitmap bmp = new Bitmap(grid.Width, grid.Height);
            grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, grid.Size));
            // Samples one pixel at half the cell's height, x pixels from its left edge, and counts
            // it as green when G > 100 while R and B are below 100.
            Func<int, int, bool> green = (row, x) =>
            {
                Rectangle r = grid.GetCellDisplayRectangle(0, row, false);
                Color c = bmp.GetPixel(r.X + x, r.Y + r.Height / 2);
                return c.G > 100 && c.R < 100 && c.B < 100;
            };
            // At 50 % of a 200 px column the bar ends between 90 and 110 px, while the row at 0 %
            // shows no green at all.
            Assert.True(green(0, 60) && green(0, 90));
            Assert.False(green(0, 110) || green(0, 150));
            Assert.False(green(1, 60));
        }
    }
}
