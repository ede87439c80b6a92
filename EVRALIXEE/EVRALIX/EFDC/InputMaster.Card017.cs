/*
 * Reads card 17's harmonic forcing series into model.HARSER, one HarmonicDataSeries per NPFOR,
 * each with amplitudes and phases for every constituent from card 15. Each constituent takes one
 * line, a second when NPFORT is above 0, and a third when NPFORT is above 1. With NPFOR 2, MTIDE 3
 * and NPFORT 2 that is 2 × 3 × 3 = 18 lines. It relies on MTIDE and model.Tides from card 15 and
 * on NPFOR and NPFORT from card 16. ReadOpenBoundary later uses AMP1 and PFX from these series.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        public static void ReadCard_C17(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;

            String temp1 = strLines[idx];

            // When MTIDE is 0 no series are built and no lines are consumed, even if NPFOR is
            // positive.
            if (model.MTIDE > 0)
            {
                for (int j = 0; j < model.NPFOR; j++)
                {
                    HarmonicDataSeries temp = new HarmonicDataSeries(j + 1, model.Tides);
                    for (int c = 0; c < model.MTIDE; c++)
                    {
                        // The symbol from card 15 is stripped from field 1 below, so SYMBOL keeps
                        // only the text left after removing it.
                        String TideName = model.Tides[c].SYMBOL;

                        if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, false) >= 4)
                        {

                            temp.Tides[c].SYMBOL = strArray[1].ToString().Replace(TideName, string.Empty);
                            temp.Tides[c].AMP1 = Utilities.ParseDbl(strArray[2], temp.Tides[c].AMP1);
                            temp.Tides[c].PHA1 = Utilities.ParseDbl(strArray[3], temp.Tides[c].PHA1);

                        }
                        else
                        {
                            // A short line is only counted; no error log entry is made, and that
                            // constituent keeps its values from the HarmonicDataSeries
                            // constructor.
                            localErrorNumber++;
                        }
                        if (model.NPFORT > 0)
                        {

                            if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, false) >= 4)
                            {

                                temp.Tides[c].SYMBOL = strArray[1].ToString().Replace(TideName, string.Empty);
                                temp.Tides[c].AMP2 = Utilities.ParseDbl(strArray[2], temp.Tides[c].AMP2);
                                temp.Tides[c].PHA2 = Utilities.ParseDbl(strArray[3], temp.Tides[c].PHA2);
                            }
                            else
                            {
                                localErrorNumber++;
                            }
                            if (model.NPFORT > 1)
                            {

                                if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, false) >= 4)
                                {

                                    temp.Tides[c].SYMBOL = strArray[1].ToString().Replace(TideName, string.Empty);
                                    temp.Tides[c].AMP3 = Utilities.ParseDbl(strArray[2], temp.Tides[c].AMP3);
                                    temp.Tides[c].PHA3 = Utilities.ParseDbl(strArray[3], temp.Tides[c].PHA3);
                                    // PFX comes from field 4 of the third line, the phase that
                                    // ReadOpenBoundary turns into an angle.
                                    temp.Tides[c].PFX = Utilities.ParseDbl(strArray[4], temp.Tides[c].PFX);
                                }
                                else
                                {
                                    localErrorNumber++;
                                }
                            }
                        }
                    }

                    // The series is added even when some of its lines were short, so HARSER always
                    // ends with NPFOR entries when MTIDE is positive.
                    model.HARSER.Add(temp);
                }
            }
            if (localErrorNumber == 0)
            {
                AddToCheckin(CardNo);
            }
        }
    }
}
