using System;
using System.Linq;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    namespace Parameter
    {
        /// <summary>
        /// Class for bed sediment fraction.
        /// </summary>
        public class BedSedimentFraction : BedSediment
        {
            /// <summary>The parameter's name and description (its description in Parameters).</summary>
            static readonly string k34s = EnumHelper.GetDescription(Parameters.Bed_Frac), l34s = k34s;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model">Model instance.</param>
            public BedSedimentFraction(Model model) : base(model, Parameters.Bed_Frac)
            {
                Name = k34s;
                Desc = l34s;
                Abbr = "";

                // Fractions are stored per bed layer, so NK follows KB.
                m_NK = model.KB;
                m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            }

            /// <summary>
            /// Gets initial conditions
            /// </summary>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, MInput->NumBedLayers); when null, it is [1, MInput->NumBedLayers).</param>
            /// <returns>Values of initial condition, [NC][cellIdxLength][NK]; 
            /// [cellIdxLength][NK] are values at cell; [NK] are values at layer</returns>
            public override float[][][] GetIC(int[] cellIdx = null)
            {
                float[][][] values = null;

                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                ArrayResize.Resize3D<float>(ref values, m_NC, cellCt, m_NK);

                for (int clsIdx = 0; clsIdx < m_NC; clsIdx++)
                {
                    for (int cIdx = 0; cIdx < cellCt; cIdx++)
                    {
                        int c = cellIdx == null ? cIdx : cellIdx[cIdx];
                        // Each entry shares the layer array from FractionIC rather than copying
                        // it, so edits to the result reach the module.
                        values[clsIdx][cIdx] = m_model.SedimentModule.FractionIC[clsIdx][c];
                    }
                }
                return values;
            }

            /// <summary>
            /// Sets initial conditions
            /// </summary>
            /// <param name="values">Values of parameter at each cell and layer</param>
            public override void SetIC(float[][][] values)
            {
                m_model.SedimentModule.FractionIC = values;
            }

            /// <summary>
            /// Update IC for a cell layer
            /// </summary>
            /// <param name="value">Value to update</param>
            /// <param name="clsIdx">Class index</param>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, MInput->NumBedLayers); when null, it is [1, MInput->NumBedLayers).</param>
            /// <param name="lyrIdx">Layer index</param>
            public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
            {
                m_model.SedimentModule.FractionIC[clsIdx][cellIdx][lyrIdx] = value;
            }

            /// <summary>
            /// Returns a thickness-weighted depth average of the chosen class fractions for each
            /// cell. It returns null when mass is unavailable.
            /// </summary>
            public float[] GetTotalFractionDepthAvg(double time, int timeIdx, int ClsOpt, object level = null,
                int[] cellIdx = null)
            {
                float[] values = null;
                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                int NSXDValid = m_model.NSXDValid;

                ArrayResize.Resize1D<float>(ref values, cellCt);

                float[][] thkValues = null;

                // Thickness comes from the initial conditions at the first step and from output
                // otherwise. Here timeIdx is used as given, without time lookup.
                if (timeIdx <= 0 || m_out == null)
                {
                    thkValues = m_model.SedimentModule.ThicknessIC;
                    if (cellIdx != null)
                    {
                        thkValues = cellIdx.Select(i => m_model.SedimentModule.ThicknessIC[i]).ToArray();
                    }
                }
                else
                {
                    thkValues = m_out.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx)[0];
                }

                int clsIdxMin;
                int clsIdxMax;

                // A class option outside 1..NSXDValid selects all classes, and the fraction then
                // sums to 1 for layers with mass.
                if (ClsOpt < 1 || ClsOpt > NSXDValid)
                {  //All class                 
                    clsIdxMin = 0;
                    clsIdxMax = NSXDValid;
                }
                else
                {  //Single class
                    clsIdxMin = ClsOpt - 1;
                    clsIdxMax = ClsOpt;
                }

                float[][][] massValues = ((BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass)).GetValues(time, timeIdx, cellIdx);
                if (massValues == null)
                {
                    return null;
                }

                for (long c = 0; c < cellCt; c++)
                {
                    float[] totalFraction = new float[m_NK];

                    for (int lyrIdx = 0; lyrIdx < m_NK; lyrIdx++)
                    {
                        float totMass = 0f;
                        //get total mass for the layer
                        for (int clsIdx = 0; clsIdx < NSXDValid; clsIdx++)
                        {
                            totMass += massValues[clsIdx][c][lyrIdx];
                        }
                        //total mass is either negative, 0 or positive
                        if (totMass > 0f)
                        {
                            for (int clsIdx = clsIdxMin; clsIdx < clsIdxMax; clsIdx++)
                            {
                                totalFraction[lyrIdx] += massValues[clsIdx][c][lyrIdx] / totMass;
                            }
                        }
                        else if (totMass == 0f)
                        {
                            totalFraction[lyrIdx] = 0f;
                        }
                        else
                        {
                            totalFraction[lyrIdx] = float.NaN;
                        }
                    }
                    values[c] = VerticalAggregation.GetBedDepthAvg(m_NK, thkValues[c], totalFraction, level);
                }
                return values;
            }

            public float[] GetTotalFraction(double time, int timeIdx, int LyrOpt, int ClsOpt, object level = null,
                int[] cellIdx = null)
            {
                // Layer option -7 is handled by the depth-averaged path.
                if (LyrOpt == -7) //Depth Averaged
                {
                    return GetTotalFractionDepthAvg(time, timeIdx, ClsOpt, level, cellIdx);
                }

                float[] values = null;
                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                int NSXDValid = m_model.NSXDValid;

                ArrayResize.Resize1D<float>(ref values, cellCt);

                int lyrIdxMin;
                int lyrIdxMax;

                // A layer option outside 1..NK combines all layers, pooling their mass before
                // dividing.
                if (LyrOpt < 1 || LyrOpt > m_NK)
                {  //All layers                 
                    lyrIdxMin = 0;
                    lyrIdxMax = m_NK;
                }
                else
                {  //Single layer
                    lyrIdxMin = LyrOpt - 1;
                    lyrIdxMax = LyrOpt;
                }

                int clsIdxMin;
                int clsIdxMax;

                if (ClsOpt < 1 || ClsOpt > NSXDValid)
                {  //All class                 
                    clsIdxMin = 0;
                    clsIdxMax = NSXDValid;
                }
                else
                {  //Single class
                    clsIdxMin = ClsOpt - 1;
                    clsIdxMax = ClsOpt;
                }

                float[][][] massValues = ((BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass)).GetValues(time, timeIdx, cellIdx);
                if (massValues == null)
                {
                    return null;
                }

                // The total is reset for each cell inside the loop, so this initial value is
                // overwritten before use.
                float totMass = 0f;

                for (long c = 0; c < cellCt; c++)
                {
                    totMass = 0f;
                    for (int lyrIdx = lyrIdxMin; lyrIdx < lyrIdxMax; lyrIdx++)
                    {
                        //get total mass for the layer
                        for (int clsIdx = 0; clsIdx < NSXDValid; clsIdx++)
                        {
                            totMass += massValues[clsIdx][c][lyrIdx];
                        }
                    }
                    //total mass is either negative, 0 or positive
                    if (totMass > 0f)
                    {
                        for (int lyrIdx = lyrIdxMin; lyrIdx < lyrIdxMax; lyrIdx++)
                        {
                            for (int clsIdx = clsIdxMin; clsIdx < clsIdxMax; clsIdx++)
                            {
                                // values[c] starts at zero from Resize1D, so this sum accumulates
                                // from zero.
                                values[c] += massValues[clsIdx][c][lyrIdx] / totMass;
                            }
                        }
                    }
                    else if (totMass == 0f)
                    {
                        values[c] = 0f;
                    }
                    else
                    {
                        values[c] = float.NaN;
                    }
                }
                return values;
            }

            /// <summary>
            /// Gets time series values at cells
            /// </summary>
            /// <param name="timeIdxBegin">Time index begin</param>
            /// <param name="timeIdxEnd">Time index end</param>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, Grid.LC); when null, it is [1, Grid.LC).</param>
            /// <param name="m_diag">IODiagnostics</param>
            /// <returns>Values of [cellIdxLength][timeIdxEnd - timeIdxBegin + 1]; 
            /// [cellIdxLength] are values at cell; [timeIdxEnd - timeIdxBegin + 1] are values at time</returns>
            public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts,
                int[] cellIdx, IODiagnostic m_diag = null)
            {
                float[][][] values = null;
                double[] times = m_model.GetTimes(ID, false);
                timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
                int timeIdxCt = timeIdxEnd - timeIdxBegin + 1;
                int cellCt = cellIdx.Length;

                ArrayResize.Resize3D<float>(ref values, cellCt, timeIdxCt, 1);

                bool isOutputOpened = (m_out != null) ? m_out.IsOpened : false;

                if (!isOutputOpened && m_out != null)
                {
                    m_out.Open();
                }
                float[] values_t = null;
                if (m_diag != null)
                {
                    m_diag.Reset(timeIdxCt);
                }

                Utilities.isEscape = false;
                double tEnd = m_model.Timing.TEND;
                for (int i = 0; i < timeIdxCt; i++)
                {
                    int time = timeIdxBegin + i;
                    if (Utilities.AskToESC("Are you sure you want to stop?") || Utilities.isEscape)
                    {
                        // On cancel, the count and end index reflect the completed steps, and the
                        // remaining rows stay zero.
                        timeIdxCt = i;
                        timeIdxEnd = time - 1;
                        break;
                    }
                    double tCurrent = (times != null) ? times[time] : m_model.Timing.TBEGIN;

                    // A null result from GetTotalFraction, when mass is unavailable, leaves NaN
                    // for that step.
                    values_t = GetTotalFraction(tCurrent, time, lyrOpts.LayerOption,
                        lyrOpts.ClassOption, lyrOpts.Level, cellIdx);
                    for (int c = 0; c < cellCt; c++)
                    {
                        values[c][i][0] = (values_t != null) ? values_t[c] : float.NaN;
                    }

                    if (m_diag != null)
                    {
                        m_diag.UpdateText(timeIdxCt, i, tCurrent, tEnd);
                    }
                }
                if (m_out != null && !isOutputOpened)
                {
                    m_out.Close();
                }

                return values;
            }

            /// <summary>
            /// Gets plan view values at cells
            /// </summary>
            /// <param name="time">Simulation time in seconds</param>
            /// <param name="timeIdx">Time index value.</param>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, Grid.LC); when null, it is [1, Grid.LC).</param>
            /// <returns>Values of plan view, [1][cellIdxLength] or [1][Grid.LC]; 
            /// [cellIdxLength] are values at cell</returns>
            public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
                int[] cellIdx = null)
            {
                if (time >= 0)
                {
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }
                if (timeIdx < 0)
                {
                    timeIdx = 0;
                }

                float[][] values = new float[1][];
                values[0] = GetTotalFraction(time, timeIdx, lyrOpts.LayerOption, lyrOpts.ClassOption, lyrOpts.Level,
                    cellIdx);

                // ProcessData post-processes the single-row result in place.
                ProcessData(values, time, timeIdx, lyrOpts, cellIdx);

                return values;
            }

            /// <summary>
            /// Gets layered values at cells
            /// </summary>
            /// <param name="time">Simulation time in seconds</param>
            /// <param name="timeIdx">Time index value.</param>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, Grid.LC); when null, it is [1, Grid.LC).</param>
            /// <returns>Values of layered view, [active layer][cellIdxLength] or [active layer][Grid.LC]; 
            /// [cellIdxLength] are values at cell</returns>
            public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts,
                int[] cellIdx = null)
            {
                // A class option beyond the class count returns null, so callers must handle the
                // missing view.
                if (lyrOpts.ClassOption > m_NC)
                {
                    return null;
                }
                if (time >= 0)
                {
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }
                if (timeIdx < 0)
                {
                    timeIdx = 0;
                }

                float[][][] values = GetValues(time, timeIdx, cellIdx);

                if (lyrOpts.ClassOption > 0)
                {
                    // A positive class option returns that class's raw fractions, indexed
                    // [cell][layer].
                    return values[lyrOpts.ClassOption - 1];
                }
                else
                {
                    int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                    float[][] vals = ArrayResize.New<float>(cellCt, m_NK);
                    int[] bedTopIdx = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);
                    float[] val = null;
                    for (int k = 0; k < m_NK; k++)
                    {
                        val = GetTotalFraction(time, timeIdx, k + 1, lyrOpts.ClassOption, lyrOpts.Level, cellIdx);
                        for (int c = 0; c < cellCt; c++)
                        {
                            // Layers at or above the cell's bed top index are NaN, because they
                            // hold no bed.
                            vals[c][k] = (k >= bedTopIdx[c]) ? float.NaN : val[c];
                        }
                    }
                    return vals;
                }
            }
        }
    }
}
