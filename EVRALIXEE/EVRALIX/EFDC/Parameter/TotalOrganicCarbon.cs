/*
 * Produces a total-carbon field for display by adding several water-quality components per cell
 * and layer instead of reading one stored total. GetValues and GetValuesHF each choose a branch
 * with IsVer103. The 103 branch adds WQ_ROC, WQ_LOC, WQ_DOC and the WQ_Bio classes whose
 * mobility_flag is 1. The 102 branch adds WQ_CHC, WQ_CHD, WQ_CHG, WQ_ROC, WQ_LOC and WQ_DOC. A
 * time index of zero takes the components from initial conditions through GetWQIC, and a positive
 * index reads them from m_out or m_outHF. GetValuesHF opens and closes m_outHF around the branch
 * it calls.
 */
using System.IO;
using Newtonsoft.Json;

namespace EVRALIX.EFDC.Parameter
{
    public class TotalOrganicCarbon : WaterQuality
    {
        public TotalOrganicCarbon(EVRALIX.EFDC.Model model)
            : base(model, Parameters.WQ_TOC)
        {
            Name = "TOC";
            Desc = "TOTAL ORGANIC CARBON";
            Abbr = "TOC";
            m_units = new Units[] { new UnitCarbonMilligramPerLiter(), new UnitCarbonMilligramPerLiter() };
            this.m_NC = 1;
        }

        /// <summary>
        /// Only the list of components differs between the two branches; the time-index handling
        /// and the layer range are the same in both.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (!IsVer103())
            {
                return GetValues102(time, timeIdx, cellIdx);
            }
            else
            {
                return GetValues103(time, timeIdx, cellIdx);
            }
        }

