using System;
using System.Linq;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using TriangleNet;
using TriangleNet.Geometry;
using TriangleNet.Meshing;
using TriangleNet.Topology;


namespace EVRALIX
{

    /// <summary>
    /// Class for triangulation using TriangleNet library
    /// </summary>
    public class Triangulation
    {
        /// <summary>Number of mesh vertices</summary>
        protected int m_npoints;

        /// <summary>Number of mesh triangles</summary>
        protected int m_ntriangles;

        /// <summary>Number of mesh edges</summary>
        protected int m_nedges;

        /// <summary>Array of vertices</summary>
        protected Vertex[] m_vertices;

        /// <summary>Array of triangles</summary>
        protected int[][] m_triangles;

        /// <summary>Array of edges</summary>
        protected int[][] m_edges;

        /// <summary>Array of point-triangles index relation</summary>
        protected int[][] m_point_triangles;

        /// <summary>Numbers of point triangles</summary>
        protected int[] m_n_point_triangles;


        /// <summary>Property for mesh vertices</summary>
        public Vertex[] Vertices { get => m_vertices; }


        /// <summary>Property for mesh triangles</summary>
        public int[][] Triangles { get => m_triangles; }


        /// <summary>Property for mesh edges (1st, 2nd points, 1st, 2nd triangles)</summary>
        public int[][] Edges { get => m_edges; }


        /// <summary>Get triangles adjacent to each point</summary>
        public int[][] PointTriangles { get => m_point_triangles; }


        /// <summary>Get number of triangles adjacent to each point</summary>
        public int[] PointTriangleCount { get => m_n_point_triangles; }


        /// <summary>Get number of points</summary>
        public int PointCount { get => m_npoints; }


        /// <summary>Get number of triangles</summary>
        public int TriangleCount { get => m_ntriangles; }


        /// <summary>Get number of edges</summary>
        public int EdgeCount { get => m_nedges; }


        /// <summary>Do triangulation using Triangle library</summary>
        /// <param name="points">List of points to be triangulated (each point must have unique ID)</param>
        /// <param name="boundaryType">0: no boundary, 1: closed boundary, 2: open boundary</param>
        public void Triangulate(List<Vertex> points, int boundaryType)
        {
            // An empty list throws here, because points[count - 1] is read before any check.
            int count = points.Count;
            TriangleNet.Geometry.Polygon polygon = new TriangleNet.Geometry.Polygon(count);
            // Starting "previous" at the last point lets boundary type 1 add the closing segment
            // from last to first at i = 0.
            Vertex previous = points[count - 1];
            int id = 0;
            for (int i = 0; i < count; i++)
            {
                Vertex p = points[i];
                // The points' IDs are overwritten with their list position, so the caller's
                // vertices are changed.
                p.ID = id++;
                polygon.Add(p);
                if(boundaryType>0)
                {
                    // Type 1 adds the wrap-around segment at i = 0, which closes the loop. Type 2
                    // skips it, which leaves the outline open.
                    if (boundaryType == 1 || i > 0)
                        polygon.Add(new Segment(previous, p), false);
                }
                

                previous = p;
            }

            if (polygon.Count < 3)
                return;

            ConstraintOptions options = new ConstraintOptions();
            QualityOptions quality = new QualityOptions();
            Mesh mesh = polygon.Triangulate(options, quality);

            SetArray(mesh); // Set arrays
        }


        /// <summary>Do triangulation using Triangle library</summary>
        /// <param name="splines">Spline list</param>
        public void Triangulate(List<Spline> splines)
        {
            int id = 0;
            int count = splines.Count;

            Dictionary<int, Vertex> dict = new Dictionary<int, Vertex>();
            Vertex p1, p2;
            TriangleNet.Geometry.Polygon polygon = new TriangleNet.Geometry.Polygon();
            foreach (Spline spline in splines)
            {
                // count is reused to hold the spline ID, which becomes the label of new vertices
                // and segments.
                count = spline.ID;
                p2 = null;
                foreach (Point3D cp in spline.Controls)
                {
                    // A control point's Z carries its shared vertex ID. Controls with equal Z are
                    // merged into one vertex, whose label and position come from the first spline
                    // that uses it.
                    id = (int)cp.Z;
                    if (dict.ContainsKey(id))
                        p1 = dict[id];
                    else
                    {
                        p1 = new Vertex(cp.X, cp.Y, count) { ID = id };
                        dict.Add(id, p1);
                        polygon.Add(p1);
                    }

                    if (p2 != null)
                        polygon.Add(new Segment(p2, p1, count), false);

                    p2 = p1;
                }
            }


            if (polygon.Count < 3)
                return;

            // Reorder IDs
            id = 0;
            // Vertices get new IDs from 0 in polygon order, so they can index the arrays filled by
            // SetArray.
            foreach (Vertex p in polygon.Points)
                p.ID = id++;

            ConstraintOptions options = new ConstraintOptions();
            QualityOptions quality = new QualityOptions();
            Mesh mesh = polygon.Triangulate(options, quality);

            SetArray(mesh);
        }


