/*
 * Maps the open-boundary cards C47 to C66 onto three shared readers, and reads the two cards that
 * size and fill a set of per-location arrays on model.Dummy. Each side uses five cards in a fixed
 * order: boundary cells, transports for slot 0, sediments for slot 0, transports for slot 1,
 * sediments for slot 1. The sides go south, west, east, north, and each side's Offset is the sum
 * of the counts of the sides before it, so cells get running IDs that continue across sides.
 * ReadCard_C66A must run before ReadCard_C66B, because C66B writes into arrays that C66A allocates
 * with length NLCDA.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C47(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // South cells come first, so Offset 0 gives them IDs 1..NPBS; the transport and
            // sediment cards that follow look the cells up by these IDs.
            ReadOpenBoundaryConditions(ref model, ref idx, strLines, model.NPBS, 0, BoundaryType.South, CardNo, diag);
        }
        public static void ReadCard_C48(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // The integer argument 0 selects the first slot; C50 passes 1 to fill the second slot
            // of the same cells.
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 0, model.NPBS, 0, BoundaryType.South, CardNo, diag);
        }
        public static void ReadCard_C49(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // Sediment rows are read only when sediment is on; otherwise this card consumes no
            // lines.
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 0, model.NPBS, 0, BoundaryType.South, CardNo, diag);
        }
        public static void ReadCard_C50(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 1, model.NPBS, 0, BoundaryType.South, CardNo, diag);
        }
        public static void ReadCard_C51(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 1, model.NPBS, 0, BoundaryType.South, CardNo, diag);
        }
        public static void ReadCard_C52(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // West IDs start after the south ones; with NPBS 3 and NPBW 2, the west cells get IDs
            // 4 and 5.
            ReadOpenBoundaryConditions(ref model, ref idx, strLines, model.NPBW, model.NPBS, BoundaryType.West, CardNo, diag);
        }
        public static void ReadCard_C53(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 0, model.NPBW, model.NPBS, BoundaryType.West, CardNo, diag);
        }
        public static void ReadCard_C54(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 0, model.NPBW, model.NPBS, BoundaryType.West, CardNo, diag);
        }
        public static void ReadCard_C55(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 1, model.NPBW, model.NPBS, BoundaryType.West, CardNo, diag);
        }
        public static void ReadCard_C56(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 1, model.NPBW, model.NPBS, BoundaryType.West, CardNo, diag);
        }
        public static void ReadCard_C57(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // The east offset adds both earlier sides, so with NPBS 3 and NPBW 2 the first east
            // cell gets ID 6.
            ReadOpenBoundaryConditions(ref model, ref idx, strLines, model.NPBE, model.NPBW + model.NPBS, BoundaryType.East, CardNo, diag);
        }
        public static void ReadCard_C58(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 0, model.NPBE, model.NPBW + model.NPBS, BoundaryType.East, CardNo, diag);
        }
        public static void ReadCard_C59(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 0, model.NPBE, model.NPBW + model.NPBS, BoundaryType.East, CardNo, diag);
        }
        public static void ReadCard_C60(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 1, model.NPBE, model.NPBW + model.NPBS, BoundaryType.East, CardNo, diag);
        }
        public static void ReadCard_C61(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 1, model.NPBE, model.NPBW + model.NPBS, BoundaryType.East, CardNo, diag);
        }
        public static void ReadCard_C62(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // The north offset is the total of the south, west and east counts, so north cells
            // take the last IDs.
            ReadOpenBoundaryConditions(ref model, ref idx, strLines, model.NPBN, model.NPBE + model.NPBW + model.NPBS, BoundaryType.North, CardNo, diag);
        }
        public static void ReadCard_C63(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 0, model.NPBN, model.NPBE + model.NPBW + model.NPBS, BoundaryType.North, CardNo, diag);
        }
        public static void ReadCard_C64(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 0, model.NPBN, model.NPBE + model.NPBW + model.NPBS, BoundaryType.North, CardNo, diag);
        }
        public static void ReadCard_C65(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundaryTransports(ref model, ref idx, strLines, 1, model.NPBN, model.NPBE + model.NPBW + model.NPBS, BoundaryType.North, CardNo, diag);
        }
        public static void ReadCard_C66(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            ReadOpenBoundarySediments(ref model, ref idx, strLines, 1, model.NPBN, model.NPBE + model.NPBW + model.NPBS, BoundaryType.North, CardNo, diag);
        }

        public static void ReadCard_C66A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;

            string strHeader = strLines[idx];

            // At least three words are needed; a short row is logged with code 1 and nothing is
            // read. The try block sits inside this test, so only a parse or allocation failure is
            // logged with code 2.
            if (InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true) >= 3)
            {
                try
                {
                    model.Dummy.NLCDA = Utilities.ParseInt(words[0], model.Dummy.NLCDA, "");
                    model.Dummy.TSCDA = Utilities.ParseDbl(words[1], model.Dummy.TSCDA, "");

                    // Up to seven ISCDA values come from words 2 to 8, stopping at the end of the
                    // row. With five words only ISCDA[0..2] change and the rest keep their values.
                    // A bad word gives 0, not the previous value.
                    for (int L = 0; L < 7 && 2 + L < words.Length; L++)
                    {
                        model.Dummy.ISCDA[L] = Utilities.ParseInt(words[2 + L], 0, "");
                    }
                    // All thirteen arrays are replaced by new zero-filled arrays of length NLCDA,
                    // so any earlier contents are dropped. A negative NLCDA makes the allocation
                    // throw, and the catch logs it.
                    model.Dummy.ITPCDA = new int[model.Dummy.NLCDA];
                    model.Dummy.IDIRCDA = new int[model.Dummy.NLCDA];
                    model.Dummy.ICDA = new int[model.Dummy.NLCDA];
                    model.Dummy.JCDA = new int[model.Dummy.NLCDA];
                    model.Dummy.ICCDA = new int[model.Dummy.NLCDA];
                    model.Dummy.JCCDA = new int[model.Dummy.NLCDA];
                    model.Dummy.NS = new int[model.Dummy.NLCDA];
                    model.Dummy.NT = new int[model.Dummy.NLCDA];
                    model.Dummy.ND = new int[model.Dummy.NLCDA];
                    model.Dummy.NSF = new int[model.Dummy.NLCDA];
                    model.Dummy.NTX = new int[model.Dummy.NLCDA];
                    model.Dummy.NSD = new int[model.Dummy.NLCDA];
                    model.Dummy.NSN = new int[model.Dummy.NLCDA];
                }
                catch
                {
                    errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        public static void ReadCard_C66B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;

            string strHeader = strLines[idx];

            // Reads one row per location sized by ReadCard_C66A; with NLCDA 0 no line is consumed
            // and the card is checked in. idx advances for every row even when that row fails, so
            // a bad row does not shift the ones after it.
            for (int L = 0; L < model.Dummy.NLCDA; L++)
            {
                // The GVC layout needs at least 13 words and the other layout at least 12, because
                // GVC has one extra column, IDIRCDA, at word 5.
                if (InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true) > (model.IsEFDC_GVC ? 12 : 11))
                {
                    try
                    {
                        model.Dummy.ITPCDA[L] = Utilities.ParseInt(words[0], model.Dummy.ITPCDA[L], "");
                        model.Dummy.ICDA[L] = Utilities.ParseInt(words[1], model.Dummy.ICDA[L], "");
                        model.Dummy.JCDA[L] = Utilities.ParseInt(words[2], model.Dummy.JCDA[L], "");
                        model.Dummy.ICCDA[L] = Utilities.ParseInt(words[3], model.Dummy.ICCDA[L], "");
                        model.Dummy.JCCDA[L] = Utilities.ParseInt(words[4], model.Dummy.JCCDA[L], "");
                        // In the GVC layout, words 5 to 12 are IDIRCDA and then NS through NSN.
                        if (model.IsEFDC_GVC)
                        {
                            model.Dummy.IDIRCDA[L] = Utilities.ParseInt(words[5], model.Dummy.IDIRCDA[L], "");
                            model.Dummy.NS[L] = Utilities.ParseInt(words[6], model.Dummy.NS[L], "");
                            model.Dummy.NT[L] = Utilities.ParseInt(words[7], model.Dummy.NT[L], "");
                            model.Dummy.ND[L] = Utilities.ParseInt(words[8], model.Dummy.ND[L], "");
                            model.Dummy.NSF[L] = Utilities.ParseInt(words[9], model.Dummy.NSF[L], "");
                            model.Dummy.NTX[L] = Utilities.ParseInt(words[10], model.Dummy.NTX[L], "");
                            model.Dummy.NSD[L] = Utilities.ParseInt(words[11], model.Dummy.NSD[L], "");
                            model.Dummy.NSN[L] = Utilities.ParseInt(words[12], model.Dummy.NSN[L], "");
                        }
                        else
                        {
                            // Without GVC, IDIRCDA keeps its zero from allocation, and NS through
                            // NSN sit one place earlier, at words 5 to 11.
                            model.Dummy.NS[L] = Utilities.ParseInt(words[5], model.Dummy.NS[L], "");
                            model.Dummy.NT[L] = Utilities.ParseInt(words[6], model.Dummy.NT[L], "");
                            model.Dummy.ND[L] = Utilities.ParseInt(words[7], model.Dummy.ND[L], "");
                            model.Dummy.NSF[L] = Utilities.ParseInt(words[8], model.Dummy.NSF[L], "");
                            model.Dummy.NTX[L] = Utilities.ParseInt(words[9], model.Dummy.NTX[L], "");
                            model.Dummy.NSD[L] = Utilities.ParseInt(words[10], model.Dummy.NSD[L], "");
                            model.Dummy.NSN[L] = Utilities.ParseInt(words[11], model.Dummy.NSN[L], "");
                        }
                    }
                    catch
                    {
                        errors++;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    errors++;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }

            }

            // The card is checked in after all lines as long as no error has occurred.
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

    }
}
