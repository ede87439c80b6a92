/*
 * Holds a digital elevation model as a float grid indexed [row, column] and fills it from several
 * grid file formats: ArcGIS and Surfer ASCII, Surfer 6 and 7 binary, a vertical-mapper binary, TB2
 * text and 16-bit GeoTIFF. The same grid can be written back out as ArcGIS, Surfer ASCII, TB2 or
 * XYZ text. A successful reader fills m_NX, m_NY, the X/Y extents, the Z range, m_data, m_bounds,
 * the color ramp limits and the six-element m_trans, then sets m_ready; shading, drawing, export
 * and selection read those fields afterwards. In 2D, Draw records colored cell quads or a smoothed
 * surface into a display list. In 3D, Update3D builds the vertex, color, normal and index arrays
 * that Draw3D renders as triangles, optionally replacing heights with a sink surface computed by
 * SinkDEM.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    public class DemLayer : RasterLayer
    {
        /// <summary>
        /// Marker for cells without data: -999 unless the ArcGIS reader takes a value from its
        /// header. Every test against it uses exact float equality, so a value that is only close
        /// to the marker counts as real data.
        /// </summary>
        protected float m_nodata;
        /// <summary>
        /// Set only by ReadGridVM, which uses it to decide whether the file is long enough for the
        /// header and for the grid block that follows.
        /// </summary>
        protected long m_fileSize;

        /// <summary>
        /// Header fields filled by ReadGridVM. Of these, only m_flags is tested later, to decide
        /// whether a trailing block of one byte per cell is skipped.
        /// </summary>
        protected char m_ver;
        /// <summary>
        /// m_NX is the column count and m_NY the row count; m_data, m_shade, m_sink and m_norm are
        /// all sized [m_NY, m_NX].
        /// </summary>
        protected int m_NX;
        protected int m_NY;
        protected String m_desc;
        protected String m_zunit;
        protected String m_coordsys;
        protected byte m_zunitid;
        protected byte m_flags;
        /// <summary>
        /// Extents in data coordinates. Most readers set Xmax to Xmin + NX*DX. The vertical-mapper
        /// and TB2 readers instead treat the extents as the first and last node, and derive the
        /// spacing by dividing by NX-1.
        /// </summary>
        protected double m_Xmin;
        protected double m_Xmax;
        protected double m_Ymin;
        protected double m_Ymax;
        /// <summary>
        /// Elevation range used for m_bounds and the color ramp limits. Readers that scan the
        /// values skip nodata cells; the Surfer readers copy the range from the file header.
        /// </summary>
        protected float m_Zmin;
        protected float m_Zmax;
        protected float m_minZ;
        /// <summary>
        /// Cell spacing as set by each reader; ComputeHillShade reads the spacing from m_trans
        /// rather than from these fields.
        /// </summary>
        protected double m_DX;
        protected double m_DY;

        protected float[,] m_data;      // Grid data values by row and column
        /// <summary>
        /// Allocated by ComputeHillShade. Interior values lie between 0 and 1 after clamping, and
        /// border cells hold NaN; GetBitmap scales ramp colors by this value.
        /// </summary>
        protected float[,] m_shade;     // surface intensity
        /// <summary>
        /// Filled by SinkDEM with one callback value per cell. Update3D uses a cell's value in
        /// place of m_data wherever it is not NaN and m_useSink is set.
        /// </summary>
        protected float[,] m_sink;      // sink DEM
        /// <summary>
        /// Each element is a three-float normal summed by ComputeNormals from the faces around that
        /// grid corner; DrawVertex passes it to GL.Normal3 unnormalized.
        /// </summary>
        protected float[,][] m_norm;    // vertex normals

        /// <summary>
        /// Exposed through IsVector and saved as ISVECTOR; when true, the readers call LoadTexture
        /// after loading a grid.
        /// </summary>
        protected bool m_raster = true;
        protected bool m_hillshade = true;
        /// <summary>
        /// Light direction in degrees for ComputeHillShade: compass azimuth and altitude above the
        /// horizon. ReadGridVM overwrites both from the file header.
        /// </summary>
        protected float m_azimuth = 315f;
        protected float m_angle = 45f;
        protected float m_zfactor = 1f;     // Z factor
        protected float m_datum = 0f;       // datum
        /// <summary>
        /// Update3D places a sink vertex at m_sinkScale * z + m_sinkShift, so with the defaults a
        /// sink value of 10 is drawn at 13. Colors still come from the unscaled z.
        /// </summary>
        protected float m_sinkScale = 1.5f;
        protected float m_sinkShift = -2f;
        /// <summary>
        /// Callback used by the parameterless SinkDEM; it comes from the constructor's data
        /// argument.
        /// </summary>
        protected Func<double, double, float> m_sinkFunc = null;
        /// <summary>
        /// Read from the vertical-mapper header; no other method in this class reads them.
        /// </summary>
        protected byte m_contrast = 0x0;
        protected byte m_brightness = 0xff;

        /// <summary>
        /// Set to true only by SinkDEM after the whole sink grid has been filled, or restored from
        /// the INI file.
        /// </summary>
        protected bool m_useSink = false;
        /// <summary>
        /// When true, grid row r is placed at the Y of row NY-1-r. This applies in SinkDEM,
        /// Update3D, XYZ, UpdateTexture, SelectByPoint, HoleBoundary and ExportXYZ. ReadGridTB2
        /// turns it on.
        /// </summary>
        protected bool m_flipY = false;

        /// <summary>
        /// Draw3D textures the mesh only when this is set and UpdateTexture has supplied a texture
        /// id and coordinates. ReadIniFile loads m_fileOverlay as a raster when both are present.
        /// </summary>
        protected bool m_useOverlay = false;
        protected string m_fileOverlay = "";

        /// <summary>
        /// Polylines that TestHoleClick writes to a text file. That method does nothing while the
        /// list is null or empty.
        /// </summary>
        private List<Polyline3D> boundaries = null;

        /// <summary>
        /// Raised by the "Sink DEM" menu item through SinkDemClick, with this layer as the sender.
        /// </summary>
        public EventHandler OnSink;
        public int NX { get { return m_NX; } }
        public int NY { get { return m_NY; } }
        public double DX { get { return m_DX; } }
        public double DY { get { return m_DY; } }

        public double Xmin { get { return m_Xmin; } }
        public double Xmax { get { return m_Xmax; } }
        public double Ymin { get { return m_Ymin; } }
        public double Ymax { get { return m_Ymax; } }
        public float Zmin { get { return m_Zmin; } }
        public float Zmax { get { return m_Zmax; } }

        /// <summary>
        /// These setters only store the value. Shading changes only after ComputeHillShade runs
        /// again, and scaling changes only after Update3D rebuilds the mesh.
        /// </summary>
        public float Azimuth { get { return m_azimuth; } set { m_azimuth = value; } }
        public float Zenith { get { return m_angle; } set { m_angle = value; } }
        public float Factor { get { return m_zfactor; } set { m_zfactor = value; } }
        public float Datum { get { return m_datum; } set { m_datum = value; } }
        public float SinkFactor { get { return m_sinkScale; } set { m_sinkScale = value; } }
        public float SinkOffset { get { return m_sinkShift; } set { m_sinkShift = value; } }
        public bool UseSink { get { return m_useSink; } set { m_useSink = value; } }
        public bool UseOverlay { get { return m_useOverlay; } set { m_useOverlay = value; } }
        public bool FlipY { get { return m_flipY; } set { m_flipY = value; } }
        public string FileOverlay { get { return m_fileOverlay; } set { m_fileOverlay = value; } }

        /// <summary>
        /// The getter returns m_raster. On a real change, the setter calls LoadTexture when
        /// switching on with no texture yet (m_texId &lt; 0) and resets m_list to -1.
        /// </summary>
        public bool IsVector
        {
            get { return m_raster; }
            set {
                if (m_raster != value)
                {
                    m_raster = value;
                    if (m_raster && m_texId < 0)
                    {
                        LoadTexture();
                    }
                    m_list = -1;
                }//
            }
        }//

        /// <summary>
        /// On a real change, stores the flag, calls LoadTexture and resets m_list to -1. Setting
        /// the current value again does nothing.
        /// </summary>
        public bool IsShadedRelief
        {
            get { return m_hillshade; }
            set {
                if (m_hillshade != value)
                {
                    m_hillshade = value;
                    LoadTexture();
                    m_list = -1;
                }//
            }
        }//

        //  ---------------------------------------------------
        public DemLayer(Viewer viewer, int id, bool isView3D = false, object data = null)
            :base(viewer, id)
        {
            // Starts with a -999 nodata marker and the DEM layer type. The data argument becomes
            // the sink callback only when it is a Func<double, double, float>; any other object is
            // ignored.
            m_nodata = -999f;
            m_minZ = float.NaN;
            m_type = LayerType.DEM;
            // The concrete file formats this layer accepts; each one has a matching reader below.
            m_formats = new LayerType[] {
                LayerType.DEM_ArcGIS_Ascii, LayerType.DEM_Surfer_Ascii, LayerType.DEM_Surfer_6, LayerType.DEM_Surfer_7,
                LayerType.DEM_VerticalMapper, LayerType.DEM_TB2
            };

            if (data is Func<double, double, float>)
            {
                m_sinkFunc = (Func<double, double, float>)data;
            }
            m_isView3D = isView3D;
            // Back faces are drawn as outlines by Draw3D unless wireframe mode overrides both
            // faces.
            m_backmode = PolygonMode.Line;

            // Must come after m_isView3D is set, because the menu leaves out "zoom extent" in 3D
            // views.
            InitContexMenu();
        }//

        //  ---------------------------------------------------
        public void ConvertHeight(float scale, float offset)
        {
            // Applies z' = scale * z + offset to every cell not equal to m_nodata, then to Zmin
            // and Zmax. For example, scale 0.3048 and offset 0 turn 100 into 30.48. A negative
            // scale leaves Zmin above Zmax. m_bounds and the color ramp limits are not changed
            // here.
            for (var r = 0; r < m_NY; r++)
            {
                for (var c = 0; c < m_NX; c++)
                {
                    if (m_data[r, c] != m_nodata)
                        m_data[r, c] = scale * m_data[r, c] + offset;
                }
            }
            m_Zmax = scale * m_Zmax + offset;
            m_Zmin = scale * m_Zmin + offset;
            ReDraw();
        }//

        /// <summary>
        /// Reverses the row order by swapping row r with row NY-1-r for the first NY/2 rows; with
        /// an odd NY the middle row stays put. Array.Copy addresses multidimensional arrays as flat
        /// row-major storage, so row*NX is the start of a row, and temp only needs NX elements.
        /// </summary>
        public void FlipNorthSouth()
        {
            float[,] temp = new float[m_NX, 1];
            for (int row = 0; row < m_NY / 2; row++)
            {
                int row1 = m_NY - row - 1;
                Array.Copy(m_data, row * m_NX, temp, 0, m_NX);
                Array.Copy(m_data, row1 * m_NX, m_data, row * m_NX, m_NX);
                Array.Copy(temp, 0, m_data, row1 * m_NX, m_NX);
            }

            ReDraw();
        }

        //  ---------------------------------------------------
        public bool SinkDEM(Func<double, double, float> func)
        {
            // Clears the flag first, so a null callback, or an exception thrown by the callback,
            // leaves the sink switched off.
            m_useSink = false;
            if (func == null)
            {
                return m_useSink;
            }
            double x, y;
            // Samples the callback at each cell's lower-left position. With Xmin 0, Xmax 100 and
            // NX 10, dx is 10 and columns are sampled at x = 0, 10, …, 90.
            double dx = (m_Xmax - m_Xmin) / m_NX;
            double dy = (m_Ymax - m_Ymin) / m_NY;
            m_sink = new float[m_NY, m_NX];
            for (var r = 0; r < m_NY; r++)
            {
                // Uses the same row-to-Y mapping as Update3D, so that sink values line up with the
                // mesh vertices.
                var r1 = (m_flipY) ? m_NY - 1 - r : r;
                y = m_Ymin + r1 * dy;
                for (var c = 0; c < m_NX; c++)
                {
                    x = m_Xmin + c * dx;
                    m_sink[r, c] = func(x, y);
                }
            }
            // Only now, with every cell filled, does Update3D start using m_sink.
            m_useSink = true;
            ReDraw();
            return m_useSink;
        }//

        /// <summary>
        /// Does nothing when no callback was passed to the constructor.
        /// </summary>
        public void SinkDEM()
        {
            if (m_sinkFunc != null)
            {
                SinkDEM(m_sinkFunc);
            }
        }

        //  ---------------------------------------------------
        public void ComputeHillShade()
        {
            // Needs at least a 3 by 3 grid to produce shaded cells. Spacing comes from m_trans[0]
            // and m_trans[3], with the sign of the Y spacing dropped, so m_trans must already be
            // set by a reader.
            if (m_NX > 0 && m_NY > 0)
            {
                double dx = m_trans[0];
                double dy = m_trans[3];
                if (dy < 0) dy = -dy;
                // Converts the compass azimuth to a math angle measured counter-clockwise from
                // east (450 − azimuth, wrapped into 0..360), then to radians. The default 315
                // gives 135.
                double a = 360f - m_azimuth + 90f;
                if (a >= 360.0) a = a - 360.0;
                double theta = a * 0.0174532925199433;
                // Zenith angle is 90 minus the altitude. The default altitude of 45 gives a zenith
                // of 45 degrees.
                double phi = (90.0f - m_angle) * 0.0174532925199433;
                double cPhi = Math.Cos(phi);
                double sPhi = Math.Sin(phi);
                m_shade = new float[m_NY, m_NX];

                // Runs in parallel over the interior rows 1..NY-2. Each iteration writes only its
                // own m_shade row and only reads m_data, so no locking is needed.
                System.Threading.Tasks.Parallel.For(1, m_NY - 1, i =>
                {
                    double dzdx, dzdy, tanslope, ae;
                    for (int j = 1; j < m_NX - 1; j++)
                    {
                        // dzdx takes row i+1 minus row i−1, and dzdy takes column j−1 minus column
                        // j+1. Each uses 1-2-1 weights across the other axis and is divided by 8
                        // times the spacing.
                        dzdx = ((m_data[i + 1, j + 1] + 2 * m_data[i + 1, j] + m_data[i + 1, j - 1])
                                - (m_data[i - 1, j + 1] + 2 * m_data[i - 1, j] + m_data[i - 1, j - 1])) / (8.0 * dx);
                        dzdy = ((m_data[i - 1, j - 1] + 2 * m_data[i, j - 1] + m_data[i + 1, j - 1])
                                - (m_data[i - 1, j + 1] + 2 * m_data[i, j + 1] + m_data[i + 1, j + 1])) / (8.0 * dy);

                        // Aspect comes from atan2 and is wrapped into 0..2π. When dzdx is zero,
                        // the sign of dzdy picks π/2 or 3π/2, and a flat cell gets 0.
                        if (dzdx != 0)
                        {
                            ae = Math.Atan2(dzdy, -dzdx);
                            if (ae < 0)
                                ae = ae + 2.0 * Math.PI;
                        }
                        else
                        {
                            if (dzdy > 0)
                                ae = Math.PI / 2.0;
                            else
                            if (dzdy < 0)
                                ae = 3.0 * Math.PI / 2.0;
                            else
                                ae = 0.0;
                        }

                        // Slope angle is atan(zfactor × gradient magnitude), so a larger Z factor
                        // makes the relief look steeper.
                        tanslope = Math.Sqrt(dzdx * dzdx + dzdy * dzdy);
                        tanslope = Math.Atan(m_zfactor * tanslope);

                        // Lambert-style illumination: cos(zenith)·cos(slope) +
                        // sin(zenith)·sin(slope)·cos(azimuth − aspect). A flat cell with the
                        // default 45-degree zenith gets cos 45° ≈ 0.707. Negative results, for
                        // faces turned away from the light, clamp to 0.
                        m_shade[i, j] = (float)(cPhi * Math.Cos(tanslope) + sPhi * Math.Sin(tanslope) * Math.Cos(theta - ae));
                        if (m_shade[i, j] < 0)
                            m_shade[i, j] = 0f;
                    }//
                });

                // The one-cell border has no full 3 by 3 neighbourhood, so it is marked NaN;
                // GetBitmap then shows the plain ramp color there.
                for (int j = 0; j < m_NX; j++)
                {
                    m_shade[0, j] = float.NaN;
                    m_shade[m_NY - 1, j] = float.NaN;
                }
                for (int i = 0; i < m_NY; i++)
                {
                    m_shade[i, 0] = float.NaN;
                    m_shade[i, m_NX - 1] = float.NaN;
                }
            }
        }//

        //  ---------------------------------------------------
        public Bitmap GetBitmap()
        {
            // Returns null for an empty grid. When m_hillshade is true, m_shade must already
            // exist, because it is read for every pixel.
            Bitmap bmp = null;
            if (m_NX > 0 && m_NY > 0)
            {
                float value;
                byte red, green, blue;
                Color color = Color.White;
                bmp = new Bitmap(m_NX, m_NY);
                for (int r = 0; r < m_NY; r++)
                {
                    // Writes row r to bitmap row NY-1-r, so grid row 0 ends up at the bottom of
                    // the image.
                    int r1 = m_NY - r - 1;
                    for (int c = 0; c < m_NX; c++)
                    {
                        value = m_data[r, c];
                        color = m_colorramp.Interpolate(value);

                        if (m_hillshade && !float.IsNaN(m_shade[r, c]))
                        {
                            // Scales each channel by an intensity between 0 and 1 and keeps the
                            // ramp's alpha. Intensity 0.5 on (200, 100, 50) gives (100, 50, 25).
                            red = (byte)(m_shade[r, c] * color.R);
                            green = (byte)(m_shade[r, c] * color.G);
                            blue = (byte)(m_shade[r, c] * color.B);
                        }
                        else
                        {
                            red = color.R;
                            green = color.G;
                            blue = color.B;
                        }

                        bmp.SetPixel(c, r1, Color.FromArgb(color.A, red, green, blue));
                    }
                }
            }
            return bmp;
        }//

        /// <summary>
        /// Returns 1, meaning unshaded, for positions outside the grid or before ComputeHillShade
        /// has run. Border cells return NaN.
        /// </summary>
        public float GetIntensity(int row, int col)
        {
            if (m_shade != null && row >= 0 && row <= m_NY - 1 && col >= 0 && col <= m_NX - 1)
                return m_shade[row, col];
            else return 1;
        }

        /// <summary>
        /// Nodata cells become fully transparent; every other value is passed to the color ramp,
        /// which uses the limits set by the reader.
        /// </summary>
        public Color GetColor(float value)
        {
            if (value == m_nodata)
            {
                return Color.Transparent;
            }
            else
            {
                return m_colorramp.Interpolate(value);
            }
        }//

        /// <summary>
        /// Works on grid corners, not cells: i runs 0..NY and j runs 0..NX. x and y come from
        /// m_bounds. z is the mean of up to four surrounding cells that exist and are not nodata,
        /// or NaN if none qualify. Corner (0, 0) touches only cell [0, 0]; an interior corner
        /// averages cells [i, j], [i, j−1], [i−1, j] and [i−1, j−1].
        /// </summary>
        public float[] VertexCoords(int i, int j)
        {
            float x0 = (float)(m_bounds.Min.X + j * m_bounds.SizeX / m_NX);
            float y0 = (float)(m_bounds.Min.Y + i * m_bounds.SizeY / m_NY);
            float z0 = 0;
            int k = 0;
            if (i < m_NY && j < m_NX && m_data[i, j] != m_nodata)
            {
                z0 += m_data[i, j]; k++;
            }
            if (i < m_NY && j > 0 && m_data[i, j - 1] != m_nodata)
            {
                z0 += m_data[i, j - 1];
                k++;
            }
            if (i > 0 && j < m_NX && m_data[i - 1, j] != m_nodata)
            {
                z0 += m_data[i - 1, j];
                k++;
            }
            if (i > 0 & j > 0 && m_data[i - 1, j - 1] != m_nodata)
            {
                z0 += m_data[i - 1, j - 1];
                k++;
            }
            if (k > 0) z0 /= k; else z0 = float.NaN;
            return new float[] { x0, y0, z0 };
        }//

        public void ComputeNormals()
        {
            // Reuses an existing array, but gives every element a fresh zero vector, so sums from
            // an earlier call do not carry over.
            m_norm = (m_norm != null) ? m_norm : new float[m_NY, m_NX][];
            for (int i = 0; i < m_NY; i++)
            {
                for (int j = 0; j < m_NX; j++)
                {
                    m_norm[i, j] = new float[3];
                }
            }
            // For each quad between corners (i, j) and (i+1, j+1), one face normal from three
            // corners is added to all four. Neighbouring rows on different threads share corners,
            // so the adds are done under a lock on m_norm.
            System.Threading.Tasks.Parallel.For(0, m_NY - 1, i =>
            {
                float[][] coords = new float[4][];
                for (int j = 0; j < m_NX - 1; j++)
                {
                    coords[0] = VertexCoords(i, j);
                    coords[1] = VertexCoords(i + 1, j);
                    coords[2] = VertexCoords(i + 1, j + 1);
                    coords[3] = VertexCoords(i, j + 1);

                    var n = Geometry.NormalVector(coords[2], coords[1], coords[0]);
                    lock (m_norm)
                    for (int k = 0; k < 3; k++)
                    {
                        m_norm[i, j][k] += n[k];
                        m_norm[i + 1, j][k] += n[k];
                        m_norm[i + 1, j + 1][k] += n[k];
                        m_norm[i, j + 1][k] += n[k];
                    }
                }
            });

            // The last column never gets a quad of its own to its right, so it copies the sums
            // from column NX-2. This needs NX of at least 2.
            System.Threading.Tasks.Parallel.For(0, m_NY, i =>
            {
                m_norm[i, m_NX - 1][0] = m_norm[i, m_NX - 2][0];
                m_norm[i, m_NX - 1][1] = m_norm[i, m_NX - 2][1];
                m_norm[i, m_NX - 1][2] = m_norm[i, m_NX - 2][2];
            });
        }//

        public override void Draw(Viewer viewer)
        {
            // Rebuilds only while m_gl_id is negative. During animation the geometry is drawn
            // directly instead of being recorded, and CallDisplayList runs on every call either
            // way.
            if (m_gl_id < 0)
            {
                if (!viewer.IsAnimate)
                {
                    BeginDisplayList();
                }

                // The smooth path needs fresh normals before DrawSurface, because DrawVertex reads
                // m_norm. The flat path uses DrawShade and needs no normals.
                if (m_smooth)
                {
                    ComputeNormals();
                    DrawSurface(1, 1);
                }
                else
                {
                    DrawShade();
                }

                if (!viewer.IsAnimate)
                {
                    EndDisplayList();
                }//
            }
            CallDisplayList();
        }//

        /// <summary>
        /// Draws each cell as a flat 2D quad colored by its value, with one GL.Begin/End pair per
        /// row; nodata cells get the transparent color. Cell size is the m_bounds extent divided by
        /// the cell counts.
        /// </summary>
        public void DrawShade()
        {
            double x0, x1, y0, y1;
            double dx = m_bounds.SizeX / m_NX;
            double dy = m_bounds.SizeY / m_NY;
            for (int i = 0; i < m_NY; i++)
            {
                y0 = m_bounds.Min.Y + i * dy;
                y1 = y0 + dy;
                GL.Begin(PrimitiveType.Quads);
                {
                    for (int j = 0; j < m_NX; j++)
                    {
                        x0 = m_bounds.Min.X + j * dx;
                        x1 = x0 + dx;
                        GL.Color3(GetColor(m_data[i, j]));
                        GL.Vertex2(x0, y1);
                        GL.Vertex2(x0, y0);
                        GL.Vertex2(x1, y0);
                        GL.Vertex2(x1, y1);
                    }//
                }
                GL.End();
            }//
        }//

        /// <summary>
        /// Needs ComputeNormals to have run. The color comes from the averaged corner height, so a
        /// corner with no valid neighbours passes NaN to the ramp.
        /// </summary>
        public void DrawVertex(int i, int j)
        {
            var pt = VertexCoords(i, j);
            GL.Color3(GetColor(pt[2]));
            GL.Normal3(m_norm[i, j]);
            GL.Vertex3(pt);
        }//

        //  ---------------------------------------------------
        public void DrawSurface(int stepX, int stepY)
        {
            // Subsamples the corners by the given steps. With NX 10 and stepX 2, nx is 5 and quads
            // span corner columns 0-2, 2-4, 4-6 and 6-8. With steps of 1, corners run 0..NX-1, so
            // the last row and column of corners returned by VertexCoords are not drawn.
            int i, j, k;
            int nx = (m_NX - 1) / stepX + 1;
            int ny = (m_NY - 1) / stepY + 1;
            GL.Begin(PrimitiveType.Quads);
            for (i = 0; i < ny - 1; i++)
            {
                k = i * stepY;
                for (j = 0; j < nx - 1; j++)
                {
                    var j1 = j * stepX;
                    DrawVertex(k, j1);
                    DrawVertex(k, j1 + stepX);
                    DrawVertex(k + stepY, j1 + stepX);
                    DrawVertex(k + stepY, j1);
                }//
            }
            GL.End();
        }//

        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            // Keeps the viewer so that a later UpdateTexture can check the GL version.
            m_viewer = viewer;
            float x, y, z;
            double dx = (m_Xmax - m_Xmin) / m_NX;
            double dy = (m_Ymax - m_Ymin) / m_NY;
            // One vertex per cell, stored at flat index r * NX + c; the same layout is used by
            // CalcNormals, the index list and UpdateTexture.
            m_vertices = new Vector3[m_NX * m_NY];
            m_colors = new Vector4[m_NX * m_NY];
            m_normals = new Vector3[m_NX * m_NY];

            Color clr;
            Vector3 pt;
            var used = new bool[m_NX * m_NY];
            for (int r = 0; r < m_NY; r++)
            {
                var r1 = (m_flipY) ? m_NY - 1 - r : r;
                y = (float)(m_Ymin + r1 * dy);
                for (int c = 0; c < m_NX; c++)
                {
                    x = (float)(m_Xmin + c * dx);
                    // A sink value replaces the grid height only where it is not NaN, so the
                    // callback can leave parts of the surface at their original height.
                    if (m_useSink && m_sink != null && !float.IsNaN(m_sink[r, c]))
                    {
                        z = m_sink[r, c];
                        pt = viewer.Transform(x, y, m_sinkScale * z + m_sinkShift);
                        clr = GetColor(z);
                    }
                    else
                    {
                        z = m_data[r, c];
                        // The surface height is Z factor × z + datum before the viewer transform.
                        // With factor 2 and datum 100, a cell at 50 is placed at 200.
                        pt = viewer.Transform(x, y, m_zfactor * z + m_datum);
                        clr = GetColor(z);
                    }//
                    m_vertices[r * m_NX + c] = pt;
                    m_colors[r * m_NX + c] = Layer.Color2Vector4(clr);
                    m_normals[r * m_NX + c] = new Vector3();
                }//
            }
            // Splits each grid square into two triangles along the diagonal with the smaller
            // height difference, judged from m_data even when the sink is shown. With corners (r,
            // c)=0, (r+1, c+1)=10, (r+1, c)=5 and (r, c+1)=4, 10 is larger than 1, so the split
            // uses the (r+1, c)–(r, c+1) diagonal.
            List<int> indices = new List<int>();
            for (int r = 0; r < m_NY - 1; r++)
            {
                for (int c = 0; c < m_NX - 1; c++)
                {
                    var j = 6 * (r * (m_NX - 1) + c);
                    if (Math.Abs(m_data[r + 1, c + 1] - m_data[r, c]) > Math.Abs(m_data[r + 1, c] - m_data[r, c + 1]))
                    {
                        // With flipY, rows run the other way in Y, so the vertex order is reversed
                        // to keep the same winding and facing.
                        if (m_flipY)
                        {
                            CalcNormals(r, c, r + 1, c, r, c + 1, ref m_normals, ref indices, ref j, used);
                            CalcNormals(r, c + 1, r + 1, c, r + 1, c + 1, ref m_normals, ref indices, ref j, used);
                        }
                        else
                        {
                            CalcNormals(r, c + 1, r + 1, c, r, c, ref m_normals, ref indices, ref j, used);
                            CalcNormals(r + 1, c + 1, r + 1, c, r, c + 1, ref m_normals, ref indices, ref j, used);
                        }
                    }
                    else
                    {
                        if (m_flipY)
                        {
                            CalcNormals(r, c, r + 1, c, r + 1, c + 1, ref m_normals, ref indices, ref j, used);
                            CalcNormals(r, c + 1, r, c, r + 1, c + 1, ref m_normals, ref indices, ref j, used);
                        }
                        else
                        {
                            CalcNormals(r + 1, c + 1, r + 1, c, r, c, ref m_normals, ref indices, ref j, used);
                            CalcNormals(r + 1, c + 1, r, c, r, c + 1, ref m_normals, ref indices, ref j, used);
                        }
                    }
                }
            }
            // Each vertex holds the sum of the cross products of its adjacent triangles, which
            // weights larger triangles more; normalizing turns the sum into a unit normal.
            for (int r = 0; r < m_NY; r++)
            {
                for (int c = 0; c < m_NX; c++)
                {
                    m_normals[r * m_NX + c].Normalize();
                }
            }
            m_indices = indices.ToArray();
            // Buffers are rebuilt on every update, but uploaded only on GL 1.5 or later. m_vbo[0]
            // stores the index count.
            ClearVBO();
            if(m_viewer.VersionGL>=1500)
                LoadVBO();
            m_vbo[0] = m_indices.Length;
        }//

        /// <summary>
        /// Returns a cell's position in data coordinates with its raw m_data height, without Z
        /// factor, datum, sink or viewer transform. Normals are therefore computed from the
        /// unscaled grid.
        /// </summary>
        private Vector3 XYZ(int r, int c)
        {
            double dx = (m_Xmax - m_Xmin) / m_NX;
            double dy = (m_Ymax - m_Ymin) / m_NY;
            int r1 = (m_flipY) ? m_NY - 1 - r : r;
            float x = (float)(m_Xmin + c * dx);
            float y = (float)(m_Ymin + r1 * dy);
            return new Vector3(x, y, m_data[r, c]);
        }//

        /// <summary>
        /// Adds the face normal (p1 − p0) × (p2 − p0) to all three vertices and appends their flat
        /// indices. The argument order sets both the winding of the triangle and the direction of
        /// its normal.
        /// </summary>
        private void CalcNormals(int r0, int c0, int r1, int c1, int r2, int c2, ref Vector3[] normals,
            ref List<int> indices, ref int j, bool[] used)
        {
            int k1 = r0 * m_NX + c0;
            int k2 = r1 * m_NX + c1;
            int k3 = r2 * m_NX + c2;
            Vector3 p0 = XYZ(r0, c0);
            Vector3 p1 = XYZ(r1, c1);
            Vector3 p2 = XYZ(r2, c2);
            Vector3 v = Vector3.Cross(p1 - p0, p2 - p0);
            normals[k1] += v;
            normals[k2] += v;
            normals[k3] += v;
            indices.Add(k1);
            indices.Add(k2);
            indices.Add(k3);
        }//

        //  ---------------------------------------------------
        public void UpdateTexture(RasterLayer layer)
        {
            // Runs only for a layer with a positive texture id, and shares that id instead of
            // creating a texture. Each vertex gets texture coordinates from the other layer at the
            // same cell positions Update3D uses. It relies on m_viewer having been stored by
            // Update3D.
            if (layer != null && layer.TextureId > 0)
            {
                m_texId = layer.TextureId;
                float x, y;
                double dx = (m_Xmax - m_Xmin) / m_NX;
                double dy = (m_Ymax - m_Ymin) / m_NY;
                m_texcoords = new Vector2[m_NX * m_NY];
                for (int r = 0; r < m_NY; r++)
                {
                    var r1 = (m_flipY) ? m_NY - 1 - r : r;
                    y = (float)(m_Ymin + r1 * dy);
                    for (int c = 0; c < m_NX; c++)
                    {
                        x = (float)(m_Xmin + c * dx);
                        m_texcoords[r * m_NX + c] = layer.TexCoord(x, y);
                    }
                }
                ClearVBO();
                if (m_viewer.VersionGL >= 1500)
                    LoadVBO();
                // The index count can only be restored after Update3D has built m_indices.
                if (m_indices != null)
                    m_vbo[0] = m_indices.Length;
            }
        }//

        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // Client vertex array state is pushed here and popped at the end, so drawing this
            // layer does not change that state for later layers.
            if (!m_visible) return;
            GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);
            if (m_wireframe)
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.Front, m_frontmode);
                GL.PolygonMode(MaterialFace.Back, m_backmode);
            }

            // Texturing needs the overlay flag, a texture id and texture coordinates, all of which
            // come from UpdateTexture.
            bool dotex = m_useOverlay && m_texId > 0 && m_texcoords != null && m_texcoords.Length > 0;
            if (dotex)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                GL.Enable(EnableCap.Texture2D);
                GL.BindTexture(TextureTarget.Texture2D, m_texId);
            }

            // Chooses the drawing path by GL version: buffer objects from 1.5, vertex arrays from
            // 1.1, and immediate mode below that.
            if (viewer.VersionGL >= 1500)
                DrawVBO(viewer, PrimitiveType.Triangles, dotex, selectionMode);
            else if (viewer.VersionGL >= 1100)
                DrawVertexArrays(viewer, PrimitiveType.Triangles, dotex, selectionMode);
            else
                DrawImmediate(viewer, PrimitiveType.Triangles, dotex, selectionMode);

            if (dotex)
            {
                GL.BindTexture(TextureTarget.Texture2D, 0);
                GL.Disable(EnableCap.Texture2D);
            }
            GL.PopClientAttrib();
        }//

        public override void LoadTexture()
        {
        }//

        //  ---------------------------------------------------
        public override ContextMenu InitContexMenu()
        {
            // Builds a new menu each time it is called. "Sink DEM" raises OnSink instead of
            // computing anything itself.
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem(StringConstants.PropertyMenu, new EventHandler(ChangePropertiesClick)));
            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new MenuItem(StringConstants.ZoomExtentMenu, new EventHandler(ViewExtentClick)));
            }
            m_menu.MenuItems.Add(new MenuItem("Sink DEM", new EventHandler(SinkDemClick)));
            m_menu.MenuItems.Add(new MenuItem(StringConstants.ExportMenu, new EventHandler(ExportDataClick)));
            m_menu.MenuItems.Add(new MenuItem(StringConstants.RemoveLayerMenu, new EventHandler(RemoveLayerClick)));
            return m_menu;
        }//

        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            // On OK the layer redraws, the manager refreshes, and the properties-changed event
            // fires; if the dialog is cancelled, none of this happens.
            frmDemOptions form = new frmDemOptions(this);
            if (form.ShowDialog() == DialogResult.OK)
            {
                ReDraw();
                m_manager.RefreshData(null);
                OnPropertiesChanged(sender, e);
            }
        }//

        //  ---------------------------------------------------
        public override void ExportDataClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Title = "Export";
                dialog.Filter = "ArcGIS ASCII files (*.asc)|*.asc|"
                              + "Surfer ASCII files (*.grd)|*.grd|"
                              + "TB2 files (*.tb2)|*.tb2|"
                              + "All files (*.*)|*.*";
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    // FilterIndex is 1-based and follows the order of the Filter string, so the
                    // fourth entry, "All files", writes XYZ text.
                    switch (dialog.FilterIndex)
                    {
                        case 1:         // ArcGIS ASCII
                            WriteGridArcGISAscii(dialog.FileName);
                            break;
                        case 2:         // Surfer ASCII
                            WriteGridSurferAscii(dialog.FileName);
                            break;
                        case 3:         // TB2 ASCII
                            WriteGridTB2(dialog.FileName);
                            break;
                        case 4:         // XYZ
                            ExportXYZ(dialog.FileName);
                            break;
                    }//switch
                }//
            }//
            catch (Exception ex)
            {
                // Any error raised while saving, including I/O errors from the writers that are
                // not caught inside them, is shown in a message box.
                MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }//

        public override void SelectByPoint(List<object> selection, Point3D pt)
        {
            // Maps a point inside the extent to a cell by proportion. With Xmin 0, Xmax 100 and NX
            // 10, x = 37 gives column 3. A point exactly on Xmax gives column NX, which the range
            // check below rejects.
            if (pt.X >= m_Xmin && pt.X <= m_Xmax && pt.Y >= m_Ymin && pt.Y <= m_Ymax)
            {
                var c = (int)((pt.X - m_Xmin) * m_NX / (m_Xmax - m_Xmin));
                var r = (int)((pt.Y - m_Ymin) * m_NY / (m_Ymax - m_Ymin));
                if (m_flipY) r = m_NY - 1 - r;
                if (r >= 0 && r < m_NY && c >= 0 && c < m_NX)
                {
                    selection.Add(new Point3D(pt.X, pt.Y, m_data[r, c]));
                }//
            }
        }//

        /// <summary>
        /// Writes each polyline as a name line, a line with the point count and 3, and then one "x
        /// y z" line per point.
        /// </summary>
        public void TestHoleClick(object sender, EventArgs e)
        {
            if (boundaries == null || boundaries.Count == 0)
            {
                return;
            }
            else
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Title = "Boundary";
                dialog.Filter = "Boundary file (*.txt)|*.txt";
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (StreamWriter sw = new StreamWriter(dialog.FileName))
                    {
                        foreach (var ln in boundaries)
                        {
                            sw.WriteLine(ln.Name);
                            sw.WriteLine("{0} {1}", ln.PointCount, 3);
                            foreach (var pt in ln.Points)
                            {
                                sw.WriteLine("{0} {1} {2}", pt.X, pt.Y, pt.Z);
                            }//
                        }//
                    }//
                }//
            }
        }

        /// <summary>
        /// insideHoles is a flat row-major array of NY × NX flags, true for hole cells. Keys are
        /// (row, column, edge) with edges 0–3 as noted below. Step 2 removes keys while tracing, so
        /// the loops end once every key has been used in some polyline.
        /// </summary>
        public List<Polyline3D> HoleBoundary(bool[] insideHoles)
        {
            HashSet<(int, int, int)> used = new HashSet<(int, int, int)>();

            int c, r, edge, start_edge;
            int idx, start_idx;
            (int, int, int) idx0;

            // Edges 0 = North, 1 = East, 2 = South, 3 = West
            bool inside(int row, int col)
            {
                // Named as it stands: true for an in-grid cell that is not a hole. Both helpers
                // return false off the grid.
                return (row >= 0 && row < m_NY && col >= 0 && col < m_NX && !insideHoles[row * m_NX + col]);
            }//

            bool outside(int row, int col)
            {
                return (row >= 0 && row < m_NY && col >= 0 && col < m_NX && insideHoles[row * m_NX + col]);
            }//

            // Step 1: Search all cell edges forming the boundary of the holes
            for (r = 0; r < m_NY; r++)
            {
                for (c = 0; c < m_NX; c++)
                {
                    // Looks at hole cells (in-grid cells that are not inside) that have at least
                    // one neighbour that is not a hole. For each non-hole neighbour it records the
                    // two edge keys that the neighbour touches.
                    if (!inside(r, c) && (!outside(r, c + 1) || !outside(r - 1, c) || !outside(r, c - 1) || !outside(r + 1, c)))
                    { 
                        if (inside(r - 1, c)) { used.Add((r, c, 3)); used.Add((r, c, 0)); }
                        if (inside(r + 1, c)) { used.Add((r, c, 1)); used.Add((r, c, 2)); }
                        if (inside(r, c - 1)) { used.Add((r, c, 2)); used.Add((r, c, 3)); }
                        if (inside(r, c + 1)) { used.Add((r, c, 0)); used.Add((r, c, 1)); }
                    }//
                }//
            }//

            var dx = (m_Xmax - m_Xmin) / m_NX;
            var dy = (m_Ymax - m_Ymin) / m_NY;
            // Step 2: Start with the first edge in the list and add coordinates
            var polys = new List<Polyline3D>();
            // Each pass starts a new polyline from the first key the HashSet returns; that order
            // is not specified, so the starting point can differ between runs.
            while (used.Count > 0)
            {
                var poly = new Polyline3D();
                poly.Name = "Boundary";
                idx0 = used.First();
                r = idx0.Item1;
                c = idx0.Item2;
                edge = idx0.Item3;
                // The row is mirrored before computing the start position and idx, and the
                // mirrored row is also used for the neighbour tests that follow.
                if (m_flipY) r = m_NY - 1 - r;
                float x0 = (float)(m_Xmin + c * dx);
                float y0 = (float)(m_Ymin + r * dy);
                float z0 = m_data[r, c];
                idx = r * m_NX + c;
                start_edge = edge;
                while (used.Count > 0)
                {
                    // Appends a point half a cell away from x0, y0 in the direction set by the
                    // current edge. z0 is the height of the starting cell for the whole polyline.
                    if (edge == 0)         // North
                    {
                        poly.Add(new Point3D(x0 - dx / 2.0, y0 - dy / 2.0, z0));
                    }//
                    else if (edge == 1)    // East
                    {
                        poly.Add(new Point3D(x0 + dx / 2.0, y0 - dy / 2.0, z0));
                    }//
                    else if (edge == 2)    // South
                    {
                        poly.Add(new Point3D(x0 + dx / 2.0, y0 + dy / 2.0, z0));
                    }//
                    else if (edge == 3)     // West
                    {
                        poly.Add(new Point3D(x0 - dx / 2.0, y0 + dy / 2.0, z0));
                    }//
                    used.Remove(idx0);

                    // Decide in which cell the boundary continues 
                    if (edge == 0)
                    {
                        if (inside(r - 1, c) && outside(r - 1, c + 1))
                        {
                            used.Remove((r - 1, c + 1, 1));
                            idx0 = (r - 1, c + 1, 0);
                        }
                        else if (inside(r - 1, c + 1) && outside(r, c + 1))
                        {
                            used.Remove((r, c + 1, 3));
                            idx0 = (r, c + 1, 0);
                        }
                        else if (inside(r, c + 1))      // edge: N-E
                        {
                            idx0 = (r, c, 1);
                        }//
                    }//
                    else if (edge == 1)
                    {
                        if (inside(r, c + 1) && outside(r + 1, c + 1))
                        {
                            used.Remove((r + 1, c + 1, 3));
                            idx0 = (r + 1, c + 1, 0);
                        }
                        else if (inside(r + 1, c + 1) && outside(r + 1, c))
                        {
                            used.Remove((r + 1, c, 0));
                            idx0 = (r + 1, c, 1);
                        }
                        else if (inside(r + 1, c))  // edge: S-E
                        {
                            idx0 = (r, c, 2);
                        }//
                    }//
                    else if (edge == 2)
                    {
                        if (inside(r + 1, c) && outside(r + 1, c - 1))
                        {
                            used.Remove((r + 1, c - 1, 0));
                            idx0 = (r + 1, c - 1, 1);
                        }
                        else if (inside(r + 1, c - 1) && outside(r, c - 1))
                        {
                            used.Remove((r, c - 1, 1));
                            idx0 = (r, c - 1, 2);
                        }
                        else if (inside(r, c - 1))      // edge: W-S
                        {
                            idx0 = (r, c, 3);
                        }//
                    }//
                    else if (edge == 3)
                    {
                        if (inside(r, c - 1) && outside(r - 1, c - 1))
                        {
                            used.Remove((r - 1, c - 1, 1));
                            idx0 = (r - 1, c - 1, 2);
                        }
                        else if (inside(r - 1, c - 1) && outside(r - 1, c))
                        {
                            used.Remove((r - 1, c, 2));
                            idx0 = (r - 1, c, 3);
                        }
                        else if (inside(r - 1, c))       // edge: N-W
                        {
                            idx0 = (r, c, 0);
                        }//
                    }//

                    r = idx0.Item1;
                    c = idx0.Item2;
                    edge = idx0.Item3;
                    // A loop that returns to its starting cell and edge is closed.
                    if (edge == start_edge && idx == r * m_NX + c)
                    {
                        break;
                    }//

                    // Stops when the next key has already been used, or when the point count
                    // exceeds 4 × NX × NY. That is more points than the grid can have edges, so a
                    // trace that never closes still ends.
                    if (used.Contains(idx0) == false || poly.PointCount > 4 * m_NX * m_NY)
                    {
                        break;
                    }//
                }//
                polys.Add(poly);
            }//
            return polys;
        }//

        public void SinkDemClick(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (OnSink != null)
            {
                OnSink(this, e);
            }
        }//

        //  ---------------------------------------------------
        public void ReadGeoTIFF(string strFileName)
        {
            // If the file cannot be opened, the error is written to the console and the layer
            // stays not ready. Exceptions raised after a successful open still propagate, after
            // the finally block has disposed the file.
            m_ready = false;
            BitMiracle.LibTiff.Classic.Tiff tiff = null;
            try
            {
                tiff = BitMiracle.LibTiff.Classic.Tiff.Open(strFileName, "r");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(StringConstants.ErrorPrefix + ex.Message);
            }
            if (tiff != null)
            {
                try
                {
                m_NX = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGEWIDTH)[0].ToInt();
                m_NY = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.IMAGELENGTH)[0].ToInt();
                var bits = Utilities.ParseInt(tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE)[0].Value.ToString());
                var spp = Utilities.ParseInt(tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL)[0].Value.ToString());
                var rowsPerStrip = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.ROWSPERSTRIP)[0].ToInt();  
                String orientation = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.ORIENTATION)[0].Value.ToString();
                String photoInt = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.PHOTOMETRIC)[0].Value.ToString();
              
                // Reads the GeoTIFF pixel-scale and tie-point tags as double arrays: scale X and
                // Y, then a raster (i, j) position paired with a model (x, y).
                double[] pixelScale = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_MODELPIXELSCALETAG)[1].ToDoubleArray();
                double[] tieCoords = tiff.GetField(BitMiracle.LibTiff.Classic.TiffTag.GEOTIFF_MODELTIEPOINTTAG)[1].ToDoubleArray();

                m_DX = pixelScale[0];
                // The Y spacing keeps its sign only when the orientation is "top_left"; any other
                // orientation negates it.
                m_DY = (orientation == "top_left") ? pixelScale[1] : -pixelScale[1];
                // Converts the tie point to extents. With a tie at raster (0, 0) = model x 1000
                // and DX 30, Xmin is 1015 and Xmax is 1000 + (NX − 1) × 30.
                m_Xmin = tieCoords[3] + (0.5 - tieCoords[0]) * m_DX;
                m_Xmax = tieCoords[3] + (m_NX - 1 - tieCoords[0]) * m_DX;
                m_Ymin = tieCoords[4] + (-0.5 - tieCoords[1]) * m_DY;
                m_Ymax = tieCoords[4] + (m_NY - 1 - tieCoords[1]) * m_DY;

                // Only single-sample 16-bit images are loaded. For any other layout, m_data stays
                // as it was and the layer stays not ready, but the extents and m_trans are still
                // updated.
                if (bits == 16 && spp == 1)
                {
                    m_Zmin = float.MaxValue;
                    m_Zmax = float.MinValue;

                    int size = tiff.ScanlineSize();
                    byte[] buf = new byte[size];
                    short[] row = new short[m_NX];
                    m_data = new float[m_NY, m_NX];

                    for (int i = 0; i < m_NY; i++)
                    {
                        tiff.ReadScanline(buf, i);
                        // Copies the scanline bytes into signed 16-bit values in machine byte
                        // order. No value is treated as nodata, so every sample counts toward the
                        // Z range.
                        Buffer.BlockCopy(buf, 0, row, 0, size);
                        for (int j = 0; j < m_NX; j++)
                        {
                            m_data[i, j] = row[j];
                            if (m_Zmin > row[j])
                            {
                                m_Zmin = row[j];
                            }
                            if (m_Zmax < row[j])
                            {
                                m_Zmax = row[j];
                            }//
                        }
                    }
                    m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
                    m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
                    m_colorramp.SetLimits(m_Zmin, m_Zmax);
                    m_ready = true;
                }
                }
                finally
                {
                    tiff.Dispose();
                }
                // m_trans[4] and m_trans[5] give the center of the first column and of the top row
                // (Ymin + (NY − 0.5) × DY).
                m_trans[0] = m_DX;
                m_trans[1] = 0;
                m_trans[2] = 0;
                m_trans[3] = m_DY;
                m_trans[4] = m_Xmin + 0.5 * m_DX;
                m_trans[5] = m_Ymin + (m_NY - 0.5) * m_DY;
                if (m_raster) LoadTexture();
            }//
        }//

        //  ---------------------------------------------------
        public void ReadGridVM(string strFileName)
        {
            // Files of 1028 bytes or fewer are ignored entirely: no field changes except the file
            // name and size, and the layer stays not ready.
            m_ready = false;
            m_fileName = strFileName;
            int iTemp = 0;
            FileInfo fi = new FileInfo(m_fileName);
            m_fileSize = fi.Length;
            if (m_fileSize > 1028)
            {
                FileStream fs = new FileStream(m_fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader fin = new BinaryReader(fs);
                try
                {
                // The header is read at fixed byte positions: sequential fields from 0, text from
                // 256, the color table right after, light settings from 966, and one byte at 1023.
                fs.Position = 0;

                String sId = new String(fin.ReadChars(4));
                m_ver = fin.ReadChar();
                fin.ReadInt32();            // reserved
                m_NX = fin.ReadInt16();
                m_NY = fin.ReadInt16();
                m_Xmin = fin.ReadDouble();
                m_Xmax = fin.ReadDouble();
                m_Ymin = fin.ReadDouble();
                m_Ymax = fin.ReadDouble();
                m_Zmin = fin.ReadSingle();
                m_Zmax = fin.ReadSingle();
                float fMin = fin.ReadSingle();
                float fMax = fin.ReadSingle();
                char[] _desc = fin.ReadChars(32);
                m_desc = new String(_desc);
                char[] _zunit = fin.ReadChars(32);
                m_zunit = new String(_zunit);
                fs.Position = 256;
                char[] _coordsys = fin.ReadChars(256);
                m_coordsys = new String(_coordsys);
                m_zunitid = fin.ReadByte();
                m_flags = fin.ReadByte();
                fin.ReadInt16();                            // reserved

                // Read global color table
                ReadColorTable(fin, fMin, fMax);

                fs.Position = 966;
                m_azimuth = fin.ReadSingle();
                m_angle = fin.ReadSingle();
                m_contrast = fin.ReadByte();
                m_brightness = fin.ReadByte();

                // Read the rest of the header - up to 1024
                fs.Position = 1023;
                m_size = fin.ReadByte();

                // Grid values are read only when the four-character identifier matches and the
                // file holds at least 2 bytes per cell after the 1024-byte header.
                if (sId == ("DSAA"))
                {
                    if (m_fileSize >= 1024 + 2 * m_NX * m_NY)
                    {

                        fs.Position = 1024;
                        m_data = new float[m_NY, m_NX];
                        // Values are stored starting from the last row and moving up, so m_data
                        // row 0 is the last row in the file.
                        for (var j = m_NY - 1; j >= 0; j--)
                        {
                            for (var i = 0; i < m_NX; i++)
                            {
                                // Values are unsigned 16-bit. 0 means nodata, and 1..65535 map
                                // linearly onto Zmin..Zmax. With Zmin 0 and Zmax 100, a stored
                                // 32768 becomes 100 × 32767 / 65534 = 50.
                                iTemp = fin.ReadInt16();
                                if (iTemp < 0)
                                {
                                    iTemp = iTemp + 0x10000;
                                }
                                if (iTemp > 0)
                                {
                                    m_data[j, i] = m_Zmin + (m_Zmax - m_Zmin) * (iTemp - 1f) / 65534f;
                                }
                                else
                                    m_data[j, i] = m_nodata;
                            }
                        }

                        // When flag bit 0x20 is set and the file is long enough, one byte per cell
                        // follows the grid; it is read and discarded.
                        if ((m_flags & 0x20) == 0x20 && m_fileSize >= (1024 + 3 * m_NX * m_NY))
                        {
                            for (var j = m_NY - 1; j >= 0; j--)
                            {
                                for (var i = 0; i < m_NX; i++)
                                {
                                    fin.ReadByte();
                                }//
                            }//
                        }//
                        m_ready = true;
                    }//
                }//

                }
                finally
                {
                    fin.Close();
                    fs.Close();
                }

                // Runs even when the identifier did not match and no grid was read. The spacing
                // divides by NX − 1 because the extents are the outer nodes: Xmin 0, Xmax 90 and
                // NX 10 give DX 10.
                m_type = LayerType.DEM_VerticalMapper;
                m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
                m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
                m_DX = (m_Xmax - m_Xmin) / (m_NX - 1);
                m_DY = (m_Ymax - m_Ymin) / (m_NY - 1);
                m_trans[0] = m_DX;
                m_trans[1] = 0;
                m_trans[2] = 0;
                m_trans[3] = m_DY;
                // Unlike the cell-based readers, the origin in m_trans is Xmin itself, with no
                // half-cell shift.
                m_trans[4] = m_Xmin;
                m_trans[5] = m_Ymin;

                if (m_raster)
                    LoadTexture();
            }//
        }//

        public void ReadColorTable(System.IO.BinaryReader reader, float zmin, float zmax)
        {
            // The table is a 16-bit count followed by, for each entry, a float offset and three
            // color bytes, 7 bytes in all.
            int numEntries = reader.ReadInt16();            // color table size
            Color[] colors = new Color[numEntries];
            float[] offsets = new float[numEntries];
            for (int i = 0; i < numEntries; i++)
            {
                offsets[i] = reader.ReadSingle();
                var r = reader.ReadByte();
                var g = reader.ReadByte();
                var b = reader.ReadByte();
                colors[i] = Color.FromArgb(r, g, b);
            }
            // The limits are set before the colors, and the offsets are passed unchanged to the
            // ramp.
            m_colorramp.SetLimits(zmin, zmax);
            m_colorramp.SetColors(colors, offsets);
        }//

        #region ArcGIS ASCII
        //  ---------------------------------------------------
        public void ReadGridArcGISAscii(string fileName)
        {
            m_ready = false;
            // A missing file returns with the layer not ready and no field changed.
            if (!File.Exists(fileName))
            {
                return;
            }
            
            int r, c;
            string line = "";
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    line = sr.ReadLine();
                    // Header values are taken from fixed character positions, so "ncols 100"
                    // yields "100" from index 6. Keywords are not checked, and each parse falls
                    // back to the field's current value.
                    m_NX = Utilities.ParseInt(line.Substring(6), m_NX);

                    line = sr.ReadLine();
                    m_NY = Utilities.ParseInt(line.Substring(6), m_NY);
                    line = sr.ReadLine();
                    m_Xmin = Utilities.ParseDbl(line.Substring(10), m_Xmin);
                    line = sr.ReadLine();
                    m_Ymin = Utilities.ParseDbl(line.Substring(10), m_Ymin);
                    line = sr.ReadLine();
                    var cellsize = Utilities.ParseDbl(line.Substring(9));
                    line = sr.ReadLine();
                    m_nodata = Utilities.ParseFlt(line.Substring(13), m_nodata);

                    m_data = new float[m_NY, m_NX];
                    m_DX = cellsize;
                    m_DY = cellsize;
                    // Extents are cell edges: Xmax = Xmin + cellsize × NX, and the same cell size
                    // is used for Y.
                    m_Xmax = m_Xmin + m_DX * m_NX;
                    m_Ymax = m_Ymin + m_DY * m_NY;
                    m_Zmin = float.MaxValue;
                    m_Zmax = float.MinValue;

                    long cnt = 0;
                    // Tokens fill the grid in row-major order from the top. The file's first row
                    // goes to m_data row NY−1: with NX 3 and NY 2, tokens 0–2 fill row 1 and
                    // tokens 3–5 fill row 0. Lines may hold any number of tokens.
                    while (!sr.EndOfStream && cnt < m_NX * (long)m_NY)
                    {
                        line = sr.ReadLine();
                        var tokens = System.Text.RegularExpressions.Regex.Split(line.Trim(), "\\s+");
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            r = m_NY - 1 - (int)(cnt / m_NX);
                            c = (int)(cnt % m_NX);
                            m_data[r, c] = Utilities.ParseFlt(tokens[i], m_data[r, c]);
                            // Nodata cells stay in m_data but are left out of the Z range; with no
                            // valid cells, Zmin stays at float.MaxValue.
                            if (m_data[r, c] != m_nodata)
                            {
                                if (m_Zmin > m_data[r, c]) m_Zmin = m_data[r, c];
                                if (m_Zmax < m_data[r, c]) m_Zmax = m_data[r, c];
                            }//
                            cnt++;
                        }
                    }
                }//
            }//
            catch (Exception ex)
            {
                // After an error the method returns before any bounds or type are set, and the
                // layer stays not ready.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
                return;
            }

            m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
            m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
            m_colorramp.SetLimits(m_Zmin, m_Zmax);
            m_type = LayerType.DEM_ArcGIS_Ascii;
            m_trans[0] = m_DX;
            m_trans[1] = 0;
            m_trans[2] = 0;
            m_trans[3] = m_DY;
            // m_trans holds the cell size and the center of the lower-left cell.
            m_trans[4] = m_Xmin + 0.5 * m_DX;
            m_trans[5] = m_Ymin + 0.5 * m_DY;

            if (m_raster) LoadTexture();
            m_ready = true;
        }//

        //  ---------------------------------------------------
        public void WriteGridArcGISAscii(string strFileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    // The header comes from m_bounds rather than from m_Xmin/m_Ymin, and the cell
                    // size is the X extent divided by NX.
                    sw.WriteLine("ncols {0}", m_NX);
                    sw.WriteLine("nrows {0}", m_NY);
                    sw.WriteLine("xllcorner {0:F8}", m_bounds.Min.X);
                    sw.WriteLine("yllcorner {0:F8}", m_bounds.Min.Y);
                    sw.WriteLine("cellsize {0:F8}", m_bounds.SizeX / m_NX);
                    sw.WriteLine("NODATA_value {0}", m_nodata);

                    // Rows are written from the last row down, matching the ArcGIS reader's flip,
                    // so reading the file back gives the same row order.
                    for (var j = m_NY - 1; j >= 0; j--)
                    {
                        for (var i = 0; i < m_NX; i++)
                        {
                            sw.Write("{0} ", m_data[j, i]);
                        }
                        sw.WriteLine();
                    }//
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }//
        }//
        #endregion

        #region Surfer ASCII
        //  ---------------------------------------------------
        public void ReadGridSurferAscii(string fileName)
        {
            m_ready = false;
            if (!File.Exists(fileName))
            {
                return;
            }
            try
            {
                int r, c;
                string[] tokens;
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    String strTxt = sr.ReadLine();
                    // The first line must be exactly "DSAA"; otherwise a console message is
                    // printed and the layer stays not ready.
                    if (!strTxt.Equals("DSAA"))
                    {
                        System.Console.WriteLine("File format not supported.");
                        return;
                    }//

                    // The four header lines hold column and row counts, the X range, the Y range
                    // and the Z range. Each pair is applied only when its line splits into at
                    // least two tokens.
                    tokens = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), "\\s+");
                    if (tokens.Length > 1)
                    {
                        m_NX = Utilities.ParseInt(tokens[0], m_NX);
                        m_NY = Utilities.ParseInt(tokens[1], m_NY);
                    }//

                    tokens = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), "\\s+");
                    if (tokens.Length > 1)
                    {
                        m_Xmin = Utilities.ParseDbl(tokens[0], m_Xmin);
                        m_Xmax = Utilities.ParseDbl(tokens[1], m_Xmax);
                    }//

                    tokens = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), "\\s+");
                    if (tokens.Length > 1)
                    {
                        m_Ymin = Utilities.ParseDbl(tokens[0], m_Ymin);
                        m_Ymax = Utilities.ParseDbl(tokens[1], m_Ymax);
                    }//

                    tokens = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), "\\s+");
                    if (tokens.Length > 1)
                    {
                        m_Zmin = Utilities.ParseFlt(tokens[0], m_Zmin);
                        m_Zmax = Utilities.ParseFlt(tokens[1], m_Zmax);
                    }//

                    m_data = new float[m_NY, m_NX];
                    long cnt = 0;
                    // Unlike the ArcGIS reader, the file's first row becomes m_data row 0. Empty
                    // tokens from stray whitespace are skipped, and nodata values are not
                    // recognized.
                    while (!sr.EndOfStream && cnt < m_NX * (long)m_NY)
                    {
                        tokens = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), "\\s+");
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(tokens[i]))
                            {
                                r = (int)(cnt / m_NX);
                                c = (int)(cnt % m_NX);
                                m_data[r, c] = Utilities.ParseFlt(tokens[i], m_data[r, c]);
                                cnt++;
                            }
                        }
                    }
                    // The Z range comes from the header, not from the values read.
                    m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
                    m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
                    m_colorramp.SetLimits(m_Zmin, m_Zmax);
                    m_type = LayerType.DEM_Surfer_Ascii;
                    // Spacing is range / count, so with Xmin 0, Xmax 100 and NX 10 the cells are
                    // 10 wide and m_trans centers the first one at 5.
                    m_DX = (m_Xmax - m_Xmin) / m_NX;
                    m_DY = (m_Ymax - m_Ymin) / m_NY;
                    m_trans[0] = m_DX;
                    m_trans[1] = 0;
                    m_trans[2] = 0;
                    m_trans[3] = m_DY;
                    m_trans[4] = m_Xmin + 0.5 * m_DX;
                    m_trans[5] = m_Ymin + 0.5 * m_DY;

                    if (m_raster) LoadTexture();
                    m_ready = true;
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }//
        }//

        //  ---------------------------------------------------
        public void WriteGridSurferAscii(string strFileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    // The header ranges, including Z, come from m_bounds. Rows are written from
                    // row 0 upward, the same order the reader uses.
                    sw.WriteLine("DSAA");
                    sw.WriteLine("{0} {1}", m_NX, m_NY);
                    sw.WriteLine("{0} {1}", m_bounds.Min.X, m_bounds.Max.X);
                    sw.WriteLine("{0} {1}", m_bounds.Min.Y, m_bounds.Max.Y);
                    sw.WriteLine("{0} {1}", m_bounds.Min.Z, m_bounds.Max.Z);
                    for (var j = 0; j < m_NY; j++)
                    {
                        for (var i = 0; i < m_NX; i++)
                        {
                            sw.Write("{0} ", m_data[j, i]);
                        }
                        sw.WriteLine();
                    }
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }//
        }//
        #endregion

        #region Surfer Binary v6
        //  ---------------------------------------------------
        public void ReadGridSurfer6(string strFileName)
        {
            m_ready = false;
            if (!File.Exists(strFileName))
            {
                return;
            }
            int i, j;
            FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BinaryReader fin = new BinaryReader(fs);
            try
            {
            fs.Position = 0;
            // The binary header is a four-character identifier, 16-bit column and row counts, then
            // doubles for the X, Y and Z ranges. Returning here still runs the finally block.
            String sId = new String(fin.ReadChars(4));
            if (!sId.Equals("DSBB"))
            {
                System.Console.WriteLine("File format not supported.");
                fin.Close();
                fs.Close();
                return;
            }//
            m_NX = fin.ReadInt16();
            m_NY = fin.ReadInt16();
            m_Xmin = fin.ReadDouble();
            m_Xmax = fin.ReadDouble();
            m_Ymin = fin.ReadDouble();
            m_Ymax = fin.ReadDouble();
            m_Zmin = (float)fin.ReadDouble();
            m_Zmax = (float)fin.ReadDouble();
            // Rejects negative counts and grids that need more than 4 bytes per cell beyond what
            // remains in the file. The exception is not caught here and reaches the caller after
            // the streams are closed.
            if (m_NX < 0 || m_NY < 0 || (long)m_NX * m_NY * 4 > fs.Length - fs.Position)
            {
                fin.Close();
                fs.Close();
                throw new InvalidDataException("Invalid grid size.");
            }//
            m_data = new float[m_NY, m_NX];

            // Single-precision values in row-major order, with the file's first row stored as
            // m_data row 0.
            for (i = 0; i < m_NY; i++)
            {
                for (j = 0; j < m_NX; j++)
                {
                    m_data[i, j] = fin.ReadSingle();
                }
            }
            }
            finally
            {
                fin.Close();
                fs.Close();
            }

            // Reached only after a complete read, because an exception inside the try skips this
            // part.
            m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
            m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
            m_colorramp.SetLimits(m_Zmin, m_Zmax);
            m_type = LayerType.DEM_Surfer_6;
            m_DX = (m_Xmax - m_Xmin) / m_NX;
            m_DY = (m_Ymax - m_Ymin) / m_NY;
            m_trans[0] = m_DX;
            m_trans[1] = 0;
            m_trans[2] = 0;
            m_trans[3] = m_DY;
            m_trans[4] = m_Xmin + 0.5 * m_DX;
            m_trans[5] = m_Ymin + 0.5 * m_DY;

            if (m_raster) 
                LoadTexture();
            m_ready = true;
        }//

        //  ---------------------------------------------------
        public void ReadGridSurfer7(string strFileName)
        {
            m_ready = false;
            if (!File.Exists(strFileName))
            {
                return;
            }
            int i, j;
            // Stays at 10000 unless a GRID section supplies its own blank value.
            double blankValue = 10000;
            FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BinaryReader fin = new BinaryReader(fs);
            try
            {
            fs.Position = 0;
            // The file is a sequence of sections, each starting with a 32-bit ID and a 32-bit
            // size. Recognized sections are consumed by reading their fields; others are skipped
            // by their size. A truncated section throws when the reader runs out of bytes.
            while (fs.Position < fs.Length)
            {
                Int32 sectionID = fin.ReadInt32();
                Int32 sectionSize = fin.ReadInt32();
                if (sectionID == 1112691524)     // "DSRB"
                {
                    Int32 ver = fin.ReadInt32();        // 1
                }//
                else if (sectionID == 1145655879)     // "GRID"
                { 
                    // Rows come before columns here, unlike the Surfer 6 header. Xmax and Ymax are
                    // derived from the origin plus count × spacing.
                    m_NY = fin.ReadInt32();
                    m_NX = fin.ReadInt32();
                    m_Xmin = fin.ReadDouble();
                    m_Ymin = fin.ReadDouble();
                    m_DX = fin.ReadDouble();
                    m_DY = fin.ReadDouble();
                    m_Zmin = (float)fin.ReadDouble();
                    m_Zmax = (float)fin.ReadDouble();
                    double RotMat = fin.ReadDouble();
                    blankValue = fin.ReadDouble();
                    m_Xmax = m_Xmin + m_NX * m_DX;
                    m_Ymax = m_Ymin + m_NY * m_DY;
                }//
                else if (sectionID == 1096040772)     // "DATA"
                { 
                    // Requires 8 bytes per cell to remain in the file before allocating, so a
                    // corrupt header cannot force a huge allocation or a read past the end.
                    if (m_NX < 0 || m_NY < 0 || (long)m_NX * m_NY * 8 > fs.Length - fs.Position)
                    {
                        fin.Close();
                        fs.Close();
                        throw new InvalidDataException("Invalid grid size.");
                    }//
                    m_data = new float[m_NY, m_NX];
                    for (i = 0; i < m_NY; i++)
                    {
                        for (j = 0; j < m_NX; j++)
                        {
                            m_data[i, j] = (float)fin.ReadDouble();
                            // Any value at or above the blank value becomes the layer's nodata
                            // marker.
                            if (m_data[i, j] >= blankValue)
                            {
                                m_data[i, j] = m_nodata;
                            }
                        }
                    }
                }
                else if (sectionID == 1230261318)     // "VMAP"
                {
                    // Reads a point count, the points as pairs of doubles, and then one
                    // start-and-size pair per polyline. Each range is checked against the point
                    // count before the points are copied.
                    var length = fin.ReadInt32();
                    Int32 vectorCount = fin.ReadInt32();
                    if (vectorCount < 0 || (long)vectorCount * 16 > fs.Length - fs.Position)
                    {
                        fin.Close();
                        fs.Close();
                        throw new InvalidDataException("Invalid vector count.");
                    }//
                    double[,] points = new double[vectorCount, 2];
                    for (var k = 0; k < vectorCount; k++)
                    {
                        points[k, 0] = fin.ReadDouble();
                        points[k, 1] = fin.ReadDouble();
                    }
                    var ext = new OverlayLayer();
                    for (var k = 0; k < length; k++)
                    {
                        var start = fin.ReadInt32();        // vector index
                        var size = fin.ReadInt32();         // vector size
                        if (start < 0 || size < 0 || (long)start + size > vectorCount)
                        {
                            fin.Close();
                            fs.Close();
                            throw new InvalidDataException("Invalid vector range.");
                        }//
                        var poly = new Polyline3D();
                        for (j = 0; j < size; j++)
                        {
                            poly.Add(points[start + j, 0], points[start + j, 1]);
                        }
                        ext.Add(poly);
                    }
                }//
                else
                {
                    // A negative size would step back and read the same header again.
                    fs.Position += Math.Max(sectionSize, 0);
                }//
            }//
            }
            finally
            {
                fin.Close();
                fs.Close();
            }

            // m_trans uses the stored spacing with the first cell's center as origin.
            m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
            m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
            m_colorramp.SetLimits(m_Zmin, m_Zmax);
            m_type = LayerType.DEM_Surfer_7;
            m_trans[0] = m_DX;
            m_trans[1] = 0;
            m_trans[2] = 0;
            m_trans[3] = m_DY;
            m_trans[4] = m_Xmin + 0.5 * m_DX;
            m_trans[5] = m_Ymin + 0.5 * m_DY;

            if (m_raster) LoadTexture();
            m_ready = true;
        }//
        #endregion

        public void ReadGridTB2(string fileName)
        {
            m_ready = false;
            if (!File.Exists(fileName))
            {
                return;
            }

            // Only the count lines are split on these delimiters; each position and value line is
            // parsed whole.
            char[] delim = new char[] { ' ', '\t', ',', ';' };
            int i, j;
            string line = "";
            string[] tokens;
            float[] xpos, ypos;
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Number of X positions
                    tokens = sr.ReadLine().Trim().Split(delim);
                    // The format is an X count with one X per line, a Y count with one Y per line,
                    // a point count, and then NY × NX values one per line, row by row.
                    m_NX = Utilities.ParseInt(tokens[0], m_NX);
                    xpos = new float[m_NX];

                    // The extents are the smallest and largest listed positions. The positions
                    // themselves are not kept, so spacing is assumed to be even.
                    m_Xmin = double.MaxValue;
                    m_Xmax = double.MinValue;
                    for (i = 0; i < m_NX; i++)
                    {
                        line = sr.ReadLine();
                        xpos[i] = Utilities.ParseFlt(line, xpos[i]);
                        if (m_Xmin > xpos[i]) m_Xmin = xpos[i];
                        if (m_Xmax < xpos[i]) m_Xmax = xpos[i];
                    }

                    // Number of Y positions
                    tokens = sr.ReadLine().Trim().Split(delim);
                    m_NY = Utilities.ParseInt(tokens[0], m_NY);
                    ypos = new float[m_NY];
                    m_Ymin = double.MaxValue;
                    m_Ymax = double.MinValue;
                    for (i = 0; i < m_NY; i++)
                    {
                        line = sr.ReadLine();
                        ypos[i] = Utilities.ParseFlt(line, ypos[i]);
                        if (m_Ymin > ypos[i]) m_Ymin = ypos[i];
                        if (m_Ymax < ypos[i]) m_Ymax = ypos[i];
                    }

                    // Number of Points
                    tokens = sr.ReadLine().Trim().Split(delim);
                    int n = Utilities.ParseInt(tokens[0], 0);

                    m_data = new float[m_NY, m_NX];
                    m_Zmin = float.MaxValue;
                    m_Zmax = float.MinValue;
                    for (i = 0; i < m_NY; i++)
                    {
                        for (j = 0; j < m_NX; j++)
                        {
                            line = sr.ReadLine();
                            m_data[i, j] = Utilities.ParseFlt(line, m_data[i, j]);
                            if (m_data[i, j] != m_nodata)
                            {
                                if (m_Zmin > m_data[i, j]) m_Zmin = m_data[i, j];
                                if (m_Zmax < m_data[i, j]) m_Zmax = m_data[i, j];
                            }
                        }
                    }
                    m_bounds.Add(m_Xmin, m_Ymin, m_Zmin);
                    m_bounds.Add(m_Xmax, m_Ymax, m_Zmax);
                    m_colorramp.SetLimits(m_Zmin, m_Zmax);
                    m_type = LayerType.DEM_TB2;
                    // Spacing divides by count − 1 because the listed positions are nodes: X from
                    // 0 to 90 over 10 positions gives DX 10.
                    m_DX = (m_Xmax - m_Xmin) / (m_NX - 1);
                    m_DY = (m_Ymax - m_Ymin) / (m_NY - 1);
                    m_trans[0] = m_DX;
                    m_trans[1] = 0;
                    m_trans[2] = 0;
                    m_trans[3] = m_DY;
                    m_trans[4] = m_Xmin;
                    m_trans[5] = m_Ymin;

                    if (m_raster) 
                        LoadTexture();
                    // TB2 rows are placed with row 0 at the top Y from now on; this is set after
                    // LoadTexture has already run.
                    m_flipY = true;
                    m_ready = true;
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }//

        //  ---------------------------------------------------
        public void WriteGridTB2(string strFileName)
        {
            try
            {
                // Positions are rebuilt from the m_trans origin and spacing, so for grids whose
                // m_trans origin is a cell center, the written X and Y values are cell centers.
                double xmin = m_trans[4];
                double ymin = m_trans[5];
                double dx = m_trans[0];
                double dy = m_trans[3];
                using(StreamWriter sw = new StreamWriter(strFileName))
                {
                    // X values
                    sw.WriteLine("{0}", m_NX);
                    for (var i = 0; i < m_NX; i++)
                    {
                        sw.WriteLine("{0}", xmin + i * dx);
                    }//
                    // Y values
                    sw.WriteLine("{0}", m_NY);
                    for (var i = 0; i < m_NY; i++)
                    {
                        sw.WriteLine("{0}", ymin + i * dy);
                    }//
                    // Points
                    sw.WriteLine("{0}", m_NX * m_NY);
                    // The point count is followed by values from row 0 onward, one per line,
                    // matching ReadGridTB2's order.
                    for (var i = 0; i < m_NY; i++)
                    {
                        for (var j = 0; j < m_NX; j++)
                        {
                            sw.WriteLine("{0}", m_data[i, j]);
                        }//
                    }//
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }//
        }//

        //  ---------------------------------------------------
        public void ExportXYZ(string strFileName)
        {
            try
            {
                float x, y;
                // Writes one "x y z" line per non-nodata cell, using the same positions and flipY
                // mapping as Update3D; nodata cells are left out.
                double dx = (m_Xmax - m_Xmin) / m_NX;
                double dy = (m_Ymax - m_Ymin) / m_NY;
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    for (var i = 0; i < m_NY; i++)
                    {
                        var i1 = (m_flipY) ? m_NY - 1 - i : i;
                        y = (float)(m_Ymin + i1 * dy);
                        for (var j = 0; j < m_NX; j++)
                        {
                            if (m_data[i, j] != m_nodata)
                            {
                                x = (float)(m_Xmin + j * dx);
                                sw.WriteLine("{0} {1} {2}", x, y, m_data[i, j]);
                            }//
                        }//
                    }//
                }//
            }//
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }//
        }//

        //  ---------------------------------------------------
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // The base settings are written first. The keys below must match the names ReadIniFile
            // looks up, including "ISHSHADEDRELIF".
            base.WriteIniFile(fo, Section);
            fo.WriteLine("LAYERTYPE=" + ((int)m_type).ToString());
            fo.WriteLine("LAYERNAME=" + Name);
            fo.WriteLine("FILEOVERLAY=" + m_fileOverlay);
            fo.WriteLine("AZIMUTH=" + m_azimuth.ToString());
            fo.WriteLine("ANGLE=" + m_angle.ToString());
            fo.WriteLine("FACTOR=" + m_zfactor.ToString());
            fo.WriteLine("DATUM=" + m_datum.ToString());
            fo.WriteLine("SINKSCALE=" + m_sinkScale);
            fo.WriteLine("SINKOFFSET=" + m_sinkShift);
            fo.WriteLine("USESINK=" + m_useSink.ToString());
            fo.WriteLine("USEOVERLAY=" + m_useOverlay.ToString());
            fo.WriteLine("FLIPY=" + m_flipY);
            fo.WriteLine("ISVECTOR=" + m_raster.ToString());
            fo.WriteLine("ISHSHADEDRELIF=" + m_hillshade.ToString());
            // The six m_trans values are joined with commas, and the trailing comma is dropped, so
            // ReadIniFile can split them back into six tokens.
            String strTemp = "";
            for (int i = 0; i < 6; i++)
            {
                strTemp = strTemp + m_trans[i].ToString() + ",";
            }
            fo.WriteLine("TRANSFORM=" + strTemp.Substring(0, strTemp.Length - 1));
        }//

        //  ---------------------------------------------------
        public override void ReadIniFile(IniFile fi, string Section)
        {
            // The defaults match the field initializers, so a section missing a key leaves that
            // setting as it would be on a new layer. The grid values themselves are not read here.
            m_type = (LayerType)fi.ReadInteger(Section, "LAYERTYPE", 0);
            Name = fi.ReadString(Section, "LAYERNAME", "");
            m_fileOverlay = fi.ReadString(Section, "FILEOVERLAY", "");
            m_azimuth = (float)fi.ReadFloat(Section, "AZIMUTH", 315);
            m_angle = (float)fi.ReadFloat(Section, "ANGLE", 45);
            m_zfactor = (float)fi.ReadFloat(Section, "FACTOR", 1);
            m_datum = (float)fi.ReadFloat(Section, "DATUM", 0);
            m_sinkScale = (float)fi.ReadFloat(Section, "SINKSCALE", 1.5);
            m_sinkShift = (float)fi.ReadFloat(Section, "SINKOFFSET", -2.0);
            m_useSink = fi.ReadBoolean(Section, "USESINK", false);
            m_useOverlay = fi.ReadBoolean(Section, "USEOVERLAY", false);
            m_flipY = fi.ReadBoolean(Section, "FLIPY", false);
            m_raster = fi.ReadBoolean(Section, "ISVECTOR", true);
            m_hillshade = fi.ReadBoolean(Section, "ISHSHADEDRELIF", true);

            // m_trans is replaced only when at least six tokens are present, and any token that
            // fails to parse keeps its current value.
            var tokens = fi.ReadString(Section, "TRANSFORM", "").Split(',');
            if (tokens.Length >= 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    m_trans[i] = Utilities.ParseDbl(tokens[i], m_trans[i]);
                }//
            }//
            // The overlay raster is loaded into a temporary layer only to borrow its texture id
            // and to sample texture coordinates from it.
            if (m_useOverlay && File.Exists(m_fileOverlay))
            {
                RasterLayer temp = new RasterLayer(this.Viewer, 0);
                temp.LoadFromFile(m_fileOverlay);
                UpdateTexture(temp);
            }
            // The base settings are read last, after this layer's own settings.
            base.ReadIniFile(fi, Section);
        }//
    }//class
}//namespace
