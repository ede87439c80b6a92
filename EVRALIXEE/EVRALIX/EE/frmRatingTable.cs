/*
 * Edits the model's rating-curve lookup tables in a dialog. A series chosen in the combo box, the
 * series number box or the count box is displayed by ShowValues, which passes it to ShowTable for
 * the values grid, ShowFormats for the level lists and ShowValueParam for the location and time
 * parameters. Grid edits flow back into the series through SetParameter, which runs on each cell
 * edit, before plotting, before the input type changes and on OK. A series is either a values
 * table (InType below 2: a level column from HU and one flow column per layer from
 * QCTL[layer,row,0]) or a stage-flow table (InType 2 or more: rows at HU levels, columns at HD
 * levels, cells in QCTL[layer,row,col]). _Data holds the series listed in the combo box and
 * _Series the one on display; creating, deleting or recounting series rebuilds _Data and updates
 * m_model.STRSER. Several handlers act only when their control has focus, so the programmatic
 * updates made while showing a series do not re-enter them.
 */
using Microsoft.VisualBasic.Compatibility.VB6;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmRatingTable : Form
    {
        #region "Declarations"

        // ReSharper disable once InconsistentNaming
        public bool isLevel;
        /// <summary>
        /// Axis titles that PlotSeries puts on the Y (level) and X (flow) axes of every chart
        /// series it builds.
        /// </summary>
        public string YTitle = "Elevation [m]";
        public string XTitle = "Flow [cfs]";

        /// <summary>
        /// The series on display; SetParameter writes the grid back into this object, so it must be
        /// the same instance the grid was drawn from.
        /// </summary>
        private EFDC.LookupTableDataSeries _Series;
        protected Form m_parent;
        protected EFDC.Model m_model;
        /// <summary>
        /// Passed to the plot form as its series group type in PlotTS.
        /// </summary>
        protected EFDC.DataSeriesType m_type = EFDC.DataSeriesType.Wind;
        // ReSharper disable once InconsistentNaming
        private bool _seriesTotalOrNameChanged;
        // ReSharper disable once InconsistentNaming
        private List<EFDC.LookupTableDataSeries> _Data;
        /// <summary>
        /// The series last shown in the parameter grid, kept by ShowValueParam.
        /// </summary>
        private EFDC.EFDC_DataSeries m_dataP;
        /// <summary>
        /// Index of the current series in _Data, set by the constructor, NewSeries, CmdDelete and
        /// nudSeries; -1 makes ShowValues select the first series number instead of looking the
        /// series up.
        /// </summary>
        protected int m_index;
        /// <summary>
        /// Cleared while CmdDelete rebinds the combo box and set again when it is done.
        /// </summary>
        protected bool m_ready;
        #endregion

        #region "Properties"

        public EFDC.LookupTableDataSeries Series
        {
            get { return _Series; }
            set { _Series = value; }
        }

        /// <summary>
        /// Read-only view of the same list that LstDataSeries can replace.
        /// </summary>
        public List<EFDC.LookupTableDataSeries> Data
        {
            get { return _Data; }
        }

        /// <summary>
        /// Set when a series is created or deleted, the series count is changed, or the user types
        /// in the name box, so a caller can learn after the dialog closes that the list or a name
        /// changed.
        /// </summary>
        public bool SeriesTotalOrNameChanged
        {
            get { return _seriesTotalOrNameChanged; }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Refills both the combo box and _Data from the given list, one entry per series in the
        /// same order, so combo index i and _Data[i] stay the same series. _Data is cleared before
        /// the argument is read, so the argument must not be _Data itself; callers pass a copy, a
        /// deep clone or m_model.STRSER.
        /// </summary>
        public void BindToDataSeriesComboBox<T>(List<T> DataSeriesTemp, T selectedDataSeries) where T : EFDC.LookupTableDataSeries
        {
            this.cboSeries.Items.Clear();
            _Data.Clear();
            foreach (T dataSeries in DataSeriesTemp)
            {
                EFDC.LookupTableDataSeries dataSeries1 = dataSeries;
                ComboboxItem selectItem = new ComboboxItem();
                selectItem.Text = dataSeries1.Name;
                selectItem.Value = dataSeries1.Name;
                this.cboSeries.Items.Add(selectItem);
                _Data.Add(dataSeries1);
            }
            // With a null selection the combo text and _Series are left as they were.
            if (selectedDataSeries != null)
            {
                this.cboSeries.Text = selectedDataSeries.Name;
                this._Series = selectedDataSeries;
            }
        }

        /// <summary>
        /// idx is kept as m_index; the series list starts empty until BindToDataSeriesComboBox or
        /// LstDataSeries fills it.
        /// </summary>
        public frmRatingTable(Form parent, EFDC.Model model, int idx = 0)
        {
            InitializeComponent();
            // Uses the icon of the running executable as the form icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_parent = parent;
            m_model = model;
            m_index = idx;
            _Data = new List<EFDC.LookupTableDataSeries>();
        }

        /// <summary>
        /// Makes the columns of all three grids share the grid width instead of keeping their fixed
        /// widths.
        /// </summary>
        private void evenspreaD()
        {
            dgvValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvFormats.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_ValueParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public string Header
        {
            get { return txt_Header.Text; }
            set { txt_Header.Text = value; }
        }

        /// <summary>
        /// Setting this replaces the list the combo index refers to without rebuilding the combo
        /// box.
        /// </summary>
        public List<EFDC.LookupTableDataSeries> LstDataSeries
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Displays one series in every tab and syncs the selection controls to it. The series
        /// number is one-based: the third series in _Data gives FindIndex 2 and a value of 3, and a
        /// series missing from _Data gives -1 + 1 = 0. The range is set before the null check, so a
        /// null series still updates the range but leaves the grids unchanged.
        /// </summary>
        public void ShowValues(EFDC.LookupTableDataSeries series)
        {
            this.nudSeries.Minimum = 0;
            this.nudSeries.Maximum = _Data.Count;

            if (series == null) { return; }
            Cursor.Current = Cursors.WaitCursor;

            _Series = series;
            cboSeries.SelectedValue = _Series.Name;
            txtSeriesName.Text = _Series.Name;
            txtSeriesCount.Text = _Data.Count.ToString();

            // When m_index is -1 the number box shows 1 if any series exist, else 0, without
            // looking the series up.
            if (m_index != -1)
            {
                this.nudSeries.Value = (_Data.FindIndex(item => item.Name == _Series.Name)) + 1;
            }
            else
            {
                if (_Data.Count >= 1)
                {
                    this.nudSeries.Value = 1;
                }
                else
                {
                    this.nudSeries.Value = 0;
                }
            }
            // Narrowing the layer range can move nudLayer.Value into range, which raises
            // nudLayer_ValueChanged and redraws the table before the explicit ShowTable call
            // below.
            nudLayer.Minimum = 1;
            nudLayer.Maximum = _Series.LyrCnt;
            nudLayer.Increment = 1;

            ShowTable(chk_Total.Checked, (int)nudLayer.Value);

            ShowValueParam(_Series);
            ShowFormats(_Series);
        }

        /// <summary>
        /// Rebuilds dgvValues from _Series, which must not be null. In values mode a true flag
        /// shows every layer side by side, and in stage-flow mode it shows the sum over layers;
        /// false shows only the one-based layer passed in. Setting the radio buttons here does not
        /// trigger their handlers, because those act only when the button has focus.
        /// </summary>
        private void ShowTable(bool radTotalChecked, int layer)
        {
            // radTotalChecked: true to show totals, false to show by layer

            Double total = 0;

            dgvValues.DataSource = null;

            // Values mode: with LyrCnt 3 and all layers, the grid gets 4 columns, "Level (m)",
            // "Lyr 1", "Lyr 2" and "Lyr 3"; with one layer it gets 2 columns.
            if (_Series.InType < 2)
            {
                radValues.Checked = true;
                if (radTotalChecked)
                {
                    dgvValues.ColumnCount = _Series.LyrCnt + 1;
                }
                else
                {
                    dgvValues.ColumnCount = 2;
                }

                dgvValues.Columns[0].HeaderText = "Level (m)";
                dgvValues.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvValues.Columns[0].Width = 81;
                if (radTotalChecked)
                {
                    for (int i = 0; i < _Series.LyrCnt; i++)
                    {
                        dgvValues.Columns[i + 1].HeaderText = $@"Lyr {i + 1}";
                        dgvValues.Columns[i + 1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvValues.Columns[i + 1].Width = 64;
                    }
                }
                else
                {
                    dgvValues.Columns[1].HeaderText = $@"Lyr {layer}";
                    dgvValues.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvValues.Columns[1].Width = 64;
                }

                foreach (DataGridViewColumn column in dgvValues.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // With RowCnt 0 the row count is left as it was and no row is filled.
                if (_Series.RowCnt > 0) { dgvValues.RowCount = _Series.RowCnt; }
                for (int i = 0; i < _Series.RowCnt; i++)
                {
                    dgvValues.Rows[i].HeaderCell.Value = $@"Row {i + 1}";
                    dgvValues.Rows[i].Cells[0].Value = _Series.HU[i];
                    if (radTotalChecked)
                    {
                        // Values tables keep flows in plane 0 of QCTL's third index.
                        for (int j = 0; j < _Series.LyrCnt; j++) { dgvValues.Rows[i].Cells[j + 1].Value = _Series.QCTL[j, i, 0]; }
                    }
                    else
                    {
                        dgvValues.Rows[i].Cells[1].Value = _Series.QCTL[layer - 1, i, 0];
                    }
                }
            }
            else
            {
                // Stage-flow mode: headers get a plain control background so the level values in
                // row and column headers stand out from the data cells.
                radStageFlow.Checked = true;
                dgvValues.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                dgvValues.RowHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                dgvValues.EnableHeadersVisualStyles = false;

                // A stage-flow series with no HD yet gets a square table: HD takes a copy of the
                // levels in HU, and QCTL is resized to LyrCnt x RowCnt x RowCnt. For example
                // 4 levels in HU give 4 columns whose headers equal the row levels.
                if (_Series.HD == null && _Series.RowCnt != 0)
                {
                    _Series.ColCnt = _Series.RowCnt;
                    _Series.HD = new float[_Series.RowCnt];
                    // This assignment replaces the array allocated on the line above with a copy of
                    // HU, so HD starts with the row levels but is a separate array.
                    _Series.HD = (float[])_Series.HU?.Clone();
                    ArrayResize.Resize3D(ref _Series.QCTL, _Series.LyrCnt, _Series.RowCnt, _Series.ColCnt);
                }

                // Column headers are the HD levels, one column per entry.
                if (_Series.HD != null)
                {
                    dgvValues.ColumnCount = _Series.HD.Length;
                    for (int i = 0; i < _Series.HD.Length; i++)
                    {
                        dgvValues.Columns[i].HeaderText = $@"{_Series.HD[i]}";
                        dgvValues.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvValues.Columns[i].Width = 64;
                    }
                }

                foreach (DataGridViewColumn column in dgvValues.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                // RowCnt is forced to match the length of HU, and QCTL is resized to match, before
                // rows are drawn; with no HU at all nothing more is drawn and the header text is
                // not refreshed.
                if (_Series.HU != null)
                {
                    if (_Series.RowCnt < 1 || _Series.RowCnt != _Series.HU.GetLength(0))
                    {
                        _Series.RowCnt = _Series.HU.GetLength(0);
                        ArrayResize.Resize3D(ref _Series.QCTL, _Series.LyrCnt, _Series.RowCnt, _Series.ColCnt);
                    }
                }
                else { return; }

                dgvValues.RowCount = _Series.RowCnt;
                for (int i = 0; i < _Series.RowCnt; i++)
                {
                    dgvValues.Rows[i].HeaderCell.Value = $@"{_Series.HU[i]}";
                    dgvValues.Rows[i].HeaderCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    for (int j = 0; j < _Series.ColCnt; j++)
                    {
                        // Each cell shows the sum over all layers or the value of one layer; with
                        // LyrCnt 2 and layer values 1.5 and 2 the total shows "3.5". Cells hold
                        // strings, which SetParameter parses back.
                        total = 0;
                        if (radTotalChecked)
                        {
                            for (int k = 0; k < _Series.LyrCnt; k++) { total = total + _Series.QCTL[k, i, j]; }
                        }
                        else
                        {
                            total = _Series.QCTL[layer - 1, i, j];
                        }
                        dgvValues.Rows[i].Cells[j].Value = $@"{total}";
                    }
                }
            }
            // The header tab is regenerated from the model and series type each time, overwriting
            // any text typed there.
            txt_Header.Text = EFDC.EFDC_Data.HeaderText(m_model, _Series.Type, EFDC.Constants.InputFormat.EEMS10);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills the Formats tab. Values tables get a Parameter/Units/Format row per column
        /// description, with ColCnt + 1 rows and filling stopping at the grid's row count;
        /// stage-flow tables get one row per level, with HU in the first column and HD in the
        /// second, the two lists that dgvFormats_CellValueChanged edits.
        /// </summary>
        public void ShowFormats(EFDC.LookupTableDataSeries series)
        {
            if (series.InType < 2)
            {
                dgvFormats.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dgvFormats.RowCount = series.ColCnt + 1;
                dgvFormats.ColumnCount = 3;
                dgvFormats.Columns[0].HeaderText = @"Parameter";
                dgvFormats.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFormats.Columns[0].Width = 81;
                dgvFormats.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvFormats.Columns[1].HeaderText = @"Units";
                dgvFormats.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFormats.Columns[1].Width = 64;
                dgvFormats.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvFormats.Columns[2].HeaderText = @"Format";
                dgvFormats.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFormats.Columns[2].Width = 64;
                dgvFormats.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

                for (int i = 0; i < series.Columns.Length; i++)
                {
                    if (i >= dgvFormats.RowCount) { break; }
                    // Format rows are labelled from "Row 2" on, one more than their grid index.
                    dgvFormats.Rows[i].HeaderCell.Value = $@"Row {i + 2}";
                    dgvFormats.Rows[i].Cells[0].Value = series.Columns[i];
                    dgvFormats.Rows[i].Cells[1].Value = series.Units[i];
                    dgvFormats.Rows[i].Cells[2].Value = series.Formats[i];
                }
            }
            else
            {
                dgvFormats.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // With RowCnt 0 the existing rows are kept.
                if (series.RowCnt > 0) { dgvFormats.RowCount = series.RowCnt; }
                dgvFormats.ColumnCount = 2;
                dgvFormats.Columns[0].HeaderText = "Level (m)";
                dgvFormats.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFormats.Columns[0].Width = 81;
                dgvFormats.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvFormats.Columns[1].HeaderText = "Level (m)";
                dgvFormats.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFormats.Columns[1].Width = 81;
                dgvFormats.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                for (int i = 0; i < series.RowCnt; i++)
                {
                    dgvFormats.Rows[i].HeaderCell.Value = $@"Row {i + 1}";
                    if (_Series.HU != null)
                    {
                        dgvFormats.Rows[i].Cells[0].Value = _Series.HU[i];
                    }
                    if (_Series.HD != null)
                    {
                        dgvFormats.Rows[i].Cells[1].Value = _Series.HD[i];
                    }
                }
            }
            DataGrid.AutoSize(dgvFormats);
        }

        public void GetFormats(EFDC.EFDC_DataSeries series)
        {

        }

        public void UpdateFormats()
        {
        }

        /// <summary>
        /// Shows six fixed parameters of the series; ReadValueParams reads them back by the same
        /// row positions, 0 to 5, so the row order here must not change.
        /// </summary>
        public void ShowValueParam(EFDC.EFDC_DataSeries series)
        {
            if (series == null)
            {
                return;
            }
            m_dataP = series;
            dgv_ValueParams.RowCount = 6;
            dgv_ValueParams.Rows[0].Cells[0].Value = @"Longitude";
            dgv_ValueParams.Rows[0].Cells[1].Value = m_dataP.Longitude.ToString(EFDC.Settings.LengthFormat);
            dgv_ValueParams.Rows[0].Cells[1].ToolTipText = "Global Longitude Style Parameter Value";
            dgv_ValueParams.Rows[1].Cells[0].Value = @"Latitude";
            dgv_ValueParams.Rows[1].Cells[1].Value = m_dataP.Latitude.ToString(EFDC.Settings.LengthFormat);
            dgv_ValueParams.Rows[1].Cells[1].ToolTipText = "Global Latitude Style Parameter Value";
            dgv_ValueParams.Rows[2].Cells[0].Value = @"X-Coordinates";
            dgv_ValueParams.Rows[2].Cells[1].Value = m_dataP.X.ToString(EFDC.Settings.LengthFormat);
            dgv_ValueParams.Rows[2].Cells[1].ToolTipText = "Global X-Coordinates Style Parameter Value";
            dgv_ValueParams.Rows[3].Cells[0].Value = @"Y-Coordinates";
            dgv_ValueParams.Rows[3].Cells[1].Value = m_dataP.Y.ToString(EFDC.Settings.LengthFormat);
            dgv_ValueParams.Rows[3].Cells[1].ToolTipText = "Global Y-Coordinates Style Parameter Value";
            dgv_ValueParams.Rows[4].Cells[0].Value = @"Time Scale";
            dgv_ValueParams.Rows[4].Cells[1].Value = m_dataP.TimeScale.ToString(EFDC.Settings.TimeFormat);
            dgv_ValueParams.Rows[4].Cells[1].ToolTipText = "Global Time Scale Style Parameter Value";
            dgv_ValueParams.Rows[5].Cells[0].Value = @"Time Offset";
            dgv_ValueParams.Rows[5].Cells[1].Value = m_dataP.TimeOffset.ToString(EFDC.Settings.TimeFormat);
            dgv_ValueParams.Rows[5].Cells[1].ToolTipText = "Global Time Offset Style Parameter Value";
            for (int i = 0; i < dgv_ValueParams.RowCount; i++)
            {
                dgv_ValueParams.Rows[i].HeaderCell.Value = $@"Param {i + 1}";
            }
        }

        /// <summary>
        /// Reads the six parameters back from the grid; each one falls back to its current value
        /// when its text does not parse. Any exception, such as a cell with no value, is swallowed
        /// and stops the reading at that row, leaving the later fields unchanged.
        /// </summary>
        private void ReadValueParams(EFDC.EFDC_DataSeries a)
        {
            try
            {
                a.Longitude = Utilities.ParseDbl(dgv_ValueParams.Rows[0].Cells[1].Value.ToString(), a.Longitude);
                a.Latitude = Utilities.ParseDbl(dgv_ValueParams.Rows[1].Cells[1].Value.ToString(), a.Latitude);
                a.X = Utilities.ParseDbl(dgv_ValueParams.Rows[2].Cells[1].Value.ToString(), a.X);
                a.Y = Utilities.ParseDbl(dgv_ValueParams.Rows[3].Cells[1].Value.ToString(), a.Y);
                a.TimeScale = Utilities.ParseDbl(dgv_ValueParams.Rows[4].Cells[1].Value.ToString(), a.TimeScale);
                a.TimeOffset = Utilities.ParseDbl(dgv_ValueParams.Rows[5].Cells[1].Value.ToString(), a.TimeOffset);
            }
            catch { }
        }

        /// <summary>
        /// Converts a sequence of objects into a table of strings using reflection. Columns come
        /// from the properties of the first element, and every element is read with that property
        /// list, so the elements are expected to share it. Null property values leave the cell
        /// empty, and an empty sequence gives a table with no columns and no rows.
        /// </summary>
        private DataTable ToDataTable(IEnumerable a)
        {
            System.Reflection.PropertyInfo[] b = null;

            DataTable tbl = new DataTable();

            foreach (System.Object rec in a)
            {
                b = rec.GetType().GetProperties();

                for (int i = 0; i < b.Length; i++)
                {
                    tbl.Columns.Add(b[i].Name);
                }
                break;
            }

            foreach (System.Object rec in a)
            {
                DataRow dr = tbl.NewRow();

                for (int i = 0; i < b.Length; i++)
                {
                    object val = rec.GetType().InvokeMember(b[i].Name, System.Reflection.BindingFlags.GetProperty, null, rec, null);

                    if (val != null) { dr[i] = val.ToString(); }
                }

                tbl.Rows.Add(dr);
            }
            return tbl;
        }

        /// <summary>
        /// Writes the values grid back into the series and is called before any step that redraws
        /// or replaces the series. It does nothing for a null series or a grid with fewer than 2
        /// rows. A last row whose first cell is empty is not counted, so 6 grid rows with a blank
        /// last row give RowCnt 5.
        /// </summary>
        private void SetParameter(EFDC.LookupTableDataSeries series)
        {
            if (series == null || dgvValues.RowCount < 2) { return; }

            Cursor.Current = Cursors.WaitCursor;

            series.Name = txtSeriesName.Text;
            series.RowCnt = dgvValues.RowCount;
            if (dgvValues.Rows[dgvValues.RowCount - 1].Cells[0].Value == null) { series.RowCnt = dgvValues.RowCount - 1; }
            if (series.InType < 2)
            {
                // Rows whose level cell is empty are skipped, so their HU and QCTL entries keep
                // their old values.
                for (int i = 0; i < dgvValues.RowCount; i++)
                {
                    if (dgvValues.Rows[i].Cells[0].Value != null)
                    {
                        series.HU[i] = Utilities.ParseFlt(dgvValues.Rows[i].Cells[0].Value.ToString(), series.HU[i]);
                        for (int j = 0; j < series.LyrCnt; j++)
                        {
                            // With one layer shown, only that layer is read, from column 1.
                            if (!chk_Total.Checked && j != (int)nudLayer.Value - 1) { continue; }
                            // With all layers shown, layer j is read from column j + 1; with layer
                            // 2 alone, only j = 1 is read, from column 1. An empty flow cell
                            // stores 0.
                            int c = chk_Total.Checked ? j + 1 : 1;
                            series.QCTL[j, i, 0] = dgvValues.Rows[i].Cells[c].Value != null
                                ? Utilities.ParseFlt(dgvValues.Rows[i].Cells[c].Value.ToString(),
                                    series.QCTL[j, i, 0])
                                : 0;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < dgvValues.RowCount; i++)
                {
                    if (dgvValues.Rows[i].Cells[0].Value == null) { continue; }
                    for (int j = 0; j < dgvValues.ColumnCount; j++)
                    {
                        // Stage-flow cells are written only into the layer chosen in nudLayer,
                        // and nothing is written when the grid showed layer totals; columns past
                        // ColCnt are skipped so QCTL is never indexed out of range.
                        if (j >= series.ColCnt || nudLayer.Value <= 0 || chk_Total.Checked) { continue; }
                        series.QCTL[(int)nudLayer.Value - 1, i, j] = dgvValues.Rows[i].Cells[j].Value != null
                            ? Utilities.ParseFlt(dgvValues.Rows[i].Cells[j].Value.ToString(),
                                series.QCTL[(int)nudLayer.Value - 1, i, j])
                            : 0;
                    }
                }
            }
            // The model's count of these series is refreshed from STRSER on each save.
            m_model.NQCTLT = m_model.STRSER.Count;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so the grid is saved here before the
        /// dialog closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SetParameter(_Series);
        }

        /// <summary>
        /// The edit toolbar acts only on the Table Data tab (index 0). Returning to that tab
        /// redraws it, so level edits made on the Formats tab appear.
        /// </summary>
        private void tab_optionsDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            tsEdit.Enabled = tab_optionsDetails.SelectedIndex == 0;
            if (tab_optionsDetails.SelectedIndex == 0)
            {
                ShowTable(chk_Total.Checked, (int)nudLayer.Value);
            }
        }

        /// <summary>
        /// Opens the parameter dialog modally, centered on the parent form, and then reselects the
        /// series by name in case the dialog renamed it.
        /// </summary>
        private void EditSeriesParams_Click(object sender, EventArgs e)
        {
            if (_Series == null) { return; }
            frmDataParam frm = new frmDataParam();
            frm.ShowValues(_Series);
            Utilities.SetControlCenter(m_parent, frm);
            frm.ShowDialog(m_parent);
            cboSeries.SelectedValue = _Series.Name;
        }

        private void CmdEditCopy_Click(object sender, EventArgs e)
        {
            if (tab_optionsDetails.SelectedIndex == 0)
            {
                DataGrid.CopyToClipboard(dgvValues);

            }
        }

        private void CmdEditPaste_Click(object sender, EventArgs e)
        {
        }

        private void CmdEditInsert_Click(object sender, EventArgs e)
        {
            if (tab_optionsDetails.SelectedIndex == 0)
            {
                DataGrid.InsertEntireRows(dgvValues);
            }
        }

        private void CmdEditDelete_Click(object sender, EventArgs e)
        {
            if (tab_optionsDetails.SelectedIndex == 0)
            {
                DataGrid.DeleteEntireRows(dgvValues);
            }
        }

        /// <summary>
        /// The button's Tag string ("0" to "4" in the designer) is converted to the operator. The
        /// constant comes from txtMathValue, and text that does not parse gives 0. Any failure in
        /// the math step is swallowed.
        /// </summary>
        private void CmdEditMath_Click(object sender, EventArgs e)
        {
            DataGrid.MathOperator operatorU = (DataGrid.MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
            if (tab_optionsDetails.SelectedIndex == 0)
            {
                try
                {
                    double valueN = Utilities.ParseDbl(txtMathValue.Text, 0);
                    DataGrid.MathManipulation(dgvValues, operatorU, valueN, _Series.Formats);
                }
                catch
                {
                }
            }
        }

        private void btnConvertUnits_Click(object sender, EventArgs e)
        {
        }

        private void btnConvertToMetric_Click(object sender, EventArgs e)
        {
        }

        private void btnConvertToEnglish_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The layer box is enabled only while the all-layers box is unchecked.
        /// </summary>
        private void chk_Total_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_Total.Checked)
            {
                nudLayer.Enabled = false;
            }
            else
            {
                nudLayer.Enabled = true;
            }
            ShowTable(chk_Total.Checked, (int)nudLayer.Value);
        }

        private void nudLayer_ValueChanged(object sender, EventArgs e)
        {
            ShowTable(chk_Total.Checked, (int)nudLayer.Value);
        }

        /// <summary>
        /// Only user selections are handled; the programmatic selection changes made by ShowValues
        /// and the binding code would otherwise call ShowValues again.
        /// </summary>
        private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSeries.Focused) { ShowValues(_Data[cboSeries.SelectedIndex]); }
        }

        private void frmRatingCurve_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds an empty values-mode series numbered one past the current count and adds it to
        /// m_model.STRSER, not to _Data; the caller then rebinds _Data from STRSER. The format grid
        /// cells are blanked so the old series' formats do not show.
        /// </summary>
        private void NewSeries()
        {
            m_index = _Data.Count;
            _Series = new EFDC.LookupTableDataSeries(m_model.Grid.KC, m_index + 1);
            _Series.RowCnt = 0;
            _Series.InType = 1;
            m_model.STRSER.Add(_Series);

            for (int r = 0; r < dgvFormats.RowCount; r++)
            {
                dgvFormats.Rows[r].HeaderCell.Value = string.Empty;
                for (int c = 0; c < dgvFormats.ColumnCount; c++)
                {
                    dgvFormats.Rows[r].Cells[c].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Saves the current series, appends a new one and shows it. With 3 series in _Data and
        /// STRSER, NewSeries sets m_index to 3 and STRSER grows to 4; since 3 &lt; 4 the combo box
        /// and _Data are rebuilt from STRSER, and the number box is set to 4.
        /// </summary>
        private void CmdCreateNew_Click(object sender, EventArgs e)
        {
            SetParameter(_Series);
            NewSeries();

            dgvValues.Rows.Clear();
            if (m_index < m_model.STRSER.Count)
            {
                BindToDataSeriesComboBox(m_model.STRSER, m_model.STRSER[m_index]);
                ShowValues(m_model.STRSER[m_index]);
                // The new series has RowCnt 0, so ShowTable keeps the cleared grid; one blank row
                // is given for entry.
                dgvValues.RowCount = 1;
            }

            nudSeries.Maximum = _Data.Count;
            if (_Data.Count > 0)
            {
                nudSeries.Value = m_index + 1;
            }
            txtSeriesCount.Text = _Data.Count.ToString();

            _seriesTotalOrNameChanged = true;
            TrackLogs.InsertCode(104004, string.Empty);
        }

        /// <summary>
        /// Runs on the button labelled "Duplicate" in the designer. After confirmation it removes
        /// the series selected in the combo box from _Data and makes STRSER a deep clone of what is
        /// left. The combo box is then bound to a second deep clone, which refills _Data, so _Data
        /// and STRSER end up holding separate copies.
        /// </summary>
        private void CmdDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(EFDC.Constants.SeriesDeleteConfirmation, EE_Config.ApplicationName(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;

            m_index = cboSeries.SelectedIndex;
            if (m_index < 0 || m_index >= m_model.STRSER.Count) return;

            m_ready = false;
            cboSeries.DataSource = null;

            _Data.RemoveAt(m_index);
            _seriesTotalOrNameChanged = true;
            // Value is set while Maximum still holds the old count, then Maximum is lowered.
            // Deleting index 2 of 3 sets Value to 3, and the new Maximum of 2 brings it down to 2.
            nudSeries.Value = _Data.Count != 0 ? m_index + 1 : 0;
            nudSeries.Maximum = _Data.Count;
            txtSeriesCount.Text = _Data.Count.ToString();

            m_model.STRSER = DeepCopyByExpressionTrees.DeepClone(_Data);
            List<EFDC.LookupTableDataSeries> dataSeriesIncludingNewValue = DeepCopyByExpressionTrees.DeepClone(m_model.STRSER);
            if (m_model.STRSER != null)
            {
                // The series before the deleted one is selected and shown; deleting the first
                // series leaves nothing selected and the grids as they were.
                if (m_index >= 1)
                {
                    BindToDataSeriesComboBox(dataSeriesIncludingNewValue, dataSeriesIncludingNewValue[m_index - 1]);
                }
                else
                {
                    BindToDataSeriesComboBox<EFDC.LookupTableDataSeries>(dataSeriesIncludingNewValue, null);
                }

            }

            if (m_index > 0)
            {
                ShowValues(dataSeriesIncludingNewValue[m_index - 1]);
            }

            m_ready = true;
        }

        /// <summary>
        /// Opens a plot window for the current series. If the parent form is the main window, its
        /// Julian-date toggle and watermark are hooked up. The grid is saved first, so the chart
        /// shows unsaved edits. A null parent gives a modal window, a non-null one a modeless
        /// window.
        /// </summary>
        public void PlotTS(Form parent)
        {
            frmPlotTS frm = new frmPlotTS(parent, m_model);
            var frmMain = m_parent as frmMain;
            if (frmMain != null)
            {
                frm.OnToggleJulianDates += frmMain.OnToggleJulianDates;
            }

            EFDCChart temp = frm.EFDC_Chart;
            if (frmMain != null)
            {
                temp.PrePaint += frmMain.DrawWaterMark;
            }

            SetParameter(_Series);
            // -1 tells the plot form all layers are summed; otherwise it gets the one-based layer
            // number.
            frm.LyrOpt = chk_Total.Checked ? -1 : (int)nudLayer.Value;
            frm.TSPlotType = EFDC.TimeSeriesPlotType.BCTimeseriesData;
            frm.idxBC = m_index;
            frm.bcSeriesGrpType = m_type;

            PlotSeries(temp);
            foreach (EFDCSeries series in temp.Series)
            {
                series.isBcTSData = true;
            }

            if (parent == null) { frm.ShowDialog(); }
            else { frm.Show(); }
        }

        /// <summary>
        /// Draws the series with flow on the X axis and level on the Y axis, taking units from the
        /// model parameters or a metric/English default pair. Stage-flow tables give one curve per
        /// HD column, with point j at the flow in row j and the level HU[j]; values tables give a
        /// single curve. Flows are layer sums or one layer, as in the grid. With no current series
        /// only the axes are set.
        /// </summary>
        public void PlotSeries(EFDCChart chart1)
        {
            double total;

            EFDCSeries series = new EFDCSeries(chart1);

            EFDC.Parameter.Parameter p = m_model.GetParameter(EFDC.Parameters.VelFlow);
            Units[] d = p != null
                ? p.Units
                : new Units[]
                {
                    new UnitFlowCubicMeterPerSecond(), 
                    new UnitFlowCubicFootPerSecond()
                };
            series.XAxis = new ChartAxis(chart1, DockStyle.Bottom, true,
                Utilities.GetDescription(EFDC.Parameters.VelFlow), d);
            chart1.BottomAxis = new ChartAxis(chart1, DockStyle.Bottom, true,
                Utilities.GetDescription(EFDC.Parameters.VelFlow), d);
            series.XQuantity = p;
            series.XAxis.Title.Text = XTitle;

            p = m_model.GetParameter(EFDC.Parameters.WaterElevation);
            d = p != null
                ? p.Units
                : new Units[]
                {
                    new UnitLengthMeter(), 
                    new UnitLengthFoot()
                };
            series.YAxis = new ChartAxis(chart1, DockStyle.Left, true, p?.Name ?? Utilities.GetDescription(EFDC.Parameters.WaterElevation), d);
            chart1.LeftAxis = new ChartAxis(chart1, DockStyle.Left, true, p?.Name ?? Utilities.GetDescription(EFDC.Parameters.WaterElevation), d);
            series.YQuantity = p;
            series.YAxis.Title.Text = YTitle;

            // The return comes after the axes are built, so the chart still gets axes but no
            // curves or titles.
            if (_Series == null) { return; }

            series.Title = _Series.Name;
            if (_Series.InType > 1)
            {
                for (int i = 0; i < _Series.ColCnt; i++)
                {
                    if (_Series.InType > 1)
                    {
                        series = new EFDCSeries(chart1);
                        p = m_model.GetParameter(EFDC.Parameters.VelFlow);
                        d = p != null
                            ? p.Units
                            : new Units[]
                            {
                                new UnitFlowCubicMeterPerSecond(),
                                new UnitFlowCubicFootPerSecond()
                            };
                        series.XAxis = new ChartAxis(chart1, DockStyle.Bottom, true,
                            Utilities.GetDescription(EFDC.Parameters.VelFlow), d);
                        series.XQuantity = p;
                        series.XAxis.Title.Text = XTitle;
                        p = m_model.GetParameter(EFDC.Parameters.WaterElevation);
                        d = p != null
                            ? p.Units
                            : new Units[]
                            {
                                new UnitLengthMeter(),
                                new UnitLengthFoot()
                            };
                        series.YAxis = new ChartAxis(chart1, DockStyle.Left, true, p?.Name ?? Utilities.GetDescription(EFDC.Parameters.WaterElevation), d);
                        series.YQuantity = p;
                        series.YAxis.Title.Text = YTitle;
                        // The title uses the column level HD[i], since i counts the ColCnt
                        // columns.
                        series.Title = $@"{_Series.Name} Column : {@_Series.HD[i]}";
                    }

                    for (int j = 0; j < _Series.RowCnt; j++)
                    {
                        total = 0;
                        if (chk_Total.Checked)
                        {
                            for (int k = 0; k < _Series.LyrCnt; k++)
                            {
                                total += _Series.QCTL[k, j, i];
                            }
                        }
                        else
                        {
                            total = _Series.QCTL[(int)nudLayer.Value - 1, j, i];
                        }
                        // X is the flow (the layer total or the chosen layer), Y is the row level
                        // HU[j].
                        series.Add(Convert.ToSingle(total), Convert.ToSingle(_Series.HU[j]));
                    }

                    chart1.Add(series);
                }
            }
            else
            {
                for (int i = 0; i < _Series.RowCnt; i++)
                {
                    for (int j = 0; j < _Series.ColCnt; j++)
                    {
                        total = 0;
                        if (chk_Total.Checked)
                        {
                            for (int k = 0; k < _Series.LyrCnt; k++)
                            {
                                total += _Series.QCTL[k, i, j];
                            }
                        }
                        else
                        {
                            total = _Series.QCTL[(int)nudLayer.Value - 1, i, j];
                        }
                        series.Add(Convert.ToSingle(total), Convert.ToSingle(_Series.HU[i]));
                    }
                }
                chart1.Add(series);
            }

            chart1.MainTitle.Text = m_model.Title;
            // The subtitle uses the title of the last curve built, which for stage-flow tables is
            // the last column.
            chart1.SubTitle.Text = $@"Post Processor: {series.Title}";
        }

        /// <summary>
        /// Renders the chart off-screen at the given size and writes it to the file, without the
        /// main title or legend. The grid is not saved first, so it plots the series as last
        /// stored.
        /// </summary>
        public void ExportGraphic(string filename, System.Drawing.Size size)
        {
            frmPlotTS frm = new frmPlotTS(this, m_model);
            var frmMain = m_parent as frmMain;
            if (frmMain != null)
            {
                frm.OnToggleJulianDates += frmMain.OnToggleJulianDates;
            }

            EFDCChart temp = frm.EFDC_Chart;
            if (frmMain != null)
            {
                temp.PrePaint += frmMain.DrawWaterMark;
            }

            frm.Size = size;
            PlotSeries(temp);
            frm.EFDC_Chart.MainTitle.Visible = false;
            frm.EFDC_Chart.Legend.Visible = false;
            frm.ExportGraphic(filename, false);
        }

        private void CmdPlot_Click(object sender, EventArgs e)
        {
            PlotTS(null);
        }

        /// <summary>
        /// For stage-flow tables, copies the edited levels into the values grid headers: row
        /// headers from column 0 (HU) and column headers from column 1 of the first ColCnt rows
        /// (HD).
        /// </summary>
        private void dgvFormats_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_Series.InType >= 2)
            {
                for (int i = 0; i < _Series.RowCnt; i++)
                {
                    dgvValues.Rows[i].HeaderCell.Value = $@"{dgvFormats.Rows[i].Cells[0].Value}";
                }
                for (int i = 0; i < _Series.ColCnt; i++)
                {
                    dgvValues.Columns[i].HeaderCell.Value = $@"{dgvFormats.Rows[i].Cells[1].Value}";
                }
            }
        }

        /// <summary>
        /// Series = Values
        /// </summary>
        private void radValues_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only to the button the user clicked; the other button's CheckedChanged also
            // fires but it lacks focus. The grid is saved under the old type before InType becomes
            // 1, and a missing combo selection is set to the first series so _Data can be indexed.
            if (radValues.Focused && _Series != null)
            {
                if (cboSeries.SelectedIndex == -1)
                {
                    cboSeries.SelectedIndex = 0;
                }
                SetParameter(_Series);
                _Series.InType = radValues.Checked ? 1 : _Series.InType;
                ShowValues(_Data[cboSeries.SelectedIndex]);
            }
        }

        /// <summary>
        /// Series = Stage Flow
        /// </summary>
        private void radStageFlow_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the grid under the old type, then switches to stage-flow (InType 3) and
            // redraws; ShowTable then builds the square HU-by-HU table when HD is still null. This
            // handler indexes _Data by the combo's selected index, so it needs a selection.
            if (radStageFlow.Focused && _Series != null)
            {
                SetParameter(_Series);

                // A series already above InType 1 but without HD levels is not switched: the
                // message is shown and InType is left unchanged.
                if (_Series.InType > 1 && _Series.HD == null)
                {
                    MessageBox.Show(
                        @"Cannot convert a stage-flow series back to a series already contains flow values. 
Please delete this series, then create a new series to conduct your conversion.",
                        EE_Config.ApplicationName());
                    return;
                }
                _Series.InType = radStageFlow.Checked ? 3 : _Series.InType;
                ShowValues(_Data[cboSeries.SelectedIndex]);
            }
        }

        /// <summary>
        /// Clear the selection in the last row
        /// </summary>
        private void dgvValues_SelectionChanged(object sender, EventArgs e)
        {
            // Only when whole columns are selected are the last row's cells deselected.
            if (dgvValues.SelectedColumns.Count == 0)
            {
                return;
            }
            foreach (System.Windows.Forms.DataGridViewCell cell in dgvValues.Rows[dgvValues.RowCount - 1].Cells)
            {
                cell.Selected = false;
            }
        }

        private void CancelClick(object sender, EventArgs e)
        {
        }

        private void dgvFormats_KeyDown(object sender, KeyEventArgs e)
        {
            // The Formats grid is copied into a table for the shared key handler; the values grid
            // passes null.
            System.Data.DataTable dt = DataGrid.GetDataTableFromDGV(dgvFormats);
            DataGrid.dgvData_KeyDown(sender, e, dgvFormats, dt);
        }

        private void dgvValues_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvValues, null);
        }

        /// <summary>
        /// On Enter, changes the number of series to the count typed in. Growing appends empty
        /// values-mode series numbered on from the current count and shows the last one: 3 to 5
        /// adds series 4 and 5 and shows 5. Shrinking asks first, then drops the tail: 5 to 2
        /// removes indices 2 to 4. In both cases STRSER becomes a deep clone of _Data. Text that
        /// does not parse gives 0, which after confirmation removes every series.
        /// </summary>
        private void txtSeriesCount_KeyDown(object sender, KeyEventArgs e)
        {
            EFDC.EFDC_DataSeries m_data = new EFDC.EFDC_DataSeries(m_index + 1);
            if (e.KeyCode == Keys.Return)
            {
                int newCnt = Utilities.ParseInt(txtSeriesCount.Text.ToString(), 0);
                if (newCnt > _Data.Count)
                {
                    int dIdx = _Data.Count + 1;
                    for (int i = _Data.Count; i < newCnt; i++)
                    {
                        _Series = new EFDC.LookupTableDataSeries(m_model.Grid.KC, dIdx++);
                        _Series.RowCnt = 1;
                        _Series.InType = 1;
                        _Data.Insert(_Data.Count, _Series);
                    }
                    nudSeries.Maximum = _Data.Count;
                    // A new list is passed because BindToDataSeriesComboBox clears _Data before
                    // reading its argument.
                    BindToDataSeriesComboBox(new List<EFDC.LookupTableDataSeries>(_Data), _Series);

                    ShowTable(chk_Total.Checked, (int)nudLayer.Value);
                    ShowValues(_Series);
                    m_model.STRSER = DeepCopyByExpressionTrees.DeepClone(_Data);
                    _seriesTotalOrNameChanged = true;
                }
                else if (newCnt < _Data.Count)
                {

                    if (MessageBox.Show(string.Format(EFDC.Constants.DoYouWantToDeleteAllSeries, newCnt), @"Delete Series", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
                    {
                        int numToRemove = _Data.Count - newCnt;
                        _Data.RemoveRange(newCnt, numToRemove);
                        BindToDataSeriesComboBox(DeepCopyByExpressionTrees.DeepClone(_Data), _Series);

                        ShowTable(chk_Total.Checked, (int)nudLayer.Value);
                        ShowValues(_Series);
                        nudSeries.Maximum = newCnt;
                        m_model.STRSER = DeepCopyByExpressionTrees.DeepClone(_Data);
                        _seriesTotalOrNameChanged = true;
                    }

                }
                // Stops the Enter key from reaching the text box after it is handled.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Only user changes are handled, so the programmatic changes made by ShowValues do not
        /// loop back. The value is one-based: 0 is raised to 1, and value n shows _Data[n - 1]. The
        /// combo index is set without focus, so its own handler ignores it.
        /// </summary>
        private void nudSeries_ValueChanged(object sender, EventArgs e)
        {
            if (_Data.Count == 0 || !nudSeries.Focused) { return; }
            if (nudSeries.Value == 0) { nudSeries.Value = 1; }
            m_index = (int)nudSeries.Value - 1;
            _Series = _Data[m_index];
            cboSeries.SelectedIndex = m_index;

            ShowTable(chk_Total.Checked, (int)nudLayer.Value);
            ShowValues(_Series);
        }

        /// <summary>
        /// Each committed cell edit is written back into the series at once.
        /// </summary>
        private void dgvValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            SetParameter(_Series);
        }

        /// <summary>
        /// Only typing by the user marks the name as changed, not the text set by ShowValues.
        /// </summary>
        private void txtSeriesName_TextChanged(object sender, EventArgs e)
        {
            if (txtSeriesName.Focused)
            {
                _seriesTotalOrNameChanged = true;
            }
        }

        /// <summary>
        /// Cancelling keeps the form from entering its context-help cursor mode after the help is
        /// shown.
        /// </summary>
        private void frmRatingTable_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        /// <summary>
        /// Marking the event handled stops the help request from going on to parent controls.
        /// </summary>
        private void frmRatingTable_HelpRequested(object sender, HelpEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        /// <summary>
        /// On Enter, stores the typed name in the series, first creating a series when none is
        /// shown.
        /// </summary>
        private void txtSeriesName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (_Series == null) { CmdCreateNew_Click(sender, e); }
                _Series.Name = txtSeriesName.Text;
                e.SuppressKeyPress = true;
            }
        }

        private void frmRatingTable_FormClosing(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F2 shows the shortcut keys
        /// </summary>
        private void frmRatingTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                frmReport.ShowShortcutKeys(this, "Data Affected", "Rating Curve Tables");
            }
        }

        /// <summary>
        /// For stage-flow tables edited by the user, rebuilds HU and HD from the Formats grid and
        /// redraws. The arrays get one entry per grid row, or one fewer when the last row's level
        /// is not a number, as with the blank entry row: 4 rows with a blank last row give length
        /// 3. Cells that do not parse leave the old level, and ShowTable then matches RowCnt and
        /// QCTL to the new HU length.
        /// </summary>
        private void dgvFormats_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_Series.InType >= 2 && dgvFormats.Focused)
            {
                float lvl;
                if (dgvFormats.Rows[dgvFormats.RowCount - 1].Cells[0].Value != null &&
                    float.TryParse(dgvFormats.Rows[dgvFormats.RowCount - 1].Cells[0].Value.ToString(), out lvl))
                {
                    ArrayResize.Resize1D(ref _Series.HU, dgvFormats.RowCount);
                    ArrayResize.Resize1D(ref _Series.HD, dgvFormats.RowCount);
                }
                else
                {
                    ArrayResize.Resize1D(ref _Series.HU, dgvFormats.RowCount - 1);
                    ArrayResize.Resize1D(ref _Series.HD, dgvFormats.RowCount - 1);
                }

                for (int r = 0; r < dgvFormats.RowCount; r++)
                {
                    if (dgvFormats.Rows[r].Cells[0].Value != null &&
                        float.TryParse(dgvFormats.Rows[r].Cells[0].Value.ToString(), out lvl))
                    {
                        _Series.HU[r] = Utilities.ParseFlt(dgvFormats.Rows[r].Cells[0].Value.ToString(), _Series.HU[r]);
                    }
                    if (dgvFormats.Rows[r].Cells[1].Value != null &&
                        float.TryParse(dgvFormats.Rows[r].Cells[1].Value.ToString(), out lvl))
                    {
                        _Series.HD[r] = Utilities.ParseFlt(dgvFormats.Rows[r].Cells[1].Value.ToString(), _Series.HD[r]);
                    }

                }
                ShowTable(chk_Total.Checked, (int)nudLayer.Value);
            }
        }
        /// <summary>
        /// Enter is swallowed here and has no effect on the series.
        /// </summary>
        private void nudSeries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void nudLayer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void dgvFormats_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Enter does not apply the math operation; only the toolbar buttons do.
        /// </summary>
        private void txtMathValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }
        #endregion

        /// <summary>
        /// A right click opens a menu whose Delete and Insert items run the same handlers as the
        /// toolbar buttons, shown at the click point within the grid.
        /// </summary>
        private void dgvValues_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();

                MenuItem _delete = new MenuItem("Delete Row(s)");
                MenuItem _inset = new MenuItem("Insert Row(s)");

                m.MenuItems.AddRange(new MenuItem[] { _delete, _inset });
                _delete.Click += CmdEditDelete_Click;
                _inset.Click += CmdEditInsert_Click;
                m.Show(dgvValues, new System.Drawing.Point(e.X, e.Y));
            }
        }
    }
}
