/*
 * Supplies wave results to the model's views as per-cell arrays: height, period, direction,
 * length, a height-and-direction vector, dissipation and three stress components. WaveParam holds
 * the shared read path. TimeIndex turns a time into an index, then GetPlanViewData or
 * GetLayeredData reads the in-memory WaveModule arrays when ISWAVE is 1 or 2. In any other mode
 * they read initial conditions at index 0 and the water-column output file after that, apply the
 * virtual Convert, and set dry, non-wave or fill-marked cells to NaN. Each subclass supplies its
 * WaveModule array, an invalid threshold, a GetIC built from the first time slice and sometimes a
 * Convert override, while WaveLength and WaveVector draw on the period, height and direction
 * parameters.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Shared base for the wave parameters below. Results are shaped [component][cell] for plan
    /// views and [component][cell][layer] for layered reads, and only layer 0 is filled because
    /// m_NK is 1.
    /// </summary>
    public class WaveParam:Parameter
    {
        #region Constructors

        public WaveParam(Model model, Parameters parId) : base(model, parId)
        {
            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;
            // In modes 1 and 2 the WaveModule arrays in memory are the source, so no output file
            // is attached. In any other mode the water-column output is used; if it is null,
            // TimeIndex returns -1 and every read returns null.
            if (m_model.ISWAVE == 1 || m_model.ISWAVE ==2)
            {
                this.m_out = null;
            }
            else
            {
                this.m_out = model.Results.OutputWC;
            }
            this.m_ValidMin = 0.0f;

            this.m_3D = View3DType.SurfaceGradient;

            // All five views are on by default; the stress subclasses narrow this by ISWAVE.
            this.ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D ;
        }

        /// <summary>
        /// Placeholder built with Parameters.None, inactive and with no view options, so it is
        /// never offered for display.
        /// </summary>
        public WaveParam(Model model) : base(model, Parameters.None)
        {
            this.Active = false;
            this.ViewOpt = 0;
        }

        #endregion

        /// <summary>
        /// Every cell counts when wave cells are not in use; otherwise the WaveCells flag decides.
        /// idx is a grid cell index, not a position within a cellIdx subset.
        /// </summary>
        public static bool isWave(Model m_model, int idx)
        {
            return (!m_model.UseWaveCells) || (m_model.UseWaveCells && m_model.WaveModule.WaveCells[idx]);
        }

        /// <summary>
        /// A non-negative time is searched for, while a negative time means the caller's timeIdx is
        /// used unchanged. In modes 1 and 2 the search runs over WaveModule.Times within the
        /// manager's time tolerance; otherwise it goes to the output file. A result of -1 is read
        /// by every caller as no data.
        /// </summary>
        public override int TimeIndex(double time, int timeIdx)
        {
            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            {
                WaveModule module = m_model.WaveModule;

                if (time >= 0)
                {
                    return m_model.Results.FindTime(module.Times, time,
                        m_model.Manager.TimeArray.Tolerance);
                }

                return (timeIdx);
            }
            else
            {
                if (m_out != null)
                {
                    if (time >= 0)
                    {
                        return m_out.TimeIndex(time, timeIdx, m_diag);
                    }
                    return (timeIdx);
                }
            }

            return (-1);
        }

        /// <summary>
        /// No initial condition exists at this level, so output-file reads at index 0 return null
        /// unless a subclass overrides this. Subclasses return the first time slice of their
        /// WaveModule array.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            return null;
        }

        /// <summary>
        /// Hook applied only to values read in output-file mode, after the fill-marker and depth
        /// checks. cellIdx is a grid index and depth is that cell's water depth; this base version
        /// returns the value unchanged.
        /// </summary>
        protected virtual float Convert(int cellIdx, float depth, float value)
        {
            return value;
        }

        /// <summary>
        /// Returns one row per component with a value per cell. It returns null when the time
        /// cannot be resolved, data is null or empty, or the depth, initial-condition or output
        /// read fails.
        /// </summary>
        public float[][] GetPlanViewData(Parameters parId, float[][] data, double time, int timeIdx, float invalid, int[] cellIdx = null)
        {
            WaveModule module = m_model.WaveModule;
            timeIdx = TimeIndex(time, timeIdx);

            if (timeIdx < 0)
            {
                return null;
            }

            int i;
            // cc is the number of output positions: every grid cell when cellIdx is null,
            // otherwise one per listed cell. Position c indexes the result and the depths, while
            // grid index i indexes data and the wave-cell flags.
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][] result = null;

            ArrayResize.Resize2D(ref result, m_NC, cc);

            if (data == null || data.Length == 0)
                return null;

            bool isInvalid = false;
            // In-memory mode takes values raw from data[timeIdx] with no Convert, and anything at
            // or below the invalid threshold becomes NaN. With a threshold of 0 a zero height
            // becomes NaN; with -999 only -999 and below do.
            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            {
                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];

                    result[0][c] = ((isWave(m_model, i) == false) || (data[timeIdx][i] <= invalid))
                        ? float.NaN
                        : data[timeIdx][i];
                }
            }
            else
            {
                // Output-file mode needs the water depth both to set dry cells to NaN and to feed
                // Convert.
                float[] depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                if (depths == null) return null;

                float[][][] val = null;
                // Index 0 is served from initial conditions instead of the file. When parId names
                // another parameter, that parameter's GetIC is used but this instance's Convert
                // still runs, which is how WaveLength turns period data into lengths.
                if (timeIdx == 0)
                {
                    val = (parId == ID) ? GetIC(cellIdx) : m_model.GetParameter(parId).GetIC(cellIdx);
                }
                else
                {
                    // m_out cannot be null here, because TimeIndex already returned -1 in that
                    // case and the method returned early.
                    val = m_out.ReadData(parId, timeIdx, cellIdx);
                }
                if (val == null) return null;

                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];

                    // NaN in the value or the depth counts as invalid, as do the fill markers -9,
                    // -99 and -999. Only component 0, layer 0 of the read is used.
                    isInvalid = (float.IsNaN(val[0][c][0]) || float.IsNaN(depths[c]) || val[0][c][0] == -9 ||
                                 val[0][c][0] == -99 || val[0][c][0] == -999);

                    // Example: with HOFF 0.05, a cell at depth 0.03 is NaN whatever was read,
                    // while depth 2.0 and value 1.5 yield Convert(i, 2.0, 1.5).
                    result[0][c] = ((isWave(m_model, i) == false) || (isInvalid) || (depths[c] <= m_model.HOFF) ||
                                    float.IsNaN(val[0][c][0]))
                        ? float.NaN
                        : Convert(i, depths[c], val[0][c][0]);
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same sources and rules for NaN cells as GetPlanViewData, but the result is
        /// shaped [m_NC][cell][m_NK] with only [0][c][0] written. It is virtual so WaveLength can
        /// change which parameter is read from the output file.
        /// </summary>
        public virtual float[][][] GetLayeredData(Parameters parId, float[][] data, double time, int timeIdx, float invalid, int[] cellIdx = null)
        {
            WaveModule module = m_model.WaveModule;

            timeIdx = TimeIndex(time, timeIdx);

            if (timeIdx < 0)
            {
                return null;
            }

            int i;
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            bool isInvalid = false;
            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            { 
                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];

                    // Here in-memory values are checked for NaN and the -9, -99 and -999 fill
                    // markers instead of being compared with the invalid threshold. So a zero
                    // height stays 0 in layered reads, while plan views show it as NaN.
                    isInvalid = (float.IsNaN(data[timeIdx][i]) || data[timeIdx][i] == -9 || data[timeIdx][i] == -99 || data[timeIdx][i]==-999);
                    result[0][c][0] = ((isWave(m_model, i) == false) || (isInvalid))
                        ? float.NaN
                        : data[timeIdx][i];

                    
                }
            }
            else
            {
                float[] depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                if (depths == null) return null;

                float[][][] val = null;
                if (timeIdx == 0)
                {
                    val = (parId == ID) ? GetIC(cellIdx) : m_model.GetParameter(parId).GetIC(cellIdx);
                }
                else
                {
                    val = m_out.ReadData(parId, timeIdx, cellIdx);
                }
                if (val == null) return null;

                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];

                    // Cells at or below HOFF depth are treated as dry and come back NaN, just like
                    // non-wave cells and invalid reads.
                    isInvalid = (float.IsNaN(val[0][c][0]) || float.IsNaN(depths[c]) || val[0][c][0] == -9 ||
                                 val[0][c][0] == -99 || val[0][c][0] == -999);

                    result[0][c][0] = ((isWave(m_model, i) == false) || (float.IsNaN(depths[c])) || depths[c]<=m_model.HOFF || isInvalid)
                        ? float.NaN
                        : Convert(i, depths[c], val[0][c][0]);
                }
            }
                
            return result;
        }
    }


    #region WaveHeight

    /// <summary>
    /// Significant wave height from WaveModule.Height, shown in metres or feet. Values are never
    /// converted.
    /// </summary>
    public class WaveHeight : WaveParam
    {
        #region Constructors

        public WaveHeight(Model model) : base(model, Parameters.WaveHeight)
        {
            this.Name = "Wave Height";
            Desc = "Significant wave height";
            Abbr = "Hs";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitLengthMeter(), new UnitLengthFoot()};
            // This runs after the base constructor, so m_out holds OutputWC in every mode. In
            // modes 1 and 2, TimeIndex and the readers never consult it.
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
        }

        #endregion

        /// <summary>
        /// Reads time slice 0 of the height array and returns NaN outside wave cells. The outer
        /// loop runs once because m_NC is 1.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Height[0][ic] : float.NaN;
                }
            }

            return result;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // With a threshold of 0, zero and negative heights become NaN in in-memory plan views.
            return GetPlanViewData(ID, m_model.WaveModule.Height, time, timeIdx, 0.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Height, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion

    #region WavePeriod

    /// <summary>
    /// Wave period from WaveModule.Period; output-file values are divided by 2π through Convert.
    /// </summary>
    public class WavePeriod : WaveParam
    {
        #region Constructors

        public WavePeriod(Model model) : base(model, Parameters.WavePeriod)
        {
            this.Name = "Wave Period";
            Desc = "Significant wave period";
            Abbr = "Tp";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            // Both unit slots are seconds, so switching units leaves the values unchanged.
            this.m_units = new[] {(Units) new UnitTimeSecond(), new UnitTimeSecond()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Period[0][ic] : float.NaN;
                }
            }

            return result;
        }

        /// <summary>
        /// Divides the value read from output by 2π; for example, 6.2832 becomes about 1.0. It is
        /// not applied to in-memory values, nor when WaveLength reads this parameter's record,
        /// because Convert then dispatches on the WaveLength instance.
        /// </summary>
        protected override float Convert(int cellIdx, float depth, float value)
        {
            return ((float) (value / (2.0 * System.Math.PI)));
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            return GetPlanViewData(ID, m_model.WaveModule.Period, time, timeIdx, 0.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Period, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion

    #region WAVEDIRECTION

    /// <summary>
    /// Peak wave direction in nautical degrees, with a valid range of 0 to 360.
    /// </summary>
    public class WaveDirection : WaveParam
    {
        #region Constructors

        public WaveDirection(Model model) : base(model, Parameters.WaveDirection)
        {
            this.Name = "Wave Direction";
            Desc = "Wave Peak Direction";
            Abbr = "";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitNauticalDegree(), new UnitNauticalDegree()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
            this.m_ValidMax = 360.0f;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Direction[0][ic] : float.NaN;
                }
            }

            return result;
        }

        /// <summary>
        /// Treats the value read as an angle in radians, takes its unit vector and maps it to cx
        /// and cy with the cell's CUE, CVE, CUN and CVN coefficients. The atan2 angle of (cx, cy),
        /// in degrees rounded to four places, is then subtracted from 90.
        /// </summary>
        protected override float Convert(int cellIdx, float depth, float value)
        {
            Cell eeCell = m_model.Grid.Cells[cellIdx];

            double cwx = Math.Cos(value); //project onto x (U)
            double cwy = Math.Sin(value); //project onto y (V)

            double cx = eeCell.CUE * cwx + eeCell.CVE * cwy;
            double cy = eeCell.CUN * cwx + eeCell.CVN * cwy;

            // Example: with CUE and CVN 1 and the cross terms 0, a value of 0 gives cx 1, cy 0,
            // atan2 0° and a result of 90, while π/2 gives atan2 90° and a result of 0.
            float val = 90.0f - (float) Math.Round(Math.Atan2(cy, cx) * (180.0 / Math.PI), 4);

            while (val > 360.0)
            {
                val -= 360.0f;
            }

            // Brings negative results into range: an atan2 angle of 180° gives -90, which becomes
            // 270.
            while (val < 0.0)
            {
                val += 360.0f;
            }

            return val;
        }


        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            return GetPlanViewData(ID, m_model.WaveModule.Direction, time, timeIdx, -999.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Direction, time, timeIdx, -999.0f, cellIdx);
        }

        /// <summary>
        /// Builds the layer through the base class, then, unless the user has edited it, replaces
        /// its color ramp with an auto-ranged AngularColorScheme. The cast requires the layer to be
        /// an EE_Surface; any other type throws InvalidCastException.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (!layer.IsUserChanged)
            {
                ColorRamp crType = new AngularColorScheme();
                crType.IsAuto = true;
                ((EE_Surface) layer).ColorRamp = crType;
            }
        }
    }

    #endregion

    #region WAVELENGTH

    /// <summary>
    /// Wave length in metres or feet. In output-file mode it is computed per cell from the wave
    /// period record and the water depth through Convert; in modes 1 and 2 the stored Length array
    /// is shown as is.
    /// </summary>
    public class WaveLength : WaveParam
    {
        #region Constructors

        public WaveLength(Model model) : base(model, Parameters.WaveLength)
        {
            this.Name = "Wave Length";
            Desc = "Wave Length";
            Abbr = "";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitLengthMeter(), new UnitLengthFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Length[0][ic] : float.NaN;
                }
            }

            return result;
        }

        /// <summary>
        /// Passes the period value read and the cell's water depth, along with fixed arguments, to
        /// WaveModule.WaveLength.
        /// </summary>
        protected override float Convert(int cellIdx, float depth, float value)
        {
            return ((float) WaveModule.WaveLength(0.1, 300.0, 0.001, value, depth));
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // Passes WavePeriod as the parameter to read, so this class's Convert receives the
            // output file's period record, or WavePeriod's initial conditions at index 0. In modes
            // 1 and 2 parId is not used and Length is read directly.
            return GetPlanViewData(Parameters.WavePeriod, m_model.WaveModule.Length, time, timeIdx, 0.0f, cellIdx);
        }

        /// <summary>
        /// Gives layered reads the same source choice as the plan view: parId is kept in modes 1
        /// and 2 and replaced by WavePeriod otherwise.
        /// </summary>
        public override float[][][] GetLayeredData(Parameters parId, float[][] data, double time, int timeIdx,
            float invalid, int[] cellIdx = null)
        {
            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            {
                return base.GetLayeredData(parId, data, time, timeIdx, invalid, cellIdx);
            }
            else
            {
                return base.GetLayeredData(Parameters.WavePeriod, data, time, timeIdx, invalid, cellIdx);
            }
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Length, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion

    #region WAVEVECTOR

    /// <summary>
    /// Two-component vector per cell whose length is the wave height and whose angle follows the
    /// wave direction. Component 0 is x and component 1 is y, drawn as a vector surface in 3D.
    /// </summary>
    public class WaveVector : WaveParam
    {
        #region Constructors

        public WaveVector(Model model) : base(model, Parameters.WaveVector)
        {
            this.Name = "Wave Vector";
            Desc = "Wave Vector";
            Abbr = "";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 2;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitLengthMeter(), new UnitLengthFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
            this.m_3D = View3DType.VectorSurface;
        }

        #endregion

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            WaveModule module = m_model.WaveModule;
            // Depths are fetched with the caller's time and timeIdx before TimeIndex resolves the
            // index, and a null depth array makes the whole result null.
            float[] depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);

            timeIdx = TimeIndex(time, timeIdx);

            if ((timeIdx < 0) || depths == null)
            {
                return null;
            }

            int i;
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][] result = new[]
            {
                new float[cc], new float[cc]
            };
            double theta;
            const double D2R = (Math.PI / 180.0);


            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            {
                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];


                    // A cell needs the wave flag, a water depth above HOFF, a positive height, and
                    // a direction that is neither NaN nor the -999 marker. Any other cell gets NaN
                    // in both components.
                    if (isWave(m_model, i) && (!(float.IsNaN(depths[c])) && (depths[c] > m_model.HOFF) &&
                                               module.Height[timeIdx][i] > 0.0 &&
                                               !float.IsNaN(module.Direction[timeIdx][i]) &&
                                               module.Direction[timeIdx][i] != -999))
                    {
                        // In-memory direction d becomes the angle 270 - d degrees, which points
                        // opposite to the bearing d. Example: d = 0 gives 270° and the vector (0,
                        // -H); d = 90 gives 180° and (-H, 0).
                        theta = D2R * (270.0f - module.Direction[timeIdx][i]);
                        result[0][c] = (float) (module.Height[timeIdx][i] * Math.Cos(theta));
                        result[1][c] = (float) (module.Height[timeIdx][i] * Math.Sin(theta));
                    }
                    else
                    {
                        result[0][c] = float.NaN;
                        result[1][c] = float.NaN;
                    }
                }
            }
            else
            {
                // Output-file mode reuses the height and direction parameters, so their rules for
                // NaN cells and WaveDirection.Convert have already been applied. The direction
                // therefore arrives as a bearing from 0 to 360.
                Parameter parHeight = m_model.GetParameter(Parameters.WaveHeight);
                Parameter parDir = m_model.GetParameter(Parameters.WaveDirection);

                // timeIdx is already resolved here; when time is non-negative, each called
                // parameter resolves it again from time.
                float[][][] height = parHeight.GetValues(time, timeIdx, cellIdx);
                float[][][] dir = parDir.GetValues(time, timeIdx, cellIdx);
                if (height == null || dir == null) return null;

                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];
                    if (isWave(m_model, i) && (!(float.IsNaN(depths[c])) && (depths[c] > m_model.HOFF) &&
                                               height[0][c][0] > 0.0))
                    {
                        // Here the direction is already the bearing the vector points to, in
                        // degrees clockwise from north, so 90 minus it gives the mathematical angle.
                        theta = D2R * (90.0f - dir[0][c][0]);
                        // Example: height 2 and bearing 90 give θ = 0 and the vector (2, 0);
                        // bearing 0 gives (0, 2) up to rounding. A NaN height fails the positive
                        // test above, and a NaN direction makes both components NaN through cos
                        // and sin.
                        double cwx = height[0][c][0] * Math.Cos(theta);
                        double cwy = height[0][c][0] * Math.Sin(theta);

                        result[0][c] = (float) cwx;
                        result[1][c] = (float) cwy;
                    }
                    else
                    {
                        result[0][c] = float.NaN;
                        result[1][c] = float.NaN;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Performs the same computation as GetPlanViewValues but shapes the result [2][cell][1]
        /// for layered consumers. A change to the direction rules in one method needs the same
        /// change in the other to keep plan and layered views consistent.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            WaveModule module = m_model.WaveModule;
            float[] depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);

            timeIdx = TimeIndex(time, timeIdx);

            if ((timeIdx < 0) || depths == null)
            {
                return null;
            }

            int i;
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;

            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            double theta;
            const double D2R = (Math.PI / 180.0);

            if (m_model.ISWAVE == 1 || m_model.ISWAVE == 2)
            {
                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];

                    if (isWave(m_model, i) && (!(float.IsNaN(depths[c])) && (depths[c] > m_model.HOFF) &&
                                               module.Height[timeIdx][i] > 0.0 &&
                                               !float.IsNaN(module.Direction[timeIdx][i]) &&
                                               module.Direction[timeIdx][i] != -999))
                    {
                        // Same 270 - d rule as the plan view: a direction of 180 gives 90° and the
                        // vector (0, H).
                        theta = D2R * (270.0f - module.Direction[timeIdx][i]);
                        result[0][c][0] = (float) (module.Height[timeIdx][i] * Math.Cos(theta));
                        result[1][c][0] = (float) (module.Height[timeIdx][i] * Math.Sin(theta));
                    }
                    else
                    {
                        result[0][c][0] = float.NaN;
                        result[1][c][0] = float.NaN;
                    }
                }
            }
            else
            {
                Parameter parHeight = m_model.GetParameter(Parameters.WaveHeight);
                Parameter parDir = m_model.GetParameter(Parameters.WaveDirection);

                float[][][] height = parHeight.GetValues(time, timeIdx, cellIdx);
                float[][][] dir = parDir.GetValues(time, timeIdx, cellIdx);
                if (height == null || dir == null) return null;

                for (int c = 0; c < cc; c++)
                {
                    i = (cellIdx == null) ? c : cellIdx[c];
                    if (isWave(m_model, i) && (!(float.IsNaN(depths[c])) && (depths[c] > m_model.HOFF) &&
                                               height[0][c][0] > 0.0))
                    {
                        // Same 90 - bearing rule as the plan view: a bearing of 270 gives -180°
                        // and the vector (-H, 0).
                        theta = D2R * (90.0f - dir[0][c][0]);
                        double cwx = height[0][c][0] * Math.Cos(theta);
                        double cwy = height[0][c][0] * Math.Sin(theta);

                        result[0][c][0] = (float) cwx;
                        result[1][c][0] = (float) cwy;
                    }
                    else
                    {
                        result[0][c][0] = float.NaN;
                        result[1][c][0] = float.NaN;
                    }
                }
            }

            return result;
        }
    }

    #endregion

    #region WaveDissipation

    /// <summary>
    /// Wave dissipation from WaveModule.Dissipation in watts per square metre or foot. Values are
    /// never converted.
    /// </summary>
    public class WaveDissipation : WaveParam
    {
        #region Constructors

        public WaveDissipation(Model model) : base(model, Parameters.WaveDiss)
        {
            this.Name = "Wave Dissipation";
            Desc = "Wave Dissipation";
            Abbr = "Sb";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitFluxWattPerSqMeter(), new UnitFluxWattPerSqFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Dissipation[0][ic] : float.NaN;
                }
            }

            return result;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // With a threshold of 0, zero and negative dissipation become NaN in in-memory plan
            // views.
            return GetPlanViewData(ID, m_model.WaveModule.Dissipation, time, timeIdx, 0.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Dissipation, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion

    #region WaveStressSxx

    public class WaveStressSxx : WaveParam
    {
        #region Constructors

        public WaveStressSxx(Model model) : base(model, Parameters.WaveSxx)
        {
            this.Name = "Sxx";
            Desc = "Sxx";
            Abbr = "Sxx";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitFluxWattPerSqMeter(), new UnitFluxWattPerSqFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
            // Hidden from every view when ISWAVE is 1 or 3; otherwise all five views are offered.
            ViewOpt = model.ISWAVE == 1 || model.ISWAVE == 3
                ? 0
                : Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Sxx[0][ic] : float.NaN;
                }
            }

            return result;
        }


        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Sxx, time, timeIdx, -999.0f, cellIdx);
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // With a threshold of -999, negative Sxx values above -999 stay visible in in-memory
            // plan views, and only -999 and below become NaN.
            return GetPlanViewData(ID, m_model.WaveModule.Sxx, time, timeIdx, -999.0f, cellIdx);
        }
    }

    #endregion

    #region WaveStressSxy

    public class WaveStressSxy : WaveParam
    {
        #region Constructors

        public WaveStressSxy(Model model) : base(model, Parameters.WaveSxy)
        {
            this.Name = "Sxy";
            Desc = "Sxy";
            Abbr = "Sxy";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitFluxWattPerSqMeter(), new UnitFluxWattPerSqFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
            // Same visibility rule as Sxx: no views when ISWAVE is 1 or 3.
            ViewOpt = model.ISWAVE == 1 || model.ISWAVE == 3
                ? 0
                : Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Sxy[0][ic] : float.NaN;
                }
            }

            return result;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // Unlike Sxx, the threshold here is 0. So zero and negative Sxy values become NaN in
            // in-memory plan views, while the layered read keeps them.
            return GetPlanViewData(ID, m_model.WaveModule.Sxy, time, timeIdx, 0.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Sxy, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion

    #region WaveStressSyy

    public class WaveStressSyy : WaveParam
    {
        #region Constructors

        public WaveStressSyy(Model model) : base(model, Parameters.WaveSyy)
        {
            this.Name = "Syy";
            Desc = "Syy";
            Abbr = "Syy";

            this.Group = EFDC.Group.WaveParams;
            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new[] {(Units) new UnitFluxWattPerSqMeter(), new UnitFluxWattPerSqFoot()};
            this.m_out = model.Results.OutputWC; // might be null
            this.m_ValidMin = 0.0f;
            // Same visibility rule as Sxx and Sxy.
            ViewOpt = model.ISWAVE == 1 || model.ISWAVE == 3
                ? 0
                : Parameter.VIEW_TS | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        #endregion

        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][][] result = null;
            ArrayResize.Resize3D(ref result, m_NC, cc, m_NK);

            for (int c = 0; c < m_NC; c++)
            {
                for (int i = 0; i < cc; i++)
                {
                    int ic = (cellIdx == null) ? i : cellIdx[i];
                    result[c][i][0] = isWave(m_model, ic) ? m_model.WaveModule.Syy[0][ic] : float.NaN;
                }
            }

            return result;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts,
            int[] cellIdx = null)
        {
            // With a threshold of 0, as for Sxy, non-positive Syy values become NaN in in-memory
            // plan views but not in layered reads.
            return GetPlanViewData(ID, m_model.WaveModule.Syy, time, timeIdx, 0.0f, cellIdx);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            return GetLayeredData(ID, m_model.WaveModule.Syy, time, timeIdx, 0.0f, cellIdx);
        }
    }

    #endregion
}
