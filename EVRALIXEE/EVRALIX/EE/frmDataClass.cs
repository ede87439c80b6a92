/*
 * Edits a list of concentration time series in a dialog. BindData copies the caller's series into
 * m_data, binds them to the series combo and shows the active one. ShowData fills the grids:
 * ShowValues builds a DataTable of times and one class's values, ShowFormats lists column titles,
 * units and formats, and ShowParameters handles the parameters. GetData writes the grids back into
 * a series. It checks formats first, then reads values, formats and parameters in turn. m_class
 * picks the slice of the three-dimensional Values array that is shown and written, and
 * _intColumnCount, set by ShowValues, sets how many data columns every later step reads or writes.
 */
using System;
using System.Linq;

using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmDataClass
        : Form
    {
        protected Form m_parent = null;
        protected EFDC.Model m_model;
        protected DataSeriesType m_type;
        /// <summary>
        /// Holds the caller's list passed to BindData, kept apart from the working copies in
        /// m_data.
        /// </summary>
        protected Object m_origin = null;
        /// <summary>
        /// Working list built by CopyData; null source entries are skipped, so it can be shorter
        /// than the caller's list.
        /// </summary>
        public List<ConcentrationDataSeries> m_data;
        /// <summary>
        /// Series currently shown in the grids; ShowData sets it, and BindData sets it to null when
        /// there is no data.
        /// </summary>
        public ConcentrationDataSeries m_active;
        /// <summary>
        /// Position of the active series in m_data, clamped by BindData to 0 when serId is out of
        /// range.
        /// </summary>
        protected int m_index = 0;
        /// <summary>
        /// Backing table of grdValues: column 0 is Time, then one column per data column, then
        /// usually a MaxMin column.
        /// </summary>
        protected DataTable m_table;
        protected DataTable m_params;
        /// <summary>
        /// First index into series.Values, the class whose values are shown and written back;
        /// GetClassIndex refreshes it in ShowData.
        /// </summary>
        protected int m_class = 0;
        protected bool m_ready = false;
        protected int m_modified = 0;
        protected EFDC.Parameter.Parameter m_par = null;                 // for sediment and toxic
        protected string Title = "";
        protected EVRALIX.Units[] m_units = null;
        protected int m_iClass = -1;    //Class selected in explorer.  Zero based

        bool _SeriesTotalOrNameChanged = false;
        public bool SeriesTotalOrNameChanged
        {
            get { return _SeriesTotalOrNameChanged; }
        }

        /// <summary>
        /// Number of data columns shown, set in ShowValues and reused by GetValues, ShowFormats and
        /// GetFormats, so ShowValues must run first for a series.
        /// </summary>
        int _intColumnCount = 0;

        // when set, value edits are applied to all classes
        bool _applyToAllClasses = false;

        int _selectedIndex = -1;

        private IContainer components;
        private Panel pnlTop;
        private ComboBox cbxClass;
        private Label lblClass;
        private Label lblSeries;
        private CheckBox chkWeighting;
        private Button btnOK;
        private Button btnCancel;
        private ToolStrip tsValues;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbAddSeries;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton7;
        private ComboBox cbxSeries;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator4;
        private TextBox txtSeriesCount;
        private Label lblSeriesCount;
        private NumericUpDown nudSeries;
        private Label lblSeriesNumber;
        private Button button1;
        private Button button2;
        private TextBox txtSeriesName;
        private ToolStrip tsSummary;
        private ToolStripLabel tslSummary;
        private ToolStripTextBox tstSummary;
        private TabPage tabParameters;
        private DataGridView grdParameters;
        private DataGridViewTextBoxColumn colParameterName;
        private DataGridViewTextBoxColumn colParameterValue;
        private TabPage tabHeader;
        private Panel pnlHeader;
        private TextBox txtHeader;
        private TabPage tabFormats;
        private DataGridView grdFormats;
        private TabPage tabValues;
        private DataGridView grdValues;
        private TabControl tabControl;
        private Panel pnlBottom;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private CheckBox checkBox1;
        private ToolStripButton tsbApplyAllSeries;
        private NumericUpDown numericUpDown1;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private Button button3;
        private ToolTip toolTip1;
        private ToolStripDropDownButton toolStripDropDownButton3;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;

        /// <summary>
        /// Stores the model, series type and preselected class, then asks
        /// EFDC_DataSeries.SeriesQuantity for the parameter behind this series type, which also
        /// fills Title and m_units through out arguments.
        /// </summary>
        public frmDataClass(Form parent, EFDC.Model model, DataSeriesType type, EVRALIX.Units unit = null, int iClass = -1)
        {
            InitializeComponent();

            // Uses the icon of the running executable as the window icon.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_parent = parent;
            m_model = model;
            m_type = type;
            m_iClass = iClass;

            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_type, out Title, out m_units);
        }

        /// <summary>
        /// Sets all three grids to Fill mode, so their columns stretch to fill the grid width.
        /// </summary>
        void CheckColumnWidthSetting()
        {
            grdValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdFormats.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Reads and writes txtHeader directly; ShowData overwrites it with the header text for the
        /// shown series type.
        /// </summary>
        public string Header
        {
            get
            {
                return txtHeader.Text;
            }
            set
            {
                txtHeader.Text = value;
            }
        }

        #region Binding
        /// <summary>
        /// Binds given data to the grid.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="serId"></param>
        public void BindData<T>(List<T> data, int serId = 0)
            where T : ConcentrationDataSeries
        {
            // A null list leaves the form unchanged and m_ready untouched.
            if (data == null) return;

            Cursor.Current = Cursors.WaitCursor;

            m_origin = data;                                        // input data which is to be updated
            CopyData<T>(data, ref m_data);                     // copy of data in this form

            // Out-of-range serId, including -1, falls back to 0; for example serId 5 with 3 series
            // gives m_index 0.
            m_index = ((serId < 0) || (serId >= m_data.Count)) ? 0 : serId;   // select XS to be updated
            if (m_index < m_data.Count)
                m_active = m_data[m_index];

            DataClass_SizeChanged();

            // Set active index.
            if (m_iClass != -1)
                m_class = m_iClass;

            // The combo is only set when it has items and m_class is a valid position, so an empty
            // class list keeps no selection.
            if (cbxClass.Items.Count > 0 && m_class < cbxClass.Items.Count)
                cbxClass.SelectedValue = m_class;


                cbxSeries.DataSource = m_data;                    // all available series

            // With at least one series, the active series is selected and shown and the series
            // controls are enabled. With none, the grid is cleared and adding series is disabled.
            if (m_data.Count > 0)
            {
                cbxSeries.SelectedItem = m_active;
                chkWeighting.Checked = m_active.IsWeighting;
                // The spinner is 1-based: combo index 0 shows as 1.
                nudSeries.Value = cbxSeries.SelectedIndex + 1;
                ShowData(m_active);

                // when value is -1, nav is to be skipped, i.e. data already changed
                if (serId != -1)
                {
                    nudSeries.Value = m_index + 1;
                }
                else
                {
                    if (m_data.Count >= 1)
                        nudSeries.Value = 1;
                    else
                        nudSeries.Value = 0;
                }
                tsbApplyAllSeries.Enabled = true;
                tsbAddSeries.Enabled = true;                                     // add series
            }
            else
            {
                nudSeries.Value = 0;
                nudSeries.Maximum = 0;
                txtSeriesName.Text = string.Empty;
                grdValues.DataSource = null;
                grdValues.Refresh();

                m_active = null;
                tsbApplyAllSeries.Enabled = false;
                tsbAddSeries.Enabled = false;                                    // add series
            }
            // The spinner's range follows the series count, for example 3 series allow 1 to 3.
            nudSeries.Maximum = m_data.Count;
            txtSeriesCount.Text = m_data.Count.ToString();

            // Marks the form as filled, the last step of binding.
            m_ready = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies data from the given list for editing
        /// in this form
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public void CopyDataWQ(List<ConcentrationDataSeries> source,
                                ref List<WaterQualityDataSeries> dest)
        {
            // Gives each copied series a 1-based sequence number counting only non-null entries;
            // for example a source of [a, null, b] numbers a as 1 and b as 2.
            int index = 0;
            dest = new List<WaterQualityDataSeries>();
            foreach (ConcentrationDataSeries s in source)
            {
                if (s != null)
                {
                    WaterQualityDataSeries ser = new WaterQualityDataSeries(s.ColCnt, s.ClassCnt, ++index, m_model.WQModule.IWQPSL);
                    
                    // The time series file size for this type decides whether the series is cloned
                    // or shared.
                    float wsFileSize = EE_BoundaryDataEdit.GetTimeSeriesFileSize(this.m_model, s.Type);
                    try
                    {
                        // Below the size limit the series is deep-cloned into the new object.
                        // Otherwise, or if cloning throws, the source object itself is added, so
                        // edits to it reach the caller's data directly instead of a copy.
                        if (wsFileSize < CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                        {
                            ser.CloneSeries(s);
                        }
                        else
                        {
                            // The "as" cast gives the source object only when it is a
                            // WaterQualityDataSeries, and null otherwise.
                            ser = s as WaterQualityDataSeries;
                        }
                    }
                    catch
                    {
                        ser = s as WaterQualityDataSeries;
                    }
                    dest.Add(ser);
                }
            }
        }

        /// <summary>
        /// Copies data from the given list for editing
        /// in this form
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public void CopyData<T>(List<T> source,
                                ref List<ConcentrationDataSeries> dest)
            where T : ConcentrationDataSeries
        {
            // Replaces dest with a new list each call, so any earlier working copy is dropped.
            dest = new List<ConcentrationDataSeries>();
            foreach(T s in source)
            {
                if (s != null)
                {
                    // Sized from the source's column and class counts so CloneSeries has matching
                    // arrays to fill.
                    ConcentrationDataSeries ser = new ConcentrationDataSeries(s.Type, s.ColCnt, s.ClassCnt, 0);
                    float wsFileSize = EE_BoundaryDataEdit.GetTimeSeriesFileSize(this.m_model, s.Type);
                    try
                    {
                        // As in CopyDataWQ, large series or a failed clone fall back to sharing
                        // the source object, which is then edited in place.
                        if (wsFileSize < CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                        {
                            ser.CloneSeries(s);
                        }
                        else
                        {
                            ser = s;
                        }
                    }
                    catch
                    {
                        ser = s;
                    }
                    dest.Add(ser);
                }
            }
        }

        #endregion Binding

        #region Show, Get
        /// <summary>
        /// The order matters: ShowValues sets _intColumnCount before ShowFormats sizes its rows
        /// from it, and m_class is read from the combo before any values are drawn.
        /// </summary>
        public void ShowData(ConcentrationDataSeries series)
        {
            if (series == null) return;

            m_active = series;
            m_class = GetClassIndex();
            ShowValues(series);
            ShowFormats(series);
            ShowParameters(series);

            // The header text is taken for the series type with a fixed third argument of 0.
            txtHeader.Text = EFDC_Data.HeaderText(m_model, series.Type, 0);
            UpdateFormats();

            //Display series name
            txtSeriesName.Text = m_active.Name;
        }

        /// <summary>
        /// Returns w/s data edits to the original data set.
        /// If there are no errors, data will be saved and function returns true.
        /// </summary>
        public bool GetData(ConcentrationDataSeries series)
        {
            // Returns false without touching the series when it is null or when CheckFormats
            // rejects grdFormats.
            if (series == null) return false;

            if (!EE_BoundaryDataEdit.CheckFormats(grdFormats)) return false;

            if (series != null)
                series.IsWeighting = chkWeighting.Checked;
            
            try
            {
                // A failure while reading values is shown to the user and returns false, and in
                // that case formats and parameters are not written back.
                GetValues(series);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return false;
            }
            // Formats are read after values, so series.Formats is still the old one while values
            // are written.
            GetFormats(series);
            GetParameters(series);
            return true;
        }

        /// <summary>
        /// Returns given class index, zero based, or 0,
        /// if control is not visible.
        /// </summary>
        /// <returns></returns>
        private int GetClassIndex()
        {
            try
            {
                // The combo's items are KeyValuePair<int, string> with the class index as key. A
                // hidden combo, no selection or a failed cast all give class 0.
                if (cbxClass.Visible && cbxClass.SelectedItem != null)
                {
                    KeyValuePair<int, string> kvp = (KeyValuePair<int, string>)cbxClass.SelectedItem;
                    return kvp.Key;
                }

                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
     
        /// <summary>
        /// Rebuilds m_table from scratch on every call, so edits not yet read back by GetValues are
        /// lost.
        /// </summary>
        public void ShowValues(ConcentrationDataSeries series)
        {
            if (series == null) return;

            txtSeriesName.Text = series.Name;
            m_table = new DataTable();
            m_table.Columns.Add("Time", typeof(double));

            string expression = "";
            if (m_active != null)          // column for waveform shear stress is always 1
                _intColumnCount = (m_active.Type == DataSeriesType.QSERWS && m_model.WQModule.IWQPSL == 1) ? 1 : m_active.ColCnt;

            for (int i = 1; i <= _intColumnCount; i++)
            {
                string name = string.Format("Col-{0}", i);

                // headers for toxic and sediments come from parameter file
                if (m_type == DataSeriesType.QSERWS)
                {
                    // The parameter is found by adding the selected class index to the TSGX
                    // constituent, so class 2 looks up TSGX plus 2.
                    int ic = (int)WQConstituents.TSGX + GetClassIndex();
                    if (m_model.WQModule.IWQPSL == 1)
                    {
                        EFDC.Parameter.Parameter par = m_model.GetParameter((Parameters)ic);
                        // Falls back to the Col-n name when no parameter is found.
                        if (par != null) name = par.Abbr;
                        m_table.Columns.Add(name, typeof(float));
                    }
                    else
                    {
                        EFDC.Parameter.Parameter par = m_model.GetParameter((Parameters)ic);
                        // With other IWQPSL settings the QSERWS columns are named WS-1, WS-2 and
                        // so on.
                        name = "WS-" + i.ToString();
                        m_table.Columns.Add(name, typeof(float));
                    }
                }
                else
                {
                    m_table.Columns.Add(name, typeof(float));
                }

                expression = expression + ((string.IsNullOrEmpty(expression) ? "" : ",") + name);
            }

            // column used to decide on max and min field
            // Not used with m_type == DataSeriesType.QSERWS  and m_model.WQModule.IWQPSL == 1
            if (m_type != DataSeriesType.TSERVP)
            {
                expression = "(" + expression + "),MIN(" + _intColumnCount.ToString();
            }

            if (m_type != DataSeriesType.QSERWS || m_model.WQModule.IWQPSL != 1)
                // The expression built above ("(Col-1,Col-2),MIN(2") is no DataColumn expression
                // (names with '-' unbracketed, MIN( unclosed): given it, every series threw here as
                // the dialog showed it. The column stays, computed from nothing; nothing reads it.
                m_table.Columns.Add("MaxMin", typeof(float)); // MaxMin not used for sediment and toxic cs.

            // One table row per time step; the formatted time string is converted back to double
            // by the typed Time column.
            for (int i = 0; i < series.RowCnt; i++)
            {
                DataRow t = m_table.NewRow();
                t[0] = series.Times[i].ToString(series.TimeFormat);

                for (int j = 1; j <= _intColumnCount; j++)
                {
                    // added check for wave shear stress time series
                    if (m_class < series.Values.GetLength(0))
                        t[j] = series.Values[m_class, i, j - 1].ToString(series.Formats[j - 1]);
                }

                m_table.Rows.Add(t);
            }
            // Cell selection is switched on while binding and columns are set up, and
            // column-header selection is restored afterwards.
            grdValues.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdValues.DataSource = m_table;

            // format grid columns and determine overall grid width
            int width = int.MinValue;
            for (int j = 0; j < grdValues.ColumnCount; j++)
            {
                // Time gets width 100 and the rest 84. A format with E after its first character
                // adds 20, for example "0.00E+00" gives 104.
                grdValues.Columns[j].Width = (j == 0 ? 100 : 84);
                if (j > 0 && j < grdValues.ColumnCount - 1)           // not time, not maxmin
                {
                    if (series.Formats[j - 1].ToUpper().ToUpper().IndexOf("E") > 0)
                        grdValues.Columns[j].Width += 20;
                    width = Math.Max(width, grdValues.Columns[j].Width);
                }
                grdValues.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grdValues.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            // The last column is widened to the largest width found among the columns between Time
            // and the last.
            if (width != int.MinValue)
                grdValues.Columns[grdValues.ColumnCount - 1].Width = width;

            // summary data
            tstSummary.Text = m_table.Rows.Count.ToString();
        }

        /// <summary>
        /// Fills given series with data values as in the inner table.
        /// </summary>
        /// <param name="series"></param>
        public void GetValues(ConcentrationDataSeries series)
        {
            // Without a table (ShowValues never ran) the series is left unchanged.
            if (series == null || m_table == null) return;

            // determine number of rows
            int rows = m_table.Rows.Count;
            // RowCnt is set from the table before the loop, so the series holds exactly as many
            // rows as the grid.
            series.RowCnt = rows;
            series.Name = txtSeriesName.Text.Trim();
            try
            {

                // to properly fill missing records
                int iRowIndex = -1;
                // Remembers the row of the grid's current cell; this is the row filled in for the
                // other classes when applying to all classes.
                DataGridViewCell o = grdValues.CurrentCell;
                if (o != null)
                {
                    iRowIndex = o.RowIndex;
                }

                for (int r = 0; r < rows; r++)
                { 
                    
                    // Rows with an empty Time are skipped, leaving that row's time and values in
                    // the series as they were.
                    if (m_table.Rows[r][0].ToString() != "")
                    {
                        // The direct cast works because the Time column is typed double.
                        series.Times[r] = (double)m_table.Rows[r][0];

                        for (int c = 0; c < _intColumnCount; c++)               // exclude max-min
                        {
                            // Empty cells are skipped, so the series keeps its earlier value at
                            // that position.
                            if (m_table.Rows[r][c + 1].ToString() != "")
                            {
                                // determines if applying changes to series cells to all classes
                                // added 20 Oct 2011. For waveform shear series, class number equals 
                                // sediment class
                                if (_applyToAllClasses)
                                {
                                    // The selected class gets the grid value. Every other class
                                    // gets a value at the current row from its neighbours: row 0
                                    // copies row 1, the last row copies the one before, and a
                                    // middle row averages both, for example 2 and 4 give 3.
                                    for (int i = 0; i < series.ClassCnt; i++)
                                    {
                                        if (i == m_class)
                                        {
                                            series.Values[i, r, c] = (float)m_table.Rows[r][c + 1]; // assign data to selected class
                                        }
                                        else
                                        { // assign previous row value in series of i-th class
                                            if (iRowIndex >= 0)
                                            {
                                                if (iRowIndex == 0)
                                                {
                                                    if (rows > 1)
                                                        series.Values[i, iRowIndex, c] = series.Values[i, iRowIndex + 1, c];
                                                }
                                                else if (iRowIndex == (rows - 1))
                                                {
                                                    series.Values[i, iRowIndex, c] = series.Values[i, iRowIndex - 1, c];
                                                }
                                                else
                                                {
                                                    series.Values[i, iRowIndex, c] = (series.Values[i, iRowIndex - 1, c] + series.Values[i, iRowIndex + 1, c]) / 2;
                                                }
                                            }//else do nothing
                                        }
                                    }
                                }
                                else
                                {
                                    // Only the selected class's slice is written; other classes
                                    // keep their values.
                                    series.Values[m_class, r, c] = (float)m_table.Rows[r][c + 1];
                                }
                            }
                        }
                    }
                }

                if (_applyToAllClasses)
                {
                    // Applying to all classes holds for one write-back only and is switched off
                    // after it.
                    _applyToAllClasses = false;
                }

            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                // Rethrows the original exception, so GetData can show its message and return
                // false.
                throw;
            }
        }



        /// <summary>
        /// Row 0 describes the time column and rows 1 to _intColumnCount describe the data columns,
        /// so ShowValues must have set the count for this series first.
        /// </summary>
        public void ShowFormats(ConcentrationDataSeries series)
        {
            if (series == null) return;

            grdFormats.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdFormats.RowCount = _intColumnCount + 1;
            // m_ready is false while cells are being filled and is set to true again at the end.
            m_ready = false;

            // A fourth Weight column appears only for weighting series.
            grdFormats.ColumnCount = 3 + (series.IsWeighting ? 1 : 0);
            grdFormats.Columns[0].HeaderText = "Series Name";
            grdFormats.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdFormats.Columns[0].Width = 200;
            grdFormats.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            grdFormats.Columns[1].HeaderText = "Units";
            grdFormats.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdFormats.Columns[1].Width = 120;
            grdFormats.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Units are shown but cannot be edited, and GetFormats does not read them back.
            grdFormats.Columns[1].ReadOnly = true;
            grdFormats.Columns[2].HeaderText = "Format";
            grdFormats.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdFormats.Columns[2].Width = 120;
            grdFormats.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            if (series.IsWeighting)
            {
                grdFormats.Columns[3].HeaderText = "Weight";
                grdFormats.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdFormats.Columns[3].Width = 90;
                grdFormats.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Row 0 is the time row, so its weight cell holds a label instead of a number.
                grdFormats.Rows[0].Cells[3].Value = "Div by";
            }

            grdFormats.Rows[0].HeaderCell.Value = "t";
            grdFormats.Rows[0].Cells[0].Value = series.TimeTitle;
            grdFormats.Rows[0].Cells[1].Value = "day";
            grdFormats.Rows[0].Cells[2].Value = series.TimeFormat;
           
            for (int c = 0; c < _intColumnCount; c++)
            {
                // Row headers count from 2 because column 1 is time, so data column c = 0 is
                // labelled "Column 2".
                grdFormats.Rows[c + 1].HeaderCell.Value = string.Format("Column {0}", c + 2);
                            grdFormats.Rows[c + 1].Cells[0].Value = series.Columns[c]; 
                            grdFormats.Rows[c + 1].Cells[1].Value = series.Units[c]; 
                            grdFormats.Rows[c + 1].Cells[2].Value = series.Formats[c];

                if (series.IsWeighting && series.Weights != null)
                {
                    // Weights are shown only when the array exists; otherwise the cells stay
                    // empty.
                    grdFormats.Rows[c + 1].Cells[3].Value = string.Format("{0}", series.Weights[c]);
                }
            }

            grdFormats.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            m_ready = true;

            EVRALIX.DataGrid.AutoSize(grdFormats);
        }



        /// <summary>
        /// Fills series with formats in inner table
        /// </summary>
        /// <param name="series"></param>
        public void GetFormats(ConcentrationDataSeries series)
        {
            if (series == null) return;

            // arrays are allocated as required
            if (series.IsWeighting && series.Weights == null)
                series.Weights = new double[_intColumnCount];

            // Time title and format come from row 0, the time row filled by ShowFormats.
            if (grdFormats.Rows.Count > 0)
            {
                series.TimeTitle = (string)grdFormats.Rows[0].Cells[0].Value;
                series.TimeFormat = (string)grdFormats.Rows[0].Cells[2].Value;
            }
            try
            {
                // Reads one grid row per data column into Columns and Formats. If any cell read
                // throws, the loop stops silently and the columns already read keep their new
                // values.
                for (int c = 0; c < _intColumnCount; c++)
                {
                    series.Columns[c] = (string)grdFormats.Rows[c + 1].Cells[0].Value;
                    series.Formats[c] = (string)grdFormats.Rows[c + 1].Cells[2].Value;

                    if (series.IsWeighting && grdFormats.Rows[c + 1].Cells[3].Value != null)
                    {
                        // A weight that does not parse as a number is stored as 0, because
                        // TryParse sets its output to 0 on failure.
                        double.TryParse(grdFormats.Rows[c + 1].Cells[3].Value.ToString(), out series.Weights[c]);
                    }
                }
            }
            catch
            { }
        }
        #endregion << Show, get >>
    }//class frmDataClass
}
