namespace CalraLin
{
    /// <summary>
    /// Die Klasse beihntalt alles über eine Massenbox.
    /// Sie ist als eigene Klasse überflüssig, wird aber spaeter für andere
    /// Formulare gebraucht.
    /// </summary>
    class OwnMessageBox
    {
        /// <summary>
        /// Blendet eine Masegebox ein
        /// </summary>
        /// <param name="text">Mitteilung</param>
        /// <returns>Die Schaltfläche die gedrueckt wurde</returns>
        public static System.Windows.Forms.DialogResult Show(string text)
        {
            return Show(text, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
        }
        /// <summary>
        /// Blendet eine Masegebox ein
        /// </summary>
        /// <param name="text">Mitteilung</param>
        /// <param name="caption">Headerzeile</param>
        /// <returns>Die Schaltfläche die gedrueckt wurde</returns>
        public static System.Windows.Forms.DialogResult Show(string text, string caption)
        {
            return Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
        }
        /// <summary>
        /// Blendet eine Masegebox ein
        /// </summary>
        /// <param name="text">Mitteilung</param>
        /// <param name="caption">Headerzeile</param>
        /// <param name="buttons">einzublendende Schaltleisten</param>
        /// <returns>Die Schaltfläche die gedrueckt wurde</returns>
        public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, System.Windows.Forms.MessageBoxIcon.None);
        }
        /// <summary>
        /// Blendet eine Masegebox ein
        /// </summary>
        /// <param name="text">Mitteilung</param>
        /// <param name="caption">Headerzeile</param>
        /// <param name="buttons">einzublendende Schaltleisten</param>
        /// <param name="icon">Symbol</param>
        /// <returns>Die Schaltfläche die gedrueckt wurde</returns>
        public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            using (Form_MessageBox box = new Form_MessageBox(text, caption, buttons, icon))
                return box.ShowDialog();
        }
    }
}
