/*
 * Defines fixed reference ellipsoids. Each constructor assigns the semi-major axis a and the
 * inverse flattening rf, then derives flattening f = 1/rf and eccentricity squared e2 = (2 - f)f.
 * It calls Coefficients() last, once these values are set.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EVRALIX
{
    public class Clarke1866 : Ellipsoid
    {
        public Clarke1866() : base()
        {
            m_name = "Clarke 1866";
            m_a = 6378206.400;
            m_rf = 294.9786982;
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }
    }

    public class GRS80 : Ellipsoid
    {
        public GRS80() : base()
        {
            m_name = "GRS 80";
            m_a = 6378137.000;
            m_rf = 298.257222101;
            // For GRS 80, f is about 0.0033528107 and e2 = 2f - f squared is about 0.0066943800.
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }
    }

    public class India1830: Ellipsoid
    {
        public India1830() : base()
        {
            m_name = "India 1830";
            //https://proj4.org/resource/ellipsoids.html
            m_a = 6377276.345;
            m_rf = 300.8017;
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }
    }

    public class Krassovsky1940: Ellipsoid
    {
        public Krassovsky1940() : base()
        {
            m_name = "Krassovsky 1940";
            m_a = 6378245.000;
            m_rf = 298.3;
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }
    }
    public class Australian : Ellipsoid
    {
        public Australian() : base()
        {
            m_name = "Australian National Spheroid";
            m_a = 6378160.000;
            m_rf = 298.25;
            m_f = 1.0 / m_rf;
            m_e2 = (2.0 - m_f) * m_f;
            Coefficients();
        }
    }
}
