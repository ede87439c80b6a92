/*
 * Computes the light extinction coefficient per cell, either for one chosen layer (plan view) or
 * for every layer. Both methods read water depth first and return null when it is missing. They
 * then gather total suspended sediment if sediment is on, and water quality concentrations with
 * their saved-index map if water quality is on. These are passed to
 * WaterQuality.GetLightExtinction for each cell, and dry cells become NaN.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ExtinctionCoeff : Thermal
    {
        public ExtinctionCoeff(Model model) : base(model, Parameters.ExtinctionCoeff)
        {
            Name = Constants.ExtinctionCoeffName;
            Desc = Constants.ExtinctionCoeffDesc;
            Abbr = Constants.ExtinctionCoeffAbbrev;

            m_units = new Units[] { new UnitLightExtinctionCoeff(), new UnitLightExtinctionCoeff() };
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;
        }
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] QSS = null;
            float[][] TSTp1 = null;
            int[] idxWQsaved = null;
            int cid;

            int ncell = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] TWDX = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (TWDX == null) return null;

            // The time index is resolved by GetTimeIdx after the depth read, and the resolved
            // index is the one the sediment, water quality and extinction calls use.
            timeIdx = GetTimeIdx(time, timeIdx);
            if (m_model.IsSedimentOn)
            {
                // Only the first row of the suspended sediment result is passed on. It stays null
                // when sediment is off, as QSS and idxWQsaved do when water quality is off.
                TSTp1 = ((SuspendedSediment)m_model.GetParameter(EVRALIX.EFDC.Parameters.TSS)).GetValues(time, timeIdx, cellIdx)[0];
            }
            if (m_model.IsWaterQualityOn)
            {
                WaterQuality wqs = (WaterQuality)m_model.GetParameter(EVRALIX.EFDC.Parameters.WaterQuality);
                QSS = wqs.GetValues(time, timeIdx, cellIdx);
                idxWQsaved = wqs.IndexWQSaved(timeIdx);
            }
            float[][] m_results = ArrayResize.New<float>(1, ncell);
            for (int i = 0; i < ncell; i++)
            {
                cid = cellIdx == null ? i : cellIdx[i];
                Cell thisCell = m_model.Grid.Cells[cid];

                // A cell is dry when its depth is at or below HOFF. LayerOption is 1-based, so
                // option 1 asks for layer index 0.
                m_results[0][i] = (TWDX != null && TWDX[i] <= m_model.HOFF) ? float.NaN :
                    (float)EVRALIX.EFDC.WaterQuality.GetLightExtinction(m_model, cid, i, lyrOpts.LayerOption - 1,
                        timeIdx, TSTp1, QSS, idxWQsaved);
            }
            return m_results;
        }
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] QSS = null;
            float[][] TSTp1 = null;
            int[] idxWQsaved = null;
            int cid;

            int ncell = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] TWDX = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            // Rows are cells and columns are layers, unlike the class-first layout that GetValues
            // returns.
            float[][] m_resultsPP = ArrayResize.New<float>(ncell, m_NK);
            if (TWDX == null) return null;

            timeIdx = GetTimeIdx(time, timeIdx);
            if (m_model.IsSedimentOn)
            {
                TSTp1 = ((BedSediment)m_model.GetParameter(EVRALIX.EFDC.Parameters.TSS)).GetLayeredValues(time, timeIdx, lyrOpts, cellIdx);
            }
            if (m_model.IsWaterQualityOn)
            {
                WaterQuality wqs = (WaterQuality)m_model.GetParameter(EVRALIX.EFDC.Parameters.WaterQuality);
                QSS = wqs.GetValues(time, timeIdx, cellIdx);
                idxWQsaved = wqs.IndexWQSaved(timeIdx);
            }
            for (int i = 0; i < ncell; i++)
            {
                cid = cellIdx == null ? i : cellIdx[i];
                Cell thisCell = m_model.Grid.Cells[cid];

                // Every layer gets its own extinction value, but the dry test uses the cell's
                // depth, so a dry cell is NaN in all layers.
                for (int lyrIdx = 0; lyrIdx < m_NK; lyrIdx++)
                {
                    m_resultsPP[i][lyrIdx] = (TWDX != null && TWDX[i] <= m_model.HOFF) ? float.NaN :
                        (float)EVRALIX.EFDC.WaterQuality.GetLightExtinction(m_model, cid, i, lyrIdx,
                            timeIdx, TSTp1, QSS, idxWQsaved);
                }
            }
            return m_resultsPP;
        }
    }
}
