/*
 * Edits a two-column frequency/value table and stores it as a text dataset of one of three kinds:
 * limit line, loss/gain or transducer, each with its own file extension. The kind is held in Ctype
 * and set through SetType, which also enables the unit and interpolation combo boxes that kind
 * uses. OpenPoints reads a key=value header and semicolon-separated rows into the grid, and it
 * works out the kind from which header keys appear. Save and SaveAs write the header for the
 * current kind, then one "frequency;value" line per usable row, converted by ParseFreqToDouble,
 * then a closing "end" line. While the user edits, the frequency column is only displayed through
 * ValidateStopFreq; the text stored in each cell is left unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

using CalraLin.Properties;

namespace CalraLin
{
    public partial class CSVEditor : Form
    {
        /// <summary>
        /// Path given to the path-taking constructor; each New* method resets it to an empty
        /// string.
        /// </summary>
        private string Pfad = "";
        /// <summary>
        /// Base directory prefix. "Datasets" is appended to it directly, so it must be empty or end
        /// with a path separator for the dialogs and Save to point into the Datasets subfolder.
        /// </summary>
        private string Folder = "";
        /// <summary>
        /// Localised message that Save shows when the name box is empty; ActualizeLanguage fills
        /// it.
        /// </summary>
        private string CSVFileNameErr = "";
        /// <summary>
        /// Localised message that OpenPoints shows when reading a file fails; ActualizeLanguage
        /// fills it.
        /// </summary>
        private string CSVFormatErr = "";
        /// <summary>
        /// Source of all localised texts. The constructor assigns it before calling
        /// ActualizeLanguage, which depends on it.
        /// </summary>
        public ResourceManager resourcemanager;

        /// <summary>
        /// Builds the form for a new dataset of the given kind. InitializeComponent has to run
        /// first because ActualizeLanguage and the New* methods use the controls. CSVType.None goes
        /// to the default branch: it becomes a limit line, and the name and rows are not reset.
        /// </summary>
        public CSVEditor(CSVType Type, ResourceManager rm, string folder)
        {
            InitializeComponent();
            resourcemanager = rm;
            Folder = folder;
            ActualizeLanguage();

            switch (Type)
            {
                case CSVType.Transducer:
                    NewTr();
                    break;
                case CSVType.LossGain:
                    NewLossGain();
                    break;
                case CSVType.LimitLine:
                    NewLimitLine();
                    break;
                default:
                    SetType(CSVType.LimitLine);
                    break;
            }
            // The unit list is filled here, after the kind has been set. The path constructor
            // calls OpenPoints only after this body has finished, so a file's Unit header can be
            // matched against these entries.
            comboBox1.Items.Clear();
            comboBox1.Items.Add("dBm");
            comboBox1.Items.Add("dBuV");
            comboBox1.Items.Add("dBuA");
            comboBox1.Items.Add("dBuV/m");
            comboBox1.Items.Add("dBuA/m");
            comboBox1.SelectedIndex = 0;
            // The Designer items "Log","Lin" are replaced with "Lin","Log", so index 0 selects
            // Lin. OpenPoints selects entries by their text, so it does not depend on this order.
            comboBox2.Items.Clear();
            comboBox2.Items.Add("Lin");
            comboBox2.Items.Add("Log");
            comboBox2.SelectedIndex = 0;
        }

        /// <summary>
        /// Sprachrefresh
        /// </summary>
        private void ActualizeLanguage()
        {
            // Collects the names of menu items whose text could not be loaded. A failure on one
            // item does not stop the loop.
            List<string> error = new List<string>();
            try
            {
                // Resource keys for these controls are their Name properties, so renaming a
                // control in the Designer changes the key that is looked up.
                CSVDropDownButton_File.Text = resourcemanager.GetString(CSVDropDownButton_File.Name);
                CSVtoolStripSave.Text = resourcemanager.GetString(CSVtoolStripSave.Name);
                CSVFileNameErr = resourcemanager.GetString("CSVFileNameErr");
                CSVFormatErr = resourcemanager.GetString("CSVFormatErr");

                // Column 0 is the frequency column and column 1 the value column. Save, SaveAs and
                // CellFormatting all rely on this order.
                dataGridView1.Columns[0].HeaderText = resourcemanager.GetString("dataGridviewMarker_column_Frequency");
                dataGridView1.Columns[1].HeaderText = resourcemanager.GetString("dataGridviewPeaks_column_Level");
                CSV_Label_Modus.Text = resourcemanager.GetString("CSV_Label_Modus");
                CSVEditor_Label_Value.Text = resourcemanager.GetString("CSVEditor_Label_Value");
                CSVEditor_Label_Interpol.Text = resourcemanager.GetString("CSVEditor_Label_Interpol");
                // Walks the File menu. The type test skips the separator, and the inner loop
                // localises one level of submenus, which here are the three kinds under New.
                foreach (Object o in CSVDropDownButton_File.DropDownItems)
                {
                    if (o is ToolStripMenuItem)
                    {
                        ToolStripMenuItem menu = (ToolStripMenuItem)o;
                        try
                        {
                            menu.Text = resourcemanager.GetString(menu.Name);
                        }
                        catch
                        {
                            error.Add(menu.Name);
                        }
                        foreach (ToolStripMenuItem menu2 in menu.DropDownItems)
                        {
                            try
                            {
                                menu2.Text = resourcemanager.GetString(menu2.Name);
                            }
                            catch
                            {
                                error.Add(menu2.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-item try blocks stops localisation at that point. The
                // full exception text is placed on the clipboard.
                MessageBox.Show("Error\nPlease contact support\nFunction: ActualizeLanguage()\nMore information in clipboard!");
                Clipboard.SetText(ex.ToString());
            }
        }

        /// <summary>
        /// Opens an existing file. It chains to the main constructor with CSVType.None (so the form
        /// starts as a limit line), English resources and an empty folder, then loads the file.
        /// OpenPoints then sets the kind again from the file's header.
        /// </summary>
        public CSVEditor(string pfad) : this(CSVType.None, new ResourceManager("CalraLin.Lang_en", typeof(CSVEditor).Assembly), "")
        {
            // Datensatz einlesen und in DataGridView anzeigen

            Pfad = pfad;
            OpenPoints(pfad);
        }

        /// <summary>
        /// Stores the kind and enables the matching inputs: a limit line uses only interpolation,
        /// loss/gain uses neither, a transducer uses unit and interpolation. Setting
        /// ComboBox_CSVType.SelectedIndex raises SelectedIndexChanged, which calls SetType again
        /// with the same kind; that nested call sets the same index, so the event does not fire a
        /// second time. CSVType.None matches no case, so only Ctype changes.
        /// </summary>
        private void SetType(CSVType type)
        {
            Ctype = type;
            switch (Ctype)
            {
                case CSVType.LimitLine:
                    comboBox1.Enabled = false;
                    comboBox2.Enabled = true;
                    ComboBox_CSVType.SelectedIndex = 0;
                    break;
                case CSVType.LossGain:
                    comboBox2.Enabled = false;
                    comboBox1.Enabled = false;
                    ComboBox_CSVType.SelectedIndex = 1;
                    break;
                case CSVType.Transducer:
                    comboBox1.Enabled = true;
                    comboBox2.Enabled = true;
                    ComboBox_CSVType.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Current dataset kind. Open, Save and SaveAs choose their filters, extension and header
        /// lines from it.
        /// </summary>
        private CSVType Ctype;

        /// <summary>
        /// Icon der Form
        /// </summary>
        private void CSVEditor_Load(object sender, EventArgs e)
        {
            // Builds the window icon from the CSVIcon bitmap each time the form loads.
            this.Icon = System.Drawing.Icon.FromHandle(Resources.CSVIcon.GetHicon());
        }

        /// <summary>
        /// Pressing Tab in the frequency column of the last row appends an empty row, so pairs can
        /// be entered with the keyboard alone.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && dataGridView1.SelectedCells[0].ColumnIndex == 0 && dataGridView1.SelectedCells[0].RowIndex == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.RowCount += 1;
            }
        }

        /// <summary>
        /// Limitlinie öffnen
        /// </summary>
        private void Open()
        {
            // The filter always starts with all three extensions. A kind-specific entry and a
            // catch-all entry are added after it; for None nothing is added.
            OpenFileDialog open = new OpenFileDialog();
            open.InitialDirectory = Folder + "Datasets";
            open.Filter = "All supported formats|*.hlim;*.hlga;*.htrs";
            switch (Ctype)
            {
                case CSVType.LimitLine:
                    open.Filter += "|.hlim-Data|*.hlim|*.*|*.*";
                    break;
                case CSVType.LossGain:
                    open.Filter += "|.hlga-Data|*.hlga|*.*|*.*";
                    break;
                case CSVType.Transducer:
                    open.Filter += "|.htrs-Data|*.htrs|*.*|*.*";
                    break;
            }
            open.Title = "Open Limit";           
            if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                // Loading replaces every grid row and can change the kind and both combo box
                // selections.
                OpenPoints(open.FileName);
    
                dataGridView1.RefreshEdit();
            }
            else
            {

            }


        }

        /// <summary>
        /// Limitlinie SpeichernUnter
        /// </summary>
        private void SaveAs()
        {
            // Commits the cell being edited so its text is included in the rows written below.
            dataGridView1.EndEdit();
            StreamWriter writer = null;
            try
            {


                SaveFileDialog Save = new SaveFileDialog();
                // The proposed file name is the dataset name from the name box.
                Save.FileName = textBox1.Text;
                Save.InitialDirectory = Folder + "Datasets";
                switch (Ctype)
                {
                    case CSVType.LimitLine:
                        Save.Filter = ".hlim-Data|*.hlim|Alle Dateien(*.*)|(*.*)";
                        Save.Title = "Save Limitline";
                        break;
                    case CSVType.LossGain:
                        Save.Filter = ".hlga-Data|*.hlga|Alle Dateien(*.*)|(*.*)";
                        Save.Title = "Save L\\G Element";
                        break;
                    case CSVType.Transducer:
                        Save.Filter = ".htrs-Data|*.htrs|Alle Dateien(*.*)|(*.*)";
                        Save.Title = "Save Transducer";
                        break;
                }

                // If the dialog is cancelled, nothing is written.
                if (Save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The header depends on the kind. Name is always written, Interpolation for
                    // limit lines and transducers, and Unit only for transducers. These are the
                    // same keys OpenPoints uses to work out the kind.
                    writer = new StreamWriter(Save.FileName);
                    switch (Ctype)
                    {
                        case CSVType.LimitLine:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            writer.Write("Interpolation=" + comboBox2.SelectedItem.ToString() + "\n");
                            break;
                        case CSVType.LossGain:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            break;
                        case CSVType.Transducer:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            writer.Write("Unit=" + comboBox1.SelectedItem.ToString() + "\n");
                            writer.Write("Interpolation=" + comboBox2.SelectedItem.ToString() + "\n");
                            break;
                    }
            
                    // A row is skipped if either cell is empty or if the frequency text is exactly
                    // "0 Hz". Both columns go through ParseFreqToDouble, so a level of "-3.5"
                    // becomes -3.5, while a k in the level column would multiply it by 1000.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Cells[0].Value != null && dataGridView1.Rows[i].Cells[1].Value != null && dataGridView1.Rows[i].Cells[0].Value.ToString()!="0 Hz")
                        {
                            double f = ParseFreqToDouble(dataGridView1.Rows[i].Cells[0].Value.ToString());
                            double l = ParseFreqToDouble(dataGridView1.Rows[i].Cells[1].Value.ToString());
                            // ToString() uses the current culture, so the decimal separator
                            // written here follows system settings. Save uses the invariant
                            // culture instead.
                            writer.Write(f.ToString() + ";" + l.ToString() + "\n");
                        }
                    }
                    // Terminator line. OpenPoints stops reading rows at the first line whose first
                    // field contains "end".
                    writer.Write("end\n");
                    writer.Close();
                }
                else
                {
               
                }
            }
            catch (Exception e)
            {
                // When writing fails, the file keeps whatever was written so far and the full
                // exception text is shown.
                if (writer != null) writer.Close();
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Limitline als Datensatz Speichern
        /// </summary>
        private void Save()
        {
            dataGridView1.EndEdit();
            StreamWriter writer = null;
            try
            {
                // If the name is empty, CSVFileNameErr is shown, nothing is written and the form
                // stays open.
                if (textBox1.Text.Length > 0)
                {
                    // The target is Folder + "Datasets\" + name + the kind's extension; for None
                    // no extension is added. The name is not checked, so characters that are
                    // invalid in a path make StreamWriter throw, and the catch below reports it.
                    string name = Folder + "Datasets\\" + textBox1.Text;
                    switch (Ctype)
                    {
                        case CSVType.LimitLine:
                            name += ".hlim";
                            break;
                        case CSVType.LossGain:
                            name += ".hlga";
                            break;
                        case CSVType.Transducer:
                            name += ".htrs";
                            break;
                    }
                    writer = new StreamWriter(name);
                    switch (Ctype)
                    {
                        case CSVType.LimitLine:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            writer.Write("Interpolation=" + comboBox2.SelectedItem.ToString() + "\n");
                            break;
                        case CSVType.LossGain:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            break;
                        case CSVType.Transducer:
                            writer.Write("Name=" + textBox1.Text + "\n");
                            writer.Write("Unit=" + comboBox1.SelectedItem.ToString() + "\n");
                            writer.Write("Interpolation=" + comboBox2.SelectedItem.ToString() + "\n");
                            break;
                    }             
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Rows are skipped when the frequency text is exactly "0", unlike SaveAs,
                        // which skips "0 Hz".
                        if (dataGridView1.Rows[i].Cells[0].Value != null && dataGridView1.Rows[i].Cells[1].Value != null && dataGridView1.Rows[i].Cells[0].Value.ToString()!="0")
                        {
                            double f = ParseFreqToDouble(dataGridView1.Rows[i].Cells[0].Value.ToString());
                            double l = ParseFreqToDouble(dataGridView1.Rows[i].Cells[1].Value.ToString());
                            // Invariant formatting makes the file independent of locale: "1.5 MHz"
                            // is written as 1500000 and "-3,5" as -3.5.
                            writer.Write(f.ToString(NumberFormatInfo.InvariantInfo) + ";" + l.ToString(NumberFormatInfo.InvariantInfo) + "\n");
                        }
                    }
                    writer.Write("end\n");
                    writer.Close();
                    // The form closes only after a successful write, which matches the "Save and
                    // Close" button that calls this method.
                    this.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(CSVFileNameErr);
                }
            }
            catch (Exception e)
            {
                if (writer != null) writer.Close();
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// öffnet den CSVEditor mit dem angegebenen Pfad
        /// </summary>
        /// <param name="filename"></param>
        public void OpenPoints(string filename)
        {
            // The grid is cleared first, so a failed read leaves only the rows read before the
            // error.
            dataGridView1.Rows.Clear();
            string dim = "";
            string Unit = "";
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(filename);
                // Header lines are the leading lines that contain '='; the first line without '='
                // starts the data.
                string s = reader.ReadLine();

                #region Datensatztyp setzen
                // If the file ends while still in the header, ReadLine returns null and Contains
                // throws, so the catch shows the format error. Only x[1] is used, so any text
                // after a second '=' is dropped.
                while (s.Contains("="))
                {
                    string[] x = s.Split('=');
                    switch (x[0])
                    {
                        case "Name":
                            textBox1.Text = x[1];
                            break;
                        case "Interpolation":
                            // "log"/"Log" is tested before "lin"/"Lin". Any other value leaves
                            // comboBox2 unchanged, but a non-empty value still sets dim and so
                            // still counts as an interpolation line.
                            if (x[1].Contains("log") || x[1].Contains("Log"))
                                comboBox2.SelectedIndex = comboBox2.Items.IndexOf("Log");
                            else if (x[1].Contains("lin") || x[1].Contains("Lin"))
                                comboBox2.SelectedIndex = comboBox2.Items.IndexOf("Lin");

                            dim = x[1];
                            break;
                        case "Unit":
                            // The unit is compared exactly with the list. An unknown unit is added
                            // as a new entry and selected, so a custom unit is kept when the file
                            // is saved again.
                            Unit = s.Split('=')[1];
                            bool exist = false;
                            foreach (string item in comboBox1.Items)
                            {
                                if (item == Unit)
                                {
                                    comboBox1.SelectedIndex = comboBox1.Items.IndexOf(item);
                                    exist = true;
                                    break;
                                }
                            }
                            if (!exist)
                            {
                                comboBox1.Items.Add(Unit);
                                comboBox1.SelectedIndex = comboBox1.Items.IndexOf(Unit);
                            }
                            break;
                    }
                    s = reader.ReadLine();
                }
                // The kind is derived from the header. No Unit and no Interpolation gives
                // loss/gain; Interpolation without Unit gives a limit line; any Unit gives a
                // transducer. For example, Name plus Interpolation=Lin gives a limit line. An
                // Interpolation line with an empty value counts as absent.
                if (Unit == "" && dim == "")
                    SetType(CSVType.LossGain);
                else if (Unit == "" && dim != "")
                    SetType(CSVType.LimitLine);
                else SetType(CSVType.Transducer);
                #endregion

                

                // Index of the next grid row; it equals the number of rows added so far.
                int c = 0;
                // s is the first line after the header. If it is "end" or empty, no rows are read.
                if (s != "end" && s != "")
                {
                    // Double quotes become spaces rather than being removed; the number parsers
                    // drop spaces later. A line with fewer than two fields throws at fields[1],
                    // which ends the read through the catch.
                    string[] fields = s.Split(';');
                    for (int i = 0; i < fields.Length; i++)
                        if (fields[i].Contains("\""))
                            fields[i] = fields[i].Replace('"', ' ');
                    

                    dataGridView1.Rows.Add();
                    dataGridView1.Rows[c].Cells[0].Value = fields[0];
                    dataGridView1.Rows[c].Cells[1].Value = fields[1];
                    c++;
                    // Further lines are read until the end of the stream or a line whose first
                    // field contains "end". Cells keep the raw text; parsing happens only for
                    // display and when saving.
                    while (!reader.EndOfStream)
                    {
                        fields = reader.ReadLine().Split(';');
                        for (int i = 0; i < fields.Length; i++)
                            if (fields[i].Contains("\""))
                                fields[i] = fields[i].Replace('"', ' ');
                        
                        if (fields[0].Contains("end"))
                        { break; }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1.Rows[c].Cells[0].Value = fields[0];
                            dataGridView1.Rows[c].Cells[1].Value = fields[1];
                            c++;
                        }
                    }
                }
                reader.Close();
            }

            catch
            {
                if (reader != null) reader.Close();
                // Every failure, whether a missing file, a short line or a file with only header
                // lines, is reported with the same localised message.
                System.Windows.Forms.MessageBox.Show(CSVFormatErr);
            }

        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Maps the combo index to a kind; anything outside 0–2, including -1, becomes None.
        /// </summary>
        private void ComboBox_CSVType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_CSVType.SelectedIndex == 0)
            {
                SetType(CSVType.LimitLine);
            }
            else if (ComboBox_CSVType.SelectedIndex == 1)
            {
                SetType(CSVType.LossGain);
            }
            else if (ComboBox_CSVType.SelectedIndex == 2)
            {
                SetType(CSVType.Transducer);
            }
            else
                SetType(CSVType.None);
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Starts an empty dataset: sets the kind, a default name, no rows and no path. The unit
        /// and interpolation selections keep their current values.
        /// </summary>
        private void NewLimitLine()
        {
            SetType(CSVType.LimitLine);
            textBox1.Text = "new Limitline";
            dataGridView1.Rows.Clear();
            Pfad = "";
        }

        private void NewLossGain()
        {
            SetType(CSVType.LossGain);
            textBox1.Text = "new LossGain element";
            dataGridView1.Rows.Clear();
            Pfad = "";
        }

        private void NewTr()
        {
            SetType(CSVType.Transducer);
            textBox1.Text = "new Transducer";
            dataGridView1.Rows.Clear();
            Pfad = "";
        }

        private void limitlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewLimitLine();
        }

        private void transducerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewTr();
        }

        private void CSVEditor_ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void CSVMenuItem_LM_Click(object sender, EventArgs e)
        {
            NewLimitLine();
        }

        private void CSVMenuItem_LG_Click(object sender, EventArgs e)
        {
            NewLossGain();
        }

        private void CSVMenuItem_Tr_Click(object sender, EventArgs e)
        {
            NewTr();
        }

        private void CSVMenuItem_Open_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void CSVMenuItem_Save_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void CSVMenuItem_SaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void CSVMenuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Opens the help file "german.chm", given as a relative path.
        /// </summary>
        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "german.chm");
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }
        #region Zahlenkonvertierung
        /// <summary>
        /// Behält nur Ziffern und Einheitenzeichen und übersetzt sie von Text nach Zahl
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private double ParseFreqToDouble(string input)
        {
            string output = "";
            double erg = 0;
            try
            {
                input.Normalize();
                // Keeps digits, sign, exponent letters and unit letters, turns '.' into ',' and
                // drops everything else, including spaces. For example, "1.5 MHz" becomes
                // "1,5MHz".
                foreach (char s in input)
                {
                    switch (s)
                    {
                        case '0': output += s; break;
                        case '1': output += s; break;
                        case '2': output += s; break;
                        case '3': output += s; break;
                        case '4': output += s; break;
                        case '5': output += s; break;
                        case '6': output += s; break;
                        case '7': output += s; break;
                        case '8': output += s; break;
                        case '9': output += s; break;
                        case '.': output += ','; break;
                        case ',': output += s; break;
                        case '-': output += s; break;
                        case 'E': output += s; break;
                        case 'e': output += s; break;
                        case 'k': output += s; break;//kHz             
                        case 'K': output += s; break;//kHz
                        case 'M': output += s; break;//MHz
                        case 'm': output += s; break;//mHz
                        case 'g': output += s; break;//gHz
                        case 'G': output += s; break;//gHz
                        case 'H': output += s; break;//Hz
                        case 'h': output += s; break;//hZ
                        case 'z': output += s; break;//hZ
                    }
                }
                input = output;
                // The scale comes from the first matching test: any k or K multiplies by 1000,
                // otherwise M or "mhz" by 1e6, otherwise g or G by 1e9. Tracing "1,5MHz": no k,
                // contains M, NumericOnly gives 1.5 in the current culture, result 1500000.
                if (input.Contains("kHz") || input.Contains("khz") || input.Contains("k") || input.Contains("K"))
                {
                    erg = (Convert.ToDouble(NumericOnly(input))) * 1000;
                }
                else if (input.Contains("MHz") || input.Contains("mhz") || input.Contains("M"))
                {
                    erg = (Convert.ToDouble(NumericOnly(input))) * 1000000;
                }
                else if (input.Contains("GHz") || input.Contains("ghz") || input.Contains("g") || input.Contains("G"))
                {
                    erg = (Convert.ToDouble(NumericOnly(input))) * 1000000000;
                }
                else
                {
                    erg = Convert.ToDouble(NumericOnly(input));
                }
            }
            catch { }
            // Any conversion failure is swallowed and returns 0. For example, "1.2.3" becomes
            // "1,2,3", which does not convert.
            return erg;

        }

        /// <summary>
        /// Behält nur Ziffern und Einheitenzeichen und liefert den Wert in Hz als Text
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string ParseFreq(string input)
        {
            // Same character filter as ParseFreqToDouble, plus 'Z'. There is no try block here, so
            // exceptions reach the caller; ValidateStopFreq catches them.
            input.Normalize(System.Text.NormalizationForm.FormKD);
            string output = "";
            double erg = 0;

            foreach (char s in input)
            {
                switch (s)
                {
                    case '0': output += s; break;
                    case '1': output += s; break;
                    case '2': output += s; break;
                    case '3': output += s; break;
                    case '4': output += s; break;
                    case '5': output += s; break;
                    case '6': output += s; break;
                    case '7': output += s; break;
                    case '8': output += s; break;
                    case '9': output += s; break;
                    case '.': output += ','; break;
                    case ',': output += s; break;
                    case '-': output += s; break;
                    case 'E': output += s; break;
                    case 'e': output += s; break;
                    case 'k': output += s; break;//kHz
                    case 'K': output += s; break;//kHz             
                    case 'M': output += s; break;//MHz
                    case 'm': output += s; break;//mHz
                    case 'g': output += s; break;//gHz
                    case 'G': output += s; break;//gHz
                    case 'H': output += s; break;//Hz
                    case 'h': output += s; break;//hZ
                    case 'z': output += s; break;//hZ
                    case 'Z': output += s; break;//hZ
                }

            }

            input = output;
            // k and g are detected case-insensitively through ToLower; M counts only as upper case
            // or in "mhz". The result is returned in the current culture, so "2k" gives "2000".
            if (input.ToLower().Contains("khz") || input.ToLower().Contains("kh") || input.ToLower().Contains("k"))
            {
                erg = (Convert.ToDouble(NumericOnly(input))) * 1000;
            }
            else if (input.Contains("MHz") || input.Contains("mhz") || input.Contains("M"))
            {
                erg = (Convert.ToDouble(NumericOnly(input))) * 1000000;
            }
            else if (input.ToLower().Contains("ghz") || input.ToLower().Contains("gh") || input.ToLower().Contains("g"))
            {
                erg = (Convert.ToDouble(NumericOnly(input))) * 1000000000;
            }
            else
            {
                erg = Convert.ToDouble(NumericOnly(input));
            }


            return erg.ToString();
        }

        /// <summary>
        /// Lässt nur 0-9 durch
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string NumericOnly(string input)
        {
            string output = "";
            foreach (char s in input)
            {
                switch (s)
                {
                    case '0': output += s; break;
                    case '1': output += s; break;
                    case '2': output += s; break;
                    case '3': output += s; break;
                    case '4': output += s; break;
                    case '5': output += s; break;
                    case '6': output += s; break;
                    case '7': output += s; break;
                    case '8': output += s; break;
                    case '9': output += s; break;
                    case '.': output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; break;
                    case ',': output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; break;
                    case '-': output += s; break;
                    case 'e': output += s; break;
                    case 'E': output += s; break;
                    case '/': break;
                    case ':': break;
                    case ';': break;
                    case '<': break;
                    case '=': break;
                    case '>': break;
                    case '?': break;
                    case '@': break;
                    case 'A': break;
                    case 'B': break;
                    case 'C': break;
                    case 'D': break;
                }
            }
            // Empty output becomes "0", so input that is only a unit, such as "kHz", parses as 0.
            if (output.Length != 0) return output;
            else return "0";
        }

        /// <summary>
        /// Formatiert eine 0-9 Zahlenstring
        /// </summary>
        /// <param name="freq">string</param>
        /// <returns>string</returns>
        private string FormatFreq(string freq)
        {
            // The unit is chosen from the string length, not the value: 4–6 characters give kHz,
            // 7–9 MHz, 10 or more GHz, otherwise Hz. Exactly two digits follow the comma, cut off
            // rather than rounded: "1500000" gives "1,50 MHz" and "2500" gives "2,50 kHz". A sign
            // or decimal separator counts toward the length and shifts the split.
            string sA = "";
            if (freq.Length > 3 && freq.Length < 7)
            {
                //kHz
                sA = freq.Substring(0, freq.Length - 3) + ',' + freq.Substring(freq.Length - 3, 2) + " kHz";
            }
            else if (freq.Length > 6 && freq.Length < 10)
            {
                //MHz
                sA = freq.Substring(0, freq.Length - 6) + ',' + freq.Substring(freq.Length - 6, 2) + " MHz";
            }
            else if (freq.Length > 9)
            {
                //GHz
                sA = freq.Substring(0, freq.Length - 9) + ',' + freq.Substring(freq.Length - 9, 2) + " GHz";
            }
            else sA = freq + " Hz";
            return sA;
        }

        /// <summary>
        /// Parses the text, checks that the result converts to a double, then formats it. Any
        /// failure gives an empty string, which is what the cell then displays.
        /// </summary>
        private string ValidateStopFreq(string value)
        {
            try
            {
                string sA = ParseFreq(value);
                double dA = Convert.ToDouble(sA);
                return FormatFreq(sA);
            }
            catch
            {
                return "";
            }
        }


        #endregion

        /// <summary>
        /// Only the displayed text changes; the stored cell value stays as typed, and Save and
        /// SaveAs parse that stored text. The value column is shown unchanged, because
        /// FormattingApplied is set for it too. Empty cells are left to the column NullValue
        /// styles.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.ColumnIndex == 0) e.Value = ValidateStopFreq(e.Value.ToString());
                e.FormattingApplied = true;
            }
        }


    }
    /// <summary>
    /// None stands for no kind. SetType enables no controls for it, Open adds no type-specific
    /// filter and Save adds no extension.
    /// </summary>
    public enum CSVType { LimitLine, LossGain, Transducer, None };
}
