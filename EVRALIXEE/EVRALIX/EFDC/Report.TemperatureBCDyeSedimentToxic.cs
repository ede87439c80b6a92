/*
 * Builds plain-text report sections that summarise a Model's surface heat exchange, dye, sediment
 * and toxic contaminant settings. Each method opens a StringWriter over its own StringBuilder,
 * writes a header through WriteReportHeader, then category rows and label/value rows through
 * WriteTableCategoryRow and WriteTableRow. Each closes with WriteReportFooter when isSeparated is
 * true, or with a second separator line otherwise, and returns the built text. Nothing is shared
 * between calls, so the four methods can be called in any order. Only DyeReport checks for a null
 * model; the others read the model and its modules directly.
 */
using System.IO;
using System.Text;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        #region Reports

        /// <summary>
        /// Writes the heat exchange section: the NASER value, the temperature time-series count
        /// when a temperature module exists, and the ice settings. The "H2." prefix on the title is
        /// used only when the report is separated.
        /// </summary>
        public static string TemperatureBCReport(Model model, bool isSeparated = true)
        {
            var sb = new StringBuilder();

            var sw = new StringWriter(sb);

            if (isSeparated)
            {
                WriteReportHeader(sw, "H2. Surface Heat Exchange Report", isSeparated);
            }
            else
            {
                WriteReportHeader(sw, "Surface Heat Exchange Report", isSeparated);
            }

            sw.WriteLine(Separator.SingleLine);
            WriteTableCategoryRow(sw, "Surface Heat Exchange");
            WriteTableRow(sw, "Surface heat exchange", model.NASER.ToString(), true);

            // The temperature category is written only when TempModule is set; a null TSER list is
            // printed as the text "NULL" rather than a count.
            var hasTSED        = model.TempModule != null;

            if (hasTSED)
            {
                WriteTableCategoryRow(sw, "Temperature Time-Series");
                WriteTableRow(sw, "Temperature Time-Series Count",
                              model.TSER == null ? "NULL" : model.TSER.Count.ToString(), true);
            }

            WriteTableCategoryRow(sw, "Ice");

            // Stays empty when ice is off or ISICE falls outside 0–4, so the "Ice Simulation" row
            // is then written with a blank value. For example, ISICE = 2 with ice on gives
            // "White/Lindsay Kinetics".
            var ice = "";

            if (model.IsIceOn)
            {
                switch (model.ISICE)
                {
                case 0:
                    ice = "Ice is off";

                    break;
                case 1:
                    ice = "Hamrick Kinetics";

                    break;
                case 2:
                    ice = "White/Lindsay Kinetics";

                    break;
                case 3:
                    ice = "Ashton/Wake Kinetics";

                    break;
                case 4:
                    ice = "Wake/Leidel Kinetics";

                    break;
                }
            }

            WriteTableRow(sw, "Ice Simulation", ice, true);
            WriteTableRow(sw, "Ice Time-Series Count", model.NISER.ToString(), true);

            sw.WriteLine(Separator.SingleLine);

            // In a separated report the footer closes the section; in a combined report a second
            // separator line ends it, which gives two separator lines in a row.
            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(Separator.SingleLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the dye section: the class count, counts split by ITYPE, initial-condition
        /// statistics and the dye time-series count. Without a model or dye module it returns an
        /// empty string, so a combined report simply omits the section.
        /// </summary>
        public static string DyeReport(Model model, bool isSeparated = true)
        {
            if ((model == null) || (model.DyeModule == null))
            {
                return string.Empty;
            }

            // Statistics is run on the IC data before ICStats is passed to ClassICStatistics
            // below, so the table is built from whatever state this call leaves.
            model.DyeModule.Statistics(model.DyeModule.IC);

            string ICstats = model.DyeModule == null
                                 ? ""
                                 : ClassICStatistics<DyeClass>(model.DyeModule, "IC ST", "IC ED", model.DyeModule.ICStats,
                                                               model.DyeModule.Classes, model.IsDyeOn, true);

            var sb = new StringBuilder();

            var sw = new StringWriter(sb);

            WriteReportHeader(sw, "D1. Simulated Dyes Report", isSeparated);
            sw.WriteLine(Separator.SingleLine);
            WriteTableCategoryRow(sw, "Number of Dyes to Simulate");

            WriteTableRow(sw, "NDYE", model.DyeModule.Classes.Count.ToString(), true);

            // Classes with ITYPE 0 or 1 are counted in DXD and every other ITYPE in DED. For
            // example, ITYPE values {0, 1, 2} give NDXD = 2 and NDED = 1.
            int DXD = 0;
            int DED = 0;

            foreach (var dc in model.DyeModule.Classes)
            {
                if(dc.ITYPE == 0 || dc.ITYPE == 1)
                    DXD++;
                else
                    DED++;
            }

            // A row is written only for a non-zero count, so a model with only one kind of dye
            // shows a single count row.
            if (DXD > 0)
            {
                WriteTableRow(sw, "NDXD", DXD.ToString(), true);
            }

            if (DED > 0)
            {
                WriteTableRow(sw, "NDED", DED.ToString(), true);
            }

            WriteTableCategoryRow(sw, "Staggered Time Steps for Dye");
            // ICstats is pre-formatted text from ClassICStatistics and is written as is under this
            // category.
            sw.WriteLine(ICstats);

            WriteTableCategoryRow(sw, "Dye Time-Series");
            WriteTableRow(sw, "Number of Dye Time-Series",
                          model.DyeModule != null && model.DSER != null ? model.DSER.Count.ToString() : "NULL", true);

            sw.WriteLine(Separator.SingleLine);

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(Separator.SingleLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the sediment section. Its labels are first set to defaults, which stay in place
        /// when sediment is off. They are then filled from either the SedZLJ settings (NSEDFLUME
        /// &gt; 0) or the SedORG settings and the bed-load choice of one class (NSEDFLUME &lt;= 0).
        /// </summary>
        public static string SedimentReport(Model model, bool isSeparated = true)
        {
            var SM = model.SedimentModule;
           
            var sb = new StringBuilder();

            var sw = new StringWriter(sb);

            WriteReportHeader(sw, "S1. Simulated Sediments Report", isSeparated);

            sw.WriteLine(Separator.SingleLine);

            string sedflume = "Suspended Sediment Only";
            string sednd = "No";
            string seddiff = "Use Active Layer";
            string sedmorph = "Off";
            string sdldr = "Off";

            // NSEDFLUME selects the layout: any positive value means the bed-suspended form, and
            // its value is shown as the layer count in the label.
            if (model.IsSedimentOn)
            {
                if (model.SedimentBed.NSEDFLUME > 0)
                {
                    sedflume = "Bed-Suspended " + model.SedimentBed.NSEDFLUME.ToString() + " Layers";

                    // Each SedZLJ read is null-checked here; a missing SedZLJ leaves bed load
                    // "Off", the bed "Fixed" and the bed variation "Calculated".
                    sdldr = model.SedZLJ != null && model.SedZLJ.NCALC_BL > 0 ? "On" : "Off";

                    sednd = model.SedZLJ != null && model.SedZLJ.IMORPH > 0
                             ? "Bed Elevation Change"
                             : "Bed Elevation Fixed";

                    seddiff = model.SedZLJ != null && model.SedZLJ.VAR_BED > 0 ? "Prescribed" : "Calculated";
                }
                else
                {
                   
                    sedflume = "Suspended Only, no Bed";

                    if (model.NSND > 0)
                    {
                        // The bed-load formula comes from the class at index NSED, and only when
                        // that class has IBEDLD > 0; ISBDLD values outside 0–3 leave sdldr at
                        // "Off".
                        if (SM.Classes != null && SM.Classes[model.NSED].IBEDLD > 0)
                        {
                            var sc = SM.Classes[model.NSED];

                            if (sc.ISBDLD == 0)
                            {
                                sdldr = "Bagnold 1966 (Bed Load)";
                            }
                            else if (sc.ISBDLD == 1)
                            {
                                sdldr = "Ashida/Michiue 1971 (Bed Load)";
                            }
                            else if (sc.ISBDLD == 2)
                            {
                                sdldr = "Hsu 2005 (Bed Load)";
                            }
                            else if (sc.ISBDLD == 3)
                            {
                                sdldr = "Modified Bagnold 1966 (Bed Load)";
                            }

                        }
                    }

                  

                    // ISNDAL values outside 0–2 keep the "Use Active Layer" default set above.
                    switch (model.SedORG.ISNDAL)
                    {
                    case 0:
                        seddiff = "Use Active Layer";

                        break;
                    case 1:
                        seddiff = "Water Volume Change";

                        break;
                    case 2:
                        seddiff = "Water Thickness Change";

                        break;
                    }

                    sednd = model.IsMorphologyOn
                             ? "Erosion or Deposition"
                             : "No Erosion or Deposition";

                    sedmorph = model.SedORG.IBMECH > 0 ? "Erosion and deposition" : "Deposition only";
                }
            }

            string sedbmap = model.SedimentBed.ISBEDMAP > 0 ? "On" : "Off";

            WriteTableCategoryRow(sw, "Simulated Sediments");
            WriteTableRow(sw, "Simulated Sediments", sedflume, true);
            // The format "#,##0.00" groups thousands and keeps two decimals. For example, 1234.5
            // is written as "1,234.50".
            WriteTableRow(sw, "Staggered Time Steps for Sediment", model.SedimentBed.SEDSTART.ToString("#,##0.00"),
                          true);
            WriteTableRow(sw, "Sediment Time Step", model.SedimentBed.SEDSTEP.ToString(), true);
            WriteTableRow(sw, "Sediment Bed-Map Output", sedbmap, true);

            // In the bed-suspended form, the class split is derived here: the first NSXD classes
            // are split by D50 against Bedload_Cutoff. For example, D50 values 10, 200 and 400
            // with a cutoff of 100 count 1 cohesive and 2 non-cohesive classes.
            if (model.SedimentBed.NSEDFLUME > 0)
            {
                int NSND = 0;

                for (int ISED = 0; ISED < model.NSXD; ISED++)
                {
                    if (SM.Classes[ISED].D50 < model.SedZLJ.Bedload_Cutoff)
                    {
                        NSND++;
                    }
                }

                // Each row depends on its own flag: IsCohesiveOn for cohesive, IsNoncohesiveOn for
                // non-cohesive.
                WriteTableRow(sw, "Cohesive classes Used", model.IsCohesiveOn ? NSND.ToString() : "None", true);
                WriteTableRow(sw, "Non Cohesive classes Used", model.IsNoncohesiveOn ? (model.NSXD - NSND).ToString() : "None", true);
            }
            else
            {
                // Otherwise NSED and NSND are reported directly as the cohesive and non-cohesive
                // class counts.
                WriteTableRow(sw, "Cohesive classes Used", model.IsCohesiveOn ? model.NSED.ToString() : "None", true);
                WriteTableRow(sw, "Non Cohesive classes Used", model.IsNoncohesiveOn ? model.NSND.ToString() : "None", true);
            }

            WriteTableRow(sw, "Bed Layers (max)", model.KB.ToString(), true);

            // These two rows appear only for NSEDFLUME 1, 2 or 3; any other value, including zero,
            // writes neither row.
            if (model.SedimentBed.NSEDFLUME == 1 || model.SedimentBed.NSEDFLUME == 2)
            {
                WriteTableRow(sw, "Additional Output Arrays to ED/ES", "Not Implemented ", true);
            }
            else if (model.SedimentBed.NSEDFLUME == 3)
            {
                WriteTableRow(sw, "Additional Output Arrays to ED/ES", "Turned Off", true);
            }

            if (model.SedimentBed.NSEDFLUME == 1)
            {
                WriteTableRow(sw, "Ripple Height Predictors", "Turned Off", true);
            }
            else if (model.SedimentBed.NSEDFLUME == 2 || model.SedimentBed.NSEDFLUME == 3)
            {
                WriteTableRow(sw, "Ripple Height Predictors", "Turned On", true);
            }

            WriteTableRow(sw, "Nonerodible Covering of Sand on Cohesive", sednd, true);
            // The value written here is sdldr, the bed-load text worked out above.
            WriteTableRow(sw, "Consolidation Time for Cohesive", sdldr, true);

            // The last rows of this category depend on the same NSEDFLUME split used to fill
            // seddiff and sedmorph. The ITBM row is added only when NSEDFLUME is exactly 1 and
            // SedZLJ is present.
            if (model.SedimentBed.NSEDFLUME <= 0)
            {
                WriteTableRow(sw, "Non Cohesive Bedload Correction", seddiff, true);
                WriteTableRow(sw, "Nonpartheniadeth Sediment Erosion", sedmorph, true);
            }
            else
            {
                WriteTableRow(sw, "Cohesive Bed Morphology", seddiff, true);

                if (model.SedZLJ != null)
                {
                    WriteTableRow(sw, "Morphology Change Thickness", model.SedZLJ.HPMIN.ToString(), true);

                    if (model.SedimentBed.NSEDFLUME == 1)
                        WriteTableRow(sw, "ITBM", model.SedZLJ.ITBM.ToString(), true);
                }
            }

            WriteTableCategoryRow(sw, "Sediment Time-Series");

            // The bed-suspended form reports one count from SDSER; the other form reports the
            // SDSER and SNSER counts on separate rows.
            if (model.SedimentBed.NSEDFLUME > 0)
            {
                WriteTableRow(sw, "Number of Sediment Time-Series", model.SDSER.Count.ToString(), true);
            }
            else
            {
                WriteTableRow(sw, "Number of Cohesive Sediment Time-Series", model.SDSER.Count.ToString(), true);
                WriteTableRow(sw, "Number of Noncohesive Sediment Time-Series", model.SNSER.Count.ToString(), true);
            }

            sw.WriteLine(Separator.SingleLine);

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(Separator.SingleLine);
            }

            // StringWriter.ToString returns the text of the StringBuilder it writes to, so this
            // gives the same result as sb.ToString() in the other methods.
            return sw.ToString();
        }

        /// <summary>
        /// Writes the toxic section: NTOX, the water and bed staggered steps, the time-series
        /// count, and four Yes/No flags for dry and wet deposition over the toxic classes.
        /// </summary>
        public static string ToxicReport(Model model, bool isSeparated = true)
        {
            
            var sb = new StringBuilder();

            var sw = new StringWriter(sb);

            WriteReportHeader(sw, "X1. Simulated Toxic Contaminants Report", isSeparated);
            sw.WriteLine(Separator.SingleLine);
            WriteTableCategoryRow(sw, "Simulated Toxic Contaminants");
            WriteTableRow(sw, "Number of Toxic Contaminants NTOX", model.ToxicModule.NTOX.ToString(), true);
            WriteTableRow(sw, "Toxic Staggered Time Step Water", model.ToxicModule.TOXSTEPW.ToString(), true);
            WriteTableRow(sw, "Toxic Staggered Time Step Bed", model.ToxicModule.TOXSTEPB.ToString(), true);

            WriteTableCategoryRow(sw, "Toxic Time-Series");
            WriteTableRow(sw, "Number of Contaminant Time-Series", model.TXSER.Count.ToString(), true);

            WriteTableCategoryRow(sw,
                                  "Air-Water Exchange and Decay of Volatiles Computed Within EE for all constituents");

            // Each flag is "Yes" when at least one class meets its test; count is reset before
            // each loop because only whether it is non-zero matters.
            int count = 0;

            for (int i = 0; i < model.NTOX; i++)
            {
                var tc = model.ToxicModule.Classes[i];

                // Decay counts as calculated when a positive TXDRY is given and ITXDRY is not 1.
                // For example, ITXDRY = 1 with TXDRY = 0.5 is not counted here but is counted in
                // the next loop, which tests only ITXDRY > 0.
                if (tc.ITXDRY != 1 && tc.TXDRY > 0.0)
                {
                    count++;
                }
            }

            WriteTableRow(sw, "Dry Deposition Decay Calculated", count > 0 ? "Yes" : "No", true);

            count = 0;

            for (int i = 0; i < model.NTOX; i++)
            {
                var tc = model.ToxicModule.Classes[i];

                if (tc.ITXDRY > 0)
                {
                    count++;
                }
            }

            WriteTableRow(sw, "Dry Deposition Decay Time-Series Defined", count > 0 ? "Yes" : "No", true);

            count = 0;

            for (int i = 0; i < model.NTOX; i++)
            {
                var tc = model.ToxicModule.Classes[i];

                // The wet deposition tests have the same shape, using ITXWET and TXWET in place of
                // ITXDRY and TXDRY.
                if (tc.ITXWET != 1 && tc.TXWET > 0.0)
                {
                    count++;
                }
            }

            WriteTableRow(sw, "Wet Deposition Decay Calculated", count > 0 ? "Yes" : "No", true);

            count = 0;

            for (int i = 0; i < model.NTOX; i++)
            {
                var tc = model.ToxicModule.Classes[i];

                if (tc.ITXWET > 0)
                {
                    count++;
                }
            }

            WriteTableRow(sw, "Wet Deposition Decay Time-Series Defined", count > 0 ? "Yes" : "No", true);

            sw.WriteLine(Separator.SingleLine);

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(Separator.SingleLine);
            }

            return sb.ToString();
        }

        
        #endregion
    }
}
