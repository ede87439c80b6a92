/*
 * Does piecewise linear interpolation over ascending x values with matching y values. Outside the
 * range it returns NaN, or extrapolates from the first or last segment when extra is set.
 */
using System;

namespace EVRALIX
{
    public class Interpolation1D
    {
        public static float Interpolate(float[] x, float[] y, float xval, bool extra)
        {
            int i = 0;
            int size = x.Length;
            if (xval < x[0])
            {
                if (!extra)
                    return float.NaN;
                i = 0;
            }            
            if (xval > x[size - 1])
            {
                if (!extra)
                    return float.NaN;
                // Out-of-range values find no match in the search below and keep this segment.
                // With x {0, 10}, y {0, 100} and xval 15, i is 0 and the result is 150.
                i = size - 2;
            }

            // find relevant intervals for xval
            for (int j = 0; j < size - 1; j++)
            {
                if (xval >= x[j] && xval <= x[j + 1])
                {
                    i = j;
                    break;
                }
            }            
		    // At least two points are needed, since x[i + 1] is always read.
		    float xdif = x[i + 1] - x[i];
            // Two equal x values give the midpoint of their y values instead of dividing by zero.
            float args = (Math.Abs(xdif) > 1e-9) ? (xval - x[i]) / xdif : 0.5f;
            return y[i] + args * (y[i + 1] - y[i]);

        }
    }
}
