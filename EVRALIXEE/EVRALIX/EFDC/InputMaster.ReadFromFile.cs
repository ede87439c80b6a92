/*
 * Loads the master input file into a Model in two passes over its lines. The first pass walks
 * header and comment text to set the format flags (TT, EVRALIX, GVC), the input-file version, the
 * card-standard date and a set of found-card markers, and it copies the lines that follow each
 * accepted card header into a list. The second pass matches a card token at the start of each
 * collected line, hands the line to its ReadCard_ reader, and strikes the card from an
 * expected-card list; each reader takes the shared index by ref and moves it past the lines it
 * consumes. Afterwards, the expected cards still left, the version and the Coriolis value drive
 * legacy fix-ups of dye and latitude settings.
 */
using static EVRALIX.EFDC.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : System.IDisposable
    {
        /// <summary>
        /// Reads the master input file from the model's work folder into the model. It makes two passes: the
        /// first scans header and comment lines to detect the format variant, the version and the
        /// card layout, and collects the card lines. The second hands each collected card to its
        /// reader. Returns false only when the file is missing.
        /// </summary>
        public static bool ReadFromFile(Model model, IODiagnostic diag)
        {
            // The path joins the work folder and the configured input name. diag is pointed at the
            // same name before anything else, so any error added below is reported against this
            // file.
            string fileName = Path.Combine(model.WorkPath, model.inputFilename);
            diag.WorkingFile = model.inputFilename;
            diag.Text = "Reading " + diag.WorkingFile;

            try
            {
                // what if the file does not exist?
                if (!File.Exists(fileName))
                {
                    string msg = "The specified " + model.inputFilename + " file does not exist: " + fileName;
                    diag.AddError(msg);
                    Console.WriteLine(msg);
                    return false;
                }

                // The hash is taken from the file on disk before any line is parsed, so it
                // reflects the same content that is read below.
                model.MD5Hash = ComputeFileHash(fileName);

                // try reading the file
                string[] lines = File.ReadAllLines(fileName);
                int n = lines.Length;

                // Versions.V19900101 works as a sentinel. While ProjVersion still equals it, no
                // card-standard date has been found, and the date search below keeps running on
                // each header line.
                DateTime GVCStdVer = Versions.V19900101;

                model.ProjectTitle = "";
                model.ProjVersion = GVCStdVer;
                // Zero means no version has been found yet. The VERSION search runs on header
                // lines only until a nonzero value is parsed.
                float inputFileVersion = 0.0f;
                // Until a header line says otherwise, the file is treated as the TT variant. The
                // EVRALIX and GVC flags can later override this.
                model.IsEFDC_TT = true;
                model.IsEFDC_EVRALIX = false;
                model.IsEFDC_GVC = false;
                model.GenEVRALIX = 0;

                // Markers set by the header scan. foundC12 and foundDryingFlag choose the
                // generation after the scan. foundC1A gates the C1A reader. foundC36A and foundC11
                // become the two ice flags.
                bool foundC12 = false;
                bool foundC1A = false;
                bool foundC2 = false;
                bool foundDryingFlag = false;
                bool foundC11 = false;
                bool foundC36A = false;
                // searching is true while the scan is in header or comment text and false while it
                // is inside a card's data. The scan starts in header mode.
                bool searching = true;
                // Passed by ref to both the C9A and C9B readers, so a value one of them sets is
                // seen by the other.
                bool isWRCountKnown = false;

                // Holds the accepted card header lines and the data lines after them, in file
                // order, as the only input of the second pass.
                List<string> cardLines = new List<string>();
                // Cards expected for the EEMS10 layout. Each card the second pass handles is
                // removed, and so is each header the first pass skips. Whatever remains later
                // decides whether old dye settings are converted.
                List<InputCard> c_EEMS10_Input_Cards = MasterCards.InputCards(model, InputFormat.EEMS10);

                // These flags are class-level fields rather than locals. They are reset here so
                // that a previous read does not carry them into this one.
                hasLowerChord = false;
                hasNQCMINS = false;

                // search for things
                for (int i = 0; i < n; i++)
                {
                    // This trimmed copy is used only for the comment test. The title and header
                    // checks below go back to the untrimmed line.
                    string tline = lines[i].Trim();

                    // comments
                    if (tline.StartsWith("!") || tline.StartsWith(";"))
                    {
                        // if this is the first line of the input file, OR the title must be empty - assume this line is the title
                        if (i < n - 1 && string.IsNullOrEmpty(model.ProjectTitle) && lines[i + 1].Contains("***********"))
                        {
                            i += 1;
                        }
                        else
                        {
                            i += 2;
                        }

                        tline = lines[i];

                        // check if this line is the title
                        if (string.IsNullOrEmpty(model.ProjectTitle))
                        {
                            // The title is the text 13 characters past the label start, which
                            // skips the 12-character label and one more character. For "! Short
                            // Title: Bay model" the title becomes "Bay model". Only the first
                            // title found is kept.
                            int ipos = tline.IndexOf("Short Title:");
                            if (ipos > 0)
                            {
                                model.ProjectTitle = tline.Substring(ipos + 13).Trim();
                            }
                        }
                        // A comment block ends the current card's data. Scanning goes back to
                        // header mode, so the lines after it are not collected until the next card
                        // header is accepted.
                        searching = true;
                    }

                    // header lines
                    if (searching)
                    {
                        // Header tests work on an upper-case copy with one leading bar removed, so
                        // card labels and capitalised keywords match whatever case the file uses.
                        // This copy is also what a card header adds to cardLines.
                        tline = lines[i].ToUpper();
                        if (tline.StartsWith("|")) tline = tline.Substring(1); // delete leading bar
                        if (!hasLowerChord)
                        {
                            // Once a header line contains LOWER the flag stays set for the rest of
                            // the scan.
                            hasLowerChord = tline.Contains("LOWER");
                        }
                        if (!hasNQCMINS)
                        {
                            hasNQCMINS = lines.Contains("NQCMINS");
                        }

                        // check EE version
                        if (inputFileVersion == 0f)
                        {
                            // VERSION must appear after the first character of the line, as
                            // IndexOf has to return more than 0.
                            int ipos = tline.IndexOf("VERSION");
                            if (ipos > 0)
                            {
                                // The pattern is a single character class, so it takes the first
                                // run of digits, dots, plus signs or question marks anywhere on
                                // the line. For "EE VERSION 10.3" that run is "10.3", parsed as
                                // 10.3f. A failed parse leaves the value at 0.
                                Match m = Regex.Match(tline, @"[\d\d?\.+\d?\d?\d?]+");

                                if (m.Success)
                                {
                                    float.TryParse(m.Value, out inputFileVersion);
                                }

                                // ProjEEVer is written whenever a VERSION line is checked. If the
                                // number did not parse, it stays 0 and the search carries on to
                                // later header lines.
                                model.ProjEEVer = inputFileVersion;
                            }
                        }

                        // EEMS Version found
                        if (tline.IndexOf("EEMS: EFDC_EVRALIX") > 0 || tline.IndexOf("EEMS: EFDCG") > 0)
                        {
                            // The EVRALIX label switches the file to EVRALIX at once and clears
                            // the TT and GVC flags. A label that starts at the first column does
                            // not count.
                            if (tline.IndexOf("EEMS: EFDC_EVRALIX") > 0)
                            {
                                model.IsEFDC_EVRALIX = true;
                                model.IsEFDC_TT = false;
                                model.IsEFDC_GVC = false;
                            }
                        }

                        // check for the GVC/EVRALIX standard date (for input card versions)
                        if (model.ProjVersion == GVCStdVer)
                        {
                            // Date of the input card standards
                            Match m = Regex.Match(tline, @"(\d{8})");
                            // The first run of eight digits is split 4/2/2 into year, month and
                            // day, so digits YYYYMMDD are passed to ParseTime as "YYYY/MM/DD".
                            if (m.Success)
                            {
                                string s1 = (m.Groups[1]).Value;
                                model.ProjVersion = Utilities.ParseTime(s1.Substring(0, 4) + "/" + s1.Substring(4, 2) + "/" + s1.Substring(6, 2));
                            }
                            else
                            {
                                // With no eight-digit run, six digits are taken as a two-digit
                                // year in the 2000s, so YYMMDD becomes "20YY/MM/DD".
                                m = Regex.Match(tline, @"(\d{6})");
                                if (m.Success)
                                {
                                    string s1 = (m.Groups[1]).Value;
                                    model.ProjVersion = Utilities.ParseTime("20" + s1.Substring(0, 2) + "/" + s1.Substring(2, 2) + "/" + s1.Substring(4, 2));
                                }
                                else
                                {
                                    m = Regex.Match(tline, @".EVRALIX_std_May2017_version_(\d{5})");
                                    if (m.Success)
                                    {
                                        string s1 = (m.Groups[1]).Value;
                                        if (s1.Length == 5)
                                        {
                                            model.ProjVersion = Utilities.ParseTime("2" + s1.Substring(0, 2) + "/" + s1.Substring(2, 1) + "/" + s1.Substring(3, 2));
                                        }
                                    }
                                }
                            }
                        }

                        // Any starred hydro version line that carries "_EFDC" marks the GVC
                        // variant, unless EVRALIX has already been detected.
                        if (tline.StartsWith("*")                      // Hydro Version Line
                            && !model.IsEFDC_EVRALIX
                            && tline.IndexOf("_EFDC") > 0)
                        {
                            // GenEVRALIX is set to -1 here, but the value computed after the scan
                            // replaces it.
                            model.IsEFDC_GVC = true;
                            model.IsEFDC_EVRALIX = false;
                            model.GenEVRALIX = -1;
                        }

                        if (tline.StartsWith("*") && tline.IndexOf("V109C_") > 0 &&        // V109C_ found
                            tline.IndexOf("_EFDC") > 0)                                     // _EFDC found
                        {
                            model.IsEFDC_GVC = true;
                            model.IsEFDC_EVRALIX = false;
                            model.GenEVRALIX = -1;
                        }

                        // A starred line naming both EFDC_EVRALIX and Hydrodynamic marks the
                        // general EVRALIX layout. This is the foundC12 case, which later forces
                        // GenEVRALIX to 3.
                        if (tline.StartsWith("*") && tline.IndexOf("EFDC_EVRALIX") > 0 && tline.IndexOf("HYDRODYNAMIC") > 0)
                        {
                            // General EVRALIX Hydrodynamics
                            foundC12 = true;
                            model.GenEVRALIX = 3;
                        }
                        else if (!tline.StartsWith("*") || tline.IndexOf("EFDC_EVRALIX") <= 0)
                        {
                            if (tline.StartsWith("*") && tline.IndexOf("Source_Ver") > 0)
                            {
                                // read the next line, it contains the kb for eems10
                                if (InputUtilities.ParseDataLine(lines[i + 1], out string[] parsedLine, out string _, true) >= 9)
                                {
                                    // The eighth field of the following line becomes KB when that
                                    // line parses into at least nine fields. If the field is not
                                    // an integer, KB is set to 0.
                                    int.TryParse(parsedLine[7], out int ctlNQCMINS);
                                    model.KB = ctlNQCMINS;
                                }
                            }
                            else if (!foundC1A && tline.StartsWith("C1A") && tline.IndexOf("$VER") > 0)
                            {
                                foundC1A = true;
                            }
                            else if (!foundC2 && tline.StartsWith("C2") && tline.IndexOf("NEVC") > 0)
                            {
                                foundC2 = true;
                            }
                            else if (!foundC36A && tline.StartsWith("C11A") && tline.IndexOf("ISCOMPUTERTS") > 0 && tline.IndexOf("ISCORETS") > 0)
                            {
                                foundC36A = true;
                            }
                            else if (!foundC11 && tline.StartsWith("C11") && tline.IndexOf("IS2TIM") > 0 && tline.IndexOf("ISINWV") > 0)
                            {
                                foundC11 = true;
                            }
                        }
                        // This runs after the GVC checks on the same line, so a file already
                        // identified as GVC is never switched to EVRALIX here.
                        if (!model.IsEFDC_GVC && (tline.Contains("*DSSSSSSSS202") || tline.Contains("EFDC_EVRALIX")))
                        {
                            model.IsEFDC_EVRALIX = true;
                        }

                        // Seven nines after the first column set the drying flag. This makes the
                        // generation 2 unless the general EVRALIX header was also found.
                        int pos = tline.IndexOf("9999999");
                        if (pos > 0)
                        {
                            foundDryingFlag = true;
                        }

                        pos = tline.IndexOf("Min WD");
                        if (pos >= 0)
                        {
                            hasLowerChord = true;
                        }

                        // NQCMINS anywhere on a header line sets the flag, and it stays set for
                        // the rest of the scan.
                        pos = tline.IndexOf("NQCMINS");
                        if (pos >= 0)
                        {
                            hasNQCMINS = true;
                        }

                        // card header lines
                        Match cardMatch = Regex.Match(tline.Trim(), @"^C\d+[A-Z]?\b");
                        Match labelMatch = Regex.Match(tline.Trim(), @"^C\d+[A-Z]?:");
                        Match prevMatch = null;
                        // The previous line is tested too. Of two header-like lines in a row, only
                        // the first is accepted. On the first line of the file prevMatch stays
                        // null, so no header is accepted there.
                        if (i > 0)
                        {
                            prevMatch = Regex.Match(lines[i - 1].Trim(), @"^C\d+[A-Z]?\b");
                        }
                        if ((cardMatch.Success || labelMatch.Success) && (prevMatch != null && !prevMatch.Success))
                        {
                            // If the line after the header has no asterisk, card data begins:
                            // header mode ends and the header line is the first collected line.
                            // Otherwise the index jumps past the next two lines and the card is
                            // struck from the expected list without being read.
                            if (i < n - 1 && !lines[i + 1].Contains("*"))
                            {
                                searching = false;
                                cardLines.Add(tline);
                            }
                            else
                            {
                                i += 2;
                                InputCard.RemoveCard(c_EEMS10_Input_Cards, cardMatch.Value.Trim());
                            }
                        }
                    }
                    else
                    {
                        // add lines if hydrodynamic controls have been found
                        cardLines.Add(tline);
                    }
                }

                // The newer card layouts need both a file version of at least 8.3 and a standard
                // date no earlier than Versions.V20170914. Version 8.4 with no date found, so
                // still at the V19900101 sentinel, gives false, and so does version 8.2 with any
                // date.
                bool isgt10 = inputFileVersion >= 8.3 && model.ProjVersion >= Versions.V20170914;

                // This recomputes the generation from what the scan found, overriding the values
                // set during scanning. The order of precedence is: the general EVRALIX header
                // gives 3, then the drying flag gives 2, otherwise 1.
                model.GenEVRALIX = foundC12 ? 3 : foundDryingFlag ? 2 : 1;
                // The ice flags come from the header markers alone. They do not depend on whether
                // the C11A or C11 cards are read later.
                model.HasIceGVC = foundC36A;
                model.HasIceEVRALIX = foundC11;

                // defaults
                if (model.HydroModule != null) { model.HydroModule.IS2TIM = 1; }
                // An edge factor outside 0 to 1 is reset to 1.0. For example, 1.5 or -0.2 become
                // 1.0, while 0.0 and 1.0 are kept.
                if (model.HydroModule.BC_EDGEFACTOR < 0.0 || model.HydroModule.BC_EDGEFACTOR > 1.0)
                {
                    model.HydroModule.BC_EDGEFACTOR = 1.0;
                }

                // if EVRALIX, then set to 1 ==> Setting C3 restart mode
                if (model.IsEFDC_EVRALIX)
                {
                    model.Restart.ISHOW = 1;
                }
                if (model.IsEFDC_GVC && model.Restart.ISHOW > 2)
                {
                    model.Restart.ISHOW = 1; // ==> Setting a C3 restart mode
                }

                // Trailing backslashes are stripped so that GetFileName returns the last folder
                // name. A work path ending in "\bay\" gives a RunID of "bay", where the unstripped
                // path would give an empty string.
                while (model.WorkPath.EndsWith("\\"))
                {
                    model.WorkPath = model.WorkPath.Substring(0, model.WorkPath.Length - 1);
                }

                model.RunID = Path.GetFileName(model.WorkPath);

                // parse the input
                for (int i = 0; i < cardLines.Count; i++) //Foreach line of the file
                {
                    var tline = cardLines[i];

                    // The token is compared with exact strings below, so a line starting "C11A"
                    // takes the C11A branch and never the C11 one.
                    var tokenMatch = Regex.Match(tline, @"^(C\d+[A-Z]{0,2}[1-2]?[a-z]?)"); // for example, C11A gets parsed out of the string 'C11A    0    0    1    0    0    1'
                    // The token is taken at the start of the line only, as the card headers are
                    // found above, so a comment line that names a card ("C Card: C19 - ...") starts
                    // no card. Lines with no token yield an empty string. They match no branch and
                    // are skipped.
                    var currentToken = tokenMatch.Success ? tokenMatch.Value.Trim() : string.Empty; // if the token was found, return the value, else empty

                    // read title lines
                    if (currentToken == "C1")
                    {
                        // The C1 title is the next collected line, which ++i consumes so it is not
                        // matched as a card.
                        model.RunTitle = cardLines[++i];
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C1A")
                    {
                        // C1A is read only for GVC files, general EVRALIX files, or TT files
                        // whose header scan saw a C1A line with $VER. In every case the card is
                        // removed from the expected list.
                        if (model.IsEFDC_GVC || model.GenEVRALIX == 3 || model.IsEFDC_TT && foundC1A)
                        {
                            ReadCard_C1A(ref model, ref i, cardLines, currentToken, diag);
                        }
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C2")
                    {
                        ReadCard_C2(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C3") // Restart card
                    {
                        // The header line was upper-cased in the first pass, so .RST and .RSI
                        // match whatever case the file used. With .RST the next two lines are the
                        // restart version (parsed with the current RSTVer as default) and the
                        // file. With .RSI the version is fixed at 800 and only the file line is
                        // read. A C3 header naming neither reads nothing more but is still struck
                        // from the list.
                        if (tline.ToUpper().IndexOf(".RST") > 0)
                        {
                            model.Restart.RSTVer = Utilities.ParseDbl(cardLines[++i], model.Restart.RSTVer);
                            model.Restart.RSTFile = cardLines[++i];
                        }
                        else if (tline.ToUpper().IndexOf(".RSI") > 0)
                        {
                            model.Restart.RSTVer = 800.0;
                            model.Restart.RSTFile = cardLines[++i];
                        }

                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C4") // METCALC
                    {
                        // From C4 on, most readers are named one number below their card token: C4
                        // goes to ReadCard_C3, C5 to ReadCard_C4 and so on. The token, not the
                        // reader name, is what appears in the file.
                        ReadCard_C3(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C5") // GRID SIZE C5
                    {
                        ReadCard_C4(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C6") // ISCRAY and ISDSI BLOCKS
                    {
                        ReadCard_C5(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C7") // Sponge and QSER Bondaries
                    {
                        ReadCard_C6(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C8") // Balance Domain
                    {
                        ReadCard_C7(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C9") // Setup Computational Timeseries
                    {
                        ReadCard_C8(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C9A") // ICNUM -- Number of sediment or toxic classes
                    {
                        // C9A and C9B share isWRCountKnown by ref, so both readers see the same
                        // value.
                        ReadCard_C9(ref model, ref i, cardLines, currentToken, diag, ref isWRCountKnown);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C9B") // ICNUM -- ICNUM_RW_BL_NEW
                    {
                        ReadCard_C9A(ref model, ref i, cardLines, currentToken, diag, ref isWRCountKnown);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C10") // C10Line - 
                    {
                        ReadCard_C10(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C11") // S2TLIM
                    {
                        ReadCard_C11(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C11A") // Surface coverings
                    {
                        ReadCard_C11A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C11B")
                    {
                        // hack, fix ISCDRST flags for DLAKE
                        if (foundC1A && tline.StartsWith("C11B") && tline.IndexOf("ISLMASK") > 0 && tline.IndexOf("ISTMASK") > 0)
                        {
                            foundC1A = false;
                        }

                        ReadCard_C11B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C12")
                    {
                        // C12 is the only card whose reader gets the foundC12 and foundDryingFlag
                        // markers from the first pass.
                        ReadCard_C12(ref model, ref i, cardLines, currentToken, diag, foundC12, foundDryingFlag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C12A") // SDLK subline
                    {
                        ReadCard_C12A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C13")
                    {
                        ReadCard_C13(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C14") // WW2
                    {
                        ReadCard_C14(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C14A") // WW2WWLIM
                    {
                        // When waves are on, a new WaveModule replaces the model's current one
                        // before C14A is read, so the reader fills a fresh module.
                        if (model.IsWaveOn)
                        {
                            model.WaveModule = new WaveModule(model);
                        }
                        ReadCard_C14A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C14B")
                    {
                        ReadCard_C14B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C14C") // NWVOBS-  NWVOBSL
                    {
                        ReadCard_C14C(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C15")
                    {
                        ReadCard_C15(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C16")
                    {
                        ReadCard_C16(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C17")
                    {
                        ReadCard_C17(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C18")
                    {
                        ReadCard_C18(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C19")
                    {
                        ReadCard_C19(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C20")
                    {
                        ReadCard_C20(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C21")
                    {
                        ReadCard_C21(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C21A")
                    {
                        ReadCard_C21A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C21B")
                    {
                        // Outside GVC files, C21B and C21C are neither read nor struck, so they
                        // remain on the expected list that the dye check later tests.
                        if (model.IsEFDC_GVC)
                        {
                            ReadCard_C21B(ref model, ref i, cardLines, currentToken, diag);
                            InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                        }
                    }
                    else if (currentToken == "C21C")
                    {
                        if (model.IsEFDC_GVC)
                        {
                            ReadCard_C21C(ref model, ref i, cardLines, currentToken, diag);
                            InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                        }
                    }
                    else if (currentToken == "C22")
                    {
                        ReadCard_C22(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C22B")
                    {
                        ReadCard_C22B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C23") // STCA, CRITT
                    {
                        ReadCard_C23(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C24")
                    {
                        ReadCard_C24(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C25")
                    {
                        ReadCard_C25(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C26")
                    {
                        ReadCard_C26(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C27")
                    {
                        ReadCard_C27(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C28")
                    {
                        ReadCard_C28(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C29")
                    {
                        ReadCard_C29(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C30")
                    {
                        ReadCard_C30(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C31")
                    {
                        ReadCard_C31(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C32")
                    {
                        ReadCard_C32(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C32A")
                    {
                        ReadCard_C32A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C32B")
                    {
                        ReadCard_C32B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C32C")
                    {
                        // C32C is read by ReadCard_C33, while C33A keeps its own reader name.
                        ReadCard_C33(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C33A")
                    {
                        ReadCard_C33A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C34")
                    {
                        ReadCard_C34(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C35")
                    {
                        ReadCard_C35(ref model, ref i, cardLines, currentToken, diag);
                        // NQWR becomes the total cell count across all WR boundary groups that C35
                        // produced. For example, groups with 3 and 2 cells give 5. No groups give
                        // 0.
                        int count = 0;
                        foreach (var bnd in model.BcGroupWR)
                        {
                            count += bnd.Cells.Count;
                        }

                        model.NQWR = count;
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C36")
                    {
                        ReadCard_C36(ref model, ref i, cardLines, currentToken, diag);

                        // The sediment and toxic arrays are resized only after C36, using the grid
                        // cell count LC, KB, NSED and NSND as set by the readers before this
                        // point. The ZLJ bedload cutoff is passed only when ZLJ is active,
                        // otherwise 0.
                        if (model.IsSedimentOn && model.SedimentModule != null)
                        {
                            if (model.SedimentModule.IsSedZLJ)
                            {
                                model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, model.NSED, model.NSND, model.SedZLJ.Bedload_Cutoff);
                            }
                            else
                            {
                                model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, model.NSED, model.NSND, 0f);
                            }
                            if (model.SedimentBed != null)
                            {
                                model.SedimentBed.ResizeArrays(model.Grid.LC, model.KB, model.NSXD);
                            }
                            if (model.SedZLJ != null) model.SedZLJ.ResizeArray();
                        }
                        if (model.IsToxicsOn && model.ToxicModule != null)
                        {
                            model.ToxicModule.ResizeArrays();
                        }
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C36A")
                    {
                        ReadCard_C36A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C36B")
                    {
                        ReadCard_C36B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C37")
                    {
                        ReadCard_C37(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C38")
                    {
                        ReadCard_C38(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C39")
                    {
                        ReadCard_C39(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C40")
                    {
                        ReadCard_C40(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C41")
                    {
                        ReadCard_C41(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C42")
                    {
                        ReadCard_C42(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C42A")
                    {
                        ReadCard_C42A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C43")
                    {
                        // The old C43 reader runs for older layouts and for every GVC file. For a
                        // newer non-GVC layout the C43 token matches here but nothing is read and
                        // the card stays on the expected list.
                        if (!isgt10 || model.IsEFDC_GVC)
                        {
                            ReadCard_C43(ref model, ref i, cardLines, currentToken, diag);
                            InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                        }
                    }
                    else if (currentToken == "C43A" && isgt10)
                    {
                        ReadCard_C43A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C43B" && isgt10)
                    {
                        ReadCard_C43B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C43C" && isgt10)
                    {
                        ReadCard_C43C(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C43D" && isgt10)
                    {
                        ReadCard_C43D(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C43E" && isgt10)
                    {
                        ReadCard_C43E(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C44" && isgt10 && !model.IsEFDC_GVC)
                    {
                        ReadCard_C44_New(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C44")
                    {
                        ReadCard_C44(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C44A")
                    {
                        ReadCard_C44A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C45")
                    {
                        // For older layouts with toxics, CheckQCToxic runs on the model before C45
                        // is read.
                        if (model.NTOX > 0 && !isgt10)
                        {
                            ToxicModule.CheckQCToxic(model);
                        }

                        ReadCard_C45(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C45A")
                    {
                        ReadCard_C45A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C45B")
                    {
                        ReadCard_C45B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C45C")
                    {
                        ReadCard_C45C(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C45D")
                    {
                        ReadCard_C45D(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C45E")
                    {
                        ReadCard_C45E(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C46")
                    {
                        ReadCard_C46(ref model, ref i, cardLines, currentToken, diag);
                        // Read_EFDC_WrapUp runs right after C46, before any later cards are read,
                        // so it sees only what the cards up to C46 have set.
                        Read_EFDC_WrapUp(ref model);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C46A")
                    {
                        ReadCard_C46A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C46B")
                    {
                        ReadCard_C46B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C46C")
                    {
                        ReadCard_C46C(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C46D")
                    {
                        ReadCard_C46D(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C46E")
                    {
                        ReadCard_C46E(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C47")
                    {
                        ReadCard_C47(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C48")
                    {
                        ReadCard_C48(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C49")
                    {
                        ReadCard_C49(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C50")
                    {
                        ReadCard_C50(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C51")
                    {
                        ReadCard_C51(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C52")
                    {
                        ReadCard_C52(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C53")
                    {
                        ReadCard_C53(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C54A")
                    {
                        // C54A to C58A are read by ReadCard_C54 to ReadCard_C58. The A suffix is
                        // in the token only.
                        ReadCard_C54(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C55A")
                    {
                        ReadCard_C55(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C56A")
                    {
                        ReadCard_C56(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C57A")
                    {
                        ReadCard_C57(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C58A")
                    {
                        ReadCard_C58(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C59")
                    {
                        ReadCard_C59(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C60")
                    {
                        ReadCard_C60(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C61")
                    {
                        ReadCard_C61(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C62")
                    {
                        ReadCard_C62(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C63")
                    {
                        ReadCard_C63(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C64")
                    {
                        ReadCard_C64(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C65")
                    {
                        ReadCard_C65(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C66")
                    {
                        ReadCard_C66(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C66A")
                    {
                        ReadCard_C66A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C66B")
                    {
                        ReadCard_C66B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C67")
                    {
                        ReadCard_C67(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C68")
                    {
                        ReadCard_C68(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C69")
                    {
                        ReadCard_C69(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C70")
                    {
                        ReadCard_C70(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C71")
                    {
                        ReadCard_C71(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C71A")
                    {
                        ReadCard_C71A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C72")
                    {
                        // C72 is read, by ReadCard_C71B, only for GVC or general EVRALIX files.
                        // It is always removed from the expected list.
                        if (model.IsEFDC_GVC || model.GenEVRALIX == 3)
                        {
                            ReadCard_C71B(ref model, ref i, cardLines, currentToken, diag);
                        }
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C73")
                    {
                        // From C73 to C80A the readers again run one number below their token, for
                        // example C73 goes to ReadCard_C72.
                        ReadCard_C72(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C74")
                    {
                        ReadCard_C73(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C75")
                    {
                        ReadCard_C74(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C76")
                    {
                        ReadCard_C75(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C77")
                    {
                        ReadCard_C76(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C78")
                    {
                        ReadCard_C77(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C79")
                    {
                        ReadCard_C78(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C80")
                    {
                        ReadCard_C79(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C80A")
                    {
                        ReadCard_C80(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C81")
                    {
                        ReadCard_C81(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C82")
                    {
                        ReadCard_C82(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }

                    else if (currentToken == "C83")
                    {
                        ReadCard_C83(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C84")
                    {
                        ReadCard_C84(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C85")
                    {
                        ReadCard_C85(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C86")
                    {
                        ReadCard_C86(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C87")
                    {
                        ReadCard_C87(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C88")
                    {
                        ReadCard_C88(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C89")
                    {
                        ReadCard_C89(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C90")
                    {
                        ReadCard_C90(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C90A")
                    {
                        ReadCard_C90A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C91")
                    {
                        ReadCard_C91(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C91A")
                    {
                        ReadCard_C91A(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                    else if (currentToken == "C91B")
                    {
                        ReadCard_C91B(ref model, ref i, cardLines, currentToken, diag);
                        InputCard.RemoveCard(c_EEMS10_Input_Cards, currentToken);
                    }
                }

                // deal with old dye input files
                if (c_EEMS10_Input_Cards.Count > 0 && model.ProjEEVer < 10 && model.IsDyeOn && model.NDYE > 0)
                {
                    // An RKDYE of exactly 1000 is mapped to decay type 2 with KRATE0 of -1 and
                    // units of per day.
                    if (model.RKDYE == 1000)
                    {
                        model.DyeModule.Classes[0].Name = "Decay (1/day)";
                        model.DyeModule.Classes[0].ITYPE = 2;
                        model.DyeModule.Classes[0].KRATE0 = -1;
                        model.DyeModule.Classes[0].Units = new UnitTimeDay();
                        model.DyeModule.Classes[0].UnitLabel = model.DyeModule.Classes[0].Units.Abbr;
                    }
                    else
                    {
                        model.DyeModule.Classes[0].Name = "Decay (1/day)";
                        // Any other RKDYE is scaled by 86400 to a per-day rate. For example, 1e-5
                        // becomes 0.864, which gives type 1 with KRATE0 of 1, while 0 gives type
                        // 0. In both cases the units become milligrams per litre.
                        model.DyeModule.Classes[0].KRATE1 = (float)model.RKDYE * 86400.0F;
                        if (model.DyeModule.Classes[0].KRATE1 != 0.0F)
                        {
                            model.DyeModule.Classes[0].ITYPE = 1;
                            model.DyeModule.Classes[0].KRATE0 = 1;
                        }
                        else
                        {
                            model.DyeModule.Classes[0].ITYPE = 0;
                        }
                        model.DyeModule.Classes[0].Units = new UnitDensityMilligramPerLiter();
                        model.DyeModule.Classes[0].UnitLabel = model.DyeModule.Classes[0].Units.Abbr;
                    }
                }
                // When latitude is unset but a UTM zone is given, latitude is recovered from the
                // Coriolis parameter f = 2Ω sin(lat) with Ω = 7.291e-5 rad/s. For example, f =
                // 1e-4 gives asin(0.6858), about 43.3 degrees.
                if (model.Latitude == 0 && model.UTMZ != 0) model.Latitude = Math.Asin(model.HydroModule.Coriolis / 2.0 / 7.291e-5) * 180.0 / Math.PI;
            }
            catch (Exception ex)
            {
                // An exception during reading is reported through CommonLib with the file name.
                // Execution then falls through to the return below, so the caller still gets true.
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            // Reached after a full read and also after a caught exception. Only the missing-file
            // case above returns false.
            return true;
        }
    }
}
