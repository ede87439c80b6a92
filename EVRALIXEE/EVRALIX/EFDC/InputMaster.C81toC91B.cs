/*
 * Parses input cards C81 through C91B from a list of text lines into the Model's Dummy, Linkage,
 * NetCDF, Restart and Timing settings. Each reader takes the shared line cursor idx by reference
 * and enters with it on the card's own line. It pre-increments idx to reach each data line, splits
 * that line with InputUtilities.ParseDataLine and converts tokens with the Utilities parse
 * helpers. A reader calls AddToCheckin with its card number only when it counted no error;
 * AddToErrorLog gets 1 as its third argument where a token-count check fails and 2 where an
 * exception is caught, while C81 only counts its failures. Later readers size arrays from counts
 * stored earlier, so C82 must precede C83, C84 must precede C85 through C87, and C85 must precede
 * C86. C90 writes output defaults that C91 and C91A can then replace.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Reads up to nine consecutive data lines, each giving two integers and two doubles for
        /// the field groups suffixed UUU, VVV, WWW, SAL, TEM, DYE, SED, SND and TOX on model.Dummy.
        /// If the first line fails its count check, only that line is consumed. Otherwise idx moves
        /// nine lines, unless an exception stops the sequence early and leaves idx on the line
        /// where it stopped.
        /// </summary>
        public static void ReadCard_C81(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        { 

            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            // Four tokens pass this check, but reading starts at var[1], so the fourth value needs
            // a fifth token. With exactly four tokens, var[4] throws and the catch ends the card.
            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)

            {

                try
                {
                    // Token 0 is skipped. A "!" inside var[1] at any position past the first
                    // character shifts reading one token right. For example, tokens "X", "a!",
                    // "3", "4", "0.5", "0.1" give IS3DUUU from "3" and UUU3DMI from "0.1". A "!"
                    // at position 0 does not shift.
                    int offset = 1;
                    if (var[1].IndexOf("!") > 0)
                    {
                        offset++;
                    }
                    // Each parse receives the field's current value as its second argument. offset
                    // advances after every read, so the four fields take four consecutive tokens.
                    model.Dummy.IS3DUUU = Utilities.ParseInt(var[offset++], model.Dummy.IS3DUUU);
                    model.Dummy.JS3DUUU = Utilities.ParseInt(var[offset++], model.Dummy.JS3DUUU);
                    model.Dummy.UUU3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.UUU3DMA);
                    model.Dummy.UUU3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.UUU3DMI);

                    // When this or any later group's count check fails, that group keeps its old
                    // values and reading moves on to the next line. Only the first line's check
                    // can end the card without reading the rest.
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)

                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DVVV = Utilities.ParseInt(var[offset++], model.Dummy.IS3DVVV);
                        model.Dummy.JS3DVVV = Utilities.ParseInt(var[offset++], model.Dummy.JS3DVVV);
                        model.Dummy.VVV3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.VVV3DMA);
                        model.Dummy.VVV3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.VVV3DMI);
                    }
                    // The token count is kept in ntokens.
                    int ntokens = InputUtilities.ParseDataLine(strLines[++idx], out var, out comment);
                    if (ntokens > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DWWW = Utilities.ParseInt(var[offset++], model.Dummy.IS3DWWW);
                        model.Dummy.JS3DWWW = Utilities.ParseInt(var[offset++], model.Dummy.JS3DWWW);
                        model.Dummy.WWW3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.WWW3DMA);
                        model.Dummy.WWW3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.WWW3DMI);
                    }

                    {
                        // This group has no count check. A line too short for four values throws,
                        // and the catch then skips the TEM, DYE, SED, SND and TOX lines.
                        InputUtilities.ParseDataLine(strLines[++idx], out var, out comment);
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DSAL = Utilities.ParseInt(var[offset++], model.Dummy.IS3DSAL);
                        model.Dummy.JS3DSAL = Utilities.ParseInt(var[offset++], model.Dummy.JS3DSAL);
                        model.Dummy.SAL3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.SAL3DMA);
                        model.Dummy.SAL3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.SAL3DMI);
                    }
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DTEM = Utilities.ParseInt(var[offset++], model.Dummy.IS3DTEM);
                        model.Dummy.JS3DTEM = Utilities.ParseInt(var[offset++], model.Dummy.JS3DTEM);
                        model.Dummy.TEM3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.TEM3DMA);
                        model.Dummy.TEM3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.TEM3DMI);
                    }
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DDYE = Utilities.ParseInt(var[offset++], model.Dummy.IS3DDYE);
                        model.Dummy.JS3DDYE = Utilities.ParseInt(var[offset++], model.Dummy.JS3DDYE);
                        model.Dummy.DYE3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.DYE3DMA);
                        model.Dummy.DYE3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.DYE3DMI);
                    }

                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DSED = Utilities.ParseInt(var[offset++], model.Dummy.IS3DSED);
                        model.Dummy.JS3DSED = Utilities.ParseInt(var[offset++], model.Dummy.JS3DSED);
                        model.Dummy.SED3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.SED3DMA);
                        model.Dummy.SED3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.SED3DMI);
                    }
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment) > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DSND = Utilities.ParseInt(var[offset++], model.Dummy.IS3DSND);
                        model.Dummy.JS3DSND = Utilities.ParseInt(var[offset++], model.Dummy.JS3DSND);
                        model.Dummy.SND3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.SND3DMA);
                        model.Dummy.SND3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.SND3DMI);
                    }
                    // Only this last line is split with ignoreCharacters: true; the eight lines
                    // before it use the default.
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 3)
                    {
                        offset = 1;
                        if (var[1].IndexOf("!") > 0)
                        {
                            offset++;
                        }
                        model.Dummy.IS3DTOX = Utilities.ParseInt(var[offset++], model.Dummy.IS3DTOX);
                        model.Dummy.JS3DTOX = Utilities.ParseInt(var[offset++], model.Dummy.JS3DTOX);
                        model.Dummy.TOX3DMA = Utilities.ParseDbl(var[offset++], model.Dummy.TOX3DMA);
                        model.Dummy.TOX3DMI = Utilities.ParseDbl(var[offset++], model.Dummy.TOX3DMI);
                    }
                }
                catch
                {
                    // Groups read before the exception keep their new values. Nothing is written
                    // to the error log here; the only effect is that the check-in below is
                    // skipped.
                    Errors++;
                }
            }
            else
            {
                Errors++;
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }

        }

        /// <summary>
        /// Reads one line of five integer settings. MLLSHA set here is the length that C83
        /// allocates, so this card has to be read before C83.
        /// </summary>
        public static void ReadCard_C82(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            // More than four tokens guarantees that var[0] through var[4] exist.
            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 4)

            {

                try
                {
                    model.Dummy.ISLSHA = Utilities.ParseInt(var[0], model.Dummy.ISLSHA);
                    model.Dummy.MLLSHA = Utilities.ParseInt(var[1], model.Dummy.MLLSHA);
                    model.Dummy.NTCLSHA = Utilities.ParseInt(var[2], model.Dummy.NTCLSHA);
                    model.Dummy.ISLSTR = Utilities.ParseInt(var[3], model.Dummy.ISLSTR);
                    model.Dummy.ISHTA = Utilities.ParseInt(var[4], model.Dummy.ISHTA);
                }
                catch (System.Exception)
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }

        }

        /// <summary>
        /// Allocates seven parallel arrays of length MLLSHA, the value set by C82, and fills them
        /// from a single data line that needs at least seven tokens.
        /// </summary>
        public static void ReadCard_C83(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 6)

            {
                try
                {
                    if (var != null)
                    {
                        // A negative MLLSHA makes the allocation throw OverflowException, which is
                        // caught below as error 2. A zero gives empty arrays, reads nothing and
                        // still checks in.
                        model.Dummy.ILLSHA = new int[model.Dummy.MLLSHA];
                        model.Dummy.JLLSHA = new int[model.Dummy.MLLSHA];
                        model.Dummy.LSHAP = new int[model.Dummy.MLLSHA];
                        model.Dummy.LSHAB = new int[model.Dummy.MLLSHA];
                        model.Dummy.LSHAUE = new int[model.Dummy.MLLSHA];
                        model.Dummy.LSHAU = new int[model.Dummy.MLLSHA];
                        model.Dummy.CLSL = new string[model.Dummy.MLLSHA];

                        // Every index takes its values from the same tokens var[0] through var[6].
                        // With MLLSHA = 3, all three entries get identical values, and only one
                        // line is consumed whatever the length.
                        for (int i = 0; i < model.Dummy.MLLSHA; i++)
                        {
                            model.Dummy.ILLSHA[i]=Utilities.ParseInt(var[0], model.Dummy.ILLSHA[i]);
                            model.Dummy.JLLSHA[i] = Utilities.ParseInt(var[1], model.Dummy.JLLSHA[i]);
                            model.Dummy.LSHAP[i] = Utilities.ParseInt(var[2], model.Dummy.LSHAP[i]);
                            model.Dummy.LSHAB[i] = Utilities.ParseInt(var[3], model.Dummy.LSHAB[i]);
                            model.Dummy.LSHAUE[i] = Utilities.ParseInt(var[4], model.Dummy.LSHAUE[i]);
                            model.Dummy.LSHAU[i] = Utilities.ParseInt(var[5], model.Dummy.LSHAU[i]);
                            // CLSL keeps the seventh token's raw text with no conversion.
                            model.Dummy.CLSL[i] = var[6];
                        }
                    }
                }
                catch (System.Exception)
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Reads seven Linkage settings from one line with no token-count check, so a short line
        /// throws on the missing index and is logged with 2. MLTMSR sizes C87's arrays, and NTSSTSP
        /// sizes C85's and C86's.
        /// </summary>
        public static void ReadCard_C84(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true);

            try
            {
                model.Linkage.ISTMSR = Utilities.ParseInt(var[0], model.Linkage.ISTMSR);
                model.Linkage.MLTMSR = Utilities.ParseInt(var[1], model.Linkage.MLTMSR);
                model.Linkage.NBTMSR = Utilities.ParseInt(var[2], model.Linkage.NBTMSR);
                model.Linkage.NSTMSR = Utilities.ParseFlt(var[3], model.Linkage.NSTMSR);
                model.Linkage.NWTMSR = Utilities.ParseInt(var[4], model.Linkage.NWTMSR);
                model.Linkage.NTSSTSP = Utilities.ParseInt(var[5], model.Linkage.NTSSTSP);
                model.Linkage.TCTMSR = Utilities.ParseDbl(var[6], model.Linkage.TCTMSR);

                // Caps NTSSTSP at the grid's cell count by resetting it to 0. For example, 5000
                // with 3000 cells becomes 0, and C85 and C86 then allocate empty arrays.
                if (model.Linkage.NTSSTSP > model.Grid.Cells.Count)
                {
                    model.Linkage.NTSSTSP = 0;
                }
            }
            catch (System.Exception)
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }


        }

        /// <summary>
        /// Allocates MTSSTSP with NTSSTSP entries and sets each one from the second token of a
        /// single line. These counts become the inner array lengths in C86.
        /// </summary>
        public static void ReadCard_C85(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            // More than one token ensures that var[1] exists; var[0] is not read.
            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 1)

            {
                try
                {
                    model.Linkage.MTSSTSP = new int[model.Linkage.NTSSTSP];
                    for (int k = 0; k < model.Linkage.NTSSTSP; k++)
                    {
                        model.Linkage.MTSSTSP[k] = Utilities.ParseInt(var[1], model.Linkage.MTSSTSP[k]);
                    }
                }
                catch
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }

        }

        /// <summary>
        /// Builds the jagged TSSTRT and TSSTOP arrays: NTSSTSP rows, with row i holding MTSSTSP[i]
        /// slots from C85. Every slot is filled from var[2] and var[3] of the one line read. For
        /// example, NTSSTSP = 2 and MTSSTSP = {3, 3} give 2×3 arrays whose six start entries all
        /// equal var[2].
        /// </summary>
        public static void ReadCard_C86(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;


            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) >= 4)

            {
                try
                {
                    model.Linkage.TSSTRT = new double[model.Linkage.NTSSTSP][];
                    model.Linkage.TSSTOP = new double[model.Linkage.NTSSTSP][];

                    for (int i = 0; i < model.Linkage.NTSSTSP; i++)
                    {
                        // MTSSTSP needs at least NTSSTSP entries. If it is shorter or null, the
                        // exception is caught as error 2.
                        model.Linkage.TSSTRT[i] = new double[model.Linkage.MTSSTSP[i]];
                        model.Linkage.TSSTOP[i] = new double[model.Linkage.MTSSTSP[i]];

                        for (int k = 0; k < model.Linkage.MTSSTSP[i]; k++)
                        {
                            model.Linkage.TSSTRT[i][k] = Utilities.ParseDbl(var[2], model.Linkage.TSSTRT[i][k]);
                            model.Linkage.TSSTOP[i][k] = Utilities.ParseDbl(var[3], model.Linkage.TSSTOP[i][k]);
                        }
                    }
                }
                catch
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Allocates twelve Linkage arrays of length MLTMSR, the value from C84, then reads one
        /// line per entry, so idx advances MLTMSR lines when nothing throws.
        /// </summary>
        public static void ReadCard_C87(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;


            try
            {
                model.Linkage.ILTS = new int[model.Linkage.MLTMSR];
                model.Linkage.JLTS = new int[model.Linkage.MLTMSR];
                model.Linkage.NTSSSS = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSP = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSC = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSA = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSUE = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSUT = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSU = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSQE = new int[model.Linkage.MLTMSR];
                model.Linkage.MTSQ = new int[model.Linkage.MLTMSR];
                model.Linkage.CLTS = new string[model.Linkage.MLTMSR];

                for (int i = 0; i < model.Linkage.MLTMSR; i++)
                {
                    // A line with fewer than 11 tokens is logged as error 1 and its entry keeps
                    // the array default of 0. The loop still goes on, so that line uses up its
                    // slot and the later lines are still read.
                    if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) >= 11)
                    {
                        model.Linkage.ILTS[i] = Utilities.ParseInt(var[0], model.Linkage.ILTS[i]);
                        model.Linkage.JLTS[i] = Utilities.ParseInt(var[1], model.Linkage.JLTS[i]);
                        model.Linkage.NTSSSS[i] = Utilities.ParseInt(var[2], model.Linkage.NTSSSS[i]);
                        model.Linkage.MTSP[i] = Utilities.ParseInt(var[3], model.Linkage.MTSP[i]);
                        model.Linkage.MTSC[i] = Utilities.ParseInt(var[4], model.Linkage.MTSC[i]);
                        model.Linkage.MTSA[i] = Utilities.ParseInt(var[5], model.Linkage.MTSA[i]);
                        model.Linkage.MTSUE[i] = Utilities.ParseInt(var[6], model.Linkage.MTSUE[i]);
                        model.Linkage.MTSUT[i] = Utilities.ParseInt(var[7], model.Linkage.MTSUT[i]);
                        model.Linkage.MTSU[i] = Utilities.ParseInt(var[8], model.Linkage.MTSU[i]);
                        model.Linkage.MTSQE[i] = Utilities.ParseInt(var[9], model.Linkage.MTSQE[i]);
                        model.Linkage.MTSQ[i] = Utilities.ParseInt(var[10], model.Linkage.MTSQ[i]);

                        // CLTS comes from the raw line, not the token array: it is the first run
                        // of digits and minus signs. For example, "  12 5 ..." gives "12". With no
                        // match, the entry stays null.
                        Match match = Regex.Match(strLines[idx], "[-0123456789]+");

                        if (match.Success)
                        {
                            model.Linkage.CLTS[i] = match.Value;
                        }
                    }
                    else
                    {
                        Errors++;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }
                }
            }
            catch
            {
                // An exception here stops reading the remaining lines, and idx stays on the line
                // it had reached.
                Errors++;
                AddToErrorLog(CardNo, 1, 2, diag);

            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Needs only one token, but the IsEFDC_GVC branch reads five. A line with one to four
        /// tokens therefore throws in that branch and is logged with 2.
        /// </summary>
        public static void ReadCard_C88(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 0)
            {
                try
                {
                    // IsEFDC_GVC chooses the layout: either five values stored directly on model,
                    // or a single HFREOUT integer on Linkage.
                    if (model.IsEFDC_GVC)
                    {
                        model.ISVSFP = Utilities.ParseInt(var[0], model.ISVSFP);
                        model.MDVSFP = Utilities.ParseInt(var[1], model.MDVSFP);
                        model.MLVSFP = Utilities.ParseInt(var[2], model.MLVSFP);
                        model.TMVSFP = Utilities.ParseFlt(var[3], model.TMVSFP);
                        model.TAVSFP = Utilities.ParseFlt(var[4], model.TAVSFP);
                    }
                    else
                    {
                        model.Linkage.HFREOUT = Utilities.ParseInt(var[0], model.Linkage.HFREOUT);
                    }
                }
                catch
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Sizes DMVSFP by model.Dummy.MMDVSFP and sets every element from var[1] of one line. A
        /// zero size reads nothing and still checks in.
        /// </summary>
        public static void ReadCard_C89(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 1)

            {
                try
                {
                    model.Dummy.DMVSFP = new double[model.Dummy.MMDVSFP];
                    for (int k = 0; k < model.Dummy.MMDVSFP; k++)
                    {
                        model.Dummy.DMVSFP[k] = Utilities.ParseDbl(var[1], model.Dummy.DMVSFP[k]);
                    }
                }
                catch
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }

        }

        /// <summary>
        /// Reads TIMVSFP, IVSFP and JVSFP, each of length MMLVSFP, from var[1] through var[3] of
        /// one line. It then writes fixed NetCDF, rotation, restart and base-time values.
        /// </summary>
        public static void ReadCard_C90(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;


            // When no line follows, the method returns at once: no check-in, no error log entry,
            // and none of the values after the parse are written.
            if (idx + 1 >= strLines.Count)
            {
                return;
            }
            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) > 3)
            {
                try
                {
                    model.Dummy.TIMVSFP = new double[model.Dummy.MMLVSFP];
                    model.Dummy.IVSFP = new int[model.Dummy.MMLVSFP];
                    model.Dummy.JVSFP = new int[model.Dummy.MMLVSFP];

                    // Each index receives the same three tokens, so all entries of each array are
                    // equal.
                    for (int ll = 0; ll < model.Dummy.MMLVSFP; ll++)
                    {
                        model.Dummy.TIMVSFP[ll] = Utilities.ParseDbl(var[1], model.Dummy.TIMVSFP[ll]);
                        model.Dummy.IVSFP[ll] = Utilities.ParseInt(var[2], model.Dummy.IVSFP[ll]);
                        model.Dummy.JVSFP[ll] = Utilities.ParseInt(var[3], model.Dummy.JVSFP[ll]);
                    }

                }
                catch (System.Exception)
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }

            // These assignments run whether or not the parse above succeeded. C91 and C91A may
            // later overwrite them.
            model.NetCDF.Type = 1;
            // Rounds to five decimals with Math.Round's default midpoint-to-even rule; for
            // example, 12.3456789 becomes 12.34568.
            model.NetCDF.TBegin = Math.Round(model.Timing.TBEGIN, 5);
            model.NetCDF.TEnd = Math.Round(model.Timing.TEND, 5);
            model.NetCDF.NCDFOUT = 0;
            model.NetCDF.DEFLEV = 0;
            model.ROTA = 0;
            model.NetCDF.BLK = -999;
            model.Restart.HREST = 24;
            model.Timing.BASETIME = "0.000000";
        }

        /// <summary>
        /// Reads the NetCDF output, rotation, restart and base date/time settings from one line of
        /// at least eight tokens.
        /// </summary>
        public static void ReadCard_C91(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            // Copies TBEGIN and TEND without rounding, replacing C90's rounded copies before the
            // line is parsed, even if parsing then fails.
            model.NetCDF.TBegin = model.Timing.TBEGIN;
            model.NetCDF.TEnd = model.Timing.TEND;

            // At least eight tokens covers var[0] through var[7]. PROJ is set only when a ninth
            // token exists.
            if (InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true) >= 8)

            {
                try
                {
                    model.NetCDF.NCDFOUT = Utilities.ParseInt(var[0], model.NetCDF.NCDFOUT);
                    model.NetCDF.DEFLEV = Utilities.ParseInt(var[1], model.NetCDF.DEFLEV);
                    model.ROTA = Utilities.ParseDbl(var[2], model.ROTA);
                    model.NetCDF.BLK = Utilities.ParseDbl(var[3], model.NetCDF.BLK);
                    model.UTMZ = Utilities.ParseInt(var[4], model.UTMZ);
                    model.Restart.HREST = Utilities.ParseDbl(var[5], model.Restart.HREST);
                    model.Timing.BASEDATE = var[6].ToString();
                    // Pads BASETIME on the right to 15 characters. An 8-character token gains 7
                    // trailing spaces, while a longer token is kept whole.
                    model.Timing.BASETIME = string.Format("{0,-15}", var[7].ToString());
                    if (var.Length > 8)
                    {
                        model.NetCDF.PROJ = var[8];
                    }
                }
                catch
                {
                    // Fields assigned before the exception keep their new values.
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Sets NetCDF.Type, TBegin and TEnd either from the data line or from fixed values,
        /// depending on phrases found in the input.
        /// </summary>
        public static void ReadCard_C91A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;

            // The data line is always consumed and split before the phrase checks, so idx advances
            // by exactly one on every path.
            InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true);


            // CommonLib.containString is given the whole line list, so the branch depends on
            // phrases anywhere in the input, not only on this card's line.
            if (!CommonLib.containString(strLines, new string[] { "0D conditions", "vertical profile conditions" }))
            {
                try
                {
                    if (!CommonLib.containString(strLines, new string[] { "BLOCK shutdown", "hot start wind" }))
                    {

                        // There is no token-count check here, so fewer than three tokens throws
                        // and is logged with 2.
                        model.NetCDF.Type = Utilities.ParseInt(var[0], model.NetCDF.Type);
                        model.NetCDF.TBegin = Utilities.ParseDbl(var[1], model.NetCDF.TBegin);
                        model.NetCDF.TEnd = Utilities.ParseDbl(var[2], model.NetCDF.TEnd);
                    }
                    else
                    {
                        model.NetCDF.Type = 1;
                        model.NetCDF.TBegin = model.Timing.TBEGIN;
                        model.NetCDF.TEnd = model.Timing.TEND;

                    }
                }
                catch
                {
                    Errors++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                // These values differ from C90's: DEFLEV is 2 and ROTA is 1.0 rather than 0. They
                // also replace anything C91 parsed.
                model.NetCDF.NCDFOUT = 0;
                model.NetCDF.DEFLEV = 2;
                model.ROTA = 1.0;
                model.NetCDF.BLK = -999;
                model.Restart.HREST = 24;
                model.NetCDF.Type = 1;
                model.NetCDF.TBegin = model.Timing.TBEGIN;
                model.NetCDF.TEnd = model.Timing.TEND;
            }

            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Fills the first twelve entries of NetCDF.Params from one line, or zeroes them, using the
        /// same two phrase tests as C91A.
        /// </summary>
        public static void ReadCard_C91B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] var;
            string comment = "";
            string line = strLines[idx];

            int Errors = 0;
            int toks;

            // The token count is kept in toks because the check happens only after the phrase
            // tests. The line is consumed on every path.
            toks = InputUtilities.ParseDataLine(strLines[++idx], out var, out comment, ignoreCharacters: true);


            if (!CommonLib.containString(strLines, new string[] { "0D conditions", "vertical profile conditions" }))
            {
                if (!CommonLib.containString(strLines, new string[] { "BLOCK shutdown", "hot start wind" }))
                {
                    if (toks >= 12)
                    {
                        try
                        {
                            // Params needs at least twelve slots; indexing past its end is caught
                            // as error 2. Entries parsed before the failing one keep their new
                            // values.
                            for (int i = 0; i < 12; i++)
                            {
                                model.NetCDF.Params[i] = Utilities.ParseInt(var[i], model.NetCDF.Params[i]); // variable selection
                            }
                        }
                        catch
                        {
                            Errors++;
                            AddToErrorLog(CardNo, 1, 2, diag);
                        }

                    }
                    else
                    {
                        // Fewer than twelve tokens leaves every Params entry unchanged and
                        // withholds the check-in.
                        Errors++;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }
                }
                else
                {
                    // When a listed phrase is found, the tokens are ignored and all twelve entries
                    // are zeroed. This path counts no error, so the card still checks in.
                    for (int i = 0; i < 12; i++)
                    {
                        model.NetCDF.Params[i] = 0; // variable selection
                    }
                }
            }
            else
            {
                for (int i = 0; i < 12; i++)
                {
                    model.NetCDF.Params[i] = 0; // variable selection
                }
            }
            if (Errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
    }

}
