/*
 * Reads the EFDC.INP control cards C1 through C9 into a Model. Each ReadCard_ method is called
 * with idx on the card's header line and pre-increments idx onto its data line (nine data lines
 * for C6). It splits that line with InputUtilities.ParseDataLine and assigns the tokens by
 * position to fields of the model's sub-objects. Several readers check the header text to choose a
 * token layout, then clamp or override values after parsing. A short line, or an exception inside
 * a reader's try block, goes to AddToErrorLog; a card read with no error goes to AddToCheckin.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC {
    public partial class InputMaster : IDisposable {
        #region Global Variables
        
        /// <summary>
        /// Static, so it is shared by every caller of InputMaster; ReadCard_C5 sets it to true when
        /// ISCDMA is 10 and does not clear it.
        /// </summary>
        public static  bool     FuncCancel;
        public static  bool     hasLowerChord;
        public static  bool     hasNQCMINS;
        public static  bool     isNew;
        public static  bool     isMultiDye;        

        #endregion

        #region methods

        public static void AddToCheckin(string CardNo) {
        }
       
        public static void AddToErrorLog(string CardNo, int line, int code, IODiagnostic diag) {
            // With a null diag the method returns before printing, so that read error leaves no
            // trace at all.
            if (diag == null)
                return;

            string msg;
            switch (code) {
            case 1:
                // WorkingFile is passed but this format has no {2} placeholder, so the file name
                // is not shown for code 1.
                msg = string.Format("Card {0},starting at line {1}, in EFDC.INP missing or insufficient number of data values", CardNo, line, diag.WorkingFile);
                Console.WriteLine(msg);
                break;
            case 2:
                msg = string.Format("Card {0},starting at line {1}, in EFDC.INP problem reading at least one input value; file is {2}", CardNo, line, diag.WorkingFile);
                diag.AddError(msg);
                Console.WriteLine(msg);
                break;
            case 9:
                msg = string.Format("Card {0}, failure of possible code", CardNo);
                diag.AddError(msg);
                Console.WriteLine(msg);
                break;
            default:
                msg = string.Format("Card {0}, starting at line {1}, failure of unknown nature file is {2}", CardNo, line, diag.WorkingFile);
                diag.AddError(msg);
                Console.WriteLine(msg);
                break;
            }
        }
       
        /// <summary>
        /// Reads card C1 or C1A, choosing the layout from the header line. C1A order is IS2TIM,
        /// IGRIDH, IGRIDV, SGZMin, SGZHPDelta. C1 order is IGRIDH, MINKV, IGRIDV, IS2TIM, with an
        /// optional ISHOUSATONIC.
        /// </summary>
        public static void ReadCard_C1A(ref Model model, ref int idx, List<string> strLines, string CardNo,  IODiagnostic diag) {
            string[] parsedData;
            string co = "";
            // The header is captured before idx moves, because the branches below test its text
            // while the values come from the following line.
            string l = strLines[idx];
            // idx is advanced before any check, so on return it points at the data line even when
            // the card fails; the indexer call is outside the try, so an idx past the list end
            // throws to the caller.
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            // Fewer than four values logs code 1 and leaves every field as it was.
            if (n >= 4)
            {
                try
                {
                    // C1A must be tested before C1, because any header containing "C1A" also
                    // contains "C1" and would otherwise take the four- or five-value layout.
                    if (l.Contains("C1A"))
                    {
                        // Each parse receives the field's current value as its second argument.
                        model.HydroModule.IS2TIM = Utilities.ParseInt(parsedData[0], model.HydroModule.IS2TIM, "");
                        model.Grid.IGRIDH = Utilities.ParseInt(parsedData[1], model.Grid.IGRIDH, "");
                        model.Grid.IGRIDV = Utilities.ParseInt(parsedData[2], model.Grid.IGRIDV, "");
                        model.Grid.SGZMin = Utilities.ParseInt(parsedData[3], model.Grid.SGZMin, "");
                        model.Grid.SGZHPDelta = Utilities.ParseDbl(parsedData[4], model.Grid.SGZHPDelta, "");
                    }

                    else if (l.Contains("C1"))
                    {   //c1 can have 4 or 5 entries
                        model.Grid.IGRIDH = Utilities.ParseInt(parsedData[0], model.Grid.IGRIDH, "");
                        model.Grid.MINKV = Utilities.ParseInt(parsedData[1], model.Grid.MINKV, "");
                        model.Grid.IGRIDV = Utilities.ParseInt(parsedData[2], model.Grid.IGRIDV, "");
                        model.HydroModule.IS2TIM = Utilities.ParseInt(parsedData[3], model.HydroModule.IS2TIM, "");

                        // A fifth value is read only when present; with exactly four, ISHOUSATONIC
                        // keeps its previous value.
                        if (n > 4) {
                            //conditional card
                            model.Grid.ISHOUSATONIC = Utilities.ParseInt(parsedData[4], model.Grid.ISHOUSATONIC, "");
                        }
                        // In the C1 layout SGZMin is not read from the file but mirrors MINKV,
                        // e.g. a MINKV of 2 gives SGZMin 2.
                        model.Grid.SGZMin = model.Grid.MINKV;
                    }
                    else
                    {
                        // A header with neither tag zeros the grid switches and ISHOUSATONIC and
                        // keeps only IS2TIM, taken from the fourth value.
                        model.Grid.IGRIDH = 0;
                        model.Grid.MINKV = 0;
                        model.Grid.IGRIDV = 0;
                        model.HydroModule.IS2TIM = Utilities.ParseInt(parsedData[3], model.HydroModule.IS2TIM, "");
                        model.Grid.ISHOUSATONIC = 0;
                    }
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            // Reached after either branch; only a card with no logged error is checked in.
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }
 
        /// <summary>
        /// Reads the ten required C2 restart and output switches in fixed order, with ISHOW as an
        /// optional eleventh value, then applies the model-variant overrides to ISHOW.
        /// </summary>
        public static void ReadCard_C2(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            //this card sets the interval for almost all the restart/output needs of the model.
            string[] parsedData;
            string co = "";
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            if (n >= 10) {
                try {
                    model.Restart.ISRESTI = Utilities.ParseInt(parsedData[0], model.Restart.ISRESTI, "");
                    model.Restart.ISRESTO = Utilities.ParseInt(parsedData[1], model.Restart.ISRESTO, "");
                    model.Restart.ISRESTR = Utilities.ParseInt(parsedData[2], model.Restart.ISRESTR, "");
                    model.Restart.ISGREGOR = Utilities.ParseInt(parsedData[3], model.Restart.ISGREGOR, "");
                    model.Restart.ISLOG = Utilities.ParseInt(parsedData[4], model.Restart.ISLOG, "");
                    model.Restart.ISDIVEX = Utilities.ParseInt(parsedData[5], model.Restart.ISDIVEX, "");
                    model.Restart.ISNEGH = Utilities.ParseInt(parsedData[6], model.Restart.ISNEGH, "");
                    model.Restart.ISMMC = Utilities.ParseInt(parsedData[7], model.Restart.ISMMC, "");
                    model.Restart.ISBAL = Utilities.ParseInt(parsedData[8], model.Restart.ISBAL, "");
                    model.Restart.ICONTINUE = Utilities.ParseInt(parsedData[9], model.Restart.ICONTINUE, "");
                    // With exactly ten values ISHOW is not parsed, so it keeps its prior value
                    // before the overrides below.
                    if (n > 10) { model.Restart.ISHOW = Utilities.ParseInt(parsedData[10], model.Restart.ISHOW, ""); }
                    // ISHOW is overridden after parsing. Under IsEFDC_EVRALIX it is always 1.
                    // Under GVC any value above 2 becomes 1, so 0, 1 and 2 pass unchanged.
                    if (model.IsEFDC_EVRALIX) { model.Restart.ISHOW = 1; }
                    // Both tests run in turn, so a model flagged as both EVRALIX and GVC ends with
                    // ISHOW 1 from the first test.
                    if (model.IsEFDC_GVC) {
                        if (model.Restart.ISHOW > 2 )
                            model.Restart.ISHOW = 1;
                    }
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }
 
        /// <summary>
        /// Reads card C2A, whose data line holds the restart file name.
        /// </summary>
        public static void ReadCard_C2A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            string[] parsedData;
            string co = "";
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            // Only the first token is stored and it is kept as text, so a name containing spaces
            // would be cut at the first split point that ParseDataLine uses.
            if (n >= 1) {
                try {
                    //C2A, RSTFILE
                    model.Restart.RSTFile = parsedData[0];
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }

        /// <summary>
        /// Reads card C3, the solver and wind settings. The first four values (RP, RSQM, ITERM,
        /// IRVEC) share one position in every layout, and the rest depend on whether the header
        /// contains "CH1", "CH9MYA" or neither. Afterwards IRVEC, NRAMPUP and IATMP are overridden
        /// whatever the file held.
        /// </summary>
        public static void ReadCard_C3(ref Model model, ref int idx, List<string> lines, string cardNo, IODiagnostic diag)
        {
            string[] parsedData;
            string co = "";
            string l = lines[idx];

            int n = InputUtilities.ParseDataLine(lines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            // At least ten values are required; any index past what the line holds throws into the
            // outer catch and logs code 2.
            if (n >= 10) {
                try {
                    model.HydroModule.RP = Utilities.ParseDbl(parsedData[0], model.HydroModule.RP, "");
                    model.HydroModule.RSQM = Utilities.ParseDbl(parsedData[1], model.HydroModule.RSQM, "");
                    model.HydroModule.ITERM = Utilities.ParseInt(parsedData[2], model.HydroModule.ITERM, "");
                    model.HydroModule.IRVEC = Utilities.ParseInt(parsedData[3], model.HydroModule.IRVEC, "");
                    // A header containing "CH1" also selects this branch over the "CH9MYA" test
                    // below, since the "else if" is never reached.
                    if (l.Contains("CH1")) {
                        try {
                            // A failure here is swallowed so the rest of the card still reads;
                            // IATMP then keeps its earlier value.
                            model.HydroModule.IATMP = Utilities.ParseInt(parsedData[4], model.HydroModule.IATMP, "");
                        } catch {; }

                        int wd = 0;
                        // int.TryParse is used here instead of Utilities.ParseInt, so a
                        // non-integer wind value only prints a console note and leaves IWDRAG
                        // unchanged.
                        if(int.TryParse(parsedData[5], out wd)) { model.HydroModule.IWDRAG = wd; }
                        else { System.Console.WriteLine("issue with wind data during C3 read"); }

                        {
                            // g is the index the layout is measured from. With "C3U", DUMMY is
                            // value 6, ITERHPM 7, IDRYCK 8, ISDSOLV 9 and FILT3TL 10. Without it g
                            // drops to 5, DUMMY is not read, and every later field shifts left one
                            // place.
                            int g = 6;
                            if (l.Contains("C3U"))
                            {
                                model.HydroModule.DUMMY = Utilities.ParseInt(parsedData[g], model.HydroModule.DUMMY, "");
                            }
                            else
                            {
                                g = 5;
                            }

                            model.HydroModule.ITERHPM = Utilities.ParseInt(parsedData[g + 1], model.HydroModule.ITERHPM, "");
                            model.HydroModule.IDRYCK = Utilities.ParseInt(parsedData[g + 2], model.HydroModule.IDRYCK, "");
                            model.HydroModule.ISDSOLV = Utilities.ParseInt(parsedData[g + 3], model.HydroModule.ISDSOLV, "");
                            // With g 5 the optional FILT3TL is value 9 and is read when n exceeds
                            // 9; with g 6 it is value 10, read when n exceeds 10.
                            if (n > g + 4) { model.HydroModule.FILT3TL = Utilities.ParseDbl(parsedData[g + 4], model.HydroModule.FILT3TL, ""); }
                        }
                    }
                    else if (l.Contains("CH9MYA")) {
                        // In this layout the fifth value is RPADJ, not IATMP.
                        model.HydroModule.RPADJ = Utilities.ParseDbl(parsedData[4], model.HydroModule.RPADJ, "");
                        try {
                            model.HydroModule.IWDRAG = Utilities.ParseInt(parsedData[5], model.HydroModule.IWDRAG, "");
                        }
                        catch { System.Console.WriteLine("issue with wind drag value during C3 read"); }
                        // RSQMADJ is parsed from the same token as IWDRAG, so one value feeds both
                        // fields.
                        model.HydroModule.RSQMADJ = Utilities.ParseDbl(parsedData[5], model.HydroModule.RSQMADJ, "");
                        model.HydroModule.DUMMY = Utilities.ParseInt(parsedData[6], model.HydroModule.DUMMY, "");
                        model.HydroModule.ITERHPM = Utilities.ParseInt(parsedData[7], model.HydroModule.ITERHPM, "");
                        model.HydroModule.IDRYCK = Utilities.ParseInt(parsedData[8], model.HydroModule.IDRYCK, "");
                        model.HydroModule.ISDSOLV = Utilities.ParseInt(parsedData[9], model.HydroModule.ISDSOLV, "");
                        if (n > 10) { model.HydroModule.FILT3TL = Utilities.ParseDbl(parsedData[10], model.HydroModule.FILT3TL, ""); }
                    }

                    else {
                        // The default layout matches the CH9MYA one except that value 4 is IATMP
                        // rather than RPADJ.
                        model.HydroModule.IATMP = Utilities.ParseInt(parsedData[4], model.HydroModule.IATMP, "");
                        try {
                            model.HydroModule.IWDRAG = Utilities.ParseInt(parsedData[5], model.HydroModule.IWDRAG, "");
                        } catch {; } // wind drag value of the wrong type is ignored
                        // As in the CH9MYA branch, the sixth token is parsed into both IWDRAG and
                        // RSQMADJ.
                        model.HydroModule.RSQMADJ = Utilities.ParseDbl(parsedData[5], model.HydroModule.RSQMADJ, "");
                        model.HydroModule.DUMMY = Utilities.ParseInt(parsedData[6], model.HydroModule.DUMMY, "");
                        model.HydroModule.ITERHPM = Utilities.ParseInt(parsedData[7], model.HydroModule.ITERHPM, "");
                        model.HydroModule.IDRYCK = Utilities.ParseInt(parsedData[8], model.HydroModule.IDRYCK, "");
                        model.HydroModule.ISDSOLV = Utilities.ParseInt(parsedData[9], model.HydroModule.ISDSOLV, "");
                        if (n > 10) { model.HydroModule.FILT3TL = Utilities.ParseDbl(parsedData[10], model.HydroModule.FILT3TL, ""); }
                    }
                    // Under GVC only 9 and 99 survive, so a file value of 1 becomes 9; any other
                    // model variant always gets 9.
                    if (model.IsEFDC_GVC) { model.HydroModule.IRVEC = (model.HydroModule.IRVEC != 9 && model.HydroModule.IRVEC != 99) ? 9 : model.HydroModule.IRVEC; }
                    else { model.HydroModule.IRVEC = 9; }
                    // NRAMPUP is not read from this card; a value below 10 already on the model is
                    // raised to 100, the same floor ReadCard_C7 applies.
                    if (model.Timing.NRAMPUP < 10) { model.Timing.NRAMPUP = 100; }

                    // IATMP is reset to 0 for every header without "C3U", so the IATMP values read
                    // in the CH1 and default branches are kept only under a "C3U" header.
                    if (!l.Contains("C3U")) {
                        model.HydroModule.IATMP = 0;
                    }
                }
                catch { errorCount++; AddToErrorLog(cardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(cardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(cardNo); }
        }
        
        /// <summary>
        /// Reads the eight C4 values in the order listed below, requiring all eight.
        /// </summary>
        public static void ReadCard_C4(ref Model model, ref int idx, List<string> strLines, String CardNo, IODiagnostic diag) {
            //ISLTMT, ISSSMMT, ISLTMTS, ISIA, RPIA, RSQMIA, ITRMIA, ISAVEC
            string[] parsedData;
            string co = "";
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            if (n >= 8) {
                try {
                    // ISLTMT and ITRMIA are parsed and then overwritten, so a bad token there
                    // still fails the card even though both end at 0.
                    model.HydroModule.ISLTMT = Utilities.ParseInt(parsedData[0], model.HydroModule.ISLTMT, "");
                    model.HydroModule.ISSSMMT = Utilities.ParseInt(parsedData[1], model.HydroModule.ISSSMMT, "");
                    model.HydroModule.ISLTMTS = Utilities.ParseInt(parsedData[2], model.HydroModule.ISLTMTS, "");
                    model.HydroModule.ISIA = Utilities.ParseInt(parsedData[3], model.HydroModule.ISIA, "");
                    model.HydroModule.RPIA = Utilities.ParseDbl(parsedData[4], model.HydroModule.RPIA, "");
                    model.HydroModule.RSQMIA = Utilities.ParseDbl(parsedData[5], model.HydroModule.RSQMIA, "");
                    model.HydroModule.ITRMIA = Utilities.ParseInt(parsedData[6], model.HydroModule.ITRMIA, "");
                    model.HydroModule.ISAVEC = Utilities.ParseInt(parsedData[7], model.HydroModule.ISAVEC, "");

                    model.HydroModule.ISLTMT = 0; //deprecated
                    model.HydroModule.ITRMIA = 0; //deprecated
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }
        
        /// <summary>
        /// Reads the twelve C5 hydrodynamic switches, then checks the wetting and drying setting,
        /// the DEM option and the fields this card always clears.
        /// </summary>
        public static void ReadCard_C5(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            string[] parsedData;
            string co = "";
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            if (n >= 12) {
                try {
                    model.HydroModule.ISCDMA = Utilities.ParseInt(parsedData[0], model.HydroModule.ISCDMA, "");
                    model.HydroModule.ISHDMF = Utilities.ParseInt(parsedData[1], model.HydroModule.ISHDMF, "");
                    model.HydroModule.ISDISP = Utilities.ParseInt(parsedData[2], model.HydroModule.ISDISP, "");
                    model.HydroModule.ISWASP = Utilities.ParseInt(parsedData[3], model.HydroModule.ISWASP, "");
                    model.HydroModule.ISDRY = Utilities.ParseInt(parsedData[4], model.HydroModule.ISDRY, "");
                    model.HydroModule.ICALTB = Utilities.ParseInt(parsedData[5], model.HydroModule.ICALTB, "");
                    model.HydroModule.ISRLID = Utilities.ParseInt(parsedData[6], model.HydroModule.ISRLID, "");
                    model.HydroModule.ISVEG = Utilities.ParseInt(parsedData[7], model.HydroModule.ISVEG, "");
                    model.HydroModule.ISVEGL = Utilities.ParseInt(parsedData[8], model.HydroModule.ISVEGL, "");
                    model.HydroModule.ISITB = Utilities.ParseInt(parsedData[9], model.HydroModule.ISITB, "");
                    model.HydroModule.ISEVER = Utilities.ParseInt(parsedData[10], model.HydroModule.ISEVER, "");
                    model.HydroModule.IINTPG = Utilities.ParseInt(parsedData[11], model.HydroModule.IINTPG, "");
                    // GVC models take ISDRY as read; other variants must use 11 or 99, with a
                    // negative entry folded to its absolute value first.
                    if (!model.IsEFDC_GVC) {
                        if (model.HydroModule.ISDRY != 0) {
                            model.HydroModule.ISDRY = Math.Abs(model.HydroModule.ISDRY);
                            // For example, an entry of -11 becomes 11 and passes, while 5 shows a
                            // warning box and becomes 99.
                            if (model.HydroModule.ISDRY != 11 && model.HydroModule.ISDRY != 99) {
                                Console.WriteLine("WARNING: Invalid ISDRY value detected in input file. Must equal 11 or 99 for non-GVC cases.");
                                // This shows a modal Windows Forms dialog, so the read blocks
                                // until the user closes it.
                                System.Windows.Forms.MessageBox.Show("Invalid ISDRY value detected in input file. Must equal 11 or 99 for non-GVC cases.\nThe value will internally be forced to ISDRY=99.",
                                    "Wetting & Drying");
                                model.HydroModule.ISDRY = 99;
                            }
                            // NDRYSTP here is whatever the model holds when C5 is read, since C7
                            // reads it later; C7 applies the same sign rule again for every
                            // non-GVC model.
                            if (!model.IsEFDC_EVRALIX) { model.Timing.NDRYSTP = Math.Abs(model.Timing.NDRYSTP); }
                        }
                    }
                    // ISCDMA 10 does not stop this read; it only raises the static FuncCancel flag
                    // for the caller to act on.
                    if (model.HydroModule.ISCDMA == 10) {
                        Console.WriteLine("ISCDMA = 10: DEM files cannot be read. Exiting (terrain will be built from DXDY/ Grid)");
                        FuncCancel = true;
                    }

                    // outdated variables
                    model.HydroModule.JSWAVE = 0;
                    // These are cleared on every successful parse of C5, so ISCOSMIC from a C6
                    // read earlier would be lost; ReadCard_C6 may set it again afterwards.
                    model.HydroModule.IS1DCHAN = 0;
                    model.HydroModule.ISCOSMIC = 0;
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }
        
        /// <summary>
        /// Reads card C6, nine data lines indexed 0 to 8, each holding ten transport switches for
        /// one constituent slot. After the loop it updates the module flags and creates each module
        /// whose flag is on.
        /// </summary>
        public static void ReadCard_C6(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            string[] parsedData;
            string co = "";
            int errorcounter = 0;
            string l = strLines[idx];

            // Unlike the other readers, the try wraps the whole loop, so an exception on one line
            // skips the remaining lines and module setup, leaving idx on the failing line.
            try {
                // idx advances once per pass, so after a full read it has moved nine lines past
                // the header.
                for (int i = 0; i <= 8; i++) {
                    int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);
                    // A short line logs code 1 but the loop goes on to the next slot, so one card
                    // can log several errors.
                    if (n >= 10) {
                        model.ISTRAN[i] = Utilities.ParseInt(parsedData[0], model.ISTRAN[i], "");
                        model.ISTOPT[i] = Utilities.ParseInt(parsedData[1], model.ISTOPT[i], "");
                        model.ISCDCA[i] = Utilities.ParseInt(parsedData[2], model.ISCDCA[i], "");
                        model.ISADAC[i] = Utilities.ParseInt(parsedData[3], model.ISADAC[i], "");
                        model.ISFCT[i] = Utilities.ParseInt(parsedData[4], model.ISFCT[i], "");
                        model.ISPLIT[i] = Utilities.ParseInt(parsedData[5], model.ISPLIT[i], "");
                        model.ISADAH[i] = Utilities.ParseInt(parsedData[6], model.ISADAH[i], "");
                        model.ISADAV[i] = Utilities.ParseInt(parsedData[7], model.ISADAV[i], "");
                        model.Restart.ISCI[i] = Utilities.ParseInt(parsedData[8], model.Restart.ISCI[i], "");
                        model.Restart.ISCO[i] = Utilities.ParseInt(parsedData[9], model.Restart.ISCO[i], "");
                        // When ISRESTO from C2 is positive, the ISCO value read is replaced by
                        // ISTRAN for that slot; C2 must therefore be read before C6.
                        if (model.Restart.ISRESTO > 0) { //covers use of old restart flags
                            model.Restart.ISCO[i] = model.ISTRAN[i];
                        }
                        // A value of 4 in any slot sets ISCOSMIC to 1, which stays set even if
                        // later slots have other values.
                        if (model.ISCDCA[i] == 4) {
                            model.HydroModule.ISCOSMIC = 1;
                        }
                    }
                    else {
                        errorcounter++;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }
                }

                // Flags are updated before the module checks below, and each module is built only
                // after all nine lines have been read.
                UpdateModuleFlags(model);

                // A module is created only when its flag is on; when a flag is off the existing
                // module reference is left as it was.
                if (model.IsSalinityOn) { model.SaltModule = new SalinityModule(model); }
                if (model.IsTemperatureOn) { model.TempModule = new TemperatureModule(model); }
                if (model.IsShellfishOn) { model.SFLModule = new ShellfishModule(model); }
                if (model.IsWaterQualityOn) { model.WQModule = new WaterQualityModule(model); }
            }
            catch { errorcounter++; AddToErrorLog(CardNo, 1, 2, diag); }
            if (errorcounter == 0) { AddToCheckin(CardNo); }
        }
        
        /// <summary>
        /// Reads card C7, the timing counts, with eleven required values. A "C7Z" header with at
        /// least thirteen values adds NRAMPUP and NUPSTEP; lower bounds are then applied to several
        /// counts.
        /// </summary>
        public static void ReadCard_C7(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            //=== Card C7 Parameter Defaults
            string[] parsedData;
            string co = "";
            string l = strLines[idx];
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            if (n >= 11) {
                try {
                    model.Timing.NTC = Utilities.ParseInt(parsedData[0], model.Timing.NTC, "");
                    model.Timing.NTSPTC = Utilities.ParseInt(parsedData[1], model.Timing.NTSPTC, "");
                    model.Timing.NLTC = Utilities.ParseInt(parsedData[2], model.Timing.NLTC, "");
                    model.Timing.NTTC = Utilities.ParseInt(parsedData[3], model.Timing.NTTC, "");
                    model.Timing.NTCPP = Utilities.ParseInt(parsedData[4], model.Timing.NTCPP, "");
                    model.Timing.NTSTBC = Utilities.ParseInt(parsedData[5], model.Timing.NTSTBC, ""); //should be 4 for 2TL
                    model.Timing.NTCNB = Utilities.ParseInt(parsedData[6], model.Timing.NTCNB, "");
                    model.Timing.NTCVB = Utilities.ParseInt(parsedData[7], model.Timing.NTCVB, "");
                    model.Timing.NTSMMT = Utilities.ParseInt(parsedData[8], model.Timing.NTSMMT, "");
                    model.Timing.NFLTMT = Utilities.ParseInt(parsedData[9], model.Timing.NFLTMT, "");

                    // NDRYSTP comes from this card; ReadCard_C5 only adjusts its sign.
                    model.Timing.NDRYSTP = Utilities.ParseInt(parsedData[10], model.Timing.NDRYSTP, "");
                    if (n >= 13 && l.Contains("C7Z")) {
                        // int.TryParse writes straight into the fields and stores 0 when a token
                        // does not parse, which the floors below then replace.
                        int.TryParse(parsedData[11], out model.Timing.NRAMPUP);
                        int.TryParse(parsedData[12], out model.Timing.NUPSTEP);
                    }
                    // Applied whether or not the values were read, e.g. NRAMPUP 5 becomes 100 and
                    // NUPSTEP 0 becomes 2, while 50 and 3 are kept.
                    model.Timing.NRAMPUP = model.Timing.NRAMPUP < 10 ? 100 : model.Timing.NRAMPUP;
                    model.Timing.NUPSTEP = model.Timing.NUPSTEP < 1 ? 2 : model.Timing.NUPSTEP;

                    // A zero or negative NTSTBC becomes 4, and NTSPTC is raised to at least 1.
                    if (model.Timing.NTSTBC <= 0) { model.Timing.NTSTBC = 4; }//default to 4
                    if (model.Timing.NTSPTC < 1) { model.Timing.NTSPTC = 1; }
                    // A negative NDRYSTP is made positive for every non-GVC model, e.g. -20
                    // becomes 20; GVC keeps the sign.
                    if (!model.IsEFDC_GVC) { model.Timing.NDRYSTP = Math.Abs(model.Timing.NDRYSTP); }
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }
        
        /// <summary>
        /// Reads card C8 with nine required values (time scale, start, reference time, Coriolis and
        /// the settings that follow), two optional extras, then fills the NetCDF time window.
        /// </summary>
        public static void ReadCard_C8(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag) {
            string[] parsedData;
            string co = "";
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            if (n >= 9) {
                try {
                    model.Timing.TCON = Utilities.ParseDbl(parsedData[0], model.Timing.TCON, "");
                    model.Timing.TBEGIN = Utilities.ParseDbl(parsedData[1], model.Timing.TBEGIN, "");
                    model.Timing.TREF = Utilities.ParseDbl(parsedData[2], model.Timing.TREF, "");
                    model.HydroModule.Coriolis = Utilities.ParseDbl(parsedData[3], model.HydroModule.Coriolis, "");
                    model.HydroModule.ISCORV = Utilities.ParseInt(parsedData[4], model.HydroModule.ISCORV, "");
                    model.HydroModule.ISCCA = Utilities.ParseInt(parsedData[5], model.HydroModule.ISCCA, "");
                    model.HydroModule.ISCFL = Utilities.ParseInt(parsedData[6], model.HydroModule.ISCFL, "");
                    model.HydroModule.ISCFLM = Utilities.ParseInt(parsedData[7], model.HydroModule.ISCFLM, "");
                    model.Timing.DTSSFAC = Utilities.ParseDbl(parsedData[8], model.Timing.DTSSFAC, "");

                    // A tenth value sets DTSSDHDT; without it the earlier value stays.
                    if (n >= 10) { model.Timing.DTSSDHDT = Utilities.ParseDbl(parsedData[9], model.Timing.DTSSDHDT, ""); }

                    // DTMAX is reset to 3600 on every read, so a value left from an earlier read
                    // is discarded unless an eleventh token parses.
                    model.Timing.DTMAX = 3600;//max dynamic time step in seconds, default
                    if (n >= 11) { double dtmax; if (double.TryParse(parsedData[10], out dtmax)) { model.Timing.DTMAX = dtmax; } }

                    // A missing or non-positive TCON becomes 86400.
                    if (model.Timing.TCON <= 0) { model.Timing.TCON = 86400; } //set default if missing or bad data
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            if (errorCount == 0) { AddToCheckin(CardNo); }
            // These run even when the card failed, using the current TBEGIN and TEND rounded to
            // five decimals; TEND is not read from this card.
            model.NetCDF.TBegin = Math.Round(model.Timing.TBEGIN, 5);
            model.NetCDF.TEnd = Math.Round(model.Timing.TEND, 5);
        }
        
        /// <summary>
        /// Reads card C9, the grid sizes. A "C9Z" header puts KC first; other headers start at IC
        /// and may carry NBLOCKED. bFlag reports which layout was used, false for C9Z and true
        /// otherwise.
        /// </summary>
        public static void ReadCard_C9(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag, ref bool bFlag) {
            string[] parsedData;
            string co = "";
            string l = strLines[idx];
            int n = InputUtilities.ParseDataLine(strLines[++idx], out parsedData, out co, true);

            int errorCount = 0;
            // Thirteen values are required for every layout.
            if (n >= 13) {
                try {
                    int addition = 0;
                    // The C9Z layout places KC in the first position and copies it into KSIG.
                    if (l.IndexOf("C9Z") >= 0) {
                        model.Grid.KC = Utilities.ParseInt(parsedData[0], model.Grid.KC, "");
                        model.Grid.IC = Utilities.ParseInt(parsedData[1], model.Grid.IC, "");
                        model.Grid.JC = Utilities.ParseInt(parsedData[2], model.Grid.JC, "");
                        model.Grid.LC = Utilities.ParseInt(parsedData[3], model.Grid.LC, "");
                        model.Grid.LVC = Utilities.ParseInt(parsedData[4], model.Grid.LVC, "");
                        model.Grid.ISCO = Utilities.ParseInt(parsedData[5], model.Grid.ISCO, "");
                        model.Grid.NDM = Utilities.ParseInt(parsedData[6], model.Grid.NDM, "");
                        model.Grid.LDM = Utilities.ParseInt(parsedData[7], model.Grid.LDM, "");
                        model.Grid.ISMASK = Utilities.ParseInt(parsedData[8], model.Grid.ISMASK, "");
                        model.Grid.ISPGNS = Utilities.ParseInt(parsedData[9], model.Grid.ISPGNS, "");
                        model.HydroModule.NSHMAX = Utilities.ParseInt(parsedData[10], model.HydroModule.NSHMAX, "");//These are not used anymore!
                        model.HydroModule.NSBMAX = Utilities.ParseInt(parsedData[11], model.HydroModule.NSBMAX, "");//These are not used anymore!
                        model.HydroModule.WSMH = Utilities.ParseDbl(parsedData[12], model.HydroModule.WSMH, "");
                        // WSMB is optional: it is read as the fourteenth value only when more than
                        // thirteen are present.
                        if (n > 13) { model.HydroModule.WSMB = Utilities.ParseDbl(parsedData[13], model.HydroModule.WSMB, ""); }
                        model.HydroModule.KSIG = model.Grid.KC;
                        // bFlag is left unchanged when the card fails, since it is set only inside
                        // the successful branches.
                        bFlag = false;
                    }
                    else {
                        model.Grid.IC = Utilities.ParseInt(parsedData[0], model.Grid.IC, "");
                        model.Grid.JC = Utilities.ParseInt(parsedData[1], model.Grid.JC, "");
                        model.Grid.LC = Utilities.ParseInt(parsedData[2], model.Grid.LC, "");
                        model.Grid.LVC = Utilities.ParseInt(parsedData[3], model.Grid.LVC, "");
                        model.Grid.ISCO = Utilities.ParseInt(parsedData[4], model.Grid.ISCO, "");
                        model.Grid.NDM = Utilities.ParseInt(parsedData[5], model.Grid.NDM, "");
                        model.Grid.LDM = Utilities.ParseInt(parsedData[6], model.Grid.LDM, "");
                        model.Grid.ISMASK = Utilities.ParseInt(parsedData[7], model.Grid.ISMASK, "");
                        // "C9A" and "C9B" headers insert NBLOCKED at value 8 and shift the tail
                        // one place right.
                        if (l.IndexOf("C9A") >= 0 || l.IndexOf("C9B") >= 0) {
                            model.Grid.NBLOCKED = Utilities.ParseInt(parsedData[8], model.Grid.NBLOCKED, "");
                            addition = 8;
                        }
                        else {
                            addition = 7;
                        }
                        // With addition 8, ISPGNS through WSMH are values 9 to 12 and WSMB is 13
                        // if n exceeds 13. With addition 7 they are values 8 to 11 and WSMB is 12
                        // if n exceeds 12.
                        model.Grid.ISPGNS = Utilities.ParseInt(parsedData[addition + 1], model.Grid.ISPGNS, "");
                        model.HydroModule.NSHMAX = Utilities.ParseInt(parsedData[addition + 2], model.HydroModule.NSHMAX, "");
                        model.HydroModule.NSBMAX = Utilities.ParseInt(parsedData[addition + 3], model.HydroModule.NSBMAX, "");
                        model.HydroModule.WSMH = Utilities.ParseDbl(parsedData[addition + 4], model.HydroModule.WSMH, "");
                        if (n > addition + 5) { model.HydroModule.WSMB = Utilities.ParseDbl(parsedData[addition + 5], model.HydroModule.WSMB, ""); }
                        bFlag = true;
                    }
                }
                catch { errorCount++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            else { errorCount++; AddToErrorLog(CardNo, 1, 1, diag); }
            // Only a card with no logged error is checked in.
            if (errorCount == 0) { AddToCheckin(CardNo); }
        }

        #endregion
    }
}
