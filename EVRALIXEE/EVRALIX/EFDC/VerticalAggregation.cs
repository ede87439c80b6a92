/*
 * Reduces per-cell, per-layer model output to one value per cell and builds the labels that
 * describe each reduction. Water-column data flows from WaterColumnAggregationField through
 * AggregationWC, one cell at a time, into AggregationWCbyCell. That method picks a layer, takes a
 * weighted column sum, or interpolates at a depth (InterpolateDatabyDepth) or an elevation
 * (InterpolateDatabyElevation), both of which place layer midpoints with ZZMid. Bed data goes
 * through AggregationBed or AggregationBedByLayer, which may call GetBedDepthAvg,
 * InterpolateBedByDepth or SumBedByThickness, and the AggregationByClass overloads combine results
 * across classes. All members are static and share no state; integer layer-option codes select the
 * reduction in both the naming and the aggregation methods.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Layer options are 1-based layer numbers when positive, 0 for a whole-column or whole-bed
    /// reduction, and negative codes for the special reductions; water-column and bed methods read
    /// some negative codes differently.
    /// </summary>
    public class VerticalAggregation
    {
        /// <summary>
        /// Layer option of a level given as an elevation above the bed: the bottom elevation is read
        /// with the depth.
        /// </summary>
        public const int LYR_OPT_BELV = -3;

        /// <summary>
        /// Returns the label suffix for a water-column layer option; any option not listed here, or
        /// a positive one above KC, gives an empty string.
        /// </summary>
        public static string LayerName(int lyrOpt, int KC, object level)
        {
            // The (float) casts unbox level, so level must be a boxed float; null or any other
            // boxed type throws, and the catch turns that into an empty label.
            try
            {
                if (lyrOpt > 0 && lyrOpt <= KC) return "Layer" + lyrOpt;
                else if (lyrOpt == 0)
                {
                    return "Column Averaged";
                }
                else if (lyrOpt == -2)
                {
                    // Level is formatted with two decimals and a metre unit, e.g. level 1.5f gives
                    // "Constant Depth @ 1.50m".
                    return "Constant Depth @ " + String.Format("{0:0.00}m", (float)level);
                }
                else if (lyrOpt == -3)
                {
                    return "Constant Elevation @ " + String.Format("{0:0.00}m", (float)level);
                }
                else if (lyrOpt == -4)
                {
                    return "Cumulative";
                }
                else if (lyrOpt == -7)
                {
                    return "Near Bed";
                }
                else if (lyrOpt == -8)
                {
                    return "By Layer Thickness @ Above Bed" + String.Format("{0:0.00}m", (float)level);
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
        /// <summary>
        /// Builds a full series label from the parameter name, an optional class prefix and the
        /// layer suffix. For example, name "SED" with clsOpt 2 and lyrOpt 3 gives "C2SEDLayer3".
        /// </summary>
        public static string LayerName(EFDC.Parameter.Parameter par, int KC, int lyrOpt, object level, int clsOpt = -1, bool noLayer = false)
        {
            string refStr = par.Name;
            if (clsOpt > 0) refStr = "C" + clsOpt + par.Name;
            // Bed load gets no layer suffix, and neither does any parameter when noLayer is set.
            if (!noLayer && par.ID != Parameters.Bed_Load)
                refStr = refStr + LayerName(lyrOpt, KC, level);

            // " Wt Avg" is added only for clsOpt 0 on parameters with more than one class outside
            // the velocity group.
            if (clsOpt == 0 && par.Classes > 1 && par.Group != Group.Velocities)
                refStr = refStr + " Wt Avg";
            return refStr;
        }
        /// <summary>
        /// Returns the value at a height above the bed by linear interpolation between layer
        /// midpoints, walking up from the bottom active layer (KL is 1-based, so KL - 1 is its
        /// array index). Each layer thickness is DZCK for the cell times depth. Heights at or below
        /// zero give NaN.
        /// </summary>
        public static float InterpolateVerticalProfile(EFDC.Grid grid, EFDC.Cell cell, float[] data, float depth, float height)
        {
            if (height <= 0) return float.NaN;

            int k_idx = cell.KL - 1;

            float height1 = 0;
            // The first interval runs from the bed to the midpoint of the bottom active layer.
            // Heights in it take the bottom layer's value.
            float height2 = (float)(height1 + 0.5 * (grid.DZCK(cell.ID - 1, k_idx, 1)) * depth);
            if (height <= height2)
            {
                return data[k_idx];
            }

            // Each pass covers the interval from the midpoint of layer k_idx to the midpoint of
            // k_idx + 1, whose length is half of each thickness times depth. For example, with
            // depth 10 and fractions 0.2 then 0.3, the first interval ends at 1 m and the next at
            // 1 + 0.25 * 10 = 3.5 m; a height of 2 m gives a weight of (2 - 1) / 2.5 = 0.4.
            if (k_idx < grid.KC - 1)
            {
                do
                {
                    height1 = height2;

                    var dz1 = grid.DZCK(cell.ID - 1, k_idx, 1);
                    var dz2 = grid.DZCK(cell.ID - 1, k_idx + 1, 1);
                    height2 = (float)(height1 + 0.5 * (dz1 + dz2) * depth);

                    if (height >= height1 && height <= height2)
                    {
                        float acs1 = (height - height1) / (height2 - height1);
                        return data[k_idx] + acs1 * (data[k_idx + 1] - data[k_idx]);
                    }

                    k_idx = k_idx + 1;

                } while (k_idx < grid.KC - 1);
            }
            // Heights above the top layer midpoint, including those above the water surface, take
            // the top layer's value without any further check.
            return data[grid.KC - 1];
        }

        /// <summary>
        /// Interpolates at a distance below the water surface, which is depth * (1 - ZZMid), the
        /// midpoint height taken as a share of depth and turned into a depth. The loop walks down
        /// from the top layer and stops at the first layer whose midpoint lies at or below the
        /// requested depth, so the point sits between that layer and the one above it.
        /// </summary>
        public static float InterpolateDatabyDepth(EFDC.Grid grid, EFDC.Cell cell, float[] data, float depth, float height)
        {
            float height1 = 0, height2 = 0, acs1 = 0;
            int k_idx = 0;
            int k1, k2;
            int k = grid.KC;
            k_idx = k - 1;
            for (; k_idx >= cell.KL-1; k_idx--)
            {
                height1  = depth * (1 - ZZMid(grid, cell, k_idx, false));
                if (height <= height1) break;
            }

            // The negative check runs after the search, so the loop always runs first; a negative
            // depth still returns NaN.
            if (height < 0) return float.NaN;
            else if (k_idx < cell.KL-1)
            {
                // Here the point is deeper than the bottom active midpoint. Points below the bed
                // give NaN; otherwise the line through the two lowest active layers is used, and
                // because height1 lies below height2 the weight is negative and extends the line
                // toward the bed. Math.Min only caps the weight at 1.
                if (height > depth) return float.NaN;
                else if (k > 1)
                {
                    k1 = cell.KL-1;
                    k2 = cell.KL;
                    height1 = depth * (1 - ZZMid(grid, cell, k1, false));
                    height2 = depth * (1 - ZZMid(grid, cell, k2, false));
                    if (height2 - height1 != 0) //note height2 can be< height1 for 2 k2 reason.
                    {
                        acs1 = (height - height1) / (height2 - height1);
                        acs1 = Math.Min(acs1, 1);
                    }
                    else
                        acs1 = 1;
                }
                else
                {
                    k1 = 0; k2 = 0; height1 = depth; height2 = depth; acs1 = 1;
                }
            }
            else if (k == 1)
            {
                k1 = 0; k2 = 0; height1 = depth; height2 = depth; acs1 = 1;
            }
            else
            {
                // Above the top midpoint the two top layers are used, and the weight comes out
                // above 1, extending their line toward the surface; otherwise k_idx and the layer
                // above it bracket the point.
                if (k_idx == k - 1) { k1 = k - 2; k2 = k - 1; }
                else { k1 = k_idx; k2 = k_idx + 1; }
                height1 = depth * (1 - ZZMid(grid, cell, k1, false));
                height2 = depth * (1 - ZZMid(grid, cell, k2, false));
                if (height2 - height1 != 0)
                    acs1 = (height - height1) / (height2 - height1);
                else
                    acs1 = 1;
            }

            // A weight of 1 with k1 equal to k2, as in the single-layer cases, returns data[k1]
            // unchanged.
            return data[k1] + acs1 * (data[k2] - data[k1]);
        }

        /// <summary>
        /// Interpolates at an absolute elevation, with each layer midpoint at botElev + depth *
        /// ZZMid. The loop walks upward from the bottom active layer and stops at the first
        /// midpoint strictly above the requested elevation.
        /// </summary>
        public static float InterpolateDatabyElevation(EFDC.Grid grid, EFDC.Cell cell, float[] data, float botElev, float depth, float height)
        {
            float height1 = 0, height2 = 0, acs1 = 0;
            int k_idx = 0;
            int k1, k2;

            int k = grid.KC;
            k_idx = cell.KL-1;
            for (; k_idx < k; k_idx++)
            {
                height1 = botElev + depth * ZZMid(grid, cell, k_idx, false);
                if (height < height1) break;
            }

            // No midpoint lies above the point, so it is above the top midpoint. Points above the
            // surface give NaN; otherwise the two top layers are used with a weight above 1. With
            // one layer k1 and k2 are both 0, the height difference is 0 and the weight is 1.
            if (k_idx >= k)
            {
                if (height > botElev + depth) return float.NaN;
                k1 = k > 1 ? k - 2 : k - 1;
                k2 = k - 1;
                height1 = botElev + depth * ZZMid(grid, cell, k1, false);
                height2 = botElev + depth * ZZMid(grid, cell, k2, false);
                if (height2 - height1 != 0)
                    acs1 = (height - height1) / (height2 - height1);
                else
                    acs1 = 1;
            }
            else if (k_idx == cell.KL - 1)
            {
                // The point is below the bottom active midpoint. Points below the bed give NaN;
                // otherwise the two lowest active layers give a negative weight that extends their
                // line toward the bed.
                if (height < botElev) return float.NaN;
                else if (k > 1)
                {
                    k1 = cell.KL - 1;
                    k2 = cell.KL;
                    height1 = botElev + depth * ZZMid(grid, cell, k1, false);
                    height2 = botElev + depth * ZZMid(grid, cell, k2, false);
                    if (height2 - height1 != 0) //note height2 can be< height1 for 2 k2 reason.
                    {
                        acs1 = (height - height1) / (height2 - height1);
                        acs1 = Math.Min(acs1, 1);
                    }
                    else
                        acs1 = 1;
                }
                else
                {
                    k1 = cell.KL - 1;
                    k2 = cell.KL - 1;
                    height1 = botElev + depth;
                    height2 = botElev + depth;
                    acs1 = 1;
                }
            }
            else if (k == 1)
            {
                k1 = 0; k2 = 0; height1 = botElev + depth; height2 = botElev + depth; acs1 = 1;
            }
            else
            {
                // In the general case the midpoint of k_idx lies above the point and the one below
                // it lies at or beneath it, so the weight falls between 0 and 1.
                k1 = k_idx - 1; k2 = k_idx;
                height1 = botElev + depth * ZZMid(grid,  cell, k1, false);
                height2 = botElev + depth * ZZMid(grid, cell, k2, false);
                if (height2 - height1 != 0)
                    acs1 = (height - height1) / (height2 - height1);
                else
                    acs1 = 1;
            }

            return data[k1] + acs1 * (data[k2] - data[k1]);
        }

        /// <summary>
        /// Returns the height of layer k's midpoint above the bed as a share of depth. Without
        /// compare, it sums DZC * ZScale from the bottom active layer up to k and adds half of
        /// layer k. For example, with KL 1, DZC {0.2, 0.3, 0.5} and ZScale 1, k = 1 gives 0.2 +
        /// 0.15 = 0.35.
        /// </summary>
        public static float ZZMid(Grid grid, Cell cell, int k, bool compare = false)
        {
            float h = 0;
            float dzh = 0;
            int k2 = 0;
            if (compare)
            {
                // The compare branch returns 0 unless IGRIDV is above 1. It uses the cell's own
                // DZCKL for the bottom active layer and scales the layers above it with ZScale2.
                if (grid.IGRIDV > 1)
                {
                    if(k== cell.KL-1)
                        h = 0.5f * cell.DZCKL;
                    else
                        h = cell.DZCKL;
                    k2 = cell.KL;
                    for (; k2 < k; k2++) { dzh = grid.DZC[k2] * cell.ZScale2; h = h + dzh; }
                    // For the bottom active layer the loop does not run and nothing is added, so
                    // the result is 0.5 * DZCKL. For higher layers the result is the full DZCKL
                    // plus the layers in between, plus half of layer k.
                    dzh = k == cell.KL - 1 ? 0 : 0.5f * grid.DZC[k] * cell.ZScale2;
                    h = h + dzh;
                }
            }
            else
            {
                k2 = cell.KL - 1;
                for (; k2 < k; k2++) { dzh = grid.DZC[k2] * cell.ZScale; h = h + dzh; }
                dzh = 0.5f * grid.DZC[k2] * cell.ZScale;
                h = h + dzh;
            }
            return h;
        }

        /// <summary>
        /// Returns a triple of value, minimum and maximum for one cell's layer profile, starting as
        /// NaN; only the column options fill the minimum and maximum. KC comes from values.Length
        /// rather than from the grid. Options that no branch handles, such as -4, return all NaN.
        /// </summary>
        public static float[] AggregationWCbyCell(Model model, Cell cell, int lyrOpt, float[] values, float depth, float botElev, object dist)
        {
            float[] ret = { float.NaN, float.NaN, float.NaN };

            int KC = values.Length;
            int k = cell.KL - 1;
            if (lyrOpt > 0 && lyrOpt <= KC)
            {
                // Positive options are 1-based layers; layers below the cell's bottom active layer
                // give NaN.
                ret[0] = lyrOpt < cell.KL ? float.NaN : values[lyrOpt - 1];
            }
            else if (lyrOpt == 0 || lyrOpt == -6)
            {
                // The value is the sum of DZCK-weighted layer values, skipping NaN layers and not
                // divided by a total. It equals a column average only when the weights of the
                // summed layers add to 1.
                float val = 0;
                for (int kidx = k; kidx < KC; kidx++)
                {
                    if (float.IsNaN(values[kidx])) continue;
                    val += model.Grid.DZCK(cell.ID - 1, kidx, 1) * values[kidx];
                    if (kidx == k || ret[1] > values[kidx]) ret[1] = values[kidx];
                    if (kidx == k || ret[2] < values[kidx]) ret[2] = values[kidx];
                }
                ret[0] = val;
            }
            else if (lyrOpt == -2)
            {
                // For -2 and -3, dist must be a boxed float. A NaN depth, a non-float dist, a dist
                // at or below zero, or a depth no greater than dist each leave the NaN triple.
                if (float.IsNaN(depth) || !(dist is float)) return ret;
                if (depth - (float)dist <= 0) return ret;
                ret[0] = InterpolateDatabyDepth(model.Grid, cell, values, depth, (float)dist);  //by height from the bottom
            }
            else if (lyrOpt == -3)
            {
                if (float.IsNaN(depth) || !(dist is float)) return ret;
                // For -3 the elevation must be above botElev; the upper limit is checked inside
                // InterpolateDatabyElevation.
                if ((float)dist - botElev <= 0) return ret;
                ret[0] = InterpolateDatabyElevation(model.Grid, cell, values, botElev, depth, (float)dist);  //by elevation
            }
            else if (lyrOpt != -4 && lyrOpt == -7)
            {
                // Option -7 takes the value of the bottom active layer.
                ret[0] = values[k];
            }
            return ret;
        }

        /// <summary>
        /// Reduces each cell's profile to one value. With cellIdx, only the listed cells are
        /// processed; data, depth and botElev are read by position l, while the cell itself comes
        /// from Grid.Cells[cid].
        /// </summary>
        public static float[] AggregationWC(Model model, int lyrOpt, float[][] data, float[] depth, float[] botElev, object level, int[] cellIdx = null)
        {
            if (data == null) return null;
            int LastParalCell = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            int KC = model.Grid.KC;
            float[] ret = new float[LastParalCell];

            float[] values = new float[KC];

            for (int l = 0; l < LastParalCell; l++)
            {
                // values is created fresh for each cell, so layers below the bottom active layer
                // stay 0 and data for them is never read.
                int cid = cellIdx == null ? l : cellIdx[l];
                values = new float[KC];

                EFDC.Cell cell = model.Grid.Cells[cid];
                float cellDepth = depth == null ? float.NaN : depth[l];
                // Cells with depth at or below HOFF are treated as dry and get NaN. A null depth
                // array gives a NaN depth, which fails this comparison, so such cells are still
                // aggregated.
                if (cellDepth <= model.HOFF)
                {
                    ret[l] = float.NaN;
                    continue;
                }
                float bottom = botElev == null ? float.NaN : botElev[l];

                for (int kidx = model.Grid.Cells[cid].KL - 1; kidx < KC; kidx++)
                    values[kidx] = data[l][kidx];
                // Only the value part of the triple is kept.
                ret[l] = AggregationWCbyCell(model, cell, lyrOpt, values, cellDepth, bottom, level)[0];
            }
            return ret;
        }

        public static float[][] WaterColumnAggregationField(Model model, int lyrOpt,
            float[][][] data, float[] depth, float[] bottom, object level, int[] cellIdx = null)
        {
            if (data == null) return null;
            // Applies the same option and level to each outer entry of data, sharing the depth,
            // bottom and cell selection.
            int numOfData = data.Length;
            float[][] wcField = new float[numOfData][];

            for (int i = 0; i < numOfData; i++)
                wcField[i] = AggregationWC(model, lyrOpt, data[i], depth, bottom, level, cellIdx);

            return wcField;
        }

        public static string LayerBedName(int KB, int lyrOpt, object dist)
        {
            // Bed layer labels use their own option codes: -3 is cumulative, 0 typical, -2 top and
            // -4 total bed. Options -6 and -8 need a non-null dist, shown with its own ToString
            // rather than a fixed format.
            if (lyrOpt > 0 && lyrOpt <= KB) return "Layer" + lyrOpt;
            else if (lyrOpt == -3) return "Cumulative";
            else if (lyrOpt == 0) return "Typical Layer";
            else if (lyrOpt == -2) return "Top Layer";
            else if (lyrOpt == -4) return "Total Bed";
            else if (lyrOpt == -6 && dist != null) return string.Format("By Layer Depth@{0}", dist.ToString());
            else if (lyrOpt == -8 && dist != null) return string.Format("By Layer Thickness @ Above Bed{0}", dist.ToString());
            else return "";
        }
        /// <summary>
        /// Builds a sediment series label. The first group of parameters has no class or layer
        /// breakdown, so it forces clsIdx to -1 and drops the suffix. The second group forces
        /// clsIdx to -1 but keeps the bed layer suffix.
        /// </summary>
        public static string SedimentLayerName(Model model, EFDC.Parameter.Parameter par, int kb, int lyrOpt, ref int clsIdx, object dist, bool noLayer = false)
        {
            string refStr = par.Name;
            switch (par.ID)
            {
                case Parameters.Bed_Change:
                case Parameters.Bed_Top:
                case Parameters.Bed_NetRate:
                case Parameters.Bed_ErosionRate:
                case Parameters.Bed_DepositionRate:
                case Parameters.Bed_ToxicLoad:
                case Parameters.Bed_LoadFlux:
                case Parameters.Bed_CoreZone:
                    clsIdx = -1;
                    noLayer = true; 
                    break;
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_D50:
                case Parameters.Bed_Thick:
                    clsIdx = -1;
                    break;
            }
            // A class index above zero is 1-based into SedimentModule.Classes; for example, clsIdx
            // 2 appends " 2 " and the name of Classes[1].
            if (clsIdx == 0) refStr = par.Name;
            else if (clsIdx > 0)
            {
                refStr = par.Name + " " + clsIdx.ToString() + " " + model.SedimentModule.Classes[clsIdx - 1].Name;
            }
            // Because clsIdx is passed by ref, a forced -1 reaches the caller as 0.
            if (clsIdx == -1) clsIdx = 0;
            refStr = refStr + (noLayer? "" : LayerBedName(model.KB, lyrOpt, dist));
            return refStr;
        }
        //For SND/TOX, clsIdx == 0: SND/TOX Only; >0 class#
        public static string ToxicsLayerName(Model model, int toxOpt, int lyrOpt, int clsIdx, ref string units, object dist, bool noLayer = false)
        {
            // toxOpt chooses both the label and the units written back through ref units. An
            // unlisted toxOpt leaves an empty label and units unchanged.
            string refStr = "";
            if (toxOpt == 0) { refStr = "Hg(3)-HgM"; units = "[mg/m^2]"; }
            else if (toxOpt == 1) { refStr = "Hg(1)-Hg0"; units = "[umol/m^2]"; }
            else if (toxOpt == 2) { refStr = "Hg(2)-Hg2"; units = "[mg/m^2]"; }
            else if (toxOpt == 3) { refStr = "Organic Carbon"; units = "[Kg/Ha]"; }
            else if (toxOpt == 4) { refStr = "Hg(2)P/Hg(3)-HgC"; units = "[umol/m^2]"; }
            else if (toxOpt == 5) { refStr = "Organic Chemicals"; units = "[g/m^2]"; }
            // A negative clsIdx appends no class tag; a positive one is 1-based into
            // ToxicModule.Classes.
            if (clsIdx == 0) refStr = refStr + " [SND/TOX]";
            else if (clsIdx > 0) refStr = refStr + " [" + clsIdx.ToString() + " " + model.ToxicModule.Classes[clsIdx - 1].Name + "]";
            refStr = refStr + (noLayer? "" : LayerBedName(model.KB, lyrOpt, dist));
            return refStr;
        }

        /// <summary>
        /// Reduces bed data laid out as data[set][cell position][bed layer] to one value per set
        /// and cell. The layer count comes from data[0][0]. Entries start at 0 and stay 0 for
        /// options no branch handles. Any exception, such as an out-of-range topLayer entry, makes
        /// the whole method return null.
        /// </summary>
        public static float[][] AggregationBed(Model model, int lyrOpt, object level, int[] topLayer,
            float[][] Thickness, float[][][] data, int[] cellIdx = null)
        {
            try
            {
                if (data == null) return null;
                int kb = data.Length;

                int LastParalCell = cellIdx == null ? model.Grid.LC : cellIdx.Length;
                if (LastParalCell <= 0 && kb <= 0) return null;
                int maxKB = data[0][0].Length;
                float[] values = new float[maxKB];

                float[][] Bed = new float[kb][];

                for (int k = 0; k < kb; k++)
                {
                    Bed[k] = new float[LastParalCell];
                    for (int l = 0; l < LastParalCell; l++)
                    {
                        // values is reused, but every element is overwritten for each cell, so
                        // nothing carries over between cells.
                        for (int kidx = 0; kidx < maxKB; kidx++) values[kidx] = data[k][l][kidx];

                        if (lyrOpt == -3)//By sum
                        {
                            Bed[k][l] = 0f;
                            for (int kidx = 0; kidx < maxKB; kidx++) if(!float.IsNaN(values[kidx])) Bed[k][l] += values[kidx];
                        }
                        else if (lyrOpt == 0)//By bed thickness
                        {
                            // The thickness-weighted average counts only non-NaN layers. For
                            // example, values {2, NaN, 4} with thickness {0.1, 0.2, 0.3} give (0.2
                            // + 1.2) / 0.4 = 3.5; a zero total gives 0.
                            float height = 0;
                            for (int i = 0; i < maxKB; i++)
                                if (!float.IsNaN(values[i]))
                                {
                                    {
                                        height += Thickness[l][i];
                                        Bed[k][l] += values[i] * Thickness[l][i];
                                    }
                                }
                            if(height > 0) Bed[k][l] /= height;
                            else { Bed[k][l] = 0; };
                        }
                        else if (lyrOpt == -2)
                        {
                            // topLayer holds a 1-based layer per cell position; a NaN top value
                            // leaves the entry at 0.
                            if (topLayer[l] - 1 < maxKB && !float.IsNaN(values[topLayer[l] - 1]))
                                Bed[k][l] = values[topLayer[l] - 1];
                        }
                        else if (lyrOpt == -7)//near bed
                            Bed[k][l] = GetBedDepthAvg(maxKB, Thickness[l], values, level);
                        else if (lyrOpt == -6)//depth avg
                            Bed[k][l] = InterpolateBedByDepth(maxKB, Thickness[l], values, level);
                        else if (lyrOpt == -8)//layer thick avg
                            Bed[k][l] = SumBedByThickness(maxKB, Thickness[l], values, level);
                        else if (lyrOpt > 0 && lyrOpt <= maxKB)
                            Bed[k][l] = values[lyrOpt - 1];
                    }
                }
                return Bed;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Averages bed values from the start of the layer array down to the depth given by level,
        /// weighting by thickness. level is parsed from its string form, so any type whose text is
        /// a number works; a failed parse leaves 0, which gives NaN.
        /// </summary>
        public static float GetBedDepthAvg(int kb, float[] Thickness, float[] values, object level)
        {
            try
            {
                if (level == null || Thickness == null || values == null) return float.NaN;

                float l = 0;
                float.TryParse(level.ToString(), out l);
                if (l <= 0) return float.NaN;
                float[] H = new float[kb];
                float val = 0;
                int i = 0;
                int li = 0;
                float bedavg = 0;

                // H holds cumulative thickness, so H[i] is the depth of the far face of layer i.
                for (i = 0; i < kb; i++)
                {
                    val += Thickness[i];
                    H[i] = val;
                }
                li = 0;
                // li skips leading layers of zero thickness; if level lies within the first layer
                // that has thickness, its value is returned as is.
                for (i = 0; i < kb; i++)
                {
                    li = i;
                    if (H[i] > 0) break;
                }

                if (l <= H[li])
                {
                    return values[li];
                }

                bedavg = 0;
                // Whole layers add value times thickness, and the layer that contains level adds
                // only the part above level. For example, thickness {0.1, 0.2}, values {4, 1} and
                // level 0.2 give 0.4 + 0.1 = 0.5, divided by 0.2 to give 2.5.
                for (i = li; i < kb; i++)
                {
                    if (H[i] <= l)
                    {
                        bedavg += values[i] * Thickness[i];
                    }
                    else if (l <= H[kb - 1])
                    {
                        bedavg += values[i] * (l - H[i - 1]);
                        break;
                    }
                }
                // The divisor is level, or the total thickness when level exceeds it, so a level
                // deeper than the bed averages the whole bed.
                bedavg = bedavg / (l <= H[kb - 1] ? l : H[kb - 1]);
                return bedavg;
            }
            catch { return float.NaN; }
        }

        /// <summary>
        /// Interpolates bed values at the depth given by level, using linear interpolation between
        /// layer midpoints. level must be a boxed float, since the cast unboxes it; any other type
        /// throws and returns NaN.
        /// </summary>
        private static float InterpolateBedByDepth(int kb, float[] thickness, float[] values, object level)
        {
            try
            {
                if (level == null || thickness == null ||
                    values == null) return float.NaN;

                float lid = (float)level;
                if (lid <= 0) return float.NaN;
                float[]
                h = new float[kb], midHeights = new float[kb];
                float val = 0;
                int i = 0;
                for (i = 0; i < kb; i++)
                {
                    val += thickness[i];
                    h[i] = val;
                    // Midpoints come from cumulative thickness. For example, thickness {0.2, 0.4}
                    // gives h {0.2, 0.6} and midpoints {0.1, 0.4}, so level 0.25 gives a ratio of
                    // (0.25 - 0.1) / 0.3 = 0.5.
                    midHeights[i] = i == 0 ? h[i] / 2 : (h[i] + h[i - 1]) / 2;
                }

                // Levels beyond the total thickness give NaN, and levels between the last midpoint
                // and the bottom take the last value.
                if (lid > h[kb - 1])
                    return float.NaN;

                if (lid >= midHeights[kb - 1])
                {
                    if (lid <= h[kb - 1])
                        return values[kb - 1];
                }

                for (i = 0; i < kb; i++)
                {
                    if (lid < midHeights[i])
                    {
                        if (i == 0) return values[0];
                        // A zero midpoint before layer i means the earlier layers have no
                        // thickness, so no interpolation is done and layer i's value is returned.
                        if (midHeights[i - 1] == 0) return values[i];
                        float ratio = (lid - midHeights[i - 1]) / (midHeights[i] - midHeights[i - 1]);
                        return (values[i - 1] + ratio * (values[i] - values[i - 1]));
                    }
                }
                return float.NaN;
            }
            catch
            { return float.NaN; }
        }

        /// <summary>
        /// Adds values over the depth given by level. Layers wholly above level add their full
        /// value, and the layer that contains level adds the share of its thickness lying above
        /// level. Values are not multiplied by thickness. For example, thickness {0.1, 0.2}, values
        /// {3, 6} and level 0.2 give 3 + 0.5 * 6 = 6.
        /// </summary>
        private static float SumBedByThickness(int kb, float[] thickness, float[] values, object level)
        {
            try
            {

                if (level == null || thickness == null || values == null) return float.NaN;
                float lid = (float)level;
                if (lid <= 0)
                    return float.NaN;
                float[] h = new float[kb];
                int i = 0;
                float val = 0;
                float depthavg = 0;
                for (i = 0; i < kb; i++)
                {
                    val += thickness[i];
                    h[i] = val;
                }
                // With no layers the loop above does nothing and NaN is returned.
                if (kb <= 0)
                    return float.NaN;

                depthavg = 0;
                for (i = 0; i < kb; i++)
                {
                    if (lid > h[i])
                    {
                        depthavg = depthavg + values[i];
                    }
                    else
                    {
                        float fraction = (lid - (i == 0 ? 0 : h[i - 1])) / (h[i] - (i == 0 ? 0 : h[i - 1]));
                        depthavg = depthavg + fraction * values[i];
                        break;
                    }
                }
                // If level exceeds the total thickness, the result is the plain sum of all layers.
                return depthavg;
            }
            catch
            { return float.NaN; }
        }



        /// <summary>
        /// Like AggregationBed but stores a value, minimum and maximum triple per set and cell.
        /// Options 0 and -5 both take the thickness average and also track the minimum and maximum.
        /// There is no try/catch here, so bad indices throw to the caller, and option -7 is not
        /// handled.
        /// </summary>
        public static float[][][] AggregationBedByLayer(Model model, int lyrOpt, object level, int[] topLayer, float[][][] data, float[][] thickness, int[] cellIdx = null)
        {
            if (data == null) return null;
            int kb = data.Length;

            int LastParalCell = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            if (LastParalCell <= 0 && kb <= 0) return null;
            // The layer count is taken from the first set's first cell.
            int maxKB = data[0][0].Length;
            float[] values = new float[maxKB];

            float[][][] Bed = null;
            ArrayResize.Resize3D<float>(ref Bed, kb, LastParalCell, 3);


            for (int k = 0; k < kb; k++)
            {
                for (int l = 0; l < LastParalCell; l++)
                {
                    for (int kidx = 0; kidx < maxKB; kidx++) values[kidx] = data[k][l][kidx];

                    if (lyrOpt == -3)//By sum
                    {
                        Bed[k][l][0] = 0f;
                        for (int kidx = 0; kidx < maxKB; kidx++) if(!float.IsNaN(values[kidx])) Bed[k][l][0] += values[kidx];
                    }
                    else if (lyrOpt == 0 || lyrOpt == -5) //By bed thickness
                    {
                        float height = 0;
                        for (int i = 0; i < maxKB; i++)
                        {
                            if (!float.IsNaN(values[i]))
                            {
                                height += thickness[l][i];
                                Bed[k][l][0] += values[i] * thickness[l][i];
                                if (Bed[k][l][1] > values[i]) Bed[k][l][1] = values[i];
                                if (Bed[k][l][2] < values[i]) Bed[k][l][2] = values[i];
                            }
                        }
                        if (height > 0) Bed[k][l][0] /= height;
                        else Bed[k][l][0] = 0;
                    }
                    else if (lyrOpt == -6)//depth avg
                        Bed[k][l][0] = InterpolateBedByDepth(maxKB, thickness[l], values, level);
                    else if (lyrOpt == -8)//layer thick avg
                        Bed[k][l][0] = SumBedByThickness(maxKB, thickness[l], values, level);
                    else if (lyrOpt == -2)//top
                        Bed[k][l][0] = values[topLayer[l] - 1];
                    else if (lyrOpt > 0 && lyrOpt <= maxKB)
                        Bed[k][l][0] = values[lyrOpt - 1];
                }
            }
            return Bed;
        }

        /// <summary>
        /// Adds bed results over classes cls1 to cls2 inclusive, which are 1-based (class c reads
        /// data[c - 1]), for the cell at position l. Returns -999 when data is null.
        /// </summary>
        public static float AggregationBedCell(int l, int cls1, int cls2, int lyrOpt, int[] topLayer, int kb, float[][] thick, float[][][] data)
        {
            if (data == null) return -999;
            int numOfClass = data.Length;
            float[] values = new float[kb];
            float totalsum = 0f;
            float thickness1 = 0;
            for (int c = cls1; c <= cls2; c++)
            {
                int kSize = c - 1;

                for (int kidx = 0; kidx < kb; kidx++) values[kidx] = data[kSize][l][kidx];

                // A positive option adds that layer from each class; -3 adds each class's full
                // layer sum, where one NaN layer makes the total NaN; -2 adds each class's top
                // layer.
                if (lyrOpt > 0 && lyrOpt <= kb) totalsum = totalsum + values[lyrOpt - 1];
                else if (lyrOpt == -3)//By sum
                    totalsum += values.Sum();
                else if (lyrOpt == 0) //By bed thickness
                {
                    thickness1 = 0;
                    float clsSum = 0;
                    for (int i = 0; i < kb; i++)
                    {
                        // thickness1 is reset for each class, and each class's thickness-weighted
                        // average is added to the total.
                        thickness1 = thickness1 + thick[l][i];
                        clsSum += values[i] * thick[l][i];
                    }
                    if (thickness1 > 0) totalsum += clsSum / thickness1;
                }
                else if (lyrOpt == -2)
                    totalsum += values[topLayer[l] - 1];
            }
            return totalsum;
        }

        /// <summary>
        /// Single-class version: the same options applied to data[l] for one cell. Thickness
        /// averaging gives 0 when the total thickness is 0, and options no branch handles give 0.
        /// </summary>
        public static float AggregationBedCell(int l, int lyrOpt, int[] topLayer, int kb, float[][] thick, float[][] data)
        {
            if (data == null) return -999;
            int numOfClass = data.Length;
            float[] values = new float[kb];
            float totalsum = 0f;
            float thickness = 0;

            for (int kidx = 0; kidx < kb; kidx++) values[kidx] = data[l][kidx];

            if (lyrOpt > 0 && lyrOpt <= kb) totalsum = totalsum + values[lyrOpt - 1];
            else if (lyrOpt == -3)//By sum
                totalsum += values.Sum();
            else if (lyrOpt == 0)//By bed thickness
            {
                thickness = 0f;
                for (int i = 0; i < kb; i++)
                {
                    thickness = thickness + thick[l][i];
                    totalsum += values[i] * thick[l][i];
                }
                if (thickness > 0) totalsum = totalsum / thickness;
                else totalsum = 0;
            }
            else if (lyrOpt == -2)
                totalsum += values[topLayer[l] - 1];
            return totalsum;
        }

        /// <summary>
        /// Unlike the 3D overload, data, thickness and topLayer are indexed here by cell id cid,
        /// while results are stored by position l. The layer count comes from model.KB, and options
        /// no branch handles leave 0.
        /// </summary>
        public static float[] AggregationBed(Model model, int lyrOpt, int[] topLayer,
            float[][] thickness, float[][] data, int[] cellIdx = null)
        {
            if (data == null) return null;
            int LastParalCell = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            int numOfData = model.KB;
            float[] values = new float[numOfData];
            float[] ret = new float[LastParalCell];
            for (int l = 0; l < LastParalCell; l++)
            {
                int cid = cellIdx == null ? l : cellIdx[l];
                for (int kidx = 0; kidx < numOfData; kidx++)
                    values[kidx] = data[cid][kidx];
                if (lyrOpt > 0 && lyrOpt <= numOfData)
                    ret[l] = values[lyrOpt - 1];
                else if (lyrOpt == -3)//By sum
                    ret[l] = values.Sum();
                else if (lyrOpt == 0)//By bed thickness
                {
                    float height = 0;
                    for (int i = 0; i < numOfData; i++)
                    {
                        height = height + thickness[cid][i];
                        ret[l] += values[i] * thickness[cid][i];
                    }
                    if (height > 0) ret[l] /= height;
                    else ret[l] = 0;
                }
                else if (lyrOpt == -2)
                    ret[l] = values[topLayer[cid] - 1];
            }
            return ret;
        }

        public static float[][] AggregationByClass(Model model, float[][][] data, int clsIdx, float ratio = 1, int[] cellIdx = null)
        {
            // Combines triples laid out as data[class][cell position][value, min, max]. clsIdx
            // above 0 selects one 1-based class, 0 sums all classes and -1 averages them; each
            // result is then divided by ratio, and a zero ratio returns null.
            if (data == null || ratio == 0) return null;
            int numOfClass = data.Length;

            if (data[0] == null) return null;

            int LastParalCell = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            float[][] ret = null;
            ArrayResize.Resize2D<float>(ref ret, LastParalCell, 3);

            int sidx = clsIdx > 0 ? clsIdx - 1 : 0;
            int eidx = clsIdx > 0 ? clsIdx - 1 : numOfClass - 1;

            for (int l = 0; l < LastParalCell; l++)
            {
                int cid = cellIdx == null ? l : cellIdx[l];
                for (int k = 0; k < 3; k++)
                {
                    // If the first class's value at this position is NaN, the whole triple becomes
                    // NaN. The ratio division still runs on it, and NaN stays NaN.
                    if (float.IsNaN(data[0][l][0]))
                    {
                        ret[l][k] = float.NaN;
                    }
                    else
                    {
                        for (int c = sidx; c <= eidx; c++) ret[l][k] += data[c][l][k];
                        if (clsIdx == -1) ret[l][k] /= eidx - sidx + 1;
                    }
                    ret[l][k] /= ratio;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same class selection for one value per cell, with the cell count taken from data[0].
        /// Here the result is multiplied by ratio, not divided.
        /// </summary>
        public static float[] AggregationByClass(float[][] data, int clsIdx, float ratio = 1)
        {
            if (data == null) return null;
            int numOfClass = data.Length;

            if (data[0] == null) return null;

            int LastParalCell = data[0].Length;
            float[] ret = new float[LastParalCell];

            int sidx = clsIdx > 0 ? clsIdx - 1 : 0;
            int eidx = clsIdx > 0 ? clsIdx - 1 : numOfClass - 1;

            for (int l = 0; l < LastParalCell; l++)
            {
                {
                    if (float.IsNaN(data[0][l]))
                    {
                        ret[l] = float.NaN;
                    }
                    else
                    {
                        for (int c = sidx; c <= eidx; c++) ret[l] += data[c][l];
                        if (clsIdx == -1) ret[l] /= eidx - sidx + 1;
                    }
                    ret[l] *= ratio;
                }
            }
            return ret;
        }

        /// <summary>
        /// Aggregates each selected class's water-column profile for one cell with
        /// AggregationWCbyCell and adds the triples. With clsIdx -1 the sum is averaged, e.g. 3
        /// classes divide by 3, and every result is divided by the integer ratio.
        /// </summary>
        public static float[] AggregationByClass_HF(Model m_model, EFDC.Cell cell, int layerIdx, float[][] data, float depth, float bottom,
            object level, int clsIdx, int ratio = 1)
        {
            if (data == null) return null;
            int numOfClass = data.Length;

            if (data[0] == null) return null;

            float[] ret = new float[3];

            int sidx = clsIdx > 0 ? clsIdx - 1 : 0;
            int eidx = clsIdx > 0 ? clsIdx - 1 : numOfClass - 1;

            for (int c = sidx; c <= eidx; c++)
            {
                float[] dv = AggregationWCbyCell(m_model, cell, layerIdx, data[c], depth, bottom, level);
                for (int k = 0; k < 3; k++) ret[k] += dv[k];
            }
            for (int k = 0; k < 3; k++)
            {
                if (clsIdx == -1) ret[k] /= eidx - sidx + 1;
                ret[k] /= ratio;
            }

            return ret;
        }
    }
}
