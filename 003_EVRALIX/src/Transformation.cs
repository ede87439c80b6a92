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
        DateTime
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

            }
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
