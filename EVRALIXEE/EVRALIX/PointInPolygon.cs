/*
 * Decides whether a 2D point lies inside a polygon by casting a ray from the point toward +X and
 * checking each edge that crosses the point's horizontal line. Each overload walks the vertices as
 * a closed loop, pairing every vertex with the one before it, and ignores Z. In even-odd mode each
 * crossing right of the point flips the result. In winding mode crossings add +1 or -1 by
 * direction and any nonzero total means inside. The overloads differ only in how vertices are
 * stored.
 */
using System.Collections.Generic;

namespace EVRALIX
{
    public class PointInPolygon
    {
        public static bool CrossingsTest(Point3D point, List<Point3D> polygon, bool winding = false)
        {
            double x = point.X;
            var y = point.Y;

            int n = polygon.Count;

            // Starting with the last vertex as the previous one closes the loop, so the edge from
            // the last vertex back to the first is tested; an empty list throws here.
            Point3D prevPoint = polygon[n - 1];
            // Using >= on one side and < on the other puts a vertex lying exactly on the line in
            // one half, so a ray through a vertex is not counted twice.
            var prevQuad = prevPoint.Y >= y;

            int wn = 0;//计算上下穿插次数
            bool inside = false;

            for (int i = 0; i < n; i++)
            {
                Point3D curPt = polygon[i];
                var curQuad = curPt.Y >= y;
                if (prevQuad != curQuad)
                {
                    var prevPtLeft = prevPoint.X >= x;
                    // When both endpoints are on the same side of x, the crossing is right of the
                    // point only if both are at or right of it; otherwise the else branch computes
                    // where the edge meets line y. The divisor there is never zero because the
                    // endpoints are in different halves.
                    if (prevPtLeft == curPt.X >= x)
                    {
                        if (winding)
                        {
                            // Going from above to below adds -1 and from below to above adds +1.
                            if (prevPtLeft)
                                wn += prevQuad ? -1 : 1;
                        }
                        else if (prevPtLeft)
                            inside = !inside;
                    }
                    else if (curPt.X - (curPt.Y - y) * (prevPoint.X - curPt.X) / (prevPoint.Y - curPt.Y) >= x)
                    {
                        if (winding)
                            wn += prevQuad ? -1 : 1;
                        else
                            inside = !inside;
                    }
                }
                // The current vertex becomes the start of the next edge.
                prevPoint = curPt;
                prevQuad = curQuad;
            }

            // Example: point (0,0) and square (-1,-1),(1,-1),(1,1),(-1,1): only edge (1,-1)→(1,1)
            // counts, so inside becomes true and wn becomes 1.
            if (winding)
                inside = wn != 0;
            return inside;
        }

        public static bool CrossingsTest(double x, double y, List<Polyline3D> polygons, bool winding = false)
        {
            // A NaN coordinate makes every comparison false, so it is rejected before testing.
            if (polygons == null || polygons.Count == 0 || double.IsNaN(x) || double.IsNaN(y))
            {
                return false;
            }

            var point = new Point3D(x, y, 0.0);

            for (int i = 0; i < polygons.Count; i++)
            {
                // The point is inside the set if any single polyline contains it, so the loop
                // stops at the first hit.
                if (CrossingsTest(point, polygons[i].Points, winding))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool CrossingsTest(Point3D point, Polygon polygon, bool winding = false)
        {
            double x = point.X;
            var y = point.Y;

            int wn = 0;//计算上下穿插次数
            bool inside = false;

            // All rings share one crossing count and one inside flag, so in even-odd mode a point
            // inside an inner ring is flipped back to outside.
            for (int i = 0; i < polygon.Rings.Count; i++)
            {
                PointCollection ring = polygon.Rings[i];
                int n = ring.PointCount;

                Point3D prevPoint = ring[n - 1];
                var prevQuad = prevPoint.Y >= y;

                for (int k = 0; k < n; k++)
                {
                    Point3D curPt = ring[k];
                    var curQuad = curPt.Y >= y;
                    if (prevQuad != curQuad)
                    {
                        var prevPtLeft = prevPoint.X >= x;
                        if (prevPtLeft == curPt.X >= x)
                        {
                            if (winding)
                            {
                                if (prevPtLeft)
                                    wn += prevQuad ? -1 : 1;
                            }
                            else if (prevPtLeft)
                                inside = !inside;
                        }
                        else if (curPt.X - (curPt.Y - y) * (prevPoint.X - curPt.X) / (prevPoint.Y - curPt.Y) >= x)
                        {
                            if (winding)
                                wn += prevQuad ? -1 : 1;
                            else
                                inside = !inside;
                        }
                    }
                    prevPoint = curPt;
                    prevQuad = curQuad;
                }
            }
            if (winding)
                inside = wn != 0;
            return inside;
        }

        public static bool CrossingsTest(double px, double py, double[][] polygon, bool winding = false)
        {
            int n = polygon.Length;

            // Each vertex is an array holding X at index 0 and Y at index 1.
            double[] prevPoint = polygon[n - 1];
            var prevQuad = prevPoint[1] >= py;
            int wn = 0;//计算上下穿插次数
            bool inside = false;

            for (int i = 0; i < n; i++)
            {
                double[] curPt = polygon[i];
                var curQuad = curPt[1] >= py;
                if (prevQuad != curQuad)
                {
                    var prevPtLeft = prevPoint[0] >= px;
                    if (prevPtLeft == curPt[0] >= px)
                    {
                        if (winding)
                        {
                            if (prevPtLeft)
                                wn += prevQuad ? -1 : 1;
                        }
                        else if (prevPtLeft)
                            inside = !inside;
                    }
                    else if (curPt[0] - (curPt[1] - py) * (prevPoint[0] - curPt[0]) / (prevPoint[1] - curPt[1]) >= px)
                    {
                        if (winding)
                            wn += prevQuad ? -1 : 1;
                        else
                            inside = !inside;
                    }
                }
                prevPoint = curPt;
                prevQuad = curQuad;
            }

            if (winding)
                inside = wn != 0;
            return inside;
        }
    }
}
