using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The SEDZLJ sediment dialog: the grids, the option values and the handlers that the main piece
    /// (frmSEDZLJInput.cs) and its designer (frmSEDZLJInput.Designer.cs) call. Pieces .InitGrids, .SettlingAndCores, .CoreMapping and
    /// .FormEvents hold more of
    /// the dialog (their controls: frmSEDZLJInput.Layout.cs).
    /// Grids: dgvCores the layers of the core shown (critical stress, dry density, thickness, then
    /// the mass fraction of each class), dataGridView1 the size classes, dataGridView4 the critical
    /// stress and SCND of each size class, dataGridView3 the active layer coefficients, dataGridView2
    /// the erosion rates (shear levels by size class).
    /// </summary>
    public partial class frmSEDZLJInput : Form
    {
        private static readonly string[] ClassColumns = { "Name", "D50", "TCRE", "TCRSUS", "DWS" };

        /// <summary>Puts a table of values in a grid: the first column holds the row names.</summary>
        private static void ShowTable(DataGridView grid, string[] columns, string[] rows, Func<int, int, object> value)
        {
            DataTable table = new DataTable("");
            table.Columns.Add(" ");
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }

            for (int r = 0; r < rows.Length; r++)
            {
                DataRow row = table.NewRow();
                row[0] = rows[r];
                for (int c = 0; c < columns.Length; c++)
                {
                    row[c + 1] = value(r, c);
                }

                table.Rows.Add(row);
            }

            grid.Columns.Clear();
            grid.AutoGenerateColumns = true;
            grid.DataSource = table;
            grid.Columns[0].ReadOnly = true;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>The cell (r, c) of a table shown by ShowTable, as a float (0 when it does not parse).</summary>
        private static float Cell(DataGridView grid, int r, int c)
        {
            float value = 0f;
            if (r < grid.Rows.Count && c + 1 < grid.Columns.Count && grid.Rows[r].Cells[c + 1].Value != null)
            {
                float.TryParse(grid.Rows[r].Cells[c + 1].Value.ToString(), out value);
            }

            return value;
        }

        private static string[] Numbers(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = prefix + (i + 1);
            }

            return names;
        }

        /// <summary>Shows the core list, the core shown and the per-class tables.</summary>
        private void SetupCoreGrid()
        {
            this.m_core_no = 0;
            this.numCurrentCoreLayers.Minimum = 1;
            this.numCurrentCoreLayers.Maximum = Math.Max(1, (this.m_cores == null) ? 1 : this.m_cores.Length);
            this.numCurrentCoreLayers.Value = 1;
            this.ShowCore();
            ShowTable(this.dataGridView1, ClassColumns, Numbers("Class ", this.m_classes.Count), (r, c) =>
            {
                SedimentClass sediment = this.m_classes[r];
                return (c == 0) ? sediment.Name : (c == 1) ? sediment.D50 : (c == 2) ? sediment.TCRE : (c == 3) ? sediment.TCRSUS : sediment.DWS;
            });
            ShowTable(this.dataGridView4, new[] { "TAUCRITE", "SCND" }, Numbers("Class ", this.m_NSICM), (r, c) => (c == 0) ? this.m_tau[r] : this.m_scnd[r]);
            ShowTable(this.dataGridView3, new[] { "ActDepA", "ActDepN", "ActDepMax" }, Numbers("Class ", this.m_NSICM), (r, c) => this.m_cads[c][r]);
            ShowTable(this.dataGridView2, Numbers("Class ", this.m_NSICM), Numbers("Shear ", this.m_ITBM), (r, c) => this.m_cefs[r, c]);
        }

        /// <summary>Shows the layers of core m_core_no.</summary>
        private void ShowCore()
        {
            this.m_core = (this.m_cores != null && this.m_core_no < this.m_cores.Length) ? this.m_cores[this.m_core_no] : null;
            this.txtCurrentCoreNumber.Text = (this.m_core_no + 1).ToString();
            string[] columns = new string[3 + this.m_NSXD];
            columns[0] = "TauC";
            columns[1] = "DryDens";
            columns[2] = "LayerThick";
            for (int k = 0; k < this.m_NSXD; k++)
            {
                columns[3 + k] = "Class " + (k + 1);
            }

            SedZLJCore core = this.m_core;
            int layers = (core == null || core.LayerThick == null) ? 0 : core.LayerThick.Length;
            ShowTable(this.dgvCores, columns, Numbers("Layer ", layers), (r, c) =>
                (c == 0) ? core.TauC[r] : (c == 1) ? core.DryDens[r] : (c == 2) ? core.LayerThick[r] : core.MassFrac[r, c - 3]);
        }

        /// <summary>Stores the core grid into the core.</summary>
        private void StoreCoreValues(SedZLJCore core)
        {
            if (core == null || core.LayerThick == null)
            {
                return;
            }

            for (int r = 0; r < core.LayerThick.Length && r < this.dgvCores.Rows.Count; r++)
            {
                core.TauC[r] = Cell(this.dgvCores, r, 0);
                core.DryDens[r] = Cell(this.dgvCores, r, 1);
                core.LayerThick[r] = Cell(this.dgvCores, r, 2);
                for (int k = 0; k < this.m_NSXD && k < core.MassFrac.GetLength(1); k++)
                {
                    core.MassFrac[r, k] = Cell(this.dgvCores, r, 3 + k);
                }
            }
        }

        /// <summary>The class table into the working classes (written to the module by SaveValues).</summary>
        private void StoreClassGrid()
        {
            for (int r = 0; r < this.m_classes.Count && r < this.dataGridView1.Rows.Count; r++)
            {
                SedimentClass sediment = this.m_classes[r];
                object name = this.dataGridView1.Rows[r].Cells[1].Value;
                sediment.Name = (name == null) ? sediment.Name : name.ToString();
                sediment.D50 = Cell(this.dataGridView1, r, 1);
                sediment.TCRE = Cell(this.dataGridView1, r, 2);
                sediment.TCRSUS = Cell(this.dataGridView1, r, 3);
                sediment.DWS = Cell(this.dataGridView1, r, 4);
            }
        }

        private void SaveTauValues()
        {
            for (int i = 0; i < this.m_NSICM && i < this.m_tau.Length; i++)
            {
                this.m_tau[i] = Cell(this.dataGridView4, i, 0);
                this.m_scnd[i] = Cell(this.dataGridView4, i, 1);
            }

            this.m_zlj.TAUCRITE = this.m_tau;
            this.m_zlj.SCND = this.m_scnd;
        }

        private void SaveErosionRates()
        {
            for (int r = 0; r < this.m_cefs.GetLength(0); r++)
            {
                for (int c = 0; c < this.m_cefs.GetLength(1); c++)
                {
                    this.m_cefs[r, c] = Cell(this.dataGridView2, r, c);
                }
            }

            this.m_zlj.ERATEND = this.m_cefs;
        }

        private void SaveActiveLayers()
        {
            for (int j = 0; j < this.m_NSICM; j++)
            {
                this.m_zlj.ActDepA[j] = this.m_cads[0][j] = Cell(this.dataGridView3, j, 0);
                this.m_zlj.ActDepN[j] = this.m_cads[1][j] = Cell(this.dataGridView3, j, 1);
                this.m_zlj.ActDepMax[j] = this.m_cads[2][j] = Cell(this.dataGridView3, j, 2);
            }
        }

        /// <summary>The edited cores, their cell assignment and count go to the module.</summary>
        private void ApplyCoresToModule(SedZLJModule zlj)
        {
            zlj.Cores = this.m_cores;
            zlj.LCORENO = this.m_core_ix;
            zlj.INCORE = (this.m_cores == null) ? 0 : this.m_cores.Length;
            zlj.NSXD = this.m_NSXD;
        }

        /// <summary>
        /// From three flume layers to two: each core's erosion rates are kept by layer, the density of
        /// its bed is taken from the wet density through the sediment density.
        /// </summary>
        private void ConvertFlumeCores()
        {
            if (this.m_cores == null)
            {
                return;
            }

            foreach (SedZLJCore core in this.m_cores)
            {
                for (int k = 0; core.WetDens != null && k < core.WetDens.Length && k < core.DryDens.Length; k++)
                {
                    if (core.DryDens[k] == 0f && core.SedDens > core.WaterDens)
                    {
                        core.DryDens[k] = (core.WetDens[k] - core.WaterDens) * core.SedDens / (core.SedDens - core.WaterDens);
                    }
                }
            }
        }

        /// <summary>Shows the module's option values (LoadModel shows the counts and grids).</summary>
        private void ShowOptionValues()
        {
            bool wasUpdating = this.updating;
            this.updating = true;
            this.cb_Activate_SEDZLJ.Checked = this.m_model.ISTRAN[6] > 0;
            this.txt_SolidsRe.Text = this.m_zlj.INCORE.ToString();
            this.txtTCR.Text = this.m_zlj.NSICM.ToString();
            this.txtITBM.Text = this.m_ITBM.ToString();
            this.cbtn_New_format.Checked = this.m_zlj.CF_Format == 1;
            this.cbtn_Old_format.Checked = this.m_zlj.CF_Format != 1;
            this.cb_Init_From_File.Checked = this.m_sedBed.ISBEDMAP > 0;
            this.cb_SEDZLJ_Morphchange.Checked = this.m_sedBed.IMORPH > 0;
            this.cb_Init_Bed_Cal.Checked = this.m_zlj.NCALC_BL > 0;
            this.cbx_Bedload_Option.Checked = this.m_zlj.NCALC_BL == 2;
            this.cb_Init_From_Zero.Checked = this.m_zlj.IHTSTRT > 0;
            this.cbx_Variable_Bed.Checked = this.m_zlj.VAR_BED > 0;
            this.cb_SED_ZLJBedSlopeCheck.Checked = this.m_zlj.ISSLOPE > 0;
            this.cb_ISTOPT6.Checked = this.m_model.ISTOPT[6] > 0;
            this.txt_SedSteadyState.Text = this.m_sedBed.SEDSTART.ToString();
            this.txtMaxDepLimit.Text = this.m_zlj.MAXDEPLIMIT.ToString();
            this.txtMaxDepositsHBED.Text = this.m_model.SedORG.HBEDMAX.ToString();
            this.txtMinDepositsHBED.Text = this.m_zlj.HPMIN.ToString();
            this.txtSedStep.Text = this.m_sedBed.SEDSTEP.ToString();
            this.txt_Bedload_Cutoff.Text = this.m_zlj.Bedload_Cutoff.ToString();
            this.cbx_Zero_ZBSKIN.Checked = this.m_zlj.ZBSKIN == 0f;
            this.txtZBSKIN.Text = this.m_zlj.ZBSKIN.ToString();
            this.cbx_Constant_Tau.Checked = this.m_zlj.TAUCONST == 0f;
            this.txt_Constant_Tau.Text = this.m_zlj.TAUCONST.ToString();
            this.txtCoreLayerMultiplier.Text = this.m_zlj.LayerMultiplier.ToString();
            this.txtCoreICFile.Text = this.m_zlj.SNL_CoreICFile;
            this.txtDefaultCore.Text = this.m_zlj.SNL_DefaultCore.ToString();
            this.cbx_Use_DTXBUG_Bug.Checked = this.m_model.SedORG.ISDTXBUG > 0;
            if (this.m_model.SedORG.ISBKERO >= 0 && this.m_model.SedORG.ISBKERO < this.cmbx_Bank_Erosion.Items.Count)
            {
                this.cmbx_Bank_Erosion.SelectedIndex = this.m_model.SedORG.ISBKERO;
            }

            if (this.m_model.WaveModule != null && this.m_model.WaveModule.IFWAVE >= 0 && this.m_model.WaveModule.IFWAVE < this.cbx_Wave_Effects.Items.Count)
            {
                this.cbx_Wave_Effects.SelectedIndex = this.m_model.WaveModule.IFWAVE;
            }

            this.updating = wasUpdating;
        }

        /// <summary>Enables the option boxes that the checked options use.</summary>
        private void UpdateOptionControls(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }

            this.txtZBSKIN.Enabled = !this.cbx_Zero_ZBSKIN.Checked;
            this.txt_Constant_Tau.Enabled = !this.cbx_Constant_Tau.Checked;
            this.cbx_Bedload_Option.Enabled = this.cb_Init_Bed_Cal.Checked;
            this.txtDefaultCore.Enabled = this.cbx_Variable_Bed.Checked;
        }

        /// <summary>Enables the core buttons that the core count allows.</summary>
        private void UpdateCoreControls(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }

            int count = (this.m_cores == null) ? 0 : this.m_cores.Length;
            this.btnMergeCore.Enabled = count > 1;
            this.btnSplitCores.Enabled = count > 0;
            this.numCurrentCoreLayers.Enabled = count > 1;
        }

        /// <summary>Shows another core, storing the one shown before.</summary>
        private void numCurrentCoreLayers_ValueChanged(object sender, EventArgs e)
        {
            if (this.updating || this.m_cores == null)
            {
                return;
            }

            this.StoreCoreValues(this.m_core);
            this.m_core_no = Math.Min(this.m_cores.Length - 1, (int) this.numCurrentCoreLayers.Value - 1);
            this.ShowCore();
        }

        /// <summary>OK: the grids and values go to the model's SEDZLJ module.</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.StoreClassGrid();
            this.ApplyChanges_Click(sender, e);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>Stores the core shown.</summary>
        private void btnUpdateCore_Click(object sender, EventArgs e) => this.StoreCoreValues(this.m_core);

        /// <summary>Shows the core shown again, dropping its unstored edits.</summary>
        private void btnUpdateInitCore_Click(object sender, EventArgs e) => this.ShowCore();

        /// <summary>Adds a core (a copy of the one shown, or an empty one).</summary>
        private void btnAddPracticeCore_Click(object sender, EventArgs e)
        {
            this.StoreCoreValues(this.m_core);
            int count = (this.m_cores == null) ? 0 : this.m_cores.Length;
            SedZLJModule.ResizeCores(ref this.m_cores, count + 1, Math.Max(1, this.m_KB), Math.Max(1, this.m_NSXD), Math.Max(1, this.m_ITBM));
            if (this.m_core != null)
            {
                this.m_cores[count].UpdateCore(this.m_core);
            }

            this.m_cores[count].ID = "C" + (count + 1);
            this.m_INCORE = count + 1;
            this.numCurrentCoreLayers.Maximum = count + 1;
            this.numCurrentCoreLayers.Value = count + 1;
            this.UpdateCoreControls(sender, e);
        }

        /// <summary>Splits the core shown: a copy is added after it.</summary>
        private void btnSplitCores_Click(object sender, EventArgs e) => this.btnAddPracticeCore_Click(sender, e);

        /// <summary>Merges the last core into the core shown (the last core is removed).</summary>
        private void btnMergeCore_Click(object sender, EventArgs e)
        {
            if (this.m_cores == null || this.m_cores.Length < 2)
            {
                return;
            }

            int count = this.m_cores.Length - 1;
            for (int l = 0; this.m_core_ix != null && l < this.m_core_ix.Length; l++)
            {
                if (this.m_core_ix[l] > count)
                {
                    this.m_core_ix[l] = this.m_core_no + 1;
                }
            }

            SedZLJModule.ResizeCores(ref this.m_cores, count, Math.Max(1, this.m_KB), Math.Max(1, this.m_NSXD), Math.Max(1, this.m_ITBM));
            this.m_INCORE = count;
            this.m_core_no = Math.Min(this.m_core_no, count - 1);
            this.numCurrentCoreLayers.Maximum = count;
            this.ShowCore();
            this.UpdateCoreControls(sender, e);
        }

        /// <summary>Picks the core initial condition file.</summary>
        private void btnFindSED_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtCoreICFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>Reads the cores from the model folder's SEDZLJ files.</summary>
        private void btnInSED_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.m_model.WorkPath))
            {
                return;
            }

            this.m_zlj.ReadFromFiles(this.m_model, this.m_model.WorkPath);
            this.SetValues_SEDZLJ(this.m_zlj);
            this.SetupCoreGrid();
        }

        private void OptionChanged(object sender, EventArgs e) => this.UpdateOptionControls(sender, e);

        private void cb_SEDZLJ_Morphchange_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void cbx_Variable_Bed_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void cmbx_Bank_Erosion_SelectedIndexChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void cmbx_SedErateMode_SelectedIndexChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButtonMethod_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rbtn_SaveCoreFile_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rbtn_SaveCoreFile_Click(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rbtn_ReadCoreFile_Click(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void cbtn_Old_format_Click(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txtCoreLayerMultiplier_TextChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txtMaxDepLimit_TextChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txtTCR_TextChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txtMaxDepLimit_Leave(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txt_Bedload_Cutoff_Leave(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txt_SedSteadyState_Leave(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void txt_SolidsRe_Leave(object sender, EventArgs e) => this.OptionChanged(sender, e);

        /// <summary>Enter moves on to the next box.</summary>
        private void NextOnEnter(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl((Control) sender, true, true, true, true);
            }
        }

        private void txtMaxDepLimit_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);
        private void txtTCR_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);
        private void txt_Bedload_Cutoff_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);
        private void txt_SedSteadyState_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);
        private void txt_SolidsRe_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);
        private void comboBox1_KeyDown(object sender, KeyEventArgs e) => this.NextOnEnter(sender, e);

        private void dgvCores_GridKeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dgvCores, null);
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dataGridView1, null);
        private void dataGridView2_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dataGridView2, null);
        private void dataGridView3_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dataGridView3, null);
        private void dataGridView4_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dataGridView4, null);
        private void dgv_sl_class_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dgv_sl_class, null);

        private void dgvCores_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView4_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void dataGridView3_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        private void cbtn_DTXBUG_help_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.title_help.GetToolTip(this.cbx_Use_DTXBUG_Bug), this.Text);
        }

        private void frmSEDZLJInput_LoadValues(object sender, EventArgs e)
        {
            this.InitControls();
            this.ShowOptionValues();
            this.UpdateOptionControls(sender, e);
            this.UpdateCoreControls(sender, e);
        }

        private void frmSEDZLJInput_HelpRequested(object sender, HelpEventArgs e)
        {
            e.Handled = true;
        }
    }
}
