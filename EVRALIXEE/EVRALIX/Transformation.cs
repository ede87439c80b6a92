using System;

namespace EVRALIX
{

    /// <summary>
    /// Possible transforamtion between abscissa/ordinate and plot coordinate.
    /// </summary>
    public enum TransformationType
    {
        /// <summary>
        /// Lineal transformation (scale * value + offset). 
        /// </summary>
        [System.ComponentModel.Description("Linear")]
        Linear,

        /// <summary>
        /// Logaritmic transformation (10^((value - offset) / scale)).
        /// </summary>
        [System.ComponentModel.Description("Logarithmic")]
        Logarithmic,


        /// <summary>
        /// Transformation from coordinate TimeSpan. 
        /// </summary>
        [System.ComponentModel.Description("DateTime")]
        DateTime,

        /// <summary>
        /// Normal probability scale: a value is read as a percent and placed at the standard
        /// normal quantile of that probability (percents beyond 0.01 and 99.99 are held there).
        /// </summary>
        [System.ComponentModel.Description("Normal Probability")]
        NormalProbability
    }

    /// <summary>
    /// Transform class
    /// </summary>
    public class Transformation
    {
        private TransformationType m_type;

        private double m_scale = 1.0;
        private double m_offset;

        //
        // Property accessors
        //

        /// <summary>
        /// Type of ranfsormation
        /// </summary>
        public TransformationType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Scale 
        /// </summary>
        public double Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        /// <summary>
        /// Offset
        /// </summary>
        public double Offset
        {
            get { return m_offset; }
            set { m_offset = value; }
        }

        /// <summary>
        /// Default transformation is linear, scale = 1 and offset = 0
        /// </summary>
        public Transformation()
        {
        }

        /// <summary>
        /// Construct transformation by specifing it's type, scale, and offset.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="scale">Scale</param>
        /// <param name="offset">Offset</param>
        public Transformation(TransformationType type, double scale, double offset)
        {
            m_type   = type;
            m_scale  = scale;
            m_offset = offset;
        }

        /// <summary>
        /// Construct transformation by specifing it's type, minimum and
        /// maximum data value and minimum and maximum plot coordinate.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="min">Minimum data value</param>
        /// <param name="max">Maximum data value</param>
        /// <param name="begin">Minimum plot value</param>
        /// <param name="end">Maximum plot value</param>
        public Transformation(TransformationType type,
                              double min, double max, double begin, double end)
        {
            m_type = type;

            double _min = min;
            double _max = max;
            double scale;
            // Logarithmic fitting happens in log10 space only when both limits are positive;
            // otherwise the raw limits are fitted linearly, but Forward still applies Log10, so
            // values then land off the fitted range.
            if (min > 0 && max > 0 && m_type == TransformationType.Logarithmic)
            {
                _min = Math.Log10(min);
                _max = Math.Log10(max);
                
            }
            else if (m_type == TransformationType.NormalProbability)
            {
                _min = Quantile(min);
                _max = Quantile(max);
            }

            // Span of the data range in the fitted space, e.g. min 10 and max 1000 in log mode
            // give 3 - 1 = 2.
            scale = _max - _min;
            // A zero-width data range leaves the defaults, scale 1 and offset 0, so Forward then
            // maps values unchanged (or to their log10).
            if(scale == 0)
            {
                return; //  A chart needs at least two points to deduce limits
            }

            try
            {
                // Double division never throws, so this catch does not run; scale is already
                // nonzero here.
                m_scale = (end - begin) / scale;
            }
            catch(Exception e)
            {
                Console.WriteLine("Exception Message: " + e.Message);
            }
            

            // Chosen so that Forward(min) yields begin. Example: linear min 0, max 10, begin 100,
            // end 300 gives scale 20 and offset 100, so 10 maps to 300.
            m_offset = begin - m_scale * _min;
        }


        /// <summary>
        /// Apply forward transformation.
        /// </summary>
        /// <param name="value">Value in data coordinate</param>
        /// <returns>Corresponding point in plot coordinate</returns>
        public float Forward(double value)
        {
            // Unknown enum values fall through to the linear formula, the same as DateTime.
            switch (m_type)
            {
                default:
                case TransformationType.Linear:
                case TransformationType.DateTime:
                    return (float) (m_offset + m_scale * value);

                case TransformationType.Logarithmic:
                    // Non-positive values have no logarithm; NaN marks them as not plottable.
                    if (value <= 0)
                        return float.NaN;

                    return (float) (m_offset + m_scale * Math.Log10(value));

                case TransformationType.NormalProbability:
                    return (float) (m_offset + m_scale * Quantile(value));
             }
            }

        /// <summary>
        /// Apply backward transformation.
        /// </summary>
        /// <param name="value">Value in plot coordinate</param>
        /// <returns>Corresponding point in data coordinate</returns>
        public double Backward(double value)
        {
            switch (m_type)
            {
                default:
                case TransformationType.Linear:
                case TransformationType.DateTime:
                    // Inverse of Forward; a Scale set to zero gives infinity or NaN here, since
                    // the fitting constructor never sets it to zero.
                    return (value - m_offset) / m_scale;

                case TransformationType.Logarithmic:
                    // Inverse of the logarithmic Forward: undoes the linear step, then raises 10
                    // to it, so results are always positive.
                    return Math.Pow(10, (value - m_offset) / m_scale);

                case TransformationType.NormalProbability:
                    return 100 * Probability((value - m_offset) / m_scale);
            }
        }

        /// <summary>
        /// The standard normal quantile of a percent (the inverse of Probability), by the rational
        /// approximations of the central region and the two tails (relative error below 1.2e-9).
        /// </summary>
        public static double Quantile(double percent)
        {
            double p = Math.Min(Math.Max(percent / 100, 1e-4), 1 - 1e-4);
            double[] a = { -39.69683028665376, 220.9460984245205, -275.9285104469687, 138.3577518672690, -30.66479806614716, 2.506628277459239 };
            double[] b = { -54.47609879822406, 161.5858368580409, -155.6989798598866, 66.80131188771972, -13.28068155288572 };
            double[] c = { -0.007784894002430293, -0.3223964580411365, -2.400758277161838, -2.549732539343734, 4.374664141464968, 2.938163982698783 };
            double[] d = { 0.007784695709041462, 0.3224671290700398, 2.445134137142996, 3.754408661907416 };
            const double low = 0.02425;
            double q, r;
            if (p < low)
            {
                q = Math.Sqrt(-2 * Math.Log(p));
                return (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            }
            if (p > 1 - low)
            {
                q = Math.Sqrt(-2 * Math.Log(1 - p));
                return -(((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            }
            q = p - 0.5;
            r = q * q;
            return (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1);
        }

        /// <summary>The standard normal probability below z (0..1), by the complementary error function.</summary>
        public static double Probability(double z)
        {
            // erfc(x) for x = |z| / sqrt(2), with fractional error below 1.2e-7.
            double x = Math.Abs(z) / Math.Sqrt(2);
            double t = 1 / (1 + 0.5 * x);
            double erfc = t * Math.Exp(-x * x - 1.26551223 + t * (1.00002368 + t * (0.37409196 + t * (0.09678418 +
                t * (-0.18628806 + t * (0.27886807 + t * (-1.13520398 + t * (1.48851587 + t * (-0.82215223 + t * 0.17087277)))))))));
            return z >= 0 ? 1 - erfc / 2 : erfc / 2;
        }

        /// <summary>
        /// String representation of the transformation.
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Reports scale and offset only; Type is not included.
            return string.Format("Transformation [{0}, {1}]", 
                m_scale, m_offset);
        }
    }
}
