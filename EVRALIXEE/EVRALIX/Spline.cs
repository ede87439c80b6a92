/*
 * Models an open curve through an ordered list of Point3D control nodes as a natural cubic spline
 * in X and Y, with the node index as the curve parameter. It supports drawing with OpenTK, hit
 * testing, intersection, arc-length sampling and JSON round-tripping. Second-derivative arrays for
 * X and Y are solved lazily and cached in Deriv2, guarded by the Derivative flag, and cumulative
 * node distances are cached in Dists; editing methods and the node Changed handler clear these
 * caches so the next query rebuilds them. The queries walk the curve the same way: each segment
 * between nodes i and i+1 is cut into Samples chords by evaluating solve at fractional indices,
 * and measurements are taken on that chord polyline. Static overloads of spline, solve and Draw
 * apply the same math to plain arrays, for points that are not held in a Spline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
	/// <summary>
	/// Equality, ordering and hashing all use only ID, so two splines with identical nodes still
	/// differ, and a clone compares unequal to its source.
	/// </summary>
	public class Spline : ICloneable, IEqualityComparer<Spline>, IComparer<Spline>, IComparable<Spline>
	{
        /// <summary>
        /// Assigned once in the constructor from the static Index counter, so it is unique per
        /// instance as long as Index is not changed elsewhere.
        /// </summary>
        public readonly int ID;

        /// <summary>
        /// Number of chords each segment is split into for drawing, hit testing, intersection and
        /// distance building; it is static, so changing it affects all splines.
        /// </summary>
        public static int Samples = 20;
		/// <summary>
		/// Shared counter incremented by every constructor; it holds the last ID handed out.
		/// </summary>
		public static int Index = 0;

        private object parent;
        public object Parent { get { return parent; } set { parent = value; } }

        /// <summary>
        /// Zero when Controls has been set to null.
        /// </summary>
        public int Count { get { if (Controls == null) return 0;  return Controls.Count; } }

        /// <summary>
        /// Ordered control nodes; the curve passes through each of them, and their list position is
        /// the curve parameter. Replacing the list through Controls skips Add, so those points get
        /// no Tag, no Changed subscription and no bounds update.
        /// </summary>
        private List<Point3D> Nodes;
        public List<Point3D> Controls { get { return Nodes; } set { Nodes = value; } }

        /// <summary>
        /// Null when there are no nodes; setting it swaps the node object without subscribing to
        /// its Changed event.
        /// </summary>
        public Point3D Begin { get { if (Nodes.Count <= 0) return null;  return Nodes[0]; } set { if (Nodes.Count > 0) Nodes[0] = value; } }
        /// <summary>
        /// Requires at least two nodes, so a single-node spline has a Begin but a null End.
        /// </summary>
        public Point3D End { get { if (Nodes.Count <= 1) return null;  return Nodes[Nodes.Count - 1]; } set { if (Nodes.Count > 1) Nodes[Nodes.Count - 1] = value; } }

        /// <summary>
        /// Index 0 holds the X second derivatives and index 1 the Y ones, one per node; valid only
        /// while Derivative is true.
        /// </summary>
        private double[][] Deriv2;
        /// <summary>
        /// Cumulative arc length at each node along the sampled curve: Dists[0] is 0 and the last
        /// entry is the total length.
        /// </summary>
        private double[] Dists;

        /// <summary>
        /// Rebuilds when the cache is missing or shorter than the node list, which covers nodes
        /// added since the last build; returns zero for fewer than two nodes.
        /// </summary>
        public double Length { get { if (Dists == null || Dists.Length < Nodes.Count) BuildDistance(); if (Nodes.Count <= 1) return 0.0;  return Dists[Nodes.Count - 1]; } }
        /// <summary>
        /// Can still return null after the call when there are fewer than two nodes, because
        /// BuildDistance returns early then.
        /// </summary>
        public double[] Distance { get { if (Dists == null) BuildDistance(); return Dists; } }

        protected Bounds m_bounds;
        /// <summary>
        /// Grown by Add and Insert; Remove and Clear leave it unchanged.
        /// </summary>
        public Bounds Bounds { get { return m_bounds; } }

        /// <summary>
        /// -1 means no node is selected; GetControlNodeAt sets it and Draw reads it to colour a
        /// selected end node.
        /// </summary>
        private int selectedIndex = -1;
        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; } } 

        /// <summary>
        /// True while Deriv2 matches the current nodes; each method that evaluates the curve
        /// re-solves both coordinates when it is false.
        /// </summary>
        private bool Derivative;

        public GridFactor Factors;

        public object Left, Right;

        public SplineDirection Direction;

		public Spline()
		{
            Nodes = new List<Point3D>();
            Deriv2 = new double[2][];
            m_bounds = new Bounds();
            selectedIndex = -1;
            Factors = new GridFactor();

            // Increments the shared counter and takes the new value, so the first spline gets ID
            // 1.
            ID = Index = Index + 1;
        }
        /// <summary>
        /// Starts from an empty spline with its own new ID, then takes over the source's nodes and
        /// settings.
        /// </summary>
        public Spline(Spline s) : this()
        {
            Copy(s);
        }
        public void Copy(Spline s)
        {
            // Adds the same Point3D objects rather than copies, so each point's Tag is repointed
            // to this spline, and a later move raises PointChanged here as well as on the source.
            foreach (Point3D p in s.Controls)
            {
                Add(p);
            }
            Parent = s.Parent;
            Factors = s.Factors;
            Left = s.Left;
            Right = s.Right;
            Direction = s.Direction;
        }
        public void Add(Point3D pt)
        {
            pt.Tag = this;
            Nodes.Add(pt);
            // Only the derivative cache is dropped; Dists stays, and Length detects the extra node
            // through its size check.
            Derivative = false;
            // The first node resets the bounds to that single point; each later node is passed to
            // Check.
            if (Nodes.Count == 1)
            {
                m_bounds.Assign(pt, pt);                
            }
            else
            {
                m_bounds.Check(pt);
            }
            // Any later move of the point invalidates this spline's caches through PointChanged.
            pt.Changed += new EventHandler(PointChanged);
        }
        public void Insert(int idx, Point3D pt)
        {
            pt.Tag = this;
            // Nodes at idx and after shift up by one, so a stored SelectedIndex at or past idx now
            // names a different node.
            Nodes.Insert(idx, pt);
            Derivative = false;
            if (Nodes.Count == 1)
            {
                m_bounds.Assign(pt, pt);
            }
            else
            {
                m_bounds.Check(pt);
            }
            pt.Changed += new EventHandler(PointChanged); 
        }
        public void Remove(Point3D pt)
        {
            // Only the first match found by IndexOf is removed; a point not in the list is
            // ignored.
            int idx = Nodes.IndexOf(pt);

            if (idx >= 0)
            {
                Nodes.RemoveAt(idx);
                Derivative = false;
                // Dists must be cleared here because Length's size check does not notice a shorter
                // node list.
                Dists = null;
                pt.Changed -= PointChanged;
            }
        }

        public void Clear()
        {
            // Unsubscribes before clearing so the removed points no longer trigger this spline's
            // handler.
            foreach (Point3D p in Nodes)
            {
                p.Changed -= PointChanged;
            }
            Nodes.Clear();
            Derivative = false;
            Dists = null;
        }

        /// <summary>
        /// Reversing flips cumulative distances: the new distance is total minus the old one, in
        /// the new node order. For example, with lengths [0, 3, 10] the result is [0, 7, 10].
        /// </summary>
        public void Reverse()
        {
            // Controls is the same list as Nodes, so this reverses the nodes in place.
            Controls.Reverse();
            Derivative = false;

            int count = Nodes.Count;
            // When the cached distances do not match the node count, they are rebuilt from the
            // reversed nodes instead of transformed.
            if (Dists == null || Dists.Length != count)
            {
                BuildDistance();
                return;
            }

            double max = Dists[count - 1];

            for (int i = 0; i < count; i++)
            {
                Dists[i] = max - Dists[i];
            }
            Array.Reverse(Dists);
        }

        /// <summary>
        /// Renders the curve as one line strip of Samples chords per segment, then a marker for
        /// every node; a markerSize of zero or less hides the markers.
        /// </summary>
        public void Draw(Viewer viewer, Color lineColor, float lineThickness, float markerSize = 6)
        {
            double xp, yp, idx;

            int count = Nodes.Count;
            
            if (!Derivative)
            {                
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                double dx, dy, length;
                double L = 0.0;                
                double x1 = Nodes[0].X;
                double y1 = Nodes[0].Y;

                double[] distances = new double[count];

                GL.LineWidth(lineThickness);
                GL.Color3(lineColor);
                GL.Begin(PrimitiveType.LineStrip);
                GL.Vertex2(Nodes[0].X, Nodes[0].Y);
                for (int i = 0; i < count - 1; i++)
                {
                    distances[i] = L;

                    for (int j = 0; j < Samples; j++)
                    {
                        // For Samples 20 and segment 2 this visits 2.05, 2.10 and so on up to 3.0,
                        // so each segment's last sample lands exactly on the next node.
                        idx = i + (j + 1.0) / Samples;
                        xp = solve(0, Deriv2[0], idx);
                        yp = solve(1, Deriv2[1], idx);
                        viewer.Vertex(xp, yp, 0.0);

                        dx = xp - x1;
                        dy = yp - y1;
                        length = Math.Sqrt(dx * dx + dy * dy);
                        L += length;

                        x1 = xp;
                        y1 = yp;
                    }
                }
                GL.End();
                distances[count - 1] = L;
            }

            if (markerSize > 0.0f)
            {
                GL.PointSize(markerSize);
                GL.Begin(PrimitiveType.Points);
                for (int k = 0; k < count; k++)
                {
                    // Interior nodes are always green; end nodes are blue, or red when they are
                    // the selected node, so a selected interior node is not highlighted.
                    Color c = Color.Green;
                    if (k == 0 || k == count - 1)
                    {
                        c = Color.Blue;
                        if (selectedIndex == k)
                        {
                            c = Color.Red;
                        }
                    }
                    GL.Color3(c);
                    viewer.Vertex(Nodes[k].X, Nodes[k].Y, 0.0);
                }
                GL.End();
            }
        }

        /// <summary>
        /// Draws a curve through points, with point appended as an extra last node when it is not
        /// null, using the static spline and solve on copied coordinate arrays; nothing is cached.
        /// </summary>
        public static void Draw(Viewer viewer, List<Point3D> points, Point3D point, Color lineColor, float lineThickness, float markerSize = 6)
        {
            double xp, yp, idx;

            int count = points.Count;

            if (point != null)
                count++;

            double[][] t = new double[2][];
            double[][] d2 = new double[2][];
            t[0] = new double[count];
            t[1] = new double[count];

            // Copies every entry of points; when point is given, the extra last slot is left for it.
            for (int i = 0; i < points.Count; i++)
            {
                t[0][i] = points[i].X;
                t[1][i] = points[i].Y;
            }
            if (point != null)
            {
                t[0][count - 1] = point.X;
                t[1][count - 1] = point.Y;
            }

            // A single point draws only its marker.
            if (count > 1)
            {
                d2[0] = spline(t[0]);
                d2[1] = spline(t[1]);
                GL.LineWidth(lineThickness);
                GL.Color3(lineColor);
                GL.Begin(PrimitiveType.LineStrip);
                viewer.Vertex(t[0][0], t[1][0], 0.0);
                for (int i = 0; i < count - 1; i++)
                {                    
                    for (int j = 0; j < Samples; j++)
                    {
                        idx = i + (j + 1.0) / Samples;
                        xp = solve(t[0], d2[0], idx);
                        yp = solve(t[1], d2[1], idx);
                        viewer.Vertex(xp, yp, 0.0);
                    }
                }
                GL.End();
            }

            if (markerSize > 0.0f)
            {
                GL.PointSize(markerSize);
                GL.Begin(PrimitiveType.Points);
                for (int k = 0; k < count; k++)
                {
                    Color c = Color.Green;
                    // Unlike the instance Draw, no node is shown as selected.
                    if (k == 0 || k == count - 1)
                    {
                        c = Color.Blue;                      
                    }
                    GL.Color3(c);
                    viewer.Vertex(t[0][k], t[1][k], 0.0);
                }
                GL.End();
            }
        }

        /// <summary>
        /// Returns Y when flag is nonzero and X otherwise; an out-of-range index gives NaN instead
        /// of throwing.
        /// </summary>
        private double getNode(int i, int flag)
        {	
            if (i < 0 || i >= Nodes.Count)
            {
                return double.NaN;
            }
		    if(flag != 0)
            {
			    return Nodes[i].Y;
            }
		    return Nodes[i].X;
	    }

	    /// <summary>
	    /// Solves the tridiagonal system for a natural cubic spline through one coordinate of the
	    /// nodes, with a parameter spacing of 1 between nodes. The forward loop eliminates below
	    /// the diagonal, storing multipliers in deriv2 and right-hand sides in U, and the backward
	    /// loop substitutes from the end. Both end second derivatives are zero; fewer than two
	    /// nodes return null.
	    /// </summary>
	    private double[] spline(int flag)
	    {
            double fract;

		    int n = Nodes.Count;
		    if (n < 2)
			    return null;
		
		    double[] deriv2 = new double[n];
		    double[] U = new double[n];

            deriv2[0] = 0.0;
		    U[0] = 0.0;
            for (int i = 1; i < n - 1; i++)
		    {
			    // With unit spacing the off-diagonal weight is 0.5 and the diagonal 2, so fract is
			    // 2 for the first interior node.
			    fract = 0.5 * deriv2[i - 1] + 2.0;
			    deriv2[i] = - 0.5 / fract;
			    // The right-hand side uses the second difference of the coordinate: for values 0,
			    // 1, 4 at nodes 0 to 2 that difference is 2, so U[1] = (6*2/2)/2 = 3, and
			    // back-substitution then gives a middle second derivative of 3.
			    U[i] = (6.0*( getNode(i + 1, flag) - getNode(i, flag) - (getNode(i, flag) - getNode(i - 1, flag))) / 2.0  - 0.5 * U[i - 1]) / fract;
		    }
            
            deriv2[n - 1] = 0.0;
		    for (int k = n - 2; k >= 0; k--)
		    {
			    // deriv2[0] stays 0 because both its multiplier and U[0] are 0.
			    deriv2[k] = deriv2[k] * deriv2[k + 1] + U[k];
		    }

		    return deriv2;
	    }

        /// <summary>
        /// Evaluates the cubic between nodes floor(idx) and floor(idx)+1 with linear weights A and
        /// B that sum to 1, plus a second-derivative correction that is zero at both nodes.
        /// </summary>
        private double solve(int flag, double[] deriv2, double idx)
        {            
            double ret = double.NaN;

            double B, A;

            int k, k1;

            int j = 0;

            double eps = 0.00001;

		    int i = (int)idx;

		    // Fractions below 1e-5 snap to node i, which also lets idx equal the last node index
		    // without reading deriv2 past its end.
		    if (idx - i < eps)
		    {
			    ret = getNode(i, flag);
		    }            
		    else
		    {
                j = 1;                

			    k = i;
			    k1 = k + 1;
			    // Example: at idx 2.25, A is 0.75 and B is 0.25, so the linear part is 0.75 of
			    // node 2 plus 0.25 of node 3.
			    A = (k1 - idx);
			    B = (idx - k);
			    ret = A * getNode(k, flag) + B * getNode(k1, flag)
				    + j * ((A * A * A - A) * deriv2[k] + (B * B * B - B) * deriv2[k1]) / 6.0;
		    }
            return ret;
        }


	    /// <summary>
	    /// Returns the first point where segment (x1,y1)-(x2,y2) crosses the sampled curve,
	    /// scanning chords from the start node onward; returns null when none crosses or there are
	    /// fewer than two nodes.
	    /// </summary>
	    public double[] Intersect(double x1, double y1, double x2, double y2)
	    {
		    double xx, yy, t, u, xp, yp, idx;

            int count = Nodes.Count;

		    if (!Derivative)
		    {
			    Deriv2[0] = spline(0);
			    Deriv2[1] = spline(1);
			    Derivative = true;				
		    }

		    if (count > 1)
        	{				
                double x1a, y1a;
                x1a = Nodes[0].X;
                y1a = Nodes[0].Y;

                for (int i = 0; i < count - 1; i++)
        	    {
                    for (int j = 0; j < Samples; j++)
		            {
                        idx = i + (j + 1.0) / Samples;      
                        yp = solve(1, Deriv2[1], idx);  
                        xp = solve(0, Deriv2[0], idx); 

					    Geometry.Intersect(x1, y1, x2, y2, x1a, y1a, xp, yp, out xx, out yy, out t, out u);
					    // Both parameters from Geometry.Intersect must lie in [0, 1]; the first
					    // chord that passes ends the search, so later crossings are not reported.
					    if (t >= 0.0 && t <= 1.0 && u >= 0.0 && u <= 1.0)
					    {						
                            return new double[] { xx, yy };
					    }
                        x1a = xp;
                        y1a = yp;
				    }
			    }
            }
            return null;
        }

        /// <summary>
        /// Tests each chord of this spline against the other spline's sampled curve and returns the
        /// first hit in this spline's order; the work grows with the product of both splines' chord
        /// counts.
        /// </summary>
        public double[] Intersect(Spline spline)
        {
            double xp, yp, idx;

            int count = Nodes.Count;

            if (!Derivative)
            {
                Deriv2[0] = this.spline(0);
                Deriv2[1] = this.spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                double x1a, y1a;
                x1a = Nodes[0].X;
                y1a = Nodes[0].Y;

                for (int i = 0; i < count - 1; i++)
                {
                    for (int j = 0; j < Samples; j++)
                    {
                        idx = i + (j + 1.0) / Samples;
                        yp = solve(1, Deriv2[1], idx);
                        xp = solve(0, Deriv2[0], idx);
                        double[] ret;
                        // The other spline evaluates against its own cache and re-solves it if
                        // needed.
                        ret = spline.Intersect(x1a, y1a, xp, yp);
                        if (ret != null)
                        {
                            return ret;
                        }
                        x1a = xp;
                        y1a = yp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Handles a node's Changed event: drops both caches so the next query re-solves, then asks
        /// a Layer parent to redraw; other parent types get no redraw.
        /// </summary>
        public void PointChanged(object sender, EventArgs e)
        {
            Derivative = false;
            Dists = null;
            if (Parent is Layer)
            {
                var layer = Parent as Layer;
                layer.ReDraw();
            }

        }

        /// <summary>
        /// Returns a node index when point is within tolerance of a node, otherwise a fractional
        /// index i + f along the curve, or -1 when nothing is hit. With endNodeOnly, only the two
        /// end nodes are checked and they are the only possible results.
        /// </summary>
        public double GetObjectAt(Point3D point, float tolerance, bool endNodeOnly)
        {
            double xp, yp, idx;

            int count = Nodes.Count;
            
            if (endNodeOnly)
            {
                if (Geometry.IsClosed(Nodes[0], point, tolerance))
                {
                    return 0;
                }
                if (Geometry.IsClosed(Nodes[count - 1], point, tolerance))
                {
                    return count - 1;
                }
                return -1;
            }

            for (int j = 0; j < count; j++)
            {
                if (Geometry.IsClosed(Nodes[j], point, tolerance))
                {
                    return j;
                }
            }

            if (!Derivative)
            {
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                double dx, dy, d, lambda;
                double l, ll;

                l = 0.0;
                ll = 0.0;

                double x1, y1;
                x1 = Nodes[0].X;
                y1 = Nodes[0].Y;

                // l is the arc length from node i to the last near chord seen in this segment, and
                // ll is the segment's total sampled length, so l / ll is the hit's share of that
                // segment.
                for (int i = 0; i < count - 1; i++)
                {
                    ll = 0.0;
                    for (int j = 0; j < Samples; j++)
                    {
                        idx = i + (j + 1.0) / Samples;
                        xp = solve(0, Deriv2[0], idx);
                        yp = solve(1, Deriv2[1], idx);
                        dx = xp - x1;
                        dy = yp - y1;
                        d = Math.Sqrt(dx * dx + dy * dy);
                        lambda = Geometry.IsNearBy(point.X, point.Y, x1, y1, xp, yp, tolerance);
                        if (lambda >= 0)
                        {
                            // Example: with 20 chords of length 1, a hit halfway along the sixth
                            // chord gives l = 5 + 0.5 = 5.5; ll ends at 20, and the result is i +
                            // 0.275.
                            l = ll + lambda * d;
                        }
                        ll += d;
                        x1 = xp;
                        y1 = yp;
                    }
                    // l is set only on a hit, and a positive value returns at once, so it never
                    // carries over into the next segment.
                    if (l > 0)
                    {
                        return i + (l / ll);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Clears SelectedIndex, then sets it and the node's Tag on the first node within
        /// tolerance, so the lowest matching index wins.
        /// </summary>
        public int GetControlNodeAt(Point3D point, float tolerance)
        {
            selectedIndex = -1;
            for (int i = 0; i < Nodes.Count; i++)
            {
                Point3D node = Nodes[i];
                if (point.IsCloseTo(node, tolerance))
                {                    
                    node.Tag = this;
                    selectedIndex = i;
                    return i;
                }
            }
            return -1;
        }

        public Point3D GetControlNode(int index)
        {
            if (index < 0 || index >= Nodes.Count)
                return null;
            return Nodes[index];
        }

        /// <summary>
        /// Any index other than 0 or the last one yields null.
        /// </summary>
        public Point3D GetEndNode(int index)
        {
            if (index != 0 && index != Nodes.Count - 1)
            {
                return null;
            }
            return Nodes[index];            
        }

        /// <summary>
        /// Returns either a node index, when point is within twice the tolerance of a node, or the
        /// index i of the segment whose sample points come within tolerance on both axes; the
        /// returned value does not tell the two cases apart.
        /// </summary>
        public int GetVertexAt(Point3D point, float tolerance)
        {
            // Goes through GetControlNodeAt, so a node hit also updates SelectedIndex.
            int idx = GetControlNodeAt(point, tolerance * 2);
            if (idx >= 0)
                return idx;

            double yp, xp, idx2;

            int count = Nodes.Count;

            if (!Derivative)
            {
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                for (int i = 0; i < count - 1; i++)
                {
                    for (int j = 0; j < Samples; j++)
                    {
                        idx2 = i + (j + 1.0) / Samples;
                        xp = solve(0, Deriv2[0], idx2);
                        yp = solve(1, Deriv2[1], idx2);
                        // The test is a box of half-width tolerance around each sample point, not
                        // a distance to the chord between samples.
                        if (Math.Abs(xp - point.X) <= tolerance && Math.Abs(yp - point.Y) <= tolerance)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Inserts point as a new node after the index GetVertexAt returns, appending when that is
        /// the last node; on a miss it inserts nothing and returns -1. A hit on node k also puts
        /// the new node right after k.
        /// </summary>
        public int InsertNodeAt(Point3D point, float tolerance)
        {
            int index = GetVertexAt(point, tolerance);
            if (index >= 0)
            {
                if (index >= Nodes.Count - 1)
                {
                    Add(point);
                }
                else
                {
                    Insert(index + 1, point);
                }
            }
            return index;
        }

        /// <summary>
        /// Returns a polyline from the first node to the last, with Z holding cumulative arc length
        /// instead of height. nsamples below zero uses Samples, and zero joins the nodes with
        /// straight lines; returns null for fewer than two nodes.
        /// </summary>
        public List<Point3D> GetVertices(int nsamples = -1)
        {
            if (nsamples < 0)
            {
                nsamples = EVRALIX.Spline.Samples;
            }

            double yp, xp, idx, length, dx, dy, d;            

            int count = Nodes.Count;
            if (!Derivative)
            {
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                List<Point3D> points = new List<Point3D>();
                d = 0.0;                
                Point3D prev = new Point3D(Nodes[0].X, Nodes[0].Y, d);
                Point3D point;
                points.Add(prev);
                for (int i = 0; i < count - 1; i++)
                {
                    if (nsamples > 0)
                    {
                        // Each segment adds nsamples points, the last landing exactly on node i+1,
                        // so n nodes yield 1 + (n-1) * nsamples points.
                        for (int j = 0; j < nsamples; j++)
                        {
                            idx = i + (j + 1.0) / nsamples;
                            xp = solve(0, Deriv2[0], idx);
                            yp = solve(1, Deriv2[1], idx);
                            dx = xp - prev.X;
                            dy = yp - prev.Y;
                            length = Math.Sqrt(dx * dx + dy * dy);
                            d += length;
                            point = new Point3D(xp, yp, d);
                            points.Add(point);
                            prev = point;
                        }
                    }
                    else
                    {
                        // Example: nodes (0,0) and (3,4) give points with Z values 0 and 5.
                        dx = Nodes[i + 1].X - prev.X;
                        dy = Nodes[i + 1].Y - prev.Y;
                        length = Math.Sqrt(dx * dx + dy * dy);
                        d += length;
                        point = new Point3D(Nodes[i + 1].X, Nodes[i + 1].Y, d);
                        points.Add(point);
                        prev = point;
                    }
                }
                return points;                
            }            
            return null;
        }

        /// <summary>
        /// The total length is the last point's Z; the spline needs at least two nodes, because the
        /// inner call returns null otherwise.
        /// </summary>
        public List<Point3D> GetVertices( out double length, int nsamples = -1)
        {
            var ret = GetVertices(nsamples);
            length = ret[ret.Count - 1].Z;
            return ret;
        }

        /// <summary>
        /// Maps a fractional node index to a point. The integer part picks the segment, and the
        /// fraction is taken as a share of that segment's sampled arc length, located by
        /// straight-line interpolation on the chord that holds it. Returns null for NaN,
        /// out-of-range input or a single node; the result's Z is the arc length from the start of
        /// the segment, not from the start of the spline.
        /// </summary>
        public Point3D GetVertexAtIndex(double index, int nsamples = -1)
        {
            double xp, yp, idx, length, dx, dy, d, xret;

            int count = Nodes.Count;
            if (double.IsNaN(index) || index < 0 || index > count - 1) 
                return null;

            int intIndex = (int)index;
            double remainder = index - intIndex;
            // An index equal to the last node moves to the end of the previous segment, so 3.0
            // with four nodes becomes segment 2 with fraction 1.
            if (intIndex == count - 1 && count > 1)
            {
                intIndex = count - 2;
                remainder = 1.0;
            }

            if (nsamples < 0)
            {
                nsamples = EVRALIX.Spline.Samples;
            }
            if (!Derivative)
            {
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            if (count > 1)
            {
                d = 0.0;
                List<Point3D> points = new List<Point3D>();                
                Point3D prev = new Point3D(Nodes[intIndex].X, Nodes[intIndex].Y, d);                
                points.Add(prev);

                Point3D point;

                if (nsamples > 0)
                {
                    double incr = 1.0 / nsamples;
                    for (int j = 0; j < nsamples; j++)
                    {
                        idx = intIndex + (j+1) * incr;
                        xp = solve(0, Deriv2[0], idx);
                        yp = solve(1, Deriv2[1], idx);
                        dx = xp - prev.X;
                        dy = yp - prev.Y;
                        length = Math.Sqrt(dx * dx + dy * dy);
                        d += length;
                        point = new Point3D(xp, yp, d);
                        points.Add(point);
                        prev = point;
                    }
                }
                else
                {
                    dx = Nodes[intIndex + 1].X - prev.X;
                    dy = Nodes[intIndex + 1].Y - prev.Y;
                    length = Math.Sqrt(dx * dx + dy * dy);
                    d += length;
                    point = new Point3D(Nodes[intIndex + 1].X, Nodes[intIndex + 1].Y, d);
                    points.Add(point);
                    prev = point;
                }
                // Example: index 2.25 on a segment whose sampled length d is 8 targets xret 2, and
                // the loop finds the chord whose Z range contains 2.
                xret = remainder * d;
                count = points.Count;
                for (int i = 0; i < count - 1; i++)
                {
                    if (xret >= points[i].Z && xret <= points[i+1].Z)
                    {
                        dx = points[i + 1].X - points[i].X;
                        dy = points[i + 1].Y - points[i].Y;
                        length = points[i + 1].Z - points[i].Z;
                        // A zero-length chord would divide by zero, so its midpoint is used
                        // instead.
                        remainder = Math.Abs(length) > 1e-9 ? (xret - points[i].Z) / length : 0.5;
                        double x = points[i].X + (dx * remainder);
                        double y = points[i].Y + (dy * remainder);
                        return new Point3D(x, y, xret);
                    }
                }
            }            
            return null;
        }

        /// <summary>
        /// Converts a distance from the start of the curve into a fractional index using the cached
        /// node distances, then delegates to GetVertexAtIndex; a position below 0 or beyond the
        /// total leaves index NaN and returns null.
        /// </summary>
        public Point3D GetVertexAtDistance(double position, int nsamples = -1)
        {
            int count = Nodes.Count;
            if (count < 2)
                return null;

            if (Dists == null || Dists.Length != count)
                BuildDistance();

            double index = Double.NaN;

            for (int i = 0; i < count - 1; i++)
            {
                if (position >= Dists[i] && position <= Dists[i + 1])
                {
                    // Example: with Dists [0, 10, 30], position 15 falls in segment 1 and gives
                    // index 1 + 5/20 = 1.25; GetVertexAtIndex then lands a quarter of that
                    // segment's arc length in, at overall distance 15.
                    index = i + ((position - Dists[i]) / (Dists[i + 1] - Dists[i]));
                    break;
                }
            }

            return GetVertexAtIndex(index, nsamples);
        }

        /// <summary>
        /// Fills Dists with the arc length, measured along Samples chords per segment, up to each
        /// node, and returns the total; with fewer than two nodes it returns 0 and leaves Dists
        /// untouched.
        /// </summary>
        private double BuildDistance()
        {
            double xp, yp, idx, length, dx, dy;

            int count = Nodes.Count;
            if (count < 2)
                return 0.0;

            if (!Derivative)
            {
                Deriv2[0] = spline(0);
                Deriv2[1] = spline(1);
                Derivative = true;
            }

            double xprev = Nodes[0].X;
            double yprev = Nodes[0].Y;

            double distance = 0.0;
            double dIncr = 1.0 / Samples;

            Dists = new double[count];

            for (int i = 0; i < count - 1; i++)
            {
                Dists[i] = distance;                
                for (int j = 0; j < Samples; j++)
                {
                    idx = i + ((j + 1) * dIncr);
                    xp = solve(0, Deriv2[0], idx);
                    yp = solve(1, Deriv2[1], idx);
                    dx = xp - xprev;
                    dy = yp - yprev;
                    length = Math.Sqrt(dx * dx + dy * dy);
                    distance += length;
                    xprev = xp;
                    yprev = yp;
                }
            }
            Dists[count - 1] = distance;
            return distance;
        }

        /// <summary>
        /// Array form of the instance spline, used by the static Draw: the same unit-spacing
        /// natural spline on coordinates passed directly, without the early null return for short
        /// input.
        /// </summary>
        public static double[] spline(double[] y)
        {
            int n = y.Length;
            double fract;
            
            double[] deriv2 = new double[n];
            double[] U = new double[n];

            deriv2[0] = 0.0;
            U[0] = 0.0;
            for (int i = 1; i < n - 1; i++)
            {
                fract = 0.5 * deriv2[i - 1] + 2.0;
                deriv2[i] = -0.5 / fract;
                U[i] = (6.0 * (y[i + 1] - y[i] - (y[i] - y[i - 1])) / 2.0 - 0.5 * U[i - 1]) / fract;
            }

            deriv2[n - 1] = 0.0;
            for (int k = n - 2; k >= 0; k--)
            {
                deriv2[k] = deriv2[k] * deriv2[k + 1] + U[k];
            }

            return deriv2;
        }

        /// <summary>
        /// Array counterpart of the instance solve; it has no bounds check, so idx must lie within
        /// [0, y.Length - 1], and the snap for tiny fractions keeps the last index from reading
        /// past deriv2.
        /// </summary>
        private static double solve(double[] y, double[] deriv2, double idx)
        {
            double ret = double.NaN;

            double B, A;
            
            double p = 1.0;
            double eps = 0.00001;

            int i = (int)idx;
            if (idx - i < eps)
            {
                ret = y[i];
            }
            else
            {                
                int k, k1;
                k = i;
                k1 = k + 1;
                A = (k1 - idx);
                B = (idx - k);

                ret = A * y[k] + B * y[k1] + p * ((A * A * A - A) * deriv2[k] + (B * B * B - B) * deriv2[k1]) / 6.0;
            }
            return ret;
        }

        /// <summary>
        /// The clone gets a new ID, the same Parent, deep copies of the nodes and copied bounds;
        /// Factors, Left, Right and Direction keep their constructor values, and the copied nodes
        /// are attached through Controls, so they raise no PointChanged on the clone.
        /// </summary>
        public object Clone()
        {
            Spline spline = new Spline();
            spline.Parent = this.Parent;            
            spline.Controls = EVRALIX.DeepCopyByExpressionTrees.DeepClone<List<Point3D>>(this.Nodes);
            spline.Bounds.Assign(this.m_bounds);     
            return spline;
        }

        public bool Equals(Spline x, Spline y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// Delegates to x, so x must not be null.
        /// </summary>
        public int Compare(Spline x, Spline y)
        {
            
            return x.CompareTo(y);
        }

        public int CompareTo(Spline other)
        {
            if (this.ID > other.ID)
                return 1;
            if (this.ID < other.ID)
                return -1;
            return 0;
        }

        /// <summary>
        /// Matches Equals, which also goes by ID alone.
        /// </summary>
        public int GetHashCode(Spline spline)
        {
            return spline.ID.GetHashCode();
        }

        /// <summary>
        /// Each node becomes an [X, Y, Z] array under controls, alongside Factors, Direction as an
        /// integer and bounds; Parent, Left, Right and ID are not written.
        /// </summary>
        public JObject ToJSON()
        {
            int count = Nodes.Count;

            JArray jnodes = new JArray();
            for(int i = 0; i < count; i++)
            {
                Point3D point = Nodes[i];
                JArray jpoint = new JArray();
                jpoint.Add(point.X);
                jpoint.Add(point.Y);
                jpoint.Add(point.Z);
                jnodes.Add(jpoint);
            }
            
            JObject json = new JObject
            {
                { "Factors", Factors.ToJSON() },
                { "Direction", (int)Direction },
                { "bounds", Bounds.ToJSON() },
                { "controls", jnodes }
            };

            return json;
        }

        /// <summary>
        /// Builds a new spline with a fresh ID. Controls entries with fewer than three values or
        /// any unparsable number are skipped; bounds are not read but rebuilt by Add from the
        /// nodes, and missing keys leave the constructor defaults.
        /// </summary>
        public static Spline FromJSON(JObject obj)
        {
            double x, y, z;
            Spline spline = new Spline();
            if (obj.ContainsKey("controls"))
            {
                // Round-trips through strings so each element can be handled as its own JArray.
                JArray jcontrols = JArray.Parse(obj["controls"].ToString());
                foreach (var jpoint in jcontrols)
                {
                    JArray p = JArray.Parse(jpoint.ToString());
                    if (p.Count > 2)
                    {
                        if (Double.TryParse(p[0].ToString(), out x) && Double.TryParse(p[1].ToString(), out y) && Double.TryParse(p[2].ToString(), out z))
                        {
                            spline.Add(new Point3D(x, y, z));
                        }
                    }
                }
            }
            if (obj.ContainsKey("Factors"))
            {
                spline.Factors = GridFactor.FromJSON(obj["Factors"].ToString());
            }
            if (obj.ContainsKey("Direction"))
            {
               
                int dir = 0;
                // A value that does not parse as an integer leaves Direction at its default.
                if (Int32.TryParse(obj["Direction"].ToString(), out dir))
                {
                    spline.Direction = (SplineDirection)dir;
                }
            }
            return spline;
        }
        public override string ToString()
        {
            return string.Format("Polyline:{0:#########}", ID);
        }
    }
}
