/*
 * Builds KML map documents in two independent ways. The XmlDocument helpers start from
 * CreateDocument, which returns the Document element; later CreateElement, style, polyline and
 * polygon calls attach their children to it, and WriteToFile saves the tree as plain KML or as a
 * zipped KMZ. The StringBuilder helpers append raw markup instead. Header emits a complete
 * document holding the shared StyleMap and Style definitions, and Point, Polyline and Polygon
 * return Placemark fragments whose styleUrl refers to those ids (p0, l1, l0). Coordinates these
 * methods format themselves use the invariant culture, so a decimal point never becomes a comma.
 */
using System;

using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using EVRALIX;

namespace EVRALIX
{
    /// <summary>
    /// Stateless collection of static KML builders; the only shared state is the GoogleKml base
    /// that IconStyle prefixes to every icon file.
    /// </summary>
    public class KeyHoleWriter
    {
        /// <summary>
        /// Base that IconStyle prepends to its relative file argument, so
        /// "shapes/placemark_circle.png" becomes an href under this folder; it is a public mutable
        /// static, so changing it affects every later IconStyle call.
        /// </summary>
        public static string GoogleKml = @"http://maps.google.com/mapfiles/kml/";

        /// <summary>
        /// CreateElement(doc, parent, "lat", lat.ToString("R"));
        /// </summary>
        public static XmlElement CreateElement(XmlDocument doc, XmlNode parent, string name)
        {
            // The element is created by the owning document and appended to parent in one step, so
            // callers get back a node that is already in the tree and can keep nesting under it.
            XmlElement e = doc.CreateElement(name);
            parent.AppendChild(e);
            return e;
        }

        public static XmlElement CreateElement(XmlDocument doc, XmlNode parent, string name, string value)
        {
            XmlElement e = doc.CreateElement(name);
            // InnerText escapes characters such as < and &, so values passed here reach the XML
            // safely, unlike the StringBuilder helpers further down.
            e.InnerText = value;
            parent.AppendChild(e);
            return e;
        }

