/*
 * Builds and draws a rose diagram from time-stamped magnitude and direction series, either
 * interactively in a panel or for export to PNG or EMF. BindData stores the series and computes
 * the value range, then ProcessData runs CalculateBeaks, InitData, AddData and FinalizeData in
 * that order. Together these fill m_pct with cumulative percentages per value band and direction
 * sector. Draw reads m_pct, m_breaks and the layout fields to paint axes, rings, wedges, legend,
 * titles and info text. Settings can be saved to and restored from an INI-style file, after which
 * the data is reprocessed while the loaded breaks are kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using EVRALIX.FileFormats;

namespace EVRALIX
{
    // Setup the Rose Diagram 
    public class frmRose : Form
    {
        protected RoseType m_type = RoseType.Wind;
        protected RoseDirection m_dir = RoseDirection.Sixteen;
        /// <summary>
        /// Magnitudes, indexed in step with m_angles and m_times; an entry is used only when its
        /// time lies in the start–end window and neither it nor its angle is NaN.
        /// </summary>
        protected float[] m_values;
        protected float[] m_angles;
        /// <summary>
        /// Band lower bounds; Add assumes ascending Value order, and values below the first bound
        /// count as calm.
        /// </summary>
        protected List<Break> m_breaks;
        protected int m_breaktype = 1;
        protected string[] m_directions4 = new string[] { "N", "E", "S", "W" };
        protected string[] m_directions8 = new string[] { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };
        protected string[] m_directions16 = new string[] { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };
        protected double[] m_times;
        protected DateTime m_baseDate;
        protected DateTime m_startTime;
        protected DateTime m_endTime;
        protected int m_records;
        /// <summary>
        /// Number of bands in use; FinalizeData can lower it below m_breaks.Count when small top
        /// bands are merged, so loops over m_pct use this rather than the list size.
        /// </summary>
        protected int m_count;
        protected float m_maxVal;
        protected float m_minVal;
        protected float m_calm;
        protected float m_total;
        /// <summary>
        /// Percentage table [band, sector]; after FinalizeData each cell holds the cumulative total
        /// up to that band, calm share included, which Draw uses directly as the wedge radius.
        /// </summary>
        protected float[,] m_pct;
        /// <summary>
        /// Sector width in degrees, 360 divided by the sector count, e.g. 22.5 for sixteen sectors.
        /// </summary>
        protected float m_delta;
        /// <summary>
        /// Angular gap in degrees left between neighbouring wedges; each wedge sweeps m_delta minus
        /// this.
        /// </summary>
        protected float m_gap = 10.0f;
        /// <summary>
        /// Percentage threshold at or below which the top band is merged into the one beneath it
        /// when RemoveSmallPercen is set.
        /// </summary>
        protected float m_small = 2.0f;
        /// <summary>
        /// Ring spacing in percent, 5 or 10, chosen in FinalizeData from the largest sector total.
        /// </summary>
        protected float m_inc;
        protected float m_margin = 15;
        /// <summary>
        /// Radius in pixels of the central calm circle; all wedge and ring radii are offset by it.
        /// </summary>
        protected float m_calm_radius = 40.0f;
        protected ColorRamp m_colors;
        protected Pen m_pen = new Pen(Color.Black, 1.0f );
        /// <summary>
        /// Number of percentage rings; the outermost ring at m_pctcnt * m_inc is at least the
        /// largest sector total.
        /// </summary>
        protected int m_pctcnt;
        protected string m_param;
        protected string m_units;
        /// <summary>
        /// Input direction convention: 0 and 1 are angles in opposite conventions, 2 means the
        /// magnitude and angle arrays hold U and V components.
        /// </summary>
        protected int m_dirInpOpt;
        /// <summary>
        /// Output convention; Draw labels 1 as "Flow" and any other value as "From".
        /// </summary>
        protected int m_dirOutOpt = 1;
        /// <summary>
        /// Compass bearing, in degrees clockwise from north, along which the ring percentage labels
        /// are placed.
        /// </summary>
        protected float m_label_angle = 225.0f;
        protected float m_dh = 4.0f;
        protected float m_dv = 2.0f;
        protected float m_xc;
        protected float m_yc;
        protected float m_radius;
        protected float m_dx;
        protected float m_dy;
        protected TextLabel m_MainTitle = new TextLabel();
        protected TextLabel m_SubTitle = new TextLabel();
        protected bool m_show_info = true;
        protected bool m_show_legend = true;
        /// <summary>
        /// Set once ProcessData has completed; OnPaint and Draw do nothing before then.
        /// </summary>
        protected bool m_ready;
        protected bool m_RemoveSmallPercen;

        private IContainer components;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnuSettings;
        private ToolStripSeparator mnuSeparator;
        private ToolStripMenuItem mnuExportBitmap;
        private ToolStripMenuItem mnuExportImage;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private Panel panel;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnSettings;
        private ToolStripSeparator toolSeparator;
        private ToolStripButton btnExportBitmap;
        private ToolStripButton btnExportImage;
        //=================    
        public TextLabel MainTitle
        {
            set { m_MainTitle = value; }
            get { return m_MainTitle; }
        }

        public TextLabel SubTitle
        {
            set { m_SubTitle = value; }
            get { return m_SubTitle; }
        }
        public string Parameter
        {
            set { m_param = value; }
            get { return m_param; }
        }

        public string Units
        {
            set { m_units = value; }
            get { return m_units; }
        }
        public RoseType Type
        {
            // Changing the type recomputes breaks, colours, parameter name and units, replacing
            // any custom breaks.
            set { m_type = value; ProcessData(true); }
            get { return m_type; }
        }
        public RoseDirection Direction
        {
            set { m_dir = value; }
            get { return m_dir; }
        }

        public float Gap
        {
            set { m_gap = value; }
            get { return m_gap; }
        }

        public DateTime StartTime
        {
            set { m_startTime = value; }
            get { return m_startTime; }
        }
        public DateTime EndTime
        {
            set { m_endTime = value; }
            get { return m_endTime; }
        }

        public List<Break> Breaks
        {
            // Keeps m_count in step with the new list; a null value throws here.
            set { m_breaks = value; m_count = m_breaks.Count; }
            get { return m_breaks; }
        }

        public int BreakType
        {
            set { m_breaktype = value; }
            get { return m_breaktype; }
        }
        public ColorRamp ColorRamp
        {
            set { m_colors = value; }
            get { return m_colors; }
        }
        public Pen LineStyle
        {
            set { m_pen = value; }
            get { return m_pen; }
        }
        public float MinVal
        {
            set { m_minVal = value; }
            get { return m_minVal; }
        }
        public float MaxVal
        {
            set { m_maxVal = value; }
            get { return m_maxVal; }
        }

        public float CalmRadius
        {
            set { m_calm_radius = value; }
            get { return m_calm_radius; }
        }

        public float LabelDirection
        {
            set { m_label_angle = value; }
            get { return m_label_angle; }
        }

        public int DirOpt
        {
            set { m_dirOutOpt = value; }
            get { return m_dirOutOpt; }
        }


        public bool ShowInfo
        {
            set { m_show_info = value; }
            get { return m_show_info; }
        }

        public bool ShowLegend
        {
            set { m_show_legend = value; }
            get { return m_show_legend; }
        }


        public bool RemoveSmallPercen
        {
            set { m_RemoveSmallPercen = value; }
            get { return m_RemoveSmallPercen; }
        }
        //==================================================
        // Constructor
        public frmRose()
        {
            // Builds the controls and wires the paint, resize, menu, toolbar and help handlers.
            InitializeComponent();
        }

        /// <summary>
        /// Binds a new series and processes it immediately; times are day offsets from baseDate,
        /// and the window defaults to the first and last time, which assumes times are ascending.
        /// </summary>
        public void BindData(string title, double[] times, DateTime baseDate, float[] values, float[] angles, int dirOpt, RoseType type)
        {
            m_type = type;
            m_times = times;
            m_values = values;
            m_angles = angles;
            m_baseDate = baseDate;
            m_dirInpOpt = dirOpt;
            if (m_times != null && m_times.Length > 0)
            {
                m_startTime = baseDate.AddDays(m_times[0]);
                m_endTime = baseDate.AddDays(m_times[m_times.Length - 1]);
            }
            // init titles
            m_MainTitle.Style.Font = new Font(StringConstants.FontName, 12.0f);
            m_MainTitle.Text = title;
            m_SubTitle.Style.Font = new Font(StringConstants.FontName, 10.0f);
            m_SubTitle.Text = string.Format("Start: {0}  End: {1}", m_startTime, m_endTime);
            // Stats must come before ProcessData(true) because CalculateBeaks builds the breaks
            // from m_minVal and m_maxVal.
            CalculateStats();
            ProcessData(true);
        }

        //========================================
        // Process the data
        public void ProcessData(bool bInit)
        {
            // First calculate the beacks
            if (bInit)
            {
                CalculateBeaks();
            }
            InitData();
            AddData();
            FinalizeData();
            m_ready = true;
        }

        //-------------------------
        public void CalculateStats()
        {
            // The window bounds are turned into day offsets so they compare directly with m_times.
            double t1 = m_startTime.Subtract(m_baseDate).TotalDays;
            double t2 = m_endTime.Subtract(m_baseDate).TotalDays;
            // Starts from the opposite extremes; with no value in the window, min stays
            // float.MaxValue and max stays float.MinValue. NaN values fail both comparisons and so
            // never become min or max.
            m_maxVal = float.MinValue;
            m_minVal = float.MaxValue;
            for (int i = 0; i < m_values.Length; i++)
            {
                if (m_times[i] >= t1 && m_times[i] <= t2)
                {
                    if (m_minVal > m_values[i])
                        m_minVal = m_values[i];
                    if (m_maxVal < m_values[i])
                        m_maxVal = m_values[i];
                }
            }
        }

        //-------------------------
        public void CalculateBeaks()
        {
            m_count = 0;
            switch (m_type)
            {
                case RoseType.Wind:
                    m_param = "Wind";
                    m_units = "m/s";
                    m_breaktype = 1;
                    m_breaks = Break.BeaufortScale(m_minVal, m_maxVal, 0);
                    m_count = m_breaks.Count;
                    break;
                case RoseType.Wave:
                    m_param = "Wave";
                    m_units = "m";
                    m_breaktype = 2;
                    m_breaks = Break.DouglasScale(m_minVal, m_maxVal, 0);
                    m_count = m_breaks.Count;
                    break;
                default:
                    m_breaktype = 0;
                    m_breaks = Break.RegularScale(m_minVal, m_maxVal, 0);
                    m_count = m_breaks.Count;
                    break;
            }

            // color colors to the breaks
            m_colors = new ColorRamp();
            // Ramp positions run from 0 to 1, e.g. five bands get 0, 0.25, 0.5, 0.75 and 1; a
            // single band takes 0 because i is 0.
            float f = 0.5f;
            if (m_count > 1)
                f = 1.0f / (m_count - 1);
            for (int i = 0; i < m_count; i++)
            {
                m_breaks[i].Color = m_colors.Interpolate(i * f);
            }
        }
        // Add the data and calculate the percentages for each
        public void AddData()
        {
            double r2d = 180.0 / Math.PI;
            float wt;
            float v2 = 0.0f;
            float a2 = 0.0f;
            double t1 = m_startTime.Subtract(m_baseDate).TotalDays;
            double t2 = m_endTime.Subtract(m_baseDate).TotalDays;
            m_records = 0;
            for (int i = 0; i < m_values.Length; i++)
            {
                if (m_times[i] >= t1 && m_times[i] <= t2 && !(float.IsNaN(m_values[i]) || float.IsNaN(m_angles[i])))
                {
                    float v1 = m_values[i];
                    float a1 = m_angles[i];
                    switch (m_dirInpOpt)
                    {
                        // Conventions 0 and 1 are opposite: the angle is turned by 180 degrees
                        // only when the output convention differs from the input, and Add wraps
                        // the result back into 0–360.
                        case 0:
                            v2 = v1;
                            a2 = a1;
                            if (m_dirOutOpt == 1)
                                a2 += 180.0f;
                            break;
                        case 1:
                            v2 = v1;
                            a2 = a1;
                            if (m_dirOutOpt == 0)
                                a2 += 180.0f;
                            break;
                        case 2: // In UV
                            // The U,V pair is converted to speed and a mathematical angle measured
                            // counterclockwise from east. For u=0 and v=1, atan2 gives 90, so flow
                            // becomes 90-90=0 (north) and "from" becomes 270-90=180 (south).
                            v2 = (float)Math.Sqrt(v1 * v1 + a1 * a1);
                            a2 = (float)(r2d * Math.Atan2(a1, v1));
                            if (m_dirOutOpt == 1)
                                a2 = 90.0f - a2; // go cw
                            else
                                a2 = 270.0f - a2;
                            break;
                    }
                    Add(v2, a2, 1.0f);
                    m_records++;
                }
            }
        }

        //-------------------------
        public void InitData()
        {
            int ndir = (int)m_dir;
            m_delta = 360.0f / ndir;
            m_pct = new float[m_count, ndir];
            Array.Clear(m_pct, 0, m_count * ndir);
            m_calm = 0;
            m_total = 0;
        }

        //-------------------------
        // Add a measurement
        // m_breaks must be sorted in ascending order
        public void Add(float value, float angle, float pct)
        {
            int j,
                br = 0,
                dd = 0,
                ndir = (int)m_dir;
            // Normalises the angle into [0, 360), e.g. -30 becomes 330 and 370 becomes 10.
            while (angle < 0.0f)
                angle += 360.0f;
            while (angle >= 360)
                angle -= 360.0f;
            if (m_breaks.Count > 0 && value < m_breaks[0].Value)
            {
                m_calm += pct;
                m_total += pct;
                return;
            }
            // Finds the band whose range holds the value, with the last band open upwards. With
            // breaks 0, 2 and 5, a value of 3 selects band 1 and a value of 7 selects band 2.
            for (int i = 0; i < m_count; i++)
            {
                if ((i == m_count - 1 && value >= m_breaks[i].Value) ||
                   ((i < m_count - 1 && value >= m_breaks[i].Value) && value < m_breaks[i + 1].Value))
                {
                    br = i;
                    break;
                }
            }
            // Sector j covers [(j-0.5)·delta, (j+0.5)·delta). Angles in the top half-sector, such
            // as 350 with sixteen sectors where the last range ends at 348.75, match no j and keep
            // dd = 0, so they count toward sector 0.
            for (j = 0; j < ndir; j++)
            {
                if (angle >= (j - 0.5f) * m_delta && angle < (j + 0.5f) * m_delta)
                {
                    dd = j;
                    break;
                }
            }
            if (br < m_pct.GetLength(0) && dd < m_pct.GetLength(1))
                m_pct[br, dd] += pct;
            m_total += pct;
        }

        //-------------------------
        // Calculate the percentages and sort the entries
        public void FinalizeData()
        {
            if (m_count < 1)
                return;
            int ndir = (int)m_dir;
            // Scales so that calm plus all cells sum to 100.
            float f = 100.0f / m_total, tot = 0.0f;
            m_calm *= f;
            for (int i = 0; i < m_count; i++)
            {
                for (int j = 0; j < ndir; j++)
                {
                    m_pct[i, j] *= f;
                }
            }
            //+++++++++++++++++++++
            while (m_RemoveSmallPercen && m_count > 1)
            {
                tot = 0.0f;
                for (int i = 0; i < ndir; i++)
                {
                    tot += m_pct[m_count - 1, i];
                }
                if (tot > m_small)
                    break;
                m_count--;
                for (int i = 0; i < ndir; i++)
                {
                    m_pct[m_count - 1, i] += m_pct[m_count, i];
                }
            }
            //---------------------
            // SETUP TOTALS
            float[]  temp_pct = new float[ndir];
            // The calm share is split evenly over the sectors and used as the base of every
            // column, so wedges grow outward from the calm circle's share.
            float av = m_calm > 0 ? m_calm / ndir : 0.0f;
            float val_max = 0.0f;
            for (int i = 0; i < ndir; i++)
            {
                temp_pct[i] = av;
                for (int j = 0; j < m_count; j++)
                {
                    // Running sum down the bands, e.g. with base 2 and cells 3, 5 and 1 the column
                    // becomes 5, 10 and 11; the highest band then has the longest wedge.
                    temp_pct[i] += m_pct[j, i];
                    m_pct[j, i] = temp_pct[i];
                }
                if (val_max < temp_pct[i])
                    val_max = temp_pct[i];
            }
            // Rings every 5% when the longest column is under 50%, otherwise every 10%; for a
            // maximum of 23 the spacing is 5 with five rings, reaching 25.
            m_inc = val_max < 50.0f ? 5 : 10;
            m_pctcnt = 0;
            while (m_pctcnt * m_inc < val_max)
                m_pctcnt++;
        }
        //-------------------------
        private void DefineSettings(object sender, System.EventArgs e)
        {
            frmRoseSettings f1 = new frmRoseSettings(this);
            Utilities.SetControlCenter(this, f1);
            if (f1.ShowDialog(this) == DialogResult.OK)
            {
                ProcessData(false);
                panel.Invalidate();
            }
        }

        //---------
        private void ExportBitmap(object sender, System.EventArgs e)
        {
            // Exports to a fixed file name in the model folder, rendering through Draw rather than
            // copying the screen.
            string filename = Path.Combine(FolderSettings.ModelFolder, "rose.png");
            ImageLib.ExportBitMap(panel, filename, Draw);
        }

        //---------
        private void ExportImage(object sender, System.EventArgs e)
        {
            string filename = Path.Combine(FolderSettings.ModelFolder, "rose.emf");
            ImageLib.ExportEMF(panel, filename, Draw);
        }
        private void OnResize(object sender, EventArgs e)
        {
            // Repaints on resize because the whole layout in Draw depends on the panel size.
            panel.Invalidate();
        }

        private void SaveSettings(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                dlg.Filter = "MOHID Rose INI file|*.rose";
                // On success, the chosen folder becomes the working folder for later dialogs.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    WriteIniFile(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to write the Rose Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ReadSettings(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "MOHID Rose INI file|*.rose";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Reprocessing with false keeps the breaks just read from the file; any read
                    // or parse error is reported by the catch below.
                    ReadIniFile(dlg.FileName);
                    ProcessData(false);
                    panel.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to read the Rose Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //-------------------------
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (!m_ready)
                return;
            Draw(e.Graphics, panel.ClientRectangle);
        }

        //-------------------------
        // Do the drawing
        public void Draw(Graphics g, Rectangle rect)
        {
            //===============
            if (!m_ready || m_count < 2)
                return;
            // Compass labels follow the sector count, defaulting to eight names for any count
            // other than four or sixteen.
            string[] dirnames = m_directions8;
            if (m_dir == RoseDirection.Four)
                dirnames = m_directions4;
            else if (m_dir == RoseDirection.Sixteen)
                dirnames = m_directions16;
            Font f1 = new Font(StringConstants.FontName, 9.0f);
            Font f2 = new Font(f1.FontFamily, 10.0f, FontStyle.Bold);
            Rectangle r1 = rect;
            g.Clear(Color.White);
            SizeF sz;
            int ncol = m_count;
            int ndir = (int)m_dir;
            float w1 = 0.0f, h1 = 0.0f;
            string[] cat = new string[ncol];
            // Measures the band labels to size the legend; the last band uses its ToString text
            // instead of Label.
            for (int i = 0; i < ncol - 1; i++)
            {
                cat[i] = m_breaks[i].Label;
                sz = g.MeasureString(cat[i], f1);
                if (w1 < sz.Width)
                    w1 = sz.Width;
                if (h1 < sz.Height)
                    h1 = sz.Height;
            }
            cat[ncol - 1] = m_breaks[ncol - 1].ToString();
            //--------------
            m_dh = 4.0f;
            m_dv = 2.0f;
            m_dy = h1 + 0.0f;
            m_dx = 2.0f * m_dy;
            w1 = m_dx + 2.0f * m_dh + w1;
            h1 = (m_dy + m_dv) * ncol;
            string title = string.Format("{0} ({1})", m_param, m_units);
            sz = g.MeasureString(title, f2);
            h1 += sz.Height + m_dv;
            // Legend bounds
            RectangleF r2 = new RectangleF(r1.Right - m_margin - w1, r1.Bottom - m_margin - h1, w1, h1);
            // info text
            TextLabel tl_info = new TextLabel();
            tl_info.Style.Font = f1;
            tl_info.Style.VAlign = System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom;
            tl_info.Style.HAlign = HorizontalAlignment.Left;
            tl_info.Text = string.Format("Count = {0} ({1})", m_records, m_dirOutOpt == 1 ? "Flow" : "From");
            //------------
            h1 = 0.0f;
            if (m_MainTitle.Visible)
                h1 += m_MainTitle.Size.Height + m_dv;
            if (m_SubTitle.Visible)
                h1 += m_SubTitle.Size.Height + m_dv;
            // center of the Rose Diagram
            m_xc = rect.Width / 2;
            // The centre is moved down by the title heights so the rose is centred in the space
            // under the titles.
            m_yc = h1 + (rect.Height - h1) / 2.0f;
            // Max diagram radius
            m_radius = (m_xc < m_yc ? m_xc : m_yc) - 2.0f * m_calm_radius - 2.0f * m_margin - sz.Height;
            // Make sure rose doesn't overlap the info box
            if (m_show_info)
            {
                // Shrinks the radius if the rose would reach the info box in the bottom-left
                // corner, using the distance from the centre to that box's inner corner.
                float dx = rect.Left + m_margin + (float)tl_info.Size.Width - m_xc;
                float dy = rect.Bottom - m_margin - (float)tl_info.Size.Height - m_yc;
                double max_to_i = (float)Math.Sqrt(dx * dx + dy * dy);
                if (m_radius > (max_to_i - 2 * m_margin)) m_radius = (float)max_to_i - 2 * m_margin;
            }
            if (m_show_legend)
            {
                // The same check for the legend's top-left corner.
                float dx = r2.Left - m_xc;
                float dy = r2.Top - m_yc;
                double max_to_leg = (float)Math.Sqrt(dx * dx + dy * dy);
                if (m_radius > (max_to_leg - 2 * m_margin)) m_radius = (float)max_to_leg - 2 * m_margin;
            }
            float radius = m_radius + m_calm_radius;
            // draw axes/back grid
            g.DrawLine(Pens.Black, m_xc, m_yc - radius, m_xc, m_yc + radius);
            g.DrawLine(Pens.Black, m_xc - radius, m_yc, m_xc + radius, m_yc);
            // Half of √2 times the radius gives the x and y offsets of the diagonal axis ends.
            float r1d = (float)(0.5 * Math.Sqrt(2) * radius);
            g.DrawLine(Pens.Silver, m_xc - r1d, m_yc - r1d, m_xc + r1d, m_yc + r1d);
            g.DrawLine(Pens.Silver, m_xc - r1d, m_yc + r1d, m_xc + r1d, m_yc - r1d);
            double sect = 2 * Math.PI / dirnames.Length;
            double r2d = 180.0 / Math.PI;
            double d2r = Math.PI / 180.0;
            float dy1 = 0.0f;
            for (int i = 0; i < dirnames.Length; i++)//label dir
            {
                sz = g.MeasureString(dirnames[i], f2);
                dy1 = radius + 2.0f * m_dh + sz.Height / 2.0f;
                // The start angle 4.71238898038469 is 3π/2 radians, pointing up on screen, so
                // label 0 (N) sits at the top and later labels go clockwise.
                double angle = 4.71238898038469 + (i * sect);
                float x = m_xc + (float)Math.Cos(angle) * dy1;
                float y = m_yc + (float)Math.Sin(angle) * dy1;
                g.TranslateTransform(x, y);
                // Each label is rotated to lie tangent to the rose; the index tests choose which
                // way it faces so text does not appear upside down.
                if (i > 2 && i < 6)
                    g.RotateTransform((float)(angle * r2d - 90));
                else if (i == 2)
                    g.RotateTransform((float)(angle * r2d - 0));
                else if (i == 6)
                    g.RotateTransform((float)(angle * r2d - 180));
                else
                    g.RotateTransform((float)(angle * r2d + 90));

                g.DrawString(dirnames[i], f2, Brushes.Black, -0.5f * sz.Width, -0.5f * sz.Height);
                // The transform is reset after every label, because TranslateTransform and
                // RotateTransform add to the current transform.
                g.ResetTransform();
            }

            // draw the colored rings
            float r3;
            // Pixels per percent: the outermost ring, at m_pctcnt * m_inc, lands exactly on
            // m_radius beyond the calm circle.
            float pctf = m_radius / (m_pctcnt * m_inc);
            for (int i = 1; i <= m_pctcnt; i++)
            {
                radius = m_calm_radius + pctf * i * m_inc;
                g.DrawEllipse(Pens.Silver, m_xc - radius, m_yc - radius, 2.0f * radius, 2.0f * radius);
            }
            //---------------
            double a1 = d2r * (m_label_angle - 90.0f);
            float y1 = (float)Math.Sin(a1);
            float x1 = (float)Math.Cos(a1);
            for (int i = 1; i <= m_pctcnt; i++)//label r
            {
                string str = string.Format("{0:0.#}", i * m_inc);
                sz = g.MeasureString(str, f1);
                radius = m_calm_radius + pctf * i * m_inc;
                float x = m_xc + x1 * radius, y = m_yc + y1 * radius;
                g.TranslateTransform(x, y);
                g.RotateTransform(90.0f - m_label_angle + (m_label_angle >= 180.0f ? 180 : 0));
                g.DrawString(str, f1, Brushes.Black, -0.5f * sz.Width, -0.5f * sz.Height);
                g.ResetTransform();
            }
            //----------------
            for (int j = 0; j < ndir; j++)
            {
                // GDI+ measures pie angles clockwise from the positive x axis, so subtracting 90
                // centres sector 0 on north. Half the gap is cut from each side: with sixteen
                // sectors and gap 10, sector 0 starts at -96.25 and sweeps 12.5.
                float a = (j - 0.5f) * m_delta - 90.0f + m_gap / 2.0f;
                // draw from the highest to the lowest
                for (int i = ncol - 1; i >= 0; i--)
                {
                    if (m_pct[i, j] > 0.0f)
                    {
                        r3 = m_calm_radius + pctf * m_pct[i, j];
                        if (r3 > 0.0f)
                        {
                            Color c = m_breaks[i].Color;
                            using (SolidBrush sb = new SolidBrush(c))
                                g.FillPie(sb, m_xc - r3, m_yc - r3, 2.0f * r3, 2.0f * r3, a, m_delta - m_gap);
                            // The outline is drawn only for a visible pen: not custom-dashed, of
                            // positive width and not transparent.
                            if (m_pen.DashStyle != DashStyle.Custom && m_pen.Width > 0.0f && m_pen.Color != Color.Transparent)
                                g.DrawPie(m_pen, m_xc - r3, m_yc - r3, 2.0f * r3, 2.0f * r3, a, m_delta - m_gap);
                        }
                    }
                }
            }
            // Draw center circle
            g.FillEllipse(Brushes.White, m_xc - m_calm_radius, m_yc - m_calm_radius, 2.0f * m_calm_radius, 2.0f * m_calm_radius);
            g.DrawEllipse(Pens.Black, m_xc - m_calm_radius, m_yc - m_calm_radius, 2.0f * m_calm_radius, 2.0f * m_calm_radius);
            // draw calm % in the center
            TextLabel tl = new TextLabel();
            tl.Style.Font = f1;
            tl.Text = String.Format("CALMS = {0:0}%", m_calm);
            tl.Draw(g, new PointF(m_xc, m_yc));

            //******************* legend
            if (m_show_legend)
            {
                float x = r2.Left;
                float y;
                for (int i = 0; i < ncol; i++)
                {
                    // Legend rows stack upward from the bottom, so the lowest band is at the
                    // bottom and each row is one swatch height plus m_dv above the previous one.
                    y = r2.Bottom - (i + 1) * m_dy - i * m_dv;
                    Color c = m_breaks[i].Color;
                    using (SolidBrush sb = new SolidBrush(c))
                        g.FillRectangle(sb, x, y, m_dx, m_dy);
                    g.DrawRectangle(m_pen, x, y, m_dx, m_dy);
                    g.DrawString(cat[i], f1, Brushes.Black, x + m_dx + m_dh, y + 1);
                }
                //title
                sz = g.MeasureString(title, f2);
                x = r2.Left + (r2.Width - sz.Width) / 2.0f;
                y = r2.Top;
                g.DrawString(title, f2, Brushes.Black, x, y);
            }
            //******************* Titels
            h1 = 0.0f;
            // Titles are centred on the rose's x centre and stacked from the top, matching the
            // offset used for m_yc.
            if (m_MainTitle.Visible)
            {
                m_MainTitle.Draw(g, new PointF(m_xc, m_MainTitle.Size.Height / 2.0f + m_dv));
                h1 += m_MainTitle.Size.Height + m_dv;
            }
            if (m_SubTitle.Visible)
            {
                m_SubTitle.Draw(g, new PointF(m_xc, h1 + m_SubTitle.Size.Height / 2.0f + m_dv));
            }
            // draw information to the bottom left
            if (m_show_info)
            {
                tl_info.Draw(g, new PointF(rect.Left + m_margin, rect.Bottom - m_margin));
            }
            // Only the two fonts created here are disposed; the title and info labels keep their
            // own styles.
            f1.Dispose();
            f2.Dispose();
        }

        private void OnHelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this); // show relevant help topic
            // Cancelling stops the form from entering the default help-cursor mode once the help
            // topic is shown.
            e.Cancel = true;
        }

        private void OnHelpRequested(object sender, HelpEventArgs e)
        {
            CommonLib.ShowHelp(this); // show relevant help topic
            e.Handled = true;
        }
        //============================
        public void WriteIniFile(string fileName)
        {
            try
            {
                // crate the ini file.
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    string section = "Mohid Rose";
                    sw.WriteLine("[{0}]", section);
                    sw.WriteLine("Version = {0}", "v.1.0");
                    sw.WriteLine("Parameter = {0}", m_param);
                    sw.WriteLine("Units = {0}", m_units);
                    sw.WriteLine("RoseType = {0}", (int)m_type);
                    sw.WriteLine("BreakType = {0}", m_breaktype);
                    sw.WriteLine("Direction = {0}", (int)m_dir);
                    sw.WriteLine("Gap = {0}", m_gap);
                    sw.WriteLine("InDirection = {0}", m_dirInpOpt);
                    sw.WriteLine("DirOption = {0}", m_dirOutOpt);
                    sw.WriteLine("LabelAngle = {0}", m_label_angle);
                    sw.WriteLine("Margin = {0}", m_margin);
                    sw.WriteLine("DH = {0}", m_dh);
                    sw.WriteLine("DV = {0}", m_dv);
                    sw.WriteLine("StartTime = {0}", m_startTime);
                    sw.WriteLine("EndTime = {0}", m_endTime);
                    sw.WriteLine("MaxVal = {0}", m_maxVal);
                    sw.WriteLine("MinVal = {0}", m_minVal);
                    sw.WriteLine("Increment = {0}", m_inc);
                    sw.WriteLine("CalmRadius = {0}", m_calm_radius);
                    sw.WriteLine("SmallPct = {0}", m_small);
                    //******** Color ramp********
                    m_colors.WriteIniFile(sw, "ColorRamp");
                    sw.WriteLine("BreakCount = {0}", m_count);
                    for (int i = 0; i < m_breaks.Count; i++)
                    {
                        // Each break is one line of value, ARGB integer and label, separated by
                        // commas, which ReadIniFile splits on commas.
                        sw.WriteLine("Color_{0} = {1}, {2}, {3}",
                            i + 1, m_breaks[i].Value, m_breaks[i].Color.ToArgb(), m_breaks[i].Label);
                    }
                    IniWriter.WriteControl(sw, "Rose Diagram", this);
                    m_MainTitle.WriteIniFile(sw, section, "MainTitle");
                    m_SubTitle.WriteIniFile(sw, section, "SubTitle");
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Restores settings written by WriteIniFile, falling back to current values for missing
        /// keys. It relies on m_colors and m_breaks already existing, as after BindData, and lets
        /// exceptions reach the caller.
        /// </summary>
        public virtual void ReadIniFile(string fileName)
        {
            string section = "Mohid Rose";
            using (IniFile ini = new IniFile(fileName))
            {
                m_param = ini.ReadString(section, "Parameter", m_param);
                m_units = ini.ReadString(section, "Units", m_units);
                m_type = (RoseType)ini.ReadInteger(section, "RoseType", (int)m_type);
                m_breaktype = ini.ReadInteger(section, "BreakType", m_breaktype);
                m_dir = (RoseDirection)ini.ReadInteger(section, "Direction", (int)m_dir);
                m_gap = (float)ini.ReadFloat(section, "Gap", m_gap);
                m_dirInpOpt = ini.ReadInteger(section, "InDirection", m_dirInpOpt);
                m_dirOutOpt = ini.ReadInteger(section, "DirOption", m_dirOutOpt);
                m_label_angle = (float)ini.ReadFloat(section, "LabelAngle", m_label_angle);
                m_margin = (float)ini.ReadFloat(section, "Margin", m_margin);
                m_dh = (float)ini.ReadFloat(section, "DH", m_dh);
                m_dv = (float)ini.ReadFloat(section, "DV", m_dv);
                m_startTime = ini.ReadDateTime(section, "StartTime", m_startTime);
                m_endTime = ini.ReadDateTime(section, "EndTime", m_endTime);
                m_maxVal = (float)ini.ReadFloat(section, "MaxVal", m_maxVal);
                m_minVal = (float)ini.ReadFloat(section, "MinVal", m_minVal);
                m_inc = (float)ini.ReadFloat(section, "Increment", m_inc);
                m_calm_radius = (float)ini.ReadFloat(section, "CalmRadius", m_calm_radius);
                m_small = (float)ini.ReadFloat(section, "SmallPct", m_small);
                //********** Color Ramp ********
                m_colors.ReadIniFile(ini, section, "ColorRamp");
                // Breaks are rebuilt from the file; an entry with fewer than two comma fields is
                // skipped, and a missing label falls back to the value text.
                m_count = ini.ReadInteger(section, "BreakCount", 0);
                m_breaks.Clear();
                for (int i = 0; i < m_count; i++)
                {
                    string fl = ini.ReadString(section, string.Format("Color_{0}", i + 1), "");
                    if (fl.IndexOf("°") != -1)
                        fl = fl.Replace("°", "°");//degree symbol wasnt saved properly
                    string[] fs = fl.Split(',');
                    if (fs.Length > 1)
                    {
                        float val = Utilities.ParseFlt(fs[0], 0.0f);
                        string label = fs.Length > 2 ? fs[2] : fs[0];
                        Break br = new Break(val, label);
                        br.Color = Color.FromArgb(Utilities.ParseInt(fs[1], 0));
                        m_breaks.Add(br);
                    }
                }
                // Restores the form's placement, which WriteIniFile saved under "Rose Diagram".
                ini.ReadControl(this, section, "Rose Diagram", true, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, including the context menu, when the form is
            // disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar, context menu, status strip and the docked drawing panel. The
        /// panel's Paint and Resize events drive all drawing, and the menu and toolbar entries
        /// share the same settings and export handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRose));
            contextMenu = new ContextMenuStrip(components);
            mnuSettings = new ToolStripMenuItem();
            mnuSeparator = new ToolStripSeparator();
            mnuExportBitmap = new ToolStripMenuItem();
            mnuExportImage = new ToolStripMenuItem();
            toolStrip = new ToolStrip();
            btnOpen = new ToolStripButton();
            btnSave = new ToolStripButton();
            btnSettings = new ToolStripButton();
            toolSeparator = new ToolStripSeparator();
            btnExportBitmap = new ToolStripButton();
            btnExportImage = new ToolStripButton();
            statusStrip = new StatusStrip();
            panel = new Panel();
            contextMenu.SuspendLayout();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // contextMenu
            contextMenu.ImageScalingSize = new Size(20, 20);
            contextMenu.Items.AddRange(new ToolStripItem[] { mnuSettings, mnuSeparator, mnuExportBitmap, mnuExportImage });
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(154, 76);
            // mnuSettings
            mnuSettings.Name = "mnuSettings";
            mnuSettings.Size = new Size(153, 22);
            mnuSettings.Text = "Settings...";
            mnuSettings.Click += new EventHandler(DefineSettings);
            // mnuSeparator
            mnuSeparator.Name = "mnuSeparator";
            mnuSeparator.Size = new Size(150, 6);
            // mnuExportBitmap
            mnuExportBitmap.Name = "mnuExportBitmap";
            mnuExportBitmap.Size = new Size(153, 22);
            mnuExportBitmap.Text = "Export Bitmap";
            mnuExportBitmap.Click += new EventHandler(ExportBitmap);
            // mnuExportImage
            mnuExportImage.Name = "mnuExportImage";
            mnuExportImage.Size = new Size(153, 22);
            mnuExportImage.Text = "Export Image";
            mnuExportImage.Click += new EventHandler(ExportImage);
            // toolStrip
            toolStrip.ImageScalingSize = new Size(20, 20);
            toolStrip.Items.AddRange(new ToolStripItem[] { btnOpen, btnSave, btnSettings, toolSeparator, btnExportBitmap, btnExportImage });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(392, 27);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip";
            // btnOpen
            btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnOpen.Image = (Image)resources.GetObject("btnOpen.Image");
            btnOpen.ImageTransparentColor = Color.Magenta;
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(24, 24);
            btnOpen.Text = "Read Settings";
            btnOpen.Click += new EventHandler(ReadSettings);
            // btnSave
            btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            btnSave.ImageTransparentColor = Color.Magenta;
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(24, 24);
            btnSave.Text = "Save Settings";
            btnSave.Click += new EventHandler(SaveSettings);
            // btnSettings
            btnSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSettings.Image = (Image)resources.GetObject("btnSettings.Image");
            btnSettings.ImageTransparentColor = Color.Magenta;
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(24, 24);
            btnSettings.Text = "Settings";
            btnSettings.Click += new EventHandler(DefineSettings);
            // toolSeparator
            toolSeparator.Name = "toolSeparator";
            toolSeparator.Size = new Size(6, 27);
            // btnExportBitmap
            btnExportBitmap.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnExportBitmap.Image = (Image)resources.GetObject("btnExportBitmap.Image");
            btnExportBitmap.ImageTransparentColor = Color.Magenta;
            btnExportBitmap.Name = "btnExportBitmap";
            btnExportBitmap.Size = new Size(24, 24);
            btnExportBitmap.Text = "Export Bitmap";
            btnExportBitmap.Click += new EventHandler(ExportBitmap);
            // btnExportImage
            btnExportImage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnExportImage.Image = (Image)resources.GetObject("btnExportImage.Image");
            btnExportImage.ImageTransparentColor = Color.Magenta;
            btnExportImage.Name = "btnExportImage";
            btnExportImage.Size = new Size(24, 24);
            btnExportImage.Text = "Export Image";
            btnExportImage.Click += new EventHandler(ExportImage);
            // statusStrip
            statusStrip.ImageScalingSize = new Size(20, 20);
            statusStrip.Location = new Point(0, 427);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new Padding(1, 0, 10, 0);
            statusStrip.Size = new Size(392, 22);
            statusStrip.TabIndex = 2;
            statusStrip.Text = "statusStrip";
            // panel
            panel.ContextMenuStrip = contextMenu;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 27);
            panel.Margin = new Padding(2, 2, 2, 2);
            panel.Name = "panel";
            panel.Size = new Size(392, 400);
            panel.TabIndex = 3;
            panel.Paint += new PaintEventHandler(OnPaint);
            panel.Resize += new EventHandler(OnResize);
            // frmRose
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(392, 449);
            ContextMenuStrip = contextMenu;
            Controls.Add(panel);
            Controls.Add(statusStrip);
            Controls.Add(toolStrip);
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmRose";
            Tag = "Rose Diagram";
            Text = "Rose Diagram";
            HelpButtonClicked += new CancelEventHandler(OnHelpButtonClicked);
            HelpRequested += new HelpEventHandler(OnHelpRequested);
            contextMenu.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
