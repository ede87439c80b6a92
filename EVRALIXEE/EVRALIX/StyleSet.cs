using System.Drawing;

namespace EVRALIX
{
    /// <summary>
    /// The drawing style of one KML style block: line pen, point size and fill.
    /// </summary>
    public class StyleSet
    {
        public Pen LineStyle = new Pen(Color.Black, 1.0f);
        public float PointSize = 1.0f;
        public Color FillColor = Color.White;
        public bool IsFilled;
        public bool IsOutlined = true;
    }
}
