/*
 * Reads cards C12 through C20 of a sediment diagenesis input stream, one method per card, and
 * writes the parsed numbers into the SedimentDiagenesisModule held by wq.SD. Each method first
 * reads lines until one does not start with C, O, B, 2 or (, treats that line as its data row,
 * splits it on whitespace and checks the token count before parsing. C12 to C18 fill scalar fields
 * from a single row and call AddToCheckin only when no error was logged. C19 and C20 fill per-zone
 * arrays from one row per zone for wq.NSMZ zones, and read the rows after the first through
 * InputUtilities.ReadDataLinev3. Each method consumes lines from the shared reader, so the calls
 * must follow the card order of the file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD
    {
        #region Methods
        #region Read C-cards
        /// <summary>
        /// Reads one data row and sets O2BSc, TDMBS and TCMBS from its first three tokens. Tokens
        /// past the third are ignored, so the row "1.5 2 3 4" sets the three fields to 1.5, 2 and
        /// 3.
        /// </summary>
        public static void ReadCard_C12(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            // The do-while always reads at least one line and skips header lines that start with
            // C, O, B, 2 or (. At end of stream the last line read is kept, even if it starts with
            // one of those characters.
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            // Trim removes leading and trailing blanks, so Split yields no empty first or last
            // token. A blank line still gives one empty token and fails the count check below.
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 3)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    // Each field's current value is passed as ParseFlt's second argument, and the
                    // returned value replaces the field.
                    sd.O2BSc = Utilities.ParseFlt(strArray[0], sd.O2BSc, "");
                    sd.TDMBS = Utilities.ParseFlt(strArray[1], sd.TDMBS, "");
                    sd.TCMBS = Utilities.ParseFlt(strArray[2], sd.TCMBS, "");
                }
                catch
                {
                    // An exception from any parse lands here and the card is logged with code 2.
                    // Fields assigned before the failing token keep their new values.
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                // With fewer than three tokens the card is logged with code 1 and no field is
                // changed.
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                // The card is recorded only when neither error path ran.
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Same pattern with eight ammonia and phosphate values taken from tokens 0-7.
        /// </summary>
        public static void ReadCard_C13(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            // At least eight tokens are needed, because index 7 is read. A short line logs code 1
            // and leaves all eight fields unchanged.
            if (strArray.Length >= 8)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.P1NH4 = Utilities.ParseFlt(strArray[0], sd.P1NH4, "");
                    sd.P2NH4 = Utilities.ParseFlt(strArray[1], sd.P2NH4, "");
                    sd.KMNH4 = Utilities.ParseFlt(strArray[2], sd.KMNH4, "");
                    sd.KMNH4O2 = Utilities.ParseFlt(strArray[3], sd.KMNH4O2, "");
                    sd.ThNH4 = Utilities.ParseFlt(strArray[4], sd.ThNH4, "");
                    sd.ThNO3 = Utilities.ParseFlt(strArray[5], sd.ThNO3, "");
                    sd.P2PO4 = Utilities.ParseFlt(strArray[6], sd.P2PO4, "");
                    sd.DOcPO4 = Utilities.ParseFlt(strArray[7], sd.DOcPO4, "");
                }
                catch
                {
                    errors++;
                    // As in C12, values parsed before the failing token stay applied.
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Reads nine sulfide and methane values from tokens 0 to 8 into the sediment module, so a
        /// row needs at least nine tokens.
        /// </summary>
        public static void ReadCard_C14(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.P1H2S = Utilities.ParseFlt(strArray[0], sd.P1H2S, "");
                    sd.P2H2S = Utilities.ParseFlt(strArray[1], sd.P2H2S, "");
                    sd.KH2Sd1 = Utilities.ParseFlt(strArray[2], sd.KH2Sd1, "");
                    sd.KH2Sp1 = Utilities.ParseFlt(strArray[3], sd.KH2Sp1, "");
                    sd.ThH2S = Utilities.ParseFlt(strArray[4], sd.ThH2S, "");
                    sd.KMH2S = Utilities.ParseFlt(strArray[5], sd.KMH2S, "");
                    sd.KCH4 = Utilities.ParseFlt(strArray[6], sd.KCH4, "");
                    sd.ThCH4 = Utilities.ParseFlt(strArray[7], sd.ThCH4, "");
                    // The ninth token, index 8, sets cSHSCH. A row of exactly eight tokens
                    // therefore fails the count check before any parse.
                    sd.cSHSCH = Utilities.ParseFlt(strArray[8], sd.cSHSCH, "");
                }
                catch
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Reads aO2C, aO2NO3 and aO2NH4 from tokens 0 to 2, with the same skipping, count check
        /// and logging as C12.
        /// </summary>
        public static void ReadCard_C15(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 3)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.aO2C = Utilities.ParseFlt(strArray[0], sd.aO2C, "");
                    sd.aO2NO3 = Utilities.ParseFlt(strArray[1], sd.aO2NO3, "");
                    sd.aO2NH4 = Utilities.ParseFlt(strArray[2], sd.aO2NH4, "");
                }
                catch
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Reads eight silica values from tokens 0 to 7, and the count check needs eight or more
        /// tokens.
        /// </summary>
        public static void ReadCard_C16(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 8)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.KSi = Utilities.ParseFlt(strArray[0], sd.KSi, "");
                    sd.ThSi = Utilities.ParseFlt(strArray[1], sd.ThSi, "");
                    sd.KMPSi = Utilities.ParseFlt(strArray[2], sd.KMPSi, "");
                    sd.SiSat = Utilities.ParseFlt(strArray[3], sd.SiSat, "");
                    sd.P2Si = Utilities.ParseFlt(strArray[4], sd.P2Si, "");
                    sd.DP1Si = Utilities.ParseFlt(strArray[5], sd.DP1Si, "");
                    sd.DOcSi = Utilities.ParseFlt(strArray[6], sd.DOcSi, "");
                    sd.DetFPSi = Utilities.ParseFlt(strArray[7], sd.DetFPSi, "");
                }
                catch
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Reads nine values from tokens 0 to 8 in the order CPON1-3, CPOP1-3, CPOC1-3. Each run of
        /// three tokens goes to one name prefix with the suffixes 1, 2 and 3.
        /// </summary>
        public static void ReadCard_C17(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.CPON1 = Utilities.ParseFlt(strArray[0], sd.CPON1, "");
                    sd.CPON2 = Utilities.ParseFlt(strArray[1], sd.CPON2, "");
                    sd.CPON3 = Utilities.ParseFlt(strArray[2], sd.CPON3, "");
                    sd.CPOP1 = Utilities.ParseFlt(strArray[3], sd.CPOP1, "");
                    sd.CPOP2 = Utilities.ParseFlt(strArray[4], sd.CPOP2, "");
                    sd.CPOP3 = Utilities.ParseFlt(strArray[5], sd.CPOP3, "");
                    sd.CPOC1 = Utilities.ParseFlt(strArray[6], sd.CPOC1, "");
                    sd.CPOC2 = Utilities.ParseFlt(strArray[7], sd.CPOC2, "");
                    sd.CPOC3 = Utilities.ParseFlt(strArray[8], sd.CPOC3, "");
                }
                catch
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Reads nine values from tokens 0 to 8, ending with CBSt and GT, with the same skipping
        /// and logging as C12.
        /// </summary>
        public static void ReadCard_C18(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            if (strArray.Length >= 9)
            {
                try
                {
                    SedimentDiagenesisModule sd = wq.SD;
                    sd.C1NH4 = Utilities.ParseFlt(strArray[0], sd.C1NH4, "");
                    sd.C2NH4 = Utilities.ParseFlt(strArray[1], sd.C2NH4, "");
                    sd.C2NO3 = Utilities.ParseFlt(strArray[2], sd.C2NO3, "");
                    sd.C2PO4 = Utilities.ParseFlt(strArray[3], sd.C2PO4, "");
                    sd.C2H2S = Utilities.ParseFlt(strArray[4], sd.C2H2S, "");
                    sd.CPSi = Utilities.ParseFlt(strArray[5], sd.CPSi, "");
                    sd.C2Si = Utilities.ParseFlt(strArray[6], sd.C2Si, "");
                    sd.CBSt = Utilities.ParseFlt(strArray[7], sd.CBSt, "");
                    sd.GT = Utilities.ParseFlt(strArray[8], sd.GT, "");
                }
                catch
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                errors++;
                InputMaster.AddToErrorLog(CardNo, 1, 1, diag);

            }
            //WE19, inform record
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }
        /// <summary>
        /// Fills ten per-zone arrays from one data row per zone, for zones 0 to wq.NSMZ-1. Token 0
        /// is an integer and tokens 1 to 9 are floats. Unlike C12 to C18, this method does not call
        /// AddToCheckin.
        /// </summary>
        public static void ReadCard_C19(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            // nTokens holds the token count of the current row. For each later row it is replaced
            // by the value ReadDataLinev3 returns.
            int nTokens = strArray.Length;

            //initialize
            SedimentDiagenesisModule sd = wq.SD;
            // Each array that exists gets a default for every zone before any row is parsed, so a
            // zone whose row fails keeps the default, for example Hsed 0.1 and SODmult 2.0. The
            // arrays are not created here, and this loop skips any that are null.
            for (int s = 0; s < wq.NSMZ; s++)
            {
                if (sd.IZ != null) sd.IZ[s] = 1;
                if (sd.Hsed != null) sd.Hsed[s] = 0.1f;
                if (sd.W2 != null) sd.W2[s] = 0.25f;
                if (sd.Dd != null) sd.Dd[s] = 0.0005f;
                if (sd.Dp != null) sd.Dp[s] = 0.00006f;
                if (sd.KNH4 != null) sd.KNH4[s] = 0.131f;
                if (sd.KNO31 != null) sd.KNO31[s] = 0.1f;
                if (sd.KNO32 != null) sd.KNO32[s] = 0.25f;
                if (sd.DP1PO4 != null) sd.DP1PO4[s] = 300.0f;
                if (sd.SODmult != null) sd.SODmult[s] = 2.0f;
            }
            for (int s = 0; s < wq.NSMZ; s++)
            {
                // A row needs at least ten tokens, because index 9 is read. A short row logs code
                // 1 for that zone, and the loop still moves on to the next row.
                if (nTokens > 9)
                {
                    try
                    {
                        // Token 0 is parsed as an integer into IZ, and the other nine tokens are
                        // parsed as floats.
                        sd.IZ[s] = Utilities.ParseInt(strArray[0], sd.IZ[s], "");
                        sd.Hsed[s] = Utilities.ParseFlt(strArray[1], sd.Hsed[s], "");
                        sd.W2[s] = Utilities.ParseFlt(strArray[2], sd.W2[s], "");
                        sd.Dd[s] = Utilities.ParseFlt(strArray[3], sd.Dd[s], "");
                        sd.Dp[s] = Utilities.ParseFlt(strArray[4], sd.Dp[s], "");
                        sd.KNH4[s] = Utilities.ParseFlt(strArray[5], sd.KNH4[s], "");
                        sd.KNO31[s] = Utilities.ParseFlt(strArray[6], sd.KNO31[s], "");
                        sd.KNO32[s] = Utilities.ParseFlt(strArray[7], sd.KNO32[s], "");
                        sd.DP1PO4[s] = Utilities.ParseFlt(strArray[8], sd.DP1PO4[s], "");
                        sd.SODmult[s] = Utilities.ParseFlt(strArray[9], sd.SODmult[s], "");
                    }
                    catch
                    {
                        // A failed parse logs code 2 for this zone only; earlier fields of the
                        // zone keep their parsed values and later ones keep their defaults.
                        errors++;
                        InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
                }
                // The first row came from the skip loop above, so a new row is read only between
                // zones. With NSMZ of 3, rows two and three are read after zones 0 and 1, and
                // nothing is read after zone 2, which leaves the reader before the next card.
                if (s < wq.NSMZ - 1)
                {
                    nTokens = InputUtilities.ReadDataLinev3(fi, out strArray, out str);
                }
            }
        }
        /// <summary>
        /// Fills nine per-zone fraction arrays from one row per zone. Row reading and per-zone
        /// error handling work as in C19, and there is no AddToCheckin call.
        /// </summary>
        public static void ReadCard_C20(ref WaterQualityModule wq, StreamReader fi, string CardNo, IODiagnostic diag)
        {
            string[] strArray;
            string str = "";
            int errors = 0;
            do
            {
                str = fi.ReadLine();
            }
            while (!fi.EndOfStream && (str.StartsWith("C") || str.StartsWith("O") || str.StartsWith("B") || str.StartsWith("2") || str.StartsWith("(")));
            strArray = Regex.Split(str.Trim(), @"\s+");
            int nTokens = strArray.Length;
            int nSZ = wq.NSMZ;

            //initialize
            SedimentDiagenesisModule sd = wq.SD;
            // The nine arrays are allocated here with length wq.NSMZ and replace any arrays the
            // module held, so the loops below can index every zone.
            sd.FNRP1 = new float[nSZ];
            sd.FNRP2 = new float[nSZ];
            sd.FNRP3 = new float[nSZ];
            sd.FPRP1 = new float[nSZ];
            sd.FPRP2 = new float[nSZ];
            sd.FPRP3 = new float[nSZ];
            sd.FCRP1 = new float[nSZ];
            sd.FCRP2 = new float[nSZ];
            sd.FCRP3 = new float[nSZ];

            // The defaults form three groups of three that each sum to 1.0: 0.1 + 0.8 + 0.1 for
            // the FNRP and FCRP sets and 0.1 + 0.7 + 0.2 for the FPRP set.
            for (int s = 0; s < wq.NSMZ; s++)
            {
                sd.FNRP1[s] = 0.1f;
                sd.FNRP2[s] = 0.8f;
                sd.FNRP3[s] = 0.1f;
                sd.FPRP1[s] = 0.1f;
                sd.FPRP2[s] = 0.7f;
                sd.FPRP3[s] = 0.2f;
                sd.FCRP1[s] = 0.1f;
                sd.FCRP2[s] = 0.8f;
                sd.FCRP3[s] = 0.1f;
            }
            for (int s = 0; s < wq.NSMZ; s++)
            {
                // Ten tokens are required even though only tokens 1 to 9 are read; this method
                // does not store token 0.
                if (nTokens > 9)
                {
                    try
                    {
                        // Values are taken from token 1 onward, so a row beginning "1 0.2 0.6 0.2"
                        // sets FNRP1 to 0.2, FNRP2 to 0.6 and FNRP3 to 0.2. No check is made that
                        // a parsed group sums to 1.0.
                        sd.FNRP1[s] = Utilities.ParseFlt(strArray[1], sd.FNRP1[s], "");
                        sd.FNRP2[s] = Utilities.ParseFlt(strArray[2], sd.FNRP2[s], "");
                        sd.FNRP3[s] = Utilities.ParseFlt(strArray[3], sd.FNRP3[s], "");
                        sd.FPRP1[s] = Utilities.ParseFlt(strArray[4], sd.FPRP1[s], "");
                        sd.FPRP2[s] = Utilities.ParseFlt(strArray[5], sd.FPRP2[s], "");
                        sd.FPRP3[s] = Utilities.ParseFlt(strArray[6], sd.FPRP3[s], "");
                        sd.FCRP1[s] = Utilities.ParseFlt(strArray[7], sd.FCRP1[s], "");
                        sd.FCRP2[s] = Utilities.ParseFlt(strArray[8], sd.FCRP2[s], "");
                        sd.FCRP3[s] = Utilities.ParseFlt(strArray[9], sd.FCRP3[s], "");
                    }
                    catch
                    {
                        // A failed parse logs code 2 and keeps this zone's values already set,
                        // plus the defaults for the fields after the failing token.
                        errors++;
                        InputMaster.AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    errors++;
                    InputMaster.AddToErrorLog(CardNo, 1, 1, diag);
                }
                // As in C19, another row is read only while zones remain, so the last zone's row
                // is the last line consumed.
                if (s < wq.NSMZ - 1)
                {
                    nTokens = InputUtilities.ReadDataLinev3(fi, out strArray, out str);
                }
            }
        }
        #endregion
        #endregion
    }
}
