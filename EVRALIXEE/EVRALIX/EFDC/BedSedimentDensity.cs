using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    namespace Parameter
    {
        /// <summary>
        /// Class for bed sediment wet density.
        /// </summary>
        public class BedSedimentDensity : BedSediment
        {
            /// <summary>The parameter's name and description (its description in Parameters).</summary>
            static readonly string n2s = EnumHelper.GetDescription(Parameters.Bed_WetDensity), o2s = n2s;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model">Model instance.</param>
            public BedSedimentDensity(Model model) : base(model, Parameters.Bed_WetDensity)
            {
                Name = n2s;
                Desc = o2s;
                Abbr = "";
                // Wet density initial conditions can be edited.
                m_editable = true;

                m_NC = 1;
                m_NK = model.KB;
                m_units = new Units[] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityKilogramPerCubicMeter() };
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
                float[][][] values = new float[1][][];
                int cellCt = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                ArrayResize.Resize3D<float>(ref values, 1, cellCt, m_NK);
                for (int c = 0; c < cellCt; c++)
                {
                    int cell = cellIdx == null ? c : cellIdx[c];
                    // Rows share the module's layer arrays rather than copying them, so edits
                    // reach WetDensityIC.
                    values[0][c] = m_model.SedimentModule.WetDensityIC[cell];
                }
                return values;
            }

            /// <summary>
            /// Sets initial conditions
            /// </summary>
            /// <param name="values">Values of parameter at each cell and layer</param>
            public override void SetIC(float[][][] values)
            {
                // Only class slice 0 is kept, because density has a single class.
                m_model.SedimentModule.WetDensityIC = values[0];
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
                m_model.SedimentModule.WetDensityIC[cellIdx][lyrIdx] = value;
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
                // Any class option above 1 returns null, because there is a single class.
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

                float[][] values = base.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
                ProcessData(values, time, timeIdx, lyrOpts, cellIdx);
                return values;
            }
        }
    }
}
