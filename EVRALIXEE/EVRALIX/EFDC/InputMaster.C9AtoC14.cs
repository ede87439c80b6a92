/*
 * Reads the INPUT.INP cards C9A to C14 into a Model. These cover layer count, vertical spacing,
 * horizontal grid and depth factors, viscosity and mudflat options, turbulence closure and
 * hydrodynamic switches. Each reader takes the header line at strLines[idx], moves idx forward
 * over the data lines it consumes, and stores parsed fields on model.Grid, model.HydroModule or
 * the Model itself. A line with too few fields is logged through AddToErrorLog with code 1, and an
 * exception while parsing is logged with code 2. AddToCheckin records the card only when no error
 * was counted. Later cards rely on values set by earlier ones, such as KC from C9A, which sizes
 * the loop in C10.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;
using static EVRALIX.EFDC.InputUtilities;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        // ***********************************************************************
        // * Read CARD C9A                                                       *
        // ***********************************************************************
        public static void ReadCard_C9A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag,
            ref bool bFlag)
        {
            // When bFlag is false no line is read and idx is not moved; the grid keeps its current
            // KC, with -2 turned into 2, and KSIG follows KC.
            if (bFlag)
            {
                string[] strLine;
                string strComment = "";
                var strCard = strLines[idx];
                int stat, i = 0;

                // The pre-increment moves idx to the data line after the header, so the caller's
                // idx ends on the last line this card consumed; stat is then tested as the number
                // of fields found.
                stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
                if (stat >= 6)
                {
                    try
                    {
                        // The six fields map by position: KC, KSIG, ISETGVC, SELVREF, BELVREF,
                        // ISGVCCK; each parse is given the current model value as its second
                        // argument.
                        model.Grid.KC = Utilities.ParseInt(strLine[0], model.Grid.KC);
                        model.HydroModule.KSIG = Utilities.ParseInt(strLine[1], model.HydroModule.KSIG);
                        model.HydroModule.ISETGVC = Utilities.ParseInt(strLine[2], model.HydroModule.ISETGVC);
                        model.HydroModule.SELVREF = Utilities.ParseDbl(strLine[3], model.HydroModule.SELVREF);
                        model.HydroModule.BELVREF = Utilities.ParseDbl(strLine[4], model.HydroModule.BELVREF);
                        model.HydroModule.ISGVCCK = Utilities.ParseInt(strLine[5], model.HydroModule.ISGVCCK);
                        // KSIG is kept within 1..KC; for example with KC = 8, a KSIG of 0 or 10
                        // becomes 8.
                        if (model.HydroModule.KSIG < 1 || model.HydroModule.KSIG > model.Grid.KC)
                            model.HydroModule.KSIG = model.Grid.KC;
                    }
                    catch
                    {
                        i++;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
                if (i == 0) AddToCheckin(CardNo);
            }
            else
            {
                // The -2 check turns that value into a two-layer grid before KSIG is made equal to
                // it.
                if (model.Grid.KC == -2) model.Grid.KC = 2;
                model.HydroModule.KSIG = model.Grid.KC;
            }

            // The layer-count limits are checked on both branches, even after a failed parse, and
            // a KC outside 1..400 sets the shared FuncCancel flag rather than throwing.
            if (model.Grid.KC < 1)
            {
                Console.WriteLine("ERROR - NUMBER OF VERTICAL CELLS (KC) IS LESS THAN 1  ");
                FuncCancel = true;
            }
            else if (model.Grid.KC > 400)
            {
                Console.WriteLine("ERROR - NUMBER OF VERTICAL CELLS (KC) LIMIT IN 400  ");
                FuncCancel = true;
            }

            // These are derived from the grid's LC and are set whatever the card held; for example
            // LC = 102 gives LCM2T = 100, LDM = 100 and NDM = 1.
            model.HydroModule.LCM2T = model.Grid.LC - 2;
            model.HydroModule.NDM = 1;
            model.HydroModule.LDM = model.HydroModule.LCM2T;
            // With two or more layers ISITB is forced to 0; with one layer it keeps its existing
            // value.
            if (model.Grid.KC >= 2) model.HydroModule.ISITB = 0;
        }

        // ***********************************************************************
        // * Read CARD C10       VERTICAL GRID SPACING                           *
        // ***********************************************************************
        public static void ReadCard_C10(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat, j;
            int i = 0, k = 0;

            // The header line must pass a prefix check before any spacing rows are read; the set
            // of lookup strings depends on whether the model is EFDC_GVC or GenEVRALIX is above 1.
            if (model.IsEFDC_GVC || model.GenEVRALIX > 1)
            {
                // The error branch is taken only when each of the four looked-up strings is found
                // at position 0 of the header; it then returns with idx still on the header and
                // sets FuncCancel.
                if (strCard.IndexOf(StringTable.Get(unchecked(-(621508173)) ^ -620918203)) == 0 &&
                    strCard.IndexOf(StringTable.Get(1688014803 ^ 1969550528 ^ 301194345)) == 0 &&
                    strCard.IndexOf(StringTable.Get(968233399 ^ 968635955)) == 0 &&
                    strCard.IndexOf(StringTable.Get(-753834057 ^ 2076477289 ^ -1461729460)) == 0)
                {
                    Console.WriteLine(
                        "ERROR - FIRST CHARACTERS OF INPUT.INP C10 ARE NOT C10 C10A C10 C10A IN VERTICAL GRID SPACING ");
                    FuncCancel = true;
                    return;
                }
            }
            else
            {
                // Same check as above with the other table strings, used for the remaining model
                // generations.
                if (strCard.IndexOf(StringTable.Get(unchecked(1525325642 - -914271059) ^ -1855757807)) == 0 &&
                    strCard.IndexOf(StringTable.Get(1381170779 ^ 1381554633)) == 0 &&
                    strCard.IndexOf(StringTable.Get(1258307930 ^ 1258973680)) == 0 &&
                    strCard.IndexOf(StringTable.Get(-1308978409 ^ -1309625211)) == 0)
                {
                    Console.WriteLine(
                        "ERROR - FIRST CHARACTERS OF INPUT.INP C10 ARE NOT C10 C10 C10S IN VERTICAL GRID SPACING ");
                    FuncCancel = true;
                    return;
                }
            }

            // One data line is read per layer, so KC must already be set, for example by
            // ReadCard_C9A, and Grid.DZC must hold at least KC entries.
            for (j = 0; j < model.Grid.KC; j++)
            {
                stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
                if (stat > 1)
                    try
                    {
                        // Rows are stored by their order in the file: the spacing from the second
                        // field of the j-th line goes into DZC[j].
                        i = Utilities.ParseInt(strLine[0], i);
                        model.Grid.DZC[j] = Utilities.ParseFlt(strLine[1], model.Grid.DZC[j]);
                    }
                    catch
                    {
                        k++;
                        AddToErrorLog(CardNo, j + 1, 2, diag);
                    }
                else
                {
                    k++;
                    AddToErrorLog(CardNo, j + 1, 1, diag);
                }
            }

            // The card is checked in only if every one of the KC rows parsed.
            if (k == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C11                                                       *
        // ***********************************************************************
        public static void ReadCard_C11(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
            // Thirteen fields are needed, in the order DX, DY, DXYCVT, IMD, ZBRADJ, ZBRCVRT, HMIN,
            // HADJ, HCVRT, HDRY, HWET, BELADJ, BELCVRT.
            if (stat >= 13)
            {
                try
                {
                    model.HydroModule.DX = Utilities.ParseDbl(strLine[0], model.HydroModule.DX);
                    model.HydroModule.DY = Utilities.ParseDbl(strLine[1], model.HydroModule.DY);
                    model.HydroModule.DXYCVT = Utilities.ParseDbl(strLine[2], model.HydroModule.DXYCVT);
                    model.HydroModule.IMD = Utilities.ParseInt(strLine[3], model.HydroModule.IMD);
                    model.HydroModule.ZBRADJ = Utilities.ParseDbl(strLine[4], model.HydroModule.ZBRADJ);
                    model.HydroModule.ZBRCVRT = Utilities.ParseDbl(strLine[5], model.HydroModule.ZBRCVRT);
                    model.HydroModule.HMIN = Utilities.ParseDbl(strLine[6], model.HydroModule.HMIN);
                    model.HydroModule.HADJ = Utilities.ParseDbl(strLine[7], model.HydroModule.HADJ);
                    model.HydroModule.HCVRT = Utilities.ParseDbl(strLine[8], model.HydroModule.HCVRT);
                    model.HydroModule.HDRY = Utilities.ParseFlt(strLine[9], model.HydroModule.HDRY);
                    model.HydroModule.HWET = Utilities.ParseFlt(strLine[10], model.HydroModule.HWET);
                    model.HydroModule.BELADJ = Utilities.ParseDbl(strLine[11], model.HydroModule.BELADJ);
                    model.HydroModule.BELCVRT = Utilities.ParseDbl(strLine[12], model.HydroModule.BELCVRT);

                    // *** Hardcode a couple options for now as they are no longer
                    // *** user options since they were read in.
                    if (model.HydroModule.ZBRCVRT <= 0.0) model.HydroModule.ZBRCVRT = 1.0;
                    // Zero or negative conversion factors fall back to 1.0, so a value of -1 in
                    // DXYCVT ends up as a factor of 1.0.
                    if (model.HydroModule.DXYCVT <= 0.0) model.HydroModule.DXYCVT = 1.0;
                    if (model.HydroModule.HCVRT <= 0.0) model.HydroModule.HCVRT = 1.0;
                    if (model.HydroModule.BELCVRT <= 0.0) model.HydroModule.BELCVRT = 1.0;
                    // Cell sizes below 0.01 become 1.0; for example DX = 0.005 is stored as 1.0.
                    if (model.HydroModule.DX < 0.01) model.HydroModule.DX = 1.0;
                    if (model.HydroModule.DY < 0.01) model.HydroModule.DY = 1.0;

                    // ICK2COR is cleared here; ReadCard_C11A sets it from its own line and keeps
                    // it only for two-layer grids.
                    model.HydroModule.ICK2COR = 0;
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C11A  SWITCHES FOR COMMUNICATION REDUCTION    2013-10    *
        // ***********************************************************************
        public static void ReadCard_C11A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
            // Nine fields map by position to ICK2COR and the eight CK2 coefficients.
            if (stat >= 9)
            {
                try
                {
                    model.HydroModule.ICK2COR = Utilities.ParseInt(strLine[0], model.HydroModule.ICK2COR);
                    model.HydroModule.CK2UUM = Utilities.ParseDbl(strLine[1], model.HydroModule.CK2UUM);
                    model.HydroModule.CK2VVM = Utilities.ParseDbl(strLine[2], model.HydroModule.CK2VVM);
                    model.HydroModule.CK2UVM = Utilities.ParseDbl(strLine[3], model.HydroModule.CK2UVM);
                    model.HydroModule.CK2UUC = Utilities.ParseDbl(strLine[4], model.HydroModule.CK2UUC);
                    model.HydroModule.CK2VVC = Utilities.ParseDbl(strLine[5], model.HydroModule.CK2VVC);
                    model.HydroModule.CK2UVC = Utilities.ParseDbl(strLine[6], model.HydroModule.CK2UVC);
                    model.HydroModule.CK2FCX = Utilities.ParseDbl(strLine[7], model.HydroModule.CK2FCX);
                    model.HydroModule.CK2FCY = Utilities.ParseDbl(strLine[8], model.HydroModule.CK2FCY);
                    // The ICK2COR switch survives only when KC is exactly 2; with KC = 3 a value
                    // of 1 is reset to 0, though the coefficients are still stored.
                    if (model.Grid.KC != 2) model.HydroModule.ICK2COR = 0;
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C11B   TIDAL CORRECTION FRACTIONS FOR TWO BC CELLS        *
        // ***********************************************************************
        public static void ReadCard_C11B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
            // The three tidal correction values are zeroed before parsing, so they stay zero when
            // the header lacks the strings checked below.
            model.HydroModule.ISCORTBC = 0;
            model.HydroModule.ISCORTBCD = 0;
            model.HydroModule.FSCORTBC = 0.0;
            if (stat >= 3)
                // ********** EXTENDED HYDRO - MD TIDAL CORRECTIONS *************
                try
                {
                    // The fields are read only when the header contains both looked-up strings;
                    // otherwise the card still checks in with the zero defaults.
                    if (strCard.Contains(StringTable.Get(703875731 ^ 704537189)) &&
                        strCard.Contains(StringTable.Get(1496166135 ^ 1495762941)))
                    {
                        model.HydroModule.ISCORTBC = Utilities.ParseInt(strLine[0], model.HydroModule.ISCORTBC);
                        model.HydroModule.ISCORTBCD = Utilities.ParseInt(strLine[1], model.HydroModule.ISCORTBCD);
                        model.HydroModule.FSCORTBC = Utilities.ParseDbl(strLine[2], model.HydroModule.FSCORTBC);
                    }
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C12                                                       *
        // ***********************************************************************
        public static void ReadCard_C12(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag,
            bool bNew, bool bVisMud)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);

            if (stat >= 9)
                try
                {
                    // Three field layouts exist; this one, for EFDC_GVC or GenEVRALIX 3, reads
                    // nine values with VISMUD in position 6 and leaves the integer switches to
                    // ReadCard_C12A.
                    if (model.IsEFDC_GVC || model.GenEVRALIX == 3)
                    {
                        model.HydroModule.AHO = Utilities.ParseDbl(strLine[0], model.HydroModule.AHO);
                        model.HydroModule.AHD = Utilities.ParseDbl(strLine[1], model.HydroModule.AHD);
                        model.HydroModule.AVO = Utilities.ParseDbl(strLine[2], model.HydroModule.AVO);
                        model.HydroModule.ABO = Utilities.ParseDbl(strLine[3], model.HydroModule.ABO);
                        model.HydroModule.AVMX = Utilities.ParseDbl(strLine[4], model.HydroModule.AVMX);
                        model.HydroModule.ABMX = Utilities.ParseDbl(strLine[5], model.HydroModule.ABMX);
                        model.HydroModule.VISMUD = Utilities.ParseDbl(strLine[6], model.HydroModule.VISMUD);
                        model.HydroModule.AVCON = Utilities.ParseDbl(strLine[7], model.HydroModule.AVCON);
                        model.HydroModule.ZBRWALL = Utilities.ParseDbl(strLine[8], model.HydroModule.ZBRWALL);
                    }
                    else
                    {
                        // On the other path VISMUD, ISSQL and ISLLIM get these defaults before
                        // parsing, so VISMUD stays 0.0 in the layout that has no VISMUD column.
                        model.HydroModule.VISMUD = 0.0;
                        model.HydroModule.ISSQL = 0;
                        model.HydroModule.ISLLIM = 2;
                        // When bNew or bVisMud is set, twelve fields are expected, with VISMUD in
                        // position 6 and the three integer switches in positions 9 to 11.
                        if (bNew | bVisMud)
                        {
                            model.HydroModule.AHO = Utilities.ParseDbl(strLine[0], model.HydroModule.AHO);
                            model.HydroModule.AHD = Utilities.ParseDbl(strLine[1], model.HydroModule.AHD);
                            model.HydroModule.AVO = Utilities.ParseDbl(strLine[2], model.HydroModule.AVO);
                            model.HydroModule.ABO = Utilities.ParseDbl(strLine[3], model.HydroModule.ABO);
                            model.HydroModule.AVMX = Utilities.ParseDbl(strLine[4], model.HydroModule.AVMX);
                            model.HydroModule.ABMX = Utilities.ParseDbl(strLine[5], model.HydroModule.ABMX);
                            model.HydroModule.VISMUD = Utilities.ParseDbl(strLine[6], model.HydroModule.VISMUD);
                            model.HydroModule.AVCON = Utilities.ParseDbl(strLine[7], model.HydroModule.AVCON);
                            model.HydroModule.ZBRWALL = Utilities.ParseDbl(strLine[8], model.HydroModule.ZBRWALL);
                            model.HydroModule.ISAVBMN = Utilities.ParseInt(strLine[9], model.HydroModule.ISAVBMN);
                            model.HydroModule.ISFAVB = Utilities.ParseInt(strLine[10], model.HydroModule.ISFAVB);
                            model.HydroModule.ISINWV = Utilities.ParseInt(strLine[11], model.HydroModule.ISINWV);
                        }
                        else
                        {
                            // Without VISMUD every later field moves left by one, so AVCON is at
                            // position 6 and ISINWV at position 10.
                            model.HydroModule.AHO = Utilities.ParseDbl(strLine[0], model.HydroModule.AHO);
                            model.HydroModule.AHD = Utilities.ParseDbl(strLine[1], model.HydroModule.AHD);
                            model.HydroModule.AVO = Utilities.ParseDbl(strLine[2], model.HydroModule.AVO);
                            model.HydroModule.ABO = Utilities.ParseDbl(strLine[3], model.HydroModule.ABO);
                            model.HydroModule.AVMX = Utilities.ParseDbl(strLine[4], model.HydroModule.AVMX);
                            model.HydroModule.ABMX = Utilities.ParseDbl(strLine[5], model.HydroModule.ABMX);
                            model.HydroModule.AVCON = Utilities.ParseDbl(strLine[6], model.HydroModule.AVCON);
                            model.HydroModule.ZBRWALL = Utilities.ParseDbl(strLine[7], model.HydroModule.ZBRWALL);
                            model.HydroModule.ISAVBMN = Utilities.ParseInt(strLine[8], model.HydroModule.ISAVBMN);
                            model.HydroModule.ISFAVB = Utilities.ParseInt(strLine[9], model.HydroModule.ISFAVB);
                            // A blank eleventh field means the line has one field fewer than this
                            // layout, so the last four values are moved up one place. For example,
                            // fields 7 to 9 of 1, 0, 1 end as ISAVBMN = 1, ISFAVB = 0, ISINWV = 1,
                            // and ZBRWALL gets 0.002.
                            if (strLine[10].Trim() == "")
                            {
                                model.HydroModule.ISINWV = model.HydroModule.ISFAVB;
                                model.HydroModule.ISFAVB = model.HydroModule.ISAVBMN;
                                model.HydroModule.ISAVBMN = (int)model.HydroModule.ZBRWALL;
                                model.HydroModule.ZBRWALL = 0.002;
                            }
                            else
                            {
                                model.HydroModule.ISINWV = Utilities.ParseInt(strLine[10], model.HydroModule.ISINWV);
                            }
                        }
                    }

                    // BC_EDGEFACTOR is kept within 0..1; any value outside it, such as 1.5 or
                    // -0.2, becomes 1.0.
                    if (model.HydroModule.BC_EDGEFACTOR < 0.0 || model.HydroModule.BC_EDGEFACTOR > 1.0)
                        model.HydroModule.BC_EDGEFACTOR = 1.0;

                    // For EFDC_GVC, ISHDMF 2 is recoded to 4, with a default wall roughness when
                    // ZBRWALL is not positive; any other nonzero value becomes 1, and 0 stays 0.
                    if (model.IsEFDC_GVC) // GVC only
                    {
                        if (model.HydroModule.ISHDMF == 2)
                        {
                            if (model.HydroModule.ZBRWALL <= 0.0)
                                model.HydroModule.ZBRWALL = 0.002;
                            model.HydroModule.ISHDMF = 4;                    // Valid
                        }
                        else if (model.HydroModule.ISHDMF != 0)
                        {
                            model.HydroModule.ISHDMF = 1;
                        }
                    }
                    else
                    {
                        // Projects older than V20190611 use the same recoding of ISHDMF as the GVC
                        // branch.
                        if (model.ProjVersion < Versions.V20190611) // V20190611
                        {
                            if (model.HydroModule.ISHDMF == 2)
                            {
                                if (model.HydroModule.ZBRWALL <= 0.0)
                                    model.HydroModule.ZBRWALL = 0.002;
                                model.HydroModule.ISHDMF = 4;                    // Valid
                            }
                            else if (model.HydroModule.ISHDMF != 0)
                            {
                                model.HydroModule.ISHDMF = 1;
                            }
                        }
                        else
                        {
                            // Newer projects keep ISHDMF as read within 0..4 and reset anything
                            // else to 0; for 3 or 4, a ZBRWALL that is not positive gets 0.0002.
                            if (model.HydroModule.ISHDMF < 0 || model.HydroModule.ISHDMF > 4)
                                model.HydroModule.ISHDMF = 0;
                            else if (model.HydroModule.ISHDMF > 2 && model.HydroModule.ZBRWALL <= 0.0)
                                model.HydroModule.ZBRWALL = 0.0002;
                        }
                    }
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C12A  Additional Variables                                *
        // ***********************************************************************
        public static void ReadCard_C12A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // The card is read only for EFDC_GVC or GenEVRALIX 3; for other models nothing is
            // consumed, idx is left on the header, and no check-in or error is recorded.
            if (model.IsEFDC_GVC || model.GenEVRALIX == 3)
            {
                string[] strLine;
                string strComment = "";
                var strCard = strLines[idx];
                int stat;
                int i = 0;

                stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);

                if (stat >= 9)
                    try
                    {
                        if (model.IsEFDC_GVC || model.GenEVRALIX == 3)
                        {
                            // Nine fields map by position; these integer switches supply the
                            // values that ReadCard_C12 leaves unread in its nine-field layout.
                            model.HydroModule.ISSTAB = Utilities.ParseInt(strLine[0], model.HydroModule.ISSTAB);
                            model.HydroModule.ISSQL = Utilities.ParseInt(strLine[1], model.HydroModule.ISSQL);
                            model.HydroModule.ISAVBMN = Utilities.ParseInt(strLine[2], model.HydroModule.ISAVBMN);
                            model.HydroModule.ISFAVB = Utilities.ParseInt(strLine[3], model.HydroModule.ISFAVB);
                            model.HydroModule.ISINWV = Utilities.ParseInt(strLine[4], model.HydroModule.ISINWV);
                            model.HydroModule.ISLLIM = Utilities.ParseInt(strLine[5], model.HydroModule.ISLLIM);
                            model.HydroModule.IFPROX = Utilities.ParseInt(strLine[6], model.HydroModule.IFPROX);
                            // XYRATIO is taken from field 7 only when the header contains the
                            // looked-up string; otherwise it is set to 0 and field 7 is ignored.
                            model.HydroModule.XYRATIO = (strCard.Contains(StringTable.Get(unchecked(-(272509495)) ^ -271844137))
                                ? Utilities.ParseInt(strLine[7], model.HydroModule.XYRATIO)
                                : 0);
                            model.HydroModule.BC_EDGEFACTOR = Utilities.ParseDbl(strLine[8], model.HydroModule.BC_EDGEFACTOR);
                            // The first entry of ISTOPT is tied to ISSTAB, so this card decides
                            // that transport option for these models.
                            model.ISTOPT[0] = model.HydroModule.ISSTAB; // 2021-11 new mudflats is ALWAYS tran opt
                        }
                    }
                    catch
                    {
                        i++;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                else
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
                ;

                if (i == 0) AddToCheckin(CardNo);
            }
        }

        // ***********************************************************************
        // * Read CARD C13                    TURBULENCE CLOSURE                 *
        // ***********************************************************************
        public static void ReadCard_C13(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);
            // The shared isNew flag is set true only when the header contains neither looked-up
            // string; it is set before the field count is checked, so it changes even when the
            // card fails.
            isNew = !strCard.Contains(StringTable.Get(968233399 ^ 968636551)) && !strCard.Contains(StringTable.Get(~1418312919 ^ -1417909742));

            if (stat >= 9)
                try
                {
                    // A looked-up string found after the start of the header selects the
                    // twelve-field layout; a match at position 0 or no match selects the shorter
                    // nine-field layout.
                    if (strCard.IndexOf(StringTable.Get(unchecked(488909907 - -2145286189) ^ -1660383802)) > 0)
                    {
                        model.HydroModule.VKC = Utilities.ParseDbl(strLine[0], model.HydroModule.VKC);
                        model.HydroModule.CTURB1 = Utilities.ParseDbl(strLine[1], model.HydroModule.CTURB1);
                        model.HydroModule.CTURB2 = Utilities.ParseDbl(strLine[2], model.HydroModule.CTURB2);
                        model.HydroModule.CTE1 = Utilities.ParseDbl(strLine[3], model.HydroModule.CTE1);
                        model.HydroModule.CTE2 = Utilities.ParseDbl(strLine[4], model.HydroModule.CTE2);
                        model.HydroModule.CTE3 = Utilities.ParseDbl(strLine[5], model.HydroModule.CTE3);
                        model.HydroModule.CTE4 = Utilities.ParseDbl(strLine[6], model.HydroModule.CTE4);
                        model.HydroModule.CTE5 = Utilities.ParseDbl(strLine[7], model.HydroModule.CTE5);
                        model.HydroModule.RIQMAX = Utilities.ParseDbl(strLine[8], model.HydroModule.RIQMAX);
                        model.HydroModule.QQMIN = Utilities.ParseDbl(strLine[9], model.HydroModule.QQMIN);
                        model.HydroModule.QQLMIN = Utilities.ParseDbl(strLine[10], model.HydroModule.QQLMIN);
                        model.HydroModule.DMLMIN = Utilities.ParseDbl(strLine[11], model.HydroModule.DMLMIN);
                    }
                    else
                    {
                        // In the nine-field layout the hardcoded values below overwrite most
                        // parsed fields, so of this line only CTURB1 and CTURB2 are kept.
                        model.HydroModule.VKC = Utilities.ParseDbl(strLine[0], model.HydroModule.VKC);
                        model.HydroModule.CTURB1 = Utilities.ParseDbl(strLine[1], model.HydroModule.CTURB1);
                        model.HydroModule.CTURB2 = Utilities.ParseDbl(strLine[2], model.HydroModule.CTURB2);
                        model.HydroModule.CTE1 = Utilities.ParseDbl(strLine[3], model.HydroModule.CTE1);
                        model.HydroModule.CTE2 = Utilities.ParseDbl(strLine[4], model.HydroModule.CTE2);
                        model.HydroModule.CTE3 = Utilities.ParseDbl(strLine[5], model.HydroModule.CTE3);
                        model.HydroModule.QQMIN = Utilities.ParseDbl(strLine[6], model.HydroModule.QQMIN);
                        model.HydroModule.QQLMIN = Utilities.ParseDbl(strLine[7], model.HydroModule.QQLMIN);
                        model.HydroModule.DMLMIN = Utilities.ParseDbl(strLine[8], model.HydroModule.DMLMIN);

                        // *** Old version of EFDC.inp...so hardcode.
                        model.HydroModule.VKC = 0.4;
                        model.HydroModule.CTE1 = 1.8;
                        model.HydroModule.CTE2 = 1.0;
                        model.HydroModule.CTE3 = 1.8;
                        model.HydroModule.CTE4 = 1.33;
                        model.HydroModule.CTE5 = 0.25;
                        model.HydroModule.RIQMAX = 0.28;
                        model.HydroModule.QQMIN = 0.00000001;
                        model.HydroModule.QQLMIN = 0.000000000001;
                        model.HydroModule.DMLMIN = 0.0001;
                    }

                    // For EFDC_GVC a single layer turns off ICALTB and the first ISTOPT entry;
                    // with more layers an ICALTB of 0 is raised to 1 and that option is switched
                    // on.
                    if (model.IsEFDC_GVC)
                    {
                        if (model.Grid.KC == 1)
                        {
                            model.ISTOPT[0] = 0;
                            model.HydroModule.ICALTB = 0;
                        }
                        else
                        {
                            if (model.HydroModule.ICALTB == 0)
                            {
                                model.HydroModule.ICALTB = 1;
                                model.ISTOPT[0] = 1;
                            }
                        }
                    }
                    else
                    {
                        // *** For 1D, set ULTIMATE OFF
                        if (model.Grid.KC == 1)
                            model.ISTOPT[0] = 0;

                        // Older projects always get ICALTB = 1; newer ones keep a value within
                        // 0..2 and reset anything else to 0.
                        if (model.ProjVersion < Versions.V20190611) model.HydroModule.ICALTB = 1;
                        else if (model.HydroModule.ICALTB < 0 || model.HydroModule.ICALTB > 2)
                            model.HydroModule.ICALTB = 0;
                    }

                    // ***
                    // *** Hardcode max and min for required variables.
                    // ***
                    model.HydroModule.VKC = model.HydroModule.VKC < 0.2 || model.HydroModule.VKC > 0.7 ? 0.4 : model.HydroModule.VKC;
                    // Each constant outside its accepted range is replaced by its default; for
                    // example CTURB1 = 25 becomes 16.6, while VKC = 0.41 is kept.
                    model.HydroModule.CTURB1 = model.HydroModule.CTURB1 < 10 || model.HydroModule.CTURB1 > 20 ? 16.6 : model.HydroModule.CTURB1;
                    model.HydroModule.CTURB2 = model.HydroModule.CTURB2 < 1 || model.HydroModule.CTURB2 > 20 ? 10.1 : model.HydroModule.CTURB2;
                    model.HydroModule.CTE1 = model.HydroModule.CTE1 < 0.01 || model.HydroModule.CTE1 > 10 ? 1.8 : model.HydroModule.CTE1;
                    model.HydroModule.CTE2 = model.HydroModule.CTE2 < 0.01 || model.HydroModule.CTE2 > 10 ? 1.0 : model.HydroModule.CTE2;
                    model.HydroModule.CTE3 = model.HydroModule.CTE3 < 0.01 || model.HydroModule.CTE3 > 10 ? 1.8 : model.HydroModule.CTE3;
                    model.HydroModule.CTE4 = model.HydroModule.CTE4 < 0.01 || model.HydroModule.CTE4 > 10 ? 1.33 : model.HydroModule.CTE4;
                    model.HydroModule.CTE5 = model.HydroModule.CTE5 < 0.01 || model.HydroModule.CTE5 > 1 ? 0.25 : model.HydroModule.CTE5;
                    model.HydroModule.RIQMAX = model.HydroModule.RIQMAX < 0.01 || model.HydroModule.RIQMAX > 10 ? 0.28 : model.HydroModule.RIQMAX;
                    // QQMIN must lie between 1.0e-10 and Constants.EPSILON6, and DMLMIN between
                    // Constants.EPSILON6 and 0.01; values outside these fall back to 1.0e-08 and
                    // 0.0001.
                    model.HydroModule.QQMIN = model.HydroModule.QQMIN < 1.0e-10 || model.HydroModule.QQMIN > Constants.EPSILON6 ? 1.0e-08 : model.HydroModule.QQMIN;
                    model.HydroModule.QQLMIN = model.HydroModule.QQLMIN < 1.0e-14 || model.HydroModule.QQLMIN > 1.0e-10 ? 1.0e-12 : model.HydroModule.QQLMIN;
                    model.HydroModule.DMLMIN = model.HydroModule.DMLMIN < Constants.EPSILON6 || model.HydroModule.DMLMIN > 0.01 ? 0.0001 : model.HydroModule.DMLMIN;

                    // Check-in happens here once the limits have been applied; an exception
                    // earlier in the try block skips it and logs error code 2 instead.
                    AddToCheckin(CardNo);
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }

        // ***********************************************************************
        // * Read CARD C14                                                       *
        // ***********************************************************************
        public static void ReadCard_C14(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] strLine;
            string strComment = "";
            var strCard = strLines[idx];
            int stat;
            int i = 0;

            stat = InputUtilities.ParseDataLine(strLines[++idx], out strLine, out strComment);

            if (stat >= 9)
                try
                {
                    // The first nine fields map by position to the model-level switches, from
                    // MTIDE through ISBODYF.
                    model.MTIDE = Utilities.ParseInt(strLine[0], model.MTIDE);
                    model.NWSER = Utilities.ParseInt(strLine[1], model.NWSER);
                    model.NASER = Utilities.ParseInt(strLine[2], model.NASER);
                    model.ISGWIT = Utilities.ParseInt(strLine[3], model.ISGWIT);
                    model.ISCHAN = Utilities.ParseInt(strLine[4], model.ISCHAN);
                    model.ISWAVE = Utilities.ParseInt(strLine[5], model.ISWAVE);
                    model.ITIDASM = Utilities.ParseInt(strLine[6], model.ITIDASM);
                    model.ISPERC = Utilities.ParseInt(strLine[7], model.ISPERC);
                    model.ISBODYF = Utilities.ParseInt(strLine[8], model.ISBODYF);
                    // ISPNHYDS is read from field 9 only for EFDC_TT, GenEVRALIX above 1, or a
                    // header containing the looked-up string; otherwise it is 0.
                    if (model.IsEFDC_TT || model.GenEVRALIX > 1 || strCard.Contains(StringTable.Get(unchecked(-1330938153 + -1782524272) ^ 1181121589)))
                        model.ISPNHYDS = Utilities.ParseInt(strLine[9], model.ISPNHYDS);
                    else model.ISPNHYDS = 0;

                    // Percolation and groundwater switches are tied together: ISGWIT above 2 or
                    // any ISPERC above 0 sets ISGWIT to 3. Otherwise ISPERC is cleared, so ISGWIT
                    // = 1 with ISPERC = 1 becomes ISGWIT = 3, while ISGWIT = 2 with ISPERC = 0 is
                    // left as is.
                    if (model.ISGWIT > 2 || model.ISPERC > 0) model.ISGWIT = 3;
                    else model.ISPERC = 0;

                    // *** Wind air pressure not being used; wind input assumed to be adjusted.
                    if (model.NASER < 2) model.HydroModule.IATMP = 0;

                    // The propeller wash switch is optional: it is read from field 10 only when
                    // more than ten fields were found, and it is 0 otherwise.
                    if (stat > 10)
                        model.ISPROPWASH = Utilities.ParseInt(strLine[10], model.ISPROPWASH);
                    else
                        model.ISPROPWASH = 0;
                }
                catch
                {
                    i++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            else
            {
                i++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            ;

            if (i == 0) AddToCheckin(CardNo);
        }
    }
}
