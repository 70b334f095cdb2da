/*
 * STAND-IN: the data logger of the simulated HMC8012 multimeter (stored .csv files).
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        /// <summary>The logger's stored files as "storage/name"; file f holds 50 * (f + 1) values logged once a second.</summary>
        public readonly List<string> LogFiles = new List<string> { "INT/DATA01.CSV", "INT/DATA02.CSV", "EXT/LOG0001.CSV" };

        bool ExecuteLogger(string cmd, string u)
        {
            u = u.TrimStart(':');
            string arg = u.IndexOf(' ') > 0 ? u.Substring(u.IndexOf(' ') + 1).Trim() : "";
            if (u.StartsWith("DATA:LIST? "))
            {
                List<string> names = new List<string>();
                foreach (string f in LogFiles)
                    if (f.StartsWith(arg + "/")) names.Add("\"" + f.Substring(arg.Length + 1) + "\"");
                Send(string.Join(",", names) + "\n");
            }
            else if (u.StartsWith("DATA:DATA? "))
            {
                string[] a = arg.Split(',');
                int f = LogFiles.IndexOf((a.Length > 1 ? a[1].Trim() : "INT") + "/" + a[0].Trim().Trim('"'));
                if (f >= 0) Send(LogData(f));
            }
            else return false;
            return true;
        }

        /// <summary>File f's contents: a DC voltage of (f + 1) * 1.5 V with a slow ripple and drift.</summary>
        string LogData(int f)
        {
            StringBuilder sb = new StringBuilder("Index,Time[s],Value[V]\r\n");
            for (int k = 0; k < 50 * (f + 1); k++)
            {
                double v = (f + 1) * 1.5 + 0.01 * Math.Sin(k / 5.0) + 1e-4 * k;
                sb.Append(k).Append(',').Append(k).Append(',').Append(v.ToString("0.000000", Inv)).Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
