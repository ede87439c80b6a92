/*
 * Computes one combined nitrogen concentration per cell and layer as a sum of water quality
 * constituents, choosing between two recipes through IsVer103. The 103 recipe adds WQ_RON, WQ_LON,
 * WQ_DON and WQ_NHX, plus the mobile algae classes of WQ_Bio scaled by each class's
 * nitrogen_to_carbon_ratio. The 102 recipe adds the same four, plus WQ_CHC, WQ_CHD and WQ_CHG
 * scaled by ANCc, ANCd and ANCg. GetValues reads main results through m_out. GetValuesHF prepares
 * a high-frequency reader for the sub-file, hands off to the matching HF recipe and restores the
 * reader's open state afterwards.
 */
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    public class TotalKjeldahlNitrogen : WaterQuality
    {
        public TotalKjeldahlNitrogen(Model model)
            : base(model, Parameters.WQ_TKN)
        {
            Name = "Total Kjeldahl Nitrogen";
            Desc = "Total Kjeldahl Nitrogen";
            Abbr = "TKN";

            m_NC = 1;
            m_units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
        }

        public override float[][][] GetValues(
                    double time, int timeIdx, 
                    int[] cellIdx = null)
        {
            // The version check decides which constituent set is combined; both recipes return an
            // array shaped [1][cell][layer].
            if(IsVer103())
                return GetValues103(time, timeIdx, cellIdx);
            else
                return GetValues102(time, timeIdx, cellIdx);
        }

        public float[][][] GetValues103(
                    double time, int timeIdx, 
                    int[] cellIdx = null)
        {
            int nCCC = cellIdx == null ? m_model.Grid.LC: cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;
            float[][][] val;
            // Slots 0 to 3 hold the four constituents that are added directly. The algae data is
            // kept whole in WQv7 because its first index is the algae class rather than a single
            // component.
            float[][][] WQv = new float[4][][];
            float[][][] WQv7;
            // Without a results reader the index becomes -1, which sends the read to initial
            // conditions. A non-negative time is translated to a stored index by TimeIndex.
            if (m_out == null) timeIdx = -1;
            if(time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            //  if results file is open.
            if (timeIdx > 0)
            {
                val = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx); if (val != null) WQv[0] = val[0];
                val = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx); if (val != null) WQv[1] = val[0];
                val = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx); if (val != null) WQv[2] = val[0];
                val = m_out.ReadData(Parameters.WQ_NHX, timeIdx, cellIdx); if (val != null) WQv[3] = val[0];
                WQv7 = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
                 
            }
            else            // if results file is not open read initial condition file.
            {
                val = GetWQIC(Parameters.WQ_RON, cellIdx); if (val != null) WQv[0] = val[0];
                val = GetWQIC(Parameters.WQ_LON, cellIdx); if (val != null) WQv[1] = val[0];
                val = GetWQIC(Parameters.WQ_DON, cellIdx); if (val != null) WQv[2] = val[0];
                val = GetWQIC(Parameters.WQ_NHX, cellIdx); if (val != null) WQv[3] = val[0];
                WQv7 = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            
            // The sum is built with += into rvals. Read arrays are indexed by request position nc,
            // while the first layer, KL - 1, comes from grid cell ic, so layers below it are never
            // written.
            float[][][] rvals = val = ArrayResize.New<float>(1, nCCC, m_NK);
            for (int nc = 0; nc < nCCC; nc++)
            {
                int ic = cellIdx == null ? nc : cellIdx[nc];
                for (int k = m_model.Grid.Cells[ic].KL - 1; k < m_NK; k++)
                {
                    for(int n = 0; n < 4; n++)
                    {
                        if (WQv[n] != null) rvals[0][nc][k] += WQv[n][nc][k];
                    }
                    // Only classes whose mobility_flag equals 1 contribute, each converted by its
                    // own ratio. For example, an algae value of 2.0 with a ratio of 0.15 adds 0.3
                    // to that layer. The loop runs NALGAE times, so WQv7 must hold at least that
                    // many classes.
                    if(WQv7 != null)
                    {
                        for (int m = 0; m < m_model.NALGAE; m++)
                        {
                            if (m_model.PhytoModule.Classes[m].mobility_flag == 1)
                                rvals[0][nc][k] += (WQv7[m][nc][k] * m_model.PhytoModule.Classes[m].stoichiometry.nitrogen_to_carbon_ratio);
                        }
                    }
                }   // end for k.
            }   // end for nc.
            return rvals;
        }

        public float[][][] GetValues102(
                    double time, int timeIdx,
                    int[] cellIdx = null)
        {
            int nCCC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule WQ = m_model.WQModule;
            float[][][] val;
            // Time handling matches GetValues103, but seven constituents fill fixed slots: 0 to 2
            // are scaled by factors and 3 to 6 are added unscaled.
            float[][][] WQv = new float[7][][];
            if (m_out == null) timeIdx = -1;
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            if (timeIdx > 0)
            {
                val = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx); if (val != null) WQv[0] = val[0];
                val = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx); if (val != null) WQv[1] = val[0];
                val = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx); if (val != null) WQv[2] = val[0];
                val = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx); if (val != null) WQv[3] = val[0];
                val = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx); if (val != null) WQv[4] = val[0];
                val = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx); if (val != null) WQv[5] = val[0];
                val = m_out.ReadData(Parameters.WQ_NHX, timeIdx, cellIdx); if (val != null) WQv[6] = val[0];
            }
            else
            {
                val = GetWQIC(Parameters.WQ_CHC, cellIdx); if (val != null) WQv[0] = val[0];
                val = GetWQIC(Parameters.WQ_CHD, cellIdx); if (val != null) WQv[1] = val[0];
                val = GetWQIC(Parameters.WQ_CHG, cellIdx); if (val != null) WQv[2] = val[0];
                val = GetWQIC(Parameters.WQ_RON, cellIdx); if (val != null) WQv[3] = val[0];
                val = GetWQIC(Parameters.WQ_LON, cellIdx); if (val != null) WQv[4] = val[0];
                val = GetWQIC(Parameters.WQ_DON, cellIdx); if (val != null) WQv[5] = val[0];
                val = GetWQIC(Parameters.WQ_NHX, cellIdx); if (val != null) WQv[6] = val[0];
            }


            float[][][] rvals = val = ArrayResize.New<float>(1, nCCC, m_NK);
            for (int nc = 0; nc < nCCC; nc++)
            {
                int ic = cellIdx == null ? nc : cellIdx[nc];
                for (int k = m_model.Grid.Cells[ic].KL - 1; k < m_NK; k++)
                {
                    // Slots 0 to 2 each carry their own factor from the water quality module. For
                    // instance, a WQ_CHC value of 1.2 with ANCc of 0.2 contributes 0.24, and the
                    // loop below adds slots 3 to 6 as they are.
                    if(WQv[0] != null) rvals[0][nc][k] += (WQv[0][nc][k] * WQ.ANCc);
                    if(WQv[1] != null) rvals[0][nc][k] += (WQv[1][nc][k] * WQ.ANCd);
                    if (WQv[2] != null) rvals[0][nc][k] += (WQv[2][nc][k] * WQ.ANCg);
                    for(int n = 3; n < 7; n++)
                    {
                        if (WQv[n] != null) rvals[0][nc][k] += WQv[n][nc][k];
                    }
                }   // end for k.
            }   // end for nc.
            return rvals;
        }

        public override float[][] GetValuesHF(
                    double time, int timeIdx,
                    int isub, int nPts, int iPt, Cell cell = null)
        {
            // A missing sub-file returns null before any reader is created, so callers must handle
            // a null result.
            string file = GetFileNameHF(isub);
            if (!File.Exists(file)) return null;
            // hydrodynamics.
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameHYD) m_outHF = new OutputHF_HYD(m_model, file);
            // water column.
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWC) m_outHF = new OutputHF_WC(m_model, file);
            // water quality.
            if (m_outHF == null && m_prefixNameHF == Constants.PrefixNameWQ) m_outHF = new OutputHF_WQ(m_model, file);
            // The reader type is chosen from m_prefixNameHF only while m_outHF is still null, so
            // the first reader built is reused on later calls. Its open state is recorded before
            // opening. A reader the caller already opened stays open, and one opened here is
            // closed after reading.
            bool isOpened = m_outHF.IsOpened;
            if (!isOpened)
                m_outHF.Open(file, true);
            // The same version check as in GetValues picks the recipe; time is passed on but
            // neither HF recipe uses it.
            float[][] wkvalue = IsVer103() ? GetValuesHF10300(time, timeIdx, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, nPts, iPt, cell);
            if (!isOpened)
                m_outHF.Close();
            return wkvalue;
        }

        public float[][] GetValuesHF10300(
                    double time, int timeIdx,
                    int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;
            float[][] val;
            float[][] WQv = new float[4][];
            // WQv7 starts null so that the algae term is skipped when neither branch supplies it.
            float[][] WQv7 = null;
            if (timeIdx > 0)
            {
                val = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell); if (val != null) WQv[0] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell); if (val != null) WQv[1] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell); if (val != null) WQv[2] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_NHX, timeIdx, nPts, iPt, cell); if (val != null) WQv[3] = val[0];
                WQv7 = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Initial conditions are requested for just this cell, with its one-based ID
                // turned into a zero-based index. That makes val1[0][0] the layer array of the
                // first component for that single cell.
                int[] cellIdx = new int[1] { cell.ID - 1 };
                float[][][] val1 = null;
                val1 = GetWQIC(Parameters.WQ_RON, cellIdx); if (val1 != null) WQv[0] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_LON, cellIdx); if (val1 != null) WQv[1] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_DON, cellIdx); if (val1 != null) WQv[2] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_NHX, cellIdx); if (val1 != null) WQv[3] = val1[0][0];
                // The algae array comes back as [class][cell][layer]. ConvertAll keeps the only
                // cell of each class, giving [class][layer], the same shape the HF reader's WQ_Bio
                // read is indexed by below.
                val1 = GetWQIC(Parameters.WQ_Bio, cellIdx); if(val1 != null) WQv7 = System.Array.ConvertAll(val1, b => b[0]);
            }

            float[][] rvals = val = ArrayResize.New<float>(1, m_NK);
            // The start layer is taken from cell on both branches, so this recipe needs a non-null
            // cell.
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                for (int n = 0; n < 4; n++)
                {
                    if (WQv[n] != null) rvals[0][k] += WQv[n][k];
                }
                if(WQv7 != null)
                {
                    for (int m = 0; m < m_model.NALGAE; m++)
                    {
                        if (m_model.PhytoModule.Classes[m].mobility_flag == 1)
                            rvals[0][k] += (WQv7[m][k] * m_model.PhytoModule.Classes[m].stoichiometry.nitrogen_to_carbon_ratio);
                    }
                }
            }   // end for k.
            return rvals;
        }

        public float[][] GetValuesHF102(
                    double time, int timeIdx,
                    int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule WQ = m_model.WQModule;
            float[][] val;
            float[][] WQv = new float[7][];
            // A positive index reads the HF reader directly, with no TimeIndex mapping; otherwise
            // initial conditions are read for the one cell given.
            if (timeIdx > 0)
            {
                val = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell); if (val != null) WQv[0] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell); if (val != null) WQv[1] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell); if (val != null) WQv[2] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell); if (val != null) WQv[3] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell); if (val != null) WQv[4] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell); if (val != null) WQv[5] = val[0];
                val = m_outHF.ReadDataHF(Parameters.WQ_NHX, timeIdx, nPts, iPt, cell); if (val != null) WQv[6] = val[0];
            }
            else
            {
                int[] cellIdx = new int[1] { cell.ID - 1 };
                float[][][] val1 = null;
                val1 = GetWQIC(Parameters.WQ_CHC, cellIdx); if (val1 != null) WQv[0] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_CHD, cellIdx); if (val1 != null) WQv[1] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_CHG, cellIdx); if (val1 != null) WQv[2] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_RON, cellIdx); if (val1 != null) WQv[3] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_LON, cellIdx); if (val1 != null) WQv[4] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_DON, cellIdx); if (val1 != null) WQv[5] = val1[0][0];
                val1 = GetWQIC(Parameters.WQ_NHX, cellIdx); if (val1 != null) WQv[6] = val1[0][0];
            }

            // Layers from cell.KL - 1 to m_NK - 1 are filled. With KL = 1 every layer is summed,
            // and for larger KL the lower layers stay unwritten.
            float[][] rvals = val = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; k++)
            {
                if (WQv[0] != null) rvals[0][k] += (WQv[0][k] * WQ.ANCc);
                if (WQv[1] != null) rvals[0][k] += (WQv[1][k] * WQ.ANCd);
                if (WQv[2] != null) rvals[0][k] += (WQv[2][k] * WQ.ANCg);
                for (int n = 3; n < 7; n++)
                {
                    if (WQv[n] != null) rvals[0][k] += WQv[n][k];
                }
            }   // end for k.
            return rvals;
        }
    }
}
