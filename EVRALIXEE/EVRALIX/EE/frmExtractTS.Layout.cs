using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layout of the time-series (and vertical-profile) extraction dialog: the controls
    /// frmExtractTS.cs declares and the ones its pieces name, wired to the pieces' handlers
    /// (frmExtractTS.Controls.cs is another dialog's designer code and stays out of the build).
    /// Left: the quantity group and quantity, the option groups the chosen quantity shows (stacked
    /// by ExtractTimeSeriesOptions), the list of series to extract and the time range; right: the
    /// cells grid; bottom: OK and Cancel.
    /// </summary>
    public partial class frmExtractTS
    {
        // The working series entry, its quantity and the flag that mutes the handlers while the
        // controls are refilled.
        EVRALIX.EFDC_Layer m_layer;
        EVRALIX.EFDC.Parameter.Parameter m_param;
        bool loading;
        // Gap between stacked option groups, and the window's non-client height.
        int m_spacer = 6;
        int m_ncHeight;

        private ComboBox cboGroup, cboClass, cboToxic, cboToxClass, cboToxLayers, cb2, cb3, cboBedOption, cboSeries, cboSeriesColumn,
            cboVegetation, cboBedItem, cboWQUnits, cbo_WQBio_Option, cbo_WQOption, cbo_GBLBPO;
        private Label lblGroup, lblLayerNo, lblClass, lblBedOption, lblVegetation, lblWQType, lblDepthValue;
        private NumericUpDown nudLayer, nudItem;
        private TextBox txtLevel, txtDOCutoff, txtDepth;
        private CheckBox chkAllClasses, ckVPTSVerticalAverage, chkNutrient, chkDominance, cbo_1830, chk_Depth_Averaged, chkSameGrid;
        private RadioButton rdoDOOption0, rdoDOOption1, rdoDOCutoff;
        private GroupBox gbClass, gbSeries, gbVegetation, gbBedItems, gbWQ, gbBulkTransfer, gbDepth;
        private Button btnAddLayer, btnUpdate;
        private ContextMenuStrip cmsLayers;

        /// <summary>Shows a settings dialog after the click that asked for it has returned.</summary>
        class PopupEvent
        {
            public Form frm;
            public frmSaveLoadSettings sdlg;

            public void SetupAndShowPopup()
            {
                sdlg.ShowDialog(frm);
            }
        }

        /// <summary>
        /// A series entry's layer option: the water column's (or the bed's for a bed quantity)
        /// with the level it keeps.
        /// </summary>
        private void Layer_Data_To_Form(Parameters id, int k_layer, object level)
        {
            if (m_param != null && m_param.Group == Group.SedimentBed) Layer_Data_To_Form(k_layer, level);
            else Layer_Data_To_Form2(k_layer, level);
        }

        private static GroupBox OptionGroup(string text, int width, int height, params Control[] controls)
        {
            GroupBox g = new GroupBox { Text = text, Size = new Size(width, height), Left = 6, Visible = false };
            int y = 18;
            foreach (Control c in controls)
            {
                c.Location = new Point(8, y);
                g.Controls.Add(c);
                y += c.Height + 4;
            }
            return g;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            const int W = 300;

            // The quantity: group, quantity and its sub-option.
            lblGroup = new Label { Text = "Group", Location = new Point(8, 20), AutoSize = true };
            cboGroup = new ComboBox { Name = "cboGroup", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 16), Width = 200 };
            lblParameter = new Label { Text = "Quantity", Location = new Point(8, 48), AutoSize = true };
            cboParameter = new ComboBox { Name = "cboParameter", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 44), Width = 200 };
            lblSubParameter = new Label { Text = "Item", Location = new Point(8, 76), AutoSize = true };
            cboSubParameter = new ComboBox { Name = "cboSubParameter", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 72), Width = 200 };
            gbOptions = new GroupBox { Text = "Quantity", Location = new Point(6, 6), Size = new Size(W, 104) };
            gbOptions.Controls.AddRange(new Control[] { lblGroup, cboGroup, lblParameter, cboParameter, lblSubParameter, cboSubParameter });

            // The option groups a quantity shows (hidden until ExtractTimeSeriesOptions stacks them).
            cboLayerOption = new ComboBox { Name = "cboLayerOption", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            lblLayerNo = new Label { Text = "Layer #", AutoSize = true, Visible = false };
            nudLayer = new NumericUpDown { Name = "nudLayer", Minimum = 1, Maximum = 100, Width = 80, Visible = false };
            txtLevel = new TextBox { Name = "txtLevel", Width = 80, Visible = false };
            nudItem = new NumericUpDown { Name = "nudItem", Minimum = 1, Maximum = 100, Width = 80, Visible = false };
            gbLayerOption = OptionGroup("Layer", W, 150, cboLayerOption, lblLayerNo, nudLayer, txtLevel, nudItem);
            lblClass = new Label { Text = "Class", AutoSize = true };
            cboClass = new ComboBox { Name = "cboClass", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            chkAllClasses = new CheckBox { Name = "chkAllClasses", Text = "All classes", AutoSize = true };
            cboToxic = new ComboBox { Name = "cboToxic", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cboToxic.Items.AddRange(new object[] { "Total", "Dissolved", "Particulate" });
            lblBedOption = new Label { Text = "Bed option", AutoSize = true, Visible = false };
            cboBedOption = new ComboBox { Name = "cboBedOption", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, Visible = false };
            cboBedOption.Items.AddRange(new object[] { "All", "Top", "Bottom" });
            gbClass = OptionGroup("Class", W, 170, lblClass, cboClass, chkAllClasses, cboToxic, lblBedOption, cboBedOption);
            cboSeries = new ComboBox { Name = "cboSeries", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cboSeriesColumn = new ComboBox { Name = "cboSeriesColumn", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            gbSeries = OptionGroup("Series", W, 80, cboSeries, cboSeriesColumn);
            lblVegetation = new Label { AutoSize = true };
            cboVegetation = new ComboBox { Name = "cboVegetation", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            gbVegetation = OptionGroup("Component", W, 70, lblVegetation, cboVegetation);
            cboBedItem = new ComboBox { Name = "cboBedItem", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            gbBedItems = OptionGroup("Bed Item", W, 50, cboBedItem);
            chkNutrient = new CheckBox { Name = "chkNutrient", Text = "Nutrient", AutoSize = true };
            chkDominance = new CheckBox { Name = "chkDominance", Text = "Dominance", AutoSize = true };
            lblWQType = new Label { AutoSize = true };
            cboWQUnits = new ComboBox { Name = "cboWQUnits", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cbo_WQBio_Option = new ComboBox { Name = "cbo_WQBio_Option", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, Visible = false };
            cbo_WQOption = new ComboBox { Name = "cbo_WQOption", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cbo_1830 = new CheckBox { Name = "cbo_1830", Text = "Total", AutoSize = true };
            chk_Depth_Averaged = new CheckBox { Name = "chk_Depth_Averaged", Text = "Depth averaged", AutoSize = true };
            cbo_GBLBPO = new ComboBox { Name = "cbo_GBLBPO", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            rdoDOOption0 = new RadioButton { Name = "rdoDOOption0", Text = "Concentration", AutoSize = true, Checked = true };
            rdoDOOption1 = new RadioButton { Name = "rdoDOOption1", Text = "Saturation", AutoSize = true };
            rdoDOCutoff = new RadioButton { Name = "rdoDOCutoff", Text = "Below cutoff", AutoSize = true };
            txtDOCutoff = new TextBox { Name = "txtDOCutoff", Width = 80 };
            gbWQ = OptionGroup("Water Quality", W, 330, chkNutrient, chkDominance, lblWQType, cboWQUnits, cbo_WQBio_Option, cbo_WQOption, cbo_1830, chk_Depth_Averaged, cbo_GBLBPO, rdoDOOption0, rdoDOOption1, rdoDOCutoff, txtDOCutoff);
            gbBulkTransfer = OptionGroup("Bulk Transfer", W, 40);
            lblDepthValue = new Label { Text = "Depth", AutoSize = true };
            txtDepth = new TextBox { Name = "txtDepth", Width = 80 };
            gbDepth = OptionGroup("Depth", W, 70, lblDepthValue, txtDepth);
            cboToxClass = new ComboBox { Name = "cboToxClass", Width = 100 };
            cboToxLayers = new ComboBox { Name = "cboToxLayers", Width = 100 };
            cb2 = new ComboBox { Name = "cb2", Width = 100 };
            cb3 = new ComboBox { Name = "cb3", Width = 100 };
            ckVPTSVerticalAverage = new CheckBox { Name = "ckVPTSVerticalAverage", Text = "Vertical average", AutoSize = true, Left = 6, Visible = false };

            // The series to extract.
            cbLayers = new ListBox { Name = "cbLayers", Location = new Point(8, 18), Size = new Size(284, 110), SelectionMode = SelectionMode.MultiExtended };
            btnAddLayer = new Button { Name = "btnAddLayer", Text = "Add", Location = new Point(8, 132), Width = 80 };
            btnUpdate = new Button { Name = "btnUpdate", Text = "Update", Location = new Point(94, 132), Width = 80 };
            gbLayers = new GroupBox { Text = "Series", Left = 6, Size = new Size(W, 164) };
            gbLayers.Controls.AddRange(new Control[] { cbLayers, btnAddLayer, btnUpdate });
            cmsLayers = new ContextMenuStrip(components);
            cmsLayers.Items.Add("Move Up", null, moveUpToolStripMenuItem_Click);
            cmsLayers.Items.Add("Move Down", null, moveDownToolStripMenuItem_Click);
            cmsLayers.Items.Add("Clear All", null, clearAllTimeSeriesToolStripMenuItem_Click);

            // The time range, run and comparison.
            lblTimeStart = new Label { Text = "Begin", Location = new Point(8, 22), AutoSize = true };
            txtTimeStart = new TextBox { Name = "txtTimeStart", Location = new Point(60, 18), Width = 80 };
            txtTimeDate = new TextBox { Name = "txtTimeDate", Location = new Point(146, 18), Width = 140, ReadOnly = true };
            lblTimeEnd = new Label { Text = "End", Location = new Point(8, 48), AutoSize = true };
            txtTimeEnd = new TextBox { Name = "txtTimeEnd", Location = new Point(60, 44), Width = 80 };
            txtTimeEndDate = new TextBox { Name = "txtTimeEndDate", Location = new Point(146, 44), Width = 140, ReadOnly = true };
            gContrxTimesteps = new GroupBox { Text = "Time Range (days)", Left = 6, Size = new Size(W, 74) };
            gContrxTimesteps.Controls.AddRange(new Control[] { lblTimeStart, txtTimeStart, txtTimeDate, lblTimeEnd, txtTimeEnd, txtTimeEndDate });
            lblRunID = new Label { Text = "Run", Location = new Point(8, 22), AutoSize = true };
            txtRunID = new TextBox { Name = "txtRunID", Location = new Point(60, 18), Width = 226, ReadOnly = true };
            cbCompare = new CheckBox { Name = "cbCompare", Text = "Compare with", Location = new Point(8, 46), AutoSize = true };
            cbCompareModel = new ComboBox { Name = "cbCompareModel", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 44), Width = 176 };
            rbWS = new CheckBox { Name = "rbWS", Text = "Water surface", Location = new Point(8, 70), AutoSize = true };
            chkSameGrid = new CheckBox { Name = "chkSameGrid", Text = "Same grid", Location = new Point(140, 70), AutoSize = true };
            gbSaveOrPlot = new GroupBox { Text = "Run", Left = 6, Size = new Size(W, 96) };
            gbSaveOrPlot.Controls.AddRange(new Control[] { lblRunID, txtRunID, cbCompare, cbCompareModel, rbWS, chkSameGrid });
            rbOutput1 = new RadioButton { Name = "rbOutput1", Text = "Plot", Location = new Point(8, 18), AutoSize = true, Checked = true };
            rbOutput2 = new RadioButton { Name = "rbOutput2", Text = "File", Location = new Point(80, 18), AutoSize = true };
            rbOutput3 = new RadioButton { Name = "rbOutput3", Text = "Both", Location = new Point(150, 18), AutoSize = true };
            lblFileName = new Label { Text = "File", Location = new Point(8, 46), AutoSize = true, Visible = false };
            txtFileName = new TextBox { Name = "txtFileName", Location = new Point(60, 42), Width = 226, Visible = false };
            gbOutput = new GroupBox { Text = "Output", Left = 6, Size = new Size(W, 72) };
            gbOutput.Controls.AddRange(new Control[] { rbOutput1, rbOutput2, rbOutput3, lblFileName, txtFileName });

            // The left column: its groups stacked top down; ExtractTimeSeriesOptions moves the
            // ones that follow the option groups below the last group it shows.
            pnlMain = new Panel { Name = "pnlMain", Dock = DockStyle.Left, Width = W + 16, AutoScroll = true };
            gbCells = new GroupBox { Text = "", Left = 6, Size = new Size(W, 2) };
            pnlMain.Controls.AddRange(new Control[] { gbOptions, gbLayerOption, gbClass, gbSeries, gbVegetation, gbBedItems, gbWQ, gbBulkTransfer, gbDepth, ckVPTSVerticalAverage, gbCells });
            int top = gbOptions.Bottom + m_spacer;
            foreach (Control c in new Control[] { gbLayers, gContrxTimesteps, gbSaveOrPlot, gbOutput })
            {
                c.Top = top;
                top += c.Height + m_spacer;
                gbCells.Controls.Add(c);
            }
            // gbCells carries the series list, time range, run and output below the option groups.
            foreach (Control c in gbCells.Controls) c.Top -= gbOptions.Bottom + m_spacer;
            gbCells.Top = gbOptions.Bottom + m_spacer;
            gbCells.Height = top - gbCells.Top;
            gbCells.FlatStyle = FlatStyle.Flat;

            // The cells: one row a cell (its number, cell index, column, row, used).
            gridFactorEx = new DataGridView { Name = "gridFactorEx", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersWidth = 50 };
            NoColumn = new DataGridViewTextBoxColumn { Name = "NoColumn", HeaderText = "No.", DataPropertyName = "ID", Width = 40, ReadOnly = true };
            LayerColumn = new DataGridViewTextBoxColumn { Name = "LayerColumn", HeaderText = "Cell", DataPropertyName = "L", Width = 60 };
            ColumnColumn = new DataGridViewTextBoxColumn { Name = "ColumnColumn", HeaderText = "I", DataPropertyName = "I", Width = 50 };
            RowColumn = new DataGridViewTextBoxColumn { Name = "RowColumn", HeaderText = "J", DataPropertyName = "J", Width = 50 };
            SEL_Column = new GridViewCheckBoxColumn { Name = "SEL_Column", HeaderText = "Use", DataPropertyName = "IsUsed" };
            gridFactorEx.Columns.AddRange(new DataGridViewColumn[] { NoColumn, LayerColumn, ColumnColumn, RowColumn, SEL_Column });
            tsGrid = new ToolStrip { Dock = DockStyle.Top };
            tsbAddRow = new ToolStripButton("Add") { Name = "tsbAddRow" };
            tsbDeleteRow = new ToolStripButton("Delete") { Name = "tsbDeleteRow" };
            toolStripSeparator2 = new ToolStripSeparator();
            tsbSelectAll = new ToolStripButton("Select All") { Name = "tsbSelectAll" };
            tsbUnselectAll = new ToolStripButton("Unselect All") { Name = "tsbUnselectAll" };
            toolStripSeparator3 = new ToolStripSeparator();
            tsbImport = new ToolStripButton("Load") { Name = "tsbImport" };
            tsbExport = new ToolStripButton("Save") { Name = "tsbExport" };
            toolStripSeparator4 = new ToolStripSeparator();
            tslCellCount = new ToolStripLabel("Cells");
            txtCellCount = new ToolStripTextBox { Name = "txtCellCount", Width = 50 };
            tsGrid.Items.AddRange(new ToolStripItem[] { tsbAddRow, tsbDeleteRow, toolStripSeparator2, tsbSelectAll, tsbUnselectAll, toolStripSeparator3, tsbImport, tsbExport, toolStripSeparator4, tslCellCount, txtCellCount });
            cmsGrid = new ContextMenuStrip(components);
            tsmiCopy = new ToolStripMenuItem("Copy");
            tsmiPaste = new ToolStripMenuItem("Paste");
            tsmiDelete = new ToolStripMenuItem("Delete");
            tsmiInsert = new ToolStripMenuItem("Insert");
            tsmiSelectAll = new ToolStripMenuItem("Select All");
            cmsGrid.Items.AddRange(new ToolStripItem[] { tsmiCopy, tsmiPaste, tsmiDelete, tsmiInsert, tsmiSelectAll });
            gridFactorEx.ContextMenuStrip = cmsGrid;
            gbGrid = new GroupBox { Text = "Cells", Dock = DockStyle.Fill };
            gbGrid.Controls.Add(gridFactorEx);
            gbGrid.Controls.Add(tsGrid);

            // The cell tools the tool tips describe, the copy button and the rest of the declared
            // controls (kept for the code that names them).
            btnFill = new Button { Text = "Fill" };
            btnCircle = new Button { Text = "Circle" };
            btnMasstoElements = new Button { Text = "Mass" };
            btnNDB = new Button { Text = "NDB" };
            btnFillValues = new Button { Text = "Fill Values" };
            btnCopyData = new Button { Text = "Copy" };
            btnPlot = new Button { Text = "Plot" };
            gbTimestep = new GroupBox(); txtTimestep = new TextBox(); cboTimestepUnit = new ComboBox(); lblTimestep = new Label(); nudSkip = new NumericUpDown(); lblSkip = new Label();
            gbUnits = new GroupBox(); cboUnitsFrom = new ComboBox(); cboUnitsTo = new ComboBox(); lblUnitsFrom = new Label(); lblUnitsTo = new Label();
            lblCells = new Label(); txtCells = new TextBox(); chkOption = new CheckBox(); lblInfo = new Label();
            gbTimeRange = new GroupBox(); lblTimeFormat = new Label(); cboTimeFormat = new ComboBox(); lblDepth = new Label(); cboDepthFrom = new ComboBox(); cboDepthTo = new ComboBox(); lblDepthTo = new Label();
            gbStatistics = new GroupBox(); cboStatistics = new ComboBox(); lblStatistics = new Label(); chkStatistics = new CheckBox();
            lblCompareModel = new Label(); gbCompare = new GroupBox(); cboCompare1 = new ComboBox(); cboCompare2 = new ComboBox(); lblCompareOption = new Label(); chkDifference = new CheckBox(); chkAbsolute = new CheckBox(); lblNote = new Label();

            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem("&File");
            openToolStripMenuItem = new ToolStripMenuItem("&Load Settings...");
            saveToolStripMenuItem = new ToolStripMenuItem("&Save Settings...");
            toolStripSeparator1 = new ToolStripSeparator();
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openToolStripMenuItem, saveToolStripMenuItem, toolStripSeparator1 });
            menuStrip1.Items.Add(fileToolStripMenuItem);

            btnExtract = new Button { Name = "btnExtract", Text = "OK", Location = new Point(480, 6), Width = 90, DialogResult = DialogResult.OK };
            btnClose = new Button { Name = "btnClose", Text = "Cancel", Location = new Point(576, 6), Width = 90, DialogResult = DialogResult.Cancel };
            pnlBottom = new Panel { Name = "pnlBottom", Dock = DockStyle.Bottom, Height = 36 };
            pnlBottom.Controls.AddRange(new Control[] { btnExtract, btnClose });
            pnlTop = new Panel { Dock = DockStyle.Fill };
            pnlTop.Controls.Add(gbGrid);

            Controls.Add(pnlTop);
            Controls.Add(pnlMain);
            Controls.Add(pnlBottom);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            AcceptButton = btnExtract;
            CancelButton = btnClose;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(680, 640);

            cboGroup.SelectedIndexChanged += cbLayItem_SelectedIndexChanged;
            cboParameter.SelectedIndexChanged += cbGroup_SelectedIndexChanged;
            cboSubParameter.SelectedIndexChanged += cbParam2_SelectedIndexChanged;
            cboLayerOption.SelectedIndexChanged += cbo_kind_SelectedIndexChanged;
            cboLayerOption.SelectedIndexChanged += cbWCItem_SelectedIndexChanged;
            cboSubParameter.SelectedIndexChanged += cbIVs_SelectedIndexChanged;
            cbLayers.SelectedIndexChanged += cbLayers_SelectedIndexChanged;
            cbLayers.MouseDown += lbLayers_MouseDown;
            cbLayers.DoubleClick += lbLayers_DoubleClick;
            btnAddLayer.Click += frm_btnLyr_Add_Click;
            btnUpdate.Click += btn_Add_Click;
            btnExtract.Click += frm_btnOK_Click;
            chkNutrient.CheckedChanged += ckOutputDischarge_CheckedChanged;
            chkDominance.CheckedChanged += ckOutputDominance_CheckedChanged;
            chkAllClasses.CheckedChanged += ckOnlyTemperature_CheckedChanged;
            ckVPTSVerticalAverage.CheckedChanged += Ck2PlaneWQ_CheckedChanged;
            cbCompare.CheckedChanged += ckEfficiencyLayer_CheckedChanged;
            cbCompareModel.SelectedIndexChanged += cbEfficiencyLayer_SelectedIndexChanged;
            rbOutput2.CheckedChanged += radioButton1_CheckedChanged;
            txtTimeStart.TextChanged += BtnStartPick_Click;
            txtTimeEnd.TextChanged += BtnEndPick_Click;
            txtCellCount.KeyDown += BtnExtract_KeyDown;
            tsbAddRow.Click += BtnAddCell;
            tsbDeleteRow.Click += DeleteSelectedRows;
            tsbImport.Click += BtnLoadCells_Click;
            tsbExport.Click += BtnSaveCells_Click;
            tsmiCopy.Click += contextCopy_Click;
            tsmiPaste.Click += contextPaste_Click;
            tsmiDelete.Click += tsDeleteRow_Click;
            openToolStripMenuItem.Click += loadToolStripButton_Click;
            saveToolStripMenuItem.Click += saveToolStripButton_Click;
            gridFactorEx.EditingControlShowing += gridFactorEx_EditingControlShowing;
            gridFactorEx.CellValueChanged += gridFactorEx_CellValueChanged;
            gridFactorEx.CellPainting += gridFactorEx_CellPainting;
            gridFactorEx.RowPostPaint += DataGridView1_RowPostPaint;
            gridFactorEx.KeyDown += DataGridView1_KeyDown;
            gridFactorEx.KeyUp += nameValSchLab_KeyDown;
            gridFactorEx.MouseDown += gridFactorEx_MouseDown;
            gridFactorEx.DataError += dgv_DataError;
            gridFactorEx.CellClick += dgv_CellClick;
            gridFactorEx.CellContentClick += dgv_CellContentClick;
            HelpButtonClicked += frmExtractTS_HelpButtonClicked;
            HelpRequested += frmExtractTS_HelpRequested;
            Load += UserControl1_Load;
        }
    }
}
