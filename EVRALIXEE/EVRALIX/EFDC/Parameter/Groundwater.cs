/*
 * Exposes groundwater results and inputs as plottable parameters. The base class Groundwater reads
 * one value per cell from the water column output, either as a plan-view snapshot for one time
 * step or as a per-cell time series. Most subclasses only set the parameter ID, labels, units and
 * a zero lower bound. GroundwaterZone and GroundwaterFactor instead copy fixed per-cell arrays
 * from the groundwater module and ignore time. GroundwaterFluxes switches its source to the
 * boundary condition output and reads it with ReadBCs. Both time series readers open the output
 * file if it is closed, close it only in that case, and can stop early on user escape or a failed
 * read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Single-component, single-layer base; its readers take values from the water column output
    /// through Results.ReadWaterColumn and use m_out for time lookup and open/close state.
    /// </summary>
    public class Groundwater : Parameter
    {
        public Groundwater(Model model, Parameters id) : base(model, id)
        {
            Name = "Groundwater Parameter";
            Desc = "Groundwater Parameter";
            Abbr = "";
            this.Group = Group.GroundWater;

            // m_out drives time lookup and file open/close in the readers below; GroundwaterFluxes
            // replaces it with the boundary condition output.
            m_out = model.Results.OutputWC;

            // One component and one layer, matching the reads below, which keep only index 0 of
            // the outer and inner dimensions.
            m_NC = 1;
            m_NK = 1;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Returns one array holding one value per requested cell for a single step. A non-negative
        /// time is mapped to a step index through m_out, while a negative time keeps the caller's
        /// timeIdx, e.g. time -1 and timeIdx 5 read step 5.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            // A negative index, whether from the lookup or from a null m_out, is clamped to the
            // first step.
            if (timeIdx < 0)
                timeIdx = 0;

            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // cellIdx is passed to the reader, so tmp is indexed by position in cellIdx rather
            // than by global cell number.
            float[][][] tmp = m_model.Results.ReadWaterColumn(ID, timeIdx, cellIdx);

            float[] values = new float[LC];
            for (int i = 0; i < LC; i++)
                values[i] = tmp[0][i][0];
            return new float[][] { values };
        }

        /// <summary>
        /// Fills values[cell][step][0] for steps timeIdxBegin through timeIdxEnd, and reports the
        /// last step actually read back through the ref parameter.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] values = null;
            double[] times = m_model.Results.Times;
            // Clamps the end to the last stored time; e.g. begin 2, end 10 and 6 stored times give
            // end 5 and tsLength 4.
            timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            int tsLength = timeIdxEnd - timeIdxBegin + 1;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            int index;
            double dt;
            double T = m_model.Timing.TEND;
            float[][][] tmp = null;

            // The array is sized for the full request; if the loop stops early, the slots after
            // the last read step are not filled.
            ArrayResize.Resize3D(ref values, LC, tsLength, 1);
            if (m_out == null)
                return null;

            // Records whether the file was already open, so that only a file opened here is closed
            // at the end.
            bool isOpen = m_out == null ? false : m_out.IsOpened;
            if (m_out != null && !isOpen)
                m_out.Open(false);

            if (m_diag != null)
                m_diag.Reset(tsLength);

            // Clears any earlier escape so that a previous cancel does not end this read at once.
            Utilities.isEscape = false;

            for (int i = 0; i < tsLength; i++)
            {
                // Global index
                index = timeIdxBegin + i;
                // Time of this step for the progress text, or TBEGIN when the results hold no time
                // list.
                dt = times == null ? m_model.Timing.TBEGIN : times[index];

                // Ask To Esc
                if (Utilities.AskToESC("Continue \n Reading File ... ") || Utilities.isEscape)
                {
                    // Shrinks the count to the steps already filled and reports the last filled
                    // step; an escape on the first step gives timeIdxEnd = timeIdxBegin - 1.
                    tsLength = i;
                    timeIdxEnd = index - 1;
                    break;
                }

                tmp = m_model.Results.ReadWaterColumn(ID, index, cellIdx);

                // A null read ends the series the same way as an escape does.
                if (tmp == null)
                {
                    tsLength = i;
                    timeIdxEnd = index - 1; // return the valid index in case of the end of the loop
                    break;
                }

                for (int c = 0; c < LC; c++)
                    values[c][i][0] = tmp[0][c][0];

                if (m_diag != null)
                    m_diag.UpdateText(tsLength, i, dt, T, true);
            }

            if (m_out != null && !isOpen)
                m_out.Close();

            return values;
        }
    }
    /// <summary>
    /// Groundwater flow rate, read from the water column output by the inherited readers and shown
    /// in cubic metres or cubic feet per second.
    /// </summary>
    public class GroundwaterFlow : Groundwater
    {
        public GroundwaterFlow(Model model) : base(model, Parameters.QGW)
        {
            Name = "Groundwater Flow Rate";
            Desc = "Groundwater flowing into model layers";
            Abbr = "µGW";
            m_units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            m_ValidMin = 0.0f;
        }
    }
    /// <summary>
    /// Groundwater elevation through the inherited readers, in metres or feet.
    /// </summary>
    public class GroundwaterElevation : Groundwater
    {
        public GroundwaterElevation(Model model) : base(model, Parameters.AGWELV)
        {
            Name = "Groundwater Elevation";
            Desc = "Groundwater Elevation";
            Abbr = "ElvGW";
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_ValidMin = 0.0f;
        }
    }
    /// <summary>
    /// Soil transpiration rate through the inherited readers, stored under the EVAPSW ID.
    /// </summary>
    public class GroundwaterTranspirationRate : Groundwater
    {
        public GroundwaterTranspirationRate(Model model) : base(model, Parameters.EVAPSW)
        {
            Name = "Soil Transpiration Rate";
            Desc = "Soil Transpiration Rate";
            Abbr = "ETSoil";
            m_units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            m_ValidMin = 0.0f;
        }
    }
    /// <summary>
    /// Groundwater evapotranspiration rate through the inherited readers, stored under the EVAPGW
    /// ID.
    /// </summary>
    public class GroundwaterEvaporationRate : Groundwater
    {
        public GroundwaterEvaporationRate(Model model) : base(model, Parameters.EVAPGW)
        {
            Name = "Groundwater Evapotranspiration Rate";
            Desc = "Losses to evaporation or vegetative respiration from the top of the GW saturated zone";
            Abbr = "ETGW";
            m_units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            m_ValidMin = 0.0f;
        }
    }
    /// <summary>
    /// Narrows the views to plan and 3D only, because its values come from a fixed per-cell zone
    /// array rather than from a time-varying output.
    /// </summary>
    public class GroundwaterZone : Groundwater
    {
        public GroundwaterZone(Model model) : base(model, Parameters.GWZone)
        {
            Name = "Groundwater Zone";
            Desc = "Groundwater Zone Factor";
            Abbr = "";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_ValidMin = 0.0f;

            ViewOpt = VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Ignores time and layer options and copies the module's integer zone number for each
        /// requested cell into a float array; with cellIdx null, position c is global cell c.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int[] values = m_model.GroundwaterModule.GWSeries;

            int cIdx;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] values_LC = new float[LC];
            for (int c = 0; c < LC; c++)
            {
                cIdx = cellIdx == null ? c : cellIdx[c];
                values_LC[c] = values[cIdx];
            }
            return new float[][] { values_LC };
        }
    }
    /// <summary>
    /// Zone stripping factor taken from the groundwater module input; it keeps the inherited view
    /// options.
    /// </summary>
    public class GroundwaterFactor : Groundwater
    {
        public GroundwaterFactor(Model model) : base(model, Parameters.GWFactor)
        {
            Name = "Groundwater Factor";
            Desc = "Groundwater Factor to Strip Water from GW Zones";
            Abbr = "";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_ValidMin = 0.0f;
        }
        /// <summary>
        /// Uses the same per-cell copy as GroundwaterZone, but from the GWFactor float array; time
        /// is ignored.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[] values = m_model.GroundwaterModule.GWFactor;

            int cIdx;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] values_LC = new float[LC];
            for (int c = 0; c < LC; c++)
            {
                cIdx = cellIdx == null ? c : cellIdx[c];
                values_LC[c] = values[cIdx];
            }
            return new float[][] { values_LC };
        }
    }

    /// <summary>
    /// Groundwater flux rate read from the boundary condition output instead of the water column
    /// output.
    /// </summary>
    public class GroundwaterFluxes : Groundwater
    {
        public GroundwaterFluxes(Model model) : base(model, Parameters.GWFluxes)
        {
            Name = "Groundwater Flux Rate";
            Desc = "Groundwater flux rate";
            Abbr = "";
            m_units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            // Replaces the base's water column output, so time lookup and open/close use the
            // boundary condition file.
            m_out = m_model.Results.OutputBC;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Without a boundary condition output the user is told and null is returned, so
            // callers must handle a null result.
            if (m_model.Results.OutputBC == null)
            {
                MessageBox.Show("No output file found :(");
                return null;
            }

            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);

            if (timeIdx < 0)
                timeIdx = 0;

            // Reads all cells by passing null, so tmp is indexed below by global cell number; e.g.
            // cellIdx {7, 12} picks tmp[0][7][0] and tmp[0][12][0].
            float[][][] tmp = m_model.Results.OutputBC.ReadBCs(ID, timeIdx, null);

            int cIdx;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] values_LC = new float[LC];
            for (int c = 0; c < LC; c++)
            {
                cIdx = cellIdx == null ? c : cellIdx[c];
                values_LC[c] = tmp[0][cIdx][0];
            }
            return new float[][] { values_LC };
        }

        /// <summary>
        /// Follows the same step loop as the base version, but times come from Model.GetTimes for
        /// this ID and each step is read with ReadBCs.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            if (m_out == null)
                return null;

            if (m_model.Results.OutputBC == null)
            {
                MessageBox.Show("Unable to get BC file :(");
                return null;
            }

            float[][][] values = null;
            double[] times = m_model.GetTimes(ID, false, null, -1);
            timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            int tsLength = timeIdxEnd - timeIdxBegin + 1;
            // cellIdx must be non-null here, since its length sets the cell count.
            int LC = cellIdx.Length;

            int index;
            float[][][] tmp = null;

            ArrayResize.Resize3D(ref values, LC, tsLength, 1);

            bool isOpen = m_out.IsOpened;
            if (!isOpen)
                m_out.Open(false);

            if (m_diag != null)
                m_diag.Reset(tsLength);

            Utilities.isEscape = false;

            for (int i = 0; i < tsLength; i++)
            {
                // Global index
                index = timeIdxBegin + i;

                // Ask To Esc
                if (Utilities.AskToESC("Continue Reading \n Output File.") || Utilities.isEscape)
                {
                    tsLength = i;
                    timeIdxEnd = index - 1;
                    break;
                }

                // Here cellIdx is passed in, so tmp is indexed by position c, unlike the plan view
                // read.
                tmp = m_model.Results.OutputBC.ReadBCs(ID, index, cellIdx);

                if (tmp == null)
                {
                    tsLength = i;
                    timeIdxEnd = index - 1; // return the valid index in case of the end of the loop
                    break;
                }

                for (int c = 0; c < LC; c++)
                    values[c][i][0] = tmp[0][c][0];

                if (m_diag != null)
                    m_diag.UpdateText(tsLength, i, -1.0, -1.0, true);
            }

            if (!isOpen)
                m_out.Close();

            return values;
        }
    }
}
