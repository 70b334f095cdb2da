/*
 * Shows a picker of idle instruments and reports the user's choice. The constructor passes the
 * given device types to the collection, and RefreshList keeps only entries that are not busy,
 * shown as "Instrument - Serialnumber". DevList holds those entries in the same order as the combo
 * box items, so a combo index selects the matching item. After the form closes, the caller reads
 * Result and SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mivomex_IO_Functions;

namespace CalraLin
{
    public class SelectDeviceForm : Form
    {
        private ComboBox cList;
        private Button bCancel;
        private Button bOK;
        private Label label1;
        private IContainer components = null;

        MivomexIOCollection Col;
        DeviceType[] Devices;
        /// <summary>
        /// Holds only the listed devices, so its indexes match cList.Items and not the
        /// collection's.
        /// </summary>
        MivomexIOCollectionItem[] DevList;

        public SelectDeviceForm(MivomexIOCollection collection, DeviceType[] devices)
        {
            InitializeComponent();
            Col = collection;
            Devices = devices;
            // Result stays None if the window is closed without OK, Cancel or Enter. The handlers
            // never set Form.DialogResult.
            Result = DialogResult.None;
            // Runs after InitializeComponent because it fills cList and enables the buttons.
            RefreshList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cList = new ComboBox();
            this.bCancel = new Button();
            this.bOK = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // cList
            // 
            this.cList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cList.FormattingEnabled = true;
            this.cList.Location = new Point(12, 26);
            this.cList.Name = "cList";
            this.cList.Size = new Size(320, 21);
            this.cList.TabIndex = 0;
            this.cList.SelectedIndexChanged += new EventHandler(this.cList_SelectedIndexChanged);
            this.cList.KeyDown += new KeyEventHandler(this.SelectDeviceForm_KeyDown);
            // 
            // bCancel
            // 
            this.bCancel.Location = new Point(257, 53);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "_Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new Point(176, 53);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "_ok";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(111, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "_Please select device";
            // 
            // SelectDeviceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 90);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.cList);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SelectDeviceForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "SelectDeviceForm";
            this.KeyDown += new KeyEventHandler(this.SelectDeviceForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        // Refresh content of Listcontrol
        private void RefreshList()
        {
            MivomexIOCollectionItem[] dev = Col.GetItems(Devices);
            List<MivomexIOCollectionItem> idleDevices = new List<MivomexIOCollectionItem>();
            // Busy devices are skipped. For example, with three devices where the second is busy,
            // combo entries 0 and 1 map to dev[0] and dev[2].
            for (int x = 0; x < dev.Length; ++x)
            {
                if (!dev[x].MivomexIO.IsBusy)
                {
                    cList.Items.Add(dev[x].MivomexIO.Instrument + " - " + dev[x].MivomexIO.Serialnumber);
                    idleDevices.Add(dev[x]);
                }
            }
            DevList = idleDevices.ToArray();
            // With no idle device the OK button is disabled, so only Cancel or closing the window
            // is left.
            if(cList.Items.Count > 0)
            {
                bOK.Enabled = true;
                cList.SelectedIndex = 0;
            }
            else
            {
                bOK.Enabled = false;
            }
            bCancel.Enabled = true;
        }

        public DialogResult Result { get; set; }

        public MivomexIOCollectionItem SelectedItem {get; set; }

        public string Label_OK
        {
            set { bOK.Text = value; }
        }

        public string Label_Cancel
        {
            set { bCancel.Text = value; }
        }

        public string Label_Select
        {
            set { label1.Text = value; }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            this.Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Result = DialogResult.OK;
            if (cList.SelectedIndex >= 0)
                SelectedItem = DevList[cList.SelectedIndex];
            this.Close();
        }

        private void cList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cList.SelectedIndex == -1)
                bOK.Enabled = false;
            else
                bOK.Enabled = true;
        }

        /// <summary>
        /// Wired to both the combo box and the form. Enter accepts only while an entry is selected,
        /// and then behaves like OK.
        /// </summary>
        private void SelectDeviceForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (cList.SelectedIndex >= 0)
            {
                if (e.KeyData == Keys.Enter)
                {
                    SelectedItem = DevList[cList.SelectedIndex];
                    Result = DialogResult.OK;
                    this.Close();
                }
            }
        }
    }
}
