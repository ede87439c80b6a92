/*
 * Computes and draws velocity arrows on a vertical profile chart. BuildVector turns per-cell,
 * per-layer velocity components into m_values rows of speed, horizontal and vertical value,
 * records them with a 0–360 angle in each CellProfile's Veldata, and sets the colour ramp limits
 * from the peak speed. Draw needs BuildVector to have run first: it walks the same CellProfiles
 * and their layer rectangles and hands each arrow to DrawVelocityVector for geometry. Style
 * settings are copied from another profile or written to and read from an ini file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using EVRALIX.EFDC;
using System.IO;

namespace EVRALIX
{
	[Serializable]
	public class VelocityProfile : ChartProfile
	{
		protected float m_min;
		/// <summary>
		/// Peak speed found by the last BuildVector, used as the ramp's upper limit.
		/// </summary>
		protected float m_max;
		/// <summary>
		/// One [3, KC] array per cell, with row 0 speed, row 1 horizontal and row 2 vertical;
		/// indexed by visible-cell count, not by CellProfiles index.
		/// </summary>
		protected float[][,] m_values;
		/// <summary>
		/// Multiplier from velocity to drawn length, or the fixed arrow length when isFixedLegth is
		/// set.
		/// </summary>
		protected double m_scale = 96;
		protected int m_layer;
		/// <summary>
		/// Number of cell profiles (SkipI) or layers (SkipJ) passed over between drawn arrows; 0
		/// draws each one.
		/// </summary>
		protected int m_skip_i;
		protected int m_skip_j;
		/// <summary>
		/// Fraction of the arrow drawn behind its anchor; 0.5 centres it on the cell.
		/// </summary>
		protected float m_position = 0.5f;
		/// <summary>
		/// Head length and head half-width as fractions of the arrow vector.
		/// </summary>
		protected float m_head = 0.25f;
		protected float m_width = 0.075f;
		protected bool m_fill;
		protected bool m_ready;
		protected bool m_useramp = true;
		protected bool m_vel_map;
		protected bool[] m_vel_pos;
		protected string m_vel_file = "";
		protected double m_vel_deltaX;
		protected double m_vel_deltaY;
		protected Model m_model;

		public bool isFixedLegth = false;
		public LineStructure LineSeg = new LineStructure();

		#region Properties
		public double Scale
		{
			get { return m_scale; }
			set { m_scale = value; }
		}
		public float Position
		{
			get { return m_position; }
			set { m_position = value; }
		}
		public float HeadLength
		{
			get { return m_head; }
			set { m_head = value; }
		}
		public float HeadWidth
		{
			get { return m_width; }
			set { m_width = value; }
		}
		public bool FilledHead
		{
			get { return m_fill; }
			set { m_fill = value; }
		}
		public int SkipI
		{
			get { return m_skip_i; }
			set
			{
				if (m_skip_i != value)
				{
					m_skip_i = value;
				}
			}
		}
		public int SkipJ
		{
			get { return m_skip_j; }
			set
			{
				if (m_skip_j != value)
				{
					m_skip_j = value;
				}
			}
		}
		public bool UseRamp
		{
			get { return m_useramp; }
			set
			{
				if (m_useramp != value)
				{
					m_useramp = value;
				}
			}
		}
		public bool UseVelMap
		{
			get { return m_vel_map; }
			set
			{
				if (m_vel_map != value)
				{
					m_vel_map = value;
				}
			}
		}
		public string VelMapFile
		{
			get { return m_vel_file; }
		}
		public double VelDeltaX
		{
			get { return m_vel_deltaX; }
		}
		public double VelDeltaY
		{
			get { return m_vel_deltaY; }
		}
		#endregion

		/// <summary>
		/// Copies style from prof's existing velocity profile when there is one, and builds vectors
		/// only when both data and cells are supplied.
		/// </summary>
		public VelocityProfile(Model model, ChartProfile prof, float[][][] data = null, List<Cell> cells = null)
		{
			this.m_model = model;
			if (prof != null && prof.VelProfile != null)
			{
				this.LineStyle = prof.VelProfile.LineStyle;
				this.m_skip_i = prof.VelProfile.SkipI;
				this.m_skip_j = prof.VelProfile.SkipJ;
				this.m_useramp = prof.VelProfile.UseRamp;
				this.m_vel_map = prof.VelProfile.UseVelMap;
				this.m_scale = prof.VelProfile.Scale;
				this.isFixedLegth = prof.VelProfile.isFixedLegth;
				this.m_position = prof.VelProfile.Position;
				this.m_head = prof.VelProfile.HeadLength;
				this.m_width = prof.VelProfile.HeadWidth;
				this.m_fill = prof.VelProfile.FilledHead;
			}
			if (data != null && cells != null)
				this.BuildVector(data, prof, cells);
		}

		/// <summary>
		/// Returns the first segment i whose endpoints i and i+1 bracket the point in both X and Y
		/// per Utilities.IsBetween, or -1 when none does or there are fewer than two points.
		/// </summary>
		public int FindSegment(double x, double y, List<DataPoint> Drapedata)
		{
			for (int i = 0; i < Drapedata.Count - 1; i++)
			{
				if (Utilities.IsBetween(x, Drapedata[i].X, Drapedata[i + 1].X)
					&& Utilities.IsBetween(y, Drapedata[i].Y, Drapedata[i + 1].Y))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// values is indexed [component][cell][layer], with components U, V and vertical; cells
		/// lines up with the visible CellProfiles in order.
		/// </summary>
		public void BuildVector(float[][][] values, ChartProfile prof, List<Cell> cells)
		{
			float ang;
			double temp;
			int nSeg = 0;
			int nk = m_model.Grid.KC;
			float[] U = new float[nk];
			float[] V = new float[nk];
			float[] Up = null;
			float[] Vp = null;
			bool hasDrape;

			m_values = new float[cells.Count][,];
			m_max = 0;
			hasDrape = prof.Drapedata != null && prof.Drapedata.Count > 0;
			// m counts profiles actually used, so cells[m] and m_values[m] skip hidden or
			// cell-less profiles; once m reaches the last cell the rest are passed over.
			int m = -1;
			for (int n = 0; n < prof.CellProfiles.Count; n++)
			{
				CellProfile cprf = prof.CellProfiles[n];
				if (!cprf.visible || cprf.cell == null || values == null || m >= cells.Count - 1)
					continue;
				m++;
				Cell c = cells[m];

				// Layers run from 1-based KL to KC, so KC=10, KL=3 gives 8 rows and layer k maps
				// to row k-2.
				ArrayResize.Resize2D(ref prof.CellProfiles[n].Veldata, m_model.Grid.KC - c.KL + 1, 4);
				m_values[m] = new float[3, m_model.Grid.KC];
				bool cellDrape = false;
				if (hasDrape) 
				{
					// Falls back to the closest segment when no segment brackets the cell centre;
					// the range check keeps nSeg+1 a valid point.
					nSeg = FindSegment(c.Xc, c.Yc, prof.Drapedata);
					if (nSeg < 0)
						nSeg = Geometry.PolyFindClosestSegment(prof.Drapedata, c.Xc, c.Yc, 0, false);
					if (Utilities.IsBetween(nSeg, 0, prof.Drapedata.Count - 2))
					{
						cellDrape = true;
						LineSeg.x1 = prof.Drapedata[nSeg].X;
						LineSeg.y1 = prof.Drapedata[nSeg].Y;
						LineSeg.x2 = prof.Drapedata[nSeg + 1].X;
						LineSeg.y2 = prof.Drapedata[nSeg + 1].Y;
						Geometry.LineStructureInitialize(ref LineSeg);
						for (int k = 0; k < nk; k++)
						{
							// Layers below the cell bottom are zeroed so the projection sees no
							// stale values from the previous cell.
							if (k < c.KL - 1)
							{
								U[k] = 0;
								V[k] = 0;
							}
							else
							{
								U[k] = values[0][m][k];
								V[k] = values[1][m][k];
							}
						}
						Geometry.VelocityProjection(LineSeg, U, V, nk, ref Up, ref Vp);
					}
				}
				for (int k = c.KL - 1; k < m_model.Grid.KC; k++)
				{
					temp = 0;
					// The horizontal value is the drape projection when found, else U when LPOpt
					// is 2, else V.
					if (cellDrape) 
					{
						m_values[m][1, k] = Vp[k];
						temp += Vp[k] * Vp[k];
					}
					else if (prof.LPOpt == 2)
					{
						m_values[m][1, k] = values[0][m][k];
						temp += values[0][m][k] * values[0][m][k];
					}
					else
					{
						m_values[m][1, k] = values[1][m][k];
						temp += values[1][m][k] * values[1][m][k];
					}
					m_values[m][2, k] = values[2][m][k];
					temp += values[2][m][k] * values[2][m][k];
					// Speed is in-plane only: horizontal 3 and vertical 4 give 5.
					temp = Math.Sqrt(temp);
					m_values[m][0, k] = (float)temp;
					if (m_max < temp)
						m_max = (float)temp;
					for (int i = 0; i < 3; i++)
						prof.CellProfiles[n].Veldata[k - c.KL + 1][i] = m_values[m][i, k];
					// The angle always uses raw U and V whatever the horizontal choice; -90 folds
					// to 270.
					ang = (float)((Math.Atan2(values[0][m][k], values[1][m][k]) * 180.0) / Math.PI);
					prof.CellProfiles[n].Veldata[k - c.KL + 1][3] = ang < 0 ? ang + 360 : ang;
				}
			}

			// Ramp limits follow the data only when the ramp is on automatic.
			if (prof.ColorRamp.IsAuto)
				prof.ColorRamp.SetLimits(0, m_max);
		}

		/// <summary>
		/// Variant taking one [3, KC] array per cell, indexed directly by cell; null entries leave
		/// that cell's m_values null and Veldata is not touched.
		/// </summary>
		public void BuildVector(float[][,] values, ChartProfile prof, List<Cell> cells)
		{
			double temp;

			m_values = new float[cells.Count][,];
			m_max = 0;
			for (int n = 0; n < cells.Count; n++)
			{
				Cell c = cells[n];

				if (values[n] != null)
				{
					m_values[n] = new float[3, m_model.Grid.KC];
					for (int k = c.KL - 1; k < m_model.Grid.KC; k++)
					{
						temp = 0;
						if (prof.LPOpt == 2)
						{
							m_values[n][1, k] = values[n][0, k];
							temp += values[n][0, k] * values[n][0, k];
						}
						else
						{
							m_values[n][1, k] = values[n][1, k];
							temp += values[n][1, k] * values[n][1, k];
						}
						m_values[n][2, k] = values[n][2, k];
						temp += values[n][2, k] * values[n][2, k];
						temp = Math.Sqrt(temp);
						m_values[n][0, k] = (float)temp;
						if (m_max < temp)
							m_max = (float)temp;
					}
				}
			}
			// Unlike the other overload, limits are set whether or not the ramp is automatic.
			prof.ColorRamp.SetLimits(0, m_max);
		}

		public void Draw(System.Drawing.Graphics g, ChartProfile prof)
		{
			EFDC_Layer layer = prof.ViewLayer as EFDC_Layer;
			if (layer == null)
				return;
			if (!layer.IsVisible)
				return;

			Color color = this.LineStyle.Color;
			// The ramp is used only with at least two colours and UseRamp on prof's own velocity
			// profile.
			bool useramp = prof.ColorRamp != null && prof.ColorRamp.Count > 1 && prof.VelProfile.UseRamp;
			if (useramp)
				color = prof.ColorRamp.Interpolate(0, false);
			if (this.Type == 0)
			{
				// Negative skips are clamped so the loop stride stays at least 1.
				if (m_skip_i < 0)
					m_skip_i = 0;
				if (m_skip_j < 0)
					m_skip_j = 0;
				DataPoint pt;
				float u, v, w;
				int cnt = 0;
				int kL = 0;

				// cnt takes the same stride but advances only for profiles that pass the
				// visibility check, matching BuildVector's visible-cell numbering.
				for (int n = 0; n < prof.CellProfiles.Count; n += m_skip_i + 1)
				{
					if (!prof.CellProfiles[n].visible || prof.CellProfiles[n].cell == null)
						continue;
					// Rectangle i stands for 0-based layer kL + i; with KL=3, rect 0 reads layer
					// 2.
					kL = prof.CellProfiles[n].cell.KL - 1;
					for (int i = 0; i < prof.CellProfiles[n].rects.Count; i += m_skip_j + 1)
					{
						if (prof.IsInside(prof.CellProfiles[n].rects[i]))
						{
							pt = new DataPoint(prof.CellProfiles[n].rects[i].Left + prof.CellProfiles[n].rects[i].Width / 2.0
								, prof.CellProfiles[n].rects[i].Top + prof.CellProfiles[n].rects[i].Height / 2.0);
							prof.Tranform(prof.CellProfiles[n].rects[i]);
							if (!m_vel_map && m_values != null && cnt < m_values.Length)
							{
								// Row 0 (speed) picks the ramp colour; the vertical value is
								// negated because screen Y grows downward, so upward flow draws
								// upward.
								u = this.m_values[cnt][0, kL + i];
								v = this.m_values[cnt][1, kL + i];
								w = -(this.m_values[cnt][2, kL + i]);
								if (useramp)
									color = prof.ColorRamp.Interpolate(u, false);
								else
									color = this.LineStyle.Color;

								// A layer whose horizontal value is zero draws no arrow, whatever
								// its vertical value.
								if (v != 0)
								{
									float length = (float)m_scale;

									if (prof.isReverseDir)
									{
										v *= -1;
									}
									// Vertical exaggeration scales only the vertical part, so it
									// tilts arrows as well as stretching them.
									w *= prof.VerExaggeration;

									PointF pp = prof.Tranform(pt);
									// Fixed length keeps only direction: v=3, w=4, scale 96 gives
									// deltas 57.6 and 76.8; otherwise the deltas are 288 and 384.
									if (isFixedLegth)
									{
										double theta = Math.Atan2(w, v);
										DrawVelocityVector(g, prof, color, pp.X, pp.Y, length * Math.Cos(theta), length * Math.Sin(theta));
									}
									else
										DrawVelocityVector(g, prof, color, pp.X, pp.Y, v *length, w * length);
								}
							}
						}
					}
					cnt += m_skip_i + 1;
				}
			}
		}

		/// <summary>
		/// Builds five points: tail, tip, one head barb, the other barb and the tip again. For
		/// delta (100,0) at (0,0) with defaults: tail (-50,0), tip (50,0), head base (25,0), barbs
		/// (25,-7.5) and (25,7.5), the barbs offset perpendicular to the arrow.
		/// </summary>
		public void DrawVelocityVector(System.Drawing.Graphics g, ChartProfile prof, Color color, double Xc, double Yc, double deltax, double deltay)
		{
			double xx, yy;
			PointF[] pts = new PointF[5];

			if (Double.IsNaN(deltax) || Double.IsNaN(deltay))
				return;

			yy = m_width * deltay;
			xx = m_width * deltax;
			
			pts[0] = new PointF((float)(Xc - m_position * deltax), (float)(Yc - m_position * deltay));
			pts[1] = new PointF((float)(pts[0].X + deltax), (float)(pts[0].Y + deltay));
			PointF pm = new PointF((float)(pts[1].X - m_head * deltax), (float)(pts[1].Y - m_head * deltay));
			pts[2] = new PointF((float)(pm.X + yy), (float)(pm.Y - xx));
			pts[3] = new PointF((float)(pm.X - yy), (float)(pm.Y + xx));
			pts[4] = pts[1];

			// Ramp mode fills and outlines the polygon in the ramp colour; otherwise a polyline in
			// LineStyle is drawn, with a fill added when FilledHead is set.
			if (prof.VelProfile.UseRamp)
			{
				using (SolidBrush brush = new SolidBrush(color))
					g.FillPolygon(brush, pts);
				using (Pen pen = new Pen(color))
					g.DrawPolygon(pen, pts);
			}
			else
			{
				g.DrawLines(this.LineStyle, pts);
				if (prof.VelProfile.FilledHead)
				{
					using (SolidBrush brush = new SolidBrush(this.LineStyle.Color))
						g.FillPolygon(brush, pts);
					g.DrawPolygon(this.LineStyle, pts);
				}
			}
		}

		/// <summary>
		/// Set the class variables with the properties from another velocity object
		/// </summary>
		/// <param name="velprf">Velocity Object to have its properties copied</param>
		public void Set_Properties(VelocityProfile velprf)
		{
			this.m_scale = velprf.Scale;
			this.m_head = velprf.HeadLength;
			this.m_width = velprf.HeadWidth;
			this.m_fill = velprf.FilledHead;
			this.m_useramp = velprf.UseRamp;
			this.m_vel_map = velprf.UseVelMap;
			this.m_vel_file = velprf.VelMapFile;
			this.m_vel_deltaX = velprf.VelDeltaX;
			this.m_vel_deltaY = velprf.VelDeltaY;
			this.m_position = velprf.Position;
			this.m_skip_i = velprf.SkipI;
			this.VerExaggeration = velprf.VerExaggeration;
			this.isReverseDir = velprf.isReverseDir;
		}

		/// <summary>
		/// Draws a line from pt1 to pt2 with a triangular head at pt2, sized by m_head and m_width
		/// as fractions of the line; m_fill chooses a filled or outlined head.
		/// </summary>
		public void DrawArrow(System.Drawing.Graphics g, PointF pt1, PointF pt2)
		{
			float dx = pt2.X - pt1.X;
			float dy = pt2.Y - pt1.Y;
			float width = this.m_width * dy;
			float head = this.m_width * dx;

			PointF pm = new PointF(pt2.X - this.m_head * dx, pt2.Y - this.m_head * dy);
			PointF[] pts = new PointF[3];
			pts[0] = pt2;
			pts[1] = new PointF(pm.X + width, pm.Y - head);
			pts[2] = new PointF(pm.X - width, pm.Y + head);
			
			g.DrawLine(this.LineStyle, pt1, pt2);
			if (m_fill)
			{
				g.FillPolygon(new SolidBrush(this.LineStyle.Color), pts);
				g.DrawPolygon(this.LineStyle, pts);
			}
			else
			{
				g.DrawLine(this.LineStyle, pts[0], pts[1]);
				g.DrawLine(this.LineStyle, pts[0], pts[2]);
				g.DrawLine(this.LineStyle, pts[1], pts[2]);
			}
		}
		
		/// <summary>
		/// Write the velocity profile settings to file, with optional Prefix.
		/// </summary>
		/// <param name="fo">File stream for writing</param>
		public void WriteIniFile(StreamWriter fo, string Prefix)
		{
			// A prefix gains a trailing dot, so "Vel" writes keys such as "Vel.Scale"; these keys
			// match those ReadIniFile reads.
			if (!String.IsNullOrEmpty(Prefix) && !Prefix.EndsWith("."))
				Prefix = Prefix + ".";
			fo.WriteLine(Prefix + "Scale = {0}", this.m_scale);
			fo.WriteLine(Prefix + "HeadLength = {0}", this.m_head);
			fo.WriteLine(Prefix + "FilledHead = {0}", this.m_fill);
			fo.WriteLine(Prefix + "HeadWidth = {0}", this.m_width);
			fo.WriteLine(Prefix + "UseRamp = {0}", this.m_useramp);
			fo.WriteLine(Prefix + "isFixedLegth = {0}", this.isFixedLegth);
			fo.WriteLine(Prefix + "UseVelMap = {0}", this.m_vel_map);
			fo.WriteLine(Prefix + "VelMapFile = {0}", this.m_vel_file);
			fo.WriteLine(Prefix + "VelDeltaX = {0}", this.m_vel_deltaX);
			fo.WriteLine(Prefix + "VelDeltaY = {0}", this.m_vel_deltaY);
			fo.WriteLine(Prefix + "Position = {0}", this.m_position);
			fo.WriteLine(Prefix + "SkipI = {0}", this.m_skip_i);
			fo.WriteLine(Prefix + "SkipJ = {0}", this.m_skip_j);
			fo.WriteLine(Prefix + "isReverseDir = {0}", this.isReverseDir);
			fo.WriteLine(Prefix + "VerExaggeration = {0}", this.VerExaggeration);
		}

		/// <summary>
		/// Read the velocity profile settings from Ini file.
		/// </summary>
		/// <param name="fi">File reading nodel object.</param>
		/// <param name="Section">Name of Ini file section containing the settings.</param>
		/// <param name="Prefix">Ini file key name prefix to indicate beginning of grouped information.</param>
		public void ReadIniFile(IniFile fi, string Section, string Prefix)
		{
			// The same prefix rule as WriteIniFile; each key is read with the current value passed
			// as its default.
			if (!String.IsNullOrEmpty(Prefix) && !Prefix.EndsWith("."))
				Prefix = Prefix + ".";
			this.m_scale = fi.ReadFloat(Section, Prefix + "Scale", this.m_scale);
			this.m_head = (float)fi.ReadFloat(Section, Prefix + "HeadLength", m_head);
			this.m_width = (float)fi.ReadFloat(Section, Prefix + "HeadWidth", m_width);
			this.m_fill = fi.ReadBoolean(Section, Prefix + "FilledHead", m_fill);
			this.m_useramp = fi.ReadBoolean(Section, Prefix + "UseRamp", m_useramp);
			this.isFixedLegth = fi.ReadBoolean(Section, Prefix + "isFixedLegth", this.isFixedLegth);
			this.m_vel_map = fi.ReadBoolean(Section, Prefix + "UseVelMap", m_vel_map);
			this.m_vel_file = fi.ReadString(Section, Prefix + "VelMapFile", m_vel_file);
			this.m_vel_deltaX = fi.ReadFloat(Section, Prefix + "VelDeltaX", this.VelDeltaX);
			this.m_vel_deltaY = fi.ReadFloat(Section, Prefix + "VelDeltaY", m_vel_deltaY);
			this.m_position = (float)fi.ReadFloat(Section, Prefix + "Position", m_position);
			this.m_skip_i = fi.ReadInteger(Section, Prefix + "SkipI", m_skip_i);
			this.m_skip_j = fi.ReadInteger(Section, Prefix + "SkipJ", m_skip_j);
			this.isReverseDir = fi.ReadBoolean(Section, Prefix + "isReverseDir", this.isReverseDir);
			this.VerExaggeration = (float)fi.ReadFloat(Section, Prefix + "VerExaggeration", this.VerExaggeration);
		}
	}
}
