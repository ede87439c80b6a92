/*
 * Reads the tidal constituent table, one line per constituent and MTIDE lines in all, appending
 * each to model.Tides as a Harmonics numbered from 1. Card 17 and ReadOpenBoundary index
 * model.Tides by position, so the order of these lines fixes each constituent's slot.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C15(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;

            String temp1 = strLines[idx];

            if (model.MTIDE > 0)
            {
                for (int i = 0; i < model.MTIDE; i++)
                {

                    if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, false) >= 2)
                    {
                        try
                        {
                            // Value is the whole match, so SYMBOL gets the first two characters of
                            // field 0, for example "K1" from "K1X"; a field shorter than two
                            // characters gives an empty symbol.
                            Match r = Regex.Match(strArray[0], @"^.(.)");
                            Harmonics Tide = new Harmonics(i + 1);
                            Tide.SYMBOL = r.Value;
                            Tide.PERIOD = Utilities.ParseDbl(strArray[1], Tide.PERIOD);
                            // A period below 2.0, zero included, becomes 3600, which keeps the
                            // division by PERIOD in ReadOpenBoundary finite.
                            if (Tide.PERIOD < 2.0)
                                Tide.PERIOD = 3600;
                            model.Tides.Add(Tide);
                        }
                        catch
                        {
                            localErrorNumber++;
                            // Errors are logged with the 1-based constituent row, and the failing
                            // constituent is not added to model.Tides.
                            AddToErrorLog(CardNo, i + 1, 2, diag);
                        }

                    }
                    else
                    {
                        localErrorNumber++;
                        AddToErrorLog(CardNo, i + 1, 1, diag);
                    }

                }
            }
            // With MTIDE 0 no lines are read and the card is still checked in.
            if (localErrorNumber == 0)
            {
                AddToCheckin(CardNo);
            }
        }
    }
}
