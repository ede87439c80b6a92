/*
 * Holds an ordered list of 3D points (m_points, inherited from PointCollection) and draws it as a
 * straight polyline or as a cubic B-spline that passes through those points. Every edit made
 * through the overridden Add, AddPoints, InsertPoint, RemoveAt and ChangePoint calls
 * SmoothingProcess, which refreshes the float arrays m_X, m_Y and m_Z. Those arrays hold either
 * plain copies of the points or spline control points solved by ComputeBSpline, and BSplineVertex
 * samples the curve from them. For 3D views, UpdateVBO turns the current curve into transformed
 * vertex, index and color arrays and, with newer GL, into buffer objects; Draw3D rebuilds them on
 * demand and picks buffers, client arrays or immediate mode from the viewer's GL version. The
 * class also handles picking, splitting, joining, knuckles (triple points), river-mile labels
 * along the XY length, text exports, a property grid and JSON output.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    public class Polyline3D : PointCollection
    {
        /// <summary>
        /// Returned by ToString and shown and edited in the property grid's first row.
        /// </summary>
        public string Name;
        public OverlayLayer Parent;
        /// <summary>
        /// Chooses between copying the points and solving spline control points in
        /// SmoothingProcess, and between straight and sampled drawing.
        /// </summary>
        protected PolylineType m_type;
        /// <summary>
        /// When the type is not Spline these arrays are plain copies with one entry per point;
        /// after a full ComputeBSpline they hold n + 2 entries, where index k stands for point k -
        /// 1 and indices 0 and n + 1 are reflected end entries.
        /// </summary>
        protected float[] m_X;       // Control points for spline curve using Degree 3 B-Spline
        protected float[] m_Y;
        protected float[] m_Z;
        /// <summary>
        /// Adds a segment from the last point back to the first in straight drawing and a trailing
        /// index 0 in UpdateVBO.
        /// </summary>
        protected bool m_closed;
        protected bool m_selected;
        /// <summary>
        /// Only ComputeBSpline sets this, and only after its solve finishes; only Clear resets it.
        /// Spline drawing in Draw, DrawSmoothLines and UpdateVBO depends on it.
        /// </summary>
        protected bool m_spline_ready;
        protected bool m_visible;
        protected bool m_showlines;
        protected bool m_showmarkers;
        protected bool m_showrivermile;
        protected bool m_showlabels;
        /// <summary>
        /// River-mile value at a distance s along the line is s * m_rm_scale + m_rm_offset, and
        /// labels go at multiples of m_rm_delta.
        /// </summary>
        protected double m_rm_scale;
        protected double m_rm_offset;
        protected double m_rm_delta;
        /// <summary>
        /// Samples per input point for spline drawing: a line of n points is drawn with m_refines *
        /// n segments.
        /// </summary>
        protected int m_refines;
        protected float m_point_size;
        protected Color m_point_color;
        /// <summary>
        /// Index of the last point found by GetPointAt, or -1 when nothing is selected.
        /// </summary>
        protected int m_point_id;
        /// <summary>
        /// Used as the per-coordinate threshold for equal points in CheckPointEquality and, scaled
        /// by 0.1, as the smallest pivot ComputeBSpline accepts.
        /// </summary>
        protected double m_tolerance;
        protected Pen m_pen;
        protected SymbolObject m_symbol;
        protected LabelList m_rm_labels;
        protected LabelList m_point_labels;
        protected int m_rm_unitidx;
        /// <summary>
        /// GL program handle for marker drawing; LoadVBO_Points3D deletes and recreates it.
        /// </summary>
        protected int m_shader;
        /// <summary>
        /// Slot 0 holds the element count rather than a buffer handle; slots 1, 2 and 5 hold the
        /// vertex, index and color buffers. ClearVBO deletes handles from slot 1 upward for that
        /// reason.
        /// </summary>
        protected int[] m_vbo;
        /// <summary>
        /// Same layout for markers: slot 0 is the marker count, slot 1 the position buffer and slot
        /// 5 the color buffer.
        /// </summary>
        protected int[] m_vbo_shaders;
        /// <summary>
        /// Slot 0 holds the vertex array object; slots 1 and 5 hold the attribute locations 0 and 1
        /// that are bound to in_position and in_color.
        /// </summary>
        protected int[] m_vao;

        /// <summary>
        /// Built by UpdateVBO in viewer-transformed coordinates: m_vertices are the line samples,
        /// m_marker_vertices one per input point, and m_indices walk the samples in order, plus 0
        /// at the end for closed lines.
        /// </summary>
        protected Vector3[] m_vertices;
        protected Vector3[] m_marker_vertices;
        protected Vector4[] m_colors;
        protected Vector4[] m_colors_points;
        protected int[] m_indices;

        private string vertShader;
        private string fragShader;

        /// <summary>
        /// GLSL 1.50 vertex stage for markers: it multiplies each position by the transform
        /// uniform, which DrawPoints3D sets, and passes the per-vertex color through.
        /// </summary>
        private const string VertexShaderSource = @"#version 150

uniform mat4 transform;

in vec3 in_position;
in vec4 in_color;

out vec4 vColor;

void main()
{
	gl_Position = transform * vec4(in_position.xyz, 1.0);
	vColor = in_color;
}
";

        /// <summary>
        /// Writes the interpolated vertex color unchanged.
        /// </summary>
        private const string FragmentShaderSource = @"#version 150

in vec4 vColor;

void main()
{
  gl_FragColor = vColor;
}
";

        /// <summary>
        /// Shared defaults: visible, lines shown, scale 0.001, interval 1, 20 refines per point, a
        /// black 2-pixel point and a tolerance of 0.00001. The buffer arrays get six slots so that
        /// indices 0 to 5 can be used.
        /// </summary>
        public Polyline3D()
        {
            Name = string.Empty;
            m_visible = true;
            m_showlines = true;
            m_rm_scale = 0.001;
            m_rm_delta = 1;
            m_refines = 20;
            m_point_size = 2.0f;
            m_point_color = Color.Black;
            m_point_id = -1;
            m_tolerance = 0.00001;
            m_rm_labels = new LabelList();
            m_point_labels = new LabelList();
            m_vbo = new int[6];
            m_vbo_shaders = new int[6];
            m_vao = new int[6];
            vertShader = VertexShaderSource;
            fragShader = FragmentShaderSource;
        }

        /// <summary>
        /// The type is stored directly, without SmoothingProcess, which is harmless because the
        /// line has no points yet.
        /// </summary>
        public Polyline3D(PolylineType polytype)
        {
            Name = string.Empty;
            m_visible = true;
            m_showlines = true;
            m_rm_scale = 0.001;
            m_rm_delta = 1;
            m_refines = 20;
            m_point_size = 2.0f;
            m_point_color = Color.Black;
            m_point_id = -1;
            m_tolerance = 0.00001;
            m_rm_labels = new LabelList();
            m_point_labels = new LabelList();
            m_vbo = new int[6];
            m_vbo_shaders = new int[6];
            m_vao = new int[6];
            vertShader = VertexShaderSource;
            fragShader = FragmentShaderSource;
            m_type = polytype;
        }

        /// <summary>
        /// Only the points of the source are taken over, through AddPoints; the name, type, closed
        /// flag, pen and labels keep the defaults of this constructor.
        /// </summary>
        public Polyline3D(Polyline3D poly)
        {
            Name = string.Empty;
            m_visible = true;
            m_showlines = true;
            m_rm_scale = 0.001;
            m_rm_delta = 1;
            m_refines = 20;
            m_point_size = 2.0f;
            m_point_color = Color.Black;
            m_point_id = -1;
            m_tolerance = 0.00001;
            m_rm_labels = new LabelList();
            m_point_labels = new LabelList();
            m_vbo = new int[6];
            m_vbo_shaders = new int[6];
            m_vao = new int[6];
            vertShader = VertexShaderSource;
            fragShader = FragmentShaderSource;
            AddPoints(poly.Points);
        }

        /// <summary>
        /// Assigning the type reruns SmoothingProcess, so the arrays switch between copied points
        /// and spline control points right away.
        /// </summary>
        public PolylineType Type
        {
            get { return m_type; }
            set
            {
                m_type = value;
                SmoothingProcess();
            }
        }

        public int SelectedID
        {
            get { return m_point_id; }
        }

        public bool IsSelected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }

        public bool IsClosed
        {
            get { return m_closed; }
            set { m_closed = value; }
        }

        public Pen Style
        {
            get { return m_pen; }
            set { m_pen = value; }
        }

        public SymbolObject Marker
        {
            get { return m_symbol; }
            set { m_symbol = value; }
        }

        public bool ShowLines
        {
            get { return m_showlines; }
            set { m_showlines = value; }
        }

        public bool ShowMarkers
        {
            get { return m_showmarkers; }
            set { m_showmarkers = value; }
        }

        public bool ShowRiverMiles
        {
            get { return m_showrivermile; }
            set { m_showrivermile = value; }
        }

        public bool ShowLabels
        {
            get { return m_showlabels; }
            set { m_showlabels = value; }
        }

        public LabelList Labels
        {
            get { return m_point_labels; }
            set { m_point_labels = value; }
        }

        public LabelList RiverMiles
        {
            get { return m_rm_labels; }
            set { m_rm_labels = value; }
        }

        public double Tolerance
        {
            get { return m_tolerance; }
            set { m_tolerance = value; }
        }

        public int RMUnit
        {
            get { return m_rm_unitidx; }
            set { m_rm_unitidx = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        public double Interval
        {
            get { return m_rm_delta; }
            set { m_rm_delta = value; }
        }

        public double Offset
        {
            get { return m_rm_offset; }
            set { m_rm_offset = value; }
        }

        public double Factor
        {
            get { return m_rm_scale; }
            set { m_rm_scale = value; }
        }

        /// <summary>
        /// Sums 3D segment lengths, including Z, from the first point to the last; the closing
        /// segment of a closed line is not counted. For (0,0,0), (3,4,0), (3,4,12) the result is 5
        /// + 12 = 17, and for fewer than two points it is 0.
        /// </summary>
        public double Length
        {
            get
            {
                double length = 0;
                if (Points.Count > 1)
                {
                    Point3D prev = Points[0];
                    for(int i = 1; i < Points.Count; i++)
                    {
                        double dx = Points[i].X - prev.X;
                        double dy = Points[i].Y - prev.Y;
                        double dz = Points[i].Z - prev.Z;

                        length += Math.Sqrt(dx*dx + dy*dy + dz*dz);

                        prev = Points[i];
                    }
                }
                return length;
            }
        }

        public double[] Statistics()
        {   // Returns total, min, max and average line length
            // The average divides by the segment count PtCount - 1. For segments of 5 and 12 the
            // result is {17, 5, 12, 8.5}; fewer than two points yields null.
            int PtCount = Points.Count;
            double dx, dy, dz;
            double length=0;
            double len;
            double lmin = double.MaxValue;
            double lmax = double.MinValue;

            if (PtCount > 1)
            {
                Point3D prev = Points[0];
                for (int i = 1; i < PtCount; i++)
                {
                    dx = Points[i].X - prev.X;
                    dy = Points[i].Y - prev.Y;
                    dz = Points[i].Z - prev.Z;

                    len = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    length += len;
                    if (lmin > len) lmin = len;
                    if (lmax < len) lmax = len;
                    prev = Points[i];
                }
                return new double[] { length, lmin, lmax, length / (PtCount - 1) };
            }

            return null;
        }

        /// <summary>
        /// Only the readiness flag is reset; m_X, m_Y and m_Z keep their old contents until the
        /// next SmoothingProcess.
        /// </summary>
        public override void Clear()
        {
            m_points.Clear();
            m_spline_ready = false;
        }

        /// <summary>
        /// Turns each point into a DataPoint keyed by X, with Y in slot 0 and, when rank &gt; 1, Z
        /// in slot 1. Any slots beyond 1 stay zero, and rank must be at least 1 for vec[0] to
        /// exist.
        /// </summary>
        public List<DataPoint> DataPoints(int rank = 2)
        {
            List<DataPoint> data = new List<DataPoint>();

            foreach (Point3D point in m_points)
            {
                double value = point.X;
                float[] vec = new float[rank];
                vec[0] = (float)point.Y;
                if (rank > 1) vec[1] = (float)point.Z;
                data.Add(new DataPoint(value, vec));
            }
            return data;
        }

        /// <summary>
        /// Each single add reruns the full smoothing, so adding n points one at a time solves the
        /// spline n times; AddPoints does it once for a batch.
        /// </summary>
        public override void Add(Point3D vertex)
        {
            base.Add(vertex);
            SmoothingProcess();
        }
        
        public override void AddPoints(List<Point3D> vertices)
        {
            base.AddPoints(vertices);
            SmoothingProcess();
        }

        public override void InsertPoint(int index, Point3D vertex)
        {
            base.InsertPoint(index, vertex);
            SmoothingProcess();
        }

        /// <summary>
        /// GetObjectAt returns a vertex index or a segment index plus a fraction, and the integer
        /// part is taken as the segment start. For example, 2.4 inserts the point at index 3,
        /// between points 2 and 3, and a hit on the last vertex appends it. The return value is -1
        /// in every case.
        /// </summary>
        public int InsertNodeAt(Point3D point, float tolerance)
        {
            double value = GetObjectAt(point, tolerance, false);
            if (value >= 0)
            {
                int segment = (int)value;
                if (segment >= m_points.Count - 1)
                {
                    Add(point);
                }
                else
                {
                    m_points.Insert(segment + 1, point);
                    SmoothingProcess();
                }
            }
            return -1;
        }

        public override Point3D GetPointAt(Point3D pt, float tolerance)
        {
            // Returns the first point within tolerance and records its index in m_point_id; on a
            // miss it returns null and leaves m_point_id as it was.
            for(int i = 0; i < m_points.Count; i++)
            {
                if(m_points[i].IsCloseTo(pt, tolerance))
                {
                    m_point_id = i;
                    return m_points[i];
                }
            }
            return null;
        }

        public double GetObjectAt(Point3D point, float tolerance, bool endNodeOnly)
        {
            int count = m_points.Count;

            // End-node mode tests only the first point and then the last, so it needs at least one
            // point, and a one-point line answers 0.
            if (endNodeOnly)
            {
                if (Geometry.IsClosed(m_points[0], point, tolerance))
                {
                    return 0;
                }
                if (Geometry.IsClosed(m_points[count - 1], point, tolerance))
                {
                    return count - 1;
                }
                return -1;
            }

            // Vertex hits win over segment hits and return the plain vertex index.
            for (int i = 0; i < count; i++)
            {
                if (Geometry.IsClosed(m_points[i], point, tolerance))
                {
                    return i;
                }
            }

            // Segments are tested in XY only. The non-negative value from Geometry.IsNearBy is
            // added to the segment index, so the integer part names the segment start and SplitAt
            // reads the remainder as the position along it. The closing segment of a closed line
            // is not tested.
            if (count > 1)
            {
                for (int i = 0; i < count - 1; i++)
                {
                    double seg = Geometry.IsNearBy(point.X, point.Y, m_points[i].X, m_points[i].Y,
                        m_points[i + 1].X, m_points[i + 1].Y, tolerance);
                    if (seg >= 0) return i + seg;
                }
            }
            return -1;
        }

        public void ClearSelection()
        {
            m_point_id = -1;
        }

        /// <summary>
        /// An index outside 0..Count-1 is ignored, and in that case no smoothing runs.
        /// </summary>
        public override void RemoveAt(int index)
        {
            if (index >= 0 && index < m_points.Count)
            {
                m_points.RemoveAt(index);
                SmoothingProcess();
            }
        }

        public override void ChangePoint(int index, float X, float Y)
        {
            base.ChangePoint(index, X, Y);
            SmoothingProcess();
        }

        public override void ChangePoint(int index, Point3D pt)
        {
            base.ChangePoint(index, pt);
            SmoothingProcess();
        }

        /// <summary>
        /// Must run after every change to m_points so that drawing and sampling read arrays that
        /// match the points. The non-spline branch sizes the arrays to exactly the point count.
        /// </summary>
        public void SmoothingProcess()
        {
            if (m_type == PolylineType.Spline)
            {
                ComputeBSpline();
            }
            else
            {
                int num = m_points.Count;
                m_X = new float[num];
                m_Y = new float[num];
                m_Z = new float[num];

                for (int i = 0; i < num; i++)
                {
                    m_X[i] = (float)m_points[i].X;
                    m_Y[i] = (float)m_points[i].Y;
                    m_Z[i] = (float)m_points[i].Z;
                }
            }
        }

        /// <summary>
        /// Solves for control points such that the uniform cubic B-spline passes through every
        /// input point. Row i of the tridiagonal system states that the curve at knot i equals
        /// (P[i-1] + 4 P[i] + P[i+1]) / 6. The right-hand sides live in m_X, m_Y and m_Z and are
        /// overwritten during elimination.
        /// </summary>
        public void ComputeBSpline()
        {
            int num = m_points.Count;
            double[,] matrix = new double[num + 2, num + 2];
            float[] XResult = new float[num + 2];
            float[] YResult = new float[num + 2];
            float[] ZResult = new float[num + 2];

            // Point i is stored at index i + 1 so that indices 0 and n + 1 are free for the
            // reflected end entries.
            m_X = new float[num + 2];
            m_Y = new float[num + 2];
            m_Z = new float[num + 2];

            for (int i = 0; i < num; i++)
            {
                m_X[i + 1] = (float)m_points[i].X;
                m_Y[i + 1] = (float)m_points[i].Y;
                m_Z[i + 1] = (float)m_points[i].Z;
            }

            // The reflected entries give BSplineVertex neighbours beyond both ends; they need n >
            // 1.
            ExtendEndPoints(ref m_X, num);
            ExtendEndPoints(ref m_Y, num);
            ExtendEndPoints(ref m_Z, num);

            // Lines of one or two points keep the copied data plus reflected ends, and
            // m_spline_ready is left as it was.
            if (num < 3) return;    // Do not smooth

            for (int i = 0; i < num + 2; i++)
            {
                for (int j = 0; j < num + 2; j++)
                {
                    matrix[i, j] = 0;
                }
            }
            // Build a matrix for Degree 3 Cubic B-Spline
            double div6 = 1.0 / 6;

            // Interior rows use the cubic B-spline weights at a knot. For example, control values
            // 0, 6, 0 put the curve at (0 + 24 + 0) / 6 = 4 at the middle knot.
            for (int i = 2; i <= num - 1; i++)
            {
                matrix[i, i - 1] = div6;
                matrix[i, i] = 4 * div6;
                matrix[i, i + 1] = div6;
            }
            // The end rows are identity rows, so the first and last control points equal the first
            // and last input points.
            matrix[1, 1] = 1;
            matrix[num, num] = 1;

            // Adjust for duplicate points
            for (int i = 2; i <= num - 1; i++)
            {
                // A triple of equal points centred on array index i (point i - 1) turns rows i - 1
                // to i + 1 into identity rows. The control points there then equal the data, and
                // the curve passes through that point with a corner instead of rounding it. This
                // is what KnuckleOn relies on.
                if (CheckPointEquality(i - 1))
                {
                    for (int j = i - 1; j <= i + 1; j++)
                    {
                        matrix[j, j - 1] = 0;
                        matrix[j, j] = 1;
                        matrix[j, j + 1] = 0;
                    }
                }
            }
            // A near-zero diagonal aborts the solve. The arrays then keep the copied data with
            // reflected ends, and m_spline_ready keeps its previous value.
            for (int i = 1; i <= num; i++)
            {
                if (Math.Abs(matrix[i, i]) < 0.1 * m_tolerance)
                {
                    return;
                }
            }

            // Forward elimination over rows 1..n. Because the matrix is tridiagonal, only j = i +
            // 1 has a non-zero entry below the diagonal, so alpha is zero for every other j and
            // m_X[j - 1] equals m_X[i] whenever the update matters.
            for (int i = 1; i <= num; i++)
            {
                for (int j = i + 1; j <= num; j++)
                {
                    double alpha = matrix[j, i] / matrix[i, i];
                    for (int k = 1; k <= num; k++)
                    {
                        matrix[j, k] -= alpha * matrix[i, k];
                    }
                    m_X[j] -= (float)alpha * m_X[j - 1];
                    m_Y[j] -= (float)alpha * m_Y[j - 1];
                    m_Z[j] -= (float)alpha * m_Z[j - 1];
                }
            }

            // Back substitution, starting from the last row, which holds only its diagonal after
            // elimination.
            XResult[num] = (float)(m_X[num] / matrix[num, num]);
            YResult[num] = (float)(m_Y[num] / matrix[num, num]);
            ZResult[num] = (float)(m_Z[num] / matrix[num, num]);
            for (int i = num - 1; i >= 1; i--)
            {
                double ratio = 1.0 / matrix[i, i];
                XResult[i] = (float)(ratio * (m_X[i] - matrix[i, i + 1] * XResult[i + 1]));    // Control point for B-spline
                YResult[i] = (float)(ratio * (m_Y[i] - matrix[i, i + 1] * YResult[i + 1]));
                ZResult[i] = (float)(ratio * (m_Z[i] - matrix[i, i + 1] * ZResult[i + 1]));
            }
            // The new end entries are reflected from the solved control points, not from the data.
            ExtendEndPoints(ref XResult, num);
            ExtendEndPoints(ref YResult, num);
            ExtendEndPoints(ref ZResult, num);
            // Swapping the arrays in last means readers see the data copy until the solve has
            // finished.
            m_X = XResult;   // Control points for B-Spline
            m_Y = YResult;
            m_Z = ZResult;
            m_spline_ready = true;
        }

        /// <summary>
        /// Evaluates the curve at factor in [0, 1], which is mapped to t = factor * (n - 1) in
        /// point units. Each control entry at array index p sits at knot p - 1 and is weighted by
        /// the cubic basis of its distance to t.
        /// </summary>
        public Point3D BSplineVertex(float factor)
        {
            int I, J;
            double BValue, TValue;
            Point3D bpoint = new Point3D(0, 0, 0);
            int numPoints = m_points.Count;

            I = (int)Math.Floor(factor * (numPoints - 1));

            for (int bSplinePass = I - 2; bSplinePass <= I + 3; ++bSplinePass)
            {
                J = bSplinePass - 1;
                // Example: for n = 3 and factor 0, t = 0. Entries 0, 1 and 2 lie at distances 1, 0
                // and 1 and get weights 1/6, 2/3 and 1/6, so the result is (C0 + 4 C1 + C2) / 6,
                // which the solve made equal to point 0.
                TValue = Math.Abs(factor * (numPoints - 1) - J);

                if (TValue < 2)
                {
                    // The inner piece 2/3 - d^2 + d^3/2 and the outer piece (2 - d)^3 / 6 form the
                    // uniform cubic B-spline basis, which is zero from d = 2 on.
                    if (TValue < 1)
                        BValue = (0.5 * TValue - 1) * TValue * TValue + 2.0 / 3.0;
                    else
                        BValue = Math.Pow(2.0 - TValue, 3) / 6.0;

                    // At factor 1 the loop reaches indices up to n + 2; this check keeps it inside
                    // the arrays.
                    if (bSplinePass < m_X.Length)
                    {
                        bpoint.X += (float)(BValue * m_X[bSplinePass]);
                        bpoint.Y += (float)(BValue * m_Y[bSplinePass]);
                        bpoint.Z += (float)(BValue * m_Z[bSplinePass]);
                    }
                }
            }
            return bpoint;
        }

        /// <summary>
        /// Same sampling as BSplineVertex, but it weights the control entries by the derivative of
        /// the basis and then scales the sum to unit length.
        /// </summary>
        public Point3D Derivative(float factor)
        {   // unit 1st derivative of the spline at location factor
            int I, J;
            double bvalue, tvalue;
            Point3D delta = new Point3D(0, 0, 0);
            int numPoints = m_points.Count;

            I = (int)Math.Floor(factor * (numPoints - 1));

            for (int bSplinePass = I - 2; bSplinePass <= I + 3; ++bSplinePass)
            {
                J = bSplinePass - 1;
                // The signed offset is kept because the basis is written in terms of its absolute
                // value, so its derivative has to be multiplied back by the sign.
                tvalue = factor * (numPoints - 1) - J;
                bvalue = Math.Abs(tvalue);
                double sing = Math.Sign(tvalue);

                if (bvalue < 2)
                {
                    // d/dd of 2/3 - d^2 + d^3/2 is (1.5 d - 2) d, and d/dd of (2 - d)^3 / 6 is
                    // -0.5 (2 - d)^2.
                    if (bvalue < 1)
                        tvalue = (1.5 * bvalue - 2.0) * bvalue;
                    else
                        tvalue = -0.5 * Math.Pow(2.0 - bvalue, 2.0);

                    delta.X += (float)(sing * tvalue * m_X[bSplinePass]);
                    delta.Y += (float)(sing * tvalue * m_Y[bSplinePass]);
                    delta.Z += (float)(sing * tvalue * m_Z[bSplinePass]);
                }
            }
            delta.Normalize();
            return delta;
        }

        /// <summary>
        /// Writes the reflected entries: values[0] = 2 v1 - v2 and values[n+1] = 2 vn - v(n-1). For
        /// example, v1 = 0 and v2 = 3 give values[0] = -3. The array must hold n + 2 entries, and
        /// nothing is written when n &lt;= 1.
        /// </summary>
        private void ExtendEndPoints(ref float[] values, int n)
        {
            if (n > 1)
            {
                values[0] = 2 * values[1] - values[2];
                values[n + 1] = 2 * values[n] - values[n - 1];
            }
        }

        // If used for knuckling, modifies deltaindex to point to the middle index of three consecutive equal points... Allows for KnuckleOff operation
        private bool CheckPointEquality(ref int deltaindex)
        {
            // Tries triples whose middle is at array index deltaindex, deltaindex + 1 or
            // deltaindex + 2, in that order, and shifts deltaindex by -1, 0 or +1 to match. With
            // the padded spline arrays, array index k is point k - 1, so the adjusted deltaindex
            // names the middle point of the triple. The index must lie strictly inside the point
            // list.
            if (deltaindex > 0 && deltaindex < m_points.Count - 1)
            {
                if (CheckPointEquality(deltaindex - 1))
                {
                    deltaindex = deltaindex - 1;
                    return true;
                }
                else if (CheckPointEquality(deltaindex))
                {
                    return true;
                }
                else if (CheckPointEquality(deltaindex + 1))
                {
                    deltaindex = deltaindex + 1;
                    return true;
                }
            }
            return false;
        }

        public void KnuckleOn(int index)
        {
            // The same Point3D object is inserted twice in front of itself, which leaves three
            // equal consecutive points; in spline mode ComputeBSpline then pins the curve there as
            // a corner.
            Point3D pt = m_points[index];
            m_points.Insert(index, pt);
            m_points.Insert(index, pt);
            SmoothingProcess();
        }

        public void KnuckleOff(int index)
        {
            if (m_points.Count > 2)
            {
                // When a triple is found, index now names its middle point.
                if (CheckPointEquality(ref index))
                {
                    // The later neighbour is removed first so that index - 1 still refers to the
                    // same point for the second removal; each RemoveAt resmooths.
                    RemoveAt(index + 1);
                    RemoveAt(index - 1);
                }
                SmoothingProcess();
            }
        }

        // returns true if there are three consecutive equal points starting at index
        private bool CheckPointEquality(int a)
        {
            // Compares only X and Y of entries a, a + 1 and a + 2; Z is ignored. The caller must
            // keep a + 2 inside the arrays.
            return Math.Abs(m_X[a + 1] - m_X[a]) < m_tolerance &&
                   Math.Abs(m_X[a + 1] - m_X[a + 2]) < m_tolerance &&
                   Math.Abs(m_Y[a + 1] - m_Y[a]) < m_tolerance &&
                   Math.Abs(m_Y[a + 1] - m_Y[a + 2]) < m_tolerance;
        }

        public void SetStyle(Pen style, bool newStyle)
        {
            // A null style is ignored and the current pen is kept.
            if (style == null)
            {
                return;
            }
            if (!newStyle)
            {
                // The caller's Pen object is shared, so later changes the caller makes to it show
                // up here.
                m_pen = style;
            }
            else
            {
                // Only color, width and dash style are copied into the new pen.
                m_pen = new Pen(style.Color, style.Width);
                m_pen.DashStyle = style.DashStyle;
            }
        }

        public void Draw(Viewer viewer = null)
        {
            int i;
            Point3D point;
            double tx = 0;
            double ty = 0;
            double tz = 0;
            float scale = 1.0f;

            // Lines need the line to be visible, a pen, at least two points and ShowLines; markers
            // below depend only on ShowMarkers.
            if (m_visible && m_pen != null && m_points.Count > 1 && m_showlines)
            {
                GL.Color3(m_pen.Color);
                Viewer.SetLineStyle(m_pen);
                // Two-point lines are drawn straight even in spline mode, because ComputeBSpline
                // does not solve for fewer than three points.
                if (m_type == PolylineType.Linear || m_points.Count == 2)
                {
                    GL.Begin(PrimitiveType.LineStrip);
                    for (i = 0; i < m_points.Count; i++)
                    {
                        // Points come from VertexAt; they pass through viewer.Vertex when a viewer
                        // is given, and go straight to GL otherwise.
                        point = VertexAt(i);
                        if (viewer != null) viewer.Vertex(point); else GL.Vertex3(point.X, point.Y, point.Z);
                    }
                    if (m_closed)
                    {
                        point = VertexAt(0);
                        if (viewer != null) viewer.Vertex(point); else GL.Vertex3(point.X, point.Y, point.Z);
                    }
                    GL.End();
                }

                // Samples m_refines * Count + 1 positions from factor 0 to 1; 5 points with 20
                // refines give 101 vertices. A spline that is not ready draws nothing here.
                if (m_type == PolylineType.Spline && m_spline_ready && m_points.Count > 2)
                {
                    int numPoints = m_refines * m_points.Count;
                    GL.Begin(PrimitiveType.LineStrip);
                    for (i = 0; i <= numPoints; ++i)
                    {
                        point = BSplineVertex(i / (float)numPoints);
                        if (viewer != null) viewer.Vertex(point); else GL.Vertex3(point.X, point.Y, point.Z);
                    }
                    GL.End();
                }
            }

            if (m_showmarkers)
            {
                if (m_symbol != null)
                {
                    if (viewer != null)
                    {
                        // The cast requires a View2D whenever a viewer is passed and a symbol is
                        // set.
                        View2D scrView = (View2D)viewer;
                        // Pixel-sized symbols are scaled by the view distance their size covers,
                        // divided by the size and by 3; other symbols keep scale 1.
                        scale = m_symbol.IsPixels ? (float)scrView.Distance(m_symbol.Size) / m_symbol.Size / 3.0f : 1.0f;
                        m_symbol.Scale = scale;
                    }
                    for (i = 0; i < m_points.Count; i++)
                    {
                        // Styled symbols are drawn at the viewer-transformed X and Y with Z set to
                        // 0; symbols with NoStyle are drawn by each point itself.
                        if (!m_symbol.NoStyle)
                        {
                            if (viewer != null)
                            {
                                viewer.Transform(m_points[i].X, m_points[i].Y, m_points[i].Z, out tx, out ty, out tz);
                            }
                            Vector3 position = new Vector3((float)tx, (float)ty, 0);
                            m_symbol.DrawOpenGL(viewer, position);
                        }
                        else m_points[i].Draw(viewer, m_symbol);
                    }
                }
                else
                {
                    // Without a symbol, plain GL points are drawn in m_point_size and
                    // m_point_color.
                    GL.PointSize(m_point_size);
                    GL.Color4(m_point_color);
                    GL.Begin(PrimitiveType.Points);
                    foreach (Point3D pt in m_points)
                    {
                        GL.Vertex3(pt.X, pt.Y, pt.Z);
                    }
                    GL.End();
                    GL.Disable(EnableCap.Texture2D);
                }
            }
        }

        /// <summary>
        /// Uses the given colors and sizes instead of the pen. Zero width skips the lines, zero
        /// size skips the points, and an empty line draws nothing.
        /// </summary>
        public void Draw(View2D viewer, Color line, float width, Color point, float size)
        {
            int i;
            Point3D pt;

            if (m_points.Count == 0)
            {
                return;
            }

            if (m_points.Count > 1 && width > 0.0f)
            {
                GL.LineWidth(width);
                GL.Color4(line);

                if (m_type == PolylineType.Linear || m_points.Count == 2)
                {
                    GL.Begin(PrimitiveType.LineStrip);

                    for (i = 0; i < m_points.Count; i++)
                    {
                        viewer.Vertex(m_points[i]);
                    }

                    if (m_closed)
                    {
                        viewer.Vertex(m_points[0]);
                    }
                    GL.End();
                }

                // Render the spline curve with an arbitrary density
                if (m_type == PolylineType.Spline && m_points.Count > 2)
                {
                    // The spline is solved again on every call here, so this path does not rely on
                    // m_spline_ready.
                    ComputeBSpline();
                    int numPoints = m_refines * m_points.Count;

                    GL.Begin(PrimitiveType.LineStrip);
                    for (i = 0; i <= numPoints; i++)
                    {
                        pt = BSplineVertex(i / (float)numPoints);
                        viewer.Vertex(pt);
                    }
                    GL.End();
                }
            }

            if (m_points.Count > 0 && size > 0.0f)
            {
                GL.PointSize(size);
                GL.Color4(point);
                GL.Begin(PrimitiveType.Points);

                foreach (Point3D p in m_points)
                {
                    viewer.Vertex(p);
                }

                GL.End();
                GL.Disable(EnableCap.Texture2D);
            }
        }
        
        public void DrawSmoothLines(View2D viewer, Color line, float width)
        {   // Smooth polyline in any case
            int i;
            Point3D pt = null;

            GL.LineWidth(width);
            GL.Color3(line);

            if (m_points.Count > 1)
            {
                GL.Begin(PrimitiveType.LineStrip);

                // Render the spline curve with an arbitrary density
                if (m_type == PolylineType.Spline && m_spline_ready && m_points.Count > 2)
                {
                    int numPoints = m_refines * m_points.Count;

                    for (i = 0; i <= numPoints; i++)
                    {
                        pt = BSplineVertex(i / (float)numPoints);
                        viewer.Vertex(pt);
                    }
                }
                else
                {
                    for (i = 0; i < m_points.Count; i++)
                    {
                        viewer.Vertex(m_points[i]);
                    }
                }
                GL.End();
            }
        }

        public void DrawSmoothLines(View2D viewer)
        {   // Smooth polyline in any case
            int i;
            Point3D pt = null;

            // Draws only a ready spline with more than two points, takes width and color from the
            // pen and sends vertices to GL without the viewer transform.
            if (m_pen != null)
            {
                if (m_points.Count > 1)
                {
                    GL.LineWidth(m_pen.Width);
                    GL.Color3(m_pen.Color);

                    // Render the spline curve with an arbitrary density
                    if (m_type == PolylineType.Spline && m_spline_ready && m_points.Count > 2)
                    {
                        int numPoints = m_refines * m_points.Count;
                        GL.Begin(PrimitiveType.LineStrip);
                        for (i = 0; i <= numPoints; i++)
                        {
                            pt = BSplineVertex(i / (float)numPoints);
                            GL.Vertex3(pt.X, pt.Y, pt.Z);
                        }
                        GL.End();
                    }
                }
            }
        }

        /// <summary>
        /// Draws only lines that are straight, or that have two points; spline lines with more
        /// points draw nothing here.
        /// </summary>
        public void DrawLinearLines(Viewer viewer)
        {
            int i;
            Point3D pt = null;
            if (m_points.Count > 1)
            {
                if (m_type == PolylineType.Linear || m_points.Count == 2)
                {
                    GL.Begin(PrimitiveType.LineStrip);
                    for (i = 0; i < m_points.Count; i++)
                    {
                        pt = VertexAt(i);
                        viewer.Vertex(pt.X, pt.Y, pt.Z);
                    }
                    if (m_closed)
                    {
                        pt = VertexAt(0);
                        viewer.Vertex(pt.X, pt.Y, pt.Z);
                    }
                    GL.End();
                }
            }
        }

        /// <summary>
        /// Point size and color come from whatever GL state the caller has set.
        /// </summary>
        public void DrawPoints(View2D viewer)
        {
            int i;
            Point3D pt;
            GL.Begin(PrimitiveType.Points);
            for (i = 0; i < m_points.Count; i++)
            {
                pt = VertexAt(i);
                viewer.Vertex(pt.X, pt.Y, pt.Z);
            }
            GL.End();
        }

        public void ReDrawLabels(View2D viewer)
        {
            // Only the river-mile labels are drawn; point labels are not.
            if (m_rm_labels != null)
            {
                m_rm_labels.Draw(viewer, false);
            }
        }

        /// <summary>
        /// Draws a strip at Z = 0 through the given points and then on to the extra point. The list
        /// must be non-empty for anything to appear, and point must not be null.
        /// </summary>
        public static void Draw(Viewer viewer, List<Point3D> points, Point3D point, Color lineColor, float lineThickness, float markerSize = 6)
        {
            int num = points.Count;

            if (num > 0)
            {
                GL.LineWidth(lineThickness);
                GL.Color3(lineColor);
                GL.Begin(PrimitiveType.LineStrip);
                for (int i = 0; i < num; i++)
                {
                    viewer.Vertex(points[i].X, points[i].Y, 0);
                }
                viewer.Vertex(point.X, point.Y, 0);
                GL.End();
            }
        }

        /// <summary>
        /// Rebuilds every 3D drawing array from the current points in viewer-transformed
        /// coordinates: line samples, indices, per-vertex line colors from the pen (opaque, black
        /// when there is no pen), marker positions and red marker colors. Old buffers are freed,
        /// and new ones are uploaded only when the GL version allows shaders.
        /// </summary>
        public void UpdateVBO(Viewer viewer)
        {
            Point3D pt;
            int pointCount;
            Color lineColor = Color.Black;

            if (m_pen != null)
            {
                lineColor = m_pen.Color;
            }
            
            List<Vector4> vectors = new List<Vector4>();
            List<Vector4> colors_p3d = new List<Vector4>();

            if (m_type == PolylineType.Spline && m_spline_ready && m_points.Count > 2)
            {
                // Example: 4 points with 20 refines give 81 samples at factors 0, 1/80, ..., 1,
                // with indices 0..80, plus a final 0 when the line is closed.
                pointCount = m_refines * m_points.Count + 1;     // includes the end point of the curve

                m_vertices = new Vector3[pointCount];
                m_indices = new int[m_closed ? pointCount + 1 : pointCount ];      // Adds an extra element for closed lines

                for (int i = 0; i < pointCount; i++)
                {
                    pt = BSplineVertex(i / (float)(pointCount - 1));
                    m_vertices[i] = viewer.Transform((float)pt.X, (float)pt.Y, (float)pt.Z);
                    vectors.Add(new Vector4(lineColor.R / 255.0f, lineColor.G / 255.0f, lineColor.B / 255.0f, 1.0f));
                    colors_p3d.Add(new Vector4(1, 0, 0, 1));
                    m_indices[i] = i;
                }
            }
            else
            {
                pointCount = m_points.Count;

                m_vertices = new Vector3[pointCount];
                m_indices = new int[m_closed ? pointCount + 1 : pointCount];      // Adds an extra element for closed lines

                for (int i = 0; i < m_points.Count; i++)
                {
                    pt = m_points[i];
                    m_vertices[i] = viewer.Transform((float)pt.X, (float)pt.Y, (float)pt.Z);
                    m_indices[i] = i;
                    vectors.Add(new Vector4(lineColor.R / 255.0f, lineColor.G / 255.0f, lineColor.B / 255.0f, 1.0f));
                    colors_p3d.Add(new Vector4(1, 0, 0, 1));
                }
            }
            if(m_closed)
            {   // First index becomes last index for closed lines                
                // pointCount is the slot after the last sample, which exists only because the
                // index array was sized one larger for closed lines.
                m_indices[pointCount] = 0;
            }

            m_marker_vertices = new Vector3[m_points.Count];
            for (int i = 0; i < m_points.Count; i++)
            {
                pt = m_points[i];
                m_marker_vertices[i] = viewer.Transform((float)pt.X, (float)pt.Y, (float)pt.Z);
            }

            m_colors = vectors.ToArray();
            m_colors_points = colors_p3d.ToArray();

            // Frees earlier buffers before new handles are written into the same slots.
            ClearVBO();

            if (viewer.VersionGL >= 1500)
            {   // Use shaders
                LoadVBO();

                if (m_showmarkers)
                {
                    // Marker buffers are rebuilt only when markers are shown, so after toggling
                    // ShowMarkers on, the next UpdateVBO is needed before DrawPoints3D has data.
                    ClearVBO_Points3D();
                    LoadVBO_Points3D();
                }
            }

            // Must come after ClearVBO, which zeroes the whole array including this count. Draw3D
            // treats a zero here as a request to rebuild.
            m_vbo[0] = m_indices.Length;    // element count
        }

        /// <summary>
        /// Starts at slot 1 because slot 0 is a count, then zeroes all slots so that none refers to
        /// a deleted buffer.
        /// </summary>
        public void ClearVBO()
        {
            for (int i = 1; i < m_vbo.Length; i++)
            {
                if (m_vbo[i] > 0)
                {
                    GL.DeleteBuffers(1, ref m_vbo[i]);
                }
            }
            Array.Clear(m_vbo, 0, m_vbo.Length);
        }

        public void ClearVBO_Points3D()
        {
            for (int i = 1; i < m_vbo_shaders.Length; i++)
            {
                if (m_vbo_shaders[i] > 0)
                {
                    GL.DeleteBuffers(1, ref m_vbo_shaders[i]);
                }
            }
            Array.Clear(m_vbo_shaders, 0, m_vbo_shaders.Length);
        }

        public void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!m_visible) return;

            // A missing count, or a missing vertex buffer when shaders are used, triggers a
            // rebuild. If either is still missing, nothing is drawn.
            if ((m_vbo[0] == 0) || (viewer.VersionGL >= 1500 && m_vbo[1] == 0))
            {
                UpdateVBO(viewer);
                if ((m_vbo[0] == 0) || (viewer.VersionGL >= 1500 && m_vbo[1] == 0)) return;
            }
            // Without an index buffer on the shader path, only selection mode continues.
            if (viewer.VersionGL >= 1500 && m_vbo[2] == 0 && selectionMode == false) return;

            // Client vertex-array state is saved here and restored after drawing, so the
            // ColorArray and VertexArray enables set by DrawVBO do not leak out. Alpha blending
            // stays enabled until DrawPoints3D turns it off.
            GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            Viewer.SetLineStyle(m_pen);
            if (viewer.VersionGL >= 1500)
            {   // Use vertex and color buffer arrays
                DrawVBO(viewer, selectionMode);
            }
            else if (viewer.VersionGL >= 1100)
            {   // Use vertex array
                DrawVertexArrays(viewer, selectionMode);
            }
            else
            {   // Use immediate mode drawing
                DrawImmediate(viewer, selectionMode);
            }
            GL.PopClientAttrib();

            // Markers are drawn after the client state is popped; DrawPoints3D only issues a draw
            // call when the shader path is available.
            if (m_showmarkers)
            {
                DrawPoints3D(viewer);
            }
        }

        public void LoadVBO_Points3D()
        {
            // Attribute locations 0 and 1 are stored so that program linking, attribute pointers
            // and enable calls all use the same numbers.
            m_vao[1] = 0;
            m_vao[5] = 1;  // color buffer

            var arrayNames = new Dictionary<int, string>();    // array name assignments
            arrayNames.Add(m_vao[1], "in_position");
            arrayNames.Add(m_vao[5], "in_color");
            if (m_shader != 0) GL.DeleteProgram(m_shader);
            // The program is rebuilt on each call, and the old one is deleted first to free its
            // handle.
            m_shader = Shader.CreateProgram(vertShader, fragShader, "", arrayNames);

            GL.GenBuffers(1, out m_vbo_shaders[1]);       // Generate Vertex Buffer Object (VBO)
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo_shaders[1]);

            // Uploads the marker positions and colors that UpdateVBO prepared, so UpdateVBO must
            // have filled them before this runs.
            GL.BufferData<Vector3>(BufferTarget.ArrayBuffer, m_marker_vertices.Length * Vector3.SizeInBytes,
                            m_marker_vertices, BufferUsageHint.StaticDraw);

            GL.GenBuffers(1, out m_vbo_shaders[5]);       // Generate Color Buffer Object (CBO)
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo_shaders[5]);

            GL.BufferData<Vector4>(BufferTarget.ArrayBuffer, m_colors_points.Length * Vector4.SizeInBytes,
                            m_colors_points, BufferUsageHint.StaticDraw);

            // The vertex array object is recreated so that it records the new buffers and
            // attribute formats.
            if (m_vao[0] != 0) GL.DeleteVertexArrays(1, ref m_vao[0]);
            GL.GenVertexArrays(1, out m_vao[0]);
            GL.BindVertexArray(m_vao[0]);
            GL.EnableVertexAttribArray(m_vao[1]);
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo_shaders[1]);
            GL.VertexAttribPointer(m_vao[1], 3, VertexAttribPointerType.Float, true, 0, 0);

            GL.EnableVertexAttribArray(m_vao[5]);
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo_shaders[5]);
            GL.VertexAttribPointer(m_vao[5], 4, VertexAttribPointerType.Float, true, 0, 0);
            m_vbo_shaders[0] = m_points.Count;
        }

        /// <summary>
        /// On the shader path, the fixed-function projection and modelview matrices are read back
        /// so that markers line up with lines drawn through the legacy pipeline. Both point-size
        /// and blending states are disabled afterwards.
        /// </summary>
        public void DrawPoints3D(View3D viewer)
        {
            GL.PointSize(10);
            GL.Enable(EnableCap.ProgramPointSize);

            if (viewer.VersionGL >= 1500)
            {
                GL.UseProgram(m_shader);
                // Projection matrix
                Matrix4 projMatrix = Matrix4.Identity;
                GL.GetFloat(GetPName.ProjectionMatrix, out projMatrix);
                // Modelview matrix
                Matrix4 modelViewmatrix = Matrix4.Identity;
                GL.GetFloat(GetPName.ModelviewMatrix, out modelViewmatrix);
                // Projection*ModelView matrix
                Matrix4 transform = Matrix4.Identity * modelViewmatrix * projMatrix;
                GL.UniformMatrix4(GL.GetUniformLocation(m_shader, "transform"), false, ref transform);

                GL.EnableVertexAttribArray(m_vao[1]);
                GL.EnableVertexAttribArray(m_vao[5]);

                GL.BindVertexArray(m_vao[0]);
                // Draws one point per current input point; the count is read from m_points, not
                // from the count stored at load time.
                GL.DrawArrays(PrimitiveType.Points, 0, m_points.Count);

                GL.DisableVertexAttribArray(m_vao[5]);
                GL.DisableVertexAttribArray(m_vao[1]);
                GL.UseProgram(0);
            }

            GL.Disable(EnableCap.Blend);
            GL.Disable(EnableCap.ProgramPointSize);
        }

        /// <summary>
        /// Fills the vertex, index and color slots that DrawVBO reads; a slot stays 0 when no
        /// buffer handle is returned.
        /// </summary>
        public virtual void LoadVBO()
        {
            m_vbo[1] = Object3D.SetArrayBuffer<Vector3>(m_vertices, Vector3.SizeInBytes, "in_position");
            m_vbo[2] = Object3D.SetElementArrayBuffer(m_indices, "vbo_index");
            m_vbo[5] = Object3D.SetArrayBuffer<Vector4>(m_colors, Vector4.SizeInBytes, "in_color");
        }

        /// <summary>
        /// Feeds the buffers to the fixed-function client arrays and draws m_vbo[0] unsigned-int
        /// indices as one strip. Only the color array is disabled here; Draw3D's PopClientAttrib
        /// restores the rest.
        /// </summary>
        public void DrawVBO(View3D viewer, bool selectionMode = false)
        {
            if(m_vbo[0] == 0 || m_vbo[1] == 0)
            {
                return;
            }
            if(m_vbo[2] == 0 && selectionMode == false)
            {
                return;
            }
            if(m_vbo[5] != 0)
            {   // Use color buffer if available
                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[5]);
                GL.ColorPointer(4, ColorPointerType.Float, Vector4.SizeInBytes, (IntPtr)0);
                GL.EnableClientState(ArrayCap.ColorArray);
            }

            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[1]);
            GL.VertexPointer(3, VertexPointerType.Float, Vector3.SizeInBytes, (IntPtr)0);
            GL.EnableClientState(ArrayCap.VertexArray);

            GL.BindBuffer(BufferTarget.ElementArrayBuffer, m_vbo[2]);
            GL.DrawElements(PrimitiveType.LineStrip, m_vbo[0], DrawElementsType.UnsignedInt, (IntPtr)0);
            GL.DisableClientState(ArrayCap.ColorArray);
        }

        /// <summary>
        /// Reads vertices and indices from client memory and uses the count in m_vbo[0], which
        /// UpdateVBO sets to the index array length.
        /// </summary>
        public void DrawVertexArrays(View3D viewer, bool selectionMode = false)
        {
            if(m_vertices == null)
            {
                return;
            }

            if(m_indices == null)
            {
                return;
            }

            GL.EnableClientState(ArrayCap.VertexArray);
            GL.VertexPointer<Vector3>(3, VertexPointerType.Float, 0, m_vertices);
            GL.DrawElements<Int32>(PrimitiveType.LineStrip, m_vbo[0], DrawElementsType.UnsignedInt, m_indices);
            GL.DisableClientState(ArrayCap.VertexArray);
        }

        /// <summary>
        /// Walks every index in order, including the trailing 0 of a closed line, so the strip
        /// returns to the first sample.
        /// </summary>
        public void DrawImmediate(View3D viewer, bool selectionMode = false)
        {
            int i, n;
            int index;
            
            if(m_vertices == null)
            {
                return;
            }

            if(m_indices == null)
            {
                return;
            }

            n = m_indices.Length;

            GL.Begin(PrimitiveType.LineStrip);       // Rendering Lines
            for (i = 0; i < n; i++)
            {
                index = m_indices[i];
                GL.Vertex3(m_vertices[index]);
            }
            GL.End();
        }

        /// <summary>
        /// Places a label wherever the river-mile measure along the XY length reaches a multiple of
        /// delta, reusing the first existing label as a prototype. Example: points (0,0) and
        /// (3000,4000) with scale 0.001, offset 0 and delta 1 give a length of 5000 and labels 0 to
        /// 5 at fractions 0, 0.2, ..., 1 of the segment.
        /// </summary>
        public void CreateRiverMiles(OverlayLayer parent, LabelLayer layer, double delta, double scale = 1.0, double offset = 0)
        {
            TextLabel prototype = (m_rm_labels.Count > 0) ? m_rm_labels[0] : null;
            m_rm_labels.Clear();

            // The arguments are stored through float casts, so the properties read back the
            // rounded values.
            m_rm_scale = (float)scale;
            m_rm_offset = (float)offset;
            m_rm_delta = (float)delta;

            double dx, dy, len;
            double x1, y1;
            double L, lengthBegin = 0;
            double rmBegin = lengthBegin * m_rm_scale + m_rm_offset;
            double rmEnd;
            // beginID and index start at the floor and ceiling of the first value, so an offset of
            // 0.3 with delta 1 puts the first label at 1.
            int beginID = (int)Math.Floor(rmBegin / m_rm_delta);
            int index = (int)Math.Ceiling(rmBegin / m_rm_delta);
            int endID;

            for (int i = 0; i < m_points.Count - 1; i++)
            {
                dx = m_points[i + 1].X - m_points[i].X;
                dy = m_points[i + 1].Y - m_points[i].Y;
                len = Math.Sqrt(dx * dx + dy * dy);
                lengthBegin += len;
                rmEnd = lengthBegin * m_rm_scale + m_rm_offset;
                endID = (int)Math.Floor(rmEnd / m_rm_delta);

                // index carries over between segments, so a multiple that falls exactly on a
                // shared end point is labelled only once.
                while (index >= beginID && index <= endID)
                {
                    L = index * m_rm_delta;
                    // Fraction along the current segment at which the measure reaches L; for L = 2
                    // in the example above it is (2 - 0) / (5000 * 0.001) = 0.4.
                    double offset_len = (L - rmBegin) / (len * m_rm_scale);
                    x1 = m_points[i].X + dx * offset_len;
                    y1 = m_points[i].Y + dy * offset_len;
                    // Add Label
                    m_rm_labels.AddLabel(x1, y1, 0, L.ToString(), prototype);
                    ++index;
                }
                // The end value of this segment becomes the start value of the next.
                rmBegin = rmEnd;
                beginID = endID;
            }
        }

        /// <summary>
        /// Sums XY segment lengths only, unlike Length, which includes Z.
        /// </summary>
        public double TotalLength()
        {
            double dx, dy;
            double length = 0;

            for (int i = 0; i < m_points.Count - 1; i++)
            {
                dx = m_points[i + 1].X - m_points[i].X;
                dy = m_points[i + 1].Y - m_points[i].Y;
                length += Math.Sqrt(dx * dx + dy * dy);
            }
            return length;
        }

        /// <summary>
        /// value is both a threshold and an output: the end point of the shortest XY segment
        /// shorter than the incoming value is returned, and value is set to that length. Passing
        /// double.MaxValue finds the overall shortest; null means no segment was shorter.
        /// </summary>
        public Point3D ShortestSegment(ref double value)
        {
            Point3D pt = null;

            if (Points.Count > 1)
            {
                Point3D prev = Points[0];
                for (int i = 1; i < Points.Count; i++)
                {
                    double dx = Points[i].X - prev.X;
                    double dy = Points[i].Y - prev.Y;

                    double length = Math.Sqrt(dx * dx + dy * dy);
                    if (length < value)
                    {
                        pt = Points[i];
                        value = length;
                    }
                 
                    prev = Points[i];
                }
            }
            return pt;
        }    

        public static bool ExportP2D(StreamWriter fo, Polyline3D line, string name)
        {
            // Writes the name, then X Y rows with four decimals, then a NaN row that ends the
            // line; lines with fewer than two points are skipped and report false.
            int num = line.Points.Count;

            if (num < 2)
            {
                return false;
            }

            fo.WriteLine(name);     // Line name
            for (int i = 0; i < num; i++)
            {
                fo.WriteLine("{0,6:F4} {1,6:F4}", line.Points[i].X, line.Points[i].Y);
            }
            fo.WriteLine("\tNaN\tNaN");

            return true;
        }

        public static bool ExportLdb(StreamWriter fo, Polyline3D line, string name)
        {
            // Writes the name, a header with the point count and a dimension of 2, then X Y rows;
            // only X and Y are written.
            int num = line.Points.Count;

            if (num < 2)
            {
                return false;
            }

            fo.WriteLine(name);     // Line name
            fo.WriteLine("{0,6} {1,6}", num, 2);      // number of points and dimensionality of line (always 2D)

            for (int i = 0; i < num; i++)
            {
                fo.WriteLine("{0,6:F4} {1,6:F4}", line.Points[i].X, line.Points[i].Y);
            }

            return true;
        }

        public static bool ExportXYZ(StreamWriter fo, Polyline3D line, string name)
        {
            // Writes one row per point with Z written as 0 and a fourth column of 1 on every point
            // except the last, which gets 0. There is no minimum point count, and name is not
            // written.
            int num = line.Points.Count;

            for (int i = 0; i < num; i++)
            {
                fo.WriteLine("{0:0.000000} {1:0.000000} {2} {3}",
                    line.Points[i].X, line.Points[i].Y, 0, (i < num - 1) ? 1 : 0);
            }
            return true;
        }

        public static bool ExportMif(StreamWriter mif, Polyline3D line, string name)
        {
            // Writes a PLINE block with the point count, the coordinates and a fixed Pen clause;
            // fewer than two points report false.
            int num = line.Points.Count;

            if (num < 2)
            {
                return false;
            }

            mif.WriteLine("PLINE {0:D}", num);
            for (int i = 0; i < num; i++)
            {
                mif.WriteLine("\t{0:0.000000} {1:0.000000}", line.Points[i].X, line.Points[i].Y);
            }
            mif.WriteLine("\tPen (2,2,0)");

            return true;
        }

        public bool PickObjectAt(Point3D pt, float tolerance)
        {
            // Tests vertices only, not the segments between them.
            foreach (Point3D p in m_points)
            {
                if (p.PickObjectAt(pt, tolerance))
                {
                    return true;
                }
            }
            return false;
        }

        // Determine if the point on the polyline. Returns 1 based array index or 0 if not on the line
        // NOTE: Segments can be found when resulting array index is < 0, ArraySeg = [-index - 1, -index]
        public int IsCloseTo(Point3D point, float tolerance)
        {
            // Vertex hits return i + 1. In spline mode the curve is sampled as in Draw; a sample
            // at an exact vertex position returns token + 1, and any other hit returns -(token +
            // 1), meaning the curve between points token and token + 1. For example, with 4 points
            // and sample 30 of 80, the position is 1.125, so -2 is returned. In linear mode a hit
            // on the segment from point i - 1 to point i returns -i; 0 means a miss.
            for (int i = 0; i < m_points.Count; i++)
            {
                if (m_points[i].IsCloseTo(point, tolerance))
                {
                    return i + 1;
                }
            }

            if (m_type == PolylineType.Spline && m_points.Count > 2)
            {
                // The spline is solved again on each call, so picking does not depend on
                // m_spline_ready.
                ComputeBSpline();
                int numPoints = m_refines * m_points.Count;
                double increment;

                for (int i = 0; i <= numPoints; i++)
                {
                    increment = i / (float)numPoints;
                    Point3D pt = BSplineVertex((float)increment);
                    if (point.IsCloseTo(pt, tolerance))
                    {
                        int token = (int)Math.Floor(increment * (m_points.Count - 1));
                        if (increment * (m_points.Count - 1) != token)
                        {   // Return negative value to denote BSpline curvature (check in caller!!!)
                            return -(token + 1);    // return index for curvature
                        }
                        else
                        {
                            return token + 1;       // return index for BSpline vertices only
                        }
                    }
                }
            }
            else if (m_points.Count > 1)
            {   // Linear polyline pick
                Point3D vt1;
                Point3D vt2;

                vt1 = m_points[0];
                for (int i = 1; i < m_points.Count; i++)
                {
                    vt2 = m_points[i];
                    if (Geometry.IsNearBy(point.X, point.Y, vt1.X, vt1.Y, vt2.X, vt2.Y, tolerance) >= 0)
                    {
                        return -i;  // returns negative index for linear picked segment
                    }
                    vt1 = vt2;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the index of the end point of the first segment that crosses pt1-pt2, or -1.
        /// With isClosed the closing segment from the last point to point 0 is tested first, and a
        /// crossing there returns 0.
        /// </summary>
        public int Intersect(Point3D pt1, Point3D pt2, bool isClosed = false)
        {
            int index1 = 0;
            int index2 = 1;

            if (m_points.Count < 2)
            {   // Need at least 2 points for an intersection
                return -1;
            }

            if (isClosed)
            {
                index1 = m_points.Count - 1;    // Select last point
                index2 = 0;                     // Select first point
            }

            Point3D p1 = m_points[index1];
            for (int i = index2; i < m_points.Count; i++)
            {
                Point3D p2 = m_points[i];
                if (Geometry.LinesIntersect(p1, p2, pt1, pt2))
                {
                    return i;
                }
                p1 = p2;
            }
            return -1;
        }

        public int Inside(Point3D pt1, Point3D pt2)
        {
            // Returns the first point for which Point3D.IsInside(pt1, pt2) holds, or -1 when none
            // does.
            for (int i = 0; i < m_points.Count; i++)
            {
                if (m_points[i].IsInside(pt1, pt2))
                {
                    return i;
                }
            }
            return -1;
        }

        public int Inside(Point3D[] polygon)
        {
            for (int i = 0; i < m_points.Count; i++)
            {
                if (Geometry.InsidePolygon(m_points[i], polygon))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool Contains(Point3D point, bool winding = false)
        {
            // The points are taken as a polygon outline, and winding is passed on to the crossing
            // test.
            return PointInPolygon.CrossingsTest(point, m_points, winding);
        }

        public Point3D AddPoint(Point3D pt, float tol, int flag = 0)
        {
            Point3D np = null;

            // Only negative results, meaning hits on a segment or on the curve, insert a point.
            // Both -i (linear) and -(token + 1) (spline) become the index of the segment's end
            // point, so the new point lands between its two ends. Vertex hits and misses return
            // null.
            int index = IsCloseTo(pt, tol);

            if (index < 0)     // search for negative indices only
            {
                index = -index;
                np = new Point3D(pt.X, pt.Y, pt.Z);
                if (index < m_points.Count)
                {
                    // Inserts straight into m_points without the overridden InsertPoint, so no
                    // smoothing step runs here.
                    m_points.Insert(index, np);
                }
                else
                {
                    m_points.Add(np);
                }
            }

            return np;
        }

        /// <summary>
        /// Delegates to AddPoint; the result is null unless the point falls on a segment or on the
        /// curve.
        /// </summary>
        public Point3D InsertPoint(Point3D pt, float tol, int flag = 0)
        {
            return AddPoint(pt, tol, flag);
        }

        public Point3D DeleteNodeAt(Point3D pt, float tol)
        {
            Point3D p = null;

            // Only vertex hits, which come back as 1-based positive values, delete anything;
            // segment and curve hits return null and change nothing.
            int index = IsCloseTo(pt, tol);

            if (index > 0 && index <= m_points.Count)
            {   // for index > 0
                p = m_points[index - 1];
                m_points.RemoveAt(index - 1);
            }
            return p;
        }

        public Point3D FindPointAt(Point3D pt, float tol)
        {
            // Uses Point3D.IsClose rather than IsCloseTo, and returns the stored object itself.
            foreach (Point3D p in m_points)
            {
                if (p.IsClose(pt, tol))
                {
                    return p;
                }
            }
            return null;
        }

        public Polyline3D SplitAt(Point3D pt, float tol, bool addPoint = true)
        {
            // returns polyline that contains both the split point and added point

            double value = GetObjectAt(pt, tol, false);
            // first is the vertex or segment start and increment the position along the segment; a
            // miss gives first = -1, which fails both branches below.
            int first = (int)value;
            double increment = value - first;

            bool addAtEnd = addPoint;
            // Without an added point, the split must fall on an interior vertex or segment; with
            // one, any index from 0 to Count - 1 is accepted.
            if (!addPoint && first > 0 && first < m_points.Count - 1 ||
                addPoint && first >= 0 && first <= m_points.Count - 1)
            {
                // A pick on or next to a vertex snaps to that vertex, which then ends this line
                // and starts the new one instead of being appended a second time.
                if (pt.IsClose(m_points[first], tol) || (Math.Abs(increment) < 1e-6))
                {
                    pt = m_points[first];
                    addAtEnd = false;
                }
                // Example: 5 points split at 2.5 with addPoint gives a new line [pt, P3, P4], and
                // this line becomes [P0, P1, P2, pt]; a vertex hit at 2 gives [P2, P3, P4] and
                // [P0, P1, P2].
                Polyline3D newLine = new Polyline3D();
                // The type is set before the points are added so that each Add smooths in the
                // right mode; the closed flag and the pen are not copied.
                newLine.Type = Type;

                if (addPoint)
                {
                    newLine.Add(pt);
                }
                for (int i = first + 1; i < m_points.Count; i++)
                {
                    newLine.Add(m_points[i]);
                }
                // This line is cut back to points 0..first before the split point is appended.
                m_points.RemoveRange(first + 1, m_points.Count - first - 1);
                if (addAtEnd)
                {
                    Add(pt);
                }
                // A new line with one point or none yields null, but this line has already been
                // cut and possibly extended by then.
                if (newLine.PointCount <= 1)
                {
                    return null;
                }
                return newLine;
            }
            return null;
        }

        public void Join(Polyline3D pt, float tol)
        {
            // The other line's first point is skipped when it coincides with this line's last
            // point, so the joint is not doubled. This line must have at least one point.
            int i = (m_points[m_points.Count - 1].IsClose(pt.Points[0], tol)) ? 1 : 0;
            for (; i < pt.Points.Count; i++)
            {
                Add(pt.Points[i]);
            }
        }

        public virtual void Properties(EvralixControl control, object obj)
        {
            // Fills the grid with 13 rows in a fixed order that PropertiesUpdate reads back by
            // position; Name, Type, Closed, Spline Refines and Tolerance stay editable.
            if (control == null || obj is Polyline3D == false) return;

            Polyline3D p3d = (Polyline3D)obj;
            Color headercolor = Color.FromArgb(15790320);
            DataGridView grid = (DataGridView)control.Data;

            grid.Columns[0].HeaderCell.Style.BackColor = headercolor;
            grid.Columns[1].HeaderCell.Style.BackColor = headercolor;
            grid.Columns[0].DefaultCellStyle.BackColor = headercolor;

            grid.Rows.Clear();
            grid.Rows.Add("Name", p3d.Name);
            grid.Rows.Add("Type", string.Format("{0:D}", (int)p3d.m_type));
            grid.Rows.Add("Closed", p3d.m_closed ? "True" : "False");
            grid.Rows.Add("Length", p3d.Length.ToString("f"));
            grid.Rows.Add("Point Count", p3d.Points.Count.ToString());
            grid.Rows.Add("XMin", string.Format("{0:f2}", p3d.Bounds.Min.X));
            grid.Rows.Add("XMax", string.Format("{0:f2}", p3d.Bounds.Max.X));
            grid.Rows.Add("YMin", string.Format("{0:f2}", p3d.Bounds.Min.Y));
            grid.Rows.Add("YMax", string.Format("{0:f2}", p3d.Bounds.Max.Y));
            grid.Rows.Add("ZMin", string.Format("{0:f2}", p3d.Bounds.Min.Z));
            grid.Rows.Add("ZMax", string.Format("{0:f2}", p3d.Bounds.Max.Z));
            grid.Rows.Add("Spline Refines", p3d.m_refines.ToString());
            grid.Rows.Add("Tolerance", p3d.Tolerance.ToString());

            for (int i = 0; i < grid.RowCount; i++)
            {
                grid.Rows[i].HeaderCell.Value = string.Format(" {0}", i + 1);
                // Rows 3 to 10 (length, point count and bounds) are computed values and are made
                // read-only.
                if (i > 2 && i < 11)
                {
                    grid.Rows[i].ReadOnly = true;
                }
            }

            grid.Parent.Visible = true;       // Make grid visible
            control.Source = obj;
            // Existing handlers are cleared before this one is attached, so an update reaches only
            // the object shown last.
            control.ClearHandler();
            control.Update += new EventHandler(PropertiesUpdate);
            control.Button.Enabled = true;
        }

        public virtual void PropertiesUpdate(object sender, EventArgs e)
        {
            // Reads the rows by position, so it must keep the same order as Properties. Each value
            // that fails to convert is skipped, and the old value stays.
            if (sender is EvralixControl)
            {
                DataGridView grid = (DataGridView)((EvralixControl)sender).Data;
                if (grid.RowCount > 12)
                {
                    Polyline3D p3d = (Polyline3D)((EvralixControl)sender).Source;
                    p3d.Name = grid.Rows[0].Cells[1].Value.ToString();
                    // Going through the Type property resmooths the line; the refines value is
                    // written straight to the field.
                    try { p3d.Type = (PolylineType)Convert.ToInt32(grid.Rows[1].Cells[1].Value); } catch { }
                    // Closed accepts a boolean string, or failing that an integer, where 1 means
                    // true.
                    try { p3d.IsClosed = Convert.ToBoolean(grid.Rows[2].Cells[1].Value); } catch { try { p3d.IsClosed = (Convert.ToInt32(grid.Rows[2].Cells[1].Value)==1); } catch { } }
                    try { p3d.m_refines = Convert.ToInt32(grid.Rows[11].Cells[1].Value); } catch { }
                    try { p3d.Tolerance = Convert.ToDouble(grid.Rows[12].Cells[1].Value); } catch { }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public override string ToJSON() 
        {
            // Builds {"Polyline3D":{"points":[...],"closed":...}} with the invariant culture, so
            // decimals always use a dot; the name is not included. Example: one open point (1,2,0)
            // gives {"Polyline3D":{"points": [{"x":1, "y":2, "z":0}], "closed":false}}.
            string vertices = "";
            int count = m_points.Count;
            string json;

            if (count > 0) {
                string[] strPoints = new string[count];
                for (int i = 0; i < count; i++) {
                    // Doubled braces are literal braces in the format string.
                    strPoints[i] = string.Format(CultureInfo.InvariantCulture, "{{\"x\":{0}, \"y\":{1}, \"z\":{2}}}", m_points[i].X, m_points[i].Y, m_points[i].Z);
                }
                // An empty line leaves vertices empty, which yields an empty points array.
                vertices = string.Join(",  ", strPoints);
            }

            json = "{\"Polyline3D\":";

            if (m_closed) {
                json += "{\"points\": [" + vertices + "], \"closed\":true}}";
            } else {
                json += "{\"points\": [" + vertices + "], \"closed\":false}}";
            }

            json += "";
            return json;
        }
    }
}
