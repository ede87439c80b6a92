/*
 * Builds structured grids and provides a small modal text prompt. RectangularGrid rotates its
 * corner points into a local frame around Center and lays out nodes along each axis with spacing
 * that grows geometrically outward from the center. PolarGrid places nodes on rays spaced by dA
 * and on radii that shrink geometrically from the outer ring inward. Both grids fill X, Y and
 * Code, feed every node to Bounds and then set Ready, and PolarGrid also keeps draggable markers
 * in Controls that rebuild or move the grid. InputBox keeps all its state in static fields, so
 * each Show call must run InitializeComponent, then Open, then ShowDialog, and it returns one
 * shared result object.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX
{

    /// <summary>
    /// Nodes lie in a frame rotated by Rotation about Center, with the first spacing at MinDX or
    /// MinDY next to the center and each later spacing scaled by FactorX or FactorY.
    /// </summary>
    public class RectangularGrid : RegularGrid
    {
        #region Fields

        /// <summary>
        /// Minimum grid size in the x-direction.
        /// </summary>
        public double MinDX;
        /// <summary>
        /// Minimum grid size in the y-direction.
        /// </summary>
        public double MinDY;
        /// <summary>
        /// Maximum grid size in the x-direction.
        /// </summary>
        public double MaxDX;
        /// <summary>
        /// Maximum grid size in the y-direction.
        /// </summary>
        public double MaxDY;
        /// <summary>
        /// Growth factor in x-direction.
        /// </summary>
        public double FactorX = 1.0;
        /// <summary>
        /// Growth factor in y-direction.
        /// </summary>
        public double FactorY = 1.0;

        #endregion

        #region Methods

        /// <summary>
        /// Create a rectangular grid.
        /// </summary>
        public override void GenerateGrid()
        {
            // Rotation is in degrees, so this factor converts it to radians.
            double deg = Math.PI / 180.0;

            double a = Rotation * deg;
            double sina = Math.Sin(a);
            double cosa = Math.Cos(a);

            // The lines below rotate the LL and UR corners by minus Rotation about the center, so
            // x1, y1 and x2, y2 are the corner offsets along the grid's own axes.
            double xc = Center.X, yc = Center.Y;

            // origin is at lower left corner, major axis in x-direction
            double x1 = (LL.X - xc) * cosa + (LL.Y - yc) * sina;
            double y1 = -(LL.X - xc) * sina + (LL.Y - yc) * cosa;
            double x2 = (UR.X - xc) * cosa + (UR.Y - yc) * sina;
            double y2 = -(UR.X - xc) * sina + (UR.Y - yc) * cosa;

            // Lx and Ly are the distances from the center to the lower-left side and Rx and Ry to
            // the upper-right side. For example, with center (0,0), rotation 0, LL (-10,-5) and UR
            // (20,5), they are Lx 10, Ly 5, Rx 20 and Ry 5.
            double Lx, Ly, Rx, Ry;
            Lx = Math.Abs(x1);
            Ly = Math.Abs(y1);
            Rx = Math.Abs(x2);
            Ry = Math.Abs(y2);

            // With a factor below 1 the spacings sum to at most MinDX/(1-FactorX). For example,
            // MinDX 1 and factor 0.5 can never pass 2, so an extent of 10 would keep the axis
            // loops running forever, and such a factor is replaced by 1.
            double sx, sy; // this factor pertains to growth factor
            // A non-positive factor, or one below 1 whose limit cannot cover the extent, falls back to uniform spacing.
            sx = (FactorX > 0.0 && (FactorX >= 1.0 || MinDX / (1.0 - FactorX) > Math.Max(Lx, Rx))) ? FactorX : 1;
            sy = (FactorY > 0.0 && (FactorY >= 1.0 || MinDY / (1.0 - FactorY) > Math.Max(Ly, Ry))) ? FactorY : 1;

            // Each array holds ascending positions along its rotated axis, with 0 at the center
            // and both ends at or beyond the corner extents.
            double[] newX = ComputeGrowingAxis(MinDX, sx, Lx, Rx);
            double[] newY = ComputeGrowingAxis(MinDY, sy, Ly, Ry);

            // NX and NY count cells, one fewer than the nodes on each axis.
            NX = newX.Length - 1;
            NY = newY.Length - 1;

            X = new double[NX + 1, NY + 1];
            Y = new double[NX + 1, NY + 1];
            Code = new byte[NX + 1, NY + 1];

            for (int i = 0; i <= NX; i++)
            {
                for (int j = 0; j <= NY; j++)
                {
                    // Rotates the local position back by plus Rotation and then translates it to
                    // Center.
                    X[i, j] = xc + newX[i] * cosa - newY[j] * sina;
                    Y[i, j] = yc + newX[i] * sina + newY[j] * cosa;
                    // Nodes with a cell above and to the right get 5, and nodes on the last column
                    // or row get 0.
                    Code[i, j] = (byte)((i < NX && j < NY) ? 5 : 0);
                    // The third argument is true only for node (0,0), the first point passed in.
                    Bounds.Check(X[i, j], Y[i, j], i == 0 && j == 0);
                }
            }

            // Both flags are set only after all the arrays are filled.
            ShowFocal = true;
            Ready = true;
        }

        /// <summary>
        /// The position after n steps is the partial geometric sum dx(1-sx^n)/(1-sx), or dx*n when
        /// sx is 1. For example, dx 1, sx 2, Lx 5 and Rx 2 give the list -7, -3, -1, 0, 1, 3,
        /// because each side stops at the first position at or past its extent. An extent of 0 adds
        /// no nodes on that side.
        /// </summary>
        private double[] ComputeGrowingAxis(double dx, double sx, double Lx, double Rx)
        {
            List<double> xx = new List<double>();

            xx.Add(0);
            double x = 0.0;

            int n = 1;
            while (x < Lx)
            {
                x = (sx == 1.0) ? dx * n : dx * (1.0 - Math.Pow(sx, n)) / (1.0 - sx);
                xx.Add(-x);
                n++;
            }
            // Reversing puts the negative side in ascending order with 0 last, so the positive
            // positions can be appended after it.
            xx.Reverse();

            // This local X is a position along the axis and hides the grid's X array inside this
            // method.
            double X = 0.0;

            int m = 1;
            while (X < Rx)
            {
                X = (sx == 1.0) ? dx * m : dx * (1.0 - Math.Pow(sx, m)) / (1.0 - sx);
                xx.Add(X);
                m++;
            }

            return xx.ToArray();
        }

        /// <summary>
        /// Compute grid sizes and growth factors from max.-min. grid size data.
        /// </summary>
        public override void ComputeCellSize()
        {
        }

        // routines for solving hyperbolic grid mesh stretch formula by Newton-Ralphson
        // D = (1-S)(L1+L2)/(1-S^N)

        public static void SolveCellSize(ref double D, double S, double L1, double L2, int N)
        {
            // The uniform spacing is the starting guess, and it stays as the result if the solver
            // does not report a count from 0 to 99.
            D = (L1 + L2) / N;
            // The order L1, L2, S, D, N matches the order in which Function and the derivative
            // methods read their values, so index 3 here is D.
            double[] X = { L1, L2, S, D, N };
            int iter = Solver.NewtonRaphson(Function, DerivativeToDelta, ref X, 3, 1.0e-9, 50);
            if (iter >= 0 && iter < 100) D = X[3];
        }

        public static void SolveGrowthFactor(ref double S, double D, double L1, double L2, int N)
        {
            double[] X = { L1, L2, S, D, N };
            // S enters as the starting guess in slot 2 and is left unchanged unless the solver
            // returns a count from 0 to 99.
            int iter = Solver.NewtonRaphson(Function, DerivativeToGrowthFactor, ref X, 2, 1.0e-9, 50);
            if (iter >= 0 && iter < 100) S = X[2];
        }

        /// <summary>
        /// Residual whose root the solvers seek. It is quadratic in d, and it reads L1, L2, s, d
        /// and N from slots 0 to 4.
        /// </summary>
        public static double Function(double[] values)
        {
            double L1 = values[0];
            double L2 = values[1];
            double s = values[2];
            double d = values[3];
            double N = values[4];
            double L = L1 + L2;
            double f = (1.0 - s) * (1.0 - s) * L1 * L2 - L * d * (1.0 - s) + (1.0 - Math.Pow(s, N)) * d * d;
            return f;
        }
        /// <summary>
        /// Partial derivative of Function with respect to d: 2(1-s^N)d - (1-s)L.
        /// </summary>
        public static double DerivativeToDelta(double[] values)
        {
            double L1 = values[0];
            double L2 = values[1];
            double s = values[2];
            double d = values[3];
            double N = values[4];
            double L = L1 + L2;
            double f = 2.0 * (1.0 - Math.Pow(s, N)) * d - (1.0 - s) * L;
            return f;
        }
        // this "X" depends on which variable we solve for, in this case for growth factor
        public static double DerivativeToGrowthFactor(double[] values)
        {
            // Together with the next two steps this builds the partial derivative of Function with
            // respect to s, which is -2(1-s)L1L2 + Ld - N s^(N-1) d^2.
            double L1 = values[0];
            double L2 = values[1];
            double s = values[2];
            double d = values[3];
            double N = values[4];
            double L = L1 + L2;
            double f = N * Math.Pow(s, N-1) * d - (L1 + L2);
            f = -2.0 * (1.0 - s) * L1 * L2 - (f*d);
            return f;
        }

        /// <summary>
        /// Complete the missing sizing parameters of one grid direction.
        /// </summary>
        public void Calculate(double range, ref double delta, ref double min, ref double max, ref double S, ref int N)
        {
            // uniform spacing with known delta, compute cell count
            if (delta > 0 && S == 1 && N == 0 && min == 0 && max == 0)
            {
                // Rounds range/delta to the nearest whole count. For example, range 10 and delta 3
                // give (10+1.5)/3 = 3.83, so N is 3.
                N = (int)((range + 0.5 * delta) / delta);

                min = delta;
                max = delta;
                return;
            }

            // the grid is uniformly spaced, we have N, compute delta
            if (delta == 0 && S == 1 && N > 0 && min == 0 && max == 0)
            {
                delta = range / N;
                min = delta;
                max = delta;
                return;
            }

            // We have min and max sizes, compute the growth factor and count
            if (min > 0 && max > 0 && N == 0 && S == 0.0)
            {
                // This follows from range = (min - max*S)/(1-S) for a geometric series that starts
                // at min and ends at max. For example, range 7, min 1 and max 4 give S = 6/3 = 2
                // and N = 1 + ln4/ln2 = 3, for the cells 1, 2 and 4.
                S = (range - min) / (range - max);
                N = 1 + (int)(Math.Log(max / min) / Math.Log(S));
                return;
            }

            // cell count and growth factor, compute min and max delta
            if (N > 0 && S > 0 && min == 0 && max == 0)
            {
                // CalMinStep gives the first cell so that N cells growing by S add up to range,
                // and max is the Nth cell. For example, range 7, N 3 and S 2 give min 1 and max 4.
                min = CalMinStep(range, N, S);
                max = min * Math.Pow(S, (N - 1));
                return;
            }

            // min delta, max delta and cell count, compute growth factor
            if (N > 1 && min > 0 && max > 0)
            {
                // Only an unset (0) or uniform (1) S is replaced. Any other S falls through to the
                // last case, which needs N to be 0, so nothing changes.
                if (S == 0 || S == 1)
                {
                    // Uses max/min = S^(N-1). For example, min 1, max 4 and N 3 give S = 2.
                    S = Math.Pow(max / min, 1.0 / (N - 1));
                    return;
                }
            }

            // min delta and growth factor, compute count and max delta
            if (N == 0 && min > 0 && S > 0)
            {
                // Solves S^N = 1 - (1-S)range/min for N, truncates it and adds 1, so the N cells
                // reach or pass range. For example, range 10, min 1 and S 2 give log2(11) = 3.46,
                // so N is 4 and max is 8.
                N = (S == 1) ? (int)((range + 0.5 * min) / min) : 1 + (int)(Math.Log(1.0 - (1.0 - S) * range / min) / Math.Log(S));
                max = min * Math.Pow(S, (N - 1));
            }
        }

        // The following pair of functions is applicable when
        // minDelta, growth factor S and cell count are known.

        public static double CalMaxValue(double minValue, int N, double delta, double S)
        {
            // The result is 0 unless delta, N and S are all positive. For example, minValue 0, N
            // 3, delta 1 and S 2 give 0 + 7*1 = 7.
            double result = 0;
            if (delta > 0 && N > 0 && S > 0)
            {
                if (S == 1) result = minValue + N * delta;
                else result = minValue + (1 - Math.Pow(S, N)) / (1 - S) * delta;
            }
            return result;
        }

        public static double CalMinStep(double range, int N, double S)
        {
            // Returns 0 for a non-positive range, N or S, so callers get 0 rather than an
            // exception.
            double result = 0;
            if (range > 0 && N > 0 && S > 0)
            {
                if (S == 1) result = range / N;
                else result = range * (1.0 - S) / (1.0 - Math.Pow(S, N));
            }
            return result;
        }

        // The following 2 pairs functions are applicable when minDelta and maxDelta are known.

        public static double CalMaxStep(double range, int N, double S)
        {
            double result = 0;
            if (range > 0 && N > 1 && S > 0)
            {
                // Equals range*S^(N-1)(1-S)/(1-S^N), the last of N cells that fill range. For
                // example, range 7, N 3 and S 2 give 7*(4-8)/(1-8) = 4.
                double p = Math.Pow(S, N);
                if (S == 1) result = range / N;
                else result = range * (Math.Pow(S, N - 1) - p) / (1 - p);
            }
            return result;
        }

        public static double CalGrowthFactor(double range, int N, double minDelta, double maxDelta)
        {
            // A positive range takes priority over N. Any input that fits no branch, including
            // equal sizes, yields 1, meaning uniform spacing.
            if (minDelta > 0 && maxDelta > 0)
            {
                if (maxDelta == minDelta) return 1;
                else
                {
                    // Same relation as in Calculate. For example, range 7, min 1 and max 4 give 2.
                    if (range > 0) return (range - minDelta) / (range - maxDelta);
                    else if (N > 1) return Math.Pow(maxDelta / minDelta, 1.0 / (N - 1));
                }
            }
            return 1;
        }

        // The following function is applicable when minDelta and growth factor are known.

        public static int CalStepCount(double range, double S, double minDelta, double maxDelta = 0)
        {
            // The result is 0 when S is below 1 and not equal to 1, or when no range or maxDelta
            // is available to bound the count.
            int result = 0;
            if (S > 0 && minDelta > 0)
            {
                if (S == 1 && range > 0) result = (int)((range + 0.5 * minDelta) / minDelta);
                else
                {
                    if (S > 1 && range > 0) result = 1 + (int)(Math.Log(1.0 - (1.0 - S) * range / minDelta) / Math.Log(S));
                    else if (S > 1 && maxDelta > 0) result = 1 + (int)(Math.Log(maxDelta / minDelta) / Math.Log(S));
                }
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// i steps through the angles from A1 by dA, and j runs over radii from the outer ring inward.
    /// An angle of 0 points along +Y and angles increase clockwise, since the code uses 90 minus
    /// the angle.
    /// </summary>
    public class PolarGrid : RegularGrid
    {
        #region Fields

        /// <summary>
        /// Start angle in degrees.
        /// </summary>
        public double A1;
        /// <summary>
        /// End angle in degrees.
        /// </summary>
        public double A2;
        /// <summary>
        /// Angle increment in degrees.
        /// </summary>
        public double dA;
        /// <summary>
        /// Inner radius.
        /// </summary>
        public double R1;
        /// <summary>
        /// Outer radius.
        /// </summary>
        public double R2;
        /// <summary>
        /// Aspect ratio.
        /// </summary>
        public double Aspect = 1.0;

        #endregion

        #region Methods

        /// <summary>
        /// Create a polar grid.
        /// </summary>
        public override void GenerateGrid()
        {
            double x1, y1, r, sina, cosa;
            // deg converts the angles, which are in degrees, to radians.
            double deg = Math.PI / 180.0;

            // rad[0] is Aspect*R2 and each later entry is smaller, so j = 0 is the outer ring.
            List<double> rad = ComputeRadii(dA, R1, R2, Aspect);

            NY = rad.Count - 1;
            // Rounds the angular span to the nearest count of dA steps. For example, A1 0, A2 90
            // and dA 10 give NX = 9.
            NX = (int)((A2 - A1) / dA + 0.5);
            X = new double[NX + 1, NY + 1];
            Y = new double[NX + 1, NY + 1];
            Code = new byte[NX + 1, NY + 1];

            // R1 is replaced by the innermost radius actually produced, which lies at or below the
            // requested one, so the arc drawn later follows the last ring.
            R1 = rad[NY];

            for (int i = 0; i <= NX; i++)
            {
                double t = (90.0 - (A1 + i * dA)) * deg;
                sina = Math.Sin(t);
                cosa = Math.Cos(t);
                for (int j = 0; j <= NY; j++)
                {
                    r = rad[j];
                    X[i, j] = Center.X + r * cosa;
                    Y[i, j] = Center.Y + r * sina;
                    Code[i, j] = (byte)((i < NX && j < NY) ? 5 : 0);
                    Bounds.Check(X[i, j], Y[i, j], i == 0 && j == 0);
                }
            }

            // UpdateControlPoints reads the corner nodes, so it must run after the loop. Markers 2
            // and 6 then sit at the mid-angle on radius R1 and on radius R2.
            UpdateControlPoints();
            double w = (90.0 - 0.5 * (A1 + A2)) * deg;
            sina = Math.Sin(w);
            cosa = Math.Cos(w);
            Controls[2] = new Marker(Center.X + R1 * cosa, Center.Y + R1 * sina, 2);
            Controls[6] = new Marker(Center.X + R2 * cosa, Center.Y + R2 * sina, 6);
            // Covers markers 2, 4, 6 and 8. These are new objects on every GenerateGrid call, so
            // each gets exactly one handler. Controls must already have at least nine slots.
            for (int k = 2; k < 9; k += 2)
            {
                Controls[k].OnChanged += MouseUpdateGrid;
            }

            Ready = true;
        }

        /// <summary>
        /// Compute radii for the projected grid cells at the control line A=0
        /// </summary>
        /// <param name="dA">Angle increment in degrees</param>
        /// <param name="R1">Inner radius</param>
        /// <param name="R2">Outer radius</param>
        /// <param name="aspect">Aspect ratio</param>
        /// <returns></returns>
        public static List<double> ComputeRadii(double dA, double R1, double R2, double aspect)
        {
            // Each ring is the previous one times a = (1-d)/(1+d). The radial step is then
            // 2d/(1+d) of the radius, which is about r times dA in radians, close to the arc
            // length of a cell. For example, dA 10 gives d ≈ 0.0875 and a ≈ 0.839. The loop stops
            // at the first radius at or below R1.
            double deg = Math.PI / 180.0;
            double d = Math.Tan(0.5 * dA * deg);
            double a = (1 - d) / (1 + d);
            List<double> radii = new List<double>();
            double r = aspect * R2;
            radii.Add(r);
            while (r > R1)
            {
                r *= a;
                radii.Add(r);
            }
            return radii;
        }

        /// <summary>
        /// Move this grid by an offset.
        /// </summary>
        /// <param name="dX">Horizontal distance</param>
        /// <param name="dY">Vertical distance</param>
        public void Offset(double dX, double dY)
        {
            // Nodes move only when the arrays hold cells, but Center and the markers move in every
            // case.
            if (NX > 0 && NY > 0)
            {
                for (int i = 0; i <= NX; i++)
                {
                    for (int j = 0; j <= NY; j++)
                    {
                        X[i, j] += dX;
                        Y[i, j] += dY;
                    }
                }
            }
            Center.Offset(dX, dY, 0);
            if (Controls != null)
            {
                // skip origin 
                for (int i = 1; i < Controls.Length; i++)
                {
                    Controls[i].Offset(dX, dY, 0);
                }
            }
        }

        /// <summary>
        /// Get the control point near a screen location.
        /// </summary>
        /// <param name="point">Screen location (pixels)</param>
        /// <param name="viewer">Graphic display</param>
        /// <param name="tol">Tolerance in pixels</param>
        /// <returns></returns>
        public override Point3D GetControlAt(PointF point, Graph2D viewer, int tol = 4)
        {
            if (Controls == null)
            {
                return null;
            }
            // Only the center and the four extremity markers (indices 0, 2, 4, 6, 8) can be
            // picked, and the first one within tol wins.
            for (int i = 0; i < 9; i += 2)
            {
                if (Controls[i] != null && Controls[i].IsClose(point, viewer, tol))
                {
                    return Controls[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Update the interactive controls of this grid.
        /// </summary>
        public override void UpdateControlPoints()
        {
            // Markers 1, 3, 5 and 7 are the grid corners, while 4 and 8 are the midpoints of the
            // first and last rays. MouseMoveFocal is attached to the new center marker each time
            // this runs.
            Controls[0] = new Marker(Center.X, Center.Y, 0);   // origin
            Controls[1] = new Marker(X[0, 0], Y[0, 0], 1);
            Controls[3] = new Marker(X[NX, 0], Y[NX, 0], 3);
            Controls[4] = new Marker(0.5 * (X[0, NY] + X[0, 0]), 0.5 * (Y[0, NY] + Y[0, 0]), 8);
            Controls[5] = new Marker(X[NX, NY], Y[NX, NY], 5);
            Controls[7] = new Marker(X[0, NY], Y[0, NY], 7);
            Controls[8] = new Marker(0.5 * (X[NX, 0] + X[NX, NY]), 0.5 * (Y[NX, 0] + Y[NX, NY]), 4);
            Controls[0].OnChanged += MouseMoveFocal;
        }

        /// <summary>
        /// Compute the grid parameters from the control points.
        /// </summary>
        public override void UpdateFromControls()
        {
            // Reverses GenerateGrid: the center comes from marker 0, the radii from the distances
            // to markers 2 and 6, and the start and end angles from markers 4 and 8.
            if (Controls == null || Controls.Length < 9) return;
            Center = new EVRALIX.Point3D(Controls[0].X, Controls[0].Y, 0);

            // 2, 4, 6, 8 are extremities
            this.R1 = Controls[0].Distance(Controls[2]);
            this.R2 = Controls[0].Distance(Controls[6]);
            double t1 = Geometry.GetAngle(Controls[0], Controls[4], -180);
            double t2 = Geometry.GetAngle(Controls[0], Controls[8], -180);
            while (t2 < t1) t2 += 360;
            if (t2 > t1)
            {
                A1 = t1;
                A2 = t2;
            }
            else
            {
                A1 = t2;
                A2 = t1;
            }
            // Rebuilding also recreates the markers and replaces R1 with the innermost generated
            // radius.
            GenerateGrid();
        }

        /// <summary>
        /// Update grid center when the center control point has been moved.
        /// </summary>
        private void MouseMoveFocal(object sender, EventArgs e)
        {
            // The offset is the gap between the moved marker and the stored center. Offset then
            // moves Center, so the next drag is measured from the new place.
            double dx = Controls[0].X - Center.X;
            double dy = Controls[0].Y - Center.Y;
            Offset(dx, dy);
        }

        /// <summary>
        /// Draw the control points of this grid.
        /// </summary>
        /// <param name="g">Graphics device</param>
        /// <param name="viewer">Graphic display</param>
        /// <param name="pen">Drawing pen</param>
        public override void DrawControl(Graphics g, Graph2D viewer, Pen pen = null)
        {
            if (!Ready || Controls == null || Controls.Length < 9)
                return;

            if (pen == null) pen = Pens.Red;

            // A font is created for each draw and disposed at the end.
            Font font = new Font(StringConstants.FontName, 10.0f);

            // extreme dimensions of this grid row and column

            viewer.DrawLine(g, Controls[3], Controls[5], pen);
            viewer.DrawLine(g, Controls[7], Controls[1], pen);
            // Arcs at the innermost ring R1 and the outer ring Aspect*R2 match rad[NY] and rad[0],
            // so the outline follows the generated nodes.
            viewer.DrawArc(g, Center, (float)R1, (float)A1, (float)A2, pen);
            viewer.DrawArc(g, Center, (float)(Aspect * R2), (float)A1, (float)A2, pen);

            // origin, draw it above any and all control points
            viewer.DrawPoint(g, Controls[0], Pens.Black, Brushes.Red, 6, PointStyle.CrossCircle);
            // evenly spaced control points
            for (int i = 2; i < 9; i += 2)
            {
                // Indices 2, 4, 6 and 8 are labelled P1 to P4.
                viewer.DrawPoint(g, Controls[i], Pens.Black, Brushes.Yellow, 4, PointStyle.Square);
                viewer.DrawString(g, "P" + (i / 2).ToString(), Controls[i], font, null);
            }
            font.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Holds the outcome of an InputBox: the button result and the entered text, which is empty on
    /// Cancel.
    /// </summary>
    public class InputBoxResult
    {
        #region Fields

        public DialogResult ReturnCode;
        public string Text;

        #endregion
    }

    /// <summary>
    /// All state is static, so only one box runs at a time and every Show returns the same
    /// InputBoxResult object, which the next call overwrites. Title, default text and position are
    /// not reset between calls, so a later Show without them reuses earlier values.
    /// </summary>
    public class InputBox
    {
        // input box for text values 

        #region Fields

        static Form form;
        static Label prompt;
        static Button OKButton;
        static Button CancelButton;
        static TextBox text;
        static string caption = string.Empty;
        static string promptText = string.Empty;
        static InputBoxResult resultValue = new InputBoxResult();
        static string defaultValue = string.Empty;
        static int xPos = -1;
        static int yPos = -1;
        #endregion

        #region Methods

        // initialize InputBox
        static void InitializeComponent()
        {
            form = new Form();
            prompt = new Label();
            OKButton = new Button();
            CancelButton = new Button();
            text = new TextBox();

            form.SuspendLayout();

            prompt.Anchor = (AnchorStyles.Top |
                AnchorStyles.Bottom |
                AnchorStyles.Left |
                AnchorStyles.Right);
            prompt.BackColor = System.Drawing.SystemColors.Control;
            prompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                0);
            prompt.Location = new System.Drawing.Point(12, 9);
            prompt.Name = "prompt";
            prompt.Size = new System.Drawing.Size(302, 82);
            prompt.TabIndex = 3;

            OKButton.DialogResult = DialogResult.OK;
            OKButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            OKButton.Location = new System.Drawing.Point(326, 8);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(64, 24);
            OKButton.TabIndex = 1;
            OKButton.Text = "OK";
            OKButton.Click += new EventHandler(OnOkButtonClicked);

            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            CancelButton.Location = new System.Drawing.Point(326, 40);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(64, 24);
            CancelButton.TabIndex = 2;
            CancelButton.Text = "Cancel";
            CancelButton.Click += new EventHandler(OnCancelButtonClicked);

            text.Location = new System.Drawing.Point(8, 100);
            text.Name = "text";
            text.Size = new System.Drawing.Size(379, 20);
            text.TabIndex = 0;
            text.Text = "";
            text.KeyDown += new KeyEventHandler(OnInputKeyDown);

            form.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            form.ClientSize = new System.Drawing.Size(398, 128);
            form.Controls.Add(text);
            form.Controls.Add(CancelButton);
            form.Controls.Add(OKButton);
            form.Controls.Add(prompt);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Name = "InputBox";

            form.ResumeLayout(false);
        }

        // enter key activates OK button
        private static void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            // Stores OK and the text before closing. Show checks form.DialogResult after
            // ShowDialog, so OK must be set here as well.
            if (e.KeyCode == Keys.Enter)
            {
                Return().ReturnCode = DialogResult.OK;
                Return().Text = text.Text;
                form.Dispose();
                form.DialogResult = DialogResult.OK;
            }
        }

        // pop up the input box
        private static void Open()
        {
            // Resets the shared result so that a box closed without OK, Cancel or Enter is
            // reported by Show as Cancel.
            Return().ReturnCode = DialogResult.Ignore;
            Return().Text = string.Empty;
            text.Text = defaultValue;
            prompt.Text = promptText;
            form.Text = caption;

            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // The stored position is used only when it lies inside the primary working area with a
            // 100 pixel margin on the right and bottom.
            if (xPos >= 0 && xPos < rect.Width - 100 && yPos >= 0 && yPos < rect.Height - 100)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(xPos, yPos);
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterScreen;
            }

            // adjust input box height in case prompt is 2 or more lines
            string s = prompt.Text;
            // k counts the newlines in the prompt, with a minimum of 1. The text box moves down
            // and the form grows by 4 pixels per line, so "a\nb\nc" adds 8 pixels.
            int k = 0;
            int j = 0;

            while (s.IndexOf("\n", j) > -1)
            {
                j = s.IndexOf("\n", j) + 1;
                k++;
            }

            if (k == 0) k = 1;

            Point p = text.Location;
            p.Y += k * 4;
            text.Location = p;

            Size lsize = form.Size;
            lsize.Height += (k * 4);
            form.Size = lsize;

            // Selects the whole default text so that typing replaces it.
            text.SelectionStart = 0;
            text.SelectionLength = text.Text.Length;
            text.Focus();
        }

        // ok button click event
        private static void OnOkButtonClicked(object sender, EventArgs e)
        {
            // Copies the typed text into the shared result before the form is disposed.
            Return().ReturnCode = DialogResult.OK;
            Return().Text = text.Text;
            form.Dispose();
        }

        // cancel button click event
        private static void OnCancelButtonClicked(object sender, EventArgs e)
        {
            // Cancel clears the text, so callers get an empty string together with
            // DialogResult.Cancel.
            Return().ReturnCode = DialogResult.Cancel;
            Return().Text = string.Empty;
            form.Dispose();
        }

        // input box initial setup sequence
        public static InputBoxResult Show(string Prompt)
        {
            // Controls are rebuilt on every call because the handlers dispose the form, and Open
            // needs the new controls and the stored prompt.
            InitializeComponent();
            InputBox.Prompt = Prompt;
            Open();
            // Setting this after Open overrides any manual position from an earlier call, so this
            // overload always centers on the parent.
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
            if (form.DialogResult != DialogResult.OK)
            {
                Return().ReturnCode = DialogResult.Cancel;
            }
            return Return();
        }
        public static InputBoxResult Show(string Prompt, string Title)
        {
            InitializeComponent();
            InputBox.Title = Title;
            InputBox.Prompt = Prompt;
            Open();
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();

            if (form.DialogResult != DialogResult.OK)
            {
                Return().ReturnCode = DialogResult.Cancel;
            }
            return Return();
        }
        public static InputBoxResult Show(string Prompt, string Title, string Default)
        {
            InitializeComponent();
            InputBox.Title = Title;
            InputBox.Prompt = Prompt;
            InputBox.Default = Default;
            Open();
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();

            if (form.DialogResult != DialogResult.OK)
            {
                Return().ReturnCode = DialogResult.Cancel;
            }
            return Return();
        }
        public static InputBoxResult Show(string Prompt, string Title, string Default, int XPos, int YPos)
        {
            InitializeComponent();
            InputBox.Title = Title;
            InputBox.Prompt = Prompt;
            InputBox.Default = Default;
            InputBox.XPos = XPos;
            InputBox.YPos = YPos;
            Open();
            // Only this overload keeps a manual start position chosen by Open from valid XPos and
            // YPos.
            if (form.StartPosition != FormStartPosition.Manual) form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();

            if (form.DialogResult != DialogResult.OK)
            {
                Return().ReturnCode = DialogResult.Cancel;
            }
            return Return();
        }

        private static string Title { set { caption = value; } }
        private static string Prompt { set { promptText = value; } }
        private static InputBoxResult Return() { return resultValue; }
        private static InputBoxResult Return(InputBoxResult value) { return resultValue = value; }
        private static string Default { set { defaultValue = value; } }
        /// <summary>
        /// Negative values are ignored, so a position stored by an earlier call stays. The initial
        /// -1 means no position was ever set.
        /// </summary>
        private static int XPos { set { if (value >= 0) xPos = value; } }
        private static int YPos { set { if (value >= 0) yPos = value; } }

        #endregion
    }
}
