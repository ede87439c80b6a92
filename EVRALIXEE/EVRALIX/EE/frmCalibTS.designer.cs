using System.Windows.Forms;

namespace EVRALIX.EE
{
    partial class frmCalibTS
    {
#region Windows Form Designer generated code
#pragma warning disable
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibTS));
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
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            chkQAvgDataset18 = new System.Windows.Forms.CheckBox();
            chkQAvgDataset6 = new System.Windows.Forms.CheckBox();
            chkQAvgDataset18_2 = new System.Windows.Forms.CheckBox();
            txtQAPS = new System.Windows.Forms.TextBox();
            btnCopyAlphaToOriginal = new System.Windows.Forms.Button();
            btnAmt = new System.Windows.Forms.Button();
            chkQFile = new System.Windows.Forms.CheckBox();
            gviAlphaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviStartHour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviSourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviRawParameterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviAlphaValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviOverGrid_2 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            panel4 = new System.Windows.Forms.Panel();
            btnHelp = new System.Windows.Forms.Button();
            gbxReminder = new System.Windows.Forms.GroupBox();
            txtQBPS = new System.Windows.Forms.TextBox();
            txtQAFS = new System.Windows.Forms.TextBox();
            lblManning = new System.Windows.Forms.Label();
            lblFlow3 = new System.Windows.Forms.Label();
            lblManning2 = new System.Windows.Forms.Label();
            lblFlowPeriod = new System.Windows.Forms.Label();
            txtQDPS = new System.Windows.Forms.TextBox();
            lblQFor = new System.Windows.Forms.Label();
            txtQAFT = new System.Windows.Forms.TextBox();
            txtQBFT = new System.Windows.Forms.TextBox();
            txtQAF = new System.Windows.Forms.TextBox();
            btnFilterResults = new System.Windows.Forms.Button();
            gbxReminder2 = new System.Windows.Forms.GroupBox();
            chkQAll = new System.Windows.Forms.CheckBox();
            panel3 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            chkQPlot = new System.Windows.Forms.CheckBox();
            chkQCalib_UpdateQAvg = new System.Windows.Forms.CheckBox();
            chkQCalib_AutoDone = new System.Windows.Forms.CheckBox();
            lbl_ZoomFactor = new System.Windows.Forms.Label();
            txt_ZoomFactor = new System.Windows.Forms.TextBox();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            BTN_START_CALIB = new System.Windows.Forms.ToolStripButton();
            btnStart2 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            btnOpen = new System.Windows.Forms.ToolStripButton();
            btnSave = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            btnUndoAlpha = new System.Windows.Forms.ToolStripButton();
            btnSaveAlphaToNPC = new System.Windows.Forms.ToolStripButton();
            btnUpdateQSERSupportingFile = new System.Windows.Forms.ToolStripButton();
            tsSettings = new System.Windows.Forms.ToolStripDropDownButton();
            tsFilterDataSettings = new System.Windows.Forms.ToolStripMenuItem();
            tsFilterMonitoringData = new System.Windows.Forms.ToolStripMenuItem();
            tsAutoApplyFilter = new System.Windows.Forms.ToolStripMenuItem();
            btnResetCalibration = new System.Windows.Forms.Button();
            btnUpdateQAVG = new System.Windows.Forms.Button();
            btnFilterNonMatchedData = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            gvSeries = new System.Windows.Forms.DataGridView();
            gviType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviAlphaCalib = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviOriginalPar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviEFDCParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviEFDCK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviParOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviEFDCDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            iDDataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            defaultColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gviIsCalibratedPar = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            panel2 = new System.Windows.Forms.Panel();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            sbMainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            panel4.SuspendLayout();
            gbxReminder.SuspendLayout();
            gbxReminder2.SuspendLayout();
            panel3.SuspendLayout();
            toolStrip1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSeries)).BeginInit();
            panel2.SuspendLayout();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkQAvgDataset18
            // 
            chkQAvgDataset18.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkQAvgDataset18.Location = new System.Drawing.Point(248, 119);
            chkQAvgDataset18.Name = "chkQAvgDataset18";
            chkQAvgDataset18.Size = new System.Drawing.Size(144, 21);
            chkQAvgDataset18.TabIndex = 14;
            chkQAvgDataset18.Text = "Compare to original model";
            chkQAvgDataset18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(this.chkQAvgDataset18, "Compare this time series to the time series in the model that was used before calibration.  The original values are also the default when clicking the \'<-\' button.");
            chkQAvgDataset18.UseVisualStyleBackColor = true;
            chkQAvgDataset18.CheckedChanged += new System.EventHandler(chkQAvgDataset18_CheckedChanged);
            // 
            // chkQAvgDataset6
            // 
            chkQAvgDataset6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkQAvgDataset6.Location = new System.Drawing.Point(248, 69);
            chkQAvgDataset6.Name = "chkQAvgDataset6";
            chkQAvgDataset6.Size = new System.Drawing.Size(145, 19);
            chkQAvgDataset6.TabIndex = 12;
            chkQAvgDataset6.Text = "Compare to monitoring";
            chkQAvgDataset6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(this.chkQAvgDataset6, "Compare this time series to the equivalent time series from calibration data set " +
        " 6.  The compare is marked with a \'2\'.");
            chkQAvgDataset6.UseVisualStyleBackColor = true;
            chkQAvgDataset6.CheckedChanged += new System.EventHandler(chkQAvgDataset6_CheckedChanged);
            // 
            // chkQAvgDataset18_2
            // 
            chkQAvgDataset18_2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkQAvgDataset18_2.Location = new System.Drawing.Point(248, 94);
            chkQAvgDataset18_2.Name = "chkQAvgDataset18_2";
            chkQAvgDataset18_2.Size = new System.Drawing.Size(144, 20);
            chkQAvgDataset18_2.TabIndex = 13;
            chkQAvgDataset18_2.Text = "Compare to data set:";
            chkQAvgDataset18_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(this.chkQAvgDataset18_2, "Compare this time series to the equivalent time series from another model.  This o" +
        "ption is useful for comparing calibrated parameters to previous calibrations\' par" +
        "ameters.");
            chkQAvgDataset18_2.UseVisualStyleBackColor = true;
            // 
            // txtQAPS
            // 
            txtQAPS.Location = new System.Drawing.Point(182, 121);
            txtQAPS.Name = "txtQAPS";
            txtQAPS.Size = new System.Drawing.Size(51, 20);
            txtQAPS.TabIndex = 9;
            txtQAPS.Text = "3";
            toolTip1.SetToolTip(this.txtQAPS, "Only shows data every X day");
            txtQAPS.Visible = false;
            // 
            // btnCopyAlphaToOriginal
            // 
            btnCopyAlphaToOriginal.Location = new System.Drawing.Point(308, 2);
            btnCopyAlphaToOriginal.Name = "btnCopyAlphaToOriginal";
            btnCopyAlphaToOriginal.Size = new System.Drawing.Size(25, 19);
            btnCopyAlphaToOriginal.TabIndex = 4;
            btnCopyAlphaToOriginal.Text = "->";
            toolTip1.SetToolTip(this.btnCopyAlphaToOriginal, "Copies all alpha values from the parameter grid to the original parameter grid.  U" +
        "seful if the model is to be run but the new alpha or parameter values are to be " +
        "discarded.");
            btnCopyAlphaToOriginal.UseVisualStyleBackColor = true;
            btnCopyAlphaToOriginal.Click += new System.EventHandler(btnCopyAlphaToOriginal_Click);
            // 
            // btnAmt
            //
            btnAmt.Location = new System.Drawing.Point(133, 2);
            btnAmt.Name = "btnAmt";
            btnAmt.Size = new System.Drawing.Size(25, 19);
            btnAmt.TabIndex = 2;
            btnAmt.Text = "<-";
            toolTip1.SetToolTip(this.btnAmt, "Copies all alpha values from the original parameter grid to this grid.  Useful to " +
        "reset this grid.");
            btnAmt.UseVisualStyleBackColor = true;
            btnAmt.Click += new System.EventHandler(btnAmt_Click);
            // 
            // chkQFile
            // 
            chkQFile.AutoSize = true;
            chkQFile.Enabled = false;
            chkQFile.Location = new System.Drawing.Point(38, 56);
            chkQFile.Name = "chkQFile";
            chkQFile.Size = new System.Drawing.Size(123, 17);
            chkQFile.TabIndex = 3;
            chkQFile.Text = "Alpha Only";
            toolTip1.SetToolTip(this.chkQFile, "When the model is executed, this options copies any changes to alpha parameters fr" +
        "om the EFDC.NPC supporting file to the model\'s or EFDC.INP.");
            chkQFile.UseVisualStyleBackColor = true;
            // 
            // gviAlphaID
            // 
            gviAlphaID.DataPropertyName = "APNU8n02m";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gviAlphaID.DefaultCellStyle = dataGridViewCellStyle9;
            gviAlphaID.HeaderText = "Alpha ID";
            gviAlphaID.MinimumWidth = 6;
            gviAlphaID.Name = "gviAlphaID";
            gviAlphaID.Width = 70;
            // 
            // gviStartDate
            // 
            gviStartDate.DataPropertyName = "dHgqYlMQX";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "d-MMM-yyyy";
            gviStartDate.DefaultCellStyle = dataGridViewCellStyle10;
            gviStartDate.HeaderText = "Start Date";
            gviStartDate.MinimumWidth = 6;
            gviStartDate.Name = "gviStartDate";
            gviStartDate.Width = 70;
            // 
            // gviEndDate
            // 
            gviEndDate.DataPropertyName = "ZGf4PbRp1";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "d-MMM-yyyy";
            gviEndDate.DefaultCellStyle = dataGridViewCellStyle11;
            gviEndDate.HeaderText = "End Date";
            gviEndDate.MinimumWidth = 6;
            gviEndDate.Name = "gviEndDate";
            gviEndDate.Width = 70;
            // 
            // gviStartHour
            // 
            gviStartHour.DataPropertyName = "ariYqZyQh";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            gviStartHour.DefaultCellStyle = dataGridViewCellStyle12;
            gviStartHour.HeaderText = "Hour";
            gviStartHour.MinimumWidth = 6;
            gviStartHour.Name = "gviStartHour";
            gviStartHour.Width = 40;
            // 
            // gviSourceColumn
            // 
            gviSourceColumn.DataPropertyName = "OGbPNbDfD";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N1";
            gviSourceColumn.DefaultCellStyle = dataGridViewCellStyle13;
            gviSourceColumn.HeaderText = "Month";
            gviSourceColumn.MinimumWidth = 6;
            gviSourceColumn.Name = "gviSourceColumn";
            gviSourceColumn.Width = 40;
            // 
            // gviRawParameterValue
            // 
            gviRawParameterValue.DataPropertyName = "HbLUVy9fS";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            gviRawParameterValue.DefaultCellStyle = dataGridViewCellStyle14;
            gviRawParameterValue.HeaderText = "Based On";
            gviRawParameterValue.MinimumWidth = 6;
            gviRawParameterValue.Name = "gviRawParameterValue";
            gviRawParameterValue.ToolTipText = "Raw Column";
            gviRawParameterValue.Width = 40;
            // 
            // gviValue
            // 
            gviValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            gviValue.DataPropertyName = "lBaYbwLGm";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            gviValue.DefaultCellStyle = dataGridViewCellStyle15;
            gviValue.FillWeight = 240F;
            gviValue.HeaderText = "Value";
            gviValue.MinimumWidth = 6;
            gviValue.Name = "gviValue";
            // 
            // gviAlphaValue
            // 
            gviAlphaValue.DataPropertyName = "rK02ua29y";
            gviAlphaValue.HeaderText = "Alpha Value";
            gviAlphaValue.MinimumWidth = 6;
            gviAlphaValue.Name = "gviAlphaValue";
            gviAlphaValue.Width = 50;
            // 
            // gviActive
            // 
            gviActive.DataPropertyName = "NvH09p31Z";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            gviActive.DefaultCellStyle = dataGridViewCellStyle16;
            gviActive.HeaderText = "Active";
            gviActive.MinimumWidth = 6;
            gviActive.Name = "gviActive";
            gviActive.Width = 40;
            // 
            // gviOverGrid_2
            // 
            gviOverGrid_2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            gviOverGrid_2.DataPropertyName = "zbsGpRaFB";
            gviOverGrid_2.FillWeight = 50F;
            gviOverGrid_2.HeaderText = "";
            gviOverGrid_2.MinimumWidth = 6;
            gviOverGrid_2.Name = "gviOverGrid_2";
            gviOverGrid_2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            gviOverGrid_2.ToolTipText = "If checked, the actual (non-calculated) grid values will be displayed if they exi" +
    "st in the EFDC.NPC file.";
            gviOverGrid_2.Width = 50;
            // 
            // panel4
            // 
            panel4.Controls.Add(this.btnHelp);
            panel4.Controls.Add(this.gbxReminder);
            panel4.Controls.Add(this.btnFilterResults);
            panel4.Controls.Add(this.gbxReminder2);
            panel4.Controls.Add(this.lbl_ZoomFactor);
            panel4.Controls.Add(this.txt_ZoomFactor);
            panel4.Controls.Add(this.toolStrip1);
            panel4.Controls.Add(this.btnResetCalibration);
            panel4.Controls.Add(this.btnUpdateQAVG);
            panel4.Controls.Add(this.btnFilterNonMatchedData);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(2, 0);
            panel4.Name = "panel4";
            panel4.Padding = new System.Windows.Forms.Padding(2);
            panel4.Size = new System.Drawing.Size(1115, 188);
            panel4.TabIndex = 61;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnHelp.Location = new System.Drawing.Point(1020, 74);
            btnHelp.Margin = new System.Windows.Forms.Padding(4);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(75, 23);
            btnHelp.TabIndex = 59;
            btnHelp.Text = "&Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // gbxReminder
            // 
            gbxReminder.Controls.Add(this.txtQBPS);
            gbxReminder.Controls.Add(this.txtQAFS);
            gbxReminder.Controls.Add(this.lblManning);
            gbxReminder.Controls.Add(this.lblFlow3);
            gbxReminder.Controls.Add(this.lblManning2);
            gbxReminder.Controls.Add(this.lblFlowPeriod);
            gbxReminder.Controls.Add(chkQAvgDataset18);
            gbxReminder.Controls.Add(chkQAvgDataset6);
            gbxReminder.Controls.Add(chkQAvgDataset18_2);
            gbxReminder.Controls.Add(this.txtQDPS);
            gbxReminder.Controls.Add(txtQAPS);
            gbxReminder.Controls.Add(this.lblQFor);
            gbxReminder.Controls.Add(this.txtQAFT);
            gbxReminder.Controls.Add(this.txtQBFT);
            gbxReminder.Controls.Add(this.txtQAF);
            gbxReminder.Location = new System.Drawing.Point(3, 3);
            gbxReminder.Name = "gbxReminder";
            gbxReminder.Size = new System.Drawing.Size(404, 148);
            gbxReminder.TabIndex = 0;
            gbxReminder.TabStop = false;
            gbxReminder.Text = "Graph Settings";
            // 
            // txtQBPS
            // 
            txtQBPS.Location = new System.Drawing.Point(182, 69);
            txtQBPS.Name = "txtQBPS";
            txtQBPS.Size = new System.Drawing.Size(51, 20);
            txtQBPS.TabIndex = 7;
            txtQBPS.Text = "1";
            // 
            // txtQAFS
            // 
            txtQAFS.Location = new System.Drawing.Point(182, 13);
            txtQAFS.Name = "txtQAFS";
            txtQAFS.Size = new System.Drawing.Size(51, 20);
            txtQAFS.TabIndex = 5;
            txtQAFS.Text = "1";
            txtQAFS.TextChanged += new System.EventHandler(txtQAFS_TextChanged);
            // 
            // lblManning
            // 
            lblManning.Location = new System.Drawing.Point(15, 69);
            lblManning.Name = "lblManning";
            lblManning.Size = new System.Drawing.Size(164, 20);
            lblManning.TabIndex = 2;
            lblManning.Text = "Base Line Graph Episode:";
            lblManning.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlow3
            // 
            lblFlow3.Location = new System.Drawing.Point(77, 40);
            lblFlow3.Name = "lblFlow3";
            lblFlow3.Size = new System.Drawing.Size(102, 20);
            lblFlow3.TabIndex = 1;
            lblFlow3.Text = "Graph Episode:";
            lblFlow3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManning2
            // 
            lblManning2.Location = new System.Drawing.Point(35, 121);
            lblManning2.Name = "lblManning2";
            lblManning2.Size = new System.Drawing.Size(144, 20);
            lblManning2.TabIndex = 4;
            lblManning2.Text = "Time series sampling:";
            lblManning2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblManning2.Visible = false;
            // 
            // lblFlowPeriod
            // 
            lblFlowPeriod.Location = new System.Drawing.Point(8, 95);
            lblFlowPeriod.Name = "lblFlowPeriod";
            lblFlowPeriod.Size = new System.Drawing.Size(171, 20);
            lblFlowPeriod.TabIndex = 3;
            lblFlowPeriod.Text = "Comparison Graph Episode:";
            lblFlowPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtQDPS
            // 
            txtQDPS.Location = new System.Drawing.Point(182, 95);
            txtQDPS.Name = "txtQDPS";
            txtQDPS.Size = new System.Drawing.Size(51, 20);
            txtQDPS.TabIndex = 8;
            txtQDPS.Text = "2";
            // 
            // lblQFor
            // 
            lblQFor.Location = new System.Drawing.Point(77, 13);
            lblQFor.Name = "lblQFor";
            lblQFor.Size = new System.Drawing.Size(102, 20);
            lblQFor.TabIndex = 0;
            lblQFor.Text = "Base Line Graph:";
            lblQFor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtQAFT
            // 
            txtQAFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtQAFT.Location = new System.Drawing.Point(248, 13);
            txtQAFT.Name = "txtQAFT";
            txtQAFT.ReadOnly = true;
            txtQAFT.Size = new System.Drawing.Size(145, 20);
            txtQAFT.TabIndex = 10;
            txtQAFT.Text = "Baseline";
            // 
            // txtQBFT
            // 
            txtQBFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtQBFT.Location = new System.Drawing.Point(248, 40);
            txtQBFT.Name = "txtQBFT";
            txtQBFT.ReadOnly = true;
            txtQBFT.Size = new System.Drawing.Size(145, 20);
            txtQBFT.TabIndex = 11;
            txtQBFT.Text = "Alternate";
            // 
            // txtQAF
            // 
            txtQAF.Location = new System.Drawing.Point(182, 40);
            txtQAF.Name = "txtQAF";
            txtQAF.Size = new System.Drawing.Size(51, 20);
            txtQAF.TabIndex = 6;
            txtQAF.Text = "1";
            txtQAF.TextChanged += new System.EventHandler(txtQAF_TextChanged);
            // 
            // btnFilterResults
            // 
            btnFilterResults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnFilterResults.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnFilterResults.Location = new System.Drawing.Point(1020, 43);
            btnFilterResults.Margin = new System.Windows.Forms.Padding(4);
            btnFilterResults.Name = "btnFilterResults";
            btnFilterResults.Size = new System.Drawing.Size(75, 23);
            btnFilterResults.TabIndex = 58;
            btnFilterResults.Text = "C&lose";
            btnFilterResults.UseVisualStyleBackColor = true;
            btnFilterResults.Click += new System.EventHandler(btnFilterResults_Click);
            // 
            // gbxReminder2
            // 
            gbxReminder2.Controls.Add(chkQAll);
            gbxReminder2.Controls.Add(panel3);
            gbxReminder2.Controls.Add(chkQPlot);
            gbxReminder2.Controls.Add(chkQFile);
            gbxReminder2.Controls.Add(chkQCalib_UpdateQAvg);
            gbxReminder2.Controls.Add(chkQCalib_AutoDone);
            gbxReminder2.Location = new System.Drawing.Point(413, 3);
            gbxReminder2.Name = "gbxReminder2";
            gbxReminder2.Size = new System.Drawing.Size(358, 148);
            gbxReminder2.TabIndex = 1;
            gbxReminder2.TabStop = false;
            gbxReminder2.Text = "Calibration Settings";
            // 
            // chkQAll
            // 
            chkQAll.AutoSize = true;
            chkQAll.Location = new System.Drawing.Point(6, 38);
            chkQAll.Name = "chkQAll";
            chkQAll.Size = new System.Drawing.Size(233, 17);
            chkQAll.TabIndex = 2;
            chkQAll.Text = "Transfer all parameters from SERIES to EFDC parameter file";
            chkQAll.UseVisualStyleBackColor = true;
            chkQAll.CheckedChanged += new System.EventHandler(chkQAll_CheckedChanged);
            // 
            // panel3
            // 
            panel3.Controls.Add(this.label2);
            panel3.Controls.Add(this.label1);
            panel3.Controls.Add(btnCopyAlphaToOriginal);
            panel3.Controls.Add(btnAmt);
            panel3.Location = new System.Drawing.Point(6, 119);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(346, 23);
            panel3.TabIndex = 5;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(176, 1);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(131, 20);
            label2.TabIndex = 3;
            label2.Text = "Restore To Start Values";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(3, 2);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(129, 20);
            label1.TabIndex = 1;
            label1.Text = "Update to New Alpha";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkQPlot
            // 
            chkQPlot.AutoSize = true;
            chkQPlot.Location = new System.Drawing.Point(6, 15);
            chkQPlot.Name = "chkQPlot";
            chkQPlot.Size = new System.Drawing.Size(127, 17);
            chkQPlot.TabIndex = 1;
            chkQPlot.Text = "Transfer Q file to QSER";
            chkQPlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkQPlot.UseVisualStyleBackColor = true;
            // 
            // chkQCalib_UpdateQAvg
            // 
            chkQCalib_UpdateQAvg.AutoSize = true;
            chkQCalib_UpdateQAvg.Location = new System.Drawing.Point(6, 75);
            chkQCalib_UpdateQAvg.Name = "chkQCalib_UpdateQAvg";
            chkQCalib_UpdateQAvg.Size = new System.Drawing.Size(171, 17);
            chkQCalib_UpdateQAvg.TabIndex = 3;
            chkQCalib_UpdateQAvg.Text = "When done update QAVGWQ.NPC";
            chkQCalib_UpdateQAvg.UseVisualStyleBackColor = true;
            // 
            // chkQCalib_AutoDone
            // 
            chkQCalib_AutoDone.AutoSize = true;
            chkQCalib_AutoDone.Location = new System.Drawing.Point(6, 98);
            chkQCalib_AutoDone.Name = "chkQCalib_AutoDone";
            chkQCalib_AutoDone.Size = new System.Drawing.Size(160, 17);
            chkQCalib_AutoDone.TabIndex = 4;
            chkQCalib_AutoDone.Text = "When done quit this dialog";
            chkQCalib_AutoDone.UseVisualStyleBackColor = true;
            chkQCalib_AutoDone.CheckedChanged += new System.EventHandler(chkQCalib_AutoDone_CheckedChanged);
            // 
            // lbl_ZoomFactor
            // 
            lbl_ZoomFactor.Location = new System.Drawing.Point(812, 17);
            lbl_ZoomFactor.Name = "lbl_ZoomFactor";
            lbl_ZoomFactor.Size = new System.Drawing.Size(106, 20);
            lbl_ZoomFactor.TabIndex = 2;
            lbl_ZoomFactor.Text = "Font Size:";
            lbl_ZoomFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_ZoomFactor
            // 
            txt_ZoomFactor.Location = new System.Drawing.Point(920, 18);
            txt_ZoomFactor.Name = "txt_ZoomFactor";
            txt_ZoomFactor.Size = new System.Drawing.Size(51, 20);
            txt_ZoomFactor.TabIndex = 3;
            txt_ZoomFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(txt_ZoomFactor_KeyDown);
            txt_ZoomFactor.Leave += new System.EventHandler(txt_ZoomFactor_Leave);
            // 
            // toolStrip1
            // 
            toolStrip1.CanOverflow = false;
            toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            BTN_START_CALIB,
            this.btnStart2,
            toolStripSeparator2,
            btnOpen,
            btnSave,
            toolStripSeparator1,
            btnUndoAlpha,
            btnSaveAlphaToNPC,
            btnUpdateQSERSupportingFile,
            tsSettings});
            toolStrip1.Location = new System.Drawing.Point(2, 157);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new System.Windows.Forms.Padding(1);
            toolStrip1.Size = new System.Drawing.Size(1111, 29);
            toolStrip1.Stretch = true;
            toolStrip1.TabIndex = 20;
            toolStrip1.Text = "toolStrip1";
            // 
            // BTN_START_CALIB
            // 
            BTN_START_CALIB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            BTN_START_CALIB.Image = ((System.Drawing.Image)(resources.GetObject("BTN_START_CALIB.Image")));
            BTN_START_CALIB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            BTN_START_CALIB.ImageTransparentColor = System.Drawing.Color.Magenta;
            BTN_START_CALIB.Name = "BTN_START_CALIB";
            BTN_START_CALIB.Size = new System.Drawing.Size(23, 24);
            BTN_START_CALIB.Text = "btnStart";
            BTN_START_CALIB.Click += new System.EventHandler(BTN_START_CALIB_Click);
            // 
            // btnStart2
            // 
            btnStart2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnStart2.Image = ((System.Drawing.Image)(resources.GetObject("btnStart2.Image")));
            btnStart2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnStart2.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnStart2.Name = "btnStart2";
            btnStart2.Size = new System.Drawing.Size(23, 24);
            btnStart2.Text = "AutoCalibrate";
            btnStart2.Click += new System.EventHandler(btnStart2_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // btnOpen
            // 
            btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            btnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(23, 24);
            btnOpen.Text = "Load Series File";
            btnOpen.Click += new System.EventHandler(btnOpen_Click);
            // 
            // btnSave
            // 
            btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(23, 24);
            btnSave.Text = "Save Calibration Settings";
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnUndoAlpha
            // 
            btnUndoAlpha.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnUndoAlpha.Image = ((System.Drawing.Image)(resources.GetObject("btnUndoAlpha.Image")));
            btnUndoAlpha.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnUndoAlpha.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUndoAlpha.Name = "btnUndoAlpha";
            btnUndoAlpha.Size = new System.Drawing.Size(23, 24);
            btnUndoAlpha.Text = "Undo alpha change";
            btnUndoAlpha.Click += new System.EventHandler(btnUndoAlpha_Click);
            // 
            // btnSaveAlphaToNPC
            // 
            btnSaveAlphaToNPC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSaveAlphaToNPC.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAlphaToNPC.Image")));
            btnSaveAlphaToNPC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnSaveAlphaToNPC.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveAlphaToNPC.Name = "btnSaveAlphaToNPC";
            btnSaveAlphaToNPC.Size = new System.Drawing.Size(23, 24);
            btnSaveAlphaToNPC.Text = "Update alphas EFDC.NPC";
            btnSaveAlphaToNPC.Click += new System.EventHandler(btnSaveAlphaToNPC_Click);
            // 
            // btnUpdateQSERSupportingFile
            // 
            btnUpdateQSERSupportingFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnUpdateQSERSupportingFile.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateQSERSupportingFile.Image")));
            btnUpdateQSERSupportingFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnUpdateQSERSupportingFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUpdateQSERSupportingFile.Name = "btnUpdateQSERSupportingFile";
            btnUpdateQSERSupportingFile.Size = new System.Drawing.Size(23, 24);
            btnUpdateQSERSupportingFile.Text = "Update act parameters in EFDC.NPC";
            btnUpdateQSERSupportingFile.Click += new System.EventHandler(btnUpdateQSERSupportingFile_Click);
            // 
            // tsSettings
            // 
            tsSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsFilterDataSettings,
            tsFilterMonitoringData,
            tsAutoApplyFilter});
            tsSettings.Image = global::EVRALIX.EE.Properties.Resources._84;
            tsSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsSettings.Name = "tsSettings";
            tsSettings.Size = new System.Drawing.Size(33, 24);
            tsSettings.Text = "Settings";
            tsSettings.Visible = false;
            tsSettings.Click += new System.EventHandler(tsSettings_Click);
            // 
            // tsFilterDataSettings
            // 
            tsFilterDataSettings.Name = "tsFilterDataSettings";
            tsFilterDataSettings.Size = new System.Drawing.Size(180, 22);
            tsFilterDataSettings.Text = "Filter Data Settings";
            tsFilterDataSettings.ToolTipText = "Show Filter Data Settings Form";
            tsFilterDataSettings.Click += new System.EventHandler(tsFilterDataSettings_Click);
            // 
            // tsFilterMonitoringData
            // 
            tsFilterMonitoringData.Name = "tsFilterMonitoringData";
            tsFilterMonitoringData.Size = new System.Drawing.Size(180, 22);
            tsFilterMonitoringData.Text = "Filter Monitoring Data";
            tsFilterMonitoringData.ToolTipText = "Open Filter Monitoring Data Form";
            tsFilterMonitoringData.Click += new System.EventHandler(tsFilterMonitoringData_Click);
            // 
            // tsAutoApplyFilter
            // 
            tsAutoApplyFilter.Checked = true;
            tsAutoApplyFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            tsAutoApplyFilter.Name = "tsAutoApplyFilter";
            tsAutoApplyFilter.Size = new System.Drawing.Size(180, 22);
            tsAutoApplyFilter.Text = "Auto Apply Filter";
            tsAutoApplyFilter.Click += new System.EventHandler(tsAutoApplyFilter_Click);
            // 
            // btnResetCalibration
            // 
            btnResetCalibration.Location = new System.Drawing.Point(830, 102);
            btnResetCalibration.Name = "btnResetCalibration";
            btnResetCalibration.Size = new System.Drawing.Size(141, 23);
            btnResetCalibration.TabIndex = 6;
            btnResetCalibration.Text = "Remove ALL Calibrations";
            btnResetCalibration.UseVisualStyleBackColor = true;
            btnResetCalibration.Click += new System.EventHandler(btnResetCalibration_Click);
            // 
            // btnUpdateQAVG
            // 
            btnUpdateQAVG.Location = new System.Drawing.Point(830, 72);
            btnUpdateQAVG.Name = "btnUpdateQAVG";
            btnUpdateQAVG.Size = new System.Drawing.Size(141, 23);
            btnUpdateQAVG.TabIndex = 5;
            btnUpdateQAVG.Text = "Update Calibration File";
            btnUpdateQAVG.UseVisualStyleBackColor = true;
            btnUpdateQAVG.Click += new System.EventHandler(btnUpdateQAVG_Click);
            // 
            // btnFilterNonMatchedData
            // 
            btnFilterNonMatchedData.Location = new System.Drawing.Point(830, 43);
            btnFilterNonMatchedData.Name = "btnFilterNonMatchedData";
            btnFilterNonMatchedData.Size = new System.Drawing.Size(141, 23);
            btnFilterNonMatchedData.TabIndex = 4;
            btnFilterNonMatchedData.Text = "Filter non matched data";
            btnFilterNonMatchedData.UseVisualStyleBackColor = true;
            btnFilterNonMatchedData.Click += new System.EventHandler(btnFilterNonMatchedData_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(this.gvSeries);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(2, 188);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1115, 318);
            panel1.TabIndex = 62;
            // 
            // gvSeries
            // 
            gvSeries.AllowUserToAddRows = false;
            gvSeries.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            gvSeries.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            gvSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gvSeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            gviType,
            gviAlphaCalib,
            gviOriginalPar,
            gviEFDCParameter,
            gviEFDCK,
            gviParOffset,
            gviEFDCDescription,
            iDDataGridViewTextBoxColumn12,
            defaultColumn1,
            gviIsCalibratedPar});
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            gvSeries.DefaultCellStyle = dataGridViewCellStyle18;
            gvSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            gvSeries.Location = new System.Drawing.Point(0, 0);
            gvSeries.Name = "gvSeries";
            gvSeries.RowHeadersWidth = 51;
            gvSeries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            gvSeries.Size = new System.Drawing.Size(1115, 318);
            gvSeries.TabIndex = 60;
            gvSeries.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(gvSeries_CellMouseDown);
            gvSeries.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(gvSeries_CellValueChanged);
            gvSeries.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(gvSeries_DataBindingComplete);
            gvSeries.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(gvSeries_DataError);
            gvSeries.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(gvSeries_RowPostPaint);
            gvSeries.Paint += new System.Windows.Forms.PaintEventHandler(gvSeries_Paint);
            gvSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(gvSeries_KeyDown);
            gvSeries.KeyUp += new System.Windows.Forms.KeyEventHandler(gvSeries_KeyUp);
            // 
            // gviType
            // 
            gviType.DataPropertyName = "u6eUe7NTm";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gviType.DefaultCellStyle = dataGridViewCellStyle1;
            gviType.HeaderText = "Source";
            gviType.MinimumWidth = 6;
            gviType.Name = "gviType";
            gviType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gviAlphaCalib
            // 
            gviAlphaCalib.DataPropertyName = "ADKttZrfN";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N4";
            gviAlphaCalib.DefaultCellStyle = dataGridViewCellStyle2;
            gviAlphaCalib.HeaderText = "Alpha (α)";
            gviAlphaCalib.MinimumWidth = 6;
            gviAlphaCalib.Name = "gviAlphaCalib";
            gviAlphaCalib.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gviOriginalPar
            // 
            gviOriginalPar.DataPropertyName = "dneig7tns";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "g";
            gviOriginalPar.DefaultCellStyle = dataGridViewCellStyle3;
            gviOriginalPar.HeaderText = "Original Par";
            gviOriginalPar.MinimumWidth = 6;
            gviOriginalPar.Name = "gviOriginalPar";
            gviOriginalPar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gviEFDCParameter
            // 
            gviEFDCParameter.DataPropertyName = "wOHC2Sq8h";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            gviEFDCParameter.DefaultCellStyle = dataGridViewCellStyle4;
            gviEFDCParameter.HeaderText = "Par";
            gviEFDCParameter.MinimumWidth = 6;
            gviEFDCParameter.Name = "gviEFDCParameter";
            gviEFDCParameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            gviEFDCParameter.Width = 60;
            // 
            // gviEFDCK
            // 
            gviEFDCK.DataPropertyName = "E5DDw0b5d";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N1";
            gviEFDCK.DefaultCellStyle = dataGridViewCellStyle5;
            gviEFDCK.HeaderText = "K";
            gviEFDCK.MinimumWidth = 6;
            gviEFDCK.Name = "gviEFDCK";
            gviEFDCK.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            gviEFDCK.Width = 60;
            // 
            // gviParOffset
            // 
            gviParOffset.DataPropertyName = "w6a5FQmBq";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            gviParOffset.DefaultCellStyle = dataGridViewCellStyle6;
            gviParOffset.HeaderText = "Offset";
            gviParOffset.MinimumWidth = 6;
            gviParOffset.Name = "gviParOffset";
            gviParOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            gviParOffset.ToolTipText = "Offset for this parameter, multiply the following formula by the alpha (α) and add" +
    " this value";
            // 
            // gviEFDCDescription
            // 
            gviEFDCDescription.DataPropertyName = "OJ1JXeMHZ";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gviEFDCDescription.DefaultCellStyle = dataGridViewCellStyle7;
            gviEFDCDescription.FillWeight = 300F;
            gviEFDCDescription.HeaderText = "Description";
            gviEFDCDescription.MinimumWidth = 6;
            gviEFDCDescription.Name = "gviEFDCDescription";
            gviEFDCDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            gviEFDCDescription.Width = 300;
            // 
            // iDDataGridViewTextBoxColumn12
            // 
            iDDataGridViewTextBoxColumn12.DataPropertyName = "voMJJyUrt";
            iDDataGridViewTextBoxColumn12.HeaderText = "Validation Flag";
            iDDataGridViewTextBoxColumn12.MinimumWidth = 6;
            iDDataGridViewTextBoxColumn12.Name = "iDDataGridViewTextBoxColumn12";
            iDDataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            iDDataGridViewTextBoxColumn12.Width = 70;
            // 
            // defaultColumn1
            // 
            defaultColumn1.DataPropertyName = "RHufekYch";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            defaultColumn1.HeaderText = "Default";
            defaultColumn1.MinimumWidth = 6;
            defaultColumn1.Name = "defaultColumn1";
            defaultColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            defaultColumn1.Width = 70;
            // 
            // gviIsCalibratedPar
            // 
            gviIsCalibratedPar.DataPropertyName = "PVLxB5IU4";
            gviIsCalibratedPar.FillWeight = 95F;
            gviIsCalibratedPar.HeaderText = "Calib";
            gviIsCalibratedPar.MinimumWidth = 6;
            gviIsCalibratedPar.Name = "gviIsCalibratedPar";
            gviIsCalibratedPar.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            gviIsCalibratedPar.ToolTipText = "Whether or not this alpha value (α) is used during calibration.";
            gviIsCalibratedPar.Width = 95;
            // 
            // panel2
            // 
            panel2.Controls.Add(statusStrip1);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(2, 480);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1115, 26);
            panel2.TabIndex = 62;
            // 
            // statusStrip1
            // 
            statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripStatusLabel1,
            toolStripStatusLabel2,
            sbMainProgressBar});
            statusStrip1.Location = new System.Drawing.Point(0, 4);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1115, 22);
            statusStrip1.TabIndex = 60;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            toolStripStatusLabel1.Text = "Status:";
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new System.Drawing.Size(876, 17);
            toolStripStatusLabel2.Spring = true;
            toolStripStatusLabel2.Text = "Status";
            toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sbMainProgressBar
            // 
            sbMainProgressBar.Name = "sbMainProgressBar";
            sbMainProgressBar.Size = new System.Drawing.Size(180, 16);
            // 
            // frmCalibTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1119, 506);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Controls.Add(panel4);
            HelpButton = true;
            MinimizeBox = false;
            this.Name = "frmCalibTS";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Tag = "HelpSystem\\Calibrate_Window.htm";
            this.Text = "Calibration Time-Series Plots";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmCalibTS_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmCalibTS_HelpRequested);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            gbxReminder.ResumeLayout(false);
            gbxReminder.PerformLayout();
            gbxReminder2.ResumeLayout(false);
            gbxReminder2.PerformLayout();
            panel3.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSeries)).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
#pragma warning restore
        #endregion
    }
}
