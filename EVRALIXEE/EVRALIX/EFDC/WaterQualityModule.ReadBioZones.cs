/*
 * Reads per-zone biological parameters for phytoplankton and zooplankton classes from a JSON file,
 * and writes the water quality kinetic zone table to a text input file. Each reader walks a
 * top-level array and pairs its i-th entry with the i-th class. It copies named numeric arrays
 * into that class's per-zone arrays, one slot per water quality zone, up to NWQZ. Values are
 * overwritten in place, so whatever the classes held before survives wherever the JSON is short or
 * silent. Exceptions raised after the file text is read are caught and reported through
 * CommonLib.ShowReadWriteFileError, and assignments already made are kept.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.IO;

    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        #region Methods

        /// <summary>
        /// Updates phyto.Classes in place from the file's "Phytoplankton" array; the zone count
        /// comes from model.WQModule.NWQZ, not from this instance. A missing file is not an error:
        /// the method returns before touching any state, including IsWQ102.
        /// </summary>
        public void Read_wq_bio_zones(Model model, PhytoplanktonModule phyto, string fileName, IODiagnostic diag)
        {
            if (!File.Exists(fileName))
            {               
                return;
            }

            WaterQualityModule WQ = model.WQModule;
            PhytoplanktonClass Phytos = null;

            // IsWQ102 is cleared as soon as the file exists, before the JSON is parsed, so it
            // stays false even if parsing later fails.
            WQ.IsWQ102 = false;

            // The read sits outside the try block, so an I/O failure here propagates to the caller
            // instead of reaching the error dialog.
            string strWQ_bio = File.ReadAllText(fileName);

            try
            {
                // If the whole document fails to parse, control goes to the catch below and no
                // class is changed.
                JObject root = JObject.Parse(strWQ_bio);

                JArray jsonPhytoArr = null;
                JArray jsonInitVelu = null;
                // Without a "Phytoplankton" key, the only effect of the call is the cleared
                // IsWQ102.
                if (root.ContainsKey("Phytoplankton"))
                {
                    jsonPhytoArr = JArray.Parse(root["Phytoplankton"].ToString());
                    // Classes and JSON entries are paired by position, and the loop covers
                    // min(NALGAE, array length). Example: NALGAE = 3 with two JSON entries updates
                    // classes 0 and 1 and leaves class 2 as it was; five entries with NALGAE = 3
                    // ignore the last two.
                    for (int i = 0; i < phyto.NALGAE; i++)
                    {
                        if (i >= jsonPhytoArr.Count)
                            break;

                        Phytos = phyto.Classes[i];

                        // Each entry must be a JSON object; a non-object entry makes JObject.Parse
                        // throw, which ends the whole read with the earlier classes already
                        // updated.
                        JObject phyto_zone = JObject.Parse(jsonPhytoArr[i].ToString());

                        if (phyto_zone.ContainsKey("Parameters"))
                        {
                            // Inside "Parameters", the keys max_growth_zone, max_metabolism_zone
                            // and max_predation_zone are read without ContainsKey checks. The
                            // JObject indexer returns null for a missing key, and calling ToString
                            // on it throws, so the read stops there.
                            JObject jsonPara = JObject.Parse(phyto_zone["Parameters"].ToString());
                            jsonInitVelu = JArray.Parse(jsonPara["max_growth_zone"].ToString());
                            // Example: NWQZ = 4 with [0.5, 0.7] sets zones 0 and 1 and leaves
                            // zones 2 and 3 unchanged; JSON values beyond NWQZ are ignored.
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (jsonInitVelu.Count > 0)
                                {
                                    // Each zone slot takes the parsed value, falling back to the
                                    // value it already holds, so a zone left unparsed keeps its
                                    // earlier setting. Zones beyond the JSON array's length keep
                                    // their values too.
                                    if (j < jsonInitVelu.Count)
                                        Phytos.max_growth_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.max_growth_zone[j]);
                                }
                            }

                            jsonInitVelu = JArray.Parse(jsonPara["max_metabolism_zone"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.max_metabolism_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.max_metabolism_zone[j]);
                                }
                            }

                            jsonInitVelu = JArray.Parse(jsonPara["max_predation_zone"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.max_predation_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.max_predation_zone[j]);
                                }
                            }
                        }

                        // The blocks from here on are optional: each runs only when its key
                        // exists, and each does the same positional, bounded copy into one
                        // per-zone array.
                        if (phyto_zone.ContainsKey("Optimal_depth"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["Optimal_depth"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.optimal_depth_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.optimal_depth_zone[j]);
                                }
                            }
                        }
                        // The "Initial_volicity" array fills initial_biomass_zone.
                        if (phyto_zone.ContainsKey("Initial_volicity"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["Initial_volicity"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.initial_biomass_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.initial_biomass_zone[j]);
                                }
                            }
                        }
                        if (phyto_zone.ContainsKey("Minimum_biomass"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["Minimum_biomass"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.minimum_biomass_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.minimum_biomass_zone[j]);
                                }
                            }
                        }
                        if (phyto_zone.ContainsKey("Plant_density"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["Plant_density"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.plant_density_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.plant_density_zone[j]);
                                }
                            }
                        }
                        if (phyto_zone.ContainsKey("Settling"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["Settling"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.settling_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.settling_zone[j]);
                                }
                            }
                        }
                        if (phyto_zone.ContainsKey("KDC_algm"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["KDC_algm"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.KDCalgm_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.KDCalgm_zone[j]);
                                }
                            }
                        }
                        if (phyto_zone.ContainsKey("KHRa"))
                        {
                            jsonInitVelu = JArray.Parse(phyto_zone["KHRa"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.KHRa_zone[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.KHRa_zone[j]);
                                }
                            }
                        }
                        // velocity_limitation_zone is indexed [row, zone]. Rows 0 and 1 come from
                        // the two wake references, and both must be present once this key exists.
                        // Rows 2 to 6 come from the optional skin friction object.
                        if (phyto_zone.ContainsKey("Velocity_limitation"))
                        {
                            JObject jsonPara = JObject.Parse(phyto_zone["Velocity_limitation"].ToString());
                            jsonInitVelu = JArray.Parse(jsonPara["hlimit_wake1_reference"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.velocity_limitation_zone[0, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[0, j]);
                                }
                            }

                            jsonInitVelu = JArray.Parse(jsonPara["hlimit_wake2_reference"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Phytos.velocity_limitation_zone[1, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[1, j]);
                                }
                            }

                            if (jsonPara.ContainsKey("hlimit_skin_friction_reference"))
                            {
                                // Inside the skin friction object, the keys tta, hlstt_max, pst,
                                // uds and nx are all required and map in that order to rows 2 to
                                // 6. A missing key throws and leaves the later rows untouched.
                                JObject jsonVelo = JObject.Parse(jsonPara["hlimit_skin_friction_reference"].ToString());

                                jsonInitVelu = JArray.Parse(jsonVelo["tta"].ToString());
                                for (int j = 0; j < WQ.NWQZ; j++)
                                {
                                    if (j < jsonInitVelu.Count)
                                    {
                                        Phytos.velocity_limitation_zone[2, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[2, j]);
                                    }
                                }

                                jsonInitVelu = JArray.Parse(jsonVelo["hlstt_max"].ToString());
                                for (int j = 0; j < WQ.NWQZ; j++)
                                {
                                    if (j < jsonInitVelu.Count)
                                    {
                                        Phytos.velocity_limitation_zone[3, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[3, j]);
                                    }
                                }

                                jsonInitVelu = JArray.Parse(jsonVelo["pst"].ToString());
                                for (int j = 0; j < WQ.NWQZ; j++)
                                {
                                    if (j < jsonInitVelu.Count)
                                    {
                                        Phytos.velocity_limitation_zone[4, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[4, j]);
                                    }
                                }

                                jsonInitVelu = JArray.Parse(jsonVelo["uds"].ToString());
                                for (int j = 0; j < WQ.NWQZ; j++)
                                {
                                    if (j < jsonInitVelu.Count)
                                    {
                                        Phytos.velocity_limitation_zone[5, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[5, j]);
                                    }
                                }

                                jsonInitVelu = JArray.Parse(jsonVelo["nx"].ToString());
                                for (int j = 0; j < WQ.NWQZ; j++)
                                {
                                    if (j < jsonInitVelu.Count)
                                    {
                                        Phytos.velocity_limitation_zone[6, j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Phytos.velocity_limitation_zone[6, j]);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Every exception inside the try ends here, whether from malformed JSON, a missing
                // required key or a token of the wrong type. Values already copied into classes
                // stay, and the method returns normally.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        /// <summary>
        /// Applies the same pattern to the "Zooplankton" array and the classes of model.ZoopModule.
        /// Entries are paired with classes by position, up to min(NZOOP, array length); a missing
        /// file returns before any state changes.
        /// </summary>
        public void Read_wq_bio_zoo_zn(Model model, PhytoplanktonModule phyto, string fileName, IODiagnostic diag)
        {
            if (!System.IO.File.Exists(fileName))
            {
                return;
            }

            WaterQualityModule WQ = model.WQModule;
            ZooplanktonModule ZOOP = model.ZoopModule;
            ZooplanktonClass Zoop = null;

            // Like the phytoplankton reader, this clears IsWQ102 once the file is found, before
            // parsing, so calling either reader has this effect.
            WQ.IsWQ102 = false;
            // This read is also outside the try, so I/O errors reach the caller rather than the
            // dialog.
            string strWQ_bio = System.IO.File.ReadAllText(fileName);
            try
            {
                JObject root = JObject.Parse(strWQ_bio);

                JArray jsonZoopArr = null;
                JArray jsonInitVelu = null;
                if (root.ContainsKey("Zooplankton"))
                {
                    jsonZoopArr = JArray.Parse(root["Zooplankton"].ToString());
                    for (int i = 0; i < ZOOP.NZOOP; i++)
                    {
                        if (i >= jsonZoopArr.Count)
                            break;

                        Zoop = ZOOP.Classes[i];

                        JObject Zoop_zone = JObject.Parse(jsonZoopArr[i].ToString());

                        if (Zoop_zone.ContainsKey("Parameters"))
                        {
                            // Once "Parameters" exists, all three keys under it are required. The
                            // JSON name max_grazing_ratio_zn fills the field
                            // max_grazing_ration_zn.
                            JObject jsonPara = JObject.Parse(Zoop_zone["Parameters"].ToString());
                            jsonInitVelu = JArray.Parse(jsonPara["max_grazing_ratio_zn"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Zoop.max_grazing_ration_zn[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Zoop.max_grazing_ration_zn[j]);
                                }
                            }

                            jsonInitVelu = JArray.Parse(jsonPara["metabolism_rate_zn"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Zoop.metabolism_rate_zn[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Zoop.metabolism_rate_zn[j]);
                                }
                            }

                            jsonInitVelu = JArray.Parse(jsonPara["predation_rate_zn"].ToString());
                            for (int j = 0; j < WQ.NWQZ; j++)
                            {
                                if (j < jsonInitVelu.Count)
                                {
                                    Zoop.predation_rate_zn[j] = Utilities.ParseFlt(jsonInitVelu[j].ToString(), Zoop.predation_rate_zn[j]);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the kinetic zone table to wq_bio_zones.inp in prjPath, overwriting any existing
        /// file. The format argument changes only the first three header lines; the column title
        /// line and the data rows are the same for both formats.
        /// </summary>
        void ExportWQ_BIO_ZONES(string prjPath, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            string fileName = Path.Combine(prjPath, "wq_bio_zones.inp");

            try
            {
                // The whole combined path is lowercased, directory part included, so on a
                // case-sensitive file system the directory must exist under its lowercase name.
                using (StreamWriter sw = new StreamWriter(fileName.ToLower()))
                {
                    // Errors while writing go to the console, and the outer catch never sees them.
                    // The using block still disposes the writer, so a partly written file can
                    // remain. Errors opening the file go to the outer catch and its dialog.
                    try
                    {
                        Console.WriteLine("Write WASPB_debug.inp ");
                        if (format == Constants.InputFormat.EEMS85)
                        {
                            sw.WriteLine("C  " + m_model.ProjectTitle);
                            sw.WriteLine("C  K-Zone No.    C-1(SAL)  C-2(SOD)  C-3(TAM)  C-4(FRP)  C-5(LRB)  C-6(Ka)  C-7(Ks)  C-8(Kd)  C-9(AZMAX)  C-10(PMNMAX)");
                            sw.WriteLine("C");
                        }
                        else
                        {
                            // The header line holds the literal fields Header and Version,
                            // followed by EFDC_Data.Version, separated by commas.
                            sw.WriteLine("C Header,{0},{1}", "Version", EFDC_Data.Version);
                            sw.WriteLine("C " + m_model.ProjectTitle);
                            sw.WriteLine("C");
                        }

                        // string.Join puts a single comma between the titles, so this line is one
                        // comma-separated record after the leading C.
                        sw.WriteLine(string.Join(",", "C Segment index", "Salinity C-1(SAL",  "Sediment oxygen demand C-2(SOD)", "Total ammonia C-3(TAM)", "Filterable reactive phosphorus  C-4(FRP)", "Labile refractory benthic organic P C-5(LRB)",
                            "Light extinction coefficient C-6(Ka)", "Linear Shear Stress S-5 ", "First Order Decay Rate,TOXB", "Zebra mussel death time,ZMUD","Initial Diatom Volume,DBML" , "MAXIMUM ZOOPLANKTON GRAZING RATEs,ZG1MX" ));

                        int i, j;

                        // One row is written per zone, so the file has NWQZ data rows after the
                        // header.
                        for (i = 0; i < NWQZ; i++)
                        {
                            // Zone numbers are written 1-based, right-aligned in five characters
                            // after four spaces.
                            sw.Write("    {0,5}   ", i + 1);

                            // Ten values are written per zone. KineticZones is indexed [parameter,
                            // zone], so row i reads column i of the array. Example:
                            // KineticZones[0, 0] = 1.5 appears in the first row as " 1.50000 ",
                            // with F5 giving five decimals padded to width 8. Wider values are not
                            // truncated; they widen the field.
                            for (j = 0; j < 10; j++)
                            {
                                sw.Write(" {0,8:F5} ", KineticZones[j, i]);
                            }

                            sw.WriteLine();
                        }
                    }
                    catch (Exception e1)
                    {
                        Console.WriteLine(Constants.ErrorPrefix + "Problem writting the WQ parameters file: " + e1.Message);
                    }
                }
            } catch (Exception e) {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }
        #endregion Methods
    }
}
