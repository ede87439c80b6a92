/*
 * Estimates solar radiation for a moment given as a day offset from a base date, using solar
 * declination, hour angle and elevation, an elevation polynomial and a cloud reduction.
 */
using System;

namespace EVRALIX.EFDC
{
    public class SolarRadiation
    {

        public static double Compute_SolRad(DateTime basedate, double jDay, double EQLon, double EQLat, double Cloud)
        {
            double[] phi = { -0.13, -0.23, -0.16, -0.02, 0.06, 0.00, -0.09, -0.08, 0.06, 0.22, 0.25, 0.10 };
            long factorial = 1;
            double CloudPer = Cloud * 10;
          
            DateTime date = basedate.AddDays(jDay);
            int mo = date.Month,dlj= (int)jDay;

            factorial = 15;
            // Truncation toward zero snaps the longitude to a 15-degree meridian, e.g. -97 gives
            // -6 times 15 = -90.
            double EQL = factorial * (int)(EQLon / factorial);
            factorial = 172;
            double dlat = 0.409280 * Math.Cos((0.0172140 * ((factorial) - date.DayOfYear)));
            factorial = 24;
            // Hours from the fractional day, e.g. jDay 10.75 gives 18.
            double lt = ((jDay - dlj) * (factorial));

            factorial = 12;
            // Hour angle in radians at 15 degrees per hour, shifted by the longitude offset and
            // the monthly phi value, zero at hour 12.
            double lh = 0.261799 *
                           (lt - (EQLon - EQL) * 0.066667 + phi[mo - 1] - (factorial));
            double sinEL = Math.Sin(EQLat * 0.017453)
                            * Math.Sin(dlat) + Math.Cos(EQLat * 0.017453)
                            * Math.Cos(dlat) * Math.Cos(((lh)));
            double  EL = 57.2985 * (Math.Asin(sinEL));

            double radTOPov = (2.044 * EL + 0.1296 * (Math.Pow(EL,2)) -
                        0.001941 * (Math.Pow(EL,3)) + 0.000007591 * (Math.Pow(EL,4)));
            factorial = 24;
            radTOPov = (1.0 - (0.0065 * (double)CloudPer * (double)CloudPer)) * radTOPov * factorial;

            // Below one degree of elevation the value is fixed at 1.0.
            if (EL < 1.0)
                radTOPov = 1.0;
            radTOPov *= 3.14e-08;
            return (((radTOPov) * (4179.0) * (1000.0)));
        }
        public static long Get_Factorial(long n)
        {
            long smu = 1;
            // Returns 1 for n below 2; n = 5 gives 120.
            for (int iloop = 2; iloop <= n; iloop++)
            {
                smu *= iloop;
            }
            return smu;
        }

    }
}
