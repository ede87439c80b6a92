// Part of the Triangle.NET stand-in: NetTopologySuite builds the Delaunay triangulation of the
// points; the segments are then recovered by edge flips (Sloan), the triangulation made Delaunay
// again around them, and, when there are segments, the triangles outside them removed.
using System.Collections.Generic;
using System.Linq;
using TriangleNet.Geometry;
using TriangleNet.Topology;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using DelaunayTriangulationBuilder = NetTopologySuite.Triangulate.DelaunayTriangulationBuilder;
using Orientation = NetTopologySuite.Algorithm.Orientation;
using TrianglePredicate = NetTopologySuite.Triangulate.QuadEdge.TrianglePredicate;

namespace TriangleNet
{
    class Triangulator
    {
        readonly Polygon polygon;
        readonly List<Vertex> vertices = new List<Vertex>();
        readonly List<Coordinate> points = new List<Coordinate>();
        readonly Dictionary<(double, double), int> index = new Dictionary<(double, double), int>();
        // Triangles as counter-clockwise corner indices (null once removed), and each directed edge's triangle.
        readonly List<int[]> triangles = new List<int[]>();
        readonly Dictionary<(int, int), int> edges = new Dictionary<(int, int), int>();
        // Segments kept as edges, with their labels.
        readonly Dictionary<(int, int), int> constrained = new Dictionary<(int, int), int>();
        readonly List<(int, int)> segmentOrder = new List<(int, int)>();

        public Triangulator(Polygon polygon)
        {
            this.polygon = polygon;
        }

        static (double, double) Key(Vertex v) => (v.X + 0.0, v.Y + 0.0);

        static (int, int) Undirected(int a, int b) => a < b ? (a, b) : (b, a);

        public Mesh Run()
        {
            foreach (Vertex v in polygon.Points)
            {
                if (index.ContainsKey(Key(v)))
                    continue;
                v.ID = vertices.Count;
                index.Add(Key(v), v.ID);
                vertices.Add(v);
                points.Add(new Coordinate(v.X, v.Y));
            }

            var builder = new DelaunayTriangulationBuilder();
            builder.SetSites(points);
            foreach (var t in builder.GetSubdivision().GetTriangleVertices(false))
            {
                int a = index[(t[0].X + 0.0, t[0].Y + 0.0)], b = index[(t[1].X + 0.0, t[1].Y + 0.0)], c = index[(t[2].X + 0.0, t[2].Y + 0.0)];
                int o = Orient(a, b, c);
                if (o > 0) AddTriangle(a, b, c);
                else if (o < 0) AddTriangle(a, c, b);
            }

            foreach (Segment s in polygon.Segments)
            {
                if (index.TryGetValue(Key(s.V0), out int a) && index.TryGetValue(Key(s.V1), out int b) && a != b)
                    InsertSegment(a, b, s.Label);
            }

            var hull = edges.Keys.Where(e => !edges.ContainsKey((e.Item2, e.Item1))).ToList();
            if (polygon.Segments.Count == 0)
            {
                // Without segments, the hull is the boundary, marked 1.
                foreach (var e in hull)
                    Constrain(e.Item1, e.Item2, 1);
            }
            else
            {
                RemoveOutside(hull);
            }

            var result = new List<Triangle>();
            foreach (int[] t in triangles.Where(t => t != null))
                result.Add(new Triangle(result.Count, vertices[t[0]], vertices[t[1]], vertices[t[2]]));
            var segments = segmentOrder.Select(e => new SubSegment(vertices[e.Item1], vertices[e.Item2], constrained[e])).ToList();
            return new Mesh(vertices, result, segments);
        }

        int Orient(int a, int b, int c) => (int)Orientation.Index(points[a], points[b], points[c]);

        int AddTriangle(int a, int b, int c)
        {
            triangles.Add(new[] { a, b, c });
            int t = triangles.Count - 1;
            SetEdges(t);
            return t;
        }

        void SetEdges(int t)
        {
            int[] v = triangles[t];
            for (int i = 0; i < 3; i++)
                edges[(v[i], v[(i + 1) % 3])] = t;
        }

        void RemoveEdges(int t)
        {
            int[] v = triangles[t];
            for (int i = 0; i < 3; i++)
                edges.Remove((v[i], v[(i + 1) % 3]));
        }

        int Opposite(int t, int a, int b) => triangles[t].First(v => v != a && v != b);

        void Constrain(int a, int b, int label)
        {
            var e = Undirected(a, b);
            if (constrained.ContainsKey(e))
                return;
            constrained.Add(e, label);
            segmentOrder.Add(e);
        }

