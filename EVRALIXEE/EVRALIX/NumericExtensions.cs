using System;

namespace EVRALIX
{
    public static class NumericExtensions
    {
        /// <summary>
        /// The value rounded to the given number of decimals.
        /// </summary>
        public static double Round(this double value, int digits)
        {
            return Math.Round(value, digits);
        }
    }
}
