/*
 * Exposes sediment diagenesis quantities as model parameters, with initial conditions read from
 * and written to the water-quality module's SD array and results read from the sediment diagenesis
 * output. Each subclass picks a first slot in that array (m_posIC), a class count (m_NC) and, for
 * the combined bed fluxes, a layer count (m_NK = 2). GetValues returns initial conditions at time
 * index 0 or while output is not ready, and file results otherwise. GetPlanViewValues reduces
 * classes to one value per cell, and GetTimeSeriesValues calls it once per time step. GetLayerName
 * stores a display name in m_layername, which BuildLayer2DH later applies to the layer.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Defaults to three classes in one layer. Subclass constructors run after this one and
    /// overwrite the name, the slot offset and the counts.
    /// </summary>
    public class SedimentDiagenesis : Parameter
    {
        /// <summary>
        /// Display name for the current class and layer choice. It is rebuilt by every GetLayerName
        /// call, including the one inside each plan-view read.
        /// </summary>
        protected string m_layername;
        /// <summary>
        /// Outer index in SD.SD of the first class. Class c (1-based) lives at m_posIC + c - 1, so
        /// for SMPOP (offset 3) class 2 is slot 4.
        /// </summary>
        protected int m_posIC;

        public int PosIC => m_posIC;

        public SedimentDiagenesis(Model model, Parameters parId) : base(model, parId)
        {
            m_layername = "";
            m_posIC = 0;
            Group = Group.SedimentDiagenesis;
            m_editable = true;
            m_NC = 3;
            m_NK = 1;

            // Two unit entries of the same density unit. The flux subclasses replace both.
            m_units = new Units[] { new UnitDensityGramPerCubicMeter(), new UnitDensityGramPerCubicMeter() };
            m_out = model.Results.OutputSD;
            // A minimum of zero makes UpdateCellIC clamp negative initial values up to 0.
            m_ValidMin = 0f;
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }


        /// <summary>
        /// Placeholder instance tied to Parameters.None. It is inactive and has no views enabled.
        /// </summary>
        public SedimentDiagenesis(Model model)
            : this(model, Parameters.None)
        {
            Active = false;
            ViewOpt = 0;
        }


        /// <summary>
        /// Writes one cell's initial value into SD.SD. The slots it writes depend on the class and
        /// layer counts.
        /// </summary>
        public override void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt)
        {
            // Cell indices outside 0..LC-1 are ignored without notice.
            if (cellIdx < 0 || cellIdx >= m_model.Grid.LC)
                return;

            if (value < m_ValidMin)
                value = m_ValidMin;

            // Single class and single layer: only the parameter's own slot is written.
            if (m_NC == 1 && m_NK == 1)
            {
                m_model.WQModule.SD.SD[m_posIC][cellIdx][0] = value;
            }
            else if (m_NC == 1 && m_NK > 1)
            {
                // Two layers: lyrOpt 1 writes the first slot, lyrOpt 2 the next slot, and any
                // other value writes both. For SM_NH4 (offset 18), lyrOpt 2 writes slot 19.
                if (lyrOpt == 1)
                {
                    m_model.WQModule.SD.SD[m_posIC][cellIdx][0] = value;
                }
                else if (lyrOpt == 2)
                {
                    m_model.WQModule.SD.SD[m_posIC + 1][cellIdx][0] = value;
                }
                else
                {
                    m_model.WQModule.SD.SD[m_posIC][cellIdx][0] = value;
                    m_model.WQModule.SD.SD[m_posIC + 1][cellIdx][0] = value;
                }
            }
            else if (m_NC == 3)
            {
                // Valid classes are 1..3. For SMPOC (offset 6), clsOpt 3 writes slot 8. Class 0 or
                // an out-of-range class shows a message and writes nothing.
                if (clsOpt > 0 && clsOpt <= m_NC)
                    m_model.WQModule.SD.SD[m_posIC + clsOpt - 1][cellIdx][0] = value;
                else
                    MessageBox.Show("Incorrect class option.");
            }
        }

        /// <summary>
        /// Copies initial conditions into a [class][cell][1] array. A null cellIdx means every grid
        /// cell in order 0..LC-1.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            int cnt = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            float[][][] results = ArrayResize.New<float>(m_NC, cnt, 1);
            float[][][] values = m_model.WQModule.SD.SD;
            
            for (int cls = 0; cls < m_NC; cls++)
            {
                for (int icell = 0; icell < cnt; icell++)
                {
                    int cellidx = cellIdx == null ? icell : cellIdx[icell];
                    // Each class reads its own slot, m_posIC + cls, at the requested cell index.
                    results[cls][icell][0] = values[m_posIC + cls][cellidx][0];
                }
            }
            return results;
        }

        /// <summary>
        /// Returns data shaped [class][cell][1], or null when the requested step is beyond the
        /// stored results.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] results = null;
            // A non-negative time is turned into the nearest result index. A negative time keeps
            // the caller's timeIdx unchanged.
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag); // find closest result time

            // With no output available, the index becomes -1 and is then treated as index 0, the
            // initial condition.
            if (timeIdx < 0) //ic
                timeIdx = 0;

            // Index 0, or output that is not yet ready, falls through to the initial conditions.
            if (timeIdx > 0 && m_model.Results.IsOutputSDReady )
            {
                // A step past the last snapshot is reported to the user, and null tells callers to
                // stop.
                if (timeIdx > m_out.SnapShots)
                {
                    // Time is counted in days from the model's base date.
                    DateTime time0 = m_model.Timing.DateBase.AddDays(time);
                    if (time < 0)
                        MessageBox.Show(string.Format("The sediment diagenesis results do not include time step {0}.", timeIdx));
                    else
                        MessageBox.Show(string.Format("The sediment diagenesis results do not include time step at [{0}].", time0.ToString("yyyy/MM/dd HH:mm:ss")));
                    return null;
                }
                // Reads all classes of this parameter, by its ID, for the selected cells at this
                // snapshot.
                results = m_out.ReadData(ID, timeIdx, cellIdx);
            }
            else
            {
                results = GetIC(cellIdx);
            }
            return results;
        }

        /// <summary>
        /// Reduces all classes to one row of per-cell values, returned as a single-element array of
        /// arrays.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // The same index lookup that GetValues does. GetValues receives the original time as
            // well and repeats the lookup when time is non-negative.
            if (time >= 0)
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag); // find closest result time
            if (timeIdx < 0)
                timeIdx = 0;

            int nc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] wqdata = GetValues(time, timeIdx, cellIdx);
            if (wqdata == null)
                return null;

            float[] results = new float[nc];
            // Called for its side effect of refreshing m_layername, which BuildLayer2DH uses
            // later.
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);

            // Class option 0 sums every class per cell. For example, classes 1.0, 2.0 and 0.5 give
            // 3.5.
            if (lyrOpts.ClassOption == 0)
            {
                for (int j = 0; j < nc; j++)
                {
                    for (int i = 0; i < m_NC; i++)
                    {
                        results[j] += wqdata[i][j][0];
                    }
                }
            }
            else
            {
                // Class option k selects class k-1. A negative option would select the first
                // class.
                int clsidx = lyrOpts.ClassOption > 0 ? lyrOpts.ClassOption - 1 : 0;
                for (int j = 0; j < nc; j++)
                {
                    results[j] = wqdata[clsidx][j][0];
                }
            }

            return new float[][] { results };
        }

        /// <summary>
        /// Lets the base build the layer, then renames it from m_layername. A name the user
        /// changed, or an empty stored name, is left alone.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer != null)
            {
                if (!layer.IsUserChanged && !string.IsNullOrEmpty(m_layername))
                    layer.Name = m_layername;

            }
        }

        /// <summary>
        /// Builds a [cell][time][1] series, cell-major unlike GetValues, from one plan-view read
        /// per step. timeIdxEnd is passed by reference so the caller learns where the series
        /// actually ended.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            // Class options outside 0..m_NC give no series.
            if (lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > m_NC)
                return null;

            float[][][] results = null;
            double[] times = m_model.GetTimes(ID);
            // Caps the end index at the last stored time. nt counts both ends, so begin 2 and end
            // 5 give 4 steps.
            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            int nt = timeIdxEnd - timeIdxBegin + 1;
            int nc = cellIdx.Length;
            int timeIdx;
            float[][] data = null;

            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            // Start and end times used only for progress text. Without stored times, the model's
            // begin and end times are used.
            double time1 = times == null ? m_model.Timing.TBEGIN : times[timeIdxBegin];
            double time2 = times == null ? m_model.Timing.TEND : times[timeIdxEnd];

            ArrayResize.Resize3D(ref results, nc, nt, 1);

            // Records whether the output was already open, so that only a file opened here is
            // closed afterwards.
            bool isOpened = m_out != null && m_out.IsOpened;
            if (m_out != null && !isOpened)
                m_out.Open(false);
            if (m_diag != null)
                m_diag.Reset(nt);

            // Clears the escape flag left by any earlier loop before checking for a user cancel.
            Utilities.isEscape = false;
            for (int i = 0; i < nt; i++)
            {
                timeIdx = timeIdxBegin + i;
                // On cancel, timeIdxEnd is moved back to the last completed step. The array keeps
                // its full size, so the steps that were not read stay at zero.
                if (Utilities.AskToESC() || Utilities.isEscape)
                {
                    nt = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                // plan view values so that time varying layer averaging methods can be respected
                data = GetPlanViewValues(-1, timeIdx, lyrOpts, cellIdx);

                // A missing step, for example one beyond the snapshots, ends the series the same
                // way a cancel does.
                if (data == null)
                {
                    nt = i;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                for (int icell = 0; icell < nc; icell++)
                {
                    // Plan-view data holds a single row, indexed by cell.
                    results[icell][i][0] = data[0][icell];
                }
                if (m_diag != null) m_diag.UpdateText(nt, i, time1, time2, true);
            }
            // Closes the output only if this method opened it.
            if (m_out != null && !isOpened)
                m_out.Close();
            return results;
        }

        /// <summary>
        /// Builds the display name. clsOpt 0 with three classes gives "Sum of SMPON", and clsOpt 2
        /// gives "SMPON: C2".
        /// </summary>
        public void GetLayerName(int clsOpt, int lyrOpt)
        {
            if (clsOpt == 0)
                m_layername = m_NC > 1 ? string.Format("Sum of {0}", Name) : Name;
            else
                m_layername = clsOpt > 0 ? string.Format("{0}: C{1}", Name, clsOpt) : Name;

            // The layer suffix is added only when there are two layers. With lyrOpt 1, SM_NH4
            // becomes "SM_NH4 Top Layer". Any option other than 0 to 2 adds no suffix.
            if (m_NK > 1)
            {
                if (lyrOpt == 0) m_layername = string.Format("{0} Avg. Layer", m_layername);
                else if (lyrOpt == 1) m_layername = string.Format("{0} Top Layer", m_layername);
                else if (lyrOpt == 2) m_layername = string.Format("{0} Bottom Layer", m_layername);
            }
        }

        /// <summary>
        /// Returns the display name and also overwrites m_layername as a side effect.
        /// </summary>
        public string NameWithLayer(int clsOpt, int lyrOpt)
        {
            GetLayerName(clsOpt, lyrOpt);
            return m_layername;
        }
    }

    /// <summary>
    /// Three classes in slots 0 to 2.
    /// </summary>
    public class SD_SMPON : SedimentDiagenesis
    {
        public SD_SMPON(Model model)
            : base(model, Parameters.SD_SMPON)
        {
            Name = "SMPON";
            // Gives this parameter a display name before any plan-view read. The other subclasses
            // start with an empty name, so BuildLayer2DH leaves their layer name alone until
            // GetLayerName has run.
            m_layername = Name;
            Desc = "Bed Particulate Organic Nitrogen";
            Abbr = "Org_N";
            m_posIC = 0;
            m_NC = 3;
        }
    }

    /// <summary>
    /// Three classes in slots 3 to 5.
    /// </summary>
    public class SD_SMPOP : SedimentDiagenesis
    {
        public SD_SMPOP(Model model)
            : base(model, Parameters.SD_SMPOP)
        {
            Name = "SMPOP";
            Desc = "Bed Particulate Organic phosphorus";
            Abbr = "Org_P";
            m_posIC = 3;
            m_NC = 3;
        }
    }

    /// <summary>
    /// Three classes in slots 6 to 8.
    /// </summary>
    public class SD_SMPOC : SedimentDiagenesis
    {
        public SD_SMPOC(Model model)
            : base(model, Parameters.SD_SMPOC)
        {
            Name = "SMPOC";
            Desc = "Bed Particulate Organic Carbon";
            Abbr = "Org_C";
            m_posIC = 6;
            m_NC = 3;
        }
    }

    /// <summary>
    /// Three classes in slots 9 to 11, measured in flux units rather than density units.
    /// </summary>
    public class SD_SMDFN : SedimentDiagenesis
    {
        public SD_SMDFN(Model model)
            : base(model, Parameters.SD_SMDFN)
        {
            Name = "SMDFN";
            Desc = "Sum of Particulate Organic Nitrogen Fluxes";
            Abbr = "DFX_N";
            m_posIC = 9;
            m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() };
            m_NC = 3;
        }
    }
   
    /// <summary>
    /// Three classes in slots 12 to 14, in flux units.
    /// </summary>
    public class SD_SMDFP : SedimentDiagenesis
    {
        public SD_SMDFP(Model model)
            : base(model, Parameters.SD_SMDFP)
        {
            Name = "SMDFP";
            Desc = "Sum of Particulate Organic Phosphorous Fluxes";
            Abbr = "DFX_P";
            m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() };
            m_posIC = 12;
            m_NC = 3;
        }
    }

    /// <summary>
    /// Three classes in slots 15 to 17, in flux units.
    /// </summary>
    public class SD_SMDFC : SedimentDiagenesis
    {
        public SD_SMDFC(Model model)
            : base(model, Parameters.SD_SMDFC)
        {
            Name = "SMDFC";
            Desc = "Sum of Particulate Organic Carbon Fluxes";
            Abbr = "DFX_C";
            m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() };
            m_posIC = 15;
            m_NC = 3;
        }
    }

    /// <summary>
    /// A single value in slot 18, which is also the first slot of SM_NH4.
    /// </summary>
    public class SD_SM1NH4 : SedimentDiagenesis
    {
        public SD_SM1NH4(Model model)
            : base(model, Parameters.SD_SM1NH4)
        {
            Name = "SM1NH4";
            Desc = "Flux of Ammonium from Sediment Layer 1";
            Abbr = "NH4_L1";
            m_posIC = 18;
            m_NC = 1;
        }
    }

    /// <summary>
    /// A single value in slot 19, which is also the second slot of SM_NH4.
    /// </summary>
    public class SD_SM2NH4 : SedimentDiagenesis
    {
        public SD_SM2NH4(Model model)
            : base(model, Parameters.SD_SM2NH4)
        {
            Name = "SM2NH4";
            Desc = "Flux of Ammonium from Sediment Layer 2";
            Abbr = "NH4_L2";
            m_posIC = 19;
            Group = Group.SedimentDiagenesis;
            m_NC = 1;
        }
    }

    /// <summary>
    /// Covers slots 18 and 19, shared with the layer-1 and layer-2 ammonium parameters. Two layers
    /// turn on the layer suffix in names and two-slot writes of initial values.
    /// </summary>
    public class SD_SM_NH4 : SedimentDiagenesis
    {
        public SD_SM_NH4(Model model)
            : base(model, Parameters.SD_SM_NH4)
        {
            Name = "SM_NH4";
            Desc = "Flux of Ammonium from Sediment Layers 1&2";
            Abbr = "NH4_Bed";
            m_posIC = 18;
            m_NC = 1;
            m_NK = 2;
        }

        /// <summary>
        /// Reads the layer-1 and layer-2 ammonium parameters instead of its own output. Layer
        /// option 0 averages them, 1 takes layer 1 and 2 takes layer 2. Any other option returns a
        /// row of zeros.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int nc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] results = ArrayResize.New<float>(1, nc);
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);

            if (lyrOpts.LayerOption == 0) // Avg.
            {
                // The model must return these exact types for these IDs, or the casts throw.
                var sm1nh4 = (SD_SM1NH4)m_model.GetParameter(Parameters.SD_SM1NH4);
                var sm2nh4 = (SD_SM2NH4)m_model.GetParameter(Parameters.SD_SM2NH4);
                float[][][] wqdata1 = sm1nh4.GetValues(time, timeIdx, cellIdx);
                float[][][] wqdata2 = sm2nh4.GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null || wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    // Plain mean of the two layers. For example, 0.4 and 0.2 give 0.3.
                    results[0][i] = (wqdata1[0][i][0] + wqdata2[0][i][0]) / 2;
                }
            }
            else if (lyrOpts.LayerOption == 1) // Tops
            {
                // Layer 1 only. A null result from the sibling, such as a step past the snapshots,
                // is passed on as null.
                float[][][] wqdata1 = ((SD_SM1NH4)m_model.GetParameter(Parameters.SD_SM1NH4)).GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata1[0][i][0];
                }
            }
            else if (lyrOpts.LayerOption == 2) // Bottoms
            {
                // Layer 2 only.
                float[][][] wqdata2 = ((SD_SM2NH4)m_model.GetParameter(Parameters.SD_SM2NH4)).GetValues(time, timeIdx, cellIdx);
                if (wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata2[0][i][0];
                }
            }
            return results;
        }
    }

    /// <summary>
    /// A single value in slot 20.
    /// </summary>
    public class SD_SM1NO3 : SedimentDiagenesis
    {
        public SD_SM1NO3(Model model)
            : base(model, Parameters.SD_SM1NO3)
        {
            Name = "SM1NO3";
            Desc = "Flux of NO3+NO2 from Sediment Layer 1";
            Abbr = "NO3_L1";
            m_posIC = 20;
            m_NC = 1;
            m_NK = 1;
        }
    }

    /// <summary>
    /// A single value in slot 21.
    /// </summary>
    public class SD_SM2NO3 : SedimentDiagenesis
    {
        public SD_SM2NO3(Model model)
            : base(model, Parameters.SD_SM2NO3)
        {
            Name = "SM2NO3";
            Desc = "Flux of NO+NO2 from Sediment Layer 2";
            Abbr = "NO3_L2";
            m_posIC = 21;
            m_NC = 1;
            m_NK = 1;
        }
    }

    /// <summary>
    /// Covers slots 20 and 21, shared with the two nitrate layer parameters.
    /// </summary>
    public class SD_SM_NO3 : SedimentDiagenesis
    {
        public SD_SM_NO3(Model model)
            : base(model, Parameters.SD_SM_NO3)
        {
            Name = "SM_NO3";
            Desc = "Flux of NO3+NO2 from Sediment Layers 1&2";
            Abbr = "NO3_Bed";
            m_posIC = 20;
            m_NC = 1;
            m_NK = 2;
        }

        /// <summary>
        /// Same reduction as the ammonium version, using the layer-1 and layer-2 nitrate
        /// parameters.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int nc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] results = ArrayResize.New<float>(1, nc);
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);

            if (lyrOpts.LayerOption == 0) // Avg.
            {
                SD_SM1NO3 sm1no3 = ((SD_SM1NO3)m_model.GetParameter(Parameters.SD_SM1NO3));
                SD_SM2NO3 sm2no3 = (SD_SM2NO3)m_model.GetParameter(Parameters.SD_SM2NO3);
                float[][][] wqdata1 = sm1no3.GetValues(time, timeIdx, cellIdx);
                float[][][] wqdata2 = sm2no3.GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null || wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    // Mean of the two layers for each cell.
                    results[0][i] = (wqdata1[0][i][0] + wqdata2[0][i][0]) / 2;
                }
            }
            else if (lyrOpts.LayerOption == 1) // Tops
            {
                float[][][] wqdata1 = ((SD_SM1NO3)m_model.GetParameter(Parameters.SD_SM1NO3)).GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata1[0][i][0];
                }
            }
            else if (lyrOpts.LayerOption == 2) // Bottoms
            {
                float[][][] wqdata2 = ((SD_SM2NO3)m_model.GetParameter(Parameters.SD_SM2NO3)).GetValues(time, timeIdx, cellIdx);
                if (wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata2[0][i][0];
                }
            }
            return results;
        }
    }

    
    /// <summary>
    /// A single value in slot 22.
    /// </summary>
    public class SD_SM1PO4 : SedimentDiagenesis
    {
        public SD_SM1PO4(Model model)
            : base(model, Parameters.SD_SM1PO4)
        {
            Name = "SM1PO4";
            Desc = "Flux of PO4 from Sediment Layer 1";
            Abbr = "PO4_L1";
            m_posIC = 22;
            m_NC = 1;
            m_NK = 1;
        }
    }

    /// <summary>
    /// A single value in slot 23.
    /// </summary>
    public class SD_SM2PO4 : SedimentDiagenesis
    {
        public SD_SM2PO4(Model model)
            : base(model, Parameters.SD_SM2PO4)
        {
            Name = "SM2PO4";
            Desc = "Flux of PO4 from Sediment Layer 2";
            Abbr = "PO4_L2";
            m_posIC = 23;
            m_NC = 1;
            m_NK = 1;
        }
    }
    /// <summary>
    /// Covers slots 22 and 23, shared with the two phosphate layer parameters.
    /// </summary>
    public class SD_SM_PO4 : SedimentDiagenesis
    {
        public SD_SM_PO4(Model model)
            : base(model, Parameters.SD_SM_PO4)
        {
            Name = "SM_PO4";
            Desc = "Flux of PO4 from Sediment Layers 1&2";
            Abbr = "PO4_Bed";
            m_posIC = 22;
            m_NC = 1;
            m_NK = 2;
        }

        /// <summary>
        /// Same reduction as the ammonium version, using the layer-1 and layer-2 phosphate
        /// parameters.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int nc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] results = ArrayResize.New<float>(1, nc);
            GetLayerName(lyrOpts.ClassOption, lyrOpts.LayerOption);

            if (lyrOpts.LayerOption == 0) // Avg.
            {
                var sm1po4 = (SD_SM1PO4)m_model.GetParameter(Parameters.SD_SM1PO4);
                var sm2po4 = (SD_SM2PO4)m_model.GetParameter(Parameters.SD_SM2PO4);
                float[][][] wqdata1 = sm1po4.GetValues(time, timeIdx, cellIdx);
                float[][][] wqdata2 = sm2po4.GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null || wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    // Mean of the two layers for each cell.
                    results[0][i] = (wqdata1[0][i][0] + wqdata2[0][i][0]) / 2;
                }
            }
            else if (lyrOpts.LayerOption == 1) // Tops
            {
                var wqdata1 = ((SD_SM1PO4)m_model.GetParameter(Parameters.SD_SM1PO4)).GetValues(time, timeIdx, cellIdx);
                if (wqdata1 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata1[0][i][0];
                }
            }
            else if (lyrOpts.LayerOption == 2) // Bottoms
            {
                var wqdata2 = ((SD_SM2PO4)m_model.GetParameter(Parameters.SD_SM2PO4)).GetValues(time, timeIdx, cellIdx);
                if (wqdata2 == null)
                    return null;

                for (int i = 0; i < nc; i++)
                {
                    results[0][i] = wqdata2[0][i][0];
                }
            }
            return results;
        }
    }

    /// <summary>
    /// A single value in slot 24.
    /// </summary>
    public class SD_SM1H2S : SedimentDiagenesis
    {
        public SD_SM1H2S(Model model)
            : base(model, Parameters.SD_SM1H2S)
        {
            Name = "SM1H2S";
            Desc = "Flux of HS-+H2S from Sediment Layer 1";
            Abbr = "H2S_L1";
            m_posIC = 24;
            m_NC = 1;
            m_NK = 1;
        }
    }

    /// <summary>
    /// A single value in slot 25.
    /// </summary>
    public class SD_SM2H2S : SedimentDiagenesis
    {
        public SD_SM2H2S(Model model)
            : base(model, Parameters.SD_SM2H2S)
        {
            Name = "SM2H2S";
            Desc = "Flux of HS-+H2S from Sediment Layer 2";
            Abbr = "H2S_L2";
            m_posIC = 25;
            m_NC = 1;
            m_NK = 1;
        }
    }

}
