/*
 * Lays out and paints one axis of the BeltaVia chart: it turns a value range into tick values and
 * text labels, measures the room they need, maps values to pixels and draws ticks, grid lines,
 * labels and title on one docked side. UpdateTicks fills TickValues and TickLabels through a
 * logarithmic branch or TickLinear, or DateAxis.TickValues through UpdateDateTimeTicks, and Draw
 * returns early while the array it needs is still null. Draw then picks the Left, Right, Top or
 * Bottom routine, each of which calls SetLine first to rebuild m_trans from m_min and m_max before
 * placing anything. Values are stored in model units, while steps and labels follow the display
 * unit slot chosen by UnitSystem. Settings can also be copied from another axis and written to or
 * read from INI-style files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Numerics;
namespace EVRALIX
{
    /// <summary>
    /// Serializable ChartAxis for the BeltaVia control.
    /// Represents x,y axes on the BeltaVia.
    /// </summary>
    [Serializable()]
    public class ChartAxis
    {
        #region Primative Types

        // axis positioning
        private BeltaVia m_parent;		// parent object - the chart control
        /// <summary>
        /// The dock side picks the drawing routine in Draw and the layout branch in UpdateSize.
        /// Left and Right add label width to the axis width; any other dock adds label and title
        /// height instead.
        /// </summary>
        private DockStyle m_type = DockStyle.None;	// used to set position of axis
        private ChartTitle m_title;	// label for the axis
        /// <summary>
        /// In drawing, this flag acts in SetLine, which swaps the two pixel ends handed to the
        /// Transformation, so the minimum value lands at the far end of the axis instead of the
        /// near one.
        /// </summary>
        private bool m_reverse = false;	// used to set label direction (clockwise or counterclocksie)
        private bool m_visible = false;	// used to hide an axis
        /// <summary>
        /// When true, TickLinear recomputes m_min, m_max, MinView and MaxView from the rounded
        /// range and sets both auto-interval flags. When false, the stored range is kept and only
        /// the intervals are checked against it.
        /// </summary>
        private bool m_auto_scale = true;	// used to keep axes internal ticks the same distance apart, but still scale the axis
        private bool m_auto_minor = true;
        private bool m_auto_major = true;
        /// <summary>
        /// While set, TickLinear replaces m_format with an F&lt;n&gt; or E3 format derived from the
        /// major step, so a Format assigned by hand is overwritten on the next linear tick update.
        /// </summary>
        private bool m_auto_prec = true;
        private bool m_show_tick_in = true;
        private bool m_show_tick_out = false;
        /// <summary>
        /// Endpoints recorded by SetLine during the side draw; Draw strokes the main axis line
        /// between them after the side routine returns.
        /// </summary>
        private PointF m_begin;
        private PointF m_end;
        /// <summary>
        /// Hit-test rectangle of the axis strip outside the plot area, set by SetBounds in each
        /// side draw and read by IsInside.
        /// </summary>
        private RectangleF m_rect;
        /// <summary>
        /// Room the axis needs beside the plot, recomputed by UpdateSize; the side draws use it to
        /// place the title and the hit-test strip.
        /// </summary>
        private SizeF m_draw_size;
        /// <summary>
        /// Largest label extent found by UpdateSize. It keeps its last value when TickLabels is
        /// null or empty.
        /// </summary>
        private SizeF m_label_size;
        /// <summary>
        /// Selects the tick branch in UpdateTicks (DateTime, logarithmic or linear) and the label
        /// style in the draw routines. Draw also copies it into m_trans.Type before each paint.
        /// </summary>
        private TransformationType m_axistype;
        private bool m_zoomable;
        /// <summary>
        /// Index into m_units for the display slot. UnitSystem casts to and from it, and
        /// DisplayUnits reads m_units at this index.
        /// </summary>
        protected int m_uid;

        // axis scaling
        private Transformation m_trans = new Transformation();// used to calculate the pixel point for values (and the reverse)
        private int[] m_c = new int[4] { 1, 0, 0, 1 };		// used to hold the translation offsets
        /// <summary>
        /// NaN marks a range not yet set. TickLinear, SetLine and UpdateDateTimeTicks each return
        /// early on NaN, so nothing is scaled until a caller supplies real limits.
        /// </summary>
        private double m_min = double.NaN;	// the minimum value on this axis (uncalculated - see rect.Width)
        private double m_max = double.NaN;	// the maximum value on this axis
        public int nSeries;
        public int nProfiles;
        public double Delta;
        public bool ShowTickLine;
        /// <summary>
        /// MinView and MaxView follow the computed range whenever UpdateAxis or TickLinear
        /// auto-scales; SetProperties and SetValues copy them from another axis.
        /// </summary>
        public double MinView;
        public double MaxView;
        public double MinPan;
        /// <summary>
        /// Both steps are in display units. TickLinear derives them from the range after converting
        /// it with ModelUnits.ConvertTo, and the draw routines add them to tick values only after
        /// the same conversion.
        /// </summary>
        private double m_pminor = .5;	// the axis internal distance (real) between labels
        private double m_major = 1;	// the axis distance (real) between two major labels or lines

        // general settings
        private string m_format = "#0.00";	// the numbers format string
        /// <summary>
        /// This font drives both label measurement in UpdateSize and label drawing; logarithmic
        /// exponents use a font three points smaller built from its name and size.
        /// </summary>
        private Font m_font = new Font(StringConstants.FontName, 10);	// the font to use for this axis label
        private Color m_color = Color.Black;	// color of the axis
        private Pen m_axis_pen = new Pen(Color.Black, 2F);// pen used to draw the axis
        private Pen m_tick_pen = new Pen(Color.Black, 1.0F);// pen used to draw the ticks
        private Pen m_major_pen = new Pen(Color.Gray, 0.1F);// pen used to draw the major grid
        private Pen m_minor_pen = new Pen(Color.Silver, 0.1F);// pen used to draw the minor grid
        /// <summary>
        /// Half of this length is added to the axis size in UpdateSize; major ticks are drawn at
        /// the full length and minor ticks at half of it.
        /// </summary>
        private float m_tick_length = 8.0F;	// the external length of each tick
        /// <summary>
        /// Twice this gap separates the labels from the axis line in every side draw, and the
        /// bottom axis adds two further pixels.
        /// </summary>
        private float m_gap = 2.0F;			// the gap between the axis and the labels

        /// <summary>
        /// Show/Hide grid lines per axis
        /// </summary>
        public bool ShowGridLine = true;
        /// <summary>
        /// Setting a title resizes the axis at once through UpdateSize, because the title's text
        /// width or height is part of the axis thickness.
        /// </summary>
        public ChartTitle Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                UpdateSize(); // we need to update the size of this chart
            }
        }		// the label for this axis
        public DockStyle Type
        {
            get { return m_type; }
            set { m_type = value; }
        }			// sets which axis rectangle the axis is to be displayed in
        public Color Color
        { get { return m_color; } set { m_color = value;} }				// the axis color
        /// <summary>
        /// Slot 0 holds the model units in which values are stored; slot 1 holds the other units.
        /// DisplayUnits picks a slot by m_uid, so with UnitSystem 0 values are shown in the model
        /// units themselves.
        /// </summary>
        protected Units[] m_units = new Units[2];
        public Units[] Units
        { get { return m_units; } set { m_units = value; } }
        public UnitSystem UnitSystem
        { 
            // UnitSystem is only a cast of m_uid, so any value assigned here must stay a valid
            // index into m_units, because DisplayUnits indexes the array with it.
            get { return (UnitSystem)m_uid; }
            set { m_uid = (int)value; }
        }
        public Units ModelUnits 
        { 
            // Returns null when the array is missing or empty; the conversion sites in this class
            // skip unit conversion when this is null.
            get 
            { 
                if (m_units == null || m_units.Length == 0) 
                    return null; 
                return m_units[0]; 
            } 
            set 
            { 
                if (m_units != null && m_units.Length != 0)
                    m_units[0] = value;
            }
        }
        public Units DisplayUnits 
        { 
            // Needs at least two slots. With the default two-slot array, UnitSystem 1 returns
            // m_units[1] and UnitSystem 0 returns the model units object.
            get 
            { 
                if (m_units == null || m_units.Length <= 1)
                    return null;
                return m_units[m_uid]; 
            }
            set 
            {
                // The setter stores into the slot chosen by m_uid, so with UnitSystem 0 it
                // replaces the model units as well.
                if (m_units != null && m_units.Length > 1)
                    m_units[m_uid] = value;
            }
        }
        /// <summary>
        /// sets the max and min properties below.
        /// </summary>

        public double MinVal
        {
            // Plain field access: changing MinVal or MaxVal rebuilds neither the ticks nor the
            // transformation; UpdateAxis or SetLimits do that.
            get { return m_min; }
            set { m_min = value; }
        }	// the minimum value of this axis
        public double MaxVal
        {
            get { return m_max; }
            set { m_max = value; }
        }	// the maximum value of this axis
        public string Format
        {
            get { return m_format; }
            set
            {
                m_format = value;
                // UpdateSize only remeasures the existing TickLabels, which were formatted with
                // the old string; the new format appears after the next UpdateTicks.
                UpdateSize();
            }
        }        // the Microsoft style formatter used to draw the axis labels
        /// <summary>
        /// Font for all axis and labels
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { 
                m_font = value;
                UpdateSize();
            }
        }        // the font used to draw the label and axis title
        public float TickLength
        {
            get { return m_tick_length; }
            set
            {
                m_tick_length = value;
                UpdateSize(); // we need to update the size of this chart
            }
        }		// sets the outside length of the ticks on the axis
        /// <summary>
        /// Inside/Outside Tick Styles.
        /// </summary>
        public bool ShowTickIn
        {
            get { return m_show_tick_in; }
            set { m_show_tick_in = value; }
        }
        /// <summary>
        /// Show/Hide Inside
        /// </summary>
        public bool ShowTickOut
        {
            get { return m_show_tick_out; }
            set
            {
                m_show_tick_out = value;
            }
        }
        public double MinorInterval
        {
            get { return m_pminor; }
            set
            {
                m_pminor = value;
                // With AutoScale on, TickLinear overwrites this step with half the computed major,
                // so a manual minor interval lasts only while AutoScale is off.
                UpdateTicks(); // we need to update the length of the ticks for this chart
            }
        }   // sets the distance between two internal ticks on this axis (real distance, not px)
        public double MajorInterval
        {
            get { return m_major; }
            set
            {
                // Without AutoScale, TickLinear keeps this value only when it is positive, not
                // larger than the span and at least a two-hundredth of it; otherwise it falls back
                // to a fifth of the span.
                m_major = value;
                UpdateTicks(); // we need to update the length of the ticks for this chart
            }
        }   // sets the distance between two labels on this axis, (real distance, not px)
        public float Width
        {
            // Each read remeasures every label with a temporary bitmap. A hidden axis reports
            // zero, so the chart leaves no room for it.
            get
            {
                if (!m_visible)
                    return 0;
                UpdateSize(); // we need to be up to date
                return m_draw_size.Width;
            }
        }		// the total width of this axis and all the information on it - draw_width is 2 times axis gap + the length of the longest number + the length of the title
        public float Height
        {
            get
            {
                if (!m_visible)
                    return 0;
                UpdateSize(); // we need to be up to date
                return m_draw_size.Height;
            }
        }
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                // Toggling visibility does not rebuild ticks. UpdateTicks returns at once for a
                // hidden axis, so the tick arrays keep whatever they held while the axis was
                // hidden.
                m_visible = value;
            }
        }		// sets whether or not this axis is visible
        /// <summary>
        /// Determines if the Axis can be zoomable
        /// </summary>
        public bool Zoomable
        {
            get { return m_zoomable; }
            set
            {
                m_zoomable = value;
            }
        }
        /// <summary>
        /// Sets/gets the reverse the axis.
        /// </summary>
        public bool Reverse
        {
            get { return m_reverse; }
            set
            {
                m_reverse = value;
            }
        }	// flips the axis
        /// <summary>
        /// Used to keep axes internal ticks the same distance apart, but still scale the axis
        /// </summary>
        public bool AutoScale
        {
            get { return m_auto_scale; }
            set
            {
                m_auto_scale = value;
                // Each of these auto setters rebuilds ticks right away, so the change is in
                // TickValues before the next paint.
                UpdateTicks();
            }
        }	// scal scales the data set only. not the axes
        /// <summary>
        /// Sets/Gets if axis minor is auto or manual.
        /// </summary>
        public bool AutoMinor
        {
            get { return m_auto_minor; }
            set
            {
                m_auto_minor = value;
                UpdateTicks();
            }
        }
        /// <summary>
        /// Sets/Gets if axis major is auto or manual.
        /// </summary>
        public bool AutoMajor
        {
            get { return m_auto_major; }
            set
            {
                m_auto_major = value;
                UpdateTicks();
            }
        }
        /// <summary>
        /// Sets/Gets if axis precision is auto or manual.
        /// </summary>
        public bool AutoPrecision
        {
            get { return m_auto_prec; }
            set
            {
                // Unlike the other auto flags this setter does not call UpdateTicks; the format
                // follows the flag on the next tick update.
                m_auto_prec = value;
            }
        }
        /// <summary>
        /// Sets/Gets axis pen line.
        /// </summary>
        public Pen AxisLine
        {
            // Pens are handed over by reference here; SetProperties instead copies each pen
            // through UpdatePen, so axes copied that way do not share Pen objects.
            get { return m_axis_pen; }
            set
            {
                m_axis_pen = value;
            }
        }    // the pen used to draw the axis line. if this is null, a default pen is created
        /// <summary>
        /// Sets/Gets tick line.
        /// </summary>
        public Pen TickLines
        {
            get { return m_tick_pen; }
            set
            {
                m_tick_pen = value; 
            }
        }   // the pen used to draw the tick lines, null uses a default pen
        /// <summary>
        /// Sets/Gets major line.
        /// </summary>
        public Pen MajorLines
        {
            get { return m_major_pen; }
            set
            {
                m_major_pen = value;
            }
        }	// the pen used to draw the major grid lines, if this is null, a default pen is created
        /// <summary>
        /// Sets/Gets Minor line.
        /// </summary>
        public Pen MinorLines
        {
            get { return m_minor_pen; }
            set
            {
                m_minor_pen = value;
            }
        }	// the pen used to draw the minor grid lines
        public TransformationType AxisType
        {
            get { return m_axistype; }
            set
            {
                m_axistype = value;
                UpdateTicks();
            }
        } // the axis type to be updated
        /// <summary>
        /// Tick positions in model units, filled by TickLinear or the logarithmic branch. DateTime
        /// axes keep their ticks in DateAxis.TickValues instead.
        /// </summary>
        public double[] TickValues {get;set;}
        /// <summary>
        /// Built alongside TickValues in the numeric branches; for DateTime axes
        /// UpdateDateTimeTicks fills it from the date ticks. UpdateSize measures these strings to
        /// size the axis.
        /// </summary>
        public string[] TickLabels { get; set; } // the calculated labels for this axis
        public Transformation Transformation
        {
            get { return m_trans; }
            // SetLine builds a new Transformation from m_min, m_max and the pixel ends each time a
            // side is drawn with a known range, keeping only the Type of the one assigned here.
            set { m_trans = value; }
        }		// shortcut function, to acess the internal transformation. you may assign a transformation to this axis. if you do so, all auto calculations for this axis will be forfeit. this effectively hands over control of a single axis
        /// <summary>
        /// Shows the Date Axis.
        /// </summary>
        public DateAxis DateAxis = new DateAxis();
        #endregion

        #region Constructors

        /// <summary>
        /// Creates the title with the axis visibility and the text "Title", and stores a
        /// dock-specific int array in m_c. Both unit slots stay null until the other constructor,
        /// SetProperties or SetValues fill them.
        /// </summary>
        public ChartAxis(BeltaVia parent, DockStyle dock, bool isVisible)
        {

            m_parent = parent;
            m_visible = isVisible;
            m_type = dock;
            this.m_title = new ChartTitle(parent, dock, isVisible, "Title");
            // Only the four side docks replace the array; None or Fill keep the field
            // initializer's values.
            switch (m_type)
            {
                case DockStyle.Left:
                    m_c = new int[4] { 0, -1, 1, 0 };
                    break;
                case DockStyle.Right:
                    m_c = new int[4] { 0, 1, 1, 0 };
                    break;
                case DockStyle.Top:
                    m_c = new int[4] { 1, 0, 0, 1 };
                    break;
                case DockStyle.Bottom:
                    m_c = new int[4] { 1, 0, 0, -1 };
                    break;
            }
        }    // creates a new instance of a ChartAxis, based upon a chart.
        /// <summary>
        /// Copies the first two entries of units into fresh UnitDimensionless objects via GetUnits,
        /// so the caller's array must hold at least two entries; the axis then owns its own unit
        /// objects.
        /// </summary>
        public ChartAxis(BeltaVia parent, DockStyle dock, bool isVisible, string text, Units[] units = null)
            : this(parent, dock, isVisible)
        {
            if (units != null)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (m_units[j] == null)
                        m_units[j] = new UnitDimensionless();
                    m_units[j].GetUnits(units[j]);
                }
            }
            // Replaces the title made by the chained constructor with a visible one carrying the
            // given text, even when the axis itself is hidden.
            m_title = new ChartTitle(parent, dock, true, text);
        }
        /// <summary>
        /// Returns a new Pen taking only colour, width and dash style from the source, so disposing
        /// or editing either pen leaves the other alone; other pen settings such as caps are not
        /// carried over.
        /// </summary>
        public Pen UpdatePen(Pen pen)
        {
            Pen npen = new Pen(pen.Color,pen.Width);
            npen.DashStyle = pen.DashStyle;
            return npen;
        }
        /// <summary>
        /// Sets the properties of an axis.
        /// </summary>
        /// <param name="axis">Instance of ChartAxis</param>
        /// <param name="isOpt">Options</param>
        /// <param name="isCP">Copy paste</param>
        /// <param name="updateText">Updates the tick text with regards to cell units.</param>
        public void SetProperties(ChartAxis axis, bool isOpt = true, bool isCP = false, bool updateText = false)
        {
            // A missing title is first built from the source title's dock, visibility and text, so
            // the SetProperties call below has a target.
            if (m_title == null)
                m_title = new ChartTitle(axis.m_parent,axis.Title.Dock, axis.Title.Visible, axis.Title.Text);

            m_title.SetProperties(axis.Title, isOpt,updateText);
            // With isOpt set, structural settings are copied too: dock, axis type, visibility,
            // scaling and precision flags, zoom flag, units and unit system. Without it only
            // styling, the auto-interval flags and intervals further down are taken.
            if (isOpt)
            {
                m_type = axis.Type;
                m_axistype = axis.AxisType;
                m_visible = axis.Visible;
                m_auto_scale = axis.AutoScale;
                m_auto_prec = axis.AutoPrecision;
                Zoomable = axis.Zoomable;
                if (Units != null && axis.Units != null)
                {
                    // Per slot: a null slot is created and filled from the source; an existing
                    // slot takes the source only when both share a Category; then slot 1 is filled
                    // from slot 0 when their Categories differ, keeping both slots of one kind.
                    for (int i = 0; i < 2; i++)
                    {
                        // Copy construct units if they don't exist
                        if (m_units[i] == null)
                        {
                            m_units[i] = new UnitDimensionless();
                            m_units[i].GetUnits(axis.Units[i]);
                        }
                        else if (axis.Units[i] != null && axis.Units[i].Category == m_units[i].Category)
                            m_units[i].GetUnits(axis.Units[i]);
                        // Set Model Units
                        if (i == 1 && m_units[i].Category != m_units[0].Category)
                            m_units[i].GetUnits(m_units[0]);
                    }
                }
                // The unit system is copied even when the units were not, so it must index a slot
                // that exists on this axis.
                UnitSystem = axis.UnitSystem;
            }
            // From here on settings are copied whatever isOpt is: precision flag, reverse, format,
            // font, pens, colour and the auto-interval flags.
            m_auto_prec = axis.AutoPrecision;
            m_reverse = axis.Reverse;
            m_format = axis.Format;
            // The font is rebuilt from name, size and style in points, so this axis owns a
            // separate Font object.
            m_font = new Font(axis.Font.Name, axis.Font.Size, axis.Font.Style,GraphicsUnit.Point);
            m_axis_pen = UpdatePen(axis.AxisLine);
            m_major_pen = UpdatePen(axis.MajorLines);
            m_minor_pen = UpdatePen(axis.MinorLines);
            m_tick_pen = UpdatePen(axis.TickLines);
            m_color = axis.Color;
            // Date settings are copied only when this axis is a DateTime axis after the copy
            // above, which with isOpt off means its own earlier type.
            if (m_axistype == TransformationType.DateTime)
                DateAxis.SetProperties(axis.DateAxis);
            m_auto_major = axis.AutoMajor;
            m_auto_minor = axis.AutoMinor;
            // Intervals are taken from the source only where the just-copied auto flag is off;
            // auto intervals keep the local values until UpdateTicks recomputes them.
            m_major = (!m_auto_major) ? axis.MajorInterval : m_major;
            m_pminor = (!m_auto_minor) ? axis.MinorInterval : m_pminor;
            // The range and view limits are copied only for a fixed-scale axis in a full-options
            // copy that is not a copy-paste; in other cases the local range stays and auto scaling
            // may recompute it.
            if ((!m_auto_scale) & isOpt && !isCP)
            {
                m_max = axis.MaxVal;
                m_min = axis.MinVal;
                MaxView = axis.MaxView;
                MinView = axis.MinView;
            }
            // Rebuilds ticks with the merged settings, which does nothing for a hidden axis. The
            // grid flag is copied afterwards and plays no part in ticks.
            UpdateTicks();
            ShowGridLine = axis.ShowGridLine;
        }
        /// <summary>
        /// Sets Values
        /// </summary>
        /// <param name="axis"></param>
        public void SetValues(ChartAxis axis)
        {
            // Copies values rather than styling: units in both slots, unit system, both intervals,
            // range and view limits, and the title, then rebuilds ticks. Unlike SetProperties,
            // unit slots are filled whatever their Category.
            if (Units != null && axis.Units != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (Units[i] == null)
                        Units[i] = new UnitDimensionless();
                    if (axis.Units[i] != null)
                        Units[i].GetUnits(axis.Units[i]);
                }
            }
            UnitSystem = axis.UnitSystem;
            m_major = axis.MajorInterval;
            m_pminor = axis.MinorInterval;
            MaxVal = axis.MaxVal;
            MinVal = axis.MinVal;
            MaxView = axis.MaxView;
            MinView = axis.MinView;
            // The title text is assigned after the title's SetProperties call, so the source text
            // is what remains.
            if (axis.Title != null)
            {
                m_title.SetProperties(axis.Title);
                m_title.Text = axis.Title.Text;
            }
            UpdateTicks();
        }
        #endregion

        #region Functions

        /// <summary>
        /// Prepares the range and rebuilds ticks. A zero-width range is widened by half a unit on
        /// each side, e.g. 3..3 becomes 2.5..3.5; a NaN range is left as it is because NaN never
        /// equals NaN.
        /// </summary>
        public void UpdateAxis()
        {
            if (MaxVal == MinVal)
            {
                MinVal = MinVal - 0.5;
                MaxVal = MaxVal + 0.5;
            }
            // Only a finite MaxVal lets auto scaling reset the view to the full range; UpdateTicks
            // runs in every case and may round the range further.
            if (AutoScale && !double.IsInfinity(MaxVal) && !double.IsNegativeInfinity(MaxVal) && !double.IsNaN(MaxVal))
            {
                InitTick();
                MaxView = MaxVal;
                MinView = MinVal;
            }
            UpdateTicks();
        }
        /// <summary>
        /// Measures with a throwaway 1x1 bitmap, so layout can be computed outside a paint event.
        /// The label extent is the maximum over all TickLabels, and the axis size then adds the
        /// title, two gaps and half a tick. Example for a left axis: title width 20, widest label
        /// 30, gap 2 and tick 8 give 20 + 30 + 4 + 4 = 58 pixels.
        /// </summary>
        public void UpdateSize()
        {
            using (Bitmap b = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    if (TickLabels != null && TickLabels.Length > 0)
                    {
                        SizeF size;
                        // Logarithmic labels hold only the exponent, drawn next to a large "10",
                        // so the first label's extent is the "10" plus the exponent in a font
                        // three points smaller: heights add and half the exponent width is added.
                        if (m_axistype == TransformationType.Logarithmic)
                        {
                            // measure the size of one unit
                            size = g.MeasureString("10", m_font);
                            m_label_size.Height = size.Height;
                            m_label_size.Width = size.Width;
                            // measure the size of the exponent
                            size = g.MeasureString(TickLabels[0], new Font(m_font.Name, m_font.Size - 3, m_font.Style));
                            m_label_size.Height += size.Height;
                            m_label_size.Width += size.Width / 2;
                        }
                        else
                        {
                            size = g.MeasureString(TickLabels[0], m_font);
                            m_label_size.Height = size.Height;
                            m_label_size.Width = size.Width;
                        }
                        // The loop starts at 1 because the first label was measured above; later
                        // labels are measured in the full font even on logarithmic axes.
                        for (int i = 1; i < TickLabels.Length; i++)
                        {
                            size = g.MeasureString(TickLabels[i], m_font);
                            m_label_size.Height = Math.Max(m_label_size.Height, size.Height);
                            m_label_size.Width = Math.Max(m_label_size.Width, size.Width);
                        }
                    }
                    // add them together to get the total size increment of the axis
                    if (m_type == DockStyle.Left || m_type == DockStyle.Right)
                    {
                        // Vertical axes grow sideways: title width, widest label, two gaps and
                        // half a tick. Their height is one label high.
                        m_draw_size.Width = m_title.TextWidth + m_label_size.Width + (2 * m_gap) + (m_tick_length / 2);
                        m_draw_size.Height = m_label_size.Height;
                    }
                    else if (m_title != null)
                    {
                        // Horizontal axes grow upwards or downwards by the title height, the
                        // tallest label, two gaps and half a tick; their width is the title width.
                        m_draw_size.Width = m_title.TextWidth;
                        m_draw_size.Height = m_title.TextHeight + m_label_size.Height + (2 * m_gap) + (m_tick_length / 2);
                    }
                }
            }
        }
        /// <summary>
        /// Rounds a range outward to round limits and picks a step, writing all three back through
        /// the refs. The decimal exponent of the span is read from the last two digits of its E2
        /// text, which drops the sign. Example: 0..37 gives "3.70E+001", exponent 1, leading digit
        /// 3, step 10 / 4 = 2.5; 37 / 2.5 = 14.8 lies within 6..15, so the result is 0..37.5 with
        /// step 2.5.
        /// </summary>
        public void SmartMaxMin(ref double minX, ref double maxX, ref double incX)
        {
            double minval = minX;
            double maxval = maxX;
            double diff = Math.Abs(maxval - minval);
            int exp = 0;
            // Get the floating point representation of difference.
            string number = String.Format("{0:E2}", diff);
            // int.TryParse leaves exp at 0 when the two characters do not parse.
            int.TryParse(number.Substring(number.Length - 2, 2), out exp);  // Get the exponent.
            float temp;
            // Spans up to 1 snap to a power of ten one digit finer than the span, and the step
            // ends as a tenth of the new range. Example: 0.12..0.47, span 0.35, text "3.50E-001",
            // exponent -1, scale 100, min 0.12, max (int)(48.5) / 100 = 0.48, step 0.036.
            if (diff <= 1.0) // if the range is less than 1
            {
                // For spans below 1 the parsed digits are the size of a negative exponent, so
                // negating them restores the sign the substring lost.
                if (number.Length > 3)
                    exp = -exp;   // positive exponent in between
                else
                    exp = 0;   // positive exponent in between
                temp = (float)Math.Pow(10, 1 - exp);
                minval = (((int)(minX * temp))) / temp;
                incX = Math.Pow(10, exp - 1);
                // Adding one fine step, then 0.5 before truncating, pushes the maximum up past the
                // data, as in 0.47 becoming 0.48.
                maxval = (((int)((maxX + incX) * temp + 0.5))) / temp;
                incX = (maxval - minval) / 10;
            }
            else    // if the range is greater than 1
            {
                if (number.Length > 3)
                    exp = exp;   // positive exponent in between
                else
                    exp = 0;   // positive exponent in between
                // For wider spans the scale is the power of ten of the span; a leading digit below
                // 6 starts from a quarter of it, otherwise from the whole power.
                temp = (float)Math.Pow(10, exp);
                int g;
                int.TryParse(number.Substring(0, 1), out g);
                // Only the first character is parsed, which is the leading digit of a positive
                // span in E2 text.
                if (g < 6)
                {
                    incX = temp / 4;
                }
                else
                    incX = temp;
                // The step is doubled above 15 intervals and halved below 6. Example: a span of 12
                // has leading digit 1, step 2.5 and only 4.8 intervals, so the step becomes 1.25.
                if ((diff / incX) > 15)
                    incX = incX * 2;
                else if ((diff / incX) < 6)
                    incX = incX / 2;
                // The minimum is truncated toward zero to a multiple of the step, and the span is
                // then measured from that new minimum.
                minval = (int)(minX / incX) * incX;
                diff = maxX - minval;
                // g is reused as a flag: 0 when the span is an exact multiple of the step,
                // otherwise 1 to add one more step, e.g. 14.8 steps of 2.5 become 15 and end at
                // 37.5.
                if (diff / incX == (int)(diff / incX))
                    g = 0;
                else
                    g = 1;
                maxval = minval + incX * ((int)(diff / incX) + g);
            }
            // When the minimum is unchanged and the span is at most a millionth, both limits shift
            // down by one step.
            if(minval == minX && minX + .000001 >= maxX)
            {
                minval = minval - incX;
                maxval = maxval - incX;
            }
            // A collapsed result is widened by one on each side with a step of 1, so a zero-width
            // range is not returned.
            if (minval == maxval)
            {
                minval = minval - 1;
                maxval = maxval + 1;
                incX = 1;
            }
            minX = minval;
            maxX = maxval;
        }
        /// <summary>
        /// Initializes the tick in the case auto scaling.
        /// </summary>
        public void InitTick()
        {
        }
        /// <summary> 
        /// Updates the tick.
        /// </summary>
        public void UpdateTicks()
        { 
            // this is what we are going to build
            if (!Visible) return;
            // customise ticks for DateAxis
            if (m_axistype == TransformationType.DateTime)
            {
                // DateTime axes write their ticks into DateAxis.TickValues and labels into
                // TickLabels, using the date frequency; TickValues is not touched on this path.
                UpdateDateTimeTicks(DateAxis.Frequency, ref DateAxis.TickValues);
                return;
            }
            // customise ticks for LogAxis;
            if (AxisType == TransformationType.Logarithmic)
            {
                // Log ticks are whole powers of ten covering the range. A non-positive maximum
                // becomes 0.1 and a non-positive minimum becomes 10^(top bracket - 2). Example:
                // 3..4500 gives brackets 0..4, ticks 1, 10, 100, 1000 and 10000 with labels "0" to
                // "4", and the range becomes 1..10000.
                if (m_max <= 0)
                    m_max = .1;
                double dtemp = Math.Log10(m_max);
                int max = (int)(Math.Ceiling(Math.Log10(m_max)));//	maximum bracket
                if (m_min <= 0)
                    m_min = Math.Pow(10, max - 2);
                int min = (m_min <= 0) ? 0 : (int)(Math.Floor(Math.Log10(m_min)));	// minimum bracket
                // When both ends share a bracket the top moves up one, e.g. 10..10 gives brackets
                // 1 and 1, so the ticks become 10 and 100.
                max = (max <= min) ? max + 1 : max;
                int count = max - min + 1; // total number of ticks
                int increm = 0;

                double diff = (m_max - m_min) / (count - 1); // interval between the values
                if (count < 0)
                {
                    increm = -1;
                    count = Math.Abs(count);
                }
                else
                    increm = 1;
                // Labels hold the integer exponents only; the draw routines put a "10" in front of
                // each.
                TickValues = new double[count];
                TickLabels = new string[count];
                int value = min;
                for (int i = 0; i < count; i++)
                {
                    TickValues[i] = Math.Pow(10, value);
                    TickLabels[i] = value.ToString();
                    value += increm;
                }
                // The range snaps to the outer ticks, so the transformation spans whole decades.
                m_min = TickValues[0];
                m_max = TickValues[count - 1];
            }
            else
                TickLinear();
        }
        /// <summary>
        /// Builds evenly spaced linear ticks. The range is converted to display units, then rounded
        /// under auto scale or checked against the stored steps, a major and minor step are chosen,
        /// a number format is picked from the step's exponent, and ticks are walked from min to
        /// max. Each tick is stored in model units with its label in display units, and any
        /// exception ends with no ticks.
        /// </summary>
        private void TickLinear()
        {
            try
            {
                // A zero-width range is opened by one unit with steps of 0.5 and 0.25 before
                // anything divides by the span.
                if (m_max - m_min == 0)
                {
                    m_max++;
                    m_major = .5;
                    m_pminor = .25; ;
                }

                double ma = m_major;
                double mi = m_pminor;
                // Seed step for the rounding below: the size of the current major step, or 1 when
                // it is zero.
                double m = (m_major > 0) ? m_major : (m_major < 0) ? -m_major : 1;

                // The limits are put in order, so a swapped m_min and m_max still give min <= max.
                double min = (m_min < m_max) ? m_min : m_max;
                double max = (m_max > m_min) ? m_max : m_min;
                if (double.IsNaN(min) || double.IsNaN(max))
                    return;
                int count = 0;
                // From here on the computation works in display units, so the step sizes are
                // chosen for the units shown in the labels.
                min = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(min, DisplayUnits) : min;
                max = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(max, DisplayUnits) : max;

                if (m_auto_scale)
                {
                    if (Type == DockStyle.Left || Type == DockStyle.Right)
                        Utilities.SmartMaxMin(ref min, ref max, ref m);
                    else
                        m = (max - min) / 10.0;
                    // Vertical axes take their limits and step from Utilities.SmartMaxMin;
                    // horizontal axes keep their limits and use a tenth of the span. The step is
                    // rounded to 15 decimals to strip binary noise before it sets counts and
                    // labels.
                    m = Math.Round(m, 15);

                    // The possibly rounded limits are converted back to model units and become
                    // both the stored range and the view.
                    m_min = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(min, ModelUnits) : min;
                    m_max = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(max, ModelUnits) : max;

                    MaxView = m_max;
                    MinView = m_min;

                    // Auto scaling sets both auto-interval flags, so the major step is the
                    // computed one and the minor step half of it; e.g. a horizontal range 0..50
                    // gives major 5 and minor 2.5.
                    m_auto_major = true;
                    if (m_auto_major)
                        ma = m;
                    m_auto_minor = true;
                    if (m_auto_minor)
                        mi = ma / 2;
                }
                else
                {
                    // For a fixed range, a stored major step is replaced by a fifth of the span
                    // when it is non-positive, larger than the span or below a two-hundredth of
                    // it; the minor step falls back to half the major when it is zero, not smaller
                    // than the major, or below a hundredth of it.
                    ma = (ma <= 0 || ma > (max - min) || ma < (max - min) / 200) ? (max - min) / 5 : ma;
                    mi = (mi == 0 || mi >= ma || mi < ma / 100) ? ma / 2 : mi;
                    if (m_auto_major)
                    {
                        // An automatic major step divides the span by the parent's nMajorTick,
                        // e.g. 0..100 with 4 gives 25 and a minor step of 12.5.
                        count = m_parent.nMajorTick;
                        ma = (max - min) / count;
                    }
                    if (m_auto_minor)
                    {
                        mi = ma / 2;
                    }
                }
                if (double.IsNaN(min) || double.IsNaN(max))
                    return;
                // A last check shared by both paths, after which both steps are stored in display
                // units.
                ma = (ma <= 0 || ma > (max - min)) ? (max - min) / 5 : ma;
                mi = (mi == 0) ? ma / 2 : mi;
                m_major = ma;
                m_pminor = mi;

                // Counting in decimal absorbs binary noise: for 0..0.3 with step 0.1, the ceiling
                // is 3, and 3 * 0.1 = 0.30000000000000004 converts to decimal 0.3, which is not
                // above the span, so count becomes 4 for 0, 0.1, 0.2 and 0.3. The arrays sized
                // here are replaced from the lists at the end.
                count = Convert.ToInt32(Math.Ceiling(((decimal)max - (decimal)min) / ((decimal)ma)));
                if ((decimal)(count * ma) <= ((decimal)max - (decimal)min))
                    count++;
                TickValues = new double[count];
                TickLabels = new string[count];
                // The exponent of the major step is read from the last four characters of its
                // scientific text and sets the decimals of the label format: whole-number steps
                // get none, fractional steps get the exponent's size plus one, and one more when
                // the step is below 1.
                string str = ma.ToString(".000E+000");
                str = ma.ToString(".000E+000");
                int t = 0;
                if (str.Length > 4)
                    int.TryParse(str.Substring(str.Length - 4), out t);
                if (ma == (int)ma)
                    t = 0;
                else
                {
                    if (t < 0)
                        t = Math.Abs(t);
                    t = t + 1;
                    if (ma < 1)
                    {
                        t = t + 1;
                        // Past six decimals, a step below 1 switches the labels to scientific E3
                        // when precision is automatic.
                        if (t > 6 && m_auto_prec)
                            m_format = "E3";
                    }
                }
                // Otherwise automatic precision becomes fixed-point with t decimals; an integer
                // step such as 5 gives "F0".
                if (ma >= 1 || (ma < 1 && t <= 6))
                    if(m_auto_prec)
                        m_format = "F" + t.ToString();
                double i = min;
                int k = 1;
                List<double> tickValues = new List<double>();
                List<string> tickLabels = new List<string>();
                double convVal = min * 100;
                // Walks from min in whole steps, recomputing each value as min + k * step rounded
                // to 15 decimals instead of adding repeatedly, so errors do not build up; 0..50
                // with step 5 yields 11 ticks from "0" to "50".
                while (i <= max)
                {
                    try
                    {
                        if (i > max)
                            i = max;
                        // With both units set, each display value is converted to model units for
                        // TickValues, while its label is formatted from the value converted back
                        // to display units.
                        if (ModelUnits != null && DisplayUnits != null)
                        {
                            if (DisplayUnits.Category != ModelUnits.Category)
                                i = ModelUnits.ConvertTo(i, ModelUnits);
                            else
                                i = DisplayUnits.ConvertTo(i, ModelUnits);
                            tickValues.Add(i);
                            if (DisplayUnits.Category != ModelUnits.Category)
                                convVal = ModelUnits.ConvertTo(i, ModelUnits);
                            else
                                convVal = ModelUnits.ConvertTo(i, DisplayUnits);
                            // The format is spliced into a composite format string, so m_format
                            // must be a valid .NET numeric format.
                            tickLabels.Add(string.Format("{0:" + m_format + "}", convVal));
                        }
                        else
                        {
                            tickValues.Add(i);
                            tickLabels.Add(string.Format("{0:" + m_format + "}", i));
                        }
                        i = Math.Round(min + k * ma, 15);
                        k++;
                    }
                    catch
                    {
                        tickLabels.Add(string.Format("{0:" + m_format + "}", i));
                    }
                }
                // The lists, not the arrays sized from count, become the published ticks.
                TickValues = tickValues.ToArray();
                TickLabels = tickLabels.ToArray();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // No ticks are drawn then. The labels are left null, as before the first
                // computation, since the chart's layout reads the last label when they are set.
                TickValues = new double[0];
                TickLabels = null;
            }
        }
        /// <summary>
        /// formats  a big number
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public string NumberFormat(string value, string format)
        {
            // Reformats a numeric string with the en-US culture. Text holding the current
            // culture's decimal separator is parsed as a double in that culture; other text as a
            // BigInteger, formatted as a long when it fits and by BigInteger otherwise. Text that
            // does not parse, or a format that throws FormatException, yields null, and an empty
            // string fails the BigInteger parse.
            string result = "";
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            if (value.Contains(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
            {
                double doubleVal;
                try
                {
                    if (double.TryParse(value, out doubleVal))
                        result = doubleVal.ToString(format, culture);
                    else
                        return null;
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else
            {
                long intVal;
                BigInteger bigintVal = BigInteger.Zero;
                if (BigInteger.TryParse(value, out bigintVal))
                {
                    // Values inside the long range are formatted through long; larger ones, such
                    // as a 30-digit integer, are formatted by BigInteger itself.
                    if (bigintVal >= long.MinValue && bigintVal <= long.MaxValue)
                    {
                        intVal = (long)bigintVal;
                        try
                        {
                            result = intVal.ToString(format, culture);
                        }
                        catch (FormatException)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        try
                        {
                            result = bigintVal.ToString(format, culture);
                        }
                        catch (FormatException)
                        {
                            return null;
                        }
                    }
                }
                else
                    return null;
            }
            return result;
        }
        public void SetGeoTicks()
        {

            // The span is the axis width in days, the unit UpdateDateTimeTicks uses for its
            // offsets. Each band sets the major tick kind and label format; Frequency is set only
            // in some bands and otherwise keeps its last value. Example: a 45-day span gives day
            // ticks every 4 days labelled "d-MMM-yy".
            double datediff = MaxVal - MinVal;
            // Every minor tick flag is cleared first; only the widest band turns one back on.
            DateAxis.SecondTick = false;
            DateAxis.MinuteTick = false;
            DateAxis.HourlyTick = false;
            DateAxis.DailyTick = false;
            DateAxis.WeeklyTick = false;
            DateAxis.MonthlyTick = false;
            DateAxis.YearlyTick = false;
            // Minute
            if (datediff < 0.0416666679084301)
            {
                // Spans below the first, fractional threshold get minute ticks labelled with
                // minutes and seconds.
                DateAxis.TicksMajor = DateTickType.MinTick;
                DateAxis.FormatDateTime = "mm:ss";
            }
            // Hour
            else if (datediff < 1.0)
            {
                // Below one day the ticks are hourly; from one day to under three they come every
                // two hours with day-and-hour labels.
                DateAxis.TicksMajor = DateTickType.HourTick;
                DateAxis.FormatDateTime = "hh:mm";
                DateAxis.Frequency = 1;
            }
            // nearest 3 hours
            else if (datediff < 3.0)
            {
                DateAxis.TicksMajor = DateTickType.HourTick;
                DateAxis.FormatDateTime = "d hh";
                DateAxis.Frequency = 2;
            }
            // days
            else if (datediff < 30.0)
            {
                // From 3 to under 30 days the ticks come every 2 days, and from 30 to under 90
                // every 4 days, both labelled "d-MMM-yy".
                DateAxis.TicksMajor = DateTickType.DayTick;
                DateAxis.FormatDateTime = "d-MMM-yy";
                DateAxis.Frequency = 2;
            }
            // month
            else if (datediff < 90.0)
            {
                DateAxis.TicksMajor = DateTickType.DayTick;
                DateAxis.FormatDateTime = "d-MMM-yy";
                DateAxis.Frequency = 4;
            }
            else if (datediff < 366.0)
            {
                // From 90 to under 366 days weekly ticks with month-year labels are used; spans up
                // to 732 and 1095 days raise Frequency to 2 and 3 weeks.
                DateAxis.TicksMajor = DateTickType.WeekTick;
                DateAxis.FormatDateTime = "MMM-yy";
            }
            else if (datediff < 732.0)
            {
                DateAxis.TicksMajor = DateTickType.WeekTick;
                DateAxis.FormatDateTime = "MMM-yy";
                DateAxis.Frequency = 2;
            }
            else if (datediff < 1095.0)
            {
                DateAxis.TicksMajor = DateTickType.WeekTick;
                DateAxis.FormatDateTime = "MMM-yy";
                DateAxis.Frequency = 3;
            }
            else 
            {
                // Spans of 1095 days or more get month ticks labelled with the year, plus monthly
                // minor ticks through MonthlyTick.
                DateAxis.TicksMajor = DateTickType.MonthTick;
                DateAxis.FormatDateTime = "yyyy";
                DateAxis.MonthlyTick = true;
            }
        }
        /// <summary>
        /// Builds DateTime ticks from the numeric range, read as day offsets from the parent's
        /// DateBase, writes them through the ref array and puts their labels in TickLabels. With
        /// AutoFormat the tick kind and interval come from SetGeoTicks, and the start is snapped
        /// down to its unit boundary, which also moves m_min.
        /// </summary>
        public void UpdateDateTimeTicks(int interval, ref DateTime[] tickValues)
        {
            List<DateTime> ticks = new List<DateTime>();
            // The limits are ordered first, so a swapped range still runs forward in time.
            double min = (m_min < m_max) ? m_min : m_max;
            double max = (m_max > m_min) ? m_max : m_min;

            // A DateBase whose OLE Automation value is 0 is replaced with the current time, so the
            // offsets have a base to count from.
            if (m_parent.DateBase.ToOADate() == 0)
                m_parent.DateBase = DateTime.Now;
            // The NaN check follows the DateBase fix, so an unset range leaves the ticks as they
            // were but still sets DateBase.
            if (double.IsNaN( min) || double.IsNaN(max))
                return;
            m_parent.DateBase.AddDays(min);
            // umax and tD are the range ends as calendar values; the tick loops below run from tD
            // past umax.
            DateTime umax = m_parent.DateBase.AddDays(max);
            DateTime tD = m_parent.DateBase.AddDays(min);

            // Without AutoFormat the caller's interval and the stored tick kind are used as given,
            // and the start is not snapped.
            if (DateAxis.AutoFormat)
            {
                // Set Tick according to difference.
                SetGeoTicks();
                interval = DateAxis.Frequency;
                // Format Datetimes to suit Tick Rate;
                if (DateAxis.TicksMajor == DateTickType.YearTick)
                {
                    tD = new DateTime(tD.Year, 1, 1);
                }
                else if (DateAxis.TicksMajor == DateTickType.MonthTick)
                {
                    tD = new DateTime(tD.Year, tD.Month, 1);
                }
                else if (DateAxis.TicksMajor == DateTickType.WeekTick)
                {
                    tD = new DateTime(tD.Year, tD.Month, tD.Day);
                }
                else if (DateAxis.TicksMajor == DateTickType.DayTick)
                {
                    tD = new DateTime(tD.Year, tD.Month, tD.Day);
                }
                else if (DateAxis.TicksMajor == DateTickType.HourTick)
                {
                    // Snapping keeps the fields of the tick unit and zeroes the finer ones, e.g.
                    // 14:20 becomes 14:00 for hour ticks.
                    tD = new DateTime(tD.Year, tD.Month, tD.Day, tD.Hour, 0, 0);
                }
                else if (DateAxis.TicksMajor == DateTickType.MinTick)
                {
                    tD = new DateTime(tD.Year, tD.Month, tD.Day, tD.Hour, tD.Minute, 0);
                }
                // m_min moves to the snapped start, so the next SetLine maps the first tick to the
                // start of the axis.
                m_min = tD.ToOADate() - m_parent.DateBase.ToOADate();
            }

            // Each loop adds one step before appending, so it stops on the first tick beyond umax.
            // Example: day ticks every 2 days from day 1 with umax on day 6 give days 1, 3, 5 and
            // 7. Week ticks step 7 * interval days; a tick kind without a loop here leaves only
            // the start.
            ticks.Add(tD);
            if (DateAxis.TicksMajor == DateTickType.YearTick)
            {
                tD = new DateTime(tD.Year, 1, 1);
                while (tD <= umax)
                {
                    tD = tD.AddYears(interval);
                    ticks.Add(tD);
                }
            }
            else if (DateAxis.TicksMajor == DateTickType.MonthTick)
            {
                tD = new DateTime(tD.Year, tD.Month, 1);
                while (tD <= umax)
                {
                    tD = tD.AddMonths(interval);
                    ticks.Add(tD);
                }
            }
            else if (DateAxis.TicksMajor == DateTickType.WeekTick)
            {
                tD = new DateTime(tD.Year, tD.Month, tD.Day);
                while (tD <= umax)
                {
                    tD = tD.AddDays((7 * interval));
                    ticks.Add(tD);
                }
            }
            else if (DateAxis.TicksMajor == DateTickType.DayTick)
            {
                tD = new DateTime(tD.Year, tD.Month, tD.Day);
                while (tD <= umax)
                {
                    tD = tD.AddDays(interval);
                    ticks.Add(tD);
                }
            }
            else if (DateAxis.TicksMajor == DateTickType.HourTick)
            {
                tD = new DateTime(tD.Year, tD.Month, tD.Day, tD.Hour, 0, 0);
                while (tD <= umax)
                {
                    tD = tD.AddHours(interval);
                    ticks.Add(tD);
                }
            }
            else if (DateAxis.TicksMajor == DateTickType.MinTick)
            {
                tD = new DateTime(tD.Year, tD.Month, tD.Day, tD.Hour, tD.Minute, 0);
                while (tD <= umax)
                {
                    tD = tD.AddMinutes(interval);
                    ticks.Add(tD);
                }
            }
            // The array is written through the ref parameter; UpdateTicks passes
            // DateAxis.TickValues, which the date draw routines read.
            tickValues = ticks.ToArray();
            // An empty format falls back to StringConstants.FormatDate and is stored, so the draw
            // routines format with the same string.
            if (DateAxis.FormatDateTime == "")
                DateAxis.FormatDateTime = StringConstants.FormatDate;
            TickLabels = new string[tickValues.Length];
            for (int i = 0; i < tickValues.Length; i++)
                TickLabels[i] = String.Format("{0:" + DateAxis.FormatDateTime + "}", tickValues[i]);
        }
        /// <summary>
        /// Sets left and right limits of an axis
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="interval"></param>
        public void SetLimits(float min, float max, float interval =0)
        {
            // Sets the range and major step from floats widened to double, then UpdateAxis widens
            // a zero span and rebuilds ticks. An interval of 0 is replaced in TickLinear: by the
            // automatic step under AutoScale or AutoMajor, otherwise by a fifth of the span.
            m_min = min;
            m_max = max;
            m_major = interval;
            UpdateAxis();
        }
        /// <summary>
        /// Checks if point is within the bounds of an axis
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool IsInside(Point point)
        {
            // Edges count as inside. The rectangle is whichever SetBounds stored during the last
            // side draw, so the answer reflects the last painted layout.
            if (point.X >= m_rect.Left && point.X <= m_rect.Right &&
                point.Y >= m_rect.Top && point.Y <= m_rect.Bottom)
                return true;
            else
                return false;
        }
        /// <summary>
        /// sets the bounds of the axis rectangle
        /// </summary>
        public void SetBounds(float x1, float y1, float x2, float y2)
        {
            // Each side draw passes two opposite corners, e.g. the left axis passes bottom before
            // top; Utilities.RectangleF builds the rectangle from them.
            m_rect = Utilities.RectangleF(x1, y1, x2, y2);
        }
        /// <summary>
        /// Records the axis ends and, once the range is known, rebuilds m_trans so m_min maps to
        /// begin and m_max to end, or the other way round when reversed. Vertical axes pass the
        /// bottom as begin, so larger values sit higher on screen.
        /// </summary>
        public void SetLine(PointF begin, PointF end)
        {

            m_begin = begin;
            m_end = end;
            if (double.IsNaN(m_min) || double.IsNaN(m_max))
                return;

            double min = m_min;
            double max = m_max;
            // Equal Y coordinates mean a horizontal axis mapped along X; any other pair is mapped
            // along Y.
            if (m_begin.Y == m_end.Y)
            {
                if (m_reverse)
                    m_trans = new Transformation(m_trans.Type, min, max, m_end.X, m_begin.X);
                else
                    m_trans = new Transformation(m_trans.Type, min, max, m_begin.X, m_end.X);
            }
            else
            {
                if (m_reverse)
                    m_trans = new Transformation(m_trans.Type, min, max, m_end.Y, m_begin.Y);
                else
                    m_trans = new Transformation(m_trans.Type, min, max, m_begin.Y, m_end.Y);
            }
        }

        /// <summary>
        /// Draws the axis on the graph in the Left position
        /// </summary>
        private void DrawLeftGregorianDate(Graphics g, RectangleF r)
        {
            string formtD = "";
            float pos = 0, t = 0;
            int day = 0;
            SizeF size = g.MeasureString(formtD, m_font);
            float left = m_gap * 2;
            int dayM, yearM;
            double daynum = 0.0;
            Brush brush = new SolidBrush(m_color);
            // The date draw routines read the first date tick at once, so DateAxis.TickValues must
            // hold at least one tick; Draw has already rejected a null array.
            DateTime pastD = DateAxis.TickValues[0];
            // Minor Ticks
            if (DateAxis.YearlyTick)
                PlotMinorTick(g, r, (int)DateTickType.YearTick);
            if (DateAxis.MonthlyTick)
                PlotMinorTick(g, r, (int)DateTickType.MonthTick);
            if (DateAxis.WeeklyTick)
                PlotMinorTick(g, r, (int)DateTickType.WeekTick);
            if (DateAxis.DailyTick)
                PlotMinorTick(g, r, (int)DateTickType.DayTick);
            if (DateAxis.HourlyTick)
                PlotMinorTick(g, r, (int)DateTickType.HourTick);
            if (DateAxis.MinuteTick)
                PlotMinorTick(g, r, (int)DateTickType.MinTick);
            if (DateAxis.SecondTick)
                PlotMinorTick(g, r, (int)DateTickType.SecondTick);
            // Major Ticks
            for (int i = 0; i < DateAxis.TickValues.Length; i++)
            {
                // Each major tick is placed by its day offset from DateBase. Between tick i and
                // the next, the inner loop walks one calendar unit at a time, drawing an
                // intermediate tick at each step on screen and at most one label per interval.
                pos = m_trans.Forward(DateAxis.TickValues[i].ToOADate() - m_parent.DateBase.ToOADate());
                // draw grid - if needed
                if (m_parent.ShowGrid && ShowGridLine)
                    g.DrawLine(m_major_pen, r.Left, pos, r.Right, pos);
                // draw tick - if needed
                g.DrawLine(m_tick_pen, r.Left, pos, r.Left + m_tick_length , pos);
                if (i < DateAxis.TickValues.Length - 1)
                {
                    pastD = DateAxis.TickValues[i];
                    DateTime currD = DateAxis.TickValues[i + 1];
                    bool fits = false;
                    float loc = 0.0f;
                    t = 0;
                    // tD is the label date: unless ShowPosTickLabels is set it moves half a unit
                    // ahead, so the label names the middle of the interval. t is reset to 0 above
                    // to mark the first step, which snaps pastD to the next unit boundary; later
                    // steps add a whole unit.
                    DateTime tD = pastD;
                    while (pastD < currD)
                    {
                        if (DateAxis.TicksMajor == DateTickType.YearTick)
                        {
                            // Years shift six months, counted from the start month on the first
                            // interval; e.g. a start in month 4 shifts 2 months.
                            day = (i == 0) ? 6 - pastD.Month : 6;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddMonths(day);
                            if (t==0)
                                pastD = new DateTime(pastD.Year + 1, 1, 1);
                            else
                                pastD = pastD.AddYears(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MonthTick)
                        {
                            // Months shift half their length in days, less the start day on the
                            // first interval; e.g. a 31-day month starting on day 10 shifts 15 -
                            // 10 = 5 days.
                            day = (i == 0) ? (DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2) - pastD.Day : DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(day);
                            // The month < 12 test keeps the snap from building month 13; December
                            // uses AddMonths instead. The day, hour and minute branches guard
                            // their own upper limits the same way.
                            if (t==0 && pastD.Month < 12)
                                pastD = new DateTime(pastD.Year, pastD.Month + 1, 1);
                            else
                                pastD = pastD.AddMonths(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.WeekTick)
                        {
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(3);
                            pastD = pastD.AddDays(7);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.DayTick)
                        {
                            // Days shift 12 hours, hours 30 minutes and minutes 30 seconds, each
                            // counted from the start's own hour, minute or second on the first
                            // interval.
                            day = (i == 0) ? (24 - pastD.Hour) / 2 : 12;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddHours(day);
                            if (t == 0 && pastD.Day < DateTime.DaysInMonth(pastD.Year, pastD.Month))
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day + 1);
                            else
                                pastD = pastD.AddDays(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.HourTick)
                        {
                            day = (i == 0) ? (60 - pastD.Minute) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddMinutes(day);
                            // add hours to date;
                            if (t == 0 && pastD.Hour < 23)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour + 1, 0, 0);
                            else
                                pastD = pastD.AddHours(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MinTick)
                        {
                            day = (i == 0) ? (60 - pastD.Second) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddSeconds(day);
                            if (t == 0 && pastD.Minute < 59)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour, pastD.Minute + 1, 0);
                            else
                                pastD = pastD.AddMinutes(1);
                        }
                        // On the first interval the step is clamped to the next major tick, so the
                        // walk ends exactly there.
                        if (i == 0 && pastD > currD)
                            pastD = currD;
                        daynum = pastD.ToOADate() - m_parent.DateBase.ToOADate();
                        t = m_trans.Forward(daynum);
                        // Break if first
                        if (!fits && i < DateAxis.TickValues.Length - 1)
                        {
                            if (DateAxis.FormatDateTime == "")
                                DateAxis.FormatDateTime = StringConstants.FormatDate;
                            // The label is placed halfway between the major tick and the current
                            // step, or on the major tick with ShowPosTickLabels, and drawn
                            // right-aligned to the left of the axis. Once drawn, fits stops
                            // further labels and label-date shifts in this interval.
                            formtD = String.Format("{0:" + DateAxis.FormatDateTime + "}", tD);
                            if (DateAxis.ShowPosTickLabels)
                                loc = pos;
                            else
                                loc = (t + pos) / 2;
                            size = g.MeasureString(formtD, m_font);
                            // A label is drawn only if its top edge is at or above the bottom edge
                            // of the plot.
                            if (loc - (size.Height / 2) <= r.Bottom)
                            {
                                g.DrawString(formtD, m_font, brush, r.Left - left - size.Width, loc - (size.Height / 2));
                                fits = true;
                            }
                        }
                        // Intermediate ticks and grid lines are drawn only while the step is at or
                        // above the bottom edge.
                        if (t <= r.Bottom)
                        {
                            // draw grid - if needed
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_major_pen, r.Left, t, r.Right,t);
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, r.Left, t, r.Left + m_tick_length, t);
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Left position
        /// </summary>
        private void DrawLeftValues(Graphics g, RectangleF r)
        {
            float pos = 0;
            SizeF size = g.MeasureString("", m_font);
            float left = m_gap * 2;
            double max, nextVal = 0;
            double nval = 0;
            Brush brush = new SolidBrush(m_color);
            // Draws numeric ticks, labels and minor ticks on the left edge; a null TickValues
            // gives a count of zero and draws nothing.
            int count = TickValues != null ? TickValues.Length : 0;
            for (int i = 0; i < count; i++)
            {
                if (!double.IsNaN(TickValues[i]))
                {
                    if (TickValues[i] <= m_max)
                    {
                        // With the grid shown, a major tick draws only a full grid line; without
                        // it, a tick of full length inward from the left edge.
                        pos = m_trans.Forward(TickValues[i]);
                        // draw grid - if needed
                        if (m_parent.ShowGrid && ShowGridLine)
                            g.DrawLine(m_major_pen, r.Left, pos, r.Right, pos);
                        else
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, r.Left, pos, r.Left + m_tick_length, pos);
                    }
                    // Logarithmic labels are a "10" right-aligned left of the axis, with the
                    // exponent in a font three points smaller raised above it.
                    if (m_axistype == TransformationType.Logarithmic)
                    {
                        size = g.MeasureString("10", m_font);
                        g.DrawString("10", m_font, brush, r.Left - left - size.Width, pos - (size.Height / 2));
                        size = g.MeasureString(TickLabels[i], m_font);
                        g.DrawString(TickLabels[i], new Font(m_font.Name, m_font.Size - 3), brush, r.Left - left - (size.Width / 2), pos - size.Height);
                    }
                    else
                    {
                        size = g.MeasureString(TickLabels[i], m_font);
                        g.DrawString(TickLabels[i], m_font, brush, r.Left - left - size.Width, pos - (size.Height / 2));
                    }
                    // Minor ticks are placed between consecutive major ticks, working in display
                    // units because the steps are stored in them.
                    if (m_axistype != TransformationType.Logarithmic && i <= TickValues.Length - 1)
                    {
                        max = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(m_max, DisplayUnits) : m_max;
                        // j runs over major / minor steps, e.g. 5 / 2.5 = 2. From tick 0 the
                        // candidates are 2.5 and 5; 5 is not below the next tick 5, so one minor
                        // tick lies between each pair, and none follow the last tick because i <
                        // count - 1 fails there.
                        for (int j = 1; j <= (m_major / m_pminor); j++)
                        {
                            nval = TickValues[i];
                            nval = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(nval, DisplayUnits) : nval;
                            if (i < count-1)
                            {
                                nextVal = TickValues[i+1];
                                nextVal = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(nextVal, DisplayUnits) : nextVal;
                            }
                            nval = nval + (j * m_pminor);
                            if (nval <= max && i < count-1 && nval < nextVal)
                            {
                                // The candidate goes back to model units before the
                                // transformation, which works on stored values.
                                nval = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(nval, ModelUnits) : nval;
                                pos = m_trans.Forward(nval);
                                if (m_parent.ShowGrid && ShowGridLine)
                                    g.DrawLine(m_minor_pen, r.Left, pos, r.Right, pos);
                                g.DrawLine(m_tick_pen, r.Left, pos, r.Left + (m_tick_length / 2), pos);
                            }
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph.
        /// </summary>
        public virtual void DrawLeftAxis(System.Drawing.Graphics g, System.Drawing.RectangleF r)
        {
            // Lays out a left axis. SetLine and SetBounds run first because the title placement
            // and every tick position depend on the rebuilt transformation and strip.
            float left = m_gap * 2;
            Brush brush = new SolidBrush(m_color);

            // set the basic parameters
            SetLine(new PointF(r.Left, r.Bottom), new PointF(r.Left, r.Top));
            // The hit-test strip spans the whole axis width to the left of the plot, from bottom
            // to top.
            SetBounds(r.Left - m_draw_size.Width, r.Bottom, r.Left, r.Top);

            // draw the title
            string Tbu = m_title.Text;
            // The unit suffix is added only for drawing and the saved text is restored right
            // after, so repeated paints do not keep appending suffixes.
            if (DisplayUnits != null && m_axistype != TransformationType.DateTime)
            {
                m_title.Text += DisplayUnits.AsPrefix();
            }
            // The title takes the leftmost TextWidth of the strip, outside the labels.
            m_title.SetBounds(r.Left - m_draw_size.Width, r.Bottom, r.Left - m_draw_size.Width + m_title.TextWidth, r.Top);
            m_title.Draw(g);
            m_title.Text = Tbu;
            //Draw Datetime Axis.
            if (m_axistype == TransformationType.DateTime)
            {
                DrawLeftGregorianDate(g, r);
            }
            else
            {
                DrawLeftValues(g, r);
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Top Position
        /// </summary>
        public virtual void DrawTopAxis(Graphics g, RectangleF r)
        {
            // set basic properties
            SetLine(new PointF(r.Left, r.Top), new PointF(r.Right, r.Top));
            // The top strip sits above the plot and is m_draw_size.Height tall.
            SetBounds(r.Left, r.Top - m_draw_size.Height, r.Right, r.Top);
            // A missing display unit is created as a UnitDimensionless filled from the model units
            // before the title is drawn; the setter stores it only when m_units has at least two
            // slots.
            if (DisplayUnits == null && ModelUnits != null)
            {
                DisplayUnits = new UnitDimensionless();
                if (DisplayUnits != null)
                    DisplayUnits.GetUnits(ModelUnits);
            }
            string Tbu = m_title.Text;
            if (DisplayUnits != null && m_axistype != TransformationType.DateTime)
            {
                m_title.Text += DisplayUnits.AsPrefix();
            }
            // The title takes the top TextHeight of the strip, above the labels.
            m_title.SetBounds(r.Left, r.Top - m_draw_size.Height, r.Right, r.Top - m_draw_size.Height + m_title.TextHeight);
            m_title.Draw(g);
            m_title.Text = Tbu;
            //Draw Datetime Axis.
            if (m_axistype == TransformationType.DateTime)
            {
                DrawTopGregorianDate(g, r);
            }
            else
            {
                DrawTopValues(g, r);
            }
        }
        /// <summary>
        /// Draws one minor tick per calendar unit of the given kind, stepping from the first major
        /// date tick until the last is reached; the do-while steps at least once. Each step is
        /// placed by its day offset from DateBase and drawn only inside the rectangle; grid mode
        /// draws a minor grid line, otherwise a half-length tick inward from the docked edge.
        /// </summary>
        private void PlotMinorTick(Graphics g, RectangleF r, int datetick)
        {
            float t;
            // The step comes before drawing, so the first minor tick lies one unit after the first
            // major tick.
            DateTime tD = DateAxis.TickValues[0];
            do
            {
                switch ((DateTickType)datetick)
                {
                    case DateTickType.YearTick:
                        tD = tD.AddYears(1);
                        break;
                    case DateTickType.MonthTick:
                        tD = tD.AddMonths(1);
                        break;
                    case DateTickType.WeekTick:
                        tD = tD.AddDays(7);
                        break;
                    case DateTickType.DayTick:
                        tD = tD.AddDays(1);
                        break;
                    case DateTickType.HourTick:
                        tD = tD.AddHours(1);
                        break;
                    case DateTickType.MinTick:
                        tD = tD.AddMinutes(1);
                        break;
                    case DateTickType.SecondTick:
                        tD = tD.AddSeconds(1);
                        break;
                }
                // With ModelUnits set, the offset goes through ModelUnits.ConvertTo toward
                // DisplayUnits before it is placed.
                double tval = ModelUnits != null ? ModelUnits.ConvertTo(tD.ToOADate() - m_parent.DateBase.ToOADate(), DisplayUnits) : tD.ToOADate() - m_parent.DateBase.ToOADate();
                t = m_trans.Forward(tval);
                // Vertical axes test both top and bottom; horizontal axes test only the right
                // edge.
                if ((m_type == DockStyle.Left || m_type == DockStyle.Right) ? (t >= r.Top && t <= r.Bottom) : t <= r.Right)
                {
                    switch (m_type)
                    {
                        case DockStyle.Left:
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_minor_pen, r.Left, t, r.Right, t);
                            else
                                g.DrawLine(m_tick_pen, r.Left, t, r.Left + m_tick_length / 2, t);
                            break;
                        case DockStyle.Right:
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_minor_pen, r.Right, t, r.Left, t);
                            else
                                g.DrawLine(m_tick_pen, r.Right, t, r.Right - m_tick_length / 2, t);
                            break;
                        case DockStyle.Bottom:
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_minor_pen, t, r.Bottom, t, r.Top);
                            else
                                g.DrawLine(m_tick_pen, t, r.Bottom, t, r.Bottom - m_tick_length / 2);
                            break;
                        case DockStyle.Top:
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_minor_pen, t, r.Top, t, r.Bottom);
                            else
                                g.DrawLine(m_tick_pen, t, r.Top, t, r.Top + m_tick_length / 2);
                            break;
                    }
                }
            }
            while (tD < DateAxis.TickValues[DateAxis.TickValues.Length - 1]);
        }
        /// <summary>
        /// Draws the axis on the graph in the Top Position
        /// </summary>
        private void DrawTopGregorianDate(Graphics g, RectangleF r)
        {

            // Same interval walk as the left date axis but along X: labels are centred above the
            // top edge, and steps beyond the right edge get no tick.
            float t;
            float left = m_gap * 2;
            double daynum;
            Brush brush = new SolidBrush(m_color);
            string formtD = "";
            float loc = 0;
            int day = 0;
            DateTime pastD = DateAxis.TickValues[0];
            // Minor Ticks
            if (DateAxis.YearlyTick)
                PlotMinorTick(g, r, (int)DateTickType.YearTick);
            if (DateAxis.MonthlyTick)
                PlotMinorTick(g, r, (int)DateTickType.MonthTick);
            if (DateAxis.WeeklyTick)
                PlotMinorTick(g, r, (int)DateTickType.WeekTick);
            if (DateAxis.DailyTick)
                PlotMinorTick(g, r, (int)DateTickType.DayTick);
            if (DateAxis.HourlyTick)
                PlotMinorTick(g, r, (int)DateTickType.HourTick);
            if (DateAxis.MinuteTick)
                PlotMinorTick(g, r, (int)DateTickType.MinTick);
            if (DateAxis.SecondTick)
                PlotMinorTick(g, r, (int)DateTickType.SecondTick);
            // Major Ticks
            for (int i = 0; i < DateAxis.TickValues.Length; i++)
            {
                daynum = DateAxis.TickValues[i].ToOADate() - m_parent.DateBase.ToOADate();
                t = m_trans.Forward(daynum);
                // Major ticks beyond the right edge are pinned to it rather than skipped.
                if (t > r.Right)
                    t = r.Right;
                // draw grid - if needed
                if (m_parent.ShowGrid && ShowGridLine)
                    g.DrawLine(m_major_pen, t, r.Top, t, r.Bottom);
                // draw tick - if needed
                g.DrawLine(m_tick_pen, t, r.Top, t, r.Top + m_tick_length);


                if (i < DateAxis.TickValues.Length - 1)
                {
                    pastD = DateAxis.TickValues[i];
                    DateTime currD = DateAxis.TickValues[i + 1];
                    bool fits = false;
                    float tick = 0.0f;
                    loc = 0.0f;
                    DateTime tD = pastD;
                    while (pastD < currD)
                    {
                        if (DateAxis.TicksMajor == DateTickType.YearTick)
                        {
                            day = (i == 0) ? 6 - pastD.Month : 6;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddMonths(day);
                            // loc is 0 only before the first step, so the first step snaps to the
                            // next boundary and later ones add a whole unit.
                            if (loc == 0)
                                pastD = new DateTime(pastD.Year + 1, 1, 1);
                            else
                                pastD = pastD.AddYears(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MonthTick)
                        {
                            day = (i == 0) ? (DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2) - pastD.Day : DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(day);
                            if (loc == 0 && pastD.Month < 12)
                                pastD = new DateTime(pastD.Year, pastD.Month + 1, 1);
                            else
                                pastD = pastD.AddMonths(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.WeekTick)
                        {
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(3);
                            pastD = pastD.AddDays(7);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.DayTick)
                        {
                            day = (i == 0) ? (24 - pastD.Hour) / 2 : 12;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddHours(day);
                            if (loc == 0 && pastD.Day < DateTime.DaysInMonth(pastD.Year, pastD.Month))
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day + 1);
                            else
                                pastD = pastD.AddDays(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.HourTick)
                        {
                            day = (i == 0) ? (60 - pastD.Minute) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddMinutes(day);
                            // add hours to date;
                            if (loc == 0 && pastD.Hour < 23)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour + 1, 0, 0);
                            else
                                pastD = pastD.AddHours(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MinTick)
                        {
                            day = (i == 0) ? (60 - pastD.Second) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddSeconds(day);
                            if (loc == 0 && pastD.Minute < 59)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour, pastD.Minute + 1, 0);
                            else
                                pastD = pastD.AddMinutes(1);
                        }
                        if (i == 0 && pastD > currD)
                            pastD = currD;
                        daynum = pastD.ToOADate() - m_parent.DateBase.ToOADate();
                        loc = m_trans.Forward(daynum);
                        // Break if first
                        if (!fits && i < DateAxis.TickValues.Length - 1)
                        {
                            if (DateAxis.FormatDateTime == "")
                                DateAxis.FormatDateTime = StringConstants.FormatDate;
                            formtD = String.Format("{0:" + DateAxis.FormatDateTime + "}", tD);
                            if (DateAxis.ShowPosTickLabels)
                                tick = t;
                            else
                                tick = (loc + t) / 2;
                            SizeF size = g.MeasureString(formtD, m_font);
                            // The label is drawn only if its left edge is at or before the right
                            // edge of the plot.
                            if (tick - (size.Width / 2) <= r.Right)
                            {
                                g.DrawString(formtD, m_font, brush, tick - (size.Width / 2), r.Top - left - size.Height);
                                fits = true;
                            }
                        }
                        if (loc <= r.Right)
                        {
                            // draw grid - if needed
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_major_pen, loc, r.Top, loc, r.Bottom);
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, loc, r.Top, loc, r.Top + m_tick_length);
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Top Position
        /// </summary>
        private void DrawTopValues(Graphics g, RectangleF r)
        {
            float t;
            SizeF size;
            float left = m_gap * 2;
            Brush brush = new SolidBrush(m_color);
            int count = TickValues != null ? TickValues.Length : 0;
            // Top ticks, labels and minor ticks are drawn only where the tick is at or left of the
            // right edge. The loop reads TickValues.Length directly and relies on Draw having
            // rejected a null array.
            for (int i = 0; i < TickValues.Length; i++)
            {
                t = m_trans.Forward(TickValues[i]);
                if (t <= r.Right)
                {
                    if (m_parent.ShowGrid && ShowGridLine)
                        g.DrawLine(m_major_pen, t, r.Top, t, r.Bottom);
                    else
                        g.DrawLine(m_tick_pen, t, r.Top, t, r.Top + m_tick_length);
                    if (m_axistype == TransformationType.Logarithmic)
                    {
                        size = g.MeasureString("10", m_font);
                        float loc = r.Top - left - size.Height;
                        // For logarithmic labels the "10" is centred on the tick above the axis,
                        // and the exponent is drawn to its upper right in the smaller font.
                        t = t - (size.Width/2);
                        g.DrawString("10", m_font, brush, t, loc);
                        size = g.MeasureString(TickLabels[i], m_font);
                        g.DrawString(TickLabels[i], new Font(m_font.Name, m_font.Size - 3), brush, t + left + (size.Width / 2), loc - (size.Height / 2));
                    }
                    else
                    {
                        size = g.MeasureString(TickLabels[i], m_font);
                        g.DrawString(TickLabels[i], m_font, brush, t - (size.Width / 2), r.Top - left - size.Height);
                        if (m_axistype != TransformationType.Logarithmic && i < TickValues.Length - 1)
                        {
                            double max = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(m_max, DisplayUnits) : m_max;
                            double maja = ModelUnits != null ? ModelUnits.ConvertTo(m_major, DisplayUnits) : m_major;
                            // Minor ticks use the same display-unit stepping as the left axis:
                            // only candidates below the next major tick and not above the maximum
                            // are drawn.
                            for (int j = 1; j <= (m_major / m_pminor); j++)
                            {
                                double nval = TickValues[i];
                                nval = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(nval, DisplayUnits) : nval;
                                if (i < count - 1)
                                {
                                    maja = TickValues[i + 1];
                                    maja = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(maja, DisplayUnits) : maja;
                                }
                                nval = nval + (j * m_pminor);
                                if (nval <= max && i < count - 1 && nval < maja)
                                {
                                    nval = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(nval, ModelUnits) : nval;
                                    t = m_trans.Forward(nval);
                                    if (m_parent.ShowGrid && ShowGridLine)
                                        g.DrawLine(m_minor_pen, t, r.Top, t, r.Bottom);
                                    g.DrawLine(m_tick_pen, t, r.Top, t, r.Top + m_tick_length / 2);
                                }
                            }
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Bottom Position
        /// </summary>
        private void DrawBottomGregorianDate(Graphics g, RectangleF r)
        {

            float t;
            float left = m_gap * 2;
            Brush brush = new SolidBrush(m_color);
            string formtD = "";
            float loc = 0;
            // The bottom date routine builds missing date ticks itself through UpdateTicks before
            // reading the first one.
            if (DateAxis.TickValues == null)
                UpdateTicks();
            DateTime pastD = DateAxis.TickValues[0];
            // Minor Ticks
            if (DateAxis.YearlyTick)
                PlotMinorTick(g, r, (int)DateTickType.YearTick);
            if (DateAxis.MonthlyTick)
                PlotMinorTick(g, r, (int)DateTickType.MonthTick);
            if (DateAxis.WeeklyTick)
                PlotMinorTick(g, r, (int)DateTickType.WeekTick);
            if (DateAxis.DailyTick)
                PlotMinorTick(g, r, (int)DateTickType.DayTick);
            if (DateAxis.HourlyTick)
                PlotMinorTick(g, r, (int)DateTickType.HourTick);
            if (DateAxis.MinuteTick)
                PlotMinorTick(g, r, (int)DateTickType.MinTick);
            if (DateAxis.SecondTick)
                PlotMinorTick(g, r, (int)DateTickType.SecondTick);
            // Major Ticks
            double daynum;
            int day = 0;
            for (int i = 0; i < DateAxis.TickValues.Length; i++)
            {
                pastD = DateAxis.TickValues[i];
                daynum = DateAxis.TickValues[i].ToOADate() - m_parent.DateBase.ToOADate();
                t = m_trans.Forward(daynum);
                if (t > r.Right)
                    t = r.Right;
                // Major ticks and grid lines go on every date tick but the last, which
                // UpdateDateTimeTicks generates as the first tick beyond the range end.
                if (i < DateAxis.TickValues.Length - 1)
                {
                    // draw grid - if needed
                    if (m_parent.ShowGrid && ShowGridLine)
                        g.DrawLine(m_major_pen, t, r.Bottom, t, r.Top);
                    // draw tick - if needed
                    g.DrawLine(m_tick_pen, t, r.Bottom, t, r.Bottom - m_tick_length);
                }
                if (i < DateAxis.TickValues.Length - 1)
                {

                    DateTime currD = DateAxis.TickValues[i + 1];
                    bool fits = false;
                    float tick = 0.0f;
                    loc = 0.0f;
                    DateTime tmpD = pastD;
                    while (pastD < currD)
                    {
                        if (DateAxis.TicksMajor == DateTickType.YearTick)
                        {
                            day = (i == 0) ? 6 - pastD.Month : 6;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddMonths(day);
                            // As on the other date sides, loc being 0 marks the first step of an
                            // interval, which snaps to the next unit boundary.
                            if (loc == 0)
                                pastD = new DateTime(pastD.Year + 1, 1, 1);
                            else
                                pastD = pastD.AddYears(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MonthTick)
                        {
                            day = (i == 0) ? (DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2) - pastD.Day : DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddDays(day);
                            if (loc == 0 && pastD.Month < 12)
                                pastD = new DateTime(pastD.Year, pastD.Month + 1, 1);
                            else
                                pastD = pastD.AddMonths(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.WeekTick)
                        {
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddDays(3);
                            pastD = pastD.AddDays(7);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.DayTick)
                        {
                            day = (i == 0) ? (24 - pastD.Hour) / 2 : 12;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddHours(day);
                            if (loc == 0 && pastD.Day < DateTime.DaysInMonth(pastD.Year, pastD.Month))
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day + 1);
                            else
                                pastD = pastD.AddDays(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.HourTick)
                        {
                            day = (i == 0) ? (60 - pastD.Minute) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddMinutes(day);
                            // add hours to date;
                            if (loc == 0 && pastD.Hour < 23)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour + 1, 0, 0);
                            else
                                pastD = pastD.AddHours(1);

                        }
                        else if (DateAxis.TicksMajor == DateTickType.MinTick)
                        {
                            day = (i == 0) ? (60 - pastD.Second) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tmpD = tmpD.AddSeconds(day);
                            if (loc == 0 && pastD.Minute < 59)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour, pastD.Minute + 1, 0);
                            else
                                pastD = pastD.AddMinutes(1);
                        }
                        if (i == 0 && pastD > currD)
                            pastD = currD;
                        daynum = pastD.ToOADate() - m_parent.DateBase.ToOADate();
                        loc = m_trans.Forward(daynum);
                        // Break if first
                        if (!fits && i < DateAxis.TickValues.Length - 1)
                        {
                            if (DateAxis.FormatDateTime == "")
                                DateAxis.FormatDateTime = StringConstants.FormatDate;
                            formtD = string.Format("{0:" + DateAxis.FormatDateTime + "}", tmpD);
                            if (DateAxis.ShowPosTickLabels)
                                tick = t;
                            else
                                tick = (loc + t) / 2;
                            SizeF size = g.MeasureString(formtD, m_font);
                            if (tick - (size.Width / 2) <= r.Right)
                            {
                                // Labels hang below the bottom edge by the gap, centred on their
                                // position.
                                g.DrawString(formtD, m_font, brush, tick - (size.Width / 2), r.Bottom + left);
                                fits = true;
                            }
                        }
                        if (loc <= r.Right)
                        {
                            // draw grid - if needed
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_major_pen, loc, r.Bottom, loc, r.Top);
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, loc, r.Bottom, loc, r.Bottom - m_tick_length);
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Bottom Position
        /// </summary>
        public virtual void DrawBottomAxis(Graphics g, RectangleF r)
        {
            float t;
            // The bottom axis adds two pixels to the usual double gap between the edge and the
            // labels.
            float left = m_gap * 2 + 2;
            double max, nextVal;
            Brush brush = new SolidBrush(m_color);

            // set the basic parameters
            SetLine(new PointF(r.Left, r.Bottom), new PointF(r.Right, r.Bottom));
            // The strip runs below the plot and is m_draw_size.Height tall.
            SetBounds(r.Left, r.Bottom, r.Right, r.Bottom + m_draw_size.Height);

            // draw the title
            string Tbu = m_title.Text;
            if (DisplayUnits != null && m_axistype != TransformationType.DateTime)
            {
                m_title.Text += DisplayUnits.AsPrefix();
            }
            // The title fills the bottom TextHeight of the strip, below the labels.
            m_title.SetBounds(r.Left, r.Bottom + m_draw_size.Height - m_title.TextHeight, r.Right, r.Bottom + m_draw_size.Height);
            m_title.Draw(g);
            m_title.Text = Tbu;
            //Draw Datetime Axis.
            if (m_axistype == TransformationType.DateTime)
            {
                DrawBottomGregorianDate(g, r);
            }
            else
            {
                int count = TickValues != null ? TickValues.Length : 0;
                for (int i = 0; i < count; i++)
                {
                    if (!double.IsNaN(TickValues[i]))
                    {
                        t = m_trans.Forward(TickValues[i]);
                        // Ticks outside the horizontal extent of the plot are skipped entirely,
                        // label included.
                        if (t >= r.Left && t <= r.Right)
                        {
                            // draw grid - if needed
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_major_pen, t, r.Bottom, t, r.Top);
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, t, r.Bottom, t, r.Bottom - m_tick_length);
                            SizeF size;
                            if (m_axistype == TransformationType.Logarithmic)
                            {
                                size = g.MeasureString("10", m_font);
                                // Logarithmic labels put the "10" half a line lower, centred on
                                // the tick, and the exponent above it starting at the tick, in a
                                // temporary font disposed after use.
                                g.DrawString("10", m_font, brush, t - (size.Width / 2), r.Bottom + left + (size.Height / 2));
                                size = g.MeasureString(TickLabels[i], m_font);
                                using (Font expFont = new Font(m_font.Name, m_font.Size - 3))
                                    g.DrawString(TickLabels[i], expFont, brush, t, r.Bottom + left);

                            }
                            else
                            {
                                size = g.MeasureString(TickLabels[i], m_font);
                                using (Font labelFont = new Font(m_font.Name, m_font.Size))
                                    g.DrawString(TickLabels[i], labelFont, brush, t - (size.Width / 2), r.Bottom + left);
                            }
                            if (m_axistype != TransformationType.Logarithmic)
                            {
                                max = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(m_max, DisplayUnits) : m_max;
                                double maja = ModelUnits != null ? ModelUnits.ConvertTo(m_major, DisplayUnits) : m_major;
                                for (int j = 1; j <= (m_major / m_pminor); j++)
                                {
                                    double nval = TickValues[i];
                                    nval = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(nval, DisplayUnits) : nval;
                                    // After the last major tick the limit becomes the maximum
                                    // itself, so minor ticks may continue up to m_max beyond the
                                    // last tick.
                                    if (i < count - 1)
                                    {
                                        maja = TickValues[i + 1];
                                        maja = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(maja, DisplayUnits) : maja;
                                    }
                                    else
                                        maja = max;
                                    nval = nval + (j * m_pminor);
                                    // A candidate is drawn only when it is not above the maximum,
                                    // below the next limit, and inside the horizontal extent of
                                    // the plot.
                                    if (nval <= max && i <= count - 1 && nval < maja)
                                    {
                                        nval = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(nval, ModelUnits) : nval;
                                        t = m_trans.Forward(nval);
                                        if (t >= r.Left && t <= r.Right)
                                        {
                                            if (m_parent.ShowGrid && ShowGridLine)
                                                g.DrawLine(m_minor_pen, t, r.Bottom, t, r.Top);
                                            g.DrawLine(m_tick_pen, t, r.Bottom, t, r.Bottom - (m_tick_length / 2));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Right Position
        /// </summary>
        private void DrawRightGregorianDate(Graphics g, RectangleF r)
        {

            float t;
            float left = m_gap * 2;
            Brush brush = new SolidBrush(m_color);
            string formtD = "";
            float loc = 0;
            int day = 0;
            // Right-side date axis: the walk matches the left one, but labels are left-aligned
            // right of the axis and centred vertically on the step position loc rather than a
            // midpoint.
            DateTime pastD = DateAxis.TickValues[0];

            // Minor Ticks
            if (DateAxis.YearlyTick)
                PlotMinorTick(g, r, (int)DateTickType.YearTick);
            if (DateAxis.MonthlyTick)
                PlotMinorTick(g, r, (int)DateTickType.MonthTick);
            if (DateAxis.WeeklyTick)
                PlotMinorTick(g, r, (int)DateTickType.WeekTick);
            if (DateAxis.DailyTick)
                PlotMinorTick(g, r, (int)DateTickType.DayTick);
            if (DateAxis.HourlyTick)
                PlotMinorTick(g, r, (int)DateTickType.HourTick);
            if (DateAxis.MinuteTick)
                PlotMinorTick(g, r, (int)DateTickType.MinTick);
            if (DateAxis.SecondTick)
                PlotMinorTick(g, r, (int)DateTickType.SecondTick);
            double daynum;
            for (int i = 0; i < DateAxis.TickValues.Length; i++)
            {
                daynum = DateAxis.TickValues[i].ToOADate() - m_parent.DateBase.ToOADate();
                t = m_trans.Forward(daynum);
                // draw grid - if needed
                if (m_parent.ShowGrid && ShowGridLine)
                    g.DrawLine(m_major_pen, r.Right, t, r.Left, t);
                // draw tick - if needed
                g.DrawLine(m_tick_pen, r.Right, t, r.Right - m_tick_length, t);
                if (i < DateAxis.TickValues.Length - 1)
                {
                    pastD = DateAxis.TickValues[i];
                    DateTime currD = DateAxis.TickValues[i + 1];
                    bool fits = false;
                    loc = 0.0f;
                    DateTime tD = pastD;
                    while (pastD < currD)
                    {
                        if (DateAxis.TicksMajor == DateTickType.YearTick)
                        {
                            day = (i == 0) ? 6 - pastD.Month : 6;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD= tD.AddMonths(day);
                            // loc being 0 marks the first step of an interval, which snaps to the
                            // next unit boundary.
                            if (loc == 0)
                                pastD = new DateTime(pastD.Year + 1, 1, 1);
                            else
                                pastD = pastD.AddYears(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MonthTick)
                        {
                            day = (i == 0) ? (DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2) - pastD.Day : DateTime.DaysInMonth(pastD.Year, pastD.Month) / 2;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(day);
                            if (loc == 0 && pastD.Month < 12)
                                pastD = new DateTime(pastD.Year, pastD.Month + 1, 1);
                            else
                                pastD = pastD.AddMonths(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.WeekTick)
                        {
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddDays(3);
                            pastD = pastD.AddDays(7);
                        }
                        else if(DateAxis.TicksMajor == DateTickType.DayTick)
                        {
                            day = (i == 0) ? (24 - pastD.Hour) / 2 : 12;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddHours(day);
                            if (loc == 0 && pastD.Day < DateTime.DaysInMonth(pastD.Year, pastD.Month))
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day + 1);
                            else
                                pastD = pastD.AddDays(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.HourTick)
                        {
                            day = (i == 0) ? (60 - pastD.Minute) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddMinutes(day);
                            // ad hours to date;
                            if (loc == 0 && pastD.Hour < 23)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour + 1, 0, 0);
                            else
                                pastD = pastD.AddHours(1);
                        }
                        else if (DateAxis.TicksMajor == DateTickType.MinTick)
                        {
                            day = (i == 0) ? (60 - pastD.Second) / 2 : 30;
                            if (!fits && !DateAxis.ShowPosTickLabels)
                                tD = tD.AddSeconds(day);
                            if (loc == 0 && pastD.Minute < 59)
                                pastD = new DateTime(pastD.Year, pastD.Month, pastD.Day, pastD.Hour, pastD.Minute + 1, 0);
                            else
                                pastD = pastD.AddMinutes(1);
                        }
                        if (i == 0 && pastD > currD)
                            pastD = currD;
                        daynum = pastD.ToOADate() - m_parent.DateBase.ToOADate();
                        loc = m_trans.Forward(daynum);
                        // Break if first
                        if (!fits && i < DateAxis.TickValues.Length - 1)
                        {
                            if (DateAxis.FormatDateTime == "")
                                DateAxis.FormatDateTime = StringConstants.FormatDate;
                            formtD = String.Format("{0:" + DateAxis.FormatDateTime + "}", tD);
                            float tick = 0.0f;
                            if (!DateAxis.ShowPosTickLabels)
                                tick = (loc + t) / 2;

                            SizeF size = g.MeasureString(formtD, m_font);
                            if (loc - (size.Height / 2) <= r.Bottom)
                            {
                                g.DrawString(formtD, m_font, brush, r.Right + left, loc - (size.Height / 2));
                                fits = true;
                            }
                        }
                        if (loc <= r.Bottom)
                        {

                            // draw grid - if needed
                            if (m_parent.ShowGrid && ShowGridLine)
                                g.DrawLine(m_major_pen, r.Right, loc, r.Left, loc);
                            // draw tick - if needed
                            g.DrawLine(m_tick_pen, r.Right, loc, r.Right - m_tick_length, loc);
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the graph in the Right Position
        /// </summary>
        public virtual void DrawRightAxis(Graphics g, RectangleF r)
        {
            float t = 0;
            float left = m_gap * 2;
            double max, nextVal;
            Brush brush = new SolidBrush(m_color);

            // set the basic parameters
            SetLine(new PointF(r.Right, r.Bottom), new PointF(r.Right, r.Top));
            // The strip lies right of the plot and is m_draw_size.Width wide.
            SetBounds(r.Right, r.Bottom, r.Right + m_draw_size.Width, r.Top);
            if (DisplayUnits == null && ModelUnits != null)
            {
                DisplayUnits = new UnitDimensionless();
                if (DisplayUnits != null)
                    DisplayUnits.GetUnits(ModelUnits);
            }
            // draw the title
            string Tbu = m_title.Text;
            if (DisplayUnits != null && m_axistype != TransformationType.DateTime)
            {
                m_title.Text += DisplayUnits.AsPrefix();
            }
            // The title takes the outermost TextWidth of the strip, beyond the labels.
            m_title.SetBounds(r.Right + m_draw_size.Width - m_title.TextWidth, r.Bottom, r.Right + m_draw_size.Width, r.Top);
            m_title.Draw(g);
            m_title.Text = Tbu;
            //Draw Datetime Axis.
            if (m_axistype == TransformationType.DateTime)
            {
                DrawRightGregorianDate(g, r);
            }
            else
            {
                int count = TickValues != null ? TickValues.Length : 0;
                // This loop reads TickValues.Length directly and relies on Draw's null check.
                for (int i = 0; i < TickValues.Length; i++)
                {
                    // The decimal comparison rounds both doubles to 15 significant digits, so a
                    // top tick of 50.000000000000007 still counts as equal to a maximum of 50.
                    if ((decimal)TickValues[i] <= (decimal)m_max)
                    {
                        t = m_trans.Forward(TickValues[i]);
                        // draw grid - if needed
                        if (m_parent.ShowGrid && ShowGridLine)
                            g.DrawLine(m_major_pen, r.Right, t, r.Left, t);
                        // draw tick - if needed
                        g.DrawLine(m_tick_pen, r.Right, t, r.Right - m_tick_length, t);
                    }
                    if (m_axistype == TransformationType.Logarithmic)
                    {
                        SizeF size = g.MeasureString("10", m_font);
                        // measure the size of one unit
                        g.DrawString("10", m_font, brush, r.Right + left, t - (size.Height / 2));

                        // measure the size of the exponent
                        size = g.MeasureString(TickLabels[i], m_font);
                        // The exponent is drawn in the smaller font to the right, offset by its
                        // full-font width, and raised by its height.
                        g.DrawString(TickLabels[i], new Font(m_font.Name, m_font.Size - 3), brush, r.Right + left + size.Width, t - size.Height);

                    }
                    else
                    {
                        SizeF size = g.MeasureString(TickLabels[i], m_font);
                        g.DrawString(TickLabels[i], m_font, brush, r.Right + left, t - (size.Height / 2));
                        if (m_axistype != TransformationType.Logarithmic && i < TickValues.Length - 1)
                        {
                            max = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(m_max, DisplayUnits) : m_max;
                            double maja = ModelUnits != null ? ModelUnits.ConvertTo(m_major, DisplayUnits) : m_major;
                            for (int j = 1; j <= (m_major / m_pminor); j++)
                            {
                                double nval = TickValues[i];
                                nval = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(nval, DisplayUnits) : nval;
                                if (i < count - 1)
                                {
                                    maja = TickValues[i + 1];
                                    maja = (DisplayUnits != null && ModelUnits != null) ? ModelUnits.ConvertTo(maja, DisplayUnits) : maja;
                                }
                                nval = nval + (j * m_pminor);
                                if (nval <= max && i < count - 1 && nval < maja)
                                {
                                    nval = (DisplayUnits != null && ModelUnits != null) ? DisplayUnits.ConvertTo(nval, ModelUnits) : nval;
                                    t = m_trans.Forward(nval);
                                    if (m_parent.ShowGrid && ShowGridLine)
                                        g.DrawLine(m_minor_pen, r.Right, t, r.Left, t);
                                    g.DrawLine(m_tick_pen, r.Right, t, r.Right - m_tick_length / 2, t);
                                }
                            }
                        }
                    }
                }
            }
            brush.Dispose();
        }
        /// <summary>
        /// Draws the axis on the Graphics.
        /// </summary>
        public void Draw(Graphics g, RectangleF r)
        {
            // Draws nothing for an axis without a parent, a hidden axis, or while the tick array
            // its axis type reads is still null.
            if (m_parent == null || !m_visible)
                return;
            if (AxisType != TransformationType.DateTime && TickValues == null)
                return;
            else if (AxisType == TransformationType.DateTime && DateAxis.TickValues == null)
                return;

            // The axis type goes into the transformation before SetLine copies that Type into the
            // rebuilt one.
            m_trans.Type = m_axistype;

            // After the side routine has set m_begin and m_end, the main axis line is drawn over
            // everything with the axis pen; docks other than the four sides draw only that line,
            // between whatever ends were last recorded.
            switch (m_type)
            {
                case DockStyle.Left:
                    DrawLeftAxis(g, r);
                    break;
                case DockStyle.Right:
                    DrawRightAxis(g, r);
                    break;
                case DockStyle.Bottom:
                    DrawBottomAxis(g, r);
                    break;
                case DockStyle.Top:
                    DrawTopAxis(g, r);
                    break;
            }
            // draw the main axis line
            g.DrawLine(m_axis_pen, m_begin, m_end);
        }
        #endregion

        #region Serialisation

        /// <summary>
        ///    Writes data from an axis to a file stream.
        ///    Parameters:
        ///      fo: the file stream.
        ///      prefix: section name.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string prefix)
        {
            // axis positioning
            fo.WriteLine(prefix + ".Type={0}", (int)m_type);
            // Writes one prefixed key per line in key=value form using the writer's composite
            // formatting; ReadIniFile looks up the same keys with the same prefix. The title and
            // unit objects write their own keys under extended prefixes.
            fo.WriteLine(prefix + ".Visible={0}", m_visible);
            m_title.WriteIniFile(fo, prefix + ".Title");
            fo.WriteLine(prefix + ".Reverse={0}", m_reverse);

            // axis scaling
            fo.WriteLine(prefix + ".AutoScale={0}", m_auto_scale);
            fo.WriteLine(prefix + ".AutoMajor={0}", m_auto_major);
            fo.WriteLine(prefix + ".AutoMinor={0}", m_auto_minor);
            // Min, Max and the steps use default double formatting here, whereas WriteIniFile11
            // writes them with the round-trip "R" format.
            fo.WriteLine(prefix + ".Min={0}", m_min);
            fo.WriteLine(prefix + ".Max={0}", m_max);
            fo.WriteLine(prefix + ".Major={0}", m_major);
            fo.WriteLine(prefix + ".Minor={0}", m_pminor);
            // write auto
            fo.WriteLine(prefix + ".AutoPrec={0}",AutoPrecision);
            fo.WriteLine(prefix + ".Format={0}", m_format);
            fo.WriteLine(prefix + ".UnitSystem={0}", (int)UnitSystem);
            // Unit slots are written only when present; ReadIniFile reads slot 0 back only with
            // LoadData and slot 1 every time.
            if (Units[0] != null)
                Units[0].WriteIniFile(fo, prefix + ".parUnits_0");
            if (Units[1] != null)
                Units[1].WriteIniFile(fo, prefix + ".parUnits_1");
            // general settings
            fo.WriteLine(prefix + ".Format={0}", m_format);
            // Colour, font and pens go through IniFile's helpers; ReadIniFile reads them back with
            // the matching Read methods of IniFile.
            IniFile.WriteColor(fo, prefix + ".Color={0}", m_color);
            IniFile.WriteFont(fo, prefix + ".Font", m_font);
            fo.WriteLine(prefix + ".TickLength={0}", m_tick_length);
            fo.WriteLine(prefix + ".Gap={0}", m_gap);
            IniFile.WritePen(fo, prefix + ".AxisLine", m_axis_pen);
            IniFile.WritePen(fo, prefix + ".TickLine", m_tick_pen);
            IniFile.WritePen(fo, prefix + ".MajorGrid", m_major_pen);
            IniFile.WritePen(fo, prefix + ".MinorGrid", m_minor_pen);
            // DateAxis settings are written under the fixed name "DateAxis", independent of the
            // prefix, and only for DateTime axes; ReadIniFile reads the same name.
            fo.WriteLine(prefix + ".AxisType={0}", (int)m_axistype);
            // write datetime axis values if used
            if (m_axistype == TransformationType.DateTime)
                DateAxis.WriteIniFile(fo, "DateAxis");
        }
        /// <summary>
        ///    Writes data from an axis to a file stream.
        ///    Parameters:
        ///      fo: the file stream.
        /// </summary>
        public void WriteIniFile11(StreamWriter fo)
        {
            // axis positioning
            fo.WriteLine("Type={0}", (int)m_type);
            fo.WriteLine("Visible={0}", m_visible);
            // Same settings as WriteIniFile but with unprefixed keys, meant for a section of their
            // own; ReadIniFile11 reads them from a section named section.prefix.
            m_title.WriteIniFile(fo, "Title");
            fo.WriteLine("Reverse={0}", m_reverse);

            // axis scaling
            fo.WriteLine("AutoScale={0}", m_auto_scale);
            fo.WriteLine("AutoMajor={0}", m_auto_major);
            fo.WriteLine("AutoMinor={0}", m_auto_minor);
            // "R" writes text that parses back to the same double, so the range survives a save
            // and reload exactly.
            fo.WriteLine("Min={0:R}", m_min);
            fo.WriteLine("Max={0:R}", m_max);
            fo.WriteLine("Major={0:R}", m_major);
            fo.WriteLine("Minor={0:R}", m_pminor);
            // write auto
            fo.WriteLine("AutoPrec={0}", AutoPrecision);
            fo.WriteLine("Format={0}", m_format);
            fo.WriteLine("UnitSystem={0}", (int)UnitSystem);
            if (Units[0] != null)
                Units[0].WriteIniFile(fo, "parUnits_0");
            if (Units[1] != null)
                Units[1].WriteIniFile(fo, "parUnits_1");
            // general settings
            fo.WriteLine("Format={0}", m_format);
            IniFile.WriteColor(fo, "Color={0}", m_color);
            IniFile.WriteFont(fo, "Font", m_font);
            fo.WriteLine("TickLength={0}", m_tick_length);
            fo.WriteLine("Gap={0}", m_gap);
            IniFile.WritePen(fo, "AxisLine", m_axis_pen);
            IniFile.WritePen(fo, "TickLine", m_tick_pen);
            IniFile.WritePen(fo, "MajorGrid", m_major_pen);
            IniFile.WritePen(fo, "MinorGrid", m_minor_pen);
            fo.WriteLine("AxisType={0}", (int)m_axistype);
            // write datetime axis values if used
            if (m_axistype == TransformationType.DateTime)
                DateAxis.WriteIniFile(fo, "DateAxis");
        }
        /// <summary>
        ///    Reads data from file fi into the axis.
        ///    Parameters:
        ///      fi: the file to read from.
        ///      section: section within input file containing axis data 
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, string prefix, bool LoadData = false)
        {
            // axis positioning
            m_type = (DockStyle)fi.ReadInteger(section, prefix + ".Type", (int)DockStyle.None);
            // Reads each key with a default for a missing entry, e.g. Visible reads as false and
            // AutoScale as true. Nothing is recomputed here: ticks, sizes and the transformation
            // change only at the next UpdateTicks, UpdateSize or SetLine.
            m_visible = fi.ReadBoolean(section, prefix + ".Visible", false);
            m_title.ReadIniFile(fi, section, prefix + ".Title", LoadData);
            m_reverse = fi.ReadBoolean(section, prefix + ".Reverse", false);

            // axis scaling
            m_auto_scale = fi.ReadBoolean(section, prefix + ".AutoScale", true);
            m_auto_major = fi.ReadBoolean(section, prefix + ".AutoMajor", true);
            m_auto_minor = fi.ReadBoolean(section, prefix + ".AutoMinor", true);
            // The range and steps are read only for the manual settings; automatic ones keep their
            // current values. Missing keys give -1..1, a major step of 1 and a minor step of 0.5.
            if (!m_auto_scale)
            {
                m_min = fi.ReadFloat(section, prefix + ".Min", -1);
                m_max = fi.ReadFloat(section, prefix + ".Max", 1);
            }
            if (!m_auto_major)
            {
                m_major = fi.ReadFloat(section, prefix + ".Major", 1);
            }
            if (!m_auto_minor)
            {
                m_pminor = fi.ReadFloat(section, prefix + ".Minor", 0.5);
            }
            // The unit system index is read before the unit slots. Slot 0 is replaced only with
            // LoadData and slot 1 every time, each as a new UnitLengthMeter that then reads its
            // own keys.
            UnitSystem = (UnitSystem)fi.ReadInteger(section, prefix + ".UnitSystem",0);
            if (LoadData)
            {
                Units[0] = new UnitLengthMeter();
                Units[0].ReadIniFile(fi, section, prefix + ".parUnits_0");
            }
            Units[1] = new UnitLengthMeter();
            Units[1].ReadIniFile(fi, section, prefix + ".parUnits_1");
            m_auto_prec = fi.ReadBoolean(section, prefix + ".AutoPrec", true);
            // store general settings
            m_format = fi.ReadString(section, prefix + ".Format", "#0.00");
            m_color = fi.ReadColor(section, prefix + ".Color", "ff000000");
            m_font = fi.ReadFont(section, prefix + ".Font");
            m_tick_length = (float)fi.ReadFloat(section, prefix + ".TickLength", 8);
            m_gap = (float)fi.ReadFloat(section, prefix + ".Gap", 2);
            // Missing pen keys pass null as the default to ReadPen.
            m_axis_pen = fi.ReadPen(section, prefix + ".AxisLine", null);
            m_tick_pen = fi.ReadPen(section, prefix + ".TickLine", null);
            m_major_pen = fi.ReadPen(section, prefix + ".MajorGrid", null);
            m_minor_pen = fi.ReadPen(section, prefix + ".MinorGrid", null);
            // The axis type is read last, so the DateAxis keys load only for a DateTime axis.
            m_axistype = (TransformationType)fi.ReadInteger(section, prefix + ".AxisType", 0);
            // Read the Datetime Values if used
            if (m_axistype == TransformationType.DateTime)
                DateAxis.ReadIniFile(fi, section, "DateAxis");
        }
        public void ReadIniFile11(IniFile fi, string section, string prefix, bool LoadData = false)
        {
            // The section name joins section and prefix with a dot; when that section has no keys
            // the axis keeps every current setting.
            string sect = section + "." + prefix;
            Dictionary<string, string> sData = new Dictionary<string, string>();
            if (fi.ReadSection(sect).Count > 0)
            {
                // axis positioning
                m_type = (DockStyle)fi.ReadInteger(sect, "Type", (int)DockStyle.None);
                m_visible = fi.ReadBoolean(sect, "Visible", false);
                m_title.ReadIniFile(fi, sect, "Title", LoadData);
                m_reverse = fi.ReadBoolean(sect, "Reverse", false);

                // axis scaling
                m_auto_scale = fi.ReadBoolean(sect, "AutoScale", true);
                m_auto_major = fi.ReadBoolean(sect, "AutoMajor", true);
                m_auto_minor = fi.ReadBoolean(sect, "AutoMinor", true);
                if (!m_auto_scale)
                {
                    m_min = fi.ReadFloat(sect, "Min", -1);
                    m_max = fi.ReadFloat(sect, "Max", 1);
                }
                if (!m_auto_major)
                {
                    m_major = fi.ReadFloat(sect, "Major", 1);
                }
                if (!m_auto_minor)
                {
                    m_pminor = fi.ReadFloat(sect, "Minor", 0.5);
                }
                UnitSystem = (UnitSystem)fi.ReadInteger(sect, "UnitSystem", 0);
                if (LoadData)
                {
                    Units[0] = new UnitLengthMeter();
                    Units[0].ReadIniFile(fi, sect, "parUnits_0");
                }
                Units[1] = new UnitLengthMeter();
                Units[1].ReadIniFile(fi, sect, "parUnits_1");
                m_auto_prec = fi.ReadBoolean(sect, "AutoPrec", true);
                // store general settings
                m_format = fi.ReadString(sect, "Format", "#0.00");
                m_color = fi.ReadColor(sect, "Color", "ff000000");
                m_font = fi.ReadFont(sect, "Font");
                m_tick_length = (float)fi.ReadFloat(sect, "TickLength", 8);
                m_gap = (float)fi.ReadFloat(sect, "Gap", 2);
                m_axis_pen = fi.ReadPen(sect, "AxisLine", null);
                m_tick_pen = fi.ReadPen(sect, "TickLine", null);
                m_major_pen = fi.ReadPen(sect, "MajorGrid", null);
                m_minor_pen = fi.ReadPen(sect, "MinorGrid", null);
                m_axistype = (TransformationType)fi.ReadInteger(sect, "AxisType", 0);
                // Read the Datetime Values if used
                if (m_axistype == TransformationType.DateTime)
                    DateAxis.ReadIniFile(fi, sect, "DateAxis");
            }
        }

        #endregion

        #region Converstions

        /// <summary>
        /// Converts this Axis into an instance of System.String.
        /// </summary>
        /// <returns>
        /// System.String instance.
        /// </returns>
        public override string ToString()
        {
            // Gives the title, then the range and major step as [min:major:max], then the
            // transformation's own text; it reads Title.Text, so a title must be set.
            return String.Format("A-xis: {0}\nRange: [{1}:{2}:{3}]\n{4}", Title.Text, m_min, m_major, m_max, m_trans.ToString());
        }
        #endregion
    }
}
