/*
 * Lets the user edit the model's dye classes in a ten-column grid, together with the class count,
 * the boundary concentration series and the spatial initial condition. The three-argument
 * constructor fills the grid and class selector from the model through SetControls, then snapshots
 * the affected model state with CopyBackup. OK copies every row back into the DyeClass at the same
 * index through GetControls and then calls the refresh handler, while Cancel puts the snapshot
 * back through RestoreBackup. Picking a reaction type in a row's combo runs setCellToValue, which
 * resets that row's values, read-only pattern and unit. The average IC box is kept in step by the
 * class selector, by cell edits and by the IC editor, and shows either the class's single IC value
 * or the first ICStats entry for that class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog for editing dye classes in the grid, one row per class. Grid values are written back
    /// to the model on OK; Cancel restores the backed-up counts, IC fields and series.
    /// </summary>
    public class frmDye : Form
    {
        /// <summary>
        /// Owner form handed to the boundary series editor in btnBC_Click.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// The model that every method reads and writes. SetControls and GetControls check it for
        /// null, but the other handlers use it directly, so it must be set before they run.
        /// </summary>
        protected Model m_model;
        protected float[][] m_values = null;
        /// <summary>
        /// Called by OK after GetControls. It may be null, in which case nothing is notified.
        /// </summary>
        private EventHandler m_refreshHandler;
        /// <summary>
        /// Public result of the series editor. btnBC_Click takes it from the editor's out argument,
        /// and RestoreBackup resets it, so after Cancel it reads false.
        /// </summary>
        public bool IsDataSeriesChanged =false;


        #region Fields
        
        /// <summary>
        /// The backup fields below are filled once by CopyBackup in the constructor and are read
        /// only by RestoreBackup.
        /// </summary>
        private int nDye_Backup;
        private float[][][] oDye_IC_Backup;
        private float[][] oDye_ICStats_Backup;
        private List<ConcentrationDataSeries> m_ConcentrationSeries_Backup;
        private List<DyeClass> m_DyeClasses_Backup;

        #endregion


        #region Constructors

        /// <summary>
        /// Builds the controls and the reaction-type choices without loading any model. The
        /// three-argument constructor chains here first, so the controls exist before data is
        /// loaded into them.
        /// </summary>
        public frmDye()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it sets a property on the grid that
            // InitializeComponent creates.
            UpdateGridStyles();

            List<ComboboxItem> sourceData = new List<ComboboxItem>();
            sourceData.Add(new ComboboxItem(Constants.InterpolationFormSourceData1, 0));
            sourceData.Add(new ComboboxItem(Constants.InterpolationFormSourceData2, 1));
            sourceData.Add(new ComboboxItem(Constants.InterpolationFormSourceData3, 2));

            // Item values 0, 1 and 2 are the ITYPE codes used throughout the grid logic.
            // Reordering these items changes which type a row gets.
            reactionFlag.DataSource = sourceData;
            reactionFlag.HeaderText = Constants.InterpolationFormSourceData;
            // Cells hold the item's Value rather than its text. The int ITYPE passed by
            // SetControls therefore selects the matching item, and GetControls parses it back from
            // the cell. An ITYPE outside 0–2 has no matching item.
            reactionFlag.ValueMember = "Value";
            reactionFlag.DisplayMember = "Text";

            // This overrides the designer's Enabled = false, so the Initial... button starts
            // usable. btnUICFlags_Click is the only other code that changes it.
            btnIntial.Enabled = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the grid columns and combo items exist before
        /// SetControls fills them.
        /// </summary>
        public frmDye(Form parent, EventHandler OnRefreshEventHandler, Model model)
            : this()
        {
            m_parent = parent;
            m_model = model;
            m_refreshHandler = OnRefreshEventHandler;
            // The grid is filled before the backup is taken; both read the same model state.
            SetControls();
            CopyBackup();

            grpWCClasses.Text = Constants.DyeGridTitle;

            // Tooltips set on the unit column and on its cells appear only while this is on.
            dgvData.ShowCellToolTips = true;
            // Column 2 is the unit column. CellFormatting sets the same tooltip on each of its
            // cells.
            dgvData.Columns[2].ToolTipText= EFDC.Constants.DyeUnitTooltip;

        }

        private void UpdateGridStyles()
        {
            // In Fill mode the columns share the grid width in proportion to their FillWeight (220
            // for the type column, 150 for the IC flag, 135 for TDADJ and IC, 120 for TREF, 100 by
            // default for the rest). The designer's fixed Width values are therefore not what sets
            // the layout.
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        #endregion


        #region Methods

        /// <summary>
        /// Rebuilds the grid and class selector from the model. It runs at construction and again
        /// when the class count changes, and does nothing when there is no model.
        /// </summary>
        public void SetControls()
        {
            if (m_model == null) { return; }
            txtNDye.Text = m_model.NDYE.ToString();
            // The selector is enabled only for two or more classes. With an NDYE of 1 or less it
            // stays disabled.
            cboDye.Enabled = (m_model.NDYE > 1);
            txtNBCS.Text = m_model.DSER != null ? m_model.DSER.Count.ToString() : "0";

            // Rows are cleared first so that a rebuild after a count change replaces the rows
            // instead of appending to them.
            dgvData.Rows.Clear();

            // Clearing the data source first forces a real rebind even when Classes is the same
            // list object as before. Rebinding can raise SelectedIndexChanged, which refreshes the
            // average box.
            cboDye.DataSource = null;
            cboDye.DataSource = m_model.DyeModule.Classes;


            // The number of rows follows the class list, not NDYE.
            for (int c = 0; c < m_model.DyeModule.Classes.Count; c++)
            {
                DyeClass dye = m_model.DyeModule.Classes[c];
                // Values must be given in column order. The numbers are stored as text, so IC
                // 1.2345 is shown as 1.23 and OK writes back 1.23 even if the cell was never
                // edited. The flag column gets true when ICFLAG is 0 and false for any other
                // value.
                dgvData.Rows.Add(
                    dye.Name,
                    dye.ITYPE,
                    dye.UnitLabel,
                    dye.KRATE0.ToString(Constants.DefaultFloatFormat),
                    dye.KRATE1.ToString(Constants.DefaultFloatFormat),
                    dye.TADJ.ToString(Constants.DefaultFloatFormat),
                    dye.TREF.ToString(Constants.DefaultFloatFormat),
                    dye.SETTLE.ToString(Constants.DefaultFloatFormat),
                    dye.IC.ToString("0.00"),
                    dye.ICFLAG == 0 ? true : false);

                // Read-only rules per reaction type, kept the same as in setCellToValue. Type 0
                // locks the rate, temperature and settling columns (3–7). Type 1 opens every
                // column. Type 2 leaves only column 3 editable.
                if (dye.ITYPE == 0)
                {
                    dgvData.Rows[c].Cells[3].ReadOnly = true;
                    dgvData.Rows[c].Cells[4].ReadOnly = true;
                    dgvData.Rows[c].Cells[5].ReadOnly = true;
                    dgvData.Rows[c].Cells[6].ReadOnly = true;
                    dgvData.Rows[c].Cells[7].ReadOnly = true;
                    dgvData.Rows[c].Cells[8].ReadOnly = false;
                    dgvData.Rows[c].Cells[9].ReadOnly = false;
                }
                else if (dye.ITYPE == 1)
                {
                    dgvData.Rows[c].Cells[3].ReadOnly = false;
                    dgvData.Rows[c].Cells[4].ReadOnly = false;
                    dgvData.Rows[c].Cells[5].ReadOnly = false;
                    dgvData.Rows[c].Cells[6].ReadOnly = false;
                    dgvData.Rows[c].Cells[7].ReadOnly = false;
                    dgvData.Rows[c].Cells[8].ReadOnly = false;
                    dgvData.Rows[c].Cells[9].ReadOnly = false;
                }
                else if (dye.ITYPE == 2)
                {

                    dgvData.Rows[c].Cells[4].ReadOnly = true;
                    dgvData.Rows[c].Cells[5].ReadOnly = true;
                    dgvData.Rows[c].Cells[6].ReadOnly = true;
                    dgvData.Rows[c].Cells[7].ReadOnly = true;
                    dgvData.Rows[c].Cells[8].ReadOnly = true;
                    dgvData.Rows[c].Cells[9].ReadOnly = true;
                }
            }
            // Runs after all rows exist so that the header reflects every row.
            UpdateICHeaderCells();
        }

        /// <summary>
        /// The header checkbox shows checked only when every row's IC flag is checked.
        /// </summary>
        private void UpdateICHeaderCells()
        {

            // Column 9's header is expected to be the custom checkbox header. With any other
            // header type the method leaves it alone.
            var chk = dgvData.Columns[9].HeaderCell as DatagridViewCheckBoxHeaderCell;
            if (chk == null) return;
            bool val = true;
            // The loop stops one short of RowCount, which skips the grid's blank new-row
            // placeholder. With no data rows the header stays checked.
            for (int c = 0; c < dgvData.RowCount - 1; c++)
            {
                // A cell whose text does not parse counts as unchecked (default false), which also
                // unchecks the header.
                if (Utilities.ParseBool(dgvData.Rows[c].Cells[9].Value.ToString(), false, "")== false)
                {
                    val = false;
                    break;
                }
            }
            // Only the header's stored state is set here. No row value changes.
            chk._checked = val;
        }


        /// <summary>
        /// Copies each grid row into the class at the same index, so row order must match class
        /// order. OK and the series button both call it.
        /// </summary>
        public void GetControls()
        {
            if (m_model != null)
            {
                // Boundary arrays are resized to the current class counts before the class values
                // are written, since NDYE may have changed in this dialog.
                m_model.ResizeBoundaryArrays(m_model.NDYE, m_model.NSED, m_model.NSND, m_model.NTOX);
                // Bounded by both the class list and the grid rows, so a mismatch after a count
                // change cannot index past either one.
                for (int c = 0; c < m_model.DyeModule.Classes.Count && c < dgvData.Rows.Count; c++)
                {
                    DyeClass dye = m_model.DyeModule.Classes[c];
                    // Names are taken as typed, with no check for empty or duplicate names.
                    dye.Name = dgvData.Rows[c].Cells[0].Value.ToString();
                    // If the type cell does not parse, TryParse leaves ITYPE at 0.
                    int.TryParse(dgvData.Rows[c].Cells[1].Value.ToString(), out dye.ITYPE);
                    dye.UnitLabel = dgvData.Rows[c].Cells[2].Value.ToString();
                    // A cell that fails to parse keeps the class's current value instead of
                    // failing.
                    dye.KRATE0 = Utilities.ParseFlt(dgvData.Rows[c].Cells[3].Value.ToString(), dye.KRATE0, "");
                    dye.KRATE1 = Utilities.ParseFlt(dgvData.Rows[c].Cells[4].Value.ToString(), dye.KRATE1, "");
                    dye.TADJ = Utilities.ParseFlt(dgvData.Rows[c].Cells[5].Value.ToString(), dye.TADJ, "");
                    dye.TREF = Utilities.ParseFlt(dgvData.Rows[c].Cells[6].Value.ToString(), dye.TREF, "");
                    dye.SETTLE = Utilities.ParseFlt(dgvData.Rows[c].Cells[7].Value.ToString(), dye.SETTLE, "");
                    dye.IC = Utilities.ParseFlt(dgvData.Rows[c].Cells[8].Value.ToString(), dye.IC, "");
                    // The stored flag is the reverse of the checkbox. A checked box saves ICFLAG
                    // 0, meaning the single IC value in column 8 is used. An unchecked box saves
                    // 1, meaning the spatial IC field is used.
                    dye.ICFLAG = Utilities.ParseBool(dgvData.Rows[c].Cells[9].Value.ToString(), false, "") ? 0 : 1;
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs before the form closes with DialogResult.OK, which the designer sets on btnOk. The
        /// backup is not used on this path.
        /// </summary>
        private void OnOkClickHandler(object sender, EventArgs e)
        {
            GetControls();
            // The refresh handler, when set, is called with null event args after the values are
            // saved.
            if (m_refreshHandler != null) m_refreshHandler(sender, null);
        }

        private void btnBC_Click(object sender, EventArgs e)
        {
            // Writes the grid into the classes before the series editor opens. These writes remain
            // even if the editor is cancelled, and only the dialog's Cancel undoes them, through
            // RestoreBackup.
            GetControls();

            IsDataSeriesChanged =true;
            // IsDataSeriesChanged is set just before the call, but its final value comes from the
            // editor's out argument. DSER is passed by reference, so the editor may replace the
            // list.
            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.DSER, DataSeriesType.Dye, 0, out IsDataSeriesChanged);
            // DSER is read again after the editor returns because the reference may now point to a
            // different list.
            txtNBCS.Text = m_model.DSER.Count.ToString();
            // Code 62002 is logged after the editor closes, whatever its result.
            TrackLogs.InsertCode(62002);
        }

        private void btnIC_Click(object sender, EventArgs e)
        {
            // Names are collected in class order, so an index into this list matches both
            // cboDye.SelectedIndex and the grid row.
            List<string> WCClassNames = new List<string>();
            foreach (DyeClass wqc in m_model.DyeModule.Classes)
            {
                WCClassNames.Add(wqc.Name.ToString());
            }

            frmInterpClass<string> form = new frmInterpClass<string>(m_model.Grid, m_model.DyeModule.IC,
                WCClassNames, cboDye.SelectedIndex, 3);
            form.Text = string.Format(EFDC.Constants.InterpolationFormTitle, "IC Dye Class");
            // Centres the editor over this dialog before it is shown.
            Utilities.SetControlCenter(this, form);

            // Only OK applies the result. Any other result leaves IC, ICStats and ISTOPT
            // unchanged.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The editor returns a new IC array. ICStats is cleared so Statistics recomputes
                // it from the new field rather than keeping stale numbers.
                m_model.DyeModule.IC = form.Results;
                m_model.DyeModule.ICStats = null;
                m_model.DyeModule.Statistics(m_model.DyeModule.IC);

                // Three decimals are shown here, so an average of 2.5 appears as 2.500.
                txtAVGIC.Text = String.Format("{0:F3}", m_model.DyeModule.ICStats[cboDye.SelectedIndex][0]);
                // Accepting a spatial IC sets ISTOPT[3] to 1.
                m_model.ISTOPT[3] = 1;

                TrackLogs.InsertCode(62001);
            }
        }

        /// <summary>
        /// Typing alone changes nothing. The count is applied only when Enter is pressed, and text
        /// that is not an integer is ignored without a message.
        /// </summary>
        private void txtNWQV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int nwqv = m_model.NDYE;
                if (int.TryParse(txtNDye.Text, out nwqv))
                {
                    // A count of zero is rejected with a message and the model is left unchanged.
                    if (nwqv == 0)
                    {
                        MessageBox.Show(EFDC.Constants.NWQVGreaterZero);
                        return;
                    }

                    // The grid is rebuilt only when the count really changes. SetControls reloads
                    // every row from the model, so unsaved grid edits are discarded.
                    if (nwqv != m_model.NDYE)
                    {
                        m_model.NDYE = nwqv;
                        // The Dye parameter may be absent, in which case only NDYE changes.
                        Parameter p = m_model.GetParameter(Parameters.Dye);
                        // The NDYE parameter's class count is kept in step with the model.
                        if (p != null) p.Classes = nwqv;
                        SetControls();

                    }
                }
            }
        }


        /// <summary>
        /// Only combo editors are hooked, which in this grid means the reaction-type column. Text
        /// cells get a TextBox editor and are left alone.
        /// </summary>
        private void dgvData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                ((ComboBox)e.Control).SelectedIndexChanged +=
                    new EventHandler(dgvDataComboApplyCellTypeChange);
            }
        }

        /// <summary>
        /// Row painting is passed to the shared DataGrid helper together with this form's font.
        /// </summary>
        private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGrid.DataGridView_RowPostPaint(sender as DataGridView, e, this.Font);
        }

        /// <summary>
        /// Applies a newly chosen reaction type to one row. Existing values in columns 3–8 are
        /// reset: to 0 for type 0, to 0 except column 3 = -1 for type 2, and only column 3 = 1 for
        /// type 1. Empty (null) cells are left empty. The read-only pattern matches SetControls.
        /// </summary>
        private void setCellToValue(int type, int rowIdx)
        {
            if (type == 0)
            {
                if (dgvData.Rows[rowIdx].Cells[3].Value != null) dgvData.Rows[rowIdx].Cells[3].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[4].Value != null) dgvData.Rows[rowIdx].Cells[4].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[5].Value != null) dgvData.Rows[rowIdx].Cells[5].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[6].Value != null) dgvData.Rows[rowIdx].Cells[6].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[7].Value != null) dgvData.Rows[rowIdx].Cells[7].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[8].Value != null) dgvData.Rows[rowIdx].Cells[8].Value = 0;

                dgvData.Rows[rowIdx].Cells[3].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[4].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[5].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[6].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[7].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[8].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[9].ReadOnly = false;
            }
            else if (type == 1)
            {
                if (dgvData.Rows[rowIdx].Cells[3].Value != null) dgvData.Rows[rowIdx].Cells[3].Value = 1;
                dgvData.Rows[rowIdx].Cells[3].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[4].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[5].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[6].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[7].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[8].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[9].ReadOnly = false;
            }
            else if (type == 2)
            {
                if (dgvData.Rows[rowIdx].Cells[3].Value != null) dgvData.Rows[rowIdx].Cells[3].Value = -1;
                if (dgvData.Rows[rowIdx].Cells[4].Value != null) dgvData.Rows[rowIdx].Cells[4].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[5].Value != null) dgvData.Rows[rowIdx].Cells[5].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[6].Value != null) dgvData.Rows[rowIdx].Cells[6].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[7].Value != null) dgvData.Rows[rowIdx].Cells[7].Value = 0;
                if (dgvData.Rows[rowIdx].Cells[8].Value != null) dgvData.Rows[rowIdx].Cells[8].Value = 0;

                // Column 3 is unlocked explicitly because the row may be coming from type 0, where
                // it was read-only. SetControls does not need this step because it builds fresh
                // rows.
                dgvData.Rows[rowIdx].Cells[3].ReadOnly = false;
                dgvData.Rows[rowIdx].Cells[4].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[5].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[6].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[7].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[8].ReadOnly = true;
                dgvData.Rows[rowIdx].Cells[9].ReadOnly = true;
            }
        }

        private void dgvDataComboApplyCellTypeChange(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            //this fires prior to the current cell value gets committed, so commit
            dgvData.CommitEdit(DataGridViewDataErrorContexts.Formatting);
            // The row is taken from the grid's selection because the ComboBox editing control does
            // not carry a row index.
            int rowIdx = dgvData.SelectedCells[0].RowIndex;
            // The combo index equals the ITYPE code because the items were added in the order 0,
            // 1, 2.
            int type = cb.SelectedIndex;

            // The combo's SelectedIndexChanged also fires when the grid or code changes the
            // selection, not only the user. Acting only while the combo has focus keeps
            // setCellToValue's writes from re-entering this handler.
            if (cb.Focused) //prevents infinite loop
            {
                setCellToValue(type, rowIdx);

                Units unit = null;
                if (type == 2)
                    unit = new UnitTimeDay();
                else
                    unit = new UnitDensityMilligramPerLiter();

                // The unit follows the reaction type: type 2 gets a per-day time unit and types 0
                // and 1 get milligrams per liter. This overwrites any unit the user typed in
                // column 2.
                dgvData.Rows[rowIdx].Cells[2].Value = unit.Abbr;
            }
        }

        /// <summary>
        /// Runs on every CheckedChanged of chkEditIC, not on a button click. Checking the box sets
        /// ICFLAG 1 on every class and enables Initial..., and unchecking sets 0 and disables it.
        /// The grid's flag column is not updated, and GetControls later overwrites ICFLAG from that
        /// column.
        /// </summary>
        private void btnUICFlags_Click(object sender, EventArgs e)
        {
            // The checkbox sets the same IC flag on every class and enables the spatial IC editor
            // only while it is checked.
            int flag = chkEditIC.Checked ? 1 : 0;
            btnIntial.Enabled = chkEditIC.Checked;
            for (int c = 0; c < m_model.DyeModule.Classes.Count; c++)
            {
                m_model.DyeModule.Classes[c].ICFLAG = flag;
            }
        }

        private void dgvData_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Binding completion reuses the selection handler so the average box matches the bound
            // selection.
            cboDye_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Also reached from DataBindingComplete and, during SetControls, from rebinding the combo.
        /// </summary>
        private void cboDye_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Statistics are computed lazily, on first need.
            if (m_model.DyeModule.ICStats == null)
                m_model.DyeModule.Statistics(m_model.DyeModule.IC);

            // The guard covers an empty class list and the -1 index the combo has when nothing is
            // selected.
            if (cboDye.Items.Count > 0 && cboDye.SelectedIndex >= 0)
            {
                // ICFLAG 0 shows the class's single IC value. Any other value shows the first
                // statistic of the spatial field for that class, which is displayed as the
                // average.
                if (m_model.DyeModule.Classes[cboDye.SelectedIndex].ICFLAG == 0)
                    txtAVGIC.Text = String.Format("{0:F3}", m_model.DyeModule.Classes[cboDye.SelectedIndex].IC);
                else
                    txtAVGIC.Text = String.Format("{0:F3}", m_model.DyeModule.ICStats[cboDye.SelectedIndex][0]);
            }
        }

        /// <summary>
        /// Key handling is passed to the shared helper with a new empty DataTable on every key
        /// press, so no table state carries over between keys.
        /// </summary>
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvData, new DataTable());
        }

        private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for column header cells.
            if (e.RowIndex < 0) return;
            // Only edits to the row matching the class selected in cboDye refresh the average box.
            if (cboDye.SelectedIndex != e.RowIndex) return;

            DataGridViewRow row = dgvData.Rows[e.RowIndex];
            DataGridViewCell valcell = row.Cells[8];  //IC cell value
            DataGridViewCell spacecell = row.Cells[9]; // IC flag cell value

            // IC (Mono raises this while Rows.Add fills the row's cells one by one: the flag cell
            // may still be empty)
            if (valcell.Value != null && spacecell.Value != null)
            {
                // A checked IC flag means the typed IC value applies, so it is echoed directly.
                // Otherwise the spatial statistics are shown, and they are computed first if
                // absent.
                if ((bool)spacecell.Value)
                {

                    // When the cell holds text, as it does after loading or typing, String.Format
                    // ignores F2 and the text appears as typed, for example 1.5. After
                    // setCellToValue stores the integer 0, it appears as 0.00.
                    txtAVGIC.Text = String.Format("{0:F2}", row.Cells[8].Value);
                }
                else
                {
                    if (m_model.DyeModule.ICStats == null)
                        m_model.DyeModule.Statistics(m_model.DyeModule.IC);

                    txtAVGIC.Text = String.Format("{0:F2}", m_model.DyeModule.ICStats[cboDye.SelectedIndex][0]);
                }
            }
        }
        /// <summary>
        /// Snapshot taken when the dialog opens, used by Cancel. NDYE is a value copy. IC and
        /// ICStats keep the old references, which is enough because the shown code only replaces
        /// these arrays and never edits them in place. DSER is deep-cloned because the series
        /// editor receives it by reference, and the classes because the series button writes the
        /// grid into them.
        /// </summary>
        private void CopyBackup()
        {
            // The count is copied by value, so later changes through txtNDye do not affect it.
            nDye_Backup = m_model.NDYE;
            oDye_ICStats_Backup = m_model.DyeModule.ICStats;
            oDye_IC_Backup = m_model.DyeModule.IC;
            m_ConcentrationSeries_Backup = DeepCopyByExpressionTrees.DeepClone(m_model.DSER);
            m_DyeClasses_Backup = DeepCopyByExpressionTrees.DeepClone(m_model.DyeModule.Classes);
        }

        /// <summary>
        /// Puts the snapshot back, including the series list and classes, and clears the change
        /// flag so the caller does not treat the cancelled series as edited.
        /// </summary>
        private void RestoreBackup()
        {
            m_model.NDYE = nDye_Backup;
            m_model.DyeModule.ICStats = oDye_ICStats_Backup;
            m_model.DyeModule.IC = oDye_IC_Backup;
            m_model.DSER = m_ConcentrationSeries_Backup;
            // The model receives the cloned list object itself, so anything still holding the
            // previous Classes list keeps the edited classes.
            m_model.DyeModule.Classes = m_DyeClasses_Backup;
            IsDataSeriesChanged = false;

        }

        /// <summary>
        /// Runs before the form closes with DialogResult.Cancel. The grid is not read on this path.
        /// </summary>
        private void OnCancelClickHandler(object sender, EventArgs e)
        {
            RestoreBackup();
        }

        #endregion

        #region Events

        /// <summary>
        /// The title-bar help button and F1 (through wqv_HelpRequested) open the same help for this
        /// form.
        /// </summary>
        private void wqv_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void wqv_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CommonLib.ShowHelp(this);

            // Marking the event handled stops HelpRequested from bubbling to the parent control.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Runs each time a unit cell is formatted, so rows added after construction also get the
        /// tooltip.
        /// </summary>
        private void dgvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                this.dgvData.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = EFDC.Constants.DyeUnitTooltip;
                return;
            }
        }

        private void dgvData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// components is null unless the designer created components. Base disposal runs either
        /// way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDye));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpNBSTypes = new System.Windows.Forms.GroupBox();
            this.txtNBCS = new System.Windows.Forms.TextBox();
            this.lblNBCS = new System.Windows.Forms.Label();
            this.btIvar = new System.Windows.Forms.Button();
            this.grpWCClasses = new System.Windows.Forms.GroupBox();
            this.ICFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cboDye = new System.Windows.Forms.ComboBox();
            this.lblIC = new System.Windows.Forms.Label();
            this.txtAVGIC = new System.Windows.Forms.TextBox();
            this.lblAVG = new System.Windows.Forms.Label();
            this.chkEditIC = new System.Windows.Forms.CheckBox();
            this.btnIntial = new System.Windows.Forms.Button();
            this.txtNDye = new System.Windows.Forms.TextBox();
            this.lblnSed = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnICIntial = new System.Windows.Forms.Button();
            this.txtICIntial = new System.Windows.Forms.TextBox();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.dyeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ityp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.krate0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.krate1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.theta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vsdye = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ICFLAG = new EVRALIX.GridViewCheckBoxColumn();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reactionFlag = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRate0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRate1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTAdj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSettle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colICFlag = new EVRALIX.GridViewCheckBoxColumn();
            this.grpNBSTypes.SuspendLayout();
            this.grpWCClasses.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.grpData.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(659, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClickHandler);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(543, 89);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkClickHandler);
            // 
            // grpNBSTypes
            // 
            this.grpNBSTypes.Controls.Add(this.txtNBCS);
            this.grpNBSTypes.Controls.Add(this.lblNBCS);
            this.grpNBSTypes.Controls.Add(this.btIvar);
            this.grpNBSTypes.Location = new System.Drawing.Point(6, 6);
            this.grpNBSTypes.Name = "grpNBSTypes";
            this.grpNBSTypes.Size = new System.Drawing.Size(324, 49);
            this.grpNBSTypes.TabIndex = 0;
            this.grpNBSTypes.TabStop = false;
            this.grpNBSTypes.Text = "Concentration Boundary Series";
            // 
            // txtNBCS
            // 
            this.txtNBCS.Enabled = false;
            this.txtNBCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtNBCS.Location = new System.Drawing.Point(166, 19);
            this.txtNBCS.Name = "txtNBCS";
            this.txtNBCS.Size = new System.Drawing.Size(70, 20);
            this.txtNBCS.TabIndex = 1;
            this.txtNBCS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblNBCS
            // 
            this.lblNBCS.Location = new System.Drawing.Point(6, 19);
            this.lblNBCS.Name = "lblNBCS";
            this.lblNBCS.Size = new System.Drawing.Size(156, 20);
            this.lblNBCS.TabIndex = 0;
            this.lblNBCS.Text = "Number:";
            this.lblNBCS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btIvar
            // 
            this.btIvar.Location = new System.Drawing.Point(242, 17);
            this.btIvar.Name = "btIvar";
            this.btIvar.Size = new System.Drawing.Size(75, 23);
            this.btIvar.TabIndex = 2;
            this.btIvar.Text = "Edit...";
            this.btIvar.UseVisualStyleBackColor = true;
            this.btIvar.Click += new System.EventHandler(this.btnBC_Click);
            // 
            // grpWCClasses
            // 
            this.grpWCClasses.Controls.Add(this.cboDye);
            this.grpWCClasses.Controls.Add(this.lblIC);
            this.grpWCClasses.Controls.Add(this.txtAVGIC);
            this.grpWCClasses.Controls.Add(this.lblAVG);
            this.grpWCClasses.Controls.Add(this.chkEditIC);
            this.grpWCClasses.Controls.Add(this.btnIntial);
            this.grpWCClasses.Location = new System.Drawing.Point(336, 6);
            this.grpWCClasses.Name = "grpWCClasses";
            this.grpWCClasses.Size = new System.Drawing.Size(428, 77);
            this.grpWCClasses.TabIndex = 2;
            this.grpWCClasses.TabStop = false;
            this.grpWCClasses.Text = "Dye Classes";
            // 
            // ICFlag
            // 
            this.ICFlag.HeaderText = "ICFlag";
            this.ICFlag.Name = "ICFlag";
            this.ICFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ICFlag.Width = 50;
            // 
            // cboDye
            // 
            this.cboDye.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDye.FormattingEnabled = true;
            this.cboDye.Location = new System.Drawing.Point(293, 19);
            this.cboDye.Name = "cboDye";
            this.cboDye.Size = new System.Drawing.Size(107, 21);
            this.cboDye.TabIndex = 3;
            this.cboDye.SelectedIndexChanged += new System.EventHandler(this.cboDye_SelectedIndexChanged);
            // 
            // lblIC
            // 
            this.lblIC.Location = new System.Drawing.Point(243, 19);
            this.lblIC.Name = "lblIC";
            this.lblIC.Size = new System.Drawing.Size(45, 20);
            this.lblIC.TabIndex = 2;
            this.lblIC.Text = "Dye:";
            this.lblIC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAVGIC
            // 
            this.txtAVGIC.Enabled = false;
            this.txtAVGIC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAVGIC.Location = new System.Drawing.Point(207, 50);
            this.txtAVGIC.Name = "txtAVGIC";
            this.txtAVGIC.Size = new System.Drawing.Size(63, 20);
            this.txtAVGIC.TabIndex = 5;
            this.txtAVGIC.Text = "0";
            this.txtAVGIC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAVG
            // 
            this.lblAVG.Location = new System.Drawing.Point(10, 50);
            this.lblAVG.Name = "lblAVG";
            this.lblAVG.Size = new System.Drawing.Size(191, 20);
            this.lblAVG.TabIndex = 4;
            this.lblAVG.Text = "Average IC";
            this.lblAVG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkEditIC
            // 
            this.chkEditIC.AutoSize = true;
            this.chkEditIC.Location = new System.Drawing.Point(6, 21);
            this.chkEditIC.Name = "chkEditIC";
            this.chkEditIC.Size = new System.Drawing.Size(204, 17);
            this.chkEditIC.TabIndex = 1;
            this.chkEditIC.Text = "Edit Individual Layer Initial Conditions";
            this.chkEditIC.UseVisualStyleBackColor = true;
            this.chkEditIC.Visible = false;
            this.chkEditIC.CheckedChanged += new System.EventHandler(this.btnUICFlags_Click);
            // 
            // btnIntial
            // 
            this.btnIntial.Enabled = false;
            this.btnIntial.Location = new System.Drawing.Point(322, 47);
            this.btnIntial.Name = "btnIntial";
            this.btnIntial.Size = new System.Drawing.Size(78, 23);
            this.btnIntial.TabIndex = 6;
            this.btnIntial.Text = "Initial...";
            this.btnIntial.UseVisualStyleBackColor = true;
            this.btnIntial.Click += new System.EventHandler(this.btnIC_Click);
            // 
            // txtNDye
            // 
            this.txtNDye.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtNDye.Location = new System.Drawing.Point(155, 12);
            this.txtNDye.Name = "txtNDye";
            this.txtNDye.Size = new System.Drawing.Size(69, 20);
            this.txtNDye.TabIndex = 1;
            this.txtNDye.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNDye.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNWQV_KeyDown);
            // 
            // lblnSed
            // 
            this.lblnSed.Location = new System.Drawing.Point(6, 12);
            this.lblnSed.Name = "lblnSed";
            this.lblnSed.Size = new System.Drawing.Size(147, 20);
            this.lblnSed.TabIndex = 0;
            this.lblnSed.Text = "Number of Dye Classes (nDye):";
            this.lblnSed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.btnICIntial);
            this.groupBox4.Controls.Add(this.txtICIntial);
            this.groupBox4.Location = new System.Drawing.Point(6, 62);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(324, 44);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Initial Conditions";
            this.groupBox4.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(156, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = " Value";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnICIntial
            // 
            this.btnICIntial.Location = new System.Drawing.Point(241, 15);
            this.btnICIntial.Name = "btnICIntial";
            this.btnICIntial.Size = new System.Drawing.Size(75, 23);
            this.btnICIntial.TabIndex = 2;
            this.btnICIntial.Text = "Initial...";
            this.btnICIntial.UseVisualStyleBackColor = true;
            // 
            // txtICIntial
            // 
            this.txtICIntial.Enabled = false;
            this.txtICIntial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtICIntial.Location = new System.Drawing.Point(166, 16);
            this.txtICIntial.Name = "txtICIntial";
            this.txtICIntial.Size = new System.Drawing.Size(70, 20);
            this.txtICIntial.TabIndex = 1;
            this.txtICIntial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dgvData
            // 
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.reactionFlag,
            this.colUnit,
            this.colKRate0,
            this.colKRate1,
            this.colTAdj,
            this.colTRef,
            this.colSettle,
            this.colIC,
            this.colICFlag});
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(2, 15);
            this.dgvData.Margin = new System.Windows.Forms.Padding(2);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowTemplate.Height = 24;
            this.dgvData.Size = new System.Drawing.Size(808, 269);
            this.dgvData.TabIndex = 36;
            this.dgvData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellContentClick);
            this.dgvData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvData_CellFormatting);
            this.dgvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellValueChanged);
            this.dgvData.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvData_DataBindingComplete);
            this.dgvData.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvData_EditingControlShowing);
            this.dgvData.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvData_RowPostPaint);
            this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // dyeName
            // 
            this.dyeName.HeaderText = "Name";
            this.dyeName.Name = "Name";
            // 
            // ityp
            // 
            this.ityp.HeaderText = "Flag";
            this.ityp.Name = "ityp";
            this.ityp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ityp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ityp.Width = 150;
            // 
            // unit
            // 
            this.unit.HeaderText = "Unit";
            this.unit.Name = "unit";
            this.unit.Width = 50;
            // 
            // krate0
            // 
            this.krate0.HeaderText = "k0";
            this.krate0.Name = "krate0";
            this.krate0.Width = 50;
            // 
            // krate1
            // 
            this.krate1.HeaderText = "k1";
            this.krate1.Name = "krate1";
            this.krate1.Width = 50;
            // 
            // theta
            // 
            this.theta.HeaderText = "TDADJ";
            this.theta.Name = "theta";
            this.theta.Width = 50;
            // 
            // tRef
            // 
            this.tRef.HeaderText = "TREF";
            this.tRef.Name = "tRef";
            this.tRef.Width = 50;
            // 
            // vsdye
            // 
            this.vsdye.HeaderText = "Settling";
            this.vsdye.Name = "vsdye";
            this.vsdye.Width = 80;
            // 
            // IC
            // 
            this.IC.HeaderText = "IC";
            this.IC.Name = "IC";
            this.IC.Width = 50;
            // 
            // ICFLAG
            // 
            this.ICFLAG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ICFLAG.HeaderText = "ICFlag";
            this.ICFLAG.Name = "ICFLAG";
            this.ICFLAG.Width = 50;
            // 
            // grpData
            // 
            this.grpData.Controls.Add(this.dgvData);
            this.grpData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpData.Location = new System.Drawing.Point(0, 0);
            this.grpData.Margin = new System.Windows.Forms.Padding(2);
            this.grpData.Name = "grpData";
            this.grpData.Padding = new System.Windows.Forms.Padding(2);
            this.grpData.Size = new System.Drawing.Size(812, 286);
            this.grpData.TabIndex = 37;
            this.grpData.TabStop = false;
            this.grpData.Text = "Dye Parameters";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtNDye);
            this.panel2.Controls.Add(this.lblnSed);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(812, 45);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpWCClasses);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.grpNBSTypes);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 331);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(812, 123);
            this.panel1.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grpData);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 45);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(812, 286);
            this.panel3.TabIndex = 2;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // reactionFlag
            // 
            this.reactionFlag.FillWeight = 220F;
            this.reactionFlag.HeaderText = "Flag";
            this.reactionFlag.Name = "reactionFlag";
            this.reactionFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.reactionFlag.Width = 39;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 37;
            // 
            // colKRate0
            // 
            this.colKRate0.HeaderText = "k0";
            this.colKRate0.Name = "colKRate0";
            this.colKRate0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRate0.Width = 106;
            // 
            // colKRate1
            // 
            this.colKRate1.HeaderText = "k1";
            this.colKRate1.Name = "colKRate1";
            this.colKRate1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRate1.Width = 105;
            // 
            // colTAdj
            // 
            this.colTAdj.FillWeight = 135F;
            this.colTAdj.HeaderText = "TDADJ";
            this.colTAdj.Name = "colTAdj";
            this.colTAdj.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTAdj.Width = 166;
            // 
            // colTRef
            // 
            this.colTRef.FillWeight = 120F;
            this.colTRef.HeaderText = "TREF";
            this.colTRef.Name = "colTRef";
            this.colTRef.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTRef.Width = 116;
            // 
            // colSettle
            // 
            this.colSettle.HeaderText = "Settling";
            this.colSettle.Name = "colSettle";
            this.colSettle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSettle.Width = 114;
            // 
            // colIC
            // 
            this.colIC.FillWeight = 135F;
            this.colIC.HeaderText = "IC";
            this.colIC.Name = "colIC";
            this.colIC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIC.Width = 95;
            // 
            // colICFlag
            // 
            this.colICFlag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colICFlag.FillWeight = 150F;
            this.colICFlag.HeaderText = "ICFlag";
            this.colICFlag.Name = "colICFlag";
            // 
            // frmDye
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(812, 454);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDye";
            this.Tag = "HS.EFDC.Parameter.WaterColumnParameter";
            this.Text = "Dye";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.wqv_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.wqv_HelpRequested);
            this.grpNBSTypes.ResumeLayout(false);
            this.grpNBSTypes.PerformLayout();
            this.grpWCClasses.ResumeLayout(false);
            this.grpWCClasses.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.grpData.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpNBSTypes;
        private System.Windows.Forms.Label lblNBCS;
        /// <summary>
        /// Its Click opens the boundary series editor through btnBC_Click.
        /// </summary>
        private System.Windows.Forms.Button btIvar;
        /// <summary>
        /// Disabled display of the DSER count, refreshed by SetControls and after the series editor
        /// closes.
        /// </summary>
        private System.Windows.Forms.TextBox txtNBCS;
        private System.Windows.Forms.GroupBox grpWCClasses;
        /// <summary>
        /// Hidden by the designer. Its CheckedChanged is handled by btnUICFlags_Click.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEditIC;
        /// <summary>
        /// Its Click opens the spatial IC editor through btnIC_Click.
        /// </summary>
        private System.Windows.Forms.Button btnIntial;
        /// <summary>
        /// Holds the class count, which is applied on Enter by txtNWQV_KeyDown.
        /// </summary>
        private System.Windows.Forms.TextBox txtNDye;
        private System.Windows.Forms.Label lblnSed;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnICIntial;
        private System.Windows.Forms.TextBox txtICIntial;
        /// <summary>
        /// Column order is fixed by the designer's AddRange: 0 name, 1 type, 2 unit, 3 k0, 4 k1, 5
        /// TDADJ, 6 TREF, 7 settling, 8 IC, 9 IC flag. Every column index in this class depends on
        /// that order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Disabled in the designer, so it only displays values. It is written with two or three
        /// decimals depending on which path updates it.
        /// </summary>
        private System.Windows.Forms.TextBox txtAVGIC;
        private System.Windows.Forms.Label lblAVG;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Bound to the class list. Its SelectedIndex serves as the grid row index, the ICStats
        /// class index and the class index given to the IC editor.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDye;
        private System.Windows.Forms.Label lblIC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dyeName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ityp;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn krate0;
        private System.Windows.Forms.DataGridViewTextBoxColumn krate1;
        private System.Windows.Forms.DataGridViewTextBoxColumn theta;
        private System.Windows.Forms.DataGridViewTextBoxColumn tRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn vsdye;
        private System.Windows.Forms.DataGridViewTextBoxColumn IC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ICFlag;
        private EVRALIX.GridViewCheckBoxColumn ICFLAG;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        /// <summary>
        /// Column 1. Its items and bindings are set in the constructor, and picking an item
        /// triggers the per-row reset.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn reactionFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRate0;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRate1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTAdj;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSettle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIC;
        /// <summary>
        /// Column 9. UpdateICHeaderCells reads its header as a checkbox header, and GetControls
        /// stores the reverse of its value as ICFLAG.
        /// </summary>
        private EVRALIX.GridViewCheckBoxColumn colICFlag;
        #endregion
    }
}
