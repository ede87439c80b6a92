/*
 * Presents the Smagorinsky coefficient AHD from the hydrodynamic module as an editable,
 * dimensionless, single-layer parameter with no output file. Plan-view values come from the global
 * AHD, or from the per-cell MapAHD when AHD is negative, and cells where isHMD is false get NaN.
 * GetValues wraps that result into one value per cell and layer.
 */
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC.Parameter
{
    public class SmagorinskyCoefficient : Parameter
    {
        public SmagorinskyCoefficient(Model model) : base(model, Parameters.AHD)
        {
            Name = "Smagorinsky Coefficient";
            Desc = "Calibration coefficient that determines the level of turbulence in the hydrodynamic model";
            Abbr = "AHDH";
            this.Group = Group.Hydrodynamics;
            // A .NET fixed-point format string with one decimal place.
            m_format = "f1";
            m_editable = true;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_out = null;
            m_ValidMin = 0.0f;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] values = new float[LC];
            int cIdx;

            for (int c = 0; c < LC; c++)
            {
                cIdx = cellIdx == null ? c : cellIdx[c];
                // The sign of AHD picks the source: AHD = 0.2 fills every cell that passes isHMD
                // with 0.2, while any negative AHD reads MapAHD at the global cell index.
                if (m_model.HydroModule.AHD >= 0)
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? (float)m_model.HydroModule.AHD : float.NaN;
                else
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? m_model.HydroModule.MapAHD[cIdx] : float.NaN;
            }

            return new float[][] { values };
        }

        /// <summary>
        /// Builds the plan view at layer level 0 and reshapes it to [1][LC][1].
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
