namespace EVRALIX.EFDC
{
    partial class frmExportNetCDF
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
            this.gbCoreVars = new System.Windows.Forms.GroupBox();
            this.chkGridMapping = new System.Windows.Forms.CheckBox();
            this.chkCORE = new System.Windows.Forms.CheckBox();
            this.gbExport = new System.Windows.Forms.GroupBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.lbExport = new System.Windows.Forms.CheckedListBox();
            this.gbTime = new System.Windows.Forms.GroupBox();
            this.txtStopDate = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.txtTStop = new System.Windows.Forms.TextBox();
            this.txtTStart = new System.Windows.Forms.TextBox();
            this.lblTStop = new System.Windows.Forms.Label();
            this.lblTStart = new System.Windows.Forms.Label();
            this.txtUTMZone = new System.Windows.Forms.TextBox();
            this.lblUTMZone = new System.Windows.Forms.Label();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.rdoCoordinateBegToEnd = new System.Windows.Forms.RadioButton();
            this.rdoCoordinateDefault = new System.Windows.Forms.RadioButton();
            this.txtNCFile = new System.Windows.Forms.TextBox();
            this.lblNCFile = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.lblDescription = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.gbCoreVars.SuspendLayout();
            this.gbExport.SuspendLayout();
            this.gbTime.SuspendLayout();
            this.gbOutput.SuspendLayout();
            this.stsStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCoreVars
            // 
            this.gbCoreVars.Controls.Add(this.chkGridMapping);
            this.gbCoreVars.Controls.Add(this.chkCORE);
            this.gbCoreVars.Location = new System.Drawing.Point(12, 12);
            this.gbCoreVars.Name = "gbCoreVars";
            this.gbCoreVars.Size = new System.Drawing.Size(298, 47);
            this.gbCoreVars.TabIndex = 6;
            this.gbCoreVars.TabStop = false;
            // 
            // chkGridMapping
            // 
            this.chkGridMapping.AutoSize = true;
            this.chkGridMapping.Location = new System.Drawing.Point(119, 22);
            this.chkGridMapping.Name = "chkGridMapping";
            this.chkGridMapping.Size = new System.Drawing.Size(133, 17);
            this.chkGridMapping.TabIndex = 12;
            this.chkGridMapping.UseVisualStyleBackColor = true;
            // 
            // chkCORE
            // 
            this.chkCORE.AutoSize = true;
            this.chkCORE.Location = new System.Drawing.Point(6, 21);
            this.chkCORE.Name = "chkCORE";
            this.chkCORE.Size = new System.Drawing.Size(77, 17);
            this.chkCORE.TabIndex = 12;
            this.chkCORE.UseVisualStyleBackColor = true;
            // 
            // gbExport
            // 
            this.gbExport.Controls.Add(this.chkAll);
            this.gbExport.Controls.Add(this.lbExport);
            this.gbExport.Location = new System.Drawing.Point(12, 67);
            this.gbExport.Name = "gbExport";
            this.gbExport.Size = new System.Drawing.Size(298, 216);
            this.gbExport.TabIndex = 6;
            this.gbExport.TabStop = false;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(23, 19);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(37, 17);
            this.chkAll.TabIndex = 18;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkCOREDims_CheckedChanged);
            // 
            // lbExport
            // 
            this.lbExport.CheckOnClick = true;
            this.lbExport.FormattingEnabled = true;
            this.lbExport.Location = new System.Drawing.Point(20, 41);
            this.lbExport.Name = "lbExport";
            this.lbExport.Size = new System.Drawing.Size(266, 154);
            this.lbExport.TabIndex = 17;
            // 
            // gbTime
            // 
            this.gbTime.Controls.Add(this.txtStopDate);
            this.gbTime.Controls.Add(this.txtStartDate);
            this.gbTime.Controls.Add(this.txtTStop);
            this.gbTime.Controls.Add(this.txtTStart);
            this.gbTime.Controls.Add(this.lblTStop);
            this.gbTime.Controls.Add(this.lblTStart);
            this.gbTime.Location = new System.Drawing.Point(316, 12);
            this.gbTime.Name = "gbTime";
            this.gbTime.Size = new System.Drawing.Size(292, 75);
            this.gbTime.TabIndex = 6;
            this.gbTime.TabStop = false;
            // 
            // txtStopDate
            // 
            this.txtStopDate.BackColor = System.Drawing.SystemColors.Menu;
            this.txtStopDate.Enabled = false;
            this.txtStopDate.Location = new System.Drawing.Point(162, 44);
            this.txtStopDate.Name = "txtStopDate";
            this.txtStopDate.Size = new System.Drawing.Size(123, 20);
            this.txtStopDate.TabIndex = 13;
            // 
            // txtStartDate
            // 
            this.txtStartDate.BackColor = System.Drawing.SystemColors.Menu;
            this.txtStartDate.Enabled = false;
            this.txtStartDate.Location = new System.Drawing.Point(162, 18);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(123, 20);
            this.txtStartDate.TabIndex = 13;
            // 
            // txtTStop
            // 
            this.txtTStop.Location = new System.Drawing.Point(84, 44);
            this.txtTStop.Name = "txtTStop";
            this.txtTStop.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTStop.Size = new System.Drawing.Size(72, 20);
            this.txtTStop.TabIndex = 12;
            this.txtTStop.TextChanged += new System.EventHandler(this.txtTStop_TextChanged);
            // 
            // txtTStart
            // 
            this.txtTStart.Location = new System.Drawing.Point(84, 18);
            this.txtTStart.Name = "txtTStart";
            this.txtTStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTStart.Size = new System.Drawing.Size(72, 20);
            this.txtTStart.TabIndex = 12;
            this.txtTStart.TextChanged += new System.EventHandler(this.txtTStart_TextChanged);
            // 
            // lblTStop
            // 
            this.lblTStop.Location = new System.Drawing.Point(6, 44);
            this.lblTStop.Name = "lblTStop";
            this.lblTStop.Size = new System.Drawing.Size(73, 20);
            this.lblTStop.TabIndex = 11;
            this.lblTStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTStart
            // 
            this.lblTStart.Location = new System.Drawing.Point(6, 18);
            this.lblTStart.Name = "lblTStart";
            this.lblTStart.Size = new System.Drawing.Size(73, 20);
            this.lblTStart.TabIndex = 11;
            this.lblTStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTStart.Click += new System.EventHandler(this.lblTStart_Click);
            // 
            // txtUTMZone
            // 
            this.txtUTMZone.Location = new System.Drawing.Point(496, 216);
            this.txtUTMZone.Name = "txtUTMZone";
            this.txtUTMZone.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtUTMZone.Size = new System.Drawing.Size(63, 20);
            this.txtUTMZone.TabIndex = 14;
            // 
            // lblUTMZone
            // 
            this.lblUTMZone.Location = new System.Drawing.Point(316, 216);
            this.lblUTMZone.Name = "lblUTMZone";
            this.lblUTMZone.Size = new System.Drawing.Size(174, 20);
            this.lblUTMZone.TabIndex = 13;
            this.lblUTMZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbOutput
            // 
            this.gbOutput.Controls.Add(this.btnSaveAs);
            this.gbOutput.Controls.Add(this.rdoCoordinateBegToEnd);
            this.gbOutput.Controls.Add(this.rdoCoordinateDefault);
            this.gbOutput.Controls.Add(this.txtNCFile);
            this.gbOutput.Controls.Add(this.lblNCFile);
            this.gbOutput.Location = new System.Drawing.Point(316, 98);
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.Size = new System.Drawing.Size(292, 112);
            this.gbOutput.TabIndex = 6;
            this.gbOutput.TabStop = false;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(261, 77);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(25, 23);
            this.btnSaveAs.TabIndex = 14;
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // rdoCoordinateBegToEnd
            // 
            this.rdoCoordinateBegToEnd.AutoSize = true;
            this.rdoCoordinateBegToEnd.Location = new System.Drawing.Point(115, 28);
            this.rdoCoordinateBegToEnd.Name = "rdoCoordinateBegToEnd";
            this.rdoCoordinateBegToEnd.Size = new System.Drawing.Size(111, 17);
            this.rdoCoordinateBegToEnd.TabIndex = 13;
            this.rdoCoordinateBegToEnd.UseVisualStyleBackColor = true;
            // 
            // rdoCoordinateDefault
            // 
            this.rdoCoordinateDefault.AutoSize = true;
            this.rdoCoordinateDefault.Checked = true;
            this.rdoCoordinateDefault.Location = new System.Drawing.Point(6, 28);
            this.rdoCoordinateDefault.Name = "rdoCoordinateDefault";
            this.rdoCoordinateDefault.Size = new System.Drawing.Size(73, 17);
            this.rdoCoordinateDefault.TabIndex = 13;
            this.rdoCoordinateDefault.TabStop = true;
            this.rdoCoordinateDefault.UseVisualStyleBackColor = true;
            // 
            // txtNCFile
            // 
            this.txtNCFile.Location = new System.Drawing.Point(17, 78);
            this.txtNCFile.Name = "txtNCFile";
            this.txtNCFile.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtNCFile.Size = new System.Drawing.Size(238, 20);
            this.txtNCFile.TabIndex = 12;
            this.txtNCFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNCFile
            // 
            this.lblNCFile.AutoSize = true;
            this.lblNCFile.Location = new System.Drawing.Point(14, 61);
            this.lblNCFile.Name = "lblNCFile";
            this.lblNCFile.Size = new System.Drawing.Size(32, 13);
            this.lblNCFile.TabIndex = 11;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(512, 242);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(400, 242);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(90, 23);
            this.btnSet.TabIndex = 15;
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // stsStatus
            // 
            this.stsStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDescription,
            this.prgStatus});
            this.stsStatus.Location = new System.Drawing.Point(0, 307);
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.Size = new System.Drawing.Size(620, 24);
            this.stsStatus.TabIndex = 17;
            // 
            // lblDescription
            // 
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(483, 19);
            this.lblDescription.Spring = true;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prgStatus
            // 
            this.prgStatus.Name = "prgStatus";
            this.prgStatus.Size = new System.Drawing.Size(120, 18);
            // 
            // frmExportNetCDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 331);
            this.Controls.Add(this.stsStatus);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.txtUTMZone);
            this.Controls.Add(this.lblUTMZone);
            this.Controls.Add(this.gbExport);
            this.Controls.Add(this.gbOutput);
            this.Controls.Add(this.gbTime);
            this.Controls.Add(this.gbCoreVars);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmExportNetCDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmExportNetCDF_Load);
            this.gbCoreVars.ResumeLayout(false);
            this.gbCoreVars.PerformLayout();
            this.gbExport.ResumeLayout(false);
            this.gbExport.PerformLayout();
            this.gbTime.ResumeLayout(false);
            this.gbTime.PerformLayout();
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbCoreVars;
        private System.Windows.Forms.CheckBox chkGridMapping;
        private System.Windows.Forms.CheckBox chkCORE;
        private System.Windows.Forms.GroupBox gbExport;
        private System.Windows.Forms.GroupBox gbTime;
        private System.Windows.Forms.TextBox txtTStop;
        private System.Windows.Forms.TextBox txtTStart;
        private System.Windows.Forms.Label lblTStop;
        private System.Windows.Forms.Label lblTStart;
        private System.Windows.Forms.TextBox txtUTMZone;
        private System.Windows.Forms.Label lblUTMZone;
        private System.Windows.Forms.GroupBox gbOutput;
        private System.Windows.Forms.TextBox txtNCFile;
        private System.Windows.Forms.Label lblNCFile;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.RadioButton rdoCoordinateBegToEnd;
        private System.Windows.Forms.RadioButton rdoCoordinateDefault;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.TextBox txtStopDate;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.CheckedListBox lbExport;
        private System.Windows.Forms.StatusStrip stsStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblDescription;
        private System.Windows.Forms.ToolStripProgressBar prgStatus;
        private System.Windows.Forms.CheckBox chkAll;
    }
}
