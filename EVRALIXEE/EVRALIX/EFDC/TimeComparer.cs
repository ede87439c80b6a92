using System;
using System.Collections;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Compares times with a tolerance: two times (in days, or DateTimes) closer than Tolerance
    /// days are equal; otherwise the earlier one is less. Serves binary searches of time arrays
    /// and unions of time lists.
    /// </summary>
    public class TimeComparer : IComparer, IComparer<double>, IEqualityComparer<DateTime>
    {
        public double Tolerance;

        public TimeComparer(double tolerance)
        {
            Tolerance = Math.Abs(tolerance);
        }

        public int Compare(double x, double y)
        {
            if (Math.Abs(x - y) <= Tolerance) return 0;
            return x < y ? -1 : 1;
        }

        public int Compare(object x, object y)
        {
            return Compare(Convert.ToDouble(x), Convert.ToDouble(y));
        }

        public bool Equals(double x, double y)
        {
            return Compare(x, y) == 0;
        }

        public bool Equals(DateTime x, DateTime y)
        {
            return Math.Abs((x - y).TotalDays) <= Tolerance;
        }

        /// <summary>
        /// Times within the tolerance must share a hash, which no rounding gives; so every time
        /// hashes alike and equality alone decides.
        /// </summary>
        public int GetHashCode(DateTime obj)
        {
            return 0;
        }
    }
}
