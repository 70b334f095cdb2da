/*
 * Drives the screenshot window in-process through its private fields and handlers, with a fresh
 * temporary folder as the screenshot folder. It checks downloads from the listed instruments, the
 * thumbnail list, rename, delete, clipboard, the saved window layout, error reports, language
 * texts and the host calls. Open must come first in every test that touches the window: it shows
 * the window under a Windows Forms synchronization context and returns once the image loader has
 * finished. Dispose frees the window, resets the busy flag on every interface a new collection
 * lists, and deletes the global settings file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Mivomex_IO_Functions;
using Xunit;

namespace CalraLin.Tests
{
    public class HMScreenshotTests : IDisposable
    {
        /// <summary>
        /// Roaming application data root; the settings file and error report paths below are built
        /// from it.
        /// </summary>
        static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// A folder unique to each test instance, so runs do not share screenshots.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "hmscreenshot" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The window under test; Open sets it and Dispose frees it.
        /// </summary>
        MainForm form;

        public HMScreenshotTests()
        {
            // The folder is created before it is named, so it exists when the window first loads
            // its images.
            Directory.CreateDirectory(dir);
            // the program joins folder and file name with '\' (MONO_IOMAP maps it)
            Ui.GlobalSet("Hameg Instruments", dir.Replace('/', '\\') + "\\", "en-US");
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
            foreach (MivomexIOCollectionItem i in new MivomexIOCollection().GetItems()) i.MivomexIO.IsBusy = false;
            File.Delete(Path.Combine(AppData, "Hameg Instruments", "GlobalSettings", "Global.set"));
        }

        /// <summary>
        /// A test that needs a particular constructor passes its own window; otherwise one is built
        /// over a new collection.
        /// </summary>
        MainForm Open(MainForm f = null)
        {
            // the workers report to the window's thread, as under Application.Run
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = f ?? new MainForm(new MivomexIOCollection());
            form.Show();
            // The list and thumbnails are filled by this worker, and the asserts that follow rely
            // on them.
            Wait("bgLoadImages");
            return form;
        }

        /// <summary>
        /// Polls the named worker until it is idle, pumping messages so that callbacks posted to
        /// this thread can run.
        /// </summary>
        void Wait(string worker)
        {
            BackgroundWorker w = Ui.Field<BackgroundWorker>(form, worker);
            DateTime until = DateTime.Now.AddSeconds(30);
            // After 30 seconds the loop gives up without failing, leaving the asserts to report
            // what is missing.
            while (w.IsBusy && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
            // Five more pumps let work queued when the worker finished run before the test reads
            // the window.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// Modifiers combine with the key, as Control | C does in the copy test.
        /// </summary>
        void Key(Keys k)
        {
            Ui.Call(form, "picView_KeyDown", Ui.Field<ListView>(form, "picView"), new KeyEventArgs(k));
        }

        /// <summary>
        /// Items are looked up by key, the file name; a name that is not listed gives null and the
        /// next line throws.
        /// </summary>
        void Select(string name)
        {
            ListView v = Ui.Field<ListView>(form, "picView");
            v.Items[name].Selected = true;
            // Setting Selected alone does not drive the preview here, so the selection handler is
            // raised as well.
            Ui.Call(form, "picView_SelectedIndexChanged", v, EventArgs.Empty);
        }

        /// <summary>Asks the instrument for its screen in the given format and takes the image out of the block.</summary>
        static byte[] ImageFromInstrument(MivomexIO io, string format)
        {
            // Format and query go out in one write, each ending in a newline.
            io.Write(":HCOPy:FORMat " + format + "\n:HCOPY:DATA?\n");
            byte[] block = io.ReadByteArray();
            // The block starts with a marker byte and then one digit giving how many length digits
            // follow: for a block beginning "#3400", n is 3, len is 400 and the data starts at
            // index 5. The first byte is not checked.
            int n = block[1] - '0';
            int len = int.Parse(System.Text.Encoding.ASCII.GetString(block, 2, n));
            // Take stops at the block end, so a short block yields fewer bytes instead of
            // throwing; any bytes after len, such as a final newline, are dropped.
            return block.Skip(2 + n).Take(len).ToArray();
        }

        /// <summary>
        /// Writes a w by h image of one solid colour in the given format.
        /// </summary>
        static void Picture(string file, int w, int h, Color c, ImageFormat format)
        {
            using (Bitmap b = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
                b.Save(file, format);
            }
        }

        [Fact]
        public void StartsWithNoInstrumentBound()
        {
            Open();
            Assert.Equal("HMScreenshot", form.Text);
            Assert.Equal("", Ui.Field<TextBox>(form, "textFilename").Text);
            Assert.Equal("Download", Ui.Field<Button>(form, "bDownload").Text);
        }

        [Fact]
        public void DownloadAsksForTheInstrumentAndSavesTheImageItSentInTheChosenFormat()
        {
            Open();
            string[] listed = null;
            // The lambda records the device chooser's entries and presses OK; for any other form
            // it returns false.
            Ui.Answer(f =>
            {
                if (!(f is SelectDeviceForm)) return false;
                listed = Ui.Field<ComboBox>(f, "cList").Items.Cast<string>().ToArray();
                Ui.Field<Button>(f, "bOK").PerformClick();
                return true;
            });
            // With no instrument bound, F5 leads to the device choice answered above and then to
            // the download.
            Key(Keys.F5);
            Wait("bgDonloadImage");
            // Only the first word of each entry is compared, so the text after the type can vary;
            // the first entry is the one OK takes.
            Assert.Equal(new[] { "HMO1022", "HMS3010", "HMP4040" }, listed.Select(s => s.Split(' ')[0]));
            MivomexIO io = Ui.Field<MivomexIO>(form, "IO");
            // The port stays claimed after the download.
            Assert.True(io.IsBusy);
            // The default file name is the device type, and GIF is the format chosen at start.
            Assert.Equal(Ui.Field<string>(form, "Screenshots") + "HMO1022.gif", Ui.Field<string>(form, "FullName"));
            // the scope was running: stopped for the copy, then started again
            io.Write(":ACQ:STAT?\n");
            // The scope reports RUN, so it was started again after the copy.
            Assert.Equal("RUN", io.ReadLine());

            // The name box keeps HMO1022 from the first download, so each format adds a file of
            // that name.
            foreach (string format in new[] { "BMP", "PNG" })
            {
                Ui.Field<RadioButton>(form, "radio" + format).Checked = true;
                Ui.Field<Button>(form, "bDownload").PerformClick();
                Wait("bgDonloadImage");
            }
            // Stopping the scope makes its screen match what it sent during the copies, so the
            // bytes can be compared.
            io.Write(":ACQ:STAT STOP\n"); // as it was during the copies
            foreach (string format in new[] { "GIF", "BMP", "PNG" })
            {
                string file = Path.Combine(dir, "HMO1022." + format.ToLower());
                // Byte equality shows each image was saved exactly as received; all three are 400
                // by 240.
                Assert.Equal(ImageFromInstrument(io, format), File.ReadAllBytes(file));
                using (Image i = Image.FromFile(file)) Assert.Equal(new Size(400, 240), i.Size);
                Assert.NotNull(Ui.Field<ListView>(form, "picView").Items["HMO1022." + format.ToLower()]);
            }
            Assert.Equal("Ready", Ui.Field<ToolStripStatusLabel>(form, "lState").Text);

            // the same name again: a dated copy, the first file is kept
            byte[] first = File.ReadAllBytes(Path.Combine(dir, "HMO1022.png"));
            Ui.Field<TextBox>(form, "textFilename").Text = "HMO1022";
            Ui.Field<Button>(form, "bDownload").PerformClick();
            Wait("bgDonloadImage");
            Assert.Equal(first, File.ReadAllBytes(Path.Combine(dir, "HMO1022.png")));
            // Exactly one file with a suffix after an underscore is added for the repeated name.
            Assert.Single(Directory.GetFiles(dir, "HMO1022_*.png"));
        }

        [Fact]
        public void DroppedSupplySendsABitmapThatIsSavedUnchanged()
        {
            Open();
            // A power supply taken from a new collection, handed over by drag and drop instead of
            // the chooser.
            MivomexIO io = new MivomexIOCollection().GetItems(DeviceType.HMP4040)[0].MivomexIO;
            DataObject data = new DataObject();
            // The drop handler reads the interface stored under the full name of the USB interface
            // type.
            data.SetData(typeof(MivomexIO_USB).FullName, io);
            Ui.Call(form, "pic_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            // The dropped instrument's type becomes the file name.
            Assert.Equal("HMP4040", Ui.Field<TextBox>(form, "textFilename").Text);
            Ui.Field<RadioButton>(form, "radioBMP").Checked = true;
            Ui.Field<Button>(form, "bDownload").PerformClick();
            Wait("bgDonloadImage");
            Assert.Equal(ImageFromInstrument(io, "BMP"), File.ReadAllBytes(Path.Combine(dir, "HMP4040.bmp")));
        }

        [Fact]
        public void ADownloadThatCouldNotBeSavedLeavesThePortFreeForTheNext()
        {
            Open(new MainForm(new MivomexIOCollection().GetItems(DeviceType.HMO1022)[0].MivomexIO));
            // Without its folder the download cannot be saved.
            Directory.Delete(dir);
            Ui.Field<Button>(form, "bDownload").PerformClick();
            Wait("bgDonloadImage");
            // The port is closed even though saving failed.
            Assert.False(Ui.Field<MivomexIO>(form, "IO").IsOpen());

            Directory.CreateDirectory(dir);
            Ui.Field<Button>(form, "bDownload").PerformClick();
            Wait("bgDonloadImage");
            // The same window and port then save normally once the folder is back.
            Assert.True(File.Exists(Path.Combine(dir, "HMO1022.gif")));
        }

        [Fact]
        public void InstrumentWithoutScreenCopyGivesAnErrorAndNoFile()
        {
            // An instrument that sends no screen copy.
            Open(new MainForm(new MivomexIOCollection().GetItems(DeviceType.HMC8012)[0].MivomexIO));
            Ui.Field<TextBox>(form, "textFilename").Text = "dmm";
            Ui.Field<Button>(form, "bDownload").PerformClick();
            Wait("bgDonloadImage");
            Assert.Equal("Error: no image data received from the instrument.", Ui.Field<ToolStripStatusLabel>(form, "lState").Text);
            // No file is written, not even an empty one.
            Assert.Empty(Directory.GetFiles(dir));
        }

        [Fact]
        public void ListShowsThumbnailsAndPreviewsTheSelectedImage()
        {
            Picture(Path.Combine(dir, "wide.png"), 200, 100, Color.Red, ImageFormat.Png);
            Picture(Path.Combine(dir, "tall.bmp"), 100, 400, Color.Blue, ImageFormat.Bmp);
            // Not an image, so loading it must not stop the others.
            File.WriteAllText(Path.Combine(dir, "broken.gif"), "no image");
            Open();
            ImageList large = Ui.Field<ImageList>(form, "LargeIcons"), small = Ui.Field<ImageList>(form, "SmallIcons");
            Assert.Equal(new Size(64, 64), large.ImageSize);
            Assert.Equal(new Size(32, 32), small.ImageSize);
            // The centre of a wide picture's thumbnail is red.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)large.Images["wide.png"]).GetPixel(32, 32).ToArgb());
            // a tall picture keeps its shape: 16 x 64 of the 64 x 64 cell
            Bitmap tall = (Bitmap)large.Images["tall.bmp"];
            // A 100 by 400 picture scaled to a height of 64 is 100 * 64 / 400 = 16 wide; it sits
            // at the left of the cell, so x 10 is inside and x 20 outside.
            Assert.Equal(Color.Blue.ToArgb(), tall.GetPixel(10, 32).ToArgb());
            Assert.NotEqual(Color.Blue.ToArgb(), tall.GetPixel(20, 32).ToArgb());
            Bitmap s = (Bitmap)small.Images["wide.png"];
            // Any red pixel is accepted, since where the small thumbnail sits in its cell is not
            // fixed here.
            Assert.Contains(Enumerable.Range(0, 32 * 32), i => s.GetPixel(i % 32, i / 32).ToArgb() == Color.Red.ToArgb());
            // The unreadable file is still listed.
            Assert.Equal(3, Ui.Field<ListView>(form, "picView").Items.Count);

            PictureBox pic = Ui.Field<PictureBox>(form, "pic");
            Select("wide.png");
            // The preview shows the picture at full size, not the thumbnail.
            Assert.Equal(new Size(200, 100), pic.BackgroundImage.Size);
            Select("broken.gif");
            // An unreadable file previews as a 64 by 64 image instead of failing.
            Assert.Equal(new Size(64, 64), pic.BackgroundImage.Size);

            Ui.Field<ToolStripMenuItem>(form, "smallToolStripMenuItem").PerformClick();
            // The small icon choice shows the list in Details view.
            Assert.Equal(View.Details, Ui.Field<ListView>(form, "picView").View);
            Ui.Field<ToolStripMenuItem>(form, "largeToolStripMenuItem").PerformClick();
            Assert.Equal(View.LargeIcon, Ui.Field<ListView>(form, "picView").View);
        }

        [Fact]
        public void RenameMovesTheFileAndKeepsItsExtensionButNeverOverwrites()
        {
            Picture(Path.Combine(dir, "a.png"), 10, 10, Color.Red, ImageFormat.Png);
            Picture(Path.Combine(dir, "b.png"), 10, 10, Color.Blue, ImageFormat.Png);
            Open();
            ListView v = Ui.Field<ListView>(form, "picView");
            int a = v.Items["a.png"].Index;
            // Raised in the order the list itself uses: before, then after the edit.
            Ui.Call(form, "picView_BeforeLabelEdit", v, new LabelEditEventArgs(a));
            // The new label has no extension; the file keeps .png.
            Ui.Call(form, "picView_AfterLabelEdit", v, new LabelEditEventArgs(a, "scope 1"));
            Assert.True(File.Exists(Path.Combine(dir, "scope 1.png")));
            Assert.False(File.Exists(Path.Combine(dir, "a.png")));
            Assert.Equal("scope 1.png", v.Items[a].Text);

            string seen = null;
            Ui.MessageBox("OK", s => seen = s);
            Ui.Call(form, "picView_BeforeLabelEdit", v, new LabelEditEventArgs(a));
            // Renaming onto an existing file is refused with a message.
            Ui.Call(form, "picView_AfterLabelEdit", v, new LabelEditEventArgs(a, "b.png"));
            Assert.NotNull(seen);
            Assert.True(File.Exists(Path.Combine(dir, "scope 1.png")));
            // b.png still holds its blue picture; reading through a MemoryStream leaves the file
            // unlocked.
            Assert.Equal(Color.Blue.ToArgb(), new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(dir, "b.png")))).GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void DeleteRemovesTheFileByKeyAndByMenu()
        {
            Picture(Path.Combine(dir, "a.png"), 10, 10, Color.Red, ImageFormat.Png);
            Picture(Path.Combine(dir, "b.png"), 10, 10, Color.Red, ImageFormat.Png);
            Open();
            Select("a.png");
            // Delete removes the selected file from disk and from the list.
            Key(Keys.Delete);
            Assert.False(File.Exists(Path.Combine(dir, "a.png")));
            ListView v = Ui.Field<ListView>(form, "picView");
            Assert.Equal(new[] { "b.png" }, v.Items.Cast<ListViewItem>().Select(i => i.Text));
            Select("b.png");
            // The menu entry does the same for the selected item.
            Ui.Field<ToolStripMenuItem>(form, "deleteToolStripMenuItem").PerformClick();
            Assert.Empty(Directory.GetFiles(dir));
            Assert.Empty(v.Items);
        }

        [Fact]
        public void CopyPutsTheImageOrTheFileOnTheClipboard()
        {
            string file = Path.Combine(dir, "a.png");
            Picture(file, 30, 20, Color.Red, ImageFormat.Png);
            Open();
            Select("a.png");
            // Control+C puts the picture on the clipboard; Control+F then replaces it with the
            // file.
            Key(Keys.Control | Keys.C);
            Assert.True(Clipboard.ContainsImage());
            Key(Keys.Control | Keys.F);
            Assert.False(Clipboard.ContainsImage());
            // (Mono's Clipboard.GetFileDropList fails its own cast: read the data object)
            string[] files = (string[])Clipboard.GetDataObject().GetData(DataFormats.FileDrop);
            // Both paths go through GetFullPath so differences in how they are written do not
            // matter.
            Assert.Equal(Path.GetFullPath(file), Path.GetFullPath(files.Single()));
        }

        [Fact]
        public void WindowSizeSplitterAndViewComeBackAtTheNextStart()
        {
            Open();
            form.Size = new Size(900, 600);
            Ui.Field<SplitContainer>(form, "splitContainer1").SplitterDistance = 300;
            Ui.Field<ToolStripMenuItem>(form, "smallToolStripMenuItem").PerformClick();
            // Closing writes the layout to the settings file checked next.
            form.Close();
            Assert.True(File.Exists(Path.Combine(AppData, "Hameg Instruments", "HMScreenshot", "HMScreenshot.set")));

            // A new window reads the layout back.
            Open();
            Assert.Equal(new Size(900, 600), form.Size);
            Assert.Equal(300, Ui.Field<SplitContainer>(form, "splitContainer1").SplitterDistance);
            Assert.Equal(View.Details, Ui.Field<ListView>(form, "picView").View);
        }

        /// <summary>
        /// libc calls, so this test needs a Unix system.
        /// </summary>
        [DllImport("libc")] static extern int chmod(string path, int mode);
        [DllImport("libc")] static extern int seteuid(int uid);

        [Fact]
        public void UnreadableFolderWritesAReportThatReadsBack()
        {
            Open();
            // Error reports are written into this folder.
            string errors = Path.Combine(AppData, "Mivomex Instruments", "GlobalSettings", "Errors");
            Directory.CreateDirectory(errors);
            string locked = Path.Combine(dir, "locked");
            Directory.CreateDirectory(locked);
            // root reads any folder: take another user for the read, with the report folder open to it
            for (string d = errors; d.Length > 1; d = Path.GetDirectoryName(d)) chmod(d, 0x1ff);
            chmod(dir, 0x1ff);
            // Mode 0 removes every permission bit from locked.
            chmod(locked, 0);
            // The folder is set directly, in the backslash form the program uses, so ReLoadFolder
            // reads the locked folder.
            typeof(MainForm).GetField("Screenshots", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, locked.Replace('/', '\\') + "\\");
            // other is true only when the switch of user succeeded; the finally block switches
            // back even if the reload throws.
            bool other = seteuid(65534) == 0;
            try { Ui.Call(form, "ReLoadFolder"); }
            finally { if (other) seteuid(0); }

            // The failed read leaves exactly one report.
            string report = Assert.Single(Directory.GetFiles(errors, "*.hmex"));
            HMExplorer.HMException ex = new HMExplorer.HMException();
            ex.Open(report);
            Assert.IsType<UnauthorizedAccessException>(ex.Error);
            Assert.Contains("locked", ex.Error.Message);
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id, ex.ProcessID);
            Assert.True(Math.Abs((DateTime.Now - ex.ReportDate).TotalMinutes) < 1);
            // The report's values include the error message under Error.Message.
            Assert.Contains(ex.GetAllValues(), v => v[0] == "Error.Message" && v[1] == ex.Error.Message);

            // a file that holds something other than a report's values is refused before that is built
            string foreign = Path.Combine(dir, "foreign.hmex");
            // A valid serialized object, just not a report.
            using (Stream s = File.Create(foreign)) new BinaryFormatter().Serialize(s, new NotAReport());
            Assert.Throws<SerializationException>(() => new HMExplorer.HMException().Open(foreign));
            // Built stays false, so the object was refused before its deserialization callback
            // could run.
            Assert.False(NotAReport.Built);
        }

        [Serializable]
        public class NotAReport
        {
            /// <summary>
            /// Static, so it is set by any deserialization of this type.
            /// </summary>
            public static bool Built;
            [OnDeserialized] void Done(StreamingContext c) { Built = true; }
        }

        [Fact]
        public void TextsFollowTheLanguageOfGlobalSet()
        {
            // Replaces the English setting from the constructor before the window opens.
            Ui.GlobalSet("Hameg Instruments", dir.Replace('/', '\\') + "\\", "fr-FR");
            Open();
            Assert.Equal("Charger", Ui.Field<Button>(form, "bDownload").Text);
            Assert.Equal("Supprimer", Ui.Field<ToolStripMenuItem>(form, "deleteToolStripMenuItem").Text);
            Assert.Equal("Copie d'écran", Ui.Field<GroupBox>(form, "gDownload").Text);
        }

        [Fact]
        public void EveryLanguageHoldsEveryTextTheProgramAsksFor()
        {
            // Each language file must hold each key the program asks for.
            foreach (string language in new[] { "en", "de", "es", "fr", "ru" })
            foreach (string key in new[] { "Name", "asBMP", "asGIF", "asPNG", "Download", "GroupName", "SaveToCliboardAsImage", "SaveToCliboardAsFile",
                "Refresh", "Delete", "Rename", "View", "LargeIcons", "SmallIcons", "NoDeviceIsSelected", "Cancel", "OK", "SelectDevice",
                "ErrorStage1", "ErrorStage2", "ErrorStage3", "ErrorStage4", "ErrorStage5", "ErrorStage6", "LoadingImage", "Ready", "SavingImage",
                "Preparing", "MessageDownloadingImage" })
            {
                // GetString returns null for a missing key, which fails the next assert.
                string text = new System.Resources.ResourceManager("CalraLin.Language_" + language, typeof(MainForm).Assembly).GetString(key);
                Assert.False(string.IsNullOrEmpty(text), language + " " + key);
                // A text with an unfilled placeholder is counted as wrong.
                Assert.DoesNotContain("{0}", text);
            }
        }

        [Fact]
        public void HostCallsDescribeTheModule()
        {
            // The host calls are static and need no window.
            Assert.Equal(new[] { "HMScreenshot", "1.0" }, MainForm.GetInfoForExplorer("en-US"));
            Assert.Contains(DeviceType.HMO1022, DeviceToEnum.ConvertStringToEnums(MainForm.GetSupportedDevices("en-US")));
            // No supported device maps to Unknown.
            Assert.DoesNotContain(DeviceType.Unknown, DeviceToEnum.ConvertStringToEnums(MainForm.GetSupportedDevices("en-US")));
            Assert.StartsWith("Ce plugin", MainForm.GetModulDescription("fr-FR"));
            Assert.Equal(2, MainForm.GetModulImages("en-US").Length);
            MivomexIO io = new MivomexIOCollection().GetItems(DeviceType.HMO1022)[0].MivomexIO;
            // With the interface passed in, the window binds it and names the file after its type.
            Open(new MainForm(io, new MivomexIOCollection()));
            Assert.Equal("HMO1022", Ui.Field<TextBox>(form, "textFilename").Text);
        }
    }
}
