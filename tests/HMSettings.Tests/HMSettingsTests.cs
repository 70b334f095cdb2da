/*
 * Tests the settings window against an RXX003 interface: saving writes the multimeter
 * configuration bytes to a chosen file, loading puts them back, and unsupported, dropped or
 * missing instruments change the title and disable Save and Load. The constructor binds an
 * HMDevice to that interface, so tests set and read the configuration directly. Dispose deletes
 * the global settings file if present and clears the interface's busy flag for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HMDeviceSpace;
using Mivomex_IO_Functions;
using Xunit;

namespace CalraLin.Tests
{
    public class HMSettingsTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "hmsettings" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The one interface every test uses; its busy flag is cleared in Dispose.
        /// </summary>
        readonly MivomexIO io = new MivomexIOCollection().GetItems(DeviceType.RXX003)[0].MivomexIO;
        readonly HMDevice instrument = new HMDevice();

        public HMSettingsTests()
        {
            Directory.CreateDirectory(dir);
            instrument.ChooseDevice(io);
        }

        public void Dispose()
        {
            string global = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mivomex Instruments", "GlobalSettings", "Global.set");
            if (File.Exists(global)) File.Delete(global);
            io.IsBusy = false;
        }

        [Fact]
        public void SaveWritesTheConfigurationAndLoadPutsItBack()
        {
            // Any bytes serve; the file must hold exactly these.
            byte[] saved = Encoding.ASCII.GetBytes("range=10V;filter=on");
            instrument.Multimeter.SetConfiguration(saved);
            MainForm form = new MainForm(new MivomexIOCollection(), io);
            form.Show();
            // Showing the window opens the port.
            Assert.True(io.IsOpen());
            string file = Path.Combine(dir, "RXX003.HDS");

            Ui.FileDialog(file);
            Ui.Field<Button>(form, "bSave").PerformClick();
            // The file holds the configuration bytes with nothing added.
            Assert.Equal(saved, File.ReadAllBytes(file));
            Assert.StartsWith("Saved", Ui.Field<TextBox>(form, "textBox1").Text);

            // Changed first, so the load has something to undo.
            instrument.Multimeter.SetConfiguration(Encoding.ASCII.GetBytes("changed"));
            Ui.FileDialog(file);
            Ui.Field<Button>(form, "bLoad").PerformClick();
            Assert.Equal(saved, instrument.Multimeter.GetConfiguration());
            // The status line names the loaded file.
            Assert.Matches("^Loaded .*RXX003.HDS$", Ui.Field<TextBox>(form, "textBox1").Text);
            form.Dispose();
        }

        [Fact]
        public void HandedAnUnsupportedInstrumentShowsItsTypeWithSaveAndLoadDisabled()
        {
            MivomexIO scope = new MivomexIOCollection().GetItems(DeviceType.HMO1022)[0].MivomexIO;
            MainForm form = new MainForm(new MivomexIOCollection(), scope);
            // The title ends with the instrument type even when it is not supported.
            Assert.EndsWith("HMO1022", form.Text);
            Assert.False(Ui.Field<Button>(form, "bSave").Enabled);
            Assert.False(Ui.Field<Button>(form, "bLoad").Enabled);
            form.Dispose();
        }

        [Fact]
        public void CancelledSaveDialogWritesNothing()
        {
            MainForm form = new MainForm(new MivomexIOCollection(), io);
            form.Show();
            Ui.FileDialog(null);
            Ui.Field<Button>(form, "bSave").PerformClick();
            Assert.Empty(Directory.GetFiles(dir));
            form.Dispose();
        }

        [Fact]
        public void DeviceDialogListsTheInstrumentAndCancelClosesTheProgram()
        {
            string[] listed = null;
            Ui.Answer(f =>
            {
                if (!(f is SelectDeviceForm)) return false;
                listed = Ui.Field<ComboBox>(f, "cList").Items.Cast<string>().ToArray();
                // Cancel is pressed while the constructor is still running, so listed is filled
                // before Show.
                Ui.Field<Button>(f, "bCancel").PerformClick();
                return true;
            });
            MainForm form = new MainForm(new MivomexIOCollection());
            Assert.Contains(listed, s => s.StartsWith("RXX003 - "));
            form.Show();
            // One pump lets the close that follows the cancel run.
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void GlobalSetNamingGermanGivesGermanTexts()
        {
            Ui.GlobalSet("Mivomex Instruments", dir, "de-DE");
            MainForm form = new MainForm(new MivomexIOCollection(), io);
            Assert.Equal("Speichern", Ui.Field<Button>(form, "bSave").Text);
            Assert.Equal("Laden", Ui.Field<Button>(form, "bLoad").Text);
            Assert.StartsWith("Einstellungen von RXX003", form.Text);
            form.Dispose();

            // a Global.set cut short in writing: the program starts in English
            string global = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mivomex Instruments", "GlobalSettings", "Global.set");
            // Only the first 60 bytes are kept, as if writing had stopped part way.
            File.WriteAllBytes(global, File.ReadAllBytes(global).Take(60).ToArray());
            // The cut-short file gives English texts instead of an error.
            form = new MainForm(new MivomexIOCollection(), io);
            Assert.Equal("Save", Ui.Field<Button>(form, "bSave").Text);
            Assert.StartsWith("Settings of RXX003", form.Text);
            form.Dispose();
        }

        [Fact]
        public void DroppedInterfaceBecomesTheInstrumentAndOneWithoutAnInstrumentDisablesSaveAndLoad()
        {
            MivomexIO scope = new MivomexIOCollection().GetItems(DeviceType.HMO1022)[0].MivomexIO;
            MainForm form = new MainForm(new MivomexIOCollection(), scope);
            Drop(form, io);
            Assert.EndsWith("RXX003", form.Text);
            Assert.True(Ui.Field<Button>(form, "bSave").Enabled);

            // An interface with no instrument behind it shows Unknown.
            Drop(form, new MivomexIO());
            Assert.EndsWith("Unknown", form.Text);
            Assert.False(Ui.Field<Button>(form, "bSave").Enabled);
            Assert.False(Ui.Field<Button>(form, "bLoad").Enabled);
            form.Dispose();
        }

        /// <summary>
        /// Hands an interface to the window's drop handler as a drag from another window would.
        /// </summary>
        static void Drop(MainForm form, MivomexIO link)
        {
            DataObject data = new DataObject();
            data.SetData(typeof(MivomexIO_USB).FullName, link);
            Ui.Call(form, "MainForm_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }
    }
}
