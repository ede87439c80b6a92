/*
 * Writes the phytoplankton kinetics input file to a directory in one of two layouts. ReadPHYTO2D
 * writes a block of commented parameter rows for each active algae class in the model's
 * phytoplankton module, with one value per water-quality zone. WritePHYTO85 writes an EEMS85 or
 * EEMS10 header, then one row per zone built from the first four classes' settling values and rows
 * 8 to 10 of KineticZones. Both methods use NWQZ as the zone count and write to the same
 * lower-cased path, so whichever runs second replaces the first one's file. Both catch every
 * exception, report it and return without rethrowing.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace EVRALIX.EFDC
{
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        #region Input/Output Routines
        /// <summary>
        /// Writes only; nothing is read from disk. Inactive classes are skipped entirely, and the
        /// format argument plays no part in the output.
        /// </summary>
        private void ReadPHYTO2D(string Directory, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            string BaseInputFile = Path.Combine(Directory, InputFileNames.I_PHYTO);
            try
            {
                Console.WriteLine("Writing Phytoplankton Inputs (Model 5.1)");
                WaterQualityModule WQ2d = m_model.WQModule;
                PhytoplanktonModule PHYTO = m_model.PhytoModule;
                PhytoplanktonClass cls = null;
                // T is a one-character line prefix, and T2, T3 and T4 are two, three and four
                // copies of it. Header lines use these to show nesting, so "CCC" marks a line one
                // level below a "CC" line.
                string T = "C";
                string T2 = T + T;
                string T3 = T + T2;
                string T4 = T2 + T2;

                // The path is lower-cased. Both writers therefore target the same file name as
                // Path.Combine gives in WritePHYTO85.
                BaseInputFile = BaseInputFile.ToLower();
                // Passing false for append truncates any existing file, so each call writes the
                // whole file from scratch.
                using (StreamWriter I_PHYTO_TXT = new StreamWriter(BaseInputFile, false, Encoding.GetEncoding(LoadSaveModule.encodingASCII)))
                {
                    // Counts only active classes, so ISALG numbers stay consecutive. If class 0 is
                    // inactive and classes 1 and 2 are active, they are written as ISALG 1 and 2.
                    int cnt = 0;
                    I_PHYTO_TXT.WriteLine("**************************************************************************");
                    I_PHYTO_TXT.WriteLine(T + "EUTROPHICATION Phytoplankton Kinetics Parameters");

                    // The loop bound is NALGAE, not Classes.Count, so Classes must hold at least
                    // NALGAE entries or indexing throws and the catch below ends the write.
                    for (int i = 0; i < PHYTO.NALGAE; i++)
                    {
                        cls = PHYTO.Classes[i];
                        if (cls.IsActive)
                        {
                            I_PHYTO_TXT.WriteLine(T + "--------------------------------------------------------------------------");
                            I_PHYTO_TXT.WriteLine(T2 + "Algae Species: {0}", cls.Name);
                            I_PHYTO_TXT.WriteLine(T2 + "ISALG(N) = {0}", cnt + 1);
                            I_PHYTO_TXT.WriteLine(T2 + "PMU, PMZ, PMC, POS, DOC for N zones.");
                            I_PHYTO_TXT.Write(T3 + "PMU = ");
                            // Every per-zone row follows this pattern: each value is followed by "
                            // ," except the last. With NWQZ = 3 and values 1, 2, 3 the row is
                            // "CCCPMU =  1.0000 , 2.0000 , 3.0000   /Maximum Growth". With NWQZ =
                            // 0 only the label and the trailing text are written. Formatting uses
                            // the writer's default culture, unlike the invariant culture used in
                            // WritePHYTO85.
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.0000}", cls.max_growth_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Maximum Growth");
                            I_PHYTO_TXT.Write(T3 + "PMZ = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.0000}", cls.max_metabolism_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Maximum Metabolism");
                            I_PHYTO_TXT.Write(T3 + "PMC = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.0000}", cls.max_predation_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Maximum Predation");
                            // WriteLine with a single string argument is not a format call, so the
                            // braces in "{PD}" are written literally.
                            I_PHYTO_TXT.WriteLine(T2 + "PD, M, EA, SNUP, SNDN, AH = {PD}");
                            I_PHYTO_TXT.Write(T2 + "PD = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                // From this row on, values carry six decimals; PMU, PMZ and PMC
                                // above use four, and PN below uses five.
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.optimal_depth_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }

                            }
                            I_PHYTO_TXT.WriteLine("   /Optimal Depth");
                            I_PHYTO_TXT.Write(T2 + "POM = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.initial_biomass_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Initial Biomass)");
                            I_PHYTO_TXT.Write(T2 + "BMIN = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.minimum_biomass_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Minimum Biomass");
                            I_PHYTO_TXT.Write(T2 + "PN = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.00000}", cls.plant_density_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Plant Density (for Species # ≥ KSPZ)");
                            I_PHYTO_TXT.Write(T2 + "W2 = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.settling_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Settling coef");
                            I_PHYTO_TXT.Write(T2 + "WRE = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                // KDCalgm_zone is written under the WRE label and KHRa_zone under
                                // PRR. Each array fills the row named by the label in front of it.
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.KDCalgm_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Resting coef (Reference Temperature)");
                            I_PHYTO_TXT.Write(T2 + "PRR = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.KHRa_zone[j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Predation Rate (Reference Temperature)");
                            // Rows 0 to 6 of velocity_limitation_zone map in order to KHS, KHN,
                            // KHP, KHF, KHBC, KHCD and KHCL. The first index selects the nutrient
                            // and the second the zone.
                            I_PHYTO_TXT.WriteLine(T2 + "KHS, KHN, KHP, KHF, KHBC");
                            I_PHYTO_TXT.Write(T3 + "KHS = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                // The space before each value differs from row to row: five here,
                                // two for KHN, none for KHP through KHCD, and one for KHCL. With
                                // no leading space, two zones with values 0.1 and 0.2 come out as
                                // "0.100000 ,0.200000".
                                I_PHYTO_TXT.Write("     {0:0.000000}", cls.velocity_limitation_zone[0, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Silica");
                            I_PHYTO_TXT.Write(T3 + "KHN = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write("  {0:0.000000}", cls.velocity_limitation_zone[1, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Nitrogen");
                            // This label line lists five names, but the rows beneath it write KHP,
                            // KHF, KHBC, KHCD and KHCL. KHBC is written under this label even
                            // though the preceding label also names it.
                            I_PHYTO_TXT.WriteLine(T3 + "KHP, KHF, KHBC, KHCD, KHCL");
                            I_PHYTO_TXT.Write(T4 + "KHP = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write("{0:0.000000}", cls.velocity_limitation_zone[2, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Phosphorus");
                            I_PHYTO_TXT.Write(T4 + "KHF = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write("{0:0.000000}", cls.velocity_limitation_zone[3, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for DO");
                            I_PHYTO_TXT.Write(T4 + "KHBC = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write("{0:0.000000}", cls.velocity_limitation_zone[4, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Organic C");
                            I_PHYTO_TXT.Write(T4 + "KHCD = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write("{0:0.000000}", cls.velocity_limitation_zone[5, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Dissolved Organic N");
                            I_PHYTO_TXT.Write(T4 + "KHCL = ");
                            for (int j = 0; j < NWQZ; j++)
                            {
                                I_PHYTO_TXT.Write(" {0:0.000000}", cls.velocity_limitation_zone[6, j]);
                                if (j < NWQZ - 1)
                                {
                                    I_PHYTO_TXT.Write(" ,");
                                }
                            }
                            I_PHYTO_TXT.WriteLine("   /Half Saturation for Dissolved Organic P");
                            // These two lines are headings only; no values are written for SIS,
                            // ALGpearlcoef or CLAMBDA.
                            I_PHYTO_TXT.WriteLine(T3 + "SIS, ALGpearlcoef");
                            I_PHYTO_TXT.WriteLine(T2 + "CLAMBDA");
                            // The test uses the loop index, not the count of active classes. If
                            // the last class in the list is inactive, the last block actually
                            // written still gets the four-space filler rather than the
                            // single-space one.
                            if (i < PHYTO.NALGAE - 1)
                            {
                                I_PHYTO_TXT.WriteLine(T + "    ");
                            }
                            else
                            {
                                I_PHYTO_TXT.WriteLine(T + " ");
                            }

                            cnt++;
                        }
                    }

                    // Closes the file with the same separator and star rule used at the top,
                    // written once after all class blocks.
                    I_PHYTO_TXT.WriteLine(T + "--------------------------------------------------------------------------");
                    I_PHYTO_TXT.WriteLine("**************************************************************************");
                }
            }
            catch (Exception E)
            {
                // The using block disposes the writer before this handler runs, so lines written
                // before the failure stay in the file. The caller receives no signal beyond the
                // console message.
                Console.WriteLine(Constants.ErrorPrefix + "Could Not Read PHYTO ZONE File - Because " + E.Message);
                return;
            }
        }

        /// <summary>
        /// Chooses the header by format. Only EEMS85 gets the fixed legacy header, and every other
        /// value, including the default, gets the EEMS10 header. Zone rows take settling values
        /// from module, but mortality values from this instance's KineticZones.
        /// </summary>
        private void WritePHYTO85(PhytoplanktonModule module, string Directory, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            string BaseInputFile = Path.Combine(Directory, InputFileNames.I_PHYTO);
            Console.WriteLine("Writing Phytoplankton Inputs (Model 4)");
            try
            {
                // This writer uses StreamWriter's default encoding, while ReadPHYTO2D uses the
                // encoding named by LoadSaveModule. The file is overwritten, not appended to.
                using (StreamWriter PHYTO_INP = new StreamWriter(BaseInputFile.ToLower()))
                {
                    if (format == Constants.InputFormat.EEMS85)
                    {
                        //Always write EEMS85, old school style
                        PHYTO_INP.WriteLine("00 " + m_model.ProjectTitle);
                        // The EEMS85 header is five fixed text lines, and only the project title
                        // varies.
                        PHYTO_INP.WriteLine("I_PHYTO (1 1)   Phytoplankton Kinetics Formulation 1");
                        PHYTO_INP.WriteLine("2.4 SHORT TEXT CELL");
                        PHYTO_INP.WriteLine(" 5 PHY    Transport calls number ?");
                        PHYTO_INP.WriteLine(" 3 0.015  Explicit zooplankton calls number ?");
                    }
                    else
                    {
                        //write a new EEMS 10 Format
                        PHYTO_INP.WriteLine("{0} - EFDC Version {1}", InputFileNames.I_PHYTO, EFDC_Data.Version);
                        // The EEMS10 header writes IHAB and ISALG as literal zeros, then eight
                        // fixed constants on one line. No model data is read for these values.
                        PHYTO_INP.WriteLine("00 " + m_model.ProjectTitle);
                        PHYTO_INP.WriteLine("0"); //IHAB
                        PHYTO_INP.WriteLine("0"); //ISALG
                        // The eight placeholders are filled from string literals, so no number
                        // formatting or culture applies. The format string leaves a trailing space
                        // after the last value.
                        PHYTO_INP.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} ",
                                        "0",       // ILNC
                                        "0.0",
                                        "0",       // KLNC
                                        "0.015",   // FCHE
                                        "20.0",    // FTHE            
                                        "0.08",    // FKEE
                                        "3.E-5",   // FLUXSS
                                        "2.E-5");  // FLUXSSD
                    }

                    //Write the params by zone
                    for (int i = 0; i < NWQZ; i++)
                    {
                        // Zone numbers in the file are one-based: loop index 0 is written as zone
                        // 1.
                        PHYTO_INP.Write("{0} ", i + 1);
                        double[] vals = new double[7];
                        // Settling speeds are copied only when at least three classes exist, and
                        // slot 6 only when a fourth class exists. With fewer than three classes,
                        // slots 0-2 and 6 stay at the zero default from the new array.
                        if (module.Classes.Count >= 3)
                        {
                            //W2(1) - W2(3)
                            for (int j = 0; j < 3; j++)
                            {
                                // Classes are picked by list position whether active or not. With
                                // four or more classes, class j's settling value for this zone
                                // fills slot j.
                                vals[j] = module.Classes[j].settling_zone[i];
                            }
                            if (module.Classes.Count > 3)
                                vals[6] = module.Classes[3].settling_zone[i];
                        }
                        //Add in mort from KDCalgml
                        vals[3] = this.KineticZones[8, i]; //KDCALGM1
                        // Rows 8, 9 and 10 of KineticZones fill slots 3 to 5. KineticZones must
                        // have at least 11 rows and NWQZ columns.
                        vals[4] = this.KineticZones[9, i]; //KDCALGM2
                        vals[5] = this.KineticZones[10, i]; //KDCALGM3
                        // Each row is written in slot order: settling for classes 1 to 3, the
                        // three mortality values, then settling for class 4. With only two
                        // classes, zone 1 reads "1  0.000000  0.000000  0.000000  m1  m2  m3
                        // 0.000000".
                        for (int j = 0; j < 7; j++)
                        {
                            // F6 with the invariant culture writes no group separators and always
                            // uses a decimal point, so 1234.5 comes out as "1234.500000".
                            PHYTO_INP.Write(string.Format(CultureInfo.InvariantCulture, " {0:F6}", vals[j])); //ORIGINAL FORMAT
                        }
                        // Ends the zone row. The next zone starts on a fresh line, and the trailer
                        // follows after the last zone.
                        PHYTO_INP.WriteLine();
                    }
                    // A fixed trailer holding FTWLNC and NDLNC, written once after all zone rows
                    // whatever the format.
                    PHYTO_INP.WriteLine(" 0.5 0.0           FTWLNC NDLNC");
                }

            }
            catch (Exception E)
            {
                // BaseInputFile is never reassigned here, so the error names the path in its
                // original case rather than the lower-cased path that was opened. The true
                // argument is passed through to the shared error helper.
                CommonLib.ShowReadWriteFileError(BaseInputFile, E, true);
                return;
            }
        }
        #endregion
    }
}
