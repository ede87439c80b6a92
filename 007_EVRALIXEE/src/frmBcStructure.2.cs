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
            // The empty-group message only informs the user; the save continues after it is
            // dismissed.
            if (m_group.Cells.Count == 0) { MessageBox.Show(Constants.BoundaryGroupIsEmpty, EE_Config.ApplicationName(), MessageBoxButtons.OK); }

            // Returning with DialogResult.None keeps the dialog open so the user can correct the
            // input; nothing is written to the group or model before this check passes.
            if (!zT04V8BkARe()) { DialogResult = DialogResult.None; return; }

            // The current cell's control selection and field values are stored before the
            // group-level settings and the per-cell NQCTYP loop below.
            StoreCellControl();
            StoreCurrentCell();

            m_group.Name = Nm34QtldVqh.Text;
            m_group.UseDefaultMasks = AM04clMoGqM.Checked;
            m_group.Type = BoundaryType.Struct;

            if (qpq4QaFvxWR.SelectedItem != null)
            {
                var kvp = (KeyValuePair<FlowControlType, string>)qpq4QaFvxWR.SelectedItem;
                m_group.FlowControlType = kvp.Key;
            }

            if (kbk4QnyQbaN.SelectedItem != null)
            {
                var kvp = (KeyValuePair<BoundaryFlowMultiplier, string>)kbk4QnyQbaN.SelectedItem;
                m_group.FlowMultiplier = kvp.Key;
            }

            // NHYDST is kept equal to the HYDSTR list count so the two stay consistent when the
            // model is updated.
            m_model.NHYDST = m_model.HYDSTR.Count;

            // Every cell in the group takes the group's flow control type. This overrides any
            // per-cell NQCTYP written earlier by StoreCurrentCell.
            for (var n = 0; n < m_group.Cells.Count; n++) { ((BcStructCell)m_group.Cells[n]).NQCTYP = (int)m_group.FlowControlType; }

            EE_BoundaryDataEdit.UpdateBC(m_model);
            DialogResult = DialogResult.OK;
        }
        #endregion Methods 

        #region Supporting Methods

        private void ClearCellFields()
        {
            m_cell = null;

            Hnr4cehFGgx.SelectedIndex = 0;

            fTO4QQYd03N.Text = "1";

            UIE4QWNYpX7.Text = "";
            xPX4QiA2PgR.Text = "";
            njU4QsRAC1W.Text = "";
            Wdf4QY8qswP.Text = "";
            i854Q5UVQj2.Text = "";

            rRj4Q28hirV.Text = "";
            nOW4QgvE6vP.Text = "";
            IgL4QhicLFv.Text = "";
            Vyc4QU3OKKS.Text = "";
            iJQ4Ql9pRC9.Text = "";

            beE4QOWePfM.Text = "";
            XhJ4Q9s7gvO.Text = "";

            KoV4c4LdhDc.Text = "1.0";
            f7A4cpr2mTU.Text = "1";
            jRK4cZ8i2oP.Text = "";

            cDF4cHSwjBl.Text = "1";
            vO84cLKPSEm.Text = "1";

            UeG4cmj58Hc.SelectedIndex = 0;
        }
        private bool ValidateCellIndices()
        {
            int n;

            // Blank index fields are allowed here; only non-blank text that is not an integer
            // fails and receives focus.
            if (UIE4QWNYpX7.Text.Trim() != "" && !int.TryParse(UIE4QWNYpX7.Text, out n)) { UIE4QWNYpX7.Focus(); return false; }
            if (njU4QsRAC1W.Text.Trim() != "" && !int.TryParse(njU4QsRAC1W.Text, out n)) { njU4QsRAC1W.Focus(); return false; }
            if (xPX4QiA2PgR.Text.Trim() != "" && !int.TryParse(xPX4QiA2PgR.Text, out n)) { xPX4QiA2PgR.Focus(); return false; }

            if (rRj4Q28hirV.Text.Trim() != "" && !int.TryParse(rRj4Q28hirV.Text, out n)) { rRj4Q28hirV.Focus(); return false; }
            if (IgL4QhicLFv.Text.Trim() != "" && !int.TryParse(IgL4QhicLFv.Text, out n)) { IgL4QhicLFv.Focus(); return false; }
            if (nOW4QgvE6vP.Text.Trim() != "" && !int.TryParse(nOW4QgvE6vP.Text, out n)) { nOW4QgvE6vP.Focus(); return false; }

            return true;
        }
        /// <summary>
        /// Store the entered values in the current cell.
        /// </summary>
        private bool StoreCurrentCell()
        {
            // Nothing is stored when there is no current cell or when any non-blank index field is
            // not an integer.
            if (!ValidateCellIndices() || m_cell == null) { return false; }

            // While this flag is set, field values are not written into the cell.
            if (XZg4VzkkMR9) { return false; }

            int n;
            // A side counts as entered only when all three of its fields (index, column and row)
            // parse as integers. The cell is saved if either side is complete.
            var hasUpstream = int.TryParse(UIE4QWNYpX7.Text, out n) && int.TryParse(xPX4QiA2PgR.Text, out n) && int.TryParse(njU4QsRAC1W.Text, out n);
            var hasDownstream = int.TryParse(rRj4Q28hirV.Text, out n) && int.TryParse(nOW4QgvE6vP.Text, out n) && int.TryParse(IgL4QhicLFv.Text, out n);

            if (!hasUpstream && !hasDownstream) return false;

            var upstreamCol = 0;
            var upstreamRow = 0;
            var downstreamCol = 0;
            var downstreamRow = 0;

            if (xPX4QiA2PgR.Text.Trim() != "")
            {
                if (int.TryParse(xPX4QiA2PgR.Text.Trim(), out n)) { upstreamCol = Utilities.ParseInt(njU4QsRAC1W.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); UIE4QWNYpX7.Focus(); return false; }
            }
            if (njU4QsRAC1W.Text.Trim() != "")
            {
                if (int.TryParse(njU4QsRAC1W.Text.Trim(), out n)) { upstreamRow = Utilities.ParseInt(xPX4QiA2PgR.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); UIE4QWNYpX7.Focus(); return false; }
            }
            if (nOW4QgvE6vP.Text.Trim() != "")
            {
                if (int.TryParse(nOW4QgvE6vP.Text.Trim(), out n)) { downstreamCol = Utilities.ParseInt(IgL4QhicLFv.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); rRj4Q28hirV.Focus(); return false; }
            }
            if (IgL4QhicLFv.Text.Trim() != "")
            {
                if (int.TryParse(IgL4QhicLFv.Text.Trim(), out n)) { downstreamRow = Utilities.ParseInt(nOW4QgvE6vP.Text, 0); }
                else { MessageBox.Show(Constants.InvalidNumericValue, EE_Config.ApplicationName(), MessageBoxButtons.OK); rRj4Q28hirV.Focus(); return false; }
            }

            // When a side's fields are blank, column and row stay 0.
            m_cell.SetUpstreamCellIndices(m_model, upstreamCol, upstreamRow);
            m_cell.SetDownstreamCellIndices(m_model, downstreamCol, downstreamRow);

            // A failed float.TryParse writes 0 into the field, so blank or invalid text stores 0
            // rather than keeping the old value.
            float.TryParse(beE4QOWePfM.Text, out m_cell.HQCTLU);
            float.TryParse(XhJ4Q9s7gvO.Text, out m_cell.HQCTLD);
            float.TryParse(cDF4cHSwjBl.Text, out m_cell.BQCLCE);
            int.TryParse(vO84cLKPSEm.Text, out m_cell.NQCMINS);

            var kvp = new KeyValuePair<FlowControlType, string>(FlowControlType.None, "");
            if (qpq4QaFvxWR.SelectedItem != null)
            {
                kvp = (KeyValuePair<FlowControlType, string>)qpq4QaFvxWR.SelectedItem;
                m_cell.NQCTYP = (int)kvp.Key;
            }

            var tableIndex = UeG4cmj58Hc.SelectedIndex;

            // Flow control types at list positions 0 to 6 use rating lookup tables. Positions 7
            // and above refer to entries in the hydraulic structure list.
            if (qpq4QaFvxWR.SelectedIndex <= 6)
            {
                if (m_model.STRSER != null)
                {
                    LookupTableDataSeries series = null;
                    // Table index 0 means no table. Index k maps to STRSER[k - 1]; for example,
                    // selection 2 edits STRSER[1]. Out-of-range selections leave the series
                    // untouched.
                    if (m_model.STRSER.Count > 0 && tableIndex > 0 && tableIndex <= m_model.STRSER.Count) { series = m_model.STRSER[tableIndex - 1]; }
                    if (series != null)
                    {
                        double.TryParse(KoV4c4LdhDc.Text, out series.ADDADJ);
                        double.TryParse(f7A4cpr2mTU.Text, out series.HCTLUM);
                    }
                    // NQCTLQ stores the one-based table selection, with 0 meaning none.
                    m_cell.NQCTLQ = UeG4cmj58Hc.SelectedIndex;
                }

                float.TryParse(jRK4cZ8i2oP.Text, out m_cell.QSFACTOR);
                // QTCLMU always mirrors QSFACTOR for the table-based types.
                m_cell.QTCLMU = m_cell.QSFACTOR;
            }
            else
            {
                float.TryParse(f7A4cpr2mTU.Text, out m_cell.HS_FACTOR);
                // The structure is matched by ID == selection - 1. NQCTLQ stores its one-based
                // list position, or 0 when no ID matches. For example, a match at list position 2
                // stores 3.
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
            // The fields of the cell being left are stored before the form is cleared and a new
            // cell replaces m_cell.
            StoreCurrentCell();
            StoreCellControl();
            ClearCellFields();

            fTO4QQYd03N.Text = (m_group.Cells.Count + 1).ToString();
            m_cell = new BcStructCell(m_model);
            // A new ID is one above the largest existing ID, so gaps left by deletions are not
            // reused. For example, IDs 1 and 3 give 4.
            m_cell.ID = m_group.Cells.Count > 0 ? m_group.Cells.Max(cell => cell.ID) + 1 : m_cell.ID;
            m_cell.Type = BoundaryType.Struct;
            m_cell.NQCMINS = 1;

            // Series slots 1 to 7 are reset; slot 0 is left as the constructor set it.
            for (var n = 1; n < 8; n++) { m_cell.ICSER[n] = 0; }

            if (!m_cell.IsAllocated) m_cell.AllocArrays(m_model, 2);

            m_cell.Group = m_group;
            m_cell.GroupID = m_group.ID;
            m_group.Cells.Add(m_cell);

            // Maximum is raised before Value is assigned so the new count is within range.
            zro4Q8NDbt3.Maximum = m_group.Cells.Count;
            // The handler is detached so that moving to the new cell does not fire ValueChanged
            // and reload another cell over the new one.
            zro4Q8NDbt3.ValueChanged -= UgG4VC5oIRi;
            // After an empty group the range is 0..0, so Minimum returns to 1 when the first cell
            // is added.
            if (m_group.Cells.Count == 1) zro4Q8NDbt3.Minimum = 1;
            zro4Q8NDbt3.Value = m_group.Cells.Count;
            waY4VoDZ49G = zro4Q8NDbt3.Value;
            zro4Q8NDbt3.ValueChanged += UgG4VC5oIRi;

            if (zOh4cgcBdLg.Items.Count > 0) { zOh4cgcBdLg.SelectedIndex = 0; }

            soN4VSoLqla();

            hto4QSAtAqM.Text = "Total Cells: " + m_group.Cells.Count;

            // The default gate opening fraction is split evenly across the cells. For example, 4
            // cells give 0.25.
            var num = 1.0f / m_group.Cells.Count;
            f7A4cpr2mTU.Text = num.ToString();

            UIE4QWNYpX7.Focus();
        }
        private void StoreCellControl()
        {
            if (m_cell != null)
            {
                m_cell.Control.Idx = zOh4cgcBdLg.SelectedIndex;
                m_cell.Control.Type = Hnr4cehFGgx.SelectedIndex;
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

                // After a delete, the first remaining cell becomes current, and the navigator
                // range is reset with its handler detached.
                m_group.Cells.Remove(m_cell);

                if (m_group.Cells.Count > 0)
                {
                    m_cell = (BcStructCell)m_group.Cells[0];

                    zro4Q8NDbt3.ValueChanged -= UgG4VC5oIRi;
                    zro4Q8NDbt3.Minimum = 1;
                    zro4Q8NDbt3.Maximum = m_group.Cells.Count;
                    fTO4QQYd03N.Text = m_group.Cells.Count.ToString();
                    zro4Q8NDbt3.ValueChanged += UgG4VC5oIRi;

                    CgP4nMQjKKb(true);
                }
                else
                {
                    hto4QSAtAqM.Text = "Total Cells: 0";
                    ClearCellFields();
                    CgP4nMQjKKb(true);
                }

                // An empty group gives the navigator a 0..0 range so no cell number can be
                // selected.
                if (m_group.Cells.Count == 0) { zro4Q8NDbt3.Maximum = 0; zro4Q8NDbt3.Minimum = 0; }
            }
        }
        /// <summary>
        /// Delete all cells in current boundary group.
        /// </summary>
        private void DeleteAllCellsButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(Constants.AllCellsDeleteConfirmation, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                StoreCurrentCell();
                // The counter, fields and navigator range are reset to match the empty list.
                m_group.Cells.Clear();

                hto4QSAtAqM.Text = "Total Cells: 0";
                ClearCellFields();
                CgP4nMQjKKb(true);

                zro4Q8NDbt3.Maximum = 0;
                zro4Q8NDbt3.Minimum = 0;
            }
        }
        /// <summary>
        /// Display controls related to the type of control specified for Q (flow).
        /// </summary>
        private void FlowControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag suppresses layout changes while fields are being loaded.
            if (XZg4VzkkMR9) return;

            mba4cnNpn5B.Visible = true;
            mGK4cArnmQJ.Visible = true;
            KoV4c4LdhDc.Visible = true;
            r3g4c75s4Si.Visible = true;
            jRK4cZ8i2oP.Visible = true;
            BZ34cc7qSWI.Visible = true;
            WPg4cvaLmCu.Visible = true;
            gTt4c8SVrb8.Visible = true;
            vO84cLKPSEm.Visible = true;

            // The flow coefficient field applies only to types 0 and 3.
            jRK4cZ8i2oP.Visible = (qpq4QaFvxWR.SelectedIndex == 0 || qpq4QaFvxWR.SelectedIndex == 3);
            r3g4c75s4Si.Visible = (qpq4QaFvxWR.SelectedIndex == 0 || qpq4QaFvxWR.SelectedIndex == 3);

            if (qpq4QaFvxWR.SelectedIndex == 0) r3g4c75s4Si.Text = "Flow Coefficient (K)";
            if (qpq4QaFvxWR.SelectedIndex == 3) r3g4c75s4Si.Text = "Flow Coefficient (K)";

            // This control is shown for type 0 and for structure-based types (7 and above).
            CEb4cuUyJ8j.Visible = (qpq4QaFvxWR.SelectedIndex == 0 || qpq4QaFvxWR.SelectedIndex >= 7);

            if (qpq4QaFvxWR.SelectedIndex == 3) { qvV4VkPPV3I(); } else { M0n4c6k3KQa.Hide(qpq4QaFvxWR); }

            // For types below 7 the shared field holds the gate open fraction; for structure types
            // it holds the structure name.
            if (qpq4QaFvxWR.SelectedIndex < 7) M0n4c6k3KQa.SetToolTip(f7A4cpr2mTU, "Gate open fraction"); else M0n4c6k3KQa.SetToolTip(f7A4cpr2mTU, "Structure name");

            // Types 5 and 6 use the extra coefficient and the minimum-count fields, which are
            // refreshed from the current cell.
            if (qpq4QaFvxWR.SelectedIndex == 5 || qpq4QaFvxWR.SelectedIndex == 6)
            {
                BZ34cc7qSWI.Visible = true;
                cDF4cHSwjBl.Visible = true;
                gTt4c8SVrb8.Visible = true;
                vO84cLKPSEm.Visible = true;
                WPg4cvaLmCu.Visible = true;
                if (m_cell != null)
                {
                    cDF4cHSwjBl.Text = m_cell.BQCLCE.ToString();
                    vO84cLKPSEm.Text = m_cell.NQCMINS.ToString();
                }
            }
            else
            {
                BZ34cc7qSWI.Visible = false;
                cDF4cHSwjBl.Visible = false;
                gTt4c8SVrb8.Visible = false;
                vO84cLKPSEm.Visible = false;
                WPg4cvaLmCu.Visible = false;
            }

            if (qpq4QaFvxWR.SelectedIndex == 5)
            {
                iVH4cQ9wu4x.Text = "Immersed Culvert";
                oFC4cV5sqn6.Text = "Immersed Culvert";
            }
            else
            {
                iVH4cQ9wu4x.Text = "Overtopped Gate"; // Overtopped Gate
                oFC4cV5sqn6.Text = "Overtopped Gate"; // Overtopped Gate
            }

            Sh84nFTxQZV();

            SrH4nyN5a3R();

            // Structure-based types hide every weir and gate field. This block runs last so it
            // overrides the visibility set above.
            if (qpq4QaFvxWR.SelectedIndex >= 7)
            {
                mba4cnNpn5B.Visible = false;
                W4y4QoIhXgx.Text = "Hydraulic Structure";
                iVH4cQ9wu4x.Text = "";
                oFC4cV5sqn6.Text = "";
                mGK4cArnmQJ.Visible = false;
                KoV4c4LdhDc.Visible = false;
                r3g4c75s4Si.Visible = false;
                jRK4cZ8i2oP.Visible = false;
                BZ34cc7qSWI.Visible = false;
                cDF4cHSwjBl.Visible = false;
                WPg4cvaLmCu.Visible = false;
                gTt4c8SVrb8.Visible = false;
                vO84cLKPSEm.Visible = false;
                xSI4cD7VZmX.Text = "Structure Name";
            }
            else { W4y4QoIhXgx.Text = "Weir / Gate"; xSI4cD7VZmX.Text = "Zero flow water surface elevation"; }

            soN4VSoLqla();
        }
        /// <summary>
        /// Update location and depth information when coordinates change.
        /// </summary>
        private void UpstreamCellIndex_Changed(object sender, EventArgs e)
        {
            if (UIE4QWNYpX7.Text.Trim() != "")
            {
                var n = -1;
                int.TryParse(UIE4QWNYpX7.Text, out n);
                // Cell numbers are entered one-based and must be within 1..LC. They are
                // decremented to the zero-based index that Grid.Cell expects.
                if (n != -1 && n > 0 && n <= m_model.Grid.LC)
                {
                    Vg54cNQbK7A.SetError(UIE4QWNYpX7, "");
                    n--;
                    var cell = m_model.Grid.Cell(n);
                    if (cell != null)
                    {
                        njU4QsRAC1W.Text = cell.Col.ToString();
                        xPX4QiA2PgR.Text = cell.Row.ToString();
                        Wdf4QY8qswP.Text = cell.Depth.ToString("F2");
                        i854Q5UVQj2.Text = cell.BELV.ToString("F2");
                        Vg54cNQbK7A.SetError(UIE4QWNYpX7, "");
                        Vg54cNQbK7A.SetError(njU4QsRAC1W, "");
                        Vg54cNQbK7A.SetError(xPX4QiA2PgR, "");
                        Vg54cNQbK7A.Clear();
                    }
                    else { Vg54cNQbK7A.SetError(UIE4QWNYpX7, Constants.CellNotValid); }
                }
            }
        }
        private void UpstreamColumn_Changed(object sender, EventArgs e)
        {
            if (njU4QsRAC1W.Text.Trim() != "" && xPX4QiA2PgR.Text != "")
            {
                int n = -1;
                int.TryParse(njU4QsRAC1W.Text, out n);
                // Only the column is range-checked, against IC; a row outside the grid is caught
                // when Grid.Cell returns null.
                if (n != -1 && n > 0 && n <= m_model.Grid.IC)
                {
                    Vg54cNQbK7A.SetError(njU4QsRAC1W, "");
                    var cell = m_model.Grid.Cell(Utilities.ParseInt(njU4QsRAC1W.Text, 0), Utilities.ParseInt(xPX4QiA2PgR.Text, 0));
                    if (cell != null)
                    {
                        njU4QsRAC1W.Text = cell.Col.ToString();
                        xPX4QiA2PgR.Text = cell.Row.ToString();
                        // Cell IDs are zero-based, so 1 is added to show the one-based number used
                        // in the index field.
                        UIE4QWNYpX7.Text = (cell.ID + 1).ToString();
                        Wdf4QY8qswP.Text = cell.Depth.ToString("F2");
                        i854Q5UVQj2.Text = cell.BELV.ToString("F2");
                        Vg54cNQbK7A.SetError(UIE4QWNYpX7, "");
                        Vg54cNQbK7A.SetError(njU4QsRAC1W, "");
                        Vg54cNQbK7A.SetError(xPX4QiA2PgR, "");
                        Vg54cNQbK7A.Clear();
                    }
                    else { Vg54cNQbK7A.SetError(UIE4QWNYpX7, Constants.CellNotValid); }
                }
                else { isValidData = false; }
            }
        }
        private void UpstreamRow_Changed(object sender, EventArgs e)
        {
            if (njU4QsRAC1W.Text.Trim() != "" && xPX4QiA2PgR.Text != "")
            {
                int n = -1;
                int.TryParse(njU4QsRAC1W.Text, out n);
                if (n != -1 && n > 0 && n <= m_model.Grid.IC)
                {
                    Vg54cNQbK7A.SetError(njU4QsRAC1W, "");
                    var cell = m_model.Grid.Cell(Utilities.ParseInt(njU4QsRAC1W.Text, 0), Utilities.ParseInt(xPX4QiA2PgR.Text, 0));
                    if (cell != null)
                    {
                        njU4QsRAC1W.Text = cell.Col.ToString();
                        xPX4QiA2PgR.Text = cell.Row.ToString();
                        UIE4QWNYpX7.Text = (cell.ID + 1).ToString();
                        Wdf4QY8qswP.Text = cell.Depth.ToString("F2");
                        i854Q5UVQj2.Text = cell.BELV.ToString("F2");
                        Vg54cNQbK7A.SetError(UIE4QWNYpX7, "");
                        Vg54cNQbK7A.SetError(njU4QsRAC1W, "");
                        Vg54cNQbK7A.SetError(xPX4QiA2PgR, "");
                        Vg54cNQbK7A.Clear();
                    }
                    else { Vg54cNQbK7A.SetError(UIE4QWNYpX7, Constants.CellNotValid); }
                }
                else { isValidData = false; }
            }
        }
        private void DownstreamCellIndex_Changed(object sender, EventArgs e)
        {
            if (rRj4Q28hirV.Text.Trim() != "")
            {
                var n = -1;
                int.TryParse(rRj4Q28hirV.Text, out n);
                // The downstream index uses the same one-based rule as upstream: it must be within
                // 1..LC and is decremented before lookup.
                if (n != -1 && n > 0 && n <= m_model.Grid.LC)
                {
                    Vg54cNQbK7A.SetError(rRj4Q28hirV, "");
                    n--;
                    var cell = m_model.Grid.Cell(n);
                    if (cell != null)
                    {
                        IgL4QhicLFv.Text = cell.Col.ToString();
                        nOW4QgvE6vP.Text = cell.Row.ToString();
                        Vyc4QU3OKKS.Text = cell.Depth.ToString("F2");
                        iJQ4Ql9pRC9.Text = cell.BELV.ToString("F2");
                        Vg54cNQbK7A.SetError(rRj4Q28hirV, "");
                        Vg54cNQbK7A.SetError(IgL4QhicLFv, "");
                        Vg54cNQbK7A.SetError(nOW4QgvE6vP, "");
                        Vg54cNQbK7A.Clear();
                    }
                    else { Vg54cNQbK7A.SetError(rRj4Q28hirV, Constants.CellNotValid); }
                }
                else { isValidData = false;  }
            }        
        } 
        #endregion Supporting Methods 
    }       
}
