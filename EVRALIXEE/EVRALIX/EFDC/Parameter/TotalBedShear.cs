/*
 * Turns the raw bed-shear values stored in the water-column output into density-scaled stresses
 * and serves them as plan views, layered views and time series. GetValues is the only reader of
 * stored values, and every other view calls it. Each view also fetches depth, plus salinity,
 * temperature and sediment for the same step when those modules are on. It then multiplies each
 * wet cell's value by a density built by GetWaterDensity and sets cells with depth at or below
 * HOFF to NaN. The high-frequency series reads per-location files instead and aggregates each
 * profile to one value before scaling.
 */
using System;
using System.Linq;
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Has one class and one layer (m_NC = m_NK = 1). Derived shear parameters inherit all the
    /// reading logic and differ in the Parameters id passed to the base.
    /// </summary>
    public class TotalBedShear : Parameter
    {
        #region Constructors

        /// <summary>
        /// Shared constructor for the whole shear family. parId selects which stored field
        /// GetValues reads through ID, and a subclass constructor may overwrite the labels set
        /// here.
        /// </summary>
        public TotalBedShear(Model model, Parameters parId)
            : base(model, parId)
        {
            Name = "Total Bed Shear Stress";
            Desc = "Total Bed Shear Stress";
            Abbr = "SHCTOT";
            Group = Group.Hydrodynamics;

            m_NC = 1;
            m_NK = 1;

            m_units = new Units[2];
            m_units[0] = new UnitPressureNewtonPerSqMeter();
            m_units[1] = new UnitPressurePoundPerSqIn();

            m_out = m_model.Results.OutputWC;

            // Only this constructor turns on the time-series view flag. Subclasses that don't
            // reset ViewOpt keep it.
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
            m_3D = View3DType.BottomGradient;
        }

        /// <summary>
        /// Constructor for total shear itself, using the ShearTot id.
        /// </summary>
        public TotalBedShear(Model model)
            : this(model, Parameters.ShearTot)
        {
        }

        #endregion

        #region Overrides (Parameter Members)

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {

            // A non-negative time is converted to a step index through the WC output. A negative
            // time keeps the caller's timeIdx, and any negative index ends up as step 0.
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            float[] salinity = null;
            float[] temperature = null;
            float[] tss = null;
            // Each companion field is read only when its module is enabled. A null array makes
            // GetWaterDensity use its default for that quantity.
            if (m_model.IsSalinityOn)
            {
                salinity = m_model.GetParameter(Parameters.Salinity).GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
            }

            if (m_model.IsTemperatureOn)
            {
                temperature = m_model.GetParameter(Parameters.Temperature).GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
            }

            if (m_model.IsSedimentOn)
            {
                tss = m_model.GetParameter(Parameters.TSS).GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
            }

            // Both depth and the stored values are required. If either can't be read, the whole
            // view is null rather than partial.
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (depth == null) return null;

            float[][][] val = GetValues(time, timeIdx, cellIdx);
            if (val == null) return null;

            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] ret = new float[LC];
            for (int i = 0; i < LC; i++)
            {
                // The arrays are indexed by position i in the requested cell list, not by grid
                // cell id, so every input must come from the same cellIdx. Example: a stored 0.002
                // in a cell deeper than HOFF, with a density of 1000, gives 2.
                ret[i] = (depth[i] > m_model.HOFF) ? val[0][i][0] * GetWaterDensity(i, salinity, temperature, tss) : float.NaN;
            }

            return new float[][] { ret };
        }

        /// <summary>
        /// Builds density inputs for position cellIdx in the companion arrays. When a module is off
        /// or its array is null, it uses temperature 20, salinity 0 and sediment 0, and the water
        /// is fresh unless salinity exceeds 2.
        /// </summary>
        private float GetWaterDensity(int cellIdx, float[] salinity, float[] temperature, float[] tss)
        {
            float sand = 0f;
            float temp = 20f;
            float sln = 0f; bool isFresh = true;

            if (m_model.IsSalinityOn && salinity != null)
            {
                // A NaN salinity counts as 0, which also keeps the water fresh.
                if (!float.IsNaN(salinity[cellIdx])) sln = salinity[cellIdx];

                // Example: salinity 30 marks the water saline and becomes 30000 after scaling,
                // while 1.5 stays fresh and becomes 1500.
                if (sln > 2)
                { isFresh = false; }
                sln *= 1000;// Salinity g/l =  (PSU/1000) * (1000 g/Kg) = 1.0 * 1000
            }

            if (m_model.IsTemperatureOn && temperature != null)
            {
                // A disabled module keeps the default of 20, but a NaN temperature becomes 0.
                temp = float.IsNaN(temperature[cellIdx]) ? 0f : temperature[cellIdx];
            }

            if (m_model.IsSedimentOn && tss != null)
            {
                // A NaN sediment value counts as no sediment.
                sand = float.IsNaN(tss[cellIdx]) ? 0f : tss[cellIdx];
            }

            return WaterScience.WaterDensity(temp, sln, sand, isFresh);
        }

        /// <summary>
        /// Scalar form used by the high-frequency series. It takes values already aggregated for
        /// one location and applies the same defaults, fresh-water threshold and salinity scaling.
        /// </summary>
        private float GetWaterDensity(float salinity, float temperature, float tss)
        {
            float sand = 0f;
            float temp = 20f;
            float sln = 0f; bool isFresh = true;

            if (m_model.IsSalinityOn & salinity != float.NaN)
            {
                if (!float.IsNaN(salinity)) sln = salinity;

                if (sln > 2)
                { isFresh = false; }
                sln *= 1000;// Salinity g/l =  (PSU/1000) * (1000 g/Kg) = 1.0 * 1000
            }

            if (m_model.IsTemperatureOn & temperature != float.NaN)
            {
                temp = float.IsNaN(temperature) ? 0f : temperature;
            }

            if (m_model.IsSedimentOn & tss != float.NaN)
            {
                sand = float.IsNaN(tss) ? 0f : tss;
            }

            return WaterScience.WaterDensity(temp, sln, sand, isFresh);
        }

        /// <summary>
        /// Reads stored shear only, with no density scaling, as a block that callers index
        /// [class][cell][layer].
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // Step 0 returns an all-zero [1][LC][1] block without touching the file. Callers
            // therefore report 0 at the first step for wet cells and NaN for dry ones.
            if (timeIdx <= 0) return ArrayResize.New<float>(1, LC, 1);

            // Reads by this parameter's ID, so each subclass pulls its own field from the shared
            // WC file. A null result means the WC output isn't ready.
            if (m_model.Results.IsOutputWCReady) return m_model.Results.OutputWC.ReadData(ID, timeIdx, cellIdx);

            return null;// can't find WC output file
        }

        /// <summary>
        /// Returns the raw stored values for one class when ClassOption is positive. When
        /// ClassOption is 0, it returns density-scaled values per cell and layer.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // There is only one class, so a ClassOption above 1 has nothing to show and returns
            // null.
            if (lyrOpts.ClassOption > m_NC)
                return null;

            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            float[][][] val = GetValues(time, timeIdx, cellIdx);
            if (val == null) return null;

            float[][] salinities = null;
            float[][] temperatures = null;
            float[][] tsses = null;
            if (m_model.IsSalinityOn)
            {
                Parameter salinity = m_model.GetParameter(Parameters.Salinity);
                salinities = new float[m_NK][];
                for (int i = 0; i < m_NK; i++)
                {
                    // This writes into the caller's LayerOptions object, so the caller sees
                    // LayerOption 0 after the method returns.
                    lyrOpts.LayerOption = 0;
                    salinities[i] = salinity.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
                }
            }

            if (m_model.IsTemperatureOn)
            {
                Parameter temperature = m_model.GetParameter(Parameters.Temperature);
                temperatures = new float[m_NK][];
                for (int i = 0; i < m_NK; i++)
                {
                    lyrOpts.LayerOption = 0;
                    temperatures[i] = temperature.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
                }
            }

            if (m_model.IsSedimentOn)
            {
                Parameter tss = m_model.GetParameter(Parameters.TSS);
                tsses = new float[m_NK][];
                for (int i = 0; i < m_NK; i++)
                {
                    lyrOpts.LayerOption = 0;
                    tsses[i] = tss.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
                }
            }
            else
            {
                // Without sediment enabled the zero-sediment default is used, as in the plan view.
                tsses = null;
            }

            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (depth == null) return null;

            // A positive class skips density scaling. For example, ClassOption 1 returns val[0]
            // unscaled, even for dry cells.
            if (lyrOpts.ClassOption > 0)
            {
                return val[lyrOpts.ClassOption - 1];
            }

            // Class 0 builds a [cell][layer] array. With m_NK = 1, each layer uses the plan-view
            // companion data and the stored value val[0][i][0].
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] data = new float[LC][];
            for (int i = 0; i < LC; i++)
            {
                data[i] = new float[m_NK];

                for (int j = 0; j < m_NK; j++)
                {
                    float[] Salinity = salinities != null ? salinities[j] : null;
                    float[] Temperature = temperatures != null ? temperatures[j] : null;
                    float[] Tss = tsses != null ? tsses[j] : null;

                    data[i][j] = (depth[i] > m_model.HOFF) ? val[0][i][0] * GetWaterDensity(i, Salinity, Temperature, Tss) : float.NaN;

                }
            }
            return data;
        }

        /// <summary>
        /// cellIdx is required here because its Length sizes the result. The output is indexed
        /// [cell][step][1].
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] values = null;
            OutputWS m_out_ws = m_model.Results.OutputWS;
            // Step times come from the WS output, and timeIdxEnd is clamped to its last available
            // step.
            double[] time = m_model.Results.GetTimes(m_out_ws);

            timeIdxEnd = time != null ? System.Math.Min(timeIdxEnd, time.Length - 1) : timeIdxEnd;
            int N = timeIdxEnd - timeIdxBegin + 1;
            int Z = cellIdx.Length;
            int tid;

            float[][][] test = null;
            float[] dep;
            float depth;

            float[] salinity = null;
            float[] temperature = null;
            float[] tss = null;
            ArrayResize.Resize3D(ref values, Z, N, 1);

            // Open output file if needed
            bool isPreOpenedWC = m_out != null ? m_out.IsOpened : false;
            // A file is closed at the end only if it was opened here, so a caller that pre-opened
            // either output keeps it open.
            if (m_out != null && !isPreOpenedWC) m_out.Open(false);

            bool isPreOpenedWS = m_out_ws != null && m_out_ws.IsOpened;
            if (m_out_ws != null && !isPreOpenedWS) m_out_ws.Open(false);

            if (m_diag != null) m_diag.Reset(N);
            // Clears any earlier escape request so that a new read isn't cut short immediately.
            Utilities.isEscape = false;
            double t0 = 0, dt = 0;
            for (int n = 0; n < N; n++)
            {
                tid = timeIdxBegin + n;
                // An escape, a missing depth or missing values each stop the loop and pull
                // timeIdxEnd back to the last finished step. Example: beginning at 10 and stopping
                // at n = 3 gives timeIdxEnd 12 and N 3.
                if (Utilities.AskToESC("Reading time series...") || Utilities.isEscape)
                {
                    N = n;
                    timeIdxEnd = tid - 1;
                    break;
                }
                // With no WS times, every step is read at TBEGIN.
                t0 = time == null ? m_model.Timing.TBEGIN : time[tid];
                dep = m_model.Results.GetWaterDepth(t0, tid, cellIdx);
                if (dep == null)
                {
                    N = n;
                    timeIdxEnd = tid - 1;
                    break;
                }

                if (m_model.IsSalinityOn)
                {
                    salinity = m_model.GetParameter(Parameters.Salinity).GetPlanViewValues(t0, tid, lyrOpts, cellIdx)[0];
                }
                if (m_model.IsTemperatureOn)
                {
                    temperature = m_model.GetParameter(Parameters.Temperature).GetPlanViewValues(t0, tid, lyrOpts, cellIdx)[0];
                }
                if (m_model.IsSedimentOn)
                {
                    tss = m_model.GetParameter(Parameters.TSS).GetPlanViewValues(t0, tid, lyrOpts, cellIdx)[0];
                }

                test = GetValues(t0, tid, cellIdx);// NOTE using planview results data rather than timeseries data because WC and WS may have different time step

                if (test == null)
                {
                    N = n; timeIdxEnd = tid - 1;
                    break;
                }

                for (int z = 0; z < Z; z++)
                {
                    // dep can't be null here, because a null depth has already ended the loop.
                    depth = dep == null ? 0 : dep[z];

                    for (int i = 0; i < values[z][n].Length; i++)
                    {
                        // A dry cell gets NaN. A wet cell gets the stored value times the density
                        // for that cell position.
                        if (depth <= m_model.HOFF)
                        {
                            values[z][n][i] = float.NaN;
                        }
                        else
                        {
                            values[z][n][0] = test[0][z][0] * GetWaterDensity(z, salinity, temperature, tss);
                        }
                    }
                }

                if (m_diag != null) m_diag.UpdateText(N, n, t0, dt);
            }
            if (m_out != null && !isPreOpenedWC) m_out.Close();
            if (m_out_ws != null && !isPreOpenedWS) m_out_ws.Close();

            return values;
        }

        /// <summary>
        /// Builds a series for one cell from the per-location high-frequency files and returns
        /// [step][3]. For wet steps only slot 0 is written, and dry steps get NaN in every slot.
        /// The WC file's time axis is handed back through times.
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times,float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            float[][] values = null;
            int N = timeIdxEnd - timeIdxBegin + 1;
            int tid, subsetIdx, locationIdx;
            float[][] test = null;
            // A location of int.MinValue ends the call with null.
            locationIdx = GetLocationHF(cell, m_model, out subsetIdx);
            if (locationIdx == int.MinValue) return null;
            int LC = m_model.Linkage.Subsets[subsetIdx].Locations.Count;
            // Files are numbered from one with four digits. For example, locationIdx 6 reads
            // EFDC_HF.WC0007 in the work path's 1 folder.
            var path_wc_wse = Path.Combine(m_model.WorkPath, $@"1\EFDC_HF.WC{locationIdx + 1:0000}");
            if (!File.Exists(path_wc_wse)) return null;

            bool isPreOpenedHF_WC = m_outHF.IsOpened;
            if (!isPreOpenedHF_WC) { m_outHF.Open(path_wc_wse, true); }
            else if (isClose) { m_outHF.Close(); }


            N = timeIdxEnd - timeIdxBegin + 1;
            ArrayResize.Resize2D(ref values, N, 3);// HF outputs are on main grid, not refined subset
            // The time array is sized to the file's snapshot count on first use, and its first
            // entry is set to TBEGIN.
            if (m_outHF.Times == null)
                m_outHF.Times = new double[m_outHF.SnapShots];
            m_outHF.Times[0] = m_model.Timing.TBEGIN;

            var depParam = m_model.GetParameter(Parameters.WaterDepth);
            var path_wse = Path.Combine(m_model.WorkPath, $@"1\EFDC_HF.{depParam.Abbr}{locationIdx + 1:0000}");
            // If the depth file is missing, the WC file is closed only when this call opened it.
            if (!File.Exists(path_wse))
            {
                if (!isPreOpenedHF_WC)
                { m_outHF.Close(); }
                return null;
            }
            // The depth reader is created on first use and stored on the depth parameter, so later
            // calls reuse it.
            if (depParam.OutputHF == null)
            { depParam.OutputHF = new OutputHF_HYD(m_model, path_wse); }

            bool isPreOpenedHF_depth = depParam.OutputHF.IsOpened;
            if (!isPreOpenedHF_depth)
            {
                depParam.OutputHF.Open(path_wse, true);
            }
            else if (isClose)
            {
                depParam.OutputHF.Close();

                if (!isPreOpenedHF_WC)
                { m_outHF.Close(); }
                return null;
            }
            if (depParam.OutputHF.Times == null)
            { depParam.OutputHF.Times = new double[depParam.OutputHF.SnapShots]; }
            depParam.OutputHF.Times[0] = m_model.Timing.TBEGIN;

            float depth = 0;
            float salinity = 0;
            float temperature = 0;
            float tss = 0;
            float val = 0;
            float CShearStress = 0;

            Parameter s = m_model.GetParameter(Parameters.Salinity);
            Parameter te = m_model.GetParameter(Parameters.Temperature);
            Parameter ts = m_model.GetParameter(Parameters.TSS);

            float[][] salinityTime, temperatureTime, tssTime;
            if (m_diag != null) m_diag.Reset(N);
            Utilities.isEscape = false;

            // times must already hold an entry for every step up to timeIdxEnd, because each
            // companion read is keyed by times[tid].
            for (int i = 0; i < N; i++)
            {
                tid = i + timeIdxBegin;
                if (Utilities.AskToESC("Reading time series...") || Utilities.isEscape)
                {
                    N = i;
                    timeIdxEnd = tid - 1;
                    break;
                }
                depth = depParam.OutputHF.ReadDataHF(Parameters.WaterDepth, tid, LC, locationIdx, cell)[0][0];
                CShearStress = depParam.OutputHF.ReadDataHF(Parameters.WaterDepth, tid, LC, locationIdx, cell)[0][0];
                // Each enabled companion profile is aggregated vertically into one value, using
                // the caller's layer, level and class choices. A disabled companion stays 0, and
                // the scalar GetWaterDensity then uses its default.
                if (m_model.IsSalinityOn)
                {
                    salinityTime = s.GetValuesHF(times[tid], tid, subsetIdx, LC, locationIdx);
                    salinity = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, salinityTime, depth, CShearStress, lyrOpts.Level, lyrOpts.ClassOption, 1)[0];
                }
                if (m_model.IsTemperatureOn)
                {
                    temperatureTime = te.GetValuesHF(times[tid], tid, subsetIdx, LC, locationIdx);
                    temperature = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, temperatureTime, depth, CShearStress, lyrOpts.Level, lyrOpts.ClassOption, 1)[0];
                }
                if (m_model.IsSedimentOn)
                {
                    tssTime = ts.GetValuesHF(times[tid], tid, subsetIdx, LC, locationIdx);
                    tss = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, tssTime, depth, CShearStress, lyrOpts.Level, lyrOpts.ClassOption, 1)[0];
                }

                // The shear profile goes through the same aggregation before it is scaled by
                // density.
                test = GetValuesHF(times[tid], tid, subsetIdx, LC, locationIdx);
                val = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, test, depth, CShearStress, lyrOpts.Level, lyrOpts.ClassOption, 1)[0];


                for (int z = 0; z < values[i].Length; z++)
                {

                    if (depth <= m_model.HOFF)
                    {
                        values[i][z] = float.NaN;
                    }
                    else
                    {
                        values[i][0] = val * GetWaterDensity(salinity, temperature, tss);
                    }

                    
                }
                if (m_diag != null) m_diag.UpdateText(N, i, -1, -1);
            }

            // times is replaced by the WC file's time axis. Files opened here are closed only when
            // isClose is set.
            times = m_outHF.Times;
            if (!isPreOpenedHF_WC && isClose) m_outHF.Close();
            if (!isPreOpenedHF_depth && isClose) depParam.OutputHF.Close();
            return values;
        }
        #endregion
    }
}