        /// <summary>
        /// Returns a [1][nCells][m_NK] array: one component slot, then position in cellIdx (or cell
        /// number when cellIdx is null), then layer.
        /// </summary>
        private float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            int nCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] values = null;
            float[][][] arrays = new float[3][][];
            float[][][] praArrays = null;
            // A non-negative time replaces the passed timeIdx with the index found in the output;
            // with no output loaded the index becomes -1, which the clamp below turns into the
            // initial-condition case.
            if (time >= 0.0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // Negative indices are clamped to zero, so a call with time < 0 and timeIdx = -1 also
            // returns initial conditions.
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // Each read keeps only the first block of its result, and a component whose read
            // returns null is left out of the sum rather than failing the whole call.
            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_DOC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0];
                }

                // The whole WQ_Bio result is kept because it holds one block per biota class,
                // indexed [class][cell][layer] in the sum below.
                praArrays = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0];
                }

                values = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0];
                }

                values = GetWQIC(Parameters.WQ_DOC, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0];
                }

                praArrays = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            // The total is accumulated in place into this new array, one component at a time.
            values = ArrayResize.New<float>(1, nCells, m_NK);
            for (int i = 0; i < nCells; ++i)
            {
                // j is the grid cell number and is used only to look up that cell's KL; the
                // component arrays are indexed by i, the position in the request, matching the
                // order in which the requested cells are returned.
                int j = cellIdx == null ? i : cellIdx[i];
                // KL is treated as the 1-based bottom active layer, so the loop runs from KL - 1
                // up to the top and layers below it are not added to. Example: KL = 3 with m_NK =
                // 5 sums layers 2, 3 and 4.
                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; ++k)
                {
                    for (int l = 0; l < 3; ++l)
                    {
                        // Example: if the WQ_LOC read returned null, every layer's total is WQ_ROC
                        // + WQ_DOC only.
                        if (arrays[l] != null)
                        {
                            values[0][i][k] += arrays[l][i][k];
                        }
                    }

                    if (praArrays != null)
                    {
                        // Only the first NALGAE classes are examined, and only those with
                        // mobility_flag 1 are added. Example: NALGAE = 3 with flags 1, 0, 1 adds
                        // classes 0 and 2.
                        for (int kk = 0; kk < m_model.NALGAE; kk++)
                        {
                            if (m_model.PhytoModule.Classes[kk].mobility_flag == 1)
                            {
                                values[0][i][k] += praArrays[kk][i][k];
                            }
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Follows the same time-index and layer rules as GetValues103, but sums six non-biota
        /// components and has no per-class term.
        /// </summary>
        private float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int nCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] values = null;
            float[][][] arrays = new float[6][][];
            if (time >= 0.0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_ROC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[3] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_LOC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[4] = values[0];
                }

                values = m_out.ReadData(Parameters.WQ_DOC, timeIdx, cellIdx);
                if (values != null)
                {
                    arrays[5] = values[0];
                }
            }
            else
            {
                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0];
                }

                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0];
                }

                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0];
                }

                values = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (values != null)
                {
                    arrays[3] = values[0];
                }

                values = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (values != null)
                {
                    arrays[4] = values[0];
                }

                values = GetWQIC(Parameters.WQ_DOC, cellIdx);
                if (values != null)
                {
                    arrays[5] = values[0];
                }
            }

            values = ArrayResize.New<float>(1, nCells, m_NK);
            for (int i = 0; i < nCells; ++i)
            {
                int j = cellIdx == null ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; ++k)
                {
                    // Null slots are skipped, so each layer gets the sum of whichever of the six
                    // components were found.
                    for (int l = 0; l < 6; ++l)
                    {
                        if (arrays[l] != null)
                        {
                            values[0][i][k] += arrays[l][i][k];
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Returns null when the high-frequency file for subset isub does not exist, before any
        /// reader is created or opened.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {

            string path = GetFileNameHF(isub);
            if (!File.Exists(path))
            {
                return null;
            }

            // A reader is created only once, and only when the HF prefix is "SC"; later calls
            // reuse the stored m_outHF.
            if (m_outHF == null && m_prefixNameHF == "SC")
            {
                m_outHF = new OutputHF_WQ(m_model, path);
            }

            // The reader's open state is recorded so it can be restored: a reader the caller
            // already opened stays open, and one opened here is closed in the finally block even
            // if the branch throws.
            bool wasOpen = m_outHF.IsOpened;
            if (!wasOpen)
            {
                m_outHF.Open(path, true);
            }

            float[][] vals = null;
            try
            {
                // The branch methods take timeIdx as passed and do not look it up from time,
                // unlike GetValues.
                vals = IsVer103() ? GetValuesHF10300(time, timeIdx, isub, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, isub, nPts, iPt, cell);
            }
            finally
            {
                if (!wasOpen)
                {
                    m_outHF.Close();
                }
            }

            return vals;
        }

        /// <summary>
        /// Returns a [1][m_NK] layer profile for one cell, or null when no cell is given; m_outHF
        /// must already be open when this is called.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            if (cell == null)
            {
                return null;
            }

            float[][] data = null;
            float[][] arrays = new float[6][];
            float[][] praArrays = null;

            // A positive index reads the HF output at point iPt of nPts; zero or below takes the
            // cell's initial conditions instead.
            if (timeIdx > 0)
            {
                data = m_outHF.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[0] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[1] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_DOC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[2] = data[0];
                }

                // The WQ_Bio result is kept whole, indexed [class][layer], as the sum below reads
                // it.
                praArrays = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // When that slot exists, the initial-condition entry of the HF time list is set to
                // the model start time TBEGIN, so these values are paired with the start of the
                // run.
                if (m_outHF.Times != null && timeIdx < m_outHF.Times.Length)
                {
                    m_outHF.Times[timeIdx] = m_model.Timing.TBEGIN;
                }

                // cell.ID is 1-based, so ID 1 becomes index 0 in this single-cell request;
                // values[0][0] then picks that one cell's layer vector.
                int[] cellIdx = new int[] { cell.ID - 1 };
                float[][][] values = null;

                values = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_DOC, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_Bio, cellIdx);
                if (values != null)
                {
                    // For biota values is indexed by class first, so each class's block for the
                    // requested cell is taken and the sum below reads praArrays[class][layer].
                    praArrays = new float[values.Length][];
                    for (int c = 0; c < values.Length; c++)
                    {
                        praArrays[c] = values[c][0];
                    }
                }
            }

            // Layers below KL - 1 keep their allocated values; the rest get the three carbon
            // components plus the biota classes with mobility_flag 1.
            data = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; ++k)
            {
                for (int l = 0; l < 3; ++l)
                {
                    if (arrays[l] != null)
                    {
                        data[0][k] += arrays[l][k];
                    }
                }
                if (praArrays != null)
                {
                    for (int kk = 0; kk < m_model.NALGAE; kk++)
                    {
                        if (m_model.PhytoModule.Classes[kk].mobility_flag == 1)
                        {
                            data[0][k] += praArrays[kk][k];
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Six-component counterpart of GetValuesHF10300 with no biota term; it keeps the same
        /// rules for a null cell, the time index and the open reader.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            if (cell == null)
            {
                return null;
            }

            float[][] data = null;
            float[][] arrays = new float[6][];

            if (timeIdx > 0)
            {
                data = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[0] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[1] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[2] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_ROC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[3] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_LOC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[4] = data[0];
                }

                data = m_outHF.ReadDataHF(Parameters.WQ_DOC, timeIdx, nPts, iPt, cell);
                if (data != null)
                {
                    arrays[5] = data[0];
                }
            }
            else
            {
                // As in the 103 branch, the time-list slot for the initial conditions is set to
                // TBEGIN when it exists.
                if (m_outHF.Times != null && timeIdx < m_outHF.Times.Length)
                {
                    m_outHF.Times[timeIdx] = m_model.Timing.TBEGIN;
                }
                // The 1-based cell ID is converted to a 0-based index, and the [0][0] picks below
                // take that single cell's layer vector.
                int[] cellIdx = new int[] { cell.ID - 1 };
                float[][][] values = null;

                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null)
                {
                    arrays[0] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null)
                {
                    arrays[1] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null)
                {
                    arrays[2] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_ROC, cellIdx);
                if (values != null)
                {
                    arrays[3] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_LOC, cellIdx);
                if (values != null)
                {
                    arrays[4] = values[0][0];
                }

                values = GetWQIC(Parameters.WQ_DOC, cellIdx);
                if (values != null)
                {
                    arrays[5] = values[0][0];
                }
            }

            // Adds whichever of the six component profiles were found, over the cell's active
            // layers from KL - 1 to the top.
            data = ArrayResize.New<float>(1, m_NK);
            for (int k = cell.KL - 1; k < m_NK; ++k)
            {
                for (int l = 0; l < 6; ++l)
                {
                    if (arrays[l] != null)
                    {
                        data[0][k] += arrays[l][k];
                    }
                }
            }

            return data;
        }
    }
}
