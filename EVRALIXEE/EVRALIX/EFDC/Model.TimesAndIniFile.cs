/*
 * Picks the output time series that matches a model parameter. It chooses between a results file,
 * a module's own time array and an input field's time array, based on the parameter's group or ID.
 * It also finds a requested time inside that series, using a tolerance capped at half the first
 * step. The rest of the class finds the bottom depth at a point, writes and reads the model's
 * identity keys in ini files, and defines equality by ID. It also parses a timing log into paired
 * description and time arrays, and compares grid statistics and module switches against a fixed
 * list of known configurations. The time-lookup overload depends on the plain GetTimes, and
 * isEvralixWebsiteModel feeds one set of computed grid statistics to both of its checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EVRALIX.EFDC.Fields;
using EVRALIX.EFDC.Parameter;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    public partial class Model
    {
        /// <summary>
        /// Returns the time array for parId, choosing the source by the parameter's group first and
        /// by its ID for special cases. forced and diag are passed through to Results.GetTimes and,
        /// for ship meshes, to PropWash.GetMeshTimes. clsOpt selects a ship class where one
        /// applies, and a negative value means "use the default". The result can be null when the
        /// chosen source has no times.
        /// </summary>
        public double[] GetTimes(Parameters parId, bool forced = false, IODiagnostic diag = null,
            int clsOpt = -1)
        {
            // Water-surface output times are the default. They are returned unchanged when
            // GetParameter finds nothing, and they are kept for any group or ID that no branch
            // below matches.
            double[] times = Results.GetTimes(Results.OutputWS, forced, diag);
            EVRALIX.EFDC.Parameter.Parameter par = GetParameter(parId);
            if (par == null)
            {
                return times;
            }
            // This test stands apart from the else-if chain that follows. A WaterColumn parameter
            // therefore still passes through the ID tests below, and it keeps the WC times unless
            // one of those tests matches.
            if (par.Group == Group.WaterColumn)
            {
                times = Results.GetTimes(Results.OutputWC, forced, diag);
            }
            if (par.Group == Group.WaterQuality)
            {
                times = Results.GetTimes(Results.OutputWQ, forced, diag);
            }
            else if (par.Group == Group.Velocities)
            {
                times = Results.GetTimes(Results.OutputVel, forced, diag);
            } 
            else if (par.Group == Group.WaveParams)
            {
                // Wave times replace the default only when ISWAVE is 1 or 2 and the wave module
                // already holds a time array. Otherwise the water-surface times remain.
                if (ISWAVE == 1 || ISWAVE == 2)
                {
                    if (WaveModule.Times != null)
                    {
                        times = WaveModule.Times;
                    }
                }
            }
            else if (par.Group == Group.RPEM)
            {
                times = Results.GetTimes(Results.OutputRPEM, forced, diag);
            }
            else if (par.Group == Group.SedimentDiagenesis)
            {
                // Sediment diagenesis output is read only when a sediment module exists. Without
                // one, the water-surface times are returned.
                if (SedimentModule != null)
                {
                    times = Results.GetTimes(Results.OutputSD, forced, diag);
                }
            }
            else if (par.Group == Group.LPT)
            {
                times = Results.GetTimes(Results.OutputLPT, forced, diag);
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.PropWashMesh)
            {
                // A negative clsOpt becomes index 0 before the ship is looked up. times is cleared
                // first, so the water-surface array is not passed into GetMeshTimes as its
                // starting value.
                if (PropWash != null)
                {
                    if (clsOpt < 0)
                    {
                        clsOpt = 0;
                    }
                    ShipInfo ship = PropWash.GetShip(clsOpt, true);
                    times = null;
                    times = PropWash.GetMeshTimes(ship, times, forced);
                }
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.IceThickness ||
                par.ID == EVRALIX.EFDC.Parameters.IceTemp && ISICE < 3)
            {
                // Because && binds tighter than ||, this branch takes IceThickness whatever ISICE
                // is, and takes IceTemp only when ISICE is below 3. The times come from the first
                // ice series, and only when at least one series exists; otherwise times is left as
                // it was.
                if (clsOpt < 0)
                {
                    clsOpt = 0;
                }
                if (IceModule.ISER.Count > 0)
                {
                    times = IceModule.ISER[0].Times;
                }
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.Ship_Track)
            {
                if (PropWash != null)
                {
                    times = null;
                    // With no class chosen, the mesh times of every ship that has an output mesh
                    // are merged, sorted and deduplicated. For example, ships with {0,1,2} and
                    // {1,3} give {0,1,2,3}. With no such ships, the result is an empty array
                    // rather than null.
                    if(clsOpt < 0)
                    {
                        List<ShipInfo> ships = PropWash.GetShipsWithOutputMesh();
                        double[] times1 = null;
                        List<double> timeList = new List<double>();
                        foreach (ShipInfo ship in ships)
                        {
                            times1 = null;
                            times1 = PropWash.GetMeshTimes(ship, times1, forced);
                            if (times1 != null)
                            {
                                timeList.AddRange(times1);
                            }
                        }
                        timeList.Sort();
                        times = timeList.Distinct().ToArray();
                    }
                    else
                    {
                        // A non-negative clsOpt picks a single ship. times is already null here,
                        // so only that ship's mesh times are returned.
                        ShipInfo ship = PropWash.GetShip(clsOpt, false);
                        times = PropWash.GetMeshTimes(ship, times, forced);
                    }
                }
            }

            else if (par.Group == Group.Fields)
            {
                // Field parameters take the time array of the matching input field, and both
                // SedZLJ IDs share the erosion-rate field's times. A Fields ID not listed here
                // keeps the water-surface times.
                switch (parId)
                {
                    case EVRALIX.EFDC.Parameters.Topography:
                        times = Topo.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.Roughness:
                        times = Roughness.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.Vegetation:
                        times = Vegetation.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.Groundwater:
                        times = Seepage.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.Precipitation:
                        times = Rainfall.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.Evapotranspiration:
                        times = Evaporation.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.WindShelterField:
                        times = WindShelter.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.ShadingField:
                        times = AtmShading.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.IceThicknessField:
                        times = IceThickness.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.WindField:
                        times = Wind.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.PressureField:
                        times = Pressure.Times;
                        break;
                    case EVRALIX.EFDC.Parameters.SedZLJ_N:
                    case EVRALIX.EFDC.Parameters.SedZLJ_A:
                        times = SedZLJ_ERate.Times;
                        break;
                }
            }
            return times;
        }

        /// <summary>
        /// Returns the same array as GetTimes and also sets timeIdx to the position found for time.
        /// timeIdx stays 0 when the array is null or time is NaN.
        /// </summary>
        public double[] GetTimes(Parameters parId, double time, out int timeIdx,
            bool forced = false, IODiagnostic diag = null, int clsOpt = -1)
        {
            timeIdx = 0;
            double[] times = GetTimes(parId, forced, diag, clsOpt);
            // The tolerance starts at the manager's time tolerance and is capped at half the first
            // interval. For example, times {0, 0.5, 1} with a tolerance of 1 give tTol 0.25, so
            // 0.25 is used. A single-entry array leaves the manager tolerance unchanged.
            double tol = Manager.TimeArray.Tolerance;
            double tTol = 0;
            if (times != null && times.Length > 1)
            {
                tTol = (times[1] - times[0]) / 2;
                if (tol > tTol) tol = tTol;
            }
            // time is cast to float only for the NaN test; FindTime receives the original double.
            if (times != null && !float.IsNaN((float)time))
            {
                timeIdx = Results.FindTime(times, time, tol);
            }
            return times;
        }

        /// <summary>
        /// Returns the Depth of a grid cell whose Contains accepts the point, or NaN when no cell
        /// does. The cells are scanned in parallel. Break stops iterations beyond the current index
        /// from starting, but iterations already running can still finish.
        /// </summary>
        public float GetBottom(double x, double y)
        {
            float Z = float.NaN;
            Parallel.ForEach(Grid.Cells, (c, ls) =>
            {
                if (c.Contains(x, y))
                {
                    Z = c.Depth;
                    ls.Break();
                }
            });
            return Z;
        }

        /// <summary>
        /// Writes four "key = value" lines, each with Prefix in front of the key. ReadIniFile reads
        /// the same four keys, so both calls need the same Prefix.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Prefix)
        {
            fo.WriteLine(Prefix + "RunID = {0}", RunID);
            fo.WriteLine(Prefix + "RunTitle = {0}", RunTitle);
            fo.WriteLine(Prefix + "ProjectTitle = {0}", ProjectTitle);
            fo.WriteLine(Prefix + "Folder = {0}", originalFolder);
        }

        /// <summary>
        /// Keys missing from the section come back as empty strings. Folder may hold either a
        /// directory or the path of an EFDC.inp file; the file form is reduced to its directory, so
        /// both forms load to the same value.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, string Prefix)
        {
            RunID = fi.ReadString(Section, Prefix + "RunID", "");
            RunTitle = fi.ReadString(Section, Prefix + "RunTitle", "");
            ProjectTitle = fi.ReadString(Section, Prefix + "ProjectTitle", "");
            originalFolder = fi.ReadString(Section, Prefix + "Folder", "");
            if (originalFolder.EndsWith("EFDC.inp"))
            {
                originalFolder = Path.GetDirectoryName(originalFolder);
            }
        }

        /// <summary>
        /// Two models are equal when their IDs are equal, whatever their other state. A null
        /// argument or a non-Model argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Model m = obj as Model;
            if (m == null) return false;
            return ID.Equals(m.ID);
        }

        /// <summary>
        /// Uses the same ID as Equals, so equal models hash alike in dictionaries and hash sets.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return RunID;
        }

        /// <summary>
        /// Fills CPUDesc and CPUTime from a timing log, with each description paired to the time at
        /// the same index. Nothing changes if fileName does not exist. The file is opened with
        /// FileShare.ReadWrite, so a log that another process still has open for writing can be
        /// read.
        /// </summary>
        public void ReadTIMELOG(string fileName, IODiagnostic diag)
        {
            if (!File.Exists(fileName)) return;
            string filePath = Path.Combine(WorkPath, fileName);
            string l; string[] tmpRow = null; string[] tmpRow1;
            bool s = false; int j = 0;

            // Both arrays are replaced on every call, so entries from an earlier read never
            // survive. A "Wall Clock Time" line replaces them again with 25 slots.
            CPUDesc = new string[28];
            CPUTime = new string[28];

            try
            {
                using (StreamReader fi = new StreamReader(
                   new FileStream(filePath, FileMode.Open, FileAccess.Read,
                       FileShare.ReadWrite)))
                {
                    List<string> lines = new List<string>();
                    while (!fi.EndOfStream)
                    {
                        string ls = fi.ReadLine();
                        l = ls.Trim();
                        lines.Add(ls);
                        // Blank lines are skipped except the last line of the file, which still
                        // reaches the parsing block below.
                        if (string.IsNullOrEmpty(l) && !fi.EndOfStream) continue;
                        try
                        {
                            // Parsing starts at the first line that mentions "Removed Mass" or
                            // "LOOP". Once s is true, every later line is examined.
                            if (l.Contains("Removed Mass") || l.Contains("LOOP") || s)
                            {
                                // Columns are separated by runs of three spaces.
                                tmpRow = Regex.Split(l.Trim(), "   ");
                                // On the wall-clock line, the label and value are split at ": "
                                // and the arrays are reallocated, which drops any entries stored
                                // before this line. The value goes into slot j, which this method
                                // never resets.
                                if (l.Contains("Wall Clock Time"))
                                {
                                    tmpRow = Regex.Split(l.Trim(), ": ");
                                    CPUDesc = new string[25];
                                    CPUTime = new string[25];
                                    s = true;
                                    if (tmpRow.Length == 2)
                                    {
                                        CPUDesc[j] = "Total Elapsed Time";
                                        CPUTime[j] = tmpRow[1].Trim(); s = true;
                                    }
                                }
                                else if (l.Contains("Removed Mass"))
                                {

                                    // The text examined starts three characters past the first
                                    // colon. The greedy ".*" makes the regex capture the contents
                                    // of the last parenthesised group. For "Removed Mass: 12.5
                                    // (37)", the text is "2.5 (37)" and the capture is "37".
                                    int startindex = l.IndexOf(":");

                                    int n = 0;

                                    Match m = Regex.Match(l.Substring(startindex + 3, l.Length - startindex - 3), @".*\((.+)\)");
                                    if (m.Success)
                                    {
                                        // The capture is parsed by Utilities.ParseInt with 0 as
                                        // the fallback argument. It is stored under the fixed
                                        // label "Removed Mass(SAND1)" in slot j.
                                        n = Utilities.ParseInt(m.Groups[1].Value, n, "");
                                        CPUDesc[j] = "Removed Mass(SAND1)";
                                        CPUTime[j] = n.ToString();
                                        s = true;
                                    }
                                }
                                else if (tmpRow.Length > 2 && s == true)
                                {
                                    tmpRow1 = Regex.Split(tmpRow[1].Trim(), " ");
                                    if (tmpRow.Length > 1)
                                    {
                                        j += 1;
                                        // When column 2 is longer than 10 characters, it holds a
                                        // value followed by "label: value", which yields a third
                                        // entry with a fixed hydrodynamic-loop description.
                                        if (tmpRow[2].Trim().Length > 10)
                                        {
                                            CPUDesc[j] = tmpRow[0] + ":";
                                            CPUTime[j] = tmpRow1[0].Trim(); j += 1;
                                            CPUDesc[j] = tmpRow1[1] + "   "; tmpRow1 = Regex.Split(tmpRow[2].Trim(), ": "); CPUTime[j] = tmpRow1[0].Trim(); j += 1;
                                            CPUDesc[j] = "Hydrodynamic Calculations          (LOOP):    (t-step = LOOP #/Ndt)"; CPUTime[j] = tmpRow1[1].Trim();
                                        }
                                        else
                                        {
                                            // For example, columns ["A", "1.5 B", "2.0"] with j at
                                            // 0 give CPUDesc[1]="A: " and CPUTime[1]="1.5", then
                                            // CPUDesc[2]="B   " and CPUTime[2]="2.0".
                                            CPUDesc[j] = tmpRow[0] + ": "; CPUTime[j] = tmpRow1[0].Trim(); j += 1;
                                            CPUDesc[j] = tmpRow1[1] + "   "; CPUTime[j] = tmpRow[2].Trim();
                                        }

                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A line that fails to parse, including one that writes past the end
                            // of the arrays, is reported to the console. Reading then continues
                            // with the next line.
                            Console.WriteLine("Error parsing line: {0}\n{1}", Path.GetFileName(fileName), e.Message);
                        }
                    }
                    if (lines.Count > 0)
                    {
                        lines.RemoveAt(lines.Count - 1);
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure to open or read the file is reported through CommonLib. Any entries
                // already filled remain in the arrays.
                CommonLib.ShowReadWriteFileError(fileName, exp, true);
            }
        }

        /// <summary>
        /// True when either check recognises the model as one of the published sample models. Both
        /// take the same values read by ComputeGridStatistics.
        /// </summary>
        public bool isEvralixWebsiteModel()
        {
            double indat5_0_a, indat5_1, indat5_4; int indat5_5;
            ComputeGridStatistics(out indat5_0_a, out indat5_1, out indat5_4, out indat5_5);
            bool v1 = checkIndatModel(indat5_0_a, indat5_1, indat5_4, indat5_5);
            // IsDemoConfiguration takes only the first three statistics. Both checks are always
            // evaluated before their results are combined.
            bool v2 = IsDemoConfiguration(indat5_0_a, indat5_1, indat5_4);
            if (v1 || v2) { 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no grid. Otherwise the first entry in the chain decides,
        /// where an entry needs the cell count Grid.LC + 1 and all three statistics to lie within
        /// an absolute difference under 1 of its listed values. Where the module-flag tests sit in
        /// a nested if, a flag mismatch ends the chain with false, and later entries with the same
        /// count are never tried. Where the flag tests are part of the entry's own condition, a
        /// mismatch falls through to the entries after it.
        /// </summary>
        private bool checkIndatModel(double indat5_0_a, double indat5_1, double indat5_4, int indat5_5)
        {

            bool result = false; if (Grid == null) return result;
            // The tolerance is absolute, so the same test is loose for small values such as 1.9
            // and very tight relative to large ones such as 15867456927.47.
            if (Grid.LC + 1 == 694 && Math.Abs(indat5_0_a - 511.7) < 1 && Math.Abs(indat5_1 - 43.1) < 1 && Math.Abs(indat5_4 - 2.4) < 1 && indat5_5 < 3 && IsTemperatureOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 511 && (Math.Abs(indat5_0_a - 2.28027685E7) < 1 || Math.Abs(indat5_0_a - 22803962) < 1 || Math.Abs(indat5_0_a - 22803967.3) < 1) && Math.Abs(indat5_1 - 706994.2) < 1 && Math.Abs(indat5_4 - 4321969.2) < 1)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 2122 && Math.Abs(indat5_0_a - 1781339676.5) < 1 && Math.Abs(indat5_1 - 515392.6) < 1 && Math.Abs(indat5_4 - 2978135.7) < 1 && indat5_5 < 3 && ISTRAN[2] > 0)
            {
                // The two entries with a cell count of 2122 differ only slightly in their first
                // and third statistics. Both include the flag tests in their own condition, so a
                // flag failure on the first falls through to the second.
                result = true;
            }
            else if (Grid.LC + 1 == 2122 && Math.Abs(indat5_0_a - 1781491530) < 1 && Math.Abs(indat5_1 - 515392.6) < 1 && Math.Abs(indat5_4 - 2978136.43) < 1 && indat5_5 < 3 && ISTRAN[2] > 0)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 5061 && Math.Abs(indat5_0_a - 5083702) < 1 && Math.Abs(indat5_1 - 585315.3) < 1 && Math.Abs(indat5_4 - 2327923.3) < 1)
            {
                // The two accepted flag combinations differ only in IsToxicsOn, so any toxics
                // setting passes when the other switches match.
                if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }
                else if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == true && IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }

            }
            else if (Grid.LC + 1 == 1697 && Math.Abs(indat5_0_a - 30577491.6) < 1 && Math.Abs(indat5_1 - 270676.5) < 1 && Math.Abs(indat5_4 - 1673940) < 1)
            {
                // The two entries with a cell count of 2205 that follow need the same flags.
                // Because the first is tested first, the second is reached only when the first
                // entry's statistics fail.
                if (IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 2205 && Math.Abs(indat5_0_a - 58349470.5) < 1 && Math.Abs(indat5_1 - 272291.2) < 1 && Math.Abs(indat5_4 - 1674375.8) < 1)
            {
                if (IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 2205 && Math.Abs(indat5_0_a - 58349835.5) < 1 && Math.Abs(indat5_1 - 272291.27) < 1 && Math.Abs(indat5_4 - 1674375.85) < 1)
            {
                if (IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 1184 && Math.Abs(indat5_0_a - 99241721.2) < 1 && Math.Abs(indat5_1 - 555227.9) < 1 && Math.Abs(indat5_4 - 5271020.7) < 1)
            {
                if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 196 && Math.Abs(indat5_0_a - 53072870.1) < 1 && Math.Abs(indat5_1 - 319953) < 1 && Math.Abs(indat5_4 - 3931601.1) < 1)
            {
                // This entry tests IsCohesiveOn and IsNoncohesiveOn separately, rather than
                // IsSedimentOn, and requires cohesive sediment alone.
                if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && IsCohesiveOn && !IsNoncohesiveOn && IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 101 && Math.Abs(indat5_0_a - 1525000) < 1 && Math.Abs(indat5_1 - 15) < 1 && Math.Abs(indat5_4 - 24752.4) < 1)
            {
                if (IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && IsCohesiveOn && !IsNoncohesiveOn && IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 357 && Math.Abs(indat5_0_a - 3560000) < 1 && Math.Abs(indat5_1 - 373409.9) < 1 && Math.Abs(indat5_4 - 3095891.3) < 1)
            {
                if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 708 && Math.Abs(indat5_0_a - 1414000) < 1 && Math.Abs(indat5_1 - 15028.7) < 1 && Math.Abs(indat5_4 - 69.9) < 1)
            {
                if (!IsSalinityOn && IsTemperatureOn == false && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 91 && Math.Abs(indat5_0_a - 6750) < 1 && Math.Abs(indat5_1 - 222.5) < 1 && Math.Abs(indat5_4 - 7.4) < 1)
            {
                if (!IsSalinityOn && IsTemperatureOn == false && IsToxicsOn == false && IsSedimentOn == false && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 1829 && (Math.Abs(indat5_0_a - 47572313.5) < 1 || Math.Abs(indat5_0_a - 47572344.9) < 1) && Math.Abs(indat5_1 - 498367.9) < 1 && Math.Abs(indat5_4 - 3412080.8) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 356 && Math.Abs(indat5_0_a - 3550000) < 1 && Math.Abs(indat5_1 - 373407.8) < 1 && Math.Abs(indat5_4 - 3095861.7) < 1)
            {
                // Only three switches are tested here; temperature, water quality and LPT may take
                // any setting.
                if (!IsSalinityOn && IsToxicsOn == false && !IsSedimentOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 1184 && Math.Abs(indat5_0_a - 99242107.71) < 1 && Math.Abs(indat5_1 - 555227.9) < 1 && Math.Abs(indat5_4 - 5271020.95) < 1)
            {
                // This entry is reached only when the earlier entry with a cell count of 1184
                // fails on its statistics. It accepts either everything except temperature off, or
                // temperature and LPT on with both sediment classes off.
                if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
                else if (!IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 5905 && Math.Abs(indat5_0_a - 147600) < 1 && Math.Abs(indat5_1 - 1251.6) < 1 && Math.Abs(indat5_4 - 1149.8) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;

                }
            }
            else if (Grid.LC + 1 == 401 && Math.Abs(indat5_0_a - 1.9) < 1 && Math.Abs(indat5_1 - 0.9) < 1 && Math.Abs(indat5_4 - 0.4) < 1)
            {
                if (IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 957 && Math.Abs(indat5_0_a - 95600) < 1 && Math.Abs(indat5_1 - 248.1) < 1 && Math.Abs(indat5_4 - 136.8) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 3825 && Math.Abs(indat5_0_a - 95600) < 1 && Math.Abs(indat5_1 - 248.3) < 1 && Math.Abs(indat5_4 - 136.9) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsSedimentOn && !IsWaterQualityOn && IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 81 && Math.Abs(indat5_0_a - 248378.8) < 1 && Math.Abs(indat5_1 - 84685.4) < 1 && Math.Abs(indat5_4 - 0) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == true && IsSedimentOn == true && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 34 && Math.Abs(indat5_0_a - 7.9) < 1 && Math.Abs(indat5_1 - 6.5) < 1 && Math.Abs(indat5_4 - 0.29) < 1)
            {
                // These small-grid entries, with cell counts of 34 and 303, differ in their flags
                // only by IsToxicsOn.
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && IsCohesiveOn == true && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 303 && Math.Abs(indat5_0_a - 36.1) < 1 && Math.Abs(indat5_1 - 17.7) < 1 && Math.Abs(indat5_4 - 0.49) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == true && IsCohesiveOn == true && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 896 && Math.Abs(indat5_0_a - 17900000) < 1 && Math.Abs(indat5_1 - 6282) < 1 && Math.Abs(indat5_4 - 1492) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 5899 && Math.Abs(indat5_0_a - 3367996.4) < 1 && Math.Abs(indat5_1 - 473934.9) < 1 && Math.Abs(indat5_4 - 6301287) < 1)
            {
                if (!IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 4003 && Math.Abs(indat5_0_a - 509668269.64) < 1 && Math.Abs(indat5_1 - 398599.4) < 1 && Math.Abs(indat5_4 - 2934727.39) < 1)
            {
                if (IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 3367 && Math.Abs(indat5_0_a - 41082801.63) < 1 && Math.Abs(indat5_1 - 407202.09) < 1 && Math.Abs(indat5_4 - 2938734.42) < 1)
            {
                if (IsSalinityOn && IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 3373 && Math.Abs(indat5_0_a - 15867456927.47) < 1 && Math.Abs(indat5_1 - 523615.88) < 1 && Math.Abs(indat5_4 - 2773762.27) < 1)
            {
                if (IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && !IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
                {
                    result = true;
                }
            }
            else if (Grid.LC + 1 == 6001 && Math.Abs(indat5_0_a - 600000) < 1 && Math.Abs(indat5_1 - 1499.75) < 1 && Math.Abs(indat5_4 - 99.98) < 1 && !IsSalinityOn && !IsTemperatureOn && IsToxicsOn == false && IsCohesiveOn == true && !IsNoncohesiveOn && !IsWaterQualityOn && !IsLPTOn)
            {
                result = true;
            }
            // false unless one entry's statistics and flags all matched.
            return result;
        }
    }
}
