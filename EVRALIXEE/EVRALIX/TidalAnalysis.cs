using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EVRALIX
{
    /// <summary>
    /// Harmonic analysis of a water level series and the constituent files: a least-squares fit
    /// of a mean level and one cosine and sine term per constituent gives each constituent's
    /// amplitude and phase (degrees, against the series' time origin; times are in days), the
    /// form TideStation predicts with.
    /// </summary>
    public static class TidalAnalysis
    {
        /// <summary>
        /// Fits the constituents to the series' valid points and sets their amplitudes and phases;
        /// sigmaAs is the variance the fitted tide explains (the sum of A^2 / 2). With fewer points
        /// than unknowns nothing is fitted and sigmaAs is 0.
        /// </summary>
        public static double[] ComputeHarmonics(List<Constituent> tides, ChartSeries series, ref double sigmaAs)
        {
            sigmaAs = 0;
            var pts = Valid(series);
            int n = 1 + 2 * tides.Count;
            if (pts.Count < n) return null;

            // Normal equations of the least-squares fit: basis 1, cos(w t), sin(w t) per constituent.
            var a = new double[n, n + 1];
            var f = new double[n];
            foreach (var p in pts)
            {
                Basis(tides, p.Key, f);
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++) a[i, j] += f[i] * f[j];
                    a[i, n] += f[i] * p.Value;
                }
            }
            var x = Solve(a, n);
            if (x == null) return null;
            for (int k = 0; k < tides.Count; k++)
            {
                double c = x[1 + 2 * k], s = x[2 + 2 * k];
                tides[k].Amplitude = Math.Sqrt(c * c + s * s);
                double phase = Math.Atan2(s, c) * 180.0 / Math.PI;
                tides[k].Phase = phase < 0 ? phase + 360.0 : phase;
                sigmaAs += tides[k].Amplitude * tides[k].Amplitude / 2.0;
            }
            return x;
        }

        /// <summary>
        /// Compares the series with the fitted tide: percentEnergy is the share (in percent) of the
        /// series' variance that the tide explains. With a file name, the observed, predicted and
        /// residual levels are written there. Returns the root-mean-square residual.
        /// </summary>
        public static double ComputeError(List<Constituent> tides, ChartSeries series, string fileName, double sigmaAs, ref double percentEnergy)
        {
            var pts = Valid(series);
            percentEnergy = 0;
            if (pts.Count == 0) return 0;
            double mean = pts.Average(p => p.Value);
            double variance = pts.Average(p => (p.Value - mean) * (p.Value - mean));
            if (variance > 0) percentEnergy = 100.0 * sigmaAs / variance;

            // The tide is taken about the level that fits the series best (its mean residual).
            var station = new TideStation { Tides = tides, TimeZone = 0 };
            double level = pts.Average(p => p.Value - station.Level(p.Key, 0));
            double sum = 0;
            StreamWriter sw = string.IsNullOrEmpty(fileName) ? null : new StreamWriter(fileName);
            try
            {
                if (sw != null) sw.WriteLine("Time(days)\tObserved\tPredicted\tResidual");
                foreach (var p in pts)
                {
                    double predicted = station.Level(p.Key, level);
                    sum += (p.Value - predicted) * (p.Value - predicted);
                    if (sw != null) sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.000000}\t{1:0.0000}\t{2:0.0000}\t{3:0.0000}", p.Key, p.Value, predicted, p.Value - predicted));
                }
            }
            finally
            {
                if (sw != null) sw.Close();
            }
            return Math.Sqrt(sum / pts.Count);
        }

        /// <summary>Writes one station's constituents (name, longitude, latitude).</summary>
        public static void ExportToFile(List<Constituent> tides, string fileName, string name, double longitude, double latitude)
        {
            ExportToFile(new List<TideStation> { new TideStation { Name = name, Longitude = longitude, Latitude = latitude, Tides = tides } }, fileName);
        }

        /// <summary>
        /// Writes the stations: a "STATION" line (name, longitude, latitude, datum, time zone) and
        /// then a line per constituent (ID, name, speed, amplitude, phase).
        /// </summary>
        public static void ExportToFile(List<TideStation> stations, string fileName)
        {
            using (var sw = new StreamWriter(fileName))
            {
                sw.WriteLine("# Tidal constituents: STATION name|longitude|latitude|datum|time zone, then ID name speed(deg/h) amplitude phase(deg)");
                foreach (var st in stations)
                {
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "STATION {0}|{1}|{2}|{3}|{4}", st.Name, st.Longitude, st.Latitude, st.Datum, st.TimeZone));
                    foreach (var c in st.Tides)
                        sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.0000000} {3:0.000000} {4:0.0000}", c.ID, c.Name, c.Speed, c.Amplitude, c.Phase));
                }
            }
        }

        /// <summary>Reads the stations ExportToFile writes; constituent lines that do not read are skipped.</summary>
        public static List<TideStation> ImportFromFile(string fileName)
        {
            var stations = new List<TideStation>();
            TideStation st = null;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("STATION"))
                {
                    var items = line.Substring(7).Trim().Split('|');
                    st = new TideStation { Name = items[0] };
                    if (items.Length > 2)
                    {
                        double.TryParse(items[1], NumberStyles.Float, CultureInfo.InvariantCulture, out st.Longitude);
                        double.TryParse(items[2], NumberStyles.Float, CultureInfo.InvariantCulture, out st.Latitude);
                    }
                    if (items.Length > 3) double.TryParse(items[3], NumberStyles.Float, CultureInfo.InvariantCulture, out st.Datum);
                    if (items.Length > 4) double.TryParse(items[4], NumberStyles.Float, CultureInfo.InvariantCulture, out st.TimeZone);
                    stations.Add(st);
                    continue;
                }
                var v = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int id;
                double speed, amp, pha;
                if (st == null || v.Length < 5 || !int.TryParse(v[0], out id)
                    || !double.TryParse(v[2], NumberStyles.Float, CultureInfo.InvariantCulture, out speed)
                    || !double.TryParse(v[3], NumberStyles.Float, CultureInfo.InvariantCulture, out amp)
                    || !double.TryParse(v[4], NumberStyles.Float, CultureInfo.InvariantCulture, out pha))
                    continue;
                st.Tides.Add(new Constituent { ID = id, Name = v[1], Speed = speed, Amplitude = amp, Phase = pha });
            }
            return stations;
        }

        private static List<KeyValuePair<double, double>> Valid(ChartSeries series)
        {
            return series.Points.Where(p => !double.IsNaN(p.Y) && p.Y != series.InvalidFlag)
                .Select(p => new KeyValuePair<double, double>(p.X, p.Y)).ToList();
        }

        private static void Basis(List<Constituent> tides, double t, double[] f)
        {
            double hours = 24.0 * t;
            f[0] = 1.0;
            for (int k = 0; k < tides.Count; k++)
            {
                double w = tides[k].Speed * hours * Math.PI / 180.0;
                f[1 + 2 * k] = Math.Cos(w);
                f[2 + 2 * k] = Math.Sin(w);
            }
        }

        /// <summary>Gaussian elimination with partial pivoting of the n x (n+1) augmented matrix.</summary>
        private static double[] Solve(double[,] a, int n)
        {
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (Math.Abs(a[p, c]) < 1e-12) return null;
                for (int k = 0; k <= n; k++) { double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t; }
                for (int r = 0; r < n; r++)
                {
                    if (r == c) continue;
                    double m = a[r, c] / a[c, c];
                    for (int k = c; k <= n; k++) a[r, k] -= m * a[c, k];
                }
            }
            var x = new double[n];
            for (int i = 0; i < n; i++) x[i] = a[i, n] / a[i, i];
            return x;
        }
    }
}
