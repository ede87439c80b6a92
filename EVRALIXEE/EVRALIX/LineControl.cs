using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// A small box that shows a line style (colour, dash and width) as a sample line; a click
    /// opens the line options dialog, which edits the pen in place.
    /// </summary>
    public class LineControl : UserControl
    {
        private Pen m_pen = new Pen(Color.Black);
        private bool m_visible = true;

        public LineControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        /// <summary>The pen shown (the same instance the dialog edits).</summary>
        public Pen Pen
        {
            get { return m_pen; }
        }

        /// <summary>Whether the line is drawn at all.</summary>
        public bool LineVisible
        {
            get { return m_visible; }
        }

        public void SetLine(Pen pen, bool visible)
        {
            if (pen != null) m_pen = pen;
            m_visible = visible;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!Enabled) return;
            using (frmLineOptions dlg = new frmLineOptions(m_pen, m_visible))
            {
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    m_visible = dlg.IsVisible;
                    Invalidate();
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_visible || m_pen == null) return;
            int y = ClientSize.Height / 2;
            using (Pen sample = (Pen)m_pen.Clone())
            {
                if (!Enabled) sample.Color = SystemColors.GrayText;
                e.Graphics.DrawLine(sample, 4, y, ClientSize.Width - 4, y);
            }
        }
    }
}
