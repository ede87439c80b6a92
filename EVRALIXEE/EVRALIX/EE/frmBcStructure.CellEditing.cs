/*
 * Handles editing of the cells in a structure boundary group: adding and deleting cells, copying
 * the entry fields into the current cell, and saving the whole group when OK is pressed. The
 * handlers share m_group, the current cell m_cell, m_model and the m_bLoading flag, and keep the
 * cell-number scroll bar in step with the group's cell count. Before the current cell is switched,
 * removed or committed, StoreCurrentCell and StoreCellControl run so the visible entries are
 * written into m_cell first. ClearCellFields sets m_cell to null, which makes those two store
 * methods do nothing until a new cell is assigned. The index and column/row change handlers look
 * up the model grid and fill in the matching location, depth and bottom elevation fields.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Boundary Condition Structure Form
    /// </summary>
    public partial class frmBcStructure : Form
    {
        #region Methods

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The message is informational only; execution continues to validation and saving even
            // when the group has no cells.
            if (m_group.Cells.Count == 0) { MessageBox.Show(Constants.BoundaryGroupIsEmpty, EE_Config.ApplicationName(), MessageBoxButtons.OK); }

            // Setting DialogResult to None keeps the dialog open so the user can correct the
            // open/close data.
            if (!isOpenCloseValid()) { DialogResult = DialogResult.None; return; }

            // The control settings and field values are written into m_cell before the group-level
            // values below are applied; a false return from StoreCurrentCell is ignored here.
            StoreCellControl();
            StoreCurrentCell();

            m_group.Name = txtGroupName.Text;
            m_group.UseDefaultMasks = chkbox_widefault.Checked;
            m_group.Type = BoundaryType.Struct;

            if (cbxFccType.SelectedItem != null)
            {
                // The combo items are KeyValuePair entries keyed by FlowControlType, so the key is
                // the enum value; with no selection the group keeps its previous type.
                var kvp = (KeyValuePair<FlowControlType, string>)cbxFccType.SelectedItem;
                m_group.FlowControlType = kvp.Key;
            }

            if (cbxMultiplier.SelectedItem != null)
            {
                var kvp = (KeyValuePair<BoundaryFlowMultiplier, string>)cbxMultiplier.SelectedItem;
                m_group.FlowMultiplier = kvp.Key;
            }

            // NHYDST is refreshed to match the number of entries in the model's HYDSTR list.
            m_model.NHYDST = m_model.HYDSTR.Count;

            // Every cell is given the group's flow control type, overwriting any per-cell NQCTYP
            // set by StoreCurrentCell.
            for (var n = 0; n < m_group.Cells.Count; n++) { ((BcStructCell)m_group.Cells[n]).NQCTYP = (int)m_group.FlowControlType; }

            // Runs only after the group name, type, masks, multiplier and cell types are all set
            // on the model objects.
            EE_BoundaryDataEdit.UpdateBC(m_model);
            DialogResult = DialogResult.OK;
        }
        #endregion Methods 

        #region Supporting Methods

        /// <summary>
        /// Resets the entry fields to their defaults: blank indices and sizes, adjustment factor
        /// 1.0, and gate fraction, bidirectional and flap values of 1.
        /// </summary>
        private void ClearCellFields()
        {
            // With m_cell null, StoreCurrentCell and StoreCellControl return without writing, so
            // the cleared fields cannot overwrite a cell.
            m_cell = null;

            // Setting SelectedIndex to 0 requires the combo box to hold at least one item.
            cbxControlType.SelectedIndex = 0;

            txtGroupCellCount.Text = "1";

            fccUpDownToLowestCell.Text = "";
            fccupcellrow.Text = "";
            fccupcellcol.Text = "";
            fccUpWidthTextBox.Text = "";
            fccUpBottomTextBox.Text = "";

            fccDownDownToLowestCell.Text = "";
            fccdowncellrow.Text = "";
            fccdowncellcol.Text = "";
            fccDownWidthTextBox.Text = "";
            fccDownBottomTextBox.Text = "";

            fccUpDownTextBox.Text = "";
            fccDownDownTextBox.Text = "";

            txtadjfact.Text = "1.0";
            txtwrslfact.Text = "1";
            qFactorTextBox.Text = "";

            fccBidirTextBox.Text = "1";
            fccFlapTextBox.Text = "1";

            cbxCtlStruct.SelectedIndex = 0;
        }
        /// <summary>
        /// Checks only the format of the six upstream and downstream index fields: a blank field
        /// passes, and a non-blank field must parse as an integer. The first failing field gets
        /// focus and false is returned, so "12a" in the upstream column fails. Range checks against
        /// the grid happen in the change handlers further down.
        /// </summary>
        private bool ValidateCellIndices()
        {
            int n;

            if (fccUpDownToLowestCell.Text.Trim() != "" && !int.TryParse(fccUpDownToLowestCell.Text, out n)) { fccUpDownToLowestCell.Focus(); return false; }
            if (fccupcellcol.Text.Trim() != "" && !int.TryParse(fccupcellcol.Text, out n)) { fccupcellcol.Focus(); return false; }
            if (fccupcellrow.Text.Trim() != "" && !int.TryParse(fccupcellrow.Text, out n)) { fccupcellrow.Focus(); return false; }

            if (fccDownDownToLowestCell.Text.Trim() != "" && !int.TryParse(fccDownDownToLowestCell.Text, out n)) { fccDownDownToLowestCell.Focus(); return false; }
            if (fccdowncellcol.Text.Trim() != "" && !int.TryParse(fccdowncellcol.Text, out n)) { fccdowncellcol.Focus(); return false; }
            if (fccdowncellrow.Text.Trim() != "" && !int.TryParse(fccdowncellrow.Text, out n)) { fccdowncellrow.Focus(); return false; }

            return true;
        }
        /// <summary>
        /// Store the entered values in the current cell.
        /// </summary>
        private bool StoreCurrentCell()
        {
            // Returns false without writing when any index field is malformed or when there is no
            // current cell.
            if (!ValidateCellIndices() || m_cell == null) { return false; }

            // While m_bLoading is set, nothing is stored, so filling the controls from a cell does
            // not write back into it.
            if (m_bLoading) { return false; }

            int n;
            // A side counts as present only when its cell number, row and column all parse as
            // integers; n is just a throwaway target.
            var hasUpstream = int.TryParse(fccUpDownToLowestCell.Text, out n) && int.TryParse(fccupcellrow.Text, out n) && int.TryParse(fccupcellcol.Text, out n);
            var hasDownstream = int.TryParse(fccDownDownToLowestCell.Text, out n) && int.TryParse(fccdowncellrow.Text, out n) && int.TryParse(fccdowncellcol.Text, out n);

            // If neither side is complete, the cell keeps all of its previous values and false is
            // returned.
            if (!hasUpstream && !hasDownstream) return false;

            var upstreamCol = 0;
            var upstreamRow = 0;
            var downstreamCol = 0;
            var downstreamRow = 0;

            // Each block checks one field and then reads the other field of the same pair. After
            // the row and column blocks, upstreamCol holds the column text and upstreamRow holds
            // the row text, with 0 passed as the ParseInt fallback.
            if (fccupcellrow.Text.Trim() != "")
            {
                if (int.TryParse(fccupcellrow.Text.Trim(), out n)) { upstreamCol = Utilities.ParseInt(fccupcellcol.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); fccUpDownToLowestCell.Focus(); return false; }
            }
            if (fccupcellcol.Text.Trim() != "")
            {
                if (int.TryParse(fccupcellcol.Text.Trim(), out n)) { upstreamRow = Utilities.ParseInt(fccupcellrow.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); fccUpDownToLowestCell.Focus(); return false; }
            }
            if (fccdowncellrow.Text.Trim() != "")
            {
                if (int.TryParse(fccdowncellrow.Text.Trim(), out n)) { downstreamCol = Utilities.ParseInt(fccdowncellcol.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); fccDownDownToLowestCell.Focus(); return false; }
            }
            if (fccdowncellcol.Text.Trim() != "")
            {
                if (int.TryParse(fccdowncellcol.Text.Trim(), out n)) { downstreamRow = Utilities.ParseInt(fccdowncellrow.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); fccDownDownToLowestCell.Focus(); return false; }
            }

            // A side whose fields are blank is passed as column 0 and row 0.
            m_cell.SetUpstreamCellIndices(m_model, upstreamCol, upstreamRow);
            m_cell.SetDownstreamCellIndices(m_model, downstreamCol, downstreamRow);

            // When TryParse fails, its out target is set to 0, so a blank or invalid box sets the
            // matching cell field to 0.
            float.TryParse(fccUpDownTextBox.Text, out m_cell.HQCTLU);
            float.TryParse(fccDownDownTextBox.Text, out m_cell.HQCTLD);
            float.TryParse(fccBidirTextBox.Text, out m_cell.BQCLCE);
            int.TryParse(fccFlapTextBox.Text, out m_cell.NQCMINS);

            // The default pair is used only when nothing is selected, and in that case NQCTYP is
            // left unchanged.
            var kvp = new KeyValuePair<FlowControlType, string>(FlowControlType.None, "");
            if (cbxFccType.SelectedItem != null)
            {
                kvp = (KeyValuePair<FlowControlType, string>)cbxFccType.SelectedItem;
                m_cell.NQCTYP = (int)kvp.Key;
            }

            // Index 0 of cbxCtlStruct stands for no table, and index k refers to the kth table in
            // the list. For example, index 3 selects STRSER[2].
            var tableIndex = cbxCtlStruct.SelectedIndex;

            // Type indices 0 to 6 use lookup table series from STRSER, while 7 and above refer to
            // hydraulic structures in HYDSTR. This is the same split
            // FlowControlType_SelectedIndexChanged uses when it shows or hides controls.
            if (cbxFccType.SelectedIndex <= 6)
            {
                if (m_model.STRSER != null)
                {
                    LookupTableDataSeries series = null;
                    if (m_model.STRSER.Count > 0 && tableIndex > 0 && tableIndex <= m_model.STRSER.Count) { series = m_model.STRSER[tableIndex - 1]; }
                    if (series != null)
                    {
                        // These two values are written to the model's series object, not to the
                        // cell, so every cell that uses the same table sees the change.
                        double.TryParse(txtadjfact.Text, out series.ADDADJ);
                        double.TryParse(txtwrslfact.Text, out series.HCTLUM);
                    }
                    // NQCTLQ stores the combo index directly: 0 means no table and k means
                    // STRSER[k-1]. It is set only when STRSER exists.
                    m_cell.NQCTLQ = cbxCtlStruct.SelectedIndex;
                }

                // QTCLMU is given the same value as QSFACTOR, so both become 0 if the text does
                // not parse.
                float.TryParse(qFactorTextBox.Text, out m_cell.QSFACTOR);
                m_cell.QTCLMU = m_cell.QSFACTOR;
            }
            else
            {
                // For structure types, the gate-fraction box is parsed into HS_FACTOR instead of a
                // series field.
                float.TryParse(txtwrslfact.Text, out m_cell.HS_FACTOR);
                // Looks for the structure whose ID equals the combo index minus one and stores its
                // 1-based list position, or 0 if none matches. For example, index 2 looks for ID
                // 1, and if that structure is first in HYDSTR, NQCTLQ becomes 1.
                var idx = m_model.HYDSTR.FindIndex(structure => structure.ID == (tableIndex - 1));
                m_cell.NQCTLQ = idx == -1 ? 0 : idx + 1;
            }
            return true;
        }
        /// <summary>
        /// Add a hydraulic structure boundary group cell.
        /// </summary>
        private void AddCellButton_Click(object sender, EventArgs e)
        {
            // The outgoing cell is saved before ClearCellFields sets m_cell to null.
            StoreCurrentCell();
            StoreCellControl();
            ClearCellFields();

            // Shows the position the new cell will take, which is one past the current count.
            txtGroupCellCount.Text = (m_group.Cells.Count + 1).ToString();
            m_cell = new BcStructCell(m_model);
            // The new ID is one more than the largest ID in the group; for example, IDs 1 and 4
            // give 5. An empty group keeps the ID set by the constructor.
            m_cell.ID = m_group.Cells.Count > 0 ? m_group.Cells.Max(cell => cell.ID) + 1 : m_cell.ID;
            m_cell.Type = BoundaryType.Struct;
            m_cell.NQCMINS = 1;

            // Clears entries 1 to 7 of ICSER and leaves entry 0 as the constructor set it.
            for (var n = 1; n < 8; n++) { m_cell.ICSER[n] = 0; }

            if (!m_cell.IsAllocated) m_cell.AllocArrays(m_model, 2);

            m_cell.Group = m_group;
            m_cell.GroupID = m_group.ID;
            m_group.Cells.Add(m_cell);

            // The ValueChanged handler is detached while the range and value change, so moving to
            // the new cell does not trigger CellNoValueChanged. Maximum is raised before Value is
            // set so the value stays in range.
            nbrStructHScrollBar.Maximum = m_group.Cells.Count;
            nbrStructHScrollBar.ValueChanged -= CellNoValueChanged;
            // After all cells are deleted, the range is 0 to 0, so the minimum is set back to 1
            // when the first cell is added.
            if (m_group.Cells.Count == 1) nbrStructHScrollBar.Minimum = 1;
            nbrStructHScrollBar.Value = m_group.Cells.Count;
            Last_CellNo = nbrStructHScrollBar.Value;
            nbrStructHScrollBar.ValueChanged += CellNoValueChanged;

            if (cbxControlDataSeries.Items.Count > 0) { cbxControlDataSeries.SelectedIndex = 0; }

            updateGroupAndCellCount();

            lblGroupCellCount.Text = "Total Cells: " + m_group.Cells.Count;

            // Sets the default gate fraction for the new cell to an equal share; for example, 4
            // cells give 0.25.
            var num = 1.0f / m_group.Cells.Count;
            txtwrslfact.Text = num.ToString();

            fccUpDownToLowestCell.Focus();
        }
        /// <summary>
        /// Copies the selected control series index and control type into the current cell. A combo
        /// with no selection writes -1, and nothing happens when m_cell is null.
        /// </summary>
        private void StoreCellControl()
        {
            if (m_cell != null)
            {
                m_cell.Control.Idx = cbxControlDataSeries.SelectedIndex;
                m_cell.Control.Type = cbxControlType.SelectedIndex;
            }
        }
        /// <summary>
        /// Delete current boundary group cell.
        /// </summary>
        private void DeleteCellButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(Constants.CurrentCellDeleteConfirmation, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                StoreCurrentCell();
                StoreCellControl();

                // The cell is removed by reference, and the first remaining cell becomes current.
                m_group.Cells.Remove(m_cell);

                if (m_group.Cells.Count > 0)
                {
                    m_cell = (BcStructCell)m_group.Cells[0];

                    // The handler is detached while the scroll bar bounds change, so adjusting the
                    // range does not switch cells.
                    nbrStructHScrollBar.ValueChanged -= CellNoValueChanged;
                    nbrStructHScrollBar.Minimum = 1;
                    nbrStructHScrollBar.Maximum = m_group.Cells.Count;
                    txtGroupCellCount.Text = m_group.Cells.Count.ToString();
                    nbrStructHScrollBar.ValueChanged += CellNoValueChanged;

                    display_BC_structure_data(true);
                }
                else
                {
                    lblGroupCellCount.Text = "Total Cells: 0";
                    ClearCellFields();
                    display_BC_structure_data(true);
                }

                // An empty group gets a 0 to 0 scroll range; AddCellButton_Click raises the
                // minimum again when a cell is added.
                if (m_group.Cells.Count == 0) { nbrStructHScrollBar.Maximum = 0; nbrStructHScrollBar.Minimum = 0; }
            }
        }
        /// <summary>
        /// Delete all cells in current boundary group.
        /// </summary>
        private void DeleteAllCellsButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(Constants.AllCellsDeleteConfirmation, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                // Stores the current entries before the list is emptied; ClearCellFields then sets
                // m_cell to null.
                StoreCurrentCell();
                m_group.Cells.Clear();

                lblGroupCellCount.Text = "Total Cells: 0";
                ClearCellFields();
                display_BC_structure_data(true);

                // Leaves the scroll bar in the empty-group state that AddCellButton_Click expects.
                nbrStructHScrollBar.Maximum = 0;
                nbrStructHScrollBar.Minimum = 0;
            }
        }
        /// <summary>
        /// Display controls related to the type of control specified for Q (flow).
        /// </summary>
        private void FlowControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while a cell is loading are ignored, so control visibility is set only
            // by user selection.
            if (m_bLoading) return;

            // Every optional control is first made visible, and the steps below hide the ones that
            // do not apply to the selected type.
            grpFactors.Visible = true;
            lblAdjFactor.Visible = true;
            txtadjfact.Visible = true;
            lblQFactor.Visible = true;
            qFactorTextBox.Visible = true;
            lblBidir.Visible = true;
            lblFlap.Visible = true;
            grpOptions.Visible = true;
            fccFlapTextBox.Visible = true;

            // The flow coefficient is shown only for type indices 0 and 3, and both use the same
            // label.
            qFactorTextBox.Visible = (cbxFccType.SelectedIndex == 0 || cbxFccType.SelectedIndex == 3);
            lblQFactor.Visible = (cbxFccType.SelectedIndex == 0 || cbxFccType.SelectedIndex == 3);

            if (cbxFccType.SelectedIndex == 0) lblQFactor.Text = "Flow Coefficient (K)";
            if (cbxFccType.SelectedIndex == 3) lblQFactor.Text = "Flow Coefficient (K)";

            // The hydraulic structure edit button appears for index 0 and for every structure type
            // from 7 upward.
            btnEditHydStruct.Visible = (cbxFccType.SelectedIndex == 0 || cbxFccType.SelectedIndex >= 7);

            if (cbxFccType.SelectedIndex == 3) { check_Info_CTLNTIMES(); } else { toolTip.Hide(cbxFccType); }

            if (cbxFccType.SelectedIndex < 7) toolTip.SetToolTip(txtwrslfact, "Gate open fraction"); else toolTip.SetToolTip(txtwrslfact, "Structure name");

            // The bidirectional and flap options appear only for indices 5 and 6, and are filled
            // from the current cell when there is one.
            if (cbxFccType.SelectedIndex == 5 || cbxFccType.SelectedIndex == 6)
            {
                lblBidir.Visible = true;
                fccBidirTextBox.Visible = true;
                grpOptions.Visible = true;
                fccFlapTextBox.Visible = true;
                lblFlap.Visible = true;
                if (m_cell != null)
                {
                    fccBidirTextBox.Text = m_cell.BQCLCE.ToString();
                    fccFlapTextBox.Text = m_cell.NQCMINS.ToString();
                }
            }
            else
            {
                lblBidir.Visible = false;
                fccBidirTextBox.Visible = false;
                grpOptions.Visible = false;
                fccFlapTextBox.Visible = false;
                lblFlap.Visible = false;
            }

            // Index 5 labels both options as immersed culvert, and every other index uses the
            // overtopped gate wording.
            if (cbxFccType.SelectedIndex == 5)
            {
                lblBidir.Text = "Immersed Culvert";
                lblFlap.Text = "Immersed Culvert";
            }
            else
            {
                lblBidir.Text = "Overtopped Gate"; // Overtopped Gate
                lblFlap.Text = "Overtopped Gate"; // Overtopped Gate
            }

            refreshControlDataSeries();

            bindControlStructureSeries();

            // Structure types hide the whole weir/gate group and relabel the gate-fraction box as
            // the structure name, matching the HS_FACTOR branch in StoreCurrentCell.
            if (cbxFccType.SelectedIndex >= 7)
            {
                grpFactors.Visible = false;
                grpFactors.Text = "Hydraulic Structure";
                lblBidir.Text = "";
                lblFlap.Text = "";
                lblAdjFactor.Visible = false;
                txtadjfact.Visible = false;
                lblQFactor.Visible = false;
                qFactorTextBox.Visible = false;
                lblBidir.Visible = false;
                fccBidirTextBox.Visible = false;
                lblFlap.Visible = false;
                grpOptions.Visible = false;
                fccFlapTextBox.Visible = false;
                lblWselFactor.Text = "Structure Name";
            }
            else { grpFactors.Text = "Weir / Gate"; lblWselFactor.Text = "Zero flow water surface elevation"; }

            updateGroupAndCellCount();
        }
        /// <summary>
        /// Update location and depth information when coordinates change.
        /// </summary>
        private void UpstreamCellIndex_Changed(object sender, EventArgs e)
        {
            // The typed cell number is 1-based and must lie between 1 and LC; it is decremented to
            // the 0-based index used by Grid.Cell. For example, 10 looks up Cell(9). Out-of-range
            // or non-numeric text leaves the other fields unchanged.
            if (fccUpDownToLowestCell.Text.Trim() != "")
            {
                var n = -1;
                // A failed parse sets n to 0, which the n > 0 test rejects.
                int.TryParse(fccUpDownToLowestCell.Text, out n);
                if (n != -1 && n > 0 && n <= m_model.Grid.LC)
                {
                    errorProvider.SetError(fccUpDownToLowestCell, "");
                    n--;
                    var cell = m_model.Grid.Cell(n);
                    if (cell != null)
                    {
                        fccupcellcol.Text = cell.Col.ToString();
                        fccupcellrow.Text = cell.Row.ToString();
                        fccUpWidthTextBox.Text = cell.Depth.ToString("F2");
                        fccUpBottomTextBox.Text = cell.BELV.ToString("F2");
                        errorProvider.SetError(fccUpDownToLowestCell, "");
                        errorProvider.SetError(fccupcellcol, "");
                        errorProvider.SetError(fccupcellrow, "");
                        // ErrorProvider.Clear removes every error on the provider, including any
                        // set on the downstream fields.
                        errorProvider.Clear();
                    }
                    else { errorProvider.SetError(fccUpDownToLowestCell, Constants.CellNotValid); }
                }
            }
        }
        private void UpstreamColumn_Changed(object sender, EventArgs e)
        {
            // Both column and row must be filled in; only the column text is trimmed before the
            // blank check.
            if (fccupcellcol.Text.Trim() != "" && fccupcellrow.Text != "")
            {
                int n = -1;
                int.TryParse(fccupcellcol.Text, out n);
                // Only the column is checked against IC; the row goes straight to Grid.Cell, and a
                // null result marks the cell number as not valid.
                if (n != -1 && n > 0 && n <= m_model.Grid.IC)
                {
                    errorProvider.SetError(fccupcellcol, "");
                    var cell = m_model.Grid.Cell(Utilities.ParseInt(fccupcellcol.Text, 0), Utilities.ParseInt(fccupcellrow.Text, 0));
                    if (cell != null)
                    {
                        fccupcellcol.Text = cell.Col.ToString();
                        fccupcellrow.Text = cell.Row.ToString();
                        // Shows the 1-based cell number, which is the inverse of the decrement in
                        // UpstreamCellIndex_Changed.
                        fccUpDownToLowestCell.Text = (cell.ID + 1).ToString();
                        fccUpWidthTextBox.Text = cell.Depth.ToString("F2");
                        fccUpBottomTextBox.Text = cell.BELV.ToString("F2");
                        errorProvider.SetError(fccUpDownToLowestCell, "");
                        errorProvider.SetError(fccupcellcol, "");
                        errorProvider.SetError(fccupcellrow, "");
                        errorProvider.Clear();
                    }
                    else { errorProvider.SetError(fccUpDownToLowestCell, Constants.CellNotValid); }
                }
                else { isValidData = false; }
            }
        }
        /// <summary>
        /// Uses the same logic as UpstreamColumn_Changed, so a row edit also validates only the
        /// column text against IC before the lookup.
        /// </summary>
        private void UpstreamRow_Changed(object sender, EventArgs e)
        {
            if (fccupcellcol.Text.Trim() != "" && fccupcellrow.Text != "")
            {
                int n = -1;
                int.TryParse(fccupcellcol.Text, out n);
                if (n != -1 && n > 0 && n <= m_model.Grid.IC)
                {
                    errorProvider.SetError(fccupcellcol, "");
                    var cell = m_model.Grid.Cell(Utilities.ParseInt(fccupcellcol.Text, 0), Utilities.ParseInt(fccupcellrow.Text, 0));
                    if (cell != null)
                    {
                        fccupcellcol.Text = cell.Col.ToString();
                        fccupcellrow.Text = cell.Row.ToString();
                        fccUpDownToLowestCell.Text = (cell.ID + 1).ToString();
                        fccUpWidthTextBox.Text = cell.Depth.ToString("F2");
                        fccUpBottomTextBox.Text = cell.BELV.ToString("F2");
                        errorProvider.SetError(fccUpDownToLowestCell, "");
                        errorProvider.SetError(fccupcellcol, "");
                        errorProvider.SetError(fccupcellrow, "");
                        errorProvider.Clear();
                    }
                    else { errorProvider.SetError(fccUpDownToLowestCell, Constants.CellNotValid); }
                }
                else { isValidData = false; }
            }
        }
        /// <summary>
        /// Mirrors UpstreamCellIndex_Changed for the downstream fields, using the same 1-to-LC
        /// range and 0-based lookup. Unlike the upstream version, it also sets isValidData to false
        /// when the number is out of range.
        /// </summary>
        private void DownstreamCellIndex_Changed(object sender, EventArgs e)
        {
            if (fccDownDownToLowestCell.Text.Trim() != "")
            {
                var n = -1;
                int.TryParse(fccDownDownToLowestCell.Text, out n);
                if (n != -1 && n > 0 && n <= m_model.Grid.LC)
                {
                    errorProvider.SetError(fccDownDownToLowestCell, "");
                    n--;
                    var cell = m_model.Grid.Cell(n);
                    if (cell != null)
                    {
                        fccdowncellcol.Text = cell.Col.ToString();
                        fccdowncellrow.Text = cell.Row.ToString();
                        fccDownWidthTextBox.Text = cell.Depth.ToString("F2");
                        fccDownBottomTextBox.Text = cell.BELV.ToString("F2");
                        errorProvider.SetError(fccDownDownToLowestCell, "");
                        errorProvider.SetError(fccdowncellcol, "");
                        errorProvider.SetError(fccdowncellrow, "");
                        errorProvider.Clear();
                    }
                    else { errorProvider.SetError(fccDownDownToLowestCell, Constants.CellNotValid); }
                }
                else { isValidData = false;  }
            }        
        } 
        #endregion Supporting Methods 
    }       
}
