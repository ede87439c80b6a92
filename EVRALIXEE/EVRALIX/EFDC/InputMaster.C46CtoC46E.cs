/*
 * Reads three input cards that set atmospheric, heat-exchange, evaporation, wind-function and dye
 * parameters on a Model. Each reader starts with idx on the card's header line and advances it by
 * ref once for each data row it reads. Each row is split with InputUtilities.ParseDataLine, and
 * each word is parsed with the model's current value as the fallback. ReadCard_C46C and
 * ReadCard_C46D both end with the same IEvap range rule, so the card read later settles the
 * wind-function coefficients. A card is passed to AddToCheckin only when its error count stays at
 * zero.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C46C(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;

            string strHeader = strLines[idx];

            try
            {
                // The pre-increment moves idx to the single data row, which needs at least eight
                // words. A shorter row only raises the error count, with no error-log entry, so
                // the card is simply not checked in.
                if (InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true) >= 8)
                {
                    model.Longitude    = Utilities.ParseDbl(words[0], model.Longitude, "");
                    model.Latitude     = Utilities.ParseDbl(words[1], model.Latitude, "");

                    // Each flag can only be switched on here, and the word is upper-cased first,
                    // so the match ignores case. A word that does not match leaves the flag at the
                    // value it already had.
                    string swrb = words[2].ToUpper();
                    if (swrb.Contains($"18C")  || swrb == $"CALC" || swrb == $"CACL")
                        model.AtmModule.IsComputeSolRad = true;

                    string shb = words[3].ToUpper();
                    if (shb.Contains($"MA") || shb == $"CALC" || shb == $"CACL")
                        model.AtmModule.IsUseShade = true;

                    model.AtmModule.IEvap = Utilities.ParseInt(words[4], model.AtmModule.IEvap, "");

                    // Words 5 to 7 fill the three wind-function coefficients, but the IEvap rule
                    // below can overwrite them.
                    model.WindModule.WindFunc[0] = Utilities.ParseDbl(words[5], model.WindModule.WindFunc[0], "");
                    model.WindModule.WindFunc[1] = Utilities.ParseDbl(words[6], model.WindModule.WindFunc[1], "");
                    model.WindModule.WindFunc[2] = Utilities.ParseDbl(words[7], model.WindModule.WindFunc[2], "");
                }
                else
                {
                    errors++;
                }
            }
            catch
            {
                errors++;
                AddToErrorLog(CardNo, 1, 2, diag);
            }
            // This runs even when parsing failed. An IEvap outside 0..12 falls back to 2; for
            // example 15 becomes 2, which then also triggers the fixed coefficients below.
            if (model.AtmModule.IEvap < 0 || model.AtmModule.IEvap > 12)
            {
                model.AtmModule.IEvap = 2;
            }
            // For IEvap 0, 1 or 2, the coefficients read from words 5 to 7 are discarded and the
            // fixed set is used.
            if (model.AtmModule.IEvap < 3)
            {
                model.WindModule.WindFunc[0] = 6.9006;   //     A - coefficient in EVAP (NOT USED WHI_EQ, JQI_EQ, PMC_EQ
                model.WindModule.WindFunc[1] = 0.00000;  //     B - coefficient in EVAP (= 0)
                model.WindModule.WindFunc[2] = 0.34503;
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        public static void ReadCard_C46D(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;

            string strHeader = strLines[idx];
            var p = model.AtmModule;
            try
            {
                int cnt = InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true);

                // The row is read only when NASER is positive and it has at least ten words.
                // Otherwise an error is counted with no error-log entry and no field changes.
                if (model.NASER > 0 && cnt >= 10)
                {
                    //*** READ ATMOSPHERIC TIME SERIES INFO
                    for (int n = 0; n < 3; n++) p.MiscData[n] = Utilities.ParseFlt(words[n], p.MiscData[n], "");

                    // Words 0 to 2 are stored twice: the loop above copies them into
                    // MiscData[0..2], and here they are parsed again into the named fields.
                    p.IASWRAD     = Utilities.ParseInt(words[0], p.IASWRAD, "");
                    p.REVC0   = Utilities.ParseFlt(words[1], p.REVC0, "");
                    p.RCHC0   = Utilities.ParseFlt(words[2], p.RCHC0, "");

                    // A header containing SELECTED, in any case, switches to a layout with a
                    // HeatFactors flag at word 3 that shifts the rest by one. In that layout
                    // HTBED2, WQKEB and KeTSS are read only when the row has more than 10, 11 or
                    // 12 words.
                    if (strHeader.ToUpper().Contains("SELECTED"))
                    {
                        p.HeatFactors = Utilities.ParseInt(words[3], 0, "") > 0;
                        p.SWRATNF     = Utilities.ParseFlt(words[4], p.SWRATNF, "");
                        p.SWRATNS     = Utilities.ParseFlt(words[5], p.SWRATNS, "");
                        p.FSWRATF     = Utilities.ParseFlt(words[6], p.FSWRATF, "");
                        p.TEMTHKO     = Utilities.ParseFlt(words[7], p.TEMTHKO, "");  
                        p.TEMBO       = Utilities.ParseFlt(words[8], p.TEMBO, "");
                        p.HTBED1      = Utilities.ParseFlt(words[9], p.HTBED1, "");
                        if (cnt > 10) p.HTBED2 = Utilities.ParseFlt(words[10], p.HTBED2, "");

                        // This is called only when HTBED2 is read, so the conversion applies to the
                        // value from this line.
                        if (cnt > 10) ConvertHTBED2(model, diag);

                        if (cnt > 11) model.WQKEB     = Utilities.ParseFlt(words[11], model.WQKEB, "");
                        if (cnt > 12) model.KeTSS     = Utilities.ParseDbl(words[12], model.KeTSS, "");
                    }
                    else
                    {
                        // In the default layout words 3 to 9 are SWRATNF through HTBED2, and WQKEB
                        // and KeTSS are optional words 10 and 11. ConvertHTBED2 always runs here
                        // because this layout always reads HTBED2.
                        p.SWRATNF     = Utilities.ParseFlt(words[3], p.SWRATNF, "");
                        p.SWRATNS     = Utilities.ParseFlt(words[4], p.SWRATNS, "");
                        p.FSWRATF     = Utilities.ParseFlt(words[5], p.FSWRATF, "");
                        p.TEMTHKO     = Utilities.ParseFlt(words[6], p.TEMTHKO, "");
                        p.TEMBO       = Utilities.ParseFlt(words[7], p.TEMBO, "");
                        p.HTBED1      = Utilities.ParseFlt(words[8], p.HTBED1, "");
                        p.HTBED2      = Utilities.ParseFlt(words[9], p.HTBED2, "");

                        ConvertHTBED2(model, diag);

                        if (cnt > 10) model.WQKEB = Utilities.ParseFlt(words[10], model.WQKEB, "");
                        if (cnt > 11) model.KeTSS = Utilities.ParseDbl(words[11], model.KeTSS, "");

                        // Every word from index 3 on is also copied one slot up into MiscData. So
                        // MiscData[4] holds the SWRATNF word, MiscData[5] the SWRATNS word, and a
                        // 12-word row fills MiscData[4..12].
                        for (int i = 3; i < cnt; i++)
                            p.MiscData[i + 1] = Utilities.ParseFlt(words[i], p.MiscData[i + 1], "");
                    }

                    // In the default layout with ISTOPT[2] at 4 or more, WQKEB and KeTSS are taken
                    // from SWRATNF and SWRATNS, overriding words 10 and 11, and MiscData[11] and
                    // [12] get matching values. A value below 0.01 (0.001 for KeTSS) is replaced;
                    // for example SWRATNF 0.005 gives WQKEB 0.45.
                    if (!strHeader.ToUpper().Contains("SELECTED") && model.ISTOPT[2] >= 4)
                    {
                        p.MiscData[11] = p.MiscData[4];
                        model.WQKEB     = p.SWRATNF;
                        model.KeTSS     = p.SWRATNS;
                        if (model.WQKEB < 0.01) model.WQKEB = 0.45f;
                        if (model.KeTSS < 0.001) model.KeTSS = 0.052;
 
                        p.MiscData[12] = p.MiscData[5];                   
                        p.MiscData[11] = p.MiscData[4] < 0.01 ? 0.45f : p.MiscData[4];
                        p.MiscData[12] = p.MiscData[5] < 0.001 ? 0.052f : p.MiscData[5];
                    }

                    // Projects older than V20210601 store TEMTHKO with the opposite sign, so it is
                    // flipped before the sign test below.
                    if (model.ProjVersion < Versions.V20210601)
                    {
                        p.TEMTHKO = -p.TEMTHKO;
                    }

                    // A positive TEMTHKO sets ISBEDTEMI to 0 and clears MiscData[3]; zero or a
                    // negative value sets it to 1. For example, an old project's -2 becomes 2 and
                    // gives ISBEDTEMI 0.
                    if (p.TEMTHKO > 0)
                    {
                        model.ISBEDTEMI = 0;
                        p.MiscData[3] = 0;
                    }
                    else
                    {
                        model.ISBEDTEMI = 1;
                    }
                }
                else
                {
                    errors++;
                }
            }
            catch (Exception)
            {
                errors++;
                AddToErrorLog(CardNo, 1, 2, diag);
            }
            // This card does not read IEvap, so this applies ReadCard_C46C's range rule again to
            // the current value and can reset the coefficients once more.
            if (p.IEvap < 0 || p.IEvap > 12)
            {
                p.IEvap = 2;
            }
            if (p.IEvap < 3)
            {
                model.WindModule.WindFunc[0] = 6.9006;   //     A - coefficient in EVAP (NOT USED WHI_EQ, JQI_EQ, PMC_EQ
                model.WindModule.WindFunc[1] = 0.00000;  //     B - coefficient in EVAP (= 0)
                model.WindModule.WindFunc[2] = 0.34503;
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Scales HTBED2 in place, but only when ISTOPT[2] equals 4 and the project is older than
        /// V20211012. A second call on the same value would scale it again, so it runs only right
        /// after HTBED2 is parsed. The diagnostic text is replaced rather than appended, and it is
        /// skipped when diag is null.
        /// </summary>
        public static void ConvertHTBED2(Model model, IODiagnostic diag)
        {
            if (model.ISTOPT[2] == 4 && model.ProjVersion < Versions.V20211012)
            {
                model.AtmModule.HTBED2 *= 2.393e-07f;
                if(diag != null) diag.Text = "39: In LP_Eq sediment heat flux updated\r\n";
            }
        }

        /// <summary>
        /// Reads NDYE rows, one per dye, into DyeModule.Classes, which must already hold that many
        /// entries. Word 0 is not read, and the row's comment becomes the dye name.
        /// </summary>
        public static void ReadCard_C46E(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;
            string strHeader = strLines[idx];

            try
            {
                //*** READ KINETIC RATE CONSTANTS FOR WATER QUALITY CONSTITUENTS
                for (int L = 0; L < model.NDYE; L++)
                {
                    int cnt = InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true);
                    // A row with fewer than eight words logs an error and the loop moves on to the
                    // next dye. An exception instead ends the loop, so the rows of later dyes are
                    // not consumed.
                    if (cnt >= 8)
                    {
                        DyeClass curDye = model.DyeModule.Classes[L];

                        curDye.Name = comment;
                        curDye.ITYPE = Utilities.ParseInt(words[1], curDye.ITYPE, "");
                        // Both rate constants are multiplied by 86400 as they are read, so the
                        // stored value differs from the one in the file.
                        curDye.KRATE0 = Utilities.ParseFlt(words[2], curDye.KRATE0, "") * 86400;
                        curDye.KRATE1 = Utilities.ParseFlt(words[3], curDye.KRATE1, "") * 86400;
                        curDye.TADJ = Utilities.ParseFlt(words[4], curDye.TADJ, "");
                        curDye.TREF = Utilities.ParseFlt(words[5], curDye.TREF, "");
                        curDye.SETTLE = Utilities.ParseFlt(words[6], curDye.SETTLE, "");
                        curDye.ICFLAG = Utilities.ParseInt(words[7], curDye.ICFLAG, "");
                        if (cnt > 8) curDye.IC = Utilities.ParseFlt(words[8], curDye.IC, "");

                        if (curDye.ITYPE == 2)  // if 2 make dye day for backwards compat
                        {
                            curDye.Units = new UnitTimeDay();
                        }
                        else
                        {
                            curDye.Units = new UnitDensityMilligramPerLiter();
                        }
                        // Word 9, when present, sets the label; otherwise the label is the
                        // abbreviation of the units chosen above.
                        curDye.UnitLabel = cnt > 9 ? words[9] : curDye.Units.Abbr;

                    }
                    else
                    {
                        errors++;
                        AddToErrorLog(CardNo, 1, 1, diag);
                    }
                }
            }
            catch
            {
                errors++;
                AddToErrorLog(CardNo, 1, 2, diag);
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

    }
}
