/*
 * Runs measurements end to end through the main window and the analyser connection, then checks
 * the table, peak and file rules directly. The constructor shows a fresh MainForm and writes four
 * table files into the user's Datasets folder, which every Measurement built later lists: a limit
 * line, a transducer and two loss/gain tables, one of which covers only 1–2 MHz. Modal windows are
 * answered ahead of time (Once, Boxes, Ui.MessageBox, Ui.FileDialog), so every answer has to be
 * registered before the click or call that opens its window. Dispose aborts a running sweep and
 * waits for it, detaches the list events, disposes the form and empties Datasets for the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HMDeviceSpace;
using Mivomex_IO_Functions;
using Xunit;
using ZedGraph;

namespace CalraLin.Tests
{
    public class MeasurementTests : IDisposable
    {
        readonly MainForm form = new MainForm();
        /// <summary>
        /// Path of the Datasets folder under UserDataPath, where the table files are written and
        /// from which Dispose deletes them.
        /// </summary>
        readonly string data;

        public MeasurementTests()
        {
            form.Show();
            Application.DoEvents();
            data = form.UserDataPath + "Datasets";
            Directory.CreateDirectory(data);
            // Class B interpolates over log frequency: 66 at 150 kHz falls to 56 at 500 kHz, stays
            // at 56 to 5 MHz, then steps to 60 through two points at the same frequency and holds
            // 60 to 30 MHz.
            Write("Class B.hlim", "Name=Class B", "Interpolation=Log", "150000;66", "500000;56", "5000000;56", "5000000;60", "30000000;60");
            // Probe adds a flat 10 dB and Cable a flat -2 dB from 100 kHz to 40 MHz. Short covers
            // only 1–2 MHz, so it does not cover a sweep that starts at 150 kHz.
            Write("Probe.htrs", "Name=Probe", "Unit=dBuV", "Interpolation=Lin", "100000;10", "40000000;10");
            Write("Cable.hlga", "Name=Cable", "100000;-2", "40000000;-2");
            Write("Short.hlga", "Name=Short", "1000000;1", "2000000;1");
        }

        public void Dispose()
        {
            // Aborting is followed by Wait, so the sweep has stopped before the form is disposed.
            if (form.measurement.MeasurementRunning) { form.measurement.AbortMeasure(); Wait(); }
            form.Saved = true;
            form.markerlist.DetachEvents();
            form.peaklist.DetachEvents();
            form.Dispose();
            Ui.DisposeAnswered();
            // Only the files are deleted, so the Datasets folder stays for the next test.
            foreach (string f in Directory.GetFiles(data)) File.Delete(f);
        }

        string Write(string name, params string[] lines)
        {
            string file = Path.Combine(data, name);
            // The lines are joined with "\n", and the table body is closed with a final "end"
            // line.
            File.WriteAllText(file, string.Join("\n", lines) + "\nend\n");
            return file;
        }

        // the analysers' firmware against the one the program asks for: older brings a warning at each start
        static readonly bool OldFirmware = IsOld();

        /// <summary>
        /// Connects to the first HMS3010 entry of the IO collection and compares its firmware
        /// number with MainForm's private static FWVersion. The result is computed once, when the
        /// type is first used.
        /// </summary>
        static bool IsOld()
        {
            HMDevice d = new HMDevice();
            d.ChooseDevice(new MivomexIOCollection().GetItems(DeviceType.HMS3010)[0].MivomexIO);
            return d.GetFirmware() < (double)typeof(MainForm).GetField("FWVersion", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        T F<T>(object o, string name) { return Ui.Field<T>(o, name); }

        void Wait()
        {
            // Polls for up to 60 s, pumping messages every 5 ms so the form keeps updating. The
            // last DoEvents handles what was posted as the sweep ended.
            DateTime until = DateTime.Now.AddSeconds(60);
            while (form.measurement.MeasurementRunning && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(5); }
            Application.DoEvents();
        }

        /// <summary>
        /// Pumps messages for a fixed time, letting a running sweep advance without waiting for its
        /// end.
        /// </summary>
        static void Pump(int ms)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(5); }
        }

        /// <summary>
        /// Returns the position of the table with that name, or -1 when there is none. Assigned to
        /// SelectedIndex, -1 clears the combo's selection.
        /// </summary>
        static int Index<T>(IList<T> list, string name) where T : Measurement.Table
        {
            return list.Select(t => t.Name).ToList().IndexOf(name);
        }

        /// <summary>Answers the next form of type T once (the handler may open nested modal windows).</summary>
        static void Once<T>(Action<T> act) where T : Form
        {
            // busy is set before act runs. A form that opens while act is still working, such as a
            // message box raised by the setup form's OK, is left to other answers rather than to
            // this one.
            bool busy = false;
            Ui.Answer(f =>
            {
                if (busy || !(f is T)) return false;
                busy = true;
                act((T)f);
                return true;
            });
        }

        /// <summary>Closes the next n message boxes with OK; the list gets their texts.</summary>
        static List<string> Boxes(int n)
        {
            List<string> texts = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            Ui.Answer(f =>
            {
                // done keeps a box from being counted twice if it is offered again. The answer
                // reports true only once the nth box has been closed.
                if (f.GetType().Name != "MessageBoxForm" || done.Contains(f)) return false;
                done.Add(f);
                texts.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f));
                Ui.Buttons(f).First(b => b.Text == "OK").PerformClick();
                return texts.Count == n;
            });
            return texts;
        }

        /// <summary>Data → New with the setup form filled by fill and confirmed.</summary>
        void NewMeasurement(string start, string stop, string step, Action<MeasSetupForm> fill = null)
        {
            // The answer is registered before the menu click that opens the setup form, because
            // that form is modal.
            Once<MeasSetupForm>(s =>
            {
                F<TextBox>(s, "textBox_StartFreq").Text = start;
                F<TextBox>(s, "textBox_StopFreq").Text = stop;
                F<TextBox>(s, "textBox_Stepsize").Text = step;
                if (fill != null) fill(s);
                F<Button>(s, "button_OK").PerformClick();
            });
            F<ToolStripMenuItem>(form, "toolStripMenuItem_Data_NewMeasurement").PerformClick();
        }

        void ChooseTables(MeasSetupForm s)
        {
            ComboBox lg = F<ComboBox>(s, "comboBox_LossGain");
            lg.SelectedIndex = Index(form.measurement.LossGains, "Cable");
            F<Button>(s, "button_Add_LG").PerformClick();
            F<ComboBox>(s, "comboBox_Transducer").SelectedIndex = Index(form.measurement.Transducers, "Probe");
            F<ComboBox>(s, "comboBox_LimitLine1").SelectedIndex = Index(form.measurement.LimitLines, "Class B");
        }

        /// <summary>Limit line 2 = "From file .." answered with a saved line outside Datasets.</summary>
        void LimitLine2FromFile(Form setup)
        {
            // The line is named Other and is flat at 40 from 100 kHz to 40 MHz. Choosing the last
            // LimitLines entry, the "from file" entry, opens the file dialog that Ui.FileDialog
            // answers, and the file is deleted right afterwards, so the line must have been read
            // when it was selected.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hlim");
            File.WriteAllText(file, "Name=Other\nInterpolation=Lin\n100000;40\n40000000;40\nend\n");
            Ui.FileDialog(file);
            F<ComboBox>(setup, "comboBox_LimitLine2").SelectedIndex = form.measurement.LimitLines.Count - 1;
            File.Delete(file);
        }

        /// <summary>Both limit lines drawn and named in the status bar.</summary>
        void AssertLimits(string one, string two)
        {
            Measurement ms = form.measurement;
            // Both selected lines have to appear by name in the measurement and in the two status
            // labels. Each must also be drawn, limit 1 in red and limit 2 in medium violet red.
            Assert.Equal(new[] { one, two }, new[] { ms.LimitLines[ms.LLBS1.Selected].Name, ms.LimitLines[ms.LLBS2.Selected].Name });
            Assert.Equal(new[] { one, two }, new[] { F<ToolStripStatusLabel>(form, "statusStripMainLabel_Limits_Limit1").Text, F<ToolStripStatusLabel>(form, "statusStripMainLabel_Limits_Limit2").Text });
            Assert.NotNull(Curve(Color.Red));
            Assert.NotNull(Curve(Color.MediumVioletRed));
        }

        LineItem Curve(Color c)
        {
            // Colours are compared by ARGB value, because Color equality also compares names. Only
            // a curve that has points counts.
            return form.zedPlotter.GraphPane.CurveList.OfType<LineItem>().FirstOrDefault(l => l.Color.ToArgb() == c.ToArgb() && l.Points.Count > 0);
        }

        void Prescan(string detector)
        {
            // The detector is set directly. With old firmware, the warning box of the start is
            // answered beforehand.
            form.measurement.Detector = detector;
            if (OldFirmware) Ui.MessageBox();
            Ui.Call(form, "StartPremeasure");
            Wait();
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void CsvEditorSavesEachKindIntoTheDatasetsFolderAndOpensItAgain()
        {
            // The three table kinds run in turn. The toolbar button opens the editor without
            // blocking, so the newest CSVEditor in OpenForms is the one just opened.
            foreach (CSVType type in new[] { CSVType.LimitLine, CSVType.Transducer, CSVType.LossGain })
            {
                F<ToolStripButton>(form, "toolStripButton1").PerformClick();
                CSVEditor ed = Application.OpenForms.OfType<CSVEditor>().Last();
                F<ComboBox>(ed, "ComboBox_CSVType").SelectedIndex = (int)type;
                // With an empty name, the save is refused with the CSVFileNameErr text.
                F<TextBox>(ed, "textBox1").Text = "";
                string seen = null;
                Ui.MessageBox("OK", s => seen = s);
                F<ToolStripButton>(ed, "CSVtoolStripSave").PerformClick();
                Assert.Equal(Calraro.Common.GetString("CSVFileNameErr", form.resourcemanager), seen);

                F<TextBox>(ed, "textBox1").Text = "T " + type;
                DataGridView g = F<DataGridView>(ed, "dataGridView1");
                // Values carry units and a decimal comma. "150 kHz" is stored as 150000, and
                // "30,5" is read as 30.5.
                g.Rows.Add("150 kHz", "40");
                g.Rows.Add("30 MHz", "30,5");
                g.Rows.Add("40 MHz", "-3 dBm");     // the m of dBm is no mega
                F<ToolStripButton>(ed, "CSVtoolStripSave").PerformClick();
                // The extension depends on the kind: .hlim for limit lines, .hlga for loss/gains,
                // .htrs for transducers.
                string file = Path.Combine(data, "T " + type + (type == CSVType.LimitLine ? ".hlim" : type == CSVType.LossGain ? ".hlga" : ".htrs"));
                Assert.True(File.Exists(file));

                // Opened with the kind None, the editor has to take the name, the kind and the
                // values from the file itself.
                CSVEditor again = new CSVEditor(CSVType.None, form.resourcemanager, form.UserDataPath);
                again.OpenPoints(file);
                Assert.Equal("T " + type, F<TextBox>(again, "textBox1").Text);
                Assert.Equal((int)type, F<ComboBox>(again, "ComboBox_CSVType").SelectedIndex);
                Assert.Equal("150000", F<DataGridView>(again, "dataGridView1").Rows[0].Cells[0].Value);
                again.Dispose();

                // opened by its file name, the editor has its texts and its unit and interpolation lists too
                CSVEditor byName = new CSVEditor(file);
                // Built from the file name alone, its interpolation list shows Lin, and a refused
                // save shows the English CSVFileNameErr text.
                Assert.Equal("Lin", F<ComboBox>(byName, "comboBox2").SelectedItem);
                F<TextBox>(byName, "textBox1").Text = "";
                Ui.MessageBox("OK", s => seen = s);
                F<ToolStripButton>(byName, "CSVtoolStripSave").PerformClick();
                Assert.Equal(new System.Resources.ResourceManager("CalraLin.Lang_en", typeof(CSVEditor).Assembly).GetString("CSVFileNameErr"), seen);
                byName.Dispose();
            }
            // A new Measurement reads Datasets again, so the three saved tables are listed. The
            // limit line keeps 30.5 at 30 MHz and -3 at 40 MHz, and the transducer keeps the unit
            // dBm.
            Measurement m = new Measurement(form);
            Assert.Equal(30.5, m.LimitLines[Index(m.LimitLines, "T LimitLine")].GetLevelAtFreq(30e6));
            Assert.Equal(-3, m.LimitLines[Index(m.LimitLines, "T LimitLine")].GetLevelAtFreq(40e6));
            Assert.Equal("dBm", m.Transducers[Index(m.Transducers, "T Transducer")].Unit);
            // The saved loss/gain has to be present and not in the first slot of the list.
            Assert.True(Index(m.LossGains, "T LossGain") > 0);
        }

        [Fact]
        public void NewMeasurementOffersTheDatasetsAndFillsTheMeasurement()
        {
            // Three boxes are expected, in this order: start out of range, RBW missing, and Short
            // not covering the range.
            List<string> boxes = Boxes(3);
            string[] limits = null, lossgains = null;
            string start = null, stop = null, rbwLabel = null;
            // 10 kHz lies below the accepted range, and 30001 kHz tests how the stop frequency is
            // parsed and formatted.
            NewMeasurement("10 kHz", "30001 kHz", "5 kHz", s =>
            {
                Measurement m = form.measurement;
                limits = m.LimitLines.Select(l => l.Name).ToArray();
                lossgains = m.LossGains.Where(l => !l.IsDummy).Select(l => l.Name).ToArray();
                ChooseTables(s);
                LimitLine2FromFile(s);
                F<ComboBox>(s, "comboBox_RBW").SelectedIndex = -1;
                // This OK corrects the start to 100 kHz with the first box, then refuses because
                // no RBW is chosen, with a second box that names the RBW label after a "-".
                F<Button>(s, "button_OK").PerformClick();        // start corrected, RBW missing: refused
                start = F<TextBox>(s, "textBox_StartFreq").Text;
                stop = F<TextBox>(s, "textBox_StopFreq").Text;
                rbwLabel = F<System.Windows.Forms.Label>(s, "label_RBW").Text;
                F<ComboBox>(s, "comboBox_RBW").Text = "CISPR 9kHz";
                F<TextBox>(s, "textBox_StartFreq").Text = "150 kHz";
                // "Short" does not cover the range: refused, and OK again once it is removed from the list
                F<ComboBox>(s, "comboBox_LossGain").SelectedIndex = Index(m.LossGains, "Short");
                F<Button>(s, "button_Add_LG").PerformClick();
                F<Button>(s, "button_OK").PerformClick();
                ListBox list = F<ListBox>(s, "listBox_LossGain");
                // Cable was added first, so Short is at index 1. Double-clicking it removes it
                // from the list before the last OK.
                list.SelectedIndex = 1;
                Ui.Call(s, "listBox_LossGain_DoubleClick", list, EventArgs.Empty);
            });
            Assert.Equal(new[] { Calraro.Common.GetString("Dummy_NameNone", form.resourcemanager), "Class B",
                Calraro.Common.GetString("Dummy_NameFromFile", form.resourcemanager) }, limits);
            Assert.Equal(new[] { "Cable", "Short" }, lossgains);
            // The corrected fields are written as "100,00 kHz" and "30,001 MHz".
            Assert.Equal("100,00 kHz", start);
            Assert.Equal("30,001 MHz", stop);
            Assert.Equal(Calraro.Common.GetString("Message_Frequency_OutOfRange", form.resourcemanager), boxes[0]);
            Assert.Contains("-" + rbwLabel, boxes[1]);
            Assert.Contains("Short", boxes[2]);

            Measurement ms = form.measurement;
            Assert.Equal(new[] { "150000", "30001000" }, new[] { ms.StartFreq, ms.StopFreq });
            // Steps of 5 kHz from 150 kHz stop at the last one not past 30.001 MHz, which is 30
            // MHz: (30e6 - 150e3) / 5e3 + 1 = 5971 points.
            Assert.Equal((30e6 - 150e3) / 5e3 + 1, ms.freqPool.Count);
            AssertLimits("Class B", "Other");
            Assert.Equal("Probe", ms.Transducers[ms.TransBS.Selected].Name);
            Assert.Equal(new[] { "Cable" }, ms.spectrum.LossGains.Select(l => l.Name));
            Assert.Equal(ms.freqPool.Count, Curve(Color.Red).Points.Count);
            // The red limit curve has one point per frequency, and its first point is Class B's 66
            // at 150 kHz.
            Assert.Equal(66, Curve(Color.Red).Points[0].Y, 6);
        }

        [Fact]
        public void WizardSetsUpANewMeasurement()
        {
            List<string> boxes = Boxes(3);
            string corrected = null, rbwLabel = null;
            Once<MeasSetupForm_Wizard>(w =>
            {
                F<TextBox>(w, "textBox_StartFreq").Text = "150 kHz";
                F<TextBox>(w, "textBox_StopFreq").Text = "2001 kHz";
                F<TextBox>(w, "textBox_Stepsize").Text = "5 kHz";
                // 5 ms is below the accepted measuring time, so Finish corrects it to 20 ms. Of
                // the three boxes, the first is not checked here.
                F<TextBox>(w, "textBox_MeasTime").Text = "5 ms";
                F<ComboBox>(w, "comboBox_LimitLine1").SelectedIndex = Index(form.measurement.LimitLines, "Class B");
                LimitLine2FromFile(w);
                // Four Next clicks reach the page that holds the RBW choice, where Finish is
                // pressed.
                for (int i = 0; i < 4; i++) F<Button>(w, "Wizard_Next").PerformClick();
                F<ComboBox>(w, "comboBox_RBW").SelectedIndex = -1;
                F<Button>(w, "Wizard_Finish").PerformClick();   // meas. time corrected, RBW missing: stays open
                corrected = F<TextBox>(w, "textBox_MeasTime").Text;
                rbwLabel = F<System.Windows.Forms.Label>(w, "label_RBW").Text;
                F<ComboBox>(w, "comboBox_RBW").Text = "CISPR 9kHz";
                F<Button>(w, "Wizard_Finish").PerformClick();
            });
            F<ToolStripMenuItem>(form, "toolStripMenuItem_Data_Wizard").PerformClick();
            Assert.Equal("20 ms", corrected);
            Assert.Equal(Calraro.Common.GetString("Message_MeasTime_OutOfRange", form.resourcemanager), boxes[1]);
            Assert.Contains("-" + rbwLabel, boxes[2]);
            Assert.Equal("2001000", form.measurement.StopFreq);
            // (2001000 - 150000) / 5000 = 370.2, so the last step is at 2.0 MHz, which gives 370 +
            // 1 = 371 points.
            Assert.Equal(371, form.measurement.freqPool.Count);
            // The comma is replaced, so "0,02" and "0.02" both match.
            Assert.Equal("0.02", form.measurement.MeasTime.Replace(',', '.'));
            AssertLimits("Class B", "Other");
        }

        [Fact]
        public void SavedMeasurementOpensWithSettingsTablesPeaksMarkersCommentAndTraces()
        {
            NewMeasurement("150 kHz", "2,5 MHz", "5 kHz", ChooseTables);
            // AVG is measured first and PEAK second. PEAK becomes the foreground, and AVG is moved
            // to the background, which is saved as SecondaryDetector.
            Prescan("AVG");
            Prescan("PEAK");
            Measurement m = form.measurement;
            m.Comment = "line 1\nline 2";
            // Peak detection with the default count gives the 10 peaks that come back after
            // opening.
            F<ToolStripButton>(form, "toolStripPeaksButton_PeakDetect").PerformClick();
            form.peaklist.blPeaks[0].Comment = "clock";
            form.markerlist.AddMarker();
            double[] fore = m.spectrum.GetLevelArray(), back = m.SecondaryLevels.ToArray();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mes");

            Ui.FileDialog(file);
            Ui.Call(form, "SaveMeasurement");
            Assert.True(form.Saved);
            // tables whose names hold the saved names are not taken for them
            Write("Class B2.hlim", "Name=Class B 2", "Interpolation=Lin", "150000;50", "30000000;50");
            Write("Probe2.htrs", "Name=Probe 2", "Unit=dBuV", "Interpolation=Lin", "100000;20", "40000000;20");
            // Opening the file builds a new Measurement, which is checked against what was saved.
            Ui.Call(form, "OpenMeasurement", file);

            Measurement o = form.measurement;
            Assert.NotSame(m, o);
            // The saved step is "5000", and CISPR 9kHz is stored as "C9K".
            Assert.Equal(new object[] { "150000", "2500000", "5000", "C9K", "AVG", "line 1\nline 2", file },
                new object[] { o.StartFreq, o.StopFreq, o.StepSize, o.RBW, o.SecondaryDetector, o.Comment, o.FileName });
            Assert.Equal("Class B", o.LimitLines[o.LLBS1.Selected].Name);
            Assert.Equal("Probe", o.Transducers[o.TransBS.Selected].Name);
            Assert.Equal(new[] { "Cable" }, o.spectrum.LossGains.Select(l => l.Name));
            // Levels are compared with the 1e-6 tolerance of Close.
            Assert.Equal(fore, o.spectrum.GetLevelArray(), new Close());
            Assert.Equal(back, o.SecondaryLevels.ToArray(), new Close());
            Assert.Equal(10, form.peaklist.blPeaks.Count);
            Assert.Equal("clock", form.peaklist.blPeaks[0].Comment);
            Assert.Single(form.markerlist.blMarker);
            Assert.NotNull(Curve(Color.Red));

            // opened at a fresh start, both traces can be saved
            MainForm fresh = new MainForm();
            fresh.Show();
            Ui.Call(fresh, "OpenMeasurement", file);
            string csv = Path.ChangeExtension(file, ".csv");
            // Both traces are written as CSV with one line per frequency, so each file has as many
            // lines as the foreground has levels.
            foreach (string item in new[] { "toolStripMenuItem_Data_Save_ForegroundTace", "toolStripMenuItem_Data_Save_BackgroundTrace" })
            {
                Ui.FileDialog(csv);
                F<ToolStripMenuItem>(fresh, item).PerformClick();
                Assert.Equal(fore.Length, File.ReadAllLines(csv).Length);
                File.Delete(csv);
            }
            // Torn down like the test's own form in Dispose, so the second window leaves no
            // attached list events behind.
            fresh.Saved = true;
            fresh.markerlist.DetachEvents();
            fresh.peaklist.DetachEvents();
            fresh.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void MeasurementFileKeepsTheNamesOfItsPartsInAnyScript()
        {
            // 上 is U+4E0A: cut to one byte it was a line break, and a measurement saved as "上海 ….mes" could not be opened
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string into = Directory.CreateDirectory(Path.Combine(dir, "temp")).FullName;
            string[] parts = { Path.Combine(dir, "上海 Messung.f"), Path.Combine(dir, "Měření.set") };
            File.WriteAllText(parts[0], "150000; 30");
            File.WriteAllText(parts[1], "[Misc]");
            string file = Path.Combine(dir, "上海 Messung.mes");
            // The combining class is reached by reflection. MergeFiles packs both parts into file,
            // and DivideFiles unpacks them into the temp folder and returns their names.
            Type merge = typeof(MainForm).Assembly.GetType("Merge.DateienKombinierer");
            merge.GetMethod("MergeFiles").Invoke(null, new object[] { parts, file });
            string[] names = (string[])merge.GetMethod("DivideFiles", new[] { typeof(string), typeof(string), typeof(bool) }).Invoke(null, new object[] { file, into, false });
            Assert.Equal(new[] { "上海 Messung.f", "Měření.set" }, names);
            Assert.Equal("150000; 30", File.ReadAllText(Path.Combine(into, names[0])));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StartedFromAnyFolderOpensOnlyTheMeasurementFileNamedOnTheCommandLine()
        {
            // the program's own path holds "mes" (games): only an argument ending in .mes is opened
            string app = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "games", "app");
            Directory.CreateDirectory(app);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            // A copy of the test folder is started under mono, with missing.mes as its only
            // argument and its output redirected.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "HMPreComEMC.exe missing.mes")
            { WorkingDirectory = app, UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(start))
            {
                // a file that can't be opened is named on the console (then a message box waits)
                System.Threading.Tasks.Task<string> line = p.StandardOutput.ReadLineAsync();
                // Waits up to 60 s for the first console line, then kills the process, since the
                // message box that follows would wait for ever.
                line.Wait(60000);
                p.Kill();
                Assert.Equal("missing.mes is not existing", line.Result);
            }
            // Deletes the GUID folder two levels above app, which removes the copied program with
            // it.
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(app)), true);
        }

        /// <summary>
        /// Two levels count as equal when they differ by less than 1e-6. Every double gets the same
        /// hash, so only Equals decides.
        /// </summary>
        class Close : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
            public int GetHashCode(double d) { return 0; }
        }

        [Fact]
        public void TracesSaveAndLoadAsCsvAndSwap()
        {
            Measurement m = form.measurement;
            // From 1 MHz to 1.05 MHz in 10 kHz steps there are six points, one for each of the six
            // levels set next.
            m.freqPool = new Measurement.FreqPool(1e6, 1.05e6, 1e4);
            m.spectrum.SetFreqpool(m.freqPool);
            m.spectrum.SetLevels(new List<double> { 1, 2.5, 3, 4, 5, 6 });
            string fore = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // true saves the foreground, whose first line is "1000000; 1". false loads that file
            // into the background. The foreground is then overwritten with nines, so a swap can be
            // told apart.
            Ui.Call(form, "SaveCSV", true, fore);
            Assert.Equal("1000000; 1", File.ReadAllLines(fore)[0]);
            Ui.Call(form, "LoadCSV", false, fore, false);
            m.spectrum.SetLevels(new List<double> { 9, 9, 9, 9, 9, 9 });

            m.SwapTraces();
            Assert.Equal(new double[] { 1, 2.5, 3, 4, 5, 6 }, m.spectrum.Levels);
            Assert.Equal(new double[] { 9, 9, 9, 9, 9, 9 }, m.SecondaryLevels);
            // Swapping exchanges only the levels. The frequency pool still ends at 1.05 MHz.
            Assert.Equal(1.05e6, m.freqPool.GetLastFreq());
            File.Delete(fore);
        }

        [Fact]
        public void PrintRendersTheReportWithThePeaksOnFurtherPages()
        {
            NewMeasurement("150 kHz", "2,5 MHz", "5 kHz", ChooseTables);
            Prescan("PEAK");
            // Sixty peaks are more than the first page holds, so the peak table spills onto
            // further pages.
            form.toolStripPeaksTextBox_PeakNumber.Text = "60";
            F<ToolStripButton>(form, "toolStripPeaksButton_PeakDetect").PerformClick();
            Druecken d = new Druecken(form, form.resourcemanager);
            PrintDocument doc = F<PrintDocument>(d, "doc");
            int pages = 0;
            PrintPageEventArgs page;
            do
            {
                // Each page is drawn on an 850 × 1100 white bitmap with a margin of 100. Pages are
                // printed until HasMorePages is false, at most 10 times.
                using (Bitmap bmp = new Bitmap(850, 1100))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    page = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    Ui.Call(d, "Doc_PrintPage", doc, page);
                    pages++;
                    if (pages == 1)   // the plot with its limit line
                        Assert.Contains(Enumerable.Range(0, 600), y => Enumerable.Range(100, 600).Any(x => bmp.GetPixel(x, y + 150).ToArgb() == Color.Red.ToArgb()));
                }
            } while (page.HasMorePages && pages < 10);
            // Two or three pages: the plot page and one or two pages of peaks.
            Assert.InRange(pages, 2, 3);
        }

        [Fact]
        public void DemoModePrescanFindsItsEmissionsAndTheFinalFillsTheTickedPeaks()
        {
            F<ToolStripMenuItem>(form, "toolStripMenuItem_Data_Demo").PerformClick();
            Assert.True(form.DemoMode);
            Ui.Call(form, "StartPremeasure");
            Measurement m = form.measurement;
            // StartPremeasure has filled the spectrum by the time it returns, with one level per
            // demo point.
            Assert.Equal(m.demo.Count, m.spectrum.Count);
            Assert.NotNull(Curve(Color.Blue));
            F<ToolStripButton>(form, "toolStripPeaksButton_PeakDetect").PerformClick();
            // Demo mode gives ten peaks at the multiples of 1.8 MHz, from 1.8 to 18 MHz.
            Assert.Equal(Enumerable.Range(1, 10).Select(n => n * 1.8e6), form.peaklist.blPeaks.Select(p => p.Frequency).OrderBy(f => f));
            // Only 1.8 and 3.6 MHz lie below 5 MHz and are ticked.
            foreach (Peaklist.Peak p in form.peaklist.blPeaks) p.FinalMeasure = p.Frequency < 5e6;
            double unticked = form.peaklist.blPeaks.Last().LevelF;
            Application.DoEvents();
            Ui.Call(form, "StartFinalmeasure");
            foreach (Peaklist.Peak p in form.peaklist.blPeaks)
                if (p.Frequency < 5e6) Assert.InRange(p.Level - p.LevelF, 1, 8);
                else Assert.Equal(unticked, p.LevelF);
            Assert.EndsWith(Calraro.Common.GetString("Message_DemoMode", form.resourcemanager), form.Text);
        }

        [Fact]
        public void AnalyserPrescanAppliesTablesDrawsTraceAndMovesTheLastTraceToTheBackground()
        {
            NewMeasurement("150 kHz", "2,5 MHz", "5 kHz", ChooseTables);
            Measurement m = form.measurement;
            // Index of 1.2 MHz in the pool, where the levels of the four detectors are compared.
            int at = m.freqPool.Frequencies.IndexOf(1.2e6);
            Dictionary<string, double> level = new Dictionary<string, double>();
            double[] last = null;
            // Each run has to leave the previous foreground as the background, so after four runs
            // the last three traces have each moved back once.
            foreach (string det in new[] { "PEAK", "QPEAK", "RMS", "AVG" })
            {
                Prescan(det);
                Assert.Equal(m.freqPool.Count, m.spectrum.Count);
                Assert.Equal(det, m.spectrum.Detector);
                if (last != null) Assert.Equal(last, m.SecondaryLevels);
                last = m.spectrum.GetLevelArray();
                level[det] = last[at];
            }
            // 50 dBuV at 1.2 MHz, on 10 % of the time; probe +10 dB, cable loss 2 dB
            Assert.InRange(level["PEAK"], 61.5, 62.5);
            // For this emission the detectors must order PEAK > QPEAK > RMS > AVG.
            Assert.True(level["PEAK"] > level["QPEAK"] && level["QPEAK"] > level["RMS"] && level["RMS"] > level["AVG"]);
            Assert.Equal(m.freqPool.Count, Curve(Color.Blue).Points.Count);
            // The foreground is drawn in blue and the background in sky blue, each with one point
            // per frequency.
            Assert.Equal(m.freqPool.Count, Curve(Color.SkyBlue).Points.Count);
            Assert.NotNull(Curve(Color.Red));
            Assert.Contains(Calraro.Common.GetString("MessageMeasurementFinished", form.resourcemanager), F<ToolStripStatusLabel>(form, "statusStripMainLabel_Message").Text);

            m.Detect_Peaks();
            form.peaklist.AddPeaksToList(1);
            Peaklist.Peak clock = form.peaklist.blPeaks.First(p => p.Frequency == 1.2e6);
            // At 1.2 MHz Class B lies on its flat part at 56, so DeltaLimit is the peak level
            // minus 56.
            Assert.Equal(clock.Level - 56, clock.DeltaLimit, 6);
        }

        [Fact]
        public void StopEndsTheSweepPartWayAndRestartRunsItAgain()
        {
            // A sweep up to 10 MHz lasts long enough to be stopped part way.
            NewMeasurement("150 kHz", "10 MHz", "5 kHz");
            Measurement m = form.measurement;
            if (OldFirmware) Ui.MessageBox();
            Ui.Call(form, "StartPremeasure");
            // The sweep is still running right after the call, so it goes on while messages are
            // pumped.
            Assert.True(m.MeasurementRunning);
            Pump(200);
            Assert.False(F<ToolStripButton>(form, "toolStripMainButton_Open").Enabled);
            F<ToolStripButton>(form, "toolStripMainButton_StopMeasure").PerformClick();
            Wait();
            // A stopped sweep keeps its partial trace: at least one level, but fewer than the pool
            // holds. Open is disabled while it runs and enabled again afterwards.
            Assert.InRange(m.spectrum.Count, 1, m.freqPool.Count - 1);
            Assert.True(F<ToolStripButton>(form, "toolStripMainButton_Open").Enabled);

            if (OldFirmware) Ui.MessageBox();
            Ui.Call(form, "StartPremeasure");
            Pump(300);
            F<ToolStripButton>(form, "toolStripMainButton_Restart").PerformClick();
            Wait();
            // A restart runs the whole sweep again, and the partial trace is not moved to the
            // background.
            Assert.Equal(m.freqPool.Count, m.spectrum.Count);
            Assert.Empty(m.SecondaryLevels);
        }

        [Fact]
        public void FinalMeasurementFillsTheTickedPeaksAndPassesTheDemodulationToTheAnalyser()
        {
            // demodulation set in the main window before the measurement is set up
            Ui.Call(form, "toolStripPeakSplitButton_Demod_ButtonClick", null, EventArgs.Empty);
            Ui.Call(form, "toolStripPeakSplitButton_Demod_Type_AM_Click", null, EventArgs.Empty);
            Ui.Call(form, "toolStripPeakSplitButton_Demod_Duration_1s_Click", null, EventArgs.Empty);
            Ui.Call(form, "toolStripPeakSplitButton_Demod_Volume_30_Click", null, EventArgs.Empty);
            NewMeasurement("150 kHz", "2,5 MHz", "5 kHz");
            Prescan("PEAK");
            F<ToolStripButton>(form, "toolStripPeaksButton_PeakDetect").PerformClick();
            // Only 1.2 MHz and 230 kHz are ticked for the final measurement.
            foreach (Peaklist.Peak p in form.peaklist.blPeaks) p.FinalMeasure = p.Frequency == 1.2e6 || p.Frequency == 230e3;
            // The private Sim object of the device's MivomexIO is polled while the final runs, and
            // each frequency at which DemodOn is true is collected.
            object sim = typeof(MivomexIO).GetField("Sim", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form.device.MivomexIO);
            SortedSet<double> heard = new SortedSet<double>();
            if (OldFirmware) Ui.MessageBox();
            Ui.Call(form, "StartFinalmeasure");
            while (form.measurement.MeasurementRunning)
            {
                if ((bool)F<object>(sim, "DemodOn")) heard.Add(F<double>(sim, "DemodFrequency"));
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
            Peaklist.Peak clock = form.peaklist.blPeaks.First(p => p.Frequency == 1.2e6);
            Assert.InRange(clock.Level - clock.LevelF, 4, 6);      // quasi-peak of an emission on 10 % of the time
            // -1111 marks a final level that was never measured, so exactly the two ticked peaks
            // got one.
            Assert.Equal(2, form.peaklist.blPeaks.Count(p => p.LevelF != -1111));
            // The sorted set lists each demodulated frequency once, in ascending order.
            Assert.Equal(new[] { 230e3, 1.2e6 }, heard);
            // After the run, demodulation is off again, and type AM, 1000 ms and volume 30 were
            // passed on.
            Assert.Equal(new object[] { false, "AM", 1000, 30 }, new[] { "DemodOn", "DemodType", "DemodDuration", "DemodVolume" }.Select(n => F<object>(sim, n)));

            // again on the saved measurement, opened: the main form's analyser measures it
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mes");
            Ui.FileDialog(file);
            Ui.Call(form, "SaveMeasurement");
            Ui.Call(form, "OpenMeasurement", file);
            // After reopening, every peak is ticked and demodulation is off, so no final level may
            // remain at -1111.
            foreach (Peaklist.Peak p in form.peaklist.blPeaks) p.FinalMeasure = true;
            form.measurement.DemodOn = false;
            if (OldFirmware) Ui.MessageBox();
            Ui.Call(form, "StartFinalmeasure");
            Wait();
            Assert.DoesNotContain(form.peaklist.blPeaks, p => p.LevelF == -1111);
            File.Delete(file);
        }

        [Fact]
        public void PrescanWithoutAnAnalyserShowsTheConnectionError()
        {
            // Every HMS analyser is marked busy, so none can be connected. The flags are cleared
            // again right after the start.
            MivomexIO[] analysers = new MivomexIOCollection().GetItems().Select(i => i.MivomexIO).Where(io => io.Name.StartsWith("HMS")).ToArray();
            foreach (MivomexIO io in analysers) io.IsBusy = true;
            NewMeasurement("150 kHz", "2,5 MHz", "5 kHz");
            string seen = null;
            Ui.MessageBox("OK", s => seen = s);
            Ui.Call(form, "StartPremeasure");
            foreach (MivomexIO io in analysers) io.IsBusy = false;
            Assert.Equal(Calraro.Common.GetString("Message_DeviceConnectionError", form.resourcemanager), seen);
            // The connection error is shown, and no sweep is left running.
            Assert.False(form.measurement.MeasurementRunning);
        }

        // ---------------------------------------------------------------- rules

        [Fact]
        public void TablesInterpolateLinearlyOrOverLogFrequencyAndAreUndefinedOutside()
        {
            Measurement.LimitLine log = new Measurement.LimitLine(Path.Combine(data, "Class B.hlim"));
            // Between 150 and 500 kHz, the level falls with log frequency: 66 - 10 · log(2) /
            // log(3.33) ≈ 66 - 5.76 = 60.24 at 300 kHz.
            Assert.Equal(66 - 10 * Math.Log10(300e3 / 150e3) / Math.Log10(500e3 / 150e3), log.GetLevelAtFreq(300e3), 9);
            // At 5 MHz, which has two points, the first one (56) is returned.
            Assert.Equal(56, log.GetLevelAtFreq(5e6));
            // Below 150 kHz and above 30 MHz, the line is undefined and returns -1111.
            Assert.Equal(-1111, log.GetLevelAtFreq(149e3));
            Assert.Equal(-1111, log.GetLevelAtFreq(31e6));
            Measurement.LimitLine lin = new Measurement.LimitLine(Write("Lin.hlim", "Name=Lin", "Interpolation=Lin", "100;10", "300;30"));
            Assert.Equal(Measurement.InterpolationType.Lin, lin.Type);
            // Linear from 10 at 100 to 30 at 300: 10 + 20 · 50 / 200 = 15 at 150.
            Assert.Equal(15, lin.GetLevelAtFreq(150));
            // The first entry of the limit line list is undefined at any frequency.
            Assert.Equal(-1111, form.measurement.LimitLines[0].GetLevelAtFreq(1e6));
        }

        [Fact]
        public void TablesNotDefinedOverTheWholeRangeAreRefused()
        {
            Measurement m = new Measurement(form);
            // The pool runs from 1 to 3 MHz. Short covers only 1–2 MHz and is refused, Cable is
            // accepted, and the list keeps only Cable.
            m.freqPool = new Measurement.FreqPool(1e6, 3e6, 1e5);
            m.spectrum.SetFreqpool(m.freqPool);
            Assert.False(m.spectrum.AddLossGain(m.LossGains[Index(m.LossGains, "Short")]));
            Assert.True(m.spectrum.AddLossGain(m.LossGains[Index(m.LossGains, "Cable")]));
            Assert.Equal(new[] { "Cable" }, m.spectrum.LossGains.Select(l => l.Name));
            Write("Narrow.htrs", "Name=Narrow", "Unit=dBuV/m", "Interpolation=Lin", "2000000;1", "9000000;1");
            m = new Measurement(form);
            m.spectrum.SetFreqpool(new Measurement.FreqPool(1e6, 3e6, 1e5));
            // Narrow starts at 2 MHz and is refused as transducer, while the first transducer
            // entry is accepted.
            Assert.False(m.spectrum.SetTransducer(m.Transducers[Index(m.Transducers, "Narrow")]));
            Assert.True(m.spectrum.SetTransducer(m.Transducers[0]));
        }

        [Fact]
        public void PeaksAreLocalMaximaHighestFirstApartByThePeakWidth()
        {
            Measurement m = form.measurement;
            // Ten points from 0 to 900. The levels by index are 0:5 1:1 2:7 3:6 4:9 5:2 6:8 7:8
            // 8:3 9:4.
            m.freqPool = new Measurement.FreqPool(0, 900, 100);
            m.spectrum.SetLevels(new List<double> { 5, 1, 7, 6, 9, 2, 8, 8, 3, 4 });
            // The highest local maximum strictly below the given level is returned: 4 (9) below
            // 1000, then 7 of the equal pair 6/7 (8) below 9, then 0 at the edge (5) below 7,
            // because 2 has exactly 7. Below 4 there is none, so the result is -1.
            Assert.Equal(4, m.GetNextPeak(1000));
            Assert.Equal(7, m.GetNextPeak(9));
            Assert.Equal(0, m.GetNextPeak(7));
            Assert.Equal(-1, m.GetNextPeak(4));
            m.No_Peaks = 3;
            m.Peak_Width = 3;
            // Three peaks at least the peak width apart: 4, then 7, then 0. Index 2 is skipped,
            // since it is only two points from 4.
            m.Detect_Peaks();
            Assert.Equal(new[] { 4, 7, 0 }, m.PeakIndices);
        }

        [Fact]
        public void TableFilesLackingAnEntryAreRefusedAndBadLinesSkipped()
        {
            // Without a Name line the name stays null. The "oops" line is skipped, and both valid
            // points are kept.
            Measurement.LimitLine ll = new Measurement.LimitLine(Write("x.hlim", "Interpolation=Log", "100;1", "oops", "200;2"));
            Assert.Null(ll.Name);
            Assert.Equal(2, ll.Frequencies.Count);
            // A file without an Interpolation line gets the type None, and a transducer without a
            // Unit line gets a null unit.
            Assert.Equal(Measurement.InterpolationType.None, new Measurement.LimitLine(Write("y.hlim", "Name=y", "100;1")).Type);
            Assert.Null(new Measurement.Transducer(Write("z.htrs", "Name=z", "Interpolation=Lin", "100;1")).Unit);
            // A file that does not exist leaves the name null.
            Assert.Null(new Measurement.LossGain(Path.Combine(data, "none.hlga")).Name);
            Measurement m = new Measurement(form);
            // The Measurement lists leave out the incomplete tables written above.
            Assert.DoesNotContain(m.LimitLines, l => l.Name == "y" || l.Name == null);
            Assert.DoesNotContain(m.Transducers, t => t.Name == "z");
        }
    }
}
