using System.Windows.Forms;

namespace EVRALIX.EE
{
    partial class frmBcJetPlume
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblUpCell = new System.Windows.Forms.Label();
            this.txtUpCell = new System.Windows.Forms.TextBox();
            this.lblUpCol = new System.Windows.Forms.Label();
            this.txtUpRow = new System.Windows.Forms.TextBox();
            this.lblDJET = new System.Windows.Forms.Label();
            this.txtNPORT = new System.Windows.Forms.TextBox();
            this.txtDJET = new System.Windows.Forms.TextBox();
            this.lblUpRow = new System.Windows.Forms.Label();
            this.txtUpCol = new System.Windows.Forms.TextBox();
            this.lblNPORT = new System.Windows.Forms.Label();
            this.txtDownCell = new System.Windows.Forms.TextBox();
            this.lblDownCol = new System.Windows.Forms.Label();
            this.txtDownRow = new System.Windows.Forms.TextBox();
            this.lblUpDepth = new System.Windows.Forms.Label();
            this.lblDownRow = new System.Windows.Forms.Label();
            this.txtNumWRSeries = new System.Windows.Forms.TextBox();
            this.lblNumWRSeries = new System.Windows.Forms.Label();
            this.txtNUDJP = new System.Windows.Forms.TextBox();
            this.lblNUDJP = new System.Windows.Forms.Label();
            this.cboFlowSeries = new System.Windows.Forms.ComboBox();
            this.cboWRSeries = new System.Windows.Forms.ComboBox();
            this.lblWRSeries = new System.Windows.Forms.Label();
            this.lblFlowSeries = new System.Windows.Forms.Label();
            this.txtNumQSeries = new System.Windows.Forms.TextBox();
            this.txtNumGroups = new System.Windows.Forms.TextBox();
            this.lblNumQSeries = new System.Windows.Forms.Label();
            this.lblNumGroups = new System.Windows.Forms.Label();
            this.btnEditFlowSeries = new System.Windows.Forms.Button();
            this.lblJetType = new System.Windows.Forms.Label();
            this.cboJetType = new System.Windows.Forms.ComboBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtUpDepth = new System.Windows.Forms.TextBox();
            this.txtDownCol = new System.Windows.Forms.TextBox();
            this.lblDownDepth = new System.Windows.Forms.Label();
            this.txtDownDepth = new System.Windows.Forms.TextBox();
            this.txtDownBottom = new System.Windows.Forms.TextBox();
            this.lblDownBottom = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.rdoQWRSER = new System.Windows.Forms.RadioButton();
            this.rdoQSER = new System.Windows.Forms.RadioButton();
            this.rdoConstantQ = new System.Windows.Forms.RadioButton();
            this.lblFPREF = new System.Windows.Forms.Label();
            this.grpMassInflux = new System.Windows.Forms.GroupBox();
            this.tabConcentration = new System.Windows.Forms.TabControl();
            this.tabTimeVarying = new System.Windows.Forms.TabPage();
            this.grpTimeVarying = new System.Windows.Forms.GroupBox();
            this.dgvTimeVarying = new System.Windows.Forms.DataGridView();
            this.tabConstant = new System.Windows.Forms.TabPage();
            this.grpConstant = new System.Windows.Forms.GroupBox();
            this.dgvConstant = new System.Windows.Forms.DataGridView();
            this.colConstantName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstantValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpVariables = new System.Windows.Forms.GroupBox();
            this.txtDJPER = new System.Windows.Forms.TextBox();
            this.lblDJPER = new System.Windows.Forms.Label();
            this.txtCFRD = new System.Windows.Forms.TextBox();
            this.lblCFRD = new System.Windows.Forms.Label();
            this.cboStopJet = new System.Windows.Forms.ComboBox();
            this.lblStopJet = new System.Windows.Forms.Label();
            this.cboEntrainment = new System.Windows.Forms.ComboBox();
            this.lblEntrainment = new System.Windows.Forms.Label();
            this.btnEditWRSeries = new System.Windows.Forms.Button();
            this.lblDownCell = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.grpIntervals = new System.Windows.Forms.GroupBox();
            this.txtNJPMX = new System.Windows.Forms.TextBox();
            this.lblNJPMX = new System.Windows.Forms.Label();
            this.txtNJEL = new System.Windows.Forms.TextBox();
            this.lblNJEL = new System.Windows.Forms.Label();
            this.grpSeries = new System.Windows.Forms.GroupBox();
            this.btnApplyToAll = new System.Windows.Forms.Button();
            this.txtQQJP = new System.Windows.Forms.TextBox();
            this.lblQQJP = new System.Windows.Forms.Label();
            this.btnDistribute = new System.Windows.Forms.Button();
            this.grpAttributes = new System.Windows.Forms.GroupBox();
            this.hsbCell = new System.Windows.Forms.HScrollBar();
            this.grpJetProperties = new System.Windows.Forms.GroupBox();
            this.txtTHJET = new System.Windows.Forms.TextBox();
            this.txtZJET2 = new System.Windows.Forms.TextBox();
            this.txtZJET = new System.Windows.Forms.TextBox();
            this.txtPHJET = new System.Windows.Forms.TextBox();
            this.lblZJET = new System.Windows.Forms.Label();
            this.lblTHJET = new System.Windows.Forms.Label();
            this.lblDiameter = new System.Windows.Forms.Label();
            this.lblPHJET = new System.Windows.Forms.Label();
            this.txtNumCells = new System.Windows.Forms.TextBox();
            this.lblNumCells = new System.Windows.Forms.Label();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.grpUpstream = new System.Windows.Forms.GroupBox();
            this.txtUpBottom = new System.Windows.Forms.TextBox();
            this.lblUpBottom = new System.Windows.Forms.Label();
            this.txtActiveCell = new System.Windows.Forms.TextBox();
            this.lblActiveCell = new System.Windows.Forms.Label();
            this.grpDownstream = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.colConstituent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeries = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEdit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pnlTop.SuspendLayout();
            this.grpMassInflux.SuspendLayout();
            this.tabConcentration.SuspendLayout();
            this.tabTimeVarying.SuspendLayout();
            this.grpTimeVarying.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeVarying)).BeginInit();
            this.tabConstant.SuspendLayout();
            this.grpConstant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstant)).BeginInit();
            this.grpVariables.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.grpIntervals.SuspendLayout();
            this.grpSeries.SuspendLayout();
            this.grpAttributes.SuspendLayout();
            this.grpJetProperties.SuspendLayout();
            this.grpUpstream.SuspendLayout();
            this.grpDownstream.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUpCell
            // 
            this.lblUpCell.Location = new System.Drawing.Point(3, 16);
            this.lblUpCell.Name = "lblUpCell";
            this.lblUpCell.Size = new System.Drawing.Size(40, 20);
            this.lblUpCell.TabIndex = 0;
            this.lblUpCell.Text = "Column:";
            this.lblUpCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUpCell
            // 
            this.txtUpCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpCell.Location = new System.Drawing.Point(49, 16);
            this.txtUpCell.Name = "txtUpCell";
            this.txtUpCell.Size = new System.Drawing.Size(63, 20);
            this.txtUpCell.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtUpCell, "JET PLUME UPSTREAM CELL INDICES");
            this.txtUpCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUpCell_KeyDown);
            this.txtUpCell.Leave += new System.EventHandler(this.txtUpCell_Leave);
            // 
            // lblUpCol
            // 
            this.lblUpCol.Location = new System.Drawing.Point(7, 42);
            this.lblUpCol.Name = "lblUpCol";
            this.lblUpCol.Size = new System.Drawing.Size(36, 20);
            this.lblUpCol.TabIndex = 2;
            this.lblUpCol.Text = "Row:";
            this.lblUpCol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUpRow
            // 
            this.txtUpRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpRow.Location = new System.Drawing.Point(49, 67);
            this.txtUpRow.Name = "txtUpRow";
            this.txtUpRow.Size = new System.Drawing.Size(63, 20);
            this.txtUpRow.TabIndex = 5;
            this.toolTip.SetToolTip(this.txtUpRow, "JET PLUME UPSTREAM CELL INDICES");
            this.txtUpRow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUpRow_KeyDown);
            this.txtUpRow.Leave += new System.EventHandler(this.txtUpRow_Leave);
            // 
            // lblDJET
            // 
            this.lblDJET.Location = new System.Drawing.Point(9, 42);
            this.lblDJET.Name = "lblDJET";
            this.lblDJET.Size = new System.Drawing.Size(155, 20);
            this.lblDJET.TabIndex = 2;
            this.lblDJET.Text = "Jet Length - L (m):";
            this.lblDJET.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNPORT
            // 
            this.txtNPORT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNPORT.Location = new System.Drawing.Point(171, 16);
            this.txtNPORT.Name = "txtNPORT";
            this.txtNPORT.Size = new System.Drawing.Size(63, 20);
            this.txtNPORT.TabIndex = 1;
            // 
            // txtDJET
            // 
            this.txtDJET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDJET.Location = new System.Drawing.Point(171, 42);
            this.txtDJET.Name = "txtDJET";
            this.txtDJET.Size = new System.Drawing.Size(63, 20);
            this.txtDJET.TabIndex = 3;
            // 
            // lblUpRow
            // 
            this.lblUpRow.Location = new System.Drawing.Point(1, 67);
            this.lblUpRow.Name = "lblUpRow";
            this.lblUpRow.Size = new System.Drawing.Size(42, 20);
            this.lblUpRow.TabIndex = 4;
            this.lblUpRow.Text = "Level:";
            this.lblUpRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUpCol
            // 
            this.txtUpCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpCol.Location = new System.Drawing.Point(49, 42);
            this.txtUpCol.Name = "txtUpCol";
            this.txtUpCol.Size = new System.Drawing.Size(63, 20);
            this.txtUpCol.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtUpCol, "JET PLUME UPSTREAM CELL INDICES");
            this.txtUpCol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUpCol_KeyDown);
            this.txtUpCol.Leave += new System.EventHandler(this.txtUpCol_Leave);
            // 
            // lblNPORT
            // 
            this.lblNPORT.Location = new System.Drawing.Point(6, 16);
            this.lblNPORT.Name = "lblNPORT";
            this.lblNPORT.Size = new System.Drawing.Size(158, 20);
            this.lblNPORT.TabIndex = 0;
            this.lblNPORT.Text = "Port Number - NPORT:";
            this.lblNPORT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDownCell
            // 
            this.txtDownCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDownCell.Location = new System.Drawing.Point(62, 16);
            this.txtDownCell.Name = "txtDownCell";
            this.txtDownCell.Size = new System.Drawing.Size(63, 20);
            this.txtDownCell.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtDownCell, "JET PLUME UPSTREAM CELL INDICES");
            this.txtDownCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDownCell_KeyDown);
            this.txtDownCell.Leave += new System.EventHandler(this.txtDownCell_Leave);
            // 
            // lblDownCol
            // 
            this.lblDownCol.Location = new System.Drawing.Point(8, 42);
            this.lblDownCol.Name = "lblDownCol";
            this.lblDownCol.Size = new System.Drawing.Size(52, 20);
            this.lblDownCol.TabIndex = 2;
            this.lblDownCol.Text = "Row:";
            this.lblDownCol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDownRow
            // 
            this.txtDownRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDownRow.Location = new System.Drawing.Point(62, 67);
            this.txtDownRow.Name = "txtDownRow";
            this.txtDownRow.Size = new System.Drawing.Size(63, 20);
            this.txtDownRow.TabIndex = 5;
            this.toolTip.SetToolTip(this.txtDownRow, "WITHDRAWAL CELL INDICES");
            this.txtDownRow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDownRow_KeyUp);
            this.txtDownRow.Leave += new System.EventHandler(this.txtDownRow_Leave);
            // 
            // lblUpDepth
            // 
            this.lblUpDepth.Location = new System.Drawing.Point(4, 118);
            this.lblUpDepth.Name = "lblUpDepth";
            this.lblUpDepth.Size = new System.Drawing.Size(42, 20);
            this.lblUpDepth.TabIndex = 8;
            this.lblUpDepth.Text = "Level:";
            this.lblUpDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDownRow
            // 
            this.lblDownRow.Location = new System.Drawing.Point(8, 67);
            this.lblDownRow.Name = "lblDownRow";
            this.lblDownRow.Size = new System.Drawing.Size(52, 20);
            this.lblDownRow.TabIndex = 4;
            this.lblDownRow.Text = "Level:";
            this.lblDownRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumWRSeries
            // 
            this.txtNumWRSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumWRSeries.Location = new System.Drawing.Point(165, 66);
            this.txtNumWRSeries.Name = "txtNumWRSeries";
            this.txtNumWRSeries.ReadOnly = true;
            this.txtNumWRSeries.Size = new System.Drawing.Size(43, 20);
            this.txtNumWRSeries.TabIndex = 5;
            // 
            // lblNumWRSeries
            // 
            this.lblNumWRSeries.Location = new System.Drawing.Point(7, 66);
            this.lblNumWRSeries.Name = "lblNumWRSeries";
            this.lblNumWRSeries.Size = new System.Drawing.Size(155, 20);
            this.lblNumWRSeries.TabIndex = 4;
            this.lblNumWRSeries.Text = "Number of Data Series:";
            this.lblNumWRSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNUDJP
            // 
            this.txtNUDJP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNUDJP.Location = new System.Drawing.Point(278, 177);
            this.txtNUDJP.Name = "txtNUDJP";
            this.txtNUDJP.Size = new System.Drawing.Size(80, 20);
            this.txtNUDJP.TabIndex = 13;
            // 
            // lblNUDJP
            // 
            this.lblNUDJP.Location = new System.Drawing.Point(3, 175);
            this.lblNUDJP.Name = "lblNUDJP";
            this.lblNUDJP.Size = new System.Drawing.Size(272, 20);
            this.lblNUDJP.TabIndex = 12;
            this.lblNUDJP.Text = "Refresh Rate For Jet Plume Parameters - NUDJP:";
            this.lblNUDJP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboFlowSeries
            // 
            this.cboFlowSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlowSeries.FormattingEnabled = true;
            this.cboFlowSeries.Location = new System.Drawing.Point(92, 20);
            this.cboFlowSeries.Name = "cboFlowSeries";
            this.cboFlowSeries.Size = new System.Drawing.Size(133, 21);
            this.cboFlowSeries.TabIndex = 1;
            // 
            // cboWRSeries
            // 
            this.cboWRSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWRSeries.FormattingEnabled = true;
            this.cboWRSeries.Location = new System.Drawing.Point(92, 50);
            this.cboWRSeries.Name = "cboWRSeries";
            this.cboWRSeries.Size = new System.Drawing.Size(133, 21);
            this.cboWRSeries.TabIndex = 4;
            // 
            // lblWRSeries
            // 
            this.lblWRSeries.Location = new System.Drawing.Point(6, 50);
            this.lblWRSeries.Name = "lblWRSeries";
            this.lblWRSeries.Size = new System.Drawing.Size(84, 21);
            this.lblWRSeries.TabIndex = 3;
            this.lblWRSeries.Text = "Using Series";
            this.lblWRSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlowSeries
            // 
            this.lblFlowSeries.Location = new System.Drawing.Point(6, 20);
            this.lblFlowSeries.Name = "lblFlowSeries";
            this.lblFlowSeries.Size = new System.Drawing.Size(84, 21);
            this.lblFlowSeries.TabIndex = 0;
            this.lblFlowSeries.Text = "From Series";
            this.lblFlowSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumQSeries
            // 
            this.txtNumQSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumQSeries.Location = new System.Drawing.Point(165, 40);
            this.txtNumQSeries.Name = "txtNumQSeries";
            this.txtNumQSeries.ReadOnly = true;
            this.txtNumQSeries.Size = new System.Drawing.Size(43, 20);
            this.txtNumQSeries.TabIndex = 3;
            // 
            // txtNumGroups
            // 
            this.txtNumGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumGroups.Location = new System.Drawing.Point(165, 15);
            this.txtNumGroups.Name = "txtNumGroups";
            this.txtNumGroups.ReadOnly = true;
            this.txtNumGroups.Size = new System.Drawing.Size(43, 20);
            this.txtNumGroups.TabIndex = 1;
            // 
            // lblNumQSeries
            // 
            this.lblNumQSeries.Location = new System.Drawing.Point(7, 40);
            this.lblNumQSeries.Name = "lblNumQSeries";
            this.lblNumQSeries.Size = new System.Drawing.Size(155, 20);
            this.lblNumQSeries.TabIndex = 2;
            this.lblNumQSeries.Text = "Number of Q Series:";
            this.lblNumQSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumGroups
            // 
            this.lblNumGroups.Location = new System.Drawing.Point(7, 15);
            this.lblNumGroups.Name = "lblNumGroups";
            this.lblNumGroups.Size = new System.Drawing.Size(155, 20);
            this.lblNumGroups.TabIndex = 0;
            this.lblNumGroups.Text = "Number of Q Groups:";
            this.lblNumGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditFlowSeries
            // 
            this.btnEditFlowSeries.Location = new System.Drawing.Point(230, 19);
            this.btnEditFlowSeries.Name = "btnEditFlowSeries";
            this.btnEditFlowSeries.Size = new System.Drawing.Size(37, 23);
            this.btnEditFlowSeries.TabIndex = 2;
            this.btnEditFlowSeries.Text = "Edit";
            this.toolTip.SetToolTip(this.btnEditFlowSeries, "ADD NEW FLOW DATA SERIES");
            this.btnEditFlowSeries.UseVisualStyleBackColor = true;
            this.btnEditFlowSeries.Click += new System.EventHandler(this.btnEditFlowSeries_Click);
            // 
            // lblJetType
            // 
            this.lblJetType.Location = new System.Drawing.Point(6, 45);
            this.lblJetType.Name = "lblJetType";
            this.lblJetType.Size = new System.Drawing.Size(131, 20);
            this.lblJetType.TabIndex = 2;
            this.lblJetType.Text = "Jet Type:";
            this.lblJetType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboJetType
            // 
            this.cboJetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJetType.FormattingEnabled = true;
            this.cboJetType.Items.AddRange(new object[] {
            "Point Source Buoyant Jet - ICAL = 0",
            "SSPM, Fresh Water Coflow - ICAL = 1",
            "SSPM, Salt Water Coflow - ICAL = 2"});
            this.cboJetType.Location = new System.Drawing.Point(143, 45);
            this.cboJetType.Name = "cboJetType";
            this.cboJetType.Size = new System.Drawing.Size(215, 21);
            this.cboJetType.TabIndex = 3;
            this.cboJetType.SelectedIndexChanged += new System.EventHandler(this.cboJetType_SelectedIndexChanged);
            // 
            // txtGroupName
            // 
            this.txtGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.Location = new System.Drawing.Point(143, 19);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(215, 20);
            this.txtGroupName.TabIndex = 1;
            this.txtGroupName.TextChanged += new System.EventHandler(this.txtGroupName_TextChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.Location = new System.Drawing.Point(6, 19);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(131, 20);
            this.lblGroupName.TabIndex = 0;
            this.lblGroupName.Text = "Jet Plume Name:";
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUpDepth
            // 
            this.txtUpDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpDepth.Location = new System.Drawing.Point(49, 118);
            this.txtUpDepth.Name = "txtUpDepth";
            this.txtUpDepth.ReadOnly = true;
            this.txtUpDepth.Size = new System.Drawing.Size(63, 20);
            this.txtUpDepth.TabIndex = 9;
            // 
            // txtDownCol
            // 
            this.txtDownCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDownCol.Location = new System.Drawing.Point(62, 42);
            this.txtDownCol.Name = "txtDownCol";
            this.txtDownCol.Size = new System.Drawing.Size(63, 20);
            this.txtDownCol.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtDownCol, "JET PLUME UPSTREAM CELL INDICES");
            this.txtDownCol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDownCol_KeyDown);
            this.txtDownCol.Leave += new System.EventHandler(this.txtDownCol_Leave);
            // 
            // lblDownDepth
            // 
            this.lblDownDepth.Location = new System.Drawing.Point(4, 118);
            this.lblDownDepth.Name = "lblDownDepth";
            this.lblDownDepth.Size = new System.Drawing.Size(56, 20);
            this.lblDownDepth.TabIndex = 8;
            this.lblDownDepth.Text = "Bottom:";
            this.lblDownDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDownDepth
            // 
            this.txtDownDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDownDepth.Location = new System.Drawing.Point(62, 118);
            this.txtDownDepth.Name = "txtDownDepth";
            this.txtDownDepth.ReadOnly = true;
            this.txtDownDepth.Size = new System.Drawing.Size(63, 20);
            this.txtDownDepth.TabIndex = 9;
            // 
            // txtDownBottom
            // 
            this.txtDownBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDownBottom.Location = new System.Drawing.Point(62, 92);
            this.txtDownBottom.Name = "txtDownBottom";
            this.txtDownBottom.ReadOnly = true;
            this.txtDownBottom.Size = new System.Drawing.Size(63, 20);
            this.txtDownBottom.TabIndex = 7;
            // 
            // lblDownBottom
            // 
            this.lblDownBottom.Location = new System.Drawing.Point(1, 92);
            this.lblDownBottom.Name = "lblDownBottom";
            this.lblDownBottom.Size = new System.Drawing.Size(59, 20);
            this.lblDownBottom.TabIndex = 6;
            this.lblDownBottom.Text = "Top:";
            this.lblDownBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.rdoQWRSER);
            this.pnlTop.Controls.Add(this.rdoQSER);
            this.pnlTop.Controls.Add(this.rdoConstantQ);
            this.pnlTop.Controls.Add(this.lblFPREF);
            this.pnlTop.Controls.Add(this.grpMassInflux);
            this.pnlTop.Controls.Add(this.txtNumWRSeries);
            this.pnlTop.Controls.Add(this.lblNumWRSeries);
            this.pnlTop.Controls.Add(this.grpVariables);
            this.pnlTop.Controls.Add(this.txtNumQSeries);
            this.pnlTop.Controls.Add(this.txtNumGroups);
            this.pnlTop.Controls.Add(this.lblNumQSeries);
            this.pnlTop.Controls.Add(this.lblNumGroups);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(891, 299);
            this.pnlTop.TabIndex = 21;
            // 
            // rdoQWRSER
            // 
            this.rdoQWRSER.Location = new System.Drawing.Point(230, 73);
            this.rdoQWRSER.Name = "rdoQWRSER";
            this.rdoQWRSER.Size = new System.Drawing.Size(97, 17);
            this.rdoQWRSER.TabIndex = 44;
            this.rdoQWRSER.Text = "QWRSER";
            this.toolTip.SetToolTip(this.rdoQWRSER, "Dynamic Concentration Boundary");
            this.rdoQWRSER.UseVisualStyleBackColor = true;
            this.rdoQWRSER.CheckedChanged += new System.EventHandler(this.rdoQWRSER_CheckedChanged);
            // 
            // rdoQSER
            // 
            this.rdoQSER.Location = new System.Drawing.Point(230, 53);
            this.rdoQSER.Name = "rdoQSER";
            this.rdoQSER.Size = new System.Drawing.Size(97, 17);
            this.rdoQSER.TabIndex = 45;
            this.rdoQSER.Text = "QSER";
            this.toolTip.SetToolTip(this.rdoQSER, "Wet Cells");
            this.rdoQSER.UseVisualStyleBackColor = true;
            this.rdoQSER.CheckedChanged += new System.EventHandler(this.rdoQSER_CheckedChanged);
            // 
            // rdoConstantQ
            // 
            this.rdoConstantQ.Location = new System.Drawing.Point(230, 33);
            this.rdoConstantQ.Name = "rdoConstantQ";
            this.rdoConstantQ.Size = new System.Drawing.Size(97, 17);
            this.rdoConstantQ.TabIndex = 46;
            this.rdoConstantQ.Text = "Constant Q";
            this.toolTip.SetToolTip(this.rdoConstantQ, "Package Size");
            this.rdoConstantQ.UseVisualStyleBackColor = true;
            this.rdoConstantQ.CheckedChanged += new System.EventHandler(this.rdoConstantQ_CheckedChanged);
            // 
            // lblFPREF
            // 
            this.lblFPREF.AutoSize = true;
            this.lblFPREF.Location = new System.Drawing.Point(227, 17);
            this.lblFPREF.Name = "lblFPREF";
            this.lblFPREF.Size = new System.Drawing.Size(94, 13);
            this.lblFPREF.TabIndex = 6;
            this.lblFPREF.Text = "FPREF";
            // 
            // grpMassInflux
            // 
            this.grpMassInflux.Controls.Add(this.tabConcentration);
            this.grpMassInflux.Location = new System.Drawing.Point(382, 3);
            this.grpMassInflux.Name = "grpMassInflux";
            this.grpMassInflux.Size = new System.Drawing.Size(497, 291);
            this.grpMassInflux.TabIndex = 10;
            this.grpMassInflux.TabStop = false;
            this.grpMassInflux.Text = "Jet Mass Influx Group";
            // 
            // tabConcentration
            // 
            this.tabConcentration.Controls.Add(this.tabTimeVarying);
            this.tabConcentration.Controls.Add(this.tabConstant);
            this.tabConcentration.Location = new System.Drawing.Point(6, 18);
            this.tabConcentration.Name = "tabConcentration";
            this.tabConcentration.SelectedIndex = 0;
            this.tabConcentration.Size = new System.Drawing.Size(477, 267);
            this.tabConcentration.TabIndex = 1;
            // 
            // tabTimeVarying
            // 
            this.tabTimeVarying.Controls.Add(this.grpTimeVarying);
            this.tabTimeVarying.Location = new System.Drawing.Point(4, 22);
            this.tabTimeVarying.Name = "tabTimeVarying";
            this.tabTimeVarying.Padding = new System.Windows.Forms.Padding(3);
            this.tabTimeVarying.Size = new System.Drawing.Size(469, 241);
            this.tabTimeVarying.TabIndex = 0;
            this.tabTimeVarying.Text = "Constant";
            this.tabTimeVarying.UseVisualStyleBackColor = true;
            // 
            // grpTimeVarying
            // 
            this.grpTimeVarying.Controls.Add(this.dgvTimeVarying);
            this.grpTimeVarying.Location = new System.Drawing.Point(6, 7);
            this.grpTimeVarying.Name = "grpTimeVarying";
            this.grpTimeVarying.Size = new System.Drawing.Size(418, 225);
            this.grpTimeVarying.TabIndex = 0;
            this.grpTimeVarying.TabStop = false;
            this.grpTimeVarying.Text = "Time Variable";
            // 
            // dgvTimeVarying
            // 
            this.dgvTimeVarying.AllowUserToAddRows = false;
            this.dgvTimeVarying.AllowUserToDeleteRows = false;
            this.dgvTimeVarying.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTimeVarying.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colConstituent,
            this.colSeries,
            this.colEdit});
            this.dgvTimeVarying.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTimeVarying.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvTimeVarying.Location = new System.Drawing.Point(3, 16);
            this.dgvTimeVarying.Name = "dgvTimeVarying";
            this.dgvTimeVarying.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTimeVarying.Size = new System.Drawing.Size(412, 206);
            this.dgvTimeVarying.TabIndex = 1;
            this.dgvTimeVarying.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTimeVarying_CellContentClick);
            this.dgvTimeVarying.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTimeVarying_CellEndEdit);
            this.dgvTimeVarying.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvTimeVarying_EditingControlShowing);
            // 
            // tabConstant
            // 
            this.tabConstant.Controls.Add(this.grpConstant);
            this.tabConstant.Location = new System.Drawing.Point(4, 22);
            this.tabConstant.Name = "tabConstant";
            this.tabConstant.Padding = new System.Windows.Forms.Padding(3);
            this.tabConstant.Size = new System.Drawing.Size(469, 241);
            this.tabConstant.TabIndex = 1;
            this.tabConstant.Text = "Stochastic";
            this.tabConstant.UseVisualStyleBackColor = true;
            // 
            // grpConstant
            // 
            this.grpConstant.Controls.Add(this.dgvConstant);
            this.grpConstant.Location = new System.Drawing.Point(6, 6);
            this.grpConstant.Name = "grpConstant";
            this.grpConstant.Size = new System.Drawing.Size(418, 226);
            this.grpConstant.TabIndex = 2;
            this.grpConstant.TabStop = false;
            this.grpConstant.Text = "Value Variable";
            // 
            // dgvConstant
            // 
            this.dgvConstant.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConstant.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colConstantName,
            this.colConstantValue});
            // Set once the columns are in (Mono sizes each added column against cells its rows do not have yet).
            this.dgvConstant.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvConstant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConstant.Location = new System.Drawing.Point(3, 16);
            this.dgvConstant.Name = "dgvConstant";
            this.dgvConstant.Size = new System.Drawing.Size(412, 207);
            this.dgvConstant.TabIndex = 3;
            // 
            // colConstantName
            // 
            this.colConstantName.Frozen = true;
            this.colConstantName.HeaderText = "Constant";
            this.colConstantName.Name = "colConstantName";
            this.colConstantName.ReadOnly = true;
            this.colConstantName.Width = 85;
            // 
            // colConstantValue
            // 
            this.colConstantValue.HeaderText = "Value";
            this.colConstantValue.MaxInputLength = 15;
            this.colConstantValue.Name = "colConstantValue";
            this.colConstantValue.Width = 59;
            // 
            // grpVariables
            // 
            this.grpVariables.Controls.Add(this.txtDJPER);
            this.grpVariables.Controls.Add(this.txtNUDJP);
            this.grpVariables.Controls.Add(this.lblDJPER);
            this.grpVariables.Controls.Add(this.cboJetType);
            this.grpVariables.Controls.Add(this.txtCFRD);
            this.grpVariables.Controls.Add(this.txtGroupName);
            this.grpVariables.Controls.Add(this.lblCFRD);
            this.grpVariables.Controls.Add(this.lblGroupName);
            this.grpVariables.Controls.Add(this.cboStopJet);
            this.grpVariables.Controls.Add(this.lblJetType);
            this.grpVariables.Controls.Add(this.lblStopJet);
            this.grpVariables.Controls.Add(this.lblNUDJP);
            this.grpVariables.Controls.Add(this.cboEntrainment);
            this.grpVariables.Controls.Add(this.lblEntrainment);
            this.grpVariables.Location = new System.Drawing.Point(12, 89);
            this.grpVariables.Name = "grpVariables";
            this.grpVariables.Size = new System.Drawing.Size(364, 207);
            this.grpVariables.TabIndex = 9;
            this.grpVariables.TabStop = false;
            this.grpVariables.Text = "Variables";
            // 
            // txtDJPER
            // 
            this.txtDJPER.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDJPER.Location = new System.Drawing.Point(278, 152);
            this.txtDJPER.Name = "txtDJPER";
            this.txtDJPER.Size = new System.Drawing.Size(80, 20);
            this.txtDJPER.TabIndex = 11;
            // 
            // lblDJPER
            // 
            this.lblDJPER.Location = new System.Drawing.Point(7, 150);
            this.lblDJPER.Name = "lblDJPER";
            this.lblDJPER.Size = new System.Drawing.Size(268, 20);
            this.lblDJPER.TabIndex = 10;
            this.lblDJPER.Text = "Averaging Period (Days) For Package Size - DJPER:";
            this.lblDJPER.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCFRD
            // 
            this.txtCFRD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCFRD.Location = new System.Drawing.Point(278, 126);
            this.txtCFRD.Name = "txtCFRD";
            this.txtCFRD.Size = new System.Drawing.Size(80, 20);
            this.txtCFRD.TabIndex = 9;
            this.toolTip.SetToolTip(this.txtCFRD, "Package Size  - CFRD");
            // 
            // lblCFRD
            // 
            this.lblCFRD.Location = new System.Drawing.Point(3, 124);
            this.lblCFRD.Name = "lblCFRD";
            this.lblCFRD.Size = new System.Drawing.Size(272, 20);
            this.lblCFRD.TabIndex = 8;
            this.lblCFRD.Text = "Package Size (Multiplication Factor) - CFRD:";
            this.lblCFRD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboStopJet
            // 
            this.cboStopJet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopJet.FormattingEnabled = true;
            this.cboStopJet.Items.AddRange(new object[] {
            "Never - 0",
            "Neutral Buoyancy - 1",
            "Already Initialized - 2"});
            this.cboStopJet.Location = new System.Drawing.Point(143, 99);
            this.cboStopJet.Name = "cboStopJet";
            this.cboStopJet.Size = new System.Drawing.Size(215, 21);
            this.cboStopJet.TabIndex = 7;
            // 
            // lblStopJet
            // 
            this.lblStopJet.Location = new System.Drawing.Point(6, 99);
            this.lblStopJet.Name = "lblStopJet";
            this.lblStopJet.Size = new System.Drawing.Size(131, 20);
            this.lblStopJet.TabIndex = 6;
            this.lblStopJet.Text = "Stop Jet Computation - ISTJP:";
            this.lblStopJet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboEntrainment
            // 
            this.cboEntrainment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntrainment.FormattingEnabled = true;
            this.cboEntrainment.Items.AddRange(new object[] {
            "Free Entrainment (\'0\')",
            "Specified by User (\'1\')",
            "Vertical Velocity Gradient (\'2\')"});
            this.cboEntrainment.Location = new System.Drawing.Point(143, 72);
            this.cboEntrainment.Name = "cboEntrainment";
            this.cboEntrainment.Size = new System.Drawing.Size(215, 21);
            this.cboEntrainment.TabIndex = 5;
            // 
            // lblEntrainment
            // 
            this.lblEntrainment.Location = new System.Drawing.Point(6, 72);
            this.lblEntrainment.Name = "lblEntrainment";
            this.lblEntrainment.Size = new System.Drawing.Size(131, 20);
            this.lblEntrainment.TabIndex = 4;
            this.lblEntrainment.Text = "Entrainment - ISENT:";
            this.lblEntrainment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditWRSeries
            // 
            this.btnEditWRSeries.Location = new System.Drawing.Point(230, 49);
            this.btnEditWRSeries.Name = "btnEditWRSeries";
            this.btnEditWRSeries.Size = new System.Drawing.Size(37, 23);
            this.btnEditWRSeries.TabIndex = 5;
            this.btnEditWRSeries.Text = "Edit";
            this.toolTip.SetToolTip(this.btnEditWRSeries, "EDIT CONSTITUENT JET PLUME SERIES");
            this.btnEditWRSeries.UseVisualStyleBackColor = true;
            this.btnEditWRSeries.Click += new System.EventHandler(this.btnEditWRSeries_Click);
            // 
            // lblDownCell
            // 
            this.lblDownCell.Location = new System.Drawing.Point(13, 16);
            this.lblDownCell.Name = "lblDownCell";
            this.lblDownCell.Size = new System.Drawing.Size(47, 20);
            this.lblDownCell.TabIndex = 0;
            this.lblDownCell.Text = "Cell as";
            this.lblDownCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.grpIntervals);
            this.pnlBottom.Controls.Add(this.grpSeries);
            this.pnlBottom.Controls.Add(this.grpAttributes);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Location = new System.Drawing.Point(0, 305);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(879, 278);
            this.pnlBottom.TabIndex = 22;
            // 
            // grpIntervals
            // 
            this.grpIntervals.Controls.Add(this.txtNJPMX);
            this.grpIntervals.Controls.Add(this.lblNJPMX);
            this.grpIntervals.Controls.Add(this.txtNJEL);
            this.grpIntervals.Controls.Add(this.lblNJEL);
            this.grpIntervals.Location = new System.Drawing.Point(556, 143);
            this.grpIntervals.Name = "grpIntervals";
            this.grpIntervals.Size = new System.Drawing.Size(314, 100);
            this.grpIntervals.TabIndex = 39;
            this.grpIntervals.TabStop = false;
            this.grpIntervals.Text = "Computation Intervals";
            // 
            // txtNJPMX
            // 
            this.txtNJPMX.Location = new System.Drawing.Point(122, 46);
            this.txtNJPMX.Name = "txtNJPMX";
            this.txtNJPMX.Size = new System.Drawing.Size(103, 20);
            this.txtNJPMX.TabIndex = 1;
            this.txtNJPMX.Text = "";
            // 
            // lblNJPMX
            // 
            this.lblNJPMX.Location = new System.Drawing.Point(6, 46);
            this.lblNJPMX.Name = "lblNJPMX";
            this.lblNJPMX.Size = new System.Drawing.Size(112, 20);
            this.lblNJPMX.TabIndex = 0;
            this.lblNJPMX.Text = "Max Time - NJPMX:";
            this.lblNJPMX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNJEL
            // 
            this.txtNJEL.Location = new System.Drawing.Point(122, 19);
            this.txtNJEL.Name = "txtNJEL";
            this.txtNJEL.Size = new System.Drawing.Size(103, 20);
            this.txtNJEL.TabIndex = 1;
            this.txtNJEL.Text = "";
            // 
            // lblNJEL
            // 
            this.lblNJEL.Location = new System.Drawing.Point(6, 20);
            this.lblNJEL.Name = "lblNJEL";
            this.lblNJEL.Size = new System.Drawing.Size(112, 20);
            this.lblNJEL.TabIndex = 0;
            this.lblNJEL.Text = "Elapsed Time - NJEL:";
            this.lblNJEL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpSeries
            // 
            this.grpSeries.Controls.Add(this.btnApplyToAll);
            this.grpSeries.Controls.Add(this.txtQQJP);
            this.grpSeries.Controls.Add(this.cboFlowSeries);
            this.grpSeries.Controls.Add(this.cboWRSeries);
            this.grpSeries.Controls.Add(this.lblQQJP);
            this.grpSeries.Controls.Add(this.lblWRSeries);
            this.grpSeries.Controls.Add(this.lblFlowSeries);
            this.grpSeries.Controls.Add(this.btnDistribute);
            this.grpSeries.Controls.Add(this.btnEditWRSeries);
            this.grpSeries.Controls.Add(this.btnEditFlowSeries);
            this.grpSeries.Location = new System.Drawing.Point(556, 8);
            this.grpSeries.Name = "grpSeries";
            this.grpSeries.Size = new System.Drawing.Size(320, 126);
            this.grpSeries.TabIndex = 35;
            this.grpSeries.TabStop = false;
            this.grpSeries.Text = "Entrainment Jets";
            // 
            // btnApplyToAll
            // 
            this.btnApplyToAll.Location = new System.Drawing.Point(272, 19);
            this.btnApplyToAll.Name = "btnApplyToAll";
            this.btnApplyToAll.Size = new System.Drawing.Size(42, 53);
            this.btnApplyToAll.TabIndex = 6;
            this.btnApplyToAll.Text = "Apply to All";
            this.toolTip.SetToolTip(this.btnApplyToAll, "APPLYS CURRENT PARAMETERS TO ALL CELLS");
            this.btnApplyToAll.UseVisualStyleBackColor = true;
            this.btnApplyToAll.Click += new System.EventHandler(this.btnApplyToAll_Click);
            // 
            // txtQQJP
            // 
            this.txtQQJP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQQJP.Location = new System.Drawing.Point(162, 79);
            this.txtQQJP.Name = "txtQQJP";
            this.txtQQJP.Size = new System.Drawing.Size(63, 20);
            this.txtQQJP.TabIndex = 8;
            // 
            // lblQQJP
            // 
            this.lblQQJP.Location = new System.Drawing.Point(9, 79);
            this.lblQQJP.Name = "lblQQJP";
            this.lblQQJP.Size = new System.Drawing.Size(147, 20);
            this.lblQQJP.TabIndex = 7;
            this.lblQQJP.Text = "Constant Discharge  - QQJP:";
            this.lblQQJP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDistribute
            // 
            this.btnDistribute.Location = new System.Drawing.Point(230, 78);
            this.btnDistribute.Name = "btnDistribute";
            this.btnDistribute.Size = new System.Drawing.Size(84, 23);
            this.btnDistribute.TabIndex = 9;
            this.btnDistribute.Text = "Distribute";
            this.toolTip.SetToolTip(this.btnDistribute, "DistributeS TOTAL DISCHARGE");
            this.btnDistribute.UseVisualStyleBackColor = true;
            this.btnDistribute.Click += new System.EventHandler(this.btnDistribute_Click);
            // 
            // grpAttributes
            // 
            this.grpAttributes.Controls.Add(this.hsbCell);
            this.grpAttributes.Controls.Add(this.grpJetProperties);
            this.grpAttributes.Controls.Add(this.txtNumCells);
            this.grpAttributes.Controls.Add(this.lblNumCells);
            this.grpAttributes.Controls.Add(this.btnDeleteAll);
            this.grpAttributes.Controls.Add(this.btnDelete);
            this.grpAttributes.Controls.Add(this.btnAdd);
            this.grpAttributes.Controls.Add(this.grpUpstream);
            this.grpAttributes.Controls.Add(this.txtActiveCell);
            this.grpAttributes.Controls.Add(this.lblActiveCell);
            this.grpAttributes.Controls.Add(this.grpDownstream);
            this.grpAttributes.Location = new System.Drawing.Point(3, 8);
            this.grpAttributes.Name = "grpAttributes";
            this.grpAttributes.Size = new System.Drawing.Size(547, 236);
            this.grpAttributes.TabIndex = 23;
            this.grpAttributes.TabStop = false;
            this.grpAttributes.Text = "Jet Plume Attributes";
            // 
            // hsbCell
            // 
            this.hsbCell.LargeChange = 1;
            this.hsbCell.Location = new System.Drawing.Point(206, 44);
            this.hsbCell.Name = "hsbCell";
            this.hsbCell.Size = new System.Drawing.Size(239, 17);
            this.hsbCell.TabIndex = 31;
            this.hsbCell.ValueChanged += new System.EventHandler(this.hsbCell_ValueChanged);
            // 
            // grpJetProperties
            // 
            this.grpJetProperties.Controls.Add(this.txtTHJET);
            this.grpJetProperties.Controls.Add(this.txtZJET2);
            this.grpJetProperties.Controls.Add(this.txtZJET);
            this.grpJetProperties.Controls.Add(this.txtPHJET);
            this.grpJetProperties.Controls.Add(this.txtNPORT);
            this.grpJetProperties.Controls.Add(this.txtDJET);
            this.grpJetProperties.Controls.Add(this.lblZJET);
            this.grpJetProperties.Controls.Add(this.lblTHJET);
            this.grpJetProperties.Controls.Add(this.lblDiameter);
            this.grpJetProperties.Controls.Add(this.lblPHJET);
            this.grpJetProperties.Controls.Add(this.lblNPORT);
            this.grpJetProperties.Controls.Add(this.lblDJET);
            this.grpJetProperties.Location = new System.Drawing.Point(298, 69);
            this.grpJetProperties.Name = "grpJetProperties";
            this.grpJetProperties.Size = new System.Drawing.Size(243, 154);
            this.grpJetProperties.TabIndex = 34;
            this.grpJetProperties.TabStop = false;
            this.grpJetProperties.Text = "Jet Plume Properties";
            // 
            // txtTHJET
            // 
            this.txtTHJET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTHJET.Location = new System.Drawing.Point(171, 118);
            this.txtTHJET.Name = "txtTHJET";
            this.txtTHJET.Size = new System.Drawing.Size(63, 20);
            this.txtTHJET.TabIndex = 9;
            // 
            // txtZJET2
            // 
            this.txtZJET2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZJET2.Location = new System.Drawing.Point(171, 68);
            this.txtZJET2.Name = "txtZJET2";
            this.txtZJET2.Size = new System.Drawing.Size(63, 20);
            this.txtZJET2.TabIndex = 5;
            // 
            // txtZJET
            // 
            this.txtZJET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZJET.Location = new System.Drawing.Point(171, 67);
            this.txtZJET.Name = "txtZJET";
            this.txtZJET.Size = new System.Drawing.Size(63, 20);
            this.txtZJET.TabIndex = 5;
            // 
            // txtPHJET
            // 
            this.txtPHJET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPHJET.Location = new System.Drawing.Point(171, 93);
            this.txtPHJET.Name = "txtPHJET";
            this.txtPHJET.Size = new System.Drawing.Size(63, 20);
            this.txtPHJET.TabIndex = 7;
            // 
            // lblZJET
            // 
            this.lblZJET.Location = new System.Drawing.Point(9, 68);
            this.lblZJET.Name = "lblZJET";
            this.lblZJET.Size = new System.Drawing.Size(155, 20);
            this.lblZJET.TabIndex = 4;
            this.lblZJET.Text = "Vertical Jet Velocity (m/s) - ZJET:";
            this.lblZJET.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTHJET
            // 
            this.lblTHJET.Location = new System.Drawing.Point(6, 118);
            this.lblTHJET.Name = "lblTHJET";
            this.lblTHJET.Size = new System.Drawing.Size(158, 20);
            this.lblTHJET.TabIndex = 8;
            this.lblTHJET.Text = "Jet Temperature (C or F) - THJET:";
            this.lblTHJET.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiameter
            // 
            this.lblDiameter.Location = new System.Drawing.Point(37, 69);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(109, 20);
            this.lblDiameter.TabIndex = 4;
            this.lblDiameter.Text = "Jet Diameter (m):";
            this.lblDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPHJET
            // 
            this.lblPHJET.Location = new System.Drawing.Point(6, 92);
            this.lblPHJET.Name = "lblPHJET";
            this.lblPHJET.Size = new System.Drawing.Size(158, 20);
            this.lblPHJET.TabIndex = 6;
            this.lblPHJET.Text = "Jet Density Anomaly ( %) - PHJET:";
            this.lblPHJET.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumCells
            // 
            this.txtNumCells.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumCells.Location = new System.Drawing.Point(132, 17);
            this.txtNumCells.Name = "txtNumCells";
            this.txtNumCells.ReadOnly = true;
            this.txtNumCells.Size = new System.Drawing.Size(63, 20);
            this.txtNumCells.TabIndex = 25;
            // 
            // lblNumCells
            // 
            this.lblNumCells.Location = new System.Drawing.Point(10, 17);
            this.lblNumCells.Name = "lblNumCells";
            this.lblNumCells.Size = new System.Drawing.Size(116, 20);
            this.lblNumCells.TabIndex = 24;
            this.lblNumCells.Text = "Number Of Cells:";
            this.lblNumCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(370, 16);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 30;
            this.btnDeleteAll.Text = "Delete All";
            this.toolTip.SetToolTip(this.btnDeleteAll, "REMOVE ALL JET PLUME CELLS");
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(287, 16);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 29;
            this.btnDelete.Text = "Delete ";
            this.toolTip.SetToolTip(this.btnDelete, "REMOVE SINGLE JET PLUME CELL");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(206, 16);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 28;
            this.btnAdd.Text = "Add";
            this.toolTip.SetToolTip(this.btnAdd, "ADD JET PLUME CELL");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grpUpstream
            // 
            this.grpUpstream.Controls.Add(this.txtUpCell);
            this.grpUpstream.Controls.Add(this.txtUpRow);
            this.grpUpstream.Controls.Add(this.txtUpCol);
            this.grpUpstream.Controls.Add(this.txtUpDepth);
            this.grpUpstream.Controls.Add(this.txtUpBottom);
            this.grpUpstream.Controls.Add(this.lblUpCell);
            this.grpUpstream.Controls.Add(this.lblUpCol);
            this.grpUpstream.Controls.Add(this.lblUpRow);
            this.grpUpstream.Controls.Add(this.lblUpDepth);
            this.grpUpstream.Controls.Add(this.lblUpBottom);
            this.grpUpstream.Location = new System.Drawing.Point(172, 69);
            this.grpUpstream.Name = "grpUpstream";
            this.grpUpstream.Size = new System.Drawing.Size(120, 154);
            this.grpUpstream.TabIndex = 33;
            this.grpUpstream.TabStop = false;
            this.grpUpstream.Text = "Upstream Cell";
            // 
            // txtUpBottom
            // 
            this.txtUpBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpBottom.Location = new System.Drawing.Point(49, 92);
            this.txtUpBottom.Name = "txtUpBottom";
            this.txtUpBottom.ReadOnly = true;
            this.txtUpBottom.Size = new System.Drawing.Size(63, 20);
            this.txtUpBottom.TabIndex = 7;
            // 
            // lblUpBottom
            // 
            this.lblUpBottom.Location = new System.Drawing.Point(4, 92);
            this.lblUpBottom.Name = "lblUpBottom";
            this.lblUpBottom.Size = new System.Drawing.Size(43, 20);
            this.lblUpBottom.TabIndex = 6;
            this.lblUpBottom.Text = "Floor:";
            this.lblUpBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtActiveCell
            // 
            this.txtActiveCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtActiveCell.Location = new System.Drawing.Point(132, 42);
            this.txtActiveCell.Name = "txtActiveCell";
            this.txtActiveCell.Size = new System.Drawing.Size(63, 20);
            this.txtActiveCell.TabIndex = 27;
            this.txtActiveCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtActiveCell_KeyDown);
            // 
            // lblActiveCell
            // 
            this.lblActiveCell.Location = new System.Drawing.Point(10, 42);
            this.lblActiveCell.Name = "lblActiveCell";
            this.lblActiveCell.Size = new System.Drawing.Size(116, 20);
            this.lblActiveCell.TabIndex = 26;
            this.lblActiveCell.Text = "Active Edit Cell:";
            this.lblActiveCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpDownstream
            // 
            this.grpDownstream.Controls.Add(this.txtDownCell);
            this.grpDownstream.Controls.Add(this.txtDownRow);
            this.grpDownstream.Controls.Add(this.txtDownCol);
            this.grpDownstream.Controls.Add(this.txtDownDepth);
            this.grpDownstream.Controls.Add(this.txtDownBottom);
            this.grpDownstream.Controls.Add(this.lblDownCell);
            this.grpDownstream.Controls.Add(this.lblDownCol);
            this.grpDownstream.Controls.Add(this.lblDownRow);
            this.grpDownstream.Controls.Add(this.lblDownDepth);
            this.grpDownstream.Controls.Add(this.lblDownBottom);
            this.grpDownstream.Location = new System.Drawing.Point(5, 69);
            this.grpDownstream.Name = "grpDownstream";
            this.grpDownstream.Size = new System.Drawing.Size(161, 154);
            this.grpDownstream.TabIndex = 32;
            this.grpDownstream.TabStop = false;
            this.grpDownstream.Text = "Downstream Cell";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(794, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 38;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(692, 249);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 37;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // colConstituent
            // 
            this.colConstituent.HeaderText = "Constituent";
            this.colConstituent.Name = "colConstituent";
            this.colConstituent.ReadOnly = true;
            this.colConstituent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConstituent.Width = 150;
            // 
            // colSeries
            // 
            this.colSeries.HeaderText = "Series";
            this.colSeries.Name = "colSeries";
            this.colSeries.Width = 120;
            // 
            // colEdit
            // 
            this.colEdit.HeaderText = "";
            this.colEdit.Name = "colEdit";
            this.colEdit.Text = "Edit";
            this.colEdit.UseColumnTextForButtonValue = true;
            this.colEdit.Width = 40;
            // 
            // frmBcJetPlume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 589);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcJetPlume";
            this.Tag = "jetplume.htm";
            this.Text = "Jet Plume Boundary";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmBcJetPlume_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmBcJetPlume_HelpRequested);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.grpMassInflux.ResumeLayout(false);
            this.tabConcentration.ResumeLayout(false);
            this.tabTimeVarying.ResumeLayout(false);
            this.grpTimeVarying.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeVarying)).EndInit();
            this.tabConstant.ResumeLayout(false);
            this.grpConstant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstant)).EndInit();
            this.grpVariables.ResumeLayout(false);
            this.grpVariables.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.grpIntervals.ResumeLayout(false);
            this.grpIntervals.PerformLayout();
            this.grpSeries.ResumeLayout(false);
            this.grpSeries.PerformLayout();
            this.grpAttributes.ResumeLayout(false);
            this.grpAttributes.PerformLayout();
            this.grpJetProperties.ResumeLayout(false);
            this.grpJetProperties.PerformLayout();
            this.grpUpstream.ResumeLayout(false);
            this.grpUpstream.PerformLayout();
            this.grpDownstream.ResumeLayout(false);
            this.grpDownstream.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        TabControl tabConcentration;
        TabPage tabTimeVarying;
        TabPage tabConstant;
        DataGridView dgvConstant;
        RadioButton rdoConstantQ;
        RadioButton rdoQSER;
        RadioButton rdoQWRSER;
        DataGridView dgvTimeVarying;
        DataGridViewTextBoxColumn colConstituent;
        DataGridViewComboBoxColumn colSeries;
        DataGridViewButtonColumn colEdit;
        DataGridViewTextBoxColumn colConstantName;
        DataGridViewTextBoxColumn colConstantValue;

        private System.Windows.Forms.Label lblUpCell;
        private System.Windows.Forms.TextBox txtUpCell;
        private System.Windows.Forms.Label lblUpCol;
        private System.Windows.Forms.TextBox txtUpRow;
        private System.Windows.Forms.Label lblDJET;
        private System.Windows.Forms.TextBox txtNPORT;
        private System.Windows.Forms.TextBox txtDJET;
        private System.Windows.Forms.Label lblUpRow;
        private System.Windows.Forms.TextBox txtUpCol;
        private System.Windows.Forms.Label lblNPORT;
        private System.Windows.Forms.TextBox txtDownCell;
        private System.Windows.Forms.Label lblDownCol;
        private System.Windows.Forms.TextBox txtDownRow;
        private System.Windows.Forms.Label lblUpDepth;
        private System.Windows.Forms.Label lblDownRow;
        private System.Windows.Forms.TextBox txtNumWRSeries;
        private System.Windows.Forms.Label lblNumWRSeries;
        private System.Windows.Forms.TextBox txtNUDJP;
        private System.Windows.Forms.Label lblNUDJP;
        private System.Windows.Forms.ComboBox cboFlowSeries;
        private System.Windows.Forms.ComboBox cboWRSeries;
        private System.Windows.Forms.Label lblWRSeries;
        private System.Windows.Forms.Label lblFlowSeries;
        private System.Windows.Forms.TextBox txtNumQSeries;
        private System.Windows.Forms.TextBox txtNumGroups;
        private System.Windows.Forms.Label lblNumQSeries;
        private System.Windows.Forms.Label lblNumGroups;
        private System.Windows.Forms.Button btnEditFlowSeries;
        private System.Windows.Forms.Label lblJetType;
        private System.Windows.Forms.ComboBox cboJetType;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtUpDepth;
        private System.Windows.Forms.TextBox txtDownCol;
        private System.Windows.Forms.Label lblDownDepth;
        private System.Windows.Forms.TextBox txtDownDepth;
        private System.Windows.Forms.TextBox txtDownBottom;
        private System.Windows.Forms.Label lblDownBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblDownCell;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpAttributes;
        private System.Windows.Forms.GroupBox grpJetProperties;
        private System.Windows.Forms.Label lblTHJET;
        private System.Windows.Forms.TextBox txtTHJET;
        private System.Windows.Forms.Label lblDiameter;
        private System.Windows.Forms.TextBox txtZJET;
        private System.Windows.Forms.Label lblPHJET;
        private System.Windows.Forms.TextBox txtPHJET;
        private System.Windows.Forms.TextBox txtNumCells;
        private System.Windows.Forms.Label lblNumCells;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox grpUpstream;
        private System.Windows.Forms.TextBox txtUpBottom;
        private System.Windows.Forms.Label lblUpBottom;
        private System.Windows.Forms.TextBox txtActiveCell;
        private System.Windows.Forms.Label lblActiveCell;
        private System.Windows.Forms.GroupBox grpDownstream;
        private System.Windows.Forms.GroupBox grpVariables;
        private System.Windows.Forms.GroupBox grpSeries;
        private System.Windows.Forms.TextBox txtDJPER;
        private System.Windows.Forms.Label lblDJPER;
        private System.Windows.Forms.TextBox txtCFRD;
        private System.Windows.Forms.Label lblCFRD;
        private System.Windows.Forms.ComboBox cboStopJet;
        private System.Windows.Forms.Label lblStopJet;
        private System.Windows.Forms.ComboBox cboEntrainment;
        private System.Windows.Forms.Label lblEntrainment;
        private System.Windows.Forms.TextBox txtQQJP;
        private System.Windows.Forms.Label lblQQJP;
        private System.Windows.Forms.GroupBox grpMassInflux;
        private System.Windows.Forms.GroupBox grpConstant;
        private System.Windows.Forms.Label lblFPREF;
        private ErrorProvider errorProvider;
        private GroupBox grpTimeVarying;
        private ToolTip toolTip;
        private GroupBox grpIntervals;
        private Label lblNJEL;
        private TextBox txtNJEL;
        private TextBox txtNJPMX;
        private Label lblNJPMX;
        private Button btnDistribute;
        private Button btnApplyToAll;
        private Button btnEditWRSeries;
        private TextBox txtZJET2;
        private Label lblZJET;
        private HScrollBar hsbCell;
    }
}
