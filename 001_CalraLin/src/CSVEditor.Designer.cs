namespace CalraLin
{
    partial class CSVEditor
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label CSV_Editor_Label_Name;
        private System.Windows.Forms.Label CSVEditor_Label_Value;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel CSV_Label_Modus;
        private System.Windows.Forms.ComboBox ComboBox_CSVType;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton CSVtoolStripSave;
        private System.Windows.Forms.ToolStripDropDownButton CSVDropDownButton_File;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_New;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_LM;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_LG;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_Tr;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_Open;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem CSVMenuItem_Exit;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.DataGridViewTextBoxColumn freq;
        private System.Windows.Forms.DataGridViewTextBoxColumn second;
        private System.Windows.Forms.Label CSVEditor_Label_Interpol;
        private System.Windows.Forms.ComboBox comboBox2;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVEditor));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.freq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.second = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.CSV_Editor_Label_Name = new System.Windows.Forms.Label();
            this.CSVEditor_Label_Value = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.CSV_Label_Modus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ComboBox_CSVType = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CSVDropDownButton_File = new System.Windows.Forms.ToolStripDropDownButton();
            this.CSVMenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVMenuItem_LM = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVMenuItem_LG = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVMenuItem_Tr = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CSVMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVtoolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.CSVEditor_Label_Interpol = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.freq,
            this.second});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(0, 110);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.NullValue = "?";
            this.dataGridView1.Size = new System.Drawing.Size(262, 222);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // freq
            // 
            dataGridViewCellStyle1.NullValue = "0 Hz";
            this.freq.DefaultCellStyle = dataGridViewCellStyle1;
            this.freq.HeaderText = "Frequenz";
            this.freq.Name = "freq";
            // 
            // second
            // 
            dataGridViewCellStyle2.NullValue = "0";
            this.second.DefaultCellStyle = dataGridViewCellStyle2;
            this.second.HeaderText = "Value";
            this.second.Name = "second";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(55, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(195, 20);
            this.textBox1.TabIndex = 2;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(159, 56);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(91, 21);
            this.comboBox1.TabIndex = 3;
            // 
            // CSV_Editor_Label_Name
            // 
            this.CSV_Editor_Label_Name.AutoSize = true;
            this.CSV_Editor_Label_Name.Location = new System.Drawing.Point(12, 31);
            this.CSV_Editor_Label_Name.Name = "CSV_Editor_Label_Name";
            this.CSV_Editor_Label_Name.Size = new System.Drawing.Size(35, 13);
            this.CSV_Editor_Label_Name.TabIndex = 4;
            this.CSV_Editor_Label_Name.Text = "Name";
            // 
            // CSVEditor_Label_Value
            // 
            this.CSVEditor_Label_Value.AutoSize = true;
            this.CSVEditor_Label_Value.Location = new System.Drawing.Point(9, 59);
            this.CSVEditor_Label_Value.Name = "CSVEditor_Label_Value";
            this.CSVEditor_Label_Value.Size = new System.Drawing.Size(45, 13);
            this.CSVEditor_Label_Value.TabIndex = 5;
            this.CSVEditor_Label_Value.Text = "_Einheit";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSV_Label_Modus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 336);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(262, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // CSV_Label_Modus
            // 
            this.CSV_Label_Modus.Name = "CSV_Label_Modus";
            this.CSV_Label_Modus.Size = new System.Drawing.Size(38, 17);
            this.CSV_Label_Modus.Text = "Modus";
            // 
            // ComboBox_CSVType
            // 
            this.ComboBox_CSVType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ComboBox_CSVType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_CSVType.FormattingEnabled = true;
            this.ComboBox_CSVType.IntegralHeight = false;
            this.ComboBox_CSVType.ItemHeight = 13;
            this.ComboBox_CSVType.Items.AddRange(new object[] {
            "Limitline",
            "Loss/Gain",
            "Transducer"});
            this.ComboBox_CSVType.Location = new System.Drawing.Point(87, 336);
            this.ComboBox_CSVType.Name = "ComboBox_CSVType";
            this.ComboBox_CSVType.Size = new System.Drawing.Size(121, 21);
            this.ComboBox_CSVType.TabIndex = 9;
            this.ComboBox_CSVType.SelectedIndexChanged += new System.EventHandler(this.ComboBox_CSVType_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSVDropDownButton_File,
            this.CSVtoolStripSave,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(262, 25);
            this.toolStrip1.TabIndex = 10;
            // 
            // CSVDropDownButton_File
            // 
            this.CSVDropDownButton_File.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CSVDropDownButton_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSVMenuItem_New,
            this.CSVMenuItem_Open,
            this.CSVMenuItem_Save,
            this.toolStripSeparator2,
            this.CSVMenuItem_Exit});
            this.CSVDropDownButton_File.Image = ((System.Drawing.Image)(resources.GetObject("CSVDropDownButton_File.Image")));
            this.CSVDropDownButton_File.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CSVDropDownButton_File.Name = "CSVDropDownButton_File";
            this.CSVDropDownButton_File.Size = new System.Drawing.Size(36, 22);
            this.CSVDropDownButton_File.Text = "File";
            // 
            // CSVMenuItem_New
            // 
            this.CSVMenuItem_New.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSVMenuItem_LM,
            this.CSVMenuItem_LG,
            this.CSVMenuItem_Tr});
            this.CSVMenuItem_New.Name = "CSVMenuItem_New";
            this.CSVMenuItem_New.Size = new System.Drawing.Size(111, 22);
            this.CSVMenuItem_New.Text = "New";
            // 
            // CSVMenuItem_LM
            // 
            this.CSVMenuItem_LM.Name = "CSVMenuItem_LM";
            this.CSVMenuItem_LM.Size = new System.Drawing.Size(139, 22);
            this.CSVMenuItem_LM.Text = "Limitline";
            this.CSVMenuItem_LM.Click += new System.EventHandler(this.CSVMenuItem_LM_Click);
            // 
            // CSVMenuItem_LG
            // 
            this.CSVMenuItem_LG.Name = "CSVMenuItem_LG";
            this.CSVMenuItem_LG.Size = new System.Drawing.Size(139, 22);
            this.CSVMenuItem_LG.Text = "Loss/Gain";
            this.CSVMenuItem_LG.Click += new System.EventHandler(this.CSVMenuItem_LG_Click);
            // 
            // CSVMenuItem_Tr
            // 
            this.CSVMenuItem_Tr.Name = "CSVMenuItem_Tr";
            this.CSVMenuItem_Tr.Size = new System.Drawing.Size(139, 22);
            this.CSVMenuItem_Tr.Text = "Transducer";
            this.CSVMenuItem_Tr.Click += new System.EventHandler(this.CSVMenuItem_Tr_Click);
            // 
            // CSVMenuItem_Open
            // 
            this.CSVMenuItem_Open.Name = "CSVMenuItem_Open";
            this.CSVMenuItem_Open.Size = new System.Drawing.Size(111, 22);
            this.CSVMenuItem_Open.Text = "Open";
            this.CSVMenuItem_Open.Click += new System.EventHandler(this.CSVMenuItem_Open_Click);
            // 
            // CSVMenuItem_Save
            // 
            this.CSVMenuItem_Save.Name = "CSVMenuItem_Save";
            this.CSVMenuItem_Save.Size = new System.Drawing.Size(111, 22);
            this.CSVMenuItem_Save.Text = "Save";
            this.CSVMenuItem_Save.Click += new System.EventHandler(this.CSVMenuItem_Save_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(108, 6);
            // 
            // CSVMenuItem_Exit
            // 
            this.CSVMenuItem_Exit.Name = "CSVMenuItem_Exit";
            this.CSVMenuItem_Exit.Size = new System.Drawing.Size(111, 22);
            this.CSVMenuItem_Exit.Text = "Exit";
            this.CSVMenuItem_Exit.Click += new System.EventHandler(this.CSVMenuItem_Exit_Click);
            // 
            // CSVtoolStripSave
            // 
            this.CSVtoolStripSave.Image = global::CalraLin.Properties.Resources.Save;
            this.CSVtoolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CSVtoolStripSave.Name = "CSVtoolStripSave";
            this.CSVtoolStripSave.Size = new System.Drawing.Size(101, 22);
            this.CSVtoolStripSave.Text = "Save and Close";
            this.CSVtoolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "?";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripHelp_Click);
            // 
            // CSVEditor_Label_Interpol
            // 
            this.CSVEditor_Label_Interpol.AutoSize = true;
            this.CSVEditor_Label_Interpol.Location = new System.Drawing.Point(9, 86);
            this.CSVEditor_Label_Interpol.Name = "CSVEditor_Label_Interpol";
            this.CSVEditor_Label_Interpol.Size = new System.Drawing.Size(77, 13);
            this.CSVEditor_Label_Interpol.TabIndex = 12;
            this.CSVEditor_Label_Interpol.Text = "_Interpolierung";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "Log",
            "Lin"});
            this.comboBox2.Location = new System.Drawing.Point(159, 83);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(91, 21);
            this.comboBox2.TabIndex = 11;
            // 
            // CSVEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(262, 358);
            this.Controls.Add(this.CSVEditor_Label_Interpol);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.ComboBox_CSVType);
            this.Controls.Add(this.CSVEditor_Label_Value);
            this.Controls.Add(this.CSV_Editor_Label_Name);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(270, 200);
            this.Name = "CSVEditor";
            this.Text = "CSVEditor";
            this.Load += new System.EventHandler(this.CSVEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
