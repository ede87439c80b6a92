/*
 * Handles the count fields, core list, core node grid and cell-to-core mapping of the sediment
 * input form. Each count commit checks the range of its text box, stores the count in a form field
 * and resizes the class, core and percent finer arrays that depend on it. It then rebuilds the
 * matching grid and most end in UpdatesPlot, which draws curves or fills the core node table
 * depending on PSDType. Key handlers treat a null event as a commit, so the Leave handlers reuse
 * them. The shared updating flag is raised around most core list rebinds so selection handlers
 * ignore the churn.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmSEDZLJInput : Form
    {
        /// <summary>
        /// Commits the count typed in txtSedThick as m_NSED. An unchanged count returns before
        /// anything is resized, so existing class rows keep their edits.
        /// </summary>
        private void UpdatePSDClassCount()
        {
            if (!DataValid.NumericTextValid(this.errorProvider1, this.txtSedThick, "The number of sediment classes must be between 0 and 99.", null, -1, 0f, 99f))
            {
                return;
            }
            int num = 0;
            // The validator accepts the 0 to 99 range, but a non-integer text such as "2.5" makes
            // TryParse leave num at 0.
            int.TryParse(txtSedThick.Text, out num);
            if (num == this.m_NSED)
            {
                return;
            }
            this.m_NSED = num;
            // m_floats holds one value per class of both kinds, for example m_NSED 4 and m_NSND 2
            // give 6 entries; it is later passed to the bed initial condition dialog.
            ArrayResize.Resize1D<float>(ref this.m_floats, this.m_NSED + this.m_NSND);
            SedimentModule.ResizeClasses(this.m_model, ref this.m_classes, this.m_NSED, this.m_NSND, this.m_zlj.Bedload_Cutoff);
            SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
            this.dgSedimentClass.Rows.Clear();
            int num2 = 1;
            // Rows are numbered from 1 and the two shear columns are shown with four decimals, so
            // the grid text is rounded and not the stored value.
            foreach (SedimentClass current in this.m_classes)
            {
                this.dgSedimentClass.Rows.Add(new object[]
                {
                    num2++,
                    current.D50,
                    current.TCRE.ToString("0.0000"),
                    current.TCRSUS.ToString("0.0000"),
                    current.DWS
                });
            }
            this.dgSedimentClass.Columns[0].ReadOnly = true;
            this.dgSedimentClass.RowHeadersVisible = false;
            // The layer defaults depend on the class list, so they are refilled only after the
            // classes have been resized.
            this.FillLayerDefaultGrid(this.m_core, this.m_classes);
            this.UpdatesPlot();
        }

        private void txtNumGeotecCores_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            // Leave handlers pass a null event, which is treated like Enter.
            if (evtArgs == null || evtArgs.KeyCode == Keys.Return)
            {
                this.UpdateGeotecCoreCount();
            }
        }

        /// <summary>
        /// Pushes a new layer count into the model, the ZLJ settings and the sediment and bed
        /// arrays. If value already equals m_model.KB it returns without touching m_KB.
        /// </summary>
        private void SetLayerCount(int value)
        {
            if (value == this.m_model.KB)
            {
                return;
            }
            this.m_KB = value;
            // Reaching this point means value differs from m_model.KB, so the prompt is shown each
            // time. Cancel leaves m_KB at the new value while m_model.KB and m_zlj.KB keep the old
            // one.
            if (value != this.m_model.KB)
            {
                if (MessageBox.Show("The layer count within the EFDC_HYD.inp file does not match this value. The value can be imported from the core file or changed to this value by clicking OK or this value can be discarded by clicking Cancel but the data items will not be valid were they apply. Proceed?", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
            }
            this.m_model.KB = this.m_KB;
            this.m_zlj.KB = this.m_KB;
            // The sediment module is resized from the model's own counts and cutoff, not from the
            // form's m_NSED and m_NSND fields.
            this.m_sedMod.ResizeArrays(this.m_model.Grid.LC, this.m_model.KB, this.m_model.NSED, this.m_model.NSND, this.m_model.SedZLJ.Bedload_Cutoff);
            if (this.m_sedBed != null)
            {
                this.m_sedBed.ResizeArrays(this.m_model.Grid.LC, this.m_model.KB, this.m_model.NSXD);
            }
            if (this.m_zlj != null)
            {
                this.m_zlj.ResizeArray();
            }
        }

        /// <summary>
        /// Commits the layer count from txtNumBedLayers, resizes the cores and restores the
        /// selected core with refreshed grids.
        /// </summary>
        private void UpdateGeotecCoreCount()
        {
            if (!DataValid.NumericTextValid(this.errorProvider1, this.txtNumBedLayers, "The number of core layers must be between 0 and 99.", null, -1, 0f, 99f))
            {
                return;
            }
            int num = 0;
            int.TryParse(txtNumBedLayers.Text, out num);
            if (num == this.m_KB)
            {
                return;
            }
            // SetLayerCount normally sets m_KB to num, which makes the test below false. The
            // erosion rate copy runs only when num equals m_model.KB, because then SetLayerCount
            // returned early and m_KB still holds the old, smaller count.
            this.SetLayerCount(num);
            SedZLJModule.ResizeCores(ref this.m_cores, this.m_zlj.INCORE, num, this.m_NSXD, this.m_ITBM);
            if (num > this.m_KB && this.m_cores != null)
            {
                foreach (SedZLJCore sedZLJCore in this.m_cores)
                {
                    if (this.PSDType == 1)
                    {
                        // A fresh table is made for each core, so cores never share one array. Old
                        // rows are copied bottom-aligned. With m_KB 3 and num 5, old row 2 goes to
                        // new row 4 and old row 0 goes to new row 2. New rows 0 and 1 stay zero.
                        this.m_erateTable = new float[num, this.m_ITBM];
                        for (int i = 0; i < this.m_KB; i++)
                        {
                            for (int j = 0; j < this.m_ITBM; j++)
                            {
                                this.m_erateTable[num - i - 1, j] = sedZLJCore.ERate[this.m_KB - i - 1, j];
                            }
                        }
                        sedZLJCore.ERate = this.m_erateTable;
                    }
                }
            }
            this.UpdatesPlot();
            this.m_KB = num;
            // The selection is captured before the rebind because clearing DataSource resets
            // SelectedIndex.
            int num3 = (this.cboCoreListing.Items.Count > 0 && this.cboCoreListing.SelectedIndex >= 0) ? this.cboCoreListing.SelectedIndex : -1;
            if (num3 >= 0 && num3 < this.m_cores.Length)
            {
                num = num3;
                num3 = -1;
                this.m_core = null;
                // updating keeps the selection handlers from reacting while the list is rebound to
                // the resized array.
                this.updating = true;
                this.cboCoreListing.DataSource = null;
                this.cboCoreListing.DataSource = this.m_cores;
                this.updating = false;
                num3 = num;
                this.cboCoreListing.SelectedIndex = num3;
                this.m_core = this.m_cores[num3];
                this.FillLayerDefaultGrid(this.m_core, this.m_classes);
                this.SetCoreGridValues(this.m_core);
            }
        }

        /// <summary>
        /// Commits the particle size class count. The arrays and grid rows are resized only when
        /// the count changes.
        /// </summary>
        private void txtNumSizeClasses_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            if (evtArgs == null || evtArgs.KeyCode == Keys.Return)
            {
                if (!DataValid.NumericTextValid(this.errorProvider1, this.txtNumSizeClasses, "The number of size classes must be between 0 and 1000.", null, -1, 0f, 1000f))
                {
                    return;
                }
                int num = 0;
                int.TryParse(this.txtNumSizeClasses.Text, out num);
                if (num == this.PSDSizeClassCount)
                {
                    return;
                }
                this.PSDSizeClassCount = num;
                ArrayResize.Resize1D<float>(ref this.SedimentDiameter, this.PSDSizeClassCount);
                ArrayResize.Resize1D<float>(ref this.PercentFinerValue, this.PSDSizeClassCount);
                // Types 2 and 3 keep three percent finer rows per size class. Type 1 keeps one row
                // per mobile layer (m_ITBM).
                if (this.PSDType > 1)
                {
                    ArrayResize.Resize2D<float>(ref this.PercentFinerMatrix, 3, this.PSDSizeClassCount);
                }
                else
                {
                    ArrayResize.Resize2D<float>(ref this._efdcPercentFinerMatrix, this.m_ITBM, this.PSDSizeClassCount);
                }
                // Rows are rebuilt from the resized arrays, so existing classes keep their values
                // and added ones show whatever the resize put there.
                this.grdPartSize.Rows.Clear();
                for (int i = 0; i < this.PSDSizeClassCount; i++)
                {
                    this.grdPartSize.Rows.Add(new object[]
                    {
                        i + 1,
                        this.PercentFinerValue[i],
                        this.SedimentDiameter[i]
                    });
                }
                this.grdPartSize.Columns[0].ReadOnly = true;
                this.grdPartSize.RowHeadersVisible = false;
                this.UpdatesPlot();
            }
        }

        /// <summary>
        /// Commits the core count from txt_SolidsRe into m_INCORE without a range check; text that
        /// is not a whole number gives 0 and disables the core list.
        /// </summary>
        private void txtNumProfileCores_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            if (evtArgs == null || evtArgs.KeyCode == Keys.Return)
            {
                int selectedIndex = this.cboCoreListing.SelectedIndex;
                int.TryParse(this.txt_SolidsRe.Text, out this.m_INCORE);
                this.cboCoreListing.Enabled = (this.m_INCORE > 0);
                SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
                if (this.m_cores == null)
                {
                    return;
                }
                this.updating = true;
                this.cboCoreListing.DataSource = null;
                // Here updating is cleared before the new DataSource is bound, so selection events
                // raised by the binding reach their handlers.
                this.updating = false;
                // A List copy is bound, so later renames in m_cores show only after another
                // rebind.
                this.cboCoreListing.DataSource = this.m_cores.ToList<SedZLJCore>();
                // When cores exist and nothing was selected, the first core is selected.
                if (this.m_INCORE > 0 && selectedIndex < 0)
                {
                    selectedIndex = 0;
                }
                if (selectedIndex >= 0 && selectedIndex < this.m_cores.Length)
                {
                    this.cboCoreListing.SelectedIndex = selectedIndex;
                }
                // The spinner is 1-based over the cores; with no cores its range collapses to 0..0
                // and selectedIndex -1 sets it to 0.
                this.numCurrentCoreLayers.Minimum = ((this.m_cores.Length > 0) ? 1 : 0);
                this.numCurrentCoreLayers.Maximum = this.m_cores.Length;
                if (selectedIndex + 1 <= (int)this.numCurrentCoreLayers.Maximum)
                {
                    this.numCurrentCoreLayers.Value = selectedIndex + 1;
                }
                this.txtCoreCount.Text = this.m_cores.Length.ToString();
                this.UpdatesPlot();
            }
        }

        /// <summary>
        /// Commits the mobile layer count. The TextChanged handler has already parsed the text into
        /// m_ITBM, so the test below also compares with the percent finer matrix.
        /// </summary>
        private void txtNumMobileLayers_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            if (evtArgs == null || evtArgs.KeyCode == Keys.Return)
            {
                if (!DataValid.NumericTextValid(this.errorProvider1, this.txtITBM, "The number of bed layers must be between 0 and 1000.", null, -1, 0f, 1000f))
                {
                    return;
                }
                int num = 0;
                int.TryParse(this.txtITBM.Text, out num);
                // TextChanged has already taken the count into m_ITBM, so the percent finer
                // matrix, still sized to the count last applied here, tells whether it is new.
                if (num == this.m_ITBM && this._efdcPercentFinerMatrix != null && num == this._efdcPercentFinerMatrix.GetLength(0))
                {
                    return;
                }
                this.m_ITBM = num;
                // Both percent finer matrices are resized here, whatever PSDType is, so switching
                // types later finds them sized to the current counts.
                ArrayResize.Resize2D<float>(ref this.PercentFinerMatrix, 3, this.PSDSizeClassCount);
                ArrayResize.Resize2D<float>(ref this._efdcPercentFinerMatrix, this.m_ITBM, this.PSDSizeClassCount);
                SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
                this.UpdatesPlot();
                // The current core is reselected after the rebind so the core grids show the
                // resized core.
                int selectedIndex = this.cboCoreListing.SelectedIndex;
                if (selectedIndex < 0 || selectedIndex > this.m_cores.Length)
                {
                    return;
                }
                this.updating = true;
                this.cboCoreListing.DataSource = null;
                this.cboCoreListing.DataSource = this.m_cores.ToList<SedZLJCore>();
                this.updating = false;
                this.cboCoreListing.SelectedIndex = selectedIndex;
                this.m_core = this.m_cores[selectedIndex];
                this.UpdatesPlot();
                this.SetCoreGridValues(this.m_core);
            }
        }

        /// <summary>
        /// Colours a core node grid cell and returns whether its critical shear value is valid.
        /// Columns 0 and 1 and header rows (row -1) always pass.
        /// </summary>
        private bool ValidateCoreNodeCell(int row, int col, bool showMessage)
        {
            if (col < 2 || row < 0)
            {
                return true;
            }
            string currentValue = "";
            float num;
            float.TryParse(this.grdCoreNode.Rows[row].Cells[col].Value.ToString(), out num);
            // Neighbours start at the cell's own value, so a missing neighbour at an edge never
            // fails the test. TryParse writes 0 when a neighbour's text does not parse.
            float num2 = num;
            float num3 = num;
            float num4 = num;
            float valueAbove = num;
            // col is at least 2 here, so the left neighbour is always read.
            if (col >= 1)
            {
                float.TryParse(this.grdCoreNode.Rows[row].Cells[col - 1].Value.ToString(), out num2);
            }
            if (col < this.grdCoreNode.ColumnCount - 1)
            {
                float.TryParse(this.grdCoreNode.Rows[row].Cells[col + 1].Value.ToString(), out num3);
            }
            if (row >= 1)
            {
                float.TryParse(this.grdCoreNode.Rows[row - 1].Cells[col].Value.ToString(), out num4);
            }
            if (row < this.grdCoreNode.RowCount - 1)
            {
                float.TryParse(this.grdCoreNode.Rows[row + 1].Cells[col].Value.ToString(), out valueAbove);
            }
            DataGridViewCellStyle style = this.grdCoreNode.Rows[row].Cells[col].Style;
            // Zero or negative values fail without a message.
            if (num <= 0f)
            {
                style.BackColor = Color.Yellow;
                this.grdCoreNode.Rows[row].Cells[col].Style = style;
                return false;
            }
            // A value must lie between its left and right neighbours (rising to the right). It
            // must also lie between the next row's value and the previous row's value (falling
            // down the rows). With left 1.0, right 2.0, previous row 2.5 and next row 1.2, a value
            // of 1.5 passes and turns white.
            if (num >= num2 && num <= num3 && num >= valueAbove && num <= num4)
            {
                style.BackColor = Color.White;
                this.grdCoreNode.Rows[row].Cells[col].Style = style;
                return true;
            }
            style.BackColor = Color.Yellow;
            this.grdCoreNode.Rows[row].Cells[col].Style = style;
            currentValue = "The critical shear stress value must be greater than zero and not outside the range of the adjacent node values. Node values adjacent to yellow cells are checked for elevated consolidation. Node values adjacent to red cells are checked for relative consolidation. Typical critical shear stress inputs are [  Surface Cell:   1.0, Deeper Cell:     2.0 ] outside the maxima. Update the critical shear stress value being displayed.";
            // Both grid handlers here pass false, so only the colour marks the failure.
            if (showMessage)
            {
                MessageBox.Show(currentValue);
            }
            return false;
        }

        /// <summary>
        /// Enter renames the core at m_core_no to the text typed in the combo box. Rebinding to the
        /// array makes the list show the new name, and the selection is then restored.
        /// </summary>
        private void cboCoreListing_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            if (evtArgs.KeyCode == Keys.Return && this.m_core_no < this.m_cores.Length)
            {
                this.m_cores[this.m_core_no].ID = this.cboCoreListing.Text;
                this.updating = true;
                this.cboCoreListing.DataSource = null;
                this.cboCoreListing.DataSource = this.m_cores;
                this.updating = false;
                this.cboCoreListing.SelectedIndex = this.m_core_no;
            }
        }

        private void txtNodeYmin_KeyDown(object sender, KeyEventArgs evtArgs)
        {
            if (evtArgs.KeyCode == Keys.Return)
            {
                // The result is not used; the call only sets or clears the error marker on the
                // text box.
                DataValid.NumericTextValid(this.errorProvider1, this.txtNodeYmin, "The value must be between 0 and 1.", null, -1, 0f, 1f);
            }
        }

        private void txtNodeYmin_Leave(object sender, EventArgs evtArgs)
        {
            DataValid.NumericTextValid(this.errorProvider1, this.txtNodeYmin, "The value must be between 0 and 1.", null, -1, 0f, 1f);
        }

        private void btnApply_Click(object sender, EventArgs evtArgs)
        {
            this.SaveValues();
        }

        private void btnUpdateCores_Click(object sender, EventArgs evtArgs)
        {
            this.UpdateGeotecCoreCount();
        }

        /// <summary>
        /// Maps the 1-based spinner value to the 0-based combo index. A value of 0 gives index -1,
        /// which clears the selection.
        /// </summary>
        private void numericUpDownCoreSelection_ValueChanged(object sender, EventArgs evtArgs)
        {
            if (this.updating)
            {
                return;
            }
            if ((int)this.numCurrentCoreLayers.Value <= this.m_cores.Length)
            {
                this.cboCoreListing.SelectedIndex = (int)this.numCurrentCoreLayers.Value - 1;
            }
        }

        private void grdCoreNode_CellValueChanged(object sender, DataGridViewCellEventArgs evtArgs)
        {
            // Node validation applies only to PSD type 1, where the grid holds one column per
            // mobile layer.
            if (this.PSDType == 1)
            {
                this.ValidateCoreNodeCell(evtArgs.RowIndex, evtArgs.ColumnIndex, false);
            }
        }

        private void grdCoreNode_CellPainting(object sender, DataGridViewCellPaintingEventArgs evtArgs)
        {
            // Validating while painting recolours every visible cell on each redraw, so colours
            // follow neighbour edits too.
            if (this.PSDType == 1)
            {
                this.ValidateCoreNodeCell(evtArgs.RowIndex, evtArgs.ColumnIndex, false);
            }
        }

        private void chkManualYmax_CheckedChanged(object sender, EventArgs evtArgs)
        {
            this.txtNodeYmax.Enabled = this.chkManualYmax.Checked;
        }

        /// <summary>
        /// The interpolation dialog works on a float copy of BedMap. If it is cancelled, the
        /// unchanged copy is written back.
        /// </summary>
        private void btnBedMap_Click(object sender, EventArgs evtArgs)
        {
            int num = this.m_model.Grid.Cells.Count;
            float[] array = new float[this.m_sedBed.BedMap.Length];
            Array.Copy(this.m_sedBed.BedMap, array, this.m_sedBed.BedMap.Length);
            frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, array);
            frmInterp2D.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "grid surface elevation");
            Utilities.SetControlCenter(this, frmInterp2D);
            if (frmInterp2D.ShowDialog(this) == DialogResult.OK)
            {
                array = frmInterp2D.Results;
            }
            // Interpolated values are snapped to a 0/1 mask at 0.5 for the first LC cells, for
            // example 0.49 becomes 0 and 0.5 becomes 1.
            for (int i = 0; i < this.m_model.Grid.LC; i++)
            {
                if (array[i] < 0.5)
                {
                    this.m_sedBed.BedMap[i] = 0;
                }
                else
                {
                    this.m_sedBed.BedMap[i] = 1;
                }
            }
        }

        private void lblCores_Click(object sender, EventArgs evtArgs)
        {
        }

        /// <summary>
        /// After an edit in PSD type 1, the first row's mobile layer columns are overwritten with
        /// the values from RetrieveDataFromCoreWorkspace, one value per layer.
        /// </summary>
        private void grdCoreNode_CellEndEdit(object sender, DataGridViewCellEventArgs evtArgs)
        {
            if (this.PSDType == 1)
            {
                float[] array = this.RetrieveDataFromCoreWorkspace();
                for (int i = 0; i < this.m_ITBM; i++)
                {
                    this.grdCoreNode.Rows[0].Cells[i + 1].Value = array[i];
                }
            }
        }

        private void txtNumSizeClasses_Leave(object sender, EventArgs evtArgs)
        {
            // The null event makes the KeyDown handler commit the value when focus leaves the box.
            this.txtNumSizeClasses_KeyDown(sender, null);
        }

        private void txtNumMobileLayers_Leave(object sender, EventArgs evtArgs)
        {
            this.txtNumMobileLayers_KeyDown(sender, null);
        }

        private void txtNumGeotecCores_Leave(object sender, EventArgs evtArgs)
        {
            this.txtNumGeotecCores_KeyDown(sender, null);
        }

        /// <summary>
        /// Edited core data is pushed to the core, then the plot and the core grids are rebuilt
        /// from it in that order.
        /// </summary>
        private void grdCoreData_CellValueChanged(object sender, DataGridViewCellEventArgs evtArgs)
        {
            this.PutCoreValuesIntoGrid(this.m_core);
            this.UpdatesPlot();
            this.SetCoreGridValues(this.m_core);
        }

        private void grdCoreProperties_CellValueChanged(object sender, DataGridViewCellEventArgs evtArgs)
        {
            this.PutCoreValuesIntoGrid(this.m_core);
            // Property edits can change the layer defaults, so that grid is refilled before
            // replotting.
            this.FillLayerDefaultGrid(this.m_core, this.m_classes);
            this.UpdatesPlot();
        }

        /// <summary>
        /// Builds m_core_ix, one core number per grid cell, either from the nearest core location
        /// or from polygons in the core IC file.
        /// </summary>
        private void btnApplyCoreMapping_Click(object sender, EventArgs evtArgs)
        {
            int refTimeCount = 0;
            if (this.m_cores == null)
            {
                return;
            }
            // The distance option gives 0 and any other choice gives 1, so only these two values
            // reach the branches below.
            this.m_zlj.SNL_CoreAssignment = this.optCoreAssignmentDist.Checked ? 0 : 1;
            if (this.m_zlj.SNL_CoreAssignment > 1)
            {
                MessageBox.Show("There are currently two methods available for node to sediment core mapping. By default the core mapping is based on the proximity of the first node in the SNL/SNN elements to each core. Each element then inherits it's sediment core number from the node.");
                return;
            }
            this.m_zlj.SNL_CoreICFile = this.txtCoreICFile.Text;
            int.TryParse(this.txtDefaultCore.Text, out this.m_zlj.SNL_DefaultCore);
            this.optCoreAssignmentDist.Checked = (this.m_zlj.SNL_CoreAssignment == 0);
            try
            {
                if (this.m_zlj.SNL_CoreAssignment == 0)
                {
                    foreach (SedZLJCore sedZLJCore in this.m_cores)
                    {
                        // A core counts as located only when both X and Y are non-zero, so a core
                        // lying exactly on either axis is ignored.
                        if (sedZLJCore.X != 0.0 && sedZLJCore.Y != 0.0)
                        {
                            refTimeCount++;
                        }
                    }
                    if (refTimeCount < 1)
                    {
                        MessageBox.Show("There needs to be at least one valid X and Y value for a core profile in order to run with columnar or distance determined core mapping. Putting the default X and Y values of (0,0) would mean you would not need to use this option.");
                        return;
                    }
                    double num = double.MaxValue;
                    int num2 = 0;
                    int num3 = 0;
                    int num4 = 0;
                    this.m_core_ix = new int[this.m_model.Grid.LC];
                    double currentEntry = 0.0;
                    // For each cell centre the nearest located core wins by straight-line
                    // distance; ties keep the earlier core. A cell at (10,0) with cores at (5,5)
                    // and (12,1) is about 7.07 and 2.24 away, so it gets 2. The index stored is
                    // 1-based.
                    foreach (Cell cell in this.m_model.Grid.Cells)
                    {
                        num3 = 0;
                        num = double.MaxValue;
                        foreach (SedZLJCore sedZLJCore in this.m_cores)
                        {
                            if (sedZLJCore.X != 0.0 && sedZLJCore.Y != 0.0)
                            {
                                currentEntry = Math.Sqrt(Math.Pow(cell.Xc - sedZLJCore.X, 2.0) + Math.Pow(cell.Yc - sedZLJCore.Y, 2.0));
                                if (currentEntry < num)
                                {
                                    num = currentEntry;
                                    num2 = num3;
                                }
                            }
                            num3++;
                        }
                        this.m_core_ix[num4] = num2 + 1;
                        num4++;
                    }
                }
                else if (File.Exists(this.m_zlj.SNL_CoreICFile))
                {
                    Layer layer = new OverlayLayer(1, false);
                    layer.Type = LayerType.OBSERVED_3DPoly;
                    layer.LoadFromFile(this.m_zlj.SNL_CoreICFile, null);
                    if (layer.Objects.Count < 1)
                    {
                        MessageBox.Show("No valid data layers were found.");
                        return;
                    }
                    int num5 = -1;
                    List<string> list = new List<string>();
                    string text = "";
                    List<int> list2 = new List<int>();
                    int num6 = 0;
                    int num7 = 0;
                    List<Polyline3D> list3 = new List<Polyline3D>();
                    foreach (object obj in layer.Objects)
                    {
                        Polyline3D p = obj as Polyline3D;
                        if (p == null)
                        {
                            continue;
                        }
                        // Every polyline is kept for the inside test, even if its name matches no
                        // core.
                        list3.Add(p);
                        if (string.IsNullOrWhiteSpace(p.Name))
                        {
                            text = string.Format("core_profile_{0}", num6 + 1);
                        }
                        else
                        {
                            text = p.Name;
                        }
                        list.Add(text);
                        num5 = -1;
                        // A case-insensitive match of the polyline name to a core ID stores the
                        // zero-based position i.
                        for (int i = 0; i < this.m_cores.Length; i++)
                        {
                            if (p.Name.ToLower() == this.m_cores[i].ID.ToLower())
                            {
                                num7++;
                                num5 = i;
                                list2.Add(i);
                                break;
                            }
                        }
                        // Otherwise the name is split on spaces after -, +, ~ and * become spaces.
                        // The first token, if it is a number from 1 to the core count, is stored
                        // as it stands. A token containing "core_" after its first character and
                        // longer than 10 characters is parsed from its 10 characters starting at
                        // position 5.
                        if (num5 == -1)
                        {
                            list[num6] = list[num6].Replace("-", " ");
                            list[num6] = list[num6].Replace("+", " ");
                            list[num6] = list[num6].Replace("~", " ");
                            list[num6] = list[num6].Replace("*", " ");
                            string[] array = Regex.Split(list[num6].Trim(), "\\s+");
                            for (int i = 0; i < array.Length; i++)
                            {
                                int.TryParse(array[0], out num5);
                                if (num5 > 0 && num5 <= this.m_cores.Length)
                                {
                                    num7++;
                                    list2.Add(num5);
                                    break;
                                }
                                if (array[i].ToLower().IndexOf("core_") > 0 && array[i].Length > 10)
                                {
                                    int.TryParse(array[i].Substring(5, 10), out num5);
                                    if (num5 > 0 && num5 <= this.m_cores.Length)
                                    {
                                        num7++;
                                        list2.Add(num5);
                                        break;
                                    }
                                }
                            }
                        }
                        num6++;
                    }
                    if (num7 < 1)
                    {
                        MessageBox.Show("No valid core conflicts were found. All features are set to the default.");
                        return;
                    }
                    // The default core must be a number from 1 to the core count; it fills every
                    // cell before polygons are applied.
                    num5 = this.m_zlj.SNL_DefaultCore;
                    if (num5 < 1 || num5 > this.m_cores.Length)
                    {
                        MessageBox.Show("The default core number is not valid so there can be no mapping without it.");
                        return;
                    }
                    this.m_core_ix = new int[this.m_model.Grid.Cells.Count];
                    for (int i = 0; i < this.m_model.Grid.LC; i++)
                    {
                        this.m_core_ix[i] = this.m_zlj.SNL_DefaultCore;
                    }
                    // Each cell takes the entry of the first polygon holding its centre. Polygon j
                    // uses list2[j], the j-th name that matched, and polygons beyond the number of
                    // matches are skipped.
                    for (int i = 0; i < this.m_model.Grid.LC; i++)
                    {
                        Cell cell = this.m_model.Grid.Cells[i];
                        for (int j = 0; j < list3.Count; j++)
                        {
                            if (Geometry.InsidePolygon(cell.Xc, cell.Yc, list3[j]) && j < list2.Count)
                            {
                                this.m_core_ix[i] = list2[j];
                                break;
                            }
                        }
                    }
                }
                MessageBox.Show("The core association for the element within the horizontal grid was completed.");
            }
            catch (Exception currentEntry2)
            {
                MessageBox.Show("Error apply cores from the file: " + currentEntry2.Message);
            }
        }

        private void rbPSDType1_CheckedChanged(object sender, EventArgs evtArgs)
        {
            // The handler does not test Checked, so it also runs when the button is cleared. Only
            // type 1 shows the mobile layer count controls.
            this.PSDType = 1;
            this.ApplyPSDType();
            this.lblNumMobileLayers.Visible = true;
            this.txtITBM.Visible = true;
            this.txtManualScale.Enabled = this.chkManualScale.Checked;
        }

        private void rbPSDType2_CheckedChanged(object sender, EventArgs evtArgs)
        {
            this.PSDType = 2;
            this.ApplyPSDType();
            this.lblNumMobileLayers.Visible = false;
            this.txtITBM.Visible = false;
            this.txtManualScale.Enabled = this.chkManualScale.Checked;
        }

        private void rbPSDType3_CheckedChanged(object sender, EventArgs evtArgs)
        {
            this.PSDType = 3;
            this.ApplyPSDType();
            this.lblNumMobileLayers.Visible = false;
            this.txtITBM.Visible = false;
            this.txtManualScale.Enabled = this.chkManualScale.Checked;
        }

        private void UpdatesPlot()
        {
            // Curves are drawn only for types 2 and 3 with bed data present; otherwise the mobile
            // layer table is filled.
            if (this.m_sedBed != null && this.PSDType > 1)
            {
                this.PlotPercentFinerCurves();
            }
            else
            {
                this.ApplyPlotDataToMobileFromPercentFiner();
            }
        }

        /// <summary>
        /// Shows the type 1 percent finer matrix in the core node grid, one row per size class and
        /// one column per mobile layer.
        /// </summary>
        private void ApplyPlotDataToMobileFromPercentFiner()
        {
            if (this.m_ITBM < 1)
            {
                return;
            }
            DataTable dataTable = new DataTable("gridSoils");
            dataTable.Columns.Add("Phi Class");
            for (int i = 0; i < this.m_ITBM; i++)
            {
                // Layer columns are added only up to the first core's Tau length. The header shows
                // that Tau value with four decimals when cores exist, and otherwise the index
                // times 100, for example "3 - 200" for i = 2.
                if (i < this.m_cores[0].Tau.Length)
                {
                    if (this.m_INCORE > 0)
                    {
                        dataTable.Columns.Add(string.Format("{0} - {1:0.0000}", i + 1, this.m_cores[0].Tau[i]));
                    }
                    else
                    {
                        dataTable.Columns.Add(string.Format("{0} - {1}", i + 1, i * 100));
                    }
                }
            }
            DataRow dataRow = null;
            for (int i = 0; i < this.PSDSizeClassCount; i++)
            {
                dataRow = dataTable.NewRow();
                dataTable.Rows.Add(dataRow);
            }
            for (int i = 0; i < this.PSDSizeClassCount; i++)
            {
                dataTable.Rows[i][0] = this.PercentFinerValue[i];
                for (int j = 0; j < this.m_ITBM; j++)
                {
                    // The matrix is indexed [layer, class]. Cells are written only for columns
                    // that exist, so layers beyond the first core's Tau length are dropped.
                    if (j + 1 < dataTable.Columns.Count)
                    {
                        dataTable.Rows[i][j + 1] = this._efdcPercentFinerMatrix[j, i];
                    }
                }
            }
            this.grdCoreNode.AutoGenerateColumns = true;
            this.grdCoreNode.DataSource = dataTable;
            this.grdCoreNode.Columns[0].Width = 70;
            this.grdCoreNode.Columns[0].ReadOnly = true;
            this.grdCoreNode.RowHeadersVisible = false;
            // Sorting is turned off so rows stay in size class order, matching the arrays they are
            // read from.
            foreach (object obj in this.grdCoreNode.Columns)
            {
                DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
                dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void btnSedBedIC_Click(object sender, EventArgs evtArgs)
        {
            // Values are saved first so the bed initial condition dialog starts from the form's
            // current counts and m_floats.
            this.SaveValues();
            frmIC_SedBed frmIC_SedBed = new frmIC_SedBed(this.m_model, this.m_KB, this.m_NSED, this.m_NSND, this.m_floats, null);
            Utilities.SetControlCenter(this, frmIC_SedBed);
            frmIC_SedBed.ShowDialog();
        }

        /// <summary>
        /// Runs on every keystroke. m_ITBM, the cores and m_erateTable follow the text at once, and
        /// the text is parsed without a range check, so text that is not a whole number gives 0.
        /// </summary>
        private void txtNumMobileLayers_TextChanged(object sender, EventArgs evtArgs)
        {
            int.TryParse(this.txtITBM.Text, out this.m_ITBM);
            SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
            ArrayResize.Resize2D<float>(ref this.m_erateTable, this.m_KB, this.m_ITBM);
        }

        private void btnSedFlume_Click(object sender, EventArgs evtArgs)
        {
            _ = this.m_sedBed.NSEDFLUME;
        }
    }
}
