namespace EVRALIX.EE
{
    partial class frmDataStruct
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataStruct));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.txtItem = new System.Windows.Forms.TextBox();
            this.cmboSeriesInTable = new System.Windows.Forms.ComboBox();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.numLayer = new System.Windows.Forms.NumericUpDown();
            this.lblLayer = new System.Windows.Forms.Label();
            this.rdoTable1 = new System.Windows.Forms.RadioButton();
            this.rdoTable = new System.Windows.Forms.RadioButton();
            this.btnParam = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSeries = new System.Windows.Forms.Label();
            this.toolstripDataStruct = new System.Windows.Forms.ToolStrip();
            this.MenuCopy = new System.Windows.Forms.ToolStripButton();
            this.MenuEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuInsert = new System.Windows.Forms.ToolStripButton();
            this.MenuDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuAdd = new System.Windows.Forms.ToolStripButton();
            this.MenuSubtract = new System.Windows.Forms.ToolStripButton();
            this.MenuMultiply = new System.Windows.Forms.ToolStripButton();
            this.MenuDivide = new System.Windows.Forms.ToolStripButton();
            this.MenuReplace = new System.Windows.Forms.ToolStripButton();
            this.txtDataMath = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowMenuRow = new System.Windows.Forms.ToolStripButton();
            this.MenuAbout = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.tabHeader = new System.Windows.Forms.TabPage();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.tabDataStruct = new System.Windows.Forms.TabPage();
            this.dgvDataStruct = new System.Windows.Forms.DataGridView();
            this.tabShowData = new System.Windows.Forms.TabPage();
            this.dgvShowData = new System.Windows.Forms.DataGridView();
            this.tabContainer = new System.Windows.Forms.TabControl();
            this.tabParams = new System.Windows.Forms.TabPage();
            this.dgvDataParams = new System.Windows.Forms.DataGridView();
            this.colParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripStatus = new System.Windows.Forms.ToolStrip();
            this.lblItems = new System.Windows.Forms.ToolStripLabel();
            this.txtItems = new System.Windows.Forms.ToolStripTextBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLayer)).BeginInit();
            this.toolstripDataStruct.SuspendLayout();
            this.tabHeader.SuspendLayout();
            this.tabDataStruct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataStruct)).BeginInit();
            this.tabShowData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowData)).BeginInit();
            this.tabContainer.SuspendLayout();
            this.tabParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataParams)).BeginInit();
            this.toolStripStatus.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtItem);
            this.pnlTop.Controls.Add(this.cmboSeriesInTable);
            this.pnlTop.Controls.Add(this.chkShowAll);
            this.pnlTop.Controls.Add(this.numLayer);
            this.pnlTop.Controls.Add(this.lblLayer);
            this.pnlTop.Controls.Add(this.rdoTable1);
            this.pnlTop.Controls.Add(this.rdoTable);
            this.pnlTop.Controls.Add(this.btnParam);
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.lblSeries);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(706, 68);
            this.pnlTop.TabIndex = 0;
            // 
            // txtItem
            // 
            this.txtItem.Location = new System.Drawing.Point(364, 11);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(42, 20);
            this.txtItem.TabIndex = 2;
            this.txtItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItems_KeyDown);
            // 
            // cmboSeriesInTable
            // 
            this.cmboSeriesInTable.FormattingEnabled = true;
            this.cmboSeriesInTable.Location = new System.Drawing.Point(102, 11);
            this.cmboSeriesInTable.Name = "cmboSeriesInTable";
            this.cmboSeriesInTable.Size = new System.Drawing.Size(248, 21);
            this.cmboSeriesInTable.TabIndex = 1;
            this.cmboSeriesInTable.SelectedIndexChanged += new System.EventHandler(this.cmboSeriesInTable_SelectedIndexChanged);
            // 
            // chkShowAll
            // 
            this.chkShowAll.AutoSize = true;
            this.chkShowAll.Checked = true;
            this.chkShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAll.Location = new System.Drawing.Point(158, 40);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(66, 17);
            this.chkShowAll.TabIndex = 5;
            this.chkShowAll.Text = "Show All";
            this.chkShowAll.UseVisualStyleBackColor = true;
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.chkShowAll_CheckedChanged);
            // 
            // numLayer
            // 
            this.numLayer.Enabled = false;
            this.numLayer.Location = new System.Drawing.Point(102, 38);
            this.numLayer.Name = "numLayer";
            this.numLayer.Size = new System.Drawing.Size(49, 20);
            this.numLayer.TabIndex = 4;
            this.numLayer.ValueChanged += new System.EventHandler(this.numLayer_ValueChanged);
            // 
            // lblLayer
            // 
            this.lblLayer.Location = new System.Drawing.Point(7, 38);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(89, 20);
            this.lblLayer.TabIndex = 3;
            this.lblLayer.Text = "Layer:";
            this.lblLayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdoTable1
            // 
            this.rdoTable1.AutoSize = true;
            this.rdoTable1.Location = new System.Drawing.Point(338, 39);
            this.rdoTable1.Name = "rdoTable1";
            this.rdoTable1.Size = new System.Drawing.Size(79, 17);
            this.rdoTable1.TabIndex = 7;
            this.rdoTable1.Text = "Matrix";
            this.rdoTable1.UseVisualStyleBackColor = true;
            // 
            // rdoTable
            // 
            this.rdoTable.AutoSize = true;
            this.rdoTable.Checked = true;
            this.rdoTable.Location = new System.Drawing.Point(254, 39);
            this.rdoTable.Name = "rdoTable";
            this.rdoTable.Size = new System.Drawing.Size(64, 17);
            this.rdoTable.TabIndex = 6;
            this.rdoTable.TabStop = true;
            this.rdoTable.Text = "Table";
            this.rdoTable.UseVisualStyleBackColor = true;
            // 
            // btnParam
            // 
            this.btnParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParam.Location = new System.Drawing.Point(543, 38);
            this.btnParam.Name = "btnParam";
            this.btnParam.Size = new System.Drawing.Size(75, 23);
            this.btnParam.TabIndex = 10;
            this.btnParam.Text = "Parameters";
            this.btnParam.UseVisualStyleBackColor = true;
            this.btnParam.Visible = false;
            this.btnParam.Click += new System.EventHandler(this.btnParam_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(543, 10);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.MenuRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(624, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblSeries
            // 
            this.lblSeries.Location = new System.Drawing.Point(7, 13);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new System.Drawing.Size(89, 17);
            this.lblSeries.TabIndex = 0;
            this.lblSeries.Text = "Data Series:";
            this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolstripDataStruct
            // 
            this.toolstripDataStruct.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolstripDataStruct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuCopy,
            this.MenuEdit,
            this.toolStripSeparator1,
            this.MenuInsert,
            this.MenuDelete,
            this.toolStripSeparator2,
            this.MenuAdd,
            this.MenuSubtract,
            this.MenuMultiply,
            this.MenuDivide,
            this.MenuReplace,
            this.txtDataMath,
            this.toolStripSeparator3,
            this.ShowMenuRow,
            this.MenuAbout,
            this.btnPrint});
            this.toolstripDataStruct.Location = new System.Drawing.Point(0, 0);
            this.toolstripDataStruct.Name = "toolstripDataStruct";
            this.toolstripDataStruct.Size = new System.Drawing.Size(706, 27);
            this.toolstripDataStruct.TabIndex = 2;
            this.toolstripDataStruct.Text = "toolStrip1";
            // 
            // MenuCopy
            // 
            this.MenuCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuCopy.Image = ((System.Drawing.Image)(resources.GetObject("MenuCopy.Image")));
            this.MenuCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuCopy.Name = "MenuCopy";
            this.MenuCopy.Size = new System.Drawing.Size(23, 24);
            this.MenuCopy.Text = "Copy";
            this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
            // 
            // MenuEdit
            // 
            this.MenuEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuEdit.Image = ((System.Drawing.Image)(resources.GetObject("MenuEdit.Image")));
            this.MenuEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuEdit.Name = "MenuEdit";
            this.MenuEdit.Size = new System.Drawing.Size(23, 24);
            this.MenuEdit.Text = "Edit";
            this.MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // MenuInsert
            // 
            this.MenuInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuInsert.Image = ((System.Drawing.Image)(resources.GetObject("MenuInsert.Image")));
            this.MenuInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuInsert.Name = "MenuInsert";
            this.MenuInsert.Size = new System.Drawing.Size(23, 24);
            this.MenuInsert.Text = "Insert Rows";
            this.MenuInsert.Click += new System.EventHandler(this.MenuInsert_Click);
            // 
            // MenuDelete
            // 
            this.MenuDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuDelete.Image = ((System.Drawing.Image)(resources.GetObject("MenuDelete.Image")));
            this.MenuDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuDelete.Name = "MenuDelete";
            this.MenuDelete.Size = new System.Drawing.Size(23, 24);
            this.MenuDelete.Text = "Delete Rows";
            this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // MenuAdd
            // 
            this.MenuAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuAdd.Image = ((System.Drawing.Image)(resources.GetObject("MenuAdd.Image")));
            this.MenuAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuAdd.Name = "MenuAdd";
            this.MenuAdd.Size = new System.Drawing.Size(23, 24);
            this.MenuAdd.Tag = "0";
            this.MenuAdd.Text = "Add";
            this.MenuAdd.Click += new System.EventHandler(this.MenuMath_Click);
            // 
            // MenuSubtract
            // 
            this.MenuSubtract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuSubtract.Image = ((System.Drawing.Image)(resources.GetObject("MenuSubtract.Image")));
            this.MenuSubtract.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuSubtract.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuSubtract.Name = "MenuSubtract";
            this.MenuSubtract.Size = new System.Drawing.Size(23, 24);
            this.MenuSubtract.Tag = "1";
            this.MenuSubtract.Text = "Subtract";
            this.MenuSubtract.Click += new System.EventHandler(this.MenuMath_Click);
            // 
            // MenuMultiply
            // 
            this.MenuMultiply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuMultiply.Image = ((System.Drawing.Image)(resources.GetObject("MenuMultiply.Image")));
            this.MenuMultiply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuMultiply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuMultiply.Name = "MenuMultiply";
            this.MenuMultiply.Size = new System.Drawing.Size(23, 24);
            this.MenuMultiply.Tag = "2";
            this.MenuMultiply.Text = "Multiply";
            this.MenuMultiply.Click += new System.EventHandler(this.MenuMath_Click);
            // 
            // MenuDivide
            // 
            this.MenuDivide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuDivide.Image = ((System.Drawing.Image)(resources.GetObject("MenuDivide.Image")));
            this.MenuDivide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuDivide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuDivide.Name = "MenuDivide";
            this.MenuDivide.Size = new System.Drawing.Size(23, 24);
            this.MenuDivide.Tag = "3";
            this.MenuDivide.Text = "Divide";
            this.MenuDivide.Click += new System.EventHandler(this.MenuMath_Click);
            // 
            // MenuReplace
            // 
            this.MenuReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuReplace.Image = ((System.Drawing.Image)(resources.GetObject("MenuReplace.Image")));
            this.MenuReplace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuReplace.Name = "MenuReplace";
            this.MenuReplace.Size = new System.Drawing.Size(23, 24);
            this.MenuReplace.Tag = "4";
            this.MenuReplace.Text = "Replace";
            this.MenuReplace.Click += new System.EventHandler(this.MenuMath_Click);
            // 
            // txtDataMath
            // 
            this.txtDataMath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtDataMath.Name = "txtDataMath";
            this.txtDataMath.Size = new System.Drawing.Size(100, 27);
            this.txtDataMath.Text = "0";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // ShowMenuRow
            // 
            this.ShowMenuRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ShowMenuRow.Image = ((System.Drawing.Image)(resources.GetObject("ShowMenuRow.Image")));
            this.ShowMenuRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowMenuRow.Name = "ShowMenuRow";
            this.ShowMenuRow.Size = new System.Drawing.Size(24, 24);
            this.ShowMenuRow.Text = "Show Row";
            this.ShowMenuRow.Click += new System.EventHandler(this.ShowMenuRow_Click);
            // 
            // MenuAbout
            // 
            this.MenuAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuAbout.Image = ((System.Drawing.Image)(resources.GetObject("MenuAbout.Image")));
            this.MenuAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuAbout.Name = "MenuAbout";
            this.MenuAbout.Size = new System.Drawing.Size(23, 24);
            this.MenuAbout.Text = "About";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 24);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.txtHeader);
            this.tabHeader.Location = new System.Drawing.Point(4, 22);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Padding = new System.Windows.Forms.Padding(3);
            this.tabHeader.Size = new System.Drawing.Size(698, 421);
            this.tabHeader.TabIndex = 2;
            this.tabHeader.Text = "Header";
            this.tabHeader.UseVisualStyleBackColor = true;
            // 
            // txtHeader
            // 
            this.txtHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHeader.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeader.Location = new System.Drawing.Point(3, 3);
            this.txtHeader.Multiline = true;
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(692, 415);
            this.txtHeader.TabIndex = 5;
            this.txtHeader.WordWrap = false;
            // 
            // tabDataStruct
            // 
            this.tabDataStruct.Controls.Add(this.dgvDataStruct);
            this.tabDataStruct.Location = new System.Drawing.Point(4, 22);
            this.tabDataStruct.Name = "tabDataStruct";
            this.tabDataStruct.Padding = new System.Windows.Forms.Padding(3);
            this.tabDataStruct.Size = new System.Drawing.Size(698, 421);
            this.tabDataStruct.TabIndex = 3;
            this.tabDataStruct.Text = "Structure";
            this.tabDataStruct.UseVisualStyleBackColor = true;
            // 
            // dgvDataStruct
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataStruct.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataStruct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataStruct.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataStruct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataStruct.Location = new System.Drawing.Point(3, 3);
            this.dgvDataStruct.Name = "dgvDataStruct";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataStruct.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataStruct.RowHeadersWidth = 72;
            this.dgvDataStruct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDataStruct.Size = new System.Drawing.Size(692, 415);
            this.dgvDataStruct.TabIndex = 1;
            // 
            // tabShowData
            // 
            this.tabShowData.Controls.Add(this.dgvShowData);
            this.tabShowData.Location = new System.Drawing.Point(4, 22);
            this.tabShowData.Name = "tabShowData";
            this.tabShowData.Padding = new System.Windows.Forms.Padding(3);
            this.tabShowData.Size = new System.Drawing.Size(698, 421);
            this.tabShowData.TabIndex = 0;
            this.tabShowData.Text = "Data";
            this.tabShowData.UseVisualStyleBackColor = true;
            // 
            // dgvShowData
            // 
            this.dgvShowData.AllowUserToResizeColumns = false;
            this.dgvShowData.AllowUserToResizeRows = false;
            this.dgvShowData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShowData.Location = new System.Drawing.Point(3, 3);
            this.dgvShowData.Name = "dgvShowData";
            this.dgvShowData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvShowData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvShowData.Size = new System.Drawing.Size(692, 415);
            this.dgvShowData.TabIndex = 0;
            this.dgvShowData.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvShowData_CellToolTipTextNeeded);
            this.dgvShowData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvShowData_KeyDown);
            // 
            // tabContainer
            // 
            this.tabContainer.Controls.Add(this.tabShowData);
            this.tabContainer.Controls.Add(this.tabDataStruct);
            this.tabContainer.Controls.Add(this.tabHeader);
            this.tabContainer.Controls.Add(this.tabParams);
            this.tabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(0, 27);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.SelectedIndex = 0;
            this.tabContainer.Size = new System.Drawing.Size(706, 447);
            this.tabContainer.TabIndex = 3;
            this.tabContainer.SelectedIndexChanged += new System.EventHandler(this.tabContainer_SelectedIndexChanged);
            // 
            // tabParams
            // 
            this.tabParams.Controls.Add(this.dgvDataParams);
            this.tabParams.Location = new System.Drawing.Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(698, 421);
            this.tabParams.TabIndex = 4;
            this.tabParams.Text = "Parameters";
            this.tabParams.UseVisualStyleBackColor = true;
            // 
            // dgvDataParams
            // 
            this.dgvDataParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamName,
            this.colParamValue});
            this.dgvDataParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataParams.Location = new System.Drawing.Point(3, 3);
            this.dgvDataParams.Name = "dgvDataParams";
            this.dgvDataParams.RowHeadersWidth = 60;
            this.dgvDataParams.Size = new System.Drawing.Size(692, 415);
            this.dgvDataParams.TabIndex = 3;
            // 
            // colParamName
            // 
            this.colParamName.HeaderText = "Parameter";
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.Width = 80;
            // 
            // colParamValue
            // 
            this.colParamValue.HeaderText = "Value";
            this.colParamValue.Name = "colParamValue";
            this.colParamValue.Width = 59;
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblItems,
            this.txtItems});
            this.toolStripStatus.Location = new System.Drawing.Point(0, 542);
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(706, 25);
            this.toolStripStatus.TabIndex = 4;
            this.toolStripStatus.Text = "toolStrip2";
            // 
            // lblItems
            // 
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(67, 22);
            this.lblItems.Text = "Items:";
            // 
            // txtItems
            // 
            this.txtItems.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtItems.Name = "txtItems";
            this.txtItems.ReadOnly = true;
            this.txtItems.Size = new System.Drawing.Size(100, 25);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabContainer);
            this.pnlMain.Controls.Add(this.toolstripDataStruct);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 68);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(706, 474);
            this.pnlMain.TabIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 270;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Width = 90;
            // 
            // frmDataStruct
            // 
            this.AcceptButton = this.btnRefresh;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 567);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolStripStatus);
            this.Controls.Add(this.pnlTop);
            this.MinimizeBox = false;
            this.Name = "frmDataStruct";
            this.Text = "Data Series";
            this.Load += new System.EventHandler(this.DataItems_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLayer)).EndInit();
            this.toolstripDataStruct.ResumeLayout(false);
            this.toolstripDataStruct.PerformLayout();
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tabDataStruct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataStruct)).EndInit();
            this.tabShowData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowData)).EndInit();
            this.tabContainer.ResumeLayout(false);
            this.tabParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataParams)).EndInit();
            this.toolStripStatus.ResumeLayout(false);
            this.toolStripStatus.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStrip toolstripDataStruct;
        private System.Windows.Forms.ToolStripButton MenuCopy;
        private System.Windows.Forms.ToolStripButton MenuEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton MenuAdd;
        private System.Windows.Forms.ToolStripButton MenuSubtract;
        private System.Windows.Forms.ToolStripButton MenuMultiply;
        private System.Windows.Forms.ToolStripButton MenuDivide;
        private System.Windows.Forms.ToolStripTextBox txtDataMath;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ShowMenuRow;
        private System.Windows.Forms.ToolStripButton MenuAbout;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton MenuInsert;
        private System.Windows.Forms.ToolStripButton MenuDelete;
        private System.Windows.Forms.Button btnParam;
        private System.Windows.Forms.ToolStripButton MenuReplace;
        private System.Windows.Forms.TabPage tabHeader;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.TabPage tabDataStruct;
        private System.Windows.Forms.DataGridView dgvDataStruct;
        private System.Windows.Forms.TabPage tabShowData;
        private System.Windows.Forms.TabControl tabContainer;
        private System.Windows.Forms.Label lblLayer;
        private System.Windows.Forms.RadioButton rdoTable1;
        private System.Windows.Forms.RadioButton rdoTable;
        private System.Windows.Forms.NumericUpDown numLayer;
        private System.Windows.Forms.DataGridView dgvShowData;
        private System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.ComboBox cmboSeriesInTable;
        private System.Windows.Forms.TextBox txtItem;
        private System.Windows.Forms.TabPage tabParams;
        private System.Windows.Forms.DataGridView dgvDataParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamValue;
        private System.Windows.Forms.ToolStrip toolStripStatus;
        private System.Windows.Forms.ToolStripLabel lblItems;
        private System.Windows.Forms.ToolStripTextBox txtItems;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
    }
}
