using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX
{
    /// <summary>
    /// One astronomical tidal constituent: its place (ID) in the table of TideHarmonics, its name,
    /// its angular speed and the period that speed gives, and the amplitude and phase it has at a
    /// station. Phases are in degrees, taken against the station's time origin (the model's base
    /// date); amplitudes are in the station's length unit.
    /// </summary>
    [Serializable]
    public class Constituent : IComparable<Constituent>
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>Angular speed in degrees per hour.</summary>
        public double Speed { get; set; }
        public double Amplitude { get; set; }
        public double Phase { get; set; }

        /// <summary>The period in days, hours, minutes and seconds (360 / Speed hours).</summary>
        public double Days { get { return Hours / 24.0; } }
        public double Hours { get { return Speed > 0 ? 360.0 / Speed : 0.0; } }
        public double Minutes { get { return Hours * 60.0; } }
        public double Seconds { get { return Hours * 3600.0; } }

        public Constituent() { }

        /// <summary>The constituent of the table with this ID, with no amplitude and phase 0.</summary>
        public Constituent(int id)
        {
            ID = id;
            if (id >= 0 && id < TideHarmonics.Count)
            {
                Name = TideHarmonics.Tides[id].Name;
                Speed = TideHarmonics.Tides[id].Speed;
            }
        }

        internal Constituent(int id, string name, double speed)
        {
            ID = id;
            Name = name;
            Speed = speed;
        }

        /// <summary>A record of this many days holds at least one whole cycle of the constituent.</summary>
        public bool CheckLength(double days)
        {
            return Days <= days;
        }

        /// <summary>
        /// A record of this many days tells the two constituents apart (Rayleigh's rule: their
        /// phases drift at least one cycle apart over it); a constituent is never in conflict with
        /// itself.
        /// </summary>
        public bool CheckTides(Constituent other, double days)
        {
            if (other == null || other.ID == ID) return true;
            return Math.Abs(Speed - other.Speed) * 24.0 * days >= 360.0;
        }

        public int CompareTo(Constituent other)
        {
            return other == null ? 1 : ID.CompareTo(other.ID);
        }

        /// <summary>The list boxes show a constituent by the label that TideHarmonics.LabelID selects.</summary>
        public override string ToString()
        {
            switch (TideHarmonics.LabelID)
            {
                case 1: return string.Format("{0} {1}", ID, Name);
                case 2: return string.Format("{0} ({1:0.0000000} deg/h)", Name, Speed);
                case 3: return string.Format("{0} ({1:0.0000} h)", Name, Hours);
                default: return Name;
            }
        }
    }

    /// <summary>
    /// The table of the 37 astronomical constituents a station's tide is built from, in their usual
    /// order, with their angular speeds (degrees per hour).
    /// </summary>
    public static class TideHarmonics
    {
        /// <summary>Which label a constituent shows in lists: 0 name, 1 ID and name, 2 name and speed, 3 name and period.</summary>
        public static int LabelID = 0;

        public static readonly Constituent[] Tides = Table(
            "M2", 28.9841042, "S2", 30.0, "N2", 28.4397295, "K1", 15.0410686, "M4", 57.9682084,
            "O1", 13.9430356, "M6", 86.9523127, "MK3", 44.0251729, "S4", 60.0, "MN4", 57.4238337,
            "NU2", 28.5125831, "S6", 90.0, "MU2", 27.9682084, "2N2", 27.8953548, "OO1", 16.1391017,
            "LAM2", 29.4556253, "S1", 15.0, "M1", 14.4966939, "J1", 15.5854433, "MM", 0.5443747,
            "SSA", 0.0821373, "SA", 0.0410686, "MSF", 1.0158958, "MF", 1.0980331, "RHO", 13.4715145,
            "Q1", 13.3986609, "T2", 29.9589333, "R2", 30.0410667, "2Q1", 12.8542862, "P1", 14.9589314,
            "2SM2", 31.0158958, "M3", 43.4761563, "L2", 29.5284789, "2MK3", 42.9271398, "K2", 30.0821373,
            "M8", 115.9364166, "MS4", 58.9841042);

        public static int Count { get { return Tides.Length; } }

        private static Constituent[] Table(params object[] items)
        {
            var tides = new Constituent[items.Length / 2];
            for (int i = 0; i < tides.Length; i++)
                tides[i] = new Constituent(i, (string)items[2 * i], (double)items[2 * i + 1]);
            return tides;
        }

        /// <summary>The constituent of the table with this name (case and spaces ignored), or null.</summary>
        public static Constituent Find(string name)
        {
            name = (name ?? "").Trim().ToUpper();
            return Tides.FirstOrDefault(t => t.Name == name);
        }
    }

    /// <summary>
    /// A place whose astronomical tide is predicted from its constituents: the water level is the
    /// datum (or a given offset) plus the sum of A cos(speed t - phase) over its constituents, t
    /// being the time since the base date. TimeStart and Duration are model times in days, TimeStep
    /// is in seconds.
    /// </summary>
    [Serializable]
    public class TideStation
    {
        public string Name;
        public double X, Y;
        public double Longitude, Latitude;
        public double Datum;
        public double TimeZone;
        public double TimeStart;
        public double Duration = 1.0;
        public double TimeStep = 3600.0;
        public List<Constituent> Tides = new List<Constituent>();

        /// <summary>
        /// The tide at the model time t (days since the base date), in the station's time zone:
        /// offset + sum of A cos(speed (24 t - TimeZone) - phase).
        /// </summary>
        public double Level(double t, double offset)
        {
            double hours = 24.0 * t - TimeZone;
            double level = offset;
            foreach (Constituent c in Tides)
                level += c.Amplitude * Math.Cos((c.Speed * hours - c.Phase) * Math.PI / 180.0);
            return level;
        }

        /// <summary>
        /// Predicts the tide from TimeStart over Duration at TimeStep: times are model days (the
        /// base date's day 0), levels are offset plus the constituents. The base date is where the
        /// constituents' phases are taken. No times are given when the step or duration is not
        /// positive.
        /// </summary>
        public void PredictTides(DateTime baseDate, ref double[] times, ref double[] levels, double offset)
        {
            times = null;
            levels = null;
            if (TimeStep <= 0 || Duration <= 0) return;
            double step = TimeStep / 86400.0;
            int n = (int)Math.Floor(Duration / step + 1e-9) + 1;
            times = new double[n];
            levels = new double[n];
            for (int i = 0; i < n; i++)
            {
                times[i] = TimeStart + i * step;
                levels[i] = Level(times[i], offset);
            }
        }

        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
