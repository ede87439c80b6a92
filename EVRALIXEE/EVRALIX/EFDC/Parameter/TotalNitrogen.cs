/*
 * Computes total nitrogen for display by adding several stored water quality components cell by
 * cell and layer by layer, since no single total is read. GetValues and GetValuesHF each pick
 * between two output layouts with IsVer103. The 103 layout adds five nitrogen components and
 * mobile algae carbon converted by each phytoplankton class's nitrogen-to-carbon ratio. The older
 * layout weights three algae carbon components by the module's ANCc, ANCd and ANCg. Map methods
 * read a grid of cells from m_out, point methods read one cell's layers from the high-frequency
 * reader m_outHF, and both fall back to initial conditions from GetWQIC at time index zero.
 */
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Total nitrogen, summed from nitrogen components plus algae carbon converted to nitrogen.
    /// </summary>
    public class TotalNitrogen : WaterQuality
    {
        public TotalNitrogen(EVRALIX.EFDC.Model model)
            : base(model, Parameters.WQ_TN)
        {
            Name = "TN";
            Desc = "TOTAL NITROGEN";
            Abbr = "TN";
            // An m_NC of 1 means each result holds a single summed component.
            this.m_NC = 1;
        }
        /// <summary>
        /// Both branches return the same shape, one component by cells by m_NK layers, whichever
        /// layout the model output uses.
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
        /// Sums refractory, labile and dissolved organic nitrogen, ammonium and nitrate, plus
        /// mobile algae carbon times each class's nitrogen-to-carbon ratio.
        /// </summary>
        public float[][][] GetValues103(double time, int timeIdx, int[] cellIdx = null)
        {
            // With no cellIdx every grid cell from 0 to LC - 1 is returned in order; otherwise the
            // result has one row per listed index, in the listed order.
            int nCells = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] values = null;
            // One slot per nitrogen component in the order RON, LON, DON, NHX, NOX; a slot stays
            // null when its read returns null.
            float[][][] arrays = new float[5][][];
            // Holds the biota block, indexed by algae class, then row, then layer.
            float[][][] praArrays = null;
            if (time >= 0.0)
            {
                // A non-negative time replaces the passed index; a missing output file gives -1,
                // which falls back to initial conditions.
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // When time is negative the passed timeIdx is used as is, and a negative one is
            // clamped here so it also means the initial state.
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // Index zero is the initial state and is taken from initial conditions, not the output
            // file.
            if (timeIdx > 0)
            {
                // ReadData is given cellIdx, so its rows follow the requested order; values[0]
                // keeps the first component as a row-by-layer array.
                values = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (values != null) arrays[0] = values[0];
                values = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (values != null) arrays[1] = values[0];
                values = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx);
                if (values != null) arrays[2] = values[0];
                values = m_out.ReadData(Parameters.WQ_NHX, timeIdx, cellIdx);
                if (values != null) arrays[3] = values[0];
                values = m_out.ReadData(Parameters.WQ_NOX, timeIdx, cellIdx);
                if (values != null) arrays[4] = values[0];
                // The whole biota block is kept, since the sum below needs every class.
                praArrays = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                // GetWQIC receives the same cellIdx, so initial-condition rows line up with those
                // read from the output file.
                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (values != null) arrays[0] = values[0];
                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) arrays[1] = values[0];
                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) arrays[2] = values[0];
                values = GetWQIC(Parameters.WQ_NHX, cellIdx);
                if (values != null) arrays[3] = values[0];
                values = GetWQIC(Parameters.WQ_NOX, cellIdx);
                if (values != null) arrays[4] = values[0];
                praArrays = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }

            values = ArrayResize.New<float>(1, nCells, m_NK);
            for (int i = 0; i < nCells; ++i)
            {
                // Component arrays are indexed by the row i, while the grid lookup needs the model
                // cell j to find that cell's bottom layer.
                int j = (cellIdx == null) ? i : cellIdx[i];
                // Layers below the cell's bottom layer KL stay zero in the result.
                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; ++k)
                {
                    // The layer loop starts at KL - 1 because KL is one-based: with KL 3 and m_NK
                    // 5, layers 2, 3 and 4 are summed.
                    for (int l = 0; l < 5; ++l)
                    {
                        if (arrays[l] != null)
                        {
                            values[0][i][k] += arrays[l][i][k];
                        }
                    }

                    if (praArrays != null)
                    {
                        // Classes are matched by position, so class ii of the phytoplankton module
                        // pairs with block ii of the biota array.
                        for (int ii = 0; ii < m_model.NALGAE; ii++)
                        {
                            // Classes with any other mobility_flag add nothing to the total.
                            if (m_model.PhytoModule.Classes[ii].mobility_flag == 1)
                            {
                                // Algae are stored as carbon, so a class at 2.0 mg/L carbon with
                                // ratio 0.17 adds 0.34 mg/L nitrogen.
                                values[0][i][k] += praArrays[ii][i][k] * m_model.PhytoModule.Classes[ii].stoichiometry.nitrogen_to_carbon_ratio;
                            }
                        }
                    }
                }
            }

            // The returned array is built here, apart from the arrays that were read.
            return values;
        }

        /// <summary>
        /// Older layout: three algae carbon components weighted by ANCc, ANCd and ANCg, plus five
        /// nitrogen components added unweighted.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int nCells = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] values = null;
            // Eight slots: CHC, CHD and CHG algae carbon in 0 to 2, then RON, LON, DON, NHX and
            // NOX in 3 to 7; the weighting and the loop below rely on this order.
            float[][][] arrays = new float[8][][];

            if (time >= 0.0)
            {
                // Same index rule as the 103 path: a non-negative time is mapped through
                // TimeIndex, and a missing output file gives -1.
                timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            // Index zero takes initial conditions; only later records come from the output file.
            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                if (values != null) arrays[0] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                if (values != null) arrays[1] = values[0];
                values = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                if (values != null) arrays[2] = values[0];
                values = m_out.ReadData(Parameters.WQ_RON, timeIdx, cellIdx);
                if (values != null) arrays[3] = values[0];
                values = m_out.ReadData(Parameters.WQ_LON, timeIdx, cellIdx);
                if (values != null) arrays[4] = values[0];
                values = m_out.ReadData(Parameters.WQ_DON, timeIdx, cellIdx);
                if (values != null) arrays[5] = values[0];
                values = m_out.ReadData(Parameters.WQ_NHX, timeIdx, cellIdx);
                if (values != null) arrays[6] = values[0];
                values = m_out.ReadData(Parameters.WQ_NOX, timeIdx, cellIdx);
                if (values != null) arrays[7] = values[0];
            }
            else
            {
                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null) arrays[0] = values[0];
                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null) arrays[1] = values[0];
                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null) arrays[2] = values[0];
                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (values != null) arrays[3] = values[0];
                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) arrays[4] = values[0];
                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) arrays[5] = values[0];
                values = GetWQIC(Parameters.WQ_NHX, cellIdx);
                if (values != null) arrays[6] = values[0];
                values = GetWQIC(Parameters.WQ_NOX, cellIdx);
                if (values != null) arrays[7] = values[0];
            }

            // Built after all reads, so the result has the same shape however many components were
            // found.
            values = ArrayResize.New<float>(1, nCells, m_NK);

            for (int i = 0; i < nCells; ++i)
            {
                int j = (cellIdx == null) ? i : cellIdx[i];
                // Components that are missing are skipped, so the total may cover only some of the
                // terms.
                for (int k = m_model.Grid.Cells[j].KL - 1; k < m_NK; ++k)
                {
                    if (arrays[0] != null)
                    {
                        // Casting to float keeps the sum in the array's precision; with ANCc 0.167
                        // and 3.0 mg/L algae carbon this adds 0.501.
                        values[0][i][k] += arrays[0][i][k] * wqModule.ANCc;
                    }

                    if (arrays[1] != null)
                    {
                        // A weight of 0.2 on 1.5 mg/L of this algae carbon adds 0.3 mg/L nitrogen.
                        values[0][i][k] += arrays[1][i][k] * wqModule.ANCd;
                    }

                    if (arrays[2] != null)
                    {
                        values[0][i][k] += arrays[2][i][k] * wqModule.ANCg;
                    }

                    // Indices 3 to 7 are already nitrogen and need no ratio.
                    for (int l = 3; l < 8; ++l)
                    {
                        if (arrays[l] != null)
                            values[0][i][k] += arrays[l][i][k];
                    }
                }
            }

            return values;
        }
        /// <summary>
        /// The file is opened only if closed and closed again afterwards, so an already open reader
        /// stays open for its owner.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // Each isub selects its own high-frequency file, so a missing file yields null rather
            // than an empty series.
            string path = GetFileNameHF(isub);
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            // A reader is created here only for the "BN" prefix; otherwise m_outHF must already be
            // set.
            if (m_outHF == null && m_prefixNameHF == "BN")
            {
                // The new reader is stored in m_outHF and reused on later calls.
                m_outHF = new OutputHF_WQ(m_model, path);
            }

            // Recording the open state before opening lets the close below undo only what this
            // call did.
            bool wasOpen = m_outHF.IsOpened;
            if (!wasOpen)
            {
                m_outHF.Open(path, true);
            }

            // The point methods take timeIdx as given; time is passed on but not consulted there.
            float[][] vals = IsVer103() ? GetValuesHF10300(time, timeIdx, isub, nPts, iPt, cell) : GetValuesHF102(time, timeIdx, isub, nPts, iPt, cell);

            if (!wasOpen)
            {
                m_outHF.Close();
            }

            return vals;
        }

        /// <summary>
        /// Point series for one cell in the 103 layout, with arrays per layer only.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule wqModule = m_model.WQModule;
            float[][] data = null;
            float[][] arrays = new float[5][];
            float[][] praArrays = null;

            // A zero or negative timeIdx builds the values from initial conditions for the cell.
            if (timeIdx > 0)
            {
                // ReadDataHF returns components first, so data[0] is the per-layer array for this
                // point.
                data = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[0] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[1] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[2] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_NHX, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[3] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_NOX, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[4] = data[0];
                praArrays = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Cell IDs are one-based, initial-condition arrays zero-based.
                int[] cellIdx = new int[] { cell.ID - 1 };
                float[][][] values = null;

                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                // values[0][0] takes component zero of the single requested cell, leaving an array
                // indexed by layer.
                if (values != null) arrays[0] = values[0][0];
                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) arrays[1] = values[0][0];
                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) arrays[2] = values[0][0];
                values = GetWQIC(Parameters.WQ_NHX, cellIdx);
                if (values != null) arrays[3] = values[0][0];
                values = GetWQIC(Parameters.WQ_NOX, cellIdx);
                if (values != null) arrays[4] = values[0][0];
                values = GetWQIC(Parameters.WQ_Bio, cellIdx);
                // values is indexed by algae class, then cell, then layer; each class's single cell
                // gives praArrays indexed by class, then layer, as in the sum below.
                if (values != null)
                {
                    // One entry per class in the initial-condition block, which the sum below
                    // indexes up to NALGAE.
                    praArrays = new float[values.Length][];
                    for (int ii = 0; ii < values.Length; ii++) praArrays[ii] = values[ii][0];
                }
            }

            // A single component with one value per layer, the same layout as one cell of the map
            // result.
            data = ArrayResize.New<float>(1, m_NK);

            // Summation starts at the cell's bottom layer KL - 1; lower layers remain zero.
            for (int k = cell.KL - 1; k < m_NK; ++k)
            {
                for (int l = 0; l < 5; ++l)
                {
                    if (arrays[l] != null)
                    {
                        data[0][k] += arrays[l][k];
                    }
                }
                if (praArrays != null)
                {
                    // Uses the same class order, mobility test and ratio as GetValues103, so point
                    // and map totals agree for a cell.
                    for (int ii = 0; ii < m_model.NALGAE; ii++)
                    {
                        if (m_model.PhytoModule.Classes[ii].mobility_flag == 1)
                        {
                            // Converts algae carbon to nitrogen with the class ratio, just as in
                            // the map version.
                            data[0][k] += praArrays[ii][k] * m_model.PhytoModule.Classes[ii].stoichiometry.nitrogen_to_carbon_ratio;
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Older point layout: algae carbon weighted by ANCc, ANCd and ANCg, nitrogen components
        /// added as stored.
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] values = null;
            float[][] data = null;
            float[][] arrays = new float[8][];

            // As in the 103 point method, only a timeIdx above zero reads the file.
            if (timeIdx > 0)
            {
                data = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[0] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[1] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[2] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_RON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[3] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_LON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[4] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_DON, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[5] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_NHX, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[6] = data[0];
                data = m_outHF.ReadDataHF(Parameters.WQ_NOX, timeIdx, nPts, iPt, cell);
                if (data != null) arrays[7] = data[0];
            }
            else
            {
                // The cell must be given, since its ID is read here and its KL in the layer loop.
                int[] cellIdx = new int[] { cell.ID - 1 };

                values = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (values != null) arrays[0] = values[0][0];
                values = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (values != null) arrays[1] = values[0][0];
                values = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (values != null) arrays[2] = values[0][0];
                values = GetWQIC(Parameters.WQ_RON, cellIdx);
                if (values != null) arrays[3] = values[0][0];
                values = GetWQIC(Parameters.WQ_LON, cellIdx);
                if (values != null) arrays[4] = values[0][0];
                values = GetWQIC(Parameters.WQ_DON, cellIdx);
                if (values != null) arrays[5] = values[0][0];
                values = GetWQIC(Parameters.WQ_NHX, cellIdx);
                if (values != null) arrays[6] = values[0][0];
                values = GetWQIC(Parameters.WQ_NOX, cellIdx);
                if (values != null) arrays[7] = values[0][0];
            }

            data = ArrayResize.New<float>(1, m_NK);
            // Summation runs from the cell's bottom layer KL - 1 up to m_NK - 1; lower layers stay
            // zero.
            for (int k = cell.KL - 1; k < m_NK; ++k)
            {
                if (arrays[0] != null)
                {
                    // Uses the same module ratios as GetValues102, so the point total matches the
                    // map total for that cell and time.
                    data[0][k] += arrays[0][k] * wqModule.ANCc;
                }

                if (arrays[1] != null)
                {
                    data[0][k] += arrays[1][k] * wqModule.ANCd;
                }

                if (arrays[2] != null)
                {
                    data[0][k] += arrays[2][k] * wqModule.ANCg;
                }

                // Entries 3 to 7 are nitrogen components and are added without a ratio.
                for (int l = 3; l < 8; ++l)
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
