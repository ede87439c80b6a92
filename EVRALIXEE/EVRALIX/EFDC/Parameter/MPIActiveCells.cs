using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// This parameter describes the count of actively computed cells for each MPI sub-domains for model parallelization
    /// </summary>
    public class MPIActiveCells : Parameter
    {
        #region *** Constructor ***
        /// <summary>
        /// Per cell, shows the active-cell count of the sub-domain that owns the cell.
        /// </summary>
        public MPIActiveCells(Model model): base(model, Parameters.MPIActiveCells)
        {
            Name = "MPI Active Cells";
            Desc = "Number of active cells in each MPI sub-domain";
            Abbr = "";

            Group = Group.Grid;

            m_format = "{0:0}";
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_ValidMin = 0.0f;

            m_3D = View3DType.SurfaceShade; //Default view on 3D: SurfaceShade
            ViewOpt = VIEW_2DH | VIEW_3D;
        }
        #endregion

        #region *** Methods    ***
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // With a cell subset, only those cells are mapped, each read from the full
            // sub-domain array at its cell index.
            var LCM = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            var decomp = m_model.Grid.Decomp;
            var pmapValue = m_model.Grid.MPI_SubDomain(); //this should map the domain Idx for each cell
            // Needs the decomposition and one sub-domain entry per mapped cell; otherwise nothing
            // is drawn.
            if (decomp == null || pmapValue == null || pmapValue.Length < LCM) return null;

            // establish the actual MPI domain starting with 0 as the offset for MPI
            var loc = m_model.Grid.UpdateCellDomainIndex(decomp.Widths.ToArray(), decomp.Heights.ToArray());
            if (loc == null || loc.Length < 2) return null;

            // convert the loc values to a vector of the message passing decisions
            var grdvMap = new float[LCM];
            for (int i = 0; i < LCM; i++)
            {
                // Sub-domain numbers start at 1, loc starts at 0; e.g. a cell in sub-domain 3
                // reads loc[2]. A value of 0 would index -1.
                int mapIdx = (int)(pmapValue[cellIdx == null ? i : cellIdx[i]] - 1);
                grdvMap[i] = loc[mapIdx];
            }

            return new float[][] { grdvMap };
        }
        #endregion
    }
}
