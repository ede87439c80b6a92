/*
 * Writes the water-quality input file for the RPEM part of the model. Each card comes from
 * WaterQualityCards in order: its Function writes the card's header text, and for known card names
 * one or more fixed-width lines of values from model.WQModule.RPEM follow. CardHeader_C26 and
 * CardHeader_C27 are two such header builders; both return fixed text. A count written on card
 * C163 sets how many coordinate rows card C164 writes, so the two must stay in order. The file
 * ends with a C999X line. Any failure is passed to CommonLib.ShowReadWriteFileError.
 */
#pragma warning disable 1591

namespace EVRALIX.EFDC
{
    using System;
    using System.IO;
    using System.Text;

    public partial class InputWQRPEM : IDisposable
    {
        /// <summary>
        /// Builds the C26 title header as fixed text; the arguments do not change the output. Every
        /// line ends with a bare "\n", not Environment.NewLine, so these lines keep LF endings even
        /// where WriteLine uses CRLF.
        /// </summary>
        public static void CardHeader_C26(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sb = new StringBuilder();
            sb.Append("C26  TITLE - Card must exist\n");
            sb.Append("TITLE Example: Chesapeake Bay Calibration - 20 Year Simulation\n");
            sb.Append("CC26  TOXTITLE - Card must exist\n");
            sb.Append("TITLE Example: Toxic Contaminant Model\n");
            sb.Append("cc26  ALGTITLE - Card must exist\n");
            sb.Append("TITLE Example: Chesapeake Bay TMDL Model\n");
            sb.Append("CC26  CTITLEJ(NCTITL)  1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("CC26  DIAGTITLE \n");
            sb.Append("C26  WQTITLES\n");
            sb.Append("C26  MORWTITLE 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C26  OXYTITLE - LD CARBON TMDL INITIAL CONDITIONS\n");
            sb.Append("C26  HSTITLE - BELL RIVER HYDROSULFIDE CALIBRATION - RENAME THIS AS NEEDED\n");
            header = sb.ToString();
        }

        /// <summary>
        /// Builds the C27 header block as fixed text with "\n" line ends. The caller then adds one
        /// data line of eleven RPEM values after this block.
        /// </summary>
        public static void CardHeader_C27(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sb = new StringBuilder();
            sb.Append("C27  MODLID - flstrings.EFDC Testing      1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  MODTID - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("c27  MODVERS - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  MODDATE - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  LBCWASID - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  WATRCLMNID - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  CLOUDCOLVR - Card must exist 1234567890123456789012345678901234567890123456789012345678901234567890\n");
            sb.Append("C27  DIAGTBL(IDIAG  1234567890123456789012345678901234567890\n");
            header = sb.ToString();
        }

        /// <summary>
        /// Opens the output file fresh, then walks the card list once, writing headers and values
        /// in list order. Card names are matched by exact, case-sensitive string comparison. A card
        /// whose name is not listed below contributes only its header.
        /// </summary>
        public static void WriteToFile(Model model, string strPath, string strFileMDB, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // One module instance is read for every card, so all data lines describe the same RPEM
            // settings.
            RPEMModule module = model.WQModule.RPEM;

            // The order of this sequence is the order of cards in the file; the data for each card
            // goes right after its header.
            var cards = WaterQualityCards();

            try
            {
                // Passing false for append overwrites any existing file. ISO-8859-1 writes one
                // byte per character. If opening fails, no card is written and control goes to the
                // catch block.
                using (StreamWriter f = new StreamWriter(Path.Combine(strPath, model.WaterQualityInput), false, System.Text.Encoding.GetEncoding("iso-8859-1")))
                {
                    foreach (var card in cards)
                    {
                        var name = card.Name;
                        var header = "";

                        // If a card has no Function, header stays empty and nothing is written for
                        // it, but its data line is still written when its name matches below. The
                        // format argument is always EEMS10 here.
                        card.Function?.Invoke(model, out header, Constants.InputFormat.EEMS10);

                        // Headers supply their own line breaks, so the data line written next
                        // starts on a fresh line.
                        f.Write(header);

                        // In these format strings, ",10" right-aligns each value in a field at
                        // least 10 characters wide, and a single space separates fields. "d"
                        // writes a whole number, so 7 becomes "         7". "f5" writes five
                        // decimal places, so 1.5 becomes "   1.50000". A value wider than 10
                        // characters is not cut, so it pushes later fields to the right.
                        if (name == "C27")
                        {
                            // This is the one data line under the C27 header: eleven
                            // integer-formatted fields.
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:d} {5,10:d} {6,10:d} {7,10:d} {8,10:d} {9,10:d} {10,10:d}",
                                module.INITRPEM, module.IRPEMWC, module.IRPEMSD, module.HRPEMIC, module.RPSO, module.RPRO, module.RPEO,
                                module.RPDO, module.SMNH4, module.SMNO3, module.SMPO4);
                        }
                        else if (name == "C29")
                        {
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:d} {5,10:d} {6,10:d} {7,10:d}",
                                module.RPSOC, module.RPEOC, module.RPSNC, module.RPRNC, module.RPENC, module.RPSPC,
                                module.RPRPC, module.RPEPC);
                        }
                        else if (name == "C66")
                        {
                            // This line mixes formats: the first four fields use the integer
                            // format and the last four use five decimal places.
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}",
                                module.PMRPS, module.FPRPR, module.RMRPS, module.rLRPS, module.FRPSD, module.rKHNPRPS, module.rKSH, module.rKHI);
                        }
                        else if (name == "C67")
                        {
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d}", module.RMRPR, module.rLRPR, module.rLRPD);
                        }
                        else if (name == "C68")
                        {
                            // Five integer-formatted fields come first, then rISSS is written with
                            // five decimals.
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:d} {5,10:f5}",
                                module.iJRPRS, module.rJRPRSC, module.rKRPORS, module.ROSR, module.rKRPRS, module.rISSS);
                        }
                        else if (name == "C334")
                        {
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:d}", module.IRPEME, module.PMRPE, module.RMRPE, module.rLRPE, module.rKHNPRPE);
                        }
                        else if (name == "C970")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5}", module.rKHNRPS, module.rKHNRPR, module.rKHNRPE, 
                                module.rKHPRPS, module.rKHPRPR, module.rKHPRPE);
                        }
                        else if (name == "C971")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", 
                                module.TP1RPS, module.TP2RPS, module.rKTP1RPS, module.rKTP2RPS, 
                                module.TP1RPE, module.TP2RPE, module.rKTP1RPE, module.rKTP2RPE);
                        }
                        else if (name == "C972")
                        {
                            // HRPS and HOPT use the integer format; the other four values use five
                            // decimal places.
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5}", module.HRPS, module.HOPT, module.rKeRPE,
                                module.CChlRPE, module.rISSOM, module.rISSOEM);
                        }
                        else if (name == "C973")
                        {
                            // iSTOXRPE is written as an integer, followed by two five-decimal
                            // values.
                            f.WriteLine("{0,10:d} {1,10:f5} {2,10:f5}", module.iSTOXRPE, module.STOXS, module.STOXE);
                        }
                        else if (name == "C974")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.TR1RPS, module.TR2RPS, module.rKTR1RPS,
                                module.rKTR2RPS, module.TR1RPR, module.TR2RPR, module.rKTR1RPR, module.rKTR2RPR);
                        }
                        else if (name == "C975")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5}", module.TR1RPE, module.TR2RPE, module.rKTR1RPE, module.rKTR2RPE);
                        }
                        else if (name == "C148")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5}", module.FCRrps, module.FCLrps, module.FCDrps,
                                module.FCRLrps, module.FCLLrps, module.FCDLrps);
                        }
                        else if (name == "C149")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5}", module.FCRrpr, module.FCLrpr, module.FCDrpr,
                                module.FCRLrpr, module.FCLLrpr, module.FCDLrpr);
                        }
                        else if (name == "C150")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5}", module.FCRrpe, module.FCLrpe, module.FCDrpe,
                                module.FCRLrpe, module.FCLLrpe, module.FCDLrpe);
                        }
                        else if (name == "C151")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5}", module.FCRLrpd, module.FCLLrpd, module.FCDLrpd);
                        }
                        else if (name == "C152")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FPRrps, module.FPLrps, module.FPDrps,
                                module.FPIrps, module.FPRLrps, module.FPLLrps, module.FPDLrps, module.FPILrps);
                        }
                        else if (name == "C153")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FPRrpr, module.FPLrpr, module.FPDrpr,
                                module.FPIrpr, module.FPRLrpr, module.FPLLrpr, module.FPDLrpr, module.FPILrpr);
                        }
                        else if (name == "C154")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FPRrpe, module.FPLrpe, module.FPDrpe,
                                module.FPIrpe, module.FPRLrpe, module.FPLLrpe, module.FPDLrpe, module.FPILrpe);
                        }
                        else if (name == "C155")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5}", module.FPRLrpd, module.FPLLrpd, module.FPDLrpd, module.FPILrpd);
                        }
                        else if (name == "C156")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FNRrps, module.FNLrps, module.FNDrps,
                                module.FNIrps, module.FNRLrps, module.FNLLrps, module.FNDLrps, module.FNILrps);
                        }
                        else if (name == "C157")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FNRrpr, module.FNLrpr, module.FNDrpr,
                                module.FNIrpr, module.FNRLrpr, module.FNLLrpr, module.FNDLrpr, module.FNILrpr);
                        }
                        else if (name == "C158")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5} {4,10:f5} {5,10:f5} {6,10:f5} {7,10:f5}", module.FNRrpe, module.FNLrpe, module.FNDrpe,
                                module.FNIrpe, module.FNRLrpe, module.FNLLrpe, module.FNDLrpe, module.FNILrpe);
                        }
                        else if (name == "C159")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5} {3,10:f5}", module.FNRLrpd, module.FNLLrpd, module.FNDLrpd, module.FNILrpd);
                        }
                        else if (name == "C160")
                        {
                            f.WriteLine("{0,10:f5} {1,10:f5} {2,10:f5}", module.FRPRRPG1, module.FRPRRPG2, module.FRPRRPG3);
                        }
                        else if (name == "C163")
                        {
                            // ISRPEMTILC is written here as the fifth field. Card C164 uses the
                            // same value as its row count, so a reader can take the count from
                            // this line before reading those rows.
                            f.WriteLine("{0,10:d} {1,10:d} {2,10:d} {3,10:d} {4,10:d} {5,10:d}", module.ISRPEMSPAC, module.ISRPEMSPFR, module.ISRPEMTIME,
                                module.ISRPEMTIFR, module.ISRPEMTILC, module.NRPEMEE);
                        }
                        else if (name == "C164")
                        {
                            // Writes one row per index from 0 to ISRPEMTILC - 1. If the count is
                            // zero or negative, C164 gets only its header. For example, a count of
                            // 3 writes the pairs at indexes 0, 1 and 2.
                            for (var L = 0; L < module.ISRPEMTILC; L++)
                            {
                                // IRPEMTS and JRPEMTS must each hold at least ISRPEMTILC entries.
                                // A shorter array throws an exception, which the catch below
                                // handles.
                                f.WriteLine("{0,10:d} {1,10:d}", module.IRPEMTS[L], module.JRPEMTS[L]);
                            }
                        }
                    }

                    // Marks the end of the card stream after the last card. It is written inside
                    // the using block, so it is flushed before the writer closes.
                    f.WriteLine("C999X");
                }
            }
            catch (Exception ex)
            {
                // Every exception from opening, formatting or writing ends up here and is reported
                // with strPath. Lines already written before the failure stay in the file, because
                // the using block still closes the writer.
                CommonLib.ShowReadWriteFileError(strPath, ex, true);
            }
        }
    }
}
