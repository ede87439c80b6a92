using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// A grid of colour cells; a click selects a cell and raises SelectedIndexChange.
    /// </summary>
    public class ColorGrid : Control
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray, Color.Gainsboro, Color.White,
            Color.Maroon, Color.DarkRed, Color.Red, Color.Firebrick, Color.IndianRed, Color.Salmon, Color.LightPink, Color.MistyRose,
            Color.SaddleBrown, Color.Chocolate, Color.DarkOrange, Color.Orange, Color.Gold, Color.Khaki, Color.Wheat, Color.Beige,
            Color.Olive, Color.OliveDrab, Color.Yellow, Color.YellowGreen, Color.Lime, Color.LightGreen, Color.PaleGreen, Color.Honeydew,
            Color.DarkGreen, Color.Green, Color.SeaGreen, Color.MediumSeaGreen, Color.Teal, Color.DarkCyan, Color.Cyan, Color.LightCyan,
            Color.Navy, Color.DarkBlue, Color.Blue, Color.RoyalBlue, Color.DodgerBlue, Color.DeepSkyBlue, Color.SkyBlue, Color.AliceBlue,
            Color.Indigo, Color.Purple, Color.DarkViolet, Color.Magenta, Color.Orchid, Color.Plum, Color.Lavender, Color.GhostWhite,
        };

        private int m_selected = -1;
        private Color m_color = Color.Black;
        private Size m_gridSize = new Size(16, 12);
        private int m_padding = 5;

        public event EventHandler SelectedIndexChange;

        public bool ClipColors { get; set; }

        /// <summary>
        /// Size of one colour cell.
        /// </summary>
        public Size GridSize
        {
            get { return m_gridSize; }
            set { m_gridSize = value; Invalidate(); }
        }

        public int GridPadding
        {
            get { return m_padding; }
            set { m_padding = value; Invalidate(); }
        }

        public int SelectedIndex
        {
            get { return m_selected; }
            set
            {
                if (value < -1 || value >= Palette.Length) value = -1;
                if (value == m_selected) return;
                m_selected = value;
                if (value >= 0) m_color = Palette[value];
                Invalidate();
                SelectedIndexChange?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The selected colour; a colour not in the grid clears the selection.
        /// </summary>
        public Color Color
        {
            get { return m_color; }
            set
            {
                m_color = value;
                SelectedIndex = Array.FindIndex(Palette, c => c.ToArgb() == value.ToArgb());
                m_color = value;
            }
        }

        public ColorGrid()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private int Columns { get { return Math.Max(1, (Width - 2 * m_padding + 2) / (m_gridSize.Width + 2)); } }

        private Rectangle CellBounds(int index)
        {
            int col = index % Columns, row = index / Columns;
            return new Rectangle(m_padding + col * (m_gridSize.Width + 2), m_padding + row * (m_gridSize.Height + 2), m_gridSize.Width, m_gridSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                Rectangle r = CellBounds(i);
                if (ClipColors && !ClientRectangle.Contains(r)) continue;
                using (Brush b = new SolidBrush(Palette[i])) e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(i == m_selected ? Pens.Black : SystemPens.ControlDark, r);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                if (CellBounds(i).Contains(e.Location))
                {
                    m_selected = -1;
                    SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
