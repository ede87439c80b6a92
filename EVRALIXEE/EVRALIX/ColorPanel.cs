using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// A swatch that shows one colour (when PaintColor is set).
    /// </summary>
    public class ColorPanel : Panel
    {
        private Color m_color = Color.White;
        private bool m_paintColor = true;

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; Invalidate(); }
        }

        public bool PaintColor
        {
            get { return m_paintColor; }
            set { m_paintColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_paintColor) return;
            using (Brush brush = new SolidBrush(m_color))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }
}
