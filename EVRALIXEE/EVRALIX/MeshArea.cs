using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Linq;



namespace EVRALIX
{
    /// <summary>
    /// Class that holds a set of edges that represent an area of a given mesh.
    /// This area will be used to create the 3D shapes from each height map
    /// </summary>
    public class MeshArea
    {
        int _id;
        protected string m_name;
        protected List<Point3D> m_points;
        protected Point3D m_centroid;
        protected bool m_customCentroid;
        protected bool m_ready;

        /// <summary>ID</summary>
        public int ID { get => _id; set => _id = value; }


        /// <summary>List of edges</summary>
        public List<Spline> Edges;


        /// <summary>Polygon perimeter points</summary>
        public List<Point3D> Points
        {
            get
            {
                // Rebuilds when the point list is missing, stale after Add, has fewer points than
                // there are edges, or has no centroid.
                if (m_points == null || m_points.Count < Edges.Count || !m_ready || m_centroid == null)
                    GetPoints();

                return m_points;
            }
        }


        /// <summary>Add a spline to this area</summary>
        /// <param name="line">Spline instance</param>
        public void Add(Spline line)
        {
            if (!Edges.Contains(line))
            {
                Edges.Add(line);
                m_ready = false;
            }
        }


        /// <summary>Sort area points according to the edges</summary>
        public void GetPoints()
        {
            // Process edges
            int np, nc;
            List<Spline> splines = new List<Spline>();
            splines.AddRange(Edges);
            m_points = m_points ?? new List<Point3D>();
            m_points.Clear();
            // Joins splines end to end, reversing them when needed so they share endpoints. If a
            // pass adds no spline to the chain, the remaining splines are left out.
            while (splines.Count > 0)
            {
                int remaining = splines.Count;
                for (int i = 0; i < splines.Count; i++)
                {
                    // Get spline
                    Spline s = splines[i];
                    nc = s.Controls.Count;
                    np = m_points.Count;

                    if (np == 0)
                    {
                        // No polygon points yet
                        m_points.AddRange(s.Controls);
                        splines.Remove(s);
                    }
                    else if (s.Begin.Equals(m_points[0]))
                    {
                        // Insert at front as reverse
                        for (int j = 1; j < nc; j++)
                            m_points.Insert(0, s.Controls[j]);

                        splines.Remove(s);
                    }
                    else if (s.Begin.Equals(m_points[np - 1]))
                    {
                        // Append
                        m_points.AddRange(s.Controls.Skip(1).ToArray());
                        splines.Remove(s);
                    }
                    else if (s.End.Equals(m_points[0]))
                    {
                        // Insert at front
                        for (int j = nc - 2; j >= 0; j--)
                            m_points.Insert(0, s.Controls[j]);

                        splines.Remove(s);
                    }
                    else if (s.End.Equals(m_points[np - 1]))
                    {
                        // Append as reverse
                        for (int j = nc - 2; j >= 0; j--)
                            m_points.Add(s.Controls[j]);

                        splines.Remove(s);
                    }

                    // Once the chain closes, the for loop stops. Leftover splines are picked up on
                    // later passes of the while loop.
                    if (m_points[0].Equals(m_points[m_points.Count - 1]))
                        break;
                }

                if (splines.Count == remaining)
                    break;
            }



            // Centroid
            double sx = 0;
            double sy = 0;
            double cnt = 0;
            foreach (Point3D p in m_points)
            {
                sx += p.X;
                sy += p.Y;
                ++cnt;
            }

            if (cnt > 0)
                m_centroid = new Point3D(sx / cnt, sy / cnt, 0);

            // Only a chain of three or more points counts as ready, so Points and Draw rebuild on
            // every call until then.
            m_ready = cnt > 2;
        }


        public bool Contains(Point3D point, bool winding = false)
        {
            List<Point3D> vertices = Points;
            return PointInPolygon.CrossingsTest(point, vertices, winding);
        }


        /// <summary>Draw polygon for fill-in purpose</summary>
        public void Draw()
        {
            if (m_centroid == null || !m_ready)
                GetPoints();

            if (m_centroid == null)
                return;

            // Only the centroid vertex is emitted. The caller is expected to have opened a GL
            // primitive.
            GL.Vertex2(m_centroid.X, m_centroid.Y);
        }



        /// <summary>Draw polygon outline only</summary>
        public void DrawOutline(Viewer viewer, System.Drawing.Color lineColor, float lineThickness, float markerSize = 6)
        {
            foreach (Spline s in Edges)
                s.Draw(viewer, lineColor, lineThickness, markerSize);
        }


        /// <summary>String representation of this mesh area</summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(m_name))
                return string.Format("Area #{0}", ID);

            return m_name;
        }


        /// <summary>Constructor</summary>
        public MeshArea()
        {
            m_name = "";
            Edges = new List<Spline>();
        }
    }
}
