/*
 * Reads the RPEM parameter cards of an EFDC water quality input file into the RPEM part of a
 * WaterQualityModule, one card per reader method. WaterQualityCards builds the ordered list of
 * card entries, each pairing a name string with its CardHeader_Cn delegate. Each ReadCard_Cnn
 * method takes the next non-comment line from a shared StreamReader, so callers must invoke the
 * readers in card order with the reader positioned at the start of that card. Every reader skips
 * comment lines, splits the data line into fields, checks the field count, and copies the fields
 * by position into RPEM members. Failures go to InputMaster.AddToErrorLog with the card number and
 * diagnostic object; a card with no failure is passed to AddToCheckin.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class with static methods to read EFDC water quality cards (WQxxx and RPEM) from wq3d.inp,
    /// and update the water quality structure
    /// </summary>
    public partial class InputWQRPEM : IDisposable
    {
        /// <summary>
        /// Called for each input card that has been read successfully.
        /// </summary>
        /// <param name="CardNo">Card number string</param>
        public static void AddToCheckin(string CardNo)
        {
        }

        /// <summary>
        /// <para>Constructs and returns a string array of EFDC water quality input card names and their functions.</para>
        /// </summary>
        /// <returns> String array of EFDC water quality input card names and their functions</returns>
        public static List<InputCard> WaterQualityCards()
        {
            // Entries are appended in the order written here: the WQINP entry first, then RPEM1
            // through RPEM27. In each string the card name is padded to seven characters, for
            // example "RPEM1  " and "RPEM10 ", and a number follows; the string and the header
            // delegate are handed to InputCard.AddCard as they stand.
            List<InputCard> alInputCards = new List<InputCard>();
            // Because the WQINP entry sits at index 0, RPEM card k lands at index k, matching the
            // CardHeader_Ck delegate and the ReadCard_Ck numbering.
            InputCard.AddCard(alInputCards, "WQINP  1198746989", CardHeader_C0);
            InputCard.AddCard(alInputCards, "RPEM1  1493245520", CardHeader_C1);
            InputCard.AddCard(alInputCards, "RPEM2  -1010511846", CardHeader_C2);
            InputCard.AddCard(alInputCards, "RPEM3  -1011358046", CardHeader_C3);
            InputCard.AddCard(alInputCards, "RPEM4  -1011358240", CardHeader_C4);
            InputCard.AddCard(alInputCards, "RPEM5  -1011357484", CardHeader_C5);
            InputCard.AddCard(alInputCards, "RPEM6  714484855", CardHeader_C6);
            InputCard.AddCard(alInputCards, "RPEM7  -1011357192", CardHeader_C7);
            InputCard.AddCard(alInputCards, "RPEM8  -1011358240", CardHeader_C8);
            InputCard.AddCard(alInputCards, "RPEM9  -1011358378", CardHeader_C9);
            InputCard.AddCard(alInputCards, "RPEM10 -1011357320", CardHeader_C10);
            InputCard.AddCard(alInputCards, "RPEM11 -1580527464", CardHeader_C11);
            InputCard.AddCard(alInputCards, "RPEM12 -1011358556", CardHeader_C12);
            InputCard.AddCard(alInputCards, "RPEM13 432196064", CardHeader_C13);
            InputCard.AddCard(alInputCards, "RPEM14 -1011357700", CardHeader_C14);
            InputCard.AddCard(alInputCards, "RPEM15 1468615116", CardHeader_C15);
            InputCard.AddCard(alInputCards, "RPEM16 714487588", CardHeader_C16);
            InputCard.AddCard(alInputCards, "RPEM17 156502819", CardHeader_C17);
            InputCard.AddCard(alInputCards, "RPEM18 -1011358480", CardHeader_C18);
            InputCard.AddCard(alInputCards, "RPEM19 714487216", CardHeader_C19);
            InputCard.AddCard(alInputCards, "RPEM20 -1011357316", CardHeader_C20);
            InputCard.AddCard(alInputCards, "RPEM21 -1011358426", CardHeader_C21);
            InputCard.AddCard(alInputCards, "RPEM22 -1011357680", CardHeader_C22);
            InputCard.AddCard(alInputCards, "RPEM23 -1011358676", CardHeader_C23);
            InputCard.AddCard(alInputCards, "RPEM24 714487313", CardHeader_C24);
            InputCard.AddCard(alInputCards, "RPEM25 -1011357680", CardHeader_C25);
            InputCard.AddCard(alInputCards, "RPEM26 1876753845", CardHeader_C26);
            InputCard.AddCard(alInputCards, "RPEM27 -949689226", CardHeader_C27);
            // A new list is built on every call, so a caller may add, remove or reorder entries
            // without affecting the list returned by a later call.
            return alInputCards;
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM1)</para>
        /// <para>INITRPEM, IRPEMWC, IRPEMSD, HRPEMIC, RPSO, RPRO, RPEO, RPDO, SMNH4, SMNO3, SMPO4</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C01(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            // n counts failures for this card. The short-line path and the exception path exclude
            // each other, so n ends at 0 or 1, and only 0 leads to a check-in.
            int n = 0;
            string theInput = "";
            // Reads lines until one does not start with a listed comment prefix or the stream
            // ends. For RPEM1 the prefixes are "C  *", "C    ", "C'''", "C'--", "C ---" and
            // "CCCC*", so a line such as "C  x" is not matched and is parsed as data. Because the
            // end-of-stream test is checked first, the file's last line is returned even when it
            // looks like a comment.
            do
            {
                theInput = fi.ReadLine();
            } while (
                !fi.EndOfStream
                && (theInput.StartsWith("C  *")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---") || theInput.StartsWith("CCCC*")
                )
            );
            // The returned count, not the length of fields, decides below whether the card is
            // complete enough to read.
            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // RPEM1 needs at least eight fields, indices 0 to 7. A line with seven fields fails
            // this test, so the error is logged and no RPEM member is changed.
            if (7 < numFields)
            {
                try
                {
                    // All writes go through this local rpem taken from wq.RPEM; wq itself is never
                    // reassigned even though it is passed by ref.
                    RPEMModule rpem = wq.RPEM;
                    // Fields 0 to 3 are parsed as integers and fields 4 to 7 as floats. Each call
                    // also gets the member's present value as its second argument. Nothing is
                    // rolled back: if a call throws, members already assigned keep their new
                    // values and the rest keep their old ones.
                    rpem.INITRPEM = Utilities.ParseInt(fields[0], rpem.INITRPEM);
                    rpem.IRPEMWC = Utilities.ParseInt(fields[1], rpem.IRPEMWC);
                    rpem.IRPEMSD = Utilities.ParseInt(fields[2], rpem.IRPEMSD);
                    rpem.HRPEMIC = Utilities.ParseInt(fields[3], rpem.HRPEMIC);
                    rpem.RPSO = Utilities.ParseFlt(fields[4], rpem.RPSO);
                    rpem.RPRO = Utilities.ParseFlt(fields[5], rpem.RPRO);
                    rpem.RPEO = Utilities.ParseFlt(fields[6], rpem.RPEO);
                    rpem.RPDO = Utilities.ParseFlt(fields[7], rpem.RPDO);

                    // The three trailing values are optional and are read only when there are at
                    // least eleven fields. With 8, 9 or 10 fields, SMNH4, SMNO3 and SMPO4 stay as
                    // they were and the card still counts as read; with 11 or more, fields 8 to 10
                    // are used and any further fields are ignored.
                    if (10 < numFields)
                    {
                        rpem.SMNH4 = Utilities.ParseFlt(fields[8], rpem.SMNH4);
                        rpem.SMNO3 = Utilities.ParseFlt(fields[9], rpem.SMNO3);
                        rpem.SMPO4 = Utilities.ParseFlt(fields[10], rpem.SMPO4);
                    }
                }
                catch
                {
                    // Any exception from the parse calls or from reading wq.RPEM ends up here.
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                // In RPEM1 a line that is too short is logged with the same arguments as a parse
                // exception, so the log entry does not tell the two cases apart.
                n++;
                InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
            }
            // The card is checked in only when neither error path ran.
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM2)</para>
        /// <para>RPSOC, RPEOC, RPSNC, RPRNC, RPENC, RPSPC, RPRPC, RPEPC read</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C02(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // The comment prefixes here differ from RPEM1. "C  *" is not among them, so a line
            // beginning that way is taken as the data line. The other prefixes are the same, and
            // end of stream again stops the skipping.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Eight fields are needed, indices 0 to 7, and all of them are parsed as floats. A
            // ninth or later field is ignored.
            if (7 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // Values are matched to members by position only. If two columns are swapped
                    // in the input file, the two parameters are swapped as well, with no error
                    // reported.
                    rpem.RPSOC = Utilities.ParseFlt(fields[0], rpem.RPSOC);
                    rpem.RPEOC = Utilities.ParseFlt(fields[1], rpem.RPEOC);
                    rpem.RPSNC = Utilities.ParseFlt(fields[2], rpem.RPSNC);
                    rpem.RPRNC = Utilities.ParseFlt(fields[3], rpem.RPRNC);
                    rpem.RPENC = Utilities.ParseFlt(fields[4], rpem.RPENC);
                    rpem.RPSPC = Utilities.ParseFlt(fields[5], rpem.RPSPC);
                    rpem.RPRPC = Utilities.ParseFlt(fields[6], rpem.RPRPC);
                    rpem.RPEPC = Utilities.ParseFlt(fields[7], rpem.RPEPC);
                }
                catch
                {
                    // A parse exception partway through leaves the earlier members of this card
                    // already updated.
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // Unlike RPEM1, the short-line path here passes 1 as the third log argument while
                // the exception path passes 2, so the two failures produce different log entries.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM3)</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C03(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // The skip rule is the same as for RPEM2: "C  *" lines are not skipped, while "C    ",
            // "C'''", "C'--", "C ---" and "CCCC*" lines are.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Eight float fields are required. For example, a line holding only the first seven
            // values is rejected as a whole, and PMRPS through rKSH are left unchanged.
            if (7 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // Every value on this card, including the members whose names begin with r, is
                    // read with ParseFlt in the fixed column order 0 to 7.
                    rpem.PMRPS = Utilities.ParseFlt(fields[0], rpem.PMRPS);
                    rpem.FPRPR = Utilities.ParseFlt(fields[1], rpem.FPRPR);
                    rpem.RMRPS = Utilities.ParseFlt(fields[2], rpem.RMRPS);
                    rpem.rLRPS = Utilities.ParseFlt(fields[3], rpem.rLRPS);
                    rpem.FRPSD = Utilities.ParseFlt(fields[4], rpem.FRPSD);
                    rpem.rKHNPRPS = Utilities.ParseFlt(fields[5], rpem.rKHNPRPS);
                    rpem.rKSH = Utilities.ParseFlt(fields[6], rpem.rKSH);
                    rpem.rKHI = Utilities.ParseFlt(fields[7], rpem.rKHI);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                // A short line is logged with third argument 1, which keeps it apart from the
                // parse-exception entry above.
                n++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM4)</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C04(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // This card uses the same comment-skipping prefixes as RPEM2 and RPEM3.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Only three fields are needed, so the count must exceed 2. With exactly three fields,
            // indices 0 to 2 all exist; with two, the card is rejected before any member changes.
            if (2 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // All three values are floats, taken from columns 0, 1 and 2.
                    rpem.RMRPR = Utilities.ParseFlt(fields[0], rpem.RMRPR);
                    rpem.rLRPR = Utilities.ParseFlt(fields[1], rpem.rLRPR);
                    rpem.rLRPD = Utilities.ParseFlt(fields[2], rpem.rLRPD);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                // Too few fields: this logs with third argument 1, the same as RPEM2 and RPEM3.
                n++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM5)</para>
        /// <para>iJRPRS, rJRPRSC, rKRPORS, ROSR, rKRPRS, rISSS read</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C05(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // This card uses the same comment-skipping prefixes as RPEM2.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Six fields are needed, indices 0 to 5. Only the first is parsed as an integer; the
            // other five are floats, so a decimal value in column 0 goes to ParseInt.
            if (5 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.iJRPRS = Utilities.ParseInt(fields[0], rpem.iJRPRS);
                    rpem.rJRPRSC = Utilities.ParseFlt(fields[1], rpem.rJRPRSC);
                    rpem.rKRPORS = Utilities.ParseFlt(fields[2], rpem.rKRPORS);
                    rpem.ROSR = Utilities.ParseFlt(fields[3], rpem.ROSR);
                    rpem.rKRPRS = Utilities.ParseFlt(fields[4], rpem.rKRPRS);
                    rpem.rISSS = Utilities.ParseFlt(fields[5], rpem.rISSS);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // As in RPEM1 and RPEM6, a short line here logs with the same arguments as a parse
                // exception, unlike RPEM2, RPEM3, RPEM4 and the other readers that pass 1.
                InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
            }
            if (n == 0)
            {
                // The card is checked in only if every one of the six parses returned without
                // throwing.
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM6)</para>
        /// <para>IRPEME, PMRPE, RMRPE, rLRPE, rKHNPRPE read</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C06(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // This card uses the same comment-skipping prefixes as RPEM2.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Five fields are needed: an integer in column 0 followed by four floats. With four
            // fields the card is rejected, and IRPEME and the four float members all keep their
            // previous values.
            if (4 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.IRPEME = Utilities.ParseInt(fields[0], rpem.IRPEME);
                    rpem.PMRPE = Utilities.ParseFlt(fields[1], rpem.PMRPE);
                    rpem.RMRPE = Utilities.ParseFlt(fields[2], rpem.RMRPE);
                    rpem.rLRPE = Utilities.ParseFlt(fields[3], rpem.rLRPE);
                    rpem.rKHNPRPE = Utilities.ParseFlt(fields[4], rpem.rKHNPRPE);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // A short line logs with the same arguments as a parse exception, matching RPEM1
                // and RPEM5.
                InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM7)</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C07(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // This card uses the same comment-skipping prefixes as RPEM2.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Six float fields are required, indices 0 to 5. A seventh or later field is ignored,
            // and a line with five fields is rejected as a whole.
            if (5 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // The first three columns go to the rKHN members and the next three to the
                    // rKHP members, each in the order S, R, E.
                    rpem.rKHNRPS = Utilities.ParseFlt(fields[0], rpem.rKHNRPS);
                    rpem.rKHNRPR = Utilities.ParseFlt(fields[1], rpem.rKHNRPR);
                    rpem.rKHNRPE = Utilities.ParseFlt(fields[2], rpem.rKHNRPE);
                    rpem.rKHPRPS = Utilities.ParseFlt(fields[3], rpem.rKHPRPS);
                    rpem.rKHPRPR = Utilities.ParseFlt(fields[4], rpem.rKHPRPR);
                    rpem.rKHPRPE = Utilities.ParseFlt(fields[5], rpem.rKHPRPE);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // A short line is logged with third argument 1; an exception from the parse calls
                // uses 2.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM8)</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C08(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // The first prefix here is "C  " (C followed by two spaces). It already covers "C    "
            // and "C ---", so any line beginning with C and two spaces is skipped as a comment,
            // including "C  *" lines that RPEM2 through RPEM7 would parse.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C  ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Eight float fields are required. Columns 0 to 3 fill the RPS members and columns 4
            // to 7 fill the matching RPE members, in the same TP1, TP2, rKTP1, rKTP2 order.
            if (7 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.TP1RPS = Utilities.ParseFlt(fields[0], rpem.TP1RPS);
                    rpem.TP2RPS = Utilities.ParseFlt(fields[1], rpem.TP2RPS);
                    rpem.rKTP1RPS = Utilities.ParseFlt(fields[2], rpem.rKTP1RPS);
                    rpem.rKTP2RPS = Utilities.ParseFlt(fields[3], rpem.rKTP2RPS);
                    rpem.TP1RPE = Utilities.ParseFlt(fields[4], rpem.TP1RPE);
                    rpem.TP2RPE = Utilities.ParseFlt(fields[5], rpem.TP2RPE);
                    rpem.rKTP1RPE = Utilities.ParseFlt(fields[6], rpem.rKTP1RPE);
                    rpem.rKTP2RPE = Utilities.ParseFlt(fields[7], rpem.rKTP2RPE);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // Too few fields logs with third argument 1, as in most readers other than RPEM1,
                // RPEM5 and RPEM6.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }
        
        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM9)</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C09(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // The first prefix here is "C " (C followed by a single space), which includes "C  ",
            // "C    " and "C ---". So any line beginning with C and a space is skipped, while
            // "C'''", "C'--" and "CCCC*" lines still need their own prefixes.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Six float fields are required, indices 0 to 5. With exactly five fields the card is
            // rejected and HRPS through rISSOM are left unchanged.
            if (5 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.HRPS = Utilities.ParseFlt(fields[0], rpem.HRPS);
                    rpem.HOPT = Utilities.ParseFlt(fields[1], rpem.HOPT);
                    rpem.rKeRPE = Utilities.ParseFlt(fields[2], rpem.rKeRPE);
                    rpem.CChlRPE = Utilities.ParseFlt(fields[3], rpem.CChlRPE);
                    rpem.rISSOM = Utilities.ParseFlt(fields[4], rpem.rISSOM);
                    rpem.rISSOEM = Utilities.ParseFlt(fields[5], rpem.rISSOEM);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // A short line is logged with third argument 1; a parse exception is logged with
                // 2.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// <para>Reads cards for RPEM card group (RPEM10)</para>
        /// <para>iSTOXRPE, STOXS, STOXE read</para>
        /// </summary>
        /// <param name="wq">WaterQualityModule</param>
        /// <param name="fi">File stream</param>
        /// <param name="CardNo">card number</param>
        /// <param name="diag">diagnostic info</param>
        /// <returns></returns>
        public static void ReadCard_C10(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] fields;
            string tmp = "";
            int n = 0;

            string theInput = "";
            // This card uses the same comment-skipping prefixes as RPEM2.
            do
            {
                theInput = fi.ReadLine();
            } while (!fi.EndOfStream && (theInput.StartsWith("C    ")
                || theInput.StartsWith("C    ")
                || theInput.StartsWith("C'''")
                || theInput.StartsWith("C'--")
                || theInput.StartsWith("C ---")
                || theInput.StartsWith("CCCC*")));

            int numFields = InputUtilities.ParseDataLine(theInput, out fields, out tmp, true);
            // Three fields are needed: an integer in column 0 and floats in columns 1 and 2. For
            // example, a line with two fields is rejected, and iSTOXRPE, STOXS and STOXE all stay
            // as they were.
            if (2 < numFields)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // If the integer parse in column 0 throws, neither float is read, and the card
                    // is logged and not checked in.
                    rpem.iSTOXRPE = Utilities.ParseInt(fields[0], rpem.iSTOXRPE);
                    rpem.STOXS = Utilities.ParseFlt(fields[1], rpem.STOXS);
                    rpem.STOXE = Utilities.ParseFlt(fields[2], rpem.STOXE);
                }
                catch
                {
                    n++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                n++;
                // Too few fields logs with third argument 1, which is distinct from the exception
                // entry above.
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (n == 0)
            {
                InputWQRPEM.AddToCheckin(CardNo);
            }
        }
    }
}
