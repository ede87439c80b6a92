/*
 * A dialog that shows and edits a list of hydraulic control data series for a model: one series at
 * a time is shown in a data grid, a format grid, a parameter grid and a header box. BindData
 * copies the caller's series into the working list m_data and shows one of them. ShowData fills
 * the grids from m_active, and GetData, GetValues, GetFormats and GetParameters write grid
 * contents back into that series. m_index, m_active and m_data are shared by every handler, and
 * m_ready is cleared while controls are rebound so that change events do not save or reload
 * half-set state. OK reads the grids back, puts the active series into its slot and recounts NCSER
 * on the model. Add, delete, the total box, import, plotting and saving to file all work on the
 * same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using DataGridViewRowPostPaintEventArgs = System.Windows.Forms.DataGridViewRowPostPaintEventArgs;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmDataCTL : Form
    {
        /// <summary>
        /// Parent form. Child dialogs are centred on it, and plots hook its frmMain handlers when
        /// it is one.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// Model whose structures, title, parameters and paths are read here, and which OK passes
        /// to UpdateNCSER.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Series type given at construction. It picks the Control-only branches in GetParameters
        /// and btnAdd_Click, and is passed to import and plot options.
        /// </summary>
        protected DataSeriesType m_type;
        /// <summary>
        /// Set to the caller's list in BindData and to m_data when OK is accepted.
        /// </summary>
        protected object m_origin;
        /// <summary>
        /// Working list bound to the series combo box. CopyData replaces it with a new list object,
        /// so any reference held to the old list goes stale.
        /// </summary>
        public List<EFDC_DataSeries> m_data;
        /// <summary>
        /// Series now shown in the grids. It is null when the list is empty.
        /// </summary>
        public EFDC_DataSeries m_active;
        /// <summary>
        /// Zero-based position of m_active in m_data. The index box shows this value plus one.
        /// </summary>
        protected int m_index;
        protected System.Data.DataTable m_table;
        /// <summary>
        /// Table behind dgvParam. ShowParameters builds a new one for each series shown.
        /// </summary>
        protected System.Data.DataTable m_params;
        /// <summary>
        /// Snapshot of the data grid taken at the end of ShowValues. Ctrl+U restores cells from it.
        /// </summary>
        private System.Data.DataTable m_oldvalue;
        /// <summary>
        /// False while controls are being rebound. The combo box, index box and format grid
        /// handlers return at once while it is false.
        /// </summary>
        protected bool m_ready;
        protected int m_modified;
        /// <summary>
        /// Parameter returned by SeriesQuantity. Plots use it as the Y quantity, and it may be
        /// null, in which case the plot uses the returned name.
        /// </summary>
        protected EFDC.Parameter.Parameter m_par;
        /// <summary>
        /// Units returned by SeriesQuantity for the left plot axis.
        /// </summary>
        protected Units[] m_units;

        /// <summary>
        /// Filled with the quantity title by SeriesQuantity in the constructor.
        /// </summary>
        protected string Title = "";

        /// <summary>
        /// Container for designer components such as the tooltip. Dispose releases it.
        /// </summary>
        private IContainer components;
        private Panel panelTop;
        private Label lblSeries;
        private Button btnRun;
        private Button btnCancel;
        private ToolStrip tsData;
        private ToolStripButton copyDataToolStripButton;
        private ToolStripButton pasteDataToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton operateToolStripButton1;
        private ToolStripButton operateToolStripButton2;
        private ToolStripButton operateToolStripButton3;
        private ToolStripButton operateToolStripButton4;
        private ToolStripTextBox OperateToolBox;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnDictionary;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton insertDataToolStripButton;
        private ToolStripButton operateToolStripButton5;
        private TabPage tabHeader;
        private TextBox rtbHeader;
        private TabPage tabFormat;
        private DataGridView dgvFormat;
        private TabPage tabData;
        private ComboBox cmbSeriesName;
        private ToolStripButton paramToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private TabPage tabParameters;
        private TabControl tabControl1;
        private GroupBox groupBox1;
        private DataGridView dgvParam;
        private TextBox tbSeriesName;
        private DataGridView dgvData;
        private DataGridViewTextBoxColumn colParameter;
        private DataGridViewTextBoxColumn colValue;
        private Button btnDelete;
        private Button btnAdd;
        private Label lblName;
        private TextBox tbTotal;
        private NumericUpDown nudIndex;
        private Label lblOf;
        private ToolStrip tsRows;
        private ToolStripLabel tslRows;
        private ToolStripTextBox tbRow;
        private Panel panelMain;
        private ToolStripDropDownButton plotDropDownButton;
        private ToolStripMenuItem plotToolStripMenuItem;
        private ToolStripMenuItem plotAdvToolStripMenuItem;
        private ToolStripButton btnImport;
        private ToolStripDropDownButton deleteDropDownButton;
        private ToolStripMenuItem deleteRowsToolStripMenuItem;
        private ToolStripMenuItem deleteAllToolStripMenuItem;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        /// <summary>
        /// Data grid columns: time first, then three value columns, and SAV last.
        /// </summary>
        private DataGridViewTextBoxColumn dataColumn1;
        private DataGridViewTextBoxColumn dataColumn2;
        private DataGridViewTextBoxColumn dataColumn3;
        private DataGridViewTextBoxColumn dataColumn4;
        /// <summary>
        /// Hidden combo column holding a zero-based structure index. ShowValues subtracts one from
        /// the stored number and GetValues adds it back.
        /// </summary>
        private DataGridViewComboBoxColumn SAV;
        private ToolTip toolTip1;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent form.</param>
        /// <param name="model">EFDC input set.</param>
        /// <param name="type">Control type.</param>
        public frmDataCTL(Form parent, Model model, DataSeriesType type, Units[] unit = null)
        {
            // Controls must exist before anything else here touches them.
            InitializeComponent();
            // The window icon is taken from the running executable.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_parent = parent;
            m_model = model;
            m_units = unit;
            m_type = type;
            // SeriesQuantity fills Title and m_units through its out arguments, so the unit array
            // stored above is replaced here.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_type, out Title, out m_units);
        }

        /// <summary>
        /// Set by add, delete, rename, import and total changes. It is never cleared in this class.
        /// </summary>
        private bool m_SeriesTotalOrNameChanged;
        public bool SeriesTotalOrNameChanged
        {
            // Lets the caller see whether the series count or a name may have changed.
            get { return m_SeriesTotalOrNameChanged; }
        }

        /// <summary>
        /// Get series header
        /// </summary>
        public string Header
        {
            // ShowData overwrites this text with EFDC_Data.HeaderText each time a series is shown.
            get { return rtbHeader.Text; }
            set { rtbHeader.Text = value; }
        }

        /// <summary>
        /// Bind a series to the display.
        /// </summary>
        /// <typeparam name="T">Series type.</typeparam>
        /// <param name="data">A list of "EFDC_DataSeries".</param>
        /// <param name="serId">Index of the series to show.</param>
        public void BindData<T>(List<T> data, int serId = 0) where T : EFDC_DataSeries
        {
            // A null list leaves the dialog unchanged.
            if (data == null) return;

            Cursor.Current = Cursors.WaitCursor;

            // m_ready is cleared so that the combo box and index box events fired by the rebinding
            // below do not run GetData or ShowData on half-set state.
            m_ready = false;
            // The caller's list is kept here.
            m_origin = data;

            // m_data becomes a new list holding the same series objects as the caller's list.
            // Edits to a series therefore reach the caller at once, but adding or removing series
            // only changes m_data.
            CopyData(data, m_data);

            // The combo is bound while m_ready is false, so any SelectedIndexChanged it raises is
            // ignored.
            cmbSeriesName.DataSource = m_data;
            if (m_data.Count > 0)
            {
                // An index that is out of range, including -1, falls back to the first series.
                m_index = serId < 0 || serId >= m_data.Count ? 0 : serId;
                // The chosen series becomes active before it is shown.
                m_active = m_data[m_index];
                // With m_ready still false, this selection does not trigger a save of the previous
                // series.
                cmbSeriesName.SelectedIndex = m_index;
                ShowData(m_active);

                // The index box runs from 0 to the number of series, e.g. 3 series allow values up
                // to 3.
                nudIndex.Maximum = m_data.Count;
                // serId -1 means no particular series was asked for, and the index box then shows
                // 1. The final branch below cannot be reached here, since Count is at least 1.
                if (serId != -1)
                {
                    nudIndex.Value = m_index + 1;
                }
                else if (m_data.Count >= 1)
                {
                    nudIndex.Value = 1;
                }
                else
                {
                    nudIndex.Value = 0;
                }

                // Import and save-to-file need a series to work on, so they are enabled only when
                // one exists.
                btnImport.Enabled = true;
                btnDictionary.Enabled = true;
            }
            else
            {
                // Value is set to 0 before Maximum is lowered, because a NumericUpDown throws when
                // its Maximum drops below its current Value.
                nudIndex.Value = 0;
                nudIndex.Maximum = 0;
                // With no series, the name box and data grid are emptied.
                tbSeriesName.Text = string.Empty;
                dgvData.DataSource = null;
                dgvData.Rows.Clear();
                dgvData.Refresh();

                // No active series, so later GetData and GetValues calls return at once.
                m_active = null;

                btnImport.Enabled = false;
                btnDictionary.Enabled = false;
            }
            // The total box shows the list count, which AddSeries later compares with the typed
            // value.
            tbTotal.Text = m_data.Count.ToString();
            // From here on, combo box and index box events save and show series again.
            m_ready = true;

            // The cursor goes back to normal whether or not a series was shown.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Make a copy of a data series.
        /// </summary>
        /// <typeparam name="T">Series type.</typeparam>
        /// <param name="source">A list of "EFDC_DataSeries".</param>
        /// <param name="dest">A list of "EFDC_DataSeries".</param>
        public void CopyData<T>(List<T> source, List<EFDC_DataSeries> dest) where T : EFDC_DataSeries
        {
            // The dest argument is not used. The copy always replaces m_data.
            m_data = new List<EFDC_DataSeries>();

            // Order is kept, so index n in m_data is index n in the caller's list.
            foreach (var data in source)
            {
                var dataSeries = (EFDC_DataSeries) data;

                // Each element is added as it is, not cloned.
                m_data.Add(dataSeries);
            }
        }

        /// <summary>
        /// Show data with a data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void ShowData(EFDC_DataSeries series)
        {
            // A null series leaves the grids as they are.
            if (series == null) return;
            m_active = series;
            // Rows are cleared first so no cells from the previous series remain after RowCount is
            // set.
            dgvData.Rows.Clear();
            // One extra row is kept for the grid's new-row placeholder. GetValues drops it again
            // when it reads the values back.
            dgvData.RowCount = series.RowCnt + 1;
            // Combo items list every structure of the model for the hidden SAV column.
            List<ComboboxItem> items = new List<ComboboxItem>();
            int j = 0;
            // Each structure gets the value j counted from 0, matching the zero-based index
            // ShowValues writes. With structures A and B, A is 0 and B is 1.
            foreach (var iser in m_model.STRSER)
            {
                // Name is shown and j is stored.
                items.Add(new ComboboxItem(iser.Name, j++));
            }

            // The combo items must be set before ShowValues writes the structure indices into the
            // SAV cells, or those indices have nothing to match.
            SAV.DataSource = items;
            // This header is later overwritten by UpdateFormats, which is called at the end of
            // ShowData.
            SAV.HeaderText = @"From Structure No. " + series.Units[series.ColCnt - 1] + @")";
            // ValueMember and DisplayMember match the ComboboxItem properties, so cells store the
            // number and show the name.
            SAV.ValueMember = "Value";
            SAV.DisplayMember = "Name";
            // Values, formats and parameters are filled in this order; UpdateFormats below then
            // reads the format grid just filled.
            ShowValues(series);
            ShowFormats(series);
            ShowParameters(series);
            // Header text comes from the series type, not from the series itself.
            rtbHeader.Text = EFDC_Data.HeaderText(m_model, series.Type);

            // Column headers and display formats of the data grid are taken from the format grid.
            UpdateFormats();
            // The name box shows the active series name.
            tbSeriesName.Text = m_active.Name;
        }
 
        /// <summary>
        /// Get data from the dialog.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool GetData(EFDC_DataSeries series, bool IsUpdate = false)
        {
            // Nothing is read for a null series.
            if (series == null) return false;
            // If any format string is rejected, nothing is read back and the series stays as it
            // was.
            if (!EE_BoundaryDataEdit.CheckFormats(dgvFormat)) return false;

            // Grid values are copied only when IsUpdate is set. Formats and parameters are always
            // copied back.
            if (IsUpdate) GetValues(series);
            // Formats are read before parameters; each part reads its own grid.
            GetFormats(series);
            // Parameters are read last; their errors are absorbed inside GetParameters.
            GetParameters(series);

            // True only means the format check passed; read errors in values or parameters are not
            // reported.
            return true;
        }

        /// <summary>
        /// Show data values from a data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void ShowValues(EFDC_DataSeries series)
        {
            // A null series clears the grid's binding and returns.
            if (series == null)
            {
                dgvData.DataSource = null;
                dgvData.Refresh();
                return;
            }
           
            // The name box is filled here too, so ShowValues alone, as after an import, updates
            // it.
            tbSeriesName.Text = series.Name;
            // Only as many columns are handled as both the grid (less its last, structure column)
            // and the series have. The time column takes grid column 0, so the value loops run
            // numColumns - 1 times.
            int numColumns = dgvData.Columns.Count - 1 < series.ColCnt ? dgvData.Columns.Count - 1 : series.ColCnt;

            // DAM series keep the designer header text. Any other type takes its headers from the
            // series names and units, e.g. "Flow (m3/s)".
            if (series.Type != DataSeriesType.Control)
                for (int i = 1; i <= numColumns; i++)
                    dgvData.Columns[i].HeaderText = series.Columns[i - 1] + @" (" + series.Units[i - 1] + @")";

            // One grid row per series row; the extra placeholder row stays empty.
            for (int i = 0; i < series.RowCnt; i++)
            {
                // Rows exist already because ShowData set RowCount beforehand.
                var row = dgvData.Rows[i];
                // Times are written as text with the series time format.
                row.Cells[0].Value = series.Times[i].ToString(series.TimeFormat);
                // With numColumns 4, grid columns 1 to 3 take Values[i, 0] to Values[i, 2]. After
                // the loop, the last handled column receives Values[i, 3] less one, e.g. a stored
                // 2 becomes combo value 1.
                for (int j = 0; j < numColumns - 1; j++)
                {
                    // Each value is written as text using that column's own format string.
                    row.Cells[j + 1].Value = series.Values[i, j].ToString(series.Formats[j]);
                }
                // structure numbering order
                row.Cells[numColumns].Value = Convert.ToInt32(series.Values[i, 3].ToString()) - 1;
            }

            // Time is 100 wide, the last column 110 and the others 80. Sorting is turned off so
            // row order keeps matching Times.
            for (var i = 0; i < dgvData.ColumnCount; i++)
            {
                dgvData.Columns[i].Width = i == 0 ? 100 : (i == dgvData.ColumnCount - 1 ? 110 : 80);
                dgvData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // ColumnHeaderSelect is allowed only once no column sorts automatically, which the
            // loop above makes sure of.
            dgvData.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

            // The count includes the placeholder row.
            tbRow.Text = dgvData.Rows.Count.ToString();
            // The snapshot is taken after filling, so Ctrl+U returns to these values.
            m_oldvalue = DataGrid.GetDataTableFromDGV(dgvData);
        }

        /// <summary>
        /// Does nothing. dgvData_EditingControlShowing attaches it to combo editors.
        /// </summary>
        private void dataComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Get data values from some data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void GetValues(EFDC_DataSeries series)
        {
            // Nothing is read for a null series.
            if (series == null) return;

            // Same column bound as ShowValues, so reading mirrors writing.
            int numCols = dgvData.Columns.Count - 1 < series.ColCnt ? dgvData.Columns.Count - 1 : series.ColCnt;
            // The last grid row is the new-row placeholder, which is why ShowValues sets RowCount
            // to RowCnt + 1. It is not counted here, so a grid with 6 rows gives RowCnt 5.
            int numRows = dgvData.Rows.Count - 1;

            // RowCnt is set before any values are copied.
            series.RowCnt = numRows;
            // Surrounding spaces are dropped from the name.
            series.Name = tbSeriesName.Text.Trim();

            try
            {
                // A null time cell throws on ToString, and the empty catch then leaves that row
                // and all later rows unread. The hidden structure column is read back as the combo
                // index plus one, e.g. index 1 is stored as 2.
                for (var i = 0; i < numRows; i++)
                {
                    // Times and Values are written in place and never resized, so more grid rows
                    // than the arrays hold throws. The empty catch below then ends the copy
                    // silently, with RowCnt already set to the larger count.
                    double.TryParse(dgvData[0, i].Value.ToString(), out series.Times[i]);

                    // A value cell that does not parse gives 0, because TryParse writes 0 on
                    // failure. An empty (null) cell keeps the series' previous value.
                    for (var j = 0; j < numCols - 1; j++)
                    {
                        if (dgvData[j + 1, i].Value != null)
                            float.TryParse(dgvData[j + 1, i].Value.ToString(), out series.Values[i, j]);
                    }

                    //+1 made for structure numbering order
                    if (dgvData[numCols, i].Value != null)
                        series.Values[i, numCols - 1] =
                            Utilities.ParseFlt(dgvData[numCols, i].Value.ToString(), series.Values[i, numCols - 1]) + 1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Show formats from a data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void ShowFormats(EFDC_DataSeries series)
        {
            // Nothing is shown for a null series.
            if (series == null) return;

            // CellSelect is set first because ColumnHeaderSelect throws while any column still
            // sorts automatically, which new columns do.
            dgvFormat.SelectionMode = DataGridViewSelectionMode.CellSelect;
            //first row is time.
            dgvFormat.RowCount = series.ColCnt + 1;
            //only 3 columns designated to visible fields - Col, Unit and Format
            dgvFormat.ColumnCount = 3;

            // Column 0 holds the column name and is editable; GetFormats reads it back.
            dgvFormat.Columns[0].HeaderText = @"Col Name";
            dgvFormat.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormat.Columns[0].Width = 81;
            dgvFormat.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Units are read-only here, and GetFormats does not read them back.
            dgvFormat.Columns[1].HeaderText = @"Unit";
            dgvFormat.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormat.Columns[1].Width = 64;
            dgvFormat.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Units can only be changed elsewhere.
            dgvFormat.Columns[1].ReadOnly = true;

            // Column 2 holds the .NET format string used when values are written out.
            dgvFormat.Columns[2].HeaderText = @"Format";
            dgvFormat.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFormat.Columns[2].Width = 64;
            dgvFormat.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Row 0 always describes time; its unit is fixed to days.
            dgvFormat.Rows[0].HeaderCell.Value = @"Time";
            dgvFormat.Rows[0].Cells[0].Value = series.TimeTitle;
            dgvFormat.Rows[0].Cells[1].Value = @"days";
            // The time format is shown for editing and read back by GetFormats.
            dgvFormat.Rows[0].Cells[2].Value = series.TimeFormat;

            // Series column i sits at format row i + 1 and is labelled Column i + 2, e.g. series
            // column 0 is Column 2, since the time column is Column 1.
            for (int i = 0; i < series.ColCnt; i++)
            {
                dgvFormat.Rows[i + 1].HeaderCell.Value = $@"Column {i + 2}";
                dgvFormat.Rows[i + 1].Cells[0].Value = series.Columns[i];
                dgvFormat.Rows[i + 1].Cells[1].Value = series.Units[i];
                dgvFormat.Rows[i + 1].Cells[2].Value = series.Formats[i];
            }

            // Headers can be selected again now that every column is NotSortable.
            dgvFormat.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

            // Sizes are fitted to the new content.
            DataGrid.AutoSize(dgvFormat);

        }

        /// <summary>
        /// Get formats from a data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void GetFormats(EFDC_DataSeries series)
        {
            // Nothing is read for a null series.
            if (series == null) return;

            // The cells are cast to string, so the time title and format must be strings or null.
            // Time is always row 0 and series columns start at row 1.
            series.TimeTitle = (string)dgvFormat.Rows[0].Cells[0].Value;
            // Row 0, column 2 is the time format; its check has already been passed in GetData.
            series.TimeFormat = (string)dgvFormat.Rows[0].Cells[2].Value;

            // Only ColCnt rows are read back; rows inserted in the format grid beyond that count
            // are ignored.
            for (var i = 0; i < series.ColCnt; i++)
            {
                // Column names come from column 0, formats from column 2.
                series.Columns[i] = (string)dgvFormat.Rows[i + 1].Cells[0].Value;
                // Format strings returned here are used by ShowValues the next time the series is
                // shown.
                series.Formats[i] = (string)dgvFormat.Rows[i + 1].Cells[2].Value;
            }
        }

        /// <summary>
        /// Update data series formats.
        /// </summary>
        public void UpdateFormats()
        {
            // Every data grid column, SAV included, is updated from the format row of the same
            // index.
            for (var i = 0; i < dgvData.ColumnCount; i++)
            {
                // This assumes the format grid is laid out like the data grid: row i of the format
                // grid describes data column i.
                if (dgvFormat.ColumnCount > 2)
                {
                    // Format row 0 holds the time title and "days", so the time column header
                    // reads e.g. "Time (days)".
                    dgvData.Columns[i].HeaderCell.Value =
                        dgvFormat.Rows[i].Cells[0].Value?.ToString() + @" (" +
                        dgvFormat.Rows[i].Cells[1].Value?.ToString() + @")";
                    // Each data column's display format is the string in column 2 of its format
                    // row.
                    dgvData.Columns[i].DefaultCellStyle.Format = (string) dgvFormat.Rows[i].Cells[2].Value;
                }
            }
        }

        /// <summary>
        /// Show parameters about a data series.
        /// </summary>
        /// <param name="series">An "EFDC_DataSeries" object.</param>
        public void ShowParameters(EFDC_DataSeries series)
        {
            // Nothing is shown for a null series.
            if (series == null) return;

            // A new table each time, so rows for another type's extra fields do not carry over.
            m_params = new System.Data.DataTable();
            // These names match the DataPropertyName of colParameter and colValue, so the designer
            // columns bind to them.
            m_params.Columns.Add(new DataColumn(@"Parameter", typeof(string)));
            m_params.Columns.Add(new DataColumn(@"Value", typeof(string)));

            // GetParameters reads these rows back by position, 0 to 5 and then 6 to 9 for DAM. The
            // order here must stay the same.
            m_params.Rows.Add(new object[] { @"Longitude", series.Longitude.ToString(Settings.LengthFormat) });
            // Positions are formatted with Settings.LengthFormat, times with Settings.TimeFormat.
            m_params.Rows.Add(new object[] { @"Latitude", series.Latitude.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { @"X Distance", series.X.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { @"Y Distance", series.Y.ToString(Settings.LengthFormat) });
            m_params.Rows.Add(new object[] { @"Time Scale", series.TimeScale.ToString(Settings.TimeFormat) });
            // Row 5 is the last row common to all types.
            m_params.Rows.Add(new object[] { @"Time Offset", series.TimeOffset.ToString(Settings.TimeFormat) });

            // MiscData slot 4 (Adjustment Factor 5) is not shown, so only slots 0, 1, 2 and 5 can
            // be edited.
            if (series.Type == DataSeriesType.Control)
            {
                // A Control series must be a ControlDataSeries, or this cast throws.
                ControlDataSeries dam = (ControlDataSeries) series;
                // Factors are added as they are stored, without a format.
                m_params.Rows.Add(new object[] { @"Adjustment Factor 1", dam.MiscData[0] });
                m_params.Rows.Add(new object[] { @"Adjustment Factor 2", dam.MiscData[1] });
                m_params.Rows.Add(new object[] { @"Adjustment Factor 3", dam.MiscData[2] });
                m_params.Rows.Add(new object[] { @"Adjustment Factor 6", dam.MiscData[5] });
            }

            dgvParam.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Binding shows the table in the designer columns.
            dgvParam.DataSource = m_params;
            // Sorting is turned off so row positions stay those GetParameters expects.
            for (int i = 0; i < dgvParam.ColumnCount; i++)
            {
                dgvParam.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Set only after every column is NotSortable.
            dgvParam.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

            // Sizes are fitted to the new values.
            DataGrid.AutoSize(dgvParam);

        }

        /// <summary>
        /// Get parameters from a data series.
        /// </summary>
        /// <param name="series">An"EFDC_DataSeries" object.</param>
        public void GetParameters(EFDC_DataSeries series)
        {

            // Fields are read in the same order the rows were added.
            try
            {
                // A cell that does not parse keeps the current value, because that value is the
                // default passed in. A null cell throws, and the catch then skips every later
                // field.
                series.Longitude = Utilities.ParseDbl(dgvParam.Rows[0].Cells[1].Value.ToString(), series.Longitude);
                // Each field falls back to its current value when its cell does not parse.
                series.Latitude = Utilities.ParseDbl(dgvParam.Rows[1].Cells[1].Value.ToString(), series.Latitude);
                series.X = Utilities.ParseDbl(dgvParam.Rows[2].Cells[1].Value.ToString(), series.X);
                series.Y = Utilities.ParseDbl(dgvParam.Rows[3].Cells[1].Value.ToString(), series.Y);
                series.TimeScale = Utilities.ParseDbl(dgvParam.Rows[4].Cells[1].Value.ToString(), series.TimeScale);
                // Row 5 ends the fields shared by all types.
                series.TimeOffset = Utilities.ParseDbl(dgvParam.Rows[5].Cells[1].Value.ToString(), series.TimeOffset);


                // Rows 6 to 9 are read only when the dialog was opened for Control series; they
                // are the four rows ShowParameters adds for that type.
                if (m_type == DataSeriesType.Control)
                {
                    // Factor 1 is parsed, then clamped on the next line.
                    series.MiscData[0] = Utilities.ParseFlt(dgvParam.Rows[6].Cells[1].Value.ToString(), series.MiscData[0]);
                    // Each adjustment factor is clamped to [0, 1], e.g. 1.4 becomes 1 and -0.2
                    // becomes 0.
                    series.MiscData[0] = series.MiscData[0] < 0 ? 0 : series.MiscData[0] > 1 ? 1 : series.MiscData[0];
                    // The same parse and clamp is applied to factors 2, 3 and 6.
                    series.MiscData[1] = Utilities.ParseFlt(dgvParam.Rows[7].Cells[1].Value.ToString(), series.MiscData[1]);
                    series.MiscData[1] = series.MiscData[1] < 0 ? 0 : series.MiscData[1] > 1 ? 1 : series.MiscData[1];
                    series.MiscData[2] = Utilities.ParseFlt(dgvParam.Rows[8].Cells[1].Value.ToString(), series.MiscData[2]);
                    series.MiscData[2] = series.MiscData[2] < 0 ? 0 : series.MiscData[2] > 1 ? 1 : series.MiscData[2];
                    // Slot 5 is read from row 9, the fourth extra row.
                    series.MiscData[5] = Utilities.ParseFlt(dgvParam.Rows[9].Cells[1].Value.ToString(), series.MiscData[5]);
                    series.MiscData[5] = series.MiscData[5] < 0 ? 0 : series.MiscData[5] > 1 ? 1 : series.MiscData[5];
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Display row_header_number_or_column_header_alphabet.
        /// </summary>
        /// <param name="sender">DataGridView. </param>
        /// <param name="e">Event data.</param>
        private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the row label; dgvParam uses this handler too.
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        /// <summary>
        /// Handle click event to accept the changes.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // With no active series, OK closes the dialog without reading anything.
            if (m_active == null)
            {
                Cursor.Current = Cursors.Default;
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
                return;
            }

            // Case for one Control Data Series
            Cursor.Current = Cursors.WaitCursor;
            // If the formats fail the check, the dialog stays open so they can be corrected.
            if (!GetData(m_active, true)) return;

            // The active series is put back at its slot, which matters when m_active has been
            // replaced, e.g. by an import.
            if (m_data.Count > 0 && m_index < m_data.Count)
            {
                // The series read back from the grids is stored at its slot.
                m_data[m_index] = m_active;
            }

            // The working list is recorded as the result.
            m_origin = m_data;
            // NCSER is recomputed from the model after accepting, because the number of series may
            // have changed.
            EE_BoundaryDataEdit.UpdateNCSER(m_model);


            // The cursor is reset before the dialog closes.
            Cursor.Current = Cursors.Default;
            // OK is returned only after the formats check has passed.
            DialogResult = DialogResult.OK;

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 is Data; the toolbar works only there.
            tsData.Enabled = tabControl1.SelectedIndex == 0;
        }

        /// <summary>
        /// Copy data from the control type.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void copyDataToolStripButton_Click(object sender, EventArgs e)
        {
            // Copying acts only on the data grid.
            if (tabControl1.SelectedIndex == 0)
            {
                // The grid contents go to the clipboard through DataGrid.
                DataGrid.CopyToClipboard(dgvData);
            }
        }

        /// <summary>
        /// Paste data on clipboard to the control type list.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void pasteDataToolStripButton_Click(object sender, EventArgs e)
        {
            // Pasting acts only on the data grid.
            if (tabControl1.SelectedIndex == 0)
            {
                // Pasted text goes into the grid, with m_table given to DataGrid.
                DataGrid.PasteFromClipboard(dgvData, m_table);
            }
        }

        /// <summary>
        /// Insert a new line in the control type list.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void insertDataToolStripButton_Click(object sender, EventArgs e)
        {
            // Rows go into the data grid on tab 0 and the format grid on tab 1.
            if (tabControl1.SelectedIndex == 0)
            {
                DataGrid.InsertEntireRows(dgvData);
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                // A row inserted here is not read back by GetFormats, which reads only ColCnt
                // rows.
                DataGrid.InsertEntireRows(dgvFormat);
            }

            // The row count always shows the data grid, whichever grid changed.
            tbRow.Text = dgvData.Rows.Count.ToString();
        }

        private void operateToolStripButton_Click(object sender, EventArgs e)
        {
            // Formats and parameters are read first, so the formats passed below are the current
            // ones. Values are not read back.
            GetData(m_active);

            // Each operation button's Tag holds a MathOperator value, "0" to "4", set in the
            // designer.
            DataGrid.MathOperator type = (DataGrid.MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);

            // Only the data grid is changed.
            if (tabControl1.SelectedIndex == 0)
            {
                // If m_active is null, reading Formats throws and the catch makes the button do
                // nothing.
                try
                {
                    // Text that does not parse becomes 0 and is used as the operand.
                    double v = Utilities.ParseDbl(OperateToolBox.Text, 0);
                   
                    // The operation is applied to the grid cells using the active formats; the
                    // series values change only when the grid is read back.
                    DataGrid.MathManipulation(dgvData, type, v, m_active.Formats);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Plot a time series.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        public void btnPlot_Click(object sender, EventArgs e)
        {
            // Passes a fixed code to TrackLogs before plotting.
            TrackLogs.InsertCode(106002);

            // Grid edits are read into the series first, so the plot shows what the grid shows.
            GetValues(m_active);
            if (m_active == null || m_active.RowCnt == 0) return;

            bool[] isSelect = new bool[m_active.ColCnt];
            // Every column is selected, so the array made on the line above is replaced.
            isSelect = Enumerable.Repeat(true, m_active.ColCnt).ToArray();
            // Plotting with this dialog as parent makes the plot modal.
            PlotTS(this, isSelect);
        }

        /// <summary>
        /// Plot a time series.
        /// </summary>
        /// <param name="parent">Parent window.</param>
        /// <param name="isSelect">An array of "isSelect".</param>
        public void PlotTS(Form parent, bool[] isSelect)
        {
            // A new plot form is made for each call.
            frmPlotTS frmDataPlot = new frmPlotTS(parent, m_model);
            // The Julian date toggle is wired only when the parent form is frmMain.
            if (m_parent is frmMain)
                frmDataPlot.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;

            // The chart lives inside the plot form.
            EFDCChart chart = frmDataPlot.EFDC_Chart;
            if (m_parent is frmMain)
                chart.PrePaint += (m_parent as frmMain).DrawWaterMark;
            // The bottom axis shows time.
            chart.BottomAxis.Title.Text = DSIC_TC.msTime;

            double T1, T2;
            string status = "";

            // RowCnt must be at least 1 here. btnPlot_Click checks this, but other callers must
            // check it too.
            T1 = m_active.Times[0];
            var bPlot = false;
            // T2 is the last time, so the window starts as the full series.
            T2 = m_active.Times[m_active.RowCnt - 1];
            // CheckTimeModel may narrow [T1, T2] to the model's time window. A cancelled status
            // ends the plot quietly, and any other status shows a no-data message.
            EE_General.CheckTimeModel(m_model, ref T1, ref T2, out status);
            // A cancelled status ends without a message.
            if (status == DSIC_TC.sChangeCancelled) return;
            if (status != "")
            {
                MessageBox.Show(DSIC_TC.sNoPlotData);
                return;
            }

            var name = "";

            // m_par and m_units are reset from the active series type; the name falls back to the
            // out value when no parameter is found.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out name, out m_units);
            name = (m_par != null) ? m_par.Name : name;

            // Each selected column becomes its own chart series.
            for (var j = 0; j < m_active.ColCnt; j++)
            {
                if (isSelect[j])
                {
                    EFDCSeries series = new EFDCSeries();
                    series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, DSIC_TC.msTime,
                        new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    //Right Axis Case for Open Boundary Series-Power Follows Elevation Series
                    if (j == 1 && m_active.Type == DataSeriesType.Level)
                    {
                        // For a Level series, column 1 goes on a right axis with the PWR
                        // parameter.
                        series.YDockType = DockStyle.Right;
                        series.YAxis = new ChartAxis(chart, DockStyle.Right, true,
                            m_model.GetParameter(Parameters.PWR).Name,
                            m_model.GetParameter(Parameters.PWR).Units);
                        series.YQuantity = m_model.GetParameter(Parameters.PWR);
                    }
                    else
                    {
                        // Every other column shares the left axis with the series quantity.
                        series.YAxis = new ChartAxis(chart, DockStyle.Left, true, name, m_units);
                        series.YQuantity = m_par;
                    }

                    // Column names title the chart series.
                    series.Title = m_active.Columns[j];
                    for (int i = 0; i < m_active.RowCnt; i++)
                    {
                        // Only rows whose time lies in [T1, T2] are added.
                        if (EFDC_DataSeries.TimeValidInRange(m_active.Times, i, m_active.RowCnt, T1, T2))
                            series.Add(Convert.ToSingle(m_active.Times[i]), Convert.ToSingle(m_active.Values[i, j]));
                    }

                    // Set even when no row fell in the window, so the empty-chart check below
                    // relies on the series count.
                    bPlot = true;
                    chart.Add(series);
                }
            }

            // No selected column means nothing to show.
            if (!bPlot || chart.Series.Count < 1)
            {
                MessageBox.Show(DSIC_TC.sNoPlotData);
                return;
            }

            // Title and subtitle come from the model and a fixed label.
            frmDataPlot.EFDC_Chart.MainTitle.Text = m_model.Title.Trim();
            frmDataPlot.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
            frmDataPlot.EFDC_Chart.Name = $"{DSIC_TC.msTitle} of {m_active.Name}";
            // Chart properties are applied before the axes are updated.
            frmDataPlot.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
            frmDataPlot.UpdateAxis(true, false);

            // The plot is centred on the parent before it opens.
            Utilities.SetControlCenter(parent, frmDataPlot);
            // The plot opens modal when the parent is this dialog, and modeless otherwise.
            if (parent is frmDataCTL)
                frmDataPlot.ShowDialog(parent);
            else
                frmDataPlot.Show(parent);
        }

        /// <summary>
        /// Plot the average or the sum of the selected columns.
        /// </summary>
        /// <param name="parent">Parent window.</param>
        /// <param name="isAVG">Plot the average of the selected columns.</param>
        /// <param name="isSUM">Plot the sum of the selected columns.</param>
        /// <param name="isSelect">An array of "isSelect".</param>
        public void PlotTS(Form parent, bool isAVG, bool isSUM, bool[] isSelect)
        {
            // Neither average nor sum falls back to one chart series per selected column.
            if (!isAVG && !isSUM)
            {
                PlotTS(parent, isSelect);
                return;
            }

            bool bPlot = false;
            double T1, T2;
            string status = "";

            // RowCnt must be at least 1 here, as in the other overload.
            T1 = m_active.Times[0];
            T2 = m_active.Times[m_active.RowCnt - 1];
            // CheckTimeModel may narrow [T1, T2] and fills status.
            EE_General.CheckTimeModel(m_model, ref T1, ref T2, out status);
            // A NaN limit means the time check was cancelled, so nothing is plotted.
            if (double.IsNaN(T1) || double.IsNaN(T2)) return;
            if (status != "")
            {
                MessageBox.Show(DSIC_TC.sNoPlotData);
                return;
            }

            var name = "";
            // Quantity, name and units are taken as in the other overload.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out name, out m_units);
            name = (m_par != null) ? m_par.Name : name;

            // A new chart is built for this summed or averaged series.
            EFDCChart chart = new EFDCChart();
            if (m_parent is frmMain)
                chart.PrePaint += (m_parent as frmMain).DrawWaterMark;

            // The single series is passed to the plot form in a list.
            List<EFDCSeries> seriesList = new List<EFDCSeries>();
            chart.BottomAxis.Title.Text = DSIC_TC.msTime;

            // One series holds the sum or average of all selected columns.
            EFDCSeries series = new EFDCSeries();
            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, DSIC_TC.msTime,
                new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            series.YAxis = new ChartAxis(chart, DockStyle.Left, true, name, m_units);
            series.YQuantity = m_par;
            // The series is titled with the data series name.
            series.Title = m_active.Name;

            for (int i = 0; i < m_active.RowCnt; i++)
            {
                // The limits are cast to float before comparing. Rows on the window's edge may
                // therefore fall in or out by rounding.
                if (m_active.Times[i] >= (float)T1 && m_active.Times[i] <= (float)T2)
                {
                    float value = 0;
                    for (int j = 0; j < m_active.ColCnt; j++)
                    {
                        // isSelect must hold at least ColCnt entries.
                        if (isSelect[j])
                        {
                            // Plotting goes ahead once any column is selected.
                            bPlot = true;
                            value += Convert.ToSingle(m_active.Values[i, j]);
                        }
                    }

                    // The average divides by ColCnt, not by the number of selected columns. With 2
                    // of 4 columns selected, values 2 and 4 give 1.5, not 3.
                    if (isAVG) value /= m_active.ColCnt;

                    // One point per row in the window.
                    series.Add(Convert.ToSingle(m_active.Times[i]), value);
                }
            }

            // No column selected ends quietly, without a message.
            if (!bPlot) return;

            seriesList.Add(series);
            // The plot form is built from the series list.
            frmPlotTS frmDataPlot = new frmPlotTS(parent, m_model, seriesList);
            frmDataPlot.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
            frmDataPlot.EFDC_Chart.MainTitle.Text = m_model.Title;
            frmDataPlot.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;

            Utilities.SetControlCenter(parent, frmDataPlot);
            // Modal when opened from this dialog, modeless otherwise.
            if (parent is frmDataCTL)
                frmDataPlot.ShowDialog(parent);
            else
                frmDataPlot.Show();
        }

        /// <summary>
        /// Save the series to an input file.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void btnDictionary_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts in the model's working folder.
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.InitialDirectory = FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                // Title and filter follow the series type; types not listed keep the dialog
                // defaults.
                switch (m_active.Type)
                {
                    case DataSeriesType.Flow:
                        saveDialog.Title = @"Save Flow Series";
                        saveDialog.Filter = @"Flow Series (*.inp)|*.inp|All files (*.*)|*.*";
                        break;
                    case DataSeriesType.Level:
                        saveDialog.Title = @"Save Open Boundary Series";
                        saveDialog.Filter = @"Open Boundary Series (*.inp)|*.inp|All files (*.*)|*.*";
                        break;
                    case DataSeriesType.Atmospheric:
                        saveDialog.Title = @"Save Atmospheric Series";
                        saveDialog.Filter = @"Atmospheric Series (*.inp)|*.inp|All files (*.*)|*.*";
                        break;
                    case DataSeriesType.Wind:
                        saveDialog.Title = @"Save Wind Series";
                        saveDialog.Filter = @"Wind Series (*.inp)|*.inp|All files (*.*)|*.*";
                        break;
                    case DataSeriesType.Control:
                        saveDialog.Title = @"Save Hydraulic Control Series";
                        saveDialog.Filter = @"Hydraulic Control Series (*.inp)|*.inp|All files (*.*)|*.*";
                        break;
                }

                // Nothing is saved when the dialog is cancelled or no name is given.
                if (saveDialog.ShowDialog() == DialogResult.OK && saveDialog.FileName != "")
                {
                    // Collects messages from the write.
                    IODiagnostic diagnostic = new IODiagnostic();
                    FileInfo file;

                    // Grid cells are read back into the series before writing, rows added or
                    // deleted in the grid included, as OK reads them.
                    GetValues(m_active);

                    // The full path is taken from the chosen name.
                    file = new FileInfo(saveDialog.FileName);
                    // The active series goes into its slot so the whole list is written.
                    m_data[m_index] = m_active;

                    // Only DAM series are written. For other types no file is written, but the
                    // working folder is still updated.
                    if (m_active.Type == DataSeriesType.Control)
                    {
                        List<ControlDataSeries> controls = new List<ControlDataSeries>();
                        // This cast needs every series in m_data to be a ControlDataSeries.
                        foreach (EFDC_DataSeries series in m_data)
                        {
                            controls.Add((ControlDataSeries)series);
                        }

                        // Every series in the list is written to the chosen file.
                        HydraulicControlData.WriteToFile(m_model, controls, file.FullName, diagnostic);
                    }

                    // The folder of the chosen file becomes the working folder.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveDialog.FileName));
                }
            }
            catch (Exception ex)
            {
                // Any failure, e.g. a cast or write error, is shown as a message.
                MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handle selection change of the series name.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void cmbSeriesName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while controls are being rebound.
            if (!m_ready) return;

            // The series being left is saved before the new one is shown. Calling ShowData first
            // would overwrite the grid and lose those edits.
            GetData(m_active, true);
            // The newly selected series is shown.
            ShowData((EFDC_DataSeries)cmbSeriesName.SelectedItem);

            // A cleared selection gives -1, which is taken as 0.
            m_index = cmbSeriesName.SelectedIndex;
            if (m_index < 0) m_index = 0;

            // NumericUpDown throws when Value exceeds Maximum, so the value is set only when it
            // fits.
            if (m_index + 1 <= nudIndex.Maximum)
            {
                // While m_ready is true, a changed value also raises nudIndex_ValueChanged.
                nudIndex.Value = m_index + 1;
            }

            // The name box follows the active series.
            tbSeriesName.Text = m_active.Name;
        }

        private void dgvFormat_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignored while the format grid is being filled.
            if (!m_ready) return;

            // Headers and display formats follow each format edit.
            UpdateFormats();
        }

        /// <summary>
        /// Add a new series.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Formats and parameters of the current series are saved before the new one is made.
            GetData(m_active);

            // Rebinding below must not trigger save or show.
            m_ready = false;
            // The new series is put at the end of the list. Its number is one-based, so with 3
            // series the new one is number 4 at index 3.
            m_index = m_data.Count;
            // Only Control type makes a new series, numbered one past the last index.
            if (m_type == DataSeriesType.Control)
            {
                // For other types no new series is made, so the active series is added to the list
                // a second time.
                m_active = new ControlDataSeries(m_index + 1);
            }

            // Added at the end, so its index is m_index.
            m_data.Add(m_active);
            // Setting DataSource to null first makes the combo box reload the list. Binding the
            // same list again would not show the new item.
            cmbSeriesName.DataSource = null;
            cmbSeriesName.DataSource = m_data;
            // Selection moves to the new series.
            cmbSeriesName.SelectedIndex = m_index;
            // The new series is shown in all grids.
            ShowData(m_data[m_index]);

            // Maximum is raised before Value so the new value fits.
            nudIndex.Maximum = m_data.Count;
            nudIndex.Value = m_index + 1;
            // The total box shows the new count.
            tbTotal.Text = m_data.Count.ToString();
            m_ready = true;

            // The caller is told the list changed.
            m_SeriesTotalOrNameChanged = true;

            // There is now at least one series, so import and save are enabled.
            btnImport.Enabled = true;
            btnDictionary.Enabled = true;
        }

        /// <summary>
        /// Delete the selected series.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms.
            if (MessageBox.Show(Constants.SeriesDeleteConfirmation, EE_Config.ApplicationName(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // The combo selection picks the series to delete.
            m_index = cmbSeriesName.SelectedIndex;
            // An out-of-range selection deletes nothing.
            if (m_index >= 0 && m_index < m_data.Count)
            {
                // Events are blocked while the combo is unbound and the list shrinks.
                m_ready = false;
                cmbSeriesName.DataSource = null;
                m_data.RemoveAt(m_index);
                // The caller is told the list changed.
                m_SeriesTotalOrNameChanged = true;

                // The data grid is emptied before another series is shown.
                dgvData.DataSource = null;
                dgvData.Refresh();
                tbSeriesName.Text = "";

                // If series remain, one of them is shown.
                if (m_data.Count > 0)
                {
                    // If the last series was removed, the selection moves back one, e.g. with 3
                    // series, deleting index 2 selects index 1.
                    if (m_index >= m_data.Count) m_index = m_data.Count - 1;

                    // Rebinding shows the shortened list.
                    cmbSeriesName.DataSource = m_data;
                    cmbSeriesName.SelectedIndex = m_index;
                    ShowData(m_data[m_index]);
                    // The index box follows the new selection.
                    nudIndex.Value = m_index + 1;
                    tbTotal.Text = m_data.Count.ToString();
                }
                else
                {
                    // With none left, every field is emptied.
                    dgvData.DataSource = null;
                    tbSeriesName.Text = "";
                    // Value drops to 0 before Maximum is lowered below, so the box does not throw.
                    nudIndex.Value = 0;
                    tbTotal.Text = "0";
                    cmbSeriesName.Items.Clear();
                }

                // Events are active again.
                m_ready = true;
            }

            // The upper bound follows the list count in every case.
            nudIndex.Maximum = m_data.Count;
            // Import and save need a series.
            if (m_data.Count == 0)
            {
                btnImport.Enabled = false;
                btnDictionary.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel returns without reading the grids.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handle click events on the series index numeric up down.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void nudIndex_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while controls are being rebound.
            if (!m_ready) return;

            // The box is one-based and m_index is zero-based. A value of 0 gives -1, which only
            // the guard below stops.
            m_index = (int)nudIndex.Value - 1;

            // The combo is moved only when it has items.
            if (cmbSeriesName.Items.Count > 0)
            {
                // If the index changes, this raises cmbSeriesName_SelectedIndexChanged, which
                // saves the series being left and shows the new one.
                cmbSeriesName.SelectedIndex = m_index;
            }

            // The series is shown only for a valid index.
            if (m_index >= 0 && m_index < m_data.Count)
            {
                ShowData(m_data[m_index]);
            }
        }

        /// <summary>
        /// Handle key down event to change series name.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void tbSeriesName_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-empty name renames, and only when a series is active.
            if (e.KeyCode == Keys.Return && m_active != null && !string.IsNullOrEmpty(tbSeriesName.Text))
            {
                // The name is written to the series at once, without waiting for OK.
                m_active.Name = tbSeriesName.Text;
                // The current selection is kept so it can be restored after rebinding.
                m_index = cmbSeriesName.SelectedIndex;
                m_ready = false;
                // The list is bound again so the combo box shows the new name. m_ready stays false
                // so that no reload or save is triggered meanwhile.
                cmbSeriesName.DataSource = null;
                // Rebinding makes the combo box show the new name.
                cmbSeriesName.DataSource = m_data;
                cmbSeriesName.SelectedIndex = m_index;
                cmbSeriesName.Refresh();
                // Events are active again.
                m_ready = true;
            }
            // This flag is set on every key press, not only on Enter.
            m_SeriesTotalOrNameChanged = true;
        }

        /// <summary>
        /// Handle key up events in the dgv.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        private void dgvData_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+U restores the grid from the snapshot after confirmation.
            if (e.Control && e.KeyCode == Keys.U)
            {
                if (MessageBox.Show(Constants.SeriesUndoResetConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                .Equals(DialogResult.Yes))
                {
                    // Each row and column is checked against the snapshot's size.
                    for (var i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (var j = 0; j < dgvData.ColumnCount; j++)
                        {
                            // The snapshot leaves out the hidden structure column and rows added
                            // since, so only cells it holds are restored.
                            if (dgvData.Rows[i].Cells[j].Value != null && i < m_oldvalue.Rows.Count && j < m_oldvalue.Columns.Count)
                            {
                                // Only cells that are not empty now are restored; empty cells stay
                                // empty.
                                dgvData.Rows[i].Cells[j].Value = m_oldvalue.Rows[i][j].ToString();
                            }
                        }
                    }
                }
            }

            // Ctrl+F highlights cells equal to a number.
            if (e.Control && e.KeyCode == Keys.F)
            {
                frmDataSearch dataSearch = new frmDataSearch();
                bool foundData = false;

                // The search box is centred on the parent form.
                Utilities.SetControlCenter(m_parent, dataSearch);

                if (dataSearch.ShowDialog(m_parent) == DialogResult.OK)
                {
                    double Find = 0;
                    // The search text is parsed as a number; text that is not a number finds
                    // nothing.
                    bool findParsed = Double.TryParse(dataSearch.strFind, out Find);

                    // Every row is searched.
                    for (var i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (var j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                double data = 0;
                                // Cells are compared as doubles; text that does not parse matches
                                // nothing. The break stops at the first match in each row.
                                if (findParsed && Double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out data) && data == Find)
                                {
                                    foundData = true;
                                    // Matches are shown white on black, and the colours stay after
                                    // the search.
                                    dgvData.Rows[i].Cells[j].Style.BackColor = Color.Black;
                                    dgvData.Rows[i].Cells[j].Style.ForeColor = Color.White;
                                    break;
                                }
                            }
                        }
                    }
                    // A message is shown when nothing matched.
                    if(!foundData) MessageBox.Show(Constants.StringNotFound, EE_Config.ApplicationName());

                }
            }

            // Ctrl+H replaces numbers equal to the search value.
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch dataSearch = new frmDataSearch();

                Utilities.SetControlCenter(m_parent, dataSearch);

                // Replacing starts only when the search box is confirmed.
                if (dataSearch.ShowDialog(m_parent) == DialogResult.OK)
                {
                    double Find = 0;
                    bool findParsed = Double.TryParse(dataSearch.strFind, out Find);

                    for (var i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (var j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                double data = 0;
                                // Cells are compared as numbers, so "5" also matches cells holding
                                // "5.00".
                                if (findParsed && Double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out data) && data == Find)
                                {
                                    // The replacement text is written as it was typed, without
                                    // parsing.
                                    dgvData.Rows[i].Cells[j].Value = dataSearch.strReplace;
                                    // Without replace-all, only the first match in each row is
                                    // replaced; the next rows are still searched.
                                    if (!dataSearch.replaceAll)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        private void btnImport_Click(object sender, EventArgs e)
        {
            // Formats and parameters of the active series are saved first.
            GetData(m_active);
            // An existing series is replaced only if the user answers Yes. Cancel and No both stop
            // the import.
            if (m_active != null && m_active.RowCnt > 0)
            {
                if (MessageBox.Show(Constants.SeriesIsInitialized, EE_Config.ApplicationName(),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            // The import form gets the model, type, list and active series.
            frmImportData importData =
                new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Import);

            // The import form is centred on the parent.
            Utilities.SetControlCenter(this.m_parent, importData);

            if (importData.ShowDialog(m_parent) == DialogResult.OK)
            {
                // The imported series replaces the active one.
                m_active = importData.m_current;

                // Only the data grid is refreshed; the format and parameter grids keep showing the
                // previous series.
                ShowValues(m_active);
                if (m_data.Count > 0 && m_index < m_data.Count)
                {
                    // The imported series is stored at the current slot.
                    m_data[m_index] = m_active;
                }

                // The caller is told the list changed.
                m_SeriesTotalOrNameChanged = true;

            }

        }

        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Headers are refreshed before each key is handled.
            UpdateFormats();
            // Copy, paste and other keys are handled by DataGrid with m_table.
            DataGrid.dgvData_KeyDown(sender, e, dgvData, m_table);
        }

        private void btnPlotAdv_Click(object sender, EventArgs e)
        {
            // Grid edits are read into the series before plotting.
            GetValues(m_active);
            if (m_active.RowCnt == 0) return;

            // An options form lets the user pick columns.
            frmViewSeriesOptions opt = new frmViewSeriesOptions(m_model, true, m_type);
            opt.numberOfColumnsInImportFile = m_active.ColCnt;
            opt.m_series = m_active;
            opt.isLayers = new bool[m_active.ColCnt];
            // Every column starts selected.
            opt.isLayers = Enumerable.Repeat(true, m_active.ColCnt).ToArray();

            // Class and average or sum options are hidden, so only column choice remains.
            opt.ShowClass(false);
            opt.VisibleAVG_SUM(false, false);
            opt.VisibleClassAVG_SUM(false, false);
            opt.ShowValue("time series");

            Utilities.SetControlCenter(this.m_parent, opt);

            // Only OK goes on to the plot.
            if (opt.ShowDialog(m_parent) == DialogResult.OK)
            {
                // With average and sum both false, this plots one chart series per chosen column.
                PlotTS(this, false, false, opt.isLayers);
            }
        }

        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After each edit, formats and parameters are read back; values are read only by OK,
            // plot, save and series switches.
            GetData(m_active);
        }

        /// <summary>
        /// Handling this event stops the grid showing its default error dialog, e.g. for a SAV
        /// value missing from the items.
        /// </summary>
        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Combo editors of the SAV column get the selection handler.
            if (e.Control is ComboBox)
            {
                ((ComboBox)e.Control).SelectedIndexChanged += dataComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Handle key down event for the paste, copy, and help functionality.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void dgvFormat_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 lists the shortcut keys.
            if (e.KeyCode == Keys.F2)
            {
                var model = ModelType.Comments;
                frmReport.ShowShortcutKeys(this, model);
            }

            // A table is built from the format grid on every key press.
            DataTable dt = DataGrid.GetDataTableFromDGV(dgvFormat);
            // Copy and paste in the format grid go through DataGrid.
            DataGrid.dgvData_KeyDown(sender, e, dgvFormat, dt);
        }

        private void tbTotal_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the total box applies the typed count.
            if (e.KeyCode == Keys.Return)
            {
                AddSeries();
            }
        }

        /// <summary>
        /// Add or remove series to match the total number of series.
        /// </summary>
        protected void AddSeries()
        {
            // This value is replaced in the append branch. In the delete branch it is not used.
            EFDC_DataSeries dataSeries = new EFDC_DataSeries((m_index + 1));
            // Text that does not parse gives the value ParseInt returns for it. If that is below
            // the count, the series beyond it are removed after confirmation.
            int values = Utilities.ParseInt(tbTotal.Text.ToString());
            // A larger count appends series, a smaller one removes them, and an equal one does
            // nothing.
            if (values > m_data.Count) //append
            {
                // New series are numbered on from the current count, e.g. going from 2 to 4 adds
                // series 3 and 4.
                int numVar = m_data.Count + 1;
                // Runs once per missing series, e.g. going from 2 to 4 runs twice.
                for (int i = m_data.Count; i < values; i++)
                {
                    // New series are always ControlDataSeries, whatever the dialog type.
                    dataSeries = new ControlDataSeries(numVar++);
                    // Inserting at Count appends to the end.
                    m_data.Insert(m_data.Count, dataSeries);
                }

                // Maximum is raised before BindData sets the index box value.
                nudIndex.Maximum = m_data.Count;
                // BindData makes a new m_data and clears m_ready, so m_active and m_ready are set
                // again afterwards.
                BindData(m_data, m_data.Count-1);

                // The last series made becomes active.
                m_active = dataSeries;
                m_ready = true;
                // The grid is refreshed for that series.
                ShowValues(m_active);

                // The caller is told the list changed.
                m_SeriesTotalOrNameChanged = true;

                // There is at least one series, so import and save are enabled.
                btnImport.Enabled = true;
                btnDictionary.Enabled = true;

            }
            else if (values < m_data.Count) //delete
            {
                // The typed count is shown in the confirmation.
                if (MessageBox.Show(string.Format(Constants.DoYouWantToDeleteAllSeries, values),
                        EE_Config.ApplicationName(),
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    .Equals(DialogResult.OK))
                {
                    // num is how many series go, e.g. from 5 to 3 removes 2.
                    int num = m_data.Count - values;

                    // Series are removed from the end, so the first `values` series stay.
                    m_data.RemoveRange(values, num);

                    // Maximum follows the new count.
                    nudIndex.Maximum = values;
                    // If m_index is now past the end, BindData falls back to the first series.
                    BindData(m_data, m_index);

                    // BindData has already set m_ready; it is set again here.
                    m_ready = true;
                    // m_active comes from BindData; with a count of 0 it is null and ShowValues
                    // clears the grid.
                    ShowValues(m_active);

                    // The caller is told the list changed.
                    m_SeriesTotalOrNameChanged = true;

                    // With no series left, import and save are disabled.
                    if (m_data.Count == 0)
                    {
                        btnImport.Enabled = false;
                        btnDictionary.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handle leaving the total box to add or remove series.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void tbTotal_Leave(object sender, EventArgs e)
        {
            // Leaving the box applies the count, just as Enter does.
            AddSeries();
        }

        /// <summary>
        /// Handle text change event to flag a series name change.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        private void tbSeriesName_TextChanged(object sender, EventArgs e)
        {
            // Only typing counts as a change; the text set by ShowData while the box is not
            // focused does not.
            if (tbSeriesName.Focused)
                m_SeriesTotalOrNameChanged = true;
        }
        #region Get Help

        private void frmDataCTL_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens help for this form.
            CommonLib.ShowHelp(this);
        }

        private void frmDataCTL_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control control = (Control)sender;
            // Opens help for this form.
            CommonLib.ShowHelp(this);
            // Marked handled so the request is not passed on.
            hlpevent.Handled = true;
        }

        private void AddRowsRightClickMenu_Click(object sender, EventArgs e)
        {
            // The shared GenOpts is set up with one prompt; the answer is read from Def[0] after
            // the dialog closes.
            EE_General.GenOpts.Caption = @"Insert Data Input Rows";
            EE_General.GenOpts.nOpts = 1;
            EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Prompt[0] = @"Number of rows to add";

            // Stays 0 unless a number is entered.
            int numberOfRows = 0;
            frmOptionView Opt = new frmOptionView();
            // The option grid is shown without a header.
            Opt.DataGridNoHeader = true;


            // The option form is centred on this dialog.
            Utilities.SetControlCenter(this, Opt);

            if (Opt.ShowDialog(this) == DialogResult.OK)
            {
                // Text that is not a number gives 0, so no rows are added.
                int.TryParse(EE_General.GenOpts.Def[0], out numberOfRows);
                // Each pass inserts one row as the toolbar button does, and also refreshes the row
                // count.
                for (int i = 0; i < numberOfRows; i++)
                    insertDataToolStripButton_Click(null, null);
            }
        }

        /// <summary>
        /// Handle mouse click events.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void dgvData_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu; the designer wires this to MouseClick.
            if (e.Button == MouseButtons.Right)
            {
                // A new menu is built on every click.
                System.Windows.Forms.ContextMenu cMenu = new System.Windows.Forms.ContextMenu();

                // Menu items reuse the toolbar row handlers.
                cMenu.MenuItems.Add("Delete Data Entry Rows", new EventHandler(DeleteRowsRightClickMenu_Click));
                cMenu.MenuItems.Add("Delete All Data Rows", new EventHandler(ClearTableRightClickMenu_Click));
                cMenu.MenuItems.Add("Insert New Data Row", new EventHandler(insertDataToolStripButton_Click));
                cMenu.MenuItems.Add("Add Multiple Rows", new EventHandler(AddRowsRightClickMenu_Click));
                // The menu opens at the click position.
                cMenu.Show(dgvData, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void frmDataCTL_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 anywhere on the form lists the shortcut keys.
            if (e.KeyCode == Keys.F2)
            {
                var model = ModelType.Comments;
                frmReport.ShowShortcutKeys(this, model);
            }
        }

        /// <summary>
        /// Format header name and show tool tip
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void dgvFormat_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The tooltip goes on the format column, index 2, in every row.
            if (e.ColumnIndex == 2)
                dgvFormat.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = Constants.DataTimeSeriesFormatTooltip;
        }

        /// <summary>
        /// Handle double click event to change format.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void dgvFormat_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the format column is handled; the header row has index -1 and is skipped.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // The number format form starts from the current format.
                frmNumFormat frmNumF =
                    new frmNumFormat(Convert.ToString(dgvFormat.Rows[e.RowIndex].Cells[e.ColumnIndex].Value),
                        false);

                Utilities.SetControlCenter(this, frmNumF);

                // The format changes only on OK.
                if (frmNumF.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting the cell also raises CellValueChanged.
                    dgvFormat.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frmNumF.Format;
                    // Headers and display formats follow the new format.
                    UpdateFormats();
                }
            }
        }

        /// <summary>
        /// Handle key down event to support copy and paste.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void dgvParam_KeyDown(object sender, KeyEventArgs e)
        {
            // A table is built from the parameter grid on each key.
            DataTable dt = DataGrid.GetDataTableFromDGV(dgvParam);
            // Copy and paste in the parameter grid go through DataGrid.
            DataGrid.dgvData_KeyDown(sender, e, dgvParam, dt);
        }

        /// <summary>
        /// Handle delete table right click on the dgv.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void ClearTableRightClickMenu_Click(object sender, EventArgs e)
        {
            // Acts only on the data tab.
            if (tabControl1.SelectedIndex == 0)
            {
                // Rows are cleared only after a Yes.
                if (MessageBox.Show("Delete all rows?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    // A bound table is cleared; an unbound grid has its rows cleared.
                    DataTable dt = dgvData.DataSource as DataTable;
                    if (dt != null) dt.Clear();
                    else dgvData.Rows.Clear();
                }
                // The row count is refreshed even when the user answers No.
                tbRow.Text = dgvData.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Handle delete right click on the dgv.
        /// </summary>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">The event data.</param>
        private void DeleteRowsRightClickMenu_Click(object sender, EventArgs e)
        {
            // Acts only on the data tab.
            if (tabControl1.SelectedIndex == 0)
            {
                // Selected rows are removed by DataGrid.
                DataGrid.DeleteEntireRows(dgvData);
                // The row count follows the deletion.
                tbRow.Text = dgvData.Rows.Count.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Designer components are disposed along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so it is released here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form disposes its controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control. The operation buttons carry Tags "0" to "4" for
        /// operateToolStripButton_Click. The Data tab is added first, so index 0 is the data grid
        /// that the toolbar handlers check for. SAV is added hidden, last among the data columns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDataCTL));
            DataGridViewCellStyle formatHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle formatCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle formatRowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle paramHeaderStyle = new DataGridViewCellStyle();
            panelTop = new Panel();
            lblOf = new Label();
            lblName = new Label();
            tbTotal = new TextBox();
            nudIndex = new NumericUpDown();
            btnDelete = new Button();
            btnAdd = new Button();
            tbSeriesName = new TextBox();
            cmbSeriesName = new ComboBox();
            btnRun = new Button();
            btnCancel = new Button();
            lblSeries = new Label();
            tsData = new ToolStrip();
            copyDataToolStripButton = new ToolStripButton();
            pasteDataToolStripButton = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            insertDataToolStripButton = new ToolStripButton();
            deleteDropDownButton = new ToolStripDropDownButton();
            deleteRowsToolStripMenuItem = new ToolStripMenuItem();
            deleteAllToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            OperateToolBox = new ToolStripTextBox();
            operateToolStripButton1 = new ToolStripButton();
            operateToolStripButton2 = new ToolStripButton();
            operateToolStripButton3 = new ToolStripButton();
            operateToolStripButton4 = new ToolStripButton();
            operateToolStripButton5 = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            plotDropDownButton = new ToolStripDropDownButton();
            plotToolStripMenuItem = new ToolStripMenuItem();
            plotAdvToolStripMenuItem = new ToolStripMenuItem();
            paramToolStripButton = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            btnImport = new ToolStripButton();
            btnDictionary = new ToolStripButton();
            tabHeader = new TabPage();
            rtbHeader = new TextBox();
            tabFormat = new TabPage();
            dgvFormat = new DataGridView();
            tabData = new TabPage();
            dgvData = new DataGridView();
            dataColumn1 = new DataGridViewTextBoxColumn();
            dataColumn2 = new DataGridViewTextBoxColumn();
            dataColumn3 = new DataGridViewTextBoxColumn();
            dataColumn4 = new DataGridViewTextBoxColumn();
            SAV = new DataGridViewComboBoxColumn();
            tabControl1 = new TabControl();
            tabParameters = new TabPage();
            groupBox1 = new GroupBox();
            dgvParam = new DataGridView();
            colParameter = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            tsRows = new ToolStrip();
            tslRows = new ToolStripLabel();
            tbRow = new ToolStripTextBox();
            panelMain = new Panel();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            toolTip1 = new ToolTip(components);
            panelTop.SuspendLayout();
            ((ISupportInitialize)nudIndex).BeginInit();
            tsData.SuspendLayout();
            tabHeader.SuspendLayout();
            tabFormat.SuspendLayout();
            ((ISupportInitialize)dgvFormat).BeginInit();
            tabData.SuspendLayout();
            ((ISupportInitialize)dgvData).BeginInit();
            tabControl1.SuspendLayout();
            tabParameters.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgvParam).BeginInit();
            tsRows.SuspendLayout();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // panelTop
            // 
            panelTop.BackColor = SystemColors.Control;
            panelTop.Controls.Add(lblOf);
            panelTop.Controls.Add(lblName);
            panelTop.Controls.Add(tbTotal);
            panelTop.Controls.Add(nudIndex);
            panelTop.Controls.Add(btnDelete);
            panelTop.Controls.Add(btnAdd);
            panelTop.Controls.Add(tbSeriesName);
            panelTop.Controls.Add(cmbSeriesName);
            panelTop.Controls.Add(btnRun);
            panelTop.Controls.Add(btnCancel);
            panelTop.Controls.Add(lblSeries);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(541, 70);
            panelTop.TabIndex = 0;
            // 
            // lblOf
            // 
            lblOf.AutoSize = true;
            lblOf.Location = new Point(347, 15);
            lblOf.Name = "lblOf";
            lblOf.Size = new Size(22, 13);
            lblOf.TabIndex = 3;
            lblOf.Text = "of";
            // 
            // lblName
            // 
            lblName.Location = new Point(5, 38);
            lblName.Name = "lblName";
            lblName.Size = new Size(90, 20);
            lblName.TabIndex = 5;
            lblName.Text = "Series Name:";
            lblName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbTotal
            // 
            tbTotal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tbTotal.Location = new Point(371, 11);
            tbTotal.Name = "tbTotal";
            tbTotal.Size = new Size(57, 20);
            tbTotal.TabIndex = 3;
            tbTotal.KeyDown += tbTotal_KeyDown;
            tbTotal.Leave += tbTotal_Leave;
            // 
            // nudIndex
            // 
            nudIndex.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudIndex.Location = new Point(279, 11);
            nudIndex.Name = "nudIndex";
            nudIndex.Size = new Size(62, 20);
            nudIndex.TabIndex = 2;
            nudIndex.ValueChanged += nudIndex_ValueChanged;
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(360, 36);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 6;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(279, 36);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 5;
            btnAdd.Text = "Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // tbSeriesName
            // 
            tbSeriesName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tbSeriesName.Location = new Point(96, 38);
            tbSeriesName.Name = "tbSeriesName";
            tbSeriesName.Size = new Size(178, 20);
            tbSeriesName.TabIndex = 4;
            toolTip1.SetToolTip(tbSeriesName, "Press Enter to apply the series name");
            tbSeriesName.TextChanged += tbSeriesName_TextChanged;
            tbSeriesName.KeyDown += tbSeriesName_KeyDown;
            // 
            // cmbSeriesName
            // 
            cmbSeriesName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeriesName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            cmbSeriesName.FormattingEnabled = true;
            cmbSeriesName.Location = new Point(96, 10);
            cmbSeriesName.Name = "cmbSeriesName";
            cmbSeriesName.Size = new Size(178, 22);
            cmbSeriesName.TabIndex = 1;
            cmbSeriesName.SelectedIndexChanged += cmbSeriesName_SelectedIndexChanged;
            // 
            // btnRun
            // 
            btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRun.Location = new Point(454, 10);
            btnRun.Name = "btnRun";
            btnRun.Size = new Size(75, 23);
            btnRun.TabIndex = 7;
            btnRun.Text = "OK";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += btnRun_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(454, 36);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblSeries
            // 
            lblSeries.Location = new Point(3, 11);
            lblSeries.Name = "lblSeries";
            lblSeries.Size = new Size(90, 20);
            lblSeries.TabIndex = 0;
            lblSeries.Text = "Series:";
            lblSeries.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tsData
            // 
            tsData.ImageScalingSize = new Size(20, 20);
            tsData.Items.AddRange(new ToolStripItem[]
            {
                copyDataToolStripButton, pasteDataToolStripButton, toolStripSeparator3, insertDataToolStripButton,
                deleteDropDownButton, toolStripSeparator1, OperateToolBox, operateToolStripButton1,
                operateToolStripButton2, operateToolStripButton3, operateToolStripButton4, operateToolStripButton5,
                toolStripSeparator2, plotDropDownButton, paramToolStripButton, toolStripSeparator4, btnImport,
                btnDictionary
            });
            tsData.Location = new Point(0, 0);
            tsData.Name = "tsData";
            tsData.Padding = new Padding(0, 0, 2, 0);
            tsData.Size = new Size(541, 27);
            tsData.TabIndex = 1;
            tsData.Text = "tsData";
            // 
            // copyDataToolStripButton
            // 
            copyDataToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            copyDataToolStripButton.Image = (Image)resources.GetObject("copyDataToolStripButton.Image");
            copyDataToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            copyDataToolStripButton.ImageTransparentColor = Color.Magenta;
            copyDataToolStripButton.Name = "copyDataToolStripButton";
            copyDataToolStripButton.Size = new Size(23, 24);
            copyDataToolStripButton.Text = "Copy";
            copyDataToolStripButton.Click += copyDataToolStripButton_Click;
            // 
            // pasteDataToolStripButton
            // 
            pasteDataToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            pasteDataToolStripButton.Image = (Image)resources.GetObject("pasteDataToolStripButton.Image");
            pasteDataToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            pasteDataToolStripButton.ImageTransparentColor = Color.Magenta;
            pasteDataToolStripButton.Name = "pasteDataToolStripButton";
            pasteDataToolStripButton.Size = new Size(23, 24);
            pasteDataToolStripButton.Text = "Paste";
            pasteDataToolStripButton.Click += pasteDataToolStripButton_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 27);
            // 
            // insertDataToolStripButton
            // 
            insertDataToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            insertDataToolStripButton.Image = (Image)resources.GetObject("insertDataToolStripButton.Image");
            insertDataToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            insertDataToolStripButton.ImageTransparentColor = Color.Magenta;
            insertDataToolStripButton.Name = "insertDataToolStripButton";
            insertDataToolStripButton.Size = new Size(23, 24);
            insertDataToolStripButton.Text = "Insert Row";
            insertDataToolStripButton.Click += insertDataToolStripButton_Click;
            // 
            // deleteDropDownButton
            // 
            deleteDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            deleteDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { deleteRowsToolStripMenuItem, deleteAllToolStripMenuItem });
            deleteDropDownButton.Image = (Image)resources.GetObject("deleteDropDownButton.Image");
            deleteDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            deleteDropDownButton.ImageTransparentColor = Color.Magenta;
            deleteDropDownButton.Name = "deleteDropDownButton";
            deleteDropDownButton.Size = new Size(29, 24);
            deleteDropDownButton.Text = "Delete";
            // 
            // deleteRowsToolStripMenuItem
            // 
            deleteRowsToolStripMenuItem.Name = "deleteRowsToolStripMenuItem";
            deleteRowsToolStripMenuItem.Size = new Size(185, 22);
            deleteRowsToolStripMenuItem.Text = "Delete Selected Rows";
            deleteRowsToolStripMenuItem.Click += DeleteRowsRightClickMenu_Click;
            // 
            // deleteAllToolStripMenuItem
            // 
            deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            deleteAllToolStripMenuItem.Size = new Size(185, 22);
            deleteAllToolStripMenuItem.Text = "Delete All Rows";
            deleteAllToolStripMenuItem.Click += ClearTableRightClickMenu_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 27);
            // 
            // OperateToolBox
            // 
            OperateToolBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            OperateToolBox.Name = "OperateToolBox";
            OperateToolBox.Size = new Size(100, 27);
            OperateToolBox.Text = "1";
            OperateToolBox.ToolTipText = "Value for the math operation";
            // 
            // operateToolStripButton1
            // 
            operateToolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            operateToolStripButton1.Image = (Image)resources.GetObject("operateToolStripButton1.Image");
            operateToolStripButton1.ImageScaling = ToolStripItemImageScaling.None;
            operateToolStripButton1.ImageTransparentColor = Color.Magenta;
            operateToolStripButton1.Name = "operateToolStripButton1";
            operateToolStripButton1.Size = new Size(23, 24);
            operateToolStripButton1.Tag = "0";
            operateToolStripButton1.Text = "Operation 1";
            operateToolStripButton1.ToolTipText = "Apply operation 1 to the selected cells";
            operateToolStripButton1.Click += operateToolStripButton_Click;
            // 
            // operateToolStripButton2
            // 
            operateToolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            operateToolStripButton2.Image = (Image)resources.GetObject("operateToolStripButton2.Image");
            operateToolStripButton2.ImageScaling = ToolStripItemImageScaling.None;
            operateToolStripButton2.ImageTransparentColor = Color.Magenta;
            operateToolStripButton2.Name = "operateToolStripButton2";
            operateToolStripButton2.Size = new Size(23, 24);
            operateToolStripButton2.Tag = "1";
            operateToolStripButton2.Text = "Operation 2";
            operateToolStripButton2.ToolTipText = "Apply operation 2 to the selected cells";
            operateToolStripButton2.Click += operateToolStripButton_Click;
            // 
            // operateToolStripButton3
            // 
            operateToolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            operateToolStripButton3.Image = (Image)resources.GetObject("operateToolStripButton3.Image");
            operateToolStripButton3.ImageScaling = ToolStripItemImageScaling.None;
            operateToolStripButton3.ImageTransparentColor = Color.Magenta;
            operateToolStripButton3.Name = "operateToolStripButton3";
            operateToolStripButton3.Size = new Size(23, 24);
            operateToolStripButton3.Tag = "2";
            operateToolStripButton3.Text = "Operation 3";
            operateToolStripButton3.ToolTipText = "Apply operation 3 to the selected cells";
            operateToolStripButton3.Click += operateToolStripButton_Click;
            // 
            // operateToolStripButton4
            // 
            operateToolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            operateToolStripButton4.Image = (Image)resources.GetObject("operateToolStripButton4.Image");
            operateToolStripButton4.ImageScaling = ToolStripItemImageScaling.None;
            operateToolStripButton4.ImageTransparentColor = Color.Magenta;
            operateToolStripButton4.Name = "operateToolStripButton4";
            operateToolStripButton4.Size = new Size(23, 24);
            operateToolStripButton4.Tag = "3";
            operateToolStripButton4.Text = "Operation 4";
            operateToolStripButton4.ToolTipText = "Apply operation 4 to the selected cells";
            operateToolStripButton4.Click += operateToolStripButton_Click;
            // 
            // operateToolStripButton5
            // 
            operateToolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            operateToolStripButton5.Image = (Image)resources.GetObject("operateToolStripButton5.Image");
            operateToolStripButton5.ImageScaling = ToolStripItemImageScaling.None;
            operateToolStripButton5.ImageTransparentColor = Color.Magenta;
            operateToolStripButton5.Name = "operateToolStripButton5";
            operateToolStripButton5.Size = new Size(23, 24);
            operateToolStripButton5.Tag = "4";
            operateToolStripButton5.Text = "Operation 5";
            operateToolStripButton5.ToolTipText = "Apply operation 5 to the selected cells";
            operateToolStripButton5.Click += operateToolStripButton_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 27);
            // 
            // plotDropDownButton
            // 
            plotDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            plotDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { plotToolStripMenuItem, plotAdvToolStripMenuItem });
            plotDropDownButton.Image = (Image)resources.GetObject("plotDropDownButton.Image");
            plotDropDownButton.ImageTransparentColor = Color.Magenta;
            plotDropDownButton.Name = "plotDropDownButton";
            plotDropDownButton.Size = new Size(33, 24);
            plotDropDownButton.Text = "Plot";
            // 
            // plotToolStripMenuItem
            // 
            plotToolStripMenuItem.Image = (Image)resources.GetObject("plotToolStripMenuItem.Image");
            plotToolStripMenuItem.Name = "plotToolStripMenuItem";
            plotToolStripMenuItem.Size = new Size(144, 22);
            plotToolStripMenuItem.Text = "Plot";
            plotToolStripMenuItem.Click += btnPlot_Click;
            // 
            // plotAdvToolStripMenuItem
            // 
            plotAdvToolStripMenuItem.Image = (Image)resources.GetObject("plotAdvToolStripMenuItem.Image");
            plotAdvToolStripMenuItem.Name = "plotAdvToolStripMenuItem";
            plotAdvToolStripMenuItem.Size = new Size(144, 22);
            plotAdvToolStripMenuItem.Text = "Plot Options";
            plotAdvToolStripMenuItem.Click += btnPlotAdv_Click;
            // 
            // paramToolStripButton
            // 
            paramToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            paramToolStripButton.Image = (Image)resources.GetObject("paramToolStripButton.Image");
            paramToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            paramToolStripButton.ImageTransparentColor = Color.Magenta;
            paramToolStripButton.Name = "paramToolStripButton";
            paramToolStripButton.Size = new Size(23, 24);
            paramToolStripButton.Text = "Parameters";
            paramToolStripButton.ToolTipText = "Series parameters";
            paramToolStripButton.Visible = false;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 27);
            // 
            // btnImport
            // 
            btnImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnImport.Image = (Image)resources.GetObject("btnImport.Image");
            btnImport.ImageScaling = ToolStripItemImageScaling.None;
            btnImport.ImageTransparentColor = Color.Magenta;
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(23, 24);
            btnImport.Text = "Import";
            btnImport.Click += btnImport_Click;
            // 
            // btnDictionary
            // 
            btnDictionary.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnDictionary.Image = (Image)resources.GetObject("btnDictionary.Image");
            btnDictionary.ImageScaling = ToolStripItemImageScaling.None;
            btnDictionary.ImageTransparentColor = Color.Magenta;
            btnDictionary.Name = "btnDictionary";
            btnDictionary.Size = new Size(23, 24);
            btnDictionary.Text = "Save to File";
            btnDictionary.Click += btnDictionary_Click;
            // 
            // tabHeader
            // 
            tabHeader.Controls.Add(rtbHeader);
            tabHeader.Location = new Point(4, 22);
            tabHeader.Name = "tabHeader";
            tabHeader.Padding = new Padding(3);
            tabHeader.Size = new Size(533, 274);
            tabHeader.TabIndex = 2;
            tabHeader.Text = "Header";
            tabHeader.UseVisualStyleBackColor = true;
            // 
            // rtbHeader
            // 
            rtbHeader.Dock = DockStyle.Fill;
            rtbHeader.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtbHeader.Location = new Point(3, 3);
            rtbHeader.Multiline = true;
            rtbHeader.Name = "rtbHeader";
            rtbHeader.Size = new Size(527, 268);
            rtbHeader.TabIndex = 0;
            rtbHeader.WordWrap = false;
            // 
            // tabFormat
            // 
            tabFormat.Controls.Add(dgvFormat);
            tabFormat.Location = new Point(4, 22);
            tabFormat.Name = "tabFormat";
            tabFormat.Padding = new Padding(3);
            tabFormat.Size = new Size(533, 274);
            tabFormat.TabIndex = 3;
            tabFormat.Text = "Format";
            tabFormat.UseVisualStyleBackColor = true;
            // 
            // dgvFormat
            // 
            dgvFormat.AllowUserToAddRows = false;
            dgvFormat.AllowUserToDeleteRows = false;
            formatHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            formatHeaderStyle.BackColor = SystemColors.Control;
            formatHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            formatHeaderStyle.ForeColor = SystemColors.WindowText;
            formatHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            formatHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            formatHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvFormat.ColumnHeadersDefaultCellStyle = formatHeaderStyle;
            formatCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            formatCellStyle.BackColor = SystemColors.Window;
            formatCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            formatCellStyle.ForeColor = SystemColors.ControlText;
            formatCellStyle.SelectionBackColor = SystemColors.Highlight;
            formatCellStyle.SelectionForeColor = SystemColors.HighlightText;
            formatCellStyle.WrapMode = DataGridViewTriState.False;
            dgvFormat.DefaultCellStyle = formatCellStyle;
            dgvFormat.Dock = DockStyle.Fill;
            dgvFormat.Location = new Point(3, 3);
            dgvFormat.Name = "dgvFormat";
            formatRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            formatRowHeaderStyle.BackColor = SystemColors.Control;
            formatRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            formatRowHeaderStyle.ForeColor = SystemColors.WindowText;
            formatRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            formatRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            formatRowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvFormat.RowHeadersDefaultCellStyle = formatRowHeaderStyle;
            dgvFormat.RowHeadersWidth = 72;
            dgvFormat.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvFormat.Size = new Size(527, 268);
            dgvFormat.TabIndex = 1;
            dgvFormat.CellDoubleClick += dgvFormat_CellDoubleClick;
            dgvFormat.CellFormatting += dgvFormat_CellFormatting;
            dgvFormat.CellValueChanged += dgvFormat_CellValueChanged;
            dgvFormat.KeyDown += dgvFormat_KeyDown;
            // 
            // tabData
            // 
            tabData.Controls.Add(dgvData);
            tabData.Location = new Point(4, 22);
            tabData.Name = "tabData";
            tabData.Padding = new Padding(3);
            tabData.Size = new Size(533, 274);
            tabData.TabIndex = 0;
            tabData.Text = "Data";
            tabData.UseVisualStyleBackColor = true;
            // 
            // dgvData
            // 
            dataHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataHeaderStyle.BackColor = SystemColors.Control;
            dataHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataHeaderStyle.ForeColor = SystemColors.WindowText;
            dataHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            dataHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            dataHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvData.ColumnHeadersDefaultCellStyle = dataHeaderStyle;
            dgvData.ColumnHeadersHeight = 50;
            dgvData.Columns.AddRange(new DataGridViewColumn[] { dataColumn1, dataColumn2, dataColumn3, dataColumn4, SAV });
            dataCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataCellStyle.BackColor = SystemColors.Window;
            dataCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataCellStyle.ForeColor = SystemColors.ControlText;
            dataCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataCellStyle.WrapMode = DataGridViewTriState.False;
            dgvData.DefaultCellStyle = dataCellStyle;
            dgvData.Dock = DockStyle.Fill;
            dgvData.Location = new Point(3, 3);
            dgvData.Name = "dgvData";
            dgvData.RowHeadersWidth = 72;
            dgvData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvData.Size = new Size(527, 268);
            dgvData.TabIndex = 3;
            dgvData.CellEndEdit += dgvData_CellEndEdit;
            dgvData.DataError += dgvData_DataError;
            dgvData.EditingControlShowing += dgvData_EditingControlShowing;
            dgvData.RowPostPaint += dgvData_RowPostPaint;
            dgvData.KeyDown += dgvData_KeyDown;
            dgvData.KeyUp += dgvData_KeyUp;
            dgvData.MouseClick += dgvData_MouseDown;
            // 
            // dataColumn1
            // 
            dataColumn1.HeaderText = "Time";
            dataColumn1.MinimumWidth = 9;
            dataColumn1.Name = "dataColumn1";
            dataColumn1.Width = 108;
            // 
            // dataColumn2
            // 
            dataColumn2.HeaderText = "Column 2";
            dataColumn2.MinimumWidth = 9;
            dataColumn2.Name = "dataColumn2";
            dataColumn2.ToolTipText = "Column 2";
            dataColumn2.Width = 112;
            // 
            // dataColumn3
            // 
            dataColumn3.HeaderText = "Column 3";
            dataColumn3.MinimumWidth = 9;
            dataColumn3.Name = "dataColumn3";
            dataColumn3.ToolTipText = "Column 3";
            dataColumn3.Width = 106;
            // 
            // dataColumn4
            // 
            dataColumn4.HeaderText = "Column 4";
            dataColumn4.MinimumWidth = 9;
            dataColumn4.Name = "dataColumn4";
            dataColumn4.ToolTipText = "Column 4";
            dataColumn4.Width = 79;
            // 
            // SAV
            // 
            SAV.HeaderText = "From Structure No.";
            SAV.MinimumWidth = 9;
            SAV.Name = "SAV";
            SAV.SortMode = DataGridViewColumnSortMode.Automatic;
            SAV.ToolTipText = "From Structure No.";
            SAV.Visible = false;
            SAV.Width = 107;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabData);
            tabControl1.Controls.Add(tabFormat);
            tabControl1.Controls.Add(tabHeader);
            tabControl1.Controls.Add(tabParameters);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 27);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(541, 300);
            tabControl1.TabIndex = 2;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            // 
            // tabParameters
            // 
            tabParameters.Controls.Add(groupBox1);
            tabParameters.Location = new Point(4, 22);
            tabParameters.Name = "tabParameters";
            tabParameters.Padding = new Padding(3);
            tabParameters.Size = new Size(533, 274);
            tabParameters.TabIndex = 4;
            tabParameters.Text = "Parameters";
            tabParameters.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dgvParam);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(527, 268);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Series Parameters";
            // 
            // dgvParam
            // 
            dgvParam.AllowUserToAddRows = false;
            dgvParam.AllowUserToDeleteRows = false;
            paramHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            paramHeaderStyle.BackColor = SystemColors.Control;
            paramHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            paramHeaderStyle.ForeColor = SystemColors.WindowText;
            paramHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            paramHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            paramHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvParam.ColumnHeadersDefaultCellStyle = paramHeaderStyle;
            dgvParam.Columns.AddRange(new DataGridViewColumn[] { colParameter, colValue });
            dgvParam.Dock = DockStyle.Fill;
            dgvParam.Location = new Point(3, 16);
            dgvParam.Name = "dgvParam";
            dgvParam.RowHeadersWidth = 60;
            dgvParam.Size = new Size(521, 249);
            dgvParam.TabIndex = 0;
            dgvParam.RowPostPaint += dgvData_RowPostPaint;
            dgvParam.KeyDown += dgvParam_KeyDown;
            // 
            // colParameter
            // 
            colParameter.DataPropertyName = "Parameter";
            colParameter.HeaderText = "Parameter";
            colParameter.MinimumWidth = 9;
            colParameter.Name = "colParameter";
            colParameter.ReadOnly = true;
            colParameter.Width = 88;
            // 
            // colValue
            // 
            colValue.DataPropertyName = "Value";
            colValue.HeaderText = "Value";
            colValue.MinimumWidth = 9;
            colValue.Name = "colValue";
            colValue.Width = 60;
            // 
            // tsRows
            // 
            tsRows.Dock = DockStyle.Bottom;
            tsRows.ImageScalingSize = new Size(20, 20);
            tsRows.Items.AddRange(new ToolStripItem[] { tslRows, tbRow });
            tsRows.Location = new Point(0, 397);
            tsRows.Name = "tsRows";
            tsRows.Padding = new Padding(0, 0, 2, 0);
            tsRows.Size = new Size(541, 25);
            tsRows.TabIndex = 4;
            tsRows.Text = "tsRows";
            // 
            // tslRows
            // 
            tslRows.Name = "tslRows";
            tslRows.Size = new Size(67, 22);
            tslRows.Text = "Rows:";
            // 
            // tbRow
            // 
            tbRow.Name = "tbRow";
            tbRow.ReadOnly = true;
            tbRow.Size = new Size(100, 25);
            // 
            // panelMain
            // 
            panelMain.Controls.Add(tabControl1);
            panelMain.Controls.Add(tsData);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 70);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(541, 327);
            panelMain.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Time";
            dataGridViewTextBoxColumn1.MinimumWidth = 9;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Width = 108;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Column 2";
            dataGridViewTextBoxColumn2.MinimumWidth = 9;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.Width = 112;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Column 3";
            dataGridViewTextBoxColumn3.MinimumWidth = 9;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.Width = 106;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "Column 4";
            dataGridViewTextBoxColumn4.MinimumWidth = 9;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.Width = 79;
            // 
            // dataGridViewComboBoxColumn1
            // 
            dataGridViewComboBoxColumn1.HeaderText = "From Structure No.";
            dataGridViewComboBoxColumn1.MinimumWidth = 9;
            dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            dataGridViewComboBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewComboBoxColumn1.Visible = false;
            dataGridViewComboBoxColumn1.Width = 175;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "Parameter";
            dataGridViewTextBoxColumn5.HeaderText = "Parameter";
            dataGridViewTextBoxColumn5.MinimumWidth = 9;
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 148;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "Value";
            dataGridViewTextBoxColumn6.HeaderText = "Value";
            dataGridViewTextBoxColumn6.MinimumWidth = 9;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.Width = 102;
            // 
            // frmDataCTL
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(541, 422);
            Controls.Add(panelMain);
            Controls.Add(tsRows);
            Controls.Add(panelTop);
            HelpButton = true;
            MinimizeBox = false;
            Name = "frmDataCTL";
            StartPosition = FormStartPosition.CenterParent;
            Tag = "frmDataCTL";
            Text = "Hydraulic Control Series";
            HelpButtonClicked += frmDataCTL_HelpButtonClicked;
            HelpRequested += frmDataCTL_HelpRequested;
            KeyDown += frmDataCTL_KeyDown;
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ((ISupportInitialize)nudIndex).EndInit();
            tsData.ResumeLayout(false);
            tsData.PerformLayout();
            tabHeader.ResumeLayout(false);
            tabHeader.PerformLayout();
            tabFormat.ResumeLayout(false);
            ((ISupportInitialize)dgvFormat).EndInit();
            tabData.ResumeLayout(false);
            ((ISupportInitialize)dgvData).EndInit();
            tabControl1.ResumeLayout(false);
            tabParameters.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)dgvParam).EndInit();
            tsRows.ResumeLayout(false);
            tsRows.PerformLayout();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
