/*
 * Loads a set of georeferenced raster images described by an INI file, draws them as one layer,
 * and exports their outlines to KML. LoadFromFile makes two passes over the INI sections. The
 * first pass adds up an estimated memory need from each image's pixel size. If the process cannot
 * reserve that much, it works out a factor that is then passed to every RasterLayer it builds. The
 * second pass builds each image's image-to-world transform from control points, creates the
 * RasterLayer objects into m_images and merges their bounds. Draw and ExportKML walk that same
 * list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Runtime;
using System.Globalization;

namespace EVRALIX
{
    public class GeoImageLayer : Layer
    {
        /// <summary>
        /// Child images in load order. LoadFromFile appends to this list without clearing it, so
        /// loading twice keeps the earlier images.
        /// </summary>
        protected List<RasterLayer> m_images;
        public List<RasterLayer> Images
        {
            get { return m_images; }
            set { m_images = value; }
        }
        /// <summary>
        /// IsReDrawn makes repeated calls do nothing until something resets it. Each child's flag
        /// is cleared first, so every image is drawn even if it was already drawn on its own.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || IsReDrawn)
                return;
            foreach (RasterLayer image in m_images)
            {
                image.IsReDrawn = false;
                image.Draw(viewer);
            }
        
            IsReDrawn = true;
        }

        /// <summary>
        /// InitContexMenu reads m_isView3D, so the flag must be set before the menu is built.
        /// </summary>
        public GeoImageLayer(Viewer viewer, int id, bool isView3D = false) : base(id)
        {
            m_images = new List<RasterLayer>();
            m_type = LayerType.GeoImages;
            m_isView3D = isView3D;		
            m_viewer = viewer;
            InitContexMenu();
        }

        /// <summary>
        /// Expects an INI file with a Count in [GeoImages] and sections GeoImage1..GeoImageN, with
        /// image paths resolved against the INI file's folder. Missing or failing images are
        /// skipped, so the layer may hold fewer images than Count.
        /// </summary>
        public override void LoadFromFile(string fileName, object options = null)
        {
            string image_fname;
            // Running total in megabytes over all images checked so far. Each MemoryFailPoint asks
            // for this whole total, not just the current image's share.
            double requiredMemory = 0.0;
            int i, width, height, x, y, pointCount;
            // Stays 1 when every reservation succeeds. Otherwise it grows as less memory turns out
            // to be available.
            double factor = 1d;
            double px, py;
            double[] im2world = new double[6];
            string folderIni = Path.GetDirectoryName(fileName);
            string current_folder = Directory.GetCurrentDirectory();
            // The working folder is switched for the load and restored at the end and before an
            // early return.
            Directory.SetCurrentDirectory(folderIni);
            IniFile ini = new IniFile(fileName);
            string section = "GeoImages";
            int count = ini.ReadInteger(section, "Count", 0);
            // First pass: only sizes the images and probes memory, and nothing from it is kept
            // except factor.
            for (i = 1; i <= count; i++)
            {
                section = "GeoImage" + i.ToString();
                image_fname = ini.ReadString(section, "FileName", "");
                if (string.IsNullOrWhiteSpace(image_fname))
                    continue;
                image_fname = Path.Combine(folderIni, image_fname);
                if (!File.Exists(image_fname))
                    continue;
                using (FileStream stream = new FileStream(image_fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        // DelayCreation with no caching reads the pixel size from the header
                        // without decoding pixel data. An unreadable image is skipped here and
                        // adds nothing to the total.
                        var bitmapFrame = BitmapFrame.Create(stream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None);
                        width = bitmapFrame.PixelWidth;
                        height = bitmapFrame.PixelHeight;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // Assumes 32 bits per pixel plus half again. The divisions are done on a long,
                    // so fractions drop before the 1.5 is applied: a 4000x3000 image gives
                    // 384,000,000 /1024 = 375,000, /1024 = 366, /8 = 45, times 1.5 = 67.5 MB.
                    requiredMemory += 32L * width * height / 1024 / 1024 / 8 * 1.5;
                    try
                    {
                        // The reservation is released at once; it only tests that this many
                        // megabytes could be had. Max(1, ...) keeps the request positive for tiny
                        // images, and on success continue moves on to the next image.
                        using (MemoryFailPoint m = new MemoryFailPoint(Math.Max(1, (int)requiredMemory))) { }
                        continue;
                    }
                    catch (InsufficientMemoryException)
                    {
                        // When image i is the first to fail, the factor depends on how many images
                        // fit before it: with Count 9 and failure at i = 4, factor = sqrt(10 / 3)
                        // ≈ 1.83.
                        if (i != 1)
                            factor = Math.Sqrt((count + 1) / (double)(i - 1));
                        else if (i == 1)
                        {
                            // When even the first image fails, i is reused as a divisor, trying
                            // the total over 2, 4, 8, 16, 32 and 64. With Count 3 and success at
                            // 4, factor = sqrt(3 * 4 * 2) ≈ 4.9. If none of them fit, the method
                            // returns with no images loaded.
                            i = 2;
                            while (i < 100)
                            {
                                try
                                {
                                    using (MemoryFailPoint m = new MemoryFailPoint((int)(requiredMemory / i))) { }
                                    factor = Math.Sqrt(count * i * 2);

                                    // 101 marks success; any other value after the loop means
                                    // no reservation fit.
                                    i = 101;
                                }
                                catch
                                {
                                    i *= 2;
                                }
                            }
                            if (i != 101)
                            {
                                Directory.SetCurrentDirectory(current_folder);
                                return;
                            }
                        }
                        // Setting i to Count ends the first pass after the first failure, so later
                        // images are not probed.
                        i = count;
                    }
                }
            }
            // Second pass re-reads the INI file from the start.
            ini = new IniFile(fileName);
            section = "GeoImages";
            count = ini.ReadInteger(section, "Count", 0);
            for (i = 1; i <= count; i++)
            {
                section = "GeoImage" + i.ToString();
                image_fname = ini.ReadString(section, "FileName", "");
                // Only the file name part is kept here, so each image must sit directly in the INI
                // file's folder. The first pass instead combines the stored path as written.
                image_fname = Path.GetFileName(image_fname);
                if (string.IsNullOrWhiteSpace(image_fname))
                    continue;
                image_fname = Path.Combine(folderIni, image_fname);
                if (!File.Exists(image_fname))
                {
                    Console.WriteLine("Image file not found: " + image_fname);
                    continue;
                }
                Affine affine = new Affine();
                affine.Init();
                pointCount = ini.ReadInteger(section, "PointCount", 0);
                // With fewer than two listed points, exactly two control points come from the
                // imX/imY/wx/wy keys. Their world coordinates go through m_coordtran.ToPrimary
                // before being paired with pixel positions.
                if (pointCount < 2)
                {
                    x = ini.ReadInteger(section, "imX1", 0);
                    y = ini.ReadInteger(section, "imY1", 0);
                    double wx1 = ini.ReadFloat(section, "wx1", 0);
                    double wy1 = ini.ReadFloat(section, "wy1", 0);
                    m_coordtran.ToPrimary(out px, out py, wx1, wy1);
                    affine.Add(x, y, px, py);
                    x = ini.ReadInteger(section, "imX2", 0);
                    y = ini.ReadInteger(section, "imY2", 0);
                    double wx2 = ini.ReadFloat(section, "wx2", 0);
                    double wy2 = ini.ReadFloat(section, "wy2", 0);
                    m_coordtran.ToPrimary(out px, out py, wx2, wy2);
                    affine.Add(x, y, px, py);
                    im2world = affine.Finalize();
                }
                else
                {
                    string[] xy;
                    for (int k = 0; k < pointCount; k++)
                    {
                        // Each PointN has the form "pixelX,pixelY,worldX,worldY", and entries with
                        // fewer than four fields are skipped. A field that fails to parse becomes
                        // 0 instead of rejecting the point, and the doubles are parsed with the
                        // current culture.
                        xy = ini.ReadString(section, "Point" + (k + 1).ToString(), "").Split(',');
                        if (xy.Length < 4)
                            continue;
                        int.TryParse(xy[0], out x);
                        int.TryParse(xy[1], out y);
                        double.TryParse(xy[2], out px);
                        double.TryParse(xy[3], out py);
                        m_coordtran.ToPrimary(out px, out py, px, py);						
                        affine.Add(x, y, px, py);
                    }
                    im2world = affine.Finalize();
                }

                try
                {
                    // The factor from the first pass goes to every image alike. A failure here
                    // only logs the message and skips this image.
                    RasterLayer image = new RasterLayer(m_viewer, image_fname, im2world, factor);
                    image.Name = Path.GetFileNameWithoutExtension(image_fname);
                    image.ImageFile = image_fname;
                    image.ResizeBitmap();
                    image.Transformation = im2world;
                    image.LoadTexture();
                    m_images.Add(image);
                    // Bounds grow only for images that loaded successfully.
                    m_bounds.Check(image.Bounds);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            m_fileName = fileName;
            ini = null;
            Directory.SetCurrentDirectory(current_folder);
        }
        /// <summary>
        /// Returns the same menu it stores in m_menu. The set-bounds item is added only outside a
        /// 3D view, so item positions differ between 2D and 3D.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu = new System.Windows.Forms.ContextMenu();
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Изменить свойства", new System.EventHandler(ChangePropertiesClick)));
            if (!m_isView3D)
                m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Установить границы", new System.EventHandler(ViewExtentClick)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Выгрузить векторные данные", new System.EventHandler(ExportDataClick)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Удалить слой", new System.EventHandler(RemoveLayerClick)));
            return m_menu;
        }
        /// <summary>
        /// Exports only if a file is chosen, the zone prompt is confirmed and its text parses as an
        /// integer. The chosen folder is remembered even if the zone prompt is cancelled, and
        /// exceptions are shown in a message box.
        /// </summary>
        public void ExportDataClick(object sender, EventArgs e)
        {
            try
            {
                var sfd = new SaveFileDialog();
                sfd.Filter = "All KML files|*.kml";
                sfd.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {           
                    int utm_zone = 0;
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sfd.FileName));
                    var result = InputBox.Show("Введите номер зоны (номер ЗУМа)", "Export Images to KML", utm_zone.ToString());
                    if (result.ReturnCode == DialogResult.OK && Int32.TryParse(result.Text, out utm_zone))
                    {
                        this.ExportKML(sfd.FileName, utm_zone);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
        }

        /// <summary>
        /// Writes one placemark per image, whose polygon is the image's four corner pixels mapped
        /// through its transform and unprojected in the given zone to longitude/latitude. Write
        /// errors go to CommonLib.ShowReadWriteFileError, and the method still returns true.
        /// </summary>
        public bool ExportKML(string fileName, int utm_zone)
        {
            double x, y;
            float[] xs = new float[4], ys = new float[4];
            double[] lons = new double[4], lats = new double[4];
            Projection proj = new Projection();
            proj.Zone = utm_zone;
            try
            { 
                using (var sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("<kml xmlns=\"http://earth.google.com/kml/2.0\">");
                    sw.WriteLine("<Folder>");
                    sw.WriteLine("<name>EVRALIX Observations</name>");
                    sw.WriteLine("<Style id=\"sn_shaded_envelope\">");
                    sw.WriteLine("<IconStyle>");
                    sw.WriteLine("</IconStyle>");
                    sw.WriteLine("</Style>");
                    foreach (RasterLayer image in m_images)
                    {
                        // Corner pixels in the order (0, H-1), (W-1, H-1), (W-1, 0), (0, 0), which
                        // is the order the coordinates are written in.
                        xs[0] = 0; xs[1] = image.Width - 1; xs[2] = image.Width - 1; xs[3] = 0;
                        ys[0] = image.Height - 1; ys[1] = image.Height - 1; ys[2] = 0; ys[3] = 0;
                        for (int j = 0; j < 4; j++)
                        {
                            image.ImageToWorld(xs[j], ys[j], out x, out y);
                            proj.Unproject(x, y, out lons[j], out lats[j]);

                        }
                        sw.WriteLine("<Placemark>");
                        // Escape keeps characters such as < and & in the name from breaking the
                        // XML.
                        sw.WriteLine("<name>" + System.Security.SecurityElement.Escape(image.Name) + "</name>");
                        sw.WriteLine("<description><![CDATA[");
                        sw.WriteLine("File : " + Path.GetFileName(image.FileName) + "<br>");
                        sw.WriteLine("]]></description>");
                        sw.WriteLine("<styleUrl>#sn_shaded_envelope</styleUrl>");
                        sw.WriteLine("<Polygon><outerBoundaryIs><LinearRing>");
                        sw.WriteLine("<coordinates>");
                        for (int j = 0; j < 4; j++)
                        {
                            // Printed with the invariant culture, so the decimal separator never
                            // merges with the coordinate separator.
                            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1}", lons[j], lats[j]));
                        }
                        sw.WriteLine("</coordinates>");
                        sw.WriteLine("</LinearRing></outerBoundaryIs></Polygon>");
                        sw.WriteLine("</Placemark>");
                    }
                    sw.WriteLine("</Folder>"); ;
                    sw.WriteLine("</kml>");
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(fileName, exc, true);
            }
            return true;
        }
        /// <summary>
        /// These overrides add nothing to the base behavior, so the image list itself is neither
        /// written nor read here.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
        }

        public override void WriteIniFile(IniFile fi, string Section)
        {
            base.WriteIniFile(fi, Section);
        }

        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);
        }
    }
}
