/*
 * Reads the three data lines of card 14 into the model: wave roughness and wave-cell options
 * (C14A), wave settings (C14B), and thirteen integer flags (C14C). Each reader moves the shared
 * ref index forward by one before it reads. As a result, idx leaves pointing at the line just
 * consumed, and a wave reader that is switched off consumes nothing. All three follow one pattern:
 * too few fields logs error kind 1 and an exception while parsing logs kind 2. The card is checked
 * in only when neither happened.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// When ISWAVE is below 1 the whole method is skipped and idx is not advanced, so the next
        /// reader starts from the same line.
        /// </summary>
        public static void ReadCard_C14A(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            int temp = 0;
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;
            if (model.ISWAVE >= 1)
            {
                // Only the first field is mandatory; the later fields are read in groups, and each
                // group is read only when all of its fields are present.
                int count = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true);
                if (count >= 1)
                {
                    try
                    {
                        model.WaveModule.KS_Rough = Utilities.ParseDbl(strArray[0], model.WaveModule.KS_Rough);
                        if (count >= 2)
                        {
                            temp = Utilities.ParseInt(strArray[1], temp);
                            // Any nonzero integer turns wave cells on, for example 2 as well as 1;
                            // only 0 turns them off.
                            if (temp == 0)
                            {
                                model.UseWaveCells = false;
                            }
                            else
                            {
                                model.UseWaveCells = true;
                            }
                            // IFWAVE and SWANGRP are read as a pair, so with exactly three fields,
                            // field 2 is ignored and both keep their current values.
                            if (count >= 4)
                            {
                                model.WaveModule.IFWAVE = Utilities.ParseInt(strArray[2], model.WaveModule.IFWAVE);
                                model.WaveModule.SWANGRP = Utilities.ParseInt(strArray[3], model.WaveModule.SWANGRP);
                                if (count >= 5)
                                {
                                    // ISSTEAD needs a fifth field; with four fields it keeps its
                                    // current value.
                                    model.WaveModule.ISSTEAD = Utilities.ParseInt(strArray[4], model.WaveModule.ISSTEAD);
                                }
                            }
                        }
                    }

                    catch
                    {
                        // An exception stops at the failing field, and fields already assigned
                        // before it keep their new values.
                        localErrorNumber++;
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    localErrorNumber++;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
                // The counter lets a failed read skip check-in without ending the caller's loop
                // over cards.
                if (localErrorNumber == 0)
                {
                    AddToCheckin(CardNo);
                }
            }
        }

        /// <summary>
        /// Runs only when ISWAVE is at least 1 and not 3; in every other case no line is consumed.
        /// </summary>
        public static void ReadCard_C14B(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            if ((model.ISWAVE >= 1) && (model.ISWAVE != 3))
            {
                String[] strArray;
                String Comment = "";
                // Captured before idx is advanced, so this is the card's header line, which is
                // searched for the new-wave-force flag once the fields have parsed.
                String Comment1 = strLines[idx];
                int localErrorNumber = 0;
                // The guard requires 9 fields. A tenth field, when present, sets ISDZBR; with
                // exactly 9 fields ISDZBR keeps its current value.
                if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 9)
                {
                    try
                    {
                        model.WaveModule.ISWRSR = Utilities.ParseInt(strArray[0], model.WaveModule.ISWRSR);
                        model.WaveModule.ISWRSI = Utilities.ParseInt(strArray[1], model.WaveModule.ISWRSI);
                        model.WaveModule.WVDISV = Utilities.ParseDbl(strArray[2], model.WaveModule.WVDISV);
                        model.WaveModule.WVLSH = Utilities.ParseDbl(strArray[3], model.WaveModule.WVLSH);
                        model.WaveModule.WVLSX = Utilities.ParseDbl(strArray[4], model.WaveModule.WVLSX);
                        model.WaveModule.ISWVSD = Utilities.ParseInt(strArray[5], model.WaveModule.ISWVSD);
                        model.WaveModule.WVLCAL = Utilities.ParseInt(strArray[6], model.WaveModule.WVLCAL);
                        model.WaveModule.NTSWV = Utilities.ParseInt(strArray[7], model.WaveModule.NTSWV);
                        model.WaveModule.ISWCBL = Utilities.ParseInt(strArray[8], model.WaveModule.ISWCBL);
                        if (strArray.Length > 9)
                        {
                            model.WaveModule.ISDZBR = Utilities.ParseInt(strArray[9], model.WaveModule.ISDZBR);
                        }
                        // Assigned only after all numeric fields parse, so an exception earlier
                        // leaves bWaveNewF at its previous value.
                        model.WaveModule.bWaveNewF = Comment1.Contains(Constants.IsNewWaveForceFlag);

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

        /// <summary>
        /// Unlike the wave readers, this one has no mode guard and always consumes one line.
        /// </summary>
        public static void ReadCard_C14C(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;

            int count = InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true);
            // All thirteen fields are required, with field 12 feeding SedZLJ_ERateFlag.
            if (count >= 13)
            {
                try
                {
                    model.TopoFlag = Utilities.ParseInt(strArray[0], model.TopoFlag);
                    model.RoughnessFlag = Utilities.ParseInt(strArray[1], model.RoughnessFlag);
                    model.VegetationFlag = Utilities.ParseInt(strArray[2], model.VegetationFlag);
                    model.SeepageFlag = Utilities.ParseInt(strArray[3], model.SeepageFlag);
                    model.WindFlag = Utilities.ParseInt(strArray[4], model.WindFlag);
                    model.PressureFlag = Utilities.ParseInt(strArray[5], model.PressureFlag);
                    model.RainfallFlag = Utilities.ParseInt(strArray[6], model.RainfallFlag);
                    model.EvaporationFlag = Utilities.ParseInt(strArray[7], model.EvaporationFlag);
                    model.WindShelterFlag = Utilities.ParseInt(strArray[8], model.WindShelterFlag);
                    model.AtmShadingFlag = Utilities.ParseInt(strArray[9], model.AtmShadingFlag);
                    model.SnowFlag = Utilities.ParseInt(strArray[10], model.SnowFlag);
                    model.IceThicknessFlag = Utilities.ParseInt(strArray[11], model.IceThicknessFlag);
                    if (count > 12)
                    {
                        model.SedZLJ_ERateFlag = Utilities.ParseInt(strArray[12], model.SedZLJ_ERateFlag);
                    }

                }

                catch
                {
                    // Flags assigned before the failing field stay set even though the card is not
                    // checked in.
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
