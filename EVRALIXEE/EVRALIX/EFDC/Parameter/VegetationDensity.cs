/*
 * Maps each cell's vegetation class to that class's density in the hydro module's class list.
 * Nothing is read from output files, so the values change only when cell classes or the class list
 * change. GetValues reuses the plan view.
 */
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    ///  Vegetative Density
    /// </summary>
    public class VegetationDensity : Parameter
    {
        #region Constructors

        public VegetationDensity(Model model)
            : base(model, Parameters.VegDensity)
        {
            Name = "Vegetation Density";
            Desc = "Vegetation Density";
            Abbr = "VEGD";
            Group = Group.Hydrodynamics;

            m_NC = 1;
            m_NK = 1;

            m_units = new Units[2];
            // Both unit systems use the same per-square-meter unit.
            m_units[0] = new UnitPlantDensityPerSquareMeter();
            m_units[1] = new UnitPlantDensityPerSquareMeter();

            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region Overrides (Parameter Members)
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] ret = new float[LC];

            int cid, cls;

            for (int i = 0; i < LC; i++)
            {
                cid = cellIdx == null ? i : cellIdx[i];

                cls = m_model.Grid.Cells[cid].Veg;

                // Classes are numbered from 1: class 3 reads VegClasses[2].Density. Class 0, a
                // negative class or any class beyond the list's count gives NaN.
                ret[i] = ((cls > 0 && cls <= m_model.HydroModule.VegClasses.Count)) ? m_model.HydroModule.VegClasses[cls - 1].Density : float.NaN;
            }

            return new float[][] { ret };
        }



        /// <summary>
        /// Ignores time and returns the plan view nested as [1][1][LC].
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            LayerOptions lyrOption = new LayerOptions();
            lyrOption.Level = 0;
            float[][] ret = GetPlanViewValues(time, timeIdx, lyrOption, cellIdx);

            return new float[][][] { ret };
        }

        #endregion
    }
}
