/*
 * Drives the main window's designer-built controls the way a user would and checks what they leave
 * behind. xUnit builds a new instance of this class for each test, so each test gets its own
 * MainForm, shown and pumped once in the constructor and torn down in Dispose. Private controls
 * are reached by their field names through Ui.Field (wrapped as F), and handlers that need a grid
 * cell or a mouse position are invoked by name through Ui.Call. The first test also closes the
 * form and starts a second one, which checks that the window layout is written on closing and read
 * back at the next start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace CalraLin.Tests
{
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Created with the test object, so no two tests share a window or its grids.
        /// </summary>
        readonly MainForm form = new MainForm();

        public DesignerTests()
        {
            // Show creates the handles, and DoEvents handles the pending load and layout messages,
            // so splits and grids are in their shown state before any test touches them.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Mono's grid drops its columns before its rows when disposed, and Markerlist's RowsRemoved then updates cell 4
            form.markerlist.blMarker.Clear();
            form.Dispose();
            Ui.DisposeAnswered();
        }

        /// <summary>
        /// Looks up a control of this test's form by its designer field name, so a renamed control
        /// fails here rather than inside the assertion.
        /// </summary>
        T F<T>(string name) { return Ui.Field<T>(form, name); }

        /// <summary>
        /// Returns, in menu order, the names of the checked menu items on one level, skipping
        /// separators and other non-menu items. Comparing the result with a one-element array
        /// proves that exactly the chosen item is checked.
        /// </summary>
        static string[] Checked(ToolStripItemCollection items)
        {
            return items.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name).ToArray();
        }

        [Fact]
        public void ViewMenuHidesAndShowsThePeakAndMarkerPanelsAndTheWindowComesBackAsItWasLeft()
        {
            SplitContainer horz = F<SplitContainer>("splitContainerHorz"), lower = F<SplitContainer>("splitContainerVertLower");
            ToolStripMenuItem view = F<ToolStripMenuItem>("ansichtToolStripMenuItem");
            ToolStripMenuItem peaks = F<ToolStripMenuItem>("peakdetektorToolStripMenuItem"), markers = F<ToolStripMenuItem>("markerToolStripMenuItem");

            // Starting with both lists shown, hiding the peaks collapses only the lower split's
            // Panel1. The horizontal split keeps its lower half while the markers are still shown,
            // and hiding the markers as well collapses that whole half (horz.Panel2).
            peaks.PerformClick();
            Assert.True(lower.Panel1Collapsed);
            Assert.False(horz.Panel2Collapsed);
            markers.PerformClick();
            Assert.True(horz.Panel2Collapsed);

            // Opening and closing the View drop-down runs its opening handling, which has to leave
            // both items unchecked now that both panels are hidden.
            view.ShowDropDown();
            view.HideDropDown();
            Assert.False(peaks.Checked || markers.Checked);

            // Showing the peaks alone brings the lower half back with only its peak side (Panel1)
            // open.
            peaks.PerformClick();
            Assert.False(horz.Panel2Collapsed);
            Assert.False(lower.Panel1Collapsed);
            Assert.True(lower.Panel2Collapsed);

            // the layout is saved on closing and restored on the next start, where the View menu shows it
            form.Size = new Size(900, 600);
            // Lin/Log and Dots/Line are each clicked once after SetMeasElements(true), so the
            // restored window must show a log X axis and a checked Dots/Line button.
            form.SetMeasElements(true);
            F<ToolStripButton>("toolStripMainButton_PlotterLinLog").PerformClick();
            F<ToolStripButton>("toolStripMainButton_PlotterDotsLine").PerformClick();
            // Closing writes the settings file that the second MainForm reads when it starts.
            form.Close();
            MainForm again = new MainForm();
            try
            {
                again.Show();
                Assert.Equal(new Size(900, 600), again.Size);
                Assert.Equal(AxisType.Log, again.zedPlotter.GraphPane.XAxis.Type);
                Assert.True(Ui.Field<ToolStripButton>(again, "toolStripMainButton_PlotterDotsLine").Checked);
                lower = Ui.Field<SplitContainer>(again, "splitContainerVertLower");
                Assert.False(lower.Panel1Collapsed);
                Assert.True(lower.Panel2Collapsed);
                view = Ui.Field<ToolStripMenuItem>(again, "ansichtToolStripMenuItem");
                view.ShowDropDown();
                view.HideDropDown();
                Assert.True(Ui.Field<ToolStripMenuItem>(again, "peakdetektorToolStripMenuItem").Checked);
                Assert.False(Ui.Field<ToolStripMenuItem>(again, "markerToolStripMenuItem").Checked);
            }
            finally
            {
                // Deleting the settings file in finally means a failed assertion still leaves the
                // next start with default settings.
                File.Delete(again.ProgDataUserPath + "hm_precom_emc_settings.ini");
                again.Dispose();
            }
        }

        [Fact]
        public void GridContextMenusHideTheRowItemsWhenNoRowIsHit()
        {
            ContextMenuStrip peaks = F<ContextMenuStrip>("contextMenuStrip_Peaks"), markers = F<ContextMenuStrip>("contextMenuStrip_Marker");
            // Lists, in menu order, the names of the items whose Available is true, which are the
            // items the menu actually shows.
            Func<ContextMenuStrip, string[]> shown = m => m.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Name).ToArray();

            // The peak menu is told directly that no row was hit. The marker menu goes through the
            // marker list's own click handler, with a right click at (5, 5) of the still empty
            // grid, where no row can be hit.
            form.SetPeaksContextMenuClickedOnRow(false);
            Ui.Call(form.markerlist, "dgv_MouseClick", form.dataGridViewMarker, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            // Closes the marker menu that the right click opened, before its items are read.
            markers.Close();
            Assert.Equal(new[] { "toolStripMenuItem_PeaksContext_Add", "toolStripMenuItem_PeaksContext_Search",
                "toolStripMenuItem_PeaksContext_Clear", "copyToolStripMenuItem" }, shown(peaks));
            Assert.Equal(new[] { "toolStripMenuItem_MarkerContext_Add", "toolStripMenuItem_MarkerContext_Clear",
                "toolStripMenuItem_MarkerContext_SetRef", "copyToolStripMenuItem1" }, shown(markers));

            // With a row hit, the peak menu shows 6 items and the marker menu 8, which is 2 and 4
            // row items on top of the four shown before.
            form.SetPeaksContextMenuClickedOnRow(true);
            form.SetMarkerContextMenuClickedOnRow(true);
            Assert.Equal(6, shown(peaks).Length);
            Assert.Equal(8, shown(markers).Length);
        }

        [Fact]
        public void ClickingTheFinalBoxOfAPeakRowMarksThatPeakForTheFinalMeasurement()
        {
            // Two peaks are added. The second one is unticked explicitly, so only the click can
            // make its final mark true.
            form.peaklist.blPeaks.Add(new Peaklist.Peak(1, 1e6, 40, 0, 0, "first", 0));
            form.peaklist.blPeaks.Add(new Peaklist.Peak(1, 2e6, 50, 0, 0, "second", 1));
            form.peaklist.blPeaks[1].FinalMeasure = false;
            Application.DoEvents();

            // Column 6 of row 1 is the final box of the second peak. The handler is called
            // directly, as a content click on that cell would call it.
            Ui.Call(form, "dataGridViewPeaks_CellContentClick", form.dataGridViewPeaks, new DataGridViewCellEventArgs(6, 1));

            Assert.True(form.peaklist.blPeaks[1].FinalMeasure);
            // the printout reads the comment from cell 5 and the final mark from cell 6
            Assert.Equal("second", form.dataGridViewPeaks.Rows[1].Cells[5].FormattedValue.ToString());
            // A ticked check box cell formats as the text "True".
            Assert.Equal("True", form.dataGridViewPeaks.Rows[1].Cells[6].FormattedValue.ToString());
        }

        [Fact]
        public void ClickingTheRefBoxOfAMarkerRowMakesItTheReference()
        {
            Markerlist ml = form.markerlist;
            // The first marker starts as the reference. The markers sit at -40 and -30.
            ml.blMarker.Add(new Markerlist.Marker(1, 1e6, -40, 0, 0, true, ""));
            ml.blMarker.Add(new Markerlist.Marker(2, 2e6, -30, 0, 0, false, ""));
            ml.UpdatePlotter();
            Application.DoEvents();

            // Column 5 of row 1 is the Ref box of the second marker.
            Ui.Call(form, "dataGridViewMarker_CellContentClick", form.dataGridViewMarker, new DataGridViewCellEventArgs(5, 1));

            // The click moves the reference rather than adding one, so the first marker loses its
            // Ref flag.
            Assert.Equal(new[] { false, true }, ml.blMarker.Select(m => m.IsRef).ToArray());
            // ReferenceMarker holds the marker number given to the constructor (2), not the row
            // index (1).
            Assert.Equal(2, ml.ReferenceMarker);
            Assert.Equal(true, form.dataGridViewMarker.Rows[1].Cells[5].Value);
            // Cell 4 of the first row becomes its distance to the new reference: -40 - (-30) =
            // -10, compared to 6 decimal places.
            Assert.Equal(-10.0, (double)form.dataGridViewMarker.Rows[0].Cells[4].Value, 6);
        }

        [Fact]
        public void ADroppedCsvFileBecomesTheForegroundTrace()
        {
            // its folder name holds "mes", its values are in quotes as spreadsheets write them
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "games");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "trace.csv");
            // Fields are separated by ';'. The levels use a decimal comma ("10,5"), a decimal
            // point ("12.5") and a minus sign, and the assertions expect 10.5, 12.5 and -20.
            File.WriteAllLines(file, new[] { "\"1000000\";\"10,5\"", "\"1010000\";\"12.5\"", "\"1020000\";\"-20\"" });
            try
            {
                // The DataObject holds the dropped path array under the "FileName" format, and the
                // handler is called with Move as both the allowed and the chosen effect.
                Ui.Call(form, "MainForm_DragDrop", form, new DragEventArgs(new DataObject("FileName", new[] { file }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new[] { 1e6, 1.01e6, 1.02e6 }, form.measurement.freqPool.Frequencies);
                Assert.Equal(new[] { 10.5, 12.5, -20 }, form.measurement.spectrum.Levels);
            }
            finally
            {
                // Deletes the GUID folder one level above "games", which removes the trace file as
                // well.
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        [Fact]
        public void DropDownChoicesCheckOnlyTheChosenItem()
        {
            form.SetMeasElements(true);
            // One choice is clicked in each of four groups. The 5 s duration becomes a
            // DemodDuration of 5000, and the other choices become the strings "30", "AM" and
            // "QPEAK".
            F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Duration_5s").PerformClick();
            F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Volume_30").PerformClick();
            F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Type_AM").PerformClick();
            F<ToolStripMenuItem>("detectorQPEAKToolStripMenuItem").PerformClick();

            Assert.Equal(5000, form.measurement.DemodDuration);
            Assert.Equal("30", form.measurement.DemodVolume);
            Assert.Equal("AM", form.measurement.DemodType);
            Assert.Equal("QPEAK", form.measurement.Detector);
            // Each group must end with exactly the clicked item checked. The detector choices are
            // the drop-down of the prescan split button.
            Assert.Equal(new[] { "toolStripPeakSplitButton_Demod_Duration_5s" }, Checked(F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Duration").DropDownItems));
            Assert.Equal(new[] { "toolStripPeakSplitButton_Demod_Volume_30" }, Checked(F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Volume").DropDownItems));
            Assert.Equal(new[] { "toolStripPeakSplitButton_Demod_Type_AM" }, Checked(F<ToolStripMenuItem>("toolStripPeakSplitButton_Demod_Type").DropDownItems));
            Assert.Equal(new[] { "detectorQPEAKToolStripMenuItem" }, Checked(F<ToolStripSplitButton>("toolStripMainButton_StartPremeasure").DropDownItems));

            // The button text is kept from before the click. Clicking the button part turns
            // demodulation on and must change that text.
            string off = F<ToolStripSplitButton>("toolStripPeakSplitButton_Demod").Text;
            F<ToolStripSplitButton>("toolStripPeakSplitButton_Demod").PerformButtonClick();
            Assert.True(form.measurement.DemodOn);
            Assert.NotEqual(off, F<ToolStripSplitButton>("toolStripPeakSplitButton_Demod").Text);
        }

        [Fact]
        public void AddNewDeviceConnectsTheAnalyserAndTheDeviceMenuMarksItAsCurrent()
        {
            ToolStripMenuItem device = F<ToolStripMenuItem>("toolStripMenuItem_Device");
            // Before any device is connected, the drop-down holds only the "add new device" entry,
            // taken from the resource manager.
            device.ShowDropDown();
            Assert.Equal(new[] { form.resourcemanager.GetString("AddnewDevice") }, device.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // Clicking that entry connects an analyser and empties the drop-down. The entries come
            // back when the menu is opened again.
            device.DropDownItems[0].PerformClick();
            device.HideDropDown();
            Application.DoEvents();
            Assert.Equal(0, device.DropDownItems.Count);
            try
            {
                Assert.NotNull(form.device.Spectrumanalyzer);
                // The connected device type must be one of the names in the comma-separated list
                // that GetSupportedDevices("") returns.
                Assert.Contains(form.device.Device.ToString(), MainForm.GetSupportedDevices("").Split(','));
                device.ShowDropDown();
                // Reopened, the menu lists the connected device first, highlights it in yellow,
                // and keeps the add entry last.
                Assert.Equal(new[] { form.device.Name, form.resourcemanager.GetString("AddnewDevice") }, device.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(Color.Yellow, device.DropDownItems[0].BackColor);
                device.HideDropDown();
            }
            finally
            {
                // Clears the busy flag of the device this test connected, even when an assertion
                // failed.
                form.device.IsBusy = false;
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndTheBuildDate()
        {
            string seen = null;
            // Set up before the click so that the About box is answered with OK and its text lands
            // in seen.
            Ui.MessageBox("OK", s => seen = s);
            F<ToolStripMenuItem>("toolStripMenuItem_Help_About").PerformClick();
            Assert.Contains("Version: 2.02", seen);
            // The build date is the last write time of the program's assembly file, written as a
            // short date of the current culture.
            Assert.Contains("Build date: " + File.GetLastWriteTime(typeof(MainForm).Assembly.Location).ToShortDateString(), seen);
        }

        [Fact]
        public void EveryLanguageGivesEachNamedItemItsText()
        {
            // Each language is clicked in turn, and every check runs again after each switch.
            foreach (string lang in new[] { "German", "Spanish", "France", "English" })
            {
                F<ToolStripMenuItem>("toolStripMenuItem_Language_" + lang).PerformClick();
                List<string> wrong = new List<string>();
                // Each named item must show the resource text stored under its own name, and each
                // grid column header the text stored under the column name.
                foreach (string strip in new[] { "MainmenuStrip", "MaintoolStrip", "PeaktoolStrip", "MarkertoolStrip", "contextMenuStrip_Peaks", "contextMenuStrip_Marker" })
                    foreach (ToolStripItem i in Named(F<ToolStrip>(strip).Items))
                        if (i.Text != form.resourcemanager.GetString(i.Name)) wrong.Add(i.Name);
                foreach (DataGridView grid in new[] { form.dataGridViewPeaks, form.dataGridViewMarker })
                    foreach (DataGridViewColumn c in grid.Columns)
                        if (c.HeaderText != form.resourcemanager.GetString(c.Name)) wrong.Add(c.Name);
                // The failure message names the language and every mismatched item, not just the
                // first one.
                Assert.True(wrong.Count == 0, lang + ": " + string.Join(", ", wrong));
            }
        }

        // the items whose text the language switch looks up by their name
        static IEnumerable<ToolStripItem> Named(ToolStripItemCollection items)
        {
            // Walks a strip depth first and hands out only the items whose text is looked up by
            // name. Separators, text boxes and the device menu, which is filled at run time, are
            // skipped together with everything below them.
            foreach (ToolStripItem i in items)
            {
                if (i is ToolStripSeparator || i is ToolStripTextBox || i.Name == "toolStripMenuItem_Device") continue;
                // The demodulation split button is not compared itself, because its text changes
                // when demodulation is switched on or off.
                if (i.Name != "toolStripPeakSplitButton_Demod") yield return i;
                // The items directly under the demodulation button (duration, volume and type) are
                // still checked, but the walk does not go into their options, so an option such as
                // the 5 s duration is never compared.
                if (i is ToolStripDropDownItem && !(i.OwnerItem != null && i.OwnerItem.Name == "toolStripPeakSplitButton_Demod"))
                    foreach (ToolStripItem n in Named(((ToolStripDropDownItem)i).DropDownItems)) yield return n;
            }
        }
    }
}
