/*
 * Holds an axis-aligned box as two corner points and grows it as points or other boxes are merged
 * in. A flag lets Add, Check3D, and the single-point, list and box Check overloads replace the
 * default -1..1 box on their first point instead of joining it. The Check overloads work on X and
 * Y only, while Add and Check3D also track Z. Transform fits such a box into a screen area with a
 * per-axis scale and shift and maps points both ways. DataPoint pairs a double time with a float
 * array whose first three slots back Y, Z and W, and setting Z or W grows the array.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
    public class Bounds
    {
        /// <summary>
        /// False until a constructor with values, a merge or Assign runs; while false, Add, Check3D
        /// and the one-point Check overwrite the corners instead of taking min and max.
        /// </summary>
        private bool valueSet = false;
        public Point3D Min;
        public Point3D Max;

        /// <summary>
        /// Starts as the -1..1 cube with HasValue false, so the first Add or Check3D replaces it.
        /// Example: new Bounds() then Add(5, 2, 0) gives Min = Max = (5, 2, 0).
        /// </summary>
        public Bounds()
        {
            Min = new Point3D(-1, -1, -1);
            Max = new Point3D(1, 1, 1);
        }

        /// <summary>
        /// The placeholder corners are replaced at once by the given points, and HasValue is true,
        /// so later merges widen from these corners.
        /// </summary>
        public Bounds(Point3D minValue, Point3D maxValue)
        {
            Min = new Point3D(-1, -1, -1);
            Max = new Point3D(1, 1, 1);
            this.Min = minValue;
            this.Max = maxValue;
            valueSet = true;
        }

        /// <summary>
        /// Copies the OpenTK vector components into the freshly created corners through
        /// Point3D.Assign.
        /// </summary>
        public Bounds(OpenTK.Vector3 min, OpenTK.Vector3 max)
        {
            Min = new Point3D(-1, -1, -1);
            Max = new Point3D(1, 1, 1);
            valueSet = true;
            Min.Assign(min.X, min.Y, min.Z);
            Max.Assign(max.X, max.Y, max.Z);
        }
        public bool HasValue
        { get { return valueSet; } }
        /// <summary>
        /// Copies another box's corners through Assign, which also marks this one as set.
        /// </summary>
        public Bounds(Bounds bound)
        {
            Min = new Point3D(-1, -1, -1);
            Max = new Point3D(1, 1, 1);
            this.Assign(bound);
            valueSet = true;
        }

        /// <summary>
        /// Midpoint of each axis as a new Point3D; Centroid gives the same midpoint as a float
        /// OpenTK vector.
        /// </summary>
        public Point3D Center
        {
            get
            {
                return new Point3D(0.5 * (Min.X + Max.X), 0.5 * (Min.Y + Max.Y), 0.5 * (Min.Z + Max.Z));
            }
        }

        public OpenTK.Vector3 Centroid
        {
            get
            {
                return new OpenTK.Vector3(0.5f * (float)(Min.X + Max.X), 0.5f * (float)(Min.Y + Max.Y),
                                          0.5f * (float)(Min.Z + Max.Z));
            }
        }

        /// <summary>
        /// Extent per axis narrowed to float; SizeX, SizeY and SizeZ give the same values as
        /// doubles.
        /// </summary>
        public OpenTK.Vector3 Size
        {
            get { return new OpenTK.Vector3((float)(Max.X - Min.X), (float)(Max.Y - Min.Y), (float)(Max.Z - Min.Z)); }
        }

        public double SizeX
        {
            get { return Max.X - Min.X; }
        }

        public double SizeY
        {
            get { return Max.Y - Min.Y; }
        }

        public double SizeZ
        {
            get { return Max.Z - Min.Z; }
        }

        /// <summary>
        /// Diagonal of the X-Y footprint only, so the Z extent does not enter. Example: SizeX 3 and
        /// SizeY 4 give 5.
        /// </summary>
        public double Diameter
        {
            get { return Math.Sqrt(SizeX * SizeX + SizeY * SizeY); }
        }

        /// <summary>
        /// Widens all three axes to include the point, or collapses the box onto it when no value
        /// is set yet. Example: a set box with X 0..2 and Add(5, …) keeps Min.X 0 and raises Max.X
        /// to 5.
        /// </summary>
        public void Add(double ptX, double ptY, double ptZ)
        {
            Min.X = valueSet ? Math.Min(Min.X, ptX) : ptX;
            Max.X = valueSet ? Math.Max(Max.X, ptX) : ptX;
            Min.Y = valueSet ? Math.Min(Min.Y, ptY) : ptY;
            Max.Y = valueSet ? Math.Max(Max.Y, ptY) : ptY;
            Min.Z = valueSet ? Math.Min(Min.Z, ptZ) : ptZ;
            Max.Z = valueSet ? Math.Max(Max.Z, ptZ) : ptZ;
            valueSet = true;
        }

        /// <summary>
        /// Takes two values in either order and puts the smaller in Min, so Min stays at or below
        /// Max on that axis; HasValue is not changed. SetLimY and SetLimZ do the same for their
        /// axes.
        /// </summary>
        public void SetLimX(double X1, double X2)
        {
            Min.X = Math.Min(X1, X2);
            Max.X = Math.Max(X1, X2);
        }

        public void SetLimY(double Y1, double Y2)
        {
            Min.Y = Math.Min(Y1, Y2);
            Max.Y = Math.Max(Y1, Y2);
        }

        public void SetLimZ(double Z1, double Z2)
        {
            Min.Z = Math.Min(Z1, Z2);
            Max.Z = Math.Max(Z1, Z2);
        }

        /// <summary>
        /// Moves both corners by the same delta, so the size is kept and only the position changes.
        /// </summary>
        public void Offset(double dX, double dY, double dZ)
        {
            Min.X = Min.X + dX;
            Min.Y = Min.Y + dY;
            Min.Z = Min.Z + dZ;
            Max.X = Max.X + dX;
            Max.Y = Max.Y + dY;
            Max.Z = Max.Z + dZ;
        }

        /// <summary>
        /// Widens X and Y to cover the given corners without looking at HasValue, so on a default
        /// box the -1..1 square stays in the result; with forced true the corners are overwritten
        /// outright. Example: a default box with Check((0,0),(3,3)) spans -1 to 3 on X and Y.
        /// </summary>
        public void Check(Point3D ptMin, Point3D ptMax, bool forced = false)
        {
            if (Min.X > ptMin.X || forced) { Min.X = ptMin.X; }
            if (Min.Y > ptMin.Y || forced) { Min.Y = ptMin.Y; }
            if (Max.X < ptMax.X || forced) { Max.X = ptMax.X; }
            if (Max.Y < ptMax.Y || forced) { Max.Y = ptMax.Y; }
            valueSet = true;
        }

        /// <summary>
        /// Delegates with the other box's corners, so only X and Y are merged.
        /// </summary>
        public void Check(Bounds bounds, bool forced = false)
        {
            Check(bounds.Min, bounds.Max, forced);
        }

        /// <summary>
        /// Same as the corner version with one point serving as both corners; forced copies the
        /// point into both corners and collapses X and Y onto it.
        /// </summary>
        public void Check(double x, double y, bool forced = false)
        {
            if (Min.X > x || forced) { Min.X = x; }
            if (Min.Y > y || forced) { Min.Y = y; }
            if (Max.X < x || forced) { Max.X = x; }
            if (Max.Y < y || forced) { Max.Y = y; }
            valueSet = true;
        }

        /// <summary>
        /// Drops Z and delegates to the x, y version.
        /// </summary>
        public void Check(Point3D pt, bool forced = false)
        {
            Check(pt.X, pt.Y, forced);
        }

        /// <summary>
        /// A call with only a point binds here rather than to the overload with the optional flag,
        /// because C# prefers the candidate that needs no default arguments. Unlike that overload,
        /// the first point on an unset box replaces the corners.
        /// </summary>
        public void Check(Point3D pt)
        {
            Min.X = valueSet ? Math.Min(Min.X, pt.X) : pt.X;
            Min.Y = valueSet ? Math.Min(Min.Y, pt.Y) : pt.Y;
            Max.X = valueSet ? Math.Max(Max.X, pt.X) : pt.X;
            Max.Y = valueSet ? Math.Max(Max.Y, pt.Y) : pt.Y;
            valueSet = true;
        }

        /// <summary>
        /// Like Check(Point3D) but also tracks Z, matching Add.
        /// </summary>
        public void Check3D(Point3D pt)
        {
            Min.X = valueSet ? Math.Min(Min.X, pt.X) : pt.X;
            Min.Y = valueSet ? Math.Min(Min.Y, pt.Y) : pt.Y;
            Max.X = valueSet ? Math.Max(Max.X, pt.X) : pt.X;
            Max.Y = valueSet ? Math.Max(Max.Y, pt.Y) : pt.Y;
            Min.Z = valueSet ? Math.Min(Min.Z, pt.Z) : pt.Z;
            Max.Z = valueSet ? Math.Max(Max.Z, pt.Z) : pt.Z;
            valueSet = true;
        }

        /// <summary>
        /// Folds each point in turn, and valueSet is raised after the first so later points merge
        /// with it. An empty list leaves the box and HasValue as they were.
        /// </summary>
        public void Check(System.Collections.Generic.List<Point3D> pts)
        {
            foreach (Point3D pt in pts)
            {
                Min.X = valueSet ? Math.Min(Min.X, pt.X) : pt.X;
                Min.Y = valueSet ? Math.Min(Min.Y, pt.Y) : pt.Y;
                Max.X = valueSet ? Math.Max(Max.X, pt.X) : pt.X;
                Max.Y = valueSet ? Math.Max(Max.Y, pt.Y) : pt.Y;
                valueSet = true;
            }
        }

        /// <summary>
        /// Merges both corners of the other box through the one-point Check, so an unset box takes
        /// the other box's X-Y extent; Z is untouched.
        /// </summary>
        public void Check(Bounds bnd)
        {
            Check(bnd.Min);
            Check(bnd.Max);
            valueSet = true;
        }

        /// <summary>
        /// Copies both corners through Point3D.Assign and marks the box as set.
        /// </summary>
        public void Assign(Bounds bound)
        {
            Min.Assign(bound.Min, true);
            Max.Assign(bound.Max, true);
            valueSet = true;
        }

        public void Assign(Point3D ptMin, Point3D ptMax)
        {
            Min.Assign(ptMin, true);
            Max.Assign(ptMax, true);
            valueSet = true;
        }

        /// <summary>
        /// Overlap test on X and Y with strict inequalities, so boxes that only touch along an edge
        /// do not intersect. Example: X ranges 0..1 and 1..2 give false.
        /// </summary>
        public bool Intersect(Bounds bound)
        {
            if (bound.Max.X <= Min.X) { return false; }
            if (bound.Min.X >= Max.X) { return false; }
            if (bound.Max.Y <= Min.Y) { return false; }
            if (bound.Min.Y >= Max.Y) { return false; }
            return true;
        }

        /// <summary>
        /// Writes the corners under the fixed names Min and Max through Point3D.WriteIniFile.
        /// </summary>
        public virtual void WriteIniFile(StreamWriter fo, string Section)
        {
            Min.WriteIniFile(fo, "Min");
            Max.WriteIniFile(fo, "Max");
        }

        /// <summary>
        /// Keys are Prefix + "Bounds" + Min or Max, and ReadIniFile builds the same names, so both
        /// must get the same prefix. Example: prefix Map gives MapBoundsMin and MapBoundsMax.
        /// </summary>
        public virtual void WriteIniFile(IniFile fi, string Section, string Prefix)
        {
            Prefix = Prefix + "Bounds";
            Min.WriteIniFile(fi, Section, Prefix + "Min");
            Max.WriteIniFile(fi, Section, Prefix + "Max");
        }

        public virtual void ReadIniFile(IniFile fi, string Section, string Prefix)
        {
            Prefix = Prefix + "Bounds";
            Min.ReadIniFile(fi, Section, Prefix + "Min", "");
            Max.ReadIniFile(fi, Section, Prefix + "Max", "");
        }

        /// <summary>
        /// Parses the text made by ToString by removing labels and colons, which leaves four
        /// comma-separated numbers in Min.X, Min.Y, Max.X, Max.Y order. Any other count of parts
        /// changes nothing, a part that fails to parse keeps its old coordinate, and Z is never
        /// set. Example: "Minx: 1,Miny: 2,Maxx: 3,Maxy: 4" becomes " 1, 2, 3, 4" and sets X to 1..3
        /// and Y to 2..4.
        /// </summary>
        public void FromString(string value)
        {
            value = value.Replace("Minx", "").Replace("Miny", "")
                .Replace("Maxx","").Replace("Maxy", "").Replace(":", "");
            string[] values = value.Split(new char[]{','});

            if(values.Length == 4)
            { 
                double minx = Min.X;
                double miny = Min.Y;
                double maxx = Max.X;
                double maxy = Max.Y; 

                // TryParse overwrites the local's start value even on failure, which is why the
                // field is assigned only in the success branch.
                if(double.TryParse(values[0], out minx)) { Min.X = minx; }
                if(double.TryParse(values[1], out miny)) { Min.Y = miny; }
                if(double.TryParse(values[2], out maxx)) { Max.X = maxx; }
                if(double.TryParse(values[3], out maxy)) { Max.Y = maxy; }
            }
        }

        /// <summary>
        /// Only X and Y are written, in the order FromString reads them; numbers use the current
        /// culture, as does the parsing there.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Minx: {0},Miny: {1},Maxx: {2},Maxy: {3}", Min.X, Min.Y, Max.X, Max.Y);
        }

        /// <summary>
        /// Reads a JSON array in minX, maxX, minY, maxY order, which differs from the string form.
        /// Extra elements are ignored, and with fewer than four the -1..1 defaults stay;
        /// JArray.Parse throws when the text is not a JSON array. The result comes from the default
        /// constructor and nothing here marks it set, so HasValue is false.
        /// </summary>
        public static Bounds FromJSON(string json)
        {
            Bounds result = new Bounds();
            JArray temp = JArray.Parse(json);
            if(temp.Count >= 4)
            {
                double minx = result.Min.X;
                double maxx = result.Max.X;
                double miny = result.Min.Y;
                double maxy = result.Max.Y; 

                // Each element is turned into its string form and parsed, and an element that
                // fails keeps the default.
                if(double.TryParse(temp[0].ToString(), out minx)) { result.Min.X = minx; }
                if(double.TryParse(temp[1].ToString(), out maxx)) { result.Max.X = maxx; }
                if(double.TryParse(temp[2].ToString(), out miny)) { result.Min.Y = miny; }
                if(double.TryParse(temp[3].ToString(), out maxy)) { result.Max.Y = maxy; }
            }
            return result;
        }

        /// <summary>
        /// Uses the same minX, maxX, minY, maxY order that FromJSON reads, so the pair round-trips
        /// X and Y; Z is left out.
        /// </summary>
        public JArray ToJSON()
        {
            JArray result = new JArray();
            result.Add(Min.X);
            result.Add(Max.X);
            result.Add(Min.Y);
            result.Add(Max.Y);
            return result;
        }
    }

	/// <summary>
    /// Represents the transform used to scale and shift points on a map display.
    /// </summary>
	public class Transform
    {
        /// <summary>
        /// Six entries: the scale for X, Y and Z at 0..2 and the shift for X, Y and Z at 3..5; a
        /// screen coordinate is scale * world + shift on each axis.
        /// </summary>
        private double[] mapTransform;

        /// <summary>
        /// The getter builds a new Point3D from the array, so changing the returned point does not
        /// alter the transform; to change it, assign the property.
        /// </summary>
        public Point3D Scale
        {
            get { return new Point3D(mapTransform[0], mapTransform[1], mapTransform[2]); }
            set 
            {
                mapTransform[0] = value.X;
                mapTransform[1] = value.Y;
                mapTransform[2] = value.Z;
            }
        }

        public Point3D Shift
        {
            get { return new Point3D(mapTransform[3], mapTransform[4], mapTransform[5]); }
            set
            {
                mapTransform[3] = value.X;
                mapTransform[4] = value.Y;
                mapTransform[5] = value.Z;
            }
        }

        /// <summary>
        /// The Offset overloads add to the shift only and move the picture without rescaling; the
        /// array form reads its first three elements.
        /// </summary>
        public void Offset(Point3D delta)
        {
            mapTransform[3] += delta.X;
            mapTransform[4] += delta.Y;
            mapTransform[5] += delta.Z;
        }

        public void Offset(double[] delta)
        {
            mapTransform[3] += delta[0];
            mapTransform[4] += delta[1];
            mapTransform[5] += delta[2];
        }
        public void Offset(double dx, double dy, double dz)
        {
            mapTransform[3] += dx;
            mapTransform[4] += dy;
            mapTransform[5] += dz;
        }
        /// <summary>
        /// Fits the box into a width by height area with one scale for X and Y, so the aspect ratio
        /// is kept and the tighter axis decides. It then shifts so the box center lands on the area
        /// center, and Z passes through unchanged. Example: X 0..10 and Y 0..5 in 200 by 200 give
        /// scale 20 and shift (0, 50), which maps (10, 5) to (200, 150).
        /// </summary>
        public void Compute(Bounds bound, double width, double height)
        {
            double scale = Math.Min(width / bound.SizeX, height / bound.SizeY);
            Point3D center = bound.Center;
            mapTransform[0] = scale;
            mapTransform[1] = scale;
            mapTransform[2] = 1;
            mapTransform[3] = 0.5 * width - scale * center.X;
            mapTransform[4] = 0.5 * height - scale * center.Y;
            mapTransform[5] = 0;
        }

        /// <summary>
        /// Applies scale and then shift on each axis; SceenToWorld undoes it.
        /// </summary>
        public double[] WorldToSceen(Point3D pt)
        {
            return new double[] {
                mapTransform[0] * pt.X + mapTransform[3],
                mapTransform[1] * pt.Y + mapTransform[4],
                mapTransform[2] * pt.Z + mapTransform[5]
            };
        }

        /// <summary>
        /// Components missing from a short input stay 0 in the three-element result. Example: a 2D
        /// point fills X and Y and leaves the Z slot at 0.
        /// </summary>
        public double[] WorldToSceen(double[] pt)
        {
            var result = new double[3];
            // Handles 2D points as well as 3D points.
            if (pt.Length > 0)
            {
                result[0] = mapTransform[0] * pt[0] + mapTransform[3];
                if (pt.Length > 1)
                {
                    result[1] = mapTransform[1] * pt[1] + mapTransform[4];
                    if (pt.Length > 2)
                    {
                        result[2] = mapTransform[2] * pt[2] + mapTransform[5];
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Inverts WorldToSceen by taking off the shift and then dividing by the scale. Example:
        /// with scale 20 and shift (0, 50), screen (0, 50) gives world (0, 0).
        /// </summary>
        public double[] SceenToWorld(Point3D pt)
        {
            return new double[] {
                (pt.X - mapTransform[3]) / mapTransform[0],
                (pt.Y - mapTransform[4]) / mapTransform[1],
                (pt.Z - mapTransform[5]) / mapTransform[2]
            };
        }

		/// <summary>
		/// Identity transform with unit scale and zero shift, so points map to themselves until
		/// Compute or the setters change it.
		/// </summary>
		public Transform()
        {
            mapTransform = new double[] { 1, 1, 1, 0, 0, 0 };
        }
    }

    [Serializable]
    public class DataPoint
    {
        /// <summary>
        /// Time and X both read and write this field.
        /// </summary>
        protected double m_time;
        /// <summary>
        /// Slots 0, 1 and 2 back Y, Z and W, and Rank reports the length.
        /// </summary>
        protected float[] m_values;

        public double Time
        {
            get { return m_time; }
            set { m_time = value; }
        }
        public float[] Values
        {
            get { return m_values; }
            set { m_values = value; }
        }

        public double X
        {
            get { return m_time; }
            set { m_time = value; }
        }

        /// <summary>
        /// An empty array reads as NaN.
        /// </summary>
        public float Y
        { 
            get 
            {
                if (m_values.Length == 0) return float.NaN;
                return m_values[0];
            }
            set { m_values[0] = value; }
        }

        /// <summary>
        /// Reads NaN when there is no second slot. Setting Z on a shorter or missing array replaces
        /// it with a two-element one that keeps Y, or NaN if there was none. Example: {3} then Z =
        /// 7 gives {3, 7}.
        /// </summary>
        public float Z
        {
            get
            {
                if (m_values == null || m_values.Length <= 1) return float.NaN;
                return m_values[1];
            }
            set
            {
                var y = (m_values != null && m_values.Length > 0)? m_values[0] : float.NaN;

                if (m_values == null || m_values.Length < 2)
                {
                    m_values = new float[] { y, value };
                }
                m_values[1] = value;
            }
        }

        /// <summary>
        /// Uses the same growth rule for the third slot and fills a missing Y or Z with NaN.
        /// Example: {3} then W = 9 gives {3, NaN, 9}.
        /// </summary>
        public float W
        {
            get
            {
                if (m_values == null || m_values.Length <= 2) return float.NaN;
                return m_values[2];
            }
            set
            {
                var y = (m_values != null && m_values.Length > 0) ? m_values[0] : float.NaN;
                var z = (m_values != null && m_values.Length > 1) ? m_values[1] : float.NaN;

                if (m_values == null || m_values.Length < 3)
                {
                    m_values = new float[] { y, z, value };
                }
                m_values[2] = value;
            }
        }

        /// <summary>
        /// -1 marks a missing array, distinct from 0 for an empty one.
        /// </summary>
        public int Rank
        {
            get
            {
                if (m_values == null) return -1;
                return m_values.Length;
            }
        }

        /// <summary>
        /// new DataPoint() binds here rather than to the rank overload and gives one NaN value at
        /// time 0.
        /// </summary>
        public DataPoint()
        {
            m_values = new float[] { float.NaN };
        }

        /// <summary>
        /// Makes rank NaN slots, and the one-element array assigned first is replaced at once.
        /// Example: rank 3 gives {NaN, NaN, NaN}.
        /// </summary>
        public DataPoint(int rank = 1)
        {
            m_values = new float[] { float.NaN };
            m_values = new float[rank];
            for (int i = 0; i < rank; i++)
            {
                m_values[i] = float.NaN;
            }
        }

        /// <summary>
        /// One value slot; the double overload below narrows y to float.
        /// </summary>
        public DataPoint(double x, float y)
        {
            m_values = new float[] { float.NaN };
            m_time = x;
            m_values[0] = y;
        }

        public DataPoint(double x, double y)
            : this(x, (float)y)
        {

        }

        /// <summary>
        /// Two slots holding y and z; the double overload below narrows both to float.
        /// </summary>
        public DataPoint(double x, float y, float z)
        {
            m_values = new float[] { float.NaN };
            m_time = x;
            m_values = new float[] { y, z };
        }

        public DataPoint(double x, double y, double z)
            : this(x, (float)y, (float)z)
        {

        }

        /// <summary>
        /// Keeps the passed array itself, so later changes to the caller's array show in Values,
        /// and a null array gives Rank -1.
        /// </summary>
        public DataPoint(double time, float[] values)
        {
            m_values = new float[] { float.NaN };
            m_time = time;
            m_values = values;
        }

    }
}
