/*
 * Finds the nearest value in an ascending sorted array of doubles by recursive bisection.
 */
using System;

namespace EVRALIX {
    public class Search {

        static double goldenRatio = (1 + Math.Sqrt(5)) / 2;
        public static string strSearch = "";
        public static string strReplace = "";

        //
        // 核心排序二分算法
        //
        public static int IndexSearchBiSection(double[] values, double value, int i1 = 0, int i2 = 0) {
            if (i2 == 0) i2 = values.Length - 1;
            if (value < values[i1]) return i1;
            if (value > values[i2]) return i2;
            int i = (i1 + i2) / 2;
            double Value = values[i];
            // Ties go to i2: in [1,3,5,7], searching for 4 narrows the range to indices 1 and 2
            // and returns 2.
            if (i2 - i1 < 2) return (Math.Abs(value - values[i1]) < Math.Abs(value - values[i2]) ? i1 : i2);
            return (value > Value ? IndexSearchBiSection(values, value, i, i2) : IndexSearchBiSection(values, value, i1, i));
        }
    }
}
