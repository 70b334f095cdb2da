/*
 * Shows a picker of idle instruments of the requested kinds and reports the user's choice back
 * through Result and SelectedItem. The constructor stores the collection and kinds, then
 * RefreshList fills the combo box and a parallel array so that each combo index maps to an item.
 * The OK button, the Enter key or Cancel sets Result and closes the form, and the caller reads
 * both properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Mivomex_IO_Functions;

namespace CalraLin
{
	public class SelectDeviceForm : Form
	{
		private IContainer components = null;

		private ComboBox cList;

		private Button bCancel;

		private Button bOK;

		private Label label1;

		private MivomexIOCollection Col;

		private DeviceType[] Devices;

		/// <summary>
		/// Parallel to cList.Items, so index i in the combo box is DevList[i]; the two must be
		/// filled together.
		/// </summary>
		private MivomexIOCollectionItem[] DevList;

        private DialogResult result;

        private MivomexIOCollectionItem selectedItem;

        public DialogResult Result
        {
            get
            {
                return  this.result;
            }
            set
            {
                this.result =  value;
            }
        }

        public MivomexIOCollectionItem SelectedItem
        {
            get
            {
                return  this.selectedItem;
            }
            set
            {
                this.selectedItem =  value;
            }
        }

		public string Label_OK
		{
			set
			{
				this.bOK.Text = value;
			}
		}

		public string Label_Cancel
		{
			set
			{
				this.bCancel.Text = value;
			}
		}

		public string Label_Select
        {
            set
			{
				this.label1.Text = value;
			}
		}
		
		public SelectDeviceForm(MivomexIOCollection collection, DeviceType[] devices)
		{
			this.InitializeComponent();
			this.Col = collection;
			this.Devices = devices;
			// Only the button and Enter handlers change Result, so closing the window any other
			// way leaves it None.
			this.Result = DialogResult.None;
			this.RefreshList();
		}
		
		private void RefreshList()
		{
			MivomexIOCollectionItem[] items = this.Col.GetItems(this.Devices);
			List<MivomexIOCollectionItem> list = new List<MivomexIOCollectionItem>();
			int num = 0;
            bool isBusy;
			// Busy instruments are skipped: with three items where the second is busy, the combo
			// gets entries for items 0 and 2, DevList has length 2, and combo index 1 maps to the
			// third item.
			for (;;)
			{
				if (num >= items.Length)
				{
					break;
				}
                isBusy = items[num].MivomexIO.IsBusy;
				if (!isBusy)
				{
					this.cList.Items.Add(items[num].MivomexIO.Instrument + " - " + items[num].MivomexIO.Serialnumber);
					list.Add(items[num]);
				}
				num++;
			}
			this.DevList = list.ToArray();
			// Here isBusy is reused to mean the list is empty, and OK is disabled so nothing can
			// be confirmed.
			isBusy = (this.cList.Items.Count <= 0);
			if (isBusy)
			{
				this.bOK.Enabled = false;
			}
			else
			{
				this.bOK.Enabled = true;
				// Preselecting the first entry lets OK or Enter confirm at once and raises
				// SelectedIndexChanged.
				this.cList.SelectedIndex = 0;
			}
			this.bCancel.Enabled = true;
		}
		
		private void bCancel_Click(object sender, EventArgs e)
		{
			this.Result = DialogResult.Cancel;
			this.Close();
		}
		
		private void bOK_Click(object sender, EventArgs e)
		{
			this.Result = DialogResult.OK;
			if (this.cList.SelectedIndex >= 0)
			{
				this.SelectedItem = this.DevList[this.cList.SelectedIndex];
			}
			this.Close();
		}
		
		private void cList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cList.SelectedIndex == -1)
			{
				this.bOK.Enabled = false;
			}
			else
			{
				this.bOK.Enabled = true;
			}
		}
		
		private void SelectDeviceForm_KeyDown(object sender, KeyEventArgs e)
		{
			// This handler is attached to both the form and the combo box; the exact KeyData match
			// means Shift+Enter does not confirm.
			if (this.cList.SelectedIndex >= 0 && e.KeyData == Keys.Return)
			{
				this.SelectedItem = this.DevList[this.cList.SelectedIndex];
				this.Result = DialogResult.OK;
				this.Close();
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// StartPosition is Manual, so the caller positions the form; the underscore captions are
		/// defaults replaced by the Label_ setters.
		/// </summary>
		private void InitializeComponent()
		{
			this.cList = new ComboBox();
			this.bCancel = new Button();
			this.bOK = new Button();
			this.label1 = new Label();
			this.SuspendLayout();
			this.cList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cList.FormattingEnabled = true;
			this.cList.Location = new global::System.Drawing.Point(12, 26);
			this.cList.Name = "cList";
			this.cList.Size = new global::System.Drawing.Size(320, 21);
			this.cList.TabIndex = 0;
			this.cList.SelectedIndexChanged += this.cList_SelectedIndexChanged;
			this.cList.KeyDown += this.SelectDeviceForm_KeyDown;
			this.bCancel.Location = new global::System.Drawing.Point(257, 53);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new global::System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 1;
			this.bCancel.Text = "_Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += this.bCancel_Click;
			this.bOK.Location = new global::System.Drawing.Point(176, 53);
			this.bOK.Name = "bOK";
			this.bOK.Size = new global::System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "_ok";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += this.bOK_Click;
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(12, 10);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(111, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "_Please select device";
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(344, 90);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.cList);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "SelectDeviceForm";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "SelectDeviceForm";
			this.KeyDown += this.SelectDeviceForm_KeyDown;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
