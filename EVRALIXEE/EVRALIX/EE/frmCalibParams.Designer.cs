namespace EVRALIX.EE
{
    partial class frmCalibParams
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSetXY = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.tStationName = new System.Windows.Forms.TextBox();
            this.lblXco = new System.Windows.Forms.Label();
            this.tXCoord = new System.Windows.Forms.TextBox();
            this.lblYco = new System.Windows.Forms.Label();
            this.tYCoord = new System.Windows.Forms.TextBox();
            this.lblStation = new System.Windows.Forms.Label();
            this.tDatFileName = new System.Windows.Forms.TextBox();
            this.btnDatBrowse = new System.Windows.Forms.Button();
            this.chkIncluded = new System.Windows.Forms.CheckBox();
            this.lblAvgRange = new System.Windows.Forms.Label();
            this.tAvgRange = new System.Windows.Forms.TextBox();
            this.btnFrlinesBrowse = new System.Windows.Forms.Button();
            this.tFrlinesFileName = new System.Windows.Forms.TextBox();
            this.lblFrLines = new System.Windows.Forms.Label();
            this.lblZco = new System.Windows.Forms.Label();
            this.tZCoord = new System.Windows.Forms.TextBox();
            this.lblGID = new System.Windows.Forms.Label();
            this.tgrpID = new System.Windows.Forms.TextBox();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.gVariableSettings = new System.Windows.Forms.GroupBox();
            this.WQPIP_Group = new System.Windows.Forms.GroupBox();
            this.cbxPhytoClass = new System.Windows.Forms.ComboBox();
            this.cbWQBioUnitOptions = new System.Windows.Forms.ComboBox();
            this.lblFQGroupNums = new System.Windows.Forms.Label();
            this.ckWQPIP_Option_Inhibition = new System.Windows.Forms.CheckBox();
            this.ck_WQPIP_Option_ActiveFreeParts = new System.Windows.Forms.CheckBox();
            this.lblPhytoClass = new System.Windows.Forms.Label();
            this.AlgaeGroup = new System.Windows.Forms.GroupBox();
            this.cbAlgaeActivityOption = new System.Windows.Forms.ComboBox();
            this.lbGrowth = new System.Windows.Forms.Label();
            this.gbIrradianceOption = new System.Windows.Forms.GroupBox();
            this.lblIrradianceDepth = new System.Windows.Forms.Label();
            this.tIrradianceDepth = new System.Windows.Forms.TextBox();
            this.FixedWeedOption = new System.Windows.Forms.GroupBox();
            this.rb = new System.Windows.Forms.RadioButton();
            this.rbOn = new System.Windows.Forms.RadioButton();
            this.rbOff = new System.Windows.Forms.RadioButton();
            this.tnumberOfDays = new System.Windows.Forms.TextBox();
            this.lblMassLossDays = new System.Windows.Forms.Label();
            this.gbTurbOption = new System.Windows.Forms.GroupBox();
            this.lblTurbOption = new System.Windows.Forms.Label();
            this.cbxTurbOption = new System.Windows.Forms.ComboBox();
            this.toxicsGroup = new System.Windows.Forms.GroupBox();
            this.ckWQPIP_Option_Sediment = new System.Windows.Forms.CheckBox();
            this.cbxCaliSuspSolidsFrac = new System.Windows.Forms.ComboBox();
            this.cbxCaliSubOption = new System.Windows.Forms.ComboBox();
            this.lblCaliSubOption = new System.Windows.Forms.Label();
            this.lblCaliSuspSolidsFrac = new System.Windows.Forms.Label();
            this.vWCOpt = new System.Windows.Forms.GroupBox();
            this.cbxTransectsDirections = new System.Windows.Forms.ComboBox();
            this.cbxWaterColumnOption = new System.Windows.Forms.ComboBox();
            this.lblWCOption = new System.Windows.Forms.Label();
            this.nudSpecifiedCell = new System.Windows.Forms.NumericUpDown();
            this.lblParamK = new System.Windows.Forms.Label();
            this.tWCCaliParam = new System.Windows.Forms.TextBox();
            this.vWaterColumnSelParams = new System.Windows.Forms.GroupBox();
            this.lblQuantityGroups = new System.Windows.Forms.Label();
            this.cbxQuantityGroups = new System.Windows.Forms.ComboBox();
            this.lblVariable = new System.Windows.Forms.Label();
            this.cbxVariable = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.pnlFiles.SuspendLayout();
            this.gVariableSettings.SuspendLayout();
            this.WQPIP_Group.SuspendLayout();
            this.AlgaeGroup.SuspendLayout();
            this.gbIrradianceOption.SuspendLayout();
            this.FixedWeedOption.SuspendLayout();
            this.gbTurbOption.SuspendLayout();
            this.toxicsGroup.SuspendLayout();
            this.vWCOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpecifiedCell)).BeginInit();
            this.vWaterColumnSelParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSetXY);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 340);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 35);
            this.panel1.TabIndex = 43;
            // 
            // btnSetXY
            // 
            this.btnSetXY.Location = new System.Drawing.Point(286, 3);
            this.btnSetXY.Name = "btnSetXY";
            this.btnSetXY.Size = new System.Drawing.Size(78, 23);
            this.btnSetXY.TabIndex = 51;
            this.btnSetXY.Text = "Edit X/Y";
            this.btnSetXY.UseVisualStyleBackColor = true;
            this.btnSetXY.Click += new System.EventHandler(this.btnSetXY_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(374, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 23);
            this.btnOK.TabIndex = 52;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.ShowCalibStationsEditForm);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(464, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(11, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(52, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tStationName
            // 
            this.tStationName.Location = new System.Drawing.Point(66, 12);
            this.tStationName.Name = "tStationName";
            this.tStationName.Size = new System.Drawing.Size(162, 20);
            this.tStationName.TabIndex = 1;
            // 
            // lblXco
            // 
            this.lblXco.Location = new System.Drawing.Point(11, 37);
            this.lblXco.Name = "lblXco";
            this.lblXco.Size = new System.Drawing.Size(52, 20);
            this.lblXco.TabIndex = 2;
            this.lblXco.Text = "X Co";
            this.lblXco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tXCoord
            // 
            this.tXCoord.Location = new System.Drawing.Point(66, 37);
            this.tXCoord.Name = "tXCoord";
            this.tXCoord.Size = new System.Drawing.Size(162, 20);
            this.tXCoord.TabIndex = 3;
            // 
            // lblYco
            // 
            this.lblYco.Location = new System.Drawing.Point(11, 63);
            this.lblYco.Name = "lblYco";
            this.lblYco.Size = new System.Drawing.Size(52, 20);
            this.lblYco.TabIndex = 4;
            this.lblYco.Text = "Y Co";
            this.lblYco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tYCoord
            // 
            this.tYCoord.Location = new System.Drawing.Point(66, 63);
            this.tYCoord.Name = "tYCoord";
            this.tYCoord.Size = new System.Drawing.Size(162, 20);
            this.tYCoord.TabIndex = 5;
            // 
            // lblStation
            // 
            this.lblStation.AutoSize = true;
            this.lblStation.Location = new System.Drawing.Point(8, 15);
            this.lblStation.Name = "lblStation";
            this.lblStation.Size = new System.Drawing.Size(52, 13);
            this.lblStation.TabIndex = 45;
            this.lblStation.Text = "File Name";
            // 
            // tDatFileName
            // 
            this.tDatFileName.Location = new System.Drawing.Point(66, 12);
            this.tDatFileName.Name = "tDatFileName";
            this.tDatFileName.Size = new System.Drawing.Size(386, 20);
            this.tDatFileName.TabIndex = 46;
            // 
            // btnDatBrowse
            // 
            this.btnDatBrowse.Location = new System.Drawing.Point(464, 11);
            this.btnDatBrowse.Name = "btnDatBrowse";
            this.btnDatBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnDatBrowse.TabIndex = 47;
            this.btnDatBrowse.Text = "Browse";
            this.btnDatBrowse.UseVisualStyleBackColor = true;
            this.btnDatBrowse.Click += new System.EventHandler(this.btnDatBrowse_Click);
            // 
            // chkIncluded
            // 
            this.chkIncluded.AutoSize = true;
            this.chkIncluded.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncluded.Location = new System.Drawing.Point(183, 118);
            this.chkIncluded.Name = "chkIncluded";
            this.chkIncluded.Size = new System.Drawing.Size(45, 17);
            this.chkIncluded.TabIndex = 12;
            this.chkIncluded.Text = "Use";
            this.chkIncluded.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkIncluded.UseVisualStyleBackColor = true;
            this.chkIncluded.Visible = false;
            // 
            // lblAvgRange
            // 
            this.lblAvgRange.Location = new System.Drawing.Point(11, 90);
            this.lblAvgRange.Name = "lblAvgRange";
            this.lblAvgRange.Size = new System.Drawing.Size(52, 20);
            this.lblAvgRange.TabIndex = 6;
            this.lblAvgRange.Text = "Avg Rng";
            this.lblAvgRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tAvgRange
            // 
            this.tAvgRange.Location = new System.Drawing.Point(66, 90);
            this.tAvgRange.Name = "tAvgRange";
            this.tAvgRange.Size = new System.Drawing.Size(50, 20);
            this.tAvgRange.TabIndex = 7;
            // 
            // btnFrlinesBrowse
            // 
            this.btnFrlinesBrowse.Location = new System.Drawing.Point(464, 35);
            this.btnFrlinesBrowse.Name = "btnFrlinesBrowse";
            this.btnFrlinesBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnFrlinesBrowse.TabIndex = 50;
            this.btnFrlinesBrowse.Text = "Browse";
            this.btnFrlinesBrowse.UseVisualStyleBackColor = true;
            this.btnFrlinesBrowse.Click += new System.EventHandler(this.btnBrowseFXline_Click);
            // 
            // tFrlinesFileName
            // 
            this.tFrlinesFileName.Location = new System.Drawing.Point(66, 38);
            this.tFrlinesFileName.Name = "tFrlinesFileName";
            this.tFrlinesFileName.Size = new System.Drawing.Size(386, 20);
            this.tFrlinesFileName.TabIndex = 49;
            // 
            // lblFrLines
            // 
            this.lblFrLines.AutoSize = true;
            this.lblFrLines.Location = new System.Drawing.Point(8, 40);
            this.lblFrLines.Name = "lblFrLines";
            this.lblFrLines.Size = new System.Drawing.Size(52, 13);
            this.lblFrLines.TabIndex = 48;
            this.lblFrLines.Text = "FRT Lines";
            // 
            // lblZco
            // 
            this.lblZco.Location = new System.Drawing.Point(11, 116);
            this.lblZco.Name = "lblZco";
            this.lblZco.Size = new System.Drawing.Size(52, 20);
            this.lblZco.TabIndex = 10;
            this.lblZco.Text = "Z Co";
            this.lblZco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tZCoord
            // 
            this.tZCoord.Location = new System.Drawing.Point(66, 116);
            this.tZCoord.Name = "tZCoord";
            this.tZCoord.Size = new System.Drawing.Size(50, 20);
            this.tZCoord.TabIndex = 11;
            // 
            // lblGID
            // 
            this.lblGID.Location = new System.Drawing.Point(123, 90);
            this.lblGID.Name = "lblGID";
            this.lblGID.Size = new System.Drawing.Size(52, 20);
            this.lblGID.TabIndex = 8;
            this.lblGID.Text = "Grp ID";
            this.lblGID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tgrpID
            // 
            this.tgrpID.Location = new System.Drawing.Point(178, 90);
            this.tgrpID.Name = "tgrpID";
            this.tgrpID.Size = new System.Drawing.Size(50, 20);
            this.tgrpID.TabIndex = 9;
            // 
            // pnlFiles
            // 
            this.pnlFiles.Controls.Add(this.tDatFileName);
            this.pnlFiles.Controls.Add(this.lblStation);
            this.pnlFiles.Controls.Add(this.btnFrlinesBrowse);
            this.pnlFiles.Controls.Add(this.btnDatBrowse);
            this.pnlFiles.Controls.Add(this.tFrlinesFileName);
            this.pnlFiles.Controls.Add(this.lblFrLines);
            this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFiles.Location = new System.Drawing.Point(0, 276);
            this.pnlFiles.Name = "pnlFiles";
            this.pnlFiles.Size = new System.Drawing.Size(565, 64);
            this.pnlFiles.TabIndex = 42;
            // 
            // gVariableSettings
            // 
            this.gVariableSettings.Controls.Add(this.WQPIP_Group);
            this.gVariableSettings.Controls.Add(this.AlgaeGroup);
            this.gVariableSettings.Controls.Add(this.gbIrradianceOption);
            this.gVariableSettings.Controls.Add(this.FixedWeedOption);
            this.gVariableSettings.Controls.Add(this.gbTurbOption);
            this.gVariableSettings.Controls.Add(this.toxicsGroup);
            this.gVariableSettings.Controls.Add(this.vWCOpt);
            this.gVariableSettings.Controls.Add(this.vWaterColumnSelParams);
            this.gVariableSettings.Location = new System.Drawing.Point(235, 8);
            this.gVariableSettings.Name = "gVariableSettings";
            this.gVariableSettings.Size = new System.Drawing.Size(325, 262);
            this.gVariableSettings.TabIndex = 40;
            this.gVariableSettings.TabStop = false;
            this.gVariableSettings.Text = "Variable Settings";
            // 
            // WQPIP_Group
            // 
            this.WQPIP_Group.Controls.Add(this.cbxPhytoClass);
            this.WQPIP_Group.Controls.Add(this.cbWQBioUnitOptions);
            this.WQPIP_Group.Controls.Add(this.lblFQGroupNums);
            this.WQPIP_Group.Controls.Add(this.ckWQPIP_Option_Inhibition);
            this.WQPIP_Group.Controls.Add(this.ck_WQPIP_Option_ActiveFreeParts);
            this.WQPIP_Group.Controls.Add(this.lblPhytoClass);
            this.WQPIP_Group.Location = new System.Drawing.Point(635, 19);
            this.WQPIP_Group.Name = "WQPIP_Group";
            this.WQPIP_Group.Size = new System.Drawing.Size(308, 92);
            this.WQPIP_Group.TabIndex = 43;
            this.WQPIP_Group.TabStop = false;
            this.WQPIP_Group.Tag = "21";
            this.WQPIP_Group.Text = "Algae Options";
            // 
            // cbxPhytoClass
            // 
            this.cbxPhytoClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPhytoClass.Enabled = false;
            this.cbxPhytoClass.FormattingEnabled = true;
            this.cbxPhytoClass.Location = new System.Drawing.Point(105, 16);
            this.cbxPhytoClass.Name = "cbxPhytoClass";
            this.cbxPhytoClass.Size = new System.Drawing.Size(159, 21);
            this.cbxPhytoClass.TabIndex = 6;
            // 
            // cbWQBioUnitOptions
            // 
            this.cbWQBioUnitOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWQBioUnitOptions.FormattingEnabled = true;
            this.cbWQBioUnitOptions.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5",
            "Option 6",
            "Option 7",
            "Option 8"});
            this.cbWQBioUnitOptions.Location = new System.Drawing.Point(105, 63);
            this.cbWQBioUnitOptions.Name = "cbWQBioUnitOptions";
            this.cbWQBioUnitOptions.Size = new System.Drawing.Size(159, 21);
            this.cbWQBioUnitOptions.TabIndex = 10;
            // 
            // lblFQGroupNums
            // 
            this.lblFQGroupNums.Location = new System.Drawing.Point(9, 60);
            this.lblFQGroupNums.Name = "lblFQGroupNums";
            this.lblFQGroupNums.Size = new System.Drawing.Size(94, 20);
            this.lblFQGroupNums.TabIndex = 9;
            this.lblFQGroupNums.Text = "Growth Options:";
            this.lblFQGroupNums.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckWQPIP_Option_Inhibition
            // 
            this.ckWQPIP_Option_Inhibition.AutoSize = true;
            this.ckWQPIP_Option_Inhibition.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckWQPIP_Option_Inhibition.Location = new System.Drawing.Point(49, 40);
            this.ckWQPIP_Option_Inhibition.Name = "ckWQPIP_Option_Inhibition";
            this.ckWQPIP_Option_Inhibition.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckWQPIP_Option_Inhibition.Size = new System.Drawing.Size(121, 17);
            this.ckWQPIP_Option_Inhibition.TabIndex = 2;
            this.ckWQPIP_Option_Inhibition.Text = "Inhibition Equation";
            this.ckWQPIP_Option_Inhibition.UseVisualStyleBackColor = true;
            this.ckWQPIP_Option_Inhibition.CheckedChanged += new System.EventHandler(this.ckWQPIP_Option_Inhibition_CheckedChanged);
            // 
            // ck_WQPIP_Option_ActiveFreeParts
            // 
            this.ck_WQPIP_Option_ActiveFreeParts.AutoSize = true;
            this.ck_WQPIP_Option_ActiveFreeParts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ck_WQPIP_Option_ActiveFreeParts.Location = new System.Drawing.Point(188, 41);
            this.ck_WQPIP_Option_ActiveFreeParts.Name = "ck_WQPIP_Option_ActiveFreeParts";
            this.ck_WQPIP_Option_ActiveFreeParts.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ck_WQPIP_Option_ActiveFreeParts.Size = new System.Drawing.Size(96, 17);
            this.ck_WQPIP_Option_ActiveFreeParts.TabIndex = 2;
            this.ck_WQPIP_Option_ActiveFreeParts.Text = "Active Free %";
            this.ck_WQPIP_Option_ActiveFreeParts.UseVisualStyleBackColor = true;
            this.ck_WQPIP_Option_ActiveFreeParts.CheckedChanged += new System.EventHandler(this.ck_WQPIP_Option_ActiveFreeParts_CheckedChanged);
            // 
            // lblPhytoClass
            // 
            this.lblPhytoClass.Location = new System.Drawing.Point(24, 16);
            this.lblPhytoClass.Name = "lblPhytoClass";
            this.lblPhytoClass.Size = new System.Drawing.Size(79, 20);
            this.lblPhytoClass.TabIndex = 5;
            this.lblPhytoClass.Text = "Algae Class:";
            this.lblPhytoClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AlgaeGroup
            // 
            this.AlgaeGroup.Controls.Add(this.cbAlgaeActivityOption);
            this.AlgaeGroup.Controls.Add(this.lbGrowth);
            this.AlgaeGroup.Location = new System.Drawing.Point(321, 201);
            this.AlgaeGroup.Name = "AlgaeGroup";
            this.AlgaeGroup.Size = new System.Drawing.Size(308, 56);
            this.AlgaeGroup.TabIndex = 42;
            this.AlgaeGroup.TabStop = false;
            this.AlgaeGroup.Text = "Algae Capping";
            // 
            // cbAlgaeActivityOption
            // 
            this.cbAlgaeActivityOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlgaeActivityOption.FormattingEnabled = true;
            this.cbAlgaeActivityOption.Items.AddRange(new object[] {
            "None",
            "AL",
            "TAU",
            "TAU+AL"});
            this.cbAlgaeActivityOption.Location = new System.Drawing.Point(105, 23);
            this.cbAlgaeActivityOption.Name = "cbAlgaeActivityOption";
            this.cbAlgaeActivityOption.Size = new System.Drawing.Size(197, 21);
            this.cbAlgaeActivityOption.TabIndex = 44;
            // 
            // lbGrowth
            // 
            this.lbGrowth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbGrowth.Location = new System.Drawing.Point(6, 24);
            this.lbGrowth.Name = "lbGrowth";
            this.lbGrowth.Size = new System.Drawing.Size(95, 20);
            this.lbGrowth.TabIndex = 43;
            this.lbGrowth.Text = "Growth Options:";
            this.lbGrowth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbIrradianceOption
            // 
            this.gbIrradianceOption.Controls.Add(this.lblIrradianceDepth);
            this.gbIrradianceOption.Controls.Add(this.tIrradianceDepth);
            this.gbIrradianceOption.Location = new System.Drawing.Point(321, 29);
            this.gbIrradianceOption.Name = "gbIrradianceOption";
            this.gbIrradianceOption.Size = new System.Drawing.Size(308, 49);
            this.gbIrradianceOption.TabIndex = 30;
            this.gbIrradianceOption.TabStop = false;
            this.gbIrradianceOption.Text = "Irradiance";
            // 
            // lblIrradianceDepth
            // 
            this.lblIrradianceDepth.Location = new System.Drawing.Point(6, 17);
            this.lblIrradianceDepth.Name = "lblIrradianceDepth";
            this.lblIrradianceDepth.Size = new System.Drawing.Size(97, 20);
            this.lblIrradianceDepth.TabIndex = 31;
            this.lblIrradianceDepth.Text = "Depth:";
            this.lblIrradianceDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tIrradianceDepth
            // 
            this.tIrradianceDepth.Location = new System.Drawing.Point(105, 19);
            this.tIrradianceDepth.Name = "tIrradianceDepth";
            this.tIrradianceDepth.Size = new System.Drawing.Size(65, 20);
            this.tIrradianceDepth.TabIndex = 32;
            this.tIrradianceDepth.Text = "0";
            // 
            // FixedWeedOption
            // 
            this.FixedWeedOption.Controls.Add(this.rb);
            this.FixedWeedOption.Controls.Add(this.rbOn);
            this.FixedWeedOption.Controls.Add(this.rbOff);
            this.FixedWeedOption.Controls.Add(this.tnumberOfDays);
            this.FixedWeedOption.Controls.Add(this.lblMassLossDays);
            this.FixedWeedOption.Location = new System.Drawing.Point(321, 132);
            this.FixedWeedOption.Name = "FixedWeedOption";
            this.FixedWeedOption.Size = new System.Drawing.Size(308, 68);
            this.FixedWeedOption.TabIndex = 36;
            this.FixedWeedOption.TabStop = false;
            this.FixedWeedOption.Tag = "21";
            this.FixedWeedOption.Text = "Fized Weed Options";
            // 
            // rb
            // 
            this.rb.AutoSize = true;
            this.rb.Location = new System.Drawing.Point(21, 42);
            this.rb.Name = "rb";
            this.rb.Size = new System.Drawing.Size(95, 17);
            this.rb.TabIndex = 39;
            this.rb.Tag = "2";
            this.rb.Text = "Global";
            this.rb.UseVisualStyleBackColor = true;
            this.rb.CheckedChanged += new System.EventHandler(this.rbWeed_CheckedChanged);
            // 
            // rbOn
            // 
            this.rbOn.AutoSize = true;
            this.rbOn.Location = new System.Drawing.Point(167, 17);
            this.rbOn.Name = "rbOn";
            this.rbOn.Size = new System.Drawing.Size(87, 17);
            this.rbOn.TabIndex = 38;
            this.rbOn.Tag = "1";
            this.rbOn.Text = "On";
            this.rbOn.UseVisualStyleBackColor = true;
            this.rbOn.CheckedChanged += new System.EventHandler(this.rbWeed_CheckedChanged);
            // 
            // rbOff
            // 
            this.rbOff.AutoSize = true;
            this.rbOff.Checked = true;
            this.rbOff.Location = new System.Drawing.Point(21, 19);
            this.rbOff.Name = "rbOff";
            this.rbOff.Size = new System.Drawing.Size(91, 17);
            this.rbOff.TabIndex = 37;
            this.rbOff.TabStop = true;
            this.rbOff.Tag = "0";
            this.rbOff.Text = "Off";
            this.rbOff.UseVisualStyleBackColor = true;
            this.rbOff.CheckedChanged += new System.EventHandler(this.rbWeed_CheckedChanged);
            // 
            // tnumberOfDays
            // 
            this.tnumberOfDays.Location = new System.Drawing.Point(262, 39);
            this.tnumberOfDays.Name = "tnumberOfDays";
            this.tnumberOfDays.Size = new System.Drawing.Size(40, 20);
            this.tnumberOfDays.TabIndex = 41;
            this.tnumberOfDays.Text = "0";
            this.tnumberOfDays.Visible = false;
            // 
            // lblMassLossDays
            // 
            this.lblMassLossDays.Location = new System.Drawing.Point(167, 38);
            this.lblMassLossDays.Name = "lblMassLossDays";
            this.lblMassLossDays.Size = new System.Drawing.Size(93, 20);
            this.lblMassLossDays.TabIndex = 40;
            this.lblMassLossDays.Text = "Days off:";
            this.lblMassLossDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMassLossDays.Visible = false;
            // 
            // gbTurbOption
            // 
            this.gbTurbOption.Controls.Add(this.lblTurbOption);
            this.gbTurbOption.Controls.Add(this.cbxTurbOption);
            this.gbTurbOption.Location = new System.Drawing.Point(321, 79);
            this.gbTurbOption.Name = "gbTurbOption";
            this.gbTurbOption.Size = new System.Drawing.Size(308, 47);
            this.gbTurbOption.TabIndex = 33;
            this.gbTurbOption.TabStop = false;
            this.gbTurbOption.Text = "Water Column Constituents:";
            // 
            // lblTurbOption
            // 
            this.lblTurbOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTurbOption.Location = new System.Drawing.Point(6, 18);
            this.lblTurbOption.Name = "lblTurbOption";
            this.lblTurbOption.Size = new System.Drawing.Size(97, 20);
            this.lblTurbOption.TabIndex = 34;
            this.lblTurbOption.Text = "Option:";
            this.lblTurbOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxTurbOption
            // 
            this.cbxTurbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTurbOption.FormattingEnabled = true;
            this.cbxTurbOption.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4"});
            this.cbxTurbOption.Location = new System.Drawing.Point(105, 19);
            this.cbxTurbOption.Name = "cbxTurbOption";
            this.cbxTurbOption.Size = new System.Drawing.Size(197, 21);
            this.cbxTurbOption.TabIndex = 35;
            // 
            // toxicsGroup
            // 
            this.toxicsGroup.Controls.Add(this.ckWQPIP_Option_Sediment);
            this.toxicsGroup.Controls.Add(this.cbxCaliSuspSolidsFrac);
            this.toxicsGroup.Controls.Add(this.cbxCaliSubOption);
            this.toxicsGroup.Controls.Add(this.lblCaliSubOption);
            this.toxicsGroup.Controls.Add(this.lblCaliSuspSolidsFrac);
            this.toxicsGroup.Location = new System.Drawing.Point(7, 164);
            this.toxicsGroup.Name = "toxicsGroup";
            this.toxicsGroup.Size = new System.Drawing.Size(308, 70);
            this.toxicsGroup.TabIndex = 24;
            this.toxicsGroup.TabStop = false;
            this.toxicsGroup.Text = "Class Option";
            // 
            // ckWQPIP_Option_Sediment
            // 
            this.ckWQPIP_Option_Sediment.AutoSize = true;
            this.ckWQPIP_Option_Sediment.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckWQPIP_Option_Sediment.Location = new System.Drawing.Point(6, 15);
            this.ckWQPIP_Option_Sediment.Name = "ckWQPIP_Option_Sediment";
            this.ckWQPIP_Option_Sediment.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckWQPIP_Option_Sediment.Size = new System.Drawing.Size(50, 17);
            this.ckWQPIP_Option_Sediment.TabIndex = 25;
            this.ckWQPIP_Option_Sediment.Text = "All";
            this.ckWQPIP_Option_Sediment.UseVisualStyleBackColor = true;
            this.ckWQPIP_Option_Sediment.Click += new System.EventHandler(this.chkWQPIP_Option_Sediment_Click);
            // 
            // cbxCaliSuspSolidsFrac
            // 
            this.cbxCaliSuspSolidsFrac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCaliSuspSolidsFrac.FormattingEnabled = true;
            this.cbxCaliSuspSolidsFrac.Items.AddRange(new object[] {
            "Class 1",
            "Class 2",
            "Class 3",
            "Class 4",
            "Class 5",
            "Class 6"});
            this.cbxCaliSuspSolidsFrac.Location = new System.Drawing.Point(138, 13);
            this.cbxCaliSuspSolidsFrac.Name = "cbxCaliSuspSolidsFrac";
            this.cbxCaliSuspSolidsFrac.Size = new System.Drawing.Size(164, 21);
            this.cbxCaliSuspSolidsFrac.TabIndex = 27;
            this.cbxCaliSuspSolidsFrac.SelectedIndexChanged += new System.EventHandler(this.cbxCaliSuspSolidsFrac_SelectedIndexChanged);
            // 
            // cbxCaliSubOption
            // 
            this.cbxCaliSubOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCaliSubOption.FormattingEnabled = true;
            this.cbxCaliSubOption.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5",
            "Option 6",
            "Option 7",
            "Option 8"});
            this.cbxCaliSubOption.Location = new System.Drawing.Point(138, 40);
            this.cbxCaliSubOption.Name = "cbxCaliSubOption";
            this.cbxCaliSubOption.Size = new System.Drawing.Size(164, 21);
            this.cbxCaliSubOption.TabIndex = 29;
            // 
            // lblCaliSubOption
            // 
            this.lblCaliSubOption.Location = new System.Drawing.Point(28, 40);
            this.lblCaliSubOption.Name = "lblCaliSubOption";
            this.lblCaliSubOption.Size = new System.Drawing.Size(107, 20);
            this.lblCaliSubOption.TabIndex = 28;
            this.lblCaliSubOption.Text = "Constiuent State:";
            this.lblCaliSubOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaliSuspSolidsFrac
            // 
            this.lblCaliSuspSolidsFrac.Location = new System.Drawing.Point(77, 13);
            this.lblCaliSuspSolidsFrac.Name = "lblCaliSuspSolidsFrac";
            this.lblCaliSuspSolidsFrac.Size = new System.Drawing.Size(58, 20);
            this.lblCaliSuspSolidsFrac.TabIndex = 26;
            this.lblCaliSuspSolidsFrac.Text = "Class:";
            this.lblCaliSuspSolidsFrac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vWCOpt
            // 
            this.vWCOpt.Controls.Add(this.cbxTransectsDirections);
            this.vWCOpt.Controls.Add(this.cbxWaterColumnOption);
            this.vWCOpt.Controls.Add(this.lblWCOption);
            this.vWCOpt.Controls.Add(this.nudSpecifiedCell);
            this.vWCOpt.Controls.Add(this.lblParamK);
            this.vWCOpt.Controls.Add(this.tWCCaliParam);
            this.vWCOpt.Location = new System.Drawing.Point(7, 90);
            this.vWCOpt.Name = "vWCOpt";
            this.vWCOpt.Size = new System.Drawing.Size(308, 68);
            this.vWCOpt.TabIndex = 19;
            this.vWCOpt.TabStop = false;
            this.vWCOpt.Text = "Layer Option";
            // 
            // cbxTransectsDirections
            // 
            this.cbxTransectsDirections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTransectsDirections.FormattingEnabled = true;
            this.cbxTransectsDirections.Location = new System.Drawing.Point(105, 43);
            this.cbxTransectsDirections.Name = "cbxTransectsDirections";
            this.cbxTransectsDirections.Size = new System.Drawing.Size(159, 21);
            this.cbxTransectsDirections.TabIndex = 21;
            this.cbxTransectsDirections.Visible = false;
            // 
            // cbxWaterColumnOption
            // 
            this.cbxWaterColumnOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWaterColumnOption.FormattingEnabled = true;
            this.cbxWaterColumnOption.Location = new System.Drawing.Point(105, 15);
            this.cbxWaterColumnOption.Name = "cbxWaterColumnOption";
            this.cbxWaterColumnOption.Size = new System.Drawing.Size(159, 21);
            this.cbxWaterColumnOption.TabIndex = 21;
            this.cbxWaterColumnOption.SelectedIndexChanged += new System.EventHandler(this.cbxCalibrationGeometry_SelectedIndexChanged);
            this.cbxWaterColumnOption.Click += new System.EventHandler(this.cbxCalibrationGeometry_SelectedIndexChanged);
            // 
            // lblWCOption
            // 
            this.lblWCOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWCOption.Location = new System.Drawing.Point(33, 15);
            this.lblWCOption.Name = "lblWCOption";
            this.lblWCOption.Size = new System.Drawing.Size(70, 20);
            this.lblWCOption.TabIndex = 20;
            this.lblWCOption.Text = "Option:";
            this.lblWCOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudSpecifiedCell
            // 
            this.nudSpecifiedCell.Location = new System.Drawing.Point(105, 44);
            this.nudSpecifiedCell.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSpecifiedCell.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSpecifiedCell.Name = "nudSpecifiedCell";
            this.nudSpecifiedCell.Size = new System.Drawing.Size(47, 20);
            this.nudSpecifiedCell.TabIndex = 23;
            this.nudSpecifiedCell.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudSpecifiedCell.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblParamK
            // 
            this.lblParamK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParamK.Location = new System.Drawing.Point(28, 43);
            this.lblParamK.Name = "lblParamK";
            this.lblParamK.Size = new System.Drawing.Size(75, 20);
            this.lblParamK.TabIndex = 22;
            this.lblParamK.Text = "Layer:";
            this.lblParamK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblParamK.UseCompatibleTextRendering = true;
            // 
            // tWCCaliParam
            // 
            this.tWCCaliParam.Location = new System.Drawing.Point(105, 44);
            this.tWCCaliParam.Name = "tWCCaliParam";
            this.tWCCaliParam.Size = new System.Drawing.Size(51, 20);
            this.tWCCaliParam.TabIndex = 24;
            this.tWCCaliParam.Text = "0";
            // 
            // vWaterColumnSelParams
            // 
            this.vWaterColumnSelParams.Controls.Add(this.lblQuantityGroups);
            this.vWaterColumnSelParams.Controls.Add(this.cbxQuantityGroups);
            this.vWaterColumnSelParams.Controls.Add(this.lblVariable);
            this.vWaterColumnSelParams.Controls.Add(this.cbxVariable);
            this.vWaterColumnSelParams.Location = new System.Drawing.Point(7, 14);
            this.vWaterColumnSelParams.Name = "vWaterColumnSelParams";
            this.vWaterColumnSelParams.Size = new System.Drawing.Size(308, 70);
            this.vWaterColumnSelParams.TabIndex = 14;
            this.vWaterColumnSelParams.TabStop = false;
            // 
            // lblQuantityGroups
            // 
            this.lblQuantityGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQuantityGroups.Location = new System.Drawing.Point(1, 14);
            this.lblQuantityGroups.Name = "lblQuantityGroups";
            this.lblQuantityGroups.Size = new System.Drawing.Size(102, 20);
            this.lblQuantityGroups.TabIndex = 15;
            this.lblQuantityGroups.Text = "Parameter:";
            this.lblQuantityGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxQuantityGroups
            // 
            this.cbxQuantityGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxQuantityGroups.FormattingEnabled = true;
            this.cbxQuantityGroups.Location = new System.Drawing.Point(105, 14);
            this.cbxQuantityGroups.Name = "cbxQuantityGroups";
            this.cbxQuantityGroups.Size = new System.Drawing.Size(197, 21);
            this.cbxQuantityGroups.TabIndex = 16;
            this.cbxQuantityGroups.SelectedIndexChanged += new System.EventHandler(this.cbxGroup_SelectedIndexChanged);
            // 
            // lblVariable
            // 
            this.lblVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVariable.Location = new System.Drawing.Point(11, 40);
            this.lblVariable.Name = "lblVariable";
            this.lblVariable.Size = new System.Drawing.Size(92, 20);
            this.lblVariable.TabIndex = 17;
            this.lblVariable.Text = "Water Quality:";
            this.lblVariable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxVariable
            // 
            this.cbxVariable.FormattingEnabled = true;
            this.cbxVariable.Location = new System.Drawing.Point(105, 40);
            this.cbxVariable.Name = "cbxVariable";
            this.cbxVariable.Size = new System.Drawing.Size(197, 21);
            this.cbxVariable.TabIndex = 18;
            this.cbxVariable.SelectedIndexChanged += new System.EventHandler(this.cbxVariable_SelectedIndexChanged);
            // 
            // frmCalibParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 375);
            this.Controls.Add(this.gVariableSettings);
            this.Controls.Add(this.pnlFiles);
            this.Controls.Add(this.chkIncluded);
            this.Controls.Add(this.tgrpID);
            this.Controls.Add(this.tZCoord);
            this.Controls.Add(this.tAvgRange);
            this.Controls.Add(this.tYCoord);
            this.Controls.Add(this.tXCoord);
            this.Controls.Add(this.lblGID);
            this.Controls.Add(this.tStationName);
            this.Controls.Add(this.lblZco);
            this.Controls.Add(this.lblAvgRange);
            this.Controls.Add(this.lblYco);
            this.Controls.Add(this.lblXco);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalibParams";
            this.ShowIcon = false;
            this.Text = "Time Series Calibration Stations";
            this.Load += new System.EventHandler(this.frmCalibParams_Load);
            this.panel1.ResumeLayout(false);
            this.pnlFiles.ResumeLayout(false);
            this.pnlFiles.PerformLayout();
            this.gVariableSettings.ResumeLayout(false);
            this.WQPIP_Group.ResumeLayout(false);
            this.WQPIP_Group.PerformLayout();
            this.AlgaeGroup.ResumeLayout(false);
            this.gbIrradianceOption.ResumeLayout(false);
            this.gbIrradianceOption.PerformLayout();
            this.FixedWeedOption.ResumeLayout(false);
            this.FixedWeedOption.PerformLayout();
            this.gbTurbOption.ResumeLayout(false);
            this.toxicsGroup.ResumeLayout(false);
            this.toxicsGroup.PerformLayout();
            this.vWCOpt.ResumeLayout(false);
            this.vWCOpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpecifiedCell)).EndInit();
            this.vWaterColumnSelParams.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSetXY;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tStationName;
        private System.Windows.Forms.Label lblXco;
        private System.Windows.Forms.TextBox tXCoord;
        private System.Windows.Forms.Label lblYco;
        private System.Windows.Forms.TextBox tYCoord;
        private System.Windows.Forms.Label lblStation;
        private System.Windows.Forms.TextBox tDatFileName;
        private System.Windows.Forms.Button btnDatBrowse;
        private System.Windows.Forms.CheckBox chkIncluded;
        private System.Windows.Forms.Label lblAvgRange;
        private System.Windows.Forms.TextBox tAvgRange;
        private System.Windows.Forms.Button btnFrlinesBrowse;
        private System.Windows.Forms.TextBox tFrlinesFileName;
        private System.Windows.Forms.Label lblFrLines;
        private System.Windows.Forms.Label lblZco;
        private System.Windows.Forms.TextBox tZCoord;
        private System.Windows.Forms.Label lblGID;
        private System.Windows.Forms.TextBox tgrpID;
        private System.Windows.Forms.Panel pnlFiles;
        private System.Windows.Forms.GroupBox gVariableSettings;
        private System.Windows.Forms.GroupBox WQPIP_Group;
        private System.Windows.Forms.ComboBox cbxPhytoClass;
        private System.Windows.Forms.ComboBox cbWQBioUnitOptions;
        private System.Windows.Forms.Label lblFQGroupNums;
        private System.Windows.Forms.CheckBox ckWQPIP_Option_Inhibition;
        private System.Windows.Forms.CheckBox ck_WQPIP_Option_ActiveFreeParts;
        private System.Windows.Forms.Label lblPhytoClass;
        private System.Windows.Forms.GroupBox AlgaeGroup;
        private System.Windows.Forms.ComboBox cbAlgaeActivityOption;
        private System.Windows.Forms.Label lbGrowth;
        private System.Windows.Forms.GroupBox gbIrradianceOption;
        private System.Windows.Forms.Label lblIrradianceDepth;
        private System.Windows.Forms.TextBox tIrradianceDepth;
        private System.Windows.Forms.GroupBox FixedWeedOption;
        private System.Windows.Forms.RadioButton rb;
        private System.Windows.Forms.RadioButton rbOn;
        private System.Windows.Forms.RadioButton rbOff;
        private System.Windows.Forms.TextBox tnumberOfDays;
        private System.Windows.Forms.Label lblMassLossDays;
        private System.Windows.Forms.GroupBox gbTurbOption;
        private System.Windows.Forms.Label lblTurbOption;
        private System.Windows.Forms.ComboBox cbxTurbOption;
        private System.Windows.Forms.GroupBox toxicsGroup;
        private System.Windows.Forms.CheckBox ckWQPIP_Option_Sediment;
        private System.Windows.Forms.ComboBox cbxCaliSuspSolidsFrac;
        private System.Windows.Forms.ComboBox cbxCaliSubOption;
        private System.Windows.Forms.Label lblCaliSubOption;
        private System.Windows.Forms.Label lblCaliSuspSolidsFrac;
        private System.Windows.Forms.GroupBox vWCOpt;
        private System.Windows.Forms.ComboBox cbxTransectsDirections;
        private System.Windows.Forms.ComboBox cbxWaterColumnOption;
        private System.Windows.Forms.Label lblWCOption;
        private System.Windows.Forms.NumericUpDown nudSpecifiedCell;
        private System.Windows.Forms.Label lblParamK;
        private System.Windows.Forms.TextBox tWCCaliParam;
        private System.Windows.Forms.GroupBox vWaterColumnSelParams;
        private System.Windows.Forms.Label lblQuantityGroups;
        private System.Windows.Forms.ComboBox cbxQuantityGroups;
        private System.Windows.Forms.Label lblVariable;
        private System.Windows.Forms.ComboBox cbxVariable;
    }
}
