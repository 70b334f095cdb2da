/*
 * Lets the user edit the colors held by a MainForm while that form stays live. Each swatch button
 * opens the shared colorDialog1, writes the chosen color straight into a MainForm property and
 * then repaints itself from that property. The constructor snapshots all ten colors after filling
 * the swatches. Cancel writes that snapshot back and redraws, while OK and Preview only ask
 * MainForm to redraw with whatever it currently holds. Captions come from the ResourceManager
 * passed in, through LoadLanguage.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
namespace CalraLin
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Owning form whose color properties are read and written directly. The constructor
        /// dereferences it, so it must be non-null.
        /// </summary>
        MainForm main = null;

        /// <summary>
        /// Snapshot of MainForm's colors taken when the form opens; RestoreActualColor copies it
        /// back when the user cancels.
        /// </summary>
        Color sColor1, sColor2, sColor3, sColor4, sColorFill1, sColorFill2, sColorGrid, sMainBack1, sMainBack2, sNumerics;

        /// <summary>
        /// Source of every caption set in LoadLanguage; assigned before LoadLanguage runs.
        /// </summary>
        ResourceManager rm = null;
        public SettingsForm(MainForm mainform,ResourceManager r)
        {
            InitializeComponent();
            this.rm = r;
            this.main = mainform;

            // Replaces the four items set in InitializeComponent, so the switch below searches
            // only these names.
            cLanguage.Items.Clear();
            cLanguage.Items.Add("English");
            cLanguage.Items.Add("Deutsch");
            cLanguage.Items.Add("Spain");
            cLanguage.Items.Add("Русский");

            // "fr-FR", and any code not listed, leaves SelectedIndex unset, so no entry is
            // selected.
            switch (main.Language)
            {
                case "en-US": cLanguage.SelectedIndex = cLanguage.Items.IndexOf("English"); break;
                case "de-DE": cLanguage.SelectedIndex = cLanguage.Items.IndexOf("Deutsch"); break;
                case "es-ES": cLanguage.SelectedIndex = cLanguage.Items.IndexOf("Spain"); break;
                case "fr-FR": break;
                case "ru-RU": cLanguage.SelectedIndex = cLanguage.Items.IndexOf("Русский"); break;
            }
            // The snapshot is taken after the swatches are filled; both steps only read from main,
            // so the snapshot equals the colors at opening time.
            LoadLanguage();
            RefreshColorsOnButtons();
            SaveActualColors();
        }

        /// <summary>
        /// Public so captions can be reloaded; each key is looked up as written, including
        /// "Nummerics".
        /// </summary>
        public void LoadLanguage()
        {
            grColor.Text = rm.GetString("Colors");
            grLanguage.Text = rm.GetString("Language");

            lCurve1.Text = rm.GetString("Curve1");
            lCurve2.Text = rm.GetString("Curve2");
            lCurve3.Text = rm.GetString("Curve3");
            lCurve4.Text = rm.GetString("Curve4");
            
            lMainBackColor1.Text = rm.GetString("MainBack1");
            lMainBackColor2.Text = rm.GetString("MainBack2");

            lMainColor1.Text = rm.GetString("Main1");
            lMainColor2.Text = rm.GetString("Main2");
            
            lNumerics.Text = rm.GetString("Nummerics");
            lGrid.Text = rm.GetString("Grid");

            bResetColor.Text = rm.GetString("Restore");
            bPreview.Text = rm.GetString("Preview");

            bOK.Text = rm.GetString("OK");
            bCancel.Text = rm.GetString("Cancel");

            Text = rm.GetString("Settings");
        }

        private void SaveActualColors()
        {
            sColor1=main.Color1;
            sColor2 = main.Color2;
            sColor3 = main.Color3;
            sColor4 = main.Color4;
            sColorFill1=main.ColorFill1;
            sColorFill2 = main.ColorFill2;
            sColorGrid = main.ColorGrid;
            sMainBack1=main.MainBack1;
            sMainBack2 = main.MainBack2;
            sNumerics = main.Numerics;
        }

        /// <summary>
        /// Field-for-field inverse of SaveActualColors; it does not redraw, so callers must follow
        /// it with main.RefreshColor.
        /// </summary>
        private void RestoreActualColor()
        {
            main.Color1 = sColor1;
            main.Color2 = sColor2;
            main.Color3 = sColor3;
            main.Color4 = sColor4;
            main.ColorFill1 = sColorFill1;
            main.ColorFill2 = sColorFill2;
            main.ColorGrid=sColorGrid;
            main.MainBack1=sMainBack1;
            main.MainBack2=sMainBack2;
            main.Numerics = sNumerics;
        }

        /// <summary>
        /// The "main color" swatches show ColorFill1 and ColorFill2, and the background swatches
        /// show MainBack1 and MainBack2.
        /// </summary>
        private void RefreshColorsOnButtons()
        {
            bMainBackColor1.BackColor = main.MainBack1;
            bMainBackColor2.BackColor = main.MainBack2;
            bMainColor1.BackColor = main.ColorFill1;
            bMainColor2.BackColor = main.ColorFill2;
            bGrid.BackColor = main.ColorGrid;
            bNumerics.BackColor = main.Numerics;
            bCurve1.BackColor = main.Color1;
            bCurve2.BackColor = main.Color2;
            bCurve3.BackColor = main.Color3;
            bCurve4.BackColor = main.Color4;
        }

        /// <summary>
        /// If the dialog is cancelled the property is left alone, and the swatch is simply
        /// repainted with its current value.
        /// </summary>
        private void bMainBackColor1_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.MainBack1 = colorDialog1.Color;
            bMainBackColor1.BackColor = main.MainBack1; 
        }

        private void bMainBackColor2_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.MainBack2 = colorDialog1.Color;
            bMainBackColor2.BackColor = main.MainBack2; 
        }

        /// <summary>
        /// Edits are already stored in main, so OK only redraws and closes, discarding the
        /// snapshot.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            main.RefreshColor();
            Close();
        }

        private void bMainColor1_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.ColorFill1 = colorDialog1.Color;
            bMainColor1.BackColor = main.ColorFill1;
        }

        private void bMainColor2_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.ColorFill2 = colorDialog1.Color;
            bMainColor2.BackColor = main.ColorFill2; 
        }

        private void bGrid_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.ColorGrid = colorDialog1.Color;
            bGrid.BackColor = main.ColorGrid; 
        }

        /// <summary>
        /// DefaultColors changes main but not the snapshot, so Cancel afterwards still brings back
        /// the colors from when the form opened.
        /// </summary>
        private void bResetColor_Click(object sender, EventArgs e)
        {
            main.DefaultColors();
            RefreshColorsOnButtons();
        }

        private void bNumerics_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) main.Numerics = colorDialog1.Color;
            bNumerics.BackColor = main.Numerics; 
        }

        /// <summary>
        /// Redraws MainForm with the pending colors without closing, so they can be judged before
        /// OK or Cancel.
        /// </summary>
        private void bPreview_Click(object sender, EventArgs e)
        {
            main.RefreshColor();
        }

        private void grLanguage_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restore must run before RefreshColor, otherwise the redraw would show the edited colors.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            RestoreActualColor();
            main.RefreshColor();
            Close();
        }

        /// <summary>
        /// A picked color is stored only if it differs from the other three curve colors. For
        /// example, if Color2 is red and red is picked here, Color1 keeps its old value and the
        /// swatch is repainted with that old color.
        /// </summary>
        private void bCurve1_Click(object sender, EventArgs e)
        {
            if ((colorDialog1.ShowDialog() == DialogResult.OK) 
                && (main.Color2 != colorDialog1.Color) 
                && (main.Color3 != colorDialog1.Color)
                && (main.Color4 != colorDialog1.Color))  main.Color1 = colorDialog1.Color;
            bCurve1.BackColor = main.Color1;
        }

        /// <summary>
        /// Same uniqueness check as curve 1, comparing against curves 1, 3 and 4.
        /// </summary>
        private void bCurve2_Click(object sender, EventArgs e)
        {
            if ((colorDialog1.ShowDialog() == DialogResult.OK) 
                && (main.Color1 != colorDialog1.Color) 
                && (main.Color3 != colorDialog1.Color)
                && (main.Color4 != colorDialog1.Color))  main.Color2 = colorDialog1.Color;
            bCurve2.BackColor = main.Color2;
        }

        /// <summary>
        /// Same uniqueness check, against curves 1, 2 and 4.
        /// </summary>
        private void bCurve3_Click(object sender, EventArgs e)
        {
            if ((colorDialog1.ShowDialog() == DialogResult.OK) 
                && (main.Color1 != colorDialog1.Color) 
                && (main.Color2 != colorDialog1.Color)
                && (main.Color4 != colorDialog1.Color))  main.Color3 = colorDialog1.Color;
                bCurve3.BackColor = main.Color3;
        }

        /// <summary>
        /// Same uniqueness check, against curves 1, 2 and 3.
        /// </summary>
        private void bCurve4_Click(object sender, EventArgs e)
        {
            if ((colorDialog1.ShowDialog() == DialogResult.OK) 
                && (main.Color1 != colorDialog1.Color) 
                && (main.Color2 != colorDialog1.Color)
                && (main.Color3 != colorDialog1.Color))  main.Color4 = colorDialog1.Color;
            bCurve4.BackColor = main.Color4;
        }
    }
}
