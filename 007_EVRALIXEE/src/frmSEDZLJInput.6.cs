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
            groupBoxHeader = new GroupBox();
            labelHeader1 = new Label();
            labelHeaderNote = new Label();
            textBoxHeader2 = new TextBox();
            labelHeader2 = new Label();
            textBoxHeader1 = new TextBox();
            tabControlMain = new TabControl();
            tabPage1 = new TabPage();
            groupBoxOption = new GroupBox();
            labelOption = new Label();
            buttonOption = new Button();
            radioButtonOption3 = new RadioButton();
            radioButtonOption2 = new RadioButton();
            radioButtonOption1 = new RadioButton();
            groupBoxAction = new GroupBox();
            buttonAction = new Button();
            checkBoxAction = new CheckBox();
            groupBoxFlags = new GroupBox();
            checkBoxFlag2 = new CheckBox();
            checkBoxFlag1 = new CheckBox();
            groupBoxSource = new GroupBox();
            buttonBrowse = new Button();
            comboBoxSource = new ComboBox();
            labelSource = new Label();
            groupBoxSettings = new GroupBox();
            textBoxSetting3 = new TextBox();
            labelSetting3 = new Label();
            checkBoxOption4 = new CheckBox();
            textBoxSetting2 = new TextBox();
            checkBoxOption3 = new CheckBox();
            textBoxSetting1 = new TextBox();
            textBoxSetting5 = new TextBox();
            textBoxSetting4 = new TextBox();
            labelSetting2 = new Label();
            checkBoxOption2 = new CheckBox();
            labelSetting5 = new Label();
            labelSetting1 = new Label();
            labelSetting4 = new Label();
            checkBoxOption1 = new CheckBox();
            tabPage2 = new TabPage();
            groupBoxTable = new GroupBox();
            dataGridViewTable = new DataGridView();
            columnTable1 = new DataGridViewTextBoxColumn();
            columnTable2 = new DataGridViewTextBoxColumn();
            columnTable3 = new DataGridViewTextBoxColumn();
            columnTable4 = new DataGridViewTextBoxColumn();
            columnTable5 = new DataGridViewTextBoxColumn();
            groupBoxTableButtons = new GroupBox();
            buttonTable2 = new Button();
            buttonTable1 = new Button();
            tabPage3 = new TabPage();
            groupBoxOutput = new GroupBox();
            groupBoxOutputSelection = new GroupBox();
            comboBoxOutput = new ComboBox();
            textBoxOutput2 = new TextBox();
            labelOutput2 = new Label();
            textBoxOutput1 = new TextBox();
            labelOutput1 = new Label();
            groupBoxOutputOptions = new GroupBox();
            textBoxOutputOption = new TextBox();
            labelOutputOption = new Label();
            checkBoxOutputOption2 = new CheckBox();
            checkBoxOutputOption1 = new CheckBox();
            groupBoxOutputGrid = new GroupBox();
            dataGridViewOutput = new DataGridView();
            columnOutput1 = new DataGridViewTextBoxColumn();
            columnOutput2 = new DataGridViewTextBoxColumn();
            columnOutput3 = new DataGridViewTextBoxColumn();
            textBoxOutputCount = new TextBox();
            labelOutputCount = new Label();
            textBoxOutputInterval = new TextBox();
            labelOutputInterval = new Label();
            textBoxOutputValue = new TextBox();
            labelOutputValue = new Label();
            tabPage4 = new TabPage();
            groupBoxData = new GroupBox();
            dataGridViewData = new DataGridView();
            tabPage5 = new TabPage();
            panelCheck = new Panel();
            groupBoxCheck = new GroupBox();
            splitContainerCheck = new SplitContainer();
            groupBoxCheckSummary = new GroupBox();
            dataGridViewCheckSummary = new DataGridView();
            groupBoxCheckCells = new GroupBox();
            dataGridViewCheckCells = new DataGridView();
            panelCheckBottom = new Panel();
            textBoxCheckMax = new TextBox();
            buttonCheckApply = new Button();
            labelCheckMin = new Label();
            labelCheckMax = new Label();
            textBoxCheckMin = new TextBox();
            panelCheckTop = new Panel();
            textBoxCheckIndex = new TextBox();
            labelCheckLayer = new Label();
            numericUpDownCheckLayer = new NumericUpDown();
            comboBoxCheckType = new ComboBox();
            textBoxCheckValue2 = new TextBox();
            textBoxCheckValue1 = new TextBox();
            labelCheckValue2 = new Label();
            labelCheckValue1 = new Label();
            panelCheckHeader = new Panel();
            textBoxCheckHeader = new TextBox();
            labelCheckHeader = new Label();
            tabPage6 = new TabPage();
            checkBoxMethod = new CheckBox();
            textBoxMethod = new TextBox();
            groupBoxMethod = new GroupBox();
            buttonMethod2 = new Button();
            buttonMethod1 = new Button();
            groupBoxMethodMode = new GroupBox();
            radioButtonMethodMode2 = new RadioButton();
            radioButtonMethodMode1 = new RadioButton();
            textBoxMethodFile = new TextBox();
            labelMethodFile = new Label();
            labelMethodNote = new Label();
            radioButtonMethod2 = new RadioButton();
            radioButtonMethod1 = new RadioButton();
            labelMethod = new Label();
            tabPage7 = new TabPage();
            checkBoxExport2 = new CheckBox();
            checkBoxExport1 = new CheckBox();
            comboBoxExport = new ComboBox();
            labelExportTitle = new Label();
            labelExport = new Label();
            tabPage8 = new TabPage();
            groupBoxResultsTable = new GroupBox();
            dataGridViewResults = new DataGridView();
            groupBoxResults2 = new GroupBox();
            textBoxResults2 = new TextBox();
            labelResults2 = new Label();
            checkBoxResults2 = new CheckBox();
            groupBoxResults1 = new GroupBox();
            textBoxResults1 = new TextBox();
            labelResults1 = new Label();
            checkBoxResults1 = new CheckBox();
            buttonCancel = new Button();
            buttonOK = new Button();
            statusStrip = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStripStatusLabelSpring = new ToolStripStatusLabel();
            toolStripProgressBar = new ToolStripProgressBar();
            errorProvider = new ErrorProvider(components);
            panelButtons = new Panel();
            panelMain = new Panel();
            toolTip = new ToolTip(components);
            columnExtra1 = new DataGridViewTextBoxColumn();
            columnExtra2 = new DataGridViewTextBoxColumn();
            columnExtra3 = new DataGridViewTextBoxColumn();
            groupBoxHeader.SuspendLayout();
            tabControlMain.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBoxOption.SuspendLayout();
            groupBoxAction.SuspendLayout();
            groupBoxFlags.SuspendLayout();
            groupBoxSource.SuspendLayout();
            groupBoxSettings.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBoxTable.SuspendLayout();
            ((ISupportInitialize)dataGridViewTable).BeginInit();
            groupBoxTableButtons.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBoxOutput.SuspendLayout();
            groupBoxOutputSelection.SuspendLayout();
            groupBoxOutputOptions.SuspendLayout();
            groupBoxOutputGrid.SuspendLayout();
            ((ISupportInitialize)dataGridViewOutput).BeginInit();
            tabPage4.SuspendLayout();
            groupBoxData.SuspendLayout();
            ((ISupportInitialize)dataGridViewData).BeginInit();
            tabPage5.SuspendLayout();
            panelCheck.SuspendLayout();
            groupBoxCheck.SuspendLayout();
            ((ISupportInitialize)splitContainerCheck).BeginInit();
            splitContainerCheck.Panel1.SuspendLayout();
            splitContainerCheck.Panel2.SuspendLayout();
            splitContainerCheck.SuspendLayout();
            groupBoxCheckSummary.SuspendLayout();
            ((ISupportInitialize)dataGridViewCheckSummary).BeginInit();
            groupBoxCheckCells.SuspendLayout();
            ((ISupportInitialize)dataGridViewCheckCells).BeginInit();
            panelCheckBottom.SuspendLayout();
            panelCheckTop.SuspendLayout();
            ((ISupportInitialize)numericUpDownCheckLayer).BeginInit();
            panelCheckHeader.SuspendLayout();
            tabPage6.SuspendLayout();
            groupBoxMethod.SuspendLayout();
            groupBoxMethodMode.SuspendLayout();
            tabPage7.SuspendLayout();
            tabPage8.SuspendLayout();
            groupBoxResultsTable.SuspendLayout();
            ((ISupportInitialize)dataGridViewResults).BeginInit();
            groupBoxResults2.SuspendLayout();
            groupBoxResults1.SuspendLayout();
            statusStrip.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            panelButtons.SuspendLayout();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxHeader
            // 
            groupBoxHeader.Controls.Add(labelHeader1);
            groupBoxHeader.Controls.Add(labelHeaderNote);
            groupBoxHeader.Controls.Add(textBoxHeader2);
            groupBoxHeader.Controls.Add(labelHeader2);
            groupBoxHeader.Controls.Add(textBoxHeader1);
            groupBoxHeader.Dock = DockStyle.Top;
            groupBoxHeader.Location = new Point(0, 0);
            groupBoxHeader.Name = "groupBoxHeader";
            groupBoxHeader.Size = new Size(806, 71);
            groupBoxHeader.TabIndex = 0;
            groupBoxHeader.TabStop = false;
            groupBoxHeader.Text = "";
            // 
            // labelHeader1
            // 
            labelHeader1.Location = new Point(101, 19);
            labelHeader1.Name = "labelHeader1";
            labelHeader1.Size = new Size(167, 20);
            labelHeader1.TabIndex = 8;
            labelHeader1.Text = "";
            labelHeader1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelHeaderNote
            // 
            labelHeaderNote.AutoSize = true;
            labelHeaderNote.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelHeaderNote.Location = new Point(140, 47);
            labelHeaderNote.Name = "labelHeaderNote";
            labelHeaderNote.Size = new Size(466, 14);
            labelHeaderNote.TabIndex = 12;
            labelHeaderNote.Text = "";
            // 
            // textBoxHeader2
            // 
            textBoxHeader2.Location = new Point(516, 19);
            textBoxHeader2.Name = "textBoxHeader2";
            textBoxHeader2.Size = new Size(48, 20);
            textBoxHeader2.TabIndex = 11;
            textBoxHeader2.Text = "";
            textBoxHeader2.KeyDown += new KeyEventHandler(textBoxHeader2_KeyDown);
            textBoxHeader2.Leave += new System.EventHandler(textBoxHeader2_Leave);
            // 
            // labelHeader2
            // 
            labelHeader2.Location = new Point(343, 19);
            labelHeader2.Name = "labelHeader2";
            labelHeader2.Size = new Size(167, 20);
            labelHeader2.TabIndex = 10;
            labelHeader2.Text = "";
            labelHeader2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxHeader1
            // 
            textBoxHeader1.Location = new Point(274, 19);
            textBoxHeader1.Name = "textBoxHeader1";
            textBoxHeader1.Size = new Size(48, 20);
            textBoxHeader1.TabIndex = 9;
            textBoxHeader1.Text = "";
            textBoxHeader1.TextChanged += new System.EventHandler(textBoxHeader1_TextChanged);
            textBoxHeader1.KeyDown += new KeyEventHandler(textBoxHeader1_KeyDown);
            textBoxHeader1.Leave += new System.EventHandler(textBoxHeader1_Leave);
            // 
            // tabControlMain
            // 
            tabControlMain.Controls.Add(tabPage1);
            tabControlMain.Controls.Add(tabPage2);
            tabControlMain.Controls.Add(tabPage3);
            tabControlMain.Controls.Add(tabPage4);
            tabControlMain.Controls.Add(tabPage5);
            tabControlMain.Controls.Add(tabPage6);
            tabControlMain.Controls.Add(tabPage7);
            tabControlMain.Controls.Add(tabPage8);
            tabControlMain.Dock = DockStyle.Fill;
            tabControlMain.Location = new Point(0, 0);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new Size(806, 432);
            tabControlMain.TabIndex = 1;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(groupBoxOption);
            tabPage1.Controls.Add(groupBoxAction);
            tabPage1.Controls.Add(groupBoxFlags);
            tabPage1.Controls.Add(groupBoxSource);
            tabPage1.Controls.Add(groupBoxSettings);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(8);
            tabPage1.Size = new Size(798, 406);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxOption
            // 
            groupBoxOption.Controls.Add(labelOption);
            groupBoxOption.Controls.Add(buttonOption);
            groupBoxOption.Controls.Add(radioButtonOption3);
            groupBoxOption.Controls.Add(radioButtonOption2);
            groupBoxOption.Controls.Add(radioButtonOption1);
            groupBoxOption.Location = new Point(8, 184);
            groupBoxOption.Name = "groupBoxOption";
            groupBoxOption.Size = new Size(498, 99);
            groupBoxOption.TabIndex = 1;
            groupBoxOption.TabStop = false;
            groupBoxOption.Text = "";
            // 
            // labelOption
            // 
            labelOption.AutoSize = true;
            labelOption.Location = new Point(131, 77);
            labelOption.Margin = new Padding(2, 0, 2, 0);
            labelOption.Name = "labelOption";
            labelOption.Size = new Size(208, 13);
            labelOption.TabIndex = 6;
            labelOption.Text = "";
            // 
            // buttonOption
            // 
            buttonOption.Enabled = false;
            buttonOption.Location = new Point(376, 70);
            buttonOption.Name = "buttonOption";
            buttonOption.Size = new Size(90, 23);
            buttonOption.TabIndex = 7;
            buttonOption.Text = "";
            buttonOption.UseVisualStyleBackColor = true;
            buttonOption.Click += new System.EventHandler(buttonOption_Click);
            // 
            // radioButtonOption3
            // 
            radioButtonOption3.AutoEllipsis = true;
            radioButtonOption3.Location = new Point(7, 58);
            radioButtonOption3.Name = "radioButtonOption3";
            radioButtonOption3.Size = new Size(341, 19);
            radioButtonOption3.TabIndex = 5;
            radioButtonOption3.Text = "";
            radioButtonOption3.UseVisualStyleBackColor = true;
            radioButtonOption3.CheckedChanged += new System.EventHandler(radioButtonOption3_CheckedChanged);
            radioButtonOption3.Click += new System.EventHandler(radioButtonOption3_Click);
            // 
            // radioButtonOption2
            // 
            radioButtonOption2.AccessibleRole = AccessibleRole.IpAddress;
            radioButtonOption2.AutoSize = true;
            radioButtonOption2.Location = new Point(7, 38);
            radioButtonOption2.Name = "radioButtonOption2";
            radioButtonOption2.Size = new Size(280, 17);
            radioButtonOption2.TabIndex = 4;
            radioButtonOption2.Text = "";
            radioButtonOption2.UseVisualStyleBackColor = true;
            radioButtonOption2.Click += new System.EventHandler(radioButtonOption2_Click);
            // 
            // radioButtonOption1
            // 
            radioButtonOption1.AutoSize = true;
            radioButtonOption1.Checked = true;
            radioButtonOption1.Location = new Point(7, 19);
            radioButtonOption1.Name = "radioButtonOption1";
            radioButtonOption1.Size = new Size(237, 17);
            radioButtonOption1.TabIndex = 3;
            radioButtonOption1.TabStop = true;
            radioButtonOption1.Text = "";
            radioButtonOption1.UseVisualStyleBackColor = true;
            radioButtonOption1.Click += new System.EventHandler(radioButtonOption1_Click);
            // 
            // groupBoxAction
            // 
            groupBoxAction.Controls.Add(buttonAction);
            groupBoxAction.Controls.Add(checkBoxAction);
            groupBoxAction.Location = new Point(8, 336);
            groupBoxAction.Margin = new Padding(2);
            groupBoxAction.Name = "groupBoxAction";
            groupBoxAction.Padding = new Padding(2);
            groupBoxAction.Size = new Size(782, 43);
            groupBoxAction.TabIndex = 4;
            groupBoxAction.TabStop = false;
            groupBoxAction.Text = "";
            // 
            // buttonAction
            // 
            buttonAction.Location = new Point(586, 15);
            buttonAction.Name = "buttonAction";
            buttonAction.Size = new Size(74, 23);
            buttonAction.TabIndex = 4;
            buttonAction.Text = "";
            buttonAction.UseVisualStyleBackColor = true;
            buttonAction.Click += new System.EventHandler(buttonAction_Click);
            // 
            // checkBoxAction
            // 
            checkBoxAction.Location = new Point(75, 16);
            checkBoxAction.Name = "checkBoxAction";
            checkBoxAction.RightToLeft = RightToLeft.Yes;
            checkBoxAction.Size = new Size(502, 20);
            checkBoxAction.TabIndex = 3;
            checkBoxAction.Text = "";
            checkBoxAction.UseVisualStyleBackColor = true;
            checkBoxAction.CheckedChanged += new System.EventHandler(checkBoxAction_CheckedChanged);
            // 
            // groupBoxFlags
            // 
            groupBoxFlags.Controls.Add(checkBoxFlag2);
            groupBoxFlags.Controls.Add(checkBoxFlag1);
            groupBoxFlags.Location = new Point(8, 288);
            groupBoxFlags.Margin = new Padding(2);
            groupBoxFlags.Name = "groupBoxFlags";
            groupBoxFlags.Padding = new Padding(2);
            groupBoxFlags.Size = new Size(782, 43);
            groupBoxFlags.TabIndex = 3;
            groupBoxFlags.TabStop = false;
            groupBoxFlags.Text = "";
            // 
            // checkBoxFlag2
            // 
            checkBoxFlag2.AutoSize = true;
            checkBoxFlag2.Location = new Point(239, 18);
            checkBoxFlag2.Name = "checkBoxFlag2";
            checkBoxFlag2.Size = new Size(109, 17);
            checkBoxFlag2.TabIndex = 1;
            checkBoxFlag2.Text = "";
            checkBoxFlag2.UseVisualStyleBackColor = true;
            // 
            // checkBoxFlag1
            // 
            checkBoxFlag1.AutoSize = true;
            checkBoxFlag1.Location = new Point(75, 18);
            checkBoxFlag1.Name = "checkBoxFlag1";
            checkBoxFlag1.Size = new Size(104, 17);
            checkBoxFlag1.TabIndex = 0;
            checkBoxFlag1.Text = "";
            checkBoxFlag1.UseVisualStyleBackColor = true;
            // 
            // groupBoxSource
            // 
            groupBoxSource.Controls.Add(buttonBrowse);
            groupBoxSource.Controls.Add(comboBoxSource);
            groupBoxSource.Controls.Add(labelSource);
            groupBoxSource.Location = new Point(525, 184);
            groupBoxSource.Name = "groupBoxSource";
            groupBoxSource.Size = new Size(265, 99);
            groupBoxSource.TabIndex = 2;
            groupBoxSource.TabStop = false;
            groupBoxSource.Text = "";
            // 
            // buttonBrowse
            // 
            buttonBrowse.Enabled = false;
            buttonBrowse.Location = new Point(216, 37);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(39, 21);
            buttonBrowse.TabIndex = 29;
            buttonBrowse.Tag = "";
            buttonBrowse.Text = "";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
            // 
            // comboBoxSource
            // 
            comboBoxSource.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSource.FormattingEnabled = true;
            comboBoxSource.Items.AddRange(new object[] { "", "", "" });
            comboBoxSource.Location = new Point(76, 37);
            comboBoxSource.Margin = new Padding(2);
            comboBoxSource.Name = "comboBoxSource";
            comboBoxSource.Size = new Size(135, 21);
            comboBoxSource.TabIndex = 28;
            comboBoxSource.SelectedIndexChanged += new System.EventHandler(comboBoxSource_SelectedIndexChanged);
            // 
            // labelSource
            // 
            labelSource.Location = new Point(6, 37);
            labelSource.Name = "labelSource";
            labelSource.Size = new Size(65, 20);
            labelSource.TabIndex = 27;
            labelSource.Text = "";
            labelSource.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBoxSettings
            // 
            groupBoxSettings.Controls.Add(textBoxSetting3);
            groupBoxSettings.Controls.Add(labelSetting3);
            groupBoxSettings.Controls.Add(checkBoxOption4);
            groupBoxSettings.Controls.Add(textBoxSetting2);
            groupBoxSettings.Controls.Add(checkBoxOption3);
            groupBoxSettings.Controls.Add(textBoxSetting1);
            groupBoxSettings.Controls.Add(textBoxSetting5);
            groupBoxSettings.Controls.Add(textBoxSetting4);
            groupBoxSettings.Controls.Add(labelSetting2);
            groupBoxSettings.Controls.Add(checkBoxOption2);
            groupBoxSettings.Controls.Add(labelSetting5);
            groupBoxSettings.Controls.Add(labelSetting1);
            groupBoxSettings.Controls.Add(labelSetting4);
            groupBoxSettings.Controls.Add(checkBoxOption1);
            groupBoxSettings.Dock = DockStyle.Top;
            groupBoxSettings.Location = new Point(8, 8);
            groupBoxSettings.Name = "groupBoxSettings";
            groupBoxSettings.Size = new Size(782, 169);
            groupBoxSettings.TabIndex = 0;
            groupBoxSettings.TabStop = false;
            groupBoxSettings.Text = "";
            // 
            // textBoxSetting3
            // 
            textBoxSetting3.Location = new Point(727, 94);
            textBoxSetting3.Name = "textBoxSetting3";
            textBoxSetting3.Size = new Size(49, 20);
            textBoxSetting3.TabIndex = 17;
            textBoxSetting3.Text = "";
            toolTip.SetToolTip(textBoxSetting3, "");
            // 
            // labelSetting3
            // 
            labelSetting3.Location = new Point(393, 94);
            labelSetting3.Name = "labelSetting3";
            labelSetting3.Size = new Size(330, 20);
            labelSetting3.TabIndex = 16;
            labelSetting3.Text = "";
            labelSetting3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxOption4
            // 
            checkBoxOption4.BackColor = Color.White;
            checkBoxOption4.CheckAlign = ContentAlignment.MiddleRight;
            checkBoxOption4.Location = new Point(428, 19);
            checkBoxOption4.Name = "checkBoxOption4";
            checkBoxOption4.Size = new Size(348, 17);
            checkBoxOption4.TabIndex = 4;
            checkBoxOption4.Text = "";
            checkBoxOption4.TextAlign = ContentAlignment.MiddleRight;
            checkBoxOption4.UseVisualStyleBackColor = false;
            checkBoxOption4.Visible = false;
            // 
            // textBoxSetting2
            // 
            textBoxSetting2.Location = new Point(727, 66);
            textBoxSetting2.Name = "textBoxSetting2";
            textBoxSetting2.Size = new Size(49, 20);
            textBoxSetting2.TabIndex = 11;
            textBoxSetting2.Text = "";
            toolTip.SetToolTip(textBoxSetting2, "");
            textBoxSetting2.KeyDown += new KeyEventHandler(textBoxSetting2_KeyDown);
            textBoxSetting2.Leave += new System.EventHandler(textBoxSetting2_Leave);
            // 
            // checkBoxOption3
            // 
            checkBoxOption3.AutoSize = true;
            checkBoxOption3.Location = new Point(7, 61);
            checkBoxOption3.Name = "checkBoxOption3";
            checkBoxOption3.Size = new Size(288, 17);
            checkBoxOption3.TabIndex = 3;
            checkBoxOption3.Text = "";
            checkBoxOption3.UseVisualStyleBackColor = true;
            // 
            // textBoxSetting1
            // 
            textBoxSetting1.Location = new Point(727, 42);
            textBoxSetting1.Name = "textBoxSetting1";
            textBoxSetting1.Size = new Size(49, 20);
            textBoxSetting1.TabIndex = 9;
            textBoxSetting1.Text = "";
            toolTip.SetToolTip(textBoxSetting1, "");
            // 
            // textBoxSetting5
            // 
            textBoxSetting5.Location = new Point(727, 143);
            textBoxSetting5.Name = "textBoxSetting5";
            textBoxSetting5.Size = new Size(49, 20);
            textBoxSetting5.TabIndex = 15;
            textBoxSetting5.Text = "";
            toolTip.SetToolTip(textBoxSetting5, "");
            // 
            // textBoxSetting4
            // 
            textBoxSetting4.Location = new Point(727, 118);
            textBoxSetting4.Name = "textBoxSetting4";
            textBoxSetting4.Size = new Size(49, 20);
            textBoxSetting4.TabIndex = 13;
            textBoxSetting4.Text = "";
            toolTip.SetToolTip(textBoxSetting4, "");
            // 
            // labelSetting2
            // 
            labelSetting2.Location = new Point(396, 66);
            labelSetting2.Name = "labelSetting2";
            labelSetting2.Size = new Size(327, 20);
            labelSetting2.TabIndex = 10;
            labelSetting2.Text = "";
            labelSetting2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxOption2
            // 
            checkBoxOption2.AutoSize = true;
            checkBoxOption2.Location = new Point(7, 39);
            checkBoxOption2.Name = "checkBoxOption2";
            checkBoxOption2.Size = new Size(331, 17);
            checkBoxOption2.TabIndex = 2;
            checkBoxOption2.Text = "";
            checkBoxOption2.UseVisualStyleBackColor = true;
            // 
            // labelSetting5
            // 
            labelSetting5.Location = new Point(393, 143);
            labelSetting5.Name = "labelSetting5";
            labelSetting5.Size = new Size(330, 20);
            labelSetting5.TabIndex = 14;
            labelSetting5.Text = "";
            labelSetting5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelSetting1
            // 
            labelSetting1.Location = new Point(403, 42);
            labelSetting1.Name = "labelSetting1";
            labelSetting1.Size = new Size(320, 20);
            labelSetting1.TabIndex = 8;
            labelSetting1.Text = "";
            labelSetting1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelSetting4
            // 
            labelSetting4.Location = new Point(393, 118);
            labelSetting4.Name = "labelSetting4";
            labelSetting4.Size = new Size(330, 20);
            labelSetting4.TabIndex = 12;
            labelSetting4.Text = "";
            labelSetting4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxOption1
            // 
            checkBoxOption1.AutoSize = true;
            checkBoxOption1.Location = new Point(7, 19);
            checkBoxOption1.Name = "checkBoxOption1";
            checkBoxOption1.Size = new Size(322, 17);
            checkBoxOption1.TabIndex = 1;
            checkBoxOption1.Text = "";
            checkBoxOption1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(groupBoxTable);
            tabPage2.Controls.Add(groupBoxTableButtons);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(8);
            tabPage2.Size = new Size(798, 406);
            tabPage2.TabIndex = 2;
            tabPage2.Text = "";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxTable
            // 
            groupBoxTable.Controls.Add(dataGridViewTable);
            groupBoxTable.Dock = DockStyle.Fill;
            groupBoxTable.Location = new Point(151, 8);
            groupBoxTable.Margin = new Padding(0);
            groupBoxTable.Name = "groupBoxTable";
            groupBoxTable.Size = new Size(639, 390);
            groupBoxTable.TabIndex = 30;
            groupBoxTable.TabStop = false;
            groupBoxTable.Text = "";
            // 
            // dataGridViewTable
            // 
            dataGridViewTable.AllowUserToAddRows = false;
            dataGridViewTable.AllowUserToDeleteRows = false;
            dataGridViewTable.AllowUserToResizeRows = false;
            dataGridViewTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTable.Columns.AddRange(new DataGridViewColumn[] { columnTable1, columnTable2, columnTable3, columnTable4, columnTable5 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewTable.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewTable.Dock = DockStyle.Fill;
            dataGridViewTable.Location = new Point(3, 16);
            dataGridViewTable.Name = "dataGridViewTable";
            dataGridViewTable.RowHeadersVisible = false;
            dataGridViewTable.RowHeadersWidth = 51;
            dataGridViewTable.Size = new Size(633, 371);
            dataGridViewTable.TabIndex = 0;
            toolTip.SetToolTip(dataGridViewTable, "");
            dataGridViewTable.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewTable_CellValueChanged);
            dataGridViewTable.KeyDown += new KeyEventHandler(dataGridViewTable_KeyDown);
            // 
            // columnTable1
            // 
            columnTable1.HeaderText = "";
            columnTable1.MinimumWidth = 6;
            columnTable1.Name = "columnTable1";
            columnTable1.Width = 57;
            // 
            // columnTable2
            // 
            columnTable2.HeaderText = "";
            columnTable2.MinimumWidth = 6;
            columnTable2.Name = "columnTable2";
            columnTable2.Width = 69;
            // 
            // columnTable3
            // 
            columnTable3.HeaderText = "";
            columnTable3.MinimumWidth = 6;
            columnTable3.Name = "columnTable3";
            columnTable3.Width = 166;
            // 
            // columnTable4
            // 
            columnTable4.HeaderText = "";
            columnTable4.MinimumWidth = 6;
            columnTable4.Name = "columnTable4";
            columnTable4.Width = 184;
            // 
            // columnTable5
            // 
            columnTable5.HeaderText = "";
            columnTable5.MinimumWidth = 6;
            columnTable5.Name = "columnTable5";
            columnTable5.Width = 128;
            // 
            // groupBoxTableButtons
            // 
            groupBoxTableButtons.Controls.Add(buttonTable2);
            groupBoxTableButtons.Controls.Add(buttonTable1);
            groupBoxTableButtons.Dock = DockStyle.Left;
            groupBoxTableButtons.Location = new Point(8, 8);
            groupBoxTableButtons.Name = "groupBoxTableButtons";
            groupBoxTableButtons.Size = new Size(143, 390);
            groupBoxTableButtons.TabIndex = 29;
            groupBoxTableButtons.TabStop = false;
            groupBoxTableButtons.Text = "";
            // 
            // buttonTable2
            // 
            buttonTable2.Location = new Point(17, 62);
            buttonTable2.Name = "buttonTable2";
            buttonTable2.Size = new Size(101, 23);
            buttonTable2.TabIndex = 1;
            buttonTable2.Text = "";
            buttonTable2.UseVisualStyleBackColor = true;
            buttonTable2.Click += new System.EventHandler(buttonTable2_Click);
            // 
            // buttonTable1
            // 
            buttonTable1.Location = new Point(17, 24);
            buttonTable1.Name = "buttonTable1";
            buttonTable1.Size = new Size(102, 23);
            buttonTable1.TabIndex = 0;
            buttonTable1.Text = "";
            buttonTable1.UseVisualStyleBackColor = true;
            buttonTable1.Click += new System.EventHandler(buttonTable1_Click);
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(groupBoxOutput);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(8);
            tabPage3.Size = new Size(798, 406);
            tabPage3.TabIndex = 1;
            tabPage3.Text = "";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutput
            // 
            groupBoxOutput.Controls.Add(groupBoxOutputSelection);
            groupBoxOutput.Controls.Add(groupBoxOutputOptions);
            groupBoxOutput.Controls.Add(groupBoxOutputGrid);
            groupBoxOutput.Controls.Add(textBoxOutputInterval);
            groupBoxOutput.Controls.Add(labelOutputInterval);
            groupBoxOutput.Controls.Add(textBoxOutputValue);
            groupBoxOutput.Controls.Add(labelOutputValue);
            groupBoxOutput.Dock = DockStyle.Fill;
            groupBoxOutput.Location = new Point(8, 8);
            groupBoxOutput.Name = "groupBoxOutput";
            groupBoxOutput.Size = new Size(782, 390);
            groupBoxOutput.TabIndex = 1;
            groupBoxOutput.TabStop = false;
            groupBoxOutput.Text = "";
            // 
            // groupBoxOutputSelection
            // 
            groupBoxOutputSelection.Controls.Add(comboBoxOutput);
            groupBoxOutputSelection.Controls.Add(textBoxOutput2);
            groupBoxOutputSelection.Controls.Add(labelOutput2);
            groupBoxOutputSelection.Controls.Add(textBoxOutput1);
            groupBoxOutputSelection.Controls.Add(labelOutput1);
            groupBoxOutputSelection.Location = new Point(9, 112);
            groupBoxOutputSelection.Name = "groupBoxOutputSelection";
            groupBoxOutputSelection.Size = new Size(289, 106);
            groupBoxOutputSelection.TabIndex = 6;
            groupBoxOutputSelection.TabStop = false;
            groupBoxOutputSelection.Text = "";
            // 
            // comboBoxOutput
            // 
            comboBoxOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOutput.FormattingEnabled = true;
            comboBoxOutput.Items.AddRange(new object[] { "", "", "" });
            comboBoxOutput.Location = new Point(100, 19);
            comboBoxOutput.Name = "comboBoxOutput";
            comboBoxOutput.Size = new Size(183, 21);
            comboBoxOutput.TabIndex = 0;
            comboBoxOutput.SelectedIndexChanged += new System.EventHandler(comboBoxOutput_SelectedIndexChanged);
            // 
            // textBoxOutput2
            // 
            textBoxOutput2.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxOutput2.Location = new Point(227, 73);
            textBoxOutput2.Name = "textBoxOutput2";
            textBoxOutput2.ReadOnly = true;
            textBoxOutput2.Size = new Size(55, 20);
            textBoxOutput2.TabIndex = 4;
            textBoxOutput2.Text = "";
            // 
            // labelOutput2
            // 
            labelOutput2.Location = new Point(80, 73);
            labelOutput2.Name = "labelOutput2";
            labelOutput2.Size = new Size(141, 20);
            labelOutput2.TabIndex = 3;
            labelOutput2.Text = "";
            labelOutput2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxOutput1
            // 
            textBoxOutput1.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxOutput1.Location = new Point(227, 47);
            textBoxOutput1.Name = "textBoxOutput1";
            textBoxOutput1.ReadOnly = true;
            textBoxOutput1.Size = new Size(55, 20);
            textBoxOutput1.TabIndex = 2;
            textBoxOutput1.Text = "";
            // 
            // labelOutput1
            // 
            labelOutput1.Location = new Point(71, 47);
            labelOutput1.Name = "labelOutput1";
            labelOutput1.Size = new Size(150, 20);
            labelOutput1.TabIndex = 1;
            labelOutput1.Text = "";
            labelOutput1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBoxOutputOptions
            // 
            groupBoxOutputOptions.Controls.Add(textBoxOutputOption);
            groupBoxOutputOptions.Controls.Add(labelOutputOption);
            groupBoxOutputOptions.Controls.Add(checkBoxOutputOption2);
            groupBoxOutputOptions.Controls.Add(checkBoxOutputOption1);
            groupBoxOutputOptions.Location = new Point(9, 262);
            groupBoxOutputOptions.Name = "groupBoxOutputOptions";
            groupBoxOutputOptions.Size = new Size(289, 99);
            groupBoxOutputOptions.TabIndex = 18;
            groupBoxOutputOptions.TabStop = false;
            groupBoxOutputOptions.Text = "";
            // 
            // textBoxOutputOption
            // 
            textBoxOutputOption.Location = new Point(227, 42);
            textBoxOutputOption.Name = "textBoxOutputOption";
            textBoxOutputOption.Size = new Size(55, 20);
            textBoxOutputOption.TabIndex = 2;
            textBoxOutputOption.Text = "";
            toolTip.SetToolTip(textBoxOutputOption, "");
            // 
            // labelOutputOption
            // 
            labelOutputOption.Location = new Point(6, 42);
            labelOutputOption.Name = "labelOutputOption";
            labelOutputOption.Size = new Size(219, 20);
            labelOutputOption.TabIndex = 1;
            labelOutputOption.Text = "";
            labelOutputOption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxOutputOption2
            // 
            checkBoxOutputOption2.CheckAlign = ContentAlignment.MiddleRight;
            checkBoxOutputOption2.Location = new Point(9, 68);
            checkBoxOutputOption2.Name = "checkBoxOutputOption2";
            checkBoxOutputOption2.Size = new Size(273, 17);
            checkBoxOutputOption2.TabIndex = 3;
            checkBoxOutputOption2.Text = "";
            checkBoxOutputOption2.TextAlign = ContentAlignment.MiddleRight;
            toolTip.SetToolTip(checkBoxOutputOption2, "");
            checkBoxOutputOption2.UseVisualStyleBackColor = true;
            // 
            // checkBoxOutputOption1
            // 
            checkBoxOutputOption1.CheckAlign = ContentAlignment.MiddleRight;
            checkBoxOutputOption1.Location = new Point(20, 19);
            checkBoxOutputOption1.Name = "checkBoxOutputOption1";
            checkBoxOutputOption1.Size = new Size(262, 17);
            checkBoxOutputOption1.TabIndex = 0;
            checkBoxOutputOption1.Text = "";
            checkBoxOutputOption1.TextAlign = ContentAlignment.MiddleRight;
            toolTip.SetToolTip(checkBoxOutputOption1, "");
            checkBoxOutputOption1.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutputGrid
            // 
            groupBoxOutputGrid.Controls.Add(dataGridViewOutput);
            groupBoxOutputGrid.Controls.Add(textBoxOutputCount);
            groupBoxOutputGrid.Controls.Add(labelOutputCount);
            groupBoxOutputGrid.Location = new Point(351, 45);
            groupBoxOutputGrid.Name = "groupBoxOutputGrid";
            groupBoxOutputGrid.Size = new Size(402, 316);
            groupBoxOutputGrid.TabIndex = 20;
            groupBoxOutputGrid.TabStop = false;
            groupBoxOutputGrid.Text = "";
            // 
            // dataGridViewOutput
            // 
            dataGridViewOutput.AllowUserToAddRows = false;
            dataGridViewOutput.AllowUserToDeleteRows = false;
            dataGridViewOutput.AllowUserToResizeRows = false;
            dataGridViewOutput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridViewOutput.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewOutput.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewOutput.Columns.AddRange(new DataGridViewColumn[] { columnOutput1, columnOutput2, columnOutput3 });
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dataGridViewOutput.DefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewOutput.Location = new Point(12, 47);
            dataGridViewOutput.Name = "dataGridViewOutput";
            dataGridViewOutput.RowHeadersVisible = false;
            dataGridViewOutput.RowHeadersWidth = 51;
            dataGridViewOutput.Size = new Size(410, 249);
            dataGridViewOutput.TabIndex = 3;
            dataGridViewOutput.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewOutput_CellValueChanged);
            dataGridViewOutput.KeyDown += new KeyEventHandler(dataGridViewOutput_KeyDown);
            // 
            // columnOutput1
            // 
            columnOutput1.HeaderText = "";
            columnOutput1.MinimumWidth = 6;
            columnOutput1.Name = "columnOutput1";
            columnOutput1.Visible = false;
            columnOutput1.Width = 60;
            // 
            // columnOutput2
            // 
            columnOutput2.HeaderText = "";
            columnOutput2.MinimumWidth = 6;
            columnOutput2.Name = "columnOutput2";
            columnOutput2.Width = 69;
            // 
            // columnOutput3
            // 
            columnOutput3.HeaderText = "";
            columnOutput3.MinimumWidth = 6;
            columnOutput3.Name = "columnOutput3";
            columnOutput3.Width = 166;
            // 
            // textBoxOutputCount
            // 
            textBoxOutputCount.Location = new Point(318, 19);
            textBoxOutputCount.Name = "textBoxOutputCount";
            textBoxOutputCount.Size = new Size(40, 20);
            textBoxOutputCount.TabIndex = 2;
            textBoxOutputCount.Text = "";
            toolTip.SetToolTip(textBoxOutputCount, "");
            textBoxOutputCount.TextChanged += new System.EventHandler(textBoxOutputCount_TextChanged);
            textBoxOutputCount.KeyDown += new KeyEventHandler(textBoxOutputCount_KeyDown);
            // 
            // labelOutputCount
            // 
            labelOutputCount.Location = new Point(12, 19);
            labelOutputCount.Name = "labelOutputCount";
            labelOutputCount.Size = new Size(300, 20);
            labelOutputCount.TabIndex = 1;
            labelOutputCount.Text = "";
            labelOutputCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxOutputInterval
            // 
            textBoxOutputInterval.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBoxOutputInterval.Location = new Point(669, 19);
            textBoxOutputInterval.Name = "textBoxOutputInterval";
            textBoxOutputInterval.Size = new Size(40, 20);
            textBoxOutputInterval.TabIndex = 2;
            textBoxOutputInterval.Text = "";
            toolTip.SetToolTip(textBoxOutputInterval, "");
            textBoxOutputInterval.TextChanged += new System.EventHandler(textBoxOutputInterval_TextChanged);
            // 
            // labelOutputInterval
            // 
            labelOutputInterval.Location = new Point(136, 19);
            labelOutputInterval.Name = "labelOutputInterval";
            labelOutputInterval.Size = new Size(527, 20);
            labelOutputInterval.TabIndex = 1;
            labelOutputInterval.Text = "";
            labelOutputInterval.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxOutputValue
            // 
            textBoxOutputValue.Location = new Point(249, 65);
            textBoxOutputValue.Name = "textBoxOutputValue";
            textBoxOutputValue.Size = new Size(49, 20);
            textBoxOutputValue.TabIndex = 4;
            textBoxOutputValue.Text = "";
            toolTip.SetToolTip(textBoxOutputValue, "");
            // 
            // labelOutputValue
            // 
            labelOutputValue.Location = new Point(6, 65);
            labelOutputValue.Name = "labelOutputValue";
            labelOutputValue.Size = new Size(244, 20);
            labelOutputValue.TabIndex = 3;
            labelOutputValue.Text = "";
            labelOutputValue.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(groupBoxData);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(8);
            tabPage4.Size = new Size(798, 406);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBoxData
            // 
            groupBoxData.Controls.Add(dataGridViewData);
            groupBoxData.Dock = DockStyle.Fill;
            groupBoxData.Location = new Point(8, 8);
            groupBoxData.Name = "groupBoxData";
            groupBoxData.Padding = new Padding(5);
            groupBoxData.Size = new Size(782, 390);
            groupBoxData.TabIndex = 2;
            groupBoxData.TabStop = false;
            groupBoxData.Text = "";
            // 
            // dataGridViewData
            // 
            dataGridViewData.AllowUserToAddRows = false;
            dataGridViewData.AllowUserToDeleteRows = false;
            dataGridViewData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            dataGridViewData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            dataGridViewData.DefaultCellStyle = dataGridViewCellStyle6;
            dataGridViewData.Dock = DockStyle.Fill;
            dataGridViewData.Location = new Point(5, 18);
            dataGridViewData.Name = "dataGridViewData";
            dataGridViewData.RowHeadersWidth = 51;
            dataGridViewData.Size = new Size(772, 367);
            dataGridViewData.TabIndex = 0;
            dataGridViewData.CellLeave += new DataGridViewCellEventHandler(dataGridViewData_CellLeave);
            dataGridViewData.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridViewData_CellPainting);
            dataGridViewData.KeyDown += new KeyEventHandler(dataGridViewData_KeyDown);
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(panelCheck);
            tabPage5.Controls.Add(panelCheckHeader);
            tabPage5.Location = new Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(798, 406);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // panelCheck
            // 
            panelCheck.Controls.Add(groupBoxCheck);
            panelCheck.Dock = DockStyle.Fill;
            panelCheck.Location = new Point(0, 30);
            panelCheck.Name = "panelCheck";
            panelCheck.Size = new Size(798, 376);
            panelCheck.TabIndex = 15;
            // 
            // groupBoxCheck
            // 
            groupBoxCheck.Controls.Add(splitContainerCheck);
            groupBoxCheck.Controls.Add(panelCheckBottom);
            groupBoxCheck.Controls.Add(panelCheckTop);
            groupBoxCheck.Dock = DockStyle.Fill;
            groupBoxCheck.Location = new Point(0, 0);
            groupBoxCheck.Name = "groupBoxCheck";
            groupBoxCheck.Size = new Size(798, 376);
            groupBoxCheck.TabIndex = 14;
            groupBoxCheck.TabStop = false;
            groupBoxCheck.Text = "";
            // 
            // splitContainerCheck
            // 
            splitContainerCheck.Dock = DockStyle.Fill;
            splitContainerCheck.Location = new Point(3, 52);
            splitContainerCheck.Name = "splitContainerCheck";
            splitContainerCheck.Orientation = Orientation.Horizontal;
            // 
            // splitContainerCheck.Panel1
            // 
            splitContainerCheck.Panel1.Controls.Add(groupBoxCheckSummary);
            // 
            // splitContainerCheck.Panel2
            // 
            splitContainerCheck.Panel2.Controls.Add(groupBoxCheckCells);
            splitContainerCheck.Size = new Size(792, 289);
            splitContainerCheck.SplitterDistance = 129;
            splitContainerCheck.TabIndex = 20;
            // 
            // groupBoxCheckSummary
            // 
            groupBoxCheckSummary.Controls.Add(dataGridViewCheckSummary);
            groupBoxCheckSummary.Dock = DockStyle.Fill;
            groupBoxCheckSummary.Location = new Point(0, 0);
            groupBoxCheckSummary.Name = "groupBoxCheckSummary";
            groupBoxCheckSummary.Padding = new Padding(5);
            groupBoxCheckSummary.Size = new Size(792, 129);
            groupBoxCheckSummary.TabIndex = 48;
            groupBoxCheckSummary.TabStop = false;
            groupBoxCheckSummary.Text = "";
            // 
            // dataGridViewCheckSummary
            // 
            dataGridViewCheckSummary.AllowUserToAddRows = false;
            dataGridViewCheckSummary.AllowUserToDeleteRows = false;
            dataGridViewCheckSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            dataGridViewCheckSummary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dataGridViewCheckSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            dataGridViewCheckSummary.DefaultCellStyle = dataGridViewCellStyle8;
            dataGridViewCheckSummary.Dock = DockStyle.Fill;
            dataGridViewCheckSummary.EnableHeadersVisualStyles = false;
            dataGridViewCheckSummary.Location = new Point(5, 18);
            dataGridViewCheckSummary.Name = "dataGridViewCheckSummary";
            dataGridViewCheckSummary.RowHeadersVisible = false;
            dataGridViewCheckSummary.RowHeadersWidth = 51;
            dataGridViewCheckSummary.Size = new Size(782, 106);
            dataGridViewCheckSummary.TabIndex = 1;
            dataGridViewCheckSummary.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridViewCheckSummary_CellFormatting);
            dataGridViewCheckSummary.KeyDown += new KeyEventHandler(dataGridViewCheckSummary_KeyDown);
            // 
            // groupBoxCheckCells
            // 
            groupBoxCheckCells.Controls.Add(dataGridViewCheckCells);
            groupBoxCheckCells.Dock = DockStyle.Fill;
            groupBoxCheckCells.Location = new Point(0, 0);
            groupBoxCheckCells.Name = "groupBoxCheckCells";
            groupBoxCheckCells.Padding = new Padding(5);
            groupBoxCheckCells.Size = new Size(792, 156);
            groupBoxCheckCells.TabIndex = 50;
            groupBoxCheckCells.TabStop = false;
            groupBoxCheckCells.Text = "";
            // 
            // dataGridViewCheckCells
            // 
            dataGridViewCheckCells.AllowUserToAddRows = false;
            dataGridViewCheckCells.AllowUserToDeleteRows = false;
            dataGridViewCheckCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            dataGridViewCheckCells.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dataGridViewCheckCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = SystemColors.Window;
            dataGridViewCellStyle10.Font = new Font("", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
            dataGridViewCheckCells.DefaultCellStyle = dataGridViewCellStyle10;
            dataGridViewCheckCells.Dock = DockStyle.Fill;
            dataGridViewCheckCells.Location = new Point(5, 18);
            dataGridViewCheckCells.Name = "dataGridViewCheckCells";
            dataGridViewCheckCells.RowHeadersVisible = false;
            dataGridViewCheckCells.RowHeadersWidth = 51;
            dataGridViewCheckCells.Size = new Size(782, 133);
            dataGridViewCheckCells.TabIndex = 2;
            toolTip.SetToolTip(dataGridViewCheckCells, "");
            dataGridViewCheckCells.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewCheckCells_CellValueChanged);
            dataGridViewCheckCells.KeyDown += new KeyEventHandler(dataGridViewCheckCells_KeyDown);
            // 
            // panelCheckBottom
            // 
            panelCheckBottom.Controls.Add(textBoxCheckMax);
            panelCheckBottom.Controls.Add(buttonCheckApply);
            panelCheckBottom.Controls.Add(labelCheckMin);
            panelCheckBottom.Controls.Add(labelCheckMax);
            panelCheckBottom.Controls.Add(textBoxCheckMin);
            panelCheckBottom.Dock = DockStyle.Bottom;
            panelCheckBottom.Location = new Point(3, 341);
            panelCheckBottom.Name = "panelCheckBottom";
            panelCheckBottom.Size = new Size(792, 32);
            panelCheckBottom.TabIndex = 30;
            // 
            // textBoxCheckMax
            // 
            textBoxCheckMax.Location = new Point(378, 5);
            textBoxCheckMax.Name = "textBoxCheckMax";
            textBoxCheckMax.Size = new Size(87, 20);
            textBoxCheckMax.TabIndex = 4;
            textBoxCheckMax.Text = "";
            // 
            // buttonCheckApply
            // 
            buttonCheckApply.Location = new Point(510, 4);
            buttonCheckApply.Name = "buttonCheckApply";
            buttonCheckApply.Size = new Size(75, 22);
            buttonCheckApply.TabIndex = 46;
            buttonCheckApply.Text = "";
            toolTip.SetToolTip(buttonCheckApply, "");
            buttonCheckApply.UseVisualStyleBackColor = true;
            buttonCheckApply.Click += new System.EventHandler(buttonCheckApply_Click);
            // 
            // labelCheckMin
            // 
            labelCheckMin.Location = new Point(8, 5);
            labelCheckMin.Name = "labelCheckMin";
            labelCheckMin.Size = new Size(126, 20);
            labelCheckMin.TabIndex = 1;
            labelCheckMin.Text = "";
            labelCheckMin.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCheckMax
            // 
            labelCheckMax.Location = new Point(236, 5);
            labelCheckMax.Name = "labelCheckMax";
            labelCheckMax.Size = new Size(136, 20);
            labelCheckMax.TabIndex = 3;
            labelCheckMax.Text = "";
            labelCheckMax.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxCheckMin
            // 
            textBoxCheckMin.Location = new Point(136, 5);
            textBoxCheckMin.Name = "textBoxCheckMin";
            textBoxCheckMin.Size = new Size(87, 20);
            textBoxCheckMin.TabIndex = 2;
            textBoxCheckMin.Text = "";
            // 
            // panelCheckTop
            // 
            panelCheckTop.Controls.Add(textBoxCheckIndex);
            panelCheckTop.Controls.Add(labelCheckLayer);
            panelCheckTop.Controls.Add(numericUpDownCheckLayer);
            panelCheckTop.Controls.Add(comboBoxCheckType);
            panelCheckTop.Controls.Add(textBoxCheckValue2);
            panelCheckTop.Controls.Add(textBoxCheckValue1);
            panelCheckTop.Controls.Add(labelCheckValue2);
            panelCheckTop.Controls.Add(labelCheckValue1);
            panelCheckTop.Dock = DockStyle.Top;
            panelCheckTop.Location = new Point(3, 16);
            panelCheckTop.Name = "panelCheckTop";
            panelCheckTop.Size = new Size(792, 36);
            panelCheckTop.TabIndex = 13;
            // 
            // textBoxCheckIndex
            // 
            textBoxCheckIndex.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxCheckIndex.Location = new Point(287, 8);
            textBoxCheckIndex.Name = "textBoxCheckIndex";
            textBoxCheckIndex.ReadOnly = true;
            textBoxCheckIndex.Size = new Size(28, 20);
            textBoxCheckIndex.TabIndex = 7;
            // 
            // labelCheckLayer
            // 
            labelCheckLayer.Location = new Point(240, 7);
            labelCheckLayer.Name = "labelCheckLayer";
            labelCheckLayer.Size = new Size(31, 20);
            labelCheckLayer.TabIndex = 6;
            labelCheckLayer.Text = "";
            labelCheckLayer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numericUpDownCheckLayer
            // 
            numericUpDownCheckLayer.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            numericUpDownCheckLayer.Location = new Point(199, 7);
            numericUpDownCheckLayer.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numericUpDownCheckLayer.Name = "numericUpDownCheckLayer";
            numericUpDownCheckLayer.ReadOnly = true;
            numericUpDownCheckLayer.Size = new Size(35, 20);
            numericUpDownCheckLayer.TabIndex = 5;
            numericUpDownCheckLayer.ValueChanged += new System.EventHandler(numericUpDownCheckLayer_ValueChanged);
            // 
            // comboBoxCheckType
            // 
            comboBoxCheckType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCheckType.FormattingEnabled = true;
            comboBoxCheckType.Items.AddRange(new object[] { "", "", "", "" });
            comboBoxCheckType.Location = new Point(5, 7);
            comboBoxCheckType.Name = "comboBoxCheckType";
            comboBoxCheckType.Size = new Size(188, 21);
            comboBoxCheckType.TabIndex = 4;
            comboBoxCheckType.SelectedIndexChanged += new System.EventHandler(comboBoxCheckType_SelectedIndexChanged);
            comboBoxCheckType.KeyDown += new KeyEventHandler(comboBoxCheckType_KeyDown);
            // 
            // textBoxCheckValue2
            // 
            textBoxCheckValue2.Location = new Point(699, 8);
            textBoxCheckValue2.Name = "textBoxCheckValue2";
            textBoxCheckValue2.Size = new Size(54, 20);
            textBoxCheckValue2.TabIndex = 11;
            textBoxCheckValue2.Text = "";
            toolTip.SetToolTip(textBoxCheckValue2, "");
            // 
            // textBoxCheckValue1
            // 
            textBoxCheckValue1.Location = new Point(465, 8);
            textBoxCheckValue1.Name = "textBoxCheckValue1";
            textBoxCheckValue1.Size = new Size(55, 20);
            textBoxCheckValue1.TabIndex = 9;
            textBoxCheckValue1.Text = "";
            toolTip.SetToolTip(textBoxCheckValue1, "");
            // 
            // labelCheckValue2
            // 
            labelCheckValue2.Location = new Point(543, 8);
            labelCheckValue2.Name = "labelCheckValue2";
            labelCheckValue2.Size = new Size(155, 20);
            labelCheckValue2.TabIndex = 10;
            labelCheckValue2.Text = "";
            labelCheckValue2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCheckValue1
            // 
            labelCheckValue1.Location = new Point(322, 8);
            labelCheckValue1.Name = "labelCheckValue1";
            labelCheckValue1.Size = new Size(143, 20);
            labelCheckValue1.TabIndex = 8;
            labelCheckValue1.Text = "";
            labelCheckValue1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelCheckHeader
            // 
            panelCheckHeader.Controls.Add(textBoxCheckHeader);
            panelCheckHeader.Controls.Add(labelCheckHeader);
            panelCheckHeader.Dock = DockStyle.Top;
            panelCheckHeader.Location = new Point(0, 0);
            panelCheckHeader.Name = "panelCheckHeader";
            panelCheckHeader.Size = new Size(798, 30);
            panelCheckHeader.TabIndex = 13;
            // 
            // textBoxCheckHeader
            // 
            textBoxCheckHeader.Location = new Point(202, 7);
            textBoxCheckHeader.Name = "textBoxCheckHeader";
            textBoxCheckHeader.Size = new Size(48, 20);
            textBoxCheckHeader.TabIndex = 13;
            textBoxCheckHeader.Text = "";
            textBoxCheckHeader.KeyDown += new KeyEventHandler(textBoxCheckHeader_KeyDown);
            textBoxCheckHeader.Leave += new System.EventHandler(textBoxCheckHeader_Leave);
            // 
            // labelCheckHeader
            // 
            labelCheckHeader.Location = new Point(8, 7);
            labelCheckHeader.Name = "labelCheckHeader";
            labelCheckHeader.Size = new Size(188, 20);
            labelCheckHeader.TabIndex = 12;
            labelCheckHeader.Text = "";
            labelCheckHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(checkBoxMethod);
            tabPage6.Controls.Add(textBoxMethod);
            tabPage6.Controls.Add(groupBoxMethod);
            tabPage6.Controls.Add(labelMethod);
            tabPage6.Location = new Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(798, 406);
            tabPage6.TabIndex = 5;
            tabPage6.Text = "";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // checkBoxMethod
            // 
            checkBoxMethod.AutoSize = true;
            checkBoxMethod.Location = new Point(8, 11);
            checkBoxMethod.Name = "checkBoxMethod";
            checkBoxMethod.Size = new Size(234, 17);
            checkBoxMethod.TabIndex = 0;
            checkBoxMethod.Text = "";
            checkBoxMethod.UseVisualStyleBackColor = true;
            checkBoxMethod.CheckedChanged += new System.EventHandler(checkBoxMethod_CheckedChanged);
            // 
            // textBoxMethod
            // 
            textBoxMethod.Location = new Point(478, 9);
            textBoxMethod.Name = "textBoxMethod";
            textBoxMethod.Size = new Size(49, 20);
            textBoxMethod.TabIndex = 2;
            textBoxMethod.Text = "";
            toolTip.SetToolTip(textBoxMethod, "");
            // 
            // groupBoxMethod
            // 
            groupBoxMethod.Controls.Add(buttonMethod2);
            groupBoxMethod.Controls.Add(buttonMethod1);
            groupBoxMethod.Controls.Add(groupBoxMethodMode);
            groupBoxMethod.Controls.Add(textBoxMethodFile);
            groupBoxMethod.Controls.Add(labelMethodFile);
            groupBoxMethod.Controls.Add(labelMethodNote);
            groupBoxMethod.Controls.Add(radioButtonMethod2);
            groupBoxMethod.Controls.Add(radioButtonMethod1);
            groupBoxMethod.Location = new Point(8, 36);
            groupBoxMethod.Name = "groupBoxMethod";
            groupBoxMethod.Size = new Size(759, 318);
            groupBoxMethod.TabIndex = 3;
            groupBoxMethod.TabStop = false;
            groupBoxMethod.Text = "";
            // 
            // buttonMethod2
            // 
            buttonMethod2.Location = new Point(586, 161);
            buttonMethod2.Name = "buttonMethod2";
            buttonMethod2.Size = new Size(75, 23);
            buttonMethod2.TabIndex = 9;
            buttonMethod2.Text = "";
            buttonMethod2.UseVisualStyleBackColor = true;
            buttonMethod2.Click += new System.EventHandler(buttonMethod2_Click);
            // 
            // buttonMethod1
            // 
            buttonMethod1.Location = new Point(586, 130);
            buttonMethod1.Name = "buttonMethod1";
            buttonMethod1.Size = new Size(75, 23);
            buttonMethod1.TabIndex = 8;
            buttonMethod1.Text = "";
            buttonMethod1.UseVisualStyleBackColor = true;
            buttonMethod1.Click += new System.EventHandler(buttonMethod1_Click);
            // 
            // groupBoxMethodMode
            // 
            groupBoxMethodMode.Controls.Add(radioButtonMethodMode2);
            groupBoxMethodMode.Controls.Add(radioButtonMethodMode1);
            groupBoxMethodMode.Location = new Point(16, 145);
            groupBoxMethodMode.Name = "groupBoxMethodMode";
            groupBoxMethodMode.Size = new Size(343, 47);
            groupBoxMethodMode.TabIndex = 5;
            groupBoxMethodMode.TabStop = false;
            groupBoxMethodMode.Text = "";
            // 
            // radioButtonMethodMode2
            // 
            radioButtonMethodMode2.AutoSize = true;
            radioButtonMethodMode2.Location = new Point(151, 19);
            radioButtonMethodMode2.Name = "radioButtonMethodMode2";
            radioButtonMethodMode2.Size = new Size(125, 17);
            radioButtonMethodMode2.TabIndex = 7;
            radioButtonMethodMode2.Text = "";
            radioButtonMethodMode2.UseVisualStyleBackColor = true;
            // 
            // radioButtonMethodMode1
            // 
            radioButtonMethodMode1.AutoSize = true;
            radioButtonMethodMode1.Checked = true;
            radioButtonMethodMode1.Location = new Point(22, 19);
            radioButtonMethodMode1.Name = "radioButtonMethodMode1";
            radioButtonMethodMode1.Size = new Size(89, 17);
            radioButtonMethodMode1.TabIndex = 6;
            radioButtonMethodMode1.TabStop = true;
            radioButtonMethodMode1.Text = "";
            radioButtonMethodMode1.UseVisualStyleBackColor = true;
            // 
            // textBoxMethodFile
            // 
            textBoxMethodFile.Location = new Point(56, 104);
            textBoxMethodFile.Name = "textBoxMethodFile";
            textBoxMethodFile.Size = new Size(605, 20);
            textBoxMethodFile.TabIndex = 4;
            toolTip.SetToolTip(textBoxMethodFile, "");
            // 
            // labelMethodFile
            // 
            labelMethodFile.AutoSize = true;
            labelMethodFile.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMethodFile.Location = new Point(13, 79);
            labelMethodFile.Name = "labelMethodFile";
            labelMethodFile.Size = new Size(510, 14);
            labelMethodFile.TabIndex = 3;
            labelMethodFile.Text = "";
            // 
            // labelMethodNote
            // 
            labelMethodNote.AutoSize = true;
            labelMethodNote.Font = new Font("", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMethodNote.Location = new Point(46, 62);
            labelMethodNote.Name = "labelMethodNote";
            labelMethodNote.Size = new Size(341, 14);
            labelMethodNote.TabIndex = 2;
            labelMethodNote.Text = "";
            // 
            // radioButtonMethod2
            // 
            radioButtonMethod2.AutoSize = true;
            radioButtonMethod2.Location = new Point(16, 41);
            radioButtonMethod2.Name = "radioButtonMethod2";
            radioButtonMethod2.Size = new Size(294, 17);
            radioButtonMethod2.TabIndex = 1;
            radioButtonMethod2.Text = "";
            radioButtonMethod2.UseVisualStyleBackColor = true;
            radioButtonMethod2.CheckedChanged += new System.EventHandler(radioButtonMethod_CheckedChanged);
            // 
            // radioButtonMethod1
            // 
            radioButtonMethod1.AutoSize = true;
            radioButtonMethod1.Checked = true;
            radioButtonMethod1.Location = new Point(16, 19);
            radioButtonMethod1.Name = "radioButtonMethod1";
            radioButtonMethod1.Size = new Size(387, 17);
            radioButtonMethod1.TabIndex = 0;
            radioButtonMethod1.TabStop = true;
            radioButtonMethod1.Text = "";
            radioButtonMethod1.UseVisualStyleBackColor = true;
            radioButtonMethod1.CheckedChanged += new System.EventHandler(radioButtonMethod_CheckedChanged);
            // 
            // labelMethod
            // 
            labelMethod.Location = new Point(270, 8);
            labelMethod.Name = "labelMethod";
            labelMethod.Size = new Size(202, 20);
            labelMethod.TabIndex = 1;
            labelMethod.Text = "";
            labelMethod.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(checkBoxExport2);
            tabPage7.Controls.Add(checkBoxExport1);
            tabPage7.Controls.Add(comboBoxExport);
            tabPage7.Controls.Add(labelExportTitle);
            tabPage7.Controls.Add(labelExport);
            tabPage7.Location = new Point(4, 22);
            tabPage7.Name = "tabPage7";
            tabPage7.Size = new Size(798, 406);
            tabPage7.TabIndex = 6;
            tabPage7.Text = "";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // checkBoxExport2
            // 
            checkBoxExport2.AutoSize = true;
            checkBoxExport2.Location = new Point(21, 125);
            checkBoxExport2.Name = "checkBoxExport2";
            checkBoxExport2.Size = new Size(153, 17);
            checkBoxExport2.TabIndex = 4;
            checkBoxExport2.Text = "";
            checkBoxExport2.UseVisualStyleBackColor = true;
            checkBoxExport2.Visible = false;
            // 
            // checkBoxExport1
            // 
            checkBoxExport1.AutoSize = true;
            checkBoxExport1.Location = new Point(21, 102);
            checkBoxExport1.Name = "checkBoxExport1";
            checkBoxExport1.Size = new Size(152, 17);
            checkBoxExport1.TabIndex = 3;
            checkBoxExport1.Text = "";
            checkBoxExport1.UseVisualStyleBackColor = true;
            checkBoxExport1.Visible = false;
            // 
            // comboBoxExport
            // 
            comboBoxExport.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxExport.FormattingEnabled = true;
            comboBoxExport.Items.AddRange(new object[] { "", "", "" });
            comboBoxExport.Location = new Point(189, 30);
            comboBoxExport.Name = "comboBoxExport";
            comboBoxExport.Size = new Size(260, 21);
            comboBoxExport.TabIndex = 2;
            // 
            // labelExportTitle
            // 
            labelExportTitle.AutoSize = true;
            labelExportTitle.Location = new Point(3, 8);
            labelExportTitle.Name = "labelExportTitle";
            labelExportTitle.Size = new Size(224, 13);
            labelExportTitle.TabIndex = 0;
            labelExportTitle.Text = "";
            // 
            // labelExport
            // 
            labelExport.Location = new Point(8, 30);
            labelExport.Name = "labelExport";
            labelExport.Size = new Size(175, 20);
            labelExport.TabIndex = 1;
            labelExport.Text = "";
            labelExport.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPage8
            // 
            tabPage8.Controls.Add(groupBoxResultsTable);
            tabPage8.Controls.Add(groupBoxResults2);
            tabPage8.Controls.Add(groupBoxResults1);
            tabPage8.Location = new Point(4, 22);
            tabPage8.Name = "tabPage8";
            tabPage8.Padding = new Padding(8);
            tabPage8.Size = new Size(798, 406);
            tabPage8.TabIndex = 7;
            tabPage8.Text = "";
            tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupBoxResultsTable
            // 
            groupBoxResultsTable.Controls.Add(dataGridViewResults);
            groupBoxResultsTable.Location = new Point(444, 11);
            groupBoxResultsTable.Margin = new Padding(2);
            groupBoxResultsTable.Name = "groupBoxResultsTable";
            groupBoxResultsTable.Padding = new Padding(2);
            groupBoxResultsTable.Size = new Size(344, 213);
            groupBoxResultsTable.TabIndex = 20;
            groupBoxResultsTable.TabStop = false;
            groupBoxResultsTable.Text = "";
            groupBoxResultsTable.Visible = false;
            // 
            // dataGridViewResults
            // 
            dataGridViewResults.AllowUserToAddRows = false;
            dataGridViewResults.AllowUserToDeleteRows = false;
            dataGridViewResults.AllowUserToResizeRows = false;
            dataGridViewResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewResults.Location = new Point(16, 27);
            dataGridViewResults.Name = "dataGridViewResults";
            dataGridViewResults.RowHeadersVisible = false;
            dataGridViewResults.RowHeadersWidth = 51;
            dataGridViewResults.Size = new Size(299, 163);
            dataGridViewResults.TabIndex = 27;
            dataGridViewResults.KeyDown += new KeyEventHandler(dataGridViewResults_KeyDown);
            // 
            // groupBoxResults2
            // 
            groupBoxResults2.Controls.Add(textBoxResults2);
            groupBoxResults2.Controls.Add(labelResults2);
            groupBoxResults2.Controls.Add(checkBoxResults2);
            groupBoxResults2.Location = new Point(8, 124);
            groupBoxResults2.Name = "groupBoxResults2";
            groupBoxResults2.Size = new Size(431, 99);
            groupBoxResults2.TabIndex = 19;
            groupBoxResults2.TabStop = false;
            groupBoxResults2.Text = "";
            // 
            // textBoxResults2
            // 
            textBoxResults2.Location = new Point(370, 54);
            textBoxResults2.Name = "textBoxResults2";
            textBoxResults2.Size = new Size(55, 20);
            textBoxResults2.TabIndex = 2;
            textBoxResults2.Text = "";
            // 
            // labelResults2
            // 
            labelResults2.Location = new Point(11, 54);
            labelResults2.Name = "labelResults2";
            labelResults2.Size = new Size(353, 20);
            labelResults2.TabIndex = 1;
            labelResults2.Text = "";
            labelResults2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxResults2
            // 
            checkBoxResults2.CheckAlign = ContentAlignment.MiddleRight;
            checkBoxResults2.Location = new Point(102, 31);
            checkBoxResults2.Name = "checkBoxResults2";
            checkBoxResults2.Size = new Size(323, 17);
            checkBoxResults2.TabIndex = 0;
            checkBoxResults2.Text = "";
            checkBoxResults2.TextAlign = ContentAlignment.MiddleRight;
            checkBoxResults2.UseVisualStyleBackColor = true;
            // 
            // groupBoxResults1
            // 
            groupBoxResults1.Controls.Add(textBoxResults1);
            groupBoxResults1.Controls.Add(labelResults1);
            groupBoxResults1.Controls.Add(checkBoxResults1);
            groupBoxResults1.Location = new Point(8, 11);
            groupBoxResults1.Name = "groupBoxResults1";
            groupBoxResults1.Size = new Size(431, 99);
            groupBoxResults1.TabIndex = 0;
            groupBoxResults1.TabStop = false;
            groupBoxResults1.Text = "";
            // 
            // textBoxResults1
            // 
            textBoxResults1.Location = new Point(370, 52);
            textBoxResults1.Name = "textBoxResults1";
            textBoxResults1.Size = new Size(55, 20);
            textBoxResults1.TabIndex = 2;
            textBoxResults1.Text = "";
            // 
            // labelResults1
            // 
            labelResults1.Location = new Point(8, 52);
            labelResults1.Name = "labelResults1";
            labelResults1.Size = new Size(356, 20);
            labelResults1.TabIndex = 1;
            labelResults1.Text = "";
            labelResults1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxResults1
            // 
            checkBoxResults1.CheckAlign = ContentAlignment.MiddleRight;
            checkBoxResults1.Location = new Point(116, 31);
            checkBoxResults1.Name = "checkBoxResults1";
            checkBoxResults1.Size = new Size(309, 17);
            checkBoxResults1.TabIndex = 0;
            checkBoxResults1.Text = "";
            checkBoxResults1.TextAlign = ContentAlignment.MiddleRight;
            checkBoxResults1.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(681, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 14;
            buttonCancel.Text = "";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(599, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 13;
            buttonOK.Text = "";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // statusStrip
            // 
            statusStrip.ImageScalingSize = new Size(20, 20);
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabelSpring, toolStripProgressBar });
            statusStrip.Location = new Point(0, 539);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(806, 22);
            statusStrip.TabIndex = 50;
            statusStrip.Text = "";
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
            // toolStripStatusLabelSpring
            // 
            toolStripStatusLabelSpring.Name = "toolStripStatusLabelSpring";
            toolStripStatusLabelSpring.Size = new Size(791, 17);
            toolStripStatusLabelSpring.Spring = true;
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new Size(180, 16);
            toolStripProgressBar.Visible = false;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 503);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(806, 36);
            panelButtons.TabIndex = 49;
            // 
            // panelMain
            // 
            panelMain.Controls.Add(tabControlMain);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 71);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(806, 432);
            panelMain.TabIndex = 10;
            // 
            // columnExtra1
            // 
            columnExtra1.HeaderText = "";
            columnExtra1.MinimumWidth = 6;
            columnExtra1.Name = "columnExtra1";
            columnExtra1.Visible = false;
            columnExtra1.Width = 60;
            // 
            // columnExtra2
            // 
            columnExtra2.HeaderText = "";
            columnExtra2.MinimumWidth = 6;
            columnExtra2.Name = "columnExtra2";
            columnExtra2.Width = 70;
            // 
            // columnExtra3
            // 
            columnExtra3.HeaderText = "";
            columnExtra3.MinimumWidth = 6;
            columnExtra3.Name = "columnExtra3";
            columnExtra3.Width = 150;
            // 
            // frmSEDZLJInput
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(806, 561);
            Controls.Add(panelMain);
            Controls.Add(panelButtons);
            Controls.Add(statusStrip);
            Controls.Add(groupBoxHeader);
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
            Resize += new System.EventHandler(frmSEDZLJInput_Resize);
            groupBoxHeader.ResumeLayout(false);
            groupBoxHeader.PerformLayout();
            tabControlMain.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            groupBoxOption.ResumeLayout(false);
            groupBoxOption.PerformLayout();
            groupBoxAction.ResumeLayout(false);
            groupBoxFlags.ResumeLayout(false);
            groupBoxFlags.PerformLayout();
            groupBoxSource.ResumeLayout(false);
            groupBoxSettings.ResumeLayout(false);
            groupBoxSettings.PerformLayout();
            tabPage2.ResumeLayout(false);
            groupBoxTable.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewTable).EndInit();
            groupBoxTableButtons.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            groupBoxOutput.ResumeLayout(false);
            groupBoxOutput.PerformLayout();
            groupBoxOutputSelection.ResumeLayout(false);
            groupBoxOutputSelection.PerformLayout();
            groupBoxOutputOptions.ResumeLayout(false);
            groupBoxOutputOptions.PerformLayout();
            groupBoxOutputGrid.ResumeLayout(false);
            groupBoxOutputGrid.PerformLayout();
            ((ISupportInitialize)dataGridViewOutput).EndInit();
            tabPage4.ResumeLayout(false);
            groupBoxData.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewData).EndInit();
            tabPage5.ResumeLayout(false);
            panelCheck.ResumeLayout(false);
            groupBoxCheck.ResumeLayout(false);
            splitContainerCheck.Panel1.ResumeLayout(false);
            splitContainerCheck.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerCheck).EndInit();
            splitContainerCheck.ResumeLayout(false);
            groupBoxCheckSummary.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewCheckSummary).EndInit();
            groupBoxCheckCells.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewCheckCells).EndInit();
            panelCheckBottom.ResumeLayout(false);
            panelCheckBottom.PerformLayout();
            panelCheckTop.ResumeLayout(false);
            panelCheckTop.PerformLayout();
            ((ISupportInitialize)numericUpDownCheckLayer).EndInit();
            panelCheckHeader.ResumeLayout(false);
            panelCheckHeader.PerformLayout();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            groupBoxMethod.ResumeLayout(false);
            groupBoxMethod.PerformLayout();
            groupBoxMethodMode.ResumeLayout(false);
            groupBoxMethodMode.PerformLayout();
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            tabPage8.ResumeLayout(false);
            groupBoxResultsTable.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewResults).EndInit();
            groupBoxResults2.ResumeLayout(false);
            groupBoxResults2.PerformLayout();
            groupBoxResults1.ResumeLayout(false);
            groupBoxResults1.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((ISupportInitialize)errorProvider).EndInit();
            panelButtons.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
