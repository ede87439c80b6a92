/*
 * Edits one group of boundary-condition time series, all of a single DataSeriesType, in a dialog
 * with four tabs: data, formats, header and parameters. BindData takes the caller's list into
 * m_data, a new list holding the same series objects, and ShowData copies the active series into
 * three grids: values in m_table bound to dgvData, names and formats in dgvFormats with row 0 for
 * time, and site and type-specific settings in dgvParms in a fixed row order. GetData reads the
 * grids back into a series, and most handlers call it before switching series, adding or copying
 * one, doing math, importing or accepting with OK. The m_ready flag stops the selection handlers
 * while the combo and counter are rebound, and m_index, m_active, cboActive and nudCurrent must
 * stay in step. Other handlers edit rows, write the whole group to a file, and build charts in
 * frmPlotTS.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog form for a list of series and one active series. m_data and m_active are public, so
    /// code outside the form can read them once the dialog closes.
    /// </summary>
    public class frmDataSingle : System.Windows.Forms.Form
    {
        /// <summary>
        /// True once series are added, removed, renamed or replaced, so the caller knows the
        /// group's count or names changed.
        /// </summary>
        public bool SeriesTotalOrNameChanged { get { return isSeriesTotalOrNameChanged; } }
        #region Variables
        /// <summary>
        /// Owner form: child dialogs are centred on it and shown modally over it, and when it is
        /// frmMain the plot dialogs are hooked to its Julian-date toggle and watermark painting.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// Model that supplies timing, layer thicknesses DZC, the ice and atmospheric modules, and
        /// the dye, toxic and sediment counts used to size groundwater series.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Series type of the whole group. It picks the concrete class for new series, the
        /// parameter rows read back, the export writer and which WSEL or wind controls are visible.
        /// </summary>
        protected DataSeriesType m_type;
        /// <summary>
        /// Holds the list given to BindData, and is set to m_data when OK succeeds.
        /// </summary>
        protected object m_origin;
        /// <summary>
        /// Working list shown in cboActive. Its indices match the combo items and nudCurrent minus
        /// one.
        /// </summary>
        public List<EFDC_DataSeries> m_data;
        /// <summary>
        /// Series whose values are shown in the grids. It is null when the group is empty, and most
        /// handlers return early in that case.
        /// </summary>
        public EFDC_DataSeries m_active;
        /// <summary>
        /// Zero-based position of m_active in m_data. New and copied series set it to the old Count
        /// before appending.
        /// </summary>
        protected int m_index;
        /// <summary>
        /// Table bound to dgvData: column 0 is time and columns 1 to ColCnt are the value columns.
        /// ShowValues replaces it on every call, so references to an older table go stale.
        /// </summary>
        protected DataTable m_table;
        /// <summary>
        /// Two string columns, Name and Value, bound to dgvParms. GetParameters reads the rows back
        /// by position.
        /// </summary>
        protected DataTable m_params;
        /// <summary>
        /// Snapshot of m_table taken when a series is shown. Ctrl+U in the data grid restores cell
        /// values from it.
        /// </summary>
        private DataTable m_original;
        /// <summary>
        /// False while lists and combos are rebound, so OnActive, OnCurrent and the formats-grid
        /// handler ignore the events this raises.
        /// </summary>
        protected bool m_ready;
        protected int m_modified;
        /// <summary>
        /// Parameter that names and scales the plotted quantity. The constructor and both PlotTS
        /// overloads overwrite it, so it holds whatever the last lookup or branch set.
        /// </summary>
        protected EVRALIX.EFDC.Parameter.Parameter m_par;
        /// <summary>
        /// Pair of units for the quantity axis. SeriesQuantity can replace it through its out
        /// argument.
        /// </summary>
        protected Units[] m_units;
        /// <summary>
        /// Quantity title from SeriesQuantity. PlotTS uses it as the starting value for the axis
        /// and file-name quantity.
        /// </summary>
        protected string Title;
        /// <summary>
        /// Backing field of SeriesTotalOrNameChanged. Nothing in the form resets it to false.
        /// </summary>
        bool isSeriesTotalOrNameChanged = false;
        #endregion
        #region Controls
        /// <summary>
        /// Container for designer components such as toolTip1. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Editing toolbar over the tabs. OnNavigate enables it only while the data tab is
        /// selected.
        /// </summary>
        private System.Windows.Forms.ToolStrip tslST;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.ToolStripSeparator tssSeparator2;
        private System.Windows.Forms.ToolStripButton tsbMath1;
        private System.Windows.Forms.ToolStripButton tsbMath2;
        private System.Windows.Forms.ToolStripButton tsbMath3;
        private System.Windows.Forms.ToolStripButton tsbMath4;
        /// <summary>
        /// Operand typed for the math buttons. OnMath reads it when a math button is pressed.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox tsxValue;
        private System.Windows.Forms.ToolStripSeparator tssSeparator3;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator tssSeparator1;
        private System.Windows.Forms.ToolStripButton tsbMath5;
        private System.Windows.Forms.TabPage tabHeader;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.TabPage tabFormats;
        /// <summary>
        /// Grid of column names, units and display formats, one row per column of dgvData in the
        /// same order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvFormats;
        private System.Windows.Forms.TabPage tabData;
        /// <summary>
        /// Combo bound to m_data. Changing its selection runs OnActive, which saves the old series
        /// and shows the new one.
        /// </summary>
        private System.Windows.Forms.ComboBox cboActive;
        private System.Windows.Forms.ToolStripButton tsbOption;
        private System.Windows.Forms.ToolStripSeparator tssSeparator4;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.TabControl tabTC;
        private System.Windows.Forms.GroupBox grpParameters;
        /// <summary>
        /// Grid of the site and type-specific parameters, bound to m_params.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvParms;
        private System.Windows.Forms.TextBox txtName;
        /// <summary>
        /// Grid of times and values, bound to m_table.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParmValue;
        private System.Windows.Forms.Button btnDeleteSeries;
        private System.Windows.Forms.Button btnNewSeries;
        private System.Windows.Forms.Label lblName;
        /// <summary>
        /// Series count box. Enter or leaving the box runs BuildSeriesString, which grows or
        /// shrinks m_data to the typed count.
        /// </summary>
        private System.Windows.Forms.TextBox txtSeriesCount;
        /// <summary>
        /// One-based series counter whose Maximum follows m_data.Count. Changing its value runs
        /// OnCurrent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCurrent;
        private System.Windows.Forms.Label lblOf;
        private System.Windows.Forms.Button btnMetOpts;
        private System.Windows.Forms.ToolStrip tsStatus;
        private System.Windows.Forms.ToolStripLabel tslRowCnt;
        private System.Windows.Forms.ToolStripTextBox txtRowCnt;
        private System.Windows.Forms.Button btnTides;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripDropDownButton tsdPlot;
        private System.Windows.Forms.ToolStripMenuItem tsmPlot;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.ToolStripButton btnInsert;
        /// <summary>
        /// WSEL layout choice. Its CheckedChanged runs btnTWSELWU_Click, the single elevation
        /// column layout.
        /// </summary>
        private System.Windows.Forms.RadioButton rbW2LSTG;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// WSEL layout choice. Its CheckedChanged runs btnWSELWU_Click, the elevation plus water
        /// use layout.
        /// </summary>
        private System.Windows.Forms.RadioButton rbS2LSTG;
        private System.Windows.Forms.Button btWsel2LSTG;
        /// <summary>
        /// Tide interpolation choice with items "0" and "1". The selected index is stored directly
        /// as INTPSER.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTideType;
        private System.Windows.Forms.Label lblTideType;
        private System.Windows.Forms.ToolStripDropDownButton tsdDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteRows;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteAllRows;
        private System.Windows.Forms.Button btnCopySeries;
        private System.Windows.Forms.ToolStripDropDownButton tsdInsert;
        private System.Windows.Forms.ToolStripMenuItem tsmAddRow;
        private System.Windows.Forms.ToolStripMenuItem tsmInsertRow;
        private System.Windows.Forms.ToolStripMenuItem tsmInsertRows;
        #endregion
        /// <summary>
        /// Builds the dialog for one series type. Data arrive later through BindData, so the grids
        /// stay empty until it is called.
        /// </summary>
        public frmDataSingle(Form parent, Model model, DataSeriesType type, Units[] unit = null)
        {
            Title = "";
            // Runs before the lines below because they set the visibility of controls that
            // InitializeComponent creates.
            InitializeComponent();
            // The window icon is taken from the running executable's file.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // properties
            this.m_parent = parent;
            this.m_model = model;
            // The value passed in is overwritten by the out argument of SeriesQuantity on the next
            // statement.
            this.m_units = unit;
            this.m_type= type;
            // SeriesQuantity fills Title and may replace m_units through the ref arguments.
            this.m_par = EFDC_DataSeries.SeriesQuantity(this.m_model, this.m_type, out Title, out this.m_units);

            // The wind rose button is shown only for wind groups, so btnMetOpts_Click always finds
            // a wind series.
            this.btnMetOpts.Visible = (m_type == DataSeriesType.Wind); // Options button to estimate constants for windrose button
            // The tide button and the tide controls are shown only for water surface elevation
            // groups.
            this.btnTides.Visible = (m_type == DataSeriesType.Level);
            ShowTideControls(m_type == DataSeriesType.Level);
        }
        /// <summary>
        /// Shows or hides the tide interpolation combo, its label, the apply-to-all button and the
        /// two WSEL layout radio buttons together.
        /// </summary>
        private void ShowTideControls(bool visible)
        {
            this.lblTideType.Visible = visible;
            this.cboTideType.Visible = visible;
            this.btWsel2LSTG.Visible = visible;
            this.rbS2LSTG.Visible = visible;
            this.rbW2LSTG.Visible = visible;
        }
        #region Modifier
        /// <summary>
        /// Text of the header tab. ShowData overwrites it with the model's header text for the
        /// series type.
        /// </summary>
        public string Header
        {
            get { return txtHeader.Text; }
            set { txtHeader.Text = value; }
        }
        #endregion

        #region Methods: data
        /// <summary>
        /// Shows a group of series and selects serId. Null input leaves the dialog unchanged.
        /// </summary>
        public void BindData<T>(List<T> data, int serId = 0) where T : EFDC_DataSeries
        {
            if (data == null) return;

            // The wait cursor stays until the end of the method, where the default cursor is
            // restored.
            Cursor.Current = Cursors.WaitCursor;

            // data
            m_origin = data;
            // CopyData assigns m_data itself. The caller's list object is never changed by adding
            // or removing series here.
            CopyData(data, m_data);

            // associare information
            cboActive.DataSource = m_data;

            // update values
            if (m_data.Count > 0)
            {
                // An out-of-range serId falls back to the first series.
                m_index = serId < 0 || serId >= m_data.Count ? 0 : serId;
                // An existing m_active is kept. Only a missing one is taken from the list.
                if (m_active == null) m_active = m_data[m_index];
                // ShowData rebuilds all three grids and sets m_active again, so the table and the
                // snapshot match this series.
                ShowData(m_active);
                // On the first bind m_ready is still false, so the OnActive call this selection
                // can raise returns at once.
                cboActive.SelectedItem = m_active;

                // Maximum is raised before Value is set, because NumericUpDown rejects a Value
                // above its Maximum. Setting Value also raises OnCurrent.
                nudCurrent.Maximum = m_data.Count;
                // A serId of -1 means "no particular series": the counter shows 1 when any series
                // exist.
                if (serId != -1) nudCurrent.Value = m_index + 1;
                else if (m_data.Count >= 1) nudCurrent.Value = 1;
                else nudCurrent.Value = 0;

                // The import and export toolbar buttons only work with an active series, so they
                // follow whether the list is empty.
                btnInsert.Enabled = true;
                btnDelete.Enabled = true;
            }
            else
            {
                // Value drops to 0 before Maximum does, so the value is never above the new
                // maximum.
                nudCurrent.Value = 0;
                nudCurrent.Maximum = 0;

                txtName.Text = string.Empty;
                // The data grid is unbound and repainted empty, because no series remains to show.
                dgvData.DataSource = null;
                dgvData.Refresh();

                // A null m_active makes OK close without reading the grids and makes plot and tide
                // handlers return early.
                m_active = null;

                btnInsert.Enabled = false;
                btnDelete.Enabled = false;
            }

            // The count box is updated on both paths so it matches the list, including 0.
            txtSeriesCount.Text = m_data.Count.ToString();
            // m_ready gates the selection-change handlers. They do nothing until binding is
            // complete.
            m_ready = true;

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Builds m_data as a new list that holds the same series objects. Edits to a series here
        /// reach the caller's objects, while adding or removing series changes only this list.
        /// </summary>
        public void CopyData<T>(List<T> source, List<EFDC_DataSeries> dest) where T : EFDC_DataSeries
        {
            // A fresh list is made on every call, so m_data no longer refers to the caller's list
            // even though the series objects are shared.
            m_data = new List<EFDC_DataSeries>();
            foreach (EFDC_DataSeries v in source)
            {
                // Each element is added as the same reference, not cloned.
                EFDC_DataSeries y = v;
                m_data.Add(y);
            }
        }
        public void ShowData(EFDC_DataSeries series)
        {
            if (series == null) return;
            // m_active is set first so the later steps and any handler they raise see the series
            // being shown.
            m_active = series;
            // Values first, because the snapshot and UpdateFormats below need the new m_table and
            // dgvData columns.
            ShowValues(series);
            // Formats must be filled before UpdateFormats reads them to build the data headers.
            ShowFormats(series);
            // Parameters go last and only touch dgvParms and m_params.
            ShowParameters(series);

            // clone a copy of data for idiot proof
            m_original = m_table.Copy();

            // fix cautions
            this.txtHeader.Text = EFDC_Data.HeaderText(m_model, series.Type);

            // update formats
            UpdateFormats();

            // update series name
            this.txtName.Text = m_active.Name;
            // The tide interpolation option is stored as the combo index, so the combo's item
            // order must match the INTPSER values.
            if (m_type == DataSeriesType.Level)
                this.cboTideType.SelectedIndex = ((WSELDataSeries)m_active).INTPSER;
        }
        /// <summary>
        /// Nothing is written when the format check fails. Callers that ignore the result continue
        /// with the series unchanged.
        /// </summary>
        public bool GetData(EFDC_DataSeries series)
        {
            // A null series gives false, so OnOK and the other callers leave the grids unread.
            if (series == null) return false;
            // Format strings are checked before any grid value is copied into the series.
            if (!EE_BoundaryDataEdit.CheckFormats(this.dgvFormats)) return false;

            // Values, formats and parameters are read in that order. GetValues also takes the name
            // from the name box.
            GetValues(series);
            GetFormats(series);
            GetParameters(series);

            // True only after the format check passed and all three readers ran.
            return true;
        }

        //values
        public void ShowValues(EFDC_DataSeries series)
        {
            if (series == null) return;
            // The name box is filled here as well as in ShowData, so callers that only call
            // ShowValues still show the name.
            this.txtName.Text = series.Name;

            // fill data
            m_table = new DataTable();
            // The time column is typed double, so the formatted string assigned to it below is
            // converted back to a number when stored.
            m_table.Columns.Add(Constants.TimeLabel, typeof(double));
            // i counts value columns first and rows afterwards, one-based for columns and
            // zero-based for rows.
            int i;
            DataRow row;
            // Value columns are named from the series column names, or "Layer{n}" when a name is
            // empty, with the units in brackets. For example: "Layer2[m]".
            for (i = 1; i <= series.ColCnt; i++) m_table.Columns.Add((!string.IsNullOrEmpty(series.Columns[i - 1]) ? series.Columns[i - 1] : string.Format("Layer{0}", i)) + "[" + series.Units[i - 1] + "]", typeof(float));
            // RowCnt rows are read, so Times and Values must hold at least that many entries.
            for (i = 0; i < series.RowCnt; i++)
            {
                row = m_table.NewRow();
                // Time is stored as a string in the series' own format so the grid shows what the
                // file shows.
                row[0] = series.Times[i].ToString(series.TimeFormat);  // use same format as printed in file, rather than printing everything to general pattern
                // Each value is formatted with its own column format. Trim is called on each
                // entry, so every Formats entry up to ColCnt must be non-null.
                for (int j = 0; j < series.ColCnt; j++)
                    row[j + 1] = series.Values[i, j].ToString(series.Formats[j].Trim());
                m_table.Rows.Add(row);
            }
            // Cell selection is set while binding and column-header selection afterwards.
            // DataGridView rejects ColumnHeaderSelect while a column is sortable, and sorting is
            // turned off in between.
            dgvData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Binding creates one grid column per table column, in the same order, so grid column
            // j matches table column j.
            dgvData.DataSource = m_table;
            // Widest width seen among the middle value columns. It starts at 100 so the last
            // column is never narrower than that.
            int col100Width = 100;
            // Example with three value columns, the second formatted "0.00E+00": column 0 gets
            // 120, columns 1 and 3 get 100, column 2 gets 110, and the last column is then set to
            // 110.
            for (int j = 0; j < dgvData.ColumnCount; j++)
            {
                // Time is 120 wide and value columns 100. Columns with an exponent format get 10
                // more below.
                dgvData.Columns[j].Width = (j == 0 ? 120 : 100);   // shouldnt need to set manually, but should be able to allow for autosize given passed in numeric formats
                // Only the middle value columns are measured. The last column is sized separately
                // below.
                if (j > 0 && j < dgvData.ColumnCount - 1)  // sizing columns based on the format in the Properties grid
                {
                    // An "E" after the first character marks scientific notation, which needs the
                    // extra width.
                    if ((series.Formats[j - 1] != null ? series.Formats[j - 1].ToUpper() : "").ToUpper().IndexOf("E") > 0)
                        dgvData.Columns[j].Width += 10;
                    // Only the middle columns feed the maximum. The time column and the last
                    // column never do.
                    col100Width = Math.Max(col100Width, dgvData.Columns[j].Width);
                }
                // Sorting is turned off on every column, because the ColumnHeaderSelect mode set
                // after the loop does not allow sortable columns.
                dgvData.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The last column takes the widest width found among the middle columns, at least 100.
            dgvData.Columns[dgvData.ColumnCount - 1].Width = col100Width;
            // Column-header selection lets a whole column be picked for copy, paste and math.
            dgvData.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

            //
            this.txtRowCnt.Text = m_table.Rows.Count.ToString();
        }
        /// <summary>
        /// Copies the grid back into the series: name, row count, times and values. Formats and
        /// parameters are read by GetFormats and GetParameters.
        /// </summary>
        public void GetValues(EFDC_DataSeries series)
        {
            // A null series is left alone, so callers that pass a possibly null m_active get no
            // change.
            if (series == null) return;

            // i holds the row count, k walks the rows, and j walks the value columns.
            int i, j, k;

            // RowCnt is taken from the grid before the values are copied. Rows added in the grid
            // count toward it, and the Times and Values arrays must be able to hold that many
            // rows.
            i = this.m_table.Rows.Count;
            series.RowCnt = i;
            // Surrounding spaces are removed from the name before it is stored.
            series.Name = txtName.Text.Trim();
            // Any exception stops the copy. Rows copied so far stay in the series, and RowCnt has
            // already been set.
            try
            {
                // Row k of the table fills entry k of Times and row k of Values.
                for (k = 0; k < i; k++)
                {
                    // TryParse writes 0 on failure, so an empty or non-numeric cell becomes time 0
                    // or value 0 in the series.
                    Double.TryParse(m_table.Rows[k][0].ToString(), out series.Times[k]);
                    // Column j + 1 of the table is value column j, because table column 0 is time.
                    for (j = 0; j < series.ColCnt; j++) 
                        float.TryParse(m_table.Rows[k][j + 1].ToString(), out series.Values[k, j]);
                }
            }
            catch { }
        }

        //formats
        public void ShowFormats(EFDC_DataSeries series)
        {
            // Formats grid layout: column 0 holds the names, column 1 the units and column 2 the
            // display formats, with one row for time and one per value column.
            if (series == null) return;

            // Cell selection is used while rows and columns are changed, and column-header
            // selection is set again at the end.
            dgvFormats.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Row 0 of the formats grid is time and rows 1 to ColCnt are the value columns.
            // UpdateFormats and GetFormats depend on this offset.
            dgvFormats.RowCount = series.ColCnt + 1;
            // Three columns: Name, Units and Format. The grid has no data source, so these cells
            // are set directly.
            dgvFormats.ColumnCount = 3;
            dgvFormats.Columns[0].HeaderText = "Name";
            dgvFormats.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormats.Columns[0].Width = 200;
            dgvFormats.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvFormats.Columns[1].HeaderText = "Units";
            dgvFormats.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormats.Columns[1].Width = 120;
            dgvFormats.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Units cannot be edited here. GetFormats reads only names and formats back.
            dgvFormats.Columns[1].ReadOnly = true;
            dgvFormats.Columns[2].HeaderText = "Format";
            dgvFormats.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormats.Columns[2].Width = 120;
            dgvFormats.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            // The row headers label each grid line: "Time" for row 0 and C2, C3 and so on for the
            // value rows.
            dgvFormats.Rows[0].HeaderCell.Value = "Time";
            // The time title is editable and read back into TimeTitle by GetFormats.
            dgvFormats.Rows[0].Cells[0].Value = series.TimeTitle;
            // Time units are always shown as days.
            dgvFormats.Rows[0].Cells[1].Value = "[d]";
            // The time format shown here is what GetFormats stores back as TimeFormat.
            dgvFormats.Rows[0].Cells[2].Value = series.TimeFormat;
            // Row i + 1 describes value column i of the series.
            for (int i = 0; i < series.ColCnt; i++)
            {
                // The label counts time as column 1, so value column i = 0 is labelled "C2".
                dgvFormats.Rows[i + 1].HeaderCell.Value = string.Format("C{0}", i + 2);
                dgvFormats.Rows[i + 1].Cells[0].Value = series.Columns[i];
                dgvFormats.Rows[i + 1].Cells[1].Value = series.Units[i];
                // These format strings are what UpdateFormats applies to the data grid columns.
                dgvFormats.Rows[i + 1].Cells[2].Value = series.Formats[i];
            }
            dgvFormats.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            // The grid is auto-sized after all cells are filled, so the widths fit the new text.
            DataGrid.AutoSize(dgvFormats);
            DataGrid.AutoSize(dgvFormats);
        }
        /// <summary>
        /// Copies the edited time title, time format, column names and formats back. Units are not
        /// read, because the grid keeps them read-only.
        /// </summary>
        public void GetFormats(EFDC_DataSeries series)
        {
            // A null series is skipped and nothing is read.
            if (series == null) return;

            // Cells are cast to string, so each of these cells must hold a string or null.
            series.TimeTitle = (string)dgvFormats.Rows[0].Cells[0].Value;
            series.TimeFormat = (string)dgvFormats.Rows[0].Cells[2].Value;
            // Row i + 1 is read into column i, matching the layout that ShowFormats writes.
            for (int i = 0; i < series.ColCnt; i++)
            {
                series.Columns[i] = (string)dgvFormats.Rows[i + 1].Cells[0].Value;
                series.Formats[i] = (string)dgvFormats.Rows[i + 1].Cells[2].Value;
            }
        }
        /// <summary>
        /// Copies each formats row into the data grid: the header becomes "Name [units]" and the
        /// cell format becomes the Format text. For example, name "Flow" and units "m3/s" give the
        /// header "Flow [m3/s]".
        /// </summary>
        public void UpdateFormats()
        {
            // One pass per data grid column. The formats grid must have at least as many rows, or
            // the row index fails.
            for (int i = 0; i < dgvData.ColumnCount; i++)
            {
                // Assumes formats row i describes data column i. The two grids must have the same
                // count.
                dgvData.Columns[i].HeaderCell.Value =
                    dgvFormats.Rows[i].Cells[0].Value?.ToString() + " [" +
                    dgvFormats.Rows[i].Cells[1].Value?.ToString() + "]";
                // A format edited in the formats grid changes how the data grid displays values,
                // without rewriting the stored strings.
                dgvData.Columns[i].DefaultCellStyle.Format = (string)dgvFormats.Rows[i].Cells[2].Value;
            }
        }

        //parameters
        public void ShowParameters(EFDC_DataSeries series)
        {
            // A null series leaves the parameter grid as it was.
            if (series == null) return;
            // A new table is built on each call, so the grid never holds rows left over from
            // another series type.
            m_params = new DataTable();
            // Both columns are strings. The grid shows text, and GetParameters parses each value
            // back.
            m_params.Columns.Add(new DataColumn("Name", typeof(string)));
            m_params.Columns.Add(new DataColumn("Value", typeof(string)));

            // Rows 0 to 3 hold the site position: Longitude, Latitude, X and Y, each formatted
            // with Settings.LengthFormat.
            m_params.Rows.Add(new object[] { "Longitude", series.Longitude.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { "Latitude", series.Latitude.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { "X", series.X.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { "Y", series.Y.ToString(Settings.LengthFormat) });
            // TimeScale uses Settings.TimeFormat, while TimeOffset in the next row uses the length
            // format.
            m_params.Rows.Add(new object[] { "TimeScale", series.TimeScale.ToString(Settings.TimeFormat) });
            m_params.Rows.Add(new object[] { "TimeOffset", series.TimeOffset.ToString(Settings.LengthFormat) });
            // InvalidFlag is row 6, the last of the rows that every series type gets.
            m_params.Rows.Add(new object[] { "InvalidFlag", series.InvalidFlag.ToString() });

            // Only atmospheric, wind and ice series add rows after row 6. Every other type shows
            // the seven common rows only.
            if (series is AtmosphericDataSeries)
            {
                AtmosphericDataSeries series1 = (AtmosphericDataSeries)series;
                // IRELH is row 7. dgvParms_CellValueChanged watches this row to relabel a column
                // of the data grid.
                m_params.Rows.Add(new object[] { "IRELH", series1.IRELH.ToString() });
                // The value is inverted: IsComputeSolRad true is shown as "0" and false as "1".
                // GetParameters must use the same inversion.
                m_params.Rows.Add(new object[] { "ISOLRAD", m_model.AtmModule.IsComputeSolRad ? "0" : "1" });  // Reversed to match output file b/c used checkbox IsCompSolRad to toggle value instead of dmValue
                // Rows 9 to 11 are the rain, evaporation and solar conversion factors, and CLDCVT
                // follows at row 12.
                m_params.Rows.Add(new object[] { "RAINCVT", series1.RAINCVT.ToString(Settings.LengthFormat) });
                m_params.Rows.Add(new object[] { "EVAPCVT", series1.EVAPCVT.ToString(Settings.LengthFormat) });
                m_params.Rows.Add(new object[] { "SOLRCVT", series1.SOLRCVT.ToString(Settings.LengthFormat) });
                // CLDCVT is printed with the default number format, unlike the three factors above
                // it.
                m_params.Rows.Add(new object[] { "CLDCVT", series1.CLDCVT.ToString() });
            }
            else if (series is WindDataSeries)
            {
                // Wind adds three rows: WIND_HEIGHT at 7, WINDSCT at 8 and ISWDINT at 9.
                WindDataSeries series1 = (WindDataSeries)series;
                m_params.Rows.Add(new object[] { "WIND_HEIGHT", series1.WIND_HEIGHT.ToString() });
                // WINDSCT is the only wind row printed with the length format.
                m_params.Rows.Add(new object[] { "WINDSCT", series1.WINDSCT.ToString(Settings.LengthFormat) });
                m_params.Rows.Add(new object[] { "ISWDINT", series1.ISWDINT.ToString() });
            }
            else if (series is IceDataSeries)
            {
                // Ice values come from the model's ice module, not from the series, so editing
                // them changes settings shared by every ice series.
                IceModule module = m_model.IceModule;

                // TEMPICE is row 7 in every ice layout.
                m_params.Rows.Add(new object[] { "TEMPICE", module.TEMPICE.ToString() });

                // ISICE == 2 shows only the maximum thickness. Other values show CDICE, and values
                // above 2 add the full set of ice rows. Rows appear in a fixed order that
                // GetParameters reads back by index.
                if (this.m_model.ISICE == 2)
                {
                    // RICETHKMAX takes row 8 when ISICE is 2.
                    m_params.Rows.Add(new object[] { "RICETHKMAX", module.RICETHKMAX.ToString() });
                }
                else
                {
                    // CDICE takes row 8 for ISICE values other than 2.
                    m_params.Rows.Add(new object[] { "CDICE", module.CDICE.ToString() });

                    if (this.m_model.ISICE > 2)
                    {
                        // With ISICE above 2, rows 9 to 18 follow in this order, from HWI to
                        // ISRHEVAP.
                        m_params.Rows.Add(new object[] { "HWI", module.HWI.ToString() });
                        m_params.Rows.Add(new object[] { "ALBEDO", module.ALBEDO.ToString() });
                        m_params.Rows.Add(new object[] { "BETAI", module.BETAI.ToString() });
                        m_params.Rows.Add(new object[] { "GAMMAI", module.GAMMAI.ToString() });
                        m_params.Rows.Add(new object[] { "ICETHMN", module.ICETHMN.ToString() });
                        m_params.Rows.Add(new object[] { "ISICETHK", module.ISICETHK.ToString() });
                        m_params.Rows.Add(new object[] { "RHOI", module.RHOI.ToString() });
                        m_params.Rows.Add(new object[] { "RISEVEL", module.RISEVEL.ToString() });
                        m_params.Rows.Add(new object[] { "MELTFACTOR", module.MELTFACTOR.ToString() });
                        m_params.Rows.Add(new object[] { "ISRHEVAP", module.ISRHEVAP.ToString() });
                    }
                }
            }

            // display
            this.dgvParms.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // The designer columns colParmName and colParmValue have DataPropertyName set to Name
            // and Value, so they bind to the two table columns.
            this.dgvParms.DataSource = this.m_params;
            for (int i = 0; i < dgvParms.ColumnCount; i++)
            {
                // Fill mode spreads both columns across the grid width.
                dgvParms.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Sorting is turned off because row positions carry meaning for GetParameters.
                dgvParms.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvParms.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            // The grid is auto-sized once it holds the parameter rows.
            DataGrid.AutoSize(this.dgvParms);
        }

        /// <summary>
        /// Copies the parameter grid back into the series or the model by row index. There is no
        /// null check here, so callers must pass a series.
        /// </summary>
        public void GetParameters(EFDC_DataSeries series)
        {
            // A missing row or a null cell raises an exception that ends the reading. Fields
            // already stored keep their new values.
            try
            {
                // The row indices are positional and must follow the row order that ShowParameters
                // adds. Rows 0 to 6 are shared by all types; type-specific rows start at 7.
                series.Longitude = Utilities.ParseDbl(dgvParms.Rows[0].Cells[1].Value.ToString(), series.Longitude);
                // Each Parse call receives the field's current value as its second argument, and
                // the result is assigned back.
                series.Latitude = Utilities.ParseDbl(dgvParms.Rows[1].Cells[1].Value.ToString(), series.Latitude);
                series.X = Utilities.ParseDbl(dgvParms.Rows[2].Cells[1].Value.ToString(), series.X);
                series.Y = Utilities.ParseDbl(dgvParms.Rows[3].Cells[1].Value.ToString(), series.Y);
                series.TimeScale = Utilities.ParseDbl(dgvParms.Rows[4].Cells[1].Value.ToString(), series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(dgvParms.Rows[5].Cells[1].Value.ToString(), series.TimeOffset);
                // InvalidFlag is parsed as a float, unlike the double site values above it.
                series.InvalidFlag = Utilities.ParseFlt(dgvParms.Rows[6].Cells[1].Value.ToString(), series.InvalidFlag);

                // If TryParse fails, i becomes 0, and IRELH is then set to 0.
                int i = 1;
                // The switch uses the dialog's type rather than the series object, so the cast in
                // each case assumes every series in the group has that type.
                switch (m_type)
                {
                    case DataSeriesType.Atmospheric:
                        AtmosphericDataSeries series1 = (AtmosphericDataSeries)series;

                        // IRELH is parsed with int.TryParse, and the existing comment above covers
                        // what happens when it fails.
                        int.TryParse(dgvParms.Rows[7].Cells[1].Value.ToString(), out i);
                        // The property is written only when the value changes.
                        if (series1.IRELH != i) series1.IRELH = i;

                        // Inverse of the mapping in ShowParameters: "0" means IsComputeSolRad is
                        // true, and anything else means false.
                        m_model.AtmModule.IsComputeSolRad = dgvParms.Rows[8].Cells[1].Value.ToString() == "0" ? true : false;  // Reversed to match output file b/c used checkbox IsCompSolRad to toggle value instead of dmValue

                        // Double.TryParse writes 0 on failure, so a cleared factor cell becomes 0.
                        // The ParseDbl calls above take a second argument instead.
                        Double.TryParse(dgvParms.Rows[9].Cells[1].Value.ToString(), out series1.RAINCVT);
                        Double.TryParse(dgvParms.Rows[10].Cells[1].Value.ToString(), out series1.EVAPCVT);
                        Double.TryParse(dgvParms.Rows[11].Cells[1].Value.ToString(), out series1.SOLRCVT);
                        // CLDCVT is read as a double in the same way as the other three factors.
                        Double.TryParse(dgvParms.Rows[12].Cells[1].Value.ToString(), out series1.CLDCVT);
                        break;
                    case DataSeriesType.Wind:
                        WindDataSeries series2 = (WindDataSeries)series;

                        // WIND_HEIGHT and WINDSCT use TryParse, so a bad cell stores 0. ISWDINT
                        // goes through ParseInt with its current value.
                        Double.TryParse(dgvParms.Rows[7].Cells[1].Value.ToString(), out series2.WIND_HEIGHT);
                        Double.TryParse(dgvParms.Rows[8].Cells[1].Value.ToString(), out series2.WINDSCT);
                        series2.ISWDINT = Utilities.ParseInt(dgvParms.Rows[9].Cells[1].Value.ToString(), series2.ISWDINT);
                        break;
                    case DataSeriesType.Ice:
                        // The ice rows write to the model's ice module, the same object
                        // ShowParameters read them from.
                        IceModule module = m_model.IceModule;
                        // Without an ice module the ice rows are not read. The common site rows
                        // above have already been stored.
                        if (module == null) return;
                        // TEMPICE is read from row 7, matching the row where ShowParameters put
                        // it.
                        module.TEMPICE = Utilities.ParseDbl(dgvParms.Rows[7].Cells[1].Value.ToString(), module.TEMPICE);

                        // These ISICE branches must match the ones in ShowParameters so that row 8
                        // onward means the same field in both places.
                        if (this.m_model.ISICE == 2)
                        {
                            // With ISICE equal to 2 only the maximum thickness at row 8 is read.
                            module.RICETHKMAX = Utilities.ParseDbl(dgvParms.Rows[8].Cells[1].Value.ToString(), module.RICETHKMAX);
                        }
                        else
                        {
                            // CDICE is read from row 8 for every other ISICE value.
                            module.CDICE = Utilities.ParseDbl(dgvParms.Rows[8].Cells[1].Value.ToString(), module.CDICE);

                            if (this.m_model.ISICE > 2)
                            {
                                // Rows 9 to 18 are read only when ISICE is above 2, in the order
                                // ShowParameters wrote them.
                                module.HWI = Utilities.ParseDbl(dgvParms.Rows[9].Cells[1].Value.ToString(), module.HWI);
                                module.ALBEDO = Utilities.ParseDbl(dgvParms.Rows[10].Cells[1].Value.ToString(), module.ALBEDO);
                                module.BETAI = Utilities.ParseDbl(dgvParms.Rows[11].Cells[1].Value.ToString(), module.BETAI);
                                module.GAMMAI = Utilities.ParseDbl(dgvParms.Rows[12].Cells[1].Value.ToString(), module.GAMMAI);
                                module.ICETHMN = Utilities.ParseDbl(dgvParms.Rows[13].Cells[1].Value.ToString(), module.ICETHMN);
                                // ISICETHK is parsed as a float, while RHOI and the rows after it
                                // use doubles, and ISRHEVAP an int.
                                module.ISICETHK = Utilities.ParseFlt(dgvParms.Rows[14].Cells[1].Value.ToString(), module.ISICETHK);
                                module.RHOI = Utilities.ParseDbl(dgvParms.Rows[15].Cells[1].Value.ToString(), module.RHOI);
                                module.RISEVEL = Utilities.ParseDbl(dgvParms.Rows[16].Cells[1].Value.ToString(), module.RISEVEL);
                                module.MELTFACTOR = Utilities.ParseDbl(dgvParms.Rows[17].Cells[1].Value.ToString(), module.MELTFACTOR);
                                module.ISRHEVAP = Utilities.ParseInt(dgvParms.Rows[18].Cells[1].Value.ToString(), module.ISRHEVAP);
                            }
                        }
                        // Types without a case here have only the seven common rows stored.
                        break;
                }
            }
            catch { }
        }
        #endregion
        #region General Events
        /// <summary>
        /// Shared by dgvData and dgvParms: CustomDraw.DataGridViewRowID paints each row after the
        /// grid draws it.
        /// </summary>
        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) { CustomDraw.DataGridViewRowID((DataGridView)sender, e); }
        /// <summary>
        /// Columns come from the properties of the first item only. Later items must share that
        /// property set, and null properties leave their cell empty.
        /// </summary>
        private DataTable ColectionToDataTable(IEnumerable items)
        {
            // proInfo stays null when items is empty. The second loop then has no items to read,
            // so the empty table is returned.
            PropertyInfo[] proInfo = null;
            DataTable dt = new DataTable();
            foreach (var item in items)
            {
                // Column names come from the property names of the first item's runtime type.
                proInfo = item.GetType().GetProperties();
                int i;
                for (i = 0; i < proInfo.Length; i++)
                {
                    // DataTable.Columns.Add(name) makes a string column, so every value below is
                    // stored as text.
                    dt.Columns.Add(proInfo[i].Name);
                }

                // The loop ends after the first item, because it only gathers the column set.
                break;
            }
            foreach (var item in items)
            {
                // One row per item, including the first item that supplied the columns.
                DataRow dr = dt.NewRow();
                int i;
                for (i = 0; i < proInfo.Length; i++)
                {
                    // Each property is read by name through reflection on the item's own type, so
                    // a later item that lacks a property raises an exception.
                    object obj = item.GetType().InvokeMember(proInfo[i].Name, BindingFlags.GetProperty, null, item, null);
                    if (obj != null)
                    {
                        // Values are stored as their ToString text.
                        dr[i] = obj.ToString();
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region Toolbar events
        private void OnOK(object sender, EventArgs e)
        {
            // With no series, OK closes without reading the grids.
            if (m_active == null)
            {
                // The default cursor is restored before closing, because the normal path below
                // never set the wait cursor.
                Cursor.Current = Cursors.Default;
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            //
            Cursor.Current = Cursors.WaitCursor;

            //
            if (!GetData(m_active)) return;
            // The edited active series replaces its slot before the pointers are recomputed.
            if (m_data.Count > 0 && m_index < m_data.Count)
                m_data[m_index] = m_active;
            // After this, m_origin refers to the working list, which holds the caller's series
            // objects plus any new ones.
            m_origin = m_data;

            // this is really necessary because of inaccurate boundary condition pointers in the EE model data.  As such, we go and figure it our independently so it's correct
            EE_BoundaryDataEdit.UpdateNCSER(m_model);

            //
            Cursor.Current = Cursors.Default;
            // OK is returned only after GetData succeeded. A failed format check returns above and
            // keeps the dialog open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Runs when the tab changes: tab 0 is the data tab, tab 1 formats, tab 2 header and tab 3
        /// parameters, in the order the designer adds them.
        /// </summary>
        private void OnNavigate(object sender, EventArgs e)
        {
            // The editing toolbar works on the data grid only, so it is enabled only on the first
            // tab.
            tslST.Enabled = tabTC.SelectedIndex == 0;
        }
        /// <summary>
        /// Shows frmDataParam for the active series and then reselects it in the combo.
        /// </summary>
        private void OnParam(object sender, EventArgs e)
        {
            //
            if (m_active == null) return;

            //
            frmDataParam dlg = new frmDataParam();
            // ShowValues receives the series object itself, not a copy.
            dlg.ShowValues(m_active);
            Utilities.SetControlCenter(m_parent, dlg);
            // The dialog result is not checked, so the combo is reselected whichever way the
            // dialog closes.
            dlg.ShowDialog(m_parent);

            // Reselecting the same series keeps the combo and counter on the series that was
            // edited.
            cboActive.SelectedItem = m_active;
        }
        /// <summary>
        /// Copy applies only on the data tab. Other tabs ignore the button.
        /// </summary>
        private void OnCopy(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
                DataGrid.CopyToClipboard(dgvData);
        }
        /// <summary>
        /// Pasted values go into both the grid and m_table, so GetValues sees them.
        /// </summary>
        private void OnPaste(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
                DataGrid.PasteFromClipboard(dgvData, m_table);
        }
        /// <summary>
        /// On the data tab rows go into m_table and the grid is rebound, and on the formats tab
        /// rows go straight into the grid.
        /// </summary>
        private void OnInsert(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
            {
                // Rows are inserted through the DataTable, because the grid is bound and rows
                // cannot be added to it directly.
                DataGrid.InsertEntireRowsUsingDataTable(dgvData, m_table);
                // Rebinding makes the grid show the table's new rows.
                dgvData.DataSource = m_table;
            }
            else if (tabTC.SelectedIndex == 1)
            {
                // Rows added to the formats grid only keep the row order valid if the data grid
                // gains matching columns.
                DataGrid.InsertEntireRows(dgvFormats);
            }
            // dgvData.Rows.Count includes the grid's new-row line while users may add rows, so
            // this can read one higher than the count ShowValues shows.
            txtRowCnt.Text = dgvData.Rows.Count.ToString();
        }
        /// <summary>
        /// Adds blank rows rather than copies of existing rows, as the menu item "Insert New Row"
        /// does.
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
            {
                // Like OnInsert, rows are added to m_table and then shown by rebinding.
                DataGrid.InsertBlankRowsUsingDataTable(dgvData, m_table);
                dgvData.DataSource = m_table;
            }
            else if (tabTC.SelectedIndex == 1)
            {
                DataGrid.InsertEntireRows(dgvFormats);
            }
            txtRowCnt.Text = dgvData.Rows.Count.ToString();
        }
        /// <summary>
        /// The context menu's "Delete All Rows" runs this, so with any selected cell it deletes
        /// only the selected rows and skips the question.
        /// </summary>
        private void OnClear(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
            {
                // Any selected cell counts as a selection, including one left selected after an
                // earlier click.
                if (dgvData.SelectedCells.Count > 0)
                    DataGrid.DeleteEntireRows(dgvData);
                else if (MessageBox.Show("Are you sure you want to delete all rows?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The bound table is cleared when there is one. An unbound grid has its own
                    // rows cleared instead.
                    DataTable table = dgvData.DataSource as DataTable;
                    if (table != null) table.Clear();
                    else dgvData.Rows.Clear();
                }
                // The count is updated after either path, including when the question is answered
                // No.
                txtRowCnt.Text = dgvData.Rows.Count.ToString();
            }
        }
        /// <summary>
        /// Clears every row of the bound table after a Yes answer. Unlike OnClear, selected cells
        /// are ignored.
        /// </summary>
        private void OnDeleteAllRows(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0)
            {
                if (MessageBox.Show("Are you sure you want to delete all rows?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // A direct cast: a null DataSource gives null and is skipped below.
                    DataTable table = (DataTable)dgvData.DataSource;
                    if (table != null)
                        table.Clear();
                }
                // The row count is refreshed whether or not rows were removed.
                txtRowCnt.Text = dgvData.Rows.Count.ToString();
            }
        }
        /// <summary>
        /// Deletes only the rows that hold selected cells. With nothing selected it does nothing.
        /// </summary>
        private void OnDeleteSelectedRows(object sender, EventArgs e)
        {
            if (tabTC.SelectedIndex == 0 && dgvData.SelectedCells.Count > 0)
            {
                DataGrid.DeleteEntireRows(dgvData);
                txtRowCnt.Text = dgvData.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Runs for all five math buttons. GetData saves the grid first, so the series formats
        /// passed below are current.
        /// </summary>
        private void OnMath(object sender, EventArgs e)
        {
            // math
            GetData(m_active);
            // Each math button's Tag holds the operator as an integer, so the Tags must match
            // DataGrid.MathOperator values.
            DataGrid.MathOperator op = (DataGrid.MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);

            // math
            if (tabTC.SelectedIndex == 0)
            {
                // Any exception in parsing or in the math routine is swallowed, and the grid keeps
                // whatever was applied before it.
                try
                {
                    // An unparsable value is treated as 0.
                    double value = Utilities.ParseDbl(tsxValue.Text, 0);
                    // The active series' Formats are passed with the grid, so the math routine
                    // receives the column formats as well as the values.
                    DataGrid.MathManipulation(dgvData, op, value, m_active.Formats);
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// Grabs part of the actual series data, in the chosen time range, as determined by the chart's x axis minimum and maximum, and moves it to the chart series
        /// </summary>
        private void ScopeSeries(EFDC_DataSeries series, int column, EFDCSeries chart_series)
        {
            // Both bounds are replaced at once by the chart's x range. The starting values are
            // only there to initialise the variables.
            double modelTimeMin = double.MaxValue;
            double modelTimeMax = double.MinValue;

            // constrain data to zoomed view only: chart scroll / zoom implemented manually as the series is not linked to a chart
            modelTimeMin = chart_series.Xmin;
            // Xmin and Xmax are the chart's current x range, so zooming or scrolling the chart
            // changes the range used here.
            modelTimeMax = chart_series.Xmax;

            // get total model date range, in case full-range requested
            double dateTStart, dateTEnd, modelSimLen;
            // The model run's begin and end give the range used when "Entire Simulation" is
            // chosen.
            dateTStart = m_model.Timing.TBEGIN;
            dateTEnd = m_model.Timing.TEND;
            // The length is used only as the divisor of the ratio below.
            modelSimLen = dateTEnd - dateTStart;
            // A zero or near-zero run length is replaced by 1 so the ratio above never divides by
            // zero.
            if (modelSimLen <= 0.0001)
                modelSimLen = 1;

            // ensure that user wants to zoom only to part of the chart
            if ((modelTimeMax - modelTimeMin) / modelSimLen > 1.1)
            {
                // The options dialog reads and writes the shared EE_General.GenOpts object, so
                // Prompt and Def are rebuilt with three entries each time.
                EE_General.GenOpts.Caption = "Plot Time Range?";
                EE_General.GenOpts.nOpts = 3;
                EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Prompt[0] = "Start Date: Julian Days";
                EE_General.GenOpts.Prompt[1] = "End Date: Julian Days";
                EE_General.GenOpts.Prompt[2] = "Entire Simulation";

                // The defaults are the chart's current range, so pressing OK without edits keeps
                // it.
                EE_General.GenOpts.Def[0] = string.Format("{0}", modelTimeMin);
                EE_General.GenOpts.Def[1] = string.Format("{0}", modelTimeMax);
                // The third option starts as "False", meaning the range typed in the first two is
                // used.
                EE_General.GenOpts.Def[2] = "False";

                // frmOptionView receives GenOpts and writes the edited values back into Def.
                frmOptionView checkTimes = new frmOptionView(EE_General.GenOpts);
                Utilities.SetControlCenter(this.m_parent, checkTimes);
                // Shown modally over the owner, so the code below runs after it closes.
                checkTimes.ShowDialog(this.m_parent); // let it keep going until either modal closes or all options gone
                // Cancel leaves the chart series untouched.
                if (checkTimes.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // A true third option replaces the range with the whole model run from TBEGIN to
                // TEND.
                if (Utilities.ParseBool(EE_General.GenOpts.Def[2], false))
                {
                    modelTimeMin = dateTStart;
                    modelTimeMax = dateTEnd;
                }
                else
                {
                    // Typed times that fail to parse keep the chart's range, passed as the second
                    // argument.
                    modelTimeMin = Utilities.ParseDbl(EE_General.GenOpts.Def[0], modelTimeMin);
                    modelTimeMax = Utilities.ParseDbl(EE_General.GenOpts.Def[1], modelTimeMax);

                }

                // An empty or reversed range stops here, and the chart series is left as it was.
                if (modelTimeMin >= modelTimeMax)
                {
                    // The message is shown and the method returns before any point is removed.
                    MessageBox.Show("The end time must be greater than the start time");
                    return;
                }

                // we already have 1 time series from the real datatable, so only add the excess
                List<DataPoint> iSeriesPoints = new List<DataPoint>();
                // Points are copied out first, because the Clear below empties the collection they
                // live in.
                for (int i = 0; i < chart_series.Points.Count; i++)
                {
                    iSeriesPoints.Add(chart_series.Points[i]);
                }
                // The chart series is emptied and then refilled with only the points inside the
                // range.
                chart_series.Points.Clear();

                for (int i = 0; i < iSeriesPoints.Count; i++)
                {
                    // The range is inclusive at both ends.
                    if (iSeriesPoints[i].X >= modelTimeMin && iSeriesPoints[i].X <= modelTimeMax)
                    {
                        // Points are re-added in their original order.
                        chart_series.Add(iSeriesPoints[i].X, iSeriesPoints[i].Y);
                    }
                }
            }

            // Rows of the series that fall inside the same range are then appended from the
            // selected value column.
            for (int i = 0; i < series.RowCnt; i++)
            {
                // For example, with a range of 10 to 20, rows at times 9.5, 10, 15 and 20.5 give
                // points only for 10 and 15.
                if (series.Times[i] >= modelTimeMin && series.Times[i] <= modelTimeMax)
                {
                    // column picks which value column of the series is plotted.
                    chart_series.Add(series.Times[i], series.Values[i, column]);
                }
            }
        }

        #region Mouse events
        /// <summary>
        /// Records a usage code for the series type, copies the grid into the active series, then
        /// plots every layer of the selected series.
        /// </summary>
        public void btnPlot_Click(object sender, EventArgs e)
        {
            // Each type logs its own code through TrackLogs. Ice and vegetation have no case here
            // and log nothing.
            switch (m_type)
            {
                case DataSeriesType.Atmospheric:
                    TrackLogs.InsertCode(99002, "");
                    break;
                case DataSeriesType.Wind:
                    TrackLogs.InsertCode(98002, "");
                    break;
                case DataSeriesType.Level:
                    TrackLogs.InsertCode(100002, "");
                    break;
                case DataSeriesType.Control:
                    TrackLogs.InsertCode(106002, "");
                    break;
                case DataSeriesType.WithdrawReturn:
                    TrackLogs.InsertCode(103002, "");
                    break;
                case DataSeriesType.GroundWater:
                    TrackLogs.InsertCode(107002, "");
                    break;
            }

            // GetValues runs before the checks, so the plotted values are the ones in the grid.
            GetValues(m_active);
            // Nothing is plotted for an empty series, or when there is none.
            if (m_active == null || m_active.RowCnt == 0) return;

            // set all series to layers to plot
            bool[] layers = new bool[m_active.ColCnt];
            // Every layer of the active series is plotted. Only the series chosen in the combo is
            // selected.
            layers = Enumerable.Repeat(true, m_active.ColCnt).ToArray();
            // The mask has one entry per series in m_data. Only the entry of the combo's selected
            // series is set.
            bool[] series = new bool[m_data.Count];
            // The index is checked against the combo so a cleared selection of -1 leaves every
            // entry false.
            if (cboActive.SelectedIndex >= 0 && cboActive.SelectedIndex < cboActive.Items.Count) series[cboActive.SelectedIndex] = true;
            // Passing this form as parent makes the plot dialog modal over it.
            PlotTS(this, series, layers);
        }
        /// <summary>
        /// resampling chart, part 2
        /// </summary>
        public void PlotTS(Form parent, bool[] isSeries, bool[] isLayer)
        {
            // The plot dialog is built for this model. Each chart series is created in the loop
            // below.
            frmPlotTS dlg = new frmPlotTS(parent, m_model);
            // Only a frmMain owner has the Julian-date toggle to hook up.
            if (m_parent is frmMain) dlg.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;
            // The chart belongs to the dialog, so series added here show when the dialog opens.
            EFDCChart chart = dlg.EFDC_Chart;

            // adding watermark on load
            if (m_parent is frmMain) chart.PrePaint += (m_parent as frmMain).DrawWaterMark;

            // The x axis title is fixed, because times are plotted as Julian days.
            chart.BottomAxis.Title.Text = "Julian Day";

            //
            double timeStart = 0;
            // timeEnd starts at 0, so the maximum found is never below 0.
            double timeEnd = 0;
            // CheckTimeModel fills this through its out argument.
            string message = "";
            // IndexOf maps each series back to its mask entry, so isSeries must have at least
            // m_data.Count entries.
            foreach (EFDC_DataSeries v in m_data)
            {
                if (isSeries[m_data.IndexOf(v)])
                {
                    // Only series with more than one time entry affect the range.
                    if (v.Times.Length > 1)
                    {
                        // timeStart starts at 0, so the minimum never goes above 0 before the
                        // model range check.
                        timeStart = Math.Min(timeStart, v.Times[0]);
                        // The last time is read at RowCnt - 1, the last row in use, not at the end
                        // of the Times array.
                        timeEnd = Math.Max(timeEnd, v.Times[v.RowCnt - 1]);
                    }
                }
            }
            // CheckTimeModel may adjust the range and reports a problem through message. An empty
            // message means the range was accepted.
            EE_General.CheckTimeModel(m_model, ref timeStart, ref timeEnd, out message);
            // Any message aborts the plot with a fixed error text, whatever CheckTimeModel
            // reported.
            if (message != "")
            {
                MessageBox.Show("Unable to plot time series: No valid times or series selected.");
                return;
            }

            // set properties for each series
            for (int i = 0; i < m_data.Count; i++)
            {
                // Only series marked in the mask get chart series.
                if (isSeries[i])
                {
                    // isLayer is indexed by column, so it must cover the ColCnt of every selected
                    // series. btnPlot_Click sizes it from the active series.
                    for (int j = 0; j < m_data[i].ColCnt; j++)
                    {
                        if (isLayer[j])
                        {
                            // One chart series is made per selected layer of each selected series.
                            EFDCSeries series = new EFDCSeries();
                            // The time axis uses days for both unit entries.
                            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, "Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                            // Title is only the starting value. The out argument on the next line
                            // replaces it.
                            string quantity = this.Title;

                            // The lookup runs again for every layer because the branches below can
                            // replace m_par and m_units for the previous layer.
                            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out quantity, out this.m_units);
                            // A found parameter supplies the name and the units. Otherwise the
                            // looked-up title and units stay.
                            quantity = (this.m_par != null ? this.m_par.Name : quantity);
                            // Without a parameter, the units come from the SeriesQuantity out
                            // argument.
                            m_units = (this.m_par != null ? this.m_par.Units : m_units);

                            // For wind, column 1 is direction and goes on a right-hand axis in
                            // degrees. Column 0 uses the series quantity.
                            if (j == 1 && m_active.Type == DataSeriesType.Wind)
                            {
                                // The series is docked right so it uses the degree axis instead of
                                // the left axis.
                                series.YDockType = DockStyle.Right;
                                this.m_par = m_model.GetParameter(EVRALIX.EFDC.Parameters.WindDirection);
                                // When the model has no wind-direction parameter, the axis uses
                                // degrees for both unit entries.
                                m_units = (this.m_par != null ? this.m_par.Units : new Units[] { new UnitArcDegree(), new UnitArcDegree() });
                                series.YAxis = new ChartAxis(chart, DockStyle.Right, true, Utilities.GetDescription(EVRALIX.EFDC.Parameters.WindDirection), m_units);
                                series.YQuantity = this.m_par;
                            }
                            else if (j == 1 && m_active.Type == DataSeriesType.GroundWater)  // the secondary axis is on the right, the primary on the left
                            {
                                // The second groundwater column is drawn on its own right-hand
                                // axis, without units.
                                series.YDockType = DockStyle.Right;
                                series.YAxis = new ChartAxis(chart, DockStyle.Right, true, "Return Salnity", null);
                            }
                            else if (m_active.Type == DataSeriesType.Atmospheric)
                            {
                                // Each atmospheric layer is labelled with its column name, so
                                // different quantities get different left axes. No units are
                                // passed.
                                series.YAxis = new ChartAxis(chart, DockStyle.Left, true, m_data[i].Columns[j], null);
                            }
                            else if (m_active.Type == DataSeriesType.WithdrawReturn)
                            {
                                // For withdrawal/return, column 0 is flow on the left axis and the
                                // other columns are return salinity on the right.
                                if (j == 0)
                                {
                                    // The flow axis uses the model's flow parameter when it
                                    // exists, and otherwise cubic metres and cubic feet per
                                    // second.
                                    this.m_par = m_model.GetParameter(EVRALIX.EFDC.Parameters.VelFlow);
                                    m_units = (this.m_par != null ? this.m_par.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() });
                                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, "Flow", m_units);
                                    series.YQuantity = this.m_par;
                                }
                                else
                                {
                                    // Every withdrawal and return column after the first goes to
                                    // the right-hand salinity axis.
                                    series.YDockType = DockStyle.Right;
                                    series.YAxis = new ChartAxis(chart, DockStyle.Right, true, "Return Salinity", null);
                                }
                                // m_par is cleared so the title below uses the layer form, and the
                                // next column starts without the flow parameter.
                                this.m_par = null; // set m_par to null b/c on next call, it's always checking first for FLX parameter
                            }
                            else
                            {
                                // All other types use the quantity and units found above on the
                                // left axis.
                                series.YAxis = new ChartAxis(chart, DockStyle.Left, true, quantity, m_units);
                                // YQuantity may be null here when no parameter was found.
                                series.YQuantity = this.m_par;
                            }

                            // Titles use the parameter name unless there is no parameter or its id
                            // is 603. In those cases the layer name and units are used.
                            if (m_par != null && (int)m_par.ID != 603) // test case: vegetation
                                series.Title = m_data[i].Name + " - " + this.m_par.Name;
                            else
                            {
                                // For example, series "S1" with column "Flow" and units "m3/s"
                                // gives the title "S1 - Layer Flow (m3/s)".
                                series.Title = m_data[i].Name;
                                series.Title += " - Layer " + m_data[i].Columns[j] + " (" + m_data[i].Units[j] + ")";
                            }

                            // data
                            for (int k = 0; k < m_data[i].RowCnt; k++)
                            {
                                // Only rows accepted by TimeValidInRange are used. Times outside
                                // [timeStart, timeEnd] are drawn at the nearest limit.
                                if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, k, m_data[i].RowCnt, timeStart, timeEnd)) //only include the allowed time ranges instead of all, then set limits accordingly
                                {
                                    // Rows before timeStart are drawn at timeStart and rows after
                                    // timeEnd at timeEnd, so they pile up on the axis limits.
                                    if (m_data[i].Times[k] < timeStart)
                                        series.Add(timeStart, m_data[i].Values[k, j]);
                                    else if (m_data[i].Times[k] > timeEnd)
                                        series.Add(timeEnd, m_data[i].Values[k, j]);
                                    else
                                        series.Add(m_data[i].Times[k], m_data[i].Values[k, j]);
                                }
                            }

                            // The series is added to the chart before the file name is changed.
                            chart.Add(series);
                            // The file name is replaced for every added series, so the last series
                            // plotted names the chart file. Characters not allowed in file names
                            // are removed.
                            chart.FileName = string.Format("{0} - Series {1} - {2}", quantity, i + 1, m_data[i].Name);
                            // Each character Path reports as invalid in file names is removed, one
                            // Replace per character.
                            foreach (char s in Path.GetInvalidFileNameChars())
                                chart.FileName = chart.FileName.Replace(s.ToString(), "");
                        }
                    }
                }
            }

            // format
            dlg.isSeries = isSeries;
            // Every series on the chart is flagged as boundary time-series data.
            foreach (EFDCSeries chartSeries in chart.Series)
                chartSeries.isBcTSData = true;
            // The plot type and the masks let the plot dialog know how this chart was built.
            dlg.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
            dlg.isLayer = isLayer;
            // The time limits are the range checked above, which CheckTimeModel may have changed.
            dlg.TimeStart = timeStart;
            dlg.TimeEnd = timeEnd;
            // The dialog is told the group's series type.
            dlg.bcSeriesGrpType = this.m_type;
            dlg.EFDC_Chart.MainTitle.Text = m_model.Title;
            dlg.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
            // The chart's Name includes the active series' name even when several series are
            // plotted.
            dlg.EFDC_Chart.Name = "plot_timeseries_series_" + m_active.Name;
            // TS_General.ChartTS supplies the shared time-series chart settings.
            dlg.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);

            dlg.UpdateAxis(true, false); // need to update axes from the very beginning
            // Centering uses the parent and this form, not the plot dialog.
            Utilities.SetControlCenter(parent, this);
            // Opened modally when called from this dialog, and modeless otherwise.
            if (parent is frmDataSingle) dlg.ShowDialog(parent);
            else dlg.Show();
        }

        /// <summary>
        /// Writes every series of the group to one file chosen in a save dialog, after copying the
        /// grid into the active series.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            // Any exception, from the dialog, the parsing or a writer, is shown in an error box
            // and nothing else happens.
            try
            {
                // open dialog
                SaveFileDialog dlg = new SaveFileDialog();
                // The dialog starts in the working folder for the model's analysis path.
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                // Ice and vegetation have no case here, so the dialog keeps its default title and
                // filter and the write switch below writes nothing for them.
                switch (m_active.Type)
                {
                    case DataSeriesType.Atmospheric:
                        dlg.Title = "Export All Atmospheric Data Information";
                        dlg.Filter = "Atmospheric Data (*.atm)|*.atm";
                        break;
                    case DataSeriesType.Wind:
                        dlg.Title = "Export All Wind Data Information";
                        dlg.Filter = "Wind Data (*.wnd)|*.wnd";
                        break;
                    case DataSeriesType.Level:
                        dlg.Title = "Export All WSEL Data Information";
                        dlg.Filter = "Wsel Data (*.wsl)|*.wsl";
                        break;
                    case DataSeriesType.WithdrawReturn:
                        dlg.Title = "Export All Withdrawl/Returns Data Information";
                        dlg.Filter = "Withdrawal Return Data Controls (*.qwr)|*.qwr";
                        break;
                    case DataSeriesType.Control:
                        dlg.Title = "Export All Hydraulic Control Data Information";
                        // Hydraulic control and groundwater files have no fixed extension, so
                        // their filter matches any name.
                        dlg.Filter = "Hydraulic Control Data (*)|*";
                        break;
                    case DataSeriesType.GroundWater:
                        dlg.Title = "Export All Groundwater Data Information";
                        dlg.Filter = "Groundwater Data Controls (*)|*";
                        break;
                }

                // Process save file dialog box results
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.FileName != "")
                {
                    // The diagnostic object is passed to each writer. Its contents are not checked
                    // here.
                    IODiagnostic iod = new IODiagnostic();

                    // get values from the grid
                    m_active.RowCnt = dgvData.NewRowIndex >= 0 ? dgvData.NewRowIndex : dgvData.Rows.Count;
                    // NewRowIndex leaves out the grid's empty new-row line: with 10 filled rows it
                    // is 10, so RowCnt becomes 10.
                    for (int i = 0; i < m_active.RowCnt; i++)
                    {
                        // Grid text is parsed back into the active series before export. Cells
                        // that fail to parse keep the series' previous value.
                        m_active.Times[i] = Utilities.ParseDbl(dgvData.Rows[i].Cells[0].Value.ToString(), m_active.Times[i]);
                        // Cell values are parsed by ToString, so a cell whose Value is null throws
                        // and ends the export in the catch.
                        for (int j = 0; j < m_active.ColCnt; j++)
                            m_active.Values[i, j] = Utilities.ParseFlt(dgvData.Rows[i].Cells[j + 1].Value.ToString(), m_active.Values[i, j]);
                    }

                    //
                    FileInfo fi = new FileInfo(dlg.FileName);
                    // The edited series is stored before the whole group is written, so the file
                    // contains every series, not only the active one.
                    m_data[m_index] = m_active;
                    // The writer matches the type of the active series, and each case casts every
                    // entry of m_data to that type.
                    switch (m_active.Type)
                    {
                        case DataSeriesType.Atmospheric:
                            List<AtmosphericDataSeries> atm = new List<AtmosphericDataSeries>();
                            // Every entry in m_data is cast to the dialog's series type. All
                            // series in the group must be that type.
                            foreach (AtmosphericDataSeries v in m_data) { atm.Add(v); }
                            // Every writer receives the same Constants.InputFormat.EEMS10 value.
                            AtmosphericData.WriteToFile(m_model, atm, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.Wind:
                            List<WindDataSeries> wnd = new List<WindDataSeries>();
                            foreach (WindDataSeries v in m_data) { wnd.Add(v); }
                            WindData.WriteToFile(m_model, wnd, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.Level:
                            List<WSELDataSeries> wsel = new List<WSELDataSeries>();
                            foreach (WSELDataSeries v in m_data) { wsel.Add(v); }
                            WSELData.WriteToFile(m_model, wsel, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.WithdrawReturn:
                            List<WithdrawlReturnDataSeries> whrt = new List<WithdrawlReturnDataSeries>();
                            foreach (WithdrawlReturnDataSeries v in m_data) { whrt.Add(v); }
                            WithdrawalReturnData.WriteToFile(m_model, whrt, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.Control:
                            List<ControlDataSeries> hydC = new List<ControlDataSeries>();
                            foreach (ControlDataSeries v in m_data) { hydC.Add(v); }
                            HydraulicControlData.WriteToFile(m_model, hydC, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.GroundWater:
                            List<GroundwaterDataSeries> grnd = new List<GroundwaterDataSeries>();
                            foreach (GroundwaterDataSeries v in m_data) { grnd.Add(v); }
                            GroundwaterData.WriteToFile(m_model, grnd, fi.FullName, iod, Constants.InputFormat.EEMS10);
                            break;
                    }
                    // make working path only if export successful
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown with the application's error caption.
                MessageBox.Show(ex.Message, Constants.ApplicationReferenceErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs when the combo selection changes. It saves the outgoing series first, then shows
        /// the newly selected one.
        /// </summary>
        private void OnActive(object sender, EventArgs e)
        {
            // Set to false during rebinding, so the events from rebuilding the combo do not save
            // or show series.
            if (!m_ready) return;

            // retrieve current series
            GetData(m_active);

            // change to selected series
            ShowData(((EFDC_DataSeries)cboActive.SelectedItem));

            //
            m_index = cboActive.SelectedIndex;
            // A negative index during rebinding is treated as the first series.
            if (m_index < 0) m_index = 0;
            // The counter is set only within its Maximum, because a mouse scroll can send an index
            // past it.
            if (m_index + 1 <= (int)nudCurrent.Maximum)
                nudCurrent.Value = m_index + 1; // the combobox may send an out of range value on mouse scroll

            //
            txtName.Text = m_active.Name;
        }
        /// <summary>
        /// Formats edited by the user update the data grid headers and display formats at once.
        /// </summary>
        private void dgvFormats_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits the user makes in the focused grid refresh the data headers. Programmatic
            // fills during ShowFormats are ignored.
            if (!m_ready || !dgvFormats.Focused) return;

            // Only the data grid's headers and formats change. The series is updated later by
            // GetFormats.
            UpdateFormats();
        }
        /// <summary>
        /// Appends a new empty series of the group's type, makes it active and shows it. GetData
        /// first saves edits to the series being left.
        /// </summary>
        private void OnNewSeries(object sender, EventArgs e)
        {
            // get current formats
            GetData(m_active);

            // properties
            m_ready = false;
            // The new series is appended, so its index is the old count and its id is one-based
            // (index + 1).
            m_index = m_data.Count;

            // create the series based on its type
            switch (m_type)
            {
                // Each constructor receives the one-based id, which is the new index plus one.
                case DataSeriesType.Atmospheric:
                    m_active = new AtmosphericDataSeries(m_index + 1);
                    // Each type logs its own code through TrackLogs. Vegetation logs none.
                    TrackLogs.InsertCode(116003, "");
                    break;
                case DataSeriesType.Wind:
                    m_active = new WindDataSeries(m_index + 1);
                    TrackLogs.InsertCode(98004, "");
                    break;
                case DataSeriesType.Level:
                    m_active = new WSELDataSeries(m_index + 1);
                    TrackLogs.InsertCode(100004, "");
                    break;
                case DataSeriesType.Ice:
                    m_active = new IceDataSeries(m_index + 1);
                    TrackLogs.InsertCode(118004, "");
                    break;
                case DataSeriesType.Vegetation:
                    m_active = new VegDataSeries(m_index + 1);
                    break;
                case DataSeriesType.Control:
                    m_active = new ControlDataSeries(m_index + 1);
                    TrackLogs.InsertCode(106004, "");
                    break;
                case DataSeriesType.WithdrawReturn:
                    // Withdrawal and return series also receive the model in their constructor.
                    m_active = new WithdrawlReturnDataSeries(m_model, m_index + 1);
                    TrackLogs.InsertCode(103004, "");
                    break;
                case DataSeriesType.GroundWater:
                    // The groundwater column count is 4 plus the dye, toxic and non-cohesive
                    // sediment counts of the model.
                    m_active = new GroundwaterDataSeries(m_model, 4 + m_model.NDYE + m_model.NTOX + m_model.NSXD, m_index + 1);
                    TrackLogs.InsertCode(107004, "");
                    break;
            }

            //
            m_data.Add(m_active);
            // Clearing DataSource before reassigning forces the combo to rebind to the same list
            // object and show the new item.
            cboActive.DataSource = null;  // fixed issue with combo box not updating
            // m_ready is false here, so the selection events this raises are ignored.
            cboActive.DataSource = m_data;
            // Selecting the new index points the combo at the appended series.
            if (cboActive.Items.Count > 0) cboActive.SelectedIndex = m_index;

            // update screen
            ShowData(m_data[m_index]);
            // Maximum is raised before Value is set, so the new one-based position fits.
            nudCurrent.Maximum = m_data.Count;
            nudCurrent.Value = m_index + 1;
            txtSeriesCount.Text = m_data.Count.ToString();
            // Handlers are active again only after the list, combo, grids and counter agree.
            m_ready = true;
            //

            isSeriesTotalOrNameChanged = true;
            // navigators
            btnInsert.Enabled = true;
            // Both toolbar buttons become usable once there is a series.
            btnDelete.Enabled = true;
        }
        /// <summary>
        /// Appends a copy of the active series with a new id, makes it active and shows it.
        /// </summary>
        private void OnCopySeries(object sender, EventArgs e)
        {
            // get current formats
            GetData(m_active);

            // properties
            m_ready = false;
            // The copy goes at the end of the list, so its index is the old count.
            m_index = m_data.Count;

            // create a copy of the active series based on its type
            EFDC_DataSeries copy = null;
            switch (m_type)
            {
                case DataSeriesType.Atmospheric:
                    // The new object is created first, so its id comes from this dialog's count
                    // before the contents are cloned.
                    copy = new AtmosphericDataSeries(m_index + 1);
                    // The new series takes its id from this dialog's count, and its contents are
                    // cloned from the active series.
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(116003, "");
                    break;
                case DataSeriesType.Wind:
                    copy = new WindDataSeries(m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(98004, "");
                    break;
                case DataSeriesType.Level:
                    copy = new WSELDataSeries(m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(100004, "");
                    break;
                case DataSeriesType.Ice:
                    copy = new IceDataSeries(m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(118004, "");
                    break;
                case DataSeriesType.Vegetation:
                    copy = new VegDataSeries(m_index + 1);
                    copy.CloneSeries(m_active);
                    break;
                case DataSeriesType.Control:
                    copy = new ControlDataSeries(m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(106004, "");
                    break;
                case DataSeriesType.WithdrawReturn:
                    copy = new WithdrawlReturnDataSeries(m_model, m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(103004, "");
                    break;
                case DataSeriesType.GroundWater:
                    copy = new GroundwaterDataSeries(m_model, 4 + m_model.NDYE + m_model.NTOX + m_model.NSXD, m_index + 1);
                    copy.CloneSeries(m_active);
                    TrackLogs.InsertCode(107004, "");
                    break;
            }
            // copy stays null only when the type has no case, and then m_active is not replaced.
            if (copy != null) m_active = copy;

            //
            m_data.Add(m_active);
            // The combo is unbound and rebound so it reads the longer list again.
            cboActive.DataSource = null;
            cboActive.DataSource = m_data;
            // Selecting the new index points the combo at the copy.
            if (cboActive.Items.Count > 0) cboActive.SelectedIndex = m_index;

            // update screen
            ShowData(m_data[m_index]);
            // Maximum is raised before Value so the counter can hold the new position.
            nudCurrent.Maximum = m_data.Count;
            nudCurrent.Value = m_index + 1;
            txtSeriesCount.Text = m_data.Count.ToString();
            // Handlers are active again once every control shows the copy.
            m_ready = true;

            // Adding a series changes the group's count, so the caller is told the names or count
            // changed.
            isSeriesTotalOrNameChanged = true;
            // navigators
            btnInsert.Enabled = true;
            btnDelete.Enabled = true;
        }
        /// <summary>
        /// Removes the series selected in the combo after confirmation, then shows the series now
        /// at that index, or an empty dialog.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            // Any answer other than OK leaves the list untouched.
            if (MessageBox.Show(Constants.SeriesDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                == DialogResult.OK)
            {
                // The index comes from the combo, not from m_index, so the selected series is the
                // one removed.
                m_index = cboActive.SelectedIndex;
                if (m_index >= 0 && m_index < m_data.Count)
                {
                    // Handlers are disabled while the list and combo are rebuilt.
                    m_ready = false;
                    // A plain List raises no change events for binding, so the combo is unbound
                    // before the removal and bound again afterwards.
                    cboActive.DataSource = null;
                    // RemoveAt shifts every later series down one index.
                    m_data.RemoveAt(m_index);
                    isSeriesTotalOrNameChanged = true;
                    // The data grid is cleared so it never shows the removed series.
                    dgvData.DataSource = null;
                    dgvData.Refresh();
                    this.txtName.Text = "";
                    if (m_data.Count > 0)
                    {
                        // After removing the last item, selection moves to the new last series.
                        if (m_index >= m_data.Count) m_index = m_data.Count - 1;
                        // The shortened list is bound again and the same index is reselected,
                        // which now holds the next series.
                        cboActive.DataSource = m_data;
                        cboActive.SelectedIndex = m_index;
                        // ShowData makes the shown series active, so m_active no longer refers to
                        // the removed one.
                        ShowData(m_data[m_index]);
                        // Value is set while Maximum is still the old count, and Maximum is
                        // lowered at the end of the method.
                        nudCurrent.Value = m_index + 1;
                        txtSeriesCount.Text = m_data.Count.ToString();
                    }
                    else
                    {
                        dgvData.DataSource = null;
                        this.txtName.Text = "";
                        nudCurrent.Value = 0;
                        // An empty group shows Constants.EmptyData in the count box instead of a
                        // number.
                        txtSeriesCount.Text = Constants.EmptyData;
                        // With the DataSource cleared, the combo's own item list is emptied as
                        // well.
                        cboActive.Items.Clear();
                    }
                    // Handlers are turned back on even when the list is now empty.
                    m_ready = true;

                    // With no series left, the toolbar buttons that need an active series are
                    // disabled.
                    if (m_data.Count == 0)
                    {
                        // navigators
                        btnInsert.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                }
                // Maximum follows the list count on every OK path. When the index was out of
                // range, it only resets Maximum to the same count.
                nudCurrent.Maximum = m_data.Count;
            }
        }
        #endregion
        #region OnClose Method
        /// <summary>
        /// Cancel closes the dialog without calling GetData, so grid edits not yet copied into a
        /// series are not saved by this path.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        /// <summary>
        /// Plot menu entry that runs the same steps as the plot button.
        /// </summary>
        private void OnPlot(object sender, EventArgs e)
        {
            this.btnPlot_Click(sender, e);
        }
        /// <summary>
        /// Plots one line per selected series, either the depth-weighted average or the sum of the
        /// selected layers.
        /// </summary>
        public void PlotTS(Form parent, bool isAVG, bool isSUM, bool[] isSeries, bool[] isLayer)
        {
            // Without sum or average, each layer is plotted separately.
            if (!isAVG && !isSUM)
            {
                // The per-layer overload does the whole plot when neither option is set.
                PlotTS(parent, isSeries, isLayer);
                return;
            }

            // time
            double timeStart = double.MaxValue;
            // Starting at the extremes lets the first qualifying series set both limits.
            double timeEnd = double.MinValue;
            // isSeries must have an entry for every series in m_data.
            for (int i = 0; i < m_data.Count; i++)
            {
                if (isSeries[i])
                {
                    // Series with fewer than two time entries do not affect the range.
                    if (m_data[i].Times.Length > 1)
                    {
                        // The first time and the time at RowCnt - 1 bound each series.
                        double tMin, tMax;
                        tMin = m_data[i].Times[0];
                        tMax = m_data[i].Times[m_data[i].RowCnt - 1];
                        // Over several series the range covers them all: for example, 0 to 10 and
                        // 5 to 20 give 0 to 20.
                        timeStart = Math.Min(tMin, timeStart);
                        timeEnd = Math.Max(tMax, timeEnd);
                    }
                }
            }

            //
            if (double.IsNaN(timeStart) || double.IsNaN(timeEnd)) return;

            // ensure that first and last dates are in bounds, 
            string message = "";
            // CheckTimeModel may move the limits into the model's range.
            EE_General.CheckTimeModel(m_model, ref timeStart, ref timeEnd, out message);
            // Any message aborts with a fixed error text.
            if (message != "")
            {
                MessageBox.Show("Error in model data: No valid active times to plot.");
                return;
            }

            // setup
            frmPlotTS dlg = new frmPlotTS(parent, m_model);
            // As in the other overload, only a frmMain owner has the toggle and watermark to hook.
            if (m_parent is frmMain) dlg.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;
            EFDCChart chart = dlg.EFDC_Chart;

            // adding watermark on load
            if (m_parent is frmMain) chart.PrePaint += (m_parent as frmMain).DrawWaterMark;

            // The x axis title is fixed to Julian days.
            chart.BottomAxis.Title.Text = "Julian Day";

            // plot selected series
            string quantity = "";
            // The quantity and units are looked up once for the active type and shared by every
            // plotted series.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out quantity, out this.m_units);
            // A found parameter supplies the quantity name shown on the axis and in the file name.
            quantity = (this.m_par != null ? this.m_par.Name : quantity);
            for (int i = 0; i < m_data.Count; i++)
            {
                // One chart line per selected series, summed or averaged over its layers.
                if (isSeries[i])
                {
                    // add series
                    EFDCSeries s = new EFDCSeries();
                    // The time axis uses days for both unit entries, as in the per-layer overload.
                    s.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, "Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    // All combined lines share one left-hand quantity axis.
                    s.YAxis = new ChartAxis(chart, DockStyle.Left, true, quantity, m_units);
                    s.YQuantity = this.m_par;
                    // The title is the series name alone, because the layers are merged.
                    s.Title = m_data[i].Name;

                    // add values
                    for (int j = 0; j < m_data[i].RowCnt; j++)
                    {
                        // Rows rejected by TimeValidInRange add no point at all.
                        if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, timeStart, timeEnd)) //only include the allowed time ranges instead of all, then set limits accordingly
                        {
                            // sum gathers the value, or the thickness-weighted value, of each
                            // usable layer in this row.
                            float sum = 0f;
                            // cells gathers layer thicknesses, not a count, and stays 0 when
                            // summing.
                            float cells = 0f;
                            // isLayer is indexed by column, so it must cover ColCnt of every
                            // selected series.
                            for (int k = 0; k < m_data[i].ColCnt; k++)
                            {
                                // Layers that are not selected, and cells that hold the series'
                                // InvalidFlag, add nothing to the sum or to the weight. A flagged
                                // value therefore never pulls the sum or average toward the flag
                                // value.
                                if (isLayer[k] && m_data[i].Values[j, k] != m_data[i].InvalidFlag)
                                {
                                    // isAVG wins over isSUM when both are set, because this branch
                                    // is chosen first.
                                    if (isAVG)
                                    {
                                        // Depth-weighted average: each layer value is weighted by
                                        // its layer thickness DZC[k], and the weights are summed
                                        // so the result can be divided by the total thickness. For
                                        // example, values 2 and 4 with DZC 0.25 and 0.75 give (0.5
                                        // + 3.0) / 1.0 = 3.5, not the plain mean of 3.
                                        float weightedValue = m_data[i].Values[j, k] * m_model.Grid.DZC[k];
                                        // Thicknesses come from m_model.Grid.DZC by layer index,
                                        // so DZC must have at least ColCnt entries.
                                        sum += weightedValue;
                                        cells += m_model.Grid.DZC[k];
                                    }
                                    else
                                        sum += Convert.ToSingle(m_data[i].Values[j, k]);
                                }
                            }
                            // Divide only when some thickness was counted. If every selected layer
                            // in a row is flagged, the point is plotted as 0 rather than being
                            // divided by zero.
                            if (isAVG && cells > 0)
                                sum /= cells;

                            // Always true at this point, because the method returned earlier when
                            // neither option was set.
                            if (isAVG | isSUM)
                            {
                                // Out-of-range times are drawn at the nearest limit, as in the
                                // per-layer overload.
                                if (m_data[i].Times[j] < timeStart)
                                    s.Add(timeStart, sum);
                                else if (m_data[i].Times[j] > timeEnd) 
                                    s.Add(timeEnd, sum);
                                else
                                    s.Add(m_data[i].Times[j], sum);
                            }
                        }
                    }

                    // add
                    chart.Add(s);
                    // The file name gets a " - Sum" or " - Avg" suffix, with sum checked first.
                    chart.FileName = string.Format("{0} - Series {1} - {2}", quantity, i + 1, m_data[i].Name) + (isSUM ? " - Sum" : isAVG ? " - Avg" : "");
                    // Each character Path reports as invalid in file names is removed, one Replace
                    // per character.
                    foreach (char s2 in Path.GetInvalidFileNameChars())
                        chart.FileName = chart.FileName.Replace(s2.ToString(), "");
                }
            }
            // The dialog opens only when at least one series was selected.
            if (chart.Series.Count > 0)
            {
                // format
                dlg.isSeries = isSeries;
                // Every series on the chart is flagged as boundary time-series data.
                foreach (EFDCSeries chartSeries in chart.Series)
                    chartSeries.isBcTSData = true;
                dlg.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
                dlg.isLayer = isLayer;
                // The sum and average flags tell the plot dialog how the lines were built.
                dlg.isSUM = isSUM;
                dlg.isAVG = isAVG;
                dlg.TimeStart = timeStart;
                dlg.TimeEnd = timeEnd;
                dlg.bcSeriesGrpType = this.m_type;
                dlg.EFDC_Chart.MainTitle.Text = m_model.Title;
                dlg.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
                // TS_General.ChartTS supplies the shared time-series chart settings.
                dlg.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
                dlg.UpdateAxis(true, false);
                Utilities.SetControlCenter(parent, this);
                // Modal when called from this dialog, and modeless otherwise.
                if (parent is frmDataSingle) dlg.ShowDialog(parent);
                else dlg.Show();
            }
        }

        #region Value change events
        /// <summary>
        /// Runs when the counter changes. It moves the combo and the grids to that series.
        /// </summary>
        private void OnCurrent(object sender, EventArgs e)
        {
            // Ignored while rebinding, because the counter is set in code during those steps.
            if (!m_ready) return;

            // The counter is one-based and list indices are zero-based, so a counter of 0 gives -1
            // and shows nothing.
            m_index = (int)nudCurrent.Value - 1;
            // An index of -1 clears the combo selection. The counter's Maximum equals the list
            // count, so larger indices never reach this line.
            cboActive.SelectedIndex = m_index;

            // A counter of 0 gives -1 and shows nothing.
            if (m_index >= 0 && m_index < m_data.Count)
                ShowData(m_data[m_index]);
        }
        /// <summary>
        /// Renames the active series when Enter is pressed with text in the name box.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with a non-empty name renames the active series. The combo is rebound so the
            // new name appears in the list.
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(txtName.Text) && m_active != null)
            {
                // The name is stored as typed, without the Trim that GetValues applies.
                m_active.Name = txtName.Text;
                this.m_index = this.cboActive.SelectedIndex;
                // Handlers are disabled while the combo is rebound, so OnActive does not save or
                // switch series.
                m_ready = false;
                // Unbinding and rebinding makes the combo read the item text again and show the
                // new name.
                cboActive.DataSource = null;
                cboActive.DataSource = m_data;
                // The same index is selected again, so the renamed series stays selected.
                cboActive.SelectedIndex = m_index;
                cboActive.Refresh();
                // Handlers are active again after the combo is rebuilt.
                m_ready = true;
            }
            // Any key press here marks the names as changed, even without Enter.
            isSeriesTotalOrNameChanged = true;
        }
        /// <summary>
        /// Fills the active series with astronomical tide elevations generated by frmAstroTides.
        /// </summary>
        private void OnTide(object sender, EventArgs e)
        {
            // Nothing to fill without an active series.
            if (m_active == null) return;

            // update time trace series
            frmAstroTides dlg = new frmAstroTides(m_model);
            // The tide generator receives the model's base date and run begin and end times.
            if (m_model != null) dlg.SetTimes(m_model.Timing.DateBase, m_model.Timing.TBEGIN, m_model.Timing.TEND);
            Utilities.SetControlCenter(m_parent, dlg);
            // Only an OK result with generated times changes the series.
            if (dlg.ShowDialog(m_parent) == DialogResult.OK && dlg.Times != null)
            {
                 // adjust rows and view
                int n = dlg.Times.Length;
                // The series takes the tide row count. Column 0 gets the generated elevations;
                // other columns are not set.
                m_active.RowCnt = n;

                 //
                for (int i = 0; i < n; i++)
                {
                    // The station name is written on every pass, so the series ends up named after
                    // the station.
                    m_active.Name = dlg.StationName;
                    // Times and Values must already hold at least n rows, because they are written
                    // by index.
                    m_active.Times[i] = dlg.Times[i];
                    // Elevations are narrowed to float to fit the value array.
                    m_active.Values[i, 0] = (float)dlg.WSEL[i];
                }

                //
                int[] types = m_active.InitValueFormat();
                // The format codes from InitValueFormat are passed to GetFormat before the series
                // is shown again.
                m_active.GetFormat(types);

                // ShowData rebuilds the grids from the filled series.
                ShowData(m_active);
                // Renaming the series to the station counts as a name change for the caller.
                isSeriesTotalOrNameChanged = true;
            }
        }
        /// <summary>
        /// Replaces the active series with one loaded by frmImportData, after asking when it
        /// already holds rows.
        /// </summary>
        private void OnImportText(object sender, EventArgs e)
        {
            // Grid edits are saved first, so RowCnt below reflects the grid.
            GetData(m_active);

            // ask before overwriting a series that already holds rows
            if (m_active != null && m_active.RowCnt > 0 && MessageBox.Show(Constants.SeriesIsInitialized, EE_Config.ApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk)
                != DialogResult.Yes) return;

            //
            frmImportData frmI = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Import);
            // The import form receives the model, type, whole list and active series, with the
            // Import action.
            Utilities.SetControlCenter(m_parent, frmI);
            if (frmI.ShowDialog(m_parent) == DialogResult.OK)
                {
                // The import form's m_current object becomes the active series.
                m_active = frmI.m_current;
                // Only the values grid is rebuilt. Formats and parameters are left as they were
                // shown.
                ShowValues(m_active);
                // The imported series replaces the current slot so it survives OK.
                if (m_data.Count > 0 && m_index < m_data.Count) m_data[m_index] = m_active;
                isSeriesTotalOrNameChanged = true;
            }
        }
        /// <summary>
        /// Opens the same import form as OnImportText, over this dialog and without the overwrite
        /// question.
        /// </summary>
        private void OnAppendText(object sender, EventArgs e)
        {
            // Grid edits are saved to the active series before the import form sees it.
            GetData(m_active);

            //
            frmImportData frmI = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Import);
            // The import form is centered on this dialog rather than on the owner.
            Utilities.SetControlCenter(this, frmI);
            if (frmI.ShowDialog(this) == DialogResult.OK)
            {
                // The form's m_current becomes the active series, and the values grid is rebuilt
                // from it.
                m_active = frmI.m_current;
                ShowValues(m_active);
            }
        }

        /// <summary>
        /// Passes the owner and the active series to the shared smoothing routine. The grids are
        /// not rebuilt here.
        /// </summary>
        private void OnSmoothSeries(object sender, EventArgs e)
        {
            EE_BoundaryDataEdit.SmoothDataSingleOrLayerSeries(m_parent, m_active);
        }

        /// <summary>
        /// Asks for a rounding value, then runs the breakpoint routine on the active series and
        /// shows how many points were removed.
        /// </summary>
        private void OnRoundingAndFormats(object sender, EventArgs e)
        {
            frmEnterVal editRounding = new frmEnterVal();
            // The template type makes frmEnterVal ask for the breakpoint rounding option.
            editRounding.m_frmType = FormTemplateType.RoundingOptionForBreakpoint;
            Utilities.SetControlCenter(m_parent, editRounding);
            if (editRounding.ShowDialog(m_parent) == System.Windows.Forms.DialogResult.OK)
            {
                int count = 0;
                // The routine returns the series to show next and reports the removed points
                // through count.
                m_active = EE_BoundaryDataEdit.BreakpointSingleorLayerDataSeries(m_model, m_active, editRounding.val, out count);
                // This count is taken from the table before ShowData rebuilds it.
                txtRowCnt.Text = m_table.Rows.Count.ToString();
                // The removed count is shown with the Constants.RemoveDataPoints message text.
                MessageBox.Show(string.Format(Constants.RemoveDataPoints, count), EE_Config.ApplicationName());
                // The grids are rebuilt from the returned series, which also becomes m_active.
                ShowData(m_active);
            }
        }
        #endregion
        #region KeyDown events
        /// <summary>
        /// Refreshes the headers and formats from the formats grid, then passes the key to the
        /// shared grid key handler with m_table.
        /// </summary>
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateFormats();
            // The shared handler receives m_table, so key-driven edits reach the table behind the
            // grid.
            DataGrid.dgvData_KeyDown(sender, e, dgvData, m_table);
        }
        /// <summary>
        /// Keeps the grid's last row out of whole-column selections.
        /// </summary>
        private void dgvData_SelectionChanged(object sender, System.EventArgs e)
        {
            // Only whole-column selections are changed. Cell selections keep the last row.
            if (this.dgvData.SelectedColumns.Count > 0)
            {
                // When whole columns are selected, the last grid row is deselected so operations
                // do not touch it.
                foreach (DataGridViewCell cell in dgvData.Rows[dgvData.RowCount - 1].Cells)
                    cell.Selected = false;
            }
        }
        /// <summary>
        /// Copies the grid into the active series, then opens the series viewer and plots whatever
        /// series and layers it returns.
        /// </summary>
        private void OnView(object sender, EventArgs e)
        {
            GetValues(m_active);
            // An empty series opens nothing.
            if (m_active.RowCnt == 0) return;

            //
            frmViewSeriesOptions dlg = new frmViewSeriesOptions(m_model, true, m_type);
            // The viewer needs the column count to lay out its rows.
            dlg.numberOfColumnsInImportFile = m_active.ColCnt;  // to fix the dynamic display of rows in the viewer
            // The viewer receives the series object itself.
            dlg.m_series = m_active; // save a reference

            // The series mask starts with only the combo's selected series marked.
            dlg.isSeries = new bool[m_data.Count];
            if (cboActive.SelectedIndex >= 0 && cboActive.SelectedIndex < cboActive.Items.Count) dlg.isSeries[cboActive.SelectedIndex] = true;
            // The viewer receives the whole list, so other series can be picked there.
            dlg.m_lstseries = this.m_data;
            dlg.ShowSeries("Plot Time Series");
            dlg.ShowClass(false);
            dlg.isLayers = new bool[m_active.ColCnt];
            // All layers are preselected. Series selection starts from the combo's current item.
            dlg.isLayers = Enumerable.Repeat(true, m_active.ColCnt).ToArray(); // All layers are plotted for now
            // The sum and average options are hidden in both places, so the viewer returns
            // per-layer choices only.
            dlg.VisibleAVG_SUM(false, false);
            dlg.VisibleClassAVG_SUM(false, false);
            dlg.ShowValue("Plot Time Series With Details");
            Utilities.SetControlCenter(m_parent, dlg);
            if (dlg.ShowDialog(m_parent) == DialogResult.OK)
            {
                // With sum and average both false, this overload passes straight to the per-layer
                // PlotTS.
                PlotTS(this, false, false, dlg.isSeries, dlg.isLayers);
            }
        }

        /// <summary>
        /// Each finished edit runs the format check and copies values, formats and parameters into
        /// m_active.
        /// </summary>
        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every finished cell edit is copied into the active series at once.
            GetData(m_active);
        }

        /// <summary>
        /// F2 lists the formats grid's shortcut keys. Every key then goes to the shared handler
        /// with a table built from the grid.
        /// </summary>
        private void dgvFormats_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                frmReport.ShowShortcutKeys(this, DataGrid.GetHotKey(dgvFormats));
            
            // The formats grid has no data source, so a DataTable is built from its cells for the
            // shared handler.
            DataTable dt = DataGrid.GetDataTableFromDGV(dgvFormats);
            DataGrid.dgvData_KeyDown(sender, e, dgvFormats, dt);
        }
        #endregion

        /// <summary>
        /// Changes the number of series to the count typed by the user
        /// </summary>
        private void BuildSeriesString()
        {
            // Stays -1 for every type except the two set in the shrink branch.
            int bcType = -1;
            // Base-class series used only when the type has no case in the loop below.
            EFDC_DataSeries newSeries = new EFDC_DataSeries(m_index + 1);
            // Unparsable text counts as 0, which would request removal of every series. Any shrink
            // still requires confirmation first.
            int serCount = EVRALIX.Utilities.ParseInt(txtSeriesCount.Text.ToString(), 0);

            // Growing appends new empty series of the dialog's type. Their one-based ids continue
            // from the current count, so with 3 series the first new one gets id 4.
            if (serCount > m_data.Count)
            {
                // Growing always counts as a change for the caller.
                this.isSeriesTotalOrNameChanged = true;

                // cnt is the next one-based id: with 3 series it starts at 4.
                int cnt = m_data.Count + 1;
                // One new series per missing slot, up to the typed count.
                for (int i = m_data.Count; i < serCount; i++)
                {
                    switch (m_type)
                    {
                        case DataSeriesType.Atmospheric:
                            newSeries = new AtmosphericDataSeries(cnt++);
                            break;
                        case DataSeriesType.Wind:
                            newSeries = new WindDataSeries(cnt++);
                            break;
                        case DataSeriesType.Level:
                            newSeries = new WSELDataSeries(cnt++);
                            break;
                        case DataSeriesType.Ice:
                            newSeries = new IceDataSeries(cnt++);
                            break;
                        case DataSeriesType.Vegetation:
                            newSeries = new VegDataSeries(cnt++);
                            break;
                        case DataSeriesType.Control:
                            newSeries = new ControlDataSeries(cnt++);
                            break;
                        case DataSeriesType.WithdrawReturn:
                            // Withdrawal and return and groundwater constructors also receive the
                            // model.
                            newSeries = new WithdrawlReturnDataSeries(m_model, cnt++);
                            break;
                        case DataSeriesType.GroundWater:
                            newSeries = new GroundwaterDataSeries(m_model, 4 + m_model.NDYE + m_model.NTOX + m_model.NSXD, cnt++);
                            break;
                    }

                    // Inserting at Count is an append, so existing series keep their indices.
                    m_data.Insert(m_data.Count, newSeries);
                }

                // Maximum is raised before BindData sets the counter to the last position.
                nudCurrent.Maximum = m_data.Count;
                // BindData rebuilds m_data and the combo, then selects the last series. m_active
                // is set afterwards so the grid shows the newest series.
                this.BindData(m_data, m_data.Count - 1);
                // BindData keeps any existing m_active, so the newest series is made active here
                // and its values shown.
                m_active = newSeries;
                ShowValues(this.m_active);
                // Both toolbar buttons become usable once the list holds series.
                btnInsert.Enabled = true;
                btnDelete.Enabled = true;
                // The shrink branch below is skipped after growing.
                return;
            }

            // An equal count reaches neither branch, so a second call from Leave after Enter
            // changes nothing.
            if (serCount < m_data.Count)
            {
                // The question shows the target count. Any answer other than OK keeps every
                // series.
                if (MessageBox.Show(string.Format(Constants.DoYouWantToDeleteAllSeries, serCount), EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    // indx is the number of series to remove. For example, going from 5 series to
                    // 2 gives indx = 3, and RemoveRange(2, 3) drops the last three series.
                    int indx = m_data.Count - serCount;

                    // Only WSEL and withdrawal/return map to a boundary code here. For every other
                    // type bcType stays -1 when passed below.
                    switch (m_type)
                    {
                        case DataSeriesType.Level:
                            bcType = 11;
                            break;
                        case DataSeriesType.WithdrawReturn:
                            bcType = 9;
                            break;
                    }

                    // update the cells pointing to the removed series
                    if (indx < m_data.Count)
                    {
                        // For example, 5 series down to 2 gives indx 3, and j runs 3 and 4, so
                        // UpdateBCCellSER receives 2 and then 3.
                        for (int j = indx; j < m_data.Count; j++)
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, bcType, j - 1);
                    }
                    else if (indx == m_data.Count)
                    {
                        // indx equals Count only when the target is 0, and k runs from 1, so the
                        // calls receive 0 up to Count - 2.
                        for (int k = 1; k < m_data.Count; k++)
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, bcType, k - 1);
                    }

                    // Removal always starts at index serCount, so the trailing series go and the
                    // first serCount series are kept.
                    m_data.RemoveRange(serCount, indx);
                    // A serId of -1 is clamped to 0 inside BindData and sets the current-series
                    // counter to 1.
                    this.BindData(m_data, m_index - 1);
                    // ShowValues rebuilds the values grid for whatever m_active is after BindData.
                    ShowValues(this.m_active);
                    // Maximum is set to the typed count, which equals the list count after
                    // RemoveRange.
                    nudCurrent.Maximum = serCount;

                    // Shrinking counts as a change for the caller.
                    this.isSeriesTotalOrNameChanged = true;

                    // With nothing left, the toolbar buttons that need a series are disabled.
                    if (m_data.Count == 0)
                    {
                        // navigators
                        btnInsert.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Enter applies the typed series count. Other keys pass through as normal typing.
        /// </summary>
        private void txtSeriesCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The Enter key is consumed here so it does not also reach the text box.
                e.SuppressKeyPress = true;

                // Applies the count at once.
                this.BuildSeriesString();
            }
        }
        /// <summary>
        /// Leaving the box applies whatever count it holds, just as Enter does.
        /// </summary>
        private void txtSeriesCount_Leave(object sender, EventArgs e)
        {
            this.BuildSeriesString();
        }

        /// <summary>
        /// Only typing marks a change. Text set in code while the box has no focus does not.
        /// </summary>
        private void OntxtNameChanged(object sender, EventArgs e)
        {
            if (txtName.Focused)
            {
                isSeriesTotalOrNameChanged = true;
            }
        }

        /// <summary>
        /// For atmospheric series, an edit to row 7 (IRELH) relabels the third value column and
        /// stores IRELH at once.
        /// </summary>
        private void dgvParms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // No series means nothing to relabel.
            if (m_active == null) return;

            // the humidity option of an atmospheric series changed
            if (this.m_active.Type == DataSeriesType.Atmospheric && e.RowIndex == 7)
            {
                // Column 3 of the data grid is the third value column. Its header follows the
                // IRELH choice: "0" labels it as dry bulb, anything else as dew point.
                this.dgvData.Columns[3].HeaderText = dgvParms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "0" ? "2_Tc [deg C]" : "2_Dp [deg C]";
                // The tooltip follows the same value: "0" gives dry bulb and anything else dew
                // point.
                this.dgvData.Columns[3].ToolTipText = dgvParms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "0" ? "Series of dry bulb temperatures" : "Series of dew point temperatures";
                // The series keeps the new column name so it is written back and shown in the
                // formats grid.
                m_active.Columns[2] = dgvData.Columns[3].HeaderText;

                // grab stuff from grid
                int i = 0;
                // int.TryParse writes 0 when the cell does not parse.
                int.TryParse(dgvParms.Rows[7].Cells[1].Value.ToString(), out i);
                // The property is written only when the value changes.
                if (((AtmosphericDataSeries)m_active).IRELH != i) ((AtmosphericDataSeries)m_active).IRELH = i;

                // The header is set again with the opposite labels for the same value.
                this.dgvData.Columns[3].HeaderText = dgvParms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "0" ? "2_Dp [deg C]" : "2_Tc [deg C]";
                // Formats row 3 is the third value column, because row 0 of that grid is time.
                this.dgvFormats.Rows[3].Cells[0].Value = m_active.Columns[2];
                // Formats row 3 is updated with the stored column name and its units.
                this.dgvFormats.Rows[3].Cells[1].Value = m_active.Units[2];
            }
        }

        #region Shortcut keys handling
        /// <summary>
        /// Sets the help topic for the active series type
        /// </summary>
        private void SetHelpTag()
        {
            // Without an active series the Tag keeps its previous topic.
            if (m_active == null) return;

            // The topic follows the active series' type. Vegetation has no case and keeps the
            // previous Tag.
            switch (m_active.Type)
            {
                case DataSeriesType.Wind: this.Tag = HelpSet.WinSeriesWindData; break;
                case DataSeriesType.Atmospheric: this.Tag = HelpSet.WinSeriesAtmData; break;
                case DataSeriesType.Level: this.Tag = HelpSet.WinSeriesWSELData; break;
                // Ice uses a literal topic name rather than a HelpSet constant.
                case DataSeriesType.Ice: this.Tag = "IceModuleDataSeries"; break;
                case DataSeriesType.Control: this.Tag = HelpSet.WinSeriesHydrDataMngmtData; break;
                case DataSeriesType.WithdrawReturn: this.Tag = HelpSet.WinSeriesWithRetrnData; break;
                case DataSeriesType.GroundWater: this.Tag = HelpSet.WinSeriesGroundwaterData; break;
            }
        }
        /// <summary>
        /// Handle the help button
        /// </summary>
        private void frmDataSingle_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Tag is set right before help is shown, so the topic matches the current series.
            SetHelpTag();
            CommonLib.ShowHelp(this);
        }
        /// <summary>
        /// F1 help: sets the topic from the active series type and shows it.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SetHelpTag();

            // Show the help
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from passing on to parent controls.
            hlpevent.Handled = true;

        }
        /// <summary>
        /// F2 anywhere on the form lists the data grid's shortcut keys.
        /// </summary>
        private void frmDataSingle_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are left for the focused control.
            if (e.KeyCode == Keys.F2)
                frmReport.ShowShortcutKeys(this, DataGrid.GetHotKey(dgvData));
        }
        #endregion


        #region dgv edit and format handling
        /// <summary>
        /// Runs when a typed value cannot be stored in a bound cell. Setting Cancel keeps the cell
        /// in edit mode until the value is corrected.
        /// </summary>
        private void frmCellEditorPopup_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Assuming we come here for a numeric data error
            if (!DataGrid.ValidateNumericDataGridView<float>(this.dgvData, e.RowIndex, e.ColumnIndex))
                e.Cancel = true;

        }

        /// <summary>
        /// Runs on CheckedChanged of rbS2LSTG, which fires when that button is checked and when it
        /// is unchecked.
        /// </summary>
        private void btnWSELWU_Click(object sender, EventArgs e)
        {
            // Only WSEL groups are changed.
            if (m_type == DataSeriesType.Level)
            {
                // The cast assumes the active series is a WSELDataSeries, as every series of a
                // Level group is.
                WSELDataSeries wsel = (WSELDataSeries)m_active;
                // Switching to elevation plus water use makes the series two columns, and column 0
                // is reset to zero in every row.
                wsel.ColCnt = 2;
                wsel.Columns[0] = "Water_Surface_Elevation";
                wsel.Columns[1] = "Water_Use_";
                // InType 1 goes with this two-column layout, and btnTWSELWU_Click sets it back to
                // 0.
                wsel.InType = 1;
                for (int i = 0; i < wsel.RowCnt; i++)
                {
                    // Only the first column is reset. Column 1 keeps whatever it held before.
                    wsel.Values[i, 0] = 0;
                }
                // ShowData rebuilds the grids with the new column count.
                ShowData(wsel);
            }
        }

        /// <summary>
        /// Runs on CheckedChanged of rbW2LSTG, which starts checked in the designer.
        /// </summary>
        private void btnTWSELWU_Click(object sender, EventArgs e)
        {
            if (m_type == DataSeriesType.Level)
            {
                // The cast assumes a WSEL series, as in the two-column handler.
                WSELDataSeries wsel = (WSELDataSeries)m_active;
                // Switching back keeps only the elevation column. Values in column 1 are no longer
                // shown.
                wsel.ColCnt = 1;
                // The first column keeps the elevation name.
                wsel.Columns[0] = "Water_Surface_Elevation";
                wsel.InType = 0;
                // ShowData rebuilds the grids with the single column.
                ShowData(wsel);
            }
        }

        /// <summary>
        /// Copies the tide combo's index into INTPSER of every series in m_data.
        /// </summary>
        private void msDTS_Click(object sender, EventArgs e)
        {
            // Applies the tide interpolation choice to every series in the group, not only the
            // active one. Every item must be a WSEL series.
            foreach (WSELDataSeries ser in m_data)
            {
                // The same index is written to every series.
                ser.INTPSER = cboTideType.SelectedIndex;
            }
            MessageBox.Show(string.Format("Applied {0} interpolation method to all ({1}) records", m_data.Count, cboTideType.Text));
        }

        /// <summary>
        /// A new tide choice is stored at once in the active WSEL series.
        /// </summary>
        private void cboTideType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only Level groups store the value, and the cast assumes the active series is a WSEL
            // series.
            if (m_type == DataSeriesType.Level)
                ((WSELDataSeries)m_active).INTPSER = cboTideType.SelectedIndex;
        }

        /// <summary>
        /// Asks for a number and calls OnInsert that many times, inserting rows on the current tab.
        /// </summary>
        private void BLMenu_Click(object sender, EventArgs e)
        {
            // The prompt is set up in the shared GenOpts, and the count is read back from its Def
            // after OK.
            EVRALIX.EE_General.GenOpts.Caption = "Create Dialog";
            EVRALIX.EE_General.GenOpts.nOpts = 1;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];

            EVRALIX.EE_General.GenOpts.Prompt[0] = "enter number of clicks of right button";
            int tN = 0;
            // The dialog is made without a header row for its grid.
            EVRALIX.frmOptionView checkBLNum = new EVRALIX.frmOptionView(); checkBLNum.DataGridNoHeader = true;
            EVRALIX.Utilities.SetControlCenter(this, checkBLNum);
            if (checkBLNum.ShowDialog(this) == DialogResult.OK)
            {
                // An unparsable count becomes 0, so no rows are inserted.
                int.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out tN);
                // Each pass inserts rows as the toolbar insert does, so a count of 3 runs OnInsert
                // three times.
                for (int f = 0; f < tN; f++)
                {
                    // insert a row after the selected row
                    OnInsert(null, null);
                }
            }
        }

        /// <summary>
        /// A right click builds a new context menu of row actions and shows it at the mouse
        /// position.
        /// </summary>
        private void dgvData_MouseClick(object sender, MouseEventArgs e)
        {
            if (System.Windows.Forms.MouseButtons.Right == e.Button)
            {
                // A new menu is built on each right click, with handlers attached to fresh items.
                System.Windows.Forms.ContextMenu contextMenu1 = new System.Windows.Forms.ContextMenu();

                System.Windows.Forms.MenuItem menuItem1 = new System.Windows.Forms.MenuItem("Delete All Rows");
                // "Delete All Rows" runs OnClear, which deletes only the selected rows when any
                // cell is selected.
                menuItem1.Click += new System.EventHandler(this.OnClear);

                System.Windows.Forms.MenuItem menuItem2 = new System.Windows.Forms.MenuItem("Insert A Row");
                // "Insert A Row" runs OnInsert and "Insert New Row" runs OnAdd, so they insert
                // copied rows and blank rows respectively.
                menuItem2.Click += new System.EventHandler(this.OnInsert);

                System.Windows.Forms.MenuItem menuItem3 = new System.Windows.Forms.MenuItem("Insert New Row");
                menuItem3.Click += new System.EventHandler(this.OnAdd);

                System.Windows.Forms.MenuItem menuItem4 = new System.Windows.Forms.MenuItem("Create N Empty Rows");
                // "Create N Empty Rows" asks for a count and repeats OnInsert.
                menuItem4.Click += new System.EventHandler(this.BLMenu_Click);

                System.Windows.Forms.MenuItem[] menuItems = new System.Windows.Forms.MenuItem[]
                { menuItem1, menuItem2, menuItem3, menuItem4 };
                contextMenu1.MenuItems.AddRange(menuItems);

                // The point is in the grid's coordinates, as reported by the mouse event.
                contextMenu1.Show(this.dgvData, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Key-up shortcuts for the data grid: Ctrl+U restores the snapshot, Ctrl+F finds a number
        /// and Ctrl+H replaces it.
        /// </summary>
        private void dgvData_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.U)
            {
                DialogResult dr = MessageBox.Show(Constants.SeriesUndoResetConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes restores values.
                if (dr.Equals(DialogResult.Yes))
                {
                    // The snapshot is indexed by the same row and column as the grid, so rows
                    // added since it was taken have no matching snapshot row.
                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvData.ColumnCount; j++)
                        {
                            // Only cells that hold a value are restored, so empty cells are not
                            // set to 0. Row and column indices must still exist in the snapshot.
                            if (dgvData.Rows[i].Cells[j].Value != null)  // Undo only what had values from the beginning or it sets every undefined cell to 0
                                dgvData.Rows[i].Cells[j].Value = m_original.Rows[i][j].ToString();
                        }
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.F) //find string
            {
                // The search form supplies the text to find, and for Ctrl+H also the replacement
                // and the replace-all choice.
                frmDataSearch frmDS = new frmDataSearch();
                bool found = false;
                EVRALIX.Utilities.SetControlCenter(this.m_parent, frmDS);
                if (frmDS.ShowDialog(this.m_parent) == System.Windows.Forms.DialogResult.OK)
                {
                    double searchFor = 0.0;
                    // The search text is parsed once. When it fails, searchParsed keeps every cell
                    // from matching.
                    bool searchParsed = double.TryParse(frmDS.strFind, out searchFor);
                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                double val = 0;
                                // The search text is compared as a number. Text that does not
                                // parse, in the search or in a cell, matches nothing.
                                if (searchParsed && double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out val) && val == searchFor)
                                {
                                    found = true;
                                    // Matches are marked black with white text. The colours stay
                                    // until the grid is rebuilt.
                                    dgvData.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.Black;
                                    dgvData.Rows[i].Cells[j].Style.ForeColor = System.Drawing.Color.White;
                                    // Only the first match in each row is highlighted. Searching
                                    // continues on the next row.
                                    break;
                                }
                            }
                        }
                    }
                    // The not-found message appears only when no cell in any row matched.
                    if (!found)
                        MessageBox.Show(Constants.StringNotFound, EE_Config.ApplicationName());
                }
            }
            else if (e.Control && e.KeyCode == Keys.H) //find string and replace
            {
                frmDataSearch frmDS = new frmDataSearch();
                EVRALIX.Utilities.SetControlCenter(this.m_parent, frmDS);
                if (frmDS.ShowDialog(this.m_parent) == System.Windows.Forms.DialogResult.OK)
                {
                    double searchFor = 0.0;
                    bool searchParsed = double.TryParse(frmDS.strFind, out searchFor);
                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                double val = 0;
                                // Numeric equality means "1.0" in a cell matches a search for "1".
                                if (searchParsed && double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out val) && val == searchFor)
                                {
                                    // The replacement text is written as typed. A bound numeric
                                    // column stores it only if it converts, and otherwise the
                                    // grid's DataError handling runs.
                                    dgvData.Rows[i].Cells[j].Value = frmDS.strReplace;
                                    // Without replace-all, only the first match in each row is
                                    // replaced.
                                    if (!frmDS.replaceAll) break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Creates a dialog box where user can adjust/check Wind Rose parameters
        /// </summary>
        private void btnMetOpts_Click(object sender, EventArgs e)
        {
            // No active series means nothing to chart.
            if (m_active == null) return;

            // The grid is copied into the series first, so the rose uses the shown values.
            GetValues(this.m_active);
            int numRows = m_active.RowCnt;

            // One magnitude and one direction per row in use.
            float[] m_mag = new float[numRows];
            float[] m_dir = new float[numRows];
            for (int r = 0; r < numRows; r++)
            {
                // Column 0 is read as magnitude and column 1 as direction, so a wind series needs
                // at least two value columns.
                m_mag[r] = this.m_active.Values[r, 0];
                m_dir[r] = this.m_active.Values[r, 1];
            }

            // The cast relies on the button being visible only for wind groups, as set in the
            // constructor.
            WindDataSeries wd = (WindDataSeries)this.m_active;
            frmRose frmWR = new frmRose();
            // The rose receives the name, times, model base date, magnitudes, directions and
            // ISWDINT, with the Source rose type.
            frmWR.BindData(this.m_active.Name, this.m_active.Times, this.m_model.Timing.DateBase, m_mag, m_dir, wd.ISWDINT, RoseType.Source);
            EVRALIX.Utilities.SetControlCenter(this, frmWR);
            // Shown modeless, so the series dialog stays usable while the rose is open.
            frmWR.Show();
        }
        /// <summary>
        /// Puts the format help text as a tooltip on every Format cell.
        /// </summary>
        private void dgvFormats_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 2, the format column, gets the tooltip.
            if (e.ColumnIndex == 2)
                dgvFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = Constants.DataTimeSeriesFormatTooltip;
        }
        /// <summary>
        /// Double-clicking a Format cell opens the number format editor on that cell's text.
        /// </summary>
        private void dgvFormats_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks give row index -1 and are ignored.
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                // Double-clicking a format cell opens the format editor. Accepted formats take
                // effect in the data grid at once.
                frmNumFormat dlg = new frmNumFormat(dgvFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), false);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen format is written to the cell and pushed to the data grid through
                    // UpdateFormats.
                    dgvFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.Format;
                    UpdateFormats();
                }
            }
        }
        /// <summary>
        /// Passes key handling of the parameter grid to the common grid handler
        /// </summary>
        private void dgvParms_KeyDown(object sender, KeyEventArgs e)
        {
            // The parameter grid's cells are copied into a DataTable for the shared key handler.
            DataTable dt = DataGrid.GetDataTableFromDGV(dgvParms);
            DataGrid.dgvData_KeyDown(sender, e, dgvParms, dt);
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true and the container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires their events. Of note: the toolbar's
        /// btnInsert runs OnImportText, its btnDelete runs OnImport, btWsel2LSTG runs msDTS_Click,
        /// the two WSEL radio buttons run the layout handlers on CheckedChanged, and btnCancel also
        /// carries DialogResult Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataSingle));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.rbW2LSTG = new System.Windows.Forms.RadioButton();
            this.rbS2LSTG = new System.Windows.Forms.RadioButton();
            this.btnTides = new System.Windows.Forms.Button();
            this.btnMetOpts = new System.Windows.Forms.Button();
            this.lblOf = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtSeriesCount = new System.Windows.Forms.TextBox();
            this.nudCurrent = new System.Windows.Forms.NumericUpDown();
            this.btnDeleteSeries = new System.Windows.Forms.Button();
            this.btWsel2LSTG = new System.Windows.Forms.Button();
            this.btnCopySeries = new System.Windows.Forms.Button();
            this.btnNewSeries = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cboTideType = new System.Windows.Forms.ComboBox();
            this.cboActive = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblTideType = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSeries = new System.Windows.Forms.Label();
            this.tslST = new System.Windows.Forms.ToolStrip();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdInsert = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmAddRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmInsertRows = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdDelete = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmDeleteRows = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteAllRows = new System.Windows.Forms.ToolStripMenuItem();
            this.tssSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsxValue = new System.Windows.Forms.ToolStripTextBox();
            this.tsbMath1 = new System.Windows.Forms.ToolStripButton();
            this.tsbMath2 = new System.Windows.Forms.ToolStripButton();
            this.tsbMath3 = new System.Windows.Forms.ToolStripButton();
            this.tsbMath4 = new System.Windows.Forms.ToolStripButton();
            this.tsbMath5 = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdPlot = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbOption = new System.Windows.Forms.ToolStripButton();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.tabHeader = new System.Windows.Forms.TabPage();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.tabFormats = new System.Windows.Forms.TabPage();
            this.dgvFormats = new System.Windows.Forms.DataGridView();
            this.tabData = new System.Windows.Forms.TabPage();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.tabTC = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.grpParameters = new System.Windows.Forms.GroupBox();
            this.dgvParms = new System.Windows.Forms.DataGridView();
            this.colParmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsStatus = new System.Windows.Forms.ToolStrip();
            this.tslRowCnt = new System.Windows.Forms.ToolStripLabel();
            this.txtRowCnt = new System.Windows.Forms.ToolStripTextBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrent)).BeginInit();
            this.tslST.SuspendLayout();
            this.tabHeader.SuspendLayout();
            this.tabFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormats)).BeginInit();
            this.tabData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.tabTC.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.grpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParms)).BeginInit();
            this.tsStatus.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Controls.Add(this.rbW2LSTG);
            this.pnlTop.Controls.Add(this.rbS2LSTG);
            this.pnlTop.Controls.Add(this.btnTides);
            this.pnlTop.Controls.Add(this.btnMetOpts);
            this.pnlTop.Controls.Add(this.lblOf);
            this.pnlTop.Controls.Add(this.lblName);
            this.pnlTop.Controls.Add(this.txtSeriesCount);
            this.pnlTop.Controls.Add(this.nudCurrent);
            this.pnlTop.Controls.Add(this.btnDeleteSeries);
            this.pnlTop.Controls.Add(this.btWsel2LSTG);
            this.pnlTop.Controls.Add(this.btnCopySeries);
            this.pnlTop.Controls.Add(this.btnNewSeries);
            this.pnlTop.Controls.Add(this.txtName);
            this.pnlTop.Controls.Add(this.cboTideType);
            this.pnlTop.Controls.Add(this.cboActive);
            this.pnlTop.Controls.Add(this.btnOK);
            this.pnlTop.Controls.Add(this.lblTideType);
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Controls.Add(this.lblSeries);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(753, 93);
            this.pnlTop.TabIndex = 0;
            // 
            // rbW2LSTG
            // 
            this.rbW2LSTG.AutoSize = true;
            this.rbW2LSTG.Checked = true;
            this.rbW2LSTG.Location = new System.Drawing.Point(360, 67);
            this.rbW2LSTG.Name = "rbW2LSTG";
            this.rbW2LSTG.Size = new System.Drawing.Size(54, 17);
            this.rbW2LSTG.TabIndex = 12;
            this.rbW2LSTG.TabStop = true;
            this.rbW2LSTG.UseVisualStyleBackColor = true;
            this.rbW2LSTG.CheckedChanged += new System.EventHandler(this.btnTWSELWU_Click);
            // 
            // rbS2LSTG
            // 
            this.rbS2LSTG.AutoSize = true;
            this.rbS2LSTG.Location = new System.Drawing.Point(302, 67);
            this.rbS2LSTG.Name = "rbS2LSTG";
            this.rbS2LSTG.Size = new System.Drawing.Size(52, 17);
            this.rbS2LSTG.TabIndex = 11;
            this.rbS2LSTG.UseVisualStyleBackColor = true;
            this.rbS2LSTG.CheckedChanged += new System.EventHandler(this.btnWSELWU_Click);
            // 
            // btnTides
            // 
            this.btnTides.Location = new System.Drawing.Point(499, 36);
            this.btnTides.Name = "btnTides";
            this.btnTides.Size = new System.Drawing.Size(163, 23);
            this.btnTides.TabIndex = 8;
            this.btnTides.UseVisualStyleBackColor = true;
            this.btnTides.Click += new System.EventHandler(this.OnTide);
            // 
            // btnMetOpts
            // 
            this.btnMetOpts.Location = new System.Drawing.Point(499, 36);
            this.btnMetOpts.Name = "btnMetOpts";
            this.btnMetOpts.Size = new System.Drawing.Size(75, 23);
            this.btnMetOpts.TabIndex = 10;
            this.btnMetOpts.UseVisualStyleBackColor = true;
            this.btnMetOpts.Visible = false;
            this.btnMetOpts.Click += new System.EventHandler(this.btnMetOpts_Click);
            // 
            // lblOf
            // 
            this.lblOf.AutoSize = true;
            this.lblOf.Location = new System.Drawing.Point(347, 12);
            this.lblOf.Name = "lblOf";
            this.lblOf.Size = new System.Drawing.Size(22, 13);
            this.lblOf.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(3, 38);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(90, 20);
            this.lblName.TabIndex = 5;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSeriesCount
            // 
            this.txtSeriesCount.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSeriesCount.Location = new System.Drawing.Point(371, 10);
            this.txtSeriesCount.Name = "txtSeriesCount";
            this.txtSeriesCount.Size = new System.Drawing.Size(57, 20);
            this.txtSeriesCount.TabIndex = 3;
            this.txtSeriesCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeriesCount_KeyDown);
            this.txtSeriesCount.Leave += new System.EventHandler(this.txtSeriesCount_Leave);
            // 
            // nudCurrent
            // 
            this.nudCurrent.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nudCurrent.Location = new System.Drawing.Point(279, 11);
            this.nudCurrent.Name = "nudCurrent";
            this.nudCurrent.Size = new System.Drawing.Size(62, 20);
            this.nudCurrent.TabIndex = 2;
            this.nudCurrent.ValueChanged += new System.EventHandler(this.OnCurrent);
            // 
            // btnDeleteSeries
            // 
            this.btnDeleteSeries.Location = new System.Drawing.Point(434, 36);
            this.btnDeleteSeries.Name = "btnDeleteSeries";
            this.btnDeleteSeries.Size = new System.Drawing.Size(56, 23);
            this.btnDeleteSeries.TabIndex = 7;
            this.btnDeleteSeries.UseVisualStyleBackColor = true;
            this.btnDeleteSeries.Click += new System.EventHandler(this.OnDelete);
            // 
            // btWsel2LSTG
            // 
            this.btWsel2LSTG.Location = new System.Drawing.Point(174, 64);
            this.btWsel2LSTG.Name = "btWsel2LSTG";
            this.btWsel2LSTG.Size = new System.Drawing.Size(100, 23);
            this.btWsel2LSTG.TabIndex = 10;
            this.btWsel2LSTG.UseVisualStyleBackColor = true;
            this.btWsel2LSTG.Click += new System.EventHandler(this.msDTS_Click);
            // 
            // btnCopySeries
            // 
            this.btnCopySeries.Location = new System.Drawing.Point(347, 36);
            this.btnCopySeries.Name = "btnCopySeries";
            this.btnCopySeries.Size = new System.Drawing.Size(81, 23);
            this.btnCopySeries.TabIndex = 6;
            this.btnCopySeries.UseVisualStyleBackColor = true;
            this.btnCopySeries.Click += new System.EventHandler(this.OnCopySeries);
            // 
            // btnNewSeries
            // 
            this.btnNewSeries.Location = new System.Drawing.Point(279, 36);
            this.btnNewSeries.Name = "btnNewSeries";
            this.btnNewSeries.Size = new System.Drawing.Size(62, 23);
            this.btnNewSeries.TabIndex = 5;
            this.btnNewSeries.UseVisualStyleBackColor = true;
            this.btnNewSeries.Click += new System.EventHandler(this.OnNewSeries);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtName.Location = new System.Drawing.Point(95, 38);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(179, 20);
            this.txtName.TabIndex = 4;
            this.txtName.TextChanged += new System.EventHandler(this.OntxtNameChanged);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // cboTideType
            // 
            this.cboTideType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTideType.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboTideType.FormattingEnabled = true;
            this.cboTideType.Items.AddRange(new object[] {
            "0",
            "1"});
            this.cboTideType.Location = new System.Drawing.Point(95, 64);
            this.cboTideType.Name = "cboTideType";
            this.cboTideType.Size = new System.Drawing.Size(71, 22);
            this.cboTideType.TabIndex = 9;
            this.cboTideType.SelectedIndexChanged += new System.EventHandler(this.cboTideType_SelectedIndexChanged);
            // 
            // cboActive
            // 
            this.cboActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActive.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboActive.FormattingEnabled = true;
            this.cboActive.Location = new System.Drawing.Point(95, 9);
            this.cboActive.Name = "cboActive";
            this.cboActive.Size = new System.Drawing.Size(179, 22);
            this.cboActive.TabIndex = 1;
            this.cboActive.SelectedIndexChanged += new System.EventHandler(this.OnActive);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(668, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // lblTideType
            // 
            this.lblTideType.Location = new System.Drawing.Point(3, 65);
            this.lblTideType.Name = "lblTideType";
            this.lblTideType.Size = new System.Drawing.Size(90, 20);
            this.lblTideType.TabIndex = 0;
            this.lblTideType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(668, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnClose);
            // 
            // lblSeries
            // 
            this.lblSeries.Location = new System.Drawing.Point(3, 10);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new System.Drawing.Size(90, 20);
            this.lblSeries.TabIndex = 0;
            this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tslST
            // 
            this.tslST.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tslST.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCopy,
            this.tsbPaste,
            this.tssSeparator1,
            this.tsdInsert,
            this.tsdDelete,
            this.tssSeparator2,
            this.tsxValue,
            this.tsbMath1,
            this.tsbMath2,
            this.tsbMath3,
            this.tsbMath4,
            this.tsbMath5,
            this.tssSeparator3,
            this.tsdPlot,
            this.tsbOption,
            this.btnInsert,
            this.tssSeparator4,
            this.btnDelete});
            this.tslST.Location = new System.Drawing.Point(0, 0);
            this.tslST.Name = "tslST";
            this.tslST.Size = new System.Drawing.Size(753, 27);
            this.tslST.TabIndex = 1;
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 24);
            this.tsbCopy.Click += new System.EventHandler(this.OnCopy);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
            this.tsbPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 24);
            this.tsbPaste.Click += new System.EventHandler(this.OnPaste);
            // 
            // tssSeparator1
            // 
            this.tssSeparator1.Name = "tssSeparator1";
            this.tssSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // tsdInsert
            // 
            this.tsdInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddRow,
            this.tsmInsertRow,
            this.tsmInsertRows});
            this.tsdInsert.Image = ((System.Drawing.Image)(resources.GetObject("tsdInsert.Image")));
            this.tsdInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsdInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdInsert.Name = "tsdInsert";
            this.tsdInsert.Size = new System.Drawing.Size(29, 24);
            // 
            // tsmAddRow
            // 
            this.tsmAddRow.Image = Properties.Resources._105;
            this.tsmAddRow.Name = "tsmAddRow";
            this.tsmAddRow.Size = new System.Drawing.Size(181, 22);
            this.tsmAddRow.Click += new System.EventHandler(this.OnAdd);
            // 
            // tsmInsertRow
            // 
            this.tsmInsertRow.Image = Properties.Resources._106;
            this.tsmInsertRow.Name = "tsmInsertRow";
            this.tsmInsertRow.Size = new System.Drawing.Size(181, 22);
            this.tsmInsertRow.Click += new System.EventHandler(this.OnInsert);
            // 
            // tsmInsertRows
            // 
            this.tsmInsertRows.Image = Properties.Resources._108;
            this.tsmInsertRows.Name = "tsmInsertRows";
            this.tsmInsertRows.Size = new System.Drawing.Size(181, 22);
            this.tsmInsertRows.Click += new System.EventHandler(this.BLMenu_Click);
            // 
            // tsdDelete
            // 
            this.tsdDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDeleteRows,
            this.tsmDeleteAllRows});
            this.tsdDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsdDelete.Image")));
            this.tsdDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdDelete.Name = "tsdDelete";
            this.tsdDelete.Size = new System.Drawing.Size(29, 24);
            // 
            // tsmDeleteRows
            // 
            this.tsmDeleteRows.Image = Properties.Resources._111;
            this.tsmDeleteRows.Name = "tsmDeleteRows";
            this.tsmDeleteRows.Size = new System.Drawing.Size(185, 22);
            this.tsmDeleteRows.Click += new System.EventHandler(this.OnDeleteSelectedRows);
            // 
            // tsmDeleteAllRows
            // 
            this.tsmDeleteAllRows.Image = Properties.Resources._109;
            this.tsmDeleteAllRows.Name = "tsmDeleteAllRows";
            this.tsmDeleteAllRows.Size = new System.Drawing.Size(185, 22);
            this.tsmDeleteAllRows.Click += new System.EventHandler(this.OnDeleteAllRows);
            // 
            // tssSeparator2
            // 
            this.tssSeparator2.Name = "tssSeparator2";
            this.tssSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // tsxValue
            // 
            this.tsxValue.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tsxValue.Name = "tsxValue";
            this.tsxValue.Size = new System.Drawing.Size(100, 27);
            // 
            // tsbMath1
            // 
            this.tsbMath1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMath1.Image = ((System.Drawing.Image)(resources.GetObject("tsbMath1.Image")));
            this.tsbMath1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMath1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMath1.Name = "tsbMath1";
            this.tsbMath1.Size = new System.Drawing.Size(23, 24);
            this.tsbMath1.Click += new System.EventHandler(this.OnMath);
            // 
            // tsbMath2
            // 
            this.tsbMath2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMath2.Image = ((System.Drawing.Image)(resources.GetObject("tsbMath2.Image")));
            this.tsbMath2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMath2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMath2.Name = "tsbMath2";
            this.tsbMath2.Size = new System.Drawing.Size(23, 24);
            this.tsbMath2.Click += new System.EventHandler(this.OnMath);
            // 
            // tsbMath3
            // 
            this.tsbMath3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMath3.Image = ((System.Drawing.Image)(resources.GetObject("tsbMath3.Image")));
            this.tsbMath3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMath3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMath3.Name = "tsbMath3";
            this.tsbMath3.Size = new System.Drawing.Size(23, 24);
            this.tsbMath3.Click += new System.EventHandler(this.OnMath);
            // 
            // tsbMath4
            // 
            this.tsbMath4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMath4.Image = ((System.Drawing.Image)(resources.GetObject("tsbMath4.Image")));
            this.tsbMath4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMath4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMath4.Name = "tsbMath4";
            this.tsbMath4.Size = new System.Drawing.Size(23, 24);
            this.tsbMath4.Click += new System.EventHandler(this.OnMath);
            // 
            // tsbMath5
            // 
            this.tsbMath5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMath5.Image = ((System.Drawing.Image)(resources.GetObject("tsbMath5.Image")));
            this.tsbMath5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMath5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMath5.Name = "tsbMath5";
            this.tsbMath5.Size = new System.Drawing.Size(23, 24);
            this.tsbMath5.Click += new System.EventHandler(this.OnMath);
            // 
            // tssSeparator3
            // 
            this.tssSeparator3.Name = "tssSeparator3";
            this.tssSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // tsdPlot
            // 
            this.tsdPlot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdPlot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPlot,
            this.tsmView});
            this.tsdPlot.Image = ((System.Drawing.Image)(resources.GetObject("tsdPlot.Image")));
            this.tsdPlot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPlot.Name = "tsdPlot";
            this.tsdPlot.Size = new System.Drawing.Size(33, 24);
            // 
            // tsmPlot
            // 
            this.tsmPlot.Image = ((System.Drawing.Image)(resources.GetObject("tsmPlot.Image")));
            this.tsmPlot.Name = "tsmPlot";
            this.tsmPlot.Size = new System.Drawing.Size(144, 22);
            this.tsmPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // tsmView
            // 
            this.tsmView.Image = ((System.Drawing.Image)(resources.GetObject("tsmView.Image")));
            this.tsmView.Name = "tsmView";
            this.tsmView.Size = new System.Drawing.Size(144, 22);
            this.tsmView.Click += new System.EventHandler(this.OnView);
            // 
            // tsbOption
            // 
            this.tsbOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOption.Image = ((System.Drawing.Image)(resources.GetObject("tsbOption.Image")));
            this.tsbOption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOption.Name = "tsbOption";
            this.tsbOption.Size = new System.Drawing.Size(23, 24);
            this.tsbOption.Visible = false;
            // 
            // btnInsert
            // 
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(23, 24);
            this.btnInsert.Click += new System.EventHandler(this.OnImportText);
            // 
            // tssSeparator4
            // 
            this.tssSeparator4.Name = "tssSeparator4";
            this.tssSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 24);
            this.btnDelete.Click += new System.EventHandler(this.OnImport);
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.txtHeader);
            this.tabHeader.Location = new System.Drawing.Point(4, 22);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Padding = new System.Windows.Forms.Padding(3);
            this.tabHeader.Size = new System.Drawing.Size(745, 251);
            this.tabHeader.TabIndex = 2;
            this.tabHeader.UseVisualStyleBackColor = true;
            // 
            // txtHeader
            // 
            this.txtHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHeader.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtHeader.Location = new System.Drawing.Point(3, 3);
            this.txtHeader.Multiline = true;
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(739, 245);
            this.txtHeader.TabIndex = 0;
            this.txtHeader.WordWrap = false;
            // 
            // tabFormats
            // 
            this.tabFormats.Controls.Add(this.dgvFormats);
            this.tabFormats.Location = new System.Drawing.Point(4, 22);
            this.tabFormats.Name = "tabFormats";
            this.tabFormats.Padding = new System.Windows.Forms.Padding(3);
            this.tabFormats.Size = new System.Drawing.Size(745, 251);
            this.tabFormats.TabIndex = 3;
            this.tabFormats.UseVisualStyleBackColor = true;
            // 
            // dgvFormats
            // 
            this.dgvFormats.AllowUserToAddRows = false;
            this.dgvFormats.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFormats.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFormats.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFormats.Location = new System.Drawing.Point(3, 3);
            this.dgvFormats.Name = "dgvFormats";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFormats.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFormats.RowHeadersWidth = 72;
            this.dgvFormats.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFormats.Size = new System.Drawing.Size(739, 245);
            this.dgvFormats.TabIndex = 1;
            this.dgvFormats.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFormats_CellDoubleClick);
            this.dgvFormats.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFormats_CellFormatting);
            this.dgvFormats.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFormats_CellValueChanged);
            this.dgvFormats.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFormats_KeyDown);
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.dgvData);
            this.tabData.Location = new System.Drawing.Point(4, 22);
            this.tabData.Name = "tabData";
            this.tabData.Padding = new System.Windows.Forms.Padding(3);
            this.tabData.Size = new System.Drawing.Size(745, 251);
            this.tabData.TabIndex = 0;
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // dgvData
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(3, 3);
            this.dgvData.Name = "dgvData";
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvData.Size = new System.Drawing.Size(739, 245);
            this.dgvData.TabIndex = 0;
            this.dgvData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellEndEdit);
            this.dgvData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.frmCellEditorPopup_DataError);
            this.dgvData.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.OnRowPostPaint);
            this.dgvData.SelectionChanged += new System.EventHandler(this.dgvData_SelectionChanged);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            this.dgvData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyUp);
            this.dgvData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvData_MouseClick);
            // 
            // tabTC
            // 
            this.tabTC.Controls.Add(this.tabData);
            this.tabTC.Controls.Add(this.tabFormats);
            this.tabTC.Controls.Add(this.tabHeader);
            this.tabTC.Controls.Add(this.tabParameters);
            this.tabTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTC.Location = new System.Drawing.Point(0, 27);
            this.tabTC.Name = "tabTC";
            this.tabTC.SelectedIndex = 0;
            this.tabTC.Size = new System.Drawing.Size(753, 277);
            this.tabTC.TabIndex = 2;
            this.tabTC.SelectedIndexChanged += new System.EventHandler(this.OnNavigate);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.grpParameters);
            this.tabParameters.Location = new System.Drawing.Point(4, 22);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(745, 251);
            this.tabParameters.TabIndex = 4;
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // grpParameters
            // 
            this.grpParameters.Controls.Add(this.dgvParms);
            this.grpParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpParameters.Location = new System.Drawing.Point(3, 3);
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Size = new System.Drawing.Size(739, 245);
            this.grpParameters.TabIndex = 2;
            this.grpParameters.TabStop = false;
            // 
            // dgvParms
            // 
            this.dgvParms.AllowUserToAddRows = false;
            this.dgvParms.AllowUserToDeleteRows = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvParms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParmName,
            this.colParmValue});
            this.dgvParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParms.Location = new System.Drawing.Point(3, 16);
            this.dgvParms.Name = "dgvParms";
            this.dgvParms.RowHeadersWidth = 60;
            this.dgvParms.Size = new System.Drawing.Size(733, 226);
            this.dgvParms.TabIndex = 0;
            this.dgvParms.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParms_CellValueChanged);
            this.dgvParms.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.OnRowPostPaint);
            this.dgvParms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvParms_KeyDown);
            // 
            // colParmName
            // 
            this.colParmName.DataPropertyName = "Name";
            this.colParmName.Name = "colParmName";
            this.colParmName.ReadOnly = true;
            this.colParmName.Width = 90;
            // 
            // colParmValue
            // 
            this.colParmValue.DataPropertyName = "Value";
            this.colParmValue.Name = "colParmValue";
            this.colParmValue.Width = 62;
            // 
            // tsStatus
            // 
            this.tsStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslRowCnt,
            this.txtRowCnt});
            this.tsStatus.Location = new System.Drawing.Point(0, 397);
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(753, 25);
            this.tsStatus.TabIndex = 3;
            // 
            // tslRowCnt
            // 
            this.tslRowCnt.Name = "tslRowCnt";
            this.tslRowCnt.Size = new System.Drawing.Size(67, 22);
            // 
            // txtRowCnt
            // 
            this.txtRowCnt.Name = "txtRowCnt";
            this.txtRowCnt.ReadOnly = true;
            this.txtRowCnt.Size = new System.Drawing.Size(100, 25);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabTC);
            this.pnlMain.Controls.Add(this.tslST);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 93);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(753, 304);
            this.pnlMain.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 270;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Width = 90;
            // 
            // frmDataSingle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 422);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.tsStatus);
            this.Controls.Add(this.pnlTop);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.Name = "frmDataSingle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmDataSingle_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataSingle_KeyDown);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrent)).EndInit();
            this.tslST.ResumeLayout(false);
            this.tslST.PerformLayout();
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tabFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormats)).EndInit();
            this.tabData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.tabTC.ResumeLayout(false);
            this.tabParameters.ResumeLayout(false);
            this.grpParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParms)).EndInit();
            this.tsStatus.ResumeLayout(false);
            this.tsStatus.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
