namespace CalraLin
{
    partial class MainForm
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainmenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_NewMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Wizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Data_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Load_Measurement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Load_ForegroundTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Load_BackgroundTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Save_Measurement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Save_ForegroundTace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Data_Save_BackgroundTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Data_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Data_Demo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Data_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Measurement_StartPremeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_StartFinalmeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Measurement_Restart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Measurement_MeasurementSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.commentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Trace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Trace_Swap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_Search = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_ToMarkerlist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Peak_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_ToHighest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_ToNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_ToPeaklist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Marker_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.peakdetektorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language_German = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language_English = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language_Spanish = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language_France = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help_ShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help_About = new System.Windows.Forms.ToolStripMenuItem();
            this.MaintoolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripMainButton_NewMeasurement = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_Print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMainButton_StartPremeasure = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMainButton_StartPremeasure_SelectPEAK = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainButton_StartPremeasure_SelectAVG = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainButton_StartPremeasure_SelectRMS = new System.Windows.Forms.ToolStripMenuItem();
            this.detectorQPEAKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMainButton_StartFinalmeasure = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_StopMeasure = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_Restart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMainButton_PlotterZoomIN = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_PlotterZoomOUT = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_PlotterZoomFULL = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_PlotterZoomHAND = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMainButton_PlotterDotsLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_PlotterLinLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Scale = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripMainButton_Help = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.statusStripMainLabel_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStripMainLabel_Percentage = new System.Windows.Forms.ToolStripStatusLabel();
            this.placeholder1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel_Traces = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabe_Traces_Fore = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel_Traces_Back = new System.Windows.Forms.ToolStripStatusLabel();
            this.placeholder2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel_Limits = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel_Limits_Limit1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMainLabel_Limits_Limit2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainerHorz = new System.Windows.Forms.SplitContainer();
            this.zedPlotter = new ZedGraph.ZedGraphControl();
            this.contextMenuPlotter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.peakSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPeakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsPictureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerVertLower = new System.Windows.Forms.SplitContainer();
            this.PeaktoolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripPeakSplitButton_Demod_Duration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_1s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_2s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_3s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_5s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_7s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Duration_10s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_30 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_40 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_50 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_60 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_70 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_80 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_90 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Volume_100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeaksLabel_Peaks = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPeaksLabel_PeakWidth = new System.Windows.Forms.ToolStripLabel();
            this.toolStripPeaksTextBox_PeakWidth = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripPeaksLabel_PeakNumber = new System.Windows.Forms.ToolStripLabel();
            this.toolStripPeaksTextBox_PeakNumber = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripPeaksButton_PeakDetect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPeaksButton_PeakAddManual = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPeakSplitButton_Demod = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripPeakSplitButton_Demod_Type = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Type_FM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPeakSplitButton_Demod_Type_AM = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewPeaks = new System.Windows.Forms.DataGridView();
            this.dataGridviewPeaks_column_Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_Freqeuncy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_LevelF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_DeltaLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewPeaks_column_FinalMeasure = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStrip_Peaks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_PeaksContext_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PeaksContext_Search = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PeaksContext_ToMarkerlist = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PeaksContext_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PeaksContext_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MarkertoolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripMarkersLabel_Markers = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMarkersButton_MarkerAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripMarkersButton_MarkerToHighest = new System.Windows.Forms.ToolStripButton();
            this.toolStripMarkersButton_MarkerToNext = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewMarker = new System.Windows.Forms.DataGridView();
            this.dataGridviewMarker_column_Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewMarker_column_Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewMarker_column_Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewMarker_column_DeltaLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewMarker_column_DeltaRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridviewMarker_column_IsRef = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridviewMarker_column_Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip_Marker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_MarkerContext_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_ToHighest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_ToNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_AddToPeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MarkerContext_SetRef = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.LowerMainpanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.Updatethread = new System.ComponentModel.BackgroundWorker();
            this.MainmenuStrip.SuspendLayout();
            this.MaintoolStrip.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.splitContainerHorz.Panel1.SuspendLayout();
            this.splitContainerHorz.Panel2.SuspendLayout();
            this.splitContainerHorz.SuspendLayout();
            this.contextMenuPlotter.SuspendLayout();
            this.splitContainerVertLower.Panel1.SuspendLayout();
            this.splitContainerVertLower.Panel2.SuspendLayout();
            this.splitContainerVertLower.SuspendLayout();
            this.PeaktoolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPeaks)).BeginInit();
            this.contextMenuStrip_Peaks.SuspendLayout();
            this.MarkertoolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarker)).BeginInit();
            this.contextMenuStrip_Marker.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainmenuStrip
            // 
            this.MainmenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Data,
            this.toolStripMenuItem_Device,
            this.toolStripMenuItem_Measurement,
            this.toolStripMenuItem_Trace,
            this.toolStripMenuItem_Peak,
            this.toolStripMenuItem_Marker,
            this.ansichtToolStripMenuItem,
            this.toolStripMenuItem_Language,
            this.toolStripMenuItem_Help});
            this.MainmenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MainmenuStrip.Name = "MainmenuStrip";
            this.MainmenuStrip.Size = new System.Drawing.Size(1000, 24);
            this.MainmenuStrip.TabIndex = 0;
            // 
            // toolStripMenuItem_Data
            // 
            this.toolStripMenuItem_Data.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Data_NewMeasurement,
            this.toolStripMenuItem_Data_Wizard,
            this.toolStripSeparator1,
            this.toolStripMenuItem_Data_Load,
            this.toolStripMenuItem_Data_Save,
            this.toolStripSeparator2,
            this.toolStripMenuItem_Data_Print,
            this.toolStripSeparator10,
            this.toolStripMenuItem_Data_Demo,
            this.toolStripSeparator15,
            this.toolStripMenuItem_Data_Exit});
            this.toolStripMenuItem_Data.Name = "toolStripMenuItem_Data";
            this.toolStripMenuItem_Data.Text = "Data";
            // 
            // toolStripMenuItem_Data_NewMeasurement
            // 
            this.toolStripMenuItem_Data_NewMeasurement.Name = "toolStripMenuItem_Data_NewMeasurement";
            this.toolStripMenuItem_Data_NewMeasurement.Text = "New Measurement";
            this.toolStripMenuItem_Data_NewMeasurement.Click += new System.EventHandler(this.NewMeasurement_DatatoolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Data_Wizard
            // 
            this.toolStripMenuItem_Data_Wizard.Name = "toolStripMenuItem_Data_Wizard";
            this.toolStripMenuItem_Data_Wizard.Text = "Wizard";
            this.toolStripMenuItem_Data_Wizard.Click += new System.EventHandler(this.toolStripMenuItem_Data_Wizard_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_Data_Load
            // 
            this.toolStripMenuItem_Data_Load.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Data_Load_Measurement,
            this.toolStripMenuItem_Data_Load_ForegroundTrace,
            this.toolStripMenuItem_Data_Load_BackgroundTrace});
            this.toolStripMenuItem_Data_Load.Name = "toolStripMenuItem_Data_Load";
            this.toolStripMenuItem_Data_Load.Text = "Load";
            // 
            // toolStripMenuItem_Data_Load_Measurement
            // 
            this.toolStripMenuItem_Data_Load_Measurement.Name = "toolStripMenuItem_Data_Load_Measurement";
            this.toolStripMenuItem_Data_Load_Measurement.Text = "Load measurement";
            this.toolStripMenuItem_Data_Load_Measurement.Click += new System.EventHandler(this.toolStripMenuItem_Data_Load_Measurement_Click);
            // 
            // toolStripMenuItem_Data_Load_ForegroundTrace
            // 
            this.toolStripMenuItem_Data_Load_ForegroundTrace.Name = "toolStripMenuItem_Data_Load_ForegroundTrace";
            this.toolStripMenuItem_Data_Load_ForegroundTrace.Text = "Load foreground trace";
            this.toolStripMenuItem_Data_Load_ForegroundTrace.Click += new System.EventHandler(this.Foreground_Load_DataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Data_Load_BackgroundTrace
            // 
            this.toolStripMenuItem_Data_Load_BackgroundTrace.Name = "toolStripMenuItem_Data_Load_BackgroundTrace";
            this.toolStripMenuItem_Data_Load_BackgroundTrace.Text = "Load background trace";
            this.toolStripMenuItem_Data_Load_BackgroundTrace.Click += new System.EventHandler(this.Background_Load_DataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Data_Save
            // 
            this.toolStripMenuItem_Data_Save.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Data_Save_Measurement,
            this.toolStripMenuItem_Data_Save_ForegroundTace,
            this.toolStripMenuItem_Data_Save_BackgroundTrace});
            this.toolStripMenuItem_Data_Save.Enabled = false;
            this.toolStripMenuItem_Data_Save.Name = "toolStripMenuItem_Data_Save";
            this.toolStripMenuItem_Data_Save.Text = "Save";
            // 
            // toolStripMenuItem_Data_Save_Measurement
            // 
            this.toolStripMenuItem_Data_Save_Measurement.Name = "toolStripMenuItem_Data_Save_Measurement";
            this.toolStripMenuItem_Data_Save_Measurement.Text = "Save measurement";
            this.toolStripMenuItem_Data_Save_Measurement.Click += new System.EventHandler(this.toolStripMenuItem_Data_Save_Measurement_Click);
            // 
            // toolStripMenuItem_Data_Save_ForegroundTace
            // 
            this.toolStripMenuItem_Data_Save_ForegroundTace.Enabled = false;
            this.toolStripMenuItem_Data_Save_ForegroundTace.Name = "toolStripMenuItem_Data_Save_ForegroundTace";
            this.toolStripMenuItem_Data_Save_ForegroundTace.Text = "Save foreground trace";
            this.toolStripMenuItem_Data_Save_ForegroundTace.Click += new System.EventHandler(this.Foreground_Save_DataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Data_Save_BackgroundTrace
            // 
            this.toolStripMenuItem_Data_Save_BackgroundTrace.Enabled = false;
            this.toolStripMenuItem_Data_Save_BackgroundTrace.Name = "toolStripMenuItem_Data_Save_BackgroundTrace";
            this.toolStripMenuItem_Data_Save_BackgroundTrace.Text = "Save background trace";
            this.toolStripMenuItem_Data_Save_BackgroundTrace.Click += new System.EventHandler(this.Background_Save_DataToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_Data_Print
            // 
            this.toolStripMenuItem_Data_Print.Enabled = false;
            this.toolStripMenuItem_Data_Print.Name = "toolStripMenuItem_Data_Print";
            this.toolStripMenuItem_Data_Print.Text = "Print..";
            this.toolStripMenuItem_Data_Print.Click += new System.EventHandler(this.toolStripMenuItem_Data_Print_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // toolStripMenuItem_Data_Demo
            // 
            this.toolStripMenuItem_Data_Demo.Name = "toolStripMenuItem_Data_Demo";
            this.toolStripMenuItem_Data_Demo.Text = "Demonstration mode";
            this.toolStripMenuItem_Data_Demo.Click += new System.EventHandler(this.toolStripMenuItem_Data_Demo_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripMenuItem_Data_Exit
            // 
            this.toolStripMenuItem_Data_Exit.Name = "toolStripMenuItem_Data_Exit";
            this.toolStripMenuItem_Data_Exit.Text = "Exit Program";
            this.toolStripMenuItem_Data_Exit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Device
            // 
            this.toolStripMenuItem_Device.Name = "toolStripMenuItem_Device";
            this.toolStripMenuItem_Device.Text = "Device";
            this.toolStripMenuItem_Device.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_Device_DropDownOpening);
            this.toolStripMenuItem_Device.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_Device_DropDownClosed);
            // 
            // toolStripMenuItem_Measurement
            // 
            this.toolStripMenuItem_Measurement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Measurement_New,
            this.toolStripMenuItem_Measurement_Load,
            this.toolStripMenuItem_Measurement_Save,
            this.toolStripSeparator11,
            this.toolStripMenuItem_Measurement_StartPremeasure,
            this.toolStripMenuItem_Measurement_StartFinalmeasure,
            this.toolStripMenuItem_Measurement_Stop,
            this.toolStripMenuItem_Measurement_Restart,
            this.toolStripSeparator12,
            this.toolStripMenuItem_Measurement_MeasurementSetup,
            this.commentToolStripMenuItem});
            this.toolStripMenuItem_Measurement.Name = "toolStripMenuItem_Measurement";
            this.toolStripMenuItem_Measurement.Text = "Measurement";
            // 
            // toolStripMenuItem_Measurement_New
            // 
            this.toolStripMenuItem_Measurement_New.Name = "toolStripMenuItem_Measurement_New";
            this.toolStripMenuItem_Measurement_New.Text = "New Measurement";
            this.toolStripMenuItem_Measurement_New.Click += new System.EventHandler(this.new_MeasurementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Measurement_Load
            // 
            this.toolStripMenuItem_Measurement_Load.Name = "toolStripMenuItem_Measurement_Load";
            this.toolStripMenuItem_Measurement_Load.Text = "Load measurement";
            this.toolStripMenuItem_Measurement_Load.Click += new System.EventHandler(this.toolStripMenuItem_Measurement_Load_Click);
            // 
            // toolStripMenuItem_Measurement_Save
            // 
            this.toolStripMenuItem_Measurement_Save.Enabled = false;
            this.toolStripMenuItem_Measurement_Save.Name = "toolStripMenuItem_Measurement_Save";
            this.toolStripMenuItem_Measurement_Save.Text = "Save measurement";
            this.toolStripMenuItem_Measurement_Save.Click += new System.EventHandler(this.toolStripMenuItem_Measurement_Save_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripMenuItem_Measurement_StartPremeasure
            // 
            this.toolStripMenuItem_Measurement_StartPremeasure.Enabled = false;
            this.toolStripMenuItem_Measurement_StartPremeasure.Name = "toolStripMenuItem_Measurement_StartPremeasure";
            this.toolStripMenuItem_Measurement_StartPremeasure.Text = "Start Prescan";
            this.toolStripMenuItem_Measurement_StartPremeasure.Click += new System.EventHandler(this.startPremeasure_MeasurementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Measurement_StartFinalmeasure
            // 
            this.toolStripMenuItem_Measurement_StartFinalmeasure.Enabled = false;
            this.toolStripMenuItem_Measurement_StartFinalmeasure.Name = "toolStripMenuItem_Measurement_StartFinalmeasure";
            this.toolStripMenuItem_Measurement_StartFinalmeasure.Text = "Start Final measurement";
            this.toolStripMenuItem_Measurement_StartFinalmeasure.Click += new System.EventHandler(this.startFinalmeasure_MeasurementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Measurement_Stop
            // 
            this.toolStripMenuItem_Measurement_Stop.Enabled = false;
            this.toolStripMenuItem_Measurement_Stop.Name = "toolStripMenuItem_Measurement_Stop";
            this.toolStripMenuItem_Measurement_Stop.Text = "Stop";
            this.toolStripMenuItem_Measurement_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Measurement_Stop_Click);
            // 
            // toolStripMenuItem_Measurement_Restart
            // 
            this.toolStripMenuItem_Measurement_Restart.Enabled = false;
            this.toolStripMenuItem_Measurement_Restart.Name = "toolStripMenuItem_Measurement_Restart";
            this.toolStripMenuItem_Measurement_Restart.Text = "Restart";
            this.toolStripMenuItem_Measurement_Restart.Click += new System.EventHandler(this.toolStripMenuItem_Measurement_Restart_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolStripMenuItem_Measurement_MeasurementSetup
            // 
            this.toolStripMenuItem_Measurement_MeasurementSetup.Enabled = false;
            this.toolStripMenuItem_Measurement_MeasurementSetup.Name = "toolStripMenuItem_Measurement_MeasurementSetup";
            this.toolStripMenuItem_Measurement_MeasurementSetup.Text = "Measurement Setup";
            this.toolStripMenuItem_Measurement_MeasurementSetup.Click += new System.EventHandler(this.toolStripMenuItem_Measurement_MeasurementSetup_Click);
            // 
            // commentToolStripMenuItem
            // 
            this.commentToolStripMenuItem.Enabled = false;
            this.commentToolStripMenuItem.Name = "commentToolStripMenuItem";
            this.commentToolStripMenuItem.Text = "Comment";
            this.commentToolStripMenuItem.Click += new System.EventHandler(this.commentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Trace
            // 
            this.toolStripMenuItem_Trace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Trace_Swap});
            this.toolStripMenuItem_Trace.Enabled = false;
            this.toolStripMenuItem_Trace.Name = "toolStripMenuItem_Trace";
            this.toolStripMenuItem_Trace.Text = "Traces";
            // 
            // toolStripMenuItem_Trace_Swap
            // 
            this.toolStripMenuItem_Trace_Swap.Enabled = false;
            this.toolStripMenuItem_Trace_Swap.Name = "toolStripMenuItem_Trace_Swap";
            this.toolStripMenuItem_Trace_Swap.Text = "Swap Traces";
            this.toolStripMenuItem_Trace_Swap.Click += new System.EventHandler(this.toolStripMenuItem_Trace_Swap_Click);
            // 
            // toolStripMenuItem_Peak
            // 
            this.toolStripMenuItem_Peak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Peak_Search,
            this.toolStripMenuItem_Peak_Add,
            this.toolStripMenuItem_Peak_Remove,
            this.toolStripMenuItem_Peak_ToMarkerlist,
            this.toolStripMenuItem_Peak_Clear,
            this.toolStripMenuItem_Peak_Copy});
            this.toolStripMenuItem_Peak.Enabled = false;
            this.toolStripMenuItem_Peak.Name = "toolStripMenuItem_Peak";
            this.toolStripMenuItem_Peak.Text = "Peaks";
            // 
            // toolStripMenuItem_Peak_Search
            // 
            this.toolStripMenuItem_Peak_Search.Name = "toolStripMenuItem_Peak_Search";
            this.toolStripMenuItem_Peak_Search.Text = "Peak Search";
            this.toolStripMenuItem_Peak_Search.Click += new System.EventHandler(this.toolStripMenuItem_Peak_Search_Click);
            // 
            // toolStripMenuItem_Peak_Add
            // 
            this.toolStripMenuItem_Peak_Add.Name = "toolStripMenuItem_Peak_Add";
            this.toolStripMenuItem_Peak_Add.Text = "Add";
            this.toolStripMenuItem_Peak_Add.Click += new System.EventHandler(this.toolStripMenuItem_Peak_Add_Click);
            // 
            // toolStripMenuItem_Peak_Remove
            // 
            this.toolStripMenuItem_Peak_Remove.Name = "toolStripMenuItem_Peak_Remove";
            this.toolStripMenuItem_Peak_Remove.Text = "Remove Peak";
            this.toolStripMenuItem_Peak_Remove.Click += new System.EventHandler(this.toolStripMenuItem_Peak_Remove_Click);
            // 
            // toolStripMenuItem_Peak_ToMarkerlist
            // 
            this.toolStripMenuItem_Peak_ToMarkerlist.Name = "toolStripMenuItem_Peak_ToMarkerlist";
            this.toolStripMenuItem_Peak_ToMarkerlist.Text = "Copy Peaklist to Markers";
            this.toolStripMenuItem_Peak_ToMarkerlist.Click += new System.EventHandler(this.toolStripMenuItem_Peak_ToMarkerlist_Click);
            // 
            // toolStripMenuItem_Peak_Clear
            // 
            this.toolStripMenuItem_Peak_Clear.Name = "toolStripMenuItem_Peak_Clear";
            this.toolStripMenuItem_Peak_Clear.Text = "Remove all Peaks";
            this.toolStripMenuItem_Peak_Clear.Click += new System.EventHandler(this.toolStripMenuItem_Peak_Clear_Click);
            // 
            // toolStripMenuItem_Peak_Copy
            // 
            this.toolStripMenuItem_Peak_Copy.Name = "toolStripMenuItem_Peak_Copy";
            this.toolStripMenuItem_Peak_Copy.Text = "Copy Peaklist to clipboard";
            this.toolStripMenuItem_Peak_Copy.Click += new System.EventHandler(this.CopyPeaks_Click);
            // 
            // toolStripMenuItem_Marker
            // 
            this.toolStripMenuItem_Marker.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Marker_Add,
            this.toolStripMenuItem_Marker_ToHighest,
            this.toolStripMenuItem_Marker_ToNext,
            this.toolStripMenuItem_Marker_Remove,
            this.toolStripMenuItem_Marker_ToPeaklist,
            this.toolStripMenuItem_Marker_Clear,
            this.toolStripMenuItem_Marker_Copy});
            this.toolStripMenuItem_Marker.Enabled = false;
            this.toolStripMenuItem_Marker.Name = "toolStripMenuItem_Marker";
            this.toolStripMenuItem_Marker.Text = "Marker";
            // 
            // toolStripMenuItem_Marker_Add
            // 
            this.toolStripMenuItem_Marker_Add.Name = "toolStripMenuItem_Marker_Add";
            this.toolStripMenuItem_Marker_Add.Text = "Add";
            this.toolStripMenuItem_Marker_Add.Click += new System.EventHandler(this.toolStripMenuItem_Marker_Add_Click);
            // 
            // toolStripMenuItem_Marker_ToHighest
            // 
            this.toolStripMenuItem_Marker_ToHighest.Name = "toolStripMenuItem_Marker_ToHighest";
            this.toolStripMenuItem_Marker_ToHighest.Text = "Move all Markers to the Highest Peaks";
            this.toolStripMenuItem_Marker_ToHighest.Click += new System.EventHandler(this.toolStripMenuItem_Marker_ToHighest_Click);
            // 
            // toolStripMenuItem_Marker_ToNext
            // 
            this.toolStripMenuItem_Marker_ToNext.Name = "toolStripMenuItem_Marker_ToNext";
            this.toolStripMenuItem_Marker_ToNext.Text = "Move all Markers to the next Peak";
            this.toolStripMenuItem_Marker_ToNext.Click += new System.EventHandler(this.toolStripMenuItem_Marker_ToNext_Click);
            // 
            // toolStripMenuItem_Marker_Remove
            // 
            this.toolStripMenuItem_Marker_Remove.Name = "toolStripMenuItem_Marker_Remove";
            this.toolStripMenuItem_Marker_Remove.Text = "Remove";
            this.toolStripMenuItem_Marker_Remove.Click += new System.EventHandler(this.toolStripMenuItem_Marker_Remove_Click);
            // 
            // toolStripMenuItem_Marker_ToPeaklist
            // 
            this.toolStripMenuItem_Marker_ToPeaklist.Name = "toolStripMenuItem_Marker_ToPeaklist";
            this.toolStripMenuItem_Marker_ToPeaklist.Text = "Copy Markers to Peaklist";
            this.toolStripMenuItem_Marker_ToPeaklist.Click += new System.EventHandler(this.toolStripMenuItem_Marker_ToPeaklist_Click);
            // 
            // toolStripMenuItem_Marker_Clear
            // 
            this.toolStripMenuItem_Marker_Clear.Name = "toolStripMenuItem_Marker_Clear";
            this.toolStripMenuItem_Marker_Clear.Text = "Remove all Markers";
            this.toolStripMenuItem_Marker_Clear.Click += new System.EventHandler(this.toolStripMenuItem_Marker_Clear_Click);
            // 
            // toolStripMenuItem_Marker_Copy
            // 
            this.toolStripMenuItem_Marker_Copy.Name = "toolStripMenuItem_Marker_Copy";
            this.toolStripMenuItem_Marker_Copy.Text = "Copy Markerlist to clipboard";
            this.toolStripMenuItem_Marker_Copy.Click += new System.EventHandler(this.toolStripMenuItem_Marker_Copy_Click);
            // 
            // ansichtToolStripMenuItem
            // 
            this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.peakdetektorToolStripMenuItem,
            this.markerToolStripMenuItem});
            this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
            this.ansichtToolStripMenuItem.Text = "View";
            this.ansichtToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ansichtToolStripMenuItem_DropDownOpening);
            // 
            // peakdetektorToolStripMenuItem
            // 
            this.peakdetektorToolStripMenuItem.Checked = true;
            this.peakdetektorToolStripMenuItem.CheckOnClick = true;
            this.peakdetektorToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.peakdetektorToolStripMenuItem.Name = "peakdetektorToolStripMenuItem";
            this.peakdetektorToolStripMenuItem.Text = "Detector";
            this.peakdetektorToolStripMenuItem.Click += new System.EventHandler(this.peakdetektorToolStripMenuItem_Click);
            // 
            // markerToolStripMenuItem
            // 
            this.markerToolStripMenuItem.Checked = true;
            this.markerToolStripMenuItem.CheckOnClick = true;
            this.markerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.markerToolStripMenuItem.Name = "markerToolStripMenuItem";
            this.markerToolStripMenuItem.Text = "Markers";
            this.markerToolStripMenuItem.Click += new System.EventHandler(this.markerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Language
            // 
            this.toolStripMenuItem_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Language_German,
            this.toolStripMenuItem_Language_English,
            this.toolStripMenuItem_Language_Spanish,
            this.toolStripMenuItem_Language_France});
            this.toolStripMenuItem_Language.Name = "toolStripMenuItem_Language";
            this.toolStripMenuItem_Language.Text = "Language";
            // 
            // toolStripMenuItem_Language_German
            // 
            this.toolStripMenuItem_Language_German.Name = "toolStripMenuItem_Language_German";
            this.toolStripMenuItem_Language_German.Text = "German";
            this.toolStripMenuItem_Language_German.Click += new System.EventHandler(this.toolStripMenuItem_Language_German_Click);
            // 
            // toolStripMenuItem_Language_English
            // 
            this.toolStripMenuItem_Language_English.Name = "toolStripMenuItem_Language_English";
            this.toolStripMenuItem_Language_English.Text = "English";
            this.toolStripMenuItem_Language_English.Click += new System.EventHandler(this.toolStripMenuItem_Language_English_Click);
            // 
            // toolStripMenuItem_Language_Spanish
            // 
            this.toolStripMenuItem_Language_Spanish.Name = "toolStripMenuItem_Language_Spanish";
            this.toolStripMenuItem_Language_Spanish.Text = "Spanish";
            this.toolStripMenuItem_Language_Spanish.Click += new System.EventHandler(this.toolStripMenuItem_Language_Spanish_Click);
            // 
            // toolStripMenuItem_Language_France
            // 
            this.toolStripMenuItem_Language_France.Name = "toolStripMenuItem_Language_France";
            this.toolStripMenuItem_Language_France.Text = "France";
            this.toolStripMenuItem_Language_France.Click += new System.EventHandler(this.toolStripMenuItem_Language_France_Click);
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Help_ShowHelp,
            this.toolStripMenuItem_Help_About});
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Text = "Help";
            this.toolStripMenuItem_Help.Click += new System.EventHandler(this.toolStripMenuItem_Help_Click);
            // 
            // toolStripMenuItem_Help_ShowHelp
            // 
            this.toolStripMenuItem_Help_ShowHelp.Name = "toolStripMenuItem_Help_ShowHelp";
            this.toolStripMenuItem_Help_ShowHelp.Text = "Open Manual..";
            this.toolStripMenuItem_Help_ShowHelp.Click += new System.EventHandler(this.toolStripMenuItem_Help_ShowHelp_Click);
            // 
            // toolStripMenuItem_Help_About
            // 
            this.toolStripMenuItem_Help_About.Name = "toolStripMenuItem_Help_About";
            this.toolStripMenuItem_Help_About.Text = "About this program..";
            this.toolStripMenuItem_Help_About.Click += new System.EventHandler(this.toolStripMenuItem_Help_About_Click);
            // 
            // MaintoolStrip
            // 
            this.MaintoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainButton_NewMeasurement,
            this.toolStripMainButton_Open,
            this.toolStripMainButton_Save,
            this.toolStripMainButton_Print,
            this.toolStripSeparator3,
            this.toolStripMainButton_StartPremeasure,
            this.toolStripMainButton_StartFinalmeasure,
            this.toolStripMainButton_StopMeasure,
            this.toolStripMainButton_Restart,
            this.toolStripSeparator4,
            this.toolStripMainButton_PlotterZoomIN,
            this.toolStripMainButton_PlotterZoomOUT,
            this.toolStripMainButton_PlotterZoomFULL,
            this.toolStripMainButton_PlotterZoomHAND,
            this.toolStripSeparator5,
            this.toolStripMainButton_PlotterDotsLine,
            this.toolStripMainButton_PlotterLinLog,
            this.toolStripButton_Scale,
            this.toolStripSeparator7,
            this.toolStripButton1,
            this.toolStripMainButton_Help});
            this.MaintoolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.MaintoolStrip.Location = new System.Drawing.Point(0, 24);
            this.MaintoolStrip.Name = "MaintoolStrip";
            this.MaintoolStrip.Size = new System.Drawing.Size(1000, 25);
            this.MaintoolStrip.TabIndex = 1;
            this.MaintoolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MaintoolStrip_ItemClicked);
            // 
            // toolStripMainButton_NewMeasurement
            // 
            this.toolStripMainButton_NewMeasurement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_NewMeasurement.Name = "toolStripMainButton_NewMeasurement";
            this.toolStripMainButton_NewMeasurement.Text = "New measurement";
            this.toolStripMainButton_NewMeasurement.Click += new System.EventHandler(this.NewMeasurement_toolStripButton_Click);
            // 
            // toolStripMainButton_Open
            // 
            this.toolStripMainButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_Open.Name = "toolStripMainButton_Open";
            this.toolStripMainButton_Open.Text = "Open measurement";
            this.toolStripMainButton_Open.Click += new System.EventHandler(this.toolStripMainButton_Open_Click);
            // 
            // toolStripMainButton_Save
            // 
            this.toolStripMainButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_Save.Enabled = false;
            this.toolStripMainButton_Save.Name = "toolStripMainButton_Save";
            this.toolStripMainButton_Save.Text = "Save measurement";
            this.toolStripMainButton_Save.Click += new System.EventHandler(this.toolStripMainButton_Save_Click);
            // 
            // toolStripMainButton_Print
            // 
            this.toolStripMainButton_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_Print.Enabled = false;
            this.toolStripMainButton_Print.Name = "toolStripMainButton_Print";
            this.toolStripMainButton_Print.Text = "Print measurement";
            this.toolStripMainButton_Print.Click += new System.EventHandler(this.toolStripMainButton_Print_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMainButton_StartPremeasure
            // 
            this.toolStripMainButton_StartPremeasure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMainButton_StartPremeasure_SelectPEAK,
            this.toolStripMainButton_StartPremeasure_SelectAVG,
            this.toolStripMainButton_StartPremeasure_SelectRMS,
            this.detectorQPEAKToolStripMenuItem});
            this.toolStripMainButton_StartPremeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_StartPremeasure.Enabled = false;
            this.toolStripMainButton_StartPremeasure.Name = "toolStripMainButton_StartPremeasure";
            this.toolStripMainButton_StartPremeasure.Text = "Start Prescan";
            this.toolStripMainButton_StartPremeasure.ButtonClick += new System.EventHandler(this.toolStripMainButton_StartPremeasure_ButtonClick);
            // 
            // toolStripMainButton_StartPremeasure_SelectPEAK
            // 
            this.toolStripMainButton_StartPremeasure_SelectPEAK.Name = "toolStripMainButton_StartPremeasure_SelectPEAK";
            this.toolStripMainButton_StartPremeasure_SelectPEAK.Text = "Prescan Peak";
            this.toolStripMainButton_StartPremeasure_SelectPEAK.Click += new System.EventHandler(this.toolStripMainButton_StartPremeasure_SelectPEAK_Click);
            // 
            // toolStripMainButton_StartPremeasure_SelectAVG
            // 
            this.toolStripMainButton_StartPremeasure_SelectAVG.Name = "toolStripMainButton_StartPremeasure_SelectAVG";
            this.toolStripMainButton_StartPremeasure_SelectAVG.Text = "Prescan AVG";
            this.toolStripMainButton_StartPremeasure_SelectAVG.Click += new System.EventHandler(this.toolStripMainButton_StartPremeasure_SelectAVG_Click);
            // 
            // toolStripMainButton_StartPremeasure_SelectRMS
            // 
            this.toolStripMainButton_StartPremeasure_SelectRMS.Name = "toolStripMainButton_StartPremeasure_SelectRMS";
            this.toolStripMainButton_StartPremeasure_SelectRMS.Text = "Prescan RMS";
            this.toolStripMainButton_StartPremeasure_SelectRMS.Click += new System.EventHandler(this.toolStripMainButton_StartPremeasure_SelectRMS_Click);
            // 
            // detectorQPEAKToolStripMenuItem
            // 
            this.detectorQPEAKToolStripMenuItem.Name = "detectorQPEAKToolStripMenuItem";
            this.detectorQPEAKToolStripMenuItem.Text = "Prescan QPeak";
            this.detectorQPEAKToolStripMenuItem.Click += new System.EventHandler(this.detectorQPEAKToolStripMenuItem_Click);
            // 
            // toolStripMainButton_StartFinalmeasure
            // 
            this.toolStripMainButton_StartFinalmeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_StartFinalmeasure.Enabled = false;
            this.toolStripMainButton_StartFinalmeasure.Name = "toolStripMainButton_StartFinalmeasure";
            this.toolStripMainButton_StartFinalmeasure.Text = "Start Final Measurement";
            this.toolStripMainButton_StartFinalmeasure.Click += new System.EventHandler(this.MeasureFinalStart_toolStripButton_Click);
            // 
            // toolStripMainButton_StopMeasure
            // 
            this.toolStripMainButton_StopMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_StopMeasure.Enabled = false;
            this.toolStripMainButton_StopMeasure.Name = "toolStripMainButton_StopMeasure";
            this.toolStripMainButton_StopMeasure.Text = "Stop";
            this.toolStripMainButton_StopMeasure.Click += new System.EventHandler(this.MeasureAbort_toolStripButton_Click);
            // 
            // toolStripMainButton_Restart
            // 
            this.toolStripMainButton_Restart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_Restart.Enabled = false;
            this.toolStripMainButton_Restart.Name = "toolStripMainButton_Restart";
            this.toolStripMainButton_Restart.Text = "Restart";
            this.toolStripMainButton_Restart.Click += new System.EventHandler(this.MeasureRestart_toolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripMainButton_PlotterZoomIN
            // 
            this.toolStripMainButton_PlotterZoomIN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterZoomIN.Enabled = false;
            this.toolStripMainButton_PlotterZoomIN.Name = "toolStripMainButton_PlotterZoomIN";
            this.toolStripMainButton_PlotterZoomIN.Text = "Zoom in";
            this.toolStripMainButton_PlotterZoomIN.Click += new System.EventHandler(this.toolStripMainButton_PlotterZoomIN_Click);
            // 
            // toolStripMainButton_PlotterZoomOUT
            // 
            this.toolStripMainButton_PlotterZoomOUT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterZoomOUT.Enabled = false;
            this.toolStripMainButton_PlotterZoomOUT.Name = "toolStripMainButton_PlotterZoomOUT";
            this.toolStripMainButton_PlotterZoomOUT.Text = "Zoom out";
            this.toolStripMainButton_PlotterZoomOUT.Click += new System.EventHandler(this.toolStripMainButton_PlotterZoomOUT_Click);
            // 
            // toolStripMainButton_PlotterZoomFULL
            // 
            this.toolStripMainButton_PlotterZoomFULL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterZoomFULL.Enabled = false;
            this.toolStripMainButton_PlotterZoomFULL.Name = "toolStripMainButton_PlotterZoomFULL";
            this.toolStripMainButton_PlotterZoomFULL.Text = "Zoom full";
            this.toolStripMainButton_PlotterZoomFULL.Click += new System.EventHandler(this.toolStripMainButton_PlotterZoomFULL_Click);
            // 
            // toolStripMainButton_PlotterZoomHAND
            // 
            this.toolStripMainButton_PlotterZoomHAND.CheckOnClick = true;
            this.toolStripMainButton_PlotterZoomHAND.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterZoomHAND.Enabled = false;
            this.toolStripMainButton_PlotterZoomHAND.Name = "toolStripMainButton_PlotterZoomHAND";
            this.toolStripMainButton_PlotterZoomHAND.Text = "Zoom hand/area";
            this.toolStripMainButton_PlotterZoomHAND.Click += new System.EventHandler(this.toolStripMainButton_PlotterZoomHAND_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripMainButton_PlotterDotsLine
            // 
            this.toolStripMainButton_PlotterDotsLine.CheckOnClick = true;
            this.toolStripMainButton_PlotterDotsLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterDotsLine.Enabled = false;
            this.toolStripMainButton_PlotterDotsLine.Name = "toolStripMainButton_PlotterDotsLine";
            this.toolStripMainButton_PlotterDotsLine.Text = "Plot in Dots / Lines";
            this.toolStripMainButton_PlotterDotsLine.CheckedChanged += new System.EventHandler(this.toolStripMainButton_PlotterDotsLine_CheckedChanged);
            // 
            // toolStripMainButton_PlotterLinLog
            // 
            this.toolStripMainButton_PlotterLinLog.CheckOnClick = true;
            this.toolStripMainButton_PlotterLinLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_PlotterLinLog.Enabled = false;
            this.toolStripMainButton_PlotterLinLog.Name = "toolStripMainButton_PlotterLinLog";
            this.toolStripMainButton_PlotterLinLog.Text = "Plot Lin / Log";
            this.toolStripMainButton_PlotterLinLog.CheckedChanged += new System.EventHandler(this.toolStripMainButton_PlotterLinLog_CheckedChanged);
            // 
            // toolStripButton_Scale
            // 
            this.toolStripButton_Scale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Scale.Enabled = false;
            this.toolStripButton_Scale.Name = "toolStripButton_Scale";
            this.toolStripButton_Scale.Text = "Scale to full size";
            this.toolStripButton_Scale.Click += new System.EventHandler(this.toolStripButton_Scale_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "CSV Editor";
            this.toolStripButton1.Click += new System.EventHandler(this.CSVEditor_toolStripButton_Click);
            // 
            // toolStripMainButton_Help
            // 
            this.toolStripMainButton_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMainButton_Help.Name = "toolStripMainButton_Help";
            this.toolStripMainButton_Help.Text = "Help";
            this.toolStripMainButton_Help.Click += new System.EventHandler(this.toolStripMainButton_Help_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripMainLabel_Message,
            this.ProgressBar,
            this.statusStripMainLabel_Percentage,
            this.placeholder1,
            this.statusStripMainLabel_Traces,
            this.statusStripMainLabe_Traces_Fore,
            this.statusStripMainLabel_Traces_Back,
            this.placeholder2,
            this.statusStripMainLabel_Limits,
            this.statusStripMainLabel_Limits_Limit1,
            this.statusStripMainLabel_Limits_Limit2});
            this.statusStripMain.Location = new System.Drawing.Point(0, 678);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1000, 22);
            this.statusStripMain.TabIndex = 3;
            // 
            // statusStripMainLabel_Message
            // 
            this.statusStripMainLabel_Message.Name = "statusStripMainLabel_Message";
            this.statusStripMainLabel_Message.Text = "Ready";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Visible = false;
            // 
            // statusStripMainLabel_Percentage
            // 
            this.statusStripMainLabel_Percentage.Name = "statusStripMainLabel_Percentage";
            this.statusStripMainLabel_Percentage.Text = "";
            this.statusStripMainLabel_Percentage.Visible = false;
            // 
            // placeholder1
            // 
            this.placeholder1.Name = "placeholder1";
            this.placeholder1.Spring = true;
            this.placeholder1.Text = "";
            // 
            // statusStripMainLabel_Traces
            // 
            this.statusStripMainLabel_Traces.Name = "statusStripMainLabel_Traces";
            this.statusStripMainLabel_Traces.Text = "Traces";
            this.statusStripMainLabel_Traces.Visible = false;
            // 
            // statusStripMainLabe_Traces_Fore
            // 
            this.statusStripMainLabe_Traces_Fore.Name = "statusStripMainLabe_Traces_Fore";
            this.statusStripMainLabe_Traces_Fore.Text = "";
            this.statusStripMainLabe_Traces_Fore.Visible = false;
            // 
            // statusStripMainLabel_Traces_Back
            // 
            this.statusStripMainLabel_Traces_Back.Name = "statusStripMainLabel_Traces_Back";
            this.statusStripMainLabel_Traces_Back.Text = "";
            this.statusStripMainLabel_Traces_Back.Visible = false;
            // 
            // placeholder2
            // 
            this.placeholder2.Name = "placeholder2";
            this.placeholder2.Size = new System.Drawing.Size(20, 17);
            this.placeholder2.Text = "";
            // 
            // statusStripMainLabel_Limits
            // 
            this.statusStripMainLabel_Limits.Name = "statusStripMainLabel_Limits";
            this.statusStripMainLabel_Limits.Text = "Limits";
            this.statusStripMainLabel_Limits.Visible = false;
            // 
            // statusStripMainLabel_Limits_Limit1
            // 
            this.statusStripMainLabel_Limits_Limit1.Name = "statusStripMainLabel_Limits_Limit1";
            this.statusStripMainLabel_Limits_Limit1.Text = "";
            this.statusStripMainLabel_Limits_Limit1.Visible = false;
            // 
            // statusStripMainLabel_Limits_Limit2
            // 
            this.statusStripMainLabel_Limits_Limit2.Name = "statusStripMainLabel_Limits_Limit2";
            this.statusStripMainLabel_Limits_Limit2.Text = "";
            this.statusStripMainLabel_Limits_Limit2.Visible = false;
            // 
            // splitContainerHorz
            // 
            this.splitContainerHorz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHorz.Location = new System.Drawing.Point(0, 49);
            this.splitContainerHorz.Name = "splitContainerHorz";
            this.splitContainerHorz.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerHorz.Panel1
            // 
            this.splitContainerHorz.Panel1.Controls.Add(this.zedPlotter);
            // 
            // splitContainerHorz.Panel2
            // 
            this.splitContainerHorz.Panel2.Controls.Add(this.splitContainerVertLower);
            this.splitContainerHorz.Size = new System.Drawing.Size(1000, 629);
            this.splitContainerHorz.SplitterDistance = 400;
            this.splitContainerHorz.TabIndex = 2;
            // 
            // zedPlotter
            // 
            this.zedPlotter.ContextMenuStrip = this.contextMenuPlotter;
            this.zedPlotter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedPlotter.Location = new System.Drawing.Point(0, 0);
            this.zedPlotter.Name = "zedPlotter";
            this.zedPlotter.PanButtons = System.Windows.Forms.MouseButtons.Middle;
            this.zedPlotter.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zedPlotter.ScrollGrace = 0D;
            this.zedPlotter.ScrollMaxX = 0D;
            this.zedPlotter.ScrollMaxY = 0D;
            this.zedPlotter.ScrollMaxY2 = 0D;
            this.zedPlotter.ScrollMinX = 0D;
            this.zedPlotter.ScrollMinY = 0D;
            this.zedPlotter.ScrollMinY2 = 0D;
            this.zedPlotter.Size = new System.Drawing.Size(1000, 400);
            this.zedPlotter.TabIndex = 0;
            this.zedPlotter.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedPlotter_ZoomEvent);
            this.zedPlotter.DoubleClick += new System.EventHandler(this.zedPlotter_DoubleClick);
            this.zedPlotter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.zedPlotter_KeyDown);
            this.zedPlotter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.zedPlotter_KeyUp);
            // 
            // contextMenuPlotter
            // 
            this.contextMenuPlotter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllToolStripMenuItem,
            this.peakSearchToolStripMenuItem,
            this.addMarkerToolStripMenuItem,
            this.addPeakToolStripMenuItem,
            this.saveAsPictureToolStripMenuItem});
            this.contextMenuPlotter.Name = "contextMenuPlotter";
            this.contextMenuPlotter.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPlotter_Opening);
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            this.showAllToolStripMenuItem.Text = "Zoom full";
            this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
            // 
            // peakSearchToolStripMenuItem
            // 
            this.peakSearchToolStripMenuItem.Name = "peakSearchToolStripMenuItem";
            this.peakSearchToolStripMenuItem.Text = "Peak Search";
            this.peakSearchToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Peak_Search_Click);
            // 
            // addMarkerToolStripMenuItem
            // 
            this.addMarkerToolStripMenuItem.Name = "addMarkerToolStripMenuItem";
            this.addMarkerToolStripMenuItem.Text = "Add Marker";
            this.addMarkerToolStripMenuItem.Click += new System.EventHandler(this.addMarkerToolStripMenuItem_Click);
            // 
            // addPeakToolStripMenuItem
            // 
            this.addPeakToolStripMenuItem.Name = "addPeakToolStripMenuItem";
            this.addPeakToolStripMenuItem.Text = "Add Peak";
            this.addPeakToolStripMenuItem.Click += new System.EventHandler(this.addPeakToolStripMenuItem_Click);
            // 
            // saveAsPictureToolStripMenuItem
            // 
            this.saveAsPictureToolStripMenuItem.Name = "saveAsPictureToolStripMenuItem";
            this.saveAsPictureToolStripMenuItem.Text = "Save as Picture";
            this.saveAsPictureToolStripMenuItem.Click += new System.EventHandler(this.saveAsPictureToolStripMenuItem_Click);
            // 
            // splitContainerVertLower
            // 
            this.splitContainerVertLower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVertLower.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVertLower.Name = "splitContainerVertLower";
            // 
            // splitContainerVertLower.Panel1
            // 
            this.splitContainerVertLower.Panel1.Controls.Add(this.dataGridViewPeaks);
            this.splitContainerVertLower.Panel1.Controls.Add(this.PeaktoolStrip);
            this.splitContainerVertLower.Panel1.Enabled = false;
            // 
            // splitContainerVertLower.Panel2
            // 
            this.splitContainerVertLower.Panel2.Controls.Add(this.dataGridViewMarker);
            this.splitContainerVertLower.Panel2.Controls.Add(this.MarkertoolStrip);
            this.splitContainerVertLower.Panel2.Enabled = false;
            this.splitContainerVertLower.Size = new System.Drawing.Size(1000, 225);
            this.splitContainerVertLower.SplitterDistance = 496;
            this.splitContainerVertLower.TabIndex = 0;
            // 
            // PeaktoolStrip
            // 
            this.PeaktoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPeaksLabel_Peaks,
            this.toolStripSeparator8,
            this.toolStripPeaksLabel_PeakWidth,
            this.toolStripPeaksTextBox_PeakWidth,
            this.toolStripPeaksLabel_PeakNumber,
            this.toolStripPeaksTextBox_PeakNumber,
            this.toolStripPeaksButton_PeakDetect,
            this.toolStripSeparator9,
            this.toolStripPeaksButton_PeakAddManual,
            this.toolStripSeparator13,
            this.toolStripPeakSplitButton_Demod});
            this.PeaktoolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.PeaktoolStrip.Location = new System.Drawing.Point(0, 0);
            this.PeaktoolStrip.Name = "PeaktoolStrip";
            this.PeaktoolStrip.Size = new System.Drawing.Size(496, 25);
            this.PeaktoolStrip.TabIndex = 0;
            // 
            // toolStripPeakSplitButton_Demod_Duration
            // 
            this.toolStripPeakSplitButton_Demod_Duration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPeakSplitButton_Demod_Duration_1s,
            this.toolStripPeakSplitButton_Demod_Duration_2s,
            this.toolStripPeakSplitButton_Demod_Duration_3s,
            this.toolStripPeakSplitButton_Demod_Duration_5s,
            this.toolStripPeakSplitButton_Demod_Duration_7s,
            this.toolStripPeakSplitButton_Demod_Duration_10s});
            this.toolStripPeakSplitButton_Demod_Duration.Name = "toolStripPeakSplitButton_Demod_Duration";
            this.toolStripPeakSplitButton_Demod_Duration.Text = "Duration";
            // 
            // toolStripPeakSplitButton_Demod_Duration_1s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_1s.Name = "toolStripPeakSplitButton_Demod_Duration_1s";
            this.toolStripPeakSplitButton_Demod_Duration_1s.Text = "1 s";
            this.toolStripPeakSplitButton_Demod_Duration_1s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_1s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Duration_2s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_2s.Name = "toolStripPeakSplitButton_Demod_Duration_2s";
            this.toolStripPeakSplitButton_Demod_Duration_2s.Text = "2 s";
            this.toolStripPeakSplitButton_Demod_Duration_2s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_2s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Duration_3s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_3s.Name = "toolStripPeakSplitButton_Demod_Duration_3s";
            this.toolStripPeakSplitButton_Demod_Duration_3s.Text = "3 s";
            this.toolStripPeakSplitButton_Demod_Duration_3s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_3s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Duration_5s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_5s.Name = "toolStripPeakSplitButton_Demod_Duration_5s";
            this.toolStripPeakSplitButton_Demod_Duration_5s.Text = "5 s";
            this.toolStripPeakSplitButton_Demod_Duration_5s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_5s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Duration_7s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_7s.Name = "toolStripPeakSplitButton_Demod_Duration_7s";
            this.toolStripPeakSplitButton_Demod_Duration_7s.Text = "7 s";
            this.toolStripPeakSplitButton_Demod_Duration_7s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_7s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Duration_10s
            // 
            this.toolStripPeakSplitButton_Demod_Duration_10s.Name = "toolStripPeakSplitButton_Demod_Duration_10s";
            this.toolStripPeakSplitButton_Demod_Duration_10s.Text = "10 s";
            this.toolStripPeakSplitButton_Demod_Duration_10s.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Duration_10s_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume
            // 
            this.toolStripPeakSplitButton_Demod_Volume.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPeakSplitButton_Demod_Volume_10,
            this.toolStripPeakSplitButton_Demod_Volume_20,
            this.toolStripPeakSplitButton_Demod_Volume_30,
            this.toolStripPeakSplitButton_Demod_Volume_40,
            this.toolStripPeakSplitButton_Demod_Volume_50,
            this.toolStripPeakSplitButton_Demod_Volume_60,
            this.toolStripPeakSplitButton_Demod_Volume_70,
            this.toolStripPeakSplitButton_Demod_Volume_80,
            this.toolStripPeakSplitButton_Demod_Volume_90,
            this.toolStripPeakSplitButton_Demod_Volume_100});
            this.toolStripPeakSplitButton_Demod_Volume.Name = "toolStripPeakSplitButton_Demod_Volume";
            this.toolStripPeakSplitButton_Demod_Volume.Text = "Volume";
            // 
            // toolStripPeakSplitButton_Demod_Volume_10
            // 
            this.toolStripPeakSplitButton_Demod_Volume_10.Name = "toolStripPeakSplitButton_Demod_Volume_10";
            this.toolStripPeakSplitButton_Demod_Volume_10.Text = "10 %";
            this.toolStripPeakSplitButton_Demod_Volume_10.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_10_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_20
            // 
            this.toolStripPeakSplitButton_Demod_Volume_20.Name = "toolStripPeakSplitButton_Demod_Volume_20";
            this.toolStripPeakSplitButton_Demod_Volume_20.Text = "20 %";
            this.toolStripPeakSplitButton_Demod_Volume_20.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_20_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_30
            // 
            this.toolStripPeakSplitButton_Demod_Volume_30.Name = "toolStripPeakSplitButton_Demod_Volume_30";
            this.toolStripPeakSplitButton_Demod_Volume_30.Text = "30 %";
            this.toolStripPeakSplitButton_Demod_Volume_30.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_30_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_40
            // 
            this.toolStripPeakSplitButton_Demod_Volume_40.Name = "toolStripPeakSplitButton_Demod_Volume_40";
            this.toolStripPeakSplitButton_Demod_Volume_40.Text = "40 %";
            this.toolStripPeakSplitButton_Demod_Volume_40.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_40_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_50
            // 
            this.toolStripPeakSplitButton_Demod_Volume_50.Name = "toolStripPeakSplitButton_Demod_Volume_50";
            this.toolStripPeakSplitButton_Demod_Volume_50.Text = "50 %";
            this.toolStripPeakSplitButton_Demod_Volume_50.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_50_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_60
            // 
            this.toolStripPeakSplitButton_Demod_Volume_60.Name = "toolStripPeakSplitButton_Demod_Volume_60";
            this.toolStripPeakSplitButton_Demod_Volume_60.Text = "60 %";
            this.toolStripPeakSplitButton_Demod_Volume_60.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_60_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_70
            // 
            this.toolStripPeakSplitButton_Demod_Volume_70.Name = "toolStripPeakSplitButton_Demod_Volume_70";
            this.toolStripPeakSplitButton_Demod_Volume_70.Text = "70 %";
            this.toolStripPeakSplitButton_Demod_Volume_70.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_70_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_80
            // 
            this.toolStripPeakSplitButton_Demod_Volume_80.Name = "toolStripPeakSplitButton_Demod_Volume_80";
            this.toolStripPeakSplitButton_Demod_Volume_80.Text = "80 %";
            this.toolStripPeakSplitButton_Demod_Volume_80.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_80_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_90
            // 
            this.toolStripPeakSplitButton_Demod_Volume_90.Name = "toolStripPeakSplitButton_Demod_Volume_90";
            this.toolStripPeakSplitButton_Demod_Volume_90.Text = "90 %";
            this.toolStripPeakSplitButton_Demod_Volume_90.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_90_Click);
            // 
            // toolStripPeakSplitButton_Demod_Volume_100
            // 
            this.toolStripPeakSplitButton_Demod_Volume_100.Name = "toolStripPeakSplitButton_Demod_Volume_100";
            this.toolStripPeakSplitButton_Demod_Volume_100.Text = "100 %";
            this.toolStripPeakSplitButton_Demod_Volume_100.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Volume_100_Click);
            // 
            // toolStripPeaksLabel_Peaks
            // 
            this.toolStripPeaksLabel_Peaks.Name = "toolStripPeaksLabel_Peaks";
            this.toolStripPeaksLabel_Peaks.Text = "Peaks";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripPeaksLabel_PeakWidth
            // 
            this.toolStripPeaksLabel_PeakWidth.Name = "toolStripPeaksLabel_PeakWidth";
            this.toolStripPeaksLabel_PeakWidth.Text = "Width:";
            // 
            // toolStripPeaksTextBox_PeakWidth
            // 
            this.toolStripPeaksTextBox_PeakWidth.Name = "toolStripPeaksTextBox_PeakWidth";
            this.toolStripPeaksTextBox_PeakWidth.Size = new System.Drawing.Size(40, 25);
            this.toolStripPeaksTextBox_PeakWidth.Text = "35";
            // 
            // toolStripPeaksLabel_PeakNumber
            // 
            this.toolStripPeaksLabel_PeakNumber.Name = "toolStripPeaksLabel_PeakNumber";
            this.toolStripPeaksLabel_PeakNumber.Text = "Peaks:";
            // 
            // toolStripPeaksTextBox_PeakNumber
            // 
            this.toolStripPeaksTextBox_PeakNumber.Name = "toolStripPeaksTextBox_PeakNumber";
            this.toolStripPeaksTextBox_PeakNumber.Size = new System.Drawing.Size(40, 25);
            this.toolStripPeaksTextBox_PeakNumber.Text = "10";
            // 
            // toolStripPeaksButton_PeakDetect
            // 
            this.toolStripPeaksButton_PeakDetect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripPeaksButton_PeakDetect.Name = "toolStripPeaksButton_PeakDetect";
            this.toolStripPeaksButton_PeakDetect.Text = "Peak detection";
            this.toolStripPeaksButton_PeakDetect.Click += new System.EventHandler(this.PeakDetect_toolStripButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripPeaksButton_PeakAddManual
            // 
            this.toolStripPeaksButton_PeakAddManual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripPeaksButton_PeakAddManual.Name = "toolStripPeaksButton_PeakAddManual";
            this.toolStripPeaksButton_PeakAddManual.Text = "Add Peak";
            this.toolStripPeaksButton_PeakAddManual.Click += new System.EventHandler(this.AddPeakManual_toolStripButton_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolStripPeakSplitButton_Demod
            // 
            this.toolStripPeakSplitButton_Demod.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPeakSplitButton_Demod_Type,
            this.toolStripPeakSplitButton_Demod_Duration,
            this.toolStripPeakSplitButton_Demod_Volume});
            this.toolStripPeakSplitButton_Demod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripPeakSplitButton_Demod.Name = "toolStripPeakSplitButton_Demod";
            this.toolStripPeakSplitButton_Demod.Text = "Off";
            this.toolStripPeakSplitButton_Demod.ButtonClick += new System.EventHandler(this.toolStripPeakSplitButton_Demod_ButtonClick);
            // 
            // toolStripPeakSplitButton_Demod_Type
            // 
            this.toolStripPeakSplitButton_Demod_Type.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPeakSplitButton_Demod_Type_FM,
            this.toolStripPeakSplitButton_Demod_Type_AM});
            this.toolStripPeakSplitButton_Demod_Type.Name = "toolStripPeakSplitButton_Demod_Type";
            this.toolStripPeakSplitButton_Demod_Type.Text = "Type";
            // 
            // toolStripPeakSplitButton_Demod_Type_FM
            // 
            this.toolStripPeakSplitButton_Demod_Type_FM.Name = "toolStripPeakSplitButton_Demod_Type_FM";
            this.toolStripPeakSplitButton_Demod_Type_FM.Text = "FM";
            this.toolStripPeakSplitButton_Demod_Type_FM.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Type_FM_Click);
            // 
            // toolStripPeakSplitButton_Demod_Type_AM
            // 
            this.toolStripPeakSplitButton_Demod_Type_AM.Name = "toolStripPeakSplitButton_Demod_Type_AM";
            this.toolStripPeakSplitButton_Demod_Type_AM.Text = "AM";
            this.toolStripPeakSplitButton_Demod_Type_AM.Click += new System.EventHandler(this.toolStripPeakSplitButton_Demod_Type_AM_Click);
            // 
            // dataGridViewPeaks
            // 
            this.dataGridViewPeaks.AllowUserToAddRows = false;
            this.dataGridViewPeaks.AutoGenerateColumns = false;
            this.dataGridViewPeaks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPeaks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridviewPeaks_column_Source,
            this.dataGridviewPeaks_column_Freqeuncy,
            this.dataGridviewPeaks_column_Level,
            this.dataGridviewPeaks_column_LevelF,
            this.dataGridviewPeaks_column_DeltaLimit,
            this.dataGridviewPeaks_column_Comment,
            this.dataGridviewPeaks_column_FinalMeasure});
            this.dataGridViewPeaks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPeaks.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewPeaks.Name = "dataGridViewPeaks";
            this.dataGridViewPeaks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPeaks.Size = new System.Drawing.Size(496, 175);
            this.dataGridViewPeaks.TabIndex = 1;
            this.dataGridViewPeaks.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPeaks_CellContentClick);
            // 
            // dataGridviewPeaks_column_Source
            // 
            this.dataGridviewPeaks_column_Source.DataPropertyName = "Source";
            this.dataGridviewPeaks_column_Source.HeaderText = "Source";
            this.dataGridviewPeaks_column_Source.Name = "dataGridviewPeaks_column_Source";
            this.dataGridviewPeaks_column_Source.ReadOnly = true;
            this.dataGridviewPeaks_column_Source.Width = 80;
            // 
            // dataGridviewPeaks_column_Freqeuncy
            // 
            this.dataGridviewPeaks_column_Freqeuncy.DataPropertyName = "Frequency";
            this.dataGridviewPeaks_column_Freqeuncy.HeaderText = "Frequency";
            this.dataGridviewPeaks_column_Freqeuncy.Name = "dataGridviewPeaks_column_Freqeuncy";
            this.dataGridviewPeaks_column_Freqeuncy.ReadOnly = true;
            this.dataGridviewPeaks_column_Freqeuncy.Width = 100;
            // 
            // dataGridviewPeaks_column_Level
            // 
            this.dataGridviewPeaks_column_Level.DataPropertyName = "Level";
            this.dataGridviewPeaks_column_Level.HeaderText = "Level";
            this.dataGridviewPeaks_column_Level.Name = "dataGridviewPeaks_column_Level";
            this.dataGridviewPeaks_column_Level.ReadOnly = true;
            this.dataGridviewPeaks_column_Level.Width = 80;
            // 
            // dataGridviewPeaks_column_LevelF
            // 
            this.dataGridviewPeaks_column_LevelF.DataPropertyName = "LevelF";
            this.dataGridviewPeaks_column_LevelF.HeaderText = "Final level";
            this.dataGridviewPeaks_column_LevelF.Name = "dataGridviewPeaks_column_LevelF";
            this.dataGridviewPeaks_column_LevelF.ReadOnly = true;
            this.dataGridviewPeaks_column_LevelF.Width = 80;
            // 
            // dataGridviewPeaks_column_DeltaLimit
            // 
            this.dataGridviewPeaks_column_DeltaLimit.DataPropertyName = "DeltaLimit";
            this.dataGridviewPeaks_column_DeltaLimit.HeaderText = "Delta limit";
            this.dataGridviewPeaks_column_DeltaLimit.Name = "dataGridviewPeaks_column_DeltaLimit";
            this.dataGridviewPeaks_column_DeltaLimit.ReadOnly = true;
            this.dataGridviewPeaks_column_DeltaLimit.Width = 80;
            // 
            // dataGridviewPeaks_column_Comment
            // 
            this.dataGridviewPeaks_column_Comment.DataPropertyName = "Comment";
            this.dataGridviewPeaks_column_Comment.HeaderText = "Comment";
            this.dataGridviewPeaks_column_Comment.Name = "dataGridviewPeaks_column_Comment";
            this.dataGridviewPeaks_column_Comment.Width = 150;
            // 
            // dataGridviewPeaks_column_FinalMeasure
            // 
            this.dataGridviewPeaks_column_FinalMeasure.DataPropertyName = "FinalMeasure";
            this.dataGridviewPeaks_column_FinalMeasure.HeaderText = "Final";
            this.dataGridviewPeaks_column_FinalMeasure.Name = "dataGridviewPeaks_column_FinalMeasure";
            this.dataGridviewPeaks_column_FinalMeasure.ReadOnly = true;
            this.dataGridviewPeaks_column_FinalMeasure.Width = 60;
            // 
            // contextMenuStrip_Peaks
            // 
            this.contextMenuStrip_Peaks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_PeaksContext_Add,
            this.toolStripMenuItem_PeaksContext_Search,
            this.toolStripMenuItem_PeaksContext_ToMarkerlist,
            this.toolStripMenuItem_PeaksContext_Remove,
            this.toolStripMenuItem_PeaksContext_Clear,
            this.copyToolStripMenuItem});
            this.contextMenuStrip_Peaks.Name = "contextMenuStrip_Peaks";
            this.contextMenuStrip_Peaks.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Peaks_Opening);
            // 
            // toolStripMenuItem_PeaksContext_Add
            // 
            this.toolStripMenuItem_PeaksContext_Add.Name = "toolStripMenuItem_PeaksContext_Add";
            this.toolStripMenuItem_PeaksContext_Add.Text = "Add a new Peak";
            this.toolStripMenuItem_PeaksContext_Add.Click += new System.EventHandler(this.toolStripMenuItem_PeaksContext_Add_Click);
            // 
            // toolStripMenuItem_PeaksContext_Search
            // 
            this.toolStripMenuItem_PeaksContext_Search.Name = "toolStripMenuItem_PeaksContext_Search";
            this.toolStripMenuItem_PeaksContext_Search.Text = "Peaksearch";
            this.toolStripMenuItem_PeaksContext_Search.Click += new System.EventHandler(this.toolStripMenuItem_PeaksContext_Search_Click);
            // 
            // toolStripMenuItem_PeaksContext_ToMarkerlist
            // 
            this.toolStripMenuItem_PeaksContext_ToMarkerlist.Name = "toolStripMenuItem_PeaksContext_ToMarkerlist";
            this.toolStripMenuItem_PeaksContext_ToMarkerlist.Text = "Add to Markerlist";
            this.toolStripMenuItem_PeaksContext_ToMarkerlist.Click += new System.EventHandler(this.toolStripMenuItem_PeaksContext_ToMarkerlist_Click);
            // 
            // toolStripMenuItem_PeaksContext_Remove
            // 
            this.toolStripMenuItem_PeaksContext_Remove.Name = "toolStripMenuItem_PeaksContext_Remove";
            this.toolStripMenuItem_PeaksContext_Remove.Text = "Remove Peak";
            this.toolStripMenuItem_PeaksContext_Remove.Click += new System.EventHandler(this.toolStripMenuItem_PeaksContext_Remove_Click);
            // 
            // toolStripMenuItem_PeaksContext_Clear
            // 
            this.toolStripMenuItem_PeaksContext_Clear.Name = "toolStripMenuItem_PeaksContext_Clear";
            this.toolStripMenuItem_PeaksContext_Clear.Text = "Remove all Peaks";
            this.toolStripMenuItem_PeaksContext_Clear.Click += new System.EventHandler(this.toolStripMenuItem_PeaksContext_Clear_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyPeaks_Click);
            // 
            // MarkertoolStrip
            // 
            this.MarkertoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMarkersLabel_Markers,
            this.toolStripSeparator14,
            this.toolStripMarkersButton_MarkerAdd,
            this.toolStripMarkersButton_MarkerToHighest,
            this.toolStripMarkersButton_MarkerToNext});
            this.MarkertoolStrip.Location = new System.Drawing.Point(0, 0);
            this.MarkertoolStrip.Name = "MarkertoolStrip";
            this.MarkertoolStrip.Size = new System.Drawing.Size(500, 25);
            this.MarkertoolStrip.TabIndex = 0;
            // 
            // toolStripMarkersLabel_Markers
            // 
            this.toolStripMarkersLabel_Markers.Name = "toolStripMarkersLabel_Markers";
            this.toolStripMarkersLabel_Markers.Text = "Markers";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripMarkersButton_MarkerAdd
            // 
            this.toolStripMarkersButton_MarkerAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMarkersButton_MarkerAdd.Name = "toolStripMarkersButton_MarkerAdd";
            this.toolStripMarkersButton_MarkerAdd.Text = "Add";
            this.toolStripMarkersButton_MarkerAdd.Click += new System.EventHandler(this.MarkerAdd_toolStripButton_Click);
            // 
            // toolStripMarkersButton_MarkerToHighest
            // 
            this.toolStripMarkersButton_MarkerToHighest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMarkersButton_MarkerToHighest.Name = "toolStripMarkersButton_MarkerToHighest";
            this.toolStripMarkersButton_MarkerToHighest.Text = "To Highest";
            this.toolStripMarkersButton_MarkerToHighest.Click += new System.EventHandler(this.MarkerToHighest_toolStripButton_Click);
            // 
            // toolStripMarkersButton_MarkerToNext
            // 
            this.toolStripMarkersButton_MarkerToNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMarkersButton_MarkerToNext.Name = "toolStripMarkersButton_MarkerToNext";
            this.toolStripMarkersButton_MarkerToNext.Text = "To Next";
            this.toolStripMarkersButton_MarkerToNext.Click += new System.EventHandler(this.MarkerToNext_toolStripButton_Click);
            // 
            // dataGridViewMarker
            // 
            this.dataGridViewMarker.AllowUserToAddRows = false;
            this.dataGridViewMarker.AutoGenerateColumns = false;
            this.dataGridViewMarker.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMarker.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridviewMarker_column_Index,
            this.dataGridviewMarker_column_Frequency,
            this.dataGridviewMarker_column_Level,
            this.dataGridviewMarker_column_DeltaLimit,
            this.dataGridviewMarker_column_DeltaRef,
            this.dataGridviewMarker_column_IsRef,
            this.dataGridviewMarker_column_Comment});
            this.dataGridViewMarker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMarker.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewMarker.Name = "dataGridViewMarker";
            this.dataGridViewMarker.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMarker.Size = new System.Drawing.Size(496, 175);
            this.dataGridViewMarker.TabIndex = 1;
            this.dataGridViewMarker.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMarker_CellContentClick);
            // 
            // dataGridviewMarker_column_Index
            // 
            this.dataGridviewMarker_column_Index.DataPropertyName = "Index";
            this.dataGridviewMarker_column_Index.HeaderText = "Index";
            this.dataGridviewMarker_column_Index.Name = "dataGridviewMarker_column_Index";
            this.dataGridviewMarker_column_Index.ReadOnly = true;
            this.dataGridviewMarker_column_Index.Width = 50;
            // 
            // dataGridviewMarker_column_Frequency
            // 
            this.dataGridviewMarker_column_Frequency.DataPropertyName = "Frequency";
            this.dataGridviewMarker_column_Frequency.HeaderText = "Frequency";
            this.dataGridviewMarker_column_Frequency.Name = "dataGridviewMarker_column_Frequency";
            this.dataGridviewMarker_column_Frequency.Width = 100;
            // 
            // dataGridviewMarker_column_Level
            // 
            this.dataGridviewMarker_column_Level.DataPropertyName = "Level";
            this.dataGridviewMarker_column_Level.HeaderText = "Level";
            this.dataGridviewMarker_column_Level.Name = "dataGridviewMarker_column_Level";
            this.dataGridviewMarker_column_Level.ReadOnly = true;
            this.dataGridviewMarker_column_Level.Width = 80;
            // 
            // dataGridviewMarker_column_DeltaLimit
            // 
            this.dataGridviewMarker_column_DeltaLimit.DataPropertyName = "DeltaLimit";
            this.dataGridviewMarker_column_DeltaLimit.HeaderText = "Delta limit";
            this.dataGridviewMarker_column_DeltaLimit.Name = "dataGridviewMarker_column_DeltaLimit";
            this.dataGridviewMarker_column_DeltaLimit.ReadOnly = true;
            this.dataGridviewMarker_column_DeltaLimit.Width = 80;
            // 
            // dataGridviewMarker_column_DeltaRef
            // 
            this.dataGridviewMarker_column_DeltaRef.DataPropertyName = "DeltaRef";
            this.dataGridviewMarker_column_DeltaRef.HeaderText = "Delta ref.";
            this.dataGridviewMarker_column_DeltaRef.Name = "dataGridviewMarker_column_DeltaRef";
            this.dataGridviewMarker_column_DeltaRef.ReadOnly = true;
            this.dataGridviewMarker_column_DeltaRef.Width = 80;
            // 
            // dataGridviewMarker_column_IsRef
            // 
            this.dataGridviewMarker_column_IsRef.DataPropertyName = "IsRef";
            this.dataGridviewMarker_column_IsRef.HeaderText = "Ref.";
            this.dataGridviewMarker_column_IsRef.Name = "dataGridviewMarker_column_IsRef";
            this.dataGridviewMarker_column_IsRef.ReadOnly = true;
            this.dataGridviewMarker_column_IsRef.Width = 50;
            // 
            // dataGridviewMarker_column_Comment
            // 
            this.dataGridviewMarker_column_Comment.DataPropertyName = "Comment";
            this.dataGridviewMarker_column_Comment.HeaderText = "Comment";
            this.dataGridviewMarker_column_Comment.Name = "dataGridviewMarker_column_Comment";
            this.dataGridviewMarker_column_Comment.Width = 150;
            // 
            // contextMenuStrip_Marker
            // 
            this.contextMenuStrip_Marker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_MarkerContext_Add,
            this.toolStripMenuItem_MarkerContext_ToHighest,
            this.toolStripMenuItem_MarkerContext_ToNext,
            this.toolStripMenuItem_MarkerContext_AddToPeaks,
            this.toolStripMenuItem_MarkerContext_Remove,
            this.toolStripMenuItem_MarkerContext_Clear,
            this.toolStripMenuItem_MarkerContext_SetRef,
            this.copyToolStripMenuItem1});
            this.contextMenuStrip_Marker.Name = "contextMenuStrip_Marker";
            // 
            // toolStripMenuItem_MarkerContext_Add
            // 
            this.toolStripMenuItem_MarkerContext_Add.Name = "toolStripMenuItem_MarkerContext_Add";
            this.toolStripMenuItem_MarkerContext_Add.Text = "Add a new Marker";
            this.toolStripMenuItem_MarkerContext_Add.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_Add_Click);
            // 
            // toolStripMenuItem_MarkerContext_ToHighest
            // 
            this.toolStripMenuItem_MarkerContext_ToHighest.Name = "toolStripMenuItem_MarkerContext_ToHighest";
            this.toolStripMenuItem_MarkerContext_ToHighest.Text = "Marker to highest Peak";
            this.toolStripMenuItem_MarkerContext_ToHighest.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_ToHighest_Click);
            // 
            // toolStripMenuItem_MarkerContext_ToNext
            // 
            this.toolStripMenuItem_MarkerContext_ToNext.Name = "toolStripMenuItem_MarkerContext_ToNext";
            this.toolStripMenuItem_MarkerContext_ToNext.Text = "Marker to next Peak";
            this.toolStripMenuItem_MarkerContext_ToNext.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_ToNext_Click);
            // 
            // toolStripMenuItem_MarkerContext_AddToPeaks
            // 
            this.toolStripMenuItem_MarkerContext_AddToPeaks.Name = "toolStripMenuItem_MarkerContext_AddToPeaks";
            this.toolStripMenuItem_MarkerContext_AddToPeaks.Text = "Add to Peaklist";
            this.toolStripMenuItem_MarkerContext_AddToPeaks.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_AddToPeaks_Click);
            // 
            // toolStripMenuItem_MarkerContext_Remove
            // 
            this.toolStripMenuItem_MarkerContext_Remove.Name = "toolStripMenuItem_MarkerContext_Remove";
            this.toolStripMenuItem_MarkerContext_Remove.Text = "Remove Marker";
            this.toolStripMenuItem_MarkerContext_Remove.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_Remove_Click);
            // 
            // toolStripMenuItem_MarkerContext_Clear
            // 
            this.toolStripMenuItem_MarkerContext_Clear.Name = "toolStripMenuItem_MarkerContext_Clear";
            this.toolStripMenuItem_MarkerContext_Clear.Text = "Remove all Markers";
            this.toolStripMenuItem_MarkerContext_Clear.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_Clear_Click);
            // 
            // toolStripMenuItem_MarkerContext_SetRef
            // 
            this.toolStripMenuItem_MarkerContext_SetRef.Name = "toolStripMenuItem_MarkerContext_SetRef";
            this.toolStripMenuItem_MarkerContext_SetRef.Text = "Set Marker as reference";
            this.toolStripMenuItem_MarkerContext_SetRef.Click += new System.EventHandler(this.setRefToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem_MarkerContext_Copy_Click);
            // 
            // LowerMainpanel
            // 
            this.LowerMainpanel.Name = "LowerMainpanel";
            // 
            // pictureBox
            // 
            this.pictureBox.Name = "pictureBox";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.Name = "toolStripContainer2";
            // 
            // toolStripContainer3
            // 
            this.toolStripContainer3.Name = "toolStripContainer3";
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.splitContainerHorz);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.MaintoolStrip);
            this.Controls.Add(this.MainmenuStrip);
            this.MainMenuStrip = this.MainmenuStrip;
            this.Name = "MainForm";
            this.Text = "HM PreCom EMC";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing_ReleaseScaleAndDevice);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.contextMenuStrip_Marker.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarker)).EndInit();
            this.MarkertoolStrip.ResumeLayout(false);
            this.MarkertoolStrip.PerformLayout();
            this.contextMenuStrip_Peaks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPeaks)).EndInit();
            this.PeaktoolStrip.ResumeLayout(false);
            this.PeaktoolStrip.PerformLayout();
            this.splitContainerVertLower.Panel1.ResumeLayout(false);
            this.splitContainerVertLower.Panel1.PerformLayout();
            this.splitContainerVertLower.Panel2.ResumeLayout(false);
            this.splitContainerVertLower.Panel2.PerformLayout();
            this.splitContainerVertLower.ResumeLayout(false);
            this.contextMenuPlotter.ResumeLayout(false);
            this.splitContainerHorz.Panel1.ResumeLayout(false);
            this.splitContainerHorz.Panel2.ResumeLayout(false);
            this.splitContainerHorz.ResumeLayout(false);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.MaintoolStrip.ResumeLayout(false);
            this.MaintoolStrip.PerformLayout();
            this.MainmenuStrip.ResumeLayout(false);
            this.MainmenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
