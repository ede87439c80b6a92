/*
 * Edits a list of boundary time series in a modal dialog. The series at m_index is m_active, and
 * its data is spread over four tabs: times and values, per-column names, units, formats and
 * weights, location and time parameters, and header text. BindData copies the caller's list into
 * m_data, and ShowData fills the grids from m_active; GetData parses the grids back into that same
 * object. Switching series through the combo box or spinner, adding or duplicating a series,
 * importing and plotting read the grids back first, so edits carry over. m_ready is lowered while
 * the code rebinds controls, so their change handlers do nothing during that time. Plots are drawn
 * from m_data into a frmPlotTS chart, and export writes the whole list to one file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;

using EVRALIX.EFDC;
using System.Linq;

namespace EVRALIX.EE
{
    /// <summary>
    /// Editor for boundary condition time series (flow, concentration and spatially varying series): edit, add, remove, import, export and plot.
    /// </summary>
    public class frmDataLayer : Form
    {
        /// <summary>
        /// The owning form. Child dialogs are centred on it, and when it is a frmMain the chart
        /// forms are hooked to its Julian date toggle and its watermark painter.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// Supplies the layer count Grid.KC for new series, the layer thicknesses Grid.DZC for
        /// depth averages, the simulation begin and end times, and the chart title.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Fixed at construction. It picks the formula of the computed value column, the subclass
        /// created for new series and whether the weights button is shown.
        /// </summary>
        protected DataSeriesType m_type;
        /// <summary>
        /// Holds the list passed to BindData, and is pointed at m_data when OK is pressed.
        /// </summary>
        protected object m_origin;

        /// <summary>
        /// The editor's own list, bound to cboSeries; m_index points into it, and export and the
        /// plot methods read from it.
        /// </summary>
        public List<EFDC_DataSeries> m_data;
        /// <summary>
        /// The series whose contents are in the grids. It is set to null when an empty list is
        /// bound.
        /// </summary>
        public EFDC_DataSeries m_active;
        /// <summary>
        /// Position of m_active in m_data. The spinner shows m_index + 1, and the combo box's
        /// SelectedIndex is kept equal to it.
        /// </summary>
        protected int m_index;
        /// <summary>
        /// Table behind the value grid: a double Time column, float columns V1..Vn and a computed
        /// column F. ShowValues replaces it, and GetValues, paste, insert and clear work on it.
        /// </summary>
        protected DataTable m_table;
        /// <summary>
        /// Table behind the parameters grid, rebuilt by ShowParameters with seven name and value
        /// rows.
        /// </summary>
        protected DataTable m_params;
        /// <summary>
        /// Raised once a binding is complete. While it is false, the combo box, spinner and
        /// value-cell handlers return at once, so rebinding a control does not read back or redraw
        /// a series.
        /// </summary>
        protected bool m_ready;
        /// <summary>
        /// Set to 1 after an import is accepted.
        /// </summary>
        protected int m_modified;

        /// <summary>
        /// Quantity title filled in by SeriesQuantity.
        /// </summary>
        protected string Title;
        /// <summary>
        /// Quantity for the series type, returned by SeriesQuantity. It may be null, and the plots
        /// then fall back to the title string. The plot methods overwrite it for each plotted
        /// series.
        /// </summary>
        protected EFDC.Parameter.Parameter m_par;
        /// <summary>
        /// Units for the value axis of plots, filled together with m_par.
        /// </summary>
        protected Units[] m_units;

        /// <summary>
        /// Tells the calling form that the number or the names of the series have changed.
        /// </summary>
        private bool bSeriesTotalOrNameChanged_ToReport;

        /// <summary>
        /// Designer container. It owns the tooltip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Label lblSeries;
        private Button btnOK;
        private Button btnCancel;
        private ToolStrip toolStripMain;
        private ToolStripButton tsCopy;
        private ToolStripButton tsPaste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsmAddGroup;
        private ToolStripButton tsSubtract;
        private ToolStripButton tsMultiply;
        private ToolStripButton tsDivide;
        /// <summary>
        /// Operand for the add, subtract, multiply, divide and replace buttons; it starts as "1".
        /// </summary>
        private ToolStripTextBox txtMultiple;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsExport;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsReplace;
        /// <summary>
        /// Drop-down list bound to m_data. Picking an entry saves the grids into the old series and
        /// shows the new one.
        /// </summary>
        private ComboBox cboSeries;
        private ToolStripButton tsSmooth;
        private ToolStripButton tsDeleteSeries;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// 1-based series spinner. Its Maximum follows m_data.Count, and 0 stands for an empty
        /// list.
        /// </summary>
        private NumericUpDown nSeer;
        private Label lblSeriesCount;
        /// <summary>
        /// Series count box. Typing a number and pressing Enter, or leaving the box, adds or
        /// removes series to reach that number.
        /// </summary>
        private TextBox txtSeries;
        private Label lblName;
        private Button btnDeleteSeries;
        private Button btnAddSeries;
        private TextBox txtSeriesName;
        private ToolStrip toolStripStatus;
        private ToolStripLabel lblRowCount;
        /// <summary>
        /// Read-only row count of the value grid.
        /// </summary>
        private ToolStripTextBox txtSumOfSeries;
        private TabControl tabData;
        private TabPage tabSeries;
        /// <summary>
        /// Value grid, bound to m_table: time in column 0, one column per layer, and the computed
        /// column last.
        /// </summary>
        private DataGridView dataGridViewSeries1;
        private TabPage tabFormats;
        /// <summary>
        /// Format grid: row 0 for time, then one row per value column, with name, units, format
        /// and, while weighting, the weight.
        /// </summary>
        private DataGridView dataGridViewSeries2;
        private TabPage tabHeader;
        private TextBox txtHeader;
        private TabPage tabParams;
        /// <summary>
        /// Parameters grid bound to m_params.
        /// </summary>
        private DataGridView dataGridViewParams;
        private DataGridViewTextBoxColumn colParamName;
        private DataGridViewTextBoxColumn colParamValue;
        private Panel panelData;
        private ToolStripDropDownButton tsPlot;
        private ToolStripMenuItem tsmPlotSeries;
        private ToolStripMenuItem tsmPlotOptions;
        /// <summary>
        /// Hidden, with AutoCheck off, so a click runs only the confirmation in chkWeighting_Click.
        /// </summary>
        private CheckBox chkWeighting;
        /// <summary>
        /// Starts checked; unchecking it hides the layer columns of the value grid.
        /// </summary>
        private CheckBox chkShowLayers;
        private ToolStripButton tsImport;
        private ToolStripDropDownButton tsDelete;
        private ToolStripMenuItem tsmDeleteRows;
        private ToolStripMenuItem tsmClearAll;
        private Button btnUpdateWeights;
        private Button btnDuplicateSeries;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn colParamName2;
        private DataGridViewTextBoxColumn colParamValue2;
        private ToolStripDropDownButton tsInsert;
        private ToolStripMenuItem tsmInsertBlankRows;
        private ToolStripMenuItem tsmInsertRows;
        private ToolStripMenuItem tsmInsertMultipleRows;

        /// <summary>
        /// True after a series is added, removed, duplicated or imported, after a count change, and
        /// after key presses in the name box.
        /// </summary>
        public bool SeriesTotalOrNameChanged => bSeriesTotalOrNameChanged_ToReport;

        /// <summary>
        /// Builds the controls and fixes the series type; nothing is shown until BindData is
        /// called.
        /// </summary>
        public frmDataLayer(Form parent, Model model, DataSeriesType type)
        {
            Title = "";
            InitializeComponent();
            // The window icon is taken from the running executable.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // Automatic sizing is off so that the fixed widths set in ShowValues are kept.
            foreach (DataGridViewColumn col in dataGridViewSeries1.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }

            m_parent = parent;
            m_model = model;
            m_type = type;
            // SeriesQuantity returns the quantity for this type and fills Title and m_units. The
            // plot axes use m_par and m_units.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_type, out Title, out m_units);
            // Layer weights apply only to flow series.
            this.btnUpdateWeights.Visible = type == DataSeriesType.Flow;
        }

        /// <summary>
        /// Makes the format and parameter grid columns size to their header text.
        /// </summary>
        private void SetColumnsAutoSizeMode()
        {
            this.dataGridViewSeries2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridViewParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        }

        /// <summary>
        /// The header text of the time series data. 
        /// </summary>
        public string Header
        {
            get { return txtHeader.Text; }
            set { txtHeader.Text = value; }
        }

        /// <summary>
        /// Binding data.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"> List of series </param>
        /// <param name="serId"> series index  </param>
        public void BindData<T>(List<T> data, int serId = 0) where T : EFDC_DataSeries
        {
            // A null list leaves the previous binding and m_ready as they were.
            if (data == null)
                return;

            Cursor.Current = Cursors.WaitCursor;

            m_origin = data;
            m_ready = false;

            // m_data becomes a new list that holds the same series objects. Adding or removing
            // series here leaves the caller's list alone, but edits to a series object are seen
            // through both lists.
            this.CopyData(data, m_data);

            // Binding the combo box selects an item and raises its SelectedIndexChanged; m_ready
            // is false, so the handler returns.
            cboSeries.DataSource = m_data;

            if (m_data.Count > 0)
            {
                tsImport.Enabled = true;
                tsExport.Enabled = true;

                // An out-of-range serId, including -1, falls back to the first series.
                m_index = serId < 0 || serId >= data.Count ? 0 : serId;
                // data and m_data hold the same objects at the same positions, so data[m_index] is
                // the entry that becomes m_active.
                ShowData(data[m_index]);
                cboSeries.SelectedItem = m_active;

                // Maximum is set before Value, since a NumericUpDown rejects a Value above its
                // Maximum. With 4 series and serId 2, Maximum is 4 and Value is 3.
                nSeer.Maximum = m_data.Count;

                // A serId of -1 means no particular series was asked for, so the spinner shows 1.
                if (serId != -1)
                    nSeer.Value = m_index + 1;
                else
                {
                    if (m_data.Count >= 1) { nSeer.Value = 1; }
                    else { nSeer.Value = 0; }
                }
            }
            else
            {
                tsImport.Enabled = false;
                tsExport.Enabled = false;

                // Value goes to 0 before Maximum is lowered to 0, so the spinner never holds a
                // value above its maximum.
                nSeer.Value = 0;
                nSeer.Maximum = 0;

                txtSeriesName.Text = string.Empty;

                // With no series the value grid is unbound; the format and parameter grids keep
                // what they last showed.
                dataGridViewSeries1.DataSource = null;
                dataGridViewSeries1.Refresh();

                m_active = null;
            }

            // The count box shows the new total, so UpdateSeriesCount sees no change when focus
            // next leaves it.
            txtSeries.Text = m_data.Count.ToString();

            // m_ready is raised only at the end. The combo and spinner handlers return while it is
            // false, so binding does not save or redraw a half-set series.
            m_ready = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills m_data with the elements of source. Each one is upcast, so a
        /// List&lt;FlowDataSeries&gt; becomes a List&lt;EFDC_DataSeries&gt; holding the same
        /// objects. The result is stored in m_data directly rather than through dest.
        /// </summary>
        public void CopyData<T>(List<T> source, List<EFDC_DataSeries> dest) where T : EFDC_DataSeries
        {
            m_data = new List<EFDC_DataSeries>();
            foreach (T s in source)
            {
                EFDC_DataSeries serie = s;
                m_data.Add(serie);
            }
        }

        /// <summary>
        /// Shows the dataseries data as tables
        /// </summary>
        /// <param name="series"></param>
        public void ShowData(EFDC_DataSeries series)
        {
            // A null series leaves all four tabs and m_active unchanged.
            if (series == null) return;

            m_active = series;

            // Order matters: UpdateFormats reads both the value grid columns built here and the
            // format rows built by ShowFormats, so it runs after both.
            ShowValues(series);

            ShowFormats(series);

            ShowParameters(series);

            // The header is rebuilt from the model and the series type in EEMS10 form on each
            // call, so text typed in the Header tab is replaced whenever another series is shown.
            txtHeader.Text = EFDC_Data.HeaderText(m_model, series.Type, Constants.InputFormat.EEMS10);
            UpdateFormats();

            txtSeriesName.Text = m_active.Name;
        }

        /// <summary>
        /// Reads the tabs back into series in this order: format check, values, formats, weighting,
        /// parameters. It returns false only when the format check fails. Callers that are about to
        /// rebind the grids call it first so edits are kept.
        /// </summary>
        public bool GetData(EFDC_DataSeries series)
        {
            // If the format check fails nothing is read back, and the caller gets false.
            if (!EE_BoundaryDataEdit.CheckFormats(dataGridViewSeries2)) return false;

            GetValues(series);

            GetFormats(series);

            if (series != null)
            {
                // Weighting is switched off for every type. Flow series then have their weighting
                // and formats rebuilt from the values just read.
                if (series != null) series.IsWeighting = false;
                // For flow, the weighting is rebuilt from the values just read and then
                // checkFormat runs on the series. Other types keep IsWeighting false.
                if (series.Type == DataSeriesType.Flow)
                {
                    series.UpdateFlowWeighting();
                    series.checkFormat();
                }
            }

            // Parameters are read after the values and formats.
            GetParameters(series);
            return true;
        }

        /// <summary>
        /// Rebuilds m_table from the series, binds the value grid to it, sets column widths and
        /// shows the row count.
        /// </summary>
        public void ShowValues(EFDC_DataSeries series)
        {
            if (series == null) return;

            txtSeriesName.Text = series.Name;

            // A new table is made each time, so paste, insert and GetValues work on the table from
            // the last ShowValues.
            m_table = new DataTable();
            // Time is stored as double, so GetValues can cast the cell straight back with
            // (double).
            m_table.Columns.Add("Time", typeof(double));

            string formats = string.Empty;

            for (int c = 1; c <= series.ColCnt; c++)
            {
                string column = string.Format("V{0}", c);
                m_table.Columns.Add(column, typeof(float));
                formats += (String.IsNullOrEmpty(formats) ? "" : "+") + column;
            }

            if (m_type != DataSeriesType.Flow)
            {
                formats = "(" + formats + ")/" + series.ColCnt.ToString();
            }

            // F is an expression column. DataTable recomputes it whenever a value changes, and
            // GetValues never reads it back. For flow with two columns holding 3 and 5, it shows
            // 8.
            m_table.Columns.Add("F", typeof(float), formats);

            for (int i = 0; i < series.RowCnt; i++)
            {
                DataRow row = m_table.NewRow();
                // Times and values are written as text in the series' own formats, and the typed
                // columns convert them back. The table therefore holds them rounded to that
                // format: 1.23456 with format "0.00" becomes 1.23.
                row[0] = series.Times[i].ToString(series.TimeFormat);
                for (int j = 0; j < series.ColCnt; j++)
                {
                    row[j + 1] = series.Values[i, j].ToString(series.Formats[j]);
                }
                m_table.Rows.Add(row);
            }

            // The grid must be in CellSelect while the source is bound and the columns are set to
            // NotSortable. ColumnHeaderSelect is rejected by DataGridView while any column is
            // still sortable, so it is only set afterwards.
            dataGridViewSeries1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridViewSeries1.DataSource = m_table;

            {
                int maxValueWidth = 100;
                for (int c = 0; c < dataGridViewSeries1.ColumnCount; c++)
                {
                    // The time column gets 100 pixels and the others 84 before the exponent
                    // widening below.
                    dataGridViewSeries1.Columns[c].Width = c == 0 ? 100 : 84;
                    if (c > 0 && c < dataGridViewSeries1.ColumnCount - 1)
                    {
                        // Columns whose format holds an exponent "E" get 20 extra pixels, so 84
                        // becomes 104. The loop skips the time column and the last computed
                        // column, so series.Formats[c - 1] lines up with value column c.
                        if (series.Formats[c - 1].ToUpper().ToUpper().IndexOf("E") > 0)
                        {
                            dataGridViewSeries1.Columns[c].Width += 20;
                        }
                        maxValueWidth = System.Math.Max(maxValueWidth, dataGridViewSeries1.Columns[c].Width);
                    }

                    dataGridViewSeries1.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Switched only after every column above was made NotSortable.
                dataGridViewSeries1.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            }

            // The count comes from m_table, so it does not include the grid's empty new row.
            txtSumOfSeries.Text = m_table.Rows.Count.ToString();
        }

        /// <summary>
        /// Copies times and values from m_table into the series arrays, and the name from the name
        /// box.
        /// </summary>
        public void GetValues(EFDC_DataSeries series)
        {
            if (series == null) return;

            int rowCnt = m_table.Rows.Count;
            // RowCnt is set before Times and Values are filled; the loop writes up to rowCnt - 1.
            series.RowCnt = rowCnt;

            // The name is stored trimmed, unlike a rename by Enter, which stores it as typed.
            series.Name = txtSeriesName.Text.Trim();

            // An exception anywhere in the copy ends it quietly; rows read before it keep their
            // new values.
            try
            {
                for (int i = 0; i < rowCnt; i++)
                {
                    // Skip if the Time stamp is invalid
                    if (m_table.Rows[i][0].ToString() != "")
                    {
                        // A skipped row still counts in RowCnt, and its slot in Times and Values
                        // keeps what it held before.
                        series.Times[i] = (double)m_table.Rows[i][0];
                        for (int j = 0; j < series.ColCnt; j++)
                        {
                            // On a failed parse TryParse writes 0 into the value.
                            float.TryParse(m_table.Rows[i][j + 1].ToString(), out series.Values[i, j]);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Redistributes the total flow of each row over the layers using the layer weights.
        /// </summary>
        private void DistributeFlowByWeights(EFDC_DataSeries a)
        {
            // Each row's total is redistributed by the layer weights. With values 3 and 5 (total
            // 8) and weights 0.25 and 0.75, the row becomes 2 and 6. The weights are applied as
            // they are, so the row total stays the same only when they add up to 1.
            if (a.Type != DataSeriesType.Flow) return; // Apply to flow BCs only

            for (int i = 0; i < a.RowCnt; i++)
            {
                float value = 0f;
                for (int j = 0; j < a.ColCnt; j++)
                {
                    value += a.Values[i, j];
                }

                for (int j = 0; j < a.ColCnt; j++)
                { a.Values[i, j] = (float)(value * a.Weights[j]); }
            }
        }

        /// <summary>
        /// DataSeries formats
        /// </summary>
        /// <param name="series"></param>
        public void ShowFormats(EFDC_DataSeries series)
        {
            if (series == null) return;

            // Same order as the value grid: CellSelect while the columns are set up,
            // ColumnHeaderSelect once all of them are NotSortable.
            dataGridViewSeries2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Row 0 describes the time column, and rows 1..ColCnt describe the value columns. This
            // is why UpdateFormats can map format row i to grid column i.
            dataGridViewSeries2.RowCount = series.ColCnt + 1; // Rows = Column Parameters + FieldTime Total
            // The weights column exists only while the series is weighting; GetFormats reads
            // column 3 only in that case.
            dataGridViewSeries2.ColumnCount = 3 + (series.IsWeighting ? 1 : 0);

            dataGridViewSeries2.Columns[0].HeaderText = Constants.HeaderColumnParameterName;
            dataGridViewSeries2.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewSeries2.Columns[0].Width = 81;
            dataGridViewSeries2.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            dataGridViewSeries2.Columns[1].HeaderText = Constants.HeaderColumnUnits;
            dataGridViewSeries2.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewSeries2.Columns[1].Width = 64;
            dataGridViewSeries2.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Units are read-only here; GetFormats does not read this column, so units always come
            // from the series.
            dataGridViewSeries2.Columns[1].ReadOnly = true;

            dataGridViewSeries2.Columns[2].HeaderText = Constants.HeaderColumnFormat;
            dataGridViewSeries2.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewSeries2.Columns[2].Width = 64;
            dataGridViewSeries2.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            if (series.IsWeighting)
            {
                dataGridViewSeries2.Columns[3].HeaderText = Constants.HeaderColunmWeights;
                dataGridViewSeries2.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewSeries2.Columns[3].Width = 80;
                dataGridViewSeries2.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                // In the time row the weights cell holds a heading text instead of a weight.
                dataGridViewSeries2.Rows[0].Cells[3].Value = Constants.DataWeightingColumnHeader;
            }

            dataGridViewSeries2.Rows[0].HeaderCell.Value = Constants.DataTimeSeriesHeaderColumnName;

            dataGridViewSeries2.Rows[0].Cells[0].Value = series.TimeTitle;
            // The time row shows Constants.ScaleUnit as its unit.
            dataGridViewSeries2.Rows[0].Cells[1].Value = Constants.ScaleUnit;
            dataGridViewSeries2.Rows[0].Cells[2].Value = series.TimeFormat;

            for (int i = 0; i < series.ColCnt; i++)
            {
                // Row headers start at 2 because the time column is column 1.
                dataGridViewSeries2.Rows[i + 1].HeaderCell.Value = string.Format(Constants.HeaderTextColumn, i + 2);

                dataGridViewSeries2.Rows[i + 1].Cells[0].Value = series.Columns[i];

                dataGridViewSeries2.Rows[i + 1].Cells[1].Value = series.Units[i];
                dataGridViewSeries2.Rows[i + 1].Cells[2].Value = series.Formats[i];
                if (series.IsWeighting && series.Weights != null)
                {
                    // Weights are shown with two decimals, and GetFormats parses the shown text
                    // back. A weight of 0.3333 therefore returns as 0.33 unless it is recomputed
                    // afterwards.
                    dataGridViewSeries2.Rows[i + 1].Cells[3].Value = string.Format("{0:f2}", series.Weights[i]);
                }
            }

            dataGridViewSeries2.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            // Column widths are fitted to the new content.
            DataGrid.AutoSize(dataGridViewSeries2);
        }

        /// <summary>
        /// Reads the time row and one row per value column back into the series; unit cells are not
        /// read.
        /// </summary>
        public void GetFormats(EFDC_DataSeries series)
        {
            if (series == null) return;

            // Cells are cast to string, so they must hold text or null.
            series.TimeTitle = (string)dataGridViewSeries2.Rows[0].Cells[0].Value;
            series.TimeFormat = (string)dataGridViewSeries2.Rows[0].Cells[2].Value;

            // A weighting series without a weights array gets a zeroed array of ColCnt entries
            // before the typed weights are parsed.
            if (series.IsWeighting && series.Weights == null)
            {
                series.Weights = new double[series.ColCnt];
            }

            for (int i = 0; i < series.ColCnt; i++)
            {
                series.Columns[i] = (string)dataGridViewSeries2.Rows[i + 1].Cells[0].Value;

                series.Formats[i] = (string)dataGridViewSeries2.Rows[i + 1].Cells[2].Value;

                if (series.IsWeighting && dataGridViewSeries2.Rows[i + 1].Cells[3].Value != null)
                {
                    // A weight that cannot be parsed keeps its previous value.
                    series.Weights[i] = Utilities.ParseDbl(dataGridViewSeries2.Rows[i + 1].Cells[3].Value.ToString(), series.Weights[i]);
                }
            }
        }

        /// <summary>
        /// Applies the names, units and formats of the format table to the value table columns.
        /// </summary>
        public void UpdateFormats()
        {
            // Declared outside the loop so that the last format row's units and format are still
            // held for the computed column below.
            string format = "";
            string units = "";

            // Column i of the value grid takes its name, units and format from row i of the format
            // grid. This assumes one format row for the time column and one for each value column.
            for (int i = 0; i < dataGridViewSeries2.RowCount; i++)
            {
                units = (string)dataGridViewSeries2.Rows[i].Cells[1].Value;
                // The header joins name and units, so name "Layer 1" with units "m" gives "Layer 1
                // (m)". A null name gives an empty name part.
                dataGridViewSeries1.Columns[i].HeaderCell.Value = dataGridViewSeries2.Rows[i].Cells[0].Value?.ToString() + " (" + units + ")";
                format = (string)dataGridViewSeries2.Rows[i].Cells[2].Value;
                // The format changes only how cells are displayed; the stored values are not
                // changed.
                dataGridViewSeries1.Columns[i].DefaultCellStyle.Format = format;
            }

            int last = dataGridViewSeries1.ColumnCount - 1;
            // The computed last column reuses the units and format of the last layer row.
            dataGridViewSeries1.Columns[last].HeaderCell.Value = m_type == DataSeriesType.Flow ? "Total" : "Average (" + units + ")";
            dataGridViewSeries1.Columns[last].DefaultCellStyle.Format = format;
        }

        /// <summary>
        /// Builds the parameters table of seven rows: longitude, latitude, X, Y, time scale, time
        /// offset and the invalid value flag.
        /// </summary>
        public void ShowParameters(EFDC_DataSeries series)
        {
            if (series == null) return;

            m_params = new DataTable();
            m_params.Columns.Add(new DataColumn(Constants.HeaderColumnParameterName, typeof(string)));
            m_params.Columns.Add(new DataColumn(Constants.HeaderColumnValues, typeof(string)));

            // The order of these rows is fixed; GetParameters reads them back by position 0 to 6.
            m_params.Rows.Add(Constants.Longitude, series.Longitude.ToString(Settings.LengthFormat));
            m_params.Rows.Add(Constants.Latitude, series.Latitude.ToString(Settings.LengthFormat));
            m_params.Rows.Add(Constants.X, series.X.ToString(Settings.LengthFormat));
            m_params.Rows.Add(Constants.Y, series.Y.ToString(Settings.LengthFormat));

            // Time values use Settings.TimeFormat and lengths use Settings.LengthFormat. The grid
            // shows them rounded to those formats, and GetParameters parses the rounded text.
            m_params.Rows.Add(Constants.CfgTimeScale, series.TimeScale.ToString(Settings.TimeFormat));
            m_params.Rows.Add(Constants.CfgTimeOffset, series.TimeOffset.ToString(Settings.TimeFormat));
            m_params.Rows.Add(Constants.InvalidValueFlag, series.InvalidFlag.ToString());

            dataGridViewParams.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // The designer columns have DataPropertyName equal to these table column names, so the
            // grid binds to them instead of adding new columns.
            dataGridViewParams.DataSource = m_params;

            for (int i = 0; i < dataGridViewParams.ColumnCount; i++)
            {
                dataGridViewParams.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridViewParams.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            DataGrid.AutoSize(dataGridViewParams);
        }

        public void GetParameters(EFDC_DataSeries series)
        {
            try
            {
                // Row indexes must match the order written in ShowParameters. If any cell is empty
                // the catch leaves the rest of the fields unchanged, and fields already parsed
                // keep their new values.
                series.Longitude = Utilities.ParseDbl(dataGridViewParams.Rows[0].Cells[1].Value.ToString(), series.Longitude);
                series.Latitude = Utilities.ParseDbl(dataGridViewParams.Rows[1].Cells[1].Value.ToString(), series.Latitude);
                series.X = Utilities.ParseDbl(dataGridViewParams.Rows[2].Cells[1].Value.ToString(), series.X);
                series.Y = Utilities.ParseDbl(dataGridViewParams.Rows[3].Cells[1].Value.ToString(), series.Y);
                series.TimeScale = Utilities.ParseDbl(dataGridViewParams.Rows[4].Cells[1].Value.ToString(), series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(dataGridViewParams.Rows[5].Cells[1].Value.ToString(), series.TimeOffset);
                // InvalidFlag is parsed as float to match the float values it is compared with in
                // the sum and average plots.
                series.InvalidFlag = Utilities.ParseFlt(dataGridViewParams.Rows[6].Cells[1].Value.ToString(), series.InvalidFlag);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Row headers are painted by CustomDraw.DataGridViewRowID.
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        /// <summary>
        /// When layers are shown, estimates layer weights from the value grid as the average share
        /// of each layer in its row. When they are hidden, spreads the first layer's values by the
        /// weights in the format grid.
        /// </summary>
        private void chkWeighting_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (chkShowLayers.Checked)
            {
                // The last grid column is the computed one, so the layer count is ColumnCount - 1.
                int layerCount = dataGridViewSeries1.ColumnCount - 1;
                if (layerCount < 1) return;

                // The format grid is resized to one row per layer.
                dataGridViewSeries2.RowCount = layerCount;
                double[] rowTotals = new double[dataGridViewSeries1.RowCount];
                double[] weights = new double[layerCount];
                double[] values = new double[layerCount];

                for (int k = 0; k < layerCount; k++)
                {
                    weights[k] = 0.0;
                }

                for (int r = 0; r < dataGridViewSeries1.RowCount; r++)
                {
                    rowTotals[r] = 0.0;
                    for (int k = 1; k <= layerCount; k++)
                    {
                        try
                        {
                            // values is reused across rows, so a cell that fails to parse keeps
                            // the same layer's value from the previous row. A null cell gives 0.
                            values[k - 1] = Utilities.ParseDbl(dataGridViewSeries1.Rows[r].Cells[k].Value.ToString(), values[k - 1]);
                        }
                        catch
                        {
                            values[k - 1] = 0.0;
                        }
                        rowTotals[r] += values[k - 1];
                    }

                    for (int k = 0; k < layerCount; k++)
                    {
                        // Each layer's share of the row total is summed. A row with a zero total
                        // makes this divide by zero.
                        weights[k] += values[k] / rowTotals[r];
                    }
                }

                for (int k = 0; k < layerCount; k++)
                {
                    // The summed shares are averaged over all grid rows. For two rows with shares
                    // 0.4 and 0.6, the layer weight is 0.5.
                    weights[k] /= dataGridViewSeries1.RowCount;
                }
            }
            else
            {
                // Indexed by value-grid row and format-grid row.
                double[,] layerValues = new double[dataGridViewSeries1.RowCount, dataGridViewSeries2.RowCount];
                double[] weights = new double[dataGridViewSeries2.RowCount];

                if (dataGridViewSeries2.RowCount > 0 && dataGridViewSeries2.ColumnCount > 0)
                {
                    for (int k = 0; k < dataGridViewSeries2.RowCount; k++)
                    {
                        try
                        {
                            // Weights are read from the fourth format column; a missing cell or
                            // column gives 0.
                            weights[k] = Utilities.ParseDbl(dataGridViewSeries2.Rows[k].Cells[3].Value.ToString(), weights[k]);
                        }
                        catch
                        {
                            weights[k] = 0.0;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < dataGridViewSeries2.RowCount; k++)
                    {
                        // Equal weights are used when the format grid is empty. For 4 layers each
                        // weight is 0.25.
                        weights[k] = 1.0 / dataGridViewSeries2.RowCount;
                    }
                }

                for (int r = 0; r < dataGridViewSeries1.RowCount; r++)
                {
                    try
                    {
                        // The first layer column is the source from which every layer's share is
                        // taken.
                        layerValues[r, 0] = Utilities.ParseDbl(dataGridViewSeries1.Rows[r].Cells[1].Value.ToString(), layerValues[r, 0]);
                    }
                    catch
                    {
                        layerValues[r, 0] = 0.0;
                    }

                    // The loop runs downward so that layerValues[r, 0], the source for every
                    // layer, is overwritten last.
                    for (int k = dataGridViewSeries2.RowCount - 1; k >= 0; k--)
                    {
                        layerValues[r, k] = weights[k] * layerValues[r, 0];
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads the grids into m_active, stores it back into m_data and closes with OK, after
        /// which the caller reads the results.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no active series there is nothing to read back, so OK closes at once.
            if (m_active == null)
            {
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // A failed format check keeps the dialog open so the formats can be corrected.
            if (!GetData(m_active)) { return; }

            // The edited series is stored back only when m_index is a valid position.
            if (m_data.Count > 0 && m_index < m_data.Count)
            {
                m_data[m_index] = m_active;
            }

            // m_origin is pointed at the editor's list, which the caller reads after OK.
            m_origin = m_data;
            Cursor.Current = Cursors.Default;
            DialogResult = DialogResult.OK;
        }

        private void chkWeighting_Click(object sender, EventArgs e)
        {
            // chkWeighting does not check itself (AutoCheck is off). The confirmation here toggles
            // chkShowLayers, not chkWeighting.
            if (MessageBox.Show(Constants.GroupAverageWarningText, EE_Config.ApplicationName(),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                chkShowLayers.Checked = !chkShowLayers.Checked;
            }
        }

        private void tabData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copy, paste, insert and arithmetic act only on the value and format grids (tabs 0
            // and 1).
            toolStripMain.Enabled = tabData.SelectedIndex < 2;
        }

        /// <summary>
        /// Opens frmDataParam on the active series as a modal dialog, then reselects that series in
        /// the combo box.
        /// </summary>
        private void tsParams_Click(object sender, EventArgs e)
        {
            if (m_active == null) return;

            frmDataParam frm = new frmDataParam();
            frm.ShowValues(m_active);
            Utilities.SetControlCenter(m_parent, frm);
            frm.ShowDialog(m_parent);
            cboSeries.SelectedItem = m_active;
        }

        /// <summary>
        /// Copies the selection of the grid on the current tab; the Header and Parameters tabs do
        /// nothing.
        /// </summary>
        private void tsCopy_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                DataGrid.CopyToClipboard(dataGridViewSeries1);
            }
            else if (tabData.SelectedIndex == 1)
            {
                DataGrid.CopyToClipboard(dataGridViewSeries2);
            }
        }

        /// <summary>
        /// Adds the tab separated rows of the clipboard to the grid.
        /// </summary>
        private void PasteRowsFromClipboard(DataGridView dgView)
        {
            // Text is split on CRLF, so lines ending in a bare LF stay joined in one row.
            DataObject valuesFromClipboard = (DataObject)Clipboard.GetDataObject();

            if (valuesFromClipboard.GetDataPresent(DataFormats.Text))
            {
                // Trailing line breaks are trimmed first so that no empty row is added at the end.
                string[] pastedRows = Regex.Split(valuesFromClipboard.GetData(DataFormats.Text).ToString().TrimEnd("\r\n".ToCharArray()), "\r\n");

                foreach (string pastedRow in pastedRows)
                {
                    string[] pastedRowCells = pastedRow.Split(new char[] { '\t' });

                    DataGridViewRow dgViewRow = new DataGridViewRow();
                    dgViewRow = (DataGridViewRow)dgView.RowTemplate.Clone();

                    for (int i = 0; i < pastedRowCells.Length; i++)
                    {
                        // Cells beyond the template row's count are not guarded against.
                        dgViewRow.Cells[i].Value = pastedRowCells[i];
                    }

                    dgView.Rows.Add(dgViewRow);
                }
            }
        }

        /// <summary>
        /// The value grid pastes into m_table; the format grid pastes through a table built from
        /// its current cells.
        /// </summary>
        private void tsPaste_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                DataGrid.PasteFromClipboard(dataGridViewSeries1, m_table);
            }
            else if (tabData.SelectedIndex == 1)
            {
                DataGrid.PasteFromClipboard(dataGridViewSeries2, DataGrid.GetDataTableFromDGV(dataGridViewSeries2));
            }
        }

        /// <summary>
        /// Inserts rows in the grid of the current tab and refreshes the row count.
        /// </summary>
        private void umInsertRows_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                DataGrid.InsertEntireRowsUsingDataTable(dataGridViewSeries1, m_table);
                // The source is rebound so that the grid shows the rows inserted into m_table.
                dataGridViewSeries1.DataSource = m_table;
            }
            else if (tabData.SelectedIndex == 1)
            {
                DataGrid.InsertEntireRows(dataGridViewSeries2);
            }

            // Counts the grid's rows, which include the empty new row while row adding is on.
            txtSumOfSeries.Text = dataGridViewSeries1.Rows.Count.ToString();
        }

        /// <summary>
        /// On the format tab this inserts whole rows, the same as Insert Rows.
        /// </summary>
        private void umInsertBlankRows_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                DataGrid.InsertBlankRowsUsingDataTable(dataGridViewSeries1, m_table);
                dataGridViewSeries1.DataSource = m_table;
            }
            else if (tabData.SelectedIndex == 1)
            {
                DataGrid.InsertEntireRows(dataGridViewSeries2);
            }

            txtSumOfSeries.Text = dataGridViewSeries1.Rows.Count.ToString();
        }

        /// <summary>
        /// Applies the arithmetic operation of the clicked button to the selected cells.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmAddGroup_Click(object sender, EventArgs e)
        {
            // The button Tag holds the operator number: 0 add, 1 subtract, 2 multiply, 3 divide, 4
            // replace.
            DataGrid.MathOperator op = (DataGrid.MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
            try
            {
                // An operand that cannot be parsed becomes 0.
                double value = Utilities.ParseDbl(txtMultiple.Text, 0);
                if (tabData.SelectedIndex == 0)
                {
                    // The Add button's handler is detached while the grid is changed and attached
                    // again afterwards. The catch below swallows any failure.
                    tsmAddGroup.Click -= new EventHandler(tsmAddGroup_Click);
                    // Value cells are rounded to each column's format; the format grid passes no
                    // formats.
                    try { DataGrid.MathManipulation(dataGridViewSeries1, op, value, m_active.Formats); }
                    finally { tsmAddGroup.Click += new EventHandler(tsmAddGroup_Click); }
                }
                else if (tabData.SelectedIndex == 1)
                {
                    tsmAddGroup.Click -= new EventHandler(tsmAddGroup_Click);
                    try { DataGrid.MathManipulation(dataGridViewSeries2, op, value, null); }
                    finally { tsmAddGroup.Click += new EventHandler(tsmAddGroup_Click); }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works out a time window for one chart series. When the series spans much more than the
        /// simulation, it asks for a window through frmOptionView.
        /// </summary>
        private void PlotTS(EFDCSeries a)
        {
            // Find min and maximum time for series to be plotted
            double minTime = double.MaxValue, maxTime = double.MinValue;
            EFDCSeries ds = a;
            minTime = double.MaxValue;
            maxTime = double.MinValue;

            // The window starts from the series' own X extent.
            minTime = a.Xmin;
            maxTime = a.Xmax;

            // Simulation begin and end come from the model's timing settings.
            double simulationStartingDate = m_model.Timing.TBEGIN;
            double simulationEndingDate = m_model.Timing.TEND;

            double simulationTime = simulationEndingDate - simulationStartingDate;
            // A zero or near-zero simulation length is replaced by 1, so the ratio below is never
            // divided by zero.
            if (simulationTime <= 1E-4)
            {
                simulationTime = 1;
            }

            // The range prompt appears only when the series spans more than 1.1 times the
            // simulation length. For example, 120 days of data against a 100-day run gives 1.2.
            if ((maxTime - minTime) / simulationTime > 1.1)
            {
                EE_General.GenOpts.Caption = Constants.GetTimeSeriesRange;
                // Three prompts: start, end, and whether to use the whole simulation period.
                EE_General.GenOpts.nOpts = 3;
                EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Prompt[0] = Constants.MinimumDateText;
                EE_General.GenOpts.Prompt[1] = Constants.MaximumDateText;
                EE_General.GenOpts.Prompt[2] = Constants.UseFullSimulationPeriodText;
                EE_General.GenOpts.Def[0] = string.Format(Constants.UserDefinedTimeStartFormat, minTime);
                EE_General.GenOpts.Def[1] = string.Format(Constants.UserDefinedTimeEndFormat, maxTime);
                EE_General.GenOpts.Def[2] = Constants.FalseValueAsString;

                // The dialog edits the shared EE_General.GenOpts, and the answers are read from
                // GenOpts.Def once it closes.
                frmOptionView x = new frmOptionView(EE_General.GenOpts, (Form)null);
                Utilities.SetControlCenter(m_parent, x);
                x.ShowDialog(m_parent);
                if (x.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // The third option, when true, replaces the typed dates with the simulation start
                // and end.
                if (Utilities.ParseBool(EE_General.GenOpts.Def[2], false))
                {
                    minTime = simulationStartingDate;
                    maxTime = simulationEndingDate;
                }
                else
                {
                    minTime = Utilities.ParseDbl(EE_General.GenOpts.Def[0], minTime);
                    maxTime = Utilities.ParseDbl(EE_General.GenOpts.Def[1], maxTime);
                }

                // An empty or reversed window stops here with a message.
                if (minTime >= maxTime)
                {
                    MessageBox.Show(Constants.InvalidOptionTime);
                    return;
                }

                a.Points.Clear();
                for (int i = 0; i < ds.Points.Count; i++)
                {
                    // The bounds are compared as float, so times are matched at single precision.
                    if (ds.Points[i].X >= (float)minTime && ds.Points[i].X <= (float)maxTime)
                    {
                        a.Add(ds.Points[i].X, (double)ds.Points[i].Y);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the grids and plots every layer of the series chosen in the spinner.
        /// </summary>
        private void tsPlot_Click(object sender, EventArgs e)
        {
            // A usage code is logged for flow, cohesive and non-cohesive series; other types log
            // nothing.
            switch (m_type)
            {
                case DataSeriesType.Flow:
                    TrackLogs.InsertCode(102002);
                    break;
                case DataSeriesType.Cohesive:
                    TrackLogs.InsertCode(109002);
                    break;
                case DataSeriesType.NonCohesive:
                    TrackLogs.InsertCode(110002);
                    break;
            }

            // The grid edits are saved first so that the plot shows what is on screen.
            GetData(m_active);
            if (m_active == null) return;

            // Only the series chosen in the spinner is plotted, with every layer of the active
            // series switched on.
            bool[] Series = new bool[m_data.Count];
            bool[] layers = new bool[m_active.ColCnt];
            // This replaces the array made just above with one that is all true.
            layers = Enumerable.Repeat<bool>(true, m_active.ColCnt).ToArray();
            // The spinner is 1-based, so value 1 flags index 0.
            Series[(int)nSeer.Value - 1] = true;
            // this is passed as parent, so the chart opens as a modal dialog of the editor.
            this.PlotTS(this, Series, layers);
        }

        /// <summary>
        /// Plots one chart line per ticked layer of each ticked series, over the time span of the
        /// active series.
        /// </summary>
        public void PlotTS(Form parent, bool[] Series, bool[] layers)
        {
            frmPlotTS chartform = new EVRALIX.frmPlotTS(parent, m_model);
            // The Julian date toggle and the watermark are hooked only when the owner is a
            // frmMain.
            if (m_parent is frmMain)
            {
                chartform.OnToggleJulianDates += new EventHandler((m_parent as frmMain).OnToggleJulianDates);
            }

            EFDCChart ch = chartform.EFDC_Chart;

            if (m_parent is frmMain)
            {
                ch.PrePaint += new EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);
            }
            ch.BottomAxis.Title.Text = Constants.TimeScaleTitle;

            string AxisQuantity = "";
            // The window comes from the active series, so it needs at least one row.
            if (m_active.RowCnt < 1)
            {
                MessageBox.Show(Constants.NoValidObservationsToPlotWarningText);
                return;
            }
            // The first and last used rows of the active series set the plot window.
            double TSTime = m_active.Times[0];
            double endTime = m_active.Times[m_active.RowCnt - 1];

            // CheckTimeModel may change both times and sets AxisQuantity.
            EE_General.CheckTimeModel(m_model, ref TSTime, ref endTime, out AxisQuantity);

            // CheckTimeModel may return NaN times; nothing is plotted then.
            if (double.IsNaN(TSTime) || double.IsNaN(endTime)) return;

            // A non-empty AxisQuantity from CheckTimeModel stops the plot with a warning.
            if (AxisQuantity != "")
            {
                MessageBox.Show(Constants.NoValidObservationsToPlotWarningText);
                return;
            }

            string Title = "";
            bool isValid = false;

            Title = m_active.Name;

            // The bottom axis is replaced by one in day units.
            ch.BottomAxis = new ChartAxis(ch, DockStyle.Bottom, true, Constants.DateTimeText, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

            // The axis title is the quantity name when there is one, otherwise the title from
            // SeriesQuantity.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out Title, out m_units);
            Title = m_par == null ? Title : m_par.Name;
            ch.LeftAxis = new ChartAxis(ch, DockStyle.Left, true, Title, m_units);
            ch.LeftAxisQuantity = m_par;

            // Series holds one flag per entry of m_data and layers one flag per column. A ticked
            // series is read up to its own ColCnt.
            for (int i = 0; i < m_data.Count; i++)
            {
                if (Series[i])
                {
                    for (int k = 0; k < m_data[i].ColCnt; k++)
                    {
                        if (layers[k])
                        {
                            isValid = true;
                            EFDCSeries dseries = new EFDCSeries();
                            dseries.XAxis = new ChartAxis(ch, DockStyle.Bottom, true, Constants.DateTimeText, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

                            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_data[i].Type, out Title, out m_units);
                            Title = m_par == null ? Title : m_par.Name;

                            dseries.Title = Title + Constants.PlotSeriesTitle + m_data[i].Name + Constants.PlotLayerTitle + m_data[i].Columns[k];
                            dseries.YAxis = new ChartAxis(ch, DockStyle.Left, true, Title, m_units);
                            dseries.YQuantity = m_par;

                            // An empty series stops the whole plot, not just that layer.
                            if (m_data[i].RowCnt < 1)
                            {
                                MessageBox.Show(Constants.NoValidObservationsToPlotWarningText);
                                return;
                            }

                            for (int j = 0; j < m_data[i].RowCnt; j++)
                            {
                                // TimeValidInRange decides which rows go into the line; the
                                // clamping below then moves those outside the window to its edge.
                                if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, TSTime, endTime))
                                {
                                    // As in the summed plot, out-of-window times are moved to the
                                    // window edge.
                                    if (m_data[i].Times[j] < TSTime)
                                    {
                                        dseries.Add(TSTime, m_data[i].Values[j, k]);
                                    }
                                    else if (m_data[i].Times[j] > endTime)
                                    {
                                        dseries.Add(endTime, m_data[i].Values[j, k]);
                                    }
                                    else
                                    {
                                        dseries.Add(m_data[i].Times[j], m_data[i].Values[j, k]);
                                    }
                                }
                            }

                            // A layer with no points in range is left off the chart.
                            if (dseries.Points.Count > 0)
                            {
                                ch.Add(dseries);

                                string ftitle = Title + Constants.PlotFileTitle + m_data[i].Name + Constants.PlotSegTilte + m_data[i].Columns[k];
                                // FileName is overwritten for each added line, so the last one
                                // names the chart file. For i = 1 the series number in the name is
                                // 2.
                                ch.FileName = string.Format(Constants.PlotFileNameFormat, ftitle, i + 1, m_data[i].Name);
                                // Series and layer names go into the file name, so characters that
                                // are not allowed in file names are stripped.
                                foreach (char rc in Path.GetInvalidFileNameChars())
                                {
                                    ch.FileName = ch.FileName.Replace(rc.ToString(), "");
                                }
                            }
                        }
                    }
                }
            }

            // isValid is set as soon as any layer is ticked; the second test catches the case
            // where every line came out empty.
            if (!isValid || ch.Series.Count < 1)
            {
                MessageBox.Show(Constants.NoValidObservationsToPlotWarningText);
                return;
            }

            chartform.EFDC_Chart.MainTitle.Text = m_model.Title;
            chartform.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
            chartform.EFDC_Chart.Name = Constants.TimeSeries + Title;

            chartform.clsOpt = -1;  // TS Extractor
            foreach (EFDCSeries item in ch.Series)
            {
                item.isBcTSData = true;
            }
            chartform.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
            chartform.TimeStart = TSTime;
            chartform.TimeEnd = endTime;
            // These choices are stored on the chart form, and LoadTS reads them back from there.
            chartform.idxBC = m_index;
            chartform.isSeries = Series;
            chartform.isLayer = layers;
            chartform.isAVG = false;
            chartform.isSUM = false;
            chartform.bcSeriesGrpType = m_type;

            chartform.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
            chartform.UpdateAxis(true, false);

            // This repositions the editor itself relative to parent, not the chart form.
            Utilities.SetControlCenter(parent, this);

            // Opened from this editor the chart is modal; from any other parent it is modeless.
            if (parent is frmDataLayer)
            {
                chartform.ShowDialog(parent);
            }
            else
            {
                chartform.Show();
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Parses the value grid into the active series, puts it back in m_data and writes the
        /// whole list to the chosen file in EEMS10 form. Errors are shown in a message box.
        /// </summary>
        private void tsExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = FolderSettings.GetWorkingFolder();
                // Types without a case here, such as Temp, keep the dialog's default title and
                // filter.
                switch (m_active.Type)
                {
                    case DataSeriesType.Flow:
                        sfd.Title = "Export Flow Series";
                        sfd.Filter = "Flow Series Files (*.inp)|*.inp|All Files (*.*)|*.*";
                        break;
                    case DataSeriesType.Cohesive:
                        sfd.Title = "Export Cohesive Sediment Series";
                        sfd.Filter = "Cohesive Series Files (*.inp)|*.inp|All Files (*.*)|*.*";
                        break;
                    case DataSeriesType.NonCohesive:
                        sfd.Title = "Export Non-Cohesive Sediment Series";
                        sfd.Filter = "Non-Cohesive Series Files (*.inp)|*.inp|All Files (*.*)|*.*";
                        break;
                    case DataSeriesType.Salinity:
                        sfd.Title = "Export Mud Series";
                        sfd.Filter = "Mud Series Files (*.inp)|*.inp|All Files (*.*)|*.*";
                        break;
                }

                if (sfd.ShowDialog(this) == DialogResult.OK && sfd.FileName != "")
                {
                    IODiagnostic diagnostic = new IODiagnostic();

                    // Grid text is parsed back into the active series before writing. A cell that
                    // cannot be parsed keeps the series' previous value.
                    m_active.RowCnt = dataGridViewSeries1.NewRowIndex >= 0 ? dataGridViewSeries1.NewRowIndex : dataGridViewSeries1.Rows.Count;
                    for (int i = 0; i < m_active.RowCnt; i++)
                    {
                        // A null cell throws here; the catch shows the message and no file is
                        // written.
                        m_active.Times[i] = Utilities.ParseDbl(dataGridViewSeries1.Rows[i].Cells[0].Value.ToString(), m_active.Times[i]);
                        for (int j = 0; j < m_active.ColCnt; j++)
                        {
                            m_active.Values[i, j] = Utilities.ParseFlt(dataGridViewSeries1.Rows[i].Cells[j + 1].Value.ToString(), m_active.Values[i, j]);
                        }
                    }

                    FileInfo file = new FileInfo(sfd.FileName);
                    switch (m_active.Type)
                    {
                        case DataSeriesType.Flow:
                            // The whole group is written, not just the active series, so the
                            // edited series is stored in the list first.
                            m_data[m_index] = (FlowDataSeries)m_active;
                            List<FlowDataSeries> flowSeries = new List<FlowDataSeries>();
                            foreach (EFDC_DataSeries series in m_data)
                            {
                                // A list element that is not a FlowDataSeries throws, which also
                                // ends in the message box.
                                flowSeries.Add((FlowDataSeries)series);
                            }
                            FlowData.WriteToFile(m_model, flowSeries, file.FullName, diagnostic, Constants.InputFormat.EEMS10);
                            break;
                        case DataSeriesType.Cohesive:
                        case DataSeriesType.NonCohesive:
                        case DataSeriesType.Salinity:
                            m_data[m_index] = (TransportDataSeries)m_active;
                            List<TransportDataSeries> transportSeries = new List<TransportDataSeries>();
                            foreach (EFDC_DataSeries series in m_data)
                            {
                                transportSeries.Add((TransportDataSeries)series);
                            }
                            TransportData.WriteToFile(m_model, transportSeries, m_active.Type, file.FullName, diagnostic, Constants.InputFormat.EEMS10);
                            break;
                    }

                    // The chosen folder becomes the working folder for later dialogs.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sfd.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Regenerate the view frame.
        /// </summary>
        private void frmDataLayer_Resize(object sender, EventArgs e)
        {
            if (dataGridViewSeries1.DataSource != null)
            {
                dataGridViewSeries1.Refresh();
            }
        }

        private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting DataSource and SelectedItem during binding fires this event; the guard keeps
            // those calls from reading back stale grids.
            if (!m_ready)
            {
                return;
            }

            // The grids still hold the previously active series. It must be read back before
            // ShowData overwrites the grids, or its edits are lost.
            GetData(m_active);
            ShowData((EFDC_DataSeries)cboSeries.SelectedItem);
            m_index = cboSeries.SelectedIndex;

            // A selection cleared to -1 is treated as the first series.
            if (m_index < 0)
                m_index = 0;

            // The spinner is moved only when the new position is within its maximum.
            if (m_index + 1 <= nSeer.Maximum)
                nSeer.Value = m_index + 1;

            txtSeriesName.Text = m_active.Name;
        }

        /// <summary>
        /// Re-applies the column headers and display formats after a cell edit, once binding has
        /// finished.
        /// </summary>
        private void dataGridViewSeries1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_ready) return;
            UpdateFormats();
        }

        private void dataGridViewSeries1_CellClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer also sets DialogResult.Cancel on this button, so the form closes with
        /// Cancel either way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void tsDeleteSeries_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Constants.SeriesDeleteConfirmation,
                EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                // First verify that a bc series is selected
                m_index = cboSeries.SelectedIndex;
                if (m_index >= 0 && m_index < m_data.Count) // Validate against number of existing series.
                {
                    // m_ready is cleared and the combo unbound before RemoveAt. Otherwise the
                    // combo would raise selection events against a list whose indexes have just
                    // shifted.
                    m_ready = false;
                    cboSeries.DataSource = null;

                    m_data.RemoveAt(m_index);

                    // Now, check the index again to see if we removed the last series in the group.
                    if (m_data.Count > 0)
                    {
                        // Deleting the last entry moves the selection to the new last one.
                        // Deleting index 2 of 3 leaves index 1.
                        if (m_index >= m_data.Count) m_index = m_data.Count - 1;
                        cboSeries.DataSource = m_data;
                        cboSeries.SelectedIndex = m_index;
                        ShowData(m_data[m_index]);
                        // Value is set while Maximum still holds the old, larger count, and then
                        // Maximum shrinks. m_index + 1 never exceeds the new count.
                        nSeer.Value = m_index + 1;
                        nSeer.Maximum = m_data.Count;
                        txtSeries.Text = m_data.Count.ToString();
                    }
                    else
                    {
                        dataGridViewSeries1.DataSource = null;
                        txtSeriesName.Text = "";
                        cboSeries.Items.Clear();
                    }

                    m_ready = true;
                }
            }
        }

        private void tsmExtractWind_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Plots the summed or depth averaged layers of the selected series.
        /// </summary>
        public void PlotTS(Form parent, bool isAVG, bool isSUM, bool[] Series, bool[] layers)
        {
            bool hasData = false;
            if (!isAVG && !isSUM)
            {
                PlotTS(parent, Series, layers);
                return;
            }

            double minTime = double.MaxValue;
            double maxTime = double.MinValue;
            string AxisQuantity = "";
            string title = null;

            for (int i = 0; i < m_data.Count; i++)
            {
                // Only series with more than one time entry widen the plot range.
                if (Series[i] && m_data[i].Times.Length > 1)
                {
                    double startTime = m_data[i].Times[0];
                    // The end comes from RowCnt - 1, the last used row, while the check above uses
                    // the length of the Times array.
                    double endTime = m_data[i].Times[m_data[i].RowCnt - 1];
                    minTime = System.Math.Min(startTime, minTime);
                    maxTime = System.Math.Max(endTime, maxTime);
                }
            }

            // If no series qualified, minTime and maxTime stay at their start values (MaxValue and
            // MinValue). They are not NaN, so they pass this check and are handed to
            // CheckTimeModel as they are.
            if (double.IsNaN(minTime) || double.IsNaN(maxTime)) return;

            EE_General.CheckTimeModel(m_model, ref minTime, ref maxTime, out AxisQuantity);
            if (AxisQuantity != "")
            {
                MessageBox.Show(Constants.NoValidObservationsToPlotWarningText);
                return;
            }

            frmPlotTS chartform = new frmPlotTS(parent, m_model);
            if (m_parent is frmMain)
            {
                chartform.OnToggleJulianDates += new EventHandler((m_parent as frmMain).OnToggleJulianDates);
            }

            EFDCChart ch = chartform.EFDC_Chart;

            if (m_parent is frmMain)
            {
                ch.PrePaint += new EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);
            }
            ch.BottomAxis.Title.Text = Constants.TimeScaleTitle;

            for (int i = 0; i < m_data.Count; i++)
            {
                if (Series[i])
                {
                    hasData = false;
                    EFDCSeries dseries = new EFDCSeries();
                    dseries.XAxis = new ChartAxis(ch, DockStyle.Bottom, true, Constants.DateTimeText, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    // Title, units and quantity come from the active series' type for every
                    // plotted series.
                    m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out title, out m_units);
                    dseries.YAxis = new ChartAxis(ch, DockStyle.Left, true, title, m_units);
                    dseries.YQuantity = m_par;
                    dseries.Title = title + Constants.PlotSeriesTitle + m_data[i].Name;

                    for (int j = 0; j < m_data[i].RowCnt; j++)
                    {
                        if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, minTime, maxTime))
                        {
                            float sum = 0f;
                            // The depth average weights each layer by its thickness DZC. Values 2
                            // and 4 with DZC 0.25 and 0.75 give (0.5 + 3) / 1.0 = 3.5. A plain sum
                            // of the same values gives 6.
                            float thickness = 0f;
                            for (int k = 0; k < m_data[i].ColCnt; k++)
                            {
                                // Cells equal to the series' InvalidFlag, and layers not ticked,
                                // add neither value nor thickness.
                                if (layers[k] && m_data[i].Values[j, k] != m_data[i].InvalidFlag)
                                {
                                    hasData = true;
                                    if (isAVG)
                                    {
                                        // DZC is indexed by column, so value column k is taken as
                                        // model layer k.
                                        float weighted = m_data[i].Values[j, k] * m_model.Grid.DZC[k];
                                        sum += weighted;
                                        thickness += m_model.Grid.DZC[k];
                                    }
                                    else
                                    {
                                        sum += m_data[i].Values[j, k];
                                    }
                                }
                            }

                            // If every layer in a row was skipped, thickness stays 0 and the row
                            // is plotted as 0 instead of dividing by zero.
                            if (isAVG && thickness > 0f)
                            {
                                sum /= thickness;
                            }

                            if (isAVG | isSUM)
                            {
                                // Points outside the plot window are moved to its nearest edge
                                // rather than dropped, so the line still reaches both ends.
                                if (m_data[i].Times[j] < minTime)
                                {
                                    dseries.Add(minTime, (double)sum);
                                }
                                else if (m_data[i].Times[j] > maxTime)
                                {
                                    dseries.Add(maxTime, (double)sum);
                                }
                                else
                                {
                                    // Computed column "F" uses a DataTable expression built from
                                    // the value column names. For flow it sums V1+..+Vn; for other
                                    // types it averages them as "(<sum>)/<count>".
                                    // UpdateFormats later titles it "Total" for flow and "Average
                                    // (units)" otherwise. With ColCnt = 3 and a non-flow type the
                                    // expression is "(V1+V2+V3)/3".
                                    dseries.Add(m_data[i].Times[j], (double)sum);
                                }
                            }
                        }
                    }

                    if (hasData)
                    {
                        ch.Add(dseries);
                        // For example, i = 1 with a sum gives "<title>_Series2_<name>_Sum". Only
                        // the last added series names the file.
                        ch.FileName = string.Format("{0}_Series{1}_{2}_{3}", title, i + 1, m_data[i].Name, isSUM ? "Sum" : "Average");
                        foreach (char rc in Path.GetInvalidFileNameChars())
                        {
                            ch.FileName = ch.FileName.Replace(rc.ToString(), "");
                        }
                    }
                }
            }

            // With nothing to plot, no chart form is shown and no message appears.
            if (ch.Series.Count > 0)
            {
                foreach (EFDCSeries item in ch.Series)
                {
                    item.isBcTSData = true;
                }
                chartform.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
                chartform.TimeStart = minTime;
                chartform.TimeEnd = maxTime;
                chartform.idxBC = m_index;
                chartform.isSeries = Series;
                chartform.isLayer = layers;
                chartform.isAVG = isAVG;
                chartform.isSUM = isSUM;
                chartform.bcSeriesGrpType = m_type;
                chartform.EFDC_Chart.MainTitle.Text = m_model.Title;
                chartform.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
                chartform.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
                chartform.UpdateAxis(true, false);

                // Same placement and modal rules as in the single-layer plot.
                Utilities.SetControlCenter(parent, this);
                if (parent is frmDataLayer)
                {
                    chartform.ShowDialog(parent);
                }
                else
                {
                    chartform.Show();
                }
            }
        }

        /// <summary>
        /// Reloads the summed or depth averaged series into an open plot form.
        /// </summary>
        public void LoadTS(Form parent)
        {
            bool hasData = false;
            // LoadTS assumes the parent is a frmPlotTS. It takes the series, layer and sum/average
            // choices and the time window from that form, and adds series to the chart already in
            // it.
            frmPlotTS chartform = (frmPlotTS)parent;
            bool isAVG = chartform.isAVG;
            bool isSUM = chartform.isSUM;
            bool[] Series = chartform.isSeries;
            bool[] layers = chartform.isLayer;

            if (!isAVG && !isSUM)
            {
                PlotTS(parent, Series, layers);
                return;
            }

            double minTime = chartform.TimeStart;
            double maxTime = chartform.TimeEnd;
            // The window is taken from the chart form as stored, without another CheckTimeModel.
            if (double.IsNaN(minTime) || double.IsNaN(maxTime)) return;

            // Lines are added to the chart already on the form; nothing is removed first.
            EFDCChart ch = chartform.EFDC_Chart;
            string title = null;

            for (int i = 0; i < m_data.Count; i++)
            {
                if (Series[i])
                {
                    hasData = false;
                    EFDCSeries dseries = new EFDCSeries();
                    dseries.XAxis = new ChartAxis(ch, DockStyle.Bottom, true, Constants.DateTimeText, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out title, out m_units);
                    dseries.YAxis = new ChartAxis(ch, DockStyle.Left, true, title, m_units);
                    dseries.YQuantity = m_par;
                    dseries.Title = title + Constants.PlotSeriesTitle + m_data[i].Name;

                    // Same sum, thickness-weighted average and edge clamping as the five-argument
                    // PlotTS.
                    for (int j = 0; j < m_data[i].RowCnt; j++)
                    {
                        if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, minTime, maxTime))
                        {
                            float sum = 0f;
                            float thickness = 0f;
                            for (int k = 0; k < m_data[i].ColCnt; k++)
                            {
                                if (layers[k] && m_data[i].Values[j, k] != m_data[i].InvalidFlag)
                                {
                                    hasData = true;
                                    if (isAVG)
                                    {
                                        float weighted = m_data[i].Values[j, k] * m_model.Grid.DZC[k];
                                        sum += weighted;
                                        thickness += m_model.Grid.DZC[k];
                                    }
                                    else
                                    {
                                        sum += m_data[i].Values[j, k];
                                    }
                                }
                            }

                            if (isAVG && thickness > 0f)
                            {
                                sum /= thickness;
                            }

                            if (isAVG | isSUM)
                            {
                                if (m_data[i].Times[j] < minTime)
                                {
                                    dseries.Add(minTime, (double)sum);
                                }
                                else if (m_data[i].Times[j] > maxTime)
                                {
                                    dseries.Add(maxTime, (double)sum);
                                }
                                else
                                {
                                    dseries.Add(m_data[i].Times[j], (double)sum);
                                }
                            }
                        }
                    }

                    if (hasData)
                    {
                        ch.Add(dseries);
                        ch.FileName = string.Format("{0}_Series{1}_{2}_{3}", title, i + 1, m_data[i].Name, isSUM ? "Sum" : "Average");
                        foreach (char rc in Path.GetInvalidFileNameChars())
                        {
                            ch.FileName = ch.FileName.Replace(rc.ToString(), "");
                        }
                    }
                }
            }
        }

        private void nSeer_ValueChanged(object sender, EventArgs e)
        {
            if (!m_ready) return;

            // Spinner value 0 (no series) gives index -1. ShowData is skipped, but the combo index
            // is still set.
            m_index = (int)nSeer.Value - 1;
            // Setting SelectedIndex to a new value raises cboSeries_SelectedIndexChanged while
            // m_ready is true. That handler reads the grids into the old series and shows the new
            // one, and the ShowData below shows it again.
            cboSeries.SelectedIndex = m_index;

            if (m_index >= 0 && m_index < m_data.Count)
            {
                ShowData(m_data[m_index]);
            }
        }

        /// <summary>
        /// Adds or removes series so that their number matches the number typed in by the user.
        /// </summary>
        private void UpdateSeriesCount()
        {
            // This starting value is replaced inside the loop when series are added; the removal
            // path does not use it.
            EFDC_DataSeries series = new EFDC_DataSeries(m_index + 1);
            // Passed to UpdateBCCellSER. It is 0 for flow and stays -1 for other types.
            int cellSerType = -1;
            // Text that is not a number gives 0, which takes the removal path and asks to delete
            // every series.
            int count = Utilities.ParseInt(txtSeries.Text, 0);
            // BindData below rebinds the grids without reading them back, so the active series'
            // edits are read here first.
            if (count != m_data.Count) GetData(m_active);

            if (count > m_data.Count)
            {
                bSeriesTotalOrNameChanged_ToReport = true;
                // New series are numbered after the existing ones. With 3 series and a count of 5,
                // ids 4 and 5 are added.
                int id = m_data.Count + 1;
                for (int i = m_data.Count; i < count; i++)
                {
                    if (m_type == DataSeriesType.Flow)
                    {
                        cellSerType = 0;
                        // Each new series gets KC layers and the next id.
                        series = new FlowDataSeries(m_model.Grid.KC, id++);
                    }
                    else
                    {
                        series = new TransportDataSeries(m_type, m_model.Grid.KC, id++);
                    }
                    // Inserting at Count appends to the end.
                    m_data.Insert(m_data.Count, series);
                }

                nSeer.Maximum = m_data.Count;
                // Rebinding with the last index selects the newest series.
                this.BindData(m_data, m_data.Count - 1);
                // m_active is the last series created, which is also the one BindData selected,
                // and its values are shown again.
                m_active = series;
                ShowValues(m_active);
                tsImport.Enabled = true;
                tsExport.Enabled = true;
                // Returning here keeps the removal branch from running.
                return;
            }

            if (count < m_data.Count)
            {
                if (MessageBox.Show(string.Format(Constants.DoYouWantToDeleteAllSeries, count), EE_Config.ApplicationName(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // For example, 5 series and a count of 2 gives removeCount 3, and RemoveRange
                    // then drops indexes 2 to 4.
                    int removeCount = m_data.Count - count;
                    if (m_type == DataSeriesType.Flow)
                    {
                        cellSerType = 0;
                    }

                    // With 5 series and a count of 2, removeCount is 3 and the loop calls
                    // UpdateBCCellSER with 2 and 3.
                    if (removeCount < m_data.Count)
                    {
                        for (int i = removeCount; i < m_data.Count; i++)
                        {
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, cellSerType, i - 1);
                        }
                    }
                    else if (removeCount == m_data.Count)
                    {
                        // When every series is removed, the loop runs i from 1 to Count - 1, so
                        // with 5 series it passes 0, 1, 2 and 3.
                        for (int i = 1; i < m_data.Count; i++)
                        {
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, cellSerType, i - 1);
                        }
                    }

                    m_data.RemoveRange(count, removeCount);
                    // m_index - 1 may be -1 or past the new end. BindData maps either one to the
                    // first series.
                    this.BindData(m_data, m_index - 1);
                    ShowValues(m_active);
                    nSeer.Maximum = count;
                    bSeriesTotalOrNameChanged_ToReport = true;

                    if (m_data.Count == 0)
                    {
                        tsImport.Enabled = false;
                        tsExport.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Also attached to the spinner's KeyDown, so Enter there applies the count in txtSeries as
        /// well.
        /// </summary>
        private void txtSeries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress stops the Enter key from reaching the text box.
                e.SuppressKeyPress = true;
                UpdateSeriesCount();
            }
        }

        /// <summary>
        /// Ctrl+V on the form runs the toolbar paste for the current tab.
        /// </summary>
        private void frmDataLayer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                tsPaste_Click(sender, null);
            }
        }

        /// <summary>
        /// Appends a new empty series of the editor's type and shows it.
        /// </summary>
        private void btnAddSeries_Click(object sender, EventArgs e)
        {
            // Make sure we're using the most recent data entry
            GetData(m_active);

            m_ready = false;
            // The new series takes the current count as its index and one more as its id.
            m_index = m_data.Count;
            switch (m_type)
            {
                case DataSeriesType.Flow:
                    m_active = new FlowDataSeries(m_model.Grid.KC, m_index + 1);
                    // New flow series start with layer weighting on.
                    m_active.IsWeighting = true;
                    TrackLogs.InsertCode(102004);
                    break;
                case DataSeriesType.Cohesive:
                    m_active = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    TrackLogs.InsertCode(109004);
                    break;
                case DataSeriesType.NonCohesive:
                    m_active = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    TrackLogs.InsertCode(110004);
                    break;
                case DataSeriesType.Salinity:
                    m_active = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    TrackLogs.InsertCode(111004);
                    break;
                case DataSeriesType.Temp:
                    m_active = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    break;
                default:
                    m_active = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    break;
            }
            m_data.Add(m_active);
            bSeriesTotalOrNameChanged_ToReport = true;

            // The combo is unbound and rebound so that it picks up the series just added to the
            // list.
            cboSeries.DataSource = null;
            cboSeries.DataSource = m_data;
            cboSeries.SelectedIndex = m_index;

            ShowData(m_data[m_index]);

            nSeer.Maximum = m_data.Count;
            // Maximum is raised first so that the new Value is within range.
            nSeer.Value = m_index + 1;
            txtSeries.Text = m_data.Count.ToString();
            m_ready = true;
            tsImport.Enabled = true;
            tsExport.Enabled = true;
        }

        /// <summary>
        /// Removes the selected series and selects the one now at the same position, or the new
        /// last one.
        /// </summary>
        private void btnDeleteSeries_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Constants.SeriesDeleteConfirmation,
                EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                // First verify that a bc series is selected
                m_index = cboSeries.SelectedIndex;
                if (m_index >= 0 && m_index < m_data.Count) // Validate against number of existing series.
                {
                    m_ready = false;
                    cboSeries.DataSource = null;
                    m_data.RemoveAt(m_index);

                    bSeriesTotalOrNameChanged_ToReport = true;

                    dataGridViewSeries1.DataSource = null;
                    dataGridViewSeries1.Refresh();
                    txtSeriesName.Text = "";

                    // When the list becomes empty this gives -1, so nothing is shown and the
                    // spinner goes to 0.
                    if (m_index >= m_data.Count) m_index = m_data.Count - 1;
                    cboSeries.DataSource = m_data;
                    cboSeries.SelectedIndex = m_index;

                    if (m_index >= 0)
                    {
                        ShowData(m_data[m_index]);
                    }

                    nSeer.Value = m_index + 1;
                    txtSeries.Text = m_data.Count.ToString();
                    m_ready = true;

                    if (m_data.Count == 0)
                    {
                        tsImport.Enabled = false;
                        tsExport.Enabled = false;
                    }
                }
                // The maximum is updated even when the index check above fails.
                nSeer.Maximum = m_data.Count;
            }
        }

        private void txtSeriesName_KeyDown(object sender, KeyEventArgs e)
        {
            // A rename takes effect on Enter. The combo is rebound so that its text shows the new
            // name.
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(txtSeriesName.Text) && m_active != null)
            {
                m_ready = false;

                m_active.Name = txtSeriesName.Text;

                m_index = cboSeries.SelectedIndex;

                cboSeries.DataSource = null;
                cboSeries.DataSource = m_data;
                cboSeries.SelectedIndex = m_index;
                cboSeries.Refresh();

                m_ready = true;
                e.SuppressKeyPress = true;
            }
            // This flag is set on every key press in the name box, even when nothing is renamed.
            bSeriesTotalOrNameChanged_ToReport = true;
        }

        /// <summary>
        /// Styles the cells of the last column as they are painted.
        /// </summary>
        private void dataGridViewSeries1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridViewSeries1.ColumnCount - 1)
            {
                // The computed last column is shown greyed out and read-only.
                dataGridViewSeries1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = SystemColors.Control;
                dataGridViewSeries1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
            }
        }

        /// <summary>
        /// Reads the grids, asks before overwriting a series that already has rows, then opens
        /// frmImportData with the list and the active series.
        /// </summary>
        private void tsImport_Click(object sender, EventArgs e)
        {
            GetData(m_active);
            // When the active series already has rows, any answer but Yes cancels the import.
            if (m_active != null && m_active.RowCnt > 0 &&
                MessageBox.Show(Constants.SeriesIsInitialized, EE_Config.ApplicationName(),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return;
            }

            frmImportData frm = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Import);

            Utilities.SetControlCenter(m_parent, frm);

            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                // The series from the import dialog replaces the active series and its slot in the
                // list.
                m_modified = 1;
                // m_current is taken as the new active series object.
                m_active = frm.m_current;
                // Only the value grid is rebuilt; the format and parameter tabs still show what
                // they held before.
                ShowValues(m_active);
                if (m_data.Count > 0 && m_index < m_data.Count)
                {
                    m_data[m_index] = m_active;
                }

                bSeriesTotalOrNameChanged_ToReport = true;
            }
        }

        private void tsImportExtract_Click(object sender, EventArgs e)
        {
            GetData(m_active);

            // Launch the import/extract dialog. It will pass a reference to the data series to m_current which
            // can be updated and shown.
            frmImportData frm = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Merge);
            Utilities.SetControlCenter(m_parent, frm);
            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                // This result is shown but not stored back into m_data.
                m_active = frm.m_current;
                ShowValues(m_active);
            }
        }

        /// <summary>
        /// Smoothing of the active series is handed to
        /// EE_BoundaryDataEdit.SmoothDataSingleOrLayerSeries.
        /// </summary>
        private void tsSpatial_Click(object sender, EventArgs e)
        {
            EE_BoundaryDataEdit.SmoothDataSingleOrLayerSeries(m_parent, m_active);
        }

        /// <summary>
        /// Thins the active series to breakpoints with the rounding chosen in frmEnterVal, then
        /// reports how many points were removed.
        /// </summary>
        private void tsBreakpoints_Click(object sender, EventArgs e)
        {
            frmEnterVal frm = new frmEnterVal();
            frm.m_frmType = FormTemplateType.RoundingOptionForBreakpoint;
            Utilities.SetControlCenter(m_parent, frm);
            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                int count = 0;
                // The returned series replaces m_active, and count receives the number of points
                // removed.
                m_active = EE_BoundaryDataEdit.BreakpointSingleorLayerDataSeries(m_model, m_active, frm.val, out count);
                // The row count is taken from m_table before ShowData rebuilds it, so it still
                // shows the count from before the thinning.
                txtSumOfSeries.Text = m_table.Rows.Count.ToString();

                MessageBox.Show(string.Format(Constants.RemoveDataPoints, count), EE_Config.ApplicationName());
                ShowData(m_active);
            }
        }

        /// <summary>
        /// Headers and formats are re-applied before the shared key handling runs on m_table.
        /// </summary>
        private void dataGridViewSeries1_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateFormats();
            DataGrid.dgvData_KeyDown(sender, e, dataGridViewSeries1, m_table);
        }

        private void dataGridViewSeries1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewSeries1.SelectedColumns.Count > 0)
            {
                // When whole columns are selected, the last grid row is unselected, so operations
                // on the selection skip it.
                foreach (DataGridViewCell cell in dataGridViewSeries1.Rows[dataGridViewSeries1.RowCount - 1].Cells)
                {
                    cell.Selected = false;
                }
            }
        }

        private void tsmPlotSeries_Click(object sender, EventArgs e)
        {
            tsPlot_Click(sender, e);
        }

        /// <summary>
        /// Opens frmViewSeriesOptions with every layer ticked and only the active series chosen,
        /// then plots with the sum or average choice made there.
        /// </summary>
        private void tsmPlotOptions_Click(object sender, EventArgs e)
        {
            GetData(m_active);
            if (m_active.RowCnt == 0) return;

            frmViewSeriesOptions frm = new frmViewSeriesOptions(m_model, true, m_type);
            // The form is told how many columns the active series has.
            frm.numberOfColumnsInImportFile = m_active.ColCnt;

            frm.isLayers = new bool[m_active.ColCnt];
            frm.isLayers = Enumerable.Repeat<bool>(true, m_active.ColCnt).ToArray();

            frm.isSeries = new bool[m_data.Count];
            frm.m_lstseries = m_data;

            // The active series is the one selected for plotting.
            frm.isSeries[(int)nSeer.Value - 1] = true;

            frm.ShowClass(false);
            frm.ShowSeries("Show");
            frm.m_series = m_active;
            frm.ShowValue(Constants.FL50plotAverage.ToString());

            Utilities.SetControlCenter(m_parent, frm);
            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                // The five-argument PlotTS falls back to the per-layer plot when neither sum nor
                // average is chosen.
                PlotTS(this, frm.isAVG, frm.isSUM, frm.isSeries, frm.isLayers);
            }
        }

        /// <summary>
        /// F2 shows the shortcut list. Every key then goes to the shared grid key handler with a
        /// table built from the grid.
        /// </summary>
        private void dataGridViewSeries2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                frmReport.ShowShortcutKeys(this, "EE_FlowDataSeriesEditor", "flowdataseries");
            }

            DataTable dt = DataGrid.GetDataTableFromDGV(dataGridViewSeries2);
            DataGrid.dgvData_KeyDown(sender, e, dataGridViewSeries2, dt);
        }

        private void chkShowLayers_CheckedChanged(object sender, EventArgs e)
        {
            // Only layer columns are hidden; the time column and the computed last column stay
            // visible.
            for (int i = 1; i < dataGridViewSeries1.ColumnCount - 1; i++)
            {
                dataGridViewSeries1.Columns[i].Visible = chkShowLayers.Checked;
            }
        }

        /// <summary>
        /// Types without a case here, such as Salinity, leave Tag as it was.
        /// </summary>
        private void SetHelpTopic()
        {
            if (m_active == null) return;

            switch (m_active.Type)
            {
                case DataSeriesType.Flow:
                    this.Tag = Constants.HelpFileBoundaryFlowSeries;
                    break;
                case DataSeriesType.Cohesive:
                    this.Tag = Constants.HelpFileBoundaryCohesiveSeries;
                    break;
                case DataSeriesType.NonCohesive:
                    this.Tag = Constants.HelpFileBoundaryNonCohesiveSeries;
                    break;
                case DataSeriesType.Temp:
                    this.Tag = Constants.HelpFileBoundaryFlowSeries;
                    break;
            }
        }

        private void frmDataLayer_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetHelpTopic();
            CommonLib.ShowHelp(this);
        }

        private void frmDataLayer_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SetHelpTopic();
            CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The check is done by DataGrid.ValidateNumericDataGridView for float values, and the
        /// event is cancelled when it fails.
        /// </summary>
        private void dataGridViewSeries1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (!DataGrid.ValidateNumericDataGridView<float>(dataGridViewSeries1, e.RowIndex, e.ColumnIndex, null, false))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Asks for a row count and runs Insert Rows that many times.
        /// </summary>
        private void InsertMultipleRows_Click(object sender, EventArgs e)
        {
            EE_General.GenOpts.Caption = "Insert Rows";
            EE_General.GenOpts.nOpts = 1;
            EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Prompt[0] = "Number of rows to insert";

            int rowCount = 0;
            frmOptionView optionView = new frmOptionView(null);
            optionView.DataGridNoHeader = true;
            Utilities.SetControlCenter(this, optionView);
            if (optionView.ShowDialog(this) == DialogResult.OK)
            {
                // Text that is not a number leaves rowCount at 0, and no rows are inserted.
                int.TryParse(EE_General.GenOpts.Def[0], out rowCount);
                for (int i = 0; i < rowCount; i++)
                {
                    // Each call inserts rows the same way as the single Insert Rows command.
                    umInsertRows_Click(null, null);
                }
            }
        }

        /// <summary>
        /// A new context menu is built on each right click, with cut, clear and three insert
        /// commands.
        /// </summary>
        private void dataGridViewSeries1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu cm = new System.Windows.Forms.ContextMenu();
                {
                    cm.MenuItems.Add(Constants.TSeriesGridRightClick1, umCutRows_Click);
                    cm.MenuItems.Add(Constants.TSeriesGridRightClick2, umClear_Click);
                    cm.MenuItems.Add(Constants.TsSeriesGridRightClick3, umInsertRows_Click);
                    cm.MenuItems.Add(Constants.TSeriesGridRightClick31, umInsertBlankRows_Click);
                    cm.MenuItems.Add(Constants.TsSeriesGridRightClick4, InsertMultipleRows_Click);
                }

                cm.Show(this.dataGridViewSeries1, new Point(e.X, e.Y));
            }
        }

        private void frmDataLayer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                frmReport.ShowShortcutKeys(this, "EE_DataSeriesEditor", "dataseries");
            }
        }

        /// <summary>
        /// Only the format column gets the format tooltip.
        /// </summary>
        private void dataGridViewSeries2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                dataGridViewSeries2.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = Constants.DataTimeSeriesFormatTooltip;
            }
        }

        /// <summary>
        /// Double-clicking a format cell opens frmNumFormat on its text. On OK, the chosen format
        /// is stored and applied to the value grid.
        /// </summary>
        private void dataGridViewSeries2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == 2)
            {
                frmNumFormat frm = new frmNumFormat(dataGridViewSeries2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), false);
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    dataGridViewSeries2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.Format;
                    UpdateFormats();
                }
            }
        }

        private void dataGridViewParams_KeyDown(object sender, KeyEventArgs e)
        {
            DataTable dt = DataGrid.GetDataTableFromDGV(dataGridViewParams);
            DataGrid.dgvData_KeyDown(sender, e, dataGridViewParams, dt);
        }

        /// <summary>
        /// Deletes the selected rows of the grid on the current tab and refreshes the row count.
        /// </summary>
        private void umCutRows_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                DataGrid.DeleteEntireRows(dataGridViewSeries1);
            }
            else if (tabData.SelectedIndex == 1)
            {
                DataGrid.DeleteEntireRows(dataGridViewSeries2);
            }

            txtSumOfSeries.Text = dataGridViewSeries1.Rows.Count.ToString();
        }

        /// <summary>
        /// After confirmation, clears every row of the table behind the value grid; the format tab
        /// is left alone.
        /// </summary>
        private void umClear_Click(object sender, EventArgs e)
        {
            if (tabData.SelectedIndex == 0)
            {
                if (MessageBox.Show(Constants.ClearGridWarningText, EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DataTable dtClear = (DataTable)dataGridViewSeries1.DataSource;
                    if (dtClear != null) { dtClear.Clear(); }
                }

                txtSumOfSeries.Text = dataGridViewSeries1.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Applies the edited layer weights to the flows.
        /// </summary>
        private void btnUpdateWeights_Click(object sender, EventArgs e)
        {
            // With no active series this button closes the dialog with OK.
            if (m_active == null)
            {
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.OK;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Values and weights typed in the grids are read before the flows are rebuilt from them.
            GetValues(m_active);
            GetFormats(m_active);

            m_active.UpdateFlowWeighting();

            // Only the value grid is rebuilt; the format grid keeps the weights as they were
            // typed.
            ShowValues(m_active);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Appends a copy of the active series with the next id and a name suffix, then shows it.
        /// </summary>
        private void btnDuplicateSeries_Click(object sender, EventArgs e)
        {
            GetData(m_active);

            m_ready = false;
            m_index = m_data.Count;

            switch (m_type)
            {
                case DataSeriesType.Flow:
                    // The copy gets a new id after the existing ones. Its content is cloned from
                    // the active series, and a suffix is added to its name.
                    FlowDataSeries flowSeries = new FlowDataSeries(m_model.Grid.KC, m_index + 1);
                    // The new object is created with the next id and then filled by CloneSeries
                    // from the active series.
                    flowSeries.CloneSeries(m_active);
                    flowSeries.Name += Constants.Duplicate;
                    m_active = flowSeries;
                    TrackLogs.InsertCode(102004);
                    break;
                case DataSeriesType.Cohesive:
                    TransportDataSeries transportSeries_Cohesive = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    transportSeries_Cohesive.CloneSeries(m_active);
                    transportSeries_Cohesive.Name += Constants.Duplicate;
                    m_active = transportSeries_Cohesive;
                    TrackLogs.InsertCode(109004);
                    break;
                case DataSeriesType.NonCohesive:
                    TransportDataSeries transportSeries_NonCohesive = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    transportSeries_NonCohesive.CloneSeries(m_active);
                    transportSeries_NonCohesive.Name += Constants.Duplicate;
                    m_active = transportSeries_NonCohesive;
                    TrackLogs.InsertCode(110004);
                    break;
                case DataSeriesType.Salinity:
                    TransportDataSeries transportSeries_Mud = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    transportSeries_Mud.CloneSeries(m_active);
                    transportSeries_Mud.Name += Constants.Duplicate;
                    m_active = transportSeries_Mud;
                    TrackLogs.InsertCode(111004);
                    break;
                case DataSeriesType.Temp:
                    TransportDataSeries transportSeries_WasteLoad = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    transportSeries_WasteLoad.CloneSeries(m_active);
                    transportSeries_WasteLoad.Name += Constants.Duplicate;
                    m_active = transportSeries_WasteLoad;
                    break;
                default:
                    TransportDataSeries generalSeriesLoad = new TransportDataSeries(m_type, m_model.Grid.KC, m_index + 1);
                    generalSeriesLoad.CloneSeries(m_active);
                    generalSeriesLoad.Name += Constants.NameDuplicate;
                    m_active = generalSeriesLoad;
                    break;
            }

            m_data.Add(m_active);
            bSeriesTotalOrNameChanged_ToReport = true;

            cboSeries.DataSource = null;
            cboSeries.DataSource = m_data;
            cboSeries.SelectedIndex = m_index;

            ShowData(m_data[m_index]);

            nSeer.Maximum = m_data.Count;
            nSeer.Value = m_index + 1;
            txtSeries.Text = m_data.Count.ToString();
            m_ready = true;
            tsImport.Enabled = true;
            tsExport.Enabled = true;
        }

        /// <summary>
        /// Enter in the operand box is swallowed; it does not apply an operation.
        /// </summary>
        private void txtMultiple_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The toolbar insert items reuse the context menu handlers.
        /// </summary>
        private void tsmInsertBlankRows_Click(object sender, EventArgs e)
        {
            umInsertBlankRows_Click(sender, e);
        }

        private void tsmInsertRows_Click(object sender, EventArgs e)
        {
            umInsertRows_Click(sender, e);
        }

        private void tsmInsertMultipleRows_Click(object sender, EventArgs e)
        {
            InsertMultipleRows_Click(sender, e);
        }

        private void txtSeries_TextChanged(object sender, EventArgs e) { }

        private void txtSeriesName_TextChanged(object sender, EventArgs e) { }

        private void txtSeries_Leave(object sender, EventArgs e)
        {
            // Leaving the count box applies the typed count, just as Enter does.
            UpdateSeriesCount();
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Add, Subtract, Multiply, Divide and Replace all use tsmAddGroup_Click and are told apart
        /// by their Tags "0" to "4". chkWeighting is hidden with AutoCheck off, and tsSmooth and
        /// tsDeleteSeries are hidden. The format and parameter grids cannot add or delete rows, and
        /// the spinner's KeyDown goes to txtSeries_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataLayer));
            DataGridViewCellStyle series1HeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle series1CellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle series2HeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle series2CellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle series2RowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle paramsHeaderStyle = new DataGridViewCellStyle();
            this.panelTop = new Panel();
            this.btnDuplicateSeries = new Button();
            this.btnUpdateWeights = new Button();
            this.chkShowLayers = new CheckBox();
            this.lblName = new Label();
            this.btnDeleteSeries = new Button();
            this.btnAddSeries = new Button();
            this.txtSeriesName = new TextBox();
            this.txtSeries = new TextBox();
            this.lblSeriesCount = new Label();
            this.nSeer = new NumericUpDown();
            this.cboSeries = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.chkWeighting = new CheckBox();
            this.lblSeries = new Label();
            this.toolStripMain = new ToolStrip();
            this.tsCopy = new ToolStripButton();
            this.tsPaste = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsInsert = new ToolStripDropDownButton();
            this.tsmInsertBlankRows = new ToolStripMenuItem();
            this.tsmInsertRows = new ToolStripMenuItem();
            this.tsmInsertMultipleRows = new ToolStripMenuItem();
            this.tsDelete = new ToolStripDropDownButton();
            this.tsmDeleteRows = new ToolStripMenuItem();
            this.tsmClearAll = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.txtMultiple = new ToolStripTextBox();
            this.tsmAddGroup = new ToolStripButton();
            this.tsSubtract = new ToolStripButton();
            this.tsMultiply = new ToolStripButton();
            this.tsDivide = new ToolStripButton();
            this.tsReplace = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsPlot = new ToolStripDropDownButton();
            this.tsmPlotSeries = new ToolStripMenuItem();
            this.tsmPlotOptions = new ToolStripMenuItem();
            this.tsSmooth = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsImport = new ToolStripButton();
            this.tsExport = new ToolStripButton();
            this.tsDeleteSeries = new ToolStripButton();
            this.toolStripStatus = new ToolStrip();
            this.lblRowCount = new ToolStripLabel();
            this.txtSumOfSeries = new ToolStripTextBox();
            this.tabData = new TabControl();
            this.tabSeries = new TabPage();
            this.dataGridViewSeries1 = new DataGridView();
            this.tabFormats = new TabPage();
            this.dataGridViewSeries2 = new DataGridView();
            this.tabHeader = new TabPage();
            this.txtHeader = new TextBox();
            this.tabParams = new TabPage();
            this.dataGridViewParams = new DataGridView();
            this.colParamName = new DataGridViewTextBoxColumn();
            this.colParamValue = new DataGridViewTextBoxColumn();
            this.panelData = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            this.colParamName2 = new DataGridViewTextBoxColumn();
            this.colParamValue2 = new DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nSeer)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.toolStripStatus.SuspendLayout();
            this.tabData.SuspendLayout();
            this.tabSeries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSeries1)).BeginInit();
            this.tabFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSeries2)).BeginInit();
            this.tabHeader.SuspendLayout();
            this.tabParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParams)).BeginInit();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnDuplicateSeries);
            this.panelTop.Controls.Add(this.btnUpdateWeights);
            this.panelTop.Controls.Add(this.chkShowLayers);
            this.panelTop.Controls.Add(this.lblName);
            this.panelTop.Controls.Add(this.btnDeleteSeries);
            this.panelTop.Controls.Add(this.btnAddSeries);
            this.panelTop.Controls.Add(this.txtSeriesName);
            this.panelTop.Controls.Add(this.txtSeries);
            this.panelTop.Controls.Add(this.lblSeriesCount);
            this.panelTop.Controls.Add(this.nSeer);
            this.panelTop.Controls.Add(this.cboSeries);
            this.panelTop.Controls.Add(this.btnOK);
            this.panelTop.Controls.Add(this.btnCancel);
            this.panelTop.Controls.Add(this.chkWeighting);
            this.panelTop.Controls.Add(this.lblSeries);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(782, 68);
            this.panelTop.TabIndex = 0;
            // 
            // btnDuplicateSeries
            // 
            this.btnDuplicateSeries.Location = new Point(347, 33);
            this.btnDuplicateSeries.Name = "btnDuplicateSeries";
            this.btnDuplicateSeries.Size = new Size(81, 23);
            this.btnDuplicateSeries.TabIndex = 15;
            this.btnDuplicateSeries.Text = "Duplicate";
            this.toolTip1.SetToolTip(this.btnDuplicateSeries, "Duplicate the current series");
            this.btnDuplicateSeries.UseVisualStyleBackColor = true;
            this.btnDuplicateSeries.Click += new EventHandler(this.btnDuplicateSeries_Click);
            // 
            // btnUpdateWeights
            // 
            this.btnUpdateWeights.Location = new Point(501, 12);
            this.btnUpdateWeights.Name = "btnUpdateWeights";
            this.btnUpdateWeights.Size = new Size(122, 23);
            this.btnUpdateWeights.TabIndex = 14;
            this.btnUpdateWeights.Text = "Update Weighting";
            this.btnUpdateWeights.UseVisualStyleBackColor = true;
            this.btnUpdateWeights.Click += new EventHandler(this.btnUpdateWeights_Click);
            // 
            // chkShowLayers
            // 
            this.chkShowLayers.AutoSize = true;
            this.chkShowLayers.Checked = true;
            this.chkShowLayers.CheckState = CheckState.Checked;
            this.chkShowLayers.Location = new Point(501, 39);
            this.chkShowLayers.Name = "chkShowLayers";
            this.chkShowLayers.Size = new Size(97, 17);
            this.chkShowLayers.TabIndex = 11;
            this.chkShowLayers.Text = "Show Layers";
            this.chkShowLayers.UseVisualStyleBackColor = true;
            this.chkShowLayers.CheckedChanged += new EventHandler(this.chkShowLayers_CheckedChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new Point(4, 36);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(90, 20);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Series Name:";
            this.lblName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnDeleteSeries
            // 
            this.btnDeleteSeries.Location = new Point(434, 33);
            this.btnDeleteSeries.Name = "btnDeleteSeries";
            this.btnDeleteSeries.Size = new Size(55, 23);
            this.btnDeleteSeries.TabIndex = 10;
            this.btnDeleteSeries.Text = "Delete";
            this.toolTip1.SetToolTip(this.btnDeleteSeries, "Delete the current series");
            this.btnDeleteSeries.UseVisualStyleBackColor = true;
            this.btnDeleteSeries.Click += new EventHandler(this.btnDeleteSeries_Click);
            // 
            // btnAddSeries
            // 
            this.btnAddSeries.Location = new Point(280, 33);
            this.btnAddSeries.Name = "btnAddSeries";
            this.btnAddSeries.Size = new Size(61, 23);
            this.btnAddSeries.TabIndex = 9;
            this.btnAddSeries.Text = "Add";
            this.toolTip1.SetToolTip(this.btnAddSeries, "Add a new series");
            this.btnAddSeries.UseVisualStyleBackColor = true;
            this.btnAddSeries.Click += new EventHandler(this.btnAddSeries_Click);
            // 
            // txtSeriesName
            // 
            this.txtSeriesName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtSeriesName.Location = new Point(96, 35);
            this.txtSeriesName.Name = "txtSeriesName";
            this.txtSeriesName.Size = new Size(179, 20);
            this.txtSeriesName.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtSeriesName, "Press Enter to apply the new name");
            this.txtSeriesName.TextChanged += new EventHandler(this.txtSeriesName_TextChanged);
            this.txtSeriesName.KeyDown += new KeyEventHandler(this.txtSeriesName_KeyDown);
            // 
            // txtSeries
            // 
            this.txtSeries.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtSeries.Location = new Point(372, 10);
            this.txtSeries.Name = "txtSeries";
            this.txtSeries.Size = new Size(61, 20);
            this.txtSeries.TabIndex = 5;
            this.txtSeries.TextChanged += new EventHandler(this.txtSeries_TextChanged);
            this.txtSeries.KeyDown += new KeyEventHandler(this.txtSeries_KeyDown);
            this.txtSeries.Leave += new EventHandler(this.txtSeries_Leave);
            // 
            // lblSeriesCount
            // 
            this.lblSeriesCount.AutoSize = true;
            this.lblSeriesCount.Location = new Point(348, 12);
            this.lblSeriesCount.Name = "lblSeriesCount";
            this.lblSeriesCount.Size = new Size(22, 13);
            this.lblSeriesCount.TabIndex = 4;
            this.lblSeriesCount.Text = "of";
            // 
            // nSeer
            // 
            this.nSeer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.nSeer.Location = new Point(280, 11);
            this.nSeer.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nSeer.Name = "nSeer";
            this.nSeer.Size = new Size(61, 20);
            this.nSeer.TabIndex = 3;
            this.nSeer.ValueChanged += new EventHandler(this.nSeer_ValueChanged);
            this.nSeer.KeyDown += new KeyEventHandler(this.txtSeries_KeyDown);
            // 
            // cboSeries
            // 
            this.cboSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSeries.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cboSeries.FormattingEnabled = true;
            this.cboSeries.Location = new Point(96, 10);
            this.cboSeries.Name = "cboSeries";
            this.cboSeries.Size = new Size(179, 22);
            this.cboSeries.TabIndex = 2;
            this.cboSeries.SelectedIndexChanged += new EventHandler(this.cboSeries_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(683, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(683, 37);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkWeighting
            // 
            this.chkWeighting.AutoCheck = false;
            this.chkWeighting.AutoSize = true;
            this.chkWeighting.Location = new Point(501, 15);
            this.chkWeighting.Name = "chkWeighting";
            this.chkWeighting.Size = new Size(140, 17);
            this.chkWeighting.TabIndex = 6;
            this.chkWeighting.Text = "Use Layer Weighting";
            this.chkWeighting.UseVisualStyleBackColor = true;
            this.chkWeighting.Visible = false;
            this.chkWeighting.CheckedChanged += new EventHandler(this.chkWeighting_CheckedChanged);
            this.chkWeighting.Click += new EventHandler(this.chkWeighting_Click);
            // 
            // lblSeries
            // 
            this.lblSeries.Location = new Point(4, 12);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new Size(90, 20);
            this.lblSeries.TabIndex = 0;
            this.lblSeries.Text = "Series:";
            this.lblSeries.TextAlign = ContentAlignment.MiddleRight;
            // 
            // toolStripMain
            // 
            this.toolStripMain.ImageScalingSize = new Size(20, 20);
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                this.tsCopy,
                this.tsPaste,
                this.toolStripSeparator1,
                this.tsInsert,
                this.tsDelete,
                this.toolStripSeparator2,
                this.txtMultiple,
                this.tsmAddGroup,
                this.tsSubtract,
                this.tsMultiply,
                this.tsDivide,
                this.tsReplace,
                this.toolStripSeparator3,
                this.tsPlot,
                this.tsSmooth,
                this.toolStripSeparator4,
                this.tsImport,
                this.tsExport,
                this.tsDeleteSeries});
            this.toolStripMain.Location = new Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new Padding(0, 0, 2, 0);
            this.toolStripMain.Size = new Size(782, 27);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // tsCopy
            // 
            this.tsCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsCopy.Image = ((Image)(resources.GetObject("tsCopy.Image")));
            this.tsCopy.ImageScaling = ToolStripItemImageScaling.None;
            this.tsCopy.ImageTransparentColor = Color.Magenta;
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Size = new Size(23, 24);
            this.tsCopy.Text = "Copy";
            this.tsCopy.Click += new EventHandler(this.tsCopy_Click);
            // 
            // tsPaste
            // 
            this.tsPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsPaste.Image = ((Image)(resources.GetObject("tsPaste.Image")));
            this.tsPaste.ImageScaling = ToolStripItemImageScaling.None;
            this.tsPaste.ImageTransparentColor = Color.Magenta;
            this.tsPaste.Name = "tsPaste";
            this.tsPaste.Size = new Size(23, 24);
            this.tsPaste.Text = "Paste";
            this.tsPaste.Click += new EventHandler(this.tsPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 27);
            // 
            // tsInsert
            // 
            this.tsInsert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsInsert.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmInsertBlankRows,
                this.tsmInsertRows,
                this.tsmInsertMultipleRows});
            this.tsInsert.Image = ((Image)(resources.GetObject("tsInsert.Image")));
            this.tsInsert.ImageScaling = ToolStripItemImageScaling.None;
            this.tsInsert.ImageTransparentColor = Color.Magenta;
            this.tsInsert.Name = "tsInsert";
            this.tsInsert.Size = new Size(29, 24);
            this.tsInsert.Text = "Insert";
            this.tsInsert.ToolTipText = "Insert rows";
            // 
            // tsmInsertBlankRows
            // 
            this.tsmInsertBlankRows.Image = Properties.Resources._105;
            this.tsmInsertBlankRows.Name = "tsmInsertBlankRows";
            this.tsmInsertBlankRows.Size = new Size(181, 22);
            this.tsmInsertBlankRows.Text = "Insert Blank Rows";
            this.tsmInsertBlankRows.Click += new EventHandler(this.tsmInsertBlankRows_Click);
            // 
            // tsmInsertRows
            // 
            this.tsmInsertRows.Image = Properties.Resources._106;
            this.tsmInsertRows.Name = "tsmInsertRows";
            this.tsmInsertRows.Size = new Size(181, 22);
            this.tsmInsertRows.Text = "Insert Rows";
            this.tsmInsertRows.Click += new EventHandler(this.tsmInsertRows_Click);
            // 
            // tsmInsertMultipleRows
            // 
            this.tsmInsertMultipleRows.Image = Properties.Resources._108;
            this.tsmInsertMultipleRows.Name = "tsmInsertMultipleRows";
            this.tsmInsertMultipleRows.Size = new Size(181, 22);
            this.tsmInsertMultipleRows.Text = "Insert Multiple Rows";
            this.tsmInsertMultipleRows.Click += new EventHandler(this.tsmInsertMultipleRows_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsDelete.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmDeleteRows,
                this.tsmClearAll});
            this.tsDelete.Image = ((Image)(resources.GetObject("tsDelete.Image")));
            this.tsDelete.ImageScaling = ToolStripItemImageScaling.None;
            this.tsDelete.ImageTransparentColor = Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new Size(29, 24);
            this.tsDelete.Text = "Delete";
            this.tsDelete.ToolTipText = "Delete rows";
            // 
            // tsmDeleteRows
            // 
            this.tsmDeleteRows.Image = Properties.Resources._111;
            this.tsmDeleteRows.Name = "tsmDeleteRows";
            this.tsmDeleteRows.Size = new Size(185, 22);
            this.tsmDeleteRows.Text = "Delete Selected Rows";
            this.tsmDeleteRows.Click += new EventHandler(this.umCutRows_Click);
            // 
            // tsmClearAll
            // 
            this.tsmClearAll.Image = Properties.Resources._109;
            this.tsmClearAll.Name = "tsmClearAll";
            this.tsmClearAll.Size = new Size(185, 22);
            this.tsmClearAll.Text = "Clear All Rows";
            this.tsmClearAll.Click += new EventHandler(this.umClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 27);
            // 
            // txtMultiple
            // 
            this.txtMultiple.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtMultiple.Name = "txtMultiple";
            this.txtMultiple.Size = new Size(100, 27);
            this.txtMultiple.Text = "1";
            this.txtMultiple.KeyDown += new KeyEventHandler(this.txtMultiple_KeyDown);
            // 
            // tsmAddGroup
            // 
            this.tsmAddGroup.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsmAddGroup.Image = ((Image)(resources.GetObject("tsmAddGroup.Image")));
            this.tsmAddGroup.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmAddGroup.ImageTransparentColor = Color.Magenta;
            this.tsmAddGroup.Name = "tsmAddGroup";
            this.tsmAddGroup.Size = new Size(23, 24);
            this.tsmAddGroup.Tag = "0";
            this.tsmAddGroup.Text = "Add";
            this.tsmAddGroup.Click += new EventHandler(this.tsmAddGroup_Click);
            // 
            // tsSubtract
            // 
            this.tsSubtract.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsSubtract.Image = ((Image)(resources.GetObject("tsSubtract.Image")));
            this.tsSubtract.ImageScaling = ToolStripItemImageScaling.None;
            this.tsSubtract.ImageTransparentColor = Color.Magenta;
            this.tsSubtract.Name = "tsSubtract";
            this.tsSubtract.Size = new Size(23, 24);
            this.tsSubtract.Tag = "1";
            this.tsSubtract.Text = "Subtract";
            this.tsSubtract.Click += new EventHandler(this.tsmAddGroup_Click);
            // 
            // tsMultiply
            // 
            this.tsMultiply.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsMultiply.Image = ((Image)(resources.GetObject("tsMultiply.Image")));
            this.tsMultiply.ImageScaling = ToolStripItemImageScaling.None;
            this.tsMultiply.ImageTransparentColor = Color.Magenta;
            this.tsMultiply.Name = "tsMultiply";
            this.tsMultiply.Size = new Size(23, 24);
            this.tsMultiply.Tag = "2";
            this.tsMultiply.Text = "Multiply";
            this.tsMultiply.Click += new EventHandler(this.tsmAddGroup_Click);
            // 
            // tsDivide
            // 
            this.tsDivide.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsDivide.Image = ((Image)(resources.GetObject("tsDivide.Image")));
            this.tsDivide.ImageScaling = ToolStripItemImageScaling.None;
            this.tsDivide.ImageTransparentColor = Color.Magenta;
            this.tsDivide.Name = "tsDivide";
            this.tsDivide.Size = new Size(23, 24);
            this.tsDivide.Tag = "3";
            this.tsDivide.Text = "Divide";
            this.tsDivide.Click += new EventHandler(this.tsmAddGroup_Click);
            // 
            // tsReplace
            // 
            this.tsReplace.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsReplace.Image = ((Image)(resources.GetObject("tsReplace.Image")));
            this.tsReplace.ImageScaling = ToolStripItemImageScaling.None;
            this.tsReplace.ImageTransparentColor = Color.Magenta;
            this.tsReplace.Name = "tsReplace";
            this.tsReplace.Size = new Size(23, 24);
            this.tsReplace.Tag = "4";
            this.tsReplace.Text = "Replace";
            this.tsReplace.Click += new EventHandler(this.tsmAddGroup_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 27);
            // 
            // tsPlot
            // 
            this.tsPlot.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsPlot.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmPlotSeries,
                this.tsmPlotOptions});
            this.tsPlot.Image = ((Image)(resources.GetObject("tsPlot.Image")));
            this.tsPlot.ImageTransparentColor = Color.Magenta;
            this.tsPlot.Name = "tsPlot";
            this.tsPlot.Size = new Size(33, 24);
            this.tsPlot.Text = "Plot";
            // 
            // tsmPlotSeries
            // 
            this.tsmPlotSeries.Image = ((Image)(resources.GetObject("tsmPlotSeries.Image")));
            this.tsmPlotSeries.Name = "tsmPlotSeries";
            this.tsmPlotSeries.Size = new Size(144, 22);
            this.tsmPlotSeries.Text = "Plot Series";
            this.tsmPlotSeries.Click += new EventHandler(this.tsmPlotSeries_Click);
            // 
            // tsmPlotOptions
            // 
            this.tsmPlotOptions.Image = ((Image)(resources.GetObject("tsmPlotOptions.Image")));
            this.tsmPlotOptions.Name = "tsmPlotOptions";
            this.tsmPlotOptions.Size = new Size(144, 22);
            this.tsmPlotOptions.Text = "Plot Options";
            this.tsmPlotOptions.Click += new EventHandler(this.tsmPlotOptions_Click);
            // 
            // tsSmooth
            // 
            this.tsSmooth.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsSmooth.Image = ((Image)(resources.GetObject("tsSmooth.Image")));
            this.tsSmooth.ImageTransparentColor = Color.Magenta;
            this.tsSmooth.Name = "tsSmooth";
            this.tsSmooth.Size = new Size(24, 24);
            this.tsSmooth.Text = "Smooth";
            this.tsSmooth.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 27);
            // 
            // tsImport
            // 
            this.tsImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsImport.Image = ((Image)(resources.GetObject("tsImport.Image")));
            this.tsImport.ImageScaling = ToolStripItemImageScaling.None;
            this.tsImport.ImageTransparentColor = Color.Magenta;
            this.tsImport.Name = "tsImport";
            this.tsImport.Size = new Size(23, 24);
            this.tsImport.Text = "Import";
            this.tsImport.Click += new EventHandler(this.tsImport_Click);
            // 
            // tsExport
            // 
            this.tsExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsExport.Image = ((Image)(resources.GetObject("tsExport.Image")));
            this.tsExport.ImageScaling = ToolStripItemImageScaling.None;
            this.tsExport.ImageTransparentColor = Color.Magenta;
            this.tsExport.Name = "tsExport";
            this.tsExport.Size = new Size(23, 24);
            this.tsExport.Text = "Export";
            this.tsExport.Click += new EventHandler(this.tsExport_Click);
            // 
            // tsDeleteSeries
            // 
            this.tsDeleteSeries.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsDeleteSeries.Image = ((Image)(resources.GetObject("tsDeleteSeries.Image")));
            this.tsDeleteSeries.ImageScaling = ToolStripItemImageScaling.None;
            this.tsDeleteSeries.ImageTransparentColor = Color.Magenta;
            this.tsDeleteSeries.Name = "tsDeleteSeries";
            this.tsDeleteSeries.Size = new Size(23, 24);
            this.tsDeleteSeries.Text = "Delete Series";
            this.tsDeleteSeries.Visible = false;
            this.tsDeleteSeries.Click += new EventHandler(this.tsDeleteSeries_Click);
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Dock = DockStyle.Bottom;
            this.toolStripStatus.ImageScalingSize = new Size(20, 20);
            this.toolStripStatus.Items.AddRange(new ToolStripItem[] {
                this.lblRowCount,
                this.txtSumOfSeries});
            this.toolStripStatus.Location = new Point(0, 405);
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Padding = new Padding(0, 0, 2, 0);
            this.toolStripStatus.Size = new Size(782, 25);
            this.toolStripStatus.TabIndex = 5;
            this.toolStripStatus.Text = "toolStripStatus";
            // 
            // lblRowCount
            // 
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new Size(67, 22);
            this.lblRowCount.Text = "Rows:";
            // 
            // txtSumOfSeries
            // 
            this.txtSumOfSeries.Name = "txtSumOfSeries";
            this.txtSumOfSeries.ReadOnly = true;
            this.txtSumOfSeries.Size = new Size(100, 25);
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.tabSeries);
            this.tabData.Controls.Add(this.tabFormats);
            this.tabData.Controls.Add(this.tabHeader);
            this.tabData.Controls.Add(this.tabParams);
            this.tabData.Dock = DockStyle.Fill;
            this.tabData.Location = new Point(0, 27);
            this.tabData.Name = "tabData";
            this.tabData.SelectedIndex = 0;
            this.tabData.Size = new Size(782, 310);
            this.tabData.TabIndex = 3;
            // 
            // tabSeries
            // 
            this.tabSeries.Controls.Add(this.dataGridViewSeries1);
            this.tabSeries.Location = new Point(4, 22);
            this.tabSeries.Name = "tabSeries";
            this.tabSeries.Padding = new Padding(3);
            this.tabSeries.Size = new Size(774, 284);
            this.tabSeries.TabIndex = 0;
            this.tabSeries.Text = "Time Series";
            this.tabSeries.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSeries1
            // 
            series1HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            series1HeaderStyle.BackColor = SystemColors.Control;
            series1HeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series1HeaderStyle.ForeColor = SystemColors.WindowText;
            series1HeaderStyle.SelectionBackColor = SystemColors.Highlight;
            series1HeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            series1HeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewSeries1.ColumnHeadersDefaultCellStyle = series1HeaderStyle;
            series1CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            series1CellStyle.BackColor = SystemColors.Window;
            series1CellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series1CellStyle.ForeColor = SystemColors.ControlText;
            series1CellStyle.SelectionBackColor = SystemColors.Highlight;
            series1CellStyle.SelectionForeColor = SystemColors.HighlightText;
            series1CellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewSeries1.DefaultCellStyle = series1CellStyle;
            this.dataGridViewSeries1.Dock = DockStyle.Fill;
            this.dataGridViewSeries1.Location = new Point(3, 3);
            this.dataGridViewSeries1.Name = "dataGridViewSeries1";
            this.dataGridViewSeries1.RowHeadersWidth = 51;
            this.dataGridViewSeries1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewSeries1.Size = new Size(768, 278);
            this.dataGridViewSeries1.TabIndex = 4;
            this.dataGridViewSeries1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewSeries1_DataError);
            this.dataGridViewSeries1.KeyDown += new KeyEventHandler(this.dataGridViewSeries1_KeyDown);
            this.dataGridViewSeries1.MouseClick += new MouseEventHandler(this.dataGridViewSeries1_MouseClick);
            // 
            // tabFormats
            // 
            this.tabFormats.Controls.Add(this.dataGridViewSeries2);
            this.tabFormats.Location = new Point(4, 22);
            this.tabFormats.Name = "tabFormats";
            this.tabFormats.Padding = new Padding(3);
            this.tabFormats.Size = new Size(774, 284);
            this.tabFormats.TabIndex = 1;
            this.tabFormats.Text = "Formats";
            this.tabFormats.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSeries2
            // 
            this.dataGridViewSeries2.AllowUserToAddRows = false;
            this.dataGridViewSeries2.AllowUserToDeleteRows = false;
            series2HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            series2HeaderStyle.BackColor = SystemColors.Control;
            series2HeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            series2HeaderStyle.ForeColor = SystemColors.WindowText;
            series2HeaderStyle.SelectionBackColor = SystemColors.Highlight;
            series2HeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            series2HeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewSeries2.ColumnHeadersDefaultCellStyle = series2HeaderStyle;
            series2CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            series2CellStyle.BackColor = SystemColors.Window;
            series2CellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series2CellStyle.ForeColor = SystemColors.ControlText;
            series2CellStyle.SelectionBackColor = SystemColors.Highlight;
            series2CellStyle.SelectionForeColor = SystemColors.HighlightText;
            series2CellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewSeries2.DefaultCellStyle = series2CellStyle;
            this.dataGridViewSeries2.Dock = DockStyle.Fill;
            this.dataGridViewSeries2.Location = new Point(3, 3);
            this.dataGridViewSeries2.Name = "dataGridViewSeries2";
            series2RowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            series2RowHeaderStyle.BackColor = SystemColors.Control;
            series2RowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series2RowHeaderStyle.ForeColor = SystemColors.WindowText;
            series2RowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            series2RowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            series2RowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewSeries2.RowHeadersDefaultCellStyle = series2RowHeaderStyle;
            this.dataGridViewSeries2.RowHeadersWidth = 51;
            this.dataGridViewSeries2.Size = new Size(768, 278);
            this.dataGridViewSeries2.TabIndex = 0;
            this.dataGridViewSeries2.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewSeries2_CellDoubleClick);
            this.dataGridViewSeries2.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewSeries2_CellFormatting);
            this.dataGridViewSeries2.KeyDown += new KeyEventHandler(this.dataGridViewSeries2_KeyDown);
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.txtHeader);
            this.tabHeader.Location = new Point(4, 22);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Padding = new Padding(3);
            this.tabHeader.Size = new Size(774, 284);
            this.tabHeader.TabIndex = 2;
            this.tabHeader.Text = "Header";
            this.tabHeader.UseVisualStyleBackColor = true;
            // 
            // txtHeader
            // 
            this.txtHeader.Dock = DockStyle.Fill;
            this.txtHeader.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtHeader.Location = new Point(3, 3);
            this.txtHeader.Multiline = true;
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new Size(768, 278);
            this.txtHeader.TabIndex = 0;
            this.txtHeader.WordWrap = false;
            // 
            // tabParams
            // 
            this.tabParams.Controls.Add(this.dataGridViewParams);
            this.tabParams.Location = new Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new Padding(3);
            this.tabParams.Size = new Size(774, 284);
            this.tabParams.TabIndex = 3;
            this.tabParams.Text = "Parameters";
            this.tabParams.UseVisualStyleBackColor = true;
            // 
            // dataGridViewParams
            // 
            this.dataGridViewParams.AllowUserToAddRows = false;
            this.dataGridViewParams.AllowUserToDeleteRows = false;
            paramsHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            paramsHeaderStyle.BackColor = SystemColors.Control;
            paramsHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            paramsHeaderStyle.ForeColor = SystemColors.WindowText;
            paramsHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            paramsHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            paramsHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewParams.ColumnHeadersDefaultCellStyle = paramsHeaderStyle;
            this.dataGridViewParams.Columns.AddRange(new DataGridViewColumn[] {
                this.colParamName,
                this.colParamValue});
            this.dataGridViewParams.Dock = DockStyle.Fill;
            this.dataGridViewParams.Location = new Point(3, 3);
            this.dataGridViewParams.Name = "dataGridViewParams";
            this.dataGridViewParams.RowHeadersWidth = 60;
            this.dataGridViewParams.Size = new Size(768, 278);
            this.dataGridViewParams.TabIndex = 1;
            this.dataGridViewParams.KeyDown += new KeyEventHandler(this.dataGridViewParams_KeyDown);
            // 
            // colParamName
            // 
            this.colParamName.DataPropertyName = Constants.HeaderColumnParameterName;
            this.colParamName.HeaderText = Constants.HeaderColumnParameterName;
            this.colParamName.MinimumWidth = 6;
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.Width = 148;
            // 
            // colParamValue
            // 
            this.colParamValue.DataPropertyName = Constants.HeaderColumnValues;
            this.colParamValue.HeaderText = Constants.HeaderColumnValues;
            this.colParamValue.MinimumWidth = 6;
            this.colParamValue.Name = "colParamValue";
            this.colParamValue.Width = 102;
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.tabData);
            this.panelData.Controls.Add(this.toolStripMain);
            this.panelData.Dock = DockStyle.Fill;
            this.panelData.Location = new Point(0, 68);
            this.panelData.Name = "panelData";
            this.panelData.Size = new Size(782, 337);
            this.panelData.TabIndex = 3;
            // 
            // colParamName2
            // 
            this.colParamName2.DataPropertyName = Constants.HeaderColumnParameterName;
            this.colParamName2.HeaderText = Constants.HeaderColumnParameterName;
            this.colParamName2.MinimumWidth = 6;
            this.colParamName2.Name = "colParamName2";
            this.colParamName2.ReadOnly = true;
            this.colParamName2.Width = 148;
            // 
            // colParamValue2
            // 
            this.colParamValue2.DataPropertyName = Constants.HeaderColumnValues;
            this.colParamValue2.HeaderText = Constants.HeaderColumnValues;
            this.colParamValue2.MinimumWidth = 6;
            this.colParamValue2.Name = "colParamValue2";
            this.colParamValue2.Width = 102;
            // 
            // frmDataLayer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(782, 430);
            this.Controls.Add(this.panelData);
            this.Controls.Add(this.toolStripStatus);
            this.Controls.Add(this.panelTop);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmDataLayer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data Series Editor";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmDataLayer_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.frmDataLayer_HelpRequested);
            this.KeyDown += new KeyEventHandler(this.frmDataLayer_KeyDown);
            this.KeyUp += new KeyEventHandler(this.frmDataLayer_KeyUp);
            this.Resize += new EventHandler(this.frmDataLayer_Resize);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nSeer)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripStatus.ResumeLayout(false);
            this.toolStripStatus.PerformLayout();
            this.tabData.ResumeLayout(false);
            this.tabSeries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSeries1)).EndInit();
            this.tabFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSeries2)).EndInit();
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tabParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParams)).EndInit();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
