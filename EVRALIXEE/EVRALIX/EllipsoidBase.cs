using System;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
    /// <summary>
    /// The reference ellipsoid; the base one is WGS 84. Subclasses (Ellipsoid.cs) set a and the
    /// inverse flattening rf, derive f and e2, and then call Coefficients.
    /// </summary>
    public class Ellipsoid
    {
        protected string m_name;
        protected double m_a;
        protected double m_rf;
        protected double m_f;
        protected double m_e2;
        // Second eccentricity squared and the meridian arc series of the transverse Mercator.
        protected double m_ep2;
        protected double[] m_arc = new double[4];

        public string Name { get { return m_name; } }
        public double A { get { return m_a; } }
        public double F { get { return m_f; } }
        public double E2 { get { return m_e2; } }
        public double EP2 { get { return m_ep2; } }

        public Ellipsoid()
        {
            m_name = "WGS 84";
            m_a = 6378137.0;
            m_rf = 298.257223563;
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }

        /// <summary>
        /// Derived values that depend on e2; call after every change of a or e2.
        /// </summary>
        protected void Coefficients()
        {
            double e4 = m_e2 * m_e2, e6 = e4 * m_e2;
            m_ep2 = m_e2 / (1.0 - m_e2);
            m_arc[0] = 1.0 - m_e2 / 4.0 - 3.0 * e4 / 64.0 - 5.0 * e6 / 256.0;
            m_arc[1] = 3.0 * m_e2 / 8.0 + 3.0 * e4 / 32.0 + 45.0 * e6 / 1024.0;
            m_arc[2] = 15.0 * e4 / 256.0 + 45.0 * e6 / 1024.0;
            m_arc[3] = 35.0 * e6 / 3072.0;
        }

        /// <summary>
        /// Length of the meridian arc from the equator to latitude phi (radians).
        /// </summary>
        public double MeridianArc(double phi)
        {
            return m_a * (m_arc[0] * phi - m_arc[1] * Math.Sin(2 * phi) + m_arc[2] * Math.Sin(4 * phi) - m_arc[3] * Math.Sin(6 * phi));
        }

        /// <summary>
        /// Latitude (radians) whose meridian arc is m.
        /// </summary>
        public double FootpointLatitude(double m)
        {
            double mu = m / (m_a * m_arc[0]);
            double s = Math.Sqrt(1.0 - m_e2);
            double e1 = (1.0 - s) / (1.0 + s);
            double e12 = e1 * e1, e13 = e12 * e1, e14 = e13 * e1;
            return mu + (3.0 * e1 / 2.0 - 27.0 * e13 / 32.0) * Math.Sin(2 * mu)
                + (21.0 * e12 / 16.0 - 55.0 * e14 / 32.0) * Math.Sin(4 * mu)
                + (151.0 * e13 / 96.0) * Math.Sin(6 * mu)
                + (1097.0 * e14 / 512.0) * Math.Sin(8 * mu);
        }

        /// <summary>
        /// Geodetic longitude, latitude (degrees) and height to earth-centred Cartesian coordinates.
        /// </summary>
        public void ToCartesian(double lon, double lat, double h, out double x, out double y, out double z)
        {
            double phi = lat * Math.PI / 180.0, lam = lon * Math.PI / 180.0;
            double n = m_a / Math.Sqrt(1.0 - m_e2 * Math.Sin(phi) * Math.Sin(phi));
            x = (n + h) * Math.Cos(phi) * Math.Cos(lam);
            y = (n + h) * Math.Cos(phi) * Math.Sin(lam);
            z = (n * (1.0 - m_e2) + h) * Math.Sin(phi);
        }

        /// <summary>
        /// Earth-centred Cartesian coordinates to geodetic longitude, latitude (degrees) and height.
        /// </summary>
        public void ToGeodetic(double x, double y, double z, out double lon, out double lat, out double h)
        {
            double p = Math.Sqrt(x * x + y * y);
            double phi = Math.Atan2(z, p * (1.0 - m_e2));
            double n = m_a;
            for (int i = 0; i < 10; i++)
            {
                n = m_a / Math.Sqrt(1.0 - m_e2 * Math.Sin(phi) * Math.Sin(phi));
                double next = Math.Atan2(z + m_e2 * n * Math.Sin(phi), p);
                if (Math.Abs(next - phi) < 1e-14) { phi = next; break; }
                phi = next;
            }
            n = m_a / Math.Sqrt(1.0 - m_e2 * Math.Sin(phi) * Math.Sin(phi));
            h = Math.Abs(Math.Cos(phi)) > 1e-10 ? p / Math.Cos(phi) - n : Math.Abs(z) - n * (1.0 - m_e2);
            lon = Math.Atan2(y, x) * 180.0 / Math.PI;
            lat = phi * 180.0 / Math.PI;
        }

        public string ToWKT()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "SPHEROID[\"{0}\",{1},{2}]", m_name, m_a, m_rf);
        }

        public static Ellipsoid FromJSON(string json)
        {
            Ellipsoid ellipsoid = new Ellipsoid();
            JObject obj = JObject.Parse(json);
            if (obj.ContainsKey("name")) ellipsoid.m_name = (string)obj["name"];
            if (obj.ContainsKey("a")) ellipsoid.m_a = (double)obj["a"];
            if (obj.ContainsKey("rf")) ellipsoid.m_rf = (double)obj["rf"];
            ellipsoid.m_f = 1.0 / ellipsoid.m_rf;
            ellipsoid.m_e2 = (2.0 - ellipsoid.m_f) * ellipsoid.m_f;
            ellipsoid.Coefficients();
            return ellipsoid;
        }

        public JObject ToJSON()
        {
            return new JObject { ["name"] = m_name, ["a"] = m_a, ["rf"] = m_rf };
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
