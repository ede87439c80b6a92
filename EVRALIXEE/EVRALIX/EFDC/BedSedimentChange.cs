using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    namespace Parameter
    {
        /// <summary>
        /// Class for total bed sediment change.
        /// </summary>
        public class BedSedimentChange : BedSediment
        {
            /// <summary>The parameter's name and description (its description in Parameters) and abbreviation.</summary>
            static readonly string mds = EnumHelper.GetDescription(Parameters.Bed_Change), zds = mds, wds = "";

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model">Model instance.</param>
            public BedSedimentChange(Model model) : base(model, Parameters.Bed_Change)
            {
                // Name, Desc and Abbr are set from base-class members; the constructor only picks
                // which ones this parameter shows.
                Name = mds;
                Desc = zds;
                Abbr = wds;

                // Bed change is a single value per cell, so there is one class and one layer, and
                // results fill only values[0][c][0].
                m_NC = 1;
                m_NK = 1;
                m_3D = View3DType.BottomShade;
                // Meters come first in the unit list, so converted values start from a meter-based
                // result.
                m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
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
            public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
            {
                if (time >= 0)
                {
                    // A non-negative time takes priority over the supplied index. With no output
                    // file the index becomes -1, which is then clamped to 0.
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }
                if (timeIdx < 0)
                {
                    // A negative index is clamped to 0, which sends the call down the
                    // bottom-elevation branch below.
                    timeIdx = 0;
                }

                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                float[][][] values = ArrayResize.New<float>(1, cellCt, m_NK);

                // The thickness-based delta is used only for a saved time step when morphology is
                // off. In every other case the change is the bed elevation minus the initial BELV.
                if (timeIdx > 0 && m_out != null && !(m_model.IsMorphologyOn))
                {
                    float[][][] thick = ((BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick)).GetValues(time, timeIdx, cellIdx);
                    int[] bedTopIdx = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);

                    float[] thickAll = new float[cellCt];
                    // If thickness is missing, thickAll stays all zeros and GetBedDelta still runs
                    // with those zeros.
                    if (thick != null && thick[0] != null && thick[0][0] != null)
                    {
                        int thickClsCt = thick[0][0].Length;
                        for (int c = 0; c < cellCt; c++)
                        {
                            thickAll[c] = 0f;
                            for (int clsIdx = 0; clsIdx < thickClsCt; clsIdx++)
                            {
                                // Thickness is summed over the last index, giving one total per
                                // cell. For example, 0.1 and 0.25 give 0.35.
                                thickAll[c] += thick[0][c][clsIdx];
                            }
                        }
                    }
                    float[] delta = m_model.SedimentBed.GetBedDelta(time, timeIdx, cellIdx, thickAll, bedTopIdx);
                    for (int c = 0; c < cellCt; c++)
                    {
                        values[0][c][0] = delta[c];
                    }
                }
                else
                {
                    float[] bVal = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
                    for (int c = 0; c < cellCt; c++)
                    {
                        // With no cellIdx, position c is the cell number; otherwise c is mapped
                        // through cellIdx so BELV is read from the right cell.
                        int cell = cellIdx == null ? c : cellIdx[c];
                        // Positive values mean the bed is above its initial elevation. For
                        // example, 10.3 - 10.0 gives 0.3.
                        values[0][c][0] = bVal[c] - m_model.Grid.Cells[cell].BELV;
                    }
                }

                return values;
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
                if (time >= 0)
                {
                    // Unlike GetValues, a negative index is not clamped here. It simply fails the
                    // timeIdx > 0 test and falls to the bottom-elevation branch.
                    timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                }

                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                float[][][] values = ArrayResize.New<float>(1, cellCt, m_NK);

                if (timeIdx > 0 && m_out != null && !(m_model.IsMorphologyOn))
                {
                    float[][][] thick = ((BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick)).GetValues(time, timeIdx, cellIdx);
                    int[] bedTopIdx = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);

                    float[] thickAll = new float[cellCt];
                    if (thick != null && thick[0] != null && thick[0][0] != null)
                    {
                        int thickClsCt = thick[0][0].Length;
                        for (int c = 0; c < cellCt; c++)
                        {
                            thickAll[c] = 0f;
                            for (int clsIdx = 0; clsIdx < thickClsCt; clsIdx++)
                            {
                                thickAll[c] += thick[0][c][clsIdx];
                            }
                        }
                    }
                    float[] delta = m_model.SedimentBed.GetBedDelta(time, timeIdx, cellIdx, thickAll, bedTopIdx);
                    for (int c = 0; c < cellCt; c++)
                    {
                        values[0][c][0] = delta[c];
                    }
                }
                else
                {
                    float[] bVal = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
                    for (int c = 0; c < cellCt; c++)
                    {
                        int cell = cellIdx == null ? c : cellIdx[c];
                        values[0][c][0] = bVal[c] - m_model.Grid.Cells[cell].BELV;
                    }
                }

                return values;
            }
        }
    }
}
