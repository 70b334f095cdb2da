/*
 * Switches the main window's interface language, loads and saves two traces of frequency and level
 * pairs as semicolon-separated text, and wires menus, tool buttons and context menus to the
 * measurement, peak list, marker list and plotter. SetLanguage picks a resource set and the thread
 * culture, then ActualizeLanguage rereads every menu, button, column header and cached message
 * string from the shared resourcemanager field. LoadCSV parses numbers with the current culture
 * after Point2Comma, so the culture set by SetLanguage decides how numbers are read. SaveCSV
 * writes decimal commas, which Point2Comma turns back when loading. Loading the foreground trace
 * can rebuild the measurement's frequency pool, while the background trace only fills the
 * secondary lists. Many event handlers forward straight to one shared method, so menu, toolbar and
 * context entries for the same action behave the same.
 */
#define DEBUG

using System;
using System.Collections.Generic;

using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using ZedGraph;
using System.Globalization;
using System.Diagnostics;
using System.Linq;









namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Applies a language in a fixed order: menu check marks and resource set first, then
        /// thread cultures, then all texts. The resource set is chosen from the Language field,
        /// tested for "de", "en", "es" and "fr" in that order with English as fallback. The culture
        /// comes from Kennung, so the resource set follows Language even if Kennung names another
        /// culture. Kennung must be a name CultureInfo accepts, or the constructor throws before
        /// any text is updated.
        /// </summary>
        private void SetLanguage(string Kennung)
        {

            // Clears every entry of the language menu first, so only the one chosen below stays
            // checked. The loop casts each item, so this menu must hold only ToolStripMenuItem
            // entries.
            foreach (ToolStripMenuItem TSMenu in toolStripMenuItem_Language.DropDownItems) TSMenu.Checked = false;
            if (Language.Contains("de"))
            {
                toolStripMenuItem_Language_German.Checked = true;
                resourcemanager = new ResourceManager("CalraLin.Lang_de", typeof(MainForm).Assembly);
            }
            else if (Language.Contains("en"))
            {
                toolStripMenuItem_Language_English.Checked = true;
                resourcemanager = new ResourceManager("CalraLin.Lang_en", typeof(MainForm).Assembly);
            }
            else if (Language.Contains("es"))
            {
                toolStripMenuItem_Language_Spanish.Checked = true;
                resourcemanager = new ResourceManager("CalraLin.Lang_es", typeof(MainForm).Assembly);
            }
            else if (Language.Contains("fr"))
            {
                toolStripMenuItem_Language_France.Checked = true;
                resourcemanager = new ResourceManager("CalraLin.Lang_fr", typeof(MainForm).Assembly);
            }
            else
            {
                toolStripMenuItem_Language_English.Checked = true;
                resourcemanager = new ResourceManager("CalraLin.Lang_en", typeof(MainForm).Assembly);
            }

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Kennung);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Kennung);


            // The demo suffix is removed using the old Message_DemoMode before ActualizeLanguage
            // reloads that string, then appended again in the new language. In the other order the
            // old suffix would not be found and both suffixes would stay in the title.
            if (DemoMode) this.Text = this.Text.Replace(Message_DemoMode, "");

            ActualizeLanguage();

            if (DemoMode) this.Text = this.Text + Message_DemoMode;
            // The measurement receives the new resource manager too, but only once one exists.
            if (measurement != null) measurement.ActualizeLanguage(resourcemanager, true);
            // Message_Ready is read after ActualizeLanguage has reloaded it, so the status shows
            // the new language's text, with 100 as the progress value.
            SetProgress(Message_Ready, 100);



            // The marker and peak lists refresh their own texts; each is skipped while not yet
            // created.
            if (markerlist != null) markerlist.ActualizeLanguage();
            if (peaklist != null) peaklist.ActualizeLanguage();
            try
            {
                // Captions of message box buttons shown through MessageBoxManager come from the
                // same resource set. Any exception in this block only produces a fixed notice, and
                // the rest of the language change stays in effect.
                MessageBoxManager.Abort = Calraro.Common.GetString("Abort", resourcemanager);
                MessageBoxManager.Ignore = Calraro.Common.GetString("Ignore", resourcemanager);
                MessageBoxManager.No = Calraro.Common.GetString("No", resourcemanager);
                MessageBoxManager.OK = Calraro.Common.GetString("OK", resourcemanager);
                MessageBoxManager.Retry = Calraro.Common.GetString("Retry", resourcemanager);
                MessageBoxManager.Cancel = Calraro.Common.GetString("Cancel", resourcemanager);
                MessageBoxManager.Yes = Calraro.Common.GetString("Yes", resourcemanager);
            }
            catch
            {
                MessageBox.Show("MessageBox: Sprachen");
            }


        }

        /// <summary>
        /// Rereads every visible text from resourcemanager, using each control's Name or a fixed
        /// key as the resource key. Main menu entries are walked three levels deep directly with
        /// ResourceManager.GetString. The other collections go through the Calraro.Common helpers.
        /// The cached Message_ strings are refreshed as well, so dialogs shown later use the
        /// current language.
        /// </summary>
        private void ActualizeLanguage()
        {
            Debug.WriteLine("aktualisiere Sprache");
            List<string> MissingNames = new List<string>();

            foreach (ToolStripMenuItem MItem in MainmenuStrip.Items)
            {
                // ResourceManager.GetString returns null for a key absent from the set rather than
                // throwing, so such entries are not listed. Only lookups that throw are recorded
                // in MissingNames, and those entries keep their previous text.
                try { MItem.Text = resourcemanager.GetString(MItem.Name); }
                catch { MissingNames.Add(MItem.Name); }

                foreach (object Item in MItem.DropDownItems)
                {
                    // Separators and other items that are not menu items on the second level are
                    // skipped by this type test.
                    if (Item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem SubMenu = (ToolStripMenuItem)Item;
                        try { SubMenu.Text = resourcemanager.GetString(SubMenu.Name); }
                        catch { MissingNames.Add(SubMenu.Name); }

                        // The third level is cast without a type test, so every item there must be
                        // a ToolStripMenuItem or the loop throws.
                        foreach (ToolStripMenuItem MenuItem in SubMenu.DropDownItems)
                        {
                            try { MenuItem.Text = resourcemanager.GetString(MenuItem.Name); }
                            catch { MissingNames.Add(MenuItem.Name); }

                        }

                    }

                }

            }

            // Tool buttons get their text through SetString and their tooltip from the button name
            // plus "Tooltip". For example, toolStripMainButton_Save reads the key
            // toolStripMainButton_SaveTooltip.
            foreach (object obj in MaintoolStrip.Items)
            {
                if (obj is ToolStripButton)
                {
                    ToolStripButton TSButton = (ToolStripButton)obj;
                    Calraro.Common.SetString(TSButton, resourcemanager);
                    TSButton.ToolTipText = Calraro.Common.GetString(TSButton.Name + "Tooltip", resourcemanager);
                }
            }

            foreach (object obj in PeaktoolStrip.Items)
            {
                if (obj is ToolStripButton)
                {
                    ToolStripButton TSButton = (ToolStripButton)obj;
                    Calraro.Common.SetString(TSButton, resourcemanager);
                    TSButton.ToolTipText = Calraro.Common.GetString(TSButton.Name + "Tooltip", resourcemanager);
                }
                // Labels are tested separately and get only a text, no tooltip.
                if (obj is ToolStripLabel)
                {
                    ToolStripLabel TSLabel = (ToolStripLabel)obj;
                    Calraro.Common.SetString(TSLabel, resourcemanager);
                }
            }

            // Peak column headers use each column's Name as the resource key.
            foreach (DataGridViewColumn Col in dataGridViewPeaks.Columns)
            {
                Col.HeaderText = Calraro.Common.GetString(Col.Name, resourcemanager);
            }

            // Every item in the toolStripPeakSplitButton_Demod dropdown is cast to
            // ToolStripMenuItem and named after its own Name key.
            foreach (object obj in toolStripPeakSplitButton_Demod.DropDownItems)
            {
                ToolStripMenuItem Menuitem = (ToolStripMenuItem)obj;
                Menuitem.Text = Calraro.Common.GetString(Menuitem.Name, resourcemanager);
            }
            // The ON and OFF captions are cached in fields so the button can change text later
            // without a lookup. The caption picked from measurement.DemodOn below needs both
            // fields already loaded.
            toolStripPeakSplitButton_Demod_ON = Calraro.Common.GetString("toolStripPeakSplitButton_Demod_ON", resourcemanager);
            toolStripPeakSplitButton_Demod_OFF = Calraro.Common.GetString("toolStripPeakSplitButton_Demod_OFF", resourcemanager);

            toolStripPeakSplitButton_Demod.ToolTipText = Calraro.Common.GetString("toolStripPeakSplitButton_DemodTooltip", resourcemanager);
            // Both curves get the generic trace names here; LoadCSV later replaces them with the
            // loaded file's name.
            plotter.SetLabelMaincurve2(Calraro.Common.GetString("toolStripMenuItem_Data_Load_BackgroundTrace", resourcemanager));
            plotter.SetLabelMaincurve1(Calraro.Common.GetString("toolStripMenuItem_Data_Load_ForegroundTrace", resourcemanager));
            Message_ClearAllPeaksAndMarkers = Calraro.Common.GetString("ClearAllPeaksAndMarkers", resourcemanager);

            if (measurement.DemodOn) toolStripPeakSplitButton_Demod.Text = toolStripPeakSplitButton_Demod_ON;
            else toolStripPeakSplitButton_Demod.Text = toolStripPeakSplitButton_Demod_OFF;

            // The premeasure split button takes its own text from a fixed key, and each entry in
            // its dropdown goes through SetString. RefreshDetector keeps the check marks on those
            // same entries.
            toolStripMainButton_StartPremeasure.Text = Calraro.Common.GetString("toolStripMainButton_StartPremeasure", resourcemanager);


            foreach (object Obj in toolStripMainButton_StartPremeasure.DropDownItems)
            {
                ToolStripMenuItem TSItem = (ToolStripMenuItem)Obj;

                Calraro.Common.SetString(TSItem, resourcemanager);
            }

            // Marker column headers, like the peak columns, use each column's Name as the key.
            foreach (DataGridViewColumn Col in dataGridViewMarker.Columns)
            {
                Col.HeaderText = Calraro.Common.GetString(Col.Name, resourcemanager);
            }


            // The marker tool strip follows the same rule as the peak tool strip: buttons get a
            // text and a Name plus "Tooltip" tooltip, labels only a text.
            foreach (object obj in MarkertoolStrip.Items)
            {
                if (obj is ToolStripButton)
                {
                    ToolStripButton TSButton = (ToolStripButton)obj;
                    Calraro.Common.SetString(TSButton, resourcemanager);
                    TSButton.ToolTipText = Calraro.Common.GetString(TSButton.Name + "Tooltip", resourcemanager);
                }

                if (obj is ToolStripLabel)
                {
                    ToolStripLabel TSLabel = (ToolStripLabel)obj;
                    Calraro.Common.SetString(TSLabel, resourcemanager);

                }
            }


            // These cached strings feed later message boxes, the status line and the title.
            // Message_DemoMode must be refreshed here for SetLanguage to append the new suffix.
            Message_DeviceConnectionError = Calraro.Common.GetString("Message_DeviceConnectionError", resourcemanager);
            Message_SaveChanges = Calraro.Common.GetString("Message_SaveChanges", resourcemanager);
            Message_Ready = Calraro.Common.GetString("Message_Ready", resourcemanager);
            Message_FrequencyFromLoaded = Calraro.Common.GetString("Message_FrequencyFromLoaded", resourcemanager);
            Message_DemoMode = Calraro.Common.GetString("Message_DemoMode", resourcemanager);
            Message_FileReadError = Calraro.Common.GetString("Message_FileReadError", resourcemanager);
            Message_NoPeaksDefined = Calraro.Common.GetString("Message_NoPeaksDefined", resourcemanager);
            Message_MeasurementRunning = Calraro.Common.GetString("Message_MeasurementRunning", resourcemanager);
            Message_OldFirmware = Calraro.Common.GetString("Message_OldFirmware", resourcemanager);
            Message_Preamplifier = Calraro.Common.GetString("Message_Preamplifier", resourcemanager);

            //weitere Programmdaten
            Calraro.Common.SetString(statusStripMainLabel_Limits, resourcemanager);
            Calraro.Common.SetString(statusStripMainLabel_Traces, resourcemanager);


            // Both context menus are cast entry by entry, so they must hold only ToolStripMenuItem
            // items.
            foreach (object Obj in contextMenuStrip_Peaks.Items)
            {
                ToolStripMenuItem TSItem = (ToolStripMenuItem)Obj;

                Calraro.Common.SetString(TSItem, resourcemanager);
            }
            foreach (object Obj in contextMenuStrip_Marker.Items)
            {
                ToolStripMenuItem TSItem = (ToolStripMenuItem)Obj;

                Calraro.Common.SetString(TSItem, resourcemanager);
            }


            // The plot's context entries reuse keys of matching main commands, such as the full
            // zoom button and the peak search menu entry, so one translation serves both places.
            showAllToolStripMenuItem.Text = Calraro.Common.GetString("toolStripMainButton_PlotterZoomFULL", resourcemanager);
            saveAsPictureToolStripMenuItem.Text = Calraro.Common.GetString("SaveAsPicture", resourcemanager);

            addMarkerToolStripMenuItem.Text = Calraro.Common.GetString("AddMarker", resourcemanager);
            addPeakToolStripMenuItem.Text = Calraro.Common.GetString("AddPeak", resourcemanager);
            peakSearchToolStripMenuItem.Text = Calraro.Common.GetString("toolStripMenuItem_Peak_Search", resourcemanager);


            // Missing names go only to the debug output; the user sees nothing.
            if (MissingNames.Count > 0)
            {
                Debug.WriteLine("----------------------------------");
                Debug.WriteLine("Sprache muss aktualisiert werden");
                foreach (string MissingItem in MissingNames)
                {
                    Debug.WriteLine(MissingItem);
                }
                Debug.WriteLine("----------------------------------");
            }

        }

        private string Point2Comma(string s)
        {
            string s2 = "";
            foreach (char c in s)
            {
                switch (c)
                {
                    case ',':
                        s2 += CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case '.':
                        s2 += CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    default:
                        s2 += c;
                        break;
                }
            }
            return s2;
        }




        /// <summary>
        /// Reads one trace from lines of "frequency;level". In the Foreground branch the values go
        /// into local lists and may replace the measurement's frequency pool; otherwise they go
        /// into SecondaryFreqs and SecondaryLevels as the background curve. A null filename opens a
        /// file dialog, and cancelling it returns without changes. With loadonly set, only the
        /// levels are taken and paired with the existing frequency pool, which must then exist.
        /// Early returns skip the plot refresh and SetMeasElements at the end.
        /// </summary>
        private void LoadCSV(bool Foreground, string filename, bool loadonly)
        {
            OpenFileDialog csvLesend = new OpenFileDialog();
            if (filename == null)
            {
                csvLesend.Filter = "csv files (*.csv)|*.csv";
                csvLesend.FilterIndex = 1;
                csvLesend.RestoreDirectory = true;

                if (csvLesend.ShowDialog() == DialogResult.OK)
                {
                    filename = csvLesend.FileName;
                }
                else return;
            }


            try
            {
                // Opening the file is inside the outer try, so a file that cannot be opened ends
                // in a message box with ex.Message and no change.
                StreamReader CSVFile = new StreamReader(filename);
                string[] values;

                if (Foreground)
                {
                    List<double> Freqs = new List<double>();
                    List<double> Lvls = new List<double>();
                    while (true)
                    {
                        try
                        {
                            if (!CSVFile.EndOfStream)
                            {
                                // Fields are split on ';' only. A line without one has no
                                // values[1], and the index error goes to the inner catch, which
                                // ends the reading.
                                values = CSVFile.ReadLine().Split(';');
                                // Quotes around either field are removed only in this foreground
                                // branch; the background branch parses fields as they are.
                                if (values[0].Contains("\"")) values[0] = values[0].Replace("\"", "");
                                if (values[1].Contains("\"")) values[1] = values[1].Replace("\"", "");

                                // Example: the line "150000;42.5" gives Freq 150000 and lvl 42.5
                                // under either a German or an English culture, because Point2Comma
                                // adapts the separator first.
                                double Freq = Convert.ToDouble(Point2Comma(values[0]));
                                double lvl = Convert.ToDouble(Point2Comma(values[1]));
                                Freqs.Add(Freq);
                                Lvls.Add(lvl);
                                values[0] = ""; values[1] = "";
                            }
                            else
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The full exception text is shown and the loop stops. Rows read
                            // before the bad line stay in the lists and are used below.
                            MessageBox.Show(Message_FileReadError + "\n----------\n" + ex.ToString());
                            break;
                        }
                    }

                    CSVFile.Close();

                    // With no rows, the measurement, the plot and the Saved flag stay as they
                    // were, and the refresh at the end is skipped.
                    if (Freqs.Count == 0)
                    {
                        return;
                    }  //Wenn Keine Datenpunkte frequenzen und Pegelwerte gefunden wurden -> verlassen                       

                    // The loaded grid is compared as text with the stored StartFreq, StopFreq and
                    // StepSize, where the step is the gap between the first two points. Any
                    // difference asks for confirmation, and Cancel leaves everything unchanged.
                    // Freqs[1] needs two rows; with one row the index error reaches the outer
                    // catch. No question is asked in loadonly mode or while freqPool is null.
                    if (!loadonly && measurement.freqPool != null && (measurement.StartFreq != Freqs[0].ToString()
                        || measurement.StopFreq != Freqs[Freqs.Count - 1].ToString()
                        || measurement.StepSize != (Freqs[1] - Freqs[0]).ToString()))   //geändert: Frage ob geändert werden soll  
                    {
                        switch (MessageBox.Show(Message_FrequencyFromLoaded, "RaldaLia", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                        {
                            case DialogResult.Cancel: return;
                            case DialogResult.OK: break;
                        }
                    }
                    if (!loadonly)
                    //neu anlegen
                    {
                        // The frequency axis is about to be replaced, so markers and peaks are
                        // cleared from both the plot and the lists first. A new pool is then
                        // filled with every loaded frequency in file order.
                        plotter.ClearMarker();
                        plotter.ClearPeaks();
                        markerlist.Clear();
                        peaklist.ClearAll();

                        measurement.freqPool = new Measurement.FreqPool();
                        foreach (double Freq in Freqs)
                        {
                            measurement.freqPool.Add(Freq);
                        }
                        // The spectrum and the selected transducer in Transducers are handed the
                        // new pool, so their data follows the new grid.
                        measurement.spectrum.SetFreqpool(measurement.freqPool);
                        measurement.Transducers[measurement.TransBS.Selected].GenerateLevels(measurement.freqPool);  //Update level

                        // Start, stop and step are stored back as strings built from the pool, so
                        // a later load of the same grid passes the comparison above without a
                        // question. Example: frequencies 150000, 150050 and 150100 give "150000",
                        // "150100" and "50".
                        measurement.StartFreq = measurement.freqPool.Frequencies[0].ToString();
                        measurement.StopFreq = measurement.freqPool.Frequencies[measurement.freqPool.Count - 1].ToString();
                        measurement.StepSize = (measurement.freqPool.Frequencies[1] - measurement.freqPool.Frequencies[0]).ToString();
                        measurement.DrawLimits();
                        Saved = false;
                    }

                    // Levels are set in both modes; with loadonly they pair with the unchanged
                    // pool index by index.
                    measurement.spectrum.SetLevels(Lvls);
                    // Swapping traces becomes possible once a background trace is also present.
                    if (measurement.SecondaryFreqs.Count > 0) SetTraceSwapPossible(true);

                    plotter.SetPoints(measurement.freqPool.GetFreqsArray(), measurement.spectrum.GetLevelArray());
                    plotter.SetLabelMaincurve1(filename.Remove(0, filename.LastIndexOf("\\") + 1));
                }
                //Backtrace
                else
                {
                    // The old background trace is cleared before reading, so a failed or empty
                    // read leaves it empty rather than holding the previous data.
                    measurement.SecondaryFreqs.Clear();
                    measurement.SecondaryLevels.Clear();
                    while (true)
                    {

                        try
                        {
                            if (!CSVFile.EndOfStream)
                            {
                                values = CSVFile.ReadLine().Split(';');
                                // Without quote stripping here, a quoted field fails to parse and
                                // ends the read through the catch below.
                                double Freq = Convert.ToDouble(Point2Comma(values[0]));
                                double lvl = Convert.ToDouble(Point2Comma(values[1]));

                                //zu Spektrum  hinzufügen
                                measurement.SecondaryFreqs.Add(Freq);
                                measurement.SecondaryLevels.Add(lvl);
                                values[0] = ""; values[1] = "";
                            }
                            else
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Message_FileReadError + "\n----------\n" + ex.ToString());
                            break;
                        }
                    }

                    CSVFile.Close();
                    // With no rows the secondary lists stay empty, and neither the plot nor the
                    // Saved flag changes.
                    if (measurement.SecondaryFreqs.Count == 0)
                    {
                        return;
                    }    //wenn keine Frequenzen und Pegelwerte gefunden wurden: 

                    // The background curve is drawn from array copies of the two lists. Swapping
                    // is enabled only if the foreground spectrum already has points.
                    plotter.Backgroundcurve(measurement.SecondaryFreqs.ToArray(), measurement.SecondaryLevels.ToArray());
                    plotter.SetLabelMaincurve2(filename.Remove(0, filename.LastIndexOf("\\") + 1));
                    if (measurement.spectrum.Count > 0) SetTraceSwapPossible(true);

                    Saved = false;

                }//else Hintergrund
            }
            catch (Exception ex)
            {
                // Only the message is shown here, unlike the inner catches, and returning skips
                // the refresh.
                MessageBox.Show(ex.Message);
                return;
            }  //File einlesen


            // Reached after a completed load, including one cut short by a bad line.
            zedPlotter.Refresh(); //Plot aktualisieren
            SetMeasElements(true);
        }


        /// <summary>
        /// Writes the foreground spectrum or the background lists as lines "frequency; level",
        /// replacing every current-culture decimal separator with a comma, so LoadCSV reads the
        /// file back through Point2Comma under either culture. A null filename opens a save dialog,
        /// and cancelling it returns before any file is touched. The file is created or overwritten
        /// before the data check, so a chosen trace with no points gives an empty file.
        /// </summary>
        private void SaveCSV(bool Foreground, string filename)
        {
            SaveFileDialog pSave;
            if (filename == null)
            {
                pSave = new SaveFileDialog();
                pSave.Filter = "Excel (*csv)|*.csv|Alle Dateien(*.*)|(*.*)";
                pSave.Title = "Speichern"; //in Ordner   
                pSave.RestoreDirectory = false;

                if (pSave.ShowDialog() == DialogResult.OK) filename = pSave.FileName;
                else return;
            }

            int index = 0;
            string line = "";
            StreamWriter pIn = new StreamWriter(filename);


            // Frequencies come from freqPool at the same index as the spectrum levels, so the pool
            // must hold at least spectrum.Count entries. Example: 150000.5 and 42.5 give the line
            // "150000,5; 42,5" under either a German or an English culture. The space after the
            // semicolon is accepted when reading, because number parsing allows leading white
            // space.
            if (Foreground && measurement.spectrum.Count > 0)
                while (index < measurement.spectrum.Count)
                {
                    string F = measurement.freqPool.Frequencies[index].ToString();
                    if (F.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) F = F.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ",");
                    string L = measurement.spectrum.Levels[index].ToString();
                    if (L.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) L = L.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ",");
                    line = F + "; " + L;
                    pIn.WriteLine(line);
                    index++;
                }
            else if (!Foreground && measurement.SecondaryLevels.Count > 0)
                while (index < measurement.SecondaryLevels.Count)
                {
                    string F = measurement.SecondaryFreqs[index].ToString();
                    if (F.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) F = F.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ",");
                    string L = measurement.SecondaryLevels[index].ToString();
                    if (L.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) L = L.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ",");
                    line = F + "; " + L;
                    pIn.WriteLine(line);
                    index++;
                }


            pIn.Close();
        }


        /// <summary>
        /// Keeps the horizontal span at 1 or more. When a zoom leaves less than 1 between minimum
        /// and maximum, the maximum is widened by 1 and, if a previous state exists, that state is
        /// applied again. Example: zooming to 100..100.4 first gives 100..101.4, then returns to
        /// the scale from before the zoom.
        /// </summary>
        private void zedPlotter_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (zedPlotter.GraphPane.XAxis.Scale.Max - zedPlotter.GraphPane.XAxis.Scale.Min < 1)
            {
                zedPlotter.GraphPane.XAxis.Scale.Max = zedPlotter.GraphPane.XAxis.Scale.Max + 1;
                if (oldState != null) oldState.ApplyState(zedPlotter.GraphPane);
            }
        }

        private void zedPlotter_DoubleClick(object sender, EventArgs e)
        {

            // The mouse position is converted relative to the form, then passed to
            // plotter.GetFreq. The marker is added at that frequency with the negation of
            // PressedAlt as the second argument.
            double Freq = plotter.GetFreq(PointToClient(Control.MousePosition));
            markerlist.AddMarkerAt(Freq, !PressedAlt);

        }



        //----------------------------------
        //Mainform
        //----------------------------------
        #region Mainform


        #region MainMenuStrip

        private void NewMeasurement_DatatoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Three entries start a new measurement the same way: the data menu, the measurement
            // menu and the tool button.
            NewMeasurement();
        }

        private void new_MeasurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewMeasurement();
        }

        private void NewMeasurement_toolStripButton_Click(object sender, EventArgs e)
        {
            NewMeasurement();
        }


        private void Foreground_Load_DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // LoadCSV gets a null name, which opens the dialog, and loadonly false, which allows
            // the pool to be rebuilt. The foreground controls are enabled afterwards even if the
            // load was cancelled.
            LoadCSV(true, null, false);
            SetForeTraceElements(true);
        }

        private void Background_Load_DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The background controls are enabled after the call, whatever its outcome.
            LoadCSV(false, null, false);
            SetBackTraceElements(true);
        }

        private void Foreground_Save_DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null name makes SaveCSV ask for a file.
            SaveCSV(true, null);
        }

        private void Background_Save_DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveCSV(false, null);
        }

        private void toolStripMenuItem_Data_Load_Measurement_Click(object sender, EventArgs e)
        {
            // Opening and saving a whole measurement is reachable from two menus and the toolbar,
            // and every entry calls the same method.
            OpenMeasurement(null);
        }
        private void toolStripMainButton_Open_Click(object sender, EventArgs e)
        {
            OpenMeasurement(null);
        }
        private void toolStripMainButton_Save_Click(object sender, EventArgs e)
        {
            SaveMeasurement();
        }
        private void toolStripMenuItem_Measurement_Load_Click(object sender, EventArgs e)
        {
            OpenMeasurement(null);
        }

        private void toolStripMenuItem_Measurement_Save_Click(object sender, EventArgs e)
        {
            SaveMeasurement();
        }

        private void Select_DeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Connects to a device with fixed arguments, including a folder under the user's
            // application data folder.
            device.GetConnectionOneDevice("HMS", true, false, null, 0, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\HM PreCom EMC\\");
        }
        #endregion

        #region Peaks

        // Peak number and width from their boxes; a text that is no whole number is refused with a message
        private bool ReadPeakBoxes()
        {
            // Both boxes are parsed before either value is stored, so a rejected input leaves
            // No_Peaks and Peak_Width unchanged.
            int number, width;
            if (!int.TryParse(toolStripPeaksTextBox_PeakNumber.Text, out number) || !int.TryParse(toolStripPeaksTextBox_PeakWidth.Text, out width))
            {
                MessageBox.Show(Calraro.Common.GetString("Message_InvalidInput", resourcemanager), NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            measurement.No_Peaks = number;
            measurement.Peak_Width = width;
            return true;
        }

        private void PeakDetect_toolStripButton_Click(object sender, EventArgs e)
        {
            // The box values are stored first so detection uses them; if they are rejected,
            // detection does not run. The menu and context menu searches repeat these same three
            // steps.
            if (!ReadPeakBoxes()) return;
            measurement.Detect_Peaks();
            peaklist.AddPeaksToList(1);
        }

        private void toolStripMenuItem_Peak_Search_Click(object sender, EventArgs e)
        {
            if (!ReadPeakBoxes()) return;
            measurement.Detect_Peaks();
            peaklist.AddPeaksToList(1);
        }

        private void AddPeakManual_toolStripButton_Click(object sender, EventArgs e)
        {
            // The tool button, the peak menu and the context menu all add a custom peak through
            // AddCustomPeak.
            peaklist.AddCustomPeak();
        }

        private void toolStripMenuItem_Peak_Add_Click(object sender, EventArgs e)
        {
            peaklist.AddCustomPeak();
        }

        private void toolStripMenuItem_Peak_Remove_Click(object sender, EventArgs e)
        {
            peaklist.RemoveSelected();
        }

        private void toolStripMenuItem_Peak_ToMarkerlist_Click(object sender, EventArgs e)
        {
            // Acts only when a peak row is selected; the new marker takes that peak's frequency,
            // with false as the second argument.
            if (dataGridViewPeaks.SelectedRows.Count > 0) markerlist.AddMarkerAt(peaklist.GetFrequencyOfSelectedItem(), false);
        }

        private void toolStripMenuItem_Peak_Clear_Click(object sender, EventArgs e)
        {
            peaklist.ClearAll();
        }

        private void toolStripMenuItem_PeaksContext_Add_Click(object sender, EventArgs e)
        {
            peaklist.AddCustomPeak();
        }

        private void toolStripMenuItem_PeaksContext_Search_Click(object sender, EventArgs e)
        {
            if (!ReadPeakBoxes()) return;
            measurement.Detect_Peaks();
            peaklist.AddPeaksToList(1);
        }

        private void toolStripMenuItem_PeaksContext_ToMarkerlist_Click(object sender, EventArgs e)
        {
            markerlist.AddMarkerAt(peaklist.GetFrequencyOfSelectedItem(), false);
        }

        private void toolStripMenuItem_PeaksContext_Remove_Click(object sender, EventArgs e)
        {
            peaklist.RemoveSelected();
        }

        private void toolStripMenuItem_PeaksContext_Clear_Click(object sender, EventArgs e)
        {
            peaklist.ClearAll();
        }
        #endregion

        #region Marker

        /// <summary>
        /// Adding, moving to the highest and moving to the next marker are reachable from the tool
        /// strip, the menu and the context menu, each calling the same markerlist method.
        /// </summary>
        private void MarkerAdd_toolStripButton_Click(object sender, EventArgs e)
        {
            markerlist.AddMarker();
        }

        private void MarkerToHighest_toolStripButton_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToHighest();
        }

        private void MarkerToNext_toolStripButton_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToNext();
        }

        private void toolStripMenuItem_Marker_Add_Click(object sender, EventArgs e)
        {
            markerlist.AddMarker();
        }

        private void toolStripMenuItem_Marker_ToHighest_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToHighest();
        }

        private void toolStripMenuItem_Marker_ToNext_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToNext();
        }

        private void toolStripMenuItem_Marker_Remove_Click(object sender, EventArgs e)
        {
            markerlist.RemoveMarker();
        }

        private void toolStripMenuItem_Marker_ToPeaklist_Click(object sender, EventArgs e)
        {

            // Copies the selected marker's frequency into the peak list, only when a marker row is
            // selected.
            if (dataGridViewMarker.SelectedRows.Count > 0) peaklist.AddPeakAt(markerlist.GetFrequencyOfSelectedItem());
        }

        private void toolStripMenuItem_Marker_Clear_Click(object sender, EventArgs e)
        {
            markerlist.Clear();
        }

        private void toolStripMenuItem_MarkerContext_Add_Click(object sender, EventArgs e)
        {
            markerlist.AddMarker();
        }

        private void toolStripMenuItem_MarkerContext_ToHighest_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToHighest();
        }

        private void toolStripMenuItem_MarkerContext_ToNext_Click(object sender, EventArgs e)
        {
            markerlist.ActiveMarkerToNext();
        }

        private void toolStripMenuItem_MarkerContext_AddToPeaks_Click(object sender, EventArgs e)
        {
            peaklist.AddPeakAt(markerlist.GetFrequencyOfSelectedItem());
        }

        private void toolStripMenuItem_MarkerContext_Remove_Click(object sender, EventArgs e)
        {
            markerlist.RemoveMarker();
        }

        private void toolStripMenuItem_MarkerContext_Clear_Click(object sender, EventArgs e)
        {
            markerlist.Clear();
        }
        #endregion

        #region Measurement
        private void startPremeasure_MeasurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartPremeasure();
        }

        private void startFinalmeasure_MeasurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartFinalmeasure();
        }

        private void MeasureFinalStart_toolStripButton_Click(object sender, EventArgs e)
        {
            StartFinalmeasure();
        }

        private void toolStripMenuItem_Measurement_MeasurementSetup_Click(object sender, EventArgs e)
        {
            // The setup dialog is modal and receives the measurement and this form; ShowDialog
            // blocks until it closes.
            MeasSetupForm MSF = new MeasSetupForm(measurement, this, false, false);
            MSF.ShowDialog();
        }



        private void MeasureRestart_toolStripButton_Click(object sender, EventArgs e)
        {
            // RestartPending is set before AbortMeasure, so the flag is already set when the abort
            // runs. Stop and Abort call AbortMeasure without setting it.
            measurement.RestartPending = true;
            measurement.AbortMeasure();
        }
        private void MeasureAbort_toolStripButton_Click(object sender, EventArgs e)
        {
            measurement.AbortMeasure();
        }



        private void toolStripMenuItem_Measurement_Stop_Click(object sender, EventArgs e)
        {
            measurement.AbortMeasure();
        }
        private void toolStripMenuItem_Measurement_Restart_Click(object sender, EventArgs e)
        {
            measurement.RestartPending = true;
            measurement.AbortMeasure();
        }
        #endregion

        private void toolStripMainButton_StartPremeasure_SelectPEAK_Click(object sender, EventArgs e)
        {
            // Each detector entry stores a fixed name in measurement.Detector and lets
            // RefreshDetector move the check mark.
            measurement.Detector = "PEAK";
            RefreshDetector();
        }

        private void toolStripMainButton_StartPremeasure_SelectAVG_Click(object sender, EventArgs e)
        {
            measurement.Detector = "AVG";
            RefreshDetector();
        }

        private void toolStripMainButton_StartPremeasure_SelectRMS_Click(object sender, EventArgs e)
        {
            measurement.Detector = "RMS";
            RefreshDetector();
        }

        private void detectorQPEAKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            measurement.Detector = "QPEAK";
            RefreshDetector();
        }

        /// <summary>
        /// Unchecks every entry of the premeasure dropdown, then checks the one matching
        /// measurement.Detector. A value other than PEAK, AVG, RMS or QPEAK leaves none checked.
        /// Each dropdown item is cast to ToolStripMenuItem, so the dropdown must hold only menu
        /// items. The method is public, so other classes can call it to resync the marks after
        /// setting the detector.
        /// </summary>
        public void RefreshDetector()
        {
            foreach (ToolStripMenuItem TSItem in toolStripMainButton_StartPremeasure.DropDownItems) TSItem.Checked = false;

            switch (measurement.Detector)
            {
                case "PEAK": toolStripMainButton_StartPremeasure_SelectPEAK.Checked = true; break;
                case "AVG": toolStripMainButton_StartPremeasure_SelectAVG.Checked = true; break;
                case "RMS": toolStripMainButton_StartPremeasure_SelectRMS.Checked = true; break;
                case "QPEAK": detectorQPEAKToolStripMenuItem.Checked = true; break;
            }


        }


        private void toolStripMainButton_StartPremeasure_ButtonClick(object sender, EventArgs e)
        {
            StartPremeasure();
        }
        private void toolStripMainButton_PlotterZoomIN_Click(object sender, EventArgs e)
        {
            plotter.ZoomIn();
        }

        private void toolStripMainButton_PlotterZoomOUT_Click(object sender, EventArgs e)
        {
            plotter.ZoomOut();
        }

        private void toolStripMainButton_PlotterZoomFULL_Click(object sender, EventArgs e)
        {
            // RestoreScale puts the pane back to automatic scale ranges, showing all data again
            // after any zoom or pan.
            zedPlotter.RestoreScale(zedPlotter.GraphPane);
        }

        private void toolStripMainButton_PlotterDotsLine_CheckedChanged(object sender, EventArgs e)
        {
            if (toolStripMainButton_PlotterDotsLine.Checked == false) plotter.DotInt();
            else plotter.IntDot();
        }

        private void toolStripMainButton_PlotterLinLog_CheckedChanged(object sender, EventArgs e)
        {

            if (toolStripMainButton_PlotterLinLog.Checked) plotter.SetXAxis(AxisType.Log);
            else plotter.SetXAxis(AxisType.Linear);
        }

        private void toolStripMainButton_PlotterZoomHAND_Click(object sender, EventArgs e)
        {
            // With the hand button checked, dragging with the left mouse button pans; otherwise
            // panning moves to the middle button.
            if (toolStripMainButton_PlotterZoomHAND.Checked == false) zedPlotter.PanButtons = MouseButtons.Middle;
            else zedPlotter.PanButtons = MouseButtons.Left;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close goes through the form's normal closing events, like the window's close box.
            Close();
        }

        #endregion

        private void toolStripMenuItem_Trace_Swap_Click(object sender, EventArgs e)
        {
            // Swaps the traces only after the user confirms the cached
            // Message_ClearAllPeaksAndMarkers text with OK; Cancel changes nothing.
            if (MessageBox.Show(Message_ClearAllPeaksAndMarkers, "", MessageBoxButtons.OKCancel) == DialogResult.OK) measurement.SwapTraces();
        }

        private void toolStripMainButton_Print_Click(object sender, EventArgs e)
        {
            // The toolbar button and the data menu both print through Print.
            Print();
        }

        private void toolStripMenuItem_Data_Print_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void toolStripMainButton_Help_Click(object sender, EventArgs e)
        {
            // Help is likewise reachable from both the toolbar and the help menu.
            ShowHelp();
        }

        private void toolStripMenuItem_Help_ShowHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }
    }
}
