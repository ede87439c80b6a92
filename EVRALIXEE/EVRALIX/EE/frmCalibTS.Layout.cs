using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layout of the time-series calibration dialog: the controls frmCalibTS.cs declares, wired
    /// to the handlers its pieces hold (frmCalibTS.designer.cs is another dialog's designer code and
    /// stays out of the build). Top: the comparison period and the options; middle: the station
    /// grid (one row a station, bound to the working list of stations) with its tool bar; bottom:
    /// plot, correlation plot, statistics, OK and Cancel.
    /// </summary>
    public partial class frmCalibTS
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            panelTop = new Panel { Dock = DockStyle.Top, Height = 150 };
            grpPeriod = new GroupBox { Text = "Comparison Period", Location = new Point(6, 4), Size = new Size(470, 140) };
            label1 = new Label { Text = "Begin (days)", Location = new Point(8, 22), AutoSize = true };
            edTBegin = new TextBox { Name = "edTBegin", Location = new Point(100, 18), Width = 80 };
            edTBeginDate = new TextBox { Name = "edTBeginDate", Location = new Point(186, 18), Width = 130, ReadOnly = true };
            label2 = new Label { Text = "End (days)", Location = new Point(8, 48), AutoSize = true };
            edTEnd = new TextBox { Name = "edTEnd", Location = new Point(100, 44), Width = 80 };
            edTEndDate = new TextBox { Name = "edTEndDate", Location = new Point(186, 44), Width = 130, ReadOnly = true };
            label3 = new Label { Text = "Tolerance (min)", Location = new Point(8, 74), AutoSize = true };
            edTolerance = new TextBox { Name = "edTolerance", Location = new Point(100, 70), Width = 80 };
            label4 = new Label { Text = "Time Offset", Location = new Point(186, 74), AutoSize = true };
            edTimeOffset = new TextBox { Name = "edTimeOffset", Location = new Point(260, 70), Width = 56 };
            ckSplit = new CheckBox { Name = "ckSplit", Text = "Split", Location = new Point(8, 100), AutoSize = true };
            label5 = new Label { Text = "Duration (days)", Location = new Point(70, 102), AutoSize = true };
            edDuration = new TextBox { Name = "edDuration", Location = new Point(160, 98), Width = 56 };
            ckEntireModelSeries = new CheckBox { Name = "ckEntireModelSeries", Text = "Entire model series", Location = new Point(326, 18), AutoSize = true };
            ckEntireDataSeries = new CheckBox { Name = "ckEntireDataSeries", Text = "Entire data series", Location = new Point(326, 44), AutoSize = true };
            grpPeriod.Controls.AddRange(new Control[] { label1, edTBegin, edTBeginDate, label2, edTEnd, edTEndDate, label3, edTolerance, label4, edTimeOffset, ckSplit, label5, edDuration, ckEntireModelSeries, ckEntireDataSeries });

            grpOptions = new GroupBox { Text = "Options", Location = new Point(482, 4), Size = new Size(300, 140) };
            ckExport = new CheckBox { Name = "ckExport", Text = "Export series", Location = new Point(8, 18), AutoSize = true };
            cbMultiCol = new CheckBox { Name = "cbMultiCol", Text = "One file a station", Location = new Point(140, 18), AutoSize = true };
            ckReload = new CheckBox { Name = "ckReload", Text = "Reload results", Location = new Point(8, 42), AutoSize = true };
            ckLoadExisting = new CheckBox { Name = "ckLoadExisting", Text = "Load existing exports", Location = new Point(140, 42), AutoSize = true };
            ckUseLayout = new CheckBox { Name = "ckUseLayout", Text = "Use layout", Location = new Point(8, 66), AutoSize = true };
            panelOptions = new Panel { Location = new Point(8, 88), Size = new Size(284, 30), Visible = false };
            label6 = new Label { Text = "TS", Location = new Point(0, 6), AutoSize = true };
            button1 = new Button { Name = "button1", Text = "Layout...", Location = new Point(24, 2), Width = 90 };
            label7 = new Label { Text = "CP", Location = new Point(130, 6), AutoSize = true };
            button2 = new Button { Name = "button2", Text = "Layout...", Location = new Point(154, 2), Width = 90 };
            panelOptions.Controls.AddRange(new Control[] { label6, button1, label7, button2 });
            label8 = new Label { Text = "Series", Location = new Point(140, 68), AutoSize = true };
            edSeries = new TextBox { Name = "edSeries", Location = new Point(190, 64), Width = 50 };
            grpOptions.Controls.AddRange(new Control[] { ckExport, cbMultiCol, ckReload, ckLoadExisting, ckUseLayout, panelOptions, label8, edSeries });
            panelTop.Controls.AddRange(new Control[] { grpPeriod, grpOptions });

            toolStrip1 = new ToolStrip { Dock = DockStyle.Top };
            toolStripButton1 = new ToolStripButton("Open") { Name = "toolStripButton1" };
            toolStripButton2 = new ToolStripButton("Save") { Name = "toolStripButton2" };
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButton3 = new ToolStripButton("Add") { Name = "toolStripButton3" };
            toolStripButton4 = new ToolStripButton("Delete") { Name = "toolStripButton4" };
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripButton5 = new ToolStripButton("Copy") { Name = "toolStripButton5" };
            toolStripButton6 = new ToolStripButton("Paste") { Name = "toolStripButton6" };
            toolStripButton7 = new ToolStripButton("Tips") { Name = "toolStripButton7" };
            toolStripDropDownButton1 = new ToolStripDropDownButton("Series") { Name = "toolStripDropDownButton1" };
            toolStripMenuItem1 = new ToolStripMenuItem("Model Series...") { Name = "toolStripMenuItem1" };
            toolStripMenuItem2 = new ToolStripMenuItem("Observation Series...") { Name = "toolStripMenuItem2" };
            toolStripMenuItem3 = new ToolStripMenuItem("Apply Series Styles") { Name = "toolStripMenuItem3" };
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3 });
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripButton2, toolStripSeparator1, toolStripButton3, toolStripButton4, toolStripSeparator2, toolStripButton5, toolStripButton6, toolStripButton7, toolStripDropDownButton1 });

            panelGrid = new Panel { Dock = DockStyle.Fill };
            dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersWidth = 50 };
            column1 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnName, HeaderText = "Name", DataPropertyName = "Name", Width = 120 };
            column2 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnX, HeaderText = "X", DataPropertyName = "X" };
            column3 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnY, HeaderText = "Y", DataPropertyName = "Y" };
            column4 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnLayer, HeaderText = "Layer", DataPropertyName = "Layer", Width = 50 };
            column5 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnDepth, HeaderText = "Z", DataPropertyName = "Z", Width = 60 };
            column6 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnParams, HeaderText = "Parameter", DataPropertyName = "ViewParID", Width = 70 };
            column7 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnFileName, HeaderText = "Observed Data File", DataPropertyName = "FileData", Width = 220 };
            column8 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnGroup, HeaderText = "Plot", DataPropertyName = "PlotNum", Width = 50 };
            column9 = new DataGridViewTextBoxColumn { Name = StringConstants.GridColumnRavg, HeaderText = "Running Avg", DataPropertyName = "Ravg", Width = 70 };
            checkBoxColumn1 = new frmViewSeriesOptions.GridViewCheckBoxColumn { Name = StringConstants.GridColumnIsUsed, HeaderText = "Use", DataPropertyName = "IsUsed" };
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3, column4, column5, column6, column7, column8, column9, checkBoxColumn1 });
            // The form selects whole columns (ColumnHeaderSelect), which columns that sort on a header click forbid.
            foreach (DataGridViewColumn column in dataGridView1.Columns) column.SortMode = DataGridViewColumnSortMode.NotSortable;
            panelGrid.Controls.Add(dataGridView1);

            panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            button3 = new Button { Name = "button3", Text = "Plot", Location = new Point(6, 6), Width = 90 };
            button4 = new Button { Name = "button4", Text = "Correlation", Location = new Point(100, 6), Width = 90 };
            button5 = new Button { Name = "button5", Text = "Statistics", Location = new Point(194, 6), Width = 90 };
            button6 = new Button { Name = "button6", Text = "OK", Location = new Point(600, 6), Width = 80 };
            button7 = new Button { Name = "button7", Text = "Cancel", Location = new Point(686, 6), Width = 80 };
            panelButtons.Controls.AddRange(new Control[] { button3, button4, button5, button6, button7 });

            StatusStrip = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            lblDiag = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            DiagnosticProgressBar = new ToolStripProgressBar();
            StatusStrip.Items.AddRange(new ToolStripItem[] { lblStatus, lblDiag, DiagnosticProgressBar });

            Controls.Add(panelGrid);
            Controls.Add(toolStrip1);
            Controls.Add(panelTop);
            Controls.Add(panelButtons);
            Controls.Add(StatusStrip);
            Text = "Time Series Calibration";
            ClientSize = new Size(800, 520);
            HelpButton = true;
            CancelButton = button7;

            toolStripButton1.Click += OpenCalibTS;
            toolStripButton2.Click += SaveCalibTS;
            toolStripButton3.Click += addToolStripMenuItem_Click;
            toolStripButton4.Click += deleteToolStripMenuItem_Click;
            toolStripButton5.Click += miCalibTSCPY_Click;
            toolStripButton6.Click += miCalibTSPaste_Click;
            toolStripButton7.Click += menuItemCalTSMMATips_Click;
            toolStripMenuItem1.Click += menuItemMTS_Click;
            toolStripMenuItem2.Click += menuItemViewCal_Click;
            toolStripMenuItem3.Click += menuItemApplySeries_Click;
            button1.Click += buttonOpenXLS_Click;
            button2.Click += buttonOpenMse_Click;
            button3.Click += PlotTS;
            button4.Click += btnQAQC_Click;
            button5.Click += Statistics_TS;
            button6.Click += btnClose_Click;
            button7.Click += btnCancel_Click;
            ckUseLayout.CheckedChanged += checkBoxLayout_CheckedChanged;
            ckExport.CheckedChanged += checkBoxGenExcel_CheckedChanged;
            ckEntireModelSeries.CheckedChanged += checkBoxNewLoadAll_CheckedChanged;
            ckSplit.CheckedChanged += checkBoxSeriesDroggin_CheckedChanged;
            edTBegin.TextChanged += textBoxStDate_TextChanged;
            edTEnd.TextChanged += textBoxEndDate_TextChanged;
            edSeries.Validated += textBoxNoSeries_Validating;
            dataGridView1.CellMouseDown += dataGridView_CellMouseDown;
            dataGridView1.RowPostPaint += dataGridView1_RowPostPaint;
            dataGridView1.KeyDown += dgvData_KeyDown;
            dataGridView1.KeyUp += dgvData_KeyUp;
            dataGridView1.DataBindingComplete += dgvData_DataBindingComplete;
            dataGridView1.DataError += dgvData_DataError;
            dataGridView1.CellEndEdit += dgView_CellEndEdit;
            dataGridView1.KeyUp += dgView_KeyUp;
            HelpButtonClicked += frmCalibTS_HelpRequested;
            HelpRequested += frmCalibTS_ControlAdded;
        }
    }
}