        public static XmlElement CreateLineStyle(XmlDocument doc, XmlNode parent, Color color, float width)
        {
            // The element is filled with its color, width and colorMode children before being
            // appended to parent, so it joins the tree already complete.
            XmlElement e = doc.CreateElement("LineStyle");
            CreateElement(doc, e, "color", Utilities.HexColor(color, true));
            // Formatting with InvariantCulture keeps a width of 1.5 as "1.5" on locales that would
            // otherwise write "1,5".
            CreateElement(doc, e, "width", width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            CreateElement(doc, e, "colorMode", "normal");
            parent.AppendChild(e);
            return e;
        }

        public static XmlElement CreatePolyStyle(XmlDocument doc, XmlNode parent, Color color, bool isFill, bool isOutline)
        {
            XmlElement e = doc.CreateElement("PolyStyle");
            CreateElement(doc, e, "color", Utilities.HexColor(color, true));
            // KML expects 1 or 0 here rather than true or false.
            CreateElement(doc, e, "fill", isFill ? "1" : "0");
            CreateElement(doc, e, "outline", isOutline ? "1" : "0");
            parent.AppendChild(e);
            return e;
        }

        public static XmlElement CreatePolyline(XmlDocument doc, XmlNode parent, string coords)
        {
            XmlElement e = doc.CreateElement("LineString");
            CreateElement(doc, e, "tessellate", "1");
            CreateElement(doc, e, "coordinates", coords);
            parent.AppendChild(e);
            return e;
        }

        /// <summary>
        /// Adds a named Placemark that points at a style id; pass the id without the leading '#',
        /// because it is prepended here.
        /// </summary>
        public static void CreatePolyline(XmlDocument kml, XmlNode parent, Polyline3D line, Projection prj, string name, string style)
        {
            double x, y;
            XmlElement pl = KeyHoleWriter.CreateElement(kml, parent, "Placemark");
            KeyHoleWriter.CreateElement(kml, pl, "name", name);
            KeyHoleWriter.CreateElement(kml, pl, "styleUrl", "#" + style);
            // Coordinates are collected as one space-separated string of x,y,z tuples and handed
            // to the string overload of CreatePolyline below.
            String coords = "";
            var len = line.Points.Count;
            for (int i = 0; i < len; i++)
            {
                var p = line.Points[i];
                // Each point is unprojected before writing, and KML reads a tuple as longitude,
                // latitude, altitude, so prj must yield longitude in x and latitude in y; Z is
                // written unchanged.
                prj.Unproject(p.X, p.Y, out x, out y);
                // Each tuple ends with a space, so two points give something like "10.5,45.2,100
                // 10.6,45.3,100 " with a trailing separator.
                coords += FormattableString.Invariant($"{x},{y},{p.Z} ");
            }
            KeyHoleWriter.CreatePolyline(kml, pl, coords);
        }

        public static XmlElement CreatePolygon(XmlDocument doc, XmlNode parent, string coords)
        {
            // Builds a Polygon with a single outer ring; the KML standard expects that ring to be
            // closed, so coords should repeat its first tuple at the end, since nothing here adds
            // it.
            XmlElement e = doc.CreateElement("Polygon");
            KeyHoleWriter.CreateElement(doc, e, "extrude", "1");
            KeyHoleWriter.CreateElement(doc, e, "tessellate", "1");
            // With absolute altitude mode the third value of each coordinate tuple is read as
            // height above sea level, and extrude 1 draws walls from that height down to the
            // ground.
            KeyHoleWriter.CreateElement(doc, e, "altitudeMode", "absolute");
            XmlElement e1 = doc.CreateElement("outerBoundaryIs");
            XmlElement e2 = doc.CreateElement("LinearRing");
            KeyHoleWriter.CreateElement(doc, e2, "coordinates", coords);
            e1.AppendChild(e2);
            e.AppendChild(e1);
            parent.AppendChild(e);
            return e;
        }

        /// <summary>
        /// Must be called on an empty XmlDocument, because it appends the declaration and the kml
        /// root, and a document allows only one root element. The returned Document element is the
        /// parent for every later Placemark and style.
        /// </summary>
        public static XmlElement CreateDocument(XmlDocument kml, string name)
        {
            kml.AppendChild(kml.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\""));
            var node = kml.CreateElement("kml");
            XmlElement root = node;
            // The namespace attributes are set as plain attributes on the root so that they appear
            // in the saved text.
            root.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
            root.SetAttribute("xmlns:gx", "http://www.google.com/kml/ext/2.2");
            root.SetAttribute("xmlns:kml", "http://www.opengis.net/kml/2.2");
                    root.SetAttribute("xmlns:atom", "http://www.w3.org/2005/Atom");
    kml.AppendChild(node);
                XmlElement e = kml.CreateElement("Document");
                root.AppendChild(e);
                CreateElement(kml, e, "name", name);
                CreateElement(kml, e, "styleType", "application/vnd.google-earth.kml+xml");
                CreateElement(kml, e, "refreshMode", "onInterval");
            return e;
        }

