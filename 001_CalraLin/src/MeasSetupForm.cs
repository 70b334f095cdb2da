using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Calraro;

namespace CalraLin
{
    //==========================================================================
    // Measurement Settings
    //==========================================================================
    // Measurement measurement form
    public class MeasSetupForm : Form
    {
        /// <summary>
        /// The measurement being edited; its fields and binding-source selections are changed in
        /// place, and files loaded here are inserted into its Transducers, LossGains and LimitLines
        /// lists.
        /// </summary>
        private Measurement measurement;
        /// <summary>
        /// The main form supplies the resource manager, user data path, program name and
        /// CheckStringForCulture, and is refreshed after a successful save.
        /// </summary>
        private MainForm mainform;
        /// <summary>
        /// True for a new measurement: only then are frequency range, step size, transducer and
        /// loss/gain controls editable, the frequency pool rebuilt and the spectrum's transducer
        /// and loss/gain elements reset; false enables Cancel.
        /// </summary>
        private bool New;
        /// <summary>
        /// When true, MeasSetupForm_Shown shows the template-loaded notice once the dialog appears.
        /// </summary>
        private bool Template;
        /// <summary>
        /// Localized texts of the two preamplifier items; ActualizeLanguage adds them in the order
        /// on, off, so index 1 means off in NewMeasurement.
        /// </summary>
        private string on;
        private string off;
        /// <summary>
        /// These message texts are filled by ActualizeLanguage and stay null until it has run, so
        /// it must precede any call that can show a message.
        /// </summary>
        private string Warning_String;
        private string Message_RefLevel_OutOfRange;
        private string Message_Frequency_OutOfRange;
        private string Message_InvalidEntry;
        private string Message_MeasTime_Prezision;
        private string Message_MeasTime_OutOfRange;
        private string Message_ItemInFileNotFound;
        private string Message_TemplateLoaded;
        private string Message_ItemNotDefinedForRange;
        private string Message_Warning_StepFilter;
        private string Message_Warning_String_Start;
        private string Message_Warning_String_End;
        private string Message_Error_String_Start;
        private string Message_Error_String_End;
        /// <summary>
        /// Working list of loss/gain elements shown in listBox_LossGain; the Add button appends to
        /// it and a double click removes from it, and NewMeasurement applies it to the spectrum
        /// only for a new measurement.
        /// </summary>
        private System.ComponentModel.BindingList<Measurement.LossGain> LGElems;
        /// <summary>
        /// Set by any Validate helper that clamped or replaced an entry; while it is set,
        /// NewMeasurement skips saving and only clears it, so the user must press OK again after
        /// seeing the corrected value.
        /// </summary>
        private bool SettingCorrected;

        /// <summary>
        /// Each binding source's Selected index is used to pick the initial combo-box item, so it
        /// must be a valid index into the matching list.
        /// </summary>
        public MeasSetupForm(Measurement m, MainForm mf, bool IsNew, bool TemplateLoaded)
        {
            // Initialize form
            InitializeComponent();
            measurement = m;
            mainform = mf;
            FormClosing += new FormClosingEventHandler(MeasSetupForm_FormClosing);
            New = IsNew;
            Template = TemplateLoaded;
            // New Measurement?
            textBox_StartFreq.Enabled = New;
            textBox_StopFreq.Enabled = New;
            textBox_Stepsize.Enabled = New;
            comboBox_Transducer.Enabled = New;
            comboBox_LossGain.Enabled = New;
            listBox_LossGain.Enabled = New;
            button_Add_LG.Enabled = New;
            label_DoubleClickRemove.Enabled = New;
            //-------------------------------------------

            SettingCorrected = false;
            // List Antenna and Loss/gain elements
            comboBox_Transducer.DataSource = measurement.TransBS;
            comboBox_Transducer.SelectedItem = measurement.Transducers[measurement.TransBS.Selected];
            comboBox_Transducer.DisplayMember = "Name";
            comboBox_Transducer.ValueMember = "Name"; 
            comboBox_LossGain.DataSource = measurement.LGBS;
            comboBox_LossGain.SelectedItem = measurement.LossGains[measurement.LGBS.Selected];
            comboBox_LossGain.DisplayMember = "Name";
            comboBox_LossGain.ValueMember = "Name";
            // List Limitlines
            comboBox_LimitLine1.DataSource = measurement.LLBS1;
            comboBox_LimitLine1.SelectedItem = measurement.LimitLines[measurement.LLBS1.Selected];
            comboBox_LimitLine1.DisplayMember = "Name";
            comboBox_LimitLine1.ValueMember = "Name";
            comboBox_LimitLine2.DataSource = measurement.LLBS2;
            comboBox_LimitLine2.SelectedItem = measurement.LimitLines[measurement.LLBS2.Selected];
            comboBox_LimitLine2.DisplayMember = "Name";
            comboBox_LimitLine2.ValueMember = "Name";

            // Must run before the reference-level validation and the preamp text below: it loads
            // the message texts those can show and fills the preamp items that Text selects from.
            ActualizeLanguage(mainform.resourcemanager);

            // Set measurement settings in right format
            textBox_StartFreq.Text = FormatFreq(measurement.StartFreq);
            textBox_StopFreq.Text = FormatFreq(measurement.StopFreq);
            textBox_Stepsize.Text = FormatFreq(measurement.StepSize);
            textBox_MeasTime.Text = FormatTime(measurement.MeasTime);
            textBox_ReferenceLevel.Text = measurement.RefLevel;
            // Validating at once clamps the stored level into the range of the selected
            // transducer's unit and appends the unit text; it reads comboBox_Transducer, so the
            // transducer binding above must come first.
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
            button_Cancel.Enabled = !New;
            if (measurement.Preamp) comboBox_PreAmp.Text = on; else comboBox_PreAmp.Text = off;

            // RBW
            if (measurement.RBW.Contains("C")) // CISPR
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
            else { comboBox_RBW.Text = FormatRBW(measurement.RBW); }

            // Bei Nachmessung dürfen nur die CISPR Bandbreiten verwendet werden.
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

            // Event handler
            textBox_StartFreq.Leave += StartFreqtextBox_TextChanged;
            textBox_StopFreq.Leave += StopFreqtextBox_Leave;
            textBox_Stepsize.Leave += StepsizetextBox_Leave;
            textBox_MeasTime.Leave += MeasTimetextBox_Leave;
            textBox_ReferenceLevel.Leave += textBox_ReferenceLevel_Leave;
            comboBox_Transducer.SelectedValueChanged += AntennacomboBox_SelectedIndexChanged;
            comboBox_LossGain.SelectedValueChanged += LossGaincomboBox_SelectedValueChanged;
            comboBox_LimitLine1.SelectedValueChanged += LimitLine1comboBox_SelectedValueChanged;
            comboBox_LimitLine2.SelectedValueChanged += LimitLine2comboBox_SelectedValueChanged;
            comboBox_RBW.SelectedValueChanged += comboBox_RBW_SelectedValueChanged;
            //
            // List loss/gain elements
            //
            LGElems = new System.ComponentModel.BindingList<Measurement.LossGain>();
            if (measurement.spectrum.LossGains != null)
            {
                foreach (Measurement.LossGain a in measurement.spectrum.LossGains) LGElems.Add(a);
            }
            // LGElems still holds the references, so emptying the spectrum list loses nothing;
            // NewMeasurement refills it from LGElems for a new measurement.
            if (New) measurement.spectrum.LossGains.Clear();
            listBox_LossGain.DataSource = LGElems;
            listBox_LossGain.DisplayMember = "Name";
            // For an existing measurement no entry is selected
            if (!New) listBox_LossGain.SelectedIndex = -1;
        }


