/*
 * Represents a point with three double coordinates stored in one array. It offers planar distance,
 * segment and box tests, OpenGL drawing, a property-grid editor for Z, and INI and text output.
 * Annotation extends the point with text, display flags, a symbol and a label style.
 * PointCollection keeps a list of points together with a running coordinate sum and count, so its
 * centroid is a division rather than a loop, and each add, insert, remove and change adjusts that
 * sum. Editing goes through EvralixControl: Properties fills the grid and attaches KeyPressed and
 * PropertiesUpdate, which write the Z cell back to the point held as the control's Source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace EVRALIX
{
    /// <summary>
    /// Marked serializable. The coordinates live in m_values, and Tag holds any caller object,
    /// which Equals and ToString ignore.
    /// </summary>
    [Serializable]
    public class Point3D
    {
        protected object m_object;
        /// <summary>
        /// Per-axis tolerance shared by all instances and used by Equals; two points match when
        /// each coordinate differs by at most 0.000001.
        /// </summary>
        protected static double m_epsilon = 0.000001;
        /// <summary>
        /// Holds three entries, X, Y and Z in that order, created by both constructors. ReadIniFile
        /// writes into it directly.
        /// </summary>
        protected double[] m_values;
        public double X
        {
            get { return m_values[0]; }
            set { m_values[0] = value; }
        }
        public double Y
        {
            get { return m_values[1]; }
            set { m_values[1] = value; }
        }
        public double Z
        {
            get { return m_values[2]; }
            set { m_values[2] = value; }
        }
        public object Tag
        {
            get { return m_object; }
            set { m_object = value; }
        }
        public Point3D()
        {
            m_values = new double[3];
        }
        /// <summary>
        /// Z defaults to 0, so new Point3D(2, 3) is the point (2, 3, 0).
        /// </summary>
        public Point3D(double ptX, double ptY, double ptZ = 0)
        {
            m_values = new double[3];
            X = ptX; Y = ptY; Z = ptZ;
        }
        public void SetCoordinates(double ptX, double ptY, double ptZ)
        {
            X = ptX; Y = ptY; Z = ptZ;
        }
        public void Assign(double ptX, double ptY, double ptZ)
        {
            X = ptX; Y = ptY; Z = ptZ;
        }
        /// <summary>
        /// Copies the three coordinates and then raises Changed unless updateFlag is false; the
        /// double overloads above never raise it.
        /// </summary>
        public void Assign(Point3D pt, bool updateFlag = true)
        {
            X = pt.X; Y = pt.Y; Z = pt.Z;
            OnChanged(updateFlag);
        }
        public void Offset(double dX, double dY, double dZ = 0)
        {
            X += dX; Y += dY; Z += dZ;
        }
        public void Add(double x, double y, double z = 0)
        {
            X += x; Y += y; Z += z;
        }
        public void Add(Point3D pt)
        {
            X += pt.X; Y += pt.Y; Z += pt.Z;
        }
        /// <summary>
        /// Sets this point to the per-axis minimum of two points, so (1,5,2) and (3,4,0) give
        /// (1,4,0); MaxCoords does the reverse and gives (3,5,2).
        /// </summary>
        public void MinCoords(Point3D pt1, Point3D pt2)
        {
            X = (pt1.X > pt2.X) ? pt2.X : pt1.X;
            Y = (pt1.Y > pt2.Y) ? pt2.Y : pt1.Y;
            Z = (pt1.Z > pt2.Z) ? pt2.Z : pt1.Z;
        }
        public void MaxCoords(Point3D pt1, Point3D pt2)
        {
            X = (pt1.X < pt2.X) ? pt2.X : pt1.X;
            Y = (pt1.Y < pt2.Y) ? pt2.Y : pt1.Y;
            Z = (pt1.Z < pt2.Z) ? pt2.Z : pt1.Z;
        }
        /// <summary>
        /// Scales the vector to length one. The length and its reciprocal are held as float, so the
        /// scaling is done in single precision; a zero vector is left unchanged.
        /// </summary>
        public void Normalize()
        {
            float length;

            length = (float)Math.Sqrt(X * X + Y * Y + Z * Z);
            if (length > 0)
            {
                length = 1.0f / length;
                X *= length; Y *= length; Z *= length;
            }
        }
        /// <summary>
        /// Planar distance only: Z of both points is ignored, so (0,0,5) and (3,4,0) are 5 apart.
        /// </summary>
        public double Distance(double x, double y)
        {
            double dx, dy;
            dx = X - x; dy = Y - y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
        public double Distance(Point3D pt)
        {
            return Distance(pt.X, pt.Y);
        }
        /// <summary>
        /// Direction in degrees from pt to this point, from -180 to 180; with pt at (0,0) and this
        /// point at (0,1) the result is 90.
        /// </summary>
        public double Angle(Point3D pt)
        {
            double dx;
            dx = X - pt.X;
            return Math.Atan2(Y - pt.Y, dx) * 180.0 / Math.PI;
        }
        /// <summary>
        /// True when the planar distance multiplied by eps is under 10; a distance of 0.5 with eps
        /// 10 gives 5, so it counts as near.
        /// </summary>
        public bool NearPoint(Point3D pt, double eps)
        {
            double d = Distance(pt);
            if (d * eps < 10) return true;
            return false;
        }
        public double DistanceToSegment(Point3D pt1, Point3D pt2)
        {
            double pd;
            double dd;

            dd = pt1.Distance(pt2);
            // A segment shorter than 0.000001 is treated as the single point pt1, which also keeps
            // the division below away from zero.
            if (dd < 0.000001)
            {
                return Distance(pt1);
            }
            // Rotates the plane so the segment runs along the first axis: lx is each point's
            // position along the segment and ly its offset across it, so ly1 equals ly2. For pt1
            // (0,0), pt2 (10,0) and this point at (5,3), st is 1 and ct is 0, px is 5, between 0
            // and 10, and the result is |3 - 0| = 3.
            double deltX = pt2.X - pt1.X;
            double deltY = pt1.Y - pt2.Y;
            dd = 1.0 / dd;
            double st = deltX * dd;
            double ct = deltY * dd;
            double lx1 = st * pt1.X - ct * pt1.Y;
            double lx2 = st * pt2.X - ct * pt2.Y;
            double px = st * X - ct * Y;
            double ly1 = ct * pt1.X + st * pt1.Y;
            double ly2 = ct * pt2.X + st * pt2.Y;
            double py = ct * X + st * Y;

            // A non-positive product means px lies between the two ends, so the perpendicular
            // offset is the distance; otherwise an end point is nearest, and the rotated offsets
            // give the same lengths as unrotated ones.
            if ((px - lx1) * (px - lx2) <= 0)
            {
                pd = Math.Abs(py - ly1);
            }
            else
            {
                pd = Math.Min(Utilities.HYPOT((px - lx1), (py - ly1)),
                    Utilities.HYPOT((px - lx2), (py - ly2)));
            }
            return pd;
        }
        /// <summary>
        /// Same scaling rule as NearPoint, but with a threshold of 5 against the distance to the
        /// segment.
        /// </summary>
        public bool NearSegment(Point3D pt1, Point3D pt2, double eps)
        {
            double d = DistanceToSegment(pt1, pt2);
            if (d * eps < 5) return true;
            return false;
        }
        /// <summary>
        /// Compares in screen space: this point is mapped through viewer.ToScreen and must lie
        /// within tol in both X and Y of the given screen point, a square test rather than a
        /// circle.
        /// </summary>
        public bool IsClose(PointF point, Graph2D viewer, int tol = 4)
        {
            PointF pt = viewer.ToScreen(this);
            if (Math.Abs(pt.X - point.X) <= tol && Math.Abs(pt.Y - point.Y) <= tol)
                return true;
            return false;
        }
        /// <summary>
        /// Square test on X and Y only, with Z ignored; the copy made first holds the same values
        /// as this point.
        /// </summary>
        public bool IsClose(Point3D point, float tol)
        {
            Point3D pt = new Point3D(X, Y, Z);
            if (Math.Abs(pt.X - point.X) <= tol && Math.Abs(pt.Y - point.Y) <= tol)
                return true;
            return false;
        }
        public bool IsCloseTo(double x, double y, float tol)
        {
            if (Math.Abs(x - X) <= tol && Math.Abs(y - Y) <= tol) return true;
            return false;
        }
        /// <summary>
        /// Unlike the (x, y) overload this is a round test on the planar distance, so (3,3) is
        /// inside a box tolerance of 3 around the origin but not inside this one, being about 4.24
        /// away.
        /// </summary>
        public bool IsCloseTo(Point3D pt, float tolerance)
        {
            if (Distance(pt) <= tolerance) return true;
            return false;
        }
        /// <summary>
        /// Inclusive box test on X and Y; the two corners may be given in any order because each
        /// axis is sorted first.
        /// </summary>
        public bool IsInside(Point3D pt1, Point3D pt2)
        {
            double x1, x2, y1, y2;
            if (pt1.X < pt2.X)
            {
                x1 = pt1.X; x2 = pt2.X;
            }
            else
            {
                x1 = pt2.X; x2 = pt1.X;
            }
            if (pt1.Y < pt2.Y)
            {
                y1 = pt1.Y; y2 = pt2.Y;
            }
            else
            {
                y1 = pt2.Y; y2 = pt1.Y;
            }
            if ((this.X >= x1 && this.X <= x2) && (this.Y >= y1 && this.Y <= y2))
                return true;
            return false;
        }
        /// <summary>
        /// Virtual hit test for picking; the base point uses the round IsCloseTo test.
        /// </summary>
        public virtual bool PickObjectAt(Point3D pt, float tolerance)
        {
            if (IsCloseTo(pt, tolerance)) return true;
            return false;
        }
        /// <summary>
        /// Raises Changed only when updateFlag is true and at least one handler is attached.
        /// </summary>
        public virtual void OnChanged(bool updateFlag)
        {
            if (updateFlag && Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }
        public event EventHandler Changed;
        /// <summary>
        /// Draws one point with the symbol's fill colour and size, using alpha blending; a size of
        /// zero or less draws nothing. When a viewer is given, the coordinates pass through
        /// viewer.Transform first, otherwise they are sent as stored.
        /// </summary>
        public void Draw(Viewer viewer, SymbolObject symbol)
        {
            double x, y, z;
            x = 0; y = 0; z = 0;

            if (symbol.Size <= 0) return;
            GL.Color4(symbol.FillColor);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Enable(EnableCap.PointSmooth);
            GL.PointSize(symbol.Size);
            GL.Begin(PrimitiveType.Points);
            if (viewer != null) viewer.Transform(X, Y, Z, out x, out y, out z); else { x = X; y = Y; z = Z; }
            GL.Vertex3(x, y, z);
            GL.End();
            GL.Disable(EnableCap.Blend);
        }
        /// <summary>
        /// Draws with no blending and no size check, sending the coordinates through viewer.Vertex,
        /// so viewer must not be null.
        /// </summary>
        public void Draw(View2D viewer, Color color, float size)
        {
            GL.PointSize(size);
            GL.Color4(color);
            GL.Begin(PrimitiveType.Points);
            viewer.Vertex(X, Y, Z);
            GL.End();
        }
        /// <summary>
        /// Fills the control's grid with three rows, X, Y and Z in that order at three decimals,
        /// numbers the row headers 1 to 3, shows the grid's parent and records obj as the control's
        /// Source. The handlers read Source back and write only the Z row, index 2 in column 1, to
        /// the point.
        /// </summary>
        public virtual void Properties(EvralixControl control, object obj)
        {
            if (control == null || !(obj is Point3D)) return;

            Point3D pt = (Point3D)obj;
            Color backColor = Color.FromArgb(15790320);
            DataGridView grid = (DataGridView)control.Data;

            grid.Columns[0].HeaderCell.Style.BackColor = backColor;
            grid.Columns[1].HeaderCell.Style.BackColor = backColor;
            //Style by column
            grid.Columns[0].DefaultCellStyle.BackColor = backColor;

            grid.Rows.Clear();
            grid.Rows.Add(new object[] { "X", pt.X.ToString("0.000") });
            grid.Rows.Add(new object[] { "Y", pt.Y.ToString("0.000") });
            grid.Rows.Add(new object[] { "Z", pt.Z.ToString("0.000") });
            for (int n = 0; n < grid.RowCount; n++)
            {
                grid.Rows[n].HeaderCell.Value = string.Format("{0}", n + 1);
            }
            grid.Parent.Visible = true;
            control.Source = obj;
            // The handlers left by an earlier object are cleared before these are attached, so
            // repeated calls do not add them again.
            control.ClearHandler();
            control.KeyDown += KeyPressed;
            control.Update += PropertiesUpdate;
            control.Button.Enabled = true;
        }
        /// <summary>
        /// Handles Return in the grid: when the current cell is the Z value (row 2, column 1), its
        /// text is parsed into the Source point's Z, and if the conversion throws, the cell is
        /// reset to the current Z. Return is marked handled in any cell.
        /// </summary>
        public void KeyPressed(object sender, KeyEventArgs e)
        {
            double dz;
            if (sender is EvralixControl)
            {
                DataGridView grid = (DataGridView)((EvralixControl)sender).Data;
                if (e.KeyData == Keys.Return)
                {
                    int n = grid.CurrentCell.RowIndex;
                    int m = grid.CurrentCell.ColumnIndex;
                    if (n == 2 && m == 1)
                    {
                        Point3D pt = (Point3D)((EvralixControl)sender).Source;
                        try
                        {
                            dz = Convert.ToDouble(grid.Rows[2].Cells[1].Value);
                            pt.Z = dz;
                        }
                        catch
                        {
                            grid.Rows[2].Cells[1].Value = pt.Z.ToString("0.000");
                        }
                    }
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Writes the Z cell back to the Source point without checking which cell is current. It
        /// needs at least three rows, as Properties creates, and restores the cell text when the
        /// value does not convert.
        /// </summary>
        public virtual void PropertiesUpdate(object sender, EventArgs e)
        {
            double dz;
            if (sender is EvralixControl)
            {
                DataGridView grid = (DataGridView)((EvralixControl)sender).Data;
                if (grid.RowCount > 2)
                {
                    Point3D pt = (Point3D)((EvralixControl)sender).Source;
                    try
                    {
                        dz = Convert.ToDouble(grid.Rows[2].Cells[1].Value);
                        pt.Z = dz;
                    }
                    catch
                    {
                        grid.Rows[2].Cells[1].Value = pt.Z.ToString("0.000");
                    }
                }
            }
        }
        /// <summary>
        /// Writes one line with the section name and the three values, each in the current
        /// culture's default number format.
        /// </summary>
        public virtual void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("[{0}]     X={1}    Y={2}    Z={3}", Section, X, Y, Z);
        }
        public virtual void WriteIniFile(IniFile fi, string Section, string Key)
        {
            // X, Y and Z are all stored with three decimals.
            fi.WriteString(Section, Key, string.Format("{0:0.000},{1:0.000},{2:0.000}", X, Y, Z));
        }
        /// <summary>
        /// Expects text such as 1.000,2.000,3.000, as the IniFile overload of WriteIniFile
        /// produces. Two or more comma parts set X and Y, and a third sets Z; a single part, empty
        /// text or null changes nothing. A part that fails to parse sets that coordinate to 0,
        /// since TryParse writes 0 on failure.
        /// </summary>
        public virtual void ReadIniFile(IniFile fi, string Section, string Key, string strPt = "")
        {
            string pos = fi.ReadString(Section, Key, strPt);
            if (pos == null) return;

            pos = pos.Trim();
            if (string.IsNullOrEmpty(pos)) return;
            string[] val = Regex.Split(pos, ",");
            if (val.Length > 1)
            {
                double.TryParse(val[0], out m_values[0]);
                double.TryParse(val[1], out m_values[1]);
                if (val.Length > 2)
                {
                    double.TryParse(val[2], out m_values[2]);
                }
            }
        }
        /// <summary>
        /// Equal only to another Point3D whose coordinates each lie within m_epsilon of this one's;
        /// Tag is not compared.
        /// </summary>
        public override bool Equals(object point)
        {
            if (point == null) return false;
            Point3D pt = point as Point3D;
            if (pt == null) return false;
            return (Math.Abs(X - pt.X) <= m_epsilon
                && Math.Abs(Y - pt.Y) <= m_epsilon
                && Math.Abs(Z - pt.Z) <= m_epsilon);
        }
        public override int GetHashCode()
        {
            return m_values.GetHashCode();
        }
        /// <summary>
        /// Comma-separated X, Y and Z in the current culture; ToJSON below returns the same text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2}", X, Y, Z);
        }
        #region Write and Read JSON
        public string ToJSON()
        {
            return string.Format(@"{0},{1},{2}", X, Y, Z);
        }
        #endregion
    }

    /// <summary>
    /// A point carrying text, a symbol, a label style and arbitrary Data; the three visibility
    /// flags are true after either constructor.
    /// </summary>
    public class Annotation : Point3D
    {
        public string Text;
        public bool IsVisible, IsTextVisible, IsMarkerVisible;
        SymbolObject symbol;
        LabelStyle lblFormat;
        object data;

        #region Properties
        public object Data
        {
            get { return data; }
            set { data = value; }
        }
        public SymbolObject Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        public LabelStyle LabelFormat
        {
            get { return lblFormat; }
            set { lblFormat = value; }
        }
        #endregion
        public Annotation()
        {
            IsVisible = true;
            IsTextVisible = true;
            IsMarkerVisible = true;
        }
        public Annotation(double x, double y, double z) : base(x, y, z)
        {
            IsVisible = true;
            IsTextVisible = true;
            IsMarkerVisible = true;
        }
        /// <summary>
        /// Appends Text as a fourth comma-separated part, so (1,2,0) with text A gives 1,2,0,A.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", X, Y, Z, Text);
        }
    }

    public class PointCollection : IEnumerable<Point3D>
    {
        protected List<Point3D> m_points;
        /// <summary>
        /// Not a centroid but the running sum of all coordinates. Centroid divides it by m_count,
        /// so each method that adds, removes or moves a point has to adjust it.
        /// </summary>
        protected Point3D m_centroid;
        /// <summary>
        /// Count kept alongside the list by the add and remove methods and also refreshed from the
        /// list by PointCount.
        /// </summary>
        protected int m_count;
        protected Bounds m_bounds;

        public int PointCount
        {
            get
            {
                m_count = m_points.Count;
                return m_count;
            }
        }
        public List<Point3D> Points
        {
            get
            {
                return m_points;
            }
            set
            {
                m_points = value;
            }
        }
        public Point3D[] ToArray()
        {
            return m_points.ToArray();
        }
        public Bounds Bounds
        {
            get { return m_bounds; }
        }
        /// <summary>
        /// Average of the points, built from the running sum: after adding (0,0,0) and (4,2,0) the
        /// sum is (4,2,0), m_count is 2 and the result is (2,1,0). Returns null when the count is
        /// zero.
        /// </summary>
        public Point3D Centroid
        {
            get
            {
                if (m_count >= 1)
                {
                    return new Point3D(m_centroid.X / m_count, m_centroid.Y / m_count, m_centroid.Z / m_count);
                }
                return null;
            }
        }
        /// <summary>
        /// Out-of-range reads give null instead of throwing. A write replaces the point only when
        /// it is a different object, since != compares references here, and moves the sum by the
        /// difference; out-of-range writes are ignored.
        /// </summary>
        public Point3D this[int index]
        {
            get
            {
                if (index < 0 || index >= m_points.Count) return null;
                return m_points[index];
            }
            set
            {
                if (index >= 0 && index < m_points.Count)
                {
                    if (value != m_points[index])
                    {
                        m_centroid.X += value.X - m_points[index].X;
                        m_centroid.Y += value.Y - m_points[index].Y;
                        m_centroid.Z += value.Z - m_points[index].Z;

                        m_points[index] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the indexer, this indexes the list directly, so an out-of-range index throws.
        /// </summary>
        public virtual Point3D VertexAt(int index)
        {
            return m_points[index];
        }
        public virtual void Clear()
        {
            m_points.Clear();
            // Clear sets the sum back to zero, and Add only adds to it. The bounds are left as
            // they were.
            m_centroid.X = 0;
            m_centroid.Y = 0;
            m_centroid.Z = 0;
            m_count = 0;
        }
        public virtual void Reverse()
        {
            m_points.Reverse();
        }
        /// <summary>
        /// Updates the list, the bounds, the running sum and the count together; AddPoints and
        /// InsertPoint do the same for their points.
        /// </summary>
        public virtual void Add(Point3D vertex)
        {
            m_points.Add(vertex);
            m_bounds.Check(vertex);
            m_centroid.Add(vertex);
            m_count++;
        }
        public virtual void Add(double x, double y, double z = 0)
        {
            Add(new Point3D(x, y, z));
        }
        public virtual void AddPoints(List<Point3D> vertices)
        {
            m_points.AddRange(vertices);
            m_bounds.Check(vertices);
            foreach (Point3D pt in vertices)
            {
                m_centroid.Add(pt);
            }
            m_count += vertices.Count;
        }
        public virtual void InsertPoint(int index, Point3D vertex)
        {
            m_points.Insert(index, vertex);
            m_bounds.Check(vertex);
            m_centroid.Add(vertex);
            m_count++;
        }
        /// <summary>
        /// Inserts vertex into the first segment it lies near, checked from the start of the list,
        /// and returns its new index; near the segment from point 1 to point 2 it goes in at 2.
        /// Returns -1 when no segment matches or there are fewer than two points.
        /// </summary>
        public virtual int InsertPoint(Point3D vertex, double eps)
        {
            int n;
            for (n = 0; n < m_points.Count - 1; n++)
            {
                if (vertex.NearSegment(m_points[n], m_points[n + 1], eps))
                {
                    InsertPoint(n + 1, vertex);
                    return n + 1;
                }
            }
            return -1;
        }
        public virtual Point3D GetPointAt(Point3D pt, float tolerance)
        {
            for (int n = 0; n < m_points.Count; n++)
            {
                if (m_points[n].IsCloseTo(pt, tolerance))
                    return m_points[n];
            }
            return null;
        }
        /// <summary>
        /// Returns the index of the first point of the first segment near vertex, or -1; nothing is
        /// changed.
        /// </summary>
        public virtual int NearPoint(Point3D vertex, double eps)
        {
            int n;
            for (n = 0; n < m_points.Count - 1; n++)
            {
                if (vertex.NearSegment(m_points[n], m_points[n + 1], eps))
                {
                    return n;
                }
            }
            return -1;
        }
        /// <summary>
        /// Removes the first point that counts as near vertex by the NearPoint rule and returns its
        /// former index, or -1.
        /// </summary>
        public virtual int RemovePoint(Point3D vertex, double eps)
        {
            for (int n = 0; n < m_points.Count; n++)
            {
                if (m_points[n].NearPoint(vertex, eps))
                {
                    RemoveAt(n);
                    return n;
                }
            }
            return -1;
        }
        /// <summary>
        /// Subtracts the point from the running sum before removing it; an index out of range is
        /// ignored.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            if (index >= 0 && index < m_points.Count)
            {
                m_centroid.X -= m_points[index].X;
                m_centroid.Y -= m_points[index].Y;
                m_centroid.Z -= m_points[index].Z;
                m_points.RemoveAt(index);
                m_count--;
            }
        }
        /// <summary>
        /// Moves a point in X and Y only, keeping its Z, and adjusts the sum by the difference. The
        /// stored object itself is changed, so anyone holding it sees the new values. Moving a
        /// point from (1,1) to (4,5) raises the sum by 3 in X and 4 in Y.
        /// </summary>
        public virtual void ChangePoint(int index, float X, float Y)
        {
            if (index >= 0 && index < m_points.Count)
            {
                m_centroid.X += X - m_points[index].X;
                m_centroid.Y += Y - m_points[index].Y;
                m_points[index].X = X;
                m_points[index].Y = Y;
                m_bounds.Check(m_points[index]);
            }
        }
        /// <summary>
        /// Copies only X and Y from pt into the stored point, as the float overload does.
        /// </summary>
        public virtual void ChangePoint(int index, Point3D pt)
        {
            if (index >= 0 && index < m_points.Count)
            {
                m_centroid.X += pt.X - m_points[index].X;
                m_centroid.Y += pt.Y - m_points[index].Y;
                m_points[index].X = pt.X;
                m_points[index].Y = pt.Y;
                m_bounds.Check(m_points[index]);
            }
        }
        #region IEnumerable<Point3D> Members
        /// <summary>
        /// Enumerates the underlying list, so the collection must not be changed while it is being
        /// looped over.
        /// </summary>
        public IEnumerator<Point3D> GetEnumerator()
        {
            return m_points.GetEnumerator();
        }
        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
        #region Write and Read JSON
        /// <summary>
        /// One point (1, 2.5, 0) gives "samples":[{"x":1,"y":2.5,"z":0}], and an empty list gives
        /// an empty array.
        /// </summary>
        public virtual string ToJSON()
        {
            string pts = "";
            int n = m_points.Count;
            if (n > 0)
            {
                string[] qt = new string[n];
                for (int i = 0; i < n; i++)
                {
                    qt[i] = string.Format(CultureInfo.InvariantCulture, @"{{""x"":{0},""y"":{1},""z"":{2}}}", m_points[i].X, m_points[i].Y, m_points[i].Z);
                }
                pts = string.Join(",", qt);
            }
            // Returns a JSON property, not a complete object, and the caller must wrap it in
            // braces. The numbers use the invariant culture's number format.
            return @"""samples"":[" + pts + "]";
        }
        #endregion

        /// <summary>
        /// Starts with an empty list, a zero sum and new bounds; m_count starts at its default of
        /// 0.
        /// </summary>
        public PointCollection()
        {
            this.m_points = new List<Point3D>();
            this.m_centroid = new Point3D(0, 0, 0);
            this.m_bounds = new Bounds();
        }
    }
}
