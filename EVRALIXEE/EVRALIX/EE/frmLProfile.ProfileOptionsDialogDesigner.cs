/*
 * Builds the fixed-size longitudinal profile dialog and wires its events to handlers in the rest
 * of the partial class. A "Model" group chooses the reduction method and the concentration file. A
 * station list with a context menu sits on the left, and nested group boxes on the right hold the
 * settings of the selected station. Several radio buttons carry numeric strings in Tag, so their
 * options can be told apart by that value. The hidden menu's two items call the same handlers as
 * the Ok and Cancel buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EE.Properties;

namespace EVRALIX.EE;

public partial class frmLProfile : Form
{
    /// <summary>
    /// Passed to the context menu and tooltip constructors, which adds both to this container.
    /// </summary>
    private IContainer components;
    private ToolTip toolTip1;

    private GroupBox groupBox1;
    private Button btnLPBrowseFile;
    private TextBox tbLpConcFile;
    private NumericUpDown numLPInterpolatationSegments;
    private Label label10;
    private RadioButton rbLpReductionMethodsEFDCPlus;
    private RadioButton rbLpReductionMethodsEFDCEEE;
    private RadioButton rbLpReductionMethodsEFDC;
    private GroupBox groupBox2;
    private Button btnLPAddStation;
    /// <summary>
    /// MultiExtended selection lets several stations be selected at once, and a right-click opens
    /// cmsProf.
    /// </summary>
    private ListBox lbLProfiles;
    private ContextMenuStrip cmsProf;
    private ToolStripMenuItem cmsItmColorCode;
    private ToolStripMenuItem cmsItmExport;
    private ToolStripMenuItem cmsItmExportAll;
    private ToolStripMenuItem cmsItmImport;
    private ToolStripMenuItem cmsItmReset;
    private Button btnLPDown;
    private Button btnLPUp;
    private Button btnLPRemove;
    private Button btnMenuCancel;
    private Button btnMenuOK;
    private GroupBox groupBox7;
    private GroupBox groupBox14;
    private ComboBox cmbLPSurg_WC_TS_ALL2;
    private ComboBox cmbLPSurg_WC_TI_ALL2;
    private Label label9;
    private CheckBox cbLPSurg_WC_TS_ALL;
    private CheckBox cbLPSurg_WC_TI_ALL;
    private Label label3;
    private GroupBox groupBox13;
    private GroupBox groupBox212;
    /// <summary>
    /// Tags run 3, 1, 2, 4 from top to bottom, so they do not follow screen order; CS starts
    /// checked.
    /// </summary>
    private RadioButton rbLpPerApply_CS;
    private RadioButton rbPapply_CM;
    private RadioButton rbLpPerApply_CL;
    private RadioButton rbLpPerApply_CELL;
    private TextBox tbLpPSPeriod;
    private Label label23;
    private TextBox tbLpPSLMEnd;
    private Label label26;
    private CheckBox cbLpPSDate;
    private GroupBox groupBox6;
    private Label label5;
    private TextBox tbLpOmit;
    private GroupBox groupBox9;
    /// <summary>
    /// All three share rbLpRS_CheckedChanged and carry Tags 3, 2 and 1; Keep Same starts checked.
    /// </summary>
    private RadioButton rbLpRSfine;
    private RadioButton rbLpRScourse;
    private RadioButton rbLpRSequal;
    private TextBox tbLpDisolvedFraciton;
    private Label label27;
    private GroupBox groupBox5;
    private Button btnLPLM2Delete;
    private Button btnLPLM1;
    private TextBox tbLPLM;
    private CheckBox cbStartLM;
    private HScrollBar hsbStartLM;
    private GroupBox groupBox3;
    private ComboBox cmbLP_CT_Upper;
    private Label label_temp1;
    private GroupBox groupBox4;
    private Label lbFakeLP;
    private CheckBox cbLPDefault;
    private TextBox tbLPUnits;
    private CheckBox cbLpPS_WC_T_PARTICULATE;
    private ComboBox cmbLPWC_Tracking;
    private Label LPNameLable;
    private Label label_temp;
    private ComboBox cmbLP_Start_LWQ_idx;
    private Label label1;
    private ComboBox cmbLP_End_LWQ_idx;
    private GroupBox groupBox11;
    private ComboBox cmbLPReductionTss;
    private ComboBox cmbLPReductionPH;
    private Label label22;
    private Label label21;
    private CheckBox cbLPCalculateIncomingPH;
    private GroupBox groupBox12;
    private Label label25;
    private ComboBox cmbRH_ReduceStyle;
    private GroupBox groupBox8;
    private TextBox tbLPScaler;
    private ComboBox cmbLPReferDay;
    private Label label14;
    /// <summary>
    /// Limited to 1 through 10, starting at 1.
    /// </summary>
    private NumericUpDown numLPInterpolationDays;
    private Label label11;
    private Button btnLProfileExport;
    private Button btnLimportFromEFDC;
    /// <summary>
    /// Its DialogResult is Cancel and btnLPRS2Conductivity's is OK, so a click closes a modal
    /// dialog with that result.
    /// </summary>
    private Button btnLPRSConductivity;
    private Button btnLPRS2Conductivity;
    private MenuStrip Menu;
    private ToolStripMenuItem miConcentrations;
    private ToolStripMenuItem miConcExport;
    private ToolStripMenuItem miConcImport;
    private ToolStripSeparator ToolStripMenuItem2;
    private BackgroundWorker bgReadConc;

    /// <summary>
    /// Layout is suspended and both NumericUpDowns begin init before any property is set, then
    /// resumed at the end, so controls lay out once with all sizes and positions in place.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.groupBox1 = new GroupBox();
        this.btnLPBrowseFile = new Button();
        this.tbLpConcFile = new TextBox();
        this.numLPInterpolatationSegments = new NumericUpDown();
        this.label10 = new Label();
        this.rbLpReductionMethodsEFDCPlus = new RadioButton();
        this.rbLpReductionMethodsEFDCEEE = new RadioButton();
        this.rbLpReductionMethodsEFDC = new RadioButton();
        this.groupBox2 = new GroupBox();
        this.btnLPAddStation = new Button();
        this.lbLProfiles = new ListBox();
        this.cmsProf = new ContextMenuStrip(this.components);
        this.cmsItmColorCode = new ToolStripMenuItem();
        this.cmsItmExport = new ToolStripMenuItem();
        this.cmsItmExportAll = new ToolStripMenuItem();
        this.cmsItmImport = new ToolStripMenuItem();
        this.cmsItmReset = new ToolStripMenuItem();
        this.btnLPDown = new Button();
        this.btnLPUp = new Button();
        this.btnLPRemove = new Button();
        this.btnMenuCancel = new Button();
        this.btnMenuOK = new Button();
        this.groupBox7 = new GroupBox();
        this.groupBox14 = new GroupBox();
        this.cmbLPSurg_WC_TS_ALL2 = new ComboBox();
        this.cmbLPSurg_WC_TI_ALL2 = new ComboBox();
        this.label9 = new Label();
        this.cbLPSurg_WC_TS_ALL = new CheckBox();
        this.cbLPSurg_WC_TI_ALL = new CheckBox();
        this.label3 = new Label();
        this.groupBox13 = new GroupBox();
        this.groupBox212 = new GroupBox();
        this.rbLpPerApply_CS = new RadioButton();
        this.rbPapply_CM = new RadioButton();
        this.rbLpPerApply_CL = new RadioButton();
        this.rbLpPerApply_CELL = new RadioButton();
        this.tbLpPSPeriod = new TextBox();
        this.label23 = new Label();
        this.tbLpPSLMEnd = new TextBox();
        this.label26 = new Label();
        this.cbLpPSDate = new CheckBox();
        this.groupBox6 = new GroupBox();
        this.label5 = new Label();
        this.tbLpOmit = new TextBox();
        this.groupBox9 = new GroupBox();
        this.rbLpRSfine = new RadioButton();
        this.rbLpRScourse = new RadioButton();
        this.rbLpRSequal = new RadioButton();
        this.tbLpDisolvedFraciton = new TextBox();
        this.label27 = new Label();
        this.groupBox5 = new GroupBox();
        this.btnLPLM2Delete = new Button();
        this.btnLPLM1 = new Button();
        this.tbLPLM = new TextBox();
        this.cbStartLM = new CheckBox();
        this.hsbStartLM = new HScrollBar();
        this.groupBox3 = new GroupBox();
        this.cmbLP_CT_Upper = new ComboBox();
        this.label_temp1 = new Label();
        this.groupBox4 = new GroupBox();
        this.lbFakeLP = new Label();
        this.cbLPDefault = new CheckBox();
        this.tbLPUnits = new TextBox();
        this.cbLpPS_WC_T_PARTICULATE = new CheckBox();
        this.cmbLPWC_Tracking = new ComboBox();
        this.LPNameLable = new Label();
        this.label_temp = new Label();
        this.cmbLP_Start_LWQ_idx = new ComboBox();
        this.label1 = new Label();
        this.cmbLP_End_LWQ_idx = new ComboBox();
        this.groupBox11 = new GroupBox();
        this.cmbLPReductionTss = new ComboBox();
        this.cmbLPReductionPH = new ComboBox();
        this.label22 = new Label();
        this.label21 = new Label();
        this.cbLPCalculateIncomingPH = new CheckBox();
        this.groupBox12 = new GroupBox();
        this.label25 = new Label();
        this.cmbRH_ReduceStyle = new ComboBox();
        this.groupBox8 = new GroupBox();
        this.tbLPScaler = new TextBox();
        this.cmbLPReferDay = new ComboBox();
        this.label14 = new Label();
        this.numLPInterpolationDays = new NumericUpDown();
        this.label11 = new Label();
        this.btnLProfileExport = new Button();
        this.btnLimportFromEFDC = new Button();
        this.btnLPRSConductivity = new Button();
        this.btnLPRS2Conductivity = new Button();
        this.Menu = new MenuStrip();
        this.miConcentrations = new ToolStripMenuItem();
        this.miConcExport = new ToolStripMenuItem();
        this.miConcImport = new ToolStripMenuItem();
        this.ToolStripMenuItem2 = new ToolStripSeparator();
        this.bgReadConc = new BackgroundWorker();
        this.toolTip1 = new ToolTip(this.components);
        this.groupBox1.SuspendLayout();
        ((ISupportInitialize)this.numLPInterpolatationSegments).BeginInit();
        this.groupBox2.SuspendLayout();
        this.cmsProf.SuspendLayout();
        this.groupBox7.SuspendLayout();
        this.groupBox14.SuspendLayout();
        this.groupBox13.SuspendLayout();
        this.groupBox212.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.groupBox9.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.groupBox11.SuspendLayout();
        this.groupBox12.SuspendLayout();
        this.groupBox8.SuspendLayout();
        ((ISupportInitialize)this.numLPInterpolationDays).BeginInit();
        this.Menu.SuspendLayout();
        this.SuspendLayout();
        //
        // groupBox1
        //
        this.groupBox1.Controls.Add(this.btnLPBrowseFile);
        this.groupBox1.Controls.Add(this.tbLpConcFile);
        this.groupBox1.Controls.Add(this.numLPInterpolatationSegments);
        this.groupBox1.Controls.Add(this.label10);
        this.groupBox1.Controls.Add(this.rbLpReductionMethodsEFDCPlus);
        this.groupBox1.Controls.Add(this.rbLpReductionMethodsEFDCEEE);
        this.groupBox1.Controls.Add(this.rbLpReductionMethodsEFDC);
        this.groupBox1.Location = new Point(16, 15);
        this.groupBox1.Margin = new Padding(4);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Padding = new Padding(4);
        this.groupBox1.Size = new Size(728, 89);
        this.groupBox1.TabIndex = 1;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Model";
        //
        // btnLPBrowseFile
        //
        this.btnLPBrowseFile.Location = new Point(585, 50);
        this.btnLPBrowseFile.Margin = new Padding(4);
        this.btnLPBrowseFile.Name = "btnLPBrowseFile";
        this.btnLPBrowseFile.Size = new Size(100, 28);
        this.btnLPBrowseFile.TabIndex = 7;
        this.btnLPBrowseFile.Text = "Find";
        this.btnLPBrowseFile.UseVisualStyleBackColor = true;
        this.btnLPBrowseFile.Click += new EventHandler(this.btnLPBrowseFile_Click);
        //
        // tbLpConcFile
        //
        this.tbLpConcFile.Location = new Point(24, 53);
        this.tbLpConcFile.Margin = new Padding(4);
        this.tbLpConcFile.Name = "tbLpConcFile";
        this.tbLpConcFile.Size = new Size(552, 22);
        this.tbLpConcFile.TabIndex = 6;
        //
        // numLPInterpolatationSegments
        //
        this.numLPInterpolatationSegments.Location = new Point(499, 22);
        this.numLPInterpolatationSegments.Margin = new Padding(4);
        this.numLPInterpolatationSegments.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.numLPInterpolatationSegments.Name = "numLPInterpolatationSegments";
        this.numLPInterpolatationSegments.Size = new Size(77, 22);
        this.numLPInterpolatationSegments.TabIndex = 5;
        this.numLPInterpolatationSegments.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // label10
        //
        this.label10.Location = new Point(399, 20);
        this.label10.Margin = new Padding(4, 0, 4, 0);
        this.label10.Name = "label10";
        this.label10.Size = new Size(92, 25);
        this.label10.TabIndex = 4;
        this.label10.Text = "Interpolation:";
        this.label10.TextAlign = ContentAlignment.MiddleRight;
        //
        // rbLpReductionMethodsEFDCPlus
        //
        this.rbLpReductionMethodsEFDCPlus.AutoSize = true;
        this.rbLpReductionMethodsEFDCPlus.Location = new Point(271, 23);
        this.rbLpReductionMethodsEFDCPlus.Margin = new Padding(4);
        this.rbLpReductionMethodsEFDCPlus.Name = "rbLpReductionMethodsEFDCPlus";
        this.rbLpReductionMethodsEFDCPlus.Size = new Size(65, 21);
        this.rbLpReductionMethodsEFDCPlus.TabIndex = 3;
        this.rbLpReductionMethodsEFDCPlus.TabStop = true;
        this.rbLpReductionMethodsEFDCPlus.Tag = "2";
        this.rbLpReductionMethodsEFDCPlus.Text = "EFDC+";
        this.rbLpReductionMethodsEFDCPlus.UseVisualStyleBackColor = true;
        this.rbLpReductionMethodsEFDCPlus.CheckedChanged += new EventHandler(this.rbLpReductionMethodsEFDCPlus_CheckedChanged);
        //
        // rbLpReductionMethodsEFDCEEE
        //
        this.rbLpReductionMethodsEFDCEEE.AutoSize = true;
        this.rbLpReductionMethodsEFDCEEE.Location = new Point(179, 23);
        this.rbLpReductionMethodsEFDCEEE.Margin = new Padding(4);
        this.rbLpReductionMethodsEFDCEEE.Name = "rbLpReductionMethodsEFDCEEE";
        this.rbLpReductionMethodsEFDCEEE.Size = new Size(61, 21);
        this.rbLpReductionMethodsEFDCEEE.TabIndex = 2;
        this.rbLpReductionMethodsEFDCEEE.TabStop = true;
        this.rbLpReductionMethodsEFDCEEE.Tag = "1";
        this.rbLpReductionMethodsEFDCEEE.Text = "EEE";
        this.rbLpReductionMethodsEFDCEEE.UseVisualStyleBackColor = true;
        this.rbLpReductionMethodsEFDCEEE.CheckedChanged += new EventHandler(this.rbLpReductionMethodsEFDCEEE_CheckedChanged);
        //
        // rbLpReductionMethodsEFDC
        //
        this.rbLpReductionMethodsEFDC.AutoSize = true;
        this.rbLpReductionMethodsEFDC.Location = new Point(24, 23);
        this.rbLpReductionMethodsEFDC.Margin = new Padding(4);
        this.rbLpReductionMethodsEFDC.Name = "rbLpReductionMethodsEFDC";
        this.rbLpReductionMethodsEFDC.Size = new Size(127, 21);
        this.rbLpReductionMethodsEFDC.TabIndex = 0;
        this.rbLpReductionMethodsEFDC.TabStop = true;
        this.rbLpReductionMethodsEFDC.Text = "Original EFDC";
        this.rbLpReductionMethodsEFDC.UseVisualStyleBackColor = true;
        this.rbLpReductionMethodsEFDC.CheckedChanged += new EventHandler(this.rbLpReductionMethodsEFDC_CheckedChanged);
        //
        // groupBox2
        //
        this.groupBox2.Controls.Add(this.btnLPAddStation);
        this.groupBox2.Controls.Add(this.lbLProfiles);
        this.groupBox2.Controls.Add(this.btnLPDown);
        this.groupBox2.Controls.Add(this.btnLPUp);
        this.groupBox2.Controls.Add(this.btnLPRemove);
        this.groupBox2.Location = new Point(16, 111);
        this.groupBox2.Margin = new Padding(4);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Padding = new Padding(4);
        this.groupBox2.Size = new Size(287, 279);
        this.groupBox2.TabIndex = 2;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Stations";
        //
        // btnLPAddStation
        //
        this.btnLPAddStation.Image = Resources._147;
        this.btnLPAddStation.Location = new Point(241, 49);
        this.btnLPAddStation.Margin = new Padding(4);
        this.btnLPAddStation.Name = "btnLPAddStation";
        this.btnLPAddStation.Size = new Size(39, 28);
        this.btnLPAddStation.TabIndex = 2;
        this.btnLPAddStation.UseVisualStyleBackColor = true;
        this.btnLPAddStation.Click += new EventHandler(this.btnLPAddStation_Click);
        //
        // lbLProfiles
        //
        this.lbLProfiles.ContextMenuStrip = this.cmsProf;
        this.lbLProfiles.FormattingEnabled = true;
        this.lbLProfiles.HorizontalScrollbar = true;
        this.lbLProfiles.ItemHeight = 16;
        this.lbLProfiles.Location = new Point(8, 20);
        this.lbLProfiles.Margin = new Padding(4);
        this.lbLProfiles.Name = "lbLProfiles";
        this.lbLProfiles.SelectionMode = SelectionMode.MultiExtended;
        this.lbLProfiles.Size = new Size(224, 244);
        this.lbLProfiles.TabIndex = 1;
        this.lbLProfiles.SelectedIndexChanged += new EventHandler(this.lbLProfiles_SelectedIndexChanged);
        //
        // cmsProf
        //
        this.cmsProf.ImageScalingSize = new Size(20, 20);
        this.cmsProf.Items.AddRange(new ToolStripItem[]
        {
            this.cmsItmColorCode,
            this.cmsItmExport,
            this.cmsItmExportAll,
            this.cmsItmImport,
            this.cmsItmReset
        });
        this.cmsProf.Name = "cmsProf";
        this.cmsProf.Size = new Size(234, 124);
        //
        // cmsItmColorCode
        //
        this.cmsItmColorCode.Name = "cmsItmColorCode";
        this.cmsItmColorCode.Size = new Size(233, 24);
        this.cmsItmColorCode.Text = "Set Color Bar";
        this.cmsItmColorCode.Click += new EventHandler(this.cmsItmColorCode_Click);
        //
        // cmsItmExport
        //
        this.cmsItmExport.Name = "cmsItmExport";
        this.cmsItmExport.Size = new Size(233, 24);
        this.cmsItmExport.Text = "Export Scattered Points";
        this.cmsItmExport.Click += new EventHandler(this.cmsItmExport_Click);
        //
        // cmsItmExportAll
        //
        this.cmsItmExportAll.Name = "cmsItmExportAll";
        this.cmsItmExportAll.Size = new Size(233, 24);
        this.cmsItmExportAll.Text = "Export Concentration";
        this.cmsItmExportAll.Click += new EventHandler(this.cmsItmExportAll_Click);
        //
        // cmsItmImport
        //
        this.cmsItmImport.Name = "cmsItmImport";
        this.cmsItmImport.Size = new Size(233, 24);
        this.cmsItmImport.Text = "Import";
        this.cmsItmImport.Click += new EventHandler(this.cmsItmImport_Click);
        //
        // cmsItmReset
        //
        this.cmsItmReset.Name = "cmsItmReset";
        this.cmsItmReset.Size = new Size(233, 24);
        this.cmsItmReset.Text = "Set Autorized";
        this.cmsItmReset.Visible = false;
        this.cmsItmReset.Click += new EventHandler(this.cmsItmReset_Click);
        //
        // btnLPDown
        //
        this.btnLPDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnLPDown.Location = new Point(240, 166);
        this.btnLPDown.Margin = new Padding(4);
        this.btnLPDown.Name = "btnLPDown";
        this.btnLPDown.Size = new Size(39, 28);
        this.btnLPDown.TabIndex = 4;
        this.btnLPDown.Text = "↓";
        this.btnLPDown.UseVisualStyleBackColor = true;
        this.btnLPDown.Click += new EventHandler(this.btnLPDown_Click);
        //
        // btnLPUp
        //
        this.btnLPUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnLPUp.Location = new Point(240, 213);
        this.btnLPUp.Margin = new Padding(4);
        this.btnLPUp.Name = "btnLPUp";
        this.btnLPUp.Size = new Size(39, 28);
        this.btnLPUp.TabIndex = 5;
        this.btnLPUp.Text = "↑";
        this.btnLPUp.UseVisualStyleBackColor = true;
        this.btnLPUp.Click += new EventHandler(this.btnLPUp_Click);
        //
        // btnLPRemove
        //
        this.btnLPRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnLPRemove.Image = Resources._148;
        this.btnLPRemove.Location = new Point(240, 85);
        this.btnLPRemove.Margin = new Padding(4);
        this.btnLPRemove.Name = "btnLPRemove";
        this.btnLPRemove.Size = new Size(39, 28);
        this.btnLPRemove.TabIndex = 3;
        this.btnLPRemove.UseVisualStyleBackColor = true;
        this.btnLPRemove.Click += new EventHandler(this.btnLPRemove_Click);
        //
        // btnMenuCancel
        //
        this.btnMenuCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnMenuCancel.Location = new Point(97, 587);
        this.btnMenuCancel.Margin = new Padding(4);
        this.btnMenuCancel.Name = "btnMenuCancel";
        this.btnMenuCancel.Size = new Size(72, 28);
        this.btnMenuCancel.TabIndex = 7;
        this.btnMenuCancel.Text = "Cancel";
        this.btnMenuCancel.UseVisualStyleBackColor = true;
        this.btnMenuCancel.Click += new EventHandler(this.btnMenuCancel_Click);
        //
        // btnMenuOK
        //
        this.btnMenuOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnMenuOK.Location = new Point(17, 587);
        this.btnMenuOK.Margin = new Padding(4);
        this.btnMenuOK.Name = "btnMenuOK";
        this.btnMenuOK.Size = new Size(72, 28);
        this.btnMenuOK.TabIndex = 6;
        this.btnMenuOK.Text = "Ok";
        this.btnMenuOK.UseVisualStyleBackColor = true;
        this.btnMenuOK.Click += new EventHandler(this.btnMenuOK_Click);
        //
        // groupBox7
        //
        this.groupBox7.Controls.Add(this.groupBox14);
        this.groupBox7.Controls.Add(this.groupBox13);
        this.groupBox7.Controls.Add(this.groupBox6);
        this.groupBox7.Controls.Add(this.groupBox9);
        this.groupBox7.Controls.Add(this.groupBox5);
        this.groupBox7.Controls.Add(this.groupBox3);
        this.groupBox7.Controls.Add(this.groupBox4);
        this.groupBox7.Controls.Add(this.groupBox11);
        this.groupBox7.Controls.Add(this.groupBox12);
        this.groupBox7.Controls.Add(this.groupBox8);
        this.groupBox7.Controls.Add(this.btnLProfileExport);
        this.groupBox7.Controls.Add(this.btnLimportFromEFDC);
        this.groupBox7.Location = new Point(312, 111);
        this.groupBox7.Margin = new Padding(4);
        this.groupBox7.Name = "groupBox7";
        this.groupBox7.Padding = new Padding(4);
        this.groupBox7.Size = new Size(1276, 469);
        this.groupBox7.TabIndex = 3;
        this.groupBox7.TabStop = false;
        this.groupBox7.Text = "Selected Station";
        //
        // groupBox14
        //
        this.groupBox14.Controls.Add(this.cmbLPSurg_WC_TS_ALL2);
        this.groupBox14.Controls.Add(this.cmbLPSurg_WC_TI_ALL2);
        this.groupBox14.Controls.Add(this.label9);
        this.groupBox14.Controls.Add(this.cbLPSurg_WC_TS_ALL);
        this.groupBox14.Controls.Add(this.cbLPSurg_WC_TI_ALL);
        this.groupBox14.Controls.Add(this.label3);
        this.groupBox14.Location = new Point(443, 329);
        this.groupBox14.Margin = new Padding(4);
        this.groupBox14.Name = "groupBox14";
        this.groupBox14.Padding = new Padding(4);
        this.groupBox14.Size = new Size(424, 129);
        this.groupBox14.TabIndex = 17;
        this.groupBox14.TabStop = false;
        this.groupBox14.Tag = "1";
        this.groupBox14.Text = "1D WC Module";
        //
        // cmbLPSurg_WC_TS_ALL2
        //
        this.cmbLPSurg_WC_TS_ALL2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPSurg_WC_TS_ALL2.Enabled = false;
        this.cmbLPSurg_WC_TS_ALL2.FormattingEnabled = true;
        this.cmbLPSurg_WC_TS_ALL2.Location = new Point(139, 25);
        this.cmbLPSurg_WC_TS_ALL2.Margin = new Padding(4);
        this.cmbLPSurg_WC_TS_ALL2.Name = "cmbLPSurg_WC_TS_ALL2";
        this.cmbLPSurg_WC_TS_ALL2.Size = new Size(225, 24);
        this.cmbLPSurg_WC_TS_ALL2.TabIndex = 6;
        //
        // cmbLPSurg_WC_TI_ALL2
        //
        this.cmbLPSurg_WC_TI_ALL2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPSurg_WC_TI_ALL2.FormattingEnabled = true;
        this.cmbLPSurg_WC_TI_ALL2.Items.AddRange(new object[]
        {
            "Inputs_Gage",
            "In_Measured",
            "In_Observed",
            "CSO",
            "Cond",
            "LakeInflow",
            "RKM",
            "LWC_Out"
        });
        this.cmbLPSurg_WC_TI_ALL2.Location = new Point(139, 89);
        this.cmbLPSurg_WC_TI_ALL2.Margin = new Padding(4);
        this.cmbLPSurg_WC_TI_ALL2.Name = "cmbLPSurg_WC_TI_ALL2";
        this.cmbLPSurg_WC_TI_ALL2.Size = new Size(225, 24);
        this.cmbLPSurg_WC_TI_ALL2.TabIndex = 10;
        //
        // label9
        //
        this.label9.Location = new Point(8, 89);
        this.label9.Margin = new Padding(4, 0, 4, 0);
        this.label9.Name = "label9";
        this.label9.Size = new Size(128, 25);
        this.label9.TabIndex = 9;
        this.label9.Text = "Limit Observed to:";
        this.label9.TextAlign = ContentAlignment.MiddleRight;
        //
        // cbLPSurg_WC_TS_ALL
        //
        this.cbLPSurg_WC_TS_ALL.AutoSize = true;
        this.cbLPSurg_WC_TS_ALL.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLPSurg_WC_TS_ALL.Location = new Point(75, 57);
        this.cbLPSurg_WC_TS_ALL.Margin = new Padding(4);
        this.cbLPSurg_WC_TS_ALL.Name = "cbLPSurg_WC_TS_ALL";
        this.cbLPSurg_WC_TS_ALL.RightToLeft = RightToLeft.Yes;
        this.cbLPSurg_WC_TS_ALL.Size = new Size(156, 21);
        this.cbLPSurg_WC_TS_ALL.TabIndex = 2;
        this.cbLPSurg_WC_TS_ALL.Text = "Lateral Surg All to this";
        this.cbLPSurg_WC_TS_ALL.UseVisualStyleBackColor = true;
        this.cbLPSurg_WC_TS_ALL.CheckedChanged += new EventHandler(this.cbLPSurg_WC_TS_ALL_CheckedChanged);
        //
        // cbLPSurg_WC_TI_ALL
        //
        this.cbLPSurg_WC_TI_ALL.AutoSize = true;
        this.cbLPSurg_WC_TI_ALL.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLPSurg_WC_TI_ALL.Location = new Point(276, 57);
        this.cbLPSurg_WC_TI_ALL.Margin = new Padding(4);
        this.cbLPSurg_WC_TI_ALL.Name = "cbLPSurg_WC_TI_ALL";
        this.cbLPSurg_WC_TI_ALL.RightToLeft = RightToLeft.Yes;
        this.cbLPSurg_WC_TI_ALL.Size = new Size(122, 21);
        this.cbLPSurg_WC_TI_ALL.TabIndex = 2;
        this.cbLPSurg_WC_TI_ALL.Text = "Tribl Cond All to this";
        this.cbLPSurg_WC_TI_ALL.UseVisualStyleBackColor = true;
        this.cbLPSurg_WC_TI_ALL.CheckedChanged += new EventHandler(this.cbLPSurg_WC_TI_ALL_CheckedChanged);
        //
        // label3
        //
        this.label3.Location = new Point(35, 25);
        this.label3.Margin = new Padding(4, 0, 4, 0);
        this.label3.Name = "label3";
        this.label3.Size = new Size(101, 25);
        this.label3.TabIndex = 5;
        this.label3.Text = "Limit TW to:";
        this.label3.TextAlign = ContentAlignment.MiddleRight;
        //
        // groupBox13
        //
        this.groupBox13.Controls.Add(this.groupBox212);
        this.groupBox13.Controls.Add(this.tbLpPSLMEnd);
        this.groupBox13.Controls.Add(this.label26);
        this.groupBox13.Controls.Add(this.cbLpPSDate);
        this.groupBox13.Location = new Point(868, 39);
        this.groupBox13.Margin = new Padding(4);
        this.groupBox13.Name = "groupBox13";
        this.groupBox13.Padding = new Padding(4);
        this.groupBox13.Size = new Size(424, 215);
        this.groupBox13.TabIndex = 16;
        this.groupBox13.TabStop = false;
        //
        // groupBox212
        //
        this.groupBox212.Controls.Add(this.rbLpPerApply_CS);
        this.groupBox212.Controls.Add(this.rbPapply_CM);
        this.groupBox212.Controls.Add(this.rbLpPerApply_CL);
        this.groupBox212.Controls.Add(this.rbLpPerApply_CELL);
        this.groupBox212.Controls.Add(this.tbLpPSPeriod);
        this.groupBox212.Controls.Add(this.label23);
        this.groupBox212.Location = new Point(0, 6);
        this.groupBox212.Margin = new Padding(4);
        this.groupBox212.Name = "groupBox212";
        this.groupBox212.Padding = new Padding(4);
        this.groupBox212.Size = new Size(424, 167);
        this.groupBox212.TabIndex = 15;
        this.groupBox212.TabStop = false;
        this.groupBox212.Tag = "1";
        this.groupBox212.Text = "LP Perature above temperature:";
        //
        // rbLpPerApply_CS
        //
        this.rbLpPerApply_CS.AutoSize = true;
        this.rbLpPerApply_CS.Checked = true;
        this.rbLpPerApply_CS.Location = new Point(24, 134);
        this.rbLpPerApply_CS.Margin = new Padding(4);
        this.rbLpPerApply_CS.Name = "rbLpPerApply_CS";
        this.rbLpPerApply_CS.Size = new Size(230, 21);
        this.rbLpPerApply_CS.TabIndex = 6;
        this.rbLpPerApply_CS.TabStop = true;
        this.rbLpPerApply_CS.Tag = "3";
        this.rbLpPerApply_CS.Text = "On Last Observed Surge Flow";
        this.rbLpPerApply_CS.UseVisualStyleBackColor = true;
        //
        // rbPapply_CM
        //
        this.rbPapply_CM.AutoSize = true;
        this.rbPapply_CM.Location = new Point(24, 80);
        this.rbPapply_CM.Margin = new Padding(4);
        this.rbPapply_CM.Name = "rbPapply_CM";
        this.rbPapply_CM.Size = new Size(172, 21);
        this.rbPapply_CM.TabIndex = 3;
        this.rbPapply_CM.Tag = "1";
        this.rbPapply_CM.Text = "On Module Global Temp";
        this.rbPapply_CM.UseVisualStyleBackColor = true;
        this.rbPapply_CM.CheckedChanged += new EventHandler(this.rbPapply_CM_CheckedChanged);
        //
        // rbLpPerApply_CL
        //
        this.rbLpPerApply_CL.AutoSize = true;
        this.rbLpPerApply_CL.Enabled = false;
        this.rbLpPerApply_CL.Location = new Point(24, 52);
        this.rbLpPerApply_CL.Margin = new Padding(4);
        this.rbLpPerApply_CL.Name = "rbLpPerApply_CL";
        this.rbLpPerApply_CL.Size = new Size(156, 21);
        this.rbLpPerApply_CL.TabIndex = 2;
        this.rbLpPerApply_CL.Tag = "2";
        this.rbLpPerApply_CL.Text = "On Ambient Temperture";
        this.rbLpPerApply_CL.UseVisualStyleBackColor = true;
        //
        // rbLpPerApply_CELL
        //
        this.rbLpPerApply_CELL.AutoSize = true;
        this.rbLpPerApply_CELL.Location = new Point(24, 23);
        this.rbLpPerApply_CELL.Margin = new Padding(4);
        this.rbLpPerApply_CELL.Name = "rbLpPerApply_CELL";
        this.rbLpPerApply_CELL.Size = new Size(258, 21);
        this.rbLpPerApply_CELL.TabIndex = 1;
        this.rbLpPerApply_CELL.Tag = "4";
        this.rbLpPerApply_CELL.Text = "On Simulation Date Within Time Range";
        this.rbLpPerApply_CELL.UseVisualStyleBackColor = true;
        //
        // tbLpPSPeriod
        //
        this.tbLpPSPeriod.Enabled = false;
        this.tbLpPSPeriod.Location = new Point(231, 101);
        this.tbLpPSPeriod.Margin = new Padding(4);
        this.tbLpPSPeriod.Name = "tbLpPSPeriod";
        this.tbLpPSPeriod.Size = new Size(52, 22);
        this.tbLpPSPeriod.TabIndex = 5;
        this.tbLpPSPeriod.Text = "15";
        //
        // label23
        //
        this.label23.Enabled = false;
        this.label23.Location = new Point(8, 101);
        this.label23.Margin = new Padding(4, 0, 4, 0);
        this.label23.Name = "label23";
        this.label23.Size = new Size(219, 25);
        this.label23.TabIndex = 4;
        this.label23.Text = "Search every x day(s) for minimum:";
        this.label23.TextAlign = ContentAlignment.MiddleRight;
        //
        // tbLpPSLMEnd
        //
        this.tbLpPSLMEnd.Enabled = false;
        this.tbLpPSLMEnd.Location = new Point(299, 181);
        this.tbLpPSLMEnd.Margin = new Padding(4);
        this.tbLpPSLMEnd.Name = "tbLpPSLMEnd";
        this.tbLpPSLMEnd.Size = new Size(96, 22);
        this.tbLpPSLMEnd.TabIndex = 5;
        this.tbLpPSLMEnd.Text = "1/1/2014";
        this.toolTip1.SetToolTip(this.tbLpPSLMEnd, "Use Number 4 to make every year valid");
        //
        // label26
        //
        this.label26.Enabled = false;
        this.label26.Location = new Point(208, 181);
        this.label26.Margin = new Padding(4, 0, 4, 0);
        this.label26.Name = "label26";
        this.label26.Size = new Size(91, 25);
        this.label26.TabIndex = 4;
        this.label26.Text = "End Date:";
        this.label26.TextAlign = ContentAlignment.MiddleRight;
        //
        // cbLpPSDate
        //
        this.cbLpPSDate.AutoSize = true;
        this.cbLpPSDate.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLpPSDate.Location = new Point(43, 183);
        this.cbLpPSDate.Margin = new Padding(4);
        this.cbLpPSDate.Name = "cbLpPSDate";
        this.cbLpPSDate.RightToLeft = RightToLeft.Yes;
        this.cbLpPSDate.Size = new Size(123, 21);
        this.cbLpPSDate.TabIndex = 29;
        this.cbLpPSDate.Text = "One time only then";
        this.toolTip1.SetToolTip(this.cbLpPSDate, "Select this to turn into a Lake Class Loading");
        this.cbLpPSDate.UseVisualStyleBackColor = true;
        this.cbLpPSDate.CheckedChanged += new EventHandler(this.cbLpPSDate_CheckedChanged);
        //
        // groupBox6
        //
        this.groupBox6.Controls.Add(this.label5);
        this.groupBox6.Controls.Add(this.tbLpOmit);
        this.groupBox6.Location = new Point(443, 251);
        this.groupBox6.Margin = new Padding(4);
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.Padding = new Padding(4);
        this.groupBox6.Size = new Size(424, 60);
        this.groupBox6.TabIndex = 9;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = "Omit Observations Less Than";
        //
        // label5
        //
        this.label5.Location = new Point(8, 22);
        this.label5.Margin = new Padding(4, 0, 4, 0);
        this.label5.Name = "label5";
        this.label5.Size = new Size(128, 25);
        this.label5.TabIndex = 16;
        this.label5.Text = "Concentration:";
        this.label5.TextAlign = ContentAlignment.MiddleRight;
        //
        // tbLpOmit
        //
        this.tbLpOmit.Location = new Point(139, 23);
        this.tbLpOmit.Margin = new Padding(4);
        this.tbLpOmit.Name = "tbLpOmit";
        this.tbLpOmit.Size = new Size(85, 22);
        this.tbLpOmit.TabIndex = 13;
        this.tbLpOmit.Text = "3.19";
        //
        // groupBox9
        //
        this.groupBox9.Controls.Add(this.rbLpRSfine);
        this.groupBox9.Controls.Add(this.rbLpRScourse);
        this.groupBox9.Controls.Add(this.rbLpRSequal);
        this.groupBox9.Controls.Add(this.tbLpDisolvedFraciton);
        this.groupBox9.Controls.Add(this.label27);
        this.groupBox9.Location = new Point(868, 262);
        this.groupBox9.Margin = new Padding(4);
        this.groupBox9.Name = "groupBox9";
        this.groupBox9.Padding = new Padding(4);
        this.groupBox9.Size = new Size(424, 84);
        this.groupBox9.TabIndex = 10;
        this.groupBox9.TabStop = false;
        this.groupBox9.Tag = "1";
        this.groupBox9.Text = "Resampling";
        //
        // rbLpRSfine
        //
        this.rbLpRSfine.AutoSize = true;
        this.rbLpRSfine.Location = new Point(28, 52);
        this.rbLpRSfine.Margin = new Padding(4);
        this.rbLpRSfine.Name = "rbLpRSfine";
        this.rbLpRSfine.Size = new Size(121, 21);
        this.rbLpRSfine.TabIndex = 24;
        this.rbLpRSfine.Tag = "3";
        this.rbLpRSfine.Text = "> Original Time";
        this.rbLpRSfine.UseVisualStyleBackColor = true;
        this.rbLpRSfine.CheckedChanged += new EventHandler(this.rbLpRS_CheckedChanged);
        //
        // rbLpRScourse
        //
        this.rbLpRScourse.AutoSize = true;
        this.rbLpRScourse.Location = new Point(223, 23);
        this.rbLpRScourse.Margin = new Padding(4);
        this.rbLpRScourse.Name = "rbLpRScourse";
        this.rbLpRScourse.Size = new Size(114, 21);
        this.rbLpRScourse.TabIndex = 25;
        this.rbLpRScourse.Tag = "2";
        this.rbLpRScourse.Text = "1 Day Increment";
        this.rbLpRScourse.UseVisualStyleBackColor = true;
        this.rbLpRScourse.CheckedChanged += new EventHandler(this.rbLpRS_CheckedChanged);
        //
        // rbLpRSequal
        //
        this.rbLpRSequal.AutoSize = true;
        this.rbLpRSequal.Checked = true;
        this.rbLpRSequal.Location = new Point(28, 23);
        this.rbLpRSequal.Margin = new Padding(4);
        this.rbLpRSequal.Name = "rbLpRSequal";
        this.rbLpRSequal.Size = new Size(117, 21);
        this.rbLpRSequal.TabIndex = 23;
        this.rbLpRSequal.TabStop = true;
        this.rbLpRSequal.Tag = "1";
        this.rbLpRSequal.Text = "Keep Same";
        this.rbLpRSequal.UseVisualStyleBackColor = true;
        this.rbLpRSequal.CheckedChanged += new EventHandler(this.rbLpRS_CheckedChanged);
        //
        // tbLpDisolvedFraciton
        //
        this.tbLpDisolvedFraciton.Location = new Point(316, 48);
        this.tbLpDisolvedFraciton.Margin = new Padding(4);
        this.tbLpDisolvedFraciton.Name = "tbLpDisolvedFraciton";
        this.tbLpDisolvedFraciton.Size = new Size(52, 22);
        this.tbLpDisolvedFraciton.TabIndex = 26;
        this.tbLpDisolvedFraciton.Text = "100";
        this.tbLpDisolvedFraciton.Visible = false;
        //
        // label27
        //
        this.label27.Location = new Point(207, 48);
        this.label27.Margin = new Padding(4, 0, 4, 0);
        this.label27.Name = "label27";
        this.label27.Size = new Size(105, 25);
        this.label27.TabIndex = 24;
        this.label27.Text = "Dissolved frac";
        this.label27.TextAlign = ContentAlignment.MiddleRight;
        this.label27.Visible = false;
        //
        // groupBox5
        //
        this.groupBox5.Controls.Add(this.btnLPLM2Delete);
        this.groupBox5.Controls.Add(this.btnLPLM1);
        this.groupBox5.Controls.Add(this.tbLPLM);
        this.groupBox5.Controls.Add(this.cbStartLM);
        this.groupBox5.Controls.Add(this.hsbStartLM);
        this.groupBox5.Location = new Point(8, 202);
        this.groupBox5.Margin = new Padding(4);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.Padding = new Padding(4);
        this.groupBox5.Size = new Size(424, 60);
        this.groupBox5.TabIndex = 3;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = "Start Date";
        this.groupBox5.Visible = false;
        //
        // btnLPLM2Delete
        //
        this.btnLPLM2Delete.ImageIndex = 5;
        this.btnLPLM2Delete.Location = new Point(305, 23);
        this.btnLPLM2Delete.Margin = new Padding(4);
        this.btnLPLM2Delete.Name = "btnLPLM2Delete";
        this.btnLPLM2Delete.Size = new Size(23, 21);
        this.btnLPLM2Delete.TabIndex = 28;
        this.btnLPLM2Delete.UseVisualStyleBackColor = true;
        //
        // btnLPLM1
        //
        this.btnLPLM1.ImageIndex = 4;
        this.btnLPLM1.Location = new Point(155, 23);
        this.btnLPLM1.Margin = new Padding(4);
        this.btnLPLM1.Name = "btnLPLM1";
        this.btnLPLM1.Size = new Size(23, 21);
        this.btnLPLM1.TabIndex = 17;
        this.btnLPLM1.UseVisualStyleBackColor = true;
        //
        // tbLPLM
        //
        this.tbLPLM.Location = new Point(8, 23);
        this.tbLPLM.Margin = new Padding(4);
        this.tbLPLM.Name = "tbLPLM";
        this.tbLPLM.Size = new Size(137, 22);
        this.tbLPLM.TabIndex = 16;
        this.tbLPLM.KeyDown += new KeyEventHandler(this.tbLPLM_KeyDown);
        //
        // cbStartLM
        //
        this.cbStartLM.AutoSize = true;
        this.cbStartLM.Location = new Point(332, 25);
        this.cbStartLM.Margin = new Padding(4);
        this.cbStartLM.Name = "cbStartLM";
        this.cbStartLM.RightToLeft = RightToLeft.Yes;
        this.cbStartLM.Size = new Size(63, 21);
        this.cbStartLM.TabIndex = 29;
        this.cbStartLM.Text = "Range";
        this.cbStartLM.UseVisualStyleBackColor = true;
        this.cbStartLM.CheckedChanged += new EventHandler(this.cbStartLM_CheckedChanged);
        //
        // hsbStartLM
        //
        this.hsbStartLM.Location = new Point(181, 23);
        this.hsbStartLM.Name = "hsbStartLM";
        this.hsbStartLM.Size = new Size(124, 17);
        this.hsbStartLM.TabIndex = 18;
        this.hsbStartLM.Value = 1;
        this.hsbStartLM.ValueChanged += new EventHandler(this.hsbStartLM_ValueChanged);
        //
        // groupBox3
        //
        this.groupBox3.Controls.Add(this.cmbLP_CT_Upper);
        this.groupBox3.Controls.Add(this.label_temp1);
        this.groupBox3.Location = new Point(444, 117);
        this.groupBox3.Margin = new Padding(4);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Padding = new Padding(4);
        this.groupBox3.Size = new Size(424, 65);
        this.groupBox3.TabIndex = 4;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Use Temperature Or Limit Data To:";
        //
        // cmbLP_CT_Upper
        //
        this.cmbLP_CT_Upper.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLP_CT_Upper.FormattingEnabled = true;
        this.cmbLP_CT_Upper.Items.AddRange(new object[]
        {
            "No Limit",
            "Lake Layer 1",
            "Deepest Lake Layer",
            "Depth"
        });
        this.cmbLP_CT_Upper.Location = new Point(137, 26);
        this.cmbLP_CT_Upper.Margin = new Padding(4);
        this.cmbLP_CT_Upper.Name = "cmbLP_CT_Upper";
        this.cmbLP_CT_Upper.Size = new Size(277, 24);
        this.cmbLP_CT_Upper.TabIndex = 11;
        //
        // label_temp1
        //
        this.label_temp1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.label_temp1.Location = new Point(7, 26);
        this.label_temp1.Margin = new Padding(4, 0, 4, 0);
        this.label_temp1.Name = "label_temp1";
        this.label_temp1.Size = new Size(128, 25);
        this.label_temp1.TabIndex = 3;
        this.label_temp1.Text = "Upper Limit:";
        this.label_temp1.TextAlign = ContentAlignment.MiddleRight;
        //
        // groupBox4
        //
        this.groupBox4.Controls.Add(this.lbFakeLP);
        this.groupBox4.Controls.Add(this.cbLPDefault);
        this.groupBox4.Controls.Add(this.tbLPUnits);
        this.groupBox4.Controls.Add(this.cbLpPS_WC_T_PARTICULATE);
        this.groupBox4.Controls.Add(this.cmbLPWC_Tracking);
        this.groupBox4.Controls.Add(this.LPNameLable);
        this.groupBox4.Controls.Add(this.label_temp);
        this.groupBox4.Controls.Add(this.cmbLP_Start_LWQ_idx);
        this.groupBox4.Controls.Add(this.label1);
        this.groupBox4.Controls.Add(this.cmbLP_End_LWQ_idx);
        this.groupBox4.Location = new Point(8, 15);
        this.groupBox4.Margin = new Padding(4);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Padding = new Padding(4);
        this.groupBox4.Size = new Size(424, 185);
        this.groupBox4.TabIndex = 1;
        this.groupBox4.TabStop = false;
        //
        // lbFakeLP
        //
        this.lbFakeLP.Location = new Point(3, 76);
        this.lbFakeLP.Margin = new Padding(4, 0, 4, 0);
        this.lbFakeLP.Name = "lbFakeLP";
        this.lbFakeLP.Size = new Size(135, 25);
        this.lbFakeLP.TabIndex = 23;
        this.lbFakeLP.Text = "Assigned Station:";
        this.lbFakeLP.TextAlign = ContentAlignment.MiddleRight;
        //
        // cbLPDefault
        //
        this.cbLPDefault.AutoSize = true;
        this.cbLPDefault.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLPDefault.Location = new Point(303, 16);
        this.cbLPDefault.Margin = new Padding(4);
        this.cbLPDefault.Name = "cbLPDefault";
        this.cbLPDefault.RightToLeft = RightToLeft.Yes;
        this.cbLPDefault.Size = new Size(97, 21);
        this.cbLPDefault.TabIndex = 22;
        this.cbLPDefault.Text = "Set Default";
        this.cbLPDefault.UseVisualStyleBackColor = true;
        //
        // tbLPUnits
        //
        this.tbLPUnits.BackColor = SystemColors.Menu;
        this.tbLPUnits.Enabled = false;
        this.tbLPUnits.Location = new Point(137, 44);
        this.tbLPUnits.Margin = new Padding(4);
        this.tbLPUnits.Name = "tbLPUnits";
        this.tbLPUnits.Size = new Size(277, 22);
        this.tbLPUnits.TabIndex = 21;
        //
        // cbLpPS_WC_T_PARTICULATE
        //
        this.cbLpPS_WC_T_PARTICULATE.AutoSize = true;
        this.cbLpPS_WC_T_PARTICULATE.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLpPS_WC_T_PARTICULATE.Location = new Point(124, 16);
        this.cbLpPS_WC_T_PARTICULATE.Margin = new Padding(4);
        this.cbLpPS_WC_T_PARTICULATE.Name = "_cbLpPS_WC_T_PARTICULATE";
        this.cbLpPS_WC_T_PARTICULATE.RightToLeft = RightToLeft.Yes;
        this.cbLpPS_WC_T_PARTICULATE.Size = new Size(133, 21);
        this.cbLpPS_WC_T_PARTICULATE.TabIndex = 18;
        this.cbLpPS_WC_T_PARTICULATE.Text = "Particulate Profiles";
        this.cbLpPS_WC_T_PARTICULATE.UseVisualStyleBackColor = true;
        this.cbLpPS_WC_T_PARTICULATE.CheckedChanged += new EventHandler(this.cbLpPS_WC_T_PARTICULATE_CheckedChanged);
        //
        // cmbLPWC_Tracking
        //
        this.cmbLPWC_Tracking.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPWC_Tracking.FormattingEnabled = true;
        this.cmbLPWC_Tracking.Location = new Point(137, 76);
        this.cmbLPWC_Tracking.Margin = new Padding(4);
        this.cmbLPWC_Tracking.Name = "cmbLPWC_Tracking";
        this.cmbLPWC_Tracking.Size = new Size(277, 24);
        this.cmbLPWC_Tracking.TabIndex = 19;
        this.cmbLPWC_Tracking.SelectedIndexChanged += new EventHandler(this.cmbLPWC_Tracking_SelectedIndexChanged);
        //
        // LPNameLable
        //
        this.LPNameLable.Location = new Point(3, 44);
        this.LPNameLable.Margin = new Padding(4, 0, 4, 0);
        this.LPNameLable.Name = "LPNameLable";
        this.LPNameLable.Size = new Size(135, 25);
        this.LPNameLable.TabIndex = 20;
        this.LPNameLable.Text = "LP Name:";
        this.LPNameLable.TextAlign = ContentAlignment.MiddleRight;
        //
        // label_temp
        //
        this.label_temp.Location = new Point(3, 112);
        this.label_temp.Margin = new Padding(4, 0, 4, 0);
        this.label_temp.Name = "label_temp";
        this.label_temp.Size = new Size(135, 25);
        this.label_temp.TabIndex = 4;
        this.label_temp.Text = "Use Rows From:";
        this.label_temp.TextAlign = ContentAlignment.MiddleRight;
        //
        // cmbLP_Start_LWQ_idx
        //
        this.cmbLP_Start_LWQ_idx.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLP_Start_LWQ_idx.FormattingEnabled = true;
        this.cmbLP_Start_LWQ_idx.Location = new Point(137, 112);
        this.cmbLP_Start_LWQ_idx.Margin = new Padding(4);
        this.cmbLP_Start_LWQ_idx.Name = "cmbLP_Start_LWQ_idx";
        this.cmbLP_Start_LWQ_idx.Size = new Size(277, 24);
        this.cmbLP_Start_LWQ_idx.TabIndex = 6;
        this.cmbLP_Start_LWQ_idx.SelectedIndexChanged += new EventHandler(this.cmbLP_Start_LWQ_idx_SelectedIndexChanged);
        //
        // label1
        //
        this.label1.Location = new Point(3, 148);
        this.label1.Margin = new Padding(4, 0, 4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new Size(135, 25);
        this.label1.TabIndex = 6;
        this.label1.Text = "Use Rows To:";
        this.label1.TextAlign = ContentAlignment.MiddleRight;
        //
        // cmbLP_End_LWQ_idx
        //
        this.cmbLP_End_LWQ_idx.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLP_End_LWQ_idx.FormattingEnabled = true;
        this.cmbLP_End_LWQ_idx.Location = new Point(137, 148);
        this.cmbLP_End_LWQ_idx.Margin = new Padding(4);
        this.cmbLP_End_LWQ_idx.Name = "cmbLP_End_LWQ_idx";
        this.cmbLP_End_LWQ_idx.Size = new Size(277, 24);
        this.cmbLP_End_LWQ_idx.TabIndex = 7;
        this.cmbLP_End_LWQ_idx.SelectedIndexChanged += new EventHandler(this.cmbLP_End_LWQ_idx_SelectedIndexChanged);
        //
        // groupBox11
        //
        this.groupBox11.Controls.Add(this.cmbLPReductionTss);
        this.groupBox11.Controls.Add(this.cmbLPReductionPH);
        this.groupBox11.Controls.Add(this.label22);
        this.groupBox11.Controls.Add(this.label21);
        this.groupBox11.Controls.Add(this.cbLPCalculateIncomingPH);
        this.groupBox11.Location = new Point(444, 23);
        this.groupBox11.Margin = new Padding(4);
        this.groupBox11.Name = "groupBox11";
        this.groupBox11.Padding = new Padding(4);
        this.groupBox11.Size = new Size(424, 86);
        this.groupBox11.TabIndex = 2;
        this.groupBox11.TabStop = false;
        this.groupBox11.Text = "pH Based Reactions Settings";
        //
        // cmbLPReductionTss
        //
        this.cmbLPReductionTss.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPReductionTss.FormattingEnabled = true;
        this.cmbLPReductionTss.Items.AddRange(new object[]
        {
            "LWC_NH3DOC",
            "LWC_CBODSDOXYNTIP",
            "LWC_PHOSN",
            "LWC_CHLASTmgChLm2_PERIOD",
            "LWC_CALCITE_NACL",
            "LWC_CALCITE_CAOH2"
        });
        this.cmbLPReductionTss.Location = new Point(197, 17);
        this.cmbLPReductionTss.Margin = new Padding(4);
        this.cmbLPReductionTss.Name = "cmbLPReductionTss";
        this.cmbLPReductionTss.Size = new Size(217, 24);
        this.cmbLPReductionTss.TabIndex = 9;
        //
        // cmbLPReductionPH
        //
        this.cmbLPReductionPH.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPReductionPH.FormattingEnabled = true;
        this.cmbLPReductionPH.Items.AddRange(new object[]
        {
            "LWC_NH3DOC",
            "LWC_CBODSDOXYNTIP",
            "LWC_PHOSN",
            "LWC_CHLASTmgChLm2_PERIOD",
            "LWC_CALCITE_CAOH2",
            "LWC_1HOT3LOLWTS",
            "LWC_POPAKCHLA",
            "LWC_TINP1"
        });
        this.cmbLPReductionPH.Location = new Point(197, 49);
        this.cmbLPReductionPH.Margin = new Padding(4);
        this.cmbLPReductionPH.Name = "cmbLPReductionPH";
        this.cmbLPReductionPH.Size = new Size(217, 24);
        this.cmbLPReductionPH.TabIndex = 10;
        //
        // label22
        //
        this.label22.Location = new Point(28, 49);
        this.label22.Margin = new Padding(4, 0, 4, 0);
        this.label22.Name = "label22";
        this.label22.Size = new Size(165, 25);
        this.label22.TabIndex = 29;
        this.label22.Text = "Reduction for pH based:";
        this.label22.TextAlign = ContentAlignment.MiddleRight;
        //
        // label21
        //
        this.label21.Location = new Point(117, 17);
        this.label21.Margin = new Padding(4, 0, 4, 0);
        this.label21.Name = "label21";
        this.label21.Size = new Size(76, 25);
        this.label21.TabIndex = 26;
        this.label21.Text = "TSS based:";
        this.label21.TextAlign = ContentAlignment.MiddleRight;
        //
        // cbLPCalculateIncomingPH
        //
        this.cbLPCalculateIncomingPH.AutoSize = true;
        this.cbLPCalculateIncomingPH.CheckAlign = ContentAlignment.MiddleRight;
        this.cbLPCalculateIncomingPH.Location = new Point(11, 20);
        this.cbLPCalculateIncomingPH.Margin = new Padding(4);
        this.cbLPCalculateIncomingPH.Name = "cbLPCalculateIncomingPH";
        this.cbLPCalculateIncomingPH.RightToLeft = RightToLeft.Yes;
        this.cbLPCalculateIncomingPH.Size = new Size(62, 21);
        this.cbLPCalculateIncomingPH.TabIndex = 8;
        this.cbLPCalculateIncomingPH.Text = "SFPH";
        this.cbLPCalculateIncomingPH.UseVisualStyleBackColor = true;
        //
        // groupBox12
        //
        this.groupBox12.Controls.Add(this.label25);
        this.groupBox12.Controls.Add(this.cmbRH_ReduceStyle);
        this.groupBox12.Location = new Point(443, 186);
        this.groupBox12.Margin = new Padding(4);
        this.groupBox12.Name = "groupBox12";
        this.groupBox12.Padding = new Padding(4);
        this.groupBox12.Size = new Size(424, 58);
        this.groupBox12.TabIndex = 6;
        this.groupBox12.TabStop = false;
        this.groupBox12.Text = "Concentration Based Reactions";
        //
        // label25
        //
        this.label25.Location = new Point(5, 22);
        this.label25.Margin = new Padding(4, 0, 4, 0);
        this.label25.Name = "label25";
        this.label25.Size = new Size(131, 25);
        this.label25.TabIndex = 14;
        this.label25.Text = "Reaction Style:";
        this.label25.TextAlign = ContentAlignment.MiddleRight;
        //
        // cmbRH_ReduceStyle
        //
        this.cmbRH_ReduceStyle.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbRH_ReduceStyle.FormattingEnabled = true;
        this.cmbRH_ReduceStyle.Items.AddRange(new object[]
        {
            "None",
            "EFDC Style",
            "EEE Style",
            "WC3D Style"
        });
        this.cmbRH_ReduceStyle.Location = new Point(139, 21);
        this.cmbRH_ReduceStyle.Margin = new Padding(4);
        this.cmbRH_ReduceStyle.Name = "cmbRH_ReduceStyle";
        this.cmbRH_ReduceStyle.Size = new Size(277, 24);
        this.cmbRH_ReduceStyle.TabIndex = 12;
        //
        // groupBox8
        //
        this.groupBox8.Controls.Add(this.tbLPScaler);
        this.groupBox8.Controls.Add(this.cmbLPReferDay);
        this.groupBox8.Controls.Add(this.label14);
        this.groupBox8.Controls.Add(this.numLPInterpolationDays);
        this.groupBox8.Controls.Add(this.label11);
        this.groupBox8.Location = new Point(8, 270);
        this.groupBox8.Margin = new Padding(4);
        this.groupBox8.Name = "groupBox8";
        this.groupBox8.Padding = new Padding(4);
        this.groupBox8.Size = new Size(424, 92);
        this.groupBox8.TabIndex = 5;
        this.groupBox8.TabStop = false;
        this.groupBox8.Text = "Reactions Time Settings";
        //
        // tbLPScaler
        //
        this.tbLPScaler.Location = new Point(267, 59);
        this.tbLPScaler.Margin = new Padding(4);
        this.tbLPScaler.Name = "tbLPScaler";
        this.tbLPScaler.Size = new Size(67, 22);
        this.tbLPScaler.TabIndex = 21;
        this.tbLPScaler.Text = "1";
        //
        // cmbLPReferDay
        //
        this.cmbLPReferDay.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLPReferDay.FormattingEnabled = true;
        this.cmbLPReferDay.Location = new Point(197, 23);
        this.cmbLPReferDay.Margin = new Padding(4);
        this.cmbLPReferDay.Name = "cmbLPReferDay";
        this.cmbLPReferDay.Size = new Size(217, 24);
        this.cmbLPReferDay.TabIndex = 19;
        this.cmbLPReferDay.SelectedIndexChanged += new EventHandler(this.cmbLPReferDay_SelectedIndexChanged);
        //
        // label14
        //
        this.label14.Location = new Point(36, 23);
        this.label14.Margin = new Padding(4, 0, 4, 0);
        this.label14.Name = "label14";
        this.label14.Size = new Size(157, 25);
        this.label14.TabIndex = 11;
        this.label14.Text = "Concentration for";
        this.label14.TextAlign = ContentAlignment.MiddleRight;
        //
        // numLPInterpolationDays
        //
        this.numLPInterpolationDays.Location = new Point(197, 59);
        this.numLPInterpolationDays.Margin = new Padding(4);
        this.numLPInterpolationDays.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
        this.numLPInterpolationDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.numLPInterpolationDays.Name = "numLPInterpolationDays";
        this.numLPInterpolationDays.Size = new Size(63, 22);
        this.numLPInterpolationDays.TabIndex = 20;
        this.numLPInterpolationDays.TextAlign = HorizontalAlignment.Center;
        this.numLPInterpolationDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // label11
        //
        this.label11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label11.Location = new Point(40, 57);
        this.label11.Margin = new Padding(4, 0, 4, 0);
        this.label11.Name = "label11";
        this.label11.Size = new Size(153, 25);
        this.label11.TabIndex = 2;
        this.label11.Text = "Use Scaler:";
        this.label11.TextAlign = ContentAlignment.MiddleRight;
        //
        // btnLProfileExport
        //
        this.btnLProfileExport.Location = new Point(317, 369);
        this.btnLProfileExport.Margin = new Padding(4);
        this.btnLProfileExport.Name = "btnLProfileExport";
        this.btnLProfileExport.Size = new Size(100, 28);
        this.btnLProfileExport.TabIndex = 8;
        this.btnLProfileExport.Text = "Export";
        this.btnLProfileExport.UseVisualStyleBackColor = true;
        this.btnLProfileExport.Visible = false;
        this.btnLProfileExport.Click += new EventHandler(this.btnLProfileExport_Click);
        //
        // btnLimportFromEFDC
        //
        this.btnLimportFromEFDC.Location = new Point(205, 369);
        this.btnLimportFromEFDC.Margin = new Padding(4);
        this.btnLimportFromEFDC.Name = "btnLimportFromEFDC";
        this.btnLimportFromEFDC.Size = new Size(100, 28);
        this.btnLimportFromEFDC.TabIndex = 7;
        this.btnLimportFromEFDC.Text = "Import";
        this.btnLimportFromEFDC.UseVisualStyleBackColor = true;
        this.btnLimportFromEFDC.Visible = false;
        this.btnLimportFromEFDC.Click += new EventHandler(this.btnLimportFromEFDC_Click);
        //
        // btnLPRSConductivity
        //
        this.btnLPRSConductivity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnLPRSConductivity.DialogResult = DialogResult.Cancel;
        this.btnLPRSConductivity.Location = new Point(620, 587);
        this.btnLPRSConductivity.Margin = new Padding(4);
        this.btnLPRSConductivity.Name = "btnLPRSConductivity";
        this.btnLPRSConductivity.Size = new Size(100, 28);
        this.btnLPRSConductivity.TabIndex = 99;
        this.btnLPRSConductivity.Text = "Cancel";
        this.btnLPRSConductivity.UseVisualStyleBackColor = true;
        //
        // btnLPRS2Conductivity
        //
        this.btnLPRS2Conductivity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btnLPRS2Conductivity.DialogResult = DialogResult.OK;
        this.btnLPRS2Conductivity.Location = new Point(508, 587);
        this.btnLPRS2Conductivity.Margin = new Padding(4);
        this.btnLPRS2Conductivity.Name = "btnLPRS2Conductivity";
        this.btnLPRS2Conductivity.Size = new Size(100, 28);
        this.btnLPRS2Conductivity.TabIndex = 98;
        this.btnLPRS2Conductivity.Text = "Save";
        this.btnLPRS2Conductivity.UseVisualStyleBackColor = true;
        this.btnLPRS2Conductivity.Click += new EventHandler(this.btnLPRS2Conductivity_Click);
        //
        // Menu
        //
        this.Menu.ImageScalingSize = new Size(20, 20);
        this.Menu.Items.AddRange(new ToolStripItem[] { this.miConcentrations });
        this.Menu.Location = new Point(0, 0);
        this.Menu.Name = "Menu";
        this.Menu.Size = new Size(1704, 28);
        this.Menu.TabIndex = 100;
        this.Menu.Text = "MenuStrip1";
        this.Menu.Visible = false;
        //
        // miConcentrations
        //
        this.miConcentrations.DropDownItems.AddRange(new ToolStripItem[]
        {
            this.miConcExport,
            this.miConcImport,
            this.ToolStripMenuItem2
        });
        this.miConcentrations.Name = "miConcentrations";
        this.miConcentrations.Size = new Size(46, 24);
        this.miConcentrations.Text = "Data";
        //
        // miConcExport
        //
        this.miConcExport.Name = "miConcExport";
        this.miConcExport.Size = new Size(232, 26);
        this.miConcExport.Text = "Export LP-WQ Format";
        this.miConcExport.Click += new EventHandler(this.btnMenuOK_Click);
        //
        // miConcImport
        //
        this.miConcImport.Name = "miConcImport";
        this.miConcImport.Size = new Size(232, 26);
        this.miConcImport.Text = "Import LP-WQ/Cond Layers";
        this.miConcImport.Click += new EventHandler(this.btnMenuCancel_Click);
        //
        // ToolStripMenuItem2
        //
        this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
        this.ToolStripMenuItem2.Size = new Size(229, 6);
        //
        // bgReadConc
        //
        this.bgReadConc.DoWork += new DoWorkEventHandler(this.bgReadConc_DoWork);
        this.bgReadConc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgReadConc_RunWorkerCompleted);
        //
        // frmLProfile
        //
        this.AutoScaleDimensions = new SizeF(8f, 16f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(1604, 630);
        this.Controls.Add(this.btnLPRS2Conductivity);
        this.Controls.Add(this.groupBox7);
        this.Controls.Add(this.btnMenuOK);
        this.Controls.Add(this.btnMenuCancel);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.btnLPRSConductivity);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.Menu);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.HelpButton = true;
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmLProfile";
        this.Tag = "frmLProfile";
        this.Text = "Longitudinal Profile Options";
        this.HelpButtonClicked += new CancelEventHandler(this.frmLProfile_HelpButtonClicked);
        this.Load += new EventHandler(this.frmLProfile_Load);
        this.HelpRequested += new HelpEventHandler(this.frmLProfile_HelpRequested);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        ((ISupportInitialize)this.numLPInterpolatationSegments).EndInit();
        this.groupBox2.ResumeLayout(false);
        this.cmsProf.ResumeLayout(false);
        this.groupBox7.ResumeLayout(false);
        this.groupBox14.ResumeLayout(false);
        this.groupBox14.PerformLayout();
        this.groupBox13.ResumeLayout(false);
        this.groupBox13.PerformLayout();
        this.groupBox212.ResumeLayout(false);
        this.groupBox212.PerformLayout();
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        this.groupBox9.ResumeLayout(false);
        this.groupBox9.PerformLayout();
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.groupBox11.ResumeLayout(false);
        this.groupBox11.PerformLayout();
        this.groupBox12.ResumeLayout(false);
        this.groupBox8.ResumeLayout(false);
        this.groupBox8.PerformLayout();
        ((ISupportInitialize)this.numLPInterpolationDays).EndInit();
        this.Menu.ResumeLayout(false);
        this.Menu.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
