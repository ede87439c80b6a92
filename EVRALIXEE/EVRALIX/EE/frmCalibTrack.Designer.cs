namespace EVRALIX.EE
{
    partial class frmCalibTrack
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibTrack));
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
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.panelTop = new System.Windows.Forms.Panel();
            this.grpStationFile = new System.Windows.Forms.GroupBox();
            this.cbReloadResult = new System.Windows.Forms.CheckBox();
            this.btnWellFormat = new System.Windows.Forms.Button();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.panelLayout = new System.Windows.Forms.Panel();
            this.lblTSLayout = new System.Windows.Forms.Label();
            this.lblProfileLayout = new System.Windows.Forms.Label();
            this.btnProfileLayout = new System.Windows.Forms.Button();
            this.btnTSLayout = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.cbUselayout = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTol = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnPlotProfile = new System.Windows.Forms.Button();
            this.btnPlotTS = new System.Windows.Forms.Button();
            this.txtTol = new System.Windows.Forms.TextBox();
            this.dgvCalTrack = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridViewCheckBoxColumn1 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIsUSGS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmParams = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStationFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIsUsed = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            this.statusStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.grpStationFile.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 448);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(956, 22);
            this.statusStrip1.TabIndex = 57;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(10, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 16);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpStationFile);
            this.panelTop.Controls.Add(this.btnOK);
            this.panelTop.Controls.Add(this.btnCancel);
            this.panelTop.Controls.Add(this.lblTol);
            this.panelTop.Controls.Add(this.lblCount);
            this.panelTop.Controls.Add(this.txtCount);
            this.panelTop.Controls.Add(this.toolStrip1);
            this.panelTop.Controls.Add(this.btnReport);
            this.panelTop.Controls.Add(this.btnPlotProfile);
            this.panelTop.Controls.Add(this.btnPlotTS);
            this.panelTop.Controls.Add(this.txtTol);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(956, 125);
            this.panelTop.TabIndex = 1;
            // 
            // grpStationFile
            // 
            this.grpStationFile.Controls.Add(this.cbReloadResult);
            this.grpStationFile.Controls.Add(this.btnWellFormat);
            this.grpStationFile.Controls.Add(this.lblFilePath);
            this.grpStationFile.Controls.Add(this.panelLayout);
            this.grpStationFile.Controls.Add(this.txtFilePath);
            this.grpStationFile.Controls.Add(this.cbUselayout);
            this.grpStationFile.Location = new System.Drawing.Point(243, 3);
            this.grpStationFile.Name = "grpStationFile";
            this.grpStationFile.Size = new System.Drawing.Size(536, 94);
            this.grpStationFile.TabIndex = 64;
            this.grpStationFile.TabStop = false;
            // 
            // cbReloadResult
            // 
            this.cbReloadResult.AutoSize = true;
            this.cbReloadResult.Location = new System.Drawing.Point(8, 47);
            this.cbReloadResult.Name = "cbReloadResult";
            this.cbReloadResult.Size = new System.Drawing.Size(127, 17);
            this.cbReloadResult.TabIndex = 3;
            this.cbReloadResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbReloadResult.UseVisualStyleBackColor = true;
            // 
            // btnWellFormat
            // 
            this.btnWellFormat.Location = new System.Drawing.Point(508, 14);
            this.btnWellFormat.Name = "btnWellFormat";
            this.btnWellFormat.Size = new System.Drawing.Size(23, 23);
            this.btnWellFormat.TabIndex = 12;
            this.btnWellFormat.UseVisualStyleBackColor = true;
            this.btnWellFormat.Click += new System.EventHandler(this.btnWellFormat_Click);
            // 
            // lblFilePath
            // 
            this.lblFilePath.Location = new System.Drawing.Point(6, 16);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(149, 20);
            this.lblFilePath.TabIndex = 10;
            this.lblFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelLayout
            // 
            this.panelLayout.Controls.Add(this.lblTSLayout);
            this.panelLayout.Controls.Add(this.lblProfileLayout);
            this.panelLayout.Controls.Add(this.btnProfileLayout);
            this.panelLayout.Controls.Add(this.btnTSLayout);
            this.panelLayout.Location = new System.Drawing.Point(239, 64);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.Size = new System.Drawing.Size(277, 23);
            this.panelLayout.TabIndex = 63;
            // 
            // lblTSLayout
            // 
            this.lblTSLayout.Location = new System.Drawing.Point(3, 2);
            this.lblTSLayout.Name = "lblTSLayout";
            this.lblTSLayout.Size = new System.Drawing.Size(94, 20);
            this.lblTSLayout.TabIndex = 62;
            this.lblTSLayout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProfileLayout
            // 
            this.lblProfileLayout.Location = new System.Drawing.Point(129, 2);
            this.lblProfileLayout.Name = "lblProfileLayout";
            this.lblProfileLayout.Size = new System.Drawing.Size(109, 20);
            this.lblProfileLayout.TabIndex = 62;
            this.lblProfileLayout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnProfileLayout
            // 
            this.btnProfileLayout.Location = new System.Drawing.Point(242, 3);
            this.btnProfileLayout.Name = "btnProfileLayout";
            this.btnProfileLayout.Size = new System.Drawing.Size(23, 19);
            this.btnProfileLayout.TabIndex = 61;
            this.btnProfileLayout.UseVisualStyleBackColor = true;
            this.btnProfileLayout.Click += new System.EventHandler(this.BrowseLayoutFile);
            // 
            // btnTSLayout
            // 
            this.btnTSLayout.Location = new System.Drawing.Point(100, 3);
            this.btnTSLayout.Name = "btnTSLayout";
            this.btnTSLayout.Size = new System.Drawing.Size(23, 19);
            this.btnTSLayout.TabIndex = 61;
            this.btnTSLayout.UseVisualStyleBackColor = true;
            this.btnTSLayout.Click += new System.EventHandler(this.BrowseFilePathClick);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Enabled = false;
            this.txtFilePath.Location = new System.Drawing.Point(157, 16);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(345, 20);
            this.txtFilePath.TabIndex = 11;
            // 
            // cbUselayout
            // 
            this.cbUselayout.AutoSize = true;
            this.cbUselayout.Location = new System.Drawing.Point(8, 70);
            this.cbUselayout.Name = "cbUselayout";
            this.cbUselayout.Size = new System.Drawing.Size(160, 17);
            this.cbUselayout.TabIndex = 21;
            this.cbUselayout.UseVisualStyleBackColor = true;
            this.cbUselayout.CheckedChanged += new System.EventHandler(this.cbUselayout_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(873, 17);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(873, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // lblTol
            // 
            this.lblTol.Location = new System.Drawing.Point(12, 38);
            this.lblTol.Name = "lblTol";
            this.lblTol.Size = new System.Drawing.Size(171, 20);
            this.lblTol.TabIndex = 8;
            this.lblTol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(53, 11);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(130, 20);
            this.lblCount.TabIndex = 1;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(186, 11);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(51, 20);
            this.txtCount.TabIndex = 2;
            this.txtCount.TextChanged += new System.EventHandler(this.txtCount_TextChanged);
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);
            this.txtCount.Leave += new System.EventHandler(this.txtCount_Leave);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnPaste,
            this.toolStripSeparator1,
            this.btnInsert,
            this.btnDelete,
            this.toolStripSeparator2,
            this.btnOpen,
            this.btnSave,
            this.btnHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 100);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(956, 25);
            this.toolStrip1.TabIndex = 20;
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Click += new System.EventHandler(this.Copy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(23, 22);
            this.btnPaste.Click += new System.EventHandler(this.Paste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnInsert
            // 
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(23, 22);
            this.btnInsert.Click += new System.EventHandler(this.InsertRow);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Click += new System.EventHandler(this.DeleteRows);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 22);
            this.btnOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(23, 22);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnReport
            // 
            this.btnReport.Location = new System.Drawing.Point(785, 73);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(82, 23);
            this.btnReport.TabIndex = 4;
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.Report_Click);
            // 
            // btnPlotProfile
            // 
            this.btnPlotProfile.Location = new System.Drawing.Point(785, 46);
            this.btnPlotProfile.Name = "btnPlotProfile";
            this.btnPlotProfile.Size = new System.Drawing.Size(82, 23);
            this.btnPlotProfile.TabIndex = 6;
            this.btnPlotProfile.UseVisualStyleBackColor = true;
            this.btnPlotProfile.Click += new System.EventHandler(this.PlotStation_Click);
            // 
            // btnPlotTS
            // 
            this.btnPlotTS.Location = new System.Drawing.Point(785, 17);
            this.btnPlotTS.Name = "btnPlotTS";
            this.btnPlotTS.Size = new System.Drawing.Size(82, 23);
            this.btnPlotTS.TabIndex = 5;
            this.btnPlotTS.UseVisualStyleBackColor = true;
            this.btnPlotTS.Click += new System.EventHandler(this.PlotProfile);
            // 
            // txtTol
            // 
            this.txtTol.Location = new System.Drawing.Point(186, 38);
            this.txtTol.Name = "txtTol";
            this.txtTol.Size = new System.Drawing.Size(51, 20);
            this.txtTol.TabIndex = 9;
            // 
            // dgvCalTrack
            // 
            this.dgvCalTrack.AllowUserToAddRows = false;
            this.dgvCalTrack.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCalTrack.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCalTrack.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalTrack.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmName,
            this.clmIsUSGS,
            this.clmInfo,
            this.clmParams,
            this.clmStationFile,
            this.clmIsUsed});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCalTrack.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCalTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCalTrack.Location = new System.Drawing.Point(0, 125);
            this.dgvCalTrack.Name = "dgvCalTrack";
            this.dgvCalTrack.RowHeadersWidth = 51;
            this.dgvCalTrack.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCalTrack.Size = new System.Drawing.Size(956, 323);
            this.dgvCalTrack.TabIndex = 20;
            this.dgvCalTrack.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCalTrack_CellMouseDown);
            this.dgvCalTrack.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalTrack_CellValueChanged);
            this.dgvCalTrack.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvCalTrack_DataBindingComplete);
            this.dgvCalTrack.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCalTrack_DataError);
            this.dgvCalTrack.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCalTrack_RowPostPaint);
            this.dgvCalTrack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCalTrack_KeyDown);
            this.dgvCalTrack.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvCalTrack_KeyUp);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 125;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 420;
            // 
            // gridViewCheckBoxColumn1
            // 
            this.gridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.gridViewCheckBoxColumn1.HeaderText = "";
            this.gridViewCheckBoxColumn1.MinimumWidth = 6;
            this.gridViewCheckBoxColumn1.Name = "gridViewCheckBoxColumn1";
            this.gridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gridViewCheckBoxColumn1.Width = 50;
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "Name";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.clmName.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmName.Width = 90;
            // 
            // clmIsUSGS
            // 
            this.clmIsUSGS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmIsUSGS.DataPropertyName = "isUSGSFormat";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.NullValue = false;
            this.clmIsUSGS.DefaultCellStyle = dataGridViewCellStyle8;
            this.clmIsUSGS.MinimumWidth = 6;
            this.clmIsUSGS.Name = "clmIsUSGS";
            this.clmIsUSGS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmIsUSGS.Width = 90;
            // 
            // clmInfo
            // 
            this.clmInfo.DataPropertyName = "Info";
            this.clmInfo.MinimumWidth = 6;
            this.clmInfo.Name = "clmInfo";
            this.clmInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmInfo.Width = 125;
            // 
            // clmParams
            // 
            this.clmParams.DataPropertyName = "Params";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmParams.DefaultCellStyle = dataGridViewCellStyle9;
            this.clmParams.MinimumWidth = 6;
            this.clmParams.Name = "clmParams";
            this.clmParams.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmParams.Width = 80;
            // 
            // clmStationFile
            // 
            this.clmStationFile.DataPropertyName = "FileData";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clmStationFile.DefaultCellStyle = dataGridViewCellStyle10;
            this.clmStationFile.FillWeight = 240F;
            this.clmStationFile.MinimumWidth = 6;
            this.clmStationFile.Name = "clmStationFile";
            this.clmStationFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmStationFile.Width = 400;
            // 
            // clmIsUsed
            // 
            this.clmIsUsed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmIsUsed.DataPropertyName = "IsUsed";
            this.clmIsUsed.MinimumWidth = 6;
            this.clmIsUsed.Name = "clmIsUsed";
            this.clmIsUsed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmIsUsed.Width = 110;
            // 
            // frmCalibTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 470);
            this.Controls.Add(this.dgvCalTrack);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.statusStrip1);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmCalibTrack";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmCalibTrack_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalibTrack_HelpRequested);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.grpStationFile.ResumeLayout(false);
            this.grpStationFile.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalTrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblTol;
        private System.Windows.Forms.TextBox txtTol;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.TextBox txtCount;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnInsert;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnPlotTS;
        private System.Windows.Forms.DataGridView dgvCalTrack;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbReloadResult;
        private System.Windows.Forms.Button btnPlotProfile;
        private System.Windows.Forms.Button btnWellFormat;
        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private frmViewSeriesOptions.GridViewCheckBoxColumn gridViewCheckBoxColumn1;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.CheckBox cbUselayout;
        private System.Windows.Forms.Label lblProfileLayout;
        private System.Windows.Forms.Label lblTSLayout;
        private System.Windows.Forms.Button btnProfileLayout;
        private System.Windows.Forms.Button btnTSLayout;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelLayout;
        private System.Windows.Forms.GroupBox grpStationFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmIsUSGS;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStationFile;
        private frmViewSeriesOptions.GridViewCheckBoxColumn clmIsUsed;
    }
}
