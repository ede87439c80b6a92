using System.Drawing;

namespace EVRALIX
{
    /// <summary>A ramp of one color: everything it colors takes that color.</summary>
    public class OneColorScheme : ColorRamp
    {
        public OneColorScheme(Color color) : base(9000, "Single Color", new[] { color, color }, new[] { 0f, 1f })
        {
            m_type = ColorFillStyle.SingleColor;
            SingleColor = color;
        }
    }

    /// <summary>A ramp for directions: the colors go round the hue circle from 0 to 360 degrees and meet again at 360.</summary>
    public class AngularColorScheme : ColorRamp
    {
        public AngularColorScheme() : base(9001, "Direction",
            new[] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.Red },
            new[] { 0f, 60f, 120f, 180f, 240f, 300f, 360f })
        {
        }
    }
}
