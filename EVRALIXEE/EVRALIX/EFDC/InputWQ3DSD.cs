/*
 * Reads the sediment diagenesis cards of a water-quality input file into the
 * SedimentDiagenesisModule reached through a WaterQualityModule, and builds the list of card
 * definitions with their header functions. Each ReadCard method takes the first line that does not
 * start with one of its own five prefixes and splits it into fields. It checks the field count,
 * then parses the fields into the module in a fixed order, and reports problems through
 * InputMaster.AddToErrorLog using the card number and diagnostic object. All methods share one
 * StreamReader and advance it, so they must be called in file order. ReadCard_C04 depends on
 * ISMTS, set by ReadCard_C03, and on wq.NTSSMV.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD:IDisposable
    {
        // fields
        private static string workString;

        // methods
        public static List<InputCard> WaterQualityCards()
        {
            // A new list is built on every call, and entries keep the order of the AddCard calls
            // below: twenty cards, bound in turn to CardHeader_C1 through CardHeader_C20.
            List<InputCard> Cards = new List<InputCard>();

            // Each entry pairs a key looked up in JCSChar.Chars with a HeaderFunction delegate, so
            // changing a key or reordering these calls changes which header goes with which card.
            InputCard.AddCard(Cards, JCSChar.Chars["aA4"], new HeaderFunction(CardHeader_C1));
            InputCard.AddCard(Cards, JCSChar.Chars["abl"], new HeaderFunction(CardHeader_C2));
            InputCard.AddCard(Cards, JCSChar.Chars["abJ"], new HeaderFunction(CardHeader_C3));
            InputCard.AddCard(Cards, JCSChar.Chars["ac4"], new HeaderFunction(CardHeader_C4));
            InputCard.AddCard(Cards, JCSChar.Chars["acK"], new HeaderFunction(CardHeader_C5));
            InputCard.AddCard(Cards, JCSChar.Chars["acO"], new HeaderFunction(CardHeader_C6));
            InputCard.AddCard(Cards, JCSChar.Chars["acT"], new HeaderFunction(CardHeader_C7));
            InputCard.AddCard(Cards, JCSChar.Chars["aca"], new HeaderFunction(CardHeader_C8));
            InputCard.AddCard(Cards, JCSChar.Chars["acf"], new HeaderFunction(CardHeader_C9));
            InputCard.AddCard(Cards, JCSChar.Chars["acw"], new HeaderFunction(CardHeader_C10));
            InputCard.AddCard(Cards, JCSChar.Chars["acE"], new HeaderFunction(CardHeader_C11));
            InputCard.AddCard(Cards, JCSChar.Chars["aer"], new HeaderFunction(CardHeader_C12));
            InputCard.AddCard(Cards, JCSChar.Chars["acS"], new HeaderFunction(CardHeader_C13));
            InputCard.AddCard(Cards, JCSChar.Chars["adc"], new HeaderFunction(CardHeader_C14));
            InputCard.AddCard(Cards, JCSChar.Chars["acM"], new HeaderFunction(CardHeader_C15));
            InputCard.AddCard(Cards, JCSChar.Chars["acj"], new HeaderFunction(CardHeader_C16));
            InputCard.AddCard(Cards, JCSChar.Chars["ade"], new HeaderFunction(CardHeader_C17));
            InputCard.AddCard(Cards, JCSChar.Chars["acp"], new HeaderFunction(CardHeader_C18));
            InputCard.AddCard(Cards, JCSChar.Chars["abk"], new HeaderFunction(CardHeader_C19));
            InputCard.AddCard(Cards, JCSChar.Chars["sDq"], new HeaderFunction(CardHeader_C20));

            return Cards;
        }
        public static void AddToCheckin(string CardNo)
        {
        }


        // cards
        #region "Read each WQ card"
        public static void ReadCard_C02(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            // Reads five integer settings from one data line; the first field feeds two separate
            // targets.
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                // The loop stops at the first line that starts with none of the five prefixes, or
                // when the stream reaches its end; in the second case the last line read is used
                // even if it matches a prefix.
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["acU"]) || CurrentLine.StartsWith(JCSChar.Chars["adC"]) || CurrentLine.StartsWith(JCSChar.Chars["adw"]) || CurrentLine.StartsWith(JCSChar.Chars["abk"]) || CurrentLine.StartsWith(JCSChar.Chars["acL"])));
            // Regex.Split treats the looked-up separator as a regular expression; only the whole
            // line is trimmed, not the individual fields.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["COMMA"]);

            // Fields beyond the fifth are ignored, so a line such as "2,1,0,0,1,9" splits into six
            // entries and only the first five are used.
            if (lines.Length >= 5)
            {
                // Assignments run in sequence, so if parsing lines[3] throws, iSMZ, NSMZ, iICI and
                // iRST already hold their new values while iHyst and iZB keep their old ones.
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.iSMZ = Utilities.ParseInt(lines[0], sd.iSMZ);
                    // The same first field is written to wq.NSMZ as well as sd.iSMZ, so the two
                    // stay equal after this card.
                    wq.NSMZ = Utilities.ParseInt(lines[0], wq.NSMZ);
                    sd.iICI = Utilities.ParseInt(lines[1], sd.iICI);
                    sd.iRST = Utilities.ParseInt(lines[2], sd.iRST);
                    sd.iHyst = Utilities.ParseInt(lines[3], sd.iHyst);
                    sd.iZB = Utilities.ParseInt(lines[4], sd.iZB);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                // A line with too few fields is logged with codes 1 and 1, and no field is
                // assigned; a parse exception above is logged with 1 and 2 instead.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads the series settings; the ISMTS value set here decides how many rows ReadCard_C04
        /// reads, so this card must be read first.
        /// </summary>
        public static void ReadCard_C03(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["acL"]) || CurrentLine.StartsWith(JCSChar.Chars["aeN"]) || CurrentLine.StartsWith(JCSChar.Chars["adU"]) || CurrentLine.StartsWith(JCSChar.Chars["adT"]) || CurrentLine.StartsWith(JCSChar.Chars["acr"])));
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["COMMA"]);

            if (lines.Length >= 5)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Fields 0 and 4 are parsed as integers and fields 1 to 3 as floats, so the
                    // field order in the file must match this sequence.
                    sd.ISMTS = Utilities.ParseInt(lines[0], sd.ISMTS);
                    sd.TSMTSB = Utilities.ParseFlt(lines[1], sd.TSMTSB);
                    sd.TSMTSE = Utilities.ParseFlt(lines[2], sd.TSMTSE);
                    sd.SMTSDT = Utilities.ParseFlt(lines[3], sd.SMTSDT);
                    sd.ISSDBIN = Utilities.ParseInt(lines[4], sd.ISSDBIN);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads ISMTS rows, each holding two integer indices followed by NTSSMV integer values,
        /// into arrays sized from those two counts.
        /// </summary>
        public static void ReadCard_C04(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int count, k, n;
            int errorcount = 0;

            // If ISMTS > 0 ...
            SedimentDiagenesisModule sd = wq.SD;
            // When ISMTS is zero, no line is consumed and the arrays keep whatever they held
            // before.
            if (sd.ISMTS > 0)
            {
                // Get first non-comment line, split to subarray
                do
                {
                    // The prefix-skipping loop finds only the first row; later rows come from
                    // InputUtilities.ReadDataLine below.
                    CurrentLine = fi.ReadLine();
                } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["adf"]) || CurrentLine.StartsWith(JCSChar.Chars["acO"]) || CurrentLine.StartsWith(JCSChar.Chars["abJ"]) || CurrentLine.StartsWith(JCSChar.Chars["acl"]) || CurrentLine.StartsWith(JCSChar.Chars["acW"])));
                lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["COMMA"]);
                count = lines.Length;

                // Size arrays
                sd.ISMTSI = new int[sd.ISMTS];
                sd.ISMTSJ = new int[sd.ISMTS];
                // ICSMTS has one row per entry in ISMTS and one column per NTSSMV value, matching
                // the inner loop below.
                sd.ICSMTS = new int[sd.ISMTS, wq.NTSSMV];

                // For example, with ISMTS = 3 and NTSSMV = 2, each row needs at least four fields
                // and fills ISMTSI[n], ISMTSJ[n], ICSMTS[n,0] from lines[2] and ICSMTS[n,1] from
                // lines[3].
                for (n = 0; n < sd.ISMTS; n++)
                {
                    // A row needs at least three fields and enough fields for the inner loop, which
                    // reads lines[k + 2] up to NTSSMV + 1. A shorter row is logged instead, as this
                    // method has no try/catch around it.
                    if (count >= Math.Max(3, wq.NTSSMV + 2))
                    {
                        // The count being checked belongs to the current row, because count is
                        // refreshed each time a new row is read.
                        sd.ISMTSI[n] = Utilities.ParseInt(lines[0], sd.ISMTSI[n]);
                        sd.ISMTSJ[n] = Utilities.ParseInt(lines[1], sd.ISMTSJ[n]);
                        for (k = 0; k < wq.NTSSMV; k++) sd.ICSMTS[n, k] = Utilities.ParseInt(lines[k + 2], sd.ICSMTS[n, k]);
                    }
                    else
                    {
                        errorcount++;
                        // A short row is logged but the loop goes on; that row's entries stay zero
                        // from the fresh allocation.
                        InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
                    }
                    // No line is read after the last row, so the reader stops right after row
                    // ISMTS; with ISMTS = 3, reads happen at n = 0 and n = 1 only.
                    if (n < sd.ISMTS - 1) count = InputUtilities.ReadDataLine(fi, out lines, out CurrentLine);
                }
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads a single float setting, DifT, from the first field of the next data line.
        /// </summary>
        public static void ReadCard_C05(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get first non-comment line
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["acl"]) || CurrentLine.StartsWith(JCSChar.Chars["acH"]) || CurrentLine.StartsWith(JCSChar.Chars["acW"]) || CurrentLine.StartsWith(JCSChar.Chars["adD"]) || CurrentLine.StartsWith(JCSChar.Chars["acK"])));
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["COMMA"]);

            // Assign DifT
            if (lines.Length >= 1)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Only the first field is used; any further fields on the line are ignored.
                    sd.DifT = Utilities.ParseFlt(lines[0], sd.DifT);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine float values, three groups of three, in a fixed field order.
        /// </summary>
        public static void ReadCard_C06(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["acP"]) || CurrentLine.StartsWith(JCSChar.Chars["acr"]) || CurrentLine.StartsWith(JCSChar.Chars["acP"]) || CurrentLine.StartsWith(JCSChar.Chars["adl"]) || CurrentLine.StartsWith(JCSChar.Chars["abk"])));
            // This card splits with the separator from JCSChar.Chars["sDr"], not the one used by
            // ReadCard_C02 and ReadCard_C03, so the line must use that separator.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["sDr"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // If an earlier field parses and a later one throws, the earlier fields keep
                    // their new values and the rest keep their old ones.
                    sd.FNBc1 = Utilities.ParseFlt(lines[0], sd.FNBc1);
                    sd.FNBc2 = Utilities.ParseFlt(lines[1], sd.FNBc2);
                    sd.FNBc3 = Utilities.ParseFlt(lines[2], sd.FNBc3);
                    sd.FNBd1 = Utilities.ParseFlt(lines[3], sd.FNBd1);
                    sd.FNBd2 = Utilities.ParseFlt(lines[4], sd.FNBd2);
                    sd.FNBd3 = Utilities.ParseFlt(lines[5], sd.FNBd3);
                    sd.FNBg1 = Utilities.ParseFlt(lines[6], sd.FNBg1);
                    sd.FNBg2 = Utilities.ParseFlt(lines[7], sd.FNBg2);
                    sd.FNBg3 = Utilities.ParseFlt(lines[8], sd.FNBg3);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                // Fewer than nine fields logs codes 1 and 1 and leaves all nine values unchanged.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine float values into the FPB fields, laid out like ReadCard_C06.
        /// </summary>
        public static void ReadCard_C07(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                // One of the skip prefixes is the literal "C" rather than a JCSChar.Chars lookup,
                // so any line starting with that letter is passed over.
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith("C") || CurrentLine.StartsWith(JCSChar.Chars["ade"]) || CurrentLine.StartsWith(JCSChar.Chars["adw"]) || CurrentLine.StartsWith(JCSChar.Chars["adD"]) || CurrentLine.StartsWith(JCSChar.Chars["adS"])));
            // The separator comes from JCSChar.Chars["aeY"] and is applied as a regular
            // expression.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["aeY"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Fields map in order: lines[0] to lines[2] to the c group, lines[3] to
                    // lines[5] to the d group, lines[6] to lines[8] to the g group.
                    sd.FPBc1 = Utilities.ParseFlt(lines[0], sd.FPBc1);
                    sd.FPBc2 = Utilities.ParseFlt(lines[1], sd.FPBc2);
                    sd.FPBc3 = Utilities.ParseFlt(lines[2], sd.FPBc3);
                    sd.FPBd1 = Utilities.ParseFlt(lines[3], sd.FPBd1);
                    sd.FPBd2 = Utilities.ParseFlt(lines[4], sd.FPBd2);
                    sd.FPBd3 = Utilities.ParseFlt(lines[5], sd.FPBd3);
                    sd.FPBg1 = Utilities.ParseFlt(lines[6], sd.FPBg1);
                    sd.FPBg2 = Utilities.ParseFlt(lines[7], sd.FPBg2);
                    sd.FPBg3 = Utilities.ParseFlt(lines[8], sd.FPBg3);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine float values into the FCB fields in the same three-by-three layout.
        /// </summary>
        public static void ReadCard_C08(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["abk"]) || CurrentLine.StartsWith(JCSChar.Chars["D"]) || CurrentLine.StartsWith(JCSChar.Chars["acM"]) || CurrentLine.StartsWith(JCSChar.Chars["aeE"]) || CurrentLine.StartsWith(JCSChar.Chars["acP"])));
            // The separator here is looked up under "adx", a key distinct from the other cards'
            // separators.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["adx"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Partial updates are possible: a throw at any index leaves the earlier FCB
                    // fields already assigned.
                    sd.FCBc1 = Utilities.ParseFlt(lines[0], sd.FCBc1);
                    sd.FCBc2 = Utilities.ParseFlt(lines[1], sd.FCBc2);
                    sd.FCBc3 = Utilities.ParseFlt(lines[2], sd.FCBc3);
                    sd.FCBd1 = Utilities.ParseFlt(lines[3], sd.FCBd1);
                    sd.FCBd2 = Utilities.ParseFlt(lines[4], sd.FCBd2);
                    sd.FCBd3 = Utilities.ParseFlt(lines[5], sd.FCBd3);
                    sd.FCBg1 = Utilities.ParseFlt(lines[6], sd.FCBg1);
                    sd.FCBg2 = Utilities.ParseFlt(lines[7], sd.FCBg2);
                    sd.FCBg3 = Utilities.ParseFlt(lines[8], sd.FCBg3);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine float values: three each for the KPON, KPOP and KPOC groups.
        /// </summary>
        public static void ReadCard_C09(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["adl"]) || CurrentLine.StartsWith(JCSChar.Chars["aeO"]) || CurrentLine.StartsWith(JCSChar.Chars["acr"]) || CurrentLine.StartsWith(JCSChar.Chars["adB"]) || CurrentLine.StartsWith(JCSChar.Chars["ade"])));
            // The separator is looked up under "acL", the same key that ReadCard_C02 and
            // ReadCard_C03 use as a skip prefix.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["acL"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Field positions are fixed: 0 to 2 go to KPON, 3 to 5 to KPOP, and 6 to 8 to
                    // KPOC.
                    sd.KPON1 = Utilities.ParseFlt(lines[0], sd.KPON1);
                    sd.KPON2 = Utilities.ParseFlt(lines[1], sd.KPON2);
                    sd.KPON3 = Utilities.ParseFlt(lines[2], sd.KPON3);
                    sd.KPOP1 = Utilities.ParseFlt(lines[3], sd.KPOP1);
                    sd.KPOP2 = Utilities.ParseFlt(lines[4], sd.KPOP2);
                    sd.KPOP3 = Utilities.ParseFlt(lines[5], sd.KPOP3);
                    sd.KPOC1 = Utilities.ParseFlt(lines[6], sd.KPOC1);
                    sd.KPOC2 = Utilities.ParseFlt(lines[7], sd.KPOC2);
                    sd.KPOC3 = Utilities.ParseFlt(lines[8], sd.KPOC3);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine float values: three each for the ThKN, ThKP and ThKC groups.
        /// </summary>
        public static void ReadCard_C10(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["acV"]) || CurrentLine.StartsWith(JCSChar.Chars["acO"]) || CurrentLine.StartsWith(JCSChar.Chars["adx"]) || CurrentLine.StartsWith(JCSChar.Chars["adn"]) || CurrentLine.StartsWith(JCSChar.Chars["acK"])));
            // The separator is looked up under "adJ".
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["adJ"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Field positions are fixed: 0 to 2 go to ThKN, 3 to 5 to ThKP, and 6 to 8 to
                    // ThKC.
                    sd.ThKN1 = Utilities.ParseFlt(lines[0], sd.ThKN1);
                    sd.ThKN2 = Utilities.ParseFlt(lines[1], sd.ThKN2);
                    sd.ThKN3 = Utilities.ParseFlt(lines[2], sd.ThKN3);
                    sd.ThKP1 = Utilities.ParseFlt(lines[3], sd.ThKP1);
                    sd.ThKP2 = Utilities.ParseFlt(lines[4], sd.ThKP2);
                    sd.ThKP3 = Utilities.ParseFlt(lines[5], sd.ThKP3);
                    sd.ThKC1 = Utilities.ParseFlt(lines[6], sd.ThKC1);
                    sd.ThKC2 = Utilities.ParseFlt(lines[7], sd.ThKC2);
                    sd.ThKC3 = Utilities.ParseFlt(lines[8], sd.ThKC3);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        /// <summary>
        /// Reads nine unrelated float settings, one per field position, so the file's field order
        /// must match the assignment order below.
        /// </summary>
        public static void ReadCard_C11(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] lines;
            string CurrentLine = "";
            int errorcount = 0;

            // Get next non-comment line, split at commas
            do
            {
                CurrentLine = fi.ReadLine();
            } while (!fi.EndOfStream && (CurrentLine.StartsWith(JCSChar.Chars["aeD"]) || CurrentLine.StartsWith(JCSChar.Chars["adT"]) || CurrentLine.StartsWith(JCSChar.Chars["adB"]) || CurrentLine.StartsWith(JCSChar.Chars["adU"]) || CurrentLine.StartsWith(JCSChar.Chars["abk"])));
            // The separator is looked up under "acl", a key that ReadCard_C04 and ReadCard_C05 use
            // as a skip prefix.
            lines = Regex.Split(CurrentLine.Trim(), JCSChar.Chars["acl"]);

            // Assign set
            if (lines.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // A throw partway through leaves the settings before that field updated and
                    // the ones after it unchanged.
                    sd.rM1 = Utilities.ParseFlt(lines[0], sd.rM1);
                    sd.rM2 = Utilities.ParseFlt(lines[1], sd.rM2);
                    sd.ThDd = Utilities.ParseFlt(lines[2], sd.ThDd);
                    sd.ThDp = Utilities.ParseFlt(lines[3], sd.ThDp);
                    sd.GPOCr = Utilities.ParseFlt(lines[4], sd.GPOCr);
                    sd.KMDp = Utilities.ParseFlt(lines[5], sd.KMDp);
                    sd.KST = Utilities.ParseFlt(lines[6], sd.KST);
                    sd.DpMIN = Utilities.ParseFlt(lines[7], sd.DpMIN);
                    sd.RBIBT = Utilities.ParseFlt(lines[8], sd.RBIBT);
                }
                catch
                {
                    errorcount++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errorcount++;
                // Fewer than nine fields logs codes 1 and 1, and none of the nine settings is
                // changed.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errorcount == 0) AddToCheckin(CardNo);
        }
        #endregion

    }


}
