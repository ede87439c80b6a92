using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Vegetation Height
    /// </summary>
    public class VegetationHeight : Parameter
    {
        /// <summary>
        /// Create a new Vegetation Height parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>

        public VegetationHeight(Model model)
            : base(model, Parameters.VegHeight)
        {
            SetUnicode();
            Name = "Vegetation Height";
            Desc = "Vegetation Height class";
            Abbr = "Veg h";
            Group = Group.Hydrodynamics;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
        /// Retrieves the values of Vegetation Height parameter at the given layer.
        /// </summary>
        /// <param name="time">Time at which to retrieve the parameter.</param>
        /// <param name="timeIdx">Time index at which to retrieve the parameter.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <returns>Array of array (two-dimensional) of values for the parameter at the cells.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int veg;
            int c;
            // With no cell list the loop walks the grid from position 0 to LC - 1, and c is the
            // position itself; otherwise c comes from the list.
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] data = new float[n];
            for (int i = 0; i < n; i++)
            {
                c = cellIdx == null ? i : cellIdx[i];
                veg = m_model.Grid.Cells[c].Veg;
                // Veg holds a 1-based class number. Zero, a negative number or a number past the
                // end of VegClasses gives NaN, so cells without vegetation are left undrawn. For
                // example, Veg = 2 reads VegClasses[1].
                data[i] = (veg > 0 && veg <= m_model.HydroModule.VegClasses.Count) ? m_model.HydroModule.VegClasses[veg - 1].Height : float.NaN;
            }
            return new float[][] { data };
        }
        /// <summary>
        /// Returns the parameter values.
        /// </summary>
        /// <param name="time">Time in model-time units at which to retrieve the values.</param>
        /// <param name="timeIdx">Index of the time step for which results are retrieved. Overridden by a positive value for <paramref name="time"/>.</param>
        /// <param name="cellIdx">1-based active cell indexes. If null, all cells.</param>
        /// <returns>Array of three-dimensional float array.</returns>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null)
            {
                int n = cellIdx.Length;
            }
            else
            {
                int n = m_model.Grid.LC;
            }

            // The parameter is two-dimensional, so the plan view at level 0 is wrapped as the
            // single component of the result.
            LayerOptions LayOpts = new LayerOptions();
            LayOpts.Level = 0;
            float[][] plnaview = GetPlanViewValues(time, timeIdx, LayOpts, cellIdx);
            return new float[][][] { plnaview[0].Select(v => new float[] { v }).ToArray() };
        }
    }
    /// <summary>
    /// Vegetation Depth
    /// </summary>
    public class VegetationDepth : Parameter
    {
        /// <summary>
        /// Create a new Vegetation Depth parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>
        public VegetationDepth(Model model)
            : base(model, Parameters.VegDepth)
        {
            SetUnicode();
            Name = "Vegetation Depth";
            Desc = "Vegetation Depth class";
            Abbr = "Veg d";
            Group = Group.Hydrodynamics;
            m_NC = 1;
            m_NK = 1;
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
        /// Retrieves the values of Vegetation Depth parameter at the given layer.
        /// </summary>
        /// <param name="time">Time at which to retrieve the parameter.</param>
        /// <param name="timeIdx">Time index at which to retrieve the parameter.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <returns>Array of array (two-dimensional) of values for the parameter at the cells.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int veg;
            int c;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] data = new float[n];
            for (int i = 0; i < n; i++)
            {
                c = cellIdx == null ? i : cellIdx[i];
                veg = m_model.Grid.Cells[c].Veg;
                // Values are taken from the class's Alpha field, with the same 1-based class
                // lookup and NaN for any class number out of range.
                data[i] = (veg > 0 && veg <= m_model.HydroModule.VegClasses.Count) ? m_model.HydroModule.VegClasses[veg - 1].Alpha : float.NaN;
            }
            return new float[][] { data };
        }
        /// <summary>
        /// Returns the parameter values.
        /// </summary>
        /// <param name="time">Time in model-time units at which to retrieve the values.</param>
        /// <param name="timeIdx">Index of the time step for which results are retrieved. Overridden by a positive value for <paramref name="time"/>.</param>
        /// <param name="cellIdx">1-based active cell indexes. If null, all cells.</param>
        /// <returns>Array of three-dimensional float array.</returns>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null)
            {
                int n = cellIdx.Length;
            }
            else
            {
                int n = m_model.Grid.LC;
            }

            LayerOptions LayOpts = new LayerOptions();
            LayOpts.Level = 0;
            float[][] plnaview = GetPlanViewValues(time, timeIdx, LayOpts, cellIdx);
            return new float[][][] { plnaview[0].Select(v => new float[] { v }).ToArray() };
        }
    }
    /// <summary>
    /// Vegetation Drag
    /// </summary>
    public class VegetationDrag : Parameter
    {
        /// <summary>
        /// Create a new Vegetation Drag parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>
        public VegetationDrag(Model model)
            : base(model, Parameters.VegDrag)
        {
            SetUnicode();
            Name = "Vegetation Drag";
            Desc = "Vegetation Drag class";
            Abbr = "Veg d";
            Group = Group.Hydrodynamics;
            m_NC = 1;
            m_NK = 1;
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
        /// <summary>
        /// Retrieves the values of Vegetation Drag parameter at the given layer.
        /// </summary>
        /// <param name="time">Time at which to retrieve the parameter.</param>
        /// <param name="timeIdx">Time index at which to retrieve the parameter.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <returns>Array of array (two-dimensional) of values for the parameter at the cells.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int veg;
            int c;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] data = new float[n];
            for (int i = 0; i < n; i++)
            {
                c = cellIdx == null ? i : cellIdx[i];
                veg = m_model.Grid.Cells[c].Veg;
                // Values are taken from the class's SCVeg field, with the same 1-based class
                // lookup and NaN for any class number out of range.
                data[i] = (veg > 0 && veg <= m_model.HydroModule.VegClasses.Count) ? m_model.HydroModule.VegClasses[veg - 1].SCVeg : float.NaN;
            }
            return new float[][] { data };
        }
        /// <summary>
        /// Returns the parameter values.
        /// </summary>
        /// <param name="time">Time in model-time units at which to retrieve the values.</param>
        /// <param name="timeIdx">Index of the time step for which results are retrieved. Overridden by a positive value for <paramref name="time"/>.</param>
        /// <param name="cellIdx">1-based active cell indexes. If null, all cells.</param>
        /// <returns>Array of three-dimensional float array.</returns>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx != null)
            {
                int n = cellIdx.Length;
            }
            else
            {
                int n = m_model.Grid.LC;
            }

            LayerOptions LayOpts = new LayerOptions();
            LayOpts.Level = 0;
            float[][] plnaview = GetPlanViewValues(time, timeIdx, LayOpts, cellIdx);
            return new float[][][] { plnaview[0].Select(v => new float[] { v }).ToArray() };
        }
    }
    /// <summary>
    /// Ice Thickness
    /// </summary>
    public class IceThickness : Parameter
    {
        /// <summary>
        /// Create a new Ice Thickness parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>
        public IceThickness(Model model)
            : base(model, Parameters.IceThickness)
        {
            SetUnicode();
            Name = "Ice";
            Desc = "Ice Thickness (upper layer)";
            Abbr = "";
            Group = Group.Thermal;
            m_out = model.Results.OutputWC;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Get ice thickness depending on the type of ice computation model
        /// </summary>
        /// <param name="time">Time to select record in ISER (if ISICE = 2)</param>
        public void GetIceThickness(double time)
        {
            int n = m_model.Grid.LC;
            // For ISICE 0 or 3 and above nothing is changed here, and whatever IceThickness
            // already holds is reused.
            if (m_model.ISICE == 1)     //ice thickness from the ice model
                m_model.IceModule.IceThickness = m_model.IceModule.IceThick_Weight(time);
            else if (m_model.ISICE == 2)    //ice thickness as a series in ISER
            {
                // Every cell starts at NaN, so a time with no matching row in the series leaves
                // the whole grid blank.
                m_model.IceModule.IceThickness = new float[n];
                for (int i = 0; i < n; i++)
                    m_model.IceModule.IceThickness[i] = float.NaN;
                // A row applies only when its time equals the requested time exactly; the series
                // is not interpolated. When the first column is positive, every cell is given the
                // same starting thickness RICETHK0, and the first match ends the search.
                if (m_model.IceModule.ISER.Count > 0)
                    for (int i = 0; i < m_model.IceModule.ISER[0].RowCnt; i++)
                        if (m_model.IceModule.ISER[0].Times[i] == time && m_model.IceModule.ISER[0].Values[i, 0] > 0f)
                        {
                            for (int j = 0; j < n; j++)
                                m_model.IceModule.IceThickness[j] = (float)m_model.IceModule.RICETHK0;
                            return;
                        }
            }
            return;
        }

        /// <summary>
        /// Retrieves the values of Ice Thickness at the given layer.
        /// </summary>
        /// <param name="time">Time at which to retrieve the parameter.</param>
        /// <param name="timeIdx">Time index at which to retrieve the parameter.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <returns>Array of array (two-dimensional) of values for the parameter at the cells.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] wdepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (wdepth == null)
                return null;
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int c;
            float[] data = new float[n];
            // Stored ice results are read only when the ice model runs in its full mode (ISICE 3
            // or more) and the step is not the first; the first step and the simpler modes take
            // their values from the ice module instead.
            if (timeIdx == 0 || m_model.ISICE < 3)
            {
                GetIceThickness(time);
                float[] ctemp = m_model.IceModule.IceThickness;
                if (ctemp != null)
                {
                    for (int i = 0; i < n; i++)
                    {
                        c = cellIdx == null ? i : cellIdx[i];
                        // wdepth is indexed by the loop position, while the ice array is indexed
                        // by the grid cell, because the ice array always spans the whole grid and
                        // wdepth only the requested cells.
                        data[i] = wdepth[i] <= m_model.HOFF || (m_model.ISICE >= 3 && ctemp[c] < m_model.IceModule.ICETHMN) ? float.NaN : ctemp[c];
                     }
                }
            }
            else
            {
                // Only the surface layer of the first component is used, as values[0][i][0].
                float[][][] values = m_model.Results.ReadWaterColumn(ID, timeIdx, cellIdx);
                if (values == null)
                    return null;
                for (int i = 0; i < n; i++)
                    data[i] = wdepth[i] <= m_model.HOFF || (m_model.ISICE >= 3 && values[0][i][0] < m_model.IceModule.ICETHMN) ? float.NaN : values[0][i][0];
            }
            return new float[][] { data };
        }
        /// <summary>
        /// Retrieves the time-series of a parameter at the given cells.
        /// Only one parameter value per time step is retrieved.
        /// </summary>
        /// <param name="timeIdxBegin">Time index to start retrieving results.</param>
        /// <param name="timeIdxEnd">Time index to end retrieving results.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <param name="m_diag">WPF Event Diagnostic.</param>
        /// <returns>Three-dimensional array of values (single layer, single value at each time).</returns>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] data = null;
            int n = cellIdx.Length;
            int j;
            float[][] values = null;
            bool open = false;
            // A file that was already open is noted so that it is left open afterwards; only files
            // opened here are closed at the end.
            open = m_out == null ? false : m_out.IsOpened;
            if (m_out != null && !open)
                m_out.Open(false);
            OutputWS wso = m_model.Results.OutputWS;
            bool wsOpen = wso == null ? false : wso.IsOpened;
            // The water-surface file is opened here because GetPlanViewValues reads water depth at
            // every step.
            if (!wsOpen && wso != null)
                wso.Open(false);
            double[] times = m_model.GetTimes(ID);
            // The end index is capped at the last stored time, and the capped value is passed back
            // to the caller through the ref parameter.
            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            int numt = timeIdxEnd - timeIdxBegin + 1;
            ArrayResize.Resize3D(ref data, n, numt, 1);
            // When no times are stored, every step uses TBEGIN, so each step asks for the same
            // moment.
            double t1 = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double t2 = times == null ? m_model.Timing.TEND : times[timeIdxEnd];
            if (m_diag != null)
                m_diag.Reset(numt);
            Utilities.isEscape = false;
            for (int i = 0; i < numt; i++)
            {
                j = timeIdxBegin + i;
                // Both the escape key and a value returned as null cut the series short. numt and
                // timeIdxEnd are set to the last finished step, but data keeps its full size, so
                // the slots after the break stay at their default of zero.
                if (Utilities.AskToESC("Animation") || Utilities.isEscape)
                {
                    numt = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                t1 = times == null ? m_model.Timing.TBEGIN : times[j];
                values = GetPlanViewValues(t1, j, lyrOpts, cellIdx);
                if (values == null)
                {
                    numt = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                for (int k = 0; k < n; k++)
                    data[k][i][0] = values[0][k];
                if (m_diag != null)
                    m_diag.UpdateText(numt, i, t1, t2);
            }

            if (m_out != null && !open)
                m_out.Close();
            if (!wsOpen && wso != null)
                wso.Close();
            return data;
        }
        /// <summary>
        /// Returns the parameter values.
        /// </summary>
        /// <param name="time">Time in model-time units at which to retrieve the values.</param>
        /// <param name="timeIdx">Index of the time step for which results are retrieved. Overridden by a positive value for <paramref name="time"/>.</param>
        /// <param name="cellIdx">1-based active cell indexes. If null, all cells.</param>
        /// <returns>Array of three-dimensional float array.</returns>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[] wdepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (wdepth == null)
                return null;
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int c;
            float[][][] all = ArrayResize.New<float>(m_NC, n, m_NK);
            // This follows the same branching and blanking rules as GetPlanViewValues, but returns
            // the [component][cell][layer] shape and gives null when the ice module holds no
            // thickness.
            if (timeIdx == 0 || m_model.ISICE < 3)
            {
                GetIceThickness(time);
                float[] ctemp = m_model.IceModule.IceThickness;
                if (ctemp == null)
                    return null;
                for (int i = 0; i < n; i++)
                {
                    c = cellIdx == null ? i : cellIdx[i];
                    all[0][i][0] = wdepth[i] <= m_model.HOFF || (m_model.ISICE >= 3 && ctemp[c] < m_model.IceModule.ICETHMN) ? float.NaN : ctemp[c];
                }
            }
            else
            {
                float[][][] values = m_model.Results.ReadWaterColumn(ID, timeIdx, cellIdx);
                if (values == null)
                    return null;
                for (int i = 0; i < n; i++)
                    all[0][i][0] = wdepth[i] <= m_model.HOFF || (m_model.ISICE >= 3 && values[0][i][0] < m_model.IceModule.ICETHMN) ? float.NaN : values[0][i][0];
            }
            return all;
        }
    }
    /// <summary>
    /// Ice Temperature
    /// </summary>
    public class IceTemperature : Parameter
    {
        /// <summary>
        /// Create a new Ice Temperature parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>
        public IceTemperature(Model model)
            : base(model, Parameters.IceTemp)
        {
            SetUnicode();
            Name = "Ice";
            Desc = "Ice Temperature (upper layer)";
            Abbr = "";
            Group = Group.Thermal;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() };
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Get Ice thickness and temperature depending on the type of ice computation model
        /// </summary>
        /// <param name="time">Time to select record in ISER (if ISICE = 2)</param>
        /// <returns>Ice thickness and temperature as member variables in the ice module class</returns>
        public void GetIceThicknessandTemp(double time)
        {
            int n = m_model.Grid.LC;
            if (m_model.ISICE == 1)     //ice thickness from the ice model
            {
                m_model.IceModule.IceThickness = m_model.IceModule.IceThick_Weight(time);   //wt
                // IceTemperature is written in place here rather than allocated, so it must
                // already hold at least LC entries. A cell with NaN thickness gets NaN
                // temperature; every other cell gets the single value TEMPICE.
                for (int i = 0; i < n; i++)
                    m_model.IceModule.IceTemperature[i] = float.IsNaN(m_model.IceModule.IceThickness[i]) ? float.NaN : (float)m_model.IceModule.TEMPICE;     //wt
            }
            else if (m_model.ISICE == 2)    //ice thickness as a series in ISER
            {
                // In series mode both arrays are rebuilt filled with NaN. A matching row with a
                // positive first column sets a uniform RICETHK0 thickness and TEMPICE temperature
                // across the grid.
                m_model.IceModule.IceThickness = new float[n];
                m_model.IceModule.IceTemperature = new float[n];
                for (int i = 0; i < n; i++)
                {
                    m_model.IceModule.IceThickness[i] = float.NaN;
                    m_model.IceModule.IceTemperature[i] = float.NaN;
                }
                if (m_model.IceModule.ISER.Count > 0)
                    for (int i = 0; i < m_model.IceModule.ISER[0].RowCnt; i++)
                        if (time == m_model.IceModule.ISER[0].Times[i] && m_model.IceModule.ISER[0].Values[i, 0] > 0f)
                        {
                            for (int j = 0; j < n; j++)
                            {
                                m_model.IceModule.IceThickness[j] = (float)m_model.IceModule.RICETHK0;
                                m_model.IceModule.IceTemperature[j] = (float)m_model.IceModule.TEMPICE;
                            }
                            return;
                        }
            }
            return;
        }

        /// <summary>
        /// Retrieves the values of Ice Temperatures parameter at the given layer.
        /// </summary>
        /// <param name="time">Time at which to retrieve the parameter.</param>
        /// <param name="timeIdx">Time index at which to retrieve the parameter.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <returns>Array of array (two-dimensional) of values for the parameter at the cells.</returns>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] wdepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (wdepth == null)
                return null;
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int c;
            float[][] data = ArrayResize.New<float>(1, n);
            if (timeIdx == 0 || m_model.ISICE < 3)
            {
                GetIceThicknessandTemp(time);
                float[] cthick = m_model.IceModule.IceThickness;
                float[] ctemp = m_model.IceModule.IceTemperature;
                // The length check is made only when no cell list is given. With a list, ctemp and
                // cthick are indexed by grid cell and must cover every listed cell.
                if (ctemp == null || (cellIdx == null && ctemp.Length != n))
                    return null;
                for (int i = 0; i < n; i++)
                {
                    c = cellIdx == null ? i : cellIdx[i];
                    // Temperature is shown only where the cell is wet and the ice is at least
                    // ICETHMN thick. Unlike thickness, this minimum applies in every ice mode.
                    data[0][i] = wdepth[i] <= m_model.HOFF || float.IsNaN(cthick[c]) || cthick[c] < m_model.IceModule.ICETHMN ? float.NaN : ctemp[c];
                }
            }
            else
            {
                // The saved thickness is read alongside the temperature so that thin ice can be
                // blanked; only the temperature result is checked for null.
                float[][][] values_it = m_model.Results.ReadWaterColumn(Parameters.IceThickness, timeIdx, cellIdx);
                float[][][] values = m_model.Results.ReadWaterColumn(ID, timeIdx, cellIdx);
                if (values == null)
                    return null;
                for (int i = 0; i < n; i++)
                    data[0][i] = wdepth[i] <= m_model.HOFF || values_it[0][i][0] < m_model.IceModule.ICETHMN ? float.NaN : values[0][i][0];
            }
            return data;
        }
        /// <summary>
        /// Retrieves the time-series of a parameter at the given cells.
        /// Only one parameter value per time step is retrieved.
        /// </summary>
        /// <param name="timeIdxBegin">Time index to start retrieving results.</param>
        /// <param name="timeIdxEnd">Time index to end retrieving results.</param>
        /// <param name="lyrOpts">Indication of the horizontal layer to be returned.</param>
        /// <param name="cellIdx">Array of cell indexes at which to retrieve the parameter.</param>
        /// <param name="m_diag">WPF Event Diagnostic.</param>
        /// <returns>Three-dimensional array of values (single layer, single value at each time).</returns>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] data = null;
            int n = cellIdx.Length;
            int j;
            float[][] values = null;
            bool open = false;
            open = m_out == null ? false : m_out.IsOpened;
            if (m_out != null && !open)
                m_out.Open(false);
            OutputWS wso = m_model.Results.OutputWS;
            bool wsOpen = wso == null ? false : wso.IsOpened;
            if (!wsOpen && wso != null)
                wso.Open(false);
            double[] times = m_model.GetTimes(ID);
            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            int numt = timeIdxEnd - timeIdxBegin + 1;
            ArrayResize.Resize3D<float>(ref data, n, numt, 1);
            double t1 = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double t2 = times == null ? m_model.Timing.TEND : times[timeIdxEnd];
            if (m_diag != null)
                m_diag.Reset(numt);
            Utilities.isEscape = false;
            for (int i = 0; i < numt; i++)
            {
                j = timeIdxBegin + i;
                if (Utilities.AskToESC("Animation") || Utilities.isEscape)
                {
                    numt = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                t1 = times == null ? m_model.Timing.TBEGIN : times[j];
                values = GetPlanViewValues(t1, j, lyrOpts, cellIdx);
                if (values == null)
                {
                    numt = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                for (int k = 0; k < n; k++)
                    data[k][i][0] = values[0][k];
                if (m_diag != null)
                    m_diag.UpdateText(numt, i, t1, t2);
            }

            if (m_out != null && !open)
                m_out.Close();
            if (!wsOpen && wso != null)
                wso.Close();
            return data;
        }
        /// <summary>
        /// Returns the parameter values.
        /// </summary>
        /// <param name="time">Time in model-time units at which to retrieve the values.</param>
        /// <param name="timeIdx">Index of the time step for which results are retrieved. Overridden by a positive value for <paramref name="time"/>.</param>
        /// <param name="cellIdx">1-based active cell indexes. If null, all cells.</param>
        /// <returns>Array of three-dimensional float array.</returns>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[] wdepth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
            if (wdepth == null)
                return null;
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0)
                timeIdx = 0;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int c;
            float[][][] data = ArrayResize.New<float>(m_NC, n, m_NK);
            if (timeIdx == 0 || m_model.ISICE < 3)
            {
                GetIceThicknessandTemp(time);
                float[] cthick = m_model.IceModule.IceThickness;
                float[] ctemp = m_model.IceModule.IceTemperature;
                if (ctemp == null)
                    return null;
                for (int i = 0; i < n; i++)
                {
                    c = cellIdx == null ? i : cellIdx[i];
                    data[0][i][0] = wdepth[i] <= m_model.HOFF || float.IsNaN(cthick[c]) || cthick[c] < m_model.IceModule.ICETHMN ? float.NaN : ctemp[c];
                }
            }
            else
            {
                float[][][] values_it = m_model.Results.ReadWaterColumn(Parameters.IceThickness, timeIdx, cellIdx);
                float[][][] values = m_model.Results.ReadWaterColumn(ID, timeIdx, cellIdx);
                if (values == null)
                    return null;
                for (int i = 0; i < n; i++)
                    data[0][i][0] = wdepth[i] <= m_model.HOFF || values_it[0][i][0] < m_model.IceModule.ICETHMN ? float.NaN : values[0][i][0];
            }
            return data;
        }
    }
    /// <summary>
    /// Ice Station
    /// </summary>
    public class IceStation : Parameter
    {
        /// <summary>
        /// Create a new Ice Station parameter
        /// </summary>
        /// <param name="model">EFDC_Explorer model</param>
        public IceStation(Model model)
            : base(model, Parameters.IceWeight)
        {
            SetUnicode();
            Name = "Ice";
            // The parameter only declares display settings; it defines no retrieval methods of its
            // own.
            Desc = "Ice thickness weighting factor w1 (wt), and also used for ice strength factor";
            Abbr = "";
            Group = Group.Thermal;
            m_NC = 1;
            m_NK = 1;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_2DH | VIEW_3D;
        }
    }
}
