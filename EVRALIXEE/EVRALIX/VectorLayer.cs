/*
 * Supplies map tile sources and a triangulated elevation layer. The TileSource classes build tile
 * request addresses: TMSTileSource joins the base address from getBaseUrl with a path made of the
 * zoom and tile indices, subclasses fix the zoom limits, the extension and the order of the
 * indices, and Mapnik rotates its base address over a list of server entries on each call.
 * TinLayer collects Point3D objects, triangulates them with Triangle.NET in Update3D, and fills
 * the vertex, color, normal and index arrays that Draw renders in 3D by whichever path the GL
 * version allows. WriteToFile exports the mesh from the last successful Update3D, so it writes
 * nothing before a triangulation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using EVRALIX.Properties;

using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;

using TriangleNet;
using TriangleNet.Geometry;
using TriangleNet.Topology;
using TriangleNet.Meshing;
using EVRALIX.EE;

namespace EVRALIX
{
    //http://wiki.openstreetmap.org/wiki/Slippy_map_tilenames#Lon..2Flat._to_tile_numbers
    //    X and Y are the indices of the map tile, and zoom is the zoom level. The X and Y 
    //    indices increase when heading east and south respectively, starting from the origin 
    //    tile in the top left corner. Therefore the most north-westernly tile has the 
    //    coordinates (0, 0), and the most south-easternly tile for a zoom level 
    //    has (2zoom-1, 2zoom-1).

    public abstract class TileSource
    {
        protected TileSourceType m_id;
        protected string m_url;
        protected string m_name;
        protected string m_ext;
        /// <summary>
        /// Zero, the field default, means TileLayer's zoom limits apply (see MinZoom and MaxZoom).
        /// </summary>
        protected int m_minZoom;
        protected int m_maxZoom;
        /// <summary>
        /// -1 means the default size: TileSize maps any value of zero or below to
        /// OsmMercator.DEFAUL_TILE_SIZE.
        /// </summary>
        protected int m_tileSize;
        /// <summary>
        /// Kept apart from m_ext: m_ext is appended to tile paths, while m_fileExt is only exposed
        /// through FileExtension.
        /// </summary>
        protected string m_fileExt;
        public abstract string getTileUrl(int zoom, int tilex, int tiley);
        public abstract System.Drawing.Point latLonToXY(float lat, float lon, int zoom);
        public int TileSize
        {
            get
            {
                if (m_tileSize > 0)
                {
                    return m_tileSize;
                }
                else
                {
                    return OsmMercator.DEFAUL_TILE_SIZE;
                }
            }
            // Accepts -1, which restores the default, and any positive size; 0 or anything below
            // -1 throws, so -5 throws while -1 is stored.
            set
            {
                if (value == 0 || value < -1)
                {
                    throw new Exception(thistring.vscAihuw1P6hh + value.ToString());
                }
                m_tileSize = value;
            }
        }
        public int MinZoom
        {
            get
            {
                if (m_minZoom != 0)
                {
                    return m_minZoom;
                }
                else
                {
                    return TileLayer.MIN_ZOOM;
                }
            }
        }
        public int MaxZoom
        {
            get
            {
                if (m_maxZoom != 0)
                {
                    return m_maxZoom;
                }
                else
                {
                    return TileLayer.MAX_ZOOM;
                }
            }
        }
        public TileSourceType Id
        {
            get
            {
                return m_id;
            }
        }
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public string Extension
        {
            get
            {
                return m_ext;
            }
        }
        public string FileExtension
        {
            get
            {
                return m_fileExt;
            }
        }
        public string Url
        {
            get
            {
                return m_url;
            }
            set
            {
                m_url = value;
            }
        }
        /// <summary>
        /// Virtual so that a source can vary its base address per request; getTileUrl calls it once
        /// per tile, and Mapnik uses that call to rotate servers.
        /// </summary>
        public virtual string getBaseUrl()
        {
            return m_url;
        }
        /// <summary>
        /// Each TMSTileSource runs this parameterless constructor, so m_tileSize starts at -1 and
        /// m_fileExt starts empty.
        /// </summary>
        public TileSource()
        {
            m_tileSize = -1;
            m_fileExt = "";
        }
        public TileSource(string name, string baseUrl)
        {
            m_tileSize = -1;
            m_fileExt = "";
            m_name = name;
            m_url = baseUrl;
        }
        public override string ToString()
        {
            return m_name;
        }
    }

    public class TMSTileSource : TileSource
    {
        protected OsmMercator osmMercator;
        public TMSTileSource(string name, string baseUrl)
        {
            m_name = name;
            m_url = baseUrl;
            if (baseUrl != null && baseUrl.EndsWith(thistring.ZjtAdOS53QaC))
            {
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
            }
            // m_tileSize still holds -1 at this point, so the mercator helper gets the default
            // tile size.
            osmMercator = new OsmMercator(TileSize);
            m_ext = thistring.cHpEMLk2L54c;
        }
        public override string getTileUrl(int zoom, int tilex, int tiley)
        {
            return getBaseUrl() + getTilePath(zoom, tilex, tiley);
        }
        public virtual string getTilePath(int zoom, int tilex, int tiley)
        {
            // The path order is zoom, x, y, followed by Extension; EsriTileSource overrides this
            // with zoom, y, x and no extension.
            return thistring.NJmrAZVI1UFb + zoom.ToString() + thistring.ZjtAdOS53QaC + tilex.ToString() + thistring.pAdAwOjqiAiG + tiley.ToString() + Extension;
        }
        /// <summary>
        /// Projects through the static OsmMercator conversions at the given zoom and rounds each
        /// coordinate to the nearest integer.
        /// </summary>
        public override System.Drawing.Point latLonToXY(float lat, float lon, int zoom)
        {
            int x = (int)Math.Round(OsmMercator.lonToX(lon, zoom));
            int y = (int)Math.Round(Convert.ToSingle(OsmMercator.latToY(lat, zoom)));
            return new System.Drawing.Point(x,y);
        }
    }

    public abstract class OsmTileSource : TMSTileSource
    {
        public static string DEFAULT_OSM_ATTRIBUTION = thistring.VJdAIvoDiLxle9 + thistring.yeIMjZjJG87YuBIUusA;
        public OsmTileSource(string name, string baseUrl)
            : base(name, baseUrl)
        {
            // Replaces the zero defaults, so MinZoom and MaxZoom report 5 and 19 instead of
            // TileLayer's limits.
            m_minZoom = 5;
            m_maxZoom = 19;
        }
        public class Mapnik : OsmTileSource
        {
            public Mapnik() : base("OSM Carto", "") { m_id = TileSourceType.OSM_Carto; }
            private static string external_ref_server = thistring.NnLJDUMSvKkYX1;
            private static string[] serverLetters = new String[] { thistring.xBY6x3GgmU0vzuz, thistring.BrYqD2NiuDHczU0, thistring.dhnqDfgdagCju5csm5A };
            private int serverIdx = 0;
            /// <summary>
            /// m_url serves as a format string whose {0} item receives the current server entry.
            /// With three entries, serverIdx runs 0, 1, 2, 0, so three successive tiles go to three
            /// different entries. While Url is empty, as the constructor leaves it, the result is
            /// empty.
            /// </summary>
            public override string getBaseUrl()
            {
                string url = String.Format(m_url, serverLetters[serverIdx]);
                serverIdx = (serverIdx + 1) % serverLetters.Length;
                return url;
            }
        }

        // The tile server addresses of these sources are not in the program's files: set Url to
        // use one.
        public class TransportMap : OsmTileSource
        {
            public TransportMap() : base("OSM Transport", "") { m_id = TileSourceType.OSM_Transport; }
        }
    }

    public class EsriTileSource : TMSTileSource
    {
        public EsriTileSource(string name, string baseUrl)
            : base(name, baseUrl)
        {
            m_minZoom = 5;
            m_maxZoom = 19;
            // An empty m_ext keeps any extension out of the tile path; m_fileExt holds one for
            // FileExtension instead.
            m_ext = "";
            m_fileExt = thistring.hauk5yDjDCA;
        }
        /// <summary>
        /// The row (tiley) comes before the column (tilex), the reverse of
        /// TMSTileSource.getTilePath.
        /// </summary>
        public override string getTilePath(int zoom, int tilex, int tiley)
        {
            return thistring.Fmz4rv9ZYpM + zoom.ToString() + thistring.nVUUYVmWU0K + tiley.ToString() + thistring.Wyb1qJU4Cjg + tilex.ToString();
        }

        /// <summary>
        /// These presets differ only in name and Id, and each starts with an empty Url, so
        /// getTileUrl yields only the path until Url is set.
        /// </summary>
        public class Imagery : EsriTileSource
        {
            public Imagery() : base("ESRI Imagery", "") { m_id = TileSourceType.ESRI_Imagery; }
        }
        public class Ocean : EsriTileSource
        {
            public Ocean() : base("ESRI Ocean", "") { m_id = TileSourceType.ESRI_Ocean; }
        }
        public class Street : EsriTileSource
        {
            public Street() : base("ESRI Street", "") { m_id = TileSourceType.ESRI_Street; }
        }
        public class Terrain : EsriTileSource
        {
            public Terrain() : base("ESRI Terrain", "") { m_id = TileSourceType.ESRI_Terrain; }
        }
        public class Topo : EsriTileSource
        {
            public Topo() : base("ESRI Topo", "") { m_id = TileSourceType.ESRI_Topo; }
        }
    }

    //==============================================
    // Tin Layer class
    public class TinLayer : ScatterLayer
    {
        /// <summary>
        /// Set from the mesh by Update3D after each successful triangulation.
        /// </summary>
        protected int m_npoints;
        protected int m_ntriangles;
        protected int m_nedges;
        /// <summary>
        /// Mesh vertices and triangles from the last triangulation; both stay null until Update3D
        /// sees at least three points, which WriteToFile checks.
        /// </summary>
        protected List<Vertex> m_points;
        protected List<Triangle> m_triangles;

        /// <summary>
        /// The base receives false and m_isView3D is set afterwards; Update3D then loads any
        /// Point3D objects passed in data and triangulates them before the menu is built.
        /// </summary>
        public TinLayer(Viewer viewer, int id, bool isView3D = false, object data = null)
            : base(viewer, id, false)
        {
            m_type = LayerType.DEM;
            m_isView3D = isView3D;

            Update3D(viewer, 0, 0, data);

            InitContexMenu();
        }
        /// <summary>
        /// Grows m_bounds with each point, and Update3D later sets the color ramp limits from those
        /// bounds; points are only appended, never replaced.
        /// </summary>
        public void AddObject(Point3D pt)
        {
            m_objects.Add(pt);
                m_bounds.Add(pt.X, pt.Y, pt.Z);
        }
        public override void Draw(Viewer viewer)
        {
            bool hasColors = false;
            if (!m_visible)
            {
                return;
            }
            // The 2D view leaves drawing to ScatterLayer, and the mesh below is drawn only in 3D.
            if (viewer is View2D)     // 2D environment
            {
                base.Draw(viewer);
                return;
            }

            // Saving the client vertex array state keeps the draw helpers' array settings from
            // reaching later layers; PopClientAttrib restores it at the end.
            GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);

            // Wireframe forces lines on both faces, while filled mode gives the front and back
            // faces their own modes.
            if (m_wireframe)
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            } else
            {
                GL.PolygonMode(MaterialFace.Front, m_frontmode);
                GL.PolygonMode(MaterialFace.Back, m_backmode);
            }

            // Texturing needs a texture id above zero and a nonempty set of coordinates; the
            // texture is unbound and disabled again after drawing.
            bool hasTextures = (m_texId > 0) && m_texcoords != null && m_texcoords.Length > 0;
            if (hasTextures)
            {
                GL.Enable(EnableCap.Texture2D);
                GL.BindTexture(TextureTarget.Texture2D, m_texId);
            }
            // VersionGL is compared as an integer: 1500 or more uses buffer objects, 1100 to 1499
            // uses vertex arrays, and anything lower uses immediate mode. Update3D loads the VBO
            // under the same 1500 test.
            if (viewer.VersionGL >= 1500)
            {
                DrawVBO(viewer as View3D, PrimitiveType.Triangles, hasTextures, hasColors);
            }
            else if (viewer.VersionGL >= 1100)
            {
                DrawVertexArrays(viewer as View3D, PrimitiveType.Triangles, hasTextures, hasColors);
            }
            else
            {
                DrawImmediate(viewer as View3D, PrimitiveType.Triangles, hasTextures, hasColors);
            }
            if (hasTextures)
            {
                GL.BindTexture(TextureTarget.Texture2D, 0);
                GL.Disable(EnableCap.Texture2D);
            }
            GL.PopClientAttrib();
        }

        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            m_viewer = viewer;
            Color col;
            Vector3 pos;
            int npts;

            // Only a List<object> is read, and only its Point3D items are added. Repeated calls
            // append to m_objects, so the mesh is rebuilt from every point collected so far.
            if (data is List<object>)
            {
               foreach (object j in (List<object>)data)
                {
                    if (j is Point3D)
                    {
                        AddObject((Point3D)j);
                    }
                }
            }
            npts = m_objects.Count;
            TriangleNet.Geometry.Polygon polygon = new TriangleNet.Geometry.Polygon(npts);
            int j1, j2, j3;
            // j5 counts only Point3D items, so vertex IDs run without gaps even when m_objects
            // holds other types; objects [P, other, P] get IDs 0 and 1.
            int j5 = 0;
            for (int j = 0; j < npts; j++)
            {
                if (m_objects[j] is Point3D)
                { 
                    Point3D pt = (Point3D)m_objects[j];
                    var v = new Vertex(pt.X, pt.Y);
                    v.ID = j5++;
                    v.Z = pt.Z;
                    polygon.Add(v);
                }
            }
            // Fewer than three points cannot form a triangle, so returning here keeps the arrays
            // from any earlier build, or none at all.
            if (polygon.Count < 3)
            {
                return;
            }
            ConstraintOptions options = new ConstraintOptions();
            QualityOptions quality = new QualityOptions();
            Mesh mesh = polygon.Triangulate(options, quality);

            // Below, the results of GetVertexID index m_points and the per-vertex arrays directly.
            m_points = mesh.Vertices.ToList<Vertex>();
            m_triangles = mesh.Triangles.ToList<Triangle>();
            m_npoints = m_points.Count;
            m_ntriangles = m_triangles.Count;
            m_shading = ShadingStyle.NodeGradient;              // shading points triangles
            // Colors span the raw Z range held in m_bounds, not the scaled heights.
            m_colorramp.SetLimits((float)m_bounds.Min.Z, (float)m_bounds.Max.Z);
            ClearDisplayList();
            m_vertices = new Vector3[m_npoints];
            m_colors = new Vector4[m_npoints];
            m_normals = new Vector3[m_npoints];
            m_indices = new int[3 * m_ntriangles];
            for (int j = 0; j < m_npoints; j++)
            {
                Vertex pt = m_points[j];
                // Height is scaled and shifted before the transform: with m_zfactor 2, m_datum 10
                // and Z 5 the height passed is 20, while the color still uses Z 5.
                pos = viewer.Transform(pt.X, pt.Y, (float)(m_zfactor * pt.Z + m_datum));
                col = m_colorramp.Interpolate((float)pt.Z);
                m_vertices[j] = pos;
                m_colors[j] = Layer.Color2Vector4(col);
                // Starts at zero so that the triangle loop can accumulate normals.
                m_normals[j] = new Vector3(0,0,0);
            }
            for (int j = 0; j < m_ntriangles; j++)
            {
                Triangle t = m_triangles[j];
                j1 = t.GetVertexID(0);
                j2 = t.GetVertexID(1);
                j3 = t.GetVertexID(2);
                // Each triangle's normal, computed from unscaled coordinates, is added to all
                // three of its corners; normalizing afterwards gives each vertex the direction of
                // the sum over its triangles, for smooth shading.
                Vector3 n = Geometry.NormalVector(new double[] { m_points[j1].X, m_points[j1].Y, m_points[j1].Z},
                                                  new double[] { m_points[j2].X, m_points[j2].Y, m_points[j2].Z},
                                                  new double[] { m_points[j3].X, m_points[j3].Y, m_points[j3].Z});
                m_normals[j1] += n;
                m_normals[j2] += n;
                m_normals[j3] += n;
                // Three indices per triangle, so triangle 2 fills m_indices[6] through
                // m_indices[8].
                m_indices[3 * j] = j1;
                m_indices[3 * j + 1] = j2;
                m_indices[3 * j + 2] = j3;
            }
            for (int j = 0; j < m_npoints; j++)
            {
                m_normals[j].Normalize();
            }
            // Old buffers are dropped before any reload; m_vbo[0] then holds the index count, such
            // as 12 for four triangles.
            ClearVBO();
            if (m_viewer.VersionGL >= 1500)
            {
                LoadVBO();
            }
            m_vbo[0] = m_indices.Length;
        }
        public override ContextMenu InitContexMenu()
        {
            // Clearing first lets the menu be rebuilt without duplicate items.
            m_menu.MenuItems.Clear();

            m_menu.MenuItems.Add(new MenuItem(thistring.eWH, new EventHandler(ChangePropertiesClick)));

            m_menu.MenuItems.Add(new MenuItem(thistring.v8g0FFuKHVM, new EventHandler(ViewExtentClick)));
            m_menu.MenuItems.Add(new MenuItem(thistring.NJC8kk78pW3PL, new EventHandler(ExportObjectsClick)));

            m_menu.MenuItems.Add(thistring.ZZ4SJ0);
            m_menu.MenuItems.Add(new MenuItem(thistring.bZa6VMjf8TB8R, new EventHandler(RemoveLayerClick)));

            return m_menu;
        }
        private void ExportObjectsClick(object sender, EventArgs e)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.Filter = thistring.Mxe;
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            // Writes only when the user confirms a file name.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                WriteToFile(ofd.FileName);
            }
        }

        public override void WriteToFile(string fileName)
        {
            // With no mesh yet, this returns before any file is created.
            if (m_points == null || m_triangles == null)
            {
                return;
            }
            // The layout is a header with the application name and the point and triangle counts,
            // then one row per point (ID, X, Y, Z and any attributes), then one row per triangle
            // (its ID and three vertex IDs), then closing lines. A separator string is written
            // before every row except the first.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(fileName))
            {
                file.WriteLine(thistring.UTOT, CommonLib.AppName);
                file.WriteLine(thistring.YOxA0H7m54, m_points.Count);       // n. of points
                file.WriteLine(thistring.fOuqiD05XZ5yR, m_triangles.Count);
                file.WriteLine(thistring.c4Hmr3bMRa);
                for (int i = 0; i < m_points.Count; i++)
                {
                    Vertex v = m_points[i];
                    if (i > 0)
                    {
                        file.Write(thistring.EdRAHiL8tGEuTpg);
                    }
                    file.Write(thistring.n4R, v.ID, v.X, v.Y, v.Z);
                    if (v.Attributes != null && v.Attributes.Length > 0)
                    {
                        for (int j = 0; j < v.Attributes.Length; j++)
                        {
                            file.Write(thistring.TinAttributeFormat, v.Attributes[j]);
                        }
                    }
                    file.WriteLine(thistring.TinRowEnd);
                }
                file.WriteLine(thistring.RdQH37Iuci0GlxmbA);
                file.WriteLine(thistring.TinTrianglesHeader);
                for (int i = 0; i < m_triangles.Count; i++)
                {
                    Triangle t = m_triangles[i];
                    if (i > 0)
                    {
                        file.Write(thistring.EdRAHiL8tGEuTpg);
                    }
                    file.Write(thistring.cabQRMSgMF4sQd, t.ID);
                    for (int j = 0; j < 3; j++)
                    {
                        file.Write(thistring.KQD, t.GetVertexID(j));
                    }
                    file.WriteLine(thistring.TinRowEnd);
                }
                file.WriteLine(thistring.RsikBWbsioTHl7T);
                file.WriteLine(thistring.l6RTb5, thistring.vN5MzVobcKeqRuH); // note "End" - must follow the Edges
            }
        }
    }
}
