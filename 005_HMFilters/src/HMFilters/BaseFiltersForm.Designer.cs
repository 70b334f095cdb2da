namespace HMFilters
{
    partial class BaseFiltersForm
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
            this.lOffset = new System.Windows.Forms.Label();
            this.nOffset = new System.Windows.Forms.NumericUpDown();
            this.bOffset = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.nAveragePoints = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.bLinearInterpolieren = new System.Windows.Forms.Button();
            this.nStep = new System.Windows.Forms.NumericUpDown();
            this.lLinearInterpolieren = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAveragePoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nStep)).BeginInit();
            this.SuspendLayout();
            // 
            // lOffset
            // 
            this.lOffset.AutoSize = true;
            this.lOffset.Location = new System.Drawing.Point(12, 9);
            this.lOffset.Name = "lOffset";
            this.lOffset.Size = new System.Drawing.Size(35, 13);
            this.lOffset.TabIndex = 1;
            this.lOffset.Text = "Offset";
            // 
            // nOffset
            // 
            this.nOffset.DecimalPlaces = 6;
            this.nOffset.Location = new System.Drawing.Point(91, 7);
            this.nOffset.Maximum = new decimal(new int[] {
            -1593835521,
            466537709,
            54210,
            0});
            this.nOffset.Minimum = new decimal(new int[] {
            -1593835521,
            466537709,
            54210,
            -2147483648});
            this.nOffset.Name = "nOffset";
            this.nOffset.Size = new System.Drawing.Size(120, 20);
            this.nOffset.TabIndex = 2;
            // 
            // bOffset
            // 
            this.bOffset.Location = new System.Drawing.Point(217, 4);
            this.bOffset.Name = "bOffset";
            this.bOffset.Size = new System.Drawing.Size(75, 23);
            this.bOffset.TabIndex = 3;
            this.bOffset.Text = "Apply";
            this.bOffset.UseVisualStyleBackColor = true;
            this.bOffset.Click += new System.EventHandler(this.bOffset_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(218, 43);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Apply";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // nAveragePoints
            // 
            this.nAveragePoints.Location = new System.Drawing.Point(92, 46);
            this.nAveragePoints.Maximum = new decimal(new int[] {
            -1304428545,
            434162106,
            542,
            0});
            this.nAveragePoints.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nAveragePoints.Name = "nAveragePoints";
            this.nAveragePoints.Size = new System.Drawing.Size(120, 20);
            this.nAveragePoints.TabIndex = 5;
            this.nAveragePoints.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Average";
            // 
            // bLinearInterpolieren
            // 
            this.bLinearInterpolieren.Location = new System.Drawing.Point(218, 80);
            this.bLinearInterpolieren.Name = "bLinearInterpolieren";
            this.bLinearInterpolieren.Size = new System.Drawing.Size(75, 23);
            this.bLinearInterpolieren.TabIndex = 9;
            this.bLinearInterpolieren.Text = "Apply";
            this.bLinearInterpolieren.UseVisualStyleBackColor = true;
            this.bLinearInterpolieren.Click += new System.EventHandler(this.bLinearInterpolieren_Click);
            // 
            // nStep
            // 
            this.nStep.DecimalPlaces = 6;
            this.nStep.Location = new System.Drawing.Point(92, 83);
            this.nStep.Maximum = new decimal(new int[] {
            -1304428545,
            434162106,
            542,
            0});
            this.nStep.Name = "nStep";
            this.nStep.Size = new System.Drawing.Size(120, 20);
            this.nStep.TabIndex = 8;
            // 
            // lLinearInterpolieren
            // 
            this.lLinearInterpolieren.AutoSize = true;
            this.lLinearInterpolieren.Location = new System.Drawing.Point(12, 85);
            this.lLinearInterpolieren.Name = "lLinearInterpolieren";
            this.lLinearInterpolieren.Size = new System.Drawing.Size(78, 13);
            this.lLinearInterpolieren.TabIndex = 7;
            this.lLinearInterpolieren.Text = "Interpolation lin";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Language";
            // 
            // BaseFiltersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 132);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bLinearInterpolieren);
            this.Controls.Add(this.nStep);
            this.Controls.Add(this.lLinearInterpolieren);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.nAveragePoints);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bOffset);
            this.Controls.Add(this.nOffset);
            this.Controls.Add(this.lOffset);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BaseFiltersForm";
            this.Text = "BaseFiltersForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.nOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nAveragePoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lOffset;
        private System.Windows.Forms.NumericUpDown nOffset;
        private System.Windows.Forms.Button bOffset;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown nAveragePoints;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bLinearInterpolieren;
        private System.Windows.Forms.NumericUpDown nStep;
        private System.Windows.Forms.Label lLinearInterpolieren;
        private System.Windows.Forms.Label label1;
    }
}
