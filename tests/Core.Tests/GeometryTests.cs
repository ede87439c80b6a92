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
}
