/*
 * A five-page wizard dialog that edits the settings of a Measurement: transducer, a list of
 * loss/gain elements, two limit lines, the frequency range, step and measurement time, and the
 * reference level, RBW and preamp. The constructor binds the combo boxes to the measurement's
 * binding sources, fills the text boxes from the measurement's stored strings, and only then
 * attaches the Leave and selection handlers through AddEvents; FormClosing detaches them again.
 * Next and Back switch which of five stacked group boxes is visible. Every text box is normalised
 * on Leave by a Validate method, which parses, clamps to a range and raises the shared
 * SettingCorrected flag. OKbutton_Click validates again and writes the values back into the
 * measurement and its spectrum only if nothing had to be corrected and the user accepts the
 * warnings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using Calraro;
using System.Text;

namespace CalraLin
{
    /// <summary>
    /// Holds one Measurement and one MainForm for its whole life. Edited values reach the
    /// measurement only in OKbutton_Click. Two kinds of change take effect at once instead: items
    /// loaded from a file through a combo box are inserted into the measurement's lists
    /// immediately, and RefreshLists clears and rebuilds the measurement's binding sources as soon
    /// as an editor closes.
    /// </summary>
    public class MeasSetupForm_Wizard : Form
    {
        // needed objects
        private Measurement measurement;
        /// <summary>
        /// Supplies the resource manager, the user data path and the software name for message
        /// boxes. OK also updates its peak toolbox, status bar, detector and peak/marker lists.
        /// </summary>
        private MainForm mainform;         
        /// <summary>
        /// True for a new measurement. It unlocks the frequency, step, transducer and loss/gain
        /// controls, and on OK it rebuilds the frequency pool, transducer and loss/gain list of the
        /// spectrum. When false, those parts of the spectrum are left as they are.
        /// </summary>
        private bool New;
        /// <summary>
        /// Used only by MeasSetupForm_Shown, which shows an information message once the form is
        /// visible.
        /// </summary>
        private bool Template;
        /// <summary>
        /// All of these are filled by ActualizeLanguage from the resource manager. on and off are
        /// also the only two items of the preamp combo box, in that order, so index 1 means off.
        /// </summary>
        private string
            on,
            off,
            Warning_String,
            Message_RefLevel_OutOfRange,
            Message_Frequency_OutOfRange,
            Message_InvalidEntry,
            Message_MeasTime_Prezision,
            Message_MeasTime_OutOfRange,
            Message_ItemInFileNotFound,
            Message_TemplateLoaded,
            Message_ItemNotDefinedForRange,
            Message_Warning_StepFilter,
            Message_Warning_String_Start,
            Message_Warning_String_End,
            Message_Error_String_Start,
            Message_Error_String_End;
        // List of the selected Loss/Gain elements
        private BindingList<Measurement.LossGain> LGElems;
        // SettingCorrected = true -> setting was corrected, warning message is displayed, OK button won't close MeasSetupForm
        private bool
            SettingCorrected,
            ChangeValueStop = true;
        /// <summary>
        /// Disposes the components container when one exists, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textBox_MeasTime;
        private System.Windows.Forms.Label label_MeasTime;
        private System.Windows.Forms.TextBox textBox_Stepsize;
        private System.Windows.Forms.Label label_StepSize;
        private System.Windows.Forms.TextBox textBox_StopFreq;
        private System.Windows.Forms.TextBox textBox_StartFreq;
        private System.Windows.Forms.Label label_StopFreq;
        private System.Windows.Forms.Label label_StartFreq;
        private System.Windows.Forms.Button Wizard_Finish;
        private System.Windows.Forms.Label label_Transducer;
        private System.Windows.Forms.Label label_LossGain;
        private System.Windows.Forms.Label label_LimitLine2;
        private System.Windows.Forms.Label label_LimitLine1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_MeasurementSettings;
        private System.Windows.Forms.Label label_LimitLines;
        private System.Windows.Forms.ComboBox comboBox_LimitLine1;
        private System.Windows.Forms.ComboBox comboBox_LimitLine2;
        private System.Windows.Forms.ComboBox comboBox_Transducer;
        private System.Windows.Forms.ComboBox comboBox_LossGain;
        private System.Windows.Forms.Label label_ReferenceLevel;
        private System.Windows.Forms.Label label_RBW;
        private System.Windows.Forms.Label label_PreAmp;
        private System.Windows.Forms.TextBox textBox_ReferenceLevel;
        private System.Windows.Forms.ComboBox comboBox_RBW;
        private System.Windows.Forms.ComboBox comboBox_PreAmp;
        private System.Windows.Forms.ListBox listBox_LossGain;
        private System.Windows.Forms.Button Wizard_Add_LG;
        private System.Windows.Forms.Label label_DoubleClickRemove;
        /// <summary>
        /// The five group boxes share the same location and size, and each holds one wizard page.
        /// Next and Back hide one box and show another, so only one page is visible at a time.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// Next and Finish sit at the same point. The page logic shows Next on pages one to four
        /// and Finish on page five.
        /// </summary>
        private System.Windows.Forms.Button Wizard_Next;
        private System.Windows.Forms.Button Wizard_Back;
        private System.Windows.Forms.Button Wizard_New_LG;
        private System.Windows.Forms.Button Wizard_New_Tr;
        private System.Windows.Forms.Button Wizard_New_LM;
        private System.Windows.Forms.Label Wizard_Label_1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label Wizard_Label_2;
        private System.Windows.Forms.Label Wizard_Label_3;
        private System.Windows.Forms.Label Wizard_Label_4;
        private System.Windows.Forms.Label Wizard_Label_5;
        private System.Windows.Forms.Button Wizard_Delete_LG;
        /// <summary>
        /// Read-only page descriptions. The constructor overwrites their initial resource text with
        /// the localized text of the hidden Wizard_Label_N labels.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private System.Windows.Forms.RichTextBox richTextBox5;
        /// <summary>
        /// A second RBW choice offering only three CISPR filters. It is mapped to and from
        /// HMDeviceSpace.RBW values in the constructor and in OKbutton_Click.
        /// </summary>
        private ComboBox comboBox_RBW2;
        private Label label_RBW2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates and places all controls and hooks the button Click, Load and Shown events. The
        /// Leave and SelectedValueChanged handlers are attached separately in AddEvents, so they
        /// can be detached and reattached around list reloads.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_MeasTime = new System.Windows.Forms.TextBox();
            this.label_MeasTime = new System.Windows.Forms.Label();
            this.textBox_Stepsize = new System.Windows.Forms.TextBox();
            this.label_StepSize = new System.Windows.Forms.Label();
            this.textBox_StopFreq = new System.Windows.Forms.TextBox();
            this.textBox_StartFreq = new System.Windows.Forms.TextBox();
            this.label_StopFreq = new System.Windows.Forms.Label();
            this.label_StartFreq = new System.Windows.Forms.Label();
            this.Wizard_Finish = new System.Windows.Forms.Button();
            this.label_LossGain = new System.Windows.Forms.Label();
            this.label_Transducer = new System.Windows.Forms.Label();
            this.label_LimitLine2 = new System.Windows.Forms.Label();
            this.label_LimitLine1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_MeasurementSettings = new System.Windows.Forms.Label();
            this.label_LimitLines = new System.Windows.Forms.Label();
            this.comboBox_LimitLine1 = new System.Windows.Forms.ComboBox();
            this.comboBox_LimitLine2 = new System.Windows.Forms.ComboBox();
            this.comboBox_Transducer = new System.Windows.Forms.ComboBox();
            this.comboBox_LossGain = new System.Windows.Forms.ComboBox();
            this.label_ReferenceLevel = new System.Windows.Forms.Label();
            this.label_RBW = new System.Windows.Forms.Label();
            this.label_PreAmp = new System.Windows.Forms.Label();
            this.textBox_ReferenceLevel = new System.Windows.Forms.TextBox();
            this.comboBox_RBW = new System.Windows.Forms.ComboBox();
            this.comboBox_PreAmp = new System.Windows.Forms.ComboBox();
            this.listBox_LossGain = new System.Windows.Forms.ListBox();
            this.Wizard_Add_LG = new System.Windows.Forms.Button();
            this.label_DoubleClickRemove = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.Wizard_Label_1 = new System.Windows.Forms.Label();
            this.Wizard_New_Tr = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.Wizard_Delete_LG = new System.Windows.Forms.Button();
            this.Wizard_Label_2 = new System.Windows.Forms.Label();
            this.Wizard_New_LG = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.Wizard_Label_3 = new System.Windows.Forms.Label();
            this.Wizard_New_LM = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.Wizard_Label_4 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.Wizard_Label_5 = new System.Windows.Forms.Label();
            this.Wizard_Next = new System.Windows.Forms.Button();
            this.Wizard_Back = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.comboBox_RBW2 = new System.Windows.Forms.ComboBox();
            this.label_RBW2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_MeasTime
            // 
            this.textBox_MeasTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_MeasTime.Location = new System.Drawing.Point(227, 252);
            this.textBox_MeasTime.Name = "textBox_MeasTime";
            this.textBox_MeasTime.Size = new System.Drawing.Size(100, 20);
            this.textBox_MeasTime.TabIndex = 9;
            // 
            // label_MeasTime
            // 
            this.label_MeasTime.AutoSize = true;
            this.label_MeasTime.Location = new System.Drawing.Point(109, 259);
            this.label_MeasTime.Name = "label_MeasTime";
            this.label_MeasTime.Size = new System.Drawing.Size(65, 13);
            this.label_MeasTime.TabIndex = 6;
            this.label_MeasTime.Text = "Meas. Time:";
            // 
            // textBox_Stepsize
            // 
            this.textBox_Stepsize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Stepsize.Location = new System.Drawing.Point(227, 229);
            this.textBox_Stepsize.Name = "textBox_Stepsize";
            this.textBox_Stepsize.Size = new System.Drawing.Size(100, 20);
            this.textBox_Stepsize.TabIndex = 8;
            // 
            // label_StepSize
            // 
            this.label_StepSize.AutoSize = true;
            this.label_StepSize.Location = new System.Drawing.Point(109, 231);
            this.label_StepSize.Name = "label_StepSize";
            this.label_StepSize.Size = new System.Drawing.Size(50, 13);
            this.label_StepSize.TabIndex = 4;
            this.label_StepSize.Text = "Stepsize:";
            // 
            // textBox_StopFreq
            // 
            this.textBox_StopFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_StopFreq.Location = new System.Drawing.Point(227, 203);
            this.textBox_StopFreq.Name = "textBox_StopFreq";
            this.textBox_StopFreq.Size = new System.Drawing.Size(100, 20);
            this.textBox_StopFreq.TabIndex = 7;
            // 
            // textBox_StartFreq
            // 
            this.textBox_StartFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_StartFreq.Location = new System.Drawing.Point(227, 179);
            this.textBox_StartFreq.Name = "textBox_StartFreq";
            this.textBox_StartFreq.Size = new System.Drawing.Size(100, 20);
            this.textBox_StartFreq.TabIndex = 6;
            // 
            // label_StopFreq
            // 
            this.label_StopFreq.AutoSize = true;
            this.label_StopFreq.Location = new System.Drawing.Point(109, 205);
            this.label_StopFreq.Name = "label_StopFreq";
            this.label_StopFreq.Size = new System.Drawing.Size(88, 13);
            this.label_StopFreq.TabIndex = 1;
            this.label_StopFreq.Text = "Stop Frequency: ";
            // 
            // label_StartFreq
            // 
            this.label_StartFreq.AutoSize = true;
            this.label_StartFreq.Location = new System.Drawing.Point(109, 181);
            this.label_StartFreq.Name = "label_StartFreq";
            this.label_StartFreq.Size = new System.Drawing.Size(85, 13);
            this.label_StartFreq.TabIndex = 0;
            this.label_StartFreq.Text = "Start Frequency:";
            // 
            // Wizard_Finish
            // 
            this.Wizard_Finish.Location = new System.Drawing.Point(503, 306);
            this.Wizard_Finish.Name = "Wizard_Finish";
            this.Wizard_Finish.Size = new System.Drawing.Size(75, 23);
            this.Wizard_Finish.TabIndex = 13;
            this.Wizard_Finish.Text = "Finish";
            this.Wizard_Finish.UseVisualStyleBackColor = true;
            this.Wizard_Finish.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label_LossGain
            // 
            this.label_LossGain.AutoSize = true;
            this.label_LossGain.Location = new System.Drawing.Point(30, 122);
            this.label_LossGain.Name = "label_LossGain";
            this.label_LossGain.Size = new System.Drawing.Size(75, 13);
            this.label_LossGain.TabIndex = 5;
            this.label_LossGain.Text = "L/G Elements:";
            // 
            // label_Transducer
            // 
            this.label_Transducer.AutoSize = true;
            this.label_Transducer.Location = new System.Drawing.Point(15, 170);
            this.label_Transducer.Name = "label_Transducer";
            this.label_Transducer.Size = new System.Drawing.Size(64, 13);
            this.label_Transducer.TabIndex = 0;
            this.label_Transducer.Text = "Transducer:";
            // 
            // label_LimitLine2
            // 
            this.label_LimitLine2.AutoSize = true;
            this.label_LimitLine2.Location = new System.Drawing.Point(14, 201);
            this.label_LimitLine2.Name = "label_LimitLine2";
            this.label_LimitLine2.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLine2.TabIndex = 5;
            this.label_LimitLine2.Text = "Line 2:";
            // 
            // label_LimitLine1
            // 
            this.label_LimitLine1.AutoSize = true;
            this.label_LimitLine1.Location = new System.Drawing.Point(15, 161);
            this.label_LimitLine1.Name = "label_LimitLine1";
            this.label_LimitLine1.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLine1.TabIndex = 0;
            this.label_LimitLine1.Text = "Line 1:";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(12, 304);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 14;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancelbutton_Click);
            // 
            // label_MeasurementSettings
            // 
            this.label_MeasurementSettings.AutoSize = true;
            this.label_MeasurementSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_MeasurementSettings.Location = new System.Drawing.Point(99, 156);
            this.label_MeasurementSettings.Name = "label_MeasurementSettings";
            this.label_MeasurementSettings.Size = new System.Drawing.Size(132, 13);
            this.label_MeasurementSettings.TabIndex = 8;
            this.label_MeasurementSettings.Text = "Measurement Settings";
            // 
            // label_LimitLines
            // 
            this.label_LimitLines.AutoSize = true;
            this.label_LimitLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LimitLines.Location = new System.Drawing.Point(42, 131);
            this.label_LimitLines.Name = "label_LimitLines";
            this.label_LimitLines.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLines.TabIndex = 9;
            this.label_LimitLines.Text = "Limits";
            // 
            // comboBox_LimitLine1
            // 
            this.comboBox_LimitLine1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LimitLine1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LimitLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LimitLine1.Location = new System.Drawing.Point(60, 174);
            this.comboBox_LimitLine1.Name = "comboBox_LimitLine1";
            this.comboBox_LimitLine1.Size = new System.Drawing.Size(348, 21);
            this.comboBox_LimitLine1.TabIndex = 4;
            // 
            // comboBox_LimitLine2
            // 
            this.comboBox_LimitLine2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LimitLine2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LimitLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LimitLine2.FormattingEnabled = true;
            this.comboBox_LimitLine2.Location = new System.Drawing.Point(60, 222);
            this.comboBox_LimitLine2.Name = "comboBox_LimitLine2";
            this.comboBox_LimitLine2.Size = new System.Drawing.Size(348, 21);
            this.comboBox_LimitLine2.TabIndex = 5;
            // 
            // comboBox_Transducer
            // 
            this.comboBox_Transducer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_Transducer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Transducer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Transducer.FormattingEnabled = true;
            this.comboBox_Transducer.Location = new System.Drawing.Point(18, 191);
            this.comboBox_Transducer.Name = "comboBox_Transducer";
            this.comboBox_Transducer.Size = new System.Drawing.Size(405, 21);
            this.comboBox_Transducer.TabIndex = 1;
            this.comboBox_Transducer.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transducer_SelectedIndexChanged);
            // 
            // comboBox_LossGain
            // 
            this.comboBox_LossGain.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LossGain.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LossGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LossGain.FormattingEnabled = true;
            this.comboBox_LossGain.Location = new System.Drawing.Point(17, 165);
            this.comboBox_LossGain.Name = "comboBox_LossGain";
            this.comboBox_LossGain.Size = new System.Drawing.Size(314, 21);
            this.comboBox_LossGain.TabIndex = 2;
            // 
            // label_ReferenceLevel
            // 
            this.label_ReferenceLevel.AutoSize = true;
            this.label_ReferenceLevel.Location = new System.Drawing.Point(85, 165);
            this.label_ReferenceLevel.Name = "label_ReferenceLevel";
            this.label_ReferenceLevel.Size = new System.Drawing.Size(86, 13);
            this.label_ReferenceLevel.TabIndex = 21;
            this.label_ReferenceLevel.Text = "Reference Level";
            // 
            // label_RBW
            // 
            this.label_RBW.AutoSize = true;
            this.label_RBW.Location = new System.Drawing.Point(85, 194);
            this.label_RBW.Name = "label_RBW";
            this.label_RBW.Size = new System.Drawing.Size(145, 13);
            this.label_RBW.TabIndex = 22;
            this.label_RBW.Text = "Resolution Bandwidth (RBW)";
            // 
            // label_PreAmp
            // 
            this.label_PreAmp.AutoSize = true;
            this.label_PreAmp.Location = new System.Drawing.Point(85, 249);
            this.label_PreAmp.Name = "label_PreAmp";
            this.label_PreAmp.Size = new System.Drawing.Size(61, 13);
            this.label_PreAmp.TabIndex = 23;
            this.label_PreAmp.Text = "Preamplifier";
            // 
            // textBox_ReferenceLevel
            // 
            this.textBox_ReferenceLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_ReferenceLevel.Location = new System.Drawing.Point(257, 165);
            this.textBox_ReferenceLevel.Name = "textBox_ReferenceLevel";
            this.textBox_ReferenceLevel.Size = new System.Drawing.Size(100, 20);
            this.textBox_ReferenceLevel.TabIndex = 10;
            // 
            // comboBox_RBW
            // 
            this.comboBox_RBW.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_RBW.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_RBW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RBW.FormattingEnabled = true;
            this.comboBox_RBW.Items.AddRange(new object[] {
            "1 kHz",
            "3 kHz",
            "10 kHz",
            "30 kHz",
            "100 kHz",
            "200 kHz",
            "300 kHz",
            "1 MHz",
            "CISPR 200Hz",
            "CISPR 9kHz",
            "CISPR 120kHz",
            "CISPR 1MHz"});
            this.comboBox_RBW.Location = new System.Drawing.Point(257, 192);
            this.comboBox_RBW.Name = "comboBox_RBW";
            this.comboBox_RBW.Size = new System.Drawing.Size(100, 21);
            this.comboBox_RBW.TabIndex = 11;
            // 
            // comboBox_PreAmp
            // 
            this.comboBox_PreAmp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_PreAmp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_PreAmp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PreAmp.FormattingEnabled = true;
            this.comboBox_PreAmp.Location = new System.Drawing.Point(257, 246);
            this.comboBox_PreAmp.Name = "comboBox_PreAmp";
            this.comboBox_PreAmp.Size = new System.Drawing.Size(100, 21);
            this.comboBox_PreAmp.TabIndex = 12;
            // 
            // listBox_LossGain
            // 
            this.listBox_LossGain.FormattingEnabled = true;
            this.listBox_LossGain.IntegralHeight = false;
            this.listBox_LossGain.Location = new System.Drawing.Point(18, 192);
            this.listBox_LossGain.Name = "listBox_LossGain";
            this.listBox_LossGain.Size = new System.Drawing.Size(405, 78);
            this.listBox_LossGain.TabIndex = 24;
            this.listBox_LossGain.DoubleClick += new System.EventHandler(this.listBox_LossGain_DoubleClick);
            // 
            // Wizard_Add_LG
            // 
            this.Wizard_Add_LG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Wizard_Add_LG.Location = new System.Drawing.Point(333, 164);
            this.Wizard_Add_LG.Name = "Wizard_Add_LG";
            this.Wizard_Add_LG.Size = new System.Drawing.Size(89, 21);
            this.Wizard_Add_LG.TabIndex = 3;
            this.Wizard_Add_LG.Text = "V";
            this.Wizard_Add_LG.UseVisualStyleBackColor = true;
            this.Wizard_Add_LG.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // label_DoubleClickRemove
            // 
            this.label_DoubleClickRemove.AutoSize = true;
            this.label_DoubleClickRemove.Location = new System.Drawing.Point(25, 271);
            this.label_DoubleClickRemove.Name = "label_DoubleClickRemove";
            this.label_DoubleClickRemove.Size = new System.Drawing.Size(147, 13);
            this.label_DoubleClickRemove.TabIndex = 26;
            this.label_DoubleClickRemove.Text = "(Doubleclick Item to Remove)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.groupBox1.Controls.Add(this.Wizard_Label_1);
            this.groupBox1.Controls.Add(this.Wizard_New_Tr);
            this.groupBox1.Controls.Add(this.comboBox_Transducer);
            this.groupBox1.Controls.Add(this.label_Transducer);
            this.groupBox1.Location = new System.Drawing.Point(155, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(437, 300);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(18, 37);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(405, 129);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = global::CalraLin.Properties.Resources.Description_ES;
            // 
            // Wizard_Label_1
            // 
            this.Wizard_Label_1.AutoSize = true;
            this.Wizard_Label_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Wizard_Label_1.Location = new System.Drawing.Point(15, 30);
            this.Wizard_Label_1.Name = "Wizard_Label_1";
            this.Wizard_Label_1.Size = new System.Drawing.Size(99, 16);
            this.Wizard_Label_1.TabIndex = 3;
            this.Wizard_Label_1.Text = "Wizard_Label_1";
            // 
            // Wizard_New_Tr
            // 
            this.Wizard_New_Tr.Location = new System.Drawing.Point(348, 218);
            this.Wizard_New_Tr.Name = "Wizard_New_Tr";
            this.Wizard_New_Tr.Size = new System.Drawing.Size(75, 23);
            this.Wizard_New_Tr.TabIndex = 2;
            this.Wizard_New_Tr.Text = "New";
            this.Wizard_New_Tr.UseVisualStyleBackColor = true;
            this.Wizard_New_Tr.Click += new System.EventHandler(this.Wizard_New_Tr_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTextBox2);
            this.groupBox2.Controls.Add(this.Wizard_Delete_LG);
            this.groupBox2.Controls.Add(this.Wizard_Label_2);
            this.groupBox2.Controls.Add(this.Wizard_New_LG);
            this.groupBox2.Controls.Add(this.listBox_LossGain);
            this.groupBox2.Controls.Add(this.label_LossGain);
            this.groupBox2.Controls.Add(this.comboBox_LossGain);
            this.groupBox2.Controls.Add(this.label_DoubleClickRemove);
            this.groupBox2.Controls.Add(this.Wizard_Add_LG);
            this.groupBox2.Location = new System.Drawing.Point(155, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(437, 300);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.DetectUrls = false;
            this.richTextBox2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox2.Location = new System.Drawing.Point(18, 37);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(405, 122);
            this.richTextBox2.TabIndex = 38;
            this.richTextBox2.Text = global::CalraLin.Properties.Resources.Description_ES;
            // 
            // Wizard_Delete_LG
            // 
            this.Wizard_Delete_LG.Location = new System.Drawing.Point(267, 271);
            this.Wizard_Delete_LG.Name = "Wizard_Delete_LG";
            this.Wizard_Delete_LG.Size = new System.Drawing.Size(75, 23);
            this.Wizard_Delete_LG.TabIndex = 37;
            this.Wizard_Delete_LG.Text = "button1";
            this.Wizard_Delete_LG.UseVisualStyleBackColor = true;
            this.Wizard_Delete_LG.Click += new System.EventHandler(this.Wizard_Delete_LG_Click);
            // 
            // Wizard_Label_2
            // 
            this.Wizard_Label_2.AutoSize = true;
            this.Wizard_Label_2.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Wizard_Label_2.Location = new System.Drawing.Point(15, 30);
            this.Wizard_Label_2.Name = "Wizard_Label_2";
            this.Wizard_Label_2.Size = new System.Drawing.Size(99, 16);
            this.Wizard_Label_2.TabIndex = 36;
            this.Wizard_Label_2.Text = "Wizard_Label_2";
            // 
            // Wizard_New_LG
            // 
            this.Wizard_New_LG.Location = new System.Drawing.Point(348, 271);
            this.Wizard_New_LG.Name = "Wizard_New_LG";
            this.Wizard_New_LG.Size = new System.Drawing.Size(75, 23);
            this.Wizard_New_LG.TabIndex = 27;
            this.Wizard_New_LG.Text = "New";
            this.Wizard_New_LG.UseVisualStyleBackColor = true;
            this.Wizard_New_LG.Click += new System.EventHandler(this.Wizard_New_LG_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.richTextBox3);
            this.groupBox3.Controls.Add(this.Wizard_Label_3);
            this.groupBox3.Controls.Add(this.Wizard_New_LM);
            this.groupBox3.Controls.Add(this.comboBox_LimitLine2);
            this.groupBox3.Controls.Add(this.label_LimitLine1);
            this.groupBox3.Controls.Add(this.label_LimitLine2);
            this.groupBox3.Controls.Add(this.label_LimitLines);
            this.groupBox3.Controls.Add(this.comboBox_LimitLine1);
            this.groupBox3.Location = new System.Drawing.Point(155, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(437, 300);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            // 
            // richTextBox3
            // 
            this.richTextBox3.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.DetectUrls = false;
            this.richTextBox3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox3.Location = new System.Drawing.Point(18, 37);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(405, 122);
            this.richTextBox3.TabIndex = 39;
            this.richTextBox3.Text = global::CalraLin.Properties.Resources.Description_ES;
            // 
            // Wizard_Label_3
            // 
            this.Wizard_Label_3.AutoSize = true;
            this.Wizard_Label_3.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Wizard_Label_3.Location = new System.Drawing.Point(15, 30);
            this.Wizard_Label_3.Name = "Wizard_Label_3";
            this.Wizard_Label_3.Size = new System.Drawing.Size(99, 16);
            this.Wizard_Label_3.TabIndex = 11;
            this.Wizard_Label_3.Text = "Wizard_Label_3";
            // 
            // Wizard_New_LM
            // 
            this.Wizard_New_LM.Location = new System.Drawing.Point(333, 260);
            this.Wizard_New_LM.Name = "Wizard_New_LM";
            this.Wizard_New_LM.Size = new System.Drawing.Size(75, 23);
            this.Wizard_New_LM.TabIndex = 10;
            this.Wizard_New_LM.Text = "New";
            this.Wizard_New_LM.UseVisualStyleBackColor = true;
            this.Wizard_New_LM.Click += new System.EventHandler(this.Wizard_New_LM_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.richTextBox4);
            this.groupBox4.Controls.Add(this.Wizard_Label_4);
            this.groupBox4.Controls.Add(this.textBox_Stepsize);
            this.groupBox4.Controls.Add(this.label_MeasTime);
            this.groupBox4.Controls.Add(this.label_StopFreq);
            this.groupBox4.Controls.Add(this.textBox_MeasTime);
            this.groupBox4.Controls.Add(this.label_StartFreq);
            this.groupBox4.Controls.Add(this.textBox_StartFreq);
            this.groupBox4.Controls.Add(this.textBox_StopFreq);
            this.groupBox4.Controls.Add(this.label_StepSize);
            this.groupBox4.Controls.Add(this.label_MeasurementSettings);
            this.groupBox4.Location = new System.Drawing.Point(155, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(437, 300);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            // 
            // richTextBox4
            // 
            this.richTextBox4.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.DetectUrls = false;
            this.richTextBox4.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox4.Location = new System.Drawing.Point(18, 37);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.Size = new System.Drawing.Size(405, 107);
            this.richTextBox4.TabIndex = 39;
            this.richTextBox4.Text = global::CalraLin.Properties.Resources.Description_ES;
            // 
            // Wizard_Label_4
            // 
            this.Wizard_Label_4.AutoSize = true;
            this.Wizard_Label_4.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Wizard_Label_4.Location = new System.Drawing.Point(15, 30);
            this.Wizard_Label_4.Name = "Wizard_Label_4";
            this.Wizard_Label_4.Size = new System.Drawing.Size(99, 16);
            this.Wizard_Label_4.TabIndex = 10;
            this.Wizard_Label_4.Text = "Wizard_Label_4";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.comboBox_RBW2);
            this.groupBox5.Controls.Add(this.label_RBW2);
            this.groupBox5.Controls.Add(this.richTextBox5);
            this.groupBox5.Controls.Add(this.Wizard_Label_5);
            this.groupBox5.Controls.Add(this.label_PreAmp);
            this.groupBox5.Controls.Add(this.comboBox_RBW);
            this.groupBox5.Controls.Add(this.label_ReferenceLevel);
            this.groupBox5.Controls.Add(this.comboBox_PreAmp);
            this.groupBox5.Controls.Add(this.label_RBW);
            this.groupBox5.Controls.Add(this.textBox_ReferenceLevel);
            this.groupBox5.Location = new System.Drawing.Point(155, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(437, 300);
            this.groupBox5.TabIndex = 31;
            this.groupBox5.TabStop = false;
            // 
            // richTextBox5
            // 
            this.richTextBox5.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox5.DetectUrls = false;
            this.richTextBox5.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox5.Location = new System.Drawing.Point(18, 37);
            this.richTextBox5.Name = "richTextBox5";
            this.richTextBox5.ReadOnly = true;
            this.richTextBox5.Size = new System.Drawing.Size(405, 121);
            this.richTextBox5.TabIndex = 39;
            this.richTextBox5.Text = global::CalraLin.Properties.Resources.Description_ES;
            // 
            // Wizard_Label_5
            // 
            this.Wizard_Label_5.AutoSize = true;
            this.Wizard_Label_5.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Wizard_Label_5.Location = new System.Drawing.Point(15, 30);
            this.Wizard_Label_5.Name = "Wizard_Label_5";
            this.Wizard_Label_5.Size = new System.Drawing.Size(99, 16);
            this.Wizard_Label_5.TabIndex = 24;
            this.Wizard_Label_5.Text = "Wizard_Label_5";
            // 
            // Wizard_Next
            // 
            this.Wizard_Next.Location = new System.Drawing.Point(503, 306);
            this.Wizard_Next.Name = "Wizard_Next";
            this.Wizard_Next.Size = new System.Drawing.Size(75, 23);
            this.Wizard_Next.TabIndex = 33;
            this.Wizard_Next.Text = "Next";
            this.Wizard_Next.UseVisualStyleBackColor = true;
            this.Wizard_Next.Click += new System.EventHandler(this.Wizard_Next_Click);
            // 
            // Wizard_Back
            // 
            this.Wizard_Back.Location = new System.Drawing.Point(422, 306);
            this.Wizard_Back.Name = "Wizard_Back";
            this.Wizard_Back.Size = new System.Drawing.Size(75, 23);
            this.Wizard_Back.TabIndex = 34;
            this.Wizard_Back.Text = "Back";
            this.Wizard_Back.UseVisualStyleBackColor = true;
            this.Wizard_Back.Click += new System.EventHandler(this.Wizard_Back_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::CalraLin.Properties.Resources.LOGO_rgb;
            this.pictureBox1.Image = global::CalraLin.Properties.Resources.Wizard_Bild;
            this.pictureBox1.Location = new System.Drawing.Point(3, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(147, 293);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // comboBox_RBW2
            // 
            this.comboBox_RBW2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_RBW2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_RBW2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RBW2.FormattingEnabled = true;
            this.comboBox_RBW2.Items.AddRange(new object[] {
            "CISPR 200Hz",
            "CISPR 9kHz",
            "CISPR 120kHz"});
            this.comboBox_RBW2.Location = new System.Drawing.Point(257, 219);
            this.comboBox_RBW2.Name = "comboBox_RBW2";
            this.comboBox_RBW2.Size = new System.Drawing.Size(100, 21);
            this.comboBox_RBW2.TabIndex = 40;
            // 
            // label_RBW2
            // 
            this.label_RBW2.AutoSize = true;
            this.label_RBW2.Location = new System.Drawing.Point(85, 222);
            this.label_RBW2.Name = "label_RBW2";
            this.label_RBW2.Size = new System.Drawing.Size(145, 13);
            this.label_RBW2.TabIndex = 41;
            this.label_RBW2.Text = "Resolution Bandwidth (RBW)";
            // 
            // MeasSetupForm_Wizard
            // 
            this.AcceptButton = this.Wizard_Finish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(597, 335);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Wizard_Next);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Wizard_Back);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.Wizard_Finish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MeasSetupForm_Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Measurement Setup";
            this.Load += new System.EventHandler(this.MeasSetupForm_Load);
            this.Shown += new System.EventHandler(this.MeasSetupForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Konstruktor + Dispose
        
        /// <summary>
        /// m is edited in place. IsNew selects whether range, step, transducer and loss/gain can be
        /// changed. TemplateLoaded only triggers the message shown after the form appears.
        /// </summary>
        public MeasSetupForm_Wizard(Measurement m, MainForm mf, bool IsNew, bool TemplateLoaded)
        {
            // Must run first, because every later step reads or sets controls created here.
            InitializeComponent();
            measurement = m;
            mainform = mf;            
            // Pairs with AddEvents: when the form closes, the handlers attached there are removed
            // again.
            FormClosing += new FormClosingEventHandler(MeasSetupForm_FormClosing);
            New = IsNew;
            Template = TemplateLoaded;
            // Frequency range, step, transducer and loss/gain are editable only for a new
            // measurement. Measurement time, reference level, RBW, preamp and limit lines stay
            // editable in both cases.
            textBox_StartFreq.Enabled = New;
            textBox_StopFreq.Enabled = New;
            textBox_Stepsize.Enabled = New;
            comboBox_Transducer.Enabled = New;
            comboBox_LossGain.Enabled = New;
            listBox_LossGain.Enabled = New;
            Wizard_Add_LG.Enabled = New;
            label_DoubleClickRemove.Enabled = New;
            SettingCorrected = false;            
            #region Data Binding            
            // Binding happens before AddEvents, so the selection changes caused by setting
            // DataSource and SelectedItem do not reach the handlers that open file dialogs. Each
            // binding source's Selected is an index into the matching measurement list, and
            // SelectedItem restores that stored choice.
            comboBox_Transducer.DataSource = measurement.TransBS;
            comboBox_Transducer.SelectedItem = measurement.Transducers[measurement.TransBS.Selected];
            comboBox_Transducer.DisplayMember = "Name";
            comboBox_Transducer.ValueMember = "Name";
            comboBox_LossGain.DataSource = measurement.LGBS;
            comboBox_LossGain.SelectedItem = measurement.LossGains[measurement.LGBS.Selected];
            comboBox_LossGain.DisplayMember = "Name";
            comboBox_LossGain.ValueMember = "Name";
            comboBox_LimitLine1.DataSource = measurement.LLBS1;
            comboBox_LimitLine1.SelectedItem = measurement.LimitLines[measurement.LLBS1.Selected];
            comboBox_LimitLine1.DisplayMember = "Name";
            comboBox_LimitLine1.ValueMember = "Name";
            comboBox_LimitLine2.DataSource = measurement.LLBS2;
            comboBox_LimitLine2.SelectedItem = measurement.LimitLines[measurement.LLBS2.Selected];
            comboBox_LimitLine2.DisplayMember = "Name";
            comboBox_LimitLine2.ValueMember = "Name";
            #endregion
            #region Setup Language
            // Runs before any values are filled in, because the preamp items, the on/off text and
            // the message strings used by ValidateRefLevel come from it.
            ActualizeLanguage(mainform.resourcemanager);
            #endregion

            // Loading Descriptions for the pages
            Wizard_Label_1.Visible = false;
            // The labels stay hidden; they only carry localized page descriptions, which are
            // copied into the rich text boxes below.
            Wizard_Label_2.Visible = false;
            Wizard_Label_3.Visible = false;
            Wizard_Label_4.Visible = false;
            Wizard_Label_5.Visible = false;

            richTextBox1.Text = Wizard_Label_1.Text;
            richTextBox2.Text = Wizard_Label_2.Text;
            richTextBox3.Text = Wizard_Label_3.Text;
            richTextBox4.Text = Wizard_Label_4.Text;
            richTextBox5.Text = Wizard_Label_5.Text;

            #region Adjusting Measurement
            // The measurement keeps frequencies as Hz strings and the time as a seconds string.
            // FormatTime shows the time in milliseconds, so for example "0,05" becomes "50 ms".
            textBox_StartFreq.Text = FormatFreq(measurement.StartFreq);
            textBox_StopFreq.Text = FormatFreq(measurement.StopFreq);
            textBox_Stepsize.Text = FormatFreq(measurement.StepSize);
            textBox_MeasTime.Text = FormatTime(measurement.MeasTime);
            textBox_ReferenceLevel.Text = measurement.RefLevel;
            // Validation appends the unit suffix and clamps the value. It reads the transducer
            // selection, so the binding above must already be in place.
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);

            // With a DropDownList combo box, setting Text selects the item whose text matches,
            // here one of the two items added in ActualizeLanguage.
            if (measurement.Preamp) comboBox_PreAmp.Text = on;
            else comboBox_PreAmp.Text = off;

            // RBW codes containing a C are turned back into their CISPR labels, for example
            // "C120K" becomes "CISPR 120kHz". An unknown C code shows the 9 kHz filter.
            if (measurement.RBW.Contains("C"))
            {
                switch (measurement.RBW)
                {
                    case "C200":
                        comboBox_RBW.Text = "CISPR 200Hz";
                        break;
                    case "C9K":
                        comboBox_RBW.Text = "CISPR 9kHz";
                        break;
                    case "C120K":
                        comboBox_RBW.Text = "CISPR 120kHz";
                        break;
                    case "C1M":
                        comboBox_RBW.Text = "CISPR 1MHz";
                        break;
                    default:
                        comboBox_RBW.Text = "CISPR 9kHz";
                        break;
                }
            }
            else
            {
                // A plain Hz string is turned into the label format by its digit count, for
                // example "300000" becomes "300 kHz", which matches an item of comboBox_RBW.
                comboBox_RBW.Text = FormatRBW(measurement.RBW);
            }
            // Any RBW2 value other than the three listed is shown as the 9 kHz filter, and OK then
            // stores it as Cispr9K.
            switch (measurement.RBW2)
            {
                case HMDeviceSpace.RBW.Cispr200:
                       comboBox_RBW2.Text = "CISPR 200Hz";
                       break;
                case HMDeviceSpace.RBW.Cispr9K:
                       comboBox_RBW2.Text = "CISPR 9kHz";
                       break;
                case HMDeviceSpace.RBW.Cispr120K:
                       comboBox_RBW2.Text = "CISPR 120kHz";
                       break;
                default:
                       comboBox_RBW2.Text = "CISPR 9kHz";
                       break;                
            }
            #endregion

            // Handlers are attached only after all initial selections and texts are set, so this
            // setup neither validates again nor opens file dialogs.
            AddEvents();

            // List_LossGain initialisieren            
            LGElems = new BindingList<Measurement.LossGain>();
            // For an existing measurement the list shows the spectrum's current loss/gain
            // elements. LGElems is a separate list: the spectrum's list is replaced from it only
            // on OK, and only for a new measurement.
            if (!New)
            {
                if (measurement.spectrum.LossGains != null)
                {
                    foreach (Measurement.LossGain lg in measurement.spectrum.LossGains)
                        LGElems.Add(lg);
                }
            }
            listBox_LossGain.DataSource = LGElems;
            listBox_LossGain.DisplayMember = "Name";
            // Clears the selection in the disabled list, so no element appears selected for an
            // existing measurement.
            if (!New) listBox_LossGain.SelectedIndex = -1;

            // The wizard starts on page one, with Finish hidden and Back disabled until the user
            // moves forward.
            groupBox1.Visible = true;
            groupBox2.Visible = false;
            groupBox3.Visible = false;
            groupBox4.Visible = false;
            groupBox5.Visible = false;
            Wizard_Finish.Enabled = false;
            Wizard_Finish.Visible = false;
            Wizard_Back.Enabled = false;
        }
        #endregion            
               
        #region Events for TextBoxes
        /// <summary>
        /// Each subscription here is mirrored in RemoveEvents. Calling AddEvents twice without
        /// RemoveEvents in between would attach every handler twice, so each would run twice per
        /// event.
        /// </summary>
        private void AddEvents()
        {
            // Although the handler's name mentions TextChanged, it runs on Leave, just like the
            // other text boxes.
            textBox_StartFreq.Leave += new EventHandler(StartFreqtextBox_TextChanged);
            textBox_StopFreq.Leave += new EventHandler(StopFreqtextBox_Leave);
            textBox_Stepsize.Leave += new EventHandler(StepsizetextBox_Leave);
            textBox_MeasTime.Leave += new EventHandler(MeasTimetextBox_Leave);
            textBox_ReferenceLevel.Leave += new EventHandler(textBox_ReferenceLevel_Leave);

            comboBox_Transducer.SelectedValueChanged += new EventHandler(AntennacomboBox_SelectedIndexChanged);
            comboBox_LossGain.SelectedValueChanged += new EventHandler(LossGaincomboBox_SelectedValueChanged);
            comboBox_LimitLine1.SelectedValueChanged += new EventHandler(LimitLine1comboBox_SelectedValueChanged);
            comboBox_LimitLine2.SelectedValueChanged += new EventHandler(LimitLine2comboBox_SelectedValueChanged);
        }
        #endregion

        #region Entfernen der Events
        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal when target
        /// and method match. RefreshLists uses this to reload the lists without the handlers
        /// firing.
        /// </summary>
        private void RemoveEvents()
        {
            textBox_StartFreq.Leave -= new EventHandler(StartFreqtextBox_TextChanged);
            textBox_StopFreq.Leave -= new EventHandler(StopFreqtextBox_Leave);
            textBox_Stepsize.Leave -= new EventHandler(StepsizetextBox_Leave);
            textBox_MeasTime.Leave -= new EventHandler(MeasTimetextBox_Leave);
            textBox_ReferenceLevel.Leave -= new EventHandler(textBox_ReferenceLevel_Leave);

            comboBox_Transducer.SelectedValueChanged -= new EventHandler(AntennacomboBox_SelectedIndexChanged);
            comboBox_LossGain.SelectedValueChanged -= new EventHandler(LossGaincomboBox_SelectedValueChanged);
            comboBox_LimitLine1.SelectedValueChanged -= new EventHandler(LimitLine1comboBox_SelectedValueChanged);
            comboBox_LimitLine2.SelectedValueChanged -= new EventHandler(LimitLine2comboBox_SelectedValueChanged);
        }
        #endregion

        #region Events während Formclosing abkoppeln
        
        /// <summary>
        /// Detaches the handlers so that focus and binding changes while closing do not run
        /// validation or file dialogs.
        /// </summary>
        private void MeasSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveEvents();
        }
        #endregion

        #region ActualizeLanguage
        /// <summary>
        /// Passes each label and button to Common.SetString with the resource manager, then fetches
        /// the message texts by key through Common.GetString. Called once from the constructor
        /// before any value is shown.
        /// </summary>
        private void ActualizeLanguage(ResourceManager rm)
        {
            Common.SetString(label_LossGain, rm);
            Common.SetString(label_LimitLine1, rm);
            Common.SetString(label_LimitLine2, rm);
            Common.SetString(label_LimitLines, rm);
            Common.SetString(label_MeasTime, rm);
            Common.SetString(label_StartFreq, rm);
            Common.SetString(label_StepSize, rm);
            Common.SetString(label_StopFreq, rm);
            Common.SetString(label_MeasurementSettings, rm);                      
            Common.SetString(label_Transducer, rm); 
            Common.SetString(label_LossGain, rm);
            Common.SetString(label_DoubleClickRemove, rm);
            Common.SetString(label_ReferenceLevel, rm);
            Common.SetString(label_RBW, rm);
            Common.SetString(label_RBW2, rm);
            Common.SetString(label_PreAmp, rm);
            Common.SetString(button_Cancel, rm);
            Common.SetString(Wizard_Finish, rm);
            Common.SetString(Wizard_Label_1, rm);
            Common.SetString(Wizard_Label_2, rm);
            Common.SetString(Wizard_Label_3, rm);
            Common.SetString(Wizard_Label_4, rm);
            Common.SetString(Wizard_Label_5, rm);
            Common.SetString(Wizard_Back, rm);
            Common.SetString(Wizard_Finish, rm);
            Common.SetString(Wizard_Next, rm);
            Common.SetString(Wizard_New_LG, rm);
            Common.SetString(Wizard_New_LM, rm);
            Common.SetString(Wizard_New_Tr, rm);
            Common.SetString(Wizard_Add_LG, rm);
            Common.SetString(Wizard_Delete_LG, rm);

            // The preamp list is rebuilt from these two strings. Its order, on first and off
            // second, is what OKbutton_Click relies on when it tests index 1.
            on = Common.GetString("on", rm);
            off = Common.GetString("off", rm);
            Message_RefLevel_OutOfRange = Common.GetString("Message_RefLevel_OutOfRange", rm);
            Message_Frequency_OutOfRange = Common.GetString("Message_Frequency_OutOfRange", rm);
            Message_InvalidEntry = Common.GetString("Message_InvalidEntry", rm);
            Message_MeasTime_Prezision = Common.GetString("Message_MeasTime_Prezision", rm);
            Message_MeasTime_OutOfRange = Common.GetString("Message_MeasTime_OutOfRange", rm);
            Message_ItemInFileNotFound = Common.GetString("Message_ItemInFileNotFound", rm);
            Message_TemplateLoaded = Common.GetString("Message_TemplateLoaded", rm);
            Message_ItemNotDefinedForRange = Common.GetString("Message_ItemNotDefinedForRange", rm);
            Message_Warning_StepFilter = Common.GetString("Message_Warning_StepFilter", rm);
            Message_Warning_String_Start = Common.GetString("Message_Warning_String_Start", rm);
            Message_Warning_String_End = Common.GetString("Message_Warning_String_End", rm);
            Message_Error_String_Start = Common.GetString("Message_Error_String_Start", rm);
            Message_Error_String_End = Common.GetString("Message_Error_String_End", rm);
            Warning_String = Common.GetString("Warning", rm);
            comboBox_PreAmp.Items.Clear();
            comboBox_PreAmp.Items.Add(on);
            comboBox_PreAmp.Items.Add(off);
        }
        #endregion

        #region eigene Events definieren
        /// <summary>
        /// The last entry of the loss/gain binding source acts as a load-from-file entry. It opens
        /// a file dialog only while ChangeValueStop is true; RefreshLists sets it false while it
        /// rebinds.
        /// </summary>
        private void LossGaincomboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((comboBox_LossGain.SelectedIndex == (measurement.LGBS.Count - 1)) && ChangeValueStop)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "All supported formats|*.csv;*.hlga|.csv-Data|*.csv|Mivomex LossGain file *.hlga|*.hlga|All files|*.*";
                ofd.Title = "Open Cable";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Measurement.LossGain temp = new Measurement.LossGain(ofd.FileName);
                    // A file without a Name entry is rejected with an error, and the selection
                    // returns to the first entry.
                    if (temp.Name == null)
                    {
                        MessageBox.Show(Message_ItemInFileNotFound + "\n\n-'Name'\n\n" + ofd.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LossGain.SelectedIndex = 0;
                        return;
                    }
                    // The new element is inserted just before the last entry, so the load entry
                    // stays last. For example, [A, B, Load] becomes [A, B, New, Load], and index
                    // Count-2 = 2 selects New.
                    measurement.LossGains.Insert(measurement.LossGains.Count - 1, temp);
                    comboBox_LossGain.SelectedIndex = measurement.LossGains.Count - 2;
                }
                else comboBox_LossGain.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same load-from-file pattern as the loss/gain box, but without the ChangeValueStop check,
        /// starting in the user data path. A loaded transducer needs both a Name and a Unit. In
        /// every case the method ends with SetRefLevel.
        /// </summary>
        private void AntennacomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_Transducer.SelectedIndex == (measurement.TransBS.Count - 1))
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "All supported formats|*.csv;*.htrs|.csv-Data|*.csv|Mivomex Transducer file *.htrs|*.htrs|All files|*.*";
                ofd.Title = "Open Antenna";
                ofd.InitialDirectory = mainform.UserDataPath;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Measurement.Transducer temp = new Measurement.Transducer(ofd.FileName);
                    string s = "";
                    if (temp.Name == null) s += "-'Name'\n";
                    if (temp.Unit == null) s += "-'Unit'\n";
                    if (s.Length > 0)
                    {
                        MessageBox.Show(Message_ItemInFileNotFound + "\n\n" + s + "\n" + ofd.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_Transducer.SelectedIndex = 0;
                        return;
                    }
                    else
                    {
                        // Inserted before the trailing load entry, then selected at Count-2, as in
                        // the loss/gain handler.
                        measurement.Transducers.Insert(measurement.Transducers.Count - 1, temp);
                        comboBox_Transducer.SelectedIndex = measurement.Transducers.Count - 2;
                    }
                }
                else
                {
                    // Cancelling the dialog falls back to the first entry rather than leaving the
                    // load entry selected.
                    comboBox_Transducer.SelectedIndex = 0;
                }
            }

            SetRefLevel();
        }

        /// <summary>
        /// For any transducer except index 0, a default level is set from its unit: "dBm" gives
        /// -40, and "dBuV" or any other unit gives 67. At index 0 the current text is kept. Either
        /// way the text is then validated, so "-40" becomes "-40 dBm".
        /// </summary>
        private void SetRefLevel()
        {
            if (comboBox_Transducer.SelectedIndex != 0)
            {
                // The unit is lowercased, so "dBm", "DBM" and "dbm" all match the same case.
                switch (measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower())
                {
                    case "dbm":
                        textBox_ReferenceLevel.Text = "-40";
                        break;
                    case "dbuv":
                        textBox_ReferenceLevel.Text = "67";
                        break;
                    default:
                        textBox_ReferenceLevel.Text = "67";
                        break;
                }
            }
            ParsingRefLevel();
        }

        private void ParsingRefLevel()
        {
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
        }

        /// <summary>
        /// Same pattern as the loss/gain handler. A limit line file must give a Name and an
        /// interpolation type other than None.
        /// </summary>
        private void LimitLine1comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((comboBox_LimitLine1.SelectedIndex == (measurement.LLBS1.Count - 1)) && ChangeValueStop)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "All supported formats|*.csv;*.hlim|.csv-Data|*.csv|Mivomex Limitline file *.hlim|*.hlim|All files|*.*";
                ofd.Title = "Open Limit";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Measurement.LimitLine temp = new Measurement.LimitLine(ofd.FileName);
                    string s = "";
                    if (temp.Name == null) s += "-'Name'\n";
                    if (temp.Type == Measurement.InterpolationType.None) s += "-'Interpolation'\n";
                    if (s.Length > 0)
                    {
                        MessageBox.Show(Message_ItemInFileNotFound + "\n\n" + s + "\n" + ofd.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LimitLine1.SelectedIndex = 0;
                        return;
                    }
                    // Inserted before the trailing load entry and then selected at Count-2. The
                    // first limit line box then shows the new line.
                    measurement.LimitLines.Insert(measurement.LimitLines.Count - 1, temp);
                    comboBox_LimitLine1.SelectedIndex = measurement.LimitLines.Count - 2;
                    comboBox_LimitLine2.SelectedIndex = measurement.LLBS2.Position; // (Mono's combo box drops it when the shared list grows)
                }
                else comboBox_LimitLine1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Mirror of LimitLine1comboBox_SelectedValueChanged for the second limit line box.
        /// </summary>
        private void LimitLine2comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((comboBox_LimitLine2.SelectedIndex == (measurement.LLBS2.Count - 1)) && ChangeValueStop)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "All supported formats|*.csv;*.hlim|.csv-Data|*.csv|Mivomex Limitline file *.hlim|*.hlim|All files|*.*";
                ofd.Title = "Open Limit";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Measurement.LimitLine temp = new Measurement.LimitLine(ofd.FileName);
                    string s = "";
                    if (temp.Name == null) s += "-'Name'\n";
                    if (temp.Type == Measurement.InterpolationType.None) s += "-'Interpolation'\n";
                    if (s.Length > 0)
                    {
                        MessageBox.Show(Message_ItemInFileNotFound + "\n\n" + s + "\n" + ofd.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LimitLine2.SelectedIndex = 0;
                        return;
                    }
                    // Inserted before the trailing load entry and selected at Count-2, as in the
                    // first limit line handler.
                    measurement.LimitLines.Insert(measurement.LimitLines.Count - 1, temp);
                    comboBox_LimitLine2.SelectedIndex = measurement.LimitLines.Count - 2;
                    comboBox_LimitLine1.SelectedIndex = measurement.LLBS1.Position; // (Mono's combo box drops it when the shared list grows)
                }
                else comboBox_LimitLine2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each Leave handler replaces the box text with its validated, formatted form. Validation
        /// may show a message and set SettingCorrected.
        /// </summary>
        private void MeasTimetextBox_Leave(object sender, EventArgs e)
        {
            textBox_MeasTime.Text = ValidateMeastime(textBox_MeasTime.Text);
        }

        private void StepsizetextBox_Leave(object sender, EventArgs e)
        {
            textBox_Stepsize.Text = ValidateStepsize(textBox_Stepsize.Text);
        }

        private void StopFreqtextBox_Leave(object sender, EventArgs e)
        {
            textBox_StopFreq.Text = ValidateStopFreq(textBox_StopFreq.Text);
        }

        /// <summary>
        /// Despite its name, this is attached to Leave in AddEvents, not to TextChanged.
        /// </summary>
        private void StartFreqtextBox_TextChanged(object sender, EventArgs e)
        {
            textBox_StartFreq.Text = ValidateStartFreq(textBox_StartFreq.Text);
        }

        private void textBox_ReferenceLevel_Leave(object sender, EventArgs e)
        {
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
        }
        #endregion
        
        #region Funktionen               
        // in HZ konvertieren
        private string ParseFreq(string input)
        {
            // Keeps only digits, separators, minus, e/E and the letters k, m, g, h and z in either
            // case, with '.' turned into ','. A multiplier is then picked by the first group
            // found, in the order k, m, g. For example, "1.5 MHz" filters to "1,5MHz", contains
            // "m", and gives 1.5 × 1000000 = "1500000". An unparsable number throws, and the
            // Validate methods catch that.
            input.Normalize();
            string inBack = "";
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                       inBack += c;
                       break;            
                    case '1':
                       inBack += c;
                       break;            
                    case '2':
                       inBack += c;
                       break;            
                    case '3':
                       inBack += c;
                       break;            
                    case '4':
                       inBack += c;
                       break;            
                    case '5':
                       inBack += c;
                       break;            
                    case '6':
                       inBack += c;
                       break;            
                    case '7':
                       inBack += c;
                       break;            
                    case '8':
                       inBack += c;
                       break;            
                    case '9':
                       inBack += c;
                       break;            
                    case '.':                    
                       inBack += ',';
                       break;            
                    case ',':
                       inBack += c;
                       break;            
                    case '-':
                       inBack += c;
                       break;
                    case 'E':
                       inBack += c;
                       break;
                    case 'e':
                       inBack += c;
                       break;
                    case 'k':
                       inBack += c;
                       break;
                    case 'K':
                       inBack += c;
                       break;
                    case 'M':
                       inBack += c;
                       break;                    
                    case 'm':
                       inBack += c;
                       break;
                    case 'g':
                       inBack += c;
                       break;                    
                    case 'G':
                       inBack += c;
                       break;
                    case 'H':
                       inBack += c;
                       break;                    
                    case 'h':
                       inBack += c;
                       break;
                    case 'z':
                       inBack += c;
                       break;                    
                    case 'Z':
                       inBack += c;
                       break;
                }
            }
            input = inBack;
            double lowBy = 0.0;
            // Checking input
            if (input.ToLower().Contains("khz") || input.ToLower().Contains("kh") || input.ToLower().Contains("k"))
            {
                lowBy = Convert.ToDouble(NumericOnly(input)) * 1000;
            }
            else if (input.ToLower().Contains("mhz") ||input.ToLower().Contains("mh") || input.ToLower().Contains("m"))
            {
                lowBy = Convert.ToDouble(NumericOnly(input)) * 1000000;
            }
            else if (input.ToLower().Contains("ghz") || input.ToLower().Contains("gh") || input.ToLower().Contains("g"))
            {
                lowBy = Convert.ToDouble(NumericOnly(input)) * 1000000000;
            }
            else
            {
                lowBy = Convert.ToDouble(NumericOnly(input));
            }
            return lowBy.ToString();
        }
        #endregion

        #region Datenvalidierung
        /// <summary>
        /// Keeps digits, separators, 's' and 'm'. Any 'm' means milliseconds and the value is
        /// divided by 1000. An 's' alone means seconds. A bare number is also taken as
        /// milliseconds. For example, "50 ms" gives 0.05 and "2 s" gives 2.
        /// </summary>
        private string ParseTime(string input)
        {
            input.Normalize();
            string inBack = ""; 
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                        inBack += c;
                        break;
                    case '1':
                        inBack += c;
                        break;
                    case '2':
                        inBack += c;
                        break;
                    case '3':
                        inBack += c;
                        break;
                    case '4':
                        inBack += c;
                        break;
                    case '5':
                        inBack += c;
                        break;
                    case '6':
                        inBack += c;
                        break;
                    case '7':
                        inBack += c;
                        break;
                    case '8':
                        inBack += c;
                        break;
                    case '9':
                        inBack += c;
                        break;
                    case '.':
                        inBack += ',';
                        break;
                    case ',':
                        inBack += c;
                        break;
                    case 's':
                        inBack += c;
                        break;
                    case 'm':
                        inBack += c;
                        break;
                }
            }
            input = inBack;
            double lowBy = 0.0;
            // Overrideterms
            if (input.Contains("ms") || input.Contains("m"))
            {
                lowBy = Convert.ToDouble(NumericOnly(input)) / 1000;
            }
            else if (input.Contains("s"))
            {
                lowBy = Convert.ToDouble(NumericOnly(input));
            }
            else
            {
                lowBy = Convert.ToDouble(NumericOnly(input)) / 1000;
            }
            input = lowBy.ToString();
            // Values below one second whose text is longer than four characters are cut to four
            // characters and the user is told. For example, 0.0125 gives "0.01". This message does
            // not set SettingCorrected.
            if (input.Length > 4 && lowBy < 1.0)
            {
                input = input.Remove(4);
                MessageBox.Show(Message_MeasTime_Prezision);
            }
            return input;
        }

        // format frequency for textbox
        private string FormatFreq(string freq)
        {
            // Uses the same frequency formatting as MeasSetupForm.FormatFreq, so both setup forms
            // display frequencies alike.
            return MeasSetupForm.FormatFreq(freq);
        }

        /// <summary>
        /// Chooses the unit from the digit count of a Hz string and truncates instead of rounding.
        /// Up to 3 digits means Hz; 4 to 6 digits drop the last 3 and show kHz; 7 to 9 drop 6 and
        /// show MHz; more drop 9 and show GHz. For example, "1000000" becomes "1 MHz" and "1500"
        /// becomes "1 kHz".
        /// </summary>
        private string FormatRBW(string freq)
        {
            string ret = "";
            if (freq.Length < 4) ret = freq + " Hz";
            if (freq.Length > 3 && freq.Length < 7) ret = freq.Substring(0, freq.Length - 3) + " kHz";
            if (freq.Length > 6 && freq.Length < 10) ret = freq.Substring(0, freq.Length - 6) + " MHz";
            if (freq.Length > 9) ret = freq.Substring(0, freq.Length - 9) + " GHz";
            return ret;
        }
        // format time for textbox
        private string FormatTime(string time)
        {            
            // Turns a seconds string into milliseconds text. For example, "0,02" gives 0.02 × 1000
            // = "20 ms". Point2Comma lets either '.' or ',' act as the decimal separator.
            return (Convert.ToDouble(Point2Comma(time)) * 1000).ToString() + " ms";
        }

        // get numeric only info
        private string NumericOnly(string input)
        {
            // Keeps digits, minus and e/E, and turns both '.' and ',' into the current culture's
            // decimal separator. An input with no numeric characters returns "0". A text such as
            // "abc" therefore becomes 0, which the range checks then raise to their minimum.
            string inBack = "";
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                        inBack += c;
                        break;
                    case '1':
                        inBack += c;
                        break;
                    case '2':
                        inBack += c;
                        break;
                    case '3':
                        inBack += c;
                        break;
                    case '4':
                        inBack += c;
                        break;
                    case '5':
                        inBack += c;
                        break;
                    case '6':
                        inBack += c;
                        break;
                    case '7':
                        inBack += c;
                        break;
                    case '8':
                        inBack += c;
                        break;
                    case '9':
                        inBack += c;
                        break;
                    case '.':
                        inBack += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case ',':
                        inBack += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case '-':
                        inBack += c;
                        break;
                   case 'e':
                        inBack += c;
                        break;
                     case 'E':
                        inBack += c;
                        break;
                }
            }
            // When the installed UI culture has one of these three English names, any remaining
            // commas become points before the string is returned.
            if ((System.Globalization.CultureInfo.InstalledUICulture.ToString() == "en-US" || System.Globalization.CultureInfo.InstalledUICulture.ToString() == "us-US" ||
                System.Globalization.CultureInfo.InstalledUICulture.ToString() == "en-EN") && inBack.Contains(","))
            {
                inBack = inBack.Replace(',','.');
            }
            if (inBack.Length != 0) 
                return inBack;
            else 
                return "0";
        }
       
        /// <summary>
        /// checks if StepFrequency is greater than SweepFilter and warns
        /// </summary>
        /// <returns>'true' if everything is ok or Continue</returns>
        private bool Warnings()
        {
            // Warns when the step size is larger than the RBW filter width, both in Hz. CISPR
            // labels map to fixed widths; other labels are parsed, so "100 kHz" gives 100000. For
            // example, a step of 500 kHz against 100 kHz asks a Yes/No question, and Yes returns
            // true. If the step is not larger than the filter width, it returns true without
            // asking.
            string ret = "";
            double sweepfilter = 0,
                stepfreq = Convert.ToDouble(ParseFreq(textBox_Stepsize.Text));

            if (comboBox_RBW.Text.Contains("C"))
            {
                switch (comboBox_RBW.Text)
                {
                    case "CISPR 200Hz":
                        sweepfilter = 200.0;
                        break;
                    case "CISPR 9kHz":
                        sweepfilter = 9000.0;
                        break;
                    case "CISPR 120kHz":
                        sweepfilter = 120000.0;
                        break;
                    case "CISPR 1MHz":
                        sweepfilter = 1000000.0;
                        break;
                }
            }
            else sweepfilter = Convert.ToDouble(ParseFreq(comboBox_RBW.Text));

            if (stepfreq > sweepfilter)
                ret += Message_Warning_StepFilter + "\n";

            if (ret.Length > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(Message_Warning_String_Start + "\n\n" + ret + "\n" + Message_Warning_String_End, Warning_String, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        // ich brauche einen Punkt als Komma zum Rumrechnen und umwandeln ins double
        private static string Point2Comma(string s)
        {
            string tmp = "";
            foreach (char c in s)
            {
                switch (c)
                {
                    case ',':
                        tmp += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case '.':
                        tmp += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    default:
                        tmp += c;
                        break;
                }
            }
            return tmp;
        }
        #endregion
        
        #region OK/Cancel-Button-Klick
                
        // needed!!! here can be set what really matters!!!
        private void OKbutton_Click(object sender, EventArgs e)
        {
            // The conditions are evaluated in order. CheckSettings validates every box and may
            // raise SettingCorrected, so Warnings only asks when nothing was corrected. When a
            // value was corrected, the form stays open showing the corrected text, and
            // SettingCorrected is cleared at the end so the next click can succeed.
            string notDefinedForValues = "";
            if (CheckSettings() && !SettingCorrected && Warnings())
            {
                // Standardpeaks setzen
                if (New)
                {
                    // A new measurement starts with the main form's peak count set to 10 and peak
                    // width set to 35.
                    mainform.toolStripPeaksTextBox_PeakNumber.Text = "10";
                    mainform.toolStripPeaksTextBox_PeakWidth.Text = "35";
                }
                // Stored as Hz strings, with the measurement time as a seconds string. "50 ms" is
                // therefore stored as 0.05 in current-culture format.
                measurement.StartFreq = ParseFreq(textBox_StartFreq.Text);
                measurement.StopFreq = ParseFreq(textBox_StopFreq.Text);
                measurement.StepSize = ParseFreq(textBox_Stepsize.Text);
                measurement.MeasTime = ParseTime(textBox_MeasTime.Text);
                // The reverse of the constructor's mapping: CISPR labels become short codes, and
                // any other label becomes its Hz value, so "300 kHz" becomes "300000".
                if(comboBox_RBW.Text.Contains("C"))
                {
                    switch(comboBox_RBW.Text)
                    {
                        case "CISPR 200Hz":
                            measurement.RBW = "C200";
                            break;
                        case "CISPR 9kHz":
                            measurement.RBW = "C9K";
                            break;
                        case "CISPR 120kHz":
                            measurement.RBW = "C120K";
                            break;
                        case "CISPR 1MHz":
                            measurement.RBW = "C1M";
                            break;
                    }
                }
                else measurement.RBW = ParseFreq(comboBox_RBW.Text);

                // Any text other than the three CISPR labels is stored as Cispr9K, matching the
                // constructor's fallback.
                switch (comboBox_RBW2.Text)
                {
                    case "CISPR 200Hz":
                        measurement.RBW2 = HMDeviceSpace.RBW.Cispr200;
                        break;
                    case "CISPR 9kHz":
                        measurement.RBW2 = HMDeviceSpace.RBW.Cispr9K;
                        break;
                    case "CISPR 120kHz":
                        measurement.RBW2 = HMDeviceSpace.RBW.Cispr120K;
                        break;
                    default:
                        measurement.RBW2 = HMDeviceSpace.RBW.Cispr9K;
                        break;
                }

                // Index 1 is off because of the item order in ActualizeLanguage. Index 0, and no
                // selection at all, both turn the preamp on.
                if (comboBox_PreAmp.SelectedIndex == 1) measurement.Preamp = false;
                else measurement.Preamp = true;

                // Only the number is stored, without the unit suffix, so "-40 dBm" is stored as
                // "-40".
                measurement.RefLevel = NumericOnly(textBox_ReferenceLevel.Text);
                // These indices are what the constructor restores next time, and they are also
                // used below to pick the transducer from the measurement's list.
                measurement.LLBS1.Selected = comboBox_LimitLine1.SelectedIndex;
                measurement.LLBS2.Selected = comboBox_LimitLine2.SelectedIndex;
                measurement.LGBS.Selected = comboBox_LossGain.SelectedIndex; 
                measurement.TransBS.Selected = comboBox_Transducer.SelectedIndex;                
                // The frequency pool is rebuilt only for a new measurement. The Hz strings from
                // ParseFreq are converted through Point2Comma. The spectrum is then given the pool
                // in both cases.
                if (New) measurement.freqPool = new Measurement.FreqPool(Convert.ToDouble(Point2Comma(measurement.StartFreq)), Convert.ToDouble(Point2Comma(measurement.StopFreq)), Convert.ToDouble(Point2Comma(measurement.StepSize)));
                measurement.spectrum.SetFreqpool(measurement.freqPool);
                // wenn alles korrekt ist, dann zu measurement übertragen:
                if (New) if (!measurement.spectrum.SetTransducer(measurement.Transducers[measurement.TransBS.Selected])) notDefinedForValues += measurement.Transducers[measurement.TransBS.Selected].Name + '\n';
                // By this point the transducer has already been applied. For a new measurement,
                // the spectrum's loss/gain list is then rebuilt from LGElems. The name of any
                // element for which SetTransducer or AddLossGain returns false is added to
                // notDefinedForValues.
                if (New) measurement.spectrum.LossGains.Clear();
                if (New) foreach (Measurement.LossGain lg in LGElems)
                        if (!measurement.spectrum.AddLossGain(lg)) notDefinedForValues += lg.Name + '\n';
                // notDefinedForValues muss == 0 sein, damit OK weitergeht, ansonsten Fehlermeldung anzeigen und Eingabemaske offen lassen
                if (notDefinedForValues.Length > 0)
                {
                    // Returning here keeps the form open, but the values assigned above stay in
                    // the measurement.
                    MessageBox.Show(Message_ItemNotDefinedForRange + '\n' + notDefinedForValues, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // wenn alles geklappt hat, Limits zum Zeichnen bereit halten
                if (!measurement.Transducers[measurement.TransBS.Selected].IsDummy) measurement.SetUnit(measurement.spectrum.Unit);
                // Limit lines are prepared for drawing. A new measurement then enables the main
                // form's measurement elements, while an existing one recalculates the delta limits
                // of its peak and marker lists.
                measurement.DrawLimits();
                if (New) mainform.SetMeasElements(true);
                if (!New)
                {
                    if (mainform.peaklist != null) mainform.peaklist.CalcDeltaLimits();
                    if (mainform.markerlist != null) mainform.markerlist.CalcDeltaLimits();
                }
                // The status bar and detector are refreshed before closing, so the main form shows
                // the new limits and settings.
                mainform.SetLimitsInStatusBar();
                mainform.RefreshDetector();
                Close();
            }
            // Reached on every click, so a correction blocks only the current attempt.
            SettingCorrected = false;
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// closes the form too. Items already loaded from files or reloaded by RefreshLists stay in
        /// the measurement's lists.
        /// </summary>
        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region CSV-Dateien auswählen
        /// <summary>
        /// Shows a CSV file dialog and, on OK, writes the chosen path into the given text box.
        /// RestoreDirectory puts the working directory back afterwards.
        /// </summary>
        private void GetLimitLine(int index, TextBox textbox)
        {
            // csv-Datei lesen
            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.Filter = "csv files (*.csv)|*.csv";            
            theDialog.RestoreDirectory = true;

            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                textbox.Text = theDialog.FileName;
            }
        }
        #endregion

        #region CheckSettings
        // prüft auf schwerwiegende Einstellungen die der Benutzer möglicherweise nicht gesehen hat
        private bool CheckSettings()
        {
            // zunächst mal die Frequenzen/Zeiten noch mal korrigieren
            ValidateSettings();

            // dann: extreme Einstellungen die die Messung fast unmöglich machen auswerten
            string missing = "";

            // Before these checks, ValidateSettings has normalised every text box. A combo box
            // whose SelectedItem is null or not one of its items adds its label text to the list
            // of missing fields, and OK is then refused.
            if (!ComboBoxItemInList(comboBox_Transducer.SelectedItem, comboBox_Transducer)) missing += "-" + label_Transducer.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LossGain.SelectedItem, comboBox_LossGain)) missing += "-" + label_LossGain.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LimitLine1.SelectedItem, comboBox_LimitLine1)) missing += "-" + label_LimitLine1.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LimitLine2.SelectedItem, comboBox_LimitLine2)) missing += "-" + label_LimitLine2.Text + '\n';
            if (!ComboBoxItemInList(comboBox_RBW.SelectedItem, comboBox_RBW)) missing += "-" + label_RBW.Text + '\n';
            if (!ComboBoxItemInList(comboBox_PreAmp.SelectedItem, comboBox_PreAmp)) missing += "-" + label_PreAmp.Text + '\n';
            
            if (missing.Length > 0)
            {
                MessageBox.Show("Folgende Parameter weisen undefinierte Werte auf:\n\n" + missing + "\nBitte einen Wert aus der Liste wählen!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses == on object, which is reference equality, so only the exact item instance from
        /// Items counts. A null item is never found. The whole list is scanned, with no early exit.
        /// </summary>
        private bool ComboBoxItemInList(object item, ComboBox box)
        {
            bool found = false;
            foreach (object o in box.Items)
            {
                if (item == o) found = true;
            }
            return found;
        }
        #endregion

        #region Liste der Loss/Gain-Elemente bearbeiten
        /// <summary>
        /// Dummy entries and an empty selection are never added to LGElems. The same element can be
        /// added more than once.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            // darf nicht in die liste eingetragen werden
            if (comboBox_LossGain.SelectedIndex != -1 && !measurement.LossGains[comboBox_LossGain.SelectedIndex].IsDummy)
                LGElems.Add(measurement.LossGains[comboBox_LossGain.SelectedIndex]);
        }
        
        /// <summary>
        /// Removes the selected element from LGElems. The list box is bound to it, so the display
        /// updates.
        /// </summary>
        private void listBox_LossGain_DoubleClick(object sender, EventArgs e)
        {
            LGElems.Remove((Measurement.LossGain)listBox_LossGain.SelectedItem);
        }
        #endregion
        #region Control Validation
        /// <summary>
        /// Validates in the order step, stop, start, time, reference level. Each box can show its
        /// own message and set SettingCorrected.
        /// </summary>
        private void ValidateSettings()
        {
            textBox_Stepsize.Text = ValidateStepsize(textBox_Stepsize.Text);
            textBox_StopFreq.Text = ValidateStopFreq(textBox_StopFreq.Text);
            textBox_StartFreq.Text = ValidateStartFreq(textBox_StartFreq.Text);
            textBox_MeasTime.Text = ValidateMeastime(textBox_MeasTime.Text);
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
        }

        /// <summary>
        /// Parses to seconds and clamps to the range 0.02 to 1000 s. For example, "5 ms" gives
        /// 0.005, which is below 0.02, so the value becomes "0,02" and is shown as "20 ms". Input
        /// that cannot be parsed restores the measurement's stored time.
        /// </summary>
        private string ValidateMeastime(string value)
        {
            try
            {
                string time = ParseTime(value);
                double y = Convert.ToDouble(Point2Comma(time));
                if (y > 1000)
                {
                    time = "1000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_MeasTime_OutOfRange);
                }
                else if (y < 0.02)
                {
                    time = "0,02";
                    SettingCorrected = true;
                    MessageBox.Show(Message_MeasTime_OutOfRange);
                }
                return FormatTime(time);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatTime(measurement.MeasTime);
            }
        }

        /// <summary>
        /// Step size is clamped to the range 10 Hz to 3 GHz. Input that cannot be parsed falls back
        /// to the measurement's stored step.
        /// </summary>
        private string ValidateStepsize(string value)
        {
            try
            {
                string freq = ParseFreq(value);
                double y = Convert.ToDouble(Point2Comma(freq));
                if (y > 3000000000)
                {
                    freq = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (y < 10)
                {
                    freq = "10";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(freq);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StepSize);
            }
        }

        /// <summary>
        /// Stop frequency is clamped to the range 100 kHz to 3 GHz, and Start uses the same limits.
        /// For example, "50k" gives 50000, which is raised to 100000 and shown by FormatFreq.
        /// </summary>
        private string ValidateStopFreq(string value)
        {
            try
            {
                string freq = ParseFreq(value);
                double y = Convert.ToDouble(Point2Comma(freq));
                if (y > 3000000000)
                {
                    freq = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (y < 100000)
                {
                    freq = "100000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(freq);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StopFreq);
            }
        }

        /// <summary>
        /// Same bounds and fallback as ValidateStopFreq, using the stored start frequency when the
        /// input cannot be parsed.
        /// </summary>
        private string ValidateStartFreq(string value)
        {
            try
            {
                string freq = ParseFreq(value);
                double y = Convert.ToDouble(Point2Comma(freq));
                if (y > 3000000000)
                {
                    freq = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (y < 100000)
                {
                    freq = "100000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(freq);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StartFreq);
            }
        }

        /// <summary>
        /// Removes e/E and keeps only the part before the first comma as an integer. Where the
        /// decimal separator is a comma, "70,5 dBuV" becomes 70. dBm levels are clamped to the
        /// range -40 to 20, and other units to the range 67 to 127. For example, "150" becomes "127
        /// dBuV". Input that cannot be parsed restores the stored level with the unit suffix.
        /// </summary>
        private string ValidateRefLevel(string value)
        {
            try
            {
                string s = NumericOnly(value).Replace("e", "").Replace("E", "");
                string[] reflevel = s.Split(',');
                int test = Convert.ToInt32(reflevel[0]);
                // Index 0, or no selection, is treated as a dBuV transducer.
                switch (comboBox_Transducer.SelectedIndex > 0 ? measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower() : "dbuv")
                {
                    case "dbm":
                        if (test > 20)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            reflevel[0] = "20";
                            SettingCorrected = true;
                        }
                        else if (test < -40)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            reflevel[0] = "-40";
                            SettingCorrected = true;
                        }
                        return reflevel[0] + " dBm";
                    default:
                        if (test > 127)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            reflevel[0] = "127";
                            SettingCorrected = true;
                        }
                        else if (test < 67)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            reflevel[0] = "67";
                            SettingCorrected = true;
                        }
                        return reflevel[0] + " dBuV";
                }
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return measurement.RefLevel + (comboBox_Transducer.SelectedIndex > 0 && measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower() == "dbm" ? " dBm" : " dBuV");
            }
        }
        #endregion


        /// <summary>
        /// Runs after the form is visible, so the template message appears over the wizard.
        /// </summary>
        private void MeasSetupForm_Shown(object sender, EventArgs e)
        {
            if (Template)
                MessageBox.Show(Message_TemplateLoaded, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Attached to Load in InitializeComponent; all setup happens in the constructor.
        /// </summary>
        private void MeasSetupForm_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Attached in InitializeComponent. Transducer changes are handled by
        /// AntennacomboBox_SelectedIndexChanged through SelectedValueChanged.
        /// </summary>
        private void comboBox_Transducer_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves forward one page and does not validate the page being left; validation happens on
        /// Leave and on Finish. Reaching page five hides Next and shows and enables Finish. On page
        /// five itself, only the button state is set again.
        /// </summary>
        private void Wizard_Next_Click(object sender, EventArgs e)
        {
            if (groupBox1.Visible)
            {
                groupBox1.Visible = false;
                groupBox2.Visible = true;
                Wizard_Finish.Visible = false;
                Wizard_Next.Visible = true;
                Wizard_Back.Enabled = true;
            }
            else if (groupBox2.Visible)
            {
                groupBox2.Visible = false;
                groupBox3.Visible = true;
                Wizard_Finish.Visible = false;
                Wizard_Next.Visible = true;
                Wizard_Back.Enabled = true;
            }
            else if (groupBox3.Visible)
            {
                groupBox3.Visible = false;
                groupBox4.Visible = true;
                Wizard_Finish.Visible = false;
                Wizard_Next.Visible = true;                                
                Wizard_Back.Enabled = true;
            }
            else if (groupBox4.Visible)
            {
                groupBox4.Visible = false;
                groupBox5.Visible = true;
                Wizard_Finish.Enabled = true;
                Wizard_Finish.Visible = true;
                Wizard_Next.Visible = false;
                Wizard_Back.Enabled = true;
            }
            else
            {
                Wizard_Finish.Enabled = true;
                Wizard_Finish.Visible = true;
                Wizard_Next.Visible = false;
                Wizard_Back.Enabled = true;
            }
        }

        /// <summary>
        /// Moves back one page. Going back to page one disables Back. Leaving page four or five
        /// shows Next and hides Finish, because Finish appears only on the last page.
        /// </summary>
        private void Wizard_Back_Click(object sender, EventArgs e)
        {
            if (groupBox1.Visible)
            {
                groupBox1.Visible = true;
                Wizard_Back.Enabled = false;
            }
            else if (groupBox2.Visible)
            {
                groupBox2.Visible = false;
                groupBox1.Visible = true;
                Wizard_Back.Enabled = false;
            }
            else if (groupBox3.Visible)
            {
                groupBox3.Visible = false;
                groupBox2.Visible = true;
                Wizard_Back.Enabled = true;
            }
            else if (groupBox4.Visible)
            {
                groupBox4.Visible = false;
                groupBox3.Visible = true;
                Wizard_Back.Enabled = true;
                Wizard_Next.Visible = true;
                Wizard_Finish.Visible = false;
            }
            else if (groupBox5.Visible)
            {
                groupBox5.Visible = false;
                groupBox4.Visible = true;
                Wizard_Back.Enabled = true;
                Wizard_Back.Enabled = true;
                Wizard_Next.Visible = true;
                Wizard_Finish.Visible = false;
            }
        }

        /// <summary>
        /// Opens the loss/gain editor as a modal dialog in the user data path, then reloads all
        /// lists so a newly saved file appears in the combo boxes.
        /// </summary>
        private void Wizard_New_LG_Click(object sender, EventArgs e)
        {
            CSVEditor editor = new CSVEditor(CSVType.LossGain, mainform.resourcemanager, mainform.UserDataPath); 
            editor.ShowDialog();
            RefreshLists();
        }

        /// <summary>
        /// Sets ChangeValueStop to false and removes the handlers, so clearing and rebinding do not
        /// open file dialogs. The current selections are remembered before the binding sources are
        /// cleared and rebuilt. After rebinding, each selection is found again by Name, Filename
        /// and FromFile; if no item matches, the binding source's stored Selected index is used.
        /// </summary>
        private void RefreshLists()
        {
            ChangeValueStop = false;
            RemoveEvents();
            Measurement.Transducer trans = (Measurement.Transducer)comboBox_Transducer.SelectedItem;
            Measurement.LossGain lossgain = (Measurement.LossGain)comboBox_LossGain.SelectedItem;
            Measurement.LimitLine ll1 = (Measurement.LimitLine)comboBox_LimitLine1.SelectedItem;
            Measurement.LimitLine ll2 = (Measurement.LimitLine)comboBox_LimitLine2.SelectedItem;
            measurement.LGBS.Clear();
            measurement.LLBS1.Clear();
            measurement.LLBS2.Clear();
            measurement.TransBS.Clear();
            measurement.Add_LM_LG_Tr();
            measurement.LoadDataFolder();
            measurement.SetDummies();
            comboBox_Transducer.DataSource = measurement.TransBS;
            comboBox_Transducer.DisplayMember = "Name";
            comboBox_Transducer.ValueMember = "Name";
            comboBox_LossGain.DataSource = measurement.LGBS;
            comboBox_LossGain.DisplayMember = "Name";
            comboBox_LossGain.ValueMember = "Name";
            comboBox_LimitLine1.DataSource = measurement.LLBS1;
            comboBox_LimitLine1.DisplayMember = "Name";
            comboBox_LimitLine1.ValueMember = "Name";
            comboBox_LimitLine2.DataSource = measurement.LLBS2;
            comboBox_LimitLine2.DisplayMember = "Name";
            comboBox_LimitLine2.ValueMember = "Name";
            AddEvents();
            // The else branch sets the fallback selection on every non-matching item, and a later
            // match overrides it and stops the loop. The same pattern is used for the other three
            // boxes.
            foreach (Measurement.Transducer t1 in comboBox_Transducer.Items)
            {
                if (t1.Name == trans.Name && t1.Filename == trans.Filename && t1.FromFile == trans.FromFile)
                {
                    comboBox_Transducer.SelectedItem = t1;
                    break;
                }
                else comboBox_Transducer.SelectedItem = measurement.Transducers[measurement.TransBS.Selected];
            }
            foreach (Measurement.LossGain g in comboBox_LossGain.Items)
            {
                if (g.Name == lossgain.Name && g.Filename == lossgain.Filename && g.FromFile == lossgain.FromFile)
                {
                    comboBox_LossGain.SelectedItem = g;
                    break;
                }
                else comboBox_LossGain.SelectedItem = measurement.LossGains[measurement.LGBS.Selected];
            }
            foreach (object o in comboBox_LimitLine1.Items)
            {
                Measurement.LimitLine ll = (Measurement.LimitLine)o;
                if (ll.Name == ll1.Name && ll.Filename == ll1.Filename && ll.FromFile == ll1.FromFile)
                {
                    comboBox_LimitLine1.SelectedItem = ll;
                    break;
                }
                else comboBox_LimitLine1.SelectedItem = measurement.LimitLines[measurement.LLBS1.Selected];
            }
            foreach(object o in comboBox_LimitLine2.Items)
            {
                Measurement.LimitLine ll = (Measurement.LimitLine)o;
                if (ll.Name == ll2.Name && ll.Filename == ll2.Filename && ll.FromFile == ll2.FromFile)
                {
                    comboBox_LimitLine2.SelectedItem = ll;
                    break;
                }
                else comboBox_LimitLine2.SelectedItem = measurement.LimitLines[measurement.LLBS2.Selected];
            }
            // File dialogs from the loss/gain and limit line boxes are allowed again only after
            // every selection has been restored.
            ChangeValueStop = true;
        }

        /// <summary>
        /// Same as Wizard_New_LG_Click, but opens the editor for transducers.
        /// </summary>
        private void Wizard_New_Tr_Click(object sender, EventArgs e)
        {
            CSVEditor editor = new CSVEditor(CSVType.Transducer, mainform.resourcemanager, mainform.UserDataPath);
            editor.ShowDialog();
            RefreshLists();
        }

        /// <summary>
        /// Same as Wizard_New_LG_Click, but opens the editor for limit lines.
        /// </summary>
        private void Wizard_New_LM_Click(object sender, EventArgs e)
        {
            CSVEditor editor = new CSVEditor(CSVType.LimitLine, mainform.resourcemanager, mainform.UserDataPath);
            editor.ShowDialog();
            RefreshLists();
        }

        /// <summary>
        /// Does the same as a double-click, but only when an element is selected.
        /// </summary>
        private void Wizard_Delete_LG_Click(object sender, EventArgs e)
        {
            if (listBox_LossGain.SelectedIndex >= 0)
            LGElems.Remove((Measurement.LossGain)listBox_LossGain.SelectedItem);
        }        
    }
}
