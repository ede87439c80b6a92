/*
 * Shows a georeferenced image as a textured quad draped at a fixed level, and converts between
 * image, texture and world coordinates. LoadFromFile reads a world file's coefficients into
 * m_trans and then runs ResizeBitmap, LoadTexture, SetWorldCoords and Prepare in that order.
 * Prepare compiles an OpenGL display list from m_trans, m_width and m_height, and Draw replays
 * that list with the texture bound. Loading, drawing and disposal need a current GL context. The
 * same fields are saved to and restored from INI sections, INI streams and JSON, and can be
 * exported as a KML ground overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Media.Imaging;

namespace EVRALIX
{
    //-----------------------------------------------------------------------------
    //
    //       RasterLayer class
    //
    //-----------------------------------------------------------------------------
    public class RasterLayer : Layer, IDisposable
    {
        /// <summary>
        /// Slots 0 and 1 scale image x and y into world x, and slots 2 and 3 do the same into world
        /// y. Slots 4 and 5 are the world x and y offsets; ImageToWorld applies all six.
        /// </summary>
        protected double[] m_trans;                   // coefficient to convert between image coordinates and world coordinates
        protected int m_width;                        // image width
        protected int m_height;                       // image height
        /// <summary>
        /// Prepare multiplies this by the viewer's vertical exaggeration to get the quad's z.
        /// </summary>
        protected float m_level;                      // drape level
        /// <summary>
        /// Only LoadFromFile sets this to true, and only when all six world-file lines were read
        /// and the image has a non-zero size.
        /// </summary>
        protected bool m_ready;                       // True when world coordiantes are ready
        /// <summary>
        /// -1 means no display list has been compiled yet; Prepare, Draw and Dispose all test for
        /// this value.
        /// </summary>
        protected int m_list;                         // list of graphic objects
        /// <summary>
        /// Both texture dimensions are divided by this; ResizeBitmap raises it when memory is
        /// short, while m_width and m_height keep the full image size.
        /// </summary>
        protected double m_resize;                    // Resize raster
        protected string m_bmpfile;                   // Raster filename
        protected List<Polyline3D> m_holes;           // Holes in raster layer

        // Properties
        public int Width { get { return m_width; } }                              // Width of the image
        public int Height { get { return m_height; } }                            // Height of the image
        /// <summary>
        /// Holds the base-class texture handle that LoadTexture assigns.
        /// </summary>
        public int TextureId { get { return m_texId; } }                          // Texture id of image
        public float Elevation { get { return m_level; } set { m_level = value; } } // Level
        /// <summary>
        /// The array is shared, not copied, and LoadWorldFile, ReadSection and ReadIniFile write
        /// into it in place, so an array passed in here changes on later loads.
        /// </summary>
        public double[] Transformation { get { return m_trans; } set { m_trans = value; } }
        public string ImageFile { get { return m_bmpfile; } set { m_bmpfile = value; } }
        /// <summary>
        /// Uses the base m_fileName, which LoadFromFile and LoadGeoFile also overwrite.
        /// </summary>
        public string WorldFile { get { return m_fileName; } set { m_fileName = value; } }

        //-----------------------------------------------------------------------------
        // Create an object to represent the image.
        //-----------------------------------------------------------------------------
        public RasterLayer(Viewer viewer, int id, bool isView3D = false) : base(id)
        {
            // With the identity coefficients, image coordinates equal world coordinates until a
            // world file or transformation is loaded.
            double[] trans = new double[6] { 1, 0, 0, 1, 0, 0 };
            m_trans = trans;            // default transformation coefficients
            m_level = -0.01F;
            m_list = -1;
			m_resize = 1;
            m_bmpfile = "";
            this.m_type = LayerType.Raster;
            this.m_formats = new LayerType[2] { LayerType.Raster, LayerType.GeoImages };
			m_viewer = viewer;
            this.m_isView3D = isView3D;
            // Runs last because InitContexMenu reads m_isView3D to decide whether to add "View
            // extent".
            this.InitContexMenu();
            }
        //---------------------------------------------------------------------------
        public RasterLayer(Viewer viewer, String fileName, double[] coeff, double resize)
        {
            // The caller's coeff array is stored as is, so later loads write into it; a null coeff
            // keeps the identity, a null file name becomes "", and resize replaces the default of
            // 1.
            double[] trans = new double[6] { 1, 0, 0, 1, 0, 0 };
            m_trans = trans;            // default transformation coefficients 
            m_level = -0.01F;
            m_list = -1;
			m_resize = 1;
            m_bmpfile = "";
			m_resize = resize;
            m_trans = coeff ?? trans;
            m_bmpfile = fileName ?? "";
            this.m_type = LayerType.Raster;

			m_viewer = viewer;
            this.InitContexMenu();
        }
        //---------------------------------------------------------------------------
        // Return texture coordinate for geographic coordinate
        // give world coordinates get tex coords
        public Vector2 TexCoord(float x, float y)
        {
            // Returns (NaN, NaN) when no image size is known or the backward transform gives NaN.
            // Otherwise it divides image coordinates by the full image size, so a width of 1000
            // and ix = 250 give u = 0.25.
            float u = float.NaN;
            float v = float.NaN;

            if (m_width > 0 && m_height > 0)
            {
                double ix, iy;
                Affine.Backward(m_trans, x, y, out ix, out iy);
                if (!Double.IsNaN(ix) && !Double.IsNaN(iy))
                {
                    u = (float)(ix / m_width);
                    v = (float)(iy / m_height);
                }
            }
            return new OpenTK.Vector2(u, v);
        }
        //-----------------------------------------------------------------------------
        // fileName: World file (*.wld, *tfw, etc.) or KML file (*.kml)
        //           Note: After a call to LoadFromFile, both the world file and raster images
        //                 are loaded.
        public override void LoadFromFile(string fileName, object options = null)
        {
            // Only the listed extensions do anything; any other extension leaves the layer
            // unchanged with m_ready false. The image is taken as the same path with a .jpg
            // extension, so "site.tfw" loads "site.jpg".
            string bmpExt = "";
            m_ready = false;
            string ext = Path.GetExtension(fileName);          // Get extension from file name

            switch (ext.ToLower())
            {
                case ".wld":
                case ".tfw":
                case ".sdw":
                    bmpExt = ".jpg";
                    break;
                case ".kml":
                case ".kmz":
                    bmpExt = ".jpg";
                    break;
                default:
                    break;
            }
            if (bmpExt.Length > 0)
            {
                m_fileName = fileName;   // remember file name

                // Use the world file to get transformation coeffcients
                bool ok = LoadWorldFile(fileName);

                // Load image
                m_bmpfile = System.IO.Path.ChangeExtension(fileName, bmpExt);

                // ResizeBitmap must run before LoadTexture, which divides by m_resize; LoadTexture
                // also sets m_width and m_height, which the m_ready test reads.
                ResizeBitmap();
                LoadTexture();
                m_ready = (ok && m_width > 0 && m_height > 0);
                // Replaces any name set earlier, for example by FromJSON, with the file's base
                // name.
                this.Name = Path.GetFileNameWithoutExtension(fileName);
            }
        }
        //-----------------------------------------------------------------------------
        // Load World file information
        public bool LoadWorldFile(string fileName)
        {
            // Returns false when the file is missing, holds fewer than six lines, or fails to
            // read, which shows an error dialog. Coefficients already written before the failure
            // stay in m_trans.
            bool ret = false;
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(fileName, System.IO.FileMode.Open, 
                        System.IO.FileAccess.Read,
                        System.IO.FileShare.ReadWrite)))
                    {
                        string line;
                        int i = 0;
                        // Reads at most six lines, one coefficient each, with unparsable lines
                        // giving 0. A shorter file still overwrites the leading coefficients but
                        // returns false. The file lists D before B; m_trans holds B at 1, D at 2.
                        while (i < 6 && !sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            m_trans[i == 1 ? 2 : (i == 2 ? 1 : i)] = Utilities.ParseFlt(line, 0);
                            i++;
                        }
                        // True only after six lines, i = 0..5, were consumed.
                        ret = i > 5;
                    }
                }
                catch (Exception e)
                {
                    CommonLib.ShowReadWriteFileError(fileName, e);
                }
            }
            return ret;
        }
        //-----------------------------------------------------------------------------
        public bool LoadGeoFile(string fileName)
        {
            // Searches for the first line starting with "TL ". It then reads "key = value" lines
            // until a "Projection" line or the end of the file. Each prefix is exactly five
            // characters, which Substring(5) skips. A "file=" line sets the image path relative to
            // the geo file's folder. m_fileName is set even if parsing later fails.
            bool ret = false;
            float e1 = 0, n1 = 0, e2 = 0, n2 = 0;
            int x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            if (System.IO.File.Exists(fileName))
            {
                m_fileName = fileName;
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(fileName, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read,
                        System.IO.FileShare.ReadWrite)))
                    {
                        string line;

                        // find TL position 
                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            // Lines before the TL marker are ignored, and the break after the
                            // block means any later TL block is never read.
                            if (line.StartsWith("TL "))
                            {
                                // have TL, read other coordinates
                                while (!sr.EndOfStream)
                                {
                                    line = sr.ReadLine();
                                    if (line.StartsWith("Projection"))
                                        break;
                                    if (line.StartsWith("file="))
                                    {
                                        m_bmpfile = Path.Combine(Path.GetDirectoryName(fileName), line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("x1 = "))
                                    {
                                        x1 = Utilities.ParseInt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("y1 = "))
                                    {
                                        y1 = Utilities.ParseInt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("x2 = "))
                                    {
                                        x2 = Utilities.ParseInt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("y2 = "))
                                    {
                                        y2 = Utilities.ParseInt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("e1 = "))
                                    {
                                        e1 = Utilities.ParseFlt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("n1 = "))
                                    {
                                        n1 = Utilities.ParseFlt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("e2 = "))
                                    {
                                        e2 = Utilities.ParseFlt(line.Substring(5));
                                        continue;
                                    }
                                    if (line.StartsWith("n2 = "))
                                    {
                                        n2 = Utilities.ParseFlt(line.Substring(5));
                                        continue;
                                    }
                                }
                                // calculate transformation coeffcients
                                m_trans[0] = (e2 - e1) / (x2 - x1);
                                // The fit is two-point scale plus offset with no rotation.
                                // Example: x1 = 0, x2 = 1000, e1 = 500000, e2 = 501000 give slot 0
                                // = 1 and slot 4 = 500000. Likewise y1 = 0, y2 = 800, n1 =
                                // 4000800, n2 = 4000000 give slot 3 = -1 and slot 5 = 4000800.
                                m_trans[1] = 0;
                                m_trans[2] = 0;
                                m_trans[3] = (n2 - n1) / (y2 - y1);
                                m_trans[4] = e1 - x1 * m_trans[0];
                                m_trans[5] = n1 - y1 * m_trans[3];
                                // Returns true once a TL block was processed, whichever keys it
                                // held; keys absent from the block keep their initial 0.
                                ret = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    CommonLib.ShowReadWriteFileError(fileName, e);
                }

            }
            return ret;
        }
        //---------------------------------------------------------------------
        // Calculate three points geographic corrdinates to match image
        // assume specified tranformation to account for offset and y axis up
        // if a CoordTrans is specified, give geographic coordinates in primary
        // coordinate system.
        private void SetWorldCoords()
        {
            // Without a coordinate transformation or a known image size, m_trans is left as is.
            if (this.m_coordtran == null || m_width == 0 || m_height == 0)
                return;

            // Samples a 3x3 grid of corners, edge midpoints and centre; a 1000x800 image uses x in
            // {0, 500, 1000} and y in {0, 400, 800}.
            float w = 0.5F * m_width;
            float h = 0.5F * m_height;
            float wx, wy;

            double e, n, x, y;
            Affine afn = new Affine();
            int i = 0, k = 0;
            while (i < 3)
            {
                wy = i * h;
                k = 0;
                while (k < 3)
                {
                    wx = k * w;

                    // transform to secondary coordinates
                    ImageToWorld(wx, wy, out e, out n);
                    // transform to primary coordinates and remember
                    this.m_coordtran.ToPrimary(out x, out y, e, n);
                    // save pairs for affine transformation
                    afn.Add(wx, wy, x, y);
                    k++;
                }
                i++;
            }
            // The nine image-to-primary pairs go to Affine, and its Finalize result replaces
            // m_trans. From then on ImageToWorld, TexToWorld and Prepare yield primary
            // coordinates.
            m_trans = afn.Finalize();
        }
        //-------------------------------------------------------------------------
        public void ResizeBitmap()
        {
            // Does nothing when the image file is missing. DelayCreation lets the pixel size be
            // read without decoding the whole image.
            if (System.IO.File.Exists(m_bmpfile))
            {
                using (var fs = new System.IO.FileStream(m_bmpfile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    BitmapFrame img = BitmapFrame.Create(fs,
                                                         BitmapCreateOptions.DelayCreation,
                                                         BitmapCacheOption.None);
                    int width = img.PixelWidth;
                    int height = img.PixelHeight;

                    // The estimate works out to 16 bytes per pixel; for 4000x3000 that is
                    // 192,000,000 bytes, about 183 MB.
                    float memorySizeInMegaBytes = 32F * width * height / 1024F / 1024F / 8F * 4F;
                    try
                    {
                        // MemoryFailPoint throws InsufficientMemoryException when that many
                        // megabytes cannot be reserved. Disposing it at once releases the
                        // reservation, so this only checks memory.
                        using (var md = new System.Runtime.MemoryFailPoint((int)memorySizeInMegaBytes)) { }
                    }
                    catch (InsufficientMemoryException ex)
                    {
                        // Tries divisors 2, 4, 8, 16, 32 and 64, stopping at the first that fits.
                        // m_resize becomes sqrt(4 * i), so i = 2 gives about 2.83 and i = 4 gives
                        // 4, cutting the pixel count by 4 * i. If none fits, or the first check
                        // passed, m_resize keeps its previous value.
                        int i = 2;
                        while (i < 100)
                        {
                            try
                            {
                                using (var md = new System.Runtime.MemoryFailPoint((int)memorySizeInMegaBytes / (i))) { }
                                m_resize = Math.Sqrt(i * 4);
                                i = 101;
                            }
                            catch
                            {
                                i = i * 2;
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Maps the four image corners to world coordinates, then unprojects them with the given
        /// UTM zone and writes them as a LatLonQuad. Returns true even when writing fails, after
        /// showing an error dialog.
        /// </summary>
        public bool ExportKML(string FileName, int utm_zone)
        {
            double x, y;

            // The corners in order are (0, h-1), (w-1, h-1), (w-1, 0) and (0, 0), using the last
            // pixel index rather than the full size.
            int[] ix = new int[4] { 0, m_width - 1, m_width - 1, 0 };
            int[] iy = new int[4] { m_height - 1, m_height - 1, 0, 0 };

            double[] wx = new double[4];
            double[] wy = new double[4];

            Projection prj = new Projection();
            prj.Zone = utm_zone;


            //-------------------------------------------
            for (int i = 0; i < 4; i++)
            {
                ImageToWorld(ix[i], iy[i], out x, out y);
                prj.Unproject(x, y, out wx[i], out wy[i]);
            }

            // writing KML file

            try
            {
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    sw.WriteLine(@"<?xml version='1.0' encoding='UTF-8'?>");
                    sw.WriteLine(@"<kml xmlns='http://earth.google.com/kml/2.0'>");
                    sw.WriteLine(@"");
                    sw.WriteLine(@"  <GroundOverlay>");
                    // Escape keeps characters such as & or < in the name and file name from
                    // breaking the XML.
                    sw.WriteLine(@"     <name>" + System.Security.SecurityElement.Escape(this.Name) + "</name>");
                    sw.WriteLine(@"    <Icon>");
                    sw.WriteLine(@"      <href>" + System.Security.SecurityElement.Escape(Path.GetFileName(m_bmpfile)) + "</href>");
                    sw.WriteLine(@"    </Icon>");
                    sw.WriteLine(@"");
                    sw.WriteLine(@"    <gx:LatLonQuad>");
                    sw.WriteLine(@"      <coordinates>");

                    // InvariantCulture keeps '.' as the decimal separator whatever the locale;
                    // each line is x then y with ten decimals.
                    for (int i = 0; i < 4; i++)
                        sw.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"          {0:f10},{1:f10}", wx[i], wy[i]));

                    sw.WriteLine(@"      </coordinates>");
                    sw.WriteLine(@"    </gx:LatLonQuad>");

                    sw.WriteLine(@"  </GroundOverlay>");
                    sw.WriteLine(@"</kml>");
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(m_fileName, e);
            }
            return true;
        }

        /// <summary>
        /// m_width and m_height hold the full image size, while the texture is built at that size
        /// divided by m_resize. The quad uses 0..1 texture coordinates, so shrinking the texture
        /// doesn't move the geometry; 8000x6000 with m_resize 4 gives a 2000x1500 texture.
        /// Convert.ToInt16 rounds, and a result above 32767 throws. Any failure, including a
        /// missing file, lands in the catch and shows a message, leaving m_texId unchanged.
        /// </summary>
        public virtual void LoadTexture()
        {
                // Setup texture:
            try
            {
                // load bitmap
                int id = -1;
                using (System.Drawing.Image bmp = System.Drawing.Image.FromFile(m_bmpfile))
                {
                    m_width = bmp.Width;
                    m_height = bmp.Height;
                    var newWidth = Convert.ToInt16((bmp.Width/m_resize));
                    var newHeight = Convert.ToInt16((bmp.Height / m_resize));
                    id = Texture.SetTextureData(new System.Drawing.Bitmap(bmp, newWidth, newHeight));
                }
                m_texId = id;
                // so can calculate coordinates for clicked pixel
                SetWorldCoords();
                // Runs after SetWorldCoords so the quad is built from the reprojected
                // coefficients.
                Prepare();
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to load texture from " + m_bmpfile + " " + e.Message);
            }

        }
        //-----------------------------------------------------------------------------
        // Precompile drawing operations
        public void Prepare()
        {
            // Texture corners (0,1), (1,1), (1,0) and (0,0) map through TexToWorld to image points
            // (0,h), (w,h), (w,0) and (0,0).
            int[] cx = { 0, 1, 1, 0 };
            int[] cy = { 1, 1, 0, 0 };

            double[] x = new double[4];
            double[] y = new double[4];

            // Level -0.01 with an exaggeration of 10 puts the quad at z = -0.1.
            double z = (double)(m_level * m_viewer.VerticalExaggeration);

            GL.Enable(EnableCap.Texture2D);
            // Needs a current GL context. Each call deletes the previous list and allocates a
            // new list id in m_list.
            if (m_list != -1)
                GL.DeleteLists(m_list, 1);
            // Each call compiles a new list id into m_list.
            m_list = GL.GenLists(1);
            GL.NewList(m_list, ListMode.Compile);
            GL.Begin(PrimitiveType.Quads);
            for (int i = 0; i < 4; i++)
            {
                this.TexToWorld(cx[i], cy[i], out x[i], out y[i]);
                GL.TexCoord2(cx[i], cy[i]);
                m_viewer.Vertex(x[i], y[i], z);
                // Bounds only grows, so each Prepare call adds the same four corners again.
                this.Bounds.Add(x[i], y[i], z);
            }

            GL.End();
            GL.EndList();
            GL.Disable(EnableCap.Texture2D);
        }

        //-----------------------------------------------------------------------------
        public override void Draw(Viewer viewer)
        {
            // Once drawn, the layer is skipped until IsReDrawn is cleared. When no list exists
            // yet, this call only compiles it, draws nothing and still marks the layer as drawn.
            if (m_visible && !IsReDrawn)          // check if this layer is turned on
            {

                // The lighting state is saved before it is switched off below, and restored
                // afterwards only if it was on.
                bool SetLight = Light.LightOn;
                if (m_list == -1)
                {
                    Prepare();
                }
                else
                {
                    try
                    {
                        GL.Disable(EnableCap.Light0);
                        GL.Disable(EnableCap.Lighting); // Turn light off otherwise white

                        GL.Enable(EnableCap.Blend);
                        GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                        GL.Enable(EnableCap.Texture2D);

                        // White keeps the texture from being tinted by a colour left over from
                        // earlier drawing.
                        GL.Color3(1.0f, 1.0f, 1.0f);                // set default color to white, needed after loading
                        GL.BindTexture(TextureTarget.Texture2D, m_texId);   // Make texture current
                        if (m_list != -1)
                            GL.CallList(m_list);
                        else
                        {
                            Prepare();
                        }

                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Turns texturing off even after an error, which the empty catch swallows.
                        GL.Disable(EnableCap.Texture2D);
                    }
                }
                if (SetLight)
                    Light.LightOn = true;
                IsReDrawn = true;
            }
        }
        //-----------------------------------------------------------------------------
        // Convert from image coordinates (xi, yi) 0 <= xi <  width  where width and  height are image dimensions
        // to world coordinates
        public void ImageToWorld(float xi, float yi, out double x, out double y)
        {
            // Example: coefficients {2, 0, 0, -2, 500000, 4000000} map pixel (10, 20) to x =
            // 500020, y = 3999960.
            x = m_trans[0] * xi + m_trans[1] * yi + m_trans[4];
            y = m_trans[2] * xi + m_trans[3] * yi + m_trans[5];
        }
        //-----------------------------------------------------------------------------
        // Convert from world coordinates to image coordiantes (0 <= x < width, 0 <= y < height)
        public void WorldToImage(float wx, float wy, out float x, out float y)
        {
            // Inverts ImageToWorld using the reciprocal of the 2x2 determinant. With the
            // ImageToWorld example, det = -0.25, and (500020, 3999960) maps back to (10, 20). The
            // float parameters round large projected coordinates to float precision first.
            float det = 1.0F / (float)(m_trans[0] * m_trans[3] - m_trans[1] * m_trans[2]);
            x = (float)(m_trans[3] * (wx) - m_trans[1] * (wy) - m_trans[4] * m_trans[3] + m_trans[1] * m_trans[5]) * det;
            y = (float)(m_trans[0] * (wy) - m_trans[2] * (wx) - m_trans[0] * m_trans[5] + m_trans[4] * m_trans[2]) * det;
        }
        //-----------------------------------------------------------------------------
        // Convert image point to world coordiantes given values between 0 and 1 in X and Y
        public void TexToWorld(float tx, float ty, out double wx, out double wy)
        {
            // Scales 0..1 by the full image size, so tx = 0.5 on a 1000-pixel-wide image is image
            // x = 500.
            ImageToWorld(tx * m_width, ty * m_height, out wx, out wy);
        }
        //-----------------------------------------------------------------------------
        // Convert world coordinates to texture coordinates between 0 and 1 in X and Y
        public void WorldToTex(float wx, float wy, out float tx, out float ty)
        {
            // Divides by the full image size, the inverse of TexToWorld.
            float x, y;
            WorldToImage(wx, wy, out x, out y);
            tx = x / m_width;
            ty = y / m_height;
        }
        //-----------------------------------------------------------------------------
        public override string ToString()
        {
            // Returns Name, which LoadFromFile sets to the world file's base name.
            return this.Name;
        }

        /// <summary>
        /// Stores the menu in m_menu and returns it; "View extent" appears only outside 3D views,
        /// and "-" adds a separator.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Change properties", this.ChangePropertiesClick));
            if (!this.m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("View extent", this.ViewExtentClick));
            m_menu.MenuItems.Add(new MenuItem("Export data", this.ExportDataClick));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem("Remove layer", this.RemoveLayerClick));
            return m_menu;
        }
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            base.ChangePropertiesClick(sender, e);
        }
        /// <summary>
        /// Asks for a .kml path, saves its folder as the working folder, then asks for a UTM zone
        /// with 0 shown. ExportKML runs only when the zone dialog returns OK and the text parses as
        /// an integer; anything else silently skips the export. Exceptions are shown in a message
        /// box.
        /// </summary>
        public virtual void ExportDataClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "KML Files |*.kml";
                sd.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (sd.ShowDialog() == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sd.FileName));

                    int zone = 0;
                    var result = InputBox.Show("Please insert UTM zone", "UTM Zone", zone.ToString());
                    if (result.ReturnCode == DialogResult.OK && int.TryParse(result.Text, out zone))
                        this.ExportKML(sd.FileName, zone);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Raster Layer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes the layer's fields under one INI section, with the six coefficients joined by
        /// commas. The key is spelled "transormation", which is the spelling ReadSection,
        /// ReadIniFile and FromJSON look up. "Primary" and "Secondary" are written empty.
        /// </summary>
        public override void WriteSection(String FileName, String Section)
        {
            IniFile fo = new IniFile(FileName);

            fo.WriteString(Section, "type", "Raster");
            fo.WriteString(Section, "name", this.Name);
            fo.WriteString(Section, "image", m_bmpfile);
            fo.WriteInteger(Section, "kind", (int)this.m_type);
            fo.WriteString(Section, "Primary", "");
            fo.WriteString(Section, "Secondary", "");
            fo.WriteString(Section, "width", m_width.ToString());
            fo.WriteString(Section, "height", m_height.ToString());
            fo.WriteString(Section, "level", m_level.ToString());
            string s = "";
            for (int i = 0; i < 6; i++)
                s = s + m_trans[i].ToString() + ",";
            fo.WriteString(Section, "transormation", s.Substring(0, s.Length - 1));
            fo.Flush();
            fo = null;
        }
        /// <summary>
        /// Fewer than six comma-separated values leave m_trans unchanged, and a missing level
        /// defaults to -10. No image is loaded and the size isn't restored here.
        /// </summary>
        public override void ReadSection(String FileName, String Section)
        {
            IniFile f = new IniFile(FileName);

            Name = f.ReadString(Section, "name", "");
            m_bmpfile = f.ReadString(Section, "image", "");
            m_level = (float)f.ReadFloat(Section, "level", -10.0);

            String[] s = f.ReadString(Section, "transormation", "").Split(new char[1] { ',' });
            if (s.Length >= 6)
            {
                for (int i = 0; i < 6; i++)
                    m_trans[i] = Utilities.ParseDbl(s[i]);
            }
            f = null;

        }
        /// <summary>
        /// The base class writes first; type is written as an integer, matching the cast in
        /// ReadIniFile.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, String Section)
        {
            base.WriteIniFile(fo, Section);

            fo.WriteLine("type = {0}", (int)this.m_type);
            fo.WriteLine("name = {0}", this.Name);
            fo.WriteLine("image = {0}", m_bmpfile);
            fo.WriteLine("level = {0}", m_level);
            fo.WriteLine("image = {0}", m_bmpfile);
            fo.WriteLine("world = {0}", m_fileName);
            string s = "";
            for (int i = 0; i < 6; i++)
                s = s + m_trans[i].ToString() + ",";
            fo.WriteLine("transormation = {0}", s.Substring(0, s.Length - 1));

        }
        /// <summary>
        /// An unparsable coefficient keeps its current value through ParseDbl's default; fewer than
        /// six values leave m_trans unchanged. The base reader runs last, and no image or texture
        /// is loaded here.
        /// </summary>
        public override void ReadIniFile(IniFile fi, String Section)
        {
            m_type = (LayerType)fi.ReadInteger(Section, "type", 0);
            Name = fi.ReadString(Section, "name", "");
            m_bmpfile = fi.ReadString(Section, "image", "");
            m_fileName = fi.ReadString(Section, "world", "");
            m_level = (float)fi.ReadFloat(Section, "level", -10.0);

            String[] s = fi.ReadString(Section, "transormation", "").Split(new char[1] { ',' });
            if (s.Length >= 6)
            {
                for (int i = 0; i < 6; i++)
                    m_trans[i] = Utilities.ParseDbl(s[i], m_trans[i]);
            }

            base.ReadIniFile(fi, Section);
        }
        //-----------------------------------------------------------------------------

        public static RasterLayer FromJSON(Viewer viewer, JObject obj)
        {
            // Builds a layer from JSON keys, each optional. If the world file named there exists,
            // it finishes with LoadFromFile, which loads the image and texture.
            double tmp;
            var layer = new RasterLayer(viewer, 0);
            layer.Type = LayerType.Raster;

            if (obj.ContainsKey("name"))
            {
                layer.Name = obj["name"].ToString();
            }
            if (obj.ContainsKey("level") && Double.TryParse(obj["level"].ToString(), out tmp))
            {
                layer.Elevation = (float)tmp;
            }
            if (obj.ContainsKey("utm_zone"))           // Projection definition for raster
            {
                // Reuses an existing CoordTrans or creates one; the zone changes only when
                // "utm_zone" parses as an integer.
                layer.CoordTrans = layer.CoordTrans ?? new CoordTrans();

                // Coordinate transformations
                int zone = layer.CoordTrans.SecondaryZone;
                if (Int32.TryParse(obj["utm_zone"].ToString(), out zone))
                    layer.CoordTrans.SecondaryZone = zone;


            }
            // Accepts either spelling, preferring "transformation"; ToJSON writes the other one.
            string trKey = obj.ContainsKey("transformation") ? "transformation" : "transormation";
            if (obj.ContainsKey(trKey))           // Projection definition for raster
            {
                // Transformation coefficients
                JArray array = JArray.Parse(obj[trKey].ToString());
                // Applied only with exactly six entries; an entry that doesn't parse stays 0 in
                // the new array.
                if (array.Count == 6)
                {
                    double[] trans = new double[6];
                    for (int i = 0; i < 6; i++)
                    {
                        if (Double.TryParse(array[i].ToString(), out tmp))
                            trans[i] = tmp;
                    }
                    layer.Transformation = trans;
                }
            }

            if (obj.ContainsKey("image"))             // raster image
                layer.ImageFile = obj["image"].ToString();
            if (obj.ContainsKey("world"))             // world file (pgw, w3w, etc)
                layer.WorldFile = obj["world"].ToString();
            // Read as [xmin, xmax, ymin, ymax]; each axis is set only when both of its values
            // parse, and "extent" wins over "bounds".
            string exKey = obj.ContainsKey("extent") ? "extent" : "bounds";
            if (obj.ContainsKey(exKey))           // Extent
            {
                JArray array = JArray.Parse(obj[exKey].ToString());
                if (array.Count >= 4)
                {
                    if (double.TryParse(array[0].ToString(), out tmp))
                    {
                        double xmax;
                        if (double.TryParse(array[1].ToString(), out xmax))
                            layer.Bounds.SetLimX(tmp, xmax);
                    }
                    if (double.TryParse(array[2].ToString(), out tmp))
                    {
                        double ymax;
                        if (double.TryParse(array[3].ToString(), out ymax))
                            layer.Bounds.SetLimY(tmp, ymax);

                    }
                }
            }

            // LoadFromFile then overrides Name, ImageFile (the world path with .jpg) and the
            // coefficients read from the world file, so the JSON values for those are replaced.
            if (File.Exists(layer.WorldFile))
                layer.LoadFromFile(layer.WorldFile);

            return layer;

        }

        /// <summary>
        /// Writes the "transormation" and "bounds" keys, which FromJSON takes as fallbacks. "width"
        /// and "height" are written but FromJSON ignores them, and "utm_zone" appears only when a
        /// coordinate transformation exists.
        /// </summary>
        public JObject ToJSON()
        {
            var tr = new JArray();
            for (int i = 0; i < 6; i++)
                tr.Add(m_trans[i]);

            var ret = new JObject();
            ret["name"] = this.Name;
            ret["type"] = "raster";
            ret["width"] = this.m_width;
            ret["height"] = this.m_height;
            ret["level"] = this.m_level;
            if (m_coordtran != null)
                ret["utm_zone"] = this.m_coordtran.SecondaryZone;
            ret["transormation"] = tr;
            ret["world"] = this.m_fileName;
            ret["image"] = this.m_bmpfile;
            ret["bounds"] = this.m_bounds.ToJSON();

            return ret;
        }
        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// GL objects are deleted only when disposing and a GL context is current on this thread.
        /// The flag is set either way, so a call without a context never retries.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (OpenTK.Graphics.GraphicsContext.CurrentContext != null)
                    {
                        GL.DeleteTexture(this.m_texId);
                        if (m_list != -1)
                            GL.DeleteLists(m_list, 1);
                    }
                }
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running again after an explicit Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Goes through the public Dispose, so the context check in Dispose(bool) decides whether
        /// any GL deletion happens here.
        /// </summary>
        ~RasterLayer()
        {
            Dispose();
        }
        #endregion
    }
}
