/*
 * Reads input cards C67 through C80 and stores their values on the model's LPTModule, Dummy and
 * Linkage objects. Each static reader receives idx pointing at the card's header line and advances
 * it past the data lines it consumes. It parses each data line with InputUtilities.ParseDataLine
 * and assigns the fields inside a try block. A field count that is too small is logged to
 * AddToErrorLog with code 1, an exception during assignment is logged with code 2, and
 * AddToCheckin runs only when no error was counted. Several cards depend on values set by earlier
 * ones, so they have to be called in card order: C67 creates LPTModule before C68 fills it, C71
 * fills arrays that C72 partly overrides, C72 sets ISPPH that C73 tests, C74 sets ISECSPV that
 * sizes C75 and C76, C75 sets NIJSPV for C76, and C77 and C78 play the same roles for C78 and C79.
 * The header line itself is inspected only in C70, C72 and C73, where it is checked for the DSIWWQ
 * marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Builds a fresh LPTModule from one data line, replacing any module already on the model,
        /// and sizes its RI, RJ and RK arrays from the resulting NPD. Fields after the first are
        /// optional, so a short line leaves the new module's own values in place for the rest.
        /// </summary>
        public static void ReadCard_C67(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;

            // On entry idx points at the card's header line. The pre-increment in the next
            // statement moves it to the single data line, where it stays for the caller.
            string strLine = strLines[idx];

            //String 1, Data 1
            int nData = InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt);
            // A line with no fields logs code 1, and no LPTModule is created by this call.
            if (nData > 0)
            {
                try
                {
                    // create the instance
                    model.LPTModule = new LPTModule(model);

                    // ISPD is read from the first field whenever the line has at least one field.
                    model.LPTModule.ISPD = Utilities.ParseInt(ParsedLine[0], model.LPTModule.ISPD);
                    // NPD is taken only when parsing the field with 0 as the second argument
                    // yields a value above 0. A 0 or negative entry keeps the module's NPD, which
                    // then sizes the arrays below.
                    if (nData > 1)
                        if (Utilities.ParseInt(ParsedLine[1], 0) > 0)
                            model.LPTModule.NPD = Utilities.ParseInt(ParsedLine[1], model.LPTModule.NPD);
                    // Each later field is read only when the line is long enough. For example,
                    // nData of 3 sets ISPD, NPD and NPDRT and leaves NWPD through IPLRPD as the
                    // new module holds them.
                    if (nData > 2)
                        model.LPTModule.NPDRT = Utilities.ParseInt(ParsedLine[2], model.LPTModule.NPDRT);
                    if (nData > 3)
                        model.LPTModule.NWPD = Utilities.ParseInt(ParsedLine[3], model.LPTModule.NWPD);
                    if (nData > 4)
                        model.LPTModule.ISLRPD = Utilities.ParseInt(ParsedLine[4], model.LPTModule.ISLRPD);
                    if (nData > 5)
                        model.LPTModule.ILRPD1 = Utilities.ParseInt(ParsedLine[5], model.LPTModule.ILRPD1);
                    if (nData > 6)
                        model.LPTModule.ILRPD2 = Utilities.ParseInt(ParsedLine[6], model.LPTModule.ILRPD2);
                    if (nData > 7)
                        model.LPTModule.JLRPD1 = Utilities.ParseInt(ParsedLine[7], model.LPTModule.JLRPD1);
                    if (nData > 8)
                        model.LPTModule.JLRPD2 = Utilities.ParseInt(ParsedLine[8], model.LPTModule.JLRPD2);
                    if (nData > 9)
                        model.LPTModule.MLRPDRT = Utilities.ParseInt(ParsedLine[9], model.LPTModule.MLRPDRT);
                    if (nData > 10)
                        model.LPTModule.IPLRPD = Utilities.ParseInt(ParsedLine[10], model.LPTModule.IPLRPD);

                    // Resizing has to follow the NPD assignment so that the arrays C68 fills match
                    // the final NPD.
                    model.LPTModule.ResizeRIJK(model.LPTModule.NPD);
                }
                catch
                {
                    // Any exception from construction, parsing or resizing lands here and is
                    // logged with code 2.
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Fills the RI, RJ and RK arrays of the LPTModule created by C67 from one data line of at
        /// least three fields. The loop runs over model.NPD entries, and every entry receives the
        /// values parsed from fields 0, 1 and 2 of that same line.
        /// </summary>
        public static void ReadCard_C68(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;

            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 2)
            {
                try
                {
                    // Any exception inside the loop, including an index outside the arrays sized
                    // in C67, is caught below and logged with code 2.
                    for (int n = 0; n < model.NPD; ++n)
                    {
                        model.LPTModule.RI[n] = Utilities.ParseFlt(ParsedLine[0], model.LPTModule.RI[n]);
                        model.LPTModule.RJ[n] = Utilities.ParseFlt(ParsedLine[1], model.LPTModule.RJ[n]);
                        model.LPTModule.RK[n] = Utilities.ParseFlt(ParsedLine[2], model.LPTModule.RK[n]);                        
                    }
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads six doubles, the three CDLON and three CDLAT values, from one line. The test is
        /// more than five, so the line needs at least six fields.
        /// </summary>
        public static void ReadCard_C69(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;

            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 5)
            {
                try
                {
                    model.Dummy.CDLON1 = Utilities.ParseDbl(ParsedLine[0], model.Dummy.CDLON1);
                    model.Dummy.CDLON2 = Utilities.ParseDbl(ParsedLine[1], model.Dummy.CDLON2);
                    model.Dummy.CDLON3 = Utilities.ParseDbl(ParsedLine[2], model.Dummy.CDLON3);
                    model.Dummy.CDLAT1 = Utilities.ParseDbl(ParsedLine[3], model.Dummy.CDLAT1);
                    model.Dummy.CDLAT2 = Utilities.ParseDbl(ParsedLine[4], model.Dummy.CDLAT2);
                    model.Dummy.CDLAT3 = Utilities.ParseDbl(ParsedLine[5], model.Dummy.CDLAT3);
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads the dump settings, with a field layout that depends on whether the card's header
        /// line contains DSIWWQ. No field count is checked before assigning, so a failure while
        /// reading fields is reported only through the catch with code 2.
        /// </summary>
        public static void ReadCard_C70(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;

            string strLine = strLines[idx];

            //String 1, Data 1
            InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt);
            try
            {               
                // With the DSIWWQ marker, eleven fields are read: ISDMPQ sits at index 9 and
                // IADJDMP at index 10.
                if (strLine.Contains("DSIWWQ"))
                {
                    model.Dummy.ISDUMP = Utilities.ParseInt(ParsedLine[0], model.Dummy.ISDUMP);
                    model.Dummy.ISADMP = Utilities.ParseInt(ParsedLine[1], model.Dummy.ISADMP);
                    model.Dummy.NSDUMP = Utilities.ParseInt(ParsedLine[2], model.Dummy.NSDUMP);
                    model.Dummy.TSDUMP = Utilities.ParseDbl(ParsedLine[3], model.Dummy.TSDUMP);
                    model.Dummy.TEDUMP = Utilities.ParseDbl(ParsedLine[4], model.Dummy.TEDUMP);
                    model.Dummy.ISDMPP = Utilities.ParseInt(ParsedLine[5], model.Dummy.ISDMPP);
                    model.Dummy.ISDMPU = Utilities.ParseInt(ParsedLine[6], model.Dummy.ISDMPU);
                    model.Dummy.ISDMPW = Utilities.ParseInt(ParsedLine[7], model.Dummy.ISDMPW);
                    model.Dummy.ISDMPT = Utilities.ParseInt(ParsedLine[8], model.Dummy.ISDMPT);
                    model.Dummy.ISDMPQ = Utilities.ParseInt(ParsedLine[9], model.Dummy.ISDMPQ);
                    model.Dummy.IADJDMP = Utilities.ParseInt(ParsedLine[10], model.Dummy.IADJDMP);
                }
                else
                {
                    // Without the marker, only ten fields are read. IADJDMP moves to index 9, and
                    // ISDMPQ keeps whatever value it already had.
                    model.Dummy.ISDUMP = Utilities.ParseInt(ParsedLine[0], model.Dummy.ISDUMP);
                    model.Dummy.ISADMP = Utilities.ParseInt(ParsedLine[1], model.Dummy.ISADMP);
                    model.Dummy.NSDUMP = Utilities.ParseInt(ParsedLine[2], model.Dummy.NSDUMP);
                    model.Dummy.TSDUMP = Utilities.ParseDbl(ParsedLine[3], model.Dummy.TSDUMP);
                    model.Dummy.TEDUMP = Utilities.ParseDbl(ParsedLine[4], model.Dummy.TEDUMP);
                    model.Dummy.ISDMPP = Utilities.ParseInt(ParsedLine[5], model.Dummy.ISDMPP);
                    model.Dummy.ISDMPU = Utilities.ParseInt(ParsedLine[6], model.Dummy.ISDMPU);
                    model.Dummy.ISDMPW = Utilities.ParseInt(ParsedLine[7], model.Dummy.ISDMPW);
                    model.Dummy.ISDMPT = Utilities.ParseInt(ParsedLine[8], model.Dummy.ISDMPT);
                    model.Dummy.IADJDMP = Utilities.ParseInt(ParsedLine[9], model.Dummy.IADJDMP);
                }
            }
            catch
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads seven consecutive data lines into index 0 through 6 of the ISSPH, NPSPH, ISRSPH
        /// and ISPHXY arrays. Before that, it sets ISBEXP and NPBPH defaults when the input holds
        /// no sediment card.
        /// </summary>
        public static void ReadCard_C71(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;

            string strLine = strLines[idx];

            // Scans every line of the whole input, not just this card, for
            // Variables.SedimentCardIndicator. The defaults below are applied only when no line
            // contains it, and C71A can later overwrite both values.
            if (strLines.Where(p => p.Contains(Variables.SedimentCardIndicator)).FirstOrDefault() == null)
            {
                // ISBEXP becomes 1 only when sediment is on and KB exceeds 1. With KB of 1 it is 0
                // even when sediment is on.
                if (model.IsSedimentOn && model.KB > 1)
                    model.Linkage.ISBEXP = 1;
                else
                    model.Linkage.ISBEXP = 0;

                model.Dummy.NPBPH = 1;
            }            

            // idx advances once per pass, so the card consumes seven data lines even when some of
            // them fail. Each line needs at least four fields to be assigned.
            for (int lcnt = 0; lcnt < 7; lcnt++)
            {
                //String 1, Data 1, 2 ,3, 4
                if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 3)
                {
                    try
                    {
                        model.Dummy.ISSPH[lcnt] =   Utilities.ParseInt(ParsedLine[0], model.Dummy.ISSPH[lcnt]);
                        model.Dummy.NPSPH[lcnt] =   Utilities.ParseInt(ParsedLine[1], model.Dummy.NPSPH[lcnt]);
                        model.Dummy.ISRSPH[lcnt] =  Utilities.ParseInt(ParsedLine[2], model.Dummy.ISRSPH[lcnt]);
                        model.Dummy.ISPHXY[lcnt] =  Utilities.ParseInt(ParsedLine[3], model.Dummy.ISPHXY[lcnt]);  

                        // A count below 1, including 0 or a negative entry, is raised to 1.
                        if (model.Dummy.NPSPH[lcnt] < 1)                             
                            model.Dummy.NPSPH[lcnt] = 1;
                    }
                    catch
                    {
                        ++errors;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }

                // errors accumulates across passes, so AddToCheckin runs once for each line up to
                // the first failure and never after it. A card with no failures checks in seven
                // times.
                if (errors == 0) AddToCheckin(CardNo);
            }
            
        }

        /// <summary>
        /// Reads eleven settings from one line that needs at least eleven fields. The ISBEXP and
        /// NPBPH read here replace the defaults C71 may have set when no sediment card exists.
        /// </summary>
        public static void ReadCard_C71A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1, 2
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 10)
            {
                try
                { 
                    model.Dummy.ISBPH =     Utilities.ParseInt(ParsedLine[0], model.Dummy.ISBPH);
                    // ISBEXP is stored on model.Linkage, while the other ten values go to
                    // model.Dummy.
                    model.Linkage.ISBEXP =  Utilities.ParseInt(ParsedLine[1], model.Linkage.ISBEXP);
                    model.Dummy.NPBPH =     Utilities.ParseInt(ParsedLine[2], model.Dummy.NPBPH);           
                    model.Dummy.ISRBPH =    Utilities.ParseInt(ParsedLine[3], model.Dummy.ISRBPH);
                    model.Dummy.ISBBDN =    Utilities.ParseInt(ParsedLine[4], model.Dummy.ISBBDN);
                    model.Dummy.ISBLAY =    Utilities.ParseInt(ParsedLine[5], model.Dummy.ISBLAY);
                    model.Dummy.ISBPOR =    Utilities.ParseInt(ParsedLine[6], model.Dummy.ISBPOR);
                    model.Dummy.ISBSED =    Utilities.ParseInt(ParsedLine[7], model.Dummy.ISBSED);
                    model.Dummy.ISBSND =    Utilities.ParseInt(ParsedLine[8], model.Dummy.ISBSND);
                    model.Dummy.ISBVDR =    Utilities.ParseInt(ParsedLine[9], model.Dummy.ISBVDR);
                    model.Dummy.ISBARD =    Utilities.ParseInt(ParsedLine[10], model.Dummy.ISBARD);                    
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads four values from one line of at least four fields: two integers, ISFDCH and
        /// NFDCHZ, then two doubles, HBFDCH and TFCAVG.
        /// </summary>
        public static void ReadCard_C71B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1, 2
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 3)
            {
                try
                {
                    model.Dummy.ISFDCH =    Utilities.ParseInt(ParsedLine[0], model.Dummy.ISFDCH);
                    model.Dummy.NFDCHZ =    Utilities.ParseInt(ParsedLine[1], model.Dummy.NFDCHZ);
                    model.Dummy.HBFDCH =    Utilities.ParseDbl(ParsedLine[2], model.Dummy.HBFDCH);
                    model.Dummy.TFCAVG =    Utilities.ParseDbl(ParsedLine[3], model.Dummy.TFCAVG);
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads the ISPPH group into model.Linkage, then derives flags and Linkage_Minutes from
        /// it. As in C70, no field count is checked, so a short line is handled only by the catch.
        /// </summary>
        public static void ReadCard_C72(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1, 2, 3
            InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt);

            try
            {                
                // Four fields are read when the model is flagged EFDC_TT or EFDC_GVC, when
                // GenEVRALIX is 3, or when the header contains DSIWWQ. Otherwise IPPHXY is not
                // read and keeps its prior value, which still feeds the test further down.
                if (model.IsEFDC_TT || model.IsEFDC_GVC || model.GenEVRALIX == 3 || strLine.Contains("DSIWWQ"))   // read in 
                {
                    model.Linkage.ISPPH = Utilities.ParseInt(ParsedLine[0], model.Linkage.ISPPH);
                    model.Linkage.NPPPH = Utilities.ParseInt(ParsedLine[1], model.Linkage.NPPPH);
                    model.Linkage.ISRPPH = Utilities.ParseInt(ParsedLine[2], model.Linkage.ISRPPH);
                    model.Linkage.IPPHXY = Utilities.ParseInt(ParsedLine[3], model.Linkage.IPPHXY);
                }
                else    // read in
                {
                    model.Linkage.ISPPH = Utilities.ParseInt(ParsedLine[0], model.Linkage.ISPPH);
                    model.Linkage.NPPPH = Utilities.ParseInt(ParsedLine[1], model.Linkage.NPPPH);
                    model.Linkage.ISRPPH = Utilities.ParseInt(ParsedLine[2], model.Linkage.ISRPPH);
                }

                // This check must run before the clamp below, because 100 is also greater than 5.
                // An ISPPH of 100 turns on UseSnapShots and is then reduced to 1.
                if (model.Linkage.ISPPH == 100)
                {
                    model.Linkage.UseSnapShots = true;
                }
                
                // Any value above 5 is reduced to 1, so a positive ISPPH ends at 5 or below.
                if (model.Linkage.ISPPH > 5)
                    model.Linkage.ISPPH = 1;
                
                // When ISPPH is 1 (including the 100 case traced above) or IPPHXY is 3, slot 3 of
                // the ISPHXY and ISSPH arrays read by C71 is overwritten. This card must therefore
                // run after C71 for the override to hold.
                if (model.Linkage.ISPPH == 1 || model.Linkage.IPPHXY == 3)
                {
                    model.Dummy.ISPHXY[3] = 3;
                    model.Dummy.ISSPH[3] = 1;
                }

                // Linkage_Minutes is TREF divided by NPPPH, then by 60. For example, TREF 86400
                // and NPPPH 24 give 3600 and then 60. A zero or negative NPPPH skips the division
                // and stores 60.
                if (model.Linkage.NPPPH > 0)
                {
                    model.Linkage.Linkage_Minutes = (float)((model.Timing.TREF / model.Linkage.NPPPH) / 60.0);
                }
                else
                {
                    model.Linkage.Linkage_Minutes = 60f;
                }
            }
            catch
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads the ISVPH group into model.Dummy using the same four-field or three-field layout
        /// rule as C72. It then checks the result against the ISPPH that C72 already stored.
        /// </summary>
        public static void ReadCard_C73(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1, 2, 3, 4
            InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt);

            try
            { 
                if (model.IsEFDC_TT || model.IsEFDC_GVC || model.GenEVRALIX == 3 || strLine.Contains("DSIWWQ"))
                {
                    model.Dummy.ISVPH =   Utilities.ParseInt(ParsedLine[0], model.Dummy.ISVPH);
                    model.Dummy.NPVPH =   Utilities.ParseInt(ParsedLine[1], model.Dummy.NPVPH);
                    model.Dummy.ISRVPH =  Utilities.ParseInt(ParsedLine[2], model.Dummy.ISRVPH);
                    model.Dummy.IVPHXY =  Utilities.ParseInt(ParsedLine[3], model.Dummy.IVPHXY);                    
                }
                else
                {
                    model.Dummy.ISVPH =     Utilities.ParseInt(ParsedLine[0], model.Dummy.ISVPH);
                    model.Dummy.NPVPH =     Utilities.ParseInt(ParsedLine[1], model.Dummy.NPVPH);
                    model.Dummy.ISRVPH =    Utilities.ParseInt(ParsedLine[2], model.Dummy.ISRVPH);
                }
                                
                // ISVPH is switched off when ISPPH is 0, ISVPH is positive and IVPHXY is 3. In the
                // three-field layout, IVPHXY is whatever value it held before this card.
                if (model.Linkage.ISPPH == 0 && model.Dummy.ISVPH > 0 && model.Dummy.IVPHXY == 3)
                    model.Dummy.ISVPH = 0;                
            }
            catch
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 2, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }
       
        /// <summary>
        /// Reads seven data lines of at least five fields each into index 0 through 6 of NPSPV,
        /// ISSPV, ISRSPV and ISHPLTV, taking fields 1 to 4 of each line.
        /// </summary>
        public static void ReadCard_C74(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;


            string strLine = strLines[idx];

            for (int lcnt = 0; lcnt < 7; lcnt++)
            {
                //String 1, Data 1, 2
                if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 4)
                {
                    try
                    {
                        model.Dummy.NPSPV[lcnt] =   Utilities.ParseInt(ParsedLine[1], model.Dummy.NPSPV[lcnt]);
                        model.Dummy.ISSPV[lcnt] =   Utilities.ParseInt(ParsedLine[2], model.Dummy.ISSPV[lcnt]);
                        model.Dummy.ISRSPV[lcnt] =  Utilities.ParseInt(ParsedLine[3], model.Dummy.ISRSPV[lcnt]);
                        model.Dummy.ISHPLTV[lcnt] = Utilities.ParseInt(ParsedLine[4], model.Dummy.ISHPLTV[lcnt]);
                        // Field 0 is read only from the first line and becomes ISECSPV, the count
                        // that sizes the arrays built in C75 and C76. Field 0 of the other six
                        // lines is not stored.
                        if (lcnt == 0)
                            model.Dummy.ISECSPV = Utilities.ParseInt(ParsedLine[0], model.Dummy.ISECSPV);
                    }
                    catch
                    {
                        ++errors;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }

                // As in C71, errors carries across passes, so check-in repeats for each line
                // without a failure and stops at the first failing line.
                if (errors == 0) AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Allocates NIJSPV and SECID with ISECSPV entries from C74, then fills each entry from
        /// fields 1 and 2 of one data line of at least three fields. Field 0 is not read.
        /// </summary>
        public static void ReadCard_C75(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 2)
            {
                try
                {
                    // New arrays replace any earlier ones. An ISECSPV of 0 gives empty arrays and
                    // skips the loop, while a negative count throws and is logged with code 2.
                    model.Dummy.NIJSPV = new int[model.Dummy.ISECSPV];
                    model.Dummy.SECID = new double[model.Dummy.ISECSPV];
                    for (int lcnt = 0; lcnt < model.Dummy.ISECSPV; lcnt++)
                    {                        
                        // lcnt selects only the destination; the source fields are the same on
                        // every pass.
                        model.Dummy.NIJSPV[lcnt] =  Utilities.ParseInt(ParsedLine[1], model.Dummy.NIJSPV[lcnt]);
                        model.Dummy.SECID[lcnt] =   Utilities.ParseDbl(ParsedLine[2], model.Dummy.SECID[lcnt]);
                    }
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Builds the jagged ISPV and JSPV arrays. The outer length is ISECSPV from C74 and each
        /// inner length is NIJSPV from C75, so both of those cards must run first. Every cell is
        /// filled from fields 1 and 2 of the one data line read here.
        /// </summary>
        public static void ReadCard_C76(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 2)
            {
                try
                {
                    model.Dummy.ISPV = new int[model.Dummy.ISECSPV][];
                    model.Dummy.JSPV = new int[model.Dummy.ISECSPV][];
                    for (int lcnt = 0; lcnt < model.Dummy.ISECSPV; lcnt++)
                    {
                        // For example, ISECSPV of 2 with NIJSPV of {3, 1} yields inner arrays of 3
                        // and 1 cells, so each of ISPV and JSPV receives four assignments.
                        model.Dummy.ISPV[lcnt] = new int[model.Dummy.NIJSPV[lcnt]];
                        model.Dummy.JSPV[lcnt] = new int[model.Dummy.NIJSPV[lcnt]];
                        for (int lcnt2 = 0; lcnt2 < model.Dummy.NIJSPV[lcnt]; lcnt2++)
                        {
                            model.Dummy.ISPV[lcnt][lcnt2] = Utilities.ParseInt(ParsedLine[1], model.Dummy.ISPV[lcnt][lcnt2]);
                            model.Dummy.JSPV[lcnt][lcnt2] = Utilities.ParseInt(ParsedLine[2], model.Dummy.JSPV[lcnt][lcnt2]);
                        }
                    }
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads ISECVPV, NPVPV, ISVPV and ISRVPV from one line of at least four fields. ISECVPV
        /// sets the outer size used by C78 and C79.
        /// </summary>
        public static void ReadCard_C77(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 3)
            {
                try
                {
                    model.Dummy.ISECVPV = Utilities.ParseInt(ParsedLine[0], model.Dummy.ISECVPV);
                    model.Dummy.NPVPV =   Utilities.ParseInt(ParsedLine[1], model.Dummy.NPVPV);
                    model.Dummy.ISVPV =   Utilities.ParseInt(ParsedLine[2], model.Dummy.ISVPV);
                    model.Dummy.ISRVPV =  Utilities.ParseInt(ParsedLine[3], model.Dummy.ISRVPV);
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Mirrors C75 for the second set: NIJVPV and ANGVPV get ISECVPV entries each, filled from
        /// fields 1 and 2 of a line of at least three fields.
        /// </summary>
        public static void ReadCard_C78(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 2)
            {
                try
                {
                    model.Dummy.NIJVPV = new int[model.Dummy.ISECVPV];
                    model.Dummy.ANGVPV = new double[model.Dummy.ISECVPV];
                    for (int lcnt = 0; lcnt < model.Dummy.ISECVPV; lcnt++)
                    {                        
                        model.Dummy.NIJVPV[lcnt] =  Utilities.ParseInt(ParsedLine[1], model.Dummy.NIJVPV[lcnt]);
                        model.Dummy.ANGVPV[lcnt] =  Utilities.ParseDbl(ParsedLine[2], model.Dummy.ANGVPV[lcnt]);
                    }
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Mirrors C76: IVPV and JVPV have ISECVPV rows sized by NIJVPV from C78, and every cell
        /// receives fields 1 and 2 of this line.
        /// </summary>
        public static void ReadCard_C79(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 2)
            {
                try
                {
                    model.Dummy.IVPV = new int[model.Dummy.ISECVPV][];
                    model.Dummy.JVPV = new int[model.Dummy.ISECVPV][];
                    for (int lcnt = 0; lcnt < model.Dummy.ISECVPV; lcnt++)
                    {
                        model.Dummy.IVPV[lcnt] = new int[model.Dummy.NIJVPV[lcnt]];
                        model.Dummy.JVPV[lcnt] = new int[model.Dummy.NIJVPV[lcnt]];
                        for (int lcnt2 = 0; lcnt2 < model.Dummy.NIJVPV[lcnt]; lcnt2++)
                        {
                            model.Dummy.IVPV[lcnt][lcnt2] = Utilities.ParseInt(ParsedLine[1], model.Dummy.IVPV[lcnt][lcnt2]);
                            model.Dummy.JVPV[lcnt][lcnt2] = Utilities.ParseInt(ParsedLine[2], model.Dummy.JVPV[lcnt][lcnt2]);
                        }
                    }
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads twelve IS3DO-group settings from one line, which needs at least twelve fields
        /// since the test is more than eleven. The first ten are integers, followed by SELVMAX and
        /// BELVMIN as doubles.
        /// </summary>
        public static void ReadCard_C80(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] ParsedLine;
            string cmt = "";
            int errors = 0;
            string strLine = strLines[idx];

            //String 1, Data 1
            if (InputUtilities.ParseDataLine(strLines[++idx], out ParsedLine, out cmt) > 11)
            {
                try
                {
                    model.Dummy.IS3DO =     Utilities.ParseInt(ParsedLine[0], model.Dummy.IS3DO);
                    model.Dummy.ISR3DO =    Utilities.ParseInt(ParsedLine[1], model.Dummy.ISR3DO);
                    model.Dummy.NP3DO =     Utilities.ParseInt(ParsedLine[2], model.Dummy.NP3DO);
                    model.Dummy.KPC =       Utilities.ParseInt(ParsedLine[3], model.Dummy.KPC);
                    model.Dummy.NWGG =      Utilities.ParseInt(ParsedLine[4], model.Dummy.NWGG);
                    model.Dummy.I3DMI =     Utilities.ParseInt(ParsedLine[5], model.Dummy.I3DMI);
                    model.Dummy.I3DMA =     Utilities.ParseInt(ParsedLine[6], model.Dummy.I3DMA);
                    model.Dummy.J3DMI =     Utilities.ParseInt(ParsedLine[7], model.Dummy.J3DMI);
                    model.Dummy.J3DMA =     Utilities.ParseInt(ParsedLine[8], model.Dummy.J3DMA);
                    model.Dummy.I3DRW =     Utilities.ParseInt(ParsedLine[9], model.Dummy.I3DRW);
                    model.Dummy.SELVMAX =   Utilities.ParseDbl(ParsedLine[10], model.Dummy.SELVMAX);
                    model.Dummy.BELVMIN =   Utilities.ParseDbl(ParsedLine[11], model.Dummy.BELVMIN);
                }
                catch
                {
                    ++errors;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }                
                
                // This check runs after the catch, so it applies even when parsing stopped
                // partway. When SELVMAX and BELVMIN are within 1e-4 of each other, BELVMIN is
                // lowered by 1. For example, both at 10.0 leave BELVMIN at 9.0, keeping the two
                // values apart.
                if (Math.Abs(model.Dummy.SELVMAX - model.Dummy.BELVMIN) <= 1e-4)
                    model.Dummy.BELVMIN = model.Dummy.BELVMIN - 1;
            }
            else
            {
                ++errors;
                AddToErrorLog(CardNo, 1, 1, diag);
            }

            if (errors == 0) AddToCheckin(CardNo);
        }
    }
}
