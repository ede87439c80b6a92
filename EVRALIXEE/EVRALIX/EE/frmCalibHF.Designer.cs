namespace EVRALIX.EE
{
    partial class frmCalibHF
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibHF));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cbMultiCol = new System.Windows.Forms.CheckBox();
            this.cbLoadExisting = new System.Windows.Forms.CheckBox();
            this.cbResults = new System.Windows.Forms.CheckBox();
            this.cbUseLayout = new System.Windows.Forms.CheckBox();
            this.cbGenExported = new System.Windows.Forms.CheckBox();
            this.btnLayout = new System.Windows.Forms.Button();
            this.lbLayout = new System.Windows.Forms.Label();
            this.gbPeriod = new System.Windows.Forms.GroupBox();
            this.cbEntirePeriodSelected = new System.Windows.Forms.CheckBox();
            this.cbEntireModelSeriesData = new System.Windows.Forms.CheckBox();
            this.tbDStart = new System.Windows.Forms.TextBox();
            this.lbTOff = new System.Windows.Forms.Label();
            this.lbTEnd = new System.Windows.Forms.Label();
            this.lbTStart = new System.Windows.Forms.Label();
            this.tbTEnd = new System.Windows.Forms.TextBox();
            this.tbTStart = new System.Windows.Forms.TextBox();
            this.tbTOff = new System.Windows.Forms.TextBox();
            this.tbDEnd = new System.Windows.Forms.TextBox();
            this.tbTTol = new System.Windows.Forms.TextBox();
            this.lbTTol = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbNSta = new System.Windows.Forms.Label();
            this.tbNSta = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.miCopy = new System.Windows.Forms.ToolStripButton();
            this.miPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miDuplicateRow = new System.Windows.Forms.ToolStripButton();
            this.miDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLoadCal = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveCal = new System.Windows.Forms.ToolStripButton();
            this.tsbReport = new System.Windows.Forms.ToolStripButton();
            this.btnStatistics = new System.Windows.Forms.Button();
            this.btnPlot = new System.Windows.Forms.Button();
            this.dgvStations = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridViewCheckBoxColumn1 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.X = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Y = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.K = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Depth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EFDCParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDataH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GrpID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClsID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbPeriod.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStations)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.Status1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 431);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1040, 22);
            this.statusStrip1.TabIndex = 57;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // Status1
            // 
            this.Status1.Name = "Status1";
            this.Status1.Size = new System.Drawing.Size(801, 17);
            this.Status1.Spring = true;
            this.Status1.Text = "Ready";
            this.Status1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 16);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbOptions);
            this.panel1.Controls.Add(this.gbPeriod);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lbNSta);
            this.panel1.Controls.Add(this.tbNSta);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.btnStatistics);
            this.panel1.Controls.Add(this.btnPlot);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1040, 158);
            this.panel1.TabIndex = 1;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cbMultiCol);
            this.gbOptions.Controls.Add(this.cbLoadExisting);
            this.gbOptions.Controls.Add(this.cbResults);
            this.gbOptions.Controls.Add(this.cbUseLayout);
            this.gbOptions.Controls.Add(this.cbGenExported);
            this.gbOptions.Controls.Add(this.btnLayout);
            this.gbOptions.Controls.Add(this.lbLayout);
            this.gbOptions.Location = new System.Drawing.Point(405, 3);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(322, 121);
            this.gbOptions.TabIndex = 59;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // cbMultiCol
            // 
            this.cbMultiCol.AutoSize = true;
            this.cbMultiCol.Enabled = false;
            this.cbMultiCol.Location = new System.Drawing.Point(38, 57);
            this.cbMultiCol.Name = "cbMultiCol";
            this.cbMultiCol.Size = new System.Drawing.Size(123, 17);
            this.cbMultiCol.TabIndex = 62;
            this.cbMultiCol.Text = "Multiple columns";
            this.toolTip1.SetToolTip(this.cbMultiCol, "Export each station to its own file");
            this.cbMultiCol.UseVisualStyleBackColor = true;
            // 
            // cbLoadExisting
            // 
            this.cbLoadExisting.AutoSize = true;
            this.cbLoadExisting.Location = new System.Drawing.Point(6, 75);
            this.cbLoadExisting.Name = "cbLoadExisting";
            this.cbLoadExisting.Size = new System.Drawing.Size(171, 17);
            this.cbLoadExisting.TabIndex = 1;
            this.cbLoadExisting.Text = "Load existing exported files";
            this.cbLoadExisting.UseVisualStyleBackColor = true;
            // 
            // cbResults
            // 
            this.cbResults.AutoSize = true;
            this.cbResults.Location = new System.Drawing.Point(6, 17);
            this.cbResults.Name = "cbResults";
            this.cbResults.Size = new System.Drawing.Size(127, 17);
            this.cbResults.TabIndex = 6;
            this.cbResults.Text = "Reload model results";
            this.cbResults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbResults.UseVisualStyleBackColor = true;
            // 
            // cbUseLayout
            // 
            this.cbUseLayout.AutoSize = true;
            this.cbUseLayout.Location = new System.Drawing.Point(6, 97);
            this.cbUseLayout.Name = "cbUseLayout";
            this.cbUseLayout.Size = new System.Drawing.Size(160, 17);
            this.cbUseLayout.TabIndex = 56;
            this.cbUseLayout.Text = "Use layout file";
            this.cbUseLayout.UseVisualStyleBackColor = true;
            this.cbUseLayout.CheckedChanged += new System.EventHandler(this.cbUseLayout_CheckedChanged);
            // 
            // cbGenExported
            // 
            this.cbGenExported.AutoSize = true;
            this.cbGenExported.Location = new System.Drawing.Point(6, 39);
            this.cbGenExported.Name = "cbGenExported";
            this.cbGenExported.Size = new System.Drawing.Size(233, 17);
            this.cbGenExported.TabIndex = 2;
            this.cbGenExported.Text = "Export plot data to CSV files";
            this.cbGenExported.UseVisualStyleBackColor = true;
            this.cbGenExported.CheckedChanged += new System.EventHandler(this.cbGenExported_CheckedChanged);
            // 
            // btnLayout
            // 
            this.btnLayout.Location = new System.Drawing.Point(291, 95);
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new System.Drawing.Size(25, 19);
            this.btnLayout.TabIndex = 57;
            this.btnLayout.Text = "...";
            this.toolTip1.SetToolTip(this.btnLayout, "Select a layout file");
            this.btnLayout.UseVisualStyleBackColor = true;
            this.btnLayout.Click += new System.EventHandler(this.btnLayout_Click);
            // 
            // lbLayout
            // 
            this.lbLayout.Location = new System.Drawing.Point(204, 95);
            this.lbLayout.Name = "lbLayout";
            this.lbLayout.Size = new System.Drawing.Size(86, 20);
            this.lbLayout.TabIndex = 58;
            this.lbLayout.Text = "Layout file";
            this.lbLayout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbPeriod
            // 
            this.gbPeriod.Controls.Add(this.cbEntirePeriodSelected);
            this.gbPeriod.Controls.Add(this.cbEntireModelSeriesData);
            this.gbPeriod.Controls.Add(this.tbDStart);
            this.gbPeriod.Controls.Add(this.lbTOff);
            this.gbPeriod.Controls.Add(this.lbTEnd);
            this.gbPeriod.Controls.Add(this.lbTStart);
            this.gbPeriod.Controls.Add(this.tbTEnd);
            this.gbPeriod.Controls.Add(this.tbTStart);
            this.gbPeriod.Controls.Add(this.tbTOff);
            this.gbPeriod.Controls.Add(this.tbDEnd);
            this.gbPeriod.Controls.Add(this.tbTTol);
            this.gbPeriod.Controls.Add(this.lbTTol);
            this.gbPeriod.Location = new System.Drawing.Point(3, 3);
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.Size = new System.Drawing.Size(396, 121);
            this.gbPeriod.TabIndex = 60;
            this.gbPeriod.TabStop = false;
            this.gbPeriod.Text = "Period";
            // 
            // cbEntirePeriodSelected
            // 
            this.cbEntirePeriodSelected.AutoSize = true;
            this.cbEntirePeriodSelected.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEntirePeriodSelected.Location = new System.Drawing.Point(303, 70);
            this.cbEntirePeriodSelected.Name = "cbEntirePeriodSelected";
            this.cbEntirePeriodSelected.Size = new System.Drawing.Size(85, 17);
            this.cbEntirePeriodSelected.TabIndex = 17;
            this.cbEntirePeriodSelected.Text = "Entire period";
            this.toolTip1.SetToolTip(this.cbEntirePeriodSelected, "Use the entire model period");
            this.cbEntirePeriodSelected.UseVisualStyleBackColor = true;
            this.cbEntirePeriodSelected.CheckedChanged += new System.EventHandler(this.cbEntirePeriodSelected_CheckedChanged);
            // 
            // cbEntireModelSeriesData
            // 
            this.cbEntireModelSeriesData.AutoSize = true;
            this.cbEntireModelSeriesData.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEntireModelSeriesData.Location = new System.Drawing.Point(277, 97);
            this.cbEntireModelSeriesData.Name = "cbEntireModelSeriesData";
            this.cbEntireModelSeriesData.Size = new System.Drawing.Size(111, 17);
            this.cbEntireModelSeriesData.TabIndex = 16;
            this.cbEntireModelSeriesData.Text = "Entire data series";
            this.toolTip1.SetToolTip(this.cbEntireModelSeriesData, "Show the entire observed data series");
            this.cbEntireModelSeriesData.UseVisualStyleBackColor = true;
            // 
            // tbDStart
            // 
            this.tbDStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDStart.Location = new System.Drawing.Point(243, 15);
            this.tbDStart.Name = "tbDStart";
            this.tbDStart.ReadOnly = true;
            this.tbDStart.Size = new System.Drawing.Size(145, 20);
            this.tbDStart.TabIndex = 5;
            this.tbDStart.Text = "";
            // 
            // lbTOff
            // 
            this.lbTOff.Location = new System.Drawing.Point(9, 94);
            this.lbTOff.Name = "lbTOff";
            this.lbTOff.Size = new System.Drawing.Size(168, 20);
            this.lbTOff.TabIndex = 14;
            this.lbTOff.Text = "Time offset (days)";
            this.lbTOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTEnd
            // 
            this.lbTEnd.Location = new System.Drawing.Point(88, 42);
            this.lbTEnd.Name = "lbTEnd";
            this.lbTEnd.Size = new System.Drawing.Size(89, 20);
            this.lbTEnd.TabIndex = 11;
            this.lbTEnd.Text = "End (days)";
            this.lbTEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTStart
            // 
            this.lbTStart.Location = new System.Drawing.Point(88, 15);
            this.lbTStart.Name = "lbTStart";
            this.lbTStart.Size = new System.Drawing.Size(89, 20);
            this.lbTStart.TabIndex = 3;
            this.lbTStart.Text = "Start (days)";
            this.lbTStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTEnd
            // 
            this.tbTEnd.Location = new System.Drawing.Point(182, 42);
            this.tbTEnd.Name = "tbTEnd";
            this.tbTEnd.Size = new System.Drawing.Size(51, 20);
            this.tbTEnd.TabIndex = 12;
            this.tbTEnd.Text = "0";
            this.tbTEnd.TextChanged += new System.EventHandler(this.tbTEnd_TextChanged);
            // 
            // tbTStart
            // 
            this.tbTStart.Location = new System.Drawing.Point(182, 15);
            this.tbTStart.Name = "tbTStart";
            this.tbTStart.Size = new System.Drawing.Size(51, 20);
            this.tbTStart.TabIndex = 4;
            this.tbTStart.Text = "0";
            this.tbTStart.TextChanged += new System.EventHandler(this.tbTStart_TextChanged);
            // 
            // tbTOff
            // 
            this.tbTOff.Location = new System.Drawing.Point(182, 94);
            this.tbTOff.Name = "tbTOff";
            this.tbTOff.Size = new System.Drawing.Size(51, 20);
            this.tbTOff.TabIndex = 15;
            this.tbTOff.Text = "0";
            // 
            // tbDEnd
            // 
            this.tbDEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDEnd.Location = new System.Drawing.Point(243, 42);
            this.tbDEnd.Name = "tbDEnd";
            this.tbDEnd.ReadOnly = true;
            this.tbDEnd.Size = new System.Drawing.Size(145, 20);
            this.tbDEnd.TabIndex = 13;
            this.tbDEnd.Text = "";
            // 
            // tbTTol
            // 
            this.tbTTol.Location = new System.Drawing.Point(182, 68);
            this.tbTTol.Name = "tbTTol";
            this.tbTTol.Size = new System.Drawing.Size(51, 20);
            this.tbTTol.TabIndex = 10;
            this.tbTTol.Text = "0";
            // 
            // lbTTol
            // 
            this.lbTTol.Location = new System.Drawing.Point(11, 68);
            this.lbTTol.Name = "lbTTol";
            this.lbTTol.Size = new System.Drawing.Size(166, 20);
            this.lbTTol.TabIndex = 9;
            this.lbTTol.Text = "Time tolerance (minutes)";
            this.lbTTol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(934, 39);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(934, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbNSta
            // 
            this.lbNSta.Location = new System.Drawing.Point(733, 12);
            this.lbNSta.Name = "lbNSta";
            this.lbNSta.Size = new System.Drawing.Size(118, 20);
            this.lbNSta.TabIndex = 1;
            this.lbNSta.Text = "Number of stations";
            this.lbNSta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNSta
            // 
            this.tbNSta.Location = new System.Drawing.Point(853, 12);
            this.tbNSta.Name = "tbNSta";
            this.tbNSta.Size = new System.Drawing.Size(51, 20);
            this.tbNSta.TabIndex = 2;
            this.tbNSta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStations_KeyDown);
            this.tbNSta.Leave += new System.EventHandler(this.tbNSta_Leave);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopy,
            this.miPaste,
            this.toolStripSeparator1,
            this.miDuplicateRow,
            this.miDeleteRow,
            this.toolStripSeparator2,
            this.tsbLoadCal,
            this.tsbSaveCal,
            this.tsbReport});
            this.toolStrip1.Location = new System.Drawing.Point(0, 133);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1040, 25);
            this.toolStrip1.TabIndex = 54;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // miCopy
            // 
            this.miCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.miCopy.Image = ((System.Drawing.Image)(resources.GetObject("miCopy.Image")));
            this.miCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.miCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(23, 22);
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.miPaste.Image = ((System.Drawing.Image)(resources.GetObject("miPaste.Image")));
            this.miPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.miPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(23, 22);
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // miDuplicateRow
            // 
            this.miDuplicateRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.miDuplicateRow.Image = ((System.Drawing.Image)(resources.GetObject("miDuplicateRow.Image")));
            this.miDuplicateRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.miDuplicateRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDuplicateRow.Name = "miDuplicateRow";
            this.miDuplicateRow.Size = new System.Drawing.Size(23, 22);
            this.miDuplicateRow.Text = "Duplicate row";
            this.miDuplicateRow.Click += new System.EventHandler(this.miDuplicateRow_Click);
            // 
            // miDeleteRow
            // 
            this.miDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.miDeleteRow.Image = ((System.Drawing.Image)(resources.GetObject("miDeleteRow.Image")));
            this.miDeleteRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.miDeleteRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miDeleteRow.Name = "miDeleteRow";
            this.miDeleteRow.Size = new System.Drawing.Size(23, 22);
            this.miDeleteRow.Text = "Delete rows";
            this.miDeleteRow.Click += new System.EventHandler(this.miDeleteRow_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLoadCal
            // 
            this.tsbLoadCal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLoadCal.Image = ((System.Drawing.Image)(resources.GetObject("tsbLoadCal.Image")));
            this.tsbLoadCal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLoadCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLoadCal.Name = "tsbLoadCal";
            this.tsbLoadCal.Size = new System.Drawing.Size(23, 22);
            this.tsbLoadCal.Text = "Load stations";
            this.tsbLoadCal.Click += new System.EventHandler(this.tsbLoadCal_Click);
            // 
            // tsbSaveCal
            // 
            this.tsbSaveCal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveCal.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveCal.Image")));
            this.tsbSaveCal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSaveCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveCal.Name = "tsbSaveCal";
            this.tsbSaveCal.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveCal.Text = "Save stations";
            this.tsbSaveCal.Click += new System.EventHandler(this.tsbSaveCal_Click);
            // 
            // tsbReport
            // 
            this.tsbReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReport.Image = ((System.Drawing.Image)(resources.GetObject("tsbReport.Image")));
            this.tsbReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReport.Name = "tsbReport";
            this.tsbReport.Size = new System.Drawing.Size(23, 22);
            this.tsbReport.Text = "Help";
            this.tsbReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnStatistics
            // 
            this.btnStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStatistics.Location = new System.Drawing.Point(802, 66);
            this.btnStatistics.Name = "btnStatistics";
            this.btnStatistics.Size = new System.Drawing.Size(102, 23);
            this.btnStatistics.TabIndex = 16;
            this.btnStatistics.Text = "Statistics";
            this.btnStatistics.UseVisualStyleBackColor = true;
            this.btnStatistics.Click += new System.EventHandler(this.btnStatistics_Click);
            // 
            // btnPlot
            // 
            this.btnPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlot.Location = new System.Drawing.Point(802, 39);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(102, 23);
            this.btnPlot.TabIndex = 7;
            this.btnPlot.Text = "Plot";
            this.btnPlot.UseVisualStyleBackColor = true;
            this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // dgvStations
            // 
            this.dgvStations.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Alias,
            this.X,
            this.Y,
            this.K,
            this.Depth,
            this.EFDCParameter,
            this.FileDataH,
            this.GrpID,
            this.ClsID,
            this.Id});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStations.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvStations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStations.Location = new System.Drawing.Point(0, 158);
            this.dgvStations.Name = "dgvStations";
            this.dgvStations.RowHeadersWidth = 51;
            this.dgvStations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvStations.Size = new System.Drawing.Size(1040, 273);
            this.dgvStations.TabIndex = 20;
            this.dgvStations.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvStations_CellMouseDown);
            this.dgvStations.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStations_CellValueChanged);
            this.dgvStations.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvStations_BindingComplete);
            this.dgvStations.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvHF_DataError);
            this.dgvStations.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvStations_RowPostPaint);
            this.dgvStations.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStations_KeyDown_Delete);
            this.dgvStations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvStations_KeyUp);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Aliasdata";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.HeaderText = "Alias";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Xdata";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "F2";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "X";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Ydata";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "F2";
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn3.HeaderText = "Y";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "EFDCID";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn4.HeaderText = "K";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Depth";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "F2";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn5.HeaderText = "Depth";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 40;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "EFDCParameter";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn6.HeaderText = "Parameter";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ToolTipText = "Right click to select the parameter";
            this.dataGridViewTextBoxColumn6.Width = 40;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "FileData";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn7.HeaderText = "Data File";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 300;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "GrpID";
            this.dataGridViewTextBoxColumn8.HeaderText = "Group";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 50;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "ClsID";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn9.HeaderText = "Class";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 40;
            // 
            // gridViewCheckBoxColumn1
            // 
            this.gridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.gridViewCheckBoxColumn1.DataPropertyName = "IsUsed";
            this.gridViewCheckBoxColumn1.HeaderText = "";
            this.gridViewCheckBoxColumn1.MinimumWidth = 6;
            this.gridViewCheckBoxColumn1.Name = "gridViewCheckBoxColumn1";
            this.gridViewCheckBoxColumn1.ToolTipText = "Use this station";
            this.gridViewCheckBoxColumn1.Width = 50;
            // 
            // Alias
            // 
            this.Alias.DataPropertyName = "Aliasdata";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Alias.DefaultCellStyle = dataGridViewCellStyle11;
            this.Alias.HeaderText = "Alias";
            this.Alias.MinimumWidth = 6;
            this.Alias.Name = "Alias";
            this.Alias.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // X
            // 
            this.X.DataPropertyName = "Xdata";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F2";
            this.X.DefaultCellStyle = dataGridViewCellStyle12;
            this.X.HeaderText = "X";
            this.X.MinimumWidth = 6;
            this.X.Name = "X";
            this.X.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Y
            // 
            this.Y.DataPropertyName = "Ydata";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "F2";
            this.Y.DefaultCellStyle = dataGridViewCellStyle13;
            this.Y.HeaderText = "Y";
            this.Y.MinimumWidth = 6;
            this.Y.Name = "Y";
            this.Y.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // K
            // 
            this.K.DataPropertyName = "EFDCID";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.K.DefaultCellStyle = dataGridViewCellStyle14;
            this.K.HeaderText = "K";
            this.K.MinimumWidth = 6;
            this.K.Name = "K";
            this.K.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.K.Width = 50;
            // 
            // Depth
            // 
            this.Depth.DataPropertyName = "Depth";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "F2";
            this.Depth.DefaultCellStyle = dataGridViewCellStyle15;
            this.Depth.HeaderText = "Depth";
            this.Depth.MinimumWidth = 6;
            this.Depth.Name = "Depth";
            this.Depth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Depth.Width = 60;
            // 
            // EFDCParameter
            // 
            this.EFDCParameter.DataPropertyName = "EFDCParameter";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EFDCParameter.DefaultCellStyle = dataGridViewCellStyle16;
            this.EFDCParameter.HeaderText = "Parameter";
            this.EFDCParameter.MinimumWidth = 6;
            this.EFDCParameter.Name = "EFDCParameter";
            this.EFDCParameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EFDCParameter.ToolTipText = "Right click to select the parameter";
            // 
            // FileDataH
            // 
            this.FileDataH.DataPropertyName = "FileData";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.FileDataH.DefaultCellStyle = dataGridViewCellStyle17;
            this.FileDataH.FillWeight = 240F;
            this.FileDataH.HeaderText = "Data File";
            this.FileDataH.MinimumWidth = 6;
            this.FileDataH.Name = "FileDataH";
            this.FileDataH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FileDataH.Width = 240;
            // 
            // GrpID
            // 
            this.GrpID.DataPropertyName = "GrpID";
            this.GrpID.HeaderText = "Group";
            this.GrpID.MinimumWidth = 6;
            this.GrpID.Name = "GrpID";
            this.GrpID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GrpID.Width = 60;
            // 
            // ClsID
            // 
            this.ClsID.DataPropertyName = "ClsID";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ClsID.DefaultCellStyle = dataGridViewCellStyle18;
            this.ClsID.HeaderText = "Class";
            this.ClsID.MinimumWidth = 6;
            this.ClsID.Name = "ClsID";
            this.ClsID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClsID.Width = 80;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "IsUsed";
            this.Id.HeaderText = "Use";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ToolTipText = "Use this station";
            this.Id.Width = 95;
            // 
            // frmCalibHF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 453);
            this.Controls.Add(this.dgvStations);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmCalibHF";
            this.Tag = "HF";
            this.Text = "Flux Calibration";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmCalibHF_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalib_HelpRequested);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbPeriod.ResumeLayout(false);
            this.gbPeriod.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel Status1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTTol;
        private System.Windows.Forms.TextBox tbTTol;
        private System.Windows.Forms.Label lbNSta;
        private System.Windows.Forms.TextBox tbNSta;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton miCopy;
        private System.Windows.Forms.ToolStripButton miPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton miDuplicateRow;
        private System.Windows.Forms.ToolStripButton miDeleteRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbLoadCal;
        private System.Windows.Forms.ToolStripButton tsbSaveCal;
        private System.Windows.Forms.Button btnStatistics;
        private System.Windows.Forms.Button btnPlot;
        private System.Windows.Forms.DataGridView dgvStations;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private frmViewSeriesOptions.GridViewCheckBoxColumn gridViewCheckBoxColumn1;
        private System.Windows.Forms.Label lbTOff;
        private System.Windows.Forms.TextBox tbTOff;
        private System.Windows.Forms.TextBox tbDStart;
        private System.Windows.Forms.TextBox tbDEnd;
        private System.Windows.Forms.TextBox tbTStart;
        private System.Windows.Forms.TextBox tbTEnd;
        private System.Windows.Forms.Label lbTStart;
        private System.Windows.Forms.Label lbTEnd;
        private System.Windows.Forms.ToolStripButton tsbReport;
        private System.Windows.Forms.CheckBox cbGenExported;
        private System.Windows.Forms.CheckBox cbLoadExisting;
        private System.Windows.Forms.CheckBox cbUseLayout;
        private System.Windows.Forms.Label lbLayout;
        private System.Windows.Forms.Button btnLayout;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox gbPeriod;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox cbEntireModelSeriesData;
        private System.Windows.Forms.CheckBox cbEntirePeriodSelected;
        private System.Windows.Forms.CheckBox cbMultiCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alias;
        private System.Windows.Forms.DataGridViewTextBoxColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn Y;
        private System.Windows.Forms.DataGridViewTextBoxColumn K;
        private System.Windows.Forms.DataGridViewTextBoxColumn Depth;
        private System.Windows.Forms.DataGridViewTextBoxColumn EFDCParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDataH;
        private System.Windows.Forms.DataGridViewTextBoxColumn GrpID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClsID;
        private frmViewSeriesOptions.GridViewCheckBoxColumn Id;
    }
}
