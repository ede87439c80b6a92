/*
 * Rectangle in double coordinates, stored as its left/top corner plus width and height;
 * VelocityProfile.Draw anchors arrows at Left + Width/2, Top + Height/2.
 */
using System.Windows.Forms;

namespace EVRALIX
{
	public class RectangleD
	{
		double m_top;
		double m_left;
		double m_width;
		double m_height;

		public double Top
		{
			get { return m_top; }
			set { m_top = value; }
		}
		public double Left
		{
			get { return m_left; }
			set { m_left = value; }
		}
		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		public double Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public RectangleD()
		{
		}
		/// <summary>
		/// Takes left before top.
		/// </summary>
		public RectangleD(double left, double top, double width, double height)
		{
			this.Top = top;
			this.Left = left;
			this.Width = width;
			this.Height = height;
		}
	}
}
