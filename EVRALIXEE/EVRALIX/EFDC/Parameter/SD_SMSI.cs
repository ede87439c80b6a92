/*
 * Defines display parameters for sediment mixing and sediment flux, all built on
 * SedimentDiagenesis. Most classes only set their labels, an m_posIC index, m_NC, m_NK and a pair
 * of units in the constructor. SD_SM_SI and SD_SM_SOD compute nothing themselves: they look up
 * sibling parameters from the model by Parameters id and pick or combine their values according to
 * LayerOption (0, 1 or 2). SD_WQBFNH4 copies its own values. SD_Zone reads and writes the zone
 * array on the model's WQ module directly. Each plan-view result is allocated as
 * ArrayResize.New<float>(1, lc).
 */
namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Per-layer source that SD_SM_SI reads when LayerOption is 1, which GetLayerName labels "SL1".
    /// </summary>
    public class SD_SM1SI : SedimentDiagenesis
    {
        public SD_SM1SI(Model model)
            : base(model, Parameters.SD_SM1SI)
        {
            Name = "SM_SI";
            Desc = "Sediment Mixing Particulate Silica";
            Abbr = "SM~SI"; 
            // SD_SM_SI further down sets the same m_posIC of 26.
            m_posIC = 26 /*SD_SM_SI*/; m_NC = 1; m_NK = 1;
        }
    }
    /// <summary>
    /// Per-layer source that SD_SM_SI reads when LayerOption is 2, labelled "SL2".
    /// </summary>
    public class SD_SM2SI : SedimentDiagenesis
    {
        public SD_SM2SI(Model model)
            : base(model, Parameters.SD_SM2SI)
        {
            Name = "SM_SI";
            Desc = "Sediment Mixing Particulate Silica";
            Abbr = "SM~SI";
            m_posIC = 27 /*SD_SM_SI*/; m_NC = 1; m_NK = 1;
        }
    }
    /// <summary>
    /// Per-layer source that SD_SM_SI reads when LayerOption is 0, labelled "SWI".
    /// </summary>
    public class SD_SMPSI : SedimentDiagenesis
    {
        public SD_SMPSI(Model model)
            : base(model, Parameters.SD_SMPSI)
        {
            Name = "SM_SI";
            Desc = "Sediment Mixing Sulfate";
            Abbr = "SM~SI";
            m_posIC = 28 /*SD_SM_SI*/; m_NC = 1; m_NK = 1;
        }
    }
    /// <summary>
    /// Aggregate parameter whose plan view is served from SD_SMPSI, SD_SM1SI or SD_SM2SI; it sets
    /// m_NK to 3, whereas those sources use 1.
    /// </summary>
    public class SD_SM_SI : SedimentDiagenesis
    {
        public SD_SM_SI(Model model)
            : base(model, Parameters.SD_SM_SI)
        {
            Name = "SM_SI";
            Desc = "Sediment Mixing Particulate Silica";
            Abbr = "SM~SI";
            m_posIC = 26 /*SD_SM_SI*/; m_NC = 1; m_NK = 3;
        }

        /// <summary>
        /// Picks one source parameter by LayerOption, fetches its values for the same time and
        /// cells, and copies element [0][i][0] of each cell into a single row.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // lc is the full grid count when no cell list is given, otherwise the number of
            // requested cells, so pv always matches the request.
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] val = null;
            float[][] pv = ArrayResize.New<float>(1, lc);
            // The label is set before any data is fetched, so m_layername is updated even when the
            // method then returns null.
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);
            if (lyrOpts.LayerOption == 0)
            {
                // The cast requires the model to hold an SD_SMPSI under this id; any other type
                // throws InvalidCastException.
                val = ((SD_SMPSI)m_model.GetParameter(Parameters.SD_SMPSI)).GetValues(time, timeIdx, cellIdx);
                // A null from the source is passed straight back to the caller, and nothing is
                // copied.
                if (val == null)
                    return null;
            }
            else if (lyrOpts.LayerOption == 1)
            {
                val = ((SD_SM1SI)m_model.GetParameter(Parameters.SD_SM1SI)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
            }
            else if (lyrOpts.LayerOption == 2)
            {
                val = ((SD_SM2SI)m_model.GetParameter(Parameters.SD_SM2SI)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
            }
            // Only the first entry of the two inner dimensions is used, matching the m_NC and m_NK
            // of 1 on the source parameters.
            for (int i = 0; i < lc; i++)
                pv[0][i] = val[0][i][0];
            return pv;
        }

        /// <summary>
        /// Builds m_layername as a layer tag plus Name, for example "SL1 SM_SI"; any lyrOpt outside
        /// 0 to 2 leaves the previous name unchanged.
        /// </summary>
        public void GetLayerName(int clsOpt, int lyrOpt)
        {
            if (lyrOpt == 0)
                m_layername = string.Format("SWI {0}", Name);
            else if (lyrOpt == 1)
                m_layername = string.Format("SL1 {0}", Name);
            else if (lyrOpt == 2)
                m_layername = string.Format("SL2 {0}", Name);
        }
    }
    public class SD_SMBST : SedimentDiagenesis
    {
        public SD_SMBST(Model model)
            : base(model, Parameters.SD_SMBST)
        {
            Name = "SM_BST";
            Desc = "Sediment Mixing Burial Time";
            Abbr = "SM~BST";
            // m_units holds two entries. Here both are days, while SD_SMT below pairs Celsius with
            // Fahrenheit.
            m_posIC = 29 /*SD_SM_BST*/; m_units = new Units[] { new UnitTimeDay(), new UnitTimeDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_SMT : SedimentDiagenesis
    {
        public SD_SMT(Model model)
            : base(model, Parameters.SD_SMT)
        {
            Name = "SM_T";
            Desc = "Sediment Mixing Temperature";
            Abbr = "SM~T";
            m_posIC = 30 /*SD_SM_T*/; m_units = new Units[] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() }; m_NC = 1; m_NK = 1;
        }
    }
    /// <summary>
    /// Aggregate over SD_SMCSOD and SD_SMNSOD; its m_NK is 2.
    /// </summary>
    public class SD_SM_SOD : SedimentDiagenesis
    {
        public SD_SM_SOD(Model model)
            : base(model, Parameters.SD_SM_SOD)
        {
            Name = "SM_SOD";
            Desc = "Sediment Mixing SOD Total";
            Abbr = "SM~SOD";
            m_posIC = 31 /*SD_SM_SOD*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 2;
        }

        /// <summary>
        /// LayerOption 0 adds the two components per cell, 1 returns SD_SMCSOD alone and 2 returns
        /// SD_SMNSOD alone. For example, 1.2 and 0.3 give 1.5 for option 0. Any other option
        /// returns pv as allocated, without copying values.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] pv = ArrayResize.New<float>(1, lc);
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);
            if (lyrOpts.LayerOption == 0)
            {
                float[][][] val1 = ((SD_SMCSOD)m_model.GetParameter(Parameters.SD_SMCSOD)).GetValues(time, timeIdx, cellIdx);
                float[][][] val = ((SD_SMNSOD)m_model.GetParameter(Parameters.SD_SMNSOD)).GetValues(time, timeIdx, cellIdx);
                // Both components must be present; if either is missing the whole result is null
                // instead of a partial sum.
                if (val1 == null || val == null)
                    return null;
                for (int i = 0; i < lc; i++)
                    pv[0][i] = val1[0][i][0] + val[0][i][0];
            }
            else if (lyrOpts.LayerOption == 1)
            {
                float[][][] val = ((SD_SMCSOD)m_model.GetParameter(Parameters.SD_SMCSOD)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
                for (int i = 0; i < lc; i++)
                    pv[0][i] = val[0][i][0];
            }
            else if (lyrOpts.LayerOption == 2)
            {
                float[][][] val = ((SD_SMNSOD)m_model.GetParameter(Parameters.SD_SMNSOD)).GetValues(time, timeIdx, cellIdx);
                if (val == null)
                    return null;
                for (int i = 0; i < lc; i++)
                    pv[0][i] = val[0][i][0];
            }
            return pv;
        }

        /// <summary>
        /// Same labelling scheme as SD_SM_SI, producing for example "SWI SM_SOD".
        /// </summary>
        public void GetLayerName(int clsOpt, int lyrOpt)
        {
            if (lyrOpt == 0)
                m_layername = string.Format("SWI {0}", Name);
            else if (lyrOpt == 1)
                m_layername = string.Format("SL1 {0}", Name);
            else if (lyrOpt == 2)
                m_layername = string.Format("SL2 {0}", Name);
        }
    }
    public class SD_SMCSOD : SedimentDiagenesis
    {
        public SD_SMCSOD(Model model)
            : base(model, Parameters.SD_SMCSOD)
        {
            Name = "SM_SOD";
            Desc = "Sediment Mixing Sediment Oxygen Carbon Demand";
            Abbr = "SM~SOD";
            // Shares m_posIC 31 with SD_SM_SOD.
            m_posIC = 31 /*SD_SM_SOD*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_SMNSOD : SedimentDiagenesis
    {
        public SD_SMNSOD(Model model)
            : base(model, Parameters.SD_SMNSOD)
        {
            Name = "SM_NSOD";
            Desc = "Sediment Mixing Sediment Oxygen Nutrient Demand";
            Abbr = "SM~NSOD";
            m_posIC = 32 /*SD_SM_BNSOD*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }

    public class SD_WQBFNH4 : SedimentDiagenesis
    {
        /// <summary>
        /// Taking a Parameters id lets a caller register these same settings under another id; the
        /// one-argument constructor below chains here with SD_WQBFNH4.
        /// </summary>
        public SD_WQBFNH4(Model model, Parameters parId) : base(model, parId)
        {
            Name = "WQBFNH4";
            Desc = "Sediment Flux Ammonia";
            Abbr = "WQBF~NH4";
            m_posIC = 33 /*SD_WQBFNH4*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }

        public SD_WQBFNH4(Model model) : this(model, Parameters.SD_WQBFNH4)
        {
            
        }

        /// <summary>
        /// Reads this parameter's own GetValues and checks it for null before allocating pv. It
        /// then copies element [0][i][0] per cell and uses Name as the layer name without any layer
        /// tag.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] val = GetValues(time, timeIdx, cellIdx);
            if(val == null) return null;
            float[][] pv = ArrayResize.New<float>(1, lc);

            for (int i = 0; i < lc; i++)
                pv[0][i] = val[0][i][0];
            m_layername = Name;
            return pv;
        }
    }
    public class SD_WQBFNO3 : SedimentDiagenesis
    {
        public SD_WQBFNO3(Model model)
            : base(model, Parameters.SD_WQBFNO3)
        {
            Name = "WQBFNO3";
            Desc = "Sediment Flux Nitrate Nitrite";
            Abbr = "WQBF~NO3";
            m_posIC = 34 /*SD_WQBFNO3*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_WQBFO2 : SedimentDiagenesis
    {
        public SD_WQBFO2(Model model)
            : base(model, Parameters.SD_WQBFO2)
        {
            Name = "WQBFO2";
            Desc = "Sediment Flux Oxygen";
            Abbr = "WQBF~O2";
            m_posIC = 35 /*SD_WQBFO2*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_WQBFCOD : SedimentDiagenesis
    {
        public SD_WQBFCOD(Model model)
            : base(model, Parameters.SD_WQBFCOD)
        {
            Name = "WQBFCOD";
            Desc = "Sediment Flux Carbon Oxygen Demand";
            Abbr = "WQBF~COD";
            m_posIC = 36 /*SD_WQBFCOD*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_WQBFPO4D : SedimentDiagenesis
    {
        public SD_WQBFPO4D(Model model)
            : base(model, Parameters.SD_WQBFPO4D)
        {
            Name = "WQBFPO4D";
            Desc = "Sediment Flux OrthoPhosphate";
            Abbr = "WQBF~PO4D";
            m_posIC = 37 /*SD_WQBFPO4D*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    public class SD_WQBFSAD : SedimentDiagenesis
    {
        public SD_WQBFSAD(Model model)
            : base(model, Parameters.SD_WQBFSAD)
        {
            Name = "WQBFSAD";
            Desc = "Sediment Flux SAD";
            Abbr = "WQBF~SAD";
            m_posIC = 38 /*SD_WQBFSAD*/; m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() }; m_NC = 1; m_NK = 1;
        }
    }
    /// <summary>
    /// No m_posIC is set, because values come straight from WQModule.SD.WQSedZn rather than through
    /// GetValues.
    /// </summary>
    public class SD_Zone : SedimentDiagenesis
    {
        public SD_Zone(Model model)
            : base(model, Parameters.SD_Zone)
        {
            Name = "WQSZN";
            Desc = "Sediment Zone";
            Abbr = "WQSZN";
            m_NC = 1; m_NK = 1; m_units = new Units[]{ new UnitDimensionless() };
        }

        /// <summary>
        /// time and timeIdx are not used, so every time step returns the same zones. With cellIdx
        /// {3, 7}, val[0][0] is WQSedZn[3] and val[0][1] is WQSedZn[7].
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] val = ArrayResize.New<float>(1, lc);
            for (int i = 0; i < lc; i++)
                val[0][i] = m_model.WQModule.SD.WQSedZn[cellIdx == null ? i : cellIdx[i]];
            return val;
        }

        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            // Indexes outside 0 to LC-1 are ignored silently, with no error.
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC)
                return;
            // The cast truncates toward zero, so 2.9 stores zone 2.
            m_model.WQModule.SD.WQSedZn[cellIdx] = (int)value;
        }
    }
}
