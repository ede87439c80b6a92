namespace EVRALIX.EE
{
    partial class frmDownloadData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDataType = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnDeleteService = new System.Windows.Forms.Button();
            this.cmbBoundGroup = new System.Windows.Forms.ComboBox();
            this.lblBoundGroup = new System.Windows.Forms.Label();
            this.btnEditService = new System.Windows.Forms.Button();
            this.btnNewService = new System.Windows.Forms.Button();
            this.lblService = new System.Windows.Forms.Label();
            this.cmbServices = new System.Windows.Forms.ComboBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.txtUTCHours = new System.Windows.Forms.TextBox();
            this.lblUTCHours = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grpCells = new System.Windows.Forms.GroupBox();
            this.lstCells = new System.Windows.Forms.ListBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.grpDownload = new System.Windows.Forms.GroupBox();
            this.nudStep = new System.Windows.Forms.NumericUpDown();
            this.rbIndividual = new System.Windows.Forms.RadioButton();
            this.rbKeepExisting = new System.Windows.Forms.RadioButton();
            this.chkPerLoc = new System.Windows.Forms.CheckBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lblStep = new System.Windows.Forms.Label();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.btnGetInfo = new System.Windows.Forms.Button();
            this.lblTimeEnd = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.txtTimeBegin = new System.Windows.Forms.TextBox();
            this.lblTimeBegin = new System.Windows.Forms.Label();
            this.txtTimeEnd = new System.Windows.Forms.TextBox();
            this.txtBaseDate = new System.Windows.Forms.TextBox();
            this.txtTotalCollected = new System.Windows.Forms.TextBox();
            this.lblBaseDate = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpCells.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.grpDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDataType
            // 
            this.lblDataType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDataType.Location = new System.Drawing.Point(12, 34);
            this.lblDataType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(134, 21);
            this.lblDataType.TabIndex = 3;
            this.lblDataType.Text = "Data Type:";
            this.lblDataType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDataType
            // 
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "Water Level",
            "Salinity",
            "Temperature"});
            this.cmbDataType.Location = new System.Drawing.Point(149, 34);
            this.cmbDataType.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(246, 21);
            this.cmbDataType.TabIndex = 4;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDeleteService);
            this.pnlTop.Controls.Add(this.cmbBoundGroup);
            this.pnlTop.Controls.Add(this.lblBoundGroup);
            this.pnlTop.Controls.Add(this.cmbDataType);
            this.pnlTop.Controls.Add(this.lblDataType);
            this.pnlTop.Controls.Add(this.btnEditService);
            this.pnlTop.Controls.Add(this.btnNewService);
            this.pnlTop.Controls.Add(this.lblService);
            this.pnlTop.Controls.Add(this.cmbServices);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(625, 89);
            this.pnlTop.TabIndex = 3;
            // 
            // btnDeleteService
            // 
            this.btnDeleteService.Location = new System.Drawing.Point(542, 55);
            this.btnDeleteService.Name = "btnDeleteService";
            this.btnDeleteService.Size = new System.Drawing.Size(68, 23);
            this.btnDeleteService.TabIndex = 9;
            this.btnDeleteService.Text = "Delete";
            this.btnDeleteService.UseVisualStyleBackColor = true;
            // 
            // cmbBoundGroup
            // 
            this.cmbBoundGroup.FormattingEnabled = true;
            this.cmbBoundGroup.Items.AddRange(new object[] {
            "Water Level",
            "Salinity",
            "Temperature"});
            this.cmbBoundGroup.Location = new System.Drawing.Point(149, 10);
            this.cmbBoundGroup.Margin = new System.Windows.Forms.Padding(2);
            this.cmbBoundGroup.Name = "cmbBoundGroup";
            this.cmbBoundGroup.Size = new System.Drawing.Size(246, 21);
            this.cmbBoundGroup.TabIndex = 2;
            this.cmbBoundGroup.SelectedIndexChanged += new System.EventHandler(this.cmbBoundGroup_SelectedIndexChanged);
            // 
            // lblBoundGroup
            // 
            this.lblBoundGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBoundGroup.Location = new System.Drawing.Point(3, 10);
            this.lblBoundGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBoundGroup.Name = "lblBoundGroup";
            this.lblBoundGroup.Size = new System.Drawing.Size(143, 21);
            this.lblBoundGroup.TabIndex = 1;
            this.lblBoundGroup.Text = "Boundary Group:";
            this.lblBoundGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditService
            // 
            this.btnEditService.Location = new System.Drawing.Point(472, 55);
            this.btnEditService.Name = "btnEditService";
            this.btnEditService.Size = new System.Drawing.Size(68, 23);
            this.btnEditService.TabIndex = 8;
            this.btnEditService.Text = "Edit";
            this.btnEditService.UseVisualStyleBackColor = true;
            // 
            // btnNewService
            // 
            this.btnNewService.Enabled = false;
            this.btnNewService.Location = new System.Drawing.Point(401, 56);
            this.btnNewService.Name = "btnNewService";
            this.btnNewService.Size = new System.Drawing.Size(68, 23);
            this.btnNewService.TabIndex = 7;
            this.btnNewService.Text = "New";
            this.btnNewService.UseVisualStyleBackColor = true;
            // 
            // lblService
            // 
            this.lblService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblService.Location = new System.Drawing.Point(6, 58);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(140, 21);
            this.lblService.TabIndex = 5;
            this.lblService.Text = "Data Service:";
            this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbServices
            // 
            this.cmbServices.FormattingEnabled = true;
            this.cmbServices.Location = new System.Drawing.Point(149, 58);
            this.cmbServices.Name = "cmbServices";
            this.cmbServices.Size = new System.Drawing.Size(246, 21);
            this.cmbServices.TabIndex = 6;
            this.cmbServices.SelectedIndexChanged += new System.EventHandler(this.cmbServices_SelectedIndexChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblProgress);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 356);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(625, 40);
            this.pnlBottom.TabIndex = 5;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(9, 11);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(0, 13);
            this.lblProgress.TabIndex = 99;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(481, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 23);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(403, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(68, 23);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(189, 104);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(68, 23);
            this.btnDownload.TabIndex = 22;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // txtUTCHours
            // 
            this.txtUTCHours.Location = new System.Drawing.Point(74, 89);
            this.txtUTCHours.Name = "txtUTCHours";
            this.txtUTCHours.Size = new System.Drawing.Size(50, 20);
            this.txtUTCHours.TabIndex = 19;
            this.txtUTCHours.Text = "0";
            // 
            // lblUTCHours
            // 
            this.lblUTCHours.Location = new System.Drawing.Point(1, 89);
            this.lblUTCHours.Name = "lblUTCHours";
            this.lblUTCHours.Size = new System.Drawing.Size(67, 20);
            this.lblUTCHours.TabIndex = 18;
            this.lblUTCHours.Text = "UTC Offset:";
            this.lblUTCHours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpCells);
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 89);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(625, 267);
            this.pnlMain.TabIndex = 4;
            // 
            // grpCells
            // 
            this.grpCells.Controls.Add(this.lstCells);
            this.grpCells.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCells.Location = new System.Drawing.Point(0, 0);
            this.grpCells.Name = "grpCells";
            this.grpCells.Size = new System.Drawing.Size(247, 267);
            this.grpCells.TabIndex = 1;
            this.grpCells.TabStop = false;
            this.grpCells.Text = "Cells";
            // 
            // lstCells
            // 
            this.lstCells.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCells.FormattingEnabled = true;
            this.lstCells.Location = new System.Drawing.Point(3, 16);
            this.lstCells.Name = "lstCells";
            this.lstCells.Size = new System.Drawing.Size(241, 248);
            this.lstCells.TabIndex = 2;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.grpDownload);
            this.pnlRight.Controls.Add(this.grpInfo);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(247, 0);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(2);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(378, 267);
            this.pnlRight.TabIndex = 3;
            // 
            // grpDownload
            // 
            this.grpDownload.Controls.Add(this.nudStep);
            this.grpDownload.Controls.Add(this.rbIndividual);
            this.grpDownload.Controls.Add(this.rbKeepExisting);
            this.grpDownload.Controls.Add(this.btnDownload);
            this.grpDownload.Controls.Add(this.chkPerLoc);
            this.grpDownload.Controls.Add(this.lblEnd);
            this.grpDownload.Controls.Add(this.lblStart);
            this.grpDownload.Controls.Add(this.txtEnd);
            this.grpDownload.Controls.Add(this.txtStart);
            this.grpDownload.Controls.Add(this.txtUTCHours);
            this.grpDownload.Controls.Add(this.lblStep);
            this.grpDownload.Controls.Add(this.lblUTCHours);
            this.grpDownload.Location = new System.Drawing.Point(5, 113);
            this.grpDownload.Margin = new System.Windows.Forms.Padding(2);
            this.grpDownload.Name = "grpDownload";
            this.grpDownload.Padding = new System.Windows.Forms.Padding(2);
            this.grpDownload.Size = new System.Drawing.Size(371, 142);
            this.grpDownload.TabIndex = 3;
            this.grpDownload.TabStop = false;
            this.grpDownload.Text = "Download";
            // 
            // nudStep
            // 
            this.nudStep.Enabled = false;
            this.nudStep.Location = new System.Drawing.Point(74, 66);
            this.nudStep.Margin = new System.Windows.Forms.Padding(2);
            this.nudStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStep.Name = "nudStep";
            this.nudStep.Size = new System.Drawing.Size(49, 20);
            this.nudStep.TabIndex = 23;
            this.nudStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbIndividual
            // 
            this.rbIndividual.AutoSize = true;
            this.rbIndividual.Location = new System.Drawing.Point(189, 41);
            this.rbIndividual.Margin = new System.Windows.Forms.Padding(2);
            this.rbIndividual.Name = "rbIndividual";
            this.rbIndividual.Size = new System.Drawing.Size(136, 17);
            this.rbIndividual.TabIndex = 0;
            this.rbIndividual.Text = "Replace existing data";
            this.rbIndividual.UseVisualStyleBackColor = true;
            this.rbIndividual.CheckedChanged += new System.EventHandler(this.rbIndividual_CheckedChanged);
            // 
            // rbKeepExisting
            // 
            this.rbKeepExisting.AutoSize = true;
            this.rbKeepExisting.Checked = true;
            this.rbKeepExisting.Location = new System.Drawing.Point(189, 18);
            this.rbKeepExisting.Margin = new System.Windows.Forms.Padding(2);
            this.rbKeepExisting.Name = "rbKeepExisting";
            this.rbKeepExisting.Size = new System.Drawing.Size(148, 17);
            this.rbKeepExisting.TabIndex = 0;
            this.rbKeepExisting.TabStop = true;
            this.rbKeepExisting.Text = "Merge with existing data";
            this.rbKeepExisting.UseVisualStyleBackColor = true;
            this.rbKeepExisting.CheckedChanged += new System.EventHandler(this.rbIndividual_CheckedChanged);
            // 
            // chkPerLoc
            // 
            this.chkPerLoc.Enabled = false;
            this.chkPerLoc.Location = new System.Drawing.Point(189, 66);
            this.chkPerLoc.Margin = new System.Windows.Forms.Padding(2);
            this.chkPerLoc.Name = "chkPerLoc";
            this.chkPerLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkPerLoc.Size = new System.Drawing.Size(181, 19);
            this.chkPerLoc.TabIndex = 20;
            this.chkPerLoc.Text = "One series per cell";
            this.chkPerLoc.UseVisualStyleBackColor = true;
            this.chkPerLoc.CheckedChanged += new System.EventHandler(this.chkPerLoc_CheckedChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(10, 42);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(58, 20);
            this.lblEnd.TabIndex = 16;
            this.lblEnd.Text = "End:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(5, 18);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(63, 20);
            this.lblStart.TabIndex = 14;
            this.lblStart.Text = "Start:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new System.Drawing.Point(74, 42);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(106, 20);
            this.txtEnd.TabIndex = 17;
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(74, 18);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(106, 20);
            this.txtStart.TabIndex = 15;
            // 
            // lblStep
            // 
            this.lblStep.Location = new System.Drawing.Point(8, 66);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(60, 20);
            this.lblStep.TabIndex = 18;
            this.lblStep.Text = "Step:";
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.txtInterval);
            this.grpInfo.Controls.Add(this.btnGetInfo);
            this.grpInfo.Controls.Add(this.lblTimeEnd);
            this.grpInfo.Controls.Add(this.lblCount);
            this.grpInfo.Controls.Add(this.txtTimeBegin);
            this.grpInfo.Controls.Add(this.lblTimeBegin);
            this.grpInfo.Controls.Add(this.txtTimeEnd);
            this.grpInfo.Controls.Add(this.txtBaseDate);
            this.grpInfo.Controls.Add(this.txtTotalCollected);
            this.grpInfo.Controls.Add(this.lblBaseDate);
            this.grpInfo.Controls.Add(this.lblInterval);
            this.grpInfo.Location = new System.Drawing.Point(5, 6);
            this.grpInfo.Margin = new System.Windows.Forms.Padding(2);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Padding = new System.Windows.Forms.Padding(2);
            this.grpInfo.Size = new System.Drawing.Size(371, 102);
            this.grpInfo.TabIndex = 1;
            this.grpInfo.TabStop = false;
            this.grpInfo.Text = "Service Information";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(282, 45);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.ReadOnly = true;
            this.txtInterval.Size = new System.Drawing.Size(76, 20);
            this.txtInterval.TabIndex = 9;
            // 
            // btnGetInfo
            // 
            this.btnGetInfo.Location = new System.Drawing.Point(74, 68);
            this.btnGetInfo.Margin = new System.Windows.Forms.Padding(2);
            this.btnGetInfo.Name = "btnGetInfo";
            this.btnGetInfo.Size = new System.Drawing.Size(68, 23);
            this.btnGetInfo.TabIndex = 10;
            this.btnGetInfo.Text = "Get Info";
            this.btnGetInfo.UseVisualStyleBackColor = true;
            this.btnGetInfo.Click += new System.EventHandler(this.btnGetInfo_Click);
            // 
            // lblTimeEnd
            // 
            this.lblTimeEnd.Location = new System.Drawing.Point(5, 45);
            this.lblTimeEnd.Name = "lblTimeEnd";
            this.lblTimeEnd.Size = new System.Drawing.Size(62, 20);
            this.lblTimeEnd.TabIndex = 6;
            this.lblTimeEnd.Text = "Last:";
            this.lblTimeEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(261, 73);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(17, 20);
            this.lblCount.TabIndex = 11;
            this.lblCount.Text = "N:";
            // 
            // txtTimeBegin
            // 
            this.txtTimeBegin.Location = new System.Drawing.Point(74, 18);
            this.txtTimeBegin.Name = "txtTimeBegin";
            this.txtTimeBegin.ReadOnly = true;
            this.txtTimeBegin.Size = new System.Drawing.Size(106, 20);
            this.txtTimeBegin.TabIndex = 3;
            // 
            // lblTimeBegin
            // 
            this.lblTimeBegin.Location = new System.Drawing.Point(8, 18);
            this.lblTimeBegin.Name = "lblTimeBegin";
            this.lblTimeBegin.Size = new System.Drawing.Size(59, 20);
            this.lblTimeBegin.TabIndex = 2;
            this.lblTimeBegin.Text = "First:";
            this.lblTimeBegin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeEnd
            // 
            this.txtTimeEnd.Location = new System.Drawing.Point(74, 45);
            this.txtTimeEnd.Name = "txtTimeEnd";
            this.txtTimeEnd.ReadOnly = true;
            this.txtTimeEnd.Size = new System.Drawing.Size(106, 20);
            this.txtTimeEnd.TabIndex = 7;
            // 
            // txtBaseDate
            // 
            this.txtBaseDate.Location = new System.Drawing.Point(282, 18);
            this.txtBaseDate.Name = "txtBaseDate";
            this.txtBaseDate.ReadOnly = true;
            this.txtBaseDate.Size = new System.Drawing.Size(76, 20);
            this.txtBaseDate.TabIndex = 5;
            // 
            // txtTotalCollected
            // 
            this.txtTotalCollected.Location = new System.Drawing.Point(282, 71);
            this.txtTotalCollected.Name = "txtTotalCollected";
            this.txtTotalCollected.ReadOnly = true;
            this.txtTotalCollected.Size = new System.Drawing.Size(76, 20);
            this.txtTotalCollected.TabIndex = 12;
            // 
            // lblBaseDate
            // 
            this.lblBaseDate.Location = new System.Drawing.Point(218, 21);
            this.lblBaseDate.Name = "lblBaseDate";
            this.lblBaseDate.Size = new System.Drawing.Size(60, 20);
            this.lblBaseDate.TabIndex = 4;
            this.lblBaseDate.Text = "Base Date:";
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(198, 48);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(80, 20);
            this.lblInterval.TabIndex = 8;
            this.lblInterval.Text = "Interval (hr):";
            // 
            // frmDownloadData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 396);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDownloadData";
            this.Text = "Download Online Data";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.grpCells.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.grpDownload.ResumeLayout(false);
            this.grpDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnDeleteService;
        private System.Windows.Forms.Button btnEditService;
        private System.Windows.Forms.Button btnNewService;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.ComboBox cmbServices;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtUTCHours;
        private System.Windows.Forms.Label lblUTCHours;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox grpCells;
        private System.Windows.Forms.ListBox lstCells;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnGetInfo;
        private System.Windows.Forms.Label lblTimeEnd;
        private System.Windows.Forms.TextBox txtTotalCollected;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.TextBox txtBaseDate;
        private System.Windows.Forms.Label lblBaseDate;
        private System.Windows.Forms.TextBox txtTimeBegin;
        private System.Windows.Forms.Label lblTimeBegin;
        private System.Windows.Forms.TextBox txtTimeEnd;
        private System.Windows.Forms.ComboBox cmbBoundGroup;
        private System.Windows.Forms.Label lblBoundGroup;
        private System.Windows.Forms.GroupBox grpDownload;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.CheckBox chkPerLoc;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.RadioButton rbIndividual;
        private System.Windows.Forms.RadioButton rbKeepExisting;
        private System.Windows.Forms.NumericUpDown nudStep;
        private System.Windows.Forms.Label lblStep;
    }
}
