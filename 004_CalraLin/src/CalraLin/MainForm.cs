/*
 * Lists the screen images (.bmp, .gif, .png) found in a configured folder, previews the selected
 * one, and fetches a new screen image from a connected instrument into that folder. Construction
 * reads the global settings, which give the folder and the language, sets localized texts, fills
 * the list with placeholder icons and starts bgLoadImages to swap in real thumbnails; the Load
 * event then restores window geometry and view. A download runs TakePicture, then
 * StartTakePicture, then bgDonloadImage: the worker sends text commands, collects a '#'-prefixed
 * data block into BUFFER, strips the header and writes the file, and the completion handler adds
 * it to the list. BUFFER, CountOfBytes and CountOfBytesOffset are shared by the worker and its
 * progress handler, and closing is deferred through CloseForm while thumbnails are still loading.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Mivomex_IO_Functions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returned with the resource label by GetInfoForExplorer.
        /// </summary>
        private const string Version = "1.0";
        /// <summary>
        /// Shell file-operation code and flags used only by MoveToBin: FO_DELETE deletes,
        /// FOF_ALLOWUNDO routes the delete to the Recycle Bin, and FOF_NOCONFIRMATION suppresses
        /// the shell's confirmation prompt.
        /// </summary>
        private const int FO_DELETE = 3;
        private const int FOF_ALLOWUNDO = 0x40;
        private const int FOF_NOCONFIRMATION = 0x0010;

        /// <summary>
        /// Win32 shell call that performs the delete in MoveToBin; CharSet.Auto makes the string
        /// fields marshal as Unicode on current Windows.
        /// </summary>
        [DllImport("shell32.dll", CharSet=CharSet.Auto)]
        static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

        /// <summary>
        /// Managed mirror of the native SHFILEOPSTRUCT, so field order and types must stay exactly
        /// as they are for the marshaller to lay the struct out the way shell32 reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)]
            public int wFunc;
            /// <summary>
            /// pFrom must end in two null characters, because the shell reads it as a list of paths
            /// ended by an empty entry; MoveToBin appends them.
            /// </summary>
            public string pFrom;
            public string pTo;
            public short fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        /// <summary>
        /// Restricts BinaryFormatter, when it reads the settings files, to the few types those
        /// files hold; any other type name in the stream makes deserialization throw, which both
        /// settings loaders catch.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Global.set holds only strings; the local file holds Size, Point, FormWindowState, an
            /// int splitter distance and a View.
            /// </summary>
            private static readonly Type[] Allowed = { typeof(string), typeof(int), typeof(Size), typeof(Point), typeof(FormWindowState), typeof(View) };

            /// <summary>
            /// Matches on the full type name only and ignores the assembly name, so a stream that
            /// names System.String from any assembly still binds to typeof(string).
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in Allowed)
                {
                    if (t.FullName == typeName) return t;
                }
                throw new SerializationException("Unexpected type in settings: " + typeName);
            }
        }

        /// <summary>
        /// Per-module settings folder under the roaming ApplicationData folder; it ends in a
        /// backslash so the file name can be appended directly.
        /// </summary>
        private string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\HMScreenshot\";
        /// <summary>
        /// Shared folder read by LoadGlobalSettings for Global.set.
        /// </summary>
        private string SettingsPathGlobal = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Hameg Instruments\GlobalSettings\";
        /// <summary>
        /// Set by LoadLanguage; every localized string shown afterwards, including dialog labels
        /// and status texts, is looked up through it.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Device connection used for downloads; it stays null until a constructor, the device
        /// selection dialog in TakePicture, or a drop onto the form supplies one.
        /// </summary>
        private MivomexIO IO;
        /// <summary>
        /// Passed to SelectDeviceForm so the user can pick a device when IO is null.
        /// </summary>
        private MivomexIOCollection Collection;
        /// <summary>
        /// Folder holding the images, replaced by the first string in Global.set; file names are
        /// concatenated straight onto it, so it needs a trailing separator.
        /// </summary>
        private string Screenshots = @"\";
        /// <summary>
        /// Culture code read from Global.set; LoadLanguage maps it to a resource set, falling back
        /// to English.
        /// </summary>
        private string Language = "en-US";

        /// <summary>
        /// Switches the list between large icons and the single-column details view and recomputes
        /// the splitter minimums and the form's minimum size to suit; the getter just reports the
        /// list's current View.
        /// </summary>
        private View PicView
        {
            get { return picView.View; }
            set
            {
                switch (value)
                {
                    case View.LargeIcon:
                        picView.View = View.LargeIcon;
                        splitContainer1.Panel1MinSize = 165;
                        splitContainer1.Panel2MinSize = 280+100;
                        break;
                    case View.Details:
                        picView.View = View.Details;
                        // A width of -2 makes the ListView auto-size the column; reading Width
                        // back then gives real pixels, which become the left panel minimum but
                        // never more than 270.
                        cName.Width = -2;
                        if (cName.Width < 270)
                            splitContainer1.Panel1MinSize = cName.Width;
                        else
                            splitContainer1.Panel1MinSize = 270;
                        splitContainer1.Panel2MinSize = 280+100;
                        break;
                }
                // Minimum width is both panel minimums plus the splitter and 10 pixels; with large
                // icons and the designer's 5-pixel splitter that is 165 + 380 + 5 + 10 = 560, and
                // the minimum height is fixed at 350.
                this.MinimumSize = new Size((splitContainer1.Panel1MinSize + splitContainer1.Panel2MinSize + splitContainer1.SplitterWidth + 10), 350);
            }
        }

        /// <summary>
        /// Base name of the next saved image without extension; taken from textFilename when a
        /// download starts and possibly shortened or given a time suffix by the worker.
        /// </summary>
        private string FileName = "first";
        /// <summary>
        /// Extension for the next saved image, kept in step with the radio buttons by
        /// radioFormat_CheckedChanged.
        /// </summary>
        private string FileFormat = ".bmp";
        /// <summary>
        /// Full path written by the last download; the completion handler checks it exists before
        /// adding it to the list.
        /// </summary>
        private string FullName = "";
        
        /// <summary>
        /// Captured by picView_BeforeLabelEdit; AfterLabelEdit appends oldFileFormat when the typed
        /// name lacks it.
        /// </summary>
        private string oldFileName = "";
        private string oldFileFormat = "";

        /// <summary>
        /// CountOfBytes is the image length read from the block header; CountOfBytesOffset is the
        /// header position used with it to decide when enough bytes have arrived and to size the
        /// progress bar.
        /// </summary>
        private int CountOfBytes = 0;
        private int CountOfBytesOffset = 0;

        /// <summary>
        /// Set by the worker only after the file is written, and read and reset by the completion
        /// handler.
        /// </summary>
        private bool DownloadIsOK = false;
        /// <summary>
        /// Mirror the radio buttons so the worker thread can choose the format command without
        /// touching controls.
        /// </summary>
        private bool IsBMP = true;
        private bool IsGIF = false;
        private bool IsPNG = false;
        /// <summary>
        /// Set when the user closes the form while thumbnails still load; the load worker's
        /// completion handler then closes the form itself.
        /// </summary>
        private bool CloseForm = false;

        /// <summary>
        /// Instrument type of the current connection, recomputed from the IO name or the selected
        /// item; RefreshControls tests it against the lists below.
        /// </summary>
        private DeviceType Device = DeviceType.HMO1022;

        /// <summary>
        /// Replaced in InitModul by the list parsed from the Devices resource; it gates the format
        /// controls, drop acceptance and the devices offered in the selection dialog.
        /// </summary>
        DeviceType[] SuppDevices = new DeviceType []{ 
            DeviceType.HMO1022
        };
        /// <summary>
        /// Devices for which the GIF option is enabled; membership is a linear search, so a
        /// repeated entry does no harm.
        /// </summary>
        DeviceType[] DevicesWithGIF = new DeviceType[] { 
            DeviceType.HMO1022,
            DeviceType.HMO722,
            DeviceType.HMO424,
            DeviceType.HMO1024,
            DeviceType.HMO524,
            DeviceType.HMO624,
            DeviceType.HCO3522,
            DeviceType.HMO1524,
            DeviceType.HMO1024BW,
            DeviceType.HMO1002,
            DeviceType.HMO504,
            DeviceType.HMO604,
            DeviceType.HMO1004,
            DeviceType.HMP2020,
            DeviceType.HMP2020B,
            DeviceType.HMP2020BB,
            DeviceType.HMP4030,
            DeviceType.HMP4030B,
            DeviceType.HMP4030BB,
            DeviceType.HMP4040,
            DeviceType.HMP4040B,
            DeviceType.HMP4040BB,
            DeviceType.HMS1010,
            DeviceType.HMS2025,
            DeviceType.HMS3034,
            DeviceType.HMS3010,
            DeviceType.HMS4010,
            DeviceType.HMO3522,
            DeviceType.HMO424
        };

        /// <summary>
        /// Devices for which the PNG option is enabled.
        /// </summary>
        private DeviceType[] DevicesWithPNG = new DeviceType[]{ 
            DeviceType.HMO1022,
            DeviceType.HMO722,
            DeviceType.HMO424,
            DeviceType.HMO1024,
            DeviceType.HMO524,
            DeviceType.HMO624,
            DeviceType.HCO3522,
            DeviceType.HMO1524,
            DeviceType.HMO1024BW,
            DeviceType.HMO1002,
            DeviceType.HMO504,
            DeviceType.HMO604,
            DeviceType.HMO1004,
            DeviceType.HMP2020,
            DeviceType.HMP2020B,
            DeviceType.HMP2020BB,
            DeviceType.HMP4030,
            DeviceType.HMP4030B,
            DeviceType.HMP4030BB,
            DeviceType.HMP4040,
            DeviceType.HMP4040B,
            DeviceType.HMP4040BB,
            DeviceType.HMS1010,
            DeviceType.HMS2025,
            DeviceType.HMS3034,
            DeviceType.HMS3010,
            DeviceType.HMS4010,
            DeviceType.HMO3522,
            DeviceType.HMO424,
            DeviceType.HMO1508,
            DeviceType.HMO1008
        };

        /// <summary>
        /// Files listed by ReLoadFolder in bmp, gif, png order; bgLoadImages walks it by index and
        /// reports that index as progress.
        /// </summary>
        private List<FileInfo> bgFiles = new List<FileInfo>();
        /// <summary>
        /// Raw bytes received from the device; filled and emptied by the download worker, while the
        /// progress handler reads its Count.
        /// </summary>
        private List<byte> BUFFER = new List<byte>();

        /// <summary>
        /// Opens without a connection; Device keeps its field default, so the format controls
        /// reflect that type and the first download asks for a device.
        /// </summary>
        public MainForm()
        {
            // Controls must exist before InitModul, which fills the list and sets texts;
            // RefreshControls runs last so it sees the final IO and Device.
            InitializeComponent();
            InitModul();
            RefreshControls();
        }

        /// <summary>
        /// Opens bound to a given connection; the device type comes from the connection's name.
        /// </summary>
        public MainForm(MivomexIO io)
        {
            InitializeComponent();
            InitModul();
            IO = io;
            this.Device = DeviceToEnum.ConvertStringToEnum(io.Name);
            RefreshControls();
        }

        /// <summary>
        /// Opens bound to a connection and also keeps the collection for later device selection.
        /// </summary>
        public MainForm(MivomexIO io, MivomexIOCollection col)
        {
            InitializeComponent();
            InitModul();
            Collection = col;
            IO = io;
            this.Device = DeviceToEnum.ConvertStringToEnum(io.Name);
            RefreshControls();
        }

        /// <summary>
        /// Opens with only a collection, so IO stays null and the first download opens the
        /// selection dialog listing supported devices.
        /// </summary>
        public MainForm(MivomexIOCollection col )
        {
            InitializeComponent();
            InitModul();
            Collection = col;
            RefreshControls();
        }

        /// <summary>
        /// Order matters: the global settings provide Language and Screenshots, which LoadLanguage
        /// and ReLoadFolder then use.
        /// </summary>
        private void InitModul()
        {
            SuppDevices = DeviceToEnum.ConvertStringToEnums(CalraLin.Properties.Resources.Devices);
            LoadGlobalSettings();
            LoadLanguage();
            ReLoadFolder();
            // Lays out the preview control around the designer's background icon before any file
            // is selected.
            ResizePic();
            pic.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Enables the format options the current device supports, checks a default, marks the
        /// connection busy and proposes the device name as file name; for an unsupported device all
        /// three options are disabled.
        /// </summary>
        private void RefreshControls()
        {
            bool isSupported = false;
            foreach (DeviceType dt in SuppDevices)
            {
                if (dt == Device)
                {
                    isSupported = true;
                    break;
                }
            }

            if (isSupported)
            {
                // IsBusy claims the connection for this form; it is released on closing or when
                // another connection is dropped in.
                if (IO!=null) IO.IsBusy =true;
                radioBMP.Enabled = true;
                radioPNG.Enabled = false;
                radioGIF.Enabled = false;

                // PNG is checked first and GIF afterwards, so a device in both lists ends with GIF
                // checked; each Checked change fires radioFormat_CheckedChanged, which updates
                // IsBMP/IsGIF/IsPNG and FileFormat.
                foreach (DeviceType dt in DevicesWithPNG)
                {
                    if (dt == Device)
                    {
                        radioPNG.Checked = true;
                        radioPNG.Enabled = true;
                        break;
                    }
                }

                foreach (DeviceType dt in DevicesWithGIF)
                {
                    if (dt == Device)
                    {
                        radioGIF.Checked = true;
                        radioGIF.Enabled = true;
                        break;
                    }
                }

                // Assigning the text fires textFilename_TextChanged, which replaces characters not
                // allowed in file names.
                if (IO != null) textFilename.Text = IO.Name;
            }
            else
            {
                // Only the format options are disabled here; bDownload stays enabled.
                radioBMP.Enabled = false;
                radioGIF.Enabled = false;
                radioPNG.Enabled = false;
            }
        }

        /// <summary>
        /// Reads five strings from Global.set in a fixed order and keeps only the first (image
        /// folder) and the fifth (language); the middle three are read just to move the stream on.
        /// A missing file keeps the defaults, and on failure the exception text goes to the console
        /// while values already read stay assigned.
        /// </summary>
        private void LoadGlobalSettings()
        {
            try
            {
                if (File.Exists(SettingsPathGlobal + @"Global.set"))
                {
                    Stream stream = File.OpenRead(SettingsPathGlobal + @"Global.set");
                    if (stream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new SettingsBinder();

                        Screenshots = (string)formatter.Deserialize(stream);
                        string c = (string)formatter.Deserialize(stream);
                        string a = (string)formatter.Deserialize(stream);
                        string b = (string)formatter.Deserialize(stream);
                        Language = (string)formatter.Deserialize(stream);

                        stream.Close();
                        Invalidate();
                    }
                    Refresh();
                }

            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
        }

        /// <summary>
        /// Restores size, location, splitter distance and view from the local file, reading the
        /// five values in the order SaveLocalSettings writes them; the stored window state is read
        /// only to advance the stream. Called from MainForm_Load.
        /// </summary>
        private void LoadLocalSettings()
        {
            try
            {
                if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
                if (File.Exists(SettingsPath+"HMScreenshot.set"))
                {
                    Stream stream = File.OpenRead(SettingsPath + @"HMScreenshot.set");
                    if (stream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new SettingsBinder();
                        this.Size=(Size)formatter.Deserialize(stream);
                        this.Location = (Point)formatter.Deserialize(stream);
                        FormWindowState windowState = (FormWindowState)formatter.Deserialize(stream);
                        splitContainer1.SplitterDistance = (int)formatter.Deserialize(stream);
                        // Sets the list view directly, not through PicView; MainForm_Load
                        // afterwards reassigns PicView so the minimum sizes match the restored
                        // view.
                        picView.View = (View)formatter.Deserialize(stream);
                        stream.Close();
                        Invalidate();
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
                // Any read failure, including a type refused by SettingsBinder, resets to a
                // 500x400 window and large icons.
                this.Size = new Size(500, 400);
                if (this.Parent != null) this.Location = this.Parent.Location;
                picView.View = View.LargeIcon;
            }
        }

        /// <summary>
        /// Writes size, location, window state, splitter distance and view in the exact order
        /// LoadLocalSettings reads them; called on every FormClosing, including cancelled ones.
        /// </summary>
        private void SaveLocalSettings()
        {
            try
            {
                Directory.CreateDirectory(SettingsPath);
                if (!File.Exists(SettingsPath + @"HMScreenshot.set")) File.Create(SettingsPath + @"\HMScreenshot.set").Close();
                if (File.Exists(SettingsPath + @"\HMScreenshot.set"))
                {
                    Stream stream = File.Open(SettingsPath + @"\HMScreenshot.set", FileMode.OpenOrCreate);
                    if (stream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, this.Size);
                        formatter.Serialize(stream, this.Location);
                        formatter.Serialize(stream, this.WindowState);
                        formatter.Serialize(stream, splitContainer1.SplitterDistance);
                        formatter.Serialize(stream, picView.View);
                        stream.Close();
                        Invalidate();
                    }
                    Refresh();
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }
        }

        /// <summary>
        /// Picks the resource set for the current culture code, with English for unknown codes, and
        /// applies its strings to every static label and menu item; failures are written through
        /// the external exception reporter into an Errors folder under ApplicationData.
        /// </summary>
        private void LoadLanguage()
        {
            try
            {
                switch (this.Language)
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
                lFileName.Text= rm.GetString("Name");
                radioBMP.Text= rm.GetString("asBMP");
                radioGIF.Text= rm.GetString("asGIF");
                radioPNG.Text = rm.GetString("asPNG");
                bDownload.Text= rm.GetString("Download");
                gDownload.Text= rm.GetString("GroupName"); 
                copyToClipboardAsImageToolStripMenuItem.Text = rm.GetString("SaveToCliboardAsImage");
                CopyAsFile.Text= rm.GetString("SaveToCliboardAsFile");
                refreshImagesToolStripMenuItem.Text= rm.GetString("Refresh");
                deleteToolStripMenuItem.Text= rm.GetString("Delete");
                renameToolStripMenuItem.Text= rm.GetString("Rename");
                viewToolStripMenuItem.Text= rm.GetString("View");
                largeToolStripMenuItem.Text= rm.GetString("LargeIcons");
                smallToolStripMenuItem.Text= rm.GetString("SmallIcons");
            }
            catch (Exception Error)
            {
                HMExplorer.HMExceptionCreator.Create(Error, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\GlobalSettings\\Errors");
            }
        }

        /// <summary>
        /// Abort callback required by Image.GetThumbnailImage; returning false means thumbnail
        /// creation is never aborted.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Rebuilds the list from the top level of the image folder: every file gets a placeholder
        /// icon under its own name as key in both image lists and a list item whose key, text and
        /// image key are that name, then bgLoadImages replaces the placeholders. If the folder does
        /// not exist the list is left empty and no loading starts.
        /// </summary>
        private void ReLoadFolder()
        {
            bgFiles.Clear();
            picView.Items.Clear();
            SmallIcons.Images.Clear();
            LargeIcons.Images.Clear();
            
            if (Directory.Exists( Screenshots))
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo( Screenshots);
                    // Bitmaps are inserted at the top, so they appear in reverse of the order
                    // GetFiles returns; GIF and PNG files are appended after them.
                    FileInfo[] file = dir.GetFiles("*.bmp",SearchOption.TopDirectoryOnly);
                    bgFiles.AddRange(file);
                    foreach (FileInfo f in file)
                    {
                        try
                        {
                            LargeIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            SmallIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            picView.Items.Insert(0, f.Name, f.Name, f.Name);
                            picView.Items[0].ToolTipText = f.Name;
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine(e.Message + ":" + f.FullName);
                        }
                    }

                    file = dir.GetFiles("*.gif", SearchOption.TopDirectoryOnly);
                    bgFiles.AddRange(file);
                    foreach (FileInfo f in file)
                    {
                        try
                        {
                            LargeIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            SmallIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            picView.Items.Add(f.Name, f.Name, f.Name);
                            picView.Items[picView.Items.Count - 1].ToolTipText = f.Name;
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine(e.Message + ":" + f.FullName);
                        }
                    }

                    file = dir.GetFiles("*.png", SearchOption.TopDirectoryOnly);
                    bgFiles.AddRange(file);
                    foreach(FileInfo f in file)
                    {
                        try
                        {
                            LargeIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            SmallIcons.Images.Add(f.Name, CalraLin.Properties.Resources.MainIcon64);
                            picView.Items.Add(f.Name, f.Name, f.Name);
                            picView.Items[picView.Items.Count - 1].ToolTipText = f.Name;
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine(e.Message + ":" + f.FullName);
                        }

                    }

                    // The progress bar counts files, matching the index the load worker reports.
                    toolStripProgressBar2.Maximum = bgFiles.Count;
                    // RunWorkerAsync throws if the worker is still running, so callers must check
                    // IsBusy; the refresh menu does.
                    bgLoadImages.RunWorkerAsync();
                }
                catch (Exception Error)
                {
                    HMExplorer.HMExceptionCreator.Create(Error, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Mivomex Instruments\\GlobalSettings\\Errors");
                }
            }
        }

        /// <summary>
        /// Builds a Size x Size thumbnail drawn onto the Transporent_64 resource image, keeping the
        /// source's aspect ratio; undecodable files fall back to the 64-pixel main icon. The
        /// FileStream is opened outside the try, so a file that cannot be opened throws to the
        /// caller. Example: a 640x480 image at Size 64 has aspect 1.333, becomes 64x48 and is drawn
        /// at y = (64 - 48) / 2 = 8.
        /// </summary>
        private Image GetThumbnailImageFromFile(string file, int Size)
        {
            Image.GetThumbnailImageAbort callB = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            Image myThumbnail;
            FileStream fs1 = new FileStream(file,FileMode.Open, FileAccess.Read);
            try
            {
                // The decoded image is cloned so the copy does not depend on the stream, which is
                // closed at the end.
                myThumbnail = (Image)Image.FromStream(fs1).Clone();
            }
            catch
            {
                myThumbnail = (Image)CalraLin.Properties.Resources.MainIcon64.Clone();
            }
            double aspect = (double)myThumbnail.Width / myThumbnail.Height;
            Image Pic = CalraLin.Properties.Resources.Transporent_64;
            Graphics g1 = Graphics.FromImage(Pic);

            if (aspect > 1)
            {
                myThumbnail = myThumbnail.GetThumbnailImage(Size, (int)(Size / aspect), callB, IntPtr.Zero);
                g1.DrawImage(myThumbnail, 0, (Size - myThumbnail.Height) / 2, Size, (int)(Size / aspect));
            }
            else if (aspect < 1)
            {
                // Portrait case: a 480x640 image at Size 64 becomes 48x64 and, since the height
                // equals Size, is drawn at x 0, y 0, so it sits at the left edge.
                myThumbnail = myThumbnail.GetThumbnailImage((int)(Size * aspect), Size, callB, IntPtr.Zero);
                g1.DrawImage(myThumbnail, 0, (Size - myThumbnail.Height) / 2, (int)(Size * aspect), Size);
            }
            else
            {
                myThumbnail = myThumbnail.GetThumbnailImage(Size, Size, callB, IntPtr.Zero);
                g1.DrawImage(myThumbnail, 0, 0, Size, Size);
            }

            g1.Save();
            myThumbnail.Dispose();
            fs1.Close();
            return Pic;
        }

        /// <summary>
        /// Adds a freshly downloaded file: the name is the part after the last backslash, both
        /// thumbnails are added under that name, and only if both image lists now hold the key is a
        /// list item appended and focused.
        /// </summary>
        private void LoadOneFile(string file)
        {
            string name = file.Remove(0, file.LastIndexOf('\\') + 1);
            Image LargeImage = GetThumbnailImageFromFile(file, 0x40);
            Image SmallImage = GetThumbnailImageFromFile(file, 32);

            LargeIcons.Images.Add(name, LargeImage);
            SmallIcons.Images.Add(name, SmallImage);
            if (LargeIcons.Images.ContainsKey(name) && SmallIcons.Images.ContainsKey(name))
            {
                picView.SelectedIndices.Clear();
                picView.Items.Add(name, name, name);
                picView.Focus();
                picView.FocusedItem = picView.Items[name];
            }
        }

        /// <summary>
        /// Custom painting: selected items get a maroon fill, others a horizontal orange-to-maroon
        /// gradient, and the large image is drawn at the item position whatever the view; text is
        /// drawn except in Details view.
        /// </summary>
        private void picView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(Brushes.Maroon, e.Bounds);
                e.Graphics.DrawImage(e.Item.ListView.LargeImageList.Images[e.Item.ImageKey], e.Item.Position.X, e.Item.Position.Y);
                e.DrawFocusRectangle();
            }
            else
            {
                using (LinearGradientBrush backGroundBrush = new LinearGradientBrush(e.Bounds, Color.Orange, Color.Maroon, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(backGroundBrush, e.Bounds);
                    e.Graphics.DrawImage(e.Item.ListView.LargeImageList.Images[e.Item.ImageKey], e.Item.Position.X, e.Item.Position.Y);
                }
            }
            if (!(picView.View == View.Details))
                e.DrawText();
        }

        /// <summary>
        /// Loads the selected file into the preview; the decoded image is copied into a new Bitmap
        /// so the stream can be closed, since an Image created from a stream needs that stream for
        /// its lifetime. Any failure shows the main icon, and assigning BackgroundImage triggers
        /// ResizePic through pic_BackgroundImageChanged.
        /// </summary>
        private void picView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (picView.SelectedItems.Count > 0)
            {
                Image p;
                try
                {
                    FileStream fs1 = new FileStream(Screenshots + picView.SelectedItems[0].Text, FileMode.Open);
                    try
                    {
                        using (Image i = Image.FromStream(fs1)) p = new Bitmap(i);
                    }
                    catch 
                    { p = CalraLin.Properties.Resources.MainIcon64; }
                    fs1.Close();
                }
                catch
                {

                    p = CalraLin.Properties.Resources.MainIcon64;
                }
                pic.BackgroundImage = p;
            }
        }

        private void bDownload_Click(object sender, EventArgs e)
        {
            TakePicture();
        }

        /// <summary>
        /// Uses the current connection if there is one; otherwise shows a localized selection
        /// dialog filtered to supported devices, and on OK adopts the chosen connection and its
        /// instrument type, refreshes the format controls and starts the download. Cancelling
        /// leaves IO null and does nothing.
        /// </summary>
        private void TakePicture()
        {
            if (IO != null)
            {
                StartTakePicture();
            }
            else if (IO == null)
            {
                SelectDeviceForm f = new SelectDeviceForm(Collection, SuppDevices);
                f.StartPosition = FormStartPosition.CenterParent;
                f.Text = rm.GetString("NoDeviceIsSelected");
                f.Label_Cancel = rm.GetString("Cancel");
                f.Label_OK = rm.GetString("OK");
                f.Label_Select = rm.GetString("SelectDevice");
                f.ShowDialog();
                if (f.Result == DialogResult.OK)
                {
                    IO = f.SelectedItem.MivomexIO;
                    this.Device = IO.Instrument;
                    this.RefreshControls();

                    StartTakePicture();
                }
                else
                {
                }
                f.Dispose();
            }
        }

        /// <summary>
        /// Starts only when the download worker is idle, the port is not already open and a file
        /// name is entered; otherwise, or if Open fails, nothing happens. The inputs stay disabled
        /// until bgDonloadImage_RunWorkerCompleted re-enables them.
        /// </summary>
        private void StartTakePicture()
        {
            if (!bgDonloadImage.IsBusy && !IO.IsOpen() && textFilename.Text != "")
            {
                BUFFER.Clear();


                IO.Open();

                if (IO.IsOpen())
                {
                    FileName = textFilename.Text;
                    DownloadIsOK = false;
                    bDownload.Enabled = false;
                    radioBMP.Enabled = false;
                    radioGIF.Enabled = false;
                    radioPNG.Enabled = false;
                    textFilename.Enabled = false;
                    bgDonloadImage.RunWorkerAsync();
                }
            }

        }

        /// <summary>
        /// Polls up to 21 times, sleeping 50 + Delay/2 ms before each check, and returns as soon as
        /// the accumulated text holds a newline; otherwise returns an empty string. With Delay 100
        /// each wait is 100 ms, so an unanswered query costs about 2.1 s.
        /// </summary>
        protected string Read_From_Device(MivomexIO IO)
        {
            string buffer = "";
            for (int c = 0; c <= 20; c++)
            {
                Thread.Sleep(50 + IO.Delay / 2);
                if (IO.BytesToRead() > 0)
                {
                    buffer += IO.ReadExisting();
                    if (buffer.Contains("\n")) return buffer;
                }
            }
            return "";
        }

        /// <summary>
        /// Parses the block header at the first '#' (byte 35): the next byte is an ASCII digit
        /// giving how many length digits follow, and those digits are the image size. Example: a
        /// buffer starting with "#41234" gives digits 4, strCount "1234", CountOfBytes 1234, and
        /// index ending at 5, so CountOfBytesOffset is 4.
        /// </summary>
        private void ReadBlockHeader()
        {
            int index = this.BUFFER.IndexOf(35);
            byte digits = this.BUFFER[++index];
            digits -= 48;
            string strCount = "";
            for (int x = 0; x < digits; x++)
            {
                strCount += ((char)this.BUFFER[++index]);
            }
            try
            {
                System.Console.WriteLine(strCount);
                this.CountOfBytes = Convert.ToInt32(strCount);
                this.CountOfBytesOffset = index - 1;
            }
            catch
            {
                // A non-numeric length leaves CountOfBytes 0 and CountOfBytesOffset unchanged.
                this.CountOfBytes = 0;
                System.Console.WriteLine("Con not convert" + strCount);
            }
        }

        /// <summary>
        /// Worker thread for one screen capture: save and stop acquisition when the name calls for
        /// it, select the format, request the data, read the block, strip extra bytes and the
        /// header, choose a free file name and write exactly CountOfBytes bytes. Errors are
        /// reported as progress with FileState.Error, the percentage selecting the message stage;
        /// the port is closed and BUFFER cleared at the end on every path.
        /// </summary>
        private void bgDonloadImage_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Console.WriteLine("Port is open? " + IO.IsOpen().ToString());
            // Defaults the name tests below may change: isFull turns on saving and stopping the
            // acquisition state, isDigit cleared switches the format command, read loop and byte
            // cleanup, and the third test raises the poll count to 250 and the network timeout to
            // 10s.
            int repeats = 70;
            DisplayState origstate = DisplayState.NONE;
            OsziMode origmode = OsziMode.NONE;
            bool isFull = false;
            bool isDigit = true;

            // If the port is not open, only the stage-5 error (progress 4) is reported before
            // closing.
            if (IO.IsOpen())
            {
                // Discards whatever is waiting on the port so later answers are not mixed with
                // stale input.
                IO.ReadExisting();

                string timeout = "3s";
                if (IO.Name.Contains("HMO") || IO.Name.Contains("HM1008") || IO.Name.Contains("HM2008") || IO.Name.Contains("HM1508"))
                    isFull = true;
                if (IO.Name.Contains("HMP"))
                    isDigit = false;
                if (IO.Name.Contains("HMS"))
                {
                    repeats = 250;
                    timeout = "10s";
                }
                System.Console.WriteLine("Fullprogramm " + isFull.ToString());
                System.Console.WriteLine("HMP programm " + (!isDigit).ToString());

                if (!this.bgDonloadImage.CancellationPending && isFull)
                {

                    // Records the trigger mode so a running display in AUTO mode can be restarted
                    // after the capture.
                    IO.Write(":TRIG:A:MODE?\n");
                    string answr = Read_From_Device(IO);
                    System.Console.WriteLine(":TRIG:A:MODE " + answr);
                    if (answr.Contains("AUTO"))
                        origmode = OsziMode.AUTO;
                    else if (answr.Contains("NORM"))
                        origmode = OsziMode.NORM;
                    else origmode = OsziMode.NONE;

                    IO.Write(":ACQ:STAT?\n");
                    answr = Read_From_Device(IO);
                    System.Console.WriteLine(":ACQ:STAT " + answr);

                    if (answr.Contains("RUN"))
                        origstate = DisplayState.RUN;
                    else if (answr.Contains("COMP"))
                        origstate = DisplayState.COMP;
                    else if (answr.Contains("BRE"))
                        origstate = DisplayState.BRE;
                    else if (answr.Contains("STOP"))
                        origstate = DisplayState.STOP;
                    else origstate = DisplayState.NONE;
                }
                if (!this.bgDonloadImage.CancellationPending && isFull)
                {
                    // A running acquisition is stopped so the captured screen is steady; if the
                    // state read back is not STOP, COMP or BRE, the stage-2 error is reported and
                    // cancellation requested, which skips the remaining guarded steps.
                    if (origstate == DisplayState.RUN) IO.Write(":ACQ:STAT STOP\n");
                    Thread.Sleep(10 + IO.Delay);

                    IO.Write(":ACQ:STAT?\n");
                    string answer1 = Read_From_Device(IO);
                    System.Console.WriteLine(":ACQ:STAT? " + answer1);
                    if (!answer1.Contains("STOP") && !answer1.Contains("COMP") && !answer1.Contains("BRE"))
                    {
                        this.bgDonloadImage.ReportProgress(1, FileState.Error);
                        bgDonloadImage.CancelAsync();
                    }

                }

                this.bgDonloadImage.ReportProgress(0, FileState.Prepearing);
                if (!this.bgDonloadImage.CancellationPending && isDigit)
                {
                    // The format command follows the radio choice; the reply, if any, is discarded
                    // by ReadExisting.
                    if (IsBMP) IO.Write(":HCOPy:FORMat BMP\n");
                    else if (IsGIF) IO.Write(":HCOPy:FORMat GIF\n");
                    else if (IsPNG) IO.Write(":HCOPy:FORMat PNG\n");
                    IO.ReadExisting();
                }

                Thread.Sleep(10 + IO.Delay);
                if (!this.bgDonloadImage.CancellationPending)
                {
                    IO.Write(":HCOPY:DATA?\n");
                    if (IO.ConnectionsType != ConnectionType.ETHERNET)
                    {
                        // Serial-style read: each arrival of data resets x to 0, and the loop ends
                        // once BUFFER holds more than repeats - 30 bytes (40 with the default 70),
                        // enough for the header; with nothing arriving it gives up after repeats
                        // waits of 70 + Delay ms, about 4.9 s when Delay is 0.
                        for (int x = 0; x < repeats; x++)
                        {
                            if (IO.BytesToRead() > 0)
                            {
                                this.BUFFER.AddRange(IO.ReadByte(IO.BytesToRead()));
                                x = 0;
                            }

                            if (this.BUFFER.Count > repeats - 30)
                                x = repeats;
                            else
                                Thread.Sleep(70 + IO.Delay);
                        }
                    }
                    else
                    {
                        // Network connections read one byte array under the chosen timeout instead
                        // of polling.
                        IO.SetTimeout(timeout);
                        this.BUFFER.AddRange(IO.ReadByteArray());
                    }
                }

                // Fewer than 30 bytes means the header cannot be trusted, so the stage-4 error
                // (progress 3) is reported.
                if (this.BUFFER.Count < 30)
                {
                    bgDonloadImage.CancelAsync();
                    this.BUFFER.Clear();
                    this.bgDonloadImage.ReportProgress(3, FileState.Error);
                    System.Console.WriteLine("Read first 30 bytes is failed: Stage 4");
                }
                else
                {
                    this.ReadBlockHeader();
                    // For the non-digit path the target is raised by 700 bytes to allow for the
                    // five-byte sequences removed later, and lowered again after the loop so the
                    // file length stays the header value.
                    if (!isDigit) CountOfBytes += 700;
                    // Keeps reading until BUFFER reaches CountOfBytes + CountOfBytesOffset; x
                    // resets to 0 whenever data arrives short and jumps to 200 when done. Example:
                    // with 1234 bytes and offset 4 it stops at 1238. The non-digit path adds one
                    // to x per idle pass, so it waits about half as many passes, each 1 + Delay
                    // ms.
                    for (int x = 0; x <= 70; x++)
                    {
                        if (this.BUFFER.Count < this.CountOfBytes + this.CountOfBytesOffset)
                        {
                            if (IO.BytesToRead() > 0)
                            {
                                this.BUFFER.AddRange(IO.ReadByte(IO.BytesToRead()));
                                if (this.BUFFER.Count < this.CountOfBytes + this.CountOfBytesOffset)
                                    x = 0;
                                else
                                    x = 200;

                                this.bgDonloadImage.ReportProgress(this.BUFFER.Count, FileState.Loading);
                            }
                        }
                        else
                            x = 200;

                        if (x != 200 && isDigit)
                            Thread.Sleep(90 + IO.Delay);
                        else if (x != 200 && !isDigit) { x++; Thread.Sleep(1 + IO.Delay); }
                    }
                    if (!isDigit) CountOfBytes -= 700;

                    // The display is restarted only if it was running in AUTO trigger mode before
                    // the capture.
                    if (origstate == DisplayState.RUN && origmode == OsziMode.AUTO)
                        IO.Write(":ACQ:STAT RUN\n");
                }

                if (!this.bgDonloadImage.CancellationPending)
                {
                    System.Console.WriteLine("Read ready");
                    if (!isDigit)
                    {
                        System.Console.WriteLine("Start to remove AD 8E xx xx xx");
                        // Removes each five-byte run that starts with bytes 173 and 142 from the
                        // received data.
                        for (int x = 0; x < this.BUFFER.Count - 4; x++)
                        {
                            if (this.BUFFER[x] == 173)
                                if (this.BUFFER[x + 1] == 142)
                                    this.BUFFER.RemoveRange(x, 5);
                        }
                    }
                    System.Console.WriteLine("Start Saving file");
                }

                if (this.BUFFER.Count > 0)
                {
                    this.bgDonloadImage.ReportProgress(0, FileState.Saving);


                    // The header is searched again because BUFFER may have changed; RemoveRange(0,
                    // digits + 2) drops '#', the digit byte and the length digits, e.g. 6 bytes
                    // for "#41234", which is correct when '#' is the first byte.
                    int index = this.BUFFER.IndexOf(35);
                    byte digits = this.BUFFER[++index];
                    digits -= 48;
                    this.BUFFER.RemoveRange(0, digits + 2);

                    // On the non-digit path everything before the first 'B' (66) is dropped, since
                    // a BMP file begins with "BM".
                    if (!isDigit && this.BUFFER.Contains(66))
                    {
                        System.Console.WriteLine("Start to remove upto header of BMP (0x42)");
                        index = this.BUFFER.IndexOf(66);
                        this.BUFFER.RemoveRange(0, index);
                    }

                    // Fewer bytes than the header announced is reported as the stage-6 error
                    // (progress 5) and nothing is written.
                    if (this.BUFFER.Count < CountOfBytes)
                    {
                        //не хватает данных, ошибка при считывании
                        System.Console.WriteLine("Not enough byte, read error. {0} from {1}", this.BUFFER.Count, this.CountOfBytes);
                        this.bgDonloadImage.ReportProgress(5, FileState.Error);
                    }
                    else
                    {
                        FullName = Screenshots + FileName + FileFormat;
                        // When the name is taken and the full path, folder included, has more than
                        // one underscore, the name is cut at its first underscore, which drops an
                        // earlier time suffix; if the result is still taken a suffix of the form
                        // _yyyy_MM_dd_HHmmss from the current time is appended.
                        if (File.Exists(this.FullName) && FileName.Contains("_") && FullName.IndexOf('_') != FullName.LastIndexOf('_'))
                        {
                            FileName = FileName.Remove(FileName.IndexOf('_'), FileName.Length - FileName.IndexOf('_'));
                            FullName = Screenshots + FileName + FileFormat;
                        }
                        if (File.Exists(this.FullName))
                        {
                            FileName += string.Format("_{0:yyyy}_{0:MM}_{0:dd}_{0:HH}{0:mm}{0:ss}", DateTime.Now);
                            FullName = Screenshots + FileName + FileFormat;
                        }

                        FileStream fs2 = new FileStream(this.FullName, FileMode.OpenOrCreate);
                        BinaryWriter wr = new BinaryWriter(fs2);
                        // Exactly CountOfBytes bytes are written even if BUFFER holds more.
                        wr.Write(this.BUFFER.ToArray(), 0, CountOfBytes);
                        this.bgDonloadImage.ReportProgress(0, FileState.Ready);
                        fs2.Close();
                        wr.Close();
                        this.DownloadIsOK = true;
                        System.Console.WriteLine("Saving file is ready");
                    }
                }
            }
            else
                this.bgDonloadImage.ReportProgress(4, FileState.Error);

            // Runs on every path, success or error, so the port is not left open for the next
            // download.
            IO.Close();
            this.BUFFER.Clear();
        }

        /// <summary>
        /// Runs on the UI thread after the worker: re-enables input, re-applies the device's format
        /// options and then restores the format the user had chosen, because RefreshControls
        /// re-checks defaults. A successful download is added to the list, selected by its key and
        /// its final name shown in the text box.
        /// </summary>
        private void bgDonloadImage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null) IO.Close();
            bDownload.Enabled = true;
            textFilename.Enabled = true;
            bool isBMP = IsBMP;
            bool isGIF = IsGIF;
            bool isPNG = IsPNG;
            RefreshControls();
            if (isBMP) radioBMP.Checked = true;
            if (isGIF) radioGIF.Checked = true;
            if (isPNG) radioPNG.Checked = true;

            if (File.Exists(this.FullName) && this.DownloadIsOK)
            {
                LoadOneFile(FullName);
                picView.Items[FileName + FileFormat].Selected = true;
                textFilename.Text = FileName;
                this.DownloadIsOK = false;
            }
        }

        /// <summary>
        /// Maps worker reports to the status label and progress bar; for errors the progress value
        /// 0 to 5 selects message stage 1 to 6. Any exception, such as a Value above Maximum, is
        /// swallowed so a late or odd report cannot break the UI.
        /// </summary>
        private void bgDonloadImage_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.UserState != null)
                {
                    switch ((FileState)e.UserState)
                    {
                        case FileState.Error:
                            switch (e.ProgressPercentage)
                            {
                                case 0:
                                    lState.Text = rm.GetString("ErrorStage1");
                                    break;
                                case 1:
                                    lState.Text = rm.GetString("ErrorStage2");
                                    break;
                                case 2:
                                    lState.Text = rm.GetString("ErrorStage3");
                                    break;
                                case 3:
                                    lState.Text = rm.GetString("ErrorStage4");
                                    break;
                                case 4:
                                    lState.Text = rm.GetString("ErrorStage5");
                                    break;
                                case 5:
                                    lState.Text = rm.GetString("ErrorStage6");
                                    break;
                                default:
                                    break;
                            }
                            toolStripProgressBar1.Maximum = 100;
                            toolStripProgressBar1.Value = 100;
                            break;
                        case FileState.Loading:
                            lState.Text = rm.GetString("LoadingImage");
                            // During loading the reported value is the byte count, so the bar's
                            // maximum is the expected total from the header.
                            toolStripProgressBar1.Maximum = this.CountOfBytes + this.CountOfBytesOffset;
                            toolStripProgressBar1.Value = e.ProgressPercentage;
                            break;
                        case FileState.NONE:
                            break;
                        case FileState.Ready:
                            lState.Text = rm.GetString("Ready");
                            toolStripProgressBar1.Maximum = 100;
                            toolStripProgressBar1.Value = 100;
                            break;
                        case FileState.Saving:
                            lState.Text = rm.GetString("SavingImage");
                            // While saving the bar is scaled to the buffer size and the reported
                            // value 0 is applied when it fits.
                            if (this.BUFFER.Count > 0)
                                toolStripProgressBar1.Maximum = this.BUFFER.Count;
                            if (e.ProgressPercentage <= toolStripProgressBar1.Maximum)
                                toolStripProgressBar1.Value = e.ProgressPercentage;
                            break;
                        case FileState.Prepearing:
                            lState.Text = rm.GetString("Preparing");
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared by all three format radios; reads every one, so whichever is checked sets the
        /// flags and FileFormat, and FileFormat stays unchanged if none is checked.
        /// </summary>
        private void radioFormat_CheckedChanged(object sender, EventArgs e)
        {
            IsBMP = radioBMP.Checked;
            if (IsBMP) this.FileFormat = ".bmp";
            IsPNG = radioPNG.Checked;
            if (IsPNG) this.FileFormat = ".png";
            IsGIF = radioGIF.Checked;
            if (IsGIF) this.FileFormat = ".gif";
        }

        /// <summary>
        /// Starts a file drag of the selected image with its full path as FileDrop data and
        /// InShellDragLoop set to 1; MultiSelect is off, so the first selected item is the only
        /// one.
        /// </summary>
        private void picView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            string[] files = { Screenshots + picView.SelectedItems[0].Text };
            DataObject dataObj = new ShellDataObject();
            dataObj.SetData(DataFormats.FileDrop, files);
            dataObj.SetData("InShellDragLoop", 1);
            this.DoDragDrop(dataObj, DragDropEffects.Copy);
               
            picView.DoDragDrop(dataObj, DragDropEffects.Copy);
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The window state is restored here rather than in the constructor, and PicView is
        /// reassigned afterwards so the minimum sizes match the view just loaded.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.FromHandle(CalraLin.Properties.Resources.MainIcon32.GetHicon());
            this.Text = CalraLin.Properties.Resources.Label;
            LoadLocalSettings();
            PicView = picView.View;
        }

        /// <summary>
        /// Puts the files on the clipboard as a file drop plus a four-byte little-endian "Preferred
        /// DropEffect" telling Explorer how to paste: 2 means move, 5 means copy together with
        /// link. A null array puts nothing on the clipboard.
        /// </summary>
        private void CopyToClipboard(string[] files, bool cut)
        {
            if (files == null)
                return;

            IDataObject data = new DataObject(DataFormats.FileDrop, files);
            MemoryStream dropEffect = new MemoryStream(4);
            byte[] moveEffect;

            if (cut)
                moveEffect = new byte[] { 2, 0, 0, 0 };
            else
                moveEffect = new byte[] { 5, 0, 0, 0 };

            dropEffect.Write(moveEffect, 0, moveEffect.Length);

            data.SetData("Preferred DropEffect", dropEffect);
            Clipboard.SetDataObject(data);
        }

        private void CopyAsFile_Click(object sender, EventArgs e)
        {
            CopyFileToClipboard();
        }

        private void CopyFileToClipboard()
        {
            if (picView.SelectedIndices.Count > 0)
            {
                string[] files = { Screenshots + picView.SelectedItems[0].Text };
                CopyToClipboard(files, false);
            }
        }

        private void copyToClipboardAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyImageToClipboard();
        }

        private void CopyImageToClipboard()
        {
            // The file is read fully into memory first, so the image on the clipboard does not
            // keep the file open.
            if (picView.SelectedIndices.Count > 0)
                Clipboard.SetImage(Image.FromStream(new MemoryStream(File.ReadAllBytes(Screenshots + picView.SelectedItems[0].Text))));
        }

        /// <summary>
        /// Deletes the selected file, then removes its list item and large icon by key; the preview
        /// is switched to its error image first, and a failure is shown as a message box.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (picView.SelectedIndices.Count > 0)
            {
                pic.BackgroundImage = pic.ErrorImage;
                string Name = picView.SelectedItems[0].Text;
                try
                {
                    File.Delete(Screenshots + Name);
                    picView.Items.RemoveByKey(Name);
                    LargeIcons.Images.RemoveByKey(Name);
                }
                catch(Exception Error)
                {
                    MessageBox.Show(Error.Message);
                }
            }
        }

        private void refreshImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloading while thumbnails are still loading would restart a running worker, which
            // throws, so the request is ignored until it finishes.
            if (!bgLoadImages.IsBusy) ReLoadFolder();
        }

        /// <summary>
        /// Accepts a dragged connection object in one of the five listed data formats, showing a
        /// move effect only if its device type is supported, no download is running and the
        /// connection is not busy; any other drag keeps its default effect.
        /// </summary>
        private void pic_DragEnter(object sender, DragEventArgs e)
        {
            System.Console.WriteLine(e.X.ToString() + ":" + e.Y.ToString());
            int len = e.Data.GetFormats().Length - 1;
            for (int c = 0; c <= len; c++)
            {
                String s = e.Data.GetFormats()[c];
                if (s.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") ||
                s.Equals("Mivomex_IO_Functions.MivomexIO_Demo") ||
                s.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") ||
                s.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") ||
                s.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {
                    MivomexIO io = (MivomexIO)e.Data.GetData(s);
                    DeviceType Type = DeviceToEnum.ConvertStringToEnum(io.Name);
                    foreach (DeviceType dt in SuppDevices)
                    {
                        if (dt == Type && !bgDonloadImage.IsBusy && !io.IsBusy)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    if (e.Effect != DragDropEffects.Move) e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Adopts a dropped connection: the previous one is released, the device type is recomputed
        /// and RefreshControls marks the new one busy if it is supported.
        /// </summary>
        private void pic_DragDrop(object sender, DragEventArgs e)
        {
            int len = e.Data.GetFormats().Length - 1;
            for (int c = 0; c <= len; c++)
            {
                String s = e.Data.GetFormats()[c];
                if (s.Equals("Mivomex_IO_Functions.MivomexIO_Serialport") ||
                    s.Equals("Mivomex_IO_Functions.MivomexIO_Demo") ||
                    s.Equals("Mivomex_IO_Functions.MivomexIO_Ethernet") ||
                    s.Equals("Mivomex_IO_Functions.MivomexIO_GPIB") ||
                    s.Equals("Mivomex_IO_Functions.MivomexIO_USB"))
                {
                    MivomexIO io = (MivomexIO)e.Data.GetData(s);
                    if (IO != null) IO.IsBusy = false;
                    IO = io;
                    this.Device = DeviceToEnum.ConvertStringToEnum(io.Name);
                    this.RefreshControls();
                    this.Activate();
                }
            }
        }

        /// <summary>
        /// If closing was deferred while thumbnails loaded, the form closes now; otherwise the list
        /// is repainted and the progress bar filled.
        /// </summary>
        private void bgLoadImages_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (CloseForm)
            {
                System.Console.WriteLine("Loading images is ready, closing Main Form");
                this.Close();
            }
            else
            {
                picView.Refresh();
                System.Console.WriteLine("Loading images is ready");
                toolStripProgressBar2.Value = toolStripProgressBar2.Maximum;
            }
        }

        /// <summary>
        /// Builds both thumbnails for each listed file off the UI thread and hands them, tagged
        /// with the file name as key, to the progress handler; cancellation ends the loop by
        /// setting c past the end. An exception from an unreadable file ends the whole pass,
        /// leaving later files with placeholders.
        /// </summary>
        private void bgLoadImages_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int c = 0; c < bgFiles.Count; c++)
            {
                if (bgLoadImages.CancellationPending) c = bgFiles.Count;
                Stopwatch sw = new Stopwatch();
                if (!bgLoadImages.CancellationPending)
                {
                    Image.GetThumbnailImageAbort callB = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    Image LargeImage = GetThumbnailImageFromFile(bgFiles[c].FullName, 0x40);
                    Image SmallImage = GetThumbnailImageFromFile(bgFiles[c].FullName, 32);
                    LargeImage.Tag = bgFiles[c].Name;

                    

                    if (!bgLoadImages.CancellationPending)
                    {
                        sw.Reset();
                        sw.Start();
                        // The stopwatch times only the ReportProgress call, which posts to the UI
                        // thread, not the thumbnail work.
                        bgLoadImages.ReportProgress(c, new Image[] { LargeImage, SmallImage });
                        sw.Stop();
                        System.Console.WriteLine("Loading of :" + bgFiles[c].Name);
                        System.Console.WriteLine("Time :" + sw.ElapsedTicks+ " ticks;"+sw.ElapsedMilliseconds+" ms");
                    }
                    else
                        c = bgFiles.Count;
                }
                else
                    c = bgFiles.Count;
            }
        }

        /// <summary>
        /// On the UI thread, replaces the placeholder images at the index of the file's key and
        /// points the list item at that key; a key no longer present, e.g. after a delete, throws
        /// and is only logged. When closing is pending it requests cancellation but still applies
        /// this report.
        /// </summary>
        private void bgLoadImages_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!bgLoadImages.CancellationPending)
            {
                try
                {
                    if (CloseForm) bgLoadImages.CancelAsync();

                    Image[] thumbnails = (Image[])e.UserState;

                    LargeIcons.Images[LargeIcons.Images.IndexOfKey((string)(thumbnails[0].Tag))] = thumbnails[0];
                    SmallIcons.Images[SmallIcons.Images.IndexOfKey((string)(thumbnails[0].Tag))] = thumbnails[1];
                    picView.Items[(string)(thumbnails[0].Tag)].ImageKey = (string)(thumbnails[0].Tag);
                    System.Console.WriteLine("Loaded: " + thumbnails[0].Tag);
                    toolStripProgressBar2.Value = e.ProgressPercentage;
                }
                catch (Exception Error)
                {
                    System.Console.Write(Error.Message);
                }
            }
            else { }
        }

        /// <summary>
        /// Closing waits while thumbnails load (CloseForm makes the load completion handler close
        /// the form) and is refused with a warning while a download runs; the connection is
        /// released only when closing actually proceeds, and the settings are saved in every case.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgLoadImages.IsBusy)
            {
                CloseForm = true;
                e.Cancel = true;
            }

            if (bgDonloadImage.IsBusy)
            {
                MessageBox.Show( rm.GetString("MessageDownloadingImage"), CalraLin.Properties.Resources.Label, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }

            if (!e.Cancel && IO!=null) IO.IsBusy = false;

            SaveLocalSettings();
        }

       
        /// <summary>
        /// Data object used for file drags; its GetData override keeps, in downloaded, whether a
        /// file-drop request arrived while InShellDragLoop read as zero.
        /// </summary>
        internal class ShellDataObject : DataObject
        {
            private bool downloaded = false;
            public override object GetData(string format)
            {
                object res = base.GetData(format);
                if ((DataFormats.FileDrop == format) && (!InDragLoop() && (!downloaded)))
                {
                    string[] arrayInfo = (string[])res;
                    MessageBox.Show("fgdfg");
                    downloaded = true;
                }
                return res;
            }
            private bool InDragLoop()
            {
                return (0 != (int)GetData("InShellDragLoop"));
            }
        }

        /// <summary>
        /// Static query for a hosting program: returns the module label and Version; the language
        /// argument is not used.
        /// </summary>
        public static string[] GetInfoForExplorer(string language)
        {
            return new string[] { CalraLin.Properties.Resources.Label, Version };
        }

        /// <summary>
        /// Returns the raw Devices resource string, the same text InitModul parses into
        /// SuppDevices.
        /// </summary>
        public static string GetSupportedDevices(string language)
        {
            return CalraLin.Properties.Resources.Devices;
        }

        /// <summary>
        /// Returns the module description in the requested culture, or the neutral description for
        /// any other code.
        /// </summary>
        public static string GetModulDescription(string language)
        {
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
        /// Returns the 64-pixel and 32-pixel module icons, in that order.
        /// </summary>
        public static Image[] GetModulImages(string language)
        {
            return new Image[] { CalraLin.Properties.Resources.MainIcon64, CalraLin.Properties.Resources.MainIcon32 };
        }

        /// <summary>
        /// Replaces the preview with a colour-inverted copy of the current background image.
        /// </summary>
        private void InvertPreview_Click(object sender, EventArgs e)
        {
            Bitmap bm = new Bitmap(pic.BackgroundImage);
            pic.BackgroundImage = InvertColors(bm);
        }

        /// <summary>
        /// The matrix maps each colour channel c to 1 - c and leaves alpha as it is; e.g. a red
        /// value of 51 (0.2) becomes 204 (0.8).
        /// </summary>
        public static Bitmap InvertColors(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the color-inverting ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new float[][] 
                  {
                     new float[] {-1, 0, 0, 0, 0},
                     new float[] {0, -1, 0, 0, 0},
                     new float[] {0, 0, -1, 0, 0},
                     new float[] {0, 0, 0, 1, 0},
                     new float[] {1, 1, 1, 0, 1}
                  });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            return newBitmap;
        }

        /// <summary>
        /// Resets the preview to a copy of the main icon, deletes the file and removes its list
        /// item; the image lists are cleared only once the list is empty, otherwise the removed
        /// file's images stay under its key.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (picView.SelectedItems.Count > 0)
            {
                try
                {
                    pic.BackgroundImage = (Image)CalraLin.Properties.Resources.MainIcon64.Clone();
                    pic.Image = null;
                    string Name = Screenshots + picView.SelectedItems[0].Text;
                    File.Delete(Name);

                    picView.Items.Remove(picView.SelectedItems[0]);
                    if(picView.Items.Count==0)
                    {
                        SmallIcons.Images.Clear();
                        LargeIcons.Images.Clear();
                    }
                }
                catch (Exception Error)
                {
                    MessageBox.Show(Error.Message);
                }
            }

        }

        /// <summary>
        /// Allows editing only names with at least one dot: the first part is kept as the base name
        /// and the second, with a dot, as the extension, so "scope.v2.png" gives "scope" and ".v2".
        /// </summary>
        private void picView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            string itemText=picView.Items[e.Item].Text;
            string[] parts = itemText.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2)
            {
                oldFileName = parts[0];
                oldFileFormat = "." + parts[1];
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// e.Label is null when the text was not changed. The new name has invalid characters
        /// replaced, gets the old extension when the typed text lacks it, and is refused with a
        /// message if that file already exists; otherwise the file is moved and the item's text and
        /// tooltip updated by hand.
        /// </summary>
        private void picView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            string newName = "";
            
            if (e.Label != null)
            {
                newName = e.Label;

                // Bereinige ungültige Zeichen
                newName = cleanFileName(newName);

                
                if (!e.Label.Contains(oldFileFormat))
                {
                    newName += oldFileFormat;
                }
                if (File.Exists(Screenshots + newName))
                {
                    MessageBox.Show("_this file is already existing!");
                    e.CancelEdit = true;
                    
                }
                else
                {
                    // The edit is cancelled even on success so the ListView does not apply the
                    // typed label itself; the code sets the cleaned name instead.
                    e.CancelEdit = true;


                    if(File.Exists(Screenshots + picView.Items[e.Item].Text))
                        File.Move(Screenshots + picView.Items[e.Item].Text, Screenshots + newName);


                    picView.Items[e.Item].Text = newName;
                    picView.Items[e.Item].ToolTipText = newName;
                }
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (picView.SelectedItems.Count > 0)
            {
                picView.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// Shared key handler for the list, text box, radios, button, splitters and form. F2
        /// renames and Delete (not from the text box) deletes the selected item; F5 downloads,
        /// Ctrl+C copies the image and Ctrl+F copies the file, whatever has focus.
        /// </summary>
        private void picView_KeyDown(object sender, KeyEventArgs e)
        {
            if (picView.SelectedItems.Count > 0)
            {
                if (e.KeyCode == Keys.F2) picView.SelectedItems[0].BeginEdit();
                if (e.KeyCode == Keys.Delete && sender as TextBox == null)
                {
                    try
                    {
                        pic.BackgroundImage = CalraLin.Properties.Resources.MainIcon64;
                        pic.Image = null;
                        string Name = Screenshots + picView.SelectedItems[0].Text;
                        int index = picView.SelectedItems[0].Index;

                        // The item is removed and the form repainted before the file is deleted,
                        // so if the delete fails the item is already gone and only the message is
                        // shown.
                        picView.Items.Remove(picView.SelectedItems[0]);
                        this.Refresh();
                        
                        File.Delete(Name);
                        
                        // Moves the selection to the next item: with 5 items, deleting index 4
                        // leaves 4 items and selects the last one (index 3), while deleting index
                        // 1 selects the item that moved into index 1.
                        if (index >= picView.Items.Count && picView.Items.Count != 0) picView.Items[picView.Items.Count - 1].Selected = true;
                        else if (picView.Items.Count == 0) { }
                        else if ((index >= 0) && (index < picView.Items.Count)) picView.Items[index].Selected = true;
                        else if ((index < 0) || (index > picView.Items.Count)) picView.Items[0].Selected = true;
                        
                    }
                    catch (Exception Error)
                    {
                        MessageBox.Show(Error.Message);
                    }

                }
            }
            switch (e.KeyCode)
            {
                case Keys.F5:
                    TakePicture();
                    break;
                case Keys.C:
                    if (e.Control) CopyImageToClipboard();
                    break;

                case Keys.F:
                    if (e.Control) CopyFileToClipboard();
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Enables the item actions only when something is selected and ticks the view entry
        /// matching the current mode; List, SmallIcon and Tile tick nothing.
        /// </summary>
        private void cFileMenu_Opening(object sender, CancelEventArgs e)
        {
            if (picView.SelectedItems.Count == 0)
            {
                deleteToolStripMenuItem.Enabled = false;
                renameToolStripMenuItem.Enabled = false;
                copyToClipboardAsImageToolStripMenuItem.Enabled = false;
                CopyAsFile.Enabled = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = true;
                renameToolStripMenuItem.Enabled = true;
                copyToClipboardAsImageToolStripMenuItem.Enabled = true;
                CopyAsFile.Enabled = true;
            }
            largeToolStripMenuItem.Checked = false;
            smallToolStripMenuItem.Checked = false;
            switch (picView.View)
            {
                case View.LargeIcon:
                    largeToolStripMenuItem.Checked = true;
                    break;
                case View.Details:
                    smallToolStripMenuItem.Checked = true;
                    break;
                case View.List:
                    break;
                case View.SmallIcon:
                    break;
                case View.Tile:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes an event log entry to the console.
        /// </summary>
        private void eventLog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            System.Console.WriteLine(e.Entry);
        }

        private void largeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Large and Small menu entries go through PicView so the splitter and form
            // minimums are recomputed.
            PicView = View.LargeIcon;
        }

        private void smallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PicView = View.Details;
        }

        /// <summary>
        /// Keeps the single column auto-sized while in Details view, but not before the form is
        /// visible.
        /// </summary>
        private void picView_Resize(object sender, EventArgs e)
        {
            if (PicView==View.Details && this.Visible)
                cName.Width = -2;
        }

        /// <summary>
        /// Moves a file to the Recycle Bin without a prompt; the double null ends the shell's path
        /// list and the return code is ignored.
        /// </summary>
        private void MoveToBin(string filePath)
        {
            SHFILEOPSTRUCT FileOp = new SHFILEOPSTRUCT();
            FileOp.wFunc = FO_DELETE;
            FileOp.pFrom = filePath + '\0' + '\0';
            FileOp.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION;
            SHFileOperation(ref FileOp);

        }

        private void splitContainer2_Panel1_Resize(object sender, EventArgs e)
        {
            // Re-centres or clips the preview whenever its panel changes size.
            ResizePic();
        }

        /// <summary>
        /// Places the preview inside its panel: an image that fits is shown at natural size and
        /// centred; one too tall or too wide is aligned to that edge and clipped to the panel on
        /// that axis; one too large both ways fills the panel. Example: a 64x64 icon in a 523x359
        /// panel sits at (229, 147).
        /// </summary>
        private void ResizePic()
        {
            if (pic.BackgroundImage != null)
            {
                Point p;
                Size s;
                if (splitContainer2.Panel1.Width >= pic.BackgroundImage.Width && splitContainer2.Panel1.Height >= pic.BackgroundImage.Height)
                {
                    p = new Point((splitContainer2.Panel1.Width - pic.BackgroundImage.Width) / 2, (splitContainer2.Panel1.Height - pic.BackgroundImage.Height) / 2);
                    s = pic.BackgroundImage.Size;
                }
                else if (splitContainer2.Panel1.Width >= pic.BackgroundImage.Width && splitContainer2.Panel1.Height < pic.BackgroundImage.Height)
                {
                    p = new Point((splitContainer2.Panel1.Width - pic.BackgroundImage.Width) / 2, 0);
                    s = pic.BackgroundImage.Size;
                    s.Height = splitContainer2.Panel1.Height;
                }
                else if (splitContainer2.Panel1.Width < pic.BackgroundImage.Width && splitContainer2.Panel1.Height >= pic.BackgroundImage.Height)
                {
                    p = new Point(0, (splitContainer2.Panel1.Height - pic.BackgroundImage.Height) / 2);
                    s = pic.BackgroundImage.Size;
                    s.Width = splitContainer2.Panel1.Width;
                }
                else
                {
                    p = new Point(0, 0);
                    s = new Size(splitContainer2.Panel1.Width, splitContainer2.Panel1.Height);
                }
                pic.Size = s;
                pic.Location = p;
            }
        }

        /// <summary>
        /// Replaces each character not allowed in a file name, which includes path separators, with
        /// '_', so "a:b?c" becomes "a_b_c".
        /// </summary>
        private string cleanFileName(string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            return fileName;
        }

        private void textFilename_TextChanged(object sender, EventArgs e)
        {
            // Writing back only raises TextChanged again if the text actually changed, and the
            // second pass finds nothing to replace, so this does not loop.
            textFilename.Text = cleanFileName(textFilename.Text);
        }

        private void pic_BackgroundImageChanged(object sender, EventArgs e)
        {
            // Each new preview image re-runs the layout in ResizePic.
            ResizePic();
        }

    }
}
