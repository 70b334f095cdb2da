/*
 * Runs the pre-measurement sweep over all frequencies, and the final quasi-peak measurement of the
 * marked peaks, on a background worker. Results go back to the main form through Invoke, so list
 * and plot changes happen on the UI thread. PerformPreMeasure and PerformFinalMeasure prepare
 * shared state and call Start, whose worker picks PreSweep or FinalSweep by finalRun; Finish then
 * applies the results, reports an error and may start the same kind of run again. The volatile
 * abort flag is set by the UI and polled by the sweeps between points. The class also moves and
 * swaps traces, finds peaks as local maxima and computes a demo spectrum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using HMDeviceSpace;

namespace CalraLin
{
    /// <summary>
    /// Vor- und Nachmessung am Analysator, Demo-Messung, Peaksuche
    /// </summary>
    public partial class Measurement
    {
        /// <summary>
        /// Replaced on every Start; the field keeps the latest worker so DetachEvents can unhook
        /// it.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Written on the UI thread by AbortMeasure and DetachEvents and read by the worker loop;
        /// volatile keeps the worker from using a cached value.
        /// </summary>
        private volatile bool abort;
        /// <summary>
        /// Set before Start and read by the worker and by Finish to choose the sweep and the result
        /// handling, so it also decides which kind of run a pending restart repeats.
        /// </summary>
        private bool finalRun;
        /// <summary>
        /// Parallel to finalLevels: finalLevels[i] is the measured level for finalPeaks[i], or NaN
        /// until that peak has been measured.
        /// </summary>
        private List<Peaklist.Peak> finalPeaks;
        private double[] finalLevels;

        /// <summary>
        /// Localized texts, filled by ActualizeLanguage.
        /// </summary>
        private string Message_ConnectingDevice;
        private string Message_ConnectionProblem;
        private string Message_MeasRunningTimeRem;
        private string Message_LastTraceToBackground;
        private string MessageMeasurementAborted;
        private string MessageMeasurementConnectionFailed;
        private string MessageMeasurementFinished;
        private string MessageMeasurementNotSupportedInterface;

        #region Runs
        /// <summary>
        /// Vormessung: alle Frequenzen mit dem gewählten Detektor, im Hintergrund
        /// </summary>
        public void PerformPreMeasure()
        {
            // Does nothing while a run is active or when there are no frequencies to sweep.
            if (MeasurementRunning || freqPool == null || freqPool.Count == 0) return;
            finalRun = false;
            // eine vollständige letzte Kurve wird Hintergrundkurve
            if (spectrum.Count == freqPool.Count) TraceToBackground();
            spectrum.SetFreqpool(freqPool);
            // Levels start empty and grow as PreSweep appends chunks, so spectrum.Count also shows
            // how far the sweep has come.
            spectrum.SetLevels(new List<double>());
            spectrum.Detector = Detector;
            // Clears the foreground curve before the first chunk arrives.
            mainform.plotter.SetPoints(new double[0], new double[0]);
            DrawLimits();
            mainform.SetElementsMeasuringPre(true);
            Start();
        }

        /// <summary>
        /// Nachmessung der zur Nachmessung markierten Peaks (mit RBW2 und Quasi-Peak)
        /// </summary>
        public void PerformFinalMeasure()
        {
            if (MeasurementRunning) return;
            finalRun = true;
            finalPeaks = new List<Peaklist.Peak>();
            foreach (Peaklist.Peak p in mainform.peaklist.blPeaks) if (p.FinalMeasure) finalPeaks.Add(p);
            finalLevels = new double[finalPeaks.Count];
            // NaN marks peaks not yet measured, so after an abort Finish leaves their previous
            // final level untouched.
            for (int i = 0; i < finalLevels.Length; i++) finalLevels[i] = double.NaN;
            mainform.SetElementsMeasuringFinal(true);
            Start();
        }

        public void AbortMeasure()
        {
            abort = true;
        }

        private void Start()
        {
            // The flag is reset before the worker starts, so an abort from the previous run cannot
            // stop this one at its first point.
            abort = false;
            MeasurementRunning = true;
            // Ende meldet sich aus dem laufenden Worker, daher je Durchlauf ein neuer
            worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            mainform.SetProgress(Message_ConnectingDevice, 0);
            // The bar stays in marquee mode until the first SetProgress call with a percentage
            // from the sweep.
            mainform.SetProgressBarMarquee();
            worker.RunWorkerAsync();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception from the sweep, such as a failing device call or a setting Num cannot
            // parse, ends the sweep and reaches Finish as its message instead of escaping the
            // worker thread.
            string error = null;
            try
            {
                if (finalRun) FinalSweep(); else PreSweep();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            // Invoke blocks the worker until Finish has run on the UI thread.
            mainform.Invoke((MethodInvoker)delegate { Finish(error); });
        }

        private Spectrumanalyzer Analyzer()
        {
            // A device set through the Device property takes precedence over the main form's
            // device.
            HMDevice d = device ?? mainform.device;
            if (d == null || d.Spectrumanalyzer == null) throw new InvalidOperationException(MessageMeasurementNotSupportedInterface);
            return d.Spectrumanalyzer;
        }

        private void PreSweep()
        {
            Spectrumanalyzer sa = Analyzer();
            // RBW goes through RbwHz(string) and MeasTime through Num, e.g. "0.02" gives 0.02 s.
            double rbw = RbwHz(RBW), time = Num(MeasTime);
            int n = freqPool.Count;
            List<double> chunk = new List<double>();
            DateTime t0 = DateTime.Now, shown = DateTime.Now;
            int i = 0;
            // Abort is checked before each point, so after AbortMeasure at most the point in
            // progress is completed.
            while (i < n && !abort)
            {
                double f = freqPool.Frequencies[i];
                // Passing index i lets Correct use the transducer value cached for that pool
                // position.
                chunk.Add(spectrum.Correct(i, f, sa.GetLevel(f, Detector, rbw, time, Preamp)));
                i++;
                // Points are sent in batches at most every 200 ms, plus once at the end or on
                // abort. If a reading takes 50 ms, about five points go together.
                if (i == n || abort || (DateTime.Now - shown).TotalMilliseconds > 200)
                {
                    shown = DateTime.Now;
                    // Snapshot for the UI delegate; chunk is emptied for the next batch.
                    double[] add = chunk.ToArray();
                    chunk.Clear();
                    double percent = 100.0 * i / n;
                    string text = TimeRemaining(t0, i, n);
                    mainform.Invoke((MethodInvoker)delegate
                    {
                        // Levels grows only on the UI thread, and the plot gets the first
                        // spectrum.Count frequencies so both arrays have equal length.
                        spectrum.Levels.AddRange(add);
                        mainform.plotter.SetPoints(freqPool.Frequencies.GetRange(0, spectrum.Count).ToArray(), spectrum.GetLevelArray());
                        mainform.SetProgress(text, percent);
                    });
                }
            }
        }

        private void FinalSweep()
        {
            Spectrumanalyzer sa = Analyzer();
            double rbw = RbwHz(RBW2), time = Num(MeasTime);
            // Convert.ToInt32 throws on non-numeric text, which ends the run through the worker's
            // catch.
            int volume = Convert.ToInt32(DemodVolume);
            DateTime t0 = DateTime.Now;
            for (int i = 0; i < finalLevels.Length && !abort; i++)
            {
                double f = finalPeaks[i].Frequency;
                if (DemodOn)
                {
                    // zuhören, während demoduliert wird
                    sa.SetDemodulation(true, f, DemodType, DemodDuration, volume);
                    // Waits the demodulation time in 20 ms steps, so an abort cuts the listening
                    // short.
                    DateTime end = DateTime.Now.AddMilliseconds(DemodDuration);
                    while (DateTime.Now < end && !abort) Thread.Sleep(20);
                }
                // Index -1 makes Correct interpolate the transducer at the peak frequency instead
                // of using the pool-indexed cache.
                finalLevels[i] = spectrum.Correct(-1, f, sa.GetLevel(f, "QPEAK", rbw, time, Preamp));
                // Example: after the third of four peaks, 100 * 3 / 4 = 75 %.
                double percent = 100.0 * (i + 1) / finalLevels.Length;
                string text = TimeRemaining(t0, i + 1, finalLevels.Length);
                mainform.Invoke((MethodInvoker)delegate { mainform.SetProgress(text, percent); });
            }
            // Switched off once after the loop, also after an abort.
            if (DemodOn) sa.SetDemodulation(false, 0, DemodType, DemodDuration, volume);
        }

        /// <summary>
        /// Fortschrittstext mit der Restzeit, geschätzt aus der Dauer der ersten done von total Schritten seit t0
        /// </summary>
        private string TimeRemaining(DateTime t0, int done, int total)
        {
            // Extrapolates the average time per step. Example: 40 s for 20 of 100 steps gives 2 s
            // each, times 80 left = 160 s, shown as "00:02:40". Callers pass done of at least 1.
            TimeSpan rem = TimeSpan.FromSeconds((DateTime.Now - t0).TotalSeconds / done * (total - done));
            return Message_MeasRunningTimeRem + " " + rem.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Ende eines Durchlaufs (im Thread der Oberfläche)
        /// </summary>
        private void Finish(string error)
        {
            // Cleared first, so a restart at the end passes the MeasurementRunning check.
            MeasurementRunning = false;
            if (finalRun)
            {
                mainform.peaklist.SettingFinal = true;
                for (int i = 0; i < finalLevels.Length; i++)
                    if (!double.IsNaN(finalLevels[i])) finalPeaks[i].LevelF = finalLevels[i];
                mainform.peaklist.CalcDeltaLimits();
                mainform.peaklist.UpdatePlotter();
                mainform.peaklist.SettingFinal = false;
                mainform.SetElementsMeasuringFinal(false);
            }
            else
            {
                mainform.SetElementsMeasuringPre(false);
                // After a pre-measurement the marker deltas and the trace controls are refreshed
                // from the new levels.
                mainform.markerlist.CalcDeltaLimits();
                mainform.SetTracesInStatusBar();
                mainform.SetForeTraceElements(spectrum.Count > 0);
                mainform.SetTraceSwapPossible(spectrum.Count > 0 && SecondaryLevels.Count > 0);
            }
            mainform.Saved = false;
            if (error != null)
            {
                // On an error a pending restart is dropped and the run ends with the message box.
                RestartPending = false;
                mainform.SetProgress(MessageMeasurementConnectionFailed, 100);
                MessageBox.Show(Message_ConnectionProblem + error + ")", mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // abort still holds this run's value, so the text tells an aborted run from a finished
            // one.
            mainform.SetProgress(abort ? MessageMeasurementAborted : MessageMeasurementFinished, 100);
            if (RestartPending)
            {
                RestartPending = false;
                // Repeats the same kind of run; a final run gathers the marked peaks anew.
                if (finalRun) PerformFinalMeasure(); else PerformPreMeasure();
            }
        }

        public void DetachEvents()
        {
            // Unhooking affects only later RunWorkerAsync calls; a sweep already running stops at
            // its next point and still invokes Finish.
            abort = true;
            worker.DoWork -= worker_DoWork;
        }
        #endregion

        #region Traces
        private void TraceToBackground()
        {
            // Copies, so later changes to the foreground lists leave the background trace
            // unchanged.
            SecondaryFreqs = new List<double>(freqPool.Frequencies);
            SecondaryLevels = new List<double>(spectrum.Levels);
            SecondaryDetector = spectrum.Detector;
            mainform.plotter.Backgroundcurve(SecondaryFreqs.ToArray(), SecondaryLevels.ToArray());
            mainform.SetBackTraceElements(true);
            mainform.SetProgress(Message_LastTraceToBackground, 100);
        }

        /// <summary>
        /// Vorder- und Hintergrundkurve tauschen (Peaks und Marker werden gelöscht)
        /// </summary>
        public void SwapTraces()
        {
            // The old background is held in locals before its fields are overwritten with the
            // foreground.
            List<double> f = SecondaryFreqs, l = SecondaryLevels;
            string d = SecondaryDetector;
            SecondaryFreqs = freqPool == null ? new List<double>() : new List<double>(freqPool.Frequencies);
            SecondaryLevels = new List<double>(spectrum.Levels);
            SecondaryDetector = spectrum.Detector;
            // A new pool is built from the old background frequencies and becomes the
            // measurement's frequency list.
            freqPool = new FreqPool();
            foreach (double x in f) freqPool.Add(x);
            spectrum.SetFreqpool(freqPool);
            spectrum.SetLevels(l);
            spectrum.Detector = d;
            // Correct reads transducer values by pool index, so the selected transducer's cache is
            // rebuilt for the new pool.
            Transducers[TransBS.Selected].GenerateLevels(freqPool);

            mainform.peaklist.ClearAll();
            mainform.markerlist.Clear();
            mainform.plotter.ClearPeaks();
            mainform.plotter.ClearMarker();
            mainform.plotter.SetPoints(freqPool.GetFreqsArray(), spectrum.GetLevelArray());
            mainform.plotter.Backgroundcurve(SecondaryFreqs.ToArray(), SecondaryLevels.ToArray());
            DrawLimits();
            mainform.SetTracesInStatusBar();
            mainform.Saved = false;
        }
        #endregion

        #region Peaks
        /// <summary>
        /// Peaks der Kurve: höchste zuerst, höchstens No_Peaks, mindestens Peak_Width Messpunkte auseinander
        /// </summary>
        public void Detect_Peaks()
        {
            PeakIndices = new List<int>();
            List<int> maxima = LocalMaxima();
            // Maxima are sorted by level, highest first, so stronger peaks win when two lie close
            // together.
            maxima.Sort((a, b) => spectrum.Levels[b].CompareTo(spectrum.Levels[a]));
            foreach (int i in maxima)
            {
                if (PeakIndices.Count >= No_Peaks) break;
                bool near = false;
                foreach (int j in PeakIndices)
                    if (Math.Abs(i - j) < Peak_Width) near = true;
                if (!near) PeakIndices.Add(i);
            }
        }

        /// <summary>
        /// Index des höchsten Peaks unterhalb von level, -1 wenn keiner
        /// </summary>
        public int GetNextPeak(double level)
        {
            int best = -1;
            foreach (int i in LocalMaxima())
                if (spectrum.Levels[i] < level && (best < 0 || spectrum.Levels[i] > spectrum.Levels[best])) best = i;
            return best;
        }

        private List<int> LocalMaxima()
        {
            List<int> list = new List<int>();
            // Uses the shorter of both lengths, so a partly measured trace stays in range.
            int n = freqPool == null ? 0 : Math.Min(spectrum.Count, freqPool.Count);
            for (int i = 0; i < n; i++)
                if ((i == 0 || spectrum.Levels[i] >= spectrum.Levels[i - 1]) && (i == n - 1 || spectrum.Levels[i] > spectrum.Levels[i + 1]))
                    list.Add(i);
            return list;
        }
        #endregion

        #region Demo
        /// <summary>
        /// Demo-Vormessung: berechnetes Spektrum über den Demo-Frequenzen
        /// </summary>
        public void StartDemoPre()
        {
            // Same preparation as PerformPreMeasure, but the levels are computed at once on the
            // calling thread and there is no running check.
            if (freqPool == null || freqPool.Count == 0) return;
            if (spectrum.Count == freqPool.Count) TraceToBackground();
            spectrum.SetFreqpool(freqPool);
            spectrum.Detector = Detector;
            Time = DateTime.Now;
            List<double> levels = new List<double>();
            for (int i = 0; i < freqPool.Count; i++)
                levels.Add(spectrum.Correct(i, freqPool.Frequencies[i], demo.Level(freqPool.Frequencies[i], Detector)));
            spectrum.SetLevels(levels);
            mainform.plotter.SetPoints(freqPool.GetFreqsArray(), spectrum.GetLevelArray());
            DrawLimits();
            mainform.SetTracesInStatusBar();
            mainform.SetTraceSwapPossible(SecondaryLevels.Count > 0);
            mainform.SetProgress(MessageMeasurementFinished, 100);
            mainform.Saved = false;
        }

        /// <summary>
        /// Demo-Nachmessung der markierten Peaks
        /// </summary>
        public void StartDemoFinal()
        {
            mainform.peaklist.SettingFinal = true;
            foreach (Peaklist.Peak p in mainform.peaklist.blPeaks)
                if (p.FinalMeasure) p.LevelF = spectrum.Correct(-1, p.Frequency, demo.Level(p.Frequency, "QPEAK"));
            mainform.peaklist.CalcDeltaLimits();
            mainform.peaklist.UpdatePlotter();
            mainform.peaklist.SettingFinal = false;
            mainform.SetProgress(MessageMeasurementFinished, 100);
        }

        /// <summary>
        /// Demo-Gerät: Oberwellen eines 1,8-MHz-Schaltreglers über Rauschen
        /// </summary>
        public class Demo
        {
            public double start = 150000;
            public double step = 10000;
            public int Count = 2986;
            private Random random = new Random();

            public double Level(double f, string detector)
            {
                // Noise floor drawn uniformly between 8 and 11 dB for each call.
                double noise = 8 + 3 * random.NextDouble();
                double emission = -200;
                // Nearest harmonic number; below 0.9 MHz it rounds to 0 and the emission stays at
                // -200, leaving only noise.
                int n = (int)Math.Round(f / 1.8e6);
                if (n >= 1)
                {
                    // Offset from the harmonic in units of 9 kHz. Example: f = 3.609 MHz gives n =
                    // 2, df = 1, emission = 62 - 6.02 - 3 = 52.98.
                    double df = (f - n * 1.8e6) / 9000;
                    emission = 62 - 20 * Math.Log10(n) - 3 * df * df;
                }
                // Abstand zum Spitzenwert: gepulste Störung, Rauschen
                switch (detector)
                {
                    // Unlisted detectors such as "PEAK" keep the unreduced values.
                    case "QPEAK": emission -= 4; noise -= 3; break;
                    case "RMS": emission -= 8; noise -= 5; break;
                    case "AVG": emission -= 12; noise -= 6; break;
                }
                // Adds noise and emission as powers and converts back to dB: 10 dB plus 10 dB
                // gives about 13.01 dB.
                return 10 * Math.Log10(Math.Pow(10, noise / 10) + Math.Pow(10, emission / 10));
            }
        }
        #endregion

        private static double RbwHz(string rbw)
        {
            // Named codes map to fixed bandwidths; any other text is parsed as Hz with Num, e.g.
            // "3000" gives 3000.
            switch (rbw)
            {
                case "C200": return 200;
                case "C9K": return 9000;
                case "C120K": return 120000;
                case "C1M": return 1000000;
                default: return Num(rbw);
            }
        }

        private static double RbwHz(RBW rbw)
        {
            // Cispr200 and Cispr120K are mapped; every other value gives 9000 Hz.
            switch (rbw)
            {
                case HMDeviceSpace.RBW.Cispr200: return 200;
                case HMDeviceSpace.RBW.Cispr120K: return 120000;
                default: return 9000;
            }
        }
    }
}
