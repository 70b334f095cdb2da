/*
 * Prints an EMC pre-compliance report for the main form's current measurement: the first page
 * carries the spectrum plot and a two-column block of device and measurement settings, and the
 * following pages list the rows of the peaks grid. The constructor takes the plotter and grid from
 * the main form and attaches Doc_PrintPage to a single PrintDocument. ChoosePrinter and Preview
 * show a printer dialog on that document. Printing then calls Doc_PrintPage once per page, and the
 * fields CountForPage and CountPeaks carry the page number and the next grid row from one call to
 * the next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace CalraLin
{
    /// <summary>
    /// Die Klasse beihntalt alles über das Verwalten und Outputs.
    /// </summary>
    public class Druecken
    {
        //ntaltet meine Plotter und mein Drucker
        ZedGraph.ZedGraphControl plotter;
        /// <summary>
        /// The one document whose PrintPage event drives the whole report, so every printing path
        /// in this class goes through it.
        /// </summary>
        PrintDocument doc;
        PrintDialog print;
        //Resourcen
        System.Resources.ResourceManager rm;
        /// <summary>
        /// Elternelemente eintragen
        /// </summary>
        MainForm Main;
        /// <summary>
        /// ntaltet meine Drucktabelle
        /// </summary>
        System.Windows.Forms.DataGridView Peaks;
        /// <summary>
        /// Die Variablen für drucken EMC
        /// </summary>
        int CountForPage, CountPeaks;
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Druecken(MainForm main, System.Resources.ResourceManager rms)
        {
            // Takes the plotter and peaks grid straight from the main form, so the report always
            // prints what those controls show at print time. The PrintPage handler is attached
            // only here, once per instance.
            rm = rms;
            Main = main;
            plotter = main.zedPlotter;
            doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
            print = new PrintDialog();
            Peaks = main.dataGridViewPeaks;
        }
        /// <summary>
        /// Drucken EMC
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            //Schriftart Peaks
            Font fontpeaks = new Font("Verdana", 10);
            Font fonttexte = new Font("Verdana", 10);
            Font fonttextefett = new Font("Verdana", 10, FontStyle.Bold);
            Font fontheader = new Font("Verdana", 18);
            //--------------------------------------------------------
            // initial Werte
            //--------------------------------------------------------
            int top = e.MarginBounds.Top - 40;
            int left = e.MarginBounds.Left - 30;
            int middle = left + (e.MarginBounds.Right - e.MarginBounds.Left) / 2;
            int right = left + 10;
            // right and right2 hold the label and value columns of the device block; middle2 and
            // right4_Left hold those of the settings block.
            int right2 = right + (e.MarginBounds.Right - e.MarginBounds.Left) / 4 - 50;
            int middle2 = right2 + (e.MarginBounds.Right - e.MarginBounds.Left) / 4 - 60;
            int right4_Left = middle2 + (e.MarginBounds.Right - e.MarginBounds.Left) / 4 + 30;
            //-----------------------
            // Logo zeichnen
            //---------------
            e.Graphics.DrawImageUnscaled(CalraLin.Properties.Resources.mivomex_logo_png24, new Point(
                e.MarginBounds.Right - CalraLin.Properties.Resources.mivomex_logo_png24.Width + 40, top));
            //--------------------------------------------
            top = top + CalraLin.Properties.Resources.mivomex_logo_png24.Height + 40;
            //--------------------------------------------------------
            // Titel 
            //--------------------------------------------------------
            e.Graphics.DrawString("EMV Pre Compliance Report", fontheader, Brushes.Black
                                  , e.MarginBounds.Left + 140, top);
            // Every page starts with the logo and the title, so top is already past both before
            // the page-specific content is drawn.
            top += fontheader.Height + 40;
            //--------------------------------------------------------
            // Spektrum draw
            //-------------------
            if (CountForPage == 0)  // nur einmal
            {
                // Only the first page of a print job (CountForPage == 0) draws the plot and the
                // info block, and it also restarts the peak row counter, so each new job lists the
                // table from its first row.
                CountPeaks = 0;
                ZedGraph.MasterPane masterPane;
                masterPane = plotter.MasterPane;
                // Index 0 stores the master pane's own scaling flags and index i + 1 stores those
                // of pane i, so all of them can be put back after the printout.
                bool[] IsPenWidthScaled = new bool[masterPane.PaneList.Count + 1];
                bool[] IsFontsScaled = new bool[masterPane.PaneList.Count + 1];
                IsPenWidthScaled[0] = masterPane.IsPenWidthScaled;
                IsFontsScaled[0] = masterPane.IsFontsScaled;
                // Pens and fonts of each pane are forced to scale, so the plot keeps its
                // proportions at the fixed print size.
                for (int i = 0; i < masterPane.PaneList.Count; i++)
                {
                    IsPenWidthScaled[i + 1] = masterPane[i].IsPenWidthScaled;
                    IsFontsScaled[i + 1] = masterPane[i].IsFontsScaled;
                    masterPane[i].IsPenWidthScaled = true;
                    masterPane[i].IsFontsScaled = true;
                }
                // Keeps the on-screen rectangle so the control can be returned to its screen
                // layout after the plot is drawn on paper.
                System.Drawing.RectangleF rect1 = masterPane.Rect;
                System.Drawing.SizeF size = masterPane.Rect.Size;
                size.Width = 700;
                size.Height = 350;
                // Lays the plot out as a 700 x 350 box at the current position on the page and
                // draws it there.
                masterPane.ReSize(e.Graphics, new System.Drawing.RectangleF(left, top, size.Width, size.Height));
                masterPane.Draw(e.Graphics);
                // Resizing back against the control's own Graphics restores the screen layout;
                // without it the control would keep the print geometry after printing.
                using (System.Drawing.Graphics g = plotter.CreateGraphics())
                {
                    masterPane.ReSize(g, rect1);
                }
                // Restores the flags saved above in the same index order, so the on-screen plot is
                // left as it was before printing.
                masterPane.IsPenWidthScaled = IsPenWidthScaled[0];
                masterPane.IsFontsScaled = IsFontsScaled[0];
                for (int i = 0; i < masterPane.PaneList.Count; i++)
                {
                    masterPane[i].IsPenWidthScaled = IsPenWidthScaled[i + 1];
                    masterPane[i].IsFontsScaled = IsFontsScaled[i + 1];
                }
                // Moves below the plot's fixed 350-unit height plus a 20-unit gap.
                top += (int)size.Height + 20;

                //--------------------------------------------------------
                // Geraete Infos
                //-------------------
                e.Graphics.DrawString(Calraro.Common.GetString("toolStripMenuItem_Device", rm), fonttextefett
                                       , Brushes.Black, right, top);
                e.Graphics.DrawString(Calraro.Common.GetString("label_MeasurementSettings", rm), fonttextefett
                                       , Brushes.Black, middle2, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("Vendor", rm), fonttextefett
                                      , Brushes.Black, right, top);
                e.Graphics.DrawString(Main.measurement.DeviceVendor, fonttexte, Brushes.Black, right2, top);
                e.Graphics.DrawString(Calraro.Common.GetString("label_Transducer", rm), fonttextefett
                                       , Brushes.Black, middle2, top);
                string TransName = "";
                // A selection index of 0 leaves the transducer name empty; only a positive index
                // is looked up in Transducers. The limit lines below follow the same rule.
                if (Main.measurement.TransBS.Selected > 0)
                    TransName = Main.measurement.Transducers[Main.measurement.TransBS.Selected].Name;
                e.Graphics.DrawString(TransName, fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("toolStripMenuItem_Device", rm)
                                       , fonttextefett, Brushes.Black, right, top);
                e.Graphics.DrawString(Main.measurement.DeviceName, fonttexte, Brushes.Black, right2, top);
                // Fits the loss/gain label into the bold column: the first '\n' and the first '\r'
                // are removed, a text longer than 22 characters is cut to 20 plus "...", and then
                // every space is stripped. For example, a 25-character label becomes its first 20
                // characters without their spaces, followed by "...".
                string desc = Calraro.Common.GetString("label_LossGain", rm);
                if (desc.Contains("\n")) desc = desc.Remove(desc.IndexOf("\n"), 1);
                if (desc.Contains("\r")) desc = desc.Remove(desc.IndexOf("\r"), 1);
                if (desc.Length > 22) desc = desc.Remove(20, desc.Length - 20) + "...";
                while (desc.Contains(" ")) desc = desc.Remove(desc.IndexOf(" "), 1);
                e.Graphics.DrawString(desc, fonttextefett, Brushes.Black, middle2, top);
                // Each loss/gain entry takes one row in the value column, and top advances per
                // entry, so the left-column rows that follow move down with it.
                for (int i = 0; i < Main.measurement.spectrum.LossGains.Count; i++)
                {
                    e.Graphics.DrawString(Main.measurement.spectrum.LossGains[i].Name
                                          , fonttexte, Brushes.Black, right4_Left, top);
                    top += fonttexte.Height + 6;
                }
                // With no entries, one empty row is still reserved so the next line does not print
                // over the loss/gain label.
                if (Main.measurement.spectrum.LossGains.Count <= 0) top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("SW", rm), fonttextefett
                                       , Brushes.Black, right, top);
                e.Graphics.DrawString(Main.measurement.DeviceSW.ToString(), fonttexte, Brushes.Black, right2, top);
                string LL1 = "";
                if (Main.measurement.LLBS1.Selected > 0)
                    LL1 = Main.measurement.LimitLines[Main.measurement.LLBS1.Selected].Name;
                e.Graphics.DrawString(Calraro.Common.GetString("label_LimitLine1", rm)
                                       , fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(LL1, fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("HW", rm), fonttextefett, Brushes.Black, right, top);
                e.Graphics.DrawString(Main.measurement.DeviceHW.ToString(), fonttexte, Brushes.Black, right2, top);
                string LL2 = "";
                if (Main.measurement.LLBS2.Selected > 0)
                    LL2 = Main.measurement.LimitLines[Main.measurement.LLBS2.Selected].Name;
                e.Graphics.DrawString(Calraro.Common.GetString("label_LimitLine2", rm)
                                       , fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(LL2, fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("SN", rm), fonttextefett, Brushes.Black, right, top);
                e.Graphics.DrawString(Main.measurement.DeviceSN.ToString(), fonttexte, Brushes.Black, right2, top);
                e.Graphics.DrawString(Calraro.Common.GetString("label_StartFreq", rm)
                                       , fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(FormatFreq(Main.measurement.StartFreq), fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("label_StopFreq", rm), fonttextefett
                                       , Brushes.Black, middle2, top);
                e.Graphics.DrawString(FormatFreq(Main.measurement.StopFreq), fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("Time", rm), fonttextefett, Brushes.Black, right, top);
                e.Graphics.DrawString(Calraro.Common.GetString("label_StepSize", rm)
                                       , fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(FormatFreq(Main.measurement.StepSize), fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                // The measurement timestamp goes into the left column under the "Time" label
                // printed one row above.
                e.Graphics.DrawString(Main.measurement.Time.ToShortDateString() + "," + Main.measurement.Time.ToShortTimeString()
                                       , fonttexte, Brushes.Black, right, top);
                e.Graphics.DrawString(Calraro.Common.GetString("label_MeasTime", rm), fonttextefett
                                       , Brushes.Black, middle2, top);
                e.Graphics.DrawString(Main.measurement.MeasTime + "s", fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("label_ReferenceLevel", rm), fonttextefett
                                      , Brushes.Black, middle2, top);
                e.Graphics.DrawString(Main.measurement.RefLevel + "dB", fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                // CISPR codes are spelled out; any other RBW string is treated as a number of
                // hertz and formatted by FormatFreq.
                string out_rbw = "";
                switch (Main.measurement.RBW)
                {
                    case "C200":
                        out_rbw = "CISPR 200Hz";
                        break;
                    case "C9K":
                        out_rbw = "CISPR 9kHz";
                        break;
                    case "C120K":
                        out_rbw = "CISPR 120kHz";
                        break;
                    case "C1M":
                        out_rbw = "CISPR 1MHz";
                        break;
                    default:
                        out_rbw = FormatFreq(Main.measurement.RBW);
                        break;
                }
                // Shortens the RBW label into one token: with three or more words the first two
                // are joined, and a first token longer than 6 characters is replaced by "RBW" plus
                // the second token. For example, "Resolution Bandwidth (RBW)" gives
                // "ResolutionBandwidth", which is over 6 characters, so it becomes "RBW(RBW)".
                string[] str = Calraro.Common.GetString("label_RBW", rm).Split(new Char[] { ' ' }
                                                                                , StringSplitOptions.RemoveEmptyEntries);
                if (str.Length > 2)
                {
                    str[0] = str[0] + str[1];
                    str[1] = str[2];
                }
                if (str[0].Length > 6)
                {
                    str[0] = "RBW";
                    if (str.Length > 1) str[0] = str[0] + str[1];
                }
                e.Graphics.DrawString(str[0], fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(out_rbw, fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                out_rbw = "";
                // RBW2 is an enum; values other than the three CISPR ones are printed with their
                // enum names.
                switch (Main.measurement.RBW2)
                {
                    case HMDeviceSpace.RBW.Cispr200:
                        out_rbw = "CISPR 200Hz";
                        break;
                    case HMDeviceSpace.RBW.Cispr9K:
                        out_rbw = "CISPR 9kHz";
                        break;
                    case HMDeviceSpace.RBW.Cispr120K:
                        out_rbw = "CISPR 120kHz";
                        break;
                    default:
                        out_rbw = Main.measurement.RBW2.ToString();
                        break;
                }
                // The second RBW label is shortened by the same rules as the first.
                str = Calraro.Common.GetString("label_RBW2", rm).Split(new Char[] { ' ' }
                                                                        , StringSplitOptions.RemoveEmptyEntries);
                if (str.Length > 2)
                {
                    str[0] = str[0] + str[1];
                    str[1] = str[2];
                }
                if (str[0].Length > 6)
                {
                    str[0] = "RBW";
                    if (str.Length > 1) str[0] = str[0] + str[1];
                }
                e.Graphics.DrawString(str[0], fonttextefett, Brushes.Black, middle2, top);
                e.Graphics.DrawString(out_rbw, fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("label_PreAmp", rm), fonttextefett
                                       , Brushes.Black, middle2, top);
                e.Graphics.DrawString(Main.measurement.Preamp.ToString(), fonttexte, Brushes.Black, right4_Left, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("toolStripMenuItem_Data", rm)
                                       , fonttextefett, Brushes.Black, right, top);
                top += fonttexte.Height + 6;
                string Name = "";
                // Long paths are reduced to the part after the last '\' or '/', and the separator
                // itself is kept: "C:\data\measurements\run1.csv" prints as "\run1.csv". Paths of
                // 23 characters or less print in full.
                if (Main.measurement.FileName.Length > 23 && Main.measurement.FileName.LastIndexOfAny(@"\/".ToCharArray()) >= 0)
                    Name = Main.measurement.FileName.Substring(Main.measurement.FileName.LastIndexOfAny(@"\/".ToCharArray())
                                                         , Main.measurement.FileName.Length - Main.measurement.FileName.LastIndexOfAny(@"\/".ToCharArray()));
                else Name = Main.measurement.FileName;
                e.Graphics.DrawString(Name, fonttexte, Brushes.Black, right, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Calraro.Common.GetString("dataGridviewMarker_column_Comment", rm)
                                       , fonttextefett, Brushes.Black, right, top);
                top += fonttexte.Height + 6;
                e.Graphics.DrawString(Main.measurement.Comment, fonttexte, Brushes.Black, right, top);
                // A multi-line comment is drawn as one string, so top moves down one extra row for
                // each '\n' it contains.
                int j = 0;
                foreach (char t in Main.measurement.Comment) if (t == '\n') j++;
                top += (fonttexte.Height + 6) * j;
                top += fonttexte.Height + 6;
            }
            // Without any peak rows nothing below runs, and HasMorePages keeps its default, so the
            // report ends after the first page.
            if (Main.dataGridViewPeaks.Rows.Count > 0)
            {
                // Fixed column offsets from left in the order frequency, level, column 3, marker
                // flag, column 4, column 5.
                int left1 = left;
                int left2 = left1 + 90;
                int left3 = left2 + 105;
                int left4 = left3 + 105;
                int left5 = left4 + 50;
                int left6 = left5 + 120;
                // The table is printed only on pages after the first, because the first page is
                // filled by the plot and the info block.
                if (CountForPage > 0)
                {
                    e.Graphics.DrawString(Peaks.Columns[1].HeaderText, fontpeaks, Brushes.Black, left1, top);
                    e.Graphics.DrawString(Peaks.Columns[2].HeaderText, fontpeaks, Brushes.Black, left2, top);
                    e.Graphics.DrawString(Peaks.Columns[3].HeaderText, fontpeaks, Brushes.Black, left3, top);
                    string na = "";
                    // The flag column header is cut to its first three characters plus "..." so it
                    // fits the 50-unit column.
                    if (Peaks.Columns[6].HeaderText.Length > 3)
                        na = Peaks.Columns[6].HeaderText.Substring(0, 3) + "...";
                    e.Graphics.DrawString(na, fontpeaks, Brushes.Black, left4, top);

                    e.Graphics.DrawString(Peaks.Columns[4].HeaderText, fontpeaks, Brushes.Black, left5, top);
                    e.Graphics.DrawString(Peaks.Columns[5].HeaderText, fontpeaks, Brushes.Black, left6, top);
                    // Rows are printed until the grid is exhausted or the next row would pass the
                    // bottom margin. CountPeaks persists, so the next page continues at the first
                    // row not yet printed.
                    while (CountPeaks < Peaks.Rows.Count && top + ((int)fontpeaks.GetHeight() + 3) < e.MarginBounds.Bottom)
                    {
                        top += (int)fontpeaks.GetHeight() + 3;
                        e.Graphics.DrawString(Peaks.Rows[CountPeaks].Cells[1].FormattedValue.ToString()
                                              , fontpeaks, Brushes.Black, left1, top);
                        e.Graphics.DrawString(Peaks.Rows[CountPeaks].Cells[2].FormattedValue.ToString()
                                              , fontpeaks, Brushes.Black, left2, top);
                        e.Graphics.DrawString(Peaks.Rows[CountPeaks].Cells[3].FormattedValue.ToString()
                                              , fontpeaks, Brushes.Black, left3, top);
                        // A cell whose formatted value is "True" is shown as an asterisk; any
                        // other value leaves the column blank.
                        if (Peaks.Rows[CountPeaks].Cells[6].FormattedValue.ToString() == "True")
                        {
                            e.Graphics.DrawString("*"
                                                  , fontpeaks, Brushes.Black, left4, top);
                        }
                        else
                        {
                            e.Graphics.DrawString(""
                                                  , fontpeaks, Brushes.Black, left4, top);
                        }
                        e.Graphics.DrawString(Peaks.Rows[CountPeaks].Cells[4].FormattedValue.ToString()
                                              , fontpeaks, Brushes.Black, left5, top);
                        e.Graphics.DrawString(Peaks.Rows[CountPeaks].Cells[5].FormattedValue.ToString()
                                              , fontpeaks, Brushes.Black, left6, top);
                        CountPeaks++;
                    }
                    // Leaves one row of space below the last printed row.
                    top += (int)fontpeaks.GetHeight() + 3;
                }
                // Requesting another page makes the print system call this handler again, with
                // CountForPage incremented. A non-empty grid therefore always gets at least a
                // second page, because no rows are printed on the first.
                if (CountPeaks < Peaks.Rows.Count)
                {
                    e.HasMorePages = true;
                    // The page number is one-based and printed just below the bottom margin near
                    // the right edge.
                    e.Graphics.DrawString(Calraro.Common.GetString("Page", rm) + " " + (CountForPage + 1).ToString()
                                          , fontpeaks, Brushes.Black, (float)e.MarginBounds.Right - 30, e.MarginBounds.Bottom + fontpeaks.Height);
                    CountForPage++;
                }
                else
                {
                    e.HasMorePages = false;
                    e.Graphics.DrawString(Calraro.Common.GetString("Page", rm) + " " + (CountForPage + 1).ToString()
                                          , fontpeaks, Brushes.Black, (float)e.MarginBounds.Right - 30, e.MarginBounds.Bottom + fontpeaks.Height);
                    // Resets the page counter at the end of the job, so the next print starts with
                    // the plot page again.
                    CountForPage = 0;
                }
            }
            // The four fonts are created anew for every page and released here.
            fontpeaks.Dispose();
            fonttexte.Dispose();
            fonttextefett.Dispose();
            fontheader.Dispose();
        }

        /// <summary>
        /// Preview
        /// </summary>
        public void Preview()
        {
            // The document is printed only when the printer dialog returns OK; cancelling prints
            // nothing.
            PrintPreviewDialog previewDialog = new PrintPreviewDialog();
            previewDialog.ShowIcon = false;
            previewDialog.Document = doc;
            if (ChoosePrinter())
            {
                print.Document = doc;
                print.Document.Print();

            }
        }
        public void Print()
        {
            print.Document = doc;
        }
        /// <summary>
        /// Applies the dialog options and binds the shared document, so the chosen printer and page
        /// range go into doc's settings. Returns true only for OK.
        /// </summary>
        public bool ChoosePrinter()
        {
            print.AllowSomePages = true;
            print.ShowHelp = true;
            print.Document = doc;
            print.UseEXDialog = true;
            DialogResult result = print.ShowDialog();
            if (result == DialogResult.OK)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Turns a frequency string in hertz into Hz, kHz, MHz or GHz, keeping two digits after the
        /// comma and cutting off the rest. For example, "123" gives "123 Hz", "12345" gives "12,34
        /// kHz", "1234567" gives "1,23 MHz" and "2400000000" gives "2,40 GHz".
        /// </summary>
        private string FormatFreq(string freq)
        {
            string str = freq + " Hz";
            // The length tests select the unit: 4 to 6 digits use kHz, 7 to 9 use MHz and 10 or
            // more use GHz. Three digits or fewer keep the " Hz" default.
            if (freq.Length > 3 && freq.Length < 7)
                str = freq.Substring(0, freq.Length - 3) + "," + freq.Substring(freq.Length - 3, 2) + " kHz";
            if (freq.Length > 6 && freq.Length < 10)
                str = freq.Substring(0, freq.Length - 6) + "," + freq.Substring(freq.Length - 6, 2) + " MHz";
            if (freq.Length > 9)
                str = freq.Substring(0, freq.Length - 9) + "," + freq.Substring(freq.Length - 9, 2) + " GHz";
            return str;
        }
    }
}
