/*
 * Drives the export form against the simulated instruments of one shared MivomexIOCollection, so
 * the form and the test's own queries reach the same instrument state. Each test opens a MainForm,
 * either with a link given or by answering the device dialog, ticks entries, sets the target file,
 * clicks Start and then waits for the background worker. The written CSV is then compared with
 * what the instrument returns when asked directly. Some tests change instrument state, such as a
 * stopped acquisition or switched-off supply outputs, and several set it back before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HMDeviceSpace;
using Mivomex_IO_Functions;
using Xunit;

namespace CalraLin.Tests
{
    public class HMCSVTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format makes the folder unique per test instance, so one test's files
        /// never show up in another; StartWithNoChannelTickedOrNoFileChosenDoesNothing relies on it
        /// being empty.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "hmcsv" + Guid.NewGuid().ToString("N"));
        readonly MivomexIOCollection col = new MivomexIOCollection();

        public HMCSVTests()
        {
            Directory.CreateDirectory(dir);
            // The worker's progress and completion events are posted through this context, so they
            // run on the test thread when Wait pumps messages; without it they would not run on
            // the form's thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            string global = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hameg Instruments", "GlobalSettings", "Global.set");
            // Removes any settings file written by GlobalSet, or cut short further down, so later
            // forms do not start with its language.
            if (File.Exists(global)) File.Delete(global);
            // Clears IsBusy on every link in the collection, whatever state the closed forms left
            // it in.
            foreach (MivomexIOCollectionItem item in col.GetItems()) item.MivomexIO.IsBusy = false;
        }

        /// <summary>
        /// Takes the first link of that type from the shared collection, so queries go to the same
        /// instrument the form uses.
        /// </summary>
        MivomexIO Io(DeviceType type) { return col.GetItems(type)[0].MivomexIO; }

        MainForm Open(DeviceType type)
        {
            // Passing the link to the constructor opens the form directly on that instrument;
            // StandAlone uses the constructor without one and has to answer the device dialog.
            MainForm form = new MainForm(col, Io(type));
            form.Show();
            return form;
        }

        /// <summary>Starts the program stand-alone, picking the given instrument in its device dialog and handing the dialog's entries to listed.</summary>
        MainForm StandAlone(DeviceType type, Action<string[]> listed = null)
        {
            // The answer is registered before the form is created and shown.
            Ui.Answer(f =>
            {
                if (!(f is SelectDeviceForm)) return false;
                ComboBox list = Ui.Field<ComboBox>(f, "cList");
                string[] items = list.Items.Cast<string>().ToArray();
                if (listed != null) listed(items);
                // Picks the entry whose text begins with the type name and " - "; if none matches,
                // FindIndex gives -1, and that clears the selection.
                list.SelectedIndex = Array.FindIndex(items, s => s.StartsWith(type + " - "));
                Ui.Field<Button>(f, "bOK").PerformClick();
                return true;
            });
            MainForm form = new MainForm(col);
            form.Show();
            return form;
        }

        static string[] Items(MainForm form) { return Ui.Field<CheckedListBox>(form, "checkedListBox1").Items.Cast<string>().ToArray(); }

        /// <summary>Ticks the given entries as a click in the list does, clicks Start with the file name already chosen and waits for the worker.</summary>
        string Start(MainForm form, string name, params int[] tick)
        {
            CheckedListBox list = Ui.Field<CheckedListBox>(form, "checkedListBox1");
            foreach (int i in tick) list.SetItemChecked(i, true);
            // SetItemChecked raises no mouse event, so the form's MouseUp handler is called with
            // null arguments, as it would be after a click.
            Ui.Call(form, "checkedListBox1_MouseUp", list, null);
            // The name may include a subfolder, which the failure test uses to make writing fail.
            string file = Path.Combine(dir, name);
            Click(form, file);
            Wait(form);
            return file;
        }

        /// <summary>Clicks Start with the given file name as chosen in the save dialog.</summary>
        static void Click(MainForm form, string file)
        {
            // Sets the form's private FileName field by reflection in place of the save dialog; if
            // the field were renamed, GetField would return null and this line would throw.
            form.GetType().GetField("FileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, file);
            Ui.Field<Button>(form, "button1").PerformClick();
        }

        static void Wait(MainForm form)
        {
            BackgroundWorker worker = Ui.Field<BackgroundWorker>(form, "Thread_CSV");
            // The wait ends once the worker is idle and the button no longer reads "Please wait",
            // or after 15 s at the latest; a late export then shows up in the assertions that
            // follow.
            DateTime until = DateTime.Now.AddSeconds(15);
            while ((worker.IsBusy || Ui.Field<Button>(form, "button1").Text == "Please wait") && DateTime.Now < until)
            {
                // DoEvents runs the worker's posted callbacks on this thread; without it the
                // completion handler would never run while the test sleeps.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static string Ask(MivomexIO io, string cmd)
        {
            // Drains earlier output so the reply is not mixed with it; the 50 ms pause gives the
            // reply time to arrive, and a slower reply reads as empty.
            io.ReadExisting();
            io.Write(cmd + "\n");
            Thread.Sleep(50);
            return io.ReadExisting();
        }

        static double[] Numbers(string pair)
        {
            // Splits an "x,y" pair and parses it with the invariant culture, so a decimal point is
            // read the same whatever the machine's culture.
            return pair.Trim().Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void StandAloneStartWithoutGlobalSetOffersTheSupportedInstrumentsAndListsTheScopesChannels()
        {
            string[] listed = null;
            MainForm form = StandAlone(DeviceType.HMO1022, l => listed = l);
            Assert.Contains(listed, s => s.StartsWith("HMS3010 - "));
            Assert.Contains(listed, s => s.StartsWith("HMC8012 - "));
            Assert.DoesNotContain(listed, s => s.StartsWith("HMP4040 - ") || s.StartsWith("RXX003 - "));
            Assert.Equal(new[] { "CH1", "CH2" }, Items(form));
            Assert.Equal("Start", Ui.Field<Button>(form, "button1").Text);

            // Refreshing the channels keeps the same two entries.
            Ui.Field<Button>(form, "button2").PerformClick();
            Assert.Equal(new[] { "CH1", "CH2" }, Items(form));
            form.Close();

            // a Global.set cut short in writing: the program starts in English
            Ui.GlobalSet("Hameg Instruments", dir, "es-ES");
            string global = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hameg Instruments", "GlobalSettings", "Global.set");
            // Keeps only the first 60 bytes so the settings file is cut short; the form must still
            // come up in English.
            File.WriteAllBytes(global, File.ReadAllBytes(global).Take(60).ToArray());
            form = StandAlone(DeviceType.HMO1022);
            Assert.Equal("Start", Ui.Field<Button>(form, "button1").Text);
            form.Close();
        }

        [Theory]
        [InlineData(0, "DEF", 1000)]
        [InlineData(1, "MAX", 10000)]
        public void StartWritesTheTickedChannelsTracesOfTheChosenLength(int source, string memory, int length)
        {
            MainForm form = Open(DeviceType.HMO1022);
            // The source index picks the memory: 0 reads "DEF" with 1000 rows and 1 reads "MAX"
            // with 10000, as the inline data pairs them.
            Ui.Field<ComboBox>(form, "comboBox1").SelectedIndex = source;
            string file = Start(form, "scope.csv", 0, 1);

            // A separate HMDevice on the same link reads the traces directly, to compare with the
            // file.
            HMDevice scope = new HMDevice();
            scope.ChooseDevice(Io(DeviceType.HMO1022));
            PointF[] ch1 = scope.Oscilloscope.TraceGetByte("CH1", memory), ch2 = scope.Oscilloscope.TraceGetByte("CH2", memory);
            string[] rows = File.ReadAllLines(file);
            Assert.Equal(length, rows.Length);
            // Spot checks rows 0, 1, a third of the way in and the last; for 1000 rows that is
            // rows 0, 1, 333 and 999.
            foreach (int k in new[] { 0, 1, length / 3, length - 1 })
            {
                // Each row holds one "x,y" pair per ticked channel, separated by ';'.
                string[] cols = rows[k].Split(';');
                Assert.Equal(new double[] { ch1[k].X, ch1[k].Y }, Numbers(cols[0]), new Tolerance());
                Assert.Equal(new double[] { ch2[k].X, ch2[k].Y }, Numbers(cols[1]), new Tolerance());
            }
            // After the export the acquisition is running again.
            Assert.StartsWith("RUN", Ask(Io(DeviceType.HMO1022), "ACQ:STAT?"));
            Assert.Equal("Start", Ui.Field<Button>(form, "button1").Text);
            form.Close();
        }

        /// <summary>
        /// Relative tolerance of 1e-6 for values above 1 and absolute 1e-6 below: for a = 1000 the
        /// allowed difference is 1e-3, for a = 0.0001 it is 1e-6. The constant hash leaves the
        /// result to Equals alone.
        /// </summary>
        class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) <= 1e-6 * Math.Max(1, Math.Abs(a)); }
            public int GetHashCode(double d) { return 0; }
        }

        [Fact]
        public void AnExportThatFailsIsShownAsFailedAndNotAsReady()
        {
            MainForm form = Open(DeviceType.HMO1022);
            BackgroundWorker worker = Ui.Field<BackgroundWorker>(form, "Thread_CSV");
            Label state = Ui.Field<Label>(form, "label2");
            // The "gone" subfolder is never created, so writing fails; the state label must name
            // the path and no file is left.
            string file = Start(form, Path.Combine("gone", "scope.csv"), 0);
            Assert.False(worker.IsBusy);
            Assert.Contains("gone", state.Text);
            Assert.False(File.Exists(file));

            // a long trace whose lines stop after the first ones, before the closing quote line
            MivomexIO io = Io(DeviceType.HMO1022);
            bool cut = false;
            // On the first progress report the test reads from the link up to the first quote
            // character, taking bytes the form is waiting for, so the form's read ends without its
            // closing line.
            worker.ProgressChanged += (s, e) => { if (!cut) io.ReadTo('"'); cut = true; };
            Ui.Field<ComboBox>(form, "comboBox1").SelectedIndex = 1;
            file = Start(form, "cut.csv");
            Assert.False(worker.IsBusy);
            Assert.Equal("No reply from the device", state.Text);
            Assert.False(File.Exists(file));
            // Sets the acquisition back to RUN for the tests that follow.
            Ask(io, "ACQ:STAT RUN");
            form.Close();
        }

        [Fact]
        public void StartWithNoChannelTickedOrNoFileChosenDoesNothing()
        {
            MainForm form = Open(DeviceType.HMO1022);
            // With nothing ticked, a click on Start starts no worker.
            Click(form, Path.Combine(dir, "none.csv"));
            Assert.False(Ui.Field<BackgroundWorker>(form, "Thread_CSV").IsBusy);

            string seen = null;
            Ui.FileDialog(null);
            Ui.MessageBox("OK", s => seen = s);
            Ui.Field<CheckedListBox>(form, "checkedListBox1").SetItemChecked(0, true);
            // With one entry ticked and an empty file name, the message captured must read
            // "Path?", and no file may be written.
            Click(form, "");
            Assert.Equal("Path?", seen);
            Assert.False(Ui.Field<BackgroundWorker>(form, "Thread_CSV").IsBusy);
            Assert.Empty(Directory.GetFiles(dir));
            form.Close();
        }

        [Fact]
        public void LoggerFilesAreListedOneCanBeTickedAndStartWritesItsData()
        {
            MainForm form = StandAlone(DeviceType.HMC8012);
            Assert.StartsWith("Only one file", Ui.Field<Label>(form, "label3").Text);
            Assert.Equal(new[] { "\"DATA01.CSV\",INT", "\"DATA02.CSV\",INT", "\"LOG0001.CSV\",EXT" }, Items(form));
            CheckedListBox list = Ui.Field<CheckedListBox>(form, "checkedListBox1");
            list.SetItemChecked(0, true);
            list.SetItemChecked(2, true);
            // Ticking entries 0 and 2 leaves only 2 ticked, so a single file can be chosen.
            Assert.Equal(new[] { 2 }, list.CheckedIndices.Cast<int>().ToArray());

            string file = Start(form, "logger.csv");
            // The expected text is the instrument's own reply to a direct data query, and the file
            // must equal it exactly.
            string expected = Ask(Io(DeviceType.HMC8012), "DATA:DATA? \"LOG0001.CSV\",EXT");
            Assert.StartsWith("Index,", expected);
            Assert.Equal(expected, File.ReadAllText(file));
            form.Close();
        }

        [Fact]
        public void AnalyserSweepIsWrittenAsItsSpectrum()
        {
            MainForm form = Open(DeviceType.HMS3010);
            Assert.Equal(new[] { "SWEEP" }, Items(form));
            string[] rows = File.ReadAllLines(Start(form, "sweep.csv", 0));
            Assert.Equal(1024, rows.Length);
            double[][] points = rows.Select(Numbers).ToArray();
            double[] peak = points.OrderByDescending(p => p[1]).First();
            Assert.InRange(peak[0], 97e6, 103e6);
            Assert.InRange(points[rows.Length / 2][1], -95, -85);
            form.Close();
        }

        [Fact]
        public void SupplysOutputsAreListedAndWrittenFromItsState()
        {
            // The variable names only the supply while the extra collection is built, and it is
            // cleared straight after so later collections are not affected.
            Environment.SetEnvironmentVariable("MIVOMEX_DEVICES", "HMP2040");
            new MivomexIOCollection();
            Environment.SetEnvironmentVariable("MIVOMEX_DEVICES", null);
            MainForm form = Open(DeviceType.HMP2040);
            Assert.Equal(new[] { "CH1", "CH2", "CH3", "CH4" }, Items(form));
            // Ticks CH1 and CH3. Their set levels are 5 V and 3.3 V in SimInstrument.SupplyLevels,
            // so at row 500 both are positive and different.
            string[] rows = File.ReadAllLines(Start(form, "on.csv", 0, 2));
            Assert.Equal(1000, rows.Length);
            double[] ch1 = Numbers(rows[500].Split(';')[0]), ch3 = Numbers(rows[500].Split(';')[1]);
            Assert.True(ch1[1] > 0 && ch3[1] > 0 && ch1[1] != ch3[1]);

            HMDevice supply = new HMDevice();
            supply.ChooseDevice(Io(DeviceType.HMP2040));
            supply.Powersupply.SetOutputOFF();
            // No ticks are passed, so CH1 and CH3 stay ticked from before. With the outputs off,
            // Waveform returns 0, so every CH3 value in the file is 0.
            rows = File.ReadAllLines(Start(form, "off.csv"));
            Assert.All(rows, r => Assert.Equal(0, Numbers(r.Split(';')[1])[1]));
            form.Close();
        }

        [Fact]
        public void SpanishGlobalSetGivesSpanishTextsAndStartWorks()
        {
            Ui.GlobalSet("Hameg Instruments", dir, "es-ES");
            MivomexIO io = Io(DeviceType.HMO1022);
            // Stops the acquisition before the form opens; after the export it must still be
            // stopped, and the test then sets it back to RUN.
            Ask(io, "ACQ:STAT STOP");
            MainForm form = Open(DeviceType.HMO1022);
            Assert.Equal("Iniciar", Ui.Field<Button>(form, "button1").Text);
            Assert.Equal("Canales", Ui.Field<Label>(form, "label4").Text);
            Assert.Equal("Actualizar canales", Ui.Field<Button>(form, "button2").Text);

            string file = Start(form, "es.csv", 1);
            Assert.Equal(1000, File.ReadAllLines(file).Length);
            Assert.Equal("Iniciar", Ui.Field<Button>(form, "button1").Text);
            Assert.StartsWith("STOP", Ask(io, "ACQ:STAT?"));
            Ask(io, "ACQ:STAT RUN");
            form.Close();
        }

        [Fact]
        public void ClosingWhileReadingAsksAndNoKeepsTheProgramOpen()
        {
            MainForm form = Open(DeviceType.HMO1022);
            // "MAX" memory gives a 10000-row read, long enough for the worker to still be busy
            // when Close is tried.
            Ui.Field<ComboBox>(form, "comboBox1").SelectedIndex = 1;
            Ui.Field<CheckedListBox>(form, "checkedListBox1").SetItemChecked(0, true);
            Click(form, Path.Combine(dir, "busy.csv"));
            string seen = null;
            // Answering "No" to the confirmation must leave the form open; the export then
            // finishes and writes all 10000 rows.
            Ui.MessageBox("No", s => seen = s);
            form.Close();
            Assert.Equal("Are you sure?", seen);
            Assert.False(form.IsDisposed);
            Wait(form);
            Assert.Equal(10000, File.ReadAllLines(Path.Combine(dir, "busy.csv")).Length);
            form.Close();
        }

        [Fact]
        public void InfoForTheHostComesFromTheResources()
        {
            // The host queries are static and take a culture name; for the unknown "xx-XX" the
            // description is the same as the English one.
            Assert.Equal(new[] { "HMCSV", "1.0" }, MainForm.GetInfoForExplorer("en-US"));
            Assert.Contains(DeviceType.HMC8012, DeviceToEnum.ConvertStringToEnums(MainForm.GetSupportedDevices("en-US")));
            Assert.DoesNotContain(DeviceType.Unknown, DeviceToEnum.ConvertStringToEnums(MainForm.GetSupportedDevices("en-US")));
            Assert.StartsWith("Este plugin", MainForm.GetModulDescription("es-ES"));
            Assert.Equal(MainForm.GetModulDescription("en-US"), MainForm.GetModulDescription("xx-XX"));
            Assert.All(MainForm.GetModulImages("en-US"), Assert.NotNull);
        }
    }
}
