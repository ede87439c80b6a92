/*
 * Lays out a list of child EFDCChart instances in a grid of nRows by nCols cells, below an
 * optional main title and sub title. The grid starts at ChartIdx, so a window of the list can be
 * shown. Draw works out a plot area from the paddings and title heights, draws the titles, clips
 * to that area, draws the markers, then fills the cells row by row. Mouse handlers pick the
 * legend, a title or a marker, and a marker picked with the left button follows the pointer until
 * release. SetSetting copies layout and style from another MultiChart, and the ini read and write
 * keep the layout, with the first child chart standing in for every child.
 */
namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Container chart whose own drawing holds only titles, markers and legend; the plotted content
    /// comes from the charts in ListCharts.
    /// </summary>
    public class MultiChart : EFDCChart
    {
        /// <summary>
        /// Grid size used by Draw to split the plot area into equal cells.
        /// </summary>
        private int m_nrows, m_ncols;
        /// <summary>
        /// Index in ListCharts of the chart drawn in the top-left cell; each later cell takes the
        /// next entry.
        /// </summary>
        private int m_chartIdx;

        public int ChartIdx
        {
            get { return m_chartIdx; }
            set { m_chartIdx = value; }
        }

        public int nRows
        {
            get { return m_nrows; }
            set { m_nrows = value; }

        }

        public int nCols
        {
            get { return m_ncols; }
            set { m_ncols = value; }

        }

        /// <summary>
        /// May be null, in which case Draw fills no cells and WriteIniFile writes nothing.
        /// </summary>
        private List<EFDCChart> m_listCharts;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<EFDCChart> ListCharts
        {
            get { return m_listCharts; }
            set { m_listCharts = value; }
        }

        public int charttype = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public MultiChart()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Default grid of 2 rows by 4 columns, eight cells.
            m_nrows = 2;
            m_ncols = 4;
            base.BackgroundColor = Color.White;
            MainTitle = new EVRALIX.ChartTitle(this, DockStyle.Top, true, "Main Title");
            this.MainTitle.Font = new Font(StringConstants.FontName, 14, FontStyle.Bold);
            SubTitle = new EVRALIX.ChartTitle(this, DockStyle.Top, true, "Sub Title");
            this.SubTitle.Font = new Font(StringConstants.FontName, 12, FontStyle.Bold);

            // The legend starts at the control's origin and is not docked, so it can be dragged
            // freely.
            Legend = new ChartLegend(this, new PointF(0, 0), DockStyle.None);

            InitMarker();

            InitComments();


        }

        public void Draw(Graphics g, RectangleF rect, bool isBitmap = false)
        {
            // While the legend is being dragged, the grid and titles are not redrawn; only the
            // legend size is updated below.
            if (IsMoveLegend == false)
            {
                float wt = rect.Width;
                float wb = rect.Height;
                float xLeft = this.m_pad_left;
                MainTitle.ShowFrame = MainTitle.Visible;
                SubTitle.ShowFrame = SubTitle.Visible;
                // Top of the plot area. For example, pad top 10, a visible main title of height
                // 20, a hidden sub title and title pad 5 give yTop 35.
                float yTop = this.m_pad_top + (MainTitle.Visible ? MainTitle.TextHeight : 0) +
                (SubTitle.Visible ? this.m_title_gap + SubTitle.TextHeight : 0) + this.m_title_pad;
                float xRight = wt - this.m_pad_right;
                float yBottom = wb - this.m_pad_bottom;

                RectangleF rect1 = new RectangleF(xLeft, yTop, xRight - xLeft, yBottom - yTop);

                // Clears any earlier clip so the titles, which lie above rect1, are not cut off.
                g.ResetClip();
                float xValue = 0;
                float yValue = this.m_pad_top;

                if (MainTitle.Visible)
                {
                    MainTitle.Draw(g, xValue, yValue, wt, MainTitle.TextHeight);
                    yValue += MainTitle.TextHeight;
                }
                if (SubTitle.Visible)
                {
                    SubTitle.Draw(g, xValue, yValue, wt, SubTitle.TextHeight);
                    yValue += (this.m_title_gap + SubTitle.TextHeight);
                }
                yValue += this.m_title_pad;
                // From here on, drawing is limited to the plot area below the titles.
                Region r = new Region(rect1);
                g.Clip = r;
                r.Dispose();


                if (ShowMarker)
                {
                    // Markers are drawn from last to first, so marker 0 ends up on top;
                    // OnMouseDown tests from index 0, so the topmost marker is hit first.
                    for (int i = Markers.Count - 1; i >= 0; i--)
                    {
                        if (Markers[i].Visible)
                        {
                            Markers[i].Draw(g, rect1); // max and min marker
                        }
                    }
                }
                // Cell size is the plot area divided by the grid, less one padding per cell. For
                // example, a width of 800 over 4 columns with left pad 10 gives cells 190 wide,
                // each placed after a 10-pixel gap.
                rect = new RectangleF(xLeft, yTop, rect1.Width / nCols - this.m_pad_left, rect1.Height / nRows - this.m_pad_top);
                // rect's incoming location is not used, and only its width and height feed the
                // layout, so OnPaint can pass Bounds.
                int ii = m_chartIdx;
                for (int i = 0; i < nRows; i++)
                {
                    for (int j = 0; j < nCols; j++)
                    {
                        if (ListCharts != null)
                        {
                            if (ii < ListCharts.Count)
                            {
                                // Every child takes the container's major tick count, so all cells
                                // share one tick spacing.
                                ListCharts[ii].nMajorTick = nMajorTick;
                                ListCharts[ii].Draw(g, rect, false, isBitmap);
                                // Steps right by one gap plus one cell for the next column.
                                xLeft += m_pad_left + rect.Width;
                                rect = new RectangleF(xLeft, yTop, rect1.Width / nCols - this.m_pad_left, rect1.Height / nRows - this.m_pad_top);
                                ii++;
                            }
                            else
                            {
                                // Past the end of the list, a transparent pen leaves the cell
                                // visibly empty.
                                using (Pen p = new Pen(Color.Transparent, 0))
                                    g.DrawRectangle(p, new Rectangle((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height));
                            }
                        }
                    }
                    // Moves down one row and back to the left edge.
                    yTop += m_pad_top + rect.Height;
                    xLeft = m_pad_left;
                    rect = new RectangleF(xLeft, yTop, rect1.Width / nCols - this.m_pad_left, rect1.Height / nRows - this.m_pad_top);
                }
            }

            Legend.UpdateSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints the background first because Draw itself does not fill it.
            e.Graphics.Clear(BackgroundColor);
            Draw(e.Graphics, Bounds, false);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Forces a repaint so the cell sizes are recomputed for the new size.
            Invalidate();
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {

            // Each press clears the old selection. Hits are tested in priority order: legend, then
            // main title, sub title and markers.
            Selection = null;
            IsMoveLegend = false;
            IsMoveMarker = false;
            if (Legend.Visible && Legend.IsInside(e.Location))
            {
                Selection = Legend;

                IsMoveLegend = true;
                // Pointer and legend positions at the start of a legend drag.
                m_xLegendOld = e.X;
                m_yLegendOld = e.Y;
                m_xLegendPosOld = Legend.Location.X;
                m_yLegendPosOld = Legend.Location.Y;
            }
            else if (MainTitle.Visible && MainTitle.IsInside(e.Location))
            {
                Selection = MainTitle;
            }
            else if (SubTitle.Visible && SubTitle.IsInside(e.Location))
            {
                Selection = SubTitle;
            }
            else if (ShowMarker && IsMoveMarker == false)
            {
                for (int i = 0; i < Markers.Count; i++)
                {
                    // For each marker its symbol is tested before its title, and the first marker
                    // that matches ends the search.
                    if (Markers[i].Visible && Markers[i].IsInsideSymbol(e.Location))
                    {
                        Selection = Markers[i].Symbol;
                        m_imarker = i;
                        break;
                    }
                    else if (Markers[i].Visible && Markers[i].IsInsideTitle(e.Location))
                    {
                        Selection = Markers[i].Title;
                        m_imarker = i;
                        break;
                    }

                }
                // Only the left button starts a marker drag; other buttons only select it.
                if (Selection != null && e.Button == MouseButtons.Left)
                {
                    IsMoveMarker = true;
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IsMoveLegend = false;
            }
            // Draws the marker once at its final place in m_rect, then repaints the whole control
            // and ends the drag.
            if (IsMoveMarker)
            {
                Graphics g = CreateGraphics();
                Markers[m_imarker].Draw(g, m_rect);
                g.Dispose();
                this.Invalidate();
                IsMoveMarker = false;
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {

            if (IsMoveMarker)
            {
                // A horizontal marker follows the pointer's X, any other follows its Y.
                if (Markers[m_imarker].Horizontal)
                {
                    Markers[m_imarker].SymbolLoc = e.X;
                }
                else
                {
                    Markers[m_imarker].SymbolLoc = e.Y;
                }
            }

            base.OnMouseMove(e);

        }

        /// <summary>
        /// Copies size, colours, grid, paddings and titles from mtchart. It then makes sure at
        /// least nCharts children exist, and gives the first nCharts the properties of mtchart's
        /// first child. Extra children already in the list are kept.
        /// </summary>
        public void SetSetting(MultiChart mtchart, int nCharts, bool isOpt = true)
        {
            cHeight = mtchart.Size.Height;
            cWidth = mtchart.Size.Width;
            Size = new Size(mtchart.cWidth, mtchart.cHeight);
            Width = mtchart.cWidth;
            Height = mtchart.cHeight;
            // The client size is set last, from the copied cWidth and cHeight.
            this.ClientSize = new Size(cWidth, cHeight);
            BackgroundColor = mtchart.BackgroundColor;
            m_ncols = mtchart.nCols;
            m_nrows = mtchart.nRows;
            this.m_pad_top = mtchart.m_pad_top;
            this.m_pad_left = mtchart.m_pad_left;
            this.m_pad_right = mtchart.m_pad_right;
            this.m_pad_bottom = mtchart.m_pad_bottom;
            this.m_title_pad = mtchart.m_title_pad;
            this.m_title_gap = mtchart.m_title_gap;

            MainTitle.SetProperties(mtchart.MainTitle, isOpt, false);
            SubTitle.SetProperties(mtchart.SubTitle, isOpt, false);

            // Creates the list if it is absent and appends new charts only where the list is
            // shorter than nCharts.
            if (ListCharts == null) ListCharts = new List<EFDCChart>();
            for (int i = 0; i < nCharts; i++)
            {
                if (ListCharts.Count <= i)
                {
                    ListCharts.Add(new EFDCChart());
                }
                if (mtchart.ListCharts != null && mtchart.ListCharts.Count > 0)
                {
                    ListCharts[i].Set_Properties(mtchart.ListCharts[0], isOpt, false, false, true); // Do not copy markers
                }

            }
        }

        /// <summary>
        /// Writes the layout keys and any visible title sections, then the first child's settings
        /// into the same section. Nothing is written when ListCharts is null.
        /// </summary>
        public override void WriteIniFile(StreamWriter fo, string Section, bool isSection = true)
        {
            if (ListCharts != null)
            {

                //Write the section name
                if (isSection)
                    fo.WriteLine("[{0}]", Section);
                fo.WriteLine("cWidth={0}", ClientSize.Width);
                fo.WriteLine("cHeight={0}", ClientSize.Height);
                fo.WriteLine("nRows={0}", m_nrows);
                fo.WriteLine("nCols={0}", m_ncols);
                fo.WriteLine("ShowGrid={0}", ShowGrid);
                fo.WriteLine("ShowBox={0}", ShowBox);
                fo.WriteLine("TitlePad={0}", m_title_pad);
                fo.WriteLine("TitleGap={0}", m_title_gap);
                fo.WriteLine("MainTitle={0}", MainTitle.Visible);
                fo.WriteLine("SubTitle={0}", SubTitle.Visible);
                // A literal key with the value Chart, written alongside the layout keys.
                fo.WriteLine("Section={0}", "Chart");
                if (MainTitle.Visible)
                    MainTitle.WriteIniFile(fo, "MainTitle");
                if (SubTitle.Visible)
                    SubTitle.WriteIniFile(fo, "SubTitle");

                // isSection false keeps the child's keys under the same section header.
                ListCharts[0].WriteIniFile(fo, Section, false);
            }
        }


        public override void ReadIniFile(IniFile fi, string Section, bool LoadData = false, bool LoadTitle = false)
        {

            // A missing key falls back to 1200 by 550; the grid and flags fall back to their
            // current values.
            cWidth = fi.ReadInteger(Section, "cWidth", 1200);
            cHeight = fi.ReadInteger(Section, "cHeight", 550);
            this.ClientSize = new Size(cWidth, cHeight);
            nRows = fi.ReadInteger(Section, "nRows", nRows);
            nCols = fi.ReadInteger(Section, "nCols", nCols);
            ShowGrid = fi.ReadBoolean(Section, "ShowGrid", ShowGrid);
            ShowBox = fi.ReadBoolean(Section, "ShowBox", ShowBox);
            MainTitle.Visible = fi.ReadBoolean(Section, "MainTitle", true);
            SubTitle.Visible = fi.ReadBoolean(Section, "SubTitle", false);
            MainTitle.Visible = fi.ReadBoolean(Section, "MainTitle", true);
            SubTitle.Visible = fi.ReadBoolean(Section, "SubTitle", false);

            // Titles are read with LoadData passed through, after their visibility has been set.
            MainTitle.ReadIniFile(fi, Section, "MainTitle", LoadData);
            SubTitle.ReadIniFile(fi, Section, "SubTitle", LoadData);

            // Needs ListCharts to hold at least one chart; the single stored child setting goes
            // into the first one.
            ListCharts[0].ReadIniFile(fi, Section, LoadData, LoadTitle);

        }


        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base chart
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();
            // 
            // MultiChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EFDCChart";
            this.Size = new System.Drawing.Size(500, 284);
            this.ResumeLayout(false);

        }
    }
}
