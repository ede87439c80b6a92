/*
 * Sizes and paints the legend box of an EFDCChart, and picks one of three layouts from the parent
 * chart: a per-profile list when ChartType is 3, a single min-to-max colour bar when the first
 * series shows a contour, and otherwise a grid of series with line and symbol samples. Draw is the
 * entry point. Unless the chart is missing or the legend is hidden, it first calls UpdateSize,
 * which measures text through CalcLegend, CalcProfileLegend or TSContour_UpdateSize and writes the
 * result into m_rect and Size; it then dispatches to DrawProfile, DrawContour or DrawPlot. The
 * measure and draw passes share inherited layout fields (text sizes, entry, row and column counts)
 * and the m_lw width array, so each draw method relies on a measure pass having just run.
 * FindProfile maps a point back to a profile using row and column arithmetic built from that same
 * state.
 */
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using WinForms = System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Extends the base legend with layouts that read the EFDC chart's Series and Profiles; the
    /// typed parent is kept in its own field so that ChartType, Series and Profiles can be reached
    /// without casts.
    /// </summary>
    [Serializable]
    public class ChartLegend : EVRALIX.ChartLegend
    {
        /// <summary>
        /// Chart whose ChartType, Series and Profiles drive every layout; Draw returns at once
        /// while this is null.
        /// </summary>
        public EFDCChart Parent;
        /// <summary>
        /// Three widths for the profile layout: index 0 is the widest minimum-value text, 1 the
        /// widest maximum-value text, 2 the widest entry label. CalcProfileLegend resets and fills
        /// them, and DrawProfile overwrites them entry by entry while drawing, so they hold
        /// measured maxima only until the next draw begins.
        /// </summary>
        private float[] m_lw = new float[3];
        /// <summary>
        /// Width in pixels of the gradient bar drawn for drifter layers and of the trace line drawn
        /// for each drifter group.
        /// </summary>
        protected float m_colorrangeWidth = 50f;
        protected float m_colorrangeHeight = 20f;
        /// <summary>
        /// Colour ramp of the drifter layer most recently visited; CalcProfileLegend and
        /// DrawProfile both assign it before they read its bounds or brush.
        /// </summary>
        private ColorRamp m_colorRamp;
        /// <summary>
        /// Pixel length used to label the velocity arrow. It starts at 96 and the constructor
        /// replaces it with the primary screen's horizontal DPI, so the label expresses one inch of
        /// screen as a velocity through the profile's Scale.
        /// </summary>
        protected float m_Length = 96f;

        /// <summary>
        /// Passes location and dock to the base, keeps the typed parent, and queries the effective
        /// DPI of the primary screen, keeping only the X value. For example, on a 144 dpi display
        /// m_Length becomes 144.
        /// </summary>
        public ChartLegend(EFDCChart parent, PointF location, WinForms.DockStyle dock) : base(parent, location, dock)
        {
            this.Parent = parent;
            uint dpiX, dpiY;
            ScreenExtensions.GetDpi(WinForms.Screen.PrimaryScreen, DpiType.Effective, out dpiX, out dpiY);
            this.m_Length = dpiX;
        }

        /// <summary>
        /// Measures the series-list layout for every chart type except 3 and leaves raw totals in
        /// inherited fields, which UpdateSize turns into rows and pixel sizes. Visible series with
        /// ShowLegend either add a contour min/max row or raise the widest and tallest title and
        /// count one entry.
        /// </summary>
        private void CalcLegend(Graphics g)
        {
            // All accumulators are reset first because every measure pass grows them only through
            // max comparisons and sums.
            this.m_textwidth = 0f;
            this.m_textheight = 0f;
            this.m_seriescnt = 0;
            this.m_height = 0f;
            this.m_width = 0f;
            string mintext;
            string maxtext = "";
            // Type 3 is measured by CalcProfileLegend instead; returning here leaves every total
            // at zero.
            if (this.Parent.ChartType == 3)
            {
                return;
            }
            // A column count below one would make the row-count division in UpdateSize divide by
            // zero, so it is clamped to one column.
            if (this.m_colcnt < 1)
            {
                this.m_colcnt = 1;
            }
            SizeF sf = g.MeasureString(this.m_title.Text, this.m_title.Font);
            if (this.m_textwidth < sf.Width)
            {
                this.m_textwidth = sf.Width;
            }
            // Height starts with the title, half a padding and a gap; entry rows are added later
            // by UpdateSize from the entry count.
            this.m_height = this.m_height + this.m_title.TextHeight + this.m_padding / 2.0f + this.m_gap;
            // Chart types 1 and 2 also show a subtitle, which can widen the box and adds its
            // height plus a gap.
            if (this.Parent.ChartType == 2 || this.Parent.ChartType == 1 || (this.Parent.ChartType == 1 && this.Parent.Series[0].IsShowContour))
            {
                sf = g.MeasureString(this.m_subtitle.Text, this.m_subtitle.Font);
                if (this.m_textwidth < sf.Width)
                {
                    this.m_textwidth = sf.Width;
                }
                this.m_height = this.m_height + this.m_subtitle.TextHeight + this.m_gap;
            }
            foreach (EFDCSeries series in this.Parent.Series)
            {
                if (series.Visible && series.ShowLegend)
                {
                    if (series.IsShowContour)
                    {
                        float lax = 0.0f;
                        EFDCSeries a = this.Parent.Series[0];
                        // Contour rows read the bounds of the first series, whichever series is
                        // being visited. Each such row adds half a padding plus the text height
                        // straight to m_height rather than to the entry count. Its width is the
                        // min text, a gap, a padding and the max text; for example min 30 px, max
                        // 40 px, gap 4 and padding 10 give lax 84.
                        mintext = a.Contour.sMin.ToString(a.Contour.LabelFormat);
                        sf = g.MeasureString(mintext, this.m_font);
                        this.m_height = this.m_height + (this.m_padding / 2.0f + sf.Height);
                        lax = lax + (sf.Width + this.m_gap);
                        maxtext = a.Contour.sMax.ToString(a.Contour.LabelFormat);
                        sf = g.MeasureString(maxtext, this.m_font);
                        lax = lax + (this.m_padding + sf.Width);
                        if (this.m_textwidth < lax)
                        {
                            this.m_textwidth = lax;
                        }
                    }
                    else
                    {
                        // Ordinary series count as one entry each, and their titles set a single
                        // cell width and height, so every cell in the grid is as large as the
                        // largest title.
                        maxtext = series.Title;
                        sf = g.MeasureString(maxtext, this.m_font);
                        if (this.m_textheight < sf.Height)
                        {
                            this.m_textheight = sf.Height;
                        }
                        if (this.m_textwidth < sf.Width)
                        {
                            this.m_textwidth = sf.Width;
                        }
                        this.m_seriescnt++;
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// Measures the per-profile layout used when ChartType is 3. It adds the subtitle height
        /// and half a padding to m_height. Then, for each profile whose view layer is a visible
        /// EFDC_Layer with its legend on, it widens m_lw for the minimum text, maximum text and
        /// label, raises the overall row width, and counts entries in m_seriescnt. Drifter layers
        /// and other layers build their labels with the same rules DrawProfile uses, so the two
        /// must change together.
        /// </summary>
        private void CalcProfileLegend(Graphics g)
        {
            this.m_textwidth = 0f;
            this.m_textheight = 0f;
            this.m_seriescnt = 0;
            this.m_height = 0f;
            this.m_width = 0f;
            // Replacing the array clears widths left by DrawProfile, which overwrites m_lw while
            // it draws.
            this.m_lw = new float[3] { 0, 0, 0};
            string mintext;
            string maxtext = "";
            EFDC_Layer layer = null;
            // Only type 3 has anything to measure here; for other types every total stays zero.
            if (this.Parent.ChartType == 3)
            {
                SizeF sf = g.MeasureString(this.m_subtitle.Text, this.m_subtitle.Font);
                if (this.m_textwidth < sf.Width)
                {
                    this.m_textwidth = sf.Width;
                }
                if (this.m_textheight < sf.Height)
                {
                    this.m_textheight = sf.Height;
                }
                // The title is measured only for its height; its width does not widen this layout.
                sf = g.MeasureString(this.m_title.Text, this.m_font);
                this.m_height += (this.m_subtitle.TextHeight + this.m_padding / 2.0f);
                if (this.m_textheight < sf.Height)
                {
                    this.m_textheight = sf.Height;
                }
                foreach (ChartProfile profile in this.Parent.Profiles)
                {
                    // ViewLayer is cast with as, so a layer that is not an EFDC_Layer becomes null
                    // and adds no entry, as do hidden layers and layers with the legend off.
                    layer = profile.ViewLayer as EFDC_Layer;
                    if (layer != null && layer.IsVisible && layer.IsLegendOn)
                    {
                        if (layer is LPTLayer)
                        {
                            LPTLayer drifter = (LPTLayer)layer;
                            EFDC.Parameter.Parameter parameter = drifter.Parameter;
                            // The drifter's ramp is kept in the shared m_colorRamp field for the
                            // width measurements below.
                            m_colorRamp = drifter.ColorRamp;
                            if (drifter.IsVisible && drifter.IsLegendOn)
                            {
                                // A drifter gets a gradient row (min text, colour bar, max text,
                                // label) unless its parameter is LPT with LayerOption -999, 0 or
                                // 5. Those take the else branch and get one trace-style row, or
                                // one row per drifter group when the option is 5.
                                if (parameter.ID != Parameters.LPT || (drifter.LayerOption != -999 && drifter.LayerOption != 0 && drifter.LayerOption != 5))
                                {
                                    string format = drifter.Format;
                                    // Ramp bounds go through the parameter's DisplayValue before
                                    // formatting with the drifter's format, so the widths match
                                    // the text DrawProfile draws.
                                    sf = g.MeasureString(parameter.DisplayValue((double)m_colorRamp.MinValue).ToString(format), this.m_fontText);
                                    if (this.m_lw[0] < sf.Width)
                                    {
                                        this.m_lw[0] = sf.Width;
                                    }
                                    sf = g.MeasureString(parameter.DisplayValue((double)m_colorRamp.MaxValue).ToString(format), this.m_fontText);
                                    if (this.m_lw[1] < sf.Width)
                                    {
                                        this.m_lw[1] = sf.Width;
                                    }
                                    // The label is the drifter name. For LPT parameters,
                                    // LayerOption adds a suffix (" Icon", " Trail", " Fading", or
                                    // a time for option 4) and TimeOption adds another (a duration
                                    // in hours, "; Cumulative", nothing, or "; To: t"). Other
                                    // parameters get the name followed by the units prefix when
                                    // units exist.
                                    maxtext = drifter.Name;
                                    if (parameter.ID == Parameters.LPT)
                                    {
                                        if (drifter.LayerOption == 1)
                                        {
                                            maxtext = maxtext + " Icon";
                                        }
                                        else if (drifter.LayerOption == 2)
                                        {
                                            maxtext = maxtext + " Trail";
                                        }
                                        else if (drifter.LayerOption == 3)
                                        {
                                            maxtext = maxtext + " Fading";
                                        }
                                        else if (drifter.LayerOption == 4)
                                        {
                                            if (!drifter.UseTimeRelease)
                                            {
                                                // When UseTimeRelease is false, the time text comes
                                                // from the module time at TimeIdx minus DrifterBeg,
                                                // both cast to float; otherwise drifter.Time is
                                                // used. Either way the text is built with
                                                // drifter.Format.
                                                float t = (float)drifter.Model.LPTModule.Times[drifter.TimeIdx] - (float)drifter.Model.LPTModule.DrifterBeg;
                                                maxtext = maxtext + string.Format(" {0};" + drifter.Format + " hrs", t);
                                            }
                                            else
                                            {
                                                maxtext = maxtext + string.Format(" {0};" + drifter.Format, drifter.Time);
                                            }
                                        }
                                        if (drifter.TimeOption == 1)
                                        {
                                            maxtext = maxtext + ";" + drifter.TimeLen.ToString() + " hrs";
                                        }
                                        else if (drifter.TimeOption == 3)
                                        {
                                            maxtext = maxtext + "; Cumulative";
                                        }
                                        else if (drifter.TimeOption == 0)
                                        {
                                            maxtext = maxtext + "";
                                        }
                                        else if (drifter.TimeOption == 2)
                                        {
                                            maxtext = maxtext + "; To: t";
                                        }
                                    }
                                    else if (parameter.DisplayUnits != null)
                                    {
                                        maxtext = layer.Name + parameter.DisplayUnits.AsPrefix();
                                    }
                                    else
                                    {
                                        maxtext = layer.Name;
                                    }
                                    sf = g.MeasureString(maxtext, this.m_fontText);
                                    if (this.m_lw[2] < sf.Width)
                                    {
                                        this.m_lw[2] = sf.Width;
                                    }
                                }
                                else
                                {
                                    // Option 5 spans one row per drifter group; every other option
                                    // here spans a single row.
                                    int groupCount = 1;
                                    if (drifter.LayerOption == 5)
                                    {
                                        groupCount = drifter.DrifterGroup.Count;
                                    }
                                    maxtext = "";
                                    // Adding groupCount minus one here, plus the increment after
                                    // this branch, reserves exactly groupCount entries. For
                                    // example, three groups add 2 here and 1 below, giving three
                                    // rows.
                                    m_seriescnt = m_seriescnt + (groupCount - 1);
                                    for (int d = 0; d < groupCount; d++)
                                    {
                                        if (drifter.LayerOption == 5)
                                        {
                                            maxtext = drifter.DrifterGroup[d].ID;
                                        }
                                        else
                                        {
                                            // Non-group rows use the layer name with the same
                                            // TimeOption suffix as the gradient rows.
                                            maxtext = layer.Name;
                                            if (drifter.TimeOption == 1)
                                            {
                                                maxtext = maxtext + ";" + drifter.TimeLen.ToString() + " hrs";
                                            }
                                            else if (drifter.TimeOption == 3)
                                            {
                                                maxtext = maxtext + "; Cumulative";
                                            }
                                            else if (drifter.TimeOption == 0)
                                            {
                                                maxtext = maxtext + "";
                                            }
                                            else if (drifter.TimeOption == 2)
                                            {
                                                maxtext = maxtext + "; To: t";
                                            }
                                        }
                                        sf = g.MeasureString(maxtext, this.m_fontText);
                                        if (this.m_lw[2] < sf.Width)
                                        {
                                            this.m_lw[2] = sf.Width;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (layer.Parameter == null)
                            {
                                return;
                            }
                            // For velocity vectors the label is one unit when the profile's arrows
                            // have fixed length. Otherwise it is the velocity that m_Length pixels
                            // represent at the profile's Scale, converted from base units,
                            // formatted with the parameter format and followed by the profile
                            // title. For example, m_Length 96 and Scale 48 pass 2.0 to FromBase.
                            if (layer.Parameter != null && layer.Parameter.ID == Parameters.VelVec && profile.VelProfile != null)
                            {
                                if (profile.VelProfile.isFixedLegth)
                                {
                                    maxtext = string.Format("1.0 {0}", layer.Parameter.DisplayUnits.AsPrefix());
                                }
                                else
                                {
                                    maxtext = layer.Parameter.DisplayUnits.FromBase((double)(this.m_Length / profile.VelProfile.Scale)).ToString(layer.Parameter.Format) + layer.Parameter.DisplayUnits.AsPrefix();
                                    maxtext = maxtext + " " + profile.Title;
                                }
                            }
                            else if (layer.Parameter != null && layer.Parameter.ID == Parameters.Dye)
                            {
                                // Dye labels take the unit label of the dye class chosen by
                                // ClassOption, indexed from 1 here, so ClassOption must be at
                                // least 1.
                                maxtext = profile.Title + " " + layer.Model.DyeModule.Classes[layer.ClassOption - 1].UnitLabel + " ";
                            }
                            else if (layer.Parameter.ID == Parameters.WQ_Bio_Density || layer.Parameter.ID == Parameters.WQ_Bio)
                            {
                                // Biota labels ask BiotaDensity or Biota for a unit prefix chosen
                                // by the layer's WQOption, model and class.
                                string unit = "";
                                if (layer.Parameter.ID == Parameters.WQ_Bio_Density)
                                {
                                    unit = BiotaDensity.GetUnitAsPrefix((WQBioUnitOptions)layer.WQOption, layer.Model, layer.ClassOption);
                                }
                                else if (layer.Parameter.ID == Parameters.WQ_Bio)
                                {
                                    unit = Biota.GetUnitGetUnitAsPrefix((WQBioUnitOptions)layer.WQOption, layer.Model, layer.ClassOption);
                                }
                                maxtext = profile.Title + unit;
                            }
                            else if (layer.Parameter != null && layer.Parameter.DisplayUnits != null)
                            {
                                maxtext = profile.Title + layer.Parameter.DisplayUnits.AsPrefix();
                            }
                            else
                            {
                                maxtext = profile.Title;
                            }
                            // The label alone first sets the shared text height and a minimum row
                            // width; the full row width is checked further down.
                            sf = g.MeasureString(maxtext, this.m_font);
                            if (this.m_textheight < sf.Height)
                            {
                                this.m_textheight = sf.Height;
                            }
                            if (this.m_textwidth < sf.Width)
                            {
                                this.m_textwidth = sf.Width;
                            }
                            float lax = 0.0f;
                            // Only layers drawn with a colour bar get min/max widths. Bottom
                            // elevation, grid mask, velocity vector and LPT layers skip this and
                            // are measured by their label alone.
                            if (layer.IsVisible && layer.IsLegendOn && layer.Parameter != null && (layer.Parameter.ID != Parameters.Bottom_Elevation && layer.Parameter.ID != Parameters.GridMask && layer.Parameter.ID != Parameters.VelVec && layer.Parameter.ID != Parameters.LPT))
                            {
                                // With an automatic ramp the profile's own m_vmin and m_vmax are
                                // shown, and any magnitude above 1E+10 appears as the text of
                                // float.NaN instead of a number. Otherwise the ramp's fixed
                                // MinValue and MaxValue are shown.
                                if (profile.ColorRamp.IsAuto)
                                {
                                    if (Math.Abs(profile.m_vmin) > 1E+10)
                                    {
                                        mintext = float.NaN.ToString();
                                    }
                                    else
                                    {
                                        // With a parameter, DisplayValue converts the value before
                                        // it is formatted with the profile's Precision; without
                                        // one, the raw value is formatted.
                                        mintext = layer.Parameter != null ? layer.Parameter.DisplayValue(profile.m_vmin).ToString(profile.Precision) : profile.m_vmin.ToString(profile.Precision);
                                    }
                                }
                                else
                                {
                                    mintext = layer.Parameter != null ? layer.Parameter.DisplayValue(profile.ColorRamp.MinValue).ToString(profile.Precision) : profile.ColorRamp.MinValue.ToString(profile.Precision);
                                }
                                sf = g.MeasureString(mintext, this.m_font);
                                lax = sf.Width;
                                lax += m_gap;
                                if (this.m_lw[0] < sf.Width)
                                {
                                    this.m_lw[0] = sf.Width;
                                }
                                if (profile.ColorRamp.IsAuto)
                                {
                                    if (Math.Abs(profile.m_vmax) > 1E+10)
                                    {
                                        mintext = float.NaN.ToString();
                                    }
                                    else
                                    {
                                        mintext = layer.Parameter != null ? layer.Parameter.DisplayValue(profile.m_vmax).ToString(profile.Precision) : profile.m_vmax.ToString(profile.Precision);
                                    }
                                }
                                else
                                {
                                    mintext = (layer.Parameter != null) ? layer.Parameter.DisplayValue(profile.ColorRamp.MaxValue).ToString(profile.Precision) : profile.ColorRamp.MaxValue.ToString(profile.Precision);
                                }
                                sf = g.MeasureString(mintext, this.m_font);
                                if (this.m_lw[1] < sf.Width)
                                {
                                    this.m_lw[1] = sf.Width;
                                }
                                lax = lax + sf.Width;
                                lax = lax + m_gap;
                            }
                            sf = g.MeasureString(maxtext, this.m_font);
                            // Row width is min text, gap, max text, gap, label, gap and three
                            // paddings. The largest over all profiles becomes m_textwidth, which
                            // UpdateSize uses as a lower bound on the legend width.
                            lax = lax + ((sf.Width + m_gap) + (3.0f * this.m_padding));
                            if (this.m_textwidth < lax)
                            {
                                this.m_textwidth = lax;
                            }
                            if (this.m_lw[2] < sf.Width)
                            {
                                this.m_lw[2] = sf.Width;
                            }
                        }
                        // Every listed profile counts one entry here, drifters included; any extra
                        // group rows were already added above.
                        this.m_seriescnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the legend's size from the current parent state. It measures on a Graphics
        /// made from a 1x1 bitmap, so it can run outside painting. It picks the contour,
        /// series-list or profile measurement and turns entry counts into rows and pixels. Draw
        /// calls it before painting, so each paint starts from freshly measured layout state.
        /// </summary>
        public void UpdateSize()
        {
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                // Totals are cleared here as well, so the contour branch, which sets only height
                // and width itself, starts from a known state.
                this.m_textwidth = 0f;
                this.m_textheight = 0f;
                this.m_seriescnt = 0;
                this.m_height = 0f;
                this.m_width = 0f;
                if (this.Parent.ChartType != 3)
                {
                    // The contour layout applies only when the first series shows a contour and
                    // has one; the remaining series then take no part in sizing.
                    if (this.Parent.Series.Count > 0 && this.Parent.Series[0].IsShowContour && this.Parent.Series[0].Contour != null)
                    {
                        TSContour_UpdateSize();
                    }
                    else
                    {
                        this.CalcLegend(g);
                        // Integer ceiling of entries over columns. For example, 5 entries in 2
                        // columns give (5 + 1) / 2 = 3 rows.
                        this.m_rowcnt = (this.m_seriescnt + (this.m_colcnt - 1)) / this.m_colcnt;

                        // Each row is as tall as the tallest title plus a gap, and is added below
                        // the title height already held in m_height.
                        this.m_height += this.m_rowcnt * (this.m_textheight + this.m_gap);

                        this.m_width = this.m_colcnt * (this.m_textwidth + this.m_line_length + this.m_gap) + (this.m_colcnt - 1) * this.m_padding + this.m_padding;

                    }
                }
                else if (this.Parent.ChartType == 3)
                {
                    CalcProfileLegend(g);
                    this.m_rowcnt = (this.m_seriescnt + (this.m_colcnt - 1)) / this.m_colcnt;
                    // Profile rows use the same ceiling and get one extra gap below the last row.
                    this.m_height += this.m_rowcnt * (this.m_textheight + this.m_gap) + this.m_gap;
                    // A column is the three widest parts plus the sample length and four gaps. The
                    // result is then raised to the widest single row plus a padding, so the widest
                    // measured row still fits in one column.
                    this.m_width = this.m_colcnt * (this.m_lw[0] + this.m_lw[1] + this.m_lw[2] + this.m_line_length + 4f * this.m_gap) + (this.m_colcnt - 1) * this.m_padding + this.m_padding;
                    this.m_width = Math.Max(this.m_textwidth + this.m_padding, m_width);
                }

                // Update the size
                this.m_rect.Height = this.m_height;
                this.m_rect.Width = this.m_width;

                // Size is truncated to whole pixels, while m_rect keeps the fractional size.
                this.Size = new Size((int)this.m_width, (int)this.m_height);
            }
        }

        /// <summary>
        /// Get the number of a profile at a specific position. If pt is not in any of the entries in the legend, return -1.
        /// </summary>
        public int FindProfile(Graphics graphics, Point pt)
        {
            // Only chart type 3 can match; any other type returns -1. The method repeats the
            // profile text measurement, which resets m_textwidth, m_textheight, m_seriescnt,
            // m_height and m_width. It reads m_rowcnt, m_colcnt and m_lw as the last UpdateSize or
            // DrawProfile left them. The number returned is the position of the profile, counted
            // from 1, among all of Parent.Profiles, hidden ones included.
            int rownum = 0;
            int seriesnum = 0;
            int colnum = 0;
            int allseriesnum = 0;
            bool isPointInCol = false;
            bool isPointInRow = false;
            m_textwidth = 0.0F;
            m_textheight = 0.0F;
            m_seriescnt = 0;
            m_height = 0.0F;
            m_width = 0.0F;
            int rows;
            int seriesPerCol;
            int vertical;
            int heights;
            string mintext;
            EFDC_Layer layer = null;
            if (this.Parent.ChartType == 3)
            {
                SizeF sf = graphics.MeasureString(m_subtitle.Text, m_subtitle.Font);
                if (m_textwidth < sf.Width)
                    m_textwidth = sf.Width;
                if (m_textheight < sf.Height)
                    m_textheight = sf.Height;
                sf = graphics.MeasureString(m_title.Text, m_font);
                // m_height ends as the subtitle height plus half a padding, and the row search
                // below treats that value as the top of the first row.
                m_height = m_height + m_subtitle.TextHeight + m_padding / 2.0F;
                if (m_textheight < sf.Height)
                    m_textheight = sf.Height;
                foreach (ChartProfile prf in this.Parent.Profiles)
                {
                    layer = prf.ViewLayer as EFDC_Layer;
                    if (layer != null && layer.IsVisible && layer.IsLegendOn)
                    {
                        allseriesnum += 1;
                        string maxtext;
                        maxtext = (layer.Parameter != null && layer.Parameter.DisplayUnits != null) ? prf.Title + layer.Parameter.DisplayUnits.AsPrefix() : prf.Title;
                        sf = graphics.MeasureString(maxtext, m_font);
                        if (m_textheight < sf.Height)
                        {
                            m_textheight = sf.Height;
                        }
                        if (m_textwidth < sf.Width)
                            m_textwidth = sf.Width;
                        float lax = 0.0F;

                        if (prf.ColorRamp.IsAuto)
                        {
                            if (Math.Abs(prf.m_vmin) > 1E+10)
                                mintext = float.NaN.ToString();
                            else
                                mintext = (layer.Parameter != null) ? layer.Parameter.DisplayValue(prf.m_vmin).ToString(prf.Precision) : prf.m_vmin.ToString(prf.Precision);
                        }
                        else
                            mintext = (layer.Parameter != null) ? layer.Parameter.DisplayValue(prf.ColorRamp.MinValue).ToString(prf.Precision) : prf.ColorRamp.MinValue.ToString(prf.Precision);

                        sf = graphics.MeasureString(mintext, m_font);
                        lax = sf.Width;
                        lax += m_gap;
                        if (prf.ColorRamp.IsAuto)
                        {
                            if (Math.Abs(prf.m_vmax) > 1E+10)
                                mintext = float.NaN.ToString();
                            else
                                mintext = (layer.Parameter != null) ? layer.Parameter.DisplayValue(prf.m_vmax).ToString(prf.Precision) : prf.m_vmax.ToString(prf.Precision);
                        }
                        else
                        {
                            mintext = (layer.Parameter != null) ? layer.Parameter.DisplayValue(prf.ColorRamp.MaxValue).ToString(prf.Precision) : prf.ColorRamp.MaxValue.ToString(prf.Precision);
                        }
                        sf = graphics.MeasureString(mintext, m_font);
                        lax += sf.Width;
                        lax += m_gap;
                        sf = graphics.MeasureString(maxtext, m_font);
                        lax += sf.Width + m_gap + (3.0F * m_padding);
                        if (m_textwidth < lax)
                        {
                            m_textwidth = lax;
                        }
                        // A drifter layer with option 5 takes one entry per group, so its extra
                        // groups are added to the running total.
                        if (layer.Parameter.ID == Parameters.LPT && layer.LayerOption == 5)
                        {
                            allseriesnum = allseriesnum + ((LPTLayer)layer).DrifterGroup.Count - 1;
                        }
                    }

                }

                // Finds the first column whose x range contains pt.X. The column width here is the
                // three m_lw widths, the sample length and two gaps, offset by the same paddings
                // used for sizing. colnum stays 0 when no column matches.
                for (int col = 0; col < m_colcnt; col++)
                {
                    isPointInCol = (pt.X >= (col * (m_lw[0] + m_lw[1] + m_lw[2] + m_line_length + 2.0F * m_gap) + (m_colcnt - 1) * m_padding + m_padding) && pt.X <= ((col + 1) * (m_lw[0] + m_lw[1] + m_lw[2] + m_line_length + 2.0F * m_gap) + (m_colcnt - 1) * m_padding + m_padding));
                    if (isPointInCol)
                    {
                        colnum = col + 1;
                        break;
                    }
                }

                // Finds the first row band containing pt.Y. Bands start at m_height and are each
                // textheight plus gap tall; rownum stays 0 when no band matches.
                for (int row = 0; row < m_rowcnt; row++)
                {
                    isPointInRow = (pt.Y >= (m_height + row * (m_textheight + m_gap)) && pt.Y <= (m_height + (row + 1) * (m_textheight + m_gap)));
                    if (isPointInRow)
                    {
                        rownum = row + 1;
                        break;
                    }
                }

                // Walks the profiles again and counts entries as they are listed. From the running
                // count it derives a row value (count over columns, truncated) and a column value
                // (count over rows, rounded up), then compares them with the hit cell.
                foreach (ChartProfile prf in this.Parent.Profiles)
                {
                    seriesnum += 1;
                    layer = prf.ViewLayer as EFDC_Layer;
                    if (layer != null && layer.IsVisible && layer.IsLegendOn)
                    {
                        m_seriescnt++;
                        int flows = 0;
                        if (layer.Parameter.ID == Parameters.LPT && layer.LayerOption == 5)
                        {
                            flows = ((LPTLayer)layer).DrifterGroup.Count - 1;
                            m_seriescnt += flows;
                        }
                        rows = m_seriescnt / m_colcnt;
                        seriesPerCol = (int)Math.Ceiling(m_seriescnt / (double)m_rowcnt);
                        // For a profile with extra group rows, the profile matches unless the hit
                        // row exceeds both the row value before and after its extra rows, or the
                        // hit column exceeds both column values.
                        if (flows > 0)
                        {
                            vertical = (m_seriescnt - flows) / m_colcnt;
                            heights = (int)Math.Ceiling((m_seriescnt - flows) / (double)m_rowcnt);
                            if (!(isPointInCol & isPointInRow) || (vertical < rownum && rows < rownum) || (heights < colnum && seriesPerCol < colnum))
                            {
                                continue;
                            }
                            return seriesnum;
                        }
                        // Single-row profiles match only when the point fell in a cell and both
                        // derived values equal that cell exactly.
                        if ((isPointInCol & isPointInRow) && rows == rownum && seriesPerCol == colnum)
                        {
                            return seriesnum;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Paints the per-profile layout into m_rect. It draws the subtitle, then makes a first
        /// pass over shown colour-bar entries to find titleWidth, the room left of each column for
        /// the minimum text, and maxvalTextWidth. A second pass draws each visible profile as a
        /// row: a gradient bar or drifter traces for drifter layers, min text, colour bar, max text
        /// and label for colour layers, an arrow for velocity vectors, or sample lines for bottom
        /// elevation and grid mask. Rows fill a column top-down, m_rowcnt per column.
        /// </summary>
        private void DrawProfile(Graphics graphics, bool bRevert, Brush br)
        {
            string mintext = "";
            string maxtext = "";
            int numberOfRows;
            int rownum = 0;
            // Width of one legend column
            float SW = m_lw[0] + m_lw[1] + m_lw[2] + m_line_length + 4.0f * m_gap;
            string text = "";
            string valueText = "";
            SizeF ss;

            float x0 = 0.0f;
            float y0 = 0f;
            float x1;
            float textX;
            y0 = m_rect.Top;
            m_subtitle.SetBounds(m_rect.Left + m_padding,
                                 y0,
                                 m_rect.Right + m_padding / 4f,
                                 m_rect.Top + m_padding / 4f + m_subtitle.TextHeight);
            m_subtitle.Draw(graphics, bRevert);
            // y00 keeps the top of the first row so that each new column can restart there.
            y0 = y0 + m_padding / 2.0f + m_subtitle.TextHeight;

            float y00 = y0;

            // Both maxima start at float.MinValue so that a pass with no shown entry can be
            // detected and turned into zero below.
            float titleWidth = float.MinValue;
            float maxvalTextWidth = float.MinValue;
            EFDC_Layer layer = null;
            LPTLayer drifter = null;
            bool show = false;
            EFDC.Parameter.Parameter parameter = null;
            foreach (ChartProfile prf in this.Parent.Profiles)
            {
                layer = prf.ViewLayer as EFDC_Layer;
                parameter = layer.Parameter;
                if (layer != null && layer.IsVisible && layer.IsLegendOn)
                {
                    if (layer is LPTLayer)
                    {
                        drifter = (LPTLayer)layer;
                        parameter = drifter.Parameter;
                        if (parameter == null)
                        {
                            continue;
                        }

                        // The same show rule as in CalcProfileLegend, so the first pass only
                        // considers entries that carry a minimum and a maximum text.
                        show = parameter.ID != Parameters.LPT || (drifter.LayerOption != -999 && drifter.LayerOption != 0 && drifter.LayerOption != 5);
                    }
                    else
                    {
                        show = (layer.IsVisible && layer.IsLegendOn && layer.Parameter != null && (layer.Parameter.ID != Parameters.Bottom_Elevation && layer.Parameter.ID != Parameters.GridMask && layer.Parameter.ID != Parameters.VelVec && layer.Parameter.ID != Parameters.LPT));
                    }

                    if (show)
                    {
                        ColorRamp cRamp = prf.ColorRamp;
                        // The WCS parameters are labelled with a fixed 0 to 100 range, and a ramp
                        // still holding float.MinValue or float.MaxValue is labelled NaN. A
                        // reverse legend swaps the two texts so that the maximum appears on the
                        // left.
                        if (parameter.ID == Parameters.WCSPreference || parameter.ID == Parameters.WCSPredongVel || parameter.ID == Parameters.WCSPstate)
                        {
                            mintext = "0";
                            maxtext = "100";
                        }
                        else if (cRamp.MinValue == float.MinValue || cRamp.MaxValue == float.MaxValue)
                        {
                            mintext = "NaN";
                            maxtext = "NaN";
                        }
                        else if (cRamp.IsReverseLegend)
                        {
                            mintext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MaxValue).ToString(prf.Precision) : prf.ColorRamp.MaxValue.ToString(prf.Precision);
                            maxtext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MinValue).ToString(prf.Precision) : prf.ColorRamp.MinValue.ToString(prf.Precision);
                        }
                        else
                        {
                            mintext = parameter.DisplayValue(cRamp.MinValue).ToString(prf.Precision);
                            maxtext = parameter.DisplayValue(cRamp.MaxValue).ToString(prf.Precision);
                            mintext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MinValue).ToString(prf.Precision) : prf.ColorRamp.MinValue.ToString(prf.Precision);
                            maxtext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MaxValue).ToString(prf.Precision) : prf.ColorRamp.MaxValue.ToString(prf.Precision);
                        }
                        if (prf.ColorRamp.IsAuto)
                        {
                            if (Math.Abs(prf.ColorRamp.MinValue) > 1E+10)
                            {
                                maxtext = float.NaN.ToString();
                            }
                            if (Math.Abs(prf.ColorRamp.MaxValue) > 1E+10)
                            {
                                mintext = float.NaN.ToString();
                            }
                        }

                        // With more than one contour level, the first and last levels take the
                        // place of the ramp bounds. LabelFixed formats them after DisplayValue
                        // with the pattern built from LabelPrec; otherwise the raw level is
                        // printed.
                        if (prf.IsShowContour && prf.Contour != null && prf.Contour.Levels != null && prf.Contour.Levels.Count() > 1)
                        {
                            string format = string.Format("0.{0}", prf.Contour.LabelPrec);
                            double minLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[0]) : prf.Contour.Levels[0];
                            valueText = prf.Contour.LabelFixed ? minLevel.ToString(format) : prf.Contour.Levels[0].ToString();
                        }
                        else
                        {
                            valueText = mintext;
                        }

                        ss = graphics.MeasureString(valueText, m_font);
                        // titleWidth and maxvalTextWidth take the widest minimum and maximum texts
                        // from m_lw, as the measure pass run by UpdateSize filled them.
                        titleWidth = Math.Max(titleWidth, m_lw[0]);
                        if (prf.ColorRamp.IsAuto)
                        {
                            if (prf.IsShowContour && prf.Contour != null && prf.Contour.Levels != null && prf.Contour.Levels.Length > 1)
                            {
                                string format = string.Format("0.{0}", prf.Contour.LabelPrec);
                                double maxLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[prf.Contour.Levels.Length - 1]) : prf.Contour.Levels[prf.Contour.Levels.Length - 1];
                                valueText = prf.Contour.LabelFixed ? maxLevel.ToString(format) : prf.Contour.Levels[prf.Contour.Levels.Length - 1].ToString();
                            }
                            else
                            {
                                valueText = maxtext;
                            }
                        }
                        ss = graphics.MeasureString(valueText, m_font);

                        maxvalTextWidth = Math.Max(maxvalTextWidth, m_lw[1]);
                    }
                }
            }

            if (titleWidth == float.MinValue) titleWidth = 0.0F;
            if (maxvalTextWidth == float.MinValue) maxvalTextWidth = 0.0F;

            // rownum is the entry position across all columns, counted from 1; it advances once
            // per visible profile and once more for each extra drifter group.
            rownum = 1;
            foreach (ChartProfile prf in this.Parent.Profiles)
            {
                layer = prf.ViewLayer as EFDC_Layer;
                LayerOptions lOption = new LayerOptions(layer);
                parameter = layer.Parameter;
                if (layer.IsVisible && layer.IsLegendOn)
                {
                    text = "";
                    if (layer is LPTLayer)
                    {
                        drifter = (LPTLayer)layer;

                        // The drifter's own ramp supplies both the bar gradient and its end
                        // labels.
                        m_colorRamp = drifter.ColorRamp;
                        parameter = drifter.Parameter;
                        if (drifter.IsVisible && drifter.IsLegendOn)
                        {
                            string format = drifter.Format;
                            show = parameter.ID != Parameters.LPT || (drifter.LayerOption != -999 && drifter.LayerOption != 0 && drifter.LayerOption != 5);
                            if (show)
                            {
                                mintext = parameter.DisplayValue(m_colorRamp.MinValue).ToString(format);
                                maxtext = parameter.DisplayValue(m_colorRamp.MaxValue).ToString(format);
                                ss = graphics.MeasureString(mintext, m_fontText);
                                // numberOfRows is the ceiling of position over rows per column, so
                                // it holds this entry's column counted from 1, and tt holds its
                                // row within that column. For example, m_rowcnt 3 and rownum 4
                                // give column 2 and row 0, so y returns to y00 and x shifts by one
                                // column width SW plus padding.
                                numberOfRows = (int)Math.Ceiling(rownum / (double)m_rowcnt);
                                int tt = (rownum - 1) % m_rowcnt;
                                if (numberOfRows == 0)
                                {
                                    x0 = titleWidth + m_rect.Left + m_padding;
                                }
                                else
                                {
                                    x0 = titleWidth + m_rect.Left + m_padding + ((numberOfRows - 1) * (SW + m_padding));
                                }
                                if (tt == 0)
                                {
                                    y0 = y00;
                                }
                                // The minimum text is right-aligned against x0 by stepping back
                                // its own measured width.
                                x1 = x0 - m_lw[0];

                                graphics.DrawString(mintext, m_fontText, br, x1, y0);
                                x1 = x1 + m_lw[0] + m_gap;

                                // From here m_lw[1] and m_lw[2] hold this entry's sample length
                                // and max-text width, which are used to step x across the row.
                                m_lw[1] = m_line_length;
                                // The bar is m_colorrangeWidth wide and as tall as the minimum
                                // text, filled with the ramp's linear brush over that rectangle.
                                Rectangle outputRect2 = new Rectangle((int)x1, (int)y0, (int)m_colorrangeWidth, (int)ss.Height);
                                Brush fBr = m_colorRamp.LinearBrush(outputRect2);
                                graphics.FillRectangle(fBr, outputRect2);

                                ss = graphics.MeasureString(maxtext, m_fontText);
                                m_lw[2] = ss.Width;

                                x1 = x1 + m_gap + m_lw[1];
                                graphics.DrawString(maxtext, m_fontText, br, x1, y0);
                                text = drifter.Name;
                                if (parameter.ID == Parameters.LPT)
                                {
                                    if (drifter.LayerOption == 1)
                                    {
                                        text = text + " Icon";
                                    }
                                    else if (drifter.LayerOption == 2)
                                    {
                                        text = text + " Trail";
                                    }
                                    else if (drifter.LayerOption == 3)
                                    {
                                        text = text + " Fading";
                                    }
                                    else if (drifter.LayerOption == 4)
                                    {
                                        if (!drifter.UseTimeRelease)
                                        {
                                            float time = (float)drifter.Model.LPTModule.Times[drifter.TimeIdx] - (float)drifter.Model.LPTModule.DrifterBeg;
                                            text = text + string.Format(" {0};" + drifter.Format + " hrs", time);
                                        }
                                        else
                                        {
                                            text = text + string.Format(" {0};" + drifter.Format, drifter.Time);
                                        }
                                    }
                                    if (drifter.TimeOption == 1)
                                    {
                                        text = text + ";" + drifter.TimeLen.ToString() + " hrs";
                                    }
                                    else if (drifter.TimeOption == 3)
                                    {
                                        text = text + "; Cumulative";
                                    }
                                    else if (drifter.TimeOption == 0)
                                    {
                                        text = (text ?? "");
                                    }
                                    else if (drifter.TimeOption == 2)
                                    {
                                        text = text + "; To: t";
                                    }
                                }
                                else
                                {
                                    text = (parameter.DisplayUnits != null ? drifter.Name + parameter.DisplayUnits.AsPrefix() : drifter.Name);
                                }
                                ss = graphics.MeasureString(text, m_fontText);
                                x1 = x1 + m_lw[2] + m_gap;
                                graphics.DrawString(text, m_fontText, br, x1, y0);
                                // Each drawn row moves y down by its label height and a gap.
                                y0 = y0 + m_gap + ss.Height;
                            }
                            else
                            {
                                // Drifters without a colour bar draw a trace line for each entry,
                                // with the group's symbols. LayerOption 5 draws one row per
                                // drifter group labelled with the group ID; other options draw one
                                // row labelled with the name and time suffix.
                                mintext = m_colorRamp.MaxValue.ToString(format);
                                maxtext = m_colorRamp.MinValue.ToString(format);
                                ss = graphics.MeasureString(mintext, m_fontText);
                                int numberOfSeparates = 1;
                                if (drifter.LayerOption == 5)
                                {
                                    numberOfSeparates = drifter.DrifterGroup.Count;
                                }
                                text = ("");

                                for (int j = 0; j < numberOfSeparates; j = j + 1)
                                {
                                    // The column and row positions are recomputed for every group,
                                    // because extra groups advance rownum and can wrap into the
                                    // next column.
                                    numberOfRows = (int)Math.Ceiling(rownum / (double)m_rowcnt);
                                    if ((rownum - 1) % m_rowcnt == 0)
                                    {
                                        y0 = y00;
                                    }
                                    if (numberOfRows == 0)
                                    {
                                        x0 = titleWidth + m_rect.Left + m_padding;
                                    }
                                    else
                                    {
                                        x0 = titleWidth + m_rect.Left + m_padding + ((numberOfRows - 1) * (SW + m_padding));
                                    }
                                    // When ShowIP is set, an 8 px symbol copied from the group's
                                    // SymbolIC is drawn at the start of the trace, and the trace
                                    // then shifts 4 px right. NoSymStyle turns both symbols into
                                    // squares whose outline matches their fill.
                                    if (drifter.ShowIP)
                                    {
                                        SymbolObject gErr = new SymbolObject();
                                        gErr.GetProperties(drifter.DrifterGroup[j].SymbolIC);
                                        gErr.Size = 8f;
                                        if (drifter.NoSymStyle)
                                        {
                                            gErr.Style = SymbolStyle.Square;
                                            gErr.Outline.Color = gErr.FillColor;
                                        }
                                        gErr.DrawGDI(graphics, x0 + m_gap, y0 + ss.Height / 2f);
                                        x0 += 4f;
                                    }
                                    // The trace uses the group's DrifterTrace pen at the row's
                                    // vertical middle and ends 4 px short of the bar width, where
                                    // the head symbol copied from Symbol is drawn.
                                    graphics.DrawLine(drifter.DrifterGroup[j].DrifterTrace, x0, y0 + ss.Height / 2f, x0 + m_colorrangeWidth - 4f, y0 + ss.Height / 2f);

                                    SymbolObject symInHead = new SymbolObject();
                                    symInHead.GetProperties(drifter.DrifterGroup[j].Symbol);
                                    symInHead.Size = 8f;
                                    if (drifter.NoSymStyle)
                                    {
                                        symInHead.Style = SymbolStyle.Square;
                                        symInHead.Outline.Color = symInHead.FillColor;
                                    }
                                    symInHead.DrawGDI(graphics, x0 + m_colorrangeWidth - 4f, y0 + ss.Height / 2f);
                                    x0 = x0 + m_colorrangeWidth + m_gap;

                                    if (drifter.LayerOption == 5)
                                    {
                                        text = drifter.DrifterGroup[j].ID;
                                    }
                                    else
                                    {
                                        text = drifter.Name;
                                        if (drifter.TimeOption == 1)
                                        {
                                            text = text + ";" + drifter.TimeLen.ToString() + " hrs";
                                        }
                                        else if (drifter.TimeOption == 3)
                                        {
                                            text = text + "; Cumulative";
                                        }
                                        else if (drifter.TimeOption == 0)
                                        {
                                            text = (text ?? "");
                                        }
                                        else if (drifter.TimeOption == 2)
                                        {
                                            text = text + "; To: t";
                                        }
                                    }

                                    ss = graphics.MeasureString(text, m_fontText);
                                    graphics.DrawString(text, m_fontText, br, x0, y0);
                                    y0 = y0 + ss.Height + m_gap;
                                    // The last group's row is counted by the shared rownum
                                    // increment at the end of the profile, so only the extra
                                    // groups advance it here.
                                    if (j < numberOfSeparates - 1)
                                    {
                                        rownum++;
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        if (layer.Parameter == null)
                        {
                            return;
                        }
                        if (layer.Parameter != null && layer.Parameter.ID == Parameters.VelVec && prf.VelProfile != null)
                        {
                            if (prf.VelProfile.isFixedLegth)
                            {
                                text = string.Format("1.0 {0}", layer.Parameter.DisplayUnits.AsPrefix());
                            }
                            else
                            {
                                text = layer.Parameter.DisplayUnits.FromBase((double)(this.m_Length / prf.VelProfile.Scale)).ToString(layer.Parameter.Format) + layer.Parameter.DisplayUnits.AsPrefix();
                                text = text + " " + prf.Title;
                            }
                        }
                        else if (layer.Parameter != null && layer.Parameter.ID == Parameters.Dye)
                        {
                            text = prf.Title + " " + layer.Model.DyeModule.Classes[layer.ClassOption - 1].UnitLabel + " ";
                        }
                        else if (layer.Parameter.ID == Parameters.WQ_Bio_Density || layer.Parameter.ID == Parameters.WQ_Bio)
                        {
                            string unit = "";
                            if (layer.Parameter.ID == Parameters.WQ_Bio_Density)
                            {
                                unit = BiotaDensity.GetUnitAsPrefix((WQBioUnitOptions)layer.WQOption, layer.Model, layer.ClassOption);
                            }
                            else if (layer.Parameter.ID == Parameters.WQ_Bio)
                            {
                                unit = Biota.GetUnitGetUnitAsPrefix((WQBioUnitOptions)layer.WQOption, layer.Model, layer.ClassOption);
                            }
                            text = prf.Title + unit;
                        }
                        else
                        {
                            text = layer.Parameter != null && layer.Parameter.DisplayUnits != null ? prf.Title + layer.Parameter.DisplayUnits.AsPrefix() : prf.Title;
                        }
                        // A zero row count would break the column and row division below, so at
                        // least one row is assumed.
                        if (m_rowcnt < 1) m_rowcnt = 1;
                        numberOfRows = (int)Math.Ceiling(rownum / (double)m_rowcnt);
                        int tt = (rownum - 1) % m_rowcnt;
                        if (numberOfRows == 0)
                        {
                            x0 = titleWidth + m_rect.Left + m_padding;
                        }
                        else
                        {
                            x0 = titleWidth + m_rect.Left + m_padding + ((numberOfRows - 1) * (SW + m_padding));
                        }
                        ss = graphics.MeasureString(text, m_font);
                        if (tt == 0)
                        {
                            y0 = y00;
                        }
                        ss = graphics.MeasureString(text, m_font);
                        x1 = x0;
                        // Sample-line entries place their label after the sample length, the
                        // widest maximum text and two gaps, which lines it up with the labels of
                        // colour-bar rows.
                        textX = x1 + m_line_length + maxvalTextWidth + 2.0F * m_gap;
                        if (layer.Parameter != null && layer.Parameter.ID != Parameters.Bottom_Elevation && layer.Parameter.ID != Parameters.GridMask && layer.Parameter.ID != Parameters.VelVec && layer.Parameter.ID != Parameters.LPT)
                        {
                            ColorRamp cRamp = prf.ColorRamp;
                            if (parameter.ID == Parameters.WCSPreference || parameter.ID == Parameters.WCSPredongVel || parameter.ID == Parameters.WCSPstate)
                            {
                                mintext = 0.ToString();
                                maxtext = 100.ToString();
                            }
                            else if (cRamp.MinValue == float.MinValue || cRamp.MaxValue == float.MaxValue)
                            {
                                mintext = "NaN";
                                maxtext = "NaN";
                            }
                            else if (cRamp.IsReverseLegend)
                            {
                                mintext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MaxValue).ToString(prf.Precision) : prf.ColorRamp.MaxValue.ToString(prf.Precision);
                                maxtext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MinValue).ToString(prf.Precision) : prf.ColorRamp.MinValue.ToString(prf.Precision);
                            }
                            else
                            {
                                mintext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MinValue).ToString(prf.Precision) : prf.ColorRamp.MinValue.ToString(prf.Precision);
                                maxtext = layer.Parameter != null ? parameter.DisplayValue(cRamp.MaxValue).ToString(prf.Precision) : prf.ColorRamp.MaxValue.ToString(prf.Precision);
                            }

                            if (prf.ColorRamp.IsAuto)
                            {
                                if (Math.Abs(prf.ColorRamp.MinValue) > 1E+10)
                                {
                                    maxtext = float.NaN.ToString();
                                }
                                if (Math.Abs(prf.ColorRamp.MaxValue) > 1E+10)
                                {
                                    mintext = float.NaN.ToString();
                                }
                            }

                            if (prf.IsShowContour && prf.Contour != null && prf.Contour.Levels != null && prf.Contour.Levels.Count() > 1)
                            {
                                string format = string.Format("0.{0}", prf.Contour.LabelPrec);
                                if (cRamp.IsReverseLegend)
                                {
                                    double lastLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[prf.Contour.Levels.Length - 1]) : prf.Contour.Levels[prf.Contour.Levels.Length - 1];
                                    mintext = prf.Contour.LabelFixed ? lastLevel.ToString(format) : prf.Contour.Levels[prf.Contour.Levels.Length - 1].ToString();
                                    double firstLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[0]) : prf.Contour.Levels[0];
                                    maxtext = prf.Contour.LabelFixed ? firstLevel.ToString(format) : prf.Contour.Levels[0].ToString();
                                }
                                else
                                {
                                    double lastLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[prf.Contour.Levels.Length - 1]) : prf.Contour.Levels[prf.Contour.Levels.Length - 1];
                                    maxtext = prf.Contour.LabelFixed ? lastLevel.ToString(format) : prf.Contour.Levels[prf.Contour.Levels.Length - 1].ToString();
                                    double firstLevel = layer.Parameter != null ? layer.Parameter.DisplayValue(prf.Contour.Levels[0]) : prf.Contour.Levels[0];
                                    mintext = prf.Contour.LabelFixed ? firstLevel.ToString(format) : prf.Contour.Levels[0].ToString();
                                }
                            }

                            // The minimum text is right-aligned at x0 using its own measured
                            // width; the bar, maximum text and label then follow left to right,
                            // each separated by m_gap.
                            valueText = mintext;
                            ss = graphics.MeasureString(valueText, m_font);
                            m_lw[0] = ss.Width;
                            x1 = x1 - m_lw[0];
                            graphics.DrawString(valueText, m_font, br, x1, y0);
                            x1 = x1 + m_lw[0] + m_gap;
                            m_lw[1] = m_line_length;
                            Rectangle rc = new Rectangle((int)x1, (int)y0, (int)m_lw[1], (int)ss.Height);
                            Brush fBr;
                            // A single-colour profile gets a solid bar. Otherwise the gradient
                            // runs left to right, or right to left when the ramp is reversed and
                            // the legend is not.
                            if (prf.isSingleColor)
                            {
                                fBr = new SolidBrush(prf.Color);
                            }
                            else
                            {
                                PointF pf1 = new PointF(x1, y0 + ss.Height / 2f);
                                PointF pf2 = new PointF(x1 + m_lw[1], y0 + ss.Height / 2f);
                                fBr = (!cRamp.IsReverseLegend) && cRamp.IsReverse ? cRamp.LinearBrush(pf2, pf1) : cRamp.LinearBrush(pf1, pf2);
                            }
                            graphics.FillRectangle(fBr, rc);

                            valueText = maxtext;
                            ss = graphics.MeasureString(valueText, m_font);
                            m_lw[2] = ss.Width;
                            x1 = x1 + m_gap + m_lw[1];
                            graphics.DrawString(valueText, m_font, br, x1, y0);
                            ss = graphics.MeasureString(text, m_font);
                            x1 = x1 + m_lw[2] + m_gap;
                            graphics.DrawString(text, m_font, br, x1, y0);
                            // Rows wrap to the next column through the tt test at the top of the
                            // next entry.
                            y0 = y0 + ss.Height + m_gap;
                        }
                        else if (layer.Parameter != null && layer.Parameter.ID == Parameters.VelVec && prf.VelProfile != null)
                        {
                            // The velocity arrow starts one gap left of x0 and spans m_line_length
                            // at the row's vertical middle, with the label right after it.
                            x1 = x0 - m_gap;
                            prf.VelProfile.DrawArrow(graphics, new PointF(x1, y0 + ss.Height / 2f), new PointF(x1 + this.m_line_length, y0 + ss.Height / 2f));
                            ss = graphics.MeasureString(text, m_font);
                            x1 = x1 + this.m_line_length + m_gap;
                            graphics.DrawString(text, m_font, br, x1, y0);
                            y0 = y0 + ss.Height + m_gap;
                        }
                        else
                        {
                            x1 = x0;
                            // Bottom elevation draws a sample in the profile's line style. A grid
                            // mask draws its layer line near the top of the row and its block line
                            // near the bottom, each half a padding in from the edge. Both labels
                            // start at textX.
                            if (layer.Parameter != null && layer.Parameter.ID == Parameters.Bottom_Elevation)
                            {
                                graphics.DrawLine(prf.LineStyle, new PointF(x1, y0 + ss.Height / 2f), new PointF(x1 + this.m_line_length, y0 + ss.Height / 2f));
                            }
                            else if (layer.Parameter != null && layer.Parameter.ID == Parameters.GridMask && layer is MaskLayer)
                            {
                                graphics.DrawLine(layer.LineStyle, new PointF(x1, y0 + m_padding / 2f), new PointF(x1 + this.m_line_length, y0 + m_padding / 2f));
                                graphics.DrawLine(((MaskLayer)layer).BlockLine, new PointF(x1, y0 + ss.Height - m_padding / 2f), new PointF(x1 + this.m_line_length, y0 + ss.Height - m_padding / 2f));
                            }
                            ss = graphics.MeasureString(text, m_font);
                            graphics.DrawString(text, m_font, br, textX, y0);
                            y0 = y0 + ss.Height + m_gap;
                        }
                    }
                    // Each visible profile takes one position, whether or not anything was drawn
                    // for it.
                    rownum++;
                }
            }
        }

        /// <summary>
        /// Paints the contour layout: a border, the title and subtitle centred when they are not
        /// empty, then one row holding the first series' sMin text, a colour bar of length
        /// m_line_length filled by the contour ramp, and the sMax text. These are the parts
        /// TSContour_UpdateSize measured.
        /// </summary>
        private void DrawContour(Graphics graphics, bool bRevert, Brush br)
        {
            var contourSeries = Parent.Series[0];

            // Without a contour there is nothing to draw, not even the border.
            if (contourSeries.Contour == null)
                return;

            graphics.DrawRectangle(base.Border, m_rect.Left, m_rect.Top, m_rect.Width, m_rect.Height);

            float curX, curY = 0.0f;
            string minText, maxText;
            SizeF ss;

            if (base.Title.Text != "")
            {
                ss = graphics.MeasureString(Title.Text, Title.Font);
                // Centring subtracts the padding as well as the text width. For example, width
                // 200, text 80 and padding 10 give x = 55.
                curX = (m_rect.Width - ss.Width - m_padding) / 2.0f;
                curY += m_padding / 2.0f;
                graphics.DrawString(Title.Text, Title.Font, br, curX, curY);
                curY += m_gap + ss.Height;
            }

            if (base.SubTitle.Text != "")
            {
                ss = graphics.MeasureString(SubTitle.Text, SubTitle.Font);
                curX = (m_rect.Width - ss.Width - m_padding) / 2.0f;
                curY += m_padding / 2.0f;
                graphics.DrawString(SubTitle.Text, SubTitle.Font, br, curX, curY);
                curY += m_gap + ss.Height;
            }

            var series = Parent.Series[0];

            // The bounds are sMin and sMax formatted with LabelFormat, the same strings
            // TSContour_UpdateSize measured.
            minText = series.Contour.sMin.ToString(series.Contour.LabelFormat);
            maxText = contourSeries.Contour.sMax.ToString(series.Contour.LabelFormat);

            curX = m_padding;

            graphics.DrawString(minText, m_font, br, curX, curY);
            ss = graphics.MeasureString(minText, m_font);
            curX += ss.Width + m_gap;

            // The bar is m_line_length wide and as tall as the min text, filled by the contour
            // ramp's linear brush over that rectangle.
            var rect = new Rectangle((int)curX, (int)curY, (int)m_line_length, (int)ss.Height);
            var fBr = series.Contour.ColorRamp.LinearBrush(rect);
            graphics.FillRectangle(fBr, rect);

            curX += m_line_length + m_gap;
            graphics.DrawString(maxText, m_font, br, curX, curY);
        }

        /// <summary>
        /// Refreshes the layout through UpdateSize, then paints the background, the border and the
        /// chosen layout. When bRevert is true the background is not filled, BgColor and the border
        /// colour are set to white, and text is drawn with a white brush; these colour settings
        /// stay on the object after the call.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, bool bRevert)
        {
            if (this.Parent == null || !m_visible)
                return;

            this.UpdateSize();

            // Initialize the brush
            Brush br;

            if (bRevert == false)
            {
                br = new SolidBrush(TextColor);
                g.FillRectangle(new SolidBrush(BgColor), m_rect);
            }
            else
            {
                BgColor = Color.White;
                br = new SolidBrush(BgColor);
            }

            if (bRevert == true) Border.Color = Color.White;
            // A zero-width border pen is skipped. The rectangle is drawn one pixel smaller so that
            // its right and bottom edges stay inside m_rect.
            if (Border.Width != 0)
            {
                g.DrawRectangle(Border, m_rect.Left, m_rect.Top, m_rect.Width - 1, m_rect.Height - 1);
            }

            // Title bounds are set for every layout, but only the series-list layout draws m_title
            // itself.
            m_title.ShowFrame = true;
            m_title.Visible = true;
            m_title.SetBounds(m_rect.Left + m_padding / 4.0f, m_rect.Top + m_padding / 4.0f, m_rect.Right + m_padding / 4.0f, m_rect.Top + m_padding / 4.0f + m_title.TextHeight);

            // DrawPlot divides by m_rowcnt, so it is forced to at least one here.
            if (this.m_rowcnt < 1) this.m_rowcnt = 1;

            // These checks run in the same order as in UpdateSize, so the drawn layout is the one
            // that was measured: profile first, then contour, then the series list.
            if (Parent.ChartType == 3)
            {
                DrawProfile(g, bRevert, br);
                return;
            }

            if (Parent.Series.Count > 0 && Parent.Series[0].IsShowContour && Parent.Series[0].Contour != null)
            {
                DrawContour(g, bRevert, br);
                return;
            }

            m_title.Draw(g, bRevert);
            DrawPlot(g, bRevert, br);
        }

        /// <summary>
        /// Paints the series-list layout below the title: the subtitle for chart types 1 and 2,
        /// then one entry per visible series with ShowLegend, filling columns top-down m_rowcnt
        /// entries at a time. Each entry is a sample line with optional end symbols in the series'
        /// style, followed by its title.
        /// </summary>
        private void DrawPlot(Graphics g, bool bRevert, Brush br)
        {
            int j = 0;

            // The column pitch is the widest title, a gap and the sample length; padding is added
            // between columns when x is computed.
            float lineLengthOffset = m_textwidth + m_gap + m_line_length;
            float curX = 0.0f;
            float curY = 0.0f;

            SizeF sf;
            // Entries start below the top padding, the title height and a gap.
            float y = this.m_rect.Top + this.m_padding + this.m_title.TextHeight + m_gap;
            float x = this.m_rect.Left + this.m_padding + this.m_line_length + this.m_gap;

            float atx;

            #region SubTitle
            if (Parent.ChartType == 1 || Parent.ChartType == 2)
            {
                // The subtitle is placed one subtitle height and one gap below y, and y then moves
                // down by the same amounts.
                m_subtitle.SetBounds(m_rect.Left + m_padding,
                                    y + m_subtitle.TextHeight + m_gap,
                                    m_rect.Right + m_padding / 4f,
                                    m_rect.Top + m_padding / 4f + m_subtitle.TextHeight);
                m_subtitle.Draw(g, bRevert);
                y += m_subtitle.TextHeight;
                y = y + m_gap;
            }
            #endregion SubTitle

            foreach (EFDCSeries series in Parent.Series)
            {
                if (series.Visible && series.ShowLegend )
                {
                    // j counts only the entries drawn, so hidden series leave no hole; i is the
                    // column and h the row. For example, m_rowcnt 3 and j 4 give column 1, row 1.
                    int i = j / this.m_rowcnt;
                    int h = j % this.m_rowcnt;

                    curX = this.m_rect.Left + this.m_padding + i * (lineLengthOffset + this.m_padding);
                    sf = g.MeasureString(series.Title, this.m_font);
                    // Draw y position text
                    if (h == 0)
                    {
                        // The first row of each column starts half a padding above y; later rows
                        // step down by the title height and a gap.
                        curY = y - this.m_padding / 2.0F;
                    }
                    else
                    {
                        curY += sf.Height + this.m_gap;
                    }

                    x = curX - this.m_gap;
                    PointF pt1 = new PointF(x, curY + sf.Height / 2.0f);
                    PointF pt2 = new PointF(x + this.m_line_length + this.m_gap, curY + sf.Height / 2.0f);

                    atx = 2.0F;

                    string stext = series.Title;
                    // The title starts 2 px after the end of the sample area.
                    g.DrawString(stext, this.m_font, br, pt2.X + atx, curY);
                    if (series.ShowSymbol)
                    {
                        // With symbols on, both line ends are pulled in by half the symbol size,
                        // and the symbols are then drawn one gap outward from the shortened ends.
                        pt1.X += series.Symbol.Size / 2.0f;
                    }
                    if (series.ShowSymbol)
                    {
                        pt2.X -= series.Symbol.Size / 2.0f;
                    }


                    if (series.ShowLine)
                    {
                        // The line stops one gap before its shortened right end.
                        g.DrawLine(series.LineStyle, pt1.X, pt1.Y, pt2.X - this.m_gap, pt2.Y);
                    }

                    if (series.ShowSymbol)
                    {
                        series.Symbol.DrawGDI(g, pt1.X - this.m_gap, pt1.Y);
                        series.Symbol.DrawGDI(g, pt2.X + this.m_gap, pt2.Y);
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Measures the contour layout and writes it into m_rect and Size. Height is a padding,
        /// plus a gap and the text height for the title and the subtitle when they are not empty,
        /// plus a gap and the min text height for the bar row, plus a closing padding. Width is the
        /// largest of the title, subtitle and bar row. It reads Parent.Series[0].Contour, so the
        /// first series must have a contour, as UpdateSize checks before calling.
        /// </summary>
        public void TSContour_UpdateSize()
        {
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                this.m_height = this.m_padding;
                this.m_width = this.m_padding;

                if (this.m_colcnt < 1) this.m_colcnt = 1;

                SizeF sf;
                if (Title.Text != "")
                {
                    sf = g.MeasureString(Title.Text, this.m_font);
                    this.m_height += this.m_gap + sf.Height;
                    if (this.m_width < sf.Width)
                    {
                        this.m_width = sf.Width;
                    }
                }
                if (SubTitle.Text != "")
                {
                    sf = g.MeasureString(SubTitle.Text, SubTitle.Font);
                    this.m_height += this.m_gap + sf.Height;
                    if (this.m_width < sf.Width)
                    {
                        this.m_width = sf.Width;
                    }
                }

                float width1 = 0.0F;
                string hmtext;
                EFDCSeries series = this.Parent.Series[0];
                hmtext = series.Contour.sMin.ToString(series.Contour.LabelFormat);
                sf = g.MeasureString(hmtext, this.m_font);
                this.m_height += this.m_gap + sf.Height;
                // The bar row's width is built left to right: padding, min text, gap, bar length,
                // gap, max text and padding.
                width1 += this.m_padding + sf.Width;

                width1 += (this.m_gap + this.m_line_length);

                hmtext = series.Contour.sMax.ToString(series.Contour.LabelFormat);
                sf = g.MeasureString(hmtext, this.m_font);
                width1 += (this.m_gap + sf.Width + this.m_padding);

                if (this.m_width < width1)
                {
                    this.m_width = width1;
                }

                this.m_height += this.m_padding;

                // Update the size
                this.m_rect.Height = this.m_height;
                this.m_rect.Width = this.m_width;

                // Size is truncated to whole pixels, while m_rect keeps the fractional size.
                this.Size = new Size((int)this.m_width, (int)this.m_height);
            }
        }

        #endregion Methods


    }
}
