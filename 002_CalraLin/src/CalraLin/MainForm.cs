/*
 * Hosts a four-curve waveform editor around one ZedGraph pane whose CurveList always holds exactly
 * four LineItems at indices 0 to 3, and every handler addresses curves by those indices.
 * Construction runs in a fixed order: LoadSettings restores paths, language, toolbar layout and
 * colors, LoadLanguage builds the resource manager, LoadFilters fills the plug-in menu,
 * CreateChart creates the four empty curves and RefreshColor paints them. The flags curve1State to
 * curve4State pick the curve that toolbar actions target. Imports, oscilloscope downloads, uploads
 * to a function generator or power supply, point editing and plug-in filters all read or write
 * that curve's point list in place. The device is opened around each transfer and closed again,
 * and settings are written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZedGraph;
using Mivomex_IO_Functions;
using HMDeviceSpace;
using CalraLin.Properties;
using HMDeviceSpace.Icons;
using HMCurveSpace;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary; //to serialization and deserialization
using System.Text;
using System.Reflection;
using SellaTraControlSpace;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Appended to the initial window name and returned as the second element of
        /// GetInfoForExplorer.
        /// </summary>
        private static string Version = "1.0";

        #region member
        /// <summary>
        /// Container for designer components such as the context menus and the image list; it is
        /// released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Standard form disposal: when disposing is true the designer container is released before
        /// the base form tears down its controls; from a finalizer only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single instrument wrapper. Which of its Oscilloscope, Functiongenerator or
        /// Powersupply members is non-null decides what RefreshDevice, DownloadCurve and
        /// UploadCurve do. It is replaced when the user picks or drops another connection.
        /// </summary>
        private HMDevice device = new HMDevice();

        /// <summary>
        /// Start folder for the import dialog, read from Global.set; it stays empty when that file
        /// is missing.
        /// </summary>
        private string Curve = "";
        /// <summary>
        /// Start folder for the save-as-picture dialog, also read from Global.set.
        /// </summary>
        private string Screenshots = "";
        /// <summary>
        /// Per-application folder under the user's roaming application data that holds
        /// settings.set; LoadSettings and SaveSettings create it on demand.
        /// </summary>
        private string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\SellaTra\\";
        /// <summary>
        /// Folder holding Global.set, which this form only reads; it supplies the shared dialog
        /// folders and the UI language.
        /// </summary>
        private string SettingsPathGlobal = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\GlobalSettings\\";
        /// <summary>
        /// Folder scanned by LoadFilters for plug-in assemblies; only DLLs directly inside it are
        /// considered, not those in subfolders.
        /// </summary>
        private string PlugIn = AppDomain.CurrentDomain.BaseDirectory+"\\Moduls\\SellaTra_plugin\\";

        /// <summary>
        /// Forms opened by plug-ins. Each removes itself through FormPlugIn_FormClosing, and
        /// MainForm_FormClosing closes whatever is still listed.
        /// </summary>
        private List<Form> PluginForms = new List<Form>();


        /// <summary>
        /// Set to the control's GraphPane in CreateChart. Until then every method that touches
        /// curves or axes has no pane to work on, which is why CreateChart runs before RefreshColor
        /// in every constructor.
        /// </summary>
        public GraphPane myPane;
        /// <summary>
        /// Exactly one of these four flags is true and names the curve that toolbar actions target;
        /// the handlers test them in order 1 to 4 and fall back to index 0 when none is set.
        /// </summary>
        private bool curve1State = true;
        private bool curve2State = false;
        private bool curve3State = false;
        private bool curve4State = false;

        /// <summary>
        /// Edit modes toggled by the add and delete point buttons. At most one is on at a time;
        /// while either is on, DownloadCurve and UploadCurve refuse to transfer and most toolbar
        /// buttons are disabled.
        /// </summary>
        private bool RemovePointMode = false;
        private bool AddPointMode = false;

        /// <summary>
        /// Title suffix. LoadLanguage replaces it with the Label resource, and ChangeWindowName
        /// puts the selected curve's name in front of it.
        /// </summary>
        private string WindowName = "SellaTra " + Version;

        #region Colors
        /// <summary>
        /// Curve, background, grid and axis-number colors. The color values are written to
        /// settings.set by SaveSettings and read back by LoadSettings in the same order. Color1 to
        /// Color4 also tell ZGraph_PointEditEvent which curve a dragged point belongs to.
        /// </summary>
        public Color Color1 = Color.Yellow;
        public Color Color2 = Color.SkyBlue;
        public Color Color3 = Color.Violet;
        public Color Color4 = Color.YellowGreen;
        public Color ColorFill1 = Color.Black;
        public Color ColorFill2 = Color.Black;
        public Color ColorGrid = Color.Gray;
        public Color MainBack1 = Color.DimGray;
        public Color MainBack2 = Color.DimGray;
        /// <summary>
        /// Symbol shapes used when CreateChart adds the curves; unlike the colors they are not
        /// written to settings.set.
        /// </summary>
        public SymbolType PointsType1 = SymbolType.Circle;
        public SymbolType PointsType2 = SymbolType.Circle;
        public SymbolType PointsType3 = SymbolType.Circle;
        public SymbolType PointsType4 = SymbolType.Circle;
        public Color Numerics = Color.Black;
        #endregion


        /// <summary>
        /// Normal symbol size for all curves. During add or delete mode the edited curve's symbols
        /// are enlarged to SizeEditMode, and SizeTemp keeps the size they had before so it can be
        /// put back when the mode ends.
        /// </summary>
        public float SizeOfPoints = 4f;
        public float SizeEditMode = 5f;
        public float SizeTemp = 4f;


        #region Formatierung
        /// <summary>
        /// Fonts handed to the pane in CreateChart; DefaultFonts rebuilds them just before that, so
        /// these initial sizes are replaced at startup.
        /// </summary>
        public FontSpec XNumericsFont = new FontSpec("Arial", 12f, Color.Black, false, false, false);
        public FontSpec YNumericsFont = new FontSpec("Arial", 12f, Color.Black, false, false, false);
        public FontSpec XAxisFont = new FontSpec("Arial", 13f, Color.Black, false, false, false);
        public FontSpec YAxisFont = new FontSpec("Arial", 13f, Color.Black, false, false, false);
        public FontSpec LegendFont = new FontSpec("Arial", 14f, Color.Black, false, false, false);

        #endregion        

        /// <summary>
        /// Index of the point under the mouse and of its curve, -1 when there is none; ZGraph_Click
        /// removes ActualPoint in delete mode and ZGraph_DoubleClick opens it in the point editor.
        /// </summary>
        private int ActualPoint = -1;
        private int ActualCurve = -1;
        #endregion

        /// <summary>
        /// Culture code, possibly replaced from Global.set, that selects the resource set in
        /// LoadLanguage and is passed on to device dialogs and plug-ins.
        /// </summary>
        public string Language = "en-US";
        /// <summary>
        /// Resource manager for UI strings. It is null until LoadLanguage runs, so CreateChart,
        /// which reads the curve labels from it, must come after LoadLanguage.
        /// </summary>
        public ResourceManager rm;
        /// <summary>
        /// Device list shared with the host. The constructors that receive a collection set it, the
        /// others make their own; the device drop-down and the add-device buttons read it.
        /// </summary>
        MivomexIOCollection DevicesCollection;

        #region Draw
        /// <summary>
        /// Tension applied to all four curves by DrawInterpoliert.
        /// </summary>
        private float SmoothTension = 0f;
        #endregion
        /// <summary>
        /// Delegate that Image.GetThumbnailImage requires; it points to ThumbnailCallback, which
        /// never aborts.
        /// </summary>
        System.Drawing.Image.GetThumbnailImageAbort myCallback;
        /// <summary>
        /// Device types this editor accepts, parsed from the Devices resource in LoadSettings; it
        /// filters the device drop-down and decides which dragged connections are accepted.
        /// </summary>
        DeviceType[] SuppDevices;
        System.Drawing.Image DevIcon;
        System.Drawing.Image NoDevice;
        /// <summary>
        /// The four folders from Global.set in the order screenshots, arbitrary-curve XML, curves,
        /// oscilloscope XML; it stays empty when the file is absent.
        /// </summary>
        private List<string> PathsForOpenSaveDialog;
        /// <summary>
        /// Typed handles onto CurveList[0] to [3]; the Draw methods recast them from the pane each
        /// time, so they always follow the pane's current list.
        /// </summary>
        private LineItem curve1;
        private LineItem curve2;
        private LineItem curve3;
        private LineItem curve4;
        /// <summary>
        /// The open point-editor window, if any; only one is kept, and opening another from the
        /// toolbar first closes it.
        /// </summary>
        private PointEditor PointEditor;
        /// <summary>
        /// Backing field for the display mode. The initializer bypasses the setter, so at startup
        /// the checked button comes from the designer, where the interpolated button is checked.
        /// </summary>
        private InterpolationType _interpolationArt = InterpolationType.Curve;
        /// <summary>
        /// Display mode as an integer; the toolbar handlers use 0 for Real, 1 for interpolated and
        /// 2 for points. Setting it re-checks the matching button and redraws, so it must not be
        /// set before CreateChart has created the four curves.
        /// </summary>
        public int InterpolationArt
        {
            get { return (int)_interpolationArt; }
            set
            {
                _interpolationArt = (InterpolationType)value;
                SetInterpolation(_interpolationArt);
            }
        }  

        /// <summary>
        /// Creates the editor with no device and its own device collection. The call order matters:
        /// LoadSettings may change Language before LoadLanguage builds rm, CreateChart needs rm for
        /// the curve labels, and RefreshColor needs the curves CreateChart adds.
        /// </summary>
        public MainForm()
        {
           
            InitializeComponent();
            DevicesCollection = new MivomexIOCollection();
            LoadSettings();
            LoadLanguage();
            LoadFilters();
            CreateChart(this.ZGraph);
            RefreshColor();

            device = new HMDevice();
        }

        /// <summary>
        /// Binds the given connection at once: the device is opened only long enough for
        /// RefreshDevice to read its identity and set up the toolbar, then closed. If it turns out
        /// to be an oscilloscope, all its channels are downloaded into consecutive curves starting
        /// at curve 1.
        /// </summary>
        public MainForm(MivomexIO io)
        {           
            InitializeComponent();
            DevicesCollection = new MivomexIOCollection();
            LoadSettings();
            LoadLanguage();
            LoadFilters();
            CreateChart(this.ZGraph);
            RefreshColor();
            // The form is shown before any download, so the wait window that DownloadCurve places
            // over the graph appears on a visible editor.
            this.Show();

            device = new HMDevice();
            device.ChooseDevice(io);
            device.Open();
            RefreshDevice();
            device.Close();            
            if (device.Oscilloscope != null)
            {
                DownloadCurve(0, true);
            }
        }

        /// <summary>
        /// Same sequence as the single-connection constructor, but it also keeps the collection
        /// that the device drop-down and the add-device buttons read.
        /// </summary>
        public MainForm(MivomexIOCollection Collection, MivomexIO io)
        {
            InitializeComponent();
            DevicesCollection = Collection;
            LoadSettings();
            LoadLanguage();
            LoadFilters();
            CreateChart(this.ZGraph);
            RefreshColor();
            this.Show();

            device = new HMDevice();
            device.ChooseDevice(io);
            device.Open();
            RefreshDevice();
            device.Close();
            if (device.Oscilloscope != null)
            {
                DownloadCurve(0, true);
            }
            this.Show();
        }

        /// <summary>
        /// Collection only: no instrument is bound, so RefreshDevice is not called and the device
        /// button keeps the add-device look set by LoadLanguage.
        /// </summary>
        public MainForm(MivomexIOCollection Collection)
        {
            InitializeComponent();
            DevicesCollection = Collection;
            LoadSettings();
            LoadLanguage();
            LoadFilters();
            CreateChart(this.ZGraph);
            RefreshColor();

            device = new HMDevice();
            this.Show();
        }

        /// <summary>
        /// Abort callback for GetThumbnailImage; returning false means a thumbnail is never
        /// cancelled.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Updates the device button from whichever instrument the device holds, checked in the
        /// order oscilloscope, function generator, power supply. A recognized instrument is marked
        /// busy, its icon is scaled to 24 by 24 pixels and the display mode is set: stepped (0) for
        /// a power supply, interpolated (1) otherwise. Without an instrument the button shows the
        /// add-device text and icon.
        /// </summary>
        private void RefreshDevice()
        {
            if (device.Oscilloscope != null)
            {
                TStripButton_Device.Text = device.Device.ToString();
                DevIcon = HMIcons.GetImage(device.Device, false);
                device.IsBusy = true;
                TStripButton_Device.Image = DevIcon.GetThumbnailImage(24, 24, myCallback, IntPtr.Zero);
                InterpolationArt = 1;
            }
            else
                if (device.Functiongenerator != null)
                {
                    TStripButton_Device.Text = device.Device.ToString();
                    DevIcon = HMIcons.GetImage(device.Device, false);
                    device.IsBusy = true;
                    TStripButton_Device.Image = DevIcon.GetThumbnailImage(24, 24, myCallback, IntPtr.Zero);
                    InterpolationArt = 1;
                }
                else
                    if (device.Powersupply != null)
                    {
                        TStripButton_Device.Text = device.Device.ToString();
                        DevIcon = HMIcons.GetImage(device.Device, false);
                        device.IsBusy = true;
                        TStripButton_Device.Image = DevIcon.GetThumbnailImage(24, 24, myCallback, IntPtr.Zero);
                        // Stepped view for power supplies, which matches how UploadCurve sends
                        // each point as a segment lasting until the next point's X.
                        InterpolationArt = 0;
                    }
                    else
                    {
                        TStripButton_Device.Text = rm.GetString("AddDevice");
                        TStripButton_Device.Image = Resources.add;
                        InterpolationArt = 1;
                    }
        }


        #region zgraph Basics

        /// <summary>
        /// Restores state from two binary files. Global.set supplies four dialog folders and the
        /// language; settings.set supplies window size and position, toolbar placement, the lock
        /// and icon options, the colors and the window state. Each file is read inside its own try
        /// block, so a damaged file only logs to the console and leaves the remaining fields at
        /// their defaults. The read order must match exactly what SaveSettings writes.
        /// </summary>
        private void LoadSettings()
        {
            Type en = typeof(DeviceType);
            // Comma-separated device names; a name that is not a DeviceType member is logged and
            // replaced by one fixed fallback type, so the array never has empty slots.
            string[] devices = Resources.Devices.Split(',');
            SuppDevices = new DeviceType[devices.Length];
            for (int i = 0; i < devices.Length; i++)
            {
                try
                {
                    SuppDevices[i] = (DeviceType)(Enum.Parse(en, devices[i]));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    SuppDevices[i] = DeviceType.HO3530;
                }
            }

            try
            {
                PathsForOpenSaveDialog = new List<string>();
                myCallback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);

                NoDevice = this.TStripButton_Device.Image;

                if (File.Exists(SettingsPathGlobal + "Global.set"))
                {
                    // Five strings in fixed order: screenshots folder, arbitrary-curve XML folder,
                    // curve folder, oscilloscope XML folder, language.
                    Stream stream = File.OpenRead(SettingsPathGlobal + "Global.set");
                    if (stream != null)
                    {
                        BinaryFormatter ser = new BinaryFormatter();
                        
                        Screenshots = (string)ser.Deserialize(stream);
                        string XmlFilesArb = (string)ser.Deserialize(stream);
                        Curve = (string)ser.Deserialize(stream);
                        string XmlFilesOsci = (string)ser.Deserialize(stream);

                        Language = (string)ser.Deserialize(stream);
                        stream.Close();
                        this.Invalidate();

                        // The list follows the read order; the language is not added to it.
                        PathsForOpenSaveDialog.Add(Screenshots);
                        PathsForOpenSaveDialog.Add( XmlFilesArb);
                        PathsForOpenSaveDialog.Add(Curve);
                        PathsForOpenSaveDialog.Add(XmlFilesOsci);
                        
                    }

                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                System.Console.Write(ex.Message);
            }

            try
            {
                // Makes sure the folder exists so SaveSettings can later write into it.
                if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);

                if (File.Exists(SettingsPath + "settings.set"))
                {
                    Stream stream = File.OpenRead(SettingsPath + "settings.set");
                    if (stream != null)
                    {
                        BinaryFormatter ser = new BinaryFormatter();
                        // The size is read now but applied only once the window state is known,
                        // which comes last in the file.
                        Size size = (Size)ser.Deserialize(stream);
                        Location = (Point)ser.Deserialize(stream);

                        // Two blocks of name and location pairs follow, first for the bottom tool
                        // strip panel, then for the top one, matching the order SaveSettings uses.
                        int count = (int)ser.Deserialize(stream);
                        string[] Namen = new string[count];
                        Control Obj;
                        for (int i = 0; i < count; i++)
                        {
                            Namen[i] = (string)ser.Deserialize(stream);
                            // GetControlOfMenu searches both panels, so a strip saved in one panel
                            // is moved to it from the other when needed. The location is read even
                            // for unknown names so the stream stays aligned with the values that
                            // follow.
                            Obj = GetControlOfMenu(Namen[i]);
                            Point loc = (Point)ser.Deserialize(stream);
                            if (Obj != null)
                            {
                                Obj.Location = loc;
                                this.toolStripContainer1.BottomToolStripPanel.Controls.Add(Obj);
                            }

                        }

                        count = (int)ser.Deserialize(stream);
                        Namen = new string[count];
                        for (int i = 0; i < count; i++)
                        {
                            Namen[i] = (string)ser.Deserialize(stream);
                            Obj = GetControlOfMenu(Namen[i]);
                            Point loc = (Point)ser.Deserialize(stream);
                            if (Obj != null)
                            {
                                Obj.Location = loc;
                                this.toolStripContainer1.TopToolStripPanel.Controls.Add(Obj);
                            }
                        }

                        // Setting Checked fires the lock and icon-size handlers when the value
                        // changes, so grips and image scaling follow the restored values.
                        this.lockToolStripMenuItem.Checked = Convert.ToBoolean(ser.Deserialize(stream));
                        this.largeIconsToolStripMenuItem.Checked = Convert.ToBoolean(ser.Deserialize(stream));
                        
                        // Colors sit near the end of the file; if they are missing or unreadable,
                        // the catch resets every color to its default while the values read
                        // earlier stay applied.
                        try
                        {
                            Color1 = (Color)ser.Deserialize(stream);
                            Color2 = (Color)ser.Deserialize(stream);
                            Color3 = (Color)ser.Deserialize(stream);
                            Color4 = (Color)ser.Deserialize(stream);
                            ColorFill1 = (Color)ser.Deserialize(stream);
                            ColorFill2 = (Color)ser.Deserialize(stream);
                            ColorGrid = (Color)ser.Deserialize(stream);
                            MainBack1 = (Color)ser.Deserialize(stream);
                            MainBack2 = (Color)ser.Deserialize(stream);
                            Numerics = (Color)ser.Deserialize(stream);
                            this.WindowState = (FormWindowState)ser.Deserialize(stream);
                            // The saved size is applied only for a normal window; for a minimized
                            // or maximized window a fixed size of 700 by 450 is set instead.
                            switch (this.WindowState)
                            {
                                case FormWindowState.Normal:
                                    Size = size;
                                    break;
                                case FormWindowState.Minimized:
                                    Size = new Size(700, 450);
                                    break;
                                case FormWindowState.Maximized:
                                    Size = new Size(700, 450);
                                    break;
                            }
                        }
                        catch
                        {
                            System.Console.Write("Error: loading og colors is failed");
                            this.DefaultColors();
                        }

                        stream.Close();
                        this.Invalidate();
                    }
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                System.Console.Write(ex.Message);
            }
        }

        /// <summary>
        /// Finds a tool strip by Name, first in the top panel, then in the bottom panel; returns
        /// null when neither holds it.
        /// </summary>
        private Control GetControlOfMenu(string Name)
        {            
            for (int i = 0; i < toolStripContainer1.TopToolStripPanel.Controls.Count; i++)
                if (Name == toolStripContainer1.TopToolStripPanel.Controls[i].Name)
                    return toolStripContainer1.TopToolStripPanel.Controls[i];
            for (int i = 0; i < toolStripContainer1.BottomToolStripPanel.Controls.Count; i++)
                if (Name == toolStripContainer1.BottomToolStripPanel.Controls[i].Name)
                    return toolStripContainer1.BottomToolStripPanel.Controls[i];
            return null;

        }

        /// <summary>
        /// Writes settings.set in the exact order LoadSettings reads it: size, location,
        /// bottom-panel strips, top-panel strips, lock and large-icon flags, ten colors, window
        /// state. Failures are only logged to the console.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                //Ordner wird erstellt falls er nicht existiert.
                Directory.CreateDirectory(SettingsPath);

                // Creates the file and closes the handle at once, so the following open finds an
                // existing file.
                if (!File.Exists(SettingsPath + "settings.set"))
                    File.Create(SettingsPath + @"\settings.set").Close();
                if (File.Exists(SettingsPath + @"\settings.set"))
                {
                    Stream stream = File.Open(SettingsPath + @"\settings.set", FileMode.OpenOrCreate);
                    if (stream != null)
                    {
                        BinaryFormatter ser = new BinaryFormatter();
                        ser.Serialize(stream, this.Size);
                        ser.Serialize(stream, this.Location);

                        // Each strip is stored as its Name plus its Location; LoadSettings uses
                        // the name to find the control again.
                        int count = toolStripContainer1.BottomToolStripPanel.Controls.Count;
                        ser.Serialize(stream, count);

                        for (int i = 0; i < count; i++)
                        {
                            ser.Serialize(stream, toolStripContainer1.BottomToolStripPanel.Controls[i].Name);
                            ser.Serialize(stream, toolStripContainer1.BottomToolStripPanel.Controls[i].Location);
                        }

                        count = toolStripContainer1.TopToolStripPanel.Controls.Count;
                        ser.Serialize(stream, count);

                        for (int i = 0; i < count; i++)
                        {
                            ser.Serialize(stream, toolStripContainer1.TopToolStripPanel.Controls[i].Name);
                            ser.Serialize(stream, toolStripContainer1.TopToolStripPanel.Controls[i].Location);
                        }
                        ser.Serialize(stream, this.lockToolStripMenuItem.Checked);
                        ser.Serialize(stream, this.largeIconsToolStripMenuItem.Checked);

                        // Same color order as the read in LoadSettings; adding a value here needs
                        // the same change there, or every later value is read into the wrong
                        // field.
                        ser.Serialize(stream, Color1);
                        ser.Serialize(stream, Color2);
                        ser.Serialize(stream, Color3);
                        ser.Serialize(stream, Color4);

                        ser.Serialize(stream, ColorFill1);
                        ser.Serialize(stream, ColorFill2);

                        ser.Serialize(stream, ColorGrid);
                        ser.Serialize(stream, MainBack1);
                        ser.Serialize(stream, MainBack2);

                        ser.Serialize(stream, Numerics);
                        
                        ser.Serialize(stream, this.WindowState);
                       
                        stream.Close();                        
                        this.Invalidate();
                    }
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                System.Console.Write(ex.Message);
            }
        }

        /// <summary>
        /// Picks the resource set for the current Language, falling back to English for unknown
        /// codes, then relabels every button and menu item. It must run before CreateChart, which
        /// reads the curve labels from rm. All five menu items that stand for one curve get the
        /// same text, and the device button text set here is overwritten by RefreshDevice once a
        /// device is bound.
        /// </summary>
        private void LoadLanguage()
        {
            switch (Language)
            {
                case "en-US": rm = new ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly); break;
                case "de-DE": rm = new ResourceManager("CalraLin.Language_de", typeof(MainForm).Assembly); break;
                case "es-ES": rm = new ResourceManager("CalraLin.Language_es", typeof(MainForm).Assembly); break;
                case "fr-FR": rm = new ResourceManager("CalraLin.Language_fr", typeof(MainForm).Assembly); break;
                case "ru-RU": rm = new ResourceManager("CalraLin.Language_ru", typeof(MainForm).Assembly); break;
                default: rm = new ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly); break;
            }

            TStripButton_CSV_Export.Text = rm.GetString("CSVExport");
            TStripButton_CSV_Import.Text = rm.GetString("CSVImport");
            TStripButton_Device.Text = rm.GetString("AddDevice");
            TStripButton_Download.Text = rm.GetString("Download");
            TStripButton_Inter.Text = rm.GetString("PointsInterpol");
            TStripButton_PointEditor.Text = rm.GetString("PointEditor");
            TStripButton_Punkte.Text = rm.GetString("PointsDots");
            TStripButton_Real.Text = rm.GetString("PointsReal");
            TStripButton_Upload.Text = rm.GetString("Upload");
            TStripButtonAction.Text = rm.GetString("Action");
            TStripHelp.Text = rm.GetString("Help");
            bStettings.Text = rm.GetString("Settings");
            addPointsToolStripMenuItem1.Text = rm.GetString("PointsAdd");
            deletePointsToolStripMenuItem1.Text = rm.GetString("PoinstRemove");
            bPlugIn.Text = rm.GetString("PlugIn");
            bShowCurve.Text = rm.GetString("Show");
            bNameCurve.Text = rm.GetString("Name");
            bNumberOfPointsCurve.Text = rm.GetString("NummberOfPoints");
            bClearCurve.Text = rm.GetString("Clear");
            axisScaleToolStripMenuItem.Text = rm.GetString("AxisScale");
            xToolStripMenuItem.Text = rm.GetString("x");
            yToolStripMenuItem.Text = rm.GetString("y");
            kopierenAlsBildToolStripMenuItem.Text = rm.GetString("SaveAsPicture");
            Context_PunkteBewegen.Text = rm.GetString("MovePoints");
            Context_XAchse.Text = rm.GetString("x");
            Context_YAchse.Text = rm.GetString("y");
            Context_Zoom.Text = rm.GetString("ZoomAll");
            aboutToolStripMenuItem.Text = rm.GetString("About");
            helpToolStripMenuItem.Text = rm.GetString("Help");
            curve1ToolStripMenuItem.Text = rm.GetString("Curve1");
            curve1ToolStripMenuItem4.Text = rm.GetString("Curve1");
            curve1ToolStripMenuItem2.Text = rm.GetString("Curve1");
            curve1ToolStripMenuItem5.Text = rm.GetString("Curve1");
            curve1ToolStripMenuItem3.Text = rm.GetString("Curve1");
            curve2ToolStripMenuItem.Text = rm.GetString("Curve2");
            curve2ToolStripMenuItem4.Text = rm.GetString("Curve2");
            curve2ToolStripMenuItem2.Text = rm.GetString("Curve2");
            curve2ToolStripMenuItem5.Text = rm.GetString("Curve2");
            curve2ToolStripMenuItem3.Text = rm.GetString("Curve2");
            curve3ToolStripMenuItem.Text = rm.GetString("Curve3");
            curve3ToolStripMenuItem4.Text = rm.GetString("Curve3");
            curve3ToolStripMenuItem2.Text = rm.GetString("Curve3");
            curve3ToolStripMenuItem5.Text = rm.GetString("Curve3");
            curve3ToolStripMenuItem3.Text = rm.GetString("Curve3");
            curve4ToolStripMenuItem.Text = rm.GetString("Curve4");
            curve4ToolStripMenuItem4.Text = rm.GetString("Curve4");
            curve4ToolStripMenuItem2.Text = rm.GetString("Curve4");
            curve4ToolStripMenuItem5.Text = rm.GetString("Curve4");
            curve4ToolStripMenuItem3.Text = rm.GetString("Curve4");

            // The title comes from the Label resource rather than from rm, so it is the same in
            // every language.
            WindowName = GetInfoForExplorer(Language)[0] + " ";
            this.Text = WindowName;
        }

        /// <summary>
        /// Writes the legend label of curve 0 to 3; any other number is ignored.
        /// </summary>
        private void SetNameCurve(string NewCurveName, byte NrCurve)
        {
            switch (NrCurve)
            {
                case 0: myPane.CurveList[0].Label.Text = NewCurveName; break;
                case 1: myPane.CurveList[1].Label.Text = NewCurveName; break;
                case 2: myPane.CurveList[2].Label.Text = NewCurveName; break;
                case 3: myPane.CurveList[3].Label.Text = NewCurveName; break;
            }
        }

        /// <summary>
        /// Returns the curve's label, or an empty string for numbers outside 0 to 3.
        /// </summary>
        private string GetNameCurve(byte NrCurve)
        {
            string name = "";
            switch (NrCurve)
            {
                case 0: name = myPane.CurveList[0].Label.Text; break;
                case 1: name = myPane.CurveList[1].Label.Text; break;
                case 2: name = myPane.CurveList[2].Label.Text; break;
                case 3: name = myPane.CurveList[3].Label.Text; break;
            }
            return name;
        }

        /// <summary>
        /// Sets the title to the curve name, a dash and WindowName, e.g. a curve named Sine gives
        /// 'Sine - ' followed by WindowName; other numbers leave the title unchanged.
        /// </summary>
        private void ChangeWindowName(byte NrCurve)
        {
            switch (NrCurve)
            {
                case 0: this.Text = GetNameCurve(0) + " - " + WindowName; break;
                case 1: this.Text = GetNameCurve(1) + " - " + WindowName; break;
                case 2: this.Text = GetNameCurve(2) + " - " + WindowName; break;
                case 3: this.Text = GetNameCurve(3) + " - " + WindowName; break;
            }
        }

        /// <summary>
        /// The window icon is built from the 32-pixel bitmap resource, and RefreshColor runs a
        /// second time so the colors and swatches are applied again at load.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Icon = System.Drawing.Icon.FromHandle(Resources.MainIcon32.GetHicon());
            RefreshColor();
        }
        /// <summary>
        /// Closes each plug-in form; the loop ends only because FormPlugIn_FormClosing removes
        /// every form from PluginForms as it closes. The device's busy flag is then cleared and the
        /// device closed before the settings are saved.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            while (this.PluginForms.Count > 0)
            {
                this.PluginForms[0].Close();
            }
            this.device.IsBusy = false;
            this.device.Close();
            SaveSettings();
        }
        /// <summary>
        /// Resets the colors, symbol shapes and sizes without touching the chart; RefreshColor
        /// applies them. LoadSettings calls it when the color block of settings.set cannot be read.
        /// </summary>
        public void DefaultColors()
        {
            Color1 = Color.Yellow;
            Color2 = Color.SkyBlue;
            Color3 = Color.Violet;
            Color4 = Color.YellowGreen;
            ColorFill1 = Color.Black;
            ColorFill2 = Color.Black;
            ColorGrid = Color.Gray;
            MainBack1 = Color.DimGray;
            MainBack2 = Color.DimGray;
            PointsType1 = SymbolType.Circle;
            PointsType2 = SymbolType.Circle;
            PointsType3 = SymbolType.Circle;
            PointsType4 = SymbolType.Circle;
            Numerics = Color.Black;
            SizeOfPoints = 1f;
            SizeEditMode = 5f;
        }



        /// <summary>
        /// Rebuilds the five fonts: bold 16-point axis titles, 14-point scale numbers and an
        /// 18-point legend, all without border or fill. The Y-axis title gets an angle of 180
        /// degrees and the Y scale numbers an angle of 90 degrees.
        /// </summary>
        public void DefaultFonts()
        {
            XNumericsFont = new FontSpec("Arial", 14f, Color.Black, false, false, false);
            YNumericsFont = new FontSpec("Arial", 14f, Color.Black, false, false, false);
            XAxisFont = new FontSpec("Arial", 16f, Color.Black, true, false, false);
            YAxisFont = new FontSpec("Arial", 16f, Color.Black, true, false, false);
            LegendFont = new FontSpec("Arial", 18f, Color.Black, false, false, false);

            XAxisFont.Angle = 0f;
            XAxisFont.Border = new Border(false, Color.Black, 1f);
            XAxisFont.Fill.IsVisible = false;
            XAxisFont.FontColor = Numerics;

            XNumericsFont.Angle = 0f;
            XNumericsFont.Border = new Border(false, Color.Black, 1f);
            XNumericsFont.Fill.IsVisible = false;
            XNumericsFont.FontColor = Numerics;

            YAxisFont.Angle = 180f;
            YAxisFont.Border = new Border(false, Color.Black, 1f);
            YAxisFont.Fill.IsVisible = false;
            XNumericsFont.FontColor = Numerics;

            YNumericsFont.Angle = 90f;
            YNumericsFont.Border = new Border(false, Color.Black, 1f);
            YNumericsFont.Fill.IsVisible = false;
            YNumericsFont.FontColor = Numerics;

            LegendFont.Angle = 0f;
            LegendFont.Border = new Border(false, Color.Black, 1f);
            LegendFont.Fill.IsVisible = false;
            LegendFont.FontColor = Numerics;
        }

        /// <summary>
        /// Applies the color fields to the chart and rebuilds the four 24 by 24 color swatches
        /// shown on every curve menu item. The pane background gets a gradient from MainBack1 to
        /// MainBack2 at 90 degrees, the plot area one from ColorFill1 to ColorFill2 at 45 degrees.
        /// Curve colors are set by index 0 to 3, so CreateChart must have run first.
        /// </summary>
        public void RefreshColor()
        {
            // Cleared first so the keys c1 to c4 can be added again without clashing with the
            // previous swatches.
            IconList.Images.Clear();
            this.ZGraph.GraphPane.Fill = new Fill(MainBack1, MainBack2, 90f);
            myPane.Chart.Fill = new Fill(ColorFill1, ColorFill2, 45f);
            myPane.YAxis.Color = ColorGrid;
            myPane.YAxis.MajorGrid.Color = ColorGrid;
            myPane.YAxis.MinorGrid.Color = ColorGrid;
            myPane.XAxis.Color = ColorGrid;
            myPane.XAxis.MajorGrid.Color = ColorGrid;
            myPane.XAxis.MinorGrid.Color = ColorGrid;
            myPane.XAxis.Scale.FontSpec.FontColor = Numerics;
            myPane.YAxis.Scale.FontSpec.FontColor = Numerics;

            ZGraph.Refresh();

            toolStripContainer1.TopToolStripPanel.BackColor = MainBack1;
            toolStripContainer1.BottomToolStripPanel.BackColor = MainBack2;

            Bitmap b1 = new Bitmap(24, 24);
            Bitmap b2 = new Bitmap(24, 24);
            Bitmap b3 = new Bitmap(24, 24);
            Bitmap b4 = new Bitmap(24, 24);

            System.Drawing.Graphics g1 = System.Drawing.Graphics.FromImage(b1);
            // A pen 24 pixels wide drawn around a 24 by 24 rectangle covers the whole bitmap,
            // giving a solid swatch.
            g1.DrawRectangle(new System.Drawing.Pen(Color1, 24), 0, 0, 24, 24);
            g1.Save();

            System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(b2);
            g2.DrawRectangle(new System.Drawing.Pen(Color2, 24), 0, 0, 24, 24);
            g2.Save();

            System.Drawing.Graphics g3 = System.Drawing.Graphics.FromImage(b3);
            g3.DrawRectangle(new System.Drawing.Pen(Color3, 24), 0, 0, 24, 24);
            g3.Save();

            System.Drawing.Graphics g4 = System.Drawing.Graphics.FromImage(b4);
            g4.DrawRectangle(new System.Drawing.Pen(Color4, 24), 0, 0, 24, 24);
            g4.Save();

            IconList.Images.Add("c1", b1);
            IconList.Images.Add("c2", b2);
            IconList.Images.Add("c3", b3);
            IconList.Images.Add("c4", b4);

            myPane.CurveList[0].Color = Color1;
            myPane.CurveList[1].Color = Color2;
            myPane.CurveList[2].Color = Color3;
            myPane.CurveList[3].Color = Color4;

            this.curve1ToolStripMenuItem.Image = IconList.Images["c1"];
            this.curve1ToolStripMenuItem4.Image = IconList.Images["c1"];
            this.curve1ToolStripMenuItem2.Image = IconList.Images["c1"];
            this.curve1ToolStripMenuItem5.Image = IconList.Images["c1"];
            this.curve1ToolStripMenuItem3.Image = IconList.Images["c1"];


            this.curve2ToolStripMenuItem.Image = IconList.Images["c2"];
            this.curve2ToolStripMenuItem4.Image = IconList.Images["c2"];
            this.curve2ToolStripMenuItem2.Image = IconList.Images["c2"];
            this.curve2ToolStripMenuItem5.Image = IconList.Images["c2"];
            this.curve2ToolStripMenuItem3.Image = IconList.Images["c2"];


            this.curve3ToolStripMenuItem.Image = IconList.Images["c3"];
            this.curve3ToolStripMenuItem4.Image = IconList.Images["c3"];
            this.curve3ToolStripMenuItem2.Image = IconList.Images["c3"];
            this.curve3ToolStripMenuItem5.Image = IconList.Images["c3"];
            this.curve3ToolStripMenuItem3.Image = IconList.Images["c3"];


            this.curve4ToolStripMenuItem.Image = IconList.Images["c4"];
            this.curve4ToolStripMenuItem4.Image = IconList.Images["c4"];
            this.curve4ToolStripMenuItem2.Image = IconList.Images["c4"];
            this.curve4ToolStripMenuItem5.Image = IconList.Images["c4"];
            this.curve4ToolStripMenuItem3.Image = IconList.Images["c4"];

            // The selector button is given curve 1's menu item text, colors and swatch.
            TStripButtonCurveSelect.Text = this.curve1ToolStripMenuItem3.Text;
            TStripButtonCurveSelect.BackColor = curve1ToolStripMenuItem3.BackColor;
            TStripButtonCurveSelect.ForeColor = curve1ToolStripMenuItem3.ForeColor;
            TStripButtonCurveSelect.Image = curve1ToolStripMenuItem3.Image;
            this.ZGraph.Refresh();
        }

        #endregion

        #region Drawing

        
        /// <summary>
        /// Interpolated view: turns on smoothed, visible lines with tension SmoothTension on all
        /// four curves and repaints.
        /// </summary>
        private void DrawInterpoliert(IPointList r)
        {

            curve1 = (LineItem)ZGraph.GraphPane.CurveList[0];            
            curve1.Line.IsSmooth = true;
            curve1.Line.IsVisible  = true;
            curve1.Line.StepType = StepType.NonStep;
            curve1.Line.SmoothTension = SmoothTension;


            curve2 = (LineItem)ZGraph.GraphPane.CurveList[1];            
            curve2.Line.IsSmooth = true;
            curve2.Line.IsVisible  = true;
            curve2.Line.StepType = StepType.NonStep;
            curve2.Line.SmoothTension = SmoothTension;

            curve3 = (LineItem)ZGraph.GraphPane.CurveList[2];            
            curve3.Line.IsSmooth = true;
            curve3.Line.IsVisible  = true;
            curve3.Line.StepType = StepType.NonStep;
            curve3.Line.SmoothTension = SmoothTension;

            curve4 = (LineItem)ZGraph.GraphPane.CurveList[3];           
            curve4.Line.IsSmooth = true;
            curve4.Line.IsVisible  = true;
            curve4.Line.StepType = StepType.NonStep;
            curve4.Line.SmoothTension = SmoothTension;

            ZGraph.Refresh();
        }

        /// <summary>
        /// Point view: hides the connecting lines on all four curves, so only the symbols remain.
        /// </summary>
        private void DrawPunkte(IPointList r)
        {
            curve1 = (LineItem)ZGraph.GraphPane.CurveList[0];           
            curve1.Line.IsVisible  = false;
            curve2 = (LineItem)ZGraph.GraphPane.CurveList[1];            
            curve2.Line.IsVisible  = false;
            curve3 = (LineItem)ZGraph.GraphPane.CurveList[2];            
            curve3.Line.IsVisible  = false;
            curve4 = (LineItem)ZGraph.GraphPane.CurveList[3];           
            curve4.Line.IsVisible  = false;
            ZGraph.Refresh();
        }

        /// <summary>
        /// Stepped view: unsmoothed lines with ForwardStep, so each point's Y holds until the next
        /// point's X; e.g. points (0,1) and (2,3) draw a level of 1 from X 0 to 2 and then a jump
        /// to 3.
        /// </summary>
        private void DrawReal(IPointList r)
        {

            curve1 = (LineItem)ZGraph.GraphPane.CurveList[0];            
            curve1.Line.IsVisible  = true;
            curve1.Line.IsSmooth = false;
            curve1.Line.StepType = StepType.ForwardStep;
            curve2 = (LineItem)ZGraph.GraphPane.CurveList[1];            
            curve2.Line.IsVisible  = true;
            curve2.Line.IsSmooth = false;
            curve2.Line.StepType = StepType.ForwardStep;
            curve3 = (LineItem)ZGraph.GraphPane.CurveList[2];           
            curve3.Line.IsVisible  = true;
            curve3.Line.IsSmooth = false;
            curve3.Line.StepType = StepType.ForwardStep;
            curve4 = (LineItem)ZGraph.GraphPane.CurveList[3];            
            curve4.Line.IsVisible  = true;
            curve4.Line.IsSmooth = false;
            curve4.Line.StepType = StepType.ForwardStep;
            ZGraph.Refresh();
        }
        /// <summary>
        /// Chooses the view from the three toggle buttons, Inter first, then Punkte, otherwise
        /// Real; every caller in this form passes null.
        /// </summary>
        private void Draw(IPointList r)
        {
            if (TStripButton_Inter.Checked) DrawInterpoliert(r);
            else
                if (TStripButton_Punkte.Checked) DrawPunkte(r);
                else DrawReal(r);
        }
        /// <summary>
        /// Prepares the chosen curve for point editing: symbols become circles at SizeEditMode, the
        /// previous size goes to SizeTemp and the line is hidden. Inserting the item at its index
        /// and removing the entry pushed to index plus one leaves exactly four curves in their
        /// original order.
        /// </summary>
        private void DrawPunkteEditMode(IPointList r, byte curve)
        {
            switch (curve)
            {
                case 0:
                    curve1.Points = myPane.CurveList[0].Points;                    
                    curve1.Color = Color1;
                    curve1.Symbol.Type = SymbolType.Circle;
                    SizeTemp = curve1.Symbol.Size;
                    curve1.Symbol.Size = SizeEditMode;
                    curve1.Line.IsVisible  = false;
                    myPane.CurveList.Insert(0, curve1);
                    myPane.CurveList.RemoveAt(1);
                    break;
                case 1:
                    curve2.Points = myPane.CurveList[1].Points;                    
                    curve2.Color = Color2;
                    curve2.Symbol.Type = SymbolType.Circle;
                    SizeTemp = curve2.Symbol.Size;
                    curve2.Symbol.Size = SizeEditMode;
                    curve2.Line.IsVisible  = false;
                    myPane.CurveList.Insert(1, curve2);
                    myPane.CurveList.RemoveAt(2);
                    break;
                case 2:
                    curve3.Points = myPane.CurveList[2].Points;                    
                    curve3.Color = Color3;
                    curve3.Symbol.Type = SymbolType.Circle;
                    SizeTemp = curve3.Symbol.Size;
                    curve3.Symbol.Size = SizeEditMode;
                    curve3.Line.IsVisible  = false;
                    myPane.CurveList.Insert(2, curve3);
                    myPane.CurveList.RemoveAt(3);
                    break;
                case 3:
                    curve4.Points = myPane.CurveList[3].Points;                    
                    curve4.Color = Color4;
                    curve4.Symbol.Type = SymbolType.Circle;
                    SizeTemp = curve4.Symbol.Size;
                    curve4.Symbol.Size = SizeEditMode;
                    curve4.Line.IsVisible  = false;
                    myPane.CurveList.Insert(3, curve4);
                    myPane.CurveList.RemoveAt(4);
                    break;
                default: MessageBox.Show("DrawPunkteEditMode, invalid curve number");
                    break;
            }
            ZGraph.Refresh();
        }

        #endregion

        #region Charts

        /// <summary>
        /// Configures the pane and creates the four curves in a fixed order that all later code
        /// relies on: indices 0 to 3 are curves 1 to 4. Each curve is created with one point at
        /// (0,0) and then cleared, so all start empty but keep their color, symbol and localized
        /// label. Font and pen scaling with the control size is off, and the legend is hidden
        /// although each label is visible.
        /// </summary>
        public void CreateChart(ZedGraphControl zgc)
        {
            DefaultFonts();
            myPane = zgc.GraphPane;

            myPane.XAxis.Title.FontSpec = XAxisFont;
            myPane.XAxis.Scale.FontSpec = XNumericsFont;
            myPane.YAxis.Title.FontSpec = YAxisFont;
            myPane.YAxis.Scale.FontSpec = YNumericsFont;
            myPane.Legend.FontSpec = LegendFont;
            myPane.YAxis.Color = ColorGrid;
            myPane.YAxis.MajorGrid.Color = ColorGrid;
            myPane.YAxis.MinorGrid.Color = ColorGrid;
            myPane.XAxis.Color = ColorGrid;
            myPane.XAxis.MajorGrid.Color = ColorGrid;
            myPane.XAxis.MinorGrid.Color = ColorGrid;
            myPane.IsFontsScaled = false;
            myPane.IsPenWidthScaled = false;
            ZGraph.IsAutoScrollRange = true;
            ZGraph.IsSynchronizeXAxes = true;
            ZGraph.IsSynchronizeYAxes = true;

            ZGraph.GraphPane.Fill = new Fill(MainBack1, MainBack2, 45f);
            myPane.CurveList.Clear();
            myPane.Title.IsVisible = false;
            myPane.XAxis.Title.Text = "";
            myPane.XAxis.Title.FontSpec.Size = 13;
            myPane.YAxis.Title.Text = "";
            myPane.YAxis.Title.FontSpec.Size = 13;            
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.XAxis.MinorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            curve1 = myPane.AddCurve(rm.GetString("Curve1"), new double[1] { 0 }, new double[1] { 0 }, Color1, PointsType1);
            curve1.Symbol.Size = SizeOfPoints;
            curve2 = myPane.AddCurve(rm.GetString("Curve2"), new double[1] { 0 }, new double[1] { 0 }, Color2, PointsType2);
            curve2.Symbol.Size = SizeOfPoints;
            curve3 = myPane.AddCurve(rm.GetString("Curve3"), new double[1] { 0 }, new double[1] { 0 }, Color3, PointsType3);
            curve3.Symbol.Size = SizeOfPoints;
            curve4 = myPane.AddCurve(rm.GetString("Curve4"), new double[1] { 0 }, new double[1] { 0 }, Color4, PointsType4);
            curve4.Symbol.Size = SizeOfPoints;

            myPane.CurveList[0].Clear();
            myPane.CurveList[1].Clear();
            myPane.CurveList[2].Clear();
            myPane.CurveList[3].Clear();
            myPane.CurveList[0].Label.IsVisible = true;
            myPane.CurveList[1].Label.IsVisible = true;
            myPane.CurveList[2].Label.IsVisible = true;
            myPane.CurveList[3].Label.IsVisible = true;

            // Applies the current view mode to the freshly created curves.
            Draw(null);
            myPane.Chart.Fill = new Fill(ColorFill1, ColorFill2, 45f);
            myPane.XAxis.Scale.FontSpec.FontColor = Numerics;
            myPane.YAxis.Scale.FontSpec.FontColor = Numerics;
            myPane.Legend.IsVisible = false;
            // RestoreScale and AxisChange recompute the axes for the now empty curves.
            zgc.RestoreScale(myPane);
            zgc.AxisChange();
        }

        #endregion

        #region Moduls

        /// <summary>
        /// Fills the plug-in menu from each DLL in the plug-in folder. Every entry returned for a
        /// DLL is split on ';': field 0 is the method name, field 1 the kind (Method, Form or
        /// UserControl), field 2 a 'Menu:Item' path and the last field the class name. For example
        /// 'Run;Method;Filters:Smooth;Lib.Smooth' adds an item 'Smooth' under 'Filters' whose Tag
        /// is {'Lib.Smooth', 'Run', DLL path, 'Method'}. Entries whose path has no ':' add nothing.
        /// </summary>
        public void LoadFilters()
        {
            DirectoryInfo dir = new DirectoryInfo(PlugIn);
            foreach (FileInfo file in dir.GetFiles("*.dll",SearchOption.TopDirectoryOnly))
            {               
                 string[] Filters = GetFiltersFromDLL(file.FullName);

                foreach (string Filter in Filters)
                {
                    string[] fields = Filter.Split(';');
                    string[] menuPath = new string[1] { fields[2] };
                    if (fields[2].Contains(":"))
                    {
                        menuPath = fields[2].Split(':');


                        // An existing top-level item with the same text is reused, so several DLLs
                        // can add items to one submenu.
                        bool found = false;
                        ToolStripMenuItem tsmi = new ToolStripMenuItem();
                        foreach (ToolStripMenuItem item in this.bPlugIn.DropDownItems)
                        {
                            if (item.Text == menuPath[0])
                            {
                                found = true;
                                tsmi = item;
                                break;
                            }
                        }
                        if (!found)
                        {
                            tsmi = new ToolStripMenuItem(menuPath[0]);

                            this.bPlugIn.DropDownItems.Add(tsmi);
                            if (menuPath.Length > 1)
                            {
                                ToolStripMenuItem tsmi2 = new ToolStripMenuItem(menuPath[1]);
                                tsmi2.Tag = new string[] { fields[fields.Length - 1], fields[0], file.FullName, fields[1] };
                                tsmi2.Click += new EventHandler(this.Filter_Click);
                                tsmi.DropDownItems.Add(tsmi2);
                            }
                        }
                        else
                        {
                            if (menuPath.Length > 1)
                            {
                                ToolStripMenuItem tsmi2 = new ToolStripMenuItem(menuPath[1]);
                                tsmi2.Tag = new string[] { fields[fields.Length - 1], fields[0], file.FullName, fields[1] };
                                tsmi2.Click += new EventHandler(this.Filter_Click);
                                tsmi.DropDownItems.Add(tsmi2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks every type in the DLL that has a static GetInformation(string) for its entries in
        /// the current language and appends the type's full name to each, so that the last field
        /// names the class the menu creates, e.g. 'HMFPlugin;Form;Test:Create curve for HMF;HMF'
        /// becomes '...;HMF;HMFilters.HMFPlugin'.
        /// </summary>
        private string[] GetFiltersFromDLL(string path)
        {
            List<string> filters = new List<string>();
            Assembly MyAssembly = Assembly.LoadFile(path);
            foreach (Type t in MyAssembly.GetTypes())
            {
                if (t.GetMethod("GetInformation", new Type[] { typeof(string) }) == null) continue;
                foreach (string filter in LoadDllMethod(t.FullName, "GetInformation", MyAssembly, Language))
                    filters.Add(filter + ";" + t.FullName);
            }
            return filters.ToArray();
        }

        /// <summary>
        /// Runs the plug-in behind a menu item on the selected curve's own point list, using the
        /// Tag built in LoadFilters: class, method, DLL path, kind. Kinds other than the three
        /// handled here do nothing.
        /// </summary>
        void Filter_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            string[] info = (string[])item.Tag;
            byte j=0;
            if (curve1State) j = 0;
            else
                if (curve2State) j = 1;
                else
                    if (curve3State) j = 2;
                    else
                        if (curve4State) j = 3;

            switch (info[3])
            {
                case "Method": LoadDllFilterMethod(info[0], info[1], info[2], myPane.CurveList[j].Points); break;
                case "Form": LoadDllFilterForm(info[0], info[1], info[2], myPane.CurveList[j].Points); break;
                case "UserControl": LoadDllFilterUserControl(info[0], info[1], info[2], myPane.CurveList[j].Points); break;
                default: return;
            }
        }

        #endregion

        #region Toolstrip buttons

        /// <summary>
        /// The three view buttons set InterpolationArt, whose setter checks only the matching
        /// button and redraws.
        /// </summary>
        private void TStripButton_Real_Click(object sender, EventArgs e)
        {
            InterpolationArt = 0;
        }

        private void TStripButton_Inter_Click(object sender, EventArgs e)
        {
            InterpolationArt = 1;
        }

        private void TStripButton_Punkte_Click(object sender, EventArgs e)
        {
            InterpolationArt = 2;
        }

        /// <summary>
        /// Makes the three view buttons behave as a radio group and then redraws; Draw reads the
        /// Checked states set here.
        /// </summary>
        public void SetInterpolation(InterpolationType t)
        {
            switch (t)
            {
                case InterpolationType.Real:
                    TStripButton_Inter.Checked = false;
                    TStripButton_Punkte.Checked = false;
                    TStripButton_Real.Checked = true;
                    break;
                case InterpolationType.Poins:
                    TStripButton_Real.Checked = false;
                    TStripButton_Inter.Checked = false;
                    TStripButton_Punkte.Checked = true;
                    break;
                case InterpolationType.Curve:
                    TStripButton_Real.Checked = false;
                    TStripButton_Punkte.Checked = false;
                    TStripButton_Inter.Checked = true;
                    break;

            }
            Draw(null);
        }


        /// <summary>
        /// Maximiert auf 0.9 * Y_Max.
        /// </summary>
        private void TStripButton_ZoomIn_Click(object sender, EventArgs e)
        {
            // Zooms about the graph's centre, with the height reduced by the main tool strip, e.g.
            // a 1020 by 428 graph and a 31-pixel strip give the point (510, 198.5). A factor of
            // 0.9 shrinks the visible range to 90 percent.
            PointF Mittelpunkt = new PointF((ZGraph.Width) / 2f, ((ZGraph.Height - TStrip.Height) / 2f));
            ZGraph.ZoomPane(myPane, .9, Mittelpunkt, false);
        }


        /// <summary>
        /// Minimiert auf 1.1 * Y_Max.
        /// </summary>
        private void TStripButton_ZoomOut_Click(object sender, EventArgs e)
        {
            PointF Mittelpunkt = new PointF((ZGraph.Width) / 2f, ((ZGraph.Height - TStrip.Height) / 2f));
            // A factor of 1.1 widens the visible range by 10 percent about the same centre.
            ZGraph.ZoomPane(myPane, 1.1, Mittelpunkt, false);
        }
        /// <summary>
        /// setzt den Zoom zurück auf den Originalwerten.
        /// </summary>
        private void TStripButton_Zoomfull_Click(object sender, EventArgs e)
        {
            // Returns to the scale before any zoom; the context menu's zoom item is wired to this
            // handler as well.
            ZGraph.RestoreScale(myPane);
        }
        #endregion

        #region Context Menu: Spliter
       
        /// <summary>
        /// Keeps vertical point dragging in the graph in step with the Y menu check.
        /// </summary>
        private void Context_YAchse_Click(object sender, EventArgs e)
        {
            ZGraph.IsEnableVEdit = Context_YAchse.Checked;
        }

        /// <summary>
        /// Horizontal point dragging follows the X check; while it is on, ZGraph_PointEditEvent
        /// re-sorts the curve after each drag.
        /// </summary>
        private void Context_XAchse_Click(object sender, EventArgs e)
        {
            ZGraph.IsEnableHEdit = Context_XAchse.Checked;
        }

        /// <summary>
        /// Refreshes both checks from the control before the submenu opens, so they show its
        /// current edit flags.
        /// </summary>
        private void Context_PunkteBewegen_DropDownOpening(object sender, EventArgs e)
        {
            Context_XAchse.Checked = ZGraph.IsEnableHEdit;
            Context_YAchse.Checked = ZGraph.IsEnableVEdit ;
        }

        #endregion

        #region Mivomex
        /// <summary>
        /// Downloads into the selected curve only; multi is false, so a single trace is read.
        /// </summary>
        private void TStripButton_Download_Click(object sender, EventArgs e)
        {
            if (curve1State == true) DownloadCurve(0, false);
            else
                if (curve2State == true) DownloadCurve(1, false);
                else
                    if (curve3State == true) DownloadCurve(2, false);
                    else
                        if (curve4State == true) DownloadCurve(3, false);
        }

        /// <summary>
        /// The drop-down items download into a fixed curve, whatever curve is selected.
        /// </summary>
        private void curve1Download_Click(object sender, EventArgs e)
        {
            DownloadCurve(0, false);
        }

        private void curve2Download_Click(object sender, EventArgs e)
        {
            DownloadCurve(1, false);
        }

        private void curve3Download_Click(object sender, EventArgs e)
        {
            DownloadCurve(2, false);
        }

        private void curve4Download_Click(object sender, EventArgs e)
        {
            DownloadCurve(3, false);
        }

        /// <summary>
        /// Reads oscilloscope traces into curves after the oscilloscope's own settings dialog
        /// returns OK. With multi false the first channel goes into curve 'curveNr'; with multi true
        /// each configured channel fills the next curve from index 0, stopping after four curves.
        /// When no oscilloscope is bound or an edit mode is on, the device menu opens instead.
        /// Always returns true.
        /// </summary>
        private bool DownloadCurve(byte curveNr, bool multi)
        {
            System.Drawing.PointF[] pointsOfTrace = new System.Drawing.PointF[0];
            PleaseWaitForm Wait = new PleaseWaitForm();
            Wait.Label_Wait = rm.GetString("Wait");
            if (device.Oscilloscope != null && !RemovePointMode && !AddPointMode)
            {
                device.Open();
                if (device.Oscilloscope != null)
                {
                    if (device.Oscilloscope.SettingsCSV(Language, multi) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        Wait.Show();
                        // Centres the wait window on the graph: form X plus graph X plus half the
                        // graph width minus half the window width, and the same for Y.
                        Wait.Location = new Point(this.Location.X + ZGraph.Location.X + ZGraph.Width / 2 - Wait.Width / 2, this.Location.Y + ZGraph.Location.Y + ZGraph.Height / 2 - Wait.Height / 2);
                        this.Refresh();
                        Wait.Refresh();
                        int j = 0;
                        byte len=0;
                        if (!multi)
                        {
                            len = 1;
                            j = curveNr;
                        }
                        else
                        {
                            // In multi mode i walks the channels while j counts filled curves,
                            // e.g. channels {'CH1', '', 'CH3'} put CH1 into curve 0 and CH3 into
                            // curve 1.
                            len = (byte)device.Oscilloscope.Channel.Length;
                            j = 0;
                        }

                        for (int i = 0; i < len && j < 4; i++)
                        {
                            // Empty channel names are skipped without using up a curve.
                            if (device.Oscilloscope.Channel[i] != "")
                            {                                
                                try
                                {                                    
                                    pointsOfTrace = device.Oscilloscope.TraceGetByte(device.Oscilloscope.Channel[i], device.Oscilloscope.Memory);                                   
                                }
                                catch (Exception exc)
                                {
                                    System.Console.WriteLine("Error in <HDevice>.Oscilloscope.TraceGetByte: {0}", exc.Message);
                                    pointsOfTrace = new System.Drawing.PointF[0];
                                }
                                if (pointsOfTrace.Length > 0)
                                {
                                    switch (curveNr)
                                    {
                                        case 0: myPane.CurveList[j].Clear(); break;
                                        case 1: myPane.CurveList[j].Clear(); break;
                                        case 2: myPane.CurveList[j].Clear(); break;
                                        case 3: myPane.CurveList[j].Clear(); break;
                                    }
                                    if (pointsOfTrace.Length > 1)
                                    {
                                        for (int p = 0; p <= pointsOfTrace.Length - 1; p++)
                                        {
                                            myPane.CurveList[j].AddPoint(pointsOfTrace[p].X, pointsOfTrace[p].Y);
                                        }
                                        // The curve is named after the device and the channel,
                                        // e.g. a device name followed by ' (CH1)'.
                                        SetNameCurve(device.Name + " (" + device.Oscilloscope.Channel[i] + ")", (byte)j);
                                        j++;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Please try again");
                                    System.Console.WriteLine("Oscilloscope.TraceGetByte give array with 0 points back");
                                }
                            }
                        }
                        // Rescales the axes to fit the new data.
                        ZGraph.RestoreScale(myPane);
                    }
                }
                // The device stays open only for the transfer; the view is then redrawn in the
                // current mode and the normal cursor restored.
                ChangeWindowName(curveNr);
                TStripButton_Device.Text = device.Name;                
                device.Close();
                Draw(null);
                this.Cursor = Cursors.Default;
                Wait.Close();
            }
            else TStripButton_Device.ShowDropDown();
            return true;

        }

        #endregion

        #region loadOsci
        /// <summary>
        /// Loads a CSV, WAV or .hmpc file into curves starting at 'firstCurve'; each item in the file
        /// goes to the next curve, wrapping from the fourth back to the first. A curve that already
        /// has points is replaced only after the user confirms, and either answer moves on. For
        /// example a three-item file loaded at index 2 fills indices 2, 3 and 0, named file_1,
        /// file_2 and file_3. Always returns true.
        /// </summary>
        private bool OpenCSV(byte firstCurve)
        {
            OpenFileDialog DlgLoadOsci = new OpenFileDialog();
            DlgLoadOsci.Filter = "CSV Files (*.csv)|*.csv|Wave Files (*.wav)|*.wav|HMP Curve (*.hmpc)|*.hmpc";
            DlgLoadOsci.InitialDirectory = Curve;
            DlgLoadOsci.FilterIndex = 1;
            DlgLoadOsci.RestoreDirectory = true;




            if (DlgLoadOsci.ShowDialog() == DialogResult.OK)
            {
                HMCurve curve = new HMCurve();
                curve.Open(DlgLoadOsci.FileName);

                byte nr = firstCurve;
                byte num = 1;
                foreach (HMCurveItem item in curve.Item)
                {

                    double[] y = item.Y.ToArray();
                    double[] x = item.X.ToArray();
                    double[] z = item.Z.ToArray();
                    string str = "";
                    // Wraps past the last curve, so a fifth item goes to index 0.
                    if (nr > 3) nr = 0;
                    switch (nr)
                    {
                        case 0: str = "Curve1"; break;
                        case 1: str = "Curve2"; break;
                        case 2: str = "Curve3"; break;
                        case 3: str = "Curve4"; break;
                    }
                    DialogResult answer = DialogResult.Yes;
                    // Empty curves are filled without asking.
                    if (myPane.CurveList[nr].Points.Count > 0)
                        answer = MessageBox.Show(String.Format(rm.GetString("MessageReplaceCurve"), rm.GetString(str), num), "_SellaTra", MessageBoxButtons.YesNo);

                    switch (answer)
                    {
                        case DialogResult.Yes: myPane.CurveList[nr].Clear();
                            bool isy = true;
                            // The Tag marks what a curve holds: 2 makes the .hmpc load swap Y and
                            // Z, other non-null tags are reset to 1; UploadCurve reads the same
                            // tag.
                            if (myPane.CurveList[nr].Tag != null)
                                if ((int)myPane.CurveList[nr].Tag == 2)
                                    isy = false; //Signal;
                                else
                                    if (myPane.CurveList[nr].Tag != null)
                                    {
                                        myPane.CurveList[nr].Tag = 1;//Voltage
                                        isy = true;
                                    }

                            for (long i = 0; i < item.Y.Count; i++)
                            {
                                // Other formats add plain (x, y) points; .hmpc adds the third
                                // value as Z, which UploadCurve sends as current or voltage.
                                if(curve.Format!= HMCurve.FileFormat.HMPC) myPane.CurveList[nr].AddPoint(x[i], y[i]);
                                else
                                {
                                    //HMPC Format
                                    PointPairList points = (PointPairList)myPane.CurveList[nr].Points;
                                    if (isy) points.Add(x[i], y[i], z[i]);
                                    else points.Add(x[i], z[i], y[i]);
                                }
                            }
                            // Several items get a 1-based suffix so their names stay distinct.
                            if (curve.Item.Length > 1) SetNameCurve(curve.FileName + "_" + num, nr);
                            else SetNameCurve(curve.FileName, nr);
                            // Curves loaded from .hmpc are tagged 1 afterwards.
                            if (curve.Format == HMCurve.FileFormat.HMPC) myPane.CurveList[nr].Tag = 1;//Voltage
                            nr++; num++;
                            break;
                        case DialogResult.No: nr++; num++; break;
                    }
                }



                ChangeWindowName(firstCurve);
                ZGraph.RestoreScale(myPane);
            }
            return true;
        }
        #endregion

        #region savecsv

        /// <summary>
        /// Replaces every '.' with ',', e.g. '3.14' becomes '3,14'; all other characters are copied
        /// unchanged.
        /// </summary>
        private string Point2Comma( string s)
        {
            string str = "";
            foreach(char c in s)
            {
                if (c == '.') str += ',';
                else str += c;
            }
            return str;
        }

        /// <summary>
        /// Inverse of Point2Comma: '3,14' becomes '3.14'.
        /// </summary>
        private string Comma2Point(string s)
        {
            string str = "";
            foreach (char c in s)
            {
                if (c == ',') str += '.';
                else str += c;
            }
            return str;
        }
        /// <summary>
        /// Imports into the selected curve.
        /// </summary>
        private void TStripButton_CSV_Import_Click(object sender, EventArgs e)
        {
            if (curve1State) OpenCSV(0);
            else
                if (curve2State) OpenCSV(1);
                else
                    if (curve3State) OpenCSV(2);
                    else
                        if (curve4State) OpenCSV(3);
        }

        #endregion

        #region Upload
        /// <summary>
        /// Sends a curve to the bound instrument. It needs a function generator or power supply, no
        /// active edit mode and at least two points; otherwise the device menu opens and false is
        /// returned. A function generator receives only the Y values as floats, once the curve
        /// check returns 0. A power supply receives segments: for N points it gets N-1 voltages,
        /// currents, durations and config bytes, where duration i is X[i+1] minus X[i].
        /// </summary>
        private bool UploadCurve(byte nr, bool direct)
        {
            if (device != null && (device.Functiongenerator != null || device.Powersupply != null) && !RemovePointMode && !AddPointMode && myPane.CurveList[nr].Points.Count > 1)
            {
                device.Open();
                if (device.Functiongenerator != null && CurveFunktions.TestCurveForHMF(true, myPane.CurveList[nr].Points) == 0)
                {
                    this.Enabled = false;
                    // The form is disabled while the data is transferred.
                    float[] yValues = new float[myPane.CurveList[nr].Points.Count];
                    
                    for (int i = 0; i < myPane.CurveList[nr].Points.Count; i++)
                    {
                        yValues[i] = (float)myPane.CurveList[nr].Points[i].Y;
                    }
                    device.Functiongenerator.TransferArbitraryData(yValues);                    
                    this.Enabled = true;
                }
                else
                    if (device.Powersupply != null )
                    {
                        bool UserProp = false;
                        bool Voltage = true;
                        // Tag 1 marks voltage data and 2 signal data; any non-zero tag makes the
                        // transfer use the curve's own properties.
                        if (myPane.CurveList[nr].Tag != null)
                            if ((int)myPane.CurveList[nr].Tag != 0)
                            {
                                UserProp = true;
                                switch ((int)myPane.CurveList[nr].Tag)
                                {
                                    case 1:
                                        Voltage = true; break;//Voltage
                                    case 2: Voltage = false; break;//Signal;
                                }
                            }

                        // The power supply shows its own transfer dialog; only OK sends data, and
                        // the output is switched off before the transfer starts.
                        if (device.Powersupply.SetSettingsForTransfer(UserProp, Language) == DialogResult.OK)
                        {
                            device.Powersupply.SetOutputOFF();
                            float[] Voltages = new float[myPane.CurveList[nr].Points.Count-1];
                            float[] Current = new float[myPane.CurveList[nr].Points.Count - 1];
                            float[] Time = new float[myPane.CurveList[nr].Points.Count - 1];
                            byte[] Config = new byte[myPane.CurveList[nr].Points.Count - 1];
                            // Example: points at X 0, 1 and 3 give durations {1, 2}; the last
                            // point only ends the final segment, so its Y and Z are not sent.
                            for (int i = 0; i < myPane.CurveList[nr].Points.Count-1; i++)
                            {
                                // For signal curves the voltage comes from Z and the current from
                                // Y; otherwise it is the other way round.
                                if (UserProp && !Voltage)
                                {
                                    Voltages[i] = (float)myPane.CurveList[nr].Points[i].Z;
                                    Current[i] = (float)myPane.CurveList[nr].Points[i].Y;
                                }
                                else
                                {
                                    Voltages[i] = (float)myPane.CurveList[nr].Points[i].Y;
                                    Current[i] = (float)myPane.CurveList[nr].Points[i].Z;
                                }
                                
                                if (i<myPane.CurveList[nr].Points.Count - 1) Time[i] = (float)(myPane.CurveList[nr].Points[i + 1].X - myPane.CurveList[nr].Points[i].X);
                                // The config byte of segment i is the Tag of the point that ends
                                // it, parsed as a number; a missing or non-numeric tag gives 0.
                                try
                                {
                                    Config[i] = Byte.Parse((string)myPane.CurveList[nr].Points[i+1].Tag);
                                }
                                catch
                                {
                                    Config[i] = 0;
                                }
                            }
                                // For UserProp the current array is passed first; the voltage and
                                // signal modes pass the voltages first.
                                switch (device.Powersupply.TransferAs)
                                {
                                    case HMDeviceSpace.Powersupply.HMPCurveType.UserProp:
                                        device.Powersupply.TransferArbitraryCurve(Current, Voltages, Time, Config);
                                        break;
                                    case HMDeviceSpace.Powersupply.HMPCurveType.Voltage:
                                        device.Powersupply.TransferArbitraryCurve(Voltages, Current, Time, Config);
                                        break;
                                    case HMDeviceSpace.Powersupply.HMPCurveType.Signal:
                                        device.Powersupply.TransferArbitraryCurve(Voltages, Current, Time, Config);
                                        break;
                                }

                            // Returns the supply to local operation after the transfer.
                            device.Powersupply.SetLocal();
                        }
                        this.Enabled = true;
                    }
                device.Close();
                return true;
            }
            else
            {
                TStripButton_Device.ShowDropDown();
                return false;
            }
        }
        #endregion

        #region Curve states
        /// <summary>
        /// Selects curve 1: the other flags and their menu checks are cleared, the selector button
        /// copies curve 1's menu item, and the title shows curve 1's name.
        /// </summary>
        private void curve1check_Click(object sender, EventArgs e)
        {
            curve1State = true;
            curve2State = false;
            curve3State = false;
            curve4State = false;
            curve2ToolStripMenuItem3.Checked = curve2State;
            curve3ToolStripMenuItem3.Checked = curve3State;
            curve4ToolStripMenuItem3.Checked = curve4State;
            TStripButtonCurveSelect.Text = this.curve1ToolStripMenuItem3.Text;
            TStripButtonCurveSelect.BackColor = curve1ToolStripMenuItem3.BackColor;
            TStripButtonCurveSelect.ForeColor = curve1ToolStripMenuItem3.ForeColor;
            TStripButtonCurveSelect.Image = curve1ToolStripMenuItem3.Image;

            
            ChangeWindowName(0);
        }
        /// <summary>
        /// Selects curve 2 in the same way as curve1check_Click.
        /// </summary>
        private void curve2check_Click(object sender, EventArgs e)
        {
            curve1State = false;
            curve3State = false;
            curve4State = false;
            curve1ToolStripMenuItem3.Checked = curve1State;
            curve3ToolStripMenuItem3.Checked = curve3State;
            curve4ToolStripMenuItem3.Checked = curve4State;
            curve2State = true;
            TStripButtonCurveSelect.Text = this.curve2ToolStripMenuItem3.Text;
            TStripButtonCurveSelect.BackColor = curve2ToolStripMenuItem3.BackColor;
            TStripButtonCurveSelect.ForeColor = curve2ToolStripMenuItem3.ForeColor;
            TStripButtonCurveSelect.Image = curve2ToolStripMenuItem3.Image;
            ChangeWindowName(1);
        }
        /// <summary>
        /// Selects curve 3 in the same way.
        /// </summary>
        private void curve3check_Click(object sender, EventArgs e)
        {
            curve1State = false;
            curve2State = false;
            curve4State = false;
            curve1ToolStripMenuItem3.Checked = curve1State;
            curve2ToolStripMenuItem3.Checked = curve2State;
            curve4ToolStripMenuItem3.Checked = curve4State;
            curve3State = true;
            TStripButtonCurveSelect.Text = this.curve3ToolStripMenuItem3.Text;
            TStripButtonCurveSelect.BackColor = curve3ToolStripMenuItem3.BackColor;
            TStripButtonCurveSelect.ForeColor = curve3ToolStripMenuItem3.ForeColor;
            TStripButtonCurveSelect.Image = curve3ToolStripMenuItem3.Image;
            
            ChangeWindowName(2);
        }
        /// <summary>
        /// Selects curve 4 in the same way.
        /// </summary>
        private void curve4check_Click(object sender, EventArgs e)
        {
            curve1State = false;
            curve2State = false;
            curve3State = false;
            curve1ToolStripMenuItem3.Checked = curve1State;
            curve2ToolStripMenuItem3.Checked = curve2State;
            curve3ToolStripMenuItem3.Checked = curve3State;
            curve4State = true;
            TStripButtonCurveSelect.Text = this.curve4ToolStripMenuItem3.Text;
            TStripButtonCurveSelect.BackColor = curve4ToolStripMenuItem3.BackColor;
            TStripButtonCurveSelect.ForeColor = curve4ToolStripMenuItem3.ForeColor;
            TStripButtonCurveSelect.Image = curve4ToolStripMenuItem3.Image;

            
            ChangeWindowName(3);
        }


        /// <summary>
        /// A click on the main part of the split button also opens the curve list, placed at the
        /// splitter.
        /// </summary>
        private void TStripButtonCurveSelect_ButtonClick(object sender, EventArgs e)
        {
            TStripButtonCurveSelect.DropDown.Location = new Point(TStripButtonCurveSelect.SplitterBounds.Location.X, TStripButtonCurveSelect.SplitterBounds.Location.Y);
            TStripButtonCurveSelect.DropDown.Show();
        }

        #endregion
        /// <summary>
        /// Clears the selected curve.
        /// </summary>
        private void bClearCurve_Click(object sender, EventArgs e)
        {
            if (curve1State) ClearCurve(0);
            else
                if (curve2State) ClearCurve(1);
                else
                    if (curve3State) ClearCurve(2);
                    else
                        if (curve4State) ClearCurve(3);
        }

        /// <summary>
        /// Removes all points of the curve and repaints; the curve's name, color and place in the
        /// list stay.
        /// </summary>
        private void ClearCurve(byte curveNr)
        {
            if (curveNr <= 4 && curveNr >= 0) myPane.CurveList[curveNr].Clear();
            ZGraph.Refresh();
        }

        /// <summary>
        /// Toggles add-point mode for the selected curve. Entering enlarges its symbols, shows
        /// cursor values and disables the other controls. Leaving sorts the curve by X, because
        /// clicks append points at the end, restores the view and the symbol size, and re-enables
        /// the controls. If delete mode is on, the button is just unchecked again.
        /// </summary>
        private void addPointsToolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {
            if (!RemovePointMode)
            {
                if (!AddPointMode)
                {
                    if (curve1State) DrawPunkteEditMode(null, 0);
                    else
                        if (curve2State) DrawPunkteEditMode(null, 1);
                        else
                            if (curve3State) DrawPunkteEditMode(null, 2);
                            else
                                if (curve4State) DrawPunkteEditMode(null, 3);
                    ZGraph.IsShowCursorValues = true;
                    AddPointMode = addPointsToolStripMenuItem1.Checked;
                    deletePointsToolStripMenuItem1.Enabled = false;
                    Enablebuttons(false);
                   
                    
                }
                else
                {
                    // Sorting puts clicked points in ascending X order, so the durations
                    // UploadCurve computes from neighbouring X values are not negative.
                    if (curve1State) Sort(myPane.CurveList[0].Points);
                    else
                        if (curve2State) Sort(myPane.CurveList[1].Points);
                        else
                            if (curve3State) Sort(myPane.CurveList[2].Points);
                            else
                                if (curve4State) Sort(myPane.CurveList[3].Points);
                    Draw(null);
                    if (curve1State) curve1.Symbol.Size = SizeTemp;
                    else
                        if (curve2State) curve2.Symbol.Size = SizeTemp;
                        else
                            if (curve3State) curve3.Symbol.Size = SizeTemp;
                            else
                                if (curve4State) curve4.Symbol.Size = SizeTemp;
                    ZGraph.Refresh();
                    ZGraph.IsShowCursorValues = false;
                    AddPointMode = deletePointsToolStripMenuItem1.Checked;
                    deletePointsToolStripMenuItem1.Enabled = true;
                    Enablebuttons(true);

                    
                }
            }
            else addPointsToolStripMenuItem1.Checked = false;
        }

        /// <summary>
        /// Toggles delete-point mode, mirroring the add handler but without sorting, since removing
        /// points keeps their order. While it is on, ZGraph_Click removes the point under the
        /// mouse.
        /// </summary>
        private void deletePointsToolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {
            if (!AddPointMode)
            {
                if (!RemovePointMode)
                {
                    if (curve1State) DrawPunkteEditMode(null, 0);
                    else
                        if (curve2State) DrawPunkteEditMode(null, 1);
                        else
                            if (curve3State) DrawPunkteEditMode(null, 2);
                            else
                                if (curve4State) DrawPunkteEditMode(null, 3);
                    RemovePointMode = deletePointsToolStripMenuItem1.Checked;
                    addPointsToolStripMenuItem1.Enabled = false;
                    Enablebuttons(false);


                }
                else
                {
                    Draw(null);
                    if (curve1State) curve1.Symbol.Size = SizeTemp;
                    else
                        if (curve2State) curve2.Symbol.Size = SizeTemp;
                        else
                            if (curve3State) curve3.Symbol.Size = SizeTemp;
                            else
                                if (curve4State) curve4.Symbol.Size = SizeTemp;
                    ZGraph.Refresh();
                    RemovePointMode = deletePointsToolStripMenuItem1.Checked;
                    addPointsToolStripMenuItem1.Enabled = true;
                    Enablebuttons(true);

                    
                }

            }
            else deletePointsToolStripMenuItem1.Checked = false;
        }

        /// <summary>
        /// In RemovePointMode/AddPointMode kann der user keine anderen einstellungen machen.
        /// Deshalb werden allen knöpfe ausser addPoints und removePoints auf false gesetzt.
        /// </summary>
        /// <param name="state"></param>
        private void Enablebuttons(bool state)
        {            
            // The zoom, device, plug-in and settings buttons are not in this list and stay usable
            // during the edit modes.
            TStripButton_Inter.Enabled = state;
            TStripButton_Punkte.Enabled = state;
            TStripButton_Real.Enabled = state;
            TStripButtonCurveSelect.Enabled = state;
            TStripButtonAction.Enabled = state;
            TStripButton_CSV_Export.Enabled = state;
            TStripButton_CSV_Import.Enabled = state;
            TStripButton_Download.Enabled = state;
            TStripButton_Upload.Enabled = state;
            TStripButton_PointEditor.Enabled = state;
        }
         
        /// <summary>
        /// Finds the first point whose X lies within differenz times the X axis major step of x;
        /// e.g. with a major step of 10 and differenz 0.1 any point within 1 of x matches. Returns
        /// false and leaves index unchanged when none does.
        /// </summary>
        private bool PointSearchForRemove(double x, double differenz, ref int index, byte curve)
        {
            for (int i = 0; i <= myPane.CurveList[curve].Points.Count - 1; i++)
            {
                if (myPane.CurveList[curve].Points[i].X + differenz * myPane.XAxis.Scale.MajorStep >= x && myPane.CurveList[curve].Points[i].X - differenz * myPane.XAxis.Scale.MajorStep <= x)
                {
                    index = i;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Handles clicks in the edit modes on the selected curve: in add mode a left click becomes
        /// a new point at the clicked graph coordinates, in delete mode it removes ActualPoint.
        /// </summary>
        private void ZGraph_Click(object sender, EventArgs e)
        {
            byte j = 0;
            if (curve1State) j = 0;
            else
                if (curve2State) j = 1;
                else
                    if (curve3State) j = 2;
                    else
                        if (curve4State) j = 3;


            MouseEventArgs me = (MouseEventArgs)e;
            if (me != null)
            {
                if (AddPointMode && me.Button == MouseButtons.Left)
                {
                    double x, y;

                    // The mouse position is taken in form client coordinates and shifted up by the
                    // top tool strip panel's height, because the graph sits directly below that
                    // panel.
                    System.Drawing.Point ptMouseClient = PointToClient(Control.MousePosition);
                    ptMouseClient.Y = ptMouseClient.Y - toolStripContainer1.TopToolStripPanel.Height;

                    // Converts pixels to axis values; the new point is appended and is sorted into
                    // place when add mode ends.
                    myPane.ReverseTransform(ptMouseClient, out x, out y);
                    myPane.CurveList[j].AddPoint(x, y);
                    ZGraph.Refresh();
                }
                else
                    if (RemovePointMode && ActualPoint >= 0 && me.Button == MouseButtons.Left)
                    {
                        myPane.CurveList[j].RemovePoint(ActualPoint);
                        // Reset to -1 so a further click removes nothing until ActualPoint is set
                        // again.
                        ActualPoint = -1;
                        ZGraph.Refresh();
                    }
            }
        }

        /// <summary>
        /// Sortiert PointList
        /// </summary>
        /// <param name="liste"></param>
        public IPointList Sort(IPointList liste)
        {
            // Bubble sort by X in place: passes repeat until one makes no swap, and X Y, Z and Tag
            // move together. E.g. X {3, 1, 2} becomes {1, 3, 2} and then {1, 2, 3} in the first pass,
            // and the second pass finds nothing to swap. The same list object is returned.
            bool finished;
            do
            {
                
                finished = true;
                for (int i = 0; i < liste.Count - 1; i++)
                {
                    if (liste[i].X > liste[i + 1].X)
                    {
                        double tempx = liste[i].X;
                        double tempy = liste[i].Y;
                        liste[i].X = liste[i + 1].X;
                        liste[i + 1].X = tempx;
                        liste[i].Y = liste[i + 1].Y;
                        liste[i + 1].Y = tempy;
                        double tempz = liste[i].Z;
                        object temptag = liste[i].Tag;
                        liste[i].Z = liste[i + 1].Z;
                        liste[i + 1].Z = tempz;
                        liste[i].Tag = liste[i + 1].Tag;
                        liste[i + 1].Tag = temptag;
                        finished = false;
                    }
                }
            }
            while (!finished);
            return liste;
        }

        #region savecsv

        /// <summary>
        /// Exports the selected curve.
        /// </summary>
        private void TStripButton_CSV_Export_Click(object sender, EventArgs e)
        {
            if (curve1State) SaveCSV(0);
            else
                if (curve2State) SaveCSV(1);
                else
                    if (curve3State) SaveCSV(2);
                    else
                        if (curve4State) SaveCSV(3);
        }

        /// <summary>
        /// The drop-down items export a fixed curve, whatever curve is selected.
        /// </summary>
        private void curve1CSVExport_Click(object sender, EventArgs e)
        {
            SaveCSV(0);
        }

        private void curve2CSVExport_Click(object sender, EventArgs e)
        {
            SaveCSV(1);
        }

        private void curve3CSVExport_Click(object sender, EventArgs e)
        {
            SaveCSV(2);

        }

        private void curve4CSVExport_Click(object sender, EventArgs e)
        {
            SaveCSV(3);
        }

        /// <summary>
        /// Saves the curve to a CSV file the user names: a header line, which OpenCSV skips, then
        /// one 'x;y' line per point, or 'x;y;z' for curves tagged by an .hmpc import, with decimal
        /// commas, e.g. '0,5;1,25'.
        /// </summary>
        private void SaveCSV(byte nr)
        {
            SaveFileDialog DlgSaveCSV = new SaveFileDialog();
            DlgSaveCSV.Filter = "CSV Files (*.csv)|*.csv";
            DlgSaveCSV.InitialDirectory = Curve;
            DlgSaveCSV.FileName = GetNameCurve(nr);
            DlgSaveCSV.RestoreDirectory = true;

            if (DlgSaveCSV.ShowDialog() == DialogResult.OK)
            {
                bool withZ = myPane.CurveList[nr].Tag != null;
                IPointList points = myPane.CurveList[nr].Points;
                StreamWriter sw = new StreamWriter(DlgSaveCSV.FileName);
                sw.WriteLine(withZ ? "x;y;z" : "x;y");
                for (int i = 0; i < points.Count; i++)
                {
                    string line = Point2Comma(points[i].X.ToString("R", System.Globalization.CultureInfo.InvariantCulture)) + ";" + Point2Comma(points[i].Y.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
                    if (withZ) line += ";" + Point2Comma(points[i].Z.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
                    sw.WriteLine(line);
                }
                sw.Close();
            }
        }
        #endregion

        #region csv
        /// <summary>
        /// Imports into the selected curve; this handler is wired to the main part of the import
        /// split button.
        /// </summary>
        private void TStripButton_CSV_Import_ButtonClick(object sender, EventArgs e)
        {
            if (curve1State) OpenCSV(0);
            else
                if (curve2State) OpenCSV(1);
                else
                    if (curve3State) OpenCSV(2);
                    else
                        if (curve4State) OpenCSV(3);
        }

        /// <summary>
        /// The drop-down items import into a fixed curve, whatever curve is selected.
        /// </summary>
        private void curve1CSVImport_Click(object sender, EventArgs e)
        {
            OpenCSV(0);
        }

        private void curve2CSVImport_Click(object sender, EventArgs e)
        {
            OpenCSV(1);
        }

        private void curve3CSVImport_Click(object sender, EventArgs e)
        {
            OpenCSV(2);
        }

        private void curve4CSVImport_Click(object sender, EventArgs e)
        {
            OpenCSV(3);
        }
        #endregion

        
        /// <summary>
        /// On Enter, resizes the selected curve to the typed count; input that is not an integer of
        /// zero or more is ignored. Growing appends points with Y 0 spaced by the gap between the
        /// first two X values, or by 1 when the curve has fewer than three points; an empty curve
        /// starts at (0,0). Shrinking removes points from the end. The axes are rescaled afterwards.
        /// </summary>
        private void TextNumberOfPoints_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                int value;
                byte nr = 0;
                if (curve1State) nr = 0;
                else
                    if (curve2State) nr = 1;
                    else
                        if (curve3State) nr = 2;
                        else
                            if (curve4State) nr = 3;


                try 
                {
                    value = int.Parse(TextNumberOfPoints.Text); 
                }
                catch 
                {
                    return;
                }
                if (value < 0) return;

                
                if (value > myPane.CurveList[nr].Points.Count)
                {
                    double step = 1;
                    if (myPane.CurveList[nr].Points.Count > 2)
                    {
                        // E.g. first X values 0 and 0.5 give a step of 0.5, so each new point
                        // follows at the last X plus 0.5.
                        step = myPane.CurveList[nr].Points[1].X - myPane.CurveList[nr].Points[0].X;
                    }

                    while (value > myPane.CurveList[nr].Points.Count)
                    {
                        if (myPane.CurveList[nr].Points.Count != 0)
                            myPane.CurveList[nr].AddPoint(myPane.CurveList[nr].Points[myPane.CurveList[nr].Points.Count - 1].X + step, 0);
                        else myPane.CurveList[nr].AddPoint(0, 0);
                    }                    
                }
                else
                    if (value < myPane.CurveList[nr].Points.Count)
                {
                    while (value < myPane.CurveList[nr].Points.Count)
                    {
                        myPane.CurveList[nr].RemovePoint(myPane.CurveList[nr].Points.Count - 1);
                    }
                }
                ZGraph.RestoreScale(myPane);
                ZGraph.Refresh();
            }
        }

        /// <summary>
        /// Shows the current point count of the selected curve when the submenu opens.
        /// </summary>
        private void bNumberOfPoints_DropDownOpening(object sender, EventArgs e)
        {
            byte nr = 0;
            if (curve1State) nr = 0;
            else
                if (curve2State) nr = 1;
                else
                    if (curve3State) nr = 2;
                    else
                        if (curve4State) nr = 3;

            TextNumberOfPoints.Text = myPane.CurveList[nr].Points.Count.ToString();
        }

        /// <summary>
        /// When the submenu closes, the typed count is applied as on Enter (under Mono, Enter closes
        /// the submenu before the text box sees the key).
        /// </summary>
        private void bNumberOfPoints_DropDownClosed(object sender, EventArgs e)
        {
            TextNumberOfPoints_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Loads the selected curve's name into the text box when the submenu opens.
        /// </summary>
        private void bCurveName_DropDownOpening(object sender, EventArgs e)
        {
            byte nr = 0;
            if (curve1State) nr = 0;
            else
                if (curve2State) nr = 1;
                else
                    if (curve3State) nr = 2;
                    else
                        if (curve4State) nr = 3;

            TextCurveName.Text = GetNameCurve(nr);
        }

        /// <summary>
        /// When the submenu closes, the typed name is written back to the curve and the title
        /// updated.
        /// </summary>
        private void bCurveName_DropDownClosed(object sender, EventArgs e)
        {
            byte nr = 0;
            if (curve1State) nr = 0;
            else
                if (curve2State) nr = 1;
                else
                    if (curve3State) nr = 2;
                    else
                        if (curve4State) nr = 3;
            
            SetNameCurve(TextCurveName.Text, nr);
            ChangeWindowName(nr);
        }

        /// <summary>
        /// Shows or hides the selected curve according to the menu check.
        /// </summary>
        private void bShowCurve_Click(object sender, EventArgs e)
        {
            byte nr = 0;
            if (curve1State) nr = 0;
            else
                if (curve2State) nr = 1;
                else
                    if (curve3State) nr = 2;
                    else
                        if (curve4State) nr = 3;

            myPane.CurveList[nr].IsVisible = bShowCurve.Checked;
            ZGraph.Refresh();
        }

        /// <summary>
        /// Opens the action menu on a click on the main part of the button.
        /// </summary>
        private void TStripButtonAction_ButtonClick(object sender, EventArgs e)
        {
            this.TStripButtonAction.DropDown.Location = new Point(TStripButtonCurveSelect.SplitterBounds.Location.X, TStripButtonCurveSelect.SplitterBounds.Location.Y);
            this.TStripButtonAction.DropDown.Show();
        }

        /// <summary>
        /// Uploads the selected curve; the drop-down items below upload a fixed curve.
        /// </summary>
        private void TStripButton_Upload_ButtonClick(object sender, EventArgs e)
        {
            if (curve1State==true) UploadCurve(0, true);
            else
                if (curve2State == true) UploadCurve(1, true);
                else
                    if (curve3State == true) UploadCurve(2, true);
                    else
                        if (curve4State == true) UploadCurve(3, true);
        }



        private void curve1Upload_Click(object sender, EventArgs e)
        {
            UploadCurve(0, true);
        }

        private void curve2Upload_Click(object sender, EventArgs e)
        {
            UploadCurve(1, true);
        }

        private void curve3Upload_Click(object sender, EventArgs e)
        {
            UploadCurve(2, true);
        }

        private void curve4Upload_Click(object sender, EventArgs e)
        {
            UploadCurve(3, true);
        }

        /// <summary>
        /// Opens the settings dialog modally with this form and the current resource manager.
        /// </summary>
        private void bStettings_Click(object sender, EventArgs e)
        {
            SettingsForm sForm = new SettingsForm(this, rm);
            sForm.ShowDialog();            
        }

        /// <summary>
        /// With large icons the images are shown at their native size; otherwise they are scaled to
        /// fit the strip.
        /// </summary>
        private void largeIconsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.largeIconsToolStripMenuItem.Checked)
            {
                this.TStripButton_CSV_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_CSV_Import.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Device.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.bPlugIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Inter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Punkte.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Real.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Upload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Zoomfull.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_ZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_ZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

                this.TStripButtonAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.bStettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButtonAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButtonCurveSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
                this.TStripButton_Download.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;

            }
            else
            {
                this.TStripButton_CSV_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_CSV_Import.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Device.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.bPlugIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Inter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Punkte.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Real.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Upload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Zoomfull.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_ZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_ZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;

                this.TStripButtonAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.bStettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButtonAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButtonCurveSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                this.TStripButton_Download.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;

            }
        }

        


        
        /// <summary>
        /// Unlocked strips show their grips so they can be moved between panels; their placement is
        /// saved in settings.set.
        /// </summary>
        private void lockToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (!lockToolStripMenuItem.Checked)
            {
                this.TStrip.GripStyle = ToolStripGripStyle.Visible;
                this.TStripCurve.GripStyle = ToolStripGripStyle.Visible;
            }
            else
            {
                this.TStrip.GripStyle = ToolStripGripStyle.Hidden;
                this.TStripCurve.GripStyle = ToolStripGripStyle.Hidden;
            }
        }

        /// <summary>
        /// Called after the user drags a point. The curve is found by matching its color against
        /// Color1 to Color4, so two curves with the same color resolve to the lower number and an
        /// unknown color to curve 1. When horizontal dragging is allowed the curve is re-sorted,
        /// since a moved X can break the order. Returns an empty string.
        /// </summary>
        public string ZGraph_PointEditEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            
            if (ZGraph.IsEnableHEdit)
            {
                
                int nr = 0;
                if (curve.Color == Color1) nr = 0;
                else
                    if (curve.Color == Color2) nr = 1;
                    else
                        if (curve.Color == Color3) nr = 2;
                        else
                            if (curve.Color == Color4) nr = 3;
                            else nr = 0;
                Sort(myPane.CurveList[nr].Points);
            }
            ZGraph.Refresh();
            return "";
        }

        /// <summary>
        /// Cursor readout shown while add mode enables cursor values; both values use five
        /// decimals, e.g. 1.5 becomes '1.50000'.
        /// </summary>
        private string ZGraph_CursorValueEvent(ZedGraphControl sender, GraphPane pane, System.Drawing.Point mousePt)
        {
            double X;
            double Y;
            pane.ReverseTransform(mousePt, out X, out Y);

            // Display the mouse coordinates in both X and Y
            return "Value Y: " + Y.ToString("f5") + "\nValue X: " + X.ToString("f5");

        }

        /// <summary>
        /// Tooltip for the point under the mouse, e.g. 'Curve 1\nValue Y: 1.50000\nValue X: 2.00000';
        /// the point and its curve index are kept in ActualPoint and ActualCurve for delete mode
        /// and the double click.
        /// </summary>
        private string ZGraph_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            ActualPoint = iPt;
            ActualCurve = pane.CurveList.IndexOf(curve);
            return curve.Label.Text + "\nValue Y: " + curve[iPt].Y.ToString("f5") + "\nValue X: " + curve[iPt].X.ToString("f5");
        }

        /// <summary>
        /// Opens the point editor on the selected curve at point 0, closing any editor that is
        /// already open.
        /// </summary>
        private void TStripButton_PointEditor_Click(object sender, EventArgs e)
        {
            if (PointEditor != null) PointEditor.Close();
            if (curve1State)
            {
                PointEditor = new PointEditor(this, myPane.CurveList[0], 0);
                PointEditor.Show();
            }
            else
                if (curve2State)
                {
                    PointEditor = new PointEditor(this, myPane.CurveList[1], 0);
                    PointEditor.Show();
                }
                else
                    if (curve3State)
                    {
                        PointEditor = new PointEditor(this, myPane.CurveList[2], 0);
                        PointEditor.Show();
                    }
                    else
                        if (curve4State)
                        {
                            PointEditor = new PointEditor(this, myPane.CurveList[3], 0);
                            PointEditor.Show();
                        }

        }

        /// <summary>
        /// Outside the edit modes, a double click on a point of the selected curve opens it in the
        /// point editor, or moves an open editor to it; points of other curves are ignored.
        /// </summary>
        private void ZGraph_DoubleClick(object sender, EventArgs e)
        {
            if (!AddPointMode && ! RemovePointMode)
            {
                if (ActualPoint >= 0)
                {
                    byte curve = 0;
                    if (curve1State) curve = 0;
                    else
                        if (curve2State) curve = 1;
                        else
                            if (curve3State) curve = 2;
                            else
                                if (curve4State) curve = 3;
                    if (curve == ActualCurve)
                    {
                        if (PointEditor != null && PointEditor.Visible) PointEditor.RefreshLabels(ActualPoint);
                        else
                        {
                            PointEditor = new PointEditor(this, myPane.CurveList[curve], ActualPoint);
                            PointEditor.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the axes after every zoom.
        /// </summary>
        private void ZGraph_ZoomEvent(ZedGraphControl sender,ZoomState oldstate , ZoomState newstate)
        {
            ZGraph.AxisChange();
        }
        /// <summary>
        /// Accepts a dragged connection only if its data format is one of the five connection
        /// types, its name maps to a supported device type and it is not busy; every other drag
        /// gets no effect. The console line only logs the drag position.
        /// </summary>
        private void ZGraph_DragEnter(object sender, DragEventArgs e)
        {
            Console.WriteLine(e.X.ToString() + ":" + e.Y.ToString());
            int max=e.Data.GetFormats().Length-1;
            for(int i=0;i<=max;i++)
            {
                string format = e.Data.GetFormats()[i];
                if (format.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") || format.Equals("Mivomex_IO_Functions.MivomexIO_Demo") || format.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") || format.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") || format.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {
                    MivomexIO io = (MivomexIO)e.Data.GetData(format);
                    DeviceType deviceType = DeviceToEnum.ConvertStringToEnum(io.Name);
                    foreach (DeviceType t in SuppDevices)
                    {
                        if (t == deviceType && !io.IsBusy)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    if (!(e.Effect == DragDropEffects.Move)) e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// Releases the current device's busy flag, binds the dropped connection, updates the
        /// device button and brings the editor to the front.
        /// </summary>
        private void ZGraph_DragDrop(object sender, DragEventArgs e)
        {
            int max = e.Data.GetFormats().Length - 1;
            for (int i = 0; i <= max; i++)
            {
                string format = e.Data.GetFormats()[i];
                if (format.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") || format.Equals("Mivomex_IO_Functions.MivomexIO_Demo") || format.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") || format.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") || format.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {
                    if (device != null) device.IsBusy = false;
                    MivomexIO io = (MivomexIO)e.Data.GetData(format);
                    device.ChooseDevice(io);
                    RefreshDevice();
                    this.Activate();
                }
            }
        }


        #region load_method

        /// <summary>
        /// Loads a DLL and calls a public static method of the named class. A non-empty parameter
        /// array is passed as one single argument rather than spread over several; an empty one
        /// calls the method with no arguments. The result is cast to string[], and a missing class
        /// or method throws.
        /// </summary>
        private string[] LoadDllMethod(string className, string methodName, string path, object[] parameters)
        {
            Assembly MyAssembly = Assembly.LoadFile(path);
            Type MyType = MyAssembly.GetType(className);

            if (MyType != null)
            {

                MethodInfo MyMethod = MyType.GetMethod(methodName);

                if (MyMethod != null)
                {
                    if (parameters.Length >= 1)
                    {
                        object[] p = new object[1];
                        p[0] = parameters;
                        return (string[])MyMethod.Invoke(null, p);
                    }
                    else
                        return (string[])MyMethod.Invoke(null, null);
                }
            }

            throw new Exception("method/class not found");

        }
        /// <summary>
        /// Variant for an already loaded assembly: the string is passed as the single argument when
        /// it is non-empty; otherwise, or when the class or method is missing, an empty array is
        /// returned.
        /// </summary>
        private string[] LoadDllMethod(string className, string methodName, Assembly MyAssembly, string parameters)
        {
             Type MyType = MyAssembly.GetType(className);

            if (MyType != null)
            {
                MethodInfo MyMethod = MyType.GetMethod(methodName);

                if (MyMethod != null)
                {
                    if (parameters.Length >= 1)
                    {
                        object[] p = new object[1];
                        p[0] = parameters;
                        return (string[])MyMethod.Invoke(null, p);
                    }
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Runs a static filter method whose arguments come from GetParametersForFilter; the point
        /// list it gets is the curve's own list, so the filter changes the curve in place. The
        /// return value is ignored and the scale is reset afterwards. If any parameter type is
        /// unknown, nothing runs.
        /// </summary>
        private void LoadDllFilterMethod(string className, string methodName, string path, IPointList points)
        {
            Assembly MyAssembly = Assembly.LoadFile(path);
            Type MyType = MyAssembly.GetType(className);

            if (MyType != null)
            {
                MethodInfo MyMethod = MyType.GetMethod(methodName);

                if (MyMethod != null)
                {
                    ParameterInfo[] plist = MyMethod.GetParameters();
                    object[] parameters = GetParametersForFilter(plist,points);
                    if (parameters != null)
                    {
                        MyMethod.Invoke(null, parameters);
                        this.ZGraph.RestoreScale(myPane);
                    }
                }
            }
        }
        #endregion

        #region load_form
        /// <summary>
        /// Creates a plug-in form through the class's first public constructor, with arguments from
        /// GetParametersForFilter, and tracks it in PluginForms until it closes. Unknown parameter
        /// types mean no form is created.
        /// </summary>
        private void LoadDllFilterForm(string className, string methodName, string path, IPointList points)
        {
            Assembly MyAssembly = Assembly.LoadFile(path);
            Type MyType = MyAssembly.GetType(className);

            if (MyType != null)
            {
                ConstructorInfo[] CInfos = MyType.GetConstructors();
                ParameterInfo[] ctorParameters = CInfos[0].GetParameters();
                object[] InitParameters = GetParametersForFilter(ctorParameters,points);
                if (InitParameters != null)
                {
                    Form pluginForm = Activator.CreateInstance(MyType, InitParameters) as Form;
                    pluginForm.FormClosing += new FormClosingEventHandler(FormPlugIn_FormClosing);
                    this.PluginForms.Add(pluginForm);
                    pluginForm.Show();
                }            
            }
        }

        #endregion

        #region load_usercontrol
        /// <summary>
        /// Creates a plug-in control the same way and docks it in the right-hand split panel,
        /// replacing any control already there.
        /// </summary>
        private void LoadDllFilterUserControl(string className, string methodName, string path, IPointList points)
        {
            Assembly MyAssembly = Assembly.LoadFile(path);
            Type MyType = MyAssembly.GetType(className);

            if (MyType != null)
            {
                ConstructorInfo[] CInfos = MyType.GetConstructors();
                ParameterInfo[] ctorParameters = CInfos[0].GetParameters();
                object[] InitParameters = GetParametersForFilter(ctorParameters, points);
                if (InitParameters != null)
                {
                    UserControl pluginControl = Activator.CreateInstance(MyType, InitParameters) as UserControl;
                    pluginControl.Dock = DockStyle.Fill;
                    pluginControl.VisibleChanged += new EventHandler(pluginControl_VisibleChanged);
                    if (pluginControl.MinimumSize.Width != 0)
                    {
                        // Sizes the side panel to the control's minimum width plus one, e.g. a
                        // 1020-pixel container and a 299-pixel minimum give Panel2MinSize 300 and
                        // a splitter at 720. Panel1MinSize is set to the matching width first and
                        // relaxed to 100 afterwards.
                        this.splitContainer1.Panel1MinSize = this.splitContainer1.Width - (pluginControl.MinimumSize.Width+1);
                        this.splitContainer1.Panel2MinSize = pluginControl.MinimumSize.Width+1;
                        this.splitContainer1.SplitterDistance = this.splitContainer1.Width - this.splitContainer1.Panel2MinSize;
                        this.splitContainer1.Panel1MinSize = 100;
                    }
                    splitContainer1.Panel2Collapsed = false;
                    splitContainer1.Panel2.Controls.Clear();
                    splitContainer1.Panel2.Controls.Add(pluginControl);
                }
            }
        }
        /// <summary>
        /// When the plug-in control's visibility changes, the side panel collapses and every
        /// control in it is disposed and removed.
        /// </summary>
        void pluginControl_VisibleChanged(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = true;
            foreach (Control c in splitContainer1.Panel2.Controls)
            {
                c.Dispose();
            }
            splitContainer1.Panel2.Controls.Clear();
        }

        /// <summary>
        /// Keeps the side panel at its minimum width when the container resizes, e.g. width 900 and
        /// Panel2MinSize 300 put the splitter at 600; a result of 5 pixels or less is not applied.
        /// </summary>
        private void splitContainer1_Resize(object sender, EventArgs e)
        {
            int temp = this.splitContainer1.Width - this.splitContainer1.Panel2MinSize;
            if (temp > 5) this.splitContainer1.SplitterDistance = this.splitContainer1.Width - this.splitContainer1.Panel2MinSize;
        }
        #endregion

        #region GetParameters
        /// <summary>
        /// Builds plug-in arguments by parameter type name: point lists get the selected curve's
        /// points, point list arrays all four curves, a string named Language the current language,
        /// plus the graph control and the device, also for by-reference parameters whose type name
        /// ends in '&amp;'. Booleans, other strings and the editor control type stay null. Any
        /// other type logs a message and returns null, which the callers treat as 'do not run'.
        /// </summary>
        private object[] GetParametersForFilter(ParameterInfo[] parameters, IPointList points)
        {
            object[] p = new object[parameters.Length];
            foreach (ParameterInfo param in parameters)
            {
                switch (param.ParameterType.FullName)
                {
                    case "System.Boolean":
                        switch (param.Name)
                        {
                            case "Rescale": break;
                            default: break;
                        }
                        break;
                    case "ZedGraph.IPointList":
                        p[param.Position] = points;
                        break;
                    case "ZedGraph.PointPairList": p[param.Position] = points;
                        break;
                    case "ZedGraph.PointPairList[]":
                        IPointList[] t1 = new IPointList[4];
                        t1[0] = myPane.CurveList[0].Points;
                        t1[1] = myPane.CurveList[1].Points;
                        t1[2] = myPane.CurveList[2].Points;
                        t1[3] = myPane.CurveList[3].Points;
                        p[param.Position] = t1;
                        break;
                    case "ZedGraph.IPointList[]":
                        IPointList[] t2 = new IPointList[4];
                        t2[0] = myPane.CurveList[0].Points;
                        t2[1] = myPane.CurveList[1].Points;
                        t2[2] = myPane.CurveList[2].Points;
                        t2[3] = myPane.CurveList[3].Points;
                        p[param.Position] = t2;
                        break;
                    case "System.String":
                        switch (param.Name)
                        {
                            case "Language": p[param.Position] = this.Language;
                                break;
                        }
                        break;
                    case "ZedGraph.ZedGraphControl":
                        p[param.Position] = this.ZGraph;
                        break;
                    case "HMDeviceSpace.HMDevice":
                        p[param.Position] = this.device;
                        break;
                    case "HMDeviceSpace.HMDevice&":
                        p[param.Position] = this.device;
                        break;
                    case "SellaTraControlSpace.SellaTraControl": break;
                    default: System.Console.WriteLine("Error:Parameter " + param.ParameterType + " " + param.Name + " is not defined in the function GetParametersForFilter");
                        return null;
                        
                }
                
            }
            return p;
        }
        #endregion

        /// <summary>
        /// Drops a closing plug-in form from the list, which is also what lets the loop in
        /// MainForm_FormClosing end.
        /// </summary>
        private void FormPlugIn_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.PluginForms.Remove((Form)sender);
        }

        /// <summary>
        /// Opens the plug-in menu on a click on the main part of the button.
        /// </summary>
        private void bPlugIn_ButtonClick(object sender, EventArgs e)
        {
            this.bPlugIn.DropDown.Location = new Point(TStripButtonCurveSelect.SplitterBounds.Location.X, TStripButtonCurveSelect.SplitterBounds.Location.Y);
            this.bPlugIn.DropDown.Show();
        }

        /// <summary>
        /// Saves the graph as an image named after the selected curve. The format is chosen by
        /// searching the file name for 'bmp', 'gif', 'jpg' and 'png' in that order, and with no
        /// match the image is saved as BMP.
        /// </summary>
        private void kopierenAlsBildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog Dlg1 = new SaveFileDialog();
            Dlg1.InitialDirectory = Screenshots;
            Dlg1.Filter = "Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg | PNG (*.png)|*.png";
            byte nr = 0;
            if (curve1State) nr = 0;
            else
                if (curve2State) nr = 1;
                else
                    if (curve3State) nr = 2;
                    else
                        if (curve4State) nr = 3;

            Dlg1.FileName = GetNameCurve(nr);            
            Dlg1.RestoreDirectory = true;
            if (Dlg1.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Imaging.ImageFormat imageformat;

                System.Drawing.Image img = ZGraph.GetImage();
                Bitmap img1 = new Bitmap(img);
                imageformat = System.Drawing.Imaging.ImageFormat.Bmp;
                
                if (Dlg1.FileName.Contains("bmp"))
                {
                    imageformat = System.Drawing.Imaging.ImageFormat.Bmp;
                }
                else
                    if (Dlg1.FileName.Contains("gif"))
                    {
                        imageformat = System.Drawing.Imaging.ImageFormat.Gif;
                    }
                    else
                        if (Dlg1.FileName.Contains("jpg")) imageformat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        else
                            if (Dlg1.FileName.Contains("png")) imageformat = System.Drawing.Imaging.ImageFormat.Png;

                img1.Save(Dlg1.FileName, imageformat);
            }
        }

        /// <summary>
        /// Rebuilds the device menu on every opening: an add-device item first, then one item per
        /// supported device in the collection. Each item's Tag holds the connection that
        /// ChangeDevice_Click binds, and its tooltip shows the connection type and the first
        /// connection parameter.
        /// </summary>
        private void TStripButton_Device_DropDownOpening(object sender, EventArgs e)
        {

            TStripButton_Device.DropDown.Items.Clear();
            
            MivomexIOCollectionItem[] items = DevicesCollection.GetItems(SuppDevices);
            ToolStripMenuItem tsmi = new ToolStripMenuItem(rm.GetString("AddDevice"));
            tsmi.Click += TStripButton_AddDevice_ButtonClick;
            tsmi.ToolTipText = tsmi.Text;
            tsmi.ImageScaling = ToolStripItemImageScaling.None;
            tsmi.Image = Resources.add;
            TStripButton_Device.DropDown.Items.Add(tsmi);
            
            foreach (MivomexIOCollectionItem item in items)
            {
                tsmi = new ToolStripMenuItem(item.MivomexIO.Name);
                tsmi.Tag = item.MivomexIO;
                tsmi.Click += new EventHandler(ChangeDevice_Click);
                tsmi.Image = item.Image;
                tsmi.ToolTipText = item.MivomexIO.ConnectionsType.ToString() + " " + item.MivomexIO.GetParameter()[0];
                tsmi.ImageScaling = ToolStripItemImageScaling.None;
                TStripButton_Device.DropDown.Items.Add(tsmi);
                
            }
         
        }



        /// <summary>
        /// Switches to the chosen connection with a new device object, opened only while
        /// RefreshDevice reads it; the old device's busy flag is cleared first.
        /// </summary>
        private void ChangeDevice_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                device.IsBusy = false;
            }
            device = new HMDevice();
            device.ChooseDevice((MivomexIO)((ToolStripMenuItem)sender).Tag);
            device.Open();            
            RefreshDevice();
            device.Close();
        }

        /// <summary>
        /// Only when no instrument of any kind is bound does the main button start adding a device
        /// and then show the list.
        /// </summary>
        private void TStripButton_Device_ButtonClick(object sender, EventArgs e)
        {
            if (device.Oscilloscope == null && device.Powersupply == null && device.Functiongenerator == null
                && device.Spectrumanalyzer == null && device.LCRMeter == null && device.Multimeter == null)
            {
                DevicesCollection.AddNewDevice();
                TStripButton_Device.ShowDropDown();
            }
        }

        private void TStripButton_AddDevice_ButtonClick(object sender, EventArgs e)
        {
            DevicesCollection.AddNewDevice();
            TStripButton_Device.ShowDropDown();
        }


        /// <summary>
        /// Static info for the host; element 0 is the Label resource, which LoadLanguage also uses
        /// as the window title, and element 1 is the version.
        /// </summary>
        public static string[] GetInfoForExplorer(string language)
        {
            string[] s = new string[2];
            s[0] = Resources.Label;
            s[1] = MainForm.Version;
            return s;
        }

        /// <summary>
        /// Returns the comma-separated device list that LoadSettings also parses.
        /// </summary>
        public static string GetSupportedDevices(string language)
        {
            return Resources.Devices;
        }

        /// <summary>
        /// Returns the description for the given culture code, or the neutral description for any
        /// other code.
        /// </summary>
        public static string GetModulDescription(string language)
        {
            switch (language)
            {
                case "en-US": return Resources.Description_EN;
                case "de-DE": return Resources.Description_DE;
                case "es-ES": return Resources.Description_ES;
                case "fr-FR": return Resources.Description_FR;
                case "ru-RU": return Resources.Description_RU;
                default: return Resources.Description;
            }
        }

        /// <summary>
        /// Returns the 64-pixel and the 32-pixel icon, in that order.
        /// </summary>
        public static System.Drawing.Image[] GetModulImages(string language)
        {
            System.Drawing.Image[] img = new System.Drawing.Image[2];
            
            img[0] = Resources.MainIcon64;
            img[1] = Resources.MainIcon32;
            return img;
        }

        /// <summary>
        /// Shows the control's current zoom flags before the submenu opens.
        /// </summary>
        private void axisScaleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            this.xToolStripMenuItem.Checked = ZGraph.IsEnableHZoom;
            this.yToolStripMenuItem.Checked = ZGraph.IsEnableVZoom;
        }

        /// <summary>
        /// Both the x and the y item are wired to this handler, so each click copies both checks
        /// into the horizontal and vertical zoom flags.
        /// </summary>
        private void xToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZGraph.IsEnableHZoom = this.xToolStripMenuItem.Checked;
            ZGraph.IsEnableVZoom = this.yToolStripMenuItem.Checked;
        }

      
    }
}
