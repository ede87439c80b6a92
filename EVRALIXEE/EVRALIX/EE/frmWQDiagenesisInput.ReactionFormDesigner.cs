using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace EVRALIX.EE
{
	public partial class frmWQDiagenesisInput : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof(frmWQDiagenesisInput));
            this.tbControl = new System.Windows.Forms.TabControl();
            this.tpGeneralInfo = new System.Windows.Forms.TabPage();
            this.grpKineticsPath = new System.Windows.Forms.GroupBox();
            this.btnStoicPath = new System.Windows.Forms.Button();
            this.txtStoicPath = new System.Windows.Forms.TextBox();
            this.grpReaction = new System.Windows.Forms.GroupBox();
            this.grpTemp = new System.Windows.Forms.GroupBox();
            this.txtTempIndex = new System.Windows.Forms.TextBox();
            this.txtwQTempMin = new System.Windows.Forms.TextBox();
            this.nupTemp = new System.Windows.Forms.NumericUpDown();
            this.lblWCValue = new System.Windows.Forms.Label();
            this.lblTempIndex = new System.Windows.Forms.Label();
            this.btnTemp = new System.Windows.Forms.Button();
            this.grpDO = new System.Windows.Forms.GroupBox();
            this.cboDO = new System.Windows.Forms.ComboBox();
            this.txtDOIndex = new System.Windows.Forms.TextBox();
            this.nupDO = new System.Windows.Forms.NumericUpDown();
            this.lblDOValue = new System.Windows.Forms.Label();
            this.lblDOIndex = new System.Windows.Forms.Label();
            this.txtpHIndex = new System.Windows.Forms.TextBox();
            this.txtCfpIndex = new System.Windows.Forms.TextBox();
            this.txtFCIndex = new System.Windows.Forms.TextBox();
            this.txtISOIndex = new System.Windows.Forms.TextBox();
            this.txtPSIndex = new System.Windows.Forms.TextBox();
            this.txtCVIEIndex = new System.Windows.Forms.TextBox();
            this.txtPIPIndex = new System.Windows.Forms.TextBox();
            this.lblKeqIndex = new System.Windows.Forms.Label();
            this.lblSatIndexCFP = new System.Windows.Forms.Label();
            this.lblFCIndex = new System.Windows.Forms.Label();
            this.lblSatIndexPS = new System.Windows.Forms.Label();
            this.lblISOSat = new System.Windows.Forms.Label();
            this.lblSatIndexCVIE = new System.Windows.Forms.Label();
            this.lblSatIndexPIP = new System.Windows.Forms.Label();
            this.lblKfKdIndex = new System.Windows.Forms.Label();
            this.lblISOUnits = new System.Windows.Forms.Label();
            this.lblCVIEUnits = new System.Windows.Forms.Label();
            this.lblPIPUnits = new System.Windows.Forms.Label();
            this.lblPIPIndex = new System.Windows.Forms.Label();
            this.lblPSIndex = new System.Windows.Forms.Label();
            this.lblReactionNote3 = new System.Windows.Forms.Label();
            this.lblReactionNote2 = new System.Windows.Forms.Label();
            this.lblReactionNote1 = new System.Windows.Forms.Label();
            this.grpCarbonate = new System.Windows.Forms.GroupBox();
            this.rbCO3MethodHCO3 = new System.Windows.Forms.RadioButton();
            this.rbCO3MethodCO2 = new System.Windows.Forms.RadioButton();
            this.rbCO3MethodConc = new System.Windows.Forms.RadioButton();
            this.tpPCB = new System.Windows.Forms.TabPage();
            this.btnPCBAction = new System.Windows.Forms.Button();
            this.btnPCBInput6 = new System.Windows.Forms.Button();
            this.btnPCBInput5 = new System.Windows.Forms.Button();
            this.btnPCBInput4 = new System.Windows.Forms.Button();
            this.btnPCBInput3 = new System.Windows.Forms.Button();
            this.btnPCBInput2 = new System.Windows.Forms.Button();
            this.btnPCBInput1 = new System.Windows.Forms.Button();
            this.btnPCBStoicPath = new System.Windows.Forms.Button();
            this.chkPCBOption2 = new System.Windows.Forms.CheckBox();
            this.chkPCBOption1 = new System.Windows.Forms.CheckBox();
            this.cbPCBEnable = new System.Windows.Forms.CheckBox();
            this.grpPCBPath = new System.Windows.Forms.GroupBox();
            this.txtPCBKineticsPath = new System.Windows.Forms.TextBox();
            this.lblPCBKineticsPath = new System.Windows.Forms.Label();
            this.btnPCBEdit = new System.Windows.Forms.Button();
            this.btnBrowsePCBPath = new System.Windows.Forms.Button();
            this.cboPCBKinetics = new System.Windows.Forms.ComboBox();
            this.tpLayers = new System.Windows.Forms.TabPage();
            this.grpLayers = new System.Windows.Forms.GroupBox();
            this.btnBIOLayers = new System.Windows.Forms.Button();
            this.lblBIOBedLayer0Units = new System.Windows.Forms.Label();
            this.lblBIOBedLayer1Units = new System.Windows.Forms.Label();
            this.lblBIOBedLayer2Units = new System.Windows.Forms.Label();
            this.lblBIOBedLayer3Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer0Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer1Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer2Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer3Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer4Units = new System.Windows.Forms.Label();
            this.lblBIOWCLayer5Units = new System.Windows.Forms.Label();
            this.txtBIOBedLayer0 = new System.Windows.Forms.TextBox();
            this.txtBIOBedLayer1 = new System.Windows.Forms.TextBox();
            this.txtBIOBedLayer2 = new System.Windows.Forms.TextBox();
            this.txtBIOBedLayer3 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer0 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer1 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer2 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer3 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer4 = new System.Windows.Forms.TextBox();
            this.txtBIOWCLayer5 = new System.Windows.Forms.TextBox();
            this.lblBIOBedLayer0 = new System.Windows.Forms.Label();
            this.lblBIOBedLayer1 = new System.Windows.Forms.Label();
            this.lblBIOBedLayer2 = new System.Windows.Forms.Label();
            this.lblBIOBedLayer3 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer0 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer1 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer2 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer3 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer4 = new System.Windows.Forms.Label();
            this.lblBIOWCLayer5 = new System.Windows.Forms.Label();
            this.tpBurialBioturbation = new System.Windows.Forms.TabPage();
            this.grpBIOLengthUnits = new System.Windows.Forms.GroupBox();
            this.nupBIOLayer = new System.Windows.Forms.NumericUpDown();
            this.txtBIOLengthUnits = new System.Windows.Forms.TextBox();
            this.lblBIOValue = new System.Windows.Forms.Label();
            this.lblBIOLengthUnits = new System.Windows.Forms.Label();
            this.btnBIOStoicPath = new System.Windows.Forms.Button();
            this.btnBIOLayerApply = new System.Windows.Forms.Button();
            this.lblBIOParam7Units = new System.Windows.Forms.Label();
            this.lblBIOParam6Units = new System.Windows.Forms.Label();
            this.lblBIOParam5Units = new System.Windows.Forms.Label();
            this.lblBIOParam4Units = new System.Windows.Forms.Label();
            this.lblBIOParam3Units = new System.Windows.Forms.Label();
            this.lblBIOParam2Units = new System.Windows.Forms.Label();
            this.lblBIOParam1Units = new System.Windows.Forms.Label();
            this.txtBIOParam9 = new System.Windows.Forms.TextBox();
            this.txtBIOParam8 = new System.Windows.Forms.TextBox();
            this.txtBIOParam7 = new System.Windows.Forms.TextBox();
            this.txtBIOParam6 = new System.Windows.Forms.TextBox();
            this.txtBIOParam5 = new System.Windows.Forms.TextBox();
            this.txtBIOParam4 = new System.Windows.Forms.TextBox();
            this.txtBIOParam3 = new System.Windows.Forms.TextBox();
            this.txtBIOParam2 = new System.Windows.Forms.TextBox();
            this.txtBIOParam1 = new System.Windows.Forms.TextBox();
            this.lblBIOParam9 = new System.Windows.Forms.Label();
            this.lblBIOParam8 = new System.Windows.Forms.Label();
            this.lblBIOParam7 = new System.Windows.Forms.Label();
            this.lblBIOParam6 = new System.Windows.Forms.Label();
            this.lblBIOParam5 = new System.Windows.Forms.Label();
            this.lblBIOParam4 = new System.Windows.Forms.Label();
            this.lblBIOParam3 = new System.Windows.Forms.Label();
            this.lblBIOParam2 = new System.Windows.Forms.Label();
            this.lblBIOParam1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.ToolTip1 = new ToolTip(this.components);
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnPCBDISOpenFileDialogPath = new System.Windows.Forms.Button();
            this.btnPCBJSONPath = new System.Windows.Forms.Button();
            this.tbControl.SuspendLayout();
            this.tpGeneralInfo.SuspendLayout();
            this.grpKineticsPath.SuspendLayout();
            this.grpReaction.SuspendLayout();
            this.grpTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupTemp)).BeginInit();
            this.grpDO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDO)).BeginInit();
            this.grpCarbonate.SuspendLayout();
            this.tpPCB.SuspendLayout();
            this.grpPCBPath.SuspendLayout();
            this.tpLayers.SuspendLayout();
            this.grpLayers.SuspendLayout();
            this.tpBurialBioturbation.SuspendLayout();
            this.grpBIOLengthUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupBIOLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tbControl
            // 
            this.tbControl.Controls.Add(this.tpGeneralInfo);
            this.tbControl.Controls.Add(this.tpPCB);
            this.tbControl.Controls.Add(this.tpLayers);
            this.tbControl.Controls.Add(this.tpBurialBioturbation);
            this.tbControl.Location = new System.Drawing.Point(12, 12);
            this.tbControl.Name = "tbControl";
            this.tbControl.SelectedIndex = 0;
            this.tbControl.Size = new System.Drawing.Size(723, 382);
            this.tbControl.TabIndex = 0;
            // 
            // tpGeneralInfo
            // 
            this.tpGeneralInfo.Controls.Add(this.grpKineticsPath);
            this.tpGeneralInfo.Controls.Add(this.grpReaction);
            this.tpGeneralInfo.Controls.Add(this.grpCarbonate);
            this.tpGeneralInfo.Location = new System.Drawing.Point(4, 22);
            this.tpGeneralInfo.Name = "tpGeneralInfo";
            this.tpGeneralInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneralInfo.Size = new System.Drawing.Size(715, 356);
            this.tpGeneralInfo.TabIndex = 0;
            this.tpGeneralInfo.Text = "General";
            this.tpGeneralInfo.UseVisualStyleBackColor = true;
            // 
            // grpKineticsPath
            // 
            this.grpKineticsPath.Controls.Add(this.btnStoicPath);
            this.grpKineticsPath.Controls.Add(this.txtStoicPath);
            this.grpKineticsPath.Location = new System.Drawing.Point(7, 306);
            this.grpKineticsPath.Name = "grpKineticsPath";
            this.grpKineticsPath.Size = new System.Drawing.Size(702, 46);
            this.grpKineticsPath.TabIndex = 2;
            this.grpKineticsPath.TabStop = false;
            this.grpKineticsPath.Text = "Chemical Kinetics Input File Path";
            // 
            // btnStoicPath
            // 
            this.btnStoicPath.Location = new System.Drawing.Point(539, 17);
            this.btnStoicPath.Name = "btnStoicPath";
            this.btnStoicPath.Size = new System.Drawing.Size(65, 23);
            this.btnStoicPath.TabIndex = 12;
            this.btnStoicPath.Text = "Browse";
            this.btnStoicPath.UseVisualStyleBackColor = true;
            this.btnStoicPath.Click += new System.EventHandler(this.StoicPathBrowse);
            // 
            // txtStoicPath
            // 
            this.txtStoicPath.Location = new System.Drawing.Point(6, 17);
            this.txtStoicPath.Name = "txtStoicPath";
            this.txtStoicPath.Size = new System.Drawing.Size(524, 20);
            this.txtStoicPath.TabIndex = 1;
            // 
            // grpReaction
            // 
            this.grpReaction.Controls.Add(this.grpTemp);
            this.grpReaction.Controls.Add(this.btnTemp);
            this.grpReaction.Controls.Add(this.grpDO);
            this.grpReaction.Controls.Add(this.txtpHIndex);
            this.grpReaction.Controls.Add(this.txtCfpIndex);
            this.grpReaction.Controls.Add(this.txtFCIndex);
            this.grpReaction.Controls.Add(this.txtISOIndex);
            this.grpReaction.Controls.Add(this.txtPSIndex);
            this.grpReaction.Controls.Add(this.txtCVIEIndex);
            this.grpReaction.Controls.Add(this.txtPIPIndex);
            this.grpReaction.Controls.Add(this.lblKeqIndex);
            this.grpReaction.Controls.Add(this.lblSatIndexCFP);
            this.grpReaction.Controls.Add(this.lblFCIndex);
            this.grpReaction.Controls.Add(this.lblSatIndexPS);
            this.grpReaction.Controls.Add(this.lblISOSat);
            this.grpReaction.Controls.Add(this.lblSatIndexCVIE);
            this.grpReaction.Controls.Add(this.lblSatIndexPIP);
            this.grpReaction.Controls.Add(this.lblKfKdIndex);
            this.grpReaction.Controls.Add(this.lblISOUnits);
            this.grpReaction.Controls.Add(this.lblCVIEUnits);
            this.grpReaction.Controls.Add(this.lblPIPUnits);
            this.grpReaction.Controls.Add(this.lblPIPIndex);
            this.grpReaction.Controls.Add(this.lblPSIndex);
            this.grpReaction.Controls.Add(this.lblReactionNote3);
            this.grpReaction.Controls.Add(this.lblReactionNote2);
            this.grpReaction.Controls.Add(this.lblReactionNote1);
            this.grpReaction.Location = new System.Drawing.Point(7, 84);
            this.grpReaction.Name = "grpReaction";
            this.grpReaction.Size = new System.Drawing.Size(702, 215);
            this.grpReaction.TabIndex = 1;
            this.grpReaction.TabStop = false;
            this.grpReaction.Text = "General Reaction Indexes";
            // 
            // grpTemp
            // 
            this.grpTemp.Controls.Add(this.txtTempIndex);
            this.grpTemp.Controls.Add(this.txtwQTempMin);
            this.grpTemp.Controls.Add(this.nupTemp);
            this.grpTemp.Controls.Add(this.lblWCValue);
            this.grpTemp.Controls.Add(this.lblTempIndex);
            this.grpTemp.Location = new System.Drawing.Point(408, 155);
            this.grpTemp.Name = "grpTemp";
            this.grpTemp.Size = new System.Drawing.Size(288, 45);
            this.grpTemp.TabIndex = 10;
            this.grpTemp.TabStop = false;
            this.grpTemp.Text = "Temperature";
            // 
            // txtTempIndex
            // 
            this.txtTempIndex.Location = new System.Drawing.Point(62, 17);
            this.txtTempIndex.Name = "txtTempIndex";
            this.txtTempIndex.Size = new System.Drawing.Size(48, 20);
            this.txtTempIndex.TabIndex = 2;
            this.txtTempIndex.Text = "0";
            this.ToolTip1.SetToolTip(this.txtTempIndex, "Diagenesis Index");
            // 
            // txtwQTempMin
            // 
            this.txtwQTempMin.Location = new System.Drawing.Point(244, 17);
            this.txtwQTempMin.Name = "txtwQTempMin";
            this.txtwQTempMin.Size = new System.Drawing.Size(39, 20);
            this.txtwQTempMin.TabIndex = 5;
            this.txtwQTempMin.Text = "0";
            this.ToolTip1.SetToolTip(this.txtwQTempMin, "Minimum Temperature Value");
            this.txtwQTempMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTempMin_KeyDown);
            // 
            // nupTemp
            // 
            this.nupTemp.Location = new System.Drawing.Point(116, 17);
            this.nupTemp.Name = "nupTemp";
            this.nupTemp.Size = new System.Drawing.Size(36, 20);
            this.nupTemp.TabIndex = 3;
            this.nupTemp.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupTemp.ValueChanged += new System.EventHandler(this.nupTemp_ValueChanged);
            // 
            // lblWCValue
            // 
            this.lblWCValue.Location = new System.Drawing.Point(161, 17);
            this.lblWCValue.Name = "lblWCValue";
            this.lblWCValue.Size = new System.Drawing.Size(80, 20);
            this.lblWCValue.TabIndex = 4;
            this.lblWCValue.Text = "Minimum Value";
            this.lblWCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTempIndex
            // 
            this.lblTempIndex.Location = new System.Drawing.Point(3, 17);
            this.lblTempIndex.Name = "lblTempIndex";
            this.lblTempIndex.Size = new System.Drawing.Size(56, 20);
            this.lblTempIndex.TabIndex = 1;
            this.lblTempIndex.Text = "Index";
            this.lblTempIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTemp
            // 
            this.btnTemp.Location = new System.Drawing.Point(337, 170);
            this.btnTemp.Name = "btnTemp";
            this.btnTemp.Size = new System.Drawing.Size(65, 23);
            this.btnTemp.TabIndex = 9;
            this.btnTemp.Text = "Browse";
            this.btnTemp.UseVisualStyleBackColor = true;
            this.btnTemp.Click += new System.EventHandler(this.TempBrowse);
            // 
            // grpDO
            // 
            this.grpDO.Controls.Add(this.cboDO);
            this.grpDO.Controls.Add(this.txtDOIndex);
            this.grpDO.Controls.Add(this.nupDO);
            this.grpDO.Controls.Add(this.lblDOValue);
            this.grpDO.Controls.Add(this.lblDOIndex);
            this.grpDO.Location = new System.Drawing.Point(6, 155);
            this.grpDO.Name = "grpDO";
            this.grpDO.Size = new System.Drawing.Size(325, 45);
            this.grpDO.TabIndex = 8;
            this.grpDO.TabStop = false;
            this.grpDO.Text = "Dissolved Oxygen";
            // 
            // cboDO
            // 
            this.cboDO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDO.FormattingEnabled = true;
            this.cboDO.Items.AddRange(new object[] {
            "Method 1",
            "Method 2",
            "Method 3"});
            this.cboDO.Location = new System.Drawing.Point(6, 16);
            this.cboDO.Name = "cboDO";
            this.cboDO.Size = new System.Drawing.Size(92, 21);
            this.cboDO.TabIndex = 1;
            // 
            // txtDOIndex
            // 
            this.txtDOIndex.Location = new System.Drawing.Point(273, 18);
            this.txtDOIndex.Name = "txtDOIndex";
            this.txtDOIndex.Size = new System.Drawing.Size(48, 20);
            this.txtDOIndex.TabIndex = 5;
            this.txtDOIndex.Text = "0";
            this.ToolTip1.SetToolTip(this.txtDOIndex, "Diagenesis Index");
            this.txtDOIndex.TextChanged += new System.EventHandler(this.txtDOIndex_TextChanged);
            this.txtDOIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDOIndex_KeyDown);
            // 
            // nupDO
            // 
            this.nupDO.Location = new System.Drawing.Point(158, 18);
            this.nupDO.Name = "nupDO";
            this.nupDO.Size = new System.Drawing.Size(36, 20);
            this.nupDO.TabIndex = 3;
            this.nupDO.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupDO.ValueChanged += new System.EventHandler(this.nupDO_ValueChanged);
            // 
            // lblDOValue
            // 
            this.lblDOValue.Location = new System.Drawing.Point(196, 18);
            this.lblDOValue.Name = "lblDOValue";
            this.lblDOValue.Size = new System.Drawing.Size(75, 20);
            this.lblDOValue.TabIndex = 4;
            this.lblDOValue.Text = "WDCLIMated";
            this.lblDOValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDOIndex
            // 
            this.lblDOIndex.Location = new System.Drawing.Point(104, 18);
            this.lblDOIndex.Name = "lblDOIndex";
            this.lblDOIndex.Size = new System.Drawing.Size(48, 20);
            this.lblDOIndex.TabIndex = 2;
            this.lblDOIndex.Text = "Index";
            this.lblDOIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtpHIndex
            // 
            this.txtpHIndex.Location = new System.Drawing.Point(423, 99);
            this.txtpHIndex.Name = "txtpHIndex";
            this.txtpHIndex.Size = new System.Drawing.Size(48, 20);
            this.txtpHIndex.TabIndex = 7;
            this.txtpHIndex.Text = "13";
            // 
            // txtCfpIndex
            // 
            this.txtCfpIndex.Location = new System.Drawing.Point(423, 72);
            this.txtCfpIndex.Name = "txtCfpIndex";
            this.txtCfpIndex.Size = new System.Drawing.Size(48, 20);
            this.txtCfpIndex.TabIndex = 6;
            this.txtCfpIndex.Text = "13";
            // 
            // txtFCIndex
            // 
            this.txtFCIndex.Location = new System.Drawing.Point(132, 70);
            this.txtFCIndex.Name = "txtFCIndex";
            this.txtFCIndex.Size = new System.Drawing.Size(48, 20);
            this.txtFCIndex.TabIndex = 5;
            this.txtFCIndex.Text = "13";
            // 
            // txtISOIndex
            // 
            this.txtISOIndex.Location = new System.Drawing.Point(423, 45);
            this.txtISOIndex.Name = "txtISOIndex";
            this.txtISOIndex.Size = new System.Drawing.Size(48, 20);
            this.txtISOIndex.TabIndex = 4;
            this.txtISOIndex.Text = "13";
            // 
            // txtPSIndex
            // 
            this.txtPSIndex.Location = new System.Drawing.Point(132, 44);
            this.txtPSIndex.Name = "txtPSIndex";
            this.txtPSIndex.Size = new System.Drawing.Size(48, 20);
            this.txtPSIndex.TabIndex = 3;
            this.txtPSIndex.Text = "13";
            // 
            // txtCVIEIndex
            // 
            this.txtCVIEIndex.Location = new System.Drawing.Point(423, 20);
            this.txtCVIEIndex.Name = "txtCVIEIndex";
            this.txtCVIEIndex.Size = new System.Drawing.Size(48, 20);
            this.txtCVIEIndex.TabIndex = 2;
            this.txtCVIEIndex.Text = "13";
            // 
            // txtPIPIndex
            // 
            this.txtPIPIndex.Location = new System.Drawing.Point(132, 20);
            this.txtPIPIndex.Name = "txtPIPIndex";
            this.txtPIPIndex.Size = new System.Drawing.Size(48, 20);
            this.txtPIPIndex.TabIndex = 1;
            this.txtPIPIndex.Text = "13";
            // 
            // lblKeqIndex
            // 
            this.lblKeqIndex.Location = new System.Drawing.Point(189, 99);
            this.lblKeqIndex.Name = "lblKeqIndex";
            this.lblKeqIndex.Size = new System.Drawing.Size(231, 20);
            this.lblKeqIndex.TabIndex = 0;
            this.lblKeqIndex.Text = "Keq*";
            this.lblKeqIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSatIndexCFP
            // 
            this.lblSatIndexCFP.Location = new System.Drawing.Point(254, 72);
            this.lblSatIndexCFP.Name = "lblSatIndexCFP";
            this.lblSatIndexCFP.Size = new System.Drawing.Size(166, 20);
            this.lblSatIndexCFP.TabIndex = 0;
            this.lblSatIndexCFP.Text = "saturation ratio WPROD";
            this.lblSatIndexCFP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFCIndex
            // 
            this.lblFCIndex.Location = new System.Drawing.Point(7, 70);
            this.lblFCIndex.Name = "lblFCIndex";
            this.lblFCIndex.Size = new System.Drawing.Size(122, 20);
            this.lblFCIndex.TabIndex = 0;
            this.lblFCIndex.Text = "Kf*NF";
            this.lblFCIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSatIndexPS
            // 
            this.lblSatIndexPS.Location = new System.Drawing.Point(256, 45);
            this.lblSatIndexPS.Name = "lblSatIndexPS";
            this.lblSatIndexPS.Size = new System.Drawing.Size(164, 20);
            this.lblSatIndexPS.TabIndex = 0;
            this.lblSatIndexPS.Text = "PSATOT*WTSEDS";
            this.lblSatIndexPS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblISOSat
            // 
            this.lblISOSat.Location = new System.Drawing.Point(356, 20);
            this.lblISOSat.Name = "lblISOSat";
            this.lblISOSat.Size = new System.Drawing.Size(64, 20);
            this.lblISOSat.TabIndex = 0;
            this.lblISOSat.Text = "water flux";
            this.lblISOSat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSatIndexCVIE
            // 
            this.lblSatIndexCVIE.AutoSize = true;
            this.lblSatIndexCVIE.Location = new System.Drawing.Point(186, 74);
            this.lblSatIndexCVIE.Name = "lblSatIndexCVIE";
            this.lblSatIndexCVIE.Size = new System.Drawing.Size(57, 13);
            this.lblSatIndexCVIE.TabIndex = 0;
            this.lblSatIndexCVIE.Text = "exp[E/RT]";
            // 
            // lblSatIndexPIP
            // 
            this.lblSatIndexPIP.AutoSize = true;
            this.lblSatIndexPIP.Location = new System.Drawing.Point(186, 48);
            this.lblSatIndexPIP.Name = "lblSatIndexPIP";
            this.lblSatIndexPIP.Size = new System.Drawing.Size(57, 13);
            this.lblSatIndexPIP.TabIndex = 0;
            this.lblSatIndexPIP.Text = "sqrt(Kd)";
            // 
            // lblKfKdIndex
            // 
            this.lblKfKdIndex.AutoSize = true;
            this.lblKfKdIndex.Location = new System.Drawing.Point(473, 75);
            this.lblKfKdIndex.Name = "lblKfKdIndex";
            this.lblKfKdIndex.Size = new System.Drawing.Size(57, 13);
            this.lblKfKdIndex.TabIndex = 0;
            this.lblKfKdIndex.Text = "mg/mg";
            // 
            // lblISOUnits
            // 
            this.lblISOUnits.AutoSize = true;
            this.lblISOUnits.Location = new System.Drawing.Point(473, 49);
            this.lblISOUnits.Name = "lblISOUnits";
            this.lblISOUnits.Size = new System.Drawing.Size(57, 13);
            this.lblISOUnits.TabIndex = 0;
            this.lblISOUnits.Text = "";
            // 
            // lblCVIEUnits
            // 
            this.lblCVIEUnits.AutoSize = true;
            this.lblCVIEUnits.Location = new System.Drawing.Point(473, 24);
            this.lblCVIEUnits.Name = "lblCVIEUnits";
            this.lblCVIEUnits.Size = new System.Drawing.Size(57, 13);
            this.lblCVIEUnits.TabIndex = 0;
            this.lblCVIEUnits.Text = "";
            // 
            // lblPIPUnits
            // 
            this.lblPIPUnits.AutoSize = true;
            this.lblPIPUnits.Location = new System.Drawing.Point(186, 23);
            this.lblPIPUnits.Name = "lblPIPUnits";
            this.lblPIPUnits.Size = new System.Drawing.Size(57, 13);
            this.lblPIPUnits.TabIndex = 0;
            this.lblPIPUnits.Text = "";
            // 
            // lblPIPIndex
            // 
            this.lblPIPIndex.Location = new System.Drawing.Point(42, 19);
            this.lblPIPIndex.Name = "lblPIPIndex";
            this.lblPIPIndex.Size = new System.Drawing.Size(87, 20);
            this.lblPIPIndex.TabIndex = 0;
            this.lblPIPIndex.Text = "";
            this.lblPIPIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPSIndex
            // 
            this.lblPSIndex.Location = new System.Drawing.Point(7, 44);
            this.lblPSIndex.Name = "lblPSIndex";
            this.lblPSIndex.Size = new System.Drawing.Size(122, 20);
            this.lblPSIndex.TabIndex = 0;
            this.lblPSIndex.Text = "";
            this.lblPSIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReactionNote3
            // 
            this.lblReactionNote3.Location = new System.Drawing.Point(342, 125);
            this.lblReactionNote3.Name = "lblReactionNote3";
            this.lblReactionNote3.Size = new System.Drawing.Size(226, 20);
            this.lblReactionNote3.TabIndex = 0;
            this.lblReactionNote3.Text = "";
            this.lblReactionNote3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReactionNote2
            // 
            this.lblReactionNote2.Location = new System.Drawing.Point(129, 125);
            this.lblReactionNote2.Name = "lblReactionNote2";
            this.lblReactionNote2.Size = new System.Drawing.Size(207, 20);
            this.lblReactionNote2.TabIndex = 0;
            this.lblReactionNote2.Text = "";
            this.lblReactionNote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReactionNote1
            // 
            this.lblReactionNote1.Location = new System.Drawing.Point(6, 125);
            this.lblReactionNote1.Name = "lblReactionNote1";
            this.lblReactionNote1.Size = new System.Drawing.Size(117, 20);
            this.lblReactionNote1.TabIndex = 0;
            this.lblReactionNote1.Text = "";
            this.lblReactionNote1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpCarbonate
            // 
            this.grpCarbonate.Controls.Add(this.rbCO3MethodHCO3);
            this.grpCarbonate.Controls.Add(this.rbCO3MethodCO2);
            this.grpCarbonate.Controls.Add(this.rbCO3MethodConc);
            this.grpCarbonate.Location = new System.Drawing.Point(7, 7);
            this.grpCarbonate.Name = "grpCarbonate";
            this.grpCarbonate.Size = new System.Drawing.Size(702, 70);
            this.grpCarbonate.TabIndex = 0;
            this.grpCarbonate.TabStop = false;
            this.grpCarbonate.Text = "Carbonate Species Indexes";
            // 
            // rbCO3MethodHCO3
            // 
            this.rbCO3MethodHCO3.AutoSize = true;
            this.rbCO3MethodHCO3.Checked = true;
            this.rbCO3MethodHCO3.Location = new System.Drawing.Point(361, 19);
            this.rbCO3MethodHCO3.Name = "rbCO3MethodHCO3";
            this.rbCO3MethodHCO3.Size = new System.Drawing.Size(128, 17);
            this.rbCO3MethodHCO3.TabIndex = 2;
            this.rbCO3MethodHCO3.TabStop = true;
            this.rbCO3MethodHCO3.Text = "HCO3 (vEc/Alkalinity)";
            this.rbCO3MethodHCO3.UseVisualStyleBackColor = true;
            this.rbCO3MethodHCO3.CheckedChanged += new System.EventHandler(this.rbCO3MethodHCO3_CheckedChanged);
            // 
            // rbCO3MethodCO2
            // 
            this.rbCO3MethodCO2.AutoSize = true;
            this.rbCO3MethodCO2.Location = new System.Drawing.Point(12, 42);
            this.rbCO3MethodCO2.Name = "rbCO3MethodCO2";
            this.rbCO3MethodCO2.Size = new System.Drawing.Size(238, 17);
            this.rbCO3MethodCO2.TabIndex = 3;
            this.rbCO3MethodCO2.Text = "Compute from CO2 (vEd/TIC - W0nCO2/VEDGN)";
            this.rbCO3MethodCO2.UseVisualStyleBackColor = true;
            this.rbCO3MethodCO2.CheckedChanged += new System.EventHandler(this.rbCO3MethodCO2_CheckedChanged);
            // 
            // rbCO3MethodConc
            // 
            this.rbCO3MethodConc.AutoSize = true;
            this.rbCO3MethodConc.Location = new System.Drawing.Point(12, 19);
            this.rbCO3MethodConc.Name = "rbCO3MethodConc";
            this.rbCO3MethodConc.Size = new System.Drawing.Size(175, 17);
            this.rbCO3MethodConc.TabIndex = 1;
            this.rbCO3MethodConc.Text = "From WQ3D Concentrations";
            this.rbCO3MethodConc.UseVisualStyleBackColor = true;
            this.rbCO3MethodConc.CheckedChanged += new System.EventHandler(this.rbCO3MethodConc_CheckedChanged);
            // 
            // tpPCB
            // 
            this.tpPCB.Controls.Add(this.btnPCBAction);
            this.tpPCB.Controls.Add(this.btnPCBInput6);
            this.tpPCB.Controls.Add(this.btnPCBInput5);
            this.tpPCB.Controls.Add(this.btnPCBInput4);
            this.tpPCB.Controls.Add(this.btnPCBInput3);
            this.tpPCB.Controls.Add(this.btnPCBInput2);
            this.tpPCB.Controls.Add(this.btnPCBInput1);
            this.tpPCB.Controls.Add(this.btnPCBStoicPath);
            this.tpPCB.Controls.Add(this.chkPCBOption2);
            this.tpPCB.Controls.Add(this.chkPCBOption1);
            this.tpPCB.Controls.Add(this.cbPCBEnable);
            this.tpPCB.Controls.Add(this.grpPCBPath);
            this.tpPCB.Location = new System.Drawing.Point(4, 22);
            this.tpPCB.Name = "tpPCB";
            this.tpPCB.Padding = new System.Windows.Forms.Padding(3);
            this.tpPCB.Size = new System.Drawing.Size(715, 356);
            this.tpPCB.TabIndex = 1;
            this.tpPCB.Text = "PCB";
            this.tpPCB.UseVisualStyleBackColor = true;
            // 
            // btnPCBAction
            // 
            this.btnPCBAction.Location = new System.Drawing.Point(17, 246);
            this.btnPCBAction.Name = "btnPCBAction";
            this.btnPCBAction.Size = new System.Drawing.Size(92, 23);
            this.btnPCBAction.TabIndex = 11;
            this.btnPCBAction.Text = "";
            this.ToolTip1.SetToolTip(this.btnPCBAction, "");
            this.btnPCBAction.UseVisualStyleBackColor = true;
            this.btnPCBAction.Click += new System.EventHandler(this.btnPCBAction_Click);
            // 
            // btnPCBInput6
            // 
            this.btnPCBInput6.Location = new System.Drawing.Point(300, 246);
            this.btnPCBInput6.Name = "btnPCBInput6";
            this.btnPCBInput6.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput6.TabIndex = 12;
            this.btnPCBInput6.Text = "";
            this.btnPCBInput6.UseVisualStyleBackColor = true;
            this.btnPCBInput6.Click += new System.EventHandler(this.btnPCBInput6_Click);
            // 
            // btnPCBInput5
            // 
            this.btnPCBInput5.Location = new System.Drawing.Point(300, 217);
            this.btnPCBInput5.Name = "btnPCBInput5";
            this.btnPCBInput5.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput5.TabIndex = 10;
            this.btnPCBInput5.Text = "";
            this.btnPCBInput5.UseVisualStyleBackColor = true;
            this.btnPCBInput5.Click += new System.EventHandler(this.btnPCBInput5_Click);
            // 
            // btnPCBInput4
            // 
            this.btnPCBInput4.Location = new System.Drawing.Point(300, 188);
            this.btnPCBInput4.Name = "btnPCBInput4";
            this.btnPCBInput4.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput4.TabIndex = 8;
            this.btnPCBInput4.Text = "";
            this.btnPCBInput4.UseVisualStyleBackColor = true;
            this.btnPCBInput4.Click += new System.EventHandler(this.btnPCBInput4_Click);
            // 
            // btnPCBInput3
            // 
            this.btnPCBInput3.Location = new System.Drawing.Point(300, 159);
            this.btnPCBInput3.Name = "btnPCBInput3";
            this.btnPCBInput3.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput3.TabIndex = 6;
            this.btnPCBInput3.Text = "";
            this.btnPCBInput3.UseVisualStyleBackColor = true;
            this.btnPCBInput3.Click += new System.EventHandler(this.btnPCBInput3_Click);
            // 
            // btnPCBInput2
            // 
            this.btnPCBInput2.Location = new System.Drawing.Point(300, 130);
            this.btnPCBInput2.Name = "btnPCBInput2";
            this.btnPCBInput2.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput2.TabIndex = 5;
            this.btnPCBInput2.Text = "";
            this.btnPCBInput2.UseVisualStyleBackColor = true;
            this.btnPCBInput2.Click += new System.EventHandler(this.btnPCBInput2_Click);
            // 
            // btnPCBInput1
            // 
            this.btnPCBInput1.Location = new System.Drawing.Point(300, 98);
            this.btnPCBInput1.Name = "btnPCBInput1";
            this.btnPCBInput1.Size = new System.Drawing.Size(251, 23);
            this.btnPCBInput1.TabIndex = 3;
            this.btnPCBInput1.Text = "";
            this.btnPCBInput1.UseVisualStyleBackColor = true;
            this.btnPCBInput1.Click += new System.EventHandler(this.btnPCBInput1_Click);
            // 
            // btnPCBStoicPath
            // 
            this.btnPCBStoicPath.Enabled = false;
            this.btnPCBStoicPath.Location = new System.Drawing.Point(15, 130);
            this.btnPCBStoicPath.Name = "btnPCBStoicPath";
            this.btnPCBStoicPath.Size = new System.Drawing.Size(197, 23);
            this.btnPCBStoicPath.TabIndex = 4;
            this.btnPCBStoicPath.Text = "";
            this.btnPCBStoicPath.UseVisualStyleBackColor = true;
            this.btnPCBStoicPath.Click += new System.EventHandler(this.btnPCBStoicPath_Click);
            // 
            // chkPCBOption2
            // 
            this.chkPCBOption2.Location = new System.Drawing.Point(17, 220);
            this.chkPCBOption2.Name = "chkPCBOption2";
            this.chkPCBOption2.Size = new System.Drawing.Size(277, 20);
            this.chkPCBOption2.TabIndex = 9;
            this.chkPCBOption2.Text = "";
            this.chkPCBOption2.UseVisualStyleBackColor = true;
            // 
            // chkPCBOption1
            // 
            this.chkPCBOption1.Location = new System.Drawing.Point(17, 192);
            this.chkPCBOption1.Name = "chkPCBOption1";
            this.chkPCBOption1.Size = new System.Drawing.Size(277, 20);
            this.chkPCBOption1.TabIndex = 7;
            this.chkPCBOption1.Text = "";
            this.chkPCBOption1.UseVisualStyleBackColor = true;
            // 
            // cbPCBEnable
            // 
            this.cbPCBEnable.AutoSize = true;
            this.cbPCBEnable.Location = new System.Drawing.Point(15, 102);
            this.cbPCBEnable.Name = "cbPCBEnable";
            this.cbPCBEnable.Size = new System.Drawing.Size(168, 17);
            this.cbPCBEnable.TabIndex = 2;
            this.cbPCBEnable.Text = "Enable Post Processing PCBs";
            this.cbPCBEnable.UseVisualStyleBackColor = true;
            this.cbPCBEnable.CheckedChanged += new System.EventHandler(this.cbPCBEnable_CheckedChanged);
            // 
            // grpPCBPath
            // 
            this.grpPCBPath.Controls.Add(this.txtPCBKineticsPath);
            this.grpPCBPath.Controls.Add(this.lblPCBKineticsPath);
            this.grpPCBPath.Controls.Add(this.btnPCBEdit);
            this.grpPCBPath.Controls.Add(this.btnBrowsePCBPath);
            this.grpPCBPath.Controls.Add(this.cboPCBKinetics);
            this.grpPCBPath.Location = new System.Drawing.Point(6, 6);
            this.grpPCBPath.Name = "grpPCBPath";
            this.grpPCBPath.Size = new System.Drawing.Size(561, 82);
            this.grpPCBPath.TabIndex = 1;
            this.grpPCBPath.TabStop = false;
            this.grpPCBPath.Text = "PCB Kinetics File Path";
            // 
            // txtPCBKineticsPath
            // 
            this.txtPCBKineticsPath.Location = new System.Drawing.Point(97, 47);
            this.txtPCBKineticsPath.Name = "txtPCBKineticsPath";
            this.txtPCBKineticsPath.ReadOnly = true;
            this.txtPCBKineticsPath.Size = new System.Drawing.Size(448, 20);
            this.txtPCBKineticsPath.TabIndex = 4;
            // 
            // lblPCBKineticsPath
            // 
            this.lblPCBKineticsPath.Location = new System.Drawing.Point(9, 47);
            this.lblPCBKineticsPath.Name = "lblPCBKineticsPath";
            this.lblPCBKineticsPath.Size = new System.Drawing.Size(82, 20);
            this.lblPCBKineticsPath.TabIndex = 3;
            this.lblPCBKineticsPath.Text = "";
            this.lblPCBKineticsPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPCBEdit
            // 
            this.btnPCBEdit.Enabled = false;
            this.btnPCBEdit.Location = new System.Drawing.Point(416, 20);
            this.btnPCBEdit.Name = "btnPCBEdit";
            this.btnPCBEdit.Size = new System.Drawing.Size(129, 23);
            this.btnPCBEdit.TabIndex = 2;
            this.btnPCBEdit.Text = "";
            this.ToolTip1.SetToolTip(this.btnPCBEdit, "");
            this.btnPCBEdit.UseVisualStyleBackColor = true;
            this.btnPCBEdit.Click += new System.EventHandler(this.btnPCBEdit_Click);
            // 
            // btnBrowsePCBPath
            // 
            this.btnBrowsePCBPath.Location = new System.Drawing.Point(258, 18);
            this.btnBrowsePCBPath.Name = "btnBrowsePCBPath";
            this.btnBrowsePCBPath.Size = new System.Drawing.Size(129, 23);
            this.btnBrowsePCBPath.TabIndex = 1;
            this.btnBrowsePCBPath.Text = "Browse";
            this.ToolTip1.SetToolTip(this.btnBrowsePCBPath, "Select a PCB ChemInput File");
            this.btnBrowsePCBPath.UseVisualStyleBackColor = true;
            this.btnBrowsePCBPath.Click += new System.EventHandler(this.PCBPathBrowse);
            // 
            // cboPCBKinetics
            // 
            this.cboPCBKinetics.FormattingEnabled = true;
            this.cboPCBKinetics.Items.AddRange(new object[] {
            "",
            "",
            ""});
            this.cboPCBKinetics.Location = new System.Drawing.Point(51, 20);
            this.cboPCBKinetics.Name = "cboPCBKinetics";
            this.cboPCBKinetics.Size = new System.Drawing.Size(191, 21);
            this.cboPCBKinetics.TabIndex = 0;
            this.cboPCBKinetics.SelectedIndexChanged += new System.EventHandler(this.cboPCBKinetics_SelectedIndexChanged);
            // 
            // tpLayers
            // 
            this.tpLayers.Controls.Add(this.grpLayers);
            this.tpLayers.Location = new System.Drawing.Point(4, 22);
            this.tpLayers.Name = "tpLayers";
            this.tpLayers.Size = new System.Drawing.Size(715, 356);
            this.tpLayers.TabIndex = 2;
            this.tpLayers.Text = "";
            this.tpLayers.UseVisualStyleBackColor = true;
            // 
            // grpLayers
            // 
            this.grpLayers.Controls.Add(this.btnBIOLayers);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer0Units);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer1Units);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer2Units);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer3Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer0Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer1Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer2Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer3Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer4Units);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer5Units);
            this.grpLayers.Controls.Add(this.txtBIOBedLayer0);
            this.grpLayers.Controls.Add(this.txtBIOBedLayer1);
            this.grpLayers.Controls.Add(this.txtBIOBedLayer2);
            this.grpLayers.Controls.Add(this.txtBIOBedLayer3);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer0);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer1);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer2);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer3);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer4);
            this.grpLayers.Controls.Add(this.txtBIOWCLayer5);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer0);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer1);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer2);
            this.grpLayers.Controls.Add(this.lblBIOBedLayer3);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer0);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer1);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer2);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer3);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer4);
            this.grpLayers.Controls.Add(this.lblBIOWCLayer5);
            this.grpLayers.Location = new System.Drawing.Point(14, 17);
            this.grpLayers.Name = "grpLayers";
            this.grpLayers.Size = new System.Drawing.Size(555, 336);
            this.grpLayers.TabIndex = 0;
            this.grpLayers.TabStop = false;
            this.grpLayers.Text = "";
            // 
            // btnBIOLayers
            // 
            this.btnBIOLayers.Location = new System.Drawing.Point(271, 308);
            this.btnBIOLayers.Name = "btnBIOLayers";
            this.btnBIOLayers.Size = new System.Drawing.Size(221, 23);
            this.btnBIOLayers.TabIndex = 11;
            this.btnBIOLayers.Tag = "";
            this.btnBIOLayers.Text = "";
            this.btnBIOLayers.UseVisualStyleBackColor = true;
            this.btnBIOLayers.Click += new System.EventHandler(this.btnBIOLayers_Click);
            // 
            // lblBIOBedLayer0Units
            // 
            this.lblBIOBedLayer0Units.AutoSize = true;
            this.lblBIOBedLayer0Units.Location = new System.Drawing.Point(496, 272);
            this.lblBIOBedLayer0Units.Name = "lblBIOBedLayer0Units";
            this.lblBIOBedLayer0Units.Size = new System.Drawing.Size(36, 13);
            this.lblBIOBedLayer0Units.TabIndex = 0;
            this.lblBIOBedLayer0Units.Text = "";
            // 
            // lblBIOBedLayer1Units
            // 
            this.lblBIOBedLayer1Units.AutoSize = true;
            this.lblBIOBedLayer1Units.Location = new System.Drawing.Point(496, 244);
            this.lblBIOBedLayer1Units.Name = "lblBIOBedLayer1Units";
            this.lblBIOBedLayer1Units.Size = new System.Drawing.Size(38, 13);
            this.lblBIOBedLayer1Units.TabIndex = 0;
            this.lblBIOBedLayer1Units.Text = "";
            // 
            // lblBIOBedLayer2Units
            // 
            this.lblBIOBedLayer2Units.AutoSize = true;
            this.lblBIOBedLayer2Units.Location = new System.Drawing.Point(496, 217);
            this.lblBIOBedLayer2Units.Name = "lblBIOBedLayer2Units";
            this.lblBIOBedLayer2Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOBedLayer2Units.TabIndex = 0;
            this.lblBIOBedLayer2Units.Text = "";
            // 
            // lblBIOBedLayer3Units
            // 
            this.lblBIOBedLayer3Units.AutoSize = true;
            this.lblBIOBedLayer3Units.Location = new System.Drawing.Point(496, 190);
            this.lblBIOBedLayer3Units.Name = "lblBIOBedLayer3Units";
            this.lblBIOBedLayer3Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOBedLayer3Units.TabIndex = 0;
            this.lblBIOBedLayer3Units.Text = "";
            // 
            // lblBIOWCLayer0Units
            // 
            this.lblBIOWCLayer0Units.AutoSize = true;
            this.lblBIOWCLayer0Units.Location = new System.Drawing.Point(496, 163);
            this.lblBIOWCLayer0Units.Name = "lblBIOWCLayer0Units";
            this.lblBIOWCLayer0Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOWCLayer0Units.TabIndex = 0;
            this.lblBIOWCLayer0Units.Text = "";
            // 
            // lblBIOWCLayer1Units
            // 
            this.lblBIOWCLayer1Units.AutoSize = true;
            this.lblBIOWCLayer1Units.Location = new System.Drawing.Point(496, 136);
            this.lblBIOWCLayer1Units.Name = "lblBIOWCLayer1Units";
            this.lblBIOWCLayer1Units.Size = new System.Drawing.Size(34, 13);
            this.lblBIOWCLayer1Units.TabIndex = 0;
            this.lblBIOWCLayer1Units.Text = "";
            // 
            // lblBIOWCLayer2Units
            // 
            this.lblBIOWCLayer2Units.AutoSize = true;
            this.lblBIOWCLayer2Units.Location = new System.Drawing.Point(496, 109);
            this.lblBIOWCLayer2Units.Name = "lblBIOWCLayer2Units";
            this.lblBIOWCLayer2Units.Size = new System.Drawing.Size(24, 13);
            this.lblBIOWCLayer2Units.TabIndex = 0;
            this.lblBIOWCLayer2Units.Text = "";
            // 
            // lblBIOWCLayer3Units
            // 
            this.lblBIOWCLayer3Units.AutoSize = true;
            this.lblBIOWCLayer3Units.Location = new System.Drawing.Point(496, 82);
            this.lblBIOWCLayer3Units.Name = "lblBIOWCLayer3Units";
            this.lblBIOWCLayer3Units.Size = new System.Drawing.Size(35, 13);
            this.lblBIOWCLayer3Units.TabIndex = 0;
            this.lblBIOWCLayer3Units.Text = "";
            // 
            // lblBIOWCLayer4Units
            // 
            this.lblBIOWCLayer4Units.AutoSize = true;
            this.lblBIOWCLayer4Units.Location = new System.Drawing.Point(496, 55);
            this.lblBIOWCLayer4Units.Name = "lblBIOWCLayer4Units";
            this.lblBIOWCLayer4Units.Size = new System.Drawing.Size(41, 13);
            this.lblBIOWCLayer4Units.TabIndex = 0;
            this.lblBIOWCLayer4Units.Text = "";
            // 
            // lblBIOWCLayer5Units
            // 
            this.lblBIOWCLayer5Units.AutoSize = true;
            this.lblBIOWCLayer5Units.Location = new System.Drawing.Point(496, 28);
            this.lblBIOWCLayer5Units.Name = "lblBIOWCLayer5Units";
            this.lblBIOWCLayer5Units.Size = new System.Drawing.Size(38, 13);
            this.lblBIOWCLayer5Units.TabIndex = 0;
            this.lblBIOWCLayer5Units.Text = "";
            // 
            // txtBIOBedLayer0
            // 
            this.txtBIOBedLayer0.Location = new System.Drawing.Point(444, 268);
            this.txtBIOBedLayer0.Name = "txtBIOBedLayer0";
            this.txtBIOBedLayer0.Size = new System.Drawing.Size(46, 20);
            this.txtBIOBedLayer0.TabIndex = 10;
            this.txtBIOBedLayer0.Tag = "MADTXQRQG";
            this.txtBIOBedLayer0.Text = "13";
            // 
            // txtBIOBedLayer1
            // 
            this.txtBIOBedLayer1.Location = new System.Drawing.Point(444, 240);
            this.txtBIOBedLayer1.Name = "txtBIOBedLayer1";
            this.txtBIOBedLayer1.Size = new System.Drawing.Size(46, 20);
            this.txtBIOBedLayer1.TabIndex = 9;
            this.txtBIOBedLayer1.Tag = "PLVPQTW";
            this.txtBIOBedLayer1.Text = "13";
            this.ToolTip1.SetToolTip(this.txtBIOBedLayer1, "Parameter Index");
            // 
            // txtBIOBedLayer2
            // 
            this.txtBIOBedLayer2.Location = new System.Drawing.Point(444, 213);
            this.txtBIOBedLayer2.Name = "txtBIOBedLayer2";
            this.txtBIOBedLayer2.Size = new System.Drawing.Size(46, 20);
            this.txtBIOBedLayer2.TabIndex = 8;
            this.txtBIOBedLayer2.Tag = "BXPBUSKQV1";
            this.txtBIOBedLayer2.Text = "13";
            // 
            // txtBIOBedLayer3
            // 
            this.txtBIOBedLayer3.Location = new System.Drawing.Point(444, 186);
            this.txtBIOBedLayer3.Name = "txtBIOBedLayer3";
            this.txtBIOBedLayer3.Size = new System.Drawing.Size(46, 20);
            this.txtBIOBedLayer3.TabIndex = 7;
            this.txtBIOBedLayer3.Tag = "DLOYPGOUBCQV";
            this.txtBIOBedLayer3.Text = "13";
            // 
            // txtBIOWCLayer0
            // 
            this.txtBIOWCLayer0.Location = new System.Drawing.Point(444, 159);
            this.txtBIOWCLayer0.Name = "txtBIOWCLayer0";
            this.txtBIOWCLayer0.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer0.TabIndex = 6;
            this.txtBIOWCLayer0.Tag = "NYODQJCMBA";
            this.txtBIOWCLayer0.Text = "13";
            // 
            // txtBIOWCLayer1
            // 
            this.txtBIOWCLayer1.Location = new System.Drawing.Point(444, 132);
            this.txtBIOWCLayer1.Name = "txtBIOWCLayer1";
            this.txtBIOWCLayer1.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer1.TabIndex = 5;
            this.txtBIOWCLayer1.Tag = "EKJABLDWOKSK";
            this.txtBIOWCLayer1.Text = "13";
            // 
            // txtBIOWCLayer2
            // 
            this.txtBIOWCLayer2.Location = new System.Drawing.Point(444, 105);
            this.txtBIOWCLayer2.Name = "txtBIOWCLayer2";
            this.txtBIOWCLayer2.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer2.TabIndex = 4;
            this.txtBIOWCLayer2.Tag = "XAKMOULXCLEFV";
            this.txtBIOWCLayer2.Text = "13";
            // 
            // txtBIOWCLayer3
            // 
            this.txtBIOWCLayer3.Location = new System.Drawing.Point(444, 78);
            this.txtBIOWCLayer3.Name = "txtBIOWCLayer3";
            this.txtBIOWCLayer3.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer3.TabIndex = 3;
            this.txtBIOWCLayer3.Tag = "VPHGQFAAETTCP";
            this.txtBIOWCLayer3.Text = "13";
            // 
            // txtBIOWCLayer4
            // 
            this.txtBIOWCLayer4.Location = new System.Drawing.Point(444, 51);
            this.txtBIOWCLayer4.Name = "txtBIOWCLayer4";
            this.txtBIOWCLayer4.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer4.TabIndex = 2;
            this.txtBIOWCLayer4.Tag = "";
            this.txtBIOWCLayer4.Text = "13";
            // 
            // txtBIOWCLayer5
            // 
            this.txtBIOWCLayer5.Location = new System.Drawing.Point(444, 24);
            this.txtBIOWCLayer5.Name = "txtBIOWCLayer5";
            this.txtBIOWCLayer5.Size = new System.Drawing.Size(46, 20);
            this.txtBIOWCLayer5.TabIndex = 1;
            this.txtBIOWCLayer5.Tag = "";
            this.txtBIOWCLayer5.Text = "13";
            this.ToolTip1.SetToolTip(this.txtBIOWCLayer5, "");
            // 
            // lblBIOBedLayer0
            // 
            this.lblBIOBedLayer0.Location = new System.Drawing.Point(6, 268);
            this.lblBIOBedLayer0.Name = "lblBIOBedLayer0";
            this.lblBIOBedLayer0.Size = new System.Drawing.Size(433, 20);
            this.lblBIOBedLayer0.TabIndex = 0;
            this.lblBIOBedLayer0.Text = "";
            this.lblBIOBedLayer0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOBedLayer1
            // 
            this.lblBIOBedLayer1.Location = new System.Drawing.Point(9, 240);
            this.lblBIOBedLayer1.Name = "lblBIOBedLayer1";
            this.lblBIOBedLayer1.Size = new System.Drawing.Size(430, 20);
            this.lblBIOBedLayer1.TabIndex = 0;
            this.lblBIOBedLayer1.Text = "";
            this.lblBIOBedLayer1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOBedLayer2
            // 
            this.lblBIOBedLayer2.Location = new System.Drawing.Point(9, 213);
            this.lblBIOBedLayer2.Name = "lblBIOBedLayer2";
            this.lblBIOBedLayer2.Size = new System.Drawing.Size(430, 20);
            this.lblBIOBedLayer2.TabIndex = 0;
            this.lblBIOBedLayer2.Text = "";
            this.lblBIOBedLayer2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOBedLayer3
            // 
            this.lblBIOBedLayer3.Location = new System.Drawing.Point(6, 186);
            this.lblBIOBedLayer3.Name = "lblBIOBedLayer3";
            this.lblBIOBedLayer3.Size = new System.Drawing.Size(433, 20);
            this.lblBIOBedLayer3.TabIndex = 0;
            this.lblBIOBedLayer3.Text = "";
            this.lblBIOBedLayer3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer0
            // 
            this.lblBIOWCLayer0.Location = new System.Drawing.Point(6, 159);
            this.lblBIOWCLayer0.Name = "lblBIOWCLayer0";
            this.lblBIOWCLayer0.Size = new System.Drawing.Size(433, 20);
            this.lblBIOWCLayer0.TabIndex = 0;
            this.lblBIOWCLayer0.Text = "";
            this.lblBIOWCLayer0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer1
            // 
            this.lblBIOWCLayer1.Location = new System.Drawing.Point(6, 132);
            this.lblBIOWCLayer1.Name = "lblBIOWCLayer1";
            this.lblBIOWCLayer1.Size = new System.Drawing.Size(433, 20);
            this.lblBIOWCLayer1.TabIndex = 0;
            this.lblBIOWCLayer1.Text = "";
            this.lblBIOWCLayer1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer2
            // 
            this.lblBIOWCLayer2.Location = new System.Drawing.Point(6, 105);
            this.lblBIOWCLayer2.Name = "lblBIOWCLayer2";
            this.lblBIOWCLayer2.Size = new System.Drawing.Size(433, 20);
            this.lblBIOWCLayer2.TabIndex = 0;
            this.lblBIOWCLayer2.Text = "";
            this.lblBIOWCLayer2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer3
            // 
            this.lblBIOWCLayer3.Location = new System.Drawing.Point(9, 78);
            this.lblBIOWCLayer3.Name = "lblBIOWCLayer3";
            this.lblBIOWCLayer3.Size = new System.Drawing.Size(430, 20);
            this.lblBIOWCLayer3.TabIndex = 0;
            this.lblBIOWCLayer3.Text = "";
            this.lblBIOWCLayer3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer4
            // 
            this.lblBIOWCLayer4.Location = new System.Drawing.Point(6, 51);
            this.lblBIOWCLayer4.Name = "lblBIOWCLayer4";
            this.lblBIOWCLayer4.Size = new System.Drawing.Size(433, 20);
            this.lblBIOWCLayer4.TabIndex = 0;
            this.lblBIOWCLayer4.Text = "";
            this.lblBIOWCLayer4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOWCLayer5
            // 
            this.lblBIOWCLayer5.Location = new System.Drawing.Point(6, 24);
            this.lblBIOWCLayer5.Name = "lblBIOWCLayer5";
            this.lblBIOWCLayer5.Size = new System.Drawing.Size(433, 20);
            this.lblBIOWCLayer5.TabIndex = 0;
            this.lblBIOWCLayer5.Text = "";
            this.lblBIOWCLayer5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpBurialBioturbation
            // 
            this.tpBurialBioturbation.Controls.Add(this.grpBIOLengthUnits);
            this.tpBurialBioturbation.Location = new System.Drawing.Point(4, 22);
            this.tpBurialBioturbation.Name = "tpBurialBioturbation";
            this.tpBurialBioturbation.Size = new System.Drawing.Size(715, 356);
            this.tpBurialBioturbation.TabIndex = 3;
            this.tpBurialBioturbation.Text = "Burial / Bioturbation";
            this.tpBurialBioturbation.UseVisualStyleBackColor = true;
            // 
            // grpBIOLengthUnits
            // 
            this.grpBIOLengthUnits.Controls.Add(this.btnPCBDISOpenFileDialogPath);
            this.grpBIOLengthUnits.Controls.Add(this.btnPCBJSONPath);
            this.grpBIOLengthUnits.Controls.Add(this.nupBIOLayer);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOLengthUnits);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOValue);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOLengthUnits);
            this.grpBIOLengthUnits.Controls.Add(this.btnBIOStoicPath);
            this.grpBIOLengthUnits.Controls.Add(this.btnBIOLayerApply);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam7Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam6Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam5Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam4Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam3Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam2Units);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam1Units);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam9);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam8);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam7);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam6);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam5);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam4);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam3);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam2);
            this.grpBIOLengthUnits.Controls.Add(this.txtBIOParam1);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam9);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam8);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam7);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam6);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam5);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam4);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam3);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam2);
            this.grpBIOLengthUnits.Controls.Add(this.lblBIOParam1);
            this.grpBIOLengthUnits.Location = new System.Drawing.Point(15, 10);
            this.grpBIOLengthUnits.Name = "grpBIOLengthUnits";
            this.grpBIOLengthUnits.Size = new System.Drawing.Size(652, 343);
            this.grpBIOLengthUnits.TabIndex = 1;
            this.grpBIOLengthUnits.TabStop = false;
            this.grpBIOLengthUnits.Text = "General";
            // 
            // nupBIOLayer
            // 
            this.nupBIOLayer.Location = new System.Drawing.Point(183, 24);
            this.nupBIOLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupBIOLayer.Name = "nupBIOLayer";
            this.nupBIOLayer.ReadOnly = true;
            this.nupBIOLayer.Size = new System.Drawing.Size(36, 20);
            this.nupBIOLayer.TabIndex = 2;
            this.nupBIOLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupBIOLayer.ValueChanged += new System.EventHandler(this.nupBIOLayer_ValueChanged);
            // 
            // txtBIOLengthUnits
            // 
            this.txtBIOLengthUnits.Location = new System.Drawing.Point(338, 24);
            this.txtBIOLengthUnits.Name = "txtBIOLengthUnits";
            this.txtBIOLengthUnits.Size = new System.Drawing.Size(46, 20);
            this.txtBIOLengthUnits.TabIndex = 3;
            this.txtBIOLengthUnits.Text = "13";
            this.txtBIOLengthUnits.TextChanged += new System.EventHandler(this.txtBIOLengthUnits_TextChanged);
            this.txtBIOLengthUnits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBIOLengthUnits_KeyDown);
            // 
            // lblBIOValue
            // 
            this.lblBIOValue.Location = new System.Drawing.Point(225, 24);
            this.lblBIOValue.Name = "lblBIOValue";
            this.lblBIOValue.Size = new System.Drawing.Size(109, 20);
            this.lblBIOValue.TabIndex = 0;
            this.lblBIOValue.Text = "";
            this.lblBIOValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOValue.Click += new System.EventHandler(this.lblBIOValue_Click);
            // 
            // lblBIOLengthUnits
            // 
            this.lblBIOLengthUnits.Location = new System.Drawing.Point(93, 24);
            this.lblBIOLengthUnits.Name = "lblBIOLengthUnits";
            this.lblBIOLengthUnits.Size = new System.Drawing.Size(87, 20);
            this.lblBIOLengthUnits.TabIndex = 1;
            this.lblBIOLengthUnits.Text = "Cell Print Length Units";
            this.lblBIOLengthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOLengthUnits.Click += new System.EventHandler(this.lblBIOLengthUnits_Click);
            // 
            // btnBIOStoicPath
            // 
            this.btnBIOStoicPath.Location = new System.Drawing.Point(390, 229);
            this.btnBIOStoicPath.Name = "btnBIOStoicPath";
            this.btnBIOStoicPath.Size = new System.Drawing.Size(197, 23);
            this.btnBIOStoicPath.TabIndex = 13;
            this.btnBIOStoicPath.Text = "Stoichiometry Input Path";
            this.ToolTip1.SetToolTip(this.btnBIOStoicPath, "");
            this.btnBIOStoicPath.UseVisualStyleBackColor = true;
            this.btnBIOStoicPath.Click += new System.EventHandler(this.BIOSTOICPathBrowse);
            // 
            // btnBIOLayerApply
            // 
            this.btnBIOLayerApply.Location = new System.Drawing.Point(516, 24);
            this.btnBIOLayerApply.Name = "btnBIOLayerApply";
            this.btnBIOLayerApply.Size = new System.Drawing.Size(75, 23);
            this.btnBIOLayerApply.TabIndex = 4;
            this.btnBIOLayerApply.Text = "";
            this.btnBIOLayerApply.UseVisualStyleBackColor = true;
            this.btnBIOLayerApply.Click += new System.EventHandler(this.btnBIOLayerApply_Click);
            // 
            // lblBIOParam7Units
            // 
            this.lblBIOParam7Units.AutoSize = true;
            this.lblBIOParam7Units.Location = new System.Drawing.Point(388, 209);
            this.lblBIOParam7Units.Name = "lblBIOParam7Units";
            this.lblBIOParam7Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOParam7Units.TabIndex = 0;
            this.lblBIOParam7Units.Text = "";
            // 
            // lblBIOParam6Units
            // 
            this.lblBIOParam6Units.AutoSize = true;
            this.lblBIOParam6Units.Location = new System.Drawing.Point(388, 183);
            this.lblBIOParam6Units.Name = "lblBIOParam6Units";
            this.lblBIOParam6Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOParam6Units.TabIndex = 0;
            this.lblBIOParam6Units.Text = "";
            // 
            // lblBIOParam5Units
            // 
            this.lblBIOParam5Units.AutoSize = true;
            this.lblBIOParam5Units.Location = new System.Drawing.Point(388, 158);
            this.lblBIOParam5Units.Name = "lblBIOParam5Units";
            this.lblBIOParam5Units.Size = new System.Drawing.Size(43, 13);
            this.lblBIOParam5Units.TabIndex = 0;
            this.lblBIOParam5Units.Text = "";
            // 
            // lblBIOParam4Units
            // 
            this.lblBIOParam4Units.AutoSize = true;
            this.lblBIOParam4Units.Location = new System.Drawing.Point(388, 132);
            this.lblBIOParam4Units.Name = "lblBIOParam4Units";
            this.lblBIOParam4Units.Size = new System.Drawing.Size(35, 13);
            this.lblBIOParam4Units.TabIndex = 0;
            this.lblBIOParam4Units.Text = "";
            // 
            // lblBIOParam3Units
            // 
            this.lblBIOParam3Units.AutoSize = true;
            this.lblBIOParam3Units.Location = new System.Drawing.Point(388, 106);
            this.lblBIOParam3Units.Name = "lblBIOParam3Units";
            this.lblBIOParam3Units.Size = new System.Drawing.Size(35, 13);
            this.lblBIOParam3Units.TabIndex = 0;
            this.lblBIOParam3Units.Text = "";
            // 
            // lblBIOParam2Units
            // 
            this.lblBIOParam2Units.AutoSize = true;
            this.lblBIOParam2Units.Location = new System.Drawing.Point(388, 80);
            this.lblBIOParam2Units.Name = "lblBIOParam2Units";
            this.lblBIOParam2Units.Size = new System.Drawing.Size(40, 13);
            this.lblBIOParam2Units.TabIndex = 0;
            this.lblBIOParam2Units.Text = "";
            // 
            // lblBIOParam1Units
            // 
            this.lblBIOParam1Units.AutoSize = true;
            this.lblBIOParam1Units.Location = new System.Drawing.Point(388, 54);
            this.lblBIOParam1Units.Name = "lblBIOParam1Units";
            this.lblBIOParam1Units.Size = new System.Drawing.Size(21, 13);
            this.lblBIOParam1Units.TabIndex = 0;
            this.lblBIOParam1Units.Text = "";
            // 
            // txtBIOParam9
            // 
            this.txtBIOParam9.Location = new System.Drawing.Point(338, 257);
            this.txtBIOParam9.Name = "txtBIOParam9";
            this.txtBIOParam9.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam9.TabIndex = 14;
            this.txtBIOParam9.Text = "13";
            // 
            // txtBIOParam8
            // 
            this.txtBIOParam8.Location = new System.Drawing.Point(338, 231);
            this.txtBIOParam8.Name = "txtBIOParam8";
            this.txtBIOParam8.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam8.TabIndex = 12;
            this.txtBIOParam8.Text = "13";
            this.ToolTip1.SetToolTip(this.txtBIOParam8, "");
            // 
            // txtBIOParam7
            // 
            this.txtBIOParam7.Location = new System.Drawing.Point(338, 205);
            this.txtBIOParam7.Name = "txtBIOParam7";
            this.txtBIOParam7.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam7.TabIndex = 11;
            this.txtBIOParam7.Text = "13";
            // 
            // txtBIOParam6
            // 
            this.txtBIOParam6.Location = new System.Drawing.Point(338, 179);
            this.txtBIOParam6.Name = "txtBIOParam6";
            this.txtBIOParam6.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam6.TabIndex = 10;
            this.txtBIOParam6.Text = "13";
            // 
            // txtBIOParam5
            // 
            this.txtBIOParam5.Location = new System.Drawing.Point(338, 154);
            this.txtBIOParam5.Name = "txtBIOParam5";
            this.txtBIOParam5.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam5.TabIndex = 9;
            this.txtBIOParam5.Text = "13";
            // 
            // txtBIOParam4
            // 
            this.txtBIOParam4.Location = new System.Drawing.Point(338, 128);
            this.txtBIOParam4.Name = "txtBIOParam4";
            this.txtBIOParam4.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam4.TabIndex = 8;
            this.txtBIOParam4.Text = "13";
            // 
            // txtBIOParam3
            // 
            this.txtBIOParam3.Location = new System.Drawing.Point(338, 102);
            this.txtBIOParam3.Name = "txtBIOParam3";
            this.txtBIOParam3.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam3.TabIndex = 7;
            this.txtBIOParam3.Text = "13";
            // 
            // txtBIOParam2
            // 
            this.txtBIOParam2.Location = new System.Drawing.Point(338, 76);
            this.txtBIOParam2.Name = "txtBIOParam2";
            this.txtBIOParam2.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam2.TabIndex = 6;
            this.txtBIOParam2.Text = "13";
            // 
            // txtBIOParam1
            // 
            this.txtBIOParam1.Location = new System.Drawing.Point(338, 50);
            this.txtBIOParam1.Name = "txtBIOParam1";
            this.txtBIOParam1.Size = new System.Drawing.Size(46, 20);
            this.txtBIOParam1.TabIndex = 5;
            this.txtBIOParam1.Text = "13";
            // 
            // lblBIOParam9
            // 
            this.lblBIOParam9.Location = new System.Drawing.Point(117, 257);
            this.lblBIOParam9.Name = "lblBIOParam9";
            this.lblBIOParam9.Size = new System.Drawing.Size(217, 20);
            this.lblBIOParam9.TabIndex = 0;
            this.lblBIOParam9.Text = "";
            this.lblBIOParam9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBIOParam8
            // 
            this.lblBIOParam8.Location = new System.Drawing.Point(48, 231);
            this.lblBIOParam8.Name = "lblBIOParam8";
            this.lblBIOParam8.Size = new System.Drawing.Size(286, 20);
            this.lblBIOParam8.TabIndex = 0;
            this.lblBIOParam8.Text = "";
            this.lblBIOParam8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam8.Click += new System.EventHandler(this.lblBIOParam8_Click);
            // 
            // lblBIOParam7
            // 
            this.lblBIOParam7.Location = new System.Drawing.Point(31, 205);
            this.lblBIOParam7.Name = "lblBIOParam7";
            this.lblBIOParam7.Size = new System.Drawing.Size(303, 20);
            this.lblBIOParam7.TabIndex = 0;
            this.lblBIOParam7.Text = "";
            this.lblBIOParam7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam7.Click += new System.EventHandler(this.lblBIOParam7_Click);
            // 
            // lblBIOParam6
            // 
            this.lblBIOParam6.Location = new System.Drawing.Point(31, 179);
            this.lblBIOParam6.Name = "lblBIOParam6";
            this.lblBIOParam6.Size = new System.Drawing.Size(303, 20);
            this.lblBIOParam6.TabIndex = 0;
            this.lblBIOParam6.Text = "";
            this.lblBIOParam6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam6.Click += new System.EventHandler(this.lblBIOParam6_Click);
            // 
            // lblBIOParam5
            // 
            this.lblBIOParam5.Location = new System.Drawing.Point(46, 154);
            this.lblBIOParam5.Name = "lblBIOParam5";
            this.lblBIOParam5.Size = new System.Drawing.Size(288, 20);
            this.lblBIOParam5.TabIndex = 0;
            this.lblBIOParam5.Text = "";
            this.lblBIOParam5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam5.Click += new System.EventHandler(this.lblBIOParam5_Click);
            // 
            // lblBIOParam4
            // 
            this.lblBIOParam4.Location = new System.Drawing.Point(25, 128);
            this.lblBIOParam4.Name = "lblBIOParam4";
            this.lblBIOParam4.Size = new System.Drawing.Size(309, 20);
            this.lblBIOParam4.TabIndex = 0;
            this.lblBIOParam4.Text = "";
            this.lblBIOParam4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam4.Click += new System.EventHandler(this.lblBIOParam4_Click);
            // 
            // lblBIOParam3
            // 
            this.lblBIOParam3.Location = new System.Drawing.Point(80, 102);
            this.lblBIOParam3.Name = "lblBIOParam3";
            this.lblBIOParam3.Size = new System.Drawing.Size(254, 20);
            this.lblBIOParam3.TabIndex = 0;
            this.lblBIOParam3.Text = "";
            this.lblBIOParam3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam3.Click += new System.EventHandler(this.lblBIOParam3_Click);
            // 
            // lblBIOParam2
            // 
            this.lblBIOParam2.Location = new System.Drawing.Point(112, 76);
            this.lblBIOParam2.Name = "lblBIOParam2";
            this.lblBIOParam2.Size = new System.Drawing.Size(222, 20);
            this.lblBIOParam2.TabIndex = 0;
            this.lblBIOParam2.Text = "";
            this.lblBIOParam2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam2.Click += new System.EventHandler(this.lblBIOParam2_Click);
            // 
            // lblBIOParam1
            // 
            this.lblBIOParam1.Location = new System.Drawing.Point(60, 50);
            this.lblBIOParam1.Name = "lblBIOParam1";
            this.lblBIOParam1.Size = new System.Drawing.Size(274, 20);
            this.lblBIOParam1.TabIndex = 0;
            this.lblBIOParam1.Text = "";
            this.lblBIOParam1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBIOParam1.Click += new System.EventHandler(this.lblBIOParam1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(656, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(562, 400);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 38;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // btnPCBDISOpenFileDialogPath
            // 
            this.btnPCBDISOpenFileDialogPath.Location = new System.Drawing.Point(390, 23);
            this.btnPCBDISOpenFileDialogPath.Name = "btnPCBDISOpenFileDialogPath";
            this.btnPCBDISOpenFileDialogPath.Size = new System.Drawing.Size(60, 23);
            this.btnPCBDISOpenFileDialogPath.TabIndex = 25;
            this.btnPCBDISOpenFileDialogPath.Text = "Browse...";
            this.ToolTip1.SetToolTip(this.btnPCBDISOpenFileDialogPath, "");
            this.btnPCBDISOpenFileDialogPath.UseVisualStyleBackColor = true;
            this.btnPCBDISOpenFileDialogPath.Click += new System.EventHandler(this.btnPCBDISOpenFileDialogPath_Click);
            // 
            // btnPCBJSONPath
            // 
            this.btnPCBJSONPath.Location = new System.Drawing.Point(456, 23);
            this.btnPCBJSONPath.Name = "btnPCBJSONPath";
            this.btnPCBJSONPath.Size = new System.Drawing.Size(54, 23);
            this.btnPCBJSONPath.TabIndex = 24;
            this.btnPCBJSONPath.Text = "Build...";
            this.ToolTip1.SetToolTip(this.btnPCBJSONPath, "");
            this.btnPCBJSONPath.UseVisualStyleBackColor = true;
            this.btnPCBJSONPath.Click += new System.EventHandler(this.btnPCBJSONPath_Click);
            // 
            // frmWQDiagenesisInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 433);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWQDiagenesisInput";
            this.Tag = "1";
            this.Text = "Water Quality Diagenesis Inputs";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmDiagenesisInputs_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmDiagenesisInputs_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDiagenesisInputs_HelpRequested);
            this.tbControl.ResumeLayout(false);
            this.tpGeneralInfo.ResumeLayout(false);
            this.grpKineticsPath.ResumeLayout(false);
            this.grpKineticsPath.PerformLayout();
            this.grpReaction.ResumeLayout(false);
            this.grpReaction.PerformLayout();
            this.grpTemp.ResumeLayout(false);
            this.grpTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupTemp)).EndInit();
            this.grpDO.ResumeLayout(false);
            this.grpDO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDO)).EndInit();
            this.grpCarbonate.ResumeLayout(false);
            this.grpCarbonate.PerformLayout();
            this.tpPCB.ResumeLayout(false);
            this.tpPCB.PerformLayout();
            this.grpPCBPath.ResumeLayout(false);
            this.grpPCBPath.PerformLayout();
            this.tpLayers.ResumeLayout(false);
            this.grpLayers.ResumeLayout(false);
            this.grpLayers.PerformLayout();
            this.tpBurialBioturbation.ResumeLayout(false);
            this.grpBIOLengthUnits.ResumeLayout(false);
            this.grpBIOLengthUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupBIOLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
