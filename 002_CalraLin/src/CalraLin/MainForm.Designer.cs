namespace CalraLin
{
    partial class MainForm
    {
        private System.Windows.Forms.ToolStrip TStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton TStripButton_ZoomIn;
        private System.Windows.Forms.ToolStripButton TStripButton_ZoomOut;
        private System.Windows.Forms.ToolStripButton TStripButton_Zoomfull;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem Context_Zoom;
        private System.Windows.Forms.ToolStripMenuItem Context_PunkteBewegen;
        private System.Windows.Forms.ToolStripMenuItem Context_XAchse;
        private System.Windows.Forms.ToolStripMenuItem Context_YAchse;
        private System.Windows.Forms.ToolStripMenuItem curve1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curve2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curve3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curve4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curve1ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem curve2ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem curve3ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem curve4ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripButton bStettings;
        private System.Windows.Forms.ImageList IconList;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip TStripCurve;
        private System.Windows.Forms.ToolStripMenuItem bNumberOfPointsCurve;
        private System.Windows.Forms.ToolStripTextBox TextNumberOfPoints;
        private System.Windows.Forms.ToolStripMenuItem bNameCurve;
        private System.Windows.Forms.ToolStripTextBox TextCurveName;
        private System.Windows.Forms.ToolStripMenuItem bClearCurve;
        private System.Windows.Forms.ToolStripMenuItem bShowCurve;
        private System.Windows.Forms.ToolStripMenuItem curve4ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem curve3ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem curve2ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem curve1ToolStripMenuItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuLockStrip;
        private System.Windows.Forms.ToolStripMenuItem lockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curve1ToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem curve2ToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem curve3ToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem curve4ToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem curve1ToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem curve2ToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem curve3ToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem curve4ToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton TStripButton_Device;
        private System.Windows.Forms.ToolStripButton TStripButton_PointEditor;
        internal ZedGraph.ZedGraphControl ZGraph;
        internal System.Windows.Forms.ToolStripButton TStripButton_Real;
        internal System.Windows.Forms.ToolStripButton TStripButton_Inter;
        internal System.Windows.Forms.ToolStripButton TStripButton_Punkte;
        internal System.Windows.Forms.ToolStripButton deletePointsToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripButton addPointsToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripSplitButton TStripButtonCurveSelect;
        private System.Windows.Forms.ToolStripSplitButton TStripHelp;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kopierenAlsBildToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem axisScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        internal System.Windows.Forms.ToolStripSplitButton TStripButton_Upload;
        internal System.Windows.Forms.ToolStripSplitButton TStripButton_CSV_Import;
        internal System.Windows.Forms.ToolStripSplitButton TStripButton_CSV_Export;
        internal System.Windows.Forms.ToolStripSplitButton TStripButton_Download;
        internal System.Windows.Forms.ToolStripSplitButton bPlugIn;
        internal System.Windows.Forms.ToolStripSplitButton TStripButtonAction;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TStrip = new System.Windows.Forms.ToolStrip();
            this.contextMenuLockStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TStripButton_CSV_Import = new System.Windows.Forms.ToolStripSplitButton();
            this.curve1ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve2ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve3ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve4ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TStripButton_CSV_Export = new System.Windows.Forms.ToolStripSplitButton();
            this.curve1ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve2ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve3ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve4ToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TStripButton_Upload = new System.Windows.Forms.ToolStripSplitButton();
            this.curve1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curve2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curve3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curve4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TStripButton_Download = new System.Windows.Forms.ToolStripSplitButton();
            this.curve1ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve2ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve3ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve4ToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TStripButton_Zoomfull = new System.Windows.Forms.ToolStripButton();
            this.TStripButton_ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.TStripButton_ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TStripButton_Real = new System.Windows.Forms.ToolStripButton();
            this.TStripButton_Inter = new System.Windows.Forms.ToolStripButton();
            this.TStripButton_Punkte = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bPlugIn = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.bStettings = new System.Windows.Forms.ToolStripButton();
            this.TStripHelp = new System.Windows.Forms.ToolStripSplitButton();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZGraph = new ZedGraph.ZedGraphControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.kopierenAlsBildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.Context_Zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_PunkteBewegen = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_XAchse = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_YAchse = new System.Windows.Forms.ToolStripMenuItem();
            this.axisScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.TStripCurve = new System.Windows.Forms.ToolStrip();
            this.TStripButtonCurveSelect = new System.Windows.Forms.ToolStripSplitButton();
            this.curve4ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve3ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve2ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.curve1ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.TStripButtonAction = new System.Windows.Forms.ToolStripSplitButton();
            this.bNumberOfPointsCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.TextNumberOfPoints = new System.Windows.Forms.ToolStripTextBox();
            this.bNameCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.TextCurveName = new System.Windows.Forms.ToolStripTextBox();
            this.bClearCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.bShowCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.addPointsToolStripMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.deletePointsToolStripMenuItem1 = new System.Windows.Forms.ToolStripButton();
            this.TStripButton_Device = new System.Windows.Forms.ToolStripSplitButton();
            this.TStripButton_PointEditor = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.TStrip.SuspendLayout();
            this.contextMenuLockStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.TStripCurve.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TStrip
            // 
            this.TStrip.ContextMenuStrip = this.contextMenuLockStrip;
            this.TStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.TStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TStripButton_CSV_Import,
            this.TStripButton_CSV_Export,
            this.toolStripSeparator1,
            this.TStripButton_Upload,
            this.TStripButton_Download,
            this.toolStripSeparator2,
            this.TStripButton_Zoomfull,
            this.TStripButton_ZoomIn,
            this.TStripButton_ZoomOut,
            this.toolStripSeparator3,
            this.TStripButton_Real,
            this.TStripButton_Inter,
            this.TStripButton_Punkte,
            this.toolStripSeparator4,
            this.bPlugIn,
            this.toolStripSeparator5,
            this.bStettings,
            this.TStripHelp});
            this.TStrip.Location = new System.Drawing.Point(0, 0);
            this.TStrip.Name = "TStrip";
            this.TStrip.Size = new System.Drawing.Size(1020, 31);
            this.TStrip.Stretch = true;
            this.TStrip.TabIndex = 4;
            this.TStrip.Text = "toolStrip1";
            // 
            // contextMenuLockStrip
            // 
            this.contextMenuLockStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockToolStripMenuItem,
            this.largeIconsToolStripMenuItem});
            this.contextMenuLockStrip.Name = "contextMenuLockStrip";
            this.contextMenuLockStrip.Size = new System.Drawing.Size(140, 48);
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.CheckOnClick = true;
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.lockToolStripMenuItem.Text = "Lock";
            this.lockToolStripMenuItem.Visible = false;
            this.lockToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.lockToolStripMenuItem_CheckStateChanged);
            // 
            // largeIconsToolStripMenuItem
            // 
            this.largeIconsToolStripMenuItem.Checked = true;
            this.largeIconsToolStripMenuItem.CheckOnClick = true;
            this.largeIconsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.largeIconsToolStripMenuItem.Name = "largeIconsToolStripMenuItem";
            this.largeIconsToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.largeIconsToolStripMenuItem.Text = "Large icons";
            this.largeIconsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.largeIconsToolStripMenuItem_CheckedChanged);
            // 
            // TStripButton_CSV_Import
            // 
            this.TStripButton_CSV_Import.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curve1ToolStripMenuItem2,
            this.curve2ToolStripMenuItem2,
            this.curve3ToolStripMenuItem2,
            this.curve4ToolStripMenuItem2});
            this.TStripButton_CSV_Import.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_CSV_Import.Image")));
            this.TStripButton_CSV_Import.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_CSV_Import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_CSV_Import.Name = "TStripButton_CSV_Import";
            this.TStripButton_CSV_Import.Size = new System.Drawing.Size(107, 28);
            this.TStripButton_CSV_Import.Text = "_CSV Import";
            this.TStripButton_CSV_Import.ButtonClick += new System.EventHandler(this.TStripButton_CSV_Import_ButtonClick);
            // 
            // curve1ToolStripMenuItem2
            // 
            this.curve1ToolStripMenuItem2.Name = "curve1ToolStripMenuItem2";
            this.curve1ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.curve1ToolStripMenuItem2.Text = "Curve 1";
            this.curve1ToolStripMenuItem2.Click += new System.EventHandler(this.curve1CSVImport_Click);
            // 
            // curve2ToolStripMenuItem2
            // 
            this.curve2ToolStripMenuItem2.Name = "curve2ToolStripMenuItem2";
            this.curve2ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.curve2ToolStripMenuItem2.Text = "Curve 2";
            this.curve2ToolStripMenuItem2.Click += new System.EventHandler(this.curve2CSVImport_Click);
            // 
            // curve3ToolStripMenuItem2
            // 
            this.curve3ToolStripMenuItem2.Name = "curve3ToolStripMenuItem2";
            this.curve3ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.curve3ToolStripMenuItem2.Text = "Curve 3";
            this.curve3ToolStripMenuItem2.Click += new System.EventHandler(this.curve3CSVImport_Click);
            // 
            // curve4ToolStripMenuItem2
            // 
            this.curve4ToolStripMenuItem2.Name = "curve4ToolStripMenuItem2";
            this.curve4ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.curve4ToolStripMenuItem2.Text = "Curve 4";
            this.curve4ToolStripMenuItem2.Click += new System.EventHandler(this.curve4CSVImport_Click);
            // 
            // TStripButton_CSV_Export
            // 
            this.TStripButton_CSV_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curve1ToolStripMenuItem4,
            this.curve2ToolStripMenuItem4,
            this.curve3ToolStripMenuItem4,
            this.curve4ToolStripMenuItem4});
            this.TStripButton_CSV_Export.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_CSV_Export.Image")));
            this.TStripButton_CSV_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_CSV_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_CSV_Export.Name = "TStripButton_CSV_Export";
            this.TStripButton_CSV_Export.Size = new System.Drawing.Size(107, 28);
            this.TStripButton_CSV_Export.Text = "_CSV Export";
            this.TStripButton_CSV_Export.ButtonClick += new System.EventHandler(this.TStripButton_CSV_Export_Click);
            // 
            // curve1ToolStripMenuItem4
            // 
            this.curve1ToolStripMenuItem4.Name = "curve1ToolStripMenuItem4";
            this.curve1ToolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
            this.curve1ToolStripMenuItem4.Text = "Curve 1";
            this.curve1ToolStripMenuItem4.Click += new System.EventHandler(this.curve1CSVExport_Click);
            // 
            // curve2ToolStripMenuItem4
            // 
            this.curve2ToolStripMenuItem4.Name = "curve2ToolStripMenuItem4";
            this.curve2ToolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
            this.curve2ToolStripMenuItem4.Text = "Curve 2";
            this.curve2ToolStripMenuItem4.Click += new System.EventHandler(this.curve2CSVExport_Click);
            // 
            // curve3ToolStripMenuItem4
            // 
            this.curve3ToolStripMenuItem4.Name = "curve3ToolStripMenuItem4";
            this.curve3ToolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
            this.curve3ToolStripMenuItem4.Text = "Curve 3";
            this.curve3ToolStripMenuItem4.Click += new System.EventHandler(this.curve3CSVExport_Click);
            // 
            // curve4ToolStripMenuItem4
            // 
            this.curve4ToolStripMenuItem4.Name = "curve4ToolStripMenuItem4";
            this.curve4ToolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
            this.curve4ToolStripMenuItem4.Text = "Curve 4";
            this.curve4ToolStripMenuItem4.Click += new System.EventHandler(this.curve4CSVExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // TStripButton_Upload
            // 
            this.TStripButton_Upload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curve1ToolStripMenuItem,
            this.curve2ToolStripMenuItem,
            this.curve3ToolStripMenuItem,
            this.curve4ToolStripMenuItem});
            this.TStripButton_Upload.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Upload.Image")));
            this.TStripButton_Upload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Upload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Upload.Name = "TStripButton_Upload";
            this.TStripButton_Upload.Size = new System.Drawing.Size(86, 28);
            this.TStripButton_Upload.Text = "_Upload";
            this.TStripButton_Upload.ButtonClick += new System.EventHandler(this.TStripButton_Upload_ButtonClick);
            // 
            // curve1ToolStripMenuItem
            // 
            this.curve1ToolStripMenuItem.Name = "curve1ToolStripMenuItem";
            this.curve1ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.curve1ToolStripMenuItem.Text = "Curve 1";
            this.curve1ToolStripMenuItem.Click += new System.EventHandler(this.curve1Upload_Click);
            // 
            // curve2ToolStripMenuItem
            // 
            this.curve2ToolStripMenuItem.Name = "curve2ToolStripMenuItem";
            this.curve2ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.curve2ToolStripMenuItem.Text = "Curve 2";
            this.curve2ToolStripMenuItem.Click += new System.EventHandler(this.curve2Upload_Click);
            // 
            // curve3ToolStripMenuItem
            // 
            this.curve3ToolStripMenuItem.Name = "curve3ToolStripMenuItem";
            this.curve3ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.curve3ToolStripMenuItem.Text = "Curve 3";
            this.curve3ToolStripMenuItem.Click += new System.EventHandler(this.curve3Upload_Click);
            // 
            // curve4ToolStripMenuItem
            // 
            this.curve4ToolStripMenuItem.Name = "curve4ToolStripMenuItem";
            this.curve4ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.curve4ToolStripMenuItem.Text = "Curve 4";
            this.curve4ToolStripMenuItem.Click += new System.EventHandler(this.curve4Upload_Click);
            // 
            // TStripButton_Download
            // 
            this.TStripButton_Download.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curve1ToolStripMenuItem5,
            this.curve2ToolStripMenuItem5,
            this.curve3ToolStripMenuItem5,
            this.curve4ToolStripMenuItem5});
            this.TStripButton_Download.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Download.Image")));
            this.TStripButton_Download.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Download.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Download.Name = "TStripButton_Download";
            this.TStripButton_Download.Size = new System.Drawing.Size(100, 28);
            this.TStripButton_Download.Text = "_Download";
            this.TStripButton_Download.ButtonClick += new System.EventHandler(this.TStripButton_Download_Click);
            // 
            // curve1ToolStripMenuItem5
            // 
            this.curve1ToolStripMenuItem5.Name = "curve1ToolStripMenuItem5";
            this.curve1ToolStripMenuItem5.Size = new System.Drawing.Size(152, 22);
            this.curve1ToolStripMenuItem5.Text = "Curve 1";
            this.curve1ToolStripMenuItem5.Click += new System.EventHandler(this.curve1Download_Click);
            // 
            // curve2ToolStripMenuItem5
            // 
            this.curve2ToolStripMenuItem5.Name = "curve2ToolStripMenuItem5";
            this.curve2ToolStripMenuItem5.Size = new System.Drawing.Size(152, 22);
            this.curve2ToolStripMenuItem5.Text = "Curve 2";
            this.curve2ToolStripMenuItem5.Click += new System.EventHandler(this.curve2Download_Click);
            // 
            // curve3ToolStripMenuItem5
            // 
            this.curve3ToolStripMenuItem5.Name = "curve3ToolStripMenuItem5";
            this.curve3ToolStripMenuItem5.Size = new System.Drawing.Size(152, 22);
            this.curve3ToolStripMenuItem5.Text = "Curve 3";
            this.curve3ToolStripMenuItem5.Click += new System.EventHandler(this.curve3Download_Click);
            // 
            // curve4ToolStripMenuItem5
            // 
            this.curve4ToolStripMenuItem5.Name = "curve4ToolStripMenuItem5";
            this.curve4ToolStripMenuItem5.Size = new System.Drawing.Size(152, 22);
            this.curve4ToolStripMenuItem5.Text = "Curve 4";
            this.curve4ToolStripMenuItem5.Click += new System.EventHandler(this.curve4Download_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // TStripButton_Zoomfull
            // 
            this.TStripButton_Zoomfull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TStripButton_Zoomfull.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Zoomfull.Image")));
            this.TStripButton_Zoomfull.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Zoomfull.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Zoomfull.Name = "TStripButton_Zoomfull";
            this.TStripButton_Zoomfull.Size = new System.Drawing.Size(28, 28);
            this.TStripButton_Zoomfull.Text = "ZoomFull";
            this.TStripButton_Zoomfull.Click += new System.EventHandler(this.TStripButton_Zoomfull_Click);
            // 
            // TStripButton_ZoomIn
            // 
            this.TStripButton_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TStripButton_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_ZoomIn.Image")));
            this.TStripButton_ZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_ZoomIn.Name = "TStripButton_ZoomIn";
            this.TStripButton_ZoomIn.Size = new System.Drawing.Size(28, 28);
            this.TStripButton_ZoomIn.Text = "ZoomIn";
            this.TStripButton_ZoomIn.Click += new System.EventHandler(this.TStripButton_ZoomIn_Click);
            // 
            // TStripButton_ZoomOut
            // 
            this.TStripButton_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TStripButton_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_ZoomOut.Image")));
            this.TStripButton_ZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_ZoomOut.Name = "TStripButton_ZoomOut";
            this.TStripButton_ZoomOut.Size = new System.Drawing.Size(28, 28);
            this.TStripButton_ZoomOut.Text = "ZoomOut";
            this.TStripButton_ZoomOut.Click += new System.EventHandler(this.TStripButton_ZoomOut_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // TStripButton_Real
            // 
            this.TStripButton_Real.CheckOnClick = true;
            this.TStripButton_Real.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Real.Image")));
            this.TStripButton_Real.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Real.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Real.Name = "TStripButton_Real";
            this.TStripButton_Real.Size = new System.Drawing.Size(62, 28);
            this.TStripButton_Real.Text = "_Real";
            this.TStripButton_Real.Click += new System.EventHandler(this.TStripButton_Real_Click);
            // 
            // TStripButton_Inter
            // 
            this.TStripButton_Inter.Checked = true;
            this.TStripButton_Inter.CheckOnClick = true;
            this.TStripButton_Inter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TStripButton_Inter.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Inter.Image")));
            this.TStripButton_Inter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Inter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Inter.Name = "TStripButton_Inter";
            this.TStripButton_Inter.Size = new System.Drawing.Size(95, 28);
            this.TStripButton_Inter.Text = "_Interpoliert";
            this.TStripButton_Inter.Click += new System.EventHandler(this.TStripButton_Inter_Click);
            // 
            // TStripButton_Punkte
            // 
            this.TStripButton_Punkte.CheckOnClick = true;
            this.TStripButton_Punkte.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_Punkte.Image")));
            this.TStripButton_Punkte.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Punkte.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Punkte.Name = "TStripButton_Punkte";
            this.TStripButton_Punkte.Size = new System.Drawing.Size(70, 28);
            this.TStripButton_Punkte.Text = "_Points";
            this.TStripButton_Punkte.Click += new System.EventHandler(this.TStripButton_Punkte_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // bPlugIn
            // 
            this.bPlugIn.Image = ((System.Drawing.Image)(resources.GetObject("bPlugIn.Image")));
            this.bPlugIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bPlugIn.Name = "bPlugIn";
            this.bPlugIn.Size = new System.Drawing.Size(75, 28);
            this.bPlugIn.Text = "_PlugIn";
            this.bPlugIn.ButtonClick += new System.EventHandler(this.bPlugIn_ButtonClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // bStettings
            // 
            this.bStettings.Image = ((System.Drawing.Image)(resources.GetObject("bStettings.Image")));
            this.bStettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bStettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bStettings.Name = "bStettings";
            this.bStettings.Size = new System.Drawing.Size(80, 28);
            this.bStettings.Text = "_Settings";
            this.bStettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bStettings.Click += new System.EventHandler(this.bStettings_Click);
            // 
            // TStripHelp
            // 
            this.TStripHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TStripHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.TStripHelp.Image = ((System.Drawing.Image)(resources.GetObject("TStripHelp.Image")));
            this.TStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripHelp.Name = "TStripHelp";
            this.TStripHelp.Size = new System.Drawing.Size(50, 28);
            this.TStripHelp.Text = "_Help";
            this.TStripHelp.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.helpToolStripMenuItem.Text = "_Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.aboutToolStripMenuItem.Text = "_About";
            // 
            // ZGraph
            // 
            this.ZGraph.AllowDrop = true;
            this.ZGraph.BackColor = System.Drawing.Color.Red;
            this.ZGraph.ContextMenuStrip = this.contextMenuStrip;
            this.ZGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZGraph.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.ZGraph.IsEnableVEdit = true;
            this.ZGraph.IsShowHScrollBar = true;
            this.ZGraph.IsShowPointValues = true;
            this.ZGraph.IsShowVScrollBar = true;
            this.ZGraph.IsSynchronizeXAxes = true;
            this.ZGraph.IsSynchronizeYAxes = true;
            this.ZGraph.Location = new System.Drawing.Point(0, 0);
            this.ZGraph.Name = "ZGraph";
            this.ZGraph.ScrollGrace = 0D;
            this.ZGraph.ScrollMaxX = 0D;
            this.ZGraph.ScrollMaxY = 0D;
            this.ZGraph.ScrollMaxY2 = 0D;
            this.ZGraph.ScrollMinX = 0D;
            this.ZGraph.ScrollMinY = 0D;
            this.ZGraph.ScrollMinY2 = 0D;
            this.ZGraph.Size = new System.Drawing.Size(1020, 428);
            this.ZGraph.TabIndex = 5;
            this.ZGraph.PointEditEvent += new ZedGraph.ZedGraphControl.PointEditHandler(this.ZGraph_PointEditEvent);
            this.ZGraph.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.ZGraph_PointValueEvent);
            this.ZGraph.DoubleClick += new System.EventHandler(this.ZGraph_DoubleClick);
            this.ZGraph.DragDrop += new System.Windows.Forms.DragEventHandler(this.ZGraph_DragDrop);
            this.ZGraph.Click += new System.EventHandler(this.ZGraph_Click);
            this.ZGraph.DragEnter += new System.Windows.Forms.DragEventHandler(this.ZGraph_DragEnter);
            this.ZGraph.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.ZGraph_ZoomEvent);
            this.ZGraph.CursorValueEvent += new ZedGraph.ZedGraphControl.CursorValueHandler(this.ZGraph_CursorValueEvent);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kopierenAlsBildToolStripMenuItem,
            this.toolStripSeparator7,
            this.Context_Zoom,
            this.Context_PunkteBewegen,
            this.axisScaleToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(174, 98);
            // 
            // kopierenAlsBildToolStripMenuItem
            // 
            this.kopierenAlsBildToolStripMenuItem.Name = "kopierenAlsBildToolStripMenuItem";
            this.kopierenAlsBildToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.kopierenAlsBildToolStripMenuItem.Text = "_Speichern als Bild";
            this.kopierenAlsBildToolStripMenuItem.Click += new System.EventHandler(this.kopierenAlsBildToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(170, 6);
            // 
            // Context_Zoom
            // 
            this.Context_Zoom.Image = ((System.Drawing.Image)(resources.GetObject("Context_Zoom.Image")));
            this.Context_Zoom.Name = "Context_Zoom";
            this.Context_Zoom.Size = new System.Drawing.Size(173, 22);
            this.Context_Zoom.Text = "_Zoom";
            this.Context_Zoom.Click += new System.EventHandler(this.TStripButton_Zoomfull_Click);
            // 
            // Context_PunkteBewegen
            // 
            this.Context_PunkteBewegen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Context_XAchse,
            this.Context_YAchse});
            this.Context_PunkteBewegen.Name = "Context_PunkteBewegen";
            this.Context_PunkteBewegen.Size = new System.Drawing.Size(173, 22);
            this.Context_PunkteBewegen.Text = "_Punkte bewegen";
            this.Context_PunkteBewegen.DropDownOpening += new System.EventHandler(this.Context_PunkteBewegen_DropDownOpening);
            // 
            // Context_XAchse
            // 
            this.Context_XAchse.CheckOnClick = true;
            this.Context_XAchse.Name = "Context_XAchse";
            this.Context_XAchse.Size = new System.Drawing.Size(129, 22);
            this.Context_XAchse.Text = "_X Achse";
            this.Context_XAchse.Click += new System.EventHandler(this.Context_XAchse_Click);
            // 
            // Context_YAchse
            // 
            this.Context_YAchse.Checked = true;
            this.Context_YAchse.CheckOnClick = true;
            this.Context_YAchse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Context_YAchse.Name = "Context_YAchse";
            this.Context_YAchse.Size = new System.Drawing.Size(129, 22);
            this.Context_YAchse.Text = "_Y Achse";
            this.Context_YAchse.Click += new System.EventHandler(this.Context_YAchse_Click);
            // 
            // axisScaleToolStripMenuItem
            // 
            this.axisScaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xToolStripMenuItem,
            this.yToolStripMenuItem});
            this.axisScaleToolStripMenuItem.Name = "axisScaleToolStripMenuItem";
            this.axisScaleToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.axisScaleToolStripMenuItem.Text = "_AxisScale";
            this.axisScaleToolStripMenuItem.DropDownOpening += new System.EventHandler(this.axisScaleToolStripMenuItem_DropDownOpening);
            // 
            // xToolStripMenuItem
            // 
            this.xToolStripMenuItem.CheckOnClick = true;
            this.xToolStripMenuItem.Name = "xToolStripMenuItem";
            this.xToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.xToolStripMenuItem.Text = "_x";
            this.xToolStripMenuItem.Click += new System.EventHandler(this.xToolStripMenuItem_Click);
            // 
            // yToolStripMenuItem
            // 
            this.yToolStripMenuItem.CheckOnClick = true;
            this.yToolStripMenuItem.Name = "yToolStripMenuItem";
            this.yToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.yToolStripMenuItem.Text = "_y";
            this.yToolStripMenuItem.Click += new System.EventHandler(this.xToolStripMenuItem_Click);
            // 
            // IconList
            // 
            this.IconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.IconList.ImageSize = new System.Drawing.Size(24, 24);
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.BackColor = System.Drawing.Color.DimGray;
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.TStripCurve);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.ZGraph);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1020, 428);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1020, 490);
            this.toolStripContainer1.TabIndex = 6;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.Color.DimGray;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.TStrip);
            // 
            // TStripCurve
            // 
            this.TStripCurve.ContextMenuStrip = this.contextMenuLockStrip;
            this.TStripCurve.Dock = System.Windows.Forms.DockStyle.None;
            this.TStripCurve.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TStripCurve.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TStripButtonCurveSelect,
            this.TStripButtonAction,
            this.addPointsToolStripMenuItem1,
            this.deletePointsToolStripMenuItem1,
            this.TStripButton_Device,
            this.TStripButton_PointEditor});
            this.TStripCurve.Location = new System.Drawing.Point(0, 0);
            this.TStripCurve.Name = "TStripCurve";
            this.TStripCurve.Size = new System.Drawing.Size(1020, 31);
            this.TStripCurve.Stretch = true;
            this.TStripCurve.TabIndex = 1;
            // 
            // TStripButtonCurveSelect
            // 
            this.TStripButtonCurveSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curve4ToolStripMenuItem3,
            this.curve3ToolStripMenuItem3,
            this.curve2ToolStripMenuItem3,
            this.curve1ToolStripMenuItem3});
            this.TStripButtonCurveSelect.Image = ((System.Drawing.Image)(resources.GetObject("TStripButtonCurveSelect.Image")));
            this.TStripButtonCurveSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButtonCurveSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButtonCurveSelect.Name = "TStripButtonCurveSelect";
            this.TStripButtonCurveSelect.Size = new System.Drawing.Size(82, 28);
            this.TStripButtonCurveSelect.Text = "_Curve";
            this.TStripButtonCurveSelect.ButtonClick += new System.EventHandler(this.TStripButtonCurveSelect_ButtonClick);
            // 
            // curve4ToolStripMenuItem3
            // 
            this.curve4ToolStripMenuItem3.CheckOnClick = true;
            this.curve4ToolStripMenuItem3.Name = "curve4ToolStripMenuItem3";
            this.curve4ToolStripMenuItem3.Size = new System.Drawing.Size(123, 22);
            this.curve4ToolStripMenuItem3.Text = "Curve 4";
            this.curve4ToolStripMenuItem3.Click += new System.EventHandler(this.curve4check_Click);
            // 
            // curve3ToolStripMenuItem3
            // 
            this.curve3ToolStripMenuItem3.CheckOnClick = true;
            this.curve3ToolStripMenuItem3.Name = "curve3ToolStripMenuItem3";
            this.curve3ToolStripMenuItem3.Size = new System.Drawing.Size(123, 22);
            this.curve3ToolStripMenuItem3.Text = "Curve 3";
            this.curve3ToolStripMenuItem3.Click += new System.EventHandler(this.curve3check_Click);
            // 
            // curve2ToolStripMenuItem3
            // 
            this.curve2ToolStripMenuItem3.CheckOnClick = true;
            this.curve2ToolStripMenuItem3.Name = "curve2ToolStripMenuItem3";
            this.curve2ToolStripMenuItem3.Size = new System.Drawing.Size(123, 22);
            this.curve2ToolStripMenuItem3.Text = "Curve 2";
            this.curve2ToolStripMenuItem3.Click += new System.EventHandler(this.curve2check_Click);
            // 
            // curve1ToolStripMenuItem3
            // 
            this.curve1ToolStripMenuItem3.CheckOnClick = true;
            this.curve1ToolStripMenuItem3.Name = "curve1ToolStripMenuItem3";
            this.curve1ToolStripMenuItem3.Size = new System.Drawing.Size(123, 22);
            this.curve1ToolStripMenuItem3.Text = "Curve 1";
            this.curve1ToolStripMenuItem3.Click += new System.EventHandler(this.curve1check_Click);
            // 
            // TStripButtonAction
            // 
            this.TStripButtonAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bNumberOfPointsCurve,
            this.bNameCurve,
            this.bClearCurve,
            this.bShowCurve});
            this.TStripButtonAction.Image = ((System.Drawing.Image)(resources.GetObject("TStripButtonAction.Image")));
            this.TStripButtonAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButtonAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButtonAction.Name = "TStripButtonAction";
            this.TStripButtonAction.Size = new System.Drawing.Size(83, 28);
            this.TStripButtonAction.Text = "_Action";
            this.TStripButtonAction.ButtonClick += new System.EventHandler(this.TStripButtonAction_ButtonClick);
            // 
            // bNumberOfPointsCurve
            // 
            this.bNumberOfPointsCurve.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TextNumberOfPoints});
            this.bNumberOfPointsCurve.Name = "bNumberOfPointsCurve";
            this.bNumberOfPointsCurve.Size = new System.Drawing.Size(181, 22);
            this.bNumberOfPointsCurve.Text = "_Nummber of points";
            this.bNumberOfPointsCurve.DropDownOpening += new System.EventHandler(this.bNumberOfPoints_DropDownOpening);
            this.bNumberOfPointsCurve.DropDownClosed += new System.EventHandler(this.bNumberOfPoints_DropDownClosed);
            // 
            // TextNumberOfPoints
            // 
            this.TextNumberOfPoints.Name = "TextNumberOfPoints";
            this.TextNumberOfPoints.Size = new System.Drawing.Size(100, 21);
            this.TextNumberOfPoints.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextNumberOfPoints_KeyDown);
            // 
            // bNameCurve
            // 
            this.bNameCurve.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TextCurveName});
            this.bNameCurve.Name = "bNameCurve";
            this.bNameCurve.Size = new System.Drawing.Size(181, 22);
            this.bNameCurve.Text = "_Name";
            this.bNameCurve.DropDownOpening += new System.EventHandler(this.bCurveName_DropDownOpening);
            this.bNameCurve.DropDownClosed += new System.EventHandler(this.bCurveName_DropDownClosed);
            // 
            // TextCurveName
            // 
            this.TextCurveName.Name = "TextCurveName";
            this.TextCurveName.Size = new System.Drawing.Size(100, 21);
            // 
            // bClearCurve
            // 
            this.bClearCurve.Name = "bClearCurve";
            this.bClearCurve.Size = new System.Drawing.Size(181, 22);
            this.bClearCurve.Text = "_Clear";
            this.bClearCurve.Click += new System.EventHandler(this.bClearCurve_Click);
            // 
            // bShowCurve
            // 
            this.bShowCurve.Enabled = false;
            this.bShowCurve.Name = "bShowCurve";
            this.bShowCurve.Size = new System.Drawing.Size(181, 22);
            this.bShowCurve.Text = "_Show";
            this.bShowCurve.Click += new System.EventHandler(this.bShowCurve_Click);
            // 
            // addPointsToolStripMenuItem1
            // 
            this.addPointsToolStripMenuItem1.CheckOnClick = true;
            this.addPointsToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("addPointsToolStripMenuItem1.Image")));
            this.addPointsToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addPointsToolStripMenuItem1.Name = "addPointsToolStripMenuItem1";
            this.addPointsToolStripMenuItem1.Size = new System.Drawing.Size(84, 28);
            this.addPointsToolStripMenuItem1.Text = "_Add points";
            this.addPointsToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.addPointsToolStripMenuItem1_CheckedChanged);
            // 
            // deletePointsToolStripMenuItem1
            // 
            this.deletePointsToolStripMenuItem1.CheckOnClick = true;
            this.deletePointsToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("deletePointsToolStripMenuItem1.Image")));
            this.deletePointsToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletePointsToolStripMenuItem1.Name = "deletePointsToolStripMenuItem1";
            this.deletePointsToolStripMenuItem1.Size = new System.Drawing.Size(96, 28);
            this.deletePointsToolStripMenuItem1.Text = "_Delete points";
            this.deletePointsToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.deletePointsToolStripMenuItem1_CheckedChanged);
            // 
            // TStripButton_Device
            // 
            this.TStripButton_Device.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TStripButton_Device.Image = global::CalraLin.Properties.Resources.add;
            this.TStripButton_Device.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TStripButton_Device.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_Device.Name = "TStripButton_Device";
            this.TStripButton_Device.Size = new System.Drawing.Size(85, 28);
            this.TStripButton_Device.Text = "_Device";
            this.TStripButton_Device.ButtonClick += new System.EventHandler(this.TStripButton_Device_ButtonClick);
            this.TStripButton_Device.DropDownOpening += new System.EventHandler(this.TStripButton_Device_DropDownOpening);
            // 
            // TStripButton_PointEditor
            // 
            this.TStripButton_PointEditor.Image = ((System.Drawing.Image)(resources.GetObject("TStripButton_PointEditor.Image")));
            this.TStripButton_PointEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TStripButton_PointEditor.Name = "TStripButton_PointEditor";
            this.TStripButton_PointEditor.Size = new System.Drawing.Size(85, 28);
            this.TStripButton_PointEditor.Text = "_PointEditor";
            this.TStripButton_PointEditor.Click += new System.EventHandler(this.TStripButton_PointEditor_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(1020, 490);
            this.splitContainer1.SplitterDistance = 820;
            this.splitContainer1.TabIndex = 7;
            this.splitContainer1.Resize += new System.EventHandler(this.splitContainer1_Resize);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStripContainer1);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(1020, 490);
            this.splitContainer2.SplitterDistance = 406;
            this.splitContainer2.TabIndex = 8;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 490);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SellaTra";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.TStrip.ResumeLayout(false);
            this.TStrip.PerformLayout();
            this.contextMenuLockStrip.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.TStripCurve.ResumeLayout(false);
            this.TStripCurve.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
