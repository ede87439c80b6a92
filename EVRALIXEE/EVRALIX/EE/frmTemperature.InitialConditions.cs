/*
 * Keeps a snapshot of the temperature, heat-exchange, ice, atmospheric, wind, restart and
 * initial-condition settings so they can be restored when the form closes. It also fills the
 * temperature initial conditions, either from downloaded data or by spreading boundary-condition
 * values over the grid. Init must run before any edits, because UnInit, called from the Closed
 * handler, writes back whatever Init stored. Both initial-condition paths end the same way: they
 * assign a new IC array, clear ICStats, show the water-column average, set TEMO from that average,
 * raise a zero ISTOPT[2] to 4 and check the restart temperature.
 */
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
        /// Copies each setting the form can edit into its m_saved field. ISTOPT, ISER, ASER and
        /// TSER are deep-cloned, so edits made in place to the live objects leave the snapshot
        /// unchanged. Everything else is a plain assignment.
        /// </summary>
        private void Init()
        {
            IceModule ice = m_model.IceModule;
            AtmosphericModule atm = m_model.AtmModule;
            TemperatureModule temp = m_model.TempModule;
            WaterQualityModule wq = m_model.WQModule;
            WindModule wind = m_model.WindModule;

            m_savedISTOPT = DeepCopyByExpressionTrees.DeepClone(m_model.ISTOPT, null);
            m_savedISICE = m_model.ISICE;
            m_savedTEMO = m_model.TEMO;
            m_savedWQKEB = m_model.WQKEB;
            m_savedKeTSS = m_model.KeTSS;
            m_savedHEQT = m_model.HEQT;
            m_savedISBEDTEMI = m_model.ISBEDTEMI;
            // The water quality, ice and temperature modules may be absent and are skipped when
            // null.
            if (wq != null)
            {
                m_savedKeDOC = wq.KeDOC;
                m_savedKeChl = wq.KeChl;
                m_savedKePOC = wq.KePOC;
                m_savedKePOC2 = wq.KePOC;
            }
            // The atmospheric and wind modules are read without a null check, so both must exist
            // when Init runs.
            m_savedIsComputeSolRad = atm.IsComputeSolRad;
            m_savedIEvap = atm.IEvap;
            m_savedTEMBO = atm.TEMBO;
            m_savedTEMTHKO = atm.TEMTHKO;
            m_savedFSWRATF = atm.FSWRATF;
            m_savedREVC0 = atm.REVC0;
            m_savedRCHC0 = atm.RCHC0;
            m_savedREVC = atm.REVC;
            m_savedRCHC = atm.RCHC;
            m_savedBACKE = atm.BACKE;
            m_savedHTBED2 = atm.HTBED2;
            m_savedHTBED1 = atm.HTBED1;
            m_savedSWRATNF = atm.SWRATNF;
            m_savedSWRATNS = atm.SWRATNS;
            m_savedWindFunc = wind.WindFunc;

            if (ice != null)
            {
                m_savedISER = DeepCopyByExpressionTrees.DeepClone(ice.ISER, null);
                m_savedTEMPICE = ice.TEMPICE;
                m_savedCDICE = ice.CDICE;
                m_savedAFW = ice.AFW;
                m_savedBFW = ice.BFW;
                m_savedCFW = ice.CFW;
                m_savedRICETHK0 = ice.RICETHK0;
                m_savedHWI = ice.HWI;
                m_savedICEK = ice.ICEK;
                m_savedALBEDO = ice.ALBEDO;
                m_savedGAMMAI = ice.GAMMAI;
                m_savedICETHMN = ice.ICETHMN;
                m_savedRICETHKMAX = ice.RICETHKMAX;
                m_savedRHOI = ice.RHOI;
                m_savedRISEVEL = ice.RISEVEL;
                m_savedMELTFACTOR = ice.MELTFACTOR;
                m_savedIceThickness = ice.IceThickness;
            }

            m_savedASER = DeepCopyByExpressionTrees.DeepClone(atm.ASER, null);
            m_savedNASER = m_model.NASER;
            m_savedTSER = DeepCopyByExpressionTrees.DeepClone(m_model.TSER, null);
            m_savedTBedThk = atm.TBedThk;
            m_savedPShade = atm.PShade;
            m_savedTBed = atm.TBed;
            m_savedIsUseShade = atm.IsUseShade;
            m_savedISRESTI = m_model.Restart.ISRESTI;
            m_savedICONTINUE = m_model.Restart.ICONTINUE;
            if (temp != null)
            {
                // IC is kept by reference only. It still holds the old values after edits because
                // both initial-condition handlers assign a new array instead of writing into the
                // current one.
                m_savedIC = temp.IC;
                m_savedICStats = temp.ICStats;
            }
        }

        /// <summary>
        /// Writes every snapshot value back, using the same groups and null checks as Init, so
        /// changes made while the form was open are undone. If Init never ran, the unset fields
        /// hold their default values, and those are what gets written.
        /// </summary>
        private void UnInit()
        {
            IceModule ice = m_model.IceModule;
            AtmosphericModule atm = m_model.AtmModule;
            TemperatureModule temp = m_model.TempModule;
            WaterQualityModule wq = m_model.WQModule;
            WindModule wind = m_model.WindModule;

            // The cloned arrays are handed back as they are, so afterwards the model and the
            // snapshot share the same ISTOPT, ISER, ASER and TSER objects.
            m_model.ISTOPT = m_savedISTOPT;
            m_model.ISICE = m_savedISICE;
            m_model.TEMO = m_savedTEMO;
            m_model.WQKEB = m_savedWQKEB;
            m_model.KeTSS = m_savedKeTSS;
            m_model.HEQT = m_savedHEQT;
            m_model.ISBEDTEMI = m_savedISBEDTEMI;
            if (wq != null)
            {
                wq.KeDOC = m_savedKeDOC;
                wq.KeChl = m_savedKeChl;
                wq.KePOC = m_savedKePOC;
                wq.KePOC = m_savedKePOC2;
            }
            atm.IsComputeSolRad = m_savedIsComputeSolRad;
            atm.IEvap = m_savedIEvap;
            atm.TEMBO = m_savedTEMBO;
            atm.TEMTHKO = m_savedTEMTHKO;
            atm.FSWRATF = m_savedFSWRATF;
            atm.REVC0 = m_savedREVC0;
            atm.RCHC0 = m_savedRCHC0;
            atm.REVC = m_savedREVC;
            atm.RCHC = m_savedRCHC;
            atm.BACKE = m_savedBACKE;
            atm.HTBED2 = m_savedHTBED2;
            atm.HTBED1 = m_savedHTBED1;
            atm.SWRATNF = m_savedSWRATNF;
            atm.SWRATNS = m_savedSWRATNS;
            wind.WindFunc = m_savedWindFunc;
            if (ice != null)
            {
                ice.ISER = m_savedISER;
                ice.TEMPICE = m_savedTEMPICE;
                ice.CDICE = m_savedCDICE;
                ice.AFW = m_savedAFW;
                ice.BFW = m_savedBFW;
                ice.CFW = m_savedCFW;
                ice.RICETHK0 = m_savedRICETHK0;
                ice.HWI = m_savedHWI;
                ice.ICEK = m_savedICEK;
                ice.ALBEDO = m_savedALBEDO;
                ice.GAMMAI = m_savedGAMMAI;
                ice.ICETHMN = m_savedICETHMN;
                ice.RICETHKMAX = m_savedRICETHKMAX;
                ice.RHOI = m_savedRHOI;
                ice.RISEVEL = m_savedRISEVEL;
                ice.MELTFACTOR = m_savedMELTFACTOR;
                ice.IceThickness = m_savedIceThickness;
            }
            atm.ASER = m_savedASER;
            m_model.NASER = m_savedNASER;
            m_model.TSER = m_savedTSER;
            atm.TBedThk = m_savedTBedThk;
            atm.PShade = m_savedPShade;
            atm.TBed = m_savedTBed;
            atm.IsUseShade = m_savedIsUseShade;
            m_model.Restart.ISRESTI = m_savedISRESTI;
            m_model.Restart.ICONTINUE = m_savedICONTINUE;
            if (temp != null)
            {
                temp.IC = m_savedIC;
                temp.ICStats = m_savedICStats;
            }
        }

        /// <summary>
        /// Closing always restores the snapshot through UnInit and clears the flag that the
        /// ice-type selection sets.
        /// </summary>
        private void frmTemperature_Closed(object sender, System.EventArgs e)
        {
            UnInit();
            this.IsDataSeriesChangedOrIceEnabled = false;
        }

        private void frmTemperature_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Shows help for the tag chosen by SetHelpTag as the form closes; e.Cancel is not set, so
        /// the close goes ahead.
        /// </summary>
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
            // Marking the event handled stops it from bubbling up to a parent control's help
            // handler.
            e.Handled = true;
        }

        /// <summary>
        /// Passes the current depth-averaged IC, one value per cell, to the online download. On
        /// success it rebuilds a vertically uniform IC from the returned row and updates TEMO and
        /// the displayed average.
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            float[][] icValues = new float[1][];
            icValues[0] = new float[this.m_model.Grid.LC];
            Array.Clear(icValues[0], 0, this.m_model.Grid.LC);

            // With no IC, the zero-filled row is passed to the download unchanged.
            if (this.m_model.TempModule.IC != null)
            {
                for (int ic = 0; ic < m_model.Grid.LC; ic++)
                {
                    Cell cell = this.m_model.Grid.Cells[ic];
                    icValues[0][ic] = 0.0f;
                    // Only layers from KL-1 up to KC-1 are averaged. For example, with KC = 4 and
                    // KL = 2, layers 1 to 3 are summed and divided by 4 - 2 + 1 = 3.
                    for (int k = cell.KL - 1; k < this.m_model.Grid.KC; k++)
                    {
                        icValues[0][ic] += this.m_model.TempModule.IC[0][ic][k];
                    }
                    icValues[0][ic] /= this.m_model.Grid.KC - cell.KL + 1;
                }
            }

            DateTime date = this.m_model.Timing.DateBegin;
            // The begin date is used as both the start and the end, and the row goes in by ref so
            // the download can replace it. On false nothing below runs and the model keeps its IC.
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
                this.m_values = new float[this.m_model.Grid.LC][];
                for (int i = 0; i < this.m_model.Grid.LC; i++)
                {
                    // Each cell's single downloaded value is copied to all KC layers, including
                    // any below the cell's KL.
                    this.m_values[i] = new float[this.m_model.Grid.KC];
                    for (int k = 0; k < this.m_model.Grid.KC; k++)
                    {
                        this.m_values[i][k] = icValues[0][i];
                    }
                }
                // The new array leaves the snapshot's IC untouched, and ICStats is cleared because
                // it described the old values.
                this.m_model.TempModule.IC = new float[1][][] { this.m_values };
                this.m_model.TempModule.ICStats = null;
                float[] avg = this.m_model.TempModule.WCAverage(this.m_model.TempModule.IC[0], -1);

                this.checkBoxNoUpdate.Checked = true;
                this.textBox5.Text = string.Format("{0}", avg[0]);

                // TEMO gets the negated magnitude of the average, so an average of 12.5 gives
                // -12.5. An ISTOPT[2] of zero becomes 4, and any other value is kept.
                this.m_model.TEMO = -Math.Abs(avg[0]);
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
        /// Collects one sample point per flow or level boundary cell that maps to a grid cell, with
        /// a value for every layer. The interpolation dialog can then spread those points over the
        /// grid as the new IC, write them to a file, or both.
        /// </summary>
        private void btnSetIC_Click(object sender, System.EventArgs e)
        {
            double xTime = this.m_model.Timing.TBEGIN;
            int nLayers = this.m_model.Grid.KC;
            List<double> xyxList = new List<double>();
            List<double> xyyList = new List<double>();
            // Each accepted point adds exactly one value to every layer list and one x and one y,
            // so all these lists stay the same length and index by point.
            List<float>[] xyzList = new List<float>[nLayers];
            for (int iLayer = 0; iLayer < nLayers; iLayer++)
            {
                xyzList[iLayer] = new List<float>();
            }

            foreach (BoundaryGroup bndFlow in this.m_model.BcGroupFlow)
            {
                // FindOpenFace is run on each flow group before its cells are read; level groups
                // are read without it.
                bndFlow.FindOpenFace();
                foreach (BcFlowCell cell in bndFlow.Cells)
                {
                    Cell cell2 = this.m_model.Grid.Cell(cell.IQS, cell.JQS);
                    if (cell2 != null)
                    {
                        int serID = cell.ICSER[2];
                        bool bAdd = false;
                        // ICSER[2] is a 1-based index into TSER, so zero, a negative value or a
                        // value past the end means no series. A series is used only when its value
                        // interpolated at TBEGIN has one entry per layer.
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
                            // Flow cells without a usable series use TEM[0] for every layer.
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
                            // Layers below KL-1 stay NaN, so they are skipped when the points are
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
                            // Each layer from KL-1 upward blends TEM[0] and TEM[1] by the depth of
                            // its centre, zp. For example, two layers of thickness 0.5 give zp =
                            // 0.25 and 0.75, so the first gets 0.75*TEM[0] + 0.25*TEM[1] and the
                            // second 0.25*TEM[0] + 0.75*TEM[1].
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

            // Every boundary cell that lies on the grid has become a point by here, since each
            // fallback sets bAdd.
            int nPoints = xyxList.Count;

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

                        // The current IC is read only to supply default values for the
                        // interpolation.
                        float[][][] IC = this.m_model.TempModule.IC;
                        // The values go into a new array, as in the download path, so the one the
                        // dialog took on opening still holds the old values for Cancel.
                        this.m_values = new float[this.m_model.Grid.LC][];
                        for (int iCell = 0; iCell < this.m_model.Grid.Cells.Count; iCell++)
                        {
                            Cell cell = this.m_model.Grid.Cells[iCell];
                            this.m_values[iCell] = new float[nLayers];
                            for (int iLayer = 0; iLayer < nLayers; iLayer++)
                            {
                                // The current IC value, or 0 when there is no IC, is passed as the
                                // interpolation default. Because IC[0] is read for every cell and
                                // layer, an existing IC must cover the whole grid.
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
                        this.m_model.TempModule.IC = new float[1][][] { this.m_values };
                        this.m_model.TempModule.ICStats = null;
                        // The follow-up matches the download path: the average is shown with the
                        // no-update box checked, TEMO is set to its negated magnitude, a zero
                        // ISTOPT[2] is raised to 4, and the restart temperature is checked.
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
                                // Each line is x,y,value with no layer number, one per non-NaN
                                // layer value. A point with several layers therefore gives several
                                // lines at the same x and y.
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
                            // A line break goes before the file name only when interpolated values
                            // were also reported.
                            outputFiles += string.Format("{0}{1}", frm.ToInterp ? "\r\n" : "", frm.FileName);
                        }
                    }

                    // The message appears only when something was interpolated or saved.
                    if (!string.IsNullOrEmpty(outputFiles))
                    {
                        MessageBox.Show("Set Values:\r\n" + outputFiles);
                    }
                }
            }
        }

        private void cbxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any change of ice type sets the flag that tells the rest of the form the series or
            // ice settings changed.
            this.IsDataSeriesChangedOrIceEnabled = true;

            // Index 0 disables series editing, and the map button is enabled only for indices 3
            // and 4.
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
            // m_relayHandler is called without a null check, so it must be assigned before the
            // button can be clicked.
            m_relayHandler(sender, e);
        }

        /// <summary>
        /// Designer components are disposed only on an explicit dispose, and the base form then
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
