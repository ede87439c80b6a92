using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmTemperature : Form
    {
        /// <summary>
        /// Takes a snapshot of every heat, ice, wind and weather setting the dialog can edit, so
        /// UnInit can put them back when the dialog closes.
        /// </summary>
        private void Init()
        {
            IceModule ice = m_model.IceModule;
            AtmosphericModule atm = m_model.AtmModule;
            TemperatureModule temp = m_model.TempModule;
            WaterQualityModule wq = m_model.WQModule;
            WindModule wind = m_model.WindModule;

            // The collections are deep-cloned, so later edits to the live objects do not reach the
            // snapshot. The scalar fields are copied by value.
            aJ7DZg6EXmR = DeepCopyByExpressionTrees.DeepClone(m_model.ISTOPT, null);
            Gn8DZXH1Dv3 = m_model.ISICE;
            wdNDZJZvSom = m_model.TEMO;
            PBtDZhQrRXr = m_model.WQKEB;
            zZ3DZCBgSbm = m_model.KeTSS;
            pl9DZu5bFnx = m_model.HEQT;
            aanDZUmN6R6 = m_model.ISBEDTEMI;
            // The water-quality, ice and temperature modules may be null, so each one is
            // snapshotted only when present. The atmospheric and wind modules are used without a
            // check, so they must exist.
            if (wq != null)
            {
                JZIDZlNMO6M = wq.KeDOC;
                YxPDZTgu8mY = wq.KeChl;
                L1aDZSQDgj4 = wq.KePOC;
                Cv9DZPiDc1T = wq.KePOC;
            }
            NP3DZBVDMxV = atm.IsComputeSolRad;
            KyHDZxy8jbr = atm.IEvap;
            ypXD7Dfu49n = atm.TEMBO;
            AGnD7ApXBGI = atm.TEMTHKO;
            jFmDZGundZp = atm.FSWRATF;
            YYtDZOcIF6a = atm.REVC0;
            qINDZjmGpWr = atm.RCHC0;
            IAkDZW2wSP9 = atm.REVC;
            hRZDZrpl83h = atm.RCHC;
            oonDZilCXE8 = atm.BACKE;
            SUEDZqssZhD = atm.HTBED2;
            nSwDZsnPnHV = atm.HTBED1;
            uZqDZ3ucZvn = atm.SWRATNF;
            O3iDZR6Jb04 = atm.SWRATNS;
            NHhDZYFOZQy = wind.WindFunc;

            if (ice != null)
            {
                TRJDZ5IXAUH = DeepCopyByExpressionTrees.DeepClone(ice.ISER, null);
                EU1DZ0tq7GW = ice.TEMPICE;
                mgdDZELjowh = ice.CDICE;
                J5GDZbHVQYw = ice.AFW;
                WWODZwlvfU9 = ice.BFW;
                HMJDZIpBl31 = ice.CFW;
                R1ODZdI0kBE = ice.RICETHK0;
                EU1DZKpwnbC = ice.HWI;
                bo9DZyuAsi0 = ice.ICEK;
                pkoDZavOq2a = ice.ALBEDO;
                qrLDZttfy8q = ice.GAMMAI;
                stjDZ1oHk8k = ice.ICETHMN;
                nYPDZMoqhX4 = ice.RICETHKMAX;
                P0dDZfiMIVm = ice.RHOI;
                jGkDZojLOrj = ice.RISEVEL;
                s2ODZFHM57w = ice.MELTFACTOR;
                hafDZz4Cudl = ice.IceThickness;
            }

            hmDD7mM8Hsu = DeepCopyByExpressionTrees.DeepClone(atm.ASER, null);
            EkBD7pE6RwE = m_model.NASER;
            sVmD74lCp0L = DeepCopyByExpressionTrees.DeepClone(m_model.TSER, null);
            BeED7ZOX8Ce = atm.TBedThk;
            cDhD77y2FM4 = atm.PShade;
            sb2D7naX5wG = atm.TBed;
            e8yD7V4a6E4 = atm.IsUseShade;
            hb9D7QV2sMY = m_model.Restart.ISRESTI;
            QyiD7ccOrRl = m_model.Restart.ICONTINUE;
            // Only the reference to the initial-condition array is kept. The buttons below give
            // the module a new array rather than writing into this one, and that keeps the
            // snapshot valid.
            if (temp != null)
            {
                WTjD7LWshV1 = temp.IC;
                IgYD7Hjx1QK = temp.ICStats;
            }
        }

        /// <summary>
        /// Writes the snapshot taken by Init back to the model. It must mirror Init field by field,
        /// or a closed dialog leaves some edits in place.
        /// </summary>
        private void UnInit()
        {
            IceModule ice = m_model.IceModule;
            AtmosphericModule atm = m_model.AtmModule;
            TemperatureModule temp = m_model.TempModule;
            WaterQualityModule wq = m_model.WQModule;
            WindModule wind = m_model.WindModule;

            // These reassign the cloned copies, so the model ends up holding the snapshot objects.
            m_model.ISTOPT = aJ7DZg6EXmR;
            m_model.ISICE = Gn8DZXH1Dv3;
            m_model.TEMO = wdNDZJZvSom;
            m_model.WQKEB = PBtDZhQrRXr;
            m_model.KeTSS = zZ3DZCBgSbm;
            m_model.HEQT = pl9DZu5bFnx;
            m_model.ISBEDTEMI = aanDZUmN6R6;
            if (wq != null)
            {
                wq.KeDOC = JZIDZlNMO6M;
                wq.KeChl = YxPDZTgu8mY;
                wq.KePOC = L1aDZSQDgj4;
                wq.KePOC = Cv9DZPiDc1T;
            }
            atm.IsComputeSolRad = NP3DZBVDMxV;
            atm.IEvap = KyHDZxy8jbr;
            atm.TEMBO = ypXD7Dfu49n;
            atm.TEMTHKO = AGnD7ApXBGI;
            atm.FSWRATF = jFmDZGundZp;
            atm.REVC0 = YYtDZOcIF6a;
            atm.RCHC0 = qINDZjmGpWr;
            atm.REVC = IAkDZW2wSP9;
            atm.RCHC = hRZDZrpl83h;
            atm.BACKE = oonDZilCXE8;
            atm.HTBED2 = SUEDZqssZhD;
            atm.HTBED1 = nSwDZsnPnHV;
            atm.SWRATNF = uZqDZ3ucZvn;
            atm.SWRATNS = O3iDZR6Jb04;
            wind.WindFunc = NHhDZYFOZQy;
            if (ice != null)
            {
                ice.ISER = TRJDZ5IXAUH;
                ice.TEMPICE = EU1DZ0tq7GW;
                ice.CDICE = mgdDZELjowh;
                ice.AFW = J5GDZbHVQYw;
                ice.BFW = WWODZwlvfU9;
                ice.CFW = HMJDZIpBl31;
                ice.RICETHK0 = R1ODZdI0kBE;
                ice.HWI = EU1DZKpwnbC;
                ice.ICEK = bo9DZyuAsi0;
                ice.ALBEDO = pkoDZavOq2a;
                ice.GAMMAI = qrLDZttfy8q;
                ice.ICETHMN = stjDZ1oHk8k;
                ice.RICETHKMAX = nYPDZMoqhX4;
                ice.RHOI = P0dDZfiMIVm;
                ice.RISEVEL = jGkDZojLOrj;
                ice.MELTFACTOR = s2ODZFHM57w;
                ice.IceThickness = hafDZz4Cudl;
            }
            atm.ASER = hmDD7mM8Hsu;
            m_model.NASER = EkBD7pE6RwE;
            m_model.TSER = sVmD74lCp0L;
            atm.TBedThk = BeED7ZOX8Ce;
            atm.PShade = cDhD77y2FM4;
            atm.TBed = sb2D7naX5wG;
            atm.IsUseShade = e8yD7V4a6E4;
            m_model.Restart.ISRESTI = hb9D7QV2sMY;
            m_model.Restart.ICONTINUE = QyiD7ccOrRl;
            // This uses the same null rule as Init. A module that was absent at snapshot time is
            // not restored.
            if (temp != null)
            {
                temp.IC = WTjD7LWshV1;
                temp.ICStats = IgYD7Hjx1QK;
            }
        }

        /// <summary>
        /// Restoring comes first. The flag is then cleared so the closed dialog reports no pending
        /// series or ice change.
        /// </summary>
        private void frmTemperature_Closed(object sender, System.EventArgs e)
        {
            UnInit();
            this.IsDataSeriesChangedOrIceEnabled = false;
        }

        private void frmTemperature_Paint(object sender, PaintEventArgs e)
        {
        }

        private void frmTemperature_Closing(object sender, CancelEventArgs e)
        {
            SetHelpTag();
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmTemperature_HelpRequested(object sender, HelpEventArgs e)
        {
            SetHelpTag();
            Control ctrl = (Control)sender;

            EVRALIX.CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        /// <summary>
        /// Downloads initial temperatures for the start date. The current initial conditions,
        /// averaged over depth, go in as the starting values.
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            float[][] icValues = new float[1][];
            // There is one depth-averaged value per cell. If no initial conditions exist yet, the
            // values stay at zero.
            icValues[0] = new float[this.m_model.Grid.LC];
            Array.Clear(icValues[0], 0, this.m_model.Grid.LC);

            if (this.m_model.TempModule.IC != null)
            {
                for (int ic = 0; ic < m_model.Grid.LC; ic++)
                {
                    Cell cell = this.m_model.Grid.Cells[ic];
                    icValues[0][ic] = 0.0f;
                    // This averages the active layers from KL-1 up to KC-1. With KC = 5 and KL = 3
                    // it sums layers 2, 3 and 4 and divides by 3.
                    for (int k = cell.KL - 1; k < this.m_model.Grid.KC; k++)
                    {
                        icValues[0][ic] += this.m_model.TempModule.IC[0][ic][k];
                    }
                    icValues[0][ic] /= this.m_model.Grid.KC - cell.KL + 1;
                }
            }

            DateTime date = this.m_model.Timing.DateBegin;
            if (GetOnlineData.DownloadData(
                this,
                this.m_model,
                ref icValues,
                FileNames.Temperatue,
                TimeOption.Hourly,
                date,
                date
            ))
            {
                TrackLogs.InsertCode(92002, "");
                // The downloaded value is copied into every one of the KC layers, so the column
                // starts with a uniform temperature.
                this.m_values = new float[this.m_model.Grid.LC][];
                for (int i = 0; i < this.m_model.Grid.LC; i++)
                {
                    this.m_values[i] = new float[this.m_model.Grid.KC];
                    for (int k = 0; k < this.m_model.Grid.KC; k++)
                    {
                        this.m_values[i][k] = icValues[0][i];
                    }
                }
                // A fresh array replaces the initial conditions, and the cached statistics are
                // cleared so they are recomputed from the new values.
                this.m_model.TempModule.IC = new float[1][][] { this.m_values };
                this.m_model.TempModule.ICStats = null;
                float[] avg = this.m_model.TempModule.WCAverage(this.m_model.TempModule.IC[0], -1);

                this.checkBoxNoUpdate.Checked = true;
                this.textBox5.Text = string.Format("{0}", avg[0]);

                // TEMO stores the negative of the water-column average. An average of 12.5 gives
                // -12.5.
                this.m_model.TEMO = -Math.Abs(avg[0]);
                // This sets option 4 only when the temperature option is still 0, so an option the
                // user already chose is kept.
                if (this.m_model.ISTOPT[2] == 0)
                {
                    this.m_model.ISTOPT[2] = 4;
                }
                CheckRestartTemperature(m_model.TEMO);
                Console.WriteLine("Set from Initial/Boundary Conditions");
                TrackLogs.InsertCode(60002, "");
            }
        }

        /// <summary>
        /// Builds scattered points from the flow and open-level boundary cells. It can then
        /// interpolate them onto every cell, save them, or do both.
        /// </summary>
        private void btnSetIC_Click(object sender, System.EventArgs e)
        {
            double xTime = this.m_model.Timing.TBEGIN;
            int nLayers = this.m_model.Grid.KC;
            List<double> xyxList = new List<double>();
            List<double> xyyList = new List<double>();
            // Each layer has its own list. Every accepted boundary point appends exactly one value
            // to every layer list, which keeps them aligned index-for-index with the x and y
            // lists.
            List<float>[] xyzList = new List<float>[nLayers];
            for (int iLayer = 0; iLayer < nLayers; iLayer++)
            {
                xyzList[iLayer] = new List<float>();
            }

            foreach (BoundaryGroup bndFlow in this.m_model.BcGroupFlow)
            {
                // The open face is resolved before the cells of the group are read.
                bndFlow.FindOpenFace();
                foreach (BcFlowCell cell in bndFlow.Cells)
                {
                    Cell cell2 = this.m_model.Grid.Cell(cell.IQS, cell.JQS);
                    if (cell2 != null)
                    {
                        // The temperature series ID is 1-based. Zero or an out-of-range ID falls
                        // back to the values stored on the cell.
                        int serID = cell.ICSER[2];
                        bool bAdd = false;
                        if (serID > 0 && serID <= this.m_model.TSER.Count)
                        {
                            double[] valuesZ = this.m_model.TSER[serID - 1].Interpolate(xTime, 0, null);
                            // A series result is used only when it has one value per layer.
                            // Otherwise the point would break the layer alignment.
                            bAdd = valuesZ != null && valuesZ.Length == nLayers;
                            if (bAdd)
                            {
                                for (int iLayer = 0; iLayer < nLayers; iLayer++)
                                {
                                    xyzList[iLayer].Add((float)valuesZ[iLayer]);
                                }
                            }
                        }
                        if (!bAdd)
                        {
                            // A flow cell with no usable series uses its first temperature for all
                            // layers.
                            float val = cell.TEM[0];
                            for (int iLayer = 0; iLayer < nLayers; iLayer++)
                            {
                                xyzList[iLayer].Add(val);
                            }
                            bAdd = true;
                        }

                        if (bAdd)
                        {
                            xyxList.Add(cell2.Xc);
                            xyyList.Add(cell2.Yc);
                        }
                    }
                }
            }

            foreach (BoundaryGroup bndFlow in this.m_model.BcGroupLevel)
            {
                foreach (BcLevelCell cell in bndFlow.Cells)
                {
                    Cell cell2 = this.m_model.Grid.Cell(cell.IBBC, cell.JBBC);
                    if (cell2 != null)
                    {
                        int serID = cell.ICSER[2];
                        bool bAdd = false;
                        if (serID > 0 && serID <= this.m_model.TSER.Count)
                        {
                            double[] valuesZ = this.m_model.TSER[serID - 1].Interpolate(xTime, 0, null);
                            bAdd = valuesZ != null && valuesZ.Length == nLayers;
                            if (bAdd)
                            {
                                for (int iLayer = 0; iLayer < nLayers; iLayer++)
                                {
                                    xyzList[iLayer].Add((float)valuesZ[iLayer]);
                                }
                            }
                        }
                        if (!bAdd)
                        {
                            // Layers below KL stay NaN, so they are ignored when the points are
                            // saved.
                            float[] valuesZ = new float[nLayers];
                            for (int iLayer = 0; iLayer < nLayers; iLayer++)
                            {
                                valuesZ[iLayer] = float.NaN;
                            }
                            int kbeg = cell2.KL - 1;
                            int ic2 = cell2.ID - 1;

                            double zsum = 0.0;
                            double dz;
                            double zp;
                            // The fractional depth zp is the midpoint of each layer. For two
                            // layers of 0.5, zp is 0.25 and 0.75, giving 0.75*TEM[0]+0.25*TEM[1]
                            // and 0.25*TEM[0]+0.75*TEM[1].
                            for (int k = kbeg; k < nLayers; k++)
                            {
                                dz = this.m_model.Grid.DZCK(ic2, k, 1.0f);
                                zp = zsum + 0.5 * dz;
                                zsum += dz;
                                valuesZ[k] = (float)((1.0 - zp) * cell.TEM[0] + zp * cell.TEM[1]);
                            }

                            for (int iLayer = 0; iLayer < nLayers; iLayer++)
                            {
                                xyzList[iLayer].Add(valuesZ[iLayer]);
                            }
                            bAdd = true;
                        }

                        if (bAdd)
                        {
                            xyxList.Add(cell2.Xc);
                            xyyList.Add(cell2.Yc);
                        }
                    }
                }
            }

            int nPoints = xyxList.Count;

            // The point count is passed to the dialog for display. Nothing is changed unless the
            // user confirms with OK.
            using (frmInterpIC frm = new frmInterpIC("C", nPoints))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    double[] xyx = xyxList.ToArray();
                    double[] xyy = xyyList.ToArray();
                    float[][] xyz = new float[nLayers][];
                    for (int iLayer = 0; iLayer < nLayers; iLayer++)
                    {
                        xyz[iLayer] = xyzList[iLayer].ToArray();
                    }

                    string outputFiles = "";

                    if (frm.ToInterp)
                    {
                        double iPower = frm.Power;
                        int iNeigh = frm.Neighbours;

                        float[][][] IC = this.m_model.TempModule.IC;
                        for (int iCell = 0; iCell < this.m_model.Grid.Cells.Count; iCell++)
                        {
                            Cell cell = this.m_model.Grid.Cells[iCell];
                            for (int iLayer = 0; iLayer < nLayers; iLayer++)
                            {
                                // A cell keeps its existing initial value as the fallback, or zero
                                // if there is none, when the interpolation returns no result.
                                float defVal = IC == null ? 0.0f : IC[0][iCell][iLayer];
                                m_values[iCell][iLayer] = Interpolation2D.Interpolate_XYZ(
                                    cell.Xc,
                                    cell.Yc,
                                    xyx,
                                    xyy,
                                    xyz[iLayer],
                                    defVal,
                                    iPower,
                                    iNeigh
                                );
                            }
                        }
                        // This applies the result the same way as the download path: new array,
                        // cleared statistics, TEMO set from the average, and the default option.
                        this.m_model.TempModule.IC = new float[1][][] { this.m_values };
                        this.m_model.TempModule.ICStats = null;
                        float[] avg = this.m_model.TempModule.WCAverage(this.m_model.TempModule.IC[0], -1);

                        this.checkBoxNoUpdate.Checked = true;
                        this.textBox5.Text = string.Format("{0}", avg[0]);

                        this.m_model.TEMO = -Math.Abs(avg[0]);
                        if (this.m_model.ISTOPT[2] == 0)
                        {
                            this.m_model.ISTOPT[2] = 4;
                        }
                        CheckRestartTemperature(m_model.TEMO);
                        Console.WriteLine("Set from Boundary Conditions");
                        outputFiles += "Interpolated Values\r\n";
                    }

                    if (frm.ToSave)
                    {
                        if (!string.IsNullOrEmpty(frm.FileName))
                        {
                            using (StreamWriter sw = new StreamWriter(frm.FileName))
                            {
                                // Writes one "x,y,value" line per point and layer, with no layer
                                // index. The layers of one point appear as consecutive lines at
                                // the same x and y.
                                for (int iPt = 0; iPt < nPoints; iPt++)
                                {
                                    for (int iLayer = 0; iLayer < nLayers; iLayer++)
                                    {
                                        if (!float.IsNaN(xyz[iLayer][iPt]))
                                        {
                                            sw.WriteLine("{0},{1},{2}", xyx[iPt], xyy[iPt], xyz[iLayer][iPt]);
                                        }
                                    }
                                }
                            }
                            // The file name goes on its own line only when the interpolation
                            // message came before it.
                            outputFiles += string.Format("{0}{1}", frm.ToInterp ? "\r\n" : "", frm.FileName);
                        }
                    }

                    // The summary is shown only if something was interpolated or saved.
                    if (!string.IsNullOrEmpty(outputFiles))
                    {
                        MessageBox.Show("Set Values:\r\n" + outputFiles);
                    }
                }
            }
        }

        /// <summary>
        /// Any type change marks the data as changed. Index 0 disables the first control, and
        /// indices 3 and 4 alone enable the second.
        /// </summary>
        private void cbxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.IsDataSeriesChangedOrIceEnabled = true;

            btnEditIceDS.Enabled = this.comboBoxIceType.SelectedIndex != 0;
            btnMap.Enabled = this.comboBoxIceType.SelectedIndex == 3 || this.comboBoxIceType.SelectedIndex == 4;
        }

        private void btnSetAllIC_Click(object sender, EventArgs e)
        {
        }

        private void chbxDefine_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnRelay_Click(object sender, EventArgs e)
        {
            SMvDZmR8OHe(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // This disposes the extra component only when disposing explicitly, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
