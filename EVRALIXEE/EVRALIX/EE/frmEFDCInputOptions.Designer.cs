namespace EVRALIX.EE
{
    partial class frmEFDCInputOptions
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdRun;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TextBox tbxISRESTO;
        private System.Windows.Forms.TextBox tbxISRESTI;
        private System.Windows.Forms.Label lblISRESTO;
        private System.Windows.Forms.Label lblISRESTI;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISTRAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISTOPT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISCDCA;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISADAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISFCT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISPLIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISADAH;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISADAV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISCI;
        private System.Windows.Forms.DataGridViewTextBoxColumn colISCO;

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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISTRAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISTOPT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISCDCA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISADAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISFCT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISPLIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISADAH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISADAV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISCI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colISCO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbxISRESTO = new System.Windows.Forms.TextBox();
            this.tbxISRESTI = new System.Windows.Forms.TextBox();
            this.lblISRESTO = new System.Windows.Forms.Label();
            this.lblISRESTI = new System.Windows.Forms.Label();
            this.cmdRun = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvList);
            this.groupBox1.Controls.Add(this.tbxISRESTO);
            this.groupBox1.Controls.Add(this.tbxISRESTI);
            this.groupBox1.Controls.Add(this.lblISRESTO);
            this.groupBox1.Controls.Add(this.lblISRESTI);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(524, 299);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Transport Options";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colISTRAN,
            this.colISTOPT,
            this.colISCDCA,
            this.colISADAC,
            this.colISFCT,
            this.colISPLIT,
            this.colISADAH,
            this.colISADAV,
            this.colISCI,
            this.colISCO});
            this.dgvList.Location = new System.Drawing.Point(11, 53);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.Size = new System.Drawing.Size(502, 240);
            this.dgvList.TabIndex = 5;
            this.dgvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 67;
            // 
            // colISTRAN
            // 
            this.colISTRAN.HeaderText = "ISTRAN";
            this.colISTRAN.Name = "colISTRAN";
            this.colISTRAN.Width = 51;
            // 
            // colISTOPT
            // 
            this.colISTOPT.HeaderText = "ISTOPT";
            this.colISTOPT.Name = "colISTOPT";
            this.colISTOPT.Width = 52;
            // 
            // colISCDCA
            // 
            this.colISCDCA.HeaderText = "ISCDCA";
            this.colISCDCA.Name = "colISCDCA";
            this.colISCDCA.Width = 60;
            // 
            // colISADAC
            // 
            this.colISADAC.HeaderText = "ISADAC";
            this.colISADAC.Name = "colISADAC";
            this.colISADAC.Width = 55;
            // 
            // colISFCT
            // 
            this.colISFCT.HeaderText = "ISFCT";
            this.colISFCT.Name = "colISFCT";
            this.colISFCT.Width = 54;
            // 
            // colISPLIT
            // 
            this.colISPLIT.HeaderText = "ISPLIT";
            this.colISPLIT.Name = "colISPLIT";
            this.colISPLIT.Width = 55;
            // 
            // colISADAH
            // 
            this.colISADAH.HeaderText = "ISADAH";
            this.colISADAH.Name = "colISADAH";
            this.colISADAH.Width = 60;
            // 
            // colISADAV
            // 
            this.colISADAV.HeaderText = "ISADAV";
            this.colISADAV.Name = "colISADAV";
            this.colISADAV.Width = 59;
            // 
            // colISCI
            // 
            this.colISCI.HeaderText = "ISCI";
            this.colISCI.Name = "colISCI";
            this.colISCI.Width = 53;
            // 
            // colISCO
            // 
            this.colISCO.HeaderText = "ISCO";
            this.colISCO.Name = "colISCO";
            this.colISCO.Width = 58;
            // 
            // tbxISRESTO
            // 
            this.tbxISRESTO.Location = new System.Drawing.Point(334, 27);
            this.tbxISRESTO.Name = "tbxISRESTO";
            this.tbxISRESTO.Size = new System.Drawing.Size(40, 20);
            this.tbxISRESTO.TabIndex = 4;
            // 
            // tbxISRESTI
            // 
            this.tbxISRESTI.Location = new System.Drawing.Point(152, 27);
            this.tbxISRESTI.Name = "tbxISRESTI";
            this.tbxISRESTI.Size = new System.Drawing.Size(40, 20);
            this.tbxISRESTI.TabIndex = 2;
            // 
            // lblISRESTO
            // 
            this.lblISRESTO.Location = new System.Drawing.Point(198, 27);
            this.lblISRESTO.Name = "lblISRESTO";
            this.lblISRESTO.Size = new System.Drawing.Size(130, 20);
            this.lblISRESTO.TabIndex = 3;
            this.lblISRESTO.Text = "ISRESTO:";
            this.lblISRESTO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblISRESTI
            // 
            this.lblISRESTI.Location = new System.Drawing.Point(11, 27);
            this.lblISRESTI.Name = "lblISRESTI";
            this.lblISRESTI.Size = new System.Drawing.Size(136, 20);
            this.lblISRESTI.TabIndex = 1;
            this.lblISRESTI.Text = "ISRESTI:";
            this.lblISRESTI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdRun
            // 
            this.cmdRun.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdRun.Location = new System.Drawing.Point(299, 317);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(75, 23);
            this.cmdRun.TabIndex = 6;
            this.cmdRun.Text = "OK";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(461, 317);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmEFDCInputOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 350);
            this.Controls.Add(this.cmdRun);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmEFDCInputOptions";
            this.Text = "EFDC Input Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
