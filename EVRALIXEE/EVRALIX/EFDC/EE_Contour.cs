/*
 * Contours one value per model cell over the grid. UpdateValues takes the data and finds its
 * range, and UpdateLevels picks the levels. Build then walks every active cell as four triangles
 * and cuts each triangle at each level to get line pieces and band polygons. Join chains the line
 * pieces into polylines. Draw renders the bands, lines and labels with GL, rebuilding first if the
 * levels changed. The settings methods write these options to an ini section and read them back;
 * reading rebuilds the levels only when AutoRange is off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Contours of a cell value on the model grid: the levels over a range, the lines at each level
    /// joined into polylines (Segments, one list a level), the filled bands between the levels
    /// (CRegions) and their labels, drawn through GL. A cell is cut into four triangles around its
    /// centre, with its corner values (Grid.GetCornerValues) at the corners and its own value at the
    /// centre, and the value runs linearly over each triangle.
    /// </summary>
    public partial class EE_Contour
    {
        /// <summary>A filled piece of one band: its outline and the value that colours it (NaN: missing colour).</summary>
        public class ContourRegion
        {
            /// <summary>
            /// Midpoint of the band's two levels, an end level for the open bands, or NaN.
            /// </summary>
            public float Value;
            /// <summary>
            /// Corners of a convex polygon in grid coordinates, in the order the clipping produced
            /// them.
            /// </summary>
            public List<PointF> Points = new List<PointF>();
        }

        /// <summary>
        /// Ascending after every UpdateLevels, since the list is sorted before it is stored.
        /// </summary>
        public float[] Levels;
        /// <summary>Range of the contoured data.</summary>
        public float Zmin, Zmax;
        /// <summary>Level steps: every level is a minor step from the first; majors are MajorInc apart.</summary>
        public float MajorInc, MinorInc;
        /// <summary>Levels follow the data range at every update.</summary>
        public bool AutoRange = true;
        /// <summary>Values beyond the first or last level are filled with the end bands' colours; otherwise with the missing colour.</summary>
        public bool ClipRange = true;
        public bool FillColor = true;
        public bool ShowLines = true;
        public bool LinesUseColorRamp = false;
        public Pen MajorLines = new Pen(Color.Black, 1.5f);
        public Pen MinorLines = new Pen(Color.DimGray, 1.0f);
        public bool LabelWithMajor = true;
        public bool LabelWithMinor = false;
        /// <summary>Distance between labels along a line, in tenths of the grid's extent.</summary>
        public float LabelSpacing = 1.5f;
        public Font LabelFont = new Font(StringConstants.FontName, 8);
        /// <summary>Labels with LabelPrec decimals; otherwise as many as the value needs.</summary>
        public bool LabelFixed = false;
        public int LabelPrec = 2;
        public TextAlign LabelAlign = TextAlign.Center;
        public ColorRamp ColorRamp;

        /// <summary>
        /// One entry per level, at the same index as Levels; each holds that level's joined
        /// polylines.
        /// </summary>
        public List<LinkedList<PointF>>[] Segments;
        public List<ContourRegion> CRegions = new List<ContourRegion>();

        protected Model m_model;
        protected float[] m_data;
        /// <summary>
        /// Per-cell corner values, indexed [cell][corner]; a missing array, a missing entry or a
        /// NaN falls back to the cell's own value.
        /// </summary>
        protected float[][] m_values;
        protected int m_timeIdx;
        protected Parameters m_parId;
        /// <summary>
        /// Starts true, so the first UpdateValues call never takes the early return.
        /// </summary>
        bool m_dirty = true;

        public EE_Contour(Model model, ColorRamp colorRamp, int timeIdx, float[] data, float[][] values, Parameters parId)
        {
            // UpdateValues only replaces the ramp with a non-null one, so a null argument keeps
            // this default.
            ColorRamp = colorRamp ?? new ColorRamp();
            UpdateValues(model, colorRamp, timeIdx, data, values, parId);
        }

        public bool IsReverse
        {
            get { return ColorRamp != null && ColorRamp.IsReverse; }
            set { if (ColorRamp != null) ColorRamp.IsReverse = value; }
        }

        public string LabelFormat
        {
            // LabelPrec 2 gives "0.00" and LabelPrec 0 gives "0"; when not fixed, the format shows
            // up to four decimals.
            get { return LabelFixed ? (LabelPrec > 0 ? "0." + new string('0', LabelPrec) : "0") : "0.####"; }
        }

        /// <summary>
        /// Takes new data; the contours are rebuilt when the data, corner values or levels changed.
        /// With AutoRange the levels follow the data range.
        /// </summary>
        public void UpdateValues(Model model, ColorRamp colorRamp, int timeIdx, float[] data, float[][] values, Parameters parId)
        {
            if (colorRamp != null) ColorRamp = colorRamp;
            // Arrays are compared by reference, so refilling the same data array in place does not
            // trigger a rebuild unless the object is dirty.
            if (model == m_model && data == m_data && values == m_values && timeIdx == m_timeIdx && !m_dirty) return;
            m_model = model;
            m_data = data;
            m_values = values;
            m_timeIdx = timeIdx;
            m_parId = parId;

            // NaN marks "no value seen yet"; NaN cells are skipped, so they never set the range.
            Zmin = float.NaN;
            Zmax = float.NaN;
            if (data != null)
            {
                foreach (float v in data)
                {
                    if (float.IsNaN(v)) continue;
                    if (float.IsNaN(Zmin) || v < Zmin) Zmin = v;
                    if (float.IsNaN(Zmax) || v > Zmax) Zmax = v;
                }
            }
            // With null data, or data that is all NaN, the range becomes 0..0 and gives one level
            // at 0.
            if (float.IsNaN(Zmin)) { Zmin = 0; Zmax = 0; }

            // Without AutoRange, existing levels are kept and only the geometry is rebuilt for the
            // new data.
            if (AutoRange || Levels == null) UpdateLevels(Zmin, Zmax, false);
            else Build();
        }

        /// <summary>
        /// Sets the levels from min to max. With keepIncrements the current steps are used (their
        /// sign following the range); otherwise about ten major steps of a round size are chosen,
        /// each split in two minor steps.
        /// </summary>
        public void UpdateLevels(float min, float max, bool keepIncrements)
        {
            // Steps are chosen afresh when asked to, or when either stored step is zero and so
            // cannot be used.
            if (!keepIncrements || MinorInc == 0 || MajorInc == 0)
            {
                double lo = Math.Min(min, max), hi = Math.Max(min, max);
                double range = hi - lo;
                // A flat range uses its own magnitude as the range, or 1 when that is zero. For
                // example, 0..0 gives step 0.1 and levels [0].
                if (range <= 0) range = Math.Abs(hi) > 0 ? Math.Abs(hi) : 1;
                // Largest power of ten at or below a tenth of the range, then scaled by 5 or 2 so
                // the range spans 10 to 20 or 10 to 25 major steps. For example, range 0..37 gives
                // 1, then 37/1 > 20 gives step 2 and minor step 1.
                double step = Math.Pow(10, Math.Floor(Math.Log10(range / 10)));
                if (range / step > 50) step *= 5;
                else if (range / step > 20) step *= 2;
                MajorInc = (float)step;
                MinorInc = (float)(step / 2);
                // Round levels: the multiples of the minor step inside the range.
                min = (float)(Math.Ceiling(lo / MinorInc - 1e-4) * MinorInc);
                max = (float)(Math.Floor(hi / MinorInc + 1e-4) * MinorInc);
                // Happens when no multiple of the minor step lies inside the range; a single level
                // at the low end is then used.
                if (min > max) min = max = (float)lo;
            }

            var levels = new List<float>();
            if (min == max || MinorInc == 0) levels.Add(min);
            else
            {
                // With kept steps, min and max arrive as given, so the step takes the sign of
                // their direction; the list is sorted afterwards.
                float inc = (max < min) ? -Math.Abs(MinorInc) : Math.Abs(MinorInc);
                // Count of levels including both ends. For the 0..37 example this gives
                // floor(37/1)+1 = 38 levels, capped at 1000 by the loop.
                int n = (int)Math.Floor((max - min) / inc + 1e-4) + 1;
                for (int k = 0; k < n && k < 1000; k++) levels.Add(min + k * inc);
            }
            levels.Sort();
            Levels = levels.ToArray();
            m_dirty = true;
            Build();
        }

        public bool IsMajor(float level)
        {
            if (Levels == null || Levels.Length == 0 || MajorInc == 0) return true;
            // Majors are counted from the first level, not from zero. With Levels[0]=0 and
            // MajorInc 2, level 4 gives n=2 (major) and level 3 gives 1.5 (minor).
            double n = (level - Levels[0]) / Math.Abs(MajorInc);
            return Math.Abs(n - Math.Round(n)) < 1e-3;
        }

        /// <summary>Builds the lines and the filled bands from the current data and levels.</summary>
        protected void Build()
        {
            m_dirty = false;
            // CRegions is filled as a side effect of FillTriangle, so it must be reset before the
            // cell loop.
            CRegions = new List<ContourRegion>();
            if (Levels == null) { Segments = null; return; }
            var pieces = new List<PointF[]>[Levels.Length];
            for (int k = 0; k < Levels.Length; k++) pieces[k] = new List<PointF[]>();

            if (m_model != null && m_model.Grid != null && m_data != null)
            {
                var tri = new double[3, 3];
                for (int i = 0; i < m_model.Grid.Cells.Count && i < m_data.Length; i++)
                {
                    Cell cell = m_model.Grid.Cells[i];
                    float vc = m_data[i];
                    // Inactive cells, NaN values and cells with fewer than four corners give no
                    // lines and no fill, which leaves a hole.
                    if (cell == null || !cell.IsActive || float.IsNaN(vc) || cell.X == null || cell.X.Length < 4) continue;
                    for (int t = 0; t < 4; t++)
                    {
                        // Triangle t uses the centre, corner t and corner t+1 (wrapping to 0), so
                        // the four triangles cover the quadrilateral.
                        int a = t, b = (t + 1) % 4;
                        SetVertex(tri, 0, cell.Xc, cell.Yc, vc);
                        SetVertex(tri, 1, cell.X[a], cell.Y[a], Corner(i, a, vc));
                        SetVertex(tri, 2, cell.X[b], cell.Y[b], Corner(i, b, vc));
                        for (int k = 0; k < Levels.Length; k++)
                        {
                            // The same triangle buffer is reused for every level and for the fill,
                            // so it must be fully set before these calls.
                            PointF[] seg = CrossTriangle(tri, Levels[k]);
                            if (seg != null) pieces[k].Add(seg);
                        }
                        FillTriangle(tri);
                    }
                }
            }

            Segments = new List<LinkedList<PointF>>[Levels.Length];
            // Each level is joined separately, since pieces from different levels never share a
            // polyline.
            for (int k = 0; k < Levels.Length; k++) Segments[k] = Join(pieces[k]);
        }

        float Corner(int cell, int corner, float center)
        {
            // Corner value for one cell, falling back to the centre value whenever no corner data
            // is available.
            if (m_values == null || cell >= m_values.Length || m_values[cell] == null || m_values[cell].Length <= corner) return center;
            float v = m_values[cell][corner];
            return float.IsNaN(v) ? center : v;
        }

        static void SetVertex(double[,] tri, int n, double x, double y, double v)
        {
            tri[n, 0] = x; tri[n, 1] = y; tri[n, 2] = v;
        }

        /// <summary>The segment where the level crosses the triangle, or null.</summary>
        static PointF[] CrossTriangle(double[,] tri, float level)
        {
            var pts = new List<PointF>(2);
            for (int e = 0; e < 3; e++)
            {
                int p = e, q = (e + 1) % 3;
                // A vertex exactly at the level counts as above. A crossing edge has one end at or
                // above the level and one below, so a triangle yields zero or two points.
                bool pa = tri[p, 2] >= level, qa = tri[q, 2] >= level;
                if (pa == qa) continue;
                // Linear position of the level along the edge. For example, values 1 and 3 at
                // level 2 give f = 0.5, the edge midpoint.
                double f = (level - tri[p, 2]) / (tri[q, 2] - tri[p, 2]);
                pts.Add(new PointF((float)(tri[p, 0] + f * (tri[q, 0] - tri[p, 0])), (float)(tri[p, 1] + f * (tri[q, 1] - tri[p, 1]))));
            }
            // Two identical points are dropped. This happens when only one vertex touches the
            // level and the others lie below: both crossings land on that vertex.
            return pts.Count == 2 && pts[0] != pts[1] ? pts.ToArray() : null;
        }

        /// <summary>
        /// Adds the triangle's part of each band: the triangle clipped to lower &lt;= value &lt;= upper.
        /// A band between two levels takes the value midway; the parts below the first and above the
        /// last level take the end levels (or NaN without ClipRange).
        /// </summary>
        void FillTriangle(double[,] tri)
        {
            // The value range of the triangle, used to skip bands that cannot overlap it.
            double vmin = Math.Min(tri[0, 2], Math.Min(tri[1, 2], tri[2, 2]));
            double vmax = Math.Max(tri[0, 2], Math.Max(tri[1, 2], tri[2, 2]));
            // k = -1 is the open band below the first level; the last k is the open band above the
            // last level.
            for (int k = -1; k < Levels.Length; k++)
            {
                double lo = k < 0 ? double.NegativeInfinity : Levels[k];
                double hi = k + 1 < Levels.Length ? Levels[k + 1] : double.PositiveInfinity;
                if (hi < vmin || lo > vmax) continue;
                // With Levels 0, 1, 2: the band 0..1 gets 0.5, the band below 0 gets 0, and the
                // band above 2 gets 2. Without ClipRange the two open bands get NaN.
                float value = k < 0 ? (ClipRange ? Levels[0] : float.NaN)
                    : k + 1 >= Levels.Length ? (ClipRange ? Levels[k] : float.NaN)
                    : (Levels[k] + Levels[k + 1]) / 2;
                var poly = new List<double[]>();
                for (int n = 0; n < 3; n++) poly.Add(new[] { tri[n, 0], tri[n, 1], tri[n, 2] });
                // Infinite bounds of the open bands are not clipped, since nothing lies beyond
                // them.
                if (!double.IsInfinity(lo)) poly = Clip(poly, lo, true);
                if (!double.IsInfinity(hi)) poly = Clip(poly, hi, false);
                // Fewer than three points means the band only touches the triangle along a line or
                // at a point.
                if (poly.Count < 3) continue;
                var region = new ContourRegion { Value = value };
                foreach (double[] p in poly) region.Points.Add(new PointF((float)p[0], (float)p[1]));
                CRegions.Add(region);
            }
        }

        /// <summary>Keeps the part of a convex polygon where the value is above (or below) the bound.</summary>
        static List<double[]> Clip(List<double[]> poly, double bound, bool above)
        {
            var result = new List<double[]>();
            for (int n = 0; n < poly.Count; n++)
            {
                double[] p = poly[n], q = poly[(n + 1) % poly.Count];
                // Bounds are inclusive, so points lying exactly on the level are kept on both
                // sides.
                bool pin = above ? p[2] >= bound : p[2] <= bound;
                bool qin = above ? q[2] >= bound : q[2] <= bound;
                if (pin) result.Add(p);
                if (pin != qin)
                {
                    // New corner on the edge where the value equals the bound, stored with the
                    // bound as its value so a second clip sees it correctly.
                    double f = (bound - p[2]) / (q[2] - p[2]);
                    result.Add(new[] { p[0] + f * (q[0] - p[0]), p[1] + f * (q[1] - p[1]), bound });
                }
            }
            return result;
        }

        /// <summary>Joins the segments of one level into polylines through their shared end points.</summary>
        static List<LinkedList<PointF>> Join(List<PointF[]> segments)
        {
            // Maps each end point to the segments that touch it. Points are matched by exact
            // PointF equality, so only ends with identical coordinates are joined.
            var ends = new Dictionary<PointF, List<int>>();
            for (int s = 0; s < segments.Count; s++)
            {
                foreach (PointF p in segments[s])
                {
                    if (!ends.TryGetValue(p, out var list)) ends[p] = list = new List<int>();
                    list.Add(s);
                }
            }
            var used = new bool[segments.Count];
            var lines = new List<LinkedList<PointF>>();
            // Each unused segment seeds a new polyline, which is grown from both ends until no
            // unused segment touches either tip.
            for (int s = 0; s < segments.Count; s++)
            {
                if (used[s]) continue;
                used[s] = true;
                var line = new LinkedList<PointF>(segments[s]);
                Extend(line, segments, ends, used, true);
                Extend(line, segments, ends, used, false);
                lines.Add(line);
            }
            return lines;
        }

        static void Extend(LinkedList<PointF> line, List<PointF[]> segments, Dictionary<PointF, List<int>> ends, bool[] used, bool atEnd)
        {
            while (true)
            {
                // A tip is always a segment end point, so it is always a key in the map.
                PointF tip = atEnd ? line.Last.Value : line.First.Value;
                int next = ends[tip].FirstOrDefault(n => !used[n]);
                if (!ends[tip].Any(n => !used[n])) return;
                used[next] = true;
                // Takes the far end of the chosen segment; that end becomes the new tip on the
                // next pass. A closed loop stops when it comes back to its start, where every
                // segment is already used.
                PointF other = segments[next][0] == tip ? segments[next][1] : segments[next][0];
                if (atEnd) line.AddLast(other); else line.AddFirst(other);
            }
        }

        /// <summary>Draws the filled bands, the lines and their labels in the view's coordinates.</summary>
        public void Draw(Viewer viewer)
        {
            if (viewer == null || Levels == null) return;
            // Rebuilds after UpdateLevels or a first update, so the drawing never uses stale
            // levels.
            if (m_dirty) Build();
            const double z = 0;

            if (FillColor && ColorRamp != null)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                foreach (ContourRegion region in CRegions)
                {
                    Color color = ColorRamp.Interpolate(region.Value);
                    // NaN regions keep the colour and alpha returned by the ramp; other regions
                    // get the ramp's opacity. Blending is enabled so that alpha takes effect.
                    if (!float.IsNaN(region.Value)) color = Color.FromArgb(ColorRamp.Opacity, color);
                    GL.Color4(color);
                    GL.Begin(PrimitiveType.Polygon);
                    foreach (PointF p in region.Points) viewer.Vertex(p.X, p.Y, z);
                    GL.End();
                }
                GL.Disable(EnableCap.Blend);
            }

            if (Segments == null) return;
            // Computed once and shared by every level's labels.
            double spacing = LabelDistance();
            for (int k = 0; k < Levels.Length; k++)
            {
                bool major = IsMajor(Levels[k]);
                if (ShowLines)
                {
                    Viewer.SetLineStyle(major ? MajorLines : MinorLines);
                    // Applied after SetLineStyle so that the ramp colour replaces the pen colour
                    // for this level.
                    if (LinesUseColorRamp && ColorRamp != null) GL.Color4(ColorRamp.Interpolate(Levels[k]));
                    foreach (LinkedList<PointF> line in Segments[k])
                    {
                        GL.Begin(PrimitiveType.LineStrip);
                        foreach (PointF p in line) viewer.Vertex(p.X, p.Y, z);
                        GL.End();
                    }
                    // Turned off after each level, so a dashed pen does not carry over to later
                    // drawing.
                    GL.Disable(EnableCap.LineStipple);
                }
                if (major ? LabelWithMajor : LabelWithMinor)
                {
                    // A level's label text is formatted once and placed at every label point on
                    // each of its polylines.
                    string text = Levels[k].ToString(LabelFormat);
                    foreach (LinkedList<PointF> line in Segments[k])
                        foreach (PointF p in LabelPoints(line, spacing))
                            viewer.WriteText(text, p.X, p.Y, LabelFont, null, LabelAlign);
                }
            }
        }

        double LabelDistance()
        {
            // Without a grid the spacing is huge, so each line gets just one label at its
            // midpoint.
            if (m_model == null || m_model.Grid == null) return double.MaxValue;
            Grid g = m_model.Grid;
            // The diagonal of the grid's bounding box. For example, a 3000 by 4000 grid gives
            // 5000, and spacing 1.5 then gives labels 750 apart.
            double extent = Math.Sqrt((g.Xmax - g.Xmin) * (g.Xmax - g.Xmin) + (g.Ymax - g.Ymin) * (g.Ymax - g.Ymin));
            return Math.Max(LabelSpacing, 0.1f) * extent / 10;
        }

        /// <summary>Points along a line a label spacing apart, the first half a spacing from its start (at least one a line).</summary>
        static List<PointF> LabelPoints(LinkedList<PointF> line, double spacing)
        {
            var points = new List<PointF>();
            double length = 0;
            // Total length of the line, needed so that a short line still gets its label at its
            // middle.
            for (var n = line.First; n.Next != null; n = n.Next) length += Distance(n.Value, n.Next.Value);
            // With length 2000 and spacing 750, labels fall at 375, 1125 and 1875. With length
            // 500, one label falls at 250. A zero-length line gets none.
            double next = Math.Min(spacing / 2, length / 2), run = 0;
            for (var n = line.First; n.Next != null; n = n.Next)
            {
                double d = Distance(n.Value, n.Next.Value);
                // Several labels can fall on one long edge, so the loop repeats within an edge.
                // The d > 0 test skips repeated points.
                while (d > 0 && run + d >= next)
                {
                    double f = (next - run) / d;
                    points.Add(new PointF((float)(n.Value.X + f * (n.Next.Value.X - n.Value.X)), (float)(n.Value.Y + f * (n.Next.Value.Y - n.Value.Y))));
                    next += spacing;
                }
                run += d;
            }
            return points;
        }

        static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        #region Settings
        public void WriteIniFile(StreamWriter fo, string section)
        {
            fo.WriteLine("[{0}]", section);
            fo.WriteLine("AutoRange = {0}", AutoRange);
            fo.WriteLine("ClipRange = {0}", ClipRange);
            fo.WriteLine("FillColor = {0}", FillColor);
            fo.WriteLine("ShowLines = {0}", ShowLines);
            fo.WriteLine("LinesUseColorRamp = {0}", LinesUseColorRamp);
            // The first and last levels are stored as Min and Max; if there are no levels, the
            // data range is stored instead.
            fo.WriteLine("Min = {0}", Levels != null && Levels.Length > 0 ? Levels[0] : Zmin);
            fo.WriteLine("Max = {0}", Levels != null && Levels.Length > 0 ? Levels[Levels.Length - 1] : Zmax);
            fo.WriteLine("MajorInc = {0}", MajorInc);
            fo.WriteLine("MinorInc = {0}", MinorInc);
            fo.WriteLine("LabelWithMajor = {0}", LabelWithMajor);
            fo.WriteLine("LabelWithMinor = {0}", LabelWithMinor);
            fo.WriteLine("LabelFixed = {0}", LabelFixed);
            fo.WriteLine("LabelPrec = {0}", LabelPrec);
            fo.WriteLine("LabelSpacing = {0}", LabelSpacing);
            fo.WriteLine("LabelAlign = {0}", (int)LabelAlign);
            fo.WriteLine("LabelFont:FontName = {0}", LabelFont.Name);
            fo.WriteLine("LabelFont:FontSize = {0}", LabelFont.Size);
            foreach (var pen in new[] { Tuple.Create("MajorLines", MajorLines), Tuple.Create("MinorLines", MinorLines) })
            {
                // A pen is stored as its dash style number, its width and its colour in hex.
                fo.WriteLine("{0}:DashStyle = {1}", pen.Item1, (int)pen.Item2.DashStyle);
                fo.WriteLine("{0}:Width = {1}", pen.Item1, pen.Item2.Width);
                fo.WriteLine("{0}:Color = {1}", pen.Item1, ColorRamp.HexConverter(pen.Item2.Color));
            }
        }

        public void WriteIniFile(IniFile fi, string section)
        {
            fi.WriteBoolean(section, "AutoRange", AutoRange);
            fi.WriteBoolean(section, "ClipRange", ClipRange);
            fi.WriteBoolean(section, "FillColor", FillColor);
            fi.WriteBoolean(section, "ShowLines", ShowLines);
            fi.WriteBoolean(section, "LinesUseColorRamp", LinesUseColorRamp);
            fi.WriteFloat(section, "Min", Levels != null && Levels.Length > 0 ? Levels[0] : Zmin);
            fi.WriteFloat(section, "Max", Levels != null && Levels.Length > 0 ? Levels[Levels.Length - 1] : Zmax);
            fi.WriteFloat(section, "MajorInc", MajorInc);
            fi.WriteFloat(section, "MinorInc", MinorInc);
            fi.WriteBoolean(section, "LabelWithMajor", LabelWithMajor);
            fi.WriteBoolean(section, "LabelWithMinor", LabelWithMinor);
            fi.WriteBoolean(section, "LabelFixed", LabelFixed);
            fi.WriteInteger(section, "LabelPrec", LabelPrec);
            fi.WriteFloat(section, "LabelSpacing", LabelSpacing);
            fi.WriteInteger(section, "LabelAlign", (int)LabelAlign);
            fi.WriteFont(section, "LabelFont", LabelFont);
            fi.WritePen(section, "MajorLines", MajorLines);
            fi.WritePen(section, "MinorLines", MinorLines);
        }

        public void ReadIniFile(IniFile fi, string section)
        {
            AutoRange = fi.ReadBoolean(section, "AutoRange", AutoRange);
            ClipRange = fi.ReadBoolean(section, "ClipRange", ClipRange);
            FillColor = fi.ReadBoolean(section, "FillColor", FillColor);
            ShowLines = fi.ReadBoolean(section, "ShowLines", ShowLines);
            LinesUseColorRamp = fi.ReadBoolean(section, "LinesUseColorRamp", LinesUseColorRamp);
            MajorInc = (float)fi.ReadFloat(section, "MajorInc", MajorInc);
            MinorInc = (float)fi.ReadFloat(section, "MinorInc", MinorInc);
            LabelWithMajor = fi.ReadBoolean(section, "LabelWithMajor", LabelWithMajor);
            LabelWithMinor = fi.ReadBoolean(section, "LabelWithMinor", LabelWithMinor);
            LabelFixed = fi.ReadBoolean(section, "LabelFixed", LabelFixed);
            LabelPrec = fi.ReadInteger(section, "LabelPrec", LabelPrec);
            LabelSpacing = (float)fi.ReadFloat(section, "LabelSpacing", LabelSpacing);
            LabelAlign = (TextAlign)fi.ReadInteger(section, "LabelAlign", (int)LabelAlign);
            LabelFont = fi.ReadFont(section, "LabelFont");
            MajorLines = fi.ReadPen(section, "MajorLines", MajorLines);
            MinorLines = fi.ReadPen(section, "MinorLines", MinorLines);
            // Min and Max default to the current data range.
            float min = (float)fi.ReadFloat(section, "Min", Zmin);
            float max = (float)fi.ReadFloat(section, "Max", Zmax);
            // With AutoRange off, the stored range and steps are used as they are. With AutoRange
            // on, the levels come from the data on the next update.
            if (!AutoRange) UpdateLevels(min, max, true);
        }
        #endregion
    }
}
