/*
 * STAND-IN: what HM PreCom EMC's Measurement asks of an analyser: the level at one frequency and the
 * demodulation during a final measurement, both worked on the SimInstrument behind the link.
 */
namespace HMDeviceSpace
{
    public partial class Spectrumanalyzer
    {
        /// <summary>Level in dBuV at a frequency (Hz) with a detector ("PEAK", "QPEAK", "RMS", "AVG"),
        /// resolution bandwidth (Hz), measurement time (s) and preamplifier.</summary>
        public double GetLevel(double frequency, string detector, double rbw, double measTime, bool preamp)
        {
            System.Threading.Thread.Sleep(1);
            lock (Sim) return Sim.SpectrumLevel(frequency, detector, rbw, preamp);
        }

        /// <summary>Switches the demodulation ("AM"/"FM", listening time in ms, volume in %) at a frequency on or off.</summary>
        public void SetDemodulation(bool on, double frequency, string type, int duration, int volume)
        {
            lock (Sim)
            {
                Sim.DemodOn = on;
                Sim.DemodFrequency = frequency;
                Sim.DemodType = type;
                Sim.DemodDuration = duration;
                Sim.DemodVolume = volume;
            }
        }
    }
}
