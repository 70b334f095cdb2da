/*
 * Lets the user save the configuration of a connected measuring instrument to a .HDS file and load
 * such a file back into it. Both constructors first call LoadFolder, which reads the settings
 * folder and language from Global.set and creates the resource manager. They then open an
 * HMDevice, work out deviceType and call RefreshControls, which enables the buttons only for a
 * type in SuppDevices. Dropping an interface object onto the form replaces the device the same
 * way. The static methods give a host the module label, version, supported devices, descriptions
 * and icons without creating a form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mivomex_IO_Functions;
using System.IO;
using HMDeviceSpace;
using System.Resources;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returned as the second element by GetInfoForExplorer.
        /// </summary>
        private const string Version = "1.0";
        /// <summary>
        /// Folder used as the initial directory of both file dialogs; it is filled from the second
        /// record of Global.set, and while empty the dialogs keep their own default folder.
        /// </summary>
        string DeviceSettings = "";
        /// <summary>
        /// Created by the constructors when it does not exist.
        /// </summary>
        string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\HMSettings\\";
        /// <summary>
        /// Folder in which LoadFolder looks for Global.set.
        /// </summary>
        string SettingsPathGlobal = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\GlobalSettings\\";
        /// <summary>
        /// Null only when the stand-alone device selection is cancelled, in which case
        /// MainForm_Load closes the form.
        /// </summary>
        HMDeviceSpace.HMDevice device;
        /// <summary>
        /// Set only by LoadLanguage; RefreshControls and the stand-alone constructor read it, so
        /// LoadFolder must run before either of them.
        /// </summary>
        ResourceManager rm;
        /// <summary>
        /// Defaults to en-US, is replaced by the fifth record of Global.set, and selects the
        /// resource set in LoadLanguage.
        /// </summary>
        String Language = "en-US";
        MivomexIOCollection interfaces;
        /// <summary>
        /// This one-entry list is replaced in both constructors by the types parsed from the
        /// Devices resource; RefreshControls and MainForm_DragEnter compare against it.
        /// </summary>
        DeviceType[] SuppDevices = new DeviceType[1] { DeviceType.RXX003 };
        /// <summary>
        /// Stays RXX003 unless a device name is converted.
        /// </summary>
        DeviceType deviceType = DeviceType.RXX003;
        /// <summary>
        /// MainForm constructor, call from (plugin) environment
        /// </summary>
        /// <param name="col">Mivomex_IO_Functions.MivomexIOCollection object</param>
        /// <param name="io">preselected Mivomex_IO_Functions.MivomexIO object</param>
        public MainForm(MivomexIOCollection col, MivomexIO io)
        {
            // Must come before LoadFolder, because LoadLanguage writes the captions of the buttons
            // created here.
            InitializeComponent();
            interfaces = col;
            SuppDevices = DeviceToEnum.ConvertStringToEnums(Properties.Resources.Devices);
            if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
            // Creates rm, which RefreshControls at the end of this constructor needs.
            LoadFolder();

            Console.WriteLine("Creating HMDervice class");
            this.device = new HMDeviceSpace.HMDevice();
            Console.WriteLine("GetConnection with device");
            // Binds the preselected interface to the new device object; Open then connects to it.
            device.ChooseDevice(io);
            device.Open();
            Console.WriteLine("Check device");
            try
            {
                // If at least one of the four function objects is missing, the type comes from the
                // device name; only when all four exist is the interface closed and the type
                // forced to RXX003. An exception here is printed and deviceType keeps its value.
                if ((device.Oscilloscope == null) || (device.Spectrumanalyzer == null) || (device.Functiongenerator == null) || (device.Multimeter == null))
                    this.deviceType = DeviceToEnum.ConvertStringToEnum(device.Name);
                else
                {
                    io.Close();
                    this.deviceType = DeviceType.RXX003;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Sets the buttons, busy flag and captions from the deviceType found above.
            RefreshControls();
        }
        /// <summary>
        /// MainForm constructor, call from (stand alone) environment
        /// </summary>
        /// <param name="col">Mivomex_IO_Functions.MivomexIOCollection object</param>
        public MainForm(MivomexIOCollection col)
        {
            interfaces = col;
            InitializeComponent();
            // Must run before the dialog setup below, which reads its texts from rm.
            LoadFolder();

            this.SuppDevices = DeviceToEnum.ConvertStringToEnums(CalraLin.Properties.Resources.Devices);
            SelectDeviceForm form = new SelectDeviceForm(col,SuppDevices);
            // Centres the selection dialog horizontally on the mouse pointer, with its top edge at
            // the pointer.
            form.Location = new Point(MousePosition.X - form.Width / 2, MousePosition.Y);
            form.Icon = Icon.FromHandle(CalraLin.Properties.Resources.MainIcon32.GetHicon());
            // The dialog title is the module label, element 0 of GetInfoForExplorer.
            form.Text = GetInfoForExplorer(Language)[0];
            form.Label_Cancel = rm.GetString("Cancel");
            form.Label_OK = rm.GetString("OK");
            form.Label_Select = rm.GetString("SelectDevice");
            form.ShowDialog();

            
            // Only a confirmed selection opens a device; the selected item carries the interface
            // to bind.
            if (form.Result == DialogResult.OK)
            { //Device is selected, create new HMDevice class
                this.device = new HMDeviceSpace.HMDevice();
                device.ChooseDevice(form.SelectedItem.MivomexIO);
                device.Open();

            }
            else
            { // No device has been chosen, cancel
                // Returns before RefreshControls; when the form is shown, MainForm_Load sees the
                // null device and closes it.
                this.device = null;
                return;
            }

            if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
            Console.WriteLine("Creating HMDervice class");
            Console.WriteLine("GetConnection with device");
            // With none of the four function objects present, or with the name "unknow",
            // deviceType keeps its default RXX003; any other name is converted.
            if ((device.Oscilloscope == null) && (device.Spectrumanalyzer == null) && (device.Functiongenerator == null) && (device.Multimeter == null))
            {
                // no device connected
            }
            else
                if (device.Name != "unknow")
                    this.deviceType = DeviceToEnum.ConvertStringToEnum(device.Name);

            RefreshControls();
        }
        /// <summary>
        /// Function to enable and disable Function-, Savebutton for Supported and unsupported devices
        /// </summary>
        private void RefreshControls()
        {
            //Checking for supported devices
            Console.WriteLine("Actual device {0}\n Supported devices are",deviceType);
            foreach (DeviceType t in SuppDevices) Console.Write("{0},",t);
            Console.Write("\n");
            // Linear search of the supported list for the current deviceType.
            bool found = false;
            foreach (DeviceType t in SuppDevices)
            {
                if (t == deviceType)
                { // the device we are connected to is in the supported list
                    found = true;
                    break;
                }
            }
            // the device we are connected to is in the supported list
            if (found)
            {
                this.bSave.Enabled = true;
                this.bLoad.Enabled = true;
                // Marks the device busy while this form can use it; MainForm_DragEnter refuses any
                // dropped interface whose IsBusy is set.
                if (device != null) device.IsBusy = true;
            }
            else // the device we are connected to is NOT in the supported list
            {
                this.bSave.Enabled = false;
                this.bLoad.Enabled = false;
                if (device != null) device.IsBusy = false;
            }
            //Mainform control refresh
            this.Text = rm.GetString("SettingsOf") + " " + deviceType.ToString();
            this.textBox1.Text = deviceType.ToString();
        }
        /// <summary>
        /// Maps the five known culture codes to their resource sets; any other value in Language
        /// falls back to English.
        /// </summary>
        private void LoadLanguage()
        {
            switch (Language)
            {
                case "en-US":
                    rm = new ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly);
                    break;
                case "de-DE":
                    rm = new ResourceManager("CalraLin.Language_de", typeof(MainForm).Assembly);
                    break;
                case "es-ES":
                    rm = new ResourceManager("CalraLin.Language_es", typeof(MainForm).Assembly);
                    break;
                case "fr-FR":
                    rm = new ResourceManager("CalraLin.Language_fr", typeof(MainForm).Assembly);
                    break;
                case "ru-RU":
                    rm = new ResourceManager("CalraLin.Language_ru", typeof(MainForm).Assembly);
                    break;
                default:
                    rm = new ResourceManager("CalraLin.Language_en", typeof(MainForm).Assembly);
                    break;
            }
            // Replaces the designer captions with the localized ones.
            this.bSave.Text = rm.GetString("Save");
            this.bLoad.Text = rm.GetString("Load");
        }

        /// <summary>
        /// Clears the busy flag and closes the connection; skipped when selection was cancelled and
        /// no device exists.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (device != null)
            {
                device.IsBusy = false;
                device.Close();
            }
        }
        private void bSave_Click(object sender, EventArgs e)
        {
            this.SaveConfig();
        }
        /// <summary>
        /// Runs when the form is first shown; with no device it closes at once, otherwise it moves
        /// the form to the mouse pointer and sets the window icon.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (device != null)
            {
                this.Location = new Point(MousePosition.X, MousePosition.Y);
                this.Icon = Icon.FromHandle(CalraLin.Properties.Resources.MainIcon32.GetHicon());
            }
            else
                this.Close();
        }
        private void bLoad_Click(object sender, EventArgs e)
        {
            this.LoadConfig();
        }
        /// <summary>
        /// Each tick raises Opacity by 0.1; once it reaches 1 it is held at 1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Opacity < 1d) Opacity += 0.1; else Opacity = 1d;
        }
        /// <summary>
        /// Reads the chosen file whole and hands the bytes to the first function object present, in
        /// the order oscilloscope, function generator, spectrum analyzer, multimeter; with none
        /// present it returns without updating the status box.
        /// </summary>
        private void LoadConfig()
        {
            OpenFileDialog of = new OpenFileDialog();
            // Starts in the folder taken from Global.set.
            of.InitialDirectory = DeviceSettings;
            of.Filter = "Mivomex Device Settings (*.HDS)|*.HDS";
            //open file dialog
            if (of.ShowDialog() == DialogResult.OK)
            {
                //configuration file stream
                FileInfo file = new FileInfo(of.FileName);
                BinaryReader reader = new BinaryReader(file.OpenRead());
                byte[] con = reader.ReadBytes((int)file.Length);
                reader.Close();
                if (device.Oscilloscope != null)
                    device.Oscilloscope.SetConfiguration(con);
                else
                    if (device.Functiongenerator != null)
                        device.Functiongenerator.SetConfiguration(con);
                    else
                        if (device.Spectrumanalyzer != null)
                            device.Spectrumanalyzer.SetConfiguration(con);
                        else
                            if (device.Multimeter != null)
                                device.Multimeter.SetConfiguration(con);
                            else return;

                // Shows only the part after the last backslash: for "C:\a\b.HDS" the last
                // backslash is at index 4, so Substring(5, 10 - 4 - 1) gives "b.HDS".
                this.textBox1.Text = rm.GetString("Loaded")+" "+of.FileName.Substring(of.FileName.LastIndexOf('\\') + 1, of.FileName.Length - of.FileName.LastIndexOf('\\') - 1);
            }
        }
        /// <summary>
        /// Asks for a file name, then reads the configuration from the first function object
        /// present, in the same order as LoadConfig, and writes it byte for byte. An empty result
        /// writes nothing and reports it in the status box.
        /// </summary>
        private void SaveConfig()
        {
            SaveFileDialog sf = new SaveFileDialog();
            // Suggests the device name with every dot removed, so "A.B1" becomes "AB1".
            sf.FileName = device.Name.Replace(".", "");
            sf.InitialDirectory = DeviceSettings;
            sf.Filter = "Mivomex Device Settings (*.HDS)|*.HDS";
            // Stays empty if no function object returns data, which leads to the
            // "RecivedDataAreEmpty" message.
            byte[] configuration = new byte[0];

            if (sf.ShowDialog() == DialogResult.OK)
            {
                if (device.Oscilloscope != null)
                    configuration = device.Oscilloscope.GetConfiguration();
                else
                    if (device.Functiongenerator != null)
                        configuration = device.Functiongenerator.GetConfiguration();
                    else
                        if (device.Spectrumanalyzer != null)
                            configuration = device.Spectrumanalyzer.GetConfiguration();
                        else
                            if (device.Multimeter != null)
                                configuration = device.Multimeter.GetConfiguration();
                            else return;

                //is data received?
                if (configuration.Length > 0)
                {
                    //check if data exist
                    if (File.Exists(sf.FileName))
                        File.Delete(sf.FileName);
                    //file still exists, can not be replaced
                    if (File.Exists(sf.FileName))
                    {
                        this.textBox1.Text = rm.GetString("FilleError");//"Error, can not create file";
                        return;
                    }
                    {
                        //create file
                        FileStream fs = new FileStream(sf.FileName, FileMode.Create);
                        // The bytes are written one at a time from the array returned by the
                        // device.
                        BinaryWriter wr = new BinaryWriter(fs);
                        //write data
                        foreach (byte b in configuration)
                            wr.Write(b);
                        //close configuration file stream
                        fs.Close();
                        wr.Close();
                        // Same file-name extraction as in LoadConfig.
                        this.textBox1.Text = rm.GetString("Saved") + " " + sf.FileName.Substring(sf.FileName.LastIndexOf('\\') + 1, sf.FileName.Length - sf.FileName.LastIndexOf('\\') - 1);
                    }
                }
                else
                {
                    //no data
                    this.textBox1.Text = rm.GetString("RecivedDataAreEmpty");
                }
            }
        }
        /// <summary>
        /// If Global.set exists it reads five serialized records in turn: the second is the
        /// settings folder and the fifth the language, while the first, third and fourth are read
        /// only to move past them. Any exception is printed and the defaults stay. LoadLanguage
        /// runs in every case, so rm is always created.
        /// </summary>
        private void LoadFolder()
        {
            try
            {
                if (File.Exists(this.SettingsPathGlobal + "Global.set"))
                {
                    Console.WriteLine("Start to load settings from Global.set");
                    Stream rw;
                    if ((rw = File.OpenRead(this.SettingsPathGlobal + "Global.set")) != null)
                    {
                        //Output Path String
                        BinaryFormatter Serializer = new BinaryFormatter();
                        // Lets only System.String through; any other type throws
                        // SerializationException, which the catch below handles.
                        Serializer.Binder = new StringOnlyBinder();
                        Serializer.Deserialize(rw);
                        DeviceSettings = (string)Serializer.Deserialize(rw);
                        Serializer.Deserialize(rw);
                        Serializer.Deserialize(rw);
                        Language = (string)Serializer.Deserialize(rw);
                        rw.Close(); //export the I/O from saved settings
                        this.Invalidate();
                    }
                    this.Refresh();
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
            // Runs outside the try, so a missing or unreadable Global.set still yields English
            // resources.
            this.LoadLanguage();
        }

        /// <summary>
        /// Restricts deserialization of the settings file to plain strings
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            /// <summary>
            /// Compares only the type name with the full name of System.String; the assembly name
            /// is ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(string).FullName) return typeof(string);
                throw new SerializationException("Unexpected type " + typeName);
            }
        }

        /// <summary>
        /// For each data format naming one of the five interface kinds, clears the busy flag of the
        /// current device, opens a new device on the dropped interface and refreshes the form.
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            for (int i = 0; i <= e.Data.GetFormats().Length - 1; i++)
            {
                String format = e.Data.GetFormats()[i];
                if (format.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_Demo") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {

                    if (device != null) device.IsBusy = false;

                    MivomexIO newMivomexIO = (MivomexIO)e.Data.GetData(format);

                    this.device = new HMDeviceSpace.HMDevice();
                    device.ChooseDevice(newMivomexIO);
                    device.Open();

                    // Tests only three function objects: if one is missing the type comes from the
                    // device name, otherwise the dropped interface is closed and the type forced
                    // to RXX003.
                    if ((device.Oscilloscope == null) || (device.Spectrumanalyzer == null) || (device.Functiongenerator == null))
                        this.deviceType = DeviceToEnum.ConvertStringToEnum(device.Name);
                    else
                    {
                        newMivomexIO.Close();
                        this.deviceType = DeviceType.RXX003;
                    }

                    this.RefreshControls();
                    // Brings the form to the front after the drop.
                    this.Activate();
                }
            }
        }
        /// <summary>
        /// Accepts a drop only for an interface whose name maps to a supported type and which is
        /// not busy; Move signals acceptance, None rejection.
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            Console.WriteLine(e.X.ToString() + ":" + e.Y.ToString());
            for (int i = 0; i <= e.Data.GetFormats().Length - 1; i++)
            {
                String format = e.Data.GetFormats()[i];
                if (format.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_Demo") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") ||
                    format.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {
                    MivomexIO io = (MivomexIO)e.Data.GetData(format);
                    DeviceType newDevice = DeviceToEnum.ConvertStringToEnum(io.Name);
                    foreach (DeviceType t in SuppDevices)
                    {
                        if ((t == newDevice) && !io.IsBusy)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    // Once a matching format has set Move, later formats keep it; otherwise the
                    // effect is set to None.
                    if (e.Effect != DragDropEffects.Move) e.Effect = DragDropEffects.None;
                }
            }
        }
        /// <summary>
        /// Interface to HM-Explorer
        /// </summary>
        /// <returns>HM-Explorer label and version string in string[]</returns>
        public static string[] GetInfoForExplorer(string language)
        {
            // Returns the module label and Version, the same pair for any language code.
            string[] info = new string[] { CalraLin.Properties.Resources.Label, MainForm.Version };
            return info;
        }
        /// <summary>
        /// Get supported devices list
        /// </summary>
        /// <returns>string with supported devices</returns>
        public static string GetSupportedDevices(string language)
        {
            // The same comma-separated Devices resource that the constructors parse into
            // SuppDevices.
            return CalraLin.Properties.Resources.Devices;
        }
        /// <summary>
        /// Get module description
        /// </summary>
        /// <param name="language">language code, e.g. en-US</param>
        /// <returns>module description in the given language</returns>
        public static string GetModulDescription(string language)
        {
            // Codes other than the five listed get the neutral Description resource.
            switch (language)
            {
                case "en-US":
                    return CalraLin.Properties.Resources.Description_EN;
                case "de-DE":
                    return CalraLin.Properties.Resources.Description_DE;
                case "es-ES":
                    return CalraLin.Properties.Resources.Description_ES;
                case "fr-FR":
                    return CalraLin.Properties.Resources.Description_FR;
                case "ru-RU":
                    return CalraLin.Properties.Resources.Description_RU;
                default:
                    return CalraLin.Properties.Resources.Description;
            }
        }
        /// <summary>
        /// Get module images bitmaps
        /// </summary>
        /// <param name="language">language code, e.g. en-US</param>
        /// <returns>64 and 32 pixel module images</returns>
        public static Image[] GetModulImages(string language)
        {
            // Element 0 is MainIcon64 and element 1 is MainIcon32.
            Image[] img = new Image[2];
            img[0] = CalraLin.Properties.Resources.MainIcon64;
            img[1] = CalraLin.Properties.Resources.MainIcon32;
            return img;
        }
    }
}
