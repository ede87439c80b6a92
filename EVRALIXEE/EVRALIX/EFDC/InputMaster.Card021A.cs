/*
 * Reads card 21A, used only in GVC mode: the water-surface and velocity data-assimilation
 * switches, their location counts, and NUVSER. Outside GVC mode no line is consumed and nothing is
 * checked in.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C21A(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            if (model.IsEFDC_GVC)
            {
                String[] strArray;
                String Comment = "";
                int localErrorNumber = 0;
                // Five fields are required; a shorter line leaves all five values unchanged.
                if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 5)
                {
                    try
                    {
                        model.ISWSEDA = Utilities.ParseInt(strArray[0], model.ISWSEDA);
                        model.NLWSEDA = Utilities.ParseInt(strArray[1], model.NLWSEDA);
                        model.ISUVDA = Utilities.ParseInt(strArray[2], model.ISUVDA);
                        model.NLUVDA = Utilities.ParseInt(strArray[3], model.NLUVDA);
                        model.NUVSER = Utilities.ParseInt(strArray[4], model.NUVSER);
                        // Negative location counts are clamped to 0 because card 21B uses NLWSEDA
                        // as an array length, and a negative length would throw.
                        if (model.NLWSEDA < 0)
                            model.NLWSEDA = 0;
                        if (model.NLUVDA < 0)
                            model.NLUVDA = 0;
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
}
