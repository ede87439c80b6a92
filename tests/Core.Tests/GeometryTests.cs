using System.Collections.Generic;
using EVRALIX;
using OpenTK;
using TriangleNet.Geometry;
using Xunit;

// The 1D interpolation, the picking ray and the triangulation the layers build on.
public class GeometryTests
{
    [Fact]
    public void ExtrapolationBelowAndAboveTheSamplesFollowsTheEndSegments()
    {
        float[] x = { 0, 10, 20 }, y = { 0, 100, 400 };
        Assert.Equal(-50f, Interpolation1D.Interpolate(x, y, -5, true), 3);
        Assert.Equal(550f, Interpolation1D.Interpolate(x, y, 25, true), 3);
    }

    [Fact]
    public void ARayHitsTheBoxItCrossesAndMissesTheOneItPasses()
    {
        var box = new[] { new Vector3(0, 0, 0), new Vector3(1, 1, 1) };
        Assert.True(new Ray3D(new Vector3(0.5f, 0.5f, 2), new Vector3(0.5f, 0.5f, -1)).IntersectBox(box[0], box[1]));
        Assert.True(new Ray3D(new Vector3(2, -1, 0.5f), new Vector3(-1, 2, 0.5f)).IntersectBox(box[0], box[1]));
        Assert.False(new Ray3D(new Vector3(3, 0, 0.5f), new Vector3(0, 3, 0.5f)).IntersectBox(box[0], box[1]));
    }

    [Fact]
    public void ASlantRayHitsATriangleAboveTheOriginWhereItMeetsItsPlane()
    {
        // The ray meets the plane z = 0.5 at (0.3, 0.2), inside the triangle; (0.5, 0.2) is outside it.
        var ray = new Ray3D(new Vector3(0.2f, 0.2f, 1), new Vector3(0.4f, 0.2f, 0));
        Assert.True(ray.IntersectTriangle_new(new Vector3(0, 0, 0.5f), new Vector3(0.6f, 0, 0.5f), new Vector3(0, 0.6f, 0.5f)));
        Assert.False(ray.IntersectTriangle_new(new Vector3(0.4f, 0, 0.5f), new Vector3(1, 0, 0.5f), new Vector3(0.4f, 0.6f, 0.5f)));
    }

    [Fact]
    public void AClosedBoundaryKeepsTheTrianglesInsideIt()
    {
        var square = new List<Vertex> { new Vertex(0, 0), new Vertex(1, 0), new Vertex(1, 1), new Vertex(0, 1) };
        var tri = new Triangulation();
        tri.Triangulate(square, 1);
        Assert.Equal(2, tri.TriangleCount);
    }

    [Fact]
    public void PickingInsideAClosedSplineOutlineSelectsAllItsSplines()
    {
        // Four splines close a square whose bottom spline bends down through (5, -10); the edge
        // from (0, 0) to (10, 0) joins two points of that spline but lies inside the outline.
        var layer = new SplineLayer(null, 1);
        double[][] splines = { new double[] { 0, 0, 5, -10, 10, 0 }, new double[] { 10, 0, 10, 10 }, new double[] { 10, 10, 0, 10 }, new double[] { 0, 10, 0, 0 } };
        foreach (double[] xy in splines)
        {
            var points = new List<Point3D>();
            for (int i = 0; i < xy.Length; i += 2) points.Add(new Point3D(xy[i], xy[i + 1]));
            layer.AddSpline(points);
        }
        var picked = (SelectedObject)layer.GetObjectAt(new Point3D(5, -3), 0.01f);
        Assert.Equal(4, ((List<Spline>)picked.Objects[0]).Count);
    }
}
