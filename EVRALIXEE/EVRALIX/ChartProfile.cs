/*
 * Draws one vertical section of model results along a chain of grid cells onto an EFDCChart, and
 * also builds that chain. Get_RM, Get_RMIJ and LoadFromFileEEL fill CellProfiles with one entry
 * per crossed cell, each carrying its RM, model x/y and cell; the drawing code then reads each
 * entry's rects and the matching data values (data[j] colours rects[j]). Draw picks a path from
 * the view layer: filled or mask-line cells via DrawWC_Bed, or an LPT background with drifter
 * symbols and tracks, while DrawContour interpolates the data onto quads for EE_Contour and keeps
 * a ColorBar. Every screen position goes through Tranform, which needs the parent chart and its
 * axes, so a profile made by the parameterless constructor cannot draw until those are supplied.
 * Settings round-trip through WriteIniFile, ReadIniFile and ApplySetting, which also rebuild
 * ViewLayer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml.Linq;

using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using EVRALIX.EE;

using Point = System.Drawing.Point;

namespace EVRALIX
{
	/// <summary>
	/// Per-profile state is kept in plain fields shared by the drawing methods: ilayer, glayer and
	/// llayer are cached layer casts, m_bpnt/m_tpnt hold the data extent, and the Drifter lists
	/// collect every drawn drifter symbol.
	/// </summary>
	[Serializable]
	public class ChartProfile
	{
		#region Members
		/// <summary>
		/// Model handed to the parameterised constructor; GetLocation replaces it with the LPT
		/// layer's model and ReadIniFile with the loaded layer's model. DrawContour reads its Units
		/// to choose English labels, and SetIPMarkColor reads its LPT times.
		/// </summary>
		Model m_model;
		EFDCChart m_chart;
		/// <summary>
		/// Axes come from the parent chart's primary axes in the parameterised constructor. Every
		/// Tranform, IsInside and unit conversion reads them, so they must be set before any
		/// drawing or hit test; the parameterless constructor leaves both null.
		/// </summary>
		ChartAxis m_xAxis;
		ChartAxis m_yAxis;
		EFDC.Parameter.Parameter m_xvar;
		EFDC.Parameter.Parameter m_yvar;
		ColorRamp m_colorRamp;
		ColorRamp m_scolorRamp;
		DockStyle m_xdockStyle;
		DockStyle m_ydockStyle;
		/// <summary>
		/// Value range of the profile's data. The constructors set Vmin to Double.MaxValue and Vmax
		/// to Double.MinValue so that the first value passed to CheckValue(float[]) replaces both.
		/// </summary>
		public double m_vmin;
		public double m_vmax;
		/// <summary>
		/// Lower (m_bpnt) and upper (m_tpnt) corners of the coordinate extent seen by CheckValue;
		/// NaN in a coordinate means nothing has been added yet, which is the state SetRange
		/// restores.
		/// </summary>
		DataPoint m_bpnt;
		DataPoint m_tpnt;
		protected EE_Contour m_contour;
		protected ColorBar m_colorbar;
		/// <summary>
		/// One entry per crossed cell, in the order the builders add them. The CellProfiles
		/// property exposes this same list, so a caller that clears or adds through it changes what
		/// every drawing method iterates.
		/// </summary>
		List<CellProfile> m_cellProfiles;
		/// <summary>
		/// Rectangles passed to Add(RectangleD); they widen the extent, but the drawing methods
		/// read CellProfiles[i].rects rather than this list.
		/// </summary>
		List<RectangleD> m_rects;
		
		/// <summary>
		/// Screen rectangle set by SetBounds; Width and Height report it.
		/// </summary>
		RectangleF m_rect;
		bool m_AutoRamp;
		double m_xscale;
		double m_yscale;
		float m_dhd;
		int m_visible;
		bool m_grid;
		Pen m_linestyle;
		SymbolObject m_symbolStyle;
		/// <summary>
		/// Parallel lists: each symbol drawn by the drifter methods appends its screen position,
		/// size and drifter ID to all three, so one index refers to the same symbol in each. This
		/// class only appends to them.
		/// </summary>
		public List<PointF> DrifterViews;
		public List<float> DrifterSizes;
		public List<int> DrifterIDs;
		#endregion

		#region Properties
		public int Tag
		{
			get { return m_visible; }
			set { m_visible = value; }
		}
		public int ID;
		public string Title;
		public string Precision;
		/// <summary>
		/// Type 0 draws a cell only when its Depth exceeds the model's HOFF and allows the
		/// parameter ID 701 overlay; any other Type draws every cell and, with the grid shown, adds
		/// a line along the top edge of each cell's first rect.
		/// </summary>
		public int Type;
		public bool bAutoRamp;
		public EFDC.Parameter.Parameter vQuantity;
		public EFDCChart Parent
		{
			get { return m_chart; }
			set { m_chart = value; }
		}
		public List<CellProfile> CellProfiles
		{
			get { return m_cellProfiles; }
			set { m_cellProfiles = value; }
		}
		public ChartAxis XAxis
		{
			get { return m_xAxis; }
			set { m_xAxis = value; }
		}
		public ChartAxis YAxis
		{
			get { return m_yAxis; }
			set { m_yAxis = value; }
		}
		public bool ShowGrid
		{
			get { return m_grid; }
			set { m_grid = value; }
		}
		public Pen LineStyle
		{
			get { return m_linestyle; }
			set { m_linestyle = value; }
		}
		public float ThickFactor;
		public int nLayers;
		public float HDRY;
		public bool IsInterpolated;
		public string Info;
		/// <summary>
		/// Created by the parameterised constructor; Draw runs it over the cells only for Type 0
		/// with parameter ID 701, and WriteIniFile/ReadIniFile store its settings under the same
		/// condition.
		/// </summary>
		public VelocityProfile VelProfile;
		/// <summary>
		/// Held as object so it can be an EFDC_Layer or one of the layer subclasses used here
		/// (MaskLayer, LPTLayer, CompositeLayer, EE_Surface_Oil). Its run-time type and its
		/// parameter ID decide which drawing path is taken, and several methods cast it without
		/// checking.
		/// </summary>
		public object ViewLayer;

		/// <summary>
		/// Reports 0 while the view layer is a hidden EFDC_Layer, so a hidden profile reports no
		/// size; otherwise the width of the bounds set by SetBounds.
		/// </summary>
		public float Width
		{
			get
			{
				if ((ViewLayer is EFDC_Layer) && !((EFDC_Layer)ViewLayer).IsVisible)
					return 0;

				return m_rect.Width;
			}
		}
		/// <summary>
		/// Same rule as Width: 0 while the layer is a hidden EFDC_Layer.
		/// </summary>
		public float Height
		{
			get
			{
				if ((ViewLayer is EFDC_Layer) && !((EFDC_Layer)ViewLayer).IsVisible)
					return 0;

				return m_rect.Height;
			}
		}
		public DockStyle XDockType
		{
			get { return m_xdockStyle; }
			set { m_xdockStyle = value; }
		}
		public DockStyle YDockType
		{
			get { return m_ydockStyle; }
			set { m_ydockStyle = value; }
		}
		/// <summary>
		/// Drape line points in model x/y: Get_RM fills it from the first polyline of the drape
		/// file, LoadFromFileEEL from each accepted row's x and y, and GetCellProfiles hands the
		/// same list to every profile.
		/// </summary>
		public List<DataPoint> Drapedata;
		/// <summary>
		/// Domain outline in model coordinates, drawn by DrawBGLPT; a point whose X and Y are both
		/// -999 ends one polyline and starts the next.
		/// </summary>
		public List<DataPoint> OutLine;
		public bool isSingleColor;
		public bool isReverseDir; // direction of value
		public float VerExaggeration;
		public Color Color;
		/// <summary>
		/// Cached casts of ViewLayer. Each drawing entry point re-reads ilayer from ViewLayer only
		/// when ViewLayer is an EFDC_Layer, so otherwise the value from an earlier call stays;
		/// glayer is set when a mask layer is drawn or read, llayer by DrawDrifters2DV and
		/// ReadIniFile.
		/// </summary>
		MaskLayer glayer;
		LPTLayer llayer; 
		EFDC_Layer ilayer;
		public int SeriesIdx; // used for Data coloring in 3D
		public bool isBitmap;
		public bool IsShowContour;
		/// <summary>
		/// IJin and LPOpt default to 1 and are copied from the parent chart. LPOpt 0 makes Get_RM
		/// follow a drape line file; LPOpt 2 walks a grid row and measures along X and DX, LPOpt 1
		/// walks a column along Y and DY, and the mask drawing switches between west/U and south/V
		/// values the same way.
		/// </summary>
		public int IJin;
		public int LPOpt;
		/// <summary>
		/// Copied from the LPT layer in DrawDrifters2DV; symbol and track drawing do nothing while
		/// it is 0 or less, and it indexes the model's LPT times.
		/// </summary>
		public int TimeIdx;

		/// <summary>
		/// These read the extent held in m_bpnt/m_tpnt, which stays NaN until Add, CheckValue or
		/// ReadIniFile supplies values.
		/// </summary>
		public double Xmin { get { return m_bpnt.X; } }
		public double Xmax { get { return m_tpnt.X; } }
		public double Ymin { get { return m_bpnt.Y; } }
		public double Ymax { get { return m_tpnt.Y; } }
		public double Vmin
		{
			get { return m_vmin; }
			set { m_vmin = value; }
		}
		public double Vmax
		{
			get { return m_vmax; }
			set { m_vmax = value; }
		}
		public ColorRamp ColorRamp
		{
			get { return m_colorRamp; }
			set { m_colorRamp = value; }
		}
		/// <summary>
		/// Setting a non-null parameter also copies its unit system to the X axis and, when both
		/// unit arrays exist, copies slots 0 and 1, first filling an empty axis slot with a
		/// UnitDimensionless. The X axis must therefore exist before a non-null value is assigned.
		/// </summary>
		public EFDC.Parameter.Parameter XQuantity
		{
			get { return m_xvar; }
			set
			{
				m_xvar = value;
                if (m_xvar != null)
				{
					m_xAxis.UnitSystem = m_xvar.UnitSystem;
					if (m_xAxis.Units!=null && m_xvar.Units!=null)
					for (int i = 0; i < 2; i++)
					{
						if (m_xAxis.Units[i] == null)
							m_xAxis.Units[i] = new UnitDimensionless();

						if (m_xvar.Units[i] != null)
							m_xAxis.Units[i].GetUnits(m_xvar.Units[i]);
					}
                }
			}
		}
		
		/// <summary>
		/// Mirrors XQuantity for the Y axis: unit system plus unit slots 0 and 1, so m_yAxis must
		/// exist before a non-null value is assigned.
		/// </summary>
		public EFDC.Parameter.Parameter YQuantity
		{
			get { return m_yvar; }
			set
			{
				m_yvar = value;
                if (m_yvar != null)
				{
					m_yAxis.UnitSystem = m_yvar.UnitSystem;
					if (m_yAxis.Units !=null && m_yvar.Units != null)
					for (int i = 0; i < 2; i++)
					{
						if (m_yAxis.Units[i] == null)
							m_yAxis.Units[i] = new UnitDimensionless();

						if (m_yvar.Units[i] != null)
							m_yAxis.Units[i].GetUnits(m_yvar.Units[i]);
					}
				}
			}
		}
		#endregion
		
        /// <summary>
        /// Built on the first DrawContour call and given new cells on later calls.
        /// </summary>
        public EE_Contour Contour
        {
            get { return m_contour; }
            set { m_contour = value; }
        }
        /// <summary>
        /// Created or refreshed by DrawContour, which drops and rebuilds it once it has been
        /// disposed.
        /// </summary>
        public ColorBar ColorBar
        {
            get { return m_colorbar; }
        }

		#region Constructors
		/// <summary>
		/// Sets defaults only: no parent chart, axes, model or VelProfile, so Tranform and the
		/// drawing methods cannot run until those are supplied. ID is still 0 when the EFDC_Layer
		/// is created.
		/// </summary>
		public ChartProfile()
		{
			m_grid = true;
			LineStyle = new Pen(Color.Gray, 1);
			m_symbolStyle = new SymbolObject(SymbolStyle.FilledCircle, Color.Yellow);
			m_cellProfiles = new List<CellProfile>();
			m_rects = new List<RectangleD>();
			m_bpnt = new DataPoint(double.NaN, double.NaN);
			m_tpnt  = new DataPoint(double.NaN, double.NaN);
			m_colorRamp = new ColorRamp();
			ThickFactor = 1;
			nLayers = 1;
			VerExaggeration = 1;
			Color = Color.Gray;
			IJin = 1;
			LPOpt = 1;

			m_xscale = 1;
			m_xdockStyle = DockStyle.Bottom;
			m_ydockStyle = DockStyle.Left;
			m_scolorRamp = new ColorRamp();
			m_dhd = -999.0f;
			DrifterViews = new List<PointF>();
			DrifterSizes = new List<float>();
			DrifterIDs = new List<int>();

			m_vmin = Double.MaxValue;
			m_vmax = Double.MinValue;
			Title = "DrapeX";
			Precision = "PreDef";
			
			bAutoRamp = true;
			CellProfiles = new List<CellProfile>();
			ViewLayer = new EFDC_Layer(ID);
		    // Precision is derived from the new colour ramp when that ramp is automatic.
		    UpdateFormat();
		}
		/// <summary>
		/// Same defaults as the parameterless constructor, plus the chart, model and axes. LPOpt
		/// and IJin from a non-null parent replace the defaults of 1, and the view layer receives
		/// both this ID and the model.
		/// </summary>
		public ChartProfile(EFDCChart parent, int id, Model model)
		{
			m_grid = true;
			LineStyle = new Pen(Color.Gray, 1);
			m_symbolStyle = new SymbolObject(SymbolStyle.FilledCircle, Color.Yellow);
			m_cellProfiles = new List<CellProfile>();
			m_rects = new List<RectangleD> ();
			m_rect = new RectangleF();
			m_bpnt = new DataPoint(double.NaN, double.NaN);
			m_tpnt = new DataPoint(double.NaN, double.NaN);
			m_colorRamp = new ColorRamp();
			ThickFactor = 1;
			nLayers = 1;
			VerExaggeration = 1;
			Color = Color.Gray;
			IJin = 1;
			LPOpt = 1;

			m_xscale = 1;
			m_xdockStyle = DockStyle.Bottom;
			m_ydockStyle = DockStyle.Left;
			m_scolorRamp = new ColorRamp();
			m_dhd = -999.0f;
			DrifterViews = new List<PointF>();
			DrifterSizes = new List<float>();
			DrifterIDs = new List<int>();

			m_vmin = Double.MaxValue;
			m_vmax = Double.MinValue;
			Title = "DrapeX";
			Precision = "PreDef";

			bAutoRamp = true;
			ID = id;
			CellProfiles = new List<CellProfile>();
			ViewLayer = new EFDC_Layer(ID);
			m_model = model;
			((EFDC_Layer)ViewLayer).Model = model;
			m_chart = parent;
			if (parent != null)
			{
				LPOpt = parent.LPOpt;
				IJin = parent.IJin;
			}
			if (m_chart != null)
			{
				m_xAxis = m_chart.PrimaryXAxis();
				m_yAxis = m_chart.PrimaryYAxis();
			}
			// Created after the axes and LPOpt are in place; it receives this profile.
			VelProfile = new VelocityProfile(model, this);
		    UpdateFormat();
		}
        #endregion
        #region Drawing Methods
        /// <summary>
        /// Update auto color ramp in m_colorRamp
        /// </summary>
        public void SetAutoColorRange()
        {
            // Before any CheckValue(float[]) call Vmin is Double.MaxValue and Vmax is
            // Double.MinValue, and those values would reach the ramp unchanged, so call CheckValue
            // first.
            m_colorRamp.SetLimits(Vmin, Vmax);
        }
        public void SetBounds(float x1, float y1, float x2, float y2)
        {
            m_rect = Utilities.RectangleF(x1, y1, x2, y2);
        }

		/// <summary>
		/// Inclusive test against the axis ranges in axis units: with an X axis from 0 to 100, X =
		/// 100 is inside and X = 100.1 is not.
		/// </summary>
		public bool IsInside(DataPoint point)
		{
			if (point.X >= m_xAxis.MinVal && point.X <= m_xAxis.MaxVal && point.Y >= m_yAxis.MinVal && point.Y <= m_yAxis.MaxVal)
				return true;
			return false;
		}
        public bool IsInside(Point3D point)
        {
            if (point.X >= m_xAxis.MinVal && point.X <= m_xAxis.MaxVal && point.Y >= m_yAxis.MinVal && point.Y <= m_yAxis.MaxVal)
                return true;
            return false;
        }

		/// <summary>
		/// Overlap test, not containment: true when any part of the rectangle reaches into the axis
		/// window. A rectangle with Left -5 and Width 10 passes an X axis starting at 0 because its
		/// right edge is 5.
		/// </summary>
		public bool IsInside(RectangleD profile)
		{
			if (profile.Left + profile.Width >= m_xAxis.MinVal && profile.Left <= m_xAxis.MaxVal && profile.Top + profile.Height >= m_yAxis.MinVal && profile.Top <= m_yAxis.MaxVal)
				return true;
			return false;
		}

		/// <summary>
		/// Screen-space hit test over a list of model rectangles. lyr is the index of the first
		/// rectangle containing the point; when none does it ends at lrects.Count - 1, which is -1
		/// for an empty list, so check the return value before using lyr.
		/// </summary>
		public bool IsInside(List<RectangleD> lrects, PointF point, out int lyr)
		{
			lyr = -1;
			foreach (RectangleD profile in lrects)
			{
				lyr++;
				RectangleF mrec = Tranform(profile);
				if (point.X >= mrec.Left && point.X <= mrec.Right && point.Y >= mrec.Top && point.Y <= mrec.Bottom)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Works out a number of decimals from one tenth of an automatic ramp's range by reading
		/// the exponent of its scientific form. Range 0 to 5 gives interval 0.5, "5.00E-001",
		/// exponent -1, then 1, 2 and, being below one, 3, so Precision becomes "Preset:3". Range 0
		/// to 100 gives 10, a whole number, so "Preset:0". Range 0 to 1e-6 reaches 9 decimals, more
		/// than 6, so "InSci". A manual ramp leaves Precision unchanged.
		/// </summary>
		public void UpdateFormat()
		{
			if (ColorRamp.IsAuto)
			{
                decimal interval = (decimal)(ColorRamp.MaxValue - ColorRamp.MinValue) / 10;
				string numstr = interval.ToString("E3");
				numstr = interval.ToString("E2");
				int precstr = 0;
				// The exponent is the last four characters, sign included, such as "-001" or
				// "+001"; an interval of 12.5 yields +1 and so "Preset:2".
				if (numstr.Length > 4)
					int.TryParse(numstr.Substring(numstr.Length - 4), out precstr);

				if (interval == (int)interval)
					precstr = 0;
				else
				{
					if (precstr < 0) precstr = Math.Abs(precstr);
					precstr++;
					if (interval < decimal.One)
					{
						precstr++;
						if (precstr > 6)
							Precision = "InSci";
					}
				}
				if (interval>=decimal.One || (interval< decimal.One && precstr<=6))
					Precision = "Preset:" + precstr.ToString();
			}
			
		}

		/// <summary>
		/// Resets the extent to NaN so the next Add or CheckValue starts a new range instead of
		/// widening the old one.
		/// </summary>
		public void SetRange()
		{
			m_bpnt = new DataPoint(double.NaN, double.NaN);
			m_tpnt = new DataPoint(double.NaN, double.NaN);
		}

        /// <summary>
        /// Widens Vmin/Vmax over the array. A NaN entry loses every comparison and is skipped
        /// unless the current bound is itself NaN; an empty array changes nothing.
        /// </summary>
        public void CheckValue(float[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (double.IsNaN(m_vmin) || m_vmin > values[i]) m_vmin = values[i];
                if (double.IsNaN(m_vmax) || m_vmax < values[i]) m_vmax = values[i];
            }
        }
		/// <summary>
		/// Widens the extent to include one point; Y is stored as float, so Y values are rounded to
		/// float precision.
		/// </summary>
		public void CheckValue(double x, double y)
		{
			if (Double.IsNaN(m_bpnt.X) || m_bpnt.X > x) m_bpnt.X = x;
			if (Double.IsNaN(m_tpnt.X) || m_tpnt.X < x) m_tpnt.X = x;
			if (float.IsNaN(m_bpnt.Y) || m_bpnt.Y > y) m_bpnt.Y = (float)y;
			if (float.IsNaN(m_tpnt.Y) || m_tpnt.Y < y) m_tpnt.Y = (float)y;
		}

		/// <summary>
		/// Widens the extent by both X edges and both Y edges. Each edge is tested on its own, so
		/// negative sizes work too: Left 10 and Width -4 put both 10 and 6 into the X range.
		/// </summary>
		public void CheckValue(RectangleD mrec)
		{
			if (Double.IsNaN(m_bpnt.X) || m_bpnt.X > mrec.Left) m_bpnt.X = mrec.Left;
			if (Double.IsNaN(m_tpnt.X) || m_tpnt.X < mrec.Left) m_tpnt.X = mrec.Left;
			if (Double.IsNaN(m_bpnt.X) || m_bpnt.X > mrec.Left + mrec.Width) m_bpnt.X = mrec.Left + mrec.Width;
			if (Double.IsNaN(m_tpnt.X) || m_tpnt.X < mrec.Left + mrec.Width) m_tpnt.X = mrec.Left + mrec.Width;
			if (float.IsNaN(m_bpnt.Y) || m_bpnt.Y > mrec.Top) m_bpnt.Y = (float)mrec.Top;
			if (float.IsNaN(m_tpnt.Y) || m_tpnt.Y < mrec.Top) m_tpnt.Y = (float)mrec.Top;
			if (float.IsNaN(m_bpnt.Y) || m_bpnt.Y > mrec.Top + mrec.Height) m_bpnt.Y = (float)(mrec.Top + mrec.Height);
			if (float.IsNaN(m_tpnt.Y) || m_tpnt.Y < mrec.Top + mrec.Height) m_tpnt.Y = (float)(mrec.Top + mrec.Height);
		}
		
		/// <summary>
		/// Only widens the extent; the point itself is not kept.
		/// </summary>
		public void Add(double x, double y)
		{
			CheckValue(x, y);
		}
		
		public void Add(RectangleD mrec)
		{
			CheckValue(mrec);
			m_rects.Add(mrec);
		}

		/// <summary>
		/// Model-to-screen conversion through the parent chart with this profile's axes; unlike the
		/// rectangle overload it does not clamp the point to the axis window first.
		/// </summary>
		public PointF Tranform(DataPoint ptf)
		{
			return m_chart.ScreenCoords(m_xAxis, m_yAxis, ptf);
		}

		/// <summary>
		/// Converts a model rectangle to a screen rectangle. Both opposite corners are clamped to
		/// the axis window, converted, then sorted so left/top take the smaller screen values,
		/// while right and bottom end up holding width and height. Corners at screen (10, 80) and
		/// (40, 20) give X 10, Y 20, width 30, height 60, or 31 by 61 when isBitmap adds one pixel
		/// to each. If either corner fails IsInside, for example through NaN, the empty rectangle
		/// is returned.
		/// </summary>
		public RectangleF Tranform(RectangleD rec) 
		{
			RectangleF newrec = new RectangleF(); ;
			float left = 0;
			float top = 0;
			float right = 0; ;
			float bottom = 0;
			Point3D[] pnts = new Point3D[2];
		    PointF[] spnts = new PointF[2];
				pnts[0] = new Point3D();
				pnts[0].X = rec.Left;
				// Opposite corners: (Left, Top + Height) and (Left + Width, Top), each clamped
				// separately per axis.
				pnts[0].Y = (float)(rec.Top+rec.Height);
				if (pnts[0].X < m_xAxis.MinVal) pnts[0].X  = m_xAxis.MinVal;
				if (pnts[0].X > m_xAxis.MaxVal) pnts[0].X = m_xAxis.MaxVal;
				if (pnts[0].Y < m_yAxis.MinVal) pnts[0].Y = m_yAxis.MinVal;
				if (pnts[0].Y > m_yAxis.MaxVal) pnts[0].Y = m_yAxis.MaxVal;
				pnts[1] = new Point3D();
				pnts[1].X = rec.Left + rec.Width;
				pnts[1].Y = (float)(rec.Top);
				if (pnts[1].X < m_xAxis.MinVal) pnts[1].X = m_xAxis.MinVal;
				if (pnts[1].X > m_xAxis.MaxVal) pnts[1].X = m_xAxis.MaxVal;
				if (pnts[1].Y < m_yAxis.MinVal) pnts[1].Y = m_yAxis.MinVal;
				if (pnts[1].Y > m_yAxis.MaxVal) pnts[1].Y = m_yAxis.MaxVal;
				if (IsInside(pnts[0]) && IsInside(pnts[1]))
				{
					spnts[0] = m_chart.ScreenCoords(m_xAxis, m_yAxis, pnts[0]);
					spnts[1] = m_chart.ScreenCoords(m_xAxis, m_yAxis, pnts[1]);


					if (spnts[0].X < spnts[1].X)
					{
						left = spnts[0].X;
						right = spnts[1].X - spnts[0].X;
					}
					else
					{
						left = spnts[1].X;
						right = spnts[0].X - spnts[1].X;
					}
					if (spnts[0].Y < spnts[1].Y)
					{
						top = spnts[0].Y;
						bottom = spnts[1].Y - spnts[0].Y;
					}
					else
					{
						top = spnts[1].Y;
						bottom = spnts[0].Y - spnts[1].Y;
					}
                    int OffSet = isBitmap ? 1 : 0;
                    right = Math.Abs(right) + OffSet;
                    bottom = Math.Abs(bottom) + OffSet;
					newrec = new RectangleF(left, top, right, bottom);
				}

			return newrec;
		}


        // Track WC Drapx  
		public void DrawWC_Bed(Graphics g, RectangleF r)
		{
			int i, j, k = 0;
			
			List<RectangleF> rectangles = new List<RectangleF>();
			List<Color> colors = new List<Color>();
			Pen pen = new Pen(Color.Black, 1);
			Color color = Color.Blue;
            m_colorRamp = ColorRamp; // prevent from crashing

			bool IsHDRY = false;
			
            // If ViewLayer is not an EFDC_Layer, ilayer keeps what an earlier call stored and is
            // null only if none did.
            if (ViewLayer is EFDC_Layer)
                ilayer = (EFDC_Layer)ViewLayer;
			if (ilayer == null)
				return;

			// This local model shadows the field; for a composite layer the base layer's model
			// supplies HOFF.
			Model m_model = !(ilayer is CompositeLayer) ? ilayer.Model : ((CompositeLayer)ilayer).BaseLayer.Model;
			if (m_model == null)
				return;

                // A composite needs both its base and secondary models before anything is drawn.
                if (ilayer is CompositeLayer)
                {
                    if (((CompositeLayer)ilayer).BaseLayer.Model == null ||
                        ((CompositeLayer)ilayer).SecondaryLayer.Model == null)
                        return;
                }

			for (i = 0; i < CellProfiles.Count; i++)
			{
				if (CellProfiles[i].visible && CellProfiles[i].cell!=null)
				for (j = 0; j < CellProfiles[i].rects.Count; j++)
				{
					IsHDRY = false;
					// With Type 0 a cell is drawn only when Depth > HOFF: for HOFF 0.05 a cell
					// with Depth 0.03 is skipped. Other Types draw every cell.
					if (Type == 0)
					{
						if (CellProfiles[i].Depth > m_model.HOFF)
						IsHDRY = true;
					}
					else
						IsHDRY = true;
					if (IsHDRY && IsInside(CellProfiles[i].rects[j]))
					{
						RectangleF rec = Tranform(CellProfiles[i].rects[j]);
						// A GridMask parameter draws lines only, no fill.
						if (ilayer.Parameter.ID == Parameters.GridMask)
						{
							if (ilayer is MaskLayer)
								glayer = (MaskLayer)ilayer;
							// Returning here ends the whole draw, not just this cell, when the
							// layer is not a mask layer and none was cached.
							if (glayer == null)
								return;
						
							Cell cell = CellProfiles[i].cell;
								Brush brush = new SolidBrush(glayer.LineStyle.Color);
								// LPOpt 2 uses the west face and the U block values, LPOpt 1 the
								// south face and the V values; every line lies on the rect's left
								// edge.
								if (LPOpt == 2)
								{
									if (cell.MaskedWest)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height));
										g.DrawLine(glayer.LineStyle, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}
									// The last rect gets a line of length BLDRAFTU from Top +
									// Height toward Top, and the first rect one of length BLSILLU
									// from Top. With Top 2, Height 1 and BLDRAFTU 0.4 the line
									// runs from 3 to 2.6 in axis units.
									if (j == CellProfiles[i].rects.Count - 1 && cell.BLDRAFTU != 0)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height - cell.BLDRAFTU));
										g.DrawLine(glayer.BlockLine, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}
									if (j == 0 && cell.BLSILLU != 0)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + cell.BLSILLU));
										g.DrawLine(glayer.BlockLine, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}

								}
								if (LPOpt == 1)
								{
									if (cell.MaskedSouth)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height));
										g.DrawLine(glayer.LineStyle, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}
									if (j == CellProfiles[i].rects.Count - 1 && cell.BLDRAFTV != 0)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + CellProfiles[i].rects[j].Height - cell.BLDRAFTV));
										g.DrawLine(glayer.BlockLine, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}
									if (j == 0 && cell.BLSILLV != 0)
									{
										PointF p1 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top));
										PointF p2 = Tranform(new DataPoint(CellProfiles[i].rects[j].Left, CellProfiles[i].rects[j].Top + cell.BLSILLV));
										g.DrawLine(glayer.BlockLine, new PointF(p1.X, p1.Y), new PointF(p2.X, p2.Y));
									}
								}

						
						}
						else
						{
								// With Type 0 the fill is skipped for Salinity and, when
								// VelProfile and the parameter exist, for parameter ID 701; the &&
								// binds both alternatives to Type 0, so other Types always fill.
								if (!(Type == 0 && ((VelProfile != null && ilayer.Parameter != null && (int)ilayer.Parameter.ID == 701) || ilayer.Parameter.ID == Parameters.Salinity)))
								{
									// data[j] is the value of rects[j]; a rect without a matching
									// value gets an outline instead of a fill.
									if (CellProfiles[i].data != null && CellProfiles[i].data.Length > 0 && j < CellProfiles[i].data.Length)
									{
										// isSingleColor paints every rect with the Color field
										// instead of the ramp.
										if (isSingleColor)
											color = Color;
										else
										color = m_colorRamp.Interpolate(CellProfiles[i].data[j]);

										g.FillRectangle(new SolidBrush(color), rec);
									}
									else
									{
										color = Color.Transparent;
										// Outline in whole pixels, one pixel taller than the rect.
										g.DrawRectangle(this.LineStyle, (int)rec.X, (int)rec.Y, (int)rec.Width, (int)rec.Height + 1);
									}
								}
								if (ShowGrid)
								{
									g.DrawRectangle(this.LineStyle, rec.X, rec.Y, rec.Width, rec.Height);
									// For Types other than 0 the first rect also gets a line along
									// its top screen edge.
									if (j == 0 && Type != 0)
										g.DrawLine(this.LineStyle, new PointF(rec.Left, rec.Top), new PointF(rec.Right, rec.Top));
								}	
								k++;
						}
					}
				}
			}
			
		}
		/// <summary>
		/// Background for an LPT view: every eligible rect is filled with the LPT layer's BGColor,
		/// grid lines follow the same rules as DrawWC_Bed, and the domain outline is drawn last.
		/// ilayer is cast to LPTLayer without a check, so this must only run when the view layer is
		/// one; Draw calls it for parameter ID 1601.
		/// </summary>
		public void DrawBGLPT(Graphics g, RectangleF r)
		{
			if (ViewLayer is EFDC_Layer)
				ilayer = (EFDC_Layer)ViewLayer;
			Color color;
			for (int i = 0; i < CellProfiles.Count; i++)
			{
				if (CellProfiles[i].visible && CellProfiles[i].cell != null )
					for (int j = 0; j < CellProfiles[i].rects.Count; j++)
					{
						bool IsHDRY = false;
						if (Type == 0)
						{
							if (CellProfiles[i].Depth > ilayer.Model.HOFF)
							IsHDRY = true;
						}
						else
							IsHDRY = true;
						if (IsHDRY && IsInside(CellProfiles[i].rects[j]))
						{
						RectangleF rec = Tranform(CellProfiles[i].rects[j]);
						if (!(Type == 0 && ((VelProfile != null && ilayer.Parameter != null && (int)ilayer.Parameter.ID == 701) || ilayer.Parameter.ID == Parameters.Salinity)))
						{
							color = ((LPTLayer)ilayer).BGColor;
							g.FillRectangle(new SolidBrush(color), rec);
					
						}
						if (ShowGrid)
						{
							g.DrawRectangle(this.LineStyle, rec.X, rec.Y, rec.Width, rec.Height);
							if (j == 0 && Type != 0)
								g.DrawLine(this.LineStyle, new PointF(rec.Left, rec.Top), new PointF(rec.Right, rec.Top));
						}
					}
					}
			}
			// OutLine is split at the -999 markers: A, B, (-999, -999), C, D draws A-B and C-D as
			// two separate polylines, and the tail after the last marker is drawn after the loop.
			if (((LPTLayer)ilayer).IsDomain_Outline && OutLine != null)
			{
 				List<PointF> s = new List<PointF>();
				for (int i = 0; i < OutLine.Count; i++)
				{
					DataPoint point = OutLine[i];
					if (point.X == -999 && point.Y == -999)
					{
						if (s.Count > 0)
							g.DrawLines(((LPTLayer)ilayer).DomainOutLine, s.ToArray());
						s = new List<PointF>();
					}
					else
						s.Add(Tranform(point));
				}
				if (s.Count > 0)
					g.DrawLines(((LPTLayer)ilayer).DomainOutLine, s.ToArray());
			}
		}
		// Final Drape in Profile
		public void Draw(Graphics g, RectangleF r)
		{
			try
			{
				if (ViewLayer is EFDC_Layer)
					ilayer = (EFDC_Layer)ViewLayer;
				if (CellProfiles.Count > 0)
				{
					SetBounds(r.Left - m_chart.LeftAxis.Width, r.Bottom - m_chart.BottomAxis.Height, r.Left - m_chart.LeftAxis.Width, r.Top - m_chart.TopAxis.Height);
					if ((int)ilayer.Parameter.ID == 1601)
					{
						DrawBGLPT(g, r);
						DrawDrifters2DV(g);
					}
					else
					{
						DrawWC_Bed(g, r);
						if (Type == 0 && VelProfile != null && ilayer != null && ilayer.Parameter != null && (int)ilayer.Parameter.ID == 701)
						{
							VelProfile.Draw(g, this);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		#region Contour
		/// <summary>
		/// Inverse squared-distance weighting over the first Num references. Two references at
		/// squared distances 1 and 4 with values 10 and 20 give (10 + 5) / (1 + 0.25) = 12. A
		/// reference at the target itself is skipped rather than returned; if all are, both sums
		/// stay 0 and the result is NaN.
		/// </summary>
		private double IDWInterpolation(double XPos, double YPos, double[] XRef, double[] YRef, double[] ValueAtRef, int Num)
		{
			double Num_Value = 0, Denom_Value = 0, Sub_Value;

			for (int i=0; i<Num; i++)
			{
				Sub_Value = Math.Pow(XPos - XRef[i], 2) + Math.Pow(YPos - YRef[i], 2);
				if (Sub_Value != 0)
				{
					Num_Value += ValueAtRef[i] / Sub_Value;
					Denom_Value += 1 / Sub_Value;
				}
			}

			return Num_Value / Denom_Value;
		}

		/// <summary>
		/// Builds quadrilateral cells for EE_Contour from the profile data. It gathers the bottom
		/// (Elev) and top (Elev + Depth) of every visible profile as shared break elevations, cuts
		/// each profile's column into slices at those breaks, gives each slice corner a value from
		/// the data of neighbouring rects whose vertical edge it lies on, and converts the corners
		/// to screen coordinates.
		/// </summary>
		private void CreateContour()
		{
			List<float> Elevs = new List<float>();
            Dictionary<int, List<DataPoint>> Points;
			double left, bottom, right, top;
			double[] Xs, Ys, Values;
			int StartIndex, EndIndex;
			List<Cell> cells;
            for (int i = 0; i < CellProfiles.Count; i++)
				if (CellProfiles[i].visible)
				{
					Elevs.Add(CellProfiles[i].Elev);
					Elevs.Add(CellProfiles[i].Elev + CellProfiles[i].Depth);
				}

            if (Elevs.Count == 0) return;

			// Sorted, then thinned: a value that isClose judges within 0.1 of the last kept one is
			// removed, and i-- re-tests the next value against that same kept one, so 1.00, 1.05,
			// 1.09, 2.00 becomes 1.00, 2.00.
			Elevs = Elevs.Distinct().OrderBy(x => x).ToList();

			for (int i = 1; i < Elevs.Count; i++)
				if (CommonLib.isClose(Elevs[i], Elevs[i - 1], 0.1))
				{
					Elevs.RemoveAt(i);
					i--;
				}

			Points = new Dictionary<int, List<DataPoint>>();

			for (int i = 0; i < CellProfiles.Count - 1; i++)
			{
				List<DataPoint> points = new List<DataPoint>();
				if (CellProfiles[i].visible && CellProfiles[i].cell!=null && CellProfiles[i].rects.Count > 0)
				{
					left = CellProfiles[i].rects[0].Left;
					right = CellProfiles[i].rects[0].Left + CellProfiles[i].rects[0].Width;
					bottom = CellProfiles[i].Elev;
					top = CellProfiles[i].Elev + CellProfiles[i].Depth;

					points.Add(new DataPoint(left, bottom, 0));
					points.Add(new DataPoint(right, bottom, 0));

					// Walks the sorted breaks upward. Breaks inside (bottom, top) add a left/right
					// pair; the first break at or above top adds the top pair and stops. With
					// bottom 0, top 3 and breaks 0, 1, 2, 3, 5 the column holds pairs at 0, 1, 2
					// and 3, eight points in all. The else belongs to the inner if.
					for (int j = 0; j < Elevs.Count; j++)
					{
						if (Elevs[j] > bottom)
						if (Elevs[j] < top)
						{
							points.Add(new DataPoint(left, Elevs[j], 0));
							points.Add(new DataPoint(right, Elevs[j], 0));
							// Moving bottom up keeps each added pair above the previous one.
							bottom = Elevs[j];
						}
						else
						{
							points.Add(new DataPoint(left, top, 0));
							points.Add(new DataPoint(right, top, 0));
							break;
						}
					}

					Points.Add(i, points);
				}
			}

			Xs = new double[4]; Ys = new double[4]; Values = new double[4];
			StartIndex = 0;
			EndIndex = 0;

			for (int i = 0; i < Points.Count; i++)
			{
                var item = Points.ElementAt(i);
                int index = item.Key;
                List<DataPoint> points = item.Value;
                // Neighbour window for sampling: the first profile uses itself and the next, the
                // last uses the previous one and itself, and any other index n uses n - 1 to n +
                // 1.
                if (index == 0)
				{
					StartIndex = 0;
					EndIndex = 1;
				}
				else if (index == CellProfiles.Count - 1)
				{
					StartIndex = CellProfiles.Count - 2;
					EndIndex = CellProfiles.Count - 1;
				}
				else
				{
					StartIndex = index - 1;
					EndIndex = index + 1;
				}

				int DataPointsUsed = 0;
				double SumValue = 0;
				foreach (DataPoint point in points)
				{
					DataPointsUsed = 0;
					SumValue = 0;
					// Collects up to four rect values whose edge holds the point; the arrays have
					// four slots, so both loops stop at four.
					for (int j = StartIndex; j <= EndIndex; j++)
					{
						if (CellProfiles[j].visible)
						for (int k = 0; k < CellProfiles[j].rects.Count; k++)
						{
							if (IsPointinLineSegment(CellProfiles[j].rects[k], point))
							if (CellProfiles[j].data!=null)
							{
								Xs[DataPointsUsed] = (CellProfiles[j].rects[k].Left + CellProfiles[j].rects[k].Width) / 2;
								Ys[DataPointsUsed] = (CellProfiles[j].rects[k].Left + CellProfiles[j].rects[k].Height) / 2;
								Values[DataPointsUsed] = CellProfiles[j].data[k];
								DataPointsUsed++;
								SumValue += CellProfiles[j].data[k];
								if (DataPointsUsed == 4)
									break;
							}
						}

						if (DataPointsUsed == 4)
							break;
					}

					if (DataPointsUsed > 0)
						point.Z = (float)(SumValue / DataPointsUsed);
					else
						point.Z = 0;

					// Final value: none found gives 0, one gives that value, several go through
					// IDWInterpolation.
					if (DataPointsUsed == 1)
						point.Z = (float)Values[0];
					else if (DataPointsUsed > 1)
						point.Z = (float)IDWInterpolation(point.X, point.Y, Xs, Ys, Values, DataPointsUsed);
				}
			}

			cells = new List<Cell>();
			cells.Clear();
			int cid = 0;
			for (int i= 0; i < Points.Count; i++)
			{
                var item = Points.ElementAt(i);
                int index = item.Key;
                List<DataPoint> points = item.Value;
                // Each step of two takes a lower pair and the pair above it as one quad:
                // left-lower to slot 0, left-upper to 1, right-upper to 2, right-lower to 3,
                // walking around the quad. Eight points make three quads, and cid numbers the
                // quads across all columns.
                for (int j = 0; j < points.Count - 3; j += 2)
				{
					Cell cell = new Cell(null, cid, CellProfiles[index].cell.Col, CellProfiles[index].cell.Row, 0);
					SetDataPointtoCell(points[j + 0], ref cell, 0);
					SetDataPointtoCell(points[j + 1], ref cell, 3);
					SetDataPointtoCell(points[j + 2], ref cell, 1);
					SetDataPointtoCell(points[j + 3], ref cell, 2);
					cells.Add(cell);
					cid++;
				}
			}
		    // The contour object is created once with the ramp current at that time; later calls
		    // pass only the new cells.
		    if (m_contour == null)
                m_contour = new EE_Contour(cells, ColorRamp, false); 
            else
			m_contour.UpdateCells(cells);
		}
        
		/// <summary>
		/// Rebuilds the contour cells on every call, then draws either the filled contour alone or
		/// the normal cell drawing with contour lines over it, recording which in isFill.
		/// Afterwards the colour bar is created on first use or refreshed from the contour's ramp,
		/// label format and increment. ilayer must have a Parameter, since the title and units are
		/// read from it.
		/// </summary>
		public void DrawContour(Graphics g, RectangleF r)
		{
			int isFill = 0;
            if (ViewLayer is EFDC_Layer)
                ilayer = (EFDC_Layer)ViewLayer;
			CreateContour();
			SetBounds(r.Left - m_chart.LeftAxis.Width, r.Bottom - m_chart.BottomAxis.Height, r.Left - m_chart.LeftAxis.Width, r.Top - m_chart.TopAxis.Height);
			if (m_contour.FillColor)
			{
				m_contour.Draw(g);
				isFill = 1;
			}
			else
			{
				Draw(g, r);
				m_contour.Draw(g);

			}
            // A disposed colour bar is discarded so the next step builds a new one.
            if (m_colorbar != null && m_colorbar.IsDisposed)
                m_colorbar = null;
            bool isEnglish = false;
            if (m_model!=null && m_model.Units == UnitSystem.English)
                isEnglish = true;
            // Colour bar title: Title followed by the unit prefix of the parameter's display
            // units, when present.
            string S= Title + (ilayer.Parameter.DisplayUnits != null ? ilayer.Parameter.DisplayUnits.AsPrefix() : "");
            if (m_colorbar == null)
            {
                m_colorbar = new ColorBar(Parent, isEnglish, m_contour.ColorRamp, S, ilayer.Parameter.DisplayUnits, m_contour.LabelFormat, isFill, m_contour.MinorInc);
                m_colorbar.LocateAnchor();
            }
            else
            {
                // An existing bar is only refreshed when the contour has more than one level.
                if (m_contour.Levels != null && m_contour.Levels.Count() > 1)
                    m_colorbar.UpdateValues(isEnglish, m_contour.ColorRamp, S, ilayer.Parameter.DisplayUnits, m_contour.LabelFormat, isFill, m_contour.MinorInc);
            }
		}

		/// <summary>
		/// True when the point's X lies within 0.01 of the rect's left or right edge and its Y lies
		/// between Top and Top + Height, where the product of the two differences is at most 0 (or
		/// up to 0.001). Top 2, Height 3 and Y 4 give (2 - 4)(5 - 4) = -2, accepted; Y 6 gives 4,
		/// rejected.
		/// </summary>
		private bool IsPointinLineSegment(RectangleD a, DataPoint b)
		{
			bool mflag = false;
			if (CommonLib.isClose(b.X, a.Left, 0.01) || CommonLib.isClose(b.X, a.Left + a.Width, 0.01))

				if ((a.Top - b.Y) * (a.Top + a.Height - b.Y) <= 0.001)
					mflag = true;
			return mflag;
		}

		/// <summary>
		/// Projected point to Cell
		/// </summary>
		private void SetDataPointtoCell(DataPoint point, ref Cell cell, int i)
		{
			DataPoint Transformpnt = new DataPoint();
            Transformpnt.X = point.X;
            Transformpnt.Y = point.Y;
				Transformpnt.X = point.X;
				Transformpnt.Y = point.Y;
			Transformpnt.X = m_xAxis.ModelUnits != null && m_xAxis.DisplayUnits != null ? m_xAxis.ModelUnits.ConvertTo(point.X, m_xAxis.DisplayUnits) : point.X;
			Transformpnt.Y = (float)(m_yAxis.ModelUnits != null && m_yAxis.DisplayUnits != null ? m_yAxis.ModelUnits.ConvertTo(point.Y, m_yAxis.DisplayUnits) : point.Y);
            PointF pt = m_chart.ScreenCoords(m_xAxis, m_yAxis, Transformpnt);
			cell.X[i] = pt.X;
			cell.Y[i] = pt.Y;
			cell.Z[i] = point.Z;
		}

		#endregion

		#region Drifters 2DV
        /// <summary>
        /// Draws 2DV drifters on an LPT view, group by group. With ShowIP, initial positions are
        /// drawn first for every group; then each group's current symbols and tracks. Group numbers
        /// start at 1 and group i uses DrifterGroup[i - 1]; only drifters flagged is2DV are drawn.
        /// A hidden LPT layer or a missing drifter list draws nothing.
        /// </summary>
        public void DrawDrifters2DV(Graphics grf)
        {
            if (ViewLayer is LPTLayer && !((LPTLayer)ViewLayer).IsVisible)
                return;
            
            SymbolObject symbol = new SymbolObject();
            SymbolObject symbIC = new SymbolObject();
            if (ViewLayer is LPTLayer)
                llayer = (LPTLayer)ViewLayer;

            List<DrifterPosition> tmpDrifters = null;
            if (llayer == null)
                return;

            // The first loop copies each group's settings into this scratch group with Get; the
            // second loop replaces dgroup with the layer's own group object, so the ShowTrack
            // value set there stays on the layer's group.
            EEDrifterGroup dgroup = new EEDrifterGroup(llayer.Model, 0);
            List<DrifterPosition> Drifters = llayer.Drifters;
            if (Drifters == null)
                return;

            TimeIdx = llayer.TimeIdx;
            if (llayer.ShowIP)
            for (int i = 1; i <= llayer.DrifterGroup.Count; i++)
            {
                    tmpDrifters = Drifters.Where(s => s.Group == i && s.is2DV).ToList();
                dgroup.Get(llayer.DrifterGroup[i - 1]);

                symbIC = dgroup.SymbolIC;
                this.DrawDriftersSymbolsIC(grf, dgroup, tmpDrifters, symbIC);
            }

                for (int i = 1; i <= llayer.DrifterGroup.Count; i++)
            {
                    tmpDrifters = Drifters.Where(s => s.Group == i && s.is2DV).ToList();
                    dgroup = llayer.DrifterGroup[i - 1];
                // A track is hidden when its pen has width 0, a custom dash style or a transparent
                // colour.
                if (dgroup.DrifterTrace.Width == 0.0f || dgroup.DrifterTrace.DashStyle == DashStyle.Custom || dgroup.DrifterTrace.Color == Color.Transparent)
                        dgroup.ShowTrack = false;
                else
                    dgroup.ShowTrack = true;

                symbol.GetProperties(dgroup.Symbol);

                    if (llayer.UseTimeRelease)
                {
                    double beginTime = (float)dgroup.DayStart;
                    double endTime = (float)dgroup.DayEnd;
                    if (endTime == float.MinValue) endTime = double.NaN;
                    // With time release, the profile ramp and the layer ramp both get the current
                    // Vmin/Vmax limits.
                    SetAutoColorRange();
                        llayer.ColorRamp.SetLimits(Vmin, Vmax);
                }

                this.DrawDriftersSymbols(grf, dgroup, tmpDrifters, symbol);
                this.DrawDriftersTracks(grf, dgroup, tmpDrifters);
            }
        }

        /// <summary>
        /// Finds the CellProfile whose cell ID equals drifter.L[i], converts the drifter's position
        /// at step i to screen coordinates and colours the symbol by the layer's LayerOption. idx
        /// counts only profiles that have a cell, ending at the match's index among them, and
        /// indexes the per-step BotElv and Depth arrays. dPos stays at (0, 0) when no profile
        /// matches.
        /// </summary>
        private void GetLocation(SymbolObject symbol, DrifterPosition drifter, int i, out PointF dPos)
        {
            int colorIdx;
            float Value = 0;
            double xpos = 0;
            CellProfile cProfile = null;
            int idx = -1;
            // m_model is replaced by the LPT layer's model; the LayerOption branches read its grid
            // and LPT times.
            m_model = llayer.Model;
            foreach (CellProfile profile in CellProfiles)
            {
            if (profile.cell != null)
                idx++;
                if (profile.cell != null && drifter.L[i] == profile.cell.ID)
                {
                    cProfile = profile;
                    break;
                }
            }

            dPos = new PointF();
            if (cProfile == null)
                return;

            // Distance along the section: the profile's RM minus half the cell size plus the
            // drifter's offset from the cell's X[0] (LPOpt 2) or Y[0] (LPOpt 1). RM 500, DX 100,
            // drifter X 1030 and cell X[0] 1000 give 500 - 50 + 30 = 480. Any other LPOpt leaves
            // 0.
            if (LPOpt == 2)
                xpos = cProfile.RM - cProfile.cell.DX / 2 + drifter.X[i] - cProfile.cell.X[0];
            else if (LPOpt == 1)
                xpos = cProfile.RM - cProfile.cell.DY / 2 + drifter.Y[i] - cProfile.cell.Y[0];

            double top = cProfile.rects[cProfile.rects.Count - 1].Top;
            double height = cProfile.rects[cProfile.rects.Count - 1].Height;

            dPos = Tranform(new DataPoint(xpos, drifter.Z[i]));
            // Exit positions shown as exits keep the colours already on the symbol.
            if (drifter.isExitPos && llayer.ShowExit)
                return;

            // LayerOption 1 colours by elevation: the profile's Elev at step 0, the drifter's Z at
            // later steps when BotElv holds data for that step; otherwise Value stays 0.
            if (llayer.LayerOption == 1)
            {
                if (m_model.Grid.Cell(drifter.L[i]) != null)
                {
                    if (i == 0)
                        Value = cProfile.Elev;
                    else
                        if (i - 1 < llayer.BotElv.Length && llayer.BotElv[i - 1] != null)
                        Value = drifter.Z[i];

                    symbol.FillColor = llayer.ColorRamp.Interpolate(Value);
                    if (!symbol.IsOutline)
                        symbol.Outline.Color = symbol.FillColor;
                }
            }
            else if (llayer.LayerOption == 2)
            {
                if (m_model.Grid.Cell(drifter.L[i]) != null)
                {
                    if (i == 0)
                        Value = (cProfile.Elev + cProfile.Depth) - drifter.Z[i];
                    else
                        if (i - 1 < llayer.BotElv.Length && llayer.BotElv[i - 1] != null && llayer.Depth[i - 1] != null)
                        Value = (float)(llayer.BotElv[i - 1][idx] + llayer.Depth[i - 1][idx] - drifter.Z[i]);

                    symbol.FillColor = llayer.ColorRamp.Interpolate(Value);
                    if (!symbol.IsOutline)
                        symbol.Outline.Color = symbol.FillColor;
                }
            }
            else if (llayer.LayerOption == 3)
            {
                colorIdx = 1;
                EVRALIX.EFDC.Cell cell = m_model.Grid.Cell(drifter.L[i]);
                if (cell != null)
                {
                    float wdepth = 0;
                    float elev = 0;
                    if (i == 0)
                    {
                        wdepth = cProfile.Depth;
                        elev = cProfile.Elev;
                    }
                    else
                    {
                        if (i - 1 < llayer.BotElv.Length && llayer.BotElv[i - 1] != null && llayer.Depth[i - 1] != null)
                        {
                            wdepth = llayer.Depth[i - 1][idx];
                            elev = llayer.BotElv[i - 1][idx];
                        }
                    }
                    if (wdepth <= 0.001)
                    {
                        colorIdx = m_model.Grid.KC;
                    }
                    else
                    {
                        float depPos = (float)((drifter.Z[i] - elev) / wdepth);
                        float cDepPos = 0;
                        colorIdx = cell.KL - 1;
                        while (colorIdx < m_model.Grid.KC)
                        {
                            cDepPos += m_model.Grid.DZCK(cell.ID, colorIdx);
                            if (depPos <= cDepPos) break;
                            colorIdx++;
                        }

                        colorIdx++;
                        if (colorIdx > m_model.Grid.KC)
                            colorIdx = m_model.Grid.KC;
                    }
                }

                symbol.FillColor = llayer.ColorRamp.Interpolate(colorIdx);
                if (!symbol.IsOutline)
                    symbol.Outline.Color = symbol.FillColor;
            }
            else if (llayer.LayerOption != 5)
                if (llayer.LayerOption == 4)
            {
                if (llayer.UseTimeRelease)
                {
                    symbol.FillColor = m_colorRamp.Interpolate((float)drifter.DayStart);
                    return;
                }
                else
                {
                    if (m_model.LPTModule.Times != null)
                        symbol.FillColor = m_colorRamp.Interpolate((float)m_model.LPTModule.Times[TimeIdx] - (float)drifter.DayStart);
                }
            }

        }

        /// <summary>
        /// Draws one symbol per drifter at a single step: step 1 when TimeOption is 0, otherwise
        /// the last step. An exit position qualifies when ShowExit is on and its L is below 1, a
        /// current position when L is between 1 and LC; both also need nonzero X and Y. Each drawn
        /// symbol is recorded in the Drifter lists.
        /// </summary>
        public void DrawDriftersSymbols(Graphics grf, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters, SymbolObject symb)
        {
            // Nothing is drawn before the first time step or with a zero-sized symbol.
            if (TimeIdx <= 0) return;

            if (symb.Size <= 0)
                return;
            int j;
            bool isOk = false;
            int wnum;
            foreach (DrifterPosition drifter in tmpDrifters)
            {
                wnum = drifter.X.Length;
                Color color = symb.FillColor;
                j = llayer.TimeOption == 0 ? 1 : wnum - 1;

                if (llayer.ShowExit && drifter.isExitPos)
                    isOk = drifter.X[j] != 0 && drifter.Y[j] != 0 && drifter.L[j] < 1;
                else
                    if (drifter.isCurPos)
                    isOk = drifter.X[j] != 0 && drifter.Y[j] != 0 && (drifter.L[j] > 0 && drifter.L[j] <= llayer.Model.Grid.LC);

                if (isOk)
                {
                    PointF xy = new PointF();

                    // The symbol is first reset from the group's exit or normal style, then
                    // GetLocation may recolour it for this drifter.
                    if (drifter.isExitPos && llayer.ShowExit)
                        symb.GetProperties(dgroup.SymbolExit);
                    else
                        symb.GetProperties(dgroup.Symbol);

                    GetLocation(symb, drifter, j, out xy);

                    if (dgroup.ShowSymbol)
                    {
                        symb.DrawGDI(grf, xy.X, xy.Y);
                        DrifterViews.Add(xy);
                        DrifterSizes.Add(symb.Size);
                        DrifterIDs.Add(drifter.ID);
                    }
                }
            }
        }
        /// <summary>
        /// Symbol tracks take precedence: line tracks are drawn only when UseSymbTrack is off and
        /// the group shows its track. Both need TimeIdx above 0.
        /// </summary>
        public void DrawDriftersTracks(Graphics grf, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            if (TimeIdx > 0 && llayer.UseSymbTrack)
            {
                DrawDriftersSymbolTracks(grf, dgroup, tmpDrifters);
            }
            else if (TimeIdx > 0 && dgroup.ShowTrack)
            {
                DrawDriftersLineTracks(grf, dgroup, tmpDrifters);
            }
        }
        /// <summary>
        /// For TimeOption other than 0, draws a faded symbol at each interior step of a drifter
        /// whose last step lies in the grid (L up to LC, and above 0 unless ShowExit is on) with
        /// nonzero X and Y. Alpha grows with the step as j * 255 / Length / 2 in integer
        /// arithmetic: for Length 11, step 5 gives 1275 / 11 = 115, then 57, so alpha stays below
        /// 128.
        /// </summary>
        private void DrawDriftersSymbolTracks(Graphics grf, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            int j, last, maxLayer = llayer.Model.Grid.LC;
            Color color;
            SymbolObject SymbolTrack = dgroup.Symbol;
                
            foreach (DrifterPosition drifter in tmpDrifters)
            {
                j = drifter.X.Length;
                color = SymbolTrack.FillColor;
                if (llayer.TimeOption != 0)
                {
                    last = j - 1;
                    if (drifter.L[last] > 0 || llayer.ShowExit)
                    {
                        if (drifter.L[last] <= maxLayer && drifter.X[last] != 0 && drifter.Y[last] != 0)
                        {
                            //Tip: skip first point
                            for (j = 1; j < drifter.X.Length - 1; j++)
                            {
                                if (drifter.X[j] != 0 && drifter.Y[j - 1] != 0 && drifter.X[j + 1] != 0 && drifter.Y[j + 1] != 0)
                                {
                                    if (drifter.isExitPos && llayer.ShowExit)
                                        SymbolTrack = dgroup.SymbolExit;
                                    else
                                        SymbolTrack = dgroup.Symbol;

                                    PointF pos = new PointF();
                                    GetLocation(SymbolTrack, drifter, j, out pos);
                                    if (llayer.LayerOption == 0)
                                        color = Color.FromArgb(j * 255 / drifter.X.Length / 2, dgroup.DrifterTrace.Color);
                                    else
                                        color = Color.FromArgb(j * 255 / drifter.X.Length / 2, SymbolTrack.FillColor);

                                    // The faded colour goes onto the trace pen and the symbol's
                                    // fill, and the outline follows the fill unless an outline is
                                    // shown.
                                    Pen TrackColor = dgroup.DrifterTrace;
                                    TrackColor.Color = color;
                                    SymbolTrack.FillColor = TrackColor.Color;
                                    if (!SymbolTrack.IsOutline)
                                    {
                                        SymbolTrack.Outline.Color = SymbolTrack.FillColor;
                                    }

                                    SymbolTrack.DrawGDI(grf, pos.X, pos.Y);
                                    DrifterViews.Add(pos);
                                    DrifterSizes.Add(SymbolTrack.Size);
                                    DrifterIDs.Add(drifter.ID);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same step selection as DrawDriftersSymbolTracks, but joins each interior step to the
        /// next with the faded trace pen. The start comes from GetLocation; the end is placed at
        /// the RM of the profile holding step j + 1 plus the drifter's X offset from that cell's
        /// X[0], at height Z[j + 1]. A segment whose next cell has no profile is not drawn.
        /// </summary>
        private void DrawDriftersLineTracks(Graphics grf, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            int j, last, maxLayer = llayer.Model.Grid.LC;
            double xpos;
            Color color;
            PointF xy = new PointF();
            SymbolObject symb = dgroup.Symbol;

            foreach (DrifterPosition drifter in tmpDrifters)
            {
                j = drifter.X.Length;
                color = symb.FillColor;
                CellProfile cProfile = null;

                if (llayer.TimeOption != 0)
                {
                    last = j - 1;
                    if (drifter.L[last] > 0 || llayer.ShowExit)
                    {
                        if (drifter.L[last] <= maxLayer && (int)drifter.X[last] != 0 && (int)drifter.Y[last] != 0)
                        {
                            //Tip: skip first point
                            for (j = 1; j < drifter.X.Length - 1; j++)
                            {
                                if (drifter.X[j] != 0 && drifter.Y[j - 1] != 0 && drifter.X[j + 1] != 0 && drifter.Y[j + 1] != 0)
                                {
                                    xy = new PointF();

                                    if (drifter.isExitPos && llayer.ShowExit)
                                        symb = dgroup.SymbolExit;
                                    else
                                        symb = dgroup.Symbol;

                                    GetLocation(symb, drifter, j, out xy);
                                    if (llayer.LayerOption == 0)
                                        color = Color.FromArgb(j * 255 / drifter.X.Length / 2, dgroup.DrifterTrace.Color);
                                    else
                                        color = Color.FromArgb(j * 255 / drifter.X.Length / 2, symb.FillColor);

                                    Pen TrackColor = dgroup.DrifterTrace;
                                    TrackColor.Color = color;
                                    cProfile = null;

                                    foreach (CellProfile profile in CellProfiles)
                                    {
                                        if (profile.cell != null && drifter.L[j + 1] == profile.cell.ID)
                                        {
                                            cProfile = profile;
                                            break;
                                        }
                                    }

                                    if (cProfile != null)
                                    {
                                        xpos = cProfile.RM + drifter.X[j + 1] - cProfile.cell.X[0];
                                        PointF e = Tranform(new DataPoint(xpos, drifter.Z[j + 1]));

                                        grf.DrawLine(TrackColor, xy, e);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For LayerOption 4 the initial-position symbol is coloured by the model time at TimeIdx
        /// with the layer ramp; in every case the outline then follows the fill unless an outline
        /// is shown.
        /// </summary>
        private void SetIPMarkColor(SymbolObject symb, int j)
        {
            if (llayer.LayerOption == 4)
            {
                symb.FillColor = llayer.ColorRamp.Interpolate((float)m_model.LPTModule.Times[TimeIdx]);
            }
            if (!symb.IsOutline)
                symb.Outline.Color = symb.FillColor;
            return;
        }
        /// <summary>
        /// Draws step 0 of each drifter with the initial-position symbol. A drifter qualifies when
        /// its first cell index is at most LC and above 0 (or ShowExit is on), its first X and Y
        /// are nonzero, and it is either a current position or an exit position shown as exit. The
        /// colour is set once before the loop, and GetLocation may change it per drifter.
        /// </summary>
        public void DrawDriftersSymbolsIC(Graphics grf, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters, SymbolObject symbIC)
        {
        
            SetIPMarkColor(symbIC, TimeIdx);

            if (symbIC.Size <= 0)
                return;
        // draw Ip drifters
            foreach (DrifterPosition drifter in tmpDrifters)
        {
                if (((drifter.L[0] > 0 || llayer.ShowExit) && drifter.L[0] <= llayer.Model.Grid.LC && drifter.X[0] != 0 && drifter.Y[0] != 0) &&
                    ((llayer.ShowExit && drifter.isExitPos) || drifter.isCurPos))
                {
                    PointF xy = new PointF();
                    GetLocation(symbIC, drifter, 0, out xy);
                    symbIC.DrawGDI(grf, xy.X, xy.Y);
                    DrifterViews.Add(xy);
                    DrifterSizes.Add(symbIC.Size);
                    DrifterIDs.Add(drifter.ID);
                }
            }
        }
        #endregion

        #endregion

        #region Settings

		/// <summary>
		/// Copies display settings from another profile and rebuilds ViewLayer from that profile's
		/// layer; LineStyle then shares the same Pen object. A GridMask parameter gives a new
		/// MaskLayer with copied line styles, ID 1601 a new LPTLayer (the method stops there),
		/// group 1600 an EE_Surface_Oil; a composite source replaces any of these with a new
		/// CompositeLayer holding the same base and secondary layers, and otherwise the source's
		/// EFDC_Layer settings are copied onto the current layer.
		/// </summary>
		public void ApplySetting(ChartProfile profile)
		{
			Title = profile.Title;
			LineStyle = profile.LineStyle;
			ColorRamp.UpdateSetting(profile.ColorRamp);

			IsInterpolated = profile.IsInterpolated;
			IsShowContour = profile.IsShowContour;
			ShowGrid = profile.ShowGrid;
			ThickFactor = profile.ThickFactor;
			// VelocityProfile is built for the source profile and its layer's model, so the
			// source's view layer must be an EFDC_Layer.
			VelProfile = new VelocityProfile(((EFDC_Layer)profile.ViewLayer).Model, profile);
			// Without a parameter on the source layer only the settings above are copied.
			if (((EFDC_Layer)profile.ViewLayer).Parameter == null)
				return;
			if (((EFDC_Layer)profile.ViewLayer).Parameter.ID == Parameters.GridMask)
			{

				MaskLayer lay = new MaskLayer(profile.ID, ((EFDC_Layer)profile.ViewLayer).Model);
				((EFDC_Layer)lay).UpdateSetting((EFDC_Layer)profile.ViewLayer);
				((EFDC_Layer)lay).Parameter = ((EFDC_Layer)profile.ViewLayer).Parameter;
				if (profile.ViewLayer is MaskLayer)
					((EFDC_Layer)lay).LineStyle = ((MaskLayer)profile.ViewLayer).LineStyle;
				if (profile.ViewLayer is MaskLayer)
					lay.BlockLine = ((MaskLayer)profile.ViewLayer).BlockLine;
				ViewLayer = lay;
				glayer = profile.glayer;
			}
			if ((int)((EFDC_Layer)profile.ViewLayer).Parameter.ID == 1601)
			{
				LPTLayer lay = new LPTLayer(profile.ID, ((EFDC_Layer)profile.ViewLayer).Model);
				((EFDC_Layer)lay).Parameter = ((EFDC_Layer)profile.ViewLayer).Parameter;
				((Layer)lay).Name = ((EFDC_Layer)profile.ViewLayer).Name;
				if (profile.ViewLayer is LPTLayer)
				((EFDC_Layer)lay).UpdateSetting((LPTLayer)profile.ViewLayer);
				ViewLayer = lay;
				return;
			}
			if ((int)((EFDC_Layer)profile.ViewLayer).Parameter.Group == 1600)
			{
				EE_Surface_Oil lay = new EE_Surface_Oil(profile.ID);
				((EFDC_Layer)lay).Parameter = ((EFDC_Layer)profile.ViewLayer).Parameter;
				((EE_Surface)lay).Model = ((EFDC_Layer)profile.ViewLayer).Model;
				ViewLayer = lay;
			}
            if (ViewLayer == null)
				ViewLayer = new EFDC_Layer(profile.ID, ((EFDC_Layer)profile.ViewLayer).Model, ((EFDC_Layer)profile.ViewLayer).Parameter);

			if (profile.ViewLayer is CompositeLayer)
			{
				ViewLayer = new CompositeLayer(0);
				((CompositeLayer)ViewLayer).UpdateSetting((CompositeLayer)profile.ViewLayer);
				((CompositeLayer)ViewLayer).BaseLayer = ((CompositeLayer)profile.ViewLayer).BaseLayer;
				((CompositeLayer)ViewLayer).Kind = ((CompositeLayer)profile.ViewLayer).Kind;
				((CompositeLayer)ViewLayer).SecondaryLayer = ((CompositeLayer)profile.ViewLayer).SecondaryLayer;
				((CompositeLayer)ViewLayer).SameGrid = ((CompositeLayer)profile.ViewLayer).SameGrid;

			}
			else
				((EFDC_Layer)ViewLayer).UpdateSetting((EFDC_Layer)profile.ViewLayer);
		}

		/// <summary>
		/// Writes key=value lines, adding a trailing dot to a non-empty prefix: prefix "P1" gives
		/// "P1.Title=...". The extent, colour ramp, pen and single colour are included; VelProfile
		/// settings are written only for Type 0 with parameter ID 701.
		/// </summary>
		public void WriteIniFile(StreamWriter fo, string prefix)
		{
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
				prefix += ".";
			fo.WriteLine(prefix + "Title={0}", Title);
			fo.WriteLine(prefix + "IsInterpolated={0}", IsInterpolated);
			fo.WriteLine(prefix + "IsShowContour={0}", IsShowContour);
			fo.WriteLine(prefix + "ShowGrid={0}", ShowGrid);
			fo.WriteLine(prefix + "ThickFactor={0}", ThickFactor);
			IniFile.WritePen(fo, prefix + "LineStyle", LineStyle);
			ColorRamp.WriteIniFile(fo, prefix + "ColorRamp");
			IniWriter.WriteColor(fo, prefix + "SColor", Color);
			fo.WriteLine(prefix + "isSingleColor={0}", isSingleColor);
			fo.WriteLine(prefix + "Precision={0}", Precision);
			fo.WriteLine(prefix + "XMin={0}", Xmin);
			fo.WriteLine(prefix + "XMax={0}", Xmax);
			fo.WriteLine(prefix + "YMin={0}", Ymin);
			fo.WriteLine(prefix + "YMax={0}", Ymax);
			if (Type == 0 && VelProfile != null && ((EFDC_Layer)ViewLayer).Parameter != null && (int)((EFDC_Layer)ViewLayer).Parameter.ID == 701)
			{
				VelProfile.WriteIniFile(fo, prefix + "VelProfile");
			}
		}
		/// <summary>
		/// Reads keys like those WriteIniFile writes, with defaults when a key is absent, then
		/// optionally rebuilds ViewLayer. With loaddata false the title and the layer are left
		/// alone. Missing extent keys give X and Y from -1 to 1, and a missing ShowGrid gives
		/// false.
		/// </summary>
		public void ReadIniFile(IniFile fi, string Section, string prefix, bool loaddata = true)
		{
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
				prefix += ".";
			if (loaddata)
				this.Title = fi.ReadString(Section, prefix + "Title", "Section");
			LineStyle = fi.ReadPen(Section, prefix + "LineStyle", null);
			IsInterpolated = fi.ReadBoolean(Section, prefix + "IsInterpolated", false);
			IsShowContour = fi.ReadBoolean(Section, prefix + "IsShowContour", false);
			ShowGrid = fi.ReadBoolean(Section, prefix + "ShowGrid", false);
			ThickFactor = (float)fi.ReadFloat(Section, prefix + "ThickFactor", 0);
			Precision = fi.ReadString(Section, prefix + "Precision", "0-1");
			ColorRamp.ReadIniFile(fi, Section, prefix + "ColorRamp");
			// For an automatic ramp, Precision is recomputed from the loaded ramp, replacing the
			// value read just above.
			if (ColorRamp.IsAuto)
			{
				UpdateFormat();
			}
			isSingleColor = fi.ReadBoolean(Section, prefix + "isSingleColor", false);
			Color = fi.ReadColor(Section, prefix + "SColor", System.Drawing.Color.Black);
			m_bpnt.X = (float)fi.ReadFloat(Section, prefix + "XMin", -1);
			m_bpnt.Y = (float)fi.ReadFloat(Section, prefix + "YMin", -1);
			m_tpnt.X = (float)fi.ReadFloat(Section, prefix + "XMax", 1);
			m_tpnt.Y = (float)fi.ReadFloat(Section, prefix + "YMax", 1);
			// Layer settings live in a section named Section, a dot, the prefix and "ViewLayer.",
			// for example "Chart.P1.ViewLayer.".
			string Liprefix = Section + "." + prefix + "ViewLayer.";
			if (loaddata)
			{
				// ParID 0 means no layer was stored; the method stops and keeps the current
				// ViewLayer.
				Parameters pr = (Parameters)fi.ReadInteger(Liprefix, "ParID", 0);
				if (pr == 0)
					return;
				// A plain Layer is read first only to learn the stored type: DPhD becomes an
				// EFDC_Layer, CompositeLayer a CompositeLayer, and any other type keeps the
				// current ViewLayer.
				Layer lay = new Layer();
				lay.ReadIniFile(fi, Section + "." + prefix + "ViewLayer.");
				if ((int)lay.Type == (int)LayerType.DPhD)
					ViewLayer = new EFDC_Layer(0);
				else if ((int)lay.Type == (int)LayerType.CompositeLayer)
					ViewLayer = new CompositeLayer(0);
				((EFDC_Layer)ViewLayer).Model = m_model;
				if (ViewLayer is CompositeLayer)
				{
					((CompositeLayer)ViewLayer).ReadIniFile(fi, Section + "." + prefix + "ViewLayer.");
					ColorRamp = ((CompositeLayer)ViewLayer).ColorRamp;
				}
				else
				{
					((EFDC_Layer)ViewLayer).ReadIniFile(fi, Section + "." + prefix + "ViewLayer.");
					ColorRamp = ((EFDC_Layer)ViewLayer).ColorRamp;
				}
				if (Type == 0 && VelProfile != null && ((EFDC_Layer)ViewLayer).Parameter != null && (int)((EFDC_Layer)ViewLayer).Parameter.ID == 701)
				{
					VelProfile.ReadIniFile(fi, Section, prefix + "VelProfile");
				}
				// Without a model the parameter cannot be resolved, so reading stops here.
				if (ViewLayer == null || !(ViewLayer is EFDC_Layer) || ((EFDC_Layer)ViewLayer).Model == null)
					return;
				m_model = ((EFDC_Layer)ViewLayer).Model;
				EFDC.Parameter.Parameter prm = m_model.GetParameter(pr);
				if (prm == null)
					return;
				// A GridMask parameter replaces the layer with a MaskLayer whose BlockLine starts
				// as a dark red pen of width 5 and then reads the stored settings onto it; ID 1601
				// does the same with an LPTLayer bound to the LPT parameter. Either way ColorRamp
				// is taken from the new layer.
				if (prm.ID == Parameters.GridMask)
				{
					glayer = new MaskLayer(0, ((EFDC_Layer)ViewLayer).Model);
					((EFDC_Layer)glayer).Parameter = ((EFDC_Layer)ViewLayer).Model.GetParameter(Parameters.GridMask);
					glayer.BlockLine = new Pen(Color.DarkRed, 5);
					ViewLayer = glayer;
					((Layer)glayer).ReadIniFile(fi, Section + "." + prefix + "ViewLayer.");
					ColorRamp = ((EFDC_Layer)ViewLayer).ColorRamp;
				}
				else if ((int)prm.ID == 1601)
				{
					llayer = new LPTLayer(0, ((EFDC_Layer)ViewLayer).Model);
					((EFDC_Layer)llayer).Parameter = ((EFDC_Layer)ViewLayer).Model.GetParameter(Parameters.LPT);
					((Layer)llayer).ReadIniFile(fi, Section + "." + prefix + "ViewLayer.");
					ViewLayer = llayer;
					ColorRamp = ((EFDC_Layer)ViewLayer).ColorRamp;
				}
			}
		}

		
		#endregion

		/// <summary>
		/// Shows the profile by its title.
		/// </summary>
		public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// the string name identifying the plot from its property
        /// </summary>
        /// <param name="VPSlice">identify if it is 2D vertical slice or 1D profile</param>
        public string GetName(bool VPSlice, Model m_model)
        {
            // Builds a display label from the view layer's parameter and options; the m_model
            // argument shadows the field and supplies the layer counts and class lists. Several
            // cases leave out the vertical-layer suffix when VPSlice is true, and the biota cases
            // return at once, so they never get the composite suffix.
            string Parastr = "";
            string WQLayerName = "";

            EFDC_Layer ilayer = (EFDC_Layer)ViewLayer;
            LayerOptions lOpt = new LayerOptions(ilayer);
            if (ilayer.Parameter == null) return "";
            switch (ilayer.Parameter.ID)
            {
                case Parameters.WaterQuality:
                    Parastr = VPSlice ? "" : VerticalAggregation.LayerName(ilayer.LayerOption, m_model.Grid.KC, ilayer.Level);
                    // The conditional binds looser than +, so ClassOption 0 yields only "WQ
                    // Variable - " with no suffix, while ClassOption 3 yields "WQ Constituent - 3"
                    // followed by the suffix.
                    Parastr = ilayer.ClassOption == 0 ? "WQ Variable - " : "WQ Constituent - " + ilayer.ClassOption.ToString() + Parastr;
                    break;
                case Parameters.WQV:
                    Parastr = VPSlice ? "" : VerticalAggregation.LayerName(ilayer.LayerOption, m_model.Grid.KC, ilayer.Level);
                    // ClassOption n picks SedimentModule.Classes[n - 1]; the parentheses make the
                    // suffix apply to both branches.
                    Parastr = (ilayer.ClassOption == 0 ? "WQ Variable " : m_model.SedimentModule.Classes[ilayer.ClassOption - 1].Name) + Parastr;
                    break;
				case Parameters.WQC:
                    Parastr = VPSlice ? "" : VerticalAggregation.LayerName(ilayer.LayerOption, m_model.Grid.KC, ilayer.Level);
                    Parastr = ilayer.ClassOption == 0 ? "WQ Constituent - " : "WQ Constituent - " + ilayer.ClassOption.ToString() + Parastr;
                    break;
                case Parameters.Toxics:
                    ((EVRALIX.EFDC.Parameter.ToxicWC)ilayer.Parameter).ToxOpt = ilayer.ToxicOption;
                    // ToxOpt is set on the layer's parameter object before its name is built, so
                    // the parameter keeps this option afterwards.
                    Parastr = ToxicWC.GetLayerName(m_model, ilayer.ToxicOption, ilayer.LayerOption, ilayer.ClassOption, ref WQLayerName, VPSlice);
                    break;
                case Parameters.Bed_Toxics:
                    ((EVRALIX.EFDC.Parameter.ToxicBed)ilayer.Parameter).ToxOpt = ilayer.ToxicOption;
                    Parastr = ToxicBed.GetLayerName(m_model, ilayer.ToxicOption, ilayer.LayerOption, ilayer.ClassOption, ilayer.Level, ref WQLayerName, VPSlice);
                    break;
                case Parameters.WQ_Bio:
                    return EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, lOpt, true, !VPSlice);
                case Parameters.WQ_Bio_Density:
                    return EVRALIX.EFDC.Parameter.BiotaDensity.GetLyrName(m_model, ilayer.ClassOption, true);
                case Parameters.WQ_Growth_Factor:
                    return EVRALIX.EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, lOpt, true, !VPSlice);
				case Parameters.WQ_Zoo:
                    return EVRALIX.EFDC.Parameter.ZooPL.GetLyrName(m_model, lOpt, true, !VPSlice);
                default:
                    if (ilayer.Parameter.Group == Group.SedimentBed)
                        Parastr = VerticalAggregation.SedimentLayerName(m_model, ilayer.Parameter, m_model.KB, ilayer.LayerOption, ref ilayer.ClassOption, ilayer.Level, VPSlice);
                    else if (ilayer.Parameter.Group == Group.WaterColumn || ilayer.Parameter.Group == Group.WaterQuality
						|| ilayer.Parameter.Group == Group.WaterQuality)
					{ 
						if (ilayer.Parameter.ID == Parameters.Dye)
						{
							// Dye uses class ClassOption - 1 of the dye module, so ClassOption
							// must be 1 or more.
							Parastr = m_model.DyeModule.Classes[ilayer.ClassOption - 1].Name;
						}
						else
							Parastr = VerticalAggregation.LayerName(ilayer.Parameter, m_model.Grid.KC, ilayer.LayerOption, ilayer.Level, ilayer.ClassOption, VPSlice);
						// For ZBR, WQOption 1 and 2 replace the name built above.
						if (ilayer.Parameter.ID == Parameters.ZBR)
                    {
                            if(ilayer.WQOption==1)
                                Parastr = "ZB-Dist - " + VerticalAggregation.LayerName(ilayer.LayerOption, m_model.Grid.KC, ilayer.Level) ;
                            else if(ilayer.WQOption==2)
                                Parastr = string.Format("ZB-BenOMS({0}) ", ilayer.DOCutoff);
                        }
                    }
                    else
                        Parastr = ilayer.Parameter.Name;
                    break;
            }

            // Composite layers append both run IDs: secondary 2 and base 1 give " - (2-1)".
            if (ilayer.Type == LayerType.CompositeLayer)
                Parastr += string.Format(" - ({0}-{1})", ((CompositeLayer)ViewLayer).SecondaryLayer.Model.RunID, ((CompositeLayer)ViewLayer).BaseLayer.Model.RunID);
            return Parastr;
        }
        public string NameWithUnits(bool VPSlice, Model m_model)
        {
            // Label plus the display-unit prefix when the parameter has display units.
            return GetName(VPSlice, m_model) + (((EFDC_Layer)ViewLayer).Parameter.DisplayUnits != null ? ((EFDC_Layer)ViewLayer).Parameter.DisplayUnits.AsPrefix() : "");
        }
		#region EEL file
		/// <summary>
		/// Reads a cell list file into profile. Lines starting with *, #, $ or ! are skipped, and
		/// fields are split on commas, semicolons and spaces. The first two fields are i and j and
		/// must lie strictly inside the grid (1 to IC - 1, 1 to JC - 1). With more than five fields
		/// RM, x and y come from fields 3 to 5 and field 2 is ignored, L being recomputed from i
		/// and j; otherwise x and y are the cell centre and RM is derived from the previous entry.
		/// A missing file returns an empty list.
		/// </summary>
		public static void LoadFromFileEEL(Model m_model, string fileName, ChartProfile profile, out List<Cell> ListCells)
		{
			ListCells = new List<Cell>();
			if (!File.Exists(fileName))
				return;

			string line = "";
			try
			{
				using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					try
					{
						while (!reader.EndOfStream)
						{
							do
							{
								// The loop skips comment lines; a blank line ends the skip and
								// then yields no fields, so it is ignored.
								line = reader.ReadLine().Trim();
							}
							while (!reader.EndOfStream && !string.IsNullOrEmpty(line) && (line[0] == '*' || line[0] == '#' || line[0] == '$' || line[0] == '!'));
							string[] strs = line.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
							if (strs.Length > 1)
							{
								int mi = 0;
								int mj = 0;
								if (int.TryParse(strs[0], out mi) && int.TryParse(strs[1], out mj))
								{
									//valid ij
									if (mi > 0 && mi < m_model.Grid.IC && mj > 0 && mj < m_model.Grid.JC)
									{
										CellProfile prof = new CellProfile();
										prof.i = mi;
										prof.j = mj;
										prof.L = m_model.Grid.Sub2Ind(mi, mj);
										if (strs.Length > 5)
										{
											prof.RM = Utilities.ParseDbl(strs[3], prof.RM);
											prof.x = Utilities.ParseDbl(strs[4], prof.RM);
											prof.y = Utilities.ParseDbl(strs[5], prof.RM);
										}
										else
										{
											prof.x = m_model.Grid.Cell(prof.L).Xc;
											prof.y = m_model.Grid.Cell(prof.L).Yc;
											// RM counts down from the previous entry by the
											// straight-line distance between centres: previous RM
											// 100 and distance 30 give 70. Until more than one
											// entry exists RM is 0.
											if (profile.CellProfiles.Count > 1)
												prof.RM = profile.CellProfiles[profile.CellProfiles.Count - 1].RM - Utilities.HYPOT(prof.x - profile.CellProfiles[profile.CellProfiles.Count - 1].x,
														prof.y - profile.CellProfiles[profile.CellProfiles.Count - 1].y);
											else
												prof.RM = 0;
										}
										prof.cell = m_model.Grid.Cell(prof.L);
										profile.CellProfiles.Add(prof);

										if (profile.Drapedata == null)
											profile.Drapedata = new List<DataPoint>();
										profile.Drapedata.Add(new DataPoint(prof.x, prof.y));
										// ListCells receives the cell of each accepted row, in
										// file order.
										ListCells.Add(m_model.Grid.Cell(prof.i, prof.j));
									}

								}
							}
						}
					}
					catch (Exception ex)
					{
						// Errors while reading are written to the console and keep the rows
						// already read; errors opening the file go to ShowReadWriteFileError
						// instead.
						Console.WriteLine("LoadFromFileEEL: " + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				CommonLib.ShowReadWriteFileError(fileName, ex);
			}
		}
		/// <summary>
		/// Model x/y of every profile that has a cell, with Z 0, in list order.
		/// </summary>
		public List<Point3D> GetLine()
		{
			List<Point3D> pnts = new List<Point3D>();
			foreach (CellProfile profile in CellProfiles)
			{
				if (profile.cell != null)
				{
					pnts.Add(new Point3D(profile.x, profile.y, 0));
				}
			}
			return pnts;
		}
		/// <summary>
		/// Get RM exactly the same way as in Location Map Plot.
		/// </summary>
		public static ChartProfile Get_RM(Model m_model, EFDCChart chart, string drapline, out double RMMAx, out List<Cell> ListCells)
		{
			// Builds the cell chain for a new profile. With LPOpt 0 it follows the drape line
			// file: an .eel file is loaded directly, a missing file returns null, and any other
			// file is read as an overlay whose first polyline is sampled, the result then being
			// saved beside it as an .EEL file. Other LPOpt values walk a grid line through
			// Get_RMIJ.
			Cursor.Current = Cursors.WaitCursor;
			ChartProfile wn = new ChartProfile(chart, 0, m_model);
			RMMAx = 0;
			if (wn.LPOpt == 0)
			{
				ListCells = new List<Cell>();
				if (File.Exists(drapline))
				{
					if (Path.GetExtension(drapline).ToLower() == ".eel")
					{
						LoadFromFileEEL(m_model, drapline, wn, out ListCells);
						// RMMAx is the RM of the last loaded entry.
						RMMAx = wn.CellProfiles[wn.CellProfiles.Count - 1].RM;
						return wn;
					}
				}
				else
					return null;

				OverlayLayer layer = new OverlayLayer(0, false);
				layer.ReadFromFile(drapline, true);
				if (layer.Objects == null)
					return wn;

				if (layer.Objects.Count > 0)
				{
					Polyline3D pl = layer.Objects[0] as Polyline3D;
					wn.Drapedata = pl.DataPoints(2);

					if (wn.Drapedata.Count > 0)
					{
						CellProfile profile2;

						double Lx = 0;
						double Ly = 0;
						int ID = 0;
						double totalLength = Geometry.PolyLength(wn.Drapedata);
						double avRM = 0;
						double avx = 0, avy = 0;
						int ip = 0;
						Utilities.isEscape = false;
						float Mindx = m_model.Grid.MinDxDy();
						// The polyline is sampled every quarter of the smallest cell size: a
						// 1000-unit line over cells at least 20 wide gives samples every 5 units,
						// 200 in all.
						for (double rm = 0; rm < totalLength; rm += Mindx / 4d)
						{
							// Escape stops the sampling; the cells found so far are still turned
							// into profiles below.
							if (Utilities.AskToESC("CONTOUR") || Utilities.isEscape)
								break;

							Geometry.PolySlider(wn.Drapedata, rm, ref Lx, ref Ly, 0, 0, 0);

							// The first cell containing the sample wins; samples outside every
							// cell are dropped.
							foreach (Cell cell in m_model.Grid.Cells)
							{
								if (cell.IsPointInside(Lx, Ly))
								{
									if (ID == 0)
									{
										ID = cell.ID;
										ListCells.Add(cell);
									}

									// Entering a new cell closes the previous one: its samples'
									// RM, x and y are averaged into one CellProfile. Samples at RM
									// 0, 5 and 10 in one cell give that cell RM 5.
									if (ID != cell.ID)
									{
										if (ip > 0)
										{
											avRM /= ip;
											avx /= ip;
											avy /= ip;
										}
										Cell c = m_model.Grid.Cell(ID);
										if (c != null)
										{
										profile2 = new CellProfile();
											profile2.RM = avRM;
											profile2.i = c.Col;
											profile2.j = c.Row;
											profile2.L = ID;
											profile2.x = avx;
											profile2.y = avy;
											profile2.cell = c;
											// The newly entered cell is recorded, so ListCells
											// follows the order in which the line enters cells.
											ListCells.Add(cell);
											wn.CellProfiles.Add(profile2);
											ID = cell.ID;
											avRM = 0;
											avx = 0;
											avy = 0;
											ip = 0;
										}
									}
									ip++;
									avRM += rm;
									avx += Lx;
									avy += Ly;
									break;
								}
							}
						}
						// The last cell has no successor to close it, so its average is flushed
						// here.
						if (ip > 0)
						{
							avRM /= ip;
							avx /= ip;
							avy /= ip;
							Cell c = m_model.Grid.Cell(ID);
							if (c != null)
							{
							profile2 = new CellProfile();
							profile2.i = c.Col;
							profile2.j = c.Row;
							profile2.L = ID;
								profile2.x = avx;
								profile2.y = avy;
								profile2.RM = avRM;
								profile2.cell = c;
							wn.CellProfiles.Add(profile2);
						}
					}
					}
				}
				if (wn.CellProfiles.Count > 0)
				{
					RMMAx = wn.CellProfiles[wn.CellProfiles.Count - 1].RM;
					WriteFileEEL(drapline, wn);

					// If a matching .EEI file sits next to the drape file, it becomes the model's
					// drape file.
					string path = Directory.GetParent(drapline).FullName + "\\" + Path.GetFileNameWithoutExtension(drapline) + ".EEI";

					if (File.Exists(path))
						m_model.DrapeFile = path;
				}
				Cursor.Current = Cursors.Default;
				return wn;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return Get_RMIJ(m_model, chart, out RMMAx, out ListCells);
			}
		}

		//get cells of all profiles, note if the cell data is not available, the corresponding cells will be set to nonsense.
		public static void GetCellProfiles(Model m_model,EFDCChart chart, ref List<ChartProfile> Profiles)
		{
			// Builds the chain once from the model's drape file and gives every profile in the
			// list its own CellProfile objects holding location only (RM, i, j, L, x, y, cell) and
			// an empty rect list; the Drapedata list is shared, and LPOpt and IJin come from the
			// built chain. A null chain leaves the profiles untouched.
			List<Cell> cells;
			double chartRMMax = 0;
			ChartProfile wn = Get_RM(m_model, chart, m_model.DrapeFile, out chartRMMax, out cells);

			if (wn == null)
				return;
			List<CellProfile> Profs = new List<CellProfile> ();
			// The chain is copied first through the CellProfile copy constructor, and each profile
			// then gets new CellProfile objects, so no two profiles share entries.
			foreach (CellProfile profile2 in wn.CellProfiles)
				Profs.Add(new CellProfile(profile2));

			for (int i = 0; i < Profiles.Count; i++)
			{
				Profiles[i].LPOpt = wn.LPOpt;
				Profiles[i].IJin = wn.IJin;
				Profiles[i].Drapedata = wn.Drapedata;

				Profiles[i].CellProfiles.Clear();
				foreach (CellProfile profile2 in Profs)
				{
					CellProfile profile3 = new CellProfile();
					profile3.RM = profile2.RM;
					profile3.i = profile2.i;
					profile3.j = profile2.j;
					profile3.L = profile2.L;
					profile3.x = profile2.x;
					profile3.y = profile2.y;
					profile3.cell = profile2.cell;
					profile3.rects = new List<RectangleD>();
					Profiles[i].CellProfiles.Add(profile3);
				}

				((EFDC_Layer)Profiles[i].ViewLayer).ColorRamp = Profiles[i].ColorRamp;
			}
		}

		/// <summary>
		/// write file to file.eel which contains RM data
		/// </summary>
		public static void WriteFileEEL(string strFileName, ChartProfile profile)
		{
			// Writes the chain as tab-separated i, j, L, RM, x, y rows to a file with the same
			// name and an .EEL extension, replacing any existing one; header lines start with '*',
			// which LoadFromFileEEL treats as comments. Nothing is written when strFileName itself
			// does not exist.
			if (!File.Exists(strFileName))
				return;

			CellProfile p;
			string drapeline = Directory.GetParent(strFileName).FullName + "\\" + Path.GetFileNameWithoutExtension(strFileName) + ".EEL";

			if (File.Exists(drapeline))
				File.Delete(drapeline);
			StreamWriter writer = new StreamWriter(drapeline);
			try
			{
				writer.WriteLine("*{0}", Path.GetFileName(drapeline));
				writer.WriteLine("*i	j	L	RM	XCM	YCM	");
				for (int i = 0; i < profile.CellProfiles.Count; i++)
				{
					p = profile.CellProfiles[i];
					writer.WriteLine("{0}	{1}	{2}	{3}	{4}	{5}", p.i, p.j, p.L, p.RM, p.x, p.y);
				}
			}
			finally
			{
				writer.Close();
			}

		}

		/// <summary>
		/// Walks a straight grid line: for LPOpt 2 every i in row j = the model's IJin, stepping by
		/// DX, for LPOpt 1 every j in column i = IJin, stepping by DY. RM starts at half the first
		/// cell's size and adds centre-to-centre distances: a first cell with DX 100 gets RM 50,
		/// and the next cell 100 away gets 150. Each cell is also written to RM.csv and RMIJ.csv in
		/// the analysis folder when those files could be opened.
		/// </summary>
		public static ChartProfile Get_RMIJ(Model m_model, EFDCChart chart, out double RMMAx, out List<Cell> ListCells)
		{
			ChartProfile wn = new ChartProfile(chart, 0, m_model);
			double xp1 = 0, yp1 = 0, dRM = 0;
			bool IsLast = false;
			string path = "";
			RMMAx = 0;
			int iMatrix=0, MaxIMatrix=0, jMatrix=0;

			path = m_model.AnalysisPath + "RM.csv";
			if (File.Exists(path))
			{
				try
				{
					File.Delete(path);
				}
				catch { }
			}
			// Failing to delete or open either CSV is ignored; the writer then stays null and that
			// file is skipped.
			StreamWriter fo1 = null;
			StreamWriter fo2 = null;
			try
			{
				fo1 = new StreamWriter(path);
			}
			catch { }
			path = m_model.AnalysisPath + "RMIJ.csv";
			if (File.Exists(path))
			{
				try
				{
					File.Delete(path);
				}
				catch { }
			}
			try
			{
				fo2 = new StreamWriter(path);
			}
			catch { }
			if (wn.LPOpt==2)
			{
				MaxIMatrix = m_model.Grid.IC;
				jMatrix = m_model.IJin;
				if(fo1!=null)
					fo1.WriteLine("j = ,{0}", m_model.IJin);
				if(fo2!=null)
					fo2.WriteLine("j = ,{0}", m_model.IJin);
			}
			else if (wn.LPOpt == 1)
			{
				MaxIMatrix = m_model.Grid.JC;
				iMatrix = m_model.IJin;
				if(fo1!=null)
					fo1.WriteLine("i = ,{0}", m_model.IJin);
				if(fo2!=null)
				{
				fo2.WriteLine("i = ,{0}", m_model.IJin);
					fo2.WriteLine("{0},{1},{2},{3},{4},{5},{6}", "XCM", "YCM", "Elev", "RM", "i", "j", "L");
				}
			}
			ListCells = new List<Cell>();
			Cell cell = null;
			CellProfile profile1;
			for (int i = 0; i < MaxIMatrix; i++)
			{
				if (wn.LPOpt == 2)
					cell = m_model.Grid.Cell(i, jMatrix);
				else if (wn.LPOpt == 1)
					cell = m_model.Grid.Cell(iMatrix, i);

				CellProfile profile = new CellProfile();
				if (cell != null)
				{
					if (wn.LPOpt == 2)
						dRM = cell.DX;
					else if (wn.LPOpt == 1)
						dRM = cell.DY;
					if (wn.CellProfiles.Count == 0)
					{
						xp1 = cell.Xc;
						yp1 = cell.Yc;
						RMMAx = dRM / 2;
					}
					double xy = Utilities.HYPOT(xp1 - cell.Xc, yp1 - cell.Yc);
					// After a gap the step becomes the distance to the previous real cell plus
					// half this cell's size: previous RM 150 at x 100, a gap, then a cell at x 300
					// with DX 100 gives 150 + (200 - 50) + 100 = 400.
					if (IsLast)
					{
						RMMAx += xy - dRM / 2;
						xy = dRM;
						profile.RM = RMMAx;
					}
						profile.x = cell.Xc;
						profile.y = cell.Yc;
						profile.L = cell.ID;
						profile.i = cell.Col;
						profile.j = cell.Row;
					RMMAx += xy;
					profile.RM = RMMAx;
					profile.cell = cell;
					if (fo1 != null)
						fo1.WriteLine("{0},{1},{2},{3}", profile.x, profile.y, profile.Elev, profile.RM);
					if (fo2 != null)
						fo2.WriteLine("{0},{1},{2},{3},{4},{5},{6}", profile.x, profile.y, profile.Elev, profile.RM,profile.i,profile.j,profile.L);

					wn.CellProfiles.Add(profile);
					xp1 = cell.Xc;
					yp1 = cell.Yc;
					IsLast = false;
					ListCells.Add(cell);
				}
				else
				{
					// A missing cell after the first real one adds a placeholder with L 0 and sets
					// IsLast, so the next real cell uses the gap step; missing cells before the
					// first real one are ignored.
					if (wn.CellProfiles.Count > 0)
					{
						dRM = 0;
						profile.L = 0;
						profile.i = 0;
						profile.j = 0;
						RMMAx += dRM / 2;
						profile.RM = RMMAx;
						IsLast = true;
						profile.cell = null;
						wn.CellProfiles.Add(profile);
					}
				}
			}
			for (int i = 0; i < wn.CellProfiles.Count; i++)
			{
				profile1 = wn.CellProfiles[i];
				if (profile1.L == 0)
					wn.CellProfiles.Remove(profile1);
			}
			if (fo1 != null)
				fo1.Close();
			if (fo2 != null)
				fo2.Close();

			return wn;
		}
		#endregion
	}
}
