/*
 * Switches the main window between demo and real-device mode and sets demodulation options for the
 * measurement through menu and split-button events. It also keeps the progress bar, title bar and
 * status-bar labels in step with measurement progress, limit lines and detector names. The
 * measuring run is started from here (StartPremeasure, StartFinalmeasure) and a measurement is
 * reset here (NewMeasurement). The shared state is the form's `measurement`, `peaklist`,
 * `markerlist`, `plotter`, `device`, `Saved` and `DemoMode` fields. Whenever `measurement` is
 * replaced, the peak and marker lists are rebuilt against the new instance, because they are
 * constructed with it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HMDeviceSpace;
using ZedGraph;

using System.Security.Cryptography;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        #region "Events Datamenu"

        /// <summary>
        /// Toggles demo mode. The menu item's Checked flag is read before it is flipped at the end,
        /// so the first branch runs when entering demo mode and the else branch runs when leaving
        /// it.
        /// </summary>
        private void toolStripMenuItem_Data_Demo_Click(object sender, EventArgs e)
        {
            // Entering demo mode discards the current measurement, so unsaved data (a non-empty
            // frequency pool with Saved false) triggers a Yes/No/Cancel prompt first.
            if (!toolStripMenuItem_Data_Demo.Checked)
            {
                if (measurement != null && measurement.freqPool != null && measurement.freqPool.Count > 0 && !Saved)
                {
                    switch (MessageBox.Show(Message_SaveChanges, NameOfThisSoftware, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.Yes:
                            SaveMeasurement();
                            // If saving was cancelled or failed, Saved is still false and the
                            // switch is abandoned, so the user's data is not lost.
                            if (!Saved) return;
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                // The demo suffix added here is removed again by the else branch and is also
                // re-added by SetProgress, which reads DemoMode.
                this.Text = this.Text + Message_DemoMode;

                measurement.DetachEvents();
                // A fresh Measurement gets a synthetic frequency pool of demo.Count points. The
                // pool starts at demo.start and increases by demo.step each time.
                measurement = new Measurement(this);
                measurement.freqPool = new Measurement.FreqPool();

                // Example: with start 150000, step 1000 and Count 5, the pool holds 150000,
                // 151000, 152000, 153000 and 154000.
                double freq = measurement.demo.start;
                for (int i = 0; i < measurement.demo.Count; i++)
                {
                    measurement.freqPool.Add(freq);
                    freq = freq + measurement.demo.step;
                }

                // The old peak and marker lists have DetachEvents called before they are replaced.
                // The new lists are constructed with the new measurement so they work on its data.
                peaklist.DetachEvents();
                peaklist = new Peaklist(plotter, measurement, dataGridViewPeaks, this, contextMenuStrip_Peaks);
                markerlist.DetachEvents();
                markerlist = new Markerlist(plotter, measurement, dataGridViewMarker, this, contextMenuStrip_Marker);

                // The setup strings are derived from the demo parameters so the dialogs and plot
                // match the synthetic pool.
                measurement.StartFreq = measurement.demo.start.ToString();
                measurement.StepSize = measurement.demo.step.ToString();
                // The stop frequency is the last pool point, start + (Count - 1) * step. With the
                // numbers above this gives 150000 + 4 * 1000 = 154000.
                measurement.StopFreq = (measurement.demo.start + (measurement.demo.Count - 1) * measurement.demo.step).ToString();

                plotter.ClearAll();
            }
            else
            {
                // Leaving demo mode only strips the title suffix; the demo measurement object
                // stays in place.
                this.Text = this.Text.Replace(Message_DemoMode, "");
            }

            // After the flip, measurement elements are enabled only while in demo mode, so leaving
            // demo mode disables them until a new measurement is set up. File and device items are
            // disabled while in demo mode.
            toolStripMenuItem_Data_Demo.Checked = !toolStripMenuItem_Data_Demo.Checked;
            SetMeasElements(toolStripMenuItem_Data_Demo.Checked);
            SetElementsDemoMode(toolStripMenuItem_Data_Demo.Checked);
            DemoMode = toolStripMenuItem_Data_Demo.Checked;
        }

        /// <summary>
        /// Shows an information box with the Version value and the build date returned by
        /// Calraro.Common.GetBuildDate.
        /// </summary>
        private void toolStripMenuItem_Help_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Mivomex Instruments GmbH"
                            + "\n" + "Version: " + Version
                            + "\n" + "Build date: " + Calraro.Common.GetBuildDate()
                            + "\n", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region "Events Traces"
        /// <summary>
        /// Toggles measurement.DemodOn and sets the split button's text to the matching ON or OFF
        /// string, so the label always reflects the flag.
        /// </summary>
        private void toolStripPeakSplitButton_Demod_ButtonClick(object sender, EventArgs e)
        {
            if (measurement.DemodOn)
            {
                measurement.DemodOn = false;
                toolStripPeakSplitButton_Demod.Text = toolStripPeakSplitButton_Demod_OFF;
            } else {
                measurement.DemodOn = true;
                toolStripPeakSplitButton_Demod.Text = toolStripPeakSplitButton_Demod_ON;
            }
        }

        /// <summary>
        /// The demodulation type is stored as the string "FM" or "AM", and the two menu items are
        /// checked as a mutually exclusive pair.
        /// </summary>
        private void toolStripPeakSplitButton_Demod_Type_FM_Click(object sender, EventArgs e)
        {
            measurement.DemodType = "FM";
            toolStripPeakSplitButton_Demod_Type_AM.Checked = false;
            toolStripPeakSplitButton_Demod_Type_FM.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Type_AM_Click(object sender, EventArgs e)
        {
            measurement.DemodType = "AM";
            toolStripPeakSplitButton_Demod_Type_AM.Checked = true;
            toolStripPeakSplitButton_Demod_Type_FM.Checked = false;
        }

        /// <summary>
        /// Each duration handler stores a fixed value (1000 for this entry, up to 10000 for the 10s
        /// entry) and then checks only its own drop-down entry.
        /// </summary>
        private void toolStripPeakSplitButton_Demod_Duration_1s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 1000;
            // Unchecking every entry before checking one keeps exactly one duration marked. The
            // foreach casts each drop-down item to ToolStripMenuItem, so any other item type there
            // would throw InvalidCastException.
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_1s.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Duration_2s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 2000;
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_2s.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Duration_3s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 3000;
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_3s.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Duration_5s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 5000;
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_5s.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Duration_7s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 7000;
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_7s.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Duration_10s_Click(object sender, EventArgs e)
        {
            measurement.DemodDuration = 10000;
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Duration.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Duration_10s.Checked = true;
        }

        /// <summary>
        /// Volume is stored as a string ("10" to "100" in steps of 10), unlike the numeric
        /// duration. The same uncheck-all-then-check-one pattern keeps a single volume marked.
        /// </summary>
        private void toolStripPeakSplitButton_Demod_Volume_10_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "10";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_10.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_20_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "20";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_20.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_30_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "30";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_30.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_40_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "40";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_40.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_50_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "50";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_50.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_60_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "60";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_60.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_70_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "70";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_70.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_80_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "80";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_80.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_90_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "90";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_90.Checked = true;
        }

        private void toolStripPeakSplitButton_Demod_Volume_100_Click(object sender, EventArgs e)
        {
            measurement.DemodVolume = "100";
            foreach (ToolStripMenuItem tsm in toolStripPeakSplitButton_Demod_Volume.DropDownItems)
            {
                tsm.Checked = false;
            }
            toolStripPeakSplitButton_Demod_Volume_100.Checked = true;
        }
        #endregion
        #region "Funktions"
        /// <summary>
        /// Updates the progress bar, status labels and window title from a caption and a
        /// percentage. Three cases are handled: running (0 to under 100), finished with an empty
        /// caption, and anything else.
        /// </summary>
        public void SetProgress(string text, double process)
        {
            // Running case. For example, process 42.5 sets the bar to 42, because the cast
            // truncates, and the label to "(42.50 %)". The caption and percentage are also shown
            // in the title.
            if (process < 100 && process >= 0)
            {
                ProgressBar.Visible = true;
                ProgressBar.Style = ProgressBarStyle.Continuous;
                statusStripMainLabel_Percentage.Visible = true;
                statusStripMainLabel_Message.Text = text;
                ProgressBar.Value = (int)process;
                statusStripMainLabel_Percentage.Text = "(" + process.ToString ("0.00") + " %)";
                this.Text = NameOfThisSoftware + "  2.02 : " + text + ", " + statusStripMainLabel_Percentage.Text;
            }
            else if (process == 100 && text == "")
            {
                // Exactly 100 with an empty caption means finished. The bar is hidden, the Ready
                // message is shown and the title returns to the name plus the demo suffix when
                // DemoMode is set.
                ProgressBar.Style = ProgressBarStyle.Continuous;
                statusStripMainLabel_Message.Text = Message_Ready;
                ProgressBar.Visible = false;
                statusStripMainLabel_Percentage.Visible = false;
                this.Text = NameOfThisSoftware + "  2.02" + (DemoMode ? Message_DemoMode : "");
            }
            else
            {
                // Every other input, such as 100 with a caption, a negative value or a value over
                // 100, hides the bar but keeps the caption visible as a plain status message.
                ProgressBar.Style = ProgressBarStyle.Continuous;
                statusStripMainLabel_Message.Text = text;
                ProgressBar.Visible = false;
                statusStripMainLabel_Percentage.Visible = false;
                this.Text = NameOfThisSoftware + "  2.02" + (DemoMode ? Message_DemoMode : "");
            }
        }

        /// <summary>
        /// Switches the bar to the indeterminate marquee style for work with no known percentage.
        /// ResetProgressBarMarquee undoes this.
        /// </summary>
        public void SetProgressBarMarquee()
        {
            ProgressBar.Visible = true;
            ProgressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Hides the bar and restores Continuous style so a later SetProgress value is drawn as a
        /// normal fill.
        /// </summary>
        public void ResetProgressBarMarquee()
        {
            ProgressBar.Visible = false;
            ProgressBar.Style = ProgressBarStyle.Continuous;
        }

        /// <summary>
        /// Shows the names of the two selected limit lines. The selection indices LLBS1.Selected
        /// and LLBS2.Selected must be valid positions in measurement.LimitLines.
        /// </summary>
        public void SetLimitsInStatusBar()
        {
            // A dummy entry stands for "no limit line" and hides its label. A real entry shows its
            // Name and makes the group label visible.
            if (!(measurement.LimitLines[measurement.LLBS1.Selected].IsDummy))
            {
                statusStripMainLabel_Limits.Visible = true;
                statusStripMainLabel_Limits_Limit1.Visible = true;
                statusStripMainLabel_Limits_Limit1.Text = measurement.LimitLines[measurement.LLBS1.Selected].Name;
                
            }
            else
            {
                statusStripMainLabel_Limits_Limit1.Visible = false;
            }
            if (!(measurement.LimitLines[measurement.LLBS2.Selected].IsDummy))
            {
                statusStripMainLabel_Limits.Visible = true;
                statusStripMainLabel_Limits_Limit2.Visible = true;
                statusStripMainLabel_Limits_Limit2.Text = measurement.LimitLines[measurement.LLBS2.Selected].Name;
            }
            else
            {
                statusStripMainLabel_Limits_Limit2.Visible = false;
            }



            // The group label is hidden only when both selections are dummies. The branches above
            // only ever turn it on.
            if ( ( measurement.LimitLines[measurement.LLBS1.Selected].IsDummy ) == true
                && ( measurement.LimitLines[measurement.LLBS2.Selected].IsDummy ) == true )
            {
                statusStripMainLabel_Limits_Limit1.Visible = false;
                statusStripMainLabel_Limits_Limit2.Visible = false;
                statusStripMainLabel_Limits.Visible = false;
            }
        }

        /// <summary>
        /// Shows the primary and secondary detector names in the status bar and uses them as labels
        /// for the two main plot curves. A null or empty name hides its label, and the plot label
        /// is then left unchanged.
        /// </summary>
        public void SetTracesInStatusBar()
        {
            if (measurement.spectrum.Detector != null && measurement.spectrum.Detector.Length > 0)
            {
                statusStripMainLabel_Traces.Visible = true;
                statusStripMainLabe_Traces_Fore.Visible = true;
                statusStripMainLabe_Traces_Fore.Text = measurement.spectrum.Detector;
                plotter.SetLabelMaincurve1(measurement.spectrum.Detector);
            }
            else
            {
                statusStripMainLabe_Traces_Fore.Visible = false;
            }

            if (measurement.SecondaryDetector != null && measurement.SecondaryDetector.Length > 0)
            {
                statusStripMainLabel_Traces.Visible = true;
                statusStripMainLabel_Traces_Back.Visible = true;
                statusStripMainLabel_Traces_Back.Text = measurement.SecondaryDetector;
                plotter.SetLabelMaincurve2(measurement.SecondaryDetector);
            }
            else
            {
                statusStripMainLabel_Traces_Back.Visible = false;
            }

            // The group label is hidden only when neither detector label ended up visible.
            if (!statusStripMainLabel_Traces_Back.Visible && !statusStripMainLabe_Traces_Fore.Visible)
            {
                statusStripMainLabel_Traces.Visible = false;
            }
        }

        /// <summary>
        /// Enables or disables everything that needs a loaded measurement: plot and zoom buttons,
        /// save and print, the start buttons, and the trace, peak and marker menus. It also shows
        /// or hides the plot and both grids.
        /// </summary>
        public void SetMeasElements(bool state)
        {
            toolStripButton_Scale.Enabled = state;
            commentToolStripMenuItem.Enabled = state;
            toolStripMenuItem_Measurement_MeasurementSetup.Enabled = state; ;
            toolStripMenuItem_Measurement_Save.Enabled = state;
            toolStripMenuItem_Measurement_StartFinalmeasure.Enabled = state;
            toolStripMenuItem_Measurement_StartPremeasure.Enabled = state;
            zedPlotter.Visible = state;
            dataGridViewPeaks.Visible = state;
            dataGridViewMarker.Visible = state;
            splitContainerVertLower.Panel1.Enabled = state;
            splitContainerVertLower.Panel2.Enabled = state;
            toolStripMenuItem_Data_Save.Enabled = state;
            toolStripMenuItem_Measurement_Save.Enabled = state;
            toolStripMainButton_Save.Enabled = state;
            toolStripMainButton_Print.Enabled = state;
            toolStripMenuItem_Data_Print.Enabled = state;
            toolStripMainButton_StartPremeasure.Enabled = state;
            toolStripMainButton_StartFinalmeasure.Enabled = state;
            toolStripMainButton_PlotterZoomIN.Enabled = state;
            toolStripMainButton_PlotterZoomOUT.Enabled = state;
            toolStripMainButton_PlotterZoomFULL.Enabled = state;
            toolStripMainButton_PlotterZoomHAND.Enabled = state;
            toolStripMainButton_PlotterDotsLine.Enabled = state;
            toolStripMainButton_PlotterLinLog.Enabled = state;
            toolStripMenuItem_Trace.Enabled = state;
            toolStripMenuItem_Peak.Enabled = state;
            toolStripMenuItem_Marker.Enabled = state; 
        }

        /// <summary>
        /// Enables saving the foreground trace. NewMeasurement turns this off until a trace exists.
        /// </summary>
        public void SetForeTraceElements(bool state)
        {
            toolStripMenuItem_Data_Save_ForegroundTace.Enabled = state;
        }

        public void SetBackTraceElements(bool state)
        {
            toolStripMenuItem_Data_Save_BackgroundTrace.Enabled = state;
        }

        /// <summary>
        /// While a pre-measurement runs (state true), only Restart and Stop are enabled. Start
        /// buttons, the Data, Device, Measurement and Trace menus, and file buttons are disabled;
        /// passing false reverses each setting.
        /// </summary>
        public void SetElementsMeasuringPre(bool state)
        {
            toolStripMainButton_Restart.Enabled = state;
            toolStripMainButton_StopMeasure.Enabled = state;

            toolStripMenuItem_Measurement_Restart.Enabled = state;
            toolStripMenuItem_Measurement_Stop.Enabled = state;

            // The start items are set to the inverse of state so a second measurement cannot be
            // started during a run.
            toolStripMenuItem_Measurement_StartFinalmeasure.Enabled = !state;
            toolStripMenuItem_Measurement_StartPremeasure.Enabled = !state;

            toolStripMainButton_StartFinalmeasure.Enabled = !state;
            toolStripMainButton_StartPremeasure.Enabled = !state;

            toolStripMenuItem_Data.Enabled = !state;
            toolStripMenuItem_Device.Enabled = !state;
            toolStripMenuItem_Measurement.Enabled = !state;
            toolStripMainButton_Print.Enabled = !state;
            toolStripMainButton_NewMeasurement.Enabled = !state;
            toolStripMainButton_Save.Enabled = !state;
            toolStripMainButton_Open.Enabled = !state;
            toolStripMenuItem_Trace.Enabled = !state;
        }

        /// <summary>
        /// Same locking as SetElementsMeasuringPre, except the Trace menu is left alone. During a
        /// final measurement the peak tools and both grids are also locked.
        /// </summary>
        public void SetElementsMeasuringFinal(bool state)
        {
            toolStripMainButton_Restart.Enabled = state;
            toolStripMainButton_StopMeasure.Enabled = state;

            toolStripMenuItem_Measurement_Restart.Enabled = state;
            toolStripMenuItem_Measurement_Stop.Enabled = state;

            toolStripMenuItem_Measurement_StartFinalmeasure.Enabled = !state;
            toolStripMenuItem_Measurement_StartPremeasure.Enabled = !state;

            toolStripMainButton_StartFinalmeasure.Enabled = !state;
            toolStripMainButton_StartPremeasure.Enabled = !state;

            toolStripMenuItem_Data.Enabled = !state;
            toolStripMenuItem_Device.Enabled = !state;
            toolStripMenuItem_Measurement.Enabled = !state;
            toolStripMainButton_Print.Enabled = !state;
            toolStripMainButton_NewMeasurement.Enabled = !state;
            toolStripMainButton_Save.Enabled = !state;
            toolStripMainButton_Open.Enabled = !state;

            // Peak detection, manual peak entry and the peak and marker grids are disabled while
            // the final measurement works through the peak list.
            toolStripPeaksButton_PeakDetect.Enabled = !state;
            toolStripPeaksButton_PeakAddManual.Enabled = !state;
            dataGridViewPeaks.Enabled = !state;
            dataGridViewMarker.Enabled = !state;
        }

        /// <summary>
        /// In demo mode (state true), every load, save, new-measurement, wizard and device entry is
        /// disabled, so demo data cannot be saved or mixed with real data.
        /// </summary>
        public void SetElementsDemoMode(bool state)
        {
            toolStripMenuItem_Data_Load.Enabled = !state;
            toolStripMenuItem_Data_Load_BackgroundTrace.Enabled = !state;
            toolStripMenuItem_Data_Load_ForegroundTrace.Enabled = !state;
            toolStripMenuItem_Data_Load_Measurement.Enabled = !state;
            toolStripMenuItem_Data_Save.Enabled = !state;
            toolStripMenuItem_Data_Save_BackgroundTrace.Enabled = !state;
            toolStripMenuItem_Data_Save_ForegroundTace.Enabled = !state;
            toolStripMenuItem_Data_NewMeasurement.Enabled = !state;
            toolStripMenuItem_Device.Enabled = !state;
            toolStripMenuItem_Data_Wizard.Enabled = !state;
            toolStripMenuItem_Measurement_Load.Enabled = !state;
            toolStripMenuItem_Measurement_New.Enabled = !state;
            toolStripMenuItem_Measurement_Save.Enabled = !state;
            toolStripMainButton_Save.Enabled = !state;
            toolStripMainButton_Open.Enabled = !state;
            toolStripMainButton_NewMeasurement.Enabled = !state;
        }

        /// <summary>
        /// Enables the trace swap command. Callers pass whether both traces are present to swap.
        /// </summary>
        public void SetTraceSwapPossible(bool state)
        {
            toolStripMenuItem_Trace_Swap.Enabled = state;
        }

        /// <summary>
        /// Shows or hides the peak context-menu entries that apply to a clicked row. They are
        /// picked by position (items 2 and 3), so reordering the menu changes which entries are
        /// affected.
        /// </summary>
        public void SetPeaksContextMenuClickedOnRow(bool state)
        {
            contextMenuStrip_Peaks.Items[2].Visible = state;
            contextMenuStrip_Peaks.Items[3].Visible = state;
        }

        /// <summary>
        /// Shows or hides marker context-menu items 1 to 4 by position. Item 0 stays visible
        /// whether or not a row was clicked.
        /// </summary>
        public void SetMarkerContextMenuClickedOnRow(bool state)
        {
            contextMenuStrip_Marker.Items[1].Visible = state;
            contextMenuStrip_Marker.Items[2].Visible = state;
            contextMenuStrip_Marker.Items[3].Visible = state;
            contextMenuStrip_Marker.Items[4].Visible = state;
        }

        /// <summary>
        /// Starts the pre-measurement. In real mode it connects, checks the options needed for an
        /// HMS1 device, records device identity and time in the measurement and then calls
        /// PerformPreMeasure. In demo mode it clears the plot and lists and runs the demo sweep.
        /// </summary>
        private void StartPremeasure()
        {
            // Peaks from an earlier run are cleared first in both modes, because a new
            // pre-measurement produces a new spectrum.
            peaklist.ClearAll();
            if (!DemoMode)
            {
                bool connected = false;
                if (!connected || device.Spectrumanalyzer == null) 
                {
                        // ConnectDevice returns false when no supported device answers. The
                        // message at the end of this branch then reports the error.
                        connected = ConnectDevice();
                }
                

                if (connected && device.Spectrumanalyzer != null && device.Spectrumanalyzer.IO != null)
                {
                    // An HMS1 device must report the EMC option. Without it the run stops with a
                    // warning, so no measurement starts.
                    if (device.Device == Mivomex_IO_Functions.DeviceType.HMS1)
                    {
                        bool czech = device.Spectrumanalyzer.GetEmcOption();
                        if (!czech)
                        {
                            MessageBox.Show(resourcemanager.GetString("EmcOption"), GetInfoForExplorer(Language)[0], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        } else {
                            // StopFreq is a string here. Convert.ToInt64 throws FormatException if
                            // it is not a whole number.
                            if (Convert.ToInt64(measurement.StopFreq) > 1600000000)
                            { //if stop freq is above 1.6 GHz check 3G option

                                if (!device.Spectrumanalyzer.Get3GOption())
                                {
                                    MessageBox.Show(resourcemanager.GetString("Option3G"), GetInfoForExplorer(Language)[0], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }

                    if (measurement != null)
                    {
                        // Hardware, name, serial number, vendor and firmware are read from the
                        // analyser and stored in the measurement. The measurement's Time is set
                        // when the run starts.
                        measurement.DeviceHW = device.Spectrumanalyzer.GetHardware();
                        measurement.DeviceName = device.Spectrumanalyzer.GetName();
                        measurement.DeviceSN = device.Spectrumanalyzer.GetSerialnummber();
                        measurement.DeviceVendor = device.Spectrumanalyzer.GetVendor();
                        measurement.DeviceSW = device.Spectrumanalyzer.GetFirmware();
                        measurement.Time = DateTime.Now;

                        if (measurement.Preamp)
                { // The prearmplifier of the preselector may drift away due to an insuffcient warm-up. A message should appear if this is the case.
                            bool preamp = device.Spectrumanalyzer.CheckPreamplifier();
                            if (!(preamp)) MessageBox.Show(Message_Preamplifier, NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The measurement gets the connected device before PerformPreMeasure,
                        // which runs the sweep on it.
                        measurement.Device = device;
                        measurement.PerformPreMeasure();
                    }
                    else
                    {
                        MessageBox.Show("Measurement: Object reference not set to an instance of an object ", NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else MessageBox.Show(Message_DeviceConnectionError, NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // Demo branch. Markers and peaks are removed from the plot and the lists so the
                // demo run starts from an empty view.
                plotter.ClearMarker();
                plotter.ClearPeaks();
                markerlist.Clear();
                peaklist.ClearAll();
                measurement.StartDemoPre();
            }
        }

        /// <summary>
        /// Makes sure a supported device is connected and returns whether it can be used. An old
        /// firmware only triggers a warning and still counts as success.
        /// </summary>
        private bool ConnectDevice() {
            string devicename = device.GetName();
            bool function;
            function = true;

            // A connection attempt is made only when the reported name is "unknow" or does not
            // contain device.Name; otherwise the existing connection is kept.
            if (devicename == "unknow" || !devicename.Contains(device.Name))
            {
                    function = device.GetConnectionOneDevice("HMS", true, false, null, 0, ProgDataUserPath);
            }

            // The device type, as text, must appear in the list from GetSupportedDevices("").
            // Otherwise the method returns false even when the connection succeeded.
            if (function && devicename != null && GetSupportedDevices("").Contains(device.Device.ToString()))
            {
                    double fw = device.GetFirmware();
                    // Firmware below FWVersion shows a warning and writes the value to the debug
                    // output, then falls through to return true.
                    if (device.GetFirmware() < FWVersion)
                    {
                        MessageBox.Show(Message_OldFirmware, NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        System.Diagnostics.Debug.WriteLine (device.GetFirmware().ToString());
                    }
            }
            else
            {
                return false;
            }
            return function;
        }

        #endregion _FUNKTIONS

        /// <summary>
        /// Starts the final measurement, but only when at least one peak row has its FinalMeasure
        /// cell set to true and the peak list is not empty. Otherwise nothing runs.
        /// </summary>
        private void StartFinalmeasure()
        {
            bool finalMeasureIsChecked = false;
            // Looks for any row whose FinalMeasure cell reads "True", the text of true.ToString().
            for (int i = 0; i < dataGridViewPeaks.Rows.Count; i++)
            {
                if (dataGridViewPeaks.Rows[i].Cells["dataGridviewPeaks_column_FinalMeasure"].Value.ToString() == true.ToString() )
                {
                    finalMeasureIsChecked = true;
                    // Setting i to the row count ends the loop at the first checked row.
                    i = dataGridViewPeaks.Rows.Count;
                }
            }

            if (finalMeasureIsChecked)
            {
                // Checked rows alone are not enough. The peak list's blPeaks must also hold
                // entries; otherwise the no-peaks message is shown.
                if (peaklist != null && peaklist.blPeaks.Count != 0)
                {
                    // Real mode reconnects or verifies the device first. If ConnectDevice fails,
                    // the final measurement silently does not start.
                    if (!DemoMode)
                    {
                        if (ConnectDevice())
                        {
                            if (measurement.Preamp)
                            { // The prearmplifier of the preselector may drift away due to an insuffcient warm-up. A message should appear if this is the case.
                                bool preamp = device.Spectrumanalyzer.CheckPreamplifier();
                                if (!(preamp)) MessageBox.Show(Message_Preamplifier, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            // PerformFinalMeasure runs on the device already stored in
                            // measurement.Device by StartPremeasure.
                            measurement.PerformFinalMeasure();
                        }
                    }
                    else
                    {
                        measurement.StartDemoFinal();
                    }
                }
                else MessageBox.Show(Message_NoPeaksDefined, NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
            }
        }

        /// <summary>
        /// Replaces the current measurement with an empty one that keeps the previous setup,
        /// rebuilds the peak and marker lists, clears the plot and opens the setup dialog.
        /// </summary>
        private void NewMeasurement()
        {

            // Same unsaved-data prompt as entering demo mode. Cancel, or a save that leaves Saved
            // false, aborts without changing anything.
            if (measurement != null && measurement.freqPool != null && measurement.freqPool.Count > 0 && !Saved)
            {
                switch (MessageBox.Show(Message_SaveChanges, NameOfThisSoftware, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        SaveMeasurement();
                        if (!Saved) return;
                        break;
                    case DialogResult.No:
                        break;
                }

            }             

            measurement.DetachEvents();

            if (measurement != null)
            {
                // Setup values are copied into locals before `measurement` is replaced, so the new
                // instance starts with the user's last settings and without measured data.
                string measTime = measurement.MeasTime;
                string rbw = measurement.RBW;
                HMDeviceSpace.RBW rbw2 = measurement.RBW2;
                string refLevel = measurement.RefLevel;
                string startFreq = measurement.StartFreq;
                string stopFreq = measurement.StopFreq;
                string stepSize = measurement.StepSize;
                int transducerIndex = measurement.TransBS.Selected;
                int limitLine1Index = measurement.LLBS1.Selected;
                int limitLine2Index = measurement.LLBS2.Selected;
                bool preamp = measurement.Preamp;
                int lossGainIndex = measurement.LGBS.Selected;
                // The loss/gain entries are copied with ToArray before the replacement. They are
                // then appended to the new spectrum's list, so both measurements do not share one
                // list.
                Measurement.LossGain[] lossGains = measurement.spectrum.LossGains.ToArray();

                // Only the listed settings carry over. Traces, peaks, markers and other state stay
                // as the new Measurement constructor sets them.
                measurement = new Measurement(this);

                measurement.MeasTime = measTime;
                measurement.RBW = rbw;
                measurement.RefLevel = refLevel;
                measurement.StartFreq = startFreq;
                measurement.StopFreq = stopFreq;
                measurement.StepSize = stepSize;
                measurement.TransBS.Selected = transducerIndex;
                measurement.LLBS1.Selected = limitLine1Index;
                measurement.LLBS2.Selected = limitLine2Index;
                measurement.Preamp = preamp;
                measurement.RBW2 = rbw2;
                measurement.LGBS.Selected = lossGainIndex;
                measurement.spectrum.LossGains.AddRange(lossGains);
            } else measurement = new Measurement(this);

            
                // The lists are rebuilt because they were constructed with the old measurement.
                // DetachEvents is called on the old ones first.
                peaklist.DetachEvents();
                peaklist = new Peaklist(plotter, measurement, dataGridViewPeaks, this, contextMenuStrip_Peaks);
                markerlist.DetachEvents();
                markerlist = new Markerlist(plotter, measurement, dataGridViewMarker, this, contextMenuStrip_Marker);

            plotter.ClearAll();
            // The new measurement counts as unsaved, so the next replacement prompts again once it
            // holds data.
            Saved = false;
            // With no traces loaded, the curve labels fall back to the texts of the load-trace
            // menu items.
            plotter.SetLabelMaincurve2(Calraro.Common.GetString("toolStripMenuItem_Data_Load_BackgroundTrace", resourcemanager));
            plotter.SetLabelMaincurve1(Calraro.Common.GetString("toolStripMenuItem_Data_Load_ForegroundTrace", resourcemanager));

            // Trace save commands stay disabled until traces are recorded or loaded.
            SetBackTraceElements(false);
            SetForeTraceElements(false);

            // The setup dialog is shown modally with the new measurement, so the user confirms or
            // edits the carried-over settings before measuring.
            MeasSetupForm mf = new MeasSetupForm(measurement, this, true, false);
                   mf.ShowDialog();
        }
    }
}
