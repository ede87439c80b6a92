/*
 * Models geodetic datums as an ellipsoid plus seven Helmert parameters and converts x, y, z
 * coordinates to and from WGS84 with them. The parameters are three shifts, three rotations in
 * arc-seconds and a scale in parts per million. ToWGS84 and FromWGS84 turn the stored values into
 * radians and a multiplier, pack them into a seven-element array and pass it to Helmert. Datum
 * subclasses let the base constructor set defaults and then overwrite the protected fields.
 * FromJSON and ToJSON use the same keys, so a serialized system reads back into the same fields.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EVRALIX
{
    public class CoordSys
    {
        /// <summary>
        /// Written into the WKT AUTHORITY clause and the JSON "id" key; starts empty in every
        /// constructor.
        /// </summary>
        protected string m_id;
        protected string m_name;
        protected Ellipsoid m_ellipsoid;
        /// <summary>
        /// Shifts, rotations (arc-seconds) and scale (parts per million) toward WGS84; ToWGS84 and
        /// FromWGS84 read indices 0 to 2 of both arrays, so each must hold at least three values.
        /// </summary>
        protected double[] m_shift;
        protected double[] m_rotation;
        protected double m_scale;
        /// <summary>
        /// True by default; every datum subclass below sets it false. It is readable through
        /// IsWGS84 and settable only through JSON or a subclass.
        /// </summary>
        protected bool m_wgs84;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public Ellipsoid Ellipsoid
        {
            get { return m_ellipsoid; }
            set { m_ellipsoid = value; }
        }
        public bool IsWGS84 { get { return m_wgs84; } }

        /// <summary>
        /// m_scale stays 0, so with zero shift and rotation the transform uses k = 1 and returns
        /// its input unchanged.
        /// </summary>
        public CoordSys()
        {
            m_id = "";
            m_name = "None";
            m_shift = new double[3];
            m_rotation = new double[3];
            m_wgs84 = true;
            m_ellipsoid = new Ellipsoid();
        }
        public CoordSys(Ellipsoid ellipsoid)
        {
            m_id = "";
            m_name = "None";
            m_shift = new double[3];
            m_rotation = new double[3];
            m_wgs84 = true;
            m_ellipsoid = ellipsoid;
        }
        /// <summary>
        /// The "PLACE" name is replaced by the name argument below; the ellipsoid stays the default
        /// one.
        /// </summary>
        public CoordSys(string name, double dx, double dy, double dz, double rx, double ry, double rz, double k)
        {
            m_id = "";
            m_name = "PLACE";
            m_shift = new double[3];
            m_rotation = new double[3];
            m_wgs84 = true;
            m_ellipsoid = new Ellipsoid();

            m_name = name;
            m_shift[0] = dx;
            m_shift[1] = dy;
            m_shift[2] = dz;
            m_rotation[0] = rx;
            m_rotation[1] = ry;
            m_rotation[2] = rz;
            m_scale = k;
        }
        public void ToWGS84(double x, double y, double z, out double X, out double Y, out double Z)
        {
            // pi/648000 is radians per arc-second; scale is in ppm, so m_scale = 0.5 gives k =
            // 1.0000005.
            double s = Math.PI / 648000.0;
            double dx = m_shift[0];
            double dy = m_shift[1];
            double dz = m_shift[2];
            double rx = m_rotation[0] * s;
            double ry = m_rotation[1] * s;
            double rz = m_rotation[2] * s;
            double k = 1.0 + m_scale * 0.000001;

            // Layout Helmert expects: indices 0 to 2 are shifts, 3 to 5 rotations in radians, 6
            // the multiplier.
            double[] M = { dx, dy, dz, rx, ry, rz, k };
            Helmert(M, x, y, z, out X, out Y, out Z);
        }
        public void FromWGS84(double X, double Y, double Z, out double x, out double y, out double z)
        {
            // Reverses ToWGS84 by negating shifts and rotations and using 1 - scale ppm in place
            // of dividing by k, so it inverts only to first order in these small parameters.
            double s = Math.PI / 648000.0;
            double dx = -m_shift[0];
            double dy = -m_shift[1];
            double dz = -m_shift[2];
            double rx = -m_rotation[0] * s;
            double ry = -m_rotation[1] * s;
            double rz = -m_rotation[2] * s;
            double k = 1.0 - m_scale * 0.000001;

            double[] M = { dx, dy, dz, rx, ry, rz, k };
            Helmert(M, X, Y, Z, out x, out y, out z);
        }
        /// <summary>
        /// Small-angle seven-parameter transform: the point is rotated by a linearized rotation
        /// matrix, multiplied by M[6], then shifted. With NAD27 (shift -8, 160, 176, no rotation, k
        /// = 1), (x, y, z) becomes (x - 8, y + 160, z + 176).
        /// </summary>
        public void Helmert(double[] M, double x, double y, double z, out double X, out double Y, out double Z)
        {
            X = (M[6] * (x + M[5] * y - M[4] * z)) + M[0];
            Y = (M[6] * (-M[5] * x + y + M[3] * z)) + M[1];
            Z = (M[6] * (M[4] * x - M[3] * y + z)) + M[2];
        }
        public virtual string MiCoordSys(double meridian, double scale, double x0, double y0)
        {
            return string.Format("CoordSys Earth Projection 1, 157 Poly, 104, 0, 0.9996, 0, 500000, 0", meridian, scale, x0, y0);
        }

        public string ToWKT()
        {
            // (2pi)/360 is radians per degree for the UNIT clause; the prime meridian offset is
            // written as 0.
            return string.Format("GEOGCS[\"{0}\",{1},PRIMEM[\"Greenwich\",{2}],UNIT[\"degree\",{3}],AUTHORITY[\"EPSG\", \"{4}\"]]", m_name, m_ellipsoid.ToWKT(), 0.0, (2.0 * Math.PI) / 360, m_id);
        }

        public static CoordSys FromJSON(string json)
        {
            // Starts from default values and passes each current value as the third argument of
            // the JSON helpers. The ellipsoid is replaced only when an "ellipsoid" key is present.
            CoordSys coordSys = new CoordSys();
            JObject jobject = JObject.Parse(json);

            coordSys.m_id = JSON.ToStr(jobject, "id", coordSys.m_id);
            coordSys.m_name = JSON.ToStr(jobject, "name", coordSys.m_name);
            coordSys.m_scale = JSON.ToDbl(jobject, "scale", coordSys.m_scale);

            coordSys.m_shift = JSON.ToDbl(jobject, "shift", coordSys.m_shift);
            coordSys.m_rotation = JSON.ToDbl(jobject, "rotation", coordSys.m_rotation);
            if (jobject.ContainsKey("wgs84"))
                coordSys.m_wgs84 = (bool)jobject["wgs84"];

            if (jobject.ContainsKey("ellipsoid"))
            {
                // The nested object is turned back into text and parsed again by
                // Ellipsoid.FromJSON.
                coordSys.Ellipsoid = Ellipsoid.FromJSON(jobject["ellipsoid"].ToString());
            }
            return coordSys;
        }
        public JObject ToJSON()
        {
            // Keys match those FromJSON reads, with the ellipsoid nested as its own object.
            return new JObject
            {
                ["id"] = m_id,
                ["name"] = m_name,
                ["ellipsoid"] = m_ellipsoid.ToJSON(),
                ["scale"] = m_scale,
                ["shift"] = JSON.FromDbl(m_shift),
                ["rotation"] = JSON.FromDbl(m_rotation),
                ["wgs84"] = m_wgs84
            };
        }
        override public string ToString()
        {
            return m_name;
        }
    }

    public class NAD27 : CoordSys
    {
        /// <summary>
        /// Each datum subclass runs the base constructor first, then overwrites name, ellipsoid,
        /// shift and scale; rotations stay at zero unless set.
        /// </summary>
        public NAD27() : base()
        {
            m_name = "NAD27";
            m_ellipsoid = new Clarke1866();
            m_shift = new double[] { -8.0, 160.0, 176.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class NAD27A : CoordSys
    {
        public NAD27A() : base()
        {
            m_name = "NAD27(76)";
            m_ellipsoid = new Clarke1866();
            m_shift = new double[] { -9.0, 161.0, 179.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class NAD27B : CoordSys
    {
        public NAD27B() : base()
        {
            m_name = "NAD27(CGQ77)";
            m_ellipsoid = new Clarke1866();
            m_shift = new double[] { -8.0, 159.0, 175.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class NAD27D : CoordSys
    {
        public NAD27D() : base()
        {
            m_name = "NAD27(Cuba)";
            m_ellipsoid = new Clarke1866();
            m_shift = new double[] { -5.0, 135.0, 172.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class NAD83 : CoordSys
    {
        /// <summary>
        /// No shift is set, so the zero shift from the base constructor applies and ToWGS84 returns
        /// the input unchanged.
        /// </summary>
        public NAD83() : base()
        {
            m_name = "NAD83";
            m_ellipsoid = new GRS80();
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class AUG1966 : CoordSys
    {
        public AUG1966() : base()
        {
            m_name = "AGD66";
            m_ellipsoid = new Australian();
            m_shift = new double[] { -133.0, -48.0, 148.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class AUG1984 : CoordSys
    {
        public AUG1984() : base()
        {
            m_name = "AGD84";
            m_ellipsoid = new Australian();
            m_shift = new double[] { -134.0, -48.0, 149.0 };
            m_scale = 0.0;
            m_wgs84 = false;
        }
    }

    public class Indian1960 : CoordSys
    {
        public Indian1960() : base()
        {
            m_ellipsoid = new India1830();
            m_name = "Kalianpur 1962";
            m_shift = new double[]{198, 881, 317 };
            m_scale = 0;
            m_wgs84 = false;
        }
    }

    public class VN2000 : CoordSys
    {
        /// <summary>
        /// The only subclass here with nonzero rotation and scale; its ellipsoid stays the base
        /// default.
        /// </summary>
        public VN2000() : base()
        {
            m_name = "Abcd";
            m_shift = new double[] { -191.90441429, -39.30318279, -111.45032835 };
            m_rotation = new double[] { -0.00928836, 0.01975479, -0.00427372 };
            m_scale = 0.252906278;
            m_wgs84 = false;
        }
        /// <summary>
        /// Writes the seven datum parameters and then the four arguments into placeholders 0 to 10.
        /// </summary>
        public override string MiCoordSys(double meridian, double scale, double x0, double y0)
        {
            return string.Format("CoordSys Earth Projection 1, 157" +
          ", \"m\", {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}",
         m_shift[0], m_shift[1], m_shift[2], m_rotation[0], m_rotation[1], m_rotation[2], m_scale, meridian, scale, x0, y0);
        }
    }
}
