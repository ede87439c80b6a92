/*
 * Reads the header cards of an EFDC water-quality input file into the model's WaterQualityModule,
 * and lists the card identifiers with their header strings. WaterQualityCards builds the ordered
 * card list. Each ReadCard method advances the shared StreamReader past comment lines, splits the
 * first data line with InputUtilities.ParseDataLine, checks the column count and parses fixed
 * positions into module fields. It then records either an error through InputMaster.AddToErrorLog
 * or success through InputMaster.AddToCheckin. All readers consume lines from the same stream, so
 * the order of calls decides which line each one parses; ReadCard_C02 sets NWQV and NWQZ, which
 * ReadCard_C02A and ReadCard_C04 then use for the column count and an array size.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{

    /// <summary>
    /// EFDC 3DWC Native Model Water Quality Parameter Input Class
    /// </summary>
    public partial class InputWQ3DWC : IDisposable
    {
        private static string cardText;

        /// <summary>The separator line each card header of the file begins with (a comment line).</summary>
        internal static readonly string CardSeparator = Constants.STR_CARD_SEPARATOR;

        #region Public Methods

        /// <summary>
        /// WQ Model Card Header Strings
        /// </summary>
        public static List<InputCard> WaterQualityCards()
        {
            // Cards are added in file order, C1 to C51 with C2A placed right after C2, giving 52
            // entries.
            var cards = new List<InputCard>();

            InputCard.AddCard(cards, "C1", CardHeader_C1);
            InputCard.AddCard(cards, "C2", CardHeader_C2);
            InputCard.AddCard(cards, "C2A", CardHeader_C2A);
            InputCard.AddCard(cards, "C3", CardHeader_C3);
            InputCard.AddCard(cards, "C4", CardHeader_C4);
            InputCard.AddCard(cards, "C5", CardHeader_C5);
            InputCard.AddCard(cards, "C6", CardHeader_C6);
            InputCard.AddCard(cards, "C7", CardHeader_C7);
            InputCard.AddCard(cards, "C8", CardHeader_C8);
            InputCard.AddCard(cards, "C9", CardHeader_C9);
            InputCard.AddCard(cards, "C10", CardHeader_C10);
            InputCard.AddCard(cards, "C11", CardHeader_C11);
            InputCard.AddCard(cards, "C12", CardHeader_C12);
            InputCard.AddCard(cards, "C13", CardHeader_C13);
            InputCard.AddCard(cards, "C14", CardHeader_C14);
            InputCard.AddCard(cards, "C15", CardHeader_C15);
            InputCard.AddCard(cards, "C16", CardHeader_C16);
            InputCard.AddCard(cards, "C17", CardHeader_C17);
            InputCard.AddCard(cards, "C18", CardHeader_C18);
            InputCard.AddCard(cards, "C19", CardHeader_C19);
            InputCard.AddCard(cards, "C20", CardHeader_C20);
            InputCard.AddCard(cards, "C21", CardHeader_C21);
            InputCard.AddCard(cards, "C22", CardHeader_C22);
            InputCard.AddCard(cards, "C23", CardHeader_C23);
            InputCard.AddCard(cards, "C24", CardHeader_C24);
            InputCard.AddCard(cards, "C25", CardHeader_C25);
            InputCard.AddCard(cards, "C26", CardHeader_C26);
            InputCard.AddCard(cards, "C27", CardHeader_C27);
            InputCard.AddCard(cards, "C28", CardHeader_C28);
            InputCard.AddCard(cards, "C29", CardHeader_C29);
            InputCard.AddCard(cards, "C30", CardHeader_C30);
            InputCard.AddCard(cards, "C31", CardHeader_C31);
            InputCard.AddCard(cards, "C32", CardHeader_C32);
            InputCard.AddCard(cards, "C33", CardHeader_C33);
            InputCard.AddCard(cards, "C34", CardHeader_C34);
            InputCard.AddCard(cards, "C35", CardHeader_C35);
            InputCard.AddCard(cards, "C36", CardHeader_C36);
            InputCard.AddCard(cards, "C37", CardHeader_C37);
            InputCard.AddCard(cards, "C38", CardHeader_C38);
            InputCard.AddCard(cards, "C39", CardHeader_C39);
            InputCard.AddCard(cards, "C40", CardHeader_C40);
            InputCard.AddCard(cards, "C41", CardHeader_C41);
            InputCard.AddCard(cards, "C42", CardHeader_C42);
            InputCard.AddCard(cards, "C43", CardHeader_C43);
            InputCard.AddCard(cards, "C44", CardHeader_C44);
            InputCard.AddCard(cards, "C45", CardHeader_C45);
            InputCard.AddCard(cards, "C46", CardHeader_C46);
            InputCard.AddCard(cards, "C47", CardHeader_C47);
            InputCard.AddCard(cards, "C48", CardHeader_C48);
            InputCard.AddCard(cards, "C49", CardHeader_C49);
            InputCard.AddCard(cards, "C50", CardHeader_C50);
            InputCard.AddCard(cards, "C51", CardHeader_C51);

            return cards;
        }
        #endregion


        #region Read WQ Input Cards

        #region WQ3DWC Super Class

        /// <summary>
        /// Takes the whole Model rather than only the module because the optional rescaling of
        /// WQKDPT reads model.Timing, and the final level check reads the model's EVRALIX and
        /// water-quality flags.
        /// </summary>
        public static void ReadCard_C02(ref Model model, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            WaterQualityModule wq = model.WQModule;

            string[] fields; string comment; string buf = "";
            int ierr = 0;
            bool reformat = false;

            do
            {

                buf = fi.ReadLine();

                // The marker text is searched for on every line read, comment lines included, and
                // once found the flag stays set for the rest of this card; IndexOf > 0 only
                // matches when the text does not start at the first character.
                if (buf.IndexOf("THESE VALUES WERE READ AS HOURS IN V8 - VIOLATION") > 0) {
                    reformat = true;
                }

            }
            // Lines are skipped while blank or starting with C, c, !, -, * or #, so a data line
            // cannot begin with a minus sign; at end of stream the last line read is parsed
            // whatever it holds.
            while
                (!fi.EndOfStream && (buf.Trim() == "" ||
                                     buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            // ParseDataLine splits the line into fields and a trailing comment and returns the
            // field count, which decides whether the card is accepted.
            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // With fewer than 12 columns the whole card is rejected and no field is touched.
            if (cols >= 12) //v8 has 12 items, v8.3 has 13
            {
                try
                {
                    // Fields are assigned in sequence, so if a later parse throws, the values
                    // already stored stay in the module even though the card is logged as failed.
                    wq.IWQLVL = Utilities.ParseInt(fields[0], wq.IWQLVL);
                    wq.NWQV = Utilities.ParseInt(fields[1], wq.NWQV);
                    wq.NWQZ = Utilities.ParseInt(fields[2], wq.NWQZ);
                    wq.NWQPS = Utilities.ParseInt(fields[3], wq.NWQPS);
                    wq.NWQTD = Utilities.ParseInt(fields[4], wq.NWQTD);
                    wq.NWQTS = Utilities.ParseInt(fields[5], wq.NWQTS);
                    wq.NTSWQV = Utilities.ParseInt(fields[6], wq.NTSWQV);
                    wq.NSMG = Utilities.ParseInt(fields[7], wq.NSMG);
                    wq.NSMZ = Utilities.ParseInt(fields[8], wq.NSMZ);
                    wq.NTSSMV = Utilities.ParseInt(fields[9], wq.NTSSMV);
                    wq.NSMTS = Utilities.ParseInt(fields[10], wq.NSMTS);
                    wq.WQKDPT = Utilities.ParseFlt(fields[11], wq.WQKDPT);
                    if (reformat) {
                        // When the marker was seen, WQKDPT is multiplied by TREF * NFLTMT /
                        // NTSPTC, evaluated left to right; for example TREF 3600, NFLTMT 1 and
                        // NTSPTC 1 turn a WQKDPT of 0.001 into 3.6.
                        wq.WQKDPT = (float)(model.Timing.TREF * model.Timing.NFLTMT / model.Timing.NTSPTC * wq.WQKDPT);
                    }
                    if (cols > 12)
                    {
                        // With exactly 12 columns ISRPEM is not assigned and keeps its previous
                        // value.
                        wq.ISRPEM = Utilities.ParseInt(fields[12], wq.ISRPEM);
                    }

                    // The cap runs after IWQLVL has been parsed, so an input level of 2 or higher
                    // becomes 1 only when all three conditions hold; levels 0 and 1 pass through
                    // unchanged.
                    if (model.IsEFDC_EVRALIX && model.IsWaterQualityOn && model.WQModule.IWQLVL > 1) {
                        model.WQModule.IWQLVL = 1; //revert to advection-diffusion
                    }

                }
                catch (Exception ex)
                {
                    string e = ex.Message;
                    ierr++;
                    // A parse failure is logged with a different code pair than a short line (1, 1
                    // below), and the raised ierr keeps the card out of the check-in.
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }

            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            // Only a card with no error is checked in, so a card that was logged is never also
            // marked as read.
            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        /// <summary>
        /// Reads one ISTRWQ value per state variable into wq.Classes, relying on NWQV as set by
        /// ReadCard_C02 beforehand.
        /// </summary>
        public static void ReadCard_C02A(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int ierr = 0;

            string[] fields; string comment; string buf = "";
            do
            {
                buf = fi.ReadLine();
            }
            // Unlike ReadCard_C02, this loop does not skip blank lines, so an empty line ends the
            // skip and is parsed as the data line.
            while
                (!fi.EndOfStream && (buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // The line needs at least NWQV columns and extra columns are ignored; with NWQV of 0
            // the check passes and nothing is assigned. Example: NWQV 3 and the line "1 0 1 0" set
            // three classes and leave the fourth value unused.
            if (cols >= wq.NWQV)
            {
                try
                {
                    for (int lv = 0; lv < wq.NWQV; lv++)
                    {
                        // Column lv maps to Classes[lv], so the first value on the line goes to
                        // class index 0.
                        wq.Classes[lv].ISTRWQ = Utilities.ParseInt(fields[lv], wq.Classes[lv].ISTRWQ);
                    }

                }
                catch
                {
                    ierr++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }

            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        public static void ReadCard_C03(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int ierr = 0;

            string[] fields; string comment; string buf = "";
            do
            {
                buf = fi.ReadLine();
            }
            // Same skip rule as ReadCard_C02A: a blank line ends the skip and becomes the data
            // line.
            while
                (!fi.EndOfStream && (buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // cols > 8 requires at least nine columns because index 8 (IWQVLIM) is the last one
            // read; index 4 is not assigned to any field here.
            if (cols > 8)
            {
                try
                {
                    wq.IWQDT = Utilities.ParseInt(fields[0], wq.IWQDT);
                    wq.IWQM = Utilities.ParseInt(fields[1], wq.IWQM);
                    wq.IWQBEN = Utilities.ParseInt(fields[2], wq.IWQBEN);
                    wq.IWQSI = Utilities.ParseInt(fields[3], wq.IWQSI);
                    wq.IWQSRP = Utilities.ParseInt(fields[5], wq.IWQSRP);
                    wq.IWQSTOX = Utilities.ParseInt(fields[6], wq.IWQSTOX);
                    wq.IWQKA = Utilities.ParseInt(fields[7], wq.IWQKA);
                    wq.IWQVLIM = Utilities.ParseInt(fields[8], wq.IWQVLIM);
                }
                catch
                {
                    ierr++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        public static void ReadCard_C04(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int ierr = 0;

            string[] fields; string comment; string buf = "";
            do
            {
                buf = fi.ReadLine();
            }
            while
                (!fi.EndOfStream && (buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // Index 0 is not read; IWQNC through IDNOTRVA come from indices 1 to 7, so eight
            // columns are needed.
            if (cols >= 8)
            {
                try
                {
                    wq.IWQNC = Utilities.ParseInt(fields[1], wq.IWQNC);
                    wq.IWQRST = Utilities.ParseInt(fields[2], wq.IWQRST);
                    wq.NDMWQ = Utilities.ParseInt(fields[3], wq.NDMWQ);
                    wq.LDMWQ = Utilities.ParseInt(fields[4], wq.LDMWQ);
                    wq.WQHRAVG = Utilities.ParseFlt(fields[5], wq.WQHRAVG);
                    wq.NDLTAVG = Utilities.ParseInt(fields[6], wq.NDLTAVG);
                    wq.IDNOTRVA = Utilities.ParseInt(fields[7], wq.IDNOTRVA);
                    // Sizes WQC47 as 7 by 2 by NWQZ + 1, using the zone count from ReadCard_C02;
                    // for example NWQZ 3 gives 7 x 2 x 4. An exception here is caught and logged
                    // like a parse error.
                    ArrayResize.Resize3D(ref wq.SD.WQC47, 7, 2, wq.NWQZ + 1);
                }
                catch
                {
                    ierr++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        public static void ReadCard_C05(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int ierr = 0;

            string[] fields; string comment; string buf = "";
            do
            {
                buf = fi.ReadLine();
            }
            while
                (!fi.EndOfStream && (buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // Nine columns are required because IWQZONES is read from index 8.
            if (cols >= 9)
            {
                try
                {
                    wq.IWQICI = Utilities.ParseInt(fields[0], wq.IWQICI);
                    wq.IWQAGR = Utilities.ParseInt(fields[1], wq.IWQAGR);
                    wq.IWQSTL = Utilities.ParseInt(fields[2], wq.IWQSTL);
                    wq.IWQSUN = Utilities.ParseInt(fields[3], wq.IWQSUN);
                    wq.IWQPSL = Utilities.ParseInt(fields[4], wq.IWQPSL);
                    wq.IWQNPL = Utilities.ParseInt(fields[5], wq.IWQNPL);
                    // ISDIURDO and WQDIUDT are given 0 instead of their current values as the
                    // second parse argument.
                    wq.ISDIURDO = Utilities.ParseInt(fields[6], 0);
                    // WQDIUDT is parsed as a float and then cast to int, which truncates toward
                    // zero: 2.7 is stored as 2 and -2.7 as -2.
                    wq.WQDIUDT = (int)Utilities.ParseFlt(fields[7], 0);
                    wq.IWQZONES = Utilities.ParseInt(fields[8], wq.IWQZONES);
                }
                catch
                {
                    ierr++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        public static void ReadCard_C06(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int ierr = 0;

            string[] fields; string comment; string buf = "";
            do
            {
                buf = fi.ReadLine();
            }
            while
                (!fi.EndOfStream && (buf.StartsWith("C") || buf.StartsWith("c") ||
                                     buf.StartsWith("!") || buf.StartsWith("-") ||
                                     buf.StartsWith("*") || buf.StartsWith("#")));

            int cols = InputUtilities.ParseDataLine(buf, out fields, out comment);

            // Eight columns are required because isCOMP is read from index 7.
            if (cols >= 8)
            {
                try
                {
                    wq.IWQTS = Utilities.ParseInt(fields[0], wq.IWQTS);
                    // The begin and end times are kept as doubles without truncation.
                    wq.TWQTSB = Utilities.ParseDbl(fields[1], wq.TWQTSB);
                    wq.TWQTSE = Utilities.ParseDbl(fields[2], wq.TWQTSE);
                    // WQTSDT is read as a double and truncated by the cast, so 1.9 becomes 1.
                    wq.WQTSDT = (int)Utilities.ParseDbl(fields[3], wq.WQTSDT);
                    wq.isWQAVG = Utilities.ParseInt(fields[4], wq.isWQAVG);
                    wq.isWQMIN = Utilities.ParseInt(fields[5], wq.isWQMIN);
                    wq.isWQMAX = Utilities.ParseInt(fields[6], wq.isWQMAX);
                    wq.isCOMP = Utilities.ParseInt(fields[7], wq.isCOMP);
                }
                catch
                {
                    ierr++;
                    InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
                }
            }
            else
            {
                ierr++;
                InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
            }

            if (ierr == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }

        }

        #endregion

        #endregion
    }

}
