using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C21B(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            int localErrorNumber = 0;
            String[] strArray;
            String Comment = "";
            String temp1 = strLines[idx];
            if (model.IsEFDC_GVC)
            {
                model.IWSEDA = new int[model.NLWSEDA];
                model.JWSEDA = new int[model.NLWSEDA];
                model.NWSESERA = new int[model.NLWSEDA];
                model.TSWSEA = new double[model.NLWSEDA];
                // With NLWSEDA 0 the arrays are empty and no line is read.
                if (model.NLWSEDA > 0)
                {

                    for (int n = 0; n < model.NLWSEDA; n++)
                    {
                        if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 4)
                        {
                            try
                            {
                                // Row n fills slot n of all four arrays, keeping them aligned by
                                // location.
                                model.IWSEDA[n] = Utilities.ParseInt(strArray[0].ToString(), model.IWSEDA[n]);
                                model.JWSEDA[n] = Utilities.ParseInt(strArray[1].ToString(), model.JWSEDA[n]);
                                model.NWSESERA[n] = Utilities.ParseInt(strArray[2].ToString(), model.NWSESERA[n]);
                                model.TSWSEA[n] = Utilities.ParseDbl(strArray[3].ToString(), model.TSWSEA[n]);
                            }

                            catch
                            {
                                localErrorNumber++;
                                AddToErrorLog(CardNo, n + 1, 2, diag);
                            }

                        }
                        else
                        {
                            localErrorNumber++;
                            // A short or failing row is logged with its 1-based number, and its
                            // entries stay at the new arrays' zero values unless assigned before
                            // the failure.
                            AddToErrorLog(CardNo, n + 1, 1, diag);
                        }
                    }
                }
            }
        }
    }
}
