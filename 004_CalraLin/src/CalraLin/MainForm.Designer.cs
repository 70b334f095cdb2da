namespace CalraLin
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picView = new System.Windows.Forms.ListView();
            this.cName = new System.Windows.Forms.ColumnHeader();
            this.cFileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyAsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeIcons = new System.Windows.Forms.ImageList(this.components);
            this.SmallIcons = new System.Windows.Forms.ImageList(this.components);
            this.pic = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar2 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.gDownload = new System.Windows.Forms.GroupBox();
            this.radioPNG = new System.Windows.Forms.RadioButton();
            this.lFileName = new System.Windows.Forms.Label();
            this.textFilename = new System.Windows.Forms.TextBox();
            this.radioGIF = new System.Windows.Forms.RadioButton();
            this.radioBMP = new System.Windows.Forms.RadioButton();
            this.bDownload = new System.Windows.Forms.Button();
            this.bgDonloadImage = new System.ComponentModel.BackgroundWorker();
            this.bgLoadImages = new System.ComponentModel.BackgroundWorker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cFileMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.gDownload.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // picView
            // 
            this.picView.BackColor = System.Drawing.SystemColors.Window;
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cName});
            this.picView.ContextMenuStrip = this.cFileMenu;
            this.picView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picView.FullRowSelect = true;
            this.picView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.picView.LabelEdit = true;
            this.picView.LargeImageList = this.LargeIcons;
            this.picView.Location = new System.Drawing.Point(0, 0);
            this.picView.MultiSelect = false;
            this.picView.Name = "picView";
            this.picView.ShowItemToolTips = true;
            this.picView.Size = new System.Drawing.Size(150, 439);
            this.picView.SmallImageList = this.SmallIcons;
            this.picView.TabIndex = 0;
            this.picView.TileSize = new System.Drawing.Size(80, 72);
            this.picView.UseCompatibleStateImageBehavior = false;
            this.picView.Resize += new System.EventHandler(this.picView_Resize);
            this.picView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.picView_DrawItem);
            this.picView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.picView_AfterLabelEdit);
            this.picView.SelectedIndexChanged += new System.EventHandler(this.picView_SelectedIndexChanged);
            this.picView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.picView_BeforeLabelEdit);
            this.picView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            this.picView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.picView_ItemDrag);
            // 
            // cName
            // 
            this.cName.Text = "Name";
            // 
            // cFileMenu
            // 
            this.cFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardAsImageToolStripMenuItem,
            this.toolStripSeparator2,
            this.CopyAsFile,
            this.deleteToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshImagesToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.cFileMenu.Name = "cFileMenu";
            this.cFileMenu.Size = new System.Drawing.Size(227, 148);
            this.cFileMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cFileMenu_Opening);
            // 
            // copyToClipboardAsImageToolStripMenuItem
            // 
            this.copyToClipboardAsImageToolStripMenuItem.Name = "copyToClipboardAsImageToolStripMenuItem";
            this.copyToClipboardAsImageToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.copyToClipboardAsImageToolStripMenuItem.Text = "_Copy to Clipboard as image";
            this.copyToClipboardAsImageToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardAsImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(223, 6);
            // 
            // CopyAsFile
            // 
            this.CopyAsFile.Name = "CopyAsFile";
            this.CopyAsFile.Size = new System.Drawing.Size(226, 22);
            this.CopyAsFile.Text = "_Copy to ClipBoard as file";
            this.CopyAsFile.Click += new System.EventHandler(this.CopyAsFile_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.deleteToolStripMenuItem.Text = "_delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.renameToolStripMenuItem.Text = "_Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // refreshImagesToolStripMenuItem
            // 
            this.refreshImagesToolStripMenuItem.Name = "refreshImagesToolStripMenuItem";
            this.refreshImagesToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.refreshImagesToolStripMenuItem.Text = "_Refresh images";
            this.refreshImagesToolStripMenuItem.Click += new System.EventHandler(this.refreshImagesToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeToolStripMenuItem,
            this.smallToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.viewToolStripMenuItem.Text = "_view";
            // 
            // largeToolStripMenuItem
            // 
            this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
            this.largeToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.largeToolStripMenuItem.Text = "_Large";
            this.largeToolStripMenuItem.Click += new System.EventHandler(this.largeToolStripMenuItem_Click);
            // 
            // smallToolStripMenuItem
            // 
            this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
            this.smallToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.smallToolStripMenuItem.Text = "_small";
            this.smallToolStripMenuItem.Click += new System.EventHandler(this.smallToolStripMenuItem_Click);
            // 
            // LargeIcons
            // 
            this.LargeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.LargeIcons.ImageSize = new System.Drawing.Size(64, 64);
            this.LargeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SmallIcons
            // 
            this.SmallIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.SmallIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.SmallIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pic
            // 
            this.pic.BackgroundImage = CalraLin.Properties.Resources.MainIcon32;
            this.pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pic.ErrorImage = CalraLin.Properties.Resources.MainIcon64;
            this.pic.Location = new System.Drawing.Point(111, 55);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(284, 241);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic.TabIndex = 1;
            this.pic.TabStop = false;
            this.pic.BackgroundImageChanged += new System.EventHandler(this.pic_BackgroundImageChanged);
            this.pic.DragDrop += new System.Windows.Forms.DragEventHandler(this.pic_DragDrop);
            this.pic.DragEnter += new System.Windows.Forms.DragEventHandler(this.pic_DragEnter);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar2,
            this.toolStripStatusLabel1,
            this.lState,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(678, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar2
            // 
            this.toolStripProgressBar2.Name = "toolStripProgressBar2";
            this.toolStripProgressBar2.Size = new System.Drawing.Size(150, 16);
            this.toolStripProgressBar2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(278, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // lState
            // 
            this.lState.Name = "lState";
            this.lState.Size = new System.Drawing.Size(0, 17);
            this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // gDownload
            // 
            this.gDownload.Controls.Add(this.radioPNG);
            this.gDownload.Controls.Add(this.lFileName);
            this.gDownload.Controls.Add(this.textFilename);
            this.gDownload.Controls.Add(this.radioGIF);
            this.gDownload.Controls.Add(this.radioBMP);
            this.gDownload.Controls.Add(this.bDownload);
            this.gDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gDownload.Location = new System.Drawing.Point(0, 0);
            this.gDownload.Name = "gDownload";
            this.gDownload.Size = new System.Drawing.Size(523, 76);
            this.gDownload.TabIndex = 3;
            this.gDownload.TabStop = false;
            this.gDownload.Text = "_Copy display";
            // 
            // radioPNG
            // 
            this.radioPNG.AutoSize = true;
            this.radioPNG.Location = new System.Drawing.Point(202, 48);
            this.radioPNG.Name = "radioPNG";
            this.radioPNG.Size = new System.Drawing.Size(68, 17);
            this.radioPNG.TabIndex = 5;
            this.radioPNG.TabStop = true;
            this.radioPNG.Text = "_as PNG";
            this.radioPNG.UseVisualStyleBackColor = true;
            this.radioPNG.CheckedChanged += new System.EventHandler(this.radioFormat_CheckedChanged);
            this.radioPNG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // lFileName
            // 
            this.lFileName.AutoSize = true;
            this.lFileName.Location = new System.Drawing.Point(6, 22);
            this.lFileName.Name = "lFileName";
            this.lFileName.Size = new System.Drawing.Size(41, 13);
            this.lFileName.TabIndex = 4;
            this.lFileName.Text = "_Name";
            // 
            // textFilename
            // 
            this.textFilename.Location = new System.Drawing.Point(47, 22);
            this.textFilename.Name = "textFilename";
            this.textFilename.Size = new System.Drawing.Size(237, 20);
            this.textFilename.TabIndex = 3;
            this.textFilename.TextChanged += new System.EventHandler(this.textFilename_TextChanged);
            this.textFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // radioGIF
            // 
            this.radioGIF.AutoSize = true;
            this.radioGIF.Location = new System.Drawing.Point(128, 48);
            this.radioGIF.Name = "radioGIF";
            this.radioGIF.Size = new System.Drawing.Size(62, 17);
            this.radioGIF.TabIndex = 2;
            this.radioGIF.TabStop = true;
            this.radioGIF.Text = "_as GIF";
            this.radioGIF.UseVisualStyleBackColor = true;
            this.radioGIF.CheckedChanged += new System.EventHandler(this.radioFormat_CheckedChanged);
            this.radioGIF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // radioBMP
            // 
            this.radioBMP.AutoSize = true;
            this.radioBMP.Checked = true;
            this.radioBMP.Location = new System.Drawing.Point(47, 48);
            this.radioBMP.Name = "radioBMP";
            this.radioBMP.Size = new System.Drawing.Size(68, 17);
            this.radioBMP.TabIndex = 1;
            this.radioBMP.TabStop = true;
            this.radioBMP.Text = "_as BMP";
            this.radioBMP.UseVisualStyleBackColor = true;
            this.radioBMP.CheckedChanged += new System.EventHandler(this.radioFormat_CheckedChanged);
            this.radioBMP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // bDownload
            // 
            this.bDownload.Location = new System.Drawing.Point(290, 19);
            this.bDownload.Name = "bDownload";
            this.bDownload.Size = new System.Drawing.Size(72, 46);
            this.bDownload.TabIndex = 0;
            this.bDownload.Text = "_Copy";
            this.bDownload.UseVisualStyleBackColor = true;
            this.bDownload.Click += new System.EventHandler(this.bDownload_Click);
            this.bDownload.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // bgDonloadImage
            // 
            this.bgDonloadImage.WorkerReportsProgress = true;
            this.bgDonloadImage.WorkerSupportsCancellation = true;
            this.bgDonloadImage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgDonloadImage_DoWork);
            this.bgDonloadImage.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgDonloadImage_RunWorkerCompleted);
            this.bgDonloadImage.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgDonloadImage_ProgressChanged);
            // 
            // bgLoadImages
            // 
            this.bgLoadImages.WorkerReportsProgress = true;
            this.bgLoadImages.WorkerSupportsCancellation = true;
            this.bgLoadImages.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgLoadImages_DoWork);
            this.bgLoadImages.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgLoadImages_RunWorkerCompleted);
            this.bgLoadImages.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgLoadImages_ProgressChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(500, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.picView);
            this.splitContainer1.Panel1MinSize = 150;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 160;
            this.splitContainer1.Size = new System.Drawing.Size(678, 439);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pic);
            this.splitContainer2.Panel1.Resize += new System.EventHandler(this.splitContainer2_Panel1_Resize);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gDownload);
            this.splitContainer2.Size = new System.Drawing.Size(523, 439);
            this.splitContainer2.SplitterDistance = 359;
            this.splitContainer2.TabIndex = 4;
            this.splitContainer2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 461);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(645, 390);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.pic_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.pic_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picView_KeyDown);
            this.cFileMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gDownload.ResumeLayout(false);
            this.gDownload.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView picView;
        private System.Windows.Forms.ImageList LargeIcons;
        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.GroupBox gDownload;
        private System.Windows.Forms.Button bDownload;
        private System.ComponentModel.BackgroundWorker bgDonloadImage;
        private System.Windows.Forms.TextBox textFilename;
        private System.Windows.Forms.RadioButton radioGIF;
        private System.Windows.Forms.RadioButton radioBMP;
        private System.Windows.Forms.ContextMenuStrip cFileMenu;
        private System.Windows.Forms.ToolStripMenuItem CopyAsFile;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardAsImageToolStripMenuItem;
        private System.Windows.Forms.Label lFileName;
        private System.ComponentModel.BackgroundWorker bgLoadImages;
        private System.Windows.Forms.ToolStripStatusLabel lState;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem refreshImagesToolStripMenuItem;
        private System.Windows.Forms.RadioButton radioPNG;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallToolStripMenuItem;
        private System.Windows.Forms.ImageList SmallIcons;
        private System.Windows.Forms.ColumnHeader cName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SplitContainer splitContainer2;
    }
}
