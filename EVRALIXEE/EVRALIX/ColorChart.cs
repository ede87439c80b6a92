/*
 * Hands out colors one per call from a fixed ten-entry table, wrapping around, in table order when
 * shading and in a permuted order otherwise; each call advances a settable counter.
 */
using System.Drawing;

namespace EVRALIX
{
    public class ColorChart
    {
        protected int[] m_colors;
        protected int[] m_index;
        protected int m_idx;

        protected bool m_shade;

        public ColorChart(bool shade = false)
        {
            m_colors = new int[] {
                  0xFF0000, 
                  0xFF8000, 
                  0xFFFF00, 
                  0x00FF00, 
                  0x00FFC0, 
                  0x00FFFF, 
                  0x0080FF, 
                  0x0000FF, 
                  0x8000FF, 
                  0xFF00FF 
                                  };

            m_index = new int[] { 0, 7, 3, 9, 5, 1, 6, 4, 8, 2 };

            m_shade = shade;
        }

        public int IDx
        {
            get { return m_idx; }
            set { m_idx = value; }
        }

        public Color NextColor()
        {
            // A counter of 12 picks entry 2 when shading, or m_index[2], which is entry 3,
            // otherwise.
            int icolor = m_shade ? m_idx++ % m_colors.Length : m_index[m_idx++ % m_index.Length];
            // Table entries hold only RGB bits, so full alpha is ORed in.
            return Color.FromArgb(unchecked((int)0xFF000000) | m_colors[icolor]);
        }
    }
}
