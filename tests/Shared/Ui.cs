// Test helper: answers the modal windows a program opens (file dialogs, message boxes, pickers) from a
// Windows Forms timer on the test's thread, so that no test waits on a person.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalraLin.Tests
{
    public static class Ui
    {
        /// <summary>Calls handler with each window that opens until it returns true; the handler runs inside the modal loop.</summary>
        public static void Answer(Func<Form, bool> handler)
        {
            Func<Form, bool> answer = handler;
            handler = f => { answered.Add(f); return answer(f); };
            Timer t = new Timer { Interval = 100 };
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Visible && !seen.Contains(f) && handler(f)) { t.Stop(); t.Dispose(); return; }
            };
            t.Start();
        }

        static readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>Disposes the windows handed to Answer's handlers: the program leaves its closed dialogs undisposed, and one that
        /// owns the message boxes it showed crashes Mono's finalizer at unload (the owner's layout runs on finalized fonts).</summary>
        public static void DisposeAnswered()
        {
            foreach (Form f in answered) f.Dispose();
            answered.Clear();
        }

        /// <summary>Answers the next file dialog with the given path, or cancels it when path is null.</summary>
        public static void FileDialog(string path)
        {
            Answer(f =>
            {
                if (!(Owner(f) is FileDialog)) return false;
                if (path == null) { Buttons(f).First(b => b.Text == "Cancel").PerformClick(); return true; }
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Buttons(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                return true;
            });
        }

        /// <summary>Closes the next message box with the given button and hands its text to seen.</summary>
        public static void MessageBox(string button = "OK", Action<string> seen = null)
        {
            Answer(f =>
            {
                if (f.GetType().Name != "MessageBoxForm") return false;
                if (seen != null) seen((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                Buttons(f).First(b => b.Text == button).PerformClick();
                return true;
            });
        }

        /// <summary>Writes Global.set as the host writes it: four folders, then the language.</summary>
        public static void GlobalSet(string vendor, string folder, string language)
        {
            string dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vendor, "GlobalSettings");
            System.IO.Directory.CreateDirectory(dir);
            using (System.IO.Stream s = System.IO.File.Create(System.IO.Path.Combine(dir, "Global.set")))
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                foreach (string v in new[] { folder, folder, folder, folder, language }) bf.Serialize(s, v);
            }
        }

        public static object Owner(Form f)
        {
            FieldInfo fi = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi == null ? null : fi.GetValue(f);
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }

        public static IEnumerable<Button> Buttons(Form f) { return All(f).OfType<Button>(); }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(o, args);
        }
    }
}
