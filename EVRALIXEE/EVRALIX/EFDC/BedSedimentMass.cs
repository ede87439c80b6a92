/*
 * Supplies bed sediment mass per class, cell and bed layer. Values come from the sediment module's
 * initial condition at the first step or when no output is attached, and from whichever ZLJ, bed
 * or water column output is ready at later steps. GetTimeSeriesValues calls GetCellValues once per
 * step and collapses the result by layer and then by class. The plan and layered views build on
 * the base class and divide by 1000. GetIC hands out a deep copy, while SetIC and
 * UpdateCellLayerIC write into the sediment module's MassIC array itself.
 */
using System;
using System.Linq;
using EVRALIX.EFDC;
using System.Collections.Concurrent;

namespace EVRALIX.EFDC
{
    namespace Parameter
    {
        /// <summary>
        /// Class for bed sediment mass.
        /// </summary>
        public class BedSedimentMass : BedSediment
        {
            /// <summary>The parameter's name and description (its description in Parameters).</summary>
            static readonly string kgs = EnumHelper.GetDescription(Parameters.Bed_Mass), lgs = kgs;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model">Model instance.</param>
            public BedSedimentMass(Model model) : base(model, Parameters.Bed_Mass)
            {
                Name = kgs;
                Desc = lgs;
                Abbr = "";
                // Mass has one value per bed layer, so the layer count follows the model's KB;
                // m_NC is not set here and keeps the value the base class gives it.
                m_NK = model.KB;

                m_units = new Units[] { new ArealDensityKilogramPerSqMeter(), new ArealDensityKilogramPerSqMeter() };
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
                // Callers that edit the returned arrays, or the rows picked out below, work on a
                // deep clone and cannot change the stored initial condition; only SetIC and
                // UpdateCellLayerIC write to it.
                float[][][] ICValues = DeepCopyByExpressionTrees.DeepClone(
                        m_model.SedimentModule.MassIC);

                if (cellIdx == null)
                {
                    return ICValues;
                }
                else
                {
                    // For a subset, row c of each class becomes the cloned layer array of cell
                    // cellIdx[c], replacing the row Resize3D allocated; for example, cellIdx {4,
                    // 9} gives values[k][0] from cell 4 and values[k][1] from cell 9.
                    int cellCt = cellIdx.Length;
                    float[][][] values = null;
                    ArrayResize.Resize3D<float>(ref values, m_NC, cellCt, m_NK);

                    for (int clsIdx = 0; clsIdx < m_NC; clsIdx++)
                    {
                        for (int c = 0; c < cellCt; c++)
                        {
                            int cell = cellIdx[c];
                            values[clsIdx][c] = ICValues[clsIdx][cell];
                        }
                    }
                    return values;
                }
            }

            /// <summary>
            /// Sets initial conditions
            /// </summary>
            /// <param name="values">Values of parameter at each cell and layer</param>
            public override void SetIC(float[][][] values)
            {
                // The array reference is stored as given, so later edits the caller makes to
                // values show up in the model, and its [class][cell][layer] shape must match what
                // GetIC and UpdateCellLayerIC index.
                m_model.SedimentModule.MassIC = values;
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
                // Here cellIdx is a single cell index, not an array; the write goes straight into
                // MassIC, so an array taken from GetIC earlier keeps the old value.
                m_model.SedimentModule.MassIC[clsIdx][cellIdx][lyrIdx] = value;
            }

