/*
 * Maps scalar data values to colours through a GDI+ ColorBlend table of colours at positions
 * between 0 and 1, and paints those colours as brushes and shaded polygons. SetLimits turns a data
 * range into a scale and offset, and every later mapping uses them as value * scale + offset, so
 * the limits should be set before data-valued blend positions are given or colours are asked for.
 * Interpolate picks a missing, under, over, single, stepped or blended colour. GetColor turns that
 * colour into a 0–1 vector. LinearBrush builds colour-bar gradients, and FillTriangle and
 * FillQuadrilateral reuse it to shade polygons. The ramp is saved to and loaded from ini and XML
 * text, and ramps compare, sort and hash by ID alone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Xml;
using SystemIOPath = System.IO.Path;
using SysColor = System.Drawing.Color;
using OpenTK;
using System.ComponentModel;
using EVRALIX.Properties;

namespace EVRALIX
{
    /// <summary>
    /// A ramp is equal to, and sorts against, other ramps only by ID, so two ramps with different
    /// colours but the same ID count as the same key in sets and dictionaries.
    /// </summary>
    public class ColorRamp : IComparable<ColorRamp>
    {

        //-----------------------------------------------------------------
        // ColorRamp class variables
        //-----------------------------------------------------------------

        protected int m_id;                         // ID of color slice
        /// <summary>
        /// Returned by ToString, so this is what lists and combo boxes showing ramps display.
        /// </summary>
        protected string m_name;                    // name of color slice

        /// <summary>
        /// Chooses the Interpolate branch. None gives transparent, SingleColor gives m_color, Range
        /// gives stepped colours and any other value gives a smooth blend.
        /// </summary>
        protected ColorFillStyle m_type;            // blend, singlecolor, range

        /// <summary>
        /// Becomes the alpha byte of the colours built by the int-array SetColors overloads and
        /// ReadXml, and the alpha of every colour Interpolate returns.
        /// </summary>
        protected byte m_opacity;                   // 0(transparent) - 255(opaque)
        /// <summary>
        /// Positions are expected in 0..1. Colors[0] is the low end and the last entry is the high
        /// end unless m_reverse is set.
        /// </summary>
        protected ColorBlend m_blend;               // array of color blends
        protected System.Drawing.Color m_color;     // single color
        /// <summary>
        /// Interpolate returns it, without opacity or inversion applied, whenever the input is NaN.
        /// </summary>
        protected System.Drawing.Color m_missing;   // missing value color
        /// <summary>
        /// SetOutOfRangeColors resets these two to the end colours of the blend, and IsReverse
        /// swaps them. Interpolate returns them as they are, without opacity or inversion.
        /// </summary>
        protected System.Drawing.Color m_above;     // color for values just above upper limit
        protected System.Drawing.Color m_bellow;    // color for values just below lower limit

        /// <summary>
        /// Together with m_max, this is kept ordered (m_min &lt;= m_max) by SetLimits. Interpolate
        /// also compares the two to detect a zero-width range.
        /// </summary>
        protected float m_min;                      // user defined minimum value
        protected float m_max;                      // user defined maximum value
        /// <summary>
        /// A data value v maps to ramp position v * m_scale + m_offset, so m_min maps to 0 and
        /// m_max maps to 1. For limits 10 and 20 the scale is 0.1 and the offset is -1.
        /// </summary>
        protected double m_scale;                   // scale factor
        protected double m_offset;                  // offset value
        /// <summary>
        /// Serves both as the slack allowed outside 0..1 before a value counts as under or over,
        /// and as the smallest range width SetLimits will divide by.
        /// </summary>
        protected float m_tol = 1e-9f;              // tolerance

        /// <summary>
        /// Only ReadIniFile acts on it. When it is false, the stored limits, scale and offset are
        /// read back from the file.
        /// </summary>
        protected bool m_auto;                      // Automatically calculate clip plane min and max values
        protected bool m_reverse;                   // reverse color around
        /// <summary>
        /// Only stored, copied and serialized here; no drawing code in this class checks it.
        /// </summary>
        protected bool m_visible;                   // Whether to show this doodad
        public bool IsReverseLegend;          // 方向是否反转，给色标时用的

        //=================================================================
        // initialize a color slice with all default values
        //=================================================================
        public ColorRamp()
        {
            // Every constructor applies the same defaults before SetColors. m_min stays 0, so
            // scale 1 and offset 0 map data values 0..1 straight onto the ramp.
            m_name = "ColorRamp";
            m_type = ColorFillStyle.Gradient;
            m_opacity = 255;
            m_color = System.Drawing.Color.Gray;
            m_missing = System.Drawing.Color.Transparent;
            m_above = System.Drawing.Color.Transparent;
            m_bellow = System.Drawing.Color.Transparent;
            m_max = 1;
            m_scale = 1;
            m_tol = 1e-9f;
            m_auto = true;
            m_visible = true;
            // Five colours get evenly spaced positions 0, 0.25, 0.5, 0.75 and 1. The opacity must
            // already be 255 at this point because SetColors copies it into each colour's alpha
            // byte.
            SetColors(new int[] { 0xFF, 0xffff, 0xff00, 0xffff00, 0xff0000 });
        }

        //-----------------------------------------------------------------
        // initialize with an ID, name, and RGB colors for the slice
        //-----------------------------------------------------------------
        public ColorRamp(int id, string name, int[] colors)
        {
            m_name = "ColorRamp";
            m_type = ColorFillStyle.Gradient;
            m_opacity = 255;
            m_color = System.Drawing.Color.Gray;
            m_missing = System.Drawing.Color.Transparent;
            m_above = System.Drawing.Color.Transparent;
            m_bellow = System.Drawing.Color.Transparent;
            m_max = 1;
            m_scale = 1;
            m_tol = 1e-9f;
            m_auto = true;
            m_visible = true;
            m_id = id;
            m_name = name;
            // Called last, after m_opacity is set, so the built colours take alpha 255.
            SetColors(colors);
        }

        //-----------------------------------------------------------------
        // initialize with an ID, name, and RGB colors with values for the slice
        //-----------------------------------------------------------------
        public ColorRamp(int id, string name, int[] colors, float[] values)
        {
            m_name = "ColorRamp";
            m_type = ColorFillStyle.Gradient;
            m_opacity = 255;
            m_color = System.Drawing.Color.Gray;
            m_missing = System.Drawing.Color.Transparent;
            m_above = System.Drawing.Color.Transparent;
            m_bellow = System.Drawing.Color.Transparent;
            m_max = 1;
            m_scale = 1;
            m_tol = 1e-9f;
            m_auto = true;
            m_visible = true;
            m_id = id;
            m_name = name;
            // With m_scale 1 and m_offset 0 still in place, any position outside 0..1 passes
            // through SetColors unchanged.
            SetColors(colors, values);
        }

        //-----------------------------------------------------------------
        // initialize with an ID, name, RGB colors, and values for the slice
        //-----------------------------------------------------------------
        public ColorRamp(int id, string name, System.Drawing.Color[] colors, float[] values)
        {
            m_name = "ColorRamp";
            m_type = ColorFillStyle.Gradient;
            m_opacity = 255;
            m_color = System.Drawing.Color.Gray;
            m_missing = System.Drawing.Color.Transparent;
            m_above = System.Drawing.Color.Transparent;
            m_bellow = System.Drawing.Color.Transparent;
            m_max = 1;
            m_scale = 1;
            m_tol = 1e-9f;
            m_auto = true;
            m_visible = true;
            m_id = id;
            m_name = name;
            // Positions outside 0..1 are mapped with the default scale and offset, so they stay as
            // given.
            SetColors(colors, values);
        }

        //=================================================================
        // get and set methods for ColorRamp member variables
        //=================================================================
        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public ColorFillStyle Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public byte Opacity
        {
            get { return m_opacity; }
            set { m_opacity = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public ColorBlend ColorBlend
        {
            get { return m_blend; }
            set { m_blend = value; }
        }

        /// <summary>
        /// Reports 0 when no blend table exists, instead of throwing.
        /// </summary>
        public int Count
        {
            get
            {
                if (m_blend is object)
                {
                    return m_blend.Colors.Length;
                }

                return 0;
            }
        }

        public System.Drawing.Color SingleColor
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public System.Drawing.Color MissingColor
        {
            get { return m_missing; }
            set { m_missing = value; }
        }

        public System.Drawing.Color OverColor
        {
            get { return m_above; }
            set { m_above = value; }
        }

        public System.Drawing.Color UnderColor
        {
            get { return m_bellow; }
            set { m_bellow = value; }
        }

        public bool IsAuto
        {
            get { return m_auto; }
            set { m_auto = value; }
        }

        /// <summary>
        /// Changing the direction swaps the under and over colours, so they stay attached to the
        /// same physical end of the drawn ramp. Setting the same value again does nothing, which
        /// keeps repeated assignments from swapping them back.
        /// </summary>
        public bool IsReverse
        {
            get { return m_reverse; }
            set
            {
                if (m_reverse != value)
                {
                    SwapOutOfRangeColors();
                    m_reverse = value;
                }
            }
        }

        public bool IsVisible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
            }
        }

        //-----------------------------------------------------------------
        // Minimum and maximum when colors are clipped
        //-----------------------------------------------------------------
        public float MinValue
        {
            get { return m_min; }
        }

        public float MaxValue
        {
            get { return m_max; }
        }

        /// <summary>
        /// Inverse of Position: it takes a 0..1 ramp position back to a data value. With scale 0.1
        /// and offset -1, 0.5 gives (0.5 + 1) / 0.1 = 15.
        /// </summary>
        public float Value(float value)
        {
            return (float)((value - m_offset) / m_scale);
        }

        /// <summary>
        /// Maps a data value onto the ramp with the same formula Interpolate uses. With limits 10
        /// and 20, 15 gives 15 * 0.1 - 1 = 0.5.
        /// </summary>
        public float Position(float value)
        {
            return (float)(value * m_scale + m_offset);
        }

        public void SetLimits(double minvalue, double maxvalue)
        {
            // A NaN limit is treated as 0, so the scale and offset never become NaN from a missing
            // limit.
            if (double.IsNaN(minvalue))
            {
                minvalue = 0;
            }

            if (double.IsNaN(maxvalue))
            {
                maxvalue = 0;
            }

            // The limits may be passed in either order; the smaller becomes m_min and the larger
            // m_max.
            m_min = (float)(minvalue < maxvalue ? minvalue : maxvalue);
            m_max = (float)(minvalue > maxvalue ? minvalue : maxvalue);
            float delta = m_max - m_min;
            // A range no wider than m_tol would blow up the scale, so it falls back to 1. The
            // offset then still maps m_min to 0. For example, min = max = 5 gives scale 1 and
            // offset -5.
            m_scale = delta > m_tol ? 1 / delta : 1;
            m_offset = -m_min * m_scale;
        }

        //=================================================================
        // Set color table from an array of RGB values.
        // colors are in the form of 0x00BBGGRR
        //=================================================================
        public void SetColors(int[] colors)
        {
            int count = colors.Length;
            // Spreads the colours evenly over 0..1. Four colours give a delta of 1/3 and positions
            // 0, 0.333, 0.667 and 1.
            float delta = 1.0f / (count - 1);
            m_blend = new ColorBlend(count);
            for (int c = 0; c < count; c++)
            {
                // The opacity is shifted into the top byte and ORed over the caller's integer,
                // which Color.FromArgb then reads as alpha, red, green and blue from high to low
                // byte. Any bits already in the top byte are combined with the opacity, not
                // replaced.
                int c1 = ((m_opacity & 0xff) << 24) | colors[c];
                m_blend.Colors[c] = SysColor.FromArgb(c1);
                m_blend.Positions[c] = c * delta;
            }

            // Keeps the under and over colours equal to the end colours of the new table.
            SetOutOfRangeColors();
        }

        //-----------------------------------------------------------------
        // Set color table from an array of RGB values and positions
        // colors are in the form of 0x00BBGGRR
        //-----------------------------------------------------------------
        public void SetColors(int[] colors, float[] values)
        {
            int count = colors.Length;
            m_blend = new ColorBlend(count);
            for (int i = 0; i < count; i++)
            {
                int c1 = ((m_opacity & 0xff) << 24) | colors[i];

                m_blend.Colors[i] = SysColor.FromArgb(c1);
                // A value inside 0..1 is taken as a ramp position. Any other value is treated as a
                // data value and mapped with the current scale and offset. With limits 10 and 20,
                // 15 lands at 0.5, while a data value that happens to lie between 0 and 1 is used
                // unmapped.
                m_blend.Positions[i] = values[i] >= 0 && values[i] <= 1
                    ? values[i] : (float)(values[i] * m_scale + m_offset);
            }
            SetOutOfRangeColors();
        }

        //-----------------------------------------------------------------
        // Set color table from an array of colors and positions
        //-----------------------------------------------------------------
        public void SetColors(SysColor[] colors, float[] values)
        {
            int count = colors.Length;
            m_blend = new ColorBlend(count);
            for (int i = 0; i < count; i++)
            {
                // The colours are used exactly as given, including their own alpha, because
                // opacity is not applied here.
                m_blend.Colors[i] = colors[i];
                m_blend.Positions[i] = values[i] >= 0 && values[i] <= 1
                    ? values[i] : (float)(values[i] * m_scale + m_offset);
            }
            SetOutOfRangeColors();
        }

        //=================================================================
        // This function sets the color used when a value is above or below the range.
        //=================================================================
        public void SetOutOfRangeColors()
        {
            // The blend table must exist and hold at least one colour, because both ends are
            // indexed directly.
            int count = m_blend.Colors.Length;
            if (!m_reverse)
            {
                m_bellow = m_blend.Colors[0];
                m_above = m_blend.Colors[count - 1];
            }
            else
            {
                // When reversed, the last colour becomes the under colour, matching Interpolate,
                // which flips the position with 1 - value.
                m_bellow = m_blend.Colors[count - 1];
                m_above = m_blend.Colors[0];
            }
        }

        //=================================================================
        // This function swaps the colors for above and below the range
        //=================================================================
        public void SwapOutOfRangeColors()
        {
            SysColor tmp = m_bellow;
            m_bellow = m_above;
            m_above = tmp;
        }

        //=================================================================
        // return a brush to add a colorbar (either normal or reversed)
        //=================================================================
        public Brush LinearBrush(RectangleF rect)
        {
            PointF pt1, pt2;
            if (!m_reverse)
            {
                // The gradient runs horizontally along the rectangle's top edge, left to right.
                // Reversing only swaps the start and end points, so the brush still covers the
                // same width.
                pt1 = rect.Location;
                pt2 = new PointF(pt1.X + rect.Width, pt1.Y);
            }
            else
            {
                pt2 = rect.Location;
                pt1 = new PointF(pt2.X + rect.Width, pt2.Y);
            }
            return LinearBrush(pt1, pt2);
        }

        //-----------------------------------------------------------------
        // add a colorbar brush
        //-----------------------------------------------------------------
        public Brush LinearBrush(PointF pt1, PointF pt2)
        {
            // The returned brush is new, and the caller owns it and must dispose it, as
            // FillTriangle does.
            int count = m_blend.Colors.Length;
            if (count < 1)
            {
                return new SolidBrush(System.Drawing.Color.Transparent);
            }

            if (count < 2)
            {
                return new SolidBrush(m_blend.Colors[0]);
            }

            // The black and white end colours are only placeholders. Setting InterpolationColors
            // replaces them with the full blend, and GDI+ requires that blend's positions to begin
            // at 0 and end at 1.
            LinearGradientBrush brush =
            new LinearGradientBrush(pt1, pt2, System.Drawing.Color.Black, System.Drawing.Color.White);
            {
                brush.InterpolationColors = m_blend;
            }

            return brush;
        }


        //=================================================================
        // Take a color and return the inverted color value
        //=================================================================
        public static SysColor InvertedColor(SysColor color)
        {
            // Alpha is kept and each RGB channel is mirrored. For example, (200, 100, 0) becomes
            // (55, 155, 255).
            return SysColor.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        //-----------------------------------------------------------------
        // linear interpolation between two values
        //-----------------------------------------------------------------
        private double lerp(double a, double b, double fraction)
        {
            return a + (b - a) * fraction;
        }

        //-----------------------------------------------------------------
        // routine to linearly interpolate a color between two colors
        //-----------------------------------------------------------------
        virtual public SysColor Interpolate(SysColor color1, SysColor color2, double fraction)
        {
            // The fraction must keep every channel inside 0..255, because Color.FromArgb rejects
            // any component outside that range.
            double r = lerp(color1.R, color2.R, fraction);
            double g = lerp(color1.G, color2.G, fraction);
            double b = lerp(color1.B, color2.B, fraction);
            // The three-channel FromArgb overload returns a fully opaque colour, so any alpha in
            // the two inputs is dropped.
            return SysColor.FromArgb((int)Math.Round(r), (int)Math.Round(g), (int)Math.Round(b));
        }

        //-----------------------------------------------------------------
        // Returns an interpolated color, based on the color-ramp vector
        //-----------------------------------------------------------------
        virtual public SysColor Interpolate(float value, bool inverted = false)
        {
            double dblValue = (double)value;
            // NaN is checked first, so it yields the missing colour even for None or SingleColor
            // ramps and empty tables.
            if (Double.IsNaN(dblValue))
            {
                return m_missing;
            }

            int count = m_blend.Colors.Length;
            SysColor clr = SysColor.Transparent;
            if (count < 1 || m_type == ColorFillStyle.None)
            {
                return clr;
            }

            if (m_type == ColorFillStyle.SingleColor)
            {
                return SysColor.FromArgb(m_opacity, m_color.R, m_color.G, m_color.B);
            }

            if (count == 1)
            { // Only one color in the ramp, so use this color
                // With one entry, index 0 and index count - 1 are the same, so the reverse flag
                // makes no difference here.
                clr = m_reverse ? m_blend.Colors[count - 1] : m_blend.Colors[0];
                clr = SysColor.FromArgb(m_opacity, clr.R, clr.G, clr.B);
                if (inverted)
                {
                    return InvertedColor(clr);
                }

                return clr;
            }

            // Blended or Ranged fill

            if (m_type == ColorFillStyle.Range)
            {
                // Range fill maps the value to 0..1 first. Anything more than m_tol outside that
                // interval returns the under or over colour directly, and whatever is left is
                // clamped.
                value = (float)(value * m_scale + m_offset);
                if (value < -m_tol)
                {
                    return m_bellow;
                }

                if (value > 1 + m_tol)
                {
                    return m_above;
                }

                value = value < 0 ? 0 : value > 1 ? 1 : value;
                if (m_reverse)
                {
                    value = 1 - value;
                }

                // Searches downward from the last entry for the highest position at or below the
                // value, giving stepped bands. With positions 0, 0.25, 0.5, 0.75, 1 and value 0.6,
                // the search stops at index 2.
                int index = count > 1 ? count - 1 : 0;
                while (value < m_blend.Positions[index] && index > 0)
                {
                    index -= 1;
                }

                clr = m_blend.Colors[index];
                clr = SysColor.FromArgb(m_opacity, clr.R, clr.G, clr.B);
                return inverted ? InvertedColor(clr) : clr;
            }
            else
            {
                value = (float)(value * m_scale + m_offset);
                if (value < -m_tol)
                {
                    return m_bellow;
                }

                if (value > 1 + m_tol)
                {
                    return m_above;
                }

                value = value < 0 ? 0 : value > 1 ? 1 : value;

                // just make the value a point in the middle if the min and max are the same

                if (Math.Abs(m_max - m_min) < 1e-6)
                {
                    value = 0.5f;
                }

                if (m_reverse)
                {
                    value = 1 - value;
                }

                // The search starts at count - 2 so that index + 1 always names the upper end of a
                // segment. Values at or past the last position fall in the final segment with a
                // fraction of 1.
                int index = count > 1 ? count - 2 : 0;
                while (value < m_blend.Positions[index] && index > 0)
                {
                    index -= 1;
                }

                // This is the position within the segment. Value 0.6 between positions 0.5 and
                // 0.75 gives 0.4, so a red channel going from 0 to 255 becomes 102. If two
                // neighbouring positions are equal, the division gives an infinite or NaN
                // fraction.
                float fraction = (value - m_blend.Positions[index]) / (m_blend.Positions[index + 1] - m_blend.Positions[index]);
                byte a = m_opacity;
                // The byte casts truncate instead of rounding, which differs from the rounding
                // done in the two-colour Interpolate overload.
                byte r = (byte)(m_blend.Colors[index].R + fraction * (m_blend.Colors[index + 1].R - m_blend.Colors[index].R));
                byte g = (byte)(m_blend.Colors[index].G + fraction * (m_blend.Colors[index + 1].G - m_blend.Colors[index].G));
                byte b = (byte)(m_blend.Colors[index].B + fraction * (m_blend.Colors[index + 1].B - m_blend.Colors[index].B));
                if (inverted)
                {
                    r = (byte)(255 - r);
                    g = (byte)(255 - g);
                    b = (byte)(255 - b);
                }

                clr = SysColor.FromArgb(a, r, g, b);
                return clr;
            }
        }

        //-----------------------------------------------------------------
        // return a color as a 4 component vector from 0.0 to 1.0
        //-----------------------------------------------------------------
        public Vector4 GetColor(float value, bool inverted = false)
        {
            // Scales 0..255 channels to 0..1, so 255 becomes 1.0 and 128 becomes about 0.502.
            float a = 1.0f / 255;
            SysColor clr = Interpolate(value, inverted);
            // Alpha comes from m_opacity, except that a missing value is no more opaque than the
            // missing colour, so a transparent one stays invisible. Under and over colours are
            // therefore drawn at ramp opacity.
            return new Vector4(a * clr.R, a * clr.G, a * clr.B, a * (float.IsNaN(value) ? Math.Min(clr.A, m_opacity) : m_opacity));
        }

        //-----------------------------------------------------------------
        // convert a color to a vector
        //-----------------------------------------------------------------
        public Vector4 GetColor2(SysColor color, bool inverted = false)
        {
            // Only an exact match with Transparent's ARGB value takes this path. It returns red
            // with zero alpha, so the colour is invisible.
            if (color.ToArgb() == SysColor.Transparent.ToArgb())
            {
                return new Vector4(1, 0, 0, 0);
            }

            float a = 1.0f / 255;
            // Alpha always comes from the ramp opacity, not from the colour's own alpha.
            return new Vector4(a * color.R, a * color.G, a * color.B, a * m_opacity);
        }

        //-----------------------------------------------------------------
        //   Fill a triangle with colors.
        //-----------------------------------------------------------------
        public void FillTriangle(Graphics g, PointF[] points, float[] values)
        {
            // Anything other than exactly three points and three values is ignored without
            // drawing.
            if (points == null || values == null || points.Length != 3 || values.Length != 3)
            {
                return;
            }

            int imax = -1;
            int imin = -1;
            float max = float.MinValue;
            float min = float.MaxValue;
            for (int k = 0; k < 3; k++)
            {
                // The caller's values array is overwritten with the mapped 0..1 positions. The
                // loop also records which corners hold the highest and lowest values.
                values[k] = (float)(values[k] * m_scale + m_offset);
                if (max < values[k])
                {
                    max = values[k];
                    imax = k;
                }

                if (min > values[k])
                {
                    min = values[k];
                    imin = k;
                }
            }

            double epsilon = 1e-9;
            // A triangle whose corners have nearly equal values gets one solid colour. The mapped
            // value is turned back into a data value, because Interpolate maps it again.
            if (max - min < epsilon)
            {
                SysColor color = Interpolate(Value((max + min) / 2), false);
                using (SolidBrush solid = new SolidBrush(color))
                {
                    g.FillPolygon(solid, points);
                }
                return;
            }

            // The three indices add up to 3, so the middle corner is whichever index remains. For
            // example, imax 0 and imin 2 give k1 = 1. The indices are distinct here because a zero
            // spread returned earlier.
            int k1 = 3 - (imax + imin);
            float x0 = points[imax].X,
                  y0 = points[imax].Y,
                  z0 = values[imax],
                  x1 = points[k1].X,
                  y1 = points[k1].Y,
                  z1 = values[k1],
                  x2 = points[imin].X,
                  y2 = points[imin].Y,
                  z2 = values[imin];

            float x, y, a, b, c, d, tau;
            float vecX, vecY, x1p, y1p, x2p, y2p;

            // When the highest and middle corners are equal, the edge between them is a contour
            // line. The gradient start is the foot of the perpendicular from the lowest corner to
            // that line.
            if (values[imax] - values[k1] < epsilon)
            {
                x2p = x2;
                y2p = y2;
                // The line a*x + b*y + c = 0 passes through the highest and middle corners, and d
                // is the squared length of its normal. The formulas project the lowest corner onto
                // that line.
                a = y1 - y0;
                b = x0 - x1;
                c = -a * x0 - b * y0;
                d = a * a + b * b;
                x1p = (b * (b * x2 - a * y2) - a * c) / d;
                y1p = (a * (a * y2 - b * x2) - b * c) / d;
            }
            else
            {
                x1p = x0;
                y1p = y0;
                // The cross product of two edge vectors in (x, y, value) space gives the normal
                // (a, b, c) of the plane through the three corners, and d places that plane.
                a = (y0 - y1) * (z0 - z2) - (y0 - y2) * (z0 - z1);  // i multiplier
                b = (x0 - x2) * (z0 - z1) - (x0 - x1) * (z0 - z2);  // j multiplier
                c = (x0 - x1) * (y0 - y2) - (x0 - x2) * (y0 - y1);  // k multiplier
                d = -(a * x0 + b * y0 + c * z0);
                // Rewriting c as c*z2 + d turns the plane equation into the line in the xy plane
                // where the plane reaches the lowest value z2. The highest corner is then
                // projected onto that line, so the gradient runs along the steepest direction.
                c = c * z2 + d;
                d = a * a + b * b;
                x2p = (b * (b * x0 - a * y0) - a * c) / d;
                y2p = (a * (a * y0 - b * x0) - b * c) / d;
            }

            // The vector runs from the low end of the gradient to the high end. A parameter tau
            // gives the point p1 - tau*vec, whose value is z0 + tau*(z2 - z0).
            vecX = x1p - x2p;
            vecY = y1p - y2p;
            // The brush is stretched so that the mapped limits 0 and 1 fall where the ramp ends
            // would be along the gradient direction.
            tau = (0 - z0) / (z2 - z0);
            // For z0 = 0.8 and z2 = 0.2, tau for ramp position 0 is (0 - 0.8) / (0.2 - 0.8) =
            // 1.333, which puts the brush start beyond the low end of the triangle.
            x = x1p - tau * vecX;
            y = y1p - tau * vecY;

            // For the same corners, position 1 gives tau = 0.2 / -0.6 = -0.333, which puts the
            // brush end beyond the high corner.
            tau = (1 - z0) / (z2 - z0);
            float x3 = x1p - tau * vecX;
            float y3 = y1p - tau * vecY;
            // The brush is disposed as soon as the polygon is filled.
            using (Brush brush = LinearBrush(new PointF(x, y), new PointF(x3, y3)))
            {
                g.FillPolygon(brush, points);
            }
        }

        //-----------------------------------------------------------------
        //   Fill a quadrilateral with colors.
        //-----------------------------------------------------------------
        public void FillQuadrilateral(Graphics g, PointF[] points, float[] values)
        {
            if (points == null || values == null || points.Length != 4 || values.Length != 4)
            {
                return;
            }

            // The quadrilateral is split along whichever diagonal has the larger difference
            // between its end values; a tie uses diagonal 1–3. For values 0, 5, 10, 5, the
            // difference across 0–2 is 10 and across 1–3 is 0, so 0–2 becomes the shared edge.
            if (Math.Abs(values[0] - values[2]) > Math.Abs(values[1] - values[3]))
            {
                // Each triangle gets fresh arrays, so FillTriangle's in-place mapping never
                // changes the caller's values.
                FillTriangle(g, new PointF[] { points[0], points[1], points[2] }, new float[] { values[0], values[1], values[2] });
                FillTriangle(g, new PointF[] { points[2], points[3], points[0] }, new float[] { values[2], values[3], values[0] });
            }
            else
            {
                FillTriangle(g, new PointF[] { points[1], points[2], points[3] }, new float[] { values[1], values[2], values[3] });
                FillTriangle(g, new PointF[] { points[3], points[0], points[1] }, new float[] { values[3], values[0], values[1] });
            }
        }

        //-----------------------------------------------------------------
        //   Write the color ramp to a .ini text file
        //   virtual to allow classes to add more settings
        //-----------------------------------------------------------------
        virtual public void WriteIniFile(StreamWriter fo, string Prefix)
        {
            // Each setting is written as prefix, key, '=' and value on its own line. The colour
            // table goes last, as a count followed by one line per entry numbered from 1.
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.Name, m_name);
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.ID, m_id);
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.Type, (int)m_type);
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.Visible, m_visible);
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.Opacity, m_opacity);
            IniWriter.WriteColor(fo, Prefix + Resources.color, m_color);
            IniWriter.WriteColor(fo, Prefix + Resources.Missing, m_missing);
            IniWriter.WriteColor(fo, Prefix + Resources.Under, m_bellow);
            IniWriter.WriteColor(fo, Prefix + Resources.Over, m_above);
            // Unlike the keys above, these six key names are literal text instead of resource
            // strings.
            fo.WriteLine("{0}Reverse={1}", Prefix, m_reverse);
            fo.WriteLine("{0}Automatic={1}", Prefix, m_auto);
            fo.WriteLine("{0}Minimum={1}", Prefix, m_min);
            fo.WriteLine("{0}Maximum={1}", Prefix, m_max);
            fo.WriteLine("{0}Scale={1}", Prefix, m_scale);
            fo.WriteLine("{0}Offset={1}", Prefix, m_offset);

            //--------------------------------------------------
            // Write out colors in CSV format, syntax:
            //    Colors_n = ColorBlend.Colors.ToArgb(), ColorBlend.Positions
            //--------------------------------------------------
            fo.WriteLine("{0}{1}={2}", Prefix, Resources.Colors, m_blend.Colors.Length);
            // Without braces, only the single WriteLine below repeats; there is one line per blend
            // entry.
            for (int i = 0; i < m_blend.Colors.Length; i++)

                fo.WriteLine("{0}{1}={2}", Prefix, string.Format(Resources.Color_Num, i + 1), string.Format(ResourcesString.Argb_Num, m_blend.Colors[i].ToArgb(), m_blend.Positions[i]));
        }

        //-----------------------------------------------------------------
        // Write the color ramp class to an initialization file
        //-----------------------------------------------------------------
        virtual public void WriteIniFile(IniFile fi, string Section, string Prefix)
        {
            fi.WriteString(Section, Prefix + Resources.Name, m_name);
            fi.WriteInteger(Section, Prefix + Resources.ID, m_id);
            fi.WriteInteger(Section, Prefix + Resources.Type, (int)m_type);
            fi.WriteBoolean(Section, Prefix + Resources.Visible, m_visible);
            // Opacity is stored as text and read back with byte.TryParse in ReadIniFile.
            fi.WriteString(Section, Prefix + Resources.Opacity, m_opacity.ToString());
            fi.WriteColor(Section, Prefix + Resources.color, m_color);
            fi.WriteColor(Section, Prefix + Resources.Missing, m_missing);
            fi.WriteColor(Section, Prefix + Resources.Under, m_bellow);
            fi.WriteColor(Section, Prefix + Resources.Over, m_above);
            fi.WriteBoolean(Section, Prefix + Resources.Reverse, m_reverse);
            fi.WriteBoolean(Section, Prefix + Resources.Automatic, m_auto);
            fi.WriteFloat(Section, Prefix + Resources.Minimum, m_min);
            fi.WriteFloat(Section, Prefix + Resources.Maximum, m_max);
            fi.WriteFloat(Section, Prefix + Resources.Scale, m_scale);
            fi.WriteFloat(Section, Prefix + Resources.Offset, m_offset);

            //-------------------------------------------------------------------
            // Write out colors in CSV format, syntax:
            //    Colors_n = ColorBlend.Colors.ToArgb(), ColorBlend.Positions
            //    Colors must have a length greater than 1
            //-------------------------------------------------------------------
            fi.WriteInteger(Section, Prefix + Resources.Colors, m_blend.Colors.Length);

            // With zero or one blend entries, a single entry built from the single colour at
            // position 1 is written instead, while the count still records the real table length.
            if (m_blend.Colors.Length > 1)
            {
                for (int n = 0; n < m_blend.Colors.Length; n++)
                    fi.WriteString(Section, Prefix + string.Format(Resources.Color_Num, n + 1), string.Format(ResourcesString.Argb_Num, m_blend.Colors[n].ToArgb(), m_blend.Positions[n]));
            }
            else
            {
                fi.WriteString(Section, Prefix + string.Format(Resources.Color_Num, 1), string.Format(ResourcesString.Argb_Num, m_color.ToArgb(), 1));
            }
        }

        //-----------------------------------------------------------------
        // Read the color ramp class from an initialization file
        //-----------------------------------------------------------------
        virtual public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            int value = 0;
            // The prefix gets ResourcesString.Slash appended when missing, so every key below is
            // read as prefix, separator, then name. An empty or null prefix is left as it is.
            if ((!string.IsNullOrEmpty(prefix)) && (!prefix.EndsWith(ResourcesString.Slash)))
            {
                prefix += ResourcesString.Slash;
            }

            m_name = fi.ReadString(section, prefix + Resources.Name, string.Empty);
            m_id = fi.ReadInteger(section, prefix + Resources.ID, 0);
            // An opacity that fails to parse becomes 0, because TryParse zeroes its output on
            // failure, which makes the ramp fully transparent.
            byte.TryParse(fi.ReadString(section, prefix + Resources.Opacity, string.Empty), out m_opacity);
            m_type = (ColorFillStyle)fi.ReadInteger(section, prefix + Resources.Type, 2);
            m_color = fi.ReadColor(section, prefix + Resources.color, ResourcesString.Ffffffff);
            m_missing = fi.ReadColor(section, prefix + Resources.Missing, ResourcesString.Ffffffff);
            m_bellow = fi.ReadColor(section, prefix + Resources.Under, ResourcesString.Ffffffff);
            m_above = fi.ReadColor(section, prefix + Resources.Over, ResourcesString.Ffffffff);
            m_visible = fi.ReadBoolean(section, prefix + Resources.Visible, true);
            // Reverse is assigned directly and defaults to true when the key is missing. The under
            // and over colours come from the file instead of being swapped.
            m_reverse = fi.ReadBoolean(section, prefix + Resources.Reverse, true);
            m_auto = fi.ReadBoolean(section, prefix + Resources.Automatic, true);
            // The limits, scale and offset are only read when the ramp is not automatic. Otherwise
            // they keep their current values.
            if (!m_auto)
            {
                m_min = (float)fi.ReadFloat(section, prefix + Resources.Minimum, 0);
                m_max = (float)fi.ReadFloat(section, prefix + Resources.Maximum, 0);
                m_scale = (float)fi.ReadFloat(section, prefix + Resources.Scale, 0);
                m_offset = (float)fi.ReadFloat(section, prefix + Resources.Offset, 0);
            }

            value = fi.ReadInteger(section, prefix + Resources.Colors, 0);
            // A missing or zero count leaves the existing blend table in place.
            if (value > 0)
            {
                m_blend = new ColorBlend(value);
                for (int n = 0; n < m_blend.Colors.Length; n++)
                {
                    string csv = fi.ReadString(section, prefix + string.Format(Resources.Color_Num, n + 1), ResourcesString.Empty);
                    if (!string.IsNullOrEmpty(csv))
                    {
                        string[] arr = csv.Split(',');
                        // An entry needs at least two comma-separated fields, hex colour then
                        // position. Entries that lack them keep the ColorBlend defaults: an empty
                        // colour and position 0.
                        if (arr.Length > 1)
                        {
                            m_blend.Colors[n] = HexToColor(arr[0]);
                            // A position that fails to parse keeps the table's current value for
                            // that entry.
                            m_blend.Positions[n] = Utilities.ParseFlt(arr[1], m_blend.Positions[n]);
                        }
                    }
                }
            }
        }

        public void UpdateSetting(ColorRamp cormp)
        {
            m_name = cormp.Name;
            m_id = cormp.ID;
            m_opacity = cormp.Opacity;
            m_color = cormp.SingleColor;
            m_visible = cormp.IsVisible;
            // The flag is assigned directly, bypassing the IsReverse setter, so the under and over
            // colours are not swapped. The fill type is not copied either.
            m_reverse = cormp.IsReverse;
            m_auto = cormp.IsAuto;
            m_min = cormp.MinValue;
            m_max = cormp.MaxValue;
            m_scale = cormp.m_scale;
            m_offset = cormp.m_offset;
            // The blend table is copied from the source ramp, not shared. The limits, scale and
            // offset are copied, but the under, over and missing colours are not.
            m_blend = new ColorBlend { Colors = (SysColor[])cormp.ColorBlend.Colors.Clone(), Positions = (float[])cormp.ColorBlend.Positions.Clone() };
        }

        /// <summary>
        /// 颜色值转十六进制
        /// </summary>
        public static string HexConverter(SysColor c)
        {
            // The ARGB integer is printed as uppercase hex without padding. Opaque red gives
            // "#FFFF0000", because the negative integer is shown in two's complement.
            return string.Format(@"#{0:X}", c.ToArgb());
        }

        /// <summary>
        /// 十六进制转颜色
        /// </summary>
        public static SysColor HexToColor(string hex)
        {
            // Strings shorter than eight digits are padded on the left with leading characters of
            // ResourcesString.Ffffffff. The highest digits then become the alpha channel. A null
            // string throws at hex.Length.
            if (hex.Length < 8)
            {
                hex = ResourcesString.Ffffffff.Substring(0, 8 - hex.Length) + hex;
            }

            int c = 0;
            try
            {
                // Eight-digit values above 7FFFFFFF parse as negative integers, which FromArgb
                // reads as alpha 128 or more.
                c = Convert.ToInt32(hex, 16);
            }
            catch
            { // in case the string can't be converted

            }

            // A string that fails to convert leaves c at 0, which gives fully transparent black.
            return SysColor.FromArgb(c);
        }


        //-----------------------------------------------------------------
        // read color ramp values from an xml node
        //-----------------------------------------------------------------
        public void ReadXml(XmlNode root)
        {
            int nodecount = 0;

            XmlAttributeCollection att = root.Attributes;

            // Every attribute read here must exist on the node, because a missing one makes the
            // indexer return null and .Value throws. Numbers that fail to parse become 0.
            m_name = att[Resources.Name].Value;
            int.TryParse(att[Resources.ID].Value, out m_id);
            byte.TryParse(att[Resources.Opacity].Value, out m_opacity);
            int argb = Utilities.ParseHex(att[Resources.color].Value);
            m_color = SysColor.FromArgb(argb);
            float.TryParse(att[Resources.Minimum].Value, out m_min);
            float.TryParse(att[Resources.Maximum].Value, out m_max);
            double.TryParse(att[Resources.Scale].Value, out m_scale);
            double.TryParse(att[Resources.Offset].Value, out m_offset);
            m_auto = Utilities.ParseInt(att[Resources.Automatic].Value, 0) == 1;
            m_reverse = Utilities.ParseInt(att[Resources.Reverse].Value, 0) == 1;
            m_visible = Utilities.ParseInt(att[Resources.Visible].Value, 0) == 1;
            int.TryParse(att[Resources.Colors].Value, out nodecount);
            // When a Count attribute is present, it overrides Colors as the table size, with
            // Colors as the fallback if Count does not parse.
            nodecount = att[Resources.Count] != null ? Utilities.ParseInt(att[Resources.Count].Value, nodecount) : nodecount;

            int i = 0;
            float value;
            // Every blend colour gets the ramp opacity ORed into its top byte, just as the
            // int-array SetColors overloads do.
            int a = (m_opacity & 0xff) << 24;
            m_blend = new ColorBlend(nodecount);
            if (root.HasChildNodes)
            {
                // Only Blend children fill the table, in document order. More Blend children than
                // nodecount would index past the end. Fewer leave the trailing entries at their
                // defaults. Under and over colours are not recomputed here.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == Resources.Blend)
                    {
                        att = node.Attributes;
                        // A colour that fails to parse reuses the previous one. For the first
                        // entry, that is the single colour.
                        argb = Utilities.ParseHex(att[Resources.color].Value, argb);
                        float.TryParse(att[Resources.value].Value, out value);
                        m_blend.Colors[i] = SysColor.FromArgb(a | argb);
                        m_blend.Positions[i] = value;
                        i++;
                    }
                }
            }
        }

        //-----------------------------------------------------------------
        // write color ramp values to a text file
        //-----------------------------------------------------------------
        public void WriteXmlFile(StreamWriter fo)
        {
            fo.WriteLine(Resources.File_Format, m_id, m_name, m_opacity, m_color.ToArgb(), m_blend.Colors.Length);
            // Booleans are written as 1 or 0, matching ReadXml, which counts only 1 as true.
            fo.WriteLine(Resources.Min_1, m_min, m_max, m_scale, m_offset, m_auto ? 1 : 0, m_reverse ? 1 : 0, m_visible ? 1 : 0);
            for (int n = 0; n < m_blend.Colors.Length; n++)
            {
                fo.WriteLine(Resources.Color_FormatProvider, m_blend.Colors[n].ToArgb(), m_blend.Positions[n]);
            }

            // Each call writes a complete block: a header line, a limits line, one line per blend
            // entry and a closing line.
            fo.WriteLine(Resources.File_FormatProvider);
        }

        public int CompareTo(ColorRamp obj)
        {
            // Sorting orders ramps by ascending ID. A null argument throws here.
            return ID.CompareTo(obj.ID);
        }

        // Whenever you override Equals, you should also override GetHashCode 
        // for Equals methods to work correctly for keys.
        // Returns true if two objects are considered equal. Defined as same ID
        public override bool Equals(Object obj)
        {
            // Any non-ramp object, or null, is unequal. Names, colours and limits take no part in
            // equality.
            if (obj == null || !(obj is ColorRamp))
            {
                return false;
            }

            return ID.Equals(((ColorRamp)obj).ID);
        }

        public override int GetHashCode()
        {
            // Hashes by ID alone, which is consistent with Equals, so ramps can be used as
            // dictionary keys.
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return m_name;
        }
    }

}
