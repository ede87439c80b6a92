/*
 * Reads a water-quality input file made of labelled card sections and stores each card's values on
 * the model's water-quality module, in this part of the class mainly its RPEM fields. ReadFromFile
 * opens the file and scans it for header lines that begin with a card label. For each match it
 * hands the same open reader to a ReadCard method, which skips further header lines, parses the
 * next data line and writes the fields by position. Each card reader logs its own failures through
 * InputMaster.AddToErrorLog and calls AddToCheckin only when nothing failed. Card order matters:
 * the reader dispatched for "C27" sets ISRPEMTILC, which the "C28" reader uses to size its arrays
 * and count its data lines.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Contains references to the EFDC input structure
    /// and the logic to read these files
    /// </summary>
    public partial class InputWQRPEM : IDisposable
    {
        #region Card Read
        /// <summary>
        /// ReadFromFile calls this for header lines starting with "C24" and passes "C24" as CardNo,
        /// so the error log and check-in use that label rather than the number in the method name.
        /// It fills eight floating-point RPEM fields from one data line.
        /// </summary>
        public static void ReadCard_C23(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] sData; string sKey;

            int iErrorNo = 0;
            string sLine = "";

            // Reads at least one line, then keeps reading while the line starts with C2, C3 or C4
            // in either case, so extra header lines before the data are passed over; at end of
            // stream the loop stops on whatever line was read last.
            do { sLine = fi.ReadLine(); }
            while (!fi.EndOfStream && (sLine.StartsWith("C2") | sLine.StartsWith("c2") | sLine.StartsWith("C3") | sLine.StartsWith("c3") | sLine.StartsWith("C4") | sLine.StartsWith("c4")));

            // The value ParseDataLine returns must exceed 7 before sData[0] to sData[7] are read;
            // otherwise error code 1 is logged and no field is assigned.
            if (InputUtilities.ParseDataLine(sLine, out sData, out sKey, true) > 7)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // Fields map strictly by column, sData[0] to FNRrpe through sData[7] to
                    // FNILrpe, and each call passes the field's current value as ParseFlt's second
                    // argument.
                    rpem.FNRrpe = Utilities.ParseFlt(sData[0], rpem.FNRrpe);
                    rpem.FNLrpe = Utilities.ParseFlt(sData[1], rpem.FNLrpe);
                    rpem.FNDrpe = Utilities.ParseFlt(sData[2], rpem.FNDrpe);
                    rpem.FNIrpe = Utilities.ParseFlt(sData[3], rpem.FNIrpe);
                    rpem.FNRLrpe = Utilities.ParseFlt(sData[4], rpem.FNRLrpe);
                    rpem.FNLLrpe = Utilities.ParseFlt(sData[5], rpem.FNLLrpe);
                    rpem.FNDLrpe = Utilities.ParseFlt(sData[6], rpem.FNDLrpe);
                    rpem.FNILrpe = Utilities.ParseFlt(sData[7], rpem.FNILrpe);
                }
                catch
                {
                    // Any exception raised while assigning, including one from ParseFlt or an
                    // index out of range, is caught here and logged with error code 2 instead of
                    // ending the file read.
                    iErrorNo++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                iErrorNo++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            // Check-in happens only on a clean read, so a card that logged code 1 or code 2 is not
            // recorded as read.
            if (iErrorNo == 0) { AddToCheckin(CardNo); }
        }

        /// <summary>
        /// Dispatched for the "C25" header; reads four floats into the ...rpd fields using the same
        /// header skip, error codes and check-in rule as ReadCard_C23.
        /// </summary>
        public static void ReadCard_C24(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] sData; string sKey;

            int iErrorNo = 0;
            string sLine = "";

            do { sLine = fi.ReadLine(); }
            while (!fi.EndOfStream && (sLine.StartsWith("C2") | sLine.StartsWith("c2") | sLine.StartsWith("C3") | sLine.StartsWith("c3") | sLine.StartsWith("C4") | sLine.StartsWith("c4")));

            // More than three fields are required because sData[0] to sData[3] are read.
            if (InputUtilities.ParseDataLine(sLine, out sData, out sKey, true) > 3)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.FNRLrpd = Utilities.ParseFlt(sData[0], rpem.FNRLrpd);
                    rpem.FNLLrpd = Utilities.ParseFlt(sData[1], rpem.FNLLrpd);
                    rpem.FNDLrpd = Utilities.ParseFlt(sData[2], rpem.FNDLrpd);
                    rpem.FNILrpd = Utilities.ParseFlt(sData[3], rpem.FNILrpd);
                }
                catch
                {
                    iErrorNo++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                iErrorNo++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (iErrorNo == 0) { AddToCheckin(CardNo); }
        }

        /// <summary>
        /// Dispatched for the "C26" header; reads three floats into FRPRRPG1 to FRPRRPG3.
        /// </summary>
        public static void ReadCard_C25(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] sData; string sKey;

            int iErrorNo = 0;
            string sLine = "";

            do { sLine = fi.ReadLine(); }
            while (!fi.EndOfStream && (sLine.StartsWith("C2") | sLine.StartsWith("c2") | sLine.StartsWith("C3") | sLine.StartsWith("c3") | sLine.StartsWith("C4") | sLine.StartsWith("c4")));

            // More than two fields are required because sData[0] to sData[2] are read.
            if (InputUtilities.ParseDataLine(sLine, out sData, out sKey, true) > 2)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.FRPRRPG1 = Utilities.ParseFlt(sData[0], rpem.FRPRRPG1);
                    rpem.FRPRRPG2 = Utilities.ParseFlt(sData[1], rpem.FRPRRPG2);
                    rpem.FRPRRPG3 = Utilities.ParseFlt(sData[2], rpem.FRPRRPG3);
                }
                catch
                {
                    iErrorNo++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                iErrorNo++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (iErrorNo == 0) { AddToCheckin(CardNo); }
        }

        /// <summary>
        /// Dispatched for the "C27" header; reads six integers with ParseInt. The fifth,
        /// ISRPEMTILC, sets how many pairs ReadCard_C27 reads, so this card has to be read before
        /// that one.
        /// </summary>
        public static void ReadCard_C26(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] sData; string sKey;

            int iErrorNo = 0;
            string sLine = "";

            do { sLine = fi.ReadLine(); }
            while (!fi.EndOfStream && (sLine.StartsWith("C2") | sLine.StartsWith("c2") | sLine.StartsWith("C3") | sLine.StartsWith("c3") | sLine.StartsWith("C4") | sLine.StartsWith("c4")));

            // More than five fields are required because sData[0] to sData[5] are read.
            if (InputUtilities.ParseDataLine(sLine, out sData, out sKey, true) > 5)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    rpem.ISRPEMSPAC = Utilities.ParseInt(sData[0], rpem.ISRPEMSPAC);
                    rpem.ISRPEMSPFR = Utilities.ParseInt(sData[1], rpem.ISRPEMSPFR);
                    rpem.ISRPEMTIME = Utilities.ParseInt(sData[2], rpem.ISRPEMTIME);
                    rpem.ISRPEMTIFR = Utilities.ParseInt(sData[3], rpem.ISRPEMTIFR);
                    rpem.ISRPEMTILC = Utilities.ParseInt(sData[4], rpem.ISRPEMTILC);
                    rpem.NRPEMEE = Utilities.ParseInt(sData[5], rpem.NRPEMEE);
                }
                catch
                {
                    iErrorNo++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                iErrorNo++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (iErrorNo == 0) { AddToCheckin(CardNo); }
        }

        /// <summary>
        /// Dispatched for the "C28" header; reads ISRPEMTILC pairs of integers into IRPEMTS and
        /// JRPEMTS. The first pair comes from the data line found after the header, and each later
        /// pair comes from the next line.
        /// </summary>
        public static void ReadCard_C27(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] sData; string sKey;

            int iErrorNo = 0;
            string sLine = "";

            do { sLine = fi.ReadLine(); }
            while (!fi.EndOfStream && (sLine.StartsWith("C2") | sLine.StartsWith("c2") | sLine.StartsWith("C3") | sLine.StartsWith("c3") | sLine.StartsWith("C4") | sLine.StartsWith("c4")));

            // Only the first line is checked for at least two fields; later lines are parsed
            // without a count check, so a short line raises an index exception that the catch logs
            // as code 2.
            if (InputUtilities.ParseDataLine(sLine, out sData, out sKey, true) > 1)
            {
                try
                {
                    RPEMModule rpem = wq.RPEM;
                    // Both arrays are replaced, dropping earlier contents, and sized by ISRPEMTILC
                    // from the "C27" card. With ISRPEMTILC 0 they are empty, the loop is skipped
                    // and the card still checks in; a negative size throws and is logged as code
                    // 2.
                    rpem.IRPEMTS = new int[rpem.ISRPEMTILC];
                    rpem.JRPEMTS = new int[rpem.ISRPEMTILC];
                    for (int i = 0; i < rpem.ISRPEMTILC; i++)
                    {
                        // Example: with ISRPEMTILC = 3, i = 0 uses the line already parsed, and i
                        // = 1 and i = 2 each read one more line, so three data lines are consumed
                        // in all.
                        if (i > 0) { InputUtilities.ParseDataLine(fi.ReadLine(), out sData, out sKey, true); }
                        // A newly allocated int array holds zeros, so the second argument given to
                        // ParseInt here is always 0.
                        rpem.IRPEMTS[i] = Utilities.ParseInt(sData[0], rpem.IRPEMTS[i]);
                        rpem.JRPEMTS[i] = Utilities.ParseInt(sData[1], rpem.JRPEMTS[i]);
                    }
                }
                catch
                {
                    iErrorNo++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                iErrorNo++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (iErrorNo == 0) { AddToCheckin(CardNo); }

        }

        #endregion

        #region Read
        /// <summary>
        /// Reads the whole file at strWorkPath combined with fileName into mode.WQModule. A missing
        /// file only prints a console message and returns, with nothing logged to diag.
        /// </summary>
        public static void ReadFromFile(Model mode, string strWorkPath, string fileName, IODiagnostic diag)
        {
            WaterQualityModule wq = mode.WQModule;
            RPEMModule rpem = wq.RPEM;

            // diag is optional; when present, its WorkingFile is set to the fixed name
            // wqin_RPEM.inp whatever fileName is.
            if (diag != null) { diag.WorkingFile = @"wqin_RPEM.inp"; }

            //add path and open for read
            string strFileName = System.IO.Path.Combine(strWorkPath, fileName);
            if (File.Exists(strFileName) == false)
            {
                Console.WriteLine("****Input File: {0} Doesn't Exist***", fileName);
                return;
            }

            Console.WriteLine("Reading Input File: " + fileName);
            string stemp = "";

            try
            {
                // FileShare.ReadWrite lets the file open even while another handle holds it for
                // writing.
                using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader fi = new StreamReader(file))
                {
                    // Each pass reads one line and ignores it unless it matches a header. A card
                    // reader advances the same reader past its own lines before control returns
                    // here.
                    while (!fi.EndOfStream)
                    {
                        stemp = fi.ReadLine();
                        // Header matching here is case-sensitive, unlike the skip loop in each
                        // card reader. "C1" matches only when no digit follows, so "C10" to "C19"
                        // reach their own branches; the line after the C1 header is read and
                        // discarded.
                        if (stemp.StartsWith("C1") && (stemp.Length < 3 || !char.IsDigit(stemp[2])))
                        {
                            stemp = fi.ReadLine();
                        }
                        else if (stemp.StartsWith("C2") && (stemp.Length < 3 || !char.IsDigit(stemp[2])))
                        {
                            // As with C1, "C2" matches only when the third character is not a
                            // digit, which leaves "C20" to "C28" for the later branches.
                            ReadCard_C01(ref wq, fi, "C2", diag); //with reading from file 
                        }
                        else if (stemp.StartsWith("C3"))
                        {
                            // From here on each reader's number is one less than the header label
                            // it handles, and the header label is what is passed as CardNo.
                            ReadCard_C02(ref wq, fi, "C3", diag);
                        }
                        else if (stemp.StartsWith("C4"))
                        {
                            ReadCard_C03(ref wq, fi, "C4", diag);
                        }
                        else if (stemp.StartsWith("C5"))
                        {
                            ReadCard_C04(ref wq, fi, "C5", diag);
                        }
                        else if (stemp.StartsWith("C6"))
                        {
                            ReadCard_C05(ref wq, fi, "C6", diag);
                        }
                        else if (stemp.StartsWith("C7"))
                        {
                            ReadCard_C06(ref wq, fi, "C7", diag);
                        }
                        else if (stemp.StartsWith("C8"))
                        {
                            ReadCard_C07(ref wq, fi, "C8", diag);
                        }
                        else if (stemp.StartsWith("C9"))
                        {
                            ReadCard_C08(ref wq, fi, "C9", diag);
                        }
                        else if (stemp.StartsWith("C10"))
                        {
                            ReadCard_C09(ref wq, fi, "C10", diag);
                        }
                        else if (stemp.StartsWith("C11"))
                        {
                            ReadCard_C10(ref wq, fi, "C11", diag);
                        }
                        else if (stemp.StartsWith("C12"))
                        {
                            ReadCard_C11(ref wq, fi, "C12", diag);
                        }
                        else if (stemp.StartsWith("C13"))
                        {
                            ReadCard_C12(ref wq, fi, "C13", diag);
                        }
                        else if (stemp.StartsWith("C14"))
                        {
                            ReadCard_C13(ref wq, fi, "C14", diag);
                        }
                        else if (stemp.StartsWith("C15"))
                        {
                            ReadCard_C14(ref wq, fi, "C15", diag);
                        }
                        else if (stemp.StartsWith("C16"))
                        {
                            ReadCard_C15(ref wq, fi, "C16", diag);
                        }
                        else if (stemp.StartsWith("C17"))
                        {
                            ReadCard_C16(ref wq, fi, "C17", diag);
                        }
                        else if (stemp.StartsWith("C18"))
                        {
                            ReadCard_C17(ref wq, fi, "C18", diag);
                        }
                        else if (stemp.StartsWith("C19"))
                        {
                            ReadCard_C18(ref wq, fi, "C19", diag);
                        }
                        else if (stemp.StartsWith("C20"))
                        {
                            ReadCard_C19(ref wq, fi, "C20", diag);
                        }
                        else if (stemp.StartsWith("C21"))
                        {
                            ReadCard_C20(ref wq, fi, "C21", diag);
                        }
                        else if (stemp.StartsWith("C22"))
                        {
                            ReadCard_C21(ref wq, fi, "C22", diag);
                        }
                        else if (stemp.StartsWith("C23"))
                        {
                            ReadCard_C22(ref wq, fi, "C23", diag);
                        }
                        else if (stemp.StartsWith("C24"))
                        {
                            // Headers "C24" to "C28" go to the card readers defined in this part
                            // of the class.
                            ReadCard_C23(ref wq, fi, "C24", diag);
                        }
                        else if (stemp.StartsWith("C25"))
                        {
                            ReadCard_C24(ref wq, fi, "C25", diag);
                        }
                        else if (stemp.StartsWith("C26"))
                        {
                            ReadCard_C25(ref wq, fi, "C26", diag);
                        }
                        else if (stemp.StartsWith("C27"))
                        {
                            ReadCard_C26(ref wq, fi, "C27", diag);
                        }
                        else if (stemp.StartsWith("C28"))
                        {
                            ReadCard_C27(ref wq, fi, "C28", diag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes, such as a failure to open or read the file, ends the
                // read and is passed to CommonLib.ShowReadWriteFileError along with fileName.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        #endregion
    }

}
