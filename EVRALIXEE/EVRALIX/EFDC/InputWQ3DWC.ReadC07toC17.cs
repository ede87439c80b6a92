/*
 * Reads a run of water-quality input cards from an open text stream into a WaterQualityModule. C07
 * holds the time-series boundary cells and their index table, and C08 through C17 hold lists of
 * kinetic coefficients. Each reader skips lines that start with C or c, splits the first remaining
 * line into tokens, and assigns the tokens to fields by position once the token count reaches a
 * card-specific minimum. C08 to C17 log a short line or a conversion exception through
 * InputMaster.AddToErrorLog and call AddToCheckin only when nothing was logged; C07 does neither.
 * Every reader advances the shared stream, so the calls must follow the card order of the file.
 */
using System;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class used to read EFDC input file used for the Coupling cards C07 - C19.  This class provides all
    /// static methods for reading these cards, and the main work is done by the static methods.  The methods are
    /// public static and need to be called in order.  Input/Output string values are updated within the paramters
    /// and any variables that are updated are passed by reference.
    /// </summary>
    public partial class InputWQ3DWC: IDisposable
    {
        #region Methods
        /// <summary>
        /// Consumes lines only when IWQTS is at least one; otherwise the stream is left untouched
        /// for the next card. Each boundary takes two lines: the first holds I, J and the first
        /// indices, and the continuation line holds the rest. For example, with NTSWQV = 3, a first
        /// line "5 7 1 2" fills columns 0 and 1. A continuation line "3 4 9" then fills columns 2
        /// and 3 and drops the 9, because column 4 fails the bound.
        /// </summary>
        public static void ReadCard_C07(Model model, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            WaterQualityModule wq = model.WQModule;
            if (wq.IWQTS >= 1)
            {
                int Lval, Itest;
                string[] array;
                string comment;
                string s = String.Empty;

                // This line is already the first boundary line, so its tokens are reused for
                // boundary zero instead of being read again.
                s = fi.ReadLine(); //' 0 0    <-- Just 2 Zero's without comments

                //' This card is not always "optional" it depends on how many boundary conditions are specified
                while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
                {
                    // Only a line whose first character is C or c is skipped, so a line with a
                    // leading space counts as data. If the stream ends during the skip, the last
                    // comment line is what gets parsed.
                    s = fi.ReadLine();
                }

                //' Skip this card if not enough parameters could be found on the line
                Itest = InputUtilities.ParseDataLine(s, out array, out comment, true);
                //don't need to check Itest here because the indices checked are dependent upon it
                wq.WQTS_Ind = new int[wq.IWQTS, (wq.NWQV + 1)];

                // Clearing the list keeps cells from an earlier read from staying in front of the
                // rows about to be filled.
                wq.WQTS_Cells.Clear();

                // With one token or none, no boundary lines are read. WQTS_Ind stays a freshly
                // allocated table, WQTS_Cells stays empty, and IWQTS keeps its input value.
                if (Itest > 1) //then  ' This section of the input deck depends on the number of boundaries specified
                {
                    Cell C = null;
                    int cnt = 0;
                    for (int l = 0; l < wq.IWQTS; l++) //"IWQTS" is taken as the true count of associated boundaries specified in model
                    {
                        // Boundary zero was tokenised above from the line found after the comment
                        // skip, so only later boundaries read a new first line.
                        if (l > 0)
                        {
                            InputUtilities.ReadDataLine(fi, out array, out comment);
                        }
                        C = model.Grid.Cell(Utilities.ParseInt(array[0], 0), Utilities.ParseInt(array[1], 0));     //from C04
                        if (C != null)
                        {
                            // cnt grows only for found cells, so the rows stay packed. With IWQTS
                            // = 3 and the second cell missing, rows 0 and 1 hold the first and
                            // third boundaries, and IWQTS later becomes 2.
                            cnt += 1;
                            wq.WQTS_Cells.Add(C);
                            Lval = 0;
                            // Index tokens start after the two cell coordinates. Lval is the
                            // column and keeps counting into the continuation loop below, so both
                            // lines fill one continuous row.
                            for (int j = 2; j <= (array.Length - 1); j++)
                            {
                                // The element passed as the second argument is the zero the new
                                // array holds, because each row is written only once.
                                wq.WQTS_Ind[cnt - 1, Lval] = Utilities.ParseInt(array[j], wq.WQTS_Ind[cnt - 1, Lval]);
                                Lval += 1;
                            }
                            // Every boundary takes exactly two lines, the cell line and this
                            // continuation line. A cell that is not found still has its
                            // continuation line skipped below, so the stream stays aligned.
                            InputUtilities.ReadDataLine(fi, out array, out comment);
                            for (int j = 0; j <= (array.Length - 1); j++)
                            {
                                // Tokens beyond column NTSWQV are read but not stored, while Lval
                                // still advances past them.
                                if (Lval < wq.NTSWQV + 1)
                                {
                                    wq.WQTS_Ind[cnt - 1, Lval] = Utilities.ParseInt(array[j], wq.WQTS_Ind[cnt - 1, Lval]);
                                }
                                Lval += 1;
                            }
                        }
                        else
                        {
                            // A boundary whose cell is not found still owns a continuation line,
                            // which is read and dropped here.
                            InputUtilities.ReadDataLine(fi, out array, out comment);
                        }
                    }

                    // From here on, IWQTS counts only the boundaries whose cell was found. Rows of
                    // WQTS_Ind are filled in the same order as WQTS_Cells, so the row numbers
                    // match the positions in WQTS_Cells.
                    wq.IWQTS = cnt;

                }
            }
        }

        /// <summary>
        /// ReadCard Categories 07 through 17
        /// </summary>
        /// <param name="wq">WaterQualityModule object that gets updated with data read from the input deck.</param>
        /// <param name="fi">StreamReader object that is open and is placed at the appropriate position in file stream to read the card data</param>
        public static void ReadCard_C08(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            // The group size is set before any line is read, so it holds even when the card later
            // fails. It is 14 when NWQV exceeds 21 and 10 otherwise.
            wq.WQGroupsN[8] = 10;
            if (wq.NWQV > 21)
            {
                wq.WQGroupsN[8] += 4;
            }

            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            // Itest is the token count, and every threshold below is compared against it.
            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // The first nine tokens are the half-saturation constants and must all be present. A
            // tenth token sets STOX, and anything with fewer than nine tokens is logged as
            // insufficient entries.
            if (Itest >= 9)
            {
                try
                {
                    // Each field passes its own current value as the second argument of ParseFlt.
                    // If a parse throws partway through, the fields already assigned keep their
                    // new values and the rest keep their old ones.
                    wq.KHNc = Utilities.ParseFlt(Array[0], wq.KHNc);
                    wq.KHNd = Utilities.ParseFlt(Array[1], wq.KHNd);
                    wq.KHNg = Utilities.ParseFlt(Array[2], wq.KHNg);
                    wq.KHNm = Utilities.ParseFlt(Array[3], wq.KHNm);
                    wq.KHPc = Utilities.ParseFlt(Array[4], wq.KHPc);
                    wq.KHPd = Utilities.ParseFlt(Array[5], wq.KHPd);
                    wq.KHPg = Utilities.ParseFlt(Array[6], wq.KHPg);
                    wq.KHPm = Utilities.ParseFlt(Array[7], wq.KHPm);
                    wq.KHS = Utilities.ParseFlt(Array[8], wq.KHS);
                    if (Itest > 9)
                    {
                        wq.STOX = Utilities.ParseFlt(Array[9], wq.STOX);
                    }
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            // The CO2 constants at tokens 10 to 13 form a separate, optional block. A line of 9 to
            // 13 tokens leaves them unchanged and logs nothing for them, but a conversion failure
            // here adds a second logged error to any from the first block.
            if (Itest >= 14)
            {
                try
                {
                    wq.WQKHCO2C = Utilities.ParseFlt(Array[10], wq.WQKHCO2C);
                    wq.KHCO2D = Utilities.ParseFlt(Array[11], wq.KHCO2D);
                    wq.KHCO2G = Utilities.ParseFlt(Array[12], wq.KHCO2G);
                    wq.KHCO2M = Utilities.ParseFlt(Array[13], wq.KHCO2M);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }

            // The card is checked in only when neither block logged an error.
            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C09(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // There is no count check before the first two tokens. An index past the end throws,
            // falls into the catch, and is logged as a conversion error.
            try
            {
                wq.Model.KeTSS = Utilities.ParseDbl(Array[0], wq.Model.KeTSS);
                wq.KeChl = Utilities.ParseFlt(Array[1], wq.KeChl);

                // Two layouts are accepted. With 10 to 12 tokens the line has no KeChle or KeDOC
                // columns, so those are forced to 1.0 and 0.0 and the ratios start at token 2. A
                // line of 2 to 9 tokens sets only KeTSS and KeChl and logs nothing.
                if ((Itest >= 10) && (Itest < 13))
                {
                    wq.KeChle = 1.0f;
                    wq.KeDOC = 0.0f;
                    wq.CChlc = Utilities.ParseFlt(Array[2], wq.CChlc);
                    wq.CChld = Utilities.ParseFlt(Array[3], wq.CChld);
                    wq.CChlg = Utilities.ParseFlt(Array[4], wq.CChlg);
                    wq.CChlm = Utilities.ParseFlt(Array[5], wq.CChlm);
                    wq.DOPTc = Utilities.ParseFlt(Array[6], wq.DOPTc);
                    wq.DOPTd = Utilities.ParseFlt(Array[7], wq.DOPTd);
                    wq.DOPTg = Utilities.ParseFlt(Array[8], wq.DOPTg);
                    wq.DOPTm = Utilities.ParseFlt(Array[9], wq.DOPTm);
                    // Only the eleventh token is optional in the short layout. With 12 tokens,
                    // token 11 is ignored.
                    if (Itest >= 11)
                    {
                        wq.KePOC = Utilities.ParseFlt(Array[10], wq.KePOC);
                    }
                }
                else if (Itest >= 13)
                {
                    // In the full layout, tokens 2 to 4 are the extra extinction coefficients,
                    // which shifts the chlorophyll ratios to tokens 5 to 8 and the DOPT values to
                    // tokens 9 to 12.
                    wq.KeChle = Utilities.ParseFlt(Array[2], wq.KeChle);
                    wq.KePOC = Utilities.ParseFlt(Array[3], wq.KePOC);
                    wq.KeDOC = Utilities.ParseFlt(Array[4], wq.KeDOC);
                    // A zero or negative KeChle from the file is replaced, so the field is
                    // positive after any successful read of this layout.
                    if (wq.KeChle <= 0.0f)
                    {
                        wq.KeChle = 1.0f;    //  'kec is assumed 1.0 if not specified, and no hydrogen sulfide
                    }

                    wq.CChlc = Utilities.ParseFlt(Array[5], wq.CChlc);
                    wq.CChld = Utilities.ParseFlt(Array[6], wq.CChld);
                    wq.CChlg = Utilities.ParseFlt(Array[7], wq.CChlg);
                    wq.CChlm = Utilities.ParseFlt(Array[8], wq.CChlm);
                    wq.DOPTc = Utilities.ParseFlt(Array[9], wq.DOPTc);
                    wq.DOPTd = Utilities.ParseFlt(Array[10], wq.DOPTd);
                    wq.DOPTg = Utilities.ParseFlt(Array[11], wq.DOPTg);
                    wq.DOPTm = Utilities.ParseFlt(Array[12], wq.DOPTm);
                }

                // These floors run for every layout, including a line too short to set the ratios,
                // so any nonpositive ratio becomes 0.067. They are skipped only when a parse
                // throws first.
                if (wq.CChlc <= 0.0f) { wq.CChlc = 0.067f; }
                if (wq.CChld <= 0.0f) { wq.CChld = 0.067f; }
                if (wq.CChlg <= 0.0f) { wq.CChlg = 0.067f; }
                if (wq.CChlm <= 0.0f) { wq.CChlm = 0.067f; }
            }
            catch
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
            }

            // Only a card that raised no exception is checked in; a short line that takes neither
            // layout branch is still checked in.
            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C10(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Nine tokens are required; a tenth optionally sets SIceAdj.
            if (Itest >= 9)
            {
                try
                {
                    wq.I0 = Utilities.ParseFlt(Array[0], wq.I0);
                    wq.IsMIN = Utilities.ParseFlt(Array[1], wq.IsMIN);
                    wq.FD = Utilities.ParseFlt(Array[2], wq.FD);
                    wq.CIa = Utilities.ParseFlt(Array[3], wq.CIa);
                    wq.CIb = Utilities.ParseFlt(Array[4], wq.CIb);
                    wq.CIc = Utilities.ParseFlt(Array[5], wq.CIc);
                    wq.CIm = Utilities.ParseFlt(Array[6], wq.CIm);
                    wq.ReaAdj = Utilities.ParseFlt(Array[7], wq.ReaAdj);
                    wq.PARadj = Utilities.ParseFlt(Array[8], wq.PARadj);
                    if (Itest > 9)
                    {
                        wq.SIceAdj = Utilities.ParseFlt(Array[9], wq.SIceAdj);
                    }

                    // The range check also runs when the tenth token is absent, so an out-of-range
                    // value held from before is replaced too. For example, 2.5 becomes 0.1, while
                    // 0.0 and 2.0 are kept because the bounds are inclusive.
                    if ((wq.SIceAdj < 0.0f) || (wq.SIceAdj > 2.0f))
                    {
                        wq.SIceAdj = 0.1f;  // 'Non-dimensional decay rate, default value is 10% of PAR
                    }
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C11(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {

            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // All ten temperature values are required, and any tokens after the tenth are ignored.
            if (Itest >= 10)
            {
                try
                {
                    wq.TMc1 = Utilities.ParseFlt(Array[0], wq.TMc1);
                    wq.TMc2 = Utilities.ParseFlt(Array[1], wq.TMc2);
                    wq.TMd1 = Utilities.ParseFlt(Array[2], wq.TMd1);
                    wq.TMd2 = Utilities.ParseFlt(Array[3], wq.TMd2);
                    wq.TMg1 = Utilities.ParseFlt(Array[4], wq.TMg1);
                    wq.TMg2 = Utilities.ParseFlt(Array[5], wq.TMg2);
                    wq.TMm1 = Utilities.ParseFlt(Array[6], wq.TMm1);
                    wq.TMm2 = Utilities.ParseFlt(Array[7], wq.TMm2);
                    wq.TMp1 = Utilities.ParseFlt(Array[8], wq.TMp1);
                    wq.TMp2 = Utilities.ParseFlt(Array[9], wq.TMp2);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C12(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // The strict comparison means ten tokens are required, one for each of the ten fields
            // read below.
            if (Itest > 9)
            {
                try
                {
                    wq.KTG1c = Utilities.ParseFlt(Array[0], wq.KTG1c);
                    wq.KTG2c = Utilities.ParseFlt(Array[1], wq.KTG2c);
                    wq.KTG1d = Utilities.ParseFlt(Array[2], wq.KTG1d);
                    wq.KTG2d = Utilities.ParseFlt(Array[3], wq.KTG2d);
                    wq.KTG1g = Utilities.ParseFlt(Array[4], wq.KTG1g);
                    wq.KTG2g = Utilities.ParseFlt(Array[5], wq.KTG2g);
                    wq.KTG1m = Utilities.ParseFlt(Array[6], wq.KTG1m);
                    wq.KTG2m = Utilities.ParseFlt(Array[7], wq.KTG2m);
                    wq.KTG1p = Utilities.ParseFlt(Array[8], wq.KTG1p);
                    wq.KTG2p = Utilities.ParseFlt(Array[9], wq.KTG2p);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C13(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Itest above 7 means eight tokens, matching the eight fields read; a shorter line
            // changes nothing and is logged.
            if (Itest > 7)
            {
                try
                {
                    wq.TRc = Utilities.ParseFlt(Array[0], wq.TRc);
                    wq.TRd = Utilities.ParseFlt(Array[1], wq.TRd);
                    wq.TRg = Utilities.ParseFlt(Array[2], wq.TRg);
                    wq.TRm = Utilities.ParseFlt(Array[3], wq.TRm);
                    wq.KTBc = Utilities.ParseFlt(Array[4], wq.KTBc);
                    wq.KTBd = Utilities.ParseFlt(Array[5], wq.KTBd);
                    wq.KTBg = Utilities.ParseFlt(Array[6], wq.KTBg);
                    wq.KTBm = Utilities.ParseFlt(Array[7], wq.KTBm);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C14(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Nine tokens are required, the exact number of fields assigned, and extra tokens are
            // ignored.
            if (Itest > 8)
            {
                try
                {
                    wq.FCRP = Utilities.ParseFlt(Array[0], wq.FCRP);
                    wq.FCLP = Utilities.ParseFlt(Array[1], wq.FCLP);
                    wq.FCDP = Utilities.ParseFlt(Array[2], wq.FCDP);
                    wq.FCDc = Utilities.ParseFlt(Array[3], wq.FCDc);
                    wq.FCDd = Utilities.ParseFlt(Array[4], wq.FCDd);
                    wq.FCDg = Utilities.ParseFlt(Array[5], wq.FCDg);
                    wq.KHRc = Utilities.ParseFlt(Array[6], wq.KHRc);
                    wq.KHRd = Utilities.ParseFlt(Array[7], wq.KHRd);
                    wq.KHRg = Utilities.ParseFlt(Array[8], wq.KHRg);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C15(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Five tokens are required for the five fields read here; a shorter line leaves all
            // five unchanged.
            if (Itest > 4)
            {
                try
                {
                    wq.FCRPM = Utilities.ParseFlt(Array[0], wq.FCRPM);
                    wq.FCLPM = Utilities.ParseFlt(Array[1], wq.FCLPM);
                    wq.FCDPM = Utilities.ParseFlt(Array[2], wq.FCDPM);
                    wq.FCDM = Utilities.ParseFlt(Array[3], wq.FCDM);
                    wq.KHRm = Utilities.ParseFlt(Array[4], wq.KHRm);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C16(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Seven tokens are required, one for each field, and any tokens after the seventh are
            // ignored.
            if (Itest > 6)
            {
                try
                {
                    wq.KRC = Utilities.ParseFlt(Array[0], wq.KRC);
                    wq.KLC = Utilities.ParseFlt(Array[1], wq.KLC);
                    wq.KDC = Utilities.ParseFlt(Array[2], wq.KDC);
                    wq.KRCalg = Utilities.ParseFlt(Array[3], wq.KRCalg);
                    wq.KLCalg = Utilities.ParseFlt(Array[4], wq.KLCalg);
                    wq.KDCalg = Utilities.ParseFlt(Array[5], wq.KDCalg);
                    wq.KDCalgm = Utilities.ParseFlt(Array[6], wq.KDCalgm);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }

        public static void ReadCard_C17(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
        {
            int numErrors = 0;
            string[] Array;
            string comment;
            string s = String.Empty;

            s = fi.ReadLine();

            while (!fi.EndOfStream && (s.StartsWith("C") || s.StartsWith("c"))) //skip comments
            {
                s = fi.ReadLine();
            }

            int Itest = InputUtilities.ParseDataLine(s, out Array, out comment, true);

            // Seven tokens are required, matching the seven fields read. As in the other cards, a
            // failed parse leaves the fields before it updated.
            if (Itest > 6)
            {
                try
                {
                    wq.TRHDR = Utilities.ParseFlt(Array[0], wq.TRHDR);
                    wq.TRMNL = Utilities.ParseFlt(Array[1], wq.TRMNL);
                    wq.KTHDR = Utilities.ParseFlt(Array[2], wq.KTHDR);
                    wq.KTMNL = Utilities.ParseFlt(Array[3], wq.KTMNL);
                    wq.KHORDO = Utilities.ParseFlt(Array[4], wq.KHORDO);
                    wq.KHDNN = Utilities.ParseFlt(Array[5], wq.KHDNN);
                    wq.AANOX = Utilities.ParseFlt(Array[6], wq.AANOX);
                }
                catch
                {
                    numErrors += 1;
                    InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.DATACONVERSION, diag);
                }
            }
            else
            {
                numErrors += 1;
                InputMaster.AddToErrorLog(cardNo, 1, (int)IODiagnostic.detailTypes.INSUFFICIENT_ENTRIES, diag);
            }

            if (numErrors == 0)
            {
                InputMaster.AddToCheckin(cardNo);
            }
        }
        #endregion
    }

}