            /// <summary>
            /// Gets values at all cells
            /// </summary>
            /// <param name="time">Simulation time in seconds</param>
            /// <param name="timeIdx">Time index value.</param>
            /// <param name="cellIdx">Cell index array. 
            /// Order is cell sequence number [1, Grid.LC); when null, it is [1, Grid.LC).</param>
            /// <returns>Values of each cells and layers, [NC][cellIdxLength][NK] or [NC][Grid.LC][NK]; 
            /// [cellIdxLength][NK] are values at cell; [NK] are values at layer</returns>
            public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
            {
                float[][][] values = null;
                float[][][] valuesSnd = null;
                float[][][] valuesSed = null;

                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                ArrayResize.Resize3D<float>(ref values, m_NC, cellCt, m_NK);

                // A non-negative time is mapped to an output record index; with no output attached
                // the index becomes -1, which the next test treats like the first step.
                if (time >= 0)
                {
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }

                //First time step. Use IC
                if (timeIdx <= 0 || m_out == null)
                {
                    values = GetIC(cellIdx);
                }
                else
                {
                    if (timeIdx > 0)
                    {
                        // ZLJ output is read only when the ZLJ option is on and its output is
                        // ready; otherwise bed output and then water column output are tried in
                        // that order.
                        if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
                        {
                            values = ((OutputBedZLJ)m_out).ReadCellBedOut(ID, timeIdx, cellIdx);
                        }
                        else
                        {
                            if (m_model.Results.IsOutputBedReady)
                            {
                                // Bed output already gives the full per-class array, so it is
                                // returned without the merge below.
                                return ((OutputBedOrg)m_out).GetCellBedMass(timeIdx, cellIdx);
                            }
                            else if (m_model.Results.IsOutputWCReady)
                            {
                                // Water column output holds cohesive and noncohesive bed mass as
                                // separate sets; either may come back null, and the merge copies
                                // whichever is present.
                                valuesSed = ((OutputWC)m_out).ReadCellData(Parameters.Bed_MassSed, timeIdx, cellIdx);
                                valuesSnd = ((OutputWC)m_out).ReadCellData(Parameters.Bed_MassSnd, timeIdx, cellIdx);
                            }

                            // Null tells callers such as GetTimeSeriesValues that no mass exists
                            // at this step.
                            if (valuesSed == null && valuesSnd == null)
                            {
                                return null;
                            }
                            else
                            {
                                for (long cellIdx0 = 0; cellIdx0 < cellCt; cellIdx0++)
                                {
                                    if (valuesSed != null)
                                    {
                                        for (int clsIdx = 0; clsIdx < m_NSED; clsIdx++)
                                        {
                                            for (int lyrIdx = 0; lyrIdx < m_NK; lyrIdx++)
                                            {
                                                values[clsIdx][cellIdx0][lyrIdx] = valuesSed[clsIdx][cellIdx0][lyrIdx];
                                            }
                                        }
                                    }
                                    if (valuesSnd != null)
                                    {
                                        for (int clsIdx = 0; clsIdx < m_NSND; clsIdx++)
                                        {
                                            for (int lyrIdx = 0; lyrIdx < m_NK; lyrIdx++)
                                            {
                                                // Noncohesive classes follow the cohesive ones, so
                                                // with m_NSED = 2, noncohesive class 0 lands in slot
                                                // 2; slots with no data keep what Resize3D left
                                                // there.
                                                values[clsIdx + m_NSED][cellIdx0][lyrIdx] = valuesSnd[clsIdx][cellIdx0][lyrIdx];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return values;
            }

            public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts,
                int[] cellIdx, IODiagnostic m_diag = null)
            {
                float[][][] values = null;
                double[] times = m_model.GetTimes(ID, false);
                // The end index is clamped to the last stored time and handed back through ref;
                // for example, begin 5 and end 20 with 11 times gives end 10 and 6 steps.
                timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
                int timeIdxCt = timeIdxEnd - timeIdxBegin + 1;
                // cellIdx must be given here, since its length sets the cell count.
                int cellCt = cellIdx.Length;
                float[][][] allValues = null;
                int[] bedTopIdx = null;
                float[][] thick = null;
                // conv is handed to AggregationByClass; the plan and layered views below divide by
                // the same 1000 themselves.
                float conv = 1000f;

                // Each cell gets three slots per step, but only slot 0 is filled below.
                ArrayResize.Resize3D<float>(ref values, cellCt, timeIdxCt, 3);

                // isOutputOpened records whether the output was already open, so every exit closes
                // it only when this method opened it.
                bool isOutputOpened = (m_out != null) ? m_out.IsOpened : false;

                if (!isOutputOpened && m_out != null)
                {
                    m_out.Open();
                }

                Utilities.isEscape = false;
                if (m_diag != null)
                {
                    m_diag.Reset(timeIdxCt);
                }
                for (int i = 0; i < timeIdxCt; i++)
                {
                    int time = timeIdxBegin + i;
                    // Without stored times, every step is evaluated at TBEGIN and only the index
                    // changes.
                    double tCurrent = (times != null) ? times[time] : m_model.Timing.TBEGIN;
                    double tEnd = m_model.Timing.TEND;
                    // On escape, the counts shrink to the steps already finished, and the caller
                    // sees the shortened end through timeIdxEnd.
                    if (Utilities.AskToESC("Are you sure you want to stop?") || Utilities.isEscape)
                    {
                        timeIdxCt = i;
                        timeIdxEnd = time - 1;
                        break;
                    }
                    // Bed top is read only for layer options 0 and -2, and thickness only for 0,
                    // -5, -6 and -8; otherwise they stay null when passed to
                    // AggregationBedByLayer. Because lyrOpts is fixed for the loop, each is read
                    // on every step or never.
                    if (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -2) //Bed Contents and layer time varying
                    {
                        bedTopIdx = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(tCurrent, time, cellIdx);
                    }
                    if (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -5 || lyrOpts.LayerOption == -6 || lyrOpts.LayerOption == -8)
                    {
                        thick = ((BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick)).GetCellValues(tCurrent, time, cellIdx)[0];
                    }
                    allValues = GetCellValues(tCurrent, time, cellIdx);
                    // One step without mass makes the whole series null, after closing any output
                    // this method opened.
                    if (allValues == null)
                    {
                        if (m_out != null && !isOutputOpened)
                        {
                            m_out.Close();
                        }
                        return null;
                    }

                    float[][][] bedAggVals = VerticalAggregation.AggregationBedByLayer(m_model, lyrOpts.LayerOption, lyrOpts.Level,
                        bedTopIdx, allValues, thick, cellIdx);
                    // Mass is first collapsed over layers by the layer option, then over classes
                    // by the class option, leaving one value per cell in aggVals[c][0].
                    float[][] aggVals = VerticalAggregation.AggregationByClass(m_model, bedAggVals, lyrOpts.ClassOption, conv, cellIdx);

                    for (int c = 0; c < cellCt; c++)
                    {
                        values[c][i][0] = aggVals[c][0];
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

            public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
                int[] cellIdx = null)
            {
                if (time >= 0)
                {
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }
                // Negative indices, including -1 when no output is attached, fall back to index 0.
                if (timeIdx < 0)
                {
                    timeIdx = 0;
                }

                // These values use the caller's class option; a second call below with class
                // option 0 gives the all-class value used as the validity test.
                float[][] values = base.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
                if (values == null)
                {
                    return null;
                }

                LayerOptions tmpLyrOpts = new LayerOptions();
                tmpLyrOpts.ClassOption = 0;
                tmpLyrOpts.LayerOption = lyrOpts.LayerOption;
                tmpLyrOpts.Level = lyrOpts.Level;
                // Only the sign of these values is checked, so they are not divided by 1000.
                float[] thick = base.GetPlanViewValues(time, timeIdx, tmpLyrOpts, cellIdx)[0];
                int[] bedTopIdx = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);
                for (int c = 0; c < values[0].Length; c++)
                {
                    // Each value is divided by 1000 before the checks below.
                    values[0][c] /= 1000f;

                    // !(x >= 0) is true for negative values and for NaN, so both hide the cell;
                    // the layer test hides layers above the bed top except under ZLJ, so layer
                    // option 3 with bed top 2 gives NaN.
                    if (!(thick[c] >= 0) || ((lyrOpts.LayerOption > bedTopIdx[c]) && !m_model.SedimentModule.IsSedZLJ))
                    {
                        values[0][c] = float.NaN;
                    }
                }

                return values;
            }

            public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts,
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

                float[][] values = base.GetLayeredValues(time, timeIdx, lyrOpts, cellIdx);
                // Every row is divided by 1000, as in the plan view; the cell count of row 0 is
                // used for every layer, so all rows must hold the same number of cells.
                for (int k = 0; k < values.Length; k++)
                {
                    for (int c = 0; c < values[0].Length; c++)
                    {
                        values[k][c] /= 1000f;
                    }
                }
                return values;
            }
        }
    }
}
