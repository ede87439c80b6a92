using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The class series form's layout (its designer code is not in the code base): at the top the
    /// series (combo, number, count, name) and the class (combo and number) with the weighting and
    /// layer switches; tabs for the values (with their tool strip: copy, paste, insert and
    /// duplicate rows, plot, parameters, the math operand and operators, new, delete and duplicate
    /// series, import and tools), the column formats, the series parameters and the file header;
    /// OK and Cancel below. The controls are the fields frmDataClass.cs declares.
    /// </summary>
    public partial class frmDataClass
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlTop = new Panel { Dock = DockStyle.Top, Height = 92 };
            lblSeries = new Label { Text = "Series", Location = new Point(8, 10), AutoSize = true };
            cbxSeries = new ComboBox { Name = "cbxSeries", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 6), Width = 220 };
            lblSeriesNumber = new Label { Text = "Number", Location = new Point(310, 10), AutoSize = true };
            nudSeries = new NumericUpDown { Name = "nudSeries", Location = new Point(370, 6), Width = 60, Minimum = 0 };
            lblSeriesCount = new Label { Text = "Count", Location = new Point(440, 10), AutoSize = true };
            txtSeriesCount = new TextBox { Name = "txtSeriesCount", Location = new Point(490, 6), Width = 50 };
            button1 = new Button { Name = "button1", Text = "Import...", Location = new Point(550, 5), Width = 80 };
            txtSeriesName = new TextBox { Name = "txtSeriesName", Location = new Point(80, 34), Width = 350 };
            button2 = new Button { Name = "button2", Text = "Convert...", Location = new Point(550, 33), Width = 80 };
            lblClass = new Label { Text = "Class", Location = new Point(8, 64), AutoSize = true };
            cbxClass = new ComboBox { Name = "cbxClass", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 60), Width = 220 };
            numericUpDown1 = new NumericUpDown { Name = "numericUpDown1", Location = new Point(310, 60), Width = 60, Minimum = 1, Maximum = 1 };
            chkWeighting = new CheckBox { Name = "chkWeighting", Text = "Weighting", Location = new Point(380, 62), AutoSize = true };
            checkBox1 = new CheckBox { Name = "checkBox1", Text = "Layers", Location = new Point(470, 62), AutoSize = true, Checked = true };
            button3 = new Button { Name = "button3", Text = "Save...", Location = new Point(550, 59), Width = 80 };
            pnlTop.Controls.AddRange(new Control[] { lblSeries, cbxSeries, lblSeriesNumber, nudSeries, lblSeriesCount, txtSeriesCount, button1,
                new Label { Text = "Name", Location = new Point(8, 38), AutoSize = true }, txtSeriesName, button2, lblClass, cbxClass, numericUpDown1,
                chkWeighting, checkBox1, button3 });

            tsValues = new ToolStrip { Name = "tsValues", GripStyle = ToolStripGripStyle.Hidden };
            toolStripButton1 = new ToolStripButton("Copy") { Name = "toolStripButton1" };
            toolStripButton2 = new ToolStripButton("Paste") { Name = "toolStripButton2" };
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButton3 = new ToolStripButton("Insert") { Name = "toolStripButton3" };
            toolStripButton4 = new ToolStripButton("Duplicate") { Name = "toolStripButton4" };
            toolStripButton5 = new ToolStripButton("Plot") { Name = "toolStripButton5" };
            toolStripButton6 = new ToolStripButton("Parameters") { Name = "toolStripButton6" };
            toolStripTextBox1 = new ToolStripTextBox { Name = "toolStripTextBox1", Text = "1", Width = 60 };
            toolStripDropDownButton1 = new ToolStripDropDownButton("Math") { Name = "toolStripDropDownButton1" };
            toolStripMenuItem1 = new ToolStripMenuItem("Add") { Name = "toolStripMenuItem1", Tag = (int)DataGrid.MathOperator.Addition };
            toolStripMenuItem2 = new ToolStripMenuItem("Multiply") { Name = "toolStripMenuItem2", Tag = (int)DataGrid.MathOperator.Multiply };
            toolStripSeparator2 = new ToolStripSeparator();
            tsbAddSeries = new ToolStripButton("New Series") { Name = "tsbAddSeries" };
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripButton7 = new ToolStripButton("Delete Series") { Name = "toolStripButton7" };
            toolStripButton8 = new ToolStripButton("Duplicate Series") { Name = "toolStripButton8" };
            tsbApplyAllSeries = new ToolStripButton("Quick Plot") { Name = "tsbApplyAllSeries" };
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripDropDownButton2 = new ToolStripDropDownButton("Import") { Name = "toolStripDropDownButton2" };
            toolStripMenuItem3 = new ToolStripMenuItem("Import...") { Name = "toolStripMenuItem3" };
            toolStripMenuItem4 = new ToolStripMenuItem("Convert...") { Name = "toolStripMenuItem4" };
            toolStripDropDownButton3 = new ToolStripDropDownButton("Tools") { Name = "toolStripDropDownButton3" };
            toolStripMenuItem5 = new ToolStripMenuItem("Smooth...") { Name = "toolStripMenuItem5" };
            toolStripMenuItem6 = new ToolStripMenuItem("Breakpoints...") { Name = "toolStripMenuItem6" };
            toolStripMenuItem7 = new ToolStripMenuItem("Insert Record Range...") { Name = "toolStripMenuItem7" };
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2 });
            toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem3, toolStripMenuItem4 });
            toolStripDropDownButton3.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem5, toolStripMenuItem6, toolStripMenuItem7 });
            tsValues.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripButton2, toolStripSeparator1, toolStripButton3, toolStripButton4,
                toolStripButton5, toolStripButton6, toolStripTextBox1, toolStripDropDownButton1, toolStripSeparator2, tsbAddSeries, toolStripSeparator3,
                toolStripButton7, toolStripButton8, tsbApplyAllSeries, toolStripSeparator4, toolStripDropDownButton2, toolStripDropDownButton3 });

            tsSummary = new ToolStrip { Name = "tsSummary", Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
            tslSummary = new ToolStripLabel("Records");
            tstSummary = new ToolStripTextBox { Name = "tstSummary", ReadOnly = true, Width = 80 };
            tsSummary.Items.AddRange(new ToolStripItem[] { tslSummary, tstSummary });

            grdValues = NewGrid("grdValues");
            grdFormats = NewGrid("grdFormats");
            grdParameters = NewGrid("grdParameters");
            colParameterName = new DataGridViewTextBoxColumn();
            colParameterValue = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            txtHeader = new TextBox { Name = "txtHeader", Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 8.25f) };
            pnlHeader = new Panel { Dock = DockStyle.Fill };
            pnlHeader.Controls.Add(txtHeader);
            tabValues = new TabPage("Values") { Name = "tabValues" };
            tabValues.Controls.Add(grdValues);
            tabValues.Controls.Add(tsValues);
            tabFormats = new TabPage("Formats") { Name = "tabFormats" };
            tabFormats.Controls.Add(grdFormats);
            tabParameters = new TabPage("Parameters") { Name = "tabParameters" };
            tabParameters.Controls.Add(grdParameters);
            tabHeader = new TabPage("Header") { Name = "tabHeader" };
            tabHeader.Controls.Add(pnlHeader);
            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            tabControl.TabPages.AddRange(new[] { tabValues, tabFormats, tabParameters, tabHeader });

            pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(470, 7) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(552, 7), DialogResult = DialogResult.Cancel };
            pnlBottom.Controls.AddRange(new Control[] { btnOK, btnCancel });
            toolTip1 = new ToolTip(components);

            // Handlers the pieces of frmDataClass declare.
            cbxSeries.SelectedIndexChanged += OnSeriesSelectionChanged;
            nudSeries.ValueChanged += txtClass_ValueChanged;
            txtSeriesCount.KeyDown += txtCount_KeyDown;
            txtSeriesName.KeyDown += tbSeriesDescription_KeyDown;
            txtSeriesName.TextChanged += tbSeriesDescription_TextChanged;
            cbxClass.SelectedIndexChanged += comboBox1sel_changed;
            numericUpDown1.ValueChanged += nudClass_ValueChanged;
            checkBox1.CheckedChanged += checkBoxILayer_CheckedChanged;
            button1.Click += btnImport_Click;
            button2.Click += btnConvert_Click;
            button3.Click += button3_Click;
            toolStripButton1.Click += toolCopy_Click;
            toolStripButton2.Click += toolPaste_Click;
            toolStripButton3.Click += toolInsertRow_Click;
            toolStripButton4.Click += toolDuplicateRow_Click;
            toolStripButton5.Click += btnPlot_Click;
            toolStripButton6.Click += btnTable_Click;
            toolStripMenuItem1.Click += MathItem_Click;
            toolStripMenuItem2.Click += MathItem_Click;
            tsbAddSeries.Click += btnNew_Click;
            toolStripButton7.Click += btnDelete_Click;
            toolStripButton8.Click += DuplicateSeries_Click;
            tsbApplyAllSeries.Click += toolLine_Click;
            toolStripMenuItem3.Click += btnImport_Click;
            toolStripMenuItem4.Click += btnConvert_Click;
            toolStripMenuItem5.Click += btnSmooth_Click;
            toolStripMenuItem6.Click += btnBreakPoints_Click;
            toolStripMenuItem7.Click += InsertRecordRange;
            tabControl.SelectedIndexChanged += tabViewer_SelectedIndexChanged;
            grdValues.RowPostPaint += dataGridView1_RowPostPaint;
            grdValues.CellFormatting += dgvData_CellFormatting;
            grdValues.CellEndEdit += dgvData_CellEndEdit;
            grdValues.CellValueChanged += dgvData_CellValueChanged;
            grdValues.KeyDown += dgvData_KeyDown;
            grdValues.SelectionChanged += dgvData_SelectionChanged;
            grdValues.MouseDown += dgvData_MouseDown;
            grdValues.DataError += dgvData_DataError;
            grdFormats.CellValueChanged += OnGridCellValueChanged;
            grdFormats.CellFormatting += dgvSimSeries_CellFormatting;
            grdFormats.CellDoubleClick += dgvSimSeries_CellDoubleClick;
            grdFormats.KeyDown += dgvDataCollection_KeyDown;
            grdParameters.KeyDown += dgvFlux_KeyDown;
            btnOK.Click += btnAccept_Click;
            btnCancel.Click += OnCancelClick;
            HelpButtonClicked += frmDataClass_HelpButtonClicked;
            HelpRequested += frmDataClass_HelpRequested;
            KeyDown += ShortcutKeys_KeyDown;

            Text = "Boundary Condition Time Series";
            ClientSize = new Size(640, 520);
            MinimumSize = new Size(560, 400);
            StartPosition = FormStartPosition.CenterParent;
            HelpButton = true;
            MaximizeBox = MinimizeBox = false;
            KeyPreview = true;
            CancelButton = btnCancel;
            Controls.Add(tabControl);
            Controls.Add(tsSummary);
            Controls.Add(pnlTop);
            Controls.Add(pnlBottom);
        }

        static DataGridView NewGrid(string name)
        {
            return new DataGridView { Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersWidth = 50 };
        }

        /// <summary>The math menu's items take the operator from their Tag, as btnMath_Click reads it from a button's.</summary>
        void MathItem_Click(object sender, System.EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            btnMath_Click(new ToolStripButton { Tag = item.Tag }, e);
        }

        /// <summary>
        /// Fits the class controls to the series bound: the class list is filled and shown (with its
        /// number box) only when the series has classes.
        /// </summary>
        void DataClass_SizeChanged()
        {
            InitComboboxes();
            bool classes = cbxClass.Items.Count > 0;
            lblClass.Visible = cbxClass.Visible = numericUpDown1.Visible = classes;
        }
    }
}