        /// <summary>
        /// Mirrors a CISPR choice of the first RBW into RBW2 for 200 Hz, 9 kHz and 120 kHz, the
        /// only entries RBW2 offers; 'CISPR 1MHz' and non-CISPR bandwidths leave RBW2 as it is.
        /// </summary>
        private void comboBox_RBW_SelectedValueChanged(object sender, EventArgs e)
        {
            switch (comboBox_RBW.Text)
            {
                case "CISPR 200Hz":
                    {
                        comboBox_RBW2.Text = "CISPR 200Hz";
                        break;
                    }
                case "CISPR 9kHz":
                    {
                        comboBox_RBW2.Text = "CISPR 9kHz";
                        break;
                    }
                case "CISPR 120kHz":
                    {
                        comboBox_RBW2.Text = "CISPR 120kHz";
                        break;
                    }
            }
        }


        // Remove event handler when dialogue gets closed
        void MeasSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Event handler
            textBox_StartFreq.Leave -= StartFreqtextBox_TextChanged;
            textBox_StopFreq.Leave -= StopFreqtextBox_Leave;
            textBox_Stepsize.Leave -= StepsizetextBox_Leave;
            textBox_MeasTime.Leave -= MeasTimetextBox_Leave;
            textBox_ReferenceLevel.Leave -= textBox_ReferenceLevel_Leave;
            comboBox_Transducer.SelectedValueChanged -= AntennacomboBox_SelectedIndexChanged;
            comboBox_LossGain.SelectedValueChanged -= LossGaincomboBox_SelectedValueChanged;
            comboBox_LimitLine1.SelectedValueChanged -= LimitLine1comboBox_SelectedValueChanged;
            comboBox_LimitLine2.SelectedValueChanged -= LimitLine2comboBox_SelectedValueChanged;
            comboBox_RBW.SelectedValueChanged -= comboBox_RBW_SelectedValueChanged;
        }


        // Actualize the language set
        private void ActualizeLanguage(ResourceManager rm)
        {
            // Measuament settings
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
            Common.SetString(label_TransducerCable, rm);
            Common.SetString(label_LossGain, rm);
            Common.SetString(label_DoubleClickRemove, rm);
            Common.SetString(label_ReferenceLevel, rm);
            Common.SetString(label_RBW, rm);
            Common.SetString(label_RBW2, rm);
            Common.SetString(label_PreAmp, rm);
            Common.SetString(button_Cancel, rm);
            Common.SetString(button_OK, rm);
            Common.SetString(button_Add_LG, rm);


            //--------------------------------------------------
            // Messages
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

            // Items are rebuilt from the localized texts, giving index 0 for on and index 1 for
            // off, which NewMeasurement relies on; clearing first keeps a repeated call from
            // adding a second pair.
            comboBox_PreAmp.Items.Clear();
            comboBox_PreAmp.Items.Add(on);
            comboBox_PreAmp.Items.Add(off);


        } // end ActualizeLanguage()


