/*
 * Reads the water-quality cards C18 through C29 from a shared text stream and stores their values
 * in a WaterQualityModule. Each static reader skips lines that begin with any of six delimiters
 * from InputUtilities, splits the first other line with InputUtilities.ParseDataLine, and copies
 * the fields by position into named members of wq. Each reader consumes lines from the same
 * StreamReader, so the calls must follow the order in which the cards appear in the stream. A line
 * that yields too few fields is logged through InputMaster.AddToErrorLog with code 1, and an
 * exception while copying fields is logged with code 2. A card is recorded with
 * InputMaster.AddToCheckin only when neither error was logged.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// Reads card C18 by filling ten members whose names start with FP from positions 0 to 9 of
        /// one data line, in the order RP, LP, DP, IP, Rc, Rd, Rg, Lc, Ld, Lg.
        /// </summary>
        public static void ReadCard_C18(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            // num counts the errors logged for this card. Each branch below adds at most one, so
            // it ends as 0 or 1, and it alone decides whether the card is checked in.
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            // Lines that begin with any of the six delimiters are read and dropped, so comment and
            // header lines before the card are consumed here. If the stream runs out first, rstr
            // keeps the last line read, or stays empty when nothing was left, and that text still
            // goes to ParseDataLine.
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The value ParseDataLine returns must exceed 9 before split is indexed up to 9. A
            // return of 9 or less takes the else branch, logs code 1 and leaves all ten members
            // unchanged.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 9)
            {
                // Members are assigned one at a time. If a later call throws, the members already
                // set keep their new values and the rest keep their old ones, and the card is then
                // logged with code 2 rather than checked in.
                try
                {

                    // Each ParseFlt call receives the text at one position together with the
                    // member's current value as its second argument.
                    wq.FPRP = Utilities.ParseFlt(split[0], wq.FPRP);

                    wq.FPLP = Utilities.ParseFlt(split[1], wq.FPLP);

                    wq.FPDP = Utilities.ParseFlt(split[2], wq.FPDP);

                    wq.FPIP = Utilities.ParseFlt(split[3], wq.FPIP);

                    wq.FPRc = Utilities.ParseFlt(split[4], wq.FPRc);

                    wq.FPRd = Utilities.ParseFlt(split[5], wq.FPRd);

                    wq.FPRg = Utilities.ParseFlt(split[6], wq.FPRg);

                    wq.FPLc = Utilities.ParseFlt(split[7], wq.FPLc);

                    wq.FPLd = Utilities.ParseFlt(split[8], wq.FPLd);

                    wq.FPLg = Utilities.ParseFlt(split[9], wq.FPLg);

                }
                catch
                {
                    num++;
                    // The code 2 here separates a failure while copying fields from the short-line
                    // code 1 below. The second argument is 1 in both calls.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // A card that logged either error is not checked in, even though members set before a
            // failure keep their values.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C19 the same way as C18, but with seven fields at positions 0 to 6: six FP
        /// members ending in PM or m, then APCM.
        /// </summary>
        public static void ReadCard_C19(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            // This is the same delimiter skip as in C18, and it advances the shared stream to this
            // card's data line.
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // A return above 6 is needed to cover index 6. A return of 6 or less logs code 1 and
            // leaves all seven members as they were.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 6)
            {
                try
                {
                    wq.FPRPM = Utilities.ParseFlt(split[0], wq.FPRPM);

                    wq.FPLPM = Utilities.ParseFlt(split[1], wq.FPLPM);

                    wq.FPDPM = Utilities.ParseFlt(split[2], wq.FPDPM);

                    wq.FPIPM = Utilities.ParseFlt(split[3], wq.FPIPM);

                    wq.FPRm = Utilities.ParseFlt(split[4], wq.FPRm);

                    wq.FPLm = Utilities.ParseFlt(split[5], wq.FPLm);

                    // APCM is taken purely by position 6. A line with its values in another order
                    // would fill the wrong members without any error being logged.
                    wq.APCM = Utilities.ParseFlt(split[6], wq.APCM);

                }
                catch
                {
                    num++;
                    // Reached when a ParseFlt call throws. Members before the failing position
                    // have already been overwritten.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // The card is checked in only when num stayed 0.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C20, which has nine values at positions 0 to 8: four FPD members, four FPI
        /// members with the suffixes c, d, g, m, and then KPO4p.
        /// </summary>
        public static void ReadCard_C20(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The threshold of 8 guards index 8, the highest index read below. Adding a field here
            // would also require raising this number.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 8)
            {
                try
                {
                    wq.FPDc = Utilities.ParseFlt(split[0], wq.FPDc);

                    wq.FPDd = Utilities.ParseFlt(split[1], wq.FPDd);

                    wq.FPDg = Utilities.ParseFlt(split[2], wq.FPDg);

                    wq.FPDm = Utilities.ParseFlt(split[3], wq.FPDm);

                    wq.FPIc = Utilities.ParseFlt(split[4], wq.FPIc);

                    wq.FPId = Utilities.ParseFlt(split[5], wq.FPId);

                    wq.FPIg = Utilities.ParseFlt(split[6], wq.FPIg);

                    wq.FPIm = Utilities.ParseFlt(split[7], wq.FPIm);

                    // KPO4p comes last, from position 8, after the two blocks of four.
                    wq.KPO4p = Utilities.ParseFlt(split[8], wq.KPO4p);

                }
                catch
                {
                    num++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // Check-in follows the same rule as the other cards.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C21, which has nine values: KRP, KLP, KDP, the same three with an alg suffix,
        /// and then CPprm1 to CPprm3.
        /// </summary>
        public static void ReadCard_C21(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // A return above 8 is required. For example, a line that yields a return of 8 logs
            // code 1 and none of the nine members is touched.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 8)
            {
                try
                {
                    wq.KRP = Utilities.ParseFlt(split[0], wq.KRP);

                    wq.KLP = Utilities.ParseFlt(split[1], wq.KLP);

                    wq.KDP = Utilities.ParseFlt(split[2], wq.KDP);

                    // The alg members at positions 3 to 5 follow the same R, L, D order as the
                    // three members before them.
                    wq.KRPalg = Utilities.ParseFlt(split[3], wq.KRPalg);

                    wq.KLPalg = Utilities.ParseFlt(split[4], wq.KLPalg);

                    wq.KDPalg = Utilities.ParseFlt(split[5], wq.KDPalg);

                    // CPprm1, CPprm2 and CPprm3 are read from positions 6, 7 and 8 in that order.
                    wq.CPprm1 = Utilities.ParseFlt(split[6], wq.CPprm1);

                    wq.CPprm2 = Utilities.ParseFlt(split[7], wq.CPprm2);

                    wq.CPprm3 = Utilities.ParseFlt(split[8], wq.CPprm3);

                }
                catch
                {
                    num++;
                    // Logged with code 2 when a conversion throws partway through the nine
                    // assignments.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C22, which has C18's layout with FN members in place of FP ones: ten values
        /// at positions 0 to 9 with the same suffix order.
        /// </summary>
        public static void ReadCard_C22(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // As in C18, the return must exceed 9 before indices 0 to 9 are read.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 9)
            {
                try
                {

                    wq.FNRP = Utilities.ParseFlt(split[0], wq.FNRP);

                    wq.FNLP = Utilities.ParseFlt(split[1], wq.FNLP);

                    wq.FNDP = Utilities.ParseFlt(split[2], wq.FNDP);

                    wq.FNIP = Utilities.ParseFlt(split[3], wq.FNIP);

                    wq.FNRc = Utilities.ParseFlt(split[4], wq.FNRc);

                    wq.FNRd = Utilities.ParseFlt(split[5], wq.FNRd);

                    wq.FNRg = Utilities.ParseFlt(split[6], wq.FNRg);

                    wq.FNLc = Utilities.ParseFlt(split[7], wq.FNLc);

                    wq.FNLd = Utilities.ParseFlt(split[8], wq.FNLd);

                    wq.FNLg = Utilities.ParseFlt(split[9], wq.FNLg);

                }
                catch
                {
                    // On an exception, the FN members read before the failing position keep their
                    // new values.
                    num++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // The card is checked in only if neither error branch ran.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C23, the FN counterpart of C19 with only six fields. There is no seventh
        /// value here to match C19's APCM.
        /// </summary>
        public static void ReadCard_C23(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The threshold is 5 here against 6 in C19, matching the one field less. Indices 0 to
            // 5 are read.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 5)
            {
                try
                {
                    wq.FNRPM = Utilities.ParseFlt(split[0], wq.FNRPM);

                    wq.FNLPM = Utilities.ParseFlt(split[1], wq.FNLPM);

                    wq.FNDPM = Utilities.ParseFlt(split[2], wq.FNDPM);

                    wq.FNIPM = Utilities.ParseFlt(split[3], wq.FNIPM);

                    wq.FNRm = Utilities.ParseFlt(split[4], wq.FNRm);

                    // FNLm from position 5 is the last value taken from this card.
                    wq.FNLm = Utilities.ParseFlt(split[5], wq.FNLm);

                }
                catch
                {
                    num++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                // Code 1 is logged when the return is 5 or less.
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C24, the longest card here at twelve fields: eight FND and FNI members at
        /// positions 0 to 7, then four ANC members at positions 8 to 11.
        /// </summary>
        public static void ReadCard_C24(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The threshold of 11 guards index 11. A return of 11 or less logs code 1 and leaves
            // all twelve members as they were.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 11)
            {
                try
                {
                    wq.FNDc = Utilities.ParseFlt(split[0], wq.FNDc);

                    wq.FNDd = Utilities.ParseFlt(split[1], wq.FNDd);

                    wq.FNDg = Utilities.ParseFlt(split[2], wq.FNDg);

                    wq.FNDm = Utilities.ParseFlt(split[3], wq.FNDm);

                    wq.FNIc = Utilities.ParseFlt(split[4], wq.FNIc);

                    wq.FNId = Utilities.ParseFlt(split[5], wq.FNId);

                    wq.FNIg = Utilities.ParseFlt(split[6], wq.FNIg);

                    wq.FNIm = Utilities.ParseFlt(split[7], wq.FNIm);

                    // The four ANC values follow the FN block, and their suffix order c, d, g, m
                    // matches that of the FND and FNI members above.
                    wq.ANCc = Utilities.ParseFlt(split[8], wq.ANCc);

                    wq.ANCd = Utilities.ParseFlt(split[9], wq.ANCd);

                    wq.ANCg = Utilities.ParseFlt(split[10], wq.ANCg);

                    wq.ANCm = Utilities.ParseFlt(split[11], wq.ANCm);

                }
                catch
                {
                    // A throw at any of the twelve positions stops the remaining assignments and
                    // counts as the card's single error.
                    num++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C25, which has seven values at positions 0 to 6 from ANDC through Knit2.
        /// </summary>
        public static void ReadCard_C25(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // A return above 6 is needed for index 6.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 6)
            {
                try
                {

                    wq.ANDC = Utilities.ParseFlt(split[0], wq.ANDC);

                    wq.rNitM = Utilities.ParseFlt(split[1], wq.rNitM);

                    wq.KHNitDO = Utilities.ParseFlt(split[2], wq.KHNitDO);

                    wq.KHNitN = Utilities.ParseFlt(split[3], wq.KHNitN);

                    wq.TNit = Utilities.ParseFlt(split[4], wq.TNit);

                    // KNit1 and Knit2 are separate members that differ only in letter case.
                    // Position 5 goes to the first and position 6 to the second.
                    wq.KNit1 = Utilities.ParseFlt(split[5], wq.KNit1);

                    wq.Knit2 = Utilities.ParseFlt(split[6], wq.Knit2);

                }
                catch
                {
                    num++;
                    // Logged with code 2 when a conversion throws. Members set before the failure
                    // stay changed.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                // Error code 1 is logged when the line had too few columns.
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // Check-in happens only when num is still 0.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C26, which has six values at positions 0 to 5: KRN, KLN, KDN and their alg
        /// counterparts, in the same pattern as the first six fields of C21 with N in place of P.
        /// </summary>
        public static void ReadCard_C26(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The threshold of 5 covers indices 0 to 5. A return of 5 or less logs code 1.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 5)
            {
                try
                {

                    wq.KRN = Utilities.ParseFlt(split[0], wq.KRN);

                    wq.KLN = Utilities.ParseFlt(split[1], wq.KLN);

                    wq.KDN = Utilities.ParseFlt(split[2], wq.KDN);

                    wq.KRNalg = Utilities.ParseFlt(split[3], wq.KRNalg);

                    wq.KLNalg = Utilities.ParseFlt(split[4], wq.KLNalg);

                    // KDNalg at position 5 is the last field of this card.
                    wq.KDNalg = Utilities.ParseFlt(split[5], wq.KDNalg);
                }
                catch
                {
                    num++;
                    // An exception during any of the six assignments ends up here with code 2.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


        /// <summary>
        /// Reads card C27, which has nine values at positions 0 to 8, from FSPP through KTSUA.
        /// </summary>
        public static void ReadCard_C27(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The return must exceed 8 before index 8 is read.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 8)
            {
                try
                {

                    wq.FSPP = Utilities.ParseFlt(split[0], wq.FSPP);

                    wq.FSIP = Utilities.ParseFlt(split[1], wq.FSIP);

                    wq.FSPd = Utilities.ParseFlt(split[2], wq.FSPd);

                    wq.FSId = Utilities.ParseFlt(split[3], wq.FSId);

                    wq.ASCd = Utilities.ParseFlt(split[4], wq.ASCd);

                    wq.KSAp = Utilities.ParseFlt(split[5], wq.KSAp);

                    wq.KSU = Utilities.ParseFlt(split[6], wq.KSU);

                    // TRSUA and KTSUA come from positions 7 and 8, the last two fields of this
                    // card.
                    wq.TRSUA = Utilities.ParseFlt(split[7], wq.TRSUA);

                    wq.KTSUA = Utilities.ParseFlt(split[8], wq.KTSUA);
                }
                catch
                {
                    num++;
                    // Logged with code 2, and the card is then not checked in.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }

        }


        /// <summary>
        /// Reads card C28, which has ten values at positions 0 to 9, from AOCR through AOCRrm.
        /// After reading them it also copies three existing members of wq into KineticZones.
        /// </summary>
        public static void ReadCard_C28(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // A return above 9 is required for index 9. A shorter line logs code 1, and the
            // KineticZones copies below are skipped as well.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 9)
            {
                try
                {

                    wq.AOCR = Utilities.ParseFlt(split[0], wq.AOCR);

                    wq.AONT = Utilities.ParseFlt(split[1], wq.AONT);

                    wq.KRO = Utilities.ParseFlt(split[2], wq.KRO);

                    wq.KTR = Utilities.ParseFlt(split[3], wq.KTR);

                    wq.KHCOD = Utilities.ParseFlt(split[4], wq.KHCOD);

                    wq.KCD = Utilities.ParseFlt(split[5], wq.KCD);

                    wq.TRCOD = Utilities.ParseFlt(split[6], wq.TRCOD);

                    wq.KTCOD = Utilities.ParseFlt(split[7], wq.KTCOD);

                    // AOCRpm and AOCRrm come from positions 8 and 9 and close out the data read
                    // from this line.
                    wq.AOCRpm = Utilities.ParseFlt(split[8], wq.AOCRpm);

                    wq.AOCRrm = Utilities.ParseFlt(split[9], wq.AOCRrm);

                    // Column 0 of rows 0, 3 and 4 of KineticZones is filled from IWQKA, ReaAdj and
                    // KDC, none of which is read from this line. The copies therefore use whatever
                    // values wq already held. They sit inside the try, so they run only when all
                    // ten conversions above completed without throwing.
                    wq.KineticZones[0, 0] = wq.IWQKA;
                    wq.KineticZones[3, 0] = wq.ReaAdj;
                    wq.KineticZones[4, 0] = wq.KDC;

                }
                catch
                {
                    num++;
                    // Any exception, including one from the KineticZones assignments, is logged
                    // here with code 2.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // The card is checked in only when num is 0, which also means the three KineticZones
            // copies were made.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }

        }


        /// <summary>
        /// Reads card C29, which has eight values at positions 0 to 7, from KHbmf through TFCB.
        /// </summary>
        public static void ReadCard_C29(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int num = 0;

            /**Only look for data if the current stream is not at the end.**/
            string rstr = "";
            while (!fi.EndOfStream)
            {
                /**This is the data we are trying to extract**/
                rstr = fi.ReadLine();
                /**A line that doesn't define a comment means the data is read **/
                if (!(rstr.StartsWith(InputUtilities.CardDelim) ||
                    rstr.StartsWith(InputUtilities.MetaDelim) ||
                    rstr.StartsWith(InputUtilities.EDelim) ||
                    rstr.StartsWith(InputUtilities.GDelim) ||
                    rstr.StartsWith(InputUtilities.CDelim) ||
                    rstr.StartsWith(InputUtilities.MDelim)))
                    break;
            }
            // The threshold of 7 guards index 7. A return of 7 or less logs code 1 and leaves all
            // eight members unchanged.
            if (InputUtilities.ParseDataLine(rstr, out string[] split, out _, true) > 7)
            {
                try
                {
                    wq.KHbmf = Utilities.ParseFlt(split[0], wq.KHbmf);

                    wq.BFTAM = Utilities.ParseFlt(split[1], wq.BFTAM);

                    wq.Ttam = Utilities.ParseFlt(split[2], wq.Ttam);

                    wq.Ktam = Utilities.ParseFlt(split[3], wq.Ktam);

                    wq.TAMdmx = Utilities.ParseFlt(split[4], wq.TAMdmx);

                    wq.Kdotam = Utilities.ParseFlt(split[5], wq.Kdotam);

                    // KFCB and TFCB come from positions 6 and 7, the last fields read in this
                    // group of cards.
                    wq.KFCB = Utilities.ParseFlt(split[6], wq.KFCB);

                    wq.TFCB = Utilities.ParseFlt(split[7], wq.TFCB);

                }
                catch
                {
                    // Code 2 follows the same partial-update rule as in the other readers: earlier
                    // members keep their new values.
                    num++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                num++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }


            // Check-in follows the same rule as for the other cards.
            if (num == 0)
            {
                //No errors
                InputMaster.AddToCheckin(cardNo);

            }
        }


    }
}
