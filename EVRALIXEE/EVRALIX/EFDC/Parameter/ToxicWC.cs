/*
 * Supplies water-column toxic results for display. For each cell, layer and toxic class it returns
 * either the total toxic or one phase share of it, chosen by ToxOpt; the shares are dissolved,
 * DOC-bound, POC-bound and sediment-bound. GetValues takes toxic and suspended-sediment
 * concentrations from the initial conditions at the first time index, or from the water-column
 * output after that, and runs each active layer through Value. GetClassValues, GetLayeredValues
 * and GetPlanViewValues reduce that [class][cell][layer] result over classes and layers.
 * GetTimeSeriesValues repeats the reduction over a span of time indices for chosen cells, and the
 * static helpers turn ToxOpt into layer titles and units.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    public class ToxicWC : Parameter
    {
        protected int m_NSED;
        protected int m_NSND;

        /// <summary>
        /// Selects what Value returns: 0 total toxic, 1 dissolved, 2 DOC-bound, 3 bound to every
        /// non-DOC slot, 4 DOCW, 5 POCW, 6 the sediment-weighted FPOCSB average, 7 dissolved plus
        /// DOC-bound. A negative value gives 0, and any value above 7 also ends as 0 after
        /// partitioning, because the switch leaves the share at 0.
        /// </summary>
        protected int m_ToxOpt;
        public int ToxOpt
        {
            get { return m_ToxOpt; }
            set { m_ToxOpt = value; }
        }

        public ToxicWC(Model model)
            : base(model, Parameters.Toxics)
        {
            Name = "Toxics";
            Desc = "Toxics";
            Abbr = "";

            Group = Group.Toxics;
            m_editable = true;
            // m_NC and m_NK are copied here from the model's toxic class count and layer count,
            // and they size the arrays that GetValues, GetClassValues and GetPlanViewValues build.
            m_NSED = model.NSED;
            m_NSND = model.NSND;
            m_NC = model.NTOX;
            m_NK = model.Grid.KC;

            m_units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };

            m_out = model.Results.OutputWC;
            m_prefixNameHF = "W";

            m_ValidMin = 0;

            m_3D = View3DType.VolumeWC;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// The third argument indexes the cell position within SED and TOX, and the fourth indexes
        /// the grid cell in the module's DOCW and POCW arrays. L and C are 1-based layer and class
        /// numbers, and an L outside 1..m_NK falls back to the first layer.
        /// </summary>
        private double Value(float[][][] SED, float[][][] TOX, long tIdx, long cIdx, int L, int C, int Option)
        {
            double[] WFP;
            double sum, value;
            double sed;
            double pow1 = 0;
            int c = L > 0 && L <= m_NK ? L - 1 : 0;
            int tx = C - 1;
            ToxicModule tm = m_model.ToxicModule;
            int ISTOC = tm.Classes[tx].ISTOC;
            int NSEDV = m_model.NSXDValid;
            // Class arrays such as FPOCWC, FPOCSB and ITXPARW are read from offset NSED0, so with
            // cohesive sediment off, suspended class z uses entry z + NSED.
            int NSED0 = !m_model.IsCohesiveOn ? m_model.NSED : 0;
            // Options 0, 4, 5 and 6 return before partitioning, so only options 1, 2, 3 and 7 (and
            // out-of-range values) pay for the weight computation.
            if (Option < 0) return 0;
            if (Option == 0) return TOX[tx][tIdx][c];
            if (Option == 4) return tm.DOCW[cIdx][c];
            if (Option == 5)
            {
                // Below 2 the stored POCW is returned; otherwise POC is rebuilt as the sum of each
                // sediment concentration times FPOCWC. For example, concentrations 10 and 4 with
                // 0.1 and 0.5 give 1 + 2 = 3.
                if (tm.ISTPOCW < 2)
                    value = tm.POCW[cIdx][c];
                else
                {
                    value = 0; pow1 = 0;
                    for (int z = 0; z < NSEDV; z++)
                    {
                        pow1 = SED[z][tIdx][c];
                        value += (pow1) * tm.Classes[tx].FPOCWC[z + NSED0];
                    }
                }
                return value;
            }
            if (Option == 6)
            {
                // Returns the FPOCSB values weighted by each class's suspended concentration. For
                // example, 10 and 30 with 0.2 and 0.6 give (2 + 18) / 40 = 0.5.
                double ssc = 0;
                double tot = 0;
                for (int z = 0; z < NSEDV; z++)
                {
                    tot += SED[z][tIdx][c];
                    ssc += (SED[z][tIdx][c]) * tm.Classes[tx].FPOCSB[z + NSED0];
                }
                return ssc / tot;
            }


            // WFP holds one slot per suspended sediment class. A DOC slot follows at NSEDV when
            // ISTOC is 1 or 2, and a POC slot at NSEDV + 1 when ISTOC is 1; other ISTOC values add
            // no slot.
            int N = NSEDV;
            if (ISTOC > 0)
            {
                if (ISTOC == 1) N += 2;
                else if (ISTOC == 2) N += 1;
            }

            WFP = new double[N];

            // With ISTPOCW above 1 the stored POCW value for this cell and layer is zeroed before
            // partitioning and is rebuilt in the loop below.
            if (tm.ISTPOCW > 1)
                tm.POCW[cIdx][c] = 0; // remove a potential interference by sediment binary

            for (int z = 0; z < NSEDV; z++)
            {
                sed = SED[z][tIdx][c];
                sum = sed * tm.Classes[tx].FPOCWC[z + NSED0];
                // With ISTPOCW above 1, POCW is rebuilt from suspended sediment after the reset
                // above, so repeated calls for the same cell and layer give the same value.
                if (tm.ISTPOCW > 1)
                    tm.POCW[cIdx][c] += (float)sum;
                // A slot's weight is the sediment's organic-carbon share times TOXPARW. Mode 1
                // also multiplies by the concentration raised to CONPARW, using 1 when the
                // concentration is not positive so that Math.Pow never sees zero or a negative
                // base. Any other mode leaves the slot at 0.
                if (tm.Classes[tx].ITXPARW[z + NSED0] == 0)
                {
                    WFP[z] = sum * tm.Classes[tx].TOXPARW[z + NSED0];
                }
                else if (tm.Classes[tx].ITXPARW[z + NSED0] == 1)
                {
                    value = tm.Classes[tx].CONPARW[z + NSED0];
                    pow1 = sed > 0 ? Math.Pow(sed, value) : 1;
                    WFP[z] = pow1 * sum * tm.Classes[tx].TOXPARW[z + NSED0];
                }
            }

            if ((ISTOC == 1) || (ISTOC == 2))
            {
                int ix = NSEDV; // DOC index
                // The DOC slot uses the same two modes, with the first TOXPARWC and CONPARWC
                // entries and DOCW as the base concentration.
                if (tm.Classes[tx].ITXPARWC[0] == 0)
                {
                    WFP[ix] = (tm.DOCW[cIdx][c]) * tm.Classes[tx].TOXPARWC[0];
                }
                else if (tm.Classes[tx].ITXPARWC[0] == 1)
                {
                    value = tm.Classes[tx].CONPARWC[0];
                    pow1 = tm.DOCW[cIdx][c] > 0 ? Math.Pow(tm.DOCW[cIdx][c], value) : 1;
                    WFP[ix] = pow1 * (tm.DOCW[cIdx][c]) * tm.Classes[tx].TOXPARWC[0];
                }
            }
            if (ISTOC == 1)
            {
                int ix = NSEDV + 1; // POC index
                if (tm.Classes[tx].ITXPARWC[1] == 0)
                {
                    // The POC slot uses POCW as its base concentration, with the second
                    // coefficient set.
                    WFP[ix] = (tm.POCW[cIdx][c]) * tm.Classes[tx].TOXPARWC[1];
                }
                else if (tm.Classes[tx].ITXPARWC[1] == 1)
                {
                    value = tm.Classes[tx].CONPARWC[1];
                    pow1 = tm.POCW[cIdx][c] > 0 ? Math.Pow(tm.POCW[cIdx][c], value) : 1;
                    WFP[ix] = pow1 * (tm.POCW[cIdx][c]) * tm.Classes[tx].TOXPARWC[1];
                }
            }

            // Each normalized slot is weight / (1 + total weight) and the dissolved share is 1 /
            // (1 + total), so all shares sum to 1. Example: one linear sediment slot with sed 10,
            // FPOCWC 0.5 and TOXPARW 0.2 has weight 1; a total of 1 gives a dissolved share of 0.5
            // and a particulate share of 0.5.
            sum = 0;
            for (int z = 0; z < N; z++) sum += WFP[z];

            value = 0;
            for (int z = 0; z < N; z++)
            {
                WFP[z] = WFP[z] / (1 + sum);
                value += WFP[z];
            }

            double frac = 0;
            // Option 3 sums every slot except the DOC slot, that is the sediment slots plus the
            // POC slot when present.
            switch (Option)
            {
                case 1:
                    frac = 1 / (1 + sum);  // Fraction Toxic: dissolved FPDTW
                    break;
                case 2:
                    frac = ISTOC == 1 || ISTOC == 2 ? WFP[NSEDV] : 0; // Fraction Associated with DOC: FPDOCTW0
                    break;
                case 3:
                    frac = 0;     // Fraction Associated with Suspended Organic Particles: FPOCTW0
                    for (int z = 0; z < N; z++)
                        if (z != NSEDV)
                            frac += WFP[z];
                    break;
                // Option 7 adds the dissolved share and the DOC share; without a DOC slot it
                // equals option 1.
                case 7: // Total Freely Dissolved: FPMDOCTW0
                    double poc = ISTOC == 1 || ISTOC == 2 ? WFP[NSEDV] : 0; // Fraction Associated with DOC: FPDOCTW0
                    frac = 1 / (1 + sum) + poc;
                    break;
            }
            // The result is the total toxic at this position and layer times the chosen share.
            // With TOX 8 in the example above, options 1 and 3 each give 4.
            return TOX[tx][tIdx][c] * frac;
        }

        /// <summary>
        /// Stores the given array itself as the toxic initial conditions, so later edits to the
        /// caller's array show through IC and through GetValues at the first time index.
        /// </summary>
        public override void SetIC(float[][][] values)
        {
            m_model.ToxicModule.IC = values;
        }

        /// <summary>
        /// Indexes follow the [class][cell][layer] layout that GetValues reads from IC.
        /// </summary>
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            m_model.ToxicModule.IC[clsIdx][cellIdx][lyrIdx] = value;
        }

        /// <summary>
        /// Returns a [class][cell][layer] array covering all grid cells, or the cells of cellIdx in
        /// their given order. It returns null when neither the initial conditions nor ready output
        /// supply both the toxic and the sediment inputs.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] SED = null;
            float[][][] TOX = null;
            float[][][] aValues = null;
            ArrayResize.Resize3D<float>(ref aValues, m_NC, LC, m_NK);

            // A non-negative time is mapped to an output time index that replaces timeIdx. With no
            // output file the index becomes -1 and is then clamped to 0, which selects the initial
            // conditions.
            if (time >= 0 && time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            int N0 = !m_model.IsCohesiveOn ? m_model.NSED : 0;
            if (timeIdx <= 0)
            {
                // For a cell subset, IC rows are gathered by grid cell id. Each row is assigned by
                // reference, so SED and TOX share rows with the module arrays rather than copying
                // them. Sediment rows start at offset N0, matching NSED0 in Value.
                if (cellIdx != null)
                {
                    ArrayResize.Resize3D<float>(ref TOX, m_NC, LC, m_NK);
                    ArrayResize.Resize3D<float>(ref SED, m_model.NSXDValid, LC, m_NK);
                    for (int j = 0; j < LC; j++)
                    {
                        int id = cellIdx == null ? j : cellIdx[j];
                        for (int i = 0; i < m_model.NSXDValid; i++)
                            SED[i][j] = m_model.SedimentModule.IC[i + N0][id];

                        for (int i = 0; i < m_model.NTOX; i++)
                            TOX[i][j] = m_model.ToxicModule.IC[i][id];
                    }
                }
                else
                {
                    SED = m_model.SedimentModule.IC;
                    TOX = m_model.ToxicModule.IC;
                }
            }
            else if (m_model.Results.IsOutputWCReady)
            {
                // Later indices read toxics from water-column output and suspended sediment from
                // the TSS parameter for the same time and cells. Both are then indexed by position
                // in cellIdx, not by grid id.
                TOX = m_out.ReadData(Parameters.Toxics, timeIdx, cellIdx);
                SED = ((SuspendedSediment)m_model.GetParameter(Parameters.TSS)).GetValues(time, timeIdx, cellIdx);
            }

            if (SED == null || TOX == null) return null;

            for (int j = 0; j < LC; j++)
            {
                int id = cellIdx == null ? j : cellIdx[j];
                // Only layers from the cell's bottom active layer KL up to KC are computed. Value
                // receives j for the SED/TOX position, id for DOCW/POCW, and 1-based layer and
                // class numbers.
                for (int k = m_model.Grid.Cells[id].KL - 1; k < m_model.Grid.KC; k++)
                {
                    for (int i = 0; i < m_model.NTOX; i++) // classes
                    {
                        aValues[i][j][k] = (float)Value(SED, TOX, j, id, k + 1, i + 1, m_ToxOpt);
                    }
                }
            }

            return aValues;
        }

        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            // ClassOption must lie in 0..m_NC here: 0 sums the classes and a positive value picks
            // one class. The single [cell][layer] plane of the result is returned.
            if (values == null || lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > m_NC) return null;

            return GetClassValues(values, lyrOpts.ClassOption, cellIdx)[0];
        }

        public override float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null)
        {
            // Collapses the class dimension into one. A positive clsOpt copies class clsOpt - 1, 0
            // sums the non-NaN classes, and -1 divides that sum by their count. Example: 2, NaN
            // and 4 give 6 for 0 and 3 for -1; if every class is NaN, 0 gives 0 and -1 gives NaN
            // from 0 / 0.
            if (values == null || clsOpt < -1 || clsOpt > m_NC) return null;

            int idx;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] newValues = ArrayResize.New<float>(1, LC, m_NK);
            int id = 0;

            for (int j = 0; j < LC; j++)
            {
                id = (cellIdx == null ? j : cellIdx[j]);
                for (int k = m_model.Grid.Cells[id].KL - 1; k < m_NK; k++)
                {
                    newValues[0][j][k] = 0;
                    if (clsOpt > 0)
                    {
                        newValues[0][j][k] = values[clsOpt - 1][j][k];
                    }
                    else
                    {
                        idx = 0;
                        for (int i = 0; i < m_NC; i++)
                        {
                            if (!float.IsNaN(values[i][j][k]))
                            {
                                newValues[0][j][k] += values[i][j][k];
                                idx++;
                            }
                        }
                        if (clsOpt == -1)
                            newValues[0][j][k] /= idx;
                    }
                }
            }
            return newValues;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] hElevs = null;
            // Layer options -2 and -3 need water depth, and -3 also needs bottom elevation; if
            // either read returns null, no map is built.
            if (lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == -3)
            {
                hElevs = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                if (hElevs == null) return null;
            }

            float[] belvElevs = null;
            if (lyrOpts.LayerOption == -3)
            {
                belvElevs = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
                if (belvElevs == null) return null;
            }

            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            // GetValues receives the same time and repeats the time-to-index mapping on its own.
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            if (values == null) return null;

            int cId;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] newValues = new float[m_NC][];
            float[][] float33;

            // Each class is first reduced over its layers per cell by the chosen layer option,
            // keeping the first element of the aggregation result. AggregationByClass then
            // combines the classes according to ClassOption.
            for (int i = 0; i < m_NC; i++)
            {
                newValues[i] = new float[LC];
                for (int j = 0; j < LC; j++)
                {
                    cId = (cellIdx == null ? j : cellIdx[j]);
                    Cell cell = m_model.Grid.Cells[cId];
                    if (lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == -3)
                        newValues[i][j] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values[i][j], hElevs[j], belvElevs != null ? belvElevs[j] : 0, lyrOpts.Level)[0];
                    else
                        newValues[i][j] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values[i][j], 0, 0, lyrOpts.Level)[0];
                }
            }

            float33 = new float[1][];
            float33[0] = VerticalAggregation.AggregationByClass(newValues, lyrOpts.ClassOption);

            // Cells whose water depth is at or below HOFF become NaN. This check only runs when
            // depths were read, that is for layer options -2 and -3.
            for (int j = 0; j < LC; j++)
                float33[0][j] = hElevs != null ? (hElevs[j] <= m_model.HOFF ? float.NaN : float33[0][j]) : float33[0][j];

            return float33;
        }

        /// <summary>
        /// cellIdx must not be null, since its Length sizes the result. The result is [cell][time
        /// step][values]; each step is filled by vertical aggregation or, for layer option -4, by a
        /// boundary withdrawal value in slot 0.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] TSValue = null;

            int LC = cellIdx.Length;
            int id, TC;
            float[][][] float33 = new float[1][][];
            float[] hElevs = null;
            float[] belvElevs = null;
            float depth, belvElev;
            // Output files are opened only if they are closed, and only those opened here are
            // closed before returning, so the caller's open state is left as it was.
            bool IsOpen = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !IsOpen)
                m_out.Open(false);

            OutputWS outWS = m_model.Results.OutputWS;
            bool isOpenWS = outWS != null && outWS.IsOpened;
            if (outWS != null && !isOpenWS)
                outWS.Open(false);

            double[] tValues = m_model.GetTimes(ID);

            // timeIdxEnd is clamped to the last stored time and passed back through ref. For
            // example, begin 5 and end 20 with 12 stored times give end 11 and TC 7.
            timeIdxEnd = tValues == null ? timeIdxEnd : Math.Min(timeIdxEnd, tValues.Length - 1);
            TC = timeIdxEnd - timeIdxBegin + 1;

            ArrayResize.Resize3D<float>(ref TSValue, LC, TC, 3);

            double time = tValues == null ? m_model.Timing.TBEGIN : tValues[timeIdxBegin];
            double timeEnd = tValues == null ? m_model.Timing.TEND : tValues[timeIdxEnd];

            Utilities.isEscape = false;
            if (m_diag != null) m_diag.Reset(TC);
            for (int tc = 0; tc < TC; tc++)
            {
                int tidx = timeIdxBegin + tc;
                // On escape, TC and timeIdxEnd are cut back to the last completed step, so the
                // caller learns how far the series got.
                if (Utilities.AskToESC("Toxic time series") && Utilities.isEscape)
                {
                    TC = tc;
                    timeIdxEnd = tidx - 1;
                    break;
                }

                time = tValues == null ? m_model.Timing.TBEGIN : tValues[tidx];
                hElevs = m_model.Results.GetWaterDepth(time, tidx, cellIdx);
                belvElevs = null;
                if (lyrOpts.LayerOption == -3)
                    belvElevs = m_model.Results.GetBottomElevation(-1, tidx, cellIdx);
                // Option -4 reads the layered values of the BCGroup boundary cells and reduces
                // them with GetValue_Withdrawal to one value. That value goes into slot 0 of every
                // requested cell for this step, while the other slots keep their allocated values.
                // A failed read ends the series at the previous step.
                if (lyrOpts.LayerOption == -4)
                {
                    int[] bcCells = GetBCCells(m_model, BCGroup);
                    float[][] float22 = GetLayeredValues(-1, tidx, lyrOpts, bcCells);
                    if (float22 == null)
                    {
                        TC = tc;
                        timeIdxEnd = tidx - 1;
                        break;
                    }
                    float backValue = GetValue_Withdrawal(m_model, time, BCGroup, tidx, float22);

                    for (int lc = 0; lc < LC; lc++)
                    {
                        id = cellIdx == null ? lc : cellIdx[lc];
                        Cell cell = m_model.Grid.Cells[id];
                        depth = hElevs == null ? cell.Depth : hElevs[lc];
                        TSValue[lc][tc][0] = backValue;
                        for (int nc = 0; nc < TSValue[lc][tc].Length; nc++)
                            if (depth <= m_model.HOFF) TSValue[lc][tc][nc] = float.NaN;
                    }
                }
                else
                {
                    // Passing time -1 makes GetLayeredValues use tidx directly, with no
                    // time-to-index mapping.
                    float33[0] = GetLayeredValues(-1, tidx, lyrOpts, cellIdx);

                    if (float33[0] == null)
                    {
                        if (m_out != null && !IsOpen) m_out.Close();
                        if (outWS != null && !isOpenWS) outWS.Close();
                        return null;
                    }

                    for (int lc = 0; lc < LC; lc++)
                    {
                        id = cellIdx == null ? lc : cellIdx[lc];
                        Cell cell = m_model.Grid.Cells[id];
                        depth = hElevs == null ? cell.Depth : hElevs[lc];
                        belvElev = belvElevs != null ? belvElevs[lc] : (hElevs == null ? cell.BELV : hElevs[lc]);
                        // Aggregation replaces this step's row with the returned array, and a cell
                        // at or below HOFF depth gets NaN in every slot.
                        TSValue[lc][tc] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, float33[0][lc], depth, belvElev, lyrOpts.Level);
                        for (int nc = 0; nc < TSValue[lc][tc].Length; nc++)
                            if (depth <= m_model.HOFF) TSValue[lc][tc][nc] = float.NaN;

                    }
                }

                if (m_diag != null) m_diag.UpdateText(TC, tc, time, timeEnd, true);
            }
            // This close also runs after an escape or a failed boundary read breaks the loop.
            if (m_out != null && !IsOpen) m_out.Close();
            if (outWS != null && !isOpenWS) outWS.Close();
            return TSValue;
        }

        /// <summary>
        /// Maps a ToxOpt value to a display name and a pair of units. Options 1 to 7 append the
        /// concentration unit label; 4 and 5 use mg/L, 6 is dimensionless and the rest use µg/L. An
        /// unknown option gives an empty name with µg/L units.
        /// </summary>
        public static string GetToxOpt(int toxOpt, out Units[] units)
        {
            string unitType = " " + EVRALIX.Units.UNIT_CONC;
            string name = "";
            units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };
            switch (toxOpt)
            {
                case 0: name = "Total Toxic"; units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() }; break;
                case 1: name = "Dissolved Toxic" + unitType; units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() }; break;
                case 2: name = "Total Toxics Assoc w/ DOC" + unitType; units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() }; break;
                case 3: name = "Total Toxics Assoc w/ Susp Org" + unitType; units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() }; break;
                case 4: name = "Susp Org Tox Conc" + unitType; units = new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() }; break;
                case 5: name = "DOC conc" + unitType; units = new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() }; break;
                case 6: name = "avg POC asoc w/ SS" + unitType; units = new Units[2] { new UnitDimensionless(), new UnitDimensionless() }; break;
                case 7: name = "Total Toxics on Suspended Organic and in Water" + unitType; units = new Units[2] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() }; break;
            }
            return name;
        }

        /// <summary>
        /// Builds a title from the option label, then the class suffix, then the layer suffix
        /// unless noLayer is set. sunits is always overwritten: the density unit for options 4 and
        /// 5, an empty string for 6, and the concentration unit otherwise. Layer 1..KC adds " Layer
        /// n", 0 adds " (General Layers)", -7 adds " (Surface)", and any other value adds nothing.
        /// </summary>
        public static string GetLayerName(Model model, int toxOpt, int lyrIdx, int clsIdx, ref string sunits, bool noLayer = false)
        {
            string name = "";
            string CLASS = "CLASS";
            sunits = EVRALIX.Units.UNIT_CONC;
            if (toxOpt == 0)
            {
                name = "Total Toxic";
                sunits = EVRALIX.Units.UNIT_CONC;
            }
            else if (toxOpt == 1)
            {
                name = "Dissolved Toxic" + CLASS;
                sunits = EVRALIX.Units.UNIT_CONC;
            }
            else if (toxOpt == 2)
            {
                name = "Total Toxics Assoc w/ DOC" + CLASS;
                sunits = EVRALIX.Units.UNIT_CONC;
            }
            else if (toxOpt == 3)
            {
                name = "Total Toxics Assoc w/ Susp Org" + CLASS;
                sunits = EVRALIX.Units.UNIT_CONC;
            }
            else if (toxOpt == 4)
            {
                name = "Susp Org Tox Conc" + CLASS;
                sunits = EVRALIX.Units.UNIT_DENS;
            }
            else if (toxOpt == 5)
            {
                name = "DOC conc" + CLASS;
                sunits = EVRALIX.Units.UNIT_DENS;
            }
            else if (toxOpt == 6)
            {
                name = "avg POC asoc w/ SS" + CLASS;
                sunits = "";
            }
            else if (toxOpt == 7)
            {
                name = "Total Toxics on Suspended Organic and in Water" + CLASS;
                sunits = EVRALIX.Units.UNIT_CONC;
            }
            // clsIdx 0 appends "(Out)". A positive value appends the class number and name in
            // parentheses. Negative values append nothing.
            if (clsIdx == 0)
            {
                name += " (Out)";
            }
            else if (clsIdx > 0)
            {
                name += " (" + clsIdx.ToString() + " : " + model.ToxicModule.Classes[clsIdx - 1].Name + ")";
            }

            if (!noLayer)
            {
                if (lyrIdx > 0 && lyrIdx <= model.Grid.KC)
                {
                    name += string.Format(" Layer {0}", lyrIdx);
                }
                else if (lyrIdx == 0)
                    name += " (General Layers)";
                else if (lyrIdx == -7)
                    name += " (Surface)";
            }

            return name;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // sunits starts as the display abbreviation, but GetLayerName always replaces it.
            string sunits = DisplayUnits.Abbr;
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            if (layer == null) return;
            layer.ToxicOption = m_ToxOpt;

            // Name, format and units are set only when the user has not edited the layer, so user
            // changes survive a rebuild; ToxicOption is set either way. LayerOption is passed as
            // the layer index and ClassOption as the class index.
            if (!layer.IsUserChanged)
            {
                layer.Name = GetLayerName(m_model, m_ToxOpt, lyrOpts.LayerOption, lyrOpts.ClassOption, ref sunits);
                layer.Format = "0.00E+00";
                layer.LayerUnits = sunits;
            }
        }
    }
}
