/*
 * A Windows Forms window that reads trace data from an instrument over a MivomexIO connection and
 * saves it as a CSV file. The constructors open or select the connection, load a saved path and
 * language from a binary settings file, then call GetStatus. GetStatus queries the device with
 * SCPI commands and fills the checked list with the channels or files the device reports. The
 * Start button asks for a target path and runs Thread_DoWork_CSV on the BackgroundWorker, which
 * collects each checked trace into the BUFFER1 lists and merges them into one file. Progress
 * events update the status label and bar, and completion re-enables the controls. The static Get*
 * methods give a host the module's label, version, supported devices, description and icons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using CalraLin.Properties;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Text;
using Mivomex_IO_Functions;

namespace CalraLin
{
    /// <summary>
    /// Holds both the UI and the worker state; fields such as i, i2, BUFFER1, count and linesRead
    /// are shared between the background worker and the UI event handlers.
    /// </summary>
    public class MainForm : Form
    {
        #region Variables

        private const String Version = "1.0";
        private String SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\HMCSV\";
        /// <summary>
        /// Folder under the user's roaming application data that holds Global.set, which
        /// LoadSettings reads.
        /// </summary>
        private String SettingsPathGlobal = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\GlobalSettings\";
        /// <summary>
        /// Holds the third string read from the settings file and is used as the save dialog's
        /// initial directory.
        /// </summary>
        private String Curve = "";
        /// <summary>
        /// One list of text lines per checked trace. Thread_DoWork_CSV resizes it to the number of
        /// checked items and later overwrites entry 0 of each list with comma filler.
        /// </summary>
        private List<string>[] BUFFER1 = new List<string>[1];
        /// <summary>
        /// True once a device has answered or a connection has been opened; StartButton_Click does
        /// nothing while it is false.
        /// </summary>
        private Boolean on_off = false;

        /// <summary>
        /// Culture code read from settings; LoadLanguage uses it to pick the resource set and falls
        /// back to English for any unknown value.
        /// </summary>
        private String Language = "en-US";
        private ComboBox comboBox1;

        /// <summary>
        /// pointsIndex copies comboBox1's selection at start, so the worker does not read the combo
        /// box; i and i2 are loop counters shared by several of the worker's loops.
        /// </summary>
        private int pointsIndex = 0, i = 0, i2 = 0;
        /// <summary>
        /// Counts the lines stored for the current trace and is reset after each trace; the
        /// progress handler updates the UI only while this count is even.
        /// </summary>
        private long linesRead = 0;
        /// <summary>
        /// Length of the longest trace buffer, which sets how many rows the output file gets.
        /// </summary>
        private long count = 0;
        private MivomexIO IO;
        /// <summary>
        /// Target CSV path. An empty value means no path has been chosen, and it is cleared after
        /// every run, so each run asks for a path again.
        /// </summary>
        private String FileName = "";
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label label1;
        private BackgroundWorker Thread_CSV;
        
        private System.Windows.Forms.Timer timer1;
        private Button button1;
        private ProgressBar progressBar1;
        private Label label2;
        private CheckedListBox checkedListBox1;
        private Button button2;
        private Label label3;

        private System.Resources.ResourceManager rm;
        private Label label4;
        private Panel panel1;

        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Constructor
        /// <summary>
        /// Used when the caller already has a connection: marks it busy, opens it and enables Start
        /// before querying the device. InitializeComponent must run first, because LoadSettings and
        /// GetStatus write to the controls.
        /// </summary>
        public MainForm(MivomexIOCollection col, MivomexIO io)
        {
            InitializeComponent();
            this.Icon = Icon.FromHandle(Resources.MainIcon32.GetHicon());

            IO = io;
            IO.IsBusy = true;
            IO.Open();
            on_off = true;
            button1.Enabled = true;
            comboBox1.SelectedIndex = 0;
            // LoadSettings ends in LoadLanguage, which disables button1 again; it becomes enabled
            // once GetStatus finds entries or the user checks an item.
            LoadSettings();

            GetStatus();
        }

        /// <summary>
        /// Used when no connection is given: creates a placeholder MivomexIO, then lets the user
        /// pick a device from those whose types are listed in Resources.Devices.
        /// </summary>
        public MainForm(MivomexIOCollection col)
        {
            InitializeComponent();

            this.Icon = Icon.FromHandle(Resources.MainIcon32.GetHicon());
            IO = new MivomexIO();
            comboBox1.SelectedIndex = 0;
            LoadSettings();

            DeviceType[] types = DeviceToEnum.ConvertStringToEnums(Resources.Devices);

            SelectDeviceForm dialog = new SelectDeviceForm(col, types);
            dialog.Location = new Point(MousePosition.X - dialog.Width / 2, MousePosition.Y);
            dialog.Icon = Icon.FromHandle(Resources.MainIcon32.GetHicon());
            dialog.Text = GetInfoForExplorer(Language)[0];
            dialog.Label_Cancel = rm.GetString("Cancel");
            dialog.Label_OK = rm.GetString("OK");
            dialog.Label_Select = rm.GetString("SelectDevice");

            // Blocks until the user decides. On cancel, IO becomes null, and Form_CSV_Load then
            // closes the form as soon as it loads.
            dialog.ShowDialog();
            if (dialog.Result == DialogResult.OK)
            {
                IO = dialog.SelectedItem.MivomexIO;
                IO.IsBusy = true;
                IO.Open();

                GetStatus();
            }
            else
            {
                IO = null;

                on_off = false;
                button1.Enabled = false;
                return;
            }
            


        }
        #endregion


        #region Alte Funktion "Load_Settings"
        /// <summary>
        /// Restricts BinaryFormatter to System.String, so the settings stream can only yield
        /// strings; any other type name throws SerializationException, which LoadSettings catches.
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(String).FullName) return typeof(String);
                throw new SerializationException("Unexpected type in settings: " + typeName);
            }
        }

        /// <summary>
        /// Reads five strings in a fixed order from Global.set: the first, second and fourth are
        /// discarded, the third becomes Curve and the fifth becomes Language. A missing file or any
        /// read error keeps the defaults and only writes the message to the console.
        /// </summary>
        private void LoadSettings()
        {
            try
            {

                if (File.Exists(SettingsPathGlobal + "Global.set"))
                {
                    Stream s = File.OpenRead(SettingsPathGlobal + "Global.set");

                    if (s != null)
                    {
                        // Abgespeicherte Einstellungen werden als Binary-Format gelesen (d.h. als Textfragmente)
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new StringOnlyBinder();

                        // Each Deserialize call consumes one stored object, so the order of these
                        // reads must match the order in which the settings were written.
                        String devname = (String)formatter.Deserialize(s);
                        devname = (String)formatter.Deserialize(s);
                        Curve = (String)formatter.Deserialize(s);
                        String temp = (String)formatter.Deserialize(s);
                        Language = (String)formatter.Deserialize(s);

                        s.Close();
                        this.Invalidate();
                    }

                    this.Refresh();

                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
            // Runs after the try block, so the resource manager and the labels are set even when
            // no settings could be read.
            LoadLanguage();




        }
        #endregion

        #region Lade Sprachdatei
        /// <summary>
        /// Selects the compiled resource set for Language, then relabels the controls from it. rm
        /// must be set before any other rm.GetString call, such as those in the constructor's
        /// selection dialog, GetStatus or StartButton_Click.
        /// </summary>
        private void LoadLanguage()
        {
            switch (Language)
            {
                case "en-US":

                    rm = new System.Resources.ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly);

                    break;

                case "de-DE":

                    rm = new System.Resources.ResourceManager("CalraLin.Language_de", typeof(MainForm).Assembly);

                    break;

                case "es-ES":

                    rm = new System.Resources.ResourceManager("CalraLin.Language_es", typeof(MainForm).Assembly);

                    break;
                case "fr-FR":

                    rm = new System.Resources.ResourceManager("CalraLin.Language_fr", typeof(MainForm).Assembly);

                    break;

                case "ru-RU":

                    rm = new System.Resources.ResourceManager("CalraLin.Language_ru", typeof(MainForm).Assembly);

                    break;
                default:

                    rm = new System.Resources.ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly);

                    break;
            }



                 label2.Text = rm.GetString("State");
                 label1.Text = rm.GetString("Source");
                 label4.Text = rm.GetString("Channels");
                 button2.Text = rm.GetString("Refresh");
                 button1.Text = rm.GetString("Start");
                 // Start is enabled again later by GetStatus or by checking an item in the list.
                 button1.Enabled = false;
                 // The window title comes from Resources.Label and does not depend on the
                 // language.
                 this.Text = GetInfoForExplorer(Language)[0];
        }
#endregion

        #region Funktionen
        /// <summary>
        /// Collects text from the device until the accumulated text ends with a newline, or until
        /// more than 20 polls in a row find nothing. Each idle poll sleeps 50 ms plus half of
        /// IO.Delay, so with Delay 100 the 21 sleeps take about 2.1 s. On timeout the partial text,
        /// possibly empty, is returned, so callers test its Length.
        /// </summary>
        protected string Read_From_Device(MivomexIO IO)
        {
            string Buffer_RFG = "";
            int idlePolls = 0;
            Boolean answ = true;


            while (answ == true)
             {
                 if (IO.BytesToRead() > 0)
                 {
                     idlePolls = 0;
                     Buffer_RFG = Buffer_RFG + IO.ReadExisting();
                     // Only the last character is tested, so a reply split across several reads
                     // keeps accumulating until a chunk ends with a newline.
                     if (Buffer_RFG[Buffer_RFG.Length - 1] == '\n') return Buffer_RFG;
                 }
                 else
                 {
                     if (idlePolls > 20)
                     {
                         answ = false;
                         return Buffer_RFG;
                     }
                     Thread.Sleep(50 + IO.Delay / 2);
                     idlePolls = idlePolls + 1;
                 }
             }
            return "";
        }

        /// <summary>
        /// Refreshes the channel list and returns whether there is something to read. With a
        /// connection it asks SYSTem:DEVice?, and an empty reply marks the device as absent.
        /// Depending on IO.Instrument it then lists CSV files, a single SWEEP entry, or the trace
        /// sources.
        /// </summary>
        private Boolean GetStatus()
        {

            checkedListBox1.Items.Clear();

            if (IO != null)
            {
                // Discards stale bytes before the query, so the next read sees only this reply.
                IO.ReadExisting();
                IO.Write("SYSTem:DEVice?\n");


                string itemname = Read_From_Device(IO);


                if (itemname.Length > 0)
                {


                    // Removes only the first carriage return and the first newline, leaving a
                    // one-line identifier for the status bar.
                    if (itemname.Contains("\r")) itemname = itemname.Remove(itemname.IndexOf('\r'), 1);
                    if (itemname.Contains("\n")) itemname = itemname.Remove(itemname.IndexOf('\n'), 1);
                    toolStripStatusLabel1.Text = itemname;
                    on_off = true;


                        // For this device type the list holds files rather than channels. Names
                        // from the internal and external listings that contain .csv get a ,INT or
                        // ,EXT suffix, and the worker later sends the whole item text in
                        // DATA:DATA?.
                        if (IO.Instrument == DeviceType.HMC8012)
                        {
                            comboBox1.Enabled = false;
                            label3.Text = rm.GetString("HMC8012_impotant");

                            IO.ReadExisting();
                            IO.Write(":DATA:LIST? INT\n");

                            string list = Read_From_Device(IO);
                            list = list.Replace("\n", "");
                            if (list.Length > 0)
                            {
                                string[] items = list.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string item in items)
                                {
                                    if(item.ToLower().Contains(".csv")) checkedListBox1.Items.Add(item + ",INT");
                                }
                                button1.Enabled = true;
                            }

                            IO.ReadExisting();
                            IO.Write(":DATA:LIST? EXT\n");

                            list = Read_From_Device(IO);
                            list = list.Replace("\n", "");
                            if (list.Length > 0)
                            {
                                string[] items = list.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string item in items)
                                {
                                    if (item.ToLower().Contains(".csv")) checkedListBox1.Items.Add(item+",EXT");
                                }
                                button1.Enabled = true;
                            }
                            else return false;

                            return true;
                        }


                        // Device types whose name contains this substring get one pseudo-channel;
                        // the points selector is disabled because the worker ignores pointsIndex
                        // for them.
                        if(IO.Instrument.ToString().Contains("HMS"))
                        {
                            checkedListBox1.Items.Add("SWEEP");
                            comboBox1.Enabled = false;
                            return true;
                        }

                        comboBox1.Enabled = true;
                        IO.ReadExisting();
                        IO.Write(":trace:source:cat?\n");

                        string update = Read_From_Device(IO);
                        if (update.Length > 0)
                        {
                            // Splits the catalog reply on commas. For example, CH1,CH2 followed by
                            // a newline yields CH1, then CH2 cut at the newline.
                            while (true)
                            {
                                string str;
                                if (update.IndexOf(',') > 0)
                                {
                                    str = update.Substring(0, update.IndexOf(','));
                                    update = update.Remove(0, str.Length + 1);
                                    checkedListBox1.Items.Add(str);
                                }
                                else
                                {

                                    str = update.Substring(0, update.IndexOf('\n'));
                                    checkedListBox1.Items.Add(str);

                                    break;
                                }
                            }
                            button1.Enabled = true;
                            return true;
                        }

                        return false;

                }
                else
                {

                    on_off = false;
                    toolStripStatusLabel1.Text = "No SCPI device ";
                    button1.Enabled = false;
                    return false;
                }

            }
            else
            {

                // With no connection yet, SelectInterface replaces the placeholder and returns
                // null when nothing is chosen. The list was cleared above and is not filled here,
                // so another Refresh is needed to list channels.
                IO = new MivomexIO();
                IO = IO.SelectInterface();
                
                if (IO == null)
                {
                    on_off = false;
                    button1.Enabled = false;
                    return false;
                }

                IO.Open();

                on_off = true;
                button1.Enabled = true;

                return true;
            }


           
        }
        #endregion


        #region Pfadauswahl
        /// <summary>
        /// Opens a save dialog for a .csv file that starts in Curve. FileName stays unchanged when
        /// the dialog is cancelled, which StartButton_Click detects as an empty path.
        /// </summary>
        private void Pfadauswahl()
        {
           SaveFileDialog theDialog = new SaveFileDialog();

            theDialog.Filter = "CSV Datei (*.csv)|*.csv";
            theDialog.FilterIndex = 1;


            theDialog.InitialDirectory = Curve;

            if(IO.Instrument == DeviceType.HMC8012)
            {

                // Suggests a name built from part of the first checked entry with its quotes
                // removed; the other device types use the status-bar identifier without dots.
                if (checkedListBox1.CheckedItems[0].ToString().Contains("\"") && checkedListBox1.CheckedItems[0].ToString().Contains("."))
                theDialog.FileName = DeviceType.HMC8012.ToString() + "-" + checkedListBox1.CheckedItems[0].ToString().Replace("\"", "").Substring(0, checkedListBox1.CheckedItems[0].ToString().IndexOf('.')-1);
                    else
                theDialog.FileName = DeviceType.HMC8012.ToString();
            }
            else
            theDialog.FileName = toolStripStatusLabel1.Text.Replace(".", "");

            theDialog.RestoreDirectory = true;

            if (theDialog.ShowDialog() == DialogResult.OK)
            {

                FileName = theDialog.FileName;
               
            }

        }
        #endregion


        #region Thread_CSV_DoWork
        /// <summary>
        /// Runs on the BackgroundWorker thread. It first prepares the instrument by family: the
        /// first family stops a running acquisition and sets the point count, sweep types switch
        /// mode, and the file-listing type downloads one file straight to FileName and returns. All
        /// other paths read each checked trace into its own buffer and write the buffers side by
        /// side into FileName. Setting e.Cancel and returning makes RunWorkerCompleted report no
        /// reply.
        /// </summary>
        private void Thread_DoWork_CSV(object sender, DoWorkEventArgs e)
        {
            IO.ReadExisting();
            string data = "";
            string datastream = "";
            int Count_Trace = 0;
            bool wasStopped = false;


            #region HMOxxxx / RTMxxxx / HMP204x / HMF2525/2550
            if (IO.Instrument.ToString().Contains("HMO") ||
                IO.Instrument.ToString().Contains("RTM") ||
                IO.Instrument == DeviceType.HMP2040 ||
                IO.Instrument == DeviceType.HMF2525 ||
                IO.Instrument == DeviceType.HMF2550)
            {
                string cmd = ":trace:points ";
                // pointsIndex 0 requests the default point count and 1 the maximum; any other
                // value leaves the command without an argument.
                if (pointsIndex == 0) cmd += " DEF\n"; // comboBox1.SelectedIndex
                if (pointsIndex == 1) cmd += " MAX\n"; // comboBox1.SelectedIndex

                IO.Write("ACQ:STAT?\n");

                string _state = Read_From_Device(IO);
                // Only a reply containing RUN or BRE counts as running. Every other reply,
                // including none, counts as stopped, so acquisition is restarted at the end only
                // if it was running before.
                if (_state.Contains("RUN") || _state.Contains("BRE"))
                    wasStopped = false;
                else
                    if (_state.Contains("COMP") || _state.Contains("STOP"))
                        wasStopped = true;
                    else
                        wasStopped = true;

                if (!wasStopped)
                    IO.Write("ACQ:STAT STOP\n");
                Thread.Sleep(200);
                IO.Write(cmd);
            }
            #endregion // HMOxxxx / RTMxxxx / HMP204x / HMF2525/2550
            else
            {
                if (IO.Instrument.ToString().Contains("HMS"))
                {
                    // Switches to sweep mode, waits one second and reads the mode back; a reply
                    // without SWE sets the cancel flag, which RunWorkerCompleted shows as no
                    // reply.
                    IO.Write(":SYST:MODE SWE\n");
                    Thread.Sleep(1000);
                    IO.Write(":SYST:MODE?\n");
                    Thread.Sleep(100);
                    string _state = IO.ReadExisting();
                    if (!_state.Contains("SWE"))
                    {
                        e.Cancel = true;
                    }

                    _state = "";
                }
                else
                {
                    if (IO.Instrument == DeviceType.HMC8012)
                    {
                        // Requests the checked file's contents; the item text includes the INT or
                        // EXT suffix added by GetStatus.
                        IO.Write("DATA:DATA? " + checkedListBox1.CheckedItems[0] + "\n");

                        int T_limit = 0;
                        BUFFER1[0] = new List<string>();
                        bool reading = true;

                        // Stores each available chunk unchanged and stops after more than 500 idle
                        // polls of 10 ms, about 5 s of silence; the chunks are then written in
                        // order as the file content.
                        while (reading)
                        {
                            if (IO.BytesToRead() > 0)
                            {
                                // Reports the index of the checked item, so the progress label can
                                // name it.
                                Thread_CSV.ReportProgress(checkedListBox1.CheckedIndices[0]);

                                BUFFER1[0].Add(IO.ReadExisting());
                                T_limit = 0;
                            }
                            else
                            {
                                if (T_limit > 500) reading = false;

                                Thread.Sleep(10);

                                T_limit++;
                            }
                        }

                        // Creates or overwrites the file at FileName.
                        StreamWriter list_File = new StreamWriter(FileName);

                        foreach (string str in BUFFER1[0])
                            list_File.Write(str);


                        list_File.Close();
                        return;
                    }
                }
            }


            Thread.Sleep(50);
            // Asks the device to send the following trace data as CSV text.
            IO.Write(":trace:format CSV\n");
            #region Buffer ANZEIGE

            // Each pass replaces the array, so only the last size survives: with three checked
            // items, BUFFER1 ends as three empty lists.
            for (i = 0; i < checkedListBox1.CheckedIndices.Count; i++)
            {
                BUFFER1 = new List<string>[i + 1];

                for (i2 = 0; i2 < BUFFER1.Length; i2++)
                {
                    if (BUFFER1[i2] == null) BUFFER1[i2] = new List<string>();
                }
            }
            #endregion

            #region Kanäle FUNKTIONEN
            // Reads each checked channel in list order and stores it at Count_Trace, which counts
            // 0, 1, 2 regardless of the item index i.
            foreach (int i in checkedListBox1.CheckedIndices)
            {

                IO.ReadExisting();

                // Other types receive no source command, so :trace:data? returns whatever source
                // the device has selected.
                if (IO.Instrument.ToString().Contains("HMO") ||
                IO.Instrument == DeviceType.HMP2040 ||
                IO.Instrument == DeviceType.HMF2525 ||
                IO.Instrument == DeviceType.HMF2550)
                    IO.Write(":trace:source " + checkedListBox1.Items[i] + "\n");

                Thread.Sleep(100);

                IO.Write(":trace:data?\n");

                int T_limit = 100;


                // Waits up to about 100 polls of 100 ms, roughly 10 s, for at least two bytes; a
                // silent device cancels the whole run.
                while (IO.BytesToRead() < 2)
                {
                    Thread.Sleep(100);
                    T_limit = T_limit - 1;

                    if (T_limit < 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Skips the reply up to the opening quote, so the following reads start at the CSV
                // lines.
                IO.ReadTo('"');
                T_limit = 100;

                // Reads lines until one contains the closing quote, which ends this trace and is
                // not stored. While more than 150 bytes are waiting, an extra line is read on each
                // pass; otherwise the pass sleeps 50 ms. About 100 empty checks in a row, roughly
                // 5 s, cancel the run.
                while (true)
                {

                    if (IO.BytesToRead() > 150)
                    {
                        Thread_CSV.ReportProgress(i);

                        data = IO.ReadLine();

                        BUFFER1[Count_Trace].Add(data);

                    }
                    else Thread.Sleep(50);


                    if (IO.BytesToRead() > 0)
                    {
                        T_limit = 100;
                        Thread_CSV.ReportProgress(i);

                        data = IO.ReadLine();

                        if (data.Contains("\"")) break;

                        BUFFER1[Count_Trace].Add(data);
                        // Only lines from this branch are counted, and the count drives the
                        // progress throttle.
                        linesRead = linesRead + 1;
                    }
                    else if (--T_limit < 0)
                    {
                        e.Cancel = true;
                        return;
                    }

                }

                Thread.Sleep(200);

                Count_Trace = Count_Trace + 1;
                linesRead = 0;
            }
            #endregion

            #region Buffer DATEIEN EINTRAG-PFAD

            // count becomes the length of the longest buffer; for example, lists of 5 and 3 lines
            // give 5.
            count = 0;
            for (i = 0; i <= BUFFER1.Length - 1; i++)
            {
                if (BUFFER1[i].Count > count) count = BUFFER1[i].Count;

            }
            // Replaces entry 0 of each buffer with filler that has one comma more than entry 1 has
            // commas, so that a row for a shorter trace keeps its column count. For example, entry
            // 1 a,b,c has two commas and gives three commas of filler. This needs every buffer to
            // hold at least two entries.
            for (i2 = 0; i2 <= BUFFER1.Length - 1; i2++)
            {
                string thetime = BUFFER1[i2][1];
                int commaCount = 0;

                // Counts commas only while one remains after position 0, so a leading comma ends
                // the count.
                while (thetime.IndexOf(',') > 0)
                {
                    thetime = thetime.Remove(0, thetime.IndexOf(',') + 1);
                    commaCount = commaCount + 1;
                }
                thetime = "";
                for (int tt = 0; tt <= commaCount; tt++)
                {
                    thetime = thetime + ",";
                }
                BUFFER1[i2][0] = thetime;

            }


            StreamWriter data_File = new StreamWriter(FileName);

            // Row i joins entry i of every buffer, starting at entry 1. The first buffer's entry
            // loses its last character, the others are prefixed with a semicolon and have carriage
            // returns turned into spaces, and a buffer without entry i adds its filler. For
            // example, 1,2 and 3,4, each ending in a carriage return, give 1,2;3,4 followed by a
            // space.
            for (i = 1; i < count; i++)
            {

                for (i2 = 0; i2 <= BUFFER1.Length - 1; i2++)
                {
                    if (BUFFER1[i2].Count >= i + 1)
                    {
                        if (i2 == 0)
                        {
                            datastream = datastream + BUFFER1[i2][i].Remove(BUFFER1[i2][i].Length - 1);
                        }
                        else
                        {
                            datastream = datastream + ';' + BUFFER1[i2][i].Replace('\r', ' ');
                        }
                    }
                    else datastream = datastream + BUFFER1[i2][0];
                }
                data_File.Write(datastream + '\n');
                datastream = "";
            }

            data_File.Close();

            // Empties every buffer, so no trace text remains after the run.
            for (i = 0; i <= BUFFER1.Length - 1; i++)
            {
                BUFFER1[i].Clear();
            }
            #endregion


            // Uses the same type test as the source command, so only these types are restarted,
            // and only if acquisition was running before the worker stopped it.
            if (IO.Instrument.ToString().Contains("HMO") ||
                IO.Instrument == DeviceType.HMP2040 ||
                IO.Instrument == DeviceType.HMF2525 ||
                IO.Instrument == DeviceType.HMF2550)
            {
                if (!wasStopped)
                    IO.Write("ACQ:STAT RUN\n");
            }

        }
        #endregion

        #region MainForm_Load

        /// <summary>
        /// Closes the window at once when the constructor ended without a connection; otherwise it
        /// places the window near the mouse.
        /// </summary>
        private void Form_CSV_Load(object sender, EventArgs e)
        {

            if (IO == null)
            {
                this.Close();
                return;
            }

            Location = new Point(MousePosition.X - 20, MousePosition.Y - 20);
        
        }
        #endregion

        #region Timer_Timer1

        private void timer1_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region Button_Start_Click

        /// <summary>
        /// Starts a run only while the button shows the localized Start text; the text changes to
        /// Please wait during a run, which blocks a second start. A missing path opens Pfadauswahl
        /// once, and cancelling that dialog leaves the run unstarted. The combo selection is copied
        /// to pointsIndex, and the inputs are disabled before the worker starts.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
  
            if (button1.Text != rm.GetString("Start") || checkedListBox1.CheckedIndices.Count < 1) return;
            if (on_off)
            {


                if (FileName == "")
                {
                   Pfadauswahl();
                }
                if (FileName == "")
                {
                    MessageBox.Show("Path?");
                    return;
                }



                pointsIndex = comboBox1.SelectedIndex;

                button2.Enabled = false;
                checkedListBox1.Enabled = false;
                comboBox1.Enabled = false;

                Thread_CSV.RunWorkerAsync();
                progressBar1.Value = 0;

                button1.Text = "Please wait";

            }
        }
        #endregion

        #region Objects_FormClosing

        /// <summary>
        /// While the worker runs, it requests cancellation and asks for confirmation. Yes purges
        /// and closes the connection, and No keeps the form open. Without a running worker, the
        /// connection is marked not busy and closed.
        /// </summary>
        private void Form_CSV_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;

            if (Thread_CSV.IsBusy)
            {
                Thread_CSV.CancelAsync();
                DialogResult dialogResult = MessageBox.Show(this, "Are you sure?", "Exit", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    MessageBox.Show("Please restart the device!");
                    if (IO != null)
                        IO.Purge();
                    IO.Close();
                }

                else if (dialogResult == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            else
            {

                if (IO != null)
                {

                    IO.IsBusy = false;
                    IO.Close();
                }
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Thread_CSV_Changed
        /// <summary>
        /// Runs on the UI thread for each ReportProgress call, and ProgressPercentage carries a
        /// checked-list index, not a percentage. Updates happen only while linesRead is even, and
        /// the bar steps by one and wraps from 100 to 0, so it shows activity rather than
        /// completion.
        /// </summary>
        private void Thread_CSV_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (linesRead % 2 == 0)
            {
                label2.Text = rm.GetString("ReadingFrom") + " " + checkedListBox1.Items[e.ProgressPercentage].ToString();
                if (progressBar1.Value != 100) progressBar1.Value = progressBar1.Value + 1;
                else
                {
                    progressBar1.Value = 0;
                }
            }
        }
        #endregion

        #region Thread_CSV_Complete
        /// <summary>
        /// Restores the controls after any outcome. The status shows the exception message, the
        /// no-reply text when the worker set e.Cancel, or Ready. FileName is cleared, so the next
        /// Start asks for a path again.
        /// </summary>
        private void Thread_CSV_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IO.Instrument.ToString().Contains("HMS") || IO.Instrument.ToString().Contains("HMC"))
                comboBox1.Enabled = false;
            else
                comboBox1.Enabled = true;

            button2.Enabled = true;
            checkedListBox1.Enabled = true;

            label2.Text = e.Error != null ? e.Error.Message : e.Cancelled ? "No reply from the device" : "Ready";
            FileName = "";
            progressBar1.Value = 100;
            button1.Text = rm.GetString("Start");
        }
        #endregion

        #region Objects_Checked_Changed
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #region Objects_CheckedChanged
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Button_Refresh_Click
        /// <summary>
        /// Lists the device's channels again, or lets the user select an interface when there is no
        /// connection.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            GetStatus();
         }
        #endregion

        private void Thread_Settings_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        #region Objects_IndexChanged
        /// <summary>
        /// Index 1 is the full-memory option and shows a warning that reading can take long; index
        /// 0 clears the warning.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 1) label3.Text = "ATTENTION it can take \nlonger than one half hour!";
            if (comboBox1.SelectedIndex == 0) label3.Text = "";
        }
         
        #endregion

        #region Function "Get_Info_For_Explorer"

        /// <summary>
        /// Element 0 is the display label from resources and element 1 the Version constant.
        /// </summary>
        public static String[] GetInfoForExplorer(String language)
        {
            String[] retVal = new string[2];
            retVal[0] = Resources.Label;
            retVal[1] = Version;

            return retVal;
        }

        #endregion

        #region Function "Get_Supported_Devices"

        public static String GetSupportedDevices(String language)
        {
            return Resources.Devices;
        }

        #endregion

        #region Function "Get_Modul_Description"

        /// <summary>
        /// Picks the description resource that matches the culture code, with Resources.Description
        /// for any other value.
        /// </summary>
        public static String GetModulDescription(String language)
        {
            switch (language)
            {
                case "en-US":

                    return Resources.Description_EN;

                case "de-DE":

                    return Resources.Description_DE;

                case "es-ES":

                    return Resources.Description_ES;

                case "fr-FR":

                    return Resources.Description_FR;

                case "ru-RU":

                    return Resources.Description_RU;

                default:

                    return Resources.Description;

            }
        }

        #endregion

        #region Function "Get_Modul_Images"

        public static Image[] GetModulImages(String language)
        {
            Image[] bm = new Image[2];

            bm[0] = Resources.MainIcon64;
            bm[1] = Resources.MainIcon32;

            return bm;
        }

        #endregion

        #region Objects_Check_Changed
        /// <summary>
        /// Enables Start after a click whenever at least one item is checked.
        /// </summary>
        private void checkedListBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (checkedListBox1.CheckedItems.Count > 0) button1.Enabled = true;
            else button1.Enabled = false;
        }

        /// <summary>
        /// For the file-listing device type only one file may be checked. When an item is already
        /// checked and another is being checked, the old one is unchecked while this handler is
        /// detached, so the nested change does not re-enter it. Clicking the checked item itself
        /// keeps it checked.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (checkedListBox1.CheckedItems.Count == 1 && IO.Instrument == DeviceType.HMC8012)
            {
                if (e.CurrentValue == CheckState.Checked)
                {
                    e.NewValue = CheckState.Checked;
                }
                else
                {
                    int i = checkedListBox1.CheckedIndices[0];
                    checkedListBox1.ItemCheck -= new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
                    checkedListBox1.SetItemChecked(i, false);
                    checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
                }
            }

        }
        #endregion
        #region Visual
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the event handlers; LoadLanguage replaces
        /// the underscore texts with localized ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.Thread_CSV = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Display",
            "Full memory"});
            this.comboBox1.Location = new System.Drawing.Point(167, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(175, 21);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 190);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(344, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(167, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "_Number of points";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // Thread_CSV
            // 
            this.Thread_CSV.WorkerReportsProgress = true;
            this.Thread_CSV.WorkerSupportsCancellation = true;
            this.Thread_CSV.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Thread_DoWork_CSV);
            this.Thread_CSV.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Thread_CSV_RunWorkerCompleted);
            this.Thread_CSV.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Thread_CSV_ProgressChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(167, 148);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(175, 39);
            this.button1.TabIndex = 8;
            this.button1.Text = "_Start";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(167, 122);
            this.progressBar1.MarqueeAnimationSpeed = 0;
            this.progressBar1.MinimumSize = new System.Drawing.Size(150, 18);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.progressBar1.Size = new System.Drawing.Size(175, 20);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "_Status";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new System.Drawing.Point(6, 23);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(155, 135);
            this.checkedListBox1.TabIndex = 15;
            this.checkedListBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseUp);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 164);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(155, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "_Refresh channels";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "_Channels";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(167, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(175, 53);
            this.panel1.TabIndex = 19;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 212);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.comboBox1);
            this.MaximumSize = new System.Drawing.Size(360, 250);
            this.MinimumSize = new System.Drawing.Size(360, 250);
            this.Name = "MainForm";
            this.Text = "Get CSV";
            this.Load += new System.EventHandler(this.Form_CSV_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CSV_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