        /// <summary>
        /// Builds a flat index from the mesh. Each triangle row is [v0, v1, v2, e0, e1, e2], where
        /// edge j runs from vertex j to vertex j+1. Each edge row is [a, b, triangle on the a→b
        /// side, triangle on the b→a side or -1, label].
        /// </summary>
        void SetArray(Mesh mesh)
        {
            // Copy vertex
            m_vertices = mesh.Vertices.ToArray();
            m_npoints = m_vertices.Length;

            Vertex p1, p2;

            // Initialize point triangle list
            List<int>[] pt_list = new List<int>[m_npoints];
            for (int i = 0; i < m_npoints; i++)
                pt_list[i] = new List<int>();

            // Copy triangle
            List<Triangle> itriangles = mesh.Triangles.ToList();
            m_ntriangles = itriangles.Count;
            m_triangles = new int[m_ntriangles][];

            // Create edges
            List<int[]> edges = new List<int[]>();
            m_nedges = 0;

            for (int i = 0; i < m_ntriangles; i++)
            {
                Triangle t = itriangles[i];
                m_triangles[i] = new int[6];
                for (int j = 0; j < 3; j++)
                {
                    // Vertex IDs are used directly as array indices. This relies on mesh vertex
                    // IDs matching positions 0..n-1.
                    int id1 = t.GetVertexID(j);
                    int id2 = t.GetVertexID((j + 1) % 3);

                    m_triangles[i][j] = id1;

                    // Record point triangles
                    pt_list[id1].Add(i);

                    // Check for edge
                    bool edgecheck1, edgecheck2;
                    bool exists = false;
                    // A linear search over every edge found so far, so building the index is
                    // quadratic in the edge count.
                    for (int k = 0; k < m_nedges; k++)
                    {
                        edgecheck1 = (edges[k][0] == id1 && edges[k][1] == id2);
                        edgecheck2 = (edges[k][0] == id2 && edges[k][1] == id1);
                        if (edgecheck1 || edgecheck2)
                        {
                            m_triangles[i][3 + j] = k;
                            // The first triangle keeps the a→b direction. A neighbour going the
                            // other way fills slot 3. If a neighbour goes the same way, slot 2 is
                            // overwritten instead.
                            if (edgecheck1)
                                edges[k][2] = i;
                            else
                                edges[k][3] = i;

                            exists = true;
                            break;
                        }
                    }

                    // If edge doesn't exist, add it now
                    if (!exists)
                    {
                        // A new edge is unlabelled (0), even between two points of one spline;
                        // only the boundary segments below give an edge its label.
                        edges.Add(new int[] { id1, id2, i, -1, 0 });
                        m_triangles[i][3 + j] = m_nedges++;
                    }
                }
            }

            // Convert edges to array
            m_edges = edges.ToArray();

            // Convert point triangles list to array
            m_n_point_triangles = new int[m_npoints];
            m_point_triangles = new int[m_npoints][];
            for (int i = 0; i < m_npoints; i++)
            {
                m_n_point_triangles[i] = pt_list[i].Count;
                m_point_triangles[i] = pt_list[i].ToArray();
            }

            // Check for boundary edges
            foreach (SubSegment s in mesh.Segments)
            {
                p1 = s.GetVertex(0);
                p2 = s.GetVertex(1);

                for (int i = 0; i < m_nedges; i++)
                {
                    // Every mesh edge that matches a constraint segment takes that segment's
                    // label. A label above 0 marks it as an outline for GetArea.
                    if ((m_edges[i][0] == p1.ID && m_edges[i][1] == p2.ID) ||
                        (m_edges[i][0] == p2.ID && m_edges[i][1] == p1.ID))
                        m_edges[i][4] = s.Label;
                }
            }
        }


        /// <summary>Draw triangulated points</summary>
        /// <param name="viewer">Viewer instance</param>
        /// <param name="color">Color</param>
        /// <param name="size">Point size</param>
        public void DrawPoints(Viewer viewer, Color color, int size = 4)
        {
            if (m_vertices == null || m_edges == null || m_npoints < 1)
                return;

            GL.PointSize(size);
            GL.Color3(color);
            GL.Begin(PrimitiveType.Points);
            for (int i = 0; i < m_npoints; i++)
            {
                Vertex v = m_vertices[i];
                viewer.Vertex(v.X, v.Y, v.Z);
            }
            GL.End();
        }


        /// <summary>Draw triangulated edges/lines</summary>
        /// <param name="viewer">Viewer instance</param>
        /// <param name="color">Color</param>
        public void DrawEdges(Viewer viewer, Color color)
        {
            if (m_vertices == null || m_edges == null || m_nedges < 1)
                return;

            GL.Color3(color);
            GL.Begin(PrimitiveType.Lines);
            for (int i = 0; i < m_nedges; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    int ptid = m_edges[i][j];
                    Vertex v = m_vertices[ptid];
                    viewer.Vertex(v.X, v.Y, v.Z);
                }
            }
            GL.End();
        }


