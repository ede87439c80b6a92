/*
 * Lays out and fills the two-dimensional vertical-slice charts of an EFDC model. For each chart
 * profile, BindingVerticalSlice gathers the cells along the slice and sets their depth and bed
 * elevation for an output index. It loads ice thickness or sediment-bed layer thicknesses when the
 * viewed quantity needs them, then builds each cell's rectangles through ABWLayer, IceLayer or
 * LStackLayer. Those private helpers read static fields that BindingVerticalSlice fills for the
 * current profile, so they depend on being called from it in that order. UpdateTimes reads the
 * quantity's values at a time into each cell profile and repaints the chart and legend.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EVRALIX.EE;
using EVRALIX.EFDC;


namespace EVRALIX
{
    public class EE_VPSlides
    {
        protected float[][] m_values;

        protected double m_min, m_max;

        protected ColorRamp m_colorramp;

        /// <summary>
        /// Cells of the profile being laid out, in CellProfiles order with null cells left out;
        /// IceLayer and LStackLayer find a cell's row in IceThk and LayThicks by its position here.
        /// </summary>
        protected static List<EVRALIX.EFDC.Cell> m_cells;

        /// <summary>
        /// Cell IDs minus one, in the same order as m_cells, passed to every per-cell data read so
        /// the results come back in that order.
        /// </summary>
        protected static int[] cellIdx;

        /// <summary>
        /// Sediment-bed layer thicknesses, one row per m_cells entry, indexed by zero-based bed
        /// layer.
        /// </summary>
        protected static float[][] LayThicks;
        /// <summary>
        /// Optional top bed layer per cell; BindingVerticalSlice sets it to null, and LStackLayer
        /// then uses layer 1.
        /// </summary>
        protected static int[] Toplayer;
        /// <summary>
        /// Ice thickness per cell in m_cells order; a NaN entry is drawn as zero thickness.
        /// </summary>
        protected static float[] IceThk;


        /// <summary>
        /// Loads LayThicks for the given cells at output index idx. When the parameter reports no
        /// time list, the index is forced to 0 and the model's start time is used; otherwise the
        /// time is entry idx of that list, so idx must lie within it.
        /// </summary>
        private static void GetLayerThicks(EVRALIX.EFDC.Model model, int idx, int[] cells = null)
        {
            EVRALIX.EFDC.Parameter.Parameter par2 = model.GetParameter(EVRALIX.EFDC.Parameters.DPZZ);

            double[] timesV = model.GetTimes(par2.ID, false, null, -1);

            double time = model.Timing.TBEGIN;

            if (timesV == null)
            {
                idx = 0;
            }

            if (timesV != null)
            {
                time = timesV[idx];
            }

            // Only the first slab of the returned array is kept; LStackLayer indexes it as
            // [cell][layer].
            LayThicks = par2.GetValues(time, idx, cells)[0];
        }

        /// <summary>
        /// Returns one ice thickness per requested cell, or per grid cell when cells is null, taken
        /// as the first value of each cell's entry in the first slab; returns null when the
        /// parameter gives no values.
        /// </summary>
        private static float[] GetIceThk(EVRALIX.EFDC.Model model, double time, int idx, int[] cells = null)
        {
            int cnt = cells == null ? model.Grid.LC : cells.Length;

            float[] vals = new float[cnt];

            EVRALIX.EFDC.Parameter.Parameter par = model.GetParameter(EVRALIX.EFDC.Parameters.IceThickness);

            double[] timesV = model.GetTimes(par.ID, false, null, -1);

            float[][][] tmpvals = par.GetValues(time, idx, cells);

            if (tmpvals == null)
            {
                return null;
            }
            for (int i = 0; i < cnt; i++)
            {
                vals[i] = tmpvals[0][i][0];
            }

            return vals;
        }

        /// <summary>
        /// Builds one cell's water-column rectangles, stacked upward from the bed elevation
        /// xvals[0]; times carries the column's left edge and width. Each rectangle is Depth times
        /// the layer's DZCK factor tall, and each one added widens the profile's range through
        /// CheckValue. Example: Elev 10, Depth 4, KL 1, KC 3 and DZCK factors 0.25, 0.5, 0.25 give
        /// rectangles starting at 10, 11 and 13 with heights 1, 2 and 1, reaching the surface at
        /// 14.
        /// </summary>
        private static void ABWLayer(EVRALIX.EFDC.Model model, ChartProfile chartprof, CellProfile cellprof, ref RectangleD rect, double[] times, double[] xvals)
        {
            chartprof.Type = (int)ProfileType.Vertical;
            cellprof.rects.Clear();

            // A single-layer grid draws the whole depth as one rectangle; otherwise the first
            // rectangle is only the lowest active layer, zero-based index KL - 1.
            if (model.Grid.KC == 1)
            {
                rect = new RectangleD(times[0], xvals[0], times[1], cellprof.Depth);
                cellprof.rects.Add(rect);

                chartprof.CheckValue(rect);
            }
            else
            {
                rect = new RectangleD(times[0], xvals[0], times[1], cellprof.Depth * DZCK(model, cellprof.cell, cellprof.cell.KL - 1));
                cellprof.rects.Add(rect);

                chartprof.CheckValue(rect);
            }
            int ii = 0;
            // ztop starts at the top of that lowest layer, so the loop continues from layer KL up
            // to KC - 1.
            double ztop = xvals[0] + cellprof.Depth * DZCK(model, cellprof.cell, cellprof.cell.KL - 1);
            for (int k = cellprof.cell.KL; k < model.Grid.KC; k++)
            {
                ii++;
                double zbase = ztop;
                ztop = zbase + cellprof.Depth * DZCK(model, cellprof.cell, k);

                // NOTE if layer thickness = 0, do not add this rectangle
                rect = new RectangleD(times[0], zbase, times[1], cellprof.Depth * DZCK(model, cellprof.cell, k));
                if (zbase != ztop)
                {
                    cellprof.rects.Add(rect);

                    chartprof.CheckValue(rect);
                }
            }

            // Runs once per cell laid out, so the outline built after the last cell covers every
            // cell's rectangles.
            var lptProf = chartprof.ViewLayer as LPTLayer;
            if (lptProf != null)
            { GetOutlines(model, chartprof); }
        }

        /// <summary>
        /// Builds chartprof.OutLine as corner points around the slice: along the left side of the
        /// first profile's rectangles, across the first rectangle of each profile, back along the
        /// last profile's rectangles, then across the last rectangle of each profile in reverse
        /// order. A profile without a cell or rectangles adds the point (-999, -999) twice in each
        /// pass, keeping the point count per profile fixed. CellProfiles must hold at least one
        /// entry, since element 0 is read before any check.
        /// </summary>
        public static void GetOutlines(EVRALIX.EFDC.Model model, ChartProfile chartprof)
        {
            chartprof.OutLine = new List<DataPoint>();

            //First Entry Top
            //Top Row
            CellProfile cell = chartprof.CellProfiles[0];
            if (cell != null)
            {
                foreach (RectangleD rec in cell.rects)
                {
                    chartprof.OutLine.Add(new DataPoint(rec.Left, rec.Top));
                    chartprof.OutLine.Add(new DataPoint(rec.Left, rec.Top + rec.Height));
                }
            }

            //Extend Top Right
            for (int i = 0; i < chartprof.CellProfiles.Count; i++)
            {
                cell = chartprof.CellProfiles[i];
                // When this loop ends, cell refers to the last profile, which the next block uses
                // for the right-hand side.
                if (cell != null && cell.rects.Count > 0)
                {
                    RectangleD rect = cell.rects[0];
                    chartprof.OutLine.Add(new DataPoint(rect.Left, rect.Top));
                    chartprof.OutLine.Add(new DataPoint(rect.Left + rect.Width, rect.Top));
                }
                else
                {
                    chartprof.OutLine.Add(new DataPoint(-999, -999f));
                    chartprof.OutLine.Add(new DataPoint(-999, -999f));
                }
            }

            //Down to Bottom Right
            if (cell != null && cell.rects.Count > 0)
            {
                // Walks the last profile's rectangles from the last back to the first, adding both
                // right-side corners of each.
                for (int i = cell.rects.Count - 1; i >= 0; i--)
                {
                    RectangleD rec = cell.rects[i];
                    chartprof.OutLine.Add(new DataPoint(rec.Left + rec.Width, rec.Top + rec.Height));
                    chartprof.OutLine.Add(new DataPoint(rec.Left + rec.Width, rec.Top));
                }
            }
            else
            {
                chartprof.OutLine.Add(new DataPoint(-999, -999f));
                chartprof.OutLine.Add(new DataPoint(-999, -999f));
            }


            //Left Bottom Row
            for (int i = chartprof.CellProfiles.Count - 1; i >= 0; i--)
            {
                cell = chartprof.CellProfiles[i];
                if (cell != null && cell.rects.Count > 0)
                {
                    // Each profile's last rectangle supplies its far edge, Top plus Height, taken
                    // from the last profile back to the first so the outline returns toward its
                    // starting side.
                    RectangleD rect = cell.rects[cell.rects.Count - 1];
                    chartprof.OutLine.Add(new DataPoint(rect.Left + rect.Width, rect.Top + rect.Height));
                    chartprof.OutLine.Add(new DataPoint(rect.Left, rect.Top + rect.Height));
                }
                else
                {
                    chartprof.OutLine.Add(new DataPoint(-999, -999f));
                    chartprof.OutLine.Add(new DataPoint(-999, -999f));
                }
            }

            //Complete the Box
            cell = chartprof.CellProfiles[chartprof.CellProfiles.Count - 1];
        }



        /// <summary>
        /// Lays out one cell's ice as a single rectangle whose upper edge is the water surface,
        /// xvals[0] plus Depth, and whose height is the ice thickness times ThickFactor. Example:
        /// bed 10, depth 4, ice 0.5 and factor 1 give a rectangle from 13.5 with height 0.5. A NaN
        /// thickness gives a zero-height rectangle at the surface. With IceThk null nothing
        /// changes, and the cell keeps its previous rectangles.
        /// </summary>
        private static void IceLayer(EVRALIX.EFDC.Model model, ChartProfile chartprof, CellProfile cellprof, int idx, ref RectangleD rect, double[] times, double[] xvals)
        {

            if (IceThk == null)
            {
                return;     //this may be an error, but it shouldn't happen.
            }
            chartprof.Type = (int)ProfileType.Vertical;
            cellprof.rects.Clear();
            int iceidx = 0;
            // The cell's position in m_cells, matched with ==, is its row in IceThk.
            foreach (var cell in m_cells)
            {
                if (cellprof.cell == cell)
                {
                    break;
                }
                iceidx++;
            }
            double celltop = !double.IsNaN(IceThk[iceidx]) ? xvals[0] + cellprof.Depth - IceThk[iceidx] * chartprof.ThickFactor : xvals[0] + cellprof.Depth;

            double thk = !double.IsNaN(IceThk[iceidx]) ? IceThk[iceidx] * chartprof.ThickFactor : 0;
            rect = new RectangleD(times[0], celltop, times[1], thk);

            cellprof.rects.Add(rect);

            // add it to the minimum and max values
            chartprof.CheckValue(rect);
        }
        /// <summary>
        /// Lays out one cell's sediment-bed layers stacked downward from the bed elevation, each as
        /// tall as its LayThicks value times ThickFactor. The incoming xvals is replaced by a local
        /// array of levels, so the caller's bases go unused. Clamping LayerOption into 1..KB also
        /// changes the value stored on the layer.
        /// </summary>
        private static void LStackLayer(EVRALIX.EFDC.Model model, ChartProfile chartprof, CellProfile cellprof, ref RectangleD rect, double[] times, double[] xvals)
        {
            cellprof.rects.Clear();
            int toplayer = 1;
            int cellidx = 0;
            foreach (var cell in m_cells)
            {
                if (cellprof.cell == cell)
                {
                    break;
                }
                cellidx++;
            }
            if (Toplayer != null)
            {
                toplayer = Toplayer[cellidx];
            }

            // numlayers is read again after LayerOption is clamped to 1..KB, so the clamped value
            // sizes xvals.
            int numlayers = ((EFDC_Layer)chartprof.ViewLayer).LayerOption;   //user defined number of layers to view
            float thk = 0;
            if (((EFDC_Layer)chartprof.ViewLayer).LayerOption < 1)
            {
                ((EFDC_Layer)chartprof.ViewLayer).LayerOption = 1;
            }
            if (((EFDC_Layer)chartprof.ViewLayer).LayerOption > model.KB)
            {
                ((EFDC_Layer)chartprof.ViewLayer).LayerOption = model.KB;
            }
            numlayers = ((EFDC_Layer)chartprof.ViewLayer).LayerOption;
            xvals = new double[numlayers + 1];
            xvals[0] = cellprof.Elev;

            int k = 1;
            int startlayer = numlayers;
            int endlayer = 0;
            // With NSEDFLUME above 0, layer indices rise from toplayer - 1: toplayer 1, 3 layers
            // and KB 5 give endlayer 3 and indices 0, 1, 2. Otherwise indices fall from toplayer -
            // 1 and endlayer is clamped at 1, so toplayer 1 with 3 layers gives laycnt 1 and only
            // index 0.
            if (model.SedimentBed.NSEDFLUME > 0)
            {
                endlayer = toplayer + numlayers - 1;
                if (endlayer > model.KB)
                {
                    endlayer = model.KB;
                }
                startlayer = toplayer - 1;
            }
            else
            {
                endlayer = toplayer - numlayers + 1;
                if (endlayer < 1)
                {
                    endlayer = 1;
                }
                startlayer = toplayer - 1;
            }
            int laycnt = Math.Abs(toplayer - endlayer) + 1;
            cellprof.LayThick = new float[laycnt];
            for (int i = 0; i < laycnt; i++)
            {
                // cellprof.LayThick keeps each shown layer's unscaled thickness; only the drawn
                // height is scaled.
                cellprof.LayThick[i] = LayThicks[cellidx][startlayer];
                thk = cellprof.LayThick[i] * chartprof.ThickFactor;      //player thk is in meters or feet
                if (!float.IsNaN(thk))
                {
                    // Each level is the previous one minus the scaled thickness: bed 10 with
                    // thicknesses 0.2 and 0.3 gives levels 9.8 and 9.5, each rectangle starting at
                    // its level with that height.
                    xvals[k] = xvals[k - 1] - thk;
                }
                else
                {
                    xvals[k] = xvals[k - 1];
                }
                rect = new RectangleD(times[0], xvals[k], times[1], thk);

                // A zero or NaN thickness leaves the level unchanged, so that layer adds neither a
                // rectangle nor a range update.
                if (xvals[k - 1] != xvals[k])
                {
                    cellprof.rects.Add(rect);
                    thk = cellprof.LayThick[i] * chartprof.ThickFactor;      //player thk is in meters or feet
                    if (!float.IsNaN(thk))
                    {
                        xvals[k] = xvals[k - 1] - thk;
                    }
                    else
                    {
                        xvals[k] = xvals[k - 1];
                    }
                    rect = new RectangleD(times[0], xvals[k], times[1], thk);
                    chartprof.CheckValue(rect);
                }
                k++;
                // Steps the zero-based layer index in the direction chosen above.
                startlayer += model.SedimentBed.NSEDFLUME > 0 ? 1 : -1;
            }
        }

        /// <summary>
        /// Returns the factor by which a cell's depth is multiplied to give zero-based layer k's
        /// thickness. When IGRIDV is above 1, the lowest active layer KL - 1 uses the cell's DZCKL
        /// and other layers use DZC scaled by ZScale2; otherwise every layer uses DZC scaled by
        /// ZScale.
        /// </summary>
        public static double DZCK(EVRALIX.EFDC.Model model, EVRALIX.EFDC.Cell cell, int k)
        {
            if (model.Grid.IGRIDV > 1)
            {
                if (k == cell.KL - 1)
                {
                    return cell.DZCKL;
                }
                else
                {
                    return model.Grid.DZC[k] * cell.ZScale2;
                }
            }
            else
            {
                return model.Grid.DZC[k] * cell.ZScale;
            }
        }

        /// <summary>
        /// Sets Depth and Elev on each profile that has a cell. cellidx must list those cells in
        /// CellProfiles order, because the arrays read for it are consumed with a counter that
        /// skips profiles without a cell.
        /// </summary>
        private static void SetDepElevation(List<EVRALIX.EFDC.Cell> cells, EVRALIX.EFDC.Model model, int idx, ChartProfile cp, int[] cellidx = null)
        {
            int cellind = -1;
            if (idx > 0)   //if idx == 0, then this is in a cell-by-cell animation.  The depth and elevation for 1 to n cells has already been set when the profiles were created.
            {
                // idx indexes the OutputWS time list. A null depth or elevation array leaves that
                // value as it was.
                double[] timesHdr = model.Results.GetTimes(model.Results.OutputWS, false, null);
                float[] depths, elevations;
                elevations = model.Results.GetBottomElevation(timesHdr[idx], idx, cellidx, false);
                depths = model.Results.GetWaterDepth(timesHdr[idx], idx, cellidx, false);

                cellind = 0;
                foreach (var cellprof in cp.CellProfiles)
                {
                    if (cellprof.cell != null)
                    {
                        if (depths != null)
                        {
                            cellprof.Depth = depths[cellind];
                        }

                        if (elevations != null)
                        {
                            cellprof.Elev = elevations[cellind];
                        }
                        cellind++;
                    }
                }
            }
            else
            {
                // The cell's stored Depth and BELV are used without reading results.
                foreach (var cellprof in cp.CellProfiles)
                {
                    if (cellprof.cell != null)
                    {

                        cellprof.Depth = cellprof.cell.Depth;

                        cellprof.Elev = cellprof.cell.BELV;
                    }
                }
            }
        }

        /// <summary>
        /// The color ramp is the only instance state set up; all layout work goes through the
        /// static methods.
        /// </summary>
        public EE_VPSlides()
        {
            m_colorramp = new ColorRamp();
        }

        /// <summary>
        /// Lays out every profile of a 2DV chart for output index idx: the cells' depth and bed
        /// elevation at that time, then one rectangle a layer at the cell's place along the slice
        /// (the water column stacked up from the bed, the layers of a sediment-bed quantity stacked
        /// down from it, ice hanging from the surface). With updateAxis the profiles' value
        /// ranges start afresh, so the caller can refit the axes to them.
        /// </summary>
        public static void BindingVerticalSlice(EVRALIX.EFDC.Model model, EFDCChart chart, double time, int idx, bool updateAxis)
        {
            if (chart.Profiles == null)
                return;
            foreach (ChartProfile chartprof in chart.Profiles)
            {
                EFDC_Layer layer = chartprof.ViewLayer as EFDC_Layer;
                if (layer == null || layer.Parameter == null)
                    continue;
                // m_cells and cellIdx are rebuilt for each profile, so the static state the
                // helpers read matches the profile being laid out.
                m_cells = new List<EVRALIX.EFDC.Cell>();
                List<int> ids = new List<int>();
                foreach (CellProfile cp in chartprof.CellProfiles)
                    if (cp.cell != null)
                    {
                        m_cells.Add(cp.cell);
                        // ids follow m_cells order, keeping every per-cell array read below
                        // aligned with it.
                        ids.Add(cp.cell.ID - 1);
                    }
                cellIdx = ids.ToArray();
                // Must run before the bases and layouts below, which all read cp.Elev and
                // cp.Depth.
                SetDepElevation(m_cells, model, idx, chartprof, cellIdx);

                // The viewed quantity decides which extra data is loaded: ice thickness for the
                // ice parameter, layer thicknesses for any sediment-bed parameter.
                bool isIce = layer.Parameter.ID == Parameters.IceThickness;
                bool isBed = layer.Parameter.Group == Group.SedimentBed;
                if (isIce)
                    IceThk = GetIceThk(model, time, idx, cellIdx);
                if (isBed)
                {
                    GetLayerThicks(model, idx, cellIdx);
                    Toplayer = null;
                }
                // Done before the layouts call CheckValue, so the new ranges reflect only this
                // pass.
                if (updateAxis)
                    chartprof.SetRange();
                RectangleD rect = null;
                foreach (CellProfile cp in chartprof.CellProfiles)
                {
                    if (cp.cell == null)
                        continue;
                    // The cell keeps its place and width along the slice.
                    double[] xs = cp.rects.Count > 0 ? new double[] { cp.rects[0].Left, cp.rects[0].Width } : new double[] { cp.RM, 1.0 };
                    // The base of each water-column layer, from the bed up.
                    double[] bases = new double[model.Grid.KC + 1];
                    // bases[i] is the top of zero-based layer KL - 2 + i, so bases[1] ends the
                    // lowest active layer. The three layouts read only bases[0]; LStackLayer
                    // replaces the array with its own.
                    bases[0] = cp.Elev;
                    for (int i = 1; i < bases.Length; i++)
                        bases[i] = bases[i - 1] + cp.Depth * DZCK(model, cp.cell, cp.cell.KL - 2 + i);
                    if (isIce)
                        IceLayer(model, chartprof, cp, idx, ref rect, xs, bases);
                    else if (isBed)
                        LStackLayer(model, chartprof, cp, ref rect, xs, bases);
                    else
                        ABWLayer(model, chartprof, cp, ref rect, xs, bases);
                }
            }
        }

        /// <summary>
        /// Reads each profile's quantity at the given time into its cells' values (one a layer)
        /// and redraws the chart and its legend.
        /// </summary>
        public static void UpdateTimes(EFDCChart chart, PictureBox legend, EVRALIX.EFDC.Model model, double time, IODiagnostic diag)
        {
            // The chart and legend are invalidated even when there are no profiles.
            if (chart.Profiles != null)
            {
                foreach (ChartProfile chartprof in chart.Profiles)
                {
                    EFDC_Layer layer = chartprof.ViewLayer as EFDC_Layer;
                    if (layer == null || layer.Parameter == null)
                        continue;
                    List<int> ids = new List<int>();
                    foreach (CellProfile cp in chartprof.CellProfiles)
                        if (cp.cell != null)
                            ids.Add(cp.cell.ID - 1);
                    int idx;
                    // Finds this parameter's output index for the requested time; both index and
                    // time then go to GetValues.
                    model.GetTimes(layer.Parameter.ID, time, out idx, false, diag);
                    float[][][] values = layer.Parameter.GetValues(time, idx, ids.ToArray());
                    if (values == null)
                        continue;
                    int n = 0;
                    foreach (CellProfile cp in chartprof.CellProfiles)
                        if (cp.cell != null)
                        {
                            // Values are assigned in ids order; a profile beyond the returned
                            // count gets null data. Each assignment widens the range through
                            // CheckValue, which is not reset here.
                            cp.data = n < values[0].Length ? values[0][n] : null;
                            chartprof.CheckValue(cp.data);
                            n++;
                        }
                }
            }
            // Invalidate has the chart and legend repaint with the new values.
            chart.Invalidate();
            legend.Invalidate();
        }
    }
}
