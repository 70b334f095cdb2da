namespace CalraLin
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cLanguage = new System.Windows.Forms.ComboBox();
            this.grColor = new System.Windows.Forms.GroupBox();
            this.lCurve4 = new System.Windows.Forms.Label();
            this.bCurve4 = new System.Windows.Forms.Button();
            this.lCurve3 = new System.Windows.Forms.Label();
            this.bCurve3 = new System.Windows.Forms.Button();
            this.lCurve2 = new System.Windows.Forms.Label();
            this.bCurve2 = new System.Windows.Forms.Button();
            this.lCurve1 = new System.Windows.Forms.Label();
            this.bCurve1 = new System.Windows.Forms.Button();
            this.bPreview = new System.Windows.Forms.Button();
            this.lNumerics = new System.Windows.Forms.Label();
            this.bNumerics = new System.Windows.Forms.Button();
            this.bResetColor = new System.Windows.Forms.Button();
            this.lGrid = new System.Windows.Forms.Label();
            this.bGrid = new System.Windows.Forms.Button();
            this.lMainColor2 = new System.Windows.Forms.Label();
            this.bMainColor2 = new System.Windows.Forms.Button();
            this.lMainColor1 = new System.Windows.Forms.Label();
            this.bMainColor1 = new System.Windows.Forms.Button();
            this.lMainBackColor2 = new System.Windows.Forms.Label();
            this.bMainBackColor2 = new System.Windows.Forms.Button();
            this.lMainBackColor1 = new System.Windows.Forms.Label();
            this.bMainBackColor1 = new System.Windows.Forms.Button();
            this.grLanguage = new System.Windows.Forms.GroupBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.grColor.SuspendLayout();
            this.grLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLanguage
            // 
            this.cLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cLanguage.Items.AddRange(new object[] {
            "Deutsch",
            "English",
            "Fr",
            "Es"});
            this.cLanguage.Location = new System.Drawing.Point(18, 31);
            this.cLanguage.Name = "cLanguage";
            this.cLanguage.Size = new System.Drawing.Size(350, 21);
            this.cLanguage.TabIndex = 0;
            // 
            // grColor
            // 
            this.grColor.Controls.Add(this.lCurve4);
            this.grColor.Controls.Add(this.bCurve4);
            this.grColor.Controls.Add(this.lCurve3);
            this.grColor.Controls.Add(this.bCurve3);
            this.grColor.Controls.Add(this.lCurve2);
            this.grColor.Controls.Add(this.bCurve2);
            this.grColor.Controls.Add(this.lCurve1);
            this.grColor.Controls.Add(this.bCurve1);
            this.grColor.Controls.Add(this.bPreview);
            this.grColor.Controls.Add(this.lNumerics);
            this.grColor.Controls.Add(this.bNumerics);
            this.grColor.Controls.Add(this.bResetColor);
            this.grColor.Controls.Add(this.lGrid);
            this.grColor.Controls.Add(this.bGrid);
            this.grColor.Controls.Add(this.lMainColor2);
            this.grColor.Controls.Add(this.bMainColor2);
            this.grColor.Controls.Add(this.lMainColor1);
            this.grColor.Controls.Add(this.bMainColor1);
            this.grColor.Controls.Add(this.lMainBackColor2);
            this.grColor.Controls.Add(this.bMainBackColor2);
            this.grColor.Controls.Add(this.lMainBackColor1);
            this.grColor.Controls.Add(this.bMainBackColor1);
            this.grColor.Location = new System.Drawing.Point(12, 12);
            this.grColor.Name = "grColor";
            this.grColor.Size = new System.Drawing.Size(374, 254);
            this.grColor.TabIndex = 1;
            this.grColor.TabStop = false;
            this.grColor.Text = "_Color";
            // 
            // lCurve4
            // 
            this.lCurve4.AutoSize = true;
            this.lCurve4.Location = new System.Drawing.Point(272, 127);
            this.lCurve4.Name = "lCurve4";
            this.lCurve4.Size = new System.Drawing.Size(50, 13);
            this.lCurve4.TabIndex = 21;
            this.lCurve4.Text = "_Curve 4";
            // 
            // bCurve4
            // 
            this.bCurve4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCurve4.Location = new System.Drawing.Point(237, 122);
            this.bCurve4.Name = "bCurve4";
            this.bCurve4.Size = new System.Drawing.Size(29, 23);
            this.bCurve4.TabIndex = 20;
            this.bCurve4.UseVisualStyleBackColor = true;
            this.bCurve4.Click += new System.EventHandler(this.bCurve4_Click);
            // 
            // lCurve3
            // 
            this.lCurve3.AutoSize = true;
            this.lCurve3.Location = new System.Drawing.Point(272, 98);
            this.lCurve3.Name = "lCurve3";
            this.lCurve3.Size = new System.Drawing.Size(50, 13);
            this.lCurve3.TabIndex = 19;
            this.lCurve3.Text = "_Curve 3";
            // 
            // bCurve3
            // 
            this.bCurve3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCurve3.Location = new System.Drawing.Point(237, 93);
            this.bCurve3.Name = "bCurve3";
            this.bCurve3.Size = new System.Drawing.Size(29, 23);
            this.bCurve3.TabIndex = 18;
            this.bCurve3.UseVisualStyleBackColor = true;
            this.bCurve3.Click += new System.EventHandler(this.bCurve3_Click);
            // 
            // lCurve2
            // 
            this.lCurve2.AutoSize = true;
            this.lCurve2.Location = new System.Drawing.Point(272, 69);
            this.lCurve2.Name = "lCurve2";
            this.lCurve2.Size = new System.Drawing.Size(50, 13);
            this.lCurve2.TabIndex = 17;
            this.lCurve2.Text = "_Curve 2";
            // 
            // bCurve2
            // 
            this.bCurve2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCurve2.Location = new System.Drawing.Point(237, 64);
            this.bCurve2.Name = "bCurve2";
            this.bCurve2.Size = new System.Drawing.Size(29, 23);
            this.bCurve2.TabIndex = 16;
            this.bCurve2.UseVisualStyleBackColor = true;
            this.bCurve2.Click += new System.EventHandler(this.bCurve2_Click);
            // 
            // lCurve1
            // 
            this.lCurve1.AutoSize = true;
            this.lCurve1.Location = new System.Drawing.Point(272, 40);
            this.lCurve1.Name = "lCurve1";
            this.lCurve1.Size = new System.Drawing.Size(50, 13);
            this.lCurve1.TabIndex = 15;
            this.lCurve1.Text = "_Curve 1";
            // 
            // bCurve1
            // 
            this.bCurve1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCurve1.Location = new System.Drawing.Point(237, 35);
            this.bCurve1.Name = "bCurve1";
            this.bCurve1.Size = new System.Drawing.Size(29, 23);
            this.bCurve1.TabIndex = 14;
            this.bCurve1.UseVisualStyleBackColor = true;
            this.bCurve1.Click += new System.EventHandler(this.bCurve1_Click);
            // 
            // bPreview
            // 
            this.bPreview.Location = new System.Drawing.Point(247, 218);
            this.bPreview.Name = "bPreview";
            this.bPreview.Size = new System.Drawing.Size(121, 30);
            this.bPreview.TabIndex = 13;
            this.bPreview.Text = "_Preview";
            this.bPreview.UseVisualStyleBackColor = true;
            this.bPreview.Click += new System.EventHandler(this.bPreview_Click);
            // 
            // lNumerics
            // 
            this.lNumerics.AutoSize = true;
            this.lNumerics.Location = new System.Drawing.Point(53, 185);
            this.lNumerics.Name = "lNumerics";
            this.lNumerics.Size = new System.Drawing.Size(57, 13);
            this.lNumerics.TabIndex = 12;
            this.lNumerics.Text = "_Numerics";
            // 
            // bNumerics
            // 
            this.bNumerics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bNumerics.Location = new System.Drawing.Point(18, 180);
            this.bNumerics.Name = "bNumerics";
            this.bNumerics.Size = new System.Drawing.Size(29, 23);
            this.bNumerics.TabIndex = 11;
            this.bNumerics.UseVisualStyleBackColor = true;
            this.bNumerics.Click += new System.EventHandler(this.bNumerics_Click);
            // 
            // bResetColor
            // 
            this.bResetColor.Location = new System.Drawing.Point(120, 218);
            this.bResetColor.Name = "bResetColor";
            this.bResetColor.Size = new System.Drawing.Size(121, 30);
            this.bResetColor.TabIndex = 10;
            this.bResetColor.Text = "_Restore colors";
            this.bResetColor.UseVisualStyleBackColor = true;
            this.bResetColor.Click += new System.EventHandler(this.bResetColor_Click);
            // 
            // lGrid
            // 
            this.lGrid.AutoSize = true;
            this.lGrid.Location = new System.Drawing.Point(53, 156);
            this.lGrid.Name = "lGrid";
            this.lGrid.Size = new System.Drawing.Size(32, 13);
            this.lGrid.TabIndex = 9;
            this.lGrid.Text = "_Grid";
            // 
            // bGrid
            // 
            this.bGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGrid.Location = new System.Drawing.Point(18, 151);
            this.bGrid.Name = "bGrid";
            this.bGrid.Size = new System.Drawing.Size(29, 23);
            this.bGrid.TabIndex = 8;
            this.bGrid.UseVisualStyleBackColor = true;
            this.bGrid.Click += new System.EventHandler(this.bGrid_Click);
            // 
            // lMainColor2
            // 
            this.lMainColor2.AutoSize = true;
            this.lMainColor2.Location = new System.Drawing.Point(53, 127);
            this.lMainColor2.Name = "lMainColor2";
            this.lMainColor2.Size = new System.Drawing.Size(71, 13);
            this.lMainColor2.TabIndex = 7;
            this.lMainColor2.Text = "_Main color 2";
            // 
            // bMainColor2
            // 
            this.bMainColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bMainColor2.Location = new System.Drawing.Point(18, 122);
            this.bMainColor2.Name = "bMainColor2";
            this.bMainColor2.Size = new System.Drawing.Size(29, 23);
            this.bMainColor2.TabIndex = 6;
            this.bMainColor2.UseVisualStyleBackColor = true;
            this.bMainColor2.Click += new System.EventHandler(this.bMainColor2_Click);
            // 
            // lMainColor1
            // 
            this.lMainColor1.AutoSize = true;
            this.lMainColor1.Location = new System.Drawing.Point(53, 98);
            this.lMainColor1.Name = "lMainColor1";
            this.lMainColor1.Size = new System.Drawing.Size(71, 13);
            this.lMainColor1.TabIndex = 5;
            this.lMainColor1.Text = "_Main color 1";
            // 
            // bMainColor1
            // 
            this.bMainColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bMainColor1.Location = new System.Drawing.Point(18, 93);
            this.bMainColor1.Name = "bMainColor1";
            this.bMainColor1.Size = new System.Drawing.Size(29, 23);
            this.bMainColor1.TabIndex = 4;
            this.bMainColor1.UseVisualStyleBackColor = true;
            this.bMainColor1.Click += new System.EventHandler(this.bMainColor1_Click);
            // 
            // lMainBackColor2
            // 
            this.lMainBackColor2.AutoSize = true;
            this.lMainBackColor2.Location = new System.Drawing.Point(53, 69);
            this.lMainBackColor2.Name = "lMainBackColor2";
            this.lMainBackColor2.Size = new System.Drawing.Size(131, 13);
            this.lMainBackColor2.TabIndex = 3;
            this.lMainBackColor2.Text = "_Main background color 2";
            // 
            // bMainBackColor2
            // 
            this.bMainBackColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bMainBackColor2.Location = new System.Drawing.Point(18, 64);
            this.bMainBackColor2.Name = "bMainBackColor2";
            this.bMainBackColor2.Size = new System.Drawing.Size(29, 23);
            this.bMainBackColor2.TabIndex = 2;
            this.bMainBackColor2.UseVisualStyleBackColor = true;
            this.bMainBackColor2.Click += new System.EventHandler(this.bMainBackColor2_Click);
            // 
            // lMainBackColor1
            // 
            this.lMainBackColor1.AutoSize = true;
            this.lMainBackColor1.Location = new System.Drawing.Point(53, 40);
            this.lMainBackColor1.Name = "lMainBackColor1";
            this.lMainBackColor1.Size = new System.Drawing.Size(131, 13);
            this.lMainBackColor1.TabIndex = 1;
            this.lMainBackColor1.Text = "_Main background color 1";
            // 
            // bMainBackColor1
            // 
            this.bMainBackColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bMainBackColor1.Location = new System.Drawing.Point(18, 35);
            this.bMainBackColor1.Name = "bMainBackColor1";
            this.bMainBackColor1.Size = new System.Drawing.Size(29, 23);
            this.bMainBackColor1.TabIndex = 0;
            this.bMainBackColor1.UseVisualStyleBackColor = true;
            this.bMainBackColor1.Click += new System.EventHandler(this.bMainBackColor1_Click);
            // 
            // grLanguage
            // 
            this.grLanguage.Controls.Add(this.cLanguage);
            this.grLanguage.Location = new System.Drawing.Point(393, 24);
            this.grLanguage.Name = "grLanguage";
            this.grLanguage.Size = new System.Drawing.Size(374, 67);
            this.grLanguage.TabIndex = 2;
            this.grLanguage.TabStop = false;
            this.grLanguage.Text = "_Language";
            this.grLanguage.Visible = false;
            this.grLanguage.Enter += new System.EventHandler(this.grLanguage_Enter);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(204, 273);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(88, 25);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "_OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(298, 273);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(88, 25);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "_Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 307);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.grLanguage);
            this.Controls.Add(this.grColor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingsForm";
            this.Text = "_SettingsForm";
            this.grColor.ResumeLayout(false);
            this.grColor.PerformLayout();
            this.grLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cLanguage;
        private System.Windows.Forms.GroupBox grColor;
        private System.Windows.Forms.Label lMainBackColor2;
        private System.Windows.Forms.Button bMainBackColor2;
        private System.Windows.Forms.Label lMainBackColor1;
        private System.Windows.Forms.Button bMainBackColor1;
        private System.Windows.Forms.GroupBox grLanguage;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lMainColor1;
        private System.Windows.Forms.Button bMainColor1;
        private System.Windows.Forms.Label lMainColor2;
        private System.Windows.Forms.Button bMainColor2;
        private System.Windows.Forms.Label lGrid;
        private System.Windows.Forms.Button bGrid;
        private System.Windows.Forms.Button bResetColor;
        private System.Windows.Forms.Label lNumerics;
        private System.Windows.Forms.Button bNumerics;
        private System.Windows.Forms.Button bPreview;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Label lCurve4;
        private System.Windows.Forms.Button bCurve4;
        private System.Windows.Forms.Label lCurve3;
        private System.Windows.Forms.Button bCurve3;
        private System.Windows.Forms.Label lCurve2;
        private System.Windows.Forms.Button bCurve2;
        private System.Windows.Forms.Label lCurve1;
        private System.Windows.Forms.Button bCurve1;
    }
}
