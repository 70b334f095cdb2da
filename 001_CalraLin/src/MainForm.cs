/*
 * Main window of a measurement program that shows a ZedGraph plot with a peak grid and a marker
 * grid below it. Each constructor decides where device I/O comes from and then calls InitMainForm.
 * InitMainForm builds the controls, makes sure the program-data folders exist, and creates the
 * plotter before the measurement, peak list and marker list that share it. It then settles on a UI
 * language and loads the stored settings. User layout, window and plot options live in a key-value
 * file, while a binary global file supplies four folder paths and a language that overrides the
 * earlier choice. MainForm_SettingsSave writes the same keys back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Threading;

using MessageBoxManager = System.Windows.Forms.MessageBoxManager;

using HMDeviceSpace;
using Mivomex_IO_Functions;

using HConfiguration;

using ZedGraph;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shown in the title bar after the program name; if it ever contains a "b", InitMainForm
        /// shows a beta warning at startup.
        /// </summary>
        private const string Version = "2.02";
        private const double FWVersion = 2.022;
        /// <summary>
        /// File name joined directly onto ProgDataUserPath, which already ends in a backslash, for
        /// both loading and saving user settings.
        /// </summary>
        private const string SettingsFileName = "hm_precom_emc_settings.ini";

        /// <summary>
        /// Each constructor creates this device object before InitMainForm runs.
        /// </summary>
        public HMDevice device;

        /// <summary>
        /// Created in InitMainForm, after the plotter and before the two lists that take it as an
        /// argument.
        /// </summary>
        public Measurement measurement;
        public HPlotter plotter;
        public Peaklist peaklist;
        /// <summary>
        /// Peaklist and Markerlist each get the same plotter and measurement, plus their own grid
        /// and context menu.
        /// </summary>
        public Markerlist markerlist;

        /// <summary>
        /// Loads localized strings from the "CalraLin.Lang_en" resources embedded in this assembly;
        /// created before the plotter and GraphSettings, which receives it.
        /// </summary>
        public ResourceManager resourcemanager;
        private String Message_SaveChanges;
        /// <summary>
        /// Culture name such as "de-DE"; before use it is always reduced to one of de-DE, en-US,
        /// es-ES or fr-FR.
        /// </summary>
        public string Language;

        /// <summary>
        /// Filled from the global settings file with four stored paths plus the Datasets subfolder
        /// of the fourth; it stays empty when that file is missing or cannot be read.
        /// </summary>
        public List<string> PathsForOpenSaveDialog;

        public String NameOfThisSoftware;
        private String toolStripPeakSplitButton_Demod_ON;
        private String toolStripPeakSplitButton_Demod_OFF;
        private String Message_Ready;

        private String Message_FrequencyFromLoaded;
        private String Message_DemoMode;
        private String Message_DeviceConnectionError;
        private String Message_FileReadError;
        private String Message_NoPeaksDefined;
        private String Message_MeasurementRunning;
        public String Message_OldFirmware;
        private String Message_Preamplifier;
        private String Message_ClearAllPeaksAndMarkers;

        /// <summary>
        /// Set to false during InitMainForm.
        /// </summary>
        public bool DemoMode;
        /// <summary>
        /// Starts as true after the classes are set up in InitMainForm.
        /// </summary>
        public bool Saved;

        /// <summary>
        /// The instance created by this initializer is replaced in each of the three constructors
        /// before InitMainForm runs.
        /// </summary>
        private Mivomex_IO_Functions.MivomexIOCollection          HCollection                 = new Mivomex_IO_Functions.MivomexIOCollection();

        private GraphSettings graphSettings;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool PressedAlt = false;
        private IContainer components = null;

        #region Controls
        private SplitContainer splitContainerHorz;
        private SplitContainer splitContainerVertLower;
        private StatusStrip statusStripMain;
        private Panel LowerMainpanel;
        public DataGridView dataGridViewPeaks;
        public DataGridView dataGridViewMarker;
        private PictureBox pictureBox;
        private MenuStrip MainmenuStrip;
        private ToolStrip MaintoolStrip;
        private ToolStripMenuItem toolStripMenuItem_Data;
        private ToolStripMenuItem toolStripMenuItem_Data_NewMeasurement;
        private ToolStripMenuItem toolStripMenuItem_Data_Load;
        private ToolStripMenuItem toolStripMenuItem_Data_Load_Measurement;
        private ToolStripMenuItem toolStripMenuItem_Data_Load_ForegroundTrace;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem_Data_Save;
        private ToolStripMenuItem toolStripMenuItem_Data_Save_Measurement;
        private ToolStripMenuItem toolStripMenuItem_Data_Save_ForegroundTace;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem_Data_Exit;
        private ToolStripMenuItem toolStripMenuItem_Device;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripMainButton_StopMeasure;
        private ToolStripButton toolStripMainButton_StartFinalmeasure;
        private ToolStrip PeaktoolStrip;
        private ToolStrip MarkertoolStrip;
        private ToolStripLabel toolStripPeaksLabel_PeakWidth;
        private ToolStripLabel toolStripPeaksLabel_PeakNumber;
        private ToolStripButton toolStripPeaksButton_PeakDetect;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripPeaksButton_PeakAddManual;
        private ToolStripButton toolStripMarkersButton_MarkerAdd;
        private ToolStripButton toolStripMarkersButton_MarkerToHighest;
        private ToolStripButton toolStripMarkersButton_MarkerToNext;
        private ToolStripButton toolStripMainButton_NewMeasurement;
        private ToolStripButton toolStripMainButton_Open;
        private ToolStripButton toolStripMainButton_Save;
        private ToolStripButton toolStripMainButton_Print;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripMainButton_Help;
        private ToolStripButton toolStripMainButton_PlotterZoomIN;
        private ToolStripButton toolStripMainButton_PlotterZoomOUT;
        private ToolStripButton toolStripMainButton_PlotterZoomFULL;
        private ToolStripButton toolStripMainButton_PlotterZoomHAND;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripMainButton_PlotterDotsLine;
        private ToolStripButton toolStripMainButton_PlotterLinLog;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem_Measurement;
        private ToolStripMenuItem toolStripMenuItem_Measurement_New;
        private ToolStripMenuItem toolStripMenuItem_Measurement_Save;
        private ToolStripMenuItem toolStripMenuItem_Measurement_Load;
        private ToolStripMenuItem toolStripMenuItem_Measurement_StartPremeasure;
        private ToolStripMenuItem toolStripMenuItem_Measurement_StartFinalmeasure;
        private ToolStripMenuItem toolStripMenuItem_Measurement_MeasurementSetup;
        private ToolStripMenuItem toolStripMenuItem_Language;
        private ToolStripMenuItem toolStripMenuItem_Help;
        private ToolStripMenuItem toolStripMenuItem_Help_ShowHelp;
        private ToolStripMenuItem toolStripMenuItem_Language_German;
        private ToolStripMenuItem toolStripMenuItem_Language_English;
        private ToolStripMenuItem toolStripMenuItem_Language_Spanish;
        private ToolStripMenuItem toolStripMenuItem_Language_France;
        private ToolStripMenuItem toolStripMenuItem_Data_Load_BackgroundTrace;
        private ToolStripMenuItem toolStripMenuItem_Data_Save_BackgroundTrace;
        private ToolStripMenuItem toolStripMenuItem_Help_About;
        private ToolStripButton toolStripMainButton_Restart;
        private ToolStripMenuItem toolStripMenuItem_Data_Print;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem_Measurement_Stop;
        private ToolStripMenuItem toolStripMenuItem_Measurement_Restart;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripLabel toolStripMarkersLabel_Markers;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSplitButton toolStripPeakSplitButton_Demod;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Type;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Type_FM;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Type_AM;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_1s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_2s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_3s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_5s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_7s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Duration_10s;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_10;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_20;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_30;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_40;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_50;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_60;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_70;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_80;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_90;
        private ToolStripMenuItem toolStripPeakSplitButton_Demod_Volume_100;
        private ToolStripLabel toolStripPeaksLabel_Peaks;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripStatusLabel statusStripMainLabel_Message;
        private ToolStripProgressBar ProgressBar;
        private ToolStripStatusLabel statusStripMainLabel_Percentage;
        public ZedGraphControl zedPlotter;
        private BackgroundWorker Updatethread;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem_Data_Demo;
        private ToolStripStatusLabel statusStripMainLabel_Limits;
        private ToolStripStatusLabel statusStripMainLabel_Limits_Limit1;
        private ToolStripStatusLabel statusStripMainLabel_Limits_Limit2;
        private ToolStripStatusLabel placeholder1;
        private ToolStripSplitButton toolStripMainButton_StartPremeasure;
        private ToolStripMenuItem toolStripMainButton_StartPremeasure_SelectPEAK;
        private ToolStripMenuItem toolStripMainButton_StartPremeasure_SelectAVG;
        private ToolStripMenuItem toolStripMainButton_StartPremeasure_SelectRMS;
        public ToolStripTextBox toolStripPeaksTextBox_PeakWidth;
        public ToolStripTextBox toolStripPeaksTextBox_PeakNumber;
        private ToolStripMenuItem toolStripMenuItem_Peak;
        private ToolStripMenuItem toolStripMenuItem_Peak_Add;
        private ToolStripMenuItem toolStripMenuItem_Peak_Remove;
        private ToolStripMenuItem toolStripMenuItem_Marker;
        private ToolStripMenuItem toolStripMenuItem_Marker_Add;
        private ToolStripMenuItem toolStripMenuItem_Marker_ToHighest;
        private ToolStripMenuItem toolStripMenuItem_Marker_ToNext;
        private ToolStripMenuItem toolStripMenuItem_Marker_Remove;
        private ToolStripStatusLabel statusStripMainLabel_Traces;
        private ToolStripStatusLabel statusStripMainLabe_Traces_Fore;
        private ToolStripStatusLabel statusStripMainLabel_Traces_Back;
        private ToolStripStatusLabel placeholder2;
        private ToolStripMenuItem toolStripMenuItem_Trace;
        private ToolStripMenuItem toolStripMenuItem_Trace_Swap;
        private ToolStripMenuItem toolStripMenuItem_Peak_Search;
        private ToolStripMenuItem toolStripMenuItem_Peak_ToMarkerlist;
        private ToolStripMenuItem toolStripMenuItem_Marker_ToPeaklist;
        private ToolStripMenuItem toolStripMenuItem_Peak_Clear;
        private ToolStripMenuItem toolStripMenuItem_Marker_Clear;
        private ContextMenuStrip contextMenuStrip_Peaks;
        private ToolStripMenuItem toolStripMenuItem_PeaksContext_Add;
        private ToolStripMenuItem toolStripMenuItem_PeaksContext_Search;
        private ToolStripMenuItem toolStripMenuItem_PeaksContext_ToMarkerlist;
        private ToolStripMenuItem toolStripMenuItem_PeaksContext_Remove;
        private ToolStripMenuItem toolStripMenuItem_PeaksContext_Clear;
        private ContextMenuStrip contextMenuStrip_Marker;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_Add;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_ToHighest;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_ToNext;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_AddToPeaks;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_Remove;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_Clear;
        private ToolStripMenuItem toolStripMenuItem_MarkerContext_SetRef;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_Index;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_Frequency;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_Level;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_DeltaLimit;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_DeltaRef;
        private DataGridViewCheckBoxColumn dataGridviewMarker_column_IsRef;
        private DataGridViewTextBoxColumn dataGridviewMarker_column_Comment;
        private ToolStripMenuItem toolStripMenuItem_Data_Wizard;
        private ToolStripButton toolStripButton1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem_Peak_Copy;
        private ToolStripMenuItem toolStripMenuItem_Marker_Copy;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_Source;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_Freqeuncy;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_Level;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_LevelF;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_DeltaLimit;
        private DataGridViewCheckBoxColumn dataGridviewPeaks_column_FinalMeasure;
        private DataGridViewTextBoxColumn dataGridviewPeaks_column_Comment;
        private ToolStripButton toolStripButton_Scale;
        private ToolStripMenuItem commentToolStripMenuItem;
        private ToolStripContainer toolStripContainer1;
        private ContextMenuStrip contextMenuPlotter;
        private ToolStripMenuItem showAllToolStripMenuItem;
        private ToolStripMenuItem peakSearchToolStripMenuItem;
        private ToolStripMenuItem addMarkerToolStripMenuItem;
        private ToolStripMenuItem addPeakToolStripMenuItem;
        private ToolStripMenuItem saveAsPictureToolStripMenuItem;
        private ToolStripMenuItem ansichtToolStripMenuItem;
        private ToolStripMenuItem peakdetektorToolStripMenuItem;
        private ToolStripMenuItem markerToolStripMenuItem;
        private ToolStripMenuItem detectorQPEAKToolStripMenuItem;
        private ToolStripContainer toolStripContainer2;
        private ToolStripContainer toolStripContainer3;
        #endregion Controls

        #region Form Controlls

        /// <summary>
        /// Parameterless start: builds a fresh device and a SimulateMivomexCollection bound to this
        /// form instead of taking a collection from the caller.
        /// </summary>
        public MainForm()
        {
            device = new HMDeviceSpace.HMDevice();

            // The simulated collection receives this form before InitMainForm has built any
            // controls.
            HCollection = new SimulateMivomexCollection(this);

            InitMainForm();
        }

        /// <summary>
        /// Start with a known I/O channel: the device is pointed at io through ChooseDevice and
        /// then flagged busy before the form is initialized.
        /// </summary>
        public MainForm(MivomexIOCollection col, Mivomex_IO_Functions.MivomexIO io)
        {
            HCollection = col;

            device = new HMDeviceSpace.HMDevice();
            // Selects the channel first, then sets IsBusy, so the busy flag describes the chosen
            // device.
            device.ChooseDevice(io);
            device.IsBusy = true;
            
            
            InitMainForm();

        }

        /// <summary>
        /// Start with a collection but no specific channel: the device is created without calling
        /// ChooseDevice.
        /// </summary>
        public MainForm(Mivomex_IO_Functions.MivomexIOCollection col)
        {
            HCollection = col;
            device = new HMDeviceSpace.HMDevice();
            InitMainForm();
        }
        /// <summary>
        /// Shared setup run by every constructor; the order matters because later steps read
        /// controls and objects made by earlier ones.
        /// </summary>
        public void InitMainForm()
        {
            // Must run first: every control field used below is null until this call creates it.
            InitializeComponent();

            // Builds the window icon from a bitmap resource through a GDI icon handle.
            Icon = Icon.FromHandle(global::CalraLin.Properties.Resources.MainIcon32.GetHicon());

            #region MessageBoxManager
            // A failed registration only writes its message to the console, and startup continues.
            try
            {
                MessageBoxManager.Register();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            #endregion MessageBoxManager

            // name of this software
            NameOfThisSoftware = "HM PreCom EMC";
            // Field initializers for the path strings below have already run, because instance
            // initializers execute before any constructor body.
            DemoMode = false;


            #region SetPaths



            // Each path ends with a backslash, and Remove drops that last character before
            // creating the folder. CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(ProgDataUserPath))
                Directory.CreateDirectory(ProgDataUserPath.Remove(ProgDataUserPath.Length - 1, 1));
            if (!Directory.Exists(ProgDataCommonPath))
                Directory.CreateDirectory(ProgDataCommonPath.Remove(ProgDataCommonPath.Length - 1, 1));


            #endregion SetPaths

            #region SetupClasses
            // Must exist before GraphSettings and before any SetLanguage call reads localized
            // strings.
            resourcemanager = new ResourceManager("CalraLin.Lang_en", typeof(MainForm).Assembly);

            // The plotter is created and initialized before the measurement and lists, because
            // both lists are handed this plotter.
            plotter = new HPlotter(zedPlotter);
            plotter.Init();

            measurement = new Measurement(this);
            // The peak and marker lists each take the shared plotter and measurement, their own
            // DataGridView, and their own context menu.
            peaklist = new Peaklist(plotter, measurement, dataGridViewPeaks, this, contextMenuStrip_Peaks);
            markerlist = new Markerlist(plotter, measurement, dataGridViewMarker, this, contextMenuStrip_Marker);
            #endregion SetupClasses

            // A new session counts as saved until something changes it.
            Saved = true;

            // Subscribed in code, in addition to any handlers wired in InitializeComponent.
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            // Starts from the thread's UI culture, for example "de-DE". Any culture outside the
            // four cases, such as "de-AT", falls back to "en-US".
            Language = Thread.CurrentThread.CurrentUICulture.ToString();
            switch (Language)
            {
                case "de-DE": break;
                case "en-US": break;
                case "es-ES": break;
                case "fr-FR": break;
                default:
                    Language = "en-US";
                    break;
            }
            // Applies this first choice; MainForm_SettingsLoad at the end of setup may call
            // SetLanguage again with a stored language.
            SetLanguage(Language);


            // TOOLBARTEXT
            toolStripPeakSplitButton_Demod.Text = toolStripPeakSplitButton_Demod_OFF;
            // Default demod options: 2 s duration, volume 60 and FM type are preselected, and the
            // button starts with its off caption.
            toolStripPeakSplitButton_Demod_Duration_2s.Checked  = true;
            toolStripPeakSplitButton_Demod_Volume_60.Checked    = true;
            toolStripPeakSplitButton_Demod_Type_FM.Checked      = true;

            // set form texts
            Text = NameOfThisSoftware + "  " + Version;


            // Created after SetLanguage so it receives the same resource manager.
            graphSettings = new GraphSettings(zedPlotter, resourcemanager);

            // ToLower makes the check case-insensitive. With Version "2.02" the warning is not
            // shown.
            if (Version.ToLower().Contains("b"))
            {
                MessageBox.Show("This is a beta version, not for customer use.\nIf you are customer please contact support@instruments.example because of a correct version.","notice",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }

            // The status-bar limit and trace labels get fixed colours: two limit labels in red
            // shades and two trace labels in blue shades.
            statusStripMainLabel_Limits_Limit1.ForeColor                = Color.Red;
            statusStripMainLabel_Limits_Limit2.ForeColor                = Color.MediumVioletRed;
            statusStripMainLabe_Traces_Fore.ForeColor                   = Color.Blue;
            statusStripMainLabel_Traces_Back.ForeColor                  = Color.SkyBlue;

            // PEAK is the preselected premeasure detector.
            toolStripMainButton_StartPremeasure_SelectPEAK.Checked      = true;

            // Runs last, so stored layout, window and language values override the defaults set
            // above.
            MainForm_SettingsLoad();
        }


        #endregion Form Controlls

        #region Settings TraceSettings


        #region Settings       

        /// <summary>
        /// Visibility of the peak panel, the left half of the lower split. It reads false whenever
        /// the whole lower area is collapsed. The setter's value works the other way round: true
        /// means collapse the peak panel.
        /// </summary>
        private bool ToolsPeakdetektor
        {
            get
            {
                if (splitContainerHorz.Panel2Collapsed) return false;
                return (!splitContainerVertLower.Panel1Collapsed);
            }
            set
            {
                // If the marker half is already hidden and the peak half is now being hidden, the
                // whole lower area is collapsed, so no empty strip is left.
                if (!splitContainerHorz.Panel2Collapsed && splitContainerVertLower.Panel2Collapsed && value)
                {
                    splitContainerHorz.Panel2Collapsed = true;
                }

                else if (splitContainerHorz.Panel2Collapsed == true)
                {
                    splitContainerHorz.Panel2Collapsed = false;

                    splitContainerVertLower.Panel1Collapsed = false;
                    splitContainerVertLower.Panel2Collapsed = true;
                }

                // Always applied last, so value true leaves the peak half collapsed and false
                // leaves it shown.
                splitContainerVertLower.Panel1Collapsed = value;
            }
        }
        /// <summary>
        /// Mirror of ToolsPeakdetektor for the marker panel, the right half of the lower split: the
        /// getter reports visibility, and a setter value of true collapses the marker half.
        /// </summary>
        private bool ToolsMarker
        {
            get
            {
                if (splitContainerHorz.Panel2Collapsed) return false;
                return (!splitContainerVertLower.Panel2Collapsed);
            }
            set
            {
                // If the peak half is already hidden and the marker half is now being hidden, the
                // whole lower area is collapsed.
                if (!splitContainerHorz.Panel2Collapsed && splitContainerVertLower.Panel1Collapsed && value)
                {
                    splitContainerHorz.Panel2Collapsed = true;
                }
                else if (splitContainerHorz.Panel2Collapsed == true)
                {
                    splitContainerHorz.Panel2Collapsed = false;

                    splitContainerVertLower.Panel1Collapsed = true;
                    splitContainerVertLower.Panel2Collapsed = false;
                }
                splitContainerVertLower.Panel2Collapsed = value;
            }
        }

        /// <summary>
        /// These path fields are built from special-folder locations when the form object is
        /// created. The program-data and user-data paths end in a backslash so file names can be
        /// appended directly; ExceptionsPath does not.
        /// </summary>
        public string ExceptionsPath                = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\GlobalSettings\Errors";

        public string ProgDataUserPath              = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\HM PreCom EMC\";
        public string ProgDataCommonPath            = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Hameg Instruments\HM PreCom EMC\";
        public string UserDataPath                  = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Hameg Instruments\HM PreCom EMC\";
        /// <summary>
        /// Starts equal to UserDataPath; the global settings load can point it at a Datasets
        /// subfolder instead.
        /// </summary>
        public string UserDataPathDatasets          = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Hameg Instruments\HM PreCom EMC\";// datasets folder path, because of version 1.05 path will be named without > Datasets <

        /// <summary>
        /// Folder of the binary Global.set file read in MainForm_SettingsLoad.
        /// </summary>
        public string SettingsPathGlobal            = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\GlobalSettings\";

        /// <summary>
        /// only lets plain strings pass when reading the global settings file
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            /// <summary>
            /// Always throws, so any serialized record that needs a type lookup stops the read.
            /// Primitive strings read by BinaryFormatter do not go through the binder, so only they
            /// pass.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

        /// <summary>
        /// loads main form settings
        /// </summary>
        private void MainForm_SettingsLoad()
        {
            // The user settings block has its own try: any failure there shows a fixed message
            // box, and the global settings block still runs.
            try
            {
                // Created before any file check, so the list is never null after this method, even
                // when no settings exist.
                PathsForOpenSaveDialog = new List<string>();
                #region UserSettings
                if (File.Exists(ProgDataUserPath + SettingsFileName))
                {
                    CfgFile cf = new CfgFile(ProgDataUserPath + SettingsFileName);

                    // Stored values mean "collapsed", matching the setters. For example,
                    // PanelMarker "True" hides the marker panel again on load.
                    ToolsPeakdetektor                       = cf.getValue_Bool("0", "PanelPeakdetektor");
                    ToolsMarker                             = cf.getValue_Bool("0", "PanelMarker");

                    // When both panels report the same state, the splitter is centred, for example
                    // width 800 gives 400. The stored X value applied at the end of this block
                    // then sets the final distance.
                    if (ToolsMarker == ToolsPeakdetektor) splitContainerVertLower.SplitterDistance = (splitContainerVertLower.Width / 2);

                    Language                                = cf.getValue_String("0", "lang");
                    // A stored culture outside the four supported ones becomes "en-US" before it
                    // is applied.
                    if (Array.IndexOf(new[] { "de-DE", "en-US", "es-ES", "fr-FR" }, Language) < 0) Language = "en-US";
                    SetLanguage(Language);

                    // Matches the WindowState name written by MainForm_SettingsSave; "Normal" or
                    // "Minimized" take the else branch and restore the saved position and size.
                    if (cf.getValue_String("0", "full_screen") == "Maximized")
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        int locX                            = cf.getValue_INT32("0", "startX");
                        int locY                            = cf.getValue_INT32("0", "startY");

                        Location                            = new Point(locX, locY);

                        Width                               = cf.getValue_INT32("0", "Width");
                        // A stored width of zero or less is replaced by 300, and a height of zero
                        // or less by 200.
                        if (Width <= 0)
                        {
                            Width                           = 300;
                        }

                        Height                              = cf.getValue_INT32("0", "Height");
                        if (Height <= 0)
                        {
                            Height                          = 200;
                        }
                    }

                    // Plot scale and dot/line toggles are restored as checked states.
                    toolStripMainButton_PlotterLinLog.Checked   = cf.getValue_Bool("0", "log");
                    toolStripMainButton_PlotterDotsLine.Checked = cf.getValue_Bool("0", "points");

                    // Y is the horizontal splitter (plot above, lists below) and X is the vertical
                    // splitter between the peak and marker panels.
                    splitContainerHorz.SplitterDistance         = cf.getValue_INT32("0", "Y");
                    splitContainerVertLower.SplitterDistance    = cf.getValue_INT32("0", "X");
                }
                #endregion UserSettings
            }
            catch
            {
                MessageBox.Show("Programm - Benutzereinstellungen konnten nicht geladen werden");
            }

            #region GlobalSettings
            // Declared outside the try so the catch can close the stream if reading fails partway.
            Stream file = null;
            try
            {
                // Global.set holds five strings in a fixed order: four paths, then a language.
                // Reading them in any other order assigns the wrong values.
                if (File.Exists(SettingsPathGlobal + "Global.set"))
                {
                    file = System.IO.File.OpenRead(SettingsPathGlobal + "Global.set");
                    if (file != null)
                    {
                        BinaryFormatter b = new BinaryFormatter();
                        // Only plain strings are accepted; anything else aborts the read in the
                        // catch below.
                        b.Binder = new StringOnlyBinder();

                        String path0 = (String)b.Deserialize(file);
                        String path1 = (String)b.Deserialize(file);
                        String path2 = (String)b.Deserialize(file);
                        String path3 = (String)b.Deserialize(file);
                        // The fourth path becomes the user data folder only if it exists. It must
                        // end in a separator, because "Datasets" is appended directly: "D:\Data\"
                        // gives "D:\Data\Datasets".
                        if (Directory.Exists(path3))
                        {
                            UserDataPath = path3;
                            Directory.CreateDirectory(path3 + "Datasets");
                            UserDataPathDatasets = path3 + "Datasets";
                        }

                        // This language replaces the one from the user file and is checked against
                        // the same four cultures.
                        Language = (String)b.Deserialize(file);
                        switch (Language)
                        {
                            case "de-DE": break;
                            case "en-US": break;
                            case "es-ES": break;
                            case "fr-FR": break;
                            default:
                                Language = "en-US";
                                break;
                        }
                        SetLanguage(Language);

                        file.Close();
                        Invalidate();

                        // The five dialog paths are added only after every read has succeeded; on
                        // any exception the list stays as it was.
                        PathsForOpenSaveDialog.Add(path0);
                        PathsForOpenSaveDialog.Add(path1);
                        PathsForOpenSaveDialog.Add(path2);
                        PathsForOpenSaveDialog.Add(path3);
                        PathsForOpenSaveDialog.Add(path3 + "Datasets");
                    }
                    Refresh();
                }
            }
            catch (Exception ex)
            {
                // A failed global read is only written to the console; the form keeps its
                // defaults.
                if (file != null) file.Close();
                Console.Write(ex.Message);
            }
            #endregion GlobalSettings
        }



        /// <summary>
        /// saves main form settings
        /// </summary>
        private void MainForm_SettingsSave()
        {
            #region UserSettings
            // save userspecific settings if there is no settingsfile, create one.
            if (!File.Exists(ProgDataUserPath + SettingsFileName))
                File.Create(ProgDataUserPath + SettingsFileName).Close();

            // True in normal runs because the file was just created if missing; CfgFile then
            // rewrites every key in section "0".
            if (File.Exists(ProgDataUserPath + SettingsFileName))
            {
                CfgFile cf = new CfgFile(ProgDataUserPath + SettingsFileName);

                // Saves the current Language, whichever source last set it.
                cf.setValue("0", "lang", Language);

                cf.setValue("0", "log", toolStripMainButton_PlotterLinLog.Checked.ToString());
                cf.setValue("0", "points", toolStripMainButton_PlotterDotsLine.Checked.ToString());

                // Setze Panel einstellungen
                cf.setValue("0", "Y", splitContainerHorz.SplitterDistance.ToString());
                cf.setValue("0", "X", splitContainerVertLower.SplitterDistance.ToString());

                // Fenster einstellungen
                cf.setValue("0", "startY", this.Location.Y.ToString());
                cf.setValue("0", "startX", this.Location.X.ToString());
                cf.setValue("0", "Width", this.Width.ToString());
                cf.setValue("0", "Height", this.Height.ToString());
                // Writes the enum name such as "Maximized", which MainForm_SettingsLoad compares
                // as text.
                cf.setValue("0", "full_screen", this.WindowState.ToString());

                // Stores the negation of the visibility getters, that is the collapsed state,
                // which the load path feeds straight back into the setters.
                cf.setValue("0", "PanelMarker", (!ToolsMarker).ToString());
                cf.setValue("0", "PanelPeakdetektor", (!ToolsPeakdetektor).ToString());

                // Nothing reaches disk until this call.
                cf.Save();
            }
            #endregion UserSettings
        }
        #endregion Settings

        #region Language Events
        /// <summary>
        /// Each language handler casts sender to ToolStripMenuItem and checks it, then stores the
        /// culture and applies it at once. It throws if it is wired to any other sender type.
        /// </summary>
        private void toolStripMenuItem_Language_German_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            tsmi.Checked = true;
            Language = "de-DE";
            SetLanguage(Language);
        }
        private void toolStripMenuItem_Language_English_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            tsmi.Checked = true;
            Language = "en-US";
            SetLanguage(Language);
        }
        private void toolStripMenuItem_Language_Spanish_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            tsmi.Checked = true;
            Language = "es-ES";
            SetLanguage(Language);
        }

        private void toolStripMenuItem_Language_France_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            tsmi.Checked = true;
            Language = "fr-FR";
            SetLanguage(Language);
        }

        #endregion Language Events
        #endregion Settings TraceSettings

    }
}
