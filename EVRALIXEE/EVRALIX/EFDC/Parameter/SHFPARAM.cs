/*
 * Defines shellfish output parameters, each a Shellfish subclass bound to one Parameters id, with
 * resource text, two unit slots, a layer count m_NK and, for some, view options. Most classes set
 * only these fields and leave all value reading to the base class. Four override GetValues, and
 * all of them return arrays indexed [class][row][layer]. The per-cell dry meat weight and per-cell
 * count classes build the first step (timeIdx 0 or below) from the shellfish module's initial
 * conditions and pass later steps to the base class. Individual dry weight rescales stored
 * SHF_INDI_C data per class, and stocking density divides the per-cell counts from SHF_WQEA by
 * cell volume.
 */
using EVRALIX.EFDC.Properties;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Cumulative dry meat weight of shellfish
    /// </summary>
    public class ShellfishCellDryMeatWeight : Shellfish
    {
        /// <summary>
        /// Uses a single layer (m_NK 1), so GetValues below fills only index 0 of each row's layer
        /// array.
        /// </summary>
        public ShellfishCellDryMeatWeight(Model model) : base(model, Parameters.SHF_WQAQ)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_WQAQ_DESC;
            Abbr = Resources.SHFPARAM_SHF_WQAQ_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        /// <summary>
        /// Returns a [class][row][1] array: stored output for positive time indices, and values
        /// computed from the initial conditions otherwise.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // Any positive index goes to the base class. Index 0 and negative indices fall through
            // to the computed path, so the first step never comes from the base reader here.
            if (timeIdx > 0)
                return base.GetValues(time, timeIdx, cellIdx);

            ShellfishModule sfl = m_model.SFLModule;

            float[][][] data;
            // Without a cell list, every grid cell 0..LC-1 gets a row and the row number is the
            // cell index. With a list, row r holds cell cellIdx[r], so the array follows the
            // caller's order and any duplicates.
            int NR = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;

            data = new float[m_NC][][];
            for (int c = 0; c < m_NC; c++)
            {
                data[c] = new float[NR][];
                for (int r = 0; r < NR; r++)
                {
                    int cell = (cellIdx == null) ? r : cellIdx[r];
                    // CellMap turns a grid cell into an index into sfl.Cells. A negative entry
                    // means the cell has no shellfish record.
                    int smap = sfl.CellMap[cell];
                    data[c][r] = new float[m_NK];
                    // NaN is written first, so rows for unmapped cells keep NaN as the no-data
                    // marker.
                    data[c][r][0] = float.NaN;
                    if (smap >= 0)
                    {
                        float value = sfl.Cells[smap].initial_conditions.individuals[c];
                        // Multiplies the initial count of class c by that class's IC factor. For
                        // example, 200 individuals with IC 0.05 give 10.
                        data[c][r][0] = value * sfl.Classes[c].IC;
                    }
                }
            }
            return data;
        }

    }

    /// <summary>
    /// Cumulative carbon weight of shellfish
    /// </summary>
    public class ShellfishCellWeight : Shellfish
    {
        /// <summary>
        /// Carbon weight per cell over KC layers. There is no override, so the base class supplies
        /// all values for SHF_CELL_C.
        /// </summary>
        public ShellfishCellWeight(Model model) : base(model, Parameters.SHF_CELL_C)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_CELL_C_DESC;
            Abbr = Resources.SHFPARAM_SHF_CELL_C_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Weight for individual clam
    /// </summary>
    public class ShellfishIndividualCarbonWeight : Shellfish
    {
        /// <summary>
        /// Stores its values under SHF_INDI_C. ShellfishIndividualDryWeight reads this same stored
        /// series and rescales it.
        /// </summary>
        public ShellfishIndividualCarbonWeight(Model model) : base(model, Parameters.SHF_INDI_C)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_INDI_C_DESC;
            Abbr = Resources.SHFPARAM_SHF_INDI_C_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Dry weight for individual clam
    /// </summary>
    public class ShellfishIndividualDryWeight : Shellfish
    {
        /// <summary>
        /// The parameter is named by SHF_DW, but GetValues below reads SHF_INDI_C output and
        /// converts it, not SHF_DW data.
        /// </summary>
        public ShellfishIndividualDryWeight(Model model) : base(model, Parameters.SHF_DW)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_DW_DESC;
            Abbr = Resources.SHFPARAM_SHF_DW_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }

        /// <summary>
        /// Unlike the per-cell classes, this has no special path for the first step: every index
        /// goes through m_out.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // With no output reader there is nothing to convert, and null goes back to the caller.
            if (m_out == null)
                return null;
            // TimeIndex resolves the requested time and index, with m_diag, to a stored step. A
            // negative result means no step matches and yields null.
            timeIdx = m_out.TimeIndex(time, timeIdx, m_diag);
            float[][][] sflData = (timeIdx < 0) ? null : m_out.ReadData(Parameters.SHF_INDI_C, timeIdx, cellIdx);
            if (sflData == null)
                return null;

            ShellfishModule sfl = m_model.SFLModule;
            // Loop bounds come from the returned arrays, not from m_NC or m_NK, so the result
            // keeps whatever shape ReadData produced. c still indexes sfl.Classes, one entry per
            // returned class.
            for (int c = 0; c < sflData.Length; c++)
            {
                // Dividing carbon weight by dry_meat_carbon gives dry weight. For example, 0.4 gC
                // with dry_meat_carbon 0.4 gives 1.0. The reciprocal is computed once per class
                // and reused for every row and layer.
                float scale = 1f / sfl.Classes[c].dry_meat_carbon;
                for (int r = 0; r < sflData[c].Length; r++)
                {
                    for (int k = 0; k < sflData[c][r].Length; k++)
                    {
                        // Scales the array from ReadData in place and returns that same array.
                        sflData[c][r][k] *= scale;
                    }
                }
            }
            return sflData;
        }

    }

    /// <summary>
    /// Shell length per individual over KC layers. Its unit slots hold millimetres and inches, the
    /// only pair in this file whose two slots differ.
    /// </summary>
    public class ShellfishLength : Shellfish
    {
        public ShellfishLength(Model model) : base(model, Parameters.SHF_LEN)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_LEN_DESC;
            Abbr = Resources.SHFPARAM_SHF_LEN_ABBR;
            m_units = new Units[2] { new UnitLengthMillimeter(), new UnitLengthInch() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Individual counts over KC layers for SHF_INDI, read entirely by the base class.
    /// </summary>
    public class ShellfishIndividuals : Shellfish
    {
        public ShellfishIndividuals(Model model) : base(model, Parameters.SHF_INDI)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_INDI_DESC;
            Abbr = Resources.SHFPARAM_SHF_INDI_ABBR;
            m_units = new Units[2] { new UnitCountIndividuals(), new UnitCountIndividuals() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Per-cell individual count with one layer. ShellfishStokingDensity fetches this parameter
    /// through the model to build its densities.
    /// </summary>
    public class ShellfishCellIndividuals : Shellfish
    {
        public ShellfishCellIndividuals(Model model) : base(model, Parameters.SHF_WQEA)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_WQEA_DESC;
            Abbr = Resources.SHFPARAM_SHF_WQEA_ABBR;
            m_units = new Units[2] { new UnitCountIndividuals(), new UnitCountIndividuals() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        /// <summary>
        /// Same split as the per-cell dry meat weight: positive timeIdx reads through the base
        /// class, and anything else uses the initial counts.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] data = null;

            if (timeIdx > 0)
            {
                data = base.GetValues(time, timeIdx, cellIdx);
                return data;
            }

            ShellfishModule sfl = m_model.SFLModule;
            // Row layout follows the same rule: all LC cells in order, or cellIdx[r] for row r.
            int NR = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;

            data = new float[m_NC][][];
            for (int c = 0; c < m_NC; c++)
            {
                data[c] = new float[NR][];
                for (int r = 0; r < NR; r++)
                {
                    int cell = (cellIdx == null) ? r : cellIdx[r];
                    int smap = sfl.CellMap[cell];
                    data[c][r] = new float[m_NK];
                    // NaN stays in place for cells with no shellfish mapping.
                    data[c][r][0] = float.NaN;
                    if (smap >= 0)
                    {
                        Cell cellRecord = m_model.Grid.Cells[cell];

                        float value = sfl.Cells[smap].initial_conditions.individuals[c];
                        // The count is returned unscaled. At the first step, the per-cell dry meat
                        // weight therefore equals this value times Classes[c].IC.
                        data[c][r][0] = value;
                    }
                }
            }
            return data;
        }

    }

    /// <summary>
    /// Counts for SHF_INDI_D over KC layers, with no override, so reading is left to the base
    /// class.
    /// </summary>
    public class ShellfishDeathIndividuals : Shellfish
    {
        public ShellfishDeathIndividuals(Model model) : base(model, Parameters.SHF_INDI_D)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_INDI_D_DESC;
            Abbr = Resources.SHFPARAM_SHF_INDI_D_ABBR;
            m_units = new Units[2] { new UnitCountIndividuals(), new UnitCountIndividuals() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Counts for SHF_INDI_H over KC layers, read by the base class.
    /// </summary>
    public class ShellfishHarvestedIndividuals : Shellfish
    {
        public ShellfishHarvestedIndividuals(Model model) : base(model, Parameters.SHF_INDI_H)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_INDI_H_ABBR;
            Abbr = Resources.SHFPARAM_SHF_INDI_H_DESC;
            m_units = new Units[2] { new UnitCountIndividuals(), new UnitCountIndividuals() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_HARV_C over KC layers, read by the base class.
    /// </summary>
    public class ShellfishHarvestedWeight : Shellfish
    {
        public ShellfishHarvestedWeight(Model model) : base(model, Parameters.SHF_HARV_C)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_HARV_C_DESC;
            Abbr = Resources.SHFPARAM_SHF_HARV_C_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }
    /// <summary>
    /// Gram-carbon values for SHF_NP over KC layers, read by the base class.
    /// </summary>
    public class ShellfishNetProduction : Shellfish
    {
        public ShellfishNetProduction(Model model) : base(model, Parameters.SHF_NP)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_NP_DESC;
            Abbr = Resources.SHFPARAM_SHF_NP_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_PR over KC layers, read by the base class.
    /// </summary>
    public class ShellfishTissueProduction : Shellfish
    {
        public ShellfishTissueProduction(Model model) : base(model, Parameters.SHF_PR)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_PR_DESC;
            Abbr = Resources.SHFPARAM_SHF_PR_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_CRB over KC layers, read by the base class.
    /// </summary>
    public class ShellfishCumulativeReproductiveBiomass : Shellfish
    {
        public ShellfishCumulativeReproductiveBiomass(Model model) : base(model, Parameters.SHF_CRB)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_CRB_DESC;
            Abbr = Resources.SHFPARAM_SHF_CRB_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_SPAWN over KC layers, read by the base class.
    /// </summary>
    public class ShellfishSpawn : Shellfish
    {
        public ShellfishSpawn(Model model) : base(model, Parameters.SHF_SPAWN)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_SPAWN_DESC_;
            Abbr = Resources.SHFPARAM_SHF_SPAWN_ABBR_;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = model.Grid.KC;
        }
    }

    /// <summary>
    /// Derived entirely from other data: GetValues never reads SHF_DENS output itself.
    /// </summary>
    public class ShellfishStokingDensity : Shellfish
    {
        public ShellfishStokingDensity(Model model) : base(model, Parameters.SHF_DENS)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_DENS_DESC;
            Abbr = "";
            m_units = new Units[2] { new UnitStockingDensityPerCubicMeter(), new UnitStockingDensityPerCubicMeter() };
            m_NK = 1;
            // The only parameter in this file whose view options include VIEW_2DV.
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // Counts come from SHF_WQEA with the same time and cell arguments, so its rows line up
            // with the rows built here. At timeIdx 0 or below these are the initial counts.
            float[][][] numberData = m_model.GetParameter(Parameters.SHF_WQEA).GetValues(time, timeIdx, cellIdx);
            ShellfishModule sfl = m_model.SFLModule;
            // Rows use the same layout rule as the count parameter, which keeps numberData[c][r]
            // and data[c][r] on the same cell.
            int NR = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] data = new float[m_NC][][];
            for (int c = 0; c < m_NC; c++)
            {
                data[c] = new float[NR][];
                for (int r = 0; r < NR; r++)
                {
                    int cel = (cellIdx == null) ? r : cellIdx[r];
                    int smap = sfl.CellMap[cel];
                    data[c][r] = new float[m_NK];
                    data[c][r][0] = float.NaN;
                    if (smap >= 0)
                    {
                        Cell cell = m_model.Grid.Cells[cel];
                        // Divides the count by the cell volume DX*DY*Depth, scaled by the class
                        // density_ratio. For example, 1000 individuals in a 10 by 10 by 2 cell
                        // with ratio 0.5 give 1000 / (200 * 0.5) = 10.
                        data[c][r][0] = numberData[c][r][0] / (cell.DX * cell.DY * cell.Depth * sfl.Classes[c].density_ratio);
                    }
                }
            }
            return data;
        }

    }

    /// <summary>
    /// Filtration rate for SHF_FR with one layer, read by the base class.
    /// </summary>
    public class ShellfishFiltrationRate : Shellfish
    {
        public ShellfishFiltrationRate(Model model) : base(model, Parameters.SHF_FR)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_FR_DESC;
            Abbr = Resources.SHFPARAM_SHF_FR_ABBR;
            m_units = new Units[2] { new UnitFiltrationRate(), new UnitFiltrationRate() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Rate for SHF_BMG in a per-day unit with one layer, read by the base class.
    /// </summary>
    public class ShellfishBasalMetabolicRate : Shellfish
    {
        public ShellfishBasalMetabolicRate(Model model) : base(model, Parameters.SHF_BMG)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_BMG_DESC;
            Abbr = Resources.SHFPARAM_SHF_BMG_ABBR;
            m_units = new Units[2] { new UnitPerDay(), new UnitPerDay() };
            m_NK = 1;
            // Sets the display format from the FORMAT_EXP2 resource, the only class here that sets
            // m_format.
            m_format = Resources.FORMAT_EXP2;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_RESPI with one layer, read by the base class.
    /// </summary>
    public class ShellfishRespiration : Shellfish
    {
        public ShellfishRespiration(Model model) : base(model, Parameters.SHF_RESPI)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_RESPI_DESC;
            Abbr = Resources.SHFPARAM_SHF_RESPI_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_GRAZI with one layer, read by the base class.
    /// </summary>
    public class ShellfishIngestion : Shellfish
    {
        public ShellfishIngestion(Model model) : base(model, Parameters.SHF_GRAZI)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_GRAZI_DESC;
            Abbr = Resources.SHFPARAM_SHF_GRAZI_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_DEATH with one layer. This is separate from the per-layer death
    /// counts of SHF_INDI_D.
    /// </summary>
    public class ShellfishDeath : Shellfish
    {
        public ShellfishDeath(Model model) : base(model, Parameters.SHF_DEATH)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_DEATH_DESC;
            Abbr = Resources.SHFPARAM_SHF_DEATH_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_FECAL with one layer, read by the base class.
    /// </summary>
    public class ShellfishFeces : Shellfish
    {
        public ShellfishFeces(Model model) : base(model, Parameters.SHF_FECAL)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_FECAL_DESC;
            Abbr = Resources.SHFPARAM_SHF_FECAL_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_URINE with one layer, read by the base class.
    /// </summary>
    public class ShellfishUrine : Shellfish
    {
        public ShellfishUrine(Model model) : base(model, Parameters.SHF_URINE)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_URINE_DESC;
            Abbr = Resources.SHFPARAM_SHF_URINE_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_RPOC with one layer, read by the base class.
    /// </summary>
    public class ShellfishRPOC : Shellfish
    {
        public ShellfishRPOC(Model model) : base(model, Parameters.SHF_RPOC)
        { 
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_RPOC_DESC;
            Abbr = Resources.SHFPARAM_SHF_RPOC_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_LPOC with one layer, read by the base class.
    /// </summary>
    public class ShellfishLPOC : Shellfish
    {
        public ShellfishLPOC(Model model) : base(model, Parameters.SHF_LPOC)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_LPOC_DESC;
            Abbr = Resources.SHFPARAM_SHF_LPOC_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }

    /// <summary>
    /// Gram-carbon values for SHF_DOC with one layer, read by the base class.
    /// </summary>
    public class ShellfishDOC : Shellfish
    {
        public ShellfishDOC(Model model) : base(model, Parameters.SHF_DOC)
        {
            Name = Resources.SHEET_SHFPARAM_WSHPARAM;
            Desc = Resources.SHFPARAM_SHF_DOC_DESC;
            Abbr = Resources.SHFPARAM_SHF_DOC_ABBR;
            m_units = new Units[2] { new UnitWeightGramCarbon(), new UnitWeightGramCarbon() };
            m_NK = 1;
            ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }
    }
}