        /// <summary>Draw triangulated faces/triangles</summary>
        /// <param name="viewer">Viewer instance</param>
        /// <param name="color">Color</param>
        public void DrawTriangles(Viewer viewer, Color color)
        {
            if (m_vertices == null || m_triangles == null || m_ntriangles < 1)
                return;

            GL.Color3(color);
            GL.Begin(PrimitiveType.Triangles);
            for (int i = 0; i < m_ntriangles; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    int ptid = m_triangles[i][j];
                    Vertex v = m_vertices[ptid];
                    viewer.Vertex(v.X, v.Y, v.Z);
                }
            }
            GL.End();
        }



        /// <summary>
        /// Signed area: positive when p1, p2, p3 are counter-clockwise. For example (0,0), (1,0),
        /// (0,1) gives 0.5.
        /// </summary>
        public double TriangleArea(Vertex p1, Vertex p2, Vertex p3)
        {
            return 0.5 * ((p1.X - p3.X) * (p2.Y - p3.Y) - (p2.X - p3.X) * (p1.Y - p3.Y));
        }


        public bool PointInTriangle(Vertex pt, Vertex v1, Vertex v2, Vertex v3)
        {
            double area1 = TriangleArea(pt, v1, v2);
            double area2 = TriangleArea(pt, v2, v3);
            double area3 = TriangleArea(pt, v3, v1);
            bool has_neg = area1 < 0 || area2 < 0 || area3 < 0;
            bool has_pos = area1 > 0 || area2 > 0 || area3 > 0;
            // A point is inside when the three signed areas never have opposite signs, so points
            // on an edge or vertex count as inside.
            return !(has_neg && has_pos);
        }


        /// <summary>Process the triangles to organize them as an area</summary>
        public List<Vertex> GetArea(double x, double y)
        {
            int id0, id1;
            int triangle = -1, edge = -1;
            Vertex[] pts = new Vertex[3];
            Vertex end = new Vertex(x, y);

            // Find the triangle that contains (x, y) location
            for (int i = 0; i < m_ntriangles; i++)
            {
                // Get triangle points
                for (int j = 0; j < 3; j++)
                {
                    id0 = m_triangles[i][j];
                    pts[j] = m_vertices[id0];
                }

                // Check if this triangle contains the point
                if (PointInTriangle(end, pts[0], pts[1], pts[2]))
                {
                    triangle = i;
                    break;
                }
            }
            if (triangle < 0)
                return null;


            // Group triangles that are connected to outlines
            List<int> outlineEdgeList = new List<int>(); // Outline edges
            List<int> edgeList = new List<int>(); // Set of visited edges
            List<int> triangleList = new List<int>(); // Visited triangles

            // First visited triangle
            Stack<int> toVisitTriangles = new Stack<int>();
            toVisitTriangles.Push(triangle);

            while (toVisitTriangles.Count > 0)
            {
                triangle = toVisitTriangles.Pop();

                // Add to visited triangles
                triangleList.Add(triangle);

                // Go through edges on this triangle
                for (int i = 0; i < 3; i++)
                {
                    edge = m_triangles[triangle][3 + i];
                    // Visited edges are skipped, so the shared edge is not crossed back. A
                    // triangle can still be pushed twice through different edges.
                    if (edgeList.Contains(edge))
                        continue;

                    if (m_edges[edge][4] > 0)
                    {
                        // Outline edge
                        outlineEdgeList.Add(edge);
                    }
                    else
                    {
                        // This edge is shared with another neighbor which needs to be visited
                        int neighbor = m_edges[edge][2] == triangle ? m_edges[edge][3] : m_edges[edge][2];
                        if (neighbor >= 0)
                            toVisitTriangles.Push(neighbor);
                    }

                    // Add to visited edge list
                    edgeList.Add(edge);
                }
            }

            // Collect outline points
            int n_out_edges = outlineEdgeList.Count;
            if (n_out_edges == 0)
                return null;

            List<Vertex> boundary = new List<Vertex>();
            edge = outlineEdgeList[0];
            id1 = -1;
            id0 = m_edges[edge][0];
            boundary.Add(m_vertices[id0]);

            // Go through each boundary edge
            while (n_out_edges > 0)
            {
                // Try to find next edge
                id1 = -1;
                for (int i = 0; i < n_out_edges; i++)
                {
                    // Get the edge
                    edge = outlineEdgeList[i];

                    // Check
                    if (m_edges[edge][0] == id0)
                    {
                        id1 = m_edges[edge][1];
                        break;
                    }
                    else if (m_edges[edge][1] == id0)
                    {
                        id1 = m_edges[edge][0];
                        break;
                    }
                }
                if (id1 < 0)
                    break;


                boundary.Add(m_vertices[id1]);

                // Remove visited edge
                outlineEdgeList.Remove(edge);
                n_out_edges--;

                // Update id 0
                id0 = id1;
            }

            return boundary;
        }
    }
}
