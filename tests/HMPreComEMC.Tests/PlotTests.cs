/*
 * xUnit tests that drive a live main window through its menu items, buttons and private handlers,
 * then check the peak list, the marker list, the plot pane, dialogs and written files. Each test
 * gets a newly shown form and its own temporary folder. Dispose tears both down. Most tests first
 * load the demo trace and run a prescan through DemoTrace. They then read the ZedGraph pane for
 * labels, curves and axis scales. Dialog answers from Ui.MessageBox, Ui.Answer and Ui.FileDialog
 * are set up before the click that opens the matching dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace CalraLin.Tests
{
    /// <summary>
    /// xUnit builds a new instance of this class for every test, so the constructor and Dispose run
    /// once per test and no form or folder is shared between tests.
    /// </summary>
    public class PlotTests : IDisposable
    {
        readonly MainForm form = new MainForm();
        /// <summary>
        /// The GUID in "N" format gives a fresh folder name per instance, so repeated or parallel
        /// runs do not write into each other's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "plot" + Guid.NewGuid().ToString("N"));

        public PlotTests()
        {
            form.Show();
            // Pumps the queued window messages so the shown form has loaded and laid out before
            // tests map frequencies to screen points.
            Application.DoEvents();
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Marks the trace as saved; the settings test shows that closing with an unsaved trace
            // brings up a message box.
            form.Saved = true;
            form.markerlist.blMarker.Clear();
            form.Dispose();
            // The graph settings window is only hidden when closed and is kept in the form's
            // field, so it is disposed here on its own.
            F<GraphSettings>("graphSettings").Dispose();
            Ui.DisposeAnswered();
            // The recursive delete also removes the limit file and the pictures the tests write
            // into the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads a non-public field of the form by its name through Ui.Field, typed as T.
        /// </summary>
        T F<T>(string name) { return Ui.Field<T>(form, name); }
        /// <summary>
        /// PerformClick raises the item's Click as a user click would; DoEvents then lets redraws
        /// and posted work finish before the asserts read the state.
        /// </summary>
        void Click(string name) { F<ToolStripItem>(name).PerformClick(); Application.DoEvents(); }
        GraphPane Pane { get { return form.zedPlotter.GraphPane; } }
        Peaklist Peaks { get { return form.peaklist; } }
        Markerlist Markers { get { return form.markerlist; } }
        /// <summary>
        /// Collects the texts of pane text objects drawn in colour c; peak labels are checked with
        /// DarkOrange. Color's == also compares named-colour state, not only ARGB.
        /// </summary>
        string[] Labels(Color c) { return Pane.GraphObjList.OfType<TextObj>().Where(t => t.FontSpec.FontColor == c).Select(t => t.Text).ToArray(); }

        // Data → Demo, Measurement → Start prescan: the demo trace has emissions every 1.8 MHz, falling from 62 dBuV
        void DemoTrace()
        {
            Click("toolStripMenuItem_Data_Demo");
            Click("toolStripMenuItem_Measurement_StartPremeasure");
            // Guards the tests that follow against an empty prescan.
            Assert.True(form.measurement.spectrum.Count > 0);
        }

        // the screen point of a frequency on the foreground trace, as the plot's context menu remembers it
        Point Screen(double f)
        {
            // Converts the axis-scale point (f, 20) into pane pixels; Point.Round then takes the
            // nearest whole pixel, and PointToScreen moves it from plotter-client to screen
            // coordinates.
            PointF p = Pane.GeneralTransform(f, 20, CoordType.AxisXYScale);
            return form.zedPlotter.PointToScreen(Point.Round(p));
        }

        void Search(int count, int width)
        {
            // The count and width go in as text, so they pass through the form's own parsing on
            // the click.
            form.toolStripPeaksTextBox_PeakNumber.Text = count.ToString();
            form.toolStripPeaksTextBox_PeakWidth.Text = width.ToString();
            Click("toolStripPeaksButton_PeakDetect");
        }

        void SelectRow(DataGridView g, int r)
        {
            // Clearing first makes row r the whole selection, which the row commands then act on.
            g.ClearSelection();
            g.Rows[r].Selected = true;
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void PeakSearchListsAndDrawsAsManyPeaksAsTheCountBoxApartByTheWidth()
        {
            DemoTrace();
            Search(10, 35);
            // The second search replaces the first: exactly four peaks remain, not the ten found
            // before.
            Search(4, 400);

            double[] f = Peaks.blPeaks.Select(p => p.Frequency).ToArray();
            Assert.Equal(4, f.Length);
            Assert.Equal(1.8e6, f[0]);
            // Checks every pair a < b; with four peaks that is six differences, and each must be
            // at least 4 MHz.
            Assert.All(f.SelectMany(a => f.Where(b => b > a), (a, b) => b - a), d => Assert.True(d >= 4e6));
            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, Labels(Color.DarkOrange));
            Assert.Equal("Rx-Detector", form.dataGridViewPeaks.Rows[0].Cells[0].FormattedValue);

            // an empty count box is refused with a message and the peaks stay
            string seen = null;
            // The answer is set before the click; the callback receives the text the box shows.
            Ui.MessageBox("OK", s => seen = s);
            form.toolStripPeaksTextBox_PeakNumber.Text = "";
            Click("toolStripPeaksButton_PeakDetect");
            Assert.Equal(form.resourcemanager.GetString("Message_InvalidInput"), seen);
            // The refused search leaves the earlier four frequencies unchanged, in the same order.
            Assert.Equal(f, Peaks.blPeaks.Select(p => p.Frequency));
        }

        [Fact]
        public void PeaksAddedByHandAndAtTheMouseAreRemovedClearedAndCopiedToTheMarkers()
        {
            DemoTrace();
            Search(2, 35);
            // After the two found peaks, the hand-added third one is appended at 5.4 MHz and
            // tagged as coming from the user.
            Click("toolStripPeaksButton_PeakAddManual");
            Assert.Equal(5.4e6, Peaks.blPeaks[2].Frequency);
            Assert.Equal(Peaklist.SourceUser, Peaks.blPeaks[2].Source);

            // The context menu item takes its position from its Tag, so setting the Tag to the
            // screen point of 20 MHz adds the peak there without opening the menu.
            F<ToolStripMenuItem>("addPeakToolStripMenuItem").Tag = Screen(20e6);
            Click("addPeakToolStripMenuItem");
            // The ±0.1 MHz window allows for the pixel rounding in Screen.
            Assert.InRange(Peaks.blPeaks[3].Frequency, 19.9e6, 20.1e6);
            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, Labels(Color.DarkOrange));

            SelectRow(form.dataGridViewPeaks, 3);
            Click("toolStripMenuItem_Peak_ToMarkerlist");
            // The marker list starts empty, so the copied peak becomes marker 0 at the same
            // frequency.
            Assert.Equal(Peaks.blPeaks[3].Frequency, Markers.blMarker[0].Frequency);

            SelectRow(form.dataGridViewPeaks, 1);
            Click("toolStripMenuItem_Peak_Remove");
            // Removing row 1 shifts the later peaks up, and the labels are renumbered P1 to P3.
            Assert.Equal(new[] { 1.8e6, 5.4e6, Markers.blMarker[0].Frequency }, Peaks.blPeaks.Select(p => p.Frequency));
            Assert.Equal(new[] { "P1", "P2", "P3" }, Labels(Color.DarkOrange));

            Click("toolStripMenuItem_Peak_Clear");
            Assert.Empty(Peaks.blPeaks);
            Assert.Empty(Labels(Color.DarkOrange));
        }

        [Fact]
        public void TickedPeakGetsTheFinalLevelAndIsDrawnThere()
        {
            DemoTrace();
            Search(3, 35);
            // Unticks all peaks first, so only the one ticked below takes part in the final
            // measurement.
            foreach (Peaklist.Peak p in Peaks.blPeaks) p.FinalMeasure = false;
            // Calls the private grid handler directly for column 6 of row 1, which ticks that
            // peak.
            Ui.Call(form, "dataGridViewPeaks_CellContentClick", form.dataGridViewPeaks, new DataGridViewCellEventArgs(6, 1));
            Assert.True(Peaks.blPeaks[1].FinalMeasure);

            Click("toolStripMainButton_StartFinalmeasure");
            // Only the ticked peak gets a final level above NoLevel.
            Assert.Equal(new[] { false, true, false }, Peaks.blPeaks.Select(p => p.LevelF > Peaklist.NoLevel));
            // A peak without a final level shows an empty cell in column 3.
            Assert.Equal("", form.dataGridViewPeaks.Rows[0].Cells[3].FormattedValue);
            // the peak is drawn at its final level
            LineItem mark = Pane.CurveList.OfType<LineItem>().First(c => c.Tag is HMarker && ((HMarker)c.Tag).Text == "P2");
            // The P2 marker curve's first point sits at the final level, not at the prescan level.
            Assert.Equal(Peaks.blPeaks[1].LevelF, mark.Points[0].Y);
        }

        [Fact]
        public void CopyPutsThePeakAndTheMarkerTableOnTheClipboard()
        {
            DemoTrace();
            Search(2, 35);
            form.dataGridViewPeaks.SelectAll();
            Click("toolStripMenuItem_Peak_Copy");
            // The expected text uses a comma as the decimal separator with four decimals.
            Assert.Contains("3,6000 MHz", Clipboard.GetText());

            Click("toolStripMarkersButton_MarkerAdd");
            form.dataGridViewMarker.SelectAll();
            Click("toolStripMenuItem_Marker_Copy");
            Assert.Contains("1,8000 MHz", Clipboard.GetText());
        }

        [Fact]
        public void MarkersAreAddedMovedRemovedClearedAndCopiedToThePeaks()
        {
            DemoTrace();
            Click("toolStripMarkersButton_MarkerAdd");
            // A marker added from the toolbar goes to the highest emission, 1.8 MHz.
            Assert.Equal(1.8e6, Markers.blMarker[0].Frequency);

            F<ToolStripMenuItem>("addMarkerToolStripMenuItem").Tag = Screen(9.1e6);
            Click("addMarkerToolStripMenuItem");
            Assert.InRange(Markers.blMarker[1].Frequency, 9.05e6, 9.15e6);

            // The double-click handler reads the cursor, so the cursor is moved to 12.65 MHz
            // first; the marker lands on the emission at 12.6 MHz.
            Cursor.Position = Screen(12.65e6);
            Ui.Call(form, "zedPlotter_DoubleClick", form.zedPlotter, EventArgs.Empty);
            Assert.Equal(12.6e6, Markers.blMarker[2].Frequency);
            Assert.Equal(new[] { "1", "2", "3" }, Pane.GraphObjList.OfType<TextObj>().Select(t => t.Text));

            SelectRow(form.dataGridViewMarker, 1);
            // Acts on the selected marker 2: to-highest moves it to 1.8 MHz, and to-next then
            // moves it to 3.6 MHz.
            Click("toolStripMarkersButton_MarkerToHighest");
            Assert.Equal(1.8e6, Markers.blMarker[1].Frequency);
            Click("toolStripMarkersButton_MarkerToNext");
            Assert.Equal(3.6e6, Markers.blMarker[1].Frequency);
            // The curve drawn for marker "2" follows its new level.
            Assert.Equal(Markers.blMarker[1].Level, Pane.CurveList.OfType<LineItem>().Where(c => c.Tag is HMarker).First(c => ((HMarker)c.Tag).Text == "2").Points[0].Y);

            Click("toolStripMenuItem_Marker_ToPeaklist");
            // Single also checks that exactly one peak was copied.
            Assert.Equal(3.6e6, Peaks.blPeaks.Single().Frequency);

            Click("toolStripMenuItem_Marker_Remove");
            // Removing marker 2 renumbers the remaining markers to 1 and 2.
            Assert.Equal(new[] { 1, 2 }, Markers.blMarker.Select(m => m.Index));
            Click("toolStripMenuItem_Marker_Clear");
            Assert.Empty(Markers.blMarker);
            // After clearing, the only HMarker-tagged objects left on the pane may be DarkOrange
            // ones.
            Assert.DoesNotContain(Pane.GraphObjList, o => o.Tag is HMarker && ((HMarker)o.Tag).Color != Color.DarkOrange);
        }

        [Fact]
        public void MarkersOfASortedGridKeepTheirNumberWhenMoved()
        {
            DemoTrace();
            // All three markers start at the highest emission; the next steps move marker 2 to 3.6
            // MHz and marker 3 two emissions on.
            for (int i = 0; i < 3; i++) Click("toolStripMarkersButton_MarkerAdd");
            SelectRow(form.dataGridViewMarker, 1);
            Click("toolStripMarkersButton_MarkerToNext");
            SelectRow(form.dataGridViewMarker, 2);
            Click("toolStripMarkersButton_MarkerToNext");
            Click("toolStripMarkersButton_MarkerToNext");
            // Finds where the marker with label t is drawn by the X of its curve's points.
            Func<string, double> drawnAt = t => Pane.CurveList.Select(c => c.Tag as HMarker).First(h => h != null && h.Text == t).Points.X;

            // a click on the index header sorts the grid 3, 2, 1: the top row is marker 3
            form.dataGridViewMarker.Sort(form.dataGridViewMarker.Columns[0], System.ComponentModel.ListSortDirection.Descending);
            SelectRow(form.dataGridViewMarker, 0);
            Click("toolStripMarkersButton_MarkerToHighest");
            // The bound list follows the grid's sort, while each marker keeps its own number.
            Assert.Equal(new[] { 3, 2, 1 }, Markers.blMarker.Select(m => m.Index));
            // Marker 3 went back to 1.8 MHz through the sorted top row, and marker 2 stayed at 3.6
            // MHz.
            Assert.Equal(new[] { 1.8e6, 1.8e6, 3.6e6 }, new[] { drawnAt("1"), drawnAt("3"), drawnAt("2") });
            Click("toolStripMarkersButton_MarkerToNext");
            Assert.Equal(new[] { 3, 2, 1 }, Markers.blMarker.Select(m => m.Index));
            Assert.Equal(new[] { 1.8e6, 3.6e6 }, new[] { drawnAt("1"), drawnAt("3") });
        }

        [Fact]
        public void ReferenceAndFrequencyEditGiveTheDeltasToReferenceAndLimit()
        {
            DemoTrace();
            Click("toolStripMarkersButton_MarkerAdd");
            Click("toolStripMarkersButton_MarkerAdd");
            SelectRow(form.dataGridViewMarker, 1);
            Click("toolStripMarkersButton_MarkerToNext");
            // Sets the selected marker 2, now at 3.6 MHz, as the reference.
            Click("toolStripMenuItem_MarkerContext_SetRef");
            Assert.Equal(2, Markers.ReferenceMarker);
            Assert.Equal(new[] { Color.Red, Color.GreenYellow }, Pane.CurveList.Where(c => c.Tag is HMarker).Select(c => c.Color).Reverse());
            // DeltaRef is the marker's level minus the reference marker's level, compared to six
            // decimals.
            Assert.Equal(Markers.blMarker[0].Level - Markers.blMarker[1].Level, Markers.blMarker[0].DeltaRef, 6);

            // a limit line at 50 dBuV from here on
            Measurement m = form.measurement;
            File.WriteAllText(Path.Combine(dir, "l.hlim"), "Name=L\nInterpolation=Lin\n100000;50\n40000000;50\nend\n");
            // Inserts the limit at index 1; setting Selected to 1 then picks that limit for the
            // deltas.
            m.LimitLines.Insert(1, new Measurement.LimitLine(Path.Combine(dir, "l.hlim")));
            m.LLBS1.Selected = 1;
            DataGridView g = form.dataGridViewMarker;
            g.CurrentCell = g.Rows[0].Cells[1];
            // The edit goes through the editing control, so EndEdit commits the text through the
            // grid's cell parsing.
            g.BeginEdit(true);
            g.EditingControl.Text = "10.8 MHz";
            g.EndEdit();
            Assert.Equal(10.8e6, Markers.blMarker[0].Frequency);
            // At 10.8 MHz the limit is 50, so DeltaLimit is the level minus 50.
            Assert.Equal(Markers.blMarker[0].Level - 50, Markers.blMarker[0].DeltaLimit, 6);
            // DeltaRef is recomputed for the new frequency against the unchanged reference.
            Assert.Equal(Markers.blMarker[0].Level - Markers.blMarker[1].Level, Markers.blMarker[0].DeltaRef, 6);
        }

        [Fact]
        public void ZoomInHalvesTheRangeOutGoesBackAndFullShowsAll()
        {
            DemoTrace();
            double min = Pane.XAxis.Scale.Min, max = Pane.XAxis.Scale.Max;
            Click("toolStripMainButton_PlotterZoomIN");
            // Zoom in halves the span around the same centre; the values are compared to three
            // decimals.
            Assert.Equal((max - min) / 2, Pane.XAxis.Scale.Max - Pane.XAxis.Scale.Min, 3);
            Assert.Equal((max + min) / 2, (Pane.XAxis.Scale.Max + Pane.XAxis.Scale.Min) / 2, 3);
            Click("toolStripMainButton_PlotterZoomIN");
            Click("toolStripMainButton_PlotterZoomOUT");
            // Two steps in and one step out leave half the original span, so out undoes a single
            // step.
            Assert.Equal((max - min) / 2, Pane.XAxis.Scale.Max - Pane.XAxis.Scale.Min, 3);
            Click("toolStripMainButton_PlotterZoomFULL");
            Assert.Equal(new[] { min, max }, new[] { Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max });

            Click("toolStripMainButton_PlotterLinLog");
            Click("showAllToolStripMenuItem");
            // Show all spans the sweep from its first frequency to its last one.
            Assert.Equal(new[] { form.measurement.freqPool.Frequencies[0], form.measurement.freqPool.GetLastFreq() }, new[] { Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max });
        }

        [Fact]
        public void HandDragsThePlotWithTheLeftButton()
        {
            DemoTrace();
            double min = Pane.XAxis.Scale.Min;
            Click("toolStripMainButton_PlotterZoomHAND");
            Point p = form.zedPlotter.PointToClient(Screen(15e6));
            // Calls the plotter's mouse handlers by name in the order down, move, up, with the
            // point 100 pixels further left each time.
            foreach (string m in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
            {
                Ui.Call(form.zedPlotter, m, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                p.X -= 100;
            }
            // Dragging to the left moves the view towards higher frequencies, so the axis minimum
            // grows.
            Assert.True(Pane.XAxis.Scale.Min > min);
        }

        [Fact]
        public void DotsLinesAndLinLogChangeThePlot()
        {
            DemoTrace();
            // The foreground trace is found as the blue curve.
            LineItem fore = (LineItem)Pane.CurveList.First(c => c.Color == Color.Blue);
            Click("toolStripMainButton_PlotterDotsLine");
            Assert.False(fore.Line.IsVisible);
            Assert.Equal(SymbolType.Circle, fore.Symbol.Type);
            Click("toolStripMainButton_PlotterDotsLine");
            Assert.True(fore.Line.IsVisible);
            Assert.Equal(SymbolType.None, fore.Symbol.Type);
            Click("toolStripMainButton_PlotterLinLog");
            Assert.Equal(AxisType.Log, Pane.XAxis.Type);
        }

        [Fact]
        public void GraphSettingsChangeTheScaleHideOnCloseAndShowAgain()
        {
            DemoTrace();
            // closing the window with the trace unsaved and cancelling leaves the scale at hand
            Ui.MessageBox("Cancel");
            // The unsaved trace brings up a prompt; answering Cancel keeps the form open.
            form.Close();
            Assert.True(form.Visible);
            Click("toolStripButton_Scale");
            GraphSettings gr = F<GraphSettings>("graphSettings");
            Assert.True(gr.Visible);
            Ui.Field<TextBox>(gr, "textBox_FreqMin").Text = "1000000";
            Ui.Field<TextBox>(gr, "textBox_FreqMax").Text = "5000000";
            Ui.Field<TextBox>(gr, "textBox_LevelMax").Text = "80";
            // Index 1 of the mode box gives a logarithmic frequency axis, as the assert below
            // shows.
            Ui.Field<ComboBox>(gr, "comboBox_Modus").SelectedIndex = 1;
            Ui.Field<Button>(gr, "Apply").PerformClick();
            Assert.Equal(new[] { 1e6, 5e6, 80 }, new[] { Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max, Pane.YAxis.Scale.Max });
            Assert.Equal(AxisType.Log, Pane.XAxis.Type);

            gr.Close();
            Assert.False(gr.Visible);
            Assert.False(gr.IsDisposed);
            Click("toolStripButton_Scale");
            // Opening the settings again reuses the hidden window, and its text boxes keep their
            // values.
            Assert.Same(gr, F<GraphSettings>("graphSettings"));
            Assert.True(gr.Visible);
            Assert.Equal("5000000", Ui.Field<TextBox>(gr, "textBox_FreqMax").Text);
        }

        [Fact]
        public void SaveAsPictureWritesEachFormat()
        {
            DemoTrace();
            foreach (var kind in new[] { Tuple.Create("bmp", ImageFormat.Bmp), Tuple.Create("gif", ImageFormat.Gif), Tuple.Create("jpg", ImageFormat.Jpeg), Tuple.Create("png", ImageFormat.Png) })
            {
                string file = Path.Combine(dir, "plot." + kind.Item1);
                Ui.FileDialog(file);
                Click("saveAsPictureToolStripMenuItem");
                // Image.FromFile keeps the file locked until it is disposed, so the using block
                // lets Dispose delete the folder.
                using (Image i = Image.FromFile(file))
                {
                    Assert.Equal(kind.Item2.Guid, i.RawFormat.Guid);
                    // The picture has the plotter control's pixel size.
                    Assert.Equal(form.zedPlotter.Size, i.Size);
                }
            }
        }

        [Fact]
        public void CommentDialogChangesTheMultiLineComment()
        {
            DemoTrace();
            form.measurement.Comment = "old";
            Ui.Answer(f =>
            {
                // Returning false lets any other form pass unhandled; true reports this one as
                // answered.
                if (!(f is FormComment)) return false;
                TextBox t = Ui.Field<TextBox>(f, "textBox_Comment");
                Assert.Equal("old", t.Text);
                t.Text = "first\r\nsecond";
                Ui.Field<Button>(f, "button_OK").PerformClick();
                return true;
            });
            Click("commentToolStripMenuItem");
            // The CRLF typed in the text box is stored as a bare LF.
            Assert.Equal("first\nsecond", form.measurement.Comment);
        }

        // ---------------------------------------------------------------- rules

        [Fact]
        public void GetFreqMapsAMainFormPointToTheFrequencyUnderIt()
        {
            DemoTrace();
            foreach (AxisType type in new[] { AxisType.Linear, AxisType.Log })
            {
                form.plotter.SetXAxis(type);
                // Refresh redraws with the new axis type before points are mapped.
                form.zedPlotter.Refresh();
                foreach (double f in new[] { 1e6, 7.5e6, 25e6 })
                    Assert.InRange(form.plotter.GetFreq(form.PointToClient(Screen(f))) / f, 0.97, 1.03);
            }
        }

        [Fact]
        public void MarkerFrequencyIsParsedWithItsUnitAndKeptInTheSweep()
        {
            DemoTrace();
            Click("toolStripMarkersButton_MarkerAdd");
            double last = form.measurement.freqPool.GetLastFreq();
            foreach (var c in new[] { Tuple.Create("250 kHz", 250e3), Tuple.Create("2,5MHz", 2.5e6), Tuple.Create("1.5e6", 1.5e6),
                Tuple.Create("4 GHz", last), Tuple.Create("1 Hz", form.measurement.freqPool.Frequencies[0]) })
            {
                // The arguments are row 0 and column 1, the frequency cell also edited in the
                // delta test.
                var e = new DataGridViewCellParsingEventArgs(0, 1, c.Item1, typeof(double), new DataGridViewCellStyle());
                Ui.Call(Markers, "dgv_CellParsing", form.dataGridViewMarker, e);
                Assert.True(e.ParsingApplied);
                Assert.Equal(c.Item2, (double)e.Value, 3);
            }
        }

        [Fact]
        public void MessageBoxReturnsTheClickedButton()
        {
            Ui.Answer(f =>
            {
                if (!(f is Form_MessageBox)) return false;
                // Buttons sorted by their left edge read Yes, No, Cancel from left to right.
                Assert.Equal(new[] { MessageBoxManager.Yes, MessageBoxManager.No, MessageBoxManager.Cancel }, Ui.Buttons(f).OrderBy(b => b.Left).Select(b => b.Text));
                Ui.Buttons(f).First(b => b.Text == MessageBoxManager.No).PerformClick();
                return true;
            });
            // Clicking No in the answered dialog makes ShowDialog return DialogResult.No.
            Assert.Equal(DialogResult.No, new Form_MessageBox("text", "caption", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question).ShowDialog());
        }

        [Fact]
        public void MissingTextsFallBackToTheKeyOrLeaveTheText()
        {
            // A key with no resource comes back as itself, both with the form's manager and with
            // no manager at all.
            Assert.Equal("No_Such_Key", Calraro.Common.GetString("No_Such_Key", form.resourcemanager));
            Assert.Equal("No_Such_Key", Calraro.Common.GetString("No_Such_Key", null));
            Button b = new Button { Name = "No_Such_Key", Text = "kept" };
            // SetString looks the text up by the control's name; with no resource for that name
            // the text stays as it was.
            Calraro.Common.SetString(b, form.resourcemanager);
            Assert.Equal("kept", b.Text);
            b.Name = "button_OK";
            Calraro.Common.SetString(b, form.resourcemanager);
            Assert.Equal(form.resourcemanager.GetString("button_OK"), b.Text);
        }
    }
}
