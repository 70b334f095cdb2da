/*
 * STAND-IN: screen copies of the simulated instruments (what HMScreenshot writes). The screen is drawn
 * with System.Drawing from the instrument's state (grid, the traces of its channels, type name, run state)
 * and sent on :HCOPY:DATA? in the format set by :HCOPy:FORMat as an IEEE 488.2 definite-length block
 * #<n><len><data>, followed by the new line that ends every reply.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        /// <summary>The format of the screen copy: BMP, GIF or PNG (:HCOPy:FORMat).</summary>
        public string HardcopyFormat = "BMP";
        /// <summary>The trigger mode of a scope: AUTO or NORM (:TRIG:A:MODE).</summary>
        public string TriggerMode = "AUTO";

        bool ExecuteHardcopy(string cmd, string u)
        {
            Match m = Regex.Match(u, @"^:?HCOP(Y)?:FORM(AT)?\s+(BMP|GIF|PNG)$");
            if (m.Success) { HardcopyFormat = m.Groups[3].Value; return true; }
            if (Regex.IsMatch(u, @"^:?HCOP(Y)?:DATA\?$"))
            {
                byte[] image = Screen(HardcopyFormat);
                string len = image.Length.ToString(Inv);
                Send("#" + len.Length + len);
                Send(image);
                Send("\n");
                return true;
            }
            if (!IsScope) return false;
            // trigger mode (HMScreenshot reads it before it stops a running scope for the copy)
            m = Regex.Match(u, @"^:?TRIG(GER)?:A:MODE\s+(AUTO|NORM)$");
            if (m.Success) { TriggerMode = m.Groups[2].Value; return true; }
            if (Regex.IsMatch(u, @"^:?TRIG(GER)?:A:MODE\?$")) { Send(TriggerMode + "\n"); return true; }
            return false;
        }

        /// <summary>The instrument's screen (400 x 240, 10 x 8 divisions) encoded as BMP, GIF or PNG.</summary>
        byte[] Screen(string format)
        {
            const int W = 400, H = 240, Div = 30, Left = 50, Top = 0;
            Color[] colors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.Lime };
            using (Bitmap bmp = new Bitmap(W, H))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font font = new Font(FontFamily.GenericSansSerif, 8))
                using (Pen grid = new Pen(Color.FromArgb(64, 64, 64)))
                {
                    g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    g.Clear(Color.Black);
                    for (int i = 0; i <= 10; i++) g.DrawLine(grid, Left + i * Div, Top, Left + i * Div, Top + 8 * Div);
                    for (int i = 0; i <= 8; i++) g.DrawLine(grid, Left, Top + i * Div, Left + 10 * Div, Top + i * Div);
                    g.DrawString(Type.ToString(), font, Brushes.White, 2, 2);
                    if (IsScope || IsAnalyzer)
                    {
                        g.DrawString(Running ? "RUN" : "STOP", font, Brushes.White, 2, 16);
                        for (int ch = 1; ch <= (IsScope ? ChannelCount : 1); ch++)
                        {
                            PointF[] t = Trace(ch, PointsMode);
                            PointF[] p = new PointF[t.Length];
                            for (int i = 0; i < t.Length; i++)
                                p[i] = new PointF(Left + (float)(t[i].X / ScreenTime) * 10 * Div, Top + 4 * Div - t[i].Y * 2 * Div);
                            using (Pen pen = new Pen(colors[ch - 1]))
                            using (Brush brush = new SolidBrush(colors[ch - 1]))
                            {
                                g.DrawLines(pen, p);
                                g.DrawString("CH" + ch, font, brush, 2, 30 + ch * 14);
                            }
                        }
                    }
                    else
                        g.DrawString("OUTPUT " + (OutputOn ? "ON" : "OFF"), font, Brushes.White, 2, 16);
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, format == "GIF" ? ImageFormat.Gif : format == "PNG" ? ImageFormat.Png : ImageFormat.Bmp);
                    return ms.ToArray();
                }
            }
        }
    }
}
