/*
 * Holds a named shape as a list of point rings with a closed flag. Point containment is handed to
 * PointInPolygon.CrossingsTest, and ToJSON builds its text from each ring's own ToJSON output.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX {
    public class Polygon {
        public string Name;
        /// <summary>Pointer to overlay containing polygon</summary>
        public OverlayLayer Parent;
        protected List<PointCollection> m_rings;
        protected bool m_closed;
        protected int m_count;
        protected Bounds m_bounds;

        public List<PointCollection> Rings {
            get => m_rings;
            set => m_rings = value;
        }

        public Bounds Bounds {
            get => m_bounds;
        }

        public bool IsClosed {
            get => m_closed;
            set => m_closed = value;
        }

        /// <summary>
        /// The winding flag is passed through unchanged, so the test mode is chosen entirely inside
        /// CrossingsTest.
        /// </summary>
        public bool Contains(Point3D point, bool winding = false) {
            return PointInPolygon.CrossingsTest(point, this, winding);
        }

        public string ToJSON() {
            string cs = "";
            int n = m_rings.Count;
            // With no rings, cs stays empty, giving {"closed":false,"rings":[]} for a new polygon.
            if (n > 0) {
                string[] sa = new string[n];
                for (int i = 0; i < n; i++) {
                    sa[i] = m_rings[i].ToJSON();
                }
                cs = string.Join(",", sa);
            }
            return ("{\"closed\":" + (m_closed ? "true" : "false") + ",\"rings\":[" + cs + "]}");
        }
        /// <summary>
        /// m_closed keeps its default of false, so a new polygon starts open.
        /// </summary>
        public Polygon() {
            Name = string.Empty;
            m_rings = new List<PointCollection>();
            m_bounds = new Bounds();
        }
    }
}
