using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmSedORGInput : Form
    {
        /// <summary>
        /// tabControl is added first so its Fill dock takes the remaining space.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSedORGInput));
            this.grpButtons = new System.Windows.Forms.GroupBox();
            this.lblBedLayers = new System.Windows.Forms.Label();
            this.lblNoncohesiveCount = new System.Windows.Forms.Label();
            this.txtBedLayers = new System.Windows.Forms.TextBox();
            this.txtNoncohesiveCount = new System.Windows.Forms.TextBox();
            this.lblCohesiveCount = new System.Windows.Forms.Label();
            this.lblClassCounts = new System.Windows.Forms.Label();
            this.txtCohesiveCount = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelInitial = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.grpTransport = new System.Windows.Forms.GroupBox();
            this.chkBedload = new System.Windows.Forms.CheckBox();
            this.chkNoncohesive = new System.Windows.Forms.CheckBox();
            this.chkCohesive = new System.Windows.Forms.CheckBox();
            this.tabCohesive = new System.Windows.Forms.TabPage();
            this.grpCohesiveClasses = new System.Windows.Forms.GroupBox();
            this.gridCohesive = new System.Windows.Forms.DataGridView();
            this.panelCohesive = new System.Windows.Forms.Panel();
            this.grpCohesiveOptions = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSedMdMax = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSedMdMin = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.chkCohesiveBedResuspension = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkCohesiveArmoring = new System.Windows.Forms.CheckBox();
            this.txtCohesiveDiagnostics = new System.Windows.Forms.TextBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.tabNoncohesive = new System.Windows.Forms.TabPage();
            this.grpNoncohesiveClasses = new System.Windows.Forms.GroupBox();
            this.gridNoncohesive = new System.Windows.Forms.DataGridView();
            this.panelNoncohesive = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.grpNoncohesiveDiagnostics = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txtNoncohesiveDiagnostics = new System.Windows.Forms.TextBox();
            this.grpNoncohesiveMethod = new System.Windows.Forms.GroupBox();
            this.rdoNoncohesiveMethod5 = new System.Windows.Forms.RadioButton();
            this.rdoNoncohesiveMethod4 = new System.Windows.Forms.RadioButton();
            this.rdoNoncohesiveMethod2 = new System.Windows.Forms.RadioButton();
            this.rdoNoncohesiveMethod3 = new System.Windows.Forms.RadioButton();
            this.rdoNoncohesiveMethod1 = new System.Windows.Forms.RadioButton();
            this.rdoNoncohesiveMethod0 = new System.Windows.Forms.RadioButton();
            this.chkNoncohesiveOption = new System.Windows.Forms.CheckBox();
            this.tabBedload = new System.Windows.Forms.TabPage();
            this.chkBedloadOption = new System.Windows.Forms.CheckBox();
            this.txtBedloadFactor = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cboBedloadFunction = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.scrollClass = new System.Windows.Forms.HScrollBar();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tabBed = new System.Windows.Forms.TabPage();
            this.grpClassMax = new System.Windows.Forms.GroupBox();
            this.gridClassMax = new System.Windows.Forms.DataGridView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.grpBedMechanics = new System.Windows.Forms.GroupBox();
            this.txtBmech3 = new System.Windows.Forms.TextBox();
            this.txtBmech5 = new System.Windows.Forms.TextBox();
            this.txtBmech2 = new System.Windows.Forms.TextBox();
            this.txtBmech4 = new System.Windows.Forms.TextBox();
            this.txtBmech1 = new System.Windows.Forms.TextBox();
            this.txtBmechK = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtSedVrdt = new System.Windows.Forms.TextBox();
            this.txtBmech = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.grpBedProperties = new System.Windows.Forms.GroupBox();
            this.txtMaxBedThickness = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtSedVdrm = new System.Windows.Forms.TextBox();
            this.txtSedVdrd = new System.Windows.Forms.TextBox();
            this.txtBedPorosity = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkMorphology = new System.Windows.Forms.CheckBox();
            this.tabArmoring = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.chkBedMap = new System.Windows.Forms.CheckBox();
            this.grpEffects = new System.Windows.Forms.GroupBox();
            this.rdoEffect2 = new System.Windows.Forms.RadioButton();
            this.rdoEffect1 = new System.Windows.Forms.RadioButton();
            this.rdoEffect0 = new System.Windows.Forms.RadioButton();
            this.label35 = new System.Windows.Forms.Label();
            this.txtEffectCoefficient2 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtEffectCoefficient1 = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkArmorStartup = new System.Windows.Forms.CheckBox();
            this.grpArmorType = new System.Windows.Forms.GroupBox();
            this.rdoArmorType1 = new System.Windows.Forms.RadioButton();
            this.txtArmorLayerThickness = new System.Windows.Forms.TextBox();
            this.rdoArmorType0 = new System.Windows.Forms.RadioButton();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.rdoArmoring2 = new System.Windows.Forms.RadioButton();
            this.rdoArmoring1 = new System.Windows.Forms.RadioButton();
            this.rdoArmoring0 = new System.Windows.Forms.RadioButton();
            this.tabInitial = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.grpBedInitial = new System.Windows.Forms.GroupBox();
            this.rdoBedInitialSpatial = new System.Windows.Forms.RadioButton();
            this.rdoBedInitialConstant = new System.Windows.Forms.RadioButton();
            this.rdoInitial3 = new System.Windows.Forms.RadioButton();
            this.rdoInitial1 = new System.Windows.Forms.RadioButton();
            this.rdoInitial2 = new System.Windows.Forms.RadioButton();
            this.rdoInitialConstant = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpButtons.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelInitial.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grpTransport.SuspendLayout();
            this.tabCohesive.SuspendLayout();
            this.grpCohesiveClasses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCohesive)).BeginInit();
            this.panelCohesive.SuspendLayout();
            this.grpCohesiveOptions.SuspendLayout();
            this.tabNoncohesive.SuspendLayout();
            this.grpNoncohesiveClasses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNoncohesive)).BeginInit();
            this.panelNoncohesive.SuspendLayout();
            this.grpNoncohesiveDiagnostics.SuspendLayout();
            this.grpNoncohesiveMethod.SuspendLayout();
            this.tabBedload.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabBed.SuspendLayout();
            this.grpClassMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClassMax)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.grpBedMechanics.SuspendLayout();
            this.grpBedProperties.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabArmoring.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.grpEffects.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.grpArmorType.SuspendLayout();
            this.tabInitial.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.grpBedInitial.SuspendLayout();
            this.SuspendLayout();
            //
            // grpButtons
            //
            this.grpButtons.Controls.Add(this.lblBedLayers);
            this.grpButtons.Controls.Add(this.lblNoncohesiveCount);
            this.grpButtons.Controls.Add(this.txtBedLayers);
            this.grpButtons.Controls.Add(this.txtNoncohesiveCount);
            this.grpButtons.Controls.Add(this.lblCohesiveCount);
            this.grpButtons.Controls.Add(this.lblClassCounts);
            this.grpButtons.Controls.Add(this.txtCohesiveCount);
            this.grpButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpButtons.Location = new System.Drawing.Point(0, 0);
            this.grpButtons.Name = "grpButtons";
            this.grpButtons.Size = new System.Drawing.Size(711, 71);
            this.grpButtons.TabIndex = 0;
            this.grpButtons.TabStop = false;
            this.grpButtons.Text = "UCj58ICIiC3v";
            //
            // lblBedLayers
            //
            this.lblBedLayers.Location = new System.Drawing.Point(6, 19);
            this.lblBedLayers.Name = "lblBedLayers";
            this.lblBedLayers.Size = new System.Drawing.Size(163, 20);
            this.lblBedLayers.TabIndex = 0;
            this.lblBedLayers.Text = "MRDVl2BQ4m";
            this.lblBedLayers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblNoncohesiveCount
            //
            this.lblNoncohesiveCount.AutoSize = true;
            this.lblNoncohesiveCount.Font = new System.Drawing.Font("KCWvBvH2UH", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoncohesiveCount.Location = new System.Drawing.Point(67, 47);
            this.lblNoncohesiveCount.Name = "lblNoncohesiveCount";
            this.lblNoncohesiveCount.Size = new System.Drawing.Size(466, 14);
            this.lblNoncohesiveCount.TabIndex = 7;
            this.lblNoncohesiveCount.Text = "NmiEOYBYB6";
            //
            // txtBedLayers
            //
            this.txtBedLayers.Location = new System.Drawing.Point(536, 19);
            this.txtBedLayers.Name = "txtBedLayers";
            this.txtBedLayers.Size = new System.Drawing.Size(48, 20);
            this.txtBedLayers.TabIndex = 5;
            this.txtBedLayers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBedLayers_KeyDown);
            this.txtBedLayers.Leave += new System.EventHandler(this.txtBedLayers_Leave);
            //
            // txtNoncohesiveCount
            //
            this.txtNoncohesiveCount.Location = new System.Drawing.Point(340, 19);
            this.txtNoncohesiveCount.Name = "txtNoncohesiveCount";
            this.txtNoncohesiveCount.Size = new System.Drawing.Size(48, 20);
            this.txtNoncohesiveCount.TabIndex = 3;
            this.txtNoncohesiveCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoncohesiveCount_KeyDown);
            this.txtNoncohesiveCount.Leave += new System.EventHandler(this.txtNoncohesiveCount_Leave);
            //
            // lblCohesiveCount
            //
            this.lblCohesiveCount.Location = new System.Drawing.Point(417, 19);
            this.lblCohesiveCount.Name = "lblCohesiveCount";
            this.lblCohesiveCount.Size = new System.Drawing.Size(116, 20);
            this.lblCohesiveCount.TabIndex = 4;
            this.lblCohesiveCount.Text = "KPg4NnanJH";
            this.lblCohesiveCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCohesiveCount.Click += new System.EventHandler(this.lblCohesiveCount_Click);
            //
            // lblClassCounts
            //
            this.lblClassCounts.Location = new System.Drawing.Point(239, 19);
            this.lblClassCounts.Name = "lblClassCounts";
            this.lblClassCounts.Size = new System.Drawing.Size(97, 20);
            this.lblClassCounts.TabIndex = 2;
            this.lblClassCounts.Text = "60oioWEa4B";
            this.lblClassCounts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCohesiveCount
            //
            this.txtCohesiveCount.Location = new System.Drawing.Point(172, 19);
            this.txtCohesiveCount.Name = "txtCohesiveCount";
            this.txtCohesiveCount.Size = new System.Drawing.Size(48, 20);
            this.txtCohesiveCount.TabIndex = 1;
            this.txtCohesiveCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCohesiveCount_KeyDown);
            this.txtCohesiveCount.Leave += new System.EventHandler(this.txtCohesiveCount_Leave);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(591, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "YSTKRX7r0l";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(507, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 46;
            this.btnOK.Text = "nrdFh0gtC7";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // statusStrip
            //
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1,
            this.statusLabel2,
            this.statusLabel3,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 503);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(711, 22);
            this.statusStrip.TabIndex = 90;
            this.statusStrip.Tag = "";
            this.statusStrip.Text = "fFKv2kSpq8";
            //
            // statusLabel1
            //
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(0, 17);
            //
            // statusLabel2
            //
            this.statusLabel2.Name = "statusLabel2";
            this.statusLabel2.Size = new System.Drawing.Size(0, 17);
            //
            // statusLabel3
            //
            this.statusLabel3.Name = "statusLabel3";
            this.statusLabel3.Size = new System.Drawing.Size(696, 17);
            this.statusLabel3.Spring = true;
            //
            // progressBar
            //
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(180, 16);
            this.progressBar.Visible = false;
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // panelInitial
            //
            this.panelInitial.Controls.Add(this.btnCancel);
            this.panelInitial.Controls.Add(this.btnOK);
            this.panelInitial.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInitial.Location = new System.Drawing.Point(0, 457);
            this.panelInitial.Name = "panelInitial";
            this.panelInitial.Size = new System.Drawing.Size(711, 46);
            this.panelInitial.TabIndex = 91;
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabCohesive);
            this.tabControl.Controls.Add(this.tabNoncohesive);
            this.tabControl.Controls.Add(this.tabBedload);
            this.tabControl.Controls.Add(this.tabBed);
            this.tabControl.Controls.Add(this.tabArmoring);
            this.tabControl.Controls.Add(this.tabInitial);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 71);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(711, 386);
            this.tabControl.TabIndex = 50;
            //
            // tabGeneral
            //
            this.tabGeneral.Controls.Add(this.groupBox1);
            this.tabGeneral.Controls.Add(this.groupBox3);
            this.tabGeneral.Controls.Add(this.groupBox4);
            this.tabGeneral.Controls.Add(this.grpTransport);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(703, 360);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "Mmdidzfsl3";
            this.tabGeneral.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton6);
            this.groupBox1.Location = new System.Drawing.Point(259, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 307);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "z1awxmfm1u";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Location = new System.Drawing.Point(101, 246);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 47);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "F3A62z7lUR";
            //
            // comboBox1
            //
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "WVzGnZSQEx",
            "OqxbJondkY",
            "CIkFR9TtZs",
            "IkQJnlCKwz"});
            this.comboBox1.Location = new System.Drawing.Point(64, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(240, 21);
            this.comboBox1.TabIndex = 13;
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(386, 220);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(40, 20);
            this.textBox1.TabIndex = 11;
            this.toolTip.SetToolTip(this.textBox1, "NEh5ERl1g9");
            //
            // checkBox1
            //
            this.checkBox1.Location = new System.Drawing.Point(12, 170);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox1.Size = new System.Drawing.Size(413, 20);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "iJhnKc6wRG";
            this.checkBox1.UseVisualStyleBackColor = true;
            //
            // textBox2
            //
            this.textBox2.Location = new System.Drawing.Point(386, 194);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(40, 20);
            this.textBox2.TabIndex = 9;
            this.toolTip.SetToolTip(this.textBox2, "RI19isRpXs");
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(4, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(421, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "ri6Yiryb8B";
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(75, 219);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(308, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "gLBi9estYe";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(119, 193);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(265, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "DAj3OI8Yh6";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // radioButton1
            //
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 131);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(316, 17);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "WcYz0W9D6m";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            //
            // radioButton2
            //
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 109);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(304, 17);
            this.radioButton2.TabIndex = 4;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "S38H88ybWC";
            this.toolTip.SetToolTip(this.radioButton2, "aCTLSMUPYp");
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            //
            // radioButton3
            //
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(12, 87);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(250, 17);
            this.radioButton3.TabIndex = 3;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "rfWm2zx5m5";
            this.toolTip.SetToolTip(this.radioButton3, "6myAeYkfee");
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            //
            // radioButton4
            //
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(12, 65);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(308, 17);
            this.radioButton4.TabIndex = 2;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "83BGuhgOI8";
            this.toolTip.SetToolTip(this.radioButton4, "wuFSAAWvQ3");
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            //
            // radioButton5
            //
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(12, 43);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(209, 17);
            this.radioButton5.TabIndex = 1;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "olYbvJttnB";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            //
            // radioButton6
            //
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(12, 21);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(179, 17);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "h51Q9WZUl2";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.checkBox2);
            this.groupBox3.Controls.Add(this.textBox14);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(20, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(228, 97);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "lGhXPIW5DD";
            //
            // checkBox2
            //
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox2.Location = new System.Drawing.Point(9, 66);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(208, 20);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "ZjWYAyFu9X";
            this.checkBox2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox2.UseVisualStyleBackColor = true;
            //
            // textBox14
            //
            this.textBox14.Location = new System.Drawing.Point(178, 39);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(40, 20);
            this.textBox14.TabIndex = 3;
            this.toolTip.SetToolTip(this.textBox14, "PaPv4KohKW");
            //
            // label39
            //
            this.label39.Location = new System.Drawing.Point(19, 39);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(158, 20);
            this.label39.TabIndex = 2;
            this.label39.Text = "tNDPvRyl6y";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // textBox3
            //
            this.textBox3.Location = new System.Drawing.Point(178, 13);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(40, 20);
            this.textBox3.TabIndex = 1;
            this.toolTip.SetToolTip(this.textBox3, "camvYT3Xva");
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(19, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(158, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "qIBPnW8hPp";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.textBox4);
            this.groupBox4.Controls.Add(this.textBox5);
            this.groupBox4.Controls.Add(this.comboBox2);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(20, 118);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(228, 106);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "xnCJu2dItk";
            //
            // textBox4
            //
            this.textBox4.Enabled = false;
            this.textBox4.Location = new System.Drawing.Point(178, 78);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(40, 20);
            this.textBox4.TabIndex = 4;
            this.textBox4.Text = "l0ND7X5Oux";
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // textBox5
            //
            this.textBox5.Enabled = false;
            this.textBox5.Location = new System.Drawing.Point(178, 52);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(40, 20);
            this.textBox5.TabIndex = 2;
            this.textBox5.Text = "HhnVaOf42Z";
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // comboBox2
            //
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "iyFzVMn5T3",
            "7YNJqJ5CSN",
            "gKetDto6Nx"});
            this.comboBox2.Location = new System.Drawing.Point(41, 21);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(177, 21);
            this.comboBox2.TabIndex = 0;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(46, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "89DhN16bkR";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(6, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(171, 20);
            this.label6.TabIndex = 1;
            this.label6.Text = "K6yfxqHO2e";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpTransport
            //
            this.grpTransport.Controls.Add(this.chkBedload);
            this.grpTransport.Controls.Add(this.chkNoncohesive);
            this.grpTransport.Controls.Add(this.chkCohesive);
            this.grpTransport.Location = new System.Drawing.Point(20, 20);
            this.grpTransport.Name = "grpTransport";
            this.grpTransport.Size = new System.Drawing.Size(228, 93);
            this.grpTransport.TabIndex = 0;
            this.grpTransport.TabStop = false;
            this.grpTransport.Text = "v0FrFflqYh";
            //
            // chkBedload
            //
            this.chkBedload.AutoSize = true;
            this.chkBedload.Location = new System.Drawing.Point(17, 65);
            this.chkBedload.Name = "chkBedload";
            this.chkBedload.Size = new System.Drawing.Size(87, 17);
            this.chkBedload.TabIndex = 2;
            this.chkBedload.Text = "US6NNIJC6w";
            this.chkBedload.UseVisualStyleBackColor = true;
            this.chkBedload.CheckedChanged += new System.EventHandler(this.chkBedload_CheckedChanged);
            //
            // chkNoncohesive
            //
            this.chkNoncohesive.AutoSize = true;
            this.chkNoncohesive.Location = new System.Drawing.Point(17, 43);
            this.chkNoncohesive.Name = "chkNoncohesive";
            this.chkNoncohesive.Size = new System.Drawing.Size(141, 17);
            this.chkNoncohesive.TabIndex = 1;
            this.chkNoncohesive.Text = "uJcY5Jk0Qz";
            this.chkNoncohesive.UseVisualStyleBackColor = true;
            this.chkNoncohesive.CheckedChanged += new System.EventHandler(this.chkNoncohesive_CheckedChanged);
            //
            // chkCohesive
            //
            this.chkCohesive.AutoSize = true;
            this.chkCohesive.Location = new System.Drawing.Point(17, 21);
            this.chkCohesive.Name = "chkCohesive";
            this.chkCohesive.Size = new System.Drawing.Size(118, 17);
            this.chkCohesive.TabIndex = 0;
            this.chkCohesive.Text = "smOvF5tJQw";
            this.chkCohesive.UseVisualStyleBackColor = true;
            this.chkCohesive.CheckedChanged += new System.EventHandler(this.chkCohesive_CheckedChanged);
            //
            // tabCohesive
            //
            this.tabCohesive.Controls.Add(this.grpCohesiveClasses);
            this.tabCohesive.Controls.Add(this.panelCohesive);
            this.tabCohesive.Location = new System.Drawing.Point(4, 22);
            this.tabCohesive.Name = "tabCohesive";
            this.tabCohesive.Padding = new System.Windows.Forms.Padding(8);
            this.tabCohesive.Size = new System.Drawing.Size(703, 360);
            this.tabCohesive.TabIndex = 1;
            this.tabCohesive.Text = "3N8ejXSnm6";
            this.tabCohesive.UseVisualStyleBackColor = true;
            //
            // grpCohesiveClasses
            //
            this.grpCohesiveClasses.Controls.Add(this.gridCohesive);
            this.grpCohesiveClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCohesiveClasses.Location = new System.Drawing.Point(225, 8);
            this.grpCohesiveClasses.Name = "grpCohesiveClasses";
            this.grpCohesiveClasses.Padding = new System.Windows.Forms.Padding(5);
            this.grpCohesiveClasses.Size = new System.Drawing.Size(470, 344);
            this.grpCohesiveClasses.TabIndex = 20;
            this.grpCohesiveClasses.TabStop = false;
            this.grpCohesiveClasses.Text = "8y3yrRbWF6";
            //
            // gridCohesive
            //
            this.gridCohesive.AllowUserToAddRows = false;
            this.gridCohesive.AllowUserToDeleteRows = false;
            this.gridCohesive.AllowUserToResizeRows = false;
            this.gridCohesive.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridCohesive.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCohesive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCohesive.Location = new System.Drawing.Point(5, 18);
            this.gridCohesive.Name = "gridCohesive";
            this.gridCohesive.RowHeadersVisible = false;
            this.gridCohesive.RowHeadersWidth = 51;
            this.gridCohesive.Size = new System.Drawing.Size(460, 321);
            this.gridCohesive.TabIndex = 0;
            this.toolTip.SetToolTip(this.gridCohesive, "cJLNXM2hkg");
            this.gridCohesive.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridCohesive_CellFormatting);
            this.gridCohesive.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.gridCohesive_CellStateChanged);
            this.gridCohesive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridCohesive_KeyDown);
            //
            // panelCohesive
            //
            this.panelCohesive.Controls.Add(this.grpCohesiveOptions);
            this.panelCohesive.Controls.Add(this.chkCohesiveBedResuspension);
            this.panelCohesive.Controls.Add(this.label11);
            this.panelCohesive.Controls.Add(this.chkCohesiveArmoring);
            this.panelCohesive.Controls.Add(this.txtCohesiveDiagnostics);
            this.panelCohesive.Controls.Add(this.checkBox4);
            this.panelCohesive.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCohesive.Location = new System.Drawing.Point(8, 8);
            this.panelCohesive.Name = "panelCohesive";
            this.panelCohesive.Size = new System.Drawing.Size(217, 344);
            this.panelCohesive.TabIndex = 19;
            //
            // grpCohesiveOptions
            //
            this.grpCohesiveOptions.Controls.Add(this.label7);
            this.grpCohesiveOptions.Controls.Add(this.label8);
            this.grpCohesiveOptions.Controls.Add(this.txtSedMdMax);
            this.grpCohesiveOptions.Controls.Add(this.label9);
            this.grpCohesiveOptions.Controls.Add(this.txtSedMdMin);
            this.grpCohesiveOptions.Controls.Add(this.label10);
            this.grpCohesiveOptions.Controls.Add(this.checkBox3);
            this.grpCohesiveOptions.Location = new System.Drawing.Point(5, 115);
            this.grpCohesiveOptions.Name = "grpCohesiveOptions";
            this.grpCohesiveOptions.Size = new System.Drawing.Size(206, 99);
            this.grpCohesiveOptions.TabIndex = 4;
            this.grpCohesiveOptions.TabStop = false;
            this.grpCohesiveOptions.Text = "dlcRyJ2h5Z";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(146, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "kFaLew1BL9";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(146, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "syk5jM3GA4";
            //
            // txtSedMdMax
            //
            this.txtSedMdMax.Location = new System.Drawing.Point(64, 70);
            this.txtSedMdMax.Name = "txtSedMdMax";
            this.txtSedMdMax.Size = new System.Drawing.Size(77, 20);
            this.txtSedMdMax.TabIndex = 5;
            this.txtSedMdMax.Text = "BVuvyZZ68Y";
            //
            // label9
            //
            this.label9.Location = new System.Drawing.Point(4, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 20);
            this.label9.TabIndex = 4;
            this.label9.Text = "GIUdGdafQA";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtSedMdMin
            //
            this.txtSedMdMin.Location = new System.Drawing.Point(64, 46);
            this.txtSedMdMin.Name = "txtSedMdMin";
            this.txtSedMdMin.Size = new System.Drawing.Size(77, 20);
            this.txtSedMdMin.TabIndex = 2;
            this.txtSedMdMin.Text = "IlRJQYl6tI";
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(7, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 20);
            this.label10.TabIndex = 1;
            this.label10.Text = "O1MaDEITGN";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // checkBox3
            //
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(18, 23);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(94, 17);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "ONQwe87nYS";
            this.toolTip.SetToolTip(this.checkBox3, "DTI0LKPzzG");
            this.checkBox3.UseVisualStyleBackColor = true;
            //
            // chkCohesiveBedResuspension
            //
            this.chkCohesiveBedResuspension.Location = new System.Drawing.Point(28, 77);
            this.chkCohesiveBedResuspension.Name = "chkCohesiveBedResuspension";
            this.chkCohesiveBedResuspension.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkCohesiveBedResuspension.Size = new System.Drawing.Size(183, 17);
            this.chkCohesiveBedResuspension.TabIndex = 3;
            this.chkCohesiveBedResuspension.Text = "N5EzTTjtES";
            this.toolTip.SetToolTip(this.chkCohesiveBedResuspension, "IBniVCFM18");
            this.chkCohesiveBedResuspension.UseVisualStyleBackColor = true;
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(8, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 20);
            this.label11.TabIndex = 0;
            this.label11.Text = "rA6Ij7tGEk";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chkCohesiveArmoring
            //
            this.chkCohesiveArmoring.Location = new System.Drawing.Point(34, 54);
            this.chkCohesiveArmoring.Name = "chkCohesiveArmoring";
            this.chkCohesiveArmoring.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkCohesiveArmoring.Size = new System.Drawing.Size(177, 17);
            this.chkCohesiveArmoring.TabIndex = 2;
            this.chkCohesiveArmoring.Text = "9EWDBOMVYm";
            this.chkCohesiveArmoring.UseVisualStyleBackColor = true;
            //
            // txtCohesiveDiagnostics
            //
            this.txtCohesiveDiagnostics.Location = new System.Drawing.Point(171, 5);
            this.txtCohesiveDiagnostics.Name = "txtCohesiveDiagnostics";
            this.txtCohesiveDiagnostics.Size = new System.Drawing.Size(40, 20);
            this.txtCohesiveDiagnostics.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtCohesiveDiagnostics, "rBBUdrg4Vm");
            //
            // checkBox4
            //
            this.checkBox4.Location = new System.Drawing.Point(34, 31);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox4.Size = new System.Drawing.Size(177, 17);
            this.checkBox4.TabIndex = 1;
            this.checkBox4.Text = "XnkCYVLPCv";
            this.toolTip.SetToolTip(this.checkBox4, "LV12yAnLJF");
            this.checkBox4.UseVisualStyleBackColor = true;
            //
            // tabNoncohesive
            //
            this.tabNoncohesive.Controls.Add(this.grpNoncohesiveClasses);
            this.tabNoncohesive.Controls.Add(this.panelNoncohesive);
            this.tabNoncohesive.Location = new System.Drawing.Point(4, 22);
            this.tabNoncohesive.Name = "tabNoncohesive";
            this.tabNoncohesive.Padding = new System.Windows.Forms.Padding(8);
            this.tabNoncohesive.Size = new System.Drawing.Size(703, 360);
            this.tabNoncohesive.TabIndex = 2;
            this.tabNoncohesive.Text = "VZ8Qb9X9se";
            this.tabNoncohesive.UseVisualStyleBackColor = true;
            //
            // grpNoncohesiveClasses
            //
            this.grpNoncohesiveClasses.Controls.Add(this.gridNoncohesive);
            this.grpNoncohesiveClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNoncohesiveClasses.Location = new System.Drawing.Point(216, 8);
            this.grpNoncohesiveClasses.Name = "grpNoncohesiveClasses";
            this.grpNoncohesiveClasses.Padding = new System.Windows.Forms.Padding(5);
            this.grpNoncohesiveClasses.Size = new System.Drawing.Size(479, 344);
            this.grpNoncohesiveClasses.TabIndex = 31;
            this.grpNoncohesiveClasses.TabStop = false;
            this.grpNoncohesiveClasses.Text = "4V5jxkrfO5";
            //
            // gridNoncohesive
            //
            this.gridNoncohesive.AllowUserToAddRows = false;
            this.gridNoncohesive.AllowUserToDeleteRows = false;
            this.gridNoncohesive.AllowUserToResizeRows = false;
            this.gridNoncohesive.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridNoncohesive.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNoncohesive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridNoncohesive.Location = new System.Drawing.Point(5, 18);
            this.gridNoncohesive.Name = "gridNoncohesive";
            this.gridNoncohesive.RowHeadersVisible = false;
            this.gridNoncohesive.RowHeadersWidth = 51;
            this.gridNoncohesive.Size = new System.Drawing.Size(469, 321);
            this.gridNoncohesive.TabIndex = 0;
            this.toolTip.SetToolTip(this.gridNoncohesive, "l3yotZD8yG");
            this.gridNoncohesive.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridNoncohesive_CellFormatting);
            this.gridNoncohesive.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.gridNoncohesive_CellStateChanged);
            this.gridNoncohesive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridNoncohesive_KeyDown);
            //
            // panelNoncohesive
            //
            this.panelNoncohesive.Controls.Add(this.label12);
            this.panelNoncohesive.Controls.Add(this.grpNoncohesiveDiagnostics);
            this.panelNoncohesive.Controls.Add(this.txtNoncohesiveDiagnostics);
            this.panelNoncohesive.Controls.Add(this.grpNoncohesiveMethod);
            this.panelNoncohesive.Controls.Add(this.chkNoncohesiveOption);
            this.panelNoncohesive.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNoncohesive.Location = new System.Drawing.Point(8, 8);
            this.panelNoncohesive.Name = "panelNoncohesive";
            this.panelNoncohesive.Size = new System.Drawing.Size(208, 344);
            this.panelNoncohesive.TabIndex = 30;
            //
            // label12
            //
            this.label12.Location = new System.Drawing.Point(3, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(154, 20);
            this.label12.TabIndex = 0;
            this.label12.Text = "kFXXUsvQ0u";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpNoncohesiveDiagnostics
            //
            this.grpNoncohesiveDiagnostics.Controls.Add(this.button1);
            this.grpNoncohesiveDiagnostics.Controls.Add(this.button2);
            this.grpNoncohesiveDiagnostics.Location = new System.Drawing.Point(12, 231);
            this.grpNoncohesiveDiagnostics.Name = "grpNoncohesiveDiagnostics";
            this.grpNoncohesiveDiagnostics.Size = new System.Drawing.Size(190, 104);
            this.grpNoncohesiveDiagnostics.TabIndex = 29;
            this.grpNoncohesiveDiagnostics.TabStop = false;
            this.grpNoncohesiveDiagnostics.Text = "8TIRwIMARA";
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(17, 62);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(101, 31);
            this.button1.TabIndex = 1;
            this.button1.Text = "fCisLZY8JO";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(17, 24);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 31);
            this.button2.TabIndex = 0;
            this.button2.Text = "oKuB9Zupr9";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // txtNoncohesiveDiagnostics
            //
            this.txtNoncohesiveDiagnostics.Location = new System.Drawing.Point(162, 19);
            this.txtNoncohesiveDiagnostics.Name = "txtNoncohesiveDiagnostics";
            this.txtNoncohesiveDiagnostics.Size = new System.Drawing.Size(40, 20);
            this.txtNoncohesiveDiagnostics.TabIndex = 1;
            this.txtNoncohesiveDiagnostics.Text = "fp49oPh7tC";
            this.toolTip.SetToolTip(this.txtNoncohesiveDiagnostics, "s2eyPKqr9v");
            //
            // grpNoncohesiveMethod
            //
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod5);
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod4);
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod2);
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod3);
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod1);
            this.grpNoncohesiveMethod.Controls.Add(this.rdoNoncohesiveMethod0);
            this.grpNoncohesiveMethod.Location = new System.Drawing.Point(12, 65);
            this.grpNoncohesiveMethod.Name = "grpNoncohesiveMethod";
            this.grpNoncohesiveMethod.Size = new System.Drawing.Size(190, 159);
            this.grpNoncohesiveMethod.TabIndex = 28;
            this.grpNoncohesiveMethod.TabStop = false;
            this.grpNoncohesiveMethod.Text = "F05fAAdPHD";
            //
            // rdoNoncohesiveMethod5
            //
            this.rdoNoncohesiveMethod5.AutoSize = true;
            this.rdoNoncohesiveMethod5.Location = new System.Drawing.Point(17, 129);
            this.rdoNoncohesiveMethod5.Name = "rdoNoncohesiveMethod5";
            this.rdoNoncohesiveMethod5.Size = new System.Drawing.Size(108, 17);
            this.rdoNoncohesiveMethod5.TabIndex = 5;
            this.rdoNoncohesiveMethod5.TabStop = true;
            this.rdoNoncohesiveMethod5.Tag = "shxvJKxFrn";
            this.rdoNoncohesiveMethod5.Text = "b5rpHeLbqB";
            this.toolTip.SetToolTip(this.rdoNoncohesiveMethod5, "xDA8slDiPg");
            this.rdoNoncohesiveMethod5.UseVisualStyleBackColor = true;
            //
            // rdoNoncohesiveMethod4
            //
            this.rdoNoncohesiveMethod4.AutoSize = true;
            this.rdoNoncohesiveMethod4.Location = new System.Drawing.Point(17, 107);
            this.rdoNoncohesiveMethod4.Name = "rdoNoncohesiveMethod4";
            this.rdoNoncohesiveMethod4.Size = new System.Drawing.Size(108, 17);
            this.rdoNoncohesiveMethod4.TabIndex = 4;
            this.rdoNoncohesiveMethod4.TabStop = true;
            this.rdoNoncohesiveMethod4.Tag = "ZxDILLlBI2";
            this.rdoNoncohesiveMethod4.Text = "PppRJGjB3K";
            this.toolTip.SetToolTip(this.rdoNoncohesiveMethod4, "7EV7BmupqM");
            this.rdoNoncohesiveMethod4.UseVisualStyleBackColor = true;
            //
            // rdoNoncohesiveMethod2
            //
            this.rdoNoncohesiveMethod2.AutoSize = true;
            this.rdoNoncohesiveMethod2.Location = new System.Drawing.Point(17, 85);
            this.rdoNoncohesiveMethod2.Name = "rdoNoncohesiveMethod2";
            this.rdoNoncohesiveMethod2.Size = new System.Drawing.Size(102, 17);
            this.rdoNoncohesiveMethod2.TabIndex = 3;
            this.rdoNoncohesiveMethod2.TabStop = true;
            this.rdoNoncohesiveMethod2.Tag = "vP7ZlYuN6v";
            this.rdoNoncohesiveMethod2.Text = "33SqRAlZKC";
            this.rdoNoncohesiveMethod2.UseVisualStyleBackColor = true;
            //
            // rdoNoncohesiveMethod3
            //
            this.rdoNoncohesiveMethod3.AutoSize = true;
            this.rdoNoncohesiveMethod3.Location = new System.Drawing.Point(17, 63);
            this.rdoNoncohesiveMethod3.Name = "rdoNoncohesiveMethod3";
            this.rdoNoncohesiveMethod3.Size = new System.Drawing.Size(64, 17);
            this.rdoNoncohesiveMethod3.TabIndex = 2;
            this.rdoNoncohesiveMethod3.TabStop = true;
            this.rdoNoncohesiveMethod3.Tag = "utoHO75NSe";
            this.rdoNoncohesiveMethod3.Text = "yYWCoGldip";
            this.rdoNoncohesiveMethod3.UseVisualStyleBackColor = true;
            //
            // rdoNoncohesiveMethod1
            //
            this.rdoNoncohesiveMethod1.AutoSize = true;
            this.rdoNoncohesiveMethod1.Location = new System.Drawing.Point(17, 41);
            this.rdoNoncohesiveMethod1.Name = "rdoNoncohesiveMethod1";
            this.rdoNoncohesiveMethod1.Size = new System.Drawing.Size(99, 17);
            this.rdoNoncohesiveMethod1.TabIndex = 1;
            this.rdoNoncohesiveMethod1.TabStop = true;
            this.rdoNoncohesiveMethod1.Tag = "Q5yKGGurp2";
            this.rdoNoncohesiveMethod1.Text = "BLl4uMEfxf";
            this.rdoNoncohesiveMethod1.UseVisualStyleBackColor = true;
            //
            // rdoNoncohesiveMethod0
            //
            this.rdoNoncohesiveMethod0.AutoSize = true;
            this.rdoNoncohesiveMethod0.Location = new System.Drawing.Point(17, 19);
            this.rdoNoncohesiveMethod0.Name = "rdoNoncohesiveMethod0";
            this.rdoNoncohesiveMethod0.Size = new System.Drawing.Size(80, 17);
            this.rdoNoncohesiveMethod0.TabIndex = 0;
            this.rdoNoncohesiveMethod0.TabStop = true;
            this.rdoNoncohesiveMethod0.Tag = "GOYHtrGNbX";
            this.rdoNoncohesiveMethod0.Text = "VZOQTBq6Bp";
            this.rdoNoncohesiveMethod0.UseVisualStyleBackColor = true;
            //
            // chkNoncohesiveOption
            //
            this.chkNoncohesiveOption.Location = new System.Drawing.Point(3, 43);
            this.chkNoncohesiveOption.Name = "chkNoncohesiveOption";
            this.chkNoncohesiveOption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkNoncohesiveOption.Size = new System.Drawing.Size(200, 20);
            this.chkNoncohesiveOption.TabIndex = 22;
            this.chkNoncohesiveOption.Text = "WyEsQIZnDA";
            this.toolTip.SetToolTip(this.chkNoncohesiveOption, "Y8GukzykM4");
            this.chkNoncohesiveOption.UseVisualStyleBackColor = true;
            //
            // tabBedload
            //
            this.tabBedload.Controls.Add(this.chkBedloadOption);
            this.tabBedload.Controls.Add(this.txtBedloadFactor);
            this.tabBedload.Controls.Add(this.label13);
            this.tabBedload.Controls.Add(this.cboBedloadFunction);
            this.tabBedload.Controls.Add(this.label14);
            this.tabBedload.Controls.Add(this.groupBox5);
            this.tabBedload.Controls.Add(this.groupBox6);
            this.tabBedload.Location = new System.Drawing.Point(4, 22);
            this.tabBedload.Name = "tabBedload";
            this.tabBedload.Size = new System.Drawing.Size(703, 360);
            this.tabBedload.TabIndex = 3;
            this.tabBedload.Text = "K2YDO43icL";
            this.tabBedload.UseVisualStyleBackColor = true;
            //
            // chkBedloadOption
            //
            this.chkBedloadOption.Location = new System.Drawing.Point(11, 249);
            this.chkBedloadOption.Name = "chkBedloadOption";
            this.chkBedloadOption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkBedloadOption.Size = new System.Drawing.Size(612, 20);
            this.chkBedloadOption.TabIndex = 19;
            this.chkBedloadOption.Text = "mVOnabGnE7";
            this.chkBedloadOption.UseVisualStyleBackColor = true;
            //
            // txtBedloadFactor
            //
            this.txtBedloadFactor.Location = new System.Drawing.Point(586, 223);
            this.txtBedloadFactor.Name = "txtBedloadFactor";
            this.txtBedloadFactor.Size = new System.Drawing.Size(37, 20);
            this.txtBedloadFactor.TabIndex = 17;
            this.toolTip.SetToolTip(this.txtBedloadFactor, "2MLKzMKccD");
            //
            // label13
            //
            this.label13.Location = new System.Drawing.Point(225, 223);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(361, 20);
            this.label13.TabIndex = 16;
            this.label13.Text = "CihZEnbAcd";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cboBedloadFunction
            //
            this.cboBedloadFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBedloadFunction.FormattingEnabled = true;
            this.cboBedloadFunction.Items.AddRange(new object[] {
            "iz9aYAaFQs",
            "o4Bx4CHEYg",
            "sUOxDBMQzP"});
            this.cboBedloadFunction.Location = new System.Drawing.Point(225, 195);
            this.cboBedloadFunction.Name = "cboBedloadFunction";
            this.cboBedloadFunction.Size = new System.Drawing.Size(400, 21);
            this.cboBedloadFunction.TabIndex = 15;
            //
            // label14
            //
            this.label14.Location = new System.Drawing.Point(8, 195);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(217, 20);
            this.label14.TabIndex = 2;
            this.label14.Text = "QdITQxNkMf";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.textBox6);
            this.groupBox5.Controls.Add(this.comboBox3);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new System.Drawing.Point(413, 24);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(212, 149);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "K6a8VL9ydj";
            //
            // textBox6
            //
            this.textBox6.Location = new System.Drawing.Point(164, 59);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(37, 20);
            this.textBox6.TabIndex = 14;
            this.textBox6.Text = "Jvxr9x7RGq";
            this.textBox6.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
            //
            // comboBox3
            //
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "2U7FvbYPgc",
            "GqQinLR2VD",
            "IJim9GIcIL",
            "SCrTLHzlsP"});
            this.comboBox3.Location = new System.Drawing.Point(18, 24);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(183, 21);
            this.comboBox3.TabIndex = 0;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            //
            // label15
            //
            this.label15.Location = new System.Drawing.Point(39, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(126, 20);
            this.label15.TabIndex = 13;
            this.label15.Text = "8afB0Ax0Y9";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.button3);
            this.groupBox6.Controls.Add(this.button4);
            this.groupBox6.Controls.Add(this.textBox7);
            this.groupBox6.Controls.Add(this.textBox8);
            this.groupBox6.Controls.Add(this.textBox9);
            this.groupBox6.Controls.Add(this.textBox10);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.scrollClass);
            this.groupBox6.Controls.Add(this.textBox11);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.textBox12);
            this.groupBox6.Controls.Add(this.textBox13);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Location = new System.Drawing.Point(8, 24);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(383, 149);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "fLAmcQnB5u";
            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(30, 114);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(174, 21);
            this.button3.TabIndex = 15;
            this.button3.Text = "Fjd1dwoZvH";
            this.toolTip.SetToolTip(this.button3, "2BjBQukQsB");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // button4
            //
            this.button4.Location = new System.Drawing.Point(211, 114);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(118, 21);
            this.button4.TabIndex = 16;
            this.button4.Text = "r32W4COXyi";
            this.toolTip.SetToolTip(this.button4, "0EQ8nyul4W");
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            //
            // textBox7
            //
            this.textBox7.Location = new System.Drawing.Point(331, 83);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(37, 20);
            this.textBox7.TabIndex = 14;
            this.toolTip.SetToolTip(this.textBox7, "wNrFC0tc2Y");
            //
            // textBox8
            //
            this.textBox8.Location = new System.Drawing.Point(331, 59);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(37, 20);
            this.textBox8.TabIndex = 8;
            this.toolTip.SetToolTip(this.textBox8, "faB0p4F4Iw");
            //
            // textBox9
            //
            this.textBox9.Location = new System.Drawing.Point(211, 83);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(37, 20);
            this.textBox9.TabIndex = 12;
            this.toolTip.SetToolTip(this.textBox9, "jGUDAikzCr");
            //
            // textBox10
            //
            this.textBox10.Location = new System.Drawing.Point(211, 59);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(37, 20);
            this.textBox10.TabIndex = 6;
            this.toolTip.SetToolTip(this.textBox10, "T2Teb1lUuu");
            //
            // label16
            //
            this.label16.Location = new System.Drawing.Point(132, 83);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(75, 20);
            this.label16.TabIndex = 11;
            this.label16.Text = "58Q26DbJ5H";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label17
            //
            this.label17.Location = new System.Drawing.Point(129, 59);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 20);
            this.label17.TabIndex = 5;
            this.label17.Text = "2gpBEth3xJ";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label18
            //
            this.label18.Location = new System.Drawing.Point(257, 83);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 20);
            this.label18.TabIndex = 13;
            this.label18.Text = "Gn66UPRMGY";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label19
            //
            this.label19.Location = new System.Drawing.Point(254, 59);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(73, 20);
            this.label19.TabIndex = 7;
            this.label19.Text = "S2HIBs5l23";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(4, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(139, 20);
            this.label20.TabIndex = 0;
            this.label20.Text = "DHfQj9r0gA";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // scrollClass
            //
            this.scrollClass.LargeChange = 1;
            this.scrollClass.Location = new System.Drawing.Point(198, 24);
            this.scrollClass.Minimum = 1;
            this.scrollClass.Name = "scrollClass";
            this.scrollClass.Size = new System.Drawing.Size(170, 20);
            this.scrollClass.TabIndex = 2;
            this.scrollClass.Value = 1;
            this.scrollClass.ValueChanged += new System.EventHandler(this.scrollClass_ValueChanged);
            //
            // textBox11
            //
            this.textBox11.Location = new System.Drawing.Point(86, 83);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(37, 20);
            this.textBox11.TabIndex = 10;
            this.toolTip.SetToolTip(this.textBox11, "45PtcstJhx");
            //
            // label21
            //
            this.label21.Location = new System.Drawing.Point(7, 83);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 20);
            this.label21.TabIndex = 9;
            this.label21.Text = "wdv0aMRsK5";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // textBox12
            //
            this.textBox12.Location = new System.Drawing.Point(151, 24);
            this.textBox12.Name = "textBox12";
            this.textBox12.ReadOnly = true;
            this.textBox12.Size = new System.Drawing.Size(37, 20);
            this.textBox12.TabIndex = 1;
            //
            // textBox13
            //
            this.textBox13.Location = new System.Drawing.Point(86, 59);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(37, 20);
            this.textBox13.TabIndex = 4;
            this.toolTip.SetToolTip(this.textBox13, "1rEtfAe4cl");
            //
            // label22
            //
            this.label22.Location = new System.Drawing.Point(7, 59);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 20);
            this.label22.TabIndex = 3;
            this.label22.Text = "zVWSmYJGlR";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabBed
            //
            this.tabBed.Controls.Add(this.grpClassMax);
            this.tabBed.Controls.Add(this.groupBox7);
            this.tabBed.Controls.Add(this.grpBedProperties);
            this.tabBed.Controls.Add(this.groupBox8);
            this.tabBed.Location = new System.Drawing.Point(4, 22);
            this.tabBed.Name = "tabBed";
            this.tabBed.Size = new System.Drawing.Size(703, 360);
            this.tabBed.TabIndex = 4;
            this.tabBed.Text = "81kGqjMyEF";
            this.tabBed.UseVisualStyleBackColor = true;
            //
            // grpClassMax
            //
            this.grpClassMax.Controls.Add(this.gridClassMax);
            this.grpClassMax.Location = new System.Drawing.Point(346, 3);
            this.grpClassMax.Margin = new System.Windows.Forms.Padding(2);
            this.grpClassMax.Name = "grpClassMax";
            this.grpClassMax.Padding = new System.Windows.Forms.Padding(2);
            this.grpClassMax.Size = new System.Drawing.Size(326, 220);
            this.grpClassMax.TabIndex = 7;
            this.grpClassMax.TabStop = false;
            this.grpClassMax.Text = "JlxAnUz8ZO";
            this.grpClassMax.Visible = false;
            //
            // gridClassMax
            //
            this.gridClassMax.AllowUserToAddRows = false;
            this.gridClassMax.AllowUserToDeleteRows = false;
            this.gridClassMax.AllowUserToResizeRows = false;
            this.gridClassMax.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridClassMax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridClassMax.Location = new System.Drawing.Point(16, 27);
            this.gridClassMax.Name = "gridClassMax";
            this.gridClassMax.RowHeadersVisible = false;
            this.gridClassMax.RowHeadersWidth = 51;
            this.gridClassMax.Size = new System.Drawing.Size(289, 180);
            this.gridClassMax.TabIndex = 27;
            this.gridClassMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridClassMax_KeyDown);
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.grpBedMechanics);
            this.groupBox7.Controls.Add(this.txtSedVrdt);
            this.groupBox7.Controls.Add(this.txtBmech);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Location = new System.Drawing.Point(7, 230);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(664, 125);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "YTHiSrNlFK";
            //
            // grpBedMechanics
            //
            this.grpBedMechanics.Controls.Add(this.txtBmech3);
            this.grpBedMechanics.Controls.Add(this.txtBmech5);
            this.grpBedMechanics.Controls.Add(this.txtBmech2);
            this.grpBedMechanics.Controls.Add(this.txtBmech4);
            this.grpBedMechanics.Controls.Add(this.txtBmech1);
            this.grpBedMechanics.Controls.Add(this.txtBmechK);
            this.grpBedMechanics.Controls.Add(this.label23);
            this.grpBedMechanics.Controls.Add(this.label24);
            this.grpBedMechanics.Controls.Add(this.label25);
            this.grpBedMechanics.Controls.Add(this.label26);
            this.grpBedMechanics.Controls.Add(this.label27);
            this.grpBedMechanics.Controls.Add(this.label28);
            this.grpBedMechanics.Location = new System.Drawing.Point(321, 16);
            this.grpBedMechanics.Name = "grpBedMechanics";
            this.grpBedMechanics.Size = new System.Drawing.Size(334, 98);
            this.grpBedMechanics.TabIndex = 5;
            this.grpBedMechanics.TabStop = false;
            this.grpBedMechanics.Text = "MQqMmz0EKm";
            //
            // txtBmech3
            //
            this.txtBmech3.Location = new System.Drawing.Point(264, 47);
            this.txtBmech3.Name = "txtBmech3";
            this.txtBmech3.Size = new System.Drawing.Size(59, 20);
            this.txtBmech3.TabIndex = 8;
            this.txtBmech3.Text = "OpKtpjaWhI";
            //
            // txtBmech5
            //
            this.txtBmech5.Location = new System.Drawing.Point(264, 72);
            this.txtBmech5.Name = "txtBmech5";
            this.txtBmech5.Size = new System.Drawing.Size(59, 20);
            this.txtBmech5.TabIndex = 12;
            this.txtBmech5.Text = "C133FhnnFI";
            //
            // txtBmech2
            //
            this.txtBmech2.Location = new System.Drawing.Point(127, 50);
            this.txtBmech2.Name = "txtBmech2";
            this.txtBmech2.Size = new System.Drawing.Size(55, 20);
            this.txtBmech2.TabIndex = 6;
            this.txtBmech2.Text = "k3vQAokWwi";
            //
            // txtBmech4
            //
            this.txtBmech4.Location = new System.Drawing.Point(127, 75);
            this.txtBmech4.Name = "txtBmech4";
            this.txtBmech4.Size = new System.Drawing.Size(55, 20);
            this.txtBmech4.TabIndex = 10;
            this.txtBmech4.Text = "70wUu0ZsRK";
            //
            // txtBmech1
            //
            this.txtBmech1.Location = new System.Drawing.Point(264, 22);
            this.txtBmech1.Name = "txtBmech1";
            this.txtBmech1.Size = new System.Drawing.Size(59, 20);
            this.txtBmech1.TabIndex = 4;
            this.txtBmech1.Text = "Xn2YJ6Z7FJ";
            //
            // txtBmechK
            //
            this.txtBmechK.Location = new System.Drawing.Point(127, 25);
            this.txtBmechK.Name = "txtBmechK";
            this.txtBmechK.Size = new System.Drawing.Size(55, 20);
            this.txtBmechK.TabIndex = 2;
            this.txtBmechK.Text = "Ghfb4e8vFW";
            //
            // label23
            //
            this.label23.Location = new System.Drawing.Point(203, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(57, 20);
            this.label23.TabIndex = 7;
            this.label23.Text = "cg9GLajLeL";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label24
            //
            this.label24.Location = new System.Drawing.Point(203, 72);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(57, 20);
            this.label24.TabIndex = 11;
            this.label24.Text = "H0Pf4UVPaZ";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label25
            //
            this.label25.Location = new System.Drawing.Point(44, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(79, 20);
            this.label25.TabIndex = 5;
            this.label25.Text = "kCdkPRCb8F";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label26
            //
            this.label26.Location = new System.Drawing.Point(44, 75);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 20);
            this.label26.TabIndex = 9;
            this.label26.Text = "DamTMlALzP";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label27
            //
            this.label27.Location = new System.Drawing.Point(203, 22);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(57, 20);
            this.label27.TabIndex = 3;
            this.label27.Text = "Jupe9zEzpQ";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label28
            //
            this.label28.Location = new System.Drawing.Point(8, 25);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(115, 20);
            this.label28.TabIndex = 1;
            this.label28.Text = "LDfBmX9PjB";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtSedVrdt
            //
            this.txtSedVrdt.Location = new System.Drawing.Point(249, 52);
            this.txtSedVrdt.Name = "txtSedVrdt";
            this.txtSedVrdt.Size = new System.Drawing.Size(59, 20);
            this.txtSedVrdt.TabIndex = 4;
            this.txtSedVrdt.Text = "";
            this.toolTip.SetToolTip(this.txtSedVrdt, "3E3RBsvU6U");
            this.txtSedVrdt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSedVrdt_KeyDown);
            //
            // txtBmech
            //
            this.txtBmech.Location = new System.Drawing.Point(249, 27);
            this.txtBmech.Name = "txtBmech";
            this.txtBmech.Size = new System.Drawing.Size(59, 20);
            this.txtBmech.TabIndex = 2;
            this.txtBmech.Text = "";
            this.toolTip.SetToolTip(this.txtBmech, "Enncwq4XvE");
            //
            // label29
            //
            this.label29.Location = new System.Drawing.Point(6, 56);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(237, 13);
            this.label29.TabIndex = 3;
            this.label29.Text = "vJjag8Sf58";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label30
            //
            this.label30.Location = new System.Drawing.Point(6, 31);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(237, 13);
            this.label30.TabIndex = 1;
            this.label30.Text = "UOobg9E3yK";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpBedProperties
            //
            this.grpBedProperties.Controls.Add(this.txtMaxBedThickness);
            this.grpBedProperties.Controls.Add(this.label31);
            this.grpBedProperties.Controls.Add(this.txtSedVdrm);
            this.grpBedProperties.Controls.Add(this.txtSedVdrd);
            this.grpBedProperties.Controls.Add(this.txtBedPorosity);
            this.grpBedProperties.Controls.Add(this.label32);
            this.grpBedProperties.Controls.Add(this.label33);
            this.grpBedProperties.Controls.Add(this.label34);
            this.grpBedProperties.Location = new System.Drawing.Point(7, 84);
            this.grpBedProperties.Name = "grpBedProperties";
            this.grpBedProperties.Size = new System.Drawing.Size(326, 139);
            this.grpBedProperties.TabIndex = 1;
            this.grpBedProperties.TabStop = false;
            this.grpBedProperties.Text = "BkZvO0wEFK";
            //
            // txtMaxBedThickness
            //
            this.txtMaxBedThickness.Location = new System.Drawing.Point(249, 19);
            this.txtMaxBedThickness.Name = "txtMaxBedThickness";
            this.txtMaxBedThickness.Size = new System.Drawing.Size(59, 20);
            this.txtMaxBedThickness.TabIndex = 1;
            this.txtMaxBedThickness.Text = "";
            //
            // label31
            //
            this.label31.Location = new System.Drawing.Point(6, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(237, 20);
            this.label31.TabIndex = 0;
            this.label31.Text = "rwncBF7uIN";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtSedVdrm
            //
            this.txtSedVdrm.Location = new System.Drawing.Point(249, 102);
            this.txtSedVdrm.Name = "txtSedVdrm";
            this.txtSedVdrm.Size = new System.Drawing.Size(59, 20);
            this.txtSedVdrm.TabIndex = 7;
            this.txtSedVdrm.Text = "";
            this.toolTip.SetToolTip(this.txtSedVdrm, "s4JD2sGYiI");
            //
            // txtSedVdrd
            //
            this.txtSedVdrd.Location = new System.Drawing.Point(249, 72);
            this.txtSedVdrd.Name = "txtSedVdrd";
            this.txtSedVdrd.Size = new System.Drawing.Size(59, 20);
            this.txtSedVdrd.TabIndex = 5;
            this.txtSedVdrd.Text = "";
            //
            // txtBedPorosity
            //
            this.txtBedPorosity.Location = new System.Drawing.Point(249, 45);
            this.txtBedPorosity.Name = "txtBedPorosity";
            this.txtBedPorosity.Size = new System.Drawing.Size(59, 20);
            this.txtBedPorosity.TabIndex = 3;
            this.txtBedPorosity.Text = "";
            //
            // label32
            //
            this.label32.Location = new System.Drawing.Point(6, 106);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(237, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "mO2NalEBa2";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label33
            //
            this.label33.Location = new System.Drawing.Point(6, 76);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(237, 13);
            this.label33.TabIndex = 4;
            this.label33.Text = "lGYrK3UfCD";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label34
            //
            this.label34.Location = new System.Drawing.Point(6, 49);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(237, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "HTNT2pbdyx";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // groupBox8
            //
            this.groupBox8.Controls.Add(this.chkMorphology);
            this.groupBox8.Location = new System.Drawing.Point(7, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(326, 75);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "YY0VAKoKz3";
            //
            // chkMorphology
            //
            this.chkMorphology.Location = new System.Drawing.Point(5, 35);
            this.chkMorphology.Margin = new System.Windows.Forms.Padding(2);
            this.chkMorphology.Name = "chkMorphology";
            this.chkMorphology.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkMorphology.Size = new System.Drawing.Size(283, 20);
            this.chkMorphology.TabIndex = 7;
            this.chkMorphology.Text = "JS7nGP09dE";
            this.chkMorphology.UseVisualStyleBackColor = true;
            //
            // tabArmoring
            //
            this.tabArmoring.Controls.Add(this.groupBox11);
            this.tabArmoring.Controls.Add(this.grpEffects);
            this.tabArmoring.Controls.Add(this.groupBox9);
            this.tabArmoring.Location = new System.Drawing.Point(4, 22);
            this.tabArmoring.Name = "tabArmoring";
            this.tabArmoring.Padding = new System.Windows.Forms.Padding(8);
            this.tabArmoring.Size = new System.Drawing.Size(703, 360);
            this.tabArmoring.TabIndex = 5;
            this.tabArmoring.Text = "BkrcbBhAwC";
            this.tabArmoring.UseVisualStyleBackColor = true;
            //
            // groupBox11
            //
            this.groupBox11.Controls.Add(this.button5);
            this.groupBox11.Controls.Add(this.chkBedMap);
            this.groupBox11.Location = new System.Drawing.Point(8, 290);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox11.Size = new System.Drawing.Size(670, 55);
            this.groupBox11.TabIndex = 4;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "aEiiyyGDxR";
            //
            // button5
            //
            this.button5.Enabled = false;
            this.button5.Location = new System.Drawing.Point(525, 22);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(74, 23);
            this.button5.TabIndex = 17;
            this.button5.Text = "fsG9mNIm8m";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            //
            // chkBedMap
            //
            this.chkBedMap.Location = new System.Drawing.Point(82, 25);
            this.chkBedMap.Name = "chkBedMap";
            this.chkBedMap.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkBedMap.Size = new System.Drawing.Size(439, 20);
            this.chkBedMap.TabIndex = 3;
            this.chkBedMap.Text = "8zSHDNexYX";
            this.chkBedMap.UseVisualStyleBackColor = true;
            this.chkBedMap.CheckedChanged += new System.EventHandler(this.chkBedMap_CheckedChanged);
            //
            // grpEffects
            //
            this.grpEffects.Controls.Add(this.rdoEffect2);
            this.grpEffects.Controls.Add(this.rdoEffect1);
            this.grpEffects.Controls.Add(this.rdoEffect0);
            this.grpEffects.Controls.Add(this.label35);
            this.grpEffects.Controls.Add(this.txtEffectCoefficient2);
            this.grpEffects.Controls.Add(this.label36);
            this.grpEffects.Controls.Add(this.txtEffectCoefficient1);
            this.grpEffects.Location = new System.Drawing.Point(8, 169);
            this.grpEffects.Name = "grpEffects";
            this.grpEffects.Size = new System.Drawing.Size(670, 113);
            this.grpEffects.TabIndex = 3;
            this.grpEffects.TabStop = false;
            this.grpEffects.Text = "l2RpJ2aobR";
            //
            // rdoEffect2
            //
            this.rdoEffect2.AutoSize = true;
            this.rdoEffect2.Location = new System.Drawing.Point(16, 70);
            this.rdoEffect2.Name = "rdoEffect2";
            this.rdoEffect2.Size = new System.Drawing.Size(322, 17);
            this.rdoEffect2.TabIndex = 2;
            this.rdoEffect2.TabStop = true;
            this.rdoEffect2.Text = "VqmFNUXT0S";
            this.rdoEffect2.UseVisualStyleBackColor = true;
            this.rdoEffect2.CheckedChanged += new System.EventHandler(this.rdoEffect2_CheckedChanged);
            //
            // rdoEffect1
            //
            this.rdoEffect1.AutoSize = true;
            this.rdoEffect1.Location = new System.Drawing.Point(16, 48);
            this.rdoEffect1.Name = "rdoEffect1";
            this.rdoEffect1.Size = new System.Drawing.Size(254, 17);
            this.rdoEffect1.TabIndex = 1;
            this.rdoEffect1.TabStop = true;
            this.rdoEffect1.Text = "ivfk1hqpTE";
            this.rdoEffect1.UseVisualStyleBackColor = true;
            this.rdoEffect1.CheckedChanged += new System.EventHandler(this.rdoEffect1_CheckedChanged);
            //
            // rdoEffect0
            //
            this.rdoEffect0.AutoSize = true;
            this.rdoEffect0.Location = new System.Drawing.Point(16, 26);
            this.rdoEffect0.Name = "rdoEffect0";
            this.rdoEffect0.Size = new System.Drawing.Size(181, 17);
            this.rdoEffect0.TabIndex = 0;
            this.rdoEffect0.TabStop = true;
            this.rdoEffect0.Text = "JQLN0cPWkA";
            this.rdoEffect0.UseVisualStyleBackColor = true;
            this.rdoEffect0.CheckedChanged += new System.EventHandler(this.rdoEffect0_CheckedChanged);
            //
            // label35
            //
            this.label35.Location = new System.Drawing.Point(408, 67);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(113, 20);
            this.label35.TabIndex = 6;
            this.label35.Text = "6PGkZn7gVs";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtEffectCoefficient2
            //
            this.txtEffectCoefficient2.Location = new System.Drawing.Point(524, 67);
            this.txtEffectCoefficient2.Name = "txtEffectCoefficient2";
            this.txtEffectCoefficient2.Size = new System.Drawing.Size(75, 20);
            this.txtEffectCoefficient2.TabIndex = 7;
            this.txtEffectCoefficient2.Text = "dqiNwgbgUl";
            this.toolTip.SetToolTip(this.txtEffectCoefficient2, "oaEaO2hDd5");
            //
            // label36
            //
            this.label36.Location = new System.Drawing.Point(408, 45);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(113, 20);
            this.label36.TabIndex = 4;
            this.label36.Text = "WkuCBShyoU";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtEffectCoefficient1
            //
            this.txtEffectCoefficient1.Location = new System.Drawing.Point(524, 45);
            this.txtEffectCoefficient1.Name = "txtEffectCoefficient1";
            this.txtEffectCoefficient1.Size = new System.Drawing.Size(75, 20);
            this.txtEffectCoefficient1.TabIndex = 5;
            this.txtEffectCoefficient1.Text = "LvD01AmbR4";
            this.toolTip.SetToolTip(this.txtEffectCoefficient1, "k84rLekFQi");
            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.chkArmorStartup);
            this.groupBox9.Controls.Add(this.grpArmorType);
            this.groupBox9.Controls.Add(this.rdoArmoring2);
            this.groupBox9.Controls.Add(this.rdoArmoring1);
            this.groupBox9.Controls.Add(this.rdoArmoring0);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox9.Location = new System.Drawing.Point(8, 8);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(687, 151);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "4HjIpPbOFs";
            //
            // chkArmorStartup
            //
            this.chkArmorStartup.Location = new System.Drawing.Point(230, 122);
            this.chkArmorStartup.Name = "chkArmorStartup";
            this.chkArmorStartup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkArmorStartup.Size = new System.Drawing.Size(411, 20);
            this.chkArmorStartup.TabIndex = 9;
            this.chkArmorStartup.Text = "aoAAMNyWD6";
            this.chkArmorStartup.UseVisualStyleBackColor = true;
            //
            // grpArmorType
            //
            this.grpArmorType.Controls.Add(this.rdoArmorType1);
            this.grpArmorType.Controls.Add(this.txtArmorLayerThickness);
            this.grpArmorType.Controls.Add(this.rdoArmorType0);
            this.grpArmorType.Controls.Add(this.label37);
            this.grpArmorType.Controls.Add(this.label38);
            this.grpArmorType.Location = new System.Drawing.Point(362, 19);
            this.grpArmorType.Name = "grpArmorType";
            this.grpArmorType.Size = new System.Drawing.Size(282, 95);
            this.grpArmorType.TabIndex = 3;
            this.grpArmorType.TabStop = false;
            this.grpArmorType.Text = "ISjCCiU4A7";
            //
            // rdoArmorType1
            //
            this.rdoArmorType1.AutoSize = true;
            this.rdoArmorType1.Location = new System.Drawing.Point(19, 67);
            this.rdoArmorType1.Name = "rdoArmorType1";
            this.rdoArmorType1.Size = new System.Drawing.Size(160, 17);
            this.rdoArmorType1.TabIndex = 8;
            this.rdoArmorType1.TabStop = true;
            this.rdoArmorType1.Text = "LQG11KraUg";
            this.rdoArmorType1.UseVisualStyleBackColor = true;
            //
            // txtArmorLayerThickness
            //
            this.txtArmorLayerThickness.Location = new System.Drawing.Point(143, 21);
            this.txtArmorLayerThickness.Name = "txtArmorLayerThickness";
            this.txtArmorLayerThickness.Size = new System.Drawing.Size(40, 20);
            this.txtArmorLayerThickness.TabIndex = 5;
            this.txtArmorLayerThickness.Text = "Ywi4dpJwgb";
            this.toolTip.SetToolTip(this.txtArmorLayerThickness, "U1eMlZHmBO");
            //
            // rdoArmorType0
            //
            this.rdoArmorType0.AutoSize = true;
            this.rdoArmorType0.Location = new System.Drawing.Point(19, 46);
            this.rdoArmorType0.Name = "rdoArmorType0";
            this.rdoArmorType0.Size = new System.Drawing.Size(184, 17);
            this.rdoArmorType0.TabIndex = 7;
            this.rdoArmorType0.TabStop = true;
            this.rdoArmorType0.Text = "3WDAp8bQ5G";
            this.rdoArmorType0.UseVisualStyleBackColor = true;
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(188, 24);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(21, 13);
            this.label37.TabIndex = 6;
            this.label37.Text = "easyM1ItPm";
            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(23, 25);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(121, 13);
            this.label38.TabIndex = 4;
            this.label38.Text = "wCaGXwx3qu";
            //
            // rdoArmoring2
            //
            this.rdoArmoring2.AutoSize = true;
            this.rdoArmoring2.Location = new System.Drawing.Point(16, 72);
            this.rdoArmoring2.Name = "rdoArmoring2";
            this.rdoArmoring2.Size = new System.Drawing.Size(198, 17);
            this.rdoArmoring2.TabIndex = 2;
            this.rdoArmoring2.TabStop = true;
            this.rdoArmoring2.Text = "aG2bZIx6rB";
            this.rdoArmoring2.UseVisualStyleBackColor = true;
            this.rdoArmoring2.CheckedChanged += new System.EventHandler(this.rdoArmoring2_CheckedChanged);
            //
            // rdoArmoring1
            //
            this.rdoArmoring1.AutoSize = true;
            this.rdoArmoring1.Location = new System.Drawing.Point(16, 50);
            this.rdoArmoring1.Name = "rdoArmoring1";
            this.rdoArmoring1.Size = new System.Drawing.Size(219, 17);
            this.rdoArmoring1.TabIndex = 1;
            this.rdoArmoring1.TabStop = true;
            this.rdoArmoring1.Text = "R7uNGvD8Ie";
            this.rdoArmoring1.UseVisualStyleBackColor = true;
            this.rdoArmoring1.CheckedChanged += new System.EventHandler(this.rdoArmoring1_CheckedChanged);
            //
            // rdoArmoring0
            //
            this.rdoArmoring0.AutoSize = true;
            this.rdoArmoring0.Location = new System.Drawing.Point(16, 27);
            this.rdoArmoring0.Name = "rdoArmoring0";
            this.rdoArmoring0.Size = new System.Drawing.Size(83, 17);
            this.rdoArmoring0.TabIndex = 0;
            this.rdoArmoring0.TabStop = true;
            this.rdoArmoring0.Text = "MoSgGlLXDC";
            this.rdoArmoring0.UseVisualStyleBackColor = true;
            this.rdoArmoring0.CheckedChanged += new System.EventHandler(this.rdoArmoring0_CheckedChanged);
            //
            // tabInitial
            //
            this.tabInitial.Controls.Add(this.groupBox10);
            this.tabInitial.Location = new System.Drawing.Point(4, 22);
            this.tabInitial.Name = "tabInitial";
            this.tabInitial.Padding = new System.Windows.Forms.Padding(8);
            this.tabInitial.Size = new System.Drawing.Size(703, 360);
            this.tabInitial.TabIndex = 6;
            this.tabInitial.Text = "0krLX7y6m9";
            this.tabInitial.UseVisualStyleBackColor = true;
            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.button6);
            this.groupBox10.Controls.Add(this.grpBedInitial);
            this.groupBox10.Controls.Add(this.rdoInitial3);
            this.groupBox10.Controls.Add(this.rdoInitial1);
            this.groupBox10.Controls.Add(this.rdoInitial2);
            this.groupBox10.Controls.Add(this.rdoInitialConstant);
            this.groupBox10.Location = new System.Drawing.Point(17, 21);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(659, 140);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "AgqqBKQ8Qb";
            //
            // button6
            //
            this.button6.Location = new System.Drawing.Point(555, 107);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(90, 23);
            this.button6.TabIndex = 5;
            this.button6.Text = "6TGTMaqUaH";
            this.toolTip.SetToolTip(this.button6, "28q4rsJLCf");
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            //
            // grpBedInitial
            //
            this.grpBedInitial.Controls.Add(this.rdoBedInitialSpatial);
            this.grpBedInitial.Controls.Add(this.rdoBedInitialConstant);
            this.grpBedInitial.Location = new System.Drawing.Point(448, 19);
            this.grpBedInitial.Name = "grpBedInitial";
            this.grpBedInitial.Size = new System.Drawing.Size(197, 82);
            this.grpBedInitial.TabIndex = 4;
            this.grpBedInitial.TabStop = false;
            this.grpBedInitial.Text = "JoB38PmKht";
            //
            // rdoBedInitialSpatial
            //
            this.rdoBedInitialSpatial.AutoSize = true;
            this.rdoBedInitialSpatial.Location = new System.Drawing.Point(7, 45);
            this.rdoBedInitialSpatial.Name = "rdoBedInitialSpatial";
            this.rdoBedInitialSpatial.Size = new System.Drawing.Size(131, 17);
            this.rdoBedInitialSpatial.TabIndex = 4;
            this.rdoBedInitialSpatial.TabStop = true;
            this.rdoBedInitialSpatial.Text = "Ebh3Re8YjX";
            this.toolTip.SetToolTip(this.rdoBedInitialSpatial, "70qBuCfCrK");
            this.rdoBedInitialSpatial.UseVisualStyleBackColor = true;
            //
            // rdoBedInitialConstant
            //
            this.rdoBedInitialConstant.AutoSize = true;
            this.rdoBedInitialConstant.Location = new System.Drawing.Point(7, 22);
            this.rdoBedInitialConstant.Name = "rdoBedInitialConstant";
            this.rdoBedInitialConstant.Size = new System.Drawing.Size(117, 17);
            this.rdoBedInitialConstant.TabIndex = 1;
            this.rdoBedInitialConstant.TabStop = true;
            this.rdoBedInitialConstant.Text = "aLvLAYWfPJ";
            this.rdoBedInitialConstant.UseVisualStyleBackColor = true;
            //
            // rdoInitial3
            //
            this.rdoInitial3.AutoSize = true;
            this.rdoInitial3.Location = new System.Drawing.Point(221, 63);
            this.rdoInitial3.Name = "rdoInitial3";
            this.rdoInitial3.Size = new System.Drawing.Size(154, 17);
            this.rdoInitial3.TabIndex = 3;
            this.rdoInitial3.TabStop = true;
            this.rdoInitial3.Text = "MtqvPs3PXA";
            this.rdoInitial3.UseVisualStyleBackColor = true;
            this.rdoInitial3.CheckedChanged += new System.EventHandler(this.rdoInitial3_CheckedChanged);
            //
            // rdoInitial1
            //
            this.rdoInitial1.AutoSize = true;
            this.rdoInitial1.Location = new System.Drawing.Point(16, 62);
            this.rdoInitial1.Name = "rdoInitial1";
            this.rdoInitial1.Size = new System.Drawing.Size(172, 17);
            this.rdoInitial1.TabIndex = 2;
            this.rdoInitial1.TabStop = true;
            this.rdoInitial1.Text = "AdVztIm86u";
            this.rdoInitial1.UseVisualStyleBackColor = true;
            this.rdoInitial1.CheckedChanged += new System.EventHandler(this.rdoInitial1_CheckedChanged);
            //
            // rdoInitial2
            //
            this.rdoInitial2.AutoSize = true;
            this.rdoInitial2.Location = new System.Drawing.Point(221, 41);
            this.rdoInitial2.Name = "rdoInitial2";
            this.rdoInitial2.Size = new System.Drawing.Size(176, 17);
            this.rdoInitial2.TabIndex = 1;
            this.rdoInitial2.TabStop = true;
            this.rdoInitial2.Text = "CEuD250zjF";
            this.rdoInitial2.UseVisualStyleBackColor = true;
            this.rdoInitial2.CheckedChanged += new System.EventHandler(this.rdoInitial2_CheckedChanged);
            //
            // rdoInitialConstant
            //
            this.rdoInitialConstant.AutoSize = true;
            this.rdoInitialConstant.Location = new System.Drawing.Point(16, 40);
            this.rdoInitialConstant.Name = "rdoInitialConstant";
            this.rdoInitialConstant.Size = new System.Drawing.Size(183, 17);
            this.rdoInitialConstant.TabIndex = 0;
            this.rdoInitialConstant.TabStop = true;
            this.rdoInitialConstant.Text = "sNPl6dQF7q";
            this.rdoInitialConstant.UseVisualStyleBackColor = true;
            this.rdoInitialConstant.CheckedChanged += new System.EventHandler(this.rdoInitialConstant_CheckedChanged);
            //
            // frmSedORGInput
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 525);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelInitial);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.grpButtons);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "VanQ2lqguz";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "UAPQpl7OuC";
            this.Text = "pMfj2CJq3w";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSedORGInput_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmSedORGInput_LoadControls);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSedORGInput_HelpRequested);
            this.grpButtons.ResumeLayout(false);
            this.grpButtons.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelInitial.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grpTransport.ResumeLayout(false);
            this.grpTransport.PerformLayout();
            this.tabCohesive.ResumeLayout(false);
            this.grpCohesiveClasses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCohesive)).EndInit();
            this.panelCohesive.ResumeLayout(false);
            this.panelCohesive.PerformLayout();
            this.grpCohesiveOptions.ResumeLayout(false);
            this.grpCohesiveOptions.PerformLayout();
            this.tabNoncohesive.ResumeLayout(false);
            this.grpNoncohesiveClasses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridNoncohesive)).EndInit();
            this.panelNoncohesive.ResumeLayout(false);
            this.panelNoncohesive.PerformLayout();
            this.grpNoncohesiveDiagnostics.ResumeLayout(false);
            this.grpNoncohesiveMethod.ResumeLayout(false);
            this.grpNoncohesiveMethod.PerformLayout();
            this.tabBedload.ResumeLayout(false);
            this.tabBedload.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabBed.ResumeLayout(false);
            this.grpClassMax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClassMax)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.grpBedMechanics.ResumeLayout(false);
            this.grpBedMechanics.PerformLayout();
            this.grpBedProperties.ResumeLayout(false);
            this.grpBedProperties.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.tabArmoring.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.grpEffects.ResumeLayout(false);
            this.grpEffects.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.grpArmorType.ResumeLayout(false);
            this.grpArmorType.PerformLayout();
            this.tabInitial.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.grpBedInitial.ResumeLayout(false);
            this.grpBedInitial.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
