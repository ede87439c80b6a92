/*
 * Writes a model's main control file as a sequence of fixed-column text cards. WriteToFile first
 * normalises the model's output flags, then gets the ordered card list from MasterCards.InputCards
 * and writes three things for each card: its header text, a label block from WriteCardLabel, and
 * the data lines chosen by the card's data name from CardData. Many cards change model values
 * before writing them, and the lat/long check and the boundary counters rewrite model arrays and
 * counts, so the model after a write holds many of the values that went to the file. Column widths
 * come from the composite formats built by FormatInt and FormatExpG plus the shared formatIndent.
 * The boundary cards hand their rows to helper writers that walk model.BcGroupLevel side by side.
 * The fileFormat argument and the GVC and EVRALIX flags decide which fields and cards get data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Every member is static, so the three public format fields below act as process-wide
    /// settings: a change made by any caller affects every later write in the process. WriteToFile
    /// keeps its working formats in locals, resets them for each card, and passes some of them to
    /// the boundary helpers, which also read formatIndent directly.
    /// </summary>
    public class MasterWrite
    {
        /// <summary>
        /// Prefix for the first column of most data lines; the static constructor sets it to a
        /// single space. WriteToFile joins it with its current integer or value format, so " " +
        /// "{0,7}" gives " {0,7}". WriteLevelBoundaryGroup and WriteIntBoundarySedGroup read it
        /// directly, so changing it moves the first column of boundary lines as well.
        /// </summary>
        public static string formatIndent;
        /// <summary>
        /// Default value format with width Settings.ValueLength and no format specifier, so a
        /// number printed with it uses its ordinary ToString text. WriteToFile copies it into its
        /// local formatValue at the start. The per-card reset then replaces that local with
        /// FormatExpG(7) before any card's data is written.
        /// </summary>
        public static string formatVal;
        /// <summary>
        /// Default integer format, built the same way as formatVal. WriteToFile declares a local
        /// with the same name, so inside that method the field has to be written as
        /// MasterWrite.formatInt, and the bare name means the local that each card resets.
        /// </summary>
        public static string formatInt;

        /// <summary>
        /// Builds a composite format string that right-aligns argument 0 in a field of the given
        /// width. The doubled braces are escapes, so FormatInt(7) gives "{0,7}". The width is a
        /// minimum, and longer values are not cut.
        /// </summary>
        public static string FormatInt(int length)
        {
            // String.Format treats {{ and }} as literal braces, so only the width is substituted.
            // The result is itself a composite format for a later Write call: FormatInt(7) applied
            // to 42 prints five blanks and then 42. There is no separator before the field, so a
            // value of up to six characters keeps at least one blank in front of it, and a wider
            // value touches the text before it.
            return String.Format("{{0,{0}}}", length);
        }

        /// <summary>
        /// Right-aligned fixed-point format using the culture's default number of decimals.
        /// FormatFloat(9) gives "{0,9:F}".
        /// </summary>
        public static string FormatFloat(int length)
        {
            // Plain F takes its decimal count from the current culture's
            // NumberFormatInfo.NumberDecimalDigits, which is 2 in the invariant culture. With that
            // setting, 3.14159 through FormatFloat(9) prints "     3.14", five blanks and four
            // characters. Another culture can change both the digit count and the decimal
            // separator.
            return String.Format("{{0,{0}:F}}", length);
        }

        /// <summary>
        /// Fixed-point format with an explicit number of decimals. FormatFloat(8, 3) gives
        /// "{0,8:F3}".
        /// </summary>
        public static string FormatFloat(int length, int prec)
        {
            // With FormatFloat(8, 3), 2.5 prints "   2.500": five characters padded on the left to
            // eight. The F specifier does the rounding, so 2.4996 also prints 2.500.
            return String.Format("{{0,{0}:F{1}}}", length, prec);
        }

        /// <summary>
        /// Right-aligned exponential format with the default precision. FormatExp(9) gives
        /// "{0,9:E}".
        /// </summary>
        public static string FormatExp(int length)
        {
            // E with no precision uses six mantissa decimals and a three-digit exponent, so 1234.5
            // prints "1.234500E+003", which is thirteen characters. A width of 9 therefore leaves
            // every finite value unpadded in this format.
            return String.Format("{{0,{0}:E}}", length);
        }

        /// <summary>
        /// Exponential format with explicit mantissa decimals. FormatExp(10, 4) gives "{0,10:E4}".
        /// </summary>
        public static string FormatExp(int length, int prec)
        {
            // FormatExp(10, 4) prints 0.00125 as "1.2500E-003", which is eleven characters, one
            // more than the width. The value is neither padded nor cut, so the line simply grows
            // by one character.
            return String.Format("{{0,{0}:E{1}}}", length, prec);
        }

        /// <summary>
        /// Exponential format whose mantissa precision is the field width capped at 6.
        /// FormatExpG(7) gives "{0,7:E6}", and FormatExpG(5) gives "{0,5:E5}".
        /// </summary>
        public static string FormatExpG(int length)
        {
            // .NET E formatting always prints at least three exponent digits, so E6 turns 1.0 into
            // "1.000000E+000" (13 characters). That is wider than a width of 7, so the width pads
            // only values whose text is shorter.
            int totLength = Math.Min(length, 6);
            // A leading blank keeps a value that fills the width apart from the one before it.
            return String.Format(" {{0,{0}:E{1}}}", length, totLength);
        }

        /// <summary>
        /// Writes one line per cell for the open-boundary groups of one side
        /// (South/West/East/North). The columns depend on NPFORT: with 0, only one forcing series
        /// is written; with more, two series and TPCOORDS are written. EEMS85 files carry only the
        /// group name, and later formats put the group ID before it.
        /// </summary>
        public static void WriteLevelBoundaryGroup(StreamWriter fo, Model model, BoundaryType type, String fmtInt1st, String fmtInt, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The fmtInt passed by the caller is replaced here, so every integer column after the
            // first is width 7 whatever the caller passed.
            fmtInt = String.Format("{{0, {0}}}", 7);
            // Groups are walked in list order and each group's cells in their stored order, so the
            // lines for a side follow the order of model.BcGroupLevel. Groups of the other three
            // sides are passed over. A matching group whose cells are all skipped adds no lines.
            // Example: a South group with cells at IBBC 5, 0 and 6 writes two lines when the south
            // card calls this method.
            for (int i = 0; i < model.BcGroupLevel.Count; i++)
            {
                // Only groups whose Type equals the side asked for by the caller are written.
                // BCS$, BCW$, BCE$ and BCN$ each call this method once with their own side, and
                // only when that side's count on the NPS$ card is positive.
                if (model.BcGroupLevel[i].Type == type)
                {
                    // NPFORT is read from the model, not passed as a parameter, so every side's
                    // card follows the same model-wide setting. That setting is written on the
                    // NPS$ card, and FOR$ uses it to decide how many amplitude and phase lines
                    // each tide gets.
                    if (model.NPFORT == 0)
                    {
                        // Im, Jm, Ism, NPFOR, NPSER, Name
                        foreach (BcLevelCell cell in model.BcGroupLevel[i].Cells)
                        {
                            // Cells with IBBC 0 have no grid position and are left out of the
                            // file.
                            if (cell.IBBC == 0) continue;
                            // A group's cells can have a type that differs from the group's own
                            // type, so each cell is checked again. The NPFORT > 0 branch below
                            // checks only IBBC.
                            if (cell.Type != type) continue;
                            // The first column uses the shared indent plus width 7. The NPFORT > 0
                            // branch uses the caller's fmtInt1st instead.
                            fo.Write(formatIndent + fmtInt, cell.IBBC);
                            // JBBC, ISPBC, NPFOR and the series number use "{0, 7}", which has no
                            // separator, so a value of up to six characters keeps at least one
                            // blank before it. ISPBC and NPFOR belong to each cell, so two cells
                            // of one group can point at different forcing series.
                            fo.Write(fmtInt, cell.JBBC);
                            fo.Write(fmtInt, cell.ISPBC);
                            fo.Write(fmtInt, cell.NPFOR);
                            // This layout writes only the first entry of NPSER, so NPSER must hold
                            // at least one element for each cell that passes the two checks above.
                            fo.Write(fmtInt, cell.NPSER[0]);
                            // EEMS85 has no group-ID column. Other formats write the ID and then
                            // the quoted name.
                            if (fileFormat == Constants.InputFormat.EEMS85)
                                fo.WriteLine(" \"{0}\"", model.BcGroupLevel[i].Name);
                            else
                                fo.WriteLine(" {0} \"{1}\"", model.BcGroupLevel[i].ID, model.BcGroupLevel[i].Name);
                        }
                    }
                    else
                    {
                        // Im, Jm, Ism, NPFOR, NPSER(1), NPSER(2), TPCOORDS, Name
                        foreach (BcLevelCell cell in model.BcGroupLevel[i].Cells)
                        {
                            if (cell.IBBC == 0) continue;
                            // Only here is the caller's first-column format used.
                            fo.Write(fmtInt1st, cell.IBBC);
                            // The second to fifth fields are the same as in the layout above. Only
                            // the first column's format, the extra series and TPCOORDS differ
                            // between the two layouts.
                            fo.Write(fmtInt, cell.JBBC);
                            fo.Write(fmtInt, cell.ISPBC);
                            fo.Write(fmtInt, cell.NPFOR);
                            fo.Write(fmtInt, cell.NPSER[0]);
                            // The second forcing series is written only in this layout, so each
                            // cell's NPSER needs at least two entries whenever NPFORT is above 0.
                            fo.Write(fmtInt, cell.NPSER[1]);
                            // TPCOORDS is quoted, so it is read back as a single token even if it
                            // contains spaces.
                            if (fileFormat == Constants.InputFormat.EEMS85)
                                fo.WriteLine(" \"{0}\" \"{1}\"", cell.TPCOORDS, model.BcGroupLevel[i].Name);
                            else
                                fo.WriteLine(" \"{0}\" {1} \"{2}\"", cell.TPCOORDS, model.BcGroupLevel[i].ID, model.BcGroupLevel[i].Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// What each card of MasterCards.InputCards carries under its header, by card number.
        /// </summary>
        static readonly Dictionary<string, string> CardData = new Dictionary<string, string>
        {
            { "C1", "TITLE2$" }, { "C1A", "TITLE4$" }, { "C2", "TITLE5$" }, { "C2A", "TITLERST$" }, { "C3", "PARAM$" },
            { "C4", "LTRAN$" }, { "C5", "MISCHD$" }, { "C6", "SCALAR$" }, { "C7", "TIME$" }, { "C8", "TIMEDATA$" },
            { "C9", "OPTION$" }, { "C9A", "OPTION2$" }, { "C10", "DZC$" }, { "C11", "COORDINATE$" }, { "C11A", "HORIZCORR$" },
            { "C11B", "ROTH$" }, { "C12", "VDIFF$" }, { "C12A", "BOTSHR$" }, { "C13", "SELFP$" }, { "C14", "STARTUP$" },
            { "C14A", "WAVE2$" }, { "C14B", "WAVE$" }, { "C14C", "TOPOGRAPHY$" }, { "C15", "TIDE$" }, { "C16", "NPS$" },
            { "C17", "FOR$" }, { "C18", "BCS$" }, { "C19", "BCW$" }, { "C20", "BCE$" }, { "C21", "BCN$" },
            { "C21A", "ELCDBC$" }, { "C21B", "ELCELL$" }, { "C21C", "VELCELL$" }, { "C22", "SEDZLJ$" }, { "C23", "CONST$" },
            { "C24", "FLOWOPT$" }, { "C25", "FLOWCELL$" }, { "C26", "FLOWCONC$" }, { "C27", "FLOWSED$" }, { "C28", "JETGEOM$" },
            { "C29", "JETPARAM$" }, { "C30", "JETFLOW$" }, { "C31", "JETCONC$" }, { "C32", "JETSED$" }, { "C32A", "STRUCTCELL$" },
            { "C32B", "HYDSTR$" }, { "C33", "STRUCTCTL$" }, { "C33A", "WRCELL$" }, { "C34", "WRCTL$" }, { "C35", "WRCONC$" },
            { "C36", "WRSED$" }, { "C36A", "SEDOPT$" }, { "C36B", "BEDSTRESS$" }, { "C37", "ARMOR$" }, { "C38", "MORPH$" },
            { "C39", "BEDMECH$" }, { "C40", "COHESIVE$" }, { "C41", "COHRESUSP$" }, { "C42", "NONCOHESIVE$" }, { "C42A", "NONCOHEQ$" },
            { "C43", "BEDLOAD$" }, { "C43A", "TOXICS$" }, { "C43B", "TXINPUT$" }, { "C43C", "PARAMSET$" }, { "C43D", "KINETICS$" },
            { "C43E", "TOXPARAMS$" }, { "C44", "PARTPARAMS$" }, { "C44A", "TOXDIFF$" }, { "C45", "TOXVOL$" }, { "C45A", "TOXADV$" },
            { "C45B", "TOXPART$" }, { "C45C", "TOXORGC$" }, { "C45D", "TOXPARTC$" }, { "C45E", "FPOC$" }, { "C46", "FPOC2$" },
            { "C46A", "TXBUG$" }, { "C46B", "COND$" }, { "C46C", "ICEPRT$" }, { "C46D", "ICECOEFF$" }, { "C46E", "METEOR" },
            { "C47", "SUNTHFAC$" }, { "C48", "DYE$" }, { "C49", "CBS$" }, { "C50", "WSS$" }, { "C51", "SEDS$" },
            { "C52", "WPS$" }, { "C53", "SEPS$" }, { "C54", "CBW$" }, { "C55", "WSW$" }, { "C56", "SEDW$" },
            { "C57", "WPW$" }, { "C58", "SEPW$" }, { "C59", "CBE$" }, { "C60", "WSE$" }, { "C61", "SEDE$" },
            { "C62", "WPE$" }, { "C63", "SEPE$" }, { "C64", "CBN$" }, { "C65", "WSN$" }, { "C66", "SEDN$" },
            { "C66A", "WPN$" }, { "C66B", "SEPN$" }, { "C67", "DUMPC$" }, { "C68", "CELLDMPC$" }, { "C69", "LPT$" },
            { "C70", "POINTPART$" }, { "C71", "FLCO$" }, { "C71A", "DUMPF$" }, { "C71B", "LINE2$" }, { "C72", "OILSPL$" },
            { "C73", "HYDBL$" }, { "C74", "LINE$" }, { "C75", "LINE1$" }, { "C76", "VELS$" }, { "C77", "CELLSPV$" },
            { "C78", "CELLPV$" }, { "C79", "VELV$" }, { "C80", "CELLVPV$" }, { "C81", "CELLpPV$" }, { "C82", "OUTPUT2$" },
            { "C83", "OUTPUT211$" }, { "C84", "OUTPUT3$" }, { "C85", "ORIGIN$" }, { "C86", "OUTPUT4$" }, { "C87", "VARY$" },
            { "C88", "VARYT$" }, { "C89", "CELLLATLONG$" }, { "C90", "OUTPUT5$" }, { "C91", "OUTPUT6$" }, { "C91A", "OUTPUT7$" },
            { "C91B", "OUTPUTNC$" },
        };

        /// <summary>
        /// The label of each card whose data InputMaster.ReadFromFile reads back: the token it
        /// dispatches to the card's reader (it reads C3 under the "C4" label, and so on). The cards
        /// from C14 on are numbered otherwise by the reader than by MasterCards, and C13's reader
        /// picks its layout by a marker this code base does not hold; their data goes under the
        /// label "C0", which no reader takes, and is not read back.
        /// </summary>
        static readonly Dictionary<string, string> CardLabels = new Dictionary<string, string>
        {
            { "C1", "C1" }, { "C1A", "C1A" }, { "C2", "C2" }, { "C2A", "C3" }, { "C3", "C4" }, { "C4", "C5" }, { "C5", "C6" },
            { "C6", "C7" }, { "C7", "C8" }, { "C8", "C9" }, { "C9", "C9A" }, { "C9A", "C9B" }, { "C10", "C10" }, { "C11", "C11" },
            { "C11A", "C11A" }, { "C11B", "C11B" }, { "C12", "C12" }, { "C12A", "C12A" },
            // The wave cards (the start-up options with ISWAVE, the wave source and its options).
            { "C14", "C14" }, { "C14A", "C14A" }, { "C14B", "C14B" },
            // The transport counts (C22's reader), the sediment bed options (C36's reader) and the
            // particle tracking switch (C67's reader), which the module files are read by.
            { "C22", "C22" }, { "C36A", "C36" }, { "C69", "C67" },
            // The original sediment model: bed stress, armoring, morphology and bed mechanics, the
            // cohesive classes and their resuspension, the noncohesive classes, their equilibrium
            // and bed load options.
            { "C36B", "C36A" }, { "C37", "C36B" }, { "C38", "C37" }, { "C39", "C38" }, { "C40", "C39" },
            { "C41", "C40" }, { "C42", "C41" }, { "C42A", "C42" }, { "C43", "C42A" },
            // The toxics (the toxics form's job): the classes (the GVC layout under C43, the EVRALIX
            // one under C43A), kinetics, volatilization, the GVC diffusion layout (C44),
            // partitioning, carbon and deposition (C44A..C45E). The EVRALIX layouts of C43A..C43E
            // are read only from files marked as version 8.3 or later, and the EVRALIX diffusion
            // card (TOXDIFF$) is left unlabelled: without that mark the reader would take it in the
            // GVC layout.
            { "C43A", "C43" }, { "C43B", "C43A" }, { "C43C", "C43B" }, { "C43D", "C43C" }, { "C43E", "C43D" }, { "C44", "C43E" },
            { "C45", "C44" }, { "C45A", "C44A" }, { "C45B", "C45" }, { "C45C", "C45A" }, { "C45D", "C45B" }, { "C45E", "C45C" },
            { "C46", "C45D" }, { "C46A", "C45E" },
            // The open boundaries: their cell counts and cells on the south, west, east and north
            // sides.
            { "C16", "C16" }, { "C18", "C18" }, { "C19", "C19" }, { "C20", "C20" }, { "C21", "C21" },
            // The temperature and concentration boundary counts (BSC, TEMO, HEQT, the decay rate,
            // NCBS..NCBN).
            { "C46B", "C46" },
            // The dye classes (the dye form's job).
            { "C48", "C46E" },
            // The linkage output: its switch and count per reference period (ISPPH, NPPPH).
            { "C74", "C73" },
        };

        /// <summary>
        /// The lines between a card's header and its data: a blank comment (a card label left in the
        /// header takes it as its data line, not the label), a "!" comment, one line the reader skips
        /// and the card label, which is the line the reader pairs with the data that follows it. The
        /// label also carries what the reader looks for on it: the short title, and the layouts of
        /// the solution and time cards. Before the first label, a starred line names the file
        /// variant of an EVRALIX model (its general hydrodynamic layout).
        /// </summary>
        static void WriteCardLabel(StreamWriter fo, Model model, string card, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // TryGetValue falls back to "C0" for any card that the map lacks. Examples: "C2A" maps
            // to "C3", "C69" maps to "C67", and "C13" is absent, so it gets "C0". The label is the
            // token paired with the data that follows it, so changing an entry here moves that
            // card's data under a different label.
            string label = CardLabels.TryGetValue(card, out string l) ? l : "C0";
            // The GVC layouts of the toxic classes and diffusion hold data for GVC models only.
            if ((card == "C43A" || card == "C45") && !model.IsEFDC_GVC)
                label = "C0";
            // At most one suffix is added, because the tests form a single if/else chain checked
            // in order. Examples: C1 gives "C1 Short Title: " plus the project title for every
            // model. C3 on a non-GVC model gives "C4 CH1". C2A with ISRESTI 1 and ICONTINUE 1
            // gives "C3 .RST". C38 gives "C37 DSJBedBM" for GVC models and "C37 FTZCS" for others.
            if (card == "C1")
                label += " Short Title: " + model.ProjectTitle;
            else if (card == "C3" && !model.IsEFDC_GVC)
                label += " CH1";
            else if (card == "C7" && !model.IsEFDC_GVC)
                label += " C7Z";
            else if (card == "C2A" && model.Restart.ISRESTI == 1 && model.Restart.ICONTINUE == 1)
                label += " .RST";
            else if (card == "C22" && fileFormat != Constants.InputFormat.EEMS85 && model.IsEFDC_EVRALIX)
                label += " " + Constants.EE2002Comment;
            else if (card == "C16") // the counts line carries NPFORT
                label += " " + Constants.HarmonicMultipleFrequenciesComment;
            else if (card == "C46B" && (fileFormat == Constants.InputFormat.EEMS85 || model.IsEFDC_GVC)) // with ISBEDTEMI and KBH
                label += " C46B";
            else if (card == "C38") // the morphology line starts with a step count, or a step and a start time
                label += model.IsEFDC_GVC ? " DSJBedBM" : " FTZCS";
            else if (card == "C41") // resuspension with IWRSPB and the hiding columns
                label += " D1 & D2 & D3 & D4";
            else if (card == "C42A") // the equilibrium line with IROUSE and RSNDM as written
                label += " IWRSPB";
            // Every card's block opens with this lone "C" line, whatever the card or model,
            // because WriteToFile calls this method once for each card right after the header
            // text.
            fo.WriteLine("C");
            // Only the first card of a model with IsEFDC_EVRALIX set gets the extra block. Its
            // lines are therefore C, !, C, the starred variant line, and then the common !, C and
            // label. Every other card, and C1 of any other model, gets just C, ! and C before its
            // label.
            if (card == "C1" && model.IsEFDC_EVRALIX)
            {
                // A comment block of its own, so the reader still takes the short title from the
                // line it looks at after the next "!".
                fo.WriteLine("!");
                fo.WriteLine("C");
                fo.WriteLine("*  EEMS: EFDC_EVRALIX HYDRODYNAMIC");
            }
            // These closing lines are written for every card, so the label is always the last line
            // of the block, and the card's data written next by WriteToFile follows it directly.
            fo.WriteLine("!");
            fo.WriteLine("C");
            fo.WriteLine(label);
        }

        #region Utility Methods
        /// <summary>
        /// Normalises output and linkage flags before the file is written. It mutates the model, so
        /// the values written are the adjusted ones, not the user's originals. The ISWASP check at
        /// the end runs whether or not output is reset.
        /// </summary>
        static void UpdateHydroModuleSettings(Model model)
        {
            // All seven NPSPH entries are set to 1 on every call, even when output is not being
            // reset.
            for (int i = 0; i < 7; i++) model.Dummy.NPSPH[i] = 1;

            // Everything inside this block runs only when the settings form asked for output to be
            // reset; the NPSPH loop above and the ISWASP check below run either way. WriteToFile
            // calls this method before it writes any card, so the cards that write these fields
            // see the reset values.
            if (model.settingFormInfo.ResetOutput)
            {
                // Section and vertical-profile counts, 3D output and the linkage time-series
                // switch are all cleared. ISECSPV 0 and ISECVPV 0 mean that the CELLSPV$, CELLPV$,
                // CELLVPV$ and CELLpPV$ cards write no rows, because their loops run up to these
                // counts.
                model.Dummy.ISECSPV = 0; model.Dummy.ISECVPV = 0;
                model.Dummy.IS3DO = 0; model.Linkage.ISTMSR = 0;
                // ISDUMP 0 switches the dump output off. The DUMPF$ card writes this value as its
                // first field.
                model.Dummy.ISDUMP = 0;
                // ISPPH 0 is not the final value here. The LinkToEE branch below can set it back
                // to 1, and the checks after that branch read whichever value is left.
                model.Dummy.ISBPH = 0; model.Linkage.ISPPH = 0; model.Dummy.ISVPH = 0;
                // The loop starts at 1, so ISSPH[0], NPSPH[0] and NPSPV[0] are left alone by the
                // reset.
                for (int i = 1; i < 7; i++)
                {
                    // Slots 1 to 6 of the surface-plot switches are cleared and their counts set
                    // to 1. The LinkToEE branch may then set those counts to 0, and slot 4 is
                    // recomputed from ISPPH further down.
                    model.Dummy.ISSPH[i] = 0;
                    model.Dummy.NPSPH[i] = 1;
                    model.Dummy.NPSPV[i] = 1;
                }
                // NPVPV 1 is written as the second field of VELV$.
                model.Dummy.NPVPV = 1;
                // MLLSHA 0 makes the ORIGIN$ card write no rows, because its loop runs up to
                // MLLSHA. OUTPUT3$ writes both of these values.
                model.Dummy.ISLSHA = 0; model.Dummy.MLLSHA = 0;
                // These three fields are written by OUTPUT5$ only for GVC models; other models
                // write HFREOUT on that card instead.
                model.ISVSFP = 0; model.MDVSFP = 0; model.MLVSFP = 0;

                // Water-quality output switches are cleared only when that module is on. Otherwise
                // the WQ fields keep their values.
                if (model.IsWaterQualityOn)
                {
                    // IWQTS is cleared together with its begin and end times TWQTSB and TWQTSE.
                    // SD's TSMTSB and TSMTSE are floats, which is why they take 0.0f literals.
                    model.WQModule.IWQTS = 0;
                    model.WQModule.TWQTSE = 0.0; model.WQModule.TWQTSB = 0.0;
                    model.WQModule.SD.TSMTSB = 0.0f; model.WQModule.SD.TSMTSE = 0.0f;
                    model.WQModule.isWQAVG = 0; model.WQModule.isWQMIN = 0; model.WQModule.isWQMAX = 0;
                    model.WQModule.SD.ISMTS = 0; model.WQModule.NSMTS = 0; model.WQModule.isCOMP = 0;

                    // MLTMSR 0 empties the lat/long time-series list: CheckQAQC_C83 then loops
                    // zero times, OUTPUT4$ writes 0 as its second field, and CELLLATLONG$ writes
                    // no rows. NTSSTSP 0 likewise leaves VARY$ and VARYT$ without rows.
                    model.Linkage.NTSSTSP = 0; model.Linkage.MLTMSR = 0;
                    model.WQModule.RPEM.ISRPEMSPAC = 0;
                    // The RPEM frequency flags reset to 1, not 0.
                    model.WQModule.RPEM.ISRPEMSPFR = 1; // default is 1
                    model.WQModule.RPEM.ISRPEMTIME = 0;
                    model.WQModule.RPEM.ISRPEMTIFR = 1; // default is 1
                    model.WQModule.RPEM.ISRPEMTILC = 0;
                    // NRPEMEE keeps any value of 1 or more and is raised to 1 otherwise.
                    if (model.WQModule.RPEM.NRPEMEE < 1) model.WQModule.RPEM.NRPEMEE = 1; //default is 1
                }

                // Linking to EE forces the point-source and vertical-profile outputs on with
                // coordinate mode 3. It also zeroes surface-plot counts and modes 1 to 6, and
                // turns on ISBEXP.
                if (model.settingFormInfo.LinkToEE)
                {
                    // With linking on, point-source output is forced to one entry with coordinate
                    // mode 3. Trace: ISVPH 1 and IVPHXY 3 make the test below true, ISPPH is 1 so
                    // ISVPH stays 1, and NPVPH becomes NPPPH, which is 1.
                    model.Linkage.NPPPH = 1; model.Linkage.ISPPH = 1; model.Linkage.IPPHXY = 3;
                    model.Dummy.NPVPH = 1; model.Dummy.ISVPH = 1; model.Dummy.IVPHXY = 3;
                    for (int i = 1; i < 7; i++)
                    {
                        // Slots 1 to 6 get count 0 and coordinate mode 0. Slot 4's count is raised
                        // again to NPPPH further down because ISPPH is now 1, so after this method
                        // slot 4 reads ISSPH 1 and NPSPH 1.
                        model.Dummy.NPSPH[i] = 0;
                        model.Dummy.ISPHXY[i] = 0;
                    }
                    // ISBEXP 1 set here can still be cleared when the OILSPL$ card is written, if
                    // the model has no cohesive or noncohesive sediment and fewer than two bed
                    // layers.
                    model.Linkage.ISBEXP = 1;
                }
                else
                {
                    // Without linking, IPPHXY is set to 2 whatever the user chose, and ISPPH keeps
                    // the 0 set above. The line written by LINE$ then reads 0, NPPPH, ISRPPH and
                    // 2.
                    model.Linkage.IPPHXY = 2;
                }
                // This check depends on ISPPH having been set just above. Moving it earlier would
                // test the user's value instead of the linked one.
                if (model.Dummy.ISVPH > 0 && model.Dummy.IVPHXY == 3)
                {
                    // make sure point sources are on, if not turn off vertical profiles
                    if (model.Linkage.ISPPH != 1)
                    {
                        // The message is shown modally, so writing the file blocks until the user
                        // dismisses it.
                        MessageBox.Show("Emergency Spill was turned off because\nPoint Source Release is off.");
                        // Turning ISVPH off here does not change IVPHXY, so LINE1$ writes mode 3
                        // next to a switch of 0.
                        model.Dummy.ISVPH = 0;
                    }
                    else
                        model.Dummy.ISVPH = 1;

                    // The vertical-profile count follows the point-source count whenever mode 3 is
                    // active, including when ISVPH was just turned off.
                    model.Dummy.NPVPH = model.Linkage.NPPPH;
                }
                else model.Dummy.NPVPH = 0;

                // Slot 4 of the surface plots mirrors the point-source release. Its count is
                // NPPPH.
                if (model.Linkage.ISPPH != 0)
                {
                    // Example: ISPPH 1 and NPPPH 4 give ISSPH[4] 1 and NPSPH[4] 4. When ISPPH is
                    // 0, only the switch is cleared, and NPSPH[4] keeps whatever value it held.
                    model.Dummy.ISSPH[4] = 1; model.Dummy.NPSPH[4] = model.Linkage.NPPPH;
                }
                else model.Dummy.ISSPH[4] = 0;
                // Any ramp-up count below 10 is replaced with 100, not with 10. For example, 5
                // becomes 100 and 10 stays 10.
                if (model.Timing.NRAMPUP < 10) model.Timing.NRAMPUP = 100;
                // NUPSTEP of 0 or less becomes 2.
                if (model.Timing.NUPSTEP < 1) model.Timing.NUPSTEP = 2;

                // DTSSFAC is cleared when IS2TIM is 0.
                if (model.HydroModule.IS2TIM == 0) model.Timing.DTSSFAC = 0.0;
            }

            // Only ISWASP values 4 through 10, 17 and 99 survive. Anything else, including 0 to 3,
            // sets ISWASP to 0 and ISSSMMT to 2.
            int isWasp = model.HydroModule.ISWASP;
            // Examples: 5 and 10 pass the range test, 17 and 99 are kept by value, and 0, 3, 11
            // and 100 are all replaced. The reset also changes ISSSMMT, which LTRAN$ writes as its
            // second field.
            if (!((isWasp > 3 && isWasp <= 10) || isWasp == 17 || isWasp == 99))
            {
                model.HydroModule.ISSSMMT = 2;
                model.HydroModule.ISWASP = 0;
            }
        }

        /// <summary>
        /// Clamps the advection (ISADAC) and flux-correction (ISFCT) options to their allowed
        /// ranges. It then applies one common value to constituents 1 to 7, and finally runs the
        /// hydro output normalisation.
        /// </summary>
        static void CheckGeneralInputData(Model model)
        {
            // CheckOutputPrint runs first, so the print interval, HDRY and the restart fields are
            // corrected before the transport options below are clamped.
            CheckOutputPrint(model);

            // nadv and nfct start at 0. If constituents are transported but none of them has a
            // nonzero option, both stay 0, and that 0 is what goes into entries 1 to 7.
            int nadv = 0;
            int ntran = 0;
            // m runs over 1 to 7, so index 0 is not range-checked in this loop. nadv ends up as
            // the option of the highest-numbered transported constituent whose ISADAC is nonzero.
            // ntran ends up as the highest transported index.
            for (int m = 1; m < 8; m++)
            {
                // ISADAC values outside 0 to 2 are reset to 0.
                if (model.ISADAC[m] < 0 || model.ISADAC[m] > 2) model.ISADAC[m] = 0;
                // Trace: ISTRAN[1] 1 with ISADAC[1] 2, and ISTRAN[3] 1 with ISADAC[3] 1, give nadv
                // 1, because the later constituent overwrites the earlier one. ntran becomes 3.
                if (model.ISADAC[m] > 0 && model.ISTRAN[m] > 0) nadv = model.ISADAC[m];
                if (model.ISTRAN[m] > 0) ntran = m;
            }

            int nfct = 0;
            // This loop starts at 0, unlike the ISADAC loop, so ISFCT[0] is clamped to 0 or 1 as
            // well.
            for (int m = 0; m < 8; m++)
            {
                if (model.ISFCT[m] < 0 || model.ISFCT[m] > 1) model.ISFCT[m] = 0;
                // The same rule applies to flux correction, but this loop also counts constituent
                // 0. Values were just clamped to 0 or 1, so nfct can only end as 0 or 1.
                if (model.ISFCT[m] > 0 && model.ISTRAN[m] > 0) nfct = model.ISFCT[m];
            }
            // With nothing transported (ntran 0), both options default to 1.
            if (ntran == 0)
            {
                nadv = 1;
                nfct = 1;
            }

            // jdelt is initialised here because, when ISCDCA[0] is 1 and IS2TIM is 0, neither of
            // the statements below assigns it, and it must still hold a value for the loop that
            // copies it.
            int idelt;
            int jdelt = 0;
            // When ISCDCA[0] is 1 and IS2TIM is 0, both idelt and jdelt stay 0. Otherwise idelt
            // takes nadv and jdelt takes nfct. For example, nadv 2 and nfct 1 write 2 and 1 to
            // every constituent 1 to 7.
            if (model.ISCDCA[0] == 1 && model.HydroModule.IS2TIM == 0) idelt = 0;
            else idelt = nadv;
            if (model.ISCDCA[0] == 1 && model.HydroModule.IS2TIM == 0) idelt = 0;
            else jdelt = nfct;

            // Index 0 of ISADAC and ISFCT is not overwritten by these loops.
            for (int m = 1; m < 8; m++)
                model.ISADAC[m] = idelt;

            // ISFCT entries 1 to 7 all receive the same jdelt, which replaces the clamped
            // per-constituent values from the loop above.
            for (int m = 1; m < 8; m++)
                model.ISFCT[m] = jdelt;

            // Output normalisation runs last, so its ResetOutput block and its ISWASP check work
            // on the model after the transport options have been set.
            UpdateHydroModuleSettings(model);
        }

        /// <summary>
        /// Fills in print defaults and fixes wetting/drying and restart values that would
        /// contradict each other.
        /// </summary>
        static void CheckOutputPrint(Model model)
        {
            if (model.ISHPRT < 1) model.ISHPRT = 10;  // hydro print interval default is 10
            // NSHOWR is always 20 times the print interval. For example, ISHPRT 10 gives 200.
            model.NSHOWR = model.ISHPRT * 20;

            // An ISTOPT[2] above 9 is shifted up by 10 when constituent 2 is transported. For
            // example, 11 becomes 21.
            if (model.ISTOPT[2] > 9 && model.ISTRAN[2] > 0) model.ISTOPT[2] = model.ISTOPT[2] + 10;
            // A negative ISCHAN becomes 0, and any value of 1 or more is kept. Example: -3 gives
            // 0, and 2 stays 2.
            if (model.ISCHAN < 1) model.ISCHAN = 0;

            #region general input card checks

            // min, max wetting and drying depth checking
            if (model.HydroModule.HWET <= model.HydroModule.HDRY) model.HydroModule.HDRY = (model.HydroModule.HWET * 0.75f);

            // RESTART CONTROL checking
            if (model.Restart.ISRESTI <= 0)
            {
                // A non-positive ISRESTI is set to 0, and continuation is switched off with it.
                model.Restart.ISRESTI = 0;
                model.Restart.ICONTINUE = 0;
            }
            #endregion
        }

        /// <summary>
        /// Writes one line per cell for a side: IBBC, JBBC, NTSCR, then the seven ICSER series for
        /// indices 1 to 7. Unlike the level writer, it does not skip cells by IBBC or by cell type.
        /// </summary>
        static void WriteExternalBoundaryGroup(StreamWriter fo, Model model, BoundaryType type, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Every cell of every group of the requested side is written, in list order. The row
            // count for a side therefore equals the count that WriteConcBoundaryOnOpenBoundary
            // stores for that side, since both take whole groups by Type.
            foreach (BoundaryGroup bg in model.BcGroupLevel)
            {
                if (bg.Type == type)
                {
                    for (int i = 0; i < bg.Cells.Count; i++)
                    {
                        // The cast assumes every cell in BcGroupLevel is a BcLevelCell. Any other
                        // type throws an InvalidCastException, and that ends the whole write.
                        BcLevelCell cell = (BcLevelCell)bg.Cells[i];
                        // Widths are 8, 7 and 7, so the first column is one wider than the rest.
                        fo.Write("{0, 8} {1, 7} {2, 7}", cell.IBBC, cell.JBBC, cell.NTSCR);
                        // ICSER is indexed 1 to 7, so each cell's array needs at least eight
                        // entries, and ICSER[0] is not written. Each field is a blank plus width
                        // 7, unlike the unseparated fields of the level writer.
                        for (int k = 1; k < 8; k++)
                            fo.Write(" {0, 7}", cell.ICSER[k]);
                        // Each line ends with the group's name, with the group ID before it in
                        // formats after EEMS85, so every row of a group repeats the same tail.
                        if (fileFormat == Constants.InputFormat.EEMS85)
                            fo.WriteLine(" \"{0}\"", bg.Name);
                        else
                            fo.WriteLine(" {0} \"{1}\"", bg.ID, bg.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one concentration row per cell. row 0 feeds the WS*$ cards and row 1 feeds the
        /// WP*$ cards. The column order is salinity, temperature, dyes, shellfish, then toxics.
        /// </summary>
        static void WriteIntBoundaryGroup(StreamWriter fo, Model model, BoundaryType type, int row, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The walk is the same as for the CB cards, but cells whose own Type differs from the
            // side are skipped. A side's WS or WP row count can therefore be smaller than its CB
            // row count.
            foreach (BoundaryGroup bg in model.BcGroupLevel)
            {
                if (bg.Type == type)
                {
                    for (int i = 0; i < bg.Cells.Count; i++)
                    {
                        BcLevelCell cell = (BcLevelCell)bg.Cells[i];
                        if (cell.Type != type) continue;
                        // row selects the first index of the per-cell arrays. SAL, TEM, SFL and
                        // the first dimension of DYE and TOX therefore need at least row + 1
                        // entries, and the WP cards, which pass 1, need two.
                        fo.Write("{0, 8} {1, 8}", cell.SAL[row], cell.TEM[row]);
                        // At least one dye column is always written, even when NDYE is 0. The
                        // reader therefore always expects a dye value.
                        for (int j = 0; j < Math.Max(1, model.NDYE); j++)
                        {
                            // With NDYE 0 the loop still reads DYE[row, 0], so DYE needs at least
                            // one column even when the model has no dye classes.
                            fo.Write(" {0, 8}", cell.DYE[row, j]);
                        }
                        fo.Write(" {0, 8}", cell.SFL[row]);
                        // Toxic columns are written only for NTOX > 0. With NTOX 0, the line ends
                        // after SFL.
                        for (int k = 0; k < model.NTOX; k++)
                        {
                            // TOX must have at least NTOX columns for the given row. Each value is
                            // a blank plus width 8 in its default ToString form.
                            fo.Write(" {0, 8}", cell.TOX[row, k]);
                        }
                        if (fileFormat == Constants.InputFormat.EEMS85)
                            fo.WriteLine(" \"{0}\"", bg.Name);
                        else
                            fo.WriteLine(" {0} \"{1}\"", bg.ID, bg.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cohesive (SED) and then noncohesive (SND) concentrations for one row.
        /// </summary>
        static void WriteIntBoundarySedGroup(StreamWriter fo, Model model, BoundaryType type, int row, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            foreach (BoundaryGroup bg in model.BcGroupLevel)
            {
                if (bg.Type == type)
                {
                    for (int i = 0; i < bg.Cells.Count; i++)
                    {
                        BcLevelCell cell = (BcLevelCell)bg.Cells[i];
                        if (cell.Type != type) continue;
                        // The indent comes before the first value and each value adds its own
                        // blank, so every line starts with two spaces before the first padded
                        // field.
                        fo.Write(formatIndent);
                        // These bounds checks silently drop columns the arrays cannot supply. A
                        // short array therefore gives a line with fewer values than NSED + NSND.
                        if (row < cell.SED.GetLength(0))
                        {
                            // Example: NSED 3 with a SED array of two columns writes two cohesive
                            // values. With row 1 and a SED array of one row, no cohesive values
                            // are written at all.
                            for (int k = 0; k < model.NSED && k < cell.SED.GetLength(1); k++)
                            {
                                fo.Write(" {0, 8}", cell.SED[row, k]);
                            }
                        }
                        if (row < cell.SND.GetLength(0))
                        {
                            // Noncohesive values follow the cohesive ones on the same line and are
                            // limited in the same way, by NSND and by the column count of SND.
                            for (int k = 0; k < model.NSND && k < cell.SND.GetLength(1); k++)
                            {
                                fo.Write(" {0, 8}", cell.SND[row, k]);
                            }
                        }
                        if (fileFormat == Constants.InputFormat.EEMS85)
                            fo.WriteLine(" \"{0}\"", bg.Name);
                        else
                            fo.WriteLine(" {0} \"{1}\"", bg.ID, bg.Name);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes lat/long time-series entries whose cell lies on or outside the grid edge, or
        /// whose cell has no ID. It compacts the twelve parallel arrays in place and decrements
        /// MLTMSR. The valid indices are 2 to IC-1 and 2 to JC-1.
        /// </summary>
        public static void CheckQAQC_C83(Model model) // lat/long boundary condition cells outside the domain
        {
            // linkModule refers to model.Linkage, so the compaction below changes the model's
            // arrays and MLTMSR in place.
            EFDC_Linkage linkModule=model.Linkage;

            // llts is the working loop bound. MLTMSR is decremented inside the loop, and the two
            // are lowered together, so they stay equal.
            int llts = linkModule.MLTMSR; // number of lat/long boundaries
            for (int n = 0; n < llts; n++)
            {
                // The cell is looked up before the index range is tested. The test below still
                // rejects the entry on either failure.
                Cell cell = model.Grid.Cell(linkModule.ILTS[n], linkModule.JLTS[n]);

                // The range test keeps only interior cells. With IC 10, ILTS must be 2 to 9; with
                // JC 8, JLTS must be 2 to 7. An index of 1, IC or JC fails, as does an entry whose
                // lookup returns null or a cell with ID 0.
                if (linkModule.ILTS[n] < 2 || linkModule.ILTS[n] > model.Grid.IC - 1 || linkModule.JLTS[n] < 2 || linkModule.JLTS[n] > model.Grid.JC - 1 || cell == null || cell.ID == 0)
                {
                    // Entries after n are shifted down by one. The tail slot keeps its old values,
                    // but it lies beyond the new MLTMSR.
                    linkModule.MLTMSR = linkModule.MLTMSR - 1;
                    // move next ones over
                    for (int i = n; i < linkModule.MLTMSR; i++)
                    {
                        // All twelve arrays are shifted together, so entry i in each still
                        // describes the same time series. If one of them were left out, its value
                        // would end up paired with another series' coordinates.
                        linkModule.ILTS[i] = linkModule.ILTS[i + 1];
                        linkModule.JLTS[i] = linkModule.JLTS[i + 1];
                        linkModule.NTSSSS[i] = linkModule.NTSSSS[i + 1];
                        linkModule.MTSP[i] = linkModule.MTSP[i + 1];
                        linkModule.MTSC[i] = linkModule.MTSC[i + 1];
                        linkModule.MTSA[i] = linkModule.MTSA[i + 1];
                        linkModule.MTSUE[i] = linkModule.MTSUE[i + 1];
                        linkModule.MTSUT[i] = linkModule.MTSUT[i + 1];
                        linkModule.MTSU[i] = linkModule.MTSU[i + 1];
                        linkModule.MTSQE[i] = linkModule.MTSQE[i + 1];
                        linkModule.MTSQ[i] = linkModule.MTSQ[i + 1];
                        linkModule.CLTS[i] = linkModule.CLTS[i + 1];
                    }
                    // n is stepped back so the entry shifted into slot n is checked too. llts
                    // shrinks so the loop stops at the new count.
                    n--;
                    // Trace with MLTMSR 3 and entry 1 invalid: at n 1 the count drops to 2, slot 2
                    // moves into slot 1, n becomes 0 and llts becomes 2. The loop then increments
                    // n to 1, checks the moved entry, and stops at n 2.
                    llts--;
                }
            }
        }

        /// <summary>
        /// Writes the main control file in the order given by MasterCards.InputCards. Each card
        /// writes its header text first, and then its data lines if this method knows the card.
        /// Several cards change model values as they are written, so the written file and the model
        /// in memory stay consistent.
        /// </summary>
        public static void WriteToFile(Model model, string fileName, string strFileMDB, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // commented receives each card's header text from the card's Function. It is cleared
            // for every card, so a card without a Function writes an empty header rather than the
            // previous card's.
            string commented;
            // i, j and k are shared loop counters. Each card that uses one sets it at the start of
            // its own loop, so no value carries over from one card to the next.
            int i, j, k;

            // valLength starts from Settings.ValueLength, but the reset after each label sets it
            // to 7, and cards change it only to build their own formats.
            int valLength = Settings.ValueLength;
            string lenInt = valLength.ToString();
            // These starting formats come from Settings.ValueLength, but each card resets them to
            // width 7 after its header.
            string formatValue = formatVal;
            // The qualifier is needed because this local has the same name as the static field.
            // From here on, the bare name means the local.
            string formatInt = MasterWrite.formatInt;
            // formatSect1 and formatSect2 are the first-column formats, indent plus integer or
            // indent plus value. The per-card reset rebuilds both from the width-7 formats.
            // Because FormatExpG adds its own blank, formatSect2 starts with two spaces.
            string formatSect1 = formatIndent + formatInt;
            string formatSect2 = formatIndent + formatValue;

            // Labels appended to the SCALAR$ and LINE2$ rows. Index 0 is empty because the SCALAR$
            // row 0 has no label.
            string[] sectionHeader = new string[] { "", "Hydr", "Tran", "Bnd", "Ship", "Heat", "Misc", "Atm", "Sed" };

            // diag is optional. When it is null, no progress text is shown and the write goes on
            // the same way.
            if (diag != null)
                diag.Text = "Writing File";

            // Output settings are normalised before any card is written, so every card sees the
            // adjusted flags.
            UpdateHydroModuleSettings(model);

            // The try covers opening the file and every card. Any exception ends the write: the
            // using block closes the stream first, and the catch then shows the error.
            try
            {
                // The file is created or overwritten at that name, in its own case: the open dialog
                // and the reader look for it by that name, and on Linux names differ by case.
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    #region set up some reference objects
                    // The card list fixes the order of the file; this method only decides what
                    // each card writes. The list is built after UpdateHydroModuleSettings has run,
                    // so it is built from the normalised flags.
                    List<InputCard> cards = MasterCards.InputCards(model, fileFormat);
                    // Shorthand locals for the model's parts, taken once before the loop. The
                    // cards below read values through them, and in places change values through
                    // them.
                    HydrodynamicModule hydro = model.HydroModule;
                    Grid grid = model.Grid;
                    Restart restart = model.Restart;
                    SedimentModule sediment = model.SedimentModule;
                    SedimentBed sedBed = model.SedimentBed;
                    SedOrigModule sedOrg = model.SedORG;
                    ToxicModule toxicModule = model.ToxicModule;
                    Timing timing = model.Timing;
                    #endregion

                    // Each pass writes one card in three steps: the header text, the label block
                    // from WriteCardLabel, and then the data from the first matching branch below,
                    // which ends with continue. A card whose name matches no branch gets its
                    // header and label only.
                    foreach (InputCard card in cards)
                    {
                        // The dictionary turns a card number into the data name the branches test:
                        // "C3" becomes "PARAM$", and "C46E" becomes "METEOR". A name missing from
                        // the map is used as it is, which is the only way branches such as
                        // OUTPUTSTD$, OUTPUTNCPARM$, TITLE$ and GVC$ can match.
                        string cardName = CardData.TryGetValue(card.Name, out string data) ? data : card.Name;
                        commented = "";
                        // The card's Function builds the header or comment block for this card and
                        // returns it in commented. Cards without a Function write no header.
                        if (card.Function != null)
                            card.Function(model, out commented, fileFormat);
                        // The reader takes a line that starts with a card name as that card's label
                        // and the line after it as its data, so a header line starting with one
                        // ("C70   CRHOM ...") is written as a comment. The first card's header opens
                        // the file, before any label, and stays as it is.
                        if (card.Name != "C1")
                            commented = Regex.Replace(commented, @"(?m)^(?=C\d)", "C ");

                        // The header branches only decide whether the header text is written; the
                        // label and the data are handled after them for every card. Here the
                        // header is used as a composite format, so any brace in it other than {0}
                        // makes String.Format throw, which ends the write in the catch.
                        if (cardName == "TITLE$")
                        {
                            // The title header is itself a format string, with {0} replaced by the
                            // project title.
                            fo.Write(String.Format(commented, model.ProjectTitle));
                        }
                        else if (cardName == "RESTART$")
                        {
                            // The restart-file header appears only for a continuation restart.
                            // This matches the TITLERST$ data below.
                            if (restart.ISRESTI == 1 && restart.ICONTINUE == 1) fo.Write(commented);
                        }
                        else if (cardName == "BOUNDARY$" || cardName == "EXTL$" || cardName == "INTL$" || cardName == "TSPROFILE$" || cardName == "TSPROF$")
                        {
                            // These headers are written only for non-GVC output. The SEDLINK$
                            // group further down is the reverse case.
                            if (!model.IsEFDC_GVC) fo.Write(commented);
                        }
                        else if ((cardName == "ELCDBC$"))
                        {
                            // The data branch for ELCDBC$ runs only for GVC models. GVC files
                            // therefore get the label and data without this header, and other
                            // models get the header and label with no data.
                            if (!model.IsEFDC_GVC) fo.Write(commented);
                        }
                        else if( cardName == "GVC$")
                        {
                            // The header appears only for a non-GVC model with ice on and ISICE of
                            // 3 or more, which is the same threshold the ICECOEFF$ data uses
                            // (ISICE above 2).
                            if (!model.IsEFDC_GVC && model.IsIceOn && model.ISICE >= 3) fo.Write(commented);
                        }
                        else if(cardName== "ASER.INP$")
                        {
                            // NASER above 0 is also the count that gates the SUNTHFAC$ data for
                            // non-GVC models.
                            if (!model.IsEFDC_GVC && model.NASER > 0) fo.Write(commented);
                        }
                        else if ((cardName == "SEDLINK$") || (cardName == "LOWERBED$") || (cardName == "BUILDBED$") || (cardName == "WASP$") || (cardName == "DSIWASP$"))
                        {
                            // Each of these five names gets its header only when IsEFDC_GVC is
                            // set. No data branch below tests these names, so for other models
                            // these cards carry only the label block.
                            if (model.IsEFDC_GVC) fo.Write(commented);
                        }
                        else
                        {
                            // Every card not named above writes its header unconditionally,
                            // including cards whose data depends on a module being on.
                            fo.Write(commented);
                        }

                        // The label block is written for every card, even when the header above
                        // was held back, so each card's label is in the file whatever the model.
                        WriteCardLabel(fo, model, card.Name, fileFormat);

                        // Every card starts from width 7 integers and E6 values. A card that needs
                        // another width sets its own, so widths never leak from one card to the
                        // next.
                        valLength = 7;
                        // Example: after ROTH$ sets its integers to width 9, the next card starts
                        // again from "{0,7}" and " {0,7:E6}".
                        formatInt = MasterWrite.FormatInt(valLength);
                        formatValue = FormatExpG(valLength);
                        formatSect2 = formatIndent + formatValue;
                        formatSect1 = formatIndent + formatInt;

                        // TITLE2$ has only the run title under its header.
                        if (cardName == "TITLE2$")
                        {
                            // The run title is written as plain text on the line after the label,
                            // so whatever characters it holds go into the file unchanged.
                            fo.WriteLine(model.RunTitle);
                            continue;
                        }
                        if (cardName == "TITLE4$")
                        {
                            // The two layouts differ in order and content. GVC writes IGRIDH,
                            // MINKV, IGRIDV, IS2TIM and ISHOUSATONIC. Other models write IS2TIM,
                            // IGRIDH, IGRIDV, MINKV and then SGZHPDelta as an E6 value.
                            if (model.IsEFDC_GVC)
                            {
                                // For GVC, MINKV is taken straight from SGZMin. It is stored in
                                // the grid, not only written.
                                grid.MINKV = grid.SGZMin;
                                fo.Write(formatSect1, grid.IGRIDH);
                                fo.Write(formatInt, grid.MINKV);
                                fo.Write(formatInt, grid.IGRIDV);
                                fo.Write(formatInt, hydro.IS2TIM);
                                fo.WriteLine(formatInt, grid.ISHOUSATONIC);
                            }
                            else
                            {
                                // For non-GVC output, MINKV is the fewest active layers over all
                                // cells, KC - KL + 1. For example, KC 10 and a cell with KL 4 give
                                // 7.
                                grid.MINKV = grid.KC;
                                // With IGRIDV 0 no cell is examined and MINKV stays at KC, so
                                // every cell is treated as having all layers.
                                if (grid.IGRIDV > 0)
                                {
                                    foreach (Cell c in grid.Cells)
                                        grid.MINKV = Math.Min(grid.MINKV, grid.KC - c.KL + 1);
                                }
                                fo.Write(formatSect1, hydro.IS2TIM);
                                fo.Write(formatInt, grid.IGRIDH);
                                fo.Write(formatInt, grid.IGRIDV);
                                fo.Write(formatInt, grid.MINKV);
                                fo.WriteLine(formatSect2, grid.SGZHPDelta);
                            }
                            continue;
                        }
                        if (cardName == "TITLE5$")
                        {
                            // A restart that asks for option 1 is written as -1 instead of 1.
                            fo.Write(formatSect1, ((restart.ISRESTI == 1 && restart.ISRESTIOPT == 1) ? -1 : restart.ISRESTI));
                            fo.Write(formatInt, restart.ISRESTO);
                            fo.Write(formatInt, restart.ISRESTR);
                            // GVC files always get 0 for ISGREGOR and ICONTINUE, whatever the
                            // model holds.
                            fo.Write(formatInt, model.IsEFDC_GVC ? 0 : restart.ISGREGOR);
                            // ISLOG to ISBAL and ISHOW are written as stored. Of the eleven
                            // fields, only the first, fourth and tenth can differ from what the
                            // model holds.
                            fo.Write(formatInt, restart.ISLOG);
                            fo.Write(formatInt, restart.ISDIVEX);
                            fo.Write(formatInt, restart.ISNEGH);
                            fo.Write(formatInt, restart.ISMMC);
                            fo.Write(formatInt, restart.ISBAL);
                            fo.Write(formatInt, model.IsEFDC_GVC ? 0 : restart.ICONTINUE);
                            fo.WriteLine(formatInt, restart.ISHOW);
                            continue;
                        }
                        if (cardName == "TITLERST$")
                        {
                            if (restart.ISRESTI == 1 && restart.ICONTINUE == 1)
                            {
                                // RSTVer is cast to int and written alone on its line, followed by
                                // RSTFile as plain text on the next line. Both appear only for a
                                // continuation restart, the same condition that adds the .RST
                                // suffix to the label.
                                fo.WriteLine(formatSect1, (int)restart.RSTVer);
                                fo.WriteLine(restart.RSTFile);
                            }
                            continue;
                        }
                        if (cardName == "PARAM$")
                        {
                            formatValue = FormatExpG(valLength);
                            // Field counts depend on the target. Non-GVC formats after EEMS85
                            // write 10 fields, EEMS85 writes 12, and GVC writes 11 whatever the
                            // format, because the GVC test comes before the EEMS85 test.
                            fo.Write(formatIndent + formatValue, hydro.RP);
                            fo.Write(formatValue, hydro.RSQM);
                            fo.Write(formatInt, hydro.ITERM);
                            fo.Write(formatInt, hydro.IRVEC);
                            fo.Write(formatInt, hydro.IATMP);
                            // The number of fields differs by target. GVC has no IWDRAG but adds
                            // RSQMADJ and DUMMY. EEMS85 adds the same two after IWDRAG. Other
                            // formats have neither.
                            if (!model.IsEFDC_GVC) fo.Write(formatInt, hydro.IWDRAG);
                            if (model.IsEFDC_GVC)
                            {
                                fo.Write(formatValue, hydro.RSQMADJ);
                                fo.Write(formatInt, hydro.DUMMY);
                            }
                            else if (fileFormat == Constants.InputFormat.EEMS85)
                            {
                                fo.Write(formatValue, hydro.RSQMADJ);
                                fo.Write(formatInt, hydro.DUMMY);
                            }
                            fo.Write(formatInt, hydro.ITERHPM);
                            fo.Write(formatInt, hydro.IDRYCK);
                            fo.Write(formatInt, hydro.ISDSOLV);
                            fo.Write(formatValue, hydro.FILT3TL);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "LTRAN$")
                        {
                            formatValue = FormatExpG(valLength);
                            // ISLTMT is written in both the first and the third column.
                            fo.Write(formatSect1, hydro.ISLTMT);
                            // ISSSMMT, the second field, is 2 whenever UpdateHydroModuleSettings
                            // rejected the model's ISWASP value.
                            fo.Write(formatInt, hydro.ISSSMMT);
                            fo.Write(formatInt, hydro.ISLTMT);
                            fo.Write(formatInt, hydro.ISIA);
                            // RPIA and RSQMIA are the only values on this card; the other six of
                            // its eight fields are integers.
                            fo.Write(formatValue, hydro.RPIA);
                            fo.Write(formatValue, hydro.RSQMIA);
                            fo.Write(formatInt, hydro.ITRMIA);
                            fo.Write(formatInt, hydro.ISAVEC);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "MISCHD$")
                        {
                            // ISWASP written here is the value left by UpdateHydroModuleSettings,
                            // which may have set it to 0. The line has twelve integers, with ISDRY
                            // as the fifth.
                            fo.Write(formatSect1, hydro.ISCDMA);
                            fo.Write(formatInt, hydro.ISHDMF);
                            fo.Write(formatInt, hydro.ISDISP);
                            fo.Write(formatInt, hydro.ISWASP);
                            // For non-GVC output, a nonzero ISDRY is made positive and then forced
                            // to 11 or 99. For example, -11 becomes 11, and 5 becomes 99. This
                            // also changes the model.
                            if (!model.IsEFDC_GVC && model.HydroModule.ISDRY!=0)
                            {
                                hydro.ISDRY = Math.Abs(hydro.ISDRY);
                                if (model.HydroModule.ISDRY != 11 && model.HydroModule.ISDRY != 99)
                                    hydro.ISDRY = 99; 
                            }
                            fo.Write(formatInt, hydro.ISDRY);
                            fo.Write(formatInt, hydro.ICALTB);
                            fo.Write(formatInt, hydro.ISRLID);
                            fo.Write(formatInt, hydro.ISVEG);
                            fo.Write(formatInt, hydro.ISVEGL);
                            fo.Write(formatInt, hydro.ISITB);
                            fo.Write(formatInt, hydro.ISEVER);
                            fo.WriteLine(formatInt, hydro.IINTPG);
                            continue;
                        }
                        if (cardName == "SCALAR$")
                        {
                            // With two-time-level stepping, ISCDCA is zeroed for indices 1 to 8,
                            // and index 0 is left as is.
                            if (hydro.IS2TIM > 0)
                            {
                                // Entry 0 keeps its ISCDCA. Example: IS2TIM 1 with ISCDCA all 1
                                // writes 1 in row 0 and 0 in rows 1 to 8.
                                for (i = 1; i <= 8; i++)
                                    model.ISCDCA[i] = 0;
                            }

                            // Nine rows are written, for indices 0 to 8. When restart output is
                            // on, ISCO is rewritten to 1 exactly for the transported constituents.
                            for (i = 0; i <= 8; i++)
                            {
                                // Example: ISTRAN 1, 0, 1 for rows 0 to 2 sets ISCO to 1, 0, 1 for
                                // those rows. With ISRESTO 0, ISCO is written as stored.
                                if (restart.ISRESTO > 0) restart.ISCO[i] = (model.ISTRAN[i] > 0) ? 1 : 0;
                                // Every array read in this loop needs at least nine entries. Each
                                // row holds ten flags, then its label, then its row number.
                                fo.Write(formatSect1, model.ISTRAN[i]);
                                fo.Write(formatInt, model.ISTOPT[i]);
                                fo.Write(formatInt, model.ISCDCA[i]);
                                fo.Write(formatInt, model.ISADAC[i]);
                                fo.Write(formatInt, model.ISFCT[i]);
                                fo.Write(formatInt, model.ISPLIT[i]);
                                fo.Write(formatInt, model.ISADAH[i]);
                                fo.Write(formatInt, model.ISADAV[i]);
                                fo.Write(formatInt, restart.ISCI[i]);
                                fo.Write(formatInt, restart.ISCO[i]);
                                // The label comes from sectionHeader, and the row index is written
                                // after it.
                                fo.Write(" {0}", sectionHeader[i]);
                                fo.WriteLine(formatInt, i);
                            }
                            continue;
                        }
                        if (cardName == "TIME$")
                        {
                            // These two counts are always forced to 10 and 1 before writing,
                            // overriding any stored value.
                            timing.NTCPP = 10;  // point source and tributary inflows
                            timing.NFLTMT = 1; // fluctuating WQ input
                            // NTCPP and NFLTMT were just overwritten, so the fifth and tenth
                            // fields always read 10 and 1. GVC lines end after NDRYSTP with 11
                            // fields; other lines add NRAMPUP and NUPSTEP for 13. NRAMPUP may
                            // already have been raised to 100 during normalisation.
                            fo.Write(formatSect1, timing.NTC);
                            fo.Write(formatInt, timing.NTSPTC);
                            fo.Write(formatInt, timing.NLTC);
                            fo.Write(formatInt, timing.NTTC);
                            fo.Write(formatInt, timing.NTCPP);
                            fo.Write(formatInt, timing.NTSTBC);
                            fo.Write(formatInt, timing.NTCNB);
                            fo.Write(formatInt, timing.NTCVB);
                            fo.Write(formatInt, timing.NTSMMT);
                            fo.Write(formatInt, timing.NFLTMT);
                            fo.Write(formatInt, timing.NDRYSTP);
                            // NRAMPUP and NUPSTEP exist only in non-GVC files.
                            if (!model.IsEFDC_GVC)
                            {
                                fo.Write(formatInt, timing.NRAMPUP);
                                fo.Write(formatInt, timing.NUPSTEP);
                            }
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "TIMEDATA$")
                        {
                            // The values on this card use width 9, but the integers stay at width
                            // 7.
                            valLength = 9;
                            formatInt = MasterWrite.FormatInt(7);
                            formatValue = FormatExpG(valLength);
                            // FormatExpG(9) still caps the mantissa at six decimals, so a value
                            // such as 86400 prints as "8.640000E+004", thirteen characters, and
                            // the width of 9 adds no padding.
                            fo.Write(formatIndent + formatValue, timing.TCON);
                            fo.Write(formatValue, timing.TBEGIN);
                            fo.Write(formatValue, timing.TREF);

                            // coriolis parameter uses a wider field
                            fo.Write(FormatExpG(11), hydro.Coriolis);

                            // The four integer switches use the width-7 format just set, so this
                            // line mixes width-9 values with width-7 integers.
                            fo.Write(formatInt, hydro.ISCORV);
                            fo.Write(formatInt, hydro.ISCCA);
                            fo.Write(formatInt, hydro.ISCFL);
                            fo.Write(formatInt, hydro.ISCFLM);
                            // DTSSFAC may have been set to 0 during normalisation, when IS2TIM is
                            // 0 and output was reset.
                            fo.Write(formatValue, timing.DTSSFAC);
                            fo.Write(formatValue, timing.DTSSDHDT);
                            // DTMAX is written only for non-GVC files.
                            if (!model.IsEFDC_GVC) fo.Write(formatValue, timing.DTMAX);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "OPTION$")
                        {

                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);

                            // IC and JC are written as stored. They also bound the lat/long cells
                            // that CheckQAQC_C83 accepts.
                            fo.Write(formatIndent + formatInt, grid.IC);
                            fo.Write(formatInt, grid.JC);
                            // The written cell count is two more than the active cells. LVC and
                            // LDM are reset to the active count itself. For example, 500 cells
                            // write 502 and then 500.
                            int cellCt = grid.GetCellCnt();
                            fo.Write(formatInt, cellCt + 2);
                            // LVC and LDM are stored in the grid before they are written, so the
                            // model keeps the recounted values after the write.
                            grid.LVC = cellCt;
                            grid.LDM = cellCt;

                            fo.Write(formatInt, grid.LVC);
                            fo.Write(formatInt, grid.ISCO);
                            fo.Write(formatInt, grid.NDM);
                            fo.Write(formatInt, grid.LDM);
                            fo.Write(formatInt, grid.ISMASK);
                            // The blocking step and the NBLOCKED field are left out for GVC
                            // models, so GVC lines have one field fewer here.
                            if (!model.IsEFDC_GVC)
                            {
                                // The blocking masks must be rebuilt before NBLOCKED is read, or
                                // the count written would be stale.
                                grid.GetBlockingMasks();  // blocking masks are not written for GVC
                                fo.Write(formatInt, grid.NBLOCKED);
                            }
                            fo.Write(formatInt, grid.ISPGNS);
                            fo.Write(formatInt, hydro.NSHMAX);
                            fo.Write(formatInt, hydro.NSBMAX);
                            fo.Write(formatValue, hydro.WSMH);
                            fo.WriteLine(formatValue, hydro.WSMB);
                            continue;
                        }
                        if (cardName == "OPTION2$")
                        {
                            valLength = 5;
                            formatValue = MasterWrite.FormatExpG(valLength);
                            formatInt = FormatInt(valLength);
                            // The first field has no leading indent and is width 5. The later
                            // integers switch to width 8 from ISETGVC on.
                            formatSect1 = String.Format("{{0, {0}}}", valLength);
                            // KC and KSIG both use width 5. KC has no indent, so the line starts
                            // with the padded KC itself.
                            fo.Write(formatSect1, grid.KC);
                            fo.Write(formatInt, hydro.KSIG);
                            valLength = 8;
                            formatInt = FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // From ISETGVC on, integers are width 8 and values use " {0,8:E6}".
                            // SELVREF and BELVREF are the only values, and ISGVCCK closes the
                            // line.
                            fo.Write(formatInt, hydro.ISETGVC);
                            fo.Write(formatValue, hydro.SELVREF);
                            fo.Write(formatValue, hydro.BELVREF);
                            fo.Write(formatInt, hydro.ISGVCCK);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "DZC$")
                        {
                            // tmp sums the fractions after replacement, so the check below sees
                            // what is actually written. Example: KC 3 with fractions 0.5, 0.0005
                            // and 0.5 replaces the middle one with about 0.333, the sum is about
                            // 1.333, the console message is printed, and all three layers are
                            // still written.
                            float tmp = 0.0f;
                            for (k = 0; k < grid.KC; k++)
                            {
                                // Layer fractions below 0.001 are replaced with an even share,
                                // 1/KC. For example, KC 4 gives 0.25. The replacement is stored
                                // back into DZC.
                                grid.DZC[k] = grid.DZC[k] < 0.001 ? 1.0f / grid.KC : grid.DZC[k];
                                tmp = tmp + grid.DZC[k];
                            }
                            // The sum of the fractions should be 1 within 0.0001. A mismatch only
                            // prints to the console, and the layers are still written.
                            if (!CommonLib.isClose(tmp, 1.0, 0.0001)) System.Console.WriteLine("Dump out of bounds -[0.5-1.5]");
                            // The second loop writes every layer, including any replaced fraction.
                            // DZC is indexed 0 to KC-1, so it needs at least KC entries.
                            for (k = 0; k < grid.KC; k++)
                            {
                                // Layers are numbered from 1 in the file.
                                fo.WriteLine(" {0, 7} {1, 8}", k + 1, grid.DZC[k]);
                            }
                            continue;
                        }
                        if (cardName == "COORDINATE$")
                        {
                            valLength = 7;
                            formatValue = FormatExpG(valLength);
                            // Conversion factors of zero or less are replaced with 1, so a zero
                            // factor cannot reach the file.
                            hydro.ZBRCVRT = (hydro.ZBRCVRT <= 0.0 ? 1.0 : hydro.ZBRCVRT);
                            hydro.HCVRT = (hydro.HCVRT <= 0.0 ? 1.0 : hydro.HCVRT);
                            hydro.BELCVRT = (hydro.BELCVRT <= 0.0 ? 1.0 : hydro.BELCVRT);
                            // Example: an HCVRT of 0 is stored and written as 1, while a factor of
                            // 2.5 passes through unchanged. DX to BELCVRT make thirteen fields,
                            // and IMD is the only integer among them.
                            fo.Write(formatIndent + formatValue, hydro.DX);
                            fo.Write(formatValue, hydro.DY);
                            fo.Write(formatValue, hydro.DXYCVT);
                            fo.Write(formatInt, hydro.IMD);
                            fo.Write(formatValue, hydro.ZBRADJ);
                            fo.Write(formatValue, hydro.ZBRCVRT);
                            fo.Write(formatValue, hydro.HMIN);
                            fo.Write(formatValue, hydro.HADJ);
                            fo.Write(formatValue, hydro.HCVRT);
                            fo.Write(formatValue, hydro.HDRY);
                            fo.Write(formatValue, hydro.HWET);
                            fo.Write(formatValue, hydro.BELADJ);
                            fo.Write(formatValue, hydro.BELCVRT);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "HORIZCORR$")
                        {
                            valLength = 7;
                            // ICK2COR takes the width-7 integer format left by the reset. The
                            // eight coefficients after it are E6 values.
                            fo.Write(formatIndent + formatInt, hydro.ICK2COR);
                            formatValue = FormatExpG(valLength);
                            fo.Write(formatValue, hydro.CK2UUM);
                            fo.Write(formatValue, hydro.CK2VVM);
                            fo.Write(formatValue, hydro.CK2UVM);
                            fo.Write(formatValue, hydro.CK2UUC);
                            fo.Write(formatValue, hydro.CK2VVC);
                            fo.Write(formatValue, hydro.CK2UVC);
                            fo.Write(formatValue, hydro.CK2FCX);
                            fo.Write(formatValue, hydro.CK2FCY);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "ROTH$")
                        {
                            valLength = 9;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // Both integers use width 9 here, two wider than on most cards, and
                            // FSCORTBC uses " {0,9:E6}".
                            fo.Write(formatIndent + formatInt, hydro.ISCORTBC);
                            fo.Write(formatInt, hydro.ISCORTBCD);
                            fo.Write(formatValue, hydro.FSCORTBC);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "VDIFF$")
                        {
                            valLength = 9;
                            formatValue = FormatExpG(valLength);
                            // All nine fields are values at width 9, so each prints with six
                            // mantissa decimals and a leading blank.
                            fo.Write(formatIndent + formatValue, hydro.AHO);
                            fo.Write(formatValue, hydro.AHD);
                            fo.Write(formatValue, hydro.AVO);
                            fo.Write(formatValue, hydro.ABO);
                            fo.Write(formatValue, hydro.AVMX);
                            fo.Write(formatValue, hydro.ABMX);
                            fo.Write(formatValue, hydro.VISMUD);
                            fo.Write(formatValue, hydro.AVCON);
                            fo.Write(formatValue, hydro.ZBRWALL);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "BOTSHR$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // Eight fields go through the integer format, and BC_EDGEFACTOR closes
                            // the line as a value. The integer format has no specifier, so XYRATIO
                            // prints with its own ToString text whatever its type.
                            fo.Write(formatIndent + formatInt, hydro.ISSTAB);
                            fo.Write(formatInt, hydro.ISSQL);
                            fo.Write(formatInt, hydro.ISAVBMN);
                            fo.Write(formatInt, hydro.ISFAVB);
                            fo.Write(formatInt, hydro.ISINWV);
                            fo.Write(formatInt, hydro.ISLLIM);
                            fo.Write(formatInt, hydro.IFPROX);
                            fo.Write(formatInt, hydro.XYRATIO);
                            fo.Write(formatValue, hydro.BC_EDGEFACTOR);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "SELFP$")
                        {
                            valLength = 7;
                            formatValue = FormatExpG(valLength);
                            // Twelve values, all in the " {0,7:E6}" format; this card has no
                            // integers.
                            fo.Write(formatIndent + formatValue, hydro.VKC);
                            fo.Write(formatValue, hydro.CTURB1);
                            fo.Write(formatValue, hydro.CTURB2);
                            fo.Write(formatValue, hydro.CTE1);
                            fo.Write(formatValue, hydro.CTE2);
                            fo.Write(formatValue, hydro.CTE3);
                            fo.Write(formatValue, hydro.CTE4);
                            fo.Write(formatValue, hydro.CTE5);
                            fo.Write(formatValue, hydro.RIQMAX);
                            fo.Write(formatValue, hydro.QQMIN);
                            fo.Write(formatValue, hydro.QQLMIN);
                            fo.Write(formatValue, hydro.DMLMIN);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "STARTUP$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // Ten integers are written for every model, and non-GVC models add
                            // ISPROPWASH as an eleventh. MTIDE and NASER written here also decide
                            // whether TIDE$, FOR$ and SUNTHFAC$ get data.
                            fo.Write(formatIndent + formatInt, model.MTIDE);
                            fo.Write(formatInt, model.NWSER);
                            fo.Write(formatInt, model.NASER);
                            fo.Write(formatInt, model.ISGWIT);
                            fo.Write(formatInt, model.ISCHAN);
                            fo.Write(formatInt, model.ISWAVE);
                            fo.Write(formatInt, model.ITIDASM);
                            fo.Write(formatInt, model.ISPERC);
                            fo.Write(formatInt, model.ISBODYF);
                            fo.Write(formatInt, model.ISPNHYDS);
                            if (!model.IsEFDC_GVC) fo.Write(formatInt, model.ISPROPWASH);
                            fo.WriteLine();
                            continue;
                        }
                        // For a GVC model this test fails and no later branch names WAVE2$, so the
                        // card gets its header and label only.
                        if (cardName == "WAVE2$" && !model.IsEFDC_GVC)
                        {
                            // The second wave card is written only when ISWAVE is at least 1 and a
                            // wave module exists. The card header is still written above it.
                            if ((model.ISWAVE >= 1) && (model.WaveModule != null))
                            {
                                // KS_Rough is the only value. The four integers after it use width
                                // 9, and UseWaveCells is written as 1 or 0.
                                valLength = 9;
                                formatInt = MasterWrite.FormatInt(valLength);
                                // KS_Rough uses a wider value field (10) than the integers that
                                // follow (9).
                                fo.Write(formatIndent + MasterWrite.FormatExpG(10), model.WaveModule.KS_Rough);
                                fo.Write(formatInt, model.UseWaveCells ? 1 : 0);
                                fo.Write(formatInt, model.WaveModule.IFWAVE);
                                fo.Write(formatInt, model.WaveModule.SWANGRP);
                                fo.Write(formatInt, model.WaveModule.ISSTEAD);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        // As with WAVE2$, a GVC model matches no branch for WAVE$ and gets no
                        // data. Other models need the wave module on, a module object present and
                        // ISWAVE other than 3.
                        if (cardName == "WAVE$" && !model.IsEFDC_GVC)
                        {
                            // ISWAVE 3 skips this card.
                            if (model.IsWaveOn && (model.ISWAVE != 3) && model.WaveModule != null)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // The field order is two integers, three values and then five
                                // integers.
                                fo.Write(formatIndent + formatInt, model.WaveModule.ISWRSR);
                                fo.Write(formatInt, model.WaveModule.ISWRSI);
                                fo.Write(formatValue, model.WaveModule.WVDISV);
                                fo.Write(formatValue, model.WaveModule.WVLSH);
                                fo.Write(formatValue, model.WaveModule.WVLSX);
                                fo.Write(formatInt, model.WaveModule.ISWVSD);
                                fo.Write(formatInt, model.WaveModule.WVLCAL);
                                fo.Write(formatInt, model.WaveModule.NTSWV);
                                fo.Write(formatInt, model.WaveModule.ISWCBL);
                                fo.Write(formatInt, model.WaveModule.ISDZBR);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        // TOPOGRAPHY$ data is not written for EEMS85.
                        if (cardName == "TOPOGRAPHY$" && fileFormat != Constants.InputFormat.EEMS85)
                        {
                            // Thirteen flags follow, each in the width-7 integer format, with the
                            // first one indented.
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            fo.Write(formatIndent + formatInt, model.TopoFlag);
                            fo.Write(formatInt, model.RoughnessFlag);
                            fo.Write(formatInt, model.VegetationFlag);
                            fo.Write(formatInt, model.SeepageFlag);
                            fo.Write(formatInt, model.WindFlag);
                            fo.Write(formatInt, model.PressureFlag);
                            fo.Write(formatInt, model.RainfallFlag);
                            fo.Write(formatInt, model.EvaporationFlag);
                            fo.Write(formatInt, model.WindShelterFlag);
                            fo.Write(formatInt, model.AtmShadingFlag);
                            fo.Write(formatInt, model.SnowFlag);
                            fo.Write(formatInt, model.IceThicknessFlag);
                            fo.Write(formatInt, model.SedZLJ_ERateFlag);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "TIDE$")
                        {
                            // MTIDE sets both the number of lines here and the number of tides per
                            // series on FOR$. Tides must hold at least MTIDE entries, and each
                            // SYMBOL must be non-null because Trim is called on it.
                            if (model.MTIDE > 0)
                            {
                                valLength = 7;
                                formatValue = FormatExpG(valLength);
                                for (i = 0; i < model.MTIDE; i++)
                                {
                                    // A blank tide symbol is written as "TIDE" with no padding. A
                                    // named symbol gets a space on each side.
                                    fo.Write("{0}", string.IsNullOrEmpty(model.Tides[i].SYMBOL.Trim()) ? "TIDE" : " " + model.Tides[i].SYMBOL.Trim() + " ");
                                    // The period follows the symbol with the blank that FormatExpG
                                    // supplies. Example: symbol "M2" with period 44714.16 prints "
                                    // M2  4.471416E+004".
                                    fo.WriteLine(formatValue, model.Tides[i].PERIOD);
                                }
                            }
                            continue;
                        }
                        if (cardName == "NPS$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // NPBS to NPBN also gate the four level-boundary cards: a side with a
                            // count of 0 writes no cells there.
                            fo.Write(formatIndent + formatInt, model.NPBS);
                            fo.Write(formatInt, model.NPBW);
                            fo.Write(formatInt, model.NPBE);
                            fo.Write(formatInt, model.NPBN);
                            fo.Write(formatInt, model.NPFOR);
                            fo.Write(formatInt, model.NPFORT);
                            fo.Write(formatInt, model.NPSER);
                            fo.WriteLine(formatValue, model.PDGINIT);
                            continue;
                        }
                        // For each forcing series and tide constituent, one line is written for
                        // the first amplitude/phase pair. A second line follows when NPFORT > 0,
                        // and a third when NPFORT > 1. GVC lines also carry PFX. For example,
                        // NPFOR 2, MTIDE 3 and NPFORT 1 give 12 lines.
                        if (cardName == "FOR$")
                        {
                            // With MTIDE 0 nothing is written, even when NPFOR is positive.
                            if (model.MTIDE > 0)
                            {
                                for (i = 0; i < model.NPFOR; i++)
                                {
                                    // HARSER must hold at least NPFOR series, each with at least
                                    // MTIDE tides.
                                    HarmonicDataSeries harDS = model.HARSER[i];
                                    for (j = 0; j < model.MTIDE; j++)
                                    {
                                        // The symbol is trimmed once and reused for every line of
                                        // this tide. A blank symbol prints as TIDE, and a named
                                        // one prints with a blank on each side.
                                        string tide = harDS.Tides[j].SYMBOL.Trim();
                                        if (!model.IsEFDC_GVC)
                                        {
                                            // Non-GVC lines have four fields: the series number
                                            // counted from 1, the symbol, the amplitude as F7 in
                                            // width 12, and the phase as F2 in width 7. Example:
                                            // the first series with symbol M2, amplitude 0.5 and
                                            // phase 120 gives "1  M2     0.5000000  120.00".
                                            fo.WriteLine("{0} {1} {2, 12:F7} {3, 7:F2}", i + 1, string.IsNullOrEmpty(tide) ? "TIDE" : " " + tide + " ",
                                                    harDS.Tides[j].AMP1, harDS.Tides[j].PHA1);
                                        }
                                        else
                                        {
                                            // GVC lines add PFX as a fifth field, with the same F2
                                            // width-7 layout as the phase.
                                            fo.WriteLine("{0} {1} {2, 12:F7} {3, 7:F2} {4, 7:F2}", i + 1, string.IsNullOrEmpty(tide) ? "TIDE" : " " + tide + " ",
                                              harDS.Tides[j].AMP1, harDS.Tides[j].PHA1, harDS.Tides[j].PFX);
                                        }
                                        // The second pair is written only when NPFORT is positive,
                                        // which is also when the level cards carry the second
                                        // NPSER column.
                                        if (model.NPFORT > 0)
                                        {
                                            if (!model.IsEFDC_GVC)
                                            {
                                                fo.WriteLine("{0} {1} {2, 12:F7} {3, 7:F2}", i + 1, string.IsNullOrEmpty(tide) ? "TIDE" : " " + tide + " ",
                                                        harDS.Tides[j].AMP2, harDS.Tides[j].PHA2);
                                            }
                                            else
                                            {
                                                fo.WriteLine("{0} {1} {2, 12:F7} {3, 7:F2} {4, 7:F2}", i + 1, string.IsNullOrEmpty(tide) ? "TIDE" : " " + tide + " ",
                                                harDS.Tides[j].AMP2, harDS.Tides[j].PHA2, harDS.Tides[j].PFX);
                                            }
                                            if (model.NPFORT > 1)
                                            {
                                                // The third pair uses the four-field layout for
                                                // every model and is written only when NPFORT is
                                                // above 1. Example: NPFOR 1, MTIDE 2 and NPFORT 2
                                                // give six lines.
                                                fo.WriteLine("{0} {1} {2, 12:F7} {3, 7:F2}", i + 1, string.IsNullOrEmpty(tide) ? "TIDE" : " " + tide + " ",
                                                        harDS.Tides[j].AMP3, harDS.Tides[j].PHA3, harDS.Tides[j].PFX);
                                            }
                                        }
                                    }
                                }
                            }
                            continue;
                        }
                        if (cardName == "BCS$") // South boundary
                        {
                            // A side's cells are written only when its boundary count is positive.
                            if (model.NPBS > 0)
                            {
                                // The formats passed are the ones left by the per-card reset, so
                                // the first column is the indent plus width 7.
                                WriteLevelBoundaryGroup(fo, model, BoundaryType.South, formatSect1, formatInt, fileFormat);
                            }
                            continue;
                        }
                        if (cardName == "BCW$") // West boundary
                        {
                            if (model.NPBW > 0)
                            {
                                WriteLevelBoundaryGroup(fo, model, BoundaryType.West, formatSect1, formatInt, fileFormat);
                            }
                            continue;
                        }
                        if (cardName == "BCE$") // East boundary
                        {
                            if (model.NPBE > 0)
                            {
                                WriteLevelBoundaryGroup(fo, model, BoundaryType.East, formatSect1, formatInt, fileFormat);
                            }
                            continue;
                        }
                        if (cardName == "BCN$") // North boundary
                        {
                            if (model.NPBN > 0)
                            {
                                WriteLevelBoundaryGroup(fo, model, BoundaryType.North, formatSect1, formatInt, fileFormat);
                            }
                            continue;
                        }

                        // GVC water surface elevation and horizontal currents as a function of boundary cell
                        if (cardName == "ELCDBC$" && model.IsEFDC_GVC)
                        {
                            // The data branches for ELCDBC$, ELCELL$ and VELCELL$ need IsEFDC_GVC.
                            // NLWSEDA and NLUVDA on this line are the row counts of the next two
                            // cards.
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            fo.Write(formatIndent + formatInt, model.ISWSEDA);
                            fo.Write(formatInt, model.NLWSEDA);
                            fo.Write(formatInt, model.ISUVDA);
                            fo.Write(formatInt, model.NLUVDA);
                            fo.Write(formatInt, model.NUVSER);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "ELCELL$" && model.IsEFDC_GVC)
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatSect1 = formatIndent + formatInt;
                            // Loop bounds come from NLWSEDA and NLUVDA, so the arrays must be at
                            // least that long.
                            for (int n = 0; n < model.NLWSEDA; n++)
                            {
                                // Each row has four fields, I, J, the series number and TSWSEA,
                                // with the indent on the first. All four go through the integer
                                // format, so each prints with its own ToString text.
                                fo.Write(formatSect1, model.IWSEDA[n]);
                                fo.Write(formatInt, model.JWSEDA[n]);
                                fo.Write(formatInt, model.NWSESERA[n]);
                                fo.Write(formatInt, model.TSWSEA[n]);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "VELCELL$" && model.IsEFDC_GVC)
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatSect1 = formatIndent + formatInt;
                            for (int n = 0; n < model.NLUVDA; n++)
                            {
                                // Each row has eight fields, one from each array, all in the
                                // width-7 integer format. Each of these arrays needs at least
                                // NLUVDA entries.
                                fo.Write(formatSect1, model.IUVDA[n]);
                                fo.Write(formatInt, model.JUVDA[n]);
                                fo.Write(formatInt, model.NUVSERA[n]);
                                fo.Write(formatInt, model.TSUVDA[n]);
                                fo.Write(formatInt, model.FSUVDA[n]);
                                fo.Write(formatInt, model.IWUVDA[n]);
                                fo.Write(formatInt, model.IRUVDA[n]);
                                fo.Write(formatInt, model.RRUVDA[n]);
                                fo.WriteLine();
                            }
                            continue;
                        }

                        if (cardName == "SEDZLJ$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatSect1 = formatIndent + formatInt;
                            // NDYE is written only for EVRALIX models in non-EEMS85 formats. In
                            // that case NTOX becomes the first column, written without the indent.
                            if (fileFormat != Constants.InputFormat.EEMS85 && model.IsEFDC_EVRALIX) fo.Write(formatSect1, model.NDYE);
                            fo.Write(formatInt, model.NTOX);
                            fo.Write(formatInt, model.NSED);
                            fo.Write(formatInt, model.NSND);
                            // NCSER is written for indices 1 to 7, so the line holds 11 fields
                            // without NDYE and 12 with it.
                            for (i = 1; i < 8; i++)
                            {
                                fo.Write(formatInt, model.NCSER[i]);
                            }
                            fo.WriteLine(formatInt, model.ISSBAL);
                            continue;
                        }
                        // For non-EEMS85 formats, CONST$ has only its header.
                        if (cardName == "CONST$" && fileFormat != Constants.InputFormat.EEMS85)
                        {
                            // For EEMS85 this test fails, but no later branch tests CONST$ either,
                            // so that format also gets no data lines for this card.
                            continue;
                        }
                        if (cardName == "FLOWOPT$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatSect1 = formatIndent + formatInt;
                            fo.Write(formatSect1, model.NQSIJ);
                            fo.Write(formatInt, model.NQJPIJ);
                            fo.Write(formatInt, model.NQSER);
                            fo.Write(formatInt, model.NQCTL);
                            fo.Write(formatInt, model.NQCTLT);
                            // NHYDST, NQCTLSER and NQCTRULES exist only in non-GVC files. GVC
                            // lines end after ISDIQ.
                            if (!model.IsEFDC_GVC) fo.Write(formatInt, model.NHYDST);
                            fo.Write(formatInt, model.NQWR);
                            fo.Write(formatInt, model.NQWRSR);
                            fo.Write(formatInt, model.ISDIQ);
                            if (!model.IsEFDC_GVC)
                            {
                                fo.Write(formatInt, model.NQCTLSER);
                                fo.WriteLine(formatInt, model.NQCTRULES);
                            }
                            else
                            {
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "FLOWCELL$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatSect1 = formatIndent + formatInt;
                            // Flow groups and cells are written in list order, one line per cell.
                            // FLOWCONC$ and FLOWSED$ walk the same lists in the same order without
                            // skipping, so their lines match these by position.
                            for (i = 0; i < model.BcGroupFlow.Count; i++)
                            {
                                BoundaryGroup group = model.BcGroupFlow[i];
                                for (j = 0; j < group.Cells.Count; j++)
                                {
                                    // The cast assumes flow groups hold only BcFlowCell instances.
                                    BcFlowCell flowCell = (BcFlowCell)group.Cells[j];
                                    fo.Write(formatSect1, flowCell.IQS);
                                    fo.Write(formatInt, flowCell.JQS);
                                    // QSSE gets a blank and width 10 in its ToString form, not the
                                    // E6 value format.
                                    fo.Write(" {0, 10}", flowCell.QSSE);
                                    // The cell's multiplier is overwritten from the group's, and
                                    // truncated to an integer. For example, 2.9 becomes 2. This
                                    // change stays in the model.
                                    flowCell.NQSMUL = (int)group.FlowMultiplier;
                                    fo.Write(formatInt, flowCell.NQSMUL);
                                    fo.Write(formatInt, flowCell.NQSMF);
                                    fo.Write(formatInt, flowCell.IQSERQ);
                                    // ICSER is written for indices 1 to 7, so index 0 is not part
                                    // of the file.
                                    for (int n = 1; n < 8; n++)
                                    {
                                        fo.Write(formatInt, flowCell.ICSER[n]);
                                    }
                                    // QWidth is written for non-GVC models only. QSFACTOR follows
                                    // in its default ToString form, before the group ID and name.
                                    if (!model.IsEFDC_GVC) fo.Write(" {0, 8}", flowCell.QWidth);
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" {0} \"{1}\"", flowCell.QSFACTOR, group.Name);
                                    else
                                        fo.WriteLine(" {0} {1} \"{2}\"", flowCell.QSFACTOR, group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "FLOWCONC$")
                        {
                            valLength = 9;
                            formatValue = FormatExpG(valLength);
                            for (i = 0; i < model.BcGroupFlow.Count; i++)
                            {
                                BoundaryGroup group = model.BcGroupFlow[i];
                                for (j = 0; j < group.Cells.Count; j++)
                                {
                                    // No cast is made here: the concentration arrays are read
                                    // through the base BoundaryCell type, so this loop accepts any
                                    // cell type in the flow list.
                                    BoundaryCell cell = group.Cells[j];
                                    // Only row 0 of each array is used for flow cells. The fields
                                    // are SAL, TEM, at least one dye value, SFL and then NTOX
                                    // toxics, each in " {0,9:E6}".
                                    fo.Write(formatIndent + formatValue, cell.SAL[0]);
                                    fo.Write(formatValue, cell.TEM[0]);
                                    // At least one dye value is written, matching the boundary
                                    // rows.
                                    for (int n = 0; n < Math.Max(1, model.NDYE); n++)
                                    {
                                        fo.Write(formatValue, cell.DYE[0, n]);
                                    }
                                    fo.Write(formatValue, cell.SFL[0]);
                                    for (int n = 0; n < model.NTOX; n++)
                                    {
                                        fo.Write(formatValue, cell.TOX[0, n]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "FLOWSED$")
                        {
                            valLength = 9;
                            formatValue = FormatExpG(valLength);
                            foreach (BoundaryGroup group in model.BcGroupFlow)
                            {
                                for (i = 0; i < group.Cells.Count; i++)
                                {
                                    // Unlike the boundary sediment writer, these loops have no
                                    // bounds check, so SED and SND need at least NSED and NSND
                                    // columns in row 0 for every flow cell.
                                    BcFlowCell flowCell = (BcFlowCell)group.Cells[i];
                                    fo.Write(formatIndent);
                                    for (j = 0; j < model.NSED; j++)
                                    {
                                        fo.Write(formatValue, flowCell.SED[0, j]);
                                    }
                                    for (j = 0; j < model.NSND; j++)
                                    {
                                        fo.Write(formatValue, flowCell.SND[0, j]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "JETGEOM$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // One line per jet cell, starting with the cell's ID. JETPARAM$,
                            // JETFLOW$, JETCONC$ and JETSED$ walk the same groups in the same
                            // order. The foreach casts each cell to BcJetPlumeCell, so any other
                            // type throws and ends the write.
                            foreach (BoundaryGroup group in model.BcGroupJet)
                            {
                                foreach (BcJetPlumeCell jetCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatInt, jetCell.ID);
                                    fo.Write(formatInt, jetCell.ICAL);
                                    fo.Write(formatInt, jetCell.IQJP);
                                    fo.Write(formatInt, jetCell.JQJP);
                                    fo.Write(formatInt, jetCell.KQJP);
                                    fo.Write(formatInt, jetCell.NPORT);
                                    fo.Write(formatValue, jetCell.XJET);
                                    fo.Write(formatValue, jetCell.YJET);
                                    fo.Write(formatValue, jetCell.ZJET);
                                    fo.Write(formatValue, jetCell.PHJET);
                                    fo.Write(formatValue, jetCell.THJET);
                                    fo.Write(formatValue, jetCell.DJET);
                                    fo.Write(formatValue, jetCell.CFRD);
                                    fo.Write(formatValue, jetCell.DJPER);
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "JETPARAM$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            foreach (BoundaryGroup group in model.BcGroupJet)
                            {
                                foreach (BcJetPlumeCell jetCell in group.Cells)
                                {
                                    // Eleven integers follow the ID, for twelve fields in all;
                                    // KUPJP fills both the tenth and the eleventh of them.
                                    fo.Write(formatIndent + formatInt, jetCell.ID);
                                    fo.Write(formatInt, jetCell.NJEL);
                                    fo.Write(formatInt, jetCell.NJPMX);
                                    fo.Write(formatInt, jetCell.ISENT);
                                    fo.Write(formatInt, jetCell.ISTJP);
                                    fo.Write(formatInt, jetCell.NUDJP);
                                    fo.Write(formatInt, jetCell.IOJP);
                                    fo.Write(formatInt, jetCell.IPJP);
                                    fo.Write(formatInt, jetCell.ISDJP);
                                    fo.Write(formatInt, jetCell.IUPJP);
                                    fo.Write(formatInt, jetCell.KUPJP);
                                    fo.Write(formatInt, jetCell.KUPJP);
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "JETFLOW$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            foreach (BoundaryGroup group in model.BcGroupJet)
                            {
                                foreach (BcJetPlumeCell jetCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatInt, jetCell.ID);
                                    // QQJP gets a blank and width 9 in its ToString form, and
                                    // NQWRSERJP a blank and width 7. ICSER follows for indices 1
                                    // to 7.
                                    fo.Write(" {0, 9}", jetCell.QQJP);
                                    fo.Write(formatInt, jetCell.NQSERJP);
                                    fo.Write(" {0, 7}", jetCell.NQWRSERJP);
                                    for (j = 1; j < 8; j++)
                                    {
                                        fo.Write(formatInt, jetCell.ICSER[j]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "JETCONC$")
                        {
                            valLength = 9;
                            formatValue = FormatExpG(valLength);
                            foreach (BoundaryGroup group in model.BcGroupJet)
                            {
                                foreach (BcJetPlumeCell jetCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatValue, jetCell.SAL[0]);
                                    fo.Write(formatValue, jetCell.TEM[0]);
                                    for (int n = 0; n < Math.Max(1, model.NDYE); n++)
                                    {
                                        fo.Write(formatValue, jetCell.DYE[0, n]);
                                    }
                                    fo.Write(formatValue, jetCell.SFL[0]);
                                    // Toxics are written only when the cell's array width equals
                                    // NTOX. Otherwise the line has no toxic columns.
                                    if (model.NTOX == jetCell.TOX.GetLength(1))
                                    {
                                        for (j = 0; j < model.NTOX; j++)
                                        {
                                            fo.Write(formatValue, jetCell.TOX[0, j]);
                                        }
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "JETSED$")
                        {
                            valLength = 9;
                            formatValue = FormatExpG(valLength);
                            foreach (BoundaryGroup group in model.BcGroupJet)
                            {
                                foreach (BcJetPlumeCell jetCell in group.Cells)
                                {
                                    // As for flow cells, SED and SND must hold NSED and NSND
                                    // columns in row 0. The values use " {0,9:E6}".
                                    fo.Write(formatIndent);
                                    for (j = 0; j < model.NSED; j++)
                                    {
                                        fo.Write(formatValue, jetCell.SED[0, j]);
                                    }
                                    for (j = 0; j < model.NSND; j++)
                                    {
                                        fo.Write(formatValue, jetCell.SND[0, j]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "STRUCTCELL$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // One line per structure cell, with the upstream and downstream cell
                            // indices first. STRUCTCTL$ walks the same groups in the same order.
                            foreach (BoundaryGroup group in model.BcGroupStruct)
                            {
                                foreach (BcStructCell structCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatInt, structCell.IQCTLU);
                                    fo.Write(formatInt, structCell.JQCTLU);
                                    fo.Write(formatInt, structCell.IQCTLD);
                                    fo.Write(formatInt, structCell.JQCTLD);
                                    fo.Write(formatInt, structCell.NQCTYP);
                                    fo.Write(formatInt, structCell.NQCTLQ);
                                    // As with flow cells, the group's multiplier is truncated into
                                    // the cell and kept.
                                    structCell.NQCMUL = (int)group.FlowMultiplier;
                                    fo.Write(formatInt, structCell.NQCMUL);
                                    fo.Write(formatValue, structCell.HQCTLU);
                                    fo.Write(formatValue, structCell.HQCTLD);
                                    fo.Write(formatValue, structCell.QTCLMU);
                                    fo.Write(formatValue, group.ID);
                                    fo.Write(formatValue, structCell.BQCLCE);
                                    fo.Write(formatInt, structCell.NQCMINS);
                                    fo.Write(formatValue, structCell.HS_FACTOR);
                                    // EEMS85 writes HS_NTIMES in this column. Later formats write
                                    // a mask flag there instead: 0 when the group uses default
                                    // masks, 1 otherwise.
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                    {
                                        fo.Write(formatValue, structCell.HS_NTIMES);
                                        fo.Write(formatValue, structCell.HS_TRANSITION);
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    }
                                    else
                                    {
                                        // UseDefaultMasks true writes 0 and false writes 1,
                                        // through the value format, so the flag prints as
                                        // "0.000000E+000" or "1.000000E+000".
                                        fo.Write(formatValue, group.UseDefaultMasks ? 0 : 1);
                                        fo.Write(formatValue, structCell.HS_TRANSITION);
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                    }
                                }
                            }
                            continue;
                        }
                        if (cardName == "HYDSTR$")
                        {
                            // Once NHYDST is positive, every entry of model.HYDSTR is written, so
                            // the number of rows follows the list length, not NHYDST.
                            if (model.NHYDST > 0 && model.IsEFDC_EVRALIX)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                foreach (HydraulicStructure structure in model.HYDSTR)
                                {
                                    // The line ends with COEF4 in its default ToString form and
                                    // the quoted name, with no group ID.
                                    fo.Write(formatIndent + formatInt, structure.ID);
                                    fo.Write(formatInt, structure.TYPE);
                                    fo.Write(formatInt, structure.REVERSE);
                                    fo.Write(formatInt, structure.XSTYPE);
                                    fo.Write(formatValue, structure.WIDTH);
                                    fo.Write(formatValue, structure.HEIGHT);
                                    fo.Write(formatValue, structure.LENGTH);
                                    fo.Write(formatValue, structure.MANN);
                                    fo.Write(formatValue, structure.ANGLE);
                                    fo.Write(formatValue, structure.USELEV);
                                    fo.Write(formatValue, structure.DSELEV);
                                    fo.Write(formatValue, structure.COEF1);
                                    fo.Write(formatValue, structure.COEF2);
                                    fo.Write(formatValue, structure.COEF3);
                                    fo.WriteLine(" {0} \"{1}\"", structure.COEF4, structure.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "STRUCTCTL$")
                        {
                            if (model.IsEFDC_EVRALIX && model.NQCTL > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // idx counts groups, not cells, so all cells of one group get the
                                // same number.
                                int idx = 0;
                                foreach (BoundaryGroup group in model.BcGroupStruct)
                                {
                                    foreach (BcStructCell structCell in group.Cells)
                                    {
                                        // The control fields come from each cell's Control object
                                        // and its Init state, so both must be non-null for every
                                        // structure cell.
                                        fo.Write(formatIndent + formatInt, structCell.Control.Type);
                                        fo.Write(formatInt, structCell.Control.Idx);
                                        fo.Write(formatInt, structCell.Control.IREFUP);
                                        fo.Write(formatInt, structCell.Control.JREFUP);
                                        fo.Write(formatInt, structCell.Control.IREFDN);
                                        fo.Write(formatInt, structCell.Control.JREFDN);
                                        fo.Write(formatInt, structCell.Control.Init.State);
                                        fo.Write(formatValue, structCell.Control.Init.Height);
                                        fo.Write(formatValue, structCell.Control.Init.Width);
                                        fo.Write(formatValue, structCell.Control.Init.Sill);
                                        fo.Write(formatInt, structCell.Control.Init.Units);
                                        fo.Write(formatValue, structCell.Control.Init.Flow);
                                        // The number written is the group's position counted from
                                        // 1, not group.ID. Example: groups of two cells and one
                                        // cell write 1, 1 and 2.
                                        fo.WriteLine(" {0} \"{1}\"", idx + 1, group.Name);
                                    }
                                    idx++;
                                }
                            }
                            continue;
                        }
                        if (cardName == "WRCELL$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // The line holds IWRU, JWRU, KWRU, then IWRD, JWRD, KWRD, then QWRE
                            // and the rest. NQWR_U and NQWR_D are cast to int, so any fraction
                            // they carry is dropped.
                            foreach (BoundaryGroup group in model.BcGroupWR)
                            {
                                foreach (BcWRCell wrCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatInt, wrCell.IWRU);
                                    fo.Write(formatInt, wrCell.JWRU);
                                    fo.Write(formatInt, wrCell.KWRU);
                                    fo.Write(formatInt, wrCell.IWRD);
                                    fo.Write(formatInt, wrCell.JWRD);
                                    fo.Write(formatInt, wrCell.KWRD);
                                    fo.Write(formatValue, wrCell.QWRE);
                                    fo.Write(formatInt, wrCell.NQW_RQ);
                                    fo.Write(formatInt, (int)wrCell.NQWR_U);
                                    fo.Write(formatInt, (int)wrCell.NQWR_D);
                                    fo.Write(formatValue, wrCell.BQWR_U);
                                    fo.Write(formatValue, wrCell.BQWR_D);
                                    fo.Write(formatValue, wrCell.ANG_D);
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "WRCTL$")
                        {
                            // Only IWRU, JWRU, IWRD and JWRD are repeated here; the K indices are
                            // not part of this card.
                            if (model.NQWR > 0 && model.IsEFDC_EVRALIX)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // Numbered per group, as in STRUCTCTL$.
                                int idx = 0;
                                foreach (BoundaryGroup group in model.BcGroupWR)
                                {
                                    foreach (BcWRCell wrCell in group.Cells)
                                    {
                                        fo.Write(formatIndent + formatInt, wrCell.Control.Type);
                                        fo.Write(formatInt, wrCell.Control.Idx);
                                        fo.Write(formatInt, wrCell.IWRU);
                                        fo.Write(formatInt, wrCell.JWRU);
                                        fo.Write(formatInt, wrCell.IWRD);
                                        fo.Write(formatInt, wrCell.JWRD);
                                        fo.Write(formatInt, wrCell.Control.Init.State);
                                        fo.Write(formatValue, wrCell.Control.Init.Flow);
                                        fo.WriteLine(" {0} \"{1}\"", idx + 1, group.Name);
                                    }
                                    idx++;
                                }
                            }
                            continue;
                        }
                        if (cardName == "WRCONC$")
                        {
                            // formatInt is set to width 9, but this card writes no integer; every
                            // field is a value or part of the tail.
                            valLength = 9;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            foreach (BoundaryGroup group in model.BcGroupWR)
                            {
                                foreach (BcWRCell wrCell in group.Cells)
                                {
                                    fo.Write(formatIndent + formatValue, wrCell.SAL[0]);
                                    fo.Write(formatValue, wrCell.TEM[0]);
                                    for (int n = 0; n < Math.Max(1, model.NDYE); n++)
                                    {
                                        fo.Write(formatValue, wrCell.DYE[0, n]);
                                    }
                                    fo.Write(formatValue, wrCell.SFL[0]);
                                    for (j = 0; j < model.NTOX; j++)
                                    {
                                        fo.Write(formatValue, wrCell.TOX[0, j]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "WRSED$")
                        {
                            foreach (BoundaryGroup group in model.BcGroupWR)
                            {
                                foreach (BcWRCell wrCell in group.Cells)
                                {
                                    fo.Write(formatIndent);
                                    for (j = 0; j < model.NSED; j++)
                                    {
                                        // These fields use a fixed " {0, 9}" with ToString text,
                                        // not the E6 value format that JETSED$ and FLOWSED$ use.
                                        fo.Write(" {0, 9}", wrCell.SED[0, j]);
                                    }
                                    for (j = 0; j < model.NSND; j++)
                                    {
                                        fo.Write(" {0, 9}", wrCell.SND[0, j]);
                                    }
                                    if (fileFormat == Constants.InputFormat.EEMS85)
                                        fo.WriteLine(" \"{0}\"", group.Name);
                                    else
                                        fo.WriteLine(" {0} \"{1}\"", group.ID, group.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "SEDOPT$")
                        {
                            // EEMS85 supports at most one flume option. A higher value is lowered
                            // to 1 and the sediment arrays are resized to match before writing.
                            // The change stays in the model.
                            if (fileFormat == Constants.InputFormat.EEMS85 && sedBed.NSEDFLUME >= 2)
                            {
                                // Example: with EEMS85, an NSEDFLUME of 3 becomes 1, the module
                                // arrays are resized for the grid's LC and the model's KB, NSED
                                // and NSND, and ISEDWC then also becomes 1.
                                sedBed.NSEDFLUME = 1;
                                model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, model.NSED, model.NSND, model.SedZLJ.Bedload_Cutoff);
                                if (model.SedimentBed != null)
                                    model.SedimentBed.ResizeArrays(model.Grid.LC, model.KB, model.NSXD);
                                if (model.SedZLJ != null)
                                    model.SedZLJ.ResizeArray();
                            }
                            // A positive NSEDFLUME overrides ISEDWC.
                            if (sedBed.NSEDFLUME > 0) sedOrg.ISEDWC = sedBed.NSEDFLUME;
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // Nine integer fields. ISEDWC here is the value left after the
                            // NSEDFLUME override, and KB is the model's bed layer count.
                            fo.Write(formatIndent + formatInt, sedOrg.ISEDINT);
                            fo.Write(formatInt, sedOrg.ISEDBINT);
                            fo.Write(formatInt, sedOrg.ISEDWC);
                            fo.Write(formatInt, sedOrg.ISMUD);
                            fo.Write(formatInt, sedBed.ISBEDMAP);
                            fo.Write(formatInt, sedOrg.ISEDVW);
                            fo.Write(formatInt, sedOrg.ISNDVW);
                            fo.Write(formatInt, model.KB);
                            fo.WriteLine(formatInt, sedOrg.ISDTXBUG);
                            continue;
                        }
                        if (cardName == "BEDSTRESS$")
                        {
                            // BEDSTRESS$, ARMOR$, MORPH$ and BEDMECH$ write data only when there
                            // are sediment classes (NSXD > 0).
                            if (model.NSXD > 0)
                            {
                                // This card uses width 8: integers in "{0,8}" and values in "
                                // {0,8:E6}". It writes three integers, two values and then
                                // ISBKERO.
                                valLength = 8;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                fo.Write(formatIndent + formatInt, sedOrg.ISBEDSTR);
                                fo.Write(formatInt, sedOrg.ISBSDIAM);
                                fo.Write(formatInt, sedOrg.ISBSDFUF);
                                fo.Write(formatValue, sedOrg.COEFTSBL);
                                fo.Write(formatValue, sedOrg.VISMUDST);
                                fo.Write(formatInt, sedOrg.ISBKERO);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "ARMOR$")
                        {
                            if (model.NSXD > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                fo.Write(formatIndent + formatInt, sedOrg.ISEDAL);
                                fo.Write(formatInt, sedOrg.ISNDAL);
                                fo.Write(formatInt, sedOrg.IALTYP);
                                fo.Write(formatInt, sedOrg.IALSTUP);
                                fo.Write(formatInt, sedOrg.ISEDEFF);
                                fo.Write(formatValue, sedOrg.HBEDAL);
                                fo.Write(formatValue, sedOrg.COEHEFF);
                                fo.Write(formatValue, sedOrg.COEHEFF2);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "MORPH$")
                        {
                            if (model.NSXD > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // GVC writes the integer ISEDDT. Other formats write the real
                                // SEDSTEP and SEDSTART, so this line has one more field.
                                if (model.IsEFDC_GVC)
                                {
                                    fo.Write(formatIndent + formatInt, sedBed.ISEDDT);
                                }
                                else
                                {
                                    fo.Write(formatIndent + formatValue, sedBed.SEDSTEP);
                                    fo.Write(formatValue, sedBed.SEDSTART);
                                }
                                // The rest of the line is the same in both layouts: IBMECH and
                                // IMORPH, then seven values.
                                fo.Write(formatInt, sedOrg.IBMECH);
                                fo.Write(formatInt, sedBed.IMORPH);
                                fo.Write(formatValue, sedOrg.HBEDMAX);
                                fo.Write(formatValue, sedBed.BEDPORC);
                                fo.Write(formatValue, sedOrg.SEDMDMX);
                                fo.Write(formatValue, sedOrg.SEDMDMN);
                                fo.Write(formatValue, sedOrg.SEDVDRD);
                                fo.Write(formatValue, sedOrg.SEDVDRM);
                                fo.Write(formatValue, sedOrg.SEDVRDT);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "BEDMECH$")
                        {
                            if (model.NSXD > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                fo.Write(formatIndent + formatInt, sedOrg.IBMECHK);
                                fo.Write(formatValue, sedOrg.BMECH1);
                                fo.Write(formatValue, sedOrg.BMECH2);
                                fo.Write(formatValue, sedOrg.BMECH3);
                                fo.Write(formatValue, sedOrg.BMECH4);
                                fo.Write(formatValue, sedOrg.BMECH5);
                                fo.Write(formatValue, sedOrg.BMECH6);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "COHESIVE$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // Rows stop at whichever runs out first, NSED or the class list. A
                            // short list gives fewer rows than NSED.
                            for (i = 0; i < model.NSED && i < sediment.Classes.Count; i++)
                            {
                                // Class i of the list is cohesive class i. Each line has ten
                                // fields, eight values followed by ISEDSCOR and ISPROBDEP.
                                SedimentClass sedClass = sediment.Classes[i];
                                fo.Write(formatIndent + formatValue, sedClass.SEDO);
                                fo.Write(formatValue, sedClass.SEDBO);
                                fo.Write(formatValue, sedClass.SDEN);
                                fo.Write(formatValue, sedClass.SSG);
                                fo.Write(formatValue, sedClass.WSEDO);
                                fo.Write(formatValue, sedClass.SEDSN);
                                fo.Write(formatValue, sedClass.SEXP);
                                fo.Write(formatValue, sedClass.TAUD);
                                fo.Write(formatInt, sedClass.ISEDSCOR);
                                fo.Write(formatInt, sedClass.ISPROBDEP);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "COHRESUSP$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // COHRESUSP$ uses the same class range as COHESIVE$, so it writes the
                            // same number of lines.
                            for (i = 0; i < model.NSED && i < sediment.Classes.Count; i++)
                            {
                                SedimentClass sedClass = sediment.Classes[i];
                                fo.Write(formatIndent + formatInt, sedClass.IWRSP);
                                fo.Write(formatInt, sedClass.IWRSPB);
                                fo.Write(formatValue, sedClass.WRSPO);
                                fo.Write(formatValue, sedClass.TAUR);
                                fo.Write(formatValue, sedClass.TAUN);
                                fo.Write(formatValue, sedClass.TEXP);
                                fo.Write(formatValue, sedClass.VDRRSPO);
                                fo.Write(formatValue, sedClass.COSEDHID);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "NONCOHESIVE$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // Noncohesive classes follow the cohesive ones in Classes, so class i
                            // is at index NSED + i.
                            for (i = 0; i < model.NSND && model.NSED + i < sediment.Classes.Count; i++)
                            {
                                SedimentClass sedClass = sediment.Classes[model.NSED + i];
                                fo.Write(formatIndent + formatValue, sedClass.SEDO);
                                fo.Write(formatValue, sedClass.SEDBO);
                                fo.Write(formatValue, sedClass.SDEN);
                                fo.Write(formatValue, sedClass.SSG);
                                // The stored diameter is divided by 1e6 before writing. For
                                // example, 250 is written as 0.00025.
                                fo.Write(formatValue, sedClass.SEDDIA / 1e6);
                                fo.Write(formatValue, sedClass.WSEDO);
                                fo.Write(formatValue, sedClass.SEDSN);
                                fo.Write(formatValue, sedClass.SEXP);
                                fo.Write(formatValue, sedClass.TAUD);
                                fo.Write(formatInt, sedClass.ISEDSCOR);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "NONCOHEQ$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            for (i = 0; i < model.NSND && model.NSED + i < sediment.Classes.Count; i++)
                            {
                                // The class offset is the same as on NONCOHESIVE$. TAUR, TAUN and
                                // TCSHIELDS use a fixed width 9 with ToString text instead of the
                                // E6 value format.
                                SedimentClass sedClass = sediment.Classes[model.NSED + i];
                                fo.Write(formatIndent + formatInt, sedClass.ISNDEQ);
                                fo.Write(formatInt, sedClass.ISBDLD);
                                fo.Write(" {0, 9}", sedClass.TAUR);
                                fo.Write(" {0, 9}", sedClass.TAUN);
                                fo.Write(" {0, 9}", sedClass.TCSHIELDS);
                                fo.Write(formatInt, sedClass.ISLTAUC);
                                fo.Write(formatInt, sedClass.IBLTAUC);
                                fo.Write(formatInt, sedClass.IROUSE);
                                fo.Write(formatInt, sedClass.ISNDM1);
                                fo.Write(formatInt, sedClass.ISNDM2);
                                fo.Write(formatValue, sedClass.RSNDM);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "BEDLOAD$")
                        {
                            valLength = 7;
                            formatValue = FormatExpG(valLength);
                            for (i = 0; i < model.NSND && model.NSED + i < sediment.Classes.Count; i++)
                            {
                                SedimentClass sedClass = sediment.Classes[model.NSED + i];
                                // formatInt is not reset in this card. It still holds the width 7
                                // set after the header.
                                fo.Write(formatIndent + formatInt, sedClass.IBEDLD);
                                fo.Write(formatValue, sedClass.SBDLDA);
                                fo.Write(formatValue, sedClass.SBDLDB);
                                fo.Write(formatValue, sedClass.SBDLDG1);
                                fo.Write(formatValue, sedClass.SBDLDG2);
                                fo.Write(formatValue, sedClass.SBDLDG3);
                                fo.Write(formatValue, sedClass.SBDLDG4);
                                fo.Write(formatValue, sedClass.SBDLDP);
                                fo.Write(formatInt, sedClass.ISBLFUC);
                                fo.Write(formatValue, sedClass.BLBSNT);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "TOXICS$" && model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = MasterWrite.FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // Lines follow toxicModule.Classes, not NTOX, so once NTOX is
                                    // positive the class count decides how many lines appear. A
                                    // name is written, quoted, only when it is non-empty.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatInt, toxicModule.Classes[k].ICFLAG);
                                    fo.Write(formatInt, toxicModule.Classes[k].ITXBDUT);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOXINTW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOXINTB);
                                    fo.Write(formatValue, toxicModule.Classes[k].RKTOXW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TKTOXW);
                                    fo.Write(formatValue, toxicModule.Classes[k].RKTOXB);
                                    fo.Write(formatValue, toxicModule.Classes[k].TRTOXB);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name)) fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }
                        if (cardName == "TXINPUT$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = MasterWrite.FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // This card and TOXICS$ write the same first five fields; the
                                    // non-GVC line then takes a unit label in place of the four
                                    // rate values.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatInt, toxicModule.Classes[k].ICFLAG);
                                    fo.Write(formatInt, toxicModule.Classes[k].ITXBDUT);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOXINTW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOXINTB);

                                    // The unit label follows ITXBDUT: 0 gives (ug/l), 1 gives
                                    // (ug/g), and any other value gives (g/m2). The label is
                                    // stored on the class as well.
                                    if (toxicModule.Classes[k].ITXBDUT == 0)
                                        toxicModule.Classes[k].UnitLabel = "(ug/l)";
                                    else if (toxicModule.Classes[k].ITXBDUT == 1)
                                        toxicModule.Classes[k].UnitLabel = "(ug/g)";
                                    else
                                        toxicModule.Classes[k].UnitLabel = "(g/m2)";
                                    fo.Write(" {0}", toxicModule.Classes[k].UnitLabel);

                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);

                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }
                        if (cardName == "PARAMSET$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // Example: a class with NTOXN 1 and six ITOXKIN entries writes
                                    // seven indented width-7 fields, each starting with a blank.
                                    // ITOXKIN needs at least six entries.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    // Each of the six ITOXKIN values carries the indent prefix.
                                    for (i = 0; i < 6; i++)
                                    {
                                        fo.Write(formatIndent + formatInt, toxicModule.Classes[k].ITOXKIN[i]);
                                    }
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);

                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }

                        if (cardName == "KINETICS$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // One line for the whole module, not one per class: four values,
                                // then ITOXTEMP and TOXTEMP.
                                fo.Write(formatIndent + formatValue, toxicModule.TOXSTEPW);
                                fo.Write(formatValue, toxicModule.TOXSTEPB);
                                fo.Write(formatValue, toxicModule.TOX_VEL_MAX);
                                fo.Write(formatValue, toxicModule.TOX_DEP_MAX);
                                fo.Write(formatInt, toxicModule.ITOXTEMP);
                                fo.Write(formatValue, toxicModule.TOXTEMP);
                                fo.WriteLine();
                            }
                            continue;
                        }

                        // not written for GVC
                        if (cardName == "TOXPARAMS$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // Ten class values follow NTOXN. A name is passed through the
                                    // value format after two blanks, so it appears unquoted, after
                                    // the blank that FormatExpG adds.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BLK_KW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BLK_KB);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BLK_MXD);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_KW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_KB);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_MXD);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_Q10W);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_Q10B);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_TW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_BIO_TB);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(formatValue, "  " + toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }

                        // not written for GVC
                        if (cardName == "PARTPARAMS$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // Names on this card are quoted, unlike on TOXPARAMS$.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_MW);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_HE);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_KV_TCOEFF);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_ATM);
                                    fo.Write(formatValue, toxicModule.Classes[k].TOX_VOL_ADJ);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }

                        if (cardName == "TOXDIFF$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // The fields are NTOXN, ISTOC and four diffusion values. For
                                    // GVC models these four values are written on TOXVOL$ instead.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatInt, toxicModule.Classes[k].ISTOC);
                                    fo.Write(formatValue, toxicModule.Classes[k].DIFTOX);
                                    fo.Write(formatValue, toxicModule.Classes[k].DIFTOXS);
                                    fo.Write(formatValue, toxicModule.Classes[k].PDIFTOX);
                                    fo.Write(formatValue, toxicModule.Classes[k].DPDIFTOX);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }

                        if (cardName == "TOXVOL$" && model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // The GVC line carries ISTOC, four rate values and the same
                                    // four diffusion values that TOXDIFF$ writes for other models.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatInt, toxicModule.Classes[k].ISTOC);
                                    fo.Write(formatValue, toxicModule.Classes[k].VOLTOX);
                                    fo.Write(formatValue, toxicModule.Classes[k].RMOLTX);
                                    fo.Write(formatValue, toxicModule.Classes[k].RKTOXP);
                                    fo.Write(formatValue, toxicModule.Classes[k].SKTOXP);
                                    fo.Write(formatValue, toxicModule.Classes[k].DIFTOX);
                                    fo.Write(formatValue, toxicModule.Classes[k].DIFTOXS);
                                    fo.Write(formatValue, toxicModule.Classes[k].PDIFTOX);
                                    fo.Write(formatValue, toxicModule.Classes[k].DPDIFTOX);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(formatValue, "  " + toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }

                        if (cardName == "TOXADV$" && model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0 && model.IsEFDC_GVC)
                            {
                                valLength = 9;
                                formatInt = FormatInt(valLength);
                                // Four module-level integers at width 9, written as one line when
                                // NTOX is positive.
                                fo.Write(formatIndent + formatInt, toxicModule.IADTOXDP);
                                fo.Write(formatInt, toxicModule.IADTOXCOR);
                                fo.Write(formatInt, toxicModule.ISTOXALL);
                                fo.Write(formatInt, toxicModule.NSTOXALL);
                                fo.WriteLine();
                            }
                            continue;
                        }

                        if (cardName == "TOXPART$")
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    ToxicClass toxClass = toxicModule.Classes[k];
                                    // One line is written per toxic and sediment class. Cohesive
                                    // classes come first and are numbered 1 to NSED. Noncohesive
                                    // classes follow at NSED+1 onward, and their arrays are
                                    // indexed by the same offset.
                                    for (j = 0; j < model.NSED; j++)
                                    {
                                        // Example: NSED 2 and NSND 1 give three lines per toxic
                                        // class, numbered 1, 2 and 3. The partition arrays need
                                        // NSED + NSND entries.
                                        fo.Write(formatIndent + formatInt, toxClass.NTOXN);
                                        fo.Write(formatInt, j + 1);
                                        fo.Write(formatInt, toxClass.ITXPARW[j]);
                                        fo.Write(formatValue, toxClass.TOXPARW[j]);
                                        fo.Write(formatValue, toxClass.CONPARW[j]);
                                        fo.Write(formatInt, toxClass.ITXPARB[j]);
                                        fo.Write(formatValue, toxClass.TOXPARB[j]);
                                        fo.Write(formatValue, toxClass.CONPARB[j]);
                                        fo.WriteLine();
                                    }
                                    for (j = 0; j < model.NSND; j++)
                                    {
                                        fo.Write(formatIndent + formatInt, toxClass.NTOXN);
                                        fo.Write(formatInt, j + model.NSED + 1);
                                        fo.Write(formatInt, toxClass.ITXPARW[j + model.NSED]);
                                        fo.Write(formatValue, toxClass.TOXPARW[j + model.NSED]);
                                        fo.Write(formatValue, toxClass.CONPARW[j + model.NSED]);
                                        fo.Write(formatInt, toxClass.ITXPARB[j + model.NSED]);
                                        fo.Write(formatValue, toxClass.TOXPARB[j + model.NSED]);
                                        fo.Write(formatValue, toxClass.CONPARB[j + model.NSED]);
                                        fo.WriteLine();
                                    }
                                }
                            }
                            continue;
                        }

                        if (cardName == "TOXORGC$")
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // One module-level line: four integer switches, then four values.
                                fo.Write(formatIndent + formatInt, toxicModule.ISTDOCW);
                                fo.Write(formatInt, toxicModule.ISTPOCW);
                                fo.Write(formatInt, toxicModule.ISTDOCB);
                                fo.Write(formatInt, toxicModule.ISTPOCB);
                                fo.Write(formatValue, toxicModule.STDOCWC);
                                fo.Write(formatValue, toxicModule.STPOCWC);
                                fo.Write(formatValue, toxicModule.STDOCBC);
                                fo.Write(formatValue, toxicModule.STPOCBC);
                                fo.WriteLine();
                            }
                            continue;
                        }

                        if (cardName == "TOXPARTC$")
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 9;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    ToxicClass toxClass = toxicModule.Classes[k];
                                    // Two rows are written per toxic class, numbered 1 and 2.
                                    for (j = 0; j <= 1; j++)
                                    {
                                        if (model.NTOX > 0)
                                        {
                                            // Each class writes two rows from entries 0 and 1 of
                                            // its WC and BC arrays, so those arrays need at least
                                            // two entries. The name is written in quotes even when
                                            // it is empty.
                                            fo.Write(formatIndent + formatInt, toxClass.NTOXN);
                                            fo.Write(formatInt, j + 1);
                                            fo.Write(formatInt, toxClass.ITXPARWC[j]);
                                            fo.Write(formatValue, toxClass.TOXPARWC[j]);
                                            fo.Write(formatValue, toxClass.CONPARWC[j]);
                                            fo.Write(formatInt, toxClass.ITXPARBC[j]);
                                            fo.Write(formatValue, toxClass.TOXPARBC[j]);
                                            fo.Write(formatValue, toxClass.CONPARBC[j]);
                                            fo.Write(" \"{0}\"", toxClass.Name);
                                            fo.WriteLine();
                                        }
                                    }
                                }
                            }
                            continue;
                        }

                        if (cardName == "FPOC$")
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 9;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                // The product is zero when either count is zero, so nothing is
                                // written without both toxics and sediment classes.
                                if (model.NTOX * model.NSXD > 0)
                                {
                                    for (k = 0; k < toxicModule.Classes.Count; k++)
                                    {
                                        // Example: NSXD 3 with an FPOCWC of two entries writes
                                        // NTOXN, two values and the quoted name.
                                        fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                        for (i = 0; i < model.NSXD; i++)
                                        {
                                            // Classes whose FPOCWC is shorter than NSXD get fewer
                                            // values on their line.
                                            if (i < toxicModule.Classes[k].FPOCWC.Length)
                                                fo.Write(formatValue, toxicModule.Classes[k].FPOCWC[i]);
                                        }
                                        fo.Write(" \"{0}\"", toxicModule.Classes[k].Name);

                                        fo.WriteLine();
                                    }
                                }
                            }
                            continue;
                        }

                        if (cardName == "FPOC2$")
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 9;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    // This card is bounded by the length of FPOCSB alone, not by
                                    // NSXD, so its value count can differ from that of FPOC$.
                                    for (i = 0; i < toxicModule.Classes[k].FPOCSB.Length; i++)
                                    {
                                        fo.Write(formatValue, toxicModule.Classes[k].FPOCSB[i]);
                                    }
                                    fo.WriteLine(" \"{0}\"", toxicModule.Classes[k].Name);
                                }
                            }
                            continue;
                        }

                        if (cardName == "TXBUG$" && !model.IsEFDC_GVC)
                        {
                            if (model.NTOX > 0)
                            {
                                valLength = 7;
                                formatInt = FormatInt(valLength);
                                formatValue = FormatExpG(valLength);
                                for (k = 0; k < toxicModule.Classes.Count; k++)
                                {
                                    // Two integer-value pairs follow NTOXN. As on TOXPARAMS$, a
                                    // non-empty name goes through the value format and is
                                    // unquoted.
                                    fo.Write(formatIndent + formatInt, toxicModule.Classes[k].NTOXN);
                                    fo.Write(formatInt, toxicModule.Classes[k].ITXDRY);
                                    fo.Write(formatValue, toxicModule.Classes[k].TXDRY);
                                    fo.Write(formatInt, toxicModule.Classes[k].ITXWET);
                                    fo.Write(formatValue, toxicModule.Classes[k].TXWET);
                                    if (!string.IsNullOrEmpty(toxicModule.Classes[k].Name))
                                        fo.Write(formatValue, "  " + toxicModule.Classes[k].Name);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }
                        if (cardName == "COND$")
                        {
                            // The NCB* counts are recomputed from the boundary groups before they
                            // are written, so they always match the cells actually stored.
                            WriteConcBoundaryOnOpenBoundary(model);

                            // For GVC input cards the dye rate is converted from 1/day to 1/sec
                            fo.Write("{0, 7} {1, 7}", model.BSC, model.TEMO);
                            // The first three fields use ToString text without the E6 format. BSC
                            // and TEMO share one Write, so this line has no leading blank.
                            fo.Write(" {0, 7}", model.HEQT);

                            // EEMS85 and GVC take the seven-field tail with ISBEDTEMI, KBH and the
                            // converted rate. Other formats write RKDYE as stored in its place,
                            // with no conversion.
                            if ((fileFormat == Constants.InputFormat.EEMS85) || model.IsEFDC_GVC)
                            {

                                // The dye decay rate is converted from per day to per second. For
                                // example, 0.864 gives 1e-5. ITYPE 2 writes 1000 instead. Only dye
                                // class 0 is used, so DyeModule must have at least one class.
                                double rateByConversion = model.DyeModule.Classes[0].KRATE1 / 86400; // 1/sec
                                if (model.DyeModule.Classes[0].ITYPE == 2) rateByConversion = 1000;
                                fo.WriteLine(" {0, 7} {1, 7} {2, 7} {3, 7} {4, 7} {5, 7} {6, 7}", model.ISBEDTEMI, model.KBH, rateByConversion, model.NCBS, model.NCBW, model.NCBE, model.NCBN);

                            }
                            else
                            {
                                fo.WriteLine(" {0, 7} {1, 7} {2, 7} {3, 7} {4, 7}", model.RKDYE, model.NCBS, model.NCBW, model.NCBE, model.NCBN);
                            }
                            continue;
                        }
                        if (cardName == "ICEPRT$")
                        {
                            // Non-GVC models only. With no ice module the four values are written
                            // as 0, which prints as "0.000000E+000".
                            if (!model.IsEFDC_GVC)
                            {
                                valLength = 7;
                                formatInt = MasterWrite.FormatInt(valLength);
                                formatValue = MasterWrite.FormatExpG(valLength);
                                fo.Write(formatIndent + formatInt, model.ISICE);
                                fo.Write(formatInt, model.NISER);
                                fo.Write(formatValue, model.IceModule != null ? model.IceModule.TEMPICE : 0);
                                fo.Write(formatValue, model.IceModule != null ? model.IceModule.CDICE : 0);
                                fo.Write(formatValue, model.IceModule != null ? model.IceModule.RICETHKMAX : 0);
                                fo.Write(formatValue, model.IceModule != null ? model.IceModule.RICETHK0 : 0);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "ICECOEFF$")
                        {
                            // The ice coefficients need an active ice module with ISICE above 2.
                            if (model.IsIceOn && (model.ISICE > 2) && !model.IsEFDC_GVC)
                            {
                                valLength = 7;
                                formatValue = MasterWrite.FormatExpG(valLength);
                                // Thirteen fields: twelve values, with MELTFACTOR at width 10, and
                                // ISRHEVAP through the width-7 integer format.
                                fo.Write(formatIndent + formatValue, model.IceModule.HWI);
                                fo.Write(formatValue, model.IceModule.ICEK);
                                fo.Write(formatValue, model.IceModule.ALBEDO);
                                fo.Write(formatValue, model.IceModule.BETAI);
                                fo.Write(formatValue, model.IceModule.GAMMAI);
                                fo.Write(formatValue, model.IceModule.ICETHMN);
                                fo.Write(formatValue, model.IceModule.RHOI);
                                fo.Write(formatInt, model.IceModule.ISRHEVAP);
                                fo.Write(formatValue, model.IceModule.RISEVEL);
                                fo.Write(FormatExpG(10), model.IceModule.MELTFACTOR);
                                fo.Write(formatValue, model.IceModule.AFW);
                                fo.Write(formatValue, model.IceModule.BFW);
                                fo.Write(formatValue, model.IceModule.CFW);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "METEOR" && !model.IsEFDC_GVC)
                        {
                            // AtmModule and WindModule are used without null checks, so both must
                            // exist whenever a non-GVC file is written.
                            AtmosphericModule atmosphericModule = model.AtmModule;
                            // Evaporation option 2 zeroes the three wind-function coefficients in
                            // the model before they are written.
                            if (atmosphericModule.IEvap == 2)
                                for (i = 0; i < 3; i++)
                                    model.WindModule.WindFunc[i] = 0;

                            // Longitude and latitude use the E6 value format left by the card
                            // reset. Example: a longitude of -122.5 prints " -1.225000E+002".
                            fo.Write(formatIndent + formatValue, model.Longitude);
                            fo.Write(formatValue, model.Latitude);
                            // These two flags are written as strings, so the exponential format
                            // leaves them as " 1", "-1" or " 0".
                            fo.Write(formatValue, atmosphericModule.IsComputeSolRad ? " 1" : "-1");
                            fo.Write(formatValue, atmosphericModule.IsUseShade ? " 1" : " 0");
                            // IEvap is the only integer. The three wind-function coefficients
                            // follow, set to zero above when IEvap is 2.
                            fo.Write(formatInt, atmosphericModule.IEvap);
                            for (i = 0; i < 3; i++)
                            {
                                fo.Write(formatValue, model.WindModule.WindFunc[i]);
                            }
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "SUNTHFAC$" && !model.IsEFDC_GVC)
                        {
                            if (model.NASER > 0)
                            {
                                // Thirteen values. HeatFactors becomes 1 or 0 and prints as
                                // "1.000000E+000" or "0.000000E+000".
                                AtmosphericModule atmosphericModule = model.AtmModule;
                                valLength = 7;
                                formatValue = FormatExpG(valLength);
                                fo.Write(formatIndent);
                                fo.Write(formatValue, atmosphericModule.IASWRAD);
                                fo.Write(formatValue, atmosphericModule.REVC0);
                                fo.Write(formatValue, atmosphericModule.RCHC0);
                                fo.Write(formatValue, atmosphericModule.HeatFactors ? 1 : 0);
                                fo.Write(formatValue, atmosphericModule.SWRATNF);
                                fo.Write(formatValue, atmosphericModule.SWRATNS);
                                fo.Write(formatValue, atmosphericModule.FSWRATF);
                                fo.Write(formatValue, atmosphericModule.TEMTHKO);
                                fo.Write(formatValue, atmosphericModule.TEMBO);
                                fo.Write(formatValue, atmosphericModule.HTBED1);
                                fo.Write(formatValue, atmosphericModule.HTBED2);
                                fo.Write(formatValue, model.WQKEB);
                                fo.Write(formatValue, model.KeTSS);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        // Dye classes are written only for non-GVC models in formats after EEMS85.
                        // For GVC or EEMS85, COND$ carries a dye decay rate instead, converted
                        // from class 0.
                        if (cardName == "DYE$" && !model.IsEFDC_GVC && fileFormat != Constants.InputFormat.EEMS85)
                        {
                            if (model.IsDyeOn)
                            {
                                // One line per class, numbered from 1. The unit label is unquoted
                                // and the name is quoted.
                                for (i = 0; i < model.DyeModule.Classes.Count; i++)
                                {
                                    DyeClass dye = model.DyeModule.Classes[i];
                                    // Decay rates are stored per day and written per second,
                                    // divided by 86400.
                                    // The rates per second in exponent form: a rate of 0.35 per day is 4.05E-06 per second,
                                    // which four decimals wrote as 0.
                                    fo.WriteLine("{0, 7} {1, 7} {2, 13:E6} {3, 13:E6} {4, 9:F4} {5, 9:F4} {6, 9:F4} {7, 7} {8, 7} {9, 9} \"{10}\"", i + 1, dye.ITYPE, dye.KRATE0 / 86400, dye.KRATE1 / 86400,
                                             dye.TADJ, dye.TREF, dye.SETTLE, dye.ICFLAG, dye.IC, dye.UnitLabel, dye.Name);
                                }
                            }
                            continue;
                        }
                        if (cardName == "CBS$")
                        {
                            // Each side has five cards. Row 0 of the concentrations feeds WS/SED,
                            // and row 1 feeds WP/SEP.
                            WriteExternalBoundaryGroup(fo, model, BoundaryType.South, fileFormat);
                            continue;
                        }
                        if (cardName == "WSS$")
                        {
                            // Row 0 of the south concentrations goes here; WPS$ writes row 1 of
                            // the same arrays through the same helper.
                            WriteIntBoundaryGroup(fo, model, BoundaryType.South, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "SEDS$")
                        {
                            // Sediment row 0, cohesive then noncohesive. SEPS$ writes row 1
                            // through the same helper.
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.South, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "WPS$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.South, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "SEPS$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.South, 1, fileFormat);
                            continue;
                        }

                        if (cardName == "CBW$")
                        {
                            // The west, east and north cards repeat the south pattern for their
                            // own side, with the same helpers and rows.
                            WriteExternalBoundaryGroup(fo, model, BoundaryType.West, fileFormat);
                            continue;
                        }
                        if (cardName == "WSW$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.West, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "SEDW$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.West, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "WPW$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.West, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "SEPW$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.West, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "CBE$")
                        {
                            WriteExternalBoundaryGroup(fo, model, BoundaryType.East, fileFormat);
                            continue;
                        }
                        if (cardName == "WSE$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.East, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "SEDE$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.East, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "WPE$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.East, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "SEPE$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.East, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "CBN$")
                        {
                            WriteExternalBoundaryGroup(fo, model, BoundaryType.North, fileFormat);
                            continue;
                        }
                        if (cardName == "WSN$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.North, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "SEDN$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.North, 0, fileFormat);
                            continue;
                        }
                        if (cardName == "WPN$")
                        {
                            WriteIntBoundaryGroup(fo, model, BoundaryType.North, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "SEPN$")
                        {
                            WriteIntBoundarySedGroup(fo, model, BoundaryType.North, 1, fileFormat);
                            continue;
                        }
                        if (cardName == "DUMPC$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // NLCDA is written here and is also the row count of CELLDMPC$, so
                            // ITPCDA to NSN need at least NLCDA entries.
                            fo.Write(formatIndent + formatInt, model.Dummy.NLCDA);
                            fo.Write(formatValue, model.Dummy.TSCDA);
                            // Seven flags are written, ISCDA[0] through ISCDA[6].
                            for (i = 0; i < 7; i++)
                                fo.Write(formatInt, model.Dummy.ISCDA[i]);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "CELLDMPC$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // This uses the formatSect1 left from the card reset, which is the
                            // indent plus width 7.
                            for (i = 0; i < model.Dummy.NLCDA; i++)
                            {
                                // Rows have thirteen fields for GVC models and twelve for other
                                // models.
                                fo.Write(formatSect1, model.Dummy.ITPCDA[i]);
                                fo.Write(formatInt, model.Dummy.ICDA[i]);
                                fo.Write(formatInt, model.Dummy.JCDA[i]);
                                fo.Write(formatInt, model.Dummy.ICCDA[i]);
                                fo.Write(formatInt, model.Dummy.JCCDA[i]);
                                // IDIRCDA exists only in GVC files, so GVC lines have one more
                                // column.
                                if (model.IsEFDC_GVC)  // GVC only
                                    fo.Write(formatInt, model.Dummy.IDIRCDA[i]);
                                fo.Write(formatInt, model.Dummy.NS[i]);
                                fo.Write(formatInt, model.Dummy.NT[i]);
                                fo.Write(formatInt, model.Dummy.ND[i]);
                                fo.Write(formatInt, model.Dummy.NSF[i]);
                                fo.Write(formatInt, model.Dummy.NTX[i]);
                                fo.Write(formatInt, model.Dummy.NSD[i]);
                                fo.WriteLine(formatInt, model.Dummy.NSN[i]);
                            }
                            continue;
                        }
                        if (cardName == "LPT$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // ISPD is written as 0 unless particle tracking is on.
                            fo.Write(formatIndent + formatInt, model.IsLPTOn ? model.LPTModule.ISPD : 0);
                            // EEMS85 and GVC lines add ten particle settings, each written as 0
                            // when LPTModule is null. Other formats write ISPD alone.
                            if ((fileFormat == Constants.InputFormat.EEMS85) || model.IsEFDC_GVC)
                            {
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.NPD : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.NPDRT : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.NWPD : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.ISLRPD : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.ILRPD1 : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.ILRPD2 : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.JLRPD1 : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.JLRPD2 : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.MLRPDRT : 0);
                                fo.Write(formatInt, model.LPTModule != null ? model.LPTModule.IPLRPD : 0);
                            }
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "POINTPART$" && model.IsLPTOn)
                        {
                            // write number of particles drop and their location
                            if ((fileFormat == Constants.InputFormat.EEMS85) || model.IsEFDC_GVC)
                            {
                                valLength = 7;
                                formatValue = MasterWrite.FormatExpG(valLength);
                                // The count comes from model.NPD while the coordinates come from
                                // LPTModule, so RI, RJ and RK need at least model.NPD entries.
                                // With particle tracking off, this branch is not entered and no
                                // later branch names POINTPART$.
                                for (int n = 0; n < model.NPD; n++)
                                {
                                    fo.Write(formatIndent + formatValue, model.LPTModule.RI[n]);
                                    fo.Write(formatValue, model.LPTModule.RJ[n]);
                                    fo.Write(formatValue, model.LPTModule.RK[n]);
                                    fo.WriteLine();
                                }
                            }
                            continue;
                        }
                        if (cardName == "FLCO$")
                        {
                            if ((fileFormat == Constants.InputFormat.EEMS85) || model.IsEFDC_GVC)
                            {
                                valLength = 7;
                                formatValue = MasterWrite.FormatExpG(valLength);
                                // Six values, written only for EEMS85 and GVC output; other
                                // formats get the label with no data.
                                fo.Write(formatIndent + formatValue, model.Dummy.CDLON1);
                                fo.Write(formatValue, model.Dummy.CDLON2);
                                fo.Write(formatValue, model.Dummy.CDLON3);
                                fo.Write(formatValue, model.Dummy.CDLAT1);
                                fo.Write(formatValue, model.Dummy.CDLAT2);
                                fo.Write(formatValue, model.Dummy.CDLAT3);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "DUMPF$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = FormatExpG(valLength);
                            // ISDUMP here is 0 if output was reset. The line has ten fields, with
                            // TSDUMP and TEDUMP as the only values.
                            fo.Write(formatIndent + formatInt, model.Dummy.ISDUMP);
                            fo.Write(formatInt, model.Dummy.ISADMP);
                            fo.Write(formatInt, model.Dummy.NSDUMP);
                            fo.Write(formatValue, model.Dummy.TSDUMP);
                            fo.Write(formatValue, model.Dummy.TEDUMP);
                            fo.Write(formatInt, model.Dummy.ISDMPP);
                            fo.Write(formatInt, model.Dummy.ISDMPU);
                            fo.Write(formatInt, model.Dummy.ISDMPW);
                            fo.Write(formatInt, model.Dummy.ISDMPT);
                            fo.Write(formatInt, model.Dummy.IADJDMP);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "LINE2$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // When point sources are on, slot 3 of the surface plots takes the
                            // point-source count. The normalisation step sets slot 4 instead.
                            if (model.Linkage.ISPPH != 0) model.Dummy.NPSPH[3] = model.Linkage.NPPPH;

                            // Seven rows are written, labelled by sectionHeader[1] through [7].
                            for (i = 0; i < 7; i++)
                            {
                                // Rows 0 to 6 write ISSPH, NPSPH, ISRSPH and ISPHXY for the same
                                // slot. The quoted label has a blank inside the quotes, so row 0
                                // ends with " Hydr" in quotes.
                                fo.Write(formatIndent + formatInt, model.Dummy.ISSPH[i]);
                                fo.Write(formatInt, model.Dummy.NPSPH[i]);
                                fo.Write(formatInt, model.Dummy.ISRSPH[i]);
                                fo.Write(formatInt, model.Dummy.ISPHXY[i]);
                                fo.WriteLine(" \" {0}\"", sectionHeader[i + 1]);
                            }
                            continue;
                        }
                        if (cardName == "OILSPL$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);

                            // Bed output is disabled when there is no sediment and fewer than two
                            // bed layers.
                            if (!model.IsCohesiveOn && !model.IsNoncohesiveOn && model.KB < 2)
                            {
                                // Example: with no cohesive or noncohesive sediment and KB 1,
                                // ISBEXP and ISBPH are both cleared. With KB 2, or with either
                                // sediment type on, both keep their values.
                                model.Linkage.ISBEXP = 0;
                                model.Dummy.ISBPH = 0;
                            }

                            fo.Write(formatIndent + formatInt, model.Dummy.ISBPH);
                            fo.Write(formatInt, model.Linkage.ISBEXP);
                            fo.Write(formatInt, model.Dummy.NPBPH);
                            fo.Write(formatInt, model.Dummy.ISRBPH);
                            fo.Write(formatInt, model.Dummy.ISBBDN);
                            fo.Write(formatInt, model.Dummy.ISBLAY);
                            fo.Write(formatInt, model.Dummy.ISBPOR);
                            fo.Write(formatInt, model.Dummy.ISBSED);
                            fo.Write(formatInt, model.Dummy.ISBSND);
                            fo.Write(formatInt, model.Dummy.ISBVDR);
                            fo.WriteLine(formatInt, model.Dummy.ISBARD);

                            continue;
                        }
                        if (cardName == "HYDBL$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // Two integers, then two values. formatInt is set to width 7 again
                            // here, the same as the reset.
                            fo.Write(formatIndent + formatInt, model.Dummy.ISFDCH);
                            fo.Write(formatInt, model.Dummy.NFDCHZ);
                            // formatValue still holds the E6 format from the card reset.
                            fo.Write(formatValue, model.Dummy.HBFDCH);
                            fo.Write(formatValue, model.Dummy.TFCAVG);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "LINE$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // The four point-source fields as left by UpdateHydroModuleSettings.
                            // With LinkToEE and reset output, this line reads 1, 1, ISRPPH and 3.
                            fo.Write(formatIndent + formatInt, model.Linkage.ISPPH);
                            fo.Write(formatInt, model.Linkage.NPPPH);
                            fo.Write(formatInt, model.Linkage.ISRPPH);
                            fo.WriteLine(formatInt, model.Linkage.IPPHXY);
                            continue;
                        }
                        if (cardName == "LINE1$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // Vertical-profile fields. When output was reset, NPVPH was set from
                            // NPPPH or cleared to 0 during normalisation.
                            fo.Write(formatIndent + formatInt, model.Dummy.ISVPH);
                            fo.Write(formatInt, model.Dummy.NPVPH);
                            fo.Write(formatInt, model.Dummy.ISRVPH);
                            fo.WriteLine(formatInt, model.Dummy.IVPHXY);
                            continue;
                        }
                        if (cardName == "VELS$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // Labels for the seven rows of VELS$. The first is "Surface".
                            string[] vs = new string[] { " \"Surface\"", " \"Bottom\"", "\"Interior\"", " \"6\"", "\"Interior\"", " \"Upwell\"", " \"Downwell\"" };
                            // Row 0 uses the first element of each array, and rows 1 to 6 use
                            // elements 1 to 6, so NPSPV, ISSPV, ISRSPV and ISHPLTV need seven
                            // entries. Labels 2 and 4 have no blank at the start of their string.
                            fo.Write(formatIndent + formatInt, model.Dummy.ISECSPV);
                            fo.Write(formatInt, model.Dummy.NPSPV[0]);
                            fo.Write(formatInt, model.Dummy.ISSPV[0]);
                            fo.Write(formatInt, model.Dummy.ISRSPV[0]);
                            fo.Write(formatInt, model.Dummy.ISHPLTV[0]);
                            fo.WriteLine(" {0}", vs[0]);
                            for (i = 1; i < 7; i++)
                            {
                                // Only the first row carries ISECSPV. Rows 1 to 6 write 0 in that
                                // column.
                                fo.Write(formatIndent + formatInt, 0);
                                fo.Write(formatInt, model.Dummy.NPSPV[i]);
                                fo.Write(formatInt, model.Dummy.ISSPV[i]);
                                fo.Write(formatInt, model.Dummy.ISRSPV[i]);
                                fo.Write(formatInt, model.Dummy.ISHPLTV[i]);
                                fo.WriteLine(" {0}", vs[i]);
                            }
                            continue;
                        }
                        if (cardName == "CELLSPV$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // One row per section, numbered from 1, up to ISECSPV. NIJSPV also
                            // sets how many cell rows CELLPV$ writes for that section.
                            for (i = 0; i < model.Dummy.ISECSPV; i++)
                            {
                                fo.Write(formatIndent + formatInt, i + 1);
                                fo.Write(formatInt, model.Dummy.NIJSPV[i]);
                                fo.Write(formatValue, model.Dummy.SECID[i]);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "CELLPV$")
                        {
                            // ib numbers cells across all sections in one running sequence. For
                            // example, sections of 3 and 2 cells give 1 to 5.
                            int ib = 0;
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            for (i = 0; i < model.Dummy.ISECSPV; i++)
                            {
                                // ISPV and JSPV are jagged arrays indexed by section and then
                                // cell, so section i needs NIJSPV[i] entries in each.
                                for (j = 0; j < model.Dummy.NIJSPV[i]; j++)
                                {
                                    ib++;
                                    fo.Write(formatIndent + formatInt, ib);
                                    fo.Write(formatInt, model.Dummy.ISPV[i][j]);
                                    fo.WriteLine(formatInt, model.Dummy.JSPV[i][j]);
                                }
                            }
                            continue;
                        }
                        if (cardName == "VELV$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            // More than 9 vertical sections is lowered to 9, and the model is
                            // changed too.
                            if (model.Dummy.ISECVPV > 9) model.Dummy.ISECVPV = 9;
                            fo.Write(formatIndent + formatInt, model.Dummy.ISECVPV);
                            fo.Write(formatInt, model.Dummy.NPVPV);
                            fo.Write(formatInt, model.Dummy.ISVPV);
                            fo.WriteLine(formatInt, model.Dummy.ISRVPV);
                            continue;
                        }
                        if (cardName == "CELLVPV$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // Rows follow ISECVPV, which VELV$ caps at 9 when it is written.
                            for (i = 0; i < model.Dummy.ISECVPV; i++)
                            {
                                fo.Write(formatIndent + formatInt, i + 1);
                                fo.Write(formatInt, model.Dummy.NIJVPV[i]);
                                fo.Write(formatValue, model.Dummy.ANGVPV[i]);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "CELLpPV$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            for (i = 0; i < model.Dummy.ISECVPV; i++)
                            {
                                for (j = 0; j < model.Dummy.NIJVPV[i]; j++)
                                {
                                    // IVPV and JVPV are written as whole values, not indexed by i
                                    // or j.
                                    fo.Write(formatIndent + formatInt, model.Dummy.IVPV);
                                    fo.WriteLine(formatInt, model.Dummy.JVPV);
                                }
                            }
                            continue;
                        }
                        if (cardName == "OUTPUT2$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // A KPC of zero or less defaults to the layer count.
                            if (model.Dummy.KPC <= 0) model.Dummy.KPC = grid.KC;
                            // Ten integers, then SELVMAX and BELVMIN as values. IS3DO is 0 when
                            // output was reset.
                            fo.Write(formatIndent + formatInt, model.Dummy.IS3DO);
                            fo.Write(formatInt, model.Dummy.ISR3DO);
                            fo.Write(formatInt, model.Dummy.NP3DO);
                            fo.Write(formatInt, model.Dummy.KPC);
                            fo.Write(formatInt, model.Dummy.NWGG);
                            fo.Write(formatInt, model.Dummy.I3DMI);
                            fo.Write(formatInt, model.Dummy.I3DMA);
                            fo.Write(formatInt, model.Dummy.J3DMI);
                            fo.Write(formatInt, model.Dummy.J3DMA);
                            fo.Write(formatInt, model.Dummy.I3DRW);
                            fo.Write(formatValue, model.Dummy.SELVMAX);
                            fo.Write(formatValue, model.Dummy.BELVMIN);
                            fo.WriteLine();
                            continue;
                        }
                        if (cardName == "OUTPUT211$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // Nine fixed rows, one for each name: UUU, VVV, WWW, SAL, TEM, DYE,
                            // SED, SND and TOX. Each row holds the name, two integers, and then
                            // the maximum and minimum values.
                            fo.Write(" {0}", "UUU");
                            fo.Write(formatInt, model.Dummy.IS3DUUU);
                            fo.Write(formatInt, model.Dummy.JS3DUUU);
                            fo.Write(formatValue, model.Dummy.UUU3DMA);
                            fo.WriteLine(formatValue, model.Dummy.UUU3DMI);
                            fo.Write(" {0}", "VVV");
                            fo.Write(formatInt, model.Dummy.IS3DVVV);
                            fo.Write(formatInt, model.Dummy.JS3DVVV);
                            fo.Write(formatValue, model.Dummy.VVV3DMA);
                            fo.WriteLine(formatValue, model.Dummy.VVV3DMI);
                            fo.Write(" {0}", "WWW");
                            fo.Write(formatInt, model.Dummy.IS3DWWW);
                            fo.Write(formatInt, model.Dummy.JS3DWWW);
                            fo.Write(formatValue, model.Dummy.WWW3DMA);
                            fo.WriteLine(formatValue, model.Dummy.WWW3DMI);
                            fo.Write(" {0}", "SAL");
                            fo.Write(formatInt, model.Dummy.IS3DSAL);
                            fo.Write(formatInt, model.Dummy.JS3DSAL);
                            fo.Write(formatValue, model.Dummy.SAL3DMA);
                            fo.WriteLine(formatValue, model.Dummy.SAL3DMI);
                            fo.Write(" {0}", "TEM");
                            fo.Write(formatInt, model.Dummy.IS3DTEM);
                            fo.Write(formatInt, model.Dummy.JS3DTEM);
                            fo.Write(formatValue, model.Dummy.TEM3DMA);
                            fo.WriteLine(formatValue, model.Dummy.TEM3DMI);
                            fo.Write(" {0}", "DYE");
                            fo.Write(formatInt, model.Dummy.IS3DDYE);
                            fo.Write(formatInt, model.Dummy.JS3DDYE);
                            fo.Write(formatValue, model.Dummy.DYE3DMA);
                            fo.WriteLine(formatValue, model.Dummy.DYE3DMI);
                            fo.Write(" {0}", "SED");
                            fo.Write(formatInt, model.Dummy.IS3DSED);
                            fo.Write(formatInt, model.Dummy.JS3DSED);
                            fo.Write(formatValue, model.Dummy.SED3DMA);
                            fo.WriteLine(formatValue, model.Dummy.SED3DMI);
                            fo.Write(" {0}", "SND");
                            fo.Write(formatInt, model.Dummy.IS3DSND);
                            fo.Write(formatInt, model.Dummy.JS3DSND);
                            fo.Write(formatValue, model.Dummy.SND3DMA);
                            fo.WriteLine(formatValue, model.Dummy.SND3DMI);
                            fo.Write(" {0}", "TOX");
                            fo.Write(formatInt, model.Dummy.IS3DTOX);
                            fo.Write(formatInt, model.Dummy.JS3DTOX);
                            fo.Write(formatValue, model.Dummy.TOX3DMA);
                            fo.WriteLine(formatValue, model.Dummy.TOX3DMI);
                            continue;
                        }
                        if (cardName == "OUTPUT3$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // Five integers. ISLSHA and MLLSHA are 0 when output was reset, and
                            // MLLSHA sets the row count of ORIGIN$.
                            fo.Write(formatIndent + formatInt, model.Dummy.ISLSHA);
                            fo.Write(formatInt, model.Dummy.MLLSHA);
                            fo.Write(formatInt, model.Dummy.NTCLSHA);
                            fo.Write(formatInt, model.Dummy.ISLSTR);
                            fo.WriteLine(formatInt, model.Dummy.ISHTA);
                            continue;
                        }
                        if (cardName == "ORIGIN$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // Rows run up to MLLSHA, so each array that is present must have at
                            // least MLLSHA entries.
                            for (i = 0; i < model.Dummy.MLLSHA; i++)
                            {
                                // Each missing array is written as 0, or as an empty name, so the
                                // line keeps its column count.
                                fo.Write(formatIndent + formatInt, model.Dummy.ILLSHA != null ? model.Dummy.ILLSHA[i] : 0);
                                fo.Write(formatInt, model.Dummy.JLLSHA != null ? model.Dummy.JLLSHA[i] : 0);
                                fo.Write(formatInt, model.Dummy.LSHAP != null ? model.Dummy.LSHAP[i] : 0);
                                fo.Write(formatInt, model.Dummy.LSHAB != null ? model.Dummy.LSHAB[i] : 0);
                                fo.Write(formatInt, model.Dummy.LSHAUE != null ? model.Dummy.LSHAUE[i] : 0);
                                fo.Write(formatInt, model.Dummy.LSHAU != null ? model.Dummy.LSHAU[i] : 0);
                                fo.WriteLine(" \"{0}\"", model.Dummy.CLSL != null ? model.Dummy.CLSL[i] : "");
                            }
                            // This runs after ORIGIN$ and can lower MLTMSR. OUTPUT4$ and
                            // CELLLATLONG$ come later and use the reduced count.
                            CheckQAQC_C83(model);
                            continue;
                        }
                        if (cardName == "OUTPUT4$")
                        {
                            // An interval below 1 defaults to 86400.
                            if (model.Linkage.TCTMSR < 1) model.Linkage.TCTMSR = 86400;
                            valLength = 7;
                            formatValue = MasterWrite.FormatExpG(valLength);
                            formatInt = MasterWrite.FormatInt(valLength);
                            // NSTMSR is printed through the value format, and TCTMSR closes the
                            // line. An interval of 0.5 counts as below 1 and is replaced.
                            fo.Write(formatIndent + formatInt, model.Linkage.ISTMSR);
                            fo.Write(formatInt, model.Linkage.MLTMSR);
                            fo.Write(formatInt, model.Linkage.NBTMSR);
                            fo.Write(formatValue, model.Linkage.NSTMSR);
                            fo.Write(formatInt, model.Linkage.NWTMSR);
                            fo.Write(formatInt, model.Linkage.NTSSTSP);
                            fo.WriteLine(formatValue, model.Linkage.TCTMSR);
                            continue;
                        }
                        if (cardName == "VARY$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            for (i = 0; i < model.Linkage.NTSSTSP; i++)
                            {
                                // Each row starts with its index counted from 1, with no padding
                                // or indent. MTSSTSP[i] follows at width 7 and is also the number
                                // of rows VARYT$ writes for that variable.
                                fo.Write("{0}", i + 1);
                                fo.WriteLine(formatInt, model.Linkage.MTSSTSP[i]);
                            }
                            continue;
                        }
                        if (cardName == "VARYT$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            for (i = 0; i < model.Linkage.NTSSTSP; i++)
                            {
                                for (j = 0; j < model.Linkage.MTSSTSP[i]; j++)
                                {
                                    // Example: NTSSTSP 2 with MTSSTSP of 1 and 3 writes four rows,
                                    // (1,1), (2,1), (2,2) and (2,3), so TSSTRT then needs at least
                                    // three outer entries. A missing array prints 0.
                                    fo.Write(formatIndent + formatInt, i + 1);
                                    fo.Write(formatInt, j + 1);
                                    // TSSTRT and TSSTOP are indexed [j][i], with the time window
                                    // first and the variable second.
                                    fo.Write(formatValue, model.Linkage.TSSTRT != null ? model.Linkage.TSSTRT[j][i] : 0);
                                    fo.WriteLine(formatValue, model.Linkage.TSSTOP != null ? model.Linkage.TSSTOP[j][i] : 0);
                                }
                            }
                            continue;
                        }
                        if (cardName == "CELLLATLONG$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            for (i = 0; i < model.Linkage.MLTMSR; i++)
                            {
                                // Twelve fields per row, from the same twelve arrays that
                                // CheckQAQC_C83 compacts. Rows run up to the current MLTMSR, so
                                // entries removed by the compaction are not written.
                                fo.Write(formatIndent + formatInt, model.Linkage.ILTS[i]);
                                fo.Write(formatInt, model.Linkage.JLTS[i]);
                                fo.Write(formatInt, model.Linkage.NTSSSS[i]);
                                fo.Write(formatInt, model.Linkage.MTSP[i]);
                                fo.Write(formatInt, model.Linkage.MTSC[i]);
                                fo.Write(formatInt, model.Linkage.MTSA[i]);
                                fo.Write(formatInt, model.Linkage.MTSUE[i]);
                                fo.Write(formatInt, model.Linkage.MTSUT[i]);
                                fo.Write(formatInt, model.Linkage.MTSU[i]);
                                fo.Write(formatInt, model.Linkage.MTSQE[i]);
                                fo.Write(formatInt, model.Linkage.MTSQ[i]);
                                fo.WriteLine(" \"{0}\"", model.Linkage.CLTS[i]);
                            }
                            continue;
                        }
                        if (cardName == "OUTPUT5$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            // GVC lines have two switches, MLVSFP and two values. The row counts
                            // of OUTPUT6$ and OUTPUT7$ come from MMDVSFP and MMLVSFP on Dummy.
                            if (model.IsEFDC_GVC)
                            {
                                fo.Write(formatIndent + formatInt, model.ISVSFP);
                                fo.Write(formatInt, model.MDVSFP);
                                fo.Write(formatInt, model.MLVSFP);
                                fo.Write(formatValue, model.TMVSFP);
                                fo.Write(formatValue, model.TAVSFP);
                                fo.WriteLine();
                            }
                            else
                            {
                                // Non-GVC files write only HFREOUT for this card.
                                fo.WriteLine("{0, 7}", model.Linkage.HFREOUT);
                            }
                            continue;
                        }
                        if (cardName == "OUTPUT6$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            for (i = 0; i < model.Dummy.MMDVSFP; i++)
                            {
                                // Rows are numbered from 1 up to MMDVSFP, with one value each.
                                fo.Write(formatIndent + formatInt, i + 1);
                                fo.Write(formatValue, model.Dummy.DMVSFP[i]);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "OUTPUT7$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            for (i = 0; i < model.Dummy.MMLVSFP; i++)
                            {
                                fo.Write(formatIndent + formatInt, i + 1);
                                fo.Write(formatValue, model.Dummy.TIMVSFP[i]);
                                fo.Write(formatInt, model.Dummy.IVSFP[i]);
                                fo.WriteLine(formatInt, model.Dummy.JVSFP[i]);
                            }
                            continue;
                        }
                        if (cardName == "OUTPUTNC$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            if (!model.IsEFDC_GVC)
                            {
                                // Non-GVC models only: six leading fields, then BASEDATE and
                                // BASETIME quoted and PROJ unquoted.
                                fo.Write(formatIndent + formatInt, model.NetCDF.NCDFOUT);
                                fo.Write(formatInt, model.NetCDF.DEFLEV);
                                fo.Write(formatValue, model.ROTA);
                                fo.Write(formatValue, model.NetCDF.BLK);
                                fo.Write(formatInt, model.UTMZ);
                                fo.Write(formatValue, restart.HREST);
                                if (string.IsNullOrEmpty(model.NetCDF.PROJ))
                                {
                                    // The NetCDF project label is derived from the title with the
                                    // "EFDC Model: " prefix removed. It is cut to 20 characters,
                                    // or replaced with "EFDCDrift" when nothing is left. For
                                    // example, a 30-character remainder keeps its first 20. The
                                    // result is stored, so later writes reuse it.
                                    model.NetCDF.PROJ = model.ProjectTitle.Replace("EFDC Model: ", "");
                                    // Replace removes every occurrence of the prefix, not only a
                                    // leading one. Example: "EFDC Model: Harbor" gives "Harbor",
                                    // and an empty title gives "EFDCDrift".
                                    if (model.NetCDF.PROJ.Length > 20)
                                        model.NetCDF.PROJ = model.NetCDF.PROJ.Substring(0, 20);
                                    else if (model.NetCDF.PROJ == "")
                                        model.NetCDF.PROJ = "EFDCDrift";
                                }
                                fo.Write(" \"{0}\" \"{1}\" {2}", timing.BASEDATE, timing.BASETIME, model.NetCDF.PROJ);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "OUTPUTSTD$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            formatValue = MasterWrite.FormatExpG(valLength);
                            if (!model.IsEFDC_GVC)
                            {
                                // This name is not a key of CardData, so the branch matches only
                                // when the card's own name is OUTPUTSTD$. Its data is one integer
                                // and two values, for non-GVC models only.
                                fo.Write(formatIndent + formatInt, model.NetCDF.Type);
                                fo.Write(formatValue, model.NetCDF.TBegin);
                                fo.Write(formatValue, model.NetCDF.TEnd);
                                fo.WriteLine();
                            }
                            continue;
                        }
                        if (cardName == "OUTPUTNCPARM$")
                        {
                            valLength = 7;
                            formatInt = MasterWrite.FormatInt(valLength);
                            if (!model.IsEFDC_GVC)
                            {
                                // Params needs at least twelve entries. The first is indented, and
                                // the rest follow at width 7.
                                fo.Write(formatIndent + formatInt, model.NetCDF.Params[0]);
                                // Twelve parameter flags are written, indices 0 to 11.
                                for (int n = 1; n < 12; n++)
                                {
                                    fo.Write(formatInt, model.NetCDF.Params[n]);
                                }
                                fo.WriteLine();
                            }
                            continue;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown. The file may be left partly
                // written.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// in control file, the count of database table records should be recorded.
        /// </summary>
        /// <param name="model"></param>
        public static void WriteConcBoundaryOnOpenBoundary(Model model)
        {
            // The counts are cleared first, so repeated calls do not add up.
            model.NCBS = 0;
            model.NCBW = 0;
            model.NCBE = 0;
            model.NCBN = 0;

            // Every cell of a group counts, including cells with IBBC 0 that the level writer
            // leaves out.
            foreach (BoundaryGroup group in model.BcGroupLevel)
            {
                // The four tests are independent ifs, but a group has one Type, so each group adds
                // to at most one count. Example: South groups of 3 and 2 cells give NCBS 5.
                if (group.Type == BoundaryType.South)
                {
                    model.NCBS += group.Cells.Count;
                }
                if (group.Type == BoundaryType.West)
                {
                    model.NCBW += group.Cells.Count;
                }
                if (group.Type == BoundaryType.East)
                {
                    model.NCBE += group.Cells.Count;
                }
                if (group.Type == BoundaryType.North)
                {
                    model.NCBN += group.Cells.Count;
                }

            }
        }

        #region Constructor
        /// <summary>
        /// Sets the default formats once, from Settings.ValueLength, when the class is first used.
        /// The indent is one space.
        /// </summary>
        static MasterWrite()
        {
            // The indent is shared by every data line that starts with formatIndent, so changing
            // it shifts the first column of all cards.
            formatIndent = " ";
            // Example: a Settings.ValueLength of 10 gives "{0, 10}". A blank after the comma is
            // allowed in an alignment component.
            formatVal = String.Format("{{0, {0}}}", Settings.ValueLength);
            // formatInt is built the same way and equals formatVal at this point. WriteToFile
            // reads both once, at its start.
            formatInt = String.Format("{{0, {0}}}", Settings.ValueLength);
        }
        #endregion
    }
}
