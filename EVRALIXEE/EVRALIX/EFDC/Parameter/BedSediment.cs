/*
 * Base class for bed sediment parameters. The constructor picks one results source: the ZLJ bed
 * output when ZLJ sediment is on and its output is ready, otherwise the original bed output,
 * otherwise water-column output with a single layer. Every reader branches on the same flags to
 * cast m_out and read from it, and a time index of 0 or no output falls back to initial
 * conditions. Plan views combine bed top, layer thickness and values through VerticalAggregation
 * before reducing by sediment class; time series do the same for each cell at each step.
 * ProcessData masks cells by bed mass and bed top, and BuildLayer2DH fills and names an EE_Surface
 * layer.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    public class BedSediment : Parameter
    {
        /// <summary>
        /// Class counts are zero when the matching sediment type is off, so m_NC counts only active
        /// classes.
        /// </summary>
        protected int m_NSED;
        protected int m_NSND;
        public BedSediment(Model model, Parameters id) : base(model, id)
        {
            Abbr = "";
            this.Group = Group.SedimentBed;

            m_NSED = m_model.IsCohesiveOn ? model.NSED : 0;
            m_NSND = m_model.IsNoncohesiveOn ? model.NSND : 0;
            m_NC = m_NSED + m_NSND;
            m_NK = model.KB;


            // These water-column outputs are the default and stay in place with m_NK = KB when no
            // bed output is ready.
            m_out = model.Results.OutputWC;
            m_outHF = model.Results.OutputHFWC;
            m_prefixNameHF = ResourcesText.GetStringEx("HF_BEDWC_PREFIX_NAME");
            if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                m_out = m_model.Results.OutputBedZLJ;
                // Version 102 of the ZLJ output stores one bed layer; other versions store KB
                // layers.
                this.m_NK = m_out.Version == 102 ? 1 : m_model.KB;
                SedOrigModule sedModule = m_model.SedORG;
                SedimentBed sedBed = m_model.SedimentBed;
                // A negative SEDVDRD counts as unset and is derived from porosity as BEDPORC / (1
                // - BEDPORC); porosity 0.4 gives 0.4 / 0.6 ≈ 0.667.
                if (sedModule.SEDVDRD < 0 && sedBed.BEDPORC > 0)
                {
                    sedModule.SEDVDRD = sedBed.BEDPORC / (1 - sedBed.BEDPORC);
                }
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                m_out = m_model.Results.OutputBedORG;
            }
            else if (m_model.Results.IsOutputWCReady)
            {
                // Water-column output carries a single bed value per cell, so the layer count
                // drops to 1.
                m_NK = 1;
                m_out = m_model.Results.OutputWC;
            }

            m_ValidMin = 0;
            this.m_3D = m_model.SedimentModule.IsSedZLJ ? View3DType.VolumeZLJ : View3DType.VolumeBed;

            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;

        }

        /// <summary>
        /// The base has no initial values, so any initial-condition read returns null unless a
        /// subclass overrides this.
        /// </summary>
        public override float[][][] GetIC(int[] cellIdx = null)
        {
            return null;
        }

        public override void SetIC(float[][][] values)
        {

        }

        /// <summary>
        /// Returns the top bed layer index per listed cell, or for all LC cells when cellIdx is
        /// null. A time of 0 or more is first turned into an output index. Index 0, an unresolved
        /// index (-1) or no output reads TopLayerIC instead.
        /// </summary>
        public int[] GetBedTop(double time, int timeIdx, int[] cellIdx = null)
        {
            int cellId;
            int L = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            // calc timeidx
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            int[] top = new int[L];
            if (timeIdx <= 0 || m_out == null)
            {
                for (int i = 0; i < L; i++)
                {
                    cellId = cellIdx == null ? i : cellIdx[i];
                    top[i] = m_model.SedimentModule.TopLayerIC[cellId];
                }
            }
            else if (timeIdx > 0)
            {
                float[][][] data = null;
                // Tries the sources in the same order as the constructor, so the cast matches the
                // object stored in m_out.
                if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
                {
                    data = ((OutputBedZLJ)m_out).ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
                }
                else if (m_model.Results.IsOutputBedReady)
                {
                    data = ((OutputBedOrg)m_out).ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
                }
                else if (m_model.Results.IsOutputWCReady)
                {
                    data = m_out.ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
                }

                if (data != null)
                {
                    for (int i = 0; i < L; i++)
                    {
                        // Reads class 0, layer 0 of each cell and truncates it to an int layer
                        // index.
                        top[i] = (int)data[0][i][0];
                    }
                }
                else
                {
                    // When no reader matched or the read gave null, the initial top layers are
                    // used instead of failing.
                    for (int i = 0; i < L; i++)
                    {
                        cellId = cellIdx == null ? i : cellIdx[i];
                        top[i] = m_model.SedimentModule.TopLayerIC[cellId];
                    }
                }
            }

            return top;
        }

        /// <summary>
        /// Returns [class][cell][layer] values. A non-null cellIdx is routed to GetCellValues
        /// first, so the branches below only ever run for the whole grid.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            // An unresolved time (-1) is treated as the initial state.
            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            if (cellIdx != null)
            {
                return GetCellValues(time, timeIdx, cellIdx);
            }

            float[][][] value = null;
            if (timeIdx <= 0 || m_out == null)
            {
                value = GetIC(cellIdx);
            }
            else if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                value = ((OutputBedZLJ)m_out).ReadData(this.ID, timeIdx, cellIdx);
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                value = ((OutputBedOrg)m_out).ReadData(this.ID, timeIdx, cellIdx);
            }
            else if (m_model.Results.IsOutputWCReady)
            {
                value = ((OutputWC)m_out).ReadBedOut(this.ID, timeIdx, cellIdx);
            }

            return value;
        }

        /// <summary>
        /// Reads all classes and layers, then keeps the first row of the class reduction chosen by
        /// lyrOpts.ClassOption.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            float[][][] value = GetValues(time, timeIdx, cellIdx);
            return GetClassValues(value, lyrOpts.ClassOption, cellIdx)[0];
        }

        /// <summary>
        /// Reads bed top, layer thickness and values for the same time, reduces them over layers by
        /// LayerOption and Level, then over classes by ClassOption. It returns null when no values
        /// exist.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            if (timeIdx < 0)
            {
                timeIdx = 0;
            }

            float[][] top;

            // The time is passed on, so GetBedTop resolves the index again from it.
            int[] Top = this.GetBedTop(time, timeIdx, cellIdx);
            float[][][] value = GetValues(time, timeIdx, cellIdx);
            if (value == null)
            {
                return null;
            }

            if (timeIdx <= 0 || m_out == null)
            {
                // The initial thickness is indexed over the whole grid, so the listed cells are
                // picked out to follow cellIdx like Top and value.
                top = cellIdx == null ? m_model.SedimentModule.ThicknessIC
                    : cellIdx.Select(c => m_model.SedimentModule.ThicknessIC[c]).ToArray();
            }
            else
            {
                // Thickness comes from the output as class row 0, indexed [cell][layer].
                top = m_out.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx)[0];
            }


            float[][] data = VerticalAggregation.AggregationBed(m_model, lyrOpts.LayerOption, lyrOpts.Level,
              Top, top, value, cellIdx);
            return GetClassValues(data, lyrOpts.ClassOption, cellIdx);

        }

        /// <summary>
        /// Sets a cell to NaN in every row when its bed mass is negative or NaN, or, outside ZLJ,
        /// when the requested layer lies above the cell's top layer. Rows of data must follow
        /// cellIdx, because mass and top are read with it.
        /// </summary>
        public void ProcessData(float[][] data, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (data == null)
            {
                return;
            }

            BedSedimentMass mass = (BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass);
            int clsOpt = lyrOpts.ClassOption;
            // Bed mass is read as a class total. The caller's class option is put back at the end
            // and on the early return below.
            lyrOpts.ClassOption = 0;
            float[][] values = mass.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
            if (values == null)
            {
                lyrOpts.ClassOption = clsOpt;
                return;
            }
            float[] mval = values[0];
            int[] top = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    // !(mval >= 0) also catches NaN mass. Example: LayerOption 3 with top layer 2
                    // masks the cell in non-ZLJ runs.
                    if (!(mval[j] >= 0) || (lyrOpts.LayerOption > top[j] && !m_model.SedimentModule.IsSedZLJ))
                    {
                        data[i][j] = float.NaN;
                    }
                }
            }
            lyrOpts.ClassOption = clsOpt;
        }

        /// <summary>
        /// Allocates a zeroed [class][cell][layer] array, then replaces it with initial conditions
        /// for index 0 or below, or with the cell read of the active source. The zeroed array is
        /// returned only when no source flag is set.
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (time >= 0)
            {
                timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            }

            int L = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] value = null;
            ArrayResize.Resize3D<float>(ref value, m_NC, L, m_NK);
            if (timeIdx <= 0)
            {
                value = GetIC(cellIdx);
            }
            else if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                value = ((OutputBedZLJ)m_out).ReadCellBedOut(ID, timeIdx, cellIdx);
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                value = ((OutputBedOrg)m_out).ReadCellData(ID, timeIdx, cellIdx);
            }
            else if (m_model.Results.IsOutputWCReady)
            {
                value = ((OutputWC)m_out).ReadCellData(ID, timeIdx, cellIdx);
            }
            return value;
        }

        /// <summary>
        /// Builds a [cell][step] series. Each step reads cell values, aggregates them over layers
        /// and then over classes, and stores that row for each cell. A step with no data closes the
        /// output and returns null for the whole series.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            double[] times = m_model.GetTimes(ID, false);
            float[][][] value = null;

            // Clamps the end to the last stored time for this parameter, as in the atmospheric
            // series.
            timeIdxEnd = times == null ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);
            int K = timeIdxEnd - timeIdxBegin + 1;
            int L = cellIdx.Length;
            int timeIdx;
            float[][][] data = null;

            int[] bedTop = null;
            float[][] bedThick = null;

            ArrayResize.Resize3D<float>(ref value, L, K, 3);

            bool isInputOpened = m_out == null ? false : m_out.IsOpened;
            if (m_out != null && !isInputOpened)
            {
                // open
                m_out.Open(false);
            }

            if (m_diag != null)
            {
                m_diag.Reset(K);
            }

            Utilities.isEscape = false;
            double time;
            double t1 = m_model.Timing.TEND;
            for (int k = 0; k < K; k++)
            {
                timeIdx = timeIdxBegin + k;
                if (Utilities.AskToESC("Do you want to cancel loading the time series?") || Utilities.isEscape)
                {
                    K = k;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                time = times == null ? m_model.Timing.TBEGIN : times[timeIdx];
                // Bed top is read only for layer options 0 and -2 and thickness only for 0, -5 and
                // -6; otherwise null, or the previous step's array, is passed to the aggregation.
                if (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -2)
                {
                    bedTop = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);
                }
                if (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -5 || lyrOpts.LayerOption == -6)
                {
                    bedThick = ((BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick)).GetCellValues(time, timeIdx, cellIdx)[0];
                }
                // A time of -1 skips the time lookup, so the step's index is used as is.
                data = GetCellValues(-1, timeIdx, cellIdx);
                if (data == null)
                {
                    // close
                    if (m_out != null && !isInputOpened)
                    {
                        m_out.Close();
                    }
                    return null;
                }

                float[][][] datalyr = VerticalAggregation.AggregationBedByLayer(m_model, lyrOpts.LayerOption, lyrOpts.Level
                    , bedTop, data, bedThick, cellIdx);
                float[][] dataCls = VerticalAggregation.AggregationByClass(m_model, datalyr, lyrOpts.ClassOption, 1, cellIdx);
                for (int i = 0; i < L; i++)
                {
                    value[i][k] = dataCls[i];
                }

                if (m_diag != null)
                {
                    m_diag.UpdateText(K, k, time, t1, true);
                }
            }

            if (m_out != null && !isInputOpened)
            {
                // close
                m_out.Close();
            }

            return value;
        }

        /// <summary>
        /// Names the layer from the parameter name, the class and a layer suffix, and also sets its
        /// class option. Layers renamed by the user are left alone.
        /// </summary>
        private void UpdateLayerName(ref EFDC_Layer layer, double time, int clsOpt, int lyrOpt, object level)
        {
            if (layer == null)
            {
                return;
            }
            if (layer.IsUserChanged)
            {
                return;
            }
            var name = this.Name;
            var cls = clsOpt;
            bool isDepositChg = false;
            switch (this.ID)
            {
                case Parameters.Bed_Top:
                    // Classless parameters get cls = -1, so neither class prefix applies and the
                    // layer records -1 as its class option.
                    cls = -1;
                    // Top, change and map names also skip every layer suffix below.
                    isDepositChg = true;
                    layer.Format = "F0";
                    break;
                case Parameters.Bed_Change:
                case Parameters.Bed_Map:
                    cls = -1;
                    isDepositChg = true;
                    break;
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_D50:
                case Parameters.Bed_Thick:
                    cls = -1;
                    break;
            }
            if (cls == 0)
            {
                name = ResourcesText.GetStringEx("common_tocalsediments") + name;
            }
            else if (cls > 0)
            {
                // Class numbers are 1-based, so class cls names entry cls - 1.
                name = Name + ResourcesText.GetStringEx("HF_BEDWC_PREFIX_NAME") + cls.ToString() + " " + m_model.SedimentModule.Classes[cls - 1].Name;
            }
            if (!isDepositChg)
            {
                // A layer number from 1 to m_NK is named directly. The negative codes add fixed
                // suffixes, and -6, -7 and -8 use Level, but only when it is set.
                if (lyrOpt > 0 && lyrOpt <= m_NK)
                {
                    name += string.Format(ResourcesText.GetStringEx("HF_BEDWC_LAYER_NAME"), lyrOpt);
                }
                else if (lyrOpt == -3)
                {
                    name += ResourcesText.GetStringEx("common_sediment");
                }
                else if (lyrOpt == 0)
                {
                    name += ResourcesText.GetStringEx("common_top");
                }
                else if (lyrOpt == -2)
                {
                    name += ResourcesText.GetStringEx("common_bottom");
                }
                else if (lyrOpt == -6 && level != null)
                {
                    name += String.Format(ResourcesText.GetStringEx("FIELD_NAME_CELL_VALUE"), level.ToString());
                }
                else if (lyrOpt == -8 && level != null)
                {
                    name += String.Format(ResourcesText.GetStringEx("HF_BEDWC_LAYER_NAME"), level.ToString());
                }
                else if (lyrOpt == -7 && level != null)
                {
                    name += String.Format(ResourcesText.GetStringEx("common_tocalsediments") + "{0}", level.ToString());
                }
            }


            layer.Name = name;
            layer.ClassOption = cls;
        }

        /// <summary>
        /// Does nothing when plan view is not enabled. The layer is created or updated only when
        /// values exist, but naming is always tried, and it returns at once on a null layer.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            if ((ViewOpt & VIEW_2DH) == 0)
            {
                return;
            }
            // The layer and class options are kept on the instance as well as on the layer.
            this.m_lyrOpt = lyrOpts.LayerOption;
            this.m_clsOpt = lyrOpts.ClassOption;
            float[][] values = GetPlanViewValues(time, timeIdx, lyrOpts);
            if (values != null)
            {
                if (layer == null)
                {
                    // A new surface is hooked to UpdateLayerData2DH so that it can load data again
                    // later.
                    layer = new EE_Surface(0, m_model, this, null, true, View3DType.None);
                    ((EE_Surface)layer).DataLoading += UpdateLayerData2DH;
                }
                layer.Level = lyrOpts.Level;
                layer.Parameter = this;
                layer.Group = this.Group;
                layer.LayerOption = lyrOpts.LayerOption;
                layer.ClassOption = lyrOpts.ClassOption;
                layer.TimeIdx = timeIdx;
                layer.Time = time;
                (layer as EE_Surface).Update2DH(values[0]);
            }

            UpdateLayerName(ref layer, time, lyrOpts.ClassOption, lyrOpts.LayerOption, lyrOpts.Level);
        }

    }
}
