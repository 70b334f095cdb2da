/*
 * Shows a caller-supplied question with Yes, No and Cancel buttons, each tied to a DialogResult,
 * so showing the form with ShowDialog returns the button that was pressed. The constructor builds
 * the controls, keeps the given resource manager, sets the label text and button results, then
 * relabels the buttons for the current language.
 */
namespace CalraLin
{
    public class QuestionBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Resources.ResourceManager resourcemanager;

		/// <summary>
		/// Open a narrow box with a question text, Yes No and Cancel buttons
		/// </summary>
        public QuestionBox(string text, System.Resources.ResourceManager rm)
        {
            InitializeComponent();
            // inherit a resource manager
            this.resourcemanager = rm;
            Question_label.Text = text;
            // With DialogResult set, a click closes a dialog shown by ShowDialog and returns this
            // value; Enter acts as Yes (AcceptButton) and Escape as Cancel (CancelButton).
            QBoxbutton_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            QBoxbutton_No.DialogResult = System.Windows.Forms.DialogResult.No;
            QBoxbutton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Must follow InitializeComponent and the resourcemanager assignment, since it reads
            // both the buttons and that manager.
            ActualizeLanguage();
        }
        
        private void ActualizeLanguage()
        {   // settings for multi language
            Calraro.Common.SetString(this.QBoxbutton_Yes, this.resourcemanager);
            Calraro.Common.SetString(this.QBoxbutton_No, this.resourcemanager);
            Calraro.Common.SetString(this.QBoxbutton_Cancel, this.resourcemanager);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned parts, so the check
            // avoids a null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Button QBoxbutton_Yes;
        private System.Windows.Forms.Button QBoxbutton_No;
        private System.Windows.Forms.Button QBoxbutton_Cancel;
        private System.Windows.Forms.Label Question_label;
        private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Initialize the Question Box
		/// </summary>
        private void InitializeComponent()
        {
            this.QBoxbutton_Yes = new System.Windows.Forms.Button();
            this.QBoxbutton_No = new System.Windows.Forms.Button();
            this.QBoxbutton_Cancel = new System.Windows.Forms.Button();
            this.Question_label = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // QBoxbutton_Yes
            // 
            this.QBoxbutton_Yes.Location = new System.Drawing.Point(6, 3);
            this.QBoxbutton_Yes.Name = "QBoxbutton_Yes";
            this.QBoxbutton_Yes.Size = new System.Drawing.Size(75, 23);
            this.QBoxbutton_Yes.TabIndex = 0;
            this.QBoxbutton_Yes.Text = "&Yes";
            this.QBoxbutton_Yes.UseVisualStyleBackColor = true;
            // 
            // QBoxbutton_No
            // 
            this.QBoxbutton_No.Location = new System.Drawing.Point(87, 3);
            this.QBoxbutton_No.Name = "QBoxbutton_No";
            this.QBoxbutton_No.Size = new System.Drawing.Size(75, 23);
            this.QBoxbutton_No.TabIndex = 1;
            this.QBoxbutton_No.Text = "&No";
            this.QBoxbutton_No.UseVisualStyleBackColor = true;
            // 
            // QBoxbutton_Cancel
            // 
            this.QBoxbutton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QBoxbutton_Cancel.Location = new System.Drawing.Point(168, 3);
            this.QBoxbutton_Cancel.Name = "QBoxbutton_Cancel";
            this.QBoxbutton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.QBoxbutton_Cancel.TabIndex = 2;
            this.QBoxbutton_Cancel.Text = "&Cancel";
            this.QBoxbutton_Cancel.UseVisualStyleBackColor = true;
            // 
            // Question_label
            // 
            this.Question_label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Question_label.AutoEllipsis = true;
            this.Question_label.AutoSize = true;
            this.Question_label.Location = new System.Drawing.Point(14, 42);
            this.Question_label.Name = "Question_label";
            this.Question_label.Size = new System.Drawing.Size(58, 13);
            this.Question_label.TabIndex = 3;
            this.Question_label.Text = "Question...";
            this.Question_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.QBoxbutton_Cancel);
            this.panel1.Controls.Add(this.QBoxbutton_Yes);
            this.panel1.Controls.Add(this.QBoxbutton_No);
            this.panel1.Location = new System.Drawing.Point(17, 87);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(247, 30);
            this.panel1.TabIndex = 4;
            // 
            // QuestionBox
            // 
            this.AcceptButton = this.QBoxbutton_Yes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.QBoxbutton_Cancel;
            this.ClientSize = new System.Drawing.Size(272, 129);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Question_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestionBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
