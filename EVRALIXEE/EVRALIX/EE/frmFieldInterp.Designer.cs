namespace EVRALIX.EE
{
  partial class frmFieldInterp
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      this.pnlTop = new System.Windows.Forms.Panel();
      this.grpSeries = new System.Windows.Forms.GroupBox();
      this.txt_numSeries = new System.Windows.Forms.TextBox();
      this.btn_AddSeries = new System.Windows.Forms.Button();
      this.lbl_NumSeries = new System.Windows.Forms.Label();
      this.btn_GetDataOnGridFile = new System.Windows.Forms.Button();
      this.grpTime = new System.Windows.Forms.GroupBox();
      this.txt_BeginTime = new System.Windows.Forms.TextBox();
      this.lbl_NumStep = new System.Windows.Forms.Label();
      this.lbl_TimeStep = new System.Windows.Forms.Label();
      this.txt_EndTime = new System.Windows.Forms.TextBox();
      this.lbl_EndTime = new System.Windows.Forms.Label();
      this.txt_TimeStep = new System.Windows.Forms.TextBox();
      this.lbl_BeginTime = new System.Windows.Forms.Label();
      this.txt_NumStep = new System.Windows.Forms.TextBox();
      this.btnintp = new System.Windows.Forms.Button();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.btnCancel = new System.Windows.Forms.Button();
      this.dgvata = new System.Windows.Forms.DataGridView();
      this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colLayers = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.pnlProgress = new System.Windows.Forms.Panel();
      this.pnlTop.SuspendLayout();
      this.grpSeries.SuspendLayout();
      this.grpTime.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvata)).BeginInit();
      this.pnlBottom.SuspendLayout();
      this.pnlButtons.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.pnlProgress.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.grpSeries);
      this.pnlTop.Controls.Add(this.grpTime);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Margin = new System.Windows.Forms.Padding(2);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(674, 86);
      this.pnlTop.TabIndex = 2;
      // 
      // grpSeries
      // 
      this.grpSeries.Controls.Add(this.txt_numSeries);
      this.grpSeries.Controls.Add(this.btn_AddSeries);
      this.grpSeries.Controls.Add(this.lbl_NumSeries);
      this.grpSeries.Controls.Add(this.btn_GetDataOnGridFile);
      this.grpSeries.Location = new System.Drawing.Point(11, 10);
      this.grpSeries.Margin = new System.Windows.Forms.Padding(2);
      this.grpSeries.Name = "grpSeries";
      this.grpSeries.Padding = new System.Windows.Forms.Padding(2);
      this.grpSeries.Size = new System.Drawing.Size(278, 74);
      this.grpSeries.TabIndex = 33;
      this.grpSeries.TabStop = false;
      this.grpSeries.Text = "Data Series";
      // 
      // txt_numSeries
      // 
      this.txt_numSeries.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt_numSeries.Location = new System.Drawing.Point(92, 15);
      this.txt_numSeries.Name = "txt_numSeries";
      this.txt_numSeries.Size = new System.Drawing.Size(65, 20);
      this.txt_numSeries.TabIndex = 2;
      this.txt_numSeries.Text = "0";
      this.txt_numSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_NumInterp_KeyDown);
      // 
      // btn_AddSeries
      // 
      this.btn_AddSeries.Location = new System.Drawing.Point(163, 38);
      this.btn_AddSeries.Name = "btn_AddSeries";
      this.btn_AddSeries.Size = new System.Drawing.Size(94, 23);
      this.btn_AddSeries.TabIndex = 4;
      this.btn_AddSeries.Text = "Save Data";
      this.btn_AddSeries.UseVisualStyleBackColor = true;
      this.btn_AddSeries.Visible = false;
      this.btn_AddSeries.Click += new System.EventHandler(this.btn_SaveDataGridFile_Click);
      // 
      // lbl_NumSeries
      // 
      this.lbl_NumSeries.Location = new System.Drawing.Point(1, 15);
      this.lbl_NumSeries.Name = "lbl_NumSeries";
      this.lbl_NumSeries.Size = new System.Drawing.Size(87, 20);
      this.lbl_NumSeries.TabIndex = 1;
      this.lbl_NumSeries.Text = "Num Series:";
      this.lbl_NumSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // btn_GetDataOnGridFile
      // 
      this.btn_GetDataOnGridFile.Location = new System.Drawing.Point(163, 12);
      this.btn_GetDataOnGridFile.Name = "btn_GetDataOnGridFile";
      this.btn_GetDataOnGridFile.Size = new System.Drawing.Size(94, 23);
      this.btn_GetDataOnGridFile.TabIndex = 3;
      this.btn_GetDataOnGridFile.Text = "Load Data";
      this.btn_GetDataOnGridFile.UseVisualStyleBackColor = true;
      this.btn_GetDataOnGridFile.Click += new System.EventHandler(this.btn_GetDataOnGridFile_Click);
      // 
      // grpTime
      // 
      this.grpTime.Controls.Add(this.txt_BeginTime);
      this.grpTime.Controls.Add(this.lbl_NumStep);
      this.grpTime.Controls.Add(this.lbl_TimeStep);
      this.grpTime.Controls.Add(this.txt_EndTime);
      this.grpTime.Controls.Add(this.lbl_EndTime);
      this.grpTime.Controls.Add(this.txt_TimeStep);
      this.grpTime.Controls.Add(this.lbl_BeginTime);
      this.grpTime.Controls.Add(this.txt_NumStep);
      this.grpTime.Location = new System.Drawing.Point(293, 10);
      this.grpTime.Margin = new System.Windows.Forms.Padding(2);
      this.grpTime.Name = "grpTime";
      this.grpTime.Padding = new System.Windows.Forms.Padding(2);
      this.grpTime.Size = new System.Drawing.Size(369, 74);
      this.grpTime.TabIndex = 33;
      this.grpTime.TabStop = false;
      this.grpTime.Text = "Time";
      // 
      // txt_BeginTime
      // 
      this.txt_BeginTime.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt_BeginTime.Location = new System.Drawing.Point(85, 18);
      this.txt_BeginTime.Name = "txt_BeginTime";
      this.txt_BeginTime.Size = new System.Drawing.Size(70, 20);
      this.txt_BeginTime.TabIndex = 26;
      this.txt_BeginTime.Text = "0";
      this.txt_BeginTime.TextChanged += new System.EventHandler(this.txt_BeginTime_TextChanged);
      this.txt_BeginTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumFields_KeyPress);
      // 
      // lbl_NumStep
      // 
      this.lbl_NumStep.Location = new System.Drawing.Point(161, 43);
      this.lbl_NumStep.Name = "lbl_NumStep";
      this.lbl_NumStep.Size = new System.Drawing.Size(96, 20);
      this.lbl_NumStep.TabIndex = 31;
      this.lbl_NumStep.Text = "Num Steps:";
      this.lbl_NumStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lbl_TimeStep
      // 
      this.lbl_TimeStep.Location = new System.Drawing.Point(161, 18);
      this.lbl_TimeStep.Name = "lbl_TimeStep";
      this.lbl_TimeStep.Size = new System.Drawing.Size(96, 20);
      this.lbl_TimeStep.TabIndex = 29;
      this.lbl_TimeStep.Text = "Time Step (min):";
      this.lbl_TimeStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txt_EndTime
      // 
      this.txt_EndTime.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt_EndTime.Location = new System.Drawing.Point(85, 43);
      this.txt_EndTime.Name = "txt_EndTime";
      this.txt_EndTime.Size = new System.Drawing.Size(70, 20);
      this.txt_EndTime.TabIndex = 28;
      this.txt_EndTime.Text = "0";
      this.txt_EndTime.TextChanged += new System.EventHandler(this.txt_EndTime_TextChanged);
      this.txt_EndTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumFields_KeyPress);
      // 
      // lbl_EndTime
      // 
      this.lbl_EndTime.Location = new System.Drawing.Point(1, 43);
      this.lbl_EndTime.Name = "lbl_EndTime";
      this.lbl_EndTime.Size = new System.Drawing.Size(80, 20);
      this.lbl_EndTime.TabIndex = 27;
      this.lbl_EndTime.Text = "End Time:";
      this.lbl_EndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txt_TimeStep
      // 
      this.txt_TimeStep.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt_TimeStep.Location = new System.Drawing.Point(263, 18);
      this.txt_TimeStep.Name = "txt_TimeStep";
      this.txt_TimeStep.Size = new System.Drawing.Size(70, 20);
      this.txt_TimeStep.TabIndex = 30;
      this.txt_TimeStep.Text = "0";
      this.txt_TimeStep.TextChanged += new System.EventHandler(this.txt_TimeStep_TextChanged);
      this.txt_TimeStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NumFields_KeyPress);
      // 
      // lbl_BeginTime
      // 
      this.lbl_BeginTime.Location = new System.Drawing.Point(5, 18);
      this.lbl_BeginTime.Name = "lbl_BeginTime";
      this.lbl_BeginTime.Size = new System.Drawing.Size(76, 20);
      this.lbl_BeginTime.TabIndex = 25;
      this.lbl_BeginTime.Text = "Begin Time:";
      this.lbl_BeginTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txt_NumStep
      // 
      this.txt_NumStep.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txt_NumStep.Location = new System.Drawing.Point(263, 43);
      this.txt_NumStep.Name = "txt_NumStep";
      this.txt_NumStep.ReadOnly = true;
      this.txt_NumStep.Size = new System.Drawing.Size(70, 20);
      this.txt_NumStep.TabIndex = 32;
      this.txt_NumStep.Text = "0";
      // 
      // btnintp
      // 
      this.btnintp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnintp.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnintp.Location = new System.Drawing.Point(3, 8);
      this.btnintp.Name = "btnintp";
      this.btnintp.Size = new System.Drawing.Size(104, 23);
      this.btnintp.TabIndex = 5;
      this.btnintp.Text = "Interpolate";
      this.btnintp.UseVisualStyleBackColor = true;
      this.btnintp.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar1.Location = new System.Drawing.Point(0, 24);
      this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(674, 20);
      this.progressBar1.TabIndex = 7;
      this.progressBar1.Visible = false;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(113, 8);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 23;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // dgvata
      // 
      this.dgvata.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvata.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colX,
            this.colY,
            this.colLayers,
            this.colFileName});
      this.dgvata.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvata.Location = new System.Drawing.Point(0, 0);
      this.dgvata.Margin = new System.Windows.Forms.Padding(2);
      this.dgvata.Name = "dgvata";
      this.dgvata.RowTemplate.Height = 24;
      this.dgvata.Size = new System.Drawing.Size(674, 402);
      this.dgvata.TabIndex = 3;
      this.dgvata.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLine_CellMouseClick);
      this.dgvata.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTimeSteps_CellValueChanged);
      this.dgvata.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvData_RowPostPaint);
      this.dgvata.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
      // 
      // colName
      // 
      this.colName.DataPropertyName = "Name";
      this.colName.HeaderText = "Name";
      this.colName.Name = "colName";
      // 
      // colX
      // 
      this.colX.DataPropertyName = "X";
      this.colX.HeaderText = "X";
      this.colX.Name = "colX";
      // 
      // colY
      // 
      this.colY.DataPropertyName = "Y";
      this.colY.HeaderText = "Y";
      this.colY.Name = "colY";
      // 
      // colLayers
      // 
      this.colLayers.DataPropertyName = "Layers";
      this.colLayers.HeaderText = "Layers";
      this.colLayers.Name = "colLayers";
      this.colLayers.Visible = false;
      // 
      // colFileName
      // 
      this.colFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
      this.colFileName.DataPropertyName = "FileName";
      this.colFileName.HeaderText = "File Name";
      this.colFileName.Name = "colFileName";
      this.colFileName.Width = 80;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.pnlButtons);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(0, 532);
      this.pnlBottom.Margin = new System.Windows.Forms.Padding(2);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(674, 37);
      this.pnlBottom.TabIndex = 24;
      // 
      // pnlButtons
      // 
      this.pnlButtons.Controls.Add(this.btnintp);
      this.pnlButtons.Controls.Add(this.btnCancel);
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlButtons.Location = new System.Drawing.Point(467, 0);
      this.pnlButtons.Margin = new System.Windows.Forms.Padding(2);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size(207, 37);
      this.pnlButtons.TabIndex = 0;
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlGrid);
      this.pnlMain.Controls.Add(this.pnlProgress);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 86);
      this.pnlMain.Margin = new System.Windows.Forms.Padding(2);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(674, 446);
      this.pnlMain.TabIndex = 25;
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.dgvata);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(0, 44);
      this.pnlGrid.Margin = new System.Windows.Forms.Padding(2);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Size = new System.Drawing.Size(674, 402);
      this.pnlGrid.TabIndex = 4;
      // 
      // pnlProgress
      // 
      this.pnlProgress.Controls.Add(this.progressBar1);
      this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlProgress.Location = new System.Drawing.Point(0, 0);
      this.pnlProgress.Margin = new System.Windows.Forms.Padding(2);
      this.pnlProgress.Name = "pnlProgress";
      this.pnlProgress.Size = new System.Drawing.Size(674, 44);
      this.pnlProgress.TabIndex = 0;
      // 
      // frmFieldInterp
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(674, 569);
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.pnlBottom);
      this.Controls.Add(this.pnlTop);
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "frmFieldInterp";
      this.Text = "Field Interpolation";
      this.pnlTop.ResumeLayout(false);
      this.grpSeries.ResumeLayout(false);
      this.grpSeries.PerformLayout();
      this.grpTime.ResumeLayout(false);
      this.grpTime.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvata)).EndInit();
      this.pnlBottom.ResumeLayout(false);
      this.pnlButtons.ResumeLayout(false);
      this.pnlMain.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.pnlProgress.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.TextBox txt_numSeries;
    private System.Windows.Forms.Label lbl_NumSeries;
    private System.Windows.Forms.Button btn_GetDataOnGridFile;
    private System.Windows.Forms.Button btnintp;
    private System.Windows.Forms.Button btn_AddSeries;
    private System.Windows.Forms.DataGridView dgvata;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox txt_BeginTime;
    private System.Windows.Forms.TextBox txt_EndTime;
    private System.Windows.Forms.TextBox txt_TimeStep;
    private System.Windows.Forms.TextBox txt_NumStep;
    private System.Windows.Forms.Label lbl_BeginTime;
    private System.Windows.Forms.Label lbl_EndTime;
    private System.Windows.Forms.Label lbl_TimeStep;
    private System.Windows.Forms.Label lbl_NumStep;
    private System.Windows.Forms.GroupBox grpSeries;
    private System.Windows.Forms.GroupBox grpTime;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Panel pnlProgress;
    private System.Windows.Forms.Panel pnlGrid;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colX;
    private System.Windows.Forms.DataGridViewTextBoxColumn colY;
    private System.Windows.Forms.DataGridViewTextBoxColumn colLayers;
    private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
  }
}
