/*
 * Presents the bottom roughness stored on each grid cell as an editable, single-layer parameter
 * with no output file, displayed in metres or inches. GetValues reads Rough from the cells,
 * GetPlanViewValues flattens that to one value per requested cell, and UpdateCellIC writes an
 * edited value back to a cell.
 */
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC.Parameter
{
    public class Roughness : Parameter
    {
        public Roughness(Model model) : base(model, Parameters.BotRough)
        {
            Name = "Roughness";
            Desc = "Physical Characteristics determining wall friction losses in hydrodynamic simulations";
            Abbr = "Rg";

            this.Group = Group.Hydrodynamics;
            m_editable = true;

            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthInch() };
            m_out = null;
            m_ValidMin = 0.0f;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// The result has the shape [1][LC][m_NK], and only layer slot 0 is filled, which covers
        /// every slot while m_NK stays 1; with cellIdx null, position c is global cell c.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            float[][] values = null;
            ArrayResize.Resize2D(ref values, LC, m_NK);

            int index;
            for (int c = 0; c < LC; c++)
            {
                index = cellIdx == null ? c : cellIdx[c];
                values[c][0] = m_model.Grid.Cells[index].Rough;
            }

            return new float[][][] { values };
        }

        /// <summary>
        /// Time and layer options do not affect roughness, which is read directly from the grid
        /// cells.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] values = GetValues(time, timeIdx, cellIdx);
            float[] values_LC = new float[LC];
            if (values_LC == null)
                return null;

            for (int c = 0; c < LC; c++)
                values_LC[c] = values[0][c][0];

            return new float[][] { values_LC };
        }
        /// <summary>
        /// Writes straight into the grid cell, so later GetValues calls see the new value; indices
        /// outside 0 through LC-1 are ignored without error.
        /// </summary>
        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC)
                return;

            m_model.Grid.Cells[cellIdx].Rough = value;
        }
    }
}
