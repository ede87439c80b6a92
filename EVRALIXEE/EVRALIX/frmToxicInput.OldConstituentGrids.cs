/*
 * Builds the two parameter grids for the selected toxic class `mc` from `DataTable`s, and copies
 * edits back from the grids, text boxes and radio buttons into the current entry of
 * `toxicCollection` or into `m_toxicModule`. The cell-edit handlers read cells by fixed row and
 * column positions, so they depend on the layout that the populate methods create.
 * `m_bSuppressEvents` is raised around programmatic radio and key handling, and the cell-edit
 * handlers return early while it is set. On OK, `UpdateAlgalVariable` can resize every
 * toxic-count-dependent array and then copies the form's settings and arrays into the module. It
 * can also reload the module from an input file the user picks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using EVRALIX.EE;
using System.Data;
using EVRALIX.EFDC;

namespace EVRALIX
{
    public partial class frmToxicInput : Form
    {
        #region Methods

        /// <summary>
        /// Lays out one column per constituent plus a leading label column, with four fixed rows,
        /// and binds the table to `CVLdgvToxicContituent`; `dataGridViewToxic_CellEndEdit` reads
        /// the cells back by the same row and column positions.
        /// </summary>
        void PopulateConstituentGrid()
        {
            DataTable dataTable = new DataTable("ToxicInput");

            DataRow dataRow = null;

            // An `ISTOC` of 0, 2 or 3 gives per-constituent columns; any other value falls to the
            // two fixed columns built in the else branch.
            if (mc.ISTOC == 0 || mc.ISTOC == 2 || mc.ISTOC == 3)
            {
                dataTable.Columns.Add("Properties");

                // Indices below `NX` are named Water and the rest Sediment, renumbered from 1; for
                // example, with `NX` = 2 and three constituents the columns are Water 1, Water 2,
                // Sediment 1.
                for (int i = 0; i < NumberOfToxicConstituents(); i++)
                {
                    if (i >= NX)
                    {
                        dataTable.Columns.Add(string.Format("Sediment {0}", i - NX + 1));
                    }
                    else
                    {
                        dataTable.Columns.Add(string.Format("Water {0}", i + 1));
                    }
                }

                // Only `ISTOC` 2 gets this extra column, which sits right after the last
                // constituent column.
                if (mc.ISTOC == 2)
                {
                    dataTable.Columns.Add("Water-Column Constituent");
                }

                // Rows are added empty first so that the label and value cells below can be set by
                // index.
                for (int i = 0; i < 4; i++)
                {
                    dataRow = dataTable.NewRow();
                    dataTable.Rows.Add(dataRow);
                }

                dataTable.Rows[0][0] = "Toxic Number";
                dataTable.Rows[1][0] = "Index Number";
                dataTable.Rows[2][0] = "Initial Concentration";
                dataTable.Rows[3][0] = "Transfer Rate";

                for (int i = 0; i < NumberOfToxicConstituents(); i++)
                {
                    dataTable.Rows[0][i + 1] = string.Format("{0}", mc.TOXPARW[i], false);
                    dataTable.Rows[1][i + 1] = string.Format("{0}", mc.ITXPARW[i], false);
                    dataTable.Rows[2][i + 1] = string.Format("{0}", mc.CONPARW[i], false);
                    dataTable.Rows[3][i + 1] = string.Format("{0}", mc.TOXPARB[i], false);
                }

                if (mc.ISTOC == 2)
                {
                    // The extra column follows the label column and every constituent column: with
                    // three constituents, `c` is 4.
                    int c = NumberOfToxicConstituents() + 1;
                    dataTable.Rows[0][c] = string.Format("{0}", mc.TOXPARWC[0], false);
                    // Index and initial concentration have no counterpart for this column, so they
                    // are shown as N/A and the edit handler never reads them.
                    dataTable.Rows[1][c] = "N/A";
                    dataTable.Rows[2][c] = "N/A";
                    dataTable.Rows[3][c] = string.Format("{0}", mc.TOXPARBC[0], false);
                }
            }
            else
            {
                // Here the grid always has exactly two value columns, fed from slots 0 and 1 of
                // the WC arrays.
                dataTable.Columns.Add("Properties");

                for (int i = 0; i < 2; i++)
                {
                    if (i == 0)
                    {
                        dataTable.Columns.Add("Sediment Algal");
                    }
                    else
                    {
                        dataTable.Columns.Add("Total Sediment");
                    }
                }

                for (int i = 0; i < 4; i++)
                {
                    dataRow = dataTable.NewRow();
                    dataTable.Rows.Add(dataRow);
                }

                dataTable.Rows[0][0] = "Toxic Number";
                dataTable.Rows[1][0] = "Index Number";
                dataTable.Rows[2][0] = "Initial Concentration";
                dataTable.Rows[3][0] = "Transfer Rate";

                // Grid column `i` maps to array slot `i - 1`, because column 0 holds the row
                // labels.
                for (int i = 1; i < 3; i++)
                {
                    dataTable.Rows[0][i] = string.Format("{0}", mc.TOXPARWC[i - 1], false);
                    dataTable.Rows[1][i] = string.Format("{0}", mc.ITXPARWC[i - 1], false);
                    dataTable.Rows[2][i] = string.Format("{0}", mc.CONPARWC[i - 1], false);
                    dataTable.Rows[3][i] = string.Format("{0}", mc.TOXPARBC[i - 1], false);
                }
            }

            // Binding happens under `RowHeaderSelect`, because WinForms refuses
            // `ColumnHeaderSelect` while any column still has automatic sorting; the mode is
            // switched only after every column is made `NotSortable` below.
            CVLdgvToxicContituent.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            this.CVLdgvToxicContituent.DataSource = dataTable;
            // The label column is locked so that the edit handler's fixed row positions keep
            // matching their meaning.
            this.CVLdgvToxicContituent.Columns[0].ReadOnly = true;
            this.CVLdgvToxicContituent.RowHeadersDefaultCellStyle.BackColor = Control.DefaultBackColor;

            this.CVLdgvToxicContituent.RowHeadersVisible = false;

            this.CVLdgvToxicContituent.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            this.CVLdgvToxicContituent.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        /// <summary>
        /// Builds the two-row particle-type grid with the same label-column-plus-constituent
        /// layout; `dataGridViewToxicSediment_CellEndEdit` reads it back by position.
        /// </summary>
        void PopulatedSedimentGrid()
        {
            DataTable dataTable = new DataTable("ToxicSediment");

            DataRow dataRow = null;

            dataTable.Columns.Add("Properties");

            for (int i = 0; i < NumberOfToxicConstituents(); i++)
            {
                // This split uses `m_model.NSED` rather than `NX`: with `NSED` = 1 and three
                // constituents the columns are Water 1, Sediment 1, Sediment 2.
                if (i > m_model.NSED - 1)
                {
                    dataTable.Columns.Add(string.Format("Sediment {0}", i - m_model.NSED + 1));
                }
                else
                {
                    dataTable.Columns.Add(string.Format("Water {0}", i + 1));
                }
            }

            for (int i = 0; i < 2; i++)
            {
                dataRow = dataTable.NewRow();
                dataTable.Rows.Add(dataRow);
            }

            dataTable.Rows[0][0] = "POC Particle Type";
            dataTable.Rows[1][0] = "Toxic Particle Type";

            for (int i = 0; i < NumberOfToxicConstituents(); i++)
            {
                // Row 0 is fed from `FPOCWC` and row 1 from `FPOCSB`, one array slot per
                // constituent column.
                dataTable.Rows[0][i + 1] = string.Format("{0}", mc.FPOCWC[i], false);
                dataTable.Rows[1][i + 1] = string.Format("{0}", mc.FPOCSB[i], false);
            }

            CVLdgvToxicSediment.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            this.CVLdgvToxicSediment.DataSource = dataTable;
            this.CVLdgvToxicSediment.Columns[0].ReadOnly = true;
            this.CVLdgvToxicSediment.RowHeadersDefaultCellStyle.BackColor = Control.DefaultBackColor;

            this.CVLdgvToxicSediment.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            this.CVLdgvToxicSediment.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

        }

        void OnApplyClass(object sender, EventArgs e)
        {
            ApplyClass();
        }

        void txtTOXINTW_TextChanged(object sender, EventArgs e)
        {
            // `double.TryParse` stores 0 when the text does not parse, so clearing the box sets
            // the field to 0 as the user types.
            double.TryParse(txtTOXINTW.Text, out toxicCollection[m_iCurrentIndex].TOXINTW);
        }

        void txtTOXINTB_TextChanged(object sender, EventArgs e)
        {
            double.TryParse(txtTOXINTB.Text, out toxicCollection[m_iCurrentIndex].TOXINTB);
        }

        void rdoITXBDUT_CheckedChanged(object sender, EventArgs e)
        {
            // Takes the first checked radio button in the group and stores its Tag, parsed as an
            // integer, on the current class; the current value is passed as the parse's second
            // argument.
            foreach (Control c in grpITXBDUT.Controls)
            {
                if (c is RadioButton && ((RadioButton)c).Checked)
                {
                    toxicCollection[m_iCurrentIndex].ITXBDUT = Utilities.ParseInt(((RadioButton)c).Tag.ToString(), toxicCollection[m_iCurrentIndex].ITXBDUT);
                    return;
                }
            }
        }

        void BedOptions2Form()
        {
            // The flag is set while the matching radio button is checked programmatically, then
            // cleared before the checkbox updates.
            m_bSuppressEvents = true;

            foreach (Control c in grpITXBDUT.Controls)
            {
                // Only buttons with a Tag are compared; the first one whose parsed Tag equals
                // `mc.ITXBDUT` is checked, and the loop stops there.
                if (c is RadioButton && ((RadioButton)c).Tag != null && mc.ITXBDUT == Utilities.ParseInt(((RadioButton)c).Tag.ToString(), 0))
                {
                    ((RadioButton)c).Checked = true;
                    break;
                }
            }

            m_bSuppressEvents = false;

            // `ICFLAG` packs two settings: 1 and 3 mean the water box is unchecked, and 2 and 3
            // mean the bed box is unchecked (see `Form2BedOptions` for the reverse mapping).
            if (mc.ICFLAG == 1 || mc.ICFLAG == 3)
            {
                chkICFlagWater.Checked = false;
            }
            else
            {
                chkICFlagWater.Checked = true;
            }

            // The handler is called directly because `CheckedChanged` fires only when the value
            // actually changes, and the dependent controls must be synced either way.
            chkICFlagWater_CheckedChanged(null, null);

            if (mc.ICFLAG == 0 || mc.ICFLAG == 1)
            {
                chkICFlagBed.Checked = true;
            }
            else
            {
                chkICFlagBed.Checked = false;
            }

            chkICFlagBed_CheckedChanged(null, null);
        }

        void Form2BedOptions()
        {
            // This is the inverse of `BedOptions2Form`: both boxes checked gives 0, bed only gives
            // 1, water only gives 2, and neither gives 3.
            if (chkICFlagWater.Checked && chkICFlagBed.Checked)
            {
                mc.ICFLAG = 0;
            }
            else if (!chkICFlagWater.Checked && chkICFlagBed.Checked)
            {
                mc.ICFLAG = 1;
            }
            else if (chkICFlagWater.Checked && !chkICFlagBed.Checked)
            {
                mc.ICFLAG = 2;
            }
            else if (!chkICFlagWater.Checked && !chkICFlagBed.Checked)
            {
                mc.ICFLAG = 3;
            }

            foreach (Control c in grpITXBDUT.Controls)
            {
                if (c is RadioButton && ((RadioButton)c).Tag != null && ((RadioButton)c).Checked)
                {
                    mc.ITXBDUT = Utilities.ParseInt(((RadioButton)c).Tag.ToString(), mc.ITXBDUT);
                    break;
                }
            }

            // As elsewhere, unparsable text stores 0.
            double.TryParse(txtTOXINTB.Text, out mc.TOXINTB);
            double.TryParse(txtTOXINTW.Text, out mc.TOXINTW);
        }

        void txtSTDOCW_TextChanged(object sender, EventArgs e)
        {
            // These four handlers write straight to the module; `UpdateAlgalVariable` parses the
            // same boxes again on OK.
            double.TryParse(txtSTDOCW.Text, out m_toxicModule.STDOCWC);
        }

        void txtSTDOCB_TextChanged(object sender, EventArgs e)
        {
            double.TryParse(txtSTDOCB.Text, out m_toxicModule.STDOCBC);
        }

        void txtSTPOCW_TextChanged(object sender, EventArgs e)
        {
            double.TryParse(txtSTPOCW.Text, out m_toxicModule.STPOCWC);
        }

        void txtSTPOCB_TextChanged(object sender, EventArgs e)
        {
            double.TryParse(txtSTPOCB.Text, out m_toxicModule.STPOCBC);
        }

        void rdoDOCW_CheckedChanged(object sender, EventArgs e)
        {
            // The external choice disables the spatial button; the constant box is enabled exactly
            // when that button is disabled, and the average box follows the button.
            btnDOCWSpatial.Enabled = !rdoDOCWComputedExternally.Checked;
            txtSTDOCW.Enabled = !btnDOCWSpatial.Enabled;
            txtDOCWAverage.Enabled = btnDOCWSpatial.Enabled;

            // The box shows element 0 of the water-column average of the module's `DOCW` array,
            // rounded to 6 decimals.
            float[] dataWCAverage = m_toxicModule.WCAverage(m_toxicModule.DOCW);
            txtDOCWAverage.Text = Math.Round((double)dataWCAverage[0], 6).ToString();

            RadioButton radioButton = (RadioButton)sender;

            // A code is logged only when one of the two radio buttons has focus, so programmatic
            // changes to Checked log nothing.
            if (rdoDOCWComputedExternally.Focused || rdoDOCWSpatial.Focused)
            {
                if (radioButton.Tag.ToString() == "DOCW_TAG_A")
                {
                    TrackLogs.InsertCode(68001, "");
                    return;
                }

                if (radioButton.Tag.ToString() == "DOCW_TAG_B")
                {
                    TrackLogs.InsertCode(68002, "");
                }
            }
        }

        /// <summary>
        /// Rereads every value cell of the constituent grid into the current class, not just the
        /// edited cell, using the layout `PopulateConstituentGrid` created for that `ISTOC`;
        /// unparsable text becomes 0.
        /// </summary>
        void dataGridViewToxic_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bSuppressEvents) return;
            var currentClass = toxicCollection[m_iCurrentIndex];

            if (currentClass.ISTOC == 0 || currentClass.ISTOC == 3 || currentClass.ISTOC == 2)
            {
                for (int i = 0; i < NumberOfToxicConstituents(); i++)
                {
                    double.TryParse(CVLdgvToxicContituent.Rows[0].Cells[i + 1].Value.ToString(), out currentClass.TOXPARW[i]);
                    int.TryParse(CVLdgvToxicContituent.Rows[1].Cells[i + 1].Value.ToString(), out currentClass.ITXPARW[i]);
                    double.TryParse(CVLdgvToxicContituent.Rows[2].Cells[i + 1].Value.ToString(), out currentClass.CONPARW[i]);
                    double.TryParse(CVLdgvToxicContituent.Rows[3].Cells[i + 1].Value.ToString(), out currentClass.TOXPARB[i]);
                    // The grid has no bed index or bed concentration row, so both are reset to 0
                    // on every edit.
                    currentClass.ITXPARB[i] = 0;
                    currentClass.CONPARB[i] = 0;
                }

                if (currentClass.ISTOC == 2)
                {
                    // For `ISTOC` 2, only the toxic number and transfer rate are read from the
                    // extra column; its N/A cells are skipped.
                    double.TryParse(CVLdgvToxicContituent.Rows[0].Cells[NumberOfToxicConstituents() + 1].Value.ToString(), out currentClass.TOXPARWC[0]);
                    double.TryParse(CVLdgvToxicContituent.Rows[3].Cells[NumberOfToxicConstituents() + 1].Value.ToString(), out currentClass.TOXPARBC[0]);
                }
            }
            else
            {
                // Two-column layout: grid columns 1 and 2 map to slots 0 and 1 of the WC arrays,
                // and the bed counterparts are zeroed.
                for (int i = 0; i < 2; i++)
                {
                    double.TryParse(CVLdgvToxicContituent.Rows[0].Cells[i + 1].Value.ToString(), out currentClass.TOXPARWC[i]);
                    int.TryParse(CVLdgvToxicContituent.Rows[1].Cells[i + 1].Value.ToString(), out currentClass.ITXPARWC[i]);
                    double.TryParse(CVLdgvToxicContituent.Rows[2].Cells[i + 1].Value.ToString(), out currentClass.CONPARWC[i]);
                    double.TryParse(CVLdgvToxicContituent.Rows[3].Cells[i + 1].Value.ToString(), out currentClass.TOXPARBC[i]);
                    currentClass.ITXPARBC[i] = 0;
                    currentClass.CONPARBC[i] = 0;
                }
            }

            // For `ISTOC` 2 or above, slot 1 of all six WC arrays is overwritten with slot 0; for
            // example, `TOXPARWC[0]` = 0.5 makes `TOXPARWC[1]` 0.5.
            if (currentClass.ISTOC >= 2)
            {
                currentClass.TOXPARWC[1] = currentClass.TOXPARWC[0]; 
                currentClass.ITXPARWC[1] = currentClass.ITXPARWC[0];
                currentClass.CONPARWC[1] = currentClass.CONPARWC[0];
                currentClass.TOXPARBC[1] = currentClass.TOXPARBC[0];
                currentClass.ITXPARBC[1] = currentClass.ITXPARBC[0];
                currentClass.CONPARBC[1] = currentClass.CONPARBC[0];
            }
        }

        void dataGridViewToxicSediment_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The flag check skips read-back during the key handling below.
            if (m_bSuppressEvents) return;

            for (int i = 0; i < NumberOfToxicConstituents(); i++)
            {
                // Each cell is parsed with the class's current value passed as the second argument
                // of `ParseDbl`.
                toxicCollection[m_iCurrentIndex].FPOCWC[i] = Utilities.ParseDbl(CVLdgvToxicSediment.Rows[0].Cells[i + 1].Value.ToString(), toxicCollection[m_iCurrentIndex].FPOCWC[i]);
                toxicCollection[m_iCurrentIndex].FPOCSB[i] = Utilities.ParseDbl(CVLdgvToxicSediment.Rows[1].Cells[i + 1].Value.ToString(), toxicCollection[m_iCurrentIndex].FPOCSB[i]);
            }
        }

        void dataGridToxic_KeyDown(object sender, KeyEventArgs e)
        {
            // While the shared grid key handler runs, any cell-edit event it raises returns
            // without reading the grid back into the class.
            m_bSuppressEvents = true;
            DataGrid.dgvData_KeyDown(sender, e, CVLdgvToxicSediment);
            m_bSuppressEvents = false;
        }

        void dgvToxicContituent_KeyDown(object sender, KeyEventArgs e)
        {
            m_bSuppressEvents = true;
            DataGrid.dgvData_KeyDown(sender, e, CVLdgvToxicContituent);
            m_bSuppressEvents = false;
        }

        void dgvToxicContituent_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        void OnOkButton(object sender, EventArgs e)
        {
            // When the resize is cancelled, the form stays open and no OK event is raised.
            if (!UpdateAlgalVariable(m_toxicModule))
            {
                return;
            }

            if (OkButtonClicked != null)
            {
                OkButtonClicked(sender, null);
            }
        }

        /// <summary>False when the resize of the toxic count is cancelled and nothing is saved.</summary>
        bool UpdateAlgalVariable(EVRALIX.EFDC.ToxicModule toxic)
        {
            bool bResize = false;
            int tempNumber = 0;

            #region Algal Resizing
            // A count that does not parse becomes 0, which still counts as a change if `NTOX` is
            // not 0.
            int.TryParse(txtNumberOfToxics.Text, out tempNumber);

            // Warns only when tracking is being switched on (model flag 0, box checked), the count
            // is unchanged, and either `ISTRAN[6]` or `ISTRAN[7]` is positive.
            if (m_model.ISTRAN[5] == 0 && bTracking.Checked && m_iPrevToxic == tempNumber)
            {
                if (m_model.ISTRAN[6] > 0 || m_model.ISTRAN[7] > 0)
                {
                    if (MessageBox.Show("Turning Tracking On With Algal Or Chla Module Active" + "\n" + "May Cause Errors If The Tracking Module is Run\n" + "Prior To The Algal Module, Do You Wish To Revert To The Saved Settings?"
                     , "WARNING!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // A Yes here only marks the revert; the revert prompt and file reload
                        // happen after all settings are saved below.
                        bResize = true;
                    }
                }
            }

            if (tempNumber != m_model.NTOX)
            {
                if (MessageBox.Show("Resizing This Module Will Result In Data Loss For Boundaries and Initial Conditions, Do You Wish To Proceed?"
                       , "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return false;
                }

                // `NTOX` takes the new count before the resize calls run. `Resize3D` takes `TOXWC`
                // and `TOXBC` by ref, so these fields can end up pointing at new arrays, and
                // `passValues2Class` later hands the module whatever the fields hold.
                m_iPrevToxic = tempNumber;
                m_model.NTOX = m_iPrevToxic;

                //resize the class arrays
                toxic.ResizeArrays();

                // resize the boundary conditions and the forcing arrays.
                m_model.ResizeBoundaryArrays(m_model.NDYE, m_model.NSED, m_model.NSND, m_iPrevToxic);

                // resize the toxic initial conditions.

                ArrayResize.Resize3D(ref TOXWC, m_iPrevToxic, Ucmd, SCANZ);
                // The bed array's third dimension is the model's `KB`, whereas the water-column
                // array uses `SCANZ`.
                ArrayResize.Resize3D(ref TOXBC, m_iPrevToxic, Ucmd, m_model.KB);
            }
            #endregion

            // The selection is captured before `FillToxGui`, so the same class can be reselected
            // afterwards.
            int tempInt = cmbClasses.SelectedIndex;

            FillToxGui();

            // This skips an index of -1 (no selection) and an index past the end, which can occur
            // after the count shrank.
            if (tempInt >= 0 && tempInt < toxic.Classes.Count)
            {
                mc = toxic.Classes[tempInt];
                Toxic2InputForm();
            }

            // The tracking checkbox is written into `ISTRAN[5]` only after the warning above has
            // compared it with the old value.
            m_model.ISTRAN[5] = bTracking.Checked ? 1 : 0;
            toxic.ISTDOCW = rdoDOCWComputedExternally.Checked ? 0 : 1;

            foreach (Control c in grpDOCW.Controls)
            {
                if (c is RadioButton && ((RadioButton)c).Checked)
                {
                    // The first checked button in `grpDOCW` supplies `ISTPOCW` from its Tag, with
                    // the current value as the fallback argument.
                    toxic.ISTPOCW = Utilities.ParseInt(((RadioButton)c).Tag.ToString(), toxic.ISTPOCW);
                    break;
                }
            }

            toxic.ISTDOCB = rdoDOCBComputedExternally.Checked ? 0 : 1;

            foreach (Control c in grpDOCB.Controls)
            {
                if (c is RadioButton && ((RadioButton)c).Checked)
                {
                    toxic.ISTPOCB = Utilities.ParseInt(((RadioButton)c).Tag.ToString(), toxic.ISTPOCB);
                    break;
                }
            }

            // Each setting is reparsed from its box; text that does not parse stores 0.
            double.TryParse(txtSTDOCW.Text, out toxic.STDOCWC);

            double.TryParse(txtSTDOCB.Text, out toxic.STDOCBC);

            double.TryParse(txtSTPOCW.Text, out toxic.STPOCWC);

            double.TryParse(txtSTPOCB.Text, out toxic.STPOCBC);

            float.TryParse(txtSTEPW.Text, out toxic.TOXSTEPW);

            float.TryParse(txtSTEPB.Text, out toxic.TOXSTEPB);

            float.TryParse(txtCSEDVU.Text, out toxic.TOX_VEL_MAX);

            float.TryParse(txWidth.Text, out toxic.TOX_DEP_MAX);

            float.TryParse(txtTempToxics.Text, out toxic.TOXTEMP);

            // The combo index is stored 1-based: the first item gives 1, and no selection (-1)
            // gives 0.
            toxic.ITOXTEMP = cmbTempToxics.SelectedIndex + 1;

            // The arrays are pushed to the module only after any resize above, so the module
            // receives the resized `TOXWC` and `TOXBC`.
            passValues2Class();

            FillFBEDTOX(toxic);

            // Both the earlier Yes and a second confirmation are required; the file then reloaded
            // overwrites the settings just saved.
            if (bResize && MessageBox.Show("Reverting to Former Toxics and Fecal Bacteria Settings. You Will Lose All Other Changes, Do You Wish To Proceed?", "WARNING!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Title = "Locate Input File";
                    openFileDialog.FileName = "";
                    openFileDialog.Filter = "Input files (*.inp)|*.inp|All files|*.*";
                    openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder();
                    openFileDialog.ShowDialog(this);

                    // A cancelled dialog leaves `FileName` empty, so nothing is read, and the
                    // method still returns true.
                    if (!string.IsNullOrWhiteSpace(openFileDialog.FileName) && File.Exists(openFileDialog.FileName))
                    {
                        toxic.ReadFromFiles(m_model, Path.GetFullPath(openFileDialog.FileName));
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
                    }

                }
                catch (Exception exc)
                {
                    // A failed read is reported, and OK still proceeds.
                    MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return true;
        }

        void SaveWCBottomConcentration(object sender, EventArgs e)
        {
            frmInterpClass<string> interpolationClass;
            List<string> wcbcValues = new List<string>();

            // Each class's `ToString` text becomes its label in the interpolation form's list.
            foreach (EVRALIX.EFDC.ToxicClass toxic in toxicCollection)
            {
                wcbcValues.Add(toxic.ToString());
            }

            //get an interpolation class
            interpolationClass = new EVRALIX.EE.frmInterpClass<string>(m_model.Grid, TOXWC, wcbcValues, cmbClasses.SelectedIndex, 0);
            interpolationClass.Text = $"{EVRALIX.EFDC.Constants.InterpolationFormTitle} - {"Water Column Bottom Concentration"}";
            Utilities.SetControlCenter(this, interpolationClass);

            if (interpolationClass.ShowDialog(this) == DialogResult.OK)
            {
                // `TOXWC` is replaced only when the dialog returns OK; any other result leaves the
                // data unchanged.
                TOXWC = interpolationClass.Results;
                m_bChangeMadeToClass = true;

                // The label shows element 0 of the new average for the current class, to three
                // decimals.
                float[] dataWCAverage = m_toxicModule.WCAverage(TOXWC[m_iCurrentIndex]);

                lblTOXWCValue.Text = string.Format("Constituent Water Column Average = {0:0.000}", dataWCAverage[0]);
            }

            // The interpolation form is disposed whatever the dialog result.
            interpolationClass.Dispose();
        }

        void passValues2Class()
        {
            // Passes the form's current array references to the module; call it after any
            // `Resize3D`, which can replace `TOXWC` or `TOXBC`.
            m_toxicModule.ToxWC = TOXWC;
            m_toxicModule.BedToxicIC = TOXBC;

            m_toxicModule.POCW = CPOCW;
            m_toxicModule.POCB = CPOCB;

            m_toxicModule.DOCW = CDOCW;
            m_toxicModule.DOCB = CDOCB;

            m_toxicModule.FPOCW = FPOCW;
            m_toxicModule.FPOCB = FPOCB;

            m_toxicModule.FOCB = FOCB;
        }
        #endregion
    }
}
