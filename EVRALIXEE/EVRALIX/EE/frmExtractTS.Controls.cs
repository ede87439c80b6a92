/*
 * Builds the dialog's controls, menus and grid, and wires their event handlers, holding layout
 * suspended until every control is configured and attached.
 */
namespace EVRALIX.EE
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class frmExtractTS : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resume calls run in reverse nesting order, with the form itself last, so each container
		/// lays out its finished children once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtractTS));
			System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle centerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle altCenterCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.grpAdvanced = new System.Windows.Forms.GroupBox();
			this.cboAdvanced1 = new System.Windows.Forms.ComboBox();
			this.cboAdvanced2 = new System.Windows.Forms.ComboBox();
			this.lblAdvanced2 = new System.Windows.Forms.Label();
			this.chkAdvanced1 = new System.Windows.Forms.CheckBox();
			this.chkAdvanced2 = new System.Windows.Forms.CheckBox();
			this.lblAdvanced1 = new System.Windows.Forms.Label();
			this.grpOutput = new System.Windows.Forms.GroupBox();
			this.lblOutput = new System.Windows.Forms.Label();
			this.cboOutput = new System.Windows.Forms.ComboBox();
			this.chkOptions = new System.Windows.Forms.CheckBox();
			this.grpUnits = new System.Windows.Forms.GroupBox();
			this.cboUnits = new System.Windows.Forms.ComboBox();
			this.lblUnits = new System.Windows.Forms.Label();
			this.grpValue = new System.Windows.Forms.GroupBox();
			this.lblValue = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.grpMode = new System.Windows.Forms.GroupBox();
			this.rdoMode3 = new System.Windows.Forms.RadioButton();
			this.rdoMode2 = new System.Windows.Forms.RadioButton();
			this.rdoMode1 = new System.Windows.Forms.RadioButton();
			this.txtModeValue = new System.Windows.Forms.TextBox();
			this.lblModeValue = new System.Windows.Forms.Label();
			this.grpSelection = new System.Windows.Forms.GroupBox();
			this.lblSelection2 = new System.Windows.Forms.Label();
			this.lblSelection1 = new System.Windows.Forms.Label();
			this.cboSelection2 = new System.Windows.Forms.ComboBox();
			this.cboSelection1 = new System.Windows.Forms.ComboBox();
			this.grpFormat = new System.Windows.Forms.GroupBox();
			this.chkFormat = new System.Windows.Forms.CheckBox();
			this.cboFormat1 = new System.Windows.Forms.ComboBox();
			this.cboFormat2 = new System.Windows.Forms.ComboBox();
			this.lblFormat2 = new System.Windows.Forms.Label();
			this.lblFormat1 = new System.Windows.Forms.Label();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.lblSource2 = new System.Windows.Forms.Label();
			this.chkSource2 = new System.Windows.Forms.CheckBox();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.chkSource1 = new System.Windows.Forms.CheckBox();
			this.cboSource2 = new System.Windows.Forms.ComboBox();
			this.lblSource1 = new System.Windows.Forms.Label();
			this.lblSource3 = new System.Windows.Forms.Label();
			this.cboSource3 = new System.Windows.Forms.ComboBox();
			this.lblSource4 = new System.Windows.Forms.Label();
			this.cboSource4 = new System.Windows.Forms.ComboBox();
			this.grpStep = new System.Windows.Forms.GroupBox();
			this.txtStep = new System.Windows.Forms.TextBox();
			this.cboStep = new System.Windows.Forms.ComboBox();
			this.lblStep1 = new System.Windows.Forms.Label();
			this.nudStep = new System.Windows.Forms.NumericUpDown();
			this.lblStep2 = new System.Windows.Forms.Label();
			this.btnOptions = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnListBrowse = new System.Windows.Forms.Button();
			this.cboUnused = new System.Windows.Forms.ComboBox();
			this.lblUnused = new System.Windows.Forms.Label();
			this.grpList = new System.Windows.Forms.GroupBox();
			this.btnListClear = new System.Windows.Forms.Button();
			this.btnListAdd = new System.Windows.Forms.Button();
			this.btnListRemove = new System.Windows.Forms.Button();
			this.lstItems = new System.Windows.Forms.ListBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.lblRangeFrom = new System.Windows.Forms.Label();
			this.txtRangeFrom = new System.Windows.Forms.TextBox();
			this.txtRangeTo = new System.Windows.Forms.TextBox();
			this.grpRange = new System.Windows.Forms.GroupBox();
			this.txtRangeFromInfo = new System.Windows.Forms.TextBox();
			this.txtRangeToInfo = new System.Windows.Forms.TextBox();
			this.lblRangeTo = new System.Windows.Forms.Label();
			this.cmsList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuListAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListClear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListExtra = new System.Windows.Forms.ToolStripMenuItem();
			this.mnsMain = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.grpSeries = new System.Windows.Forms.GroupBox();
			this.tsSeries = new System.Windows.Forms.ToolStrip();
			this.tsbSeries1 = new System.Windows.Forms.ToolStripButton();
			this.tsbSeries2 = new System.Windows.Forms.ToolStripButton();
			this.tssSeries1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSeries3 = new System.Windows.Forms.ToolStripButton();
			this.tsbSeries4 = new System.Windows.Forms.ToolStripButton();
			this.tssSeries2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSeries5 = new System.Windows.Forms.ToolStripButton();
			this.tsbSeries6 = new System.Windows.Forms.ToolStripButton();
			this.tssSeries3 = new System.Windows.Forms.ToolStripSeparator();
			this.tslSeries = new System.Windows.Forms.ToolStripLabel();
			this.tstSeries = new System.Windows.Forms.ToolStripTextBox();
			this.dgvSeries = new System.Windows.Forms.DataGridView();
			this.colSeriesKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesSelected = new GridViewCheckBoxColumn();
			this.colAltKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAltName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAltCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAltValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAltSelected = new GridViewCheckBoxColumn();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlDialogButtons = new System.Windows.Forms.Panel();
			this.grpOptions.SuspendLayout();
			this.grpAdvanced.SuspendLayout();
			this.grpOutput.SuspendLayout();
			this.grpUnits.SuspendLayout();
			this.grpValue.SuspendLayout();
			this.grpMode.SuspendLayout();
			this.grpSelection.SuspendLayout();
			this.grpFormat.SuspendLayout();
			this.grpSource.SuspendLayout();
			this.grpStep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
			this.grpList.SuspendLayout();
			this.grpRange.SuspendLayout();
			this.cmsList.SuspendLayout();
			this.mnsMain.SuspendLayout();
			this.grpSeries.SuspendLayout();
			this.tsSeries.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSeries)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlDialogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(116, 6);
			this.btnCancel.Name = HiddenStrings.EEStrings.Get(~1424388848 ^ -1424388537);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = HiddenStrings.EEStrings.Get(1496166135 ^ 1496165801);
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.grpAdvanced);
			this.grpOptions.Controls.Add(this.grpOutput);
			this.grpOptions.Controls.Add(this.chkOptions);
			this.grpOptions.Controls.Add(this.grpUnits);
			this.grpOptions.Controls.Add(this.grpValue);
			this.grpOptions.Controls.Add(this.grpMode);
			this.grpOptions.Controls.Add(this.grpSelection);
			this.grpOptions.Controls.Add(this.grpFormat);
			this.grpOptions.Controls.Add(this.grpSource);
			this.grpOptions.Controls.Add(this.grpStep);
			this.grpOptions.Controls.Add(this.btnOptions);
			this.grpOptions.Location = new System.Drawing.Point(267, 180);
			this.grpOptions.Name = HiddenStrings.EEStrings.Get(-212853004 ^ -212641240);
			this.grpOptions.Size = new System.Drawing.Size(976, 306);
			this.grpOptions.TabIndex = 8;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = HiddenStrings.EEStrings.Get(1396931732 ^ 1396717670);
			// 
			// grpAdvanced
			// 
			this.grpAdvanced.Controls.Add(this.cboAdvanced1);
			this.grpAdvanced.Controls.Add(this.cboAdvanced2);
			this.grpAdvanced.Controls.Add(this.lblAdvanced2);
			this.grpAdvanced.Controls.Add(this.chkAdvanced1);
			this.grpAdvanced.Controls.Add(this.chkAdvanced2);
			this.grpAdvanced.Controls.Add(this.lblAdvanced1);
			this.grpAdvanced.Location = new System.Drawing.Point(642, 212);
			this.grpAdvanced.Name = HiddenStrings.EEStrings.Get(902842452 ^ 903023986);
			this.grpAdvanced.Size = new System.Drawing.Size(314, 105);
			this.grpAdvanced.TabIndex = 13;
			this.grpAdvanced.TabStop = false;
			this.grpAdvanced.Tag = HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963798785);
			this.grpAdvanced.Text = HiddenStrings.EEStrings.Get(-1445686252 ^ -1445473968);
			// 
			// cboAdvanced1
			// 
			this.cboAdvanced1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdvanced1.Enabled = false;
			this.cboAdvanced1.FormattingEnabled = true;
			this.cboAdvanced1.Location = new System.Drawing.Point(96, 19);
			this.cboAdvanced1.Name = HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295361372);
			this.cboAdvanced1.Size = new System.Drawing.Size(170, 21);
			this.cboAdvanced1.TabIndex = 6;
			// 
			// cboAdvanced2
			// 
			this.cboAdvanced2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdvanced2.FormattingEnabled = true;
			this.cboAdvanced2.Items.AddRange(unchecked(new object[]
			{HiddenStrings.EEStrings.Get(-(-1128854551) ^ 1128828799), HiddenStrings.EEStrings.Get(-(-798384509) ^ 798303233), HiddenStrings.EEStrings.Get(367687729 - -402334483 ^ 770105060), HiddenStrings.EEStrings.Get(1004306901 + -166119206 ^ 838270737), HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336413978), HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118043266), HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301645511), HiddenStrings.EEStrings.Get(679318654 + -360028858 ^ 319078354)}));
			this.cboAdvanced2.Location = new System.Drawing.Point(96, 72);
			this.cboAdvanced2.Name = HiddenStrings.EEStrings.Get(1162144935 ^ 1162324721);
			this.cboAdvanced2.Size = new System.Drawing.Size(170, 21);
			this.cboAdvanced2.TabIndex = 10;
			// 
			// lblAdvanced2
			// 
			this.lblAdvanced2.Location = new System.Drawing.Point(3, 72);
			this.lblAdvanced2.Name = HiddenStrings.EEStrings.Get(91990982 ^ 91991744);
			this.lblAdvanced2.Size = new System.Drawing.Size(91, 20);
			this.lblAdvanced2.TabIndex = 9;
			this.lblAdvanced2.Text = HiddenStrings.EEStrings.Get(-1565907339 ^ -1565957893);
			this.lblAdvanced2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkAdvanced1
			// 
			this.chkAdvanced1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAdvanced1.Location = new System.Drawing.Point(13, 49);
			this.chkAdvanced1.Name = HiddenStrings.EEStrings.Get(841039941 ^ 841090793);
			this.chkAdvanced1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkAdvanced1.Size = new System.Drawing.Size(151, 17);
			this.chkAdvanced1.TabIndex = 2;
			this.chkAdvanced1.Text = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118120656);
			this.chkAdvanced1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAdvanced1.UseVisualStyleBackColor = true;
			this.chkAdvanced1.CheckedChanged += new System.EventHandler(this.chkAdvanced1_CheckedChanged);
			// 
			// chkAdvanced2
			// 
			this.chkAdvanced2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAdvanced2.Location = new System.Drawing.Point(185, 49);
			this.chkAdvanced2.Name = HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142274158);
			this.chkAdvanced2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkAdvanced2.Size = new System.Drawing.Size(121, 17);
			this.chkAdvanced2.TabIndex = 2;
			this.chkAdvanced2.Text = HiddenStrings.EEStrings.Get(1926056488 ^ 1926106424);
			this.chkAdvanced2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAdvanced2.UseVisualStyleBackColor = true;
			this.chkAdvanced2.CheckedChanged += new System.EventHandler(this.chkAdvanced2_CheckedChanged);
			// 
			// lblAdvanced1
			// 
			this.lblAdvanced1.Location = new System.Drawing.Point(10, 19);
			this.lblAdvanced1.Name = HiddenStrings.EEStrings.Get(-78597962 >> 4 ^ -4899129);
			this.lblAdvanced1.Size = new System.Drawing.Size(84, 20);
			this.lblAdvanced1.TabIndex = 5;
			this.lblAdvanced1.Text = HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718494048);
			this.lblAdvanced1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpOutput
			// 
			this.grpOutput.Controls.Add(this.lblOutput);
			this.grpOutput.Controls.Add(this.cboOutput);
			this.grpOutput.Location = new System.Drawing.Point(643, 21);
			this.grpOutput.Name = HiddenStrings.EEStrings.Get(1260025738 ^ 1259945688);
			this.grpOutput.Size = new System.Drawing.Size(314, 47);
			this.grpOutput.TabIndex = 3;
			this.grpOutput.TabStop = false;
			this.grpOutput.Text = HiddenStrings.EEStrings.Get(755366490 ^ 755413810);
			// 
			// lblOutput
			// 
			this.lblOutput.Location = new System.Drawing.Point(3, 18);
			this.lblOutput.Name = HiddenStrings.EEStrings.Get(91990982 ^ 91991640);
			this.lblOutput.Size = new System.Drawing.Size(91, 20);
			this.lblOutput.TabIndex = 14;
			this.lblOutput.Text = HiddenStrings.EEStrings.Get(~-635665781 ^ 635581634);
			this.lblOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboOutput
			// 
			this.cboOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutput.FormattingEnabled = true;
			this.cboOutput.Items.AddRange(unchecked(new object[]
			{HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212172392), HiddenStrings.EEStrings.Get(926649025 + -1612466031 ^ -686030538), HiddenStrings.EEStrings.Get(116573156 ^ 116490654), HiddenStrings.EEStrings.Get(488909907 - -2145286189 ^ -1660819952)}));
			this.cboOutput.Location = new System.Drawing.Point(96, 18);
			this.cboOutput.Name = HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315745728);
			this.cboOutput.Size = new System.Drawing.Size(209, 21);
			this.cboOutput.TabIndex = 24;
			// 
			// chkOptions
			// 
			this.chkOptions.AutoSize = true;
			this.chkOptions.Location = new System.Drawing.Point(89, 170);
			this.chkOptions.Name = HiddenStrings.EEStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060907560);
			this.chkOptions.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkOptions.Size = new System.Drawing.Size(221, 17);
			this.chkOptions.TabIndex = 7;
			this.chkOptions.Text = HiddenStrings.EEStrings.Get(-1077998522 ^ -1078162534);
			this.chkOptions.UseVisualStyleBackColor = true;
			this.chkOptions.CheckedChanged += new System.EventHandler(this.chkOptions_CheckedChanged);
			// 
			// grpUnits
			// 
			this.grpUnits.Controls.Add(this.cboUnits);
			this.grpUnits.Controls.Add(this.lblUnits);
			this.grpUnits.Location = new System.Drawing.Point(643, 162);
			this.grpUnits.Name = HiddenStrings.EEStrings.Get(-1979914693 ^ -1979735695);
			this.grpUnits.Size = new System.Drawing.Size(314, 56);
			this.grpUnits.TabIndex = 10;
			this.grpUnits.TabStop = false;
			this.grpUnits.Text = HiddenStrings.EEStrings.Get(140242155 ^ 140028807);
			// 
			// cboUnits
			// 
			this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnits.FormattingEnabled = true;
			this.cboUnits.Items.AddRange(new object[] { HiddenStrings.EEStrings.Get(140242155 ^ 140220291), HiddenStrings.EEStrings.Get(~-1144502855 ^ 1144322082), HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 770103614), HiddenStrings.EEStrings.Get(-1592106431 ^ -1592188719) });
			this.cboUnits.Location = new System.Drawing.Point(95, 23);
			this.cboUnits.Name = HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259493458);
			this.cboUnits.Size = new System.Drawing.Size(208, 21);
			this.cboUnits.TabIndex = 25;
			// 
			// lblUnits
			// 
			this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.lblUnits.Location = new System.Drawing.Point(3, 23);
			this.lblUnits.Name = HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841232257);
			this.lblUnits.Size = new System.Drawing.Size(91, 20);
			this.lblUnits.TabIndex = 3;
			this.lblUnits.Text = HiddenStrings.EEStrings.Get(1260025738 ^ 1259943366);
			this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpValue
			// 
			this.grpValue.Controls.Add(this.lblValue);
			this.grpValue.Controls.Add(this.txtValue);
			this.grpValue.Location = new System.Drawing.Point(326, 183);
			this.grpValue.Name = HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1394502331);
			this.grpValue.Size = new System.Drawing.Size(314, 49);
			this.grpValue.TabIndex = 9;
			this.grpValue.TabStop = false;
			this.grpValue.Text = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074075462);
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(9, 18);
			this.lblValue.Name = HiddenStrings.EEStrings.Get(-212853004 ^ -212854106);
			this.lblValue.Size = new System.Drawing.Size(84, 20);
			this.lblValue.TabIndex = 16;
			this.lblValue.Text = HiddenStrings.EEStrings.Get(722003583 ^ 722196951);
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(95, 19);
			this.txtValue.Name = HiddenStrings.EEStrings.Get(755366490 ^ 755416496);
			this.txtValue.Size = new System.Drawing.Size(65, 20);
			this.txtValue.TabIndex = 15;
			this.txtValue.Text = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662282947);
			// 
			// grpMode
			// 
			this.grpMode.Controls.Add(this.rdoMode3);
			this.grpMode.Controls.Add(this.rdoMode2);
			this.grpMode.Controls.Add(this.rdoMode1);
			this.grpMode.Controls.Add(this.txtModeValue);
			this.grpMode.Controls.Add(this.lblModeValue);
			this.grpMode.Location = new System.Drawing.Point(643, 88);
			this.grpMode.Name = HiddenStrings.EEStrings.Get(527848753 ^ 527768867);
			this.grpMode.Size = new System.Drawing.Size(314, 68);
			this.grpMode.TabIndex = 6;
			this.grpMode.TabStop = false;
			this.grpMode.Tag = HiddenStrings.EEStrings.Get(91990982 ^ 91992064);
			this.grpMode.Text = HiddenStrings.EEStrings.Get(279283912 ^ 279363816);
			// 
			// rdoMode3
			// 
			this.rdoMode3.AutoSize = true;
			this.rdoMode3.Location = new System.Drawing.Point(21, 42);
			this.rdoMode3.Name = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735772895);
			this.rdoMode3.Size = new System.Drawing.Size(95, 17);
			this.rdoMode3.TabIndex = 2;
			this.rdoMode3.Tag = HiddenStrings.EEStrings.Get(755366490 ^ 755360156);
			this.rdoMode3.Text = HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963720269);
			this.rdoMode3.UseVisualStyleBackColor = true;
			this.rdoMode3.CheckedChanged += new System.EventHandler(this.rdoMode_CheckedChanged);
			// 
			// rdoMode2
			// 
			this.rdoMode2.AutoSize = true;
			this.rdoMode2.Location = new System.Drawing.Point(167, 17);
			this.rdoMode2.Name = HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142270518);
			this.rdoMode2.Size = new System.Drawing.Size(87, 17);
			this.rdoMode2.TabIndex = 1;
			this.rdoMode2.Tag = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735819405);
			this.rdoMode2.Text = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121817971);
			this.rdoMode2.UseVisualStyleBackColor = true;
			this.rdoMode2.CheckedChanged += new System.EventHandler(this.rdoMode_CheckedChanged);
			// 
			// rdoMode1
			// 
			this.rdoMode1.AutoSize = true;
			this.rdoMode1.Checked = true;
			this.rdoMode1.Location = new System.Drawing.Point(21, 19);
			this.rdoMode1.Name = HiddenStrings.EEStrings.Get(1004576597 ^ 1004787633);
			this.rdoMode1.Size = new System.Drawing.Size(91, 17);
			this.rdoMode1.TabIndex = 0;
			this.rdoMode1.TabStop = true;
			this.rdoMode1.Tag = HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1394421533);
			this.rdoMode1.Text = HiddenStrings.EEStrings.Get(~204069436 ^ -203995551);
			this.rdoMode1.UseVisualStyleBackColor = true;
			this.rdoMode1.CheckedChanged += new System.EventHandler(this.rdoMode_CheckedChanged);
			// 
			// txtModeValue
			// 
			this.txtModeValue.Location = new System.Drawing.Point(224, 40);
			this.txtModeValue.Name = HiddenStrings.EEStrings.Get(1926056488 ^ 1926103854);
			this.txtModeValue.Size = new System.Drawing.Size(40, 20);
			this.txtModeValue.TabIndex = 3;
			this.txtModeValue.Text = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074154322);
			this.txtModeValue.Visible = false;
			// 
			// lblModeValue
			// 
			this.lblModeValue.Location = new System.Drawing.Point(137, 39);
			this.lblModeValue.Name = HiddenStrings.EEStrings.Get(1335921129 << 6 ^ -400477344);
			this.lblModeValue.Size = new System.Drawing.Size(84, 20);
			this.lblModeValue.TabIndex = 24;
			this.lblModeValue.Text = HiddenStrings.EEStrings.Get(-1979914693 ^ -1979732223);
			this.lblModeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblModeValue.Visible = false;
			// 
			// grpSelection
			// 
			this.grpSelection.Controls.Add(this.lblSelection2);
			this.grpSelection.Controls.Add(this.lblSelection1);
			this.grpSelection.Controls.Add(this.cboSelection2);
			this.grpSelection.Controls.Add(this.cboSelection1);
			this.grpSelection.Location = new System.Drawing.Point(326, 102);
			this.grpSelection.Name = HiddenStrings.EEStrings.Get(703875731 ^ 704103103);
			this.grpSelection.Size = new System.Drawing.Size(314, 75);
			this.grpSelection.TabIndex = 5;
			this.grpSelection.TabStop = false;
			this.grpSelection.Text = HiddenStrings.EEStrings.Get(1162144935 ^ 1162116149);
			// 
			// lblSelection2
			// 
			this.lblSelection2.Location = new System.Drawing.Point(9, 41);
			this.lblSelection2.Name = HiddenStrings.EEStrings.Get(1004576597 ^ 1004738327);
			this.lblSelection2.Size = new System.Drawing.Size(84, 20);
			this.lblSelection2.TabIndex = 14;
			this.lblSelection2.Text = HiddenStrings.EEStrings.Get(-996008377 ^ -995928079);
			this.lblSelection2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSelection1
			// 
			this.lblSelection1.Location = new System.Drawing.Point(9, 13);
			this.lblSelection1.Name = HiddenStrings.EEStrings.Get(116573156 ^ 116574022);
			this.lblSelection1.Size = new System.Drawing.Size(84, 20);
			this.lblSelection1.TabIndex = 14;
			this.lblSelection1.Text = HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 951779536);
			this.lblSelection1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSelection2
			// 
			this.cboSelection2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelection2.FormattingEnabled = true;
			this.cboSelection2.Location = new System.Drawing.Point(95, 41);
			this.cboSelection2.Name = HiddenStrings.EEStrings.Get(~-635665781 ^ 635499778);
			this.cboSelection2.Size = new System.Drawing.Size(206, 21);
			this.cboSelection2.TabIndex = 23;
			// 
			// cboSelection1
			// 
			this.cboSelection1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelection1.FormattingEnabled = true;
			this.cboSelection1.Location = new System.Drawing.Point(95, 13);
			this.cboSelection1.Name = HiddenStrings.EEStrings.Get(722003583 ^ 721980929);
			this.cboSelection1.Size = new System.Drawing.Size(205, 21);
			this.cboSelection1.TabIndex = 22;
			// 
			// grpFormat
			// 
			this.grpFormat.Controls.Add(this.chkFormat);
			this.grpFormat.Controls.Add(this.cboFormat1);
			this.grpFormat.Controls.Add(this.cboFormat2);
			this.grpFormat.Controls.Add(this.lblFormat2);
			this.grpFormat.Controls.Add(this.lblFormat1);
			this.grpFormat.Location = new System.Drawing.Point(326, 21);
			this.grpFormat.Name = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121817643);
			this.grpFormat.Size = new System.Drawing.Size(314, 75);
			this.grpFormat.TabIndex = 2;
			this.grpFormat.TabStop = false;
			this.grpFormat.Text = HiddenStrings.EEStrings.Get(-564937786 ^ -565120396);
			// 
			// chkFormat
			// 
			this.chkFormat.AutoSize = true;
			this.chkFormat.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkFormat.Location = new System.Drawing.Point(260, 17);
			this.chkFormat.Name = HiddenStrings.EEStrings.Get(1496166135 ^ 1496246053);
			this.chkFormat.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkFormat.Size = new System.Drawing.Size(50, 17);
			this.chkFormat.TabIndex = 18;
			this.chkFormat.Text = HiddenStrings.EEStrings.Get(1451493529 ^ 1451521009);
			this.chkFormat.UseVisualStyleBackColor = true;
			this.chkFormat.CheckedChanged += new System.EventHandler(this.chkFormat_CheckedChanged);
			// 
			// cboFormat1
			// 
			this.cboFormat1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat1.FormattingEnabled = true;
			this.cboFormat1.Items.AddRange(new object[] { HiddenStrings.EEStrings.Get(844220550 ^ 844215278), HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767562705), HiddenStrings.EEStrings.Get(-1077998522 ^ -1078180278), HiddenStrings.EEStrings.Get(-1717593296 ^ 1486974028 ^ -1052918434), HiddenStrings.EEStrings.Get(1413307526 ^ 1413304304), HiddenStrings.EEStrings.Get(~1867380183 ^ -1867374944) });
			this.cboFormat1.Location = new System.Drawing.Point(95, 15);
			this.cboFormat1.Name = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662261885);
			this.cboFormat1.Size = new System.Drawing.Size(160, 21);
			this.cboFormat1.TabIndex = 30;
			// 
			// cboFormat2
			// 
			this.cboFormat2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat2.FormattingEnabled = true;
			this.cboFormat2.Items.AddRange(unchecked(new object[]
			{HiddenStrings.EEStrings.Get(-814769718 + 260628345 ^ -554171861), HiddenStrings.EEStrings.Get(-(-802676743) ^ 802465147), HiddenStrings.EEStrings.Get(995032106 ^ 994949514), HiddenStrings.EEStrings.Get(-1285479248 ^ -1040590850 ^ 1922807536), HiddenStrings.EEStrings.Get(-1565907339 ^ -1565903613), HiddenStrings.EEStrings.Get(-1717593296 ^ 1486974028 ^ -1052843020), HiddenStrings.EEStrings.Get(1024178455 - 1987982814 ^ -963721491), HiddenStrings.EEStrings.Get(1191104363 ^ 1191020925)}));
			this.cboFormat2.Location = new System.Drawing.Point(95, 42);
			this.cboFormat2.Name = HiddenStrings.EEStrings.Get(1543412711 ^ 1543360991);
			this.cboFormat2.Size = new System.Drawing.Size(160, 21);
			this.cboFormat2.TabIndex = 30;
			// 
			// lblFormat2
			// 
			this.lblFormat2.Location = new System.Drawing.Point(9, 42);
			this.lblFormat2.Name = HiddenStrings.EEStrings.Get(-1565907339 ^ -1565955013);
			this.lblFormat2.Size = new System.Drawing.Size(84, 20);
			this.lblFormat2.TabIndex = 29;
			this.lblFormat2.Text = HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24460428);
			this.lblFormat2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFormat1
			// 
			this.lblFormat1.Location = new System.Drawing.Point(9, 15);
			this.lblFormat1.Name = HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841151829);
			this.lblFormat1.Size = new System.Drawing.Size(84, 20);
			this.lblFormat1.TabIndex = 26;
			this.lblFormat1.Text = HiddenStrings.EEStrings.Get(1396931732 ^ 1396908878);
			this.lblFormat1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpSource
			// 
			this.grpSource.Controls.Add(this.lblSource2);
			this.grpSource.Controls.Add(this.chkSource2);
			this.grpSource.Controls.Add(this.txtSource);
			this.grpSource.Controls.Add(this.chkSource1);
			this.grpSource.Controls.Add(this.cboSource2);
			this.grpSource.Controls.Add(this.lblSource1);
			this.grpSource.Controls.Add(this.lblSource3);
			this.grpSource.Controls.Add(this.cboSource3);
			this.grpSource.Controls.Add(this.lblSource4);
			this.grpSource.Controls.Add(this.cboSource4);
			this.grpSource.Location = new System.Drawing.Point(6, 19);
			this.grpSource.Name = HiddenStrings.EEStrings.Get(-748495839 ^ -748579011);
			this.grpSource.Size = new System.Drawing.Size(314, 145);
			this.grpSource.TabIndex = 1;
			this.grpSource.TabStop = false;
			// 
			// lblSource2
			// 
			this.lblSource2.Location = new System.Drawing.Point(3, 61);
			this.lblSource2.Name = HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1128853845);
			this.lblSource2.Size = new System.Drawing.Size(90, 20);
			this.lblSource2.TabIndex = 17;
			this.lblSource2.Text = HiddenStrings.EEStrings.Get(1384072543 ^ 1383910855);
			this.lblSource2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkSource2
			// 
			this.chkSource2.AutoSize = true;
			this.chkSource2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSource2.Location = new System.Drawing.Point(229, 12);
			this.chkSource2.Name = HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259473788);
			this.chkSource2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkSource2.Size = new System.Drawing.Size(75, 17);
			this.chkSource2.TabIndex = 16;
			this.chkSource2.Text = HiddenStrings.EEStrings.Get(-57865215 ^ -57768749);
			this.chkSource2.UseVisualStyleBackColor = true;
			// 
			// txtSource
			// 
			this.txtSource.BackColor = System.Drawing.SystemColors.Menu;
			this.txtSource.Enabled = false;
			this.txtSource.Location = new System.Drawing.Point(95, 35);
			this.txtSource.Name = HiddenStrings.EEStrings.Get(1543412711 ^ 1543312143);
			this.txtSource.Size = new System.Drawing.Size(209, 20);
			this.txtSource.TabIndex = 15;
			// 
			// chkSource1
			// 
			this.chkSource1.AutoSize = true;
			this.chkSource1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSource1.Location = new System.Drawing.Point(95, 12);
			this.chkSource1.Name = HiddenStrings.EEStrings.Get(-1130842100 >> 6 ^ -17700324);
			this.chkSource1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkSource1.Size = new System.Drawing.Size(103, 17);
			this.chkSource1.TabIndex = 12;
			this.chkSource1.Text = HiddenStrings.EEStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193017190);
			this.chkSource1.UseVisualStyleBackColor = true;
			this.chkSource1.CheckedChanged += new System.EventHandler(this.chkSource1_CheckedChanged);
			// 
			// cboSource2
			// 
			this.cboSource2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSource2.FormattingEnabled = true;
			this.cboSource2.Location = new System.Drawing.Point(95, 61);
			this.cboSource2.Name = HiddenStrings.EEStrings.Get(703875731 ^ 704103341);
			this.cboSource2.Size = new System.Drawing.Size(209, 21);
			this.cboSource2.TabIndex = 13;
			this.cboSource2.SelectedIndexChanged += new System.EventHandler(this.cboSource2_SelectedIndexChanged);
			// 
			// lblSource1
			// 
			this.lblSource1.Location = new System.Drawing.Point(3, 35);
			this.lblSource1.Name = HiddenStrings.EEStrings.Get(1381170779 ^ 1381070651);
			this.lblSource1.Size = new System.Drawing.Size(90, 20);
			this.lblSource1.TabIndex = 14;
			this.lblSource1.Text = HiddenStrings.EEStrings.Get(1543412711 ^ 1543341235);
			this.lblSource1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSource3
			// 
			this.lblSource3.Location = new System.Drawing.Point(3, 89);
			this.lblSource3.Name = HiddenStrings.EEStrings.Get(unchecked(-(36108237)) ^ -36107553);
			this.lblSource3.Size = new System.Drawing.Size(90, 20);
			this.lblSource3.TabIndex = 4;
			this.lblSource3.Text = HiddenStrings.EEStrings.Get(-1285479248 ^ -1040590850 ^ 1922807934);
			this.lblSource3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSource3
			// 
			this.cboSource3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSource3.FormattingEnabled = true;
			this.cboSource3.Location = new System.Drawing.Point(95, 89);
			this.cboSource3.Name = HiddenStrings.EEStrings.Get(unchecked(-(-1951455934)) ^ 1951633902);
			this.cboSource3.Size = new System.Drawing.Size(209, 21);
			this.cboSource3.TabIndex = 10;
			this.cboSource3.SelectedIndexChanged += new System.EventHandler(this.cboSource3_SelectedIndexChanged);
			// 
			// lblSource4
			// 
			this.lblSource4.Location = new System.Drawing.Point(3, 116);
			this.lblSource4.Name = HiddenStrings.EEStrings.Get(-1979914693 ^ -1979732643);
			this.lblSource4.Size = new System.Drawing.Size(90, 20);
			this.lblSource4.TabIndex = 6;
			this.lblSource4.Text = HiddenStrings.EEStrings.Get(116573156 ^ 116623954);
			this.lblSource4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSource4
			// 
			this.cboSource4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSource4.FormattingEnabled = true;
			this.cboSource4.Location = new System.Drawing.Point(95, 116);
			this.cboSource4.Name = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074076438);
			this.cboSource4.Size = new System.Drawing.Size(209, 21);
			this.cboSource4.TabIndex = 11;
			this.cboSource4.SelectedIndexChanged += new System.EventHandler(this.cboSource4_SelectedIndexChanged);
			// 
			// grpStep
			// 
			this.grpStep.Controls.Add(this.txtStep);
			this.grpStep.Controls.Add(this.cboStep);
			this.grpStep.Controls.Add(this.lblStep1);
			this.grpStep.Controls.Add(this.nudStep);
			this.grpStep.Controls.Add(this.lblStep2);
			this.grpStep.Location = new System.Drawing.Point(326, 238);
			this.grpStep.Name = HiddenStrings.EEStrings.Get(-289089772 ^ -288907888);
			this.grpStep.Size = new System.Drawing.Size(314, 68);
			this.grpStep.TabIndex = 4;
			this.grpStep.TabStop = false;
			this.grpStep.Text = HiddenStrings.EEStrings.Get(902842452 ^ 903021260);
			// 
			// txtStep
			// 
			this.txtStep.Location = new System.Drawing.Point(151, 40);
			this.txtStep.Name = HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142271076);
			this.txtStep.Size = new System.Drawing.Size(51, 20);
			this.txtStep.TabIndex = 14;
			this.txtStep.Text = HiddenStrings.EEStrings.Get(1424425023 ^ 1424425479);
			// 
			// cboStep
			// 
			this.cboStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStep.FormattingEnabled = true;
			this.cboStep.Location = new System.Drawing.Point(95, 14);
			this.cboStep.Name = HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272457959);
			this.cboStep.Size = new System.Drawing.Size(164, 21);
			this.cboStep.TabIndex = 12;
			this.cboStep.SelectedIndexChanged += new System.EventHandler(this.cboStep_SelectedIndexChanged);
			// 
			// lblStep1
			// 
			this.lblStep1.Location = new System.Drawing.Point(9, 14);
			this.lblStep1.Name = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735821201);
			this.lblStep1.Size = new System.Drawing.Size(84, 20);
			this.lblStep1.TabIndex = 11;
			this.lblStep1.Text = HiddenStrings.EEStrings.Get(1451493529 ^ 1451566451);
			this.lblStep1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudStep
			// 
			this.nudStep.Location = new System.Drawing.Point(95, 40);
			this.nudStep.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudStep.Name = HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841101171);
			this.nudStep.Size = new System.Drawing.Size(47, 20);
			this.nudStep.TabIndex = 13;
			this.nudStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lblStep2
			// 
			this.lblStep2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStep2.Location = new System.Drawing.Point(9, 40);
			this.lblStep2.Name = HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315744930);
			this.lblStep2.Size = new System.Drawing.Size(84, 20);
			this.lblStep2.TabIndex = 2;
			this.lblStep2.Text = HiddenStrings.EEStrings.Get(703875731 ^ 704055965);
			this.lblStep2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblStep2.UseCompatibleTextRendering = true;
			this.lblStep2.Click += new System.EventHandler(this.lblStep2_Click);
			// 
			// btnOptions
			// 
			this.btnOptions.Location = new System.Drawing.Point(235, 193);
			this.btnOptions.Name = HiddenStrings.EEStrings.Get(unchecked(-(-1142169957)) ^ 1142242193);
			this.btnOptions.Size = new System.Drawing.Size(75, 23);
			this.btnOptions.TabIndex = 8;
			this.btnOptions.Text = HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110348137);
			this.btnOptions.UseVisualStyleBackColor = true;
			this.btnOptions.Visible = false;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(16, 6);
			this.btnOK.Name = HiddenStrings.EEStrings.Get(1247486763 ^ 1247485977);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = HiddenStrings.EEStrings.Get(-731545453 ^ -731544621);
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnListBrowse
			// 
			this.btnListBrowse.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(140242155 ^ 140207673))));
			this.btnListBrowse.Location = new System.Drawing.Point(210, 34);
			this.btnListBrowse.Name = HiddenStrings.EEStrings.Get(-2130204973 ^ -2130194577);
			this.btnListBrowse.Size = new System.Drawing.Size(29, 23);
			this.btnListBrowse.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnListBrowse, HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34402289));
			this.btnListBrowse.UseVisualStyleBackColor = true;
			this.btnListBrowse.Click += new System.EventHandler(this.btnListBrowse_Click);
			// 
			// cboUnused
			// 
			this.cboUnused.Location = new System.Drawing.Point(0, 0);
			this.cboUnused.Name = HiddenStrings.EEStrings.Get(unchecked(1004306901 + -166119206) ^ 838087151);
			this.cboUnused.Size = new System.Drawing.Size(121, 21);
			this.cboUnused.TabIndex = 0;
			// 
			// lblUnused
			// 
			this.lblUnused.Location = new System.Drawing.Point(0, 0);
			this.lblUnused.Name = HiddenStrings.EEStrings.Get(1247486763 ^ 1247487605);
			this.lblUnused.Size = new System.Drawing.Size(100, 23);
			this.lblUnused.TabIndex = 0;
			// 
			// grpList
			// 
			this.grpList.Controls.Add(this.btnListClear);
			this.grpList.Controls.Add(this.btnListAdd);
			this.grpList.Controls.Add(this.btnListRemove);
			this.grpList.Controls.Add(this.lstItems);
			this.grpList.Controls.Add(this.btnListBrowse);
			this.grpList.Location = new System.Drawing.Point(12, 180);
			this.grpList.Name = HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110348185);
			this.grpList.Size = new System.Drawing.Size(249, 210);
			this.grpList.TabIndex = 5;
			this.grpList.TabStop = false;
			this.grpList.Text = HiddenStrings.EEStrings.Get(unchecked(1004306901 + -166119206) ^ 838218551);
			// 
			// btnListClear
			// 
			this.btnListClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnListClear.Location = new System.Drawing.Point(210, 159);
			this.btnListClear.Name = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735723893);
			this.btnListClear.Size = new System.Drawing.Size(29, 23);
			this.btnListClear.TabIndex = 9;
			this.btnListClear.Text = HiddenStrings.EEStrings.Get(435681046 ^ 435453636);
			this.btnListClear.UseVisualStyleBackColor = true;
			this.btnListClear.Click += new System.EventHandler(this.btnListClear_Click);
			// 
			// btnListAdd
			// 
			this.btnListAdd.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462408750))));
			this.btnListAdd.Location = new System.Drawing.Point(210, 76);
			this.btnListAdd.Name = HiddenStrings.EEStrings.Get(-681744763 ^ -681709653);
			this.btnListAdd.Size = new System.Drawing.Size(29, 23);
			this.btnListAdd.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnListAdd, HiddenStrings.EEStrings.Get(1812863419 ^ 802984910 ^ 1137771433));
			this.btnListAdd.UseVisualStyleBackColor = true;
			this.btnListAdd.Click += new System.EventHandler(this.btnListAdd_Click);
			// 
			// btnListRemove
			// 
			this.btnListRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnListRemove.Location = new System.Drawing.Point(210, 119);
			this.btnListRemove.Name = HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259474384);
			this.btnListRemove.Size = new System.Drawing.Size(29, 23);
			this.btnListRemove.TabIndex = 8;
			this.btnListRemove.Text = HiddenStrings.EEStrings.Get(1260025738 ^ 1259994536);
			this.btnListRemove.UseVisualStyleBackColor = true;
			this.btnListRemove.Click += new System.EventHandler(this.btnListRemove_Click);
			// 
			// lstItems
			// 
			this.lstItems.FormattingEnabled = true;
			this.lstItems.HorizontalScrollbar = true;
			this.lstItems.Location = new System.Drawing.Point(3, 16);
			this.lstItems.Name = HiddenStrings.EEStrings.Get(435681046 ^ 435453242);
			this.lstItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstItems.Size = new System.Drawing.Size(201, 186);
			this.lstItems.TabIndex = 5;
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			this.lstItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseUp);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Location = new System.Drawing.Point(72, 6);
			this.btnSave.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424448619);
			this.btnSave.Size = new System.Drawing.Size(54, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = HiddenStrings.EEStrings.Get(1451493529 ^ 1451721433);
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnLoad.Location = new System.Drawing.Point(12, 6);
			this.btnLoad.Name = HiddenStrings.EEStrings.Get(unchecked(1004306901 + -166119206) ^ 838194133);
			this.btnLoad.Size = new System.Drawing.Size(54, 23);
			this.btnLoad.TabIndex = 6;
			this.btnLoad.Text = HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507143614);
			this.btnLoad.UseVisualStyleBackColor = true;
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// lblRangeFrom
			// 
			this.lblRangeFrom.Location = new System.Drawing.Point(6, 18);
			this.lblRangeFrom.Name = HiddenStrings.EEStrings.Get(1451493529 ^ 1451494283);
			this.lblRangeFrom.Size = new System.Drawing.Size(74, 20);
			this.lblRangeFrom.TabIndex = 1;
			this.lblRangeFrom.Text = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208257734);
			this.lblRangeFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRangeFrom
			// 
			this.txtRangeFrom.Location = new System.Drawing.Point(82, 18);
			this.txtRangeFrom.Name = HiddenStrings.EEStrings.Get(1189325770 ^ 1189305176);
			this.txtRangeFrom.Size = new System.Drawing.Size(77, 20);
			this.txtRangeFrom.TabIndex = 2;
			this.txtRangeFrom.Text = HiddenStrings.EEStrings.Get(968233399 ^ 968233871);
			this.txtRangeFrom.TextChanged += new System.EventHandler(this.txtRangeFrom_TextChanged);
			// 
			// txtRangeTo
			// 
			this.txtRangeTo.Location = new System.Drawing.Point(82, 44);
			this.txtRangeTo.Name = HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24544912);
			this.txtRangeTo.Size = new System.Drawing.Size(77, 20);
			this.txtRangeTo.TabIndex = 5;
			this.txtRangeTo.Text = HiddenStrings.EEStrings.Get(1384072543 ^ 1384073063);
			this.txtRangeTo.TextChanged += new System.EventHandler(this.txtRangeTo_TextChanged);
			// 
			// grpRange
			// 
			this.grpRange.Controls.Add(this.txtRangeFromInfo);
			this.grpRange.Controls.Add(this.txtRangeToInfo);
			this.grpRange.Controls.Add(this.lblRangeTo);
			this.grpRange.Controls.Add(this.txtRangeFrom);
			this.grpRange.Controls.Add(this.txtRangeTo);
			this.grpRange.Controls.Add(this.lblRangeFrom);
			this.grpRange.Location = new System.Drawing.Point(255, 0);
			this.grpRange.Name = HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767513721);
			this.grpRange.Size = new System.Drawing.Size(328, 75);
			this.grpRange.TabIndex = 2;
			this.grpRange.TabStop = false;
			this.grpRange.Text = HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110271553);
			// 
			// txtRangeFromInfo
			// 
			this.txtRangeFromInfo.Font = new System.Drawing.Font(HiddenStrings.EEStrings.Get(1926056488 ^ 1926056958), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRangeFromInfo.Location = new System.Drawing.Point(165, 18);
			this.txtRangeFromInfo.Name = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769003970);
			this.txtRangeFromInfo.ReadOnly = true;
			this.txtRangeFromInfo.Size = new System.Drawing.Size(156, 20);
			this.txtRangeFromInfo.TabIndex = 3;
			this.txtRangeFromInfo.Text = HiddenStrings.EEStrings.Get(1260025738 ^ 1260041862);
			// 
			// txtRangeToInfo
			// 
			this.txtRangeToInfo.Font = new System.Drawing.Font(HiddenStrings.EEStrings.Get(-710900204 ^ -710899774), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRangeToInfo.Location = new System.Drawing.Point(165, 44);
			this.txtRangeToInfo.Name = HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841181785);
			this.txtRangeToInfo.ReadOnly = true;
			this.txtRangeToInfo.Size = new System.Drawing.Size(156, 20);
			this.txtRangeToInfo.TabIndex = 6;
			this.txtRangeToInfo.Text = HiddenStrings.EEStrings.Get(1812863419 ^ 802984910 ^ 1137855353);
			// 
			// lblRangeTo
			// 
			this.lblRangeTo.Location = new System.Drawing.Point(9, 44);
			this.lblRangeTo.Name = HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336417748);
			this.lblRangeTo.Size = new System.Drawing.Size(71, 20);
			this.lblRangeTo.TabIndex = 4;
			this.lblRangeTo.Text = HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34598685);
			this.lblRangeTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmsList
			// 
			this.cmsList.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cmsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuListAdd,
			this.mnuListEdit,
			this.mnuListRemove,
			this.mnuListClear,
			this.mnuListExtra});
			this.cmsList.Name = HiddenStrings.EEStrings.Get(unchecked(367687729 - -402334483) ^ 770170014);
			this.cmsList.Size = new System.Drawing.Size(197, 114);
			// 
			// mnuListAdd
			// 
			this.mnuListAdd.Name = HiddenStrings.EEStrings.Get(unchecked(1004306901 + -166119206) ^ 838333103);
			this.mnuListAdd.Size = new System.Drawing.Size(196, 22);
			this.mnuListAdd.Text = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208287432);
			this.mnuListAdd.Click += new System.EventHandler(this.btnListAdd_Click);
			// 
			// mnuListEdit
			// 
			this.mnuListEdit.Name = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742789265);
			this.mnuListEdit.Size = new System.Drawing.Size(196, 22);
			this.mnuListEdit.Text = HiddenStrings.EEStrings.Get(1335921129 << 6 ^ -400428806);
			this.mnuListEdit.Click += new System.EventHandler(this.mnuListEdit_Click);
			// 
			// mnuListRemove
			// 
			this.mnuListRemove.Name = HiddenStrings.EEStrings.Get(~129881141 ^ -129998080);
			this.mnuListRemove.Size = new System.Drawing.Size(196, 22);
			this.mnuListRemove.Text = HiddenStrings.EEStrings.Get(1424425023 ^ 1424312515);
			this.mnuListRemove.Click += new System.EventHandler(this.btnListRemove_Click);
			// 
			// mnuListClear
			// 
			this.mnuListClear.Name = HiddenStrings.EEStrings.Get(-715007528 ^ -714895146);
			this.mnuListClear.Size = new System.Drawing.Size(196, 22);
			this.mnuListClear.Text = HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963655043);
			this.mnuListClear.Click += new System.EventHandler(this.btnListClear_Click);
			// 
			// mnuListExtra
			// 
			this.mnuListExtra.Name = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118140120);
			this.mnuListExtra.Size = new System.Drawing.Size(196, 22);
			this.mnuListExtra.Text = HiddenStrings.EEStrings.Get(429474004 ^ 429542780);
			this.mnuListExtra.Visible = false;
			this.mnuListExtra.Click += new System.EventHandler(this.mnuListExtra_Click);
			// 
			// mnsMain
			// 
			this.mnsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.mnsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile});
			this.mnsMain.Location = new System.Drawing.Point(0, 0);
			this.mnsMain.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424263975);
			this.mnsMain.Size = new System.Drawing.Size(1378, 23);
			this.mnsMain.TabIndex = 33;
			this.mnsMain.Text = HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450857248);
			this.mnsMain.Visible = false;
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFileLoad,
			this.mnuFileSave,
			this.mnuFileSeparator});
			this.mnuFile.Name = HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963770359);
			this.mnuFile.Size = new System.Drawing.Size(37, 19);
			this.mnuFile.Text = HiddenStrings.EEStrings.Get(-1130842100 >> 6 ^ -17700418);
			this.mnuFile.Visible = false;
			// 
			// mnuFileLoad
			// 
			this.mnuFileLoad.Name = HiddenStrings.EEStrings.Get(995032106 ^ 994932550);
			this.mnuFileLoad.Size = new System.Drawing.Size(185, 22);
			this.mnuFileLoad.Text = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121767983);
			this.mnuFileLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Name = HiddenStrings.EEStrings.Get(-1717593296 ^ 1486974028 ^ -1052934988);
			this.mnuFileSave.Size = new System.Drawing.Size(185, 22);
			this.mnuFileSave.Text = HiddenStrings.EEStrings.Get(unchecked(1846382877 - -1512613015) ^ -936001982);
			this.mnuFileSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// mnuFileSeparator
			// 
			this.mnuFileSeparator.Name = HiddenStrings.EEStrings.Get(-1565907339 ^ -1565964613);
			this.mnuFileSeparator.Size = new System.Drawing.Size(182, 6);
			// 
			// grpSeries
			// 
			this.grpSeries.Controls.Add(this.tsSeries);
			this.grpSeries.Controls.Add(this.dgvSeries);
			this.grpSeries.Location = new System.Drawing.Point(12, 12);
			this.grpSeries.Name = HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 319059424);
			this.grpSeries.Size = new System.Drawing.Size(249, 164);
			this.grpSeries.TabIndex = 1;
			this.grpSeries.TabStop = false;
			this.grpSeries.Text = HiddenStrings.EEStrings.Get(1004576597 ^ 1004643333);
			// 
			// tsSeries
			// 
			this.tsSeries.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tsSeries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSeries1,
			this.tsbSeries2,
			this.tssSeries1,
			this.tsbSeries3,
			this.tsbSeries4,
			this.tssSeries2,
			this.tsbSeries5,
			this.tsbSeries6,
			this.tssSeries3,
			this.tslSeries,
			this.tstSeries});
			this.tsSeries.Location = new System.Drawing.Point(3, 16);
			this.tsSeries.Name = HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 273760649);
			this.tsSeries.Size = new System.Drawing.Size(243, 25);
			this.tsSeries.TabIndex = 1;
			this.tsSeries.Text = HiddenStrings.EEStrings.Get(~204069436 ^ -204037445);
			// 
			// tsbSeries1
			// 
			this.tsbSeries1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries1.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(-1810818877 ^ -1810784429))));
			this.tsbSeries1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries1.Name = HiddenStrings.EEStrings.Get(-1592106431 ^ -1592072721);
			this.tsbSeries1.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries1.Text = HiddenStrings.EEStrings.Get(-649676458 >> 6 ^ -10117851);
			this.tsbSeries1.Click += new System.EventHandler(this.tsbSeries1_Click);
			// 
			// tsbSeries2
			// 
			this.tsbSeries2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries2.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(-681744763 ^ -681713287))));
			this.tsbSeries2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries2.Name = HiddenStrings.EEStrings.Get(527848753 ^ 527883565);
			this.tsbSeries2.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries2.Text = HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 319255028);
			this.tsbSeries2.Click += new System.EventHandler(this.tsbSeries2_Click);
			// 
			// tssSeries1
			// 
			this.tssSeries1.Name = HiddenStrings.EEStrings.Get(unchecked(1846382877 - -1512613015) ^ -935936708);
			this.tssSeries1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSeries3
			// 
			this.tsbSeries3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries3.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(-1592106431 ^ -1592071437))));
			this.tsbSeries3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries3.Name = HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295411438);
			this.tsbSeries3.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries3.Text = HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336517680);
			this.tsbSeries3.ToolTipText = HiddenStrings.EEStrings.Get(995032106 ^ 994930794);
			this.tsbSeries3.Click += new System.EventHandler(this.tsbSeries3_Click);
			// 
			// tsbSeries4
			// 
			this.tsbSeries4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries4.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(-628761013 ^ -628702777))));
			this.tsbSeries4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries4.Name = HiddenStrings.EEStrings.Get(1258307930 ^ 1258512102);
			this.tsbSeries4.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries4.Text = HiddenStrings.EEStrings.Get(-2130204973 ^ -2130225223);
			this.tsbSeries4.ToolTipText = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742697375);
			this.tsbSeries4.Click += new System.EventHandler(this.tsbSeries4_Click);
			// 
			// tssSeries2
			// 
			this.tssSeries2.Name = HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700493917);
			this.tssSeries2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSeries5
			// 
			this.tsbSeries5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries5.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(116573156 ^ 116542704))));
			this.tsbSeries5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries5.Name = HiddenStrings.EEStrings.Get(-996008377 ^ -995978895);
			this.tsbSeries5.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries5.Text = HiddenStrings.EEStrings.Get(-942801692 << 5 ^ -105115424);
			this.tsbSeries5.Click += new System.EventHandler(this.tsbSeries5_Click);
			// 
			// tsbSeries6
			// 
			this.tsbSeries6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSeries6.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(1926056488 ^ 1926088018))));
			this.tsbSeries6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbSeries6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSeries6.Name = HiddenStrings.EEStrings.Get(-628761013 ^ -628796969);
			this.tsbSeries6.Size = new System.Drawing.Size(23, 22);
			this.tsbSeries6.Text = HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450858676);
			this.tsbSeries6.Click += new System.EventHandler(this.tsbSeries6_Click);
			// 
			// tssSeries3
			// 
			this.tssSeries3.Name = HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767446803);
			this.tssSeries3.Size = new System.Drawing.Size(6, 25);
			// 
			// tslSeries
			// 
			this.tslSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tslSeries.Image = ((System.Drawing.Image)(resources.GetObject(HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1688157328))));
			this.tslSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tslSeries.Name = HiddenStrings.EEStrings.Get(703875731 ^ 704080515);
			this.tslSeries.Size = new System.Drawing.Size(14, 22);
			this.tslSeries.Text = HiddenStrings.EEStrings.Get(2001387665 ^ 2001292389);
			// 
			// tstSeries
			// 
			this.tstSeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tstSeries.Font = new System.Drawing.Font(HiddenStrings.EEStrings.Get(902842452 ^ 902864714), 9F);
			this.tstSeries.Name = HiddenStrings.EEStrings.Get(968233399 ^ 968203597);
			this.tstSeries.Size = new System.Drawing.Size(38, 25);
			this.tstSeries.Leave += new System.EventHandler(this.tstSeries_Leave);
			this.tstSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstSeries_KeyDown);
			// 
			// dgvSeries
			// 
			this.dgvSeries.AllowUserToAddRows = false;
			this.dgvSeries.AllowUserToResizeRows = false;
			this.dgvSeries.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvSeries.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
			headerCellStyle.Font = new System.Drawing.Font(HiddenStrings.EEStrings.Get(-681744763 ^ -681744557), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSeries.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.dgvSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colSeriesKey,
			this.colSeriesName,
			this.colSeriesCode,
			this.colSeriesValue,
			this.colSeriesSelected});
			this.dgvSeries.Location = new System.Drawing.Point(3, 47);
			this.dgvSeries.Name = HiddenStrings.EEStrings.Get(140242155 ^ 140009977);
			this.dgvSeries.Size = new System.Drawing.Size(236, 114);
			this.dgvSeries.TabIndex = 2;
			this.dgvSeries.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeries_CellClick);
			this.dgvSeries.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeries_CellEndEdit);
			this.dgvSeries.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeries_CellEnter);
			this.dgvSeries.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSeries_CellValueChanged);
			this.dgvSeries.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSeries_DataError);
			this.dgvSeries.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSeries_EditingControlShowing);
			this.dgvSeries.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvSeries_RowPostPaint);
			this.dgvSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSeries_KeyDown);
			this.dgvSeries.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvSeries_KeyUp);
			this.dgvSeries.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvSeries_MouseUp);
			// 
			// colSeriesKey
			// 
			this.colSeriesKey.DataPropertyName = HiddenStrings.EEStrings.Get(91990982 ^ 91948540);
			this.colSeriesKey.HeaderText = HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 951780416);
			this.colSeriesKey.Name = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769008608);
			this.colSeriesKey.ReadOnly = true;
			this.colSeriesKey.Visible = false;
			this.colSeriesKey.Width = 40;
			// 
			// colSeriesName
			// 
			this.colSeriesName.DataPropertyName = HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 273688111);
			this.colSeriesName.HeaderText = HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272616169);
			this.colSeriesName.MaxInputLength = 50;
			this.colSeriesName.Name = HiddenStrings.EEStrings.Get(-1607504012 >> 4 ^ -100562179);
			this.colSeriesName.Width = 50;
			// 
			// colSeriesCode
			// 
			this.colSeriesCode.DataPropertyName = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662355841);
			centerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colSeriesCode.DefaultCellStyle = centerCellStyle;
			this.colSeriesCode.HeaderText = HiddenStrings.EEStrings.Get(-1077998522 ^ -1078017826);
			this.colSeriesCode.MaxInputLength = 20;
			this.colSeriesCode.Name = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074025198);
			this.colSeriesCode.Width = 40;
			// 
			// colSeriesValue
			// 
			this.colSeriesValue.DataPropertyName = HiddenStrings.EEStrings.Get(1496166135 ^ 1496081001);
			this.colSeriesValue.HeaderText = HiddenStrings.EEStrings.Get(-124136686 ^ -124248180);
			this.colSeriesValue.Name = HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 319063506);
			this.colSeriesValue.Width = 40;
			// 
			// colSeriesSelected
			// 
			this.colSeriesSelected.DataPropertyName = HiddenStrings.EEStrings.Get(-465711655 ^ -465682177);
			this.colSeriesSelected.HeaderText = HiddenStrings.EEStrings.Get(1004576597 ^ 1004600923);
			this.colSeriesSelected.Name = HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212238074);
			this.colSeriesSelected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colSeriesSelected.Width = 40;
			// 
			// colAltKey
			// 
			this.colAltKey.DataPropertyName = HiddenStrings.EEStrings.Get(-324982385 ^ -324958283);
			this.colAltKey.HeaderText = HiddenStrings.EEStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193015948);
			this.colAltKey.Name = HiddenStrings.EEStrings.Get(1335921129 << 6 ^ -400363980);
			this.colAltKey.ReadOnly = true;
			this.colAltKey.Width = 40;
			// 
			// colAltName
			// 
			this.colAltName.DataPropertyName = HiddenStrings.EEStrings.Get(-402020454 ^ -402110652);
			this.colAltName.HeaderText = HiddenStrings.EEStrings.Get(1381170779 ^ 1381179013);
			this.colAltName.MaxInputLength = 50;
			this.colAltName.Name = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118076086);
			this.colAltName.Width = 50;
			// 
			// colAltCode
			// 
			this.colAltCode.DataPropertyName = HiddenStrings.EEStrings.Get(-1979914693 ^ -1979897181);
			altCenterCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colAltCode.DefaultCellStyle = altCenterCellStyle;
			this.colAltCode.HeaderText = HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507289448);
			this.colAltCode.MaxInputLength = 20;
			this.colAltCode.Name = HiddenStrings.EEStrings.Get(-1130842100 >> 6 ^ -17631262);
			this.colAltCode.Width = 40;
			// 
			// colAltValue
			// 
			this.colAltValue.DataPropertyName = HiddenStrings.EEStrings.Get(~1867380183 ^ -1867266378);
			this.colAltValue.HeaderText = HiddenStrings.EEStrings.Get(-124136686 ^ -124248180);
			this.colAltValue.Name = HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110281561);
			this.colAltValue.Width = 40;
			// 
			// colAltSelected
			// 
			this.colAltSelected.DataPropertyName = HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259474658);
			this.colAltSelected.HeaderText = HiddenStrings.EEStrings.Get(587445569 ^ -1964034138 ^ -1444092951);
			this.colAltSelected.Name = HiddenStrings.EEStrings.Get(995032106 ^ 994971424);
			this.colAltSelected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colAltSelected.Width = 40;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.grpRange);
			this.pnlTop.Location = new System.Drawing.Point(12, 12);
			this.pnlTop.Name = HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272500217);
			this.pnlTop.Size = new System.Drawing.Size(597, 162);
			this.pnlTop.TabIndex = 1;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlDialogButtons);
			this.pnlBottom.Controls.Add(this.btnLoad);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 505);
			this.pnlBottom.Margin = new System.Windows.Forms.Padding(2);
			this.pnlBottom.Name = HiddenStrings.EEStrings.Get(1191104363 ^ 1191086881);
			this.pnlBottom.Size = new System.Drawing.Size(1307, 40);
			this.pnlBottom.TabIndex = 34;
			// 
			// pnlDialogButtons
			// 
			this.pnlDialogButtons.Controls.Add(this.btnOK);
			this.pnlDialogButtons.Controls.Add(this.btnCancel);
			this.pnlDialogButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlDialogButtons.Location = new System.Drawing.Point(1099, 0);
			this.pnlDialogButtons.Margin = new System.Windows.Forms.Padding(2);
			this.pnlDialogButtons.Name = HiddenStrings.EEStrings.Get(-289089772 ^ -289118498);
			this.pnlDialogButtons.Size = new System.Drawing.Size(208, 40);
			this.pnlDialogButtons.TabIndex = 0;
			// 
			// frmExtractTS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1307, 545);
			this.Controls.Add(this.grpSeries);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.mnsMain);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.grpList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718481292);
			this.Text = HiddenStrings.EEStrings.Get(unchecked(1846382877 - -1512613015) ^ -936031850);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmExtractTS_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExtractTS_HelpRequested);
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.grpAdvanced.ResumeLayout(false);
			this.grpOutput.ResumeLayout(false);
			this.grpUnits.ResumeLayout(false);
			this.grpValue.ResumeLayout(false);
			this.grpValue.PerformLayout();
			this.grpMode.ResumeLayout(false);
			this.grpMode.PerformLayout();
			this.grpSelection.ResumeLayout(false);
			this.grpFormat.ResumeLayout(false);
			this.grpFormat.PerformLayout();
			this.grpSource.ResumeLayout(false);
			this.grpSource.PerformLayout();
			this.grpStep.ResumeLayout(false);
			this.grpStep.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
			this.grpList.ResumeLayout(false);
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			this.cmsList.ResumeLayout(false);
			this.mnsMain.ResumeLayout(false);
			this.mnsMain.PerformLayout();
			this.grpSeries.ResumeLayout(false);
			this.grpSeries.PerformLayout();
			this.tsSeries.ResumeLayout(false);
			this.tsSeries.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSeries)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
