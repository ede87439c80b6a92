/*
 * Reads an XML document, either from a plain text file or from a named entry inside a zip archive,
 * and turns selected elements into Polyline3D objects. Three passes share one style dictionary:
 * the first builds StyleSet objects from style elements, the second adds alias keys that point at
 * those same instances, and the third builds one polyline per feature element. A polyline gets its
 * style either from an inline block or from a dictionary lookup. Its coordinate text is converted
 * through a CoordTrans before the points are added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace EVRALIX
{
    public class KeyHoleReader
    {
        /// <summary>
        /// Returns an empty list when the file is missing, when its extension matches neither
        /// branch, or when no text is read; otherwise it returns every polyline that received at
        /// least one point.
        /// </summary>
        public static List<Object> ReadFromFile(string strFileName, CoordTrans coordTrans)
        {
            List<Object> objs = new List<Object>();

            if (!File.Exists(strFileName))
            {
                return objs;
            }

            string strReadText = "";

            // Lowercasing lets the extension match in any letter case; any other extension leaves
            // strReadText empty and skips all parsing.
            string strExtension = Path.GetExtension(strFileName).ToLower();

            if (strExtension == Uti.B2Dec(138))
            {
                using (FileStream fileStream = File.OpenRead(strFileName))
                {
                    using (ZipArchive archive = new ZipArchive(fileStream, ZipArchiveMode.Read))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            // ZipArchiveEntry.Name is the file-name part without its folder, so a
                            // matching entry in any folder is accepted.
                            if (entry.Name == Uti.B2Dec(137))
                            {
                                using (StreamReader reader = new StreamReader(entry.Open()))
                                {
                                    strReadText = reader.ReadToEnd();
                                    // Only the first matching entry is read; the break stops the
                                    // scan once the text is loaded.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (strExtension == Uti.B2Dec(136))
            {
                strReadText = File.ReadAllText(strFileName);
            }

            if (!string.IsNullOrEmpty(strReadText))
            {
                // Every coordinate pair below is converted through this instance, built from the
                // caller's transform with SecondaryZone set to 0.
                CoordTrans ctWGS84 = new CoordTrans(coordTrans);
                ctWGS84.SecondaryZone = 0;

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // Malformed text makes LoadXml throw an XmlException, which is not caught here.
                xmlDoc.LoadXml(strReadText);

                // Keys are the B2Dec(133) prefix plus an element's attribute value; several keys
                // can share one StyleSet instance.
                Dictionary<string, StyleSet> styles = new Dictionary<string, StyleSet>();

                // First pass: each matching element yields a StyleSet, which is registered before
                // its children are read; the later edits still show through the dictionary because
                // it holds the same object.
                System.Xml.XmlNodeList nodes = xmlDoc.GetElementsByTagName(Uti.B2Dec(135));
                foreach (System.Xml.XmlNode node in nodes)
                {
                    StyleSet styleSet = new StyleSet();

                    if (node.Attributes[Uti.B2Dec(134)] != null)
                    {
                        // Dictionary.Add throws an ArgumentException if two elements produce the
                        // same key.
                        styles.Add(Uti.B2Dec(133) + node.Attributes[Uti.B2Dec(132)].Value, styleSet);
                    }

                    foreach (System.Xml.XmlNode node2 in node.ChildNodes)
                    {
                        if (node2.Name == Uti.B2Dec(131))
                        {
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(129))
                                {
                                    styleSet.LineStyle.Color = ColorRamp.HexToColor(node3.InnerText);
                                }
                            }
                        }
                        else if (node2.Name == Uti.B2Dec(130))
                        {
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(128))
                                {
                                    // The parsed factor falls back to 0 when parsing fails, which
                                    // zeroes both sizes; a factor of 1.5 turns a width of 2 into
                                    // 3.
                                    float sc = Utilities.ParseFlt(node3.InnerText, 0);
                                    styleSet.PointSize *= sc;
                                    styleSet.LineStyle.Width *= sc;
                                }
                            }
                        }
                    }
                }

                // Second pass: adds alias keys for elements whose child pair names an existing
                // style, so no new StyleSet is created here.
                nodes = xmlDoc.GetElementsByTagName(Uti.B2Dec(127));
                foreach (System.Xml.XmlNode node1 in nodes)
                {
                    foreach (System.Xml.XmlNode node2 in node1.ChildNodes)
                    {
                        if (node2.Name == Uti.B2Dec(126))
                        {
                            StyleSet styleSet = null;
                            bool isStyle = false;
                            // Document order matters: the flag must be set by the B2Dec(125)
                            // element before the B2Dec(123) element is seen, or the reference is
                            // ignored.
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(125))
                                {
                                    isStyle = (node3.InnerText == Uti.B2Dec(124));
                                }
                                else if (node3.Name == Uti.B2Dec(123) && isStyle)
                                {
                                    // The inner text must match a key exactly, including the
                                    // B2Dec(133) prefix, since the lookup adds nothing to it.
                                    if (styles.ContainsKey(node3.InnerText)) { styleSet = styles[node3.InnerText]; }
                                }
                            }
                            if (styleSet != null)
                            {
                                // The alias shares the found instance; a key that already exists
                                // makes Add throw.
                                styles.Add(Uti.B2Dec(133) + node1.Attributes[Uti.B2Dec(132)].Value, styleSet);
                            }
                        }
                    }
                }

                // Third pass: each matching element becomes one polyline, and its named children
                // are handled in document order.
                nodes = xmlDoc.GetElementsByTagName(Uti.B2Dec(139));
                foreach (System.Xml.XmlNode node1 in nodes)
                {
                    StyleSet styleSet = null;
                    Polyline3D plyln = new Polyline3D();
                    foreach (System.Xml.XmlNode node2 in node1.ChildNodes)
                    {
                        if (node2.Name == Uti.B2Dec(122))
                        {
                            string strName = node2.InnerText;
                            plyln.Name = strName;
                        }
                        else if (node2.Name == Uti.B2Dec(121))
                        {
                            // An inline style block creates a fresh StyleSet only if none is set
                            // yet; if a shared style was looked up earlier, the inline values
                            // below change that shared instance for every object using it.
                            if (styleSet == null)
                            {
                                styleSet = new StyleSet();
                                plyln.Style = styleSet.LineStyle;
                            }
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(120))
                                {
                                    foreach (System.Xml.XmlNode node4 in node3.ChildNodes)
                                    {
                                        if (node4.Name == Uti.B2Dec(129))
                                        {
                                            styleSet.LineStyle.Color = ColorRamp.HexToColor(node4.InnerText);
                                        }
                                        else if (node4.Name == Uti.B2Dec(119))
                                        {
                                            // An unparsable width keeps the current width as the
                                            // fallback.
                                            styleSet.LineStyle.Width = Utilities.ParseFlt(node4.InnerText, styleSet.LineStyle.Width);
                                        }
                                    }
                                }
                                else if (node3.Name == Uti.B2Dec(118))
                                {
                                    foreach (System.Xml.XmlNode node4 in node3.ChildNodes)
                                    {
                                        if (node4.Name == Uti.B2Dec(117))
                                        {
                                            styleSet.FillColor = ColorRamp.HexToColor(node4.InnerText);
                                        }
                                        else if (node4.Name == Uti.B2Dec(116))
                                        {
                                            // Both flags default to false when their text cannot
                                            // be parsed.
                                            styleSet.IsOutlined = Utilities.ParseBool(node4.InnerText, false);
                                        }
                                        else if (node4.Name == Uti.B2Dec(115))
                                        {
                                            styleSet.IsFilled = Utilities.ParseBool(node4.InnerText, false);
                                        }
                                    }
                                }
                            }
                        }
                        else if (node2.Name == Uti.B2Dec(123))
                        {
                            // A reference that appears after an inline block replaces that block's
                            // StyleSet; an unknown key leaves the style unchanged.
                            if (styles.ContainsKey(node2.InnerText))
                            {
                                styleSet = styles[node2.InnerText];
                                plyln.Style = styleSet.LineStyle;
                            }
                        }
                        else if (node2.Name == Uti.B2Dec(114))
                        {
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(113))
                                {
                                    // Tokens are cut by the B2Dec(140) pattern and then on commas;
                                    // "10.5,45.2,0" gives the first value 10.5 and the second
                                    // 45.2, and the third field is dropped.
                                    foreach (string strCoords in Regex.Split(node3.InnerText.Trim(), Uti.B2Dec(140)))
                                    {
                                        string[] s2f = strCoords.Split(',');

                                        // Tokens with fewer than two fields, such as empty ones
                                        // from stray separators, are skipped.
                                        if (s2f.Length > 1)
                                        {
                                            double fLong, FLat, fX, fY;
                                            // Invariant culture means '.' is always the decimal
                                            // mark; a field that fails to parse leaves its value
                                            // at 0, and the point is still added.
                                            double.TryParse(s2f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fLong);
                                            double.TryParse(s2f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out FLat);

                                            ctWGS84.ToPrimary(out fX, out fY, fLong, FLat);

                                            // Z is always 0, whatever the source token held.
                                            plyln.Add(fX, fY, 0);
                                        }
                                    }
                                }
                            }
                        }
                        else if (node2.Name == Uti.B2Dec(112))
                        {
                            // Coordinates nested three levels deeper are appended to the same
                            // polyline, so several such lists are joined into one point sequence.
                            foreach (System.Xml.XmlNode node3 in node2.ChildNodes)
                            {
                                if (node3.Name == Uti.B2Dec(141))
                                {
                                    foreach (System.Xml.XmlNode node4 in node3.ChildNodes)
                                    {
                                        if (node4.Name == Uti.B2Dec(142))
                                        {
                                            foreach (System.Xml.XmlNode node5 in node4.ChildNodes)
                                            {
                                                if (node5.Name == Uti.B2Dec(113))
                                                {
                                                    foreach (string strCoords in Regex.Split(node5.InnerText.Trim(), Uti.B2Dec(140)))
                                                    {
                                                        string[] s2f = strCoords.Split(',');

                                                        if (s2f.Length > 1)
                                                        {
                                                            double fLong, FLat, fX, fY;
                                                            double.TryParse(s2f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fLong);
                                                            double.TryParse(s2f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out FLat);

                                                            ctWGS84.ToPrimary(out fX, out fY, fLong, FLat);

                                                            plyln.Add(fX, fY, 0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Features without any parsed point are dropped; a kept polyline's Style stays
                    // unset if no style element or reference applied.
                    if (plyln.PointCount > 0) { objs.Add(plyln); }
                }
            }

            return objs;
        }
    }
}
