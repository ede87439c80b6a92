/*
 * Maps each grid cell to the number of the MPI sub-domain that owns it, for plan and 3D views.
 * GetPlanViewValues reads the per-cell sub-domain array from the grid. With no cell subset it
 * returns that array; otherwise it copies out the entries at the given indices. A null sub-domain
 * array yields null.
 */
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// This parameter describes the MPI sub-domains for model parallelization
    /// </summary>
    public class MPISubDomain : Parameter
    {
        #region *** Constructor ***
        public MPISubDomain(Model model): base(model, Parameters.MPISubdomain)
        {
            Name = "MPI Subdomain";
            Desc = "MPI subdomain in which process owns this node: 1, 2, ...";
            Abbr = "";

            Group = Group.Grid;

            // No decimals, since the values are whole sub-domain numbers.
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
            var subDomain = m_model.Grid.MPI_SubDomain();
            if (subDomain == null) return null;

            // Slot i takes the value at cellIdx[i], so the subset follows the caller's order;
            // cellIdx {5, 2} gives {subDomain[5], subDomain[2]}.
            if (cellIdx != null)
            {
                var subset = new float[cellIdx.Length];
                for (int i = 0; i < cellIdx.Length; i++)
                    subset[i] = subDomain[cellIdx[i]];
                return new float[][] { subset };
            }

            return new float[][] { subDomain };
        }
        #endregion
    }
}
