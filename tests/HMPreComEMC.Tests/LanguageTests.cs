/*
 * Checks the language switch: the texts of menus, toolbars and grids, the message box button
 * texts, the language written to and read back from the settings file, the choice made at a first
 * start and for an unknown language, the help file chosen per language, and that every resource
 * set holds every declared key. Forms are created through Start, which records them so Dispose can
 * release them all. The constructor and Dispose both delete the settings file, so each test begins
 * like a first start. Dispose also restores the thread cultures, because the tests change them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HConfiguration;
using Xunit;

namespace CalraLin.Tests
{
    public class LanguageTests : IDisposable
    {
        /// <summary>
        /// Both cultures are captured when the test object is built. One test sets the UI culture
        /// to French, and a language switch may change the cultures as well, so Dispose puts them
        /// back.
        /// </summary>
        readonly CultureInfo ui = Thread.CurrentThread.CurrentUICulture, culture = Thread.CurrentThread.CurrentCulture;
        readonly List<MainForm> forms = new List<MainForm>();
        /// <summary>
        /// Set only by CloseMessageBoxes. Dispose stops it first, so its tick cannot run against
        /// forms that are being disposed.
        /// </summary>
        System.Windows.Forms.Timer boxes;

        public LanguageTests()
        {
            DeleteSettings();
        }

        public void Dispose()
        {
            if (boxes != null) boxes.Dispose();
            foreach (MainForm f in forms) f.Dispose();
            DeleteSettings();
            Thread.CurrentThread.CurrentUICulture = ui;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        MainForm Start()
        {
            MainForm form = new MainForm();
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static string Settings(MainForm form) { return form.ProgDataUserPath + "hm_precom_emc_settings.ini"; }

        void DeleteSettings()
        {
            // The file sits under the user's roaming application data folder. Nothing happens when
            // it does not exist.
            string ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hameg Instruments", "HM PreCom EMC", "hm_precom_emc_settings.ini");
            if (File.Exists(ini)) File.Delete(ini);
        }

        static ToolStripMenuItem Item(MainForm form, string name) { return Ui.Field<ToolStripMenuItem>(form, name); }

        /// <summary>
        /// Unlike the name-based walk used by the designer tests, this one returns every item on
        /// every level, each parent before its children.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                if (i is ToolStripDropDownItem)
                    foreach (ToolStripItem j in Items(((ToolStripDropDownItem)i).DropDownItems)) yield return j;
            }
        }

        // every menu and toolbar item the language switch names shows a text of its own
        static void AssertNoBlankTexts(MainForm form)
        {
            // The plotter's context menu is included here. A text equal to the item name (or a
            // tooltip equal to the name followed by "Tooltip") counts as a missing translation,
            // just like an empty text.
            foreach (string strip in new[] { "MainmenuStrip", "MaintoolStrip", "PeaktoolStrip", "MarkertoolStrip", "contextMenuStrip_Peaks", "contextMenuStrip_Marker", "contextMenuPlotter" })
                foreach (ToolStripItem i in Items(Ui.Field<ToolStrip>(form, strip).Items).Where(i => !(i is ToolStripSeparator) && !(i is ToolStripTextBox)))
                {
                    Assert.False(string.IsNullOrWhiteSpace(i.Text), strip + ": " + i.Name);
                    Assert.NotEqual(i.Name, i.Text);
                    if (i is ToolStripButton) Assert.NotEqual(i.Name + "Tooltip", i.ToolTipText);
                }
            // A column header left equal to its column name counts as untranslated as well.
            foreach (string grid in new[] { "dataGridViewPeaks", "dataGridViewMarker" })
                foreach (DataGridViewColumn c in Ui.Field<DataGridView>(form, grid).Columns)
                    Assert.NotEqual(c.Name, c.HeaderText);
        }

        [Fact]
        public void LanguageMenuSwitchesTheTextsAndTheMessageBoxButtons()
        {
            MainForm form = Start();
            // Each row gives the item to click, the expected language code, the Data menu text and
            // the Yes and Cancel button texts. English comes last, so the form is back in English
            // at the end.
            var expected = new[]
            {
                new { Item = "toolStripMenuItem_Language_German", Lang = "de-DE", Data = "Daten", Yes = "&Ja", Cancel = "&Abbrechen" },
                new { Item = "toolStripMenuItem_Language_Spanish", Lang = "es-ES", Data = "Datos", Yes = "&Sí", Cancel = "&Cancelar" },
                new { Item = "toolStripMenuItem_Language_France", Lang = "fr-FR", Data = "Données", Yes = "&Oui", Cancel = "&Annuler" },
                new { Item = "toolStripMenuItem_Language_English", Lang = "en-US", Data = "Data", Yes = "&Yes", Cancel = "&Cancel" },
            };
            foreach (var e in expected)
            {
                Item(form, e.Item).PerformClick();
                Assert.Equal(e.Lang, form.Language);
                // Exactly the clicked language must be checked in the Language menu.
                Assert.Equal(new[] { e.Item }, Item(form, "toolStripMenuItem_Language").DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name));
                Assert.Equal(e.Data, Item(form, "toolStripMenuItem_Data").Text);
                Assert.Equal(e.Yes, MessageBoxManager.Yes);
                Assert.Equal(e.Cancel, MessageBoxManager.Cancel);
                AssertNoBlankTexts(form);
            }
        }

        // closes the message boxes a start shows (settings that fail to load) and keeps their texts
        List<string> CloseMessageBoxes()
        {
            List<string> seen = new List<string>();
            // The timer ticks every 100 ms on the UI thread, so it only fires while messages are
            // pumped, for example by DoEvents in Start or by a modal box's own loop.
            boxes = new System.Windows.Forms.Timer { Interval = 100 };
            boxes.Tick += (s, e) =>
            {
                // The matching forms are copied with ToArray before any of them is closed, because
                // closing a form changes Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    // The box text is read by reflection from the box's private msgbox_text field.
                    seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.Close();
                }
            };
            boxes.Start();
            return seen;
        }

        [Fact]
        public void TheFirstStartTakesTheSystemLanguageAndTheChosenOneComesBackAtTheNextStartAndAnUnknownOneFallsBackToEnglish()
        {
            List<string> shown = CloseMessageBoxes();
            // With a French UI culture and no settings file, the first start has to check French.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            MainForm form = Start();
            Assert.Equal(new[] { "toolStripMenuItem_Language_France" }, Item(form, "toolStripMenuItem_Language").DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name));
            Item(form, "toolStripMenuItem_Language_Spanish").PerformClick();
            form.Close();
            // Closing the form writes "es-ES" as the value "lang" in section "0" of the settings
            // file.
            Assert.Equal("es-ES", new CfgFile(Settings(form)).getValue_String("0", "lang"));

            form = Start();
            Assert.Equal("es-ES", form.Language);
            Assert.True(Item(form, "toolStripMenuItem_Language_Spanish").Checked);
            Assert.Equal("Datos", Item(form, "toolStripMenuItem_Data").Text);
            form.Close();

            CfgFile cf = new CfgFile(Settings(form));
            // "it-IT" is none of the four offered languages, so the next start must fall back to
            // English.
            cf.setValue("0", "lang", "it-IT");
            cf.Save();
            form = Start();
            Assert.True(Item(form, "toolStripMenuItem_Language_English").Checked);
            Assert.Equal("Data", Item(form, "toolStripMenuItem_Data").Text);
            AssertNoBlankTexts(form);
            // None of the three starts may have shown a message box, such as one for settings that
            // fail to load.
            Assert.Empty(shown);
        }

        [Fact]
        public void HelpHandsTheViewerTheChmOfTheLanguage()
        {
            MainForm form = Start();
            string cwd = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "help" + Guid.NewGuid().ToString("N"));
            string program = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "touch"); // the viewer leaves the name it was handed in the working folder
            // The working folder is switched to the empty temporary folder, so any file name the
            // viewer leaves there is the only file in it.
            Environment.CurrentDirectory = dir;
            try
            {
                // German gets german.chm. French gets english.chm, so a language without a help
                // file of its own is handed the English one.
                foreach (var e in new[] { new { Item = "toolStripMenuItem_Language_German", Chm = "german.chm" },
                                          new { Item = "toolStripMenuItem_Language_France", Chm = "english.chm" } })
                {
                    Item(form, e.Item).PerformClick();
                    Item(form, "toolStripMenuItem_Help_ShowHelp").PerformClick();
                    // Waits up to 50 × 100 ms = 5 s for the viewer to leave the file, and stops as
                    // soon as the file is there.
                    for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, e.Chm)); i++) Thread.Sleep(100);
                    // The folder must hold exactly the expected file name, so a wrong or extra
                    // file fails.
                    Assert.Equal(new[] { e.Chm }, Directory.GetFiles(dir).Select(Path.GetFileName));
                    // The handed file has to exist beside the program and must not be empty.
                    Assert.True(new FileInfo(Path.Combine(program, e.Chm)).Length > 0);
                    // Removed so that the next language's round starts from an empty folder again.
                    File.Delete(Path.Combine(dir, e.Chm));
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EveryLanguageHoldsEveryKeyTheLanguageClassesDeclare()
        {
            Assembly program = typeof(MainForm).Assembly;
            // The keys are the union of the names of the static non-public string properties of
            // the three language classes, with duplicates removed.
            List<string> keys = new[] { "de", "en", "es" }
                .SelectMany(l => program.GetType("CalraLin.Lang_" + l).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).Distinct().ToList();
            // With 250 keys or fewer the test fails, so a near-empty key list cannot pass the loop
            // below.
            Assert.True(keys.Count > 250);
            foreach (string l in new[] { "de", "en", "es", "fr" })
            {
                // French is checked against the same keys. The set is read for the invariant
                // culture, created if needed and without falling back to parent cultures.
                ResourceSet set = new ResourceManager("CalraLin.Lang_" + l, program).GetResourceSet(CultureInfo.InvariantCulture, true, false);
                foreach (string key in keys)
                    Assert.False(string.IsNullOrEmpty(set.GetString(key)), l + ": " + key);
            }
        }
    }
}
