using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
    /// <summary>
    /// A transverse Mercator projection (UTM by default) on a datum (CoordSys). Project turns
    /// longitude/latitude in degrees into x/y in metres, Unproject does the reverse; BLH2WGS84 and
    /// WGS842BLH move geographic coordinates between this datum and WGS 84. Zones run from -60 to
    /// 60, negative in the southern hemisphere; zone 0 means no projection.
    /// </summary>
    public class Projection
    {
        protected int m_id;
        protected string m_name;
        protected CoordSys m_coordsys;
        protected int m_zone;
        protected double m_central;
        protected double m_scale;
        protected double m_x0;
        protected double m_y0;

        public Projection()
        {
            m_name = "UTM";
            m_coordsys = new CoordSys();
            m_scale = 0.9996;
            m_x0 = 500000.0;
            m_y0 = 0.0;
        }

        public Projection(CoordSys coordSys) : this()
        {
            if (coordSys != null) m_coordsys = coordSys;
        }

        public int ID { get { return m_id; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public CoordSys CoordSys { get { return m_coordsys; } set { if (value != null) m_coordsys = value; } }

        /// <summary>
        /// The UTM zone; setting it sets the central meridian and the false northing of the
        /// hemisphere.
        /// </summary>
        public int Zone
        {
            get { return m_zone; }
            set
            {
                m_zone = value;
                if (value == 0) return;
                m_central = CentralMeridian(value);
                m_scale = 0.9996;
                m_x0 = 500000.0;
                m_y0 = value < 0 ? 10000000.0 : 0.0;
            }
        }

        /// <summary>Central meridian in degrees.</summary>
        public double Meridian { get { return m_central; } set { m_central = value; } }
        public double ScaleFactor { get { return m_scale; } set { m_scale = value; } }
        public double FalseEasting { get { return m_x0; } set { m_x0 = value; } }
        public double FalseNorthing { get { return m_y0; } set { m_y0 = value; } }

        /// <summary>
        /// Central meridian (degrees) of a UTM zone, e.g. 105 for zone 48.
        /// </summary>
        public static double CentralMeridian(int zone)
        {
            return 6.0 * Math.Abs(zone) - 183.0;
        }

        /// <summary>
        /// UTM zone of a point in degrees, negative south of the equator.
        /// </summary>
        public static int UtmZone(double lon, double lat)
        {
            lon = lon - 360.0 * Math.Floor((lon + 180.0) / 360.0);
            int zone = Math.Min(60, (int)Math.Floor((lon + 180.0) / 6.0) + 1);
            return lat < 0 ? -zone : zone;
        }

        public void Project(double lon, double lat, out double x, out double y)
        {
            Ellipsoid el = m_coordsys.Ellipsoid;
            double phi = lat * Math.PI / 180.0;
            double dlam = (lon - m_central) * Math.PI / 180.0;
            double sin = Math.Sin(phi), cos = Math.Cos(phi), tan = Math.Tan(phi);
            double n = el.A / Math.Sqrt(1.0 - el.E2 * sin * sin);
            double t = tan * tan, c = el.EP2 * cos * cos, a = dlam * cos;
            double a2 = a * a, a3 = a2 * a, a4 = a3 * a, a5 = a4 * a, a6 = a5 * a;
            x = m_scale * n * (a + (1 - t + c) * a3 / 6.0 + (5 - 18 * t + t * t + 72 * c - 58 * el.EP2) * a5 / 120.0) + m_x0;
            y = m_scale * (el.MeridianArc(phi) + n * tan * (a2 / 2.0 + (5 - t + 9 * c + 4 * c * c) * a4 / 24.0
                + (61 - 58 * t + t * t + 600 * c - 330 * el.EP2) * a6 / 720.0)) + m_y0;
        }

        public void Unproject(double x, double y, out double lon, out double lat)
        {
            Ellipsoid el = m_coordsys.Ellipsoid;
            double phi1 = el.FootpointLatitude((y - m_y0) / m_scale);
            double sin = Math.Sin(phi1), cos = Math.Cos(phi1), tan = Math.Tan(phi1);
            double w = 1.0 - el.E2 * sin * sin;
            double n1 = el.A / Math.Sqrt(w), r1 = el.A * (1.0 - el.E2) / (w * Math.Sqrt(w));
            double t1 = tan * tan, c1 = el.EP2 * cos * cos;
            double d = (x - m_x0) / (n1 * m_scale);
            double d2 = d * d, d3 = d2 * d, d4 = d3 * d, d5 = d4 * d, d6 = d5 * d;
            double phi = phi1 - (n1 * tan / r1) * (d2 / 2.0 - (5 + 3 * t1 + 10 * c1 - 4 * c1 * c1 - 9 * el.EP2) * d4 / 24.0
                + (61 + 90 * t1 + 298 * c1 + 45 * t1 * t1 - 252 * el.EP2 - 3 * c1 * c1) * d6 / 720.0);
            double dlam = (d - (1 + 2 * t1 + c1) * d3 / 6.0 + (5 - 2 * c1 + 28 * t1 - 3 * c1 * c1 + 8 * el.EP2 + 24 * t1 * t1) * d5 / 120.0) / cos;
            lat = phi * 180.0 / Math.PI;
            lon = m_central + dlam * 180.0 / Math.PI;
        }

        /// <summary>
        /// Longitude, latitude (degrees) and height on this datum to the same on WGS 84.
        /// </summary>
        public void BLH2WGS84(double lon, double lat, double h, out double lonW, out double latW, out double hW)
        {
            double x, y, z, X, Y, Z;
            m_coordsys.Ellipsoid.ToCartesian(lon, lat, h, out x, out y, out z);
            m_coordsys.ToWGS84(x, y, z, out X, out Y, out Z);
            new Ellipsoid().ToGeodetic(X, Y, Z, out lonW, out latW, out hW);
        }

        /// <summary>
        /// Longitude, latitude (degrees) and height on WGS 84 to the same on this datum.
        /// </summary>
        public void WGS842BLH(double lonW, double latW, double hW, out double lon, out double lat, out double h)
        {
            double x, y, z, X, Y, Z;
            new Ellipsoid().ToCartesian(lonW, latW, hW, out X, out Y, out Z);
            m_coordsys.FromWGS84(X, Y, Z, out x, out y, out z);
            m_coordsys.Ellipsoid.ToGeodetic(x, y, z, out lon, out lat, out h);
        }

        /// <summary>
        /// The MapInfo CoordSys clause of this projection.
        /// </summary>
        public string MiCoordSys()
        {
            return m_coordsys.MiCoordSys(m_central, m_scale, m_x0, m_y0);
        }

        /// <summary>
        /// Writes the .prj file (WGS 84 / UTM zone) that goes with a GIS file.
        /// </summary>
        public static void WriteProjectionFile(string fileName, int zone)
        {
            string prj = Path.ChangeExtension(fileName, ".prj");
            string wkt = string.Format(CultureInfo.InvariantCulture,
                "PROJCS[\"WGS_1984_UTM_Zone_{0}{1}\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
                "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"]," +
                "PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",{2}],PARAMETER[\"Central_Meridian\",{3}]," +
                "PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]",
                Math.Abs(zone), zone < 0 ? "S" : "N", zone < 0 ? 10000000.0 : 0.0, CentralMeridian(zone));
            File.WriteAllText(prj, wkt);
        }

        public static Projection FromJSON(string json)
        {
            Projection p = new Projection();
            JObject obj = JObject.Parse(json);
            if (obj.ContainsKey("id")) p.m_id = (int)obj["id"];
            if (obj.ContainsKey("name")) p.m_name = (string)obj["name"];
            if (obj.ContainsKey("coordsys")) p.m_coordsys = CoordSys.FromJSON(obj["coordsys"].ToString());
            if (obj.ContainsKey("zone")) p.m_zone = (int)obj["zone"];
            if (obj.ContainsKey("central")) p.m_central = (double)obj["central"];
            if (obj.ContainsKey("scale")) p.m_scale = (double)obj["scale"];
            if (obj.ContainsKey("x0")) p.m_x0 = (double)obj["x0"];
            if (obj.ContainsKey("y0")) p.m_y0 = (double)obj["y0"];
            return p;
        }

        public JObject ToJSON()
        {
            return new JObject
            {
                ["id"] = m_id,
                ["name"] = m_name,
                ["coordsys"] = m_coordsys.ToJSON(),
                ["zone"] = m_zone,
                ["central"] = m_central,
                ["scale"] = m_scale,
                ["x0"] = m_x0,
                ["y0"] = m_y0
            };
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
