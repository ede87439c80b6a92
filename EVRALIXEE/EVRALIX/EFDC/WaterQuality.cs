/*
 * Holds the water quality calibration tools: the list of tunable WQ parameters, readers that load
 * per-station water column and water quality series from model output, a solar radiation lookup
 * from the atmospheric series, and light extinction and Secchi depth calculations. Each reader
 * opens the output, reads the times first and then the values for each station, and closes the
 * output only if it opened. A station is skipped when its model data is already loaded, unless
 * forced is set. GetSecchiDepth walks the grid layers and calls GetLightExtinction for each one,
 * which picks one of two variants by IsWQ102; both read concentrations from a WQ array indexed
 * [variable][index][layer].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{        
    /// <summary>
    /// A class to provide tools for water quality calibration & automation
    /// </summary>
    public class WaterQuality
    {
        /// <summary>
        /// The array holds 28 slots for algae classes and 31 otherwise. Three extra entries are
        /// inserted before the shared block when isAlgaeCls is false, shifting count from 8 to 11.
        /// </summary>
        public static EEParameter[] GetParametersWQ(bool isAlgaeCls = false)
        {
            //Model Parameters
            EEParameter[] parameters = new EEParameter[isAlgaeCls ? 28 : 31];
            // Unlike every other entry, this one passes double.MinValue and double.MaxValue as its
            // last two arguments.
            parameters[0] = new EEParameter("TSS Decay Rate", "WQKEBA", "1/day", "WQ", double.MinValue, double.MaxValue);
            parameters[1] = new EEParameter("Chla Conversion Factor", "WQCChl_x", "gC/gChla", "WQ", 0, 35);
            parameters[2] = new EEParameter("Background TIC", "WQBC_x", "gC/m^3", "WQ", 0, 35);
            parameters[3] = new EEParameter("Refractory Partition for Algal TIC", "WQCCFRDAA_x", "None", "WQ", 0, double.MaxValue);
            parameters[4] = new EEParameter("Background nth order POC decay rate", "WQKTO1", "1/day", "WQ", 0, double.MaxValue);
            parameters[5] = new EEParameter("Labile Partition for DTC", "WQCDOLFA_x", "None", "WQ", 0, double.MaxValue);
            // The `+ 0 + 1` is string concatenation, so the code becomes the base text followed by
            // "01", e.g. "WQKTDC01"; the same pattern recurs below.
            parameters[6] = unchecked(new EEParameter("First Order Mineralization Rate for DTC", "WQKTDC" + 0 + 1, "1/day", "WQ", 0, double.MaxValue));
            parameters[7] = new EEParameter("Background 1st order POC decay rate", "WQKTR1", "1/day", "WQ", 0, double.MaxValue);

            parameters[8] = unchecked(new EEParameter("DOC's Skeletal Layer Mass", "WQSDO" + 1, "g/m^3", "WQ", 0, double.MaxValue));

            // count is the last filled index, so each block below writes from count + 1 onward;
            // index 8 is the final fixed slot.
            int count = 8;
            if (!isAlgaeCls)
            {
                parameters[count + 1] = new EEParameter("True Algal PO Fraction", "APC_x", "g/gC", "WQ", 0, 1);
                parameters[count + 2] = new EEParameter("True Algal PN Fraction", "ANC_x", "gN/gC", "WQ", 0, 1);
                parameters[count + 3] = unchecked(new EEParameter("Light Extinction Coefficient for TIC", "WQKTIC" + 0 + 1, "1/day", "WQ", 0, 1)); 
                count += 3;
            }

            // Shared block: with isAlgaeCls true count is 8 and the final write at count + 19
            // lands on index 27; otherwise count is 11 and it lands on index 30, filling both
            // arrays exactly.
            parameters[count + 1] = new EEParameter("Oxygen to Carbon Ratio", "WQCOCDK", "mgO2/mgC", "WQ", 0, 1);
            parameters[count + 2] = new EEParameter("Total Algal Sinking Rate", "WQVSTx", "m/day", "WQ", 0, 2);
            parameters[count + 3] = new EEParameter("Refractory Partition for Algal Nitrogen", "WQCCFRDAN_x", "None", "WQ", 0, 1);
            parameters[count + 4] = new EEParameter("Light Extinction Due to TSS", "WQKETSS", "1/m/g/m^3", "WQ", 0, 0.1);
            parameters[count + 5] = new EEParameter("Phosphorus Michaelis-Menton Constant", "WQW1MD_is", "mgP/m^3", "WQ", 0, 0.1);
            parameters[count + 6] = new EEParameter("Light Extinction Due to Chla", "WQKECHL", "1/m/(mgChla/m^3)^exp", "WQ", 0, 0.1);
            parameters[count + 7] = unchecked(new EEParameter("Nitrogen Michaelis-Menton Constant", "WQW1MD_in" + 0 + 1, "mgN/m^3", "WQ", 0, 0.5));

            parameters[count + 8] = unchecked(new EEParameter("POC's Skeletal Layer Mass", "WQSRP" + 0 + 1, "g/m^3", "WQ", 0, 1));

            parameters[count + 9] = new EEParameter("Algal Photosynthesis Rate", "PMx", "1/day", "WQ", 0, 1);
            parameters[count + 10] = new EEParameter("CBOD Decay Rate", "KCDCOD", "1/day", "WQ", 0, 1);
            parameters[count + 11] = unchecked(new EEParameter("Light Limited Growth Half Saturation Constant", "WQHSL_is" + 0 + 1, "(Langley/day)", "WQ", 0, 1));
            parameters[count + 12] = new EEParameter("Nitrification Oxygen Half Saturation Constant", "WQHSN_2", "mgO2/m^3", "WQ", 0, 5);
            parameters[count + 13] = new EEParameter("Target Carbon Kinetic Rate", "WQK0BC", "1/day", "WQ", 0, 1);
            parameters[count + 14] = new EEParameter("Macroalgae Cover", "WQKHTMC_x", "None", "WQ", 0, 1);
            parameters[count + 15] = unchecked(new EEParameter("Target Date of Kinetic Constant", "WQKDAY" + 0 + 1, "days", "WQ", 0, 5));

            parameters[count + 16] = new EEParameter("First Order Derivational POC Decay Rate", "KTRNTR_x", "1/day", "WQ", 0, 12);
            parameters[count + 17] = new EEParameter("Benthic SOD Correction Factor", "WQCO2SOD_x", "None", "WQ", 0, 1);
            parameters[count + 18] = new EEParameter("Nitrification's Maximum Growth Rate", "WQANDG_1", "1/day", "WQ", 0, 100);
            // The last slot differs by mode: a biomass-Chla ratio coefficient for algae classes,
            // or a temperature rate multiplier otherwise.
            if (isAlgaeCls)
            {
                parameters[count + 19] = unchecked(new EEParameter("Biomass-Chla Ratio Coefficient", "WQTGC_x" + 0 + 1, "None", "WQ", 0, 1));
            }
            else
            {
                parameters[count + 19] = new EEParameter("Optimum Temperature Rate Multiplier", "WQTMNA_isRA1", "None", "WQ", 0, 100);
            }
            return parameters;
        }

        /// <summary>
        /// Fills temp and TSS per station as [snapshot, layer] arrays; entries for skipped
        /// stations, and all of them if the file fails to open, stay null, and times stays null in
        /// that case too.
        /// </summary>
        public static void ReadWaterColumnTimeSeries(Model model, string fileName, List<Station> stations,
                                                     out double[] times,
                                                     out float[][,] temp, out float[][,] salt, out float[][,] TSS,
                                                     IODiagnostic diag, bool forced = false)
        {
            int snapShots, nStControl;
            int row = stations.Count;
            temp = new float[row][,];
            salt = new float[row][,];
            TSS = new float[row][,];
            times = null;
            float[][][][] retVal;
            // The reader is taken from model.Results, so Open and Close here act on that shared
            // reader object.
            OutputWC reader = model.Results.OutputWC;

            reader.Open(fileName);
            if (reader.IsOpened)
            {
                int gridCount = reader.KC;

                snapShots = reader.SnapShots;
                // Times are read once per file and apply to every station's series.
                times = reader.ReadTimes(forced, diag);
                for (int s = 0; s < row; s++)
                {
                    Station st = stations[s];

                    if (!st.IsModelLoaded || forced) //if forced read if it's model output in order to update time series for each trial/simulation
                    {
                        // TSS is the sum of all cohesive classes (NSED) plus all noncohesive
                        // classes (NSND) at each snapshot and layer.
                        if (st.Parameter.ID == Parameters.WQ_TSS_io)
                        {
                            if (model.IsCohesiveOn && model.NSED > 0)
                            {
                                // retVal is indexed [snapshot][class][s][layer], using the loop's
                                // station position s.
                                retVal = reader.ReadTimeSeriesValues(Parameters.SED, st.L, 0, snapShots, out nStControl);
                                TSS[s] = new float[snapShots, gridCount];
                                for (int t = 0; t < snapShots; t++)
                                    for (int k = 0; k < gridCount; k++)
                                    {
                                        TSS[s][t, k] = 0;
                                        for (int i = 0; i < model.NSED; i++)
                                            TSS[s][t, k] += retVal[t][i][s][k];
                                    }
                            }
                            if (model.IsNoncohesiveOn && model.NSND > 0)
                            {
                                retVal = reader.ReadTimeSeriesValues(Parameters.SND, st.L, 0, snapShots, out nStControl);
                                // `??` keeps the cohesive sums when they were computed, so sand is
                                // added on top; otherwise a fresh zeroed array is used.
                                TSS[s] = TSS[s] ?? new float[snapShots, gridCount];
                                for (int t = 0; t < snapShots; t++)
                                    for (int k = 0; k < gridCount; k++)
                                    {
                                        // A NaN already in the cell is reset to 0 so it does not
                                        // turn the whole sum into NaN.
                                        if(float.IsNaN(TSS[s][t, k]))
                                            TSS[s][t, k] = 0;

                                        for (int i = 0; i < model.NSND; i++)
                                            TSS[s][t, k] += retVal[t][i][s][k];
                                    }
                            }                          
                        }

                        // Temperature is read only for parameter IDs in the surface-to-bottom
                        // snapshot range and only when the temperature module is on; class 0 of
                        // the result is copied.
                        if (st.Parameter.ID >= Parameters.SNAPSHOT_TEMP_SURF_io &&
                            st.Parameter.ID <= Parameters.SNAPSHOT_TEMP_BOTT_io &&
                            model.IsTemperatureOn)
                        {
                            retVal = reader.ReadTimeSeriesValues(Parameters.Temperature, st.L, 0, snapShots, out nStControl);
                            temp[s] = new float[snapShots, gridCount];
                            for (int t = 0; t < snapShots; t++)
                                for (int k = 0; k < gridCount; k++)
                                {
                                    temp[s][t, k] = retVal[t][0][s][k];
                                }                            
                        }
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Produces WQ[station][snapshot] as an [NWQV, KC] array per snapshot; WQ stays null if the
        /// file can't be opened, and an entry stays null for a skipped station.
        /// </summary>
        public static void ReadWaterQualityTimeSeries(Model model, string fileName, List<Station> stations, out double[] times, out float[][][,] WQ, IODiagnostic diag, bool forced = false)
        {
            times = null;
            WQ = null;
            diag.Text = string.Format(Strings.WaterQuality_ReadWaterQualityTimeSeries_Reading_WQ_results_for__0___station_s_, stations.Count);
            OutputWQ reader = model.Results.OutputWQ;
            reader.Open(fileName);
            if (reader.IsOpened)
            {
                int nStControl;
                int KC = reader.KC;
                int snapShots = reader.SnapShots;
                times = reader.ReadTimes(forced, diag);
                // The outer array exists even if every station is skipped.
                WQ = new float[stations.Count][][,];
                for (int s = 0; s < stations.Count; s++)
                {
                    Station st = stations[s];
                    //if forced read if it's model output in order to update time series for each trial/simulation
                    if (!st.IsModelLoaded || forced)
                    {
                        diag.Text = Strings.WaterQuality_ReadWaterQualityTimeSeries_Reading_ + st.Name;
                        WQ[s] = new float[snapShots][,];
                        // retVal is indexed [snapshot][saved slot][0][layer] for this single
                        // station cell st.L.
                        float[][][][] retVal = reader.ReadTimeSeriesValues(Parameters.WQ_MAC, st.L, 0, snapShots, out nStControl);
                        // Progress is restarted per station with one step per snapshot.
                        diag.Reset(snapShots);
                        for (int t = 0; t < snapShots; t++)
                        {
                            // Rows cover all NWQV variables, but only saved ones are written
                            // below; unsaved rows keep the default 0.
                            WQ[s][t] = new float[reader.NWQV, KC];
                            for (int r = 0; r < reader.nWQSaved; r++)
                            {
                                // iWQSaved maps saved slot r to its variable number n, so values
                                // land in the row of their state variable.
                                int n = reader.iWQSaved[r];
                                for (int k = 0; k < KC; k++)
                                {
                                    // A null read gives NaN for every saved variable instead of
                                    // throwing.
                                    WQ[s][t][n, k] = retVal == null ? float.NaN : retVal[t][r][0][k];
                                }
                            }
                            diag.MoveForward();
                        }
                    }
                }
                reader.Close();
            }
        }
        
        /// <summary>
        /// Sets model.WQModule.SolarRad from the first atmospheric series, only when IWQSUN &gt; 1
        /// and atmospheric series exist; otherwise SolarRad is left unchanged.
        /// </summary>
        public static void Set_SolarRad(Model model, double time)
        {
            //Compute solar radiation based on Time

            long nASER = 0;
            //State Variables' Atmospheric Parameters
            if (model.WQModule.IWQSUN > 1 && model.NASER > 0 && model.AtmModule.ASER.Count > 0)
            {
                try
                {
                    AtmosphericModule atmodules = model.AtmModule;
                    // Linear scan for the first record whose time is not before the requested
                    // time; e.g. times {0, 1, 2} and time 1.5 stop at nASER = 2.
                    while (nASER < atmodules.ASER[0].Times.Length && atmodules.ASER[0].Times[nASER] < time)
                    {
                        nASER++;
                        if (nASER > atmodules.ASER[0].Times.Length)
                        {
                            nASER--;
                            break;
                        }
                    }

                    // If every record is earlier than time, nASER equals the length and SolarRad
                    // keeps its previous value.
                    if (nASER < atmodules.ASER[0].Times.Length)
                    {
                        // Column 5 of the series values is taken as solar radiation.
                        model.WQModule.SolarRad = atmodules.ASER[0].Values[nASER, 5];
                    }

                }
                catch (System.Exception ex)
                {
                    // Errors are reported in a message box and swallowed, leaving SolarRad as it
                    // was.
                    System.Windows.Forms.MessageBox.Show(ex.Message, EVRALIX.EFDC.Strings.Error_, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Builds the inverse of IWQ: for each model state variable, the slot where it is saved, or
        /// -1. NWQV here is the number of IWQ entries to read; the result length is the module's
        /// NWQV. E.g. module NWQV 5 and IWQ {3, 0} give {1, -1, -1, 0, -1}.
        /// </summary>
        public static int[] IndexWQSaved(Model model, int NWQV, int[] IWQ)
        {
            int[] index = new int[model.WQModule.NWQV];
            //initialize
            for (int i = 0; i < model.WQModule.NWQV; i++) index[i] = -1;

            for (int i = 0; i < NWQV; i++)
            {
                // Entries outside 0..module NWQV-1 are ignored; if a variable appears twice, the
                // later slot wins.
                if (IWQ[i] >= 0 && IWQ[i] < model.WQModule.NWQV) index[IWQ[i]] = i;
            }
            return index;
        }


        /// <summary>
        /// Returns WQ[r][index][K] unless overRideIC is set, in which case it returns the initial
        /// or default value computed first; every call in this class passes false.
        /// </summary>
        private static float ComputeStateVariableConcentration(Model model, float[][][] WQ, int r, int[] IWQ, int L, int index, int K, bool overRideIC=false)
        {
            float result = 0;
            // IWQICI > 0 selects the per-cell initial condition IC[r][L][K]; otherwise, for a
            // valid variable r, the uniform value WQV[r].
            if (model.WQModule.IWQICI > 0)
            {
                result = model.WQModule.IC[r][L][K];
            }
            else if (r < model.WQModule.NWQV)
            {
                result = model.WQModule.WQV[r];
            }

            if (overRideIC)
            {
                return result;
            }
            
            // r indexes the first dimension of WQ directly, so WQ must be laid out by variable
            // number.
            return WQ[r][index][K];
        }

        /// <summary>
        /// For CHL below 180 this evaluates 100 divided by a quartic in CHL, written in Horner
        /// form, and then scales the result; at CHL = 0 the quotient is 100 / 6.8356, about 14.63.
        /// </summary>
        private static double ComputeSecchiExtinctionCoefficient(float CHL, float WQKESStart, float WQKESLimiter)
        {
            double lightExtinctionCoeff = 0;
            if (CHL < 180)
            {
                // Negative chlorophyll is clamped to 0 before the polynomial is evaluated.
                double k = (CHL < 0) ? 0 : CHL;
                lightExtinctionCoeff = 100.0 / (
                    (
                        (((7.2542e-09 * k - 5.1387E-07) * k + 9.8316E-06) * k +
                        0.00052276) * k + 0.19665) * k + 6.8356);
                // A limiter above 10 scales by limiter/760, e.g. 760 gives a factor of 1;
                // otherwise the factor is (760 - 2.5 * start/100) / 760.
                if (WQKESLimiter > 10)
                    lightExtinctionCoeff *= (WQKESLimiter) / 760f;
                else
                    lightExtinctionCoeff *= (760 - 2.5 * (WQKESStart / 100f)) / 760;
            }
            else
                lightExtinctionCoeff = 0;

            return lightExtinctionCoeff;
        }

        //------------------------------------------------
        //Secchi Depth All (Used Internally)
        //------------------------------------------------
        public static double GetSecchiDepth(Model model, int L, int index, int timeIdx, float[][] sedWC, float[][][] WQ, int[] IWQ, float depth, bool isInvalidBottom)
        {
            // Walks layers from the surface (KC-1) down, adding each layer's thickness (DZCK times
            // depth) to z, until the Secchi estimate SecchiFactor/extinction falls inside the
            // depth reached so far. Because extinction is floored at 0.04, a single estimate never
            // exceeds 25 times SecchiFactor.
            double secchi, extCoef;
            double secchiRslt = 0;
            float dzc;
            float z = 0;
            double prev_extCoef = 0;

            for (int k = model.Grid.KC - 1; k >= 0; k--)
            {
                dzc = model.Grid.DZCK(L, k) * depth;
                z += dzc;

                extCoef = GetLightExtinction(model, L, index, k, timeIdx, sedWC, WQ, IWQ);
                if (extCoef < 0.04) extCoef = 0.04f;
                secchi = model.SecchiFactor / extCoef;
                
                // In the surface layer there is no layer above to interpolate from, so a Secchi
                // estimate shallower than this layer is returned directly.
                if (k == model.Grid.KC - 1)
                {
                    if (secchi < z)
                    {
                        secchiRslt = secchi;
                        break;
                    }
                    else
                    {
                        secchiRslt = dzc;
                        prev_extCoef = extCoef;
                    }
                }
                else
                {                    
                    // In lower layers z is moved back to this layer's top and blended with the
                    // previous extinction. E.g. top layer 1 m with extinction 0.5 and SecchiFactor
                    // 1.7 gives 3.4 > 1, so the walk continues; a second layer of 1 m with
                    // extinction 1.0 gives 1.7 < 2, and the result is 1 + (0.7 * 0.5) / 1.0 =
                    // 1.35.
                    if (secchi < z)
                    {
                        z = z - dzc;
                        secchiRslt = z + ((secchi - z) * prev_extCoef) / extCoef;
                        if (secchiRslt > secchi) secchiRslt = secchi;
                        break;
                    }
                    else
                    {
                        secchiRslt = z;
                        prev_extCoef = extCoef;
                        // If the bottom layer is reached without a crossing, that layer's own
                        // estimate is used.
                        if (k == 0) secchiRslt = secchi;
                    }
                }                
            }

            // A result deeper than the water column is capped at depth, or becomes NaN when
            // isInvalidBottom is set.
            if (secchiRslt > depth)
                secchiRslt = isInvalidBottom ? float.NaN : depth;

            return secchiRslt;
        }


        //---------------------------------------------
        //Averaged light extinction in a W.Q. cell, ks = ke + Ce * c
        //Light extinction for the given segment (Used Internally)
        //lyrOpt: light extinction in a specified water layer OR 
        //       the entire water column)
        public static double GetLightExtinction(Model model, int L, int index, int lyrOpt, int timeIdx, float[][] sedWC, float[][][] WQ, int[] IWQ)
        {
            // IsWQ102 selects the variant that reads chlorophyll and carbon from variables 0 to 5;
            // otherwise the variant that reads algae from variable 19 onward is used.
            return model.WQModule.IsWQ102 ? GetLightExtinction85(model, L, index, lyrOpt, timeIdx, sedWC, WQ, IWQ) : GetLightExtinction10300(model, L, index, lyrOpt, timeIdx, sedWC, WQ, IWQ);
        }
        /// <summary>
        /// Returns a thickness-weighted mean extinction over one layer (lyrOpt &gt;= 0) or over the
        /// active column from the cell's KL-1 (0 if the cell is null) to KC-1. E.g. two layers with
        /// DZC 0.5 each and extinctions 1 and 3 give 2. It returns 0 if the range holds no layers.
        /// </summary>
        public static double GetLightExtinction10300(Model model, int L, int index, int lyrOpt, int timeIdx, float[][] sedWC, float[][][] WQ, int[] IWQ)
        {
            double bedCoef;
            double result = 0;
            double ks = 0, ks_c_sum = 0, ke = 0;
            float c;
            WaterQualityModule wqMod = model.WQModule;
            AtmosphericModule atmMod = model.AtmModule;

            int lStart, lEnd;
            if (lyrOpt < 0)
            {
                lStart = (model.Grid.Cells[L] == null) ? 0 : model.Grid.Cells[L].KL - 1;
                lEnd = model.Grid.KC - 1;
            }
            else
            {
                lStart = lyrOpt;
                lEnd = lyrOpt;
            }

            double c_sum = 0;
            for (int k = lStart; k <= lEnd; k++)
            {
                double sedConc = 0;
                if (sedWC != null)
                {
                    sedConc = sedWC[index][k];
                }

                if (model.IsWaterQualityOn)
                {
                    // The background value comes from row 7 of KineticZones; WQZone holds 1-based
                    // zone numbers, hence the -1.
                    bedCoef = wqMod.KineticZones[7, wqMod.WQZone[L][k] - 1];

                    double phy = 0;
                    // Each algal class, state variable 19 + class, is divided by its
                    // carbon-to-Chla ratio; the 1e-09 keeps a zero ratio from dividing by zero.
                    for (int scIdx = 0; scIdx < model.NALGAE; scIdx++)
                        phy += ComputeStateVariableConcentration(model, WQ, 19 + scIdx, IWQ, L, index, k, false) / (model.PhytoModule.Classes[scIdx].carbon_to_chla_ratio + 1e-09);

                    double px = 0;
                    // The two particulate carbon variables 0 and 1 are summed only when KePOC is
                    // positive, since they are multiplied by it anyway.
                    if (wqMod.KePOC > 0)
                    {
                        for (int i = 0; i <= 1; i++)
                            px += ComputeStateVariableConcentration(model, WQ, i, IWQ, L, index, k, false);
                    }
                    ks = bedCoef + sedConc * model.KeTSS + px * wqMod.KePOC + ComputeStateVariableConcentration(model, WQ, 2, IWQ, L, index, k, false) * wqMod.KeDOC;

                    // A negative KeChl selects a fixed curve; e.g. phy = 8 gives about 0.054 * 4 +
                    // 0.0704, roughly 0.286. Otherwise KeChl * phy^KeChle is used.
                    if (wqMod.KeChl < 0)
                        ke = 0.054 * Math.Pow(phy, 0.6667) + 0.0088 * phy;
                    else
                        ke = wqMod.KeChl * Math.Pow(phy, wqMod.KeChle);
                    ks += ke;
                }
                else
                {
                    // Without water quality, only the background and TSS terms apply; the per-cell
                    // BACKE value is used when heat factors are on and it exceeds 0.01, and WQKEB
                    // otherwise.
                    if (atmMod.HeatFactors)
                    {
                        if (atmMod.BACKE[L] > .01)
                            bedCoef = atmMod.BACKE[L];
                        else
                            bedCoef = model.WQKEB;
                    }
                    else
                        bedCoef = model.WQKEB;

                    ks = bedCoef + model.KeTSS * sedConc;
                }
                // Every layer's extinction is floored at 0.04 before weighting.
                if (ks < 0.04)
                    ks = 0.04;
                    
                c = model.Grid.DZC[k];

                ks_c_sum += ks * c;
                c_sum += c;
            }
            if (c_sum > 0)
                result = ks_c_sum / c_sum;
            return result;
        }

        /// <summary>
        /// Same layer range, floor and thickness weighting as GetLightExtinction10300; here
        /// chlorophyll comes from variables 0, 1 and 2, each divided by its own carbon-to-Chla
        /// constant, particulate carbon from variables 3 and 4, and dissolved carbon from variable
        /// 5.
        /// </summary>
        public static double GetLightExtinction85(Model model, int L, int index, int lyrOpt, int timeIdx, float[][] sedWC, float[][][] WQ, int[] IWQ)
        {
            double bedCoef;
            double result = 0;
            double ks = 0, ks_c_sum = 0, ke = 0;
            float c;
            WaterQualityModule wqMod = model.WQModule;
            AtmosphericModule atmMod = model.AtmModule;

            int lStart, lEnd;
            if (lyrOpt < 0)
            {
                lStart = (model.Grid.Cells[L] == null) ? 0 : model.Grid.Cells[L].KL - 1;
                lEnd = model.Grid.KC - 1;
            }
            else
            {
                lStart = lyrOpt;
                lEnd = lyrOpt;
            }

            double c_sum = 0;
            for (int k = lStart; k <= lEnd; k++)
            {
                double sedConc = 0;
                if (sedWC != null)
                {
                    sedConc = sedWC[index][k];
                }

                if (model.IsWaterQualityOn)
                {
                    bedCoef = wqMod.KineticZones[7, wqMod.WQZone[L][k] - 1];

                    double ClChl = 0.0;
                    // A chlorophyll group whose IWQ entry is -1 is left out of the sum.
                    if (IWQ[0] != -1)
                        ClChl += ComputeStateVariableConcentration(model, WQ, 0, IWQ, L, index, k, false) / wqMod.CChlc;
                    if (IWQ[1] != -1)
                        ClChl += ComputeStateVariableConcentration(model, WQ, 1, IWQ, L, index, k, false) / wqMod.CChld;
                    if (IWQ[2] != -1)
                        ClChl += ComputeStateVariableConcentration(model, WQ, 2, IWQ, L, index, k, false) / wqMod.CChlg;

                    double px = 0.0;
                    if (wqMod.KePOC > 0.0f)
                    {
                        for (int i = 3; i <= 4; i++)
                            px += ComputeStateVariableConcentration(model, WQ, i, IWQ, L, index, k, false);
                    }
                    ks = bedCoef + sedConc * model.KeTSS + px * wqMod.KePOC + ComputeStateVariableConcentration(model, WQ, 5, IWQ, L, index, k, false) * wqMod.KeDOC;

                    // The same negative-KeChl fixed curve and power-law choice as the other
                    // variant, applied to the summed ClChl.
                    if (wqMod.KeChl < 0.0)
                        ke = 0.054 * Math.Pow(ClChl, 0.6667) + 0.0088 * ClChl;
                    else
                        ke = wqMod.KeChl * Math.Pow(ClChl, wqMod.KeChle);
                    ks += ke;
                }
                else
                {
                    // With water quality off, this branch matches the other variant: BACKE above
                    // 0.01 when heat factors are on, else WQKEB, plus the TSS term.
                    if (atmMod.HeatFactors)
                    {
                        if (atmMod.BACKE[L] > 0.01)
                            bedCoef = atmMod.BACKE[L];
                        else
                            bedCoef = model.WQKEB;
                    }
                    else
                        bedCoef = model.WQKEB;

                    ks = bedCoef + model.KeTSS * sedConc;
                }

                if (ks < 0.04)
                    ks = 0.04;

                c = model.Grid.DZC[k];

                ks_c_sum += ks * c;
                c_sum += c;
            }

            // c_sum stays 0 only when the layer range is empty, and then 0 is returned.
            if (c_sum > 0)
                result = ks_c_sum / c_sum;

            return result;
        }
    }
}
