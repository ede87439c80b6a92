/*
 * Serves total suspended sediment in the water column and is the base of the cohesive and
 * non-cohesive parameters. Initial conditions live in the sediment module's IC array, indexed by
 * class, cell and layer, with cohesive classes before non-cohesive ones. Saved snapshots merge the
 * SED and SND records in that same order. Time series are built either for one cell from
 * high-frequency subset files, paired with water depth and bottom elevation from the hydrodynamic
 * file, or for a list of cells from the main output through GetLayeredValues and vertical
 * aggregation. Readers are opened when needed and closed only if they were opened here.
 */
using System;
namespace EVRALIX.EFDC.Parameter
{
    public class SuspendedSediment : Parameter
    {
        public SuspendedSediment(Model model, Parameters parId) : base(model, parId)
        {
            Name = Constants.TSSName;
            Desc = Constants.TSSDesc;
            Abbr = Constants.TSSAbbrev;
            Group = Group.WaterColumn;
            m_editable = true;
            // Starts at NSXD classes. GetValues and GetValuesHF reset m_NC to NSED or NSND when
            // only one record type is found, and the field keeps that count afterwards.
            m_NC = m_model.NSXD;
            m_NK = model.Grid.KC;
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
            m_out = model.Results.OutputWC;
            m_prefixNameHF = Constants.PrefixNameWC;
            m_ValidMin = 0;
            m_3D = View3DType.VolumeWC;
        }
        public SuspendedSediment(Model model) : this(model, Parameters.TSS)
        {
        }

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            // Without a cell list, the module's own array is returned, so a caller that changes it
            // changes the initial conditions.
            if (cellIdx == null) return m_model.SedimentModule.IC;

