/*
 * Edits the vertical layering of an EFDC model grid: the layer count, each layer's fraction of
 * depth, a grid type of 0, 1 or 2, and the SGZ settings. SetControls copies these out of the model
 * and shows one fraction per grid row. Edits to the KC box or the cells keep the total label
 * current. "Generate Configuration" gathers the SGZ options, picks cells (all, or those inside
 * loaded polygons) and runs SetSGZ, which fills the KL and shift arrays. buOK requires a total of
 * 1 and, for grid types above 0, a completed SGZ run; it then writes everything back, re-layering
 * transport series and initial conditions when the layer count changed.
 */
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmGrid : System.Windows.Forms.Form
    {
        /// <summary>
        /// Summed in SetOthersControls as, for each cell, lcSum minus the cell's KL plus 1. For
        /// example, with 5 layers a cell with KL 1 adds 5 and a cell with KL 3 adds 3.
        /// buCoverParams_Click adds to it as well.
        /// </summary>
        int m_NodeID;
        EFDC.Model model;
        /// <summary>
        /// Largest cell depth plus the SGZ delta, divided by the layer count, or 0 when that depth
        /// is not positive. For example, depth 9.5, delta 0.5 and 5 layers give 2.0.
        /// </summary>
        float DepthMax = 0;
        int IGRIDV = 0;
        /// <summary>
        /// Working layer count. It starts at the model's KC, follows accepted tbKC edits, and buOK
        /// takes the grid's row count into it when the two differ.
        /// </summary>
        int lcSum = 0;
        /// <summary>
        /// DeltaSGZ, sgzMin and minkv are working copies of the model's SGZ settings. They are
        /// written back to the model only in buOK.
        /// </summary>
        double DeltaSGZ;
        float[] DZC;
        int sgzMin = 0;
        int minkv = 0;
        /// <summary>
        /// KL and the arrays below are outputs of SetSGZ and stay null until it succeeds. Only grid
        /// type 2 fills Depths, CShift and CShift1.
        /// </summary>
        int[] KL = null;
        float[][] Depths = null;
        float[] CShift = null;
        float[] CShift0 = null;
        float[] CShift1 = null;
        /// <summary>
        /// Set by buOK when the grid's row count differs from lcSum.
        /// </summary>
        public bool IsKCUpdated = false;
        /// <summary>
        /// Must be true before OK is accepted for grid types 1 and 2. buCoverParams sets it, and
        /// tbKC_TextChanged clears it when the layer count changes.
        /// </summary>
        public bool IsSGZUpdated = false;
        /// <summary>
        /// While true, dgv_CellValueChanged skips its re-totalling, so tbKC_TextChanged can refill
        /// every row without a recount per cell.
        /// </summary>
        public bool isLoading = false;

        /// <summary>
        /// Polygons loaded through buAdd. GetCells restricts cells to these when "Add Polygons" is
        /// checked or the grid type is 1.
        /// </summary>
        protected System.Collections.Generic.List<OverlayLayer> m_polygons;

        /// <summary>
        /// Built by SetTransportDataSeries. SSER and TSER keep each series' column count, while
        /// oldSSER and oldTSER copies have ColCnt set to the new layer count.
        /// </summary>
        private System.Collections.Generic.List<EFDC.TransportDataSeries> SSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
        private System.Collections.Generic.List<EFDC.TransportDataSeries> TSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
        private System.Collections.Generic.List<EFDC.TransportDataSeries> oldSSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
        private System.Collections.Generic.List<EFDC.TransportDataSeries> oldTSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
        /// <summary>
        /// SAL and TMP are sized with the current KC, and SalWQV and TemWQV with the new layer
        /// count. ComputeWCAndSet fills them.
        /// </summary>
        private float[][][] SAL;
        private float[][][] TMP;
        private float[][][] SalWQV;
        private float[][][] TemWQV;

        public frmGrid()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            m_polygons = new System.Collections.Generic.List<OverlayLayer>();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before SetControls writes
        /// to them.
        /// </summary>
        public frmGrid(EFDC.Model model)
            : this()
        {
            SetControls(model);
        }

        /// <summary>
        /// Reads the first cell of each row from top to bottom, so element 0 comes from the top
        /// row, which holds the highest layer. Unparsable text gives 0. Also overwrites the lcSum
        /// and DZC fields.
        /// </summary>
        public float[] GetDZC()
        {
            lcSum = dgv.RowCount;
            DZC = new float[lcSum];
            for (int i = 0; i < lcSum; i++)
            {
                float.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out DZC[i]);
            }
            return DZC;
        }

        public void SetControls(EFDC.Model model)
        {
            // With no model the form stays unbound and later handlers that use model are not
            // ready.
            if (model == null)
            {
                return;
            }
            this.model = model;

            lcSum = this.model.Grid.KC;
            DZC = new float[lcSum];
            // Works on a copy so that edits leave model.Grid.DZC alone until OK.
            System.Array.Copy(this.model.Grid.DZC, DZC, lcSum);

            IGRIDV = this.model.Grid.IGRIDV;
            DeltaSGZ = this.model.Grid.SGZHPDelta;
            sgzMin = this.model.Grid.SGZMin;
            minkv = this.model.Grid.MINKV;

            tbJC.Text = this.model.Grid.JC.ToString();
            tbIC.Text = this.model.Grid.IC.ToString();
            tbLC.Text = this.model.Grid.LC.ToString();
            // Setting this text fires tbKC_TextChanged, which fills equal fractions. The loop
            // below runs afterwards and overwrites them with the model's values.
            tbKC.Text = lcSum.ToString();
            tbTimeZone.Text = this.model.UTMZ.ToString();

            double anompt = 0.0;
            dgv.RowCount = lcSum;
            // Layer k goes to row lcSum-k-1, so layer 1 is the bottom row. With 3 layers, DZC[0]
            // lands in row 2 with header "1" and DZC[2] in row 0 with header "3".
            for (int k = 0; k < lcSum; k++)
            {
                int i = lcSum - k - 1;
                dgv.Rows[i].HeaderCell.Value = string.Format("  {0:g}", (k + 1));
                dgv.Rows[i].Cells[0].Value = string.Format("{0:F6}", DZC[k]);
                anompt += DZC[k];
            }
            dgv.Refresh();
            lbTotal.Text = string.Format("{0:F6}", anompt);

            // Full cover is cells times layers, for example 100 cells and 5 layers give 500.
            int count = this.model.Grid.LC * this.lcSum;
            tbTCT1.Text = count.ToString();
            tbTC.Text = "";
            tbTCT0.Text = "";

            // For an EFDC_GVC model, the grid type can be changed only while the model's IGRIDV is
            // 0.
            if (this.model.IsEFDC_GVC)
            {
                cboGridType.Enabled = (this.model.Grid.IGRIDV == 0);
            }
            SetOthersControls();
        }

        /// <summary>
        /// Starting from float.MinValue makes an empty cell list give a DepthMax of 0. Setting
        /// SelectedIndex below raises cboGridType_SelectedIndexChanged, which re-lays out the form.
        /// </summary>
        private void SetOthersControls()
        {
            float depthmax = float.MinValue;
            float z = 0f;
            m_NodeID = 0;
            foreach (EFDC.Cell c in model.Grid.Cells)
            {
                z = c.Depth + (float)model.Grid.SGZHPDelta;
                if (z > depthmax)
                {
                    depthmax = z;
                }
                m_NodeID += lcSum - c.KL + 1;
            }
            DepthMax = (depthmax > 0) ? (float)depthmax / lcSum : 0f;

            tbTCT0.Text = m_NodeID.ToString();
            tbTC.Text = string.Format("{0:F6} m", DepthMax);
            cboGridType.SelectedIndex = IGRIDV;
            gbPerSources.Enabled = (cboGridType.SelectedIndex != 0);
        }
        public void GetControls()
        {
            if (this.model == null)
            {
                return;
            }
        }

        /// <summary>
        /// This button and buRemove are hidden in the designer and only show a message.
        /// </summary>
        private void buAdd2h_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Add");
        }

        private void buRemove_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Remove");
        }

        /// <summary>
        /// Unparsable or non-positive text is ignored. For n = 3 each row gets 0.333333, and the
        /// last gets 0.333333 + (1 - 0.999999) = 0.333334, so the rows add to exactly 1. Headers
        /// here count from the top row.
        /// </summary>
        private void tbKC_TextChanged(object sender, System.EventArgs e)
        {
            int n = 0;
            int.TryParse(tbKC.Text, out n);
            if (n > 0)
            {
                dgv.RowCount = n;
                double anompt = 1.0 / n;
                anompt = System.Math.Round(anompt, 6);
                isLoading = true;
                for (int i = 0; i < n; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = string.Format("  {0:g}", (i + 1));

                    if (i == n - 1)
                    {
                        anompt = anompt + (1.0 - anompt * n);
                    }

                    dgv.Rows[i].Cells[0].Value = string.Format("{0:F6}", anompt);
                }
                isLoading = false;
                lbTotal.Text = string.Format("{0:F6}", 1);
                dgv.Refresh();
                // A new layer count invalidates any earlier SGZ run, so OK will ask for it again.
                if (n != lcSum) IsSGZUpdated = false;
                lcSum = n;
            }
        }

        /// <summary>
        /// Index 1 shows the marked-cell and polygon groups stacked under gbPerSources and moves OK
        /// and Cancel below them. Other indexes hide both groups and place the buttons just under
        /// gbPerSources. The form height then follows the buttons.
        /// </summary>
        private void SetInputControlsType(int index)
        {
            gbPolygons.Visible = (index == 1);
            gbParamsSrc.Visible = (index == 1);
            int ln = 2;
            int top = gbPerSources.Top + gbPerSources.Height + ln;
            if (index == 1)
            {
                gbParamsSrc.Top = top;
                gbPolygons.Top = top + gbParamsSrc.Height + ln;
                buOK.Top = gbPolygons.Top + gbPolygons.Height + ln;
                buCancel.Top = buOK.Top;
                this.Height = buOK.Top + buOK.Height + 50;
                dgv.Height = 380;
                gbDGV.Height = dgv.Height + 142;
                label1.Top = dgv.Height + dgv.Top + 10;
                lbTotal.Top = label1.Top;
            }
            else
            {
                buOK.Top = gbPerSources.Top + gbPerSources.Height + ln + 50;
                buCancel.Top = buOK.Top;
                this.Height = buOK.Top + buOK.Height + 50;
                dgv.Height = 250;
                gbDGV.Height = 400;
                label1.Top = dgv.Height + dgv.Top + 10;
                lbTotal.Top = label1.Top;
            }
        }

        private void cboGridType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a user's selection, which has focus, logs a code and clears the counts. A
            // programmatic change from SetOthersControls only re-lays out the form.
            if (cboGridType.Focused)
            {
                int n = this.model.Grid.LC * lcSum;
                tbTCT1.Text = n.ToString();
                tbTC.Text = "";
                tbTCT0.Text = "";

                gbPerSources.Enabled = (cboGridType.SelectedIndex != 0);

                switch (cboGridType.SelectedIndex)
                {
                    case 0:
                        TrackLogs.InsertCode(48001);
                        break;

                    case 1:
                        TrackLogs.InsertCode(48002);
                        break;

                    case 2:
                        TrackLogs.InsertCode(48003);
                        break;
                }
            }
            SetInputControlsType(cboGridType.SelectedIndex);
        }

        /// <summary>
        /// Handler of the Cancel button. The form closes through that button's DialogResult.Cancel.
        /// </summary>
        private void buSearch_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Key handling for the grid goes to the shared DataGrid helper.
        /// </summary>
        private void dgv_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, this.dgv);
        }

        private void frmGrid_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmGrid_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Marks the help request as handled so it is not passed further.
            hlpevent.Handled = true;
        }

        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            double sum = 0;
            // Forces the row count back to lcSum before totalling. Empty cells are skipped, and
            // unparsable text counts as 0.
            this.dgv.RowCount = lcSum;

            for (int i = 0; i < lcSum; i++)
            {
                if (dgv.Rows[i].Cells[0].Value != null)
                {
                    double v;
                    double.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out v);
                    sum += v;
                }
            }
            // buOK parses this F6 text, so the label is the value that gets checked.
            lbTotal.Text = string.Format("{0:F6}", sum);
        }

        /// <summary>
        /// With "All Computational" checked every cell is flagged. Otherwise a cell is flagged when
        /// its centre (Xc, Yc) falls inside any Polyline3D of the polygons, and once flagged it is
        /// not tested again. Without polygons the result is null, which callers treat as all cells.
        /// </summary>
        public bool[] GetCells(EFDC.Grid grid, System.Collections.Generic.List<OverlayLayer> polygons = null)
        {
            int count = grid.LC;
            bool[] flags = null;
            if (rbAll.Checked)
            {
                flags = new bool[count];
                System.Array.Clear(flags, 0, count);
                for (int i = 0; i < count; i++) { flags[i] = true; }
            }
            else if (polygons != null && polygons.Count > 0)
            {
                flags = new bool[count];
                System.Array.Clear(flags, 0, count);
                foreach (OverlayLayer o in polygons)
                {
                    foreach (object ob in o.Objects)
                    {
                        if (ob is Polyline3D)
                        {
                            Polyline3D p = ob as Polyline3D;
                            for (int i = 0; i < count; i++)
                            {
                                if (!flags[i])
                                {
                                    flags[i] = PointInPolygon.CrossingsTest(new Point3D(grid.Cells[i].Xc, grid.Cells[i].Yc, 0), p.Points);
                                }
                            }
                        }
                    }
                }
            }
            return flags;
        }

        private void buOK_Click(object sender, System.EventArgs e)
        {
            float sum = 0;
            float.TryParse(lbTotal.Text, out sum);
            // A float near 1 cannot differ by 1E-9 without being different, so the label must
            // parse to exactly 1.0f. "1.000000" passes, "0.999999" fails, and unparsable text
            // gives 0 and fails.
            if (System.Math.Abs(sum - 1.0f) > 1E-9)
            {
                System.Windows.Forms.MessageBox.Show("Total sum of maximum depth percentage is not 1.", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            if (cboGridType.SelectedIndex > 0 && !IsSGZUpdated)
            {
                System.Windows.Forms.MessageBox.Show("Please click the button Mark button to mark grids to compute SGZ.", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            int z = 0;
            bool zParsed = int.TryParse(tbTimeZone.Text, out z);
            // The time zone is stored only when it parses and lies in -60..60; otherwise the model
            // value stays.
            if (zParsed && z > -61 && z < 61) model.UTMZ = z;
            if (dgv.RowCount != lcSum)
            {
                lcSum = dgv.RowCount;
                IsKCUpdated = true;
            }
            DZC = new float[lcSum];
            for (int i = 0; i < lcSum; i++)
            {
                float.TryParse(dgv.Rows[i].Cells[0].Value.ToString(), out DZC[i]);
            }
            // Rows are read top to bottom, and reversing puts the bottom row first. For rows [r0,
            // r1, r2] this gives DZC = [r2, r1, r0], the layer order SetControls used.
            System.Array.Reverse(DZC);
            int newei_flag = cboGridType.SelectedIndex;

            float[,] layerDepths = null;
            // One entry per cell and new layer. Layers below a cell's KL stay 0.
            ArrayResize.Resize2D(ref layerDepths, model.Grid.LC, lcSum);

            bool isUpdated = false;

            // This block must run before model.Grid.KC is overwritten, because ComputeWCAndSet
            // sizes SAL and TMP with the old KC. The series and IC copies are re-layered onto
            // layerDepths.
            if (this.model.Grid.KC != lcSum)
            {
                isUpdated = true;
                if (KL != null && newei_flag > 0)
                {
                    for (int j = 0; j < model.Grid.LC; j++)
                    {
                        if (model.Grid.Cells[j] != null)
                        {
                            for (int i = KL[j] - 1; i < lcSum; i++)
                            {
                                layerDepths[j, i] = model.Grid.DZCK_Temp(newei_flag, lcSum, KL, DZC, CShift1, CShift0, CShift, j, i);
                            }
                        }
                    }
                    SetTransportDataSeries(lcSum);
                    ComputeWCAndSet(lcSum);
                    model.Grid.LayeringTransportDataSeries(lcSum, KL, layerDepths, SSER, TSER, oldSSER, oldTSER);
                    model.Grid.LayeringTransportIC(lcSum, KL, layerDepths, SAL, TMP, SalWQV, TemWQV);
                }
                model.Grid.KC = lcSum;
                // Shown whenever the layer count changed, whatever the grid type.
                System.Windows.Forms.MessageBox.Show("You have to Re-Layout the grids with corresponding computation method, " + "or else all inner code will has some certain errors.", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            model.Grid.DZC = DZC;

            model.Grid.IGRIDV = newei_flag;
            model.Grid.SGZHPDelta = DeltaSGZ;
            model.Grid.SGZMin = sgzMin;
            model.Grid.MINKV = minkv;
            int num = model.Grid.LC;
            if (KL != null && newei_flag > 0)
            {
                // Type 1 updates KL and ZScale only for flagged cells, and a null flags array
                // means every cell. Type 2 sets every cell's KL, DZC, DZCKL and both scales from
                // the SetSGZ arrays.
                if (newei_flag == 1)
                {
                    System.Collections.Generic.List<OverlayLayer> polys = (rbListed.Checked || cboGridType.SelectedIndex == 1) ? m_polygons : null;
                    bool[] flags = GetCells(model.Grid, polys);
                    for (int i = 0; i < num; i++)
                    {
                        if (flags == null || (flags != null && flags[i]))
                        {
                            model.Grid.Cells[i].KL = KL[i];
                            model.Grid.Cells[i].ZScale = CShift0[i];
                        }
                    }
                }
                else if (newei_flag == 2)
                {
                    for (int i = 0; i < num; i++)
                    {
                        model.Grid.Cells[i].KL = KL[i];
                        model.Grid.Cells[i].DZC = Depths[i];
                        model.Grid.Cells[i].DZCKL = CShift[i];
                        model.Grid.Cells[i].ZScale = CShift0[i];
                        model.Grid.Cells[i].ZScale2 = CShift1[i];
                    }
                }
                model.Grid.Layering_RedistributeBCs();
                // Writes the re-layered series and initial conditions back, but only when the
                // layer count changed.
                if (isUpdated)
                {
                    model.Grid.UpdateTransportDataSeries(oldSSER, oldTSER);
                    model.Grid.UpdateTransportIC(SalWQV, TemWQV);
                }
            }
            else
            {
                // Grid type 0, or no SGZ result: every cell starts at layer 1 with scale 1.
                for (int i = 0; i < num; i++)
                {
                    model.Grid.Cells[i].KL = 1;
                    model.Grid.Cells[i].ZScale = 1.0f;
                }
            }
            // Setting DialogResult closes the modal form with OK.
            model.Parameters.ActivateQuantities();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sizes the old-layout SAL and TMP arrays to the current KC and the new SalWQV and TemWQV
        /// arrays to the new layer count, then copies each cell's starting profile. The copy loop
        /// runs over the larger class count and copies each salt and temperature class that exists.
        /// </summary>
        private void ComputeWCAndSet(int layer)
        {
            // The module's IC supplies the starting values.
            int scount = model.SaltModule.Classes.Count;
            int lccount = model.Grid.LC;
            int kccount = model.Grid.KC;
            ArrayResize.Resize3D(ref SAL, scount, lccount, kccount);
            ArrayResize.Resize3D(ref SalWQV, scount, lccount, layer);
            int tcount = model.TempModule.Classes.Count;
            ArrayResize.Resize3D(ref TMP, tcount, lccount, kccount);
            ArrayResize.Resize3D(ref TemWQV, tcount, lccount, layer);
            for (int j = 0; j < System.Math.Max(scount, tcount); j++)
            {
                for (int i = 0; i < lccount; i++)
                {
                    EFDC.Cell c = model.Grid.Cells[i];
                    if (c != null)
                    {
                        for (int k = c.KL - 1; k < kccount; k++)
                        {
                            // Clone gives each entry its own array, so changes to SAL and TMP
                            // leave the module's IC arrays as they were.
                            if (j < scount) SAL[j][i] = (float[])model.SaltModule.IC[j][i].Clone();
                            if (j < tcount) TMP[j][i] = (float[])model.TempModule.IC[j][i].Clone();
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Replaces all four lists. Each model series gives two clones numbered from 1 in order:
        /// one keeps its column count, and the "old" one gets ColCnt set to layer.
        /// </summary>
        private void SetTransportDataSeries(int layer)
        {
            int num = 0;

            SSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
            oldSSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
            foreach (EFDC.TransportDataSeries ops in model.SSER)
            {
                num++;
                EFDC.TransportDataSeries ts = new EFDC.TransportDataSeries(EFDC.DataSeriesType.Salinity, ops.ColCnt, num);
                ts.CloneSeries(ops);
                SSER.Add(ts);
                ts = new EFDC.TransportDataSeries(EFDC.DataSeriesType.Salinity, ops.ColCnt, num);
                ts.CloneSeries(ops);
                ts.ColCnt = layer;
                oldSSER.Add(ts);
            }

            num = 0;
            TSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
            oldTSER = new System.Collections.Generic.List<EFDC.TransportDataSeries>();
            foreach (EFDC.TransportDataSeries ops in model.TSER)
            {
                num++;
                EFDC.TransportDataSeries ts = new EFDC.TransportDataSeries(EFDC.DataSeriesType.Temp, ops.ColCnt, num);
                ts.CloneSeries(ops);
                TSER.Add(ts);
                ts = new EFDC.TransportDataSeries(EFDC.DataSeriesType.Salinity, ops.ColCnt, num);
                ts.CloneSeries(ops);
                ts.ColCnt = layer;
                oldTSER.Add(ts);
            }
        }


        private void buCoverParams_Click(object sender, System.EventArgs e)
        {
            // Prompts and defaults go into the shared GenOpts, and after OK the entered values are
            // read back from GenOpts.Def.
            int nclayer = EVRALIX.Utilities.ParseInt(tbKC.Text, 0);
            EE_General.GenOpts.Caption = "SGZ";
            EE_General.GenOpts.nOpts = 3;
            EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Prompt[0] = "The number of layer";
            EE_General.GenOpts.Prompt[1] = "Min level for the first layer";
            EE_General.GenOpts.Prompt[2] = "Delta";
            EE_General.GenOpts.Def[0] = nclayer.ToString();
            EE_General.GenOpts.Def[1] = sgzMin.ToString();
            EE_General.GenOpts.Def[2] = DeltaSGZ.ToString();
            EVRALIX.frmOptionView FRM = new EVRALIX.frmOptionView(null);
            FRM.Tag = "frmGrid";
            Utilities.SetControlCenter(this, FRM);
            if (FRM.ShowDialog(this) == DialogResult.OK)
            {
                // A new count fires tbKC_TextChanged, which refills the rows with equal fractions
                // and clears IsSGZUpdated.
                tbKC.Text = EE_General.GenOpts.Def[0].ToString();
                if (nclayer != EVRALIX.Utilities.ParseInt(EE_General.GenOpts.Def[0], 0))
                {
                    if (MessageBox.Show("Total number of the layer is changed, do you need to Re-Compute?", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        nclayer = EVRALIX.Utilities.ParseInt(EE_General.GenOpts.Def[0], nclayer);
                    }
                }
                double delta;
                double.TryParse(EE_General.GenOpts.Def[2], out delta);

                // A negative delta is reported and not stored, and the steps stop.
                if (delta < 0)
                {
                    MessageBox.Show("please enter such a DeltaSGZ value that fits in [0, )", EE_Config.ApplicationName());
                    return;
                }
                this.DeltaSGZ = delta;
                int.TryParse(EE_General.GenOpts.Def[1], out this.sgzMin);

                // The allowed range is 1..nclayer, for example 1 to 5 with five layers. The check
                // runs after DeltaSGZ and sgzMin are assigned.
                if (sgzMin < 1 || sgzMin > nclayer)
                {
                    MessageBox.Show("please enter such a sgzMin value that fits in [1, nLayer]", EE_Config.ApplicationName());
                    return;
                }

                int.TryParse(EE_General.GenOpts.Def[0].ToString(), out nclayer);
                int cover = model.Grid.LC * nclayer;
                tbTCT1.Text = cover.ToString();

                float depthmax = float.MinValue;
                float z = 0f;
                // Same cell selection rule as buOK, so the SGZ run and the apply step mark the
                // same cells.
                System.Collections.Generic.List<OverlayLayer> polys = (rbListed.Checked || cboGridType.SelectedIndex == 1) ? m_polygons : null;

                bool[] flags = GetCells(model.Grid, polys);

                int cnt = 0;
                // Same depth scan as SetOthersControls, limited to flagged cells that exist.
                for (int i = 0; i < model.Grid.LC; i++)
                {
                    if (flags == null || (flags != null && flags[i]))
                    {
                        EFDC.Cell c = model.Grid.Cells[i];
                        if (c != null)
                        {
                            z = c.Depth + (float)DeltaSGZ;
                            if (z > depthmax)
                            {
                                depthmax = z;
                            }
                            m_NodeID += nclayer - c.KL + 1;
                            cnt++;
                        }
                    }
                }
                DepthMax = (depthmax > 0) ? (float)depthmax / nclayer : 0f;

                tbTC.Text = string.Format("{0:F6} m", DepthMax);

                int cvalue = SetSGZ(false, flags: flags);
                tbTCT0.Text = cvalue.ToString();
                // Matches SetSGZ's own test: OK is unblocked only when some depth exceeds HOFF.
                IsSGZUpdated = System.Math.Max(depthmax, 0f) > model.HOFF;
            }
        }

        private void rbWQSourceFromPolygon_CheckedChanged(object sender, System.EventArgs e)
        {
            gbPolygons.Enabled = rbListed.Checked;
        }

        private void buAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Import Polygon File into the Model";
                openFileDialog.Filter = "Overlay Polygon (*.ply)|*.ply";
                openFileDialog.FilterIndex = 1;
                openFileDialog.Multiselect = true;
                openFileDialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder();
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string ss in openFileDialog.FileNames)
                    {

                        EVRALIX.OverlayLayer op = new OverlayLayer(m_polygons.Count + 1, false);
                        op.ReadFromFile(ss, true);
                        m_polygons.Add(op);

                    }
                    this.lbWQUpdateGrids.DataSource = null;
                    this.lbWQUpdateGrids.DataSource = m_polygons;

                    EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(openFileDialog.FileName));
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void buRemovePolygon_Click(object sender, System.EventArgs e)
        {
            for (int i = this.lbWQUpdateGrids.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int ind = this.lbWQUpdateGrids.SelectedIndices[i];
                m_polygons.RemoveAt(ind);
            }
            this.lbWQUpdateGrids.DataSource = null;
            this.lbWQUpdateGrids.DataSource = m_polygons;
            this.lbWQUpdateGrids.Refresh();
        }



        /// <summary>
        /// Unflagged cells keep 0 in darr, and vz starts at 0. If no depth exceeds HOFF, a message
        /// is shown and KL and the shift arrays are left as they were. Otherwise DZC is re-read
        /// from the grid in row order, and the routine for the chosen grid type fills KL and the
        /// scales. Type 0 returns 0.
        /// </summary>
        public int SetSGZ(bool RedistributeBCs, bool ForceSGZ2 = false, bool[] flags = null)
        {
            int iret = 0;
            int nz = model.Grid.LC;
            float vz = 0;
            float[] darr = new float[nz];
            int ei_flag = cboGridType.SelectedIndex;
            for (int s1ei = 0; s1ei < nz; s1ei++)
            {
                if (flags == null || (flags != null && flags[s1ei]))
                {
                    darr[s1ei] = model.Grid.Cells[s1ei].Depth + (float)DeltaSGZ;
                    if (vz < darr[s1ei])
                    {
                        vz = darr[s1ei];
                    }
                }
            }

            if (vz <= model.HOFF)
            {
                MessageBox.Show("The depth of this system should be higher than 0");
            }
            else
            {
                DZC = GetDZC();
                if (ei_flag == 1)
                {
                    iret = EFDC.Grid.SigmaZ_SpecifiedBottomLayer(model, lcSum, DZC, sgzMin, vz, darr, out KL, out CShift0, flags);
                }
                else if (ei_flag == 2)
                {
                    // The uniform-thickness routine also takes HOFF, ignores flags, and fills
                    // Depths, CShift and CShift1.
                    iret = EFDC.Grid.SigmaZ_UniformLayerThickness(model, lcSum, DZC, sgzMin, vz, darr, model.HOFF, out KL, out Depths, out CShift, out CShift0, out CShift1);
                    minkv = sgzMin;
                }

            }
            return iret;
        }

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds and lays out the controls and wires the handlers. The Cancel button uses
        /// buSearch_Click, and rbAll and rbListed share one CheckedChanged handler. rbAll starts
        /// checked and the polygon group starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbParams = new System.Windows.Forms.GroupBox();
            this.tbLC = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.tbIC = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.tbJC = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.gbDGV = new System.Windows.Forms.GroupBox();
            this.cboGridType = new System.Windows.Forms.ComboBox();
            this.lbTotal = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbKC = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTimeZone = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.buAdd2h = new System.Windows.Forms.Button();
            this.buRemove = new System.Windows.Forms.Button();
            this.buCancel = new System.Windows.Forms.Button();
            this.buOK = new System.Windows.Forms.Button();
            this.gbPerSources = new System.Windows.Forms.GroupBox();
            this.tbTC = new System.Windows.Forms.Label();
            this.tbRows = new System.Windows.Forms.Label();
            this.tbTCT0 = new System.Windows.Forms.Label();
            this.tbCover = new System.Windows.Forms.Label();
            this.tbTCT1 = new System.Windows.Forms.Label();
            this.tbICE = new System.Windows.Forms.Label();
            this.buCoverParams = new System.Windows.Forms.Button();
            this.gbParamsSrc = new System.Windows.Forms.GroupBox();
            this.rbListed = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.gbPolygons = new System.Windows.Forms.GroupBox();
            this.lbWQUpdateGrids = new System.Windows.Forms.ListBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.buRemovePolygon = new System.Windows.Forms.Button();
            this.buAdd = new System.Windows.Forms.Button();
            this.gbParams.SuspendLayout();
            this.gbDGV.SuspendLayout();
            (this.dgv as System.ComponentModel.ISupportInitialize).BeginInit();
            this.gbPerSources.SuspendLayout();
            this.gbParamsSrc.SuspendLayout();
            this.gbPolygons.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParams
            // 
            this.gbParams.Controls.Add(this.tbLC);
            this.gbParams.Controls.Add(this.Label3);
            this.gbParams.Controls.Add(this.tbIC);
            this.gbParams.Controls.Add(this.Label2);
            this.gbParams.Controls.Add(this.tbJC);
            this.gbParams.Controls.Add(this.Label5);
            this.gbParams.Location = new System.Drawing.Point(296, 50);
            this.gbParams.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbParams.Name = "gbParams";
            this.gbParams.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbParams.Size = new System.Drawing.Size(315, 126);
            this.gbParams.TabIndex = 4;
            this.gbParams.TabStop = false;
            this.gbParams.Text = "Horizontal Segregation";
            // 
            // tbLC
            // 
            this.tbLC.BackColor = System.Drawing.SystemColors.Control;
            this.tbLC.Enabled = false;
            this.tbLC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbLC.Location = new System.Drawing.Point(95, 87);
            this.tbLC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbLC.Name = "tbLC";
            this.tbLC.Size = new System.Drawing.Size(132, 23);
            this.tbLC.TabIndex = 5;
            this.tbLC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(8, 87);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(85, 25);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "IC :";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbIC
            // 
            this.tbIC.BackColor = System.Drawing.SystemColors.Control;
            this.tbIC.Enabled = false;
            this.tbIC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbIC.Location = new System.Drawing.Point(95, 55);
            this.tbIC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbIC.Name = "tbIC";
            this.tbIC.Size = new System.Drawing.Size(132, 23);
            this.tbIC.TabIndex = 3;
            this.tbIC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(8, 55);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(85, 25);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "LC :";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbJC
            // 
            this.tbJC.BackColor = System.Drawing.SystemColors.Control;
            this.tbJC.Enabled = false;
            this.tbJC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbJC.Location = new System.Drawing.Point(95, 23);
            this.tbJC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbJC.Name = "tbJC";
            this.tbJC.Size = new System.Drawing.Size(132, 23);
            this.tbJC.TabIndex = 1;
            this.tbJC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(8, 23);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(85, 25);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "JC :";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbDGV
            // 
            this.gbDGV.Controls.Add(this.cboGridType);
            this.gbDGV.Controls.Add(this.lbTotal);
            this.gbDGV.Controls.Add(this.label1);
            this.gbDGV.Controls.Add(this.dgv);
            this.gbDGV.Controls.Add(this.tbKC);
            this.gbDGV.Controls.Add(this.label4);
            this.gbDGV.Location = new System.Drawing.Point(13, 12);
            this.gbDGV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDGV.Name = "gbDGV";
            this.gbDGV.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDGV.Size = new System.Drawing.Size(275, 511);
            this.gbDGV.TabIndex = 1;
            this.gbDGV.TabStop = false;
            this.gbDGV.Text = "Vertical Segregation";
            // 
            // cboGridType
            // 
            this.cboGridType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGridType.FormattingEnabled = true;
            this.cboGridType.Items.AddRange(new object[] {
            "Horizontal Segregation",
            "Vertical Segregation-Layering",
            "Vertical Segregation-SGZ"});
            this.cboGridType.Location = new System.Drawing.Point(8, 26);
            this.cboGridType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboGridType.Name = "cboGridType";
            this.cboGridType.Size = new System.Drawing.Size(257, 24);
            this.cboGridType.TabIndex = 1;
            this.cboGridType.SelectedIndexChanged += new System.EventHandler(this.cboGridType_SelectedIndexChanged);
            // 
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lbTotal.Location = new System.Drawing.Point(128, 436);
            this.lbTotal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(31, 17);
            this.lbTotal.TabIndex = 6;
            this.lbTotal.Text = "Total Percentage :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 436);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "Sum of Layers";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgv.Location = new System.Drawing.Point(16, 97);
            this.dgv.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersWidth = 80;
            this.dgv.Size = new System.Drawing.Size(251, 327);
            this.dgv.TabIndex = 4;
            this.dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Value";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 125;
            // 
            // tbKC
            // 
            this.tbKC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbKC.Location = new System.Drawing.Point(176, 58);
            this.tbKC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbKC.Name = "tbKC";
            this.tbKC.Size = new System.Drawing.Size(88, 23);
            this.tbKC.TabIndex = 3;
            this.tbKC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKC.TextChanged += new System.EventHandler(this.tbKC_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 58);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 25);
            this.label4.TabIndex = 2;
            this.label4.Text = "KC :";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTimeZone
            // 
            this.tbTimeZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTimeZone.Location = new System.Drawing.Point(537, 18);
            this.tbTimeZone.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbTimeZone.Name = "tbTimeZone";
            this.tbTimeZone.Size = new System.Drawing.Size(72, 23);
            this.tbTimeZone.TabIndex = 3;
            this.tbTimeZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(329, 17);
            this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(200, 25);
            this.Label8.TabIndex = 2;
            this.Label8.Text = "Time Zone :";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buAdd2h
            // 
            this.buAdd2h.Location = new System.Drawing.Point(189, 537);
            this.buAdd2h.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buAdd2h.Name = "buAdd2h";
            this.buAdd2h.Size = new System.Drawing.Size(100, 28);
            this.buAdd2h.TabIndex = 7;
            this.buAdd2h.Text = "&2H";
            this.buAdd2h.UseVisualStyleBackColor = true;
            this.buAdd2h.Visible = false;
            this.buAdd2h.Click += new System.EventHandler(this.buAdd2h_Click);
            // 
            // buRemove
            // 
            this.buRemove.Location = new System.Drawing.Point(48, 537);
            this.buRemove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buRemove.Name = "buRemove";
            this.buRemove.Size = new System.Drawing.Size(100, 28);
            this.buRemove.TabIndex = 6;
            this.buRemove.Text = "Remove";
            this.buRemove.UseVisualStyleBackColor = true;
            this.buRemove.Visible = false;
            this.buRemove.Click += new System.EventHandler(this.buRemove_Click);
            // 
            // buCancel
            // 
            this.buCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buCancel.Location = new System.Drawing.Point(500, 538);
            this.buCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buCancel.Name = "buCancel";
            this.buCancel.Size = new System.Drawing.Size(100, 28);
            this.buCancel.TabIndex = 9;
            this.buCancel.Text = "&Cancel";
            this.buCancel.UseVisualStyleBackColor = true;
            this.buCancel.Click += new System.EventHandler(this.buSearch_Click);
            // 
            // buOK
            // 
            this.buOK.Location = new System.Drawing.Point(359, 538);
            this.buOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buOK.Name = "buOK";
            this.buOK.Size = new System.Drawing.Size(100, 28);
            this.buOK.TabIndex = 8;
            this.buOK.Text = "OK";
            this.buOK.UseVisualStyleBackColor = true;
            this.buOK.Click += new System.EventHandler(this.buOK_Click);
            // 
            // gbPerSources
            // 
            this.gbPerSources.Controls.Add(this.tbTC);
            this.gbPerSources.Controls.Add(this.tbRows);
            this.gbPerSources.Controls.Add(this.tbTCT0);
            this.gbPerSources.Controls.Add(this.tbCover);
            this.gbPerSources.Controls.Add(this.tbTCT1);
            this.gbPerSources.Controls.Add(this.tbICE);
            this.gbPerSources.Controls.Add(this.buCoverParams);
            this.gbPerSources.Location = new System.Drawing.Point(296, 185);
            this.gbPerSources.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPerSources.Name = "gbPerSources";
            this.gbPerSources.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPerSources.Size = new System.Drawing.Size(315, 160);
            this.gbPerSources.TabIndex = 5;
            this.gbPerSources.TabStop = false;
            this.gbPerSources.Text = "Vertical Segregation";
            // 
            // tbTC
            // 
            this.tbTC.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTC.Location = new System.Drawing.Point(210, 124);
            this.tbTC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbTC.Name = "tbTC";
            this.tbTC.Size = new System.Drawing.Size(94, 25);
            this.tbTC.TabIndex = 6;
            this.tbTC.Text = "";
            this.tbTC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRows
            // 
            this.tbRows.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbRows.Location = new System.Drawing.Point(0, 124);
            this.tbRows.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbRows.Name = "tbRows";
            this.tbRows.Size = new System.Drawing.Size(211, 25);
            this.tbRows.TabIndex = 5;
            this.tbRows.Text = "Rows in Source Data: ";
            this.tbRows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTCT0
            // 
            this.tbTCT0.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbTCT0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTCT0.Location = new System.Drawing.Point(207, 94);
            this.tbTCT0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbTCT0.Name = "tbTCT0";
            this.tbTCT0.Size = new System.Drawing.Size(97, 25);
            this.tbTCT0.TabIndex = 4;
            this.tbTCT0.Text = "";
            this.tbTCT0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCover
            // 
            this.tbCover.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbCover.Location = new System.Drawing.Point(11, 94);
            this.tbCover.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbCover.Name = "tbCover";
            this.tbCover.Size = new System.Drawing.Size(200, 25);
            this.tbCover.TabIndex = 3;
            this.tbCover.Text = "Max SGZ: ";
            this.tbCover.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTCT1
            // 
            this.tbTCT1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbTCT1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTCT1.Location = new System.Drawing.Point(204, 63);
            this.tbTCT1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbTCT1.Name = "tbTCT1";
            this.tbTCT1.Size = new System.Drawing.Size(100, 25);
            this.tbTCT1.TabIndex = 2;
            this.tbTCT1.Text = "Label2";
            this.tbTCT1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbICE
            // 
            this.tbICE.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tbICE.Location = new System.Drawing.Point(11, 63);
            this.tbICE.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tbICE.Name = "tbICE";
            this.tbICE.Size = new System.Drawing.Size(200, 25);
            this.tbICE.TabIndex = 1;
            this.tbICE.Text = "IC :";
            this.tbICE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buCoverParams
            // 
            this.buCoverParams.Location = new System.Drawing.Point(67, 23);
            this.buCoverParams.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buCoverParams.Name = "buCoverParams";
            this.buCoverParams.Size = new System.Drawing.Size(192, 28);
            this.buCoverParams.TabIndex = 0;
            this.buCoverParams.Text = "Generate Configuration";
            this.buCoverParams.UseVisualStyleBackColor = true;
            this.buCoverParams.Click += new System.EventHandler(this.buCoverParams_Click);
            // 
            // gbParamsSrc
            // 
            this.gbParamsSrc.Controls.Add(this.rbListed);
            this.gbParamsSrc.Controls.Add(this.rbAll);
            this.gbParamsSrc.Location = new System.Drawing.Point(296, 347);
            this.gbParamsSrc.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbParamsSrc.Name = "gbParamsSrc";
            this.gbParamsSrc.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbParamsSrc.Size = new System.Drawing.Size(315, 85);
            this.gbParamsSrc.TabIndex = 10;
            this.gbParamsSrc.TabStop = false;
            this.gbParamsSrc.Text = "Marked Cells";
            // 
            // rbListed
            // 
            this.rbListed.AutoSize = true;
            this.rbListed.Location = new System.Drawing.Point(13, 52);
            this.rbListed.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbListed.Name = "rbListed";
            this.rbListed.Size = new System.Drawing.Size(220, 21);
            this.rbListed.TabIndex = 3;
            this.rbListed.Tag = "ExternalSources";
            this.rbListed.Text = "Add Polygons";
            this.rbListed.UseVisualStyleBackColor = true;
            this.rbListed.CheckedChanged += new System.EventHandler(this.rbWQSourceFromPolygon_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(13, 20);
            this.rbAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(104, 21);
            this.rbAll.TabIndex = 2;
            this.rbAll.TabStop = true;
            this.rbAll.Tag = "";
            this.rbAll.Text = "All Computational";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbWQSourceFromPolygon_CheckedChanged);
            // 
            // gbPolygons
            // 
            this.gbPolygons.Controls.Add(this.lbWQUpdateGrids);
            this.gbPolygons.Controls.Add(this.panel6);
            this.gbPolygons.Enabled = false;
            this.gbPolygons.Location = new System.Drawing.Point(296, 433);
            this.gbPolygons.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPolygons.Name = "gbPolygons";
            this.gbPolygons.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPolygons.Size = new System.Drawing.Size(315, 102);
            this.gbPolygons.TabIndex = 49;
            this.gbPolygons.TabStop = false;
            this.gbPolygons.Text = "Depth Change Zones";
            // 
            // lbWQUpdateGrids
            // 
            this.lbWQUpdateGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbWQUpdateGrids.FormattingEnabled = true;
            this.lbWQUpdateGrids.ItemHeight = 16;
            this.lbWQUpdateGrids.Location = new System.Drawing.Point(4, 19);
            this.lbWQUpdateGrids.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lbWQUpdateGrids.Name = "lbWQUpdateGrids";
            this.lbWQUpdateGrids.Size = new System.Drawing.Size(307, 38);
            this.lbWQUpdateGrids.TabIndex = 6;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.buRemovePolygon);
            this.panel6.Controls.Add(this.buAdd);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(4, 57);
            this.panel6.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(307, 41);
            this.panel6.TabIndex = 6;
            // 
            // buRemovePolygon
            // 
            this.buRemovePolygon.Location = new System.Drawing.Point(149, 4);
            this.buRemovePolygon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buRemovePolygon.Name = "buRemovePolygon";
            this.buRemovePolygon.Size = new System.Drawing.Size(100, 28);
            this.buRemovePolygon.TabIndex = 6;
            this.buRemovePolygon.Text = "Remove";
            this.buRemovePolygon.UseVisualStyleBackColor = true;
            this.buRemovePolygon.Click += new System.EventHandler(this.buRemovePolygon_Click);
            // 
            // buAdd
            // 
            this.buAdd.Location = new System.Drawing.Point(32, 4);
            this.buAdd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buAdd.Name = "buAdd";
            this.buAdd.Size = new System.Drawing.Size(100, 28);
            this.buAdd.TabIndex = 0;
            this.buAdd.Text = "Add";
            this.buAdd.UseVisualStyleBackColor = true;
            this.buAdd.Click += new System.EventHandler(this.buAdd_Click);
            // 
            // frmGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(627, 577);
            this.Controls.Add(this.gbPolygons);
            this.Controls.Add(this.gbParamsSrc);
            this.Controls.Add(this.gbPerSources);
            this.Controls.Add(this.buOK);
            this.Controls.Add(this.buCancel);
            this.Controls.Add(this.buRemove);
            this.Controls.Add(this.buAdd2h);
            this.Controls.Add(this.tbTimeZone);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.gbDGV);
            this.Controls.Add(this.gbParams);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGrid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "frmGrid";
            this.Text = "Computational Grid";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmGrid_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmGrid_HelpRequested);
            this.gbParams.ResumeLayout(false);
            this.gbParams.PerformLayout();
            this.gbDGV.ResumeLayout(false);
            this.gbDGV.PerformLayout();
            (this.dgv as System.ComponentModel.ISupportInitialize).EndInit();
            this.gbPerSources.ResumeLayout(false);
            this.gbParamsSrc.ResumeLayout(false);
            this.gbParamsSrc.PerformLayout();
            this.gbPolygons.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null because InitializeComponent assigns nothing to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbParams;
        private System.Windows.Forms.TextBox tbLC;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox tbIC;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox tbJC;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.GroupBox gbDGV;
        /// <summary>
        /// Single column holding each layer's fraction as F6 text.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.TextBox tbKC;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTimeZone;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.Button buAdd2h;
        private System.Windows.Forms.Button buRemove;
        private System.Windows.Forms.Button buCancel;
        private System.Windows.Forms.Button buOK;
        /// <summary>
        /// The selected index 0, 1 or 2 is the value stored as IGRIDV.
        /// </summary>
        private System.Windows.Forms.ComboBox cboGridType;
        private System.Windows.Forms.GroupBox gbPerSources;
        private System.Windows.Forms.Button buCoverParams;
        private System.Windows.Forms.Label tbICE;
        private System.Windows.Forms.Label tbTCT1;
        private System.Windows.Forms.Label tbTCT0;
        private System.Windows.Forms.Label tbCover;
        private System.Windows.Forms.Label tbTC;
        private System.Windows.Forms.Label tbRows;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.GroupBox gbParamsSrc;
        private System.Windows.Forms.RadioButton rbListed;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.GroupBox gbPolygons;
        private System.Windows.Forms.ListBox lbWQUpdateGrids;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button buRemovePolygon;
        private System.Windows.Forms.Button buAdd;

        #endregion
    }
}
