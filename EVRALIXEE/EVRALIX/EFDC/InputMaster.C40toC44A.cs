/*
 * Reads input cards C40 through C44A into the sediment and toxic parts of the Model, one static
 * reader per card. Each reader receives the line list and an index that points at the card's
 * header line. It keeps that header to choose between column layouts, then pre-increments the
 * index once per data line it consumes, so on return idx rests on the last line read and the
 * caller carries on from there. C41 writes sand classes into SedimentModule.Classes at slot NSED
 * plus the sand index, and C42 and C42A later read those slots back by the same offset. C43 or
 * C43A fills ToxicModule.Classes, which C43B through C44A then index by position. Failed lines are
 * logged through AddToErrorLog, with code 1 for too few words and code 2 for an exception while
 * parsing. AddToCheckin runs only when a card produced no errors, and that includes a card that
 * had nothing to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        #region ReadCards 40-44

        /// <summary>
        /// Reads one line per cohesive class into the existing class objects. The loop stops at
        /// NSED or at the number of classes, whichever is smaller, so that smaller count is also
        /// the number of lines consumed.
        /// </summary>
        public static void ReadCard_C40(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // Counts lines that failed; the card is checked in at the end only if this stays zero.
            int nResultWord = 0;
            // The header line stays at idx; its column labels decide which of the three layouts
            // the data lines follow.
            string strChk = strLines[idx];
            if (model.NSED > 0)
            {
                SedimentModule sedMod = model.SedimentModule;
                for (int nCol = 0; (nCol < model.NSED) && (nCol < sedMod.Classes.Count); nCol++)
                {
                    // Pre-increment moves from the header, or from the previous data line, onto
                    // the next line before parsing it.
                    InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                    SedimentClass sedClass = sedMod.Classes[nCol];
                    try
                    {
                        // Eight-column layout, the only one that carries IWRSPB as its second
                        // column, so every later field sits one word to the right of the
                        // seven-column layout.
                        if (strChk.Contains("D1 & D2 & D3 & D4")) //new secondary format GEM3D WQ+S+T or dynamic GEM3D WQ+S+T)
                        {
                            sedClass.IWRSP = Utilities.ParseInt(words[0], sedClass.IWRSP);
                            sedClass.IWRSPB = Utilities.ParseInt(words[1], sedClass.IWRSPB);
                            sedClass.WRSPO = Utilities.ParseDbl(words[2], sedClass.WRSPO);
                            sedClass.TAUR = Utilities.ParseDbl(words[3], sedClass.TAUR);
                            sedClass.TAUN = Utilities.ParseDbl(words[4], sedClass.TAUN);
                            sedClass.TEXP = Utilities.ParseDbl(words[5], sedClass.TEXP);
                            sedClass.VDRRSPO = Utilities.ParseDbl(words[6], sedClass.VDRRSPO);
                            sedClass.COSEDHID = Utilities.ParseDbl(words[7], sedClass.COSEDHID);
                        }
                        else if (strChk.Contains("#    IWRSPB    WRSPO(") || strChk.Contains("#    IEPSI      TAUR"))  //new secondary format EFDC_GVC or dynamic GEM3D WQ only)
                        {
                            // Seven-column layout, chosen by either of two header label runs;
                            // IWRSPB is not on the line and keeps its current value.
                            sedClass.IWRSP = Utilities.ParseInt(words[0], sedClass.IWRSP);
                            sedClass.WRSPO = Utilities.ParseDbl(words[1], sedClass.WRSPO);
                            sedClass.TAUR = Utilities.ParseDbl(words[2], sedClass.TAUR);
                            sedClass.TAUN = Utilities.ParseDbl(words[3], sedClass.TAUN);
                            sedClass.TEXP = Utilities.ParseDbl(words[4], sedClass.TEXP);
                            sedClass.VDRRSPO = Utilities.ParseDbl(words[5], sedClass.VDRRSPO);
                            sedClass.COSEDHID = Utilities.ParseDbl(words[6], sedClass.COSEDHID);
                        }
                        else  //old downstream format EFDC_GVC)
                        {
                            // Five-column layout; IWRSPB, VDRRSPO and COSEDHID are not read and
                            // keep whatever they held.
                            sedClass.IWRSP = Utilities.ParseInt(words[0], sedClass.IWRSP);
                            sedClass.WRSPO = Utilities.ParseDbl(words[1], sedClass.WRSPO);
                            sedClass.TAUR = Utilities.ParseDbl(words[2], sedClass.TAUR);
                            sedClass.TAUN = Utilities.ParseDbl(words[3], sedClass.TAUN);
                            sedClass.TEXP = Utilities.ParseDbl(words[4], sedClass.TEXP);
                        }
                        // SEDDIA comes from the class position, not from the file: 10 raised to
                        // (nCol+1), divided by NSED. With NSED = 2, class 1 gets 10/2 = 5 and
                        // class 2 gets 100/2 = 50. A parse exception above skips this line for
                        // that class.
                        sedClass.SEDDIA = (float)Math.Pow(10, nCol + 1) / model.NSED;
                    }
                    catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                }
                // NSEDFLUME is only filled in while it is still 0 and cohesive sediment is on. It
                // depends on a file existing in WorkPath and on the first cohesive class's IWRSP
                // as just read.
                if ((model.SedimentBed.NSEDFLUME == 0) && model.IsCohesiveOn)
                {
                    // This test runs only when GenEVRALIX is not 3, or when bSEDFLUME is false.
                    // The file check also requires that the model is not EFDC_GVC.
                    if ((model.GenEVRALIX != 3) || (!model.SedimentBed.bSEDFLUME))
                        if (!model.IsEFDC_GVC && model.NSED > 0 && File.Exists(Path.Combine(model.WorkPath, "jue_Sed_flume_par.inp")))
                        {
                            // Example: IWRSP 98 or 99 sets NSEDFLUME to 1 and IWRSP 100 sets it to
                            // 2. Any other value leaves it at 0, so the check can run again on a
                            // later read.
                            if (sedMod.Classes[0].IWRSP == 98 || sedMod.Classes[0].IWRSP == 99) //sedflume sand
                                model.SedimentBed.NSEDFLUME = 1; //from c# sedflume sand
                            else if (sedMod.Classes[0].IWRSP == 100) // Sedflume cohesive/silt
                                model.SedimentBed.NSEDFLUME = 2;//* from c# sedflume cohesive
                        }
                }
            }
            // Reached even when NSED is 0 and no line was read, so such a card is still checked
            // in.
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads one line per sand class and builds a fresh SedimentClass for each, placing it
        /// after the NSED cohesive slots. The loop runs NSND times whatever the list size, so
        /// exactly NSND lines are consumed.
        /// </summary>
        public static void ReadCard_C41(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NSND > 0)
            {
                for (int nCol = 0; nCol < model.NSND; nCol++)
                {
                    // ParseDataLine returns the word count. A line with fewer than ten words is
                    // logged with code 1 and leaves its slot untouched, but idx has already moved
                    // past it.
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                    if (nWordMax >= 10)
                    {
                        try
                        {
                            // The constructor receives NSED+nCol+1, the 1-based position in the
                            // combined class list, while ID and Name restart at 1 for the first
                            // sand class. Example: with NSED = 2, the first sand class is built
                            // with 3 and gets ID 1.
                            SedimentClass sedClassNew = new SedimentClass(model.NSED + nCol + 1)
                            {
                                ID = nCol + 1,
                                Name = string.Format("Sediment {0}", nCol + 1),
                                IsNonCohesive = true
                            };
                            sedClassNew.SEDO = Utilities.ParseDbl(words[0], sedClassNew.SEDO);
                            sedClassNew.SEDBO = Utilities.ParseDbl(words[1], sedClassNew.SEDBO);
                            sedClassNew.SDEN = Utilities.ParseDbl(words[2], sedClassNew.SDEN);
                            sedClassNew.SSG = Utilities.ParseDbl(words[3], sedClassNew.SSG);
                            sedClassNew.SEDDIA = Utilities.ParseDbl(words[4], sedClassNew.SEDDIA);
                            sedClassNew.WSEDO = Utilities.ParseDbl(words[5], sedClassNew.WSEDO);
                            sedClassNew.SEDSN = Utilities.ParseDbl(words[6], sedClassNew.SEDSN);
                            sedClassNew.SEXP = Utilities.ParseDbl(words[7], sedClassNew.SEXP);
                            sedClassNew.TAUD = Utilities.ParseDbl(words[8], sedClassNew.TAUD);
                            // int.TryParse raises nothing on a bad word; it sets ISEDSCOR to 0 and
                            // the line still counts as read.
                            int.TryParse(words[9], out sedClassNew.ISEDSCOR);
                            // The scaling runs after the parse, so the file gives metres and the
                            // class holds micrometres: 0.0002 becomes 200.
                            sedClassNew.SEDDIA *= 1000000; //convert SEDDIA m to um
                            // The new object replaces the slot only if that slot already exists.
                            // The list is never grown here, so a sand class beyond its end is
                            // parsed and then dropped.
                            if (model.NSED + nCol < model.SedimentModule.Classes.Count)
                                model.SedimentModule.Classes[model.NSED + nCol] = sedClassNew;
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            // KB is raised to 1 when sediment is on, KB is below 1, at least one class of either
            // kind exists, and ISEDINT is below 2. NSED alone can meet the class test, so this can
            // run when no sand line was read.
            if (model.IsSedimentOn && model.KB < 1)
            {
                 if (model.NSED>0 || model.NSND > 0)
                    if (model.SedORG.ISEDINT < 2)  //* GEM3D GVC SAND
                        model.KB = 1;
            }

            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads sand transport options into the class objects already stored at NSED plus the sand
        /// index. It needs eleven words per line.
        /// </summary>
        public static void ReadCard_C42(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;
            // The header is used only at the IWRSPB test below, which decides whether IROUSE and
            // RSNDM keep their values from the file.
            string strChk = strLines[idx];  //7.15.35

            if (model.NSND > 0)
            {
                // The loop bound also stops at the end of the class list, so the lines consumed
                // are the smaller of NSND and the class count minus NSED.
                for (int nCol = 0; (nCol < model.NSND) && (model.NSED + nCol < model.SedimentModule.Classes.Count); nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                    if (nWordMax >= 11)
                    {
                        try
                        {
                            SedimentClass sedClass = model.SedimentModule.Classes[model.NSED + nCol];
                            sedClass.ISNDEQ = Utilities.ParseInt(words[0], sedClass.ISNDEQ);
                            sedClass.ISBDLD = Utilities.ParseInt(words[1], sedClass.ISBDLD);
                            sedClass.TAUR = Utilities.ParseDbl(words[2], sedClass.TAUR);
                            sedClass.TAUN = Utilities.ParseDbl(words[3], sedClass.TAUN);
                            sedClass.TCSHIELDS = Utilities.ParseDbl(words[4], sedClass.TCSHIELDS);
                            sedClass.ISLTAUC = Utilities.ParseInt(words[5], sedClass.ISLTAUC);
                            sedClass.IBLTAUC = Utilities.ParseInt(words[6], sedClass.IBLTAUC);

                            // Words 7 to 10 must be present on every line, because the word-count
                            // test above requires eleven whichever header is in use.
                            sedClass.IROUSE = Utilities.ParseInt(words[7], sedClass.IROUSE);   //*  GEM3D GVC
                            sedClass.ISNDM1 = Utilities.ParseInt(words[8], sedClass.ISNDM1);   //*  GEM3D GVC
                            sedClass.ISNDM2 = Utilities.ParseInt(words[9], sedClass.ISNDM2);  //*  GEM3D GVC
                            sedClass.RSNDM = Utilities.ParseDbl(words[10], sedClass.RSNDM);  //*  GEM3D GVC

                            // When the header lacks the IWRSPB label, IROUSE and RSNDM are
                            // overwritten with 0 and 2, replacing what was just read from words 7
                            // and 10.
                            if (!strChk.Contains("IWRSPB"))  //* GEM3D GVC
                            {
                                sedClass.IROUSE = 0;
                                sedClass.RSNDM = 2;
                            }
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Bed-load settings for sand. The EFDC_GVC form and GenEVRALIX 3 read one line per sand
        /// class. Otherwise, when sediment is on with a sand class, a single line is read and copied
        /// to every sand class.
        /// </summary>
        public static void ReadCard_C42A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;
            string strChk = strLines[idx];  //7.15.35

            // Per-class branch: one ten-word line for each sand class, bounded by the class list
            // in the same way as C42.
            if (model.IsEFDC_GVC || model.GenEVRALIX == 3) //7.15.35 remove the old secondary format, lining here for the reference only
            {
                if (model.NSND > 0)
                {
                    for (int nCol = 0; (nCol < model.NSND) && (model.NSED + nCol < model.SedimentModule.Classes.Count); nCol++)
                    {
                        // Lines with fewer than ten words are logged with code 1 and skipped, but
                        // still consumed.
                        int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                        if (nWordMax >= 10)
                        {
                            try
                            {
                                SedimentClass sedClass = model.SedimentModule.Classes[model.NSED + nCol];
                                sedClass.IBEDLD = Utilities.ParseInt(words[0], sedClass.IBEDLD);
                                sedClass.SBDLDA = Utilities.ParseDbl(words[1], sedClass.SBDLDA);
                                sedClass.SBDLDB = Utilities.ParseDbl(words[2], sedClass.SBDLDB);
                                sedClass.SBDLDG1 = Utilities.ParseDbl(words[3], sedClass.SBDLDG1);
                                sedClass.SBDLDG2 = Utilities.ParseDbl(words[4], sedClass.SBDLDG2);
                                sedClass.SBDLDG3 = Utilities.ParseDbl(words[5], sedClass.SBDLDG3);
                                sedClass.SBDLDG4 = Utilities.ParseDbl(words[6], sedClass.SBDLDG4);
                                sedClass.SBDLDP = Utilities.ParseDbl(words[7], sedClass.SBDLDP);
                                sedClass.ISBLFUC = Utilities.ParseInt(words[8], sedClass.ISBLFUC);
                                sedClass.BLBSNT = Utilities.ParseDbl(words[9], sedClass.BLBSNT);
                            }
                            catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                        }
                        else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                    }
                }
            }
            else if (model.IsSedimentOn && model.NSND > 0)    //   Assume c# Blank
            {
                // With no sand class the card has no line to read and is skipped.
                SedimentClass sedClass = model.SedimentModule.Classes[model.NSED];
                // Only one data line is consumed on this path, whatever NSND is. The word count is
                // not checked here.
                InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                // The full ten-label header means IBEDLD is in word 0 and the nine other fields
                // follow it in words 1 to 9.
                if (strChk.Contains("IBLNTCW SBDLDA SBDLDB SGBDLD1 SGBDLD2 SGBDLD3 SGBDLD4    PBSND  IBLFUC BLCBSN")) //#c#*  GEM3D GVC
                {
                    try
                    {
                        sedClass.IBEDLD = Utilities.ParseInt(words[0], sedClass.IBEDLD);
                        sedClass.SBDLDA = Utilities.ParseDbl(words[1], sedClass.SBDLDA);
                        sedClass.SBDLDB = Utilities.ParseDbl(words[2], sedClass.SBDLDB);
                        sedClass.SBDLDG1 = Utilities.ParseDbl(words[3], sedClass.SBDLDG1);
                        sedClass.SBDLDG2 = Utilities.ParseDbl(words[4], sedClass.SBDLDG2);
                        sedClass.SBDLDG3 = Utilities.ParseDbl(words[5], sedClass.SBDLDG3);
                        sedClass.SBDLDG4 = Utilities.ParseDbl(words[6], sedClass.SBDLDG4);
                        sedClass.SBDLDP = Utilities.ParseDbl(words[7], sedClass.SBDLDP);
                        sedClass.ISBLFUC = Utilities.ParseInt(words[8], sedClass.ISBLFUC);
                        sedClass.BLBSNT = Utilities.ParseDbl(words[9], sedClass.BLBSNT);
                    }
                    catch { nResultWord++; AddToErrorLog(CardNo, idx - 1, 2, diag); }
                }
                else
                {
                    // Any other header gives a nine-column line with no IBEDLD. It is set to 0 and
                    // every field shifts one word left, so SBDLDA comes from word 0 here but from
                    // word 1 in the branch above.
                    sedClass.IBEDLD = 0;
                    sedClass.SBDLDA = Utilities.ParseDbl(words[0], sedClass.SBDLDA);
                    sedClass.SBDLDB = Utilities.ParseDbl(words[1], sedClass.SBDLDB);
                    sedClass.SBDLDG1 = Utilities.ParseDbl(words[2], sedClass.SBDLDG1);
                    sedClass.SBDLDG2 = Utilities.ParseDbl(words[3], sedClass.SBDLDG2);
                    sedClass.SBDLDG3 = Utilities.ParseDbl(words[4], sedClass.SBDLDG3);
                    sedClass.SBDLDG4 = Utilities.ParseDbl(words[5], sedClass.SBDLDG4);
                    sedClass.SBDLDP = Utilities.ParseDbl(words[6], sedClass.SBDLDP);
                    sedClass.ISBLFUC = Utilities.ParseInt(words[7], sedClass.ISBLFUC);
                    sedClass.BLBSNT = Utilities.ParseDbl(words[8], sedClass.BLBSNT);
                }

                // The first sand class's ten bed-load fields are copied to sand classes 2 through
                // NSND, stopping at the end of the class list. When NSND is 1 nothing is copied.
                for (int nCol = 1; (nCol < model.NSND) && (model.NSED + nCol < model.SedimentModule.Classes.Count); nCol++)
                {
                    SedimentClass sedClassNext = model.SedimentModule.Classes[model.NSED + nCol];
                    sedClassNext.IBEDLD = sedClass.IBEDLD;
                    sedClassNext.SBDLDA = sedClass.SBDLDA;
                    sedClassNext.SBDLDB = sedClass.SBDLDB;
                    sedClassNext.SBDLDG1 = sedClass.SBDLDG1;
                    sedClassNext.SBDLDG2 = sedClass.SBDLDG2;
                    sedClassNext.SBDLDG3 = sedClass.SBDLDG3;
                    sedClassNext.SBDLDG4 = sedClass.SBDLDG4;
                    sedClassNext.ISBLFUC = sedClass.ISBLFUC;
                    sedClassNext.SBDLDP = sedClass.SBDLDP;
                    sedClassNext.BLBSNT = sedClass.BLBSNT;
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads one nine-word line per toxic, filling or creating the toxic classes by position.
        /// Word 0 is never read, and words 1 to 8 carry the flags, initial concentrations and rate
        /// constants.
        /// </summary>
        public static void ReadCard_C43(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;
            int nWordMax;

            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    // Lines with fewer than nine words are logged with code 1 and consumed without
                    // changing any class.
                    nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                    if (nWordMax >= 9)
                    {
                        try
                        {
                            // The existing object at position nCol is reused if the list reaches
                            // that far and the entry is not null; otherwise a new ToxicClass
                            // numbered nCol+1 is created.
                            ToxicClass toxClass = (model.ToxicModule.Classes.Count > nCol && model.ToxicModule.Classes[nCol] != null) ? model.ToxicModule.Classes[nCol] : new ToxicClass(nCol + 1);
                            toxClass.ID = nCol + 1;
                            // The trailing comment on the data line becomes the name; a blank
                            // comment gives a default name, for example "Toxic 2" for the second
                            // line.
                            toxClass.Name = (!string.IsNullOrWhiteSpace(strComment)) ? strComment : string.Format("Toxic {0}", nCol + 1);
                            toxClass.NTOXN = nCol + 1;
                            toxClass.ICFLAG = Utilities.ParseInt(words[1], toxClass.ICFLAG);
                            toxClass.ITXBDUT = Utilities.ParseInt(words[2], toxClass.ITXBDUT);
                            toxClass.TOXINTW = Utilities.ParseDbl(words[3], toxClass.TOXINTW);
                            toxClass.TOXINTB = Utilities.ParseDbl(words[4], toxClass.TOXINTB);
                            toxClass.RKTOXW = Utilities.ParseDbl(words[5], toxClass.RKTOXW);
                            toxClass.TKTOXW = Utilities.ParseDbl(words[6], toxClass.TKTOXW);
                            toxClass.RKTOXB = Utilities.ParseDbl(words[7], toxClass.RKTOXB);
                            toxClass.TRTOXB = Utilities.ParseDbl(words[8], toxClass.TRTOXB);
                            // A unit label is taken from word 9 only when the header mentions
                            // "Unit" and the line has more than nine words, so a ten-word line is
                            // needed.
                            if (strChk.Contains("Unit") && nWordMax > 9)
                                toxClass.UnitLabel = words[9];
                            // A newly created class is appended at the end of the list. A reused
                            // class is already there and is not added twice.
                            if (!model.ToxicModule.Classes.Contains(toxClass))
                                model.ToxicModule.Classes.Add(toxClass);
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Short form of C43: five words per toxic, reading the flags and the water and bed initial
        /// values but no rate constants. Classes are reused or created in the same way.
        /// </summary>
        public static void ReadCard_C43A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;
            int nWordMax;

            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                    // At least five words are required, because words 1 to 4 are read after the
                    // unused word 0.
                    if (nWordMax >= 5)
                    {
                        try
                        {
                            ToxicClass toxClass = (model.ToxicModule.Classes.Count > nCol && model.ToxicModule.Classes[nCol] != null) ? model.ToxicModule.Classes[nCol] : new ToxicClass(nCol + 1);
                            toxClass.ID = nCol + 1;
                            toxClass.Name = (!string.IsNullOrWhiteSpace(strComment)) ? strComment : string.Format("Toxic {0}", nCol + 1);
                            toxClass.NTOXN = nCol + 1;
                            toxClass.ICFLAG = Utilities.ParseInt(words[1], toxClass.ICFLAG);
                            toxClass.ITXBDUT = Utilities.ParseInt(words[2], toxClass.ITXBDUT);
                            toxClass.TOXINTW = Utilities.ParseDbl(words[3], toxClass.TOXINTW);
                            toxClass.TOXINTB = Utilities.ParseDbl(words[4], toxClass.TOXINTB);
                            // Here the unit label sits in word 5, so a six-word line is needed for
                            // it to be taken.
                            if (strChk.Contains("Unit") && nWordMax > 5)
                                toxClass.UnitLabel = words[5];
                            if (!model.ToxicModule.Classes.Contains(toxClass))
                                model.ToxicModule.Classes.Add(toxClass);
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads six kinetic flags per toxic into classes that must already exist at each position.
        /// A missing class throws on indexing, and that line is logged with code 2.
        /// </summary>
        public static void ReadCard_C43B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;

            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                    if (nWordMax >= 7)
                    {
                        try
                        {
                            ToxicClass toxClass = model.ToxicModule.Classes[nCol];
                            toxClass.Name = (!string.IsNullOrWhiteSpace(strComment)) ? strComment : string.Format("Toxic {0}", nCol + 1);
                            // Words 1 to 6 go into ITOXKIN[0] to ITOXKIN[5], which is why seven
                            // words are required. The word count is compared with seven, not six.
                            for (int i = 0; i < 6; i++) toxClass.ITOXKIN[i] = Utilities.ParseInt(words[i + 1], toxClass.ITOXKIN[i]);
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads one module-wide line of toxic step and limit settings whenever NTOX is above zero.
        /// Errors are reported as row 1 because there is only the one line.
        /// </summary>
        public static void ReadCard_C43C(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;

            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                // Six words are needed, one for each ToxicModule setting read below in order.
                if (nWordMax >= 6)
                {
                    try
                    {
                        model.ToxicModule.TOXSTEPW = Utilities.ParseFlt(words[0], model.ToxicModule.TOXSTEPW);
                        model.ToxicModule.TOXSTEPB = Utilities.ParseFlt(words[1], model.ToxicModule.TOXSTEPB);
                        model.ToxicModule.TOX_VEL_MAX = Utilities.ParseFlt(words[2], model.ToxicModule.TOX_VEL_MAX);
                        model.ToxicModule.TOX_DEP_MAX = Utilities.ParseFlt(words[3], model.ToxicModule.TOX_DEP_MAX);
                        model.ToxicModule.ITOXTEMP = Utilities.ParseInt(words[4], model.ToxicModule.ITOXTEMP);
                        model.ToxicModule.TOXTEMP = Utilities.ParseFlt(words[5], model.ToxicModule.TOXTEMP);
                    }
                    catch { nResultWord++; AddToErrorLog(CardNo, 1, 2, diag); }
                }
                else { nResultWord++; AddToErrorLog(CardNo, 1, 1, diag); }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads one line per toxic of decay and biodegradation settings into existing classes. The
        /// test is greater than ten, so eleven words are needed: the unused word 0 plus words 1 to
        /// 10.
        /// </summary>
        public static void ReadCard_C43D(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;

            int nResultWord = 0;
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                    if (nWordMax > 10)
                    {
                        try
                        {
                            ToxicClass toxClass = model.ToxicModule.Classes[nCol];
                            toxClass.Name = !string.IsNullOrWhiteSpace(strComment) ? strComment : string.Format("Toxic {0}", nCol + 1);
                            toxClass.TOX_BLK_KW = Utilities.ParseFlt(words[1], toxClass.TOX_BLK_KW);
                            toxClass.TOX_BLK_KB = Utilities.ParseFlt(words[2], toxClass.TOX_BLK_KB);
                            toxClass.TOX_BLK_MXD = Utilities.ParseFlt(words[3], toxClass.TOX_BLK_MXD);
                            toxClass.TOX_BIO_KW = Utilities.ParseFlt(words[4], toxClass.TOX_BIO_KW);
                            toxClass.TOX_BIO_KB = Utilities.ParseFlt(words[5], toxClass.TOX_BIO_KB);
                            toxClass.TOX_BIO_MXD = Utilities.ParseFlt(words[6], toxClass.TOX_BIO_MXD);
                            toxClass.TOX_BIO_Q10W = Utilities.ParseFlt(words[7], toxClass.TOX_BIO_Q10W);
                            toxClass.TOX_BIO_Q10B = Utilities.ParseFlt(words[8], toxClass.TOX_BIO_Q10B);
                            toxClass.TOX_BIO_TW = Utilities.ParseFlt(words[9], toxClass.TOX_BIO_TW);
                            toxClass.TOX_BIO_TB = Utilities.ParseFlt(words[10], toxClass.TOX_BIO_TB);
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads one line per toxic of the molecular weight and the Henry and volatilization
        /// settings into existing classes. It needs six words: word 0 unused and words 1 to 5 read.
        /// </summary>
        public static void ReadCard_C43E(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string strComment;

            int nResultWord = 0;
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out words, out strComment, true);
                    if (nWordMax >= 6)
                    {
                        try
                        {
                            ToxicClass toxClass = model.ToxicModule.Classes[nCol];
                            toxClass.Name = !string.IsNullOrWhiteSpace(strComment) ? strComment : string.Format("Toxic {0}", nCol + 1);
                            toxClass.TOX_MW = Utilities.ParseFlt(words[1], toxClass.TOX_MW);
                            toxClass.TOX_HE = Utilities.ParseFlt(words[2], toxClass.TOX_HE);
                            toxClass.TOX_KV_TCOEFF = Utilities.ParseFlt(words[3], toxClass.TOX_KV_TCOEFF);
                            toxClass.TOX_ATM = Utilities.ParseFlt(words[4], toxClass.TOX_ATM);
                            toxClass.TOX_VOL_ADJ = Utilities.ParseFlt(words[5], toxClass.TOX_VOL_ADJ);
                        }
                        catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                    }
                    else { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 1, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Reads partitioning and diffusion settings per toxic into existing classes, using one of
        /// two layouts. The word count is not checked before indexing, and any exception while
        /// reading a line is logged with code 2.
        /// </summary>
        public static void ReadCard_C44(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;
            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                    try
                    {
                        ToxicClass toxClass = model.ToxicModule.Classes[nCol];
                        // The long layout applies only when the header carries the PDIFTOX labels
                        // and the line has at least ten words. It adds DIFTOXS, PDIFTOX and
                        // DPDIFTOX after the six shared fields.
                        if (strChk.Contains("PDIFTOXI DPDIFTOX1") && nWordMax >= 10)
                        {
                            toxClass.ISTOC = Utilities.ParseInt(words[1], toxClass.ISTOC);
                            toxClass.VOLTOX = Utilities.ParseDbl(words[2], toxClass.VOLTOX);
                            toxClass.RMOLTX = Utilities.ParseDbl(words[3], toxClass.RMOLTX);
                            toxClass.RKTOXP = Utilities.ParseDbl(words[4], toxClass.RKTOXP);
                            toxClass.SKTOXP = Utilities.ParseDbl(words[5], toxClass.SKTOXP);
                            toxClass.DIFTOX = Utilities.ParseDbl(words[6], toxClass.DIFTOX);
                            toxClass.DIFTOXS = Utilities.ParseDbl(words[7], toxClass.DIFTOXS);
                            toxClass.PDIFTOX = Utilities.ParseDbl(words[8], toxClass.PDIFTOX);
                            toxClass.DPDIFTOX = Utilities.ParseDbl(words[9], toxClass.DPDIFTOX);
                        }
                        else
                        {
                            // Short layout: words 1 to 6 only. This also applies to a line under
                            // the long header that has fewer than ten words, so the three extra
                            // fields keep their current values.
                            toxClass.ISTOC = Utilities.ParseInt(words[1], toxClass.ISTOC);
                            toxClass.VOLTOX = Utilities.ParseDbl(words[2], toxClass.VOLTOX);
                            toxClass.RMOLTX = Utilities.ParseDbl(words[3], toxClass.RMOLTX);
                            toxClass.RKTOXP = Utilities.ParseDbl(words[4], toxClass.RKTOXP);
                            toxClass.SKTOXP = Utilities.ParseDbl(words[5], toxClass.SKTOXP);
                            toxClass.DIFTOX = Utilities.ParseDbl(words[6], toxClass.DIFTOX);
                        }
                    }
                    catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        /// <summary>
        /// Another per-toxic layout without the volume and partition columns: words 1 to 5 fill
        /// ISTOC and the four diffusion fields of the existing class at each position.
        /// </summary>
        public static void ReadCard_C44_New(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;

            string strChk = strLines[idx];
            if (model.NTOX > 0)
            {
                for (int nCol = 0; nCol < model.NTOX; nCol++)
                {
                    int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                    try
                    {
                        ToxicClass toxClass = model.ToxicModule.Classes[nCol];
                        toxClass.ISTOC = Utilities.ParseInt(words[1], toxClass.ISTOC);
                        toxClass.DIFTOX = Utilities.ParseDbl(words[2], toxClass.DIFTOX);
                        toxClass.DIFTOXS = Utilities.ParseDbl(words[3], toxClass.DIFTOXS);
                        toxClass.PDIFTOX = Utilities.ParseDbl(words[4], toxClass.PDIFTOX);
                        toxClass.DPDIFTOX = Utilities.ParseDbl(words[5], toxClass.DPDIFTOX);
                    }
                    catch { nResultWord++; AddToErrorLog(CardNo, nCol + 1, 2, diag); }
                }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }

        public static void ReadCard_C44A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int nResultWord = 0;
            string strChk = strLines[idx];
            // The line exists only for the EFDC_GVC form with toxics on. Otherwise idx does not
            // move and the card is still checked in.
            if (model.IsEFDC_GVC && model.NTOX > 0)
            {
                // One line of four module-wide integer flags is read by position. It has no
                // word-count test, so a short line is reported through the catch as code 2.
                int nWordMax = InputUtilities.ParseDataLine(strLines[++idx], out string[] words, out string strComment, true);
                try
                {
                    model.ToxicModule.IADTOXDP = Utilities.ParseInt(words[0], model.ToxicModule.IADTOXDP);
                    model.ToxicModule.IADTOXCOR = Utilities.ParseInt(words[1], model.ToxicModule.IADTOXCOR);
                    model.ToxicModule.ISTOXALL = Utilities.ParseInt(words[2], model.ToxicModule.ISTOXALL);
                    model.ToxicModule.NSTOXALL = Utilities.ParseInt(words[3], model.ToxicModule.NSTOXALL);
                }
                catch { nResultWord++; AddToErrorLog(CardNo, 1, 2, diag); }
            }
            if (nResultWord == 0) AddToCheckin(CardNo);
        }
        #endregion
    }
}
