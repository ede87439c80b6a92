/*
 * Provides two one-dimensional numeric solvers for functions of a double array. The first is a
 * Newton-Raphson root finder that updates one chosen element of the caller's array in place. The
 * second is a golden-section minimizer that varies the first argument while the second stays fixed
 * at RHS. The minimizer polls Utilities.AskToESC on every pass and stops with NaN and false when
 * that returns true.
 */
using System;

namespace EVRALIX
{
    //solves minimum, derivative, etc
    public class Solver
    {
        /// <summary>
        /// Only x[idx] is stepped; the other elements reach both functions unchanged. Returns the
        /// zero-based pass at which both |f| and the step are below tol, or -1 after maxit passes
        /// with x left at its last value. A zero derivative makes the step infinite or NaN, which
        /// never passes the test. Example: with f = x²−2, f' = 2x and x = 1, f = −1, the step is
        /// 0.5 and x becomes 1.5.
        /// </summary>
        public static int NewtonRaphson(Func<double[], double> function, Func<double[], double> derivative, ref double[] x, int idx = 0, double tol = 0.000000001, int maxit = 50)
        {
            for (int i = 0; i < maxit; i++)
            {
                double f = function(x);
                double fd = derivative(x);
                var dx = -f / fd;
                x[idx] += dx;
                // f is measured before the step, so the test means the old point already met tol
                // and the step just taken was negligible.
                if (Math.Abs(f) < tol && Math.Abs(dx) < tol)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Keeps four points x0 &lt; x1 &lt; x2 &lt; x3 and cuts off the side away from the lowest
        /// sampled value. With several local minima it follows whichever side samples lowest.
        /// </summary>
        public static bool GoldenSection(out double result, double x_low, double x_high, double RHS, Func<double[], double> function, double xtol = 0.000001)
        {
            int side = 0;
            int best = 0;
            double[] xs = new double[4];
            double[] fs = new double[4];
            xs[0] = x_low;
            fs[0] = function(new double[] { xs[0], RHS });
            xs[3] = x_high;
            fs[3] = function(new double[] { xs[3], RHS });
            // ratio ≈ 0.382. Because (1−ratio)² = ratio, the interior point kept after a cut lands
            // exactly where the new bracket needs it, so each pass after the first calls function
            // once.
            double ratio = (3.0 - Math.Sqrt(5.0)) / 2.0;
            int iter = 0;
            bool done = false;
            while (!done)
            {
                if (Utilities.AskToESC(""))
                {
                    result = double.NaN;
                    return false;
                }
                iter++;
                double width = xs[3] - xs[0];
                if (iter == 1 || side == 1)
                {
                    xs[1] = xs[0] + ratio * width;
                    fs[1] = function(new double[] { xs[1], RHS });
                }
                if (iter == 1 || side == 2)
                {
                    xs[2] = xs[3] - ratio * width;
                    fs[2] = function(new double[] { xs[2], RHS });
                }
                best = 0;
                double fmin = fs[0];
                // On ties the lower index wins, because only a strictly smaller value replaces
                // fmin.
                for (int k = 1; k < 4; k++)
                {
                    if (fmin > fs[k])
                    {
                        best = k;
                        fmin = fs[k];
                    }
                }
                // The width shrinks by about 0.618 per pass, so a bracket of 1 with xtol 1e−6 ends
                // on pass 30.
                if (width <= xtol)
                {
                    done = true;
                }
                else if (best == 0 || best == 1)
                {
                    side = 1;
                    // The minimum lies left of x2, so x2 becomes the right end and the old x1
                    // becomes x2. Setting side = 1 makes the next pass compute only a new x1.
                    xs[3] = xs[2];
                    fs[3] = fs[2];
                    xs[2] = xs[1];
                    fs[2] = fs[1];
                }
                else if (best == 2 || best == 3)
                {
                    side = 2;
                    xs[0] = xs[1];
                    fs[0] = fs[1];
                    xs[1] = xs[2];
                    fs[1] = fs[2];
                }
            }
            result = xs[best];
            return true;
        }
    }
}
