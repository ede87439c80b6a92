using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmSEDZLJInput : Form
    {
        /// <summary>
        /// Builds all tabs; layout is suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSEDZLJInput));
            groupBox7 = new GroupBox();
            label15 = new Label();
            label16 = new Label();
            txt_SedSteadyState = new TextBox();
            label17 = new Label();
            txtMaxDepLimit = new TextBox();
            tabControl2 = new TabControl();
            tabPage11 = new TabPage();
            groupBox17 = new GroupBox();
            label7 = new Label();
            btnInSED = new Button();
            rbtn_SaveCoreFile = new RadioButton();
            rbtn_ReadCoreFile = new RadioButton();
            cbtn_Old_format = new RadioButton();
            groupBox10 = new GroupBox();
            btnFindSED = new Button();
            cb_SEDZLJ_Morphchange = new CheckBox();
            groupBox12 = new GroupBox();
            cb_ISTOPT6 = new CheckBox();
            cb_SED_ZLJBedSlopeCheck = new CheckBox();
            groupBox16 = new GroupBox();
            btnMergeCore = new Button();
            cmbx_SedErateMode = new ComboBox();
            label14 = new Label();
            groupBox14 = new GroupBox();
            txtMinDepositsHBED = new TextBox();
            label10 = new Label();
            cb_Init_Bed_Cal = new CheckBox();
            txt_Bedload_Cutoff = new TextBox();
            cb_Activate_SEDZLJ = new CheckBox();
            txtCoreICFile = new TextBox();
            txtNumBedLayers = new TextBox();
            txtSedThick = new TextBox();
            label20 = new Label();
            cbx_Use_DTXBUG_Bug = new CheckBox();
            label9 = new Label();
            label12 = new Label();
            label13 = new Label();
            cb_Init_From_Zero = new CheckBox();
            tabPage12 = new TabPage();
            groupBox15 = new GroupBox();
            dgvCores = new DataGridView();
            CLASS_NO1 = new DataGridViewTextBoxColumn();
            COLUMN1 = new DataGridViewTextBoxColumn();
            ROW1 = new DataGridViewTextBoxColumn();
            k = new DataGridViewTextBoxColumn();
            column5 = new DataGridViewTextBoxColumn();
            groupBox11 = new GroupBox();
            btnSplitCores = new Button();
            cbtn_DTXBUG_help = new Button();
            tabPage13 = new TabPage();
            groupBox9 = new GroupBox();
            groupBox13 = new GroupBox();
            cmbx_Bank_Erosion = new ComboBox();
            txtCurrentCoreNumber = new TextBox();
            label8 = new Label();
            textBox6 = new TextBox();
            label18 = new Label();
            groupBox23 = new GroupBox();
            txtITBM = new TextBox();
            label11 = new Label();
            cbx_Bedload_Option = new CheckBox();
            cb_Init_From_File = new CheckBox();
            groupBox22 = new GroupBox();
            dataGridView4 = new DataGridView();
            column6 = new DataGridViewTextBoxColumn();
            column7 = new DataGridViewTextBoxColumn();
            column8 = new DataGridViewTextBoxColumn();
            txtTCR = new TextBox();
            label19 = new Label();
            txtCoreLayerMultiplier = new TextBox();
            label21 = new Label();
            txtSedStep = new TextBox();
            label26 = new Label();
            tabPage14 = new TabPage();
            groupBox18 = new GroupBox();
            dataGridView1 = new DataGridView();
            tabPage18 = new TabPage();
            panel1 = new Panel();
            groupBox19 = new GroupBox();
            splitContainer2 = new SplitContainer();
            groupBox21 = new GroupBox();
            dataGridView3 = new DataGridView();
            groupBox24 = new GroupBox();
            dataGridView2 = new DataGridView();
            panel2 = new Panel();
            textBox1 = new TextBox();
            btnUpdateInitCore = new Button();
            label1 = new Label();
            label2 = new Label();
            textBox2 = new TextBox();
            panel3 = new Panel();
            textBox5 = new TextBox();
            label27 = new Label();
            numCurrentCoreLayers = new NumericUpDown();
            comboBox1 = new ComboBox();
            textBox3 = new TextBox();
            textBox4 = new TextBox();
            label3 = new Label();
            label4 = new Label();
            panel4 = new Panel();
            txt_SolidsRe = new TextBox();
            label5 = new Label();
            tabPage15 = new TabPage();
            cbx_Variable_Bed = new CheckBox();
            txtDefaultCore = new TextBox();
            Sediment_Core_Column_Setup_2 = new GroupBox();
            btnUpdateCore = new Button();
            btnAddPracticeCore = new Button();
            groupBox25 = new GroupBox();
            cbtn_New_format = new RadioButton();
            radioButton1 = new RadioButton();
            txtMaxDepositsHBED = new TextBox();
            label6 = new Label();
            label22 = new Label();
            radioButton2 = new RadioButton();
            radioButton3 = new RadioButton();
            label23 = new Label();
            tabPage16 = new TabPage();
            checkBox1 = new CheckBox();
            chBox_SolidsRe = new CheckBox();
            cbx_Wave_Effects = new ComboBox();
            label28 = new Label();
            label29 = new Label();
            tabPage17 = new TabPage();
            groupBox26 = new GroupBox();
            dgv_sl_class = new DataGridView();
            groupBox20 = new GroupBox();
            txt_Constant_Tau = new TextBox();
            label24 = new Label();
            cbx_Constant_Tau = new CheckBox();
            groupBox22_Friction_Segregation = new GroupBox();
            txtZBSKIN = new TextBox();
            label25 = new Label();
            cbx_Zero_ZBSKIN = new CheckBox();
            btnSinglePoint = new Button();
            button1 = new Button();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            errorProvider1 = new ErrorProvider(components);
            panel_consolidation = new Panel();
            panel41 = new Panel();
            title_help = new ToolTip(components);
            CLASS_NO = new DataGridViewTextBoxColumn();
            COLUMN = new DataGridViewTextBoxColumn();
            ROW = new DataGridViewTextBoxColumn();
            groupBox7.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage11.SuspendLayout();
            groupBox17.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox12.SuspendLayout();
            groupBox16.SuspendLayout();
            groupBox14.SuspendLayout();
            tabPage12.SuspendLayout();
            groupBox15.SuspendLayout();
            ((ISupportInitialize)dgvCores).BeginInit();
            groupBox11.SuspendLayout();
            tabPage13.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox13.SuspendLayout();
            groupBox23.SuspendLayout();
            groupBox22.SuspendLayout();
            ((ISupportInitialize)dataGridView4).BeginInit();
            tabPage14.SuspendLayout();
            groupBox18.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            tabPage18.SuspendLayout();
            panel1.SuspendLayout();
            groupBox19.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox21.SuspendLayout();
            ((ISupportInitialize)dataGridView3).BeginInit();
            groupBox24.SuspendLayout();
            ((ISupportInitialize)dataGridView2).BeginInit();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)numCurrentCoreLayers).BeginInit();
            panel4.SuspendLayout();
            tabPage15.SuspendLayout();
            Sediment_Core_Column_Setup_2.SuspendLayout();
            groupBox25.SuspendLayout();
            tabPage16.SuspendLayout();
            tabPage17.SuspendLayout();
            groupBox26.SuspendLayout();
            ((ISupportInitialize)dgv_sl_class).BeginInit();
            groupBox20.SuspendLayout();
            groupBox22_Friction_Segregation.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            panel_consolidation.SuspendLayout();
            panel41.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(label15);
            groupBox7.Controls.Add(label16);
            groupBox7.Controls.Add(txt_SedSteadyState);
            groupBox7.Controls.Add(label17);
            groupBox7.Controls.Add(txtMaxDepLimit);
            groupBox7.Dock = DockStyle.Top;
            groupBox7.Location = new Point(0, 0);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(806, 71);
            groupBox7.TabIndex = 0;
            groupBox7.TabStop = false;
            groupBox7.Text = "";
            // 
            // label15
            // 
            label15.Location = new Point(101, 19);
            label15.Name = "label15";
            label15.Size = new Size(167, 20);
            label15.TabIndex = 8;
            label15.Text = "";
            label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label16.Location = new Point(140, 47);
            label16.Name = "label16";
            label16.Size = new Size(466, 14);
            label16.TabIndex = 12;
            label16.Text = "";
            // 
            // txt_SedSteadyState
            // 
            txt_SedSteadyState.Location = new Point(516, 19);
            txt_SedSteadyState.Name = "txt_SedSteadyState";
            txt_SedSteadyState.Size = new Size(48, 20);
            txt_SedSteadyState.TabIndex = 11;
            txt_SedSteadyState.Text = "";
            txt_SedSteadyState.KeyDown += new KeyEventHandler(txt_SedSteadyState_KeyDown);
            txt_SedSteadyState.Leave += new System.EventHandler(txt_SedSteadyState_Leave);
            // 
            // label17
            // 
            label17.Location = new Point(343, 19);
            label17.Name = "label17";
            label17.Size = new Size(167, 20);
            label17.TabIndex = 10;
            label17.Text = "";
            label17.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtMaxDepLimit
            // 
            txtMaxDepLimit.Location = new Point(274, 19);
            txtMaxDepLimit.Name = "txtMaxDepLimit";
            txtMaxDepLimit.Size = new Size(48, 20);
            txtMaxDepLimit.TabIndex = 9;
            txtMaxDepLimit.Text = "";
            txtMaxDepLimit.TextChanged += new System.EventHandler(txtMaxDepLimit_TextChanged);
            txtMaxDepLimit.KeyDown += new KeyEventHandler(txtMaxDepLimit_KeyDown);
            txtMaxDepLimit.Leave += new System.EventHandler(txtMaxDepLimit_Leave);
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage11);
            tabControl2.Controls.Add(tabPage12);
            tabControl2.Controls.Add(tabPage13);
            tabControl2.Controls.Add(tabPage14);
            tabControl2.Controls.Add(tabPage18);
            tabControl2.Controls.Add(tabPage15);
            tabControl2.Controls.Add(tabPage16);
            tabControl2.Controls.Add(tabPage17);
            tabControl2.Dock = DockStyle.Fill;
            tabControl2.Location = new Point(0, 0);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(806, 432);
            tabControl2.TabIndex = 1;
            // 
            // tabPage11
            // 
            tabPage11.Controls.Add(groupBox17);
            tabPage11.Controls.Add(groupBox10);
            tabPage11.Controls.Add(groupBox12);
            tabPage11.Controls.Add(groupBox16);
            tabPage11.Controls.Add(groupBox14);
            tabPage11.Location = new Point(4, 22);
            tabPage11.Name = "tabPage11";
            tabPage11.Padding = new Padding(8);
            tabPage11.Size = new Size(798, 406);
            tabPage11.TabIndex = 0;
            tabPage11.Text = "";
            tabPage11.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            groupBox17.Controls.Add(label7);
            groupBox17.Controls.Add(btnInSED);
            groupBox17.Controls.Add(rbtn_SaveCoreFile);
            groupBox17.Controls.Add(rbtn_ReadCoreFile);
            groupBox17.Controls.Add(cbtn_Old_format);
            groupBox17.Location = new Point(8, 184);
            groupBox17.Name = "groupBox17";
            groupBox17.Size = new Size(498, 99);
            groupBox17.TabIndex = 1;
            groupBox17.TabStop = false;
            groupBox17.Text = "";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(131, 77);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new Size(208, 13);
            label7.TabIndex = 6;
            label7.Text = "";
            // 
            // btnInSED
            // 
            btnInSED.Enabled = false;
            btnInSED.Location = new Point(376, 70);
            btnInSED.Name = "btnInSED";
            btnInSED.Size = new Size(90, 23);
            btnInSED.TabIndex = 7;
            btnInSED.Text = "";
            btnInSED.UseVisualStyleBackColor = true;
            btnInSED.Click += new System.EventHandler(btnInSED_Click);
            // 
            // rbtn_SaveCoreFile
            // 
            rbtn_SaveCoreFile.AutoEllipsis = true;
            rbtn_SaveCoreFile.Location = new Point(7, 58);
            rbtn_SaveCoreFile.Name = "rbtn_SaveCoreFile";
            rbtn_SaveCoreFile.Size = new Size(341, 19);
            rbtn_SaveCoreFile.TabIndex = 5;
            rbtn_SaveCoreFile.Text = "";
            rbtn_SaveCoreFile.UseVisualStyleBackColor = true;
            rbtn_SaveCoreFile.CheckedChanged += new System.EventHandler(rbtn_SaveCoreFile_CheckedChanged);
            rbtn_SaveCoreFile.Click += new System.EventHandler(rbtn_SaveCoreFile_Click);
            // 
            // rbtn_ReadCoreFile
            // 
            rbtn_ReadCoreFile.AccessibleRole = AccessibleRole.IpAddress;
            rbtn_ReadCoreFile.AutoSize = true;
            rbtn_ReadCoreFile.Location = new Point(7, 38);
            rbtn_ReadCoreFile.Name = "rbtn_ReadCoreFile";
            rbtn_ReadCoreFile.Size = new Size(280, 17);
            rbtn_ReadCoreFile.TabIndex = 4;
            rbtn_ReadCoreFile.Text = "";
            rbtn_ReadCoreFile.UseVisualStyleBackColor = true;
            rbtn_ReadCoreFile.Click += new System.EventHandler(rbtn_ReadCoreFile_Click);
            // 
            // cbtn_Old_format
            // 
            cbtn_Old_format.AutoSize = true;
            cbtn_Old_format.Checked = true;
            cbtn_Old_format.Location = new Point(7, 19);
            cbtn_Old_format.Name = "cbtn_Old_format";
            cbtn_Old_format.Size = new Size(237, 17);
            cbtn_Old_format.TabIndex = 3;
            cbtn_Old_format.TabStop = true;
            cbtn_Old_format.Text = "";
            cbtn_Old_format.UseVisualStyleBackColor = true;
            cbtn_Old_format.Click += new System.EventHandler(cbtn_Old_format_Click);
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(btnFindSED);
            groupBox10.Controls.Add(cb_SEDZLJ_Morphchange);
            groupBox10.Location = new Point(8, 336);
            groupBox10.Margin = new Padding(2);
            groupBox10.Name = "groupBox10";
            groupBox10.Padding = new Padding(2);
            groupBox10.Size = new Size(782, 43);
            groupBox10.TabIndex = 4;
            groupBox10.TabStop = false;
            groupBox10.Text = "";
            // 
            // btnFindSED
            // 
            btnFindSED.Location = new Point(586, 15);
            btnFindSED.Name = "btnFindSED";
            btnFindSED.Size = new Size(74, 23);
            btnFindSED.TabIndex = 4;
            btnFindSED.Text = "";
            btnFindSED.UseVisualStyleBackColor = true;
            btnFindSED.Click += new System.EventHandler(btnFindSED_Click);
            // 
            // cb_SEDZLJ_Morphchange
            // 
            cb_SEDZLJ_Morphchange.Location = new Point(75, 16);
            cb_SEDZLJ_Morphchange.Name = "cb_SEDZLJ_Morphchange";
            cb_SEDZLJ_Morphchange.RightToLeft = RightToLeft.Yes;
            cb_SEDZLJ_Morphchange.Size = new Size(502, 20);
            cb_SEDZLJ_Morphchange.TabIndex = 3;
            cb_SEDZLJ_Morphchange.Text = "";
            cb_SEDZLJ_Morphchange.UseVisualStyleBackColor = true;
            cb_SEDZLJ_Morphchange.CheckedChanged += new System.EventHandler(cb_SEDZLJ_Morphchange_CheckedChanged);
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(cb_ISTOPT6);
            groupBox12.Controls.Add(cb_SED_ZLJBedSlopeCheck);
            groupBox12.Location = new Point(8, 288);
            groupBox12.Margin = new Padding(2);
            groupBox12.Name = "groupBox12";
            groupBox12.Padding = new Padding(2);
            groupBox12.Size = new Size(782, 43);
            groupBox12.TabIndex = 3;
            groupBox12.TabStop = false;
            groupBox12.Text = "";
            // 
            // cb_ISTOPT6
            // 
            cb_ISTOPT6.AutoSize = true;
            cb_ISTOPT6.Location = new Point(239, 18);
            cb_ISTOPT6.Name = "cb_ISTOPT6";
            cb_ISTOPT6.Size = new Size(109, 17);
            cb_ISTOPT6.TabIndex = 1;
            cb_ISTOPT6.Text = "";
            cb_ISTOPT6.UseVisualStyleBackColor = true;
            // 
            // cb_SED_ZLJBedSlopeCheck
            // 
            cb_SED_ZLJBedSlopeCheck.AutoSize = true;
            cb_SED_ZLJBedSlopeCheck.Location = new Point(75, 18);
            cb_SED_ZLJBedSlopeCheck.Name = "cb_SED_ZLJBedSlopeCheck";
            cb_SED_ZLJBedSlopeCheck.Size = new Size(104, 17);
            cb_SED_ZLJBedSlopeCheck.TabIndex = 0;
            cb_SED_ZLJBedSlopeCheck.Text = "";
            cb_SED_ZLJBedSlopeCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            groupBox16.Controls.Add(btnMergeCore);
            groupBox16.Controls.Add(cmbx_SedErateMode);
            groupBox16.Controls.Add(label14);
            groupBox16.Location = new Point(525, 184);
            groupBox16.Name = "groupBox16";
            groupBox16.Size = new Size(265, 99);
            groupBox16.TabIndex = 2;
            groupBox16.TabStop = false;
            groupBox16.Text = "";
            // 
            // btnMergeCore
            // 
            btnMergeCore.Enabled = false;
            btnMergeCore.Location = new Point(216, 37);
            btnMergeCore.Name = "btnMergeCore";
            btnMergeCore.Size = new Size(39, 21);
            btnMergeCore.TabIndex = 29;
            btnMergeCore.Tag = "";
            btnMergeCore.Text = "";
            btnMergeCore.UseVisualStyleBackColor = true;
            btnMergeCore.Click += new System.EventHandler(btnMergeCore_Click);
            // 
            // cmbx_SedErateMode
            // 
            cmbx_SedErateMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbx_SedErateMode.FormattingEnabled = true;
            cmbx_SedErateMode.Items.AddRange(new object[] { "", "", "" });
            cmbx_SedErateMode.Location = new Point(76, 37);
            cmbx_SedErateMode.Margin = new Padding(2);
            cmbx_SedErateMode.Name = "cmbx_SedErateMode";
            cmbx_SedErateMode.Size = new Size(135, 21);
            cmbx_SedErateMode.TabIndex = 28;
            cmbx_SedErateMode.SelectedIndexChanged += new System.EventHandler(cmbx_SedErateMode_SelectedIndexChanged);
            // 
            // label14
            // 
            label14.Location = new Point(6, 37);
            label14.Name = "label14";
            label14.Size = new Size(65, 20);
            label14.TabIndex = 27;
            label14.Text = "";
            label14.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox14
            // 
            groupBox14.Controls.Add(txtMinDepositsHBED);
            groupBox14.Controls.Add(label10);
            groupBox14.Controls.Add(cb_Init_Bed_Cal);
            groupBox14.Controls.Add(txt_Bedload_Cutoff);
            groupBox14.Controls.Add(cb_Activate_SEDZLJ);
            groupBox14.Controls.Add(txtCoreICFile);
            groupBox14.Controls.Add(txtNumBedLayers);
            groupBox14.Controls.Add(txtSedThick);
            groupBox14.Controls.Add(label20);
            groupBox14.Controls.Add(cbx_Use_DTXBUG_Bug);
            groupBox14.Controls.Add(label9);
            groupBox14.Controls.Add(label12);
            groupBox14.Controls.Add(label13);
            groupBox14.Controls.Add(cb_Init_From_Zero);
            groupBox14.Dock = DockStyle.Top;
            groupBox14.Location = new Point(8, 8);
            groupBox14.Name = "groupBox14";
            groupBox14.Size = new Size(782, 169);
            groupBox14.TabIndex = 0;
            groupBox14.TabStop = false;
            groupBox14.Text = "";
            // 
            // txtMinDepositsHBED
            // 
            txtMinDepositsHBED.Location = new Point(727, 94);
            txtMinDepositsHBED.Name = "txtMinDepositsHBED";
            txtMinDepositsHBED.Size = new Size(49, 20);
            txtMinDepositsHBED.TabIndex = 17;
            txtMinDepositsHBED.Text = "";
            title_help.SetToolTip(txtMinDepositsHBED, "");
            // 
            // label10
            // 
            label10.Location = new Point(393, 94);
            label10.Name = "label10";
            label10.Size = new Size(330, 20);
            label10.TabIndex = 16;
            label10.Text = "";
            label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cb_Init_Bed_Cal
            // 
            cb_Init_Bed_Cal.BackColor = Color.White;
            cb_Init_Bed_Cal.CheckAlign = ContentAlignment.MiddleRight;
            cb_Init_Bed_Cal.Location = new Point(428, 19);
            cb_Init_Bed_Cal.Name = "cb_Init_Bed_Cal";
            cb_Init_Bed_Cal.Size = new Size(348, 17);
            cb_Init_Bed_Cal.TabIndex = 4;
            cb_Init_Bed_Cal.Text = "";
            cb_Init_Bed_Cal.TextAlign = ContentAlignment.MiddleRight;
            cb_Init_Bed_Cal.UseVisualStyleBackColor = false;
            cb_Init_Bed_Cal.Visible = false;
            // 
            // txt_Bedload_Cutoff
            // 
            txt_Bedload_Cutoff.Location = new Point(727, 66);
            txt_Bedload_Cutoff.Name = "txt_Bedload_Cutoff";
            txt_Bedload_Cutoff.Size = new Size(49, 20);
            txt_Bedload_Cutoff.TabIndex = 11;
            txt_Bedload_Cutoff.Text = "";
            title_help.SetToolTip(txt_Bedload_Cutoff, "");
            txt_Bedload_Cutoff.KeyDown += new KeyEventHandler(txt_Bedload_Cutoff_KeyDown);
            txt_Bedload_Cutoff.Leave += new System.EventHandler(txt_Bedload_Cutoff_Leave);
            // 
            // cb_Activate_SEDZLJ
            // 
            cb_Activate_SEDZLJ.AutoSize = true;
            cb_Activate_SEDZLJ.Location = new Point(7, 61);
            cb_Activate_SEDZLJ.Name = "cb_Activate_SEDZLJ";
            cb_Activate_SEDZLJ.Size = new Size(288, 17);
            cb_Activate_SEDZLJ.TabIndex = 3;
            cb_Activate_SEDZLJ.Text = "";
            cb_Activate_SEDZLJ.UseVisualStyleBackColor = true;
            // 
            // txtCoreICFile
            // 
            txtCoreICFile.Location = new Point(727, 42);
            txtCoreICFile.Name = "txtCoreICFile";
            txtCoreICFile.Size = new Size(49, 20);
            txtCoreICFile.TabIndex = 9;
            txtCoreICFile.Text = "";
            title_help.SetToolTip(txtCoreICFile, "");
            // 
            // txtNumBedLayers
            // 
            txtNumBedLayers.Location = new Point(727, 143);
            txtNumBedLayers.Name = "txtNumBedLayers";
            txtNumBedLayers.Size = new Size(49, 20);
            txtNumBedLayers.TabIndex = 15;
            txtNumBedLayers.Text = "";
            title_help.SetToolTip(txtNumBedLayers, "");
            // 
            // txtSedThick
            // 
            txtSedThick.Location = new Point(727, 118);
            txtSedThick.Name = "txtSedThick";
            txtSedThick.Size = new Size(49, 20);
            txtSedThick.TabIndex = 13;
            txtSedThick.Text = "";
            title_help.SetToolTip(txtSedThick, "");
            // 
            // label20
            // 
            label20.Location = new Point(396, 66);
            label20.Name = "label20";
            label20.Size = new Size(327, 20);
            label20.TabIndex = 10;
            label20.Text = "";
            label20.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbx_Use_DTXBUG_Bug
            // 
            cbx_Use_DTXBUG_Bug.AutoSize = true;
            cbx_Use_DTXBUG_Bug.Location = new Point(7, 39);
            cbx_Use_DTXBUG_Bug.Name = "cbx_Use_DTXBUG_Bug";
            cbx_Use_DTXBUG_Bug.Size = new Size(331, 17);
            cbx_Use_DTXBUG_Bug.TabIndex = 2;
            cbx_Use_DTXBUG_Bug.Text = "";
            cbx_Use_DTXBUG_Bug.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            label9.Location = new Point(393, 143);
            label9.Name = "label9";
            label9.Size = new Size(330, 20);
            label9.TabIndex = 14;
            label9.Text = "";
            label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.Location = new Point(403, 42);
            label12.Name = "label12";
            label12.Size = new Size(320, 20);
            label12.TabIndex = 8;
            label12.Text = "";
            label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.Location = new Point(393, 118);
            label13.Name = "label13";
            label13.Size = new Size(330, 20);
            label13.TabIndex = 12;
            label13.Text = "";
            label13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cb_Init_From_Zero
            // 
            cb_Init_From_Zero.AutoSize = true;
            cb_Init_From_Zero.Location = new Point(7, 19);
            cb_Init_From_Zero.Name = "cb_Init_From_Zero";
            cb_Init_From_Zero.Size = new Size(322, 17);
            cb_Init_From_Zero.TabIndex = 1;
            cb_Init_From_Zero.Text = "";
            cb_Init_From_Zero.UseVisualStyleBackColor = true;
            // 
            // tabPage12
            // 
            tabPage12.Controls.Add(groupBox15);
            tabPage12.Controls.Add(groupBox11);
            tabPage12.Location = new Point(4, 22);
            tabPage12.Name = "tabPage12";
            tabPage12.Padding = new Padding(8);
            tabPage12.Size = new Size(798, 406);
            tabPage12.TabIndex = 2;
            tabPage12.Text = "";
            tabPage12.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            groupBox15.Controls.Add(dgvCores);
            groupBox15.Dock = DockStyle.Fill;
            groupBox15.Location = new Point(151, 8);
            groupBox15.Margin = new Padding(0);
            groupBox15.Name = "groupBox15";
            groupBox15.Size = new Size(639, 390);
            groupBox15.TabIndex = 30;
            groupBox15.TabStop = false;
            groupBox15.Text = "";
            // 
            // dgvCores
            // 
            dgvCores.AllowUserToAddRows = false;
            dgvCores.AllowUserToDeleteRows = false;
            dgvCores.AllowUserToResizeRows = false;
            dgvCores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvCores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvCores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCores.Columns.AddRange(new DataGridViewColumn[] { CLASS_NO1, COLUMN1, ROW1, k, column5 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvCores.DefaultCellStyle = dataGridViewCellStyle2;
            dgvCores.Dock = DockStyle.Fill;
            dgvCores.Location = new Point(3, 16);
            dgvCores.Name = "dgvCores";
            dgvCores.RowHeadersVisible = false;
            dgvCores.RowHeadersWidth = 51;
            dgvCores.Size = new Size(633, 371);
            dgvCores.TabIndex = 0;
            title_help.SetToolTip(dgvCores, "");
            dgvCores.CellValueChanged += new DataGridViewCellEventHandler(dgvCores_CellValueChanged);
            dgvCores.KeyDown += new KeyEventHandler(dgvCores_GridKeyDown);
            // 
            // CLASS_NO1
            // 
            CLASS_NO1.HeaderText = "";
            CLASS_NO1.MinimumWidth = 6;
            CLASS_NO1.Name = "CLASS_NO1";
            CLASS_NO1.Width = 57;
            // 
            // COLUMN1
            // 
            COLUMN1.HeaderText = "";
            COLUMN1.MinimumWidth = 6;
            COLUMN1.Name = "COLUMN1";
            COLUMN1.Width = 69;
            // 
            // ROW1
            // 
            ROW1.HeaderText = "";
            ROW1.MinimumWidth = 6;
            ROW1.Name = "ROW1";
            ROW1.Width = 166;
            // 
            // k
            // 
            k.HeaderText = "";
            k.MinimumWidth = 6;
            k.Name = "k";
            k.Width = 184;
            // 
            // column5
            // 
            column5.HeaderText = "";
            column5.MinimumWidth = 6;
            column5.Name = "column5";
            column5.Width = 128;
            // 
            // groupBox11
            // 
            groupBox11.Controls.Add(btnSplitCores);
            groupBox11.Controls.Add(cbtn_DTXBUG_help);
            groupBox11.Dock = DockStyle.Left;
            groupBox11.Location = new Point(8, 8);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new Size(143, 390);
            groupBox11.TabIndex = 29;
            groupBox11.TabStop = false;
            groupBox11.Text = "";
            // 
            // btnSplitCores
            // 
            btnSplitCores.Location = new Point(17, 62);
            btnSplitCores.Name = "btnSplitCores";
            btnSplitCores.Size = new Size(101, 23);
            btnSplitCores.TabIndex = 1;
            btnSplitCores.Text = "";
            btnSplitCores.UseVisualStyleBackColor = true;
            btnSplitCores.Click += new System.EventHandler(btnSplitCores_Click);
            // 
            // cbtn_DTXBUG_help
            // 
            cbtn_DTXBUG_help.Location = new Point(17, 24);
            cbtn_DTXBUG_help.Name = "cbtn_DTXBUG_help";
            cbtn_DTXBUG_help.Size = new Size(102, 23);
            cbtn_DTXBUG_help.TabIndex = 0;
            cbtn_DTXBUG_help.Text = "";
            cbtn_DTXBUG_help.UseVisualStyleBackColor = true;
            cbtn_DTXBUG_help.Click += new System.EventHandler(cbtn_DTXBUG_help_Click);
            // 
            // tabPage13
            // 
            tabPage13.Controls.Add(groupBox9);
            tabPage13.Location = new Point(4, 22);
            tabPage13.Name = "tabPage13";
            tabPage13.Padding = new Padding(8);
            tabPage13.Size = new Size(798, 406);
            tabPage13.TabIndex = 1;
            tabPage13.Text = "";
            tabPage13.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(groupBox13);
            groupBox9.Controls.Add(groupBox23);
            groupBox9.Controls.Add(groupBox22);
            groupBox9.Controls.Add(txtCoreLayerMultiplier);
            groupBox9.Controls.Add(label21);
            groupBox9.Controls.Add(txtSedStep);
            groupBox9.Controls.Add(label26);
            groupBox9.Dock = DockStyle.Fill;
            groupBox9.Location = new Point(8, 8);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size(782, 390);
            groupBox9.TabIndex = 1;
            groupBox9.TabStop = false;
            groupBox9.Text = "";
            // 
            // groupBox13
            // 
            groupBox13.Controls.Add(cmbx_Bank_Erosion);
            groupBox13.Controls.Add(txtCurrentCoreNumber);
            groupBox13.Controls.Add(label8);
            groupBox13.Controls.Add(textBox6);
            groupBox13.Controls.Add(label18);
            groupBox13.Location = new Point(9, 112);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new Size(289, 106);
            groupBox13.TabIndex = 6;
            groupBox13.TabStop = false;
            groupBox13.Text = "";
            // 
            // cmbx_Bank_Erosion
            // 
            cmbx_Bank_Erosion.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbx_Bank_Erosion.FormattingEnabled = true;
            cmbx_Bank_Erosion.Items.AddRange(new object[] { "", "", "" });
            cmbx_Bank_Erosion.Location = new Point(100, 19);
            cmbx_Bank_Erosion.Name = "cmbx_Bank_Erosion";
            cmbx_Bank_Erosion.Size = new Size(183, 21);
            cmbx_Bank_Erosion.TabIndex = 0;
            cmbx_Bank_Erosion.SelectedIndexChanged += new System.EventHandler(cmbx_Bank_Erosion_SelectedIndexChanged);
            // 
            // txtCurrentCoreNumber
            // 
            txtCurrentCoreNumber.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtCurrentCoreNumber.Location = new Point(227, 73);
            txtCurrentCoreNumber.Name = "txtCurrentCoreNumber";
            txtCurrentCoreNumber.ReadOnly = true;
            txtCurrentCoreNumber.Size = new Size(55, 20);
            txtCurrentCoreNumber.TabIndex = 4;
            txtCurrentCoreNumber.Text = "";
            // 
            // label8
            // 
            label8.Location = new Point(80, 73);
            label8.Name = "label8";
            label8.Size = new Size(141, 20);
            label8.TabIndex = 3;
            label8.Text = "";
            label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox6
            // 
            textBox6.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox6.Location = new Point(227, 47);
            textBox6.Name = "textBox6";
            textBox6.ReadOnly = true;
            textBox6.Size = new Size(55, 20);
            textBox6.TabIndex = 2;
            textBox6.Text = "";
            // 
            // label18
            // 
            label18.Location = new Point(71, 47);
            label18.Name = "label18";
            label18.Size = new Size(150, 20);
            label18.TabIndex = 1;
            label18.Text = "";
            label18.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox23
            // 
            groupBox23.Controls.Add(txtITBM);
            groupBox23.Controls.Add(label11);
            groupBox23.Controls.Add(cbx_Bedload_Option);
            groupBox23.Controls.Add(cb_Init_From_File);
            groupBox23.Location = new Point(9, 262);
            groupBox23.Name = "groupBox23";
            groupBox23.Size = new Size(289, 99);
            groupBox23.TabIndex = 18;
            groupBox23.TabStop = false;
            groupBox23.Text = "";
            // 
            // txtITBM
            // 
            txtITBM.Location = new Point(227, 42);
            txtITBM.Name = "txtITBM";
            txtITBM.Size = new Size(55, 20);
            txtITBM.TabIndex = 2;
            txtITBM.Text = "";
            title_help.SetToolTip(txtITBM, "");
            // 
            // label11
            // 
            label11.Location = new Point(6, 42);
            label11.Name = "label11";
            label11.Size = new Size(219, 20);
            label11.TabIndex = 1;
            label11.Text = "";
            label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbx_Bedload_Option
            // 
            cbx_Bedload_Option.CheckAlign = ContentAlignment.MiddleRight;
            cbx_Bedload_Option.Location = new Point(9, 68);
            cbx_Bedload_Option.Name = "cbx_Bedload_Option";
            cbx_Bedload_Option.Size = new Size(273, 17);
            cbx_Bedload_Option.TabIndex = 3;
            cbx_Bedload_Option.Text = "";
            cbx_Bedload_Option.TextAlign = ContentAlignment.MiddleRight;
            title_help.SetToolTip(cbx_Bedload_Option, "");
            cbx_Bedload_Option.UseVisualStyleBackColor = true;
            // 
            // cb_Init_From_File
            // 
            cb_Init_From_File.CheckAlign = ContentAlignment.MiddleRight;
            cb_Init_From_File.Location = new Point(20, 19);
            cb_Init_From_File.Name = "cb_Init_From_File";
            cb_Init_From_File.Size = new Size(262, 17);
            cb_Init_From_File.TabIndex = 0;
            cb_Init_From_File.Text = "";
            cb_Init_From_File.TextAlign = ContentAlignment.MiddleRight;
            title_help.SetToolTip(cb_Init_From_File, "");
            cb_Init_From_File.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            groupBox22.Controls.Add(dataGridView4);
            groupBox22.Controls.Add(txtTCR);
            groupBox22.Controls.Add(label19);
            groupBox22.Location = new Point(351, 45);
            groupBox22.Name = "groupBox22";
            groupBox22.Size = new Size(402, 316);
            groupBox22.TabIndex = 20;
            groupBox22.TabStop = false;
            groupBox22.Text = "";
            // 
            // dataGridView4
            // 
            dataGridView4.AllowUserToAddRows = false;
            dataGridView4.AllowUserToDeleteRows = false;
            dataGridView4.AllowUserToResizeRows = false;
            dataGridView4.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridView4.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView4.Columns.AddRange(new DataGridViewColumn[] { column6, column7, column8 });
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dataGridView4.DefaultCellStyle = dataGridViewCellStyle4;
            dataGridView4.Location = new Point(12, 47);
            dataGridView4.Name = "dataGridView4";
            dataGridView4.RowHeadersVisible = false;
            dataGridView4.RowHeadersWidth = 51;
            dataGridView4.Size = new Size(410, 249);
            dataGridView4.TabIndex = 3;
            dataGridView4.CellValueChanged += new DataGridViewCellEventHandler(dataGridView4_CellValueChanged);
            dataGridView4.KeyDown += new KeyEventHandler(dataGridView4_KeyDown);
            // 
            // column6
            // 
            column6.HeaderText = "";
            column6.MinimumWidth = 6;
            column6.Name = "column6";
            column6.Visible = false;
            column6.Width = 60;
            // 
            // column7
            // 
            column7.HeaderText = "";
            column7.MinimumWidth = 6;
            column7.Name = "column7";
            column7.Width = 69;
            // 
            // column8
            // 
            column8.HeaderText = "";
            column8.MinimumWidth = 6;
            column8.Name = "column8";
            column8.Width = 166;
            // 
            // txtTCR
            // 
            txtTCR.Location = new Point(318, 19);
            txtTCR.Name = "txtTCR";
            txtTCR.Size = new Size(40, 20);
            txtTCR.TabIndex = 2;
            txtTCR.Text = "";
            title_help.SetToolTip(txtTCR, "");
            txtTCR.TextChanged += new System.EventHandler(txtTCR_TextChanged);
            txtTCR.KeyDown += new KeyEventHandler(txtTCR_KeyDown);
            // 
            // label19
            // 
            label19.Location = new Point(12, 19);
            label19.Name = "label19";
            label19.Size = new Size(300, 20);
            label19.TabIndex = 1;
            label19.Text = "";
            label19.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCoreLayerMultiplier
            // 
            txtCoreLayerMultiplier.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCoreLayerMultiplier.Location = new Point(669, 19);
            txtCoreLayerMultiplier.Name = "txtCoreLayerMultiplier";
            txtCoreLayerMultiplier.Size = new Size(40, 20);
            txtCoreLayerMultiplier.TabIndex = 2;
            txtCoreLayerMultiplier.Text = "";
            title_help.SetToolTip(txtCoreLayerMultiplier, "");
            txtCoreLayerMultiplier.TextChanged += new System.EventHandler(txtCoreLayerMultiplier_TextChanged);
            // 
            // label21
            // 
            label21.Location = new Point(136, 19);
            label21.Name = "label21";
            label21.Size = new Size(527, 20);
            label21.TabIndex = 1;
            label21.Text = "";
            label21.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtSedStep
            // 
            txtSedStep.Location = new Point(249, 65);
            txtSedStep.Name = "txtSedStep";
            txtSedStep.Size = new Size(49, 20);
            txtSedStep.TabIndex = 4;
            txtSedStep.Text = "";
            title_help.SetToolTip(txtSedStep, "");
            // 
            // label26
            // 
            label26.Location = new Point(6, 65);
            label26.Name = "label26";
            label26.Size = new Size(244, 20);
            label26.TabIndex = 3;
            label26.Text = "";
            label26.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage14
            // 
            tabPage14.Controls.Add(groupBox18);
            tabPage14.Location = new Point(4, 22);
            tabPage14.Name = "tabPage14";
            tabPage14.Padding = new Padding(8);
            tabPage14.Size = new Size(798, 406);
            tabPage14.TabIndex = 3;
            tabPage14.Text = "";
            tabPage14.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            groupBox18.Controls.Add(dataGridView1);
            groupBox18.Dock = DockStyle.Fill;
            groupBox18.Location = new Point(8, 8);
            groupBox18.Name = "groupBox18";
            groupBox18.Padding = new Padding(5);
            groupBox18.Size = new Size(782, 390);
            groupBox18.TabIndex = 2;
            groupBox18.TabStop = false;
            groupBox18.Text = "";
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle6;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(5, 18);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new Size(772, 367);
            dataGridView1.TabIndex = 0;
            dataGridView1.CellLeave += new DataGridViewCellEventHandler(dataGridView1_CellLeave);
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
            // 
            // tabPage18
            // 
            tabPage18.Controls.Add(panel1);
            tabPage18.Controls.Add(panel4);
            tabPage18.Location = new Point(4, 22);
            tabPage18.Name = "tabPage18";
            tabPage18.Size = new Size(798, 406);
            tabPage18.TabIndex = 4;
            tabPage18.Text = "";
            tabPage18.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(groupBox19);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 30);
            panel1.Name = "panel1";
            panel1.Size = new Size(798, 376);
            panel1.TabIndex = 15;
            // 
            // groupBox19
            // 
            groupBox19.Controls.Add(splitContainer2);
            groupBox19.Controls.Add(panel2);
            groupBox19.Controls.Add(panel3);
            groupBox19.Dock = DockStyle.Fill;
            groupBox19.Location = new Point(0, 0);
            groupBox19.Name = "groupBox19";
            groupBox19.Size = new Size(798, 376);
            groupBox19.TabIndex = 14;
            groupBox19.TabStop = false;
            groupBox19.Text = "";
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(3, 52);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(groupBox21);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(groupBox24);
            splitContainer2.Size = new Size(792, 289);
            splitContainer2.SplitterDistance = 129;
            splitContainer2.TabIndex = 20;
            // 
            // groupBox21
            // 
            groupBox21.Controls.Add(dataGridView3);
            groupBox21.Dock = DockStyle.Fill;
            groupBox21.Location = new Point(0, 0);
            groupBox21.Name = "groupBox21";
            groupBox21.Padding = new Padding(5);
            groupBox21.Size = new Size(792, 129);
            groupBox21.TabIndex = 48;
            groupBox21.TabStop = false;
            groupBox21.Text = "";
            // 
            // dataGridView3
            // 
            dataGridView3.AllowUserToAddRows = false;
            dataGridView3.AllowUserToDeleteRows = false;
            dataGridView3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            dataGridView3.DefaultCellStyle = dataGridViewCellStyle8;
            dataGridView3.Dock = DockStyle.Fill;
            dataGridView3.EnableHeadersVisualStyles = false;
            dataGridView3.Location = new Point(5, 18);
            dataGridView3.Name = "dataGridView3";
            dataGridView3.RowHeadersVisible = false;
            dataGridView3.RowHeadersWidth = 51;
            dataGridView3.Size = new Size(782, 106);
            dataGridView3.TabIndex = 1;
            dataGridView3.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView3_CellFormatting);
            dataGridView3.KeyDown += new KeyEventHandler(dataGridView3_KeyDown);
            // 
            // groupBox24
            // 
            groupBox24.Controls.Add(dataGridView2);
            groupBox24.Dock = DockStyle.Fill;
            groupBox24.Location = new Point(0, 0);
            groupBox24.Name = "groupBox24";
            groupBox24.Padding = new Padding(5);
            groupBox24.Size = new Size(792, 156);
            groupBox24.TabIndex = 50;
            groupBox24.TabStop = false;
            groupBox24.Text = "";
            // 
            // dataGridView2
            // 
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = SystemColors.Window;
            dataGridViewCellStyle10.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
            dataGridView2.DefaultCellStyle = dataGridViewCellStyle10;
            dataGridView2.Dock = DockStyle.Fill;
            dataGridView2.Location = new Point(5, 18);
            dataGridView2.Name = "dataGridView2";
            dataGridView2.RowHeadersVisible = false;
            dataGridView2.RowHeadersWidth = 51;
            dataGridView2.Size = new Size(782, 133);
            dataGridView2.TabIndex = 2;
            title_help.SetToolTip(dataGridView2, "");
            dataGridView2.CellValueChanged += new DataGridViewCellEventHandler(dataGridView2_CellValueChanged);
            dataGridView2.KeyDown += new KeyEventHandler(dataGridView2_KeyDown);
            // 
            // panel2
            // 
            panel2.Controls.Add(textBox1);
            panel2.Controls.Add(btnUpdateInitCore);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(textBox2);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(3, 341);
            panel2.Name = "panel2";
            panel2.Size = new Size(792, 32);
            panel2.TabIndex = 30;
            // 
            // textBox1
            // 
            textBox1.Location = new Point(378, 5);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(87, 20);
            textBox1.TabIndex = 4;
            textBox1.Text = "";
            // 
            // btnUpdateInitCore
            // 
            btnUpdateInitCore.Location = new Point(510, 4);
            btnUpdateInitCore.Name = "btnUpdateInitCore";
            btnUpdateInitCore.Size = new Size(75, 22);
            btnUpdateInitCore.TabIndex = 46;
            btnUpdateInitCore.Text = "";
            title_help.SetToolTip(btnUpdateInitCore, "");
            btnUpdateInitCore.UseVisualStyleBackColor = true;
            btnUpdateInitCore.Click += new System.EventHandler(btnUpdateInitCore_Click);
            // 
            // label1
            // 
            label1.Location = new Point(8, 5);
            label1.Name = "label1";
            label1.Size = new Size(126, 20);
            label1.TabIndex = 1;
            label1.Text = "";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Location = new Point(236, 5);
            label2.Name = "label2";
            label2.Size = new Size(136, 20);
            label2.TabIndex = 3;
            label2.Text = "";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox2
            // 
            textBox2.Location = new Point(136, 5);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(87, 20);
            textBox2.TabIndex = 2;
            textBox2.Text = "";
            // 
            // panel3
            // 
            panel3.Controls.Add(textBox5);
            panel3.Controls.Add(label27);
            panel3.Controls.Add(numCurrentCoreLayers);
            panel3.Controls.Add(comboBox1);
            panel3.Controls.Add(textBox3);
            panel3.Controls.Add(textBox4);
            panel3.Controls.Add(label3);
            panel3.Controls.Add(label4);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(3, 16);
            panel3.Name = "panel3";
            panel3.Size = new Size(792, 36);
            panel3.TabIndex = 13;
            // 
            // textBox5
            // 
            textBox5.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBox5.Location = new Point(287, 8);
            textBox5.Name = "textBox5";
            textBox5.ReadOnly = true;
            textBox5.Size = new Size(28, 20);
            textBox5.TabIndex = 7;
            // 
            // label27
            // 
            label27.Location = new Point(240, 7);
            label27.Name = "label27";
            label27.Size = new Size(31, 20);
            label27.TabIndex = 6;
            label27.Text = "";
            label27.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numCurrentCoreLayers
            // 
            numCurrentCoreLayers.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            numCurrentCoreLayers.Location = new Point(199, 7);
            numCurrentCoreLayers.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numCurrentCoreLayers.Name = "numCurrentCoreLayers";
            numCurrentCoreLayers.ReadOnly = true;
            numCurrentCoreLayers.Size = new Size(35, 20);
            numCurrentCoreLayers.TabIndex = 5;
            numCurrentCoreLayers.ValueChanged += new System.EventHandler(numCurrentCoreLayers_ValueChanged);
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "", "", "", "" });
            comboBox1.Location = new Point(5, 7);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(188, 21);
            comboBox1.TabIndex = 4;
            comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            comboBox1.KeyDown += new KeyEventHandler(comboBox1_KeyDown);
            // 
            // textBox3
            // 
            textBox3.Location = new Point(699, 8);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(54, 20);
            textBox3.TabIndex = 11;
            textBox3.Text = "";
            title_help.SetToolTip(textBox3, "");
            // 
            // textBox4
            // 
            textBox4.Location = new Point(465, 8);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(55, 20);
            textBox4.TabIndex = 9;
            textBox4.Text = "";
            title_help.SetToolTip(textBox4, "");
            // 
            // label3
            // 
            label3.Location = new Point(543, 8);
            label3.Name = "label3";
            label3.Size = new Size(155, 20);
            label3.TabIndex = 10;
            label3.Text = "";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Location = new Point(322, 8);
            label4.Name = "label4";
            label4.Size = new Size(143, 20);
            label4.TabIndex = 8;
            label4.Text = "";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel4
            // 
            panel4.Controls.Add(txt_SolidsRe);
            panel4.Controls.Add(label5);
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(798, 30);
            panel4.TabIndex = 13;
            // 
            // txt_SolidsRe
            // 
            txt_SolidsRe.Location = new Point(202, 7);
            txt_SolidsRe.Name = "txt_SolidsRe";
            txt_SolidsRe.Size = new Size(48, 20);
            txt_SolidsRe.TabIndex = 13;
            txt_SolidsRe.Text = "";
            txt_SolidsRe.KeyDown += new KeyEventHandler(txt_SolidsRe_KeyDown);
            txt_SolidsRe.Leave += new System.EventHandler(txt_SolidsRe_Leave);
            // 
            // label5
            // 
            label5.Location = new Point(8, 7);
            label5.Name = "label5";
            label5.Size = new Size(188, 20);
            label5.TabIndex = 12;
            label5.Text = "";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage15
            // 
            tabPage15.Controls.Add(cbx_Variable_Bed);
            tabPage15.Controls.Add(txtDefaultCore);
            tabPage15.Controls.Add(Sediment_Core_Column_Setup_2);
            tabPage15.Controls.Add(label23);
            tabPage15.Location = new Point(4, 22);
            tabPage15.Name = "tabPage15";
            tabPage15.Size = new Size(798, 406);
            tabPage15.TabIndex = 5;
            tabPage15.Text = "";
            tabPage15.UseVisualStyleBackColor = true;
            // 
            // cbx_Variable_Bed
            // 
            cbx_Variable_Bed.AutoSize = true;
            cbx_Variable_Bed.Location = new Point(8, 11);
            cbx_Variable_Bed.Name = "cbx_Variable_Bed";
            cbx_Variable_Bed.Size = new Size(234, 17);
            cbx_Variable_Bed.TabIndex = 0;
            cbx_Variable_Bed.Text = "";
            cbx_Variable_Bed.UseVisualStyleBackColor = true;
            cbx_Variable_Bed.CheckedChanged += new System.EventHandler(cbx_Variable_Bed_CheckedChanged);
            // 
            // txtDefaultCore
            // 
            txtDefaultCore.Location = new Point(478, 9);
            txtDefaultCore.Name = "txtDefaultCore";
            txtDefaultCore.Size = new Size(49, 20);
            txtDefaultCore.TabIndex = 2;
            txtDefaultCore.Text = "";
            title_help.SetToolTip(txtDefaultCore, "");
            // 
            // Sediment_Core_Column_Setup_2
            // 
            Sediment_Core_Column_Setup_2.Controls.Add(btnUpdateCore);
            Sediment_Core_Column_Setup_2.Controls.Add(btnAddPracticeCore);
            Sediment_Core_Column_Setup_2.Controls.Add(groupBox25);
            Sediment_Core_Column_Setup_2.Controls.Add(txtMaxDepositsHBED);
            Sediment_Core_Column_Setup_2.Controls.Add(label6);
            Sediment_Core_Column_Setup_2.Controls.Add(label22);
            Sediment_Core_Column_Setup_2.Controls.Add(radioButton2);
            Sediment_Core_Column_Setup_2.Controls.Add(radioButton3);
            Sediment_Core_Column_Setup_2.Location = new Point(8, 36);
            Sediment_Core_Column_Setup_2.Name = "Sediment_Core_Column_Setup_2";
            Sediment_Core_Column_Setup_2.Size = new Size(759, 318);
            Sediment_Core_Column_Setup_2.TabIndex = 3;
            Sediment_Core_Column_Setup_2.TabStop = false;
            Sediment_Core_Column_Setup_2.Text = "";
            // 
            // btnUpdateCore
            // 
            btnUpdateCore.Location = new Point(586, 161);
            btnUpdateCore.Name = "btnUpdateCore";
            btnUpdateCore.Size = new Size(75, 23);
            btnUpdateCore.TabIndex = 9;
            btnUpdateCore.Text = "";
            btnUpdateCore.UseVisualStyleBackColor = true;
            btnUpdateCore.Click += new System.EventHandler(btnUpdateCore_Click);
            // 
            // btnAddPracticeCore
            // 
            btnAddPracticeCore.Location = new Point(586, 130);
            btnAddPracticeCore.Name = "btnAddPracticeCore";
            btnAddPracticeCore.Size = new Size(75, 23);
            btnAddPracticeCore.TabIndex = 8;
            btnAddPracticeCore.Text = "";
            btnAddPracticeCore.UseVisualStyleBackColor = true;
            btnAddPracticeCore.Click += new System.EventHandler(btnAddPracticeCore_Click);
            // 
            // groupBox25
            // 
            groupBox25.Controls.Add(cbtn_New_format);
            groupBox25.Controls.Add(radioButton1);
            groupBox25.Location = new Point(16, 145);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new Size(343, 47);
            groupBox25.TabIndex = 5;
            groupBox25.TabStop = false;
            groupBox25.Text = "";
            // 
            // cbtn_New_format
            // 
            cbtn_New_format.AutoSize = true;
            cbtn_New_format.Location = new Point(151, 19);
            cbtn_New_format.Name = "cbtn_New_format";
            cbtn_New_format.Size = new Size(125, 17);
            cbtn_New_format.TabIndex = 7;
            cbtn_New_format.Text = "";
            cbtn_New_format.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new Point(22, 19);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(89, 17);
            radioButton1.TabIndex = 6;
            radioButton1.TabStop = true;
            radioButton1.Text = "";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // txtMaxDepositsHBED
            // 
            txtMaxDepositsHBED.Location = new Point(56, 104);
            txtMaxDepositsHBED.Name = "txtMaxDepositsHBED";
            txtMaxDepositsHBED.Size = new Size(605, 20);
            txtMaxDepositsHBED.TabIndex = 4;
            title_help.SetToolTip(txtMaxDepositsHBED, "");
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(13, 79);
            label6.Name = "label6";
            label6.Size = new Size(510, 14);
            label6.TabIndex = 3;
            label6.Text = "";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label22.Location = new Point(46, 62);
            label22.Name = "label22";
            label22.Size = new Size(341, 14);
            label22.TabIndex = 2;
            label22.Text = "";
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new Point(16, 41);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(294, 17);
            radioButton2.TabIndex = 1;
            radioButton2.Text = "";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(radioButtonMethod_CheckedChanged);
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Checked = true;
            radioButton3.Location = new Point(16, 19);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new Size(387, 17);
            radioButton3.TabIndex = 0;
            radioButton3.TabStop = true;
            radioButton3.Text = "";
            radioButton3.UseVisualStyleBackColor = true;
            radioButton3.CheckedChanged += new System.EventHandler(radioButtonMethod_CheckedChanged);
            // 
            // label23
            // 
            label23.Location = new Point(270, 8);
            label23.Name = "label23";
            label23.Size = new Size(202, 20);
            label23.TabIndex = 1;
            label23.Text = "";
            label23.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage16
            // 
            tabPage16.Controls.Add(checkBox1);
            tabPage16.Controls.Add(chBox_SolidsRe);
            tabPage16.Controls.Add(cbx_Wave_Effects);
            tabPage16.Controls.Add(label28);
            tabPage16.Controls.Add(label29);
            tabPage16.Location = new Point(4, 22);
            tabPage16.Name = "tabPage16";
            tabPage16.Size = new Size(798, 406);
            tabPage16.TabIndex = 6;
            tabPage16.Text = "";
            tabPage16.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(21, 125);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(153, 17);
            checkBox1.TabIndex = 4;
            checkBox1.Text = "";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.Visible = false;
            // 
            // chBox_SolidsRe
            // 
            chBox_SolidsRe.AutoSize = true;
            chBox_SolidsRe.Location = new Point(21, 102);
            chBox_SolidsRe.Name = "chBox_SolidsRe";
            chBox_SolidsRe.Size = new Size(152, 17);
            chBox_SolidsRe.TabIndex = 3;
            chBox_SolidsRe.Text = "";
            chBox_SolidsRe.UseVisualStyleBackColor = true;
            chBox_SolidsRe.Visible = false;
            // 
            // cbx_Wave_Effects
            // 
            cbx_Wave_Effects.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx_Wave_Effects.FormattingEnabled = true;
            cbx_Wave_Effects.Items.AddRange(new object[] { "", "", "" });
            cbx_Wave_Effects.Location = new Point(189, 30);
            cbx_Wave_Effects.Name = "cbx_Wave_Effects";
            cbx_Wave_Effects.Size = new Size(260, 21);
            cbx_Wave_Effects.TabIndex = 2;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(3, 8);
            label28.Name = "label28";
            label28.Size = new Size(224, 13);
            label28.TabIndex = 0;
            label28.Text = "";
            // 
            // label29
            // 
            label29.Location = new Point(8, 30);
            label29.Name = "label29";
            label29.Size = new Size(175, 20);
            label29.TabIndex = 1;
            label29.Text = "";
            label29.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage17
            // 
            tabPage17.Controls.Add(groupBox26);
            tabPage17.Controls.Add(groupBox20);
            tabPage17.Controls.Add(groupBox22_Friction_Segregation);
            tabPage17.Location = new Point(4, 22);
            tabPage17.Name = "tabPage17";
            tabPage17.Padding = new Padding(8);
            tabPage17.Size = new Size(798, 406);
            tabPage17.TabIndex = 7;
            tabPage17.Text = "";
            tabPage17.UseVisualStyleBackColor = true;
            // 
            // groupBox26
            // 
            groupBox26.Controls.Add(dgv_sl_class);
            groupBox26.Location = new Point(444, 11);
            groupBox26.Margin = new Padding(2);
            groupBox26.Name = "groupBox26";
            groupBox26.Padding = new Padding(2);
            groupBox26.Size = new Size(344, 213);
            groupBox26.TabIndex = 20;
            groupBox26.TabStop = false;
            groupBox26.Text = "";
            groupBox26.Visible = false;
            // 
            // dgv_sl_class
            // 
            dgv_sl_class.AllowUserToAddRows = false;
            dgv_sl_class.AllowUserToDeleteRows = false;
            dgv_sl_class.AllowUserToResizeRows = false;
            dgv_sl_class.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgv_sl_class.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_sl_class.Location = new Point(16, 27);
            dgv_sl_class.Name = "dgv_sl_class";
            dgv_sl_class.RowHeadersVisible = false;
            dgv_sl_class.RowHeadersWidth = 51;
            dgv_sl_class.Size = new Size(299, 163);
            dgv_sl_class.TabIndex = 27;
            dgv_sl_class.KeyDown += new KeyEventHandler(dgv_sl_class_KeyDown);
            // 
            // groupBox20
            // 
            groupBox20.Controls.Add(txt_Constant_Tau);
            groupBox20.Controls.Add(label24);
            groupBox20.Controls.Add(cbx_Constant_Tau);
            groupBox20.Location = new Point(8, 124);
            groupBox20.Name = "groupBox20";
            groupBox20.Size = new Size(431, 99);
            groupBox20.TabIndex = 19;
            groupBox20.TabStop = false;
            groupBox20.Text = "";
            // 
            // txt_Constant_Tau
            // 
            txt_Constant_Tau.Location = new Point(370, 54);
            txt_Constant_Tau.Name = "txt_Constant_Tau";
            txt_Constant_Tau.Size = new Size(55, 20);
            txt_Constant_Tau.TabIndex = 2;
            txt_Constant_Tau.Text = "";
            // 
            // label24
            // 
            label24.Location = new Point(11, 54);
            label24.Name = "label24";
            label24.Size = new Size(353, 20);
            label24.TabIndex = 1;
            label24.Text = "";
            label24.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbx_Constant_Tau
            // 
            cbx_Constant_Tau.CheckAlign = ContentAlignment.MiddleRight;
            cbx_Constant_Tau.Location = new Point(102, 31);
            cbx_Constant_Tau.Name = "cbx_Constant_Tau";
            cbx_Constant_Tau.Size = new Size(323, 17);
            cbx_Constant_Tau.TabIndex = 0;
            cbx_Constant_Tau.Text = "";
            cbx_Constant_Tau.TextAlign = ContentAlignment.MiddleRight;
            cbx_Constant_Tau.UseVisualStyleBackColor = true;
            // 
            // groupBox22_Friction_Segregation
            // 
            groupBox22_Friction_Segregation.Controls.Add(txtZBSKIN);
            groupBox22_Friction_Segregation.Controls.Add(label25);
            groupBox22_Friction_Segregation.Controls.Add(cbx_Zero_ZBSKIN);
            groupBox22_Friction_Segregation.Location = new Point(8, 11);
            groupBox22_Friction_Segregation.Name = "groupBox22_Friction_Segregation";
            groupBox22_Friction_Segregation.Size = new Size(431, 99);
            groupBox22_Friction_Segregation.TabIndex = 0;
            groupBox22_Friction_Segregation.TabStop = false;
            groupBox22_Friction_Segregation.Text = "";
            // 
            // txtZBSKIN
            // 
            txtZBSKIN.Location = new Point(370, 52);
            txtZBSKIN.Name = "txtZBSKIN";
            txtZBSKIN.Size = new Size(55, 20);
            txtZBSKIN.TabIndex = 2;
            txtZBSKIN.Text = "";
            // 
            // label25
            // 
            label25.Location = new Point(8, 52);
            label25.Name = "label25";
            label25.Size = new Size(356, 20);
            label25.TabIndex = 1;
            label25.Text = "";
            label25.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbx_Zero_ZBSKIN
            // 
            cbx_Zero_ZBSKIN.CheckAlign = ContentAlignment.MiddleRight;
            cbx_Zero_ZBSKIN.Location = new Point(116, 31);
            cbx_Zero_ZBSKIN.Name = "cbx_Zero_ZBSKIN";
            cbx_Zero_ZBSKIN.Size = new Size(309, 17);
            cbx_Zero_ZBSKIN.TabIndex = 0;
            cbx_Zero_ZBSKIN.Text = "";
            cbx_Zero_ZBSKIN.TextAlign = ContentAlignment.MiddleRight;
            cbx_Zero_ZBSKIN.UseVisualStyleBackColor = true;
            // 
            // btnSinglePoint
            // 
            btnSinglePoint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSinglePoint.DialogResult = DialogResult.Cancel;
            btnSinglePoint.Location = new Point(681, 3);
            btnSinglePoint.Name = "btnSinglePoint";
            btnSinglePoint.Size = new Size(75, 23);
            btnSinglePoint.TabIndex = 14;
            btnSinglePoint.Text = "";
            btnSinglePoint.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(599, 3);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 13;
            button1.Text = "";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.ImageScalingSize = new Size(20, 20);
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripProgressBar1 });
            statusStrip1.Location = new Point(0, 539);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(806, 22);
            statusStrip1.TabIndex = 50;
            statusStrip1.Text = "";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(0, 17);
            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new Size(791, 17);
            toolStripStatusLabel3.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(180, 16);
            toolStripProgressBar1.Visible = false;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // panel_consolidation
            // 
            panel_consolidation.Controls.Add(btnSinglePoint);
            panel_consolidation.Controls.Add(button1);
            panel_consolidation.Dock = DockStyle.Bottom;
            panel_consolidation.Location = new Point(0, 503);
            panel_consolidation.Name = "panel_consolidation";
            panel_consolidation.Size = new Size(806, 36);
            panel_consolidation.TabIndex = 49;
            // 
            // panel41
            // 
            panel41.Controls.Add(tabControl2);
            panel41.Dock = DockStyle.Fill;
            panel41.Location = new Point(0, 71);
            panel41.Name = "panel41";
            panel41.Size = new Size(806, 432);
            panel41.TabIndex = 10;
            // 
            // CLASS_NO
            // 
            CLASS_NO.HeaderText = "";
            CLASS_NO.MinimumWidth = 6;
            CLASS_NO.Name = "CLASS_NO";
            CLASS_NO.Visible = false;
            CLASS_NO.Width = 60;
            // 
            // COLUMN
            // 
            COLUMN.HeaderText = "";
            COLUMN.MinimumWidth = 6;
            COLUMN.Name = "COLUMN";
            COLUMN.Width = 70;
            // 
            // ROW
            // 
            ROW.HeaderText = "";
            ROW.MinimumWidth = 6;
            ROW.Name = "ROW";
            ROW.Width = 150;
            // 
            // frmSEDZLJInput
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(806, 561);
            Controls.Add(panel41);
            Controls.Add(panel_consolidation);
            Controls.Add(statusStrip1);
            Controls.Add(groupBox7);
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = "frmSEDZLJInput";
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "";
            Text = "";
            HelpButtonClicked += new CancelEventHandler(frmSEDZLJInput_HelpButtonClicked);
            Load += new System.EventHandler(frmSEDZLJInput_Load);
            HelpRequested += new HelpEventHandler(frmSEDZLJInput_HelpRequested);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            tabControl2.ResumeLayout(false);
            tabPage11.ResumeLayout(false);
            groupBox17.ResumeLayout(false);
            groupBox17.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            groupBox16.ResumeLayout(false);
            groupBox14.ResumeLayout(false);
            groupBox14.PerformLayout();
            tabPage12.ResumeLayout(false);
            groupBox15.ResumeLayout(false);
            ((ISupportInitialize)dgvCores).EndInit();
            groupBox11.ResumeLayout(false);
            tabPage13.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            groupBox23.ResumeLayout(false);
            groupBox23.PerformLayout();
            groupBox22.ResumeLayout(false);
            groupBox22.PerformLayout();
            ((ISupportInitialize)dataGridView4).EndInit();
            tabPage14.ResumeLayout(false);
            groupBox18.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            tabPage18.ResumeLayout(false);
            panel1.ResumeLayout(false);
            groupBox19.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            groupBox21.ResumeLayout(false);
            ((ISupportInitialize)dataGridView3).EndInit();
            groupBox24.ResumeLayout(false);
            ((ISupportInitialize)dataGridView2).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((ISupportInitialize)numCurrentCoreLayers).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            tabPage15.ResumeLayout(false);
            tabPage15.PerformLayout();
            Sediment_Core_Column_Setup_2.ResumeLayout(false);
            Sediment_Core_Column_Setup_2.PerformLayout();
            groupBox25.ResumeLayout(false);
            groupBox25.PerformLayout();
            tabPage16.ResumeLayout(false);
            tabPage16.PerformLayout();
            tabPage17.ResumeLayout(false);
            groupBox26.ResumeLayout(false);
            ((ISupportInitialize)dgv_sl_class).EndInit();
            groupBox20.ResumeLayout(false);
            groupBox20.PerformLayout();
            groupBox22_Friction_Segregation.ResumeLayout(false);
            groupBox22_Friction_Segregation.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            panel_consolidation.ResumeLayout(false);
            panel41.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
