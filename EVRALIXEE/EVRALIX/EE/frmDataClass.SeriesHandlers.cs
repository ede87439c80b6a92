/*
 * Event handlers for the data-class editor form manage a list of boundary or initial-condition
 * data series (m_data), the series being edited (m_active) and its grid. New series are built per
 * DataSeriesType with unit weights and scales, then rebound to the series combo box, the spinner
 * and the count box. Import, merge, breakpoint and smoothing dialogs swap in a processed series,
 * and plot options feed PlotTS. The m_ready flag is cleared while controls are rebound so
 * value-change handlers that check it ignore those updates. _SeriesTotalOrNameChanged records that
 * the number or names of series were edited.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmDataClass : Form
    {
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (cbxClass.Items.Count == 0) return;

            // GetData is called with the outgoing series before m_active is replaced, so edits in
            // the grid are taken from the series they belong to.
            GetData(m_active);

            m_ready = false;
            // The new series goes at the end of the list, so its zero-based index equals the old
            // count. Example: with 3 series, m_index becomes 3, the series id passed below is 4,
            // and the spinner later shows 4.
            m_index = m_data.Count;

            // Each concentration type is sized by the grid's KC layer count (1 for ToxDry and
            // ToxWet) and the model's class count for that type, and m_par is set to the matching
            // parameter. Water quality uses its own series class with NWQV and IWQPSL.
            switch (m_type)
            {
                case DataSeriesType.WaterQuality:
                    m_active = new WaterQualityDataSeries(m_model.Grid.KC, m_model.WQModule.NWQV, m_index + 1, m_model.WQModule.IWQPSL);
                    break;
                case DataSeriesType.Cohesive:
                    m_active = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NSED, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.SED);
                    break;
                case DataSeriesType.NonCohesive:
                    m_active = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NSND, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.SND);
                    break;
                case DataSeriesType.Toxics:
                    m_active = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NTOX, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.Toxics);
                    break;
                case DataSeriesType.ToxDry:
                    m_active = new ConcentrationDataSeries(m_type, 1, m_model.NTOX, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.Toxics);
                    break;
                case DataSeriesType.ToxWet:
                    m_active = new ConcentrationDataSeries(m_type, 1, m_model.NTOX, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.Toxics);
                    break;
                case DataSeriesType.Dye:
                    m_active = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NDYE, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.Dye);
                    break;
                case DataSeriesType.Zooplankton:
                    m_active = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NZOOP, m_index + 1);
                    m_par = m_model.GetParameter(Parameters.Zooplankton);
                    break;
                case DataSeriesType.Temp:
                    break;
            }

            if (m_active != null)
            {
                //initialize weights for new data series
                m_active.IsWeighting = chkWeighting.Checked;
                // The three per-column arrays are sized to ColCnt. Each weight and scale is then
                // set to 1.0; the loop does not write offsets.
                ArrayResize.Resize1D(ref m_active.Weights, m_active.ColCnt);
                ArrayResize.Resize1D(ref m_active.ValueScale, m_active.ColCnt);
                ArrayResize.Resize1D(ref m_active.ValueOffset, m_active.ColCnt);

                for (int i = 0; i < m_active.ColCnt; i++)
                {
                    m_active.Weights[i] = 1.0;
                    m_active.ValueScale[i] = 1.0f;
                }

                //add new data series to our list
                m_data.Add(m_active);

                //bind data to dropdown list
                cbxSeries.DataSource = null;
                // Clearing DataSource first forces the combo box to re-read the list, since
                // assigning the same List reference again would not refresh its items.
                cbxSeries.DataSource = m_data;
                cbxSeries.SelectedIndex = m_index;

                ShowData(m_data[m_index]);
                // The spinner is 1-based, so its maximum is the series count and its value is the
                // index plus one.
                nudSeries.Maximum = m_data.Count;
                nudSeries.Value = m_index + 1;

                txtSeriesCount.Text = m_data.Count.ToString();
                m_ready = true;

                _SeriesTotalOrNameChanged = true;
            }

            // The apply-all and add toolbar buttons are enabled once the list has at least one
            // series; the delete and count-shrink paths disable them again when it becomes empty.
            tsbApplyAllSeries.Enabled = true;
            tsbAddSeries.Enabled = true;
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless the user confirms with OK.
            DialogResult userResponse = MessageBox.Show(Constants.SeriesDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (userResponse == DialogResult.OK)
            {
                //delete the current data series shown in the combo box
                m_index = cbxSeries.SelectedIndex;
                // The combo box returns -1 when nothing is selected, so the range check keeps
                // RemoveAt from throwing.
                if (m_index >= 0 && m_index < m_data.Count)
                {
                    m_ready = false;
                    cbxSeries.DataSource = null;

                    m_data.RemoveAt(m_index);

                    grdValues.DataSource = null;
                    grdValues.Refresh();
                    txtSeriesName.Text = "";

                    if (m_data.Count > 0)
                    {
                        // After removing the last entry the selection moves back one. Example:
                        // deleting index 4 of 5 leaves 4 series and selects index 3; deleting
                        // index 1 of 5 keeps index 1, which is now the former third series.
                        if (m_index >= m_data.Count) m_index = m_data.Count - 1;

                        cbxSeries.DataSource = m_data;
                        cbxSeries.SelectedIndex = m_index;

                        ShowData(m_data[m_index]);

                        nudSeries.Value = m_index + 1;
                        txtSeriesCount.Text = m_data.Count.ToString();
                    }
                    else
                    {
                        grdValues.DataSource = null;
                        txtSeriesName.Text = "";

                        nudSeries.Value = (decimal)0.0;
                        txtSeriesCount.Text = "0";

                        // With no series left the combo box is emptied and the spinner set to 0
                        // (Maximum is set to 0 just after).
                        cbxSeries.Items.Clear();
                    }

                    m_ready = true;

                    if (m_data.Count == 0)
                    {
                        tsbApplyAllSeries.Enabled = false;
                        tsbAddSeries.Enabled = false;
                    }
                }
                nudSeries.Maximum = m_data.Count;
            }
            _SeriesTotalOrNameChanged = true;
        }
        private void tbSeriesDescription_KeyDown(object sender, KeyEventArgs e)
        {
            // The name is applied only on Enter, and only when it is non-empty and a series is
            // active. The change flag below is set for every key press.
            if (e.KeyCode == Keys.Enter)
            {
                if (!string.IsNullOrEmpty(txtSeriesName.Text) && m_active != null)
                {
                    m_active.Name = txtSeriesName.Text;

                    m_index = cbxSeries.SelectedIndex;
                    m_ready = false;

                    // The combo box shows series names, so it is rebound to pick up the new name
                    // while keeping the same selected index.
                    cbxSeries.DataSource = null;
                    cbxSeries.DataSource = m_data;
                    cbxSeries.SelectedIndex = m_index;
                    cbxSeries.Refresh();

                    m_ready = true;
                }
            }

            _SeriesTotalOrNameChanged = true;
        }
        private void dgvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // For water quality with IWQPSL equal to 1, every cell is editable with the default
            // colour. Otherwise only the last column is greyed and made read-only; other cells are
            // left as they are.
            if (m_model.IsWaterQualityOn && m_type == DataSeriesType.WaterQuality && m_model.WQModule.IWQPSL == 1)
            {
                grdValues.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Empty;
                grdValues.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
            }
            else
            {
                if (e.ColumnIndex == grdValues.ColumnCount - 1)
                {
                    grdValues.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = SystemColors.Control;
                    grdValues.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                }
            }
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            GetData(m_active);

            // If the active series already has rows, import goes ahead only when the user answers
            // Yes; No and Cancel both abort.
            if (m_active != null && m_active.RowCnt > 0 && MessageBox.Show(Constants.SeriesIsInitialized, EE_Config.ApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return;
            }

            frmImportData frm = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Import);
            frm.classCount = cbxClass.Items.Count;
            frm.classId = m_class;
            Utilities.SetControlCenter(this.m_parent, frm);

            // On OK the dialog's series replaces m_active and is written back into m_data at
            // m_index when that index is in range, so the list and the editor refer to the same
            // object.
            if (frm.ShowDialog(m_parent) == DialogResult.OK)
            {
                m_modified = 1;
                m_active = frm.m_c_current;
                ShowValues(m_active);
                if (m_data.Count > 0 && m_index < m_data.Count)
                {
                    m_data[m_index] = m_active;
                }

                _SeriesTotalOrNameChanged = true;
            }
        }
        private void btnConvert_Click(object sender, EventArgs e)
        {
            GetData(m_active);

            //Open form to convert series
            frmImportData frm = new frmImportData(m_model, m_type, m_data, m_active, DataSeriesAction.Merge);
            Utilities.SetControlCenter(this, frm);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                m_active = frm.m_c_current;
                ShowValues(m_active);
            }
        }
        private void btnSmooth_Click(object sender, EventArgs e)
        {
            // Smoothing is done by the shared boundary-data routine on the active series for the
            // current class.
            EE_BoundaryDataEdit.SmoothDataClassSeries(this.m_parent, m_active, m_class);
        }
        private void btnBreakPoints_Click(object sender, EventArgs e)
        {
            frmEnterVal frm = new frmEnterVal();
            // The dialog is set up to ask for a rounding option, and its val is passed on as the
            // breakpoint setting.
            frm.m_frmType = FormTemplateType.RoundingOptionForBreakpoint;

            Utilities.SetControlCenter(this.m_parent, frm);

            if (frm.ShowDialog(this.m_parent) == DialogResult.OK)
            {
                int count = 0;
                // The routine returns the processed series, which replaces m_active, and reports
                // through count how many points it removed; that number is shown to the user.
                m_active = EE_BoundaryDataEdit.BreakpointConcentrationDataSeries(m_model, m_active, cbxClass.Items.Count, m_class, frm.val, out count);

                tstSummary.Text = m_table.Rows.Count.ToString(); //simply update the table with the number of rows here
                MessageBox.Show(string.Format(Constants.RemoveDataPoints + " {0} ", count), EE_Config.ApplicationName());
                
                ShowData(m_active);
            }
        }
        private void dgvData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ends of edits arriving before a table is bound are ignored.
            if (this.m_table == null) return;
            GetData(m_active);
        }
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Formats are refreshed before the shared grid key handler runs on the value grid and
            // its table.
            UpdateFormats();
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.grdValues, this.m_table);
        }
        private void dgvData_SelectionChanged(object sender, EventArgs e)
        {
            // When whole columns are selected, the cells of the grid's last row are deselected so
            // column operations do not include that row.
            if (grdValues.SelectedColumns.Count > 0)
            {
                foreach (DataGridViewCell col in grdValues.Rows[grdValues.RowCount - 1].Cells)
                {
                    col.Selected = false;
                }
            }
        }
        /// <summary>
        /// Method to graph current time series
        /// </summary>
        private void btnPlot_Click(object sender, EventArgs e)
        {
            GetData(m_active);
            // An empty series is not plotted and no options dialog is shown.
            if (m_active.RowCnt == 0) return;
            frmViewSeriesOptions frm = new frmViewSeriesOptions(m_model, true, m_type);
            frm.numberOfColumnsInImportFile = m_active.ColCnt;
            frm.m_cseries = m_active;
            frm.isLayers = new bool[m_active.ColCnt];
            // All layers start selected. In the series flags only the one shown in the combo box
            // is set, so the dialog opens with the current series chosen.
            frm.isLayers = Enumerable.Repeat(true, m_active.ColCnt).ToArray();
            frm.isSeries = new bool[m_data.Count];
            frm.m_lstcseries = m_data;
            frm.isSeries[cbxSeries.SelectedIndex] = true;
            frm.ShowValue(Constants.Plot_Title);
            Utilities.SetControlCenter(this.m_parent, frm);
            int clsSelOpt = 0;
            int lrSelOpt = 0;

            frm.ShowClasses(m_model, cbxClass.SelectedIndex, "Class");
            frm.ShowSeries("Series 1 to {0}");

            if (frm.ShowDialog(this.m_parent) == DialogResult.OK)
            {
                // Layer and class options are coded 0 for none, 1 for average and 2 for sum; when
                // both flags are set, average wins.
                if (frm.isAVG)
                {
                    lrSelOpt = 1;
                }
                else if (frm.isSUM)
                {
                    lrSelOpt = 2;
                }
                if (frm.isClsAVG)
                {
                    clsSelOpt = 1;
                }
                else if (frm.isClsSUM)
                {
                    clsSelOpt = 2;
                }

                PlotTS(this, frm.isClasses, frm.isSeries, frm.isLayers, false, clsSelOpt, lrSelOpt);
            }
        }
        private void dgvDataCollection_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 only shows the shortcut help; the key is still passed to the shared grid handler
            // below.
            if (e.KeyCode == Keys.F2)
            {
                frmReport.ShowShortcutKeys(this, "F2", "EDIT");
            }

            // The formats grid has no stored table here, so one is obtained from the grid for the
            // shared key handler.
            DataTable dt = EVRALIX.DataGrid.GetDataTableFromDGV(this.grdFormats);
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.grdFormats, dt);
        }
        private void UpdateList()
        {
            // this method is called when the number
            // of data series is changed.
            ConcentrationDataSeries s = null;
            // The target count is read from the count box, and the list is grown or shrunk to
            // match it.
            int seriesCnt = EVRALIX.Utilities.ParseInt(txtSeriesCount.Text.ToString());
            int index = -1;

            if (seriesCnt > m_data.Count)
            {  // add data series of the current type
                // New series get consecutive ids after the current count. Example: 2 series and a
                // target of 5 give ids 3, 4 and 5.
                int nextId = m_data.Count + 1;

                for (int i = m_data.Count; i < seriesCnt; i++)
                {
                    switch (m_type)
                    {
                        case DataSeriesType.WaterQuality:
                            s = new WaterQualityDataSeries(m_model.Grid.KC, m_model.WQModule.NWQV, nextId++, m_model.WQModule.IWQPSL);
                            break;
                        case DataSeriesType.Cohesive:
                            s = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NSED, nextId++);
                            m_par = m_model.GetParameter(Parameters.SED);
                            break;
                        case DataSeriesType.NonCohesive:
                            s = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NSND, nextId++);
                            m_par = m_model.GetParameter(Parameters.SND);
                            break;
                        case DataSeriesType.Toxics:
                            s = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NTOX, nextId++);
                            m_par = m_model.GetParameter(Parameters.Toxics);
                            break;
                        case DataSeriesType.ToxDry:
                            s = new ConcentrationDataSeries(m_type, 1, m_model.NTOX, nextId++);
                            m_par = m_model.GetParameter(Parameters.Toxics);
                            break;
                        case DataSeriesType.ToxWet:
                            s = new ConcentrationDataSeries(m_type, 1, m_model.NTOX, nextId++);
                            m_par = m_model.GetParameter(Parameters.Toxics);
                            break;
                        case DataSeriesType.Dye:
                            s = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NDYE, nextId++);
                            m_par = m_model.GetParameter(Parameters.Dye);
                            break;
                        case DataSeriesType.Zooplankton:
                            s = new ConcentrationDataSeries(m_type, m_model.Grid.KC, m_model.NZOOP, nextId++);
                            m_par = m_model.GetParameter(Parameters.Zooplankton);
                            break;
                        case DataSeriesType.Temp:
                            break;
                    }

                    // New series get the same setup as in btnNew_Click: weighting from the
                    // checkbox, per-column arrays sized to ColCnt, and weights and scales of 1.0.
                    if (s != null)
                    {
                        //initialize weights for new data series
                        s.IsWeighting = chkWeighting.Checked;
                        ArrayResize.Resize1D(ref s.Weights, s.ColCnt);
                        ArrayResize.Resize1D(ref s.ValueScale, s.ColCnt);
                        ArrayResize.Resize1D(ref s.ValueOffset, s.ColCnt);

                        for (int i2 = 0; i2 < s.ColCnt; i2++)
                        {
                            s.Weights[i2] = 1.0;
                            s.ValueScale[i2] = 1.0f;
                        }
                    }

                    // Inserting at Count appends, and this runs even when s is null, as for Temp,
                    // which never assigns s.
                    m_data.Insert(m_data.Count, s);
                }
                nudSeries.Maximum = m_data.Count;

                // The last added series is selected and becomes the active one shown in the grid.
                this.BindData(m_data, m_data.Count - 1);

                m_active = s;
                ShowValues(m_active);
                _SeriesTotalOrNameChanged = true;

                tsbApplyAllSeries.Enabled = true;
                tsbAddSeries.Enabled = true;

            }
            else if (seriesCnt < m_data.Count)
            {   // remove data series
                // Shrinking removes series from the end and happens only after the user confirms
                // with OK.
                DialogResult response = MessageBox.Show(string.Format(Constants.DoYouWantToDeleteAllSeries, seriesCnt), EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (response.Equals(DialogResult.OK))
                {
                    int diff = m_data.Count - seriesCnt;

                    // The type picks a code that is passed to UpdateBCCellSER; Temp leaves it at
                    // -1.
                    switch (m_type)
                    {
                        case DataSeriesType.WaterQuality:
                            index = 8;
                            break;
                        case DataSeriesType.Cohesive:
                            index = 6;
                            break;
                        case DataSeriesType.NonCohesive:
                            index = 7;
                            break;
                        case DataSeriesType.Toxics:
                            index = 5;
                            break;
                        case DataSeriesType.ToxDry:
                            index = 9;
                            break;
                        case DataSeriesType.ToxWet:
                            index = 10;
                            break;
                        case DataSeriesType.Dye:
                            index = 3;
                            break;
                        case DataSeriesType.Zooplankton:
                            index = 10;
                            break;
                        case DataSeriesType.Temp:
                            break;
                    }
                    // The loops run before RemoveRange, so m_data.Count is still the old count.
                    // Example: 5 series and a target of 2 give diff 3 and calls with 2 and 3; a
                    // target of 0 gives diff 5 and calls with 0 to 3.
                    if (diff < m_data.Count)
                    {
                        for (int i = diff; i < m_data.Count; i++)
                        {
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, index, i - 1);
                        }
                    }
                    else if (diff == m_data.Count)
                    {
                        for (int i = 1; i < m_data.Count; i++)
                        {
                            EE_BoundaryDataEdit.UpdateBCCellSER(m_model, index, i - 1);
                        }
                    }

                    // The tail from index seriesCnt onward is removed, keeping the first seriesCnt
                    // series.
                    m_data.RemoveRange(seriesCnt, diff);

                    this.BindData(m_data, m_index - 1);
                    ShowValues(m_active);
                    nudSeries.Maximum = seriesCnt;
                    // The spinner is moved off 0 when series remain, since its values are 1-based.
                    if (nudSeries.Value == 0 && m_data.Count > 0) nudSeries.Value = 1;
                    _SeriesTotalOrNameChanged = true;

                    if (m_data.Count == 0)
                    {
                        tsbApplyAllSeries.Enabled = false;
                        tsbAddSeries.Enabled = false;
                    }
                }
            }
        }
        private void txtCount_KeyDown(object sender, KeyEventArgs e)
        {
            // The list is rebuilt only when Return is pressed in the count box, not on each typed
            // character.
            if (e.KeyCode == Keys.Return)
            {
                UpdateList();
            }
        }
        private void tbSeriesDescription_TextChanged(object sender, EventArgs e)
        {
            // Only typing by the user counts as a change. Text set in code while the box lacks
            // focus, as when a series is shown or deleted, does not set the flag.
            if (txtSeriesName.Focused) _SeriesTotalOrNameChanged = true;
        }
        private void checkBoxILayer_CheckedChanged(object sender, EventArgs e)
        {
            // Columns 1 to ColumnCount-2 are toggled, leaving the first and last columns always
            // visible.
            for (int i = 1; i < grdValues.ColumnCount - 1; i++)
            {
                grdValues.Columns[i].Visible = checkBox1.Checked;
            }
        }
        private void frmDataClass_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The help topic is set on the form's Tag before help is shown, based on the active
            // series type.
            SetHelpTopic();
            EVRALIX.CommonLib.ShowHelp(this);
        }
        private void SetHelpTopic()
        {
            if (this.m_active == null) return;
            // Only the five listed types set a topic; any other type, or no active series, leaves
            // Tag unchanged.
            switch (this.m_active.Type)
            {
                default:
                    return;

                case DataSeriesType.WaterQuality:
                    this.Tag = "0.0 Watershed/wqinit_constituents.htm";
                    return;
                case DataSeriesType.Cohesive:
                    this.Tag = "0.0 Watershed/cinit_sed.htm";
                    return;
                case DataSeriesType.NonCohesive:
                    this.Tag = "0.0 Watershed/sinit_sand.htm";
                    return;
                case DataSeriesType.Toxics:
                    this.Tag = "0.0 Watershed/toxinit_tox.htm";
                    return;
                case DataSeriesType.Dye:
                    this.Tag = "0.0 Watershed/d_init_dye.htm";
                    return;
            }
        }
        private void frmDataClass_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SetHelpTopic();

            Control ctrl = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);

            // Marking the request handled stops WinForms from passing it on to parent controls.
            hlpevent.Handled = true;
        }
        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        private void InsertRecordRange(object sender, EventArgs e)
        {
            // The shared GenOpts settings are filled with one prompt before the option dialog
            // reads them.
            EVRALIX.EE_General.GenOpts.Caption = Constants.No_Of_Records;
            EVRALIX.EE_General.GenOpts.nOpts = 1;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = Constants.No_Of_Records1;

            int n = 0;
            EVRALIX.frmOptionView frm = new EVRALIX.frmOptionView(null);
            frm.DataGridNoHeader = true;
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // A value that does not parse leaves n at 0, so nothing is inserted; otherwise the
                // insert-row handler runs n times.
                int.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out n);
                for (int i = 0; i < n; i++)
                {
                    toolInsertRow_Click(null, null);
                }
            }

        }
        private void dgvData_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                // The menu is built fresh on each right click and shown at the mouse position in
                // the value grid.
                System.Windows.Forms.ContextMenu m = new ContextMenu();
                m.MenuItems.Add("Delete selected records", new EventHandler(OnDelete));
                m.MenuItems.Add("Delete all records", new EventHandler(OnDeleteAll));
                m.MenuItems.Add("Insert record", new EventHandler(toolInsertRow_Click));
                m.MenuItems.Add("Append records", new EventHandler(toolDuplicateRow_Click));
                m.MenuItems.Add("Insert record range", new EventHandler(InsertRecordRange));
                
                m.Show(this.grdValues, new System.Drawing.Point(e.X, e.Y));
            }
        }


        private void ShortcutKeys_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                frmReport.ShowShortcutKeys(this, "F2", "EDIT");
            }
        }

        private void dgvSimSeries_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 2 of the formats grid holds the number format, so its cells get a tooltip.
            if (e.ColumnIndex == 2)
            {
                this.grdFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = Constants.DataTimeSeriesFormatTooltip;
            }
        }

        private void dgvSimSeries_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                // Double-clicking a format cell opens the format editor with the cell's current
                // text. On OK the new format is stored and UpdateFormats applies it.
                EVRALIX.frmNumFormat frm = new EVRALIX.frmNumFormat(this.grdFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), false);
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.grdFormats.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.Format;
                    UpdateFormats();
                }
            }
        }

        private void dgvSimSeries_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell change marks the active series as updated.
            this.m_active.isUpdated = true;
        }

        private void dgvFlux_KeyDown(object sender, KeyEventArgs e)
        {
            // The parameters grid is given to the same shared key handler with a table obtained
            // from the grid.
            DataTable dt = EVRALIX.DataGrid.GetDataTableFromDGV(this.grdParameters);
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.grdParameters, dt);
        }

        private void nudClass_ValueChanged(object sender, EventArgs e)
        {
            if (!m_ready) return;
            // Only changes made by the user in the focused spinner are handled, so setting its
            // value in code does nothing here.
            if (numericUpDown1.Focused)
            {
                m_ready = false;
                // The spinner is 1-based and the class combo box 0-based, so value 3 selects index
                // 2. m_ready is cleared around the assignment so handlers that check it skip this
                // change.
                cbxClass.SelectedIndex = (int)numericUpDown1.Value - 1;
                m_ready = true;

                // The same series is kept, with its data re-read and shown for the newly selected
                // class.
                GetData(m_active);
                ShowData(m_active);
            }
        }
        private void OnDelete(object sender, System.EventArgs e)
        {
            // Tab 0 deletes the selected rows in the value grid and tab 1 in the formats grid;
            // other tabs delete nothing.
            if (this.tabControl.SelectedIndex == 0)
            {
                DataGrid.DeleteEntireRows(this.grdValues);
            }
            else if (this.tabControl.SelectedIndex == 1)
            {
                DataGrid.DeleteEntireRows(this.grdFormats);
            }

            // The summary always shows the value grid's row count, whichever tab was used.
            this.tstSummary.Text = this.grdValues.Rows.Count.ToString(); 
        }

        private void OnDeleteAll(object sender, System.EventArgs e)
        {
            // Deleting all records applies only on the value tab and asks for confirmation first.
            // The null-conditional call skips the clear when no table is bound.
            if (this.tabControl.SelectedIndex == 0)
            {
                if (MessageBox.Show("Delete all table data?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ((DataTable)this.grdValues.DataSource)?.Clear();
                }

                this.tstSummary.Text = this.grdValues.Rows.Count.ToString(); 
            }
        }

    }
}
