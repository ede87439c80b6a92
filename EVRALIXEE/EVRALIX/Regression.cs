using System;
using System.Linq;


namespace EVRALIX
{
  /// <summary>
  /// Least-squares line fit with summary statistics over the first min(X.Length, Y.Length) points.
  /// </summary>
  public class Regression
  {
    /// <summary>
    /// A class for handling linear regression operations.
    /// </summary>
    /// <remarks>
    /// </remarks>

    ///	<summary>
    ///	Compute the linear regression of the points, using the least squares method
    /// found in http://www.efunda.com/math/leastsquares/lstsqr1dcurve.cfm .
    ///	If the input data is invalid, the result is null.
    ///	</summary>
    /// <param name="X">the array of X</param>
    /// <param name="Y">the array of Y</param>
    ///	<returns>A vector consisting of:
    /// slope, intersect, r, the number of input points, xAve, yAve, xMin, yMin, xMax, yMax, xVar, yVar, xyCov
    /// or null if the input data is invalid.</returns>
    /// <example>
    /// ''     X      Y   ( slope = 1.073, y-intercept = -0.127, R^2 = .9754 ,npoints=10)
    ///	''   -3.1   -4.59
    ///	''   -2.6   -3.16
    ///	''    1.5    1.48
    ///	''    3.8    3.95
    ///	''   -0.7    0.00
    ///	''   -1.7   -1.85
    ///	''   -5.6   -6.73
    ///	''    3.7    4.06
    ///	''    1.2    1.03
    ///	''    3.1    3.52 
    /// </example>
    public static double[] Compute(double[] X, double[] Y)
    {
      int n = X.Length;
      if (n > Y.Length) n = Y.Length;
      if (n < 2) return null;

      double sum_y = 0.0;
      double sum_x = 0.0;
      double sum_yy = 0.0;
      double sum_xx = 0.0;
      double sum_xy = 0.0;
      double minx = double.MaxValue;
      double maxx = double.MinValue;
      double miny = double.MaxValue;
      double maxy = double.MinValue;

      for (int i = 0; i < n; i++)
      {
        sum_x += X[i];
        sum_y += Y[i];
        sum_yy += (Y[i] * Y[i]);
        sum_xx += (X[i] * X[i]);
        sum_xy += (X[i] * Y[i]);
        if (minx > X[i]) minx = X[i];
        if (maxx < X[i]) maxx = X[i];
        if (miny > Y[i]) miny = Y[i];
        if (maxy < Y[i]) maxy = Y[i];
      }

      // Compute the square of n, x, y t
      double sxx = Math.Max((n * sum_xx) - (sum_x * sum_x), 0);
      double syy = Math.Max((n * sum_yy) - (sum_y * sum_y), 0);
      double sxy = (n * sum_xy - sum_x * sum_y);

      // Compute R of X,Y
      double rx = sxx * syy;  // = (n . sum_xx - sum_x . sum_x) . (n . sum_yy - sum_y . sum_y))
      // r stays 0 when either series is constant.
      if (rx != 0.0) rx = sxy / Math.Sqrt(rx);

      // Compute average
      double x_ave = sum_x / n;
      double y_ave = sum_y / n;

      // Slope and y intercept
      double slope = sxx != 0 ? sxy / sxx : 0d;
      double y_int = y_ave - (slope * x_ave);

      // n . x ( n . y ) - (n . x . y)
      return new double[] { slope, y_int, rx, n, x_ave, y_ave, minx, miny, maxx, maxy, sxx, syy, sxy };
    }
  }
}
