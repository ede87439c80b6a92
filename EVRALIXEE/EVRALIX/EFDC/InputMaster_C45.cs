/*
 * Reads the toxic partitioning and deposition cards, the heat and boundary-breakpoint card, and
 * the two ice cards of an input file into a shared Model, with one static reader per card. Each
 * reader receives the whole list of lines and a ref index that points at the card's header line.
 * It advances the index with ++idx before each data line, so on return idx sits on the last line
 * it consumed and the next reader starts from there. Each reader counts problems in errorCnt and
 * calls AddToCheckin only while that count is zero. Where a reader logs through AddToErrorLog, a
 * line with too few fields is code 1 and a thrown exception is code 2. ReadCard_C46B relies on
 * ReadCard_C46A having built model.IceModule and set ISICE and IsIceOn.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Reads one line per sediment class for each toxic class: first the NSED cohesive classes,
        /// then the NSND non-cohesive ones, all stored in the same per-sediment arrays of that
        /// ToxicClass. For example, NTOX=2, NSED=1 and NSND=2 consume 2 x (1+2) = 6 lines after the
        /// header.
        /// </summary>
        public static void ReadCard_C45(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            // If NTOX or NSXD is zero the product is zero, so the whole card is skipped, idx does
            // not move, and the card is still checked in because errorCnt stays 0.
            if ((model.NTOX * model.NSXD > 0))
            {
                // ResizeArrays runs once, before any toxic class is visited, so the arrays written
                // below already have their new size when the first value is stored.
                model.ToxicModule.ResizeArrays();
                for (int k = 0; k < model.NTOX; k++)
                {

                    ToxicClass toxic = model.ToxicModule.Classes[k];

                    //Cohesive sediment classes
                    for (int l = 0; l < model.NSED; l++)
                    {
                        int ns = l;
                        // The pre-increment skips the header line at the entry index. Field 0 is
                        // never read because values start at field 1, which is why 8 fields are
                        // needed to supply 7 values.
                        var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                        //All values are required
                        if (stringLen >= 8)
                        {

                            // An exception stops only the remaining fields of this one line.
                            // Fields already stored keep their new values, and the loop carries on
                            // with the next line.
                            try
                            {

                                // Each parse passes the slot's current value as its second
                                // argument, the same fallback pattern used for every field in this
                                // file.
                                toxic.NSEDN[ns] = Utilities.ParseInt(strArray[1], toxic.NSEDN[ns]);


                                toxic.ITXPARW[ns] = Utilities.ParseInt(strArray[2], toxic.ITXPARW[ns]);
                                toxic.TOXPARW[ns] = Utilities.ParseDbl(strArray[3], toxic.TOXPARW[ns]);
                                toxic.CONPARW[ns] = Utilities.ParseDbl(strArray[4], toxic.CONPARW[ns]);

                                // A failed parse keeps the previous ITXPARB value.
                                toxic.ITXPARB[ns] = Utilities.ParseInt(strArray[5], toxic.ITXPARB[ns]);

                                toxic.TOXPARB[ns] = Utilities.ParseDbl(strArray[6], toxic.TOXPARB[ns]);
                                toxic.CONPARB[ns] = Utilities.ParseDbl(strArray[7], toxic.CONPARB[ns]);

                            }
                            catch
                            {

                                errorCnt += 1;
                                // The record number is the toxic index plus one, not the sediment
                                // index, so every bad line of one toxic class logs the same
                                // number.
                                AddToErrorLog(CardNo, k + 1, 2, diag);

                            }

                        }
                        else
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, k + 1, 1, diag);
                        }
                    }

                    //Non-cohesive sediment classes
                    for (int l = 0; l < model.NSND; l++)
                    {
                        // Non-cohesive slots follow the cohesive ones in the shared arrays. With
                        // NSED=2, the first non-cohesive line (l=0) writes slot ns=2, and the last
                        // one writes slot NSED+NSND-1.
                        int ns = l + model.NSED;
                        var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                        //All values are required
                        if (stringLen >= 8)
                        {

                            try
                            {

                                toxic.NSEDN[ns] = Utilities.ParseInt(strArray[1], toxic.NSEDN[ns]);

                                toxic.ITXPARW[ns] = Utilities.ParseInt(strArray[2], toxic.ITXPARW[ns]);
                                toxic.TOXPARW[ns] = Utilities.ParseDbl(strArray[3], toxic.TOXPARW[ns]);
                                toxic.CONPARW[ns] = Utilities.ParseDbl(strArray[4], toxic.CONPARW[ns]);

                                toxic.ITXPARB[ns] = Utilities.ParseInt(strArray[5], toxic.ITXPARB[ns]);

                                toxic.TOXPARB[ns] = Utilities.ParseDbl(strArray[6], toxic.TOXPARB[ns]);
                                toxic.CONPARB[ns] = Utilities.ParseDbl(strArray[7], toxic.CONPARB[ns]);

                            }
                            catch
                            {

                                errorCnt += 1;
                                AddToErrorLog(CardNo, k + 1, 2, diag);

                            }

                        }
                        else
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, k + 1, 1, diag);
                        }
                    }

                }

            }

            // A single bad line anywhere blocks the check-in of the whole card, while every other
            // line still stores its values.
            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }
            return;

        }

        /// <summary>
        /// Reads a single line that applies to all toxic classes together. Fields 0-3 hold four
        /// integer switches and fields 4-7 hold four constants; unlike in the per-class cards,
        /// field 0 is data here. When NTOX is zero nothing is read, idx stays put, and the card is
        /// checked in.
        /// </summary>
        public static void ReadCard_C45A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;
            if (model.NTOX>0)
            {

                var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                //All values are required
                if (stringLen >= 8)
                {

                    try
                    {
                        model.ToxicModule.ISTDOCW = Utilities.ParseInt(strArray[0], model.ToxicModule.ISTDOCW);
                        model.ToxicModule.ISTPOCW = Utilities.ParseInt(strArray[1], model.ToxicModule.ISTPOCW);
                        model.ToxicModule.ISTDOCB = Utilities.ParseInt(strArray[2], model.ToxicModule.ISTDOCB);
                        model.ToxicModule.ISTPOCB = Utilities.ParseInt(strArray[3], model.ToxicModule.ISTPOCB);

                        model.ToxicModule.STDOCWC = Utilities.ParseDbl(strArray[4], model.ToxicModule.STDOCWC);
                        model.ToxicModule.STPOCWC = Utilities.ParseDbl(strArray[5], model.ToxicModule.STPOCWC);
                        model.ToxicModule.STDOCBC = Utilities.ParseDbl(strArray[6], model.ToxicModule.STDOCBC);
                        model.ToxicModule.STPOCBC = Utilities.ParseDbl(strArray[7], model.ToxicModule.STPOCBC);
                    
                        AddToCheckin(CardNo);

                    }
                    catch (Exception)
                    {
                        errorCnt += 1;
                        // Only one line is read, so the record number is always 1.
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }

                else
                {
                    errorCnt += 1;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }

            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }

        }

        /// <summary>
        /// For each toxic class, reads exactly two lines, kc=0 and then kc=1, into the two-element
        /// carbon arrays of that class. Field 0 is skipped as in ReadCard_C45, so each line needs 8
        /// fields. For example, NTOX=3 consumes 6 lines.
        /// </summary>
        public static void ReadCard_C45B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            if (model.NTOX > 0)
            {
                for (int l = 0; l < model.NTOX; l++)
                {

                    ToxicClass toxic = model.ToxicModule.Classes[l];

                    // The bound kc <= 1 fixes the count at two lines per class, whatever the
                    // sediment counts are.
                    for (int kc = 0; kc <= 1; kc++)
                    {
                        //All values are required
                        var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                        if (stringLen >= 8)
                        {

                            try
                            {

                                toxic.NOC[kc] = Utilities.ParseInt(strArray[1], toxic.NOC[kc]);

                                toxic.ITXPARWC[kc] = Utilities.ParseInt(strArray[2], toxic.ITXPARWC[kc]);
                                toxic.TOXPARWC[kc] = Utilities.ParseDbl(strArray[3], toxic.TOXPARWC[kc]);
                                toxic.CONPARWC[kc] = Utilities.ParseDbl(strArray[4], toxic.CONPARWC[kc]);

                                toxic.ITXPARBC[kc] = Utilities.ParseInt(strArray[5], toxic.ITXPARBC[kc]);

                                toxic.TOXPARBC[kc] = Utilities.ParseDbl(strArray[6], toxic.TOXPARBC[kc]);
                                toxic.CONPARBC[kc] = Utilities.ParseDbl(strArray[7], toxic.CONPARBC[kc]);

                            }
                            catch
                            {

                                errorCnt += 1;
                                // Both lines of one toxic class log the same record number, l+1.
                                AddToErrorLog(CardNo, l + 1, 2, diag);

                            }

                        }
                        else
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, l + 1, 1, diag);
                        }

                    }
                }

            }
            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }
            return;

        }

        /// <summary>
        /// Reads one line per toxic class. Fields 1 to NSXD go into FPOCWC, and the trailing
        /// comment text returned by ParseDataLine becomes the class Name. The card is skipped
        /// without consuming lines when NTOX or NSXD is zero.
        /// </summary>
        public static void ReadCard_C45C(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            if (model.NTOX * model.NSXD > 0)
            {
                for (int l = 0; l < model.NTOX; l++)
                {
                    var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                    // The name is assigned before the length check, so a class is renamed even
                    // when its line is then rejected as short or fails to parse.
                    model.ToxicModule.Classes[l].Name = commentStr;
                    //All values are required
                    if (stringLen >= 1+model.NSED)
                    {

                        try
                        {

                            
                            ToxicClass toxic = model.ToxicModule.Classes[l];
                            // Field 1+ll fills FPOCWC[ll]; for example, NSXD=3 reads fields 1, 2
                            // and 3 into slots 0, 1 and 2. A field index past the end of the array
                            // throws, and the catch logs it as code 2 for this class.
                            for (int ll = 0; ll < model.NSXD; ll++)
                            {
                                toxic.FPOCWC[ll] = Utilities.ParseDbl(strArray[1+ll], toxic.FPOCWC[ll]);
                            }

                        }
                        catch
                        {

                            errorCnt += 1;
                            AddToErrorLog(CardNo, l + 1, 2, diag);

                        }

                    }
                    else
                    {
                        errorCnt += 1;
                        AddToErrorLog(CardNo, l + 1, 1, diag);
                    }

                }

            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }
            return;

        }
        /// <summary>
        /// Uses the same line layout as ReadCard_C45C but stores the values in FPOCSB. It also
        /// reads one line per toxic class and skips the card when NTOX or NSXD is zero.
        /// </summary>
        public static void ReadCard_C45D(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            if (model.NTOX * model.NSXD > 0)
            {
                for (int l = 0; l < model.NTOX; l++)
                {

                    ToxicClass toxic = model.ToxicModule.Classes[l];
                    var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                    // IsNullOrWhiteSpace already covers null and empty strings. A name set
                    // earlier, for example by ReadCard_C45C, is therefore kept, and this line's
                    // comment only fills in a blank name. The name is set before the length check,
                    // as in ReadCard_C45C.
                    if (string.IsNullOrWhiteSpace(toxic.Name) || string.IsNullOrEmpty(toxic.Name))
                        toxic.Name= commentStr;
                    //All values are required
                    if (stringLen >= 1 + model.NSED)
                    {

                        try
                        {
                            for (int ll = 0; ll < model.NSXD; ll++)
                            {
                                // The mapping is the same as in ReadCard_C45C: field 1+ll goes
                                // into slot ll.
                                toxic.FPOCSB[ll] = Utilities.ParseDbl(strArray[1+ll], toxic.FPOCSB[ll]);
                            }

                        }
                        catch
                        {

                            errorCnt += 1;
                            AddToErrorLog(CardNo, l + 1, 2, diag);

                        }

                    }
                    else
                    {
                        errorCnt += 1;
                        AddToErrorLog(CardNo, l + 1, 1, diag);
                    }
                }

            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }
            return;

        }

        /// <summary>
        /// Reads, for each toxic class, one line of two integer options and two values from fields
        /// 1-4, so 5 fields are required. The card consumes no lines when NTOX is zero or
        /// model.IsEFDC_GVC is true.
        /// </summary>
        public static void ReadCard_C45E(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) 
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            if (model.NTOX > 0 && !model.IsEFDC_GVC)
            {
                for (int toxicClassIndex = 0; toxicClassIndex < model.NTOX; toxicClassIndex++)
                {
                    var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);

                    // All values are required
                    if (stringLen >= 5)
                    {
                        try
                        {
                            // The class is fetched inside the try, so an out-of-range class index
                            // is logged as code 2 instead of escaping.
                            ToxicClass toxic = model.ToxicModule.Classes[toxicClassIndex];

                            toxic.ITXDRY =
                                Utilities.ParseInt(strArray[1], toxic.ITXDRY);
                            toxic.TXDRY =
                                Utilities.ParseDbl(strArray[2], toxic.TXDRY);
                            toxic.ITXWET =
                                Utilities.ParseInt(strArray[3], toxic.ITXWET);
                            toxic.TXWET =
                                Utilities.ParseDbl(strArray[4], toxic.TXWET);


                            // An option outside 0..2 is reset to 0 without counting an error; for
                            // example, ITXDRY=3 or -1 becomes 0, and the card can still be checked
                            // in.
                            if (toxic.ITXDRY < 0 || toxic.ITXDRY > 2)
                            {
                                toxic.ITXDRY = 0;
                            }
                            if (toxic.ITXWET < 0 || toxic.ITXWET > 2)
                            {
                                toxic.ITXWET = 0;
                            }
                            // Negative values are floored at 0.0 silently, and non-negative values
                            // are kept as read.
                            if (toxic.TXDRY < 0) { toxic.TXDRY = 0.0; }
                            if (toxic.TXWET < 0) { toxic.TXWET = 0.0; }
                        }
                        catch
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, toxicClassIndex + 1, 2, diag);
                        }
                    }
                    else
                    {
                        errorCnt += 1;
                        AddToErrorLog(CardNo, toxicClassIndex + 1, 1, diag);
                    }
                }
            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }
            return;
        }

        /// <summary>
        /// Reads one line of heat and dye parameters plus the counts of open-boundary cell
        /// breakpoints. The layout depends on whether the header line at the entry idx contains
        /// "C46B". That form takes ten fields, with ISBEDTEMI and KBH in fields 3 and 4. The other
        /// form takes eight fields, and ISBEDTEMI=1 and KBH=2 are set directly. No field count is
        /// checked, so a line too short for its layout throws and is logged as code 2 with record
        /// 1.
        /// </summary>
        public static void ReadCard_C46(
            ref Model model, ref int idx, List<string> strLines, string CardNo,
            IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;
            string teststr = strLine;

            // This read is unconditional, so idx always advances by exactly one line here.
            var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);

            //Set sane defaults for evaporation if they do not exist
            if (model.AtmModule.IEvap < 0 || model.AtmModule.IEvap > 12)
            { model.AtmModule.IEvap = 2; }
            // Runs before the try, so it takes effect even if the parse below fails. IEvap was
            // first forced to 2 if it lay outside 0..12, so an out-of-range value also lands here
            // and sets WindFunc to 6.9006, 0.0 and 0.34503. An IEvap from 3 to 12 leaves WindFunc
            // untouched.
            if (model.AtmModule.IEvap < 3)
            {
                model.WindModule.WindFunc[0] = 6.9006;
                model.WindModule.WindFunc[1] = 0.0;
                model.WindModule.WindFunc[2] = 0.34503;
            }

            try
            {

                // Contains matches the tag at any position in the header line, including position
                // 0.
                if (teststr.Contains("C46B"))
                {
                    model.BSC = Utilities.ParseDbl(strArray[0], model.BSC);
                    model.TEMO = Utilities.ParseDbl(strArray[1], model.TEMO);
                    model.HEQT = Utilities.ParseDbl(strArray[2], model.HEQT);

                    model.ISBEDTEMI = Utilities.ParseInt(strArray[3], model.ISBEDTEMI);
                    model.KBH = Utilities.ParseInt(strArray[4], model.KBH);
                    model.RKDYE = Utilities.ParseDbl(strArray[5], model.RKDYE);

                    //Get cell breakpoints here
                    model.NCBS = Utilities.ParseInt(strArray[6], model.NCBS);
                    model.NCBW = Utilities.ParseInt(strArray[7], model.NCBW);
                    model.NCBE = Utilities.ParseInt(strArray[8], model.NCBE);
                    model.NCBN = Utilities.ParseInt(strArray[9], model.NCBN);
                }
                else
                {
                    //Available data in 8 optional fields
                    model.BSC = Utilities.ParseDbl(strArray[0], model.BSC);
                    model.TEMO = Utilities.ParseDbl(strArray[1], model.TEMO);
                    model.HEQT = Utilities.ParseDbl(strArray[2], model.HEQT);
                    model.RKDYE = Utilities.ParseDbl(strArray[3], model.RKDYE);

                    //Get cell breakpoints here
                    model.NCBS = Utilities.ParseInt(strArray[4], model.NCBS);
                    model.NCBW = Utilities.ParseInt(strArray[5], model.NCBW);
                    model.NCBE = Utilities.ParseInt(strArray[6], model.NCBE);
                    model.NCBN = Utilities.ParseInt(strArray[7], model.NCBN);

                    model.ISBEDTEMI = 1;
                    model.KBH = 2;
                }

                // Counts that exceed NPBS, NPBE, NPBW or NPBN are only reported on the console.
                // They are kept as read, not counted as errors, and do not block check-in.
                if (model.NCBS > model.NPBS)
                {
                    Console.WriteLine("CBS breakpoints cannot exceed IJC");
                }

                if (model.NCBE > model.NPBE)
                {
                    Console.WriteLine("CBE breakpoints cannot exceed IJC");
                }

                if (model.NCBW > model.NPBW)
                {
                    Console.WriteLine("CBW breakpoints cannot exceed IJC");
                }

                if (model.NCBN > model.NPBN)
                {
                    Console.WriteLine("CBN breakpoints cannot exceed IJC");
                }
                AddToCheckin(CardNo);
            }
            catch
            {
                errorCnt += 1;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }

            return;
        }

        /// <summary>
        /// Reads one line of ice settings. A new IceModule is built whenever HasIceGVC or
        /// HasIceEVRALIX is set, replacing any earlier one, and HasIceGVC is tested first, so its
        /// 11-field layout wins when both flags are set. With neither flag set, the line is still
        /// consumed, ISICE is forced to 0 and IceModule is left as it was.
        /// </summary>
        public static void ReadCard_C46A(
            ref Model model, ref int idx, List<string> strLines, string CardNo,
            IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string strLine = strLines[idx];
            string[] strArray;

            string teststr = strLine;
            try
            {
                // The read sits inside the try, so idx has already moved when any later parse
                // fails.
                var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);

                if (model.HasIceGVC || model.HasIceEVRALIX)
                {
                    model.IceModule = new IceModule(model);
                }

                if (model.HasIceGVC)
                {
                    if (stringLen >= 11)
                    {
                        // Ice is switched on and values are stored only when ParseInt of the first
                        // field returns zero or more. Otherwise the line is consumed with nothing
                        // stored and no error counted, so the card still checks in.
                        if (Utilities.ParseInt(strArray[0]) >= 0)
                        {
                            model.IsIceOn = true;

                            model.ISICE = Utilities.ParseInt(strArray[0], model.ISICE);
                            model.IceModule.ISICECOV = Utilities.ParseInt(strArray[1], model.IceModule.ISICECOV);
                            model.IceModule.ISICETHK = Utilities.ParseFlt(strArray[2], model.IceModule.ISICETHK);
                            // As in the other branches, a failed parse keeps NISER's old value.
                            model.NISER = Utilities.ParseInt(strArray[3], model.NISER);
                            model.IceModule.ICETHKFUN = Utilities.ParseFlt(strArray[4], model.IceModule.ICETHKFUN);
                            model.IceModule.DYICEBEG = Utilities.ParseDbl(strArray[5], model.IceModule.DYICEBEG);
                            model.IceModule.DYICEEND = Utilities.ParseDbl(strArray[6], model.IceModule.DYICEEND);
                            model.IceModule.DYICEM1 = Utilities.ParseDbl(strArray[7], model.IceModule.DYICEM1);
                            model.IceModule.DYICEM2 = Utilities.ParseDbl(strArray[8], model.IceModule.DYICEM2);
                            model.IceModule.RICETHKMAX = Utilities.ParseDbl(strArray[9], model.IceModule.RICETHKMAX);
                            model.IceModule.TEMPICE = Utilities.ParseDbl(strArray[10], model.IceModule.TEMPICE);
                        }
                    }
                    else
                    {
                        errorCnt += 1;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }
                }
                else if (model.HasIceEVRALIX)
                {
                    // IndexOf(...) > 0 needs the tag to start after the first character of the
                    // header, so a header beginning with "C46A" is not matched by this test. This
                    // form takes 12 fields and adds CDICE in field 11 to the GVC layout.
                    if (teststr.IndexOf("C46A") > 0)
                    {
                        if (stringLen >= 12)
                        {
                            if (Utilities.ParseInt(strArray[0]) >= 0)
                            {
                                model.IsIceOn = true;
                                model.ISICE = Utilities.ParseInt(strArray[0], model.ISICE);
                                model.IceModule.ISICECOV = Utilities.ParseInt(strArray[1], model.IceModule.ISICECOV);
                                model.IceModule.ISICETHK = Utilities.ParseFlt(strArray[2], model.IceModule.ISICETHK);
                                model.NISER = Utilities.ParseInt(strArray[3], model.NISER);
                                model.IceModule.ICETHKFUN = Utilities.ParseFlt(strArray[4], model.IceModule.ICETHKFUN);
                                model.IceModule.DYICEBEG = Utilities.ParseDbl(strArray[5], model.IceModule.DYICEBEG);
                                model.IceModule.DYICEEND = Utilities.ParseDbl(strArray[6], model.IceModule.DYICEEND);
                                model.IceModule.DYICEM1 = Utilities.ParseDbl(strArray[7], model.IceModule.DYICEM1);
                                model.IceModule.DYICEM2 = Utilities.ParseDbl(strArray[8], model.IceModule.DYICEM2);
                                model.IceModule.RICETHKMAX = Utilities.ParseDbl(strArray[9], model.IceModule.RICETHKMAX);
                                model.IceModule.TEMPICE = Utilities.ParseDbl(strArray[10], model.IceModule.TEMPICE);
                                model.IceModule.CDICE = Utilities.ParseDbl(strArray[11], model.IceModule.CDICE);
                            }
                        }
                        else
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, 1, 1, diag);
                        }
                    }
                    else if (teststr.IndexOf("C46V") > 0)
                    {
                        // This form also needs 12 fields, but in a different order: NISER is
                        // second, RICETHK0 is in field 6, and ISICETHK is not read at all.
                        if (stringLen >= 12)
                        {
                            if (Utilities.ParseInt(strArray[0]) >= 0)
                            {
                                model.IsIceOn = true;
                                model.ISICE = Utilities.ParseInt(strArray[0], model.ISICE);
                                model.NISER = Utilities.ParseInt(strArray[1], model.NISER);
                                model.IceModule.TEMPICE = Utilities.ParseDbl(strArray[2], model.IceModule.TEMPICE);
                                model.IceModule.CDICE = Utilities.ParseDbl(strArray[3], model.IceModule.CDICE);
                                model.IceModule.RICETHKMAX = Utilities.ParseDbl(strArray[4], model.IceModule.RICETHKMAX);
                                model.IceModule.ISICECOV = Utilities.ParseInt(strArray[5], model.IceModule.ISICECOV);
                                model.IceModule.RICETHK0 = Utilities.ParseDbl(strArray[6], model.IceModule.RICETHK0);
                                model.IceModule.ICETHKFUN = Utilities.ParseFlt(strArray[7], model.IceModule.ICETHKFUN);
                                model.IceModule.DYICEBEG = Utilities.ParseDbl(strArray[8], model.IceModule.DYICEBEG);
                                model.IceModule.DYICEEND = Utilities.ParseDbl(strArray[9], model.IceModule.DYICEEND);
                                model.IceModule.DYICEM1 = Utilities.ParseDbl(strArray[10], model.IceModule.DYICEM1);
                                model.IceModule.DYICEM2 = Utilities.ParseDbl(strArray[11], model.IceModule.DYICEM2);
                            }
                        }
                        else
                        {
                            errorCnt += 1;
                            AddToErrorLog(CardNo, 1, 1, diag);
                        }
                    }
                    else if (stringLen >= 6)
                    {
                        // The 6-field form has no first-field check, so IsIceOn becomes true even
                        // when ISICE is read as a negative value.
                        model.IsIceOn = true;
                        model.ISICE = Utilities.ParseInt(strArray[0], model.ISICE);
                        model.NISER = Utilities.ParseInt(strArray[1], model.NISER);
                        model.IceModule.TEMPICE = Utilities.ParseDbl(strArray[2], model.IceModule.TEMPICE);
                        model.IceModule.CDICE = Utilities.ParseDbl(strArray[3], model.IceModule.CDICE);
                        model.IceModule.RICETHKMAX = Utilities.ParseDbl(strArray[4], model.IceModule.RICETHKMAX);
                        model.IceModule.RICETHK0 = Utilities.ParseDbl(strArray[5], model.IceModule.RICETHK0);
                    }
                    else
                    {
                        errorCnt += 1;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }

                    //Enough checks and balances
                    if (!model.IsTemperatureOn)
                    { model.ISICE = 0; }
                    // Together with the temperature check just above, these limits run after every
                    // path of this branch, even after a short line has been logged. With
                    // temperature off ISICE becomes 0, a CDICE of 0 or less becomes 0.001, and
                    // ISICE=7 becomes 4.
                    if (model.IceModule.CDICE <= 0.0)
                    { model.IceModule.CDICE = 0.001; }
                    if (model.ISICE > 4)
                    { model.ISICE = 4; }
                }
                else
                {
                    // Without either ice flag the ice option is cleared, which also keeps
                    // ReadCard_C46B from reading its line, since that card needs ISICE >= 3.
                    model.ISICE = 0;
                }

            }
            catch
            {
                errorCnt += 1;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (errorCnt == 0)
            {
                AddToCheckin(CardNo);
            }

            return;
        }

        /// <summary>
        /// Reads the ice heat-exchange line only when an IceModule exists and ISICE is 3 or more.
        /// Otherwise it returns without moving idx and without checking the card in. The header
        /// line at the entry idx picks the layout: C46B needs 13 fields, C46V 12, C46S 11, C46c 8,
        /// and any other header 7. Every form also requires IsIceOn.
        /// </summary>
        public static void ReadCard_C46B(
            ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag)
        {
            string commentStr = "";
            int errorCnt = 0;
            string[] strArray;

            if (model.IceModule == null)
                return;
            string teststr = strLines[idx];
            if (model.ISICE >= 3)
            {

                try
                {
                    var stringLen = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out commentStr);
                    // These defaults are written before parsing, replacing any earlier values on
                    // every call, so forms that lack these fields end up with them. For example, a
                    // C46S line leaves ICEK at 2.12 and MELTFACTOR at 1.0.
                    model.IceModule.ICEK = 2.12;
                    model.IceModule.MELTFACTOR = 1.0;
                    model.IceModule.RISEVEL = 0.01;
                    // HWI is taken from field 0 before the layout is chosen, so it is stored even
                    // when the line is then rejected as too short or because IsIceOn is false.
                    model.IceModule.HWI = Utilities.ParseDbl(strArray[0], model.IceModule.HWI);
                    if (teststr.IndexOf("C46B") > 0)
                    {
                        if (stringLen >= 13 && model.IsIceOn)
                        {
                            model.IceModule.ICEK = Utilities.ParseDbl(strArray[1], model.IceModule.ICEK);
                            model.IceModule.ALBEDO = Utilities.ParseDbl(strArray[2], model.IceModule.ALBEDO);
                            model.IceModule.BETAI = Utilities.ParseDbl(strArray[3], model.IceModule.BETAI);
                            model.IceModule.GAMMAI = Utilities.ParseDbl(strArray[4], model.IceModule.GAMMAI);
                            model.IceModule.ICETHMN = Utilities.ParseDbl(strArray[5], model.IceModule.ICETHMN);
                            model.IceModule.RHOI = Utilities.ParseDbl(strArray[6], model.IceModule.RHOI);
                            model.IceModule.ISRHEVAP = Utilities.ParseInt(strArray[7], model.IceModule.ISRHEVAP);
                            model.IceModule.RISEVEL = Utilities.ParseDbl(strArray[8], model.IceModule.RISEVEL);
                            model.IceModule.MELTFACTOR = Utilities.ParseDbl(strArray[9], model.IceModule.MELTFACTOR);
                            model.IceModule.AFW = Utilities.ParseDbl(strArray[10], model.IceModule.AFW);
                            model.IceModule.BFW = Utilities.ParseDbl(strArray[11], model.IceModule.BFW);
                            model.IceModule.CFW = Utilities.ParseDbl(strArray[12], model.IceModule.CFW);
                        }
                        else
                        {
                            // A short line, or ice switched off, only raises errorCnt here and
                            // writes no AddToErrorLog entry, yet it still blocks the check-in.
                            errorCnt += 1;
                        }
                    }
                    else if (teststr.IndexOf("C46V") > 0)
                    {
                        if (stringLen >= 12 && model.IsIceOn)
                        {
                            model.IceModule.ALBEDO = Utilities.ParseDbl(strArray[1], model.IceModule.ALBEDO);
                            model.IceModule.BETAI = Utilities.ParseDbl(strArray[2], model.IceModule.BETAI);
                            model.IceModule.GAMMAI = Utilities.ParseDbl(strArray[3], model.IceModule.GAMMAI);
                            model.IceModule.ICETHMN = Utilities.ParseDbl(strArray[4], model.IceModule.ICETHMN);
                            model.IceModule.RHOI = Utilities.ParseDbl(strArray[5], model.IceModule.RHOI);
                            model.IceModule.ISRHEVAP = Utilities.ParseInt(strArray[6], model.IceModule.ISRHEVAP);
                            model.IceModule.RISEVEL = Utilities.ParseDbl(strArray[7], model.IceModule.RISEVEL);
                            model.IceModule.MELTFACTOR = Utilities.ParseDbl(strArray[8], model.IceModule.MELTFACTOR);
                            model.IceModule.AFW = Utilities.ParseDbl(strArray[9], model.IceModule.AFW);
                            model.IceModule.BFW = Utilities.ParseDbl(strArray[10], model.IceModule.BFW);
                            model.IceModule.CFW = Utilities.ParseDbl(strArray[11], model.IceModule.CFW);

                        }
                        else
                        {
                            errorCnt += 1;
                        }
                    }
                    else if (teststr.IndexOf("C46S") > 0)
                    {
                        if (stringLen >= 11 && model.IsIceOn)
                        {
                            model.IceModule.HWI = Utilities.ParseDbl(strArray[0], model.IceModule.HWI);
                            model.IceModule.ALBEDO = Utilities.ParseDbl(strArray[1], model.IceModule.ALBEDO);
                            model.IceModule.BETAI = Utilities.ParseDbl(strArray[2], model.IceModule.BETAI);
                            model.IceModule.GAMMAI = Utilities.ParseDbl(strArray[3], model.IceModule.GAMMAI);
                            model.IceModule.ICETHMN = Utilities.ParseDbl(strArray[4], model.IceModule.ICETHMN);
                            model.IceModule.RHOI = Utilities.ParseDbl(strArray[5], model.IceModule.RHOI);
                            model.IceModule.ISRHEVAP = Utilities.ParseInt(strArray[6], model.IceModule.ISRHEVAP);
                            model.IceModule.RISEVEL = Utilities.ParseDbl(strArray[7], model.IceModule.RISEVEL);
                            model.IceModule.AFW = Utilities.ParseDbl(strArray[8], model.IceModule.AFW);
                            model.IceModule.BFW = Utilities.ParseDbl(strArray[9], model.IceModule.BFW);
                            model.IceModule.CFW = Utilities.ParseDbl(strArray[10], model.IceModule.CFW);
                        }
                        else
                        {
                            errorCnt += 1;
                        }
                    }
                    else if (teststr.IndexOf("C46c") > 0)
                    {
                        // IndexOf(string) is case-sensitive and this tag ends in a lowercase
                        // letter, so a header containing "C46C" falls through to the 7-field form.
                        if (stringLen >= 8 && model.IsIceOn)
                        {
                            model.IceModule.HWI = Utilities.ParseDbl(strArray[0], model.IceModule.HWI);
                            model.IceModule.ALBEDO = Utilities.ParseDbl(strArray[1], model.IceModule.ALBEDO);
                            model.IceModule.BETAI = Utilities.ParseDbl(strArray[2], model.IceModule.BETAI);
                            model.IceModule.GAMMAI = Utilities.ParseDbl(strArray[3], model.IceModule.GAMMAI);
                            model.IceModule.ICETHMN = Utilities.ParseDbl(strArray[4], model.IceModule.ICETHMN);
                            model.IceModule.RHOI = Utilities.ParseDbl(strArray[5], model.IceModule.RHOI);
                            model.IceModule.ISRHEVAP = Utilities.ParseInt(strArray[6], model.IceModule.ISRHEVAP);
                            model.IceModule.RISEVEL = Utilities.ParseDbl(strArray[7], model.IceModule.RISEVEL);
                        }
                        else
                        {
                            errorCnt += 1;
                        }
                    }
                    else
                    {
                        if (stringLen >= 7 && model.IsIceOn)
                        {
                            model.IceModule.HWI = Utilities.ParseDbl(strArray[0], model.IceModule.HWI);
                            model.IceModule.ALBEDO = Utilities.ParseDbl(strArray[1], model.IceModule.ALBEDO);
                            model.IceModule.BETAI = Utilities.ParseDbl(strArray[2], model.IceModule.BETAI);
                            model.IceModule.GAMMAI = Utilities.ParseDbl(strArray[3], model.IceModule.GAMMAI);
                            model.IceModule.ICETHMN = Utilities.ParseDbl(strArray[4], model.IceModule.ICETHMN);
                            model.IceModule.RHOI = Utilities.ParseDbl(strArray[5], model.IceModule.RHOI);
                            model.IceModule.ISRHEVAP = Utilities.ParseInt(strArray[6], model.IceModule.ISRHEVAP);
                            // The 7-field form has no rise-velocity field and sets it explicitly
                            // to the same 0.01 default as above.
                            model.IceModule.RISEVEL = 0.01;
                        }
                        else
                        {
                            errorCnt += 1;
                        }
                    }
                    // A CFW of 0 or less resets all three coefficients to 6.9006, 0.34503 and 2.0.
                    // The first two are the same values ReadCard_C46 places in WindFunc[0] and
                    // WindFunc[2].
                    if (model.IceModule.CFW <= 0.0)
                    {
                        model.IceModule.AFW = 6.9006;
                        model.IceModule.BFW = 0.34503;
                        model.IceModule.CFW = 2.0;
                    }
                    //Replace the old default wind function coefficients with the updated ones
                    if (model.IceModule.AFW == 9.2 && model.IceModule.BFW == 0.46 && model.IceModule.CFW == 2.0)
                    {
                        // Only the exact triple 9.2, 0.46 and 2.0 is replaced, and CFW stays 2.0.
                        // Any other combination, such as AFW=9.21, is kept as read.
                        model.IceModule.AFW = 6.9006;
                        model.IceModule.BFW = 0.34503;
                    }

                    // An ISRHEVAP outside 0..1 becomes 0. The single | evaluates both comparisons
                    // and gives the same result as ||.
                    if (model.IceModule.ISRHEVAP < 0 | model.IceModule.ISRHEVAP > 1)
                    {
                        model.IceModule.ISRHEVAP = 0;
                    }

                }
                catch
                {
                    errorCnt += 1;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }

                // The check-in sits inside the ISICE >= 3 block, so when ISICE is below 3 the card
                // is neither read nor checked in.
                if (errorCnt == 0)
                {
                    AddToCheckin(CardNo);
                }

            }
        }
    }

}
