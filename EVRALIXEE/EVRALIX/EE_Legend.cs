/*
 * Draws a map legend as a WinForms control: a centred title and time line, then rows for visible,
 * legend-enabled layers, each laid out in four columns. The columns are a right-aligned minimum
 * label, a one-inch colour bar or symbol sample, a maximum or scale label, and the layer name.
 * Sizing and drawing are two passes over the same layer list. Compute measures every row with a
 * throwaway Graphics, keeps the widest text per column in the shared width array and totals the
 * height; LegendPaint calls Compute first, then draws each row at x offsets built from those
 * widths. The BlockPainting overloads must therefore build the same strings that the Compute-side
 * measuring methods measured, or text spills out of its column. Refresh supplies the model,
 * layers, time and viewer, and the ini methods save and load the title, time and styling.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Relies on members of EvralixControl: m_mode, m_menu, StartChange, DoingChange, EndChange,
    /// AddToParent, and the WriteIniFile and ReadIniFile overrides.
    /// </summary>
    public class EE_Legend : EvralixControl
    {
        /// <summary>
        /// When false, Compute and LegendPaint both skip the time line, so it takes no height; it
        /// is saved and read back under the ShowTime key.
        /// </summary>
        public bool ShowTime;
        /// <summary>
        /// While Compute runs this is the widest text seen so far; when it finishes, it holds the
        /// full frame width including padding and gaps, equal to m_rect.Width.
        /// </summary>
        public float m_width;
        /// <summary>
        /// Starts at m_padding in Compute and grows by one gap plus one text height per row; when
        /// Compute finishes it holds the full frame height.
        /// </summary>
        public float m_height;
        /// <summary>
        /// Spacing in pixels between columns and below each row, default 2; the frame width adds
        /// three of them, one for each column boundary after the minimum label.
        /// </summary>
        public float m_gap;
        /// <summary>
        /// Inner margin of the frame, default 4, added on both sides of the width and the height;
        /// LPT symbol rows also advance by half of it.
        /// </summary>
        public float m_padding;

        protected PointF m_Pos;
        public PointF Position
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }

        /// <summary>
        /// Widest text per column: index 0 for minimum labels, 1 for maximum or scale labels, 2 for
        /// names and full-line notes. Compute zeroes and refills it, and every BlockPainting
        /// overload reads it for x positions, so it must be current before any row is drawn.
        /// </summary>
        private float[] width;
        /// <summary>
        /// Frame that LegendPaint fills and outlines; Compute sets only its Width and Height.
        /// </summary>
        protected RectangleF m_rect;

        /// <summary>
        /// Pen for the frame outline; ReadIniFile replaces it, and revert mode recolours it white.
        /// </summary>
        public Pen Border
        {
            get { return m_border; }
            set { m_border = value; }
        }

        private Font m_headerFont;
        public Font HeaderFont
        {
            get { return m_headerFont; }
            set
            {
                // Re-measuring before invalidating resizes the control to the new font before it
                // repaints; if the legend is hidden, Compute returns at once and the next visible
                // paint does the measuring.
                m_headerFont = value;
                Compute();
                Invalidate();
            }
        }

        private Font m_timeFont;
        public Font TimeFont
        {
            get { return m_timeFont; }
            set
            {
                m_timeFont = value;
                Compute();
                Invalidate();
            }
        }


        protected Font m_fontText;
        public Font TextFont
        {
            get { return m_fontText; }
            set
            {
                m_fontText = value;
                Compute();
                Invalidate();
            }
        }

        /// <summary>
        /// Replaced by the screen DPI in the constructor and by the measuring Graphics' DpiX in
        /// every Compute, so the bar is one inch long: at 96 DPI it spans 96 pixels. ADCP and
        /// vector scale labels are computed from this same value.
        /// </summary>
        protected float m_colorrangeWidth; //width for colorbar

        protected float m_colorrangeHeight;



        protected Color m_textcolor;

        protected Color m_bgcolor;

        protected SizeF m_size;

        protected Pen m_border;

        protected Pen m_pen;

        protected Font m_caption;

        /// <summary>
        /// When set, LegendPaint leaves the background unfilled and turns the text brush and border
        /// pen white.
        /// </summary>
        protected bool m_revert;

        #region MyRegion
        protected ColorRamp m_colorramp;
        #endregion

        /// <summary>
        /// Walked in index order by Compute, LegendPaint and the file-based WriteIniFile; when
        /// null, only the title and time are measured and drawn.
        /// </summary>
        protected EFDCLayerManager m_layers;
        /// <summary>
        /// Only a View3D viewer adds the vertical exaggeration line; its VerticalExaggeration is
        /// read then.
        /// </summary>
        protected Viewer m_viewer;


        protected string m_title;
        /// <summary>
        /// Already formatted time text; an empty string hides the time line in both Compute and
        /// LegendPaint.
        /// </summary>
        private string m_time;
        private System.ComponentModel.IContainer components;
        protected Model m_model;

        /// <summary>
        /// Sets all defaults before calling Refresh, then replaces the 96-pixel bar width with the
        /// primary screen DPI, wires the handlers and adds itself to the parent last. Nothing is
        /// measured here; the first paint runs Compute.
        /// </summary>
        public EE_Legend(Control parent, Model model, EFDCLayerManager layers, string time, Viewer viewer)
        {
            this.ShowTime = true;
            m_gap = 2.0f;
            m_padding = 4.0f;
            m_Pos = new PointF(100.0f, 100.0f);
            width = new float[3] { 0, 0, 0 };

            // The three fonts start identical at size 10; changing one through its property
            // re-measures, while ReadIniFile sets them directly.
            m_headerFont = new Font(StringConstants.FontName, 10.0f);
            m_timeFont = new Font(StringConstants.FontName, 10.0f);
            m_fontText = new Font(StringConstants.FontName, 10.0f);
            m_colorrangeWidth = 96.0f ;

            m_colorrangeHeight = 20.0f;
            m_textcolor = Color.Black;
            m_bgcolor = Color.White;

            m_border = new Pen(Color.Black, 1.0f);
            m_pen = new Pen(Color.Black, 1.0f);
            m_caption = new Font(StringConstants.FontName, 10.0f, FontStyle.Regular);

            m_colorramp = new ColorRamp();


            m_title = "";

            // Refresh only stores the inputs and formats the time, so the legend size is still
            // unknown at this point.
            Refresh(model, layers, time, viewer);

            ///fits legend to screen resolution
            ScreenExtensions.GetDpi(Screen.PrimaryScreen, DpiType.Default, out uint DPI, out uint dump);
            // The DPI from the primary screen equals one inch in pixels; the second DPI output is
            // not used.
            m_colorrangeWidth = DPI;


            Name = "Legend";
            this.Paint += new PaintEventHandler(LegendPaint);
            this.MouseDown += new MouseEventHandler(LegendMouseDown);
            this.MouseMove += new MouseEventHandler(DoingChange);
            this.MouseUp += new MouseEventHandler(EndChange);
            this.Resize += new EventHandler(LegendResize);


            AddToParent(parent, true);


        }

        /// <summary>
        /// Stores all four inputs first, then rewrites the time text: a value that parses as a
        /// number gets a trailing " d", so "12.5" becomes "Time: 12.5 d", while "Start" becomes
        /// "Time: Start ". Empty input returns early and hides the time line. Nothing is
        /// re-measured or invalidated here; the next paint picks up the change.
        /// </summary>
        public void Refresh(Model model, EFDCLayerManager layers, string time, Viewer viewer)
        {
            m_layers = layers;
            m_model = model;
            m_time = time;
            m_viewer = viewer;

            if (string.IsNullOrEmpty(time))
                return;

            double result = 0.0;
            if (double.TryParse(time, out result))
                m_time = string.Format("Time: {0} d", time);
            else
                m_time = string.Format("Time: {0} ", time);
        }

        /// <summary>
        /// Formats entry n of the model's result times as the time line; with no model, no times,
        /// or n at or past the end, the text is cleared and the line disappears.
        /// </summary>
        private void SetTime(int n)
        {
            if ((m_model!=null)&&(m_model.Results.Times != null) && (m_model.Results.Times.Length > 0) && n < m_model.Results.Times.Length)
            {
                string timestring = (n == 0 ? m_model.Results.Times[0] : m_model.Results.Times[n]).ToString();
                m_time = string.Format("Time: {0}", timestring);
            }
            else
                m_time = "";
        }

        private void LegendResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every button resets m_mode to 0 and starts a change through StartChange; a right click
        /// also opens m_menu at the cursor when one is set.
        /// </summary>
        private void LegendMouseDown(object sender, MouseEventArgs e)
        {
            m_mode = 0;
            StartChange(sender, e);
            if (e.Button == MouseButtons.Right)
            {
                if (m_menu != null)
                    m_menu.Show(this, e.Location);
            }
        }



        /// <summary>
        /// Rebuilds width, m_width, m_height and m_rect, so it has to run before any BlockPainting
        /// call. Width is the largest of the title, the time line and m_colorrangeWidth plus the
        /// three column widths. Example: columns 30, 30 and 80 with a 96-pixel bar give 236, and
        /// the frame becomes 236 + 2·4 + 3·2 = 250 pixels wide.
        /// </summary>
        private void Compute()
        {
            // A hidden legend is not measured; the sizes stay as they were until a paint while
            // visible.
            if (!Visible)
                return;
            m_width = 0.0f;


            m_height = m_padding;

            for (int i = 0; i < 3; ++i)
                width[i] = 0.0f;

            // A 1×1 bitmap gives a Graphics for MeasureString without touching the control's own
            // surface; the finally block disposes both.
            Bitmap measureBitmap = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(measureBitmap);

            try
            {

                // The bar length follows this Graphics' horizontal DPI, overriding the constructor
                // value, so the scale labels measured below use the same length the rows are drawn
                // with.
                m_colorrangeWidth = g.DpiX;

                if (m_title != "")
                {
                    SizeF size = g.MeasureString(m_title, m_headerFont);
                    m_height += m_gap + size.Height;
                    if (m_width < size.Width)
                        m_width = size.Width;
                }

                // The time line is measured with its own font, while all layer rows use
                // m_fontText.
                if (ShowTime && m_time != "")
                {
                    SizeF size = g.MeasureString(m_time, m_timeFont);
                    m_height += m_gap + size.Height;
                    if (m_width < size.Width)
                        m_width = size.Width;
                }

                // The vertical exaggeration note is measured before the layers but drawn after
                // them; only the summed height and the widest width matter here.
                if (m_viewer is View3D)
                {
                    AlgorithmforVE(g);
                }


                // With no layers the method leaves here; the finally block still disposes the
                // Graphics, but m_rect and the control size keep their previous values.
                if (m_layers == null) return;

                // Type tests run in a fixed order and the first match wins, so a subtype must be
                // tested before its base type. After each layer the running width is raised to the
                // bar plus the three column widths if that is larger.
                for (int i = 0; i < m_layers.Count; ++i)
                {
                    object layer = m_layers[i];


                    if (layer is LPTLayer)
                    {
                        LPTLayerAlgorithm(g, (LPTLayer)layer);
                    }
                    else if (layer is HabitatLayer)
                    {
                        HabitatLayerAlgorithm(g, (HabitatLayer)layer);
                    }
                    else if (layer is EE_Surface)
                    {
                        // EE_Surface passes where an EFDC_Layer is expected, so every surface is
                        // also an EFDC_Layer and gets the index-range check; a volume adds its
                        // clip note only under the two value-clipping blanking modes.
                        EE_SurfaceAlgorithm(g, (EE_Surface)layer);
                        if (layer is EE_Volume)
                        {
                            if ((layer as EE_Volume).Blanking == EE_Surface.BlankingTypes.LinesandValueClipping || (layer as EE_Volume).Blanking == EE_Surface.BlankingTypes.ValueClipping)
                                EE_VolumeAlgorithm(g, (EE_Volume)layer);
                        }
                        if (layer is EFDC_Layer && ((layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.LinesandValueClipping || (layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.IntervalClipping))
                            EFDC_LayerAlgorithm(g, (EFDC_Layer)layer);

                    }
                    else if (layer is PropWashMeshLayer)
                    {
                        // Prop-wash meshes, 3D layers and non-velocity vectors share the
                        // colour-ramp row measurement with surfaces.
                        EE_SurfaceAlgorithm(g, (PropWashMeshLayer)layer);
                    }
                    else if (layer is EE_Layer3D)
                    {
                        EE_SurfaceAlgorithm(g, (EE_Layer3D)layer);
                    }
                    else if (layer is CVL_Grid)
                    {
                        EE_GridLayerAlgorithm(g, (CVL_Grid)layer);
                    }
                    else if (layer is EE_Vector2D)
                    {
                        EE_Vector2D ee_vec = (EE_Vector2D)layer;
                        // A velocity vector shows a scale string in column 1 instead of a ramp;
                        // painting calls ScaleFormat with the same bar width, so the measured and
                        // drawn strings agree.
                        if (ee_vec.LegendType == EE_VectorTypeStyle.Velocity)
                        {
                            //support for scaling of labels
                            string scaleformat = ee_vec.ScaleFormat(m_colorrangeWidth);
                            ComputeLayerNameSizes(g, ee_vec, scaleformat, ee_vec.Name);
                        }
                        else
                            EE_SurfaceAlgorithm(g, ee_vec);
                    }
                    else if (layer is ADCPLayer)
                    {
                        ADCPLayer adcp = (ADCPLayer)layer;
                        // The arrow drawn across the bar stands for bar width divided by Scale.
                        // With a 96 pixel bar and Scale 48 the label shows 2 cm/s in the layer's
                        // label format. A Scale
                        // below 1e-9 shows 1 so the division never runs by zero.
                        float curscale = (adcp.Scale < 1e-9) ? 1 : m_colorrangeWidth / adcp.Scale;
                        string scaleformat = curscale.ToString(adcp.LabelFormat) + " cm/s = "; ;
                        ComputeLayerNameSizes(g, adcp, scaleformat, adcp.Name);
                    }
                    else if (layer is MaskLayer)
                    {
                        MaskLayer mask = (MaskLayer)layer;
                        // A mask can add two rows, its trimmed name and the name plus " Blocked",
                        // each governed by its own HasMask call; either, both or neither may
                        // appear.
                        if (mask.IsVisible && mask.IsLegendOn)
                        {
                            if (mask.HasMask(false))
                            {
                                SizeF size = g.MeasureString(mask.Name.Trim(), m_fontText);
                                if (width[2] < size.Width) width[2] = size.Width;
                                m_height += m_gap + size.Height;
                            }
                            if (mask.HasMask(true))
                            {
                                string name = mask.Name.Trim() + " Blocked";

                                SizeF size = g.MeasureString(name, m_fontText);
                                if (width[2] < size.Width) width[2] = size.Width;
                                m_height += m_gap + size.Height;
                            }
                        }
                    }
                    else if (layer is EFDC_Layer)
                    {
                        EFDC_Layer el = (EFDC_Layer)layer;
                        // A plain EFDC_Layer gets a name-only row, plus index-range lines when its
                        // blanking mode limits the cells.
                        ComputeLayerNameSizes(g, el, "", el.Name);
                        if (layer is EFDC_Layer && ((layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.LinesandValueClipping || (layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.IntervalClipping))
                            EFDC_LayerAlgorithm(g, (EFDC_Layer)layer);
                    }
                    else if (layer is OverlayLayer)
                    {
                        OverlayLayer ol = (OverlayLayer)layer;
                        ComputeLayerNameSizes(g, ol, "", ol.Name);
                    }
                    else if ((layer) is DemLayer)
                    {
                        // DEM layers get a ramp row; raster and geo-image layers match the empty
                        // branch below and take no space.
                        DemLayerAlgorithm(g, (DemLayer)layer);
                    }
                    else if ((layer is DemLayer) || layer is RasterLayer || layer is GeoImageLayer)
                    {
                    }
                    else
                    {
                        // Anything else is cast to Layer, which throws for an object that is not a
                        // Layer, so the list may only hold Layer instances.
                        Layer other = (Layer)layer;
                        ComputeLayerNameSizes(g, other, "", other.Name);
                    }

                    //width computation
                    if (m_width < m_colorrangeWidth + width.Sum())
                        m_width = m_colorrangeWidth + width.Sum();

                }

                // Height adds one more gap and padding at top and bottom; width adds padding on
                // both sides and three gaps. The running totals are then overwritten with these
                // frame sizes.
                m_rect.Height = m_height + m_gap + 2.0f * m_padding;
                m_rect.Width = m_width + 2.0f * m_padding + 3.0f * m_gap;
                m_height = m_rect.Height;
                m_width = m_rect.Width;
            }
            finally
            {
                if (g != null)
                    g.Dispose();
                measureBitmap.Dispose();
            }

            // LegendResize is detached while Width and Height are set, so the size change made
            // here does not raise it; the float sizes are truncated to whole pixels.
            Resize -= new EventHandler(LegendResize);
            Width = (int)m_width;
            Height = (int)m_height;
            Resize += new EventHandler(LegendResize);
        }

        //This is shared code for all layers that are not 3 extra pixel bars
        private void ComputeLayerNameSizes(Graphics g, Layer layer, string str0, string str2)
        {
            if (!layer.IsVisible || !layer.IsLegendOn) return;


            if (!string.IsNullOrEmpty(str0))
            {
                SizeF size0 = g.MeasureString(str0, m_fontText);
                if (width[1] < size0.Width) width[1] = size0.Width;
            }

            SizeF size2 = g.MeasureString(str2, m_fontText);//name of layer or file
            //if longest length in layer name/data column, record it.
            if (width[2] < size2.Width) width[2] = size2.Width;

            m_height += m_gap + size2.Height;
        }

        /// <summary>
        /// The clip note is drawn as one line starting at the bar, so it may cover the bar, column
        /// 1 and column 2. Only column 2 is widened, by the shortfall: a 300-pixel note with column
        /// 1 at 30 and a 96-pixel bar sets column 2 to 174. Clip values show two decimals.
        /// </summary>
        private void EE_VolumeAlgorithm(Graphics g, EE_Volume th)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            string str2 = string.Format("{0} value is clipped from {1:F2} to {2:F2} when blanking is on", th.Name, th.LowerClipValue, th.UpperClipValue);
            SizeF size2 = g.MeasureString(str2, m_fontText);

            if (width[2] + width[1] + m_colorrangeWidth  < size2.Width) width[2] = size2.Width - width[1] - m_colorrangeWidth;
            m_height += m_gap + size2.Height;
        }

        private void EFDC_LayerAlgorithm(Graphics g, EFDC_Layer th)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            float maxWidth = 0;
            float curHeight = 0;

            if (th.I1 > 3 || th.I2 != th.Model.Grid.IC)
            {
                string str = string.Format("{0} Allowed I index {1} ~ {2} ", th.Name, th.I1, th.I2);
                SizeF size = g.MeasureString(str, m_fontText);
                maxWidth = size.Width > maxWidth ? size.Width : maxWidth;
                curHeight += size.Height + m_gap;
            }
            if (th.J1 > 3 || th.J2 != th.Model.Grid.JC)
            {
                string str = string.Format("{0} Allowed J index {1} ~ {2} ", th.Name, th.J1, th.J2);
                SizeF size = g.MeasureString(str, m_fontText);
                maxWidth = size.Width > maxWidth ? size.Width : maxWidth;
                curHeight += size.Height + m_gap;
            }
            if (th.K1 > 1 || th.K2 != th.Model.Grid.KC)
            {
                string str = string.Format("{0} Allowed K index {1} ~ {2} ", th.Name, th.K1, th.K2);
                SizeF size = g.MeasureString(str, m_fontText);
                maxWidth = size.Width > maxWidth ? size.Width : maxWidth;
                curHeight += size.Height + m_gap;
            }
            // The widest of the lines widens column 2 the same way as the clip note, and the
            // summed heights are added once.
            if (width[2] + width[1] + m_colorrangeWidth  < maxWidth) width[2] = maxWidth - width[1] - m_colorrangeWidth;
            m_height += curHeight;
        }

        /// <summary>
        /// Measures the single vertical exaggeration line; it reads m_viewer, so Compute calls it
        /// only for a View3D.
        /// </summary>
        private void AlgorithmforVE(Graphics g)
        {
            string str2 = string.Format("Vertical Exaggeration = {0}", m_viewer.VerticalExaggeration);
            SizeF size2 = g.MeasureString(str2, m_fontText);
            if (width[2] + width[1] + m_colorrangeWidth < size2.Width) width[2] = size2.Width - width[1] - m_colorrangeWidth;
            m_height += m_gap + size2.Height;
        }

        /// <summary>
        /// Handles two layouts. A colour-ramp row is used unless the parameter is LPT_Count with
        /// LayerOption -999, 0 or 5; in those cases the symbol layout is measured, one row per
        /// drifter group for option 5 or a single row otherwise.
        /// </summary>
        private void LPTLayerAlgorithm(Graphics g, LPTLayer th)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            SizeF size;
            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter pa = th.Parameter;
            string str1;
            string str2;

            if (pa.ID != Parameters.LPT_Count || (th.LayerOption != -999 && th.LayerOption != 0 && th.LayerOption != 5))
            {
                str1 = th.Format;
                // Ramp ends are converted by DisplayValue and formatted with the layer's Format
                // before measuring, as the painter does.
                size = g.MeasureString(pa.DisplayValue(cr.MinValue).ToString(str1), m_fontText);
                if (width[0] < size.Width) width[0] = size.Width;
                size = g.MeasureString(pa.DisplayValue(cr.MaxValue).ToString(str1), m_fontText);
                if (width[1] < size.Width) width[1] = size.Width;

                str2 = th.Name;
                // For counts, LayerOption 1 to 3 replace the name and 4 appends a suffix, then
                // TimeOption appends the period. LayerOption 1 with TimeOption 1 and TimeLen 10
                // gives "Column Count of Time in Cell at 10 Days". Other parameters append the
                // units prefix when units exist.
                if (pa.ID == Parameters.LPT_Count)
                {
                    if (th.LayerOption == 1)
                        str2 = "Column Count of Time in Cell";
                    else if (th.LayerOption == 2)
                        str2 = "Column Count of Accumulative Time in Cells";
                    else if (th.LayerOption == 3)
                        str2 = "Column Count of Drifters in Active Cell";
                    else if (th.LayerOption == 4)
                    {
                        if (th.UseTimeRelease)
                            str2 += " by Release Group";
                        else
                            str2 += StringConstants.ColumntoLastOpenBoundary;
                    }

                    if (th.TimeOption == 1)//Days
                        str2 = str2 + " at " + th.TimeLen.ToString() + " Days";
                    else if (th.TimeOption == 3)//Lagrangian
                        str2 += " at Langragian Residence Time";
                    else if (th.TimeOption == 0)//Current
                        str2 = str2 ?? "";
                    else if (th.TimeOption == 2)//From Start Time
                        str2 += " from Start Time";
                }
                else
                    str2 = pa.DisplayUnits != null ? th.Name + pa.DisplayUnits.AsPrefix() : th.Name;

                size = g.MeasureString(str2, m_fontText);
                if (width[2] < size.Width) width[2] = size.Width;

                // With release groups each group gets its own row. Its label is tested for
                // LayerOption 4 again, so it always ends in " by Release Group". Only the group
                // rows add height in this path.
                if (th.LayerOption == 4 && th.UseTimeRelease)
                {
                    int number = th.DrifterGroup.Count;
                    for (int i = 0; i < number; ++i)
                    {
                        str1 = th.Format;
                        size = g.MeasureString(pa.DisplayValue(cr.MinValue).ToString(str1), m_fontText);
                        if (width[0] < size.Width) width[0] = size.Width;
                        size = g.MeasureString(pa.DisplayValue(cr.MaxValue).ToString(str1), m_fontText);
                        if (width[1] < size.Width) width[1] = size.Width;

                        str2 = string.Format("Count of {0}", th.DrifterGroup[i].ID);
                        if (th.LayerOption == 4)
                        {
                            if (th.UseTimeRelease)
                                str2 += " by Release Group";
                            else
                                str2 += " to Last Open Boundary";
                        }
                        else if (th.TimeOption == 1)//Days
                            str2 = str2 + " at " + th.TimeLen.ToString() + " Days";
                        else if (th.TimeOption == 3)//Lagrangian
                            str2 += " at Langragian Residence Time";
                        else if (th.TimeOption == 0)//Current
                            str2 = str2 ?? "";
                        else if (th.TimeOption == 2)//From Start Time
                            str2 += " from Start Time";

                        size = g.MeasureString(str2, m_fontText);
                        if (width[2] < size.Width) width[2] = size.Width;
                        m_height += m_gap + size.Height;
                    }
                    return;
                }
                m_height += m_gap + size.Height;
                return;
            }

            // Symbol layout: option 5 gives one row per drifter group labelled by the group ID;
            // otherwise there is a single row labelled from LayerOption 4 or TimeOption, e.g.
            // TimeOption 0 gives "Time of Current".
            int count = 1;
            if (th.LayerOption == 5)
                count = th.DrifterGroup.Count;
            for (int i = 0; i < count; ++i)
            {
                if (th.LayerOption == 5)
                    str2 = th.DrifterGroup[i].ID;
                else
                {
                    str2 = th.Name;
                    if (th.LayerOption == 4)
                    {
                        if (th.UseTimeRelease)
                            str2 += " by Release Group";
                        else
                            str2 += StringConstants.ColumntoLastOpenBoundary;
                    }
                    else if (th.TimeOption == 1)//Days
                        str2 = "Time of " + th.TimeLen.ToString() + " Days";
                    else if (th.TimeOption == 3)//Lagrangian
                        str2 = "Time of Langragian Residence Time";
                    else if (th.TimeOption == 0)//Current
                        str2 = "Time of Current";
                    else if (th.TimeOption == 2)//From Start Time
                        str2 = "Time from Start Time";
                }
                size = g.MeasureString(str2, m_fontText);
                if (width[2] < size.Width) width[2] = size.Width;
                m_height += m_gap + size.Height;
            }
        }

    
        /// <summary>
        /// The name row always counts; the minimum and maximum, formatted with DecimalTwo, widen
        /// columns 0 and 1 only when ShowGridValue is on, the case in which the painter draws a
        /// ramp.
        /// </summary>
        private void EE_GridLayerAlgorithm(Graphics g, CVL_Grid th)
        {
            if (!th.IsVisible||!th.IsLegendOn)
                return;
            string str0;
            string str2;
            SizeF size2 = g.MeasureString(th.Name, m_fontText);
            if (width[2] < size2.Width) width[2] = size2.Width;
            m_height += m_gap + size2.Height;
            if (th.ShowGridValue)
            {
                str0 = th.ColorRamp.MinValue.ToString(StringConstants.DecimalTwo);
                str2 = th.ColorRamp.MaxValue.ToString(StringConstants.DecimalTwo);
                SizeF size = g.MeasureString(str0, m_fontText);
                if (width[0] < size.Width) width[0] = size.Width;//record value length width
                size = g.MeasureString(str2, m_fontText);//record value length width
                if (width[1] < size.Width) width[1] = size.Width;

            }

        }

        /// <summary>
        /// Option 1 measures "Critical Value" in column 1. Options 2 and 3 need the TideLine file
        /// to exist and then append its file name without extension to the layer name; option 3
        /// also measures the ramp minimum and maximum. Empty strings are still measured, and one
        /// row of height is added.
        /// </summary>
        private void HabitatLayerAlgorithm(Graphics g, HabitatLayer th)
        {
            if (!th.IsVisible||!th.IsLegendOn)
                return;

            string str0;
            string str2;
            SizeF size;
            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter para = th.Parameter;
            string str1 = th.Name;
            str0 = "";
            str2 = "";
            if (th.Opt == 1)
            {
                str2 = "Critical Value";
            }
            else if (th.Opt == 2 && File.Exists(th.Critical.TideLine))
            {
                str1 = str1 + " - " + Path.GetFileNameWithoutExtension(th.Critical.TideLine);
            }
            else if (th.Opt == 3 && File.Exists(th.Critical.TideLine))
            {
                str1 = str1 + " - " + Path.GetFileNameWithoutExtension(th.Critical.TideLine);
                str0 = para.DisplayValue(cr.MinValue).ToString(th.Format);
                str2 = para.DisplayValue(cr.MaxValue).ToString(th.Format);
            }

            size = g.MeasureString(str0, m_fontText);
            if (width[0] < size.Width) width[0] = size.Width;

            size = g.MeasureString(str2, m_fontText);
            if (width[1] < size.Width) width[1] = size.Width;

            size = g.MeasureString(str1, m_fontText);
            if (width[2] < size.Width) width[2] = size.Width;
            m_height += m_gap + size.Height;
        }

        /// <summary>
        /// Picks the column 0 and column 1 labels exactly as BlockPainting for EFDC_Layer does,
        /// then measures the name for column 2.
        /// </summary>
        private void EE_SurfaceAlgorithm(Graphics g, EFDC_Layer th)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            string str0, str2;
            SizeF size;

            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter pa = th.Parameter;

            // The three WQ_LimNP parameters show no end labels, and a ramp bounded by
            // float.MinValue or float.MaxValue shows "Ship" at both ends.
            if (pa.ID == Parameters.WQ_LimNPC || pa.ID == Parameters.WQ_LimNPD || pa.ID == Parameters.WQ_LimNPG)
            {
                str0 = "";
                str2 = "";
            }
            else if (cr.MinValue == float.MinValue || cr.MaxValue == float.MaxValue)
            {
                str0 = "Ship";
                str2 = "Ship";
            }
            else if (cr.IsReverseLegend)
            {
                // A reversed legend swaps the ends, putting the maximum first; volumes format raw
                // ramp values, while other layers go through DisplayValue first.
                if (th is EE_Volume)
                {
                    str0 = cr.MaxValue.ToString(th.Format);
                    str2 = cr.MinValue.ToString(th.Format);
                }
                else
                {
                    str0 = pa.DisplayValue(cr.MaxValue).ToString(th.Format);
                    str2 = pa.DisplayValue(cr.MinValue).ToString(th.Format);
                }
            }
            else
            {
                if (th is EE_Volume)
                {
                    str0 = cr.MinValue.ToString(th.Format);
                    str2 = cr.MaxValue.ToString(th.Format);
                }
                else
                {
                    str0 = pa.DisplayValue(cr.MinValue).ToString(th.Format);
                    str2 = pa.DisplayValue(cr.MaxValue).ToString(th.Format);
                }
            }

            size = g.MeasureString(str0, m_fontText);
            if (width[0] < size.Width) width[0] = size.Width;

            size = g.MeasureString(str2, m_fontText);
            if (width[1] < size.Width) width[1] = size.Width;

            string str1 = th.NameWithUnits;
            // Dissolved oxygen with a water-quality option shows the bare name instead of the name
            // with units; the painter applies the same rule.
            if (pa.ID == Parameters.WQ_DOX && th.WQOption != WQStyle.None)
                str1 = th.Name;

            size = g.MeasureString(str1, m_fontText);
            if (width[2] < size.Width) width[2] = size.Width;
            m_height += m_gap + size.Height;
        }

        /// <summary>
        /// Same end-swapping rule as surfaces, but values are formatted with LabelFormat and not
        /// converted by DisplayValue.
        /// </summary>
        private void DemLayerAlgorithm(Graphics g, DemLayer th)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;
            string str0;
            string str2;
            ColorRamp cr = th.ColorRamp;
            if (cr.IsReverseLegend)
            {
                str0 = cr.MaxValue.ToString(th.LabelFormat);
                str2 = cr.MinValue.ToString(th.LabelFormat);
            }
            else
            {
                str0 = cr.MinValue.ToString(th.LabelFormat);
                str2 = cr.MaxValue.ToString(th.LabelFormat);
            }

            SizeF size = g.MeasureString(str0, m_fontText);
            if (width[0] < size.Width) width[0] = size.Width;

            size = g.MeasureString(str2, m_fontText);
            if (width[1] < size.Width) width[1] = size.Width;

            string str1 = th.Name;
            size = g.MeasureString(str1, m_fontText);
            if (width[2] < size.Width) width[2] = size.Width;//record length of name for width adjustment later
            m_height += m_gap + size.Height;
        }


        /// <summary>
        /// Recomputes the layout on every paint, so width and m_rect match the current fonts,
        /// layers and time before any row is placed. Rows are stacked by threading curHeight
        /// through each BlockPainting call; a call advances it by the rows it draws, and a hidden
        /// layer leaves it unchanged. The text brush is disposed on both exit paths.
        /// </summary>
        private void LegendPaint(object sender, PaintEventArgs e)
        {
            if (!Visible) {
                return;
            }
            Compute();
            float curHeight, x;
            Graphics g = e.Graphics;
            Brush textcolorbrush;

            // Revert mode writes white into m_bgcolor and the border pen themselves, so those
            // fields stay white afterwards.
            if (m_revert)
            {
                m_bgcolor = Color.White;
                textcolorbrush = new SolidBrush(m_bgcolor);
            }
            else
            {
                textcolorbrush = new SolidBrush(m_textcolor);
                using (Brush bgbrush = new SolidBrush(m_bgcolor))
                    g.FillRectangle(bgbrush, m_rect);
            }
            if (m_revert)
            {
                m_border.Color = Color.White;
            }

            g.DrawRectangle(m_border, m_rect.Left, m_rect.Top, m_rect.Width - 2.0f, m_rect.Height - 2.0f);

            curHeight = m_padding;


            // The title is centred: x = (frame width − text width) / 2, so 50-pixel text in a
            // 250-pixel frame starts at 100. It also sits half a padding lower.
            if (m_title != "")
            {
                SizeF size = g.MeasureString(m_title, m_headerFont);
                x = (m_rect.Width - size.Width) / 2.0f;
                curHeight += m_padding / 2.0f;
                g.DrawString(m_title, m_headerFont, textcolorbrush, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
            if (ShowTime && m_time != "")
            {
                SizeF size = g.MeasureString(m_time, m_timeFont);
                x = (m_rect.Width - size.Width) / 2.0f;
                g.DrawString(m_time, m_timeFont, textcolorbrush, x, curHeight);
                // An extra gap separates the time line from the first layer row.
                curHeight = curHeight + m_gap + size.Height; curHeight += m_gap;
            }

            if (m_layers == null)
            {
                textcolorbrush.Dispose();
                return;
            }
            // Dispatch order follows Compute's where the types overlap. Boundary, grid and
            // graticule layers, like connections, draw a pen sample across the bar; the final
            // catch-all draws only the name.
            for (int i = 0; i < m_layers.Count; ++i)
            {
                object layer = m_layers[i];

                if (layer is LPTLayer)
                {
                    BlockPainting(g, textcolorbrush, (LPTLayer)layer, ref curHeight);
                }
                else if (layer is HabitatLayer)
                {
                    BlockPainting(g, textcolorbrush, (HabitatLayer)layer, ref curHeight);

                }
                else if (layer is EE_Surface)
                {
                    BlockPainting(g, textcolorbrush, (EE_Surface)layer, ref curHeight);
                }
                else if (layer is PropWashMeshLayer)
                {
                    BlockPainting(g, textcolorbrush, (PropWashMeshLayer)layer, ref curHeight);
                }
                else if (layer is ShipTrackLayer)
                {
                    BlockPainting(g, textcolorbrush, (ShipTrackLayer)layer, ref curHeight);
                }
                else if (layer is EE_Layer3D)
                {
                    BlockPainting(g, textcolorbrush, (EE_Layer3D)layer, ref curHeight);
                }
                else if (layer is CVL_Grid)
                {
                    BlockPainting(g, textcolorbrush, (CVL_Grid)layer, ref curHeight);
                }
                else if (layer is EE_Vector2D)
                {
                    EE_Vector2D ee_vec = (EE_Vector2D)layer;
                    // Velocity vectors draw an arrow with a scale label; other vectors are drawn
                    // as an ordinary colour-ramp row.
                    if (ee_vec.LegendType == EE_VectorTypeStyle.Velocity)
                        BlockPainting(g, textcolorbrush, ee_vec, ref curHeight);
                    else
                        BlockPainting(g, textcolorbrush, (EFDC_Layer)ee_vec, ref curHeight);
                }
                else if (layer is BoundaryLayer)
                {
                    BlockPainting(g, textcolorbrush, (Layer)layer, ref curHeight, true);
                }
                else if (layer is ConnectionLayer)
                {
                    ConnectionLayer cnn = (ConnectionLayer)layer;
                    // Connection legends show the EW pen when the grid has no NS connections but
                    // some EW ones, otherwise the NS pen; the choice is written back into the
                    // layer's LineStyle during painting.
                    cnn.LineStyle = cnn.Model.Grid.NS.Count < 1 && cnn.Model.Grid.EW.Count > 0 ? cnn.StyleEW : cnn.StyleNS;
                    BlockPainting(g, textcolorbrush, cnn, ref curHeight, true);
                }
                else if (layer is MaskLayer)
                {
                    BlockPainting(g, textcolorbrush, (MaskLayer)layer, ref curHeight);
                }
                else if (layer is GridLayer)
                {
                    BlockPainting(g, textcolorbrush, (Layer)layer, ref curHeight, true);
                }
                else if (layer is OverlayLayer)
                {                    
                    BlockPainting(g, textcolorbrush, (OverlayLayer)layer, ref curHeight);
                }
                else if (layer is ScatterLayer)
                {                    
                    BlockPainting(g, textcolorbrush, (ScatterLayer)layer, ref curHeight);
                }
                else if (layer is GraticuleLayer)
                {
                    BlockPainting(g, textcolorbrush, (Layer)layer, ref curHeight, true);
                }
                else if (layer is ADCPLayer)
                {
                    BlockPainting(g, textcolorbrush, (ADCPLayer)layer, ref curHeight);
                }
                else if ((layer) is DemLayer)
                {
                    BlockPainting(g, textcolorbrush, (DemLayer)layer, ref curHeight);
                }
                else if (layer is MHKLayer)
                {
                    BlockPainting(g, textcolorbrush, (MHKLayer)layer, ref curHeight);
                }
                else if ((layer is DemLayer) || layer is RasterLayer || layer is GeoImageLayer)
                {
                    //not supported
                }
                else
                {
                    BlockPainting(g, textcolorbrush, (Layer)layer, ref curHeight, false);
                }
            }

            // A second pass appends notes after all ordinary rows: index ranges for EFDC layers in
            // the interval or lines-and-value clipping modes, then clip ranges for volumes in the
            // value-clipping modes, and finally the vertical exaggeration line for 3D views.
            for (int i = 0; i < m_layers.Count; ++i)
            {
                object layer = m_layers[i];
                if (layer is EFDC_Layer)
                {
                    if ((layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.LinesandValueClipping || (layer as EFDC_Layer).Blanking == EE_Surface.BlankingTypes.IntervalClipping)
                        BlockPaintingIndexRange(g, textcolorbrush, (EFDC_Layer)layer, ref curHeight);


                }
                if (layer is EE_Volume)
                {
                    if ((layer as EE_Volume).Blanking == EE_Surface.BlankingTypes.LinesandValueClipping || (layer as EE_Volume).Blanking == EE_Surface.BlankingTypes.ValueClipping)
                    {
                        BlockPainting(g, textcolorbrush, (EE_Volume)layer, ref curHeight);
                    }
                }
            }

            if (m_viewer is View3D)
            {
                BlockPaintingVE(g, textcolorbrush, ref curHeight);
            }
            textcolorbrush.Dispose();
        }


        /// <summary>
        /// Draws the same three optional lines as EFDC_LayerAlgorithm measures, each starting at
        /// the bar column, where the widened column 2 leaves room for it.
        /// </summary>
        private void BlockPaintingIndexRange(Graphics g, Brush textcolor, EFDC_Layer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            float x;

            if (th.I1 > 3 || th.I2 != th.Model.Grid.IC)
            {
                string str = string.Format("{0} Allowed I index {1} ~ {2} ", th.Name, th.I1, th.I2);
                SizeF size = g.MeasureString(str, m_fontText);
                x = m_padding + width[0] + m_gap;

                g.DrawString(str, m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
            if (th.J1 > 3 || th.J2 != th.Model.Grid.JC)
            {
                string str = string.Format("{0} Allowed J index {1} ~ {2} ", th.Name, th.J1, th.J2);
                SizeF size = g.MeasureString(str, m_fontText);
                x = m_padding + width[0] + m_gap;

                g.DrawString(str, m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
            if (th.K1 > 1 || th.K2 != th.Model.Grid.KC)
            {
                string str = string.Format("{0} Allowed K index {1} ~ {2} ", th.Name, th.K1, th.K2);
                SizeF size = g.MeasureString(str, m_fontText);
                x = m_padding + width[0] + m_gap;

                g.DrawString(str, m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }


        }

        /// <summary>
        /// Draws the clip note from the bar column onward, with the bounds at two decimals, as
        /// EE_VolumeAlgorithm measured it.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, EE_Volume th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;
            string str1 = string.Format("{0} value is clipped from {1:F2} to {2:F2} when blanking is on", th.Name, th.LowerClipValue, th.UpperClipValue);
            SizeF size = g.MeasureString(str1, m_fontText);
            float x = m_padding + width[0] + m_gap;

            g.DrawString(str1, m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;
        }

        /// <summary>
        /// Reads m_viewer.VerticalExaggeration, so it is called only after checking for View3D.
        /// </summary>
        private void BlockPaintingVE(Graphics g, Brush textcolor, ref float curHeight)
        {
            string str0 = string.Format("Vertical Exaggeration = {0}", m_viewer.VerticalExaggeration);
            SizeF size = g.MeasureString(str0, m_fontText);
            float x = m_padding + width[0] + m_gap;

            g.DrawString(str0, m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;

        }

        /// <summary>
        /// Without ShowGridValue the row height comes from the name; with it, the height comes from
        /// the last value label measured. With values off and ShowGridLine on, the grid pen is
        /// drawn across the bar instead of a ramp.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, CVL_Grid th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;
            string str0;
            string str2;
            SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);
            float x;
            if (th.ShowGridValue)
            {
                str0 = th.ColorRamp.MinValue.ToString(StringConstants.DecimalTwo);
                str2 = th.ColorRamp.MaxValue.ToString(StringConstants.DecimalTwo);
                size = g.MeasureString(str0, m_fontText);
                // The minimum is right-aligned so that it ends where the bar starts; see the
                // worked example in BlockPainting for EFDC_Layer.
                x = m_padding + (width[0] - size.Width) + m_gap;
                g.DrawString(str0, m_fontText, textcolor, x, curHeight);
                x = m_padding + width[0] + m_gap;
                Rectangle rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
                PointF p0 = new PointF(x, (curHeight + size.Height / 2.0f));
                PointF p1 = new PointF(x + m_colorrangeWidth, (curHeight + size.Height / 2.0f));
                // A multi-colour ramp fills the bar with a left-to-right gradient between the
                // bar's end points; a single-colour ramp fills it flat.
                if (th.ColorRamp.Type != ColorFillStyle.Single)
                {
                    Brush b = th.ColorRamp.LinearBrush(p0, p1);
                    g.FillRectangle(b, rect);
                }
                else
                {
                    Brush b = new SolidBrush(th.ColorRamp.SingleColor);
                    g.FillRectangle(b, rect);
                }
                size = g.MeasureString(str2, m_fontText);
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
                g.DrawString(str2, m_fontText, textcolor, x, curHeight);
            }
            else if (th.ShowGridLine)
            {
                x = m_padding + width[0] + m_gap;
                g.DrawLine(th.LineStyle, new Point((int)x, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));
            }

            // The name column starts after the bar, a gap, column 1 and another gap: with column 0
            // at 40, a 96-pixel bar and column 1 at 30 it starts at 4 + 40 + 2 + 96 + 2 + 30 + 2 =
            // 176.
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;


        }


        /// <summary>
        /// Mirrors the two layouts of LPTLayerAlgorithm: ramp rows, with per-group rows for release
        /// groups, or symbol rows built from drifter traces and markers.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, LPTLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            float x;
            Rectangle rect;
            string v0, v1;
            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter pa = th.Parameter;
            Brush b;
            string str1 = th.Format;
            string str2 = th.Name;
            if (pa.ID != Parameters.LPT_Count || (th.LayerOption != -999 && th.LayerOption != 0 && th.LayerOption != 5))
            {
                if (th.LayerOption == 4 && th.UseTimeRelease)
                {
                    int number = th.DrifterGroup.Count;
                    str2 = "";
                    for (int i = 0; i < number; ++i)
                    {
                        // With an auto ramp each group's bar is labelled with its own DayStart and
                        // DayEnd; otherwise every group shows the shared ramp minimum and maximum.
                        v0 = cr.IsAuto ? th.DrifterGroup[i].DayStart.ToString(str1) : cr.MinValue.ToString(str1);
                        v1 = cr.IsAuto ? th.DrifterGroup[i].DayEnd.ToString(str1) : cr.MaxValue.ToString(str1);
                        //v0, v1   min,max labels
                        x = m_padding + width[0] + m_gap;
                        SizeF sz = g.MeasureString(v0, m_fontText);
                        // Here no gap is added, so the minimum ends one gap before the bar: column
                        // 0 at 40 and a 25-pixel label give x = 19, ending at 44 with the bar at
                        // 46.
                        x = m_padding + (width[0] - sz.Width);//Right Justify
                        g.DrawString(v0, m_fontText, textcolor, x, curHeight);
                        x = m_padding + width[0] + m_gap;
                        rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)sz.Height);
                        b = cr.LinearBrush(rect);
                        g.FillRectangle(b, rect);
                        SizeF size = g.MeasureString(v1, m_fontText);
                        // The maximum is right-aligned inside column 1, just after the bar and one
                        // gap.
                        x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + (width[1] - size.Width);
                        g.DrawString(v1, m_fontText, textcolor, x, curHeight);
                        str2 = string.Format("Count of {0}", th.DrifterGroup[i].ID);
                        if (th.LayerOption == 4)
                        {
                            if (th.UseTimeRelease)
                                str2 += " by Release Group";
                            else
                                str2 += " to Last Open Boundary";
                        }
                        else if (th.TimeOption == 1)//Days
                            str2 += " at " + th.TimeLen.ToString() + " Days";
                        else if (th.TimeOption == 3)//Lagrangian
                            str2 += " at Langragian Residence Time";
                        else if (th.TimeOption == 0)//Current
                            str2 = str2 == null ? "" : str2;
                        else if (th.TimeOption == 2)//From Start Time
                            str2 += " from Start Time";

                        size = g.MeasureString(str2, m_fontText);
                        x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                        g.DrawString(str2, m_fontText, textcolor, x, curHeight);
                        curHeight = curHeight + m_gap + size.Height;


                    }
                    return;
                }
                else
                {
                    // IsAutoScaleView chooses the view range over the layer's Min and Max for the
                    // labels; the bar fill always comes from the ramp brush.
                    if (th.IsAutoScaleView)
                    {
                        v0 = pa.DisplayValue(th.MinView).ToString(str1);
                        v1 = pa.DisplayValue(th.MaxView).ToString(str1);
                    }
                    else
                    {
                        v0 = pa.DisplayValue(th.Min).ToString(str1);
                        v1 = pa.DisplayValue(th.Max).ToString(str1);
                    }
                    SizeF size = g.MeasureString(v0, m_fontText);
                    x = m_padding + (width[0] - size.Width);
                    g.DrawString(v0, m_fontText, textcolor, x, curHeight);
                    x = m_padding + width[0] + m_gap;
                    rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
                    b = cr.LinearBrush(rect);
                    g.FillRectangle(b, rect);
                    size = g.MeasureString(v1, m_fontText);
                    x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + (width[1] - size.Width);
                    g.DrawString(v1, m_fontText, textcolor, x, curHeight);
                }

                // The count name is built with the same LayerOption and TimeOption rules as in
                // LPTLayerAlgorithm, so it fits the measured column 2.
                if (pa.ID == Parameters.LPT_Count)
                {
                    if (th.LayerOption == 1)
                        str2 = "Column Count of Time in Cell";
                    else if (th.LayerOption == 2)
                        str2 = "Column Count of Accumulative Time in Cells";
                    else if (th.LayerOption == 3)
                        str2 = "Column Count of Drifters in Active Cell";
                    else if (th.LayerOption == 4)
                    {
                        if (th.UseTimeRelease)
                            str2 += " by Release Group";
                        else
                            str2 += StringConstants.ColumntoLastOpenBoundary;
                    }

                    if (th.TimeOption == 1)//Days
                        str2 = str2 + " at " + th.TimeLen.ToString() + " Days";
                    else if (th.TimeOption == 3)//Lagrangian
                        str2 = str2 + " at Langragian Residence Time";
                    else if (th.TimeOption == 0)//Current
                        str2 = str2 == null ? "" : str2;
                    else if (th.TimeOption == 2)//From Start Time
                        str2 = str2 + " from Start Time";

                }
                else
                    str2 = th.Parameter.DisplayUnits != null ? th.Name + th.Parameter.DisplayUnits.AsPrefix() : th.Name;
                SizeF size1 = g.MeasureString(str2, m_fontText);
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(str2, m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size1.Height;

            }
            else
            {
                // Row height comes from the formatted ramp maximum and is reused to centre the
                // trace and symbols on every group row.
                v0 = cr.MaxValue.ToString(str1);
                v1 = cr.MinValue.ToString(str1);
                SizeF size = g.MeasureString(v0, m_fontText);
                int number = 1;
                if (th.LayerOption == 5)
                    number = th.DrifterGroup.Count;
                str2 = "";
                for (int i = 0; i < number; ++i)
                {
                    x = m_padding + width[0] + m_gap;
                    // The trace runs from two gaps into the bar to its end, only for groups with a
                    // non-empty ID.
                    if (!string.IsNullOrEmpty(th.DrifterGroup[i].ID))
                        g.DrawLine(th.DrifterGroup[i].DrifterTrace, x + 2 * m_gap, curHeight + size.Height / 2.0f, x + m_colorrangeWidth, curHeight + size.Height / 2.0f);
                    // ShowIP adds the group's initial-position symbol at the start of the trace;
                    // the group symbol is drawn at the end, both at size 8.
                    if (th.ShowIP)
                    {
                        SymbolObject bSO = new SymbolObject();
                        bSO.GetProperties(th.DrifterGroup[i].SymbolIC);
                        bSO.Size = 8;
                        // NoSymStyle turns the symbol into a rotated square outlined in its own
                        // fill colour.
                        if (th.NoSymStyle)
                        {
                            bSO.Style = SymbolStyle.RotatedSquare;
                            bSO.Outline.Color = bSO.FillColor;
                        }
                        if (th.DrifterGroup[i].SymbolIC.Style != SymbolStyle.None)
                        {
                            bSO.DrawGDI(g, x + 2 * m_gap, curHeight + size.Height / 2.0f);
                        }
                    }
                    SymbolObject aSO = new SymbolObject();
                        aSO.GetProperties(th.DrifterGroup[i].Symbol);
                        aSO.Size = 8;
                        if (th.NoSymStyle)
                        {
                            aSO.Style = SymbolStyle.RotatedSquare;
                            aSO.Outline.Color = aSO.FillColor;
                        }
                    if (th.DrifterGroup[i].Symbol.Style != SymbolStyle.None)
                    {
                        aSO.DrawGDI(g, x + m_colorrangeWidth, curHeight + size.Height / 2.0f);
                    }
                    if (th.LayerOption == 5)
                        str2 = th.DrifterGroup[i].ID;
                    else
                    {
                        str2 = th.Name;
                        if (th.LayerOption == 4)
                        {
                            if (th.UseTimeRelease)
                                str2 += " by Release Group";
                            else
                                str2 += StringConstants.ColumntoLastOpenBoundary;
                        }
                        else if (th.TimeOption == 1)//Days
                            str2 = "Time of " + th.TimeLen.ToString() + " Days";
                        else if (th.TimeOption == 3)//Lagrangian
                            str2 = "Time of Langragian Residence Time";
                        else if (th.TimeOption == 0)//Current
                            str2 = "Time of Current";
                        else if (th.TimeOption == 2)//From Start Time
                            str2 = "Time from Start Time";
                    }
                    size = g.MeasureString(str2, m_fontText);
                    x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                    g.DrawString(str2, m_fontText, textcolor, x, curHeight);
                    // These rows advance by half the padding instead of m_gap; with the defaults
                    // both are 2 pixels.
                    curHeight = curHeight + m_padding / 2.0f + size.Height;
                }
            }

        }

        /// <summary>
        /// Draws one habitat row: option 1 shows a dark green block with "Critical Value" after it,
        /// option 2 shows the block with the tide line file name appended to the layer name, and
        /// option 3 shows a ramp with both end labels.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, HabitatLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            string v0, v1, str2;
            SizeF size;
            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter pa = th.Parameter;
            float x;
            Rectangle rect;
            string str1 = th.Name;
            v0 = "";
            str2 = "";
            if (th.Opt == 1)
            {
                str2 = "Critical Value";
                // The block height is measured from the string "Channel Node", so it matches one
                // text line in the current font.
                size = g.MeasureString("Channel Node", m_fontText);
                x = m_padding + width[0] + m_gap;
                rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
                g.FillRectangle(new SolidBrush(Color.DarkGreen), rect);

                size = g.MeasureString(str2, m_fontText);
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
                g.DrawString(str2, m_fontText, textcolor, x, curHeight);
            }
            else if (th.Opt == 2 && File.Exists(th.Critical.TideLine))
            {
                str1 = str1 + " - " + Path.GetFileNameWithoutExtension(th.Critical.TideLine);
                size = g.MeasureString("Channel Node", m_fontText);
                x = m_padding + width[0] + m_gap;
                rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
                g.FillRectangle(new SolidBrush(Color.DarkGreen), rect);
            }
            else if (th.Opt == 3 && File.Exists(th.Critical.TideLine))
            {
                str1 = str1 + " - " + Path.GetFileNameWithoutExtension(th.Critical.TideLine);
                v0 = pa.DisplayValue(cr.MinValue).ToString(th.Format);
                v1 = pa.DisplayValue(cr.MaxValue).ToString(th.Format);
                size = g.MeasureString(v0, m_fontText);
                x = m_padding + (width[0] - size.Width) + m_gap;
                g.DrawString(v0, m_fontText, textcolor, x, curHeight);
                x = m_padding + width[0] + m_gap;
                rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
                PointF p0 = new PointF(x, (curHeight + size.Height / 2.0f));
                PointF p1 = new PointF(x + m_colorrangeWidth, (curHeight + size.Height / 2.0f));
                if (cr.Type != ColorFillStyle.Single)
                {
                    // The gradient is built right to left only when IsReverse is set and
                    // IsReverseLegend is not; otherwise it runs left to right.
                    Brush b = (!cr.IsReverseLegend && cr.IsReverse) ? cr.LinearBrush(p1, p0) : cr.LinearBrush(p0, p1);
                    g.FillRectangle(b, rect);
                }
                else
                {
                    Brush b = new SolidBrush(cr.SingleColor);
                    g.FillRectangle(b, rect);
                }
                size = g.MeasureString(v1, m_fontText);
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
                g.DrawString(v1, m_fontText, textcolor, x, curHeight);
            }

            SizeF size3 = g.MeasureString(str1, m_fontText);
            // The name goes in the fourth column whatever the option, and it sets the row height.
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;

            g.DrawString(str1, m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size3.Height;

        }

        /// <summary>
        /// Samples overlays by source: shapefiles by geometry type, other overlays by their marker
        /// and line switches.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, OverlayLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;
            //support for polyline

            if (Path.GetExtension(th.FileName).ToLower() == StringConstants.ShapeFileExtension)
            {
                // ShapeFileType 0 draws the marker over a pen line, 2 draws only the marker, and
                // any other value draws only the line. The extension check lower-cases the file's
                // extension first.
                SizeF size2 = g.MeasureString(th.Name.ToString(), m_fontText);
                int shptype = th.ShapeFileType();
                float x = m_padding + width[0] + m_gap;
                if (shptype == 0)//point
                {
                    th.MarkerStyle.DrawGDI(g, x + m_colorrangeWidth / 2.0f, curHeight + size2.Height / 2.0f);
                    g.DrawLine(th.LineStyle, new Point((int)x, (int)(curHeight + size2.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size2.Height / 2.0f)));
                }
                else if (shptype == 2)//polygon
                {
                    th.MarkerStyle.DrawGDI(g, x + m_colorrangeWidth / 2.0f, curHeight + size2.Height / 2.0f);
                }
                else //polyline
                {
                    g.DrawLine(th.LineStyle, new Point((int)x, (int)(curHeight + size2.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size2.Height / 2.0f)));
                }

                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size2.Height;
                return;
            }
            //preserve pointlist functionality
            SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);
            // Other overlays show the marker when IsShowMarkers is on, else the line when
            // IsShowLines is on, else only the name.
            float x0 = m_padding + width[0] + m_gap;
            if (th.IsShowMarkers)
            {
                th.MarkerStyle.DrawGDI(g, x0 + m_colorrangeWidth / 2.0f, curHeight + size.Height / 2.0f);
            }
            else if (th.IsShowLines)
            {
                g.DrawLine(th.LineStyle, new Point((int)x0, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x0 + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));
            }
            x0 = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(th.Name.ToString(), m_fontText, textcolor, x0, curHeight);
            curHeight = curHeight + m_gap + size.Height;
        }


        /// <summary>
        /// Fills a square th.Size pixels wide in the point colour, with its top-left corner at the
        /// bar's midpoint.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, ScatterLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            {
                {
                    //uses SolidBrush instead of openGL
                    SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);
                    float x = m_padding + width[0] + m_gap;
                    SolidBrush bSolidBrush = new SolidBrush(th.ColorPoint);
                    g.FillRectangle(
                        bSolidBrush,
                        x + m_colorrangeWidth / 2.0f,
                        curHeight + size.Height / 2.0f,
                        th.Size,
                        th.Size
                         );

                    x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                    g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
                    curHeight = curHeight + m_gap + size.Height;
                }
            }
        }

        /// <summary>
        /// Draws a line symbol in the layer's pen, centred on the bar, then the name.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, MHKLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            {
                {
                    SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);
                    float x = m_padding + width[0] + m_gap;

                    SymbolObject bSO = new SymbolObject(SymbolStyle.Line, th.LineStyle.Color);
                    bSO.Outline = th.LineStyle;
                    bSO.DrawGDI(g, x + m_colorrangeWidth / 2.0f, (float)(curHeight + size.Height / 2.0f));
                    x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                    g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
                    curHeight = curHeight + m_gap + size.Height;

                }
            }
        }


        /// <summary>
        /// Splits the bar into a past-track half and a future-track half, with a gray square
        /// th.Size + 2 pixels wide just above the midline near the centre. Any exception while
        /// drawing is caught and ignored, so later rows still draw, but this row's height is not
        /// added then.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, ShipTrackLayer th, ref float curHeight)
        {
            try
            {
                if (th == null)
                    return;

                // A null or empty name becomes "" before it is measured and drawn.
                if (string.IsNullOrEmpty(th.Name)) th.Name = "";
                if (!th.IsVisible || !th.IsLegendOn)
                    return;


                SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);

                float x = m_padding + width[0] + m_gap;
                SolidBrush bSolidBrush = new SolidBrush(System.Drawing.Color.Gray);
                g.DrawLine(th.StylePast, new Point((int)x, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth / 2.0f), (int)(curHeight + size.Height / 2.0f)));
                g.DrawLine(th.StyleFuture, new Point((int)(x + m_colorrangeWidth / 2.0f), (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));
                g.FillRectangle(
                    bSolidBrush,
                    x + m_colorrangeWidth / 2.0f - m_gap,
                    curHeight + size.Height / 2.0f - th.Size - 2,
                    th.Size + 2,
                    th.Size + 2
                     );

                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
            catch
            { }

        }

        /// <summary>
        /// An optional 10-pixel vertical tick marks the transect at the bar start. The arrow spans
        /// the bar, and the scale label uses the same formula as Compute, so it fits column 1.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, ADCPLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);
            float x = m_padding + width[0] + m_gap;

            PointF p1 = new PointF(x, curHeight + size.Height / 2.0f - 5);
            PointF p2 = new PointF(x, curHeight + size.Height / 2.0f + 5);

            if (th.ShowTransect)
                g.DrawLine(th.TransetStyle, p1, p2);

            //Arrow Legend

            p1 = new PointF(x, curHeight + size.Height / 2.0f);
            p2 = new PointF(x + m_colorrangeWidth, curHeight + size.Height / 2.0f);
            th.DrawArrow(g, p1, p2);
            float curscale = (th.Scale < 1e-9) ? 1 : m_colorrangeWidth / th.Scale;
            string s0 = curscale.ToString(th.LabelFormat) + " cm/s = ";
            size = g.MeasureString(s0, m_fontText);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
            g.DrawString(s0, m_fontText, textcolor, x, curHeight);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;

        }


        /// <summary>
        /// Arrow end points are rounded down to whole pixels. The ScaleFormat label for the current
        /// bar width goes in column 1, and the name in column 2.
        /// </summary>
        private void BlockPainting(Graphics g, Brush textcolor, EE_Vector2D th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            SizeF size = g.MeasureString(th.Name.ToString(), m_fontText);

            float x = m_padding + width[0] + m_gap;
            th.DrawArrow(g,
                        new PointF
                        (
                            (int)x
                        ,
                            (int)(curHeight + size.Height / 2.0f)
                        ),
                        new PointF
                        (
                            (int)(x + m_colorrangeWidth)
                        ,
                            (int)(curHeight + size.Height / 2.0f)
                        )
                        , true);
           

            string s0 = th.ScaleFormat(m_colorrangeWidth);
            size = g.MeasureString(s0, m_fontText);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
            g.DrawString(s0, m_fontText, textcolor, x, curHeight);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;

        }

        //Related to Show Grid Block Shade
        private void BlockPainting(Graphics g, Brush textcolor, MaskLayer th, ref float curHeight, bool showLayerNameLine = true)
        {
            // Draws up to two rows, as Compute counted them: the trimmed name with the layer pen,
            // and the name plus " Blocked" with BlockLine. When showLayerNameLine is false, only
            // the text is drawn.
            if (!th.IsVisible || !th.IsLegendOn)
                return;


            SizeF size;
            float x;
            if (th.HasMask(false))
            {
                size = g.MeasureString(th.Name.Trim(), m_fontText);
                x = m_padding + width[0] + m_gap;
                if (showLayerNameLine)
                    g.DrawLine(th.LineStyle, new Point((int)x, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(th.Name.Trim(), m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
            if (th.HasMask(true))
            {
                string str1 = th.Name.Trim() + " Blocked";
                size = g.MeasureString(str1, m_fontText);
                x = m_padding + width[0] + m_gap;
                if (showLayerNameLine)
                    g.DrawLine(th.BlockLine, new Point((int)x, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));
                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(str1, m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
        }

        //Related to BLANK, NET, GRID,VECTOR - polygon and polyline.

        private void BlockPainting(Graphics g, Brush textcolor, Layer th, ref float curHeight, bool showLayerNameLine = true)
        {
            // A layer without a name draws nothing and leaves curHeight as it was;
            // showLayerNameLine adds a pen sample across the bar.
            if (!th.IsVisible || !th.IsLegendOn)
                return; ;



            if (!string.IsNullOrEmpty(th.Name))
            {
                string str2 = th.Name.ToString();
                SizeF size = g.MeasureString(str2, m_fontText);

                float x = m_padding + width[0] + m_gap;
                if (showLayerNameLine)
                    g.DrawLine(th.LineStyle, new Point((int)x, (int)(curHeight + size.Height / 2.0f)), new Point((int)(x + m_colorrangeWidth), (int)(curHeight + size.Height / 2.0f)));

                x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
                g.DrawString(th.Name.ToString(), m_fontText, textcolor, x, curHeight);
                curHeight = curHeight + m_gap + size.Height;
            }
        }

        private void BlockPainting(Graphics g, Brush textcolor, EFDC_Layer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn) return;

            string str0, str2;
            SizeF size;
            float x;

            ColorRamp cr = th.ColorRamp;
            EFDC.Parameter.Parameter pa = th.Parameter;

            // Labels follow the same rules as EE_SurfaceAlgorithm, so the strings drawn here are
            // exactly the ones measured into columns 0 and 1.
            if (pa.ID == Parameters.WQ_LimNPC || pa.ID == Parameters.WQ_LimNPD || pa.ID == Parameters.WQ_LimNPG)
            {
                str0 = "";
                str2 = "";
            }
            else if (cr.MinValue == float.MinValue || cr.MaxValue == float.MaxValue)
            {
                str0 = "Ship";
                str2 = "Ship";
            }
            else if (cr.IsReverseLegend)
            {
                //Reverse Order for EE_Surface
                if (th is EE_Volume)
                {
                    str0 = cr.MaxValue.ToString(th.Format);
                    str2 = cr.MinValue.ToString(th.Format);
                }
                else
                {
                    str0 = pa.DisplayValue(cr.MaxValue).ToString(th.Format);
                    str2 = pa.DisplayValue(cr.MinValue).ToString(th.Format);
                }
            }
            else
            {
                if (th is EE_Volume)
                {
                    str0 = cr.MinValue.ToString(th.Format);
                    str2 = cr.MaxValue.ToString(th.Format);
                }
                else
                {
                    str0 = pa.DisplayValue(cr.MinValue).ToString(th.Format);
                    str2 = pa.DisplayValue(cr.MaxValue).ToString(th.Format);
                }
            }

            size = g.MeasureString(str0, m_fontText);
            // Adding the gap makes the minimum end where the bar starts: column 0 at 40 and a
            // 25-pixel label give x = 4 + 15 + 2 = 21, ending at 46, the bar's left edge.
            x = m_padding + (width[0] - size.Width) + m_gap;
            g.DrawString(str0, m_fontText, textcolor, x, curHeight);

            x = m_padding + width[0] + m_gap;
            Rectangle rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
            PointF p0 = new PointF(x, (curHeight + size.Height / 2.0f));
            PointF p1 = new PointF(x + m_colorrangeWidth, (curHeight + size.Height / 2.0f));
            if (cr.Type != ColorFillStyle.Single)
            {
                // A reversed legend has already swapped the labels, so only IsReverse without
                // IsReverseLegend draws the gradient right to left.
                Brush b = (!cr.IsReverseLegend && cr.IsReverse) ? cr.LinearBrush(p1, p0) : cr.LinearBrush(p0, p1);
                g.FillRectangle(b, rect);
            }
            else
            {
                Brush b = new SolidBrush(cr.SingleColor);
                g.FillRectangle(b, rect);
            }

            size = g.MeasureString(str2, m_fontText);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
            g.DrawString(str2, m_fontText, textcolor, x, curHeight);


            string str1;
            str1 = th.NameWithUnits;
            if (pa.ID == Parameters.WQ_DOX && th.WQOption != WQStyle.None)
                str1 = th.Name;

            size = g.MeasureString(str1, m_fontText);
            // The name comes last; its height advances curHeight for the whole row.
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(str1, m_fontText, textcolor, x, curHeight);
            curHeight = curHeight + m_gap + size.Height;
        }

        private void BlockPainting(Graphics g, Brush textcolor, DemLayer th, ref float curHeight)
        {
            if (!th.IsVisible || !th.IsLegendOn)
                return;

            string str0, str2;
            SizeF size;
            float x;
            Rectangle rect;
            ColorRamp cr = th.ColorRamp;

            // Unlike surfaces, DEM labels skip DisplayValue and use LabelFormat.
            if (cr.IsReverseLegend)
            {
                str0 = cr.MaxValue.ToString(th.LabelFormat);
                str2 = cr.MinValue.ToString(th.LabelFormat);
            }
            else
            {
                str0 = cr.MinValue.ToString(th.LabelFormat);
                str2 = cr.MaxValue.ToString(th.LabelFormat);
            }

            size = g.MeasureString(str0, m_fontText);
            x = m_padding + (width[0] - size.Width) + m_gap;
            g.DrawString(str0, m_fontText, textcolor, x, curHeight);

            x = m_padding + width[0] + m_gap;
            rect = new Rectangle((int)x, (int)curHeight, (int)m_colorrangeWidth, (int)size.Height);
            PointF p0 = new PointF(x, (curHeight + size.Height / 2.0f));
            PointF p1 = new PointF(x + m_colorrangeWidth, (curHeight + size.Height / 2.0f));
            if (cr.Type != ColorFillStyle.Single)
            {
                Brush b = (!cr.IsReverseLegend && cr.IsReverse) ? cr.LinearBrush(p1, p0) : cr.LinearBrush(p0, p1);
                g.FillRectangle(b, rect);
            }
            else
            {
                Brush b = new SolidBrush(cr.SingleColor);
                g.FillRectangle(b, rect);
            }

            size = g.MeasureString(str2, m_fontText);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap;
            g.DrawString(str2, m_fontText, textcolor, x, curHeight);

            string str1;
            str1 = th.Name;

            size = g.MeasureString(str1, m_fontText);
            x = m_padding + width[0] + m_gap + m_colorrangeWidth + m_gap + width[1] + m_gap;
            g.DrawString(str1, m_fontText, textcolor, x, curHeight);

            curHeight = curHeight + m_gap + size.Height;
        }

        #region MyRegion
        /// <summary>
        /// Writes Title and Time, then six keys per layer prefixed Layer1, Layer2 and so on (index
        /// 0 gives Layer1Vis). Only EE_Surface layers set Min and Max, and only EE_Vector2D layers
        /// set Velocity. The locals are declared outside the loop, so a layer that sets none of
        /// them writes the values left by an earlier layer. The IniFile is disposed even if a write
        /// throws.
        /// </summary>
        public void WriteIniFile(string fileName, string Section)
        {
            float min = 0, max = 0;
            bool vis = false;
            bool leg = false;
            double velocity = 0;
            string name = "";

            IniFile fo = new IniFile(fileName);

            try
            {
                fo.WriteString(Section, "Title", m_title);
                fo.WriteString(Section, "Time", m_time);

                for (int i = 0; i < m_layers.Count; ++i)
                {
                    object layer = m_layers[i];

                    //Run through layers, check type
                    if (layer is EE_Surface)
                    {
                        EE_Surface ee = (EE_Surface)layer;
                        vis = ee.IsVisible;
                        leg = ee.IsLegendOn;
                        if (vis && leg)
                        {
                            min = ee.ColorRamp.MinValue;
                            max = ee.ColorRamp.MaxValue;
                            name = ee.Name;
                        }
                    }

                    else if (layer is EE_Vector2D)
                    {
                        EE_Vector2D ee = (EE_Vector2D)layer;
                        vis = ee.IsVisible;
                        leg = ee.IsLegendOn;
                        if (vis && leg)
                        {
                            velocity = ee.Scale;
                            name = ee.Name;
                        }
                    }

                    else if (layer is EFDC_Layer)
                    {
                        EFDC_Layer ee = (EFDC_Layer)layer;
                        vis = ee.IsVisible;
                        leg = ee.IsLegendOn;
                        if (vis && leg)
                        {
                            name = ee.Name;
                        }
                    }
                    
                    // Keys are numbered from 1, matching list position plus one.
                    string prefix = string.Format("Layer{0}", i + 1);
                    fo.WriteBoolean(Section, prefix + "Vis", vis);
                    fo.WriteBoolean(Section, prefix + "Leg", leg);
                    fo.WriteFloat(Section, prefix + "Min", min);
                    fo.WriteFloat(Section, prefix + "Max", max);
                    fo.WriteFloat(Section, prefix + "Velocity", velocity);
                    fo.WriteString(Section, prefix + "Name", name);
                }
            }
            finally
            {
                if (fo != null)
                    fo.Dispose();
            }
        }
        /// <summary>
        /// Writes key=value lines with the given prefix. Vis, Leg, Min, Max, Velocity and Name are
        /// written at their initial values false, 0 and empty; the text colour is stored under
        /// MaskTextColor beside the fonts and the border pen.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Prefix)
        {
            float min = 0, max = 0;
            bool vis = false;
            bool leg = false;
            double velocity = 0;
            string name = "";

            // Time is saved as the formatted text, "Time: " prefix included, so reading it back
            // shows it as is.
            fo.WriteLine(Prefix + "Title={0}", m_title);
            fo.WriteLine(Prefix + "Time={0}", m_time);
            fo.WriteLine(Prefix + "ShowTime={0}", ShowTime);
            fo.WriteLine(Prefix + "Vis={0}", vis);
            fo.WriteLine(Prefix + "Leg={0}", leg);
            fo.WriteLine(Prefix + "Min={0}", min);
            fo.WriteLine(Prefix + "Max={0}", max);
            fo.WriteLine(Prefix + "Velocity={0}", velocity);
            fo.WriteLine(Prefix + "Name={0}", name);
            IniFile.WriteColor(fo, Prefix + "MaskTextColor", m_textcolor);
            IniFile.WriteFont(fo, Prefix + "HeaderFont", m_headerFont);
            IniFile.WriteFont(fo, Prefix + "TimeFont", m_timeFont);
            IniFile.WriteFont(fo, Prefix + "TextFont", m_fontText);
            IniFile.WritePen(fo, Prefix + "BorderPen", m_border);
        }
        #endregion


        /// <summary>
        /// Reads the keys the stream-based WriteIniFile writes. Fonts, text colour and border pen
        /// go straight into the fields, bypassing the property setters, so nothing is re-measured
        /// until the next paint.
        /// </summary>
        public override void  ReadIniFile(IniFile fi, string Section, string Prefix)
        {
            m_title = fi.ReadString(Section, Prefix + "Title", "");

            m_time = fi.ReadString(Section, Prefix + "Time", "");
            ShowTime = fi.ReadBoolean(Section, Prefix + "ShowTime", true);
            fi.ReadBoolean(Section, Prefix + "Vis", false);
            fi.ReadBoolean(Section, Prefix + "Leg", false);

            fi.ReadFloat(Section, Prefix + "Min", 0);
            fi.ReadFloat(Section, Prefix + "Max", 0);
            fi.ReadFloat(Section, Prefix + "Velocity", 0);
            //legend font, color
            m_textcolor = fi.ReadColor(Section, Prefix + "MaskTextColor", "");

            fi.ReadString(Section, Prefix + "Name", "");
            // A font missing from the file becomes whatever ReadFont returns, and every later
            // Compute and paint measures with that value.
            m_headerFont = fi.ReadFont(Section, Prefix + "HeaderFont");
            m_timeFont = fi.ReadFont(Section, Prefix + "TimeFont");
            m_fontText = fi.ReadFont(Section, Prefix + "TextFont");
            m_border = fi.ReadPen(Section, Prefix + "BorderPen", null);
        }




        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EE_Legend
            // 
            this.Name = "EE_Legend";
            this.ResumeLayout(false);

        }

        private void btnWater_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Butts");
        }



    }
}
