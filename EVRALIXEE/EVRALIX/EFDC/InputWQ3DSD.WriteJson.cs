/*
 * Writes the sediment diagenesis settings of a model to a plain text input file. Each value goes
 * on its own line, followed by a short label, and literal HEADER lines sit between the groups. The
 * method reads three modules from the model: water quality, phytoplankton, and the sediment module
 * held by water quality. It writes a fixed sequence of scalars, then per-class phytoplankton
 * fractions, per-layer arrays, and an optional table of sediment stress cells. Because the file is
 * purely positional, changing the order or count of any WriteLine call shifts every line after it.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD: IDisposable
    {
        #region Methods

        /// <summary>
        /// Overwrites the target file and returns nothing; problems surface as exceptions from the
        /// calls it makes. The diag parameter is not used here. Numbers are written with
        /// String.Format's default formatting, which follows the current culture.
        /// </summary>
        public static void WriteToFileJSON(Model model, string fileName, IODiagnostic diag)
        {
            WaterQualityModule wqModule = model.WQModule;
            PhytoplanktonModule phytoModule = model.PhytoModule;
            // The sediment module is taken from the water quality module, not from the model, so
            // model.WQModule must be non-null before anything is written.
            SedimentDiagenesisModule sdModule = wqModule.SD;

            // *** Forcefully set the file extension
            fileName = Path.ChangeExtension(fileName, Strings.GetString("Input6File_Extension"));
            // The name passed in only supplies the directory and stem. The extension comes from a
            // string resource, and the result is then passed through Utilities.LowerFileName
            // before the file is opened.
            fileName = Utilities.LowerFileName(fileName);

            // Passing false replaces any existing file, and the encoding is looked up by the
            // code-page name stored in resources. The using block flushes and closes the writer
            // even if a write throws, which can leave a partly written file behind.
            using (StreamWriter fout = new StreamWriter(fileName, false, Encoding.GetEncoding(Strings.GetString("Code_Page_WindowsLatin1"))))
            {
                // *** Write header information.
                fout.WriteLine(Strings.GetString("Input6File_Header"));

                // TITLE
                fout.WriteLine("{0} TITLE1(80 CHARACTERS)" + Environment.NewLine + "{1} TITLE2(80 CHARACTERS)" + Environment.NewLine + "{2} TITLE3(80 CHARACTERS)", wqModule.Title[0], wqModule.Title[1], wqModule.Title[2]);

                // These four scalars form the first data lines after the titles; each is printed
                // as value, spaces, then label.
                fout.WriteLine("{0} ICI   SED DIAGENESIS CELLS", sdModule.iICI);
                fout.WriteLine("{0} ISMZ  SEDIMENT LAYERS", sdModule.iSMZ);
                fout.WriteLine("{0} IRST  RESTART FILE OFF [0, 1, 2] (OFF, READ, WRITE)", sdModule.iRST);
                fout.WriteLine("{0} DifT  SEDIMENT TIME STEP [d]", sdModule.DifT);

                fout.WriteLine("HEADER");
                fout.WriteLine("{0} aO2NH4", sdModule.aO2NH4);
                fout.WriteLine("{0} aO2NO3", sdModule.aO2NO3);
                fout.WriteLine("{0} aO2C", sdModule.aO2C);

                fout.WriteLine("LABILE ORGANIC NITROGEN FRACCION");
                fout.WriteLine("HEADER");
                // Write leaves the line open, so the first active class's three PON fractions
                // appear on the same line as the FISN label, while later classes each get their
                // own line.
                fout.Write("FISN  FRACTION PROJECTED TO DETRITAL N POOLS: ");
                // Counts every class, active or not, so the last-class test compares list
                // positions rather than the number of lines written.
                int cntr = 0;
                string delimiter = "    ";
                foreach (PhytoplanktonClass p in phytoModule.Classes)
                {
                    if (p.IsActive)
                    {
                        // The trailing delimiter is dropped only for the class at the final list
                        // position. For example, with three classes, index 2 is written with no
                        // trailing spaces, but if that class is inactive, every line written keeps
                        // its spaces.
                        if (cntr == phytoModule.Classes.Count - 1)
                        {
                            delimiter = "";
                        }
                        // Each PON array must hold at least three entries, or indexing throws.
                        fout.WriteLine("{0} {1} {2}" + delimiter, p.death.fraction_to_sediment_diagenesis.PON[0], p.death.fraction_to_sediment_diagenesis.PON[1], p.death.fraction_to_sediment_diagenesis.PON[2]);
                    }
                    cntr++;
                }

                fout.WriteLine("HEADER");
                // Unlike the FISN label, this uses WriteLine, so the POP values for each active
                // class start on the next line.
                fout.WriteLine("FISP  FRACTION PROJECTED TO DETRITAL P POOLS");
                delimiter = "   ";
                cntr = 0;
                foreach (PhytoplanktonClass p in phytoModule.Classes)
                {
                    if (p.IsActive)
                    {
                        if (cntr == phytoModule.Classes.Count - 1)
                        {
                            delimiter = "";
                        }
                        // Same rule as the PON block, using a three-space delimiter for POP.
                        fout.WriteLine("{0} {1} {2}" + delimiter, p.death.fraction_to_sediment_diagenesis.POP[0], p.death.fraction_to_sediment_diagenesis.POP[1], p.death.fraction_to_sediment_diagenesis.POP[2]);
                    }
                    cntr++;
                }

                fout.WriteLine("HEADER");
                fout.WriteLine("FISC  FRACTION PROJECTED TO DETRITAL C POOLS");
                delimiter = "  ";
                cntr = 0;
                foreach (PhytoplanktonClass p in phytoModule.Classes)
                {
                    if (p.IsActive)
                    {
                        if (cntr == phytoModule.Classes.Count - 1)
                        {
                            delimiter = "";
                        }
                        // Same rule again for POC, with a two-space delimiter.
                        fout.WriteLine("{0} {1} {2}" + delimiter, p.death.fraction_to_sediment_diagenesis.POC[0], p.death.fraction_to_sediment_diagenesis.POC[1], p.death.fraction_to_sediment_diagenesis.POC[2]);
                    }
                    cntr++;
                }

                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                // The three HEADER lines above separate the class fraction blocks from these
                // scalar parameters.
                fout.WriteLine("{0} ThDp", sdModule.ThDp);
                fout.WriteLine("{0} GPOCr", sdModule.GPOCr);
                fout.WriteLine("{0} KMDp", sdModule.KMDp);
                fout.WriteLine("{0} DpMIN", sdModule.DpMIN);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} ThDd", sdModule.ThDd);
                fout.WriteLine("{0} RBIBT", sdModule.RBIBT);

                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER-Pore water colum (NH4,H2S,CH4 mass units are in terms of N,S,C)");
                fout.WriteLine("{0} iHyst", sdModule.iHyst);
                fout.WriteLine("{0} KST", sdModule.KST);
                fout.WriteLine("{0} O2BSc", sdModule.O2BSc);
                fout.WriteLine("{0} TDMBS", sdModule.TDMBS);
                fout.WriteLine("{0} TCMBS", sdModule.TCMBS);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} rM1 DETRITAL MINERALIZATION", sdModule.rM1);
                fout.WriteLine("{0} P1NH4 NH4 PARTITION", sdModule.P1NH4);
                fout.WriteLine("{0} P1H2S H2S PARTTION", sdModule.P1H2S);

                fout.WriteLine("HEADER");
                fout.WriteLine("{0} KMNH4 NH4 NITRIFICATION", sdModule.KMNH4);
                fout.WriteLine("{0} KMNH4O2 [> 0.5], 0.0 [<= 0.5]", sdModule.KMNH4O2);
                fout.WriteLine("{0} ThNH4", sdModule.ThNH4);
                fout.WriteLine("{0} ThNO3", sdModule.ThNO3);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                fout.WriteLine("{0} KH2Sd1", sdModule.KH2Sd1);
                fout.WriteLine("{0} KH2Sp1", sdModule.KH2Sp1);
                fout.WriteLine("{0} ThH2S", sdModule.ThH2S);
                fout.WriteLine("{0} KMH2S", sdModule.KMH2S);

                fout.WriteLine("{0} KCH4 METHANE OXIDATION", sdModule.KCH4);
                fout.WriteLine("{0} ThCH4", sdModule.ThCH4);
                fout.WriteLine("{0} cSHSCH", sdModule.cSHSCH);

                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} DOcPO4, [M3/KG]", sdModule.DOcPO4);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} DP1Si [M3/KG]", sdModule.DP1Si);
                fout.WriteLine("{0} DOcSi, [M3/KG]", sdModule.DOcSi);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                fout.WriteLine("{0} rM2 BUFFER MINERALIZATION G2", sdModule.rM2);
                fout.WriteLine("{0} P2NH4 NH4 PARTITION", sdModule.P2NH4);
                fout.WriteLine("{0} P2PO4 PHOSPHATE PARTITION", sdModule.P2PO4);
                fout.WriteLine("{0} P2H2S H2S PARITITON", sdModule.P2H2S);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                // The three KPON rate constants share one line, separated by three spaces, with
                // the label after a comma.
                fout.WriteLine("{0}   {1}   {2}   ,KPON(1:3) 1/KPON_1,_2,_3 KPON1 KPON2 KPON3 (DAY)", sdModule.KPON1, sdModule.KPON2, sdModule.KPON3);
                fout.WriteLine("{0}   {1}   {2}   ,ThKN(1:3)", sdModule.ThKN1, sdModule.ThKN2, sdModule.ThKN3);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                // The extra four-space string only widens the gap before the label; the values
                // stay in the same order as the KPON line.
                fout.WriteLine("{0}   {1}   {2} " + "    " + ",KPOP(1:3) 1/KPOP_1,_2,_3 KPOP1 KPOP2 KPOP3 (DAY)", sdModule.KPOP1, sdModule.KPOP2, sdModule.KPOP3);
                fout.WriteLine("{0}   {1}   {2} " + "    " + ",ThKP(1:3)", sdModule.ThKP1, sdModule.ThKP2, sdModule.ThKP3);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0}   {1}   {2} " + "    " + ",KPOC(1:3) 1/KPOC_1,_2,_3 KPOC1 KPOC2 KPOC3 (DAY)", sdModule.KPOC1, sdModule.KPOC2, sdModule.KPOC3);
                fout.WriteLine("{0}   {1}   {2} " + "    " + ",ThKC(1:3)", sdModule.ThKC1, sdModule.ThKC2, sdModule.ThKC3);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} DetFPSi - Multiplier for Fast settling Silica [-]", sdModule.DetFPSi);
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} KSi", sdModule.KSi);
                fout.WriteLine("{0} ThSi", sdModule.ThSi);
                fout.WriteLine("{0} KMPSi", sdModule.KMPSi);
                fout.WriteLine("{0} SiSat", sdModule.SiSat);
                fout.WriteLine("{0} P2Si [M3/KG]", sdModule.P2Si);

                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                fout.WriteLine("HEADER");
                fout.WriteLine("{0} CBSt", sdModule.CBSt);
                fout.WriteLine("{0} GT", sdModule.GT);
                // Each of these lines carries the three G-class values for one element in a single
                // row.
                fout.WriteLine("{0} {1} {2} CPON1 CPON2 CPON3", sdModule.CPON1, sdModule.CPON2, sdModule.CPON3);
                fout.WriteLine("{0} {1} {2} CPOP1 CPOP2 CPOP3", sdModule.CPOP1, sdModule.CPOP2, sdModule.CPOP3);
                fout.WriteLine("{0} {1} {2} CPOC1 CPOC2 CPOC3", sdModule.CPOC1, sdModule.CPOC2, sdModule.CPOC3);
                fout.WriteLine("HEADER");
                // Format item {0} repeats, so one value is printed four times; for example, a
                // C1NH4 of 0.5 becomes "0.5 0.5 0.5 0.5 C1NH4".
                fout.WriteLine("{0} {0} {0} {0} C1NH4", sdModule.C1NH4);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} {0} {0} {0} C2NH4", sdModule.C2NH4);
                fout.WriteLine("{0} {0} {0} {0} C2NO3", sdModule.C2NO3);
                fout.WriteLine("{0} {0} {0} {0} C2PO4", sdModule.C2PO4);
                fout.WriteLine("{0} {0} {0} {0} C2H2S", sdModule.C2H2S);
                fout.WriteLine("{0} {0} {0} {0} CPSi", sdModule.CPSi);
                fout.WriteLine("{0} {0} {0} {0} C2Si", sdModule.C2Si);
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");

                // The loop count comes from wqModule.NSMZ, not from the iSMZ value written near
                // the top. Every per-layer array indexed by k must therefore hold at least NSMZ
                // entries.
                for (int k = 0; k < wqModule.NSMZ; k++)
                {
                    fout.WriteLine("HEADER");
                    fout.WriteLine("{0}   IZ2", sdModule.IZ[k]);
                    fout.WriteLine("{0}   Hsed2", sdModule.Hsed[k]);
                    fout.WriteLine("{0}   W2", sdModule.W2[k]);
                    fout.WriteLine("{0}   Dd", sdModule.Dd[k]);
                    fout.WriteLine("{0}   Dp", sdModule.Dp[k]);
                    fout.WriteLine("{0}   KNH4", sdModule.KNH4[k]);
                    fout.WriteLine("{0}   SODmult", sdModule.SODmult[k]);
                    fout.WriteLine("HEADER");
                    // Per-layer fractions for the three classes, one element per line, indexed by
                    // the current layer.
                    fout.WriteLine("{0}   {1}   {2} FNRP1 FNRP2 FNRP3", sdModule.FNRP1[k], sdModule.FNRP2[k], sdModule.FNRP3[k]);
                    fout.WriteLine("{0}   {1}   {2} FPRP1 FPRP2 FPRP3", sdModule.FPRP1[k], sdModule.FPRP2[k], sdModule.FPRP3[k]);
                    fout.WriteLine("{0}   {1}   {2} FCRP1 FCRP2 FCRP3", sdModule.FCRP1[k], sdModule.FCRP2[k], sdModule.FCRP3[k]);
                    fout.WriteLine("HEADER");
                    fout.WriteLine("HEADER");
                    fout.WriteLine("{0}   KNO31", sdModule.KNO31[k]);
                    fout.WriteLine("{0}   DP1PO4", sdModule.DP1PO4[k]);
                    fout.WriteLine("HEADER");
                    fout.WriteLine("HEADER");
                    fout.WriteLine("{0}   KNO32", sdModule.KNO32[k]);
                    fout.WriteLine("HEADER");
                    // Both branches write the same line, so every layer block, including the last,
                    // ends with two HEADER lines.
                    if (k < wqModule.NSMZ - 1)
                    {
                        fout.WriteLine("HEADER");
                    }
                    else
                    {
                        fout.WriteLine("HEADER");
                    }
                }

                fout.WriteLine("HEADER");

                // These four settings come after the layer blocks and the single HEADER that
                // follows them.
                fout.WriteLine("{0} ISSDBIN SEDIMENT BURIAL TO PARTICULAR STORAGE CLASS [-]", sdModule.ISSDBIN);
                fout.WriteLine("{0} iZB BED ELEVATION ADJUSTMENT TYPE? [-]", sdModule.iZB);
                fout.WriteLine("HEADER");
                fout.WriteLine("{0} TSMTSB TIME OF START SEDIMENT STRESS TIME SERIES [DAY]", sdModule.TSMTSB);
                fout.WriteLine("{0} TSMTSE TIME OF LAST TIME-VARIABLE SEDIMENT STRESS [DAY]", sdModule.TSMTSE);
                fout.WriteLine("{0} DT TIME INCREMENT TO READ SEDIMENT STRESS TIME SERIES [DAY]", sdModule.SMTSDT);
                // ISMTS is written as a setting here and is also used below as the number of
                // stress rows to print.
                fout.WriteLine("{0} ISMTS FREQUENCY FOR READING SEDIMENT STRESS TIME SERIES [EVERY ISMTSth time step]", sdModule.ISMTS);

                fout.WriteLine("HEADER");

                // The stress table is written only when all three arrays exist. Otherwise it is
                // skipped, and the HEADER lines on either side are still written.
                if (sdModule.ISMTSI != null && sdModule.ISMTSJ != null && sdModule.ICSMTS != null)
                {
                    // ISMTSI and ISMTSJ need at least ISMTS entries, and ICSMTS needs at least
                    // ISMTS rows and NTSSMV columns.
                    for (int n = 0; n < sdModule.ISMTS; n++)
                    {
                        // Row Label = I and J
                        fout.Write("{0} {1}", sdModule.ISMTSI[n], sdModule.ISMTSJ[n]);

                        // Print columns for stress values.
                        for (int colInd = 0; colInd < wqModule.NTSSMV; colInd++)
                        {
                            fout.Write(" {0}", sdModule.ICSMTS[n, colInd]);
                        }

                        // Write new line.
                        if (n < sdModule.ISMTS - 1)
                        {
                            fout.WriteLine();
                        }
                        else
                        {
                            fout.WriteLine();
                        }
                    }
                }

                // Three closing HEADER lines end the file. The writer is then flushed and closed
                // as the using block exits.
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
                fout.WriteLine("HEADER");
            }
        }
        #endregion Methods
    }
}
