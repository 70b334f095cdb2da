/*
 * STAND-IN: the simulated instrument behind every MivomexIO of this stand-in. It keeps its own state
 * (identity, stored configuration, acquisition, trace and hard-copy settings, transferred curves, supply outputs) and
 * computes each reply from that state and from the command written to it. The command groups of the
 * instrument kinds are in the partial files SimInstrument.*.cs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mivomex_IO_Functions;

namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public readonly DeviceType Type;
        public readonly string Serial;
        public readonly double Firmware = 2.02;
        /// <summary>Bytes sent by the instrument and not yet read.</summary>
        public readonly List<byte> Output = new List<byte>();
        /// <summary>The instrument's stored configuration (what GetConfiguration reads and SetConfiguration replaces).</summary>
        public byte[] Configuration;

        // transferred curves
        public float[] ArbitraryData = new float[0];
        public float[] SupplyVoltages = new float[0], SupplyCurrents = new float[0], SupplyTimes = new float[0];
        public byte[] SupplyConfig = new byte[0];
        public bool OutputOn = true;
        /// <summary>The set voltage of each supply output, in V (what its traces show while the outputs are on).</summary>
        public float[] SupplyLevels = { 5f, 12f, 3.3f, 1.8f };
        public bool Remote;

        public SimInstrument(DeviceType type, string serial)
        {
            Type = type;
            Serial = serial;
            Configuration = Encoding.ASCII.GetBytes("CFG " + type + " " + serial + " RUN=1 POINTS=DEF\n");
        }

        public string Identity { get { return "Mivomex," + Type + "," + Serial + "," + Firmware.ToString("0.000", Inv); } }

        public bool IsScope { get { string n = Type.ToString(); return n.StartsWith("HMO") || n == "HO3530" || n == "HCO3522"; } }
        public bool IsAnalyzer { get { string n = Type.ToString(); return n.StartsWith("HMS") || n.StartsWith("FSP") || n.StartsWith("FSH"); } }
        public bool IsGenerator { get { return Type.ToString().StartsWith("HMF"); } }
        public bool IsSupply { get { return Type.ToString().StartsWith("HMP"); } }
        public bool IsMultimeter { get { return Type == DeviceType.HMC8012 || Type == DeviceType.RXX003; } }

        public void Send(string text) { Output.AddRange(Encoding.GetEncoding(28591).GetBytes(text)); }
        public void Send(byte[] data) { Output.AddRange(data); }

        /// <summary>Takes what the computer wrote: one or more commands separated by new lines.</summary>
        public void Write(string text)
        {
            foreach (string line in text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cmd = line.Trim();
                if (cmd.Length == 0) continue;
                string u = cmd.ToUpperInvariant();
                if (u == "*IDN?" || u == "SYST:DEV?" || u == "SYSTEM:DEVICE?") Send(Identity + "\n");
                else if (u == "*RST") Configuration = new SimInstrument(Type, Serial).Configuration;
                else ExecuteKind(cmd, u);
            }
        }

        void ExecuteKind(string cmd, string u)
        {
            if (IsScope || IsAnalyzer || IsGenerator || IsSupply) { if (ExecuteTrace(cmd, u) || ExecuteHardcopy(cmd, u)) return; }
            if (Type == DeviceType.HMC8012 && ExecuteLogger(cmd, u)) return;
        }

        /// <summary>The number of channels of a scope: the last digit of its type name (HMO1024: 4); of a supply: its outputs (HMP2040: 4).</summary>
        public int ChannelCount
        {
            get
            {
                if (IsSupply) return Type.ToString()[5] - '0';
                string n = Type.ToString().TrimEnd('B', 'W');
                int c = n[n.Length - 1] - '0';
                return c == 2 || c == 4 ? c : 2;
            }
        }

        /// <summary>The time shown across the screen, in seconds.</summary>
        public const double ScreenTime = 0.005;
        public bool Running = true;
        /// <summary>"DEF" (the display's points) or "MAX" (the full memory).</summary>
        public string PointsMode = "DEF";
        public int RecordLength(string mode) { return mode == "MAX" ? 10000 : 1000; }

        /// <summary>The trace of channel ch (1-based) as the instrument records it: length per mode, across ScreenTime.</summary>
        public System.Drawing.PointF[] Trace(int ch, string mode)
        {
            int n = RecordLength(mode);
            System.Drawing.PointF[] pts = new System.Drawing.PointF[n];
            for (int i = 0; i < n; i++)
            {
                double t = ScreenTime * i / n;
                pts[i] = new System.Drawing.PointF((float)t, (float)Waveform(ch, t));
            }
            return pts;
        }

        /// <summary>The signal at input channel ch (1-based) at time t in seconds; a supply's output voltage.</summary>
        public double Waveform(int ch, double t)
        {
            if (IsSupply) return OutputOn ? SupplyLevels[ch - 1] : 0;
            switch (ch)
            {
                case 1: return 1.0 * Math.Sin(2 * Math.PI * 1000 * t);
                case 2: return Math.Sin(2 * Math.PI * 2000 * t) >= 0 ? 0.5 : -0.5;
                case 3: { double p = t * 500 - Math.Floor(t * 500); return 2 * (p < 0.5 ? 2 * p : 2 - 2 * p) - 1; }
                default: { double p = t * 250 - Math.Floor(t * 250); return 0.8 * p - 0.4; }
            }
        }
    }
}