        bool HasEdge(int a, int b) => edges.ContainsKey((a, b)) || edges.ContainsKey((b, a));

        /// <summary>Open segments u-v and a-b cross at one inner point.</summary>
        bool Crosses(int u, int v, int a, int b) =>
            Orient(a, b, u) * Orient(a, b, v) < 0 && Orient(u, v, a) * Orient(u, v, b) < 0;

        /// <summary>Turns the diagonal a-b of its two triangles into the other diagonal; returns its ends.</summary>
        (int, int) Flip(int a, int b)
        {
            int t1 = edges[(a, b)], t2 = edges[(b, a)];
            int c = Opposite(t1, a, b), d = Opposite(t2, b, a);
            RemoveEdges(t1);
            RemoveEdges(t2);
            triangles[t1] = new[] { a, d, c };
            triangles[t2] = new[] { d, b, c };
            SetEdges(t1);
            SetEdges(t2);
            return (c, d);
        }

        void InsertSegment(int a, int b, int label)
        {
            // A point lying on the segment splits it in two.
            for (int v = 0; v < vertices.Count; v++)
            {
                if (v != a && v != b && Orient(a, b, v) == 0 && Between(a, b, v))
                {
                    InsertSegment(a, v, label);
                    InsertSegment(v, b, label);
                    return;
                }
            }
            if (!HasEdge(a, b))
            {
                var crossing = new Queue<(int, int)>(edges.Keys.Where(e => e.Item1 < e.Item2 || !edges.ContainsKey((e.Item2, e.Item1)))
                    .Where(e => Crosses(e.Item1, e.Item2, a, b)));
                // A segment that crosses another one is left out: this stand-in adds no points.
                if (crossing.Any(e => constrained.ContainsKey(Undirected(e.Item1, e.Item2))))
                    return;
                var created = new List<(int, int)>();
                while (crossing.Count > 0)
                {
                    var (u, v) = crossing.Dequeue();
                    int c = Opposite(edges[(u, v)], u, v), d = Opposite(edges[(v, u)], v, u);
                    if (Orient(c, d, u) * Orient(c, d, v) >= 0)
                    {
                        crossing.Enqueue((u, v)); // the two triangles are not convex yet
                        continue;
                    }
                    var e = Flip(u, v);
                    if (Crosses(e.Item1, e.Item2, a, b))
                        crossing.Enqueue(e);
                    else
                        created.Add(e);
                }
                Constrain(a, b, label);
                RestoreDelaunay(created);
                return;
            }
            Constrain(a, b, label);
        }

        bool Between(int a, int b, int v)
        {
            Coordinate p = points[a], q = points[b], r = points[v];
            return (r.X - p.X) * (r.X - q.X) + (r.Y - p.Y) * (r.Y - q.Y) < 0;
        }

        /// <summary>Flips the new edges, other than segments, whose far corner lies in the circumcircle.</summary>
        void RestoreDelaunay(List<(int, int)> created)
        {
            bool flipped = true;
            while (flipped)
            {
                flipped = false;
                for (int i = 0; i < created.Count; i++)
                {
                    var (u, v) = created[i];
                    if (constrained.ContainsKey(Undirected(u, v)) || !edges.ContainsKey((u, v)) || !edges.ContainsKey((v, u)))
                        continue;
                    int t = edges[(u, v)], c = Opposite(t, u, v), d = Opposite(edges[(v, u)], v, u);
                    if (TrianglePredicate.IsInCircleRobust(points[u], points[v], points[c], points[d]))
                    {
                        created[i] = Flip(u, v);
                        flipped = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the triangles reached from the hull without crossing a segment; a segment that ends up
        /// on the boundary with label 0 gets label 1.
        /// </summary>
        void RemoveOutside(List<(int, int)> hull)
        {
            var infected = new Stack<int>();
            foreach (var e in hull)
            {
                var key = Undirected(e.Item1, e.Item2);
                if (!constrained.ContainsKey(key))
                    infected.Push(edges[e]);
                else if (constrained[key] == 0)
                    constrained[key] = 1;
            }
            while (infected.Count > 0)
            {
                int t = infected.Pop();
                int[] v = triangles[t];
                if (v == null)
                    continue;
                RemoveEdges(t);
                triangles[t] = null;
                for (int i = 0; i < 3; i++)
                {
                    var key = Undirected(v[i], v[(i + 1) % 3]);
                    if (!constrained.ContainsKey(key))
                    {
                        if (edges.TryGetValue((v[(i + 1) % 3], v[i]), out int n))
                            infected.Push(n);
                    }
                    else if (constrained[key] == 0)
                        constrained[key] = 1;
                }
            }
        }
    }
}
