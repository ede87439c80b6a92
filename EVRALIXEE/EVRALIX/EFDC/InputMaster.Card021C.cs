/*
 * Reads card C21C only in GVC mode. It allocates eight parallel arrays of length NLUVDA, then
 * reads one data line per entry, moving idx onto each line in turn. Each field goes by position
 * into entry n of its array. Problems are logged with the 1-based line number: code 1 for a line
 * with too few fields and code 2 for an exception while parsing.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Like C21B, except there are eight parallel arrays of size NLUVDA, and field 4 of each
        /// line is skipped.
        /// </summary>
        public static void ReadCard_C21C(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            int localErrorNumber = 0;
            String[] strArray;
            String Comment = "";
            String temp1 = strLines[idx];
            // Outside GVC mode nothing is allocated and idx does not move, so no line is consumed.
            if (model.IsEFDC_GVC)
            {
                // New arrays replace any earlier ones, so each entry starts at 0 and that 0 is the
                // current value passed to each parse call.
                model.IUVDA = new int[model.NLUVDA];
                model.JUVDA = new int[model.NLUVDA];
                model.NUVSERA = new int[model.NLUVDA];
                model.TSUVDA = new double[model.NLUVDA];
                model.FSUVDA = new double[model.NLUVDA];
                model.IWUVDA = new int[model.NLUVDA];
                model.IRUVDA = new int[model.NLUVDA];
                model.RRUVDA = new double[model.NLUVDA];
                if (model.NLUVDA > 0)
                {

                    for (int n = 0; n < model.NLUVDA; n++)
                    {
                        // The guard accepts 8 fields; strArray[8] is read only when present.
                        // Lines with exactly 8 fields keep the default for RRUVDA.
                        if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 8)
                        {
                            try
                            {
                                model.IUVDA[n] = Utilities.ParseInt(strArray[0].ToString(), model.IUVDA[n]);
                                model.JUVDA[n] = Utilities.ParseInt(strArray[1].ToString(), model.JUVDA[n]);
                                model.NUVSERA[n] = Utilities.ParseInt(strArray[2].ToString(), model.NUVSERA[n]);
                                model.TSUVDA[n] = Utilities.ParseDbl(strArray[3].ToString(), model.TSUVDA[n]);
                                // Index 4 is skipped, so FSUVDA comes from the sixth field and the
                                // last three fields shift accordingly.
                                model.FSUVDA[n] = Utilities.ParseDbl(strArray[5].ToString(), model.FSUVDA[n]);
                                model.IWUVDA[n] = Utilities.ParseInt(strArray[6].ToString(), model.IWUVDA[n]);
                                model.IRUVDA[n] = Utilities.ParseInt(strArray[7].ToString(), model.IRUVDA[n]);
                                if (strArray.Length > 8) model.RRUVDA[n] = Utilities.ParseDbl(strArray[8].ToString(), model.RRUVDA[n]);
                            }

                            catch
                            {
                                // Fields parsed before the exception keep their values, and the
                                // rest of entry n stays 0.
                                localErrorNumber++;
                                AddToErrorLog(CardNo, n + 1, 2, diag);
                            }

                        }
                        else
                        {
                            localErrorNumber++;
                            AddToErrorLog(CardNo, n + 1, 1, diag);
                        }
                    }
                }
            }
        }
    }
}
