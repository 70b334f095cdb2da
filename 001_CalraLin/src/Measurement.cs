/*
 * Holds one measurement's settings, frequency pool, foreground spectrum and background trace, plus
 * the bindable lists of limit lines, loss/gain elements and transducers the main form selects
 * from. The constructor fills each list with a "none" placeholder, the tables read from the user's
 * Datasets folder and a "load from file" placeholder, and ActualizeLanguage keeps the placeholder
 * names localized. All tables share one file parser and one interpolation in Table.
 * Spectrum.Correct turns analyzer readings into corrected levels from the selected transducer's
 * per-frequency cache and the added loss/gain elements, and DrawLimits evaluates the selected
 * limit lines at the measurement frequencies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using HMDeviceSpace;

namespace CalraLin
{
    /// <summary>
    /// Einstellungen, Tabellen (Grenzlinien, Wandler, Dämpfungs-/Verstärkungsglieder) und Kurven einer Messung
    /// </summary>
    public partial class Measurement
    {
        private MainForm mainform;
        /// <summary>
        /// Set through Device; when null, Analyzer falls back to the main form's device.
        /// </summary>
        private HMDevice device;

        #region Settings
        // Frequenzen in Hz (nur Ziffern), Messzeit in s
        public string StartFreq = "150000";
        /// <summary>
        /// String settings are parsed with Num where a number is needed.
        /// </summary>
        public string StopFreq = "30000000";
        public string StepSize = "5000";
        public string MeasTime = "0.02";
        public string RefLevel = "87";
        // "C200", "C9K", "C120K", "C1M" oder Hz
        public string RBW = "C9K";
        /// <summary>
        /// Bandwidth for the final measurement, converted by RbwHz(RBW).
        /// </summary>
        public RBW RBW2 = HMDeviceSpace.RBW.Cispr9K;
        public bool Preamp = false;
        public string Unit = "dBuV";
        public string Detector = "PEAK";
        public string SecondaryDetector = "";
        public string DeviceVendor = "";
        public string DeviceName = "";
        public double DeviceHW;
        public double DeviceSW;
        public int DeviceSN;
        public DateTime Time = DateTime.Now;
        public string Comment = "";
        public string FileName = "";
        /// <summary>
        /// No_Peaks caps how many peaks Detect_Peaks keeps; Peak_Width is their minimum spacing in
        /// measurement points.
        /// </summary>
        public int No_Peaks = 10;
        public int Peak_Width = 35;
        public bool DemodOn = false;
        public string DemodType = "FM";
        /// <summary>
        /// In milliseconds, as FinalSweep adds it with AddMilliseconds.
        /// </summary>
        public int DemodDuration = 2000;
        public string DemodVolume = "60";
        /// <summary>
        /// Read and cleared by Finish, which then starts the same kind of run again.
        /// </summary>
        public bool RestartPending;
        /// <summary>
        /// Guards PerformPreMeasure and PerformFinalMeasure against a second start; cleared in
        /// Finish.
        /// </summary>
        public bool MeasurementRunning;
        #endregion

        /// <summary>
        /// Null until a pool is assigned; most users check for null or an empty pool first.
        /// </summary>
        public FreqPool freqPool;
        public Spectrum spectrum = new Spectrum();
        public Demo demo = new Demo();
        /// <summary>
        /// SecondaryFreqs and SecondaryLevels are the background trace as parallel lists.
        /// </summary>
        public List<double> SecondaryFreqs = new List<double>();
        public List<double> SecondaryLevels = new List<double>();
        /// <summary>
        /// Filled by Detect_Peaks with indices into spectrum.Levels.
        /// </summary>
        public List<int> PeakIndices = new List<int>();

        // Listen: Index 0 = "keine", letzter Eintrag = "aus Datei laden..."
        public BindingList<Transducer> Transducers = new BindingList<Transducer>();
        public BindingList<LossGain> LossGains = new BindingList<LossGain>();
        public BindingList<LimitLine> LimitLines = new BindingList<LimitLine>();
        /// <summary>
        /// Each selector binds to one list; LLBS1 and LLBS2 share LimitLines but keep their own
        /// Selected index.
        /// </summary>
        public Selector TransBS;
        public Selector LGBS;
        public Selector LLBS1;
        public Selector LLBS2;

        /// <summary>
        /// Placeholder names from the resources, set by ActualizeLanguage.
        /// </summary>
        private string Dummy_NameNone;
        private string Dummy_NameFromFile;

        public HMDevice Device { set { device = value; } }

        public Measurement(MainForm mf)
        {
            mainform = mf;
            // The selectors are created before the lists are filled and bind to the same list
            // objects, so later additions show up in them.
            TransBS = new Selector(Transducers);
            LGBS = new Selector(LossGains);
            LLBS1 = new Selector(LimitLines);
            LLBS2 = new Selector(LimitLines);
            // die Demodulation stellt das Hauptfenster ein: sie gilt auch für die neue Messung
            if (mf.measurement != null)
            {
                DemodOn = mf.measurement.DemodOn;
                DemodType = mf.measurement.DemodType;
                DemodDuration = mf.measurement.DemodDuration;
                DemodVolume = mf.measurement.DemodVolume;
            }
            // Runs first because Add_LM_LG_Tr and SetDummies take their names from it; the lists
            // are still empty here, so RenameDummies returns at once.
            ActualizeLanguage(mainform.resourcemanager, false);
            // This order puts "none" at index 0 and "load from file" last, as RenameDummies and
            // DrawLimit's index check expect.
            Add_LM_LG_Tr();
            LoadDataFolder();
            SetDummies();
        }

        /// <summary>
        /// Eintrag "keine" an den Anfang der Listen
        /// </summary>
        public void Add_LM_LG_Tr()
        {
            LimitLines.Add(new LimitLine() { Name = Dummy_NameNone });
            LossGains.Add(new LossGain() { Name = Dummy_NameNone });
            Transducers.Add(new Transducer() { Name = Dummy_NameNone });
        }

        /// <summary>
        /// Datensätze aus dem Ordner "Datasets" (dort speichert der CSVEditor) in die Listen
        /// </summary>
        public void LoadDataFolder()
        {
            // The path is appended directly, so UserDataPath must end with a separator for the
            // folder to land inside it.
            string folder = mainform.UserDataPath + "Datasets";
            // Creates the folder if it is absent, so GetFiles below does not throw.
            Directory.CreateDirectory(folder);
            foreach (string file in SortedFiles(folder, "*.hlim"))
            {
                LimitLine ll = new LimitLine(file);
                // A limit line needs a Name line and a recognized Interpolation line, since Type
                // stays None otherwise.
                if (ll.Name != null && ll.Type != InterpolationType.None) LimitLines.Add(ll);
            }
            foreach (string file in SortedFiles(folder, "*.hlga"))
            {
                LossGain lg = new LossGain(file);
                // A loss/gain element needs only a Name line.
                if (lg.Name != null) LossGains.Add(lg);
            }
            foreach (string file in SortedFiles(folder, "*.htrs"))
            {
                Transducer t = new Transducer(file);
                // A transducer also needs a Unit line, because the file constructor leaves unit
                // null without one.
                if (t.Name != null && t.Unit != null) Transducers.Add(t);
            }
        }

        private static string[] SortedFiles(string folder, string pattern)
        {
            string[] files = Directory.GetFiles(folder, pattern);
            // Case-insensitive ordinal order, so the list order does not depend on the culture.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return files;
        }

        /// <summary>
        /// Eintrag "aus Datei laden..." ans Ende der Listen
        /// </summary>
        public void SetDummies()
        {
            LimitLines.Add(new LimitLine() { Name = Dummy_NameFromFile });
            LossGains.Add(new LossGain() { Name = Dummy_NameFromFile });
            Transducers.Add(new Transducer() { Name = Dummy_NameFromFile });
        }

        public void SetUnit(string unit)
        {
            Unit = unit;
            // Spectrum.Unit also decides whether Correct converts the reading.
            spectrum.Unit = unit;
        }

        /// <summary>
        /// Grenzlinie 1 (rot) und 2 (violettrot) über den Frequenzen der Messung zeichnen, "keine" löscht sie
        /// </summary>
        public void DrawLimits()
        {
            DrawLimit(1, LLBS1.Selected, Color.Red);
            DrawLimit(2, LLBS2.Selected, Color.MediumVioletRed);
        }

        private void DrawLimit(int nr, int selected, Color color)
        {
            List<double> f = new List<double>();
            List<double> l = new List<double>();
            // Index 0 and the trailing placeholder draw nothing, and an out-of-range index is
            // treated the same way.
            if (selected > 0 && selected < LimitLines.Count && !LimitLines[selected].IsDummy)
            {
                LimitLine ll = LimitLines[selected];
                // Uses the measurement frequencies when there are any, so the limit matches the
                // trace points; otherwise it uses the table's own points.
                foreach (double x in (freqPool != null && freqPool.Count > 0 ? freqPool.Frequencies : ll.Frequencies))
                {
                    double y = ll.GetLevelAtFreq(x);
                    // -1111 marks frequencies outside the table, which are left out of the drawn
                    // line.
                    if (y != -1111) { f.Add(x); l.Add(y); }
                }
            }
            mainform.plotter.SetLimitLine(nr, f.ToArray(), l.ToArray(), color);
        }

        public void ActualizeLanguage(ResourceManager rm, bool refresh)
        {
            Dummy_NameNone = Calraro.Common.GetString("Dummy_NameNone", rm);
            Dummy_NameFromFile = Calraro.Common.GetString("Dummy_NameFromFile", rm);
            Message_ConnectingDevice = Calraro.Common.GetString("Message_ConnectingDevice", rm);
            Message_ConnectionProblem = Calraro.Common.GetString("Message_ConnectionProblem", rm);
            // Trimmed because TimeRemaining inserts its own space before the time.
            Message_MeasRunningTimeRem = Calraro.Common.GetString("Message_MeasRunningTimeRem", rm).Trim();
            Message_LastTraceToBackground = Calraro.Common.GetString("Message_LastTraceToBackground", rm);
            MessageMeasurementAborted = Calraro.Common.GetString("MessageMeasurementAborted", rm);
            MessageMeasurementConnectionFailed = Calraro.Common.GetString("MessageMeasurementConnectionFailed", rm);
            MessageMeasurementFinished = Calraro.Common.GetString("MessageMeasurementFinished", rm);
            MessageMeasurementNotSupportedInterface = Calraro.Common.GetString("MessageMeasurementNotSupportedInterface", rm);

            RenameDummies(LimitLines);
            RenameDummies(LossGains);
            RenameDummies(Transducers);
            if (refresh)
            {
                // With refresh, bound controls re-read the lists and show the renamed
                // placeholders.
                TransBS.ResetBindings(false);
                LGBS.ResetBindings(false);
                LLBS1.ResetBindings(false);
                LLBS2.ResetBindings(false);
            }
        }

        private void RenameDummies<T>(BindingList<T> list) where T : Table
        {
            // Empty lists are skipped, as happens during construction.
            if (list.Count == 0) return;
            // Only placeholder entries are renamed; a table loaded from a file keeps its name.
            if (list[0].IsDummy) list[0].Name = Dummy_NameNone;
            if (list[list.Count - 1].IsDummy) list[list.Count - 1].Name = Dummy_NameFromFile;
        }

        /// <summary>
        /// Zahl aus den Einstellungen (Punkt oder Komma)
        /// </summary>
        private static double Num(string s)
        {
            // Example: "0,02" becomes "0.02" and parses to 0.02; text that is not a number throws.
            return double.Parse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        #region Nested types
        public enum InterpolationType { None, Lin, Log }

        /// <summary>
        /// BindingSource über einer der Listen, merkt sich den für die Messung gewählten Eintrag
        /// </summary>
        public class Selector : BindingSource
        {
            /// <summary>
            /// Kept apart from the BindingSource position, so the measurement's choice survives
            /// list navigation.
            /// </summary>
            public int Selected { get; set; }

            /// <summary>
            /// An empty data member binds to the list itself.
            /// </summary>
            public Selector(object list) : base(list, "") { }
        }

        /// <summary>
        /// Frequenzen der Messung in Hz
        /// </summary>
        public class FreqPool
        {
            public List<double> Frequencies = new List<double>();

            public FreqPool() { }

            public FreqPool(double start, double stop, double step)
            {
                // Example: 150000 to 30000000 in 5000 Hz steps gives floor(5970) + 1 = 5971
                // points. The 1e-9 keeps a quotient just below a whole number from losing the stop
                // frequency; a step of 0 or less gives only start.
                int n = step > 0 ? (int)Math.Floor((stop - start) / step + 1e-9) + 1 : 1;
                for (int i = 0; i < n; i++) Frequencies.Add(start + i * step);
            }

            public int Count { get { return Frequencies.Count; } }

            public void Add(double freq) { Frequencies.Add(freq); }

            public double[] GetFreqsArray() { return Frequencies.ToArray(); }

            /// <summary>
            /// Throws on an empty pool, so callers check Count first.
            /// </summary>
            public double GetLastFreq() { return Frequencies[Frequencies.Count - 1]; }
        }

        /// <summary>
        /// Tabelle Pegel über Frequenz, wie sie der CSVEditor schreibt:
        /// Name=, Interpolation=Lin|Log, Unit=, dann Zeilen "Frequenz;Wert", "end"
        /// </summary>
        public class Table
        {
            public string Name { get; set; }
            public string Filename { get; set; }
            public bool FromFile { get; set; }
            public bool IsDummy { get; set; }
            public InterpolationType Type { get; set; }
            /// <summary>
            /// Frequencies and Values are parallel lists, read in file order.
            /// </summary>
            public List<double> Frequencies = new List<double>();
            public List<double> Values = new List<double>();
            /// <summary>
            /// Placeholders get "dBuV"; a table read from file gets it only from a Unit line.
            /// </summary>
            protected string unit;

            // Platzhalter ("keine", "aus Datei laden...")
            protected Table()
            {
                IsDummy = true;
                Filename = "";
                unit = "dBuV";
            }

            // fehlt ein Eintrag (oder die Datei), bleibt er null bzw. None
            protected Table(string filename)
            {
                Filename = filename;
                FromFile = true;
                try
                {
                    foreach (string raw in File.ReadAllLines(filename))
                    {
                        string line = raw.Trim();
                        // Lines after "end", in any letter case, are not read.
                        if (line.ToLower() == "end") break;
                        int eq = line.IndexOf('=');
                        // Lines with a key before '=' are settings; keys are case-sensitive, and
                        // unknown keys are ignored.
                        if (eq > 0)
                        {
                            string value = line.Substring(eq + 1).Trim();
                            switch (line.Substring(0, eq).Trim())
                            {
                                case "Name": Name = value; break;
                                case "Unit": unit = value; break;
                                case "Interpolation":
                                    // Matched by prefix in any letter case, so "Logarithmic"
                                    // selects Log; other values leave Type unchanged.
                                    if (value.ToLower().StartsWith("log")) Type = InterpolationType.Log;
                                    else if (value.ToLower().StartsWith("lin")) Type = InterpolationType.Lin;
                                    break;
                            }
                            // Continue keeps setting lines from being parsed as data.
                            continue;
                        }
                        // Quotes are removed and the line is split on ';', so a decimal comma
                        // works: "150000;66,5" gives 150000 Hz and 66.5. Lines whose first two
                        // fields are not both numbers are skipped.
                        string[] v = line.Replace("\"", "").Split(';');
                        double f, l;
                        if (v.Length >= 2 && TryNum(v[0], out f) && TryNum(v[1], out l))
                        {
                            Frequencies.Add(f);
                            Values.Add(l);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A missing or unreadable file is only logged; the table keeps whatever was
                    // read, so Name may stay null and LoadDataFolder rejects it.
                    Console.WriteLine(ex.Message);
                }
            }

            private static bool TryNum(string s, out double d)
            {
                return double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            }

            /// <summary>
            /// Wert bei f, zwischen den Punkten linear oder logarithmisch (über log f) interpoliert; -1111 = dort nicht definiert
            /// </summary>
            public double GetLevelAtFreq(double f)
            {
                int n = Frequencies.Count;
                // Expects ascending frequencies; outside the table's range it returns the -1111
                // marker.
                if (n == 0 || f < Frequencies[0] || f > Frequencies[n - 1]) return -1111;
                for (int i = 0; i < n - 1; i++)
                {
                    double f0 = Frequencies[i], f1 = Frequencies[i + 1];
                    // Moves on to the first segment whose upper end is at least f.
                    if (f > f1) continue;
                    // Two points at the same frequency return the first value and avoid a division
                    // by zero.
                    if (f1 == f0) return Values[i];
                    double x = (f - f0) / (f1 - f0);
                    // Example: points 150 kHz/66 and 500 kHz/56 at f = 273.9 kHz give x = 0.5 and
                    // 61 with Log, but x = 0.354 and about 62.46 with Lin.
                    if (Type == InterpolationType.Log && f0 > 0) x = Math.Log10(f / f0) / Math.Log10(f1 / f0);
                    return Values[i] + x * (Values[i + 1] - Values[i]);
                }
                // Reached when the table has a single point and f equals it.
                return Values[n - 1];
            }

            /// <summary>
            /// true, wenn die Tabelle von start bis stop definiert ist
            /// </summary>
            public bool Covers(FreqPool pool)
            {
                // An absent or empty pool counts as covered.
                if (pool == null || pool.Count == 0) return true;
                // Compares only the ends of the table with the pool's first and last frequency.
                return Frequencies.Count > 0 && Frequencies[0] <= pool.Frequencies[0] && Frequencies[Frequencies.Count - 1] >= pool.GetLastFreq();
            }

            public override string ToString() { return Name; }
        }

        public class LimitLine : Table
        {
            internal LimitLine() { }
            public LimitLine(string filename) : base(filename) { }
        }

        /// <summary>
        /// Dämpfungs-/Verstärkungsglied: Verstärkung in dB (Dämpfung negativ), zwischen den Punkten linear
        /// </summary>
        public class LossGain : Table
        {
            internal LossGain() { }
            public LossGain(string filename) : base(filename) { }
        }

        /// <summary>
        /// Wandler (Antenne, Tastkopf): Wandlungsmaß in dB, Unit = Einheit des Ergebnisses
        /// </summary>
        public class Transducer : Table
        {
            /// <summary>
            /// Cache with one value per pool position, used by Spectrum.Correct when it gets a
            /// valid index.
            /// </summary>
            public List<double> Levels = new List<double>();

            internal Transducer() { }
            public Transducer(string filename) : base(filename) { }

            public string Unit { get { return unit; } }

            /// <summary>
            /// Wandlungsmaß bei jeder Frequenz der Messung (0 wo nicht definiert)
            /// </summary>
            public void GenerateLevels(FreqPool pool)
            {
                // Replaced, not cleared, so a null pool leaves an empty cache.
                Levels = new List<double>();
                if (pool == null) return;
                foreach (double f in pool.Frequencies)
                {
                    double l = GetLevelAtFreq(f);
                    // Frequencies outside the table get 0, so they leave the level unchanged.
                    Levels.Add(l == -1111 ? 0 : l);
                }
            }
        }

        /// <summary>
        /// Die (Vordergrund-)Kurve: Pegel mit Wandler und Dämpfungs-/Verstärkungsgliedern verrechnet
        /// </summary>
        public class Spectrum
        {
            public List<double> Levels = new List<double>();
            public List<LossGain> LossGains = new List<LossGain>();
            public string Detector = "";
            public string Unit = "dBuV";
            private FreqPool pool;
            /// <summary>
            /// transducer stays null until SetTransducer accepts one.
            /// </summary>
            private Transducer transducer;

            public int Count { get { return Levels.Count; } }

            public void SetFreqpool(FreqPool fp) { pool = fp; }

            /// <summary>
            /// false: Wandler nicht über den ganzen Frequenzbereich definiert
            /// </summary>
            public bool SetTransducer(Transducer t)
            {
                // Placeholders are accepted without a range check; Correct ignores them, so
                // choosing "none" removes the correction, and Unit keeps its last value.
                if (!t.IsDummy && !t.Covers(pool)) return false;
                transducer = t;
                // The cache is built for the pool set before, so SetFreqpool must come first.
                t.GenerateLevels(pool);
                if (!t.IsDummy) Unit = t.Unit;
                return true;
            }

            /// <summary>
            /// false: Element nicht über den ganzen Frequenzbereich definiert
            /// </summary>
            public bool AddLossGain(LossGain lg)
            {
                // Rejected elements are not added, and the caller gets false.
                if (!lg.Covers(pool)) return false;
                LossGains.Add(lg);
                return true;
            }

            /// <summary>
            /// Copies the list, so the caller's list stays separate from the spectrum.
            /// </summary>
            public void SetLevels(List<double> levels) { Levels = new List<double>(levels); }

            public double[] GetLevelArray() { return Levels.ToArray(); }

            /// <summary>
            /// Pegel aus der Anzeige des Analysators (dBuV) bei f (Index in der Frequenzliste oder -1)
            /// </summary>
            public double Correct(int index, double f, double reading)
            {
                // Example with Unit "dBm": reading 60 gives 47; a transducer value of 10 makes 57,
                // and a loss/gain value of 3 then gives 54.
                double level = Unit == "dBm" ? reading - 107 : reading;
                if (transducer != null && !transducer.IsDummy)
                {
                    // A valid index uses the cached value; index -1 or one beyond the cache
                    // interpolates at f, and -1111 there leaves the level unchanged.
                    double t = index >= 0 && index < transducer.Levels.Count ? transducer.Levels[index] : transducer.GetLevelAtFreq(f);
                    if (t != -1111) level += t;
                }
                foreach (LossGain lg in LossGains)
                {
                    double g = lg.GetLevelAtFreq(f);
                    // Each element's value at f is subtracted; frequencies outside its table are
                    // skipped.
                    if (g != -1111) level -= g;
                }
                return level;
            }
        }
        #endregion
    }
}
