/*
 * Presents dissolved oxygen either as a raw concentration or, depending on DOOpt, as percent of
 * saturation or as a low-oxygen thickness percentage. The layer builders copy the option and
 * cutoff from LayerOptions into public fields, and GetValues and GetValuesHF read those fields
 * after fetching the base concentrations. Percent saturation divides each layer's value by O2_Sat
 * at a temperature taken from output, initial conditions or a constant. GetValues also replaces
 * m_units on each call, so the units follow the option last used.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class DissolvedOxygen : WaterQuality
    {
        /// <summary>
        /// 0 keeps mg/L, 1 gives percent saturation, and 2 gives the thickness percent of layers at
        /// or below DOCutOff; any other value leaves data and units unchanged.
        /// </summary>
        public int DOOpt;
        public float DOCutOff;
        public DissolvedOxygen(Model model)
            : base(model, Parameters.WQ_DOX)
        {

            Name = "Dissolved Oxygen";
            Desc = "Dissolved O2";
            Abbr = "DO";
            m_editable = true;
            m_NC = 1;
            m_units = new[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
        }

        /// <summary>
        /// Saturation comes from a temperature polynomial: 0 °C, with negatives clamped to 0, gives
        /// 100/6.8356 ≈ 14.63, and 20 °C gives about 9.09; temperatures of 180 or more return 0.
        /// </summary>
        public double O2_Sat(float Temp, float Elev, float Pa = 0f)
        {
            double temp, value = 0;
            if (Temp < 180f)
            {
                temp = Temp < 0f ? 0f : Temp;
                value = 100.0 / ((((((7.2542e-9 * temp - 5.1387e-7) * temp + 9.8316e-6) * temp + 0.00052276) * temp + .19665) * temp) + 6.8356);
                // A Pa above 10 scales the result by Pa/760; otherwise pressure comes from
                // elevation, so Elev 200 gives 755 and a factor of about 0.993. Every caller here
                // passes 760, so the factor is 1.
                if (Pa > 10f) { value *= Pa / 760f; }
                else {
                    Pa = 760f - 2.5f * (Elev / 100.0f);
                    value *= Pa / 760f;
                }
            }
            else value = 0;
            return value;
        }

        #region Overriden Properties and Methods
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {

            // A null cellIdx means all LC cells in order; otherwise the rows of the result follow
            // cellIdx.
            int nCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] values = null;
            ArrayResize.Resize3D(ref values, 1, nCells, m_NK);

            // A non-negative time is resolved to an output index, which is -1 when there is no
            // output. The index is then clamped to 0, and index 0 reads initial conditions rather
            // than output.
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            if (timeIdx > 0)
                values = m_out.ReadData(ID, timeIdx, cellIdx);
            else
                values = GetIC(cellIdx);

            if (values == null)
                return null;
            if (DOOpt == 0)
                m_units = new[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
            else if (DOOpt == 2)
            {
                m_units = new[] { new UnitPercent(), new UnitPercent() };
                // Each column takes two passes, because the whole thickness must be summed before
                // any layer is overwritten. For example, two qualifying layers with DZCK 0.25 each
                // give 0.5, stored as 50 in every layer from KL-1 up.
                for (int v = 0; v < nCells; v++)
                {
                    float thickness = 0;
                    int i = cellIdx == null ? v : cellIdx[v];
                    for (int k = m_model.Grid.Cells[i].KL - 1; k < m_NK; k++)
                    {
                        if (values[0][v][k] <= DOCutOff)
                            thickness += m_model.Grid.DZCK(i, k, 1f);
                    }
                    for (int k = m_model.Grid.Cells[i].KL - 1; k < m_NK; k++)
                        values[0][v][k] = thickness * 100;
                }


            }
            else if (DOOpt == 1)
            {
                m_units = new[] { new UnitPercent(), new UnitPercent() };
                float[] depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
                float[] bed = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
                float[][][] tempData = null;
                // Temperature comes from water column output when temperature is on and that
                // output is ready. Otherwise it is the temperature initial condition when
                // ISTOPT[2] is 1, and otherwise the constant TEMO.
                if (m_model.IsTemperatureOn && m_model.Results.IsOutputWCReady)
                    tempData = m_model.Results.ReadWaterColumn(Parameters.Temperature, timeIdx, cellIdx);
                float temp;
                int tempIdx = 2;
                for (int v = 0; v < nCells; v++)
                {
                    int i = cellIdx == null ? v : cellIdx[v];
                    for (int k = m_model.Grid.Cells[i].KL - 1; k < m_NK; k++)
                    {
                        if (tempData != null) { temp = tempData[0][v][k]; }
                        else if (m_model.ISTOPT[tempIdx] == 1) { temp = m_model.TempModule.IC[0][i][k]; }
                        else
                            temp = (float)m_model.TEMO;

                        // For example, a value of 7.5 at 20 °C gives 7.5 / 9.09 × 100 ≈ 82.5
                        // percent.
                        values[0][v][k] = (float)(values[0][v][k] / O2_Sat(temp, depths[v] + bed[v], 760f) * 100);
                    }
                }

            }

            return values;
        }

        /// <summary>
        /// Applies the same conversions to a single cell's profile. The cell must be non-null for
        /// options 1 and 2, and its ID minus one serves as the grid index.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] values = null;
            //get the data
            values = base.GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);
            if (values == null)
                return null;
            if (DOOpt != 0)
            {
                if (DOOpt == 2)
                {
                    float thickness = 0;
                    for (int k = cell.KL - 1; k < m_NK; k++)
                    {
                        if (values[0][k] <= DOCutOff)
                            thickness += m_model.Grid.DZCK(cell.ID - 1, k, 1f);
                    }
                    for (int k = cell.KL - 1; k < m_NK; k++)
                        values[0][k] = thickness * 100;
                }
                else if (DOOpt == 1)
                {
                    float depths = m_model.Results.GetWaterDepthHF(time, timeIdx, isub, nPts, iPt, cell);
                    float bed = m_model.Results.GetBottomElevatioHF(time, timeIdx, isub, nPts, iPt, cell);

                    float[][] tempData = null;
                    // Here temperature is read through the Temperature parameter's own HF getter
                    // whenever temperature is on, with no check that output is ready.
                    if (m_model.IsTemperatureOn)
                        tempData = ((Temperature)m_model.GetParameter(Parameters.Temperature)).GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);
                    float temp;
                    int tempIdx = 2;
                    for (int k = cell.KL - 1; k < m_NK; k++)
                    {
                        if (tempData != null) { temp = tempData[0][k]; }
                        else if (m_model.ISTOPT[tempIdx] == 1) { temp = m_model.TempModule.IC[0][cell.ID - 1][k]; }
                        else
                            temp = (float)m_model.TEMO;

                        values[0][k] = (float)(values[0][k] / O2_Sat(temp, depths + bed, 760f) * 100);
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The option and cutoff are stored before the base build so that any value read during or
        /// after it uses them; UpdateLayer2DH then gets the same settings, with false here.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            DOOpt = lyrOpts.WQOption;
            DOCutOff = lyrOpts.DOCutoff;
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            UpdateLayer2DH(lyrOpts.LayerOption, lyrOpts.Level, lyrOpts.WQOption, lyrOpts.DOCutoff, ref layer, false);
        }
        /// <summary>
        /// Works like the 2DH builder, except that UpdateLayer2DH receives true.
        /// </summary>
        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            DOOpt = lyrOpts.WQOption;
            DOCutOff = lyrOpts.DOCutoff;
            base.BuildLayer3D(viewer, ref layer, time, timeIdx, lyrOpts, cellIdx);
            UpdateLayer2DH(lyrOpts.LayerOption, lyrOpts.Level, lyrOpts.WQOption, lyrOpts.DOCutoff, ref layer, true);
        }
        #endregion
    }
}
