/*
 * Turns Lagrangian drifter records into per-cell oil values for display: count, thickness, volume
 * per area, areal weight, volume or density, chosen by the parameter id. GetValues reads the
 * initial drifter setup from the LPT module through GetIC when timeIdx is 0, and otherwise reads
 * positions from GetData and sums them through GetOilData. GetLayeredValues also fills the Layers
 * field with each cell's vertical layer, which the 2DV build passes on to its layer. Each build
 * returns early unless its view flag is set, then creates or reuses a surface layer and pushes the
 * values into it.
 */
namespace EVRALIX.EFDC.Parameter
{
    using System;
    using System.Collections.Generic;
    using OpenTK.Graphics.OpenGL;
    using System.Drawing;

    public class OilParams : LagrangianParticleTracking
    {
        /// <summary>
        /// Per-slot layer numbers from the last GetLayeredValues call that had drifter data;
        /// BuildLayer2DV fills this field and hands it to the oil layer as InLayers.
        /// </summary>
        public int[] Layers = null;
        public OilParams(Model model, Parameters id)
            : base(model, id)
        {
            Group = Group.LPT;
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Linear search that sets loc to the first index holding testVal, or to -1 with false when
        /// none does. It maps a 0-based grid cell to its slot in a caller's cellIdx subset; for
        /// example, 7 in {3, 7, 9} gives loc 1.
        /// </summary>
        bool FindCell(int testVal, int[] array, out int loc)
        {
            loc = -1;
            for (int i = 0; i < array.Length; i++)
                if (testVal == array[i])
                {
                    loc = i;
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Sums drifter contributions into one slot per grid cell, or per cellIdx entry when a
        /// subset is given. Each slot starts as NaN and becomes 0 at its first valid drifter, so
        /// cells with no drifter stay NaN. Drifter ID and L[0] are 1-based and are made 0-based
        /// here. The Volume field is refilled with raw drifter volume per slot whatever parId is.
        /// </summary>
        public float[] GetOilData(Model model, int timeOpt, List<DrifterPosition>[] driftersData, Parameters parId, int[] cellIdx = null)
        {
            int LC = model.Grid.LC;
            int counter = 0;
            int GVNT = 0;
            int total = cellIdx == null ? LC : cellIdx.Length;
            float[] ret = new float[total];
            Volume = new float[total];
            int timeIndex = driftersData.Length;
            // Time option 0 reads only the first time entry; any other option sums every entry in
            // driftersData.
            if (timeOpt == 0) timeIndex = 1;
            double area = 0;
            float tempf = 0;
            int iTemp = -1;
            bool valid = false;
            for (int n = 0; n < total; n++)
                ret[n] = float.NaN;

            if (m_diag != null)
                m_diag.Reset(timeIndex);
            for (int tIdx = 0; tIdx < timeIndex; tIdx++)
            {
                // Count mode adds one per valid drifter and does not require the drifter's group
                // to be flagged as an oil spill.
                if (parId == Parameters.LPT_Count)
                {
                    for (int i = 0; i < driftersData[tIdx].Count; i++)
                    {
                        GVNT = driftersData[tIdx][i].ID - 1;
                        if (GVNT < 0) continue;
                        int ij = driftersData[tIdx][i].L[0] - 1;

                        if (cellIdx == null)
                        {
                            // A drifter counts only if its ID and cell are in range and neither X
                            // nor Y truncates to 0, so a coordinate strictly between -1 and 1 also
                            // fails the test.
                            valid = GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                                (int)driftersData[tIdx][i].X[0] != 0 && (int)driftersData[tIdx][i].Y[0] != 0;
                            iTemp = ij;
                        }
                        else
                            valid = FindCell(ij, cellIdx, out iTemp) && GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                             (int)driftersData[tIdx][i].X[0] != 0 && (int)driftersData[tIdx][i].Y[0] != 0;


                        if (valid)
                        {
                            if (float.IsNaN(ret[iTemp])) ret[iTemp] = 0;
                            ret[iTemp] = ret[iTemp] + 1;
                            counter++;
                        }
                    }
                }
                else if (driftersData[tIdx] != null)
                {
                    for (int i = 0; i < driftersData[tIdx].Count; i++)
                    {
                        GVNT = driftersData[tIdx][i].ID - 1;

                        if (GVNT < 0) continue;
                        int ij = driftersData[tIdx][i].L[0] - 1;
                        // The drifter's group number is 1-based; the 0-based value indexes
                        // DrifterGroup for the oil-spill flag and the density.
                        int group = model.LPTModule.Drifters[GVNT].Group - 1;
                        Cell cell = model.Grid.Cell(ij + 1);
                        if (cellIdx == null)
                        {
                            valid = cell != null && GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                               (int)driftersData[tIdx][i].X[0] != 0 && (int)driftersData[tIdx][i].Y[0] != 0 && model.LPTModule.DrifterGroup[group].OilSpill;
                            iTemp = ij;
                        }
                        else
                            valid = FindCell(ij, cellIdx, out iTemp) && cell != null && GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                              (int)driftersData[tIdx][i].X[0] != 0 && (int)driftersData[tIdx][i].Y[0] != 0 && model.LPTModule.DrifterGroup[group].OilSpill;

                        if (valid)
                        {
                            counter++;
                            tempf = driftersData[tIdx][i].Volume[0];
                            if (float.IsNaN(ret[iTemp])) ret[iTemp] = 0;
                            // Cell area is the absolute area of the cell polygon, so vertex order
                            // cannot flip its sign. For example, volume 0.002 on a cell of area
                            // 100 adds 0.002 / 100 * 1000 = 0.02 to thickness and 0.00002 to
                            // volume per area.
                            area = Math.Abs(Geometry.PolyArea(cell.X, cell.Y, 0));
                            Volume[iTemp] = Volume[iTemp] + tempf;
                            if (parId == Parameters.LPT_Thickness)
                                ret[iTemp] = ret[iTemp] + (float)(tempf / area * 1000);//mm
                            else if (parId == Parameters.LPT_Volume_Thickness)
                                ret[iTemp] = ret[iTemp] + (float)(tempf / area);
                            else if (parId == Parameters.LPT_Weight)
                                ret[iTemp] = ret[iTemp] + (float)(model.LPTModule.DrifterGroup[group].Density * tempf / area);//kg/m2
                            else if (parId == Parameters.LPT_Volume)
                                ret[iTemp] += tempf;
                            else if (parId == Parameters.LPT_Density)
                                ret[iTemp] += (float)model.LPTModule.DrifterGroup[group].Density;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gives each slot the vertical layer of the last valid drifter found in that cell; later
        /// drifters overwrite earlier ones rather than adding. Slots with no drifter stay 0, and
        /// count mode leaves the whole array at 0. Unlike GetOilData, X and Y are compared with 0.0
        /// as floats without truncation.
        /// </summary>
        public int[] LayerFound(Model model, int timeOpt, List<DrifterPosition>[] dvalues, Parameters parId, int[] cellIdx = null)
        {
            int LC = model.Grid.LC;
            int counter = 0;
            int GVNT = 0;
            int KC = model.Grid.KC;
            int total = cellIdx == null ? LC : cellIdx.Length;
            int[] ret = new int[total];
            int timeIndex = dvalues.Length;
            if (timeOpt == 0) timeIndex = 1;

            int iTemp = -1;
            bool valid = false;
            if (m_diag != null)
                m_diag.Reset(timeIndex);
            for (int tIdx = 0; tIdx < timeIndex; tIdx++)
            {
                if (parId != Parameters.LPT_Count)
                {
                    for (int i = 0; i < dvalues[tIdx].Count; i++)
                    {
                        GVNT = dvalues[tIdx][i].ID - 1;
                        if (GVNT < 0) continue;
                        int ij = dvalues[tIdx][i].L[0] - 1;
                        int group = model.LPTModule.Drifters[GVNT].Group - 1;
                        // Grid.Cell takes the 1-based cell number, hence ij + 1; the result goes to ij.
                        Cell cell = model.Grid.Cell(ij + 1);
                        if (cellIdx == null)
                        {
                            valid = cell != null && GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                               dvalues[tIdx][i].X[0] != 0.0 && dvalues[tIdx][i].Y[0] != 0.0 && model.LPTModule.DrifterGroup[group].OilSpill;
                            iTemp = ij;
                        }
                        else
                            valid = FindCell(ij, cellIdx, out iTemp) && cell != null && GVNT >= 0 && GVNT < model.LPTModule.Drifters.Count && ij >= 0 && ij < LC &&
                               dvalues[tIdx][i].X[0] != 0.0 && dvalues[tIdx][i].Y[0] != 0.0 && model.LPTModule.DrifterGroup[group].OilSpill;

                        if (valid)
                        {
                            counter++;

                            if (float.IsNaN(ret[iTemp])) ret[iTemp] = 0;
                            // Level 0 makes GetParticleLayer use the cell's own depth and bottom
                            // elevation, so BotElv and Depth are not read here.
                            ret[iTemp] = GetParticleLayer(model, ij + 1, dvalues[tIdx][i].Z[0], 0, BotElv, Depth, iTemp);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the layer index for elevation gvnt by turning its height above the bottom into a
        /// fraction of depth. It then adds each layer's DZCK value, starting at cell.KL - 1, until
        /// the running sum reaches that fraction. For example, depth 10, bottom -10 and gvnt -4
        /// give 0.6; with layers of 0.3 each, the sums 0.3 and 0.6 stop at index 1. If no sum
        /// reaches the fraction the result is KC, and a missing cell returns 1.
        /// </summary>
        int GetParticleLayer(Model model, int cellID, float gvnt, int level, float[][] botElv, float[][] depth, int iTemp)
        {
            int ret = 1;
            Cell cell = m_model.Grid.Cell(cellID);
            if (cell != null)
            {
                float n = 0f;
                float nn = 0f;
                if (level == 0)
                {
                    n = cell.Depth;
                    nn = cell.BELV;
                }
                else
                    if ((level - 1 < botElv.Length)
                    && (botElv[level - 1] != null)
                    && (depth[level - 1] != null))
                {
                    n = depth[level - 1][iTemp];
                    nn = botElv[level - 1][iTemp];
                }
                // A depth at or below 0.001 returns KC at once, which also avoids dividing by a
                // near-zero depth.
                if (n <= 0.001)
                    ret = model.Grid.KC;
                else
                {
                    float nnn = (float)(gvnt - nn);
                    nnn = nnn / n;
                    float nnnn = 0f;
                    ret = cell.KL - 1;
                    for (; ret < model.Grid.KC; ret++)
                    {
                        nnnn += model.Grid.DZCK(cell.ID, ret, 1f);
                        if (nnn <= nnnn)
                            break;
                    }
                }
            }
            return ret;
        }


        public float[] GetOilSpillData(Model model, ref EFDC_Layer layer, List<DrifterPosition>[] dvalues, Parameters parId, int[] cellIdx = null)
        {
            // Returns null unless the LPT module holds oil. A null layer means time option 0,
            // which reads only the first time entry.
            if (!model.LPTModule.IsOil()) return null;
            int LC = model.Grid.LC;
            float[] ret = new float[cellIdx == null ? LC : cellIdx.Length];
            int timeOpt = layer == null ? 0 : layer.TimeOption;
            return GetOilData(model, timeOpt, dvalues, parId, cellIdx);
        }

        public float[] GetOilSpillDataIC(Model model, ref EFDC_Layer layer, Parameters parId, int[] cellIdx = null)
        {
            // Works like GetOilSpillData but reads the initial drifter setup through GetIC instead
            // of recorded positions.
            if (!model.LPTModule.IsOil()) return null;
            int LC = model.Grid.LC;
            float[] ret = new float[cellIdx == null ? LC : cellIdx.Length];
            int timeOpt = layer == null ? 0 : layer.TimeOption;
            return GetIC(model, timeOpt, parId, cellIdx);
        }


        /// <summary>
        /// Builds per-cell values from the LPT module's initial drifters instead of recorded
        /// positions. timeOpt is not read, and the single pass runs once. Here L[0] is taken as the
        /// 1-based cell number, so a drifter's slot is ij - 1, and unused slots stay NaN.
        /// </summary>
        public virtual float[] GetIC(Model model, int timeOpt, Parameters parId, int[] cellIdx = null)
        {
            int LC = model.Grid.LC;
            int counter = 0;

            int total = cellIdx == null ? LC : cellIdx.Length;
            float[] ret = new float[total];

            int timeIndex = 1;
            int iTemp = -1;
            double area = 0;
            bool valid = false;

            for (int n = 0; n < total; n++)
                ret[n] = float.NaN;

            for (int tIdx = 0; tIdx < timeIndex; tIdx++)
            {
                if (parId == Parameters.LPT_Count)
                {
                    for (int i = 0; i < model.LPTModule.Drifters.Count; i++)
                    {

                        int ij = model.LPTModule.Drifters[i].L[0];
                        if (cellIdx == null)
                        {
                            valid = ij > 0 && ij < LC && (int)model.LPTModule.Drifters[i].X[0] != 0 && (int)model.LPTModule.Drifters[i].Y[0] != 0;
                            iTemp = ij - 1;
                        }
                        else
                            valid = FindCell(ij - 1, cellIdx, out iTemp) && ij > 0 && ij < LC &&
                            (int)model.LPTModule.Drifters[i].X[0] != 0 && (int)model.LPTModule.Drifters[i].Y[0] != 0;

                        if (valid)
                        {
                            if (float.IsNaN(ret[iTemp])) ret[iTemp] = 0;
                            ret[iTemp] = ret[iTemp] + 1;
                            counter++;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < model.LPTModule.Drifters.Count; i++)
                    {
                        int ij = model.LPTModule.Drifters[i].L[0];
                        int group = model.LPTModule.Drifters[i].Group - 1;
                        Cell cell = model.Grid.Cell(ij);

                        if (cellIdx == null)
                        {
                            valid = cell != null && ij > 0 && ij < LC &&
                                (int)model.LPTModule.Drifters[i].X[0] != 0 && (int)model.LPTModule.Drifters[i].Y[0] != 0 && model.LPTModule.DrifterGroup[group].OilSpill;
                            iTemp = ij - 1;
                        }
                        else
                            valid = FindCell(ij - 1, cellIdx, out iTemp) && ij > 0 && cell != null && ij > 0 && ij < LC &&
                                (int)model.LPTModule.Drifters[i].X[0] != 0 && (int)model.LPTModule.Drifters[i].Y[0] != 0 && model.LPTModule.DrifterGroup[group].OilSpill;

                        if (valid)
                        {
                            counter++;
                            // Each oil drifter carries an even share of its group's volume; for
                            // example, a group volume of 10 over 1000 drifters gives 0.01 each.
                            // The same per-parameter formulas as GetOilData then apply.
                            float tempvol = (float)(model.LPTModule.DrifterGroup[group].Volume) / model.LPTModule.DrifterGroup[group].NumDrifters;
                            area = Math.Abs(Geometry.PolyArea(cell.X, cell.Y, 0));
                            if (float.IsNaN(ret[iTemp])) ret[iTemp] = 0;
                            if (parId == Parameters.LPT_Thickness)
                                ret[iTemp] = ret[iTemp] + (float)(tempvol / area * 1000); //mm
                            else if (parId == Parameters.LPT_Volume_Thickness)
                                ret[iTemp] = ret[iTemp] + (float)(tempvol / area);
                            else if (parId == Parameters.LPT_Weight)
                                ret[iTemp] = ret[iTemp] + (float)(model.LPTModule.DrifterGroup[group].Density * tempvol / area);//kg/m2
                            else if (parId == Parameters.LPT_Volume)
                                ret[iTemp] += tempvol;
                            else if (parId == Parameters.LPT_Density)
                                ret[iTemp] += (float)model.LPTModule.DrifterGroup[group].Density;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Time index 0 reads the initial setup; any other index loads positions through GetData
        /// and sums them. If GetData returns null, the result is a zero-filled array sized to the
        /// grid or to cellIdx, not NaN. fixedLevel is unboxed with (float), so it has to hold a
        /// boxed float; a boxed double or int throws InvalidCastException.
        /// </summary>
        public virtual float[] GetValues(double time, int timeIdx, int timeOpt, object fixedLevel, int[] cellIdx = null)
        {
            if (!m_model.LPTModule.IsOil()) return null;
            int LC = m_model.Grid.LC;
            float[] values = new float[cellIdx == null ? LC : cellIdx.Length];
            if (timeIdx == 0)
                values = GetIC(m_model, timeOpt, ID, cellIdx);
            else
            {
                List<DrifterPosition>[] dvalues = GetData(time, timeOpt, (float)fixedLevel, cellIdx);
                if (dvalues != null)
                    values = GetOilData(m_model, timeOpt, dvalues, ID, cellIdx);
            }
            return values;
        }
        /// <summary>
        /// Works like GetValues but also replaces Layers through the ref argument when drifter data
        /// exists; at time index 0, Layers is left as it was.
        /// </summary>
        public virtual float[] GetLayeredValues(double time, int timeIdx, int timeOpt, object fixedLevel, ref int[] Layers, int[] cellIdx = null)
        {
            if (!m_model.LPTModule.IsOil()) return null;
            int LC = m_model.Grid.LC;
            float[] values = new float[cellIdx == null ? LC : cellIdx.Length];
            if (timeIdx == 0)
                values = GetIC(m_model, timeOpt, ID, cellIdx);
            else
            {
                List<DrifterPosition>[] dvalues = GetData(time, timeOpt, (float)fixedLevel, cellIdx);
                if (dvalues != null)
                    values = GetOilData(m_model, timeOpt, dvalues, ID, cellIdx);
                // Layers is computed only when dvalues is not null.
                if (dvalues != null)
                    Layers = LayerFound(m_model, timeOpt, dvalues, ID, cellIdx);
            }
            return values;
        }

        public override void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Values are computed for the whole grid, since null is passed as cellIdx, and the
            // time option comes from lyrOpts.ClassOption.
            if ((ViewOpt & VIEW_3D) == 0) return;
            m_lyrOpt = lyrOpts.LayerOption;
            m_clsOpt = timeIdx;
            // The level is parsed from the text of lyrOpts.Level, or is 0 when Level is null, and
            // is also stored as the layer's TimeLen.
            float level = lyrOpts.Level == null ? 0.0f : Utilities.ParseFlt(lyrOpts.Level.ToString(), 0, "");

            float[] values = GetValues(time, timeIdx, lyrOpts.ClassOption, level, null);

            if (values != null)
            {
                // A new layer is a shaded EE_Surface. An existing layer keeps its own color ramp,
                // and the one-color fallback below is used only when that ramp is null.
                if (layer == null)
                    layer = new EE_Surface(0, m_model, this, values, false, View3DType.SurfaceShade);
                // ARGB alpha 127 out of 255 makes the fallback color about half transparent.
                OneColorScheme oc = new OneColorScheme(Color.FromArgb(127, 0, 250, 255));
                oc.Opacity = 50;
                (layer as EE_Surface).UpdateData3D(values, layer.ColorRamp ?? oc);
                (layer as EE_Surface).Update3D(viewer, time, timeIdx);
                if (!layer.IsUserChanged)
                    layer.Name = Name;
                layer.FrontMode = PolygonMode.Fill;
                layer.BackMode = PolygonMode.Fill;
                layer.Parameter = this;
                layer.LayerOption = lyrOpts.LayerOption;
                layer.Group = Group;
                layer.TimeOption = lyrOpts.ClassOption;
                layer.TimeLen = level;
                layer.TimeIdx = timeIdx;
                layer.Time = time;
                layer.IsView3D = true;
            }
        }


        /// <summary>
        /// LPT oil layer - OilParams - plan view
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // An incoming layer is cast to EE_Surface_Oil, so it has to be that type or null, or
            // the cast throws. A null layer is replaced by a new one bound to the parameter that
            // the model returns for this ID.
            if ((ViewOpt & VIEW_2DH) == 0) return;
            m_lyrOpt = lyrOpts.LayerOption;
            m_clsOpt = lyrOpts.TimeOption;
            float level = lyrOpts.Level == null ? 0.0f : Utilities.ParseFlt(lyrOpts.Level.ToString(), 0, "");
            float[] values = GetValues(time, timeIdx, lyrOpts.TimeOption, level, null);

            if (values != null)
            {
                Parameter par2D = m_model.GetParameter(ID);
                EE_Surface_Oil layer2DH = (EE_Surface_Oil)layer;
                if (layer2DH == null)
                    layer2DH = new EE_Surface_Oil(0, m_model, par2D, values, false);
                layer2DH.TimeIdx = timeIdx;
                layer2DH.Parameter = par2D;
                layer2DH.LayerOption = lyrOpts.LayerOption;
                layer2DH.TimeOption = lyrOpts.TimeOption;
                layer2DH.TimeLen = level;
                layer = layer2DH;

                layer.Parameter = par2D;
                layer.Group = par2D.Group;
                layer.FixedLayer = true;
                layer.Model = layer2DH.Model;
                layer.LayerOption = lyrOpts.LayerOption;
                layer.TimeIdx = timeIdx;
                layer.IsLegendOn = true;
                (layer as EE_Surface_Oil).Update2DH(values);  // Update color value
            }
        }


        /// <summary>
        /// LPT oil layer 2DV - OilParams - vertical profile
        /// </summary>
        public override float[][] BuildLayer2DV(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // Values and per-slot layer numbers come from GetLayeredValues for the given cellIdx,
            // and the layer receives both through InLayers and Update2DV. When values is null
            // nothing is built, and the result is an array holding one null entry.
            if ((ViewOpt & VIEW_2DV) == 0) return null;
            m_clsOpt = lyrOpts.TimeOption;

            float level = lyrOpts.Level == null ? 0.0f : Utilities.ParseFlt(lyrOpts.Level.ToString(), 0, "");
            float[] values = GetLayeredValues(time, timeIdx, lyrOpts.TimeOption, level, ref this.Layers, cellIdx);
            if (values != null)
            {
                Parameter par2D = m_model.GetParameter(ID);
                EE_Surface_Oil layer2DV = (EE_Surface_Oil)layer;
                if (layer2DV == null)
                    layer2DV = new EE_Surface_Oil(0, m_model, par2D, values, false);
                layer2DV.TimeIdx = timeIdx;
                layer2DV.Model = m_model;
                layer2DV.Parameter = par2D;
                layer2DV.Name = par2D.Name;
                layer2DV.TimeOption = lyrOpts.TimeOption;
                layer2DV.TimeLen = level;

                layer = layer2DV;

                layer.Parameter = par2D;
                layer.Group = par2D.Group;
                layer.FixedLayer = true;
                layer.Model = layer2DV.Model;
                layer.TimeIdx = timeIdx;
                layer.IsLegendOn = true;
                (layer as EE_Surface_Oil).InLayers = Layers;
                (layer as EE_Surface_Oil).Update2DV(values, cellIdx);  // Update color value
            }
            return new float[][] { values };
        }

        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            // Returns null when m_out is null. cellIdx must not be null, because its length sizes
            // the result.
            if (m_out == null)
                return null;
            float[][][] ret = null;
            int nSteps = timeIdxEnd - timeIdxBegin + 1;
            int nc = cellIdx.Length;
            ArrayResize.Resize3D<float>(ref ret, nc, nSteps, 3);
            int begIdx = 0;
            // Reading starts at index 0 whatever timeIdxBegin is. It ends at the last LPT time
            // when the time option is 2, and otherwise at timeIdxEnd.
            int endIdx = lyrOpts.TimeOption == 2 ? m_model.LPTModule.Times.Length - 1 : timeIdxEnd;
            if (begIdx < 0) begIdx = 0;
            if (begIdx > endIdx) begIdx = endIdx;
            bool needReOpen = m_out == null ? false : m_out.IsOpened;
            // The output is opened only if it was not already open and is then closed again, so an
            // open handle held by a caller is left as found.
            if (m_out != null && !needReOpen) m_out.Open(false);
            ret = GetTSData(begIdx, ref endIdx, lyrOpts.TimeOption, lyrOpts.TimeLen, cellIdx);
            if (m_out != null && !needReOpen) m_out.Close();
            return ret;
        }

    }
}
