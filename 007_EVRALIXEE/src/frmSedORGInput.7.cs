using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmSedORGInput : Form
    {
        /// <summary>
        /// tabMain is added first so its Fill dock takes the remaining space.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSedORGInput));
            this.grpHeader = new System.Windows.Forms.GroupBox();
            this.lblParam1 = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtParam3 = new System.Windows.Forms.TextBox();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.lblParam3 = new System.Windows.Forms.Label();
            this.lblParam2 = new System.Windows.Forms.Label();
            this.txtParam1 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatus2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatus3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.grpOptionSub = new System.Windows.Forms.GroupBox();
            this.cboOptionSub = new System.Windows.Forms.ComboBox();
            this.txtOption2 = new System.Windows.Forms.TextBox();
            this.chkOption = new System.Windows.Forms.CheckBox();
            this.txtOption1 = new System.Windows.Forms.TextBox();
            this.lblOptionNote = new System.Windows.Forms.Label();
            this.lblOption2 = new System.Windows.Forms.Label();
            this.lblOption1 = new System.Windows.Forms.Label();
            this.rdoOption6 = new System.Windows.Forms.RadioButton();
            this.rdoOption5 = new System.Windows.Forms.RadioButton();
            this.rdoOption4 = new System.Windows.Forms.RadioButton();
            this.rdoOption3 = new System.Windows.Forms.RadioButton();
            this.rdoOption2 = new System.Windows.Forms.RadioButton();
            this.rdoOption1 = new System.Windows.Forms.RadioButton();
            this.grpParameters = new System.Windows.Forms.GroupBox();
            this.chkParameter = new System.Windows.Forms.CheckBox();
            this.txtParameter2 = new System.Windows.Forms.TextBox();
            this.lblParameter2 = new System.Windows.Forms.Label();
            this.txtParameter1 = new System.Windows.Forms.TextBox();
            this.lblParameter1 = new System.Windows.Forms.Label();
            this.grpMethod = new System.Windows.Forms.GroupBox();
            this.txtMethod2 = new System.Windows.Forms.TextBox();
            this.txtMethod1 = new System.Windows.Forms.TextBox();
            this.cboMethod = new System.Windows.Forms.ComboBox();
            this.lblMethod2 = new System.Windows.Forms.Label();
            this.lblMethod1 = new System.Windows.Forms.Label();
            this.grpActivation = new System.Windows.Forms.GroupBox();
            this.chkActivate3 = new System.Windows.Forms.CheckBox();
            this.chkActivate2 = new System.Windows.Forms.CheckBox();
            this.chkActivate1 = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpTable1 = new System.Windows.Forms.GroupBox();
            this.dgvTable1 = new System.Windows.Forms.DataGridView();
            this.pnlTable1 = new System.Windows.Forms.Panel();
            this.grpTable1Range = new System.Windows.Forms.GroupBox();
            this.lblRangeUnit2 = new System.Windows.Forms.Label();
            this.lblRangeUnit1 = new System.Windows.Forms.Label();
            this.txtRangeMax = new System.Windows.Forms.TextBox();
            this.lblRangeMax = new System.Windows.Forms.Label();
            this.txtRangeMin = new System.Windows.Forms.TextBox();
            this.lblRangeMin = new System.Windows.Forms.Label();
            this.chkRange = new System.Windows.Forms.CheckBox();
            this.chkTable1Option3 = new System.Windows.Forms.CheckBox();
            this.lblTable1Count = new System.Windows.Forms.Label();
            this.chkTable1Option2 = new System.Windows.Forms.CheckBox();
            this.txtTable1Count = new System.Windows.Forms.TextBox();
            this.chkTable1Option1 = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grpTable2 = new System.Windows.Forms.GroupBox();
            this.dgvTable2 = new System.Windows.Forms.DataGridView();
            this.pnlTable2 = new System.Windows.Forms.Panel();
            this.lblTable2Count = new System.Windows.Forms.Label();
            this.grpTable2Actions = new System.Windows.Forms.GroupBox();
            this.btnTable2Action2 = new System.Windows.Forms.Button();
            this.btnTable2Action1 = new System.Windows.Forms.Button();
            this.txtTable2Count = new System.Windows.Forms.TextBox();
            this.grpTable2Type = new System.Windows.Forms.GroupBox();
            this.rdoType6 = new System.Windows.Forms.RadioButton();
            this.rdoType5 = new System.Windows.Forms.RadioButton();
            this.rdoType4 = new System.Windows.Forms.RadioButton();
            this.rdoType3 = new System.Windows.Forms.RadioButton();
            this.rdoType2 = new System.Windows.Forms.RadioButton();
            this.rdoType1 = new System.Windows.Forms.RadioButton();
            this.chkTable2Option = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chkZoneOption = new System.Windows.Forms.CheckBox();
            this.txtZoneValue = new System.Windows.Forms.TextBox();
            this.lblZoneValue = new System.Windows.Forms.Label();
            this.cboZoneMode = new System.Windows.Forms.ComboBox();
            this.lblZoneMode = new System.Windows.Forms.Label();
            this.grpZoneAssign = new System.Windows.Forms.GroupBox();
            this.txtZoneAssign = new System.Windows.Forms.TextBox();
            this.cboZoneAssign = new System.Windows.Forms.ComboBox();
            this.lblZoneAssign = new System.Windows.Forms.Label();
            this.grpZone = new System.Windows.Forms.GroupBox();
            this.btnZoneAction1 = new System.Windows.Forms.Button();
            this.btnZoneAction2 = new System.Windows.Forms.Button();
            this.txtZoneB3 = new System.Windows.Forms.TextBox();
            this.txtZoneA3 = new System.Windows.Forms.TextBox();
            this.txtZoneB2 = new System.Windows.Forms.TextBox();
            this.txtZoneA2 = new System.Windows.Forms.TextBox();
            this.lblZoneB2 = new System.Windows.Forms.Label();
            this.lblZoneA2 = new System.Windows.Forms.Label();
            this.lblZoneB3 = new System.Windows.Forms.Label();
            this.lblZoneA3 = new System.Windows.Forms.Label();
            this.lblZoneNumber = new System.Windows.Forms.Label();
            this.hsbZoneNumber = new System.Windows.Forms.HScrollBar();
            this.txtZoneB1 = new System.Windows.Forms.TextBox();
            this.lblZoneB1 = new System.Windows.Forms.Label();
            this.txtZoneNumber = new System.Windows.Forms.TextBox();
            this.txtZoneA1 = new System.Windows.Forms.TextBox();
            this.lblZoneA1 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.grpTable3 = new System.Windows.Forms.GroupBox();
            this.dgvTable3 = new System.Windows.Forms.DataGridView();
            this.grpCoefficients = new System.Windows.Forms.GroupBox();
            this.grpCoefficientSet = new System.Windows.Forms.GroupBox();
            this.txtCoefSet4 = new System.Windows.Forms.TextBox();
            this.txtCoefSet6 = new System.Windows.Forms.TextBox();
            this.txtCoefSet3 = new System.Windows.Forms.TextBox();
            this.txtCoefSet5 = new System.Windows.Forms.TextBox();
            this.txtCoefSet2 = new System.Windows.Forms.TextBox();
            this.txtCoefSet1 = new System.Windows.Forms.TextBox();
            this.lblCoefSet4 = new System.Windows.Forms.Label();
            this.lblCoefSet6 = new System.Windows.Forms.Label();
            this.lblCoefSet3 = new System.Windows.Forms.Label();
            this.lblCoefSet5 = new System.Windows.Forms.Label();
            this.lblCoefSet2 = new System.Windows.Forms.Label();
            this.lblCoefSet1 = new System.Windows.Forms.Label();
            this.txtCoefficient2 = new System.Windows.Forms.TextBox();
            this.txtCoefficient1 = new System.Windows.Forms.TextBox();
            this.lblCoefficient2 = new System.Windows.Forms.Label();
            this.lblCoefficient1 = new System.Windows.Forms.Label();
            this.grpRates = new System.Windows.Forms.GroupBox();
            this.txtRate1 = new System.Windows.Forms.TextBox();
            this.lblRate1 = new System.Windows.Forms.Label();
            this.txtRate4 = new System.Windows.Forms.TextBox();
            this.txtRate3 = new System.Windows.Forms.TextBox();
            this.txtRate2 = new System.Windows.Forms.TextBox();
            this.lblRate4 = new System.Windows.Forms.Label();
            this.lblRate3 = new System.Windows.Forms.Label();
            this.lblRate2 = new System.Windows.Forms.Label();
            this.grpTable3Option = new System.Windows.Forms.GroupBox();
            this.chkTable3Option = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.btnOutput = new System.Windows.Forms.Button();
            this.chkOutput = new System.Windows.Forms.CheckBox();
            this.grpInitial = new System.Windows.Forms.GroupBox();
            this.rdoInitial3 = new System.Windows.Forms.RadioButton();
            this.rdoInitial2 = new System.Windows.Forms.RadioButton();
            this.rdoInitial1 = new System.Windows.Forms.RadioButton();
            this.lblInitial2 = new System.Windows.Forms.Label();
            this.txtInitial2 = new System.Windows.Forms.TextBox();
            this.lblInitial1 = new System.Windows.Forms.Label();
            this.txtInitial1 = new System.Windows.Forms.TextBox();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.chkMode = new System.Windows.Forms.CheckBox();
            this.grpModeSub = new System.Windows.Forms.GroupBox();
            this.rdoModeSub2 = new System.Windows.Forms.RadioButton();
            this.txtModeSub = new System.Windows.Forms.TextBox();
            this.rdoModeSub1 = new System.Windows.Forms.RadioButton();
            this.lblModeSubUnit = new System.Windows.Forms.Label();
            this.lblModeSub = new System.Windows.Forms.Label();
            this.rdoMode3 = new System.Windows.Forms.RadioButton();
            this.rdoMode2 = new System.Windows.Forms.RadioButton();
            this.rdoMode1 = new System.Windows.Forms.RadioButton();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.grpApply = new System.Windows.Forms.GroupBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.grpApplyTarget = new System.Windows.Forms.GroupBox();
            this.rdoApplyTarget2 = new System.Windows.Forms.RadioButton();
            this.rdoApplyTarget1 = new System.Windows.Forms.RadioButton();
            this.rdoApply4 = new System.Windows.Forms.RadioButton();
            this.rdoApply3 = new System.Windows.Forms.RadioButton();
            this.rdoApply2 = new System.Windows.Forms.RadioButton();
            this.rdoApply1 = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpHeader.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpOptionSub.SuspendLayout();
            this.grpParameters.SuspendLayout();
            this.grpMethod.SuspendLayout();
            this.grpActivation.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpTable1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable1)).BeginInit();
            this.pnlTable1.SuspendLayout();
            this.grpTable1Range.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.grpTable2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable2)).BeginInit();
            this.pnlTable2.SuspendLayout();
            this.grpTable2Actions.SuspendLayout();
            this.grpTable2Type.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.grpZoneAssign.SuspendLayout();
            this.grpZone.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.grpTable3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable3)).BeginInit();
            this.grpCoefficients.SuspendLayout();
            this.grpCoefficientSet.SuspendLayout();
            this.grpRates.SuspendLayout();
            this.grpTable3Option.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.grpInitial.SuspendLayout();
            this.grpMode.SuspendLayout();
            this.grpModeSub.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.grpApply.SuspendLayout();
            this.grpApplyTarget.SuspendLayout();
            this.SuspendLayout();
            //
            // grpHeader
            //
            this.grpHeader.Controls.Add(this.lblParam1);
            this.grpHeader.Controls.Add(this.lblNote);
            this.grpHeader.Controls.Add(this.txtParam3);
            this.grpHeader.Controls.Add(this.txtParam2);
            this.grpHeader.Controls.Add(this.lblParam3);
            this.grpHeader.Controls.Add(this.lblParam2);
            this.grpHeader.Controls.Add(this.txtParam1);
            this.grpHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHeader.Location = new System.Drawing.Point(0, 0);
            this.grpHeader.Name = "7DztbJd7VP";
            this.grpHeader.Size = new System.Drawing.Size(711, 71);
            this.grpHeader.TabIndex = 0;
            this.grpHeader.TabStop = false;
            this.grpHeader.Text = "UCj58ICIiC3v";
            //
            // lblParam1
            //
            this.lblParam1.Location = new System.Drawing.Point(6, 19);
            this.lblParam1.Name = "TRJk3VOAjJ";
            this.lblParam1.Size = new System.Drawing.Size(163, 20);
            this.lblParam1.TabIndex = 0;
            this.lblParam1.Text = "MRDVl2BQ4m";
            this.lblParam1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblNote
            //
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("KCWvBvH2UH", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(67, 47);
            this.lblNote.Name = "hJwrCGxtUh";
            this.lblNote.Size = new System.Drawing.Size(466, 14);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "NmiEOYBYB6";
            //
            // txtParam3
            //
            this.txtParam3.Location = new System.Drawing.Point(536, 19);
            this.txtParam3.Name = "2yKpmZUYa1";
            this.txtParam3.Size = new System.Drawing.Size(48, 20);
            this.txtParam3.TabIndex = 5;
            this.txtParam3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParam3_KeyDown);
            this.txtParam3.Leave += new System.EventHandler(this.txtParam3_Leave);
            //
            // txtParam2
            //
            this.txtParam2.Location = new System.Drawing.Point(340, 19);
            this.txtParam2.Name = "PUIHhN5lgv";
            this.txtParam2.Size = new System.Drawing.Size(48, 20);
            this.txtParam2.TabIndex = 3;
            this.txtParam2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParam2_KeyDown);
            this.txtParam2.Leave += new System.EventHandler(this.txtParam2_Leave);
            //
            // lblParam3
            //
            this.lblParam3.Location = new System.Drawing.Point(417, 19);
            this.lblParam3.Name = "sdUhXnLVI2";
            this.lblParam3.Size = new System.Drawing.Size(116, 20);
            this.lblParam3.TabIndex = 4;
            this.lblParam3.Text = "KPg4NnanJH";
            this.lblParam3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblParam3.Click += new System.EventHandler(this.lblParam3_Click);
            //
            // lblParam2
            //
            this.lblParam2.Location = new System.Drawing.Point(239, 19);
            this.lblParam2.Name = "UY7QaJ9cL8";
            this.lblParam2.Size = new System.Drawing.Size(97, 20);
            this.lblParam2.TabIndex = 2;
            this.lblParam2.Text = "60oioWEa4B";
            this.lblParam2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtParam1
            //
            this.txtParam1.Location = new System.Drawing.Point(172, 19);
            this.txtParam1.Name = "Di7WQmIQVO";
            this.txtParam1.Size = new System.Drawing.Size(48, 20);
            this.txtParam1.TabIndex = 1;
            this.txtParam1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParam1_KeyDown);
            this.txtParam1.Leave += new System.EventHandler(this.txtParam1_Leave);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(591, 12);
            this.btnCancel.Name = "2TpHRzk1Pc";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "YSTKRX7r0l";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(507, 12);
            this.btnOK.Name = "EwuPocedz7";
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
            this.tsslStatus1,
            this.tsslStatus2,
            this.tsslStatus3,
            this.tspbProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 503);
            this.statusStrip.Name = "duTP244d4w";
            this.statusStrip.Size = new System.Drawing.Size(711, 22);
            this.statusStrip.TabIndex = 90;
            this.statusStrip.Tag = "";
            this.statusStrip.Text = "fFKv2kSpq8";
            //
            // tsslStatus1
            //
            this.tsslStatus1.Name = "tVPYgN3xWQ";
            this.tsslStatus1.Size = new System.Drawing.Size(0, 17);
            //
            // tsslStatus2
            //
            this.tsslStatus2.Name = "awynwoJ4ji";
            this.tsslStatus2.Size = new System.Drawing.Size(0, 17);
            //
            // tsslStatus3
            //
            this.tsslStatus3.Name = "HjKbni65HO";
            this.tsslStatus3.Size = new System.Drawing.Size(696, 17);
            this.tsslStatus3.Spring = true;
            //
            // tspbProgress
            //
            this.tspbProgress.Name = "0VQoNhCSlX";
            this.tspbProgress.Size = new System.Drawing.Size(180, 16);
            this.tspbProgress.Visible = false;
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 457);
            this.pnlButtons.Name = "0WNVi1jVGv";
            this.pnlButtons.Size = new System.Drawing.Size(711, 46);
            this.pnlButtons.TabIndex = 91;
            //
            // tabMain
            //
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.Controls.Add(this.tabPage3);
            this.tabMain.Controls.Add(this.tabPage4);
            this.tabMain.Controls.Add(this.tabPage5);
            this.tabMain.Controls.Add(this.tabPage6);
            this.tabMain.Controls.Add(this.tabPage7);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 71);
            this.tabMain.Name = "NqfGghm0XM";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(711, 386);
            this.tabMain.TabIndex = 50;
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(this.grpOptions);
            this.tabPage1.Controls.Add(this.grpParameters);
            this.tabPage1.Controls.Add(this.grpMethod);
            this.tabPage1.Controls.Add(this.grpActivation);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "uHeq0AFGlj";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(703, 360);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Mmdidzfsl3";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // grpOptions
            //
            this.grpOptions.Controls.Add(this.grpOptionSub);
            this.grpOptions.Controls.Add(this.txtOption2);
            this.grpOptions.Controls.Add(this.chkOption);
            this.grpOptions.Controls.Add(this.txtOption1);
            this.grpOptions.Controls.Add(this.lblOptionNote);
            this.grpOptions.Controls.Add(this.lblOption2);
            this.grpOptions.Controls.Add(this.lblOption1);
            this.grpOptions.Controls.Add(this.rdoOption6);
            this.grpOptions.Controls.Add(this.rdoOption5);
            this.grpOptions.Controls.Add(this.rdoOption4);
            this.grpOptions.Controls.Add(this.rdoOption3);
            this.grpOptions.Controls.Add(this.rdoOption2);
            this.grpOptions.Controls.Add(this.rdoOption1);
            this.grpOptions.Location = new System.Drawing.Point(259, 20);
            this.grpOptions.Name = "KhIrqS4ItM";
            this.grpOptions.Size = new System.Drawing.Size(436, 307);
            this.grpOptions.TabIndex = 11;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "z1awxmfm1u";
            //
            // grpOptionSub
            //
            this.grpOptionSub.Controls.Add(this.cboOptionSub);
            this.grpOptionSub.Location = new System.Drawing.Point(101, 246);
            this.grpOptionSub.Name = "R6eaLZV6tY";
            this.grpOptionSub.Size = new System.Drawing.Size(324, 47);
            this.grpOptionSub.TabIndex = 12;
            this.grpOptionSub.TabStop = false;
            this.grpOptionSub.Text = "F3A62z7lUR";
            //
            // cboOptionSub
            //
            this.cboOptionSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionSub.FormattingEnabled = true;
            this.cboOptionSub.Items.AddRange(new object[] {
            "WVzGnZSQEx",
            "OqxbJondkY",
            "CIkFR9TtZs",
            "IkQJnlCKwz"});
            this.cboOptionSub.Location = new System.Drawing.Point(64, 18);
            this.cboOptionSub.Name = "8nV68gg3Ei";
            this.cboOptionSub.Size = new System.Drawing.Size(240, 21);
            this.cboOptionSub.TabIndex = 13;
            //
            // txtOption2
            //
            this.txtOption2.Location = new System.Drawing.Point(386, 220);
            this.txtOption2.Name = "F9YLptCw6e";
            this.txtOption2.Size = new System.Drawing.Size(40, 20);
            this.txtOption2.TabIndex = 11;
            this.toolTip.SetToolTip(this.txtOption2, "NEh5ERl1g9");
            //
            // chkOption
            //
            this.chkOption.Location = new System.Drawing.Point(12, 170);
            this.chkOption.Name = "HkmALi5DST";
            this.chkOption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkOption.Size = new System.Drawing.Size(413, 20);
            this.chkOption.TabIndex = 7;
            this.chkOption.Text = "iJhnKc6wRG";
            this.chkOption.UseVisualStyleBackColor = true;
            //
            // txtOption1
            //
            this.txtOption1.Location = new System.Drawing.Point(386, 194);
            this.txtOption1.Name = "WAEGtPYJlY";
            this.txtOption1.Size = new System.Drawing.Size(40, 20);
            this.txtOption1.TabIndex = 9;
            this.toolTip.SetToolTip(this.txtOption1, "RI19isRpXs");
            //
            // lblOptionNote
            //
            this.lblOptionNote.Location = new System.Drawing.Point(4, 148);
            this.lblOptionNote.Name = "UmAdck43ny";
            this.lblOptionNote.Size = new System.Drawing.Size(421, 19);
            this.lblOptionNote.TabIndex = 6;
            this.lblOptionNote.Text = "ri6Yiryb8B";
            //
            // lblOption2
            //
            this.lblOption2.Location = new System.Drawing.Point(75, 219);
            this.lblOption2.Name = "6x8uZ3IgPW";
            this.lblOption2.Size = new System.Drawing.Size(308, 20);
            this.lblOption2.TabIndex = 10;
            this.lblOption2.Text = "gLBi9estYe";
            this.lblOption2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblOption1
            //
            this.lblOption1.Location = new System.Drawing.Point(119, 193);
            this.lblOption1.Name = "9P2kQ413JK";
            this.lblOption1.Size = new System.Drawing.Size(265, 20);
            this.lblOption1.TabIndex = 8;
            this.lblOption1.Text = "DAj3OI8Yh6";
            this.lblOption1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // rdoOption6
            //
            this.rdoOption6.AutoSize = true;
            this.rdoOption6.Location = new System.Drawing.Point(12, 131);
            this.rdoOption6.Name = "7WniGiF6Il";
            this.rdoOption6.Size = new System.Drawing.Size(316, 17);
            this.rdoOption6.TabIndex = 5;
            this.rdoOption6.TabStop = true;
            this.rdoOption6.Text = "WcYz0W9D6m";
            this.rdoOption6.UseVisualStyleBackColor = true;
            this.rdoOption6.CheckedChanged += new System.EventHandler(this.rdoOption6_CheckedChanged);
            //
            // rdoOption5
            //
            this.rdoOption5.AutoSize = true;
            this.rdoOption5.Location = new System.Drawing.Point(12, 109);
            this.rdoOption5.Name = "2kr8XBnXDn";
            this.rdoOption5.Size = new System.Drawing.Size(304, 17);
            this.rdoOption5.TabIndex = 4;
            this.rdoOption5.TabStop = true;
            this.rdoOption5.Text = "S38H88ybWC";
            this.toolTip.SetToolTip(this.rdoOption5, "aCTLSMUPYp");
            this.rdoOption5.UseVisualStyleBackColor = true;
            this.rdoOption5.CheckedChanged += new System.EventHandler(this.rdoOption5_CheckedChanged);
            //
            // rdoOption4
            //
            this.rdoOption4.AutoSize = true;
            this.rdoOption4.Location = new System.Drawing.Point(12, 87);
            this.rdoOption4.Name = "5uEq1qiDoE";
            this.rdoOption4.Size = new System.Drawing.Size(250, 17);
            this.rdoOption4.TabIndex = 3;
            this.rdoOption4.TabStop = true;
            this.rdoOption4.Text = "rfWm2zx5m5";
            this.toolTip.SetToolTip(this.rdoOption4, "6myAeYkfee");
            this.rdoOption4.UseVisualStyleBackColor = true;
            this.rdoOption4.CheckedChanged += new System.EventHandler(this.rdoOption4_CheckedChanged);
            //
            // rdoOption3
            //
            this.rdoOption3.AutoSize = true;
            this.rdoOption3.Location = new System.Drawing.Point(12, 65);
            this.rdoOption3.Name = "3aBGgemXCd";
            this.rdoOption3.Size = new System.Drawing.Size(308, 17);
            this.rdoOption3.TabIndex = 2;
            this.rdoOption3.TabStop = true;
            this.rdoOption3.Text = "83BGuhgOI8";
            this.toolTip.SetToolTip(this.rdoOption3, "wuFSAAWvQ3");
            this.rdoOption3.UseVisualStyleBackColor = true;
            this.rdoOption3.CheckedChanged += new System.EventHandler(this.rdoOption3_CheckedChanged);
            //
            // rdoOption2
            //
            this.rdoOption2.AutoSize = true;
            this.rdoOption2.Location = new System.Drawing.Point(12, 43);
            this.rdoOption2.Name = "Z4KX9pJhiA";
            this.rdoOption2.Size = new System.Drawing.Size(209, 17);
            this.rdoOption2.TabIndex = 1;
            this.rdoOption2.TabStop = true;
            this.rdoOption2.Text = "olYbvJttnB";
            this.rdoOption2.UseVisualStyleBackColor = true;
            this.rdoOption2.CheckedChanged += new System.EventHandler(this.rdoOption2_CheckedChanged);
            //
            // rdoOption1
            //
            this.rdoOption1.AutoSize = true;
            this.rdoOption1.Location = new System.Drawing.Point(12, 21);
            this.rdoOption1.Name = "NFLOE26WrM";
            this.rdoOption1.Size = new System.Drawing.Size(179, 17);
            this.rdoOption1.TabIndex = 0;
            this.rdoOption1.TabStop = true;
            this.rdoOption1.Text = "h51Q9WZUl2";
            this.rdoOption1.UseVisualStyleBackColor = true;
            this.rdoOption1.CheckedChanged += new System.EventHandler(this.rdoOption1_CheckedChanged);
            //
            // grpParameters
            //
            this.grpParameters.Controls.Add(this.chkParameter);
            this.grpParameters.Controls.Add(this.txtParameter2);
            this.grpParameters.Controls.Add(this.lblParameter2);
            this.grpParameters.Controls.Add(this.txtParameter1);
            this.grpParameters.Controls.Add(this.lblParameter1);
            this.grpParameters.Location = new System.Drawing.Point(20, 230);
            this.grpParameters.Name = "vJfMIiH1gr";
            this.grpParameters.Size = new System.Drawing.Size(228, 97);
            this.grpParameters.TabIndex = 10;
            this.grpParameters.TabStop = false;
            this.grpParameters.Text = "lGhXPIW5DD";
            //
            // chkParameter
            //
            this.chkParameter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkParameter.Location = new System.Drawing.Point(9, 66);
            this.chkParameter.Name = "S9sUrBicep";
            this.chkParameter.Size = new System.Drawing.Size(208, 20);
            this.chkParameter.TabIndex = 4;
            this.chkParameter.Text = "ZjWYAyFu9X";
            this.chkParameter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkParameter.UseVisualStyleBackColor = true;
            //
            // txtParameter2
            //
            this.txtParameter2.Location = new System.Drawing.Point(178, 39);
            this.txtParameter2.Name = "edNz2OVvPg";
            this.txtParameter2.Size = new System.Drawing.Size(40, 20);
            this.txtParameter2.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtParameter2, "PaPv4KohKW");
            //
            // lblParameter2
            //
            this.lblParameter2.Location = new System.Drawing.Point(19, 39);
            this.lblParameter2.Name = "9OmmzmONJD";
            this.lblParameter2.Size = new System.Drawing.Size(158, 20);
            this.lblParameter2.TabIndex = 2;
            this.lblParameter2.Text = "tNDPvRyl6y";
            this.lblParameter2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtParameter1
            //
            this.txtParameter1.Location = new System.Drawing.Point(178, 13);
            this.txtParameter1.Name = "DmzPZccQXE";
            this.txtParameter1.Size = new System.Drawing.Size(40, 20);
            this.txtParameter1.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtParameter1, "camvYT3Xva");
            //
            // lblParameter1
            //
            this.lblParameter1.Location = new System.Drawing.Point(19, 13);
            this.lblParameter1.Name = "ms0M50WHcA";
            this.lblParameter1.Size = new System.Drawing.Size(158, 20);
            this.lblParameter1.TabIndex = 0;
            this.lblParameter1.Text = "qIBPnW8hPp";
            this.lblParameter1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpMethod
            //
            this.grpMethod.Controls.Add(this.txtMethod2);
            this.grpMethod.Controls.Add(this.txtMethod1);
            this.grpMethod.Controls.Add(this.cboMethod);
            this.grpMethod.Controls.Add(this.lblMethod2);
            this.grpMethod.Controls.Add(this.lblMethod1);
            this.grpMethod.Location = new System.Drawing.Point(20, 118);
            this.grpMethod.Name = "cRbnHrLzL7";
            this.grpMethod.Size = new System.Drawing.Size(228, 106);
            this.grpMethod.TabIndex = 1;
            this.grpMethod.TabStop = false;
            this.grpMethod.Text = "xnCJu2dItk";
            //
            // txtMethod2
            //
            this.txtMethod2.Enabled = false;
            this.txtMethod2.Location = new System.Drawing.Point(178, 78);
            this.txtMethod2.Name = "cybv0IJZcv";
            this.txtMethod2.Size = new System.Drawing.Size(40, 20);
            this.txtMethod2.TabIndex = 4;
            this.txtMethod2.Text = "l0ND7X5Oux";
            this.txtMethod2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtMethod1
            //
            this.txtMethod1.Enabled = false;
            this.txtMethod1.Location = new System.Drawing.Point(178, 52);
            this.txtMethod1.Name = "GR0WxPAUk0";
            this.txtMethod1.Size = new System.Drawing.Size(40, 20);
            this.txtMethod1.TabIndex = 2;
            this.txtMethod1.Text = "HhnVaOf42Z";
            this.txtMethod1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // cboMethod
            //
            this.cboMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMethod.FormattingEnabled = true;
            this.cboMethod.Items.AddRange(new object[] {
            "iyFzVMn5T3",
            "7YNJqJ5CSN",
            "gKetDto6Nx"});
            this.cboMethod.Location = new System.Drawing.Point(41, 21);
            this.cboMethod.Name = "kHJVrVYPDJ";
            this.cboMethod.Size = new System.Drawing.Size(177, 21);
            this.cboMethod.TabIndex = 0;
            this.cboMethod.SelectedIndexChanged += new System.EventHandler(this.cboMethod_SelectedIndexChanged);
            //
            // lblMethod2
            //
            this.lblMethod2.Location = new System.Drawing.Point(46, 78);
            this.lblMethod2.Name = "UkiBrvSYQG";
            this.lblMethod2.Size = new System.Drawing.Size(131, 20);
            this.lblMethod2.TabIndex = 3;
            this.lblMethod2.Text = "89DhN16bkR";
            this.lblMethod2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMethod1
            //
            this.lblMethod1.Location = new System.Drawing.Point(6, 52);
            this.lblMethod1.Name = "oL8F7d8DXq";
            this.lblMethod1.Size = new System.Drawing.Size(171, 20);
            this.lblMethod1.TabIndex = 1;
            this.lblMethod1.Text = "K6yfxqHO2e";
            this.lblMethod1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpActivation
            //
            this.grpActivation.Controls.Add(this.chkActivate3);
            this.grpActivation.Controls.Add(this.chkActivate2);
            this.grpActivation.Controls.Add(this.chkActivate1);
            this.grpActivation.Location = new System.Drawing.Point(20, 20);
            this.grpActivation.Name = "TFPDnx4GEA";
            this.grpActivation.Size = new System.Drawing.Size(228, 93);
            this.grpActivation.TabIndex = 0;
            this.grpActivation.TabStop = false;
            this.grpActivation.Text = "v0FrFflqYh";
            //
            // chkActivate3
            //
            this.chkActivate3.AutoSize = true;
            this.chkActivate3.Location = new System.Drawing.Point(17, 65);
            this.chkActivate3.Name = "UoiTsTF4Fs";
            this.chkActivate3.Size = new System.Drawing.Size(87, 17);
            this.chkActivate3.TabIndex = 2;
            this.chkActivate3.Text = "US6NNIJC6w";
            this.chkActivate3.UseVisualStyleBackColor = true;
            this.chkActivate3.CheckedChanged += new System.EventHandler(this.chkActivate3_CheckedChanged);
            //
            // chkActivate2
            //
            this.chkActivate2.AutoSize = true;
            this.chkActivate2.Location = new System.Drawing.Point(17, 43);
            this.chkActivate2.Name = "qnBQhKatB5";
            this.chkActivate2.Size = new System.Drawing.Size(141, 17);
            this.chkActivate2.TabIndex = 1;
            this.chkActivate2.Text = "uJcY5Jk0Qz";
            this.chkActivate2.UseVisualStyleBackColor = true;
            this.chkActivate2.CheckedChanged += new System.EventHandler(this.chkActivate2_CheckedChanged);
            //
            // chkActivate1
            //
            this.chkActivate1.AutoSize = true;
            this.chkActivate1.Location = new System.Drawing.Point(17, 21);
            this.chkActivate1.Name = "37FBfrar7V";
            this.chkActivate1.Size = new System.Drawing.Size(118, 17);
            this.chkActivate1.TabIndex = 0;
            this.chkActivate1.Text = "smOvF5tJQw";
            this.chkActivate1.UseVisualStyleBackColor = true;
            this.chkActivate1.CheckedChanged += new System.EventHandler(this.chkActivate1_CheckedChanged);
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.grpTable1);
            this.tabPage2.Controls.Add(this.pnlTable1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "zOobgt8Yo1";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(8);
            this.tabPage2.Size = new System.Drawing.Size(703, 360);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "3N8ejXSnm6";
            this.tabPage2.UseVisualStyleBackColor = true;
            //
            // grpTable1
            //
            this.grpTable1.Controls.Add(this.dgvTable1);
            this.grpTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTable1.Location = new System.Drawing.Point(225, 8);
            this.grpTable1.Name = "0kNsbdbo0K";
            this.grpTable1.Padding = new System.Windows.Forms.Padding(5);
            this.grpTable1.Size = new System.Drawing.Size(470, 344);
            this.grpTable1.TabIndex = 20;
            this.grpTable1.TabStop = false;
            this.grpTable1.Text = "8y3yrRbWF6";
            //
            // dgvTable1
            //
            this.dgvTable1.AllowUserToAddRows = false;
            this.dgvTable1.AllowUserToDeleteRows = false;
            this.dgvTable1.AllowUserToResizeRows = false;
            this.dgvTable1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvTable1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTable1.Location = new System.Drawing.Point(5, 18);
            this.dgvTable1.Name = "g2uTTb0mCE";
            this.dgvTable1.RowHeadersVisible = false;
            this.dgvTable1.RowHeadersWidth = 51;
            this.dgvTable1.Size = new System.Drawing.Size(460, 321);
            this.dgvTable1.TabIndex = 0;
            this.toolTip.SetToolTip(this.dgvTable1, "cJLNXM2hkg");
            this.dgvTable1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTable1_CellFormatting);
            this.dgvTable1.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvTable1_CellStateChanged);
            this.dgvTable1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTable1_KeyDown);
            //
            // pnlTable1
            //
            this.pnlTable1.Controls.Add(this.grpTable1Range);
            this.pnlTable1.Controls.Add(this.chkTable1Option3);
            this.pnlTable1.Controls.Add(this.lblTable1Count);
            this.pnlTable1.Controls.Add(this.chkTable1Option2);
            this.pnlTable1.Controls.Add(this.txtTable1Count);
            this.pnlTable1.Controls.Add(this.chkTable1Option1);
            this.pnlTable1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTable1.Location = new System.Drawing.Point(8, 8);
            this.pnlTable1.Name = "KehLOgi7V4";
            this.pnlTable1.Size = new System.Drawing.Size(217, 344);
            this.pnlTable1.TabIndex = 19;
            //
            // grpTable1Range
            //
            this.grpTable1Range.Controls.Add(this.lblRangeUnit2);
            this.grpTable1Range.Controls.Add(this.lblRangeUnit1);
            this.grpTable1Range.Controls.Add(this.txtRangeMax);
            this.grpTable1Range.Controls.Add(this.lblRangeMax);
            this.grpTable1Range.Controls.Add(this.txtRangeMin);
            this.grpTable1Range.Controls.Add(this.lblRangeMin);
            this.grpTable1Range.Controls.Add(this.chkRange);
            this.grpTable1Range.Location = new System.Drawing.Point(5, 115);
            this.grpTable1Range.Name = "ydcPNlpX6f";
            this.grpTable1Range.Size = new System.Drawing.Size(206, 99);
            this.grpTable1Range.TabIndex = 4;
            this.grpTable1Range.TabStop = false;
            this.grpTable1Range.Text = "dlcRyJ2h5Z";
            //
            // lblRangeUnit2
            //
            this.lblRangeUnit2.AutoSize = true;
            this.lblRangeUnit2.Location = new System.Drawing.Point(146, 72);
            this.lblRangeUnit2.Name = "fZ9VJORVlV";
            this.lblRangeUnit2.Size = new System.Drawing.Size(38, 13);
            this.lblRangeUnit2.TabIndex = 6;
            this.lblRangeUnit2.Text = "kFaLew1BL9";
            //
            // lblRangeUnit1
            //
            this.lblRangeUnit1.AutoSize = true;
            this.lblRangeUnit1.Location = new System.Drawing.Point(146, 49);
            this.lblRangeUnit1.Name = "IsuqlWS9Kw";
            this.lblRangeUnit1.Size = new System.Drawing.Size(38, 13);
            this.lblRangeUnit1.TabIndex = 3;
            this.lblRangeUnit1.Text = "syk5jM3GA4";
            //
            // txtRangeMax
            //
            this.txtRangeMax.Location = new System.Drawing.Point(64, 70);
            this.txtRangeMax.Name = "7045dC8WmM";
            this.txtRangeMax.Size = new System.Drawing.Size(77, 20);
            this.txtRangeMax.TabIndex = 5;
            this.txtRangeMax.Text = "BVuvyZZ68Y";
            //
            // lblRangeMax
            //
            this.lblRangeMax.Location = new System.Drawing.Point(4, 70);
            this.lblRangeMax.Name = "8T0Tuc7Ad8";
            this.lblRangeMax.Size = new System.Drawing.Size(56, 20);
            this.lblRangeMax.TabIndex = 4;
            this.lblRangeMax.Text = "GIUdGdafQA";
            this.lblRangeMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtRangeMin
            //
            this.txtRangeMin.Location = new System.Drawing.Point(64, 46);
            this.txtRangeMin.Name = "6iLVcwZBBo";
            this.txtRangeMin.Size = new System.Drawing.Size(77, 20);
            this.txtRangeMin.TabIndex = 2;
            this.txtRangeMin.Text = "IlRJQYl6tI";
            //
            // lblRangeMin
            //
            this.lblRangeMin.Location = new System.Drawing.Point(7, 46);
            this.lblRangeMin.Name = "hecbikxx0c";
            this.lblRangeMin.Size = new System.Drawing.Size(53, 20);
            this.lblRangeMin.TabIndex = 1;
            this.lblRangeMin.Text = "O1MaDEITGN";
            this.lblRangeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chkRange
            //
            this.chkRange.AutoSize = true;
            this.chkRange.Location = new System.Drawing.Point(18, 23);
            this.chkRange.Name = "Of3xy3yCcZ";
            this.chkRange.Size = new System.Drawing.Size(94, 17);
            this.chkRange.TabIndex = 0;
            this.chkRange.Text = "ONQwe87nYS";
            this.toolTip.SetToolTip(this.chkRange, "DTI0LKPzzG");
            this.chkRange.UseVisualStyleBackColor = true;
            //
            // chkTable1Option3
            //
            this.chkTable1Option3.Location = new System.Drawing.Point(28, 77);
            this.chkTable1Option3.Name = "x5vdlJYS2N";
            this.chkTable1Option3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTable1Option3.Size = new System.Drawing.Size(183, 17);
            this.chkTable1Option3.TabIndex = 3;
            this.chkTable1Option3.Text = "N5EzTTjtES";
            this.toolTip.SetToolTip(this.chkTable1Option3, "IBniVCFM18");
            this.chkTable1Option3.UseVisualStyleBackColor = true;
            //
            // lblTable1Count
            //
            this.lblTable1Count.Location = new System.Drawing.Point(8, 5);
            this.lblTable1Count.Name = "OgX3LTWRGE";
            this.lblTable1Count.Size = new System.Drawing.Size(160, 20);
            this.lblTable1Count.TabIndex = 0;
            this.lblTable1Count.Text = "rA6Ij7tGEk";
            this.lblTable1Count.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chkTable1Option2
            //
            this.chkTable1Option2.Location = new System.Drawing.Point(34, 54);
            this.chkTable1Option2.Name = "nxGaJa6NzE";
            this.chkTable1Option2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTable1Option2.Size = new System.Drawing.Size(177, 17);
            this.chkTable1Option2.TabIndex = 2;
            this.chkTable1Option2.Text = "9EWDBOMVYm";
            this.chkTable1Option2.UseVisualStyleBackColor = true;
            //
            // txtTable1Count
            //
            this.txtTable1Count.Location = new System.Drawing.Point(171, 5);
            this.txtTable1Count.Name = "3KXCblF82C";
            this.txtTable1Count.Size = new System.Drawing.Size(40, 20);
            this.txtTable1Count.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtTable1Count, "rBBUdrg4Vm");
            //
            // chkTable1Option1
            //
            this.chkTable1Option1.Location = new System.Drawing.Point(34, 31);
            this.chkTable1Option1.Name = "0V3L9zDZXI";
            this.chkTable1Option1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTable1Option1.Size = new System.Drawing.Size(177, 17);
            this.chkTable1Option1.TabIndex = 1;
            this.chkTable1Option1.Text = "XnkCYVLPCv";
            this.toolTip.SetToolTip(this.chkTable1Option1, "LV12yAnLJF");
            this.chkTable1Option1.UseVisualStyleBackColor = true;
            //
            // tabPage3
            //
            this.tabPage3.Controls.Add(this.grpTable2);
            this.tabPage3.Controls.Add(this.pnlTable2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "OlfN7D8c5p";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(8);
            this.tabPage3.Size = new System.Drawing.Size(703, 360);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "VZ8Qb9X9se";
            this.tabPage3.UseVisualStyleBackColor = true;
            //
            // grpTable2
            //
            this.grpTable2.Controls.Add(this.dgvTable2);
            this.grpTable2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTable2.Location = new System.Drawing.Point(216, 8);
            this.grpTable2.Name = "roMk7ArI6E";
            this.grpTable2.Padding = new System.Windows.Forms.Padding(5);
            this.grpTable2.Size = new System.Drawing.Size(479, 344);
            this.grpTable2.TabIndex = 31;
            this.grpTable2.TabStop = false;
            this.grpTable2.Text = "4V5jxkrfO5";
            //
            // dgvTable2
            //
            this.dgvTable2.AllowUserToAddRows = false;
            this.dgvTable2.AllowUserToDeleteRows = false;
            this.dgvTable2.AllowUserToResizeRows = false;
            this.dgvTable2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvTable2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTable2.Location = new System.Drawing.Point(5, 18);
            this.dgvTable2.Name = "nOrpYaueJY";
            this.dgvTable2.RowHeadersVisible = false;
            this.dgvTable2.RowHeadersWidth = 51;
            this.dgvTable2.Size = new System.Drawing.Size(469, 321);
            this.dgvTable2.TabIndex = 0;
            this.toolTip.SetToolTip(this.dgvTable2, "l3yotZD8yG");
            this.dgvTable2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTable2_CellFormatting);
            this.dgvTable2.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvTable2_CellStateChanged);
            this.dgvTable2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTable2_KeyDown);
            //
            // pnlTable2
            //
            this.pnlTable2.Controls.Add(this.lblTable2Count);
            this.pnlTable2.Controls.Add(this.grpTable2Actions);
            this.pnlTable2.Controls.Add(this.txtTable2Count);
            this.pnlTable2.Controls.Add(this.grpTable2Type);
            this.pnlTable2.Controls.Add(this.chkTable2Option);
            this.pnlTable2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTable2.Location = new System.Drawing.Point(8, 8);
            this.pnlTable2.Name = "wu6Q5sKTFF";
            this.pnlTable2.Size = new System.Drawing.Size(208, 344);
            this.pnlTable2.TabIndex = 30;
            //
            // lblTable2Count
            //
            this.lblTable2Count.Location = new System.Drawing.Point(3, 19);
            this.lblTable2Count.Name = "VUjG3scyBO";
            this.lblTable2Count.Size = new System.Drawing.Size(154, 20);
            this.lblTable2Count.TabIndex = 0;
            this.lblTable2Count.Text = "kFXXUsvQ0u";
            this.lblTable2Count.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpTable2Actions
            //
            this.grpTable2Actions.Controls.Add(this.btnTable2Action2);
            this.grpTable2Actions.Controls.Add(this.btnTable2Action1);
            this.grpTable2Actions.Location = new System.Drawing.Point(12, 231);
            this.grpTable2Actions.Name = "4hSiMYJxAB";
            this.grpTable2Actions.Size = new System.Drawing.Size(190, 104);
            this.grpTable2Actions.TabIndex = 29;
            this.grpTable2Actions.TabStop = false;
            this.grpTable2Actions.Text = "8TIRwIMARA";
            //
            // btnTable2Action2
            //
            this.btnTable2Action2.Location = new System.Drawing.Point(17, 62);
            this.btnTable2Action2.Name = "SMCEFvC8L4";
            this.btnTable2Action2.Size = new System.Drawing.Size(101, 31);
            this.btnTable2Action2.TabIndex = 1;
            this.btnTable2Action2.Text = "fCisLZY8JO";
            this.btnTable2Action2.UseVisualStyleBackColor = true;
            this.btnTable2Action2.Click += new System.EventHandler(this.btnTable2Action2_Click);
            //
            // btnTable2Action1
            //
            this.btnTable2Action1.Location = new System.Drawing.Point(17, 24);
            this.btnTable2Action1.Name = "fxkcknw4Ql";
            this.btnTable2Action1.Size = new System.Drawing.Size(102, 31);
            this.btnTable2Action1.TabIndex = 0;
            this.btnTable2Action1.Text = "oKuB9Zupr9";
            this.btnTable2Action1.UseVisualStyleBackColor = true;
            this.btnTable2Action1.Click += new System.EventHandler(this.btnTable2Action1_Click);
            //
            // txtTable2Count
            //
            this.txtTable2Count.Location = new System.Drawing.Point(162, 19);
            this.txtTable2Count.Name = "KuW0YUa2FR";
            this.txtTable2Count.Size = new System.Drawing.Size(40, 20);
            this.txtTable2Count.TabIndex = 1;
            this.txtTable2Count.Text = "fp49oPh7tC";
            this.toolTip.SetToolTip(this.txtTable2Count, "s2eyPKqr9v");
            //
            // grpTable2Type
            //
            this.grpTable2Type.Controls.Add(this.rdoType6);
            this.grpTable2Type.Controls.Add(this.rdoType5);
            this.grpTable2Type.Controls.Add(this.rdoType4);
            this.grpTable2Type.Controls.Add(this.rdoType3);
            this.grpTable2Type.Controls.Add(this.rdoType2);
            this.grpTable2Type.Controls.Add(this.rdoType1);
            this.grpTable2Type.Location = new System.Drawing.Point(12, 65);
            this.grpTable2Type.Name = "zcRLKTxe9N";
            this.grpTable2Type.Size = new System.Drawing.Size(190, 159);
            this.grpTable2Type.TabIndex = 28;
            this.grpTable2Type.TabStop = false;
            this.grpTable2Type.Text = "F05fAAdPHD";
            //
            // rdoType6
            //
            this.rdoType6.AutoSize = true;
            this.rdoType6.Location = new System.Drawing.Point(17, 129);
            this.rdoType6.Name = "gqFIsd3BYz";
            this.rdoType6.Size = new System.Drawing.Size(108, 17);
            this.rdoType6.TabIndex = 5;
            this.rdoType6.TabStop = true;
            this.rdoType6.Tag = "shxvJKxFrn";
            this.rdoType6.Text = "b5rpHeLbqB";
            this.toolTip.SetToolTip(this.rdoType6, "xDA8slDiPg");
            this.rdoType6.UseVisualStyleBackColor = true;
            //
            // rdoType5
            //
            this.rdoType5.AutoSize = true;
            this.rdoType5.Location = new System.Drawing.Point(17, 107);
            this.rdoType5.Name = "Z5n9tlRhIb";
            this.rdoType5.Size = new System.Drawing.Size(108, 17);
            this.rdoType5.TabIndex = 4;
            this.rdoType5.TabStop = true;
            this.rdoType5.Tag = "ZxDILLlBI2";
            this.rdoType5.Text = "PppRJGjB3K";
            this.toolTip.SetToolTip(this.rdoType5, "7EV7BmupqM");
            this.rdoType5.UseVisualStyleBackColor = true;
            //
            // rdoType4
            //
            this.rdoType4.AutoSize = true;
            this.rdoType4.Location = new System.Drawing.Point(17, 85);
            this.rdoType4.Name = "0npxK7cRw0";
            this.rdoType4.Size = new System.Drawing.Size(102, 17);
            this.rdoType4.TabIndex = 3;
            this.rdoType4.TabStop = true;
            this.rdoType4.Tag = "vP7ZlYuN6v";
            this.rdoType4.Text = "33SqRAlZKC";
            this.rdoType4.UseVisualStyleBackColor = true;
            //
            // rdoType3
            //
            this.rdoType3.AutoSize = true;
            this.rdoType3.Location = new System.Drawing.Point(17, 63);
            this.rdoType3.Name = "LyBPJeAeSA";
            this.rdoType3.Size = new System.Drawing.Size(64, 17);
            this.rdoType3.TabIndex = 2;
            this.rdoType3.TabStop = true;
            this.rdoType3.Tag = "utoHO75NSe";
            this.rdoType3.Text = "yYWCoGldip";
            this.rdoType3.UseVisualStyleBackColor = true;
            //
            // rdoType2
            //
            this.rdoType2.AutoSize = true;
            this.rdoType2.Location = new System.Drawing.Point(17, 41);
            this.rdoType2.Name = "nOEZ3d2lxC";
            this.rdoType2.Size = new System.Drawing.Size(99, 17);
            this.rdoType2.TabIndex = 1;
            this.rdoType2.TabStop = true;
            this.rdoType2.Tag = "Q5yKGGurp2";
            this.rdoType2.Text = "BLl4uMEfxf";
            this.rdoType2.UseVisualStyleBackColor = true;
            //
            // rdoType1
            //
            this.rdoType1.AutoSize = true;
            this.rdoType1.Location = new System.Drawing.Point(17, 19);
            this.rdoType1.Name = "kTek4aM7Xj";
            this.rdoType1.Size = new System.Drawing.Size(80, 17);
            this.rdoType1.TabIndex = 0;
            this.rdoType1.TabStop = true;
            this.rdoType1.Tag = "GOYHtrGNbX";
            this.rdoType1.Text = "VZOQTBq6Bp";
            this.rdoType1.UseVisualStyleBackColor = true;
            //
            // chkTable2Option
            //
            this.chkTable2Option.Location = new System.Drawing.Point(3, 43);
            this.chkTable2Option.Name = "PweStqr9yX";
            this.chkTable2Option.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTable2Option.Size = new System.Drawing.Size(200, 20);
            this.chkTable2Option.TabIndex = 22;
            this.chkTable2Option.Text = "WyEsQIZnDA";
            this.toolTip.SetToolTip(this.chkTable2Option, "Y8GukzykM4");
            this.chkTable2Option.UseVisualStyleBackColor = true;
            //
            // tabPage4
            //
            this.tabPage4.Controls.Add(this.chkZoneOption);
            this.tabPage4.Controls.Add(this.txtZoneValue);
            this.tabPage4.Controls.Add(this.lblZoneValue);
            this.tabPage4.Controls.Add(this.cboZoneMode);
            this.tabPage4.Controls.Add(this.lblZoneMode);
            this.tabPage4.Controls.Add(this.grpZoneAssign);
            this.tabPage4.Controls.Add(this.grpZone);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "2uS7eZrRSa";
            this.tabPage4.Size = new System.Drawing.Size(703, 360);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "K2YDO43icL";
            this.tabPage4.UseVisualStyleBackColor = true;
            //
            // chkZoneOption
            //
            this.chkZoneOption.Location = new System.Drawing.Point(11, 249);
            this.chkZoneOption.Name = "e4cpmf9d4d";
            this.chkZoneOption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkZoneOption.Size = new System.Drawing.Size(612, 20);
            this.chkZoneOption.TabIndex = 19;
            this.chkZoneOption.Text = "mVOnabGnE7";
            this.chkZoneOption.UseVisualStyleBackColor = true;
            //
            // txtZoneValue
            //
            this.txtZoneValue.Location = new System.Drawing.Point(586, 223);
            this.txtZoneValue.Name = "Smp55ZLC6p";
            this.txtZoneValue.Size = new System.Drawing.Size(37, 20);
            this.txtZoneValue.TabIndex = 17;
            this.toolTip.SetToolTip(this.txtZoneValue, "2MLKzMKccD");
            //
            // lblZoneValue
            //
            this.lblZoneValue.Location = new System.Drawing.Point(225, 223);
            this.lblZoneValue.Name = "wCAOrUG6F2";
            this.lblZoneValue.Size = new System.Drawing.Size(361, 20);
            this.lblZoneValue.TabIndex = 16;
            this.lblZoneValue.Text = "CihZEnbAcd";
            this.lblZoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cboZoneMode
            //
            this.cboZoneMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZoneMode.FormattingEnabled = true;
            this.cboZoneMode.Items.AddRange(new object[] {
            "iz9aYAaFQs",
            "o4Bx4CHEYg",
            "sUOxDBMQzP"});
            this.cboZoneMode.Location = new System.Drawing.Point(225, 195);
            this.cboZoneMode.Name = "LcopBJYI6R";
            this.cboZoneMode.Size = new System.Drawing.Size(400, 21);
            this.cboZoneMode.TabIndex = 15;
            //
            // lblZoneMode
            //
            this.lblZoneMode.Location = new System.Drawing.Point(8, 195);
            this.lblZoneMode.Name = "TCt8RJyu7f";
            this.lblZoneMode.Size = new System.Drawing.Size(217, 20);
            this.lblZoneMode.TabIndex = 2;
            this.lblZoneMode.Text = "QdITQxNkMf";
            this.lblZoneMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpZoneAssign
            //
            this.grpZoneAssign.Controls.Add(this.txtZoneAssign);
            this.grpZoneAssign.Controls.Add(this.cboZoneAssign);
            this.grpZoneAssign.Controls.Add(this.lblZoneAssign);
            this.grpZoneAssign.Location = new System.Drawing.Point(413, 24);
            this.grpZoneAssign.Name = "whFyYLihwR";
            this.grpZoneAssign.Size = new System.Drawing.Size(212, 149);
            this.grpZoneAssign.TabIndex = 1;
            this.grpZoneAssign.TabStop = false;
            this.grpZoneAssign.Text = "K6a8VL9ydj";
            //
            // txtZoneAssign
            //
            this.txtZoneAssign.Location = new System.Drawing.Point(164, 59);
            this.txtZoneAssign.Name = "ubRF49oSQ8";
            this.txtZoneAssign.Size = new System.Drawing.Size(37, 20);
            this.txtZoneAssign.TabIndex = 14;
            this.txtZoneAssign.Text = "Jvxr9x7RGq";
            this.txtZoneAssign.TextChanged += new System.EventHandler(this.txtZoneAssign_TextChanged);
            //
            // cboZoneAssign
            //
            this.cboZoneAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZoneAssign.FormattingEnabled = true;
            this.cboZoneAssign.Items.AddRange(new object[] {
            "2U7FvbYPgc",
            "GqQinLR2VD",
            "IJim9GIcIL",
            "SCrTLHzlsP"});
            this.cboZoneAssign.Location = new System.Drawing.Point(18, 24);
            this.cboZoneAssign.Name = "cHKxkjM08D";
            this.cboZoneAssign.Size = new System.Drawing.Size(183, 21);
            this.cboZoneAssign.TabIndex = 0;
            this.cboZoneAssign.SelectedIndexChanged += new System.EventHandler(this.cboZoneAssign_SelectedIndexChanged);
            //
            // lblZoneAssign
            //
            this.lblZoneAssign.Location = new System.Drawing.Point(39, 59);
            this.lblZoneAssign.Name = "0CtcP3erQX";
            this.lblZoneAssign.Size = new System.Drawing.Size(126, 20);
            this.lblZoneAssign.TabIndex = 13;
            this.lblZoneAssign.Text = "8afB0Ax0Y9";
            this.lblZoneAssign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpZone
            //
            this.grpZone.Controls.Add(this.btnZoneAction1);
            this.grpZone.Controls.Add(this.btnZoneAction2);
            this.grpZone.Controls.Add(this.txtZoneB3);
            this.grpZone.Controls.Add(this.txtZoneA3);
            this.grpZone.Controls.Add(this.txtZoneB2);
            this.grpZone.Controls.Add(this.txtZoneA2);
            this.grpZone.Controls.Add(this.lblZoneB2);
            this.grpZone.Controls.Add(this.lblZoneA2);
            this.grpZone.Controls.Add(this.lblZoneB3);
            this.grpZone.Controls.Add(this.lblZoneA3);
            this.grpZone.Controls.Add(this.lblZoneNumber);
            this.grpZone.Controls.Add(this.hsbZoneNumber);
            this.grpZone.Controls.Add(this.txtZoneB1);
            this.grpZone.Controls.Add(this.lblZoneB1);
            this.grpZone.Controls.Add(this.txtZoneNumber);
            this.grpZone.Controls.Add(this.txtZoneA1);
            this.grpZone.Controls.Add(this.lblZoneA1);
            this.grpZone.Location = new System.Drawing.Point(8, 24);
            this.grpZone.Name = "Osipd9DAE9";
            this.grpZone.Size = new System.Drawing.Size(383, 149);
            this.grpZone.TabIndex = 0;
            this.grpZone.TabStop = false;
            this.grpZone.Text = "fLAmcQnB5u";
            //
            // btnZoneAction1
            //
            this.btnZoneAction1.Location = new System.Drawing.Point(30, 114);
            this.btnZoneAction1.Name = "Yesji7bV8V";
            this.btnZoneAction1.Size = new System.Drawing.Size(174, 21);
            this.btnZoneAction1.TabIndex = 15;
            this.btnZoneAction1.Text = "Fjd1dwoZvH";
            this.toolTip.SetToolTip(this.btnZoneAction1, "2BjBQukQsB");
            this.btnZoneAction1.UseVisualStyleBackColor = true;
            this.btnZoneAction1.Click += new System.EventHandler(this.btnZoneAction1_Click);
            //
            // btnZoneAction2
            //
            this.btnZoneAction2.Location = new System.Drawing.Point(211, 114);
            this.btnZoneAction2.Name = "qxZp5YWf9q";
            this.btnZoneAction2.Size = new System.Drawing.Size(118, 21);
            this.btnZoneAction2.TabIndex = 16;
            this.btnZoneAction2.Text = "r32W4COXyi";
            this.toolTip.SetToolTip(this.btnZoneAction2, "0EQ8nyul4W");
            this.btnZoneAction2.UseVisualStyleBackColor = true;
            this.btnZoneAction2.Click += new System.EventHandler(this.btnZoneAction2_Click);
            //
            // txtZoneB3
            //
            this.txtZoneB3.Location = new System.Drawing.Point(331, 83);
            this.txtZoneB3.Name = "rpR3NaNsNN";
            this.txtZoneB3.Size = new System.Drawing.Size(37, 20);
            this.txtZoneB3.TabIndex = 14;
            this.toolTip.SetToolTip(this.txtZoneB3, "wNrFC0tc2Y");
            //
            // txtZoneA3
            //
            this.txtZoneA3.Location = new System.Drawing.Point(331, 59);
            this.txtZoneA3.Name = "80fg7lMNfn";
            this.txtZoneA3.Size = new System.Drawing.Size(37, 20);
            this.txtZoneA3.TabIndex = 8;
            this.toolTip.SetToolTip(this.txtZoneA3, "faB0p4F4Iw");
            //
            // txtZoneB2
            //
            this.txtZoneB2.Location = new System.Drawing.Point(211, 83);
            this.txtZoneB2.Name = "cjr4yIGKDF";
            this.txtZoneB2.Size = new System.Drawing.Size(37, 20);
            this.txtZoneB2.TabIndex = 12;
            this.toolTip.SetToolTip(this.txtZoneB2, "jGUDAikzCr");
            //
            // txtZoneA2
            //
            this.txtZoneA2.Location = new System.Drawing.Point(211, 59);
            this.txtZoneA2.Name = "n0BDJJBFvk";
            this.txtZoneA2.Size = new System.Drawing.Size(37, 20);
            this.txtZoneA2.TabIndex = 6;
            this.toolTip.SetToolTip(this.txtZoneA2, "T2Teb1lUuu");
            //
            // lblZoneB2
            //
            this.lblZoneB2.Location = new System.Drawing.Point(132, 83);
            this.lblZoneB2.Name = "ktgandZND2";
            this.lblZoneB2.Size = new System.Drawing.Size(75, 20);
            this.lblZoneB2.TabIndex = 11;
            this.lblZoneB2.Text = "58Q26DbJ5H";
            this.lblZoneB2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblZoneA2
            //
            this.lblZoneA2.Location = new System.Drawing.Point(129, 59);
            this.lblZoneA2.Name = "GEcIcVVEri";
            this.lblZoneA2.Size = new System.Drawing.Size(78, 20);
            this.lblZoneA2.TabIndex = 5;
            this.lblZoneA2.Text = "2gpBEth3xJ";
            this.lblZoneA2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblZoneB3
            //
            this.lblZoneB3.Location = new System.Drawing.Point(257, 83);
            this.lblZoneB3.Name = "U6tD6gMbOG";
            this.lblZoneB3.Size = new System.Drawing.Size(70, 20);
            this.lblZoneB3.TabIndex = 13;
            this.lblZoneB3.Text = "Gn66UPRMGY";
            this.lblZoneB3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblZoneA3
            //
            this.lblZoneA3.Location = new System.Drawing.Point(254, 59);
            this.lblZoneA3.Name = "Qg6CRV54Eb";
            this.lblZoneA3.Size = new System.Drawing.Size(73, 20);
            this.lblZoneA3.TabIndex = 7;
            this.lblZoneA3.Text = "S2HIBs5l23";
            this.lblZoneA3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblZoneNumber
            //
            this.lblZoneNumber.Location = new System.Drawing.Point(4, 20);
            this.lblZoneNumber.Name = "RNwgyoH6PI";
            this.lblZoneNumber.Size = new System.Drawing.Size(139, 20);
            this.lblZoneNumber.TabIndex = 0;
            this.lblZoneNumber.Text = "DHfQj9r0gA";
            this.lblZoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // hsbZoneNumber
            //
            this.hsbZoneNumber.LargeChange = 1;
            this.hsbZoneNumber.Location = new System.Drawing.Point(198, 24);
            this.hsbZoneNumber.Minimum = 1;
            this.hsbZoneNumber.Name = "7qepzhy7Ly";
            this.hsbZoneNumber.Size = new System.Drawing.Size(170, 20);
            this.hsbZoneNumber.TabIndex = 2;
            this.hsbZoneNumber.Value = 1;
            this.hsbZoneNumber.ValueChanged += new System.EventHandler(this.hsbZoneNumber_ValueChanged);
            //
            // txtZoneB1
            //
            this.txtZoneB1.Location = new System.Drawing.Point(86, 83);
            this.txtZoneB1.Name = "g7R19UX7jq";
            this.txtZoneB1.Size = new System.Drawing.Size(37, 20);
            this.txtZoneB1.TabIndex = 10;
            this.toolTip.SetToolTip(this.txtZoneB1, "45PtcstJhx");
            //
            // lblZoneB1
            //
            this.lblZoneB1.Location = new System.Drawing.Point(7, 83);
            this.lblZoneB1.Name = "UzmyKHnUsr";
            this.lblZoneB1.Size = new System.Drawing.Size(77, 20);
            this.lblZoneB1.TabIndex = 9;
            this.lblZoneB1.Text = "wdv0aMRsK5";
            this.lblZoneB1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtZoneNumber
            //
            this.txtZoneNumber.Location = new System.Drawing.Point(151, 24);
            this.txtZoneNumber.Name = "cnLmvhDfDn";
            this.txtZoneNumber.ReadOnly = true;
            this.txtZoneNumber.Size = new System.Drawing.Size(37, 20);
            this.txtZoneNumber.TabIndex = 1;
            //
            // txtZoneA1
            //
            this.txtZoneA1.Location = new System.Drawing.Point(86, 59);
            this.txtZoneA1.Name = "MvxfL60Ptv";
            this.txtZoneA1.Size = new System.Drawing.Size(37, 20);
            this.txtZoneA1.TabIndex = 4;
            this.toolTip.SetToolTip(this.txtZoneA1, "1rEtfAe4cl");
            //
            // lblZoneA1
            //
            this.lblZoneA1.Location = new System.Drawing.Point(7, 59);
            this.lblZoneA1.Name = "vh6f9YxCId";
            this.lblZoneA1.Size = new System.Drawing.Size(77, 20);
            this.lblZoneA1.TabIndex = 3;
            this.lblZoneA1.Text = "zVWSmYJGlR";
            this.lblZoneA1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabPage5
            //
            this.tabPage5.Controls.Add(this.grpTable3);
            this.tabPage5.Controls.Add(this.grpCoefficients);
            this.tabPage5.Controls.Add(this.grpRates);
            this.tabPage5.Controls.Add(this.grpTable3Option);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "AcqWvkNE56";
            this.tabPage5.Size = new System.Drawing.Size(703, 360);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "81kGqjMyEF";
            this.tabPage5.UseVisualStyleBackColor = true;
            //
            // grpTable3
            //
            this.grpTable3.Controls.Add(this.dgvTable3);
            this.grpTable3.Location = new System.Drawing.Point(346, 3);
            this.grpTable3.Margin = new System.Windows.Forms.Padding(2);
            this.grpTable3.Name = "56RtCKclua";
            this.grpTable3.Padding = new System.Windows.Forms.Padding(2);
            this.grpTable3.Size = new System.Drawing.Size(326, 220);
            this.grpTable3.TabIndex = 7;
            this.grpTable3.TabStop = false;
            this.grpTable3.Text = "JlxAnUz8ZO";
            this.grpTable3.Visible = false;
            //
            // dgvTable3
            //
            this.dgvTable3.AllowUserToAddRows = false;
            this.dgvTable3.AllowUserToDeleteRows = false;
            this.dgvTable3.AllowUserToResizeRows = false;
            this.dgvTable3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvTable3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable3.Location = new System.Drawing.Point(16, 27);
            this.dgvTable3.Name = "AzqQWGcwtk";
            this.dgvTable3.RowHeadersVisible = false;
            this.dgvTable3.RowHeadersWidth = 51;
            this.dgvTable3.Size = new System.Drawing.Size(289, 180);
            this.dgvTable3.TabIndex = 27;
            this.dgvTable3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTable3_KeyDown);
            //
            // grpCoefficients
            //
            this.grpCoefficients.Controls.Add(this.grpCoefficientSet);
            this.grpCoefficients.Controls.Add(this.txtCoefficient2);
            this.grpCoefficients.Controls.Add(this.txtCoefficient1);
            this.grpCoefficients.Controls.Add(this.lblCoefficient2);
            this.grpCoefficients.Controls.Add(this.lblCoefficient1);
            this.grpCoefficients.Location = new System.Drawing.Point(7, 230);
            this.grpCoefficients.Name = "IYbHTLSXFU";
            this.grpCoefficients.Size = new System.Drawing.Size(664, 125);
            this.grpCoefficients.TabIndex = 8;
            this.grpCoefficients.TabStop = false;
            this.grpCoefficients.Text = "YTHiSrNlFK";
            //
            // grpCoefficientSet
            //
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet4);
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet6);
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet3);
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet5);
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet2);
            this.grpCoefficientSet.Controls.Add(this.txtCoefSet1);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet4);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet6);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet3);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet5);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet2);
            this.grpCoefficientSet.Controls.Add(this.lblCoefSet1);
            this.grpCoefficientSet.Location = new System.Drawing.Point(321, 16);
            this.grpCoefficientSet.Name = "3TlLu0pR3E";
            this.grpCoefficientSet.Size = new System.Drawing.Size(334, 98);
            this.grpCoefficientSet.TabIndex = 5;
            this.grpCoefficientSet.TabStop = false;
            this.grpCoefficientSet.Text = "MQqMmz0EKm";
            //
            // txtCoefSet4
            //
            this.txtCoefSet4.Location = new System.Drawing.Point(264, 47);
            this.txtCoefSet4.Name = "UGiBz9bUrj";
            this.txtCoefSet4.Size = new System.Drawing.Size(59, 20);
            this.txtCoefSet4.TabIndex = 8;
            this.txtCoefSet4.Text = "OpKtpjaWhI";
            //
            // txtCoefSet6
            //
            this.txtCoefSet6.Location = new System.Drawing.Point(264, 72);
            this.txtCoefSet6.Name = "33oEY5YhQE";
            this.txtCoefSet6.Size = new System.Drawing.Size(59, 20);
            this.txtCoefSet6.TabIndex = 12;
            this.txtCoefSet6.Text = "C133FhnnFI";
            //
            // txtCoefSet3
            //
            this.txtCoefSet3.Location = new System.Drawing.Point(127, 50);
            this.txtCoefSet3.Name = "usEkB6yCfx";
            this.txtCoefSet3.Size = new System.Drawing.Size(55, 20);
            this.txtCoefSet3.TabIndex = 6;
            this.txtCoefSet3.Text = "k3vQAokWwi";
            //
            // txtCoefSet5
            //
            this.txtCoefSet5.Location = new System.Drawing.Point(127, 75);
            this.txtCoefSet5.Name = "H8McZXUOmy";
            this.txtCoefSet5.Size = new System.Drawing.Size(55, 20);
            this.txtCoefSet5.TabIndex = 10;
            this.txtCoefSet5.Text = "70wUu0ZsRK";
            //
            // txtCoefSet2
            //
            this.txtCoefSet2.Location = new System.Drawing.Point(264, 22);
            this.txtCoefSet2.Name = "ce3cFdDL0k";
            this.txtCoefSet2.Size = new System.Drawing.Size(59, 20);
            this.txtCoefSet2.TabIndex = 4;
            this.txtCoefSet2.Text = "Xn2YJ6Z7FJ";
            //
            // txtCoefSet1
            //
            this.txtCoefSet1.Location = new System.Drawing.Point(127, 25);
            this.txtCoefSet1.Name = "MrYj7Zp6Al";
            this.txtCoefSet1.Size = new System.Drawing.Size(55, 20);
            this.txtCoefSet1.TabIndex = 2;
            this.txtCoefSet1.Text = "Ghfb4e8vFW";
            //
            // lblCoefSet4
            //
            this.lblCoefSet4.Location = new System.Drawing.Point(203, 47);
            this.lblCoefSet4.Name = "9ye15Gsaml";
            this.lblCoefSet4.Size = new System.Drawing.Size(57, 20);
            this.lblCoefSet4.TabIndex = 7;
            this.lblCoefSet4.Text = "cg9GLajLeL";
            this.lblCoefSet4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefSet6
            //
            this.lblCoefSet6.Location = new System.Drawing.Point(203, 72);
            this.lblCoefSet6.Name = "lgFMOk1AHs";
            this.lblCoefSet6.Size = new System.Drawing.Size(57, 20);
            this.lblCoefSet6.TabIndex = 11;
            this.lblCoefSet6.Text = "H0Pf4UVPaZ";
            this.lblCoefSet6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefSet3
            //
            this.lblCoefSet3.Location = new System.Drawing.Point(44, 50);
            this.lblCoefSet3.Name = "Fy5rtdm4hb";
            this.lblCoefSet3.Size = new System.Drawing.Size(79, 20);
            this.lblCoefSet3.TabIndex = 5;
            this.lblCoefSet3.Text = "kCdkPRCb8F";
            this.lblCoefSet3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefSet5
            //
            this.lblCoefSet5.Location = new System.Drawing.Point(44, 75);
            this.lblCoefSet5.Name = "vLWAcDAAcv";
            this.lblCoefSet5.Size = new System.Drawing.Size(79, 20);
            this.lblCoefSet5.TabIndex = 9;
            this.lblCoefSet5.Text = "DamTMlALzP";
            this.lblCoefSet5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefSet2
            //
            this.lblCoefSet2.Location = new System.Drawing.Point(203, 22);
            this.lblCoefSet2.Name = "tj7TvXqSWD";
            this.lblCoefSet2.Size = new System.Drawing.Size(57, 20);
            this.lblCoefSet2.TabIndex = 3;
            this.lblCoefSet2.Text = "Jupe9zEzpQ";
            this.lblCoefSet2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefSet1
            //
            this.lblCoefSet1.Location = new System.Drawing.Point(8, 25);
            this.lblCoefSet1.Name = "j3qBZ0fbt1";
            this.lblCoefSet1.Size = new System.Drawing.Size(115, 20);
            this.lblCoefSet1.TabIndex = 1;
            this.lblCoefSet1.Text = "LDfBmX9PjB";
            this.lblCoefSet1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCoefficient2
            //
            this.txtCoefficient2.Location = new System.Drawing.Point(249, 52);
            this.txtCoefficient2.Name = "od9oJZvSjY";
            this.txtCoefficient2.Size = new System.Drawing.Size(59, 20);
            this.txtCoefficient2.TabIndex = 4;
            this.txtCoefficient2.Text = "";
            this.toolTip.SetToolTip(this.txtCoefficient2, "3E3RBsvU6U");
            this.txtCoefficient2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCoefficient2_KeyDown);
            //
            // txtCoefficient1
            //
            this.txtCoefficient1.Location = new System.Drawing.Point(249, 27);
            this.txtCoefficient1.Name = "MOVisVuqT2";
            this.txtCoefficient1.Size = new System.Drawing.Size(59, 20);
            this.txtCoefficient1.TabIndex = 2;
            this.txtCoefficient1.Text = "";
            this.toolTip.SetToolTip(this.txtCoefficient1, "Enncwq4XvE");
            //
            // lblCoefficient2
            //
            this.lblCoefficient2.Location = new System.Drawing.Point(6, 56);
            this.lblCoefficient2.Name = "Am0MBJHlJG";
            this.lblCoefficient2.Size = new System.Drawing.Size(237, 13);
            this.lblCoefficient2.TabIndex = 3;
            this.lblCoefficient2.Text = "vJjag8Sf58";
            this.lblCoefficient2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCoefficient1
            //
            this.lblCoefficient1.Location = new System.Drawing.Point(6, 31);
            this.lblCoefficient1.Name = "5CHX4ZcWlw";
            this.lblCoefficient1.Size = new System.Drawing.Size(237, 13);
            this.lblCoefficient1.TabIndex = 1;
            this.lblCoefficient1.Text = "UOobg9E3yK";
            this.lblCoefficient1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpRates
            //
            this.grpRates.Controls.Add(this.txtRate1);
            this.grpRates.Controls.Add(this.lblRate1);
            this.grpRates.Controls.Add(this.txtRate4);
            this.grpRates.Controls.Add(this.txtRate3);
            this.grpRates.Controls.Add(this.txtRate2);
            this.grpRates.Controls.Add(this.lblRate4);
            this.grpRates.Controls.Add(this.lblRate3);
            this.grpRates.Controls.Add(this.lblRate2);
            this.grpRates.Location = new System.Drawing.Point(7, 84);
            this.grpRates.Name = "Ca84OXgRbK";
            this.grpRates.Size = new System.Drawing.Size(326, 139);
            this.grpRates.TabIndex = 1;
            this.grpRates.TabStop = false;
            this.grpRates.Text = "BkZvO0wEFK";
            //
            // txtRate1
            //
            this.txtRate1.Location = new System.Drawing.Point(249, 19);
            this.txtRate1.Name = "HCZogAxDt6";
            this.txtRate1.Size = new System.Drawing.Size(59, 20);
            this.txtRate1.TabIndex = 1;
            this.txtRate1.Text = "";
            //
            // lblRate1
            //
            this.lblRate1.Location = new System.Drawing.Point(6, 19);
            this.lblRate1.Name = "lrJVhGIhxA";
            this.lblRate1.Size = new System.Drawing.Size(237, 20);
            this.lblRate1.TabIndex = 0;
            this.lblRate1.Text = "rwncBF7uIN";
            this.lblRate1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtRate4
            //
            this.txtRate4.Location = new System.Drawing.Point(249, 102);
            this.txtRate4.Name = "pSk5oeROY0";
            this.txtRate4.Size = new System.Drawing.Size(59, 20);
            this.txtRate4.TabIndex = 7;
            this.txtRate4.Text = "";
            this.toolTip.SetToolTip(this.txtRate4, "s4JD2sGYiI");
            //
            // txtRate3
            //
            this.txtRate3.Location = new System.Drawing.Point(249, 72);
            this.txtRate3.Name = "j7uSOJHAJr";
            this.txtRate3.Size = new System.Drawing.Size(59, 20);
            this.txtRate3.TabIndex = 5;
            this.txtRate3.Text = "";
            //
            // txtRate2
            //
            this.txtRate2.Location = new System.Drawing.Point(249, 45);
            this.txtRate2.Name = "ueNWSm3YD4";
            this.txtRate2.Size = new System.Drawing.Size(59, 20);
            this.txtRate2.TabIndex = 3;
            this.txtRate2.Text = "";
            //
            // lblRate4
            //
            this.lblRate4.Location = new System.Drawing.Point(6, 106);
            this.lblRate4.Name = "x0gyevEXfV";
            this.lblRate4.Size = new System.Drawing.Size(237, 13);
            this.lblRate4.TabIndex = 6;
            this.lblRate4.Text = "mO2NalEBa2";
            this.lblRate4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblRate3
            //
            this.lblRate3.Location = new System.Drawing.Point(6, 76);
            this.lblRate3.Name = "RBjlZNg0ed";
            this.lblRate3.Size = new System.Drawing.Size(237, 13);
            this.lblRate3.TabIndex = 4;
            this.lblRate3.Text = "lGYrK3UfCD";
            this.lblRate3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblRate2
            //
            this.lblRate2.Location = new System.Drawing.Point(6, 49);
            this.lblRate2.Name = "DNQwJeM7CN";
            this.lblRate2.Size = new System.Drawing.Size(237, 13);
            this.lblRate2.TabIndex = 2;
            this.lblRate2.Text = "HTNT2pbdyx";
            this.lblRate2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // grpTable3Option
            //
            this.grpTable3Option.Controls.Add(this.chkTable3Option);
            this.grpTable3Option.Location = new System.Drawing.Point(7, 3);
            this.grpTable3Option.Name = "2NWILB6jdq";
            this.grpTable3Option.Size = new System.Drawing.Size(326, 75);
            this.grpTable3Option.TabIndex = 0;
            this.grpTable3Option.TabStop = false;
            this.grpTable3Option.Text = "YY0VAKoKz3";
            //
            // chkTable3Option
            //
            this.chkTable3Option.Location = new System.Drawing.Point(5, 35);
            this.chkTable3Option.Margin = new System.Windows.Forms.Padding(2);
            this.chkTable3Option.Name = "7xelo7kkv2";
            this.chkTable3Option.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTable3Option.Size = new System.Drawing.Size(283, 20);
            this.chkTable3Option.TabIndex = 7;
            this.chkTable3Option.Text = "JS7nGP09dE";
            this.chkTable3Option.UseVisualStyleBackColor = true;
            //
            // tabPage6
            //
            this.tabPage6.Controls.Add(this.grpOutput);
            this.tabPage6.Controls.Add(this.grpInitial);
            this.tabPage6.Controls.Add(this.grpMode);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "AWEpduMm23";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(8);
            this.tabPage6.Size = new System.Drawing.Size(703, 360);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "BkrcbBhAwC";
            this.tabPage6.UseVisualStyleBackColor = true;
            //
            // grpOutput
            //
            this.grpOutput.Controls.Add(this.btnOutput);
            this.grpOutput.Controls.Add(this.chkOutput);
            this.grpOutput.Location = new System.Drawing.Point(8, 290);
            this.grpOutput.Margin = new System.Windows.Forms.Padding(2);
            this.grpOutput.Name = "L03VGsMwCG";
            this.grpOutput.Padding = new System.Windows.Forms.Padding(2);
            this.grpOutput.Size = new System.Drawing.Size(670, 55);
            this.grpOutput.TabIndex = 4;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "aEiiyyGDxR";
            //
            // btnOutput
            //
            this.btnOutput.Enabled = false;
            this.btnOutput.Location = new System.Drawing.Point(525, 22);
            this.btnOutput.Name = "5A0mgkcQaQ";
            this.btnOutput.Size = new System.Drawing.Size(74, 23);
            this.btnOutput.TabIndex = 17;
            this.btnOutput.Text = "fsG9mNIm8m";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            //
            // chkOutput
            //
            this.chkOutput.Location = new System.Drawing.Point(82, 25);
            this.chkOutput.Name = "IcvtU8cF6R";
            this.chkOutput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkOutput.Size = new System.Drawing.Size(439, 20);
            this.chkOutput.TabIndex = 3;
            this.chkOutput.Text = "8zSHDNexYX";
            this.chkOutput.UseVisualStyleBackColor = true;
            this.chkOutput.CheckedChanged += new System.EventHandler(this.chkOutput_CheckedChanged);
            //
            // grpInitial
            //
            this.grpInitial.Controls.Add(this.rdoInitial3);
            this.grpInitial.Controls.Add(this.rdoInitial2);
            this.grpInitial.Controls.Add(this.rdoInitial1);
            this.grpInitial.Controls.Add(this.lblInitial2);
            this.grpInitial.Controls.Add(this.txtInitial2);
            this.grpInitial.Controls.Add(this.lblInitial1);
            this.grpInitial.Controls.Add(this.txtInitial1);
            this.grpInitial.Location = new System.Drawing.Point(8, 169);
            this.grpInitial.Name = "B4OOsvsDho";
            this.grpInitial.Size = new System.Drawing.Size(670, 113);
            this.grpInitial.TabIndex = 3;
            this.grpInitial.TabStop = false;
            this.grpInitial.Text = "l2RpJ2aobR";
            //
            // rdoInitial3
            //
            this.rdoInitial3.AutoSize = true;
            this.rdoInitial3.Location = new System.Drawing.Point(16, 70);
            this.rdoInitial3.Name = "TZEkcV5yKU";
            this.rdoInitial3.Size = new System.Drawing.Size(322, 17);
            this.rdoInitial3.TabIndex = 2;
            this.rdoInitial3.TabStop = true;
            this.rdoInitial3.Text = "VqmFNUXT0S";
            this.rdoInitial3.UseVisualStyleBackColor = true;
            this.rdoInitial3.CheckedChanged += new System.EventHandler(this.rdoInitial3_CheckedChanged);
            //
            // rdoInitial2
            //
            this.rdoInitial2.AutoSize = true;
            this.rdoInitial2.Location = new System.Drawing.Point(16, 48);
            this.rdoInitial2.Name = "PhP4aS1Gh8";
            this.rdoInitial2.Size = new System.Drawing.Size(254, 17);
            this.rdoInitial2.TabIndex = 1;
            this.rdoInitial2.TabStop = true;
            this.rdoInitial2.Text = "ivfk1hqpTE";
            this.rdoInitial2.UseVisualStyleBackColor = true;
            this.rdoInitial2.CheckedChanged += new System.EventHandler(this.rdoInitial2_CheckedChanged);
            //
            // rdoInitial1
            //
            this.rdoInitial1.AutoSize = true;
            this.rdoInitial1.Location = new System.Drawing.Point(16, 26);
            this.rdoInitial1.Name = "VbHYUQpovJ";
            this.rdoInitial1.Size = new System.Drawing.Size(181, 17);
            this.rdoInitial1.TabIndex = 0;
            this.rdoInitial1.TabStop = true;
            this.rdoInitial1.Text = "JQLN0cPWkA";
            this.rdoInitial1.UseVisualStyleBackColor = true;
            this.rdoInitial1.CheckedChanged += new System.EventHandler(this.rdoInitial1_CheckedChanged);
            //
            // lblInitial2
            //
            this.lblInitial2.Location = new System.Drawing.Point(408, 67);
            this.lblInitial2.Name = "Tb1DoD4n1b";
            this.lblInitial2.Size = new System.Drawing.Size(113, 20);
            this.lblInitial2.TabIndex = 6;
            this.lblInitial2.Text = "6PGkZn7gVs";
            this.lblInitial2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtInitial2
            //
            this.txtInitial2.Location = new System.Drawing.Point(524, 67);
            this.txtInitial2.Name = "plOlsUZNNP";
            this.txtInitial2.Size = new System.Drawing.Size(75, 20);
            this.txtInitial2.TabIndex = 7;
            this.txtInitial2.Text = "dqiNwgbgUl";
            this.toolTip.SetToolTip(this.txtInitial2, "oaEaO2hDd5");
            //
            // lblInitial1
            //
            this.lblInitial1.Location = new System.Drawing.Point(408, 45);
            this.lblInitial1.Name = "cMZZawaR7C";
            this.lblInitial1.Size = new System.Drawing.Size(113, 20);
            this.lblInitial1.TabIndex = 4;
            this.lblInitial1.Text = "WkuCBShyoU";
            this.lblInitial1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtInitial1
            //
            this.txtInitial1.Location = new System.Drawing.Point(524, 45);
            this.txtInitial1.Name = "6hYvT02BNe";
            this.txtInitial1.Size = new System.Drawing.Size(75, 20);
            this.txtInitial1.TabIndex = 5;
            this.txtInitial1.Text = "LvD01AmbR4";
            this.toolTip.SetToolTip(this.txtInitial1, "k84rLekFQi");
            //
            // grpMode
            //
            this.grpMode.Controls.Add(this.chkMode);
            this.grpMode.Controls.Add(this.grpModeSub);
            this.grpMode.Controls.Add(this.rdoMode3);
            this.grpMode.Controls.Add(this.rdoMode2);
            this.grpMode.Controls.Add(this.rdoMode1);
            this.grpMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpMode.Location = new System.Drawing.Point(8, 8);
            this.grpMode.Name = "XqISj0By5l";
            this.grpMode.Size = new System.Drawing.Size(687, 151);
            this.grpMode.TabIndex = 0;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "4HjIpPbOFs";
            //
            // chkMode
            //
            this.chkMode.Location = new System.Drawing.Point(230, 122);
            this.chkMode.Name = "Qc6yu6nxDa";
            this.chkMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkMode.Size = new System.Drawing.Size(411, 20);
            this.chkMode.TabIndex = 9;
            this.chkMode.Text = "aoAAMNyWD6";
            this.chkMode.UseVisualStyleBackColor = true;
            //
            // grpModeSub
            //
            this.grpModeSub.Controls.Add(this.rdoModeSub2);
            this.grpModeSub.Controls.Add(this.txtModeSub);
            this.grpModeSub.Controls.Add(this.rdoModeSub1);
            this.grpModeSub.Controls.Add(this.lblModeSubUnit);
            this.grpModeSub.Controls.Add(this.lblModeSub);
            this.grpModeSub.Location = new System.Drawing.Point(362, 19);
            this.grpModeSub.Name = "H8ymxlfomD";
            this.grpModeSub.Size = new System.Drawing.Size(282, 95);
            this.grpModeSub.TabIndex = 3;
            this.grpModeSub.TabStop = false;
            this.grpModeSub.Text = "ISjCCiU4A7";
            //
            // rdoModeSub2
            //
            this.rdoModeSub2.AutoSize = true;
            this.rdoModeSub2.Location = new System.Drawing.Point(19, 67);
            this.rdoModeSub2.Name = "fPfCM8cBUG";
            this.rdoModeSub2.Size = new System.Drawing.Size(160, 17);
            this.rdoModeSub2.TabIndex = 8;
            this.rdoModeSub2.TabStop = true;
            this.rdoModeSub2.Text = "LQG11KraUg";
            this.rdoModeSub2.UseVisualStyleBackColor = true;
            //
            // txtModeSub
            //
            this.txtModeSub.Location = new System.Drawing.Point(143, 21);
            this.txtModeSub.Name = "3gknCEAsdy";
            this.txtModeSub.Size = new System.Drawing.Size(40, 20);
            this.txtModeSub.TabIndex = 5;
            this.txtModeSub.Text = "Ywi4dpJwgb";
            this.toolTip.SetToolTip(this.txtModeSub, "U1eMlZHmBO");
            //
            // rdoModeSub1
            //
            this.rdoModeSub1.AutoSize = true;
            this.rdoModeSub1.Location = new System.Drawing.Point(19, 46);
            this.rdoModeSub1.Name = "zpD1HCNqVF";
            this.rdoModeSub1.Size = new System.Drawing.Size(184, 17);
            this.rdoModeSub1.TabIndex = 7;
            this.rdoModeSub1.TabStop = true;
            this.rdoModeSub1.Text = "3WDAp8bQ5G";
            this.rdoModeSub1.UseVisualStyleBackColor = true;
            //
            // lblModeSubUnit
            //
            this.lblModeSubUnit.AutoSize = true;
            this.lblModeSubUnit.Location = new System.Drawing.Point(188, 24);
            this.lblModeSubUnit.Name = "ZTjYNznYcn";
            this.lblModeSubUnit.Size = new System.Drawing.Size(21, 13);
            this.lblModeSubUnit.TabIndex = 6;
            this.lblModeSubUnit.Text = "easyM1ItPm";
            //
            // lblModeSub
            //
            this.lblModeSub.AutoSize = true;
            this.lblModeSub.Location = new System.Drawing.Point(23, 25);
            this.lblModeSub.Name = "ELrTtSbSlr";
            this.lblModeSub.Size = new System.Drawing.Size(121, 13);
            this.lblModeSub.TabIndex = 4;
            this.lblModeSub.Text = "wCaGXwx3qu";
            //
            // rdoMode3
            //
            this.rdoMode3.AutoSize = true;
            this.rdoMode3.Location = new System.Drawing.Point(16, 72);
            this.rdoMode3.Name = "Ou46nnVyCh";
            this.rdoMode3.Size = new System.Drawing.Size(198, 17);
            this.rdoMode3.TabIndex = 2;
            this.rdoMode3.TabStop = true;
            this.rdoMode3.Text = "aG2bZIx6rB";
            this.rdoMode3.UseVisualStyleBackColor = true;
            this.rdoMode3.CheckedChanged += new System.EventHandler(this.rdoMode3_CheckedChanged);
            //
            // rdoMode2
            //
            this.rdoMode2.AutoSize = true;
            this.rdoMode2.Location = new System.Drawing.Point(16, 50);
            this.rdoMode2.Name = "XpKNdIuk5A";
            this.rdoMode2.Size = new System.Drawing.Size(219, 17);
            this.rdoMode2.TabIndex = 1;
            this.rdoMode2.TabStop = true;
            this.rdoMode2.Text = "R7uNGvD8Ie";
            this.rdoMode2.UseVisualStyleBackColor = true;
            this.rdoMode2.CheckedChanged += new System.EventHandler(this.rdoMode2_CheckedChanged);
            //
            // rdoMode1
            //
            this.rdoMode1.AutoSize = true;
            this.rdoMode1.Location = new System.Drawing.Point(16, 27);
            this.rdoMode1.Name = "2U2qIYfft7";
            this.rdoMode1.Size = new System.Drawing.Size(83, 17);
            this.rdoMode1.TabIndex = 0;
            this.rdoMode1.TabStop = true;
            this.rdoMode1.Text = "MoSgGlLXDC";
            this.rdoMode1.UseVisualStyleBackColor = true;
            this.rdoMode1.CheckedChanged += new System.EventHandler(this.rdoMode1_CheckedChanged);
            //
            // tabPage7
            //
            this.tabPage7.Controls.Add(this.grpApply);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "ZNwpWXoYKf";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(8);
            this.tabPage7.Size = new System.Drawing.Size(703, 360);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "0krLX7y6m9";
            this.tabPage7.UseVisualStyleBackColor = true;
            //
            // grpApply
            //
            this.grpApply.Controls.Add(this.btnApply);
            this.grpApply.Controls.Add(this.grpApplyTarget);
            this.grpApply.Controls.Add(this.rdoApply4);
            this.grpApply.Controls.Add(this.rdoApply3);
            this.grpApply.Controls.Add(this.rdoApply2);
            this.grpApply.Controls.Add(this.rdoApply1);
            this.grpApply.Location = new System.Drawing.Point(17, 21);
            this.grpApply.Name = "OxwccIDwda";
            this.grpApply.Size = new System.Drawing.Size(659, 140);
            this.grpApply.TabIndex = 0;
            this.grpApply.TabStop = false;
            this.grpApply.Text = "AgqqBKQ8Qb";
            //
            // btnApply
            //
            this.btnApply.Location = new System.Drawing.Point(555, 107);
            this.btnApply.Name = "bykucSYOat";
            this.btnApply.Size = new System.Drawing.Size(90, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "6TGTMaqUaH";
            this.toolTip.SetToolTip(this.btnApply, "28q4rsJLCf");
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // grpApplyTarget
            //
            this.grpApplyTarget.Controls.Add(this.rdoApplyTarget2);
            this.grpApplyTarget.Controls.Add(this.rdoApplyTarget1);
            this.grpApplyTarget.Location = new System.Drawing.Point(448, 19);
            this.grpApplyTarget.Name = "3YNeOZ91ut";
            this.grpApplyTarget.Size = new System.Drawing.Size(197, 82);
            this.grpApplyTarget.TabIndex = 4;
            this.grpApplyTarget.TabStop = false;
            this.grpApplyTarget.Text = "JoB38PmKht";
            //
            // rdoApplyTarget2
            //
            this.rdoApplyTarget2.AutoSize = true;
            this.rdoApplyTarget2.Location = new System.Drawing.Point(7, 45);
            this.rdoApplyTarget2.Name = "cAJuxNJCpF";
            this.rdoApplyTarget2.Size = new System.Drawing.Size(131, 17);
            this.rdoApplyTarget2.TabIndex = 4;
            this.rdoApplyTarget2.TabStop = true;
            this.rdoApplyTarget2.Text = "Ebh3Re8YjX";
            this.toolTip.SetToolTip(this.rdoApplyTarget2, "70qBuCfCrK");
            this.rdoApplyTarget2.UseVisualStyleBackColor = true;
            //
            // rdoApplyTarget1
            //
            this.rdoApplyTarget1.AutoSize = true;
            this.rdoApplyTarget1.Location = new System.Drawing.Point(7, 22);
            this.rdoApplyTarget1.Name = "ZTbk8uayNb";
            this.rdoApplyTarget1.Size = new System.Drawing.Size(117, 17);
            this.rdoApplyTarget1.TabIndex = 1;
            this.rdoApplyTarget1.TabStop = true;
            this.rdoApplyTarget1.Text = "aLvLAYWfPJ";
            this.rdoApplyTarget1.UseVisualStyleBackColor = true;
            //
            // rdoApply4
            //
            this.rdoApply4.AutoSize = true;
            this.rdoApply4.Location = new System.Drawing.Point(221, 63);
            this.rdoApply4.Name = "Scs0ECQkT6";
            this.rdoApply4.Size = new System.Drawing.Size(154, 17);
            this.rdoApply4.TabIndex = 3;
            this.rdoApply4.TabStop = true;
            this.rdoApply4.Text = "MtqvPs3PXA";
            this.rdoApply4.UseVisualStyleBackColor = true;
            this.rdoApply4.CheckedChanged += new System.EventHandler(this.rdoApply4_CheckedChanged);
            //
            // rdoApply3
            //
            this.rdoApply3.AutoSize = true;
            this.rdoApply3.Location = new System.Drawing.Point(16, 62);
            this.rdoApply3.Name = "3rfS1M4bGG";
            this.rdoApply3.Size = new System.Drawing.Size(172, 17);
            this.rdoApply3.TabIndex = 2;
            this.rdoApply3.TabStop = true;
            this.rdoApply3.Text = "AdVztIm86u";
            this.rdoApply3.UseVisualStyleBackColor = true;
            this.rdoApply3.CheckedChanged += new System.EventHandler(this.rdoApply3_CheckedChanged);
            //
            // rdoApply2
            //
            this.rdoApply2.AutoSize = true;
            this.rdoApply2.Location = new System.Drawing.Point(221, 41);
            this.rdoApply2.Name = "mKmdn6iARy";
            this.rdoApply2.Size = new System.Drawing.Size(176, 17);
            this.rdoApply2.TabIndex = 1;
            this.rdoApply2.TabStop = true;
            this.rdoApply2.Text = "CEuD250zjF";
            this.rdoApply2.UseVisualStyleBackColor = true;
            this.rdoApply2.CheckedChanged += new System.EventHandler(this.rdoApply2_CheckedChanged);
            //
            // rdoApply1
            //
            this.rdoApply1.AutoSize = true;
            this.rdoApply1.Location = new System.Drawing.Point(16, 40);
            this.rdoApply1.Name = "CfUe7AYMgL";
            this.rdoApply1.Size = new System.Drawing.Size(183, 17);
            this.rdoApply1.TabIndex = 0;
            this.rdoApply1.TabStop = true;
            this.rdoApply1.Text = "sNPl6dQF7q";
            this.rdoApply1.UseVisualStyleBackColor = true;
            this.rdoApply1.CheckedChanged += new System.EventHandler(this.rdoApply1_CheckedChanged);
            //
            // frmSedORGInput
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 525);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.grpHeader);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("8kJYsGstVW")));
            this.MinimizeBox = false;
            this.Name = "VanQ2lqguz";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "UAPQpl7OuC";
            this.Text = "pMfj2CJq3w";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSedORGInput_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmSedORGInput_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSedORGInput_HelpRequested);
            this.grpHeader.ResumeLayout(false);
            this.grpHeader.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpOptionSub.ResumeLayout(false);
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            this.grpMethod.ResumeLayout(false);
            this.grpMethod.PerformLayout();
            this.grpActivation.ResumeLayout(false);
            this.grpActivation.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.grpTable1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable1)).EndInit();
            this.pnlTable1.ResumeLayout(false);
            this.pnlTable1.PerformLayout();
            this.grpTable1Range.ResumeLayout(false);
            this.grpTable1Range.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.grpTable2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable2)).EndInit();
            this.pnlTable2.ResumeLayout(false);
            this.pnlTable2.PerformLayout();
            this.grpTable2Actions.ResumeLayout(false);
            this.grpTable2Type.ResumeLayout(false);
            this.grpTable2Type.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.grpZoneAssign.ResumeLayout(false);
            this.grpZoneAssign.PerformLayout();
            this.grpZone.ResumeLayout(false);
            this.grpZone.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.grpTable3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable3)).EndInit();
            this.grpCoefficients.ResumeLayout(false);
            this.grpCoefficients.PerformLayout();
            this.grpCoefficientSet.ResumeLayout(false);
            this.grpCoefficientSet.PerformLayout();
            this.grpRates.ResumeLayout(false);
            this.grpRates.PerformLayout();
            this.grpTable3Option.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.grpOutput.ResumeLayout(false);
            this.grpInitial.ResumeLayout(false);
            this.grpInitial.PerformLayout();
            this.grpMode.ResumeLayout(false);
            this.grpMode.PerformLayout();
            this.grpModeSub.ResumeLayout(false);
            this.grpModeSub.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.grpApply.ResumeLayout(false);
            this.grpApply.PerformLayout();
            this.grpApplyTarget.ResumeLayout(false);
            this.grpApplyTarget.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
