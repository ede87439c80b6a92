using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX {
    /// <summary>
    /// Fits and applies a six-coefficient affine transform X = A*x + B*y + C, Y = D*x + E*y + F
    /// from tie-point pairs, keeping running sums so each Add or Update is constant time.
    /// </summary>
    public class Affine {

        #region Members

        protected List<double> m_Xin;

        protected List<double> m_Yin;

        protected List<double> m_Xout;

        protected List<double> m_Yout;

        /// <summary>Transformation coefficients</summary>
        protected double[] m_trans;

        /// <summary>
        /// Running sums of the tie points and their products; Finalize reads only these when more
        /// than two pairs exist, so they must stay in step with the four point lists.
        /// </summary>
        protected int m_count;
        protected double m_sx1;
        protected double m_sy1;
        protected double m_sx2;
        protected double m_sy2;
        protected double m_sx1x1;
        protected double m_sy1y1;
        protected double m_sx1y1;
        protected double m_sx1x2;
        protected double m_sx2y1;
        protected double m_sx1y2;
        protected double m_sy1y2;

        #endregion

        #region Properties

        /// <summary>Gets or sets the array of transformation coefficients</summary>
        public double[] Coefficients {
            // Storage order is A, B, D, E, C, F, which is why the letter properties do not map
            // to consecutive indices; world files list D before B.
            get { return m_trans; }
            set { m_trans = value; }
        }

        /// <summary>Gets or sets the transformation coefficient A</summary>
        public double A {
            get { return m_trans[0]; }
            set { m_trans[0] = value; }
        }

        /// <summary>Gets or sets the transformation coefficient B</summary>
        public double B {
            get { return m_trans[1]; }
            set { m_trans[1] = value; }
        }

        /// <summary>Gets or sets the transformation coefficient C</summary>
        public double C {
            get { return m_trans[4]; }
            set { m_trans[4] = value; }
        }

        /// <summary>Gets or sets the transformation coefficient D</summary>
        public double D {
            get { return m_trans[2]; }
            set { m_trans[2] = value; }
        }

        /// <summary>Gets or sets the transformation coefficient E</summary>
        public double E {
            get { return m_trans[3]; }
            set { m_trans[3] = value; }
        }

        /// <summary>Gets or sets the transformation coefficient F</summary>
        public double F {
            get { return m_trans[5]; }
            set { m_trans[5] = value; }
        }

        /// <summary>Number of tie point pairs (read-only)</summary>
        public int Count {
            get { return m_count; }
        }

        /// <summary>An array of the coordinates used for transformation</summary>
        /// <returns>Column 0: X in, Column 1: Y in, Column 2: X out, Column 3: Y out</returns>
        public double[,] Data {
            get {
                // Returns a fresh copy, so editing the array does not change the tie points; use
                // Update for that.
                double[,] d = new double[m_count, 4];
                for (int i = 0; i < m_count; i++) {
                    d[i, 0] = m_Xin[i];
                    d[i, 1] = m_Yin[i];
                    d[i, 2] = m_Xout[i];
                    d[i, 3] = m_Yout[i];
                }
                return d;
            }
        }

        #endregion

        #region Constructors, initialization, adding points and estimation
        public Affine() {
            m_Xin = new List<double>();
            m_Yin = new List<double>();
            m_Xout = new List<double>();
            m_Yout = new List<double>();
            // Identity transform, so XCoord and YCoord return the input unchanged until Finalize
            // or a world file sets real values.
            m_trans = new double[] { 1, 0, 0, 1, 0, 0 };
            Init();
        }

        /// <summary>
        /// Clears the tie points and sums but keeps the current coefficients.
        /// </summary>
        public void Init() {
            m_count = 0;
            m_sx1 = 0;
            m_sy1 = 0;
            m_sx2 = 0;
            m_sy2 = 0;
            m_sx1x1 = 0;
            m_sy1y1 = 0;
            m_sx1y1 = 0;
            m_sx1x2 = 0;
            m_sx2y1 = 0;
            m_sx1y2 = 0;
            m_sy1y2 = 0;
            m_Xin.Clear();
            m_Yin.Clear();
            m_Xout.Clear();
            m_Yout.Clear();
        }

        /// <summary>
        /// Add a tie point pair
        /// </summary>
        /// <param name="x1">X coordinate of the input (raster) image</param>
        /// <param name="y1">Y coordinate of the input (raster) image</param>
        /// <param name="x2">X coordinate of the reference (map) image</param>
        /// <param name="y2">Y coordinate of the reference (map) image</param>
        public void Add(double x1, double y1, double x2, double y2) {
            m_count++;
            m_sx1 += x1;
            m_sy1 += y1;
            m_sx2 += x2;
            m_sy2 += y2;
            m_sx1x1 += x1 * x1;
            m_sy1y1 += y1 * y1;
            m_sx1y1 += x1 * y1;
            m_sx1x2 += x1 * x2;
            m_sx2y1 += x2 * y1;
            m_sx1y2 += x1 * y2;
            m_sy1y2 += y1 * y2;
            m_Xin.Add(x1);
            m_Yin.Add(y1);
            m_Xout.Add(x2);
            m_Yout.Add(y2);
        }

        /// <summary>Update a tie-point pair</summary>
        /// <param name="idx">Index of the coordinate pair to update</param>
        /// <param name="x1">X coordinate of the input (raster) image</param>
        /// <param name="y1">Y coordinate of the input (raster) image</param>
        /// <param name="x2">X coordinate of the reference (map) image</param>
        /// <param name="y2">Y coordinate of the reference (map) image</param>
        public void Update(int idx, double x1, double y1, double x2, double y2) {
            if (idx >= 0 && idx < m_count) {
                // Subtracts the old pair's contribution and adds the new one, keeping every sum
                // equal to a full recomputation without rescanning the lists; an index out of
                // range is ignored.
                double xin = m_Xin[idx], yin = m_Yin[idx], xout = m_Xout[idx], yout = m_Yout[idx];
                m_sx1 += x1 - xin;
                m_sy1 += y1 - yin;
                m_sx2 += x2 - xout;
                m_sy2 += y2 - yout;
                m_sx1x1 += x1 * x1 - xin * xin;
                m_sy1y1 += y1 * y1 - yin * yin;
                m_sx1y1 += x1 * y1 - xin * yin;
                m_sx1x2 += x1 * x2 - xin * xout;
                m_sx2y1 += x2 * y1 - xout * yin;
                m_sx1y2 += x1 * y2 - xin * yout;
                m_sy1y2 += y1 * y2 - yin * yout;
                m_Xin[idx] = x1;
                m_Yin[idx] = y1;
                m_Xout[idx] = x2;
                m_Yout[idx] = y2;
            }
        }


        /// <summary>
        /// Add a tie point pair
        /// </summary>
        /// <param name="x">X coordinate of the input (raster) image</param>
        /// <param name="y">Y coordinate of the input (raster) image</param>
        public void Add(double x, double y) {
            // The map coordinates come from the current coefficients, so this pair adds no new
            // information to the fit unless the coefficients are changed before Finalize.
            Add(x, y, XCoord(x, y), YCoord(x, y));
        }

        /// <summary>
        /// Estimate the transformation coefficients from an array of coordinate pairs
        /// </summary>
        /// <returns>Transformation Coefficients</returns>
        public double[] Finalize() {
            // Resets to identity first, so fewer than two pairs, or a degenerate layout, yields
            // the identity transform.
            m_trans = new double[] { 1, 0, 0, 1, 0, 0 };
            if (m_count > 2) {
                // Centred least-squares sums scaled by n: a and b are the spreads of x and y, c
                // their covariance, and d to g the cross terms with the map coordinates.
                double a = m_count * m_sx1x1 - m_sx1 * m_sx1, b = m_count * m_sy1y1 - m_sy1 * m_sy1;
                double c = m_count * m_sx1y1 - m_sx1 * m_sy1, d = m_count * m_sx1x2 - m_sx1 * m_sx2;
                double e = m_count * m_sx2y1 - m_sx2 * m_sy1, f = m_count * m_sx1y2 - m_sx1 * m_sy2;
                // h is the determinant of the 2x2 normal matrix; it nears zero when all raster
                // points lie on one line, and then the identity is kept.
                double g = m_count * m_sy1y2 - m_sy1 * m_sy2, h = a * b - c * c;
                if (m_count > 2 && Math.Abs(h) > 1e-9) {
                    h = 1.0 / h; m_trans[0] = h * (b * d - c * e); m_trans[1] = h * (a * e - c * d);
                    // Offset makes the fitted line pass through the centroid: C = (sum X - A*sum x
                    // - B*sum y) / n.
                    m_trans[4] = (m_sx2 - m_trans[0] * m_sx1 - m_trans[1] * m_sy1) / m_count;
                    m_trans[2] = h * (b * f - c * g); m_trans[3] = h * (a * g - c * f);
                    m_trans[5] = (m_sy2 - m_trans[2] * m_sx1 - m_trans[3] * m_sy1) / m_count;
                }
            } else if (m_count == 2) {
                // With two pairs only scale and offset per axis are solved, with no rotation or
                // shear. Example: x 0 to 10 mapping to X 100 to 150 gives A = 5 and C = 100. Equal
                // x or equal y values divide by zero.
                m_trans[0] = (m_Xout[1] - m_Xout[0]) / (m_Xin[1] - m_Xin[0]);
                m_trans[1] = 0; m_trans[2] = 0;
                m_trans[3] = (m_Yout[1] - m_Yout[0]) / (m_Yin[1] - m_Yin[0]);
                m_trans[4] = m_Xout[0] - m_Xin[0] * m_trans[0];
                m_trans[5] = m_Yout[0] - m_Yin[0] * m_trans[3];
            }
            return m_trans;
        }
        #endregion

        #region Transformation
        /// <summary>Compute X coordinate in reference image for a given point</summary>
        public double XCoord(double x, double y) { return m_trans[0] * x + m_trans[1] * y + m_trans[4]; }

        /// <summary>Compute Y coordinate in reference image for a given point</summary>
        public double YCoord(double x, double y) { return m_trans[2] * x + m_trans[3] * y + m_trans[5]; }

        /// <summary>Compute coordinates in map (forward transformation)</summary>
        /// <param name="x">Input image(raster) x-coordinate</param>
        /// <param name="y">Input image (raster) y-coordinate</param>
        /// <param name="X">Reference image x-coordinate</param>
        /// <param name="Y">Reference image y-coordinate</param>
        public void Transform(double x, double y, out double X, out double Y) {
            X = m_trans[0] * x + m_trans[1] * y + m_trans[4];
            Y = m_trans[2] * x + m_trans[3] * y + m_trans[5];
        }

        /// <summary>Compute coordinates in raster (backward transformation)</summary>
        /// <param name="trans">Transformation coefficients</param>
        /// <param name="xi">Input image (map) x-coordinate</param>
        /// <param name="yi">Input image (map) y-coordinate</param>
        /// <param name="xo">Reference image (raster) x-coordinate</param>
        /// <param name="yo">Reference image (raster) y-coordinate</param>
        public static void Backward(double[] trans, double xi, double yi, out double xo, out double yo) {
            // NaN is returned when the transform cannot be inverted.
            xo = Double.NaN; yo = Double.NaN;
            double a11 = trans[0], a12 = trans[1], b1 = trans[4];
            double a21 = trans[2], a22 = trans[3], b2 = trans[5];
            // Determinant of the linear part; the solution below is Cramer's rule applied to the
            // forward equations.
            double d = a11 * a22 - a12 * a21;
            if (Math.Abs(d) > 1E-15) {
                double d1 = 1.0 / d;
                xo = -(a12 * yi - a22 * xi - a12 * b2 + b1 * a22) * d1;
                yo = (a11 * yi - a21 * xi - a11 * b2 + b1 * a21) * d1;
            }
        }
        #endregion

        #region World file support

        /// <summary>
        /// Read the transformation coefficients from a world file
        /// </summary>
        /// <param name="FileName">Path to the file to read</param>
        public void ReadFileWorld(string FileName) {
            if (!File.Exists(FileName)) { return; }
            // FileShare.ReadWrite allows reading a world file another process still has open.
            using (StreamReader sr = new StreamReader(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
                for (int i = 0; i < 6; i++) {
                    // A missing or unparsable line sets that coefficient to zero, because TryParse
                    // writes 0 on failure; a file shorter than six lines zeroes the remaining
                    // entries.
                    double.TryParse(sr.ReadLine(), out m_trans[i == 1 ? 2 : (i == 2 ? 1 : i)]);
                }
            }
        }

        /// <summary>
        /// Save the trasformation coefficients to a world file
        /// </summary>
        /// <param name="FileName">Path to the file to write</param>
        public void SaveFileWorld(string FileName) {
            StreamWriter sw = new StreamWriter(FileName);
            for (int i = 0; i < 6; i++) {
                // g20 writes enough digits for the value to read back unchanged.
                sw.WriteLine("{0:g20}", m_trans[i == 1 ? 2 : (i == 2 ? 1 : i)]);
            }
            sw.Close();
        }
        #endregion
    }
}
