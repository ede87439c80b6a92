/*
 * Reads card 16: the counts of open-boundary rows on the south, west, east and north sides, plus
 * the harmonic and time-series counts. The side counts set how many lines cards 18 to 21 read, and
 * NPFOR and NPFORT set the shape of card 17. The layout depends on whether the header line carries
 * the multiple-frequencies marker.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C16(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;
            String temp1 = strLines[idx];
            // Eight fields are needed when the marker occurs after the start of the header, seven
            // otherwise; because the test is IndexOf > 0, a marker at position 0 counts as absent.
            if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= (temp1.IndexOf(Constants.HarmonicMultipleFrequenciesComment) > 0 ? 8 : 7))
            {
                try
                {
                    model.NPBS = Utilities.ParseInt(strArray[0], model.NPBS);
                    model.NPBW = Utilities.ParseInt(strArray[1], model.NPBW);
                    model.NPBE = Utilities.ParseInt(strArray[2], model.NPBE);
                    model.NPBN = Utilities.ParseInt(strArray[3], model.NPBN);
                    model.NPFOR = Utilities.ParseInt(strArray[4], model.NPFOR);
                    if (temp1.IndexOf(Constants.HarmonicMultipleFrequenciesComment) > 0)
                    {
                        model.NPFORT = Utilities.ParseInt(strArray[5], model.NPFORT);
                        model.NPSER = Utilities.ParseInt(strArray[6], model.NPSER);
                        model.PDGINIT = Utilities.ParseDbl(strArray[7], model.PDGINIT);
                    }
                    else
                    {
                        model.NPSER = Utilities.ParseInt(strArray[5], model.NPSER);
                        model.PDGINIT = Utilities.ParseDbl(strArray[6], model.PDGINIT);
                        // The older layout has no NPFORT field, so it is zeroed, and card 17 then
                        // reads one line per constituent.
                        model.NPFORT = 0;
                    }
                    // After a successful read, PDGINIT is therefore always 0.0, whatever the file
                    // held.
                    if (model.PDGINIT != 0.0)
                    {
                        model.PDGINIT = 0.0;
                    }

                }

                catch
                {
                    localErrorNumber++;
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            else
            {
                localErrorNumber++;
                AddToErrorLog(CardNo, 1, 1, diag);
            }
            if (localErrorNumber == 0)
            {
                AddToCheckin(CardNo);
            }
        }
    }
}
