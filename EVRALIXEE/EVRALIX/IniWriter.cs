/*
 * Static helpers that write colors, points, fonts, pens, symbols, control bounds and rectangles as
 * key and value lines to an open StreamWriter, which the caller owns and disposes. The composite
 * writers build on the simpler ones: WriteSymbol calls WritePen, which calls WriteColor, each with
 * an extended prefix, so one symbol yields several related keys.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK;


namespace EVRALIX {
	/// <summary>
	/// This class handles Ini files writing
	/// </summary>
	public class IniWriter {
		#region Public static methods
		public static void WriteFloatArray(StreamWriter fo, string key, float[] values) {
			string str = "";

			for (int i = 0; i < values.Length; i++) {
				str += values[i].ToString() + "";
            }

            // An empty array leaves str empty, so the Substring branch is skipped and no negative
            // length is passed. Otherwise the last character, appended after the final value, is
            // dropped.
            string strVals = str == "" 
                ? ""
                : str.Substring(0, str.Length - 1);
			fo.WriteLine("", key, strVals);
		}

		public static void WriteColor(StreamWriter fo, string key, Color color) {
			// ToArgb packs alpha and RGB into one signed int, so a color is stored as a single
			// number that may be negative.
			string str = string.Format("", color.ToArgb());
			fo.WriteLine("", key, str);
		}

		public static void WritePoint3D(StreamWriter fo, string key, Point3D point) {
			// A null point writes nothing, so a reader must allow the key to be missing.
			// WriteFont, WritePen and WriteSymbol also write nothing on null.
			if (point == null)
				return;
			fo.WriteLine("", key, string.Format("", point.X, point.Y, point.Z));
		}

		public static void WriteVector3(StreamWriter fo, string key, Vector3 v) {
			fo.WriteLine("", key, string.Format("", v.X, v.Y, v.Z));
		}

		public static void WritePointF(StreamWriter fo, string key, PointF point) {
			// A constant zero is written as the third value, so a 2D point has the same
			// three-value shape as WritePoint3D and WriteVector3.
			fo.WriteLine("", key, string.Format("", point.X, point.Y, 0));
		}

		public static void WriteFont(StreamWriter fo, string prefix, System.Drawing.Font fnt) {
			if (fnt == null) {
				return;
			}

			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("")) {
				prefix += "";
            }

            fo.WriteLine(prefix + "", fnt.Name);
			fo.WriteLine(prefix + "", fnt.Size);
			fo.WriteLine(prefix + "", fnt.Bold);
			fo.WriteLine(prefix + "", fnt.Italic);
			fo.WriteLine(prefix + "", fnt.Underline);
			fo.WriteLine(prefix + "", fnt.Strikeout);
		}

		public static void WritePen(StreamWriter fo, string prefix, System.Drawing.Pen pen) {
			if (pen == null) {
				return;
			}

			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("")) {
				prefix += "";
            }

            // Enum values are written as integers, so reading them back needs a cast to the same
            // enum type.
            fo.WriteLine(prefix + "", (int)pen.DashStyle);
			fo.WriteLine(prefix + "", pen.Width);
			WriteColor(fo, prefix + "", pen.Color);
		}

		public static void WriteSymbol(StreamWriter fo, string prefix, SymbolObject sym) {
			if (sym == null) {
				return;
			}

			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("")) {
				prefix += "";
            }

            fo.WriteLine(prefix + "", (int)sym.Size);

			WritePen(fo, prefix + "", sym.Outline);
			WriteColor(fo, prefix + "", sym.FillColor);

			fo.WriteLine(prefix + "", (int)sym.Style);
		}

		public static void WriteControl(StreamWriter fo, string prefix, Control ctl) {
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("")) {
				prefix += "";
            }

            fo.WriteLine(
				prefix + "",
				ctl.Visible,
				ctl.Left,
				ctl.Top,
				ctl.Width,
				ctl.Height
			);
		}

		public static void WriteRectangle(StreamWriter fo, string prefix, System.Drawing.Rectangle rect) {
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("")) {
				prefix += "";
            }

            fo.WriteLine(
				prefix + "",
				rect.Left,
				rect.Top,
				rect.Width,
				rect.Height
			);
		}
		#endregion
	}
}
