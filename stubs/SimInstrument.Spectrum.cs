/*
 * STAND-IN: the spectrum the simulated analysers see: a noise floor plus a few emissions of a device
 * under test, through the resolution filter and a detector; and the demodulation state.
 */
using System;

namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        public bool DemodOn;
        public double DemodFrequency;
        public string DemodType = "FM";
        public int DemodDuration, DemodVolume;
        readonly Random noise = new Random(7);

        /// <summary>Emissions: frequency (Hz), peak level (dBuV), share of time on (1 = unmodulated carrier).</summary>
        static readonly double[,] Emissions = {
            { 230e3, 58, 0.3 }, { 1.2e6, 50, 0.1 }, { 4.7e6, 44, 1 }, { 12e6, 52, 0.5 },
            { 27.12e6, 40, 0.2 }, { 98e6, 46, 1 }, { 433.9e6, 38, 0.3 }, { 900e6, 35, 0.05 } };

        /// <summary>The level in dBuV at frequency f (Hz).</summary>
        public double SpectrumLevel(double f, string detector, double rbw, bool preamp)
        {
            // thermal noise in the filter bandwidth (-174 dBm/Hz plus noise figure; 0 dBm = 107 dBuV)
            double n = -174 + 10 * Math.Log10(rbw) + (preamp ? 12 : 26) + 107;
            double e = -200;
            for (int i = 0; i < Emissions.GetLength(0); i++)
            {
                double x = (f - Emissions[i, 0]) / (rbw / 2);
                if (Math.Abs(x) > 8) continue;
                double duty = Math.Log10(Emissions[i, 2]);
                // PEAK >= QPEAK >= RMS >= AVG for a modulated emission; a filter of Gaussian shape
                double l = Emissions[i, 1] - 3.01 * x * x + (detector == "QPEAK" ? 5 : detector == "RMS" ? 10 : detector == "AVG" ? 20 : 0) * duty;
                e = 10 * Math.Log10(Math.Pow(10, e / 10) + Math.Pow(10, l / 10));
            }
            n += (detector == "PEAK" ? 10 : detector == "QPEAK" ? 5 : detector == "AVG" ? -1 : 0) + 2 * noise.NextDouble();
            return 10 * Math.Log10(Math.Pow(10, n / 10) + Math.Pow(10, e / 10));
        }
    }
}
