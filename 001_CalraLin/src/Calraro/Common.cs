using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Calraro
{
    /// <summary>
    /// Gemeinsame Hilfsfunktionen für Sprachtexte und Programminfos
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Liefert den Text zum Schlüssel, den Schlüssel selbst wenn der Text fehlt
        /// </summary>
        public static string GetString(string key, ResourceManager rm)
        {
            string text = GetText(key, rm);

            if (text == null)
                return key;

            return text;
        }

        /// <summary>
        /// Setzt den Text eines Menüeintrags nach seinem Namen
        /// </summary>
        public static void SetString(ToolStripItem item, ResourceManager rm)
        {
            string text = GetText(item.Name, rm);
            if (text != null)
                item.Text = text;
        }

        /// <summary>
        /// Setzt den Text eines Steuerelements nach seinem Namen
        /// </summary>
        public static void SetString(Control control, ResourceManager rm)
        {
            string text = GetText(control.Name, rm);
            if (text != null)
                control.Text = text;
        }

        /// <summary>
        /// Erstellungsdatum des Programms
        /// </summary>
        public static string GetBuildDate()
        {
            return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToShortDateString();
        }

        private static string GetText(string key, ResourceManager rm)
        {
            try
            {
                return rm.GetString(key);
            }
            catch
            {
                return null;
            }
        }
    }
}
