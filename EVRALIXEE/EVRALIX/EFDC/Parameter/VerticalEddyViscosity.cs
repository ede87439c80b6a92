/*
 * Presents the vertical eddy viscosity AVO from the hydrodynamic module as an editable,
 * single-layer parameter with no output file. Plan-view values come from the global AVO, or from
 * the per-cell MapAVO when AVO is negative, and cells where isHMD is false get NaN. GetValues
 * reshapes that plan view into one value per cell and layer.
 */
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC.Parameter
{
    public class VerticalEddyViscosity : Parameter
    {
        public VerticalEddyViscosity(Model model) : base(model, Parameters.AVO)
        {
            Name = "Vertical Eddy Viscosity";
            Desc = "Calibration coefficient that determines the level of vertical turbulence in the hydrodynamic model";
            Abbr = "AVO";
            this.Group = Group.Hydrodynamics;
            m_editable = true;
            // A .NET fixed-point format string with two decimal places.
            m_format = "f2";

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitViscositySqMeterPerSecond(), new UnitViscositySqMeterPerSecond() };
            m_out = null;
            m_ValidMin = 0.0f;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] values = null;
            values = new float[LC];
            int cIdx;

            // AVO is tested once before the loops rather than once per cell. A non-negative value
            // such as 0.001 is used for every cell that passes isHMD, while a negative one
            // switches to MapAVO at the global cell index.
            if (m_model.HydroModule.AVO >= 0)
            {
                for (int c = 0; c < LC; c++)
                {
                    cIdx = cellIdx == null ? c : cellIdx[c];
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? (float)m_model.HydroModule.AVO : float.NaN;
                }
            }
            else
            {
                for (int c = 0; c < LC; c++)
                {
                    cIdx = cellIdx == null ? c : cellIdx[c];
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? m_model.HydroModule.MapAVO[cIdx] : float.NaN;
                }
            }
            return new float[][] { values };
        }

        /// <summary>
        /// Builds the plan view at layer level 0 and wraps it as [1][LC][1], one value per cell in
        /// a single component and layer.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            LayerOptions lyrOpts = new LayerOptions();
            lyrOpts.Level = 0;
            float[][] values_LC = GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
            float[][] values_CK = new float[LC][];
            for (int c = 0; c < LC; c++)
                values_CK[c] = new float[] { values_LC[0][c] };
            return new float[][][] { values_CK };
        }
    }
}
