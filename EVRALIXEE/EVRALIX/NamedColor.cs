/*
 * Pairs a Color with an optional display name and builds display text for it, preferring the
 * stored name, then the known-color name, then an "R, G, B" string.
 */
using System;
using System.Drawing;
namespace EVRALIX
{
	public struct NamedColor
	{
		private System.String m_Name;
		private System.Drawing.Color m_Color;
		public System.Drawing.Color Color { get { return m_Color; } set { m_Color = value; } }
		public System.String Name { get { return m_Name; } set { m_Name = value; } }
		public NamedColor(System.Drawing.Color color, System.String name)
		{
			m_Color = color;
			m_Name = name;
		}
		public override System.String ToString()
		{
			// A null or empty name falls through, so an unnamed custom color prints as its RGB
			// triple.
			if (!string.IsNullOrEmpty(m_Name)) return m_Name;
			if (m_Color.IsKnownColor) return m_Color.ToKnownColor().ToString();
			return GetFormattedColorString(m_Color);
		}
		public static System.String GetColorName(System.Drawing.Color color)
		{
			// Any alpha below 255 skips the name table, even for pure black or red.
			if (color.A != 255) return GetFormattedColorString(color);
			if (color.R == 0 && color.G == 0 && color.B == 0) return "Black";
			if (color.R == 255 && color.G == 0 && color.B == 0) return "Red";
			if (color.R == 0 && color.G == 255 && color.B == 0) return "Lime";
			if (color.R == 0 && color.G == 0 && color.B == 255) return "Blue";
			if (color.R == 255 && color.G == 102 && color.B == 0) return "Orange";
			return GetFormattedColorString(color);
		}
		public static System.String GetFormattedColorString(System.Drawing.Color color)
		{
			// Alpha is dropped, so a half-transparent red formats as "255, 0, 0".
			return color.R.ToString() + ", " + color.G.ToString() + ", " + color.B.ToString();
		}
	}
}
