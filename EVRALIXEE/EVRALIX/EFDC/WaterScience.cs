using EVRALIX.EFDC.Parameter;
using System;
using System.Windows.Forms;
using static System.Math;

namespace EVRALIX.EFDC
{
    /// <summary>
    ///     Unified Hydrodynamics for Ecosystem Modeling (UH-EM)
    /// </summary>
    public class WaterScience
    {
        /// <summary>
        /// Gravity in m/s^2, used by the dispersion relation.
        /// </summary>
        public const float GSI = 9.8071f;

        /// <summary>
        ///     Water Density with L&amp;R Equation
        /// </summary>
        /// <param name="temp">degC</param>
        /// <param name="dissolvedSolids">ppt</param>
        /// <param name="suspendedSolids">mg/L</param>
        /// <param name="isFreshWater">If true, use freshwater (Var 1 = Fresh Water; = 0, TDS is Variable (EEMS Implementation) from Default Equation</param>
        /// <returns></returns>
        public static float WaterDensity(float temp, float dissolvedSolids, float suspendedSolids, bool isFreshWater)
        {
            // Density in kg/m^3; 0 is returned if any step throws.
            double density = 0;
            double dissolvedSolidsToUnit = 0;
            try
            {
                //Pure water, with t in Celsius
                density = 999.842594 + (0.06793952 + (-0.00909529 + (0.0001001685 + (-0.000001120083 + (0.006536332E-6) * temp) * temp) * temp) * temp) * temp;

                if (suspendedSolids != 0f)
                {
                    // Each mg/L of suspended solids adds 0.00062 kg/m^3, e.g. 100 mg/L adds 0.062.
                    density += 0.00062 * suspendedSolids;
                }

                //If fresh water, no salt increase
                if (isFreshWater)
                {
                    density += dissolvedSolids * ((4.99e-08 * temp - 3.87e-06) * temp + 0.0008221);
                }
                else //Add the increase of salt
                {
                    // dissolvedSolids is divided by 1000 before use in the salt terms.
                    dissolvedSolidsToUnit = dissolvedSolids / 1000;
                    density += dissolvedSolidsToUnit * ((((5.3875e-09 * temp - 8.2467e-07) * temp + 7.6438e-05) * temp - 0.0040899) * temp + 0.824493) +
                        (((-1.6546e-06 * temp + 0.00010227) * temp - 0.00572466) * Pow(dissolvedSolidsToUnit, 1.5)) + 0.00048314 * dissolvedSolidsToUnit * dissolvedSolidsToUnit;
                }
            }
            catch
            {
                density = 0;
            }
            return (float)density;
        }

        public static float WaveLength(float x1, float x2, float XACC, float TP, float HD)
        {
            float FUNK;
            float FK2;
            float FK1;
            float DX;
            float XMID;
            float ROOT;

            long JMAX = 40;
            FK2 = Wave_DISRELATION(x2, TP, HD);
            FK1 = Wave_DISRELATION(x1, TP, HD);
            // If the ends do not bracket a sign change there is no root to bisect, so the upper
            // bound is returned as is.
            if (FK1 * FK2 >= 0.0)
            {
                return x2;
            }
            //Orient the search so that F(X1) is -.
            if (FK1 < 0.0)
            {
                ROOT = x1;
                DX = x2 - x1;
            }
            else
            {
                ROOT = x2;
                DX = x1 - x2;
            }
            // Bisection halves the step each pass; at most 39 passes, stopping early once the step
            // is below XACC or an exact zero is hit.
            for (int J = 1; J < JMAX; J++)
            {
                DX = DX * 0.5f;
                XMID = ROOT + DX;
                FUNK = Wave_DISRELATION(XMID, TP, HD);
                if (FUNK <= 0.0)
                {
                    ROOT = XMID;
                }
                if (((float)Math.Abs(DX) < XACC) || (FUNK == 0.0))
                {
                    break;
                }
            }
            return ROOT;

        }

        /// <summary>Wave dispersion relation residual used by the wave length search.
        /// </summary>
        /// <param name="length"> the wave length</param>
        /// <param name="period"> the wav period</param>
        /// <param name="depth">the depth</param>
        /// <returns></returns>
        public static float Wave_DISRELATION(double length, double period, double depth)
        {
            // Zero when length / period equals the phase speed sqrt(g L / 2pi * tanh(2pi h / L)),
            // so the root is the wave length for this period and depth.
            return (float)(length / period - (Sqrt(GSI * length / 2 / PI * Tanh(2 * PI * depth / length))));
        }
    }
}