            float[][][] f = new float[1][][];
            int cellNum = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            ArrayResize.Resize3D(ref f, m_NC, cellNum, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int l = 0; l < cellNum; l++)
                {
                    int cellId = cellIdx == null ? l : cellIdx[l];
                    // Rows are shared with IC, not copied, and the result follows the order of
                    // cellIdx.
                    f[c][l] = m_model.SedimentModule.IC[c][cellId];
                }
            }
            return f;
        }
        public override void SetIC(float[][][] values)
        {
            // Replaces the whole initial-condition array, which is indexed by class, cell and
            // layer as in UpdateCellLayerIC.
            m_model.SedimentModule.IC = values;
        }
        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            m_model.SedimentModule.IC[clsIdx][cellIdx][lyrIdx] = value;
        }


        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] results = null;
            int cellNum = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            if (timeIdx <= 0 || m_out == null)
            {
                ArrayResize.Resize3D(ref results, m_NC, cellNum, m_NK);
                // The allocation above is replaced by GetIC, so with no cell list the caller gets
                // IC itself.
                results = GetIC(cellIdx);
            }
            else if (timeIdx > 0)
            {
                float[][][] tmpData = null;
                float[][][] tmpData2 = null;

                if (m_model.IsCohesiveOn)
                    tmpData = m_out.ReadData(Parameters.SED, timeIdx, cellIdx);
                if (m_model.IsNoncohesiveOn)
                    tmpData2 = m_out.ReadData(Parameters.SND, timeIdx, cellIdx);

                if (tmpData == null && tmpData2 == null)    // not found
                    return null;
                // When only one record exists, the class count follows it; when both exist, m_NC
                // is left unchanged.
                if (tmpData == null) m_NC = m_model.NSND;
                else if (tmpData2 == null) m_NC = m_model.NSED;

                ArrayResize.Resize3D(ref results, m_NC, cellNum, m_NK);
                // Classes are laid out cohesive first. With NSED = 2 and NSND = 3, c = 0 and 1
                // come from SED and c = 2 to 4 from SND rows 0 to 2. With SND alone, m_NC is 3 and
                // SND rows are taken directly.
                for (int c = 0; c < m_NC; c++)
                {
                    if (tmpData != null && c < m_model.NSED)
                        results[c] = tmpData[c];
                    else if (tmpData2 != null)
                        results[c] = tmpData != null ? tmpData2[c - m_model.NSED] : tmpData2[c];
                }
            }
            return results;
        }

        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] results = null;

            string filePath = GetFileNameHF(isub);
            if (!System.IO.File.Exists(filePath))
                return null;

            // The reader is created only on first use, with the type matching the file prefix; the
            // constructor sets the water-column prefix, so OutputHF_WC is the one built here.
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameHYD) m_outHF = new OutputHF_HYD(m_model, filePath);
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWC) m_outHF = new OutputHF_WC(m_model, filePath);
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWQ) m_outHF = new OutputHF_WQ(m_model, filePath);

            // A reader that is already open is left open; one opened here is closed once both
            // records are read.
            bool isOpened = m_outHF.IsOpened;
            if (!isOpened) m_outHF.Open(filePath);

            float[][] tmpData = null;
            float[][] tmpData2 = null;
            tmpData = m_outHF.ReadDataHF(Parameters.SED, timeIdx, nPts, iPt, cell);
            tmpData2 = m_outHF.ReadDataHF(Parameters.SND, timeIdx, nPts, iPt, cell);

            if (!isOpened) m_outHF.Close();

            if (tmpData == null && tmpData2 == null)    // not found
                return null;
            if (tmpData == null) m_NC = m_model.NSND;
            else if (tmpData2 == null) m_NC = m_model.NSED;

            ArrayResize.Resize2D(ref results, m_NC, m_NK);
            for (int c = 0; c < m_NC; c++)
            {
                // When only non-cohesive data exists, c - NSED would be negative for the first
                // NSED classes, so the class index is used directly in that case.
                if (c < m_model.NSED && tmpData != null)
                    results[c] = tmpData[c];
                else if (tmpData2 != null)
                    results[c] = tmpData != null ? tmpData2[c - m_model.NSED] : tmpData2[c];
            }
            return results;
        }
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence,
            LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            float[][] results = null;
            // Number of snapshots requested, counting both ends: 10 to 19 gives 10.
            int snap = timeIdxEnd - timeIdxBegin + 1;
            int cid, segIdx, locIdx;
            float[][][] hfValues = null;

            // Finds the subset holding the cell and its location within it; int.MinValue means the
            // cell is in no subset.
            locIdx = Parameter.GetLocationHF(cell, m_model, out segIdx);
            if (locIdx == int.MinValue)
                return null;

            // nPts is the number of locations in that subset, and it is passed to every
            // high-frequency read below.
            int nPts = m_model.Linkage.Subsets[segIdx].Locations.Count;

            string filePath = GetFileNameHF(segIdx);
            if (!System.IO.File.Exists(filePath))
                return null;

            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameHYD) m_outHF = new OutputHF_HYD(m_model, filePath);
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWC) m_outHF = new OutputHF_WC(m_model, filePath);
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWQ) m_outHF = new OutputHF_WQ(m_model, filePath);

            bool isOpened = m_outHF.IsOpened;
            if (!isOpened) m_outHF.Open(filePath);
            else if (isClose) m_outHF.Close();
            // Times gets one entry per stored snapshot if absent; only its first entry is set
            // here, to the model's start time.
            if (m_outHF.Times == null)
                m_outHF.Times = new double[m_outHF.SnapShots];

            m_outHF.Times[0] = m_model.Timing.TBEGIN;

            if (m_outHF is OutputHF_HYD hf_hyd)
                hf_hyd.nPoints = nPts;

            // Rows are snapshots, and each row is replaced below by the aggregation result, so its
            // width is whatever AggregationByClass_HF returns.
            ArrayResize.Resize2D(ref results, snap, 3);
            hfValues = new float[snap][][];
            if (m_diag != null)
                m_diag.Reset(snap);

            Parameter p_wd = m_model.GetParameter(Parameters.WaterDepth);
            // Water depth and bottom elevation come from the hydrodynamic high-frequency file of
            // the same subset number, formatted as four digits and counted from 1.
            string pathWD = System.IO.Path.Combine(m_model.WorkPath, (Constants.PrefixNameHYD + string.Format(Constants.filter_files, Constants.sub, (segIdx + 1).ToString("D4"))));
            if (!System.IO.File.Exists(pathWD))
            {
                if (!isOpened) m_outHF.Close();
                return null;
            }

            // The water depth parameter's reader is reused across calls and is created from the
            // hydrodynamic file if absent.
            if (p_wd.OutputHF == null)
                p_wd.OutputHF = new OutputHF_HYD(m_model, pathWD);
            bool isOpen_wd = p_wd.OutputHF.IsOpened;
            if (!isOpen_wd) p_wd.OutputHF.Open(pathWD);
            else if (isClose)
            {
                if (!isOpened) m_outHF.Close();
                p_wd.OutputHF.Close();
                return null;
            }
            if (p_wd.OutputHF.Times == null)
                p_wd.OutputHF.Times = new double[p_wd.OutputHF.SnapShots];

            p_wd.OutputHF.Times[0] = m_model.Timing.TBEGIN;

            if (m_diag != null)
                m_diag.Reset(snap);
            Utilities.isEscape = false;
            for (int i = 0; i < snap; i++)
            {
                cid = i + timeIdxBegin;

                // Escape, missing depth, missing bottom or missing concentrations all end the
                // series early. snap drops to the rows done and timeIdxEnd to the last index read,
                // so starting at 10 and stopping at i = 4 gives timeIdxEnd = 13. Rows after the
                // stop stay in results as allocated.
                if ((Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape))
                {
                    snap = i;
                    timeIdxEnd = cid - 1;
                    break;
                }

                float[][] p_wds = p_wd.OutputHF.ReadDataHF(Parameters.WaterDepth, cid, nPts, locIdx, null);
                float[][] p_bot = p_wd.OutputHF.ReadDataHF(Parameters.Bottom_Elevation, cid, nPts, locIdx, null);
                if (p_wds == null) { snap = i; timeIdxEnd = cid - 1; break; }
                if (p_bot == null) { snap = i; timeIdxEnd = cid - 1; break; }
                // Reads this snapshot's class-by-layer concentrations through GetValuesHF, which
                // opens and closes its reader only if it is not already open.
                hfValues[i] = GetValuesHF(0, cid, segIdx, nPts, locIdx, cell);
                if (hfValues[i] == null) { snap = i; timeIdxEnd = cid - 1; break; }
                // The first value of each hydrodynamic read gives the depth and bottom elevation
                // used in the vertical aggregation of this snapshot.
                results[i] = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, hfValues[i], p_wds[0][0], p_bot[0][0], lyrOpts.Level, lyrOpts.ClassOption, 1);

                if (m_diag != null)
                    m_diag.UpdateText(snap, i, -1, -1, true);
            }

            // Hands back the reader's own time array through the ref argument.
            times = m_outHF.Times;

            // Readers are closed only if they were opened in this call and isClose is set.
            if (!isOpened & isClose) m_outHF.Close();
            if (!isOpen_wd & isClose) p_wd.OutputHF.Close();

            return results;
        }

        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx,
            IODiagnostic m_diag = null)
        {
            float[][][] results = null;

            // cellIdx must not be null, as its Length sets the cell count.
            int cellNum = cellIdx.Length;
            int cell, i, timeIdx;

            float[][][] values = new float[1][][];
            float[] TWDX = null;
            float[] Bottom = null;
            float WD, WL;

            bool needClose = false;

            // Records whether each reader was already open, so that only readers opened here are
            // closed at the end.
            if (m_out != null)
            {
                needClose = m_out.IsOpened;
                if (!needClose) m_out.Open();
            }

            OutputWS outputWS = m_model.Results.OutputWS;
            bool needCloseOutputWS = outputWS != null && outputWS.IsOpened;
            if (outputWS != null && !needCloseOutputWS)
                outputWS.Open();


            double[] times = m_model.Results.GetTimes(m_out, false);

            // Clamps the end to the last saved snapshot: with 50 times and a request ending at 80,
            // timeIdxEnd becomes 49.
            timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            int snap = timeIdxEnd - timeIdxBegin + 1;

            // Shaped cells by snapshots; each snapshot's row is replaced by the aggregation
            // result.
            ArrayResize.Resize3D(ref results, cellNum, snap, 3);

            double TBEGIN = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double TEND = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            Utilities.isEscape = false;
            if (m_diag != null)
                m_diag.Reset(snap);
            for (i = 0; i < snap; i++)
            {
                timeIdx = timeIdxBegin + i;

                if ((Utilities.AskToESC(Constants.MSG_ESC_TS) || Utilities.isEscape))
                {
                    snap = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                // The snapshot's time is used for the depth and bottom reads, while
                // GetLayeredValues is given -1 along with the index.
                TBEGIN = times == null ? m_model.Timing.TBEGIN : times[timeIdx];

                TWDX = m_model.Results.GetWaterDepth(TBEGIN, timeIdx, cellIdx);
                Bottom = m_model.Results.GetBottomElevation(TBEGIN, timeIdx, cellIdx);
                values[0] = GetLayeredValues(-1, timeIdx, lyrOpts, cellIdx);
                // A missing snapshot ends the series, with snap and timeIdxEnd set to the last
                // complete snapshot.
                if (values[0] == null)
                {
                    snap = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                for (int colIdx = 0; colIdx < cellNum; colIdx++)
                {
                    cell = cellIdx == null ? colIdx : cellIdx[colIdx];
                    Cell c = m_model.Grid.Cell(cell + 1);
                    // When no saved depth or bottom is available, the cell's static Depth and BELV
                    // are used.
                    WD = TWDX != null ? TWDX[colIdx] : c.Depth;
                    WL = Bottom != null ? Bottom[colIdx] : c.BELV;
                    results[colIdx][i] = VerticalAggregation.AggregationWCbyCell(m_model, c, lyrOpts.LayerOption, values[0][colIdx], WD, WL, lyrOpts.Level);
                    for (int clsIdx = 0; clsIdx < results[colIdx][i].Length; clsIdx++)
                    {
                        // Dry cells, at or below HOFF, become NaN in every aggregated slot.
                        if (WD <= m_model.HOFF) results[colIdx][i][clsIdx] = float.NaN;
                    }
                }
                if (m_diag != null)
                    m_diag.UpdateText(snap, i, TBEGIN, TEND, true);
            }

            if ((m_out != null) && !needClose) m_out.Close();
            if ((outputWS != null) && !needCloseOutputWS) outputWS.Close();

            return results;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            if (layer == null || layer.IsUserChanged)   // no need to update name
                return;
            string layerName = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);
            // Class option 0 names the total; otherwise the 1-based option picks a class from the
            // sediment module's list.
            layer.Name = (lyrOpts.ClassOption == 0 ? Constants.TableHeader_Total : m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name) + layerName;
        }
    }
}
