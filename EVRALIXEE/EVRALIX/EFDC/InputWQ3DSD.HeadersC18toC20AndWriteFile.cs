/*
 * Writes the sediment-diagenesis input file card by card. WriteToFile walks the card list from
 * WaterQualityCards in order, writes each card's header text from its Function delegate, then
 * appends that card's data lines taken from the model's water-quality module and its SD
 * sub-module. The CardHeader methods here are such header builders: each returns a fixed block
 * that starts with CardSeparator and does not read its model or format arguments. A card whose
 * label matches none of the branches contributes only its header. An exception while opening or
 * writing is reported through CommonLib rather than passed on by this method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD : IDisposable
    {
        #region Cards
        /// <summary>
        /// Builds the fixed header block for card C18 into header. For this label WriteToFile
        /// follows it with the first two Title entries and a "0, 0, 0" line.
        /// </summary>
        public static void CardHeader_C18(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Each WriteLine ends with the environment newline, so the returned string already
            // ends with a line break and the data written after it starts on a fresh line.
            StringWriter wr = new StringWriter();
            wr.WriteLine(CardSeparator);
            wr.WriteLine("C18 SUSPENDED SOLIDS COHESIVE SEDIMENT TRANSPORT SDM");
            wr.WriteLine("NTSSMV   ISBEDBLOCK");
            wr.WriteLine("C20A     ISSDBIN     CCBE");
            wr.WriteLine("C20 ");
            wr.WriteLine("C21 ISEDINT  DIAGTIME");
            wr.WriteLine("C22 FNBc1 FNBc2 FNBc3 FNBd1 FNBd2 FNBd3 FNBg1 FNBg2 FNBg3");
            wr.WriteLine("C23 FPBc1 FPBc2 FPBc3 FPBd1 FPBd2 FPBd3 FPBg1 FPBg2 FPBg3");
            wr.WriteLine("C24 FCBc1 FCBc2 FCBc3 FCBd1 FCBd2 FCBd3 FCBg1 FCBg2 FCBg3");
            wr.WriteLine("C25 KPON1 KPON2 KPON3 KPOP1 KPOP2 KPOP3 KPOC1 KPOC2 KPOC3");
            wr.WriteLine("C26 ThKN1 ThKN2 ThKN3 ThKP1 ThKP2 ThKP3 ThKC1 ThKC2 ThKC3");
            wr.WriteLine("C27 RM1 RM2 ThDd ThDp KGPOC KMDp KST DPMIN hDIFF");
            wr.WriteLine("C28 DoAtts DoAtc DoAtg");
            wr.WriteLine("C29 KMCOD K1 K2 KMAtt ThtK");
            header = wr.ToString();
        }

        /// <summary>
        /// Header block for card C19. Its two column-name lines list the per-zone fields that
        /// WriteToFile writes under the C39D and C39F labels. Fourteen bare "C" lines follow them.
        /// </summary>
        public static void CardHeader_C19(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter wr = new StringWriter();
            wr.WriteLine(CardSeparator);
            wr.WriteLine("C19 SEDIMENT-DIAGENSIS STATE VARIABLES");
            wr.WriteLine("C39D  IZ  Hsed  W2  Dd   Dp  KNH4 KNO31 KNO32 DP1PO4  SODmult");
            wr.WriteLine("C39D   IZ  FNRP1 FNRP2 FNRP3 FPRP1 FPRP2  FPRP3 FCRP1 FCRP2 FCRP3");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            header = wr.ToString();
        }

        /// <summary>
        /// Header block for card C20, padded with fourteen bare "C" lines as in C19. For this label
        /// WriteToFile adds one line of five right-aligned values from the SD module.
        /// </summary>
        public static void CardHeader_C20(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter wr = new StringWriter();
            wr.WriteLine(CardSeparator);
            wr.WriteLine("C20 ISSDBIN INFORMATION READ WHEN ISSDBIN=0");
            wr.WriteLine("C20A     ISTAUDT    ISWSSD     TAUCRPM    ISALLC");
            wr.WriteLine("C20B     NSSDBIN");
            wr.WriteLine("C20C     ISDSP1");
            wr.WriteLine("C20D     TAUCRB() CONCSB() ERATSB() WSETSB() NPDB() NK1");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            wr.WriteLine("C");
            header = wr.ToString();
        }
        #endregion

        public static void WriteToFile(Model model, string strPath, string strFileMDB)
        {
            // Both modules are read once up front. Every data branch below takes its values from
            // sdModule, while the titles, NTSSMV and NSMZ come from wqModule.
            WaterQualityModule wqModule = model.WQModule;
            SedimentDiagenesisModule sdModule = wqModule.SD;

            String label, line;
            // The order of this list is the order of cards in the output file.
            List<InputCard> Cards = WaterQualityCards();
            try
            {
                // The file name is lower-cased before opening. An existing file at that path is
                // overwritten, not appended to.
                using (StreamWriter sw = new StreamWriter(Utilities.LowerFileName(strPath)))
                {
                    
                    // For each card the header goes first and the data after it, so each data
                    // block sits directly under its column names.
                    foreach (InputCard card in Cards)
                    {
                        label = card.Name;
                        line = "";
                        // When a card has no Function, line stays empty, so only that card's data
                        // lines, if any, reach the file.
                        if (card.Function != null) card.Function(model, out line, Constants.InputFormat.EEMS10);

                        // Write rather than WriteLine, because the header strings already end with
                        // a newline.
                        sw.Write(line);
                        // The label checks are exact, case-sensitive string comparisons. A label
                        // that no branch names gets no data lines.
                        if (label == "C18")
                        {
                            sw.WriteLine(wqModule.Title[0]);
                            sw.WriteLine(wqModule.Title[1]);
                            sw.WriteLine("0, 0, 0");
                        }
                        else if (label == "C20")
                        {
                            // Field widths are minimums. With iSMZ=1, iICI=0, iRST=0, iHyst=0 and
                            // iZB=5 the line is " 1 0 0 0     5". A value wider than its field is
                            // written in full and makes the line longer.
                            sw.WriteLine("{0,2}{1,2}{2,2}{3,2}{4,6}", sdModule.iSMZ, sdModule.iICI, sdModule.iRST, sdModule.iHyst, sdModule.iZB);
                        }
                        else if (label == "C20A")
                        {
                            // A literal comma follows the second field, and TSMTSE is rounded to
                            // two decimals. For example, TSMTSE=1.5 is written as "  1.50" right
                            // after that comma.
                            sw.WriteLine("{0,6}{1,6},{2,6:0.00}{3,6}{4,9}",
                                sdModule.ISMTS, sdModule.TSMTSB, sdModule.TSMTSE, sdModule.SMTSDT, sdModule.ISSDBIN);
                        }
                        else if (label == "C20B")
                        {
                            // If any of the three arrays is null, the C20B card gets no data lines
                            // at all.
                            if ((sdModule.ISMTSI != null) && (sdModule.ISMTSJ != null) && (sdModule.ICSMTS != null))
                            {
                                for (int j = 0; j < sdModule.ISMTS; j++)
                                {
                                    sw.Write("{0,7},", sdModule.ISMTSI[j]);
                                    sw.Write("{0,7}", sdModule.ISMTSJ[j]);
                                    for (int i = 0; i < wqModule.NTSSMV; i++)
                                        sw.Write("{0,7:0.00}", sdModule.ICSMTS[j, i]);
                                    sw.WriteLine();
                                }
                            }
                        }
                        else if (label == "C21")
                        {
                            // Only DifT is written, with three decimals and no padding. For
                            // example, 1.23456 becomes "1.235".
                            sw.WriteLine("{0:0.000}", sdModule.DifT);
                        }
                        else if (label == "C22")
                        {
                            // Nine fields, each 8 wide with four decimals: 0.25 is written as "
                            // 0.2500". The left padding is what separates the values, and a value
                            // of 1000 or more, such as 1234.5, fills "1234.5000" with no gap
                            // before it.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.FNBc1, sdModule.FNBc2, sdModule.FNBc3, sdModule.FNBd1, sdModule.FNBd2, sdModule.FNBd3,
                                sdModule.FNBg1, sdModule.FNBg2, sdModule.FNBg3);
                        }
                        else if (label == "C23")
                        {
                            // Same nine-field layout as C22, applied to the FPB values.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.FPBc1, sdModule.FPBc2, sdModule.FPBc3, sdModule.FPBd1, sdModule.FPBd2, sdModule.FPBd3,
                                sdModule.FPBg1, sdModule.FPBg2, sdModule.FPBg3);
                        }
                        else if (label == "C24")
                        {
                            // Same layout again, for the FCB values.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.FCBc1, sdModule.FCBc2, sdModule.FCBc3, sdModule.FCBd1, sdModule.FCBd2, sdModule.FCBd3,
                                sdModule.FCBg1, sdModule.FCBg2, sdModule.FCBg3);
                        }
                        else if (label == "C25")
                        {
                            // The nine KPO values use the same 8-wide, four-decimal fields.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.KPON1, sdModule.KPON2, sdModule.KPON3, sdModule.KPOP1, sdModule.KPOP2, sdModule.KPOP3,
                                sdModule.KPOC1, sdModule.KPOC2, sdModule.KPOC3);
                        }
                        else if (label == "C26")
                        {
                            // The nine ThK values, in the same layout.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.ThKN1, sdModule.ThKN2, sdModule.ThKN3, sdModule.ThKP1, sdModule.ThKP2, sdModule.ThKP3,
                                sdModule.ThKC1, sdModule.ThKC2, sdModule.ThKC3);
                        }
                        else if (label == "C27")
                        {
                            // Widths and decimals differ by field here. KMDp keeps only two
                            // decimals, and DpMIN gets a 10-wide field with six decimals, so
                            // DpMIN=0.00012 becomes "  0.000120".
                            sw.WriteLine("{0,8:0.00000}{1,8:0.00000}{2,8:0.00000}{3,8:0.00000}{4,8:0.00000}{5,8:0.00}{6,8:0.00000}{7,10:0.000000}{8,8:0.0000}",
                                sdModule.rM1, sdModule.rM2, sdModule.ThDd, sdModule.ThDp, sdModule.GPOCr,
                                sdModule.KMDp, sdModule.KST, sdModule.DpMIN, sdModule.RBIBT);
                        }
                        else if (label == "C28")
                        {
                            // O2BSc is padded to 8 characters with four decimals. TDMBS and TCMBS
                            // follow after literal commas, in their default format and without
                            // padding.
                            sw.WriteLine("{0,8:0.0000},{1},{2}", sdModule.O2BSc, sdModule.TDMBS, sdModule.TCMBS);
                        }
                        else if (label == "C30")
                        {
                            // Eight 8-wide, four-decimal fields for the C30 values.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}",
                                sdModule.P1NH4, sdModule.P2NH4, sdModule.KMNH4, sdModule.KMNH4O2,
                                sdModule.ThNH4, sdModule.ThNO3, sdModule.P2PO4, sdModule.DOcPO4);
                        }
                        else if (label == "C32")
                        {
                            // Nine fields for the C32 values, in the same 8-wide, four-decimal
                            // layout.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.P1H2S, sdModule.P2H2S, sdModule.KH2Sd1, sdModule.KH2Sp1, sdModule.ThH2S, sdModule.KMH2S, sdModule.KCH4, sdModule.ThCH4, sdModule.cSHSCH);
                        }
                        else if (label == "C34")
                        {
                            // Only three fields on the C34 line.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}",
                                sdModule.aO2C, sdModule.aO2NO3, sdModule.aO2NH4);
                        }
                        else if (label == "C35")
                        {
                            // Eight fields for the C35 values, in the same layout.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}",
                                sdModule.KSi, sdModule.ThSi, sdModule.KMPSi, sdModule.SiSat, sdModule.P2Si, sdModule.DP1Si,
                                sdModule.DOcSi, sdModule.DetFPSi);
                        }
                        else if (label == "C37")
                        {
                            // Nine fields for the C37 values.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.CPON1, sdModule.CPON2, sdModule.CPON3, sdModule.CPOP1, sdModule.CPOP2, sdModule.CPOP3,
                                sdModule.CPOC1, sdModule.CPOC2, sdModule.CPOC3);
                        }
                        else if (label == "C38")
                        {
                            // Nine fields for the C38 values, ending with CBSt and GT.
                            sw.WriteLine("{0,8:0.0000}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}",
                                sdModule.C1NH4, sdModule.C2NH4, sdModule.C2NO3, sdModule.C2PO4, sdModule.C2H2S,
                                sdModule.CPSi, sdModule.C2Si, sdModule.CBSt, sdModule.GT);
                        }
                        else if (label == "C39D" || label == "C39F")
                        {
                            // Both labels write one line per zone, NSMZ lines in all. Index k runs
                            // from 0 to NSMZ-1 in every per-zone array used.
                            if (label == "C39D")
                            {
                                for (int k = 0; k < wqModule.NSMZ; k++)
                                {
                                    // IZ uses the "0" format in a 7-wide field, so IZ=3 is written
                                    // as "      3". The nine zone values after it use the 8-wide,
                                    // four-decimal layout.
                                    sw.WriteLine("{0,7:0}{1,8:0.0000}{2,8:0.0000}{3,8:0.0000}{4,8:0.0000}{5,8:0.0000}{6,8:0.0000}{7,8:0.0000}{8,8:0.0000}{9,8:0.0000}",
                                        sdModule.IZ[k], sdModule.Hsed[k], sdModule.W2[k], sdModule.Dd[k], sdModule.Dp[k],
                                        sdModule.KNH4[k], sdModule.KNO31[k], sdModule.KNO32[k], sdModule.DP1PO4[k], sdModule.SODmult[k]);
                                }
                            }
                            else if (label == "C39F")
                            {
                                for (int k = 0; k < wqModule.NSMZ; k++)
                                {
                                    // Scientific notation with four decimals: 0.000123 becomes
                                    // "1.2300E-04". That is 10 characters, more than the field
                                    // width of 8, so these fields get no padding between them.
                                    sw.WriteLine("{0,7}{1,8:0.0000E+00}{2,8:0.0000E+00}{3,8:0.0000E+00}{4,8:0.0000E+00}{5,8:0.0000E+00}{6,8:0.0000E+00}{7,8:0.0000E+00}{8,8:0.0000E+00}{9,8:0.0000E+00}",
                                        sdModule.IZ[k], sdModule.FNRP1[k], sdModule.FNRP2[k], sdModule.FNRP3[k],
                                        sdModule.FPRP1[k], sdModule.FPRP2[k], sdModule.FPRP3[k],
                                        sdModule.FCRP1[k], sdModule.FCRP2[k], sdModule.FCRP3[k]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The using block has already disposed the writer by this point, so whatever was
                // written before the failure remains in the file.
                CommonLib.ShowReadWriteFileError(strPath, ex, true);
            }
        }
    }
}
