/*
 * Shows one lookup-table data series from a model in a tabbed grid and lets the user switch
 * series, layer and layout. A caller first fills the series combo with BindToDataSeriesComboBox,
 * which builds _seriesInTable in step with the combo items, then calls the public ShowValues. That
 * method stores _selectedData, sets the layer range, renders the Data grid through the private
 * ShowValues overload and fills the Parameters tab through ShowValueParam. The combo, the item
 * number box, the Show All check box and the layer spinner all re-enter the same rendering path.
 * Toolbar actions touch the Data grid only while the Data tab, index 0, is selected.
 */
using EVRALIX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmDataStruct: Form
    {
        /// <summary>
        /// Owner form used to centre and parent the modal parameter dialog opened by
        /// btnParam_Click.
        /// </summary>
        protected Form m_parent;
        protected EFDC.Model m_model;

        /// <summary>
        /// Series currently rendered; every redraw and the math and parameter actions read it, so
        /// it must be set before any of them runs.
        /// </summary>
        private EFDC.LookupTableDataSeries _selectedData;
        private int _maxRows = 20;
        /// <summary>
        /// Parallel to the combo items: the entry at index i is the series behind combo item i,
        /// which is how the selection handlers turn a combo index into a series.
        /// </summary>
        private List<EFDC.LookupTableDataSeries> _seriesInTable;
        /// <summary>
        /// Last series written to the Parameters grid by ShowValueParam.
        /// </summary>
        private EFDC.EFDC_DataSeries _showData;
        private EFDC.IceModule _iceModule;
        /// <summary>
        /// Bold header font applied to row and column headers in matrix layout only.
        /// </summary>
        private Font _boldItem;

        /// <summary>
        /// Writes six fixed rows (longitude, latitude, X, Y, time scale, time offset) into the
        /// Parameters grid, formatting lengths with Settings.LengthFormat and times with
        /// Settings.TimeFormat. ParseEFDC_DataSeries reads the rows back by the same indices, so
        /// both methods must keep this row order.
        /// </summary>
        public void ShowValueParam(EFDC.EFDC_DataSeries series)
        {
            if (series == null)
            {
                return;
            }
            //
            _showData = series;
            //
            dgvDataParams.RowCount = 6;
            //
            dgvDataParams.Rows[0].Cells[0].Value = "Longitude";
            dgvDataParams.Rows[0].Cells[1].Value = _showData.Longitude.ToString(EFDC.Settings.LengthFormat);
            dgvDataParams.Rows[0].Cells[1].ToolTipText = "Longitude of the data location";
            //
            dgvDataParams.Rows[1].Cells[0].Value = "Latitude";
            dgvDataParams.Rows[1].Cells[1].Value = _showData.Latitude.ToString(EFDC.Settings.LengthFormat);
            dgvDataParams.Rows[1].Cells[1].ToolTipText = "Latitude of the data location";
            //
            dgvDataParams.Rows[2].Cells[0].Value = "X";
            dgvDataParams.Rows[2].Cells[1].Value = _showData.X.ToString(EFDC.Settings.LengthFormat);
            dgvDataParams.Rows[2].Cells[1].ToolTipText = "X coordinate of the data location";
            //
            dgvDataParams.Rows[3].Cells[0].Value = "Y";
            dgvDataParams.Rows[3].Cells[1].Value = _showData.Y.ToString(EFDC.Settings.LengthFormat);
            dgvDataParams.Rows[3].Cells[1].ToolTipText = "Y coordinate of the data location";
            //
            dgvDataParams.Rows[4].Cells[0].Value = "Time Scale";
            dgvDataParams.Rows[4].Cells[1].Value = _showData.TimeScale.ToString(EFDC.Settings.TimeFormat);
            dgvDataParams.Rows[4].Cells[1].ToolTipText = "Scale factor applied to the series times";
            //
            dgvDataParams.Rows[5].Cells[0].Value = "Time Offset";
            dgvDataParams.Rows[5].Cells[1].Value = _showData.TimeOffset.ToString(EFDC.Settings.TimeFormat);
            dgvDataParams.Rows[5].Cells[1].ToolTipText = "Offset added to the series times";
            //
            for (int i = 0; i < dgvDataParams.RowCount; i++)
            {
                // Numbers the rows from 1, so the six parameter rows show headers 1 to 6.
                dgvDataParams.Rows[i].HeaderCell.Value = string.Format("{0}", i + 1);
            }
        }

        /// <summary>
        /// Copies the Parameters grid back into a series, row by row in the order ShowValueParam
        /// wrote it, passing each field's current value as the second argument to ParseDbl.
        /// </summary>
        private void ParseEFDC_DataSeries(EFDC.EFDC_DataSeries EFDC_Data)
        {
            if (EFDC_Data == null)
            {
                return;
            }
            //
            try
            {
                // Any exception, such as a null cell value here, skips the remaining assignments,
                // which keep their previous values; the empty catch hides it.
                EFDC_Data.Longitude = Utilities.ParseDbl(dgvDataParams.Rows[0].Cells[1].Value.ToString(), EFDC_Data.Longitude);
                EFDC_Data.Latitude = Utilities.ParseDbl(dgvDataParams.Rows[1].Cells[1].Value.ToString(), EFDC_Data.Latitude);
                //
                EFDC_Data.X = Utilities.ParseDbl(dgvDataParams.Rows[2].Cells[1].Value.ToString(), EFDC_Data.X);
                EFDC_Data.Y = Utilities.ParseDbl(dgvDataParams.Rows[3].Cells[1].Value.ToString(), EFDC_Data.Y);
                //
                EFDC_Data.TimeScale = Utilities.ParseDbl(dgvDataParams.Rows[4].Cells[1].Value.ToString(), EFDC_Data.TimeScale);
                EFDC_Data.TimeOffset = Utilities.ParseDbl(dgvDataParams.Rows[5].Cells[1].Value.ToString(), EFDC_Data.TimeOffset);
            }
            catch
            {
            }
            //
        }

        /// <summary>
        /// Adds one combo item per series, showing and holding the series name, and appends the
        /// series to _seriesInTable in the same pass so combo index and list index stay aligned. It
        /// appends rather than replaces, so calling it twice leaves duplicates in both. The last
        /// step puts the selected series' name in the combo text.
        /// </summary>
        public void BindToDataSeriesComboBox<T>(List<T> DataSeriesTemp, T selectedDataSeries)
            where T : EFDC.LookupTableDataSeries
        {
            //
            foreach (var item in DataSeriesTemp)
            {
                EFDC.LookupTableDataSeries DataSeries = item;
                EVRALIX.ComboboxItem cmbItem = new EVRALIX.ComboboxItem();
                cmbItem.Text = DataSeries.Name;
                cmbItem.Value = DataSeries.Name;
                //
                cmboSeriesInTable.Items.Add(cmbItem);
                _seriesInTable.Add(DataSeries);
            }

            //Selected Item
            cmboSeriesInTable.Text = selectedDataSeries.Name;
        }

        public frmDataStruct(Form parent, EFDC.Model model)
        {
            _maxRows = 20;
            _boldItem = new Font("Arial", 9.75F, FontStyle.Bold);
            //
            this.InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Kept for btnParam_Click, which centres its dialog on this form and makes it the
            // dialog's owner.
            this.m_parent = parent;
            this.m_model = model;
            //
            _seriesInTable = new List<EFDC.LookupTableDataSeries>();
        }

        private void SetColumnsFill()
        {
            dgvDataStruct.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvShowData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDataParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        //
        //
        //
        public string Header
        {
            // Exposes the Header tab text; each redraw in the private ShowValues overwrites it.
            get
            {
                return txtHeader.Text;
            }
            set
            {
                txtHeader.Text = value;
            }
        }

        //
        //
        //
        public void ShowValues(EFDC.LookupTableDataSeries series)
        {
            // A null series leaves the form showing whatever it showed before.
            if (series == null)
            {
                return;
            }
            //
            Cursor.Current = Cursors.WaitCursor;
            //
            _selectedData = series;
            cmboSeriesInTable.SelectedValue = _selectedData.Name;
            //
            txtItem.Text = (cmboSeriesInTable.SelectedIndex + 1).ToString();
            //
            numLayer.Minimum = 1;
            // Range is 1 to the series layer count, e.g. 1 to 3 for three layers. Raising Minimum
            // to 1 lifts a lower Value and raises ValueChanged, whose handler redraws from
            // _selectedData, which is why _selectedData is assigned above first.
            numLayer.Maximum =     _selectedData.LyrCnt;
            numLayer.Increment = 1;
            // Layer choice is enabled only when Show All is unchecked;
            // chkShowAll_CheckedChanged toggles it after that.
            numLayer.Enabled = !(chkShowAll.Checked);
            //
            this.ShowValues(chkShowAll.Checked, (int)numLayer.Value);
            // Parameters tab is filled after the grid, from the same series.
            this.ShowValueParam(_selectedData);
            //
        }

        //
        //  TO DISPLAY MULTIPLE LAYERS
        //
        private void ShowValues(bool showAll, int Layer)
        {
            double tSum;
            // Clears any data binding first, because ColumnCount and RowCount cannot be set on a
            // bound grid.
            dgvShowData.DataSource = null;
            // InType below 2 selects the time-table layout (a TSEC column plus value columns);
            // anything else selects the matrix layout. The radio buttons only show which layout
            // was chosen; no handler is attached to them.
            if (_selectedData.InType < 2)
            {
                rdoTable.Checked = true;
                if (showAll)
                {
                    // One time column plus one per layer: three layers give four columns, TSEC,
                    // Value 1, Value 2, Value 3.
                    dgvShowData.ColumnCount = _selectedData.LyrCnt + 1;
                }
                else
                {
                    dgvShowData.ColumnCount = 2;
                }
                //
                //
                dgvShowData.Columns[0].HeaderText = "TSEC";
                dgvShowData.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvShowData.Columns[0].Width = 81;
                //
                if (showAll)
                {
                    for (int i = 0; i < _selectedData.LyrCnt; i++)
                    {
                        dgvShowData.Columns[i + 1].HeaderText = string.Format("Value {0}", i + 1);
                        dgvShowData.Columns[i + 1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvShowData.Columns[i + 1].Width = 64;
                    }
                }
                else
                {
                    dgvShowData.Columns[1].HeaderText = string.Format("Layer {0}", Layer);
                    dgvShowData.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvShowData.Columns[1].Width = 64;
                }
                foreach (DataGridViewColumn column in dgvShowData.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // RowCnt rows, each filled from HU for its time and QCTL for its values.
                dgvShowData.RowCount = _selectedData.RowCnt;
                //
                for (int ir = 0; ir < _selectedData.RowCnt; ir++)
                {
                    //
                    dgvShowData.Rows[ir].HeaderCell.Value = string.Format("{0}", ir + 1);
                    dgvShowData.Rows[ir].Cells[0].Value = string.Format("{0}", _selectedData.HU[ir]);
                    if (showAll)
                    {
                        for (int k = 0; k < _selectedData.LyrCnt; k++)
                        {
                            dgvShowData.Rows[ir].Cells[k + 1].Value = string.Format("{0}", _selectedData.QCTL[k, ir, 0]);
                        }
                    }
                    else
                    {
                        // Layer is 1-based from numLayer, so Layer 2 reads QCTL[1, ir, 0]; in
                        // table layout only the first entry of the third index is used.
                        dgvShowData.Rows[ir].Cells[1].Value = string.Format("{0}", _selectedData.QCTL[Layer - 1, ir, 0]);
                    }
                }
            }
            else
            {
                rdoTable1.Checked = true;
                dgvShowData.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
                dgvShowData.RowHeadersDefaultCellStyle.BackColor = SystemColors.Control;
                // Header BackColor only takes effect while header visual styles are off.
                dgvShowData.EnableHeadersVisualStyles = false;
                //
                dgvShowData.ColumnCount = _selectedData.HD.Length;
                //
                for (int ic = 0; ic < _selectedData.HD.Length; ic++)
                {
                    // Matrix column headers come from HD, and row headers below come from HU.
                    dgvShowData.Columns[ic].HeaderText = string.Format("{0}", _selectedData.HD[ic]);
                    dgvShowData.Columns[ic].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvShowData.Columns[ic].HeaderCell.Style.Font = _boldItem;
                    dgvShowData.Columns[ic].Width = 64;
                }
                foreach (DataGridViewColumn column in dgvShowData.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                dgvShowData.RowCount = _selectedData.RowCnt;
                //
                for (int i = 0; i < _selectedData.RowCnt; i++)
                {                    
                    // Cells are filled for ColCnt columns, so ColCnt must not exceed HD.Length or
                    // Cells[j] is out of range.
                    this.dgvShowData.Rows[i].HeaderCell.Value = string.Format("{0}", _selectedData.HU[i]);
                    this.dgvShowData.Rows[i].HeaderCell.Style.Font = this._boldItem;
                    this.dgvShowData.Rows[i].HeaderCell.Style.BackColor = System.Drawing.SystemColors.Control;
                    //
                    for (int j = 0; j < _selectedData.ColCnt; j++)
                    {
                        // With Show All each cell is the sum over layers, e.g. 1.5 in layer 1 and
                        // 2.5 in layer 2 show as 4; otherwise it is the single chosen layer.
                        tSum = 0;
                        if (showAll)
                        {
                            for (int k = 0; k < _selectedData.LyrCnt; k++)
                            {
                                tSum += _selectedData.QCTL[k,i,j];
                            }
                            //
                        }
                        else
                        {
                            tSum = _selectedData.QCTL[Layer - 1,i,j];
                        }
                        dgvShowData.Rows[i].Cells[j].Value = string.Format("{0}", tSum);
                    }
                }
            }
            //
            this.txtItems.Text = dgvShowData.Rows.Count.ToString();
            // Header text is built from the model and the series type in EEMS10 input format.
            this.txtHeader.Text = EFDC.EFDC_Data.HeaderText(m_model, _selectedData.Type, EFDC.Constants.InputFormat.EEMS10);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds a string-valued DataTable from any sequence: column names come from the public
        /// properties of the first element, then every element becomes a row holding each
        /// property's ToString, leaving the cell empty when the property is null. An empty sequence
        /// gives a table with no columns and no rows.
        /// </summary>
        private DataTable EnumerableToDataTable(IEnumerable hrEnum)
        {
            System.Reflection.PropertyInfo[] prop = null;
            DataTable tbl = new DataTable();
            foreach (object o in hrEnum)
            {
                prop = o.GetType().GetProperties();
                for (int i = 0; i < prop.Length; i++)
                {
                    tbl.Columns.Add(prop[i].Name);
                }
                // Only the first element defines the columns; later elements are read by the same
                // property names.
                break;
            }
            foreach (object o in hrEnum)
            {
                DataRow dr = tbl.NewRow();
                for (int i = 0; i < prop.Length; i++)
                {
                    object obj = o.GetType().InvokeMember(prop[i].Name
                       , System.Reflection.BindingFlags.GetProperty, null, o, new object[] { });
                    if (obj != null)
                    {
                        dr[i] = obj.ToString();
                    }
                }
                tbl.Rows.Add(dr);
            }
            return tbl;
        }

        //
        //
        private void MenuRefresh_Click(object sender, EventArgs e)
        {
            if (_selectedData == null)
            {
                return;
            }
            // Goes through the public ShowValues, so layer range, grid and Parameters tab are all
            // rebuilt; this handler also serves the form's AcceptButton.
            Cursor.Current = Cursors.WaitCursor;
            // Redraws the grid for the current series.
            this.ShowValues(_selectedData);
            Cursor.Current = Cursors.Default;
        }

        private void tabContainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Toolbar is usable only on the first tab, the Data grid.
            toolstripDataStruct.Enabled = (((TabControl)sender).SelectedIndex == 0);       
        }

        private void btnParam_Click(object sender, EventArgs e)
        {
            if (_selectedData == null)
            {
                return;
            }
            // Modal dialog for the current series; the grid is redrawn once it closes.
            frmDataParam frmDataParam = new frmDataParam();
            frmDataParam.ShowValues(_selectedData);
            Utilities.SetControlCenter(this.m_parent, frmDataParam);
            frmDataParam.ShowDialog(m_parent);
            //
            this.ShowValues(_selectedData);
        }

        private void MenuCopy_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedIndex == 0)
            {
                // Copies only while the Data tab is active.
                DataGrid.CopyToClipboard(this.dgvShowData);
            }
        }

        private void MenuEdit_Click(object sender, EventArgs e)
        {
            _ = tabContainer.SelectedIndex == 0;
        }

        private void MenuInsert_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedIndex == 0)
            {
                DataGrid.InsertEntireRows(this.dgvShowData);
            }
        }

        private void MenuDelete_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedIndex == 0)
            {
                DataGrid.DeleteEntireRows(this.dgvShowData);
            }
        }

        private void MenuMath_Click(object sender, EventArgs e)
        {
            // Each math button's Tag holds its operator number as text, e.g. Divide has "3",
            // converted to int and cast to DataGrid.MathOperator.
            DataGrid.MathOperator MathType = (DataGrid.MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
            if (tabContainer.SelectedIndex == 0)
            {
                try
                {
                    // The operand comes from the toolbar text box, with 0 passed as the fallback;
                    // any exception from parsing or the grid operation is swallowed.
                    double tValue = Utilities.ParseDbl(txtDataMath.Text, 0);
                    DataGrid.MathManipulation(this.dgvShowData, MathType, tValue, _selectedData.Formats);
                }
                catch
                {
                }
            }
        }

        private void ShowMenuRow_Click(object sender, EventArgs e)
        {
            _ = tabContainer.SelectedIndex == 0;
        }

        private void MenuAbout_Click(object sender, EventArgs e)
        {
            _ = tabContainer.SelectedIndex == 0;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            _ = tabContainer.SelectedIndex == 0;
        }

        private void chkShowAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same enable rule as in the public ShowValues, then a redraw with the new mode.
            numLayer.Enabled = !(chkShowAll.Checked);
            this.ShowValues(chkShowAll.Checked, (int)numLayer.Value);
        }

        private void numLayer_ValueChanged(object sender, EventArgs e)
        {
            this.ShowValues(chkShowAll.Checked, (int)numLayer.Value);
        }

        private void cmboSeriesInTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the combo index straight into _seriesInTable, relying on the alignment built by
            // BindToDataSeriesComboBox.
            this.ShowValues(_seriesInTable[cmboSeriesInTable.SelectedIndex]);
        }

        private void DataItems_Load(object sender, EventArgs e)
        {

        }

        private void txtItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The box holds a 1-based item number, with 1 passed as the fallback; typing 3
                // selects index 2, and numbers outside both lists are ignored.
                int index = Utilities.ParseInt(txtItem.Text, 1) - 1;
                if (index >= 0 && index < cmboSeriesInTable.Items.Count && index < _seriesInTable.Count)
                {
                    cmboSeriesInTable.SelectedIndex = index;
                    this.ShowValues(_seriesInTable[cmboSeriesInTable.SelectedIndex]);
                }
            }
        }

        private void dgvShowData_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Header cells have index -1 and get no tooltip.
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                e.ToolTipText = "Data value";
            }
        }

        private void dgvShowData_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is passed to the shared DataGrid helper with the Data grid and no
            // fourth argument.
            DataGrid.dgvData_KeyDown(sender, e, this.dgvShowData, null);
        }
    }
}
