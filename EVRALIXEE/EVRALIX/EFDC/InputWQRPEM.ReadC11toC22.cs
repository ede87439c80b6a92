/*
 * Reads a run of single-line input cards, C11 through C22, from a shared StreamReader and stores
 * their numbers as floating-point fields on the RPEM part of a water quality module. Every reader
 * follows the same path. It passes over lines that start with certain card prefixes, splits the
 * first other line with InputUtilities.ParseDataLine, converts each item with Utilities.ParseFlt
 * and writes it into a fixed field. Each call leaves the reader just past the line it used, so the
 * methods depend on being called in the order the cards appear in the stream. Too few items or an
 * exception during conversion is logged through InputMaster.AddToErrorLog with the card number and
 * diagnostic object, while a clean read records the card with AddToCheckin.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class InputWQRPEM : IDisposable
    {
        #region "C11 Card"
        /// <summary>
        /// Takes the next non-header line as the C11 data line and fills eight RPEM fields from it,
        /// in the order TR1RPS, TR2RPS, rKTR1RPS, rKTR2RPS, TR1RPR, TR2RPR, rKTR1RPR and rKTR2RPR.
        /// </summary>
        public static void ReadCard_C11(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            // Errors ends at 0 or 1, because at most one of the two failure branches below runs;
            // it decides whether the card is checked in.
            int Errors = 0;
            string fileline = "";
            // The body runs before the test, so every call reads at least one line. Reading goes
            // on while the stream has more text and the line starts with C11 to C16, which passes
            // over header lines. If the stream ends first, the last line read is kept even if it
            // is a header, and it goes to the parser as data.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16")));

            // The highest index read below is 7, so the returned count must be at least 8. A line
            // of eight numbers passes; a line of seven takes the else branch, logs code 1,2's
            // sibling 1,1 and leaves every field as it was.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    // All eight results are written through m, taken from wq.RPEM; wq itself is
                    // not reassigned even though it is passed by ref.
                    RPEMModule m = wq.RPEM;
                    // ParseFlt gets each item's text together with the field's current value;
                    // items[0] maps to TR1RPS, and the rest follow in file order.
                    m.TR1RPS = Utilities.ParseFlt(items[0], m.TR1RPS);
                    m.TR2RPS = Utilities.ParseFlt(items[1], m.TR2RPS);
                    m.rKTR1RPS = Utilities.ParseFlt(items[2], m.rKTR1RPS);
                    m.rKTR2RPS = Utilities.ParseFlt(items[3], m.rKTR2RPS);
                    m.TR1RPR = Utilities.ParseFlt(items[4], m.TR1RPR);
                    m.TR2RPR = Utilities.ParseFlt(items[5], m.TR2RPR);
                    m.rKTR1RPR = Utilities.ParseFlt(items[6], m.rKTR1RPR);
                    m.rKTR2RPR = Utilities.ParseFlt(items[7], m.rKTR2RPR);
                }
                catch
                {
                    // Reached when any assignment throws. The assignments run in sequence, so
                    // fields set before the failing item keep their new values and later ones keep
                    // their old values; the card is logged with code 1,2 rather than 1,1.
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // The card is recorded as read only if the line had enough items and every assignment
            // finished.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C12 Card"
        /// <summary>
        /// Reads the C12 data line into four fields: TR1RPE and TR2RPE from items 0 and 1, then
        /// rKTR1RPE and rKTR2RPE from items 2 and 3.
        /// </summary>
        public static void ReadCard_C12(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Skips the same C11 to C16 prefixes as the C11 reader, so any such header lines left
            // before this card's data are passed over as well.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16")));

            // Four items are needed here, so a return of 3 or less is an error; any fifth or later
            // item is not read.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 3)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.TR1RPE = Utilities.ParseFlt(items[0], m.TR1RPE);
                    m.TR2RPE = Utilities.ParseFlt(items[1], m.TR2RPE);
                    m.rKTR1RPE = Utilities.ParseFlt(items[2], m.rKTR1RPE);
                    m.rKTR2RPE = Utilities.ParseFlt(items[3], m.rKTR2RPE);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // As in the other readers, a logged error means AddToCheckin is not called for CardNo.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C13 Card"
        /// <summary>
        /// Reads six C13 values from one line, in the order FCRrps, FCLrps, FCDrps, FCRLrps,
        /// FCLLrps and FCDLrps.
        /// </summary>
        public static void ReadCard_C13(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16")));

            // At least six items are required because indexes 0 to 5 are read. For example, a
            // five-item line returns 5, fails 5 > 5 and is logged with code 1,1.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 5)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FCRrps = Utilities.ParseFlt(items[0], m.FCRrps);
                    m.FCLrps = Utilities.ParseFlt(items[1], m.FCLrps);
                    m.FCDrps = Utilities.ParseFlt(items[2], m.FCDrps);
                    m.FCRLrps = Utilities.ParseFlt(items[3], m.FCRLrps);
                    m.FCLLrps = Utilities.ParseFlt(items[4], m.FCLLrps);
                    m.FCDLrps = Utilities.ParseFlt(items[5], m.FCDLrps);
                }
                catch
                {
                    // If an exception occurs midway, say on items[3], FCRrps, FCLrps and FCDrps
                    // are already updated, the last three fields stay unchanged, and the check-in
                    // is blocked.
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C14 Card"
        /// <summary>
        /// Reads the C14 line into the six FC fields with the rpr suffix, using the same layout and
        /// six-item minimum as C13.
        /// </summary>
        public static void ReadCard_C14(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16")));

            // Same threshold as C13: indexes 0 to 5 must exist, so the count has to exceed 5.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 5)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FCRrpr = Utilities.ParseFlt(items[0], m.FCRrpr);
                    m.FCLrpr = Utilities.ParseFlt(items[1], m.FCLrpr);
                    m.FCDrpr = Utilities.ParseFlt(items[2], m.FCDrpr);
                    m.FCRLrpr = Utilities.ParseFlt(items[3], m.FCRLrpr);
                    m.FCLLrpr = Utilities.ParseFlt(items[4], m.FCLLrpr);
                    m.FCDLrpr = Utilities.ParseFlt(items[5], m.FCDLrpr);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C15 Card"
        /// <summary>
        /// Reads the C15 line into the six FC fields with the rpe suffix; the layout, skip prefixes
        /// and error codes match the C13 and C14 readers.
        /// </summary>
        public static void ReadCard_C15(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16")));

            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 5)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FCRrpe = Utilities.ParseFlt(items[0], m.FCRrpe);
                    m.FCLrpe = Utilities.ParseFlt(items[1], m.FCLrpe);
                    m.FCDrpe = Utilities.ParseFlt(items[2], m.FCDrpe);
                    m.FCRLrpe = Utilities.ParseFlt(items[3], m.FCRLrpe);
                    m.FCLLrpe = Utilities.ParseFlt(items[4], m.FCLLrpe);
                    m.FCDLrpe = Utilities.ParseFlt(items[5], m.FCDLrpe);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // Check-in uses the CardNo passed in by the caller rather than a fixed C15 string, so
            // the recorded name is whatever the caller supplies.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C16 Card"
        /// <summary>
        /// Reads three C16 values into FCRLrpd, FCLLrpd and FCDLrpd; the line needs only three
        /// items.
        /// </summary>
        public static void ReadCard_C16(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Unlike the C11 to C15 readers, this loop also passes over lines starting with C17,
            // so a C17 header met here does not reach the parser.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C17")));

            // Indexes 0 to 2 are read, so the count must be 3 or more; a two-item line fails 2 > 2
            // and is logged with code 1,1.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 2)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FCRLrpd = Utilities.ParseFlt(items[0], m.FCRLrpd);
                    m.FCLLrpd = Utilities.ParseFlt(items[1], m.FCLLrpd);
                    m.FCDLrpd = Utilities.ParseFlt(items[2], m.FCDLrpd);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C17 Card"
        /// <summary>
        /// Reads eight C17 values: items 0 to 3 go into FPRrps, FPLrps, FPDrps and FPIrps, and
        /// items 4 to 7 into FPRLrps, FPLLrps, FPDLrps and FPILrps.
        /// </summary>
        public static void ReadCard_C17(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // The file reader hands this method card C18, so a further line starting with C18 is
            // skipped here as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C18")));

            // The skip set here is C11 to C16 plus C18, so any other line, including one starting
            // with C17, becomes the data line. Eight items are needed because index 7 is read.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FPRrps = Utilities.ParseFlt(items[0], m.FPRrps);
                    m.FPLrps = Utilities.ParseFlt(items[1], m.FPLrps);
                    m.FPDrps = Utilities.ParseFlt(items[2], m.FPDrps);
                    m.FPIrps = Utilities.ParseFlt(items[3], m.FPIrps);
                    m.FPRLrps = Utilities.ParseFlt(items[4], m.FPRLrps);
                    m.FPLLrps = Utilities.ParseFlt(items[5], m.FPLLrps);
                    m.FPDLrps = Utilities.ParseFlt(items[6], m.FPDLrps);
                    m.FPILrps = Utilities.ParseFlt(items[7], m.FPILrps);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // Check-in follows only a read with no logged error, the same rule as the earlier
            // cards.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C18 Card"
        /// <summary>
        /// Reads eight C18 values into the FP fields with the rpr suffix, in the same item order as
        /// C17.
        /// </summary>
        public static void ReadCard_C18(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Lines starting with C11 to C16 or C19 are skipped; the file reader hands this method
            // card C19, so a further line starting with C19 is taken as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C19")));

            // The eight-item minimum guards items[7]; a line with fewer numbers leaves all eight
            // rpr-suffixed FP fields untouched.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FPRrpr = Utilities.ParseFlt(items[0], m.FPRrpr);
                    m.FPLrpr = Utilities.ParseFlt(items[1], m.FPLrpr);
                    m.FPDrpr = Utilities.ParseFlt(items[2], m.FPDrpr);
                    m.FPIrpr = Utilities.ParseFlt(items[3], m.FPIrpr);
                    m.FPRLrpr = Utilities.ParseFlt(items[4], m.FPRLrpr);
                    m.FPLLrpr = Utilities.ParseFlt(items[5], m.FPLLrpr);
                    m.FPDLrpr = Utilities.ParseFlt(items[6], m.FPDLrpr);
                    m.FPILrpr = Utilities.ParseFlt(items[7], m.FPILrpr);
                }
                catch
                {
                    // When this runs, the fields before the first item whose assignment throws are
                    // already set, so a partly updated card can sit alongside an error log entry.
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C19 Card"
        /// <summary>
        /// Reads eight C19 values into the FP fields with the rpe suffix, in the same order as C17
        /// and C18.
        /// </summary>
        public static void ReadCard_C19(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Lines starting with C11 to C16 or C20 are skipped; the file reader hands this method
            // card C20, so a further line starting with C20 is taken as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C20")));

            // Index 7 is the last one read, so the count has to be 8 or more.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FPRrpe = Utilities.ParseFlt(items[0], m.FPRrpe);
                    m.FPLrpe = Utilities.ParseFlt(items[1], m.FPLrpe);
                    m.FPDrpe = Utilities.ParseFlt(items[2], m.FPDrpe);
                    m.FPIrpe = Utilities.ParseFlt(items[3], m.FPIrpe);
                    m.FPRLrpe = Utilities.ParseFlt(items[4], m.FPRLrpe);
                    m.FPLLrpe = Utilities.ParseFlt(items[5], m.FPLLrpe);
                    m.FPDLrpe = Utilities.ParseFlt(items[6], m.FPDLrpe);
                    m.FPILrpe = Utilities.ParseFlt(items[7], m.FPILrpe);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C20 Card"
        /// <summary>
        /// Reads four C20 values into FPRLrpd, FPLLrpd, FPDLrpd and FPILrpd; it is the only FP
        /// reader that needs just four items.
        /// </summary>
        public static void ReadCard_C20(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Lines starting with C11 to C16 or C21 are skipped; the file reader hands this method
            // card C21, so a further line starting with C21 is taken as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C21")));

            // A line of four numbers returns 4 and passes 4 > 3; a line of three fails and is
            // logged with code 1,1.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 3)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FPRLrpd = Utilities.ParseFlt(items[0], m.FPRLrpd);
                    m.FPLLrpd = Utilities.ParseFlt(items[1], m.FPLLrpd);
                    m.FPDLrpd = Utilities.ParseFlt(items[2], m.FPDLrpd);
                    m.FPILrpd = Utilities.ParseFlt(items[3], m.FPILrpd);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C21 Card"
        /// <summary>
        /// Reads eight C21 values into the FN fields with the rps suffix: FNRrps, FNLrps, FNDrps
        /// and FNIrps, then FNRLrps, FNLLrps, FNDLrps and FNILrps.
        /// </summary>
        public static void ReadCard_C21(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Lines starting with C11 to C16 or C22 are skipped; the file reader hands this method
            // card C22, so a further line starting with C22 is taken as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C22")));

            // As with the other eight-value cards, indexes 0 to 7 must all exist before any field
            // is written.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FNRrps = Utilities.ParseFlt(items[0], m.FNRrps);
                    m.FNLrps = Utilities.ParseFlt(items[1], m.FNLrps);
                    m.FNDrps = Utilities.ParseFlt(items[2], m.FNDrps);
                    m.FNIrps = Utilities.ParseFlt(items[3], m.FNIrps);
                    m.FNRLrps = Utilities.ParseFlt(items[4], m.FNRLrps);
                    m.FNLLrps = Utilities.ParseFlt(items[5], m.FNLLrps);
                    m.FNDLrps = Utilities.ParseFlt(items[6], m.FNDLrps);
                    m.FNILrps = Utilities.ParseFlt(items[7], m.FNILrps);
                }
                catch
                {
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // Check-in runs only when Errors is still 0 after both the count test and the
            // assignments.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion

        #region "C22 Card"
        /// <summary>
        /// Reads eight C22 values into the FN fields with the rpr suffix, in the same order as C21.
        /// </summary>
        public static void ReadCard_C22(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] items;
            string comment = "";
            int Errors = 0;
            string fileline = "";
            // Lines starting with C11 to C16 or C23 are skipped; the file reader hands this method
            // card C23, so a further line starting with C23 is taken as a header.
            do
            {
                fileline = fi.ReadLine();
            } while (!fi.EndOfStream && (fileline.StartsWith("C11") || fileline.StartsWith("C12") || fileline.StartsWith("C13") || fileline.StartsWith("C14") || fileline.StartsWith("C15") || fileline.StartsWith("C16") || fileline.StartsWith("C23")));

            // Eight items are needed because items[7] is read into FNILrpr.
            if (InputUtilities.ParseDataLine(fileline, out items, out comment) > 7)
            {
                try
                {
                    RPEMModule m = wq.RPEM;
                    m.FNRrpr = Utilities.ParseFlt(items[0], m.FNRrpr);
                    m.FNLrpr = Utilities.ParseFlt(items[1], m.FNLrpr);
                    m.FNDrpr = Utilities.ParseFlt(items[2], m.FNDrpr);
                    m.FNIrpr = Utilities.ParseFlt(items[3], m.FNIrpr);
                    m.FNRLrpr = Utilities.ParseFlt(items[4], m.FNRLrpr);
                    m.FNLLrpr = Utilities.ParseFlt(items[5], m.FNLLrpr);
                    m.FNDLrpr = Utilities.ParseFlt(items[6], m.FNDLrpr);
                    m.FNILrpr = Utilities.ParseFlt(items[7], m.FNILrpr);
                }
                catch
                {
                    // Logs code 1,2 for an exception during conversion or assignment, as opposed
                    // to code 1,1 for too few items.
                    Errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                Errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }

            // The last check-in of this group; like the others, it runs only when Errors is still
            // 0.
            if (Errors == 0) AddToCheckin(CardNo);
        }
        #endregion
    }
}
