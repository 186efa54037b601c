#pragma warning disable 1591
namespace eXactScanning
{
	using System;


	public partial class MainForm : System.Windows.Forms.Form, IRegionEvaluatorView
	{

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.ChartArea chartArea2 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.ChartArea chartArea3 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.ChartArea chartArea4 = new Dundas.Charting.WinControl.ChartArea();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.grpDebug = new System.Windows.Forms.GroupBox();
			this.btnSpot = new XCtrls.BitmapButton();
			this.lblRawData = new System.Windows.Forms.Label();
			this.cbxRawData = new System.Windows.Forms.ComboBox();
			this.chkRandomize = new System.Windows.Forms.CheckBox();
			this.lblSampleData = new System.Windows.Forms.Label();
			this.cbxSampleData = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.densityChart = new Dundas.Charting.WinControl.Chart();
			this.txtScroll = new System.Windows.Forms.TextBox();
			this.grpOutput = new System.Windows.Forms.GroupBox();
			this.btnAfterScanMoveDown = new System.Windows.Forms.RadioButton();
			this.btnAfterScanOverwrite = new System.Windows.Forms.RadioButton();
			this.chkAutoExport = new System.Windows.Forms.CheckBox();
			this.btnExportPath = new XCtrls.BitmapButton();
			this.txtExportPath = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lblFormat = new System.Windows.Forms.Label();
			this.grpOutputOptions = new System.Windows.Forms.GroupBox();
			this.chkSpotDensities = new System.Windows.Forms.CheckBox();
			this.chkM1 = new System.Windows.Forms.CheckBox();
			this.chkM3 = new System.Windows.Forms.CheckBox();
			this.chkM2 = new System.Windows.Forms.CheckBox();
			this.chkM0 = new System.Windows.Forms.CheckBox();
			this.chkReflectance = new System.Windows.Forms.CheckBox();
			this.chkXYZ = new System.Windows.Forms.CheckBox();
			this.chkLab = new System.Windows.Forms.CheckBox();
			this.chkDensities = new System.Windows.Forms.CheckBox();
			this.chkConfiguration = new System.Windows.Forms.CheckBox();
			this.chkParameters = new System.Windows.Forms.CheckBox();
			this.chkDate = new System.Windows.Forms.CheckBox();
			this.btnExcel = new XCtrls.BitmapButton();
			this.cbxFormat = new System.Windows.Forms.ComboBox();
			this.zoomChart = new Dundas.Charting.WinControl.Chart();
			this.cbxLanguage = new System.Windows.Forms.ComboBox();
			this.grpSelection = new System.Windows.Forms.GroupBox();
			this.txtStripIndex = new System.Windows.Forms.Label();
			this.lblStrip = new System.Windows.Forms.Label();
			this.grpDensity = new System.Windows.Forms.GroupBox();
			this.txtDeltaSpotD = new System.Windows.Forms.Label();
			this.lblDeltaSpotD = new System.Windows.Forms.Label();
			this.txtSpotColorDensity = new System.Windows.Forms.Label();
			this.lblSpotColorDensity = new System.Windows.Forms.Label();
			this.txtDensity = new System.Windows.Forms.Label();
			this.lblDensity = new System.Windows.Forms.Label();
			this.txtDeltaD = new System.Windows.Forms.Label();
			this.lblDeltaD = new System.Windows.Forms.Label();
			this.grpLab = new System.Windows.Forms.GroupBox();
			this.txtDeltaE = new System.Windows.Forms.Label();
			this.txtH = new System.Windows.Forms.Label();
			this.lblDE = new System.Windows.Forms.Label();
			this.lblH = new System.Windows.Forms.Label();
			this.txtC = new System.Windows.Forms.Label();
			this.lblC = new System.Windows.Forms.Label();
			this.txtB = new System.Windows.Forms.Label();
			this.lblB = new System.Windows.Forms.Label();
			this.txtA = new System.Windows.Forms.Label();
			this.lblA = new System.Windows.Forms.Label();
			this.txtL = new System.Windows.Forms.Label();
			this.lblL = new System.Windows.Forms.Label();
			this.txtPatchPosition = new System.Windows.Forms.Label();
			this.labelzz = new System.Windows.Forms.Label();
			this.txtPatchIndex = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtStripLength = new System.Windows.Forms.Label();
			this.smpChart = new Dundas.Charting.WinControl.Chart();
			this.lblTotalPatches = new System.Windows.Forms.Label();
			this.stdChart = new Dundas.Charting.WinControl.Chart();
			this.stdFile = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPatchCount = new System.Windows.Forms.TextBox();
			this.exactStatus = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.connectionMethod = new System.Windows.Forms.ComboBox();
			this.bmpDataMeasure = new System.Windows.Forms.PictureBox();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.label9 = new System.Windows.Forms.Label();
			this.txtPatchWidth = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtStripCount = new System.Windows.Forms.TextBox();
			this.txtPrompt = new System.Windows.Forms.Label();
			this.btnM3 = new System.Windows.Forms.RadioButton();
			this.lblStatusDensity = new System.Windows.Forms.Label();
			this.lblIllumObs = new System.Windows.Forms.Label();
			this.lblCurrentStandard = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnM1 = new System.Windows.Forms.RadioButton();
			this.btnM2 = new System.Windows.Forms.RadioButton();
			this.btnM0 = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnDE00 = new System.Windows.Forms.RadioButton();
			this.btnDE76 = new System.Windows.Forms.RadioButton();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnDelete = new XCtrls.BitmapButton();
			this.btnStandardCreate = new XCtrls.BitmapButton();
			this.btnNext = new XCtrls.BitmapButton();
			this.btnBack = new XCtrls.BitmapButton();
			this.btnReset = new XCtrls.BitmapButton();
			this.btnPaper = new XCtrls.BitmapButton();
			this.btnCancel = new XCtrls.BitmapButton();
			this.btnStart = new XCtrls.BitmapButton();
			this.cbxDensityBase = new System.Windows.Forms.ComboBox();
			this.cbxIllumObs = new System.Windows.Forms.ComboBox();
			this.cbxStatusDensity = new System.Windows.Forms.ComboBox();
			this.groupBox3.SuspendLayout();
			this.grpDebug.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.densityChart)).BeginInit();
			this.grpOutput.SuspendLayout();
			this.grpOutputOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.zoomChart)).BeginInit();
			this.grpSelection.SuspendLayout();
			this.grpDensity.SuspendLayout();
			this.grpLab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smpChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stdChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bmpDataMeasure)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.grpDebug);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.densityChart);
			this.groupBox3.Controls.Add(this.txtScroll);
			this.groupBox3.Controls.Add(this.grpOutput);
			this.groupBox3.Controls.Add(this.zoomChart);
			this.groupBox3.Controls.Add(this.cbxLanguage);
			this.groupBox3.Controls.Add(this.grpSelection);
			this.groupBox3.Controls.Add(this.txtStripLength);
			this.groupBox3.Controls.Add(this.smpChart);
			this.groupBox3.Controls.Add(this.lblTotalPatches);
			this.groupBox3.Controls.Add(this.stdChart);
			this.groupBox3.ForeColor = System.Drawing.Color.White;
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// grpDebug
			// 
			this.grpDebug.Controls.Add(this.btnSpot);
			this.grpDebug.Controls.Add(this.lblRawData);
			this.grpDebug.Controls.Add(this.cbxRawData);
			this.grpDebug.Controls.Add(this.chkRandomize);
			this.grpDebug.Controls.Add(this.lblSampleData);
			this.grpDebug.Controls.Add(this.cbxSampleData);
			this.grpDebug.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.grpDebug, "grpDebug");
			this.grpDebug.Name = "grpDebug";
			this.grpDebug.TabStop = false;
			// 
			// btnSpot
			// 
			this.btnSpot.BackColor = System.Drawing.Color.Transparent;
			this.btnSpot.BorderColor = System.Drawing.Color.White;
			this.btnSpot.BorderColorMouseOver = System.Drawing.Color.Gold;
			resources.ApplyResources(this.btnSpot, "btnSpot");
			this.btnSpot.FocusRectangleEnabled = false;
			this.btnSpot.ForeColor = System.Drawing.Color.White;
			this.btnSpot.ImageBorderEnabled = false;
			this.btnSpot.ImageDropShadow = false;
			this.btnSpot.ImageFocused = null;
			this.btnSpot.ImageInactive = null;
			this.btnSpot.ImageMouseOver = null;
			this.btnSpot.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnSpot.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnSpot.Name = "btnSpot";
			this.btnSpot.OffsetPressedContent = false;
			this.btnSpot.StretchImage = true;
			this.btnSpot.TabStop = false;
			this.btnSpot.TextDropShadow = false;
			this.btnSpot.UseVisualStyleBackColor = false;
			this.btnSpot.Click += new System.EventHandler(this.btnSpot_Click);
			// 
			// lblRawData
			// 
			this.lblRawData.BackColor = System.Drawing.Color.Transparent;
			this.lblRawData.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblRawData, "lblRawData");
			this.lblRawData.Name = "lblRawData";
			// 
			// cbxRawData
			// 
			this.cbxRawData.BackColor = System.Drawing.Color.DimGray;
			this.cbxRawData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxRawData, "cbxRawData");
			this.cbxRawData.ForeColor = System.Drawing.Color.White;
			this.cbxRawData.FormattingEnabled = true;
			this.cbxRawData.Name = "cbxRawData";
			this.cbxRawData.TabStop = false;
			this.cbxRawData.SelectionChangeCommitted += new System.EventHandler(this.cbxRawData_SelectionChangeCommitted);
			// 
			// chkRandomize
			// 
			resources.ApplyResources(this.chkRandomize, "chkRandomize");
			this.chkRandomize.BackColor = System.Drawing.Color.Transparent;
			this.chkRandomize.Checked = true;
			this.chkRandomize.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRandomize.ForeColor = System.Drawing.Color.White;
			this.chkRandomize.Name = "chkRandomize";
			this.chkRandomize.TabStop = false;
			this.chkRandomize.UseVisualStyleBackColor = false;
			// 
			// lblSampleData
			// 
			this.lblSampleData.BackColor = System.Drawing.Color.Transparent;
			this.lblSampleData.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblSampleData, "lblSampleData");
			this.lblSampleData.Name = "lblSampleData";
			// 
			// cbxSampleData
			// 
			this.cbxSampleData.BackColor = System.Drawing.Color.DimGray;
			this.cbxSampleData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxSampleData, "cbxSampleData");
			this.cbxSampleData.ForeColor = System.Drawing.Color.White;
			this.cbxSampleData.FormattingEnabled = true;
			this.cbxSampleData.Name = "cbxSampleData";
			this.cbxSampleData.TabStop = false;
			this.cbxSampleData.SelectionChangeCommitted += new System.EventHandler(this.cbxSampleData_SelectionChangeCommitted);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// densityChart
			// 
			resources.ApplyResources(this.densityChart, "densityChart");
			this.densityChart.BackColor = System.Drawing.Color.DimGray;
			this.densityChart.BackGradientEndColor = System.Drawing.Color.Transparent;
			this.densityChart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			this.densityChart.BorderLineWidth = 2;
			this.densityChart.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
			this.densityChart.BorderSkin.FrameBorderColor = System.Drawing.Color.Transparent;
			this.densityChart.BorderSkin.PageColor = System.Drawing.Color.Transparent;
			this.densityChart.CausesValidation = false;
			chartArea1.AxisX.Interval = 10;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Tahoma", 9F);
			chartArea1.AxisX.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea1.AxisX.LabelStyle.Interval = 10;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.Interval = 10;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Interval = 10;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Style = Dundas.Charting.WinControl.TickMarkStyle.None;
			chartArea1.AxisX.MarksNextToAxis = false;
			chartArea1.AxisX.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea1.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LineWidth = 0;
			chartArea1.AxisY.MajorGrid.Enabled = false;
			chartArea1.AxisY.MajorGrid.Interval = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.AxisY.MajorTickMark.Interval = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.Margin = false;
			chartArea1.AxisY.MarksNextToAxis = false;
			chartArea1.AxisY.Maximum = 0.1;
			chartArea1.AxisY.Minimum = -0.1;
			chartArea1.AxisY.MinorGrid.Enabled = false;
			chartArea1.AxisY.MinorTickMark.Enabled = false;
			chartArea1.AxisY.TitleColor = System.Drawing.Color.White;
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea1.AxisY2.LabelStyle.Interval = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.Color.White;
			chartArea1.BorderColor = System.Drawing.Color.White;
			chartArea1.BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			chartArea1.BorderWidth = 0;
			chartArea1.CursorX.LineColor = System.Drawing.Color.Blue;
			chartArea1.CursorX.LineWidth = 3;
			chartArea1.CursorX.UserEnabled = true;
			chartArea1.InnerPlotPosition.Auto = false;
			chartArea1.InnerPlotPosition.Height = 80F;
			chartArea1.InnerPlotPosition.Width = 100F;
			chartArea1.Name = "Density";
			chartArea1.Position.Auto = false;
			chartArea1.Position.Height = 100F;
			chartArea1.Position.Width = 100F;
			this.densityChart.ChartAreas.Add(chartArea1);
			this.densityChart.ChartData = "";
			this.densityChart.Legend.AutoFitText = false;
			this.densityChart.Legend.BackColor = System.Drawing.Color.Transparent;
			this.densityChart.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.densityChart.Legend.FontColor = System.Drawing.Color.White;
			this.densityChart.Name = "densityChart";
			this.densityChart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			this.densityChart.TabStop = false;
			this.densityChart.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			this.densityChart.TitleFontColor = System.Drawing.Color.White;
			this.densityChart.CursorPositionChanging += new Dundas.Charting.WinControl.Chart.CursorEventHandler(this.chart_CursorPositionChanging);
			// 
			// txtScroll
			// 
			resources.ApplyResources(this.txtScroll, "txtScroll");
			this.txtScroll.BackColor = System.Drawing.SystemColors.WindowFrame;
			this.txtScroll.Name = "txtScroll";
			this.txtScroll.TabStop = false;
			this.txtScroll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtScroll_KeyDown);
			// 
			// grpOutput
			// 
			resources.ApplyResources(this.grpOutput, "grpOutput");
			this.grpOutput.Controls.Add(this.btnAfterScanMoveDown);
			this.grpOutput.Controls.Add(this.btnAfterScanOverwrite);
			this.grpOutput.Controls.Add(this.chkAutoExport);
			this.grpOutput.Controls.Add(this.btnExportPath);
			this.grpOutput.Controls.Add(this.txtExportPath);
			this.grpOutput.Controls.Add(this.label4);
			this.grpOutput.Controls.Add(this.lblFormat);
			this.grpOutput.Controls.Add(this.grpOutputOptions);
			this.grpOutput.Controls.Add(this.btnExcel);
			this.grpOutput.Controls.Add(this.cbxFormat);
			this.grpOutput.ForeColor = System.Drawing.Color.White;
			this.grpOutput.Name = "grpOutput";
			this.grpOutput.TabStop = false;
			// 
			// btnAfterScanMoveDown
			// 
			resources.ApplyResources(this.btnAfterScanMoveDown, "btnAfterScanMoveDown");
			this.btnAfterScanMoveDown.Name = "btnAfterScanMoveDown";
			this.btnAfterScanMoveDown.UseVisualStyleBackColor = true;
			// 
			// btnAfterScanOverwrite
			// 
			resources.ApplyResources(this.btnAfterScanOverwrite, "btnAfterScanOverwrite");
			this.btnAfterScanOverwrite.Checked = true;
			this.btnAfterScanOverwrite.Name = "btnAfterScanOverwrite";
			this.btnAfterScanOverwrite.TabStop = true;
			this.btnAfterScanOverwrite.UseVisualStyleBackColor = true;
			// 
			// chkAutoExport
			// 
			resources.ApplyResources(this.chkAutoExport, "chkAutoExport");
			this.chkAutoExport.Checked = global::eXactScanning.Properties.Settings.Default.CHK_AUTO_EXPORT;
			this.chkAutoExport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_AUTO_EXPORT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAutoExport.Name = "chkAutoExport";
			this.chkAutoExport.TabStop = false;
			this.chkAutoExport.UseVisualStyleBackColor = true;
			// 
			// btnExportPath
			// 
			this.btnExportPath.BackColor = System.Drawing.Color.Transparent;
			this.btnExportPath.BorderColor = System.Drawing.Color.White;
			this.btnExportPath.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnExportPath.FocusRectangleEnabled = false;
			resources.ApplyResources(this.btnExportPath, "btnExportPath");
			this.btnExportPath.ForeColor = System.Drawing.Color.White;
			this.btnExportPath.ImageBorderEnabled = false;
			this.btnExportPath.ImageDropShadow = false;
			this.btnExportPath.ImageFocused = null;
			this.btnExportPath.ImageInactive = null;
			this.btnExportPath.ImageMouseOver = null;
			this.btnExportPath.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnExportPath.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnExportPath.Name = "btnExportPath";
			this.btnExportPath.OffsetPressedContent = false;
			this.btnExportPath.StretchImage = true;
			this.btnExportPath.TabStop = false;
			this.btnExportPath.TextDropShadow = false;
			this.btnExportPath.UseVisualStyleBackColor = false;
			this.btnExportPath.Click += new System.EventHandler(this.btnExportPath_Click);
			// 
			// txtExportPath
			// 
			this.txtExportPath.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.txtExportPath, "txtExportPath");
			this.txtExportPath.Name = "txtExportPath";
			this.txtExportPath.TabStop = false;
			this.txtExportPath.Leave += new System.EventHandler(this.txtExportPath_Leave);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// lblFormat
			// 
			resources.ApplyResources(this.lblFormat, "lblFormat");
			this.lblFormat.Name = "lblFormat";
			// 
			// grpOutputOptions
			// 
			this.grpOutputOptions.Controls.Add(this.chkSpotDensities);
			this.grpOutputOptions.Controls.Add(this.chkM1);
			this.grpOutputOptions.Controls.Add(this.chkM3);
			this.grpOutputOptions.Controls.Add(this.chkM2);
			this.grpOutputOptions.Controls.Add(this.chkM0);
			this.grpOutputOptions.Controls.Add(this.chkReflectance);
			this.grpOutputOptions.Controls.Add(this.chkXYZ);
			this.grpOutputOptions.Controls.Add(this.chkLab);
			this.grpOutputOptions.Controls.Add(this.chkDensities);
			this.grpOutputOptions.Controls.Add(this.chkConfiguration);
			this.grpOutputOptions.Controls.Add(this.chkParameters);
			this.grpOutputOptions.Controls.Add(this.chkDate);
			this.grpOutputOptions.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.grpOutputOptions, "grpOutputOptions");
			this.grpOutputOptions.Name = "grpOutputOptions";
			this.grpOutputOptions.TabStop = false;
			// 
			// chkSpotDensities
			// 
			resources.ApplyResources(this.chkSpotDensities, "chkSpotDensities");
			this.chkSpotDensities.Checked = global::eXactScanning.Properties.Settings.Default.CHK_SPOT_DENSITIES;
			this.chkSpotDensities.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSpotDensities.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_SPOT_DENSITIES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkSpotDensities.Name = "chkSpotDensities";
			this.chkSpotDensities.TabStop = false;
			this.chkSpotDensities.UseVisualStyleBackColor = true;
			// 
			// chkM1
			// 
			resources.ApplyResources(this.chkM1, "chkM1");
			this.chkM1.Checked = global::eXactScanning.Properties.Settings.Default.CHK_M1;
			this.chkM1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_M1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkM1.Name = "chkM1";
			this.chkM1.TabStop = false;
			this.chkM1.UseVisualStyleBackColor = true;
			// 
			// chkM3
			// 
			resources.ApplyResources(this.chkM3, "chkM3");
			this.chkM3.Checked = global::eXactScanning.Properties.Settings.Default.CHK_M3;
			this.chkM3.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_M3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkM3.Name = "chkM3";
			this.chkM3.TabStop = false;
			this.chkM3.UseVisualStyleBackColor = true;
			// 
			// chkM2
			// 
			resources.ApplyResources(this.chkM2, "chkM2");
			this.chkM2.Checked = global::eXactScanning.Properties.Settings.Default.CHK_M2;
			this.chkM2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_M2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkM2.Name = "chkM2";
			this.chkM2.TabStop = false;
			this.chkM2.UseVisualStyleBackColor = true;
			// 
			// chkM0
			// 
			resources.ApplyResources(this.chkM0, "chkM0");
			this.chkM0.Checked = global::eXactScanning.Properties.Settings.Default.CHK_M0;
			this.chkM0.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkM0.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_M0", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkM0.Name = "chkM0";
			this.chkM0.TabStop = false;
			this.chkM0.UseVisualStyleBackColor = true;
			// 
			// chkReflectance
			// 
			resources.ApplyResources(this.chkReflectance, "chkReflectance");
			this.chkReflectance.Checked = global::eXactScanning.Properties.Settings.Default.CHK_REFLECTANCE;
			this.chkReflectance.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_REFLECTANCE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkReflectance.Name = "chkReflectance";
			this.chkReflectance.TabStop = false;
			this.chkReflectance.UseVisualStyleBackColor = true;
			// 
			// chkXYZ
			// 
			resources.ApplyResources(this.chkXYZ, "chkXYZ");
			this.chkXYZ.Checked = global::eXactScanning.Properties.Settings.Default.CHK_XYZ;
			this.chkXYZ.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_XYZ", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkXYZ.Name = "chkXYZ";
			this.chkXYZ.TabStop = false;
			this.chkXYZ.UseVisualStyleBackColor = true;
			// 
			// chkLab
			// 
			resources.ApplyResources(this.chkLab, "chkLab");
			this.chkLab.Checked = global::eXactScanning.Properties.Settings.Default.CHK_LAB;
			this.chkLab.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_LAB", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkLab.Name = "chkLab";
			this.chkLab.TabStop = false;
			this.chkLab.UseVisualStyleBackColor = true;
			// 
			// chkDensities
			// 
			resources.ApplyResources(this.chkDensities, "chkDensities");
			this.chkDensities.Checked = global::eXactScanning.Properties.Settings.Default.CHK_DENSITIES;
			this.chkDensities.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDensities.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_DENSITIES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDensities.Name = "chkDensities";
			this.chkDensities.TabStop = false;
			this.chkDensities.UseVisualStyleBackColor = true;
			// 
			// chkConfiguration
			// 
			resources.ApplyResources(this.chkConfiguration, "chkConfiguration");
			this.chkConfiguration.Checked = global::eXactScanning.Properties.Settings.Default.CHK_CONFIGURATION;
			this.chkConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_CONFIGURATION", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkConfiguration.Name = "chkConfiguration";
			this.chkConfiguration.TabStop = false;
			this.chkConfiguration.UseVisualStyleBackColor = true;
			// 
			// chkParameters
			// 
			resources.ApplyResources(this.chkParameters, "chkParameters");
			this.chkParameters.Checked = global::eXactScanning.Properties.Settings.Default.CHK_PARAMETERS;
			this.chkParameters.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_PARAMETERS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkParameters.Name = "chkParameters";
			this.chkParameters.TabStop = false;
			this.chkParameters.UseVisualStyleBackColor = true;
			// 
			// chkDate
			// 
			resources.ApplyResources(this.chkDate, "chkDate");
			this.chkDate.Checked = global::eXactScanning.Properties.Settings.Default.CHK_DATE;
			this.chkDate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::eXactScanning.Properties.Settings.Default, "CHK_DATE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDate.Name = "chkDate";
			this.chkDate.TabStop = false;
			this.chkDate.UseVisualStyleBackColor = true;
			// 
			// btnExcel
			// 
			this.btnExcel.BackColor = System.Drawing.Color.Transparent;
			this.btnExcel.BorderColor = System.Drawing.Color.White;
			this.btnExcel.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnExcel.FocusRectangleEnabled = false;
			resources.ApplyResources(this.btnExcel, "btnExcel");
			this.btnExcel.ForeColor = System.Drawing.Color.White;
			this.btnExcel.ImageBorderEnabled = false;
			this.btnExcel.ImageDropShadow = false;
			this.btnExcel.ImageFocused = null;
			this.btnExcel.ImageInactive = null;
			this.btnExcel.ImageMouseOver = null;
			this.btnExcel.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnExcel.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.OffsetPressedContent = false;
			this.btnExcel.StretchImage = true;
			this.btnExcel.TabStop = false;
			this.btnExcel.TextDropShadow = false;
			this.btnExcel.UseVisualStyleBackColor = false;
			this.btnExcel.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// cbxFormat
			// 
			this.cbxFormat.BackColor = System.Drawing.Color.DimGray;
			this.cbxFormat.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "EXPORT_FORMAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxFormat, "cbxFormat");
			this.cbxFormat.ForeColor = System.Drawing.Color.White;
			this.cbxFormat.FormattingEnabled = true;
			this.cbxFormat.Items.AddRange(new object[] {
            resources.GetString("cbxFormat.Items"),
            resources.GetString("cbxFormat.Items1"),
            resources.GetString("cbxFormat.Items2"),
            resources.GetString("cbxFormat.Items3")});
			this.cbxFormat.Name = "cbxFormat";
			this.cbxFormat.TabStop = false;
			this.cbxFormat.Text = global::eXactScanning.Properties.Settings.Default.EXPORT_FORMAT;
			this.cbxFormat.SelectionChangeCommitted += new System.EventHandler(this.cbxFormat_SelectionChangeCommitted);
			// 
			// zoomChart
			// 
			resources.ApplyResources(this.zoomChart, "zoomChart");
			this.zoomChart.BackColor = System.Drawing.Color.DimGray;
			this.zoomChart.BackGradientEndColor = System.Drawing.Color.Black;
			this.zoomChart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			this.zoomChart.BorderLineWidth = 2;
			this.zoomChart.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
			this.zoomChart.BorderSkin.FrameBorderColor = System.Drawing.Color.Transparent;
			this.zoomChart.BorderSkin.PageColor = System.Drawing.Color.Transparent;
			this.zoomChart.CausesValidation = false;
			chartArea2.AxisX.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea2.AxisX.MinorGrid.Enabled = false;
			chartArea2.AxisX.MinorTickMark.Enabled = false;
			chartArea2.AxisX.TitleColor = System.Drawing.Color.White;
			chartArea2.AxisX.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea2.AxisY.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea2.AxisY.MajorGrid.Interval = 0;
			chartArea2.AxisY.MajorTickMark.Interval = 0;
			chartArea2.AxisY.Maximum = 0.1;
			chartArea2.AxisY.Minimum = -0.1;
			chartArea2.AxisY.MinorGrid.Enabled = false;
			chartArea2.AxisY.MinorTickMark.Enabled = false;
			chartArea2.AxisY.TitleColor = System.Drawing.Color.White;
			chartArea2.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 14.25F);
			chartArea2.BackColor = System.Drawing.Color.White;
			chartArea2.BorderWidth = 2;
			chartArea2.CursorX.LineColor = System.Drawing.Color.Blue;
			chartArea2.CursorX.LineWidth = 3;
			chartArea2.CursorX.UserEnabled = true;
			chartArea2.InnerPlotPosition.Auto = false;
			chartArea2.InnerPlotPosition.Height = 89F;
			chartArea2.InnerPlotPosition.Width = 91F;
			chartArea2.InnerPlotPosition.X = 8F;
			chartArea2.InnerPlotPosition.Y = 4F;
			chartArea2.Name = "Default";
			chartArea2.Position.Auto = false;
			chartArea2.Position.Height = 86F;
			chartArea2.Position.Width = 94F;
			chartArea2.Position.X = 3F;
			chartArea2.Position.Y = 9F;
			this.zoomChart.ChartAreas.Add(chartArea2);
			this.zoomChart.ChartData = "";
			this.zoomChart.Legend.AutoFitText = false;
			this.zoomChart.Legend.BackColor = System.Drawing.Color.Transparent;
			this.zoomChart.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.zoomChart.Legend.FontColor = System.Drawing.Color.White;
			this.zoomChart.Name = "zoomChart";
			this.zoomChart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			this.zoomChart.TabStop = false;
			this.zoomChart.Title = "Status T";
			this.zoomChart.TitleFont = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
			this.zoomChart.TitleFontColor = System.Drawing.Color.White;
			this.zoomChart.CursorPositionChanging += new Dundas.Charting.WinControl.Chart.CursorEventHandler(this.chart_CursorPositionChanging);
			// 
			// cbxLanguage
			// 
			resources.ApplyResources(this.cbxLanguage, "cbxLanguage");
			this.cbxLanguage.BackColor = System.Drawing.Color.DimGray;
			this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxLanguage.ForeColor = System.Drawing.Color.White;
			this.cbxLanguage.FormattingEnabled = true;
			this.cbxLanguage.Name = "cbxLanguage";
			this.cbxLanguage.TabStop = false;
			this.cbxLanguage.SelectionChangeCommitted += new System.EventHandler(this.cbxLanguage_SelectionChangeCommitted);
			// 
			// grpSelection
			// 
			resources.ApplyResources(this.grpSelection, "grpSelection");
			this.grpSelection.Controls.Add(this.txtStripIndex);
			this.grpSelection.Controls.Add(this.lblStrip);
			this.grpSelection.Controls.Add(this.grpDensity);
			this.grpSelection.Controls.Add(this.grpLab);
			this.grpSelection.Controls.Add(this.txtPatchPosition);
			this.grpSelection.Controls.Add(this.labelzz);
			this.grpSelection.Controls.Add(this.txtPatchIndex);
			this.grpSelection.Controls.Add(this.label11);
			this.grpSelection.ForeColor = System.Drawing.Color.White;
			this.grpSelection.Name = "grpSelection";
			this.grpSelection.TabStop = false;
			// 
			// txtStripIndex
			// 
			resources.ApplyResources(this.txtStripIndex, "txtStripIndex");
			this.txtStripIndex.ForeColor = System.Drawing.Color.Lime;
			this.txtStripIndex.Name = "txtStripIndex";
			// 
			// lblStrip
			// 
			resources.ApplyResources(this.lblStrip, "lblStrip");
			this.lblStrip.Name = "lblStrip";
			// 
			// grpDensity
			// 
			this.grpDensity.Controls.Add(this.txtDeltaSpotD);
			this.grpDensity.Controls.Add(this.lblDeltaSpotD);
			this.grpDensity.Controls.Add(this.txtSpotColorDensity);
			this.grpDensity.Controls.Add(this.lblSpotColorDensity);
			this.grpDensity.Controls.Add(this.txtDensity);
			this.grpDensity.Controls.Add(this.lblDensity);
			this.grpDensity.Controls.Add(this.txtDeltaD);
			this.grpDensity.Controls.Add(this.lblDeltaD);
			this.grpDensity.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.grpDensity, "grpDensity");
			this.grpDensity.Name = "grpDensity";
			this.grpDensity.TabStop = false;
			// 
			// txtDeltaSpotD
			// 
			resources.ApplyResources(this.txtDeltaSpotD, "txtDeltaSpotD");
			this.txtDeltaSpotD.ForeColor = System.Drawing.Color.Lime;
			this.txtDeltaSpotD.Name = "txtDeltaSpotD";
			// 
			// lblDeltaSpotD
			// 
			resources.ApplyResources(this.lblDeltaSpotD, "lblDeltaSpotD");
			this.lblDeltaSpotD.Name = "lblDeltaSpotD";
			// 
			// txtSpotColorDensity
			// 
			resources.ApplyResources(this.txtSpotColorDensity, "txtSpotColorDensity");
			this.txtSpotColorDensity.ForeColor = System.Drawing.Color.Lime;
			this.txtSpotColorDensity.Name = "txtSpotColorDensity";
			// 
			// lblSpotColorDensity
			// 
			resources.ApplyResources(this.lblSpotColorDensity, "lblSpotColorDensity");
			this.lblSpotColorDensity.Name = "lblSpotColorDensity";
			// 
			// txtDensity
			// 
			resources.ApplyResources(this.txtDensity, "txtDensity");
			this.txtDensity.ForeColor = System.Drawing.Color.Lime;
			this.txtDensity.Name = "txtDensity";
			// 
			// lblDensity
			// 
			resources.ApplyResources(this.lblDensity, "lblDensity");
			this.lblDensity.Name = "lblDensity";
			// 
			// txtDeltaD
			// 
			resources.ApplyResources(this.txtDeltaD, "txtDeltaD");
			this.txtDeltaD.ForeColor = System.Drawing.Color.Lime;
			this.txtDeltaD.Name = "txtDeltaD";
			// 
			// lblDeltaD
			// 
			resources.ApplyResources(this.lblDeltaD, "lblDeltaD");
			this.lblDeltaD.Name = "lblDeltaD";
			// 
			// grpLab
			// 
			this.grpLab.Controls.Add(this.txtDeltaE);
			this.grpLab.Controls.Add(this.txtH);
			this.grpLab.Controls.Add(this.lblDE);
			this.grpLab.Controls.Add(this.lblH);
			this.grpLab.Controls.Add(this.txtC);
			this.grpLab.Controls.Add(this.lblC);
			this.grpLab.Controls.Add(this.txtB);
			this.grpLab.Controls.Add(this.lblB);
			this.grpLab.Controls.Add(this.txtA);
			this.grpLab.Controls.Add(this.lblA);
			this.grpLab.Controls.Add(this.txtL);
			this.grpLab.Controls.Add(this.lblL);
			this.grpLab.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.grpLab, "grpLab");
			this.grpLab.Name = "grpLab";
			this.grpLab.TabStop = false;
			// 
			// txtDeltaE
			// 
			resources.ApplyResources(this.txtDeltaE, "txtDeltaE");
			this.txtDeltaE.ForeColor = System.Drawing.Color.Lime;
			this.txtDeltaE.Name = "txtDeltaE";
			// 
			// txtH
			// 
			resources.ApplyResources(this.txtH, "txtH");
			this.txtH.ForeColor = System.Drawing.Color.Lime;
			this.txtH.Name = "txtH";
			// 
			// lblDE
			// 
			resources.ApplyResources(this.lblDE, "lblDE");
			this.lblDE.Name = "lblDE";
			// 
			// lblH
			// 
			resources.ApplyResources(this.lblH, "lblH");
			this.lblH.Name = "lblH";
			// 
			// txtC
			// 
			resources.ApplyResources(this.txtC, "txtC");
			this.txtC.ForeColor = System.Drawing.Color.Lime;
			this.txtC.Name = "txtC";
			// 
			// lblC
			// 
			resources.ApplyResources(this.lblC, "lblC");
			this.lblC.Name = "lblC";
			// 
			// txtB
			// 
			resources.ApplyResources(this.txtB, "txtB");
			this.txtB.ForeColor = System.Drawing.Color.Lime;
			this.txtB.Name = "txtB";
			// 
			// lblB
			// 
			resources.ApplyResources(this.lblB, "lblB");
			this.lblB.Name = "lblB";
			// 
			// txtA
			// 
			resources.ApplyResources(this.txtA, "txtA");
			this.txtA.ForeColor = System.Drawing.Color.Lime;
			this.txtA.Name = "txtA";
			// 
			// lblA
			// 
			resources.ApplyResources(this.lblA, "lblA");
			this.lblA.Name = "lblA";
			// 
			// txtL
			// 
			resources.ApplyResources(this.txtL, "txtL");
			this.txtL.ForeColor = System.Drawing.Color.Lime;
			this.txtL.Name = "txtL";
			// 
			// lblL
			// 
			resources.ApplyResources(this.lblL, "lblL");
			this.lblL.Name = "lblL";
			// 
			// txtPatchPosition
			// 
			resources.ApplyResources(this.txtPatchPosition, "txtPatchPosition");
			this.txtPatchPosition.ForeColor = System.Drawing.Color.Lime;
			this.txtPatchPosition.Name = "txtPatchPosition";
			// 
			// labelzz
			// 
			resources.ApplyResources(this.labelzz, "labelzz");
			this.labelzz.Name = "labelzz";
			// 
			// txtPatchIndex
			// 
			resources.ApplyResources(this.txtPatchIndex, "txtPatchIndex");
			this.txtPatchIndex.ForeColor = System.Drawing.Color.Lime;
			this.txtPatchIndex.Name = "txtPatchIndex";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// txtStripLength
			// 
			resources.ApplyResources(this.txtStripLength, "txtStripLength");
			this.txtStripLength.ForeColor = System.Drawing.Color.Lime;
			this.txtStripLength.Name = "txtStripLength";
			// 
			// smpChart
			// 
			resources.ApplyResources(this.smpChart, "smpChart");
			this.smpChart.BackColor = System.Drawing.Color.DimGray;
			this.smpChart.BackGradientEndColor = System.Drawing.Color.Transparent;
			this.smpChart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			this.smpChart.BorderLineWidth = 0;
			this.smpChart.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
			this.smpChart.BorderSkin.FrameBorderColor = System.Drawing.Color.Transparent;
			this.smpChart.BorderSkin.PageColor = System.Drawing.Color.Transparent;
			this.smpChart.CausesValidation = false;
			chartArea3.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea3.AxisX.LabelStyle.Enabled = false;
			chartArea3.AxisX.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea3.AxisX.LabelStyle.Interval = 0;
			chartArea3.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea3.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.MajorGrid.Interval = 0;
			chartArea3.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea3.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.MajorTickMark.Interval = 0;
			chartArea3.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea3.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX.TitleColor = System.Drawing.Color.White;
			chartArea3.AxisX.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea3.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea3.AxisX2.LabelStyle.Interval = 0;
			chartArea3.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea3.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX2.MajorGrid.Interval = 0;
			chartArea3.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea3.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX2.MajorTickMark.Interval = 0;
			chartArea3.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea3.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea3.AxisY.LabelStyle.Enabled = false;
			chartArea3.AxisY.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea3.AxisY.LabelStyle.Interval = 0;
			chartArea3.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea3.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.MajorGrid.Interval = 0;
			chartArea3.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea3.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.MajorTickMark.Interval = 0;
			chartArea3.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea3.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY.Maximum = 0;
			chartArea3.AxisY.Minimum = -1.4;
			chartArea3.AxisY.TitleColor = System.Drawing.Color.White;
			chartArea3.AxisY.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea3.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea3.AxisY2.LabelStyle.Interval = 0;
			chartArea3.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea3.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY2.MajorGrid.Interval = 0;
			chartArea3.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea3.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY2.MajorTickMark.Interval = 0;
			chartArea3.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea3.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea3.BackColor = System.Drawing.Color.White;
			chartArea3.BorderColor = System.Drawing.Color.White;
			chartArea3.BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			chartArea3.BorderWidth = 0;
			chartArea3.CursorX.LineColor = System.Drawing.Color.Blue;
			chartArea3.CursorX.LineWidth = 3;
			chartArea3.CursorX.UserEnabled = true;
			chartArea3.Name = "Sample";
			chartArea3.Position.Auto = false;
			chartArea3.Position.Height = 100F;
			chartArea3.Position.Width = 100F;
			this.smpChart.ChartAreas.Add(chartArea3);
			this.smpChart.ChartData = "";
			this.smpChart.Legend.AutoFitText = false;
			this.smpChart.Legend.BackColor = System.Drawing.Color.Transparent;
			this.smpChart.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.smpChart.Legend.FontColor = System.Drawing.Color.White;
			this.smpChart.Name = "smpChart";
			this.smpChart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			this.smpChart.TabStop = false;
			this.smpChart.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			this.smpChart.TitleFontColor = System.Drawing.Color.White;
			this.smpChart.CursorPositionChanging += new Dundas.Charting.WinControl.Chart.CursorEventHandler(this.chart_CursorPositionChanging);
			// 
			// lblTotalPatches
			// 
			resources.ApplyResources(this.lblTotalPatches, "lblTotalPatches");
			this.lblTotalPatches.Name = "lblTotalPatches";
			// 
			// stdChart
			// 
			resources.ApplyResources(this.stdChart, "stdChart");
			this.stdChart.BackColor = System.Drawing.Color.DimGray;
			this.stdChart.BackGradientEndColor = System.Drawing.Color.Transparent;
			this.stdChart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			this.stdChart.BorderLineWidth = 0;
			this.stdChart.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
			this.stdChart.BorderSkin.FrameBorderColor = System.Drawing.Color.Transparent;
			this.stdChart.BorderSkin.PageColor = System.Drawing.Color.Transparent;
			this.stdChart.CausesValidation = false;
			chartArea4.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea4.AxisX.LabelStyle.Enabled = false;
			chartArea4.AxisX.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea4.AxisX.LabelStyle.Interval = 0;
			chartArea4.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea4.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.MajorGrid.Interval = 0;
			chartArea4.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea4.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.MajorTickMark.Interval = 0;
			chartArea4.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea4.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX.TitleColor = System.Drawing.Color.White;
			chartArea4.AxisX.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea4.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea4.AxisX2.LabelStyle.Interval = 0;
			chartArea4.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea4.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX2.MajorGrid.Interval = 0;
			chartArea4.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea4.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX2.MajorTickMark.Interval = 0;
			chartArea4.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea4.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea4.AxisY.LabelStyle.Enabled = false;
			chartArea4.AxisY.LabelStyle.FontColor = System.Drawing.Color.White;
			chartArea4.AxisY.LabelStyle.Interval = 0;
			chartArea4.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea4.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.MajorGrid.Interval = 0;
			chartArea4.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea4.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.MajorTickMark.Interval = 0;
			chartArea4.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea4.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY.Maximum = 1.4;
			chartArea4.AxisY.Minimum = 0;
			chartArea4.AxisY.TitleColor = System.Drawing.Color.White;
			chartArea4.AxisY.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			chartArea4.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea4.AxisY2.LabelStyle.Interval = 0;
			chartArea4.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea4.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY2.MajorGrid.Interval = 0;
			chartArea4.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea4.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY2.MajorTickMark.Interval = 0;
			chartArea4.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea4.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea4.BackColor = System.Drawing.Color.White;
			chartArea4.BorderColor = System.Drawing.Color.White;
			chartArea4.BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			chartArea4.BorderWidth = 0;
			chartArea4.CursorX.LineColor = System.Drawing.Color.Blue;
			chartArea4.CursorX.LineWidth = 3;
			chartArea4.CursorX.UserEnabled = true;
			chartArea4.Name = "Standard";
			chartArea4.Position.Auto = false;
			chartArea4.Position.Height = 100F;
			chartArea4.Position.Width = 100F;
			this.stdChart.ChartAreas.Add(chartArea4);
			this.stdChart.ChartData = "";
			this.stdChart.Legend.AutoFitText = false;
			this.stdChart.Legend.BackColor = System.Drawing.Color.Transparent;
			this.stdChart.Legend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.stdChart.Legend.FontColor = System.Drawing.Color.White;
			this.stdChart.Name = "stdChart";
			this.stdChart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			this.stdChart.TabStop = false;
			this.stdChart.TitleFont = new System.Drawing.Font("Calibri", 14.25F);
			this.stdChart.TitleFontColor = System.Drawing.Color.White;
			this.stdChart.CursorPositionChanging += new Dundas.Charting.WinControl.Chart.CursorEventHandler(this.chart_CursorPositionChanging);
			// 
			// stdFile
			// 
			this.stdFile.BackColor = System.Drawing.Color.DimGray;
			this.stdFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.stdFile, "stdFile");
			this.stdFile.ForeColor = System.Drawing.Color.White;
			this.stdFile.FormattingEnabled = true;
			this.stdFile.Items.AddRange(new object[] {
            resources.GetString("stdFile.Items"),
            resources.GetString("stdFile.Items1"),
            resources.GetString("stdFile.Items2"),
            resources.GetString("stdFile.Items3"),
            resources.GetString("stdFile.Items4"),
            resources.GetString("stdFile.Items5"),
            resources.GetString("stdFile.Items6"),
            resources.GetString("stdFile.Items7"),
            resources.GetString("stdFile.Items8"),
            resources.GetString("stdFile.Items9")});
			this.stdFile.Name = "stdFile";
			this.stdFile.TabStop = false;
			this.stdFile.SelectionChangeCommitted += new System.EventHandler(this.stdFile_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// txtPatchCount
			// 
			this.txtPatchCount.BackColor = System.Drawing.Color.LightGray;
			this.txtPatchCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPatchCount.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "TXT_PATCH_COUNT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.txtPatchCount, "txtPatchCount");
			this.txtPatchCount.Name = "txtPatchCount";
			this.txtPatchCount.TabStop = false;
			this.txtPatchCount.Text = global::eXactScanning.Properties.Settings.Default.TXT_PATCH_COUNT;
			this.txtPatchCount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPatchCount_MouseClick);
			this.txtPatchCount.Enter += new System.EventHandler(this.txtPatchCount_Enter);
			this.txtPatchCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPatchCount_KeyPress);
			this.txtPatchCount.Leave += new System.EventHandler(this.txtPatchCount_Leave);
			// 
			// exactStatus
			// 
			this.exactStatus.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.exactStatus, "exactStatus");
			this.exactStatus.ForeColor = System.Drawing.Color.Red;
			this.exactStatus.Name = "exactStatus";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// connectionMethod
			// 
			this.connectionMethod.BackColor = System.Drawing.Color.DimGray;
			this.connectionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.connectionMethod, "connectionMethod");
			this.connectionMethod.ForeColor = System.Drawing.Color.White;
			this.connectionMethod.FormattingEnabled = true;
			this.connectionMethod.Name = "connectionMethod";
			this.connectionMethod.TabStop = false;
			this.connectionMethod.SelectionChangeCommitted += new System.EventHandler(this.connectionMethod_SelectionChangeCommitted);
			// 
			// bmpDataMeasure
			// 
			this.bmpDataMeasure.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bmpDataMeasure, "bmpDataMeasure");
			this.bmpDataMeasure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.bmpDataMeasure.Image = global::eXactScanning.Properties.Resources.DataMeasure;
			this.bmpDataMeasure.Name = "bmpDataMeasure";
			this.bmpDataMeasure.TabStop = false;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtPatchWidth
			// 
			this.txtPatchWidth.BackColor = System.Drawing.Color.LightGray;
			this.txtPatchWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPatchWidth.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "TXT_PATCH_WIDTH", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.txtPatchWidth, "txtPatchWidth");
			this.txtPatchWidth.Name = "txtPatchWidth";
			this.txtPatchWidth.TabStop = false;
			this.txtPatchWidth.Text = global::eXactScanning.Properties.Settings.Default.TXT_PATCH_WIDTH;
			this.txtPatchWidth.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPatchWidth_MouseClick);
			this.txtPatchWidth.Enter += new System.EventHandler(this.txtPatchWidth_Enter);
			this.txtPatchWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPatchWidth_KeyPress);
			this.txtPatchWidth.Leave += new System.EventHandler(this.txtPatchWidth_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// txtStripCount
			// 
			this.txtStripCount.BackColor = System.Drawing.Color.LightGray;
			this.txtStripCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtStripCount.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "TXT_STRIP_COUNT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.txtStripCount, "txtStripCount");
			this.txtStripCount.Name = "txtStripCount";
			this.txtStripCount.TabStop = false;
			this.txtStripCount.Text = global::eXactScanning.Properties.Settings.Default.TXT_STRIP_COUNT;
			this.txtStripCount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtStripCount_MouseClick);
			this.txtStripCount.Enter += new System.EventHandler(this.txtStripCount_Enter);
			this.txtStripCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStripCount_KeyPress);
			this.txtStripCount.Leave += new System.EventHandler(this.txtStripCount_Leave);
			// 
			// txtPrompt
			// 
			resources.ApplyResources(this.txtPrompt, "txtPrompt");
			this.txtPrompt.BackColor = System.Drawing.Color.Transparent;
			this.txtPrompt.ForeColor = System.Drawing.Color.Yellow;
			this.txtPrompt.Name = "txtPrompt";
			// 
			// btnM3
			// 
			resources.ApplyResources(this.btnM3, "btnM3");
			this.btnM3.BackColor = System.Drawing.Color.Transparent;
			this.btnM3.ForeColor = System.Drawing.Color.White;
			this.btnM3.Name = "btnM3";
			this.btnM3.UseVisualStyleBackColor = false;
			this.btnM3.CheckedChanged += new System.EventHandler(this.btnM0M1M2M3_CheckedChanged);
			// 
			// lblStatusDensity
			// 
			this.lblStatusDensity.BackColor = System.Drawing.Color.Transparent;
			this.lblStatusDensity.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblStatusDensity, "lblStatusDensity");
			this.lblStatusDensity.Name = "lblStatusDensity";
			// 
			// lblIllumObs
			// 
			this.lblIllumObs.BackColor = System.Drawing.Color.Transparent;
			this.lblIllumObs.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblIllumObs, "lblIllumObs");
			this.lblIllumObs.Name = "lblIllumObs";
			// 
			// lblCurrentStandard
			// 
			resources.ApplyResources(this.lblCurrentStandard, "lblCurrentStandard");
			this.lblCurrentStandard.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrentStandard.ForeColor = System.Drawing.Color.White;
			this.lblCurrentStandard.Name = "lblCurrentStandard";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.btnM1);
			this.panel1.Controls.Add(this.btnM2);
			this.panel1.Controls.Add(this.btnM3);
			this.panel1.Controls.Add(this.btnM0);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnM1
			// 
			resources.ApplyResources(this.btnM1, "btnM1");
			this.btnM1.BackColor = System.Drawing.Color.Transparent;
			this.btnM1.ForeColor = System.Drawing.Color.White;
			this.btnM1.Name = "btnM1";
			this.btnM1.UseVisualStyleBackColor = false;
			this.btnM1.CheckedChanged += new System.EventHandler(this.btnM0M1M2M3_CheckedChanged);
			// 
			// btnM2
			// 
			resources.ApplyResources(this.btnM2, "btnM2");
			this.btnM2.BackColor = System.Drawing.Color.Transparent;
			this.btnM2.ForeColor = System.Drawing.Color.White;
			this.btnM2.Name = "btnM2";
			this.btnM2.UseVisualStyleBackColor = false;
			this.btnM2.CheckedChanged += new System.EventHandler(this.btnM0M1M2M3_CheckedChanged);
			// 
			// btnM0
			// 
			resources.ApplyResources(this.btnM0, "btnM0");
			this.btnM0.BackColor = System.Drawing.Color.Transparent;
			this.btnM0.Checked = true;
			this.btnM0.ForeColor = System.Drawing.Color.White;
			this.btnM0.Name = "btnM0";
			this.btnM0.TabStop = true;
			this.btnM0.UseVisualStyleBackColor = false;
			this.btnM0.CheckedChanged += new System.EventHandler(this.btnM0M1M2M3_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.btnDE00);
			this.panel2.Controls.Add(this.btnDE76);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// btnDE00
			// 
			resources.ApplyResources(this.btnDE00, "btnDE00");
			this.btnDE00.BackColor = System.Drawing.Color.Transparent;
			this.btnDE00.ForeColor = System.Drawing.Color.White;
			this.btnDE00.Name = "btnDE00";
			this.btnDE00.UseVisualStyleBackColor = false;
			this.btnDE00.CheckedChanged += new System.EventHandler(this.btnDE_CheckedChanged);
			// 
			// btnDE76
			// 
			resources.ApplyResources(this.btnDE76, "btnDE76");
			this.btnDE76.BackColor = System.Drawing.Color.Transparent;
			this.btnDE76.Checked = true;
			this.btnDE76.ForeColor = System.Drawing.Color.White;
			this.btnDE76.Name = "btnDE76";
			this.btnDE76.TabStop = true;
			this.btnDE76.UseVisualStyleBackColor = false;
			this.btnDE76.CheckedChanged += new System.EventHandler(this.btnDE_CheckedChanged);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnHelp.ForeColor = System.Drawing.Color.Black;
			this.btnHelp.Image = global::eXactScanning.Properties.Resources.help;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TabStop = false;
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.Transparent;
			this.btnDelete.BorderColor = System.Drawing.Color.White;
			this.btnDelete.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnDelete.FocusRectangleEnabled = false;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.ForeColor = System.Drawing.Color.White;
			this.btnDelete.ImageBorderEnabled = false;
			this.btnDelete.ImageDropShadow = false;
			this.btnDelete.ImageFocused = null;
			this.btnDelete.ImageInactive = null;
			this.btnDelete.ImageMouseOver = null;
			this.btnDelete.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnDelete.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.OffsetPressedContent = false;
			this.btnDelete.StretchImage = true;
			this.btnDelete.TabStop = false;
			this.btnDelete.TextDropShadow = false;
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnStandardCreate
			// 
			this.btnStandardCreate.BackColor = System.Drawing.Color.Transparent;
			this.btnStandardCreate.BorderColor = System.Drawing.Color.White;
			this.btnStandardCreate.BorderColorMouseOver = System.Drawing.Color.Gold;
			resources.ApplyResources(this.btnStandardCreate, "btnStandardCreate");
			this.btnStandardCreate.FocusRectangleEnabled = false;
			this.btnStandardCreate.ForeColor = System.Drawing.Color.White;
			this.btnStandardCreate.ImageBorderEnabled = false;
			this.btnStandardCreate.ImageDropShadow = false;
			this.btnStandardCreate.ImageFocused = null;
			this.btnStandardCreate.ImageInactive = null;
			this.btnStandardCreate.ImageMouseOver = null;
			this.btnStandardCreate.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnStandardCreate.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnStandardCreate.Name = "btnStandardCreate";
			this.btnStandardCreate.OffsetPressedContent = false;
			this.btnStandardCreate.StretchImage = true;
			this.btnStandardCreate.TabStop = false;
			this.btnStandardCreate.TextDropShadow = false;
			this.btnStandardCreate.UseVisualStyleBackColor = false;
			this.btnStandardCreate.Click += new System.EventHandler(this.btnStandardCreate_Click);
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.BackColor = System.Drawing.Color.Transparent;
			this.btnNext.BorderColor = System.Drawing.Color.White;
			this.btnNext.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnNext.FocusRectangleEnabled = false;
			this.btnNext.ForeColor = System.Drawing.Color.White;
			this.btnNext.ImageBorderEnabled = false;
			this.btnNext.ImageDropShadow = false;
			this.btnNext.ImageFocused = null;
			this.btnNext.ImageInactive = null;
			this.btnNext.ImageMouseOver = null;
			this.btnNext.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnNext.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnNext.Name = "btnNext";
			this.btnNext.OffsetPressedContent = false;
			this.btnNext.StretchImage = true;
			this.btnNext.TabStop = false;
			this.btnNext.TextDropShadow = false;
			this.btnNext.UseVisualStyleBackColor = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.BackColor = System.Drawing.Color.Transparent;
			this.btnBack.BorderColor = System.Drawing.Color.White;
			this.btnBack.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnBack.FocusRectangleEnabled = false;
			this.btnBack.ForeColor = System.Drawing.Color.White;
			this.btnBack.ImageBorderEnabled = false;
			this.btnBack.ImageDropShadow = false;
			this.btnBack.ImageFocused = null;
			this.btnBack.ImageInactive = null;
			this.btnBack.ImageMouseOver = null;
			this.btnBack.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnBack.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnBack.Name = "btnBack";
			this.btnBack.OffsetPressedContent = false;
			this.btnBack.StretchImage = true;
			this.btnBack.TabStop = false;
			this.btnBack.TextDropShadow = false;
			this.btnBack.UseVisualStyleBackColor = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.BackColor = System.Drawing.Color.Transparent;
			this.btnReset.BorderColor = System.Drawing.Color.White;
			this.btnReset.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnReset.FocusRectangleEnabled = false;
			this.btnReset.ForeColor = System.Drawing.Color.White;
			this.btnReset.ImageBorderEnabled = false;
			this.btnReset.ImageDropShadow = false;
			this.btnReset.ImageFocused = null;
			this.btnReset.ImageInactive = null;
			this.btnReset.ImageMouseOver = null;
			this.btnReset.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnReset.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnReset.Name = "btnReset";
			this.btnReset.OffsetPressedContent = false;
			this.btnReset.StretchImage = true;
			this.btnReset.TabStop = false;
			this.btnReset.TextDropShadow = false;
			this.btnReset.UseVisualStyleBackColor = false;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnPaper
			// 
			resources.ApplyResources(this.btnPaper, "btnPaper");
			this.btnPaper.BackColor = System.Drawing.Color.Transparent;
			this.btnPaper.BorderColor = System.Drawing.Color.White;
			this.btnPaper.BorderColorMouseOver = System.Drawing.Color.DarkOrange;
			this.btnPaper.FocusRectangleEnabled = false;
			this.btnPaper.ForeColor = System.Drawing.Color.White;
			this.btnPaper.ImageBorderEnabled = false;
			this.btnPaper.ImageDropShadow = false;
			this.btnPaper.ImageFocused = null;
			this.btnPaper.ImageInactive = null;
			this.btnPaper.ImageMouseOver = null;
			this.btnPaper.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnPaper.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnPaper.Name = "btnPaper";
			this.btnPaper.OffsetPressedContent = false;
			this.btnPaper.StretchImage = true;
			this.btnPaper.TabStop = false;
			this.btnPaper.TextDropShadow = false;
			this.btnPaper.UseVisualStyleBackColor = false;
			this.btnPaper.Click += new System.EventHandler(this.btnPaper_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.BorderColor = System.Drawing.Color.White;
			this.btnCancel.BorderColorMouseOver = System.Drawing.Color.Gold;
			this.btnCancel.FocusRectangleEnabled = false;
			this.btnCancel.ForeColor = System.Drawing.Color.Yellow;
			this.btnCancel.ImageBorderEnabled = false;
			this.btnCancel.ImageDropShadow = false;
			this.btnCancel.ImageFocused = null;
			this.btnCancel.ImageInactive = null;
			this.btnCancel.ImageMouseOver = null;
			this.btnCancel.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnCancel.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.OffsetPressedContent = false;
			this.btnCancel.StretchImage = true;
			this.btnCancel.TabStop = false;
			this.btnCancel.TextDropShadow = false;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnStart
			// 
			resources.ApplyResources(this.btnStart, "btnStart");
			this.btnStart.BackColor = System.Drawing.Color.Transparent;
			this.btnStart.BorderColor = System.Drawing.Color.White;
			this.btnStart.BorderColorMouseOver = System.Drawing.Color.DarkOrange;
			this.btnStart.FocusRectangleEnabled = false;
			this.btnStart.ForeColor = System.Drawing.Color.White;
			this.btnStart.ImageBorderEnabled = false;
			this.btnStart.ImageDropShadow = false;
			this.btnStart.ImageFocused = null;
			this.btnStart.ImageInactive = null;
			this.btnStart.ImageMouseOver = null;
			this.btnStart.ImageNormal = global::eXactScanning.Properties.Resources.button;
			this.btnStart.ImagePressed = global::eXactScanning.Properties.Resources.button_dn;
			this.btnStart.Name = "btnStart";
			this.btnStart.OffsetPressedContent = false;
			this.btnStart.StretchImage = true;
			this.btnStart.TabStop = false;
			this.btnStart.TextDropShadow = false;
			this.btnStart.UseVisualStyleBackColor = false;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// cbxDensityBase
			// 
			this.cbxDensityBase.BackColor = System.Drawing.Color.DimGray;
			this.cbxDensityBase.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "DENSITY_BASE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbxDensityBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxDensityBase, "cbxDensityBase");
			this.cbxDensityBase.ForeColor = System.Drawing.Color.White;
			this.cbxDensityBase.FormattingEnabled = true;
			this.cbxDensityBase.Items.AddRange(new object[] {
            resources.GetString("cbxDensityBase.Items"),
            resources.GetString("cbxDensityBase.Items1")});
			this.cbxDensityBase.Name = "cbxDensityBase";
			this.cbxDensityBase.TabStop = false;
			this.cbxDensityBase.Text = global::eXactScanning.Properties.Settings.Default.DENSITY_BASE;
			this.cbxDensityBase.SelectionChangeCommitted += new System.EventHandler(this.cbxDensityBase_SelectionChangeCommitted);
			// 
			// cbxIllumObs
			// 
			this.cbxIllumObs.BackColor = System.Drawing.Color.DimGray;
			this.cbxIllumObs.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "ILLUMOBS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbxIllumObs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxIllumObs, "cbxIllumObs");
			this.cbxIllumObs.ForeColor = System.Drawing.Color.White;
			this.cbxIllumObs.FormattingEnabled = true;
			this.cbxIllumObs.Items.AddRange(new object[] {
            resources.GetString("cbxIllumObs.Items"),
            resources.GetString("cbxIllumObs.Items1"),
            resources.GetString("cbxIllumObs.Items2"),
            resources.GetString("cbxIllumObs.Items3")});
			this.cbxIllumObs.Name = "cbxIllumObs";
			this.cbxIllumObs.TabStop = false;
			this.cbxIllumObs.Text = global::eXactScanning.Properties.Settings.Default.ILLUMOBS;
			this.cbxIllumObs.SelectionChangeCommitted += new System.EventHandler(this.cbxIllumObs_SelectionChangeCommitted);
			// 
			// cbxStatusDensity
			// 
			this.cbxStatusDensity.BackColor = System.Drawing.Color.DimGray;
			this.cbxStatusDensity.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::eXactScanning.Properties.Settings.Default, "DENSITY_STATUS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbxStatusDensity.DisplayMember = "0";
			this.cbxStatusDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxStatusDensity, "cbxStatusDensity");
			this.cbxStatusDensity.ForeColor = System.Drawing.Color.White;
			this.cbxStatusDensity.FormattingEnabled = true;
			this.cbxStatusDensity.Items.AddRange(new object[] {
            resources.GetString("cbxStatusDensity.Items"),
            resources.GetString("cbxStatusDensity.Items1"),
            resources.GetString("cbxStatusDensity.Items2")});
			this.cbxStatusDensity.Name = "cbxStatusDensity";
			this.cbxStatusDensity.TabStop = false;
			this.cbxStatusDensity.Text = global::eXactScanning.Properties.Settings.Default.DENSITY_STATUS;
			this.cbxStatusDensity.ValueMember = "0";
			this.cbxStatusDensity.SelectionChangeCommitted += new System.EventHandler(this.cbxStatusDensity_SelectionChangeCommitted);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::eXactScanning.Properties.Resources.background;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.cbxDensityBase);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblCurrentStandard);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.cbxIllumObs);
			this.Controls.Add(this.stdFile);
			this.Controls.Add(this.lblIllumObs);
			this.Controls.Add(this.btnStandardCreate);
			this.Controls.Add(this.cbxStatusDensity);
			this.Controls.Add(this.lblStatusDensity);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.txtPrompt);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtStripCount);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtPatchWidth);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPatchCount);
			this.Controls.Add(this.btnPaper);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.bmpDataMeasure);
			this.Controls.Add(this.connectionMethod);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.exactStatus);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.panel1);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing_1);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.grpDebug.ResumeLayout(false);
			this.grpDebug.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.densityChart)).EndInit();
			this.grpOutput.ResumeLayout(false);
			this.grpOutput.PerformLayout();
			this.grpOutputOptions.ResumeLayout(false);
			this.grpOutputOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.zoomChart)).EndInit();
			this.grpSelection.ResumeLayout(false);
			this.grpSelection.PerformLayout();
			this.grpDensity.ResumeLayout(false);
			this.grpDensity.PerformLayout();
			this.grpLab.ResumeLayout(false);
			this.grpLab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.smpChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stdChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bmpDataMeasure)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}


#pragma warning restore 1591