        //
        // Load new Loss/gain element
        //
        void LossGaincomboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // The last entry of the list acts as the load-from-file entry: choosing it opens a
            // file dialog, and a cancelled dialog or a file without a name falls back to entry 0.
            if (comboBox_LossGain.SelectedIndex == measurement.LGBS.Count - 1)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All supported formats|*.csv;*.hlga|.csv-Data|*.csv|Mivomex LossGain file *.hlga|*.hlga|All files|*.*";
                openFileDialog.Title = "Open Cable";
                openFileDialog.InitialDirectory = mainform.UserDataPath;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A file whose Name stays null counts as incomplete and is rejected before it
                    // touches the shared list.
                    Measurement.LossGain newLG = new Measurement.LossGain(openFileDialog.FileName);
                    if (newLG.Name == null) // missing data
                    {
                        MessageBox.Show(this.Message_ItemInFileNotFound+ "\n\n-'Name'\n\n" + openFileDialog.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LossGain.SelectedIndex = 0;
                        return;
                    }
                    // Inserting before the last entry keeps the load entry at the end; the new
                    // element then sits at Count - 2, e.g. with 4 entries it is inserted at index
                    // 3, the list grows to 5 and index 3 is selected.
                    measurement.LossGains.Insert(measurement.LossGains.Count - 1, newLG);
                    comboBox_LossGain.SelectedIndex = measurement.LossGains.Count - 2;
                }
                else comboBox_LossGain.SelectedIndex = 0;
            }
        }


        //
        // Load new antenna
        //
        void AntennacomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same load-from-file pattern as the loss/gain list, but a transducer also needs a
            // Unit, since SetRefLevel and ValidateRefLevel read it; all missing fields are listed
            // in one message.
            if (comboBox_Transducer.SelectedIndex == measurement.TransBS.Count - 1)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All supported formats|*.csv;*.htrs|.csv-Data|*.csv|Mivomex Transducer file *.htrs|*.htrs|All files|*.*";
                openFileDialog.Title = "Open Antenna";
                openFileDialog.InitialDirectory = mainform.UserDataPath;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Measurement.Transducer newT = new Measurement.Transducer(openFileDialog.FileName);
                    string errors = "";
                    if (newT.Name == null) errors += "-'Name'\n";
                    if (newT.Unit == null) errors += "-'Unit'\n";
                    if (errors.Length > 0) // missing data
                    {
                        MessageBox.Show(Message_ItemInFileNotFound+"\n\n" + errors + '\n' + openFileDialog.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_Transducer.SelectedIndex = 0;
                        return;
                    }
                    measurement.Transducers.Insert(measurement.Transducers.Count - 1, newT);
                    comboBox_Transducer.SelectedIndex = measurement.Transducers.Count - 2;
                }
                else comboBox_Transducer.SelectedIndex = 0;
            }
            // Runs on every transducer change, including the fallback to entry 0 and a newly
            // loaded file, so the reference level follows the selected unit.
            SetRefLevel();
        }


        /// <summary>
        /// For any transducer other than entry 0, resets the reference level to a unit default, -40
        /// for 'dbm' (compared in lower case) and 67 for 'dbuv' or any other unit, while entry 0
        /// keeps the current text; the result is then validated, which appends the unit text.
        /// </summary>
        private void SetRefLevel()
        {
            if (comboBox_Transducer.SelectedIndex != 0)
            {
                switch (measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower())
                {
                    case "dbm":
                        {
                            textBox_ReferenceLevel.Text = "-40";
                            break;
                        }
                    case "dbuv":
                        {
                            textBox_ReferenceLevel.Text = "67";
                            break;
                        }
                    default:
                        {
                            textBox_ReferenceLevel.Text = "67";
                            break;
                        }
                }
            }
            ParsingRefLevel();
        }


        /// <summary>
        /// Rewrites the reference-level box through ValidateRefLevel; shared by the Leave handler
        /// and SetRefLevel.
        /// </summary>
        private void ParsingRefLevel()
        {
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
        }


        //
        // Load new limitline
        //
        void LimitLine1comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same load pattern; a limit line needs a Name and an interpolation type other than
            // None. The file goes into measurement.LimitLines, shared with the second box, which
            // then gets its own selection back from LLBS2.Position.
            if (comboBox_LimitLine1.SelectedIndex == measurement.LLBS1.Count - 1)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All supported formats|*.csv;*.hlim|.csv-Data|*.csv|Mivomex Limitline file *.hlim|*.hlim|All files|*.*";
                openFileDialog.Title = "Open Limit";
                openFileDialog.InitialDirectory = mainform.UserDataPath;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Measurement.LimitLine newLL = new Measurement.LimitLine(openFileDialog.FileName);
                    string errors = "";
                    if (newLL.Name == null) errors += "-'Name'\n";
                    if (newLL.Type == Measurement.InterpolationType.None) errors += "-'Interpolation'\n";
                    if (errors.Length > 0) // missing data
                    {
                        MessageBox.Show(Message_ItemInFileNotFound+"\n\n" + errors + '\n' + openFileDialog.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LimitLine1.SelectedIndex = 0;
                        return;
                    }
                    measurement.LimitLines.Insert(measurement.LimitLines.Count - 1, newLL);
                    comboBox_LimitLine1.SelectedIndex = measurement.LimitLines.Count - 2;
                    comboBox_LimitLine2.SelectedIndex = measurement.LLBS2.Position; // (Mono's combo box drops it when the shared list grows)
                }
                else comboBox_LimitLine1.SelectedIndex = 0;
            }
        }


        //
        // Load new limitline
        //
        void LimitLine2comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Mirror of the line-1 handler with the roles of the two boxes swapped.
            if (comboBox_LimitLine2.SelectedIndex == measurement.LLBS2.Count - 1)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All supported formats|*.csv;*.hlim|.csv-Data|*.csv|Mivomex Limitline file *.hlim|*.hlim|All files|*.*";
                openFileDialog.Title = "Open Limit";
                openFileDialog.InitialDirectory = mainform.UserDataPath;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Measurement.LimitLine newLL = new Measurement.LimitLine(openFileDialog.FileName);
                    string errors = "";
                    if (newLL.Name == null) errors += "-'Name'\n";
                    if (newLL.Type == Measurement.InterpolationType.None) errors += "-'Interpolation'\n";
                    if (errors.Length > 0) // missing data
                    {
                        MessageBox.Show(Message_ItemInFileNotFound+"\n\n" + errors + '\n' + openFileDialog.FileName, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        comboBox_LimitLine2.SelectedIndex = 0;
                        return;
                    }
                    measurement.LimitLines.Insert(measurement.LimitLines.Count - 1, newLL);
                    comboBox_LimitLine2.SelectedIndex = measurement.LimitLines.Count - 2;
                    comboBox_LimitLine1.SelectedIndex = measurement.LLBS1.Position; // (Mono's combo box drops it when the shared list grows)
                }
                else comboBox_LimitLine2.SelectedIndex = 0;
            }
        }


        //
        // Event: meas.time leaves, so convert to a suitable syntax
        //
        void MeasTimetextBox_Leave(object sender, EventArgs e)
        {
            // Each Leave handler rewrites its box with the validated, formatted text; this can
            // show a message and set SettingCorrected.
            textBox_MeasTime.Text = ValidateMeastime(textBox_MeasTime.Text);
        }


        //
        // Event: stepsize leaves, so convert to a suitable syntax
        //
        void StepsizetextBox_Leave(object sender, EventArgs e)
        {
            textBox_Stepsize.Text = ValidateStepsize(textBox_Stepsize.Text);
        }


        //
        // Event: stop frequency leaves, convert to a suitable syntax
        //
        private void StopFreqtextBox_Leave(object sender, EventArgs e)
        {
            textBox_StopFreq.Text = ValidateStopFreq(textBox_StopFreq.Text);
        }


        //
        // Event: start frequency leaves, so convert to a suitable syntax
        //
        void StartFreqtextBox_TextChanged(object sender, EventArgs e)
        {
            // Attached to textBox_StartFreq.Leave in the constructor, so it runs when focus leaves
            // the box, not on each keystroke.
            textBox_StartFreq.Text = ValidateStartFreq(textBox_StartFreq.Text);
        }


        void textBox_ReferenceLevel_Leave(object sender, EventArgs e)
        {
            ParsingRefLevel();
        }


        //
        // Helper: Frequencies
        //
        private string ParseFreq(string input)
        {
            // Returns a frequency in hertz as a number string. After compatibility normalization,
            // so that full-width digits become ASCII, it keeps digits, separators, '-', 'e', 'E'
            // and the unit letters k, m, g, h and z in either case, turning '.' into ','.
            input = input.Normalize(System.Text.NormalizationForm.FormKD);
            string output = "";
            double value = 0;
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                         output += c;
                         break;
                    case '1':
                         output += c;
                         break;
                    case '2':
                         output += c;
                         break;
                    case '3':
                         output += c;
                        break;
                    case '4':
                         output += c;
                        break;
                    case '5':
                         output += c;
                        break;
                    case '6':
                         output += c;
                        break;
                    case '7':
                         output += c;
                        break;
                    case '8':
                         output += c;
                        break;
                    case '9':
                         output += c;
                        break;
                    case '.':
                         output += ',';
                        break;
                    case ',':
                         output += c;
                        break;
                    case '-':
                         output += c;
                         break;
                    case 'E':
                         output += c;
                         break;
                    case 'e':
                         output += c;
                         break;
                    case 'k':
                         output += c;
                         break;
                    case 'K':
                         output += c;
                         break;
                    case 'M':
                         output += c;
                         break;
                    case 'm':
                         output += c;
                         break;
                    case 'g':
                         output += c;
                         break;
                    case 'G':
                         output += c;
                         break;
                    case 'H':
                         output += c;
                         break;
                    case 'h':
                         output += c;
                         break;
                    case 'Z':
                         output += c;
                         break;
                    case 'z':
                         output += c;
                         break;
                }
            }
            input = output;
            // Prefix letters are tested in the order k, m, g on the lower-cased text, so 'm' and
            // 'M' both mean mega and text without any of them is hertz. Example: '1.5 MHz' reduces
            // to '1,5MHz', takes the mega branch and gives 1500000 when the numeric part reads as
            // 1.5.
            if (input.ToLower().Contains("khz") || input.ToLower().Contains("kh") || input.ToLower().Contains("k"))
            {
                value = (Convert.ToDouble(NumericOnly(input))) * 1000;
            }
            else if (input.ToLower().Contains("mhz") || input.ToLower().Contains("mh") || input.ToLower().Contains("m"))
            {
                value = (Convert.ToDouble(NumericOnly(input))) * 1000000;
            }
            else if (input.ToLower().Contains("ghz") || input.ToLower().Contains("gh") || input.ToLower().Contains("g"))
            {
                value = (Convert.ToDouble(NumericOnly(input))) * 1000000000;
            }
            else
            {
                value = (Convert.ToDouble(NumericOnly(input)));
            }
            return value.ToString();
        }


        //
        // Helper: Time
        //
        private string ParseTime(string input)
        {
            // Returns a time in seconds as a string. Only digits, '.' and ',' (both turned into
            // the culture's decimal separator), 's' and 'm' are kept, so '-', '/' and every other
            // character are dropped and a negative entry loses its sign.
            input = input.Normalize(System.Text.NormalizationForm.FormKD);
            string output = "";
            double value = 0;
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                         output += c;
                         break;
                    case '1':
                         output += c;
                         break;
                    case '2':
                         output += c;
                         break;
                    case '3':
                         output += c;
                        break;
                    case '4':
                         output += c;
                        break;
                    case '5':
                         output += c;
                        break;
                    case '6':
                         output += c;
                        break;
                    case '7':
                         output += c;
                        break;
                    case '8':
                         output += c;
                        break;
                    case '9':
                         output += c;
                        break;
                    case '.':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case ',':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case 's':
                        output += c;
                        break;
                    case 'm':
                        output += c;
                        break;
                    case '-':
                        break;
                    case '/':
                        break;
                }
            }
            input = output;
            // Any 'm' means milliseconds, 's' alone means seconds, and a number without a unit is
            // also read as milliseconds; 'ms' is tested first because it contains 's'. Example:
            // '20 ms' gives 0.02, '2 s' stays 2 and '500' gives 0.5.
            if (input.Contains("ms") || input.Contains("m"))
            {
                value = (Convert.ToDouble(NumericOnly(input))) / 1000;
            }
            else if (input.Contains("s"))
            {
                value = (Convert.ToDouble(NumericOnly(input)));
            }
            else
            {
                value = (Convert.ToDouble(NumericOnly(input))) / 1000;
            }
            output = value.ToString();
            // Values below one second are cut to four characters with a precision notice, e.g.
            // '12.5 ms' gives 0.0125, which is cut to 0.01 (written with the culture's separator).
            if (output.Length > 4 && value < 1)
            {
                output = output.Remove(4);
                MessageBox.Show(Message_MeasTime_Prezision);
            }
            return output;
        }

        /// <summary>
        /// Turns a hertz string into display text: fewer than 4 integer digits stay in Hz as given,
        /// 4 to 6 go to kHz, 7 to 9 to MHz and more to GHz. Trailing zeros after the comma are
        /// removed and at least two digits are kept, e.g. '1500000' becomes '1,50 MHz' and '9000'
        /// becomes '9,00 kHz'.
        /// </summary>
        internal static string FormatFreq(string freq)
        {
            string output = "";
            string digits = freq.Split('.', ',')[0];                                    // whole hertz choose the unit, all other digits are kept
            // fraction holds the decimal digits without their separator so they extend the scaled
            // digits, e.g. '150000.5' becomes '150' plus '0005', giving '150,0005 kHz'.
            string fraction = freq.Substring(digits.Length).Replace(".", "").Replace(",", "");
            if (digits.Length < 4) output = freq + " Hz";
            if ((digits.Length > 3) && (digits.Length < 7))
            {
                output = digits.Substring(0, digits.Length - 3) + "," + (digits.Substring(digits.Length - 3) + fraction).TrimEnd('0').PadRight(2, '0') + " kHz";
            }
            if ((digits.Length > 6) && (digits.Length < 10))
            {
                output = digits.Substring(0, digits.Length - 6) + "," + (digits.Substring(digits.Length - 6) + fraction).TrimEnd('0').PadRight(2, '0') + " MHz";
            }
            if (digits.Length > 9)
            {
                output = digits.Substring(0, digits.Length - 9) + "," + (digits.Substring(digits.Length - 9) + fraction).TrimEnd('0').PadRight(2, '0') + " GHz";
            }
            return output;
        }

        /// <summary>
        /// Uses the same length thresholds as FormatFreq but keeps only the whole unit and drops
        /// the lower digits: '10000' gives '10 kHz', '1000000' gives '1 MHz', '300' gives '300 Hz'.
        /// </summary>
        private string FormatRBW(string freq)
        {
            string output = "";
            if (freq.Length < 4) output = freq + " Hz";
            if ((freq.Length > 3) && (freq.Length < 7)) output = freq.Substring(0, freq.Length - 3) + " kHz";
            if ((freq.Length > 6) && (freq.Length < 10)) output = freq.Substring(0, freq.Length - 6) + " MHz";
            if (freq.Length > 9) output = freq.Substring(0, freq.Length - 9) + " GHz";
            return output;
        }

        private string FormatTime(string time)
        {
            return (Convert.ToDouble(Point2Comma(time)) * 1000).ToString() + " ms";
        }

        // Filter out all numeric signs
        private string NumericOnly(string input)
        {
            // Keeps digits, '-', 'e' and 'E', turns '.' and ',' into the culture's decimal
            // separator and drops all other characters, then passes the result through
            // mainform.CheckStringForCulture. If nothing is left it returns '0', so text without
            // digits, such as 'dBuV', reads as zero instead of failing.
            string output = "";
            foreach (char c in input)
            {
                switch (c)
                {
                    case '0':
                        output += c;
                        break;
                    case '1':
                        output += c;
                        break;
                    case '2':
                        output += c;
                        break;
                    case '3':
                        output += c;
                        break;
                    case '4':
                        output += c;
                        break;
                    case '5':
                        output += c;
                        break;
                    case '6':
                        output += c;
                        break;
                    case '7':
                        output += c;
                        break;
                    case '8':
                        output += c;
                        break;
                    case '9':
                        output += c;
                        break;
                    case '.':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case ',':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case '-':
                        output += c;
                        break;
                    case 'e':
                        output += c;
                        break;
                    case 'E':
                        output += c;
                        break;
                    case '/':
                        break;
                    case ':':
                        break;
                    case ';':
                        break;
                    case '<':
                        break;
                    case '=':
                        break;
                    case '>':
                        break;
                    case '?':
                        break;
                    case '@':
                        break;
                    case 'A':
                        break;
                    case 'B':
                        break;
                    case 'C':
                        break;
                    case 'D':
                        break;
                }
            }
            output = mainform.CheckStringForCulture(output);             // Überprüfung möglicher falscher Eingaben
            if (output.Length == 0) return "0"; else return output;
        }


        //
        // Check for warnings: mem. boundaries etc.
        // Return: false=error,true=OK
        //
        private bool Warnings()
        {
            // Compares the step size with the first RBW in hertz; a step wider than the bandwidth,
            // e.g. 10 kHz steps with CISPR 9kHz (10000 > 9000), asks a Yes/No question and returns
            // true only on Yes. Without a warning it returns true without asking.
            string warning = "";
            double f_rbw = 0;
            double f_step = Convert.ToDouble(ParseFreq(textBox_Stepsize.Text));
            if (comboBox_RBW.Text.Contains("C")) //CISPR
            {
                switch (comboBox_RBW.Text)
                {
                    case "CISPR 200Hz":
                        f_rbw = 200.0;
                        break;
                    case "CISPR 9kHz":
                        f_rbw = 9000.0;
                        break;
                    case "CISPR 120kHz":
                        f_rbw = 120000.0;
                        break;
                    case "CISPR 1MHz":
                        f_rbw = 1000000.0;
                        break;
                }
            }
            else f_rbw = Convert.ToDouble(ParseFreq(comboBox_RBW.Text));
            if (f_step > f_rbw)
            {
                warning += this.Message_Warning_StepFilter+"\n";
            }
            if (warning.Length > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(this.Message_Warning_String_Start + "\n\n" + warning + "\n" + this.Message_Warning_String_End, this.Warning_String, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) return true; else return false;
            }
            return true;
        }



        //
        // OK clicked and Parameters Valid -> save measurement settings
        //
        void OKbutton_Click(object sender, EventArgs e)
        {
            NewMeasurement();
        }


        //
        // Create a new measurement
        //
        void NewMeasurement()
        {
            // Collects the names of the transducer and loss/gain elements that the spectrum
            // rejected for the frequency pool.
            string itemsNotDefinedForRange = "";
            // Order matters: CheckSettings revalidates every box and may set SettingCorrected,
            // which blocks the save; Warnings is asked only when nothing was corrected.
            // SettingCorrected is cleared at the end either way, so a second OK saves the
            // corrected values.
            if (CheckSettings() && !SettingCorrected && Warnings())
            {
                if (New)
                {
                    // A new measurement starts with fixed peak-search values on the main form: 10
                    // peaks and width 35.
                    mainform.toolStripPeaksTextBox_PeakNumber.Text = "10";
                    mainform.toolStripPeaksTextBox_PeakWidth.Text = "35";
                }
                //
                // Set new measurement settings
                //
                measurement.StartFreq = ParseFreq(textBox_StartFreq.Text);
                measurement.StopFreq = ParseFreq(textBox_StopFreq.Text);
                measurement.StepSize = ParseFreq(textBox_Stepsize.Text);
                measurement.MeasTime = ParseTime(textBox_MeasTime.Text);
                // RBW Messung:
                if (comboBox_RBW.Text.Contains("C")) //CISPR
                {
                    switch (comboBox_RBW.Text)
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
                else measurement.RBW = ParseFreq(comboBox_RBW.Text);                                        // RBW Nachmessung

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

                // Index 1 is off, as filled by ActualizeLanguage; any other index, including -1,
                // stores the preamp as on.
                if (comboBox_PreAmp.SelectedIndex == 1) measurement.Preamp = false; else measurement.Preamp = true;
                // Only the numeric characters of the level are stored, without its unit text.
                measurement.RefLevel = NumericOnly(textBox_ReferenceLevel.Text);
                // Selections are stored as indices in the binding sources, the same fields the
                // constructor reads to restore them.
                measurement.LLBS1.Selected = comboBox_LimitLine1.SelectedIndex;
                measurement.LLBS2.Selected = comboBox_LimitLine2.SelectedIndex;
                measurement.LGBS.Selected = comboBox_LossGain.SelectedIndex;
                measurement.TransBS.Selected = comboBox_Transducer.SelectedIndex;
                // Only a new measurement gets a new frequency pool from start, stop and step; an
                // existing one keeps its pool, which is still handed to the spectrum below.
                if (New)
                    measurement.freqPool = new Measurement.FreqPool(Convert.ToDouble(Point2Comma(measurement.StartFreq)),
                                                                    Convert.ToDouble(Point2Comma(measurement.StopFreq)),
                                                                    Convert.ToDouble(Point2Comma(measurement.StepSize)));
                measurement.spectrum.SetFreqpool(measurement.freqPool);
                // SetTransducer and AddLossGain return false for an element the spectrum cannot
                // apply; every such name is collected for one message instead of stopping at the
                // first.
                if (New) if (!measurement.spectrum.SetTransducer(measurement.Transducers[measurement.TransBS.Selected])) itemsNotDefinedForRange += measurement.Transducers[measurement.TransBS.Selected].Name + '\n';
                // Emptied before re-adding so that the spectrum holds exactly the entries of
                // LGElems, including any element added more than once.
                if (New) measurement.spectrum.LossGains.Clear();
                if (New) //just set the L/G elements for new measurments
                {
                    foreach (Measurement.LossGain LG in LGElems) if(!measurement.spectrum.AddLossGain(LG)) itemsNotDefinedForRange += LG.Name + '\n'; 
                }
                //Warning for missing device settings
                if (itemsNotDefinedForRange.Length > 0)
                {
                    MessageBox.Show(this.Message_ItemNotDefinedForRange + '\n' + itemsNotDefinedForRange, this.mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Set the new unit to the spectrogram
                if(!measurement.Transducers[measurement.TransBS.Selected].IsDummy)
                measurement.SetUnit(measurement.spectrum.Unit);               // EMC limits inkl. Limitlines
                measurement.DrawLimits();
                if (New) mainform.SetMeasElements(true);
                // For an existing measurement the peak and marker lists, where present, recompute
                // their distances to the possibly changed limits.
                if (!New)
                {
                    if (mainform.peaklist != null) mainform.peaklist.CalcDeltaLimits();
                    if (mainform.markerlist != null) mainform.markerlist.CalcDeltaLimits();
                }
                mainform.RefreshDetector();
                mainform.SetLimitsInStatusBar();
                Close();
            }
            SettingCorrected = false;
        }


        //
        // Select a limit line file and show its path
        //
        void GetLimitLine(int index, TextBox textbox)
        {
            // Lets the user pick a csv file and writes its full path into the given text box;
            // RestoreDirectory resets the process's current directory after the dialog closes.
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "csv files (*.csv)|*.csv";
            open.RestoreDirectory = true;
            if (open.ShowDialog() == DialogResult.OK)
            {
                textbox.Text = open.FileName;
            }
        }


        // Cancel clicked: discard measurement settings
        void Cancelbutton_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the measurement; for a new measurement this
            // button is disabled and the form has no control box.
            Close();
        }


        //
        // Test whether the elements have a suitable format
        // True: settings are valid
        //
        bool CheckSettings()
        {
            // Validates all text boxes first, then checks that each combo box has one of its own
            // entries selected; the labels of failing boxes are listed in one message and false is
            // returned.
            ValidateSettings();
            string error = "";
            if (!ComboBoxItemInList(comboBox_Transducer.SelectedItem, comboBox_Transducer)) error += '-' + label_Transducer.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LossGain.SelectedItem, comboBox_LossGain)) error += '-' + label_LossGain.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LimitLine1.SelectedItem, comboBox_LimitLine1)) error += '-' + label_LimitLine1.Text + '\n';
            if (!ComboBoxItemInList(comboBox_LimitLine2.SelectedItem, comboBox_LimitLine2)) error += '-' + label_LimitLine2.Text + '\n';
            if (!ComboBoxItemInList(comboBox_RBW.SelectedItem, comboBox_RBW)) error += '-' + label_RBW.Text + '\n';
            if (!ComboBoxItemInList(comboBox_PreAmp.SelectedItem, comboBox_PreAmp)) error += '-' + label_PreAmp.Text + '\n';
            if (error.Length > 0)
            {
                MessageBox.Show(this.Message_Error_String_Start + "\n\n" + error + "\n" + this.Message_Error_String_End);
                return false;
            }
            return true;
        }


        //
        // Test whether a selected item is listed in combobox
        //
        bool ComboBoxItemInList(object item, ComboBox box)
        {
            // Compares by reference, so it succeeds only when item is one of the box's own
            // entries; a null selection or an empty box gives false.
            bool found = false;
            foreach (object i in box.Items)
            {
                if (item == i) found = true;
            }
            return found;
        }


        //
        // Add loss/gain element in converenience list
        //
        void button_Add_Click(object sender, EventArgs e)
        {
            // Appends the chosen element unless nothing is selected or it is a dummy entry; the
            // same element can be added more than once.
            if(comboBox_LossGain.SelectedIndex!=-1 && !measurement.LossGains[comboBox_LossGain.SelectedIndex].IsDummy)
                LGElems.Add(measurement.LossGains[comboBox_LossGain.SelectedIndex]);
        }


        //
        // Remove the selected Loss/Gain Element from convenience list
        //
        void listBox_LossGain_DoubleClick(object sender, EventArgs e)
        {
            // Removes the first occurrence of the selected element from the working list, and the
            // bound list box follows.
            LGElems.Remove((Measurement.LossGain)listBox_LossGain.SelectedItem);
        }


        //
        // Set save values to setting of Cancel
        //
        void ValidateSettings()
        {
            // Runs every Validate helper as the Leave handlers would, so boxes edited without
            // leaving them are parsed and clamped before saving; any of them can set
            // SettingCorrected.
            textBox_Stepsize.Text = ValidateStepsize(textBox_Stepsize.Text);
            textBox_StopFreq.Text = ValidateStopFreq(textBox_StopFreq.Text);
            textBox_StartFreq.Text = ValidateStartFreq(textBox_StartFreq.Text);
            textBox_MeasTime.Text = ValidateMeastime(textBox_MeasTime.Text);
            textBox_ReferenceLevel.Text = ValidateRefLevel(textBox_ReferenceLevel.Text);
        }


        //
        // . -> ,
        //
        string Point2Comma(string s)
        {
            string output = "";
            foreach (char c in s)
            {
                switch (c)
                {
                    case ',':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    case '.':
                        output += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        break;
                    default:
                        output += c;
                        break;
                }
            }
            return output;
        }

        string ValidateMeastime(string value)
        {
            // Accepts 0.02 s to 1000 s: e.g. '5 ms' parses to 0.005, is raised to 0,02 and returns
            // '20 ms' with an out-of-range notice; unreadable input shows a notice and restores
            // the stored time.
            try
            {
                string measTime = ParseTime(value);
                double dMeasTime = Convert.ToDouble(Point2Comma(measTime));
                if (dMeasTime > 1000)
                {
                    measTime = "1000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_MeasTime_OutOfRange);
                }
                else if (dMeasTime < 0.020)
                {
                    measTime = "0,02";
                    SettingCorrected = true;
                    MessageBox.Show(Message_MeasTime_OutOfRange);
                }
                return FormatTime(measTime);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatTime(measurement.MeasTime);
            }
        }

        /// <summary>
        /// Keeps the step between 10 Hz and 3 GHz, e.g. '5' parses to 5 Hz and comes back as '10
        /// Hz'; on a parse failure the stored step is shown again.
        /// </summary>
        string ValidateStepsize(string value)
        {
            try
            {
                string stepSize = ParseFreq(value);
                double dStepSize = Convert.ToDouble(Point2Comma(stepSize));
                if (dStepSize > 3000000000)
                {
                    stepSize = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (dStepSize < 10)
                {
                    stepSize = "10";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(stepSize);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StepSize);
            }
        }

        /// <summary>
        /// Keeps the stop frequency between 100 kHz and 3 GHz, e.g. '50 kHz' becomes '100,00 kHz'
        /// and '4 GHz' becomes '3,00 GHz'.
        /// </summary>
        string ValidateStopFreq(string value)
        {
            try
            {
                string stopFreq = ParseFreq(value);
                double dStopFreq = Convert.ToDouble(stopFreq);
                if (dStopFreq > 3000000000)
                {
                    stopFreq = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (dStopFreq < 100000)
                {
                    stopFreq = "100000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(stopFreq);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StopFreq);
            }
        }

        /// <summary>
        /// Same range and handling as the stop frequency.
        /// </summary>
        string ValidateStartFreq(string value)
        {
            try
            {
                string startFreq = ParseFreq(value);
                double dStartFreq = Convert.ToDouble(startFreq);
                if (dStartFreq > 3000000000)
                {
                    startFreq = "3000000000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                else if (dStartFreq < 100000)
                {
                    startFreq = "100000";
                    SettingCorrected = true;
                    MessageBox.Show(Message_Frequency_OutOfRange);
                }
                return FormatFreq(startFreq);
            }
            catch
            {
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return FormatFreq(measurement.StartFreq);
            }
        }

        private string ValidateRefLevel(string value)
        {
            try
            {
                // Only the whole-number part is used: exponent letters are removed and the text
                // before the first comma is converted, so '80,5 dBuV' yields 80 when NumericOnly
                // leaves a comma there.
                string convertedValue = NumericOnly(value).Replace("e", "").Replace("E", "");                    
                string[] values = convertedValue.Split(',');               
                int iValue = Convert.ToInt32(values[0]);
                string unit = "dbuv";
                if (comboBox_Transducer.SelectedIndex > 0)
                {
                    unit = measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower();
                }
                else unit = "dbuv";
                // Limits depend on the selected transducer's unit: 'dbm' allows -40 to 20 dBm, and
                // any other unit, or entry 0, allows 67 to 127 dBuV; e.g. '150' gives '127 dBuV'
                // and '-50 dBm' gives '-40 dBm'.
                switch (unit)
                {
                    case "dbm":
                        if (iValue > 20)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            values[0] = "20";
                            SettingCorrected = true;
                        }
                        else if (iValue < -40)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            values[0] = "-40";
                            SettingCorrected = true;
                        }
                        return values[0] + " dBm";
                    default:
                        if (iValue > 127)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            values[0] = "127";
                            SettingCorrected = true;
                        }
                        else if (iValue < 67)
                        {
                            MessageBox.Show(Message_RefLevel_OutOfRange);
                            values[0] = "67";
                            SettingCorrected = true;
                        }
                        return values[0] + " dBuV";
                }
            }
            catch
            {
                // On a conversion failure the stored level comes back with the unit text that
                // matches the selected transducer.
                MessageBox.Show(Message_InvalidEntry);
                SettingCorrected = true;
                return measurement.RefLevel + (comboBox_Transducer.SelectedIndex > 0 && measurement.Transducers[comboBox_Transducer.SelectedIndex].Unit.ToLower() == "dbm" ? " dBm" : " dBuV");             //Altes Level übernehmen
            }
        }


        /// <summary>
        /// Shown fires after the dialog first becomes visible; the notice appears only for a
        /// measurement loaded from a template.
        /// </summary>
        void MeasSetupForm_Shown(object sender, EventArgs e)
        {
            if (Template) MessageBox.Show(this.Message_TemplateLoaded, this.mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Enter in the form's KeyUp takes the same save path as the OK button, with the same
        /// validation.
        /// </summary>
        void MeasSetupForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter) NewMeasurement();
        }

        /// <summary>
        /// Disposes the component container when it exists, then the form and its controls through
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, fills the RBW list with eight fixed bandwidths and
        /// four CISPR entries and RBW2 with three CISPR entries, wires OK, Cancel, Add, list
        /// double-click, Shown and KeyUp, and fixes the form width. The RBW item texts must match
        /// the strings compared in the constructor, NewMeasurement and Warnings.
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
            this.button_OK = new System.Windows.Forms.Button();
            this.label_LossGain = new System.Windows.Forms.Label();
            this.label_Transducer = new System.Windows.Forms.Label();
            this.label_LimitLine2 = new System.Windows.Forms.Label();
            this.label_LimitLine1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_MeasurementSettings = new System.Windows.Forms.Label();
            this.label_LimitLines = new System.Windows.Forms.Label();
            this.label_TransducerCable = new System.Windows.Forms.Label();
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
            this.button_Add_LG = new System.Windows.Forms.Button();
            this.label_DoubleClickRemove = new System.Windows.Forms.Label();
            this.comboBox_RBW2 = new System.Windows.Forms.ComboBox();
            this.label_RBW2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_MeasTime
            // 
            this.textBox_MeasTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MeasTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_MeasTime.Location = new System.Drawing.Point(270, 423);
            this.textBox_MeasTime.Name = "textBox_MeasTime";
            this.textBox_MeasTime.Size = new System.Drawing.Size(100, 20);
            this.textBox_MeasTime.TabIndex = 9;
            // 
            // label_MeasTime
            // 
            this.label_MeasTime.AutoSize = true;
            this.label_MeasTime.Location = new System.Drawing.Point(22, 424);
            this.label_MeasTime.Name = "label_MeasTime";
            this.label_MeasTime.Size = new System.Drawing.Size(65, 13);
            this.label_MeasTime.TabIndex = 6;
            this.label_MeasTime.Text = "Meas. Time:";
            // 
            // textBox_Stepsize
            // 
            this.textBox_Stepsize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Stepsize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Stepsize.Location = new System.Drawing.Point(270, 397);
            this.textBox_Stepsize.Name = "textBox_Stepsize";
            this.textBox_Stepsize.Size = new System.Drawing.Size(100, 20);
            this.textBox_Stepsize.TabIndex = 8;
            // 
            // label_StepSize
            // 
            this.label_StepSize.AutoSize = true;
            this.label_StepSize.Location = new System.Drawing.Point(22, 398);
            this.label_StepSize.Name = "label_StepSize";
            this.label_StepSize.Size = new System.Drawing.Size(50, 13);
            this.label_StepSize.TabIndex = 4;
            this.label_StepSize.Text = "Stepsize:";
            // 
            // textBox_StopFreq
            // 
            this.textBox_StopFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_StopFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_StopFreq.Location = new System.Drawing.Point(270, 371);
            this.textBox_StopFreq.Name = "textBox_StopFreq";
            this.textBox_StopFreq.Size = new System.Drawing.Size(100, 20);
            this.textBox_StopFreq.TabIndex = 7;
            // 
            // textBox_StartFreq
            // 
            this.textBox_StartFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_StartFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_StartFreq.Location = new System.Drawing.Point(270, 347);
            this.textBox_StartFreq.Name = "textBox_StartFreq";
            this.textBox_StartFreq.Size = new System.Drawing.Size(100, 20);
            this.textBox_StartFreq.TabIndex = 6;
            // 
            // label_StopFreq
            // 
            this.label_StopFreq.AutoSize = true;
            this.label_StopFreq.Location = new System.Drawing.Point(22, 372);
            this.label_StopFreq.Name = "label_StopFreq";
            this.label_StopFreq.Size = new System.Drawing.Size(88, 13);
            this.label_StopFreq.TabIndex = 1;
            this.label_StopFreq.Text = "Stop Frequency: ";
            // 
            // label_StartFreq
            // 
            this.label_StartFreq.AutoSize = true;
            this.label_StartFreq.Location = new System.Drawing.Point(22, 348);
            this.label_StartFreq.Name = "label_StartFreq";
            this.label_StartFreq.Size = new System.Drawing.Size(85, 13);
            this.label_StartFreq.TabIndex = 0;
            this.label_StartFreq.Text = "Start Frequency:";
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(295, 564);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 13;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label_LossGain
            // 
            this.label_LossGain.AutoSize = true;
            this.label_LossGain.Location = new System.Drawing.Point(22, 80);
            this.label_LossGain.Name = "label_LossGain";
            this.label_LossGain.Size = new System.Drawing.Size(75, 13);
            this.label_LossGain.TabIndex = 5;
            this.label_LossGain.Text = "L/G Elements:";
            // 
            // label_Transducer
            // 
            this.label_Transducer.AutoSize = true;
            this.label_Transducer.Location = new System.Drawing.Point(22, 47);
            this.label_Transducer.Name = "label_Transducer";
            this.label_Transducer.Size = new System.Drawing.Size(64, 13);
            this.label_Transducer.TabIndex = 0;
            this.label_Transducer.Text = "Transducer:";
            // 
            // label_LimitLine2
            // 
            this.label_LimitLine2.AutoSize = true;
            this.label_LimitLine2.Location = new System.Drawing.Point(22, 277);
            this.label_LimitLine2.Name = "label_LimitLine2";
            this.label_LimitLine2.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLine2.TabIndex = 5;
            this.label_LimitLine2.Text = "Line 2:";
            // 
            // label_LimitLine1
            // 
            this.label_LimitLine1.AutoSize = true;
            this.label_LimitLine1.Location = new System.Drawing.Point(22, 240);
            this.label_LimitLine1.Name = "label_LimitLine1";
            this.label_LimitLine1.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLine1.TabIndex = 0;
            this.label_LimitLine1.Text = "Line 1:";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(214, 564);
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
            this.label_MeasurementSettings.Location = new System.Drawing.Point(13, 323);
            this.label_MeasurementSettings.Name = "label_MeasurementSettings";
            this.label_MeasurementSettings.Size = new System.Drawing.Size(132, 13);
            this.label_MeasurementSettings.TabIndex = 8;
            this.label_MeasurementSettings.Text = "Measurement Settings";
            // 
            // label_LimitLines
            // 
            this.label_LimitLines.AutoSize = true;
            this.label_LimitLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_LimitLines.Location = new System.Drawing.Point(13, 206);
            this.label_LimitLines.Name = "label_LimitLines";
            this.label_LimitLines.Size = new System.Drawing.Size(39, 13);
            this.label_LimitLines.TabIndex = 9;
            this.label_LimitLines.Text = "Limits";
            // 
            // label_TransducerCable
            // 
            this.label_TransducerCable.AutoSize = true;
            this.label_TransducerCable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TransducerCable.Location = new System.Drawing.Point(13, 13);
            this.label_TransducerCable.Name = "label_TransducerCable";
            this.label_TransducerCable.Size = new System.Drawing.Size(182, 13);
            this.label_TransducerCable.TabIndex = 10;
            this.label_TransducerCable.Text = "Transducer and Cable Settings";
            // 
            // comboBox_LimitLine1
            // 
            this.comboBox_LimitLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_LimitLine1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LimitLine1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LimitLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LimitLine1.Location = new System.Drawing.Point(131, 238);
            this.comboBox_LimitLine1.Name = "comboBox_LimitLine1";
            this.comboBox_LimitLine1.Size = new System.Drawing.Size(239, 21);
            this.comboBox_LimitLine1.TabIndex = 4;
            // 
            // comboBox_LimitLine2
            // 
            this.comboBox_LimitLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_LimitLine2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LimitLine2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LimitLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LimitLine2.FormattingEnabled = true;
            this.comboBox_LimitLine2.Location = new System.Drawing.Point(131, 275);
            this.comboBox_LimitLine2.Name = "comboBox_LimitLine2";
            this.comboBox_LimitLine2.Size = new System.Drawing.Size(239, 21);
            this.comboBox_LimitLine2.TabIndex = 5;
            // 
            // comboBox_Transducer
            // 
            this.comboBox_Transducer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Transducer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_Transducer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Transducer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Transducer.FormattingEnabled = true;
            this.comboBox_Transducer.Location = new System.Drawing.Point(131, 47);
            this.comboBox_Transducer.Name = "comboBox_Transducer";
            this.comboBox_Transducer.Size = new System.Drawing.Size(239, 21);
            this.comboBox_Transducer.TabIndex = 1;
            // 
            // comboBox_LossGain
            // 
            this.comboBox_LossGain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_LossGain.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_LossGain.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_LossGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LossGain.FormattingEnabled = true;
            this.comboBox_LossGain.Location = new System.Drawing.Point(131, 80);
            this.comboBox_LossGain.Name = "comboBox_LossGain";
            this.comboBox_LossGain.Size = new System.Drawing.Size(158, 21);
            this.comboBox_LossGain.TabIndex = 2;
            // 
            // label_ReferenceLevel
            // 
            this.label_ReferenceLevel.AutoSize = true;
            this.label_ReferenceLevel.Location = new System.Drawing.Point(22, 450);
            this.label_ReferenceLevel.Name = "label_ReferenceLevel";
            this.label_ReferenceLevel.Size = new System.Drawing.Size(86, 13);
            this.label_ReferenceLevel.TabIndex = 21;
            this.label_ReferenceLevel.Text = "Reference Level";
            // 
            // label_RBW
            // 
            this.label_RBW.AutoSize = true;
            this.label_RBW.Location = new System.Drawing.Point(22, 477);
            this.label_RBW.Name = "label_RBW";
            this.label_RBW.Size = new System.Drawing.Size(145, 13);
            this.label_RBW.TabIndex = 22;
            this.label_RBW.Text = "Resolution Bandwidth (RBW)";
            // 
            // label_PreAmp
            // 
            this.label_PreAmp.AutoSize = true;
            this.label_PreAmp.Location = new System.Drawing.Point(22, 531);
            this.label_PreAmp.Name = "label_PreAmp";
            this.label_PreAmp.Size = new System.Drawing.Size(61, 13);
            this.label_PreAmp.TabIndex = 23;
            this.label_PreAmp.Text = "Preamplifier";
            // 
            // textBox_ReferenceLevel
            // 
            this.textBox_ReferenceLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ReferenceLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_ReferenceLevel.Location = new System.Drawing.Point(270, 449);
            this.textBox_ReferenceLevel.Name = "textBox_ReferenceLevel";
            this.textBox_ReferenceLevel.Size = new System.Drawing.Size(100, 20);
            this.textBox_ReferenceLevel.TabIndex = 10;
            // 
            // comboBox_RBW
            // 
            this.comboBox_RBW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.comboBox_RBW.Location = new System.Drawing.Point(270, 475);
            this.comboBox_RBW.Name = "comboBox_RBW";
            this.comboBox_RBW.Size = new System.Drawing.Size(100, 21);
            this.comboBox_RBW.TabIndex = 11;
            // 
            // comboBox_PreAmp
            // 
            this.comboBox_PreAmp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_PreAmp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_PreAmp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_PreAmp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PreAmp.FormattingEnabled = true;
            this.comboBox_PreAmp.Location = new System.Drawing.Point(270, 529);
            this.comboBox_PreAmp.Name = "comboBox_PreAmp";
            this.comboBox_PreAmp.Size = new System.Drawing.Size(100, 21);
            this.comboBox_PreAmp.TabIndex = 12;
            // 
            // listBox_LossGain
            // 
            this.listBox_LossGain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_LossGain.FormattingEnabled = true;
            this.listBox_LossGain.Location = new System.Drawing.Point(131, 107);
            this.listBox_LossGain.Name = "listBox_LossGain";
            this.listBox_LossGain.Size = new System.Drawing.Size(239, 82);
            this.listBox_LossGain.TabIndex = 24;
            this.listBox_LossGain.DoubleClick += new System.EventHandler(this.listBox_LossGain_DoubleClick);
            // 
            // button_Add_LG
            // 
            this.button_Add_LG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Add_LG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Add_LG.Location = new System.Drawing.Point(295, 78);
            this.button_Add_LG.Name = "button_Add_LG";
            this.button_Add_LG.Size = new System.Drawing.Size(75, 23);
            this.button_Add_LG.TabIndex = 3;
            this.button_Add_LG.Text = "V";
            this.button_Add_LG.UseVisualStyleBackColor = true;
            this.button_Add_LG.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // label_DoubleClickRemove
            // 
            this.label_DoubleClickRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DoubleClickRemove.AutoSize = true;
            this.label_DoubleClickRemove.Location = new System.Drawing.Point(128, 192);
            this.label_DoubleClickRemove.Name = "label_DoubleClickRemove";
            this.label_DoubleClickRemove.Size = new System.Drawing.Size(147, 13);
            this.label_DoubleClickRemove.TabIndex = 26;
            this.label_DoubleClickRemove.Text = "(Doubleclick Item to Remove)";
            // 
            // comboBox_RBW2
            // 
            this.comboBox_RBW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_RBW2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox_RBW2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_RBW2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RBW2.FormattingEnabled = true;
            this.comboBox_RBW2.Items.AddRange(new object[] {
            "CISPR 200Hz",
            "CISPR 9kHz",
            "CISPR 120kHz"});
            this.comboBox_RBW2.Location = new System.Drawing.Point(270, 502);
            this.comboBox_RBW2.Name = "comboBox_RBW2";
            this.comboBox_RBW2.Size = new System.Drawing.Size(100, 21);
            this.comboBox_RBW2.TabIndex = 27;
            // 
            // label_RBW2
            // 
            this.label_RBW2.AutoSize = true;
            this.label_RBW2.Location = new System.Drawing.Point(22, 504);
            this.label_RBW2.Name = "label_RBW2";
            this.label_RBW2.Size = new System.Drawing.Size(181, 13);
            this.label_RBW2.TabIndex = 28;
            this.label_RBW2.Text = "Resolution Bandwidth Nachmessung";
            // 
            // MeasSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(374, 589);
            this.ControlBox = false;
            this.Controls.Add(this.comboBox_RBW2);
            this.Controls.Add(this.label_RBW2);
            this.Controls.Add(this.label_DoubleClickRemove);
            this.Controls.Add(this.button_Add_LG);
            this.Controls.Add(this.listBox_LossGain);
            this.Controls.Add(this.comboBox_PreAmp);
            this.Controls.Add(this.comboBox_RBW);
            this.Controls.Add(this.textBox_ReferenceLevel);
            this.Controls.Add(this.label_PreAmp);
            this.Controls.Add(this.label_RBW);
            this.Controls.Add(this.label_ReferenceLevel);
            this.Controls.Add(this.comboBox_LossGain);
            this.Controls.Add(this.comboBox_Transducer);
            this.Controls.Add(this.comboBox_LimitLine2);
            this.Controls.Add(this.comboBox_LimitLine1);
            this.Controls.Add(this.label_TransducerCable);
            this.Controls.Add(this.label_LimitLines);
            this.Controls.Add(this.label_LossGain);
            this.Controls.Add(this.label_MeasurementSettings);
            this.Controls.Add(this.textBox_MeasTime);
            this.Controls.Add(this.label_LimitLine2);
            this.Controls.Add(this.label_Transducer);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_MeasTime);
            this.Controls.Add(this.label_LimitLine1);
            this.Controls.Add(this.textBox_Stepsize);
            this.Controls.Add(this.label_StepSize);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_StopFreq);
            this.Controls.Add(this.textBox_StartFreq);
            this.Controls.Add(this.label_StartFreq);
            this.Controls.Add(this.label_StopFreq);
            this.MaximumSize = new System.Drawing.Size(390, 627);
            this.MinimumSize = new System.Drawing.Size(390, 300);
            this.Name = "MeasSetupForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Measurement Setup";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.MeasSetupForm_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MeasSetupForm_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The text boxes hold formatted display text such as '1,50 MHz', '20 ms' or '67 dBuV',
        /// which ParseFreq, ParseTime and NumericOnly read back.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_MeasTime;
        private System.Windows.Forms.Label label_MeasTime;
        private System.Windows.Forms.TextBox textBox_Stepsize;
        private System.Windows.Forms.Label label_StepSize;
        private System.Windows.Forms.TextBox textBox_StopFreq;
        private System.Windows.Forms.TextBox textBox_StartFreq;
        private System.Windows.Forms.Label label_StopFreq;
        private System.Windows.Forms.Label label_StartFreq;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Transducer;
        private System.Windows.Forms.Label label_LossGain;
        private System.Windows.Forms.Label label_LimitLine2;
        private System.Windows.Forms.Label label_LimitLine1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_MeasurementSettings;
        private System.Windows.Forms.Label label_LimitLines;
        private System.Windows.Forms.Label label_TransducerCable;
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
        private System.Windows.Forms.Button button_Add_LG;
        private System.Windows.Forms.Label label_DoubleClickRemove;
        private System.Windows.Forms.ComboBox comboBox_RBW2;
        private System.Windows.Forms.Label label_RBW2;
    }
}
