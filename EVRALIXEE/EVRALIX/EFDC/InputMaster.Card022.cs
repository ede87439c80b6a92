using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Reads the constituent counts and the NCSER series counts for slots 1 to 7. NCSER is cut
        /// back to 0 when the matching input file is missing or the module is off. Because of this,
        /// NCSER must be final before ResizeModuleArrays and the later cards read series.
        /// </summary>
        public static void ReadCard_C22(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            String temp1 = strLines[idx];
            if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 11)
            {
                try
                {
                    int pos = 0;
                    int dyeCount = 1;
                    // The leading dye count is present only in headers that contain the marker.
                    // Otherwise dye defaults to 1 and every field shifts one place left.
                    if (temp1.Contains(Constants.EE2002Comment))
                    {
                        dyeCount = Utilities.ParseInt(strArray[pos++], dyeCount);
                    }
                    int toxCount = Utilities.ParseInt(strArray[pos++], 0);
                    int sedCount = Utilities.ParseInt(strArray[pos++], 0);
                    int sndCount = Utilities.ParseInt(strArray[pos++], 0);
                    for (int i = 1; i <= 7; i++)
                    {
                        model.NCSER[i] = Utilities.ParseInt(strArray[pos++], model.NCSER[i]);
                    }
                    model.ISSBAL = Utilities.ParseInt(strArray[pos++], model.ISSBAL);
                    model.NSED = sedCount;
                    model.NSND = sndCount;
                    model.NTOX = toxCount;
                    model.NDYE = dyeCount;

                    // if salinity inactive, zero out PS wq BC count
                    // This is necessary if PS file is not present in input deck & was causing read exception is subroutine inplswq3d
                    if (model.ISTRAN[1] == 0 && model.NCSER[1] > 0 && !File.Exists(Path.Combine(model.WorkPath, Constants.PSFilename)))
                    {
                        model.NCSER[1] = 0;
                    }
                    // if temperature inactive, zero out wq BC count
                    // this might not be necessary but is being done for consistency & so temprature BC process mimics EFDC
                    // A new temperature boundary condition test is not needed, because EFDC uses KT=1 if TEM.INP does not exist. There is no backup XXX.INP file name for temperature.
                    if (model.ISTRAN[2] == 0 && model.NCSER[2] > 0 && !File.Exists(Path.Combine(model.WorkPath, Constants.TMPFilename)))
                    {
                        model.NCSER[2] = 0;
                    }

                    // if dye active make sure NDYE is at least 1
                    if (model.IsDyeOn)
                    {
                        if (model.NDYE < 1)
                        {
                            model.NDYE = 1;
                        }

                    }

                    // Check for existence of the .INP file used for dye if dye is not active
                    else
                    {
                        if (model.NCSER[3] > 0 && !File.Exists(Path.Combine(model.WorkPath, Constants.DyeFilename)))
                        {
                            model.NCSER[3] = 0;
                        }
                    }

                    // if sediments are on, make sure file exists for existence & backup existance - set to zero if not
                    if (model.IsSedimentOn || model.NSXD > 0)
                    {
                        if (!File.Exists(Path.Combine(model.WorkPath, Constants.SedimentFilename)))
                        {
                            model.NCSER[6] = 0;
                        }
                        if (!File.Exists(Path.Combine(model.WorkPath, Constants.SedFluxFilename)))
                        {
                            model.NCSER[7] = 0;
                        }
                        model.SedimentModule = new SedimentModule(model);
                        model.SedimentBed = new SedimentBed(model);
                        model.SedORG = new SedOrigModule(model);
                    }
                    else // sediments are off or not set
                    {
                        // if sediments are off & BCs are nonzero, force sediment counts to 0
                        if (model.NCSER[6] + model.NCSER[7] > 0)
                        {
                            if (model.NSXD < 1)
                            {
                                model.NCSER[6] = 0;
                                model.NCSER[7] = 0;
                            }
                            else
                            {
                                if (!File.Exists(Path.Combine(model.WorkPath, Constants.SedimentFilename)))
                                {
                                    model.NCSER[6] = 0;
                                }
                                if (!File.Exists(Path.Combine(model.WorkPath, Constants.SedFluxFilename)))
                                {
                                    model.NCSER[7] = 0;
                                }
                            }
                        }
                    }

                    if (model.IsToxicsOn || model.NTOX > 0)
                    {
                        model.ToxicModule = new ToxicModule(model);
                    }
                    else //  Toxics are off
                    {
                        //  Check for consistency: force toxic count to 0 if the file is missing
                        if (model.NCSER[5] > 0)
                        {
                            if (!File.Exists(Path.Combine(model.WorkPath, Constants.BuiltInToxicsFilename)))
                            {
                                model.NCSER[5] = 0;
                            }
                        }
                    }
                    // Resizing uses the counts parsed from the line, not NDYE after it was raised
                    // to 1 for active dye.
                    model.ResizeModuleArrays(dyeCount, sedCount, sndCount, toxCount);
                    // A series count is dropped when the matching constituent count is below 1, no
                    // matter whether the file exists.
                    if (model.NCSER[5] > 0 && toxCount < 1)
                    {
                        Console.WriteLine(Constants.BuiltInToxicsFilenameMsg);
                        model.NCSER[5] = 0;
                    }
                    if (model.NCSER[6] > 0 && sedCount < 1)
                    {
                        Console.WriteLine(Constants.SedimentFilenameMsg);
                        model.NCSER[6] = 0;
                    }
                    if (model.NCSER[7] > 0 && sndCount < 1)
                    {
                        Console.WriteLine(Constants.SedFluxFilenameMsg);
                        model.NCSER[7] = 0;
                    }
                }

                catch
                {
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
                // This card is checked in even when parsing threw, unlike the other cards.
                AddToCheckin(CardNo);
            }
            else
            {
                AddToErrorLog(CardNo, 1, 1, diag);
            }
        }
    }
}
