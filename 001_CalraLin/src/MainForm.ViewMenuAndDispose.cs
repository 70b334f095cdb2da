/*
 * Keeps the view menu's check marks for the peak detector and marker tools in line with the lower
 * split panels, and lets those menu items switch the tools. Dispose releases the designer
 * components before the base form.
 */
using System.Windows.Forms;
using ZedGraph;
using System;

namespace CalraLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Both tools sit in the lower vertical split, so while the lower pane of the horizontal
        /// split is collapsed neither can be visible and both marks are cleared.
        /// </summary>
        private void ansichtToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            if (!splitContainerHorz.Panel2Collapsed)
            {
                peakdetektorToolStripMenuItem.Checked = !splitContainerVertLower.Panel1Collapsed;
                markerToolStripMenuItem.Checked = !splitContainerVertLower.Panel2Collapsed;
            }
            else
            {
                peakdetektorToolStripMenuItem.Checked = false;
                markerToolStripMenuItem.Checked = false;
            }
        }
        private void peakdetektorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Sets the tool to the negation of the current check mark, which the drop-down handler
            // refreshed from the panel state when the menu opened.
            ToolsPeakdetektor = !peakdetektorToolStripMenuItem.Checked;
        }
        private void markerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolsMarker = !markerToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not from a finalizer, and
            // only if the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
