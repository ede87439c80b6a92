using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EVRALIX
{
    // compare two doubles to a tolerance
    // used to sort and delete doubles that match within tolerance
    public class JulianComparer : IComparer<double>, IEqualityComparer<double>
    {
        /// <summary>
        /// Half a minute in days: 0.5 / 1440, about 0.000347.
        /// </summary>
        private double tolerance_ = 0.5 / (24.0 * 60.0);

        public JulianComparer()
        {
   
        }

        public JulianComparer(double tol)
        {
            tolerance_ = tol;
        }

        // sort function
        public int Compare(double a, double b)
        {
            // Values within the tolerance of each other compare as equal, so an order built with
            // this comparer may not be transitive across chains of close values.
            if (a > b + tolerance_) return 1;
            if (a < b - tolerance_) return -1;
            return 0;
        }

        // remove duplicates function
        public bool Equals(double x, double y)
        {
            return Math.Abs(x-y) <= tolerance_;
        }

        public int GetHashCode(double obj)
        {
            // Values within the tolerance must hash alike, so every value shares one hash and
            // hashing collections fall back to Equals.
            return 0;
        }
    }

    // a generic comparer by T
    public class GenericCompare<T> : IEqualityComparer<T> where T : class
    {
        private Func<T, object> expr { get; set; }
        public GenericCompare(Func<T, object> expr)
        {
            this.expr = expr;
        }

        public bool Equals(T x, T y)
        {
            var first = expr(x);
            var sec = expr(y);

            // A null key is never equal, even to another null key.
            if (first != null && first.Equals(sec))
                return true;

            return false;
        }

        public int GetHashCode(T obj)
        {
            // The hash comes from the selected key, so objects with equal keys hash alike.
            var key = expr(obj);
            return key == null ? 0 : key.GetHashCode();
        }
    }
}
