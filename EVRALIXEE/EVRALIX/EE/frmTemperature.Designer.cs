namespace EVRALIX.EE
{
    public partial class frmTemperature : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemperature));
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPageWaterTemp = new System.Windows.Forms.TabPage();
            this.Frame8971 = new System.Windows.Forms.GroupBox();
            this.lblWTChangeOption = new System.Windows.Forms.Label();
            this.txtWTWindLag = new System.Windows.Forms.TextBox();
            this.txtWTRHLag = new System.Windows.Forms.TextBox();
            this.txtWTAirTempLag = new System.Windows.Forms.TextBox();
            this.cboWTChangeOption = new System.Windows.Forms.ComboBox();
            this.lblWTWindLag = new System.Windows.Forms.Label();
            this.lblWTRHLag = new System.Windows.Forms.Label();
            this.lblWTAirTempLag = new System.Windows.Forms.Label();
            this.lblWTLag = new System.Windows.Forms.Label();
            this.TabPageHeatingModel = new System.Windows.Forms.TabPage();
            this.MySideFrame = new System.Windows.Forms.GroupBox();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.txtWindFnA = new System.Windows.Forms.TextBox();
            this.txtWindFnC = new System.Windows.Forms.TextBox();
            this.txtWindFnB = new System.Windows.Forms.TextBox();
            this.lblWindFnC = new System.Windows.Forms.Label();
            this.txtWindFnRef = new System.Windows.Forms.TextBox();
            this.lblWindFnB = new System.Windows.Forms.Label();
            this.lblWindFnA = new System.Windows.Forms.Label();
            this.Label9948 = new System.Windows.Forms.Label();
            this.chkUseRefWindFn = new System.Windows.Forms.CheckBox();
            this.lblCoeffWind = new System.Windows.Forms.Label();
            this.Label422 = new System.Windows.Forms.Label();
            this.Label9949 = new System.Windows.Forms.Label();
            this.Label1019 = new System.Windows.Forms.Label();
            this.Label8970 = new System.Windows.Forms.Label();
            this.txtC1SH4 = new System.Windows.Forms.TextBox();
            this.Label8951 = new System.Windows.Forms.Label();
            this.txtC2SH4 = new System.Windows.Forms.TextBox();
            this.txtC1SH1 = new System.Windows.Forms.TextBox();
            this.txtCoeffHeatLocal = new System.Windows.Forms.TextBox();
            this.Label8979 = new System.Windows.Forms.Label();
            this.Frame2953 = new System.Windows.Forms.GroupBox();
            this.cboHLChangeOption = new System.Windows.Forms.ComboBox();
            this.chkUseRefHeatFn = new System.Windows.Forms.CheckBox();
            this.chkUseRefRelHum = new System.Windows.Forms.CheckBox();
            this.txtRelHumRelation = new System.Windows.Forms.TextBox();
            this.lblRelHumRelation = new System.Windows.Forms.Label();
            this.txtAirTempRelation = new System.Windows.Forms.TextBox();
            this.lblAirTempRelation = new System.Windows.Forms.Label();
            this.txtHtChCoeff2 = new System.Windows.Forms.Button();
            this.chkCloudCovFlag = new System.Windows.Forms.CheckBox();
            this.Frame8953 = new System.Windows.Forms.GroupBox();
            this.cmdSelectEq2 = new System.Windows.Forms.Button();
            this.cboHeatModel2 = new System.Windows.Forms.ComboBox();
            this.Label2978 = new System.Windows.Forms.Label();
            this.TabPageParameters = new System.Windows.Forms.TabPage();
            this.frame1 = new System.Windows.Forms.GroupBox();
            this.lblAtmPresUnits = new System.Windows.Forms.Label();
            this.lblAtmPre = new System.Windows.Forms.Label();
            this.chkUseJulianDates = new System.Windows.Forms.CheckBox();
            this.lblLatUnits = new System.Windows.Forms.Label();
            this.lblModelLatitude = new System.Windows.Forms.Label();
            this.txtAtmPresPa = new System.Windows.Forms.TextBox();
            this.txtLatDegrees = new System.Windows.Forms.TextBox();
            this.TabPageAirTemp = new System.Windows.Forms.TabPage();
            this.Frame8981 = new System.Windows.Forms.GroupBox();
            this.txtIceAccumMod = new System.Windows.Forms.TextBox();
            this.txtChangeSide = new System.Windows.Forms.TextBox();
            this.lblIceAccumMod = new System.Windows.Forms.Label();
            this.Label1000 = new System.Windows.Forms.Label();
            this.ChangeSideChekBox = new System.Windows.Forms.CheckBox();
            this.cmdADEq = new System.Windows.Forms.Button();
            this.cmdMinAT = new System.Windows.Forms.Button();
            this.fraAirTemp = new System.Windows.Forms.GroupBox();
            this.cmdAirTempView = new System.Windows.Forms.Button();
            this.cmdAirTempPlot = new System.Windows.Forms.Button();
            this.chkAirTempSeries = new System.Windows.Forms.CheckBox();
            this.lblAirTempSeries = new System.Windows.Forms.Label();
            this.cmdAirTempSelect = new System.Windows.Forms.Button();
            this.txtAirTempSeries = new System.Windows.Forms.TextBox();
            this.TabPageCloudCov = new System.Windows.Forms.TabPage();
            this.fraCloudCover2 = new System.Windows.Forms.GroupBox();
            this.cmdCloudCov2Select = new System.Windows.Forms.Button();
            this.lblCloudCov2Series = new System.Windows.Forms.Label();
            this.txtCloudCov2Series = new System.Windows.Forms.TextBox();
            this.fraCloudCover = new System.Windows.Forms.GroupBox();
            this.chkCloudCovUser = new System.Windows.Forms.CheckBox();
            this.cmdCloudCovSelect = new System.Windows.Forms.Button();
            this.cmdCloudCovPlot = new System.Windows.Forms.Button();
            this.cmdCloudCovEdit = new System.Windows.Forms.Button();
            this.lblCloudCovSeries = new System.Windows.Forms.Label();
            this.txtCloudCovSeries = new System.Windows.Forms.TextBox();
            this.TabPageInflowTemperature = new System.Windows.Forms.TabPage();
            this.Frame8986 = new System.Windows.Forms.GroupBox();
            this.cmdInflowLag = new System.Windows.Forms.Button();
            this.lblinflow = new System.Windows.Forms.Label();
            this.txtInflowLag = new System.Windows.Forms.TextBox();
            this.fraInflowOptions = new System.Windows.Forms.GroupBox();
            this.chkInflowOption = new System.Windows.Forms.CheckBox();
            this.fraInflowTempOptions = new System.Windows.Forms.GroupBox();
            this.cmdInflowTempOptions = new System.Windows.Forms.Button();
            this.cboInflowTemp = new System.Windows.Forms.ComboBox();
            this.fraInflowSeries = new System.Windows.Forms.GroupBox();
            this.lblInflowSeries = new System.Windows.Forms.Label();
            this.cmdInflowSelect = new System.Windows.Forms.Button();
            this.txtInflowSeries = new System.Windows.Forms.TextBox();
            this.cmdInflowPlot = new System.Windows.Forms.Button();
            this.FlowLayout2 = new System.Windows.Forms.Panel();
            this.FlowLayout1 = new System.Windows.Forms.Panel();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TabControl1.SuspendLayout();
            this.TabPageWaterTemp.SuspendLayout();
            this.Frame8971.SuspendLayout();
            this.TabPageHeatingModel.SuspendLayout();
            this.MySideFrame.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.Frame2953.SuspendLayout();
            this.Frame8953.SuspendLayout();
            this.TabPageParameters.SuspendLayout();
            this.frame1.SuspendLayout();
            this.TabPageAirTemp.SuspendLayout();
            this.Frame8981.SuspendLayout();
            this.fraAirTemp.SuspendLayout();
            this.TabPageCloudCov.SuspendLayout();
            this.fraCloudCover2.SuspendLayout();
            this.fraCloudCover.SuspendLayout();
            this.TabPageInflowTemperature.SuspendLayout();
            this.Frame8986.SuspendLayout();
            this.fraInflowOptions.SuspendLayout();
            this.fraInflowTempOptions.SuspendLayout();
            this.fraInflowSeries.SuspendLayout();
            this.FlowLayout2.SuspendLayout();
            this.FlowLayout1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(224, 5);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(100, 28);
            this.ButtonCancel.TabIndex = 31;
            this.ButtonCancel.Text = "&Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOk
            // 
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(116, 5);
            this.ButtonOk.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(100, 28);
            this.ButtonOk.TabIndex = 30;
            this.ButtonOk.Text = "&OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPageWaterTemp);
            this.TabControl1.Controls.Add(this.TabPageHeatingModel);
            this.TabControl1.Controls.Add(this.TabPageParameters);
            this.TabControl1.Controls.Add(this.TabPageAirTemp);
            this.TabControl1.Controls.Add(this.TabPageCloudCov);
            this.TabControl1.Controls.Add(this.TabPageInflowTemperature);
            this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(841, 501);
            this.TabControl1.TabIndex = 32;
            // 
            // TabPageWaterTemp
            // 
            this.TabPageWaterTemp.Controls.Add(this.Frame8971);
            this.TabPageWaterTemp.Location = new System.Drawing.Point(4, 25);
            this.TabPageWaterTemp.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageWaterTemp.Name = "TabPageWaterTemp";
            this.TabPageWaterTemp.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageWaterTemp.Size = new System.Drawing.Size(833, 472);
            this.TabPageWaterTemp.TabIndex = 0;
            this.TabPageWaterTemp.Text = "Water Temperature";
            this.TabPageWaterTemp.UseVisualStyleBackColor = true;
            // 
            // Frame8971
            // 
            this.Frame8971.Controls.Add(this.lblWTChangeOption);
            this.Frame8971.Controls.Add(this.txtWTWindLag);
            this.Frame8971.Controls.Add(this.txtWTRHLag);
            this.Frame8971.Controls.Add(this.txtWTAirTempLag);
            this.Frame8971.Controls.Add(this.cboWTChangeOption);
            this.Frame8971.Controls.Add(this.lblWTWindLag);
            this.Frame8971.Controls.Add(this.lblWTRHLag);
            this.Frame8971.Controls.Add(this.lblWTAirTempLag);
            this.Frame8971.Controls.Add(this.lblWTLag);
            this.Frame8971.Location = new System.Drawing.Point(15, 18);
            this.Frame8971.Margin = new System.Windows.Forms.Padding(4);
            this.Frame8971.Name = "Frame8971";
            this.Frame8971.Padding = new System.Windows.Forms.Padding(4);
            this.Frame8971.Size = new System.Drawing.Size(808, 146);
            this.Frame8971.TabIndex = 3;
            this.Frame8971.TabStop = false;
            this.Frame8971.Text = "Water Temperature";
            // 
            // lblWTChangeOption
            // 
            this.lblWTChangeOption.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWTChangeOption.AutoSize = true;
            this.lblWTChangeOption.Location = new System.Drawing.Point(551, 108);
            this.lblWTChangeOption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWTChangeOption.Name = "lblWTChangeOption";
            this.lblWTChangeOption.Size = new System.Drawing.Size(17, 17);
            this.lblWTChangeOption.TabIndex = 100;
            this.lblWTChangeOption.Text = "__";
            this.lblWTChangeOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWTWindLag
            // 
            this.txtWTWindLag.Location = new System.Drawing.Point(345, 103);
            this.txtWTWindLag.Margin = new System.Windows.Forms.Padding(4);
            this.txtWTWindLag.Name = "txtWTWindLag";
            this.txtWTWindLag.Size = new System.Drawing.Size(64, 22);
            this.txtWTWindLag.TabIndex = 5;
            this.txtWTWindLag.Visible = false;
            // 
            // txtWTRHLag
            // 
            this.txtWTRHLag.Location = new System.Drawing.Point(197, 103);
            this.txtWTRHLag.Margin = new System.Windows.Forms.Padding(4);
            this.txtWTRHLag.Name = "txtWTRHLag";
            this.txtWTRHLag.Size = new System.Drawing.Size(64, 22);
            this.txtWTRHLag.TabIndex = 4;
            this.txtWTRHLag.Visible = false;
            // 
            // txtWTAirTempLag
            // 
            this.txtWTAirTempLag.Location = new System.Drawing.Point(53, 103);
            this.txtWTAirTempLag.Margin = new System.Windows.Forms.Padding(4);
            this.txtWTAirTempLag.Name = "txtWTAirTempLag";
            this.txtWTAirTempLag.Size = new System.Drawing.Size(64, 22);
            this.txtWTAirTempLag.TabIndex = 2;
            this.txtWTAirTempLag.Visible = false;
            // 
            // cboWTChangeOption
            // 
            this.cboWTChangeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWTChangeOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboWTChangeOption.FormattingEnabled = true;
            this.cboWTChangeOption.Items.AddRange(new object[] {
            "I5-No Heating cooling Lag Times",
            "I4-No Heat or Wind",
            "I3-No Heat",
            "I2-No Air Heat",
            "I1-Model Param",
            "I0-Model Heat",
            "I-1-T1 and Heat",
            "I-2-No Atm",
            "Option 9",
            "Option 10",
            "Option 11",
            "Option 12",
            "Option 13"});
            this.cboWTChangeOption.Location = new System.Drawing.Point(12, 23);
            this.cboWTChangeOption.Margin = new System.Windows.Forms.Padding(4);
            this.cboWTChangeOption.Name = "cboWTChangeOption";
            this.cboWTChangeOption.Size = new System.Drawing.Size(401, 24);
            this.cboWTChangeOption.TabIndex = 0;
            this.cboWTChangeOption.SelectedIndexChanged += new System.EventHandler(this.cboWTChangeOption_SelectedIndexChanged);
            // 
            // lblWTWindLag
            // 
            this.lblWTWindLag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWTWindLag.AutoSize = true;
            this.lblWTWindLag.Location = new System.Drawing.Point(12, 69);
            this.lblWTWindLag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWTWindLag.Name = "lblWTWindLag";
            this.lblWTWindLag.Size = new System.Drawing.Size(424, 17);
            this.lblWTWindLag.TabIndex = 1;
            this.lblWTWindLag.Text = "Wind Lag Time (days)                          Heating Model Equation";
            this.lblWTWindLag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWTWindLag.Visible = false;
            // 
            // lblWTRHLag
            // 
            this.lblWTRHLag.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWTRHLag.AutoSize = true;
            this.lblWTRHLag.Location = new System.Drawing.Point(321, 106);
            this.lblWTRHLag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWTRHLag.Name = "lblWTRHLag";
            this.lblWTRHLag.Size = new System.Drawing.Size(21, 17);
            this.lblWTRHLag.TabIndex = 99;
            this.lblWTRHLag.Text = "___";
            this.lblWTRHLag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWTAirTempLag
            // 
            this.lblWTAirTempLag.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWTAirTempLag.Location = new System.Drawing.Point(130, 99);
            this.lblWTAirTempLag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWTAirTempLag.Name = "lblWTAirTempLag";
            this.lblWTAirTempLag.Size = new System.Drawing.Size(65, 31);
            this.lblWTAirTempLag.TabIndex = 99;
            this.lblWTAirTempLag.Text = "Air Temp Lag (days)  ";
            this.lblWTAirTempLag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWTAirTempLag.Visible = false;
            // 
            // lblWTLag
            // 
            this.lblWTLag.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWTLag.Location = new System.Drawing.Point(7, 99);
            this.lblWTLag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWTLag.Name = "lblWTLag";
            this.lblWTLag.Size = new System.Drawing.Size(45, 31);
            this.lblWTLag.TabIndex = 99;
            this.lblWTLag.Text = "Lag (<= 0) or Alpha (> 0)";
            this.lblWTLag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWTLag.Visible = false;
            // 
            // TabPageHeatingModel
            // 
            this.TabPageHeatingModel.Controls.Add(this.MySideFrame);
            this.TabPageHeatingModel.Controls.Add(this.Frame2953);
            this.TabPageHeatingModel.Controls.Add(this.Frame8953);
            this.TabPageHeatingModel.Location = new System.Drawing.Point(4, 25);
            this.TabPageHeatingModel.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageHeatingModel.Name = "TabPageHeatingModel";
            this.TabPageHeatingModel.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageHeatingModel.Size = new System.Drawing.Size(833, 472);
            this.TabPageHeatingModel.TabIndex = 6;
            this.TabPageHeatingModel.Text = "Heating Model";
            this.TabPageHeatingModel.UseVisualStyleBackColor = true;
            // 
            // MySideFrame
            // 
            this.MySideFrame.Controls.Add(this.GroupBox4);
            this.MySideFrame.Controls.Add(this.chkUseRefWindFn);
            this.MySideFrame.Controls.Add(this.lblCoeffWind);
            this.MySideFrame.Controls.Add(this.Label422);
            this.MySideFrame.Controls.Add(this.Label9949);
            this.MySideFrame.Controls.Add(this.Label1019);
            this.MySideFrame.Controls.Add(this.Label8970);
            this.MySideFrame.Controls.Add(this.txtC1SH4);
            this.MySideFrame.Controls.Add(this.Label8951);
            this.MySideFrame.Controls.Add(this.txtC2SH4);
            this.MySideFrame.Controls.Add(this.txtC1SH1);
            this.MySideFrame.Controls.Add(this.txtCoeffHeatLocal);
            this.MySideFrame.Controls.Add(this.Label8979);
            this.MySideFrame.Location = new System.Drawing.Point(13, 203);
            this.MySideFrame.Margin = new System.Windows.Forms.Padding(4);
            this.MySideFrame.Name = "MySideFrame";
            this.MySideFrame.Padding = new System.Windows.Forms.Padding(4);
            this.MySideFrame.Size = new System.Drawing.Size(807, 223);
            this.MySideFrame.TabIndex = 3;
            this.MySideFrame.TabStop = false;
            this.MySideFrame.Text = "Water Surface to Air Checked Side 953";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.txtWindFnA);
            this.GroupBox4.Controls.Add(this.txtWindFnC);
            this.GroupBox4.Controls.Add(this.txtWindFnB);
            this.GroupBox4.Controls.Add(this.lblWindFnC);
            this.GroupBox4.Controls.Add(this.txtWindFnRef);
            this.GroupBox4.Controls.Add(this.lblWindFnB);
            this.GroupBox4.Controls.Add(this.lblWindFnA);
            this.GroupBox4.Controls.Add(this.Label9948);
            this.GroupBox4.Location = new System.Drawing.Point(15, 117);
            this.GroupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.GroupBox4.Size = new System.Drawing.Size(499, 95);
            this.GroupBox4.TabIndex = 8;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Wind Speed Function 1 if f(V,C) = C";
            // 
            // txtWindFnA
            // 
            this.txtWindFnA.Location = new System.Drawing.Point(428, 57);
            this.txtWindFnA.Margin = new System.Windows.Forms.Padding(4);
            this.txtWindFnA.Name = "txtWindFnA";
            this.txtWindFnA.Size = new System.Drawing.Size(52, 22);
            this.txtWindFnA.TabIndex = 4;
            // 
            // txtWindFnC
            // 
            this.txtWindFnC.Location = new System.Drawing.Point(180, 57);
            this.txtWindFnC.Margin = new System.Windows.Forms.Padding(4);
            this.txtWindFnC.Name = "txtWindFnC";
            this.txtWindFnC.Size = new System.Drawing.Size(52, 22);
            this.txtWindFnC.TabIndex = 3;
            // 
            // txtWindFnB
            // 
            this.txtWindFnB.Location = new System.Drawing.Point(428, 26);
            this.txtWindFnB.Margin = new System.Windows.Forms.Padding(4);
            this.txtWindFnB.Name = "txtWindFnB";
            this.txtWindFnB.Size = new System.Drawing.Size(52, 22);
            this.txtWindFnB.TabIndex = 2;
            // 
            // lblWindFnC
            // 
            this.lblWindFnC.Location = new System.Drawing.Point(248, 57);
            this.lblWindFnC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWindFnC.Name = "lblWindFnC";
            this.lblWindFnC.Size = new System.Drawing.Size(176, 25);
            this.lblWindFnC.TabIndex = 0;
            this.lblWindFnC.Text = "New Function = A + B + C";
            this.lblWindFnC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWindFnRef
            // 
            this.txtWindFnRef.Location = new System.Drawing.Point(180, 26);
            this.txtWindFnRef.Margin = new System.Windows.Forms.Padding(4);
            this.txtWindFnRef.Name = "txtWindFnRef";
            this.txtWindFnRef.Size = new System.Drawing.Size(52, 22);
            this.txtWindFnRef.TabIndex = 1;
            // 
            // lblWindFnB
            // 
            this.lblWindFnB.Location = new System.Drawing.Point(241, 26);
            this.lblWindFnB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWindFnB.Name = "lblWindFnB";
            this.lblWindFnB.Size = new System.Drawing.Size(183, 25);
            this.lblWindFnB.TabIndex = 0;
            this.lblWindFnB.Text = "New Function = A + B";
            this.lblWindFnB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWindFnA
            // 
            this.lblWindFnA.Location = new System.Drawing.Point(9, 55);
            this.lblWindFnA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWindFnA.Name = "lblWindFnA";
            this.lblWindFnA.Size = new System.Drawing.Size(167, 25);
            this.lblWindFnA.TabIndex = 0;
            this.lblWindFnA.Text = "New Function = A";
            this.lblWindFnA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label9948
            // 
            this.Label9948.Location = new System.Drawing.Point(4, 25);
            this.Label9948.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label9948.Name = "Label9948";
            this.Label9948.Size = new System.Drawing.Size(172, 25);
            this.Label9948.TabIndex = 0;
            this.Label9948.Text = "1 + A * Exp ( - B * Wind )";
            this.Label9948.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkUseRefWindFn
            // 
            this.chkUseRefWindFn.AutoSize = true;
            this.chkUseRefWindFn.Location = new System.Drawing.Point(15, 94);
            this.chkUseRefWindFn.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseRefWindFn.Name = "chkUseRefWindFn";
            this.chkUseRefWindFn.Size = new System.Drawing.Size(523, 21);
            this.chkUseRefWindFn.TabIndex = 7;
            this.chkUseRefWindFn.Text = "Use Reference Function of Wind Speed for All Heat Exchange Locations";
            this.chkUseRefWindFn.UseVisualStyleBackColor = true;
            // 
            // lblCoeffWind
            // 
            this.lblCoeffWind.AutoSize = true;
            this.lblCoeffWind.Location = new System.Drawing.Point(504, 65);
            this.lblCoeffWind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCoeffWind.Name = "lblCoeffWind";
            this.lblCoeffWind.Size = new System.Drawing.Size(41, 17);
            this.lblCoeffWind.TabIndex = 0;
            this.lblCoeffWind.Text = "Wind^";
            // 
            // Label422
            // 
            this.Label422.AutoSize = true;
            this.Label422.Location = new System.Drawing.Point(504, 34);
            this.Label422.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label422.Name = "Label422";
            this.Label422.Size = new System.Drawing.Size(41, 17);
            this.Label422.TabIndex = 0;
            this.Label422.Text = "Wind^";
            // 
            // Label9949
            // 
            this.Label9949.AutoSize = true;
            this.Label9949.Location = new System.Drawing.Point(252, 36);
            this.Label9949.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label9949.Name = "Label9949";
            this.Label9949.Size = new System.Drawing.Size(41, 17);
            this.Label9949.TabIndex = 0;
            this.Label9949.Text = "Wind^";
            // 
            // Label1019
            // 
            this.Label1019.Location = new System.Drawing.Point(252, 65);
            this.Label1019.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1019.Name = "Label1019";
            this.Label1019.Size = new System.Drawing.Size(187, 23);
            this.Label1019.TabIndex = 0;
            this.Label1019.Text = "General Heating Coefficient =";
            this.Label1019.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label8970
            // 
            this.Label8970.Location = new System.Drawing.Point(292, 31);
            this.Label8970.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8970.Name = "Label8970";
            this.Label8970.Size = new System.Drawing.Size(147, 25);
            this.Label8970.TabIndex = 0;
            this.Label8970.Text = "General Heating Relation =";
            this.Label8970.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtC1SH4
            // 
            this.txtC1SH4.Location = new System.Drawing.Point(444, 62);
            this.txtC1SH4.Margin = new System.Windows.Forms.Padding(4);
            this.txtC1SH4.Name = "txtC1SH4";
            this.txtC1SH4.Size = new System.Drawing.Size(51, 22);
            this.txtC1SH4.TabIndex = 6;
            // 
            // Label8951
            // 
            this.Label8951.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Label8951.Location = new System.Drawing.Point(21, 36);
            this.Label8951.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8951.Name = "Label8951";
            this.Label8951.Size = new System.Drawing.Size(164, 25);
            this.Label8951.TabIndex = 0;
            this.Label8951.Text = "with Additional Term =";
            this.Label8951.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtC2SH4
            // 
            this.txtC2SH4.Location = new System.Drawing.Point(444, 31);
            this.txtC2SH4.Margin = new System.Windows.Forms.Padding(4);
            this.txtC2SH4.Name = "txtC2SH4";
            this.txtC2SH4.Size = new System.Drawing.Size(51, 22);
            this.txtC2SH4.TabIndex = 4;
            // 
            // txtC1SH1
            // 
            this.txtC1SH1.Location = new System.Drawing.Point(196, 31);
            this.txtC1SH1.Margin = new System.Windows.Forms.Padding(4);
            this.txtC1SH1.Name = "txtC1SH1";
            this.txtC1SH1.Size = new System.Drawing.Size(51, 22);
            this.txtC1SH1.TabIndex = 3;
            this.ToolTip1.SetToolTip(this.txtC1SH1, "0");
            // 
            // txtCoeffHeatLocal
            // 
            this.txtCoeffHeatLocal.Location = new System.Drawing.Point(196, 62);
            this.txtCoeffHeatLocal.Margin = new System.Windows.Forms.Padding(4);
            this.txtCoeffHeatLocal.Name = "txtCoeffHeatLocal";
            this.txtCoeffHeatLocal.Size = new System.Drawing.Size(51, 22);
            this.txtCoeffHeatLocal.TabIndex = 5;
            // 
            // Label8979
            // 
            this.Label8979.Location = new System.Drawing.Point(24, 65);
            this.Label8979.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8979.Name = "Label8979";
            this.Label8979.Size = new System.Drawing.Size(164, 23);
            this.Label8979.TabIndex = 0;
            this.Label8979.Text = "New Heating Function =";
            this.Label8979.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Frame2953
            // 
            this.Frame2953.Controls.Add(this.cboHLChangeOption);
            this.Frame2953.Controls.Add(this.chkUseRefHeatFn);
            this.Frame2953.Controls.Add(this.chkUseRefRelHum);
            this.Frame2953.Controls.Add(this.txtRelHumRelation);
            this.Frame2953.Controls.Add(this.lblRelHumRelation);
            this.Frame2953.Controls.Add(this.txtAirTempRelation);
            this.Frame2953.Controls.Add(this.lblAirTempRelation);
            this.Frame2953.Controls.Add(this.txtHtChCoeff2);
            this.Frame2953.Controls.Add(this.chkCloudCovFlag);
            this.Frame2953.Location = new System.Drawing.Point(13, 73);
            this.Frame2953.Margin = new System.Windows.Forms.Padding(4);
            this.Frame2953.Name = "Frame2953";
            this.Frame2953.Padding = new System.Windows.Forms.Padding(4);
            this.Frame2953.Size = new System.Drawing.Size(807, 122);
            this.Frame2953.TabIndex = 2;
            this.Frame2953.TabStop = false;
            this.Frame2953.Text = "Air Temperature Transfer";
            // 
            // cboHLChangeOption
            // 
            this.cboHLChangeOption.Enabled = false;
            this.cboHLChangeOption.FormattingEnabled = true;
            this.cboHLChangeOption.Items.AddRange(new object[] {
            "None",
            "Side 953",
            "Side 8975"});
            this.cboHLChangeOption.Location = new System.Drawing.Point(351, 82);
            this.cboHLChangeOption.Margin = new System.Windows.Forms.Padding(4);
            this.cboHLChangeOption.Name = "cboHLChangeOption";
            this.cboHLChangeOption.Size = new System.Drawing.Size(300, 24);
            this.cboHLChangeOption.TabIndex = 9;
            this.cboHLChangeOption.Visible = false;
            // 
            // chkUseRefHeatFn
            // 
            this.chkUseRefHeatFn.AutoSize = true;
            this.chkUseRefHeatFn.Location = new System.Drawing.Point(447, 52);
            this.chkUseRefHeatFn.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseRefHeatFn.Name = "chkUseRefHeatFn";
            this.chkUseRefHeatFn.Size = new System.Drawing.Size(168, 21);
            this.chkUseRefHeatFn.TabIndex = 7;
            this.chkUseRefHeatFn.Text = "Use Reference Function";
            this.ToolTip1.SetToolTip(this.chkUseRefHeatFn, "Use Reference Function of Air Temperature and Relative Humidity for Heading Calcul" +
        "ations");
            this.chkUseRefHeatFn.UseVisualStyleBackColor = true;
            // 
            // chkUseRefRelHum
            // 
            this.chkUseRefRelHum.AutoSize = true;
            this.chkUseRefRelHum.Location = new System.Drawing.Point(447, 21);
            this.chkUseRefRelHum.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseRefRelHum.Name = "chkUseRefRelHum";
            this.chkUseRefRelHum.Size = new System.Drawing.Size(168, 21);
            this.chkUseRefRelHum.TabIndex = 4;
            this.chkUseRefRelHum.Text = "Use Reference Relation";
            this.ToolTip1.SetToolTip(this.chkUseRefRelHum, "Use Reference Heating Surface-to-Air Heat Exchange Coefficent C2SH and Rel. Chang" +
        "e C1SH");
            this.chkUseRefRelHum.UseVisualStyleBackColor = true;
            this.chkUseRefRelHum.CheckedChanged += new System.EventHandler(this.chkUseRefRelHum_CheckedChanged);
            // 
            // txtRelHumRelation
            // 
            this.txtRelHumRelation.Location = new System.Drawing.Point(387, 49);
            this.txtRelHumRelation.Margin = new System.Windows.Forms.Padding(4);
            this.txtRelHumRelation.Name = "txtRelHumRelation";
            this.txtRelHumRelation.Size = new System.Drawing.Size(51, 22);
            this.txtRelHumRelation.TabIndex = 6;
            this.ToolTip1.SetToolTip(this.txtRelHumRelation, "All Heat Echange Heat Transfer Rate Coeff are Multiplied by this value");
            // 
            // lblRelHumRelation
            // 
            this.lblRelHumRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRelHumRelation.Location = new System.Drawing.Point(5, 50);
            this.lblRelHumRelation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRelHumRelation.Name = "lblRelHumRelation";
            this.lblRelHumRelation.Size = new System.Drawing.Size(372, 25);
            this.lblRelHumRelation.TabIndex = 5;
            this.lblRelHumRelation.Text = "Relation of Relative Humidity and Heat Transfer Rates =";
            this.lblRelHumRelation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtAirTempRelation
            // 
            this.txtAirTempRelation.Location = new System.Drawing.Point(387, 20);
            this.txtAirTempRelation.Margin = new System.Windows.Forms.Padding(4);
            this.txtAirTempRelation.Name = "txtAirTempRelation";
            this.txtAirTempRelation.Size = new System.Drawing.Size(51, 22);
            this.txtAirTempRelation.TabIndex = 3;
            this.ToolTip1.SetToolTip(this.txtAirTempRelation, "Relation of Air Temperature and Heat Transfer Rates");
            // 
            // lblAirTempRelation
            // 
            this.lblAirTempRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAirTempRelation.Location = new System.Drawing.Point(3, 22);
            this.lblAirTempRelation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAirTempRelation.Name = "lblAirTempRelation";
            this.lblAirTempRelation.Size = new System.Drawing.Size(376, 25);
            this.lblAirTempRelation.TabIndex = 2;
            this.lblAirTempRelation.Text = "Relation of Air Temperature and Heat Transfer Rates =";
            this.lblAirTempRelation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtHtChCoeff2
            // 
            this.txtHtChCoeff2.Enabled = false;
            this.txtHtChCoeff2.Location = new System.Drawing.Point(660, 80);
            this.txtHtChCoeff2.Margin = new System.Windows.Forms.Padding(4);
            this.txtHtChCoeff2.Name = "txtHtChCoeff2";
            this.txtHtChCoeff2.Size = new System.Drawing.Size(100, 28);
            this.txtHtChCoeff2.TabIndex = 10;
            this.txtHtChCoeff2.Text = "Coefficients";
            this.ToolTip1.SetToolTip(this.txtHtChCoeff2, "Combined Heat Transfer Coefficients for Convection + Evaporation for Side 8981 for" +
        " Changed Sides");
            this.txtHtChCoeff2.UseVisualStyleBackColor = true;
            this.txtHtChCoeff2.Click += new System.EventHandler(this.txtHtChCoeff2_Click);
            // 
            // chkCloudCovFlag
            // 
            this.chkCloudCovFlag.AutoSize = true;
            this.chkCloudCovFlag.Location = new System.Drawing.Point(31, 85);
            this.chkCloudCovFlag.Margin = new System.Windows.Forms.Padding(4);
            this.chkCloudCovFlag.Name = "chkCloudCovFlag";
            this.chkCloudCovFlag.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkCloudCovFlag.Size = new System.Drawing.Size(215, 21);
            this.chkCloudCovFlag.TabIndex = 8;
            this.chkCloudCovFlag.Text = "Use User Cloud Cover Algorithm";
            this.chkCloudCovFlag.UseVisualStyleBackColor = true;
            this.chkCloudCovFlag.CheckedChanged += new System.EventHandler(this.chkCloudCovFlag_CheckedChanged);
            // 
            // Frame8953
            // 
            this.Frame8953.Controls.Add(this.cmdSelectEq2);
            this.Frame8953.Controls.Add(this.cboHeatModel2);
            this.Frame8953.Controls.Add(this.Label2978);
            this.Frame8953.Location = new System.Drawing.Point(13, 7);
            this.Frame8953.Margin = new System.Windows.Forms.Padding(4);
            this.Frame8953.Name = "Frame8953";
            this.Frame8953.Padding = new System.Windows.Forms.Padding(4);
            this.Frame8953.Size = new System.Drawing.Size(807, 58);
            this.Frame8953.TabIndex = 1;
            this.Frame8953.TabStop = false;
            this.Frame8953.Text = "Heating Model Equations to Use";
            // 
            // cmdSelectEq2
            // 
            this.cmdSelectEq2.Location = new System.Drawing.Point(660, 16);
            this.cmdSelectEq2.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSelectEq2.Name = "cmdSelectEq2";
            this.cmdSelectEq2.Size = new System.Drawing.Size(100, 28);
            this.cmdSelectEq2.TabIndex = 43;
            this.cmdSelectEq2.Text = "Select Sides";
            this.cmdSelectEq2.UseVisualStyleBackColor = true;
            this.cmdSelectEq2.Visible = false;
            this.cmdSelectEq2.Click += new System.EventHandler(this.cmdSelectEq2_Click);
            // 
            // cboHeatModel2
            // 
            this.cboHeatModel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeatModel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboHeatModel2.FormattingEnabled = true;
            this.cboHeatModel2.Items.AddRange(new object[] {
            "1 + A * Exp ( - B * Wind )",
            "C",
            "1 + A * Exp ( - B * Wind^A ) + C",
            "1 + A * Exp ( - B * Wind^A )",
            "1 + A * Wind^B",
            "HK00 (PML Version)"});
            this.cboHeatModel2.Location = new System.Drawing.Point(296, 18);
            this.cboHeatModel2.Margin = new System.Windows.Forms.Padding(4);
            this.cboHeatModel2.Name = "cboHeatModel2";
            this.cboHeatModel2.Size = new System.Drawing.Size(355, 24);
            this.cboHeatModel2.TabIndex = 2;
            this.cboHeatModel2.SelectedIndexChanged += new System.EventHandler(this.cboHeatModel2_SelectedIndexChanged);
            // 
            // Label2978
            // 
            this.Label2978.Location = new System.Drawing.Point(3, 21);
            this.Label2978.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2978.Name = "Label2978";
            this.Label2978.Size = new System.Drawing.Size(292, 23);
            this.Label2978.TabIndex = 0;
            this.Label2978.Text = "Equation for Air-to-Water Heat Transfer Rate =";
            this.Label2978.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TabPageParameters
            // 
            this.TabPageParameters.Controls.Add(this.frame1);
            this.TabPageParameters.Location = new System.Drawing.Point(4, 25);
            this.TabPageParameters.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TabPageParameters.Name = "TabPageParameters";
            this.TabPageParameters.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TabPageParameters.Size = new System.Drawing.Size(833, 472);
            this.TabPageParameters.TabIndex = 8;
            this.TabPageParameters.Text = "Heating Parameters";
            this.TabPageParameters.UseVisualStyleBackColor = true;
            // 
            // frame1
            // 
            this.frame1.Controls.Add(this.lblAtmPresUnits);
            this.frame1.Controls.Add(this.lblAtmPre);
            this.frame1.Controls.Add(this.chkUseJulianDates);
            this.frame1.Controls.Add(this.lblLatUnits);
            this.frame1.Controls.Add(this.lblModelLatitude);
            this.frame1.Controls.Add(this.txtAtmPresPa);
            this.frame1.Controls.Add(this.txtLatDegrees);
            this.frame1.Location = new System.Drawing.Point(13, 18);
            this.frame1.Margin = new System.Windows.Forms.Padding(4);
            this.frame1.Name = "frame1";
            this.frame1.Padding = new System.Windows.Forms.Padding(4);
            this.frame1.Size = new System.Drawing.Size(804, 158);
            this.frame1.TabIndex = 3;
            this.frame1.TabStop = false;
            this.frame1.Text = "Parameters";
            // 
            // lblAtmPresUnits
            // 
            this.lblAtmPresUnits.AutoSize = true;
            this.lblAtmPresUnits.Location = new System.Drawing.Point(417, 114);
            this.lblAtmPresUnits.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAtmPresUnits.Name = "lblAtmPresUnits";
            this.lblAtmPresUnits.Size = new System.Drawing.Size(107, 17);
            this.lblAtmPresUnits.TabIndex = 65;
            this.lblAtmPresUnits.Text = "Pa";
            this.lblAtmPresUnits.Click += new System.EventHandler(this.lblAtmPresUnits_Click);
            // 
            // lblAtmPre
            // 
            this.lblAtmPre.Location = new System.Drawing.Point(16, 110);
            this.lblAtmPre.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAtmPre.Name = "lblAtmPre";
            this.lblAtmPre.Size = new System.Drawing.Size(329, 26);
            this.lblAtmPre.TabIndex = 64;
            this.lblAtmPre.Text = "Standard Atmospheric Pressure (Pa) =";
            this.lblAtmPre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkUseJulianDates
            // 
            this.chkUseJulianDates.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseJulianDates.Location = new System.Drawing.Point(60, 38);
            this.chkUseJulianDates.Margin = new System.Windows.Forms.Padding(4);
            this.chkUseJulianDates.Name = "chkUseJulianDates";
            this.chkUseJulianDates.Size = new System.Drawing.Size(349, 21);
            this.chkUseJulianDates.TabIndex = 62;
            this.chkUseJulianDates.Text = "Use Matlab Julian Dates";
            this.chkUseJulianDates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseJulianDates.UseVisualStyleBackColor = true;
            // 
            // lblLatUnits
            // 
            this.lblLatUnits.AutoSize = true;
            this.lblLatUnits.Location = new System.Drawing.Point(417, 78);
            this.lblLatUnits.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLatUnits.Name = "lblLatUnits";
            this.lblLatUnits.Size = new System.Drawing.Size(40, 17);
            this.lblLatUnits.TabIndex = 59;
            this.lblLatUnits.Text = "deg";
            this.lblLatUnits.Click += new System.EventHandler(this.lblLatUnits_Click);
            // 
            // lblModelLatitude
            // 
            this.lblModelLatitude.Location = new System.Drawing.Point(16, 71);
            this.lblModelLatitude.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblModelLatitude.Name = "lblModelLatitude";
            this.lblModelLatitude.Size = new System.Drawing.Size(329, 26);
            this.lblModelLatitude.TabIndex = 0;
            this.lblModelLatitude.Text = "Model Latitude for Heat Calcs (deg) =";
            this.lblModelLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAtmPresPa
            // 
            this.txtAtmPresPa.Location = new System.Drawing.Point(345, 114);
            this.txtAtmPresPa.Margin = new System.Windows.Forms.Padding(4);
            this.txtAtmPresPa.Name = "txtAtmPresPa";
            this.txtAtmPresPa.Size = new System.Drawing.Size(64, 22);
            this.txtAtmPresPa.TabIndex = 61;
            this.ToolTip1.SetToolTip(this.txtAtmPresPa, "Standard atmospheric pressure");
            // 
            // txtLatDegrees
            // 
            this.txtLatDegrees.Location = new System.Drawing.Point(345, 76);
            this.txtLatDegrees.Margin = new System.Windows.Forms.Padding(4);
            this.txtLatDegrees.Name = "txtLatDegrees";
            this.txtLatDegrees.Size = new System.Drawing.Size(64, 22);
            this.txtLatDegrees.TabIndex = 5;
            this.ToolTip1.SetToolTip(this.txtLatDegrees, "Model latitude for heat calculations");
            // 
            // TabPageAirTemp
            // 
            this.TabPageAirTemp.Controls.Add(this.Frame8981);
            this.TabPageAirTemp.Controls.Add(this.fraAirTemp);
            this.TabPageAirTemp.Location = new System.Drawing.Point(4, 25);
            this.TabPageAirTemp.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageAirTemp.Name = "TabPageAirTemp";
            this.TabPageAirTemp.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageAirTemp.Size = new System.Drawing.Size(833, 472);
            this.TabPageAirTemp.TabIndex = 2;
            this.TabPageAirTemp.Text = "Air Temperature";
            this.TabPageAirTemp.UseVisualStyleBackColor = true;
            // 
            // Frame8981
            // 
            this.Frame8981.Controls.Add(this.txtIceAccumMod);
            this.Frame8981.Controls.Add(this.txtChangeSide);
            this.Frame8981.Controls.Add(this.lblIceAccumMod);
            this.Frame8981.Controls.Add(this.Label1000);
            this.Frame8981.Controls.Add(this.ChangeSideChekBox);
            this.Frame8981.Controls.Add(this.cmdADEq);
            this.Frame8981.Controls.Add(this.cmdMinAT);
            this.Frame8981.Location = new System.Drawing.Point(13, 146);
            this.Frame8981.Margin = new System.Windows.Forms.Padding(4);
            this.Frame8981.Name = "Frame8981";
            this.Frame8981.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Frame8981.Size = new System.Drawing.Size(805, 161);
            this.Frame8981.TabIndex = 45;
            this.Frame8981.TabStop = false;
            this.Frame8981.Text = "Changed Side";
            // 
            // txtIceAccumMod
            // 
            this.txtIceAccumMod.Location = new System.Drawing.Point(685, 66);
            this.txtIceAccumMod.Margin = new System.Windows.Forms.Padding(4);
            this.txtIceAccumMod.Name = "txtIceAccumMod";
            this.txtIceAccumMod.Size = new System.Drawing.Size(79, 22);
            this.txtIceAccumMod.TabIndex = 6;
            // 
            // txtChangeSide
            // 
            this.txtChangeSide.Location = new System.Drawing.Point(273, 70);
            this.txtChangeSide.Margin = new System.Windows.Forms.Padding(4);
            this.txtChangeSide.Name = "txtChangeSide";
            this.txtChangeSide.Size = new System.Drawing.Size(79, 22);
            this.txtChangeSide.TabIndex = 3;
            // 
            // lblIceAccumMod
            // 
            this.lblIceAccumMod.Location = new System.Drawing.Point(391, 69);
            this.lblIceAccumMod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIceAccumMod.Name = "lblIceAccumMod";
            this.lblIceAccumMod.Size = new System.Drawing.Size(289, 21);
            this.lblIceAccumMod.TabIndex = 58;
            this.lblIceAccumMod.Text = "Ice Accumulation Sensitivity Modifier            =";
            this.lblIceAccumMod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label1000
            // 
            this.Label1000.Location = new System.Drawing.Point(0, 69);
            this.Label1000.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1000.Name = "Label1000";
            this.Label1000.Size = new System.Drawing.Size(271, 21);
            this.Label1000.TabIndex = 2;
            this.Label1000.Text = "Changed Side";
            this.Label1000.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChangeSideChekBox
            // 
            this.ChangeSideChekBox.Location = new System.Drawing.Point(33, 31);
            this.ChangeSideChekBox.Margin = new System.Windows.Forms.Padding(4);
            this.ChangeSideChekBox.Name = "ChangeSideChekBox";
            this.ChangeSideChekBox.Size = new System.Drawing.Size(433, 21);
            this.ChangeSideChekBox.TabIndex = 5;
            this.ChangeSideChekBox.Text = "Change Equation for Side 8981 Calculations";
            this.ChangeSideChekBox.UseVisualStyleBackColor = true;
            this.ChangeSideChekBox.CheckedChanged += new System.EventHandler(this.ChangeSideChekBox_CheckedChanged);
            // 
            // cmdADEq
            // 
            this.cmdADEq.Enabled = false;
            this.cmdADEq.Location = new System.Drawing.Point(253, 102);
            this.cmdADEq.Margin = new System.Windows.Forms.Padding(4);
            this.cmdADEq.Name = "cmdADEq";
            this.cmdADEq.Size = new System.Drawing.Size(100, 28);
            this.cmdADEq.TabIndex = 4;
            this.cmdADEq.Text = "Use AD Equation";
            this.ToolTip1.SetToolTip(this.cmdADEq, "Use AD Equation");
            this.cmdADEq.UseVisualStyleBackColor = true;
            this.cmdADEq.Click += new System.EventHandler(this.cmdADEq_Click);
            // 
            // cmdMinAT
            // 
            this.cmdMinAT.Enabled = false;
            this.cmdMinAT.Location = new System.Drawing.Point(665, 102);
            this.cmdMinAT.Margin = new System.Windows.Forms.Padding(4);
            this.cmdMinAT.Name = "cmdMinAT";
            this.cmdMinAT.Size = new System.Drawing.Size(100, 28);
            this.cmdMinAT.TabIndex = 7;
            this.cmdMinAT.Text = "Minimum Air Temp";
            this.ToolTip1.SetToolTip(this.cmdMinAT, "Minimum Air Temp");
            this.cmdMinAT.UseVisualStyleBackColor = true;
            this.cmdMinAT.Click += new System.EventHandler(this.cmdMinAT_Click);
            // 
            // fraAirTemp
            // 
            this.fraAirTemp.Controls.Add(this.cmdAirTempView);
            this.fraAirTemp.Controls.Add(this.cmdAirTempPlot);
            this.fraAirTemp.Controls.Add(this.chkAirTempSeries);
            this.fraAirTemp.Controls.Add(this.lblAirTempSeries);
            this.fraAirTemp.Controls.Add(this.cmdAirTempSelect);
            this.fraAirTemp.Controls.Add(this.txtAirTempSeries);
            this.fraAirTemp.Location = new System.Drawing.Point(13, 18);
            this.fraAirTemp.Margin = new System.Windows.Forms.Padding(4);
            this.fraAirTemp.Name = "fraAirTemp";
            this.fraAirTemp.Padding = new System.Windows.Forms.Padding(4);
            this.fraAirTemp.Size = new System.Drawing.Size(805, 110);
            this.fraAirTemp.TabIndex = 44;
            this.fraAirTemp.TabStop = false;
            this.fraAirTemp.Text = "Air Temperature";
            // 
            // cmdAirTempView
            // 
            this.cmdAirTempView.Location = new System.Drawing.Point(416, 62);
            this.cmdAirTempView.Margin = new System.Windows.Forms.Padding(4);
            this.cmdAirTempView.Name = "cmdAirTempView";
            this.cmdAirTempView.Size = new System.Drawing.Size(100, 28);
            this.cmdAirTempView.TabIndex = 6;
            this.cmdAirTempView.Text = "View";
            this.cmdAirTempView.UseVisualStyleBackColor = true;
            this.cmdAirTempView.Click += new System.EventHandler(this.cmdAirTempView_Click);
            // 
            // cmdAirTempPlot
            // 
            this.cmdAirTempPlot.Location = new System.Drawing.Point(551, 62);
            this.cmdAirTempPlot.Margin = new System.Windows.Forms.Padding(4);
            this.cmdAirTempPlot.Name = "cmdAirTempPlot";
            this.cmdAirTempPlot.Size = new System.Drawing.Size(100, 28);
            this.cmdAirTempPlot.TabIndex = 4;
            this.cmdAirTempPlot.Text = "Plot";
            this.cmdAirTempPlot.UseVisualStyleBackColor = true;
            this.cmdAirTempPlot.Click += new System.EventHandler(this.cmdAirTempPlot_Click);
            // 
            // chkAirTempSeries
            // 
            this.chkAirTempSeries.AutoSize = true;
            this.chkAirTempSeries.Location = new System.Drawing.Point(33, 27);
            this.chkAirTempSeries.Margin = new System.Windows.Forms.Padding(4);
            this.chkAirTempSeries.Name = "chkAirTempSeries";
            this.chkAirTempSeries.Size = new System.Drawing.Size(270, 21);
            this.chkAirTempSeries.TabIndex = 0;
            this.chkAirTempSeries.Text = "Use Air Temperature Series";
            this.ToolTip1.SetToolTip(this.chkAirTempSeries, "Use an air temperature time series");
            this.chkAirTempSeries.UseVisualStyleBackColor = true;
            this.chkAirTempSeries.CheckedChanged += new System.EventHandler(this.chkAirTempSeries_CheckedChanged);
            // 
            // lblAirTempSeries
            // 
            this.lblAirTempSeries.Location = new System.Drawing.Point(0, 65);
            this.lblAirTempSeries.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAirTempSeries.Name = "lblAirTempSeries";
            this.lblAirTempSeries.Size = new System.Drawing.Size(159, 22);
            this.lblAirTempSeries.TabIndex = 1;
            this.lblAirTempSeries.Text = "Series =";
            this.lblAirTempSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdAirTempSelect
            // 
            this.cmdAirTempSelect.Location = new System.Drawing.Point(288, 62);
            this.cmdAirTempSelect.Margin = new System.Windows.Forms.Padding(4);
            this.cmdAirTempSelect.Name = "cmdAirTempSelect";
            this.cmdAirTempSelect.Size = new System.Drawing.Size(100, 28);
            this.cmdAirTempSelect.TabIndex = 3;
            this.cmdAirTempSelect.Text = "Select";
            this.cmdAirTempSelect.UseVisualStyleBackColor = true;
            this.cmdAirTempSelect.Click += new System.EventHandler(this.cmdAirTempSelect_Click);
            // 
            // txtAirTempSeries
            // 
            this.txtAirTempSeries.BackColor = System.Drawing.SystemColors.Control;
            this.txtAirTempSeries.Enabled = false;
            this.txtAirTempSeries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAirTempSeries.Location = new System.Drawing.Point(167, 64);
            this.txtAirTempSeries.Margin = new System.Windows.Forms.Padding(4);
            this.txtAirTempSeries.Name = "txtAirTempSeries";
            this.txtAirTempSeries.Size = new System.Drawing.Size(95, 23);
            this.txtAirTempSeries.TabIndex = 2;
            this.txtAirTempSeries.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip(this.txtAirTempSeries, "Selected air temperature series");
            // 
            // TabPageCloudCov
            // 
            this.TabPageCloudCov.Controls.Add(this.fraCloudCover2);
            this.TabPageCloudCov.Controls.Add(this.fraCloudCover);
            this.TabPageCloudCov.Location = new System.Drawing.Point(4, 25);
            this.TabPageCloudCov.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageCloudCov.Name = "TabPageCloudCov";
            this.TabPageCloudCov.Padding = new System.Windows.Forms.Padding(4);
            this.TabPageCloudCov.Size = new System.Drawing.Size(833, 472);
            this.TabPageCloudCov.TabIndex = 5;
            this.TabPageCloudCov.Text = "Cloud Cover";
            this.TabPageCloudCov.UseVisualStyleBackColor = true;
            // 
            // fraCloudCover2
            // 
            this.fraCloudCover2.Controls.Add(this.cmdCloudCov2Select);
            this.fraCloudCover2.Controls.Add(this.lblCloudCov2Series);
            this.fraCloudCover2.Controls.Add(this.txtCloudCov2Series);
            this.fraCloudCover2.Location = new System.Drawing.Point(13, 142);
            this.fraCloudCover2.Margin = new System.Windows.Forms.Padding(4);
            this.fraCloudCover2.Name = "fraCloudCover2";
            this.fraCloudCover2.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.fraCloudCover2.Size = new System.Drawing.Size(807, 78);
            this.fraCloudCover2.TabIndex = 8;
            this.fraCloudCover2.TabStop = false;
            this.fraCloudCover2.Text = "Additional Series";
            // 
            // cmdCloudCov2Select
            // 
            this.cmdCloudCov2Select.Location = new System.Drawing.Point(323, 26);
            this.cmdCloudCov2Select.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCloudCov2Select.Name = "cmdCloudCov2Select";
            this.cmdCloudCov2Select.Size = new System.Drawing.Size(83, 28);
            this.cmdCloudCov2Select.TabIndex = 2;
            this.cmdCloudCov2Select.Text = "Select";
            this.cmdCloudCov2Select.UseVisualStyleBackColor = true;
            this.cmdCloudCov2Select.Click += new System.EventHandler(this.cmdCloudCov2Select_Click);
            // 
            // lblCloudCov2Series
            // 
            this.lblCloudCov2Series.Location = new System.Drawing.Point(9, 30);
            this.lblCloudCov2Series.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCloudCov2Series.Name = "lblCloudCov2Series";
            this.lblCloudCov2Series.Size = new System.Drawing.Size(220, 21);
            this.lblCloudCov2Series.TabIndex = 0;
            this.lblCloudCov2Series.Text = "Series =";
            this.lblCloudCov2Series.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCloudCov2Series
            // 
            this.txtCloudCov2Series.BackColor = System.Drawing.SystemColors.Window;
            this.txtCloudCov2Series.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCloudCov2Series.Location = new System.Drawing.Point(240, 27);
            this.txtCloudCov2Series.Margin = new System.Windows.Forms.Padding(4);
            this.txtCloudCov2Series.Name = "txtCloudCov2Series";
            this.txtCloudCov2Series.ReadOnly = true;
            this.txtCloudCov2Series.Size = new System.Drawing.Size(73, 23);
            this.txtCloudCov2Series.TabIndex = 1;
            this.txtCloudCov2Series.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip(this.txtCloudCov2Series, "Selected series");
            // 
            // fraCloudCover
            // 
            this.fraCloudCover.Controls.Add(this.chkCloudCovUser);
            this.fraCloudCover.Controls.Add(this.cmdCloudCovSelect);
            this.fraCloudCover.Controls.Add(this.cmdCloudCovPlot);
            this.fraCloudCover.Controls.Add(this.cmdCloudCovEdit);
            this.fraCloudCover.Controls.Add(this.lblCloudCovSeries);
            this.fraCloudCover.Controls.Add(this.txtCloudCovSeries);
            this.fraCloudCover.Location = new System.Drawing.Point(13, 18);
            this.fraCloudCover.Margin = new System.Windows.Forms.Padding(4);
            this.fraCloudCover.Name = "fraCloudCover";
            this.fraCloudCover.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.fraCloudCover.Size = new System.Drawing.Size(807, 106);
            this.fraCloudCover.TabIndex = 7;
            this.fraCloudCover.TabStop = false;
            this.fraCloudCover.Text = "Cloud Cover";
            // 
            // chkCloudCovUser
            // 
            this.chkCloudCovUser.AutoSize = true;
            this.chkCloudCovUser.Location = new System.Drawing.Point(29, 68);
            this.chkCloudCovUser.Margin = new System.Windows.Forms.Padding(4);
            this.chkCloudCovUser.Name = "chkCloudCovUser";
            this.chkCloudCovUser.Size = new System.Drawing.Size(440, 21);
            this.chkCloudCovUser.TabIndex = 4;
            this.chkCloudCovUser.Text = "Use User Cloud Cover Series";
            this.ToolTip1.SetToolTip(this.chkCloudCovUser, "Use a user supplied cloud cover series");
            this.chkCloudCovUser.UseVisualStyleBackColor = true;
            // 
            // cmdCloudCovSelect
            // 
            this.cmdCloudCovSelect.Location = new System.Drawing.Point(320, 28);
            this.cmdCloudCovSelect.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCloudCovSelect.Name = "cmdCloudCovSelect";
            this.cmdCloudCovSelect.Size = new System.Drawing.Size(83, 28);
            this.cmdCloudCovSelect.TabIndex = 2;
            this.cmdCloudCovSelect.Text = "Select";
            this.cmdCloudCovSelect.UseVisualStyleBackColor = true;
            this.cmdCloudCovSelect.Click += new System.EventHandler(this.cmdCloudCovSelect_Click);
            // 
            // cmdCloudCovPlot
            // 
            this.cmdCloudCovPlot.Location = new System.Drawing.Point(575, 63);
            this.cmdCloudCovPlot.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCloudCovPlot.Name = "cmdCloudCovPlot";
            this.cmdCloudCovPlot.Size = new System.Drawing.Size(147, 28);
            this.cmdCloudCovPlot.TabIndex = 3;
            this.cmdCloudCovPlot.Text = "Plot";
            this.ToolTip1.SetToolTip(this.cmdCloudCovPlot, "Plot the cloud cover series");
            this.cmdCloudCovPlot.UseVisualStyleBackColor = true;
            this.cmdCloudCovPlot.Click += new System.EventHandler(this.cmdCloudCovPlot_Click);
            // 
            // cmdCloudCovEdit
            // 
            this.cmdCloudCovEdit.Location = new System.Drawing.Point(575, 27);
            this.cmdCloudCovEdit.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCloudCovEdit.Name = "cmdCloudCovEdit";
            this.cmdCloudCovEdit.Size = new System.Drawing.Size(147, 28);
            this.cmdCloudCovEdit.TabIndex = 5;
            this.cmdCloudCovEdit.Text = "Edit";
            this.ToolTip1.SetToolTip(this.cmdCloudCovEdit, "Edit the cloud cover series");
            this.cmdCloudCovEdit.UseVisualStyleBackColor = true;
            this.cmdCloudCovEdit.Click += new System.EventHandler(this.cmdCloudCovEdit_Click);
            // 
            // lblCloudCovSeries
            // 
            this.lblCloudCovSeries.Location = new System.Drawing.Point(12, 31);
            this.lblCloudCovSeries.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCloudCovSeries.Name = "lblCloudCovSeries";
            this.lblCloudCovSeries.Size = new System.Drawing.Size(217, 25);
            this.lblCloudCovSeries.TabIndex = 0;
            this.lblCloudCovSeries.Text = "Cloud Cover Series =";
            this.lblCloudCovSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCloudCovSeries
            // 
            this.txtCloudCovSeries.BackColor = System.Drawing.SystemColors.Window;
            this.txtCloudCovSeries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCloudCovSeries.Location = new System.Drawing.Point(237, 31);
            this.txtCloudCovSeries.Margin = new System.Windows.Forms.Padding(4);
            this.txtCloudCovSeries.Name = "txtCloudCovSeries";
            this.txtCloudCovSeries.ReadOnly = true;
            this.txtCloudCovSeries.Size = new System.Drawing.Size(73, 23);
            this.txtCloudCovSeries.TabIndex = 1;
            this.txtCloudCovSeries.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip(this.txtCloudCovSeries, "Selected cloud cover series");
            // 
            // TabPageInflowTemperature
            // 
            this.TabPageInflowTemperature.Controls.Add(this.Frame8986);
            this.TabPageInflowTemperature.Controls.Add(this.fraInflowOptions);
            this.TabPageInflowTemperature.Controls.Add(this.fraInflowTempOptions);
            this.TabPageInflowTemperature.Controls.Add(this.fraInflowSeries);
            this.TabPageInflowTemperature.Location = new System.Drawing.Point(4, 25);
            this.TabPageInflowTemperature.Margin = new System.Windows.Forms.Padding(4);
            this.TabPageInflowTemperature.Name = "TabPageInflowTemperature";
            this.TabPageInflowTemperature.Size = new System.Drawing.Size(833, 472);
            this.TabPageInflowTemperature.TabIndex = 7;
            this.TabPageInflowTemperature.Text = "Inflow Temperature";
            this.TabPageInflowTemperature.UseVisualStyleBackColor = true;
            // 
            // Frame8986
            // 
            this.Frame8986.Controls.Add(this.cmdInflowLag);
            this.Frame8986.Controls.Add(this.lblinflow);
            this.Frame8986.Controls.Add(this.txtInflowLag);
            this.Frame8986.Location = new System.Drawing.Point(13, 190);
            this.Frame8986.Margin = new System.Windows.Forms.Padding(4);
            this.Frame8986.Name = "Frame8986";
            this.Frame8986.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.Frame8986.Size = new System.Drawing.Size(805, 74);
            this.Frame8986.TabIndex = 71;
            this.Frame8986.TabStop = false;
            this.Frame8986.Text = "Inflow Temperature Lag";
            // 
            // cmdInflowLag
            // 
            this.cmdInflowLag.Location = new System.Drawing.Point(319, 31);
            this.cmdInflowLag.Margin = new System.Windows.Forms.Padding(4);
            this.cmdInflowLag.Name = "cmdInflowLag";
            this.cmdInflowLag.Size = new System.Drawing.Size(100, 28);
            this.cmdInflowLag.TabIndex = 3;
            this.cmdInflowLag.Text = "Edit";
            this.cmdInflowLag.UseVisualStyleBackColor = true;
            this.cmdInflowLag.Click += new System.EventHandler(this.cmdInflowLag_Click);
            // 
            // lblinflow
            // 
            this.lblinflow.Location = new System.Drawing.Point(4, 34);
            this.lblinflow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblinflow.Name = "lblinflow";
            this.lblinflow.Size = new System.Drawing.Size(161, 21);
            this.lblinflow.TabIndex = 1;
            this.lblinflow.Text = "Inflow Temperature Lag";
            this.lblinflow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInflowLag
            // 
            this.txtInflowLag.BackColor = System.Drawing.SystemColors.Control;
            this.txtInflowLag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInflowLag.Location = new System.Drawing.Point(177, 32);
            this.txtInflowLag.Margin = new System.Windows.Forms.Padding(4);
            this.txtInflowLag.Name = "txtInflowLag";
            this.txtInflowLag.ReadOnly = true;
            this.txtInflowLag.Size = new System.Drawing.Size(95, 23);
            this.txtInflowLag.TabIndex = 2;
            this.txtInflowLag.Text = "0";
            this.txtInflowLag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip(this.txtInflowLag, "Lag for inflow temperature using option 28796065");
            // 
            // fraInflowOptions
            // 
            this.fraInflowOptions.Controls.Add(this.chkInflowOption);
            this.fraInflowOptions.Location = new System.Drawing.Point(13, 274);
            this.fraInflowOptions.Margin = new System.Windows.Forms.Padding(4);
            this.fraInflowOptions.Name = "fraInflowOptions";
            this.fraInflowOptions.Padding = new System.Windows.Forms.Padding(4);
            this.fraInflowOptions.Size = new System.Drawing.Size(805, 62);
            this.fraInflowOptions.TabIndex = 70;
            this.fraInflowOptions.TabStop = false;
            this.fraInflowOptions.Text = "Options";
            // 
            // chkInflowOption
            // 
            this.chkInflowOption.AutoSize = true;
            this.chkInflowOption.Location = new System.Drawing.Point(177, 23);
            this.chkInflowOption.Margin = new System.Windows.Forms.Padding(4);
            this.chkInflowOption.Name = "chkInflowOption";
            this.chkInflowOption.Size = new System.Drawing.Size(381, 21);
            this.chkInflowOption.TabIndex = 0;
            this.chkInflowOption.Text = "Apply Inflow Temperature Option";
            this.chkInflowOption.UseVisualStyleBackColor = true;
            // 
            // fraInflowTempOptions
            // 
            this.fraInflowTempOptions.Controls.Add(this.cmdInflowTempOptions);
            this.fraInflowTempOptions.Controls.Add(this.cboInflowTemp);
            this.fraInflowTempOptions.Location = new System.Drawing.Point(13, 18);
            this.fraInflowTempOptions.Margin = new System.Windows.Forms.Padding(4);
            this.fraInflowTempOptions.Name = "fraInflowTempOptions";
            this.fraInflowTempOptions.Padding = new System.Windows.Forms.Padding(27, 12, 27, 12);
            this.fraInflowTempOptions.Size = new System.Drawing.Size(805, 69);
            this.fraInflowTempOptions.TabIndex = 68;
            this.fraInflowTempOptions.TabStop = false;
            this.fraInflowTempOptions.Text = "Inflow Temperature and River, Ocean and Marsh Lag Values";
            // 
            // cmdInflowTempOptions
            // 
            this.cmdInflowTempOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdInflowTempOptions.Location = new System.Drawing.Point(541, 25);
            this.cmdInflowTempOptions.Margin = new System.Windows.Forms.Padding(4);
            this.cmdInflowTempOptions.Name = "cmdInflowTempOptions";
            this.cmdInflowTempOptions.Size = new System.Drawing.Size(111, 30);
            this.cmdInflowTempOptions.TabIndex = 31;
            this.cmdInflowTempOptions.Text = "Options";
            this.ToolTip1.SetToolTip(this.cmdInflowTempOptions, "Inflow temperature options");
            this.cmdInflowTempOptions.UseVisualStyleBackColor = true;
            this.cmdInflowTempOptions.Click += new System.EventHandler(this.cmdInflowTempOptions_Click);
            // 
            // cboInflowTemp
            // 
            this.cboInflowTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInflowTemp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInflowTemp.FormattingEnabled = true;
            this.cboInflowTemp.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3",
            "Option 4",
            "Option 5"});
            this.cboInflowTemp.Location = new System.Drawing.Point(145, 26);
            this.cboInflowTemp.Margin = new System.Windows.Forms.Padding(4);
            this.cboInflowTemp.Name = "cboInflowTemp";
            this.cboInflowTemp.Size = new System.Drawing.Size(387, 24);
            this.cboInflowTemp.TabIndex = 0;
            this.cboInflowTemp.SelectedIndexChanged += new System.EventHandler(this.cboInflowTemp_SelectedIndexChanged);
            // 
            // fraInflowSeries
            // 
            this.fraInflowSeries.Controls.Add(this.lblInflowSeries);
            this.fraInflowSeries.Controls.Add(this.cmdInflowSelect);
            this.fraInflowSeries.Controls.Add(this.txtInflowSeries);
            this.fraInflowSeries.Controls.Add(this.cmdInflowPlot);
            this.fraInflowSeries.Location = new System.Drawing.Point(13, 100);
            this.fraInflowSeries.Margin = new System.Windows.Forms.Padding(4);
            this.fraInflowSeries.Name = "fraInflowSeries";
            this.fraInflowSeries.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.fraInflowSeries.Size = new System.Drawing.Size(805, 74);
            this.fraInflowSeries.TabIndex = 69;
            this.fraInflowSeries.TabStop = false;
            this.fraInflowSeries.Text = "Inflow Temperature Series";
            // 
            // lblInflowSeries
            // 
            this.lblInflowSeries.Location = new System.Drawing.Point(4, 28);
            this.lblInflowSeries.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInflowSeries.Name = "lblInflowSeries";
            this.lblInflowSeries.Size = new System.Drawing.Size(161, 22);
            this.lblInflowSeries.TabIndex = 0;
            this.lblInflowSeries.Text = "Series =";
            this.lblInflowSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdInflowSelect
            // 
            this.cmdInflowSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdInflowSelect.Location = new System.Drawing.Point(319, 26);
            this.cmdInflowSelect.Margin = new System.Windows.Forms.Padding(4);
            this.cmdInflowSelect.Name = "cmdInflowSelect";
            this.cmdInflowSelect.Size = new System.Drawing.Size(100, 28);
            this.cmdInflowSelect.TabIndex = 2;
            this.cmdInflowSelect.Text = "Select";
            this.cmdInflowSelect.UseVisualStyleBackColor = true;
            this.cmdInflowSelect.Click += new System.EventHandler(this.cmdInflowSelect_Click);
            // 
            // txtInflowSeries
            // 
            this.txtInflowSeries.BackColor = System.Drawing.SystemColors.Control;
            this.txtInflowSeries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInflowSeries.Location = new System.Drawing.Point(173, 27);
            this.txtInflowSeries.Margin = new System.Windows.Forms.Padding(4);
            this.txtInflowSeries.Name = "txtInflowSeries";
            this.txtInflowSeries.ReadOnly = true;
            this.txtInflowSeries.Size = new System.Drawing.Size(95, 23);
            this.txtInflowSeries.TabIndex = 1;
            this.txtInflowSeries.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTip1.SetToolTip(this.txtInflowSeries, "Selected inflow temperature series");
            // 
            // cmdInflowPlot
            // 
            this.cmdInflowPlot.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdInflowPlot.Location = new System.Drawing.Point(481, 26);
            this.cmdInflowPlot.Margin = new System.Windows.Forms.Padding(4);
            this.cmdInflowPlot.Name = "cmdInflowPlot";
            this.cmdInflowPlot.Size = new System.Drawing.Size(147, 28);
            this.cmdInflowPlot.TabIndex = 3;
            this.cmdInflowPlot.Text = "Plot";
            this.ToolTip1.SetToolTip(this.cmdInflowPlot, "Plot the inflow temperature series");
            this.cmdInflowPlot.UseVisualStyleBackColor = true;
            this.cmdInflowPlot.Click += new System.EventHandler(this.cmdInflowPlot_Click);
            // 
            // FlowLayout2
            // 
            this.FlowLayout2.Controls.Add(this.FlowLayout1);
            this.FlowLayout2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FlowLayout2.Location = new System.Drawing.Point(0, 459);
            this.FlowLayout2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FlowLayout2.Name = "FlowLayout2";
            this.FlowLayout2.Size = new System.Drawing.Size(841, 42);
            this.FlowLayout2.TabIndex = 33;
            // 
            // FlowLayout1
            // 
            this.FlowLayout1.Controls.Add(this.ButtonCancel);
            this.FlowLayout1.Controls.Add(this.ButtonOk);
            this.FlowLayout1.Dock = System.Windows.Forms.DockStyle.Right;
            this.FlowLayout1.Location = new System.Drawing.Point(501, 0);
            this.FlowLayout1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FlowLayout1.Name = "FlowLayout1";
            this.FlowLayout1.Size = new System.Drawing.Size(340, 42);
            this.FlowLayout1.TabIndex = 33;
            this.FlowLayout1.Paint += new System.Windows.Forms.PaintEventHandler(this.FlowLayout1_Paint);
            // 
            // frmTemperature
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 501);
            this.Controls.Add(this.FlowLayout2);
            this.Controls.Add(this.TabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("frmTemperature.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemperature";
            this.Tag = "4";
            this.Text = "Water/Bed Temperature";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmBackdrop_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmBackdrop_HelpRequested);
            this.TabControl1.ResumeLayout(false);
            this.TabPageWaterTemp.ResumeLayout(false);
            this.Frame8971.ResumeLayout(false);
            this.Frame8971.PerformLayout();
            this.TabPageHeatingModel.ResumeLayout(false);
            this.MySideFrame.ResumeLayout(false);
            this.MySideFrame.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.Frame2953.ResumeLayout(false);
            this.Frame2953.PerformLayout();
            this.Frame8953.ResumeLayout(false);
            this.TabPageParameters.ResumeLayout(false);
            this.frame1.ResumeLayout(false);
            this.frame1.PerformLayout();
            this.TabPageAirTemp.ResumeLayout(false);
            this.Frame8981.ResumeLayout(false);
            this.Frame8981.PerformLayout();
            this.fraAirTemp.ResumeLayout(false);
            this.fraAirTemp.PerformLayout();
            this.TabPageCloudCov.ResumeLayout(false);
            this.fraCloudCover2.ResumeLayout(false);
            this.fraCloudCover2.PerformLayout();
            this.fraCloudCover.ResumeLayout(false);
            this.fraCloudCover.PerformLayout();
            this.TabPageInflowTemperature.ResumeLayout(false);
            this.Frame8986.ResumeLayout(false);
            this.Frame8986.PerformLayout();
            this.fraInflowOptions.ResumeLayout(false);
            this.fraInflowOptions.PerformLayout();
            this.fraInflowTempOptions.ResumeLayout(false);
            this.fraInflowSeries.ResumeLayout(false);
            this.fraInflowSeries.PerformLayout();
            this.FlowLayout2.ResumeLayout(false);
            this.FlowLayout1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.Button ButtonCancel;
        internal System.Windows.Forms.Button ButtonOk;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPageWaterTemp;
        internal System.Windows.Forms.GroupBox Frame8971;
        internal System.Windows.Forms.Label lblWTChangeOption;
        internal System.Windows.Forms.TextBox txtWTWindLag;
        internal System.Windows.Forms.TextBox txtWTRHLag;
        internal System.Windows.Forms.TextBox txtWTAirTempLag;
        internal System.Windows.Forms.ComboBox cboWTChangeOption;
        internal System.Windows.Forms.Label lblWTWindLag;
        internal System.Windows.Forms.Label lblWTRHLag;
        internal System.Windows.Forms.Label lblWTAirTempLag;
        internal System.Windows.Forms.Label lblWTLag;
        internal System.Windows.Forms.TabPage TabPageHeatingModel;
        internal System.Windows.Forms.GroupBox MySideFrame;
        internal System.Windows.Forms.GroupBox GroupBox4;
        private System.Windows.Forms.TextBox txtWindFnA;
        private System.Windows.Forms.TextBox txtWindFnC;
        private System.Windows.Forms.TextBox txtWindFnB;
        private System.Windows.Forms.Label lblWindFnC;
        private System.Windows.Forms.TextBox txtWindFnRef;
        private System.Windows.Forms.Label lblWindFnB;
        private System.Windows.Forms.Label lblWindFnA;
        private System.Windows.Forms.Label Label9948;
        internal System.Windows.Forms.CheckBox chkUseRefWindFn;
        private System.Windows.Forms.Label lblCoeffWind;
        private System.Windows.Forms.Label Label422;
        private System.Windows.Forms.Label Label9949;
        private System.Windows.Forms.Label Label1019;
        private System.Windows.Forms.Label Label8970;
        private System.Windows.Forms.TextBox txtC1SH4;
        private System.Windows.Forms.Label Label8951;
        private System.Windows.Forms.TextBox txtC2SH4;
        private System.Windows.Forms.TextBox txtC1SH1;
        private System.Windows.Forms.TextBox txtCoeffHeatLocal;
        private System.Windows.Forms.Label Label8979;
        internal System.Windows.Forms.GroupBox Frame2953;
        internal System.Windows.Forms.ComboBox cboHLChangeOption;
        internal System.Windows.Forms.CheckBox chkUseRefHeatFn;
        internal System.Windows.Forms.CheckBox chkUseRefRelHum;
        private System.Windows.Forms.TextBox txtRelHumRelation;
        private System.Windows.Forms.Label lblRelHumRelation;
        private System.Windows.Forms.TextBox txtAirTempRelation;
        private System.Windows.Forms.Label lblAirTempRelation;
        internal System.Windows.Forms.Button txtHtChCoeff2;
        internal System.Windows.Forms.CheckBox chkCloudCovFlag;
        internal System.Windows.Forms.GroupBox Frame8953;
        internal System.Windows.Forms.Button cmdSelectEq2;
        internal System.Windows.Forms.ComboBox cboHeatModel2;
        private System.Windows.Forms.Label Label2978;
        internal System.Windows.Forms.TabPage TabPageParameters;
        internal System.Windows.Forms.GroupBox frame1;
        private System.Windows.Forms.Label lblAtmPresUnits;
        private System.Windows.Forms.Label lblAtmPre;
        internal System.Windows.Forms.CheckBox chkUseJulianDates;
        private System.Windows.Forms.Label lblLatUnits;
        private System.Windows.Forms.Label lblModelLatitude;
        private System.Windows.Forms.TextBox txtAtmPresPa;
        private System.Windows.Forms.TextBox txtLatDegrees;
        internal System.Windows.Forms.TabPage TabPageAirTemp;
        internal System.Windows.Forms.GroupBox Frame8981;
        internal System.Windows.Forms.TextBox txtIceAccumMod;
        internal System.Windows.Forms.TextBox txtChangeSide;
        private System.Windows.Forms.Label lblIceAccumMod;
        private System.Windows.Forms.Label Label1000;
        internal System.Windows.Forms.CheckBox ChangeSideChekBox;
        internal System.Windows.Forms.Button cmdADEq;
        internal System.Windows.Forms.Button cmdMinAT;
        internal System.Windows.Forms.GroupBox fraAirTemp;
        internal System.Windows.Forms.Button cmdAirTempView;
        internal System.Windows.Forms.Button cmdAirTempPlot;
        internal System.Windows.Forms.CheckBox chkAirTempSeries;
        private System.Windows.Forms.Label lblAirTempSeries;
        internal System.Windows.Forms.Button cmdAirTempSelect;
        internal System.Windows.Forms.TextBox txtAirTempSeries;
        internal System.Windows.Forms.TabPage TabPageCloudCov;
        internal System.Windows.Forms.GroupBox fraCloudCover2;
        internal System.Windows.Forms.Button cmdCloudCov2Select;
        private System.Windows.Forms.Label lblCloudCov2Series;
        internal System.Windows.Forms.TextBox txtCloudCov2Series;
        internal System.Windows.Forms.GroupBox fraCloudCover;
        internal System.Windows.Forms.CheckBox chkCloudCovUser;
        internal System.Windows.Forms.Button cmdCloudCovSelect;
        internal System.Windows.Forms.Button cmdCloudCovPlot;
        internal System.Windows.Forms.Button cmdCloudCovEdit;
        private System.Windows.Forms.Label lblCloudCovSeries;
        internal System.Windows.Forms.TextBox txtCloudCovSeries;
        internal System.Windows.Forms.TabPage TabPageInflowTemperature;
        private System.Windows.Forms.GroupBox Frame8986;
        internal System.Windows.Forms.Button cmdInflowLag;
        private System.Windows.Forms.Label lblinflow;
        private System.Windows.Forms.TextBox txtInflowLag;
        internal System.Windows.Forms.GroupBox fraInflowOptions;
        internal System.Windows.Forms.CheckBox chkInflowOption;
        private System.Windows.Forms.GroupBox fraInflowTempOptions;
        internal System.Windows.Forms.Button cmdInflowTempOptions;
        internal System.Windows.Forms.ComboBox cboInflowTemp;
        internal System.Windows.Forms.GroupBox fraInflowSeries;
        private System.Windows.Forms.Label lblInflowSeries;
        internal System.Windows.Forms.Button cmdInflowSelect;
        internal System.Windows.Forms.TextBox txtInflowSeries;
        internal System.Windows.Forms.Button cmdInflowPlot;
        internal System.Windows.Forms.Panel FlowLayout2;
        internal System.Windows.Forms.Panel FlowLayout1;
        private System.Windows.Forms.ToolTip ToolTip1;
    }
}
