/*
 * Exposes an integer stored on each grid cell's Veg field as an editable parameter that doesn't
 * change with time. An edit writes into the cell, and a read copies the stored integers back as
 * floats. No output file is involved (m_out is null).
 */
namespace EVRALIX.EFDC.Parameter
{
    public class MHKClass : Parameter
    {
        public MHKClass(Model model)
            : base(model, Parameters.MHK)
        {
            Name = "MHK";
            Desc = "MHK Indicator";
            Abbr = "MHK";
            Group = Group.Hydrodynamics;

            m_editable = true;

            m_NC = 1;
            m_NK = 1;
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.BottomShade;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            // An index outside the grid's LC cells is ignored without error.
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC)
                return;

            // The cast truncates toward zero, so 1.7 is stored as 1.
            m_model.Grid.Cells[cellIdx].Veg = (int)value;
        }


        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] ret = new float[LC];

            int cid;

            for (int i = 0; i < LC; i++)
            {
                // With a cell list, the results follow the list's order. The time and timeIdx
                // arguments are ignored.
                cid = cellIdx == null ? i : cellIdx[i];

                ret[i] = m_model.Grid.Cells[cid].Veg;
            }

            return new float[][] { ret };
        } 
        /// <summary>
        /// Ignores time and returns the plan-view row nested one level deeper, as [1][1][LC].
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            LayerOptions lyrOption = new LayerOptions();
            lyrOption.Level = 0;
            float[][] ret = GetPlanViewValues(time, timeIdx, lyrOption, cellIdx);

            return new float[][][] { ret };
        }
    }
}
