using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The contour of a chart's cells (the 2DV profiles and the cruise plots): quadrilaterals whose
    /// four corners are already in the chart's screen coordinates (Cell.X, Cell.Y), each corner
    /// with its value (Cell.Z). The levels, bands and lines are those of the model-grid contour.
    /// </summary>
    public partial class EE_Contour
    {
        private List<Cell> m_cells;

        /// <summary>
        /// A contour of the cells in the colours of the ramp. Without autoRange the levels span
        /// the ramp's limits, with it the range of the cells' values.
        /// </summary>
        public EE_Contour(List<Cell> cells, ColorRamp colorRamp, bool autoRange)
        {
            ColorRamp = colorRamp ?? new ColorRamp();
            AutoRange = autoRange;
            UpdateCells(cells);
        }

        /// <summary>A contour of the cells over the range of their values.</summary>
        public EE_Contour(List<Cell> cells) : this(cells, null, true)
        {
        }

        /// <summary>Takes new cells; the levels follow their range with AutoRange, else the ramp's.</summary>
        public void UpdateCells(List<Cell> cells)
        {
            m_cells = cells ?? new List<Cell>();
            CellRange();
            if (AutoRange || ColorRamp == null || ColorRamp.MinValue >= ColorRamp.MaxValue)
                UpdateLevels(Zmin, Zmax, false);
            else
                UpdateLevels(ColorRamp.MinValue, ColorRamp.MaxValue, false);
            BuildCells();
        }

        /// <summary>
        /// Takes the cells of a cruise plot; with updateLevels the levels follow their range,
        /// otherwise the levels set before (UpdateCruiseLevels) stay.
        /// </summary>
        public void UpdateCruiseCells(List<Cell> cells, bool updateLevels)
        {
            m_cells = cells ?? new List<Cell>();
            CellRange();
            if (updateLevels || Levels == null)
                UpdateLevels(Zmin, Zmax, false);
            BuildCells();
        }

        /// <summary>Levels from zMin to zMax (kept until new ones are set) and the ramp over them.</summary>
        public void UpdateCruiseLevels(float zMin, float zMax)
        {
            AutoRange = false;
            UpdateLevels(zMin, zMax, false);
            if (ColorRamp != null)
                ColorRamp.SetLimits(zMin, zMax);
            BuildCells();
        }

        /// <summary>Draws the filled bands and the lines on the chart.</summary>
        public void Draw(Graphics g)
        {
            if (Levels == null || m_cells == null)
                return;
            if (FillColor && ColorRamp != null)
            {
                foreach (ContourRegion region in CRegions)
                {
                    if (float.IsNaN(region.Value) || region.Points.Count < 3)
                        continue;
                    using (Brush brush = new SolidBrush(Color.FromArgb(ColorRamp.Opacity, ColorRamp.Interpolate(region.Value))))
                        g.FillPolygon(brush, region.Points.ToArray());
                }
            }
            if (!ShowLines || Segments == null)
                return;
            for (int k = 0; k < Levels.Length; k++)
            {
                Pen pen = IsMajor(Levels[k]) ? MajorLines : MinorLines;
                foreach (LinkedList<PointF> line in Segments[k])
                    if (line.Count > 1)
                        g.DrawLines(pen, line.ToArray());
            }
        }

        void CellRange()
        {
            Zmin = float.NaN;
            Zmax = float.NaN;
            foreach (Cell cell in m_cells)
                foreach (float v in cell.Z)
                {
                    if (float.IsNaN(v))
                        continue;
                    if (float.IsNaN(Zmin) || v < Zmin) Zmin = v;
                    if (float.IsNaN(Zmax) || v > Zmax) Zmax = v;
                }
            if (float.IsNaN(Zmin))
            {
                Zmin = 0;
                Zmax = 0;
            }
        }

        /// <summary>
        /// Lines and bands of the cells: each cell is split into four triangles about its centre,
        /// which takes the mean of the corner values. The corners are taken in their order around
        /// the centre, whatever order the cell holds them in.
        /// </summary>
        void BuildCells()
        {
            CRegions = new List<ContourRegion>();
            if (Levels == null)
            {
                Segments = null;
                return;
            }
            var pieces = new List<PointF[]>[Levels.Length];
            for (int k = 0; k < Levels.Length; k++)
                pieces[k] = new List<PointF[]>();
            var tri = new double[3, 3];
            foreach (Cell cell in m_cells)
            {
                if (cell.Z.Any(float.IsNaN))
                    continue;
                double xc = cell.X.Average(), yc = cell.Y.Average();
                float vc = cell.Z.Average();
                int[] around = Enumerable.Range(0, 4).OrderBy(n => Math.Atan2(cell.Y[n] - yc, cell.X[n] - xc)).ToArray();
                for (int t = 0; t < 4; t++)
                {
                    int a = around[t], b = around[(t + 1) % 4];
                    SetVertex(tri, 0, xc, yc, vc);
                    SetVertex(tri, 1, cell.X[a], cell.Y[a], cell.Z[a]);
                    SetVertex(tri, 2, cell.X[b], cell.Y[b], cell.Z[b]);
                    for (int k = 0; k < Levels.Length; k++)
                    {
                        PointF[] seg = CrossTriangle(tri, Levels[k]);
                        if (seg != null)
                            pieces[k].Add(seg);
                    }
                    FillTriangle(tri);
                }
            }
            Segments = new List<LinkedList<PointF>>[Levels.Length];
            for (int k = 0; k < Levels.Length; k++)
                Segments[k] = Join(pieces[k]);
        }
    }
}
