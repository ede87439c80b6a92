using System;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Harmonic Constituents
    /// </summary>
    public class Harmonics : IComparable<Harmonics>
    {
        /// <summary>
        /// Constituent ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Constituent Symbol
        /// </summary>
        public string SYMBOL { get; set; }
        /// <summary>
        /// Constituent Period (hours)
        /// </summary>
        public double PERIOD { get; set; }
        /// <summary>
        /// Constituent Amplitude (1st order)
        /// </summary>
        public double AMP1 { get; set; }
        /// <summary>
        /// Constituent Phase (1st order)
        /// </summary>
        public double PHA1 { get; set; }
        /// <summary>
        /// Constituent Amplitude (2nd order)
        /// </summary>
        public double AMP2 { get; set; }
        /// <summary>
        /// Constituent Phase (2nd order)
        /// </summary>
        public double PHA2 { get; set; }
        /// <summary>
        /// Constituent Amplitude (3rd order)
        /// </summary>
        public double AMP3 { get; set; }
        /// <summary>
        /// Constituent Phase (3rd order)
        /// </summary>
        public double PHA3 { get; set; }
        /// <summary>
        /// Nodal factor 
        /// </summary>
        public double PFX { get; set; }
        /// <summary>
        /// Constituent Speed Hourly (degrees)
        /// </summary>
        public double Speed { get; set; }
        /// <summary>
        /// Tidal days since Jan 1900, 1200 hrs at reference longitude 90.0 degrees
        /// </summary>
        public double Days { get; set; }
        /// <summary>
        /// Mod(Days, 360)
        /// </summary>
        public double Hours { get; set; }
        /// <summary>
        /// Round(Hours)
        /// </summary>
        public double Minutes { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public Harmonics(int id)
        {
            ID = id;
        }

        /// <summary>
        /// Splits this constituent into cosine and sine parts at time tp; npfort selects how the
        /// 2nd and 3rd order terms scale with tp (1 = linear and quadratic, 2 = normalised by PFX,
        /// any other value = AMP1 only).
        /// </summary>
        public void Compute(int npfort, double tp, out double PCB, out double PSB)
        {
            PCB = 0.0;
            PSB = 0.0;
            // A zero or negative period would divide by zero in the phase term, so both outputs
            // stay 0.0.
            if (PERIOD <= 0.0)
                return;

            // The phase angle is PHA1 scaled by 2π/PERIOD, so PERIOD = 12 and PHA1 = 3 give π/2.
            double DFR = 2.0 * Math.PI / PERIOD * PHA1;
            // Both parts start from the same amplitude and differ only in the final cos or sin
            // factor.
            PCB = AMP1;
            PSB = AMP1;

            if (npfort == 1)
            {
                PCB = PCB + AMP2 * tp;
                PSB = PSB + AMP2 * tp;
                // With tp = 2, AMP1 = 1, AMP2 = 0.5 and AMP3 = 0.25, the sum before the trig
                // factor is 1 + 1 + 1 = 3.
                PCB = PCB + AMP3 * tp * tp;
                PSB = PSB + AMP3 * tp * tp;
            }
            else if (npfort == 2)
            {
                // DENF is zero when PFX is 0 or 1, and the branch below handles that case.
                double DENF = PFX * (1.0 - PFX);
                double PCDN = tp * PFX * (tp - PFX);
                double PSDN = tp * (1.0 - tp);
                // For PFX of 0 or 1 the form falls back to tp and tp squared, the same scaling
                // that npfort 1 uses.
                if (DENF == 0.0)
                {
                    PCDN = tp;
                    PSDN = tp * tp;
                }
                else
                {
                    PCDN = PCDN / DENF;
                    PSDN = PSDN / DENF;
                }
                PCB = PCB + AMP2 * PCDN;
                PSB = PSB + AMP2 * PCDN;
                PCB = PCB + AMP3 * PSDN;
                PSB = PSB + AMP3 * PSDN;
            }

            // PCB gets only the cosine and PSB only the sine of the same angle, so AMP1 = 1 at
            // angle 0 gives PCB = 1 and PSB = 0.
            PCB = PCB * Math.Cos(DFR);
            PSB = PSB * Math.Sin(DFR);
        }

        /// <summary>
        /// Required for implementation of <see cref="IComparable<T>" />
        /// </summary>
        /// <param name="other">A <see cref="Harmonics"/> object</param>
        /// <returns>One of three < 0 if this instance precedes object in the sort order; 0 is this instance occurs in the same position in the sort order as object; and > 0 if this instance follows object in the sort order.</returns>
        public int CompareTo(Harmonics obj)
        {
            // Sort order depends on ID alone, which matches Equals and GetHashCode.
            return ID.CompareTo(obj.ID);
        }

        /// <summary>
        /// Overload the Equals() method so that IndexOf() method will search compare Id values
        /// </summary>
        /// <param name="obj">An object of type <see cref="Harmonics"/></param>
        /// <returns>True if the Id fields are equal</returns>
        public override bool Equals(object obj)
        {
            // Two constituents with the same ID are equal even if their other fields differ.
            if (obj is Harmonics)
                return ID.Equals((obj as Harmonics).ID);
            return false;
        }

        /// <summary>
        /// Required when Equals() is overloaded.  
        /// </summary>
        /// <remarks>See Equals() Remarks section in MSDN</remarks>
        /// <returns>Integer from Id field of <see cref="Harmonics"/> object</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return this.SYMBOL;
        }
    }
}
