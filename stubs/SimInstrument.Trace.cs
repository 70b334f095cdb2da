/*
 * STAND-IN: trace commands of the simulated scopes, analysers, generators and supplies (what HMCSV writes).
 */
using System;
using System.Text;

namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        /// <summary>The channel (1-based) that :TRACE:DATA? sends.</summary>
        public int TraceSource = 1;
        /// <summary>"CSV" sends the trace as CSV lines between double quotes; otherwise a comma list of values.</summary>
        public string TraceFormat = "ASC";
        /// <summary>The analyser's operating mode ("SWE" = sweep).</summary>
        public string SystemMode = "SWE";
        /// <summary>The analyser's sweep: SweepPoints frequencies from 0 to SweepSpan in Hz.</summary>
        public const int SweepPoints = 1024;
        public double SweepSpan { get { return Type == DeviceType.HMS1 ? 1e9 : 3e9; } }

        bool ExecuteTrace(string cmd, string u)
        {
            u = u.TrimStart(':');
            string arg = u.IndexOf(' ') > 0 ? u.Substring(u.IndexOf(' ') + 1).Trim() : "";
            if (u == "ACQ:STAT?") Send((Running ? "RUN" : "STOP") + "\n");
            else if (u.StartsWith("ACQ:STAT ")) Running = arg == "RUN";
            else if (u == "SYST:MODE?" && IsAnalyzer) Send(SystemMode + "\n");
            else if (u.StartsWith("SYST:MODE ") && IsAnalyzer) SystemMode = arg;
            else if (u == "TRACE:SOURCE:CAT?")
            {
                string[] names = new string[ChannelCount];
                for (int c = 0; c < names.Length; c++) names[c] = "CH" + (c + 1);
                Send(string.Join(",", names) + "\n");
            }
            else if (u.StartsWith("TRACE:SOURCE "))
            {
                int ch;
                if (arg.StartsWith("CH") && int.TryParse(arg.Substring(2), out ch) && ch >= 1 && ch <= ChannelCount) TraceSource = ch;
            }
            else if (u.StartsWith("TRACE:POINTS ")) { if (arg == "DEF" || arg == "MAX") PointsMode = arg; }
            else if (u.StartsWith("TRACE:FORMAT ")) TraceFormat = arg;
            else if (u == "TRACE:DATA?") Send(TraceData());
            else return false;
            return true;
        }

        /// <summary>The reply to :TRACE:DATA?: the source channel's trace (an analyser: its sweep) as x,y pairs.</summary>
        string TraceData()
        {
            StringBuilder sb = new StringBuilder();
            bool csv = TraceFormat == "CSV";
            if (csv) sb.Append("\"\r\n");
            if (IsAnalyzer && SystemMode == "SWE")
            {
                for (int i = 0; i < SweepPoints; i++)
                {
                    double f = SweepSpan * i / (SweepPoints - 1);
                    Append(sb, csv, f.ToString("0", Inv), SweepLevel(f).ToString("0.00", Inv));
                }
            }
            else
            {
                foreach (System.Drawing.PointF p in Trace(TraceSource, PointsMode))
                    Append(sb, csv, p.X.ToString("E6", Inv), p.Y.ToString("E6", Inv));
            }
            if (csv) sb.Append("\"\r\n");
            else sb.Length = Math.Max(0, sb.Length - 1);
            return csv ? sb.ToString() : sb.Append('\n').ToString();
        }

        static void Append(StringBuilder sb, bool csv, string x, string y)
        {
            if (csv) sb.Append(x).Append(',').Append(y).Append("\r\n");
            else sb.Append(y).Append(',');
        }

        /// <summary>The level in dBm the analyser sees at f Hz: a noise floor near -90 dBm with a ripple and three carriers (powers in mW).</summary>
        public double SweepLevel(double f)
        {
            double p = 1e-9 * (1 + 0.3 * Math.Sin(f / 7.3e6) * Math.Sin(f / 1.9e6));
            double[] carriers = { 100e6, 433e6, 868e6 }, dbm = { -20, -35, -45 };
            for (int c = 0; c < carriers.Length; c++)
            {
                double x = (f - carriers[c]) / 3e6;
                p += Math.Pow(10, dbm[c] / 10) * Math.Exp(-x * x / 2);
            }
            return 10 * Math.Log10(p);
        }
    }
}
