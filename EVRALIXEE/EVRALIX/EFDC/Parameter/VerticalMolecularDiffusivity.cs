/*
 * Presents the vertical molecular diffusivity ABO from the hydrodynamic module as an editable,
 * single-layer parameter with no output file. Plan-view values come from the global ABO, or from
 * the per-cell MapABO when ABO is negative, and cells where isHMD is false get NaN. GetValues
 * reshapes that plan view into the component, cell and layer layout.
 */
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC.Parameter
{
    public class VerticalMolecularDiffusivity : Parameter
    {
        public VerticalMolecularDiffusivity(Model model) : base(model, Parameters.ABO)
        {
            Name = "Vertical Molecular Diffusivity";
            Desc = "Calibration coefficient that determines the level of vertical molecular diffusivity in the hydrodynamic model";
            Abbr = "ABO";
            this.Group = Group.Hydrodynamics;
            // A .NET fixed-point format string with two decimal places.
            m_format = "f2";
            m_editable = true;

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

            for (int c = 0; c < LC; c++)
            {
                cIdx = cellIdx == null ? c : cellIdx[c];
                // The sign of ABO picks the source: ABO = 0.0001 fills every cell that passes
                // isHMD, while a negative ABO reads MapABO at the global cell index.
                if (m_model.HydroModule.ABO >= 0)
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? (float)m_model.HydroModule.ABO : float.NaN;
                else
                    values[c] = m_model.HydroModule.isHMD(cIdx) ? m_model.HydroModule.MapABO[cIdx] : float.NaN;
            }
            return new float[][] { values };
        }

        /// <summary>
        /// Builds the plan view at layer level 0 and wraps it as [1][LC][1], one value per cell.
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
