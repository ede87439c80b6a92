/*
 * Exposes the background light extinction coefficient as a single-layer thermal parameter. Its
 * values are read straight from the atmospheric module's BACKE array rather than from an output
 * file, so GetValues returns the same values for any time or time index.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class BackgroundExtinctionCoeff : Thermal
    {
        public BackgroundExtinctionCoeff(Model model) : base(model, Parameters.BACKE)
        {
            Name = Constants.BACKEName;
            Desc = Constants.BACKEDesc;
            Abbr = Constants.BACKEAbbrev;

            m_units = new Units[] { new UnitLightExtinctionCoeff(), new UnitLightExtinctionCoeff() };
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;

            // One layer only, so results are shaped 1 class by n cells by 1 layer; the view
            // options set here leave out the VIEW_VP that the Thermal base sets.
            m_NK = 1;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (m_model.AtmModule.BACKE == null) return null;
            int ncell = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] results = ArrayResize.New<float>(1, ncell, 1);
            for (int i = 0; i < ncell; i++)
            {
                // The value is taken by the cell number in cellIdx when a cell list is given,
                // otherwise by position i.
                results[0][i][0] = m_model.AtmModule.BACKE[cellIdx == null ? i : cellIdx[i]];
            }
            return results;
        }
    }
}
