/*
 * Turns stored per-class water-quality values for the WQ_Bio parameter into the selected unit and
 * into per-cell results for maps, profiles and time series. Reads come either from saved output
 * through m_out or m_outHF for indexes above zero, or from initial conditions through GetWQIC at
 * index zero. GetData102 or GetData103 then converts them, with IsVer103 choosing between the two.
 * The public entry points then aggregate the layers of each cell through VerticalAggregation and
 * combine classes through GetClassValues. The conversion methods take the unit from the shared
 * field m_UnitOption rather than from an argument, so each entry point must copy lyrOpts.WQOption
 * into it before values are read. Reads also depend on the shared savewq field, which is refreshed
 * through IndexWQSaved just before each read.
 */
using System;
using System.Linq;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// A WaterQuality parameter bound to Parameters.WQ_Bio, whose results carry one slot per class.
    /// It relies on inherited state such as m_model, m_NK (layer count), m_out, m_outHF and m_diag.
    /// </summary>
    public class Biota : WaterQuality
    {
        /// <summary>
        /// The unit selection read by every GetData* conversion. It is only assigned by
        /// BuildLayer2DH, GetPlanViewValues, GetLayeredValues and GetTimeSeriesValuesHF, so a
        /// direct call to GetValues or GetCellValues converts with whatever value was left by the
        /// last of those calls.
        /// </summary>
        private WQBioUnitOptions m_UnitOption;

        /// <summary>
        /// Sets the default carbon mg/L units and fixes the class count m_NC, which the loops over
        /// classes below use as their bound.
        /// </summary>
        public Biota(Model model)
            : base(model, Parameters.WQ_Bio)
        {
            Name = ST._.__("biomass");
            Desc = ST._.__("biomassDesc");
            Abbr = ST._.__("Biota");

            m_editable = true;
            m_units = new EVRALIX.Units[2] { new EVRALIX.UnitCarbonMilligramPerLiter(), new EVRALIX.UnitCarbonMilligramPerLiter() };
            // m_NC is taken once here. It is zero when the model has no class module or no class
            // list, and then GetPlanViewValues builds no class rows.
            m_NC = m_model.PhytoModule != null && m_model.PhytoModule.Classes != null ? m_model.PhytoModule.Classes.Count : 0;
        }
        // override base method
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // The unit option is stored before the base build, so any conversion reached during
            // that build reads this layer's unit instead of a previous one.
            m_UnitOption = (WQBioUnitOptions)lyrOpts.WQOption;
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            // Layers the user has edited keep their own name and units. Only unedited layers are
            // relabelled.
            if (layer != null && !layer.IsUserChanged)
            {
                layer.WQOption = lyrOpts.WQOption;
                layer.Name = GetLyrName(m_model, lyrOpts, false, true);

                EVRALIX.Units[] units = null;
                // GetUnits replaces an option that IsBetween rejects for the range 0 to 4 with
                // carbon mg/L, and the layer shows the abbreviation of the first unit entry.
                GetUnits((WQBioUnitOptions)layer.WQOption, out units);
                layer.LayerUnits = units[0].Abbr;

            }
        }
        /// <summary>
        /// Builds a name that includes the vertical layer text, then appends the first unit's
        /// prefix form. With no units the suffix is empty.
        /// </summary>
        public static string NameWithUnit(WQBioUnitOptions unitOpt, Model model, LayerOptions lyrOpts, bool isLegend = false)
        {
            string sUnit = "";
            EVRALIX.Units[] units = null;
            GetUnits(unitOpt, out units);
            if (units != null)
            {
                sUnit = units[0].AsPrefix();
            }
            return GetLyrName(model, lyrOpts, isLegend, true) + sUnit;
        }
        /// <summary>
        /// Returns only the first unit's prefix text for unitOpt, or an empty string when no unit
        /// array is produced.
        /// </summary>
        public static string GetUnitGetUnitAsPrefix(WQBioUnitOptions unitOpt, Model model, int clsOpt)
        {
            string sUnit = "";
            Units[] units = null;
            GetUnits(unitOpt, out units);
            if (units != null)
            {
                sUnit = units[0].AsPrefix();
            }
            return sUnit;
        }

        /// <summary>
        /// Produces [row][cell] plan-view values. With a positive ClassOption the result has a
        /// single row for that class. Otherwise it has one row per class, combined by the
        /// two-dimensional GetClassValues. Cells whose returned depth is at or below HOFF become
        /// NaN. Any exception returns null, so callers cannot tell a failure from missing data.
        /// </summary>
        public  override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            try
            {
                float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);                      
                // Must precede GetValues, which converts with m_UnitOption.
                m_UnitOption = (WQBioUnitOptions)lyrOpts.WQOption;
                float[] bottomELV = null;
                // Only LayerOption -3 fetches bottom elevations. For every other option the
                // aggregation gets each cell's static BELV.
                if (lyrOpts.LayerOption == -3)
                {                    
                    bottomELV = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
                }
                
                // A non-negative time is mapped to an output record index. A negative time keeps
                // the index passed in. A missing reader gives -1, which is clamped to 0 on the
                // next line and so selects initial conditions.
                if (time >= 0)
                {
                    timeIdx = (m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag));
                }
                if (timeIdx < 0) timeIdx = 0;
                float[][][] values = GetValues(time, timeIdx, cellIdx);
                if (values == null) return null;

                // j indexes the subset arrays (depth, bottomELV, values), while ci indexes the
                // grid. With no subset the two are equal and every one of LC cells is used.
                int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
                float[][] layeredValues = new float[m_NC][];
                int ci;
                                
                // ClassOption counts classes from 1. For example, ClassOption 2 reads values[1]
                // for every cell.
                if (lyrOpts.ClassOption > 0)
                {
                    int iyr = lyrOpts.ClassOption - 1;
                    layeredValues = new float[1][];
                    layeredValues[0] = new float[nCellsCalc];

                    for (int j = 0; j < nCellsCalc; j++)
                    {
                        ci = (cellIdx == null ? j : cellIdx[j]);
                        Cell cell = m_model.Grid.Cells[ci];
                        float Dep = (depth != null ? depth[j] : cell.Depth);
                        float BELV = (bottomELV != null ? bottomELV[j] : cell.BELV);
                        // With one layer the value is taken straight from layer 0. With several
                        // layers AggregationWCbyCell reduces the cell's layer column and its first
                        // returned element is kept.
                        if (m_NK == 1)
                        {
                            // The NaN test applies only when a depth array was returned. When the
                            // static cell.Depth is the fallback, the value is kept even for a
                            // shallow cell.
                            layeredValues[0][j] = (depth != null && depth[j] <= m_model.HOFF ? float.NaN : values[iyr][j][0]);
                        }
                        else
                        {
                            layeredValues[0][j] = (depth != null && depth[j] <= m_model.HOFF ? float.NaN : VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values[iyr][j], Dep, BELV, lyrOpts.Level)[0]);
                        }
                    }
                    return layeredValues;
                }
                
                // Handles ClassOption 0, -1 and other non-positive values: every class is
                // aggregated per cell, then GetClassValues chooses or combines rows.
                layeredValues = new float[m_NC][];
                for (int i = 0; i < m_NC; i++)
                {
                    layeredValues[i] = new float[nCellsCalc];
                    for (int j = 0; j < nCellsCalc; j++)
                    {
                        ci = (cellIdx == null ? j : cellIdx[j]);
                        Cell cell = m_model.Grid.Cells[ci];
                        float Dep = (depth != null ? depth[j] : cell.Depth);
                        float BELV = (bottomELV != null ? bottomELV[j] : cell.BELV);
                        if (m_NK == 1)
                        {
                            layeredValues[i][j] = (depth != null && depth[j] <= m_model.HOFF ? float.NaN : values[i][j][0]);
                        }
                        else
                        {
                            layeredValues[i][j] = (depth != null && depth[j] <= m_model.HOFF ? float.NaN : VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values[i][j], Dep, BELV, lyrOpts.Level)[0]);
                        }
                    }
                }

                // Returns a single-row array built by the two-dimensional overload, or null when
                // the option is outside -1 to the row count.
                return GetClassValues(layeredValues, lyrOpts.ClassOption, cellIdx);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a label from a base word and a class part. ClassOption 0 appends the "sum" text,
        /// -1 appends the "avg" text, and any other value appends a class name plus the vertical
        /// layer text. A positive option indexes classes from 1. Any other negative option, such as
        /// -2, falls to index 0 and shows the first class.
        /// </summary>
        public static string GetLyrName(Model model, LayerOptions lyrOpts, bool isLegend = false, bool uselyr = false)
        {
            string sName = "";
            // Legends drop the base word, so they show only the class part.
            string name = isLegend ? "" : ST._.__("Biomass");
            // Layer text is computed only when uselyr is set, and only the single-class branch
            // appends it.
            string layer = uselyr ? VerticalAggregation.LayerName(lyrOpts.LayerOption, model.Grid.KC, lyrOpts.Level) : "";
            int iCls = lyrOpts.ClassOption > 0 ? lyrOpts.ClassOption - 1 : 0;
            if (lyrOpts.ClassOption == 0)
            {
                sName = name + ST._.__("sum");
            }
            else if (lyrOpts.ClassOption == -1)
            {
                sName = name + ST._.__("avg");
            }
            else
            {
                sName = name;
                sName += model.PhytoModule.Classes[iCls].Name + layer;
            }
            return sName;
        }
        /// <summary>
        /// Yields a pair of identical unit objects for the chosen option. Callers only read element
        /// 0.
        /// </summary>
        public static void GetUnits(WQBioUnitOptions UnitOption, out Units[] units)
        {
            units = null;
            // An option that IsBetween rejects for 0 to 4 is replaced before the switch, so it
            // yields carbon mg/L instead of null units.
            if (!Utilities.IsBetween((int)UnitOption, 0, 4)) UnitOption = WQBioUnitOptions.mg_C_Per_L;
            switch (UnitOption)
            {
                case WQBioUnitOptions.mg_C_Per_L:
                    units = new EVRALIX.Units[2] { new EVRALIX.UnitCarbonMilligramPerLiter(), new EVRALIX.UnitCarbonMilligramPerLiter() };
                    break;
                case WQBioUnitOptions.ug_Chla_Per_L:
                    units = new EVRALIX.Units[2] { new EVRALIX.UnitMicrogramChlaPerLiter(), new EVRALIX.UnitMicrogramChlaPerLiter() };
                    break;
                case WQBioUnitOptions.mg_Chla_Per_m2:
                    units = new EVRALIX.Units[2] { new EVRALIX.UnitMilligramChlaPerSquareMeter(), new EVRALIX.UnitMilligramChlaPerSquareMeter() };
                    break;
                case WQBioUnitOptions.g_C_Per_m2:
                    units = new EVRALIX.Units[2] { new EVRALIX.GramCarbonPerSquareMeter(), new EVRALIX.GramCarbonPerSquareMeter() };
                    break;
                case WQBioUnitOptions.g_Biomass_Per_m2:
                    units = new EVRALIX.Units[2] { new EVRALIX.GramBiomassPerSquareMeter(), new EVRALIX.GramBiomassPerSquareMeter() };
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Both branches read the same raw data. IsVer103 only decides whether the per-class ratio
        /// conversion (GetData103) or the four-slot fixed-ratio conversion (GetData102) is applied.
        /// Depth is fetched here because the per-square-metre units multiply by it.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] values = null;
            float[][][] output = null;
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (IsVer103())
            {
                output = GetValuesOutput(time, timeIdx, cellIdx);
                values = GetData103(output, depth, cellIdx);
            }
            else
            {
                output = GetValuesOutput(time, timeIdx, cellIdx);
                values = GetData102(output, depth, cellIdx);
            }
            return values;
        }

        /// <summary>
        /// Converts raw [slot][cell][layer] data to m_UnitOption. The result always has four slots.
        /// Chlorophyll units divide slot 0 by CChlc, slot 1 by CChld, and slots 2 and 3 by CChlg.
        /// Per-square-metre units multiply by sz = depth × DZC[0]. For example, with depth 4,
        /// DZC[0] 0.25 and a raw value of 2, sz is 1 and g_C_Per_m2 gives 2.
        /// </summary>
        public virtual float[][][] GetData102(float[][][] data, float[] depth, int[] cellIdx = null)
        {
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] Cal = null;
            Cal = ArrayResize.New<float>(4, nCellsCalc, m_NK);
            for (int j = 0; j < nCellsCalc; j++)
            {
                int ci = (cellIdx == null ? j : cellIdx[j]);
                // KL is used 1-based, so filling starts at the cell's first active layer index
                // KL-1. Layers below it keep the values the array was created with.
                for (int i = m_model.Grid.Cells[ci].KL - 1; i < m_NK; i++)
                {
                    // Slots missing from data are skipped and keep their initial values, so fewer
                    // than four input slots still give a four-slot result.
                    if (data.Length > 0 && data[0] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[0][j][i] = data[0][j][i] / wqModule.CChlc;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            // The column thickness uses DZC[0] for every layer i, not the layer's
                            // own DZC, and depth[j] is indexed by subset position.
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[0][j][i] = data[0][j][i] / wqModule.CChlc * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[0][j][i] = data[0][j][i] * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            //mg/L => g/m3
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[0][j][i] = data[0][j][i] * sz;
                        }
                        else
                        {
                            Cal[0][j][i] = data[0][j][i];
                        }
                    }
                    if (data.Length > 1 && data[1] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[1][j][i] = data[1][j][i] / wqModule.CChld;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[1][j][i] = data[1][j][i] / wqModule.CChld * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[1][j][i] = data[1][j][i] * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            //mg/L => g/m3
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[1][j][i] = data[1][j][i] * sz;
                        }
                        else
                        {
                            Cal[1][j][i] = data[1][j][i];
                        }
                    }
                    if (data.Length > 2 && data[2] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[2][j][i] = data[2][j][i] / wqModule.CChlg;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[2][j][i] = data[2][j][i] / wqModule.CChlg * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[2][j][i] = data[2][j][i] * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            //mg/L => g/m3
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[2][j][i] = data[2][j][i] * sz;
                        }
                        else
                        {
                            Cal[2][j][i] = data[2][j][i];
                        }
                    }
                    if (data.Length > 3 && data[3] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            // Slot 3 uses CChlg, the same ratio as slot 2.
                            Cal[3][j][i] = data[3][j][i] / wqModule.CChlg;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[3][j][i] = data[3][j][i] / wqModule.CChlg * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[3][j][i] = data[3][j][i] * sz;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            //mg/L => g/m3
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[3][j][i] = data[3][j][i] * sz;
                        }
                        else
                        {
                            Cal[3][j][i] = data[3][j][i];
                        }
                    }
                }
            }
            return Cal;

        }
        /// <summary>
        /// Per-class conversion for results with NALGAE slots, each using its class's own ratios.
        /// ug_Chla_Per_L divides by carbon_to_chla_ratio. g_Biomass_Per_m2 multiplies by sz and
        /// carbon_to_biomass_ratio. For example, a raw value of 10 with sz 1.5 and a ratio of 2
        /// gives 30. A null data array leaves every slot at its initial value.
        /// </summary>
        public virtual float[][][] GetData103(float[][][] data, float[] depth, int[] cellIdx = null)
        {
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] Cal = null;
            Cal = ArrayResize.New<float>(m_model.NALGAE, nCellsCalc, m_NK);
            for (int j = 0; j < nCellsCalc; j++)
            {
                int ci = (cellIdx == null ? j : cellIdx[j]);
                for (int i = m_model.Grid.Cells[ci].KL - 1; i < m_NK; i++)
                {

                    if (data != null)
                    {
                        // Indexes data[m] and PhytoModule.Classes[m] for every m below NALGAE, so
                        // both must hold at least NALGAE entries.
                        for (int m = 0; m < m_model.NALGAE; m++)
                        {
                            float partition_factor = m_model.PhytoModule.Classes[m].carbon_to_chla_ratio;
                            if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                            {
                                Cal[m][j][i] = data[m][j][i] / partition_factor;
                            }
                            else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                            {
                                float sz = depth[j] * m_model.Grid.DZC[0];
                                Cal[m][j][i] = data[m][j][i] / partition_factor * sz; //sz = m
                            }
                            else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                            {
                                float sz = depth[j] * m_model.Grid.DZC[0];
                                Cal[m][j][i] = data[m][j][i] * sz; //sz = m
                            }
                            else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                            {
                                float partition_carbon2biomass = m_model.PhytoModule.Classes[m].carbon_to_biomass_ratio;
                                float sz = depth[j] * m_model.Grid.DZC[0];
                                Cal[m][j][i] = data[m][j][i] * sz * partition_carbon2biomass; //sz = m
                            }
                            else
                            {
                                Cal[m][j][i] = data[m][j][i];
                            }
                        }
                    }
                }
            }
            return Cal;
        }
        /// <summary>
        /// Maps time to a record index as GetPlanViewValues does, then reads raw
        /// [class][cell][layer] data. Index 0 reads initial conditions through GetWQIC, and any
        /// later index reads saved output through m_out.ReadData.
        /// </summary>
        public float[][][] GetValuesOutput(double time, int timeIdx, int[] cellIdx = null)
        {
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] values = null;
            if (time >= 0)
            {
                timeIdx = (m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag));
            }
            if (timeIdx < 0) timeIdx = 0;
            
            // savewq is refreshed before either read, with argument 0 for the initial-condition
            // index and 1 otherwise.
            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);

            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            return values;
        }
        /// <summary>
        /// Returns [class][layer] values for one cell from the high-frequency output of subset
        /// isub, or null when that file does not exist. cell must be non-null because its ID picks
        /// the cell.
        /// </summary>
        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            float[][] values = null;
            int[] cellIdx = new int[] { cell.ID - 1 };
            string fileName = GetFileNameHF(isub);
            if (!File.Exists(fileName)) return null;
            // A reader is created only when none exists and m_prefixNameHF equals ST._.__("HYD").
            // Otherwise an existing m_outHF is reused.
            if (m_outHF == null && m_prefixNameHF == ST._.__("HYD"))
            {
                m_outHF = new OutputHF_WQ(m_model, fileName);
            }
            // The open state is recorded so that only a reader opened here is closed afterwards,
            // leaving a caller's open reader in place.
            bool isOPened = m_outHF.IsOpened;
            if (!isOPened) m_outHF.Open(fileName, true);

            float depth = m_model.Results.GetWaterDepthHF(time, timeIdx, isub, nPts, iPt, cell);
            if (IsVer103())
            {
                values = GetValuesHFOutput(time, timeIdx, nPts, iPt, cell);
            }
            else
            {
                values = GetValuesHFOutput(time, timeIdx, nPts, iPt, cell);
            }

            // Conversion goes through GetDataHF103 in both version cases, using the single depth
            // value of this cell.
            float[][] data = GetDataHF103(values, depth, cell);
            if (!isOPened) m_outHF.Close();

            return data;
        }
        /// <summary>
        /// Single-cell, three-slot fixed-ratio conversion: slot 0 uses CChlc, slot 1 CChld and slot
        /// 2 CChlg. g_C_Per_m2 has no branch here, so it keeps the raw values, like carbon mg/L.
        /// </summary>
        public virtual float[][] GetDataHF102(float[][] data, float[] depth, int[] cellIdx = null)
        {
            WaterQualityModule wqModule = m_model.WQModule;
            float[][] Cal = null;
            Cal = ArrayResize.New<float>(3, m_NK);
            
            {
                // j stays 0 because only one cell is handled, so depth[0] is the depth used.
                int j = 0;
                // Without a subset, the layer range comes from grid cell 0.
                int ci = (cellIdx == null ? 0 : cellIdx[0]);
                for (int i = m_model.Grid.Cells[ci].KL - 1; i < m_NK; i++)
                {
                    if (data.Length > 0 && data[0] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[0][i] = data[0][i] / wqModule.CChlc;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[0][i] = data[0][i] / wqModule.CChlc * sz;
                        }//Biomass
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[0][i] = data[0][i] * sz;
                        }
                        else
                        {
                            Cal[0][i] = data[0][i];
                        }
                    }
                    if (data.Length > 1 && data[1] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[1][i] = data[1][i] / wqModule.CChld;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[1][i] = data[1][i] / wqModule.CChld * sz;
                        }//Biomass
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[1][i] = data[1][i] * sz;
                        }
                        else
                        {
                            Cal[1][i] = data[1][i];
                        }
                    }
                    if (data.Length > 2 && data[2] != null)
                    {
                        if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L)
                        {
                            Cal[2][i] = data[2][i] / wqModule.CChlg;
                        }
                        else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[2][i] = data[2][i] / wqModule.CChlg * sz;
                        }//Biomass
                        else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                        {
                            float sz = depth[j] * m_model.Grid.DZC[0];
                            Cal[2][i] = data[2][i] * sz;
                        }
                        else
                        {
                            Cal[2][i] = data[2][i];
                        }
                    }
                }
            }
            return Cal;
        }

        /// <summary>
        /// convert to difference units
        /// </summary>
        /// <param name="data"></param>
        /// <param name="depth"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        public virtual float[][] GetDataHF103(float[][] data, float depth ,Cell cell)
        {
            WaterQualityModule wqModule = m_model.WQModule;
            float[][] Cal = null;
            Cal = ArrayResize.New<float>(m_model.NALGAE, m_NK);
            for (int i = cell.KL - 1; i < m_NK; i++)
            {
                if (data != null && data.Length >= m_model.NALGAE)
                {
                        for (int m = 0; m < m_model.NALGAE; m++)
                        {
                            float partition_factor = m_model.PhytoModule.Classes[m].carbon_to_chla_ratio;
                            // Only the ug_Chla_Per_L and carbon mg/L branches test data[m] for
                            // null before reading it.
                            if (m_UnitOption == WQBioUnitOptions.ug_Chla_Per_L && data[m] != null)
                            {
                                Cal[m][i] = data[m][i] / partition_factor;
                            }
                            else if (m_UnitOption == WQBioUnitOptions.mg_Chla_Per_m2)
                            {
                                float sz = depth * m_model.Grid.DZC[0];
                                Cal[m][i] = data[m][i] / partition_factor * sz; //sz = m
                            }
                            else if (m_UnitOption == WQBioUnitOptions.g_C_Per_m2)
                            {
                                float sz = depth * m_model.Grid.DZC[0];
                                Cal[m][i] = data[m][i] * sz; //sz = m
                            }
                            //Biomass
                            else if (m_UnitOption == WQBioUnitOptions.g_Biomass_Per_m2)
                            {
                                float partition_carbon2biomass = m_model.PhytoModule.Classes[m].carbon_to_biomass_ratio;
                                float sz = depth * m_model.Grid.DZC[0];
                                Cal[m][i] = data[m][i] * sz * partition_carbon2biomass; //sz = m
                            }
                            else
                            {
                                if (data[m] != null)
                                {
                                    Cal[m][i] = data[m][i];
                                }
                            }
                        }                                                   
                }
            }
            return Cal;
        }
        /// <summary>
        /// Reads raw [class][layer] values for one cell. timeIdx is used as given, with no
        /// time-to-index mapping. Indexes above 0 read through m_outHF, and smaller indexes use
        /// initial conditions.
        /// </summary>
        public float[][] GetValuesHFOutput(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            WaterQualityModule wqModule = m_model.WQModule;
            float[][] values = null;
            float[][][] output = null;

            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            
            int[] cellIdx = new int[1];
            cellIdx[0] = cell.ID - 1;
            if (timeIdx > 0)
            {               
                values = m_outHF.ReadDataHF(Parameters.WQ_Bio, timeIdx, nPts, iPt, cell);
            }
            else
            {
                // Initial conditions come back as [class][cell][layer] for the one-cell subset.
                // Taking cell 0 of each class flattens them to [class][layer]. A class whose cell
                // array is empty leaves its row null.
                output = GetWQIC(Parameters.WQ_Bio, cellIdx);
                if (output != null && output.Length > 0)
                {
                    values = new float[output.Length][];
                    for (int i = 0; i < output.Length; i++)
                    {
                        if (output[i].Length > 0)
                        {

                            values[i] = output[i][0];
                        }
                    }
                }
            }
            return values;
        }
        /// <summary>
        /// Same conversion path as GetValues, but the read goes through GetCellValuesOutput, which
        /// takes timeIdx as given and never maps time to an index.
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] values = null;
            float[][][] output = null;
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (IsVer103())
            {
                output = GetCellValuesOutput(time, timeIdx, cellIdx);
                values = GetData103(output, depth, cellIdx);
            }
            else
            {
                output = GetCellValuesOutput(time, timeIdx, cellIdx);
                values = GetData102(output, depth, cellIdx);
            }
            return values;
        }
        /// <summary>
        /// Any timeIdx of 0 or below reads initial conditions. Larger indexes read saved output
        /// through m_out.
        /// </summary>
        public float[][][] GetCellValuesOutput(double time, int timeIdx, int[] cellIdx = null)
        {
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            WaterQualityModule wqModule = m_model.WQModule;
            float[][][] values = null;
            float[][][] Cal = new float[3][][];            
            
            savewq = IndexWQSaved(timeIdx == 0 ? 0 : 1);
            if (timeIdx > 0)
            {
                values = m_out.ReadData(Parameters.WQ_Bio, timeIdx, cellIdx);
            }
            else
            {
                values = GetWQIC(Parameters.WQ_Bio, cellIdx);
            }
            return values;
        }
        /// <summary>
        /// Returns [cell][layer] values for one class or for a combination of classes. With a cell
        /// subset it goes through GetCellValues, which uses timeIdx directly. Without one it goes
        /// through GetValues, which maps time first.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = null;
            m_UnitOption = (WQBioUnitOptions)lyrOpts.WQOption;
            if (cellIdx != null)
                values = GetCellValues(time, timeIdx, cellIdx);
            else
                values = GetValues(time, timeIdx, cellIdx);
            if (values == null) return null;
            // With a single class, its rows are returned as they are and ClassOption is not
            // checked.
            if (m_NC == 1)
            {
                return values[0];
            }
            // Only ClassOption -1 to m_NC passes here, so -2 yields null even though the
            // three-dimensional overload accepts it.
            if ( values == null || lyrOpts.ClassOption < -1 || lyrOpts.ClassOption > m_NC) return null;
            return GetClassValues(values, lyrOpts.ClassOption, cellIdx)[0];

        }

        /// <summary>
        /// Combines [class][cell] rows into one row. A positive clsOpt returns the class row
        /// itself, not a copy, so writing to the result changes the input. Option 0 sums classes
        /// whose mobility_flag is 1, and -1 sums classes whose mobility_flag is 0. For example,
        /// with class values 2 and 3 (flag 1) and 4 (flag 0), option 0 gives 5 and -1 gives 4.
        /// </summary>
        public override float[][] GetClassValues(float[][] values, int clsOpt, int[] cellIdx = null)
        {            
            if (values == null || clsOpt < -1 || clsOpt > values.Length) return null;
            
            int count;
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            int nClass = values.Length;
            float[][] classValues = ArrayResize.New<float>(1, nCellsCalc);
            if (clsOpt > 0)
            {
                classValues[0] = values[clsOpt - 1];
            }
            //total
            else if (clsOpt == 0)
            {
                for (int i1 = 0; i1 < nCellsCalc; i1++)
                {
                    classValues[0][i1] = 0;
                    count = 0;
                    for (int j1 = 0; j1 < m_NC; j1++)
                    {
                        
                        if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && j1 < values.Length && j1 < m_model.PhytoModule.Classes.Count && m_model.PhytoModule.Classes[j1].mobility_flag == 1)
                        {
                            // A NaN in any counted class makes the cell NaN, and every later
                            // addition keeps it NaN.
                            if (!float.IsNaN(values[j1][i1]))
                            {
                                classValues[0][i1] += values[j1][i1];
                                count++;
                            }
                            else
                            {
                                classValues[0][i1] = float.NaN;
                            }
                        }
                    }
                }
            }
            //avg
            else if (clsOpt == -1)
            {
                for (int i1 = 0; i1 < nCellsCalc; i1++)
                {
                    classValues[0][i1] = 0;
                    count = 0;
                    for (int j1 = 0; j1 < m_NC; j1++)
                    {
                        if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && j1 < values.Length && j1 < m_model.PhytoModule.Classes.Count && m_model.PhytoModule.Classes[j1].mobility_flag == 0)
                        {
                            if (!float.IsNaN(values[j1][i1]))
                            {
                                classValues[0][i1] += values[j1][i1];
                                count++;
                            }
                            else
                            {
                                classValues[0][i1] = float.NaN;
                            }
                        }
                    }
                }
            }
            return classValues;
        }

        /// <summary>
        /// Combines [class][cell][layer] values into a single [1][cell][layer] block and records
        /// clsOpt in m_clsOpt. Unlike the two-dimensional overload, NaN class values are skipped
        /// rather than spread. Option -2, or a positive option above values.Length, leaves active
        /// layers at 0.
        /// </summary>
        public override float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null)
        {
            if (values == null || clsOpt < -2 || clsOpt > m_NC) return null;
            m_clsOpt = clsOpt;

            int count;
            int nCellsCalc = (cellIdx == null ? m_model.Grid.LC : cellIdx.Length);
            float[][][] classValues = ArrayResize.New<float>(1, nCellsCalc, m_NK);

            int ci = 0;
            for (int i = 0; i < nCellsCalc; i++)
            {
                ci = (cellIdx == null ? i : cellIdx[i]);

                // Only layers from the cell's KL-1 upward are written. Lower layers keep the
                // values the array was created with.
                for (int kt = m_model.Grid.Cells[ci].KL - 1; kt < m_NK; kt++)
                {
                    classValues[0][i][kt] = 0;
                    if (clsOpt > 0 && clsOpt <= values.Length)
                    {
                        classValues[0][i][kt] = values[clsOpt - 1][i][kt];
                    }
                    //total
                    else if (clsOpt == 0)
                    {
                        count = 0;
                        for (int j = 0; j < m_NC; j++)
                        {
                            
                            if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && j < values.Length && j < m_model.PhytoModule.Classes.Count && m_model.PhytoModule.Classes[j].mobility_flag == 1 && !float.IsNaN(values[j][i][kt]))
                            {
                                classValues[0][i][kt] += values[j][i][kt];
                                count++;
                            }
                        }
                    }
                    //avg
                    else if (clsOpt == -1)
                    {
                        count = 0;
                        for (int j = 0; j < m_NC; j++)
                        {
                            
                            if (m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && values != null && j < values.Length && j < m_model.PhytoModule.Classes.Count && m_model.PhytoModule.Classes[j].mobility_flag == 0 && !float.IsNaN(values[j][i][kt]))
                            {
                                classValues[0][i][kt] += values[j][i][kt];
                                count++;
                            }
                        }
                    }                    
                }
            }
            return classValues;
        }

        /// <summary>
        /// Builds a [cell][step][component] series from timeIdxBegin to timeIdxEnd, and timeIdxEnd
        /// is returned trimmed to the last completed step. cellIdx must be non-null because its
        /// Length sets the cell count. Both readers are opened if needed and, at the end, closed
        /// only if they were opened here.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] values = null;
            double[] m_times = m_model.GetTimes(ID, false);
            // The end index is clamped to the last available time. For example, a request for
            // index 50 with 30 stored times becomes 29.
            timeIdxEnd = (m_times != null ? Math.Min(timeIdxEnd, m_times.Length - 1) : timeIdxEnd);
            int nCount = timeIdxEnd - timeIdxBegin + 1;
            int nCellsCalc = cellIdx.Length;
            int ci, timeidx;

            float[][][] data = new float[1][][];
            float[] depth = null;
            float[] belv = null;

            // Rows start with three components, but in the normal branch each row is replaced by
            // the array the aggregation returns.
            ArrayResize.Resize3D(ref values, nCellsCalc, nCount, 3);
            float H, H1;
            bool isOpened = m_out != null ? m_out.IsOpened : false;
            if (m_out != null && !isOpened) m_out.Open();

            bool isOpenedWS = m_model.Results.OutputWS != null ? m_model.Results.OutputWS.IsOpened : false;
            if (m_model.Results.OutputWS != null && !isOpenedWS)
                m_model.Results.OutputWS.Open();

            Utilities.isEscape = false;
            if (m_diag != null) m_diag.Reset(nCount);
            timeIdxEnd = (m_times != null ? (timeIdxEnd >= m_times.Length ? m_times.Length - 1 : timeIdxEnd) : timeIdxEnd);
            double time = 0;
            // Used only for the progress text.
            double endTime = (m_times == null ? m_model.Timing.TEND : m_times[timeIdxEnd]);
            bool savewqflag = false;
            for (int i = 0; i < nCount; i++)
            {
                timeidx = timeIdxBegin + i;
                if (Utilities.AskToESC(ST._.__("AskToESC2")) || Utilities.isEscape)
                {
                    // On an escape request the loop stops. The array keeps its full size, so rows
                    // after the stop keep their initial contents and the trimmed timeIdxEnd marks
                    // the valid range.
                    nCount = i;
                    timeIdxEnd = timeidx - 1;
                    break;
                }
                // Without a time list, every step uses TBEGIN.
                time = m_times == null ? m_model.Timing.TBEGIN : m_times[timeidx];

                // savewq is computed only while it is still null and no earlier step has set the
                // flag. The flag becomes true only when it was computed for an index above 0.
                if (savewq == null && savewqflag == false)
                {
                    savewq = IndexWQSaved(timeidx == 0 ? 0 : 1);
                    savewqflag = (timeidx > 0 ? true : false);
                }
                depth = m_model.Results.GetWaterDepth(time, timeidx, cellIdx);
                if (lyrOpts.LayerOption == -3)
                {
                    belv = m_model.Results.GetBottomElevation(time, timeidx, cellIdx);
                }
                // LayerOption -4 reads the boundary cells of BCGroup and reduces them to one value
                // with GetValue_Withdrawal. That value goes into component 0 of every requested
                // cell. The other components are only changed to NaN when a cell is dry.
                if (lyrOpts.LayerOption == -4)
                {
                    int[] selBCCells = GetBCCells(m_model, BCGroup);
                    // m_UnitOption is set inside GetLayeredValues from lyrOpts, which is how this
                    // loop's conversions get their unit.
                    float[][] layeredVals = GetLayeredValues(time, timeidx, lyrOpts, selBCCells);
                    
                    // A failed read ends the series at the previous step, as an escape does.
                    if (layeredVals == null)
                    {
                        nCount = i;
                        timeIdxEnd = timeidx - 1;
                        break;
                    }
                    float getWatherdrwalValue = GetValue_Withdrawal(m_model, time, BCGroup, timeidx, layeredVals);
                    for (int j = 0; j < nCellsCalc; j++)
                    {
                        ci = (cellIdx == null ? j : cellIdx[j]);
                        Cell cell = m_model.Grid.Cells[ci];
                        H = (depth == null ? cell.Depth : depth[j]);
                        values[j][i][0] = getWatherdrwalValue;
                        for (int kt = 0; kt < values[j][i].Length; kt++)
                        {
                            if (H <= m_model.HOFF) values[j][i][kt] = float.NaN;
                        }
                    }
                }
                else
                {
                    // data[0] holds [cell][layer] values for the chosen class option, and each
                    // cell's column is then reduced with its current depth and bottom elevation.
                    data[0] = GetLayeredValues(time, timeidx, lyrOpts, cellIdx);
                    if (data[0] == null)
                    {
                        nCount = i;
                        timeIdxEnd = timeidx - 1;
                        break;
                    }
                    for (int j = 0; j < nCellsCalc; j++)
                    {
                        ci = (cellIdx == null ? j : cellIdx[j]);
                        Cell cell = m_model.Grid.Cells[ci];
                        H = (depth == null ? cell.Depth : depth[j]);
                        H1 = (belv == null ? cell.BELV : belv[j]);
                        values[j][i] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, data[0][j], H, H1, lyrOpts.Level);
                        for (int kt = 0; kt < values[j][i].Length; kt++)
                        {
                            // Cells at or below HOFF get NaN in every component for this step.
                            if (H <= m_model.HOFF) values[j][i][kt] = float.NaN;
                        }
                    }
                }
                if (m_diag != null) m_diag.UpdateText(nCount, i, time, endTime);
            }
            if (m_out != null && !isOpened) m_out.Close();
            if (m_model.Results.OutputWS != null && !isOpenedWS) m_model.Results.OutputWS.Close();
            return values;
        }

        /// <summary>
        /// The unit option is stored before the base loop, so conversions during that loop use this
        /// request's unit.
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, 
            LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null,bool isClose = true)
        {
            m_UnitOption = (WQBioUnitOptions)lyrOpts.WQOption;
            return base.GetTimeSeriesValuesHF(timeIdxBegin, ref timeIdxEnd, ref times, Tolerence, lyrOpts, cell, m_diag, isClose);
        }
    }
}
