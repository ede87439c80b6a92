/*
 * Holds one grid cell's place on a chart profile: its indices, its position, the rectangles laid
 * out for its layers, and per-layer data that VelocityProfile.BuildVector fills.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using EVRALIX.EFDC;

namespace EVRALIX
{
	[Serializable]
	public class CellProfile
	{
		public double RM;
		public int L;
		public int i;
		public int j;
		public double x;
		public double y;
		public Cell cell;
		public float Elev;
		public float Depth;
		public float[] LayThick;
		public List<RectangleD> rects;
		public float[] data;
		/// <summary>
		/// One row per layer from KL up, holding speed, horizontal, vertical and angle in degrees.
		/// </summary>
		public double[][] Veldata;
		public bool visible;

		public CellProfile()
		{
			this.rects = new List<RectangleD>();
			this.visible = true;
		}
		public CellProfile(CellProfile cprf)
		{
			this.L = cprf.L;
			this.i = cprf.i;
			this.j = cprf.j;
			this.x = cprf.x;
			this.y = cprf.y;
			this.RM = cprf.RM;
			this.cell = cprf.cell;
			this.rects = new List<RectangleD>();
			// The list is new but holds the same RectangleD objects, and data and Veldata stay
			// shared arrays.
			foreach (RectangleD rect in cprf.rects)
			{
				this.rects.Add(rect);
			}
			this.data = cprf.data;
			this.Veldata = cprf.Veldata;
			this.visible = cprf.visible;
		}
	}
}
