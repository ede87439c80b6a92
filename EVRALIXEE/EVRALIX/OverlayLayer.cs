/*
 * Holds a map layer of vector objects (mostly Polyline3D lines, plus Point3D, Polygon and Object3D
 * items) in the inherited m_objects list, and moves them between that list and several text, JSON,
 * binary shapefile and INI formats. Loaders parse a file and convert coordinates through
 * m_coordtran.ToPrimary when a transform is set. They append polylines either through Add, which
 * also updates bounds, the point-weighted centroid sums and the display list, or straight into
 * m_objects. The plain-text exporters walk m_objects and convert back with FromPrimary. Drawing
 * pushes the layer's line, marker and smoothing settings onto every polyline each pass and loads
 * vertex buffers lazily, guarded by m_readyVBO, which ReDraw clears; editing, selection and INI
 * methods find, change or rebuild objects in the same list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
    /// <summary>
    /// Layer of vector objects kept in the inherited m_objects list. Most members act only on
    /// Polyline3D entries and pass over the others, while drawing, picking and the INI code also
    /// handle Object3D and Point3D items. Disposal empties the list through RemoveAt.
    /// </summary>
    public class OverlayLayer : Layer, IDisposable
    {
        /// <summary>
        /// Index into m_objects of the polyline last found by GetLineAt, or -1 when nothing is
        /// selected. ReplaceSelected and SelectedID read it and ClearSelection resets it. Because
        /// it is a position, adding or removing objects afterwards can make it refer to a different
        /// entry.
        /// </summary>
        protected int m_line_id = -1;
        /// <summary>
        /// Whether river-mile labels are shown. Draw draws a polyline's RiverMiles only while this
        /// is true, and the INI methods save and restore it.
        /// </summary>
        protected bool m_show_rm = true;
        /// <summary>
        /// Closed or open flag that IsClose pushes onto every polyline and WriteIniFile saves.
        /// </summary>
        protected bool m_is_close = false;
        /// <summary>
        /// Running sums of X, Y and Z, each weighted by the point count of the polyline passed to
        /// Add. Centroid divides them by m_count, so this field is not the mean itself.
        /// </summary>
        protected Point3D m_centroid = new Point3D(0, 0, 0);
        /// <summary>
        /// Total number of points behind the sums in m_centroid. Only Add(Polyline3D) raises it, so
        /// lines put straight into m_objects by other loaders do not count. ReadIniFile also
        /// overwrites it from the saved value.
        /// </summary>
        protected int m_count = 0;

        /// <summary>
        /// Set once vertex buffers have been loaded. Draw and Draw3D load them only while it is
        /// false, and ReDraw clears it to force a reload on the next pass.
        /// </summary>
        protected bool m_readyVBO = false;
        /// <summary>
        /// True when the layer holds Collada 3D objects. It adds the sub-object entry to the
        /// context menu, which is why Load3Dobj rebuilds the menu after setting it.
        /// </summary>
        public bool isObject = false;

        /// <summary>
        /// Bounds handed to ColladaModel.LoadColladaFile when AddSubObject loads sub-objects.
        /// </summary>
        public Bounds newBound = new Bounds();
        /// <summary>
        /// Time values of the 3D objects in the order they were added: the main object's
        /// TimeControl first, then one per loaded sub-object. CheckTime passes the list to each
        /// Object3D so it can decide its state for the current time.
        /// </summary>
        protected List<float> timeCtrlArray;
        /// <summary>
        /// Start and end of the time range handed to the sub-object dialog in AddSubObject.
        /// </summary>
        public float TStart = 0;
        public float TEnd = 0;

        /// <summary>
        /// Parameterless constructor, used by FromJSON. It lists in m_formats the file layer types
        /// the layer can be loaded as, and builds the context menu with whatever m_isView3D the
        /// base class holds.
        /// </summary>
        public OverlayLayer()
        {
            m_line_id = -1;
            m_show_rm = true;
            m_centroid = new Point3D(0, 0, 0);
            newBound = new Bounds();

            InitContexMenu();
            m_type = LayerType.VectorData;
            m_formats = new LayerType[] { LayerType.XYZ, LayerType.LandBoundary, LayerType.Splines, LayerType.Polyline2D, LayerType.Polyline3D };
        }
        /// <summary>
        /// Constructor for a layer with an ID. m_isView3D must be set before InitContexMenu,
        /// because the menu leaves out the zoom-to-extent item for 3D views.
        /// </summary>
        public OverlayLayer(int id, bool isView3D = false) : base(id)
        {
            m_line_id = -1;
            m_show_rm = true;
            m_centroid = new Point3D(0, 0, 0);
            newBound = new Bounds();

            m_type = LayerType.VectorData;
            m_isView3D = isView3D;
            InitContexMenu();
        }

        /// <summary>
        /// Layer default pen. Setting it gives the pen only to polylines whose Style is null, so
        /// lines with their own pen keep it. Draw also falls back to this pen for any polyline
        /// still without one.
        /// </summary>
        public Pen LineStyle
        {
            get { return m_line; }
            set
            {
                m_line = value;
                foreach(var obj in m_objects)
                {
                    if (obj is Polyline3D) (obj as Polyline3D).Style = (obj as Polyline3D).Style ?? m_line;
                }
            }
        }
        /// <summary>
        /// Turns line drawing on or off for every polyline, and gives lines that are shown but have
        /// no pen the layer pen. Draw copies the flag onto each polyline again on every pass, so
        /// this setting wins over per-line changes.
        /// </summary>
        public bool IsShowLines
        {
            get { return m_showline; }
            set
            {
                m_showline = value;
                foreach (var obj in m_objects)
                {
                    if (obj is Polyline3D)
                    {
                        Polyline3D poly = obj as Polyline3D;
                        poly.ShowLines = m_showline;
                        if (poly.ShowLines && poly.Style == null) poly.Style = m_line;
                    }
                }
            }
        }
        /// <summary>
        /// Point-weighted mean of all points added through Add, or null when none were. Example: a
        /// 2-point line centred at (0,0,0) and a 4-point line centred at (3,0,0) leave sums
        /// (12,0,0) and count 6, giving (2,0,0).
        /// </summary>
        public Point3D Centroid
        {
            get
            {
                if (m_count > 0)
                {
                    return new Point3D(m_centroid.X / m_count, m_centroid.Y / m_count, m_centroid.Z / m_count);
                }
                return null;
            }
        }
        /// <summary>
        /// Index recorded by the last successful GetLineAt, or -1 when nothing is selected.
        /// </summary>
        public int SelectedID
        {
            get { return m_line_id; }
        }
        /// <summary>
        /// Shows or hides markers on every polyline. Lines that show markers but have none set take
        /// the layer marker.
        /// </summary>
        public bool IsShowMarkers
        {
            get { return m_marked; }
            set
            {
                m_marked = value;
                foreach (var obj in m_objects)
                {
                    if (obj is Polyline3D)
                    {
                        Polyline3D poly = obj as Polyline3D;
                        poly.ShowMarkers = m_marked;
                        if (poly.ShowMarkers && poly.Marker == null) poly.Marker = m_marker;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the layer marker and, unlike LineStyle, overwrites the marker of every polyline,
        /// also reapplying the current show-markers flag.
        /// </summary>
        public SymbolObject MarkerStyle
        {
            get { return m_marker; }
            set
            {
                m_marker = value;
                foreach (var obj in m_objects)
                {
                    if (obj is Polyline3D)
                    {
                        (obj as Polyline3D).ShowMarkers = m_marked;
                        (obj as Polyline3D).Marker = m_marker;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the closed flag onto every polyline. Lines added later are not touched until the
        /// property is set again.
        /// </summary>
        public bool IsClose
        {
            get { return m_is_close; }
            set
            {
                m_is_close = value;
                foreach (var obj in m_objects)
                {
                    if (obj is Polyline3D)
                    {
                        (obj as Polyline3D).IsClosed = m_is_close;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the river-mile flag onto every polyline. Draw also checks m_show_rm itself before
        /// drawing river miles.
        /// </summary>
        public bool IsShowRM
        {
            get { return m_show_rm; }
            set
            {
                m_show_rm = value;
                foreach (var obj in m_objects)
                {
                    if (obj is Polyline3D)
                    {
                        (obj as Polyline3D).ShowRiverMiles = m_show_rm;
                    }
                }
            }
        }

        /// <summary>
        /// Main way to add a polyline: sets its parent, appends it, widens the layer bounds and
        /// adds its points to the centroid sums. Example: a line with 3 points and centroid (1,2,0)
        /// adds (3,6,0) to m_centroid and 3 to m_count. ClearDisplayList is called so the cached
        /// drawing is rebuilt with the new line.
        /// </summary>
        public void Add(Polyline3D line)
        {
            line.Parent = this;
            m_objects.Add(line);
            m_bounds.Check(line.Bounds);

            var c = line.Centroid;
            // A polyline with no centroid, for instance an empty one, is still added but leaves
            // the sums unchanged.
            if (c != null)
            {
                var cnt = line.PointCount;
                m_centroid.Add(cnt * c.X, cnt * c.Y, cnt * c.Z);
                m_count += cnt;
            }

            ClearDisplayList();
            return;
        }
        /// <summary>
        /// Wraps a raw point list in a new polyline and adds it through Add, so the same bounds and
        /// centroid bookkeeping applies.
        /// </summary>
        public void Add(List<Point3D> points)
        {
            Polyline3D line = new Polyline3D();
            line.AddPoints(points);
            Add(line);
        }

        /// <summary>
        /// Calls ShortestSegment on every polyline with the same value passed by reference, so each
        /// call sees what earlier calls left there. The point returned comes from the last polyline
        /// that returned a non-null point, or is null when none did.
        /// </summary>
        public Point3D ShortestSegment(ref double value)
        {
            Point3D basePoint = null;
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    Point3D basePoint2 = ((Polyline3D)obj).ShortestSegment(ref value);
                    if (basePoint2 != null) basePoint = basePoint2;
                }
            }
            return basePoint;
        }

        /// <summary>
        /// Loads a file according to the layer type already held in m_type, not the file extension;
        /// types without a case load nothing but still rename the layer. After a Splines load,
        /// every polyline in the layer, including ones present before, is switched to spline type.
        /// For shapefiles a bool option decides whether the attribute dialog for labels is offered,
        /// defaulting to true.
        /// </summary>
        public override void LoadFromFile(string fileName, object options = null)
        {
            switch (m_type)
            {
                case LayerType.Splines: LoadFromFileLDB(fileName); foreach (object obj in m_objects) if (obj is Polyline3D) (obj as Polyline3D).Type = PolylineType.Spline; break;
                case LayerType.LandBoundary: LoadFromFileLDB(fileName); break;
                case LayerType.Polyline2D:
                case LayerType.Polyline3D: LoadFromFileP2D(fileName); break;
                case LayerType.XYZ: LoadFromFileXYZC(fileName); break;
                case LayerType.Shapefile: LoadFromFileSHP(fileName, options is bool ? (bool)options : true); break;
                case LayerType.Keyhole: LoadFromFileKML(fileName); break;
                case LayerType.Mapinfo: LoadFromFileMIF(fileName); break;
                case LayerType.GeoJSON: LoadFromFileGeoJSON(fileName); break;
                case LayerType.Shoreline: LoadFromFileBLN(fileName); break;
            }
            Name = Path.GetFileName(fileName);
            m_fileName = fileName;
        }
        /// <summary>
        /// Chooses the loader from the lower-cased file extension and sets m_type to match, so a
        /// later LoadFromFile would take the same path. The .json and .bln branches leave m_type
        /// unchanged, and an unknown extension loads nothing while still setting the name and file
        /// name.
        /// </summary>
        public virtual void ReadFromFile(string fileName, bool createLabels = true)
        {
            string extension = Path.GetExtension(fileName).ToLower();
            switch (extension)
            {
                case ".ldb":
                    m_type = LayerType.LandBoundary;
                    LoadFromFileLDB(fileName);
                    break;
                case ".p2d":
                    m_type = LayerType.Polyline3D;
                    LoadFromFileP2D(fileName);
                    break;
                case ".shp":
                    m_type = LayerType.Shapefile;
                    LoadFromFileSHP(fileName, createLabels);
                    break;
                case ".kml":
                case ".kmz":
                    m_type = LayerType.Keyhole;
                    LoadFromFileKML(fileName);
                    break;
                case ".xyz":
                case ".xyzc":
                    m_type = LayerType.XYZ;
                    LoadFromFileXYZC(fileName);
                    break;
                case ".mif":
                    m_type = LayerType.Mapinfo;
                    LoadFromFileMIF(fileName);
                    break;
                case ".json":
                    LoadFromFileGeoJSON(fileName);
                    break;
                case ".bln":
                    LoadFromFileBLN(fileName);
                    break;
            }
            Name = Path.GetFileName(fileName);
            m_fileName = fileName;
        }

        /// <summary>
        /// Reads blocks made of optional comment lines starting with *, #, $ or !, a name line, a
        /// header line whose first field is the point count, then that many point lines of x, y and
        /// optional z split on commas or whitespace. A blank name line gets a generated name, and a
        /// block with a count of 1 or less is skipped. Example: "River", "3 2", then "10 20", "11
        /// 21 5", "12,22" gives a polyline named River with z values 0, 5 and 0.
        /// </summary>
        public void LoadFromFileLDB(string fileName)
        {
            if (!File.Exists(fileName)) return;
            double xx, yy, zz;
            int dataCnt = 0;
            int i, ic;
            string[] fields;
            string aRead, sName;
            Polyline3D polyline = null;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            // Skips comment lines; the loop also stops on a blank line, which then
                            // takes the generated name. At end of stream the last line read is
                            // used as the name whatever it holds.
                            do
                            {
                                aRead = sr.ReadLine().Trim();
                            } while (!sr.EndOfStream && !string.IsNullOrEmpty(aRead) &&
                                (aRead[0] == '*' || aRead[0] == '#' || aRead[0] == '$' || aRead[0] == '!'));

                            if (string.IsNullOrEmpty(aRead))
                            {
                                sName = "Spline_" + (++dataCnt);
                            }
                            else
                            {
                                sName = aRead;
                            }

                            // Read Segment Data.
                            aRead = sr.ReadLine();
                            // The header must have at least two fields, as the "count   0.0000"
                            // line written by ExportToFileLDB has. A one-field header skips the
                            // block, and the following lines are then read as a new name.
                            fields = Regex.Split(aRead.Trim(), "\\s+");
                            if (fields.Length > 1)
                            {
                                ic = Utilities.ParseInt(fields[0], 0);
                                if (ic > 1)
                                {
                                    polyline = new Polyline3D();

                                    polyline.Name = sName;

                                    for (i = 0; i < ic; i++)
                                    {
                                        aRead = sr.ReadLine();
                                        fields = Regex.Split(aRead.Trim(), ",|\\s+");
                                        if (fields.Length > 1)
                                        {
                                            xx = 0.0;
                                            yy = 0.0;
                                            zz = 0.0;
                                            if (fields.Length > 2)
                                            {
                                                // z stays 0.0 when the third field does not parse.
                                                double.TryParse(fields[2], out zz);
                                            }
                                            // A point line whose x or y does not parse is dropped,
                                            // but it still uses up one of the counted lines.
                                            if (double.TryParse(fields[0], out xx) && double.TryParse(fields[1], out yy))
                                            {
                                                // Coordinates are moved from the layer's secondary
                                                // system to the primary one when a transform is set;
                                                // z is kept as read.
                                                if (m_coordtran != null)
                                                {
                                                    m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                                }
                                                polyline.Add(new Point3D(xx, yy, zz));
                                            }
                                        }
                                    }
                                    // Add also sets Parent, and it updates bounds, centroid sums
                                    // and the display list for the new line.
                                    polyline.Parent = this;
                                    Add(polyline);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error during the read, such as a file that ends inside a block, stops
                        // the load here with only a console message; polylines already added stay
                        // in the layer.
                        System.Console.Write("load error " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors opening the file reach this outer handler and are reported to the user.
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            m_fileName = fileName;
        }
        /// <summary>
        /// Reads polylines as point lines separated by lines starting with ** or !!. A point line
        /// holds x and y, optionally z, and anything from the fourth field on becomes a label at
        /// that point; any other non-blank line except END starts a new polyline named by that
        /// line. Polylines go straight into m_objects with their bounds checked, bypassing Add, so
        /// centroid sums and the display list are not touched. Example: "Dike", "0,0,1", "5,0,2
        /// gate A", "**" gives one polyline named Dike with a label "gate A" at (5,0,2).
        /// </summary>
        public void LoadFromFileP2D(string fileName)
        {
            if (!File.Exists(fileName)) return;

            Polyline3D polyline = null;
            string[] fields;
            double xx, yy, zz;
            string aRead = "";

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        aRead = sr.ReadLine().Trim();
                        // A separator stores the current polyline only if it has points; an empty
                        // one is reused for the next block.
                        if (aRead.StartsWith("**") || aRead.StartsWith("!!"))
                        {
                            if (polyline != null && polyline.PointCount > 0)
                            {
                                // A polyline without point labels gets one label carrying its name
                                // at its first point, so every stored line is labelled at least
                                // once.
                                if (polyline.Labels.Count < 1)
                                {
                                    polyline.Labels.AddLabel(polyline.Points[0].X, polyline.Points[0].Y, polyline.Points[0].Z, polyline.Name);
                                }
                                m_objects.Add(polyline);
                                polyline.Parent = this;
                                this.Bounds.Check(polyline.Bounds);
                                polyline = new Polyline3D();
                            }
                        }
                        else if (!string.IsNullOrEmpty(aRead))
                        {
                            // Splits on whitespace or on a comma followed by optional spaces,
                            // which reads both "x y z" and "x, y, z".
                            fields = Regex.Split(aRead, "\\s+|[,]\\s*");
                            if ((fields.Length > 1) &&
                                double.TryParse(fields[0], out xx) &&
                                double.TryParse(fields[1], out yy))
                            {
                                if (m_coordtran != null)
                                {
                                    m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                }
                                // Points that come before any name line start an unnamed polyline.
                                if (polyline == null)
                                {
                                    polyline = new Polyline3D();
                                }
                                // The generated name uses the number of objects in the layer plus
                                // one, so the first unnamed line in an empty layer is Spline_1.
                                if (string.IsNullOrWhiteSpace(polyline.Name))
                                {
                                    polyline.Name = "Spline_" + (m_objects.Count + 1).ToString();
                                }
                                zz = 0.0;
                                if (fields.Length > 2)
                                {
                                    double.TryParse(fields[2], out zz);
                                }
                                polyline.Add(new Point3D(xx, yy, zz));
                                if (fields.Length > 3)
                                {
                                    // The label fields are joined with single spaces, so runs of
                                    // spaces inside the label text are collapsed.
                                    var lbl = string.Join(" ", fields.Skip(3));
                                    polyline.Labels.AddLabel(xx, yy, zz, lbl);
                                }
                            }
                            else if (aRead.ToUpper().Trim() != "END")
                            {
                                // A name line replaces the polyline being built; the points
                                // gathered before it are kept only if a separator line already
                                // stored that polyline.
                                polyline = new Polyline3D();
                                polyline.Name = aRead;
                            }
                        }
                    }

                    // The last polyline is stored at end of file even without a closing separator.
                    if (polyline != null && polyline.PointCount > 0)
                    {
                        if (polyline.Labels.Count < 1)
                        {
                            polyline.Labels.AddLabel(polyline.Points[0].X, polyline.Points[0].Y, polyline.Points[0].Z, polyline.Name);
                        }
                        m_objects.Add(polyline);
                        polyline.Parent = this;
                        this.Bounds.Check(polyline.Bounds);
                    }

                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            m_fileName = fileName;
        }
        /// <summary>
        /// Reads one point per line as x, y, optional z and an optional fourth field, skipping
        /// blank lines and comment lines starting with *, #, $ or !. An integer fourth field
        /// becomes the point's Tag, and the value 0 ends the current polyline after that point; a
        /// non-integer fourth field, joined with the rest of the line, becomes a string Tag.
        /// Example: "1,2,3,1", "4,5,6,0", "7,8,9,1" gives Polyline_1 with two points and Polyline_2
        /// starting at (7,8,9).
        /// </summary>
        public void LoadFromFileXYZC(string fileName)
        {
            if (!File.Exists(fileName)) return;

            string[] fields;
            string aRead;
            int flg = 0, ic = 1;
            Point3D point = null;
            Polyline3D polyline = new Polyline3D();
            // ic starts at 1 and is post-incremented, so names run Polyline_1, Polyline_2 and so
            // on.
            polyline.Name = string.Format("Polyline_{0}", ic++);
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            do
                            {
                                // At end of stream the last line is used even if it is blank or a
                                // comment, in which case it yields no point.
                                aRead = sr.ReadLine().Trim();
                            } while (!sr.EndOfStream && (string.IsNullOrEmpty(aRead) || aRead[0] == '*' || aRead[0] == '#' || aRead[0] == '$' || aRead[0] == '!'));

                            fields = Regex.Split(aRead.Trim(), ",|\\s+");

                            double xx = 0.0;
                            double yy = 0.0;
                            double zz = 0.0;
                            // flg is reset on each line and matters only once a fourth field
                            // parses as an integer.
                            flg = 1;
                            if (fields.Length > 1 && double.TryParse(fields[0], out xx) && double.TryParse(fields[1], out yy))
                            {
                                if (m_coordtran != null)
                                {
                                    m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                }
                                if (fields.Length > 2)
                                {
                                    double.TryParse(fields[2], out zz);
                                }
                                point = new Point3D(xx, yy, zz);
                                polyline.Add(point);
                            }

                            // A line whose coordinates do not parse adds no point, but its fourth
                            // field still acts on point, which is the last point that was added.
                            if (fields.Length > 3)
                            {
                                if (int.TryParse(fields[3], out flg))
                                {
                                    // The point was added before this check, so a point flagged 0
                                    // ends the old polyline rather than starting the new one.
                                    if (flg == 0)
                                    {
                                        if (polyline != null && polyline.PointCount > 0)
                                        {
                                            // Add also sets Parent, so the following line repeats
                                            // it.
                                            Add(polyline);
                                            polyline.Parent = this;
                                        }
                                        polyline = new Polyline3D();
                                        polyline.Name = string.Format("Polyline_{0}", ic++);
                                    }
                                    if (point != null)
                                    {
                                        point.Tag = flg;
                                    }
                                }
                                else
                                {
                                    if (point != null)
                                    {
                                        var lbl = string.Join(" ", fields.Skip(3));
                                        point.Tag = lbl;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error while reading stops the loop but keeps what was read; the code
                        // below still stores the polyline being built.
                        Console.WriteLine("load error " + ex.Message);
                    }

                    // Stores the last polyline, which needs no terminating 0 flag.
                    if (polyline != null && polyline.PointCount > 0)
                    {
                        Add(polyline);
                        polyline.Parent = this;
                    }

                    m_fileName = fileName;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }
        /// <summary>
        /// Reading is done by KeyHoleReader, which receives the coordinate transform; only the
        /// Polyline3D items it returns are kept, each added through Add.
        /// </summary>
        public void LoadFromFileKML(string fileName)
        {
            if (!File.Exists(fileName)) return;

            var list = KeyHoleReader.ReadFromFile(fileName, m_coordtran);

            foreach (object obj in list)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    polyline.Parent = this;
                    Add(polyline);
                }
            }
            m_fileName = fileName;
        }
        /// <summary>
        /// Reads MapInfo interchange geometry. "Line x1 y1 x2 y2" gives a two-point polyline,
        /// "Pline n" reads n following coordinate lines, and "Region n" reads n rings, each
        /// preceded by its own point-count line. A "Pen (width, pattern, color)" line sets the pen
        /// of the most recently created polyline. Z is always 0, and polylines are named
        /// Polyline_1, Polyline_2 and so on across all three kinds.
        /// </summary>
        public void LoadFromFileMIF(string fileName)
        {
            if (!File.Exists(fileName)) return;
            string[] fields;
            string aRead;
            double xx, yy, zz = 0.0;
            int ic;

            int flg = 1;
            Polyline3D polyline = null;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            aRead = sr.ReadLine().Trim();

                            // Header lines are skipped. "Line" and "Region" are matched
                            // case-sensitively, "Pline" in any case.
                            if (aRead.StartsWith("CoordSys Earth") || aRead.StartsWith("COLUMNS"))
                            {
                                continue;
                            }

                            if (aRead.StartsWith("Line"))
                            {
                                fields = Regex.Split(aRead.Trim(), "\\s+");
                                // Needs the keyword plus four numbers; a coordinate pair that does
                                // not parse is left out, so a Line can yield a single-point
                                // polyline.
                                if (fields.Length > 4)
                                {
                                    polyline = new Polyline3D();
                                    polyline.Name = string.Format("Polyline_{0}", flg++);

                                    if (double.TryParse(fields[1], out xx) && double.TryParse(fields[2], out yy))
                                    {
                                        if (m_coordtran != null)
                                        {
                                            m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                        }
                                        polyline.Add(new Point3D(xx, yy, zz));
                                    }
                                    if (double.TryParse(fields[3], out xx) && double.TryParse(fields[4], out yy))
                                    {
                                        if (m_coordtran != null)
                                        {
                                            m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                        }
                                        polyline.Add(new Point3D(xx, yy, zz));
                                    }
                                    if (polyline != null && polyline.PointCount > 0)
                                    {
                                        Add(polyline);
                                        polyline.Parent = this;
                                    }
                                }
                            }
                            else if (aRead.StartsWith("Pline", StringComparison.OrdinalIgnoreCase))
                            {
                                // Substring(6) drops the six characters of "Pline " before reading
                                // the count. A count of 1 or less reads no point lines, so those
                                // lines are then read as ordinary lines of the file.
                                ic = Utilities.ParseInt(aRead.Substring(6).Trim(), 0);
                                if (ic > 1)
                                {
                                    polyline = new Polyline3D();
                                    polyline.Name = string.Format("Polyline_{0}", flg++);

                                    for (int i = 0; i < ic; i++)
                                    {
                                        aRead = sr.ReadLine().Trim();
                                        fields = Regex.Split(aRead.Trim(), "\\s+");
                                        if (fields.Length > 1 &&
                                            double.TryParse(fields[0], out xx) &&
                                            double.TryParse(fields[1], out yy))
                                        {
                                            if (m_coordtran != null)
                                            {
                                                m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                            }
                                            polyline.Add(new Point3D(xx, yy, zz));
                                        }
                                    }

                                    if (polyline != null && polyline.PointCount > 0)
                                    {
                                        Add(polyline);
                                        polyline.Parent = this;
                                    }
                                }
                            }
                            else if (aRead.StartsWith("Region"))
                            {
                                // Substring(7) drops "Region " to read the ring count. Each ring
                                // with at least one parsed point becomes its own polyline.
                                ic = Utilities.ParseInt(aRead.Substring(7).Trim(), 0);
                                for (int jj = 0; jj < ic; jj++)
                                {
                                    aRead = sr.ReadLine().Trim();
                                    int num_of_edges = Utilities.ParseInt(aRead, 0);
                                    polyline = new Polyline3D();
                                    polyline.Name = string.Format("Polyline_{0}", flg++);
                                    for (int i = 0; i < num_of_edges; i++)
                                    {
                                        aRead = sr.ReadLine().Trim();
                                        fields = Regex.Split(aRead.Trim(), "\\s+");
                                        if (fields.Length > 1 &&
                                            double.TryParse(fields[0], out xx) &&
                                            double.TryParse(fields[1], out yy))
                                        {
                                            if (m_coordtran != null)
                                            {
                                                m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                            }
                                            polyline.Add(new Point3D(xx, yy, zz));
                                        }
                                    }
                                    if (polyline != null && polyline.PointCount > 0)
                                    {
                                        Add(polyline);
                                        polyline.Parent = this;
                                    }
                                }
                            }
                            else if (aRead.StartsWith("Pen") && (polyline != null))
                            {
                                // Takes the text between the first "(" and the first ")"; a "(" at
                                // position 0 is not accepted.
                                int i0 = aRead.IndexOf("(");
                                int i1 = aRead.IndexOf(")");

                                if (i0 > 0 && i1 > i0)
                                {
                                    aRead = aRead.Substring(i0 + 1, i1 - i0 - 1);
                                    fields = Regex.Split(aRead.Trim(), "\\s*,\\s*");
                                    if (fields.Length > 2)
                                    {
                                        // Width, pattern and color are read as integers. The
                                        // pattern value is not used, and the color integer goes
                                        // straight to Color.FromArgb(int).
                                        var w = Utilities.ParseInt(fields[0], 0);
                                        var p = Utilities.ParseInt(fields[1], 0);
                                        var c = Utilities.ParseInt(fields[2], 0);
                                        polyline.Style = new Pen(Color.FromArgb(c), w);
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Read errors end the loop with a console message; geometry already added
                        // stays.
                        Console.WriteLine("load error " + ex.Message);
                    }
                    m_fileName = fileName;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }
        /// <summary>
        /// Parses a GeoJSON-like document. For each entry of "features" it reads "geometry", and
        /// also any "coordinates" array on the feature whose items are objects with their own
        /// "type" and "coordinates". Points become Point3D, MultiPoint and LineString become open
        /// Polyline3D, MultiLineString and Polygon become one Polygon of rings, and each member of
        /// a MultiPolygon becomes its own Polygon. Only x and y are kept, no coordinate transform
        /// is applied, and objects go straight into m_objects without bounds or centroid updates.
        /// Any parse error silently ends the load, keeping the objects added so far.
        /// </summary>
        public void LoadFromFileGeoJSON(string fileName)
        {
            if (!File.Exists(fileName)) return;
            string jsTxt = File.ReadAllText(fileName);
            try
            {
                var jsData = JObject.Parse(jsTxt);
                if (jsData.ContainsKey("features"))
                {
                    // Re-parsing the features from their text gives each entry as a standalone
                    // JObject.
                    foreach (var element in JArray.Parse(jsData["features"].ToString()).Children<JObject>())
                    {
                        if(element.ContainsKey("geometry"))
                        {
                            JObject geo = JObject.Parse(element["geometry"].ToString());
                            if (geo.ContainsKey("type"))
                            {
                                string datatype = "";
                                string typename = geo["type"].ToString().ToLower();
                                if (geo.ContainsKey("coordinates"))
                                {
                                    // The coordinates are kept as JSON text so each geometry type
                                    // can deserialize them to its own array depth.
                                    datatype = geo["coordinates"].ToString();
                                }

                                // A geometry without coordinates is skipped.
                                if (string.IsNullOrEmpty(datatype)) continue;

                                switch (typename)
                                {
                                    case "point":
                                        // A point needs at least two numbers; otherwise JSVertex
                                        // returns null and nothing is added.
                                        var arr = JsonConvert.DeserializeObject<float[]>(datatype);
                                        var point = JSVertex(arr);
                                        if (point != null)
                                        {
                                            m_objects.Add(point);
                                        }

                                        break;
                                    case "multipoint":
                                    case "linestring":
                                        // MultiPoint and LineString share the two-level array
                                        // shape, so both yield one open polyline.
                                        var arr1 = JsonConvert.DeserializeObject<float[][]>(datatype);
                                        var coord = JSCoords(arr1);
                                        if (coord != null)
                                        {
                                            var polyline = new Polyline3D();
                                            polyline.IsClosed = false;
                                            polyline.AddPoints(coord.ToList());
                                            m_objects.Add(polyline);
                                        }
                                        break;
                                    case "multilinestring":
                                    case "polygon":
                                        var arr2 = JsonConvert.DeserializeObject<float[][][]>(datatype);
                                        var rings = JSRings(arr2);
                                        if (rings != null)
                                        {
                                            // Only Polygon is marked closed; MultiLineString rings
                                            // stay open.
                                            rings.IsClosed = typename == "polygon" ? true : false;
                                            m_objects.Add(rings);
                                        }
                                        break;
                                    case "multipolygon":
                                        // Four levels: a list of polygons, each a list of rings,
                                        // each a list of positions.
                                        var arr3 = JsonConvert.DeserializeObject<float[][][][]>(datatype);
                                        if (arr3 != null && arr3.Length > 0)
                                        {
                                            for (int i = 0; i < arr3.Length; ++i)
                                            {
                                                var rings1 = JSRings(arr3[i]);
                                                if (rings1 != null)
                                                {
                                                    // MultiPolygon members are added without setting
                                                    // IsClosed.
                                                    m_objects.Add(rings1);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Handles a "coordinates" array on the feature itself with the same type
                        // dispatch as above. Children<JObject> skips items that are plain arrays,
                        // so only typed objects are read.
                        if (element.ContainsKey("coordinates"))
                        {
                            foreach (var element1 in JArray.Parse(element["coordinates"].ToString()).Children<JObject>())
                            {
                                if (element1.ContainsKey("type"))
                                {
                                    string datatype = "";
                                    string typename = element1["type"].ToString().ToLower();
                                    if (element1.ContainsKey("coordinates"))
                                    {
                                        datatype = element1["coordinates"].ToString();
                                    }

                                    if (string.IsNullOrEmpty(datatype)) continue;

                                    switch (typename)
                                    {
                                        case "point":
                                            var arr = JsonConvert.DeserializeObject<float[]>(datatype);
                                            var point = JSVertex(arr);
                                            if (point != null)
                                            {
                                                m_objects.Add(point);
                                            }

                                            break;
                                        case "multipoint":
                                        case "linestring":
                                            var arr1 = JsonConvert.DeserializeObject<float[][]>(datatype);
                                            var coord = JSCoords(arr1);
                                            if (coord != null)
                                            {
                                                var polyline = new Polyline3D();
                                                polyline.IsClosed = false;
                                                polyline.AddPoints(coord.ToList());
                                                m_objects.Add(polyline);
                                            }
                                            break;
                                        case "multilinestring":
                                        case "polygon":
                                            var arr2 = JsonConvert.DeserializeObject<float[][][]>(datatype);
                                            var rings = JSRings(arr2);
                                            if (rings != null)
                                            {
                                                rings.IsClosed = typename == "polygon" ? true : false;
                                                m_objects.Add(rings);
                                            }
                                            break;
                                        case "multipolygon":
                                            var arr3 = JsonConvert.DeserializeObject<float[][][][]>(datatype);
                                            if (arr3 != null && arr3.Length > 0)
                                            {
                                                for (int i = 0; i < arr3.Length; ++i)
                                                {
                                                    var rings1 = JSRings(arr3[i]);
                                                    if (rings1 != null)
                                                    {
                                                        m_objects.Add(rings1);
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads BLN-style blocks: a header line with a point count and at least one more field,
        /// then that many lines of x, y and optional z separated by whitespace or commas. A block
        /// needs a count above 1 to be read; header lines with fewer than two fields or a smaller
        /// count are passed over one line at a time. Polylines are named Polyline_1, Polyline_2 and
        /// so on and added through Add.
        /// </summary>
        public void LoadFromFileBLN(string fileName)
        {
            if (!File.Exists(fileName)) return;
            string[] fields;
            double xx, yy, zz;
            int flg = 0, ic;
            Polyline3D polyline = null;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            fields = Regex.Split(sr.ReadLine().Trim(), "\\s+");

                            if (fields.Length > 1)
                            {
                                ic = Utilities.ParseInt(fields[0], 0);
                                if (ic > 1)
                                {
                                    polyline = new Polyline3D();
                                    polyline.Name = string.Format("Polyline_{0}", ++flg);

                                    for (int i = 0; i < ic; i++)
                                    {
                                        // Points that do not parse are dropped but still use up a
                                        // counted line.
                                        fields = Regex.Split(sr.ReadLine().Trim(), "\\s+|,");
                                        if (fields.Length > 1 &&
                                            double.TryParse(fields[0], out xx) &&
                                            double.TryParse(fields[1], out yy))
                                        {
                                            if (m_coordtran != null)
                                            {
                                                m_coordtran.ToPrimary(out xx, out yy, xx, yy);
                                            }
                                            zz = 0.0;
                                            if (fields.Length > 2)
                                            {
                                                double.TryParse(fields[2], out zz);
                                            }
                                            polyline.Add(new Point3D(xx, yy, zz));
                                        }
                                    }
                                    polyline.Parent = this;
                                    Add(polyline);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Read errors, including a file that ends inside a block, stop the loop
                        // with a console message; blocks already added stay.
                        Console.Write("load error " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            m_fileName = fileName;
        }

        /// <summary>
        /// Builds a point from the first two numbers with z forced to 0; null or an array shorter
        /// than two gives null.
        /// </summary>
        private Point3D JSVertex(float[] arr)
        {
            Point3D res = null;
            if (arr != null && arr.Length > 1)
            {
                res = new Point3D(arr[0], arr[1], 0);
            }

            return res;
        }
        /// <summary>
        /// Converts a list of positions, skipping any that JSVertex rejects. Null or empty input
        /// returns null, but a list whose positions are all rejected returns an empty collection.
        /// </summary>
        private PointCollection JSCoords(float[][] arr)
        {
            PointCollection res = null;
            if (arr != null && arr.Length > 0)
            {
                res = new PointCollection();
                for (int j = 0; j < arr.Length; ++j)
                {
                    Point3D vert = JSVertex(arr[j]);
                    if (vert != null)
                    {
                        res.Add(vert);
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Builds one Polygon with a ring per list of positions. Null or empty input returns null,
        /// and lists for which JSCoords returns null are left out.
        /// </summary>
        private Polygon JSRings(float[][][] arr)
        {
            Polygon res = null;
            if (arr != null && arr.Length > 0)
            {
                res = new Polygon();
                for (int j = 0; j < arr.Length; ++j)
                {
                    PointCollection coord = JSCoords(arr[j]);
                    if (coord != null)
                    {
                        res.Rings.Add(coord);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Reads a little-endian 32-bit integer and advances the caller's byte counter by 4.
        /// </summary>
        public int ReadSHPInt32(BinaryReader reader, ref int ibuf)
        {
            ibuf += 4;
            return reader.ReadInt32();
        }
        /// <summary>
        /// Reads four bytes as a big-endian value in which the top bit is a sign flag and the other
        /// 31 bits the magnitude, by building a 32-character bit string and summing bits with
        /// weights from 2^30 down to 1. Example: 00 00 00 0A gives 10, and 80 00 00 01 gives -1.
        /// Fewer than four bytes left returns 0.
        /// </summary>
        public long Bin2Long32bit(BinaryReader reader)
        {
            long divisor = 0;
            long lcl_val = 0;
            int i = 0;
            int c = 32;
            byte[] bytes = reader.ReadBytes(4);
            string sts = "";
            if (bytes.Length < 4) return lcl_val;

            for (i = 0; i < 4; i++)
            {
                divisor = 128;
                // Each byte is written most significant bit first, so the strings of successive
                // bytes form one big-endian 32-bit string.
                string bs = (bytes[i] / divisor).ToString();
                byte modt = (byte)(bytes[i] % divisor);

                for (int j = 1; j < 8; j++)
                {
                    divisor /= 2;
                    bs += ((byte)(modt / divisor)).ToString();
                    modt = (byte)(modt % divisor);
                }
                sts += bs;
            }
            // 1073741824 is 2^30, the weight of the bit right after the sign bit.
            divisor = 1073741824;
            lcl_val = 0;
            for (i = 1; i < c; i++)
            {
                if (sts.Substring(i, 1) == "1")
                {
                    lcl_val += divisor;
                }
                divisor /= 2;
            }
            if (sts.Substring(0, 1) == "1")
            {
                lcl_val = -lcl_val;
            }
            return lcl_val;
        }

        /// <summary>
        /// Reads a whole DBF table through ShapeLib into a DataTable, using the field names as
        /// column names and every value as a string. The handle is closed in the finally block even
        /// if reading fails.
        /// </summary>
        private DataTable LoadFromFileDBF(string flname)
        {
            IntPtr hDBF = ShapeLib.DBFOpen(flname, "rb");
            int iSize = 0, nWidth = 0;
            var nFieldCount = ShapeLib.DBFGetFieldCount(hDBF);
            var dt = new DataTable();
            try
            {
                for (var i = 0; i < nFieldCount; i++)
                {
                    // Buffer that DBFGetFieldInfo fills with the field name.
                    var sb = new StringBuilder(25);
                    ShapeLib.DBFGetFieldInfo(hDBF, i, sb, ref iSize, ref nWidth);
                    string strHeading = sb.ToString();
                    dt.Columns.Add(strHeading);
                }

                var nRecordCount = ShapeLib.DBFGetRecordCount(hDBF);
                for (var j = 0; j < nRecordCount; j++)
                {
                    var row = dt.NewRow();
                    for (var i = 0; i < nFieldCount; i++)
                    {
                        var pStringField = Marshal.PtrToStringAnsi(ShapeLib.DBFReadStringAttribute(hDBF, j, i));
                        row[i] = pStringField;
                    }
                    dt.Rows.Add(row);
                }
            }
            finally
            {
                ShapeLib.DBFClose(hDBF);
            }

            return dt;
        }

        /// <summary>
        /// Looks for a DBF file with the same base name in the folder of fileName and loads it;
        /// without one it returns null and m_label_list is left as it was. With createLabels a
        /// dialog lets the user pick columns, and each row then adds a label to m_label_list and
        /// widens the bounds. FieldIdx holds 1-based column numbers with 0 for none: [0] label
        /// text, [1] x, [2] y, [3] z. Example: {2, 4, 5, 0} takes the label from column index 1 and
        /// x and y from indexes 3 and 4.
        /// </summary>
        public DataTable LoadFromFileDBF(string fileName, bool createLabels = true)
        {
            string fullPathName = Path.GetFullPath(fileName);
            string dbfFileName = Path.GetFileNameWithoutExtension(fileName) + ".dbf";
            string dbfFullPathName = Path.Combine(Path.GetDirectoryName(fileName), dbfFileName);

            if (!File.Exists(dbfFullPathName)) return null;

            double x = 0.0, y = 0.0, z = 0.0;

            // Clearing here means LoadFromFileSHP names polylines only from this file's rows.
            m_label_list.Clear();
            if (dbfFileName.Length > 0)
            {
                var dt = LoadFromFileDBF(dbfFullPathName);

                if (createLabels)
                {
                    frmShapeAttributes frm = new frmShapeAttributes(dt);
                    frm.StartPosition = FormStartPosition.CenterParent;

                    // The dialog is shown only when FieldIdx was filled when the form was built; a
                    // cancel keeps the table but adds no labels.
                    if (frm.FieldIdx != null && frm.FieldIdx.Length > 0 && frm.ShowDialog() == System.Windows.Forms.DialogResult.OK && frm.FieldIdx.Length > 0)
                    {
                        for (int d = 0; d < dt.Rows.Count; d++)
                        {

                            // x, y and z are declared outside the row loop, so a value that does
                            // not parse keeps the previous row's value.
                            if (frm.FieldIdx.Length > 2)
                            {
                                if (frm.FieldIdx[1] > 0)
                                    double.TryParse(dt.Rows[d][frm.FieldIdx[1] - 1].ToString(), out x);
                                if (frm.FieldIdx[2] > 0)
                                    double.TryParse(dt.Rows[d][frm.FieldIdx[2] - 1].ToString(), out y);
                                if (m_coordtran != null)
                                {
                                    m_coordtran.ToPrimary(out x, out y, x, y);
                                }
                            }
                            if (frm.FieldIdx.Length > 3)
                            {
                                if (frm.FieldIdx[3] > 0)
                                    double.TryParse(dt.Rows[d][frm.FieldIdx[3] - 1].ToString(), out z);
                            }

                            if (frm.FieldIdx[0] > 0)
                                m_label_list.AddLabel(x, y, z, dt.Rows[d][frm.FieldIdx[0] - 1].ToString());

                            // Each label position widens the layer bounds in x and y.
                            m_bounds.Check(x, y, false);
                        }
                    }
                }
                return dt;
            }
            return null;
        }
        /// <summary>
        /// Reads the .prj file next to the shapefile into a GIS_Project, returning a project marked
        /// "NO_COORDINATE_SYSTEM" when there is none. Each line is upper-cased and stripped of
        /// tabs. A GEOGCS part sets Projected to -1 and fills datum, spheroid, prime meridian and
        /// unit; a PROJCS part sets Projected to 1 and fills projection, parameters, unit and
        /// possibly InZone. ConvertCoordinate later reads Projected and InZone, and on errors the
        /// partly filled project is still returned.
        /// </summary>
        public GIS_Project LoadFromFilePRJ(string strFileName)
        {
            string fileName = Directory.GetParent(Path.GetFullPath(strFileName)) + @"\" + Path.GetFileNameWithoutExtension(strFileName) + ".prj";
            GIS_Project gis = new GIS_Project();
            gis.GEOGCS.Desc = "NO_COORDINATE_SYSTEM";

            string a_read = "";
            string left_str = "";
            string[] v_str;
            int start_loc = 0, second_loc = 0, count = 0;

            if (!File.Exists(fileName))
            {
                return gis;
            }
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            a_read = sr.ReadLine().Trim();

                            // Raw keeps the unmodified text of the last line read.
                            gis.Raw = a_read;

                            a_read = a_read.ToUpper().Replace("\t", "");
                            // When the line contains this marker, everything from two characters
                            // before it to the end of the line is dropped before parsing.
                            if (a_read.Contains("dRnning_UNITS".ToUpper()))
                            {
                                a_read = a_read.Substring(0, a_read.IndexOf("dRnning_UNITS".ToUpper()) - 2);
                            }
                            left_str = a_read;

                            if (left_str.Contains("GEOGCS"))
                            {
                                start_loc = left_str.IndexOf("[");
                                gis.Projected = -1;
                                second_loc = 0;
                                count = 0;
                                // count ends as the number of commas before the first "[" plus
                                // one, and is passed to Parse_Delimited.
                                do
                                {
                                    count++;
                                    second_loc = left_str.IndexOf(",", second_loc + 1);
                                }
                                while (second_loc < start_loc);

                                left_str = GIS_Parameter.Parse_Delimited(left_str, "[", count);
                                count = 0;
                                start_loc = 0;
                                // Tracks round-bracket depth and replaces each comma at depth 0
                                // with '#'. The replacement keeps the string length, so index i
                                // stays valid while the string is rebuilt, and the split on ','
                                // that follows only breaks at commas that were inside round
                                // brackets.
                                for (int i = 0; i < left_str.Length; i++)
                                {
                                    string sin_let = left_str.Substring(i, 1);
                                    if (sin_let == "(")
                                    {
                                        count += 1;
                                    }
                                    else if (sin_let == ")")
                                    {
                                        count -= 1;
                                    }
                                    if (count == 0 && sin_let == ",")
                                    {
                                        string left_str_p1 = left_str.Substring(0, i);
                                        string left_str_p2 = left_str.Substring(i + 1, left_str.Length - i - 1);
                                        left_str = left_str_p1 + "#" + left_str_p2;
                                    }

                                }
                                v_str = Regex.Split(left_str.Trim(), ",");
                                // The description is the first piece with double quotes removed
                                // and then a fixed pattern removed by Regex.Replace.
                                gis.GEOGCS.Desc = v_str[0];
                                gis.GEOGCS.Desc = Regex.Replace(v_str[0], "\"", "");
                                gis.GEOGCS.Desc = Regex.Replace(gis.GEOGCS.Desc, "MGRSINFOI/2*!#!", "");

                                for (int i = 1; i < v_str.Length; i++)
                                {
                                    // DATUM text goes to the datum reader; both of its values are
                                    // checked for an embedded SPHEROID, read from whichever holds
                                    // it, with the second value winning if both do.
                                    if (v_str[i].Contains("DATUM"))
                                    {
                                        start_loc = v_str[i].IndexOf("[");
                                        if (start_loc >= 0)
                                            left_str = v_str[i].Substring(start_loc, v_str[i].Length - start_loc);
                                        gis.GEOGCS.datum.Read_PRJ_Structure(v_str[i]);
                                        if (gis.GEOGCS.datum.Value1.Contains("SPHEROID"))
                                        {
                                            gis.GEOGCS.SPHEROID.Read_PRJ_Structure(gis.GEOGCS.datum.Value1);
                                        }
                                        if (gis.GEOGCS.datum.Value2.Contains("SPHEROID"))
                                        {
                                            gis.GEOGCS.SPHEROID.Read_PRJ_Structure(gis.GEOGCS.datum.Value2);
                                        }
                                    }
                                    else if (v_str[i].Contains("PRIMEM"))
                                    {
                                        gis.GEOGCS.PRIMEM.Read_PRJ_Structure(v_str[i]);
                                    }
                                    else if (v_str[i].Contains("UNIT"))
                                    {
                                        gis.GEOGCS.Unit.Read_PRJ_Structure(v_str[i]);
                                    }
                                }
                                left_str = a_read.Replace(left_str, "");
                            }
                            // Reset on every line, so the PROJCS description reflects only the
                            // current line, or this default.
                            gis.PROJCS.Desc = "NO_COORINATE_TYPE";
                            if (a_read.Contains("PROJCS"))
                            {
                                gis.Projected = 1;
                                // Splitting at ",GEOGCS" puts the projected part first; the loop
                                // then picks PROJECTION, PARAMETER and UNIT from the pieces,
                                // adding one parameter object per piece containing PARAMETER.
                                v_str = Regex.Split(a_read.Trim(), ",GEOGCS");
                                gis.PROJCS.Desc = v_str[0];
                                gis.PROJCS.Desc = Regex.Replace(v_str[0], "\"", "");

                                for (int i = 0; i < v_str.Length; i++)
                                {
                                    if (v_str[i].Contains("PROJECTION"))
                                    {
                                        gis.PROJCS.PROJECTION.Read_PRJ_Structure(v_str[i]);
                                    }
                                    else if (v_str[i].Contains("PARAMETER"))
                                    {
                                        GIS_Parameter par = new GIS_Parameter();
                                        par.Read_PRJ_Structure(v_str[i]);
                                        gis.PROJCS.PARAMS.Add(par);
                                    }
                                    else if (v_str[i].Contains("UNIT"))
                                    {
                                        gis.PROJCS.Unit.Read_PRJ_Structure(v_str[i]);
                                    }
                                }
                                // get INZONE
                                gis.InZone = 0;
                                // InZone is looked for only when the projected part contains this
                                // marker; the zone is taken as two characters at a fixed offset
                                // from a found position and stays 0 if they do not parse.
                                if (v_str[0].Contains("87619982"))
                                {
                                    if (v_str[0].Contains("WGS_1984_UTM_Zone"))
                                    {
                                        start_loc = v_str[0].IndexOf("e");
                                        int.TryParse(v_str[0].Substring(start_loc + 5, 2), out gis.InZone);
                                    }
                                    else if (v_str[0].Contains("NAD_1983_UTM_Zone"))
                                    {
                                        start_loc = v_str[0].IndexOf("e");
                                        int.TryParse(v_str[0].Substring(start_loc + 5, 2), out gis.InZone);
                                    }
                                    else if (v_str[0].Contains("UTM_Zone"))
                                    {
                                        start_loc = v_str[0].IndexOf("e");
                                        int.TryParse(v_str[0].Substring(start_loc + 5, 2), out gis.InZone);
                                    }
                                    else if (v_str[0].Contains("UTM_ZONE_"))
                                    {
                                        start_loc = v_str[0].IndexOf("_");
                                        int.TryParse(v_str[0].Substring(start_loc + 4, 2), out gis.InZone);
                                    }
                                }
                            }
                        }

                        return gis;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("load error " + ex.Message);
                    }
                    return gis;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex);
                return gis;
            }
        }
        /// <summary>
        /// Leaves x and y unchanged when Projected is 1 or more; otherwise it projects them into a
        /// UTM zone. The zone is InZone from the .prj or else Projection.UtmZone of the point, and
        /// it is written back into gis.InZone, so every later point of the same load uses the zone
        /// found for the first point. A zone of 0 or outside -60..60 leaves the coordinates as they
        /// were.
        /// </summary>
        public void ConvertCoordinate(GIS_Project gis, Projection prj, double x, double y, out double x1, out double y1)
        {
            x1 = x;
            y1 = y;

            if (gis.Projected < 1)
            {
                var zone = gis.InZone;
                if (zone == 0)
                {
                    zone = Projection.UtmZone(x, y);
                }
                if (zone != 0 && zone >= -60 && zone <= 60)
                {
                    gis.InZone = zone;
                    prj.Zone = zone;
                    prj.Project(x, y, out x1, out y1);
                }
            }
        }

        /// <summary>
        /// Reads a .shp file record by record, after first loading its DBF for labels and its .prj
        /// for the coordinate system. Each part of each record becomes one Polyline3D, named from
        /// m_label_list by the number of objects already in the layer or as Polyline_n, given a
        /// label at its centroid and added through Add. Coordinates go through ConvertCoordinate
        /// rather than m_coordtran. Reading stops when the stream position reaches the file length
        /// or a read throws.
        /// </summary>
        public void LoadFromFileSHP(string strFileName, bool createLabels = true)
        {
            int shape_type, num_of_parts = 0, total_points = 0;
            int[] parts_array = null;

            Point3D point = new Point3D();
            Polyline3D polyline = null;

            if (!File.Exists(strFileName)) return;
            FileInfo fi = new FileInfo(strFileName);

            double xx, yy, zz;
            FileStream fo = null;
            BinaryReader reader;
            long flSize = fi.Length;
            try
            {
                // A missing or unreadable DBF does not stop the shapefile load; the error is shown
                // and geometry is still read.
                LoadFromFileDBF(strFileName, createLabels);
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(Path.ChangeExtension(strFileName, ".dbf"), ex);
            }
            GIS_Project gis = new GIS_Project();
            Projection prj = new Projection();
            // The project read from the .prj replaces the one created just above.
            gis = LoadFromFilePRJ(strFileName);
            try
            {
                if (flSize > 0)
                {
                    // Read from and .shp file
                    fo = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The shapefile main header is 100 bytes, so records start at offset 100,
                    // where the position is set next.
                    reader = new BinaryReader(fo);
                    fo.Position = 0;

                    // Skip heading of the .shp file
                    fo.Position = 100;

                    // Main loop of read file
                    do
                    {
                        // A fresh polyline per record, so points of one record never join another
                        // record's line.
                        polyline = new Polyline3D();

                        // Read heading of every shape first
                        Bin2Long32bit(reader);
                        // The two big-endian header words, record number and content length, are
                        // read and discarded. The record body is then walked field by field, so
                        // each handled type must read its whole body for the next record to start
                        // in the right place; types without a case read nothing further.
                        Bin2Long32bit(reader);

                        // Read Shape Type, first fetech then reverse
                        shape_type = reader.ReadInt32();

                        // 0-Null, 1-Point, 8-MultiPoint, 11-PointZ, 18-MultiPointZ
                        // 21-PointM, 28-MultiPointM, 31-PointZM
                        // 2-PolygonLine, 3-Polygon, 12-PolygonLineZ, 13-PolygonZ
                        // 15-PolygonZM, 22-PolygonLineM, 23-PolygonM, 25-PolygonZM
                        switch (shape_type)
                        {
                            default:
                                break;
                            // Point: x and y, with z 0, become a single-point polyline.
                            case 1:
                                xx = reader.ReadDouble();
                                yy = reader.ReadDouble();
                                zz = 0.0;
                                ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                point = new Point3D(xx, yy, zz);
                                polyline.Add(point);
                                break;
                            // PolyLine (3), Polygon (5) and MultiPoint (8): a bounding box of four
                            // doubles, a part count (not for MultiPoint), a point count, the part
                            // start indices, then the x,y pairs.
                            case 3:
                            case 5:
                            case 8:
                                // i runs from 1 to 4, so exactly the four box values are skipped.
                                for (int i = 1; i < 5; i++)
                                {
                                    xx = reader.ReadDouble();
                                }

                                if (shape_type == 3 || shape_type == 5)
                                {
                                    num_of_parts = reader.ReadInt32();
                                }
                                total_points = reader.ReadInt32();

                                parts_array = new int[num_of_parts];
                                if (shape_type == 3 || shape_type == 5)
                                {
                                    for (int i = 0; i < num_of_parts; i++)
                                    {
                                        parts_array[i] = reader.ReadInt32();
                                    }
                                }

                                // Points are read in order; when i reaches the start index of the
                                // next part and the current polyline has points, that polyline is
                                // finished and a new one begun. Example: parts {0, 3} with 5
                                // points put points 0-2 in one polyline, finished at i = 3, and
                                // points 3-4 in a second, finished after the switch.
                                int part_loc = 0;
                                for (int i = 0; i < total_points; i++)
                                {
                                    // The PointCount test stops a split at part 0, where the
                                    // polyline is still empty.
                                    if (part_loc < num_of_parts && i == parts_array[part_loc] && polyline.PointCount > 0)
                                    {
                                        // Labels are indexed by the number of objects already in
                                        // the layer, so names follow DBF rows one to one only
                                        // while the layer started empty and each record yields
                                        // exactly one polyline.
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        // The label sits at the polyline's centroid and carries
                                        // its name.
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        polyline = new Polyline3D();
                                        part_loc++;
                                    }

                                    xx = reader.ReadDouble();
                                    yy = reader.ReadDouble();
                                    ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                    point = new Point3D(xx, yy, 0.0);
                                    polyline.Add(point);
                                    // With a single part the polyline is finished here at the last
                                    // point, leaving nothing for the check after the switch; with
                                    // several parts the last one is finished after the switch.
                                    if (part_loc < num_of_parts && num_of_parts == 1 && i == total_points - 1 && polyline.PointCount > 0)
                                    {
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        polyline = new Polyline3D();
                                        part_loc++;
                                    }
                                }
                                break;
                            // PointZ (11) holds x, y, z and a measure, and PointM (21) x, y and a
                            // measure; the final read consumes the measure so the record ends
                            // where the next begins.
                            case 11:
                            case 21:
                                xx = reader.ReadDouble();
                                yy = reader.ReadDouble();
                                zz = 0.0;
                                ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                if (shape_type == 11)
                                {
                                    zz = reader.ReadDouble();
                                }
                                point = new Point3D(xx, yy, zz);
                                polyline.Add(point);
                                xx = reader.ReadDouble();
                                break;
                            // Shape types with extra blocks: box, parts and points as above, part
                            // types for 31, then for 13, 15 and 31 a z range with one z per point,
                            // and for all of them a final range with one value per point.
                            case 13:
                            case 15:
                            case 18:
                            case 23:
                            case 25:
                            case 28:
                            case 31:
                                // Skips the four bounding-box doubles.
                                for (int i = 0; i < 4; i++)
                                {
                                    xx = reader.ReadDouble();
                                }

                                // MultiPointZ (18) and MultiPointM (28) have no parts, so no part
                                // count or index array is read.
                                switch (shape_type)
                                {
                                    case 18:
                                    case 28:
                                        break;
                                    default:
                                        num_of_parts = reader.ReadInt32();
                                        parts_array = new int[num_of_parts];
                                        break;
                                }
                                total_points = reader.ReadInt32();
                                switch (shape_type)
                                {
                                    case 18:
                                    case 28:
                                        break;
                                    default:
                                        for (int i = 0; i < num_of_parts; i++)
                                        {
                                            parts_array[i] = reader.ReadInt32();
                                        }
                                        break;
                                }
                                if (shape_type == 31)
                                {
                                    // MultiPatch part types are read only to move past them; every
                                    // part is still built as a plain polyline.
                                    int[] parttype_array = new int[num_of_parts];

                                    for (int i = 0; i < num_of_parts; i++)
                                    {
                                        parttype_array[i] = reader.ReadInt32();
                                    }
                                }

                                // Read points data and combine with prts
                                List<Point3D> zpts = new List<Point3D>();
                                // zpts holds every point object of the record in file order,
                                // including those already handed to finished polylines, so z
                                // values read later can be set on them by index.
                                part_loc = 0;
                                for (int i = 0; i < total_points; i++)
                                {
                                    if (part_loc < num_of_parts && i == parts_array[part_loc] && polyline.PointCount > 0)
                                    {
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        part_loc++;
                                        polyline = new Polyline3D();
                                    }
                                    xx = reader.ReadDouble();
                                    yy = reader.ReadDouble();
                                    ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                    point = new Point3D(xx, yy, 0.0);
                                    polyline.Add(point);
                                    zpts.Add(point);
                                    if (part_loc < num_of_parts && num_of_parts == 1 && i == total_points - 1 && polyline.PointCount > 0)
                                    {
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        polyline = new Polyline3D();
                                        part_loc++;
                                    }
                                }

                                switch (shape_type)
                                {
                                    case 13:
                                    case 15:
                                    case 31:
                                        {
                                            // The z range, two doubles, is read only to move the
                                            // reader forward.
                                            xx = reader.ReadDouble();
                                            yy = reader.ReadDouble();
                                            ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                            part_loc = 0;

                                            for (int i = 0; i < total_points; i++)
                                            {
                                                if (part_loc < num_of_parts && i == parts_array[part_loc] && polyline.PointCount > 0)
                                                {
                                                    if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                                    {
                                                        polyline.Name = m_label_list[m_objects.Count].Text;
                                                    }
                                                    else
                                                    {
                                                        polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                                    }
                                                    polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                                    this.Add(polyline);
                                                    polyline.Parent = this;
                                                    this.Bounds.Check(polyline.Bounds);
                                                    part_loc++;
                                                    polyline = new Polyline3D();
                                                }
                                                // One z per point, written into the matching object
                                                // in zpts, which changes points already inside the
                                                // layer's polylines.
                                                zz = reader.ReadDouble();
                                                if (i < zpts.Count)
                                                {
                                                    zpts[i].Z = zz;
                                                }

                                                if (part_loc < num_of_parts && num_of_parts == 1 && i == total_points - 1 && polyline.PointCount > 0)
                                                {
                                                    if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                                    {
                                                        polyline.Name = m_label_list[m_objects.Count].Text;
                                                    }
                                                    else
                                                    {
                                                        polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                                    }
                                                    polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                                    this.Add(polyline);
                                                    polyline.Parent = this;
                                                    this.Bounds.Check(polyline.Bounds);
                                                    polyline = new Polyline3D();
                                                    part_loc++;
                                                }

                                            }
                                        }
                                        break;
                                }

                                // The final block, a range of two doubles plus one value per
                                // point, is read for every type in this case. Each value goes into
                                // Z of the polyline still being built only when its index lies
                                // within that polyline's points, and the same part-finishing
                                // checks run again.
                                xx = reader.ReadDouble();
                                yy = reader.ReadDouble();
                                ConvertCoordinate(gis, prj, xx, yy, out xx, out yy);
                                part_loc = 0;
                                for (int i = 0; i < total_points; i++)
                                {
                                    if (part_loc < num_of_parts && i == parts_array[part_loc] && polyline.PointCount > 0)
                                    {
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        part_loc++;
                                        polyline = new Polyline3D();
                                    }
                                    zz = reader.ReadDouble();
                                    if (i < polyline.Points.Count)
                                    {
                                        polyline.Points[i].Z = zz;
                                    }

                                    if (part_loc < num_of_parts && num_of_parts == 1 && i == total_points - 1 && polyline.PointCount > 0)
                                    {
                                        if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                                        {
                                            polyline.Name = m_label_list[m_objects.Count].Text;
                                        }
                                        else
                                        {
                                            polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                                        }
                                        polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                                        this.Add(polyline);
                                        polyline.Parent = this;
                                        this.Bounds.Check(polyline.Bounds);
                                        polyline = new Polyline3D();
                                        part_loc++;
                                    }
                                }
                                break;
                        }//end case
                        // Finishes whatever the record left in the polyline: a single point, or
                        // the last part of a multi-part shape.
                        if (polyline.PointCount > 0)
                        {
                            if (m_label_list != null && m_label_list.Count > 0 && m_objects.Count < m_label_list.Count)
                            {
                                polyline.Name = m_label_list[m_objects.Count].Text;
                            }
                            else
                            {
                                polyline.Name = string.Format("Polyline_{0}", m_objects.Count + 1);
                            }
                            polyline.Labels.Add(new TextLabel(polyline.Centroid.X, polyline.Centroid.Y, polyline.Centroid.Z, polyline.Name));
                            this.Add(polyline);
                            polyline.Parent = this;
                            this.Bounds.Check(polyline.Bounds);
                        }
                    } while (fo.Position < flSize);
                    m_fileName = strFileName;
                }
            }

            catch (Exception ex)
            {
                // A truncated or corrupt file stops the read; the user is told, whatever the error.
                CommonLib.ShowReadWriteFileError(strFileName, ex as IOException ?? new IOException(ex.Message, ex));
            }
            finally
            {
                // The stream is closed whether the loop ended normally or by an error.
                if (fo != null) fo.Close();
            }
        }
        /// <summary>
        /// Classifies the polylines: 0 when the layer has both single-point and multi-point
        /// polylines, 1 for multi-point ones only, 2 for single-point ones only, and -1 when no
        /// polyline has points. Example: one 5-point line and one 1-point polyline give 0. Other
        /// object types are ignored.
        /// </summary>
        public int ShapeFileType()
        {
            bool hasPoint = false, hasLine = false;

            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D polyline = obj as Polyline3D;
                    if ((obj as Polyline3D).PointCount > 1) hasLine = true;
                    if (polyline.PointCount == 1) hasPoint = true;
                    if (hasLine && hasPoint) break;
                }
            }
            if (hasLine)
            {
                if (hasPoint)
                    return 0;
                else
                    return 1;
            }
            else if (hasPoint)
                return 2;

            return -1;
        }
        /// <summary>
        /// Picks a writer by lower-cased extension and returns its result, or false for an
        /// extension without a writer. Both .kml and .kmz go to ExportToFileKMZ. A zone of 0 lets
        /// the MIF, KMZ and shapefile writers ask the user for one.
        /// </summary>
        public bool ExportToFile(string filename, int utmZone = 0)
        {
            bool res = false;
            string extension = Path.GetExtension(filename).ToLower();
            switch (extension)
            {
                case ".xyz":
                case ".xyzc": res = ExportToFileXYZ(filename); break;
                case ".ldb": res = ExportToFileLDB(filename); break;
                case ".p2d": res = ExportToFileP2D(filename); break;
                case ".mif": res = ExportToFileMIF(filename, utmZone); break;
                case ".kml":
                case ".kmz": res = ExportToFileKMZ(filename, utmZone); break;
                case ".shp": res = ExportToFileSHP_Lines(filename, utmZone); break;
                case ".json": res = ExportToFileJSON(filename, utmZone); break;
                case ".bln": res = ExportToFileBLN(filename); break;
            }
            return res;
        }

        /// <summary>
        /// Writes each point as "x,y,z" with three decimals, converted back to the secondary system
        /// when a transform is set. A string Tag is appended as is. An int Tag becomes 1 for every
        /// point of a polyline but its last and 0 for the last, which LoadFromFileXYZC reads as the
        /// end of that polyline; points with any other Tag get no fourth field. Example: a 3-point
        /// polyline whose points carry int tags writes flags 1, 1, 0.
        /// </summary>
        public bool ExportToFileXYZ(string fileName)
        {
            bool res = false;
            int flg = 0;

            try
            {
                using (StreamWriter so = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Polyline3D)
                        {
                            flg++;
                            Polyline3D polyline = obj as Polyline3D;

                            for (int i = 0; i < polyline.PointCount; i++)
                            {
                                var p = polyline[i];
                                double x = p.X, y = p.Y;
                                if (m_coordtran != null)
                                {
                                    m_coordtran.FromPrimary(p.X, p.Y, out x, out y);
                                }
                                so.Write("{0:F3},{1:F3},{2:F3}", x, y, p.Z);

                                if (p.Tag is string)
                                {
                                    so.WriteLine(",{0}", (string)p.Tag);
                                }
                                else if (p.Tag is int)
                                {
                                    so.WriteLine(",{0}", i < polyline.PointCount - 1 ? 1 : 0);
                                }
                                else
                                {
                                    so.WriteLine();
                                }
                            }
                        }
                    }
                }
                // Set only after the using block has closed and flushed the writer.
                res = true;
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            return res;
        }
        /// <summary>
        /// Writes each polyline as a name line, then one "x,y, z" line per point with three
        /// decimals, then a ** line: the layout LoadFromFileP2D reads back as one polyline per
        /// block. Unnamed polylines get Spline_n, with n counting the polylines written.
        /// </summary>
        public bool ExportToFileP2D(string fileName)
        {
            bool res = false;
            int flg = 0;

            try
            {
                using (StreamWriter so = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Polyline3D)
                        {
                            flg++;
                            Polyline3D polyline = obj as Polyline3D;

                            if (!string.IsNullOrWhiteSpace(polyline.Name))
                            {
                                so.WriteLine(polyline.Name);
                            }
                            else
                            {
                                so.WriteLine("Spline_{0}", flg);
                            }
                            for (int i = 0; i < polyline.PointCount; i++)
                            {
                                double x = polyline[i].X, y = polyline[i].Y;
                                if (m_coordtran != null)
                                {
                                    m_coordtran.FromPrimary(polyline[i].X, polyline[i].Y, out x, out y);
                                }
                                so.WriteLine("{0:F3},{1:F3}, {2:F3} ", x, y, polyline[i].Z);

                            }
                            so.WriteLine("**");
                        }
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            return res;
        }
        /// <summary>
        /// Writes the layout LoadFromFileLDB reads: a name line, a "count   0.0000" header whose
        /// second field makes the reader accept it, then x, y and z per point separated by two
        /// spaces.
        /// </summary>
        public bool ExportToFileLDB(string fileName)
        {
            bool res = false;
            int flg = 0;

            try
            {
                using (StreamWriter so = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Polyline3D)
                        {
                            flg++;
                            Polyline3D polyline = obj as Polyline3D;

                            if (!string.IsNullOrWhiteSpace(polyline.Name))
                            {
                                so.WriteLine(polyline.Name);
                            }
                            else
                            {
                                so.WriteLine("Spline_{0}", flg);
                            }
                            so.WriteLine("{0}   0.0000", polyline.PointCount);
                            for (int i = 0; i < polyline.PointCount; i++)
                            {
                                double x = polyline[i].X, y = polyline[i].Y;
                                if (m_coordtran != null)
                                {
                                    m_coordtran.FromPrimary(polyline[i].X, polyline[i].Y, out x, out y);
                                }
                                so.WriteLine("{0:F3}  {1:F3}  {2:F3}", x, y, polyline[i].Z);
                            }
                        }
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            return res;
        }
        /// <summary>
        /// Writes a "count  0" header and one line per point. The format string has two
        /// placeholders, so only x and y appear even though z is passed.
        /// </summary>
        public bool ExportToFileBLN(string fileName)
        {
            bool res = false;

            try
            {
                using (StreamWriter so = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Polyline3D)
                        {
                            Polyline3D polyline = obj as Polyline3D;

                            so.WriteLine("{0}  0", polyline.PointCount);
                            for (int i = 0; i < polyline.PointCount; i++)
                            {
                                var x = polyline[i].X;
                                var y = polyline[i].Y;
                                if (m_coordtran != null)
                                {
                                    m_coordtran.FromPrimary(polyline[i].X, polyline[i].Y, out x, out y);
                                }
                                so.WriteLine("   {0:F3}    {1:F3}", x, y, polyline[i].Z);
                            }
                        }
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            return res;
        }
        /// <summary>
        /// Writes a MapInfo pair: the .mif file gets a header and the geometry, the .mid file one
        /// name per object in the same order. With zone 0 the user is asked for a UTM zone, and a
        /// valid answer sets the central meridian written into the CoordSys line. Points and
        /// polylines are written in layer coordinates, and the method returns false only when
        /// writing throws.
        /// </summary>
        public bool ExportToFileMIF(string filename, int utmZone = 0)
        {
            double corLng = 0;

            if (utmZone == 0)
            {
                var ibox = InputBox.Show("UTM Zone?", "Export Vector Data As MIF File", utmZone.ToString());
                if (ibox.ReturnCode == System.Windows.Forms.DialogResult.OK)
                {
                    int.TryParse(ibox.Text, out utmZone);
                }
                if (utmZone != 0 && utmZone >= -60 && utmZone <= 60)
                {
                    corLng = Projection.CentralMeridian(utmZone);
                }
            }

            int flgPt = 0, flgPlt = 0;
            try
            {
                // Both writers sit in nested using blocks, so both files are closed even when
                // writing fails.
                using (var onPnt = new StreamWriter(Path.ChangeExtension(filename, ".mid")))
                {
                    using (var onPlt = new StreamWriter(Path.ChangeExtension(filename, ".mif")))
                    {
                        onPlt.WriteLine(@"Version 300");
                        onPlt.WriteLine(@"Charset ""WindowsLatin1""");
                        onPlt.WriteLine(@"Delimiter "",""");
                        // {0} in the verbatim string receives corLng.
                        onPlt.WriteLine(@"CoordSys Earth Projection 1, 0 ""m"" {0}", corLng);
                        onPlt.WriteLine(@"Columns 1");
                        onPlt.WriteLine(@"Label Char(50)");
                        onPlt.WriteLine();

                        onPlt.WriteLine(@"Data");
                        foreach (object obj in m_objects)
                        {
                            if (obj is Point3D)
                            {
                                flgPt++;
                                Point3D pt = obj as Point3D;
                                onPnt.WriteLine(@"""Point_{0}""", flgPt);

                                onPlt.WriteLine(@"POINT {0} {1}", pt.X, pt.Y);
                                onPlt.WriteLine();
                            }
                            else if (obj is Polyline3D)
                            {
                                flgPlt++;

                                Polyline3D polyline = obj as Polyline3D;
                                if (!string.IsNullOrWhiteSpace(polyline.Name))
                                {
                                    // A named polyline's name is written as is, while generated
                                    // names are written in double quotes.
                                    onPnt.WriteLine(polyline.Name);
                                }
                                else
                                {
                                    onPnt.WriteLine(@"""Polyline_{0}""", flgPlt);
                                }
                                onPlt.WriteLine(@"PLINE {0}", polyline.PointCount);
                                for (int i = 0; i < polyline.PointCount; i++)
                                {
                                    onPlt.WriteLine(@" {0} {1}", polyline[i].X, polyline[i].Y);
                                }
                                onPlt.WriteLine();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes a .kml file through KeyHoleWriter, converting points and polylines with a
        /// Projection set to the given zone. With zone 0 it asks for one and returns false when the
        /// prompt is cancelled or gives 0 or non-numeric text. ExportToFile sends .kml to the KMZ
        /// writer instead of this one.
        /// </summary>
        public bool ExportToFileKML(string filename, int utmZone = 0)
        {
            bool succ = false;

            if (utmZone == 0)
            {
                var ibox = InputBox.Show("UTM Zone?", "Export Vector Data As KeyHole File", utmZone.ToString());
                if (ibox.ReturnCode != System.Windows.Forms.DialogResult.OK) return succ;
                if (!int.TryParse(ibox.Text, out utmZone) || utmZone == 0) return succ;
            }

            Projection prj = new Projection();
            prj.Zone = utmZone;
            try
            {
                using (StreamWriter so = new StreamWriter(Path.ChangeExtension(filename, ".kml")))
                {
                    so.Write(KeyHoleWriter.Header(Name));

                    foreach (object obj in m_objects)
                    {
                        if (obj is Point3D)
                        {
                            so.Write(KeyHoleWriter.Point(obj as Point3D, prj));
                        }
                        else if (obj is Polyline3D)
                        {
                            so.Write(KeyHoleWriter.Polyline(obj as Polyline3D, prj));
                        }
                    }

                    so.Write(KeyHoleWriter.Footer());
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
            }

            succ = true;
            return succ;
        }
        /// <summary>
        /// Builds a KML XmlDocument with one line style in the layer pen colour and one placemark
        /// per polyline, converted with a Projection for the given zone, and returns the result of
        /// KeyHoleWriter.WriteToFile. The prompt rules match the KML writer: a cancel, 0 or
        /// non-numeric text return false. Point3D items are not written here.
        /// </summary>
        public bool ExportToFileKMZ(string fileName, int utmZone = 0)
        {
            bool succ = false;

            if (utmZone == 0)
            {
                var ibox = InputBox.Show("UTM Zone?", "Export Vector Data As KeyHole File", utmZone.ToString());
                if (ibox.ReturnCode != System.Windows.Forms.DialogResult.OK) return succ;
                if (!int.TryParse(ibox.Text, out utmZone) || utmZone == 0) return succ;
            }

            Projection prj = new Projection();
            prj.Zone = utmZone;

            string nameSpace = "http://www.opengis.net/kml/2.2";

            XmlDocument doc = new XmlDocument();
            XmlElement root = KeyHoleWriter.CreateDocument(doc, Name);
            var stl = KeyHoleWriter.CreateElement(doc, root, "Style");
            // The style element's id is set to the namespace string, which is also passed with
            // every polyline.
            stl.SetAttribute("id", nameSpace);
            KeyHoleWriter.CreateLineStyle(doc, stl, LineStyle.Color, 1.0f);

            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D polyl = obj as Polyline3D;
                    KeyHoleWriter.CreatePolyline(doc, root, polyl, prj, polyl.Name, nameSpace);
                }
            }


            return KeyHoleWriter.WriteToFile(doc, fileName);

        }
        /// <summary>
        /// Writes polylines to a shapefile pair through ShapeLib. Each polyline with at least two
        /// points becomes one PolyLine record and one DBF row whose ID is its 1-based record
        /// number. Points are taken in layer coordinates with z, a valid zone from the caller or
        /// the prompt also writes a .prj file, and the method always returns true.
        /// </summary>
        public bool ExportToFileSHP_Lines(string fileName, int utmZone = 0)
        {
            if (utmZone == 0)
            {
                var ibox = InputBox.Show("UTM Zone?", "Export Vector Data As Shapefile", utmZone.ToString());
                if (ibox.ReturnCode == System.Windows.Forms.DialogResult.OK)
                {
                    int.TryParse(ibox.Text, out utmZone);
                }
            }

            int flc = 0;
            int vprt = 0;
            List<double> X = new List<double>();
            List<double> Y = new List<double>();
            List<double> ZPT = new List<double>();
            IntPtr ioSHP;

            IntPtr ioDBF = ShapeLib.DBFCreate(fileName);
            // A single integer ID field of width 3.
            ShapeLib.DBFAddField(ioDBF, "ID", ShapeLib.DBFFieldType.FTInteger, 3, 0);

            ioSHP = ShapeLib.SHPCreate(fileName, ShapeLib.ShapeType.PolyLine);
            // Writes the buffered points as one object at record flc, frees it and resets the
            // buffers. Arguments are evaluated left to right, so flc++ gives the old value as the
            // row and the incremented value as the stored ID: the first record is row 0 with ID 1.
            Action act = () =>
            {
                var hSHP = ShapeLib.SHPCreateSimpleObject(ShapeLib.ShapeType.PolyLine, vprt, X.ToArray(), Y.ToArray(), ZPT.ToArray());
                ShapeLib.SHPWriteObject(ioSHP, flc, hSHP);
                ShapeLib.SHPDestroyObject(hSHP);
                ShapeLib.DBFWriteIntegerAttribute(ioDBF, flc++, 0, flc);
                X.Clear();
                Y.Clear();
                ZPT.Clear();
                vprt = 0;
            };

            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D polyline = (Polyline3D)obj;
                    for (int i = 0; i < polyline.PointCount; i++)
                    {
                        var p = polyline[i];
                        X.Add(p.X);
                        Y.Add(p.Y);
                        ZPT.Add(p.Z);
                        vprt++;
                    }
                    // Polylines with fewer than two points are dropped and any buffered point is
                    // cleared.
                    if (vprt > 1)
                        act();
                    else
                    {
                        X.Clear();
                        Y.Clear();
                        ZPT.Clear();
                        vprt = 0;
                    }
                }
            }
            ShapeLib.SHPClose(ioSHP);
            ShapeLib.DBFClose(ioDBF);

            // The projection file is written only for a zone between -60 and 60 other than 0.
            if (utmZone != 0 && utmZone >= -60 && utmZone <= 60)
            {
                Projection.WriteProjectionFile(fileName, utmZone);
            }
            return true;
        }
        /// <summary>
        /// Writes {"features":[...]} with one {"geometry":{...}} per object, the inner text coming
        /// from each object's ToJSON; objects of other types give an empty geometry. A comma
        /// separates entries but does not follow the last one. The extension is forced to .json and
        /// the zone is not used.
        /// </summary>
        public bool ExportToFileJSON(string fileName, int utmZone = 0)
        {
            using (StreamWriter so = new StreamWriter(Path.ChangeExtension(fileName, ".json")))
            {
                so.Write(@"{""features"":[");
                for (int i = 0; i < m_objects.Count; ++i)
                {
                    so.Write(@"{""geometry"":{");
                    if (m_objects[i] is Point3D)
                    {
                        Point3D point = (Point3D)m_objects[i];
                        so.Write(point.ToJSON());
                    }
                    else if (m_objects[i] is Polyline3D)
                    {
                        Polyline3D polyline = (Polyline3D)m_objects[i];
                        so.Write(polyline.ToJSON());
                    }
                    else if (m_objects[i] is Polygon)
                    {
                        Polygon polygon = (Polygon)m_objects[i];
                        so.Write(polygon.ToJSON());
                    }
                    so.Write("}}");
                    if (i < m_objects.Count - 1)
                    {
                        so.Write(",");
                    }
                }
                so.Write("]}");
            }
            return true;
        }
        /// <summary>
        /// 2D drawing. It returns at once when hidden or when IsReDrawn is already set, and loads
        /// buffers on first use. On every pass the layer's smoothing, marker, pen fallback and line
        /// settings are copied onto each polyline before it draws, so layer settings override
        /// per-line ones except a pen a line already has. Labels and river miles follow when their
        /// flags allow, then the layer's own label list from a DBF.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || IsReDrawn) return;

            if (!m_readyVBO)
                LoadVBO_2D(viewer);

            //draw line and marker
            viewer.TextScale();
            // Line stipple stays on for the whole object loop and is turned off after it.
            GL.Enable(EnableCap.LineStipple);
            EVRALIX.Viewer.SetLineStyle(m_line);

            // draw each objects.
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    // IsSmooth decides spline or straight drawing for every line, replacing what a
                    // Splines load set.
                    polyline.Type = IsSmooth ? PolylineType.Spline : PolylineType.Polyline;
                    if (IsShowMarkers)
                    {
                        polyline.Marker = m_marker;
                    }
                    polyline.ShowMarkers = IsShowMarkers;
                    polyline.Style = (polyline.Style ?? m_line);
                    polyline.ShowLines = IsShowLines;
                    polyline.Draw(viewer);

                    if (m_labeled && polyline.Labels.Count > 0)
                    {
                        polyline.Labels.Draw(viewer);
                    }

                    if (m_show_rm && polyline.RiverMiles.Count > 0)
                    {
                        polyline.RiverMiles.Draw(viewer);
                    }
                }
                // Object3D items are drawn in the 2D view with selection mode off.
                if (obj is Object3D)
                {
                    ((Object3D)obj).Draw(viewer, false);
                }
            }

            GL.Enable(EnableCap.PointSmooth);
            GL.PointSize(6.01f);
            GL.Disable(EnableCap.PointSmooth);
            GL.Disable(EnableCap.LineStipple);

            if (m_labeled && m_label_list.Count > 0)
            {
                m_label_list.Draw(viewer);
            }

            // Marks the pass as done, so further calls skip drawing until the flag is reset.
            IsReDrawn = true;
        }
        /// <summary>
        /// Loads buffers for each Object3D. m_readyVBO becomes true only if at least one exists, so
        /// a layer of plain polylines repeats this scan on each drawn pass.
        /// </summary>
        public void LoadVBO_2D(Viewer viewer)
        {
            foreach (var obj in m_objects)
            {
                if (obj is Object3D)
                {
                    ((Object3D)obj).LoadVBO(viewer);
                    m_readyVBO = true;
                }
            }
        }

        /// <summary>
        /// Prepares 3D drawing: refreshes each polyline's buffers and, for Object3D items, applies
        /// the time check and loads buffers only for objects left visible, casting viewer to View3D
        /// for that. The viewer is kept in m_viewer, which AddSubObject passes to the Collada
        /// loader.
        /// </summary>
        public override void Update3D(Viewer viewer,double time, int timeIdx, object data = null)
        {
            m_viewer = viewer;
            foreach (var obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    ((Polyline3D)obj).UpdateVBO(viewer);
                }
                if (obj is Object3D)
                {
                    CheckTime(obj as Object3D, time);
                    if (((Object3D)obj).Visible)
                    {
                        ((Object3D)obj).LoadVBO((View3D)viewer);
                    }
                }
            }
            m_readyVBO = true;
        }
        /// <summary>
        /// Passes the time and the layer's time list to the object, which decides its own state for
        /// that time.
        /// </summary>
        public void CheckTime(Object3D obj, double time)
        {
            obj.CheckTime(time, timeCtrlArray);
        }
        /// <summary>
        /// 3D drawing. Buffers are prepared first with the layer's current Time and TimeIdx when
        /// not ready; point smoothing and line stipple stay enabled through the loop and are turned
        /// off afterwards.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!m_visible) return;

            if (!m_readyVBO)
                Update3D(viewer,Time, TimeIdx);

            GL.PointSize(6.01f);

            GL.Enable(EnableCap.PointSmooth);
            GL.Enable(EnableCap.LineStipple);

            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    ((Polyline3D)obj).Draw3D(viewer, selectionMode);
                }
                if (obj is Object3D)
                {
                    ((Object3D)obj).Draw(viewer, selectionMode);
                }
            }
            GL.Disable(EnableCap.PointSmooth);
            GL.Disable(EnableCap.LineStipple);
        }

        /// <summary>
        /// Clearing the flag makes the next Draw or Draw3D reload buffers before drawing.
        /// </summary>
        public override void ReDraw()
        {
            m_readyVBO = false;
            base.ReDraw();
        }

        /// <summary>
        /// Tries polylines in list order and stops at the first that accepts the point (a
        /// non-negative index from Polyline3D.InsertPoint), clearing the display list so the change
        /// is drawn.
        /// </summary>
        public bool InsertPoint(Point3D pt, double eps)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = obj as Polyline3D;
                    if (polyline.InsertPoint(pt, eps) >= 0)
                    {
                        ClearDisplayList();
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Removes the whole first polyline that has a point within eps of pt. Returning right
        /// after Remove matters: continuing the foreach over the changed list would throw.
        /// </summary>
        public bool RemoveNear(Point3D pt, double eps)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = obj as Polyline3D;
                    if (polyline.NearPoint(pt, eps) >= 0)
                    {
                        m_objects.Remove(obj);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Removes a vertex near pt from the first polyline that has one and stops there.
        /// </summary>
        public bool RemovePointNear(Point3D pt, double eps)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = obj as Polyline3D;
                    if (polyline.RemovePoint(pt, eps) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Removes the entry at index either way; a non-disposable entry is first set to null in
        /// place.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (m_objects[index] is IDisposable)
            {
                m_objects.RemoveAt(index);
            }
            else
            {
                m_objects[index] = null;
                m_objects.RemoveAt(index);
            }
        }

        /// <summary>
        /// Hands the point to the first polyline whose IsCloseTo returns a negative value and
        /// returns what its AddPoint returns, or null when none qualifies. Elsewhere in this class
        /// a positive IsCloseTo result is used as a 1-based vertex number and 0 as no hit.
        /// </summary>
        public override object AddPoint(Point3D pt, float tol, int flag = 0)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Polyline3D)
                {
                    var polyline = (Polyline3D)m_objects[i];
                    if (polyline.IsCloseTo(pt, tol) < 0)
                    {
                        return polyline.AddPoint(pt, tol, flag);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same as AddPoint.
        /// </summary>
        public override object InsertPoint(Point3D pt, float tol, int flag = 0)
        {
            return AddPoint(pt, tol, flag);
        }
        /// <summary>
        /// Removes the vertex near pt from every polyline that has one, not only the first.
        /// IsCloseTo's result is 1-based, hence index - 1; the last removed point is returned, or
        /// null.
        /// </summary>
        public override object DeleteNodeAt(Point3D pt, float tol)
        {
            Point3D delPt = null;

            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Polyline3D)
                {
                    var polyline = (Polyline3D)m_objects[i];
                    var index = polyline.IsCloseTo(pt, tol);
                    if (index > 0 && index <= polyline.Points.Count)
                    {
                        delPt = polyline.Points[index - 1];
                        polyline.Points.RemoveAt(index - 1);
                    }
                }
            }

            return delPt;
        }
        /// <summary>
        /// Same search as GetNodeAt.
        /// </summary>
        public override object FindPointAt(Point3D pt, float tol)
        {
            return GetNodeAt(pt, tol);
        }
        /// <summary>
        /// Accepts only Polyline3D and adds it through Add; anything else returns null and is not
        /// added.
        /// </summary>
        public override object AddLine(object polyline)
        {
            if (!(polyline is Polyline3D)) return null;

            Polyline3D line = (Polyline3D)polyline;
            Add(line);
            return line;
        }
        /// <summary>
        /// count is taken before the loop so pieces appended by Add during the loop are not split
        /// again. Every polyline is offered the split, new pieces with at least two points are
        /// added, and the result from the last polyline tried is returned.
        /// </summary>
        public override object SplitAt(Point3D pt, float tol, bool addPoint = true)
        {
            Polyline3D line = null;
            int count = m_objects.Count;
            for (int i = 0; i < count; i++)
            {
                if (m_objects[i] is Polyline3D)
                {
                    line = ((Polyline3D)m_objects[i]).SplitAt(pt, tol, addPoint);
                    if (line != null && line.PointCount > 1)
                    {
                        Add(line);
                    }
                }
            }
            return line;
        }
        /// <summary>
        /// Joins two polylines whose ends meet at pt. Each polyline whose first or last vertex is
        /// within tol (IsCloseTo 1 or PointCount) is recorded with a 0-based index: 0 for its
        /// start, above 0 for its end. Exactly two matches are needed, otherwise nothing changes
        /// and null is returned. One polyline takes the other's points, reversing them where the
        /// ends face the same way, and the other is removed from the layer.
        /// </summary>
        public override object JoinAt(Point3D pt, float tol)
        {
            List<int[]> founds = new List<int[]>();

            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Polyline3D)
                {
                    var polyline = (Polyline3D)m_objects[i];
                    var idx = polyline.IsCloseTo(pt, tol);
                    if (idx == 1 || idx == polyline.PointCount)
                    {
                        founds.Add(new int[] { i, idx - 1 });
                    }
                }
            }

            if (founds.Count == 2)
            {
                var p1 = (Polyline3D)m_objects[founds[0][0]];
                var p2 = (Polyline3D)m_objects[founds[1][0]];
                var idx_0 = founds[0][1];
                var idx_1 = founds[1][1];

                // p1's start meets p2's end, so p1's points go after p2's. Example: p2 = A-B and
                // p1 = B-C give A-B-B-C in p2.
                if (idx_0 == 0 && idx_1 > 0)
                {
                    p2.Points.AddRange(p1.Points);
                    this.m_objects.Remove(p1);
                    return p2;
                }
                else if (idx_0 > 0 && idx_1 == 0)
                {
                    // p1's end meets p2's start, so p2's points go after p1's. Example: p1 = A-B
                    // and p2 = B-C give A-B-B-C in p1.
                    p1.Points.AddRange(p2.Points);
                    this.m_objects.Remove(p2);
                    return p1;
                }
                else if (idx_0 == 0 && idx_1 == 0)
                {
                    // Both starts meet: p2 is reversed, then p1 appended. Example: p2 = B-A and p1
                    // = B-C give A-B-B-C in p2.
                    p2.Points.Reverse();
                    p2.Points.AddRange(p1.Points);
                    this.m_objects.Remove(p1);
                    p1 = p2;
                    return p2;
                }
                else if (idx_0 > 0 && idx_1 > 0)
                {
                    // Both ends meet: p2 is reversed and appended to p1. Example: p1 = A-B and p2
                    // = C-B give A-B-B-C in p1.
                    p2.Points.Reverse();
                    p1.Points.AddRange(p2.Points);
                    this.m_objects.Remove(p2);
                    return p1;
                }
            }
            return null;
        }
        /// <summary>
        /// True as soon as any polyline reports a hit.
        /// </summary>
        public bool PickObjectAt(Point3D pt, float tolerance)
        {
            foreach (object obj in m_objects)
            {
                if ((obj is Polyline3D) && ((Polyline3D)obj).PickObjectAt(pt, tolerance))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns a hit Point3D item itself, or the matching vertex object of a polyline
        /// (IsCloseTo is 1-based), so callers can change the point in place. Objects are tried in
        /// list order.
        /// </summary>
        public override object GetNodeAt(Point3D point, float tolerance)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Point3D)
                {
                    if (point.IsCloseTo((Point3D)obj, tolerance))
                        return obj;
                }
                else if (obj is Polyline3D)
                {
                    Polyline3D polylIne = (Polyline3D)obj;
                    int flg = polylIne.IsCloseTo(point, tolerance);
                    if (flg > 0)
                    {
                        return polylIne.Points[flg - 1];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Like GetNodeAt but returns the whole polyline for any non-zero IsCloseTo result.
        /// </summary>
        public override object GetObjectAt(Point3D point, float tolerance)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Point3D)
                {
                    if (point.IsCloseTo((Point3D)obj, tolerance))
                        return obj;
                }
                else if (obj is Polyline3D)
                {
                    Polyline3D polylIne = (Polyline3D)obj;
                    int flg = polylIne.IsCloseTo(point, tolerance);
                    if (flg > 0)
                    {
                        return polylIne;
                    }
                    else if (flg < 0)
                    {
                        return polylIne;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Records the index of the first polyline with a non-zero IsCloseTo in m_line_id and
        /// returns it; with no hit m_line_id keeps its previous value.
        /// </summary>
        public object GetLineAt(Point3D pt, float tolerance)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Polyline3D && ((Polyline3D)m_objects[i]).IsCloseTo(pt, tolerance) != 0)
                {
                    m_line_id = i;
                    return m_objects[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Replaces the points of the polyline chosen by GetLineAt with those of poly, keeping the
        /// same object in the layer; without a valid selection it does nothing.
        /// </summary>
        public void ReplaceSelected(Polyline3D poly)
        {
            if (m_line_id >= 0 && m_line_id < m_objects.Count && m_objects[m_line_id] is Polyline3D)
            {
                Polyline3D curline = (Polyline3D)m_objects[m_line_id];
                curline.Clear();
                curline.AddPoints(poly.Points);
            }
        }

        /// <summary>
        /// Clears every polyline's selected state and the stored index, and clears the display list
        /// so highlights are redrawn.
        /// </summary>
        public override void ClearSelection()
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    ((Polyline3D)obj).IsSelected = false;
                }
            }
            m_line_id = -1;
            ClearDisplayList();
        }
        /// <summary>
        /// Empties the object list only; bounds, centroid sums and labels stay.
        /// </summary>
        public void ClearAll()
        {
            m_objects.Clear();
        }

        /// <summary>
        /// Uses a fixed tolerance of 10 and marks the found polyline selected rather than adding it
        /// to the list passed in.
        /// </summary>
        public override void SelectByPoint(List<object> selection, Point3D pt)
        {
            object obj = GetObjectAt(pt, 10);
            if (!(obj is Point3D) && obj is Polyline3D)
            {
                ((Polyline3D)obj).IsSelected = true;
            }
        }
        /// <summary>
        /// Adds every polyline crossing the segment from pt1 to pt2.
        /// </summary>
        public override void SelectByLine(List<object> selection, Point3D pt1, Point3D pt2)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    if (polyline.Intersect(pt1, pt2) > 0)
                    {
                        selection.Add(polyline);
                    }
                }
            }
        }
        /// <summary>
        /// Adds polylines for which Inside returns 0 or more for the rectangle with corners pt1 and
        /// pt2.
        /// </summary>
        public override void SelectByRectangle(List<object> selection, Point3D pt1, Point3D pt2)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    if (polyline.Inside(pt1, pt2) >= 0)
                    {
                        selection.Add(polyline);
                    }
                }
            }
        }
        /// <summary>
        /// The circle is centred at pt1 with a radius equal to the distance to pt2, used as the
        /// IsCloseTo tolerance.
        /// </summary>
        public override void SelectByCirle(List<object> selection, Point3D pt1, Point3D pt2)
        {
            float tol = (float)pt1.Distance(pt2);
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    if (polyline.IsCloseTo(pt1, tol) != 0)
                    {
                        selection.Add(polyline);
                    }
                }
            }
        }
        /// <summary>
        /// Adds polylines for which Inside returns 0 or more for the given polygon.
        /// </summary>
        public override void SelectByPolygon(List<object> selection, Point3D[] polygon)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Polyline3D)
                {
                    var polyline = (Polyline3D)obj;
                    if (polyline.Inside(polygon) >= 0)
                    {
                        selection.Add(polyline);
                    }
                }
            }
        }
        /// <summary>
        /// Tests each polyline against every segment of the drawn path; a polyline crossing several
        /// segments is added once per crossing segment.
        /// </summary>
        public override void SelectByPolyline(List<object> selection, Point3D[] polyline)
        {
            foreach (Polyline3D line in m_objects.OfType<Polyline3D>())
            {
                for (int j = 0; j < polyline.Length - 1; j++)
                {
                    if (line.Intersect(polyline[j], polyline[j + 1]) > 0)
                    {
                        selection.Add(line);
                    }
                }
            }
        }
        /// <summary>
        /// Picks along a 3D ray. Object3D items run their own test; for polylines and points each
        /// vertex is transformed with viewer.Transform and counts when its distance from the ray is
        /// within tolerance. Only vertices are tested, not the segments between them.
        /// </summary>
        public override object GetObjectAt(Viewer viewer, Ray3D r_m, float tolerance)
        {
            object res = null;

            foreach (object obj in m_objects)
            {
                if (obj is Object3D)
                {
                    res = ((Object3D)obj).GetObjectAt(r_m, tolerance);
                    if (res != null)
                        return res;
                }
                else if (obj is Polyline3D)
                {
                    Polyline3D polylIne = (Polyline3D)obj;
                    foreach (Point3D vert in polylIne.Points)
                    {
                        Vector3 v1 = viewer.Transform(vert);
                        if (r_m.Distance(v1) <= tolerance)
                            return polylIne;
                    }
                }
                else if (obj is Point3D)
                {
                    Point3D pt = (Point3D)obj;
                    Vector3 v1 = viewer.Transform(pt);
                    if (r_m.Distance(v1) <= tolerance)
                        return pt;
                }
            }
            return res;
        }

        /// <summary>
        /// Finds the first polyline other than currentLine that GetObjectAt reports as hit, with
        /// endNodeOnly limiting the test to end nodes. The integer part of the result is used as
        /// the vertex index into Points and the remainder as f; for example, 3.25 gives vertex 3
        /// and f 0.25.
        /// </summary>
        public object GetPolylineAt(Point3D point, float tolerance, bool endNodeOnly, object currentLine)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Polyline3D)
                {
                    Polyline3D polyline = (Polyline3D)m_objects[i];
                    if (polyline != currentLine)
                    {
                        double idd = polyline.GetObjectAt(point, tolerance, endNodeOnly);
                        if (idd >= 0)
                        {
                            int ipt = (int)idd;
                            double f = (idd - ipt);
                            return new SelectedObject(ObjectType.Polyline, this, polyline, i, polyline.Points[ipt], ipt, f);
                        }
                    }
                }
            }

            return null;
        }
       
        // serilization
        public static OverlayLayer FromJSON(Viewer viewer, JObject obj)
        {
            // Rebuilds a layer from the object ToJSON writes: name, line colour, zone, bounds and
            // file name. The coordinate transform is set before the file is read, so the loaders
            // convert with the saved zone; bounds are set first and the loaders may widen them.
            var layer = new OverlayLayer();
            layer.Type = LayerType.VectorData;
            if (obj.ContainsKey("name"))
            {
                layer.Name = obj["name"].ToString();
            }
            if (obj.ContainsKey("linecolor"))
            {
                var txt = obj["linecolor"].ToString();
                // linecolor is the hex text that ToJSON writes.
                layer.LineStyle.Color = ColorRamp.HexToColor(txt);
            }
            if (obj.ContainsKey("zoneinfo"))
            {
                layer.CoordTrans = layer.CoordTrans ?? new CoordTrans();
                int idx = layer.CoordTrans.SecondaryZone;
                if (int.TryParse(obj["zoneinfo"].ToString(),out idx))
                {
                    layer.CoordTrans.SecondaryZone = idx;
                }
            }
            if (obj.ContainsKey("bounds"))
            {
                var arr = JArray.Parse(obj["bounds"].ToString());
                // Bounds need at least four entries: [0] and [1] set the x limits, [2] and [3] the
                // y limits.
                if (arr.Count >3)
                {
                    double f1, f2;
                    if (double.TryParse(arr[0].ToString(), out f1) && double.TryParse(arr[1].ToString(), out f2))
                    {
                        layer.Bounds.SetLimX(f1, f2);
                    }
                    if (double.TryParse(arr[2].ToString(), out f1) && double.TryParse(arr[3].ToString(), out f2))
                    {
                        layer.Bounds.SetLimY(f1, f2);
                    }
                }
            }
            if (obj.ContainsKey("filename"))
            {
                layer.FileName = obj["filename"].ToString();
                if(File.Exists(layer.FileName))
                {
                    // ReadFromFile picks the loader from the file extension.
                    layer.ReadFromFile(layer.FileName);
                }
            }
            return layer;
        }
        public JObject ToJSON()
        {
            JArray obj = new JArray();
            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Spline)
                {
                    obj.Add((m_objects[i] as Spline).ToJSON());
                }
            }
            // Writes the layer settings that FromJSON reads back; the geometry itself is reloaded
            // from the file named under "filename".
            JObject res = new JObject();
            res["name"] = Name;
            res["layertype"] = "VectorData";
            // ToArgb includes alpha and X6 is only a minimum width, so an opaque red is written as
            // FFFF0000.
            res["linecolor"] = string.Format("{0:X6}", this.LineStyle.Color.ToArgb());
            if (m_coordtran != null)
            {
                // zoneinfo is written only when a transform exists.
                res["zoneinfo"] = m_coordtran!=null?m_coordtran.SecondaryZone:0;
            }
            res["bounds"] = m_bounds.ToJSON();
            res["filename"] = m_fileName;
            return res;
        }
        public override string ToString()
        {
            return Name;
        }

        #region IDisposable Support
        /// <summary>
        /// Guards against running the clean-up twice.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// When called from Dispose, empties m_objects one entry at a time from the front through
        /// RemoveAt; disposedValue makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_objects != null)
                        while (m_objects.Count > 0)
                            this.RemoveAt(0);
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the clean-up, then tells the garbage collector not to finalize the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion




        /// <summary>
        /// Rebuilds the menu from scratch on each call, so it reflects m_isView3D and isObject at
        /// that moment.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu.MenuItems.Clear();

            m_menu.MenuItems.Add(new MenuItem("Layer &Proerties...", ChangePropertiesClick));
            if (!m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("Zoom To Layer &Extent", ViewExtentClick));
            if (isObject)
                m_menu.MenuItems.Add(new MenuItem("Add SubObject &Propeties", AddSubObject));
            m_menu.MenuItems.Add(new MenuItem("E&xport Data ...", ExportDataClick));
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new MenuItem("&Remove Layer", RemoveLayerClick));

            return m_menu;
        }

        /// <summary>
        /// Handler for the 3D object dialog's UpdateObject event: renames the layer after the
        /// object, refreshes the layer manager and redraws.
        /// </summary>
        private void updateObj(object sender, EventArgs e)
        {
            this.Name = ((Object3D)sender).Name;
            m_manager.RefreshData(null);
            ReDraw();
        }

        /// <summary>
        /// Copies colour, position, scale and rotation from mainobj to every Object3D in the layer,
        /// mainobj included; any exception ends the copy with a message.
        /// </summary>
        public void UpdateAllObject(Object3D mainobj)
        {
            try
            {
                foreach (object obj in this.Objects)
                {
                    if (obj is Object3D)
                    {
                       
                        ((Object3D)obj).useColor = mainobj.useColor;
                        ((Object3D)obj).ObjectColor = mainobj.ObjectColor;
                        ((Object3D)obj).Position = mainobj.Position;
                        ((Object3D)obj).ScaleFactor = mainobj.ScaleFactor;
                        ((Object3D)obj).Rotation = mainobj.Rotation;
                    }
                }
            }
            catch
            {
                MessageBox.Show("All object update is failed!", this.Name);
            }
        }

        /// <summary>
        /// When the first object is an Object3D, opens the 3D object dialog for it and on OK
        /// applies its name, legend setting and transform to the layer and all its objects;
        /// otherwise opens the overlay dialog. Both OK paths refresh the manager, redraw and raise
        /// the properties-changed event.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            if (Objects.Count > 0 && Objects[0] is Object3D)
            {
                Object3D mainObj = (Object3D)Objects[0];
                if (string.IsNullOrEmpty(mainObj.Name))
                {
                    mainObj.Name = this.Name;
                }
                frmObject3D frm = new frmObject3D(mainObj);
                frm.UpdateObject += new EventHandler<EventArgs>(updateObj);
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(Manager.Parent) == DialogResult.OK)
                {
                    this.Name = mainObj.Name;
                    this.IsLegendOn = mainObj.IsLegendOn;
                    UpdateAllObject(mainObj);
                    this.m_manager.RefreshData(null);
                    this.ReDraw();
                    OnPropertiesChanged(sender, e);
                }
            }
            else
            {
                frmOverlayLayer frm = new frmOverlayLayer(this);
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_manager.RefreshData(null);
                    ReDraw();
                    OnPropertiesChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Replaces the time-varying sub-objects. On OK everything after the first object is
        /// removed, and each chosen (time, file) pair whose Collada file loads appends an object to
        /// m_objects that copies the main object's look and transform and starts hidden with time
        /// control on. timeCtrlArray lists the main object's time first, then one time per loaded
        /// file, so its positions match the objects only when every file loads.
        /// </summary>
        public void AddSubObject(object sender, EventArgs e)
        {
            frmTimeVariesObj frm = new frmTimeVariesObj(Objects, TStart, TEnd);
            if (frm.ShowDialog(Manager.Parent) == DialogResult.OK)
            {
                if (Objects.Count > 1)
                {
                    Objects.RemoveRange(1, Objects.Count - 1);
                }
                Object3D mainObj = (Object3D)Objects[0];
                List<float> timeCtrlAray = new List<float>();
                timeCtrlAray.Add(mainObj.TimeControl);

                foreach (var item in frm.subObjects)
                {
                    string fileName = item.Item2;
                    Bounds bound = new Bounds();
                    // The loader appends to m_objects, so the new object is taken from the end of
                    // the list.
                    if (ColladaModel.LoadColladaFile(fileName, m_objects, newBound, bound, m_viewer, true))
                    {
                        Object3D newObj = (Object3D)Objects[Objects.Count - 1];
                        newObj.Name = String.Format("{0}_{1}", mainObj.Name, Objects.Count - 1);
                        newObj.ObjectColor = mainObj.ObjectColor;
                        newObj.useColor = mainObj.useColor;
                        newObj.Position = mainObj.Position;
                        newObj.ScaleFactor = mainObj.ScaleFactor;
                        newObj.Rotation = mainObj.Rotation;
                        newObj.FilePath = fileName;
                        newObj.useTime = true;
                        newObj.TimeControl = item.Item1;
                        newObj.Visible = false;
                        timeCtrlAray.Add(item.Item1);
                    }
                }
                timeCtrlArray = timeCtrlAray;
            }
        }

        /// <summary>
        /// Asks for a target file and a UTM zone, stores the zone as the transform's secondary zone
        /// when a transform exists, and exports by extension. ExportToFile is called without a
        /// zone, so the MIF, KML and shapefile writers ask for one again. The layer's file name
        /// switches to the exported file when that file exists afterwards.
        /// </summary>
        public void ExportDataClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "Keyhole File (*.kml)|*.kml|Shape Files (*.shp)|*.shp|MapInfo Exchange Format(*.mif)|*.mif|LDB Spline(*.ldb)|*.ldb|P2D Polyline(*.p2d)|*.p2d|BLN Shoreline(*.bln)|*.bln|GeoJSON File(*.json)|*.json";
                sd.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (sd.ShowDialog() == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sd.FileName));
                    frmProjection frm = new frmProjection(m_coordtran != null ? m_coordtran.SecondaryZone : 0);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (m_coordtran != null)
                            m_coordtran.SecondaryZone = frm.UtmZone;
                        bool succ = ExportToFile(sd.FileName);
                        Cursor.Current = Cursors.Default;
                        if (succ)
                            MessageBox.Show("Export " + sd.FileName);
                        if(File.Exists(sd.FileName))
                        {
                            m_fileName = sd.FileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "EVRALIX", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Summary text with the object count.
        /// </summary>
        public override string GetInfo()
        {
            return String.Format("Objects: {0}", m_objects.Count);
        }

        /// <summary>
        /// Writes the layer to an INI section as type 2. Color is written twice; the second write
        /// holds the pen colour masked to its 24 RGB bits, so an opaque red gives 0xFF0000.
        /// </summary>
        public override void WriteSection(string strFileName, string strSection)
        {
            IniFile fio = new IniFile(strFileName);

            fio.WriteString(strSection, "type", "2");
            fio.WriteString(strSection, "Name", Name);
            fio.WriteString(strSection, "FileName", m_fileName);
            fio.WriteString(strSection, "ProjectionString", "");
            fio.WriteString(strSection, "CoordinateString", "");
            fio.WriteString(strSection, "Color", "");
            int ci = this.m_line.Color.ToArgb();
            fio.WriteString(strSection, "Color", string.Format("0x{0:X6}", ci & 0xFFFFFF));
            fio.WriteString(strSection, "Width", this.m_line.Width.ToString());
            fio.Flush();

        }

        /// <summary>
        /// Reads back the name, file name, pen colour and width written by WriteSection, with
        /// 0xFFFFFF and width 0 as defaults.
        /// </summary>
        public override void ReadSection(string strFileName, string strSection)
        {
            IniFile fin = new IniFile(strFileName);

            Name = fin.ReadString(strSection, "Name", "");
            m_fileName = fin.ReadString(strSection, "FileName", "");
            string lClr = fin.ReadString(strSection, "Color", "0xFFFFFF");
            m_line.Color = ColorTranslator.FromHtml(lClr);
            m_line.Width = fin.ReadInteger(strSection, "Width", 0);
            fin = null;
        }

        /// <summary>
        /// Writes the layer's key=value lines. A layer whose file does not exist is first exported
        /// as {ID}.shp in the working folder and m_fileName is set to that path. Polylines with
        /// river miles are stored by their Length, which ReadIniFile matches against later;
        /// Object3D items store one shared transform and colour taken from the first of them, then
        /// name, path, time, time flag and visibility per object, and the counts come last.
        /// </summary>
        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {

            if (!File.Exists(m_fileName))
            {
                var fileName = Path.Combine(FolderSettings.GetWorkingFolder(), string.Format("{0}.shp", ID));
                this.ExportToFile(fileName);
                m_fileName = fileName;
            }

            base.WriteIniFile(fo, Section);

            fo.WriteLine("{0}={1}", DataIO.KEY_SHOW, m_visible);
            fo.WriteLine("{0}={1}", DataIO.KEY_NAME, Name);
            fo.WriteLine("{0}={1}", DataIO.KEY_FILE, "");
            fo.WriteLine("{0}={1}", DataIO.KEY_PROJECT, "");
            IniWriter.WriteColor(fo, DataIO.KEY_COLOR_LINE, m_line.Color);
            fo.WriteLine("{0}={1}", DataIO.KEY_WIDTH_LINE, m_line.Width.ToString());
            fo.WriteLine("{0}={1}", DataIO.KEY_SHOW_RIVER_MILE, m_show_rm);
            fo.WriteLine("{0}={1}", DataIO.KEY_IS_CLOSED, m_is_close);
            fo.WriteLine("{0}={1}", DataIO.KEY_SHOW_LEGEND, m_legend);
            fo.WriteLine("{0}={1}", DataIO.KEY_COUNT, m_count);
            fo.WriteLine("{0}={1}", DataIO.KEY_READY_VBO, m_readyVBO);
            fo.WriteLine("{0}={1}", DataIO.KEY_IS_OBJECT, isObject);

            int num = 0, mainIndex = 1;
            foreach (object obj in this.Objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D poly = obj as Polyline3D;
                    if (poly != null && poly.RiverMiles != null)
                    {
                        num++;
                        // Each polyline is keyed by its length, not its position in the list.
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_OBJECT_ID, num, poly.Length);
                        string sec = string.Format("{0}_{1}", DataIO.KEY_RM_ID, num);
                        poly.RiverMiles.WriteIniFile(fo, Section, sec);
                    }
                }
                else if (obj is Object3D)
                {
                    Object3D obj3D = obj as Object3D;
                    if (obj3D != null)
                    {
                        // Only the first 3D object writes the shared transform and colour;
                        // Load3Dobj applies them to every object.
                        if (mainIndex == 1)
                        {
                            fo.WriteLine("{0}={1},{2},{3}", DataIO.KEY_POSITION, obj3D.Position.X, obj3D.Position.Y, obj3D.Position.Z);
                            fo.WriteLine("{0}={1},{2},{3}", DataIO.KEY_SCALE, obj3D.ScaleFactor.X, obj3D.ScaleFactor.Y, obj3D.ScaleFactor.Z);
                            fo.WriteLine("{0}={1},{2},{3}", DataIO.KEY_ROTATE, obj3D.Rotation.X, obj3D.Rotation.Y, obj3D.Rotation.Z);
                            IniWriter.WriteColor(fo, DataIO.KEY_COLOR, obj3D.ObjectColor);
                            fo.WriteLine("{0}={1}", DataIO.KEY_USE_COLOR, obj3D.useColor);
                        }
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_NAME, mainIndex, obj3D.Name);
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_FILEPATH, mainIndex, obj3D.FilePath);
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_TIME, mainIndex, obj3D.TimeControl);
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_USE_TIME, mainIndex, obj3D.useTime);
                        fo.WriteLine("{0}_{1}={2}", DataIO.KEY_VISIBLE, mainIndex, (obj3D.Visible ? 1 : 0));
                        mainIndex++;
                    }
                }
            }

            // num counts polylines with river miles; mainIndex - 1 counts 3D objects and is read
            // back as SUBOBJ_NUM.
            fo.WriteLine("{0}={1}", DataIO.KEY_OBJECT_NUM, num);
            fo.WriteLine("{0}={1}", DataIO.KEY_SUBOBJ_NUM, mainIndex - 1);
        }

        /// <summary>
        /// Adds the numeric layer type before the base class writes its keys.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            fi.WriteInteger(Section, "LayerType", (int)m_type);
            base.WriteIniFile(fi, Section);
        }

        /// <summary>
        /// Sets the file path only when obj is an Object3D.
        /// </summary>
        public void getFilePath(string filepath, object obj)
        {
            if (obj is Object3D)
                ((Object3D)obj).FilePath = filepath;
        }
        /// <summary>
        /// Rebuilds the 3D objects of an Object3D layer from the INI section. For each of
        /// SUBOBJ_NUM entries it loads the Collada file, then applies that entry's name, time, time
        /// flag and visibility plus the shared position, scale, rotation and colour. Entries
        /// without a path show an error and are skipped. Visible objects load buffers at once, and
        /// isObject turns on before the menu is rebuilt, so the sub-object item appears.
        /// </summary>
        public void Load3Dobj(IniFile fi, string Section, Viewer viewer, Bounds bound)
        {
            if (m_type != LayerType.Object3D) return;
            string path = "";
            string posStr = "0.0, 0.0, 0.0";
            string sclStr = "1.0,1.0,1.0";
            int num = 1;
            float time = 0.0f;
            num = fi.ReadInteger(Section, "SUBOBJ_NUM", 0);
            List<float> timeCtrlAray = new List<float>();

            for (int i = 1; i <= num; i++)
            {
                path = fi.ReadString(Section, String.Format("{0}_{1}", DataIO.KEY_FILEPATH, i), "");
                time = (float)fi.ReadFloat(Section, String.Format("{0}_{1}", DataIO.KEY_TIME, i), 0.0);
                if (path == "")
                {
                    MessageBox.Show(DataIO.KEY_MISSING_LAYER + Name, DataIO.TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // A local bounds object that hides the newBound field inside this block.
                    Bounds newBound = new Bounds();
                    if (ColladaModel.LoadColladaFile(path, m_objects, bound, newBound, viewer, true))
                    {
                      
                        Object3D newObj = (Object3D)Objects[Objects.Count - 1];
                        newObj.Name = fi.ReadString(Section, String.Format("{0}_{1}", DataIO.KEY_NAME, i), "");
                        newObj.TimeControl = time;
                        newObj.useTime = fi.ReadBoolean(Section, String.Format("{0}_{1}", DataIO.KEY_USE_TIME, i), false);
                        newObj.Visible = fi.ReadBoolean(Section, String.Format("{0}_{1}", DataIO.KEY_VISIBLE, i), true);
                        newObj.Position = fi.ReadVector3(Section, DataIO.KEY_POSITION, posStr);
                        newObj.ScaleFactor = fi.ReadVector3(Section, DataIO.KEY_SCALE, sclStr);
                        newObj.Rotation = fi.ReadVector3(Section, DataIO.KEY_ROTATE, posStr);
                        newObj.ObjectColor = fi.ReadColor(Section, DataIO.KEY_COLOR, "0xFF00FFFF");
                        newObj.useColor = fi.ReadBoolean(Section, DataIO.KEY_USE_COLOR, false);
                        newObj.FilePath = path;
                        newObj.IsLegendOn = this.IsLegendOn;
                        this.isObject = true;
                        // A time is added only after a successful load, so the list keeps one
                        // entry per loaded object.
                        timeCtrlAray.Add(time);
                        if (newObj.Visible)
                            newObj.LoadVBO(viewer);
                    }
                }
            }
            this.timeCtrlArray = timeCtrlAray;
            InitContexMenu();
        }

        /// <summary>
        /// Restores layer settings, calls the base reader, then attaches river-mile labels. For
        /// each saved entry it compares the stored length with every polyline's Length and loads
        /// that section into any polyline within 1e-6. Only objects already in the layer at this
        /// point get labels, and two polylines of equal length both receive the same section.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            Name = fi.ReadString(Section, "Name", "");
            m_fileName = fi.ReadString(Section, "FileName", "");
            m_line.Color = fi.ReadColor(Section, "Color", "0xFFFFFF");
            m_line.Width = fi.ReadInteger(Section, "Width", 0);
            m_show_rm = fi.ReadBoolean(Section, "ShowRiverMile", true);
            m_is_close = fi.ReadBoolean(Section, "IsClosed", false);
            m_legend = fi.ReadBoolean(Section, "LegendOn", true);
            m_count = fi.ReadInteger(Section, "Count", 0);
            m_readyVBO = fi.ReadBoolean(Section, "ReadyVbo", false);
            isObject = fi.ReadBoolean(Section, "IsObject", false);

            base.ReadIniFile(fi, Section);

            int num = fi.ReadInteger(Section, DataIO.KEY_OBJECT_NUM, 0);
            double[] lenArr = null;
            if (num > 0)
            {
                lenArr = new double[num];
                for (int i = 0; i < num; i++)
                {
                    lenArr[i] = fi.ReadFloat(Section, String.Format("{0}_{1}", DataIO.KEY_OBJECT_ID, (i + 1)), 0.0);
                }
            }

            foreach (object obj in this.Objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D poly = obj as Polyline3D;
                    if (poly != null)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            if (Math.Abs(poly.Length - lenArr[i]) < 1e-6)
                            {
                                // load river miles
                                if (poly.RiverMiles == null)
                                    poly.RiverMiles = new LabelList();

                                // Section names are 1-based, matching the numbering WriteIniFile
                                // used.
                                string sec = string.Format("{0}_{1}", DataIO.KEY_RM_ID, (i + 1));
                                poly.RiverMiles.ReadIniFile(fi, Section, sec);
                            }
                        }
                    }
                }
            }
        }
    }
}
