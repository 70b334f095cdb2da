/*
 * Loading, saving, printing and most of the main window's event handlers for a measurement. A
 * measurement is kept as one .mes container that bundles three parts: a .set configuration file
 * with settings, peaks and markers, a .f file with the fore trace and a .b file with the back
 * trace. OpenMeasurement splits the container into a temporary folder, reads the settings back
 * into a fresh Measurement, Peaklist and Markerlist, loads both traces and then refreshes the
 * plotter and status bar. SaveMeasurement writes the same three parts beside the chosen file and
 * merges them into it. Opening, starting the wizard and closing all share the same unsaved-data
 * prompt, which depends on the Saved flag that only a completed save sets to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using ZedGraph;
using System.Resources;
using CalraLin;
using HMDeviceSpace;
using HConfiguration;
using Merge;
using Mivomex_IO_Functions;

namespace CalraLin
{
	/// <summary>
	/// HMPreCompliance-Scan-Software v2.02
	/// </summary>
	public partial class MainForm : Form
	{
        #region Laden, Speichern, Drucken

        /// <summary>
        /// Replaces the current measurement with one read from a .mes file. When filename is null,
        /// the user picks the file in a dialog. Any exception during reading is caught at the end
        /// and only reported, so the window is then left with the fresh, partly filled objects
        /// built below.
        /// </summary>
        private void OpenMeasurement(string filename)
        {
            // Wenn Daten vorhanden, diese sichern oder verwerfen
            if (measurement != null && measurement.freqPool != null && measurement.freqPool.Count > 0 && !Saved)
            {
                graphSettings = new GraphSettings(zedPlotter, resourcemanager);
                // Cancel aborts the open. Yes runs the save dialog and aborts if the user
                // dismissed it, because SaveMeasurement sets Saved only after it has written the
                // file. No discards the data.
                switch (MessageBox.Show(Message_SaveChanges, NameOfThisSoftware, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel: return;
                    case DialogResult.Yes:
                        SaveMeasurement();
                        if (!Saved) return; // Abbruch wenn nicht gesichert wurde
                        break;
                    case DialogResult.No: break;
                }
            }

            // Noch keinen Dateinamen mitgegeben ? Dialog aufrufen
            if (filename == null)
            {
                // Cancelling this dialog returns before anything is replaced, so the loaded
                // measurement stays intact.
                OpenFileDialog d = new OpenFileDialog();
                d.Filter = "(*.mes)|*.mes";
                d.InitialDirectory = UserDataPath;

                if (d.ShowDialog() == DialogResult.OK) { filename = d.FileName; } else return;
            }

            // Neue Measurement-Klasse fürs Measurementydevice, neue Liniendarstellungen und fertig.
            measurement.DetachEvents();
            // Each old object is detached before its replacement is built, and the new Peaklist
            // and Markerlist are constructed against the new Measurement, so the measurement must
            // be created first.
            measurement = new Measurement(this);
            peaklist.DetachEvents();
            peaklist = new Peaklist(plotter, measurement, dataGridViewPeaks, this, contextMenuStrip_Peaks);
            markerlist.DetachEvents();
            markerlist = new Markerlist(plotter, measurement, dataGridViewMarker, this, contextMenuStrip_Marker);
            plotter.ClearAll();
            // A freshly opened file counts as unsaved, so the next open, wizard start or close
            // will prompt again.
            Saved = false;


            // ab hier die Dateiverarbeitung
            try
            {
                // DivideFiles unpacks the container into this temporary folder. The returned names
                // are joined to the folder path below, so they are used as names relative to it.
                string new_dllpath = ProgDataUserPath + "temp";
                System.IO.Directory.CreateDirectory(new_dllpath);
                string[] files = DateienKombinierer.DivideFiles(filename, new_dllpath, false);


                string name_of_plotdata = filename.Remove(0, filename.LastIndexOf(@"\") + 1).ToLower();
                string path = null;
                CfgFile setfile;
                string entry;
                int count;
                int source;
                string cut_str;
                List<Markerlist.Marker> temp_markerlist;
                int index;
                double frequency;
                double level;
                bool is_ref;
                int pos;
                double levelf;
                bool is_FinalMeasure;
                int i, j;
                MeasSetupForm_Wizard spf;




                // The first part ending in .set is used. If there is none, path stays null.
                foreach (string s in files)
                    if (s.EndsWith(".set")) { path = new_dllpath + "\\" + s; break; }

                setfile = new CfgFile(path);
                //Messdaten lesen
                entry = setfile.getValue_String("Limits", "LLBS1");
                // Limit lines and the transducer are stored by name and matched back to indices.
                // If a name occurs more than once, the last match wins. If nothing matches, the
                // selection keeps the default that the new Measurement gave it.
                for (i = 0; i < measurement.LimitLines.Count; i++) { if (measurement.LimitLines[i].Name == entry) measurement.LLBS1.Selected = i; }
                entry = setfile.getValue_String("Limits", "LLBS2");
                for (i = 0; i < measurement.LimitLines.Count; i++) { if (measurement.LimitLines[i].Name == entry) measurement.LLBS2.Selected = i; }
                entry = setfile.getValue_String("Transducer", "TransBS");
                for (i = 0; i < measurement.Transducers.Count; i++) { 
                    if (measurement.Transducers[i].Name == entry) {
                        measurement.TransBS.Selected = i;
                    } 
                }

                measurement.StartFreq = setfile.getValue_String("measuresettings", "StartFreq");
                measurement.StopFreq = setfile.getValue_String("measuresettings", "StopFreq");
                measurement.StepSize = setfile.getValue_String("measuresettings", "StepSize");
                measurement.MeasTime = setfile.getValue_String("measuresettings", "MeasTime");
                measurement.RefLevel  = setfile.getValue_String("measuresettings", "RefLevel");
                measurement.RBW = setfile.getValue_String("measuresettings", "RBW");
                // RBW2 is applied only when the stored text names a defined RBW value; otherwise
                // the default is kept. If reading or parsing throws, it falls back to
                // RBW.undefined.
                try
                {
                    entry = setfile.getValue_String("measuresettings", "RBW2");
                    if (Enum.IsDefined(typeof(RBW), entry))
                        measurement.RBW2 = (RBW)Enum.Parse(typeof(RBW), entry);
                }
                catch (Exception)
                {
                    measurement.RBW2 = RBW.undefined;
                }
                measurement.Preamp = setfile.getValue_Bool("measuresettings", "Preamp");
                measurement.Unit  = setfile.getValue_String("measuresettings", "Unit");
                measurement.DeviceHW = setfile.getValue_Double("MeasureSettings", "DeviceHW");
                measurement.DeviceSW = setfile.getValue_Double("MeasureSettings", "DeviceSW");
                measurement.DeviceSN = setfile.getValue_INT32("MeasureSettings", "DeviceSN");
                measurement.DeviceVendor = setfile.getValue_String("MeasureSettings", "DeviceVendor");
                measurement.DeviceName  = setfile.getValue_String("MeasureSettings", "DeviceName");
                // Time is stored as DateTime ticks, written by SaveMeasurement as Time.Ticks.
                measurement.Time = new DateTime((long)setfile.getValue_UINT64("MeasureSettings", "Time"));
                measurement.Comment = setfile.getValue_String("MeasureSettings", "Comment");
                // SaveMeasurement writes newlines in the comment as the control character 0x17 so
                // the value stays on one line; this turns them back.
                measurement.Comment = measurement.Comment.Replace('\x17', '\n');
                measurement.FileName = filename;
                // The peak search text boxes are restored as raw text, without validation.
                toolStripPeaksTextBox_PeakWidth.Text = setfile.getValue_String("Peaks", "PeakWidth_Text");
                toolStripPeaksTextBox_PeakNumber.Text = setfile.getValue_String("Peaks", "PeakNumber_Text");
                measurement.DemodDuration = setfile.getValue_INT32("Demod", "DemodDuration");
                measurement.DemodType = setfile.getValue_String("Demod", "DemodType");
                measurement.DemodVolume = setfile.getValue_String("Demod", "DemodVolume");
                measurement.DemodOn = setfile.getValue_Bool("Demod", "DemodOn");

                // Marker
                temp_markerlist = new List<Markerlist.Marker>();
                // Each marker is stored as "index;frequency;level;isRef;comment". For example,
                // "3;1500000;42.5;True;near clock" gives index 3, frequency 1500000, level 42.5,
                // the reference flag set and the comment "near clock".
                count = setfile.getValue_INT32("Markers", "MarksCount");
                entry = "";
                for (i = 0; i < count; i++)
                {
                    entry = setfile.getValue_String("Markers", "Marks_" + i.ToString());
                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    index = Convert.ToInt32(cut_str);

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    frequency = Convert.ToDouble(Point2Comma(cut_str));

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    level = Convert.ToDouble(Point2Comma(cut_str));

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    is_ref = Convert.ToBoolean(cut_str);

                    // The comment is everything after the fourth ';', so semicolons inside a
                    // comment survive.
                    cut_str = entry.Substring(0, entry.Length);
                    // If several records carry the reference flag, the last one becomes the
                    // reference marker.
                    if (is_ref) markerlist.ReferenceMarker = index;
                    temp_markerlist.Add(new Markerlist.Marker(index, frequency, level, 0, 0, is_ref, cut_str));
                }
                // Adds the parsed markers to blMarker in order of their 1-based Index by cycling
                // through the list and taking the record whose Index equals the current count plus
                // one. For example, with indices 2, 1, 3: pass one adds 1; the wrap-around adds 2,
                // then 3. This terminates only when the stored indices run 1..n without gaps or
                // duplicates.
                pos = 0;
                while (markerlist.blMarker.Count < temp_markerlist.Count)
                {
                    if (pos >= temp_markerlist.Count) pos = 0;
                    if ((temp_markerlist[pos].Index - 1) == markerlist.blMarker.Count)
                        markerlist.blMarker.Add(temp_markerlist[pos]);
                    pos++;
                }

                // Peaks
                count = setfile.getValue_INT32("Peaks", "PeaksCount");
                entry = "";
                for (i = 0; i < count; i++)
                {
                    entry = setfile.getValue_String("Peaks", "Peaks_" + i.ToString());
                    // Each peak is stored as "source;frequency;level;levelF;finalMeasure;comment",
                    // the same layout SaveMeasurement writes.
                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    source = Convert.ToInt32(cut_str);

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    frequency = Convert.ToDouble(Point2Comma(cut_str));

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    level = Convert.ToDouble(Point2Comma(cut_str));

                    cut_str = entry.Substring(0, entry.IndexOf(';'));
                    entry = entry.Remove(0, entry.IndexOf(';') + 1);
                    levelf = Convert.ToDouble(Point2Comma(cut_str));

                    // The final-measure flag defaults to true. For "1;100;40;35;hello" there is no
                    // fifth ';', so Substring throws, entry is left as "hello", the flag stays
                    // true and "hello" becomes the comment.
                    is_FinalMeasure = true;
                    try
                    {
                        cut_str = entry.Substring(0, entry.IndexOf(';'));
                        entry = entry.Remove(0, entry.IndexOf(';') + 1);
                        is_FinalMeasure = Convert.ToBoolean(cut_str);
                    }
                    catch { }

                    cut_str = entry.Substring(0, entry.Length);
                    // The last argument is the peak's position in the list at insertion time, so
                    // peaks are numbered in file order.
                    peaklist.blPeaks.Add(new Peaklist.Peak(source, frequency, level, levelf, 0, cut_str, peaklist.blPeaks.Count));
                    peaklist.blPeaks[peaklist.blPeaks.Count - 1].FinalMeasure = is_FinalMeasure;
                }
                // Locks the peak list after it has been filled from the file.
                peaklist.SetReadonly();

                // freqpool wird erstellt. aus den Daten
                measurement.freqPool = new Measurement.FreqPool(Convert.ToDouble(Point2Comma(measurement.StartFreq)), Convert.ToDouble(Point2Comma(measurement.StopFreq)), Convert.ToDouble(Point2Comma(measurement.StepSize)));
                // The frequency grid is rebuilt from the stored start, stop and step texts. It
                // must exist before the spectrum, the curves and the peak and marker deltas use
                // it. The unit is taken from the spectrum only when the selected transducer is not
                // a dummy.
                measurement.spectrum.SetFreqpool(measurement.freqPool);
                measurement.spectrum.SetTransducer(measurement.Transducers[measurement.TransBS.Selected]);
                if (!measurement.Transducers[measurement.TransBS.Selected].IsDummy)
                    measurement.SetUnit(measurement.spectrum.Unit);

                // Lossgains laden
                count = setfile.getValue_INT32("lossgaincomps", "LossGainsCount");
                // Loss/gain components are stored by name. Every loaded component whose name
                // equals a stored entry is added to the spectrum, and unknown names are skipped.
                for (i = 0; i < count; i++)
                {
                    entry = setfile.getValue_String("lossgaincomps", "lossgains_" + i.ToString());
                    for (j = 0; j < measurement.LossGains.Count; j++)
                    {
                        if (measurement.LossGains[j].Name == entry)
                            measurement.spectrum.AddLossGain(measurement.LossGains[j]);
                    }
                }
                // The fore detector is set on the spectrum and copied to the measurement; the back
                // detector goes to SecondaryDetector.
                measurement.spectrum.Detector = setfile.getValue_String("curvevariables", "foredetector");
                measurement.Detector = measurement.spectrum.Detector;
                measurement.SecondaryDetector = setfile.getValue_String("curvevariables", "backdetector");

                // Vorderkurvenwerte laden
                path = null;
                foreach (string s in files)
                    if (s.EndsWith(".f")) { path = new_dllpath + "\\" + s; break; }
                // The .f part feeds the fore trace (first argument true) and the .b part the back
                // trace. The third argument is true here, while drag-and-drop and command-line CSV
                // loads pass false.
                this.LoadCSV(true, path, true);

                // Rückkurvenwerte laden
                path = null;
                foreach (string s in files)
                    if (s.EndsWith(".b")) { path = new_dllpath + "\\" + s; break; }
                this.LoadCSV(false, path, true);
                // Trace-related controls are enabled only for traces that actually received
                // points.
                this.SetForeTraceElements(measurement.spectrum.Count > 0);
                this.SetBackTraceElements(measurement.SecondaryLevels.Count > 0);



                // Grenzlinien zeichnen
                measurement.DrawLimits();
                // The temporary folder is removed once all three parts have been read.
                System.IO.Directory.Delete(new_dllpath, true);

              

                //peak Grenzwerte
                peaklist.CalcDeltaLimits();
                // Deltas are computed only after the curves, limit lines and both lists are in
                // place; the lists are then drawn and the status bar and detector display
                // refreshed.
                markerlist.CalcDeltaLimits();
                markerlist.CalcDeltaRefs();

                peaklist.UpdatePlotter();
                markerlist.UpdatePlotter();
                SetMeasElements(true);
                SetLimitsInStatusBar();
                SetTracesInStatusBar();
                RefreshDetector();
                // Wenns eine Vorlage ist, soll der setupform starten.
                if (setfile.getValue_Bool("Misc", "IsTemplate"))
                {
                    // A file marked as a template opens the setup wizard modally right after
                    // loading. SaveMeasurement always writes IsTemplate as false.
                    spf = new MeasSetupForm_Wizard(measurement, this, true, true); // Setup als Dialog starten - verzögert die Ausführung
                    spf.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The exception text goes only to the console; the user sees a generic read-error
                // message.
                System.Console.WriteLine(ex.Message);
                MessageBox.Show(Message_FileReadError);
            }
        }

        /// <summary>
        /// Wird beim save as aufgerufen - Die Setup-Datei muss mit gespeichert werden wegen Messparametern
        /// </summary>
        private void SaveMeasurement()
        {
            // Asks for a target file, writes the .set configuration, .f and .b parts next to it
            // and merges them into the .mes file. Saved becomes true only if the user confirms the
            // dialog and the .mes file exists, which the callers' prompts rely on.
            SaveFileDialog d = new SaveFileDialog();
            d.Filter = "(*.mes)|*.mes";
            d.InitialDirectory = UserDataPath;
            // The suggested name starts with the connected device type when a real device is
            // known, e.g. "FSP_MHz NewMeasurment", otherwise " NewMeasurment".
            if (device.Device != DeviceType.None && device.Device != DeviceType.Unknown && device.Device != DeviceType.Invalid)
                d.FileName += device.Device.ToString();
            d.FileName += " NewMeasurment";

            if (d.ShowDialog() == DialogResult.OK)
            {
                // An empty .mes is created if missing, and the .set file is created empty, so
                // earlier content is discarded before CfgFile writes into it.
                if (!System.IO.File.Exists(d.FileName)) System.IO.File.Create(d.FileName).Close();
                System.IO.File.Create(d.FileName.Replace(".mes", ".set")).Close();
                if (System.IO.File.Exists(d.FileName))
                {
                    measurement.FileName = d.FileName;
                    CfgFile cfgdatei = new CfgFile(d.FileName.Replace(".mes", ".set"));
                    //Messdaten schreiben
                    cfgdatei.setValue("Limits", "LLBS1", measurement.LimitLines[measurement.LLBS1.Selected].Name);
                    cfgdatei.setValue("Limits", "LLBS2", measurement.LimitLines[measurement.LLBS2.Selected].Name);
                    cfgdatei.setValue("Transducer", "TransBS", measurement.Transducers[measurement.TransBS.Selected].Name);
                    cfgdatei.setValue("LossGainComps", "LossGainsCount", measurement.spectrum.LossGains.Count.ToString());
                    for (int i = 0; i < measurement.spectrum.LossGains.Count; i++)
                    {
                        cfgdatei.setValue("LossGainComps", "LossGains_" + i.ToString(), measurement.spectrum.LossGains[i].Name);
                    }
                    cfgdatei.setValue("MeasureSettings", "StartFreq", measurement.StartFreq);
                    cfgdatei.setValue("MeasureSettings", "StopFreq", measurement.StopFreq);
                    cfgdatei.setValue("MeasureSettings", "StepSize", measurement.StepSize);
                    cfgdatei.setValue("MeasureSettings", "MeasTime", measurement.MeasTime);
                    cfgdatei.setValue("MeasureSettings", "RefLevel", measurement.RefLevel);
                    cfgdatei.setValue("MeasureSettings", "RBW", measurement.RBW);
                    cfgdatei.setValue("MeasureSettings", "RBW2", measurement.RBW2.ToString());
                    cfgdatei.setValue("MeasureSettings", "Preamp", measurement.Preamp.ToString());
                    cfgdatei.setValue("MeasureSettings", "Unit", measurement.Unit);
                    cfgdatei.setValue("MeasureSettings", "DeviceHW", measurement.DeviceHW.ToString());
                    cfgdatei.setValue("MeasureSettings", "DeviceSW", measurement.DeviceSW.ToString());
                    cfgdatei.setValue("MeasureSettings", "DeviceSN", measurement.DeviceSN.ToString());
                    cfgdatei.setValue("MeasureSettings", "DeviceVendor", measurement.DeviceVendor);
                    cfgdatei.setValue("MeasureSettings", "DeviceName", measurement.DeviceName);
                    cfgdatei.setValue("MeasureSettings", "Time", measurement.Time.Ticks.ToString());
                    // Newlines are stored as the control character 0x17 so the comment fits on one
                    // configuration line; loading reverses this.
                    cfgdatei.setValue("MeasureSettings", "Comment", measurement.Comment.Replace('\n', '\x17'));
                    cfgdatei.setValue("Peaks", "PeakWidth_Text", toolStripPeaksTextBox_PeakWidth.Text);
                    cfgdatei.setValue("Peaks", "PeakNumber_Text", toolStripPeaksTextBox_PeakNumber.Text);

                    cfgdatei.setValue("Demod", "DemodDuration", measurement.DemodDuration.ToString());
                    cfgdatei.setValue("Demod", "DemodType", measurement.DemodType);
                    cfgdatei.setValue("Demod", "DemodVolume", measurement.DemodVolume);
                    cfgdatei.setValue("Demod", "DemodOn", measurement.DemodOn.ToString());

                    //Peaks schreiben
                    cfgdatei.setValue("Peaks", "PeaksCount", peaklist.blPeaks.Count.ToString());
                    // Numbers are written with ToString in the current culture. The comment is the
                    // last field, so it may contain ';' and still load correctly.
                    for (int i = 0; i < peaklist.blPeaks.Count; i++)
                    {
                        cfgdatei.setValue("Peaks", "Peaks_" + i.ToString(),
                            peaklist.blPeaks[i].Source.ToString() + ";" +
                            peaklist.blPeaks[i].Frequency.ToString() + ";" +
                            peaklist.blPeaks[i].Level.ToString() + ";" +
                            peaklist.blPeaks[i].LevelF.ToString() + ";" +
                            peaklist.blPeaks[i].FinalMeasure.ToString() + ";" +
                            peaklist.blPeaks[i].Comment);
                    }

                    //Marks schreiben
                    cfgdatei.setValue("Markers", "MarksCount", markerlist.blMarker.Count.ToString());
                    // Markers are written in list order with their own Index, which the loader
                    // uses to restore the order.
                    for (int i = 0; i < markerlist.blMarker.Count; i++)
                    {
                        cfgdatei.setValue("Markers", "Marks_" + i.ToString(),
                           markerlist.blMarker[i].Index.ToString() + ';' +
                           markerlist.blMarker[i].Frequency.ToString() + ";" +
                           markerlist.blMarker[i].Level.ToString() + ";" +
                           markerlist.blMarker[i].IsRef.ToString() + ";" +
                           markerlist.blMarker[i].Comment);
                    }

                    // Saved files are never templates, so reopening them does not start the
                    // wizard.
                    cfgdatei.setValue("Misc", "IsTemplate", "false");

                    cfgdatei.setValue("CurveVariables", "ForeDetector", measurement.spectrum.Detector);
                    cfgdatei.setValue("CurveVariables", "BackDetector", measurement.SecondaryDetector);
                    cfgdatei.Save();
                    // The fore trace goes to .f and the back trace to .b, matching the extensions
                    // the loader looks for.
                    this.SaveCSV(true, d.FileName.Replace(".mes", ".f"));
                    this.SaveCSV(false, d.FileName.Replace(".mes", ".b"));

                    // working with byte for .mes file
                    string[] filenames = { d.FileName.Replace(".mes", ".f"), d.FileName.Replace(".mes", ".b"), d.FileName.Replace(".mes", ".set") };
                    // The old .mes is deleted before merging so the container holds only the three
                    // new parts, and the parts are then removed. Saved is set only after this
                    // completes.
                    System.IO.File.Delete(d.FileName);
                    DateienKombinierer.MergeFiles(filenames, d.FileName);
                    System.IO.File.Delete(d.FileName.Replace(".mes", ".f"));
                    System.IO.File.Delete(d.FileName.Replace(".mes", ".b"));
                    System.IO.File.Delete(d.FileName.Replace(".mes", ".set"));
                    Saved = true;
                }
            }
        }

        /// <summary>
        /// Builds a Druecken for this form and opens its preview.
        /// </summary>
        private void Print()
        {
            Druecken drucken = new Druecken(this, resourcemanager);
            drucken.Preview();
        }
        #endregion

        #region MAIN_EVENTS
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used: a .mes file is opened with the usual save
            // prompt, and a .csv file is loaded as the fore trace.
            string[] s = (string[])e.Data.GetData("FileName");
            if (s[0].ToLower().EndsWith(".mes"))
                OpenMeasurement(s[0]);
            else if (s[0].ToLower().EndsWith(".csv"))
                LoadCSV(true, s[0], false);
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // The Move effect is offered for any dragged data; DragDrop does the filtering by
            // extension.
            e.Effect = DragDropEffects.Move;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a measurement runs.
            if (measurement.MeasurementRunning)
            {
                MessageBox.Show(Message_MeasurementRunning, NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else
            {
                // Wenn Daten vorhanden, diese sichern oder verwerfen
                if (measurement != null && measurement.freqPool != null && measurement.freqPool.Count > 0 && !Saved)
                {
                    // Same prompt as when opening. Cancel, or a save dialog that was dismissed,
                    // keeps the window open.
                    switch (MessageBox.Show(Message_SaveChanges, NameOfThisSoftware, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                    {
                        case DialogResult.Cancel: e.Cancel = true; return;
                        case DialogResult.Yes:
                            SaveMeasurement();
                            if (!Saved) e.Cancel = true; // Abbruch wenn nicht gesichert wurde
                            break;
                        case DialogResult.No: break;
                    }
                }
                // Settings are saved whenever no measurement is running, including when the close
                // was cancelled just above.
                MainForm_SettingsSave();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        //  Hilfe anzeigen
        private void ShowHelp()
        {
            // Only "de-DE" selects the German help file; every other language gets the English
            // one.
            if (Language == "de-DE")
            {
                Help.ShowHelp(this, "german.chm");
            }
            else
            {
                Help.ShowHelp(this, "english.chm");
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Ist eine Datei mit gültiger Endung bei den Kommandozeilenargumenten, öffnen!
            string[] s = System.Environment.GetCommandLineArgs();
            // The executable path itself is among the arguments and is skipped by the extension
            // checks. Every .mes argument is opened in turn, each with its own save prompt, and
            // every .csv argument is loaded as the fore trace.
            foreach (string file in s)
                if (file.ToLower().EndsWith(".mes"))
                    OpenMeasurement(file);
                else if (file.ToLower().EndsWith(".csv"))
                    LoadCSV(true, file, false);
        }

        private void setRefToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first cell of a marker row holds its 1-based number. If several rows are
            // selected the last one wins; with none selected, index and rowIndex stay 0.
            int index = 0;
            int rowIndex = 0;

            foreach (DataGridViewRow r in dataGridViewMarker.Rows)
            {
                if (r.Selected)
                {
                    rowIndex = r.Index;
                    string s = dataGridViewMarker.Rows[rowIndex].Cells[0].Value.ToString();
                    index = Convert.ToInt16(s) - 1;
                }
            }
            // Aktuellen RefMarker löschen falls angehakt und die SetRefFunktion aufrufen
            markerlist.SetRefMarker(index, rowIndex);
        }

        /// <summary>
        /// Event wenn in Markerliste auf Check geklickt wird
        /// </summary>
        private void dataGridViewMarker_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the reference column of a data row count; RowIndex is -1 for the
            // header. The row's 1-based marker number becomes a 0-based index.
            string columnName = dataGridViewMarker.Columns[e.ColumnIndex].Name;
            if (columnName == "dataGridviewMarker_column_IsRef" && e.RowIndex >= 0)
            {
                string s = dataGridViewMarker.Rows[e.RowIndex].Cells[0].Value.ToString();
                // Aktuellen RefMarker löschen falls angehakt und die SetRefFunktion aufrufen
                markerlist.SetRefMarker(Convert.ToInt16(s) - 1, e.RowIndex);
            }
        }
        /// <summary>
        /// Event wenn in Peakliste auf Check geklickt wird
        /// </summary>
        private void dataGridViewPeaks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string columnName = dataGridViewPeaks.Columns[e.ColumnIndex].Name;
            // Toggles the final-measure flag of the clicked peak. Clicks are ignored while
            // peaklist.SettingFinal is set or on the header row, and the grid row index is used
            // directly as the peak index.
            if (columnName == "dataGridviewPeaks_column_FinalMeasure" && !peaklist.SettingFinal && e.RowIndex >= 0)
            {
                bool b =  peaklist.blPeaks[e.RowIndex].FinalMeasure;
                peaklist.blPeaks[e.RowIndex].FinalMeasure = !b;
            }
        }

        /// <summary>
        /// Bei Klick auf Einstellungen einer Messung soll der setupform vorkommen
        /// </summary>
        private void toolStripMenuItem_Data_Wizard_Click(object sender, EventArgs e)
        {
            // Wenn Daten vorhanden, diese sichern oder verwerfen
            if (measurement != null && measurement.freqPool != null && measurement.freqPool.Count > 0 && !Saved)
            {
                // Same unsaved-data prompt as when opening a file; the measurement is replaced
                // only if the user does not cancel.
                switch (MessageBox.Show(Message_SaveChanges, NameOfThisSoftware, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel: return;
                    case DialogResult.Yes:
                        SaveMeasurement();
                        if (!Saved) return; // Abbruch wenn nicht gesichert wurde
                        break;
                    case DialogResult.No: break;
                }
            }

            // Neue Measurement-Klasse fürs Measurementydevice, neue Liniendarstellungen und fertig.
            measurement.DetachEvents();
            measurement = new Measurement(this);
            peaklist.DetachEvents();
            peaklist = new Peaklist(plotter, measurement, dataGridViewPeaks, this, contextMenuStrip_Peaks);
            markerlist.DetachEvents();
            markerlist = new Markerlist(plotter, measurement, dataGridViewMarker, this, contextMenuStrip_Marker);
            plotter.ClearAll();
            Saved = false;
            this.SetBackTraceElements(false);
            this.SetForeTraceElements(false);
            // The wizard is started modally on the empty measurement, with the last argument
            // false, whereas a template opened from a file passes true.
            MeasSetupForm_Wizard spf = new MeasSetupForm_Wizard(measurement, this, true, false);
            spf.ShowDialog();
        }

        /// <summary>
        /// CSVEDITOR
        /// </summary>
        private void CSVEditor_toolStripButton_Click(object sender, EventArgs e)
        {
            // The editor opens non-modally, set up for limit lines and rooted in the user data
            // folder.
            CSVEditor csveditor = new CSVEditor(CSVType.LimitLine, resourcemanager, UserDataPath);
            csveditor.Show();
        }

        private void CopyPeaks_Click(object sender, EventArgs e)
        {
            // The clipboard is set only when the grid returns selected content.
            if (dataGridViewPeaks.GetClipboardContent() != null)
                Clipboard.SetDataObject(dataGridViewPeaks.GetClipboardContent());
        }

        private void CopyMarkers()
        {
            if (dataGridViewMarker.GetClipboardContent() != null)
                Clipboard.SetDataObject(dataGridViewMarker.GetClipboardContent());
        }

        private void toolStripMenuItem_MarkerContext_Copy_Click(object sender, EventArgs e)
        {
            CopyMarkers();
        }

        private void toolStripMenuItem_Data_Save_Measurement_Click(object sender, EventArgs e)
        {
            SaveMeasurement();
        }

        private void contextMenuStrip_Peaks_Opening(object sender, CancelEventArgs e)
        {

        }

        private void toolStripMenuItem_Marker_Copy_Click(object sender, EventArgs e)
        {
            CopyMarkers();
        }

        private void toolStripMenuItem_Help_Click(object sender, EventArgs e)
        {

        }

        private void MainForm_FormClosing_ReleaseScaleAndDevice(object sender, FormClosingEventArgs e)
        {
            // On closing, the scale window is closed and the device is no longer marked busy.
            graphSettings.Close();
            if (device != null)
                device.IsBusy = false;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the MessageBoxManager registration when the form is gone.
            MessageBoxManager.Unregister();
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Zur Behebung eines Culutre-Typ-Bugs. Ersetzt alle "Points" durch Kultursystemtrennzeichen
        /// </summary>
        public string CheckStringForCulture(string source)
        {
            // Replaces every comma with the first character of the current culture's decimal
            // separator. Under en-US "1,5" becomes "1.5"; under de-DE the string is unchanged.
            string decsep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (source.Contains(","))
                source = source.Replace(',', decsep.ToCharArray()[0]);
            return source;
        }
        #endregion

        #region Statische Methoden

        public static string[] GetInfoForExplorer(string language)
        {
            // Returns the label first and the version second. The language argument is not used.
            string[] info = new string[2];
            info[0] = CalraLin.Properties.Resources.Label;
            info[1] = Version;
            return info;
        }

        public static string GetSupportedDevices(string language)
        {
            // Returns the same device list for every language.
            return CalraLin.Properties.Resources.Devices;
        }

        public static string GetModulDescription(string language)
        {
            // Unknown language codes fall back to the neutral description.
            switch (language)
            {
                case "en-US": return CalraLin.Properties.Resources.Description_EN;
                case "de-DE": return CalraLin.Properties.Resources.Description_DE;
                case "es-ES": return CalraLin.Properties.Resources.Description_ES;
                case "fr-FR": return CalraLin.Properties.Resources.Description_FR;
                case "ru-RU": return CalraLin.Properties.Resources.Description_RU;
                default: return CalraLin.Properties.Resources.Description;
            }
        }

        public static Image[] GetModulImages(string language)
        {
            // The 64-pixel icon comes first, then the 32-pixel one.
            Image[] img = new Image[2];
            img[0] = CalraLin.Properties.Resources.MainIcon64;
            img[1] = CalraLin.Properties.Resources.MainIcon32;
            return img;
        }

        private void toolStripButton_Scale_Click(object sender, EventArgs e)
        {
            // Toggles an existing scale window; one that is missing or disposed is created anew
            // and shown.
            if (graphSettings != null && !graphSettings.IsDisposed)
            {
                if (!graphSettings.Visible)
                    graphSettings.Show();
                else
                    graphSettings.Hide();
            }
            else
            {
                graphSettings = new GraphSettings(zedPlotter, resourcemanager);
                graphSettings.Show();
            }
        }

        #endregion

        private void zedPlotter_KeyDown(object sender, KeyEventArgs e)
        {
            // PressedAlt is set while Alt is part of a key press, and any key release clears it.
            if (e.Alt)
                PressedAlt = true;
        }

        private void zedPlotter_KeyUp(object sender, KeyEventArgs e)
        {
            PressedAlt = false;
        }

        private void commentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The comment dialog is modal and edits the current measurement.
            FormComment fc = new FormComment(measurement, resourcemanager);
            fc.ShowDialog();
        }

        private void MaintoolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zooms to the whole sweep from the first to the last grid frequency, or to 0..1e9
            // when no grid exists yet.
            if (measurement.freqPool != null)
            {
              plotter.Stretch(measurement.freqPool.Frequencies[0], measurement.freqPool.Frequencies[measurement.freqPool.Frequencies.Count - 1]);
            }
            else
            {
                plotter.Stretch(0, 1e9);
            }
        }

        private void addMarkerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the screen position stored when the menu opened, converted to client
            // coordinates, so the marker lands where the user right-clicked rather than at the
            // menu item.
            Point p = (Point)addMarkerToolStripMenuItem.Tag;
            double freq;
            bool b = false;

            freq = plotter.GetFreq(PointToClient(p));

            markerlist.AddMarkerAt(freq, false);
        }

        private void contextMenuPlotter_Opening(object sender, CancelEventArgs e)
        {
            // The mouse position is captured at opening time because by the time an item is
            // clicked the cursor is over the menu.
            addMarkerToolStripMenuItem.Tag = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            addPeakToolStripMenuItem.Tag = new Point(Control.MousePosition.X, Control.MousePosition.Y);
        }

        private void addPeakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Point p = (Point)addPeakToolStripMenuItem.Tag;
            double freq;
            int index;
            bool b = false;

            // Picks the first sweep point at or above the clicked frequency. With points 10, 20,
            // 30 and a click at 24, index 2 (30) is used. A click beyond the last point gives
            // index == Count, so no peak is added.
            freq = plotter.GetFreq(PointToClient(p));

            // find closes sweeppoint
            index = 0;
            while (index < measurement.spectrum.Count && measurement.freqPool.Frequencies[index] < freq) index++;

            if (measurement.spectrum.Levels.Count > index)
            {
                peaklist.AddPeakAt(measurement.freqPool.Frequencies[index]);
            }
        }

        private void saveAsPictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg | PNG (*.png)|*.png";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Imaging.ImageFormat form;
                Image image = zedPlotter.GetImage();
                Bitmap bmp = new Bitmap(image);
                form = System.Drawing.Imaging.ImageFormat.Bmp;
                // The format comes from the first of bmp, gif, jpg, png found anywhere in the
                // chosen path, and defaults to bitmap.
                if (sfd.FileName.Contains("bmp"))
                {
                    form = System.Drawing.Imaging.ImageFormat.Bmp;
                }
                else if (sfd.FileName.Contains("gif"))
                {
                    form = System.Drawing.Imaging.ImageFormat.Gif;
                }
                else if (sfd.FileName.Contains("jpg"))
                    form = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (sfd.FileName.Contains("png"))
                    form = System.Drawing.Imaging.ImageFormat.Png;
                bmp.Save(sfd.FileName, form);
            }
        }

        private void toolStripMenuItem_Device_DropDownOpening(object sender, EventArgs e)
        {
         
            // The menu is rebuilt on every opening from the four listed device types. Each item
            // keeps its MivomexIO in Tag, and the current device is highlighted yellow.
            MivomexIOCollection h = HCollection;
            MivomexIOCollectionItem[] items = h.GetItems(DeviceType.FSP_MHz,
                                                       DeviceType.FSP_GHz,
                                                       DeviceType.FSH_MHz,
                                                       DeviceType.FSH_GHz); // Only HMS-X or HMS-XPC devices, no rack devices
            foreach (MivomexIOCollectionItem i in items)
            {
                toolStripMenuItem_Device.DropDownItems.Add(i.MivomexIO.Name, i.Image, new EventHandler(SelectDevice_Click));
                toolStripMenuItem_Device.DropDownItems[toolStripMenuItem_Device.DropDownItems.Count - 1].Tag = i.MivomexIO;
                if (i.MivomexIO == device.MivomexIO)
                    toolStripMenuItem_Device.DropDownItems[toolStripMenuItem_Device.DropDownItems.Count - 1].BackColor = Color.Yellow;
            }
            // The last entry adds a device and uses its own handler, so SelectDevice_Click only
            // sees device items.
            toolStripMenuItem_Device.DropDownItems.Add(resourcemanager.GetString("AddnewDevice"), CalraLin.Properties.Resources.add, new EventHandler(AddNewDevice_Click));
        }

        void SelectDevice_Click(object sender, EventArgs e)
        {
            ToolStripItem ite = (ToolStripItem)sender;
            if (ite != null)
            {
                // The current device is released before switching, and only a chosen device is
                // marked busy again.
                device.IsBusy = false;
                MivomexIO h = (MivomexIO)ite.Tag;
                if (h != null)
                {
                    device.ChooseDevice(h);
                    device.IsBusy = true;
                }
            }
        }

        void AddNewDevice_Click(object sender, EventArgs e)
        {
            // After the collection adds a device, the drop-down is shown again so the user can
            // pick from the list.
            HCollection.AddNewDevice();
            toolStripMenuItem_Device.ShowDropDown();
        }

        private void toolStripMenuItem_Device_DropDownClosed(object sender, EventArgs e)
        {
            // Clearing on close keeps the next opening from adding duplicate entries.
            toolStripMenuItem_Device.DropDownItems.Clear();
        }
    }
}
