using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EVRALIX.EE
{
    public partial class frmHabitat
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDSSFile = new System.Windows.Forms.TabPage();
            this.txtHabitatDSSFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkSAL3 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkSTMP3 = new System.Windows.Forms.CheckBox();
            this.cboSal3Col = new System.Windows.Forms.ComboBox();
            this.chkSalinityB2 = new System.Windows.Forms.CheckBox();
            this.cboWQC1Col = new System.Windows.Forms.ComboBox();
            this.chkWQC1 = new System.Windows.Forms.CheckBox();
            this.cboSTMP3Col = new System.Windows.Forms.ComboBox();
            this.chkWQC2 = new System.Windows.Forms.CheckBox();
            this.cboWQC2Col = new System.Windows.Forms.ComboBox();
            this.txtTempMacDrybulb = new System.Windows.Forms.TextBox();
            this.cboParam5Col = new System.Windows.Forms.ComboBox();
            this.txtDepthB2_A = new System.Windows.Forms.TextBox();
            this.txtSalinMac3Sup = new System.Windows.Forms.TextBox();
            this.txtParam3Lag = new System.Windows.Forms.TextBox();
            this.txtTempFM2B1 = new System.Windows.Forms.TextBox();
            this.txtTempMacSup = new System.Windows.Forms.TextBox();
            this.txtTempMacDry = new System.Windows.Forms.TextBox();
            this.txtTempFM1B2 = new System.Windows.Forms.TextBox();
            this.txtWQC_3 = new System.Windows.Forms.TextBox();
            this.txtTempWE2MidS = new System.Windows.Forms.TextBox();
            this.txtTempMacWetbulb = new System.Windows.Forms.TextBox();
            this.txtWatTempB2TopM = new System.Windows.Forms.TextBox();
            this.txtTempWE2TopS = new System.Windows.Forms.TextBox();
            this.txtWQC_2 = new System.Windows.Forms.TextBox();
            this.txtWQC_1 = new System.Windows.Forms.TextBox();
            this.grpLocationType = new System.Windows.Forms.GroupBox();
            this.cboLocaType1 = new System.Windows.Forms.ComboBox();
            this.cboSWMsgTab1 = new System.Windows.Forms.ComboBox();
            this.txtObservations = new System.Windows.Forms.TextBox();
            this.lblSwmmFile = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.lblObservations = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.btnDefineReach = new System.Windows.Forms.Button();
            this.txtDSSFilePath = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.btnEditNA = new System.Windows.Forms.Button();
            this.btnDefineData = new System.Windows.Forms.Button();
            this.txtNoiseAbatementParameters = new System.Windows.Forms.TextBox();
            this.txtDSSRemark = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtHeadPhonePercent = new System.Windows.Forms.TextBox();
            this.txtDescr = new System.Windows.Forms.TextBox();
            this.chkNoiseAbatement = new System.Windows.Forms.CheckBox();
            this.txtPctAffect = new System.Windows.Forms.TextBox();
            this.txtPctHeadPhone = new System.Windows.Forms.TextBox();
            this.lblPctAffect = new System.Windows.Forms.Label();
            this.lblDescr = new System.Windows.Forms.Label();
            this.btnEnterNA = new System.Windows.Forms.Button();
            this.lblDSSRemark = new System.Windows.Forms.Label();
            this.txtDSSPathname = new System.Windows.Forms.TextBox();
            this.lblDSSPathname = new System.Windows.Forms.Label();
            this.btnDSSPathname = new System.Windows.Forms.Button();
            this.btnDSSRemark = new System.Windows.Forms.Button();
            this.btnBrowseDSSFile = new System.Windows.Forms.Button();
            this.tabCsv = new System.Windows.Forms.TabPage();
            this.txtHabitatCsvFile = new System.Windows.Forms.TextBox();
            this.lblHabitatCsvFile = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblRear = new System.Windows.Forms.Label();
            this.lblMRSP = new System.Windows.Forms.Label();
            this.lblMRAD = new System.Windows.Forms.Label();
            this.lblCSum = new System.Windows.Forms.Label();
            this.cboCsvCol1 = new System.Windows.Forms.ComboBox();
            this.chkCsv5 = new System.Windows.Forms.CheckBox();
            this.cboCsvCol2 = new System.Windows.Forms.ComboBox();
            this.chkCsv4 = new System.Windows.Forms.CheckBox();
            this.cboCsvCol3 = new System.Windows.Forms.ComboBox();
            this.chkCsv3 = new System.Windows.Forms.CheckBox();
            this.cboCsvCol4 = new System.Windows.Forms.ComboBox();
            this.chkCsv2 = new System.Windows.Forms.CheckBox();
            this.cboCsvCol5 = new System.Windows.Forms.ComboBox();
            this.chkCsv1 = new System.Windows.Forms.CheckBox();
            this.txtCsvName1 = new System.Windows.Forms.TextBox();
            this.txtCsvFactor5 = new System.Windows.Forms.TextBox();
            this.txtCsvName2 = new System.Windows.Forms.TextBox();
            this.txtCsvFactor4 = new System.Windows.Forms.TextBox();
            this.txtCsvName3 = new System.Windows.Forms.TextBox();
            this.txtCsvFactor3 = new System.Windows.Forms.TextBox();
            this.txtCsvName4 = new System.Windows.Forms.TextBox();
            this.txtCsvFactor2 = new System.Windows.Forms.TextBox();
            this.txtCsvName5 = new System.Windows.Forms.TextBox();
            this.txtCsvFactor1 = new System.Windows.Forms.TextBox();
            this.grResources = new System.Windows.Forms.GroupBox();
            this.txtMRAD = new System.Windows.Forms.TextBox();
            this.txtMRJU = new System.Windows.Forms.TextBox();
            this.label110 = new System.Windows.Forms.Label();
            this.lblMRJU = new System.Windows.Forms.Label();
            this.btnCSum = new System.Windows.Forms.Button();
            this.btnMRSP = new System.Windows.Forms.Button();
            this.btnRear = new System.Windows.Forms.Button();
            this.grpCsvLocation = new System.Windows.Forms.GroupBox();
            this.txtCsvPath = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnOpenCsvPath = new System.Windows.Forms.Button();
            this.btnFillIn = new System.Windows.Forms.Button();
            this.btnLocAction4 = new System.Windows.Forms.Button();
            this.btnLocAction3 = new System.Windows.Forms.Button();
            this.btnLocAction2 = new System.Windows.Forms.Button();
            this.cboLocaType2 = new System.Windows.Forms.ComboBox();
            this.lblLocValue = new System.Windows.Forms.Label();
            this.lblLocType2 = new System.Windows.Forms.Label();
            this.btnLocAction5 = new System.Windows.Forms.Button();
            this.btnLocAction1 = new System.Windows.Forms.Button();
            this.txtLocValue = new System.Windows.Forms.TextBox();
            this.txtRemarkFile = new System.Windows.Forms.TextBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.btnCsvPathname = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtHeadPhonePercent2 = new System.Windows.Forms.TextBox();
            this.txtDescr2 = new System.Windows.Forms.TextBox();
            this.txtPctAffect2 = new System.Windows.Forms.TextBox();
            this.txtPctHeadPhone2 = new System.Windows.Forms.TextBox();
            this.lblPctAffect2 = new System.Windows.Forms.Label();
            this.lblDescr2 = new System.Windows.Forms.Label();
            this.btnEnterNA2 = new System.Windows.Forms.Button();
            this.label135 = new System.Windows.Forms.Label();
            this.lblRemark = new System.Windows.Forms.Label();
            this.txtCsvPathname = new System.Windows.Forms.TextBox();
            this.lblCsvPathname = new System.Windows.Forms.Label();
            this.btnOpenRemarkFile = new System.Windows.Forms.Button();
            this.btnOpenRemark = new System.Windows.Forms.Button();
            this.btnBrowseCsvFile = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTimeRemaining = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabDSSFile.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grpLocationType.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabCsv.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grResources.SuspendLayout();
            this.grpCsvLocation.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(603, 456);
            this.okButton.Name = "BRvRsbN9WLXgMc9JxXlW";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 52;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(684, 456);
            this.cancelButton.Name = "LaYfpTsQJmJ50JgRCpAU";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 53;
            this.cancelButton.Text = "Cancel ";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(7, 3);
            this.panel1.Name = "xM15DL3oFUIQo1KjfSjM";
            this.panel1.Size = new System.Drawing.Size(756, 447);
            this.panel1.TabIndex = 51;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDSSFile);
            this.tabControl1.Controls.Add(this.tabCsv);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "wqBNOWZRwNWSh3rrWNI8";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(756, 447);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabDSSFile
            // 
            this.tabDSSFile.Controls.Add(this.txtHabitatDSSFile);
            this.tabDSSFile.Controls.Add(this.label1);
            this.tabDSSFile.Controls.Add(this.panel3);
            this.tabDSSFile.Controls.Add(this.grpLocationType);
            this.tabDSSFile.Controls.Add(this.txtDSSRemark);
            this.tabDSSFile.Controls.Add(this.groupBox3);
            this.tabDSSFile.Controls.Add(this.lblDSSRemark);
            this.tabDSSFile.Controls.Add(this.txtDSSPathname);
            this.tabDSSFile.Controls.Add(this.lblDSSPathname);
            this.tabDSSFile.Controls.Add(this.btnDSSPathname);
            this.tabDSSFile.Controls.Add(this.btnDSSRemark);
            this.tabDSSFile.Controls.Add(this.btnBrowseDSSFile);
            this.tabDSSFile.Location = new System.Drawing.Point(4, 22);
            this.tabDSSFile.Name = "sZa1HEZ1oMH2pgBpQYfO";
            this.tabDSSFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabDSSFile.Size = new System.Drawing.Size(748, 421);
            this.tabDSSFile.TabIndex = 0;
            this.tabDSSFile.Text = "Habitat Modeling - DSS File Input";
            this.toolTip.SetToolTip(this.tabDSSFile, "Habitat modelling based on output files from an HEC-5Q WQ analysis ");
            this.tabDSSFile.UseVisualStyleBackColor = true;
            // 
            // txtHabitatDSSFile
            // 
            this.txtHabitatDSSFile.Location = new System.Drawing.Point(93, 10);
            this.txtHabitatDSSFile.Name = "FUb1eYFVJ8CQ0mQ6U8NO";
            this.txtHabitatDSSFile.Size = new System.Drawing.Size(551, 20);
            this.txtHabitatDSSFile.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "i4P16HKMBqFPkaUfX83P";
            this.label1.Size = new System.Drawing.Size(87, 20);
            this.label1.TabIndex = 47;
            this.label1.Text = "DSS file";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label21);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.chkSAL3);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.chkSTMP3);
            this.panel3.Controls.Add(this.cboSal3Col);
            this.panel3.Controls.Add(this.chkSalinityB2);
            this.panel3.Controls.Add(this.cboWQC1Col);
            this.panel3.Controls.Add(this.chkWQC1);
            this.panel3.Controls.Add(this.cboSTMP3Col);
            this.panel3.Controls.Add(this.chkWQC2);
            this.panel3.Controls.Add(this.cboWQC2Col);
            this.panel3.Controls.Add(this.txtTempMacDrybulb);
            this.panel3.Controls.Add(this.cboParam5Col);
            this.panel3.Controls.Add(this.txtDepthB2_A);
            this.panel3.Controls.Add(this.txtSalinMac3Sup);
            this.panel3.Controls.Add(this.txtParam3Lag);
            this.panel3.Controls.Add(this.txtTempFM2B1);
            this.panel3.Controls.Add(this.txtTempMacSup);
            this.panel3.Controls.Add(this.txtTempMacDry);
            this.panel3.Controls.Add(this.txtTempFM1B2);
            this.panel3.Controls.Add(this.txtWQC_3);
            this.panel3.Controls.Add(this.txtTempWE2MidS);
            this.panel3.Controls.Add(this.txtTempMacWetbulb);
            this.panel3.Controls.Add(this.txtWatTempB2TopM);
            this.panel3.Controls.Add(this.txtTempWE2TopS);
            this.panel3.Controls.Add(this.txtWQC_2);
            this.panel3.Controls.Add(this.txtWQC_1);
            this.panel3.Location = new System.Drawing.Point(6, 68);
            this.panel3.Name = "H0H1zgNKpSMhf41ciX4B";
            this.panel3.Size = new System.Drawing.Size(410, 170);
            this.panel3.TabIndex = 46;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(368, 5);
            this.label21.Name = "vgx1pePLHj0lLJEZ1M4D";
            this.label21.Size = new System.Drawing.Size(36, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 5);
            this.label20.Name = "VpF1a1RNjqwFbhj9SNhq";
            this.label20.Size = new System.Drawing.Size(55, 13);
            this.label20.TabIndex = 4;
            this.label20.Text = "Phys. Par";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(192, 5);
            this.label10.Name = "ggt1YdWloEsw3GSsq6mG";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(258, 5);
            this.label3.Name = "NTI1yK9ZsUfSbmXQrMaA";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "";
            // 
            // chkSAL3
            // 
            this.chkSAL3.AutoSize = true;
            this.chkSAL3.Location = new System.Drawing.Point(371, 144);
            this.chkSAL3.Name = "VPc1Q9nB5YpfFg0N840r";
            this.chkSAL3.Size = new System.Drawing.Size(15, 14);
            this.chkSAL3.TabIndex = 34;
            this.chkSAL3.Tag = "SAL3";
            this.toolTip.SetToolTip(this.chkSAL3, "Check to use Salinity during habitat modelling.");
            this.chkSAL3.UseVisualStyleBackColor = true;
            this.chkSAL3.Visible = false;
            this.chkSAL3.CheckedChanged += new System.EventHandler(this.chkParameter_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(325, 5);
            this.label4.Name = "Gd71qyZgvhpxQmj7xGgf";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Sum";
            // 
            // chkSTMP3
            // 
            this.chkSTMP3.AutoSize = true;
            this.chkSTMP3.Location = new System.Drawing.Point(371, 116);
            this.chkSTMP3.Name = "HTx1hFTk6CUSFrQqEa16";
            this.chkSTMP3.Size = new System.Drawing.Size(15, 14);
            this.chkSTMP3.TabIndex = 29;
            this.chkSTMP3.Tag = "STMP";
            this.toolTip.SetToolTip(this.chkSTMP3, "Check to use Water Temperature during habitat modelling.");
            this.chkSTMP3.UseVisualStyleBackColor = true;
            this.chkSTMP3.Visible = false;
            this.chkSTMP3.CheckedChanged += new System.EventHandler(this.chkParameter_CheckedChanged);
            // 
            // cboSal3Col
            // 
            this.cboSal3Col.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSal3Col.FormattingEnabled = true;
            this.cboSal3Col.Location = new System.Drawing.Point(7, 34);
            this.cboSal3Col.Name = "qiZevXQdhGVywMtR6SnW";
            this.cboSal3Col.Size = new System.Drawing.Size(170, 21);
            this.cboSal3Col.TabIndex = 9;
            this.cboSal3Col.SelectedIndexChanged += new System.EventHandler(this.cboSal3Col_SelectedIndexChanged);
            // 
            // chkSalinityB2
            // 
            this.chkSalinityB2.AutoSize = true;
            this.chkSalinityB2.Location = new System.Drawing.Point(371, 89);
            this.chkSalinityB2.Name = "RpA1VK34XAlufpG0rcnZ";
            this.chkSalinityB2.Size = new System.Drawing.Size(15, 14);
            this.chkSalinityB2.TabIndex = 23;
            this.chkSalinityB2.Tag = "SAL";
            this.toolTip.SetToolTip(this.chkSalinityB2, "Check to use Salinity during habitat modelling.");
            this.chkSalinityB2.UseVisualStyleBackColor = true;
            this.chkSalinityB2.Visible = false;
            this.chkSalinityB2.CheckedChanged += new System.EventHandler(this.chkParameter_CheckedChanged);
            // 
            // cboWQC1Col
            // 
            this.cboWQC1Col.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWQC1Col.Enabled = false;
            this.cboWQC1Col.FormattingEnabled = true;
            this.cboWQC1Col.Location = new System.Drawing.Point(7, 60);
            this.cboWQC1Col.Name = "VRh1JhLKG8BhSi1ioXTW";
            this.cboWQC1Col.Size = new System.Drawing.Size(170, 21);
            this.cboWQC1Col.TabIndex = 14;
            this.cboWQC1Col.SelectedIndexChanged += new System.EventHandler(this.cboWQC1Col_SelectedIndexChanged);
            // 
            // chkWQC1
            // 
            this.chkWQC1.AutoSize = true;
            this.chkWQC1.Location = new System.Drawing.Point(371, 63);
            this.chkWQC1.Name = "Uw1z50nDhcqIBOMCmO9T";
            this.chkWQC1.Size = new System.Drawing.Size(15, 14);
            this.chkWQC1.TabIndex = 18;
            this.chkWQC1.Tag = "WQC1";
            this.toolTip.SetToolTip(this.chkWQC1, "Check to use WQ Constituent 1 during habitat modelling.");
            this.chkWQC1.UseVisualStyleBackColor = true;
            this.chkWQC1.Visible = false;
            this.chkWQC1.CheckedChanged += new System.EventHandler(this.chkParameter_CheckedChanged);
            // 
            // cboSTMP3Col
            // 
            this.cboSTMP3Col.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSTMP3Col.Enabled = false;
            this.cboSTMP3Col.FormattingEnabled = true;
            this.cboSTMP3Col.Location = new System.Drawing.Point(7, 86);
            this.cboSTMP3Col.Name = "h6Q1UqkMugl02JHRMWOh";
            this.cboSTMP3Col.Size = new System.Drawing.Size(170, 21);
            this.cboSTMP3Col.TabIndex = 19;
            this.cboSTMP3Col.SelectedIndexChanged += new System.EventHandler(this.cboSTMP3Col_SelectedIndexChanged);
            // 
            // chkWQC2
            // 
            this.chkWQC2.AutoSize = true;
            this.chkWQC2.Location = new System.Drawing.Point(371, 37);
            this.chkWQC2.Name = "f7V17wN5o5VvxC5QaIZL";
            this.chkWQC2.Size = new System.Drawing.Size(15, 14);
            this.chkWQC2.TabIndex = 13;
            this.chkWQC2.Tag = "WQC2";
            this.toolTip.SetToolTip(this.chkWQC2, "Check to use WQ Constituent 2 during habitat modelling.");
            this.chkWQC2.UseVisualStyleBackColor = true;
            this.chkWQC2.Visible = false;
            this.chkWQC2.CheckedChanged += new System.EventHandler(this.chkParameter_CheckedChanged);
            // 
            // cboWQC2Col
            // 
            this.cboWQC2Col.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWQC2Col.Enabled = false;
            this.cboWQC2Col.FormattingEnabled = true;
            this.cboWQC2Col.Location = new System.Drawing.Point(7, 113);
            this.cboWQC2Col.Name = "gQ71YGPYcHhAgWvp4sEe";
            this.cboWQC2Col.Size = new System.Drawing.Size(170, 21);
            this.cboWQC2Col.TabIndex = 25;
            this.cboWQC2Col.SelectedIndexChanged += new System.EventHandler(this.cboWQC2Col_SelectedIndexChanged);
            // 
            // txtTempMacDrybulb
            // 
            this.txtTempMacDrybulb.Location = new System.Drawing.Point(327, 141);
            this.txtTempMacDrybulb.Name = "U3D1YFQDKwVsuMWE9xpA";
            this.txtTempMacDrybulb.Size = new System.Drawing.Size(30, 20);
            this.txtTempMacDrybulb.TabIndex = 33;
            this.txtTempMacDrybulb.Text = "1.75";
            this.toolTip.SetToolTip(this.txtTempMacDrybulb, "For Macroinvertebrate habitat, if 2nd WQ index team set to fish and terit==1, met" +
        "ric uses dry bulb data from gage");
            this.txtTempMacDrybulb.Visible = false;
            // 
            // cboParam5Col
            // 
            this.cboParam5Col.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParam5Col.Enabled = false;
            this.cboParam5Col.FormattingEnabled = true;
            this.cboParam5Col.Location = new System.Drawing.Point(7, 141);
            this.cboParam5Col.Name = "cboParam5Col";
            this.cboParam5Col.Size = new System.Drawing.Size(170, 21);
            this.cboParam5Col.TabIndex = 30;
            this.cboParam5Col.SelectedIndexChanged += new System.EventHandler(this.cboParam5Col_SelectedIndexChanged);
            // 
            // txtDepthB2_A
            // 
            this.txtDepthB2_A.Location = new System.Drawing.Point(327, 113);
            this.txtDepthB2_A.Name = "S1T1v2FJvM1gE8mdb8Ux";
            this.txtDepthB2_A.Size = new System.Drawing.Size(30, 20);
            this.txtDepthB2_A.TabIndex = 28;
            this.txtDepthB2_A.Text = "1.75";
            this.toolTip.SetToolTip(this.txtDepthB2_A, "Alternative surface temperature is calculated by shifting the original temperatu" +
        "re time series downstream by the alternative time lag, with adjusting coefficien" +
        "ts.  ");
            this.txtDepthB2_A.Visible = false;
            // 
            // txtSalinMac3Sup
            // 
            this.txtSalinMac3Sup.Location = new System.Drawing.Point(195, 34);
            this.txtSalinMac3Sup.Name = "zuQ10VBl15kuhvBHWBKX";
            this.txtSalinMac3Sup.Size = new System.Drawing.Size(50, 20);
            this.txtSalinMac3Sup.TabIndex = 10;
            this.toolTip.SetToolTip(this.txtSalinMac3Sup, "For Macroinvertebrate habitat, suppress inundation below this salinity");
            this.txtSalinMac3Sup.Visible = false;
            // 
            // txtParam3Lag
            // 
            this.txtParam3Lag.Location = new System.Drawing.Point(327, 86);
            this.txtParam3Lag.Name = "txtParam3Lag";
            this.txtParam3Lag.Size = new System.Drawing.Size(30, 20);
            this.txtParam3Lag.TabIndex = 22;
            this.txtParam3Lag.Text = "1.75";
            this.toolTip.SetToolTip(this.txtParam3Lag, "");
            this.txtParam3Lag.Visible = false;
            // 
            // txtTempFM2B1
            // 
            this.txtTempFM2B1.Location = new System.Drawing.Point(195, 60);
            this.txtTempFM2B1.Name = "rcL1GuBuLGHJV6TFfiTj";
            this.txtTempFM2B1.Size = new System.Drawing.Size(50, 20);
            this.txtTempFM2B1.TabIndex = 15;
            this.toolTip.SetToolTip(this.txtTempFM2B1, "For fish habitat, wetted range between this value and Cell WQ for a rank = 0.5.  " +
        "For ranks above 1, fish habitat step index will rise linearly up to 1. ");
            this.txtTempFM2B1.Visible = false;
            // 
            // txtTempMacSup
            // 
            this.txtTempMacSup.Location = new System.Drawing.Point(327, 60);
            this.txtTempMacSup.Name = "oz01jOEYXA8PzEZjenQE";
            this.txtTempMacSup.Size = new System.Drawing.Size(30, 20);
            this.txtTempMacSup.TabIndex = 17;
            this.txtTempMacSup.Text = "1.75";
            this.toolTip.SetToolTip(this.txtTempMacSup, "For Macroinvertebrate habitat, if 2nd WQ index team set to 2, suppresses 1st WQ l" +
        "imit at this (lower) temperature ");
            this.txtTempMacSup.Visible = false;
            // 
            // txtTempMacDry
            // 
            this.txtTempMacDry.Location = new System.Drawing.Point(195, 86);
            this.txtTempMacDry.Name = "pDC1vnt7iBUcU5UcyIHT";
            this.txtTempMacDry.Size = new System.Drawing.Size(50, 20);
            this.txtTempMacDry.TabIndex = 20;
            this.toolTip.SetToolTip(this.txtTempMacDry, "For fish habitat, wetted range between this value and Cell WQ for a rank = 0.5.  " +
        "For ranks above 1, fish habitat step index will rise linearly up to 1. ");
            this.txtTempMacDry.Visible = false;
            // 
            // txtTempFM1B2
            // 
            this.txtTempFM1B2.Location = new System.Drawing.Point(327, 34);
            this.txtTempFM1B2.Name = "JBp1p7Sd21ZbDua18MIa";
            this.txtTempFM1B2.Size = new System.Drawing.Size(30, 20);
            this.txtTempFM1B2.TabIndex = 12;
            this.txtTempFM1B2.Text = "1.75";
            this.toolTip.SetToolTip(this.txtTempFM1B2, "Alternative flow is calculated by backward shifting the original flow time series" +
        " by the alternative time lag.  ");
            this.txtTempFM1B2.Visible = false;
            // 
            // txtWQC_3
            // 
            this.txtWQC_3.Location = new System.Drawing.Point(195, 113);
            this.txtWQC_3.Name = "gyU1HuQsyOtxyOtJXLRb";
            this.txtWQC_3.Size = new System.Drawing.Size(50, 20);
            this.txtWQC_3.TabIndex = 26;
            this.toolTip.SetToolTip(this.txtWQC_3, "Backward shifting temporal lag for constituent 2");
            this.txtWQC_3.Visible = false;
            // 
            // txtTempWE2MidS
            // 
            this.txtTempWE2MidS.Location = new System.Drawing.Point(261, 141);
            this.txtTempWE2MidS.Name = "cI71s0q3rySXnR1dIpwA";
            this.txtTempWE2MidS.Size = new System.Drawing.Size(50, 20);
            this.txtTempWE2MidS.TabIndex = 32;
            this.toolTip.SetToolTip(this.txtTempWE2MidS, "For WEUSS, suppress habitat above salinity of 2.0");
            this.txtTempWE2MidS.Visible = false;
            // 
            // txtTempMacWetbulb
            // 
            this.txtTempMacWetbulb.Location = new System.Drawing.Point(195, 141);
            this.txtTempMacWetbulb.Name = "EXY1az4y1eOgY8vCAWDY";
            this.txtTempMacWetbulb.Size = new System.Drawing.Size(50, 20);
            this.txtTempMacWetbulb.TabIndex = 31;
            this.toolTip.SetToolTip(this.txtTempMacWetbulb, "If 2nd WQ index team set to fish and terit==1, wetted range between (BELOW wet th" +
        "reshold temp) and tempD for terit based on upstream or downstream climate");
            this.txtTempMacWetbulb.Visible = false;
            // 
            // txtWatTempB2TopM
            // 
            this.txtWatTempB2TopM.Location = new System.Drawing.Point(261, 113);
            this.txtWatTempB2TopM.Name = "vxz1LnaB8ShBpKp25Uth";
            this.txtWatTempB2TopM.Size = new System.Drawing.Size(50, 20);
            this.txtWatTempB2TopM.TabIndex = 27;
            this.toolTip.SetToolTip(this.txtWatTempB2TopM, "Surface temperature profile coefficient");
            this.txtWatTempB2TopM.Visible = false;
            // 
            // txtTempWE2TopS
            // 
            this.txtTempWE2TopS.Location = new System.Drawing.Point(261, 34);
            this.txtTempWE2TopS.Name = "xoU17NRMqhj0Vqj3qkZm";
            this.txtTempWE2TopS.Size = new System.Drawing.Size(50, 20);
            this.txtTempWE2TopS.TabIndex = 11;
            this.toolTip.SetToolTip(this.txtTempWE2TopS, "For WEUSS, suppress habitat above salinity of 3.0");
            this.txtTempWE2TopS.Visible = false;
            // 
            // txtWQC_2
            // 
            this.txtWQC_2.Location = new System.Drawing.Point(261, 86);
            this.txtWQC_2.Name = "nkS1KPrudHtAQfnyardB";
            this.txtWQC_2.Size = new System.Drawing.Size(50, 20);
            this.txtWQC_2.TabIndex = 21;
            this.toolTip.SetToolTip(this.txtWQC_2, "Adjustment to Temperature at Adjustment Depth K1");
            this.txtWQC_2.Visible = false;
            // 
            // txtWQC_1
            // 
            this.txtWQC_1.Location = new System.Drawing.Point(261, 60);
            this.txtWQC_1.Name = "Fow1XkUwichGdNVxgrxj";
            this.txtWQC_1.Size = new System.Drawing.Size(50, 20);
            this.txtWQC_1.TabIndex = 16;
            this.toolTip.SetToolTip(this.txtWQC_1, "Alternative Tailwater Temperature is calculated by shifting the original temperat" +
        "ure time series downstream with the alternative time lag and adjusted by the dif" +
        "ference between upstream and downstream water temperatures.");
            this.txtWQC_1.Visible = false;
            // 
            // grpLocationType
            // 
            this.grpLocationType.Controls.Add(this.cboLocaType1);
            this.grpLocationType.Controls.Add(this.cboSWMsgTab1);
            this.grpLocationType.Controls.Add(this.txtObservations);
            this.grpLocationType.Controls.Add(this.lblSwmmFile);
            this.grpLocationType.Controls.Add(this.label50);
            this.grpLocationType.Controls.Add(this.lblObservations);
            this.grpLocationType.Controls.Add(this.label47);
            this.grpLocationType.Controls.Add(this.label49);
            this.grpLocationType.Controls.Add(this.btnDefineReach);
            this.grpLocationType.Controls.Add(this.txtDSSFilePath);
            this.grpLocationType.Controls.Add(this.button4);
            this.grpLocationType.Controls.Add(this.btnEditNA);
            this.grpLocationType.Controls.Add(this.btnDefineData);
            this.grpLocationType.Controls.Add(this.txtNoiseAbatementParameters);
            this.grpLocationType.Location = new System.Drawing.Point(13, 272);
            this.grpLocationType.Name = "ntw1OPO3SFtW9Q72fTjv";
            this.grpLocationType.Size = new System.Drawing.Size(721, 103);
            this.grpLocationType.TabIndex = 45;
            this.grpLocationType.TabStop = false;
            this.grpLocationType.Text = "Location Type";
            this.grpLocationType.Visible = false;
            // 
            // cboLocaType1
            // 
            this.cboLocaType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocaType1.FormattingEnabled = true;
            this.cboLocaType1.Items.AddRange(new object[] {
            "US side, US boundary term",
            "DS side, DS boundary term",
            "DS side, DS bndry term, Sur Bdy",
            "US side, US bndry term, Sur Bdy"});
            this.cboLocaType1.Location = new System.Drawing.Point(187, 19);
            this.cboLocaType1.Name = "mxn1WocLsMk0kd6lYE8q";
            this.cboLocaType1.Size = new System.Drawing.Size(163, 21);
            this.cboLocaType1.TabIndex = 1;
            this.cboLocaType1.SelectedIndexChanged += new System.EventHandler(this.cboLocaType1_SelectedIndexChanged);
            // 
            // cboSWMsgTab1
            // 
            this.cboSWMsgTab1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSWMsgTab1.FormattingEnabled = true;
            this.cboSWMsgTab1.Items.AddRange(new object[] {
            "Station-Discharge",
            "Channel",
            "User Defined"});
            this.cboSWMsgTab1.Location = new System.Drawing.Point(187, 46);
            this.cboSWMsgTab1.Name = "JxY15ViGwjt5cAQKV2cP";
            this.cboSWMsgTab1.Size = new System.Drawing.Size(163, 21);
            this.cboSWMsgTab1.TabIndex = 7;
            this.cboSWMsgTab1.Visible = false;
            // 
            // txtObservations
            // 
            this.txtObservations.Location = new System.Drawing.Point(89, 73);
            this.txtObservations.Name = "S0Q1BkaRo2mj0McOGgXQ";
            this.txtObservations.Size = new System.Drawing.Size(555, 20);
            this.txtObservations.TabIndex = 43;
            // 
            // lblSwmmFile
            // 
            this.lblSwmmFile.Location = new System.Drawing.Point(6, 46);
            this.lblSwmmFile.Name = "iFI16OQCYe1DzgoIX32A";
            this.lblSwmmFile.Size = new System.Drawing.Size(175, 20);
            this.lblSwmmFile.TabIndex = 6;
            this.lblSwmmFile.Text = "SWMM Timeseries File, TAB";
            this.lblSwmmFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSwmmFile.Visible = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(498, 42);
            this.label50.Name = "IwR1JDGc0tb3N9PDF1Mb";
            this.label50.Size = new System.Drawing.Size(13, 13);
            this.label50.TabIndex = 5;
            this.label50.Text = "..";
            this.label50.Visible = false;
            // 
            // lblObservations
            // 
            this.lblObservations.Location = new System.Drawing.Point(3, 73);
            this.lblObservations.Name = "Lak1GJjwZCwaKvXuEVNB";
            this.lblObservations.Size = new System.Drawing.Size(80, 20);
            this.lblObservations.TabIndex = 42;
            this.lblObservations.Text = "Observations";
            this.lblObservations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(520, 42);
            this.label47.Name = "NNy1S3mtrhNjd4U6TQlf";
            this.label47.Size = new System.Drawing.Size(29, 13);
            this.label47.TabIndex = 10;
            this.label47.Text = "DSS";
            this.label47.Visible = false;
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(6, 19);
            this.label49.Name = "LCV1szSN1BcBoXCafNPd";
            this.label49.Size = new System.Drawing.Size(175, 20);
            this.label49.TabIndex = 0;
            this.label49.Text = "Location Type";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDefineReach
            // 
            this.btnDefineReach.Location = new System.Drawing.Point(364, 19);
            this.btnDefineReach.Name = "sDa17nro4L2cfAWDBRqa";
            this.btnDefineReach.Size = new System.Drawing.Size(176, 23);
            this.btnDefineReach.TabIndex = 2;
            this.btnDefineReach.Text = "Define Reach Dimensions";
            this.btnDefineReach.UseVisualStyleBackColor = true;
            this.btnDefineReach.Visible = false;
            this.btnDefineReach.Click += new System.EventHandler(this.btnDefineReach_Click);
            // 
            // txtDSSFilePath
            // 
            this.txtDSSFilePath.Location = new System.Drawing.Point(479, 38);
            this.txtDSSFilePath.Name = "QeV17ckBXHajuODNtksg";
            this.txtDSSFilePath.Size = new System.Drawing.Size(35, 20);
            this.txtDSSFilePath.TabIndex = 9;
            this.txtDSSFilePath.Visible = false;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(650, 71);
            this.button4.Name = "wuG1xeEpbyHoquz0vJ1x";
            this.button4.Size = new System.Drawing.Size(65, 23);
            this.button4.TabIndex = 44;
            this.button4.Text = "Dep/Wwse";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnEditNA
            // 
            this.btnEditNA.Location = new System.Drawing.Point(364, 37);
            this.btnEditNA.Name = "eEh1dx9h8fGvw5M9Yjga";
            this.btnEditNA.Size = new System.Drawing.Size(109, 23);
            this.btnEditNA.TabIndex = 3;
            this.btnEditNA.Text = "Edit Noise Abatement";
            this.btnEditNA.UseVisualStyleBackColor = true;
            this.btnEditNA.Visible = false;
            this.btnEditNA.Click += new System.EventHandler(this.btnEditNA_Click);
            // 
            // btnDefineData
            // 
            this.btnDefineData.Location = new System.Drawing.Point(366, 37);
            this.btnDefineData.Name = "hIA11ZVcW9SJ49NR4rmc";
            this.btnDefineData.Size = new System.Drawing.Size(71, 23);
            this.btnDefineData.TabIndex = 3;
            this.btnDefineData.Text = "DefineData";
            this.btnDefineData.UseVisualStyleBackColor = true;
            this.btnDefineData.Visible = false;
            this.btnDefineData.Click += new System.EventHandler(this.btnDefineData_Click);
            // 
            // txtNoiseAbatementParameters
            // 
            this.txtNoiseAbatementParameters.Location = new System.Drawing.Point(447, 38);
            this.txtNoiseAbatementParameters.Name = "JaA1SlJqLC4lwYg7KTVD";
            this.txtNoiseAbatementParameters.Size = new System.Drawing.Size(40, 20);
            this.txtNoiseAbatementParameters.TabIndex = 4;
            this.toolTip.SetToolTip(this.txtNoiseAbatementParameters, "For the fish model, NA reduces potential excess stress due to suspended loading " +
        "by applying a wetted range tied to the fish WQ Index.  For the fish model, speci" +
        "fify the reduction percentage to the wetted range. ");
            this.txtNoiseAbatementParameters.Visible = false;
            // 
            // txtDSSRemark
            // 
            this.txtDSSRemark.Location = new System.Drawing.Point(66, 245);
            this.txtDSSRemark.Name = "txtDSSRemark";
            this.txtDSSRemark.Size = new System.Drawing.Size(591, 20);
            this.txtDSSRemark.TabIndex = 43;
            this.toolTip.SetToolTip(this.txtDSSRemark, "");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtHeadPhonePercent);
            this.groupBox3.Controls.Add(this.txtDescr);
            this.groupBox3.Controls.Add(this.chkNoiseAbatement);
            this.groupBox3.Controls.Add(this.txtPctAffect);
            this.groupBox3.Controls.Add(this.txtPctHeadPhone);
            this.groupBox3.Controls.Add(this.lblPctAffect);
            this.groupBox3.Controls.Add(this.lblDescr);
            this.groupBox3.Controls.Add(this.btnEnterNA);
            this.groupBox3.Location = new System.Drawing.Point(426, 73);
            this.groupBox3.Name = "cJp1XqGTK9ympBYAaAE9";
            this.groupBox3.Size = new System.Drawing.Size(316, 158);
            this.groupBox3.TabIndex = 40;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Definition Type";
            // 
            // txtHeadPhonePercent
            // 
            this.txtHeadPhonePercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeadPhonePercent.Location = new System.Drawing.Point(150, 25);
            this.txtHeadPhonePercent.Name = "PWL1oRGcQGFmw42LEMAF";
            this.txtHeadPhonePercent.ReadOnly = true;
            this.txtHeadPhonePercent.Size = new System.Drawing.Size(158, 20);
            this.txtHeadPhonePercent.TabIndex = 14;
            this.txtHeadPhonePercent.Text = "30%";
            // 
            // txtDescr
            // 
            this.txtDescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescr.Location = new System.Drawing.Point(150, 51);
            this.txtDescr.Name = "OQ21ERqeSPOBmvx0RpX6";
            this.txtDescr.ReadOnly = true;
            this.txtDescr.Size = new System.Drawing.Size(158, 20);
            this.txtDescr.TabIndex = 15;
            this.txtDescr.Text = "30%";
            // 
            // chkNoiseAbatement
            // 
            this.chkNoiseAbatement.Location = new System.Drawing.Point(31, 92);
            this.chkNoiseAbatement.Name = "chkNoiseAbatement";
            this.chkNoiseAbatement.Size = new System.Drawing.Size(113, 17);
            this.chkNoiseAbatement.TabIndex = 4;
            this.chkNoiseAbatement.Text = "";
            this.toolTip.SetToolTip(this.chkNoiseAbatement, "");
            this.chkNoiseAbatement.UseVisualStyleBackColor = true;
            // 
            // txtPctAffect
            // 
            this.txtPctAffect.Location = new System.Drawing.Point(67, 51);
            this.txtPctAffect.Name = "kHL1KX2UX3WMgYYgBcmI";
            this.txtPctAffect.Size = new System.Drawing.Size(77, 20);
            this.txtPctAffect.TabIndex = 3;
            this.txtPctAffect.TextChanged += new System.EventHandler(this.txtPctAffect_TextChanged);
            // 
            // txtPctHeadPhone
            // 
            this.txtPctHeadPhone.Location = new System.Drawing.Point(67, 25);
            this.txtPctHeadPhone.Name = "txtPctHeadPhone";
            this.txtPctHeadPhone.Size = new System.Drawing.Size(77, 20);
            this.txtPctHeadPhone.TabIndex = 1;
            this.txtPctHeadPhone.TextChanged += new System.EventHandler(this.txtPctHeadPhone_TextChanged);
            // 
            // lblPctAffect
            // 
            this.lblPctAffect.Location = new System.Drawing.Point(6, 24);
            this.lblPctAffect.Name = "ai61kvcsJPf0rXsKOqAg";
            this.lblPctAffect.Size = new System.Drawing.Size(58, 20);
            this.lblPctAffect.TabIndex = 0;
            this.lblPctAffect.Text = "Percent";
            this.lblPctAffect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescr
            // 
            this.lblDescr.Location = new System.Drawing.Point(9, 50);
            this.lblDescr.Name = "Ace1QjiJkAN2zKPovcGi";
            this.lblDescr.Size = new System.Drawing.Size(55, 20);
            this.lblDescr.TabIndex = 2;
            this.lblDescr.Text = "Entrained";
            this.lblDescr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEnterNA
            // 
            this.btnEnterNA.Location = new System.Drawing.Point(150, 88);
            this.btnEnterNA.Name = "Pfr1A0WnQ5DhNLwKAdAS";
            this.btnEnterNA.Size = new System.Drawing.Size(158, 23);
            this.btnEnterNA.TabIndex = 5;
            this.btnEnterNA.Text = "Create Noise Abatement";
            this.toolTip.SetToolTip(this.btnEnterNA, "");
            this.btnEnterNA.UseVisualStyleBackColor = true;
            this.btnEnterNA.Click += new System.EventHandler(this.btnEnterNA_Click);
            // 
            // lblDSSRemark
            // 
            this.lblDSSRemark.AutoSize = true;
            this.lblDSSRemark.Location = new System.Drawing.Point(14, 249);
            this.lblDSSRemark.Name = "lblDSSRemark";
            this.lblDSSRemark.Size = new System.Drawing.Size(46, 13);
            this.lblDSSRemark.TabIndex = 42;
            this.lblDSSRemark.Text = "";
            // 
            // txtDSSPathname
            // 
            this.txtDSSPathname.Location = new System.Drawing.Point(93, 36);
            this.txtDSSPathname.Name = "txtDSSPathname";
            this.txtDSSPathname.Size = new System.Drawing.Size(229, 20);
            this.txtDSSPathname.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtDSSPathname, "");
            // 
            // lblDSSPathname
            // 
            this.lblDSSPathname.Location = new System.Drawing.Point(9, 36);
            this.lblDSSPathname.Name = "lblDSSPathname";
            this.lblDSSPathname.Size = new System.Drawing.Size(84, 20);
            this.lblDSSPathname.TabIndex = 2;
            this.lblDSSPathname.Text = "";
            this.lblDSSPathname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDSSPathname
            // 
            this.btnDSSPathname.Location = new System.Drawing.Point(659, 37);
            this.btnDSSPathname.Name = "btnDSSPathname";
            this.btnDSSPathname.Size = new System.Drawing.Size(75, 23);
            this.btnDSSPathname.TabIndex = 1;
            this.btnDSSPathname.Text = "";
            this.btnDSSPathname.UseVisualStyleBackColor = true;
            this.btnDSSPathname.Click += new System.EventHandler(this.btnDSSPathname_Click);
            // 
            // btnDSSRemark
            // 
            this.btnDSSRemark.Location = new System.Drawing.Point(663, 243);
            this.btnDSSRemark.Name = "btnDSSRemark";
            this.btnDSSRemark.Size = new System.Drawing.Size(71, 23);
            this.btnDSSRemark.TabIndex = 44;
            this.btnDSSRemark.Text = "";
            this.btnDSSRemark.UseVisualStyleBackColor = true;
            this.btnDSSRemark.Click += new System.EventHandler(this.btnDSSRemark_Click);
            // 
            // btnBrowseDSSFile
            // 
            this.btnBrowseDSSFile.Location = new System.Drawing.Point(659, 8);
            this.btnBrowseDSSFile.Name = "btnBrowseDSSFile";
            this.btnBrowseDSSFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseDSSFile.TabIndex = 0;
            this.btnBrowseDSSFile.Text = "Browse...";
            this.btnBrowseDSSFile.UseVisualStyleBackColor = true;
            this.btnBrowseDSSFile.Click += new System.EventHandler(this.btnBrowseDSSFile_Click);
            // 
            // tabCsv
            // 
            this.tabCsv.Controls.Add(this.txtHabitatCsvFile);
            this.tabCsv.Controls.Add(this.lblHabitatCsvFile);
            this.tabCsv.Controls.Add(this.panel2);
            this.tabCsv.Controls.Add(this.grResources);
            this.tabCsv.Controls.Add(this.grpCsvLocation);
            this.tabCsv.Controls.Add(this.txtRemarkFile);
            this.tabCsv.Controls.Add(this.txtRemark);
            this.tabCsv.Controls.Add(this.btnCsvPathname);
            this.tabCsv.Controls.Add(this.groupBox4);
            this.tabCsv.Controls.Add(this.label135);
            this.tabCsv.Controls.Add(this.lblRemark);
            this.tabCsv.Controls.Add(this.txtCsvPathname);
            this.tabCsv.Controls.Add(this.lblCsvPathname);
            this.tabCsv.Controls.Add(this.btnOpenRemarkFile);
            this.tabCsv.Controls.Add(this.btnOpenRemark);
            this.tabCsv.Controls.Add(this.btnBrowseCsvFile);
            this.tabCsv.Location = new System.Drawing.Point(4, 22);
            this.tabCsv.Name = "isD1f8P4JqUp9CEl8VkL";
            this.tabCsv.Padding = new System.Windows.Forms.Padding(3);
            this.tabCsv.Size = new System.Drawing.Size(748, 421);
            this.tabCsv.TabIndex = 1;
            this.tabCsv.Text = "Fish/Mussel/MIV Habitat Modeling - Csv File Input";
            this.tabCsv.UseVisualStyleBackColor = true;
            // 
            // txtHabitatCsvFile
            // 
            this.txtHabitatCsvFile.Location = new System.Drawing.Point(90, 11);
            this.txtHabitatCsvFile.Name = "txtHabitatCsvFile";
            this.txtHabitatCsvFile.Size = new System.Drawing.Size(552, 20);
            this.txtHabitatCsvFile.TabIndex = 46;
            // 
            // lblHabitatCsvFile
            // 
            this.lblHabitatCsvFile.Location = new System.Drawing.Point(3, 11);
            this.lblHabitatCsvFile.Name = "lblHabitatCsvFile";
            this.lblHabitatCsvFile.Size = new System.Drawing.Size(87, 20);
            this.lblHabitatCsvFile.TabIndex = 45;
            this.lblHabitatCsvFile.Text = "";
            this.lblHabitatCsvFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblRear);
            this.panel2.Controls.Add(this.lblMRSP);
            this.panel2.Controls.Add(this.lblMRAD);
            this.panel2.Controls.Add(this.lblCSum);
            this.panel2.Controls.Add(this.cboCsvCol1);
            this.panel2.Controls.Add(this.chkCsv5);
            this.panel2.Controls.Add(this.cboCsvCol2);
            this.panel2.Controls.Add(this.chkCsv4);
            this.panel2.Controls.Add(this.cboCsvCol3);
            this.panel2.Controls.Add(this.chkCsv3);
            this.panel2.Controls.Add(this.cboCsvCol4);
            this.panel2.Controls.Add(this.chkCsv2);
            this.panel2.Controls.Add(this.cboCsvCol5);
            this.panel2.Controls.Add(this.chkCsv1);
            this.panel2.Controls.Add(this.txtCsvName1);
            this.panel2.Controls.Add(this.txtCsvFactor5);
            this.panel2.Controls.Add(this.txtCsvName2);
            this.panel2.Controls.Add(this.txtCsvFactor4);
            this.panel2.Controls.Add(this.txtCsvName3);
            this.panel2.Controls.Add(this.txtCsvFactor3);
            this.panel2.Controls.Add(this.txtCsvName4);
            this.panel2.Controls.Add(this.txtCsvFactor2);
            this.panel2.Controls.Add(this.txtCsvName5);
            this.panel2.Controls.Add(this.txtCsvFactor1);
            this.panel2.Location = new System.Drawing.Point(9, 68);
            this.panel2.Name = "dRw1YuXhlV5Dmt7coCm9";
            this.panel2.Size = new System.Drawing.Size(405, 167);
            this.panel2.TabIndex = 59;
            // 
            // lblRear
            // 
            this.lblRear.AutoSize = true;
            this.lblRear.Location = new System.Drawing.Point(192, 8);
            this.lblRear.Name = "tIi1G6FmzulFC4Tn3JPN";
            this.lblRear.Size = new System.Drawing.Size(82, 13);
            this.lblRear.TabIndex = 7;
            this.lblRear.Text = "Chem/Phys";
            // 
            // lblMRSP
            // 
            this.lblMRSP.AutoSize = true;
            this.lblMRSP.Location = new System.Drawing.Point(7, 8);
            this.lblMRSP.Name = "WKY1jDcTU5b7SGvrWhnm";
            this.lblMRSP.Size = new System.Drawing.Size(55, 13);
            this.lblMRSP.TabIndex = 6;
            this.lblMRSP.Text = "Phys. Par";
            // 
            // lblMRAD
            // 
            this.lblMRAD.AutoSize = true;
            this.lblMRAD.Location = new System.Drawing.Point(325, 8);
            this.lblMRAD.Name = "XHc1rKVTXvsU02KeHExO";
            this.lblMRAD.Size = new System.Drawing.Size(33, 13);
            this.lblMRAD.TabIndex = 8;
            this.lblMRAD.Text = "Sum";
            // 
            // lblCSum
            // 
            this.lblCSum.AutoSize = true;
            this.lblCSum.Location = new System.Drawing.Point(368, 8);
            this.lblCSum.Name = "dq11QHBBhaUDMVpDUjEl";
            this.lblCSum.Size = new System.Drawing.Size(36, 13);
            this.lblCSum.TabIndex = 9;
            this.lblCSum.Text = "Colors";
            // 
            // cboCsvCol1
            // 
            this.cboCsvCol1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsvCol1.FormattingEnabled = true;
            this.cboCsvCol1.Location = new System.Drawing.Point(7, 29);
            this.cboCsvCol1.Name = "cboCsvCol1";
            this.cboCsvCol1.Size = new System.Drawing.Size(170, 21);
            this.cboCsvCol1.TabIndex = 10;
            this.cboCsvCol1.SelectedIndexChanged += new System.EventHandler(this.cboCsvCol1_SelectedIndexChanged);
            // 
            // chkCsv5
            // 
            this.chkCsv5.AutoSize = true;
            this.chkCsv5.Location = new System.Drawing.Point(371, 140);
            this.chkCsv5.Name = "chkCsv5";
            this.chkCsv5.Size = new System.Drawing.Size(15, 14);
            this.chkCsv5.TabIndex = 29;
            this.chkCsv5.Tag = "";
            this.toolTip.SetToolTip(this.chkCsv5, "");
            this.chkCsv5.UseVisualStyleBackColor = true;
            this.chkCsv5.Visible = false;
            this.chkCsv5.CheckedChanged += new System.EventHandler(this.chkCsv5_CheckedChanged);
            // 
            // cboCsvCol2
            // 
            this.cboCsvCol2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsvCol2.Enabled = false;
            this.cboCsvCol2.FormattingEnabled = true;
            this.cboCsvCol2.Location = new System.Drawing.Point(7, 57);
            this.cboCsvCol2.Name = "cboCsvCol2";
            this.cboCsvCol2.Size = new System.Drawing.Size(170, 21);
            this.cboCsvCol2.TabIndex = 14;
            this.cboCsvCol2.SelectedIndexChanged += new System.EventHandler(this.cboCsvCol2_SelectedIndexChanged);
            // 
            // chkCsv4
            // 
            this.chkCsv4.AutoSize = true;
            this.chkCsv4.Location = new System.Drawing.Point(371, 114);
            this.chkCsv4.Name = "chkCsv4";
            this.chkCsv4.Size = new System.Drawing.Size(15, 14);
            this.chkCsv4.TabIndex = 25;
            this.chkCsv4.Tag = "";
            this.toolTip.SetToolTip(this.chkCsv4, "");
            this.chkCsv4.UseVisualStyleBackColor = true;
            this.chkCsv4.Visible = false;
            this.chkCsv4.CheckedChanged += new System.EventHandler(this.chkCsv4_CheckedChanged);
            // 
            // cboCsvCol3
            // 
            this.cboCsvCol3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsvCol3.Enabled = false;
            this.cboCsvCol3.FormattingEnabled = true;
            this.cboCsvCol3.Location = new System.Drawing.Point(7, 85);
            this.cboCsvCol3.Name = "cboCsvCol3";
            this.cboCsvCol3.Size = new System.Drawing.Size(170, 21);
            this.cboCsvCol3.TabIndex = 18;
            this.cboCsvCol3.SelectedIndexChanged += new System.EventHandler(this.cboCsvCol3_SelectedIndexChanged);
            // 
            // chkCsv3
            // 
            this.chkCsv3.AutoSize = true;
            this.chkCsv3.Location = new System.Drawing.Point(371, 88);
            this.chkCsv3.Name = "chkCsv3";
            this.chkCsv3.Size = new System.Drawing.Size(15, 14);
            this.chkCsv3.TabIndex = 21;
            this.chkCsv3.Tag = "";
            this.toolTip.SetToolTip(this.chkCsv3, "");
            this.chkCsv3.UseVisualStyleBackColor = true;
            this.chkCsv3.Visible = false;
            this.chkCsv3.CheckedChanged += new System.EventHandler(this.chkCsv3_CheckedChanged);
            // 
            // cboCsvCol4
            // 
            this.cboCsvCol4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsvCol4.Enabled = false;
            this.cboCsvCol4.FormattingEnabled = true;
            this.cboCsvCol4.Location = new System.Drawing.Point(7, 111);
            this.cboCsvCol4.Name = "cboCsvCol4";
            this.cboCsvCol4.Size = new System.Drawing.Size(170, 21);
            this.cboCsvCol4.TabIndex = 22;
            this.cboCsvCol4.SelectedIndexChanged += new System.EventHandler(this.cboCsvCol4_SelectedIndexChanged);
            // 
            // chkCsv2
            // 
            this.chkCsv2.AutoSize = true;
            this.chkCsv2.Location = new System.Drawing.Point(371, 60);
            this.chkCsv2.Name = "chkCsv2";
            this.chkCsv2.Size = new System.Drawing.Size(15, 14);
            this.chkCsv2.TabIndex = 17;
            this.chkCsv2.Tag = "";
            this.toolTip.SetToolTip(this.chkCsv2, "");
            this.chkCsv2.UseVisualStyleBackColor = true;
            this.chkCsv2.Visible = false;
            this.chkCsv2.CheckedChanged += new System.EventHandler(this.chkCsv2_CheckedChanged);
            // 
            // cboCsvCol5
            // 
            this.cboCsvCol5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsvCol5.Enabled = false;
            this.cboCsvCol5.FormattingEnabled = true;
            this.cboCsvCol5.Location = new System.Drawing.Point(7, 137);
            this.cboCsvCol5.Name = "cboCsvCol5";
            this.cboCsvCol5.Size = new System.Drawing.Size(170, 21);
            this.cboCsvCol5.TabIndex = 26;
            this.cboCsvCol5.SelectedIndexChanged += new System.EventHandler(this.cboCsvCol5_SelectedIndexChanged);
            // 
            // chkCsv1
            // 
            this.chkCsv1.AutoSize = true;
            this.chkCsv1.Location = new System.Drawing.Point(371, 32);
            this.chkCsv1.Name = "chkCsv1";
            this.chkCsv1.Size = new System.Drawing.Size(15, 14);
            this.chkCsv1.TabIndex = 13;
            this.chkCsv1.Tag = "";
            this.toolTip.SetToolTip(this.chkCsv1, "");
            this.chkCsv1.UseVisualStyleBackColor = true;
            this.chkCsv1.Visible = false;
            this.chkCsv1.CheckedChanged += new System.EventHandler(this.chkCsv1_CheckedChanged);
            // 
            // txtCsvName1
            // 
            this.txtCsvName1.Location = new System.Drawing.Point(195, 29);
            this.txtCsvName1.Name = "txtCsvName1";
            this.txtCsvName1.Size = new System.Drawing.Size(126, 20);
            this.txtCsvName1.TabIndex = 11;
            this.toolTip.SetToolTip(this.txtCsvName1, "");
            this.txtCsvName1.Visible = false;
            this.txtCsvName1.TextChanged += new System.EventHandler(this.txtCsvName1_TextChanged);
            this.txtCsvName1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCsvName1_KeyDown);
            // 
            // txtCsvFactor5
            // 
            this.txtCsvFactor5.Enabled = false;
            this.txtCsvFactor5.Location = new System.Drawing.Point(327, 137);
            this.txtCsvFactor5.Name = "txtCsvFactor5";
            this.txtCsvFactor5.Size = new System.Drawing.Size(30, 20);
            this.txtCsvFactor5.TabIndex = 28;
            this.txtCsvFactor5.Text = "1.75";
            this.toolTip.SetToolTip(this.txtCsvFactor5, "");
            this.txtCsvFactor5.Visible = false;
            // 
            // txtCsvName2
            // 
            this.txtCsvName2.Location = new System.Drawing.Point(195, 57);
            this.txtCsvName2.Name = "txtCsvName2";
            this.txtCsvName2.Size = new System.Drawing.Size(126, 20);
            this.txtCsvName2.TabIndex = 15;
            this.toolTip.SetToolTip(this.txtCsvName2, "");
            this.txtCsvName2.Visible = false;
            this.txtCsvName2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCsvName2_KeyDown);
            // 
            // txtCsvFactor4
            // 
            this.txtCsvFactor4.Enabled = false;
            this.txtCsvFactor4.Location = new System.Drawing.Point(327, 111);
            this.txtCsvFactor4.Name = "txtCsvFactor4";
            this.txtCsvFactor4.Size = new System.Drawing.Size(30, 20);
            this.txtCsvFactor4.TabIndex = 24;
            this.txtCsvFactor4.Text = "1.75";
            this.toolTip.SetToolTip(this.txtCsvFactor4, "");
            this.txtCsvFactor4.Visible = false;
            // 
            // txtCsvName3
            // 
            this.txtCsvName3.Location = new System.Drawing.Point(195, 85);
            this.txtCsvName3.Name = "txtCsvName3";
            this.txtCsvName3.Size = new System.Drawing.Size(126, 20);
            this.txtCsvName3.TabIndex = 19;
            this.toolTip.SetToolTip(this.txtCsvName3, "");
            this.txtCsvName3.Visible = false;
            this.txtCsvName3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCsvName3_KeyDown);
            // 
            // txtCsvFactor3
            // 
            this.txtCsvFactor3.Enabled = false;
            this.txtCsvFactor3.Location = new System.Drawing.Point(327, 85);
            this.txtCsvFactor3.Name = "txtCsvFactor3";
            this.txtCsvFactor3.Size = new System.Drawing.Size(30, 20);
            this.txtCsvFactor3.TabIndex = 20;
            this.txtCsvFactor3.Text = "1.75";
            this.toolTip.SetToolTip(this.txtCsvFactor3, "");
            this.txtCsvFactor3.Visible = false;
            // 
            // txtCsvName4
            // 
            this.txtCsvName4.Location = new System.Drawing.Point(195, 111);
            this.txtCsvName4.Name = "txtCsvName4";
            this.txtCsvName4.Size = new System.Drawing.Size(126, 20);
            this.txtCsvName4.TabIndex = 23;
            this.toolTip.SetToolTip(this.txtCsvName4, "");
            this.txtCsvName4.Visible = false;
            this.txtCsvName4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCsvName4_KeyDown);
            // 
            // txtCsvFactor2
            // 
            this.txtCsvFactor2.Enabled = false;
            this.txtCsvFactor2.Location = new System.Drawing.Point(327, 57);
            this.txtCsvFactor2.Name = "txtCsvFactor2";
            this.txtCsvFactor2.Size = new System.Drawing.Size(30, 20);
            this.txtCsvFactor2.TabIndex = 16;
            this.txtCsvFactor2.Text = "1.75";
            this.toolTip.SetToolTip(this.txtCsvFactor2, "Alternative flow is calculated by backward shifting the original flow time series" +
        " by the alternative time lag.  ");
            this.txtCsvFactor2.Visible = false;
            // 
            // txtCsvName5
            // 
            this.txtCsvName5.Location = new System.Drawing.Point(195, 137);
            this.txtCsvName5.Name = "txtCsvName5";
            this.txtCsvName5.Size = new System.Drawing.Size(126, 20);
            this.txtCsvName5.TabIndex = 27;
            this.toolTip.SetToolTip(this.txtCsvName5, "");
            this.txtCsvName5.Visible = false;
            this.txtCsvName5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCsvName5_KeyDown);
            // 
            // txtCsvFactor1
            // 
            this.txtCsvFactor1.Enabled = false;
            this.txtCsvFactor1.Location = new System.Drawing.Point(327, 29);
            this.txtCsvFactor1.Name = "txtCsvFactor1";
            this.txtCsvFactor1.Size = new System.Drawing.Size(30, 20);
            this.txtCsvFactor1.TabIndex = 12;
            this.txtCsvFactor1.Text = "1.75";
            this.toolTip.SetToolTip(this.txtCsvFactor1, "");
            this.txtCsvFactor1.Visible = false;
            // 
            // grResources
            // 
            this.grResources.Controls.Add(this.txtMRAD);
            this.grResources.Controls.Add(this.txtMRJU);
            this.grResources.Controls.Add(this.label110);
            this.grResources.Controls.Add(this.lblMRJU);
            this.grResources.Controls.Add(this.btnCSum);
            this.grResources.Controls.Add(this.btnMRSP);
            this.grResources.Controls.Add(this.btnRear);
            this.grResources.Location = new System.Drawing.Point(420, 58);
            this.grResources.Name = "bppAM6ZpQg9uBEpsyOIO";
            this.grResources.Size = new System.Drawing.Size(316, 98);
            this.grResources.TabIndex = 5;
            this.grResources.TabStop = false;
            this.grResources.Text = "Spawn Timing Habitat Windows";
            // 
            // txtMRAD
            // 
            this.txtMRAD.Enabled = false;
            this.txtMRAD.Location = new System.Drawing.Point(54, 43);
            this.txtMRAD.Name = "Arr1iUZAiu4wiPDcTOgj";
            this.txtMRAD.Size = new System.Drawing.Size(219, 20);
            this.txtMRAD.TabIndex = 35;
            // 
            // txtMRJU
            // 
            this.txtMRJU.Location = new System.Drawing.Point(54, 17);
            this.txtMRJU.Name = "C3V1xGGdLbN69RVzkifE";
            this.txtMRJU.Size = new System.Drawing.Size(219, 20);
            this.txtMRJU.TabIndex = 35;
            this.toolTip.SetToolTip(this.txtMRJU, "Enter Month when Juveniles and Adults are expected (0-11)");
            // 
            // label110
            // 
            this.label110.Location = new System.Drawing.Point(4, 43);
            this.label110.Name = "IO21QuRPjaw5y7B3Fh5V";
            this.label110.Size = new System.Drawing.Size(49, 20);
            this.label110.TabIndex = 34;
            this.label110.Text = "Adults";
            this.label110.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMRJU
            // 
            this.lblMRJU.Location = new System.Drawing.Point(3, 17);
            this.lblMRJU.Name = "grv1UQXicA3VlSKWm2F5";
            this.lblMRJU.Size = new System.Drawing.Size(50, 20);
            this.lblMRJU.TabIndex = 34;
            this.lblMRJU.Text = "Juv";
            this.lblMRJU.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCSum
            // 
            this.btnCSum.Enabled = false;
            this.btnCSum.Location = new System.Drawing.Point(285, 43);
            this.btnCSum.Name = "IX01mzc4c2IJwZZBN7rw";
            this.btnCSum.Size = new System.Drawing.Size(25, 20);
            this.btnCSum.TabIndex = 36;
            this.btnCSum.Text = "";
            this.btnCSum.UseVisualStyleBackColor = true;
            this.btnCSum.Click += new System.EventHandler(this.btnCSum_Click);
            // 
            // btnMRSP
            // 
            this.btnMRSP.Enabled = false;
            this.btnMRSP.Location = new System.Drawing.Point(285, 17);
            this.btnMRSP.Name = "oEE1CmRE7q2aqDSlKNGv";
            this.btnMRSP.Size = new System.Drawing.Size(25, 20);
            this.btnMRSP.TabIndex = 36;
            this.btnMRSP.Text = "";
            this.btnMRSP.UseVisualStyleBackColor = true;
            this.btnMRSP.Click += new System.EventHandler(this.btnMRSP_Click);
            // 
            // btnRear
            // 
            this.btnRear.Location = new System.Drawing.Point(153, 67);
            this.btnRear.Name = "bpC1Cb96ETCa6cpHhPyM";
            this.btnRear.Size = new System.Drawing.Size(157, 23);
            this.btnRear.TabIndex = 0;
            this.btnRear.Text = "Create Spawn Timing Habitat Windows";
            this.btnRear.UseVisualStyleBackColor = true;
            this.btnRear.Click += new System.EventHandler(this.btnRear_Click);
            // 
            // grpCsvLocation
            // 
            this.grpCsvLocation.Controls.Add(this.txtCsvPath);
            this.grpCsvLocation.Controls.Add(this.label9);
            this.grpCsvLocation.Controls.Add(this.btnOpenCsvPath);
            this.grpCsvLocation.Controls.Add(this.btnFillIn);
            this.grpCsvLocation.Controls.Add(this.btnLocAction4);
            this.grpCsvLocation.Controls.Add(this.btnLocAction3);
            this.grpCsvLocation.Controls.Add(this.btnLocAction2);
            this.grpCsvLocation.Controls.Add(this.cboLocaType2);
            this.grpCsvLocation.Controls.Add(this.lblLocValue);
            this.grpCsvLocation.Controls.Add(this.lblLocType2);
            this.grpCsvLocation.Controls.Add(this.btnLocAction5);
            this.grpCsvLocation.Controls.Add(this.btnLocAction1);
            this.grpCsvLocation.Controls.Add(this.txtLocValue);
            this.grpCsvLocation.Location = new System.Drawing.Point(6, 326);
            this.grpCsvLocation.Name = "grpCsvLocation";
            this.grpCsvLocation.Size = new System.Drawing.Size(730, 89);
            this.grpCsvLocation.TabIndex = 37;
            this.grpCsvLocation.TabStop = false;
            this.grpCsvLocation.Text = "";
            this.grpCsvLocation.Visible = false;
            // 
            // txtCsvPath
            // 
            this.txtCsvPath.Location = new System.Drawing.Point(84, 58);
            this.txtCsvPath.Name = "rqB1cP9OfyflF2hJ4mI2";
            this.txtCsvPath.Size = new System.Drawing.Size(552, 20);
            this.txtCsvPath.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 58);
            this.label9.Name = "U7f1oHZsjgWO6Pq9wIsp";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 45;
            this.label9.Text = "CSV File";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpenCsvPath
            // 
            this.btnOpenCsvPath.Location = new System.Drawing.Point(653, 56);
            this.btnOpenCsvPath.Name = "btnOpenCsvPath";
            this.btnOpenCsvPath.Size = new System.Drawing.Size(71, 23);
            this.btnOpenCsvPath.TabIndex = 47;
            this.btnOpenCsvPath.Text = "Open";
            this.btnOpenCsvPath.UseVisualStyleBackColor = true;
            this.btnOpenCsvPath.Click += new System.EventHandler(this.btnOpenCsvPath_Click);
            // 
            // btnFillIn
            // 
            this.btnFillIn.Location = new System.Drawing.Point(364, 19);
            this.btnFillIn.Name = "AgJ1x3kWbmrkIWkTKIlb";
            this.btnFillIn.Size = new System.Drawing.Size(176, 23);
            this.btnFillIn.TabIndex = 15;
            this.btnFillIn.Text = "Fill In ...";
            this.btnFillIn.UseVisualStyleBackColor = true;
            this.btnFillIn.Visible = false;
            this.btnFillIn.Click += new System.EventHandler(this.btnFillIn_Click);
            // 
            // btnLocAction4
            // 
            this.btnLocAction4.Location = new System.Drawing.Point(364, 19);
            this.btnLocAction4.Name = "btnLocAction4";
            this.btnLocAction4.Size = new System.Drawing.Size(176, 23);
            this.btnLocAction4.TabIndex = 14;
            this.btnLocAction4.Text = "";
            this.btnLocAction4.UseVisualStyleBackColor = true;
            this.btnLocAction4.Visible = false;
            this.btnLocAction4.Click += new System.EventHandler(this.btnLocAction4_Click);
            // 
            // btnLocAction3
            // 
            this.btnLocAction3.Location = new System.Drawing.Point(364, 18);
            this.btnLocAction3.Name = "btnLocAction3";
            this.btnLocAction3.Size = new System.Drawing.Size(176, 23);
            this.btnLocAction3.TabIndex = 13;
            this.btnLocAction3.Text = "";
            this.btnLocAction3.UseVisualStyleBackColor = true;
            this.btnLocAction3.Visible = false;
            this.btnLocAction3.Click += new System.EventHandler(this.btnLocAction3_Click);
            // 
            // btnLocAction2
            // 
            this.btnLocAction2.Location = new System.Drawing.Point(364, 19);
            this.btnLocAction2.Name = "btnLocAction2";
            this.btnLocAction2.Size = new System.Drawing.Size(176, 23);
            this.btnLocAction2.TabIndex = 12;
            this.btnLocAction2.Text = "";
            this.btnLocAction2.UseVisualStyleBackColor = true;
            this.btnLocAction2.Visible = false;
            this.btnLocAction2.Click += new System.EventHandler(this.btnLocAction2_Click);
            // 
            // cboLocaType2
            // 
            this.cboLocaType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocaType2.FormattingEnabled = true;
            this.cboLocaType2.Items.AddRange(new object[] {
            "US side, US boundary term",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.cboLocaType2.Location = new System.Drawing.Point(188, 19);
            this.cboLocaType2.Name = "cboLocaType2";
            this.cboLocaType2.Size = new System.Drawing.Size(163, 21);
            this.cboLocaType2.TabIndex = 1;
            this.cboLocaType2.SelectedIndexChanged += new System.EventHandler(this.cboLocaType2_SelectedIndexChanged);
            // 
            // lblLocValue
            // 
            this.lblLocValue.AutoSize = true;
            this.lblLocValue.Location = new System.Drawing.Point(365, 24);
            this.lblLocValue.Name = "lblLocValue";
            this.lblLocValue.Size = new System.Drawing.Size(42, 13);
            this.lblLocValue.TabIndex = 8;
            this.lblLocValue.Text = "";
            this.lblLocValue.Visible = false;
            // 
            // lblLocType2
            // 
            this.lblLocType2.Location = new System.Drawing.Point(6, 20);
            this.lblLocType2.Name = "lblLocType2";
            this.lblLocType2.Size = new System.Drawing.Size(176, 20);
            this.lblLocType2.TabIndex = 0;
            this.lblLocType2.Text = "Location Type";
            this.lblLocType2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLocAction5
            // 
            this.btnLocAction5.Location = new System.Drawing.Point(523, 19);
            this.btnLocAction5.Name = "btnLocAction5";
            this.btnLocAction5.Size = new System.Drawing.Size(121, 23);
            this.btnLocAction5.TabIndex = 11;
            this.btnLocAction5.Text = "";
            this.btnLocAction5.UseVisualStyleBackColor = true;
            this.btnLocAction5.Visible = false;
            this.btnLocAction5.Click += new System.EventHandler(this.btnLocAction5_Click);
            // 
            // btnLocAction1
            // 
            this.btnLocAction1.Location = new System.Drawing.Point(364, 19);
            this.btnLocAction1.Name = "btnLocAction1";
            this.btnLocAction1.Size = new System.Drawing.Size(176, 23);
            this.btnLocAction1.TabIndex = 2;
            this.btnLocAction1.Text = "";
            this.btnLocAction1.UseVisualStyleBackColor = true;
            this.btnLocAction1.Visible = false;
            this.btnLocAction1.Click += new System.EventHandler(this.btnLocAction1_Click);
            // 
            // txtLocValue
            // 
            this.txtLocValue.Location = new System.Drawing.Point(413, 21);
            this.txtLocValue.Name = "txtLocValue";
            this.txtLocValue.Size = new System.Drawing.Size(101, 20);
            this.txtLocValue.TabIndex = 9;
            this.txtLocValue.Visible = false;
            this.txtLocValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocValue_KeyDown);
            // 
            // txtRemarkFile
            // 
            this.txtRemarkFile.Location = new System.Drawing.Point(90, 299);
            this.txtRemarkFile.Name = "DpE12dpfgT0RDjLfBabm";
            this.txtRemarkFile.Size = new System.Drawing.Size(552, 20);
            this.txtRemarkFile.TabIndex = 35;
            this.toolTip.SetToolTip(this.txtRemarkFile, "For output according to a field remark file, specify the file path.");
            // 
            // txtRemark
            // 
            this.txtRemark.Enabled = false;
            this.txtRemark.Location = new System.Drawing.Point(90, 268);
            this.txtRemark.Name = "bBm05EiFFotEyZG6yrGJ";
            this.txtRemark.Size = new System.Drawing.Size(552, 20);
            this.txtRemark.TabIndex = 32;
            this.toolTip.SetToolTip(this.txtRemark, "For output according to a field remark file, specify the file path.");
            // 
            // btnCsvPathname
            // 
            this.btnCsvPathname.Location = new System.Drawing.Point(655, 36);
            this.btnCsvPathname.Name = "btnCsvPathname";
            this.btnCsvPathname.Size = new System.Drawing.Size(75, 23);
            this.btnCsvPathname.TabIndex = 2;
            this.btnCsvPathname.Text = "";
            this.btnCsvPathname.UseVisualStyleBackColor = true;
            this.btnCsvPathname.Click += new System.EventHandler(this.btnCsvPathname_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtHeadPhonePercent2);
            this.groupBox4.Controls.Add(this.txtDescr2);
            this.groupBox4.Controls.Add(this.txtPctAffect2);
            this.groupBox4.Controls.Add(this.txtPctHeadPhone2);
            this.groupBox4.Controls.Add(this.lblPctAffect2);
            this.groupBox4.Controls.Add(this.lblDescr2);
            this.groupBox4.Controls.Add(this.btnEnterNA2);
            this.groupBox4.Location = new System.Drawing.Point(420, 156);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(316, 104);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Definition Type";
            // 
            // txtHeadPhonePercent2
            // 
            this.txtHeadPhonePercent2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeadPhonePercent2.Location = new System.Drawing.Point(153, 22);
            this.txtHeadPhonePercent2.Name = "txtHeadPhonePercent2";
            this.txtHeadPhonePercent2.ReadOnly = true;
            this.txtHeadPhonePercent2.Size = new System.Drawing.Size(157, 20);
            this.txtHeadPhonePercent2.TabIndex = 16;
            this.txtHeadPhonePercent2.Text = "30%";
            // 
            // txtDescr2
            // 
            this.txtDescr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescr2.Location = new System.Drawing.Point(153, 48);
            this.txtDescr2.Name = "txtDescr2";
            this.txtDescr2.ReadOnly = true;
            this.txtDescr2.Size = new System.Drawing.Size(157, 20);
            this.txtDescr2.TabIndex = 17;
            this.txtDescr2.Text = "30%";
            // 
            // txtPctAffect2
            // 
            this.txtPctAffect2.Location = new System.Drawing.Point(81, 48);
            this.txtPctAffect2.Name = "txtPctAffect2";
            this.txtPctAffect2.Size = new System.Drawing.Size(66, 20);
            this.txtPctAffect2.TabIndex = 3;
            this.txtPctAffect2.TextChanged += new System.EventHandler(this.txtPctAffect2_TextChanged);
            // 
            // txtPctHeadPhone2
            // 
            this.txtPctHeadPhone2.Location = new System.Drawing.Point(81, 22);
            this.txtPctHeadPhone2.Name = "txtPctHeadPhone2";
            this.txtPctHeadPhone2.Size = new System.Drawing.Size(66, 20);
            this.txtPctHeadPhone2.TabIndex = 1;
            this.txtPctHeadPhone2.TextChanged += new System.EventHandler(this.txtPctHeadPhone2_TextChanged);
            // 
            // lblPctAffect2
            // 
            this.lblPctAffect2.Location = new System.Drawing.Point(3, 22);
            this.lblPctAffect2.Name = "lblPctAffect2";
            this.lblPctAffect2.Size = new System.Drawing.Size(75, 20);
            this.lblPctAffect2.TabIndex = 0;
            this.lblPctAffect2.Text = "";
            this.lblPctAffect2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescr2
            // 
            this.lblDescr2.Location = new System.Drawing.Point(6, 48);
            this.lblDescr2.Name = "lblDescr2";
            this.lblDescr2.Size = new System.Drawing.Size(72, 20);
            this.lblDescr2.TabIndex = 2;
            this.lblDescr2.Text = "";
            this.lblDescr2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEnterNA2
            // 
            this.btnEnterNA2.Location = new System.Drawing.Point(153, 75);
            this.btnEnterNA2.Name = "btnEnterNA2";
            this.btnEnterNA2.Size = new System.Drawing.Size(157, 23);
            this.btnEnterNA2.TabIndex = 4;
            this.btnEnterNA2.Text = "Create Noise Abatement";
            this.btnEnterNA2.UseVisualStyleBackColor = true;
            this.btnEnterNA2.Click += new System.EventHandler(this.btnEnterNA2_Click);
            // 
            // label135
            // 
            this.label135.Location = new System.Drawing.Point(3, 299);
            this.label135.Name = "VR01gb19OeMrB1p3Xqov";
            this.label135.Size = new System.Drawing.Size(86, 20);
            this.label135.TabIndex = 34;
            this.label135.Text = "Remark File";
            this.label135.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(6, 268);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(83, 20);
            this.lblRemark.TabIndex = 31;
            this.lblRemark.Text = "";
            this.lblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCsvPathname
            // 
            this.txtCsvPathname.Location = new System.Drawing.Point(90, 39);
            this.txtCsvPathname.Name = "txtCsvPathname";
            this.txtCsvPathname.Size = new System.Drawing.Size(276, 20);
            this.txtCsvPathname.TabIndex = 4;
            this.toolTip.SetToolTip(this.txtCsvPathname, "");
            // 
            // lblCsvPathname
            // 
            this.lblCsvPathname.Location = new System.Drawing.Point(7, 39);
            this.lblCsvPathname.Name = "lblCsvPathname";
            this.lblCsvPathname.Size = new System.Drawing.Size(83, 20);
            this.lblCsvPathname.TabIndex = 3;
            this.lblCsvPathname.Text = "";
            this.lblCsvPathname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpenRemarkFile
            // 
            this.btnOpenRemarkFile.Location = new System.Drawing.Point(659, 295);
            this.btnOpenRemarkFile.Name = "JgM15fr9CLpCrOSNm9fc";
            this.btnOpenRemarkFile.Size = new System.Drawing.Size(71, 23);
            this.btnOpenRemarkFile.TabIndex = 36;
            this.btnOpenRemarkFile.Text = "Open";
            this.btnOpenRemarkFile.UseVisualStyleBackColor = true;
            this.btnOpenRemarkFile.Click += new System.EventHandler(this.btnOpenRemarkFile_Click);
            // 
            // btnOpenRemark
            // 
            this.btnOpenRemark.Enabled = false;
            this.btnOpenRemark.Location = new System.Drawing.Point(659, 266);
            this.btnOpenRemark.Name = "btnOpenRemark";
            this.btnOpenRemark.Size = new System.Drawing.Size(71, 23);
            this.btnOpenRemark.TabIndex = 33;
            this.btnOpenRemark.Text = "Open";
            this.btnOpenRemark.UseVisualStyleBackColor = true;
            this.btnOpenRemark.Click += new System.EventHandler(this.btnOpenRemark_Click);
            // 
            // btnBrowseCsvFile
            // 
            this.btnBrowseCsvFile.Location = new System.Drawing.Point(655, 9);
            this.btnBrowseCsvFile.Name = "FZC1Iw8JvaEg1ydklxTU";
            this.btnBrowseCsvFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseCsvFile.TabIndex = 1;
            this.btnBrowseCsvFile.Text = "Browse...";
            this.btnBrowseCsvFile.UseVisualStyleBackColor = true;
            this.btnBrowseCsvFile.Click += new System.EventHandler(this.btnBrowseCsvFile_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCaption,
            this.lblTimeRemaining,
            this.tsProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 482);
            this.statusStrip1.Name = "Ze81QZp0pninbW41EGsV";
            this.statusStrip1.Size = new System.Drawing.Size(767, 23);
            this.statusStrip1.TabIndex = 58;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblCaption
            // 
            this.lblCaption.Name = "lCM1gkZcdojaF1VYCtgO";
            this.lblCaption.Size = new System.Drawing.Size(42, 18);
            this.lblCaption.Text = "Label";
            // 
            // lblTimeRemaining
            // 
            this.lblTimeRemaining.Name = "ow51UcGZcCyMIxtyfPhk";
            this.lblTimeRemaining.Size = new System.Drawing.Size(528, 18);
            this.lblTimeRemaining.Spring = true;
            this.lblTimeRemaining.Text = "५७२९২९१३१९८४५३९०१५५८३०१";
            this.lblTimeRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "veD1jEmBeAzvsIsGXybd";
            this.tsProgressBar.Size = new System.Drawing.Size(180, 17);
            // 
            // frmHabitat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 505);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ai01VGp7Bl3mYtl7S6G0";
            this.Tag = "TGN1Sl9x0MoRpAUycgNW";
            this.Text = "Settings - Fish Habitat Model ";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmHabitat_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmHabitat_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabDSSFile.ResumeLayout(false);
            this.tabDSSFile.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.grpLocationType.ResumeLayout(false);
            this.grpLocationType.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabCsv.ResumeLayout(false);
            this.tabCsv.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grResources.ResumeLayout(false);
            this.grResources.PerformLayout();
            this.grpCsvLocation.ResumeLayout(false);
            this.grpCsvLocation.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