        /// <summary>
        /// Returns true only if the write finished; any exception from the zip or file path is
        /// swallowed, and the method returns false. A failure partway through can leave a partly
        /// written file behind.
        /// </summary>
        public static bool WriteToFile(XmlDocument kml, string fileName)
        {
            bool isSuccess = false;
            // Path.GetExtension returns null for a null fileName, so ToLower then throws before
            // either try block and the exception reaches the caller; the extension check itself
            // ignores case, so ".KMZ" also produces a zip.
            if (Path.GetExtension(fileName).ToLower() == ".kmz")
            {
                try
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream stream = new FileStream(fileName, FileMode.Create))
                    {
                        using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create, true))
                        {
                            // The KMZ holds one entry named doc.kml. The nested usings close the
                            // entry stream before the archive is disposed and the archive before
                            // the file stream, so the zip's central directory is written while the
                            // file is still open.
                            using (Stream st = archive.CreateEntry("doc.kml", System.IO.Compression.CompressionLevel.Fastest).Open())
                            {
                                // OuterXml is encoded as UTF-8 to match the encoding given in the
                                // declaration written by CreateDocument.
                                byte[] arr = Encoding.UTF8.GetBytes(kml.OuterXml);
                                st.Write(arr, 0, arr.Length);
                            }
                        }
                    }
                    isSuccess = true;
                }
                catch { };
            }
            else
            {
                try
                {
                    kml.Save(fileName);
                    isSuccess = true;
                }
                catch { }
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns a complete, closed KML document holding only the name and the four style groups
        /// p0, p1, l0 and l1; the Placemarks built by Point, Polyline and Polygon refer to these
        /// ids.
        /// </summary>
        public static string Header(string name)
        {
            var sb = new StringBuilder();

            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<kml xmlns=\"http://www.opengis.net/kml/2.2\">");
            sb.Append("<Document>");
            // name is appended without escaping, so it must already be valid XML text; the same
            // holds for every string that the StringBuilder helpers concatenate.
            NameTag(sb, name);

            PlaceMarkSquare(sb);
            PlaceMarkCircle(sb);
            PolygonLine(sb);
            PolygonOutLine(sb);

            sb.Append("</Document>");
            sb.Append("</kml>");

            return sb.ToString();
        }

        /// <summary>
        /// Appends only the closing tags for Folder, Document and kml; the matching opening tags
        /// must already have been written by the caller in that order.
        /// </summary>
        public static string Footer()
        {
            var sb = new StringBuilder();

            sb.Append("</Folder>");
            sb.Append("</Document>");
            sb.Append("</kml>");

            return sb.ToString();
        }

        /// <summary>
        /// With no projection the raw X and Y are written unchanged; Z is never written, and the
        /// Placemark carries no name.
        /// </summary>
        public static string Point(Point3D pt, Projection prj=null)
        {
            var x = pt.X;
            var y = pt.Y;
            if (prj != null)
            {
                prj.Unproject(pt.X, pt.Y, out x, out y);
            }

            var sb = new StringBuilder();

            PlacemarkTag(sb);
            StyleUrlTag(sb, "p0");
            sb.Append("<Point><extrude>1</extrude>");
            // Only two values are written, for example "12.5,41.9", so the point has no altitude
            // of its own.
            sb.Append("<coordinates>" + FormattableString.Invariant($"{x},{y}") + "</coordinates>");
            sb.Append("</Point>");
            PlacemarkTag(sb, "/");

            return sb.ToString();
        }

        /// <summary>
        /// The z argument is not written; only x, y and the name end up in the Placemark, which
        /// uses style p0.
        /// </summary>
        public static string Point(float x, float y, float z, string name)
        {
            var sb = new StringBuilder();

            PlacemarkTag(sb);
            NameTag(sb, name);
            StyleUrlTag(sb, "p0");
            sb.Append("<Point><extrude>1</extrude>");
            sb.Append("<coordinates>" + FormattableString.Invariant($"{x},{y}") + "</coordinates>");
            sb.Append("</Point>");
            PlacemarkTag(sb, "/");

            return sb.ToString();
        }

        /// <summary>
        /// pntcnt points are read from both arrays, so it must not exceed either array's length or
        /// the indexing throws; z is not written.
        /// </summary>
        public static string Polyline(float[] x, float[] y, float z, int pntcnt, string name)
        {
            var sb = new StringBuilder();

            PolylineBegin(sb, name);
            for (int i = 0; i < pntcnt; i++)
            {
                // Every tuple is preceded by a space, so x = {1, 2} and y = {3, 4} give " 1,3 2,4"
                // inside the coordinates element.
                sb.Append(" " + FormattableString.Invariant($"{x[i]},{y[i]}"));
            }
            PolylineEnd(sb);

            return sb.ToString();
        }

        /// <summary>
        /// Uses the polyline's own Name, and unprojects each point only when prj is given; Z values
        /// are dropped in both cases.
        /// </summary>
        public static string Polyline(Polyline3D polyline, Projection prj=null)
        {
            double x, y;

            var sb = new StringBuilder();

            PolylineBegin(sb, polyline.Name);
            for (int i = 0; i < polyline.Points.Count; i++)
            {
                if (prj != null)
                {
                    prj.Unproject(polyline.Points[i].X, polyline.Points[i].Y, out x, out y);
                }
                else
                {
                    x = polyline.Points[i].X;
                    y = polyline.Points[i].Y;
                }
                sb.Append(" " + FormattableString.Invariant($"{x},{y}"));
            }
            PolylineEnd(sb);

            return sb.ToString();
        }

        /// <summary>
        /// Writes an absolute-altitude Polygon that uses style l0; the ring is written exactly as
        /// given, so the caller must repeat the first point to close it.
        /// </summary>
        public static string Polygon(float[] x, float[] y, float z, int pntcnt, string name)
        {
            var sb = new StringBuilder();

            PlacemarkTag(sb);
            NameTag(sb, name);
            StyleUrlTag(sb, "l0");
            sb.Append("<Polygon>");
            sb.Append("<extrude>1</extrude>");
            sb.Append("<altitudeMode>absolute</altitudeMode>");
            sb.Append("<tessellate>1</tessellate>");
            sb.Append("<outerBoundaryIs><LinearRing><coordinates>");
            for (int i = 0; i < pntcnt; i++)
            {
                sb.Append(" " + FormattableString.Invariant($"{x[i]},{y[i]}"));
            }
            sb.Append("</coordinates>");
            sb.Append("</LinearRing>");
            sb.Append("</outerBoundaryIs>");
            sb.Append("</Polygon>");
            PlacemarkTag(sb, "/");

            return sb.ToString();
        }

        /// <summary>
        /// Writes the StyleMap for id p0 first, then the two Style elements it refers to: p0 for
        /// the normal state and p0_highlight for the highlighted one.
        /// </summary>
        public static void PlaceMarkSquare(StringBuilder sb)
        {
            string id = "p0";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "square.png", "ffff0000", "");
            // An empty color with scale 0 hides the label of a placemark that uses this style.
            LabelStyle(sb, "", "0");
            BalloonStyle(sb);
            ListStyle(sb);
            LineStyle(sb, "7fff2000", "1");
            PolyStyle(sb, "7fff2000");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "square.png", "ffff0000", "");
            BalloonStyle(sb);
            ListStyle(sb);
            LineStyle(sb, "ff9c0d0d", "3");
            PolyStyle(sb, "ff9c0d0d");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Same layout as PlaceMarkSquare under id p1, with a circle icon drawn at half scale.
        /// </summary>
        public static void PlaceMarkCircle(StringBuilder sb)
        {
            var id = "p1";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "shapes/placemark_circle.png", "ff4580EA", "0.50");
            LabelStyle(sb, "", "0");
            BalloonStyle(sb);
            ListStyle(sb);
            LineStyle(sb, "ff0C0DCB", "3");
            PolyStyle(sb, "a00C0DCB");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "shapes/placemark_circle.png", "ff4580EA", "0.50");
            BalloonStyle(sb);
            ListStyle(sb);
            LineStyle(sb, "ff9c0d0d", "3");
            PolyStyle(sb, "ff9c0d0d");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Icon-only style pair under id p1_s; the icon is drawn at scale 0.50 normally and 1.0
        /// when highlighted, and since no color is passed, IconStyle omits the color element.
        /// </summary>
        public static void PlaceMarkCircleSmall(StringBuilder sb)
        {
            string id = "p1_s";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "shapes/placemark_circle.png", "", "0.50");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "shapes/placemark_circle.png", "", "1.0");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Icon-only style pair under id p0_s, laid out the same way as PlaceMarkCircleSmall but
        /// using the square icon.
        /// </summary>
        public static void PlaceMarkSquareSmall(StringBuilder sb)
        {
            var id = "p0_s";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "square.png", "", "0.50");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "square.png", "", "1.0");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Style pair under id p2_s that uses a blank icon, so only the label, line and polygon
        /// styling are visible.
        /// </summary>
        public static void PlaceMarkDotSmall(StringBuilder sb)
        {
            string id = "p2_s";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "shapes/blank.png", "4380EA", "0.50");
            LabelStyle(sb, "", "0");
            BalloonStyle(sb);
            LineStyle(sb, "ff0C0DCB", "1");
            PolyStyle(sb, "4380EA");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "shapes/blank.png", "4380EA", "1.0");
            BalloonStyle(sb);
            LineStyle(sb, "ff9c0d0d", "3");
            PolyStyle(sb, "ff9c0d0d");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Style pair under id l0 used by Polygon; it sets only the icon, scale and a pixel
        /// hotSpot, so lines and fills keep the viewer's defaults.
        /// </summary>
        public static void PolygonLine(StringBuilder sb)
        {
            string id = "l0";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "blank.png", "", "1.0", "64", "224");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "blank.png", "", "1.1", "92", "224");
            sb.Append("</Style>");
        }

        /// <summary>
        /// Style pair under id l1 used by PolylineBegin. Passing an empty width leaves the width
        /// element out, and fill "0" versus "1" makes the polygon unfilled normally and filled when
        /// highlighted.
        /// </summary>
        public static void PolygonOutLine(StringBuilder sb)
        {
            string id = "l1";

            StyleMap(sb, id);
            sb.Append("<Style id=\"" + id + "\">");
            IconStyle(sb, "blank.png", "", "1.0", "120", "224");
            LineStyle(sb, "ff0000ff", "");
            PolyStyle(sb, "", "0");
            sb.Append("</Style>");
            sb.Append("<Style id=\"" + id + "_highlight\">");
            IconStyle(sb, "blank.png", "", "0.50", "92", "224");
            LineStyle(sb, "ff038704", "");
            PolyStyle(sb, "", "1");
            sb.Append("</Style>");
        }

        /// <summary>
        /// With the default empty tag this writes "&lt;Placemark&gt;", and with "/" it writes
        /// "&lt;/Placemark&gt;", so one method opens and closes the element.
        /// </summary>
        public static void PlacemarkTag(StringBuilder sb, string tag="")
        {
            sb.Append("<" + tag + "Placemark>");
        }

        public static void NameTag(StringBuilder sb, string name)
        {
            sb.Append("<name>" + name + "</name>");
        }

        public static void DescTag(StringBuilder sb, string text)
        {
            sb.Append("<description>" + text + "</description>");
        }

        /// <summary>
        /// Pass the style id without '#', because the reference prefix is added here.
        /// </summary>
        public static void StyleUrlTag(StringBuilder sb, string tag)
        {
            sb.Append("<styleUrl>#" + tag + "</styleUrl>");
        }

        /// <summary>
        /// Opens a Placemark, LineString and coordinates element that stay open until PolylineEnd
        /// is called, so the caller must append the coordinate tuples in between; the desc argument
        /// is not written.
        /// </summary>
        public static void PolylineBegin(StringBuilder sb, string name, string desc="")
        {
            PlacemarkTag(sb);
            NameTag(sb, name);
            StyleUrlTag(sb, "l1");
            sb.Append("<LineString>");
            sb.Append("<tessellate>1</tessellate>");
            sb.Append("<coordinates>");
        }

        /// <summary>
        /// Closes, in reverse order, the three elements opened by PolylineBegin.
        /// </summary>
        public static void PolylineEnd(StringBuilder sb)
        {
            sb.Append("</coordinates>");
            sb.Append("</LineString>");
            PlacemarkTag(sb, "/");
        }

        /// <summary>
        /// Maps the normal and highlight states to the ids style and style_highlight; both Style
        /// elements must also be written into the document, which the style-group methods above do
        /// right after this call.
        /// </summary>
        public static void StyleMap(StringBuilder sb, string style)
        {
            sb.Append("<StyleMap id=\"" + style + "\">");
            sb.Append("<Pair>");
            sb.Append("<key>normal</key>");
            sb.Append("<styleUrl>#" + style + "</styleUrl>");
            sb.Append("</Pair>");
            sb.Append("<Pair>");
            sb.Append("<key>highlight</key>");

            sb.Append("<styleUrl>#" + style + "_highlight</styleUrl>");
            sb.Append("</Pair>");
            sb.Append("</StyleMap>");
        }

        /// <summary>
        /// Each optional child is left out when its argument is null or empty, and hotSpot is
        /// written only when both x and y are given, as pixel offsets.
        /// </summary>
        public static void IconStyle(StringBuilder sb, string file, string color, string size, string x = "", string y = "")
        {
            sb.Append("<IconStyle>");
            if (!string.IsNullOrEmpty(color))
            {
                sb.Append("<color>" + color + "</color>");
            }
            if (!string.IsNullOrEmpty(size))
            {
                sb.Append("<scale>" + size + "</scale>");
            }

            if (!string.IsNullOrEmpty(file))
            {
                sb.Append("<Icon>");
                sb.Append("<href>" + GoogleKml + file + "</href>");
                sb.Append("</Icon>");
            }

            if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
            {
                sb.Append("<hotSpot x=\"" + x + "\" y=\"" + y + "\" xunits=\"pixels\" yunits=\"pixels\" />");
            }

            sb.Append("</IconStyle>");
        }

        /// <summary>
        /// Omits color and width when they are null or empty, so the viewer falls back to its
        /// defaults for them.
        /// </summary>
        public static void LineStyle(StringBuilder sb, string color, string size)
        {

            sb.Append("<LineStyle>");
            if (!string.IsNullOrEmpty(color))
            {
                sb.Append("<color>" + color + "</color>");
            }
            if (!string.IsNullOrEmpty(size))
            {
                sb.Append("<width>" + size + "</width>");
            }
            sb.Append("</LineStyle>");
        }

        /// <summary>
        /// fill is written only when given, so it stays at the viewer's default unless the caller
        /// passes "0" or "1".
        /// </summary>
        public static void PolyStyle(StringBuilder sb, string color, string fill="")
        {
            sb.Append("<PolyStyle>");
            if (!string.IsNullOrEmpty(color))
            {
                sb.Append("<color>" + color + "</color>");
            }
            if (!string.IsNullOrEmpty(fill))
            {
                sb.Append("<fill>" + fill + "</fill>");
            }
            sb.Append("</PolyStyle>");
        }

        /// <summary>
        /// Same rule as LineStyle, except that the size is written as a scale element.
        /// </summary>
        public static void LabelStyle(StringBuilder sb, string color, string size)
        {
            sb.Append("<LabelStyle>");
            if (!string.IsNullOrEmpty(color))
            {
                sb.Append("<color>" + color + "</color>");
            }
            if (!string.IsNullOrEmpty(size))
            {
                sb.Append("<scale>" + size + "</scale>");
            }
            sb.Append("</LabelStyle>");
        }

        /// <summary>
        /// Always writes an empty text element whatever is passed in.
        /// </summary>
        public static void BalloonStyle(StringBuilder sb, string text="")
        {
            sb.Append("<BalloonStyle>");
            sb.Append("<text></text>");
            sb.Append("</BalloonStyle>");
        }

        /// <summary>
        /// Writes an empty ListStyle element.
        /// </summary>
        public static void ListStyle(StringBuilder sb)
        {
            sb.Append("<ListStyle>");
            sb.Append("</ListStyle>");
        }
    }
}
