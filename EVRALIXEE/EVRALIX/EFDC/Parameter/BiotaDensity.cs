/*
 * Converts modeled algae (biota) concentrations into areal densities per square meter for plan
 * views, layered views, single-cell queries and time series. Raw values come from the water
 * quality output, or from initial conditions at time index zero. They arrive either as one
 * multi-class array when IsVer103 is true, or as three separate groups otherwise. The matching
 * GetData method multiplies each layer value by water depth times DZC[0] and applies the ratio for
 * the chosen unit. The unit choice is kept in the wqunitopt field, so public entry points set it
 * from LayerOptions before fetching data; each read also refreshes the shared savewq field. Class
 * options then pick one class or sum the mobile or sessile classes.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    public class BiotaDensity : WaterQuality
    {

        /// <summary>
        /// Unit choice read by every GetData conversion. GetValues and GetCellValues take no unit
        /// argument, so they convert with whatever the last caller stored here. It starts as mg
        /// Chl-a per square meter until an entry point overwrites it from LayerOptions.WQOption.
        /// </summary>
        WQBioUnitOptions wqunitopt;

        /// <summary>
        /// Display units default to grams of carbon per square meter, while the conversion field
        /// starts at the chlorophyll option. GetUnits is what later maps the chosen option to a
        /// layer's units.
        /// </summary>
        public BiotaDensity(Model model) : base(model, Parameters.WQ_Bio_Density) {
            wqunitopt = WQBioUnitOptions.mg_Chla_Per_m2;    //--20180712
            Name = "Biota Density";
            Desc = "Biota Density";
            Abbr = "Biota_Density";
            m_editable = true;
            m_units = new Units[2] { new GramCarbonPerSquareMeter(), new GramCarbonPerSquareMeter() };
            // The class count equals the phytoplankton class count, or 0 when the module or its
            // class list is missing. It sizes the per-class rows in plan views and bounds the
            // class loops and option checks.
            m_NC = (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null) ? m_model.PhytoModule.Classes.Count : 0;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Any exception during reading or aggregation is swallowed and the method returns
            // null, so callers must treat null as "no data".
            try
            {
                float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
                float[] botElev = null;
                // Bottom elevations are fetched only for LayerOption -3. Every other option passes
                // each cell's BELV to the aggregation instead.
                if (lyrOpts.LayerOption == -3)
                {
                    botElev = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
                }
                // A non-negative time is turned into an output index through m_out. A missing
                // reader or an unmatched time gives -1, which is then clamped to 0 so initial
                // conditions are shown.
                if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                if (timeIdx < 0)
                    timeIdx = 0;

                // Must be set before GetValues, because its conversion reads this field.
                wqunitopt = (WQBioUnitOptions)lyrOpts.WQOption;

                var concs = GetValues(time, timeIdx, cellIdx);
                if (concs == null) return null;
                
                int ncls = m_NC;

                int _cellIdx= 0;
                int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
                // There is one row per class from m_NC. In three-group mode, concs can have fewer
                // entries than m_NC; rows past concs.Length stay all zero because of the continue
                // below.
                float[][] rVals = new float[ncls][];
                for (int c = 0; c < ncls; c++)
                {
                    rVals[c] = new float[lc];
                    if (c >= concs.Length)
                        continue;
                    for (int i = 0; i < lc; i++)
                    {
                        _cellIdx = (cellIdx == null) ? i : cellIdx[i];
                        var cell = m_model.Grid.Cells[_cellIdx];
                        // elev is the water depth from results, or the cell's stored Depth when
                        // results returned none.
                        float elev = depth != null ? depth[i] : cell.Depth;
                        float botelev = botElev != null ? botElev[i] : cell.BELV;

                        // With a single layer, the value of layer 0 is used directly. Cells whose
                        // depth is at or below HOFF count as dry and are shown as NaN.
                        if (m_NK == 1)
                        {
                            rVals[c][i] = (depth != null && depth[i] <= m_model.HOFF) ? float.NaN : concs[c][i][0];
                        }
                        else
                        {
                            // With several layers, the cell's profile is collapsed to one value
                            // according to LayerOption and Level, and only r[0] is kept.
                            float[] r = VerticalAggregation.AggregationWCbyCell
                                (m_model,
                                cell,
                                lyrOpts.LayerOption,
                                concs[c][i],
                                elev,
                                botelev,
                                lyrOpts.Level);

                            rVals[c][i] = (depth != null && depth[i] <= m_model.HOFF) ? float.NaN : r[0];
                        }
                    }
                }

                // Reduces the per-class rows to the single row that ClassOption asks for: one
                // class, the mobile total (0) or the sessile total (-1).
                return GetClassValues(rVals, lyrOpts.ClassOption, cellIdx);
            }
            catch
            { }
            return null;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // Store the unit option before calling base.BuildLayer2DH, so any data it fetches
            // through this class's overrides converts with it.
            wqunitopt = (WQBioUnitOptions)lyrOpts.WQOption;
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            // A layer the user has edited keeps its own name, option and units.
            if (layer != null && !layer.IsUserChanged)
            {
                layer.WQOption = lyrOpts.WQOption;
                layer.Name = GetLyrName(m_model, lyrOpts.ClassOption);
                Units[] units = null;
                GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                if(units != null)
                    layer.LayerUnits = units[0].Abbr;
            }
        }

        /// <summary>
        /// Builds a label from GetLyrName followed by the prefix form of the first unit. If
        /// GetUnits yields nothing, the label is just the name.
        /// </summary>
        public static string NameWithUnit(WQBioUnitOptions unitOpt, Model model, int clsOpt, bool isLegend = false)
        {
            string unit = "";
            Units[] units = null;
            GetUnits(unitOpt, out units);
            if (units != null)
                unit = units[0].AsPrefix();
            return GetLyrName(model, clsOpt, isLegend) + unit;
        }

        /// <summary>
        /// Returns only the prefix text of the first unit chosen by GetUnits, or an empty string if
        /// there is none.
        /// </summary>
        public static string GetUnitAsPrefix(WQBioUnitOptions unitOpt, Model model, int clsOpt)
        {
            string unit = "";
            Units[] units = null;
            GetUnits(unitOpt, out units);
            if (units != null)
                unit = units[0].AsPrefix();
            return unit;
        }

        /// <summary>
        /// Class option 0 names the mobile total, -1 the sessile total, and a positive option the
        /// class at clsOpt - 1; for example, clsOpt 3 reads Classes[2].Name. The prefix is left off
        /// for legends.
        /// </summary>
        public static string GetLyrName(Model model, int clsOpt, bool isLegend = false)
        {
            string name = "";
            string prefix = isLegend ? "" : "[NL]";
            // Negative options are clamped to index 0, but only options other than 0 and -1 reach
            // the class lookup.
            int id = clsOpt - 1;
            if (id < 0) id = 0;
            if (clsOpt == 0)
                name = prefix + "Biota Density (Total Mobile)";
            else if (clsOpt == -1)
                name = prefix + "Biota Density (Total Sessile)";
            else
            {
                name = string.Format("{0}Biota {1}", prefix, model.PhytoModule.Classes[id].Name);
            }
            return name;
        }

        /// <summary>
        /// Maps a unit option to a pair of units with the same unit in both slots. Callers in this
        /// class read units[0].
        /// </summary>
        public static void GetUnits(WQBioUnitOptions UnitOption, out Units[] units)
        {
            units = null;

            // An option outside the enum range from g_Biomass_Per_m2 to mg_Chla_Per_m2 falls back
            // to grams of carbon, so it still gets carbon units.
            if (!Utilities.IsBetween((int)UnitOption, (int)WQBioUnitOptions.g_Biomass_Per_m2, (int)WQBioUnitOptions.mg_Chla_Per_m2))
                UnitOption = WQBioUnitOptions.g_C_Per_m2;
            switch (UnitOption)
            {
                case WQBioUnitOptions.g_C_Per_m2:
                    units = new Units[2] { new GramCarbonPerSquareMeter(), new GramCarbonPerSquareMeter() };
                    break;
                case WQBioUnitOptions.mg_Chla_Per_m2:
                    units = new Units[2] { new UnitMilligramChlaPerSquareMeter(), new UnitMilligramChlaPerSquareMeter() };
                    break;
                case WQBioUnitOptions.g_Biomass_Per_m2:
                    units = new Units[2] { new GramBiomassPerSquareMeter(), new GramBiomassPerSquareMeter() };
                    break;
            }
        }

        /// <summary>
        /// Chooses the reader by output version. IsVer103 reads the multi-class WQ_Bio array and
        /// converts it with per-class ratios. Otherwise three groups are read and converted with
        /// the module-wide chlorophyll ratios. Depth is fetched once here and passed to the
        /// converter.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] data = null;
            float[][][] outData = null;
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (IsVer103())
            {
                outData = GetValuesOutput(time, timeIdx, cellIdx);
                data = GetData103(outData, depth, cellIdx);
            }
            else
            {
                outData = GetValues102(time, timeIdx, cellIdx);
                data = GetData102(outData, depth, cellIdx);
            }
            return data;
        }

        /// <summary>
        /// Converts three groups of layer concentrations to areal values by multiplying each value
        /// by depth[i] * DZC[0]. For mg Chl-a, the value is first divided by the group's ratio
        /// CChlc, CChld or CChlg. Example: 2.0 with depth 4 and DZC[0] 0.25 gives vol 1.0, so the
        /// result is 2.0 for carbon or biomass, and 2.0 / 40 = 0.05 with a ratio of 40. depth is
        /// indexed by position in cellIdx, so it must cover the same subset.
        /// </summary>
        public virtual float[][][] GetData102(float[][][] data, float[] depth, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            
            var wqM = m_model.WQModule;

            float[][][] outData = null;
            // There are always three groups, whatever m_NC is. A group whose input row is null
            // stays as allocated.
            outData = ArrayResize.New<float>(3, lc, m_NK);

            int _cellIdx;
            for (int i = 0; i < lc; i++)
            {
                _cellIdx = (cellIdx == null) ? i : cellIdx[i];
                // Layers start at the cell's KL minus one; layers below that are not written.
                for (int k = m_model.Grid.Cells[_cellIdx].KL - 1; k < m_NK; k++)
                {
                    if (data[0] != null)
                    {
                        if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            // The thickness factor uses DZC[0] for every layer k, not DZC[k].
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[0][i][k] = data[0][i][k] / wqM.CChlc * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float vol2 = depth[i] * m_model.Grid.DZC[0];
                            outData[0][i][k] = data[0][i][k] * vol2;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                        {   //g/m3 (dw) to g/m2 (dw)
                            float vol3 = depth[i] * m_model.Grid.DZC[0];
                            outData[0][i][k] = data[0][i][k] * vol3;
                        }
                    }

                    // Groups 1 and 2 use the same conversions as group 0 with their own ratios.
                    if (data[1] != null)
                    {
                        if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[1][i][k] = data[1][i][k] / wqM.CChld * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[1][i][k] = data[1][i][k] * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[1][i][k] = data[1][i][k] * vol;
                        }
                    }

                    if (data[2] != null)
                    {
                        if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[2][i][k] = data[2][i][k] / wqM.CChlg * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[2][i][k] = data[2][i][k] * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float vol = depth[i] * m_model.Grid.DZC[0];
                            outData[2][i][k] = data[2][i][k] * vol;
                        }
                    }

                }
            }
            return outData;
        }
        
        /// <summary>
        /// Follows the same scheme as GetData102, but per class for NALGAE classes. Chlorophyll
        /// divides by each class's carbon_to_chla_ratio, and biomass multiplies by its
        /// carbon_to_biomass_ratio. Example: 3.0 with vol 2.0 and a biomass ratio of 2.5 gives 3.0
        /// * 2.0 * 2.5 = 15.0. A null input leaves every output value as allocated.
        /// </summary>
        public virtual float[][][] GetData103(float[][][] data, float[] depth, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            int nclass = m_model.NALGAE;
            var wqM = m_model.WQModule;

            float[][][] outData = null;
            outData = ArrayResize.New<float>(nclass, lc, m_NK);

            int _cellIdx;
            for (int i = 0; i < lc; i++)
            {
                _cellIdx = (cellIdx == null) ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[_cellIdx].KL - 1; k < m_NK; k++)
                {
                    if (data != null)
                    {
                        for (int iclass = 0; iclass < m_model.NALGAE; iclass++)
                        {
                            float BChlRatio = m_model.PhytoModule.Classes[iclass].carbon_to_chla_ratio;
                            if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                            {
                                float vol = depth[i] * m_model.Grid.DZC[0];
                                outData[iclass][i][k] = data[iclass][i][k] / BChlRatio * vol;
                            }
                            else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                            {   //g/m3 (dw) to g/m2 (dw)
                                float vol = depth[i] * m_model.Grid.DZC[0];
                                outData[iclass][i][k] = data[iclass][i][k] * vol;
                            }
                            else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                            {
                                float TDTPratio = m_model.PhytoModule.Classes[iclass].carbon_to_biomass_ratio;
                                float vol = depth[i] * m_model.Grid.DZC[0];
                                outData[iclass][i][k] = data[iclass][i][k] * vol * TDTPratio;
                            }   
                        }
                    }

                }
            }
            return outData;
        }

        /// <summary>
        /// Reads raw multi-class values. After the time is mapped to an index, index 0 uses WQ_Bio
        /// initial conditions and any later index reads WQ_Bio from m_out.
        /// </summary>
        public float[][][] GetValuesOutput(double time, int timeIdx, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqM = m_model.WQModule;

            float[][][] rVals = null;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }
            // savewq is a shared field. IndexWQSaved gets 0 at the initial step and 1 otherwise,
            // and the group readers and time-series code consult the result.
            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);

            if (timeIdx > 0)
            {                
                rVals = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
                rVals = GetWQIC(Parameters.WQ_Bio, cellIdx);
            
            return rVals;
        }

        /// <summary>
        /// Gathers the groups WQ_CHC, WQ_CHD and WQ_CHG, each taken as element [0] of its read. At
        /// index 0, all three come from initial conditions. Later, a group whose savewq entry is
        /// negative is taken from initial conditions instead of m_out. A group whose read returns
        /// null stays null, so GetData102 skips it.
        /// </summary>
        public float[][][] GetValues102(double time, int timeIdx, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqM = m_model.WQModule;

            float[][][] rVals0110, rVals0111 = null;
            float[][][] rVals = new float[3][][];

            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }
            savewq = IndexWQSaved(timeIdx == 0 ? 0:1);

            if (timeIdx > 0)
            {
                if (savewq[0] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[0] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHC, cellIdx);
                    if (rVals0111 != null)
                        rVals[0] = rVals0111[0];
                }
                if (savewq[1] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[1] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHD, cellIdx);
                    if (rVals0111 != null)
                        rVals[1] = rVals0111[0];
                }
                if (savewq[2] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[2] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHG, cellIdx);
                    if (rVals0111 != null)
                        rVals[2] = rVals0111[0];
                }
            }
            else
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (rVals0111 != null)
                    rVals[0] = rVals0111[0];
                rVals0111 = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (rVals0111 != null)
                    rVals[1] = rVals0111[0];
                rVals0111 = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (rVals0111 != null)
                    rVals[2] = rVals0111[0];
            }

            return rVals;
        }

        /// <summary>
        /// Reads high-frequency values for one cell in subset isub. subIDs holds the cell's
        /// zero-based index, ID minus one, so depth has a single entry. Returns null when the
        /// subset's file does not exist.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] data = null;
            float[][] outData = null;
            var subIDs = new int[] { cell.ID - 1 };
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, subIDs, false);

            var fileName = GetFileNameHF(isub);

            if (!System.IO.File.Exists(fileName)) return null;
            // The HF reader is created lazily, and only when the file prefix is HF_wq_.
            if (m_outHF == null && m_prefixNameHF == "HF_wq_")
            {
                m_outHF = new OutputHF_WQ(m_model, fileName);
            }            

            // The file is closed afterwards only if this call opened it, so a caller that keeps it
            // open across steps is not affected.
            bool isopen = (m_outHF.IsOpened);
            if (!isopen)
            {
                m_outHF.Open(fileName);
            }

            if (IsVer103())
            {
                outData = GetValuesHF10300(time, timeIdx, nPts, iPt, cell);
                data = GetDataHF103(outData, depth, subIDs);
            }
            else
            {
                outData = GetValuesHF102(time, timeIdx, nPts, iPt, cell);
                data = GetDataHF102(outData, depth, subIDs);
            }

            if (!isopen)
            {
                m_outHF.Close();
            }
            return data;
        }
        
        /// <summary>
        /// Single-cell version of GetData102.
        /// </summary>
        public virtual float[][] GetDataHF102(float[][] data, float[] depth, int[] cellIdx = null)
        {
            // depth holds one value for the single cell, read at n = 0. cellIdx[0] is the grid
            // index, used only to find KL.
            var wqM = m_model.WQModule;
            float[][] outData = null;
            // Three groups by layer, each converted as in GetData102.
            outData = ArrayResize.New<float>(3, m_NK);

            int n = 0, _cellIdx = 0;
            _cellIdx = (cellIdx == null) ? 0 : cellIdx[0];

            for (int k = m_model.Grid.Cells[_cellIdx].KL - 1; k < m_NK; k++)
            {                
                if (data[0] != null)
                {
                    if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[0][k] = data[0][k] / wqM.CChlc * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[0][k] = data[0][k] * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                    {
                        float vol2 = depth[n] * m_model.Grid.DZC[0];
                        outData[0][k] = data[0][k] * vol2;
                    }
                }

                if (data[1] != null)
                {
                    if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[1][k] = data[1][k] / wqM.CChld * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[1][k] = data[1][k] * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[1][k] = data[1][k] * vol;
                    }
                }

                if (data[2] != null)
                {
                    if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[2][k] = data[2][k] / wqM.CChlg * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[2][k] = data[2][k] * vol;
                    }
                    else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                    {
                        float vol = depth[n] * m_model.Grid.DZC[0];
                        outData[2][k] = data[2][k] * vol;
                    }
                }

            }
            return outData;
        }

        /// <summary>
        /// Single-cell version of GetData103.
        /// </summary>
        public virtual float[][] GetDataHF103(float[][] data, float[] depth, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            int nclass = m_model.NALGAE;
            var wqM = m_model.WQModule;

            float[][] outData = null;
            // One row per class from NALGAE, each with m_NK layers, converted as in GetData103.
            outData = ArrayResize.New<float>(nclass, m_NK);

            int n = 0, _cellIdx = 0;
            _cellIdx = (cellIdx == null) ? n : cellIdx[n];
            for (int k = m_model.Grid.Cells[_cellIdx].KL - 1; k < m_NK; k++)
            {
                if (data != null)
                {
                    for (int iclass = 0; iclass < m_model.NALGAE; iclass++)
                    {
                        float BChlRatio = m_model.PhytoModule.Classes[iclass].carbon_to_chla_ratio;
                        if (wqunitopt == WQBioUnitOptions.mg_Chla_Per_m2)
                        {           
                            float vol = depth[n] * m_model.Grid.DZC[0];
                            outData[iclass][k] = data[iclass][k] / BChlRatio * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float vol = depth[n] * m_model.Grid.DZC[0];
                            outData[iclass][k] = data[iclass][k] * vol;
                        }
                        else if (wqunitopt == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float TDTPratio = m_model.PhytoModule.Classes[iclass].carbon_to_biomass_ratio;
                            float vol = depth[n] * m_model.Grid.DZC[0];
                            outData[iclass][k] = data[iclass][k] * vol * TDTPratio;
                        }
                    }
                }
            }

            return outData;
        }

        /// <summary>
        /// Returns raw multi-class values for one HF point. A positive index reads WQ_Bio from the
        /// HF file, while index 0 takes element [0] of the initial conditions for the cell. timeIdx
        /// is used as given, without mapping from time, and savewq is refreshed.
        /// </summary>
        public float[][] GetValuesHF10300(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wqM = m_model.WQModule;
            float[][] rVals = new float[3][];

            float[][] rVals0110 = null;
            float[][][] rVals0111 = null;
            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            int[] _subSegIDs = new int[] { cell.ID - 1 };

            if(timeIdx > 0)
            {
                rVals0110 = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
                
            }
            else
            {
                rVals0111 = GetWQIC(Parameters.WQ_Bio, _subSegIDs);
                if (rVals0111 != null)
                    rVals0110 = rVals0111[0];
            }

            return rVals0110;
        }

        /// <summary>
        /// Reads the three groups for one HF point. At index 0, each group's layer profile comes
        /// from the single cell's initial conditions, element [0][0].
        /// </summary>
        public float[][] GetValuesHF102(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            var wqM = m_model.WQModule;
            float[][] rVals = new float[3][];

            float[][] rVals0110 = null;
            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            int[] _subSegIDs = new int[] { cell.ID - 1 };
            float[][][] rVals0111 = null;
            if (timeIdx > 0)
            {
                rVals0110 = m_outHF.ReadDataHF(Parameters.WQ_CHC, timeIdx, nPts, iPt, cell);
                if (rVals0110 != null)
                    rVals[0] = rVals0110[0];
                rVals0110 = m_outHF.ReadDataHF(Parameters.WQ_CHD, timeIdx, nPts, iPt, cell);
                if (rVals0110 != null)
                    rVals[1] = rVals0110[0];
                rVals0110 = m_outHF.ReadDataHF(Parameters.WQ_CHG, timeIdx, nPts, iPt, cell);
                if (rVals0110 != null)
                    rVals[2] = rVals0110[0];
            }
            else
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHC, _subSegIDs);
                if(rVals0111 != null)
                    rVals[0] = rVals0111[0][0];
                rVals0111 = GetWQIC(Parameters.WQ_CHD, _subSegIDs);
                if (rVals0111 != null)
                    rVals[1] = rVals0111[0][0];
                rVals0111 = GetWQIC(Parameters.WQ_CHG, _subSegIDs);
                if (rVals0111 != null)
                    rVals[2] = rVals0111[0][0];
            }
            // After the reads, any group whose savewq entry is negative is replaced with initial
            // conditions, overriding what the HF read returned.
            if (savewq[0] < 0)
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHC, _subSegIDs);
                if (rVals0111 != null)
                    rVals[0] = rVals0111[0][0];
            }
            if (savewq[1] < 0)
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHD, _subSegIDs);
                if (rVals0111 != null)
                    rVals[1] = rVals0111[0][0];
            }
            if (savewq[2] < 0)
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHG, _subSegIDs);
                if (rVals0111 != null)
                    rVals[2] = rVals0111[0][0];
            }
            return rVals;
        }

        
        /// <summary>
        /// Uses the same version split as GetValues, but its readers take timeIdx as given and do
        /// not map time through m_out.
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] data = null;
            float[][][] outData = null;
            var depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);            
            if (IsVer103())
            {
                outData = GetCellValues10300(time, timeIdx, cellIdx);
                data = GetData103(outData, depth, cellIdx);
            }
            else
            {
                outData = GetCellValues85(time, timeIdx, cellIdx);
                data = GetData102(outData, depth, cellIdx);
            }
            return data;
        }

        /// <summary>
        /// Multi-class read at timeIdx: initial conditions at 0, otherwise WQ_Bio from m_out.
        /// savewq is refreshed.
        /// </summary>
        public float[][][] GetCellValues10300(double time, int timeIdx, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqM = m_model.WQModule;

            float[][][] rVals0110 = null;
            float[][][] rVals = new float[3][][];

            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            if (timeIdx > 0)
            {
                rVals0110 = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                rVals0110 = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            return rVals0110;
        }

        /// <summary>
        /// Three-group read with the same per-group fallback to initial conditions as GetValues102,
        /// using timeIdx directly.
        /// </summary>
        public float[][][] GetCellValues85(double time, int timeIdx, int[] cellIdx = null)
        {
            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            var wqM = m_model.WQModule;

            float[][][] rVals0110 = null;
            float[][][] rVals0111 = null;
            float[][][] rVals = new float[3][][];

            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            if (timeIdx > 0)
            {
                if (savewq[0] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHC, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[0] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHC, cellIdx);
                    if (rVals0111 != null)
                        rVals[0] = rVals0111[0];
                }
                if (savewq[1] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHD, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[1] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHD, cellIdx);
                    if (rVals0111 != null)
                        rVals[1] = rVals0111[0];
                }
                if (savewq[2] >= 0)
                {
                    rVals0110 = m_out.ReadData(Parameters.WQ_CHG, timeIdx, cellIdx);
                    if (rVals0110 != null)
                        rVals[2] = rVals0110[0];
                }
                else
                {
                    rVals0111 = GetWQIC(Parameters.WQ_CHG, cellIdx);
                    if (rVals0111 != null)
                        rVals[2] = rVals0111[0];
                }
            }
            else
            {
                rVals0111 = GetWQIC(Parameters.WQ_CHC, cellIdx);
                if (rVals0111 != null)
                    rVals[0] = rVals0111[0];
                rVals0111 = GetWQIC(Parameters.WQ_CHD, cellIdx);
                if (rVals0111 != null)
                    rVals[1] = rVals0111[0];
                rVals0111 = GetWQIC(Parameters.WQ_CHG, cellIdx);
                if (rVals0111 != null)
                    rVals[2] = rVals0111[0];
            }
            return rVals;
        }

        /// <summary>
        /// Returns cell-by-layer values for one class selection. A given cell list goes through
        /// GetCellValues; otherwise GetValues is used for the whole grid. Apart from the
        /// single-class case, ClassOption must lie from -1 to m_NC or null is returned.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] concs = null;
            wqunitopt = (WQBioUnitOptions)lyrOpts.WQOption;
            if (cellIdx != null)
                concs = GetCellValues(time, timeIdx, cellIdx);
            else
                concs = GetValues(time, timeIdx, cellIdx);

            if (concs == null) return null;
            
            // With m_NC == 1, the single class's values are returned as they are: ClassOption is
            // ignored and no mobility filter applies.
            if(m_NC == 1) return concs[0];

            int ncls = m_NC;
            
            if (concs == null || lyrOpts.ClassOption < -1 || lyrOpts.ClassOption > ncls) return null;

            return GetClassValues(concs, lyrOpts.ClassOption, cellIdx)[0];
        }

        /// <summary>
        /// Picks or sums class rows per cell. A positive clsOpt returns row clsOpt - 1, 0 sums
        /// classes whose mobility_flag is 1, and -1 sums those whose flag is 0. A NaN in any
        /// selected class makes the cell NaN, because later additions keep it NaN: values 1.5, NaN
        /// and 2.0 sum to NaN. If no class matches, the cell is 0.
        /// </summary>
        public override float[][] GetClassValues(float[][] values, int clsOpt, int[] cellIdx = null)
        {
            if (values == null || clsOpt < -1 || clsOpt > values.Length) return null;
            int cnt;

            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            int ncls = values.Length;

            float[][] rVals = ArrayResize.New<float>(1, lc);
            if (clsOpt > 0)
            {
                // The row is the same array object as the input row, so changes to either show in
                // both.
                rVals[0] = values[clsOpt - 1];
            }
            else
            {
                if (clsOpt == 0)
                {
                    for (int i = 0; i < lc; i++)
                    {
                        rVals[0][i] = 0;
                        cnt = 0;
                        for (int c = 0; c < m_NC; c++)
                        {
                            // Only classes present both in values and in the phyto class list take
                            // part.
                            if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null
                                && values != null && c < values.Length && c < m_model.PhytoModule.Classes.Count
                                && (m_model.PhytoModule.Classes[c].mobility_flag == 1))
                            {
                                if (!float.IsNaN(values[c][i]))
                                {
                                    rVals[0][i] += values[c][i];
                                    cnt++;
                                }
                                else
                                    rVals[0][i] = float.NaN;
                            }
                        }
                    }
                }
                else if (clsOpt == -1)
                {                    
                    for (int i = 0; i < lc; i++)
                    {
                        rVals[0][i] = 0;
                        cnt = 0;
                        for (int c = 0; c < m_NC; c++)
                        {
                            if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null
                                && values != null && c < values.Length && c < m_model.PhytoModule.Classes.Count
                                && (m_model.PhytoModule.Classes[c].mobility_flag == 0))
                            {
                                if (!float.IsNaN(values[c][i]))
                                {
                                    rVals[0][i] += values[c][i];
                                    cnt++;
                                }
                                else
                                    rVals[0][i] = float.NaN;
                            }
                        }
                    }
                }
            }
            return rVals;
        }

        /// <summary>
        /// Layered version of the class selection that also stores clsOpt in m_clsOpt. Unlike the
        /// 2D overload, NaN values are skipped, so 1.5, NaN and 2.0 sum to 3.5. Only layers from KL
        /// - 1 upward are written for each cell. A positive clsOpt copies that class's values.
        /// </summary>
        public override float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null)
        {
            if (values == null || clsOpt < -2 || clsOpt > m_NC) return null;
            m_clsOpt = clsOpt;
            int cnt;

            int lc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;

            float[][][] rVals = ArrayResize.New<float>(1, lc, m_NK);
            int _cellIdx = 0;
            for (int i = 0; i < lc; i++)
            {
                _cellIdx = (cellIdx == null) ? i : cellIdx[i];
                for (int k = m_model.Grid.Cells[_cellIdx].KL - 1; k < m_NK; k++)
                {
                    rVals[0][i][k] = 0;
                    if (clsOpt > 0)
                    {
                        rVals[0][i][k] = values[clsOpt - 1][i][k];
                    }
                    else
                    {
                        if (clsOpt == 0)
                        {
                            cnt = 0;
                            for (int c = 0; c < m_NC; c++)
                            {
                                if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && c < values.Length && c < m_model.PhytoModule.Classes.Count
                                    && (m_model.PhytoModule.Classes[c].mobility_flag == 1))
                                {
                                    if (!float.IsNaN(values[c][i][k]))
                                    {
                                        rVals[0][i][k] += values[c][i][k];
                                        cnt++;
                                    }
                                }
                            }
                        }
                        else if (clsOpt == -1)
                        {
                            cnt = 0;
                            for (int c = 0; c < m_NC; c++)
                            {
                                if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && c < values.Length && c < m_model.PhytoModule.Classes.Count
                                    && (m_model.PhytoModule.Classes[c].mobility_flag == 0))
                                {
                                    if (!float.IsNaN(values[c][i][k]))
                                    {
                                        rVals[0][i][k] += values[c][i][k];
                                        cnt++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return rVals;
        }

        /// <summary>
        /// Builds per-cell series over time indices timeIdxBegin to timeIdxEnd, each entry holding
        /// that step's aggregated values. timeIdxEnd is clamped to the available times. Both it and
        /// the number of filled steps shrink when the user cancels or a step returns no data. Dry
        /// cells, with depth at or below HOFF, are NaN.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] data = null;

            double[] times = m_model.GetTimes(this.ID, false);
            if (times != null)
                timeIdxEnd = System.Math.Min(timeIdxEnd, times.Length - 1);
            // Example: begin 5 and end 9 gives tlen 5.
            int tlen = timeIdxEnd - timeIdxBegin + 1;
            // cellIdx must not be null here, because its length sizes the result.
            int nCells = cellIdx.Length;

            int cellIndex, timeIdx;

            float[][][] concs_WT = new float[1][][];

            float[] depth = null, botelev = null;
            float elev = 0.0f;
            float botelv = 0.0f;

            // Each step is preallocated with 3 values. The non-withdrawal branch replaces each
            // step's array with the aggregation result.
            ArrayResize.Resize3D(ref data, nCells, tlen, 3);
            
            // The output and water-surface files are opened only if closed, and closed at the end
            // only if opened here.
            bool isopenOut = (m_out != null) ? m_out.IsOpened : false;
            if (m_out != null && !isopenOut)
            {
                m_out.Open(false);
            }

            var ws = m_model.Results.OutputWS;
            bool isopenWS = (ws != null) ? ws.IsOpened : false;
            if (ws != null && !isopenWS)
            {
                ws.Open(false);
            }

            Utilities.isEscape = false;

            if (m_diag != null) m_diag.Reset(tlen);


            if (times != null)
                timeIdxEnd = (timeIdxEnd >= times.Length) ? times.Length - 1 : timeIdxEnd;

            double curtime = 0, endtime = (times == null) ? m_model.Timing.TEND : times[timeIdxEnd];
            bool isSavedSorted = false;

            wqunitopt = (WQBioUnitOptions)lyrOpts.WQOption;
            for (int t = 0; t < tlen; t++)
            {
                timeIdx = timeIdxBegin + t;

                // Cancelling trims tlen and timeIdxEnd to the steps already filled; the remaining
                // rows stay as allocated.
                if (Utilities.AskToESC("Are you sure you want to stop this operation?") || Utilities.isEscape)
                {
                    tlen = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                // Without a time list, every step uses TBEGIN as its time.
                curtime = (times == null) ? m_model.Timing.TBEGIN : times[timeIdx];

                // savewq is computed here only if nothing has set it yet; the readers inside
                // GetLayeredValues refresh it on each step anyway.
                if (savewq == null && !isSavedSorted)
                {
                    savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
                    isSavedSorted = (timeIdx > 0) ? true : false;
                }

                depth = m_model.Results.GetWaterDepth(curtime, timeIdx, cellIdx);
                if (lyrOpts.LayerOption == -3)
                {
                    botelev = m_model.Results.GetBottomElevation(curtime, timeIdx, cellIdx);
                }

                // LayerOption -4 takes layered values over the cells of BCGroup and reduces them
                // with GetValue_Withdrawal to one value. That value is stored in slot 0 for every
                // requested cell.
                if (lyrOpts.LayerOption == -4)
                {
                    var bccells = GetBCCells(m_model, BCGroup);
                    var layervalues = GetLayeredValues(curtime, timeIdx, lyrOpts,bccells);       
                    if (layervalues == null)
                    {
                        tlen = t;
                        timeIdxEnd = timeIdx - 1;
                        break;
                    }
                    float value = GetValue_Withdrawal(this.m_model, curtime, BCGroup, timeIdx, layervalues);
                    for (int c = 0; c < nCells; c++)
                    {
                        cellIndex = (cellIdx == null) ? c : cellIdx[c];
                        var cell = m_model.Grid.Cells[cellIndex];
                        elev = depth != null ? depth[c] : cell.Depth;

                        data[c][t][0] = value;  

                        // A dry cell has every slot set to NaN, including the withdrawal value.
                        for (int k = 0; k < data[c][t].Length; k++)
                        {
                            if (elev <= m_model.HOFF)
                            {
                                data[c][t][k] = float.NaN;
                            }
                        }
                    }
                }
                else
                {
                    // Other options aggregate each requested cell's layer profile by LayerOption
                    // and Level.
                    concs_WT[0] = GetLayeredValues(curtime, timeIdx, lyrOpts, cellIdx);
                    if (concs_WT[0] == null)
                    {
                        tlen = t;
                        timeIdxEnd = timeIdx - 1;
                        break;
                    }                

                    for (int c = 0; c < nCells; c++)
                    {
                        cellIndex = (cellIdx == null) ? c : cellIdx[c];
                        var cell = m_model.Grid.Cells[cellIndex];
                        elev = depth != null ? depth[c] : cell.Depth;
                        botelv = botelev != null ? botelev[c] : cell.BELV;

                        data[c][t] = VerticalAggregation.AggregationWCbyCell
                            (m_model,
                            cell,
                            lyrOpts.LayerOption,
                            concs_WT[0][c],
                            elev,
                            botelv, lyrOpts.Level);

                        for (int k = 0; k < data[c][t].Length; k++)
                        {
                            if (elev <= m_model.HOFF)
                            {
                                data[c][t][k] = float.NaN;

                            }
                        }

                    }
                }
                // Progress is reported after each step against the end time.
                if (m_diag != null) m_diag.UpdateText(tlen, t, curtime, endtime);
            }

            if (m_out != null && !isopenOut)
            {
                m_out.Close();
            }
            if (ws != null && !isopenWS)
            {
                ws.Close();
            }

            return data;
        }

        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            // Stores the unit option so that conversions run during the base series use it.
            wqunitopt = (WQBioUnitOptions)lyrOpts.WQOption;

            return base.GetTimeSeriesValuesHF(timeIdxBegin, ref timeIdxEnd, ref times, Tolerence, lyrOpts, cell, m_diag, isClose);
        }
    }
}
