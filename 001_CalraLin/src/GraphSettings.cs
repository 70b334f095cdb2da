/*
 * Tool window that edits the X and Y scale limits and the linear/log X axis of a shared
 * ZedGraphControl. Each time it becomes visible, it copies the pane's current scale into the
 * fields. Apply writes them back and redraws. A user close only hides it, so the same instance can
 * be shown again.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace CalraLin
{
    /// <summary>
    /// Fenster für die Skalierung des Plots, wird beim Schliessen nur versteckt
    /// </summary>
    public class GraphSettings : Form
    {
        ZedGraphControl zgc;

        private Label Label_Frequency;
        private Label Label_Level;
        private Label Label_Modus;
        private TextBox textBox_FreqMin;
        private TextBox textBox_FreqMax;
        private TextBox textBox_LevelMin;
        private TextBox textBox_LevelMax;
        private ComboBox comboBox_Modus;
        private Button Apply;

        public GraphSettings(ZedGraphControl z, ResourceManager rm)
        {
            zgc = z;
            InitializeComponent();

            Text = Calraro.Common.GetString("toolStripButton_Scale", rm);
            Calraro.Common.SetString(Label_Frequency, rm);
            Calraro.Common.SetString(Label_Level, rm);
            Calraro.Common.SetString(Label_Modus, rm);
            Calraro.Common.SetString(Apply, rm);
        }

        // aktuelle Skalierung anzeigen
        private void GraphSettings_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires on hiding; the fields are refreshed only when the window
            // is shown.
            if (!Visible)
                return;

            GraphPane pane = zgc.GraphPane;
            textBox_FreqMin.Text = pane.XAxis.Scale.Min.ToString();
            textBox_FreqMax.Text = pane.XAxis.Scale.Max.ToString();
            textBox_LevelMin.Text = pane.YAxis.Scale.Min.ToString();
            textBox_LevelMax.Text = pane.YAxis.Scale.Max.ToString();
            // Index 0 is "Lin" and index 1 is "Log" in the combo box items.
            comboBox_Modus.SelectedIndex = pane.XAxis.Type == AxisType.Log ? 1 : 0;
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            GraphPane pane = zgc.GraphPane;

            // The type is set before SetScale reads pane.XAxis.Scale, so the limits go to the
            // scale of the chosen type.
            pane.XAxis.Type = comboBox_Modus.SelectedIndex == 1 ? AxisType.Log : AxisType.Linear;
            SetScale(pane.XAxis.Scale, textBox_FreqMin, textBox_FreqMax);
            SetScale(pane.YAxis.Scale, textBox_LevelMin, textBox_LevelMax);

            zgc.AxisChange();
            zgc.Invalidate();
        }

        // feste Grenzen aus den Eingaben (die Log-Skala setzt MinAuto/MaxAuto nicht selbst zurück)
        private void SetScale(Scale scale, TextBox min, TextBox max)
        {
            double v;
            // Text that does not parse leaves that bound and its auto flag unchanged, so typing
            // "abc" keeps the old minimum. Parsing uses the current culture, like ToString when
            // the fields are filled.
            if (double.TryParse(min.Text, out v)) { scale.Min = v; scale.MinAuto = false; }
            if (double.TryParse(max.Text, out v)) { scale.Max = v; scale.MaxAuto = false; }
        }

        private void GraphSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as shutdown of the owner or the application, still
                // close the form.
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.Label_Frequency = new Label();
            this.Label_Level = new Label();
            this.Label_Modus = new Label();
            this.textBox_FreqMin = new TextBox();
            this.textBox_FreqMax = new TextBox();
            this.textBox_LevelMin = new TextBox();
            this.textBox_LevelMax = new TextBox();
            this.comboBox_Modus = new ComboBox();
            this.Apply = new Button();
            this.SuspendLayout();
            // 
            // Label_Frequency
            // 
            this.Label_Frequency.AutoSize = true;
            this.Label_Frequency.Location = new Point(12, 15);
            this.Label_Frequency.Name = "Label_Frequency";
            this.Label_Frequency.Text = "Frequency";
            // 
            // Label_Level
            // 
            this.Label_Level.AutoSize = true;
            this.Label_Level.Location = new Point(12, 41);
            this.Label_Level.Name = "Label_Level";
            this.Label_Level.Text = "Level";
            // 
            // Label_Modus
            // 
            this.Label_Modus.AutoSize = true;
            this.Label_Modus.Location = new Point(12, 67);
            this.Label_Modus.Name = "Label_Modus";
            this.Label_Modus.Text = "Modus";
            // 
            // textBox_FreqMin
            // 
            this.textBox_FreqMin.Location = new Point(90, 12);
            this.textBox_FreqMin.Name = "textBox_FreqMin";
            this.textBox_FreqMin.Size = new Size(100, 20);
            // 
            // textBox_FreqMax
            // 
            this.textBox_FreqMax.Location = new Point(196, 12);
            this.textBox_FreqMax.Name = "textBox_FreqMax";
            this.textBox_FreqMax.Size = new Size(100, 20);
            // 
            // textBox_LevelMin
            // 
            this.textBox_LevelMin.Location = new Point(90, 38);
            this.textBox_LevelMin.Name = "textBox_LevelMin";
            this.textBox_LevelMin.Size = new Size(100, 20);
            // 
            // textBox_LevelMax
            // 
            this.textBox_LevelMax.Location = new Point(196, 38);
            this.textBox_LevelMax.Name = "textBox_LevelMax";
            this.textBox_LevelMax.Size = new Size(100, 20);
            // 
            // comboBox_Modus
            // 
            this.comboBox_Modus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Modus.Items.AddRange(new object[] { "Lin", "Log" });
            this.comboBox_Modus.Location = new Point(90, 64);
            this.comboBox_Modus.Name = "comboBox_Modus";
            this.comboBox_Modus.Size = new Size(100, 21);
            // 
            // Apply
            // 
            this.Apply.Location = new Point(221, 91);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.Text = "Apply";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            // 
            // GraphSettings
            // 
            this.AcceptButton = this.Apply;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(308, 126);
            this.Controls.Add(this.Label_Frequency);
            this.Controls.Add(this.Label_Level);
            this.Controls.Add(this.Label_Modus);
            this.Controls.Add(this.textBox_FreqMin);
            this.Controls.Add(this.textBox_FreqMax);
            this.Controls.Add(this.textBox_LevelMin);
            this.Controls.Add(this.textBox_LevelMax);
            this.Controls.Add(this.comboBox_Modus);
            this.Controls.Add(this.Apply);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "GraphSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.VisibleChanged += new EventHandler(this.GraphSettings_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.GraphSettings_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
