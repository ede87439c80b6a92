using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// This control shows the current scale of the screen in the chosen units.
    /// </summary>
	public class ScaleBar : EvralixControl
	{
        /// <summary>
        /// Instantiates a new scale bar that may be added to the user interface
        /// </summary>
        /// <param name="parent">The parent control that will host the scale bar</param>
        /// <param name="viewer">The viewer that the scale bar will be showing a scale for</param>
        public ScaleBar(Control parent, View2D viewer)
        {
            Name = "ScaleBar";
            m_viewer = viewer;
            m_delta = m_margin;
            Width = 180;
            Height = 40;
            InitContextMenu();
            Paint += this.OnPaint;
            Resize += this.OnResize;
            MouseDown += this.OnMouseDown;
            MouseMove += this.DoingChange;
            MouseUp += this.EndChange;
            AddToParent(parent, true);
        }

        /// <summary>
        /// Initialize the user interface context menu for the scale bar
        /// </summary>
        public void InitContextMenu()
        {
            m_menu = new ContextMenu();
            MenuItem(2, "Kilometers");
            MenuItem(3, "Nautical Miles");
            MenuItem(4, "Statute Miles");
            MenuItem(5, "Meters");
            MenuItem(6, "Feet");
            MenuItem(7, "Inches");
            MenuItem(8, "Centimeters");
            MenuItem(9, "Hide");
            MenuItem(10, "Font");
        }

        private void MenuItem(int tag, string label)
        {
            MenuItem mi = new MenuItem(label, new System.EventHandler(OnContextMenu));
            mi.Tag = tag;
            m_menu.MenuItems.Add(mi);
        }

        /// <summary>
        /// Recalculates and updates the text on the scale bar based on the current user view
        /// </summary>
		public void UpdateScale()
		{
			if (!Visible) return;
			// The bar spans the control width less one margin on each side, e.g. 180 - 2*10 = 160
			// pixels.
			m_length = Width - 2 * m_margin;
			m_distance = m_viewer.Distance(m_length);
            // Scaling based on the user's choice of units.
			double dprime = m_distance * m_scale;
			float val = (float)dprime.Round(0);
			m_length = (int)(m_length * val / dprime);
			// When the X and Y scales differ, the label gives both extents, with the Y value
			// scaled by the X/Y ratio.
			if (m_viewer.Scale.X == m_viewer.Scale.Y)
				m_text = $"{Math.Round(val, 4)} {m_units}";
			else m_text = $"{Math.Round(val, 4)} x {Math.Round(val * (m_viewer.Scale.X / m_viewer.Scale.Y), 4)} {m_units}";
			m_size = TextRenderer.MeasureText(m_text, m_font);
            // Setting Height raises Resize, which calls back into this method. The handler is
            // detached so the height change does not start a nested recalculation.
            Resize -= OnResize;
            Height = (int) (m_thick + 2 * m_margin + m_size.Height);
            Resize += OnResize;
            Invalidate();
        }

        /// <summary>
        /// Prompts the user for a new instantaneous display distance, based on screen units, for the scale bar.
        /// </summary>
        public void UpdateValue()
        {
            if (!Visible) return;
            m_length = Width - 2 * m_margin;
            m_distance = m_viewer.Distance(m_length);
            // Rounding
            float val = (float)m_distance.Round(0);
            // The old value is kept so the zoom factor can be taken as new over old.
            float oldval = val;
            // Ask the user for a new value.
            InputBoxResult ib = InputBox.Show("Screen Distance", "Enter a new value for the screen distance in world units.", val.ToString());
            // On Cancel, val keeps its old value, so the factor is 1 and the bounds stay put.
            if (ib.ReturnCode == DialogResult.OK && !float.TryParse(ib.Text, out val))
                val = oldval;
            m_text = string.Format($"{Math.Round(val * m_scale, 4)} {m_units}");
            m_size = TextRenderer.MeasureText(m_text, m_font);
            Invalidate();

            // Scaling in proportion.
            // Try to keep the point at the center of the screen in the same place relative to the min and max of the viewer's bounds.
            double factor = val / oldval;
            Point viewport_center = new Point(m_viewer.Viewport.Width / 2, m_viewer.Viewport.Height / 2);
            var currentCenter = m_viewer.ScreenToWorld(viewport_center);
            var newMinX = factor * m_viewer.Bounds.Min.X + (1 - factor) * currentCenter.X;
            var newMinY = factor * m_viewer.Bounds.Min.Y + (1 - factor) * currentCenter.Y;

            var newMaxX = factor * m_viewer.Bounds.Max.X + (1 - factor) * currentCenter.X;
            var newMaxY = factor * m_viewer.Bounds.Max.Y + (1 - factor) * currentCenter.Y;

            m_viewer.Bounds.Min.Assign(newMinX, newMinY, m_viewer.Bounds.Min.Z);
            m_viewer.Bounds.Max.Assign(newMaxX, newMaxY, m_viewer.Bounds.Max.Z);
        }

        // OnPaint
		private void OnPaint(object sender, PaintEventArgs e)
		{
			if (!Visible) return;
			Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            rect.Width--;
            rect.Height--;
			g.Clear(Color.White);
			int x0 = Width / 2;
			// hw is half the bar length, rounded up, and pw is a quarter of it. The right half is
			// filled, and a tick marks the quarter point left of center.
			int hw = (m_length + 1) / 2;
			int pw = (m_length + 2) / 4;
			using (SolidBrush fill = new SolidBrush(m_pen.Color)) g.FillRectangle(fill, x0, m_margin, hw, m_thick);
			g.DrawRectangle(m_pen, x0 - hw, m_margin, m_length, m_thick);
			g.DrawLine(m_pen, x0 - pw, m_margin, x0 - pw, m_margin + m_thick);
			// The label is centered under the bar, with its bottom half a margin above the border.
			g.DrawString(m_text, m_font, Brushes.Black, x0 - m_size.Width / 2, rect.Height - m_size.Height - m_margin / 2);
			g.DrawRectangle(m_border, rect);
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			UpdateScale();
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			m_mode = 0;
			StartChange(sender, e);
			if (e.Button == MouseButtons.Right)
				m_menu.Show(this, e.Location);
		}

		private void OnContextMenu(object sender, System.EventArgs e)
		{
			// Tag carries the ID given to each item in InitContextMenu.
			int n = Convert.ToInt32(((MenuItem)sender).Tag);
			switch (n)
			{
				case 2:
					m_units = "km";
					// The factors take metres as the world unit, since "m" uses 1.0.
					m_scale = (float)1e-3;
					UpdateScale();
					break;
				case 3:
					m_units = "mi (nautical)";
					m_scale = (float)5.399568E-4;
					UpdateScale();
					break;
				case 4:
					m_units = "mi (statute)";
					m_scale = (float)6.213712E-4;
					UpdateScale();
					break;
				case 5:
					m_units = "m";
					m_scale = (float)1.0;
					UpdateScale();
					break;
				case 6:
					m_units = "ft";
					m_scale = (float)3.28084;
					UpdateScale();
					break;
				case 7:
					m_units = "in";
					m_scale = (float)39.37008;
					UpdateScale();
					break;
				case 8:
					m_units = "cm";
					m_scale = (float)100.0;
					UpdateScale();
					break;
				case 9:
					// Once hidden, UpdateScale, UpdateValue and OnPaint all return at once.
					Visible = false;
					break;
                case 10:
                    FontDialog fd = new FontDialog
                    {
                        Font = m_font
                    };
                    if (fd.ShowDialog(this) == DialogResult.OK)
                    {
                        m_font = fd.Font;
                        UpdateScale();
                    }
                    fd.Dispose();
                    break;
            }
		}

        // Support functions
		public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
		{
			fo.WriteLine("[{0}]", Section);
			fo.WriteLine("Units={0}", m_units);
			fo.WriteLine("Scale={0}", m_scale);
			IniWriter.WriteFont(fo, "Font", m_font);
		}

        /// <summary>
        /// Unlike the stream overload, this overload stores only the units and the scale, not the
        /// font.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section, string Prefix = "")
        {
            fi.WriteString(Section, "Units", m_units);
            fi.WriteFloat(Section, "Scale", m_scale);
        }

        public override void ReadIniFile(IniFile fi, string Section, string Prefix = "")
        {
            // The defaults apply when a key is absent.
            m_units = fi.ReadString(Section, "Units", "mi (nautical)");
            m_scale = (float)fi.ReadFloat(Section, "Scale", 5.399568E-4f);
            m_font = fi.ReadFont(Section, "Font");
            // Recomputed so the label and bar reflect the loaded units, scale and font.
            UpdateScale();
        }

        // Fields
        protected View2D m_viewer;
		protected string m_units = "mi (nautical)"; 
		protected float m_scale = (float)5.399568E-4;
		protected double m_distance = 1.0;
		protected int m_margin = 10;
		protected int m_length;
		protected int m_thick = 6;
		protected string m_text;
        protected SizeF m_size;
		protected Pen m_border = new Pen(Color.Black, 1f);
		protected Pen m_pen = new Pen(Color.Black, 1f);
		protected Font m_font = new Font("Times New Roman", 10f);
	}
}
