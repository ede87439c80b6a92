namespace EVRALIX.EE
{
	partial class frmAstroTides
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

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAstroTides));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
			this.comboBoxTidePhaseUnits = new System.Windows.Forms.ComboBox();
			this.labelPhaseUnits = new System.Windows.Forms.Label();
			this.comboBoxTideAmplitudeUnits = new System.Windows.Forms.ComboBox();
			this.labelAmplitudeUnits = new System.Windows.Forms.Label();
			this.comboBoxColumnOne = new System.Windows.Forms.ComboBox();
			this.labelColumnOne = new System.Windows.Forms.Label();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.groupBoxConstituents = new System.Windows.Forms.GroupBox();
			this.dataGridViewConstituents = new System.Windows.Forms.DataGridView();
			this.TideID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideHours = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideMinutes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TideSeconds = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelRight = new System.Windows.Forms.Panel();
			this.groupBoxStationTides = new System.Windows.Forms.GroupBox();
			this.dataGridViewStationTides = new System.Windows.Forms.DataGridView();
			this.StationTideID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideHours = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideMinutes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideSeconds = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTideAmplitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StationTidePhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelTideButtons = new System.Windows.Forms.Panel();
			this.buttonClearTides = new System.Windows.Forms.Button();
			this.buttonRemoveStationTide = new System.Windows.Forms.Button();
			this.buttonAdd2Station = new System.Windows.Forms.Button();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelTop = new System.Windows.Forms.Panel();
			this.groupBoxTime = new System.Windows.Forms.GroupBox();
			this.checkBoxTimeDuration = new System.Windows.Forms.CheckBox();
			this.textBoxStartTimeStep = new System.Windows.Forms.TextBox();
			this.labelTimeStep = new System.Windows.Forms.Label();
			this.textBoxStartDuration = new System.Windows.Forms.TextBox();
			this.labelDuration = new System.Windows.Forms.Label();
			this.textBoxStartTime = new System.Windows.Forms.TextBox();
			this.labelStartTime = new System.Windows.Forms.Label();
			this.groupBoxStation = new System.Windows.Forms.GroupBox();
			this.textBoxLocalTimeZone = new System.Windows.Forms.TextBox();
			this.labelTimeZone = new System.Windows.Forms.Label();
			this.textBoxLatitude = new System.Windows.Forms.TextBox();
			this.labelLatitude = new System.Windows.Forms.Label();
			this.textBoxLongitude = new System.Windows.Forms.TextBox();
			this.labelLongitude = new System.Windows.Forms.Label();
			this.textBoxDatum = new System.Windows.Forms.TextBox();
			this.labelAmplitude = new System.Windows.Forms.Label();
			this.textBoxStationName = new System.Windows.Forms.TextBox();
			this.labelStationName = new System.Windows.Forms.Label();
			this.numericUpDownStationNumber = new System.Windows.Forms.NumericUpDown();
			this.buttonPlot = new System.Windows.Forms.Button();
			this.buttonSaveAs = new System.Windows.Forms.Button();
			this.buttonRemoveStation = new System.Windows.Forms.Button();
			this.buttonAddStation = new System.Windows.Forms.Button();
			this.buttonEditName = new System.Windows.Forms.Button();
			this.buttonOpenTides = new System.Windows.Forms.Button();
			this.textBoxNumStations = new System.Windows.Forms.TextBox();
			this.labelStationNumber = new System.Windows.Forms.Label();
			this.labelNumStations = new System.Windows.Forms.Label();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxDisplay.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.groupBoxConstituents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConstituents)).BeginInit();
			this.panelRight.SuspendLayout();
			this.groupBoxStationTides.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStationTides)).BeginInit();
			this.panelTideButtons.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.groupBoxTime.SuspendLayout();
			this.groupBoxStation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStationNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxDisplay
			// 
			this.groupBoxDisplay.Controls.Add(this.comboBoxTidePhaseUnits);
			this.groupBoxDisplay.Controls.Add(this.labelPhaseUnits);
			this.groupBoxDisplay.Controls.Add(this.comboBoxTideAmplitudeUnits);
			this.groupBoxDisplay.Controls.Add(this.labelAmplitudeUnits);
			this.groupBoxDisplay.Controls.Add(this.comboBoxColumnOne);
			this.groupBoxDisplay.Controls.Add(this.labelColumnOne);
			this.groupBoxDisplay.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxDisplay.Location = new System.Drawing.Point(8, 8);
			this.groupBoxDisplay.Name = "groupBoxDisplay";
			this.groupBoxDisplay.Size = new System.Drawing.Size(267, 104);
			this.groupBoxDisplay.TabIndex = 0;
			this.groupBoxDisplay.TabStop = false;
			// 
			// comboBoxTidePhaseUnits
			// 
			this.comboBoxTidePhaseUnits.FormattingEnabled = true;
			this.comboBoxTidePhaseUnits.Items.AddRange(new object[] {
			"deg F",
			"deg C",
			"deg K",
			"rad",
			"day"});
			this.comboBoxTidePhaseUnits.Location = new System.Drawing.Point(141, 72);
			this.comboBoxTidePhaseUnits.Name = "comboBoxTidePhaseUnits";
			this.comboBoxTidePhaseUnits.Size = new System.Drawing.Size(120, 21);
			this.comboBoxTidePhaseUnits.TabIndex = 3;
			this.comboBoxTidePhaseUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxColumnThree_SelectedIndexChanged);
			// 
			// labelPhaseUnits
			// 
			this.labelPhaseUnits.Location = new System.Drawing.Point(1, 72);
			this.labelPhaseUnits.Name = "labelPhaseUnits";
			this.labelPhaseUnits.Size = new System.Drawing.Size(138, 20);
			this.labelPhaseUnits.TabIndex = 0;
			this.labelPhaseUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxTideAmplitudeUnits
			// 
			this.comboBoxTideAmplitudeUnits.FormattingEnabled = true;
			this.comboBoxTideAmplitudeUnits.Items.AddRange(new object[] {
			"ft",
			"m",
			"cm"});
			this.comboBoxTideAmplitudeUnits.Location = new System.Drawing.Point(141, 45);
			this.comboBoxTideAmplitudeUnits.Name = "comboBoxTideAmplitudeUnits";
			this.comboBoxTideAmplitudeUnits.Size = new System.Drawing.Size(120, 21);
			this.comboBoxTideAmplitudeUnits.TabIndex = 2;
			this.comboBoxTideAmplitudeUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxColumnTwo_SelectedIndexChanged);
			// 
			// labelAmplitudeUnits
			// 
			this.labelAmplitudeUnits.Location = new System.Drawing.Point(1, 45);
			this.labelAmplitudeUnits.Name = "labelAmplitudeUnits";
			this.labelAmplitudeUnits.Size = new System.Drawing.Size(138, 20);
			this.labelAmplitudeUnits.TabIndex = 0;
			this.labelAmplitudeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxColumnOne
			// 
			this.comboBoxColumnOne.FormattingEnabled = true;
			this.comboBoxColumnOne.Items.AddRange(new object[] {
			"Speed",
			"Days",
			"Hours",
			"Minutes",
			"Seconds"});
			this.comboBoxColumnOne.Location = new System.Drawing.Point(141, 18);
			this.comboBoxColumnOne.Name = "comboBoxColumnOne";
			this.comboBoxColumnOne.Size = new System.Drawing.Size(120, 21);
			this.comboBoxColumnOne.TabIndex = 1;
			this.comboBoxColumnOne.SelectedIndexChanged += new System.EventHandler(this.comboBoxColumnOne_SelectedIndexChanged);
			// 
			// labelColumnOne
			// 
			this.labelColumnOne.Location = new System.Drawing.Point(1, 18);
			this.labelColumnOne.Name = "labelColumnOne";
			this.labelColumnOne.Size = new System.Drawing.Size(138, 20);
			this.labelColumnOne.TabIndex = 0;
			this.labelColumnOne.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.groupBoxConstituents);
			this.panelLeft.Controls.Add(this.groupBoxDisplay);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Padding = new System.Windows.Forms.Padding(8);
			this.panelLeft.Size = new System.Drawing.Size(283, 473);
			this.panelLeft.TabIndex = 1;
			// 
			// groupBoxConstituents
			// 
			this.groupBoxConstituents.Controls.Add(this.dataGridViewConstituents);
			this.groupBoxConstituents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxConstituents.Location = new System.Drawing.Point(8, 112);
			this.groupBoxConstituents.Name = "groupBoxConstituents";
			this.groupBoxConstituents.Size = new System.Drawing.Size(267, 353);
			this.groupBoxConstituents.TabIndex = 12;
			this.groupBoxConstituents.TabStop = false;
			// 
			// dataGridViewConstituents
			// 
			this.dataGridViewConstituents.AllowUserToAddRows = false;
			this.dataGridViewConstituents.AllowUserToDeleteRows = false;
			this.dataGridViewConstituents.AllowUserToResizeRows = false;
			this.dataGridViewConstituents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewConstituents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewConstituents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewConstituents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.TideID,
			this.TideName,
			this.TideSpeed,
			this.TideDays,
			this.TideHours,
			this.TideMinutes,
			this.TideSeconds});
			this.dataGridViewConstituents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewConstituents.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewConstituents.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewConstituents.Name = "dataGridViewConstituents";
			this.dataGridViewConstituents.RowHeadersVisible = false;
			this.dataGridViewConstituents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewConstituents.Size = new System.Drawing.Size(261, 334);
			this.dataGridViewConstituents.TabIndex = 2;
			this.dataGridViewConstituents.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewConstituents_CellFormatting);
			// 
			// TideID
			// 
			this.TideID.DataPropertyName = "ID";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideID.DefaultCellStyle = dataGridViewCellStyle2;
			this.TideID.Name = "TideID";
			this.TideID.ReadOnly = true;
			this.TideID.Width = 45;
			// 
			// TideName
			// 
			this.TideName.DataPropertyName = "Name";
			this.TideName.Name = "TideName";
			this.TideName.ReadOnly = true;
			this.TideName.Width = 64;
			// 
			// TideSpeed
			// 
			this.TideSpeed.DataPropertyName = "Speed";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideSpeed.DefaultCellStyle = dataGridViewCellStyle3;
			this.TideSpeed.Name = "TideSpeed";
			this.TideSpeed.ReadOnly = true;
			this.TideSpeed.Visible = false;
			this.TideSpeed.Width = 80;
			// 
			// TideDays
			// 
			this.TideDays.DataPropertyName = "Days";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideDays.DefaultCellStyle = dataGridViewCellStyle4;
			this.TideDays.Name = "TideDays";
			this.TideDays.ReadOnly = true;
			this.TideDays.Visible = false;
			this.TideDays.Width = 80;
			// 
			// TideHours
			// 
			this.TideHours.DataPropertyName = "Hours";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideHours.DefaultCellStyle = dataGridViewCellStyle5;
			this.TideHours.Name = "TideHours";
			this.TideHours.ReadOnly = true;
			this.TideHours.Visible = false;
			this.TideHours.Width = 80;
			// 
			// TideMinutes
			// 
			this.TideMinutes.DataPropertyName = "Minutes";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideMinutes.DefaultCellStyle = dataGridViewCellStyle6;
			this.TideMinutes.Name = "TideMinutes";
			this.TideMinutes.ReadOnly = true;
			this.TideMinutes.Visible = false;
			this.TideMinutes.Width = 80;
			// 
			// TideSeconds
			// 
			this.TideSeconds.DataPropertyName = "Seconds";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.TideSeconds.DefaultCellStyle = dataGridViewCellStyle7;
			this.TideSeconds.Name = "TideSeconds";
			this.TideSeconds.ReadOnly = true;
			this.TideSeconds.Visible = false;
			this.TideSeconds.Width = 80;
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.groupBoxStationTides);
			this.panelRight.Controls.Add(this.panelTideButtons);
			this.panelRight.Controls.Add(this.panelBottom);
			this.panelRight.Controls.Add(this.panelTop);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(283, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(473, 473);
			this.panelRight.TabIndex = 2;
			// 
			// groupBoxStationTides
			// 
			this.groupBoxStationTides.Controls.Add(this.dataGridViewStationTides);
			this.groupBoxStationTides.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxStationTides.Location = new System.Drawing.Point(31, 193);
			this.groupBoxStationTides.Name = "groupBoxStationTides";
			this.groupBoxStationTides.Size = new System.Drawing.Size(442, 246);
			this.groupBoxStationTides.TabIndex = 14;
			this.groupBoxStationTides.TabStop = false;
			// 
			// dataGridViewStationTides
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle8.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewStationTides.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
			this.dataGridViewStationTides.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewStationTides.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.StationTideID,
			this.StationTideName,
			this.StationTideSpeed,
			this.StationTideDays,
			this.StationTideHours,
			this.StationTideMinutes,
			this.StationTideSeconds,
			this.StationTideAmplitude,
			this.StationTidePhase});
			// Set once the columns are in: Mono sizes them over the new row, which has no cells yet while they are added.
			this.dataGridViewStationTides.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGridViewStationTides.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewStationTides.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewStationTides.Name = "dataGridViewStationTides";
			this.dataGridViewStationTides.Size = new System.Drawing.Size(436, 227);
			this.dataGridViewStationTides.TabIndex = 0;
			this.dataGridViewStationTides.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
			this.dataGridViewStationTides.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewConstituents_RowPostPaint);
			this.dataGridViewStationTides.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewStationTides_KeyDown);
			// 
			// StationTideID
			// 
			this.StationTideID.DataPropertyName = "ID";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideID.DefaultCellStyle = dataGridViewCellStyle9;
			this.StationTideID.Name = "StationTideID";
			this.StationTideID.ReadOnly = true;
			this.StationTideID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideID.Width = 45;
			// 
			// StationTideName
			// 
			this.StationTideName.DataPropertyName = "Name";
			this.StationTideName.Name = "StationTideName";
			this.StationTideName.ReadOnly = true;
			this.StationTideName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideName.Width = 64;
			// 
			// StationTideSpeed
			// 
			this.StationTideSpeed.DataPropertyName = "Speed";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideSpeed.DefaultCellStyle = dataGridViewCellStyle10;
			this.StationTideSpeed.Name = "StationTideSpeed";
			this.StationTideSpeed.ReadOnly = true;
			this.StationTideSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideSpeed.Visible = false;
			this.StationTideSpeed.Width = 80;
			// 
			// StationTideDays
			// 
			this.StationTideDays.DataPropertyName = "Days";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideDays.DefaultCellStyle = dataGridViewCellStyle11;
			this.StationTideDays.Name = "StationTideDays";
			this.StationTideDays.ReadOnly = true;
			this.StationTideDays.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideDays.Visible = false;
			this.StationTideDays.Width = 80;
			// 
			// StationTideHours
			// 
			this.StationTideHours.DataPropertyName = "Hours";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideHours.DefaultCellStyle = dataGridViewCellStyle12;
			this.StationTideHours.Name = "StationTideHours";
			this.StationTideHours.ReadOnly = true;
			this.StationTideHours.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideHours.Visible = false;
			this.StationTideHours.Width = 80;
			// 
			// StationTideMinutes
			// 
			this.StationTideMinutes.DataPropertyName = "Minutes";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideMinutes.DefaultCellStyle = dataGridViewCellStyle13;
			this.StationTideMinutes.Name = "StationTideMinutes";
			this.StationTideMinutes.ReadOnly = true;
			this.StationTideMinutes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideMinutes.Visible = false;
			this.StationTideMinutes.Width = 80;
			// 
			// StationTideSeconds
			// 
			this.StationTideSeconds.DataPropertyName = "Seconds";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideSeconds.DefaultCellStyle = dataGridViewCellStyle14;
			this.StationTideSeconds.Name = "StationTideSeconds";
			this.StationTideSeconds.ReadOnly = true;
			this.StationTideSeconds.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideSeconds.Visible = false;
			this.StationTideSeconds.Width = 80;
			// 
			// StationTideAmplitude
			// 
			this.StationTideAmplitude.DataPropertyName = "Amplitude";
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTideAmplitude.DefaultCellStyle = dataGridViewCellStyle15;
			this.StationTideAmplitude.Name = "StationTideAmplitude";
			this.StationTideAmplitude.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTideAmplitude.Width = 99;
			// 
			// StationTidePhase
			// 
			this.StationTidePhase.DataPropertyName = "Phase";
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.StationTidePhase.DefaultCellStyle = dataGridViewCellStyle16;
			this.StationTidePhase.Name = "StationTidePhase";
			this.StationTidePhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StationTidePhase.Width = 92;
			// 
			// panelTideButtons
			// 
			this.panelTideButtons.Controls.Add(this.buttonClearTides);
			this.panelTideButtons.Controls.Add(this.buttonRemoveStationTide);
			this.panelTideButtons.Controls.Add(this.buttonAdd2Station);
			this.panelTideButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTideButtons.Location = new System.Drawing.Point(0, 193);
			this.panelTideButtons.Name = "panelTideButtons";
			this.panelTideButtons.Size = new System.Drawing.Size(31, 246);
			this.panelTideButtons.TabIndex = 13;
			// 
			// buttonClearTides
			// 
			this.buttonClearTides.Image = Properties.Resources._751;
			this.buttonClearTides.Location = new System.Drawing.Point(0, 101);
			this.buttonClearTides.Name = "buttonClearTides";
			this.buttonClearTides.Size = new System.Drawing.Size(28, 27);
			this.buttonClearTides.TabIndex = 2;
			this.buttonClearTides.UseVisualStyleBackColor = true;
			this.buttonClearTides.Click += new System.EventHandler(this.buttonClearTides_Click);
			// 
			// buttonRemoveStationTide
			// 
			this.buttonRemoveStationTide.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveStationTide.Image")));
			this.buttonRemoveStationTide.Location = new System.Drawing.Point(0, 68);
			this.buttonRemoveStationTide.Name = "buttonRemoveStationTide";
			this.buttonRemoveStationTide.Size = new System.Drawing.Size(28, 27);
			this.buttonRemoveStationTide.TabIndex = 1;
			this.buttonRemoveStationTide.UseVisualStyleBackColor = true;
			this.buttonRemoveStationTide.Click += new System.EventHandler(this.buttonRemoveStationTide_Click);
			// 
			// buttonAdd2Station
			// 
			this.buttonAdd2Station.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd2Station.Image")));
			this.buttonAdd2Station.Location = new System.Drawing.Point(0, 35);
			this.buttonAdd2Station.Name = "buttonAdd2Station";
			this.buttonAdd2Station.Size = new System.Drawing.Size(28, 27);
			this.buttonAdd2Station.TabIndex = 0;
			this.buttonAdd2Station.UseVisualStyleBackColor = true;
			this.buttonAdd2Station.Click += new System.EventHandler(this.buttonAdd2Station_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 439);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(473, 34);
			this.panelBottom.TabIndex = 20;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(372, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(252, 6);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.btnSaveToFile_Click);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.groupBoxTime);
			this.panelTop.Controls.Add(this.groupBoxStation);
			this.panelTop.Controls.Add(this.numericUpDownStationNumber);
			this.panelTop.Controls.Add(this.buttonPlot);
			this.panelTop.Controls.Add(this.buttonSaveAs);
			this.panelTop.Controls.Add(this.buttonRemoveStation);
			this.panelTop.Controls.Add(this.buttonAddStation);
			this.panelTop.Controls.Add(this.buttonEditName);
			this.panelTop.Controls.Add(this.buttonOpenTides);
			this.panelTop.Controls.Add(this.textBoxNumStations);
			this.panelTop.Controls.Add(this.labelStationNumber);
			this.panelTop.Controls.Add(this.labelNumStations);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(473, 193);
			this.panelTop.TabIndex = 0;
			// 
			// groupBoxTime
			// 
			this.groupBoxTime.Controls.Add(this.checkBoxTimeDuration);
			this.groupBoxTime.Controls.Add(this.textBoxStartTimeStep);
			this.groupBoxTime.Controls.Add(this.labelTimeStep);
			this.groupBoxTime.Controls.Add(this.textBoxStartDuration);
			this.groupBoxTime.Controls.Add(this.labelDuration);
			this.groupBoxTime.Controls.Add(this.textBoxStartTime);
			this.groupBoxTime.Controls.Add(this.labelStartTime);
			this.groupBoxTime.Location = new System.Drawing.Point(289, 63);
			this.groupBoxTime.Name = "groupBoxTime";
			this.groupBoxTime.Size = new System.Drawing.Size(172, 123);
			this.groupBoxTime.TabIndex = 11;
			this.groupBoxTime.TabStop = false;
			// 
			// checkBoxTimeDuration
			// 
			this.checkBoxTimeDuration.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxTimeDuration.Location = new System.Drawing.Point(4, 20);
			this.checkBoxTimeDuration.Name = "checkBoxTimeDuration";
			this.checkBoxTimeDuration.Size = new System.Drawing.Size(162, 17);
			this.checkBoxTimeDuration.TabIndex = 1;
			this.checkBoxTimeDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxTimeDuration.UseVisualStyleBackColor = true;
			this.checkBoxTimeDuration.CheckedChanged += new System.EventHandler(this.checkBoxTimeDuration_CheckedChanged);
			// 
			// textBoxStartTimeStep
			// 
			this.textBoxStartTimeStep.Location = new System.Drawing.Point(126, 93);
			this.textBoxStartTimeStep.Name = "textBoxStartTimeStep";
			this.textBoxStartTimeStep.Size = new System.Drawing.Size(40, 20);
			this.textBoxStartTimeStep.TabIndex = 4;
			// 
			// labelTimeStep
			// 
			this.labelTimeStep.Location = new System.Drawing.Point(4, 93);
			this.labelTimeStep.Name = "labelTimeStep";
			this.labelTimeStep.Size = new System.Drawing.Size(120, 20);
			this.labelTimeStep.TabIndex = 0;
			this.labelTimeStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxStartDuration
			// 
			this.textBoxStartDuration.Location = new System.Drawing.Point(126, 67);
			this.textBoxStartDuration.Name = "textBoxStartDuration";
			this.textBoxStartDuration.Size = new System.Drawing.Size(40, 20);
			this.textBoxStartDuration.TabIndex = 3;
			// 
			// labelDuration
			// 
			this.labelDuration.Location = new System.Drawing.Point(4, 67);
			this.labelDuration.Name = "labelDuration";
			this.labelDuration.Size = new System.Drawing.Size(120, 20);
			this.labelDuration.TabIndex = 0;
			this.labelDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxStartTime
			// 
			this.textBoxStartTime.Location = new System.Drawing.Point(126, 42);
			this.textBoxStartTime.Name = "textBoxStartTime";
			this.textBoxStartTime.Size = new System.Drawing.Size(40, 20);
			this.textBoxStartTime.TabIndex = 2;
			// 
			// labelStartTime
			// 
			this.labelStartTime.Location = new System.Drawing.Point(4, 42);
			this.labelStartTime.Name = "labelStartTime";
			this.labelStartTime.Size = new System.Drawing.Size(120, 20);
			this.labelStartTime.TabIndex = 0;
			this.labelStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxStation
			// 
			this.groupBoxStation.Controls.Add(this.textBoxLocalTimeZone);
			this.groupBoxStation.Controls.Add(this.labelTimeZone);
			this.groupBoxStation.Controls.Add(this.textBoxLatitude);
			this.groupBoxStation.Controls.Add(this.labelLatitude);
			this.groupBoxStation.Controls.Add(this.textBoxLongitude);
			this.groupBoxStation.Controls.Add(this.labelLongitude);
			this.groupBoxStation.Controls.Add(this.textBoxDatum);
			this.groupBoxStation.Controls.Add(this.labelAmplitude);
			this.groupBoxStation.Controls.Add(this.textBoxStationName);
			this.groupBoxStation.Controls.Add(this.labelStationName);
			this.groupBoxStation.Location = new System.Drawing.Point(6, 63);
			this.groupBoxStation.Name = "groupBoxStation";
			this.groupBoxStation.Size = new System.Drawing.Size(281, 123);
			this.groupBoxStation.TabIndex = 10;
			this.groupBoxStation.TabStop = false;
			// 
			// textBoxLocalTimeZone
			// 
			this.textBoxLocalTimeZone.Location = new System.Drawing.Point(235, 76);
			this.textBoxLocalTimeZone.Name = "textBoxLocalTimeZone";
			this.textBoxLocalTimeZone.Size = new System.Drawing.Size(40, 20);
			this.textBoxLocalTimeZone.TabIndex = 5;
			// 
			// labelTimeZone
			// 
			this.labelTimeZone.Location = new System.Drawing.Point(149, 76);
			this.labelTimeZone.Name = "labelTimeZone";
			this.labelTimeZone.Size = new System.Drawing.Size(87, 20);
			this.labelTimeZone.TabIndex = 0;
			this.labelTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxLatitude
			// 
			this.textBoxLatitude.Location = new System.Drawing.Point(214, 47);
			this.textBoxLatitude.Name = "textBoxLatitude";
			this.textBoxLatitude.Size = new System.Drawing.Size(61, 20);
			this.textBoxLatitude.TabIndex = 3;
			// 
			// labelLatitude
			// 
			this.labelLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLatitude.Location = new System.Drawing.Point(155, 47);
			this.labelLatitude.Name = "labelLatitude";
			this.labelLatitude.Size = new System.Drawing.Size(60, 20);
			this.labelLatitude.TabIndex = 0;
			this.labelLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxLongitude
			// 
			this.textBoxLongitude.Location = new System.Drawing.Point(103, 47);
			this.textBoxLongitude.Name = "textBoxLongitude";
			this.textBoxLongitude.Size = new System.Drawing.Size(46, 20);
			this.textBoxLongitude.TabIndex = 2;
			// 
			// labelLongitude
			// 
			this.labelLongitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLongitude.Location = new System.Drawing.Point(9, 47);
			this.labelLongitude.Name = "labelLongitude";
			this.labelLongitude.Size = new System.Drawing.Size(92, 20);
			this.labelLongitude.TabIndex = 0;
			this.labelLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxDatum
			// 
			this.textBoxDatum.Location = new System.Drawing.Point(103, 76);
			this.textBoxDatum.Name = "textBoxDatum";
			this.textBoxDatum.Size = new System.Drawing.Size(40, 20);
			this.textBoxDatum.TabIndex = 4;
			// 
			// labelAmplitude
			// 
			this.labelAmplitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelAmplitude.Location = new System.Drawing.Point(6, 76);
			this.labelAmplitude.Name = "labelAmplitude";
			this.labelAmplitude.Size = new System.Drawing.Size(95, 20);
			this.labelAmplitude.TabIndex = 0;
			this.labelAmplitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxStationName
			// 
			this.textBoxStationName.Location = new System.Drawing.Point(103, 19);
			this.textBoxStationName.Name = "textBoxStationName";
			this.textBoxStationName.Size = new System.Drawing.Size(172, 20);
			this.textBoxStationName.TabIndex = 1;
			// 
			// labelStationName
			// 
			this.labelStationName.Location = new System.Drawing.Point(26, 19);
			this.labelStationName.Name = "labelStationName";
			this.labelStationName.Size = new System.Drawing.Size(75, 20);
			this.labelStationName.TabIndex = 0;
			this.labelStationName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownStationNumber
			// 
			this.numericUpDownStationNumber.Enabled = false;
			this.numericUpDownStationNumber.Location = new System.Drawing.Point(140, 37);
			this.numericUpDownStationNumber.Name = "numericUpDownStationNumber";
			this.numericUpDownStationNumber.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownStationNumber.TabIndex = 6;
			this.numericUpDownStationNumber.ValueChanged += new System.EventHandler(this.StationNumber_ValueChanged);
			// 
			// buttonPlot
			// 
			this.buttonPlot.Location = new System.Drawing.Point(284, 35);
			this.buttonPlot.Name = "buttonPlot";
			this.buttonPlot.Size = new System.Drawing.Size(75, 23);
			this.buttonPlot.TabIndex = 8;
			this.buttonPlot.UseVisualStyleBackColor = true;
			this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
			// 
			// buttonSaveAs
			// 
			this.buttonSaveAs.Location = new System.Drawing.Point(373, 35);
			this.buttonSaveAs.Name = "buttonSaveAs";
			this.buttonSaveAs.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveAs.TabIndex = 9;
			this.buttonSaveAs.UseVisualStyleBackColor = true;
			this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
			// 
			// buttonRemoveStation
			// 
			this.buttonRemoveStation.Location = new System.Drawing.Point(203, 35);
			this.buttonRemoveStation.Name = "buttonRemoveStation";
			this.buttonRemoveStation.Size = new System.Drawing.Size(75, 23);
			this.buttonRemoveStation.TabIndex = 7;
			this.buttonRemoveStation.UseVisualStyleBackColor = true;
			this.buttonRemoveStation.Click += new System.EventHandler(this.buttonRemoveStation_Click);
			// 
			// buttonAddStation
			// 
			this.buttonAddStation.Location = new System.Drawing.Point(203, 7);
			this.buttonAddStation.Name = "buttonAddStation";
			this.buttonAddStation.Size = new System.Drawing.Size(75, 23);
			this.buttonAddStation.TabIndex = 3;
			this.buttonAddStation.UseVisualStyleBackColor = true;
			this.buttonAddStation.Click += new System.EventHandler(this.buttonAddStation_Click);
			// 
			// buttonEditName
			// 
			this.buttonEditName.Location = new System.Drawing.Point(284, 7);
			this.buttonEditName.Name = "buttonEditName";
			this.buttonEditName.Size = new System.Drawing.Size(75, 23);
			this.buttonEditName.TabIndex = 4;
			this.buttonEditName.UseVisualStyleBackColor = true;
			this.buttonEditName.Click += new System.EventHandler(this.buttonEditName_Click);
			// 
			// buttonOpenTides
			// 
			this.buttonOpenTides.Location = new System.Drawing.Point(373, 7);
			this.buttonOpenTides.Name = "buttonOpenTides";
			this.buttonOpenTides.Size = new System.Drawing.Size(75, 23);
			this.buttonOpenTides.TabIndex = 5;
			this.buttonOpenTides.UseVisualStyleBackColor = true;
			this.buttonOpenTides.Click += new System.EventHandler(this.buttonOpenTides_Click);
			// 
			// textBoxNumStations
			// 
			this.textBoxNumStations.Location = new System.Drawing.Point(140, 9);
			this.textBoxNumStations.Name = "textBoxNumStations";
			this.textBoxNumStations.ReadOnly = true;
			this.textBoxNumStations.Size = new System.Drawing.Size(40, 20);
			this.textBoxNumStations.TabIndex = 2;
			// 
			// labelStationNumber
			// 
			this.labelStationNumber.Location = new System.Drawing.Point(27, 37);
			this.labelStationNumber.Name = "labelStationNumber";
			this.labelStationNumber.Size = new System.Drawing.Size(109, 20);
			this.labelStationNumber.TabIndex = 1;
			this.labelStationNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNumStations
			// 
			this.labelNumStations.Location = new System.Drawing.Point(7, 9);
			this.labelNumStations.Name = "labelNumStations";
			this.labelNumStations.Size = new System.Drawing.Size(129, 20);
			this.labelNumStations.TabIndex = 1;
			this.labelNumStations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle17;
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 40;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Width = 70;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "Speed";
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle18;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Visible = false;
			this.dataGridViewTextBoxColumn3.Width = 80;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.DataPropertyName = "Days";
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle19;
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.Visible = false;
			this.dataGridViewTextBoxColumn4.Width = 80;
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.DataPropertyName = "Hours";
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle20;
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.Visible = false;
			this.dataGridViewTextBoxColumn5.Width = 80;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.DataPropertyName = "Minutes";
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle21;
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.Visible = false;
			this.dataGridViewTextBoxColumn6.Width = 80;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.DataPropertyName = "Seconds";
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle22;
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.Visible = false;
			this.dataGridViewTextBoxColumn7.Width = 80;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.DataPropertyName = "ID";
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle23;
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.ReadOnly = true;
			this.dataGridViewTextBoxColumn8.Width = 40;
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.DataPropertyName = "Name";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.ReadOnly = true;
			this.dataGridViewTextBoxColumn9.Width = 70;
			// 
			// dataGridViewTextBoxColumn10
			// 
			this.dataGridViewTextBoxColumn10.DataPropertyName = "Speed";
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle24;
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.ReadOnly = true;
			this.dataGridViewTextBoxColumn10.Visible = false;
			this.dataGridViewTextBoxColumn10.Width = 80;
			// 
			// dataGridViewTextBoxColumn11
			// 
			this.dataGridViewTextBoxColumn11.DataPropertyName = "Days";
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle25;
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn11.ReadOnly = true;
			this.dataGridViewTextBoxColumn11.Visible = false;
			this.dataGridViewTextBoxColumn11.Width = 80;
			// 
			// dataGridViewTextBoxColumn12
			// 
			this.dataGridViewTextBoxColumn12.DataPropertyName = "Hours";
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle26;
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn12.ReadOnly = true;
			this.dataGridViewTextBoxColumn12.Visible = false;
			this.dataGridViewTextBoxColumn12.Width = 80;
			// 
			// dataGridViewTextBoxColumn13
			// 
			this.dataGridViewTextBoxColumn13.DataPropertyName = "Minutes";
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle27;
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn13.ReadOnly = true;
			this.dataGridViewTextBoxColumn13.Visible = false;
			this.dataGridViewTextBoxColumn13.Width = 80;
			// 
			// dataGridViewTextBoxColumn14
			// 
			this.dataGridViewTextBoxColumn14.DataPropertyName = "Seconds";
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle28;
			this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			this.dataGridViewTextBoxColumn14.ReadOnly = true;
			this.dataGridViewTextBoxColumn14.Visible = false;
			this.dataGridViewTextBoxColumn14.Width = 80;
			// 
			// dataGridViewTextBoxColumn15
			// 
			this.dataGridViewTextBoxColumn15.DataPropertyName = "Amplitude";
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle29;
			this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			this.dataGridViewTextBoxColumn15.Width = 80;
			// 
			// dataGridViewTextBoxColumn16
			// 
			this.dataGridViewTextBoxColumn16.DataPropertyName = "Phase";
			dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle30;
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn16.Width = 70;
			// 
			// frmAstroTides
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(756, 473);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAstroTides";
			this.Load += new System.EventHandler(this.frmAstroTides_Load);
			this.groupBoxDisplay.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.groupBoxConstituents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewConstituents)).EndInit();
			this.panelRight.ResumeLayout(false);
			this.groupBoxStationTides.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStationTides)).EndInit();
			this.panelTideButtons.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.groupBoxTime.ResumeLayout(false);
			this.groupBoxTime.PerformLayout();
			this.groupBoxStation.ResumeLayout(false);
			this.groupBoxStation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStationNumber)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBoxDisplay;
		private System.Windows.Forms.ComboBox comboBoxTidePhaseUnits;
		private System.Windows.Forms.Label labelPhaseUnits;
		private System.Windows.Forms.ComboBox comboBoxTideAmplitudeUnits;
		private System.Windows.Forms.Label labelAmplitudeUnits;
		private System.Windows.Forms.ComboBox comboBoxColumnOne;
		private System.Windows.Forms.Label labelColumnOne;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.GroupBox groupBoxConstituents;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.GroupBox groupBoxTime;
		private System.Windows.Forms.TextBox textBoxStartTimeStep;
		private System.Windows.Forms.Label labelTimeStep;
		private System.Windows.Forms.TextBox textBoxStartDuration;
		private System.Windows.Forms.Label labelDuration;
		private System.Windows.Forms.TextBox textBoxStartTime;
		private System.Windows.Forms.Label labelStartTime;
		private System.Windows.Forms.GroupBox groupBoxStation;
		private System.Windows.Forms.TextBox textBoxLocalTimeZone;
		private System.Windows.Forms.Label labelTimeZone;
		private System.Windows.Forms.TextBox textBoxDatum;
		private System.Windows.Forms.Label labelAmplitude;
		private System.Windows.Forms.TextBox textBoxStationName;
		private System.Windows.Forms.Label labelStationName;
		private System.Windows.Forms.NumericUpDown numericUpDownStationNumber;
		private System.Windows.Forms.Button buttonSaveAs;
		private System.Windows.Forms.Button buttonOpenTides;
		private System.Windows.Forms.TextBox textBoxNumStations;
		private System.Windows.Forms.Label labelStationNumber;
		private System.Windows.Forms.Label labelNumStations;
		private System.Windows.Forms.GroupBox groupBoxStationTides;
		private System.Windows.Forms.DataGridView dataGridViewStationTides;
		private System.Windows.Forms.Panel panelTideButtons;
		private System.Windows.Forms.Button buttonClearTides;
		private System.Windows.Forms.Button buttonRemoveStationTide;
		private System.Windows.Forms.Button buttonAdd2Station;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.DataGridView dataGridViewConstituents;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideID;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideName;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideSpeed;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideDays;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideHours;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideMinutes;
		private System.Windows.Forms.DataGridViewTextBoxColumn TideSeconds;
		private System.Windows.Forms.Button buttonRemoveStation;
		private System.Windows.Forms.Button buttonAddStation;
		private System.Windows.Forms.Button buttonPlot;
		private System.Windows.Forms.Button buttonEditName;
		private System.Windows.Forms.TextBox textBoxLongitude;
		private System.Windows.Forms.Label labelLongitude;
		private System.Windows.Forms.CheckBox checkBoxTimeDuration;
		private System.Windows.Forms.TextBox textBoxLatitude;
		private System.Windows.Forms.Label labelLatitude;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideID;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideName;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideSpeed;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideDays;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideHours;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideMinutes;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideSeconds;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTideAmplitude;
		private System.Windows.Forms.DataGridViewTextBoxColumn StationTidePhase;
	}
}
