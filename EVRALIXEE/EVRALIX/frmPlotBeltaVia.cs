/*
 * Runs an interactive chart window around the beltaVia1 control. Toolbar buttons, menu items and
 * keys pan, zoom and rescale its four axes, open property dialogs for the chart item under the
 * mouse, import and export series as plain text, and save or load layouts. The chart mouse
 * handlers share state: mouse-down records m_prev and the axis spans, mouse-move pans or outlines
 * a rectangle, and mouse-up applies the rectangle as the new axis range. The legend and each
 * visible text note are PictureBoxes laid over the chart; dragging them reuses m_prev and
 * MouseDown and copies their positions back into the chart's legend and comment objects.
 * removeControl must tear down the note boxes before InitPicComments rebuilds them from
 * beltaVia1.Comments, and chart input is ignored until the chart's own Load handler sets
 * initiated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AviFile;

using EVRALIX;

namespace EVRALIX
{
    public partial class frmPlotBeltaVia : Form
    {
        /// <summary>
        /// Drag flag for the legend and text-note boxes. Their mouse-down handlers set it;
        /// picLegend_MouseUp and ChangeMouseModeState clear it. While it is true, a left-button
        /// move over one of those boxes moves that box.
        /// </summary>
        protected bool MouseDown = false;

        /// <summary>
        /// Becomes true only in beltaVia1_Load. The form Load handler and the chart's mouse-move,
        /// mouse-down and wheel handlers return at once while it is false, so the chart ignores
        /// input until its own Load has run.
        /// </summary>
        private bool initiated = false;
        public EventHandler parent;
        protected UnitSystem m_unit;

        /// <summary>
        /// Set by a left press in RectSelect or Zoom mode, or a right press in RectSelect mode, and
        /// cleared on mouse-up. While it is set, or m_draw is active, mouse-move redraws the chart
        /// in modes other than RectSelect and Zoom.
        /// </summary>
        protected bool m_view_changed;
        /// <summary>
        /// Anchor point of the current press, in the coordinates of the control that got it: the
        /// chart for pan and rectangle gestures, the legend or a note box for drags. All of these
        /// handlers share this one field.
        /// </summary>
        protected PointF m_prev = new PointF(0, 0);
        /// <summary>
        /// Latest cursor point of a chart gesture, set on mouse-down and on rectangle-select moves.
        /// </summary>
        protected PointF m_current = new PointF(0, 0);
        /// <summary>
        /// Drawing state that is copied into beltaVia1.DrawMode while a rectangle is outlined.
        /// Mouse-up resets it to Disable unless it is RectZoom or PolySelect.
        /// </summary>
        protected DrawMode m_draw = DrawMode.Disable;

        /// <summary>
        /// Pointer tool set by ChangeMouseModeState. Only RectSelect and Zoom change how the chart
        /// reacts to dragging, and any other requested mode is stored as NoMouse.
        /// </summary>
        protected MouseMode m_active_mode = MouseMode.NoMouse;
        protected MouseMode m_prev_mode = MouseMode.NoMouse;

        /// <summary>
        /// Overlay boxes for the chart's text notes, one per entry of beltaVia1.Comments and in the
        /// same order. Each box's Tag holds its index into that list, and the paint, drag and click
        /// handlers use the Tag to find their comment.
        /// </summary>
        protected List< PictureBox> picComments = new List<PictureBox>();
        /// <summary>
        /// Scratch reference to the comment being sized or painted. It is reassigned on every paint
        /// and rebuild, so it holds no lasting state.
        /// </summary>
        protected Comments EVRALIXComment;
        protected List<ChartSeries> m_series;

        /// <summary>
        /// Chart kind returned by Type. The font handlers choose which TrackLogs code to record
        /// from it.
        /// </summary>
        protected ChartType m_type = ChartType.TimeSeries;

        public List<ChartProfile> m_lprofs;

        public int MaxPage;
        /// <summary>
        /// Section name that saveLayoutToolStripMenuItem_Click passes to WriteIniFile and
        /// loadLayoutToolStripMenuItem_Click passes to ReadIniFile.
        /// </summary>
        public string Section = "PlotType";
        public int CurrentPage;

        public ChartType Type
        {
            get { return m_type; }
        }

        public float HDRY;

        protected Form m_parent;
        /// <summary>
        /// Scratch axis that is not one of the chart's four axes. Dialog handlers pass an edited
        /// axis to its SetProperties, and btnAxisFonts_Click reads its fonts to apply them to all
        /// four axes.
        /// </summary>
        protected ChartAxis tmpAxis;

        /// <summary>
        /// Defaults for the layout save dialog. saveLayoutToolStripMenuItem_Click first sets
        /// FileName to LayoutFile and then replaces it with the chart's Name, so only the filter
        /// reaches the user.
        /// </summary>
        public string LayoutFile = "diagram.lay";
        public string LayoutFilter = "Chart Properties |*.lay|All Files|*.*";

        public frmPlotBeltaVia()
        {
            // Designer setup has to come first, because every later line uses controls it creates.
            InitializeComponent();
            // Replaces designer toolbar images with embedded PNGs wherever a matching resource is
            // found.
            LoadToolbarIcons();
            // Built against beltaVia1 and docked left, but it is never added to the chart's
            // visible axes.
            tmpAxis = new ChartAxis(beltaVia1, DockStyle.Left, false);
        }
        /// <summary>
        /// Hosts the window inside an MDI parent when one is given. A null parent leaves it a
        /// free-standing form with its menu and toolbar shown.
        /// </summary>
        public frmPlotBeltaVia(Form parent)
            : this()
        {
            if (parent != null)
            {
                MdiParent = parent;
                // Passing false hides the menu strip, its three menus and the button toolbar. The
                // parameter is named hidden but acts as "visible".
                ShowToolStripMenu(false);
            }
            m_parent = parent;

            // Hidden on both paths, with or without a parent.
            timeControl1.Visible = false;
            beltaVia1.Invalidate();
        }
        /// <summary>
        /// Sets one visibility flag on the File, View and Data menus, the menu strip and the
        /// toolbar: true shows them all, false hides them all.
        /// </summary>
        protected void ShowToolStripMenu(bool hidden)
        {
            fileToolStripMenuItem.Visible = hidden;
            viewToolStripMenuItem.Visible = hidden;
            dataToolStripMenuItem.Visible = hidden;
            menuStrip1.Visible = hidden;
            btnToolStrip.Visible = hidden;
        }

        public virtual void timeControl1_TimeScroll(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Direct access to the hosted chart. The setter only swaps the field; event handlers and
        /// the control's parent panel are not touched.
        /// </summary>
        public BeltaVia Chart
        {
            get { return beltaVia1; }
            set { beltaVia1 = value; }
        }

        /// <summary>
        /// Exposes the PictureBox that displays the chart legend, not the legend object itself,
        /// which is beltaVia1.Legend.
        /// </summary>
        public PictureBox Legend
        {
            get { return picLegend; }
            set { picLegend = value; }
        }

        /// <summary>
        /// Reads and writes the chart's main title text directly. Virtual, so a derived window can
        /// add its own behavior.
        /// </summary>
        public virtual string MainTitle
        {
            get { return beltaVia1.MainTitle.Text; }
            set { beltaVia1.MainTitle.Text = value; }
        }
        /// <summary>
        /// Same pass-through as MainTitle, for the chart's subtitle text.
        /// </summary>
        public virtual string SubTitle
        {
            get
            {
                return beltaVia1.SubTitle.Text;
            }
            set
            {
                beltaVia1.SubTitle.Text = value;
            }
        }

        /// <summary>
        /// Paints one note at the origin of its box. The background rectangle is exactly the
        /// measured text size and is filled only when FillBG is set; otherwise the box's own White
        /// BackColor shows behind the text.
        /// </summary>
        protected void DrawPicComment(Graphics g, Comments cmt)
        {
            SizeF sz = g.MeasureString(cmt.Text, cmt.Font);
            Brush mybrush = new SolidBrush(Color.White);
            if (cmt.FillBG)
            {
                mybrush = new SolidBrush(cmt.BgColor);
                g.FillRectangle(mybrush, 0, 0, sz.Width, sz.Height);
            }
            mybrush = new SolidBrush(cmt.TextColor);
            g.DrawString(cmt.Text, cmt.Font, mybrush, new PointF(0, 0));
        }

        /// <summary>
        /// Pairs each toolbar item with a numbered embedded icon. Items not listed here, such as
        /// the pan, splitter, fishnet and apply buttons, keep the images set by the designer.
        /// </summary>
        public void LoadToolbarIcons()
        {
            LoadIcon(2, toolStripBtn_Open);
            LoadIcon(3, toolStripBtn_Save);
            LoadIcon(58, toolStripBtnDrawGraphics);
            LoadIcon(84, toolStripBtnSelData);
            LoadIcon(127, btnSaveAll);
            LoadIcon(59, toolStripBtn_ImportASCII5x);
            LoadIcon(60, toolStripBtn_ExportASCII);
            LoadIcon(61, toolStripBtn_AddText);
            LoadIcon(62, toolStripBtnTipMkr);
            LoadIcon(63, toolStripBtnSettings);
            LoadIcon(64, toolStripBtnMoveLeft);
            LoadIcon(65, toolStripBtnMoveDown);
            LoadIcon(66, toolStripBtnMoveUp);
            LoadIcon(67, toolStripBtnMoveRight);
            LoadIcon(15, toolStripBtnFit);
            LoadIcon(68, toolStripBtnZoomIn);
            LoadIcon(69, toolStripBtnZoomOut);
            LoadIcon(93, toolStripBtnRectSel);
            LoadIcon(77, toolStripBtnZoom);
            LoadIcon(74, toolStripBtnAnimation);
            LoadIcon(75, btnPreviousSeries);
            LoadIcon(76, btnNextSeries);
            LoadIcon(83, btnContour);
        }

        /// <summary>
        /// Builds a resource name with a three-digit, zero-padded number: id 2 becomes
        /// "EVRALIX.Resources.toolbar_002.png" and id 127 becomes "toolbar_127.png". If no such
        /// resource is embedded, the stream is null and the item's existing image stays.
        /// </summary>
        public void LoadIcon(int id, ToolStripItem ctrl)
        {
            string struri = String.Format("EVRALIX.Resources.toolbar_{0:d3}.png", id);
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(struri);
            // The stream is not closed, since GDI+ needs the source stream of a Bitmap to stay
            // open for as long as the bitmap is used.
            if (stream != null) ctrl.Image = new Bitmap(stream);
        }

        /// <summary>
        /// Places notes and the legend once the chart exists. It returns early, leaving only
        /// lblMouse hidden, if beltaVia1_Load has not yet set initiated.
        /// </summary>
        protected void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            lblMouse.Visible = false;
            if (! initiated)
            {
                return;
            }
            Graphics g = beltaVia1.CreateGraphics();
            
            // Estimates the plot area from the chart size, four-pixel margins, titles and axes,
            // using fixed widths for hidden parts. With every title and axis hidden, left = 4 + 20
            // = 24 and top = 4 + 4 + 4 + 4 + 10 = 26.
            float cw = beltaVia1.cWidth;
            float ch = beltaVia1.cHeight;
            float left = 4 +
                (beltaVia1.LeftAxis.Visible ? beltaVia1.LeftAxis.Width : 20);
            float top = 4 +
                (beltaVia1.MainTitle.Visible ? beltaVia1.MainTitle.TextHeight : 4) +
                (beltaVia1.SubTitle.Visible ? 4 + beltaVia1.SubTitle.TextHeight : 4)  +
                4 +
                (beltaVia1.TopAxis.Visible ? beltaVia1.TopAxis.Height : 10);
            float right = cw - 4 -
                (beltaVia1.RightAxis.Visible ? beltaVia1.RightAxis.Width : 20);
            float bottom = ch - 4 -
                (beltaVia1.BottomAxis.Visible ? beltaVia1.BottomAxis.Height : 20);

            // Every note starts 50 pixels right of and below the plot corner, overwriting any
            // saved position. In the hidden-axes example above, that puts each note at (74, 76).
            foreach (Comments cmt in beltaVia1.Comments)
            {
                cmt.Location = new PointF(left + 50, top + 50);
            }
            // Attaches the chart legend and copies the designer size and position of picLegend
            // into it, so the drawn legend and its PictureBox start out aligned.
            beltaVia1.Legend.AddToParent(beltaVia1, true);
            beltaVia1.Legend.Size = picLegend.Size;
            beltaVia1.Legend.Location = picLegend.Location;
            beltaVia1.Legend.Left = picLegend.Left;
            beltaVia1.Legend.Top = picLegend.Top;
            beltaVia1.Legend.LocateAnchor();

            beltaVia1.Invalidate();

            // The apply-style button and the time control's global option are shown only on this
            // path, after the chart has loaded.
            btnApply.Visible = true;
            this.timeControl1.ShowGlobal = true;
        }

        #region EVRALIX chart events
        /// <summary>
        /// Handles chart mouse movement. In Zoom mode a left drag pans the zoomable axes; in
        /// RectSelect mode a drag outlines the selection. In every mode, the status bar shows the
        /// data coordinates under the cursor.
        /// </summary>
        protected void beltaVia1_MouseMove(object sender, MouseEventArgs e)
        {
            if (! initiated)
            {
                return;
            }
            ChartAxis aXAxis = beltaVia1.PrimaryXAxis();
            ChartAxis aYAxis = beltaVia1.PrimaryYAxis();
            // m_prev is the mouse-down point, moved to each cursor position as a zoom-mode drag
            // pans, so LastPoint is the previous move there and the drag origin otherwise.
            DataPoint LastPoint = beltaVia1.DataCoords(aXAxis, aYAxis, m_prev);
            DataPoint NewPoint = beltaVia1.DataCoords(aXAxis, aYAxis, e.Location);
            // Panning keeps each axis span fixed at the Delta captured on mouse-down and shifts
            // the minimum by the data distance the cursor moved. Example: if the cursor moves from
            // X = 20 to X = 25 on an axis showing 0..100 with Delta 100, the axis becomes -5..95,
            // so the data follows the cursor.
            if (m_active_mode == MouseMode.Zoom && (e.Button == MouseButtons.Left))
            {
                if (beltaVia1.TopAxis.Zoomable)
                {
                    beltaVia1.TopAxis.MinVal += (LastPoint.X - NewPoint.X); 
                    // MaxVal is rebuilt from MinVal plus Delta instead of being shifted on its
                    // own, so the span stays exactly what it was when the button went down.
                    beltaVia1.TopAxis.MaxVal = beltaVia1.TopAxis.MinVal + beltaVia1.TopAxis.Delta;
                    // Ticks are recomputed only when the axis has a non-zero span and the cursor
                    // actually moved along this direction.
                    if (beltaVia1.TopAxis.MaxVal != beltaVia1.TopAxis.MinVal && LastPoint.X != NewPoint.X)
                    {
                        beltaVia1.TopAxis.UpdateTicks();
                    }
                }
                if (beltaVia1.BottomAxis.Zoomable)
                {
                    beltaVia1.BottomAxis.MinVal += (LastPoint.X - NewPoint.X);
                    beltaVia1.BottomAxis.MaxVal = beltaVia1.BottomAxis.MinVal + beltaVia1.BottomAxis.Delta;
                    if (beltaVia1.BottomAxis.MaxVal != beltaVia1.BottomAxis.MinVal && LastPoint.X != NewPoint.X)
                    {
                        beltaVia1.BottomAxis.UpdateTicks();
                    }
                }
                // Vertical axes follow the Y movement in the same way. beltaVia1_Load marks them
                // not zoomable, so by default only the horizontal axes pan.
                if (beltaVia1.LeftAxis.Zoomable)
                {
                    beltaVia1.LeftAxis.MinVal += (LastPoint.Y - NewPoint.Y);
                    beltaVia1.LeftAxis.MaxVal = beltaVia1.LeftAxis.MinVal + beltaVia1.LeftAxis.Delta;
                    if (beltaVia1.LeftAxis.MaxVal != beltaVia1.LeftAxis.MinVal && LastPoint.Y != NewPoint.Y)
                    {
                        beltaVia1.LeftAxis.UpdateTicks();
                    }
                }
                if (beltaVia1.RightAxis.Zoomable)
                {
                    beltaVia1.RightAxis.MinVal += (LastPoint.Y - NewPoint.Y);
                    beltaVia1.RightAxis.MaxVal = beltaVia1.RightAxis.MinVal + beltaVia1.RightAxis.Delta;
                    if (beltaVia1.RightAxis.MaxVal != beltaVia1.RightAxis.MinVal && LastPoint.Y != NewPoint.Y)
                    {
                        beltaVia1.RightAxis.UpdateTicks();
                    }
                }
                // Moving the anchor to the current cursor makes the next move's LastPoint this
                // position, so each step adds only its own small offset.
                m_prev = e.Location;
                beltaVia1.Invalidate();
            }
            else if (m_active_mode == MouseMode.RectSelect)
            {
                // Either the left or the right button draws the outline; with no button pressed,
                // moving in this mode does nothing here.
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    Graphics g = beltaVia1.CreateGraphics();
                    Pen cPen = new Pen(new SolidBrush(Color.Black));
                    m_current = e.Location;
                    Cursor = Cursors.Cross;
                    m_draw = DrawMode.RectSelect;
                    // Both rectangles are stored in data units truncated to whole numbers, from
                    // the press point to the cursor; the width and height are negative when the
                    // drag goes left or up.
                    beltaVia1.PrevRec = new RectangleF((int)LastPoint.X, (int)LastPoint.Y, (int)NewPoint.X - (int)LastPoint.X, (int)NewPoint.Y - (int)LastPoint.Y);
                    beltaVia1.LastRec = new RectangleF((int)LastPoint.X, (int)LastPoint.Y, (int)NewPoint.X - (int)LastPoint.X, (int)NewPoint.Y - (int)LastPoint.Y);
                    beltaVia1.DrawMode = m_draw;
                    beltaVia1.Invalidate();
                }
            }
            // Extra repaint while a gesture is active in the other modes; RectSelect and Zoom have
            // already invalidated above.
            if (m_view_changed || m_draw != DrawMode.Disable)
            {
                if (m_active_mode != MouseMode.RectSelect && m_active_mode != MouseMode.Zoom)
                {
                    beltaVia1.Invalidate();
                }
            }
            // On a date-time X axis, X is a day offset from the chart's DateBase, formatted with
            // the axis's own date format. X = 1.5, for example, shows DateBase plus one day and
            // twelve hours, and Y is always shown with two decimals.
            if (aXAxis != null && aXAxis.AxisType == TransformationType.DateTime)
            {
                String status = String.Format("X = {0:" + aXAxis.DateAxis.FormatDateTime + "}", beltaVia1.DateBase.AddDays((double)NewPoint.X))
                    + String.Format(", Y = {0:f2}", NewPoint.Y);
                toolStripStatusLabel1.Text = status;
            }
            else
            {
                // On a numeric axis, both values use two decimals, giving text such as "X = 12.35,
                // Y = 4.00".
                toolStripStatusLabel1.Text = String.Format("X = {0:f2}" + ", Y = {1:f2}", NewPoint.X, NewPoint.Y);
            }
        }
        /// <summary>
        /// Starts a chart gesture. It records the press point, and for a left press prepares the
        /// current mode. A right press opens the property dialog for whatever chart item is
        /// selected.
        /// </summary>
        protected void beltaVia1_MouseDown(object sender, MouseEventArgs e)
        {
            if (! initiated)
            {
                return;
            }
            ChartAxis xAxis = beltaVia1.PrimaryXAxis();
            ChartAxis yAxis = beltaVia1.PrimaryYAxis();
            m_prev = e.Location;
            m_current = e.Location;
            m_prev_mode = m_active_mode;
            if (e.Button == MouseButtons.Left)
            {
                switch (m_active_mode)
                {
                    case MouseMode.RectSelect:
                        {
                            // Arms rectangle drawing; the outline itself is drawn by mouse-move
                            // and applied by mouse-up.
                            m_draw = DrawMode.RectSelect;
                            m_view_changed = true;
                            m_prev = e.Location;
                            m_current = e.Location;
                            break;
                        }
                    // Captures each axis span before panning starts. Mouse-move then keeps MaxVal
                    // equal to MinVal plus this Delta on every step.
                    case MouseMode.Zoom:
                        {
                            m_view_changed = true;
                            beltaVia1.BottomAxis.Delta = beltaVia1.BottomAxis.MaxVal - beltaVia1.BottomAxis.MinVal;
                            beltaVia1.TopAxis.Delta = beltaVia1.TopAxis.MaxVal - beltaVia1.TopAxis.MinVal;
                            beltaVia1.LeftAxis.Delta = beltaVia1.LeftAxis.MaxVal - beltaVia1.LeftAxis.MinVal;
                            beltaVia1.RightAxis.Delta = beltaVia1.RightAxis.MaxVal - beltaVia1.RightAxis.MinVal;
                            break;
                        }
                    default: break;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // In RectSelect mode a right press also starts a rectangle, unless a gesture is
                // already in progress.
                if (!m_view_changed && m_active_mode == MouseMode.RectSelect)
                {
                    m_draw = DrawMode.RectSelect;
                    m_view_changed = true;
                }
                // The dialog chosen depends on the runtime type of the chart's current selection:
                // an axis, the legend, a title or a marker. Anything else, including no selection,
                // just clears m_view_changed.
                object myItem = beltaVia1.Selection;
                if (myItem is ChartAxis)
                {
                    frmChartAxis dlg = new frmChartAxis(beltaVia1, myItem as ChartAxis);
                    Utilities.SetControlCenter(this, dlg);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // After OK, the edited axis goes to tmpAxis so its fonts can later be
                        // applied to every axis, and UpdateAxis recomputes the ranges and
                        // visibility the dialog may have changed.
                        tmpAxis.SetProperties(myItem as ChartAxis, false, false, false);
                        UpdateAxis();
                        beltaVia1.Invalidate();
                    }
                }
                else if (myItem is ChartLegend)
                {
                    frmChartLegend dlg = new frmChartLegend(myItem as ChartLegend);
                    Utilities.SetControlCenter(this, dlg);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only the legend's PictureBox needs repainting, since the legend is drawn
                        // there rather than on the chart.
                        picLegend.Invalidate();
                    }
                }
                else if (myItem is ChartTitle)
                {
                    frmChartTitle dlg = new frmChartTitle(myItem as ChartTitle, "");
                    Utilities.SetControlCenter(this, dlg);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        beltaVia1.Invalidate();
                    }
                }
                else if (myItem is ChartMarker)
                {
                    frmMarkerOptions dlg = new frmMarkerOptions(beltaVia1.Markers, beltaVia1, myItem as ChartMarker);
                    Utilities.SetControlCenter(this, dlg);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        beltaVia1.Invalidate();
                    }
                }
                else
                {
                    m_view_changed = false;
                }
            }
        }

        /// <summary>
        /// Virtual hook with an empty body here. The Data &gt; Property menu item, the Select Chart
        /// Series button and a right-click on the legend all call it.
        /// </summary>
        public virtual void dataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick a text file and loads its series into the chart, then switches the
        /// chart to scatter drawing. Any exception is shown in an error box.
        /// </summary>
        public void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                }

                // The wait cursor is reset only on the success path; if an exception is thrown,
                // the catch shows the message but leaves the cursor as it is.
                this.Cursor = Cursors.WaitCursor;
                // ImportFromFile returns without changes when the chosen name does not exist,
                // which is also the case for an empty name.
                ImportFromFile(dlg.FileName);
                // Imported series are plain X/Y pairs, so the chart is switched to its Scatter
                // type before it is redrawn.
                beltaVia1.ChartType = (int)BeltaVia.ChartTypes.Scatter;
                beltaVia1.Invalidate();
                this.Cursor = Cursors.Default;
                TrackLogs.InsertCode(27010, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes every chart series to a file chosen by the user, and remembers that file's folder
        /// as the working folder.
        /// </summary>
        public void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    this.Cursor = Cursors.WaitCursor;
                    ExportToFile(dlg.FileName);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads blocks that each start with a header line "count title" and are followed by count
        /// lines of "x y", with fields split on any run of spaces, tabs or commas. Example: "2
        /// Flow", "0.0, 1.5", "1.0 2.5" adds a series titled Flow with points (0, 1.5) and (1,
        /// 2.5), the format ExportToFile writes.
        /// </summary>
        public void ImportFromFile(string fileName)
        {
            // A missing file, or an empty name, is ignored without any message.
            if (!File.Exists(fileName))
            {
                return;
            }
            string strLine = "";
            string[] strArray;
            int i, np;
            int NumOfSet = 0;
            try
            {
                // FileShare.ReadWrite lets the file be read even while another process has it open
                // for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        strLine = sr.ReadLine().Trim();
                        // Skips blank lines and lines whose first character is in
                        // Utilities.Comments. At end of file the last line read is kept, even if
                        // it is blank.
                        while (!sr.EndOfStream && (String.IsNullOrEmpty(strLine) || Utilities.Comments.Contains(strLine[0])))
                        {
                            strLine = sr.ReadLine().Trim();
                        }

                        // Splitting on one or more spaces or commas makes "3, Flow", "3 Flow" and
                        // "3 ,Flow" all give the fields "3" and "Flow".
                        strArray = System.Text.RegularExpressions.Regex.Split(strLine.Trim(), @"[\s,]+");
                        np = 0;
                        // Reading stops at the first header whose first field is not an integer,
                        // including a blank last line. Series read before it stay in the chart.
                        if ((strArray.Length == 0 || !Int32.TryParse(strArray[0], out np)))
                        {
                            break;
                        }
                        // A count of zero or less adds no series and reads no data lines, so the
                        // next line is treated as another header.
                        if (np > 0)
                        {
                            NumOfSet++;
                            ChartSeries pSeries = new ChartSeries();
                            // Header words after the count are joined without spaces, so "12 Flow
                            // Rate" gives the title "FlowRate". A header with only a count leaves
                            // the series title as ChartSeries sets it.
                            if (strArray.Length > 1)
                            {
                                pSeries.Title = "";
                                for (i = 1; i < strArray.Length; i++)
                                {
                                    pSeries.Title += strArray[i];
                                }
                            }
                            // Exactly count lines are consumed as data. A line with fewer than two
                            // fields uses up one of those slots but adds no point.
                            for (i = 0; i < np; i++)
                            {
                                // If the file ends before count data lines have been read,
                                // ReadLine returns null and the Trim call throws, which goes to
                                // the catch below.
                                strLine = sr.ReadLine();
                                strArray = System.Text.RegularExpressions.Regex.Split(strLine.Trim(), @"[\s,]+");
                                if (strArray.Length > 1)
                                {
                                    double x = Utilities.ParseFlt(strArray[0], 0, "");
                                    double y = Utilities.ParseFlt(strArray[1], 0, "");
                                    pSeries.Add(x, y);
                                }
                            }
                            // Each block is added as soon as its lines are read, so an error in a
                            // later block leaves earlier series in the chart.
                            beltaVia1.Add(pSeries);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through CommonLib and not rethrown, so callers such as
                // importToolStripMenuItem_Click carry on as if the read succeeded.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        /// <summary>
        /// Writes, for each series in chart order, a header line with the point count and the
        /// title, then one "x y" line per point with six decimals. This is the block format
        /// ImportFromFile reads, except that titles with spaces come back joined.
        /// </summary>
        public void ExportToFile(String strFileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    foreach (ChartSeries sr in beltaVia1.Series)
                    {
                        // The count written is the series' actual point count, so a later import
                        // reads exactly this many data lines.
                        sw.WriteLine("{0} {1}", sr.Points.Count, sr.Title);
                        foreach (DataPoint p in sr.Points)
                        {
                            sw.WriteLine("{0:f6} {1:f6}", p.X, p.Y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }
        /// <summary>
        /// Opens the general chart options dialog. On OK, it copies the dialog's edited axis into
        /// tmpAxis and matches the legend box's visibility to the legend's Visible flag.
        /// </summary>
        public void btnSetting_Click(object sender, EventArgs e)
        {
            frmChartOptions dlg = new frmChartOptions(beltaVia1);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                tmpAxis.SetProperties(dlg.EditedAxis, false, false, false);
                picLegend.Visible = beltaVia1.Legend.Visible;
                beltaVia1.Invalidate();
            }
        }
        /// <summary>
        /// Saves the chart layout as Unicode text in the INI section named by Section, and
        /// remembers the chosen folder as the working folder.
        /// </summary>
        public void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    Filter = LayoutFilter,
                    FileName = LayoutFile,
                    Title = "Save Layout",
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                // Proposes the chart control's Name as the file name, replacing the LayoutFile
                // default set just above.
                dlg.FileName = beltaVia1.Name;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    try
                    {
                        // The writer is disposed when the using block ends, so the file is flushed
                        // before another layout action can read it.
                        using (StreamWriter sw = new StreamWriter(dlg.FileName, false, System.Text.Encoding.Unicode))
                        {
                            beltaVia1.WriteIniFile(sw, Section, true);
                            this.Cursor = Cursors.Default;
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(dlg.FileName, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves the legend box by the cursor's offset from the press point. Example: a press at
        /// (10, 10) and a move to (15, 12) shifts the box 5 pixels right and 2 down. m_prev stays
        /// fixed because the box moves under the cursor.
        /// </summary>
        protected void picLegend_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && MouseDown)
            {
                picLegend.Location = new Point(picLegend.Location.X - ((int)m_prev.X - e.X), picLegend.Location.Y - ((int)m_prev.Y - e.Y));
                // The chart legend follows the box, and LocateAnchor is called again after every
                // step of the drag.
                beltaVia1.Legend.Location = picLegend.Location;
                beltaVia1.Legend.LocateAnchor();
            }
        }
        /// <summary>
        /// Paint keeps the box's bounds equal to the legend's position and size before drawing, so
        /// the box resizes whenever the legend's content changes.
        /// </summary>
        protected void picLegend_Paint(object sender, PaintEventArgs e)
        {
            picLegend.Left = beltaVia1.Legend.Left;
            picLegend.Top = beltaVia1.Legend.Top;
            picLegend.Width = Convert.ToInt32(beltaVia1.Legend.Width);
            picLegend.Height = Convert.ToInt32(beltaVia1.Legend.Height);
            // A pen of width zero is drawn by GDI+ as a one-pixel line. btnGraphics_Click sets a
            // width of 1 for export instead.
            beltaVia1.Legend.Border = new Pen(Color.Black, 0);
            beltaVia1.Legend.Draw(e.Graphics);
        }
        /// <summary>
        /// A right-click on the legend opens the same series dialog as Data &gt; Property.
        /// </summary>
        protected void picLegend_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dataSeriesToolStripMenuItem_Click(sender, e);
            }
        }
        #endregion

        #region View Events
        /// <summary>
        /// Keyboard shortcuts on the chart: '-' zooms out, '+' ('=') zooms in, E fits to the data,
        /// K saves the layout, L loads a layout and F5 redraws.
        /// </summary>
        protected void beltaVia1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.OemMinus: // zoom out
                    {
                        btnZoomOut_Click(sender, e);
                        break;
                    }
                case Keys.Oemplus: // zoom in
                    {
                        btnZoomIn_Click(sender, e);
                        break;
                    }
                // E fits every axis to its data through btnZoomExtents_Click, which may be
                // overridden.
                case Keys.E:
                case Keys.Control:  // auto fit
                    {
                        btnZoomExtents_Click(sender, e);
                        break;
                    }
                case Keys.K:
                case Keys.Alt: // Save Chart
                    {
                        saveLayoutToolStripMenuItem_Click(sender, e);
                        break;
                    }
                case Keys.L: // Load Chart
                    {
                        loadLayoutToolStripMenuItem_Click(sender, e);
                        break;
                    }
                case Keys.F5: // Refresh chart
                    {
                        beltaVia1.Invalidate();
                        break;
                    }
            }
        }
        /// <summary>
        /// Sends a preview key to the shared arrow and F5 handling. The designer code shown does
        /// not attach it to any control.
        /// </summary>
        protected void ArrowButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ProcessKeyDown(e.KeyCode);
        }
        /// <summary>
        /// Shared handling for arrows and F5: each arrow pans the view by a tenth of the axis span,
        /// and F5 redraws. It returns true for the keys it handled and false for all others.
        /// </summary>
        protected bool ProcessKeyDown(Keys keyCode)
        {
            switch (keyCode)
            {
                case Keys.Up:
                    {
                        btnMoveUp_Click(this, new EventArgs());
                        return true;
                    }
                case Keys.Down:
                    {
                        btnMoveDown_Click(this, new EventArgs());
                        return true;
                    }
                case Keys.Left:
                    {
                        btnMoveLeft_Click(this, new EventArgs());
                        return true;
                    }
                case Keys.Right:
                    {
                        btnMoveRight_Click(this, new EventArgs());
                        return true;
                    }
                case Keys.F5: // Refresh chart
                    {
                        beltaVia1.Invalidate();
                        return true;
                    }
                default: return false;
            }
        }
        /// <summary>
        /// Every key message the form sees goes through ProcessKeyDown first. Because keyData
        /// includes modifier flags, Ctrl+Up does not equal Keys.Up and is not handled here.
        /// Returning true marks arrows and F5 as handled, so they do not go on to the KeyDown
        /// handlers.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ProcessKeyDown(keyData);
        }

        /// <summary>
        /// Enables chart input. This is the only place initiated becomes true, and the only place
        /// the wheel handler is attached.
        /// </summary>
        protected void beltaVia1_Load(object sender, EventArgs e)
        {
            initiated = true;
            beltaVia1.MouseWheel += new MouseEventHandler(beltaVia1_MouseWheel);
            // By default only the top and bottom axes respond to zooming, panning and rectangle
            // selection; the vertical axes keep their range unless moved with the arrow keys or
            // buttons.
            beltaVia1.TopAxis.Zoomable = true;
            beltaVia1.LeftAxis.Zoomable = false;
            beltaVia1.RightAxis.Zoomable = false;
            beltaVia1.BottomAxis.Zoomable = true;
            beltaVia1.Invalidate();
        }
        /// <summary>
        /// Form-level shortcuts. KeyPreview is true, so the form sees keys before the focused
        /// control. The letter and +/- cases match beltaVia1_KeyDown; the arrow cases repeat
        /// ProcessKeyDown.
        /// </summary>
        public void frm_PlotTimeSeries_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.OemMinus: // zoom out
                    {
                        btnZoomOut_Click(sender, e);
                        break;
                    }
                case Keys.Oemplus: // zoom in
                    {
                        btnZoomIn_Click(sender, e);
                        break;
                    }
                case Keys.E:
                case Keys.Control:  // auto fit
                    {
                        btnZoomExtents_Click(sender, e);
                        break;
                    }
                case Keys.K:
                case Keys.Alt: // Save Chart
                    {
                        saveLayoutToolStripMenuItem_Click(sender, e);
                        break;
                    }
                case Keys.L: // Load Chart
                    {
                        loadLayoutToolStripMenuItem_Click(sender, e);
                        break;
                    }
                case Keys.F5: // Refresh chart
                    {
                        beltaVia1.Invalidate();
                        break;
                    }
                case Keys.Left:
                    {
                        btnMoveLeft_Click(this, new EventArgs());
                        break;
                    }
                case Keys.Right:
                    {
                        btnMoveRight_Click(this, new EventArgs());
                        break;
                    }
                case Keys.Up:
                    {
                        btnMoveUp_Click(this, new EventArgs());
                        break;
                    }
                case Keys.Down:
                    {
                        btnMoveDown_Click(this, new EventArgs());
                        break;
                    }
            }
        }
        /// <summary>
        /// Shifts every visible horizontal axis left by a tenth of its span and turns off its
        /// autoscale. Example: 0..100 becomes -10..90. It checks Visible, not Zoomable, so it works
        /// on axes that the mouse cannot zoom.
        /// </summary>
        public static void MoveLeft(BeltaVia chart)
        {
            double delt = 0;
            if (chart.BottomAxis.Visible)
            {
                delt = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
                chart.BottomAxis.MaxVal -= delt;
                chart.BottomAxis.MinVal -= delt;
                chart.BottomAxis.AutoScale = false;
                chart.BottomAxis.UpdateTicks();
            }
            if (chart.TopAxis.Visible)
            {
                delt = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
                chart.TopAxis.MaxVal -= delt;
                chart.TopAxis.MinVal -= delt;
                chart.TopAxis.AutoScale = false;
                chart.TopAxis.UpdateTicks();
                chart.Invalidate();
            }
            chart.Invalidate();
        }

        public void btnMoveLeft_Click(object sender, EventArgs e)
        {
            MoveLeft(Chart);
        }
        /// <summary>
        /// Shifts every visible vertical axis down by a tenth of its span, so 0..50 becomes -5..45,
        /// and turns off autoscale on those axes.
        /// </summary>
        public static void MoveDown(BeltaVia chart)
        {
            double delt = 0;
            if (chart.LeftAxis.Visible)
            {
                delt = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
                chart.LeftAxis.MaxVal -= delt;
                chart.LeftAxis.MinVal -= delt;
                chart.LeftAxis.AutoScale = false;
                chart.LeftAxis.UpdateTicks();
            }
            if (chart.RightAxis.Visible)
            {
                delt = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
                chart.RightAxis.MaxVal -= delt;
                chart.RightAxis.MinVal -= delt;
                chart.RightAxis.AutoScale = false;
                chart.RightAxis.UpdateTicks();
            }
            chart.Invalidate();
        }
        public void btnMoveDown_Click(object sender, EventArgs e)
        {
            MoveDown(Chart);
        }
        /// <summary>
        /// Mirror of MoveDown: each visible vertical axis moves up a tenth of its span, so 0..50
        /// becomes 5..55.
        /// </summary>
        public static void MoveUp(BeltaVia chart)
        {
            double delt;
            if (chart.LeftAxis.Visible)
            {
                delt = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
                chart.LeftAxis.MaxVal += delt;
                chart.LeftAxis.MinVal += delt;
                chart.LeftAxis.AutoScale = false;
                chart.LeftAxis.UpdateTicks();
            }
            if (chart.RightAxis.Visible)
            {
                delt = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
                chart.RightAxis.MaxVal += delt;
                chart.RightAxis.MinVal += delt;
                chart.RightAxis.AutoScale = false;
                chart.RightAxis.UpdateTicks();
            }
            chart.Invalidate();
        }
        public void btnMoveUp_Click(object sender, EventArgs e)
        {
            MoveUp(Chart);
        }
        /// <summary>
        /// Mirror of MoveLeft: each visible horizontal axis moves right a tenth of its span, so
        /// 0..100 becomes 10..110.
        /// </summary>
        public static void MoveRight(BeltaVia chart)
        {
            double delt;
            if (chart.BottomAxis.Visible)
            {
                delt = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
                chart.BottomAxis.MaxVal += delt;
                chart.BottomAxis.MinVal += delt;
                chart.BottomAxis.AutoScale = false;
                chart.BottomAxis.UpdateTicks();
            }
            if (chart.TopAxis.Visible)
            {
                delt = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
                chart.TopAxis.MaxVal += delt;
                chart.TopAxis.MinVal += delt;
                chart.TopAxis.AutoScale = false;
                chart.TopAxis.UpdateTicks();
            }
            chart.Invalidate();
        }
        public void btnMoveRight_Click(object sender, EventArgs e)
        {
            MoveRight(beltaVia1);
        }
        /// <summary>
        /// Shrinks each zoomable axis by a tenth of its span at both ends, keeping the centre
        /// fixed. Example: 0..100 becomes 10..90, cutting the span by 20 percent. Autoscale is
        /// turned off so the new range is kept.
        /// </summary>
        public static void ZoomIn(BeltaVia chart)
        {
            // Skips an axis whose MinVal is infinite or whose MaxVal is negative infinity.
            if (chart.BottomAxis.Zoomable &&
                !Double.IsInfinity(chart.BottomAxis.MinVal) &&
                !Double.IsNegativeInfinity(chart.BottomAxis.MaxVal))
            {
                double delt;
                delt = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
                chart.BottomAxis.MaxVal -= delt;
                chart.BottomAxis.MinVal += delt;
                chart.BottomAxis.AutoScale = false;
                chart.BottomAxis.UpdateTicks();
            }
            if (chart.TopAxis.Zoomable &&
                !Double.IsInfinity(chart.TopAxis.MinVal) &&
                !Double.IsNegativeInfinity(chart.TopAxis.MaxVal))
            {
                double delt;
                delt = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
                chart.TopAxis.MaxVal -= delt;
                chart.TopAxis.MinVal += delt;
                chart.TopAxis.AutoScale = false;
                chart.TopAxis.UpdateTicks();
            }
            if (chart.LeftAxis.Zoomable &&
                !Double.IsInfinity(chart.LeftAxis.MinVal) &&
                !Double.IsNegativeInfinity(chart.LeftAxis.MaxVal))
            {
                double delt;
                delt = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
                chart.LeftAxis.MaxVal -= delt;
                chart.LeftAxis.MinVal += delt;
                chart.LeftAxis.AutoScale = false;
                chart.LeftAxis.UpdateTicks();
            }
            if (chart.RightAxis.Zoomable &&
                !Double.IsInfinity(chart.RightAxis.MinVal) &&
                !Double.IsNegativeInfinity(chart.RightAxis.MaxVal))
            {
                double delt;
                delt = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
                chart.RightAxis.MaxVal -= delt;
                chart.RightAxis.MinVal += delt;
                chart.RightAxis.AutoScale = false;
                chart.RightAxis.UpdateTicks();
            }
            chart.Invalidate();
        }
        /// <summary>
        /// Grows each zoomable axis by a tenth of its span at both ends: 0..100 becomes -10..110.
        /// It does not undo ZoomIn exactly; 10..90 zoomed out gives 2..98, because the tenth is
        /// taken from the smaller span.
        /// </summary>
        public static void ZoomOut(BeltaVia chart)
        {
            // The infinity checks are mirrored from ZoomIn: an axis is skipped when MaxVal is
            // infinite or MinVal is negative infinity.
            if (chart.BottomAxis.Zoomable &&
                !Double.IsInfinity(chart.BottomAxis.MaxVal) &&
                !Double.IsNegativeInfinity(chart.BottomAxis.MinVal))
            {
                double delt;
                delt = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
                chart.BottomAxis.MaxVal += delt;
                chart.BottomAxis.MinVal -= delt;
                chart.BottomAxis.AutoScale = false;
                chart.BottomAxis.UpdateTicks();
            }
            if (chart.TopAxis.Zoomable &&
                !Double.IsInfinity(chart.TopAxis.MaxVal) &&
                !Double.IsNegativeInfinity(chart.TopAxis.MinVal))
            {
                double delt;
                delt = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
                chart.TopAxis.MaxVal += delt;
                chart.TopAxis.MinVal -= delt;
                chart.TopAxis.AutoScale = false;
                chart.TopAxis.UpdateTicks();
            }
            if (chart.LeftAxis.Zoomable &&
                !Double.IsInfinity(chart.LeftAxis.MaxVal) &&
                !Double.IsNegativeInfinity(chart.LeftAxis.MinVal))
            {
                double delt;
                delt = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
                chart.LeftAxis.MaxVal += delt;
                chart.LeftAxis.MinVal -= delt;
                chart.LeftAxis.AutoScale = false;
                chart.LeftAxis.UpdateTicks();
            }
            if (chart.RightAxis.Zoomable &&
                !Double.IsInfinity(chart.RightAxis.MaxVal) &&
                !Double.IsNegativeInfinity(chart.RightAxis.MinVal))
            {
                double delt;
                delt = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
                chart.RightAxis.MaxVal += delt;
                chart.RightAxis.MinVal -= delt;
                chart.RightAxis.AutoScale = false;
                chart.RightAxis.UpdateTicks();
            }
            chart.Invalidate();
        }
        /// <summary>
        /// Toolbar, menu and '+' key entry point; all of them act on beltaVia1.
        /// </summary>
        public void btnZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn(beltaVia1);
        }
        public void btnZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut(beltaVia1);
        }
        protected void frm_PlotTimeSeries_Shown(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Forces a repaint only. No data or axis range is recomputed.
        /// </summary>
        public void Reload()
        {
            beltaVia1.Invalidate();
        }
        protected void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnZoomIn_Click(sender, e);
        }
        protected void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnZoomOut_Click(sender, e);
        }
        protected void dataExtentToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Loads a layout from an INI-style file. The note boxes are rebuilt afterwards because the
        /// loaded layout can bring a different set of comments.
        /// </summary>
        public virtual void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    Title = "Load Layout",
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                // The dialog result is not checked; a cancelled dialog leaves FileName empty,
                // which the next test catches.
                dlg.ShowDialog(this);
                if (dlg.FileName != "")
                {
                    Cursor = Cursors.WaitCursor;
                    // The IniFile is disposed before the overlays are rebuilt, so the file is
                    // released even if the rebuild throws.
                    using (IniFile lst = new IniFile(dlg.FileName))
                    {
                        beltaVia1.ReadIniFile(lst, Section, false, false);
                    }
                    // The old note boxes must be removed before InitPicComments clears the list,
                    // or they would stay on the panel with no entry left to remove them.
                    removeControl();
                    beltaVia1.Invalidate();
                    // The legend box is moved to the position the layout gave the legend.
                    picLegend.Location = beltaVia1.Legend.Location;
                    InitPicComments();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Exports the chart as an image at the chart's nominal size (cWidth by cHeight, not the
        /// on-screen size). The chart, legend and visible notes are drawn into a metafile created
        /// at the chosen path.
        /// </summary>
        public void btnGraphics_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    Filter = "Image files(*.png;*.bmp;*.emf)|*.png;*.bmp;*.emf|BMP(*.png)|*.bmp|PNG|*.png|EMF|*.emf|All files|*.*",
                    Title = "Save Image to File",
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                dlg.FileName = beltaVia1.Name;
                dlg.ShowDialog(this);
                // Cancelling leaves FileName as the chart Name set above, not empty, so this test
                // does not catch a cancelled dialog.
                if (dlg.FileName != "")
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    try
                    {
                        // The screen device context is needed only as a reference for the
                        // metafile's resolution and is released right after, before the graphics
                        // object is disposed.
                        Graphics g = this.CreateGraphics();
                        IntPtr dc = g.GetHdc();
                        Metafile mf = new Metafile(dlg.FileName, dc);
                        g.ReleaseHdc(dc);
                        g.Dispose();
                        g = Graphics.FromImage(mf);
                        int width = beltaVia1.cWidth;
                        int height = beltaVia1.cHeight;

                        // Set the parameters.

                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        // Compensate for the Metafile's scaling.
                        MetafileHeader mfh = mf.GetMetafileHeader();
                        // Scales by the ratio of the metafile's DPI to the drawing surface's DPI,
                        // so pixel coordinates drawn below come out at their screen size in the
                        // file.
                        g.ScaleTransform(mfh.DpiX / g.DpiX, mfh.DpiY / g.DpiY);
                        // Set this utilities PageUnit property so it uses GraphicsUnit.Pixel.
                        g.PageUnit = GraphicsUnit.Pixel;
                        // Clips to the nominal chart rectangle, so anything drawn outside cWidth
                        // by cHeight is left out.
                        g.SetClip(new RectangleF(0, 0, width, height));

                        g.Clear(Color.White);
                        RectangleF rect = new RectangleF(0, 0, width, height);
                        // The chart is drawn into the same rectangle that the clip and background
                        // use.
                        beltaVia1.Draw(g, rect, true, false);
                        // The legend is placed at its PictureBox's current position and drawn with
                        // a one-pixel border, instead of the zero-width pen the on-screen paint
                        // uses.
                        beltaVia1.Legend.Location = new Point(picLegend.Left, picLegend.Top);
                        beltaVia1.Legend.Border = new Pen(Color.Black, 1);
                        beltaVia1.Legend.Draw(g);
                        // Only notes whose Visible flag is set are drawn, matching what
                        // InitPicComments puts on screen.
                        foreach (Comments cmt in beltaVia1.Comments)
                        {
                            if (cmt.Visible)
                            {
                                cmt.Draw(g, rect);
                            }
                        }
                        // The drawing surface must be disposed before the metafile is saved or its
                        // handle taken, so the recorded drawing is complete.
                        g.Dispose();
                        // The extension chooses the extra export step and is compared in lower
                        // case, so ".PNG" and ".png" are treated alike. A name with no extension
                        // is treated as ".bmp".
                        string extentions = Path.GetExtension(dlg.FileName).ToLower();
                        if (extentions == "")
                        {
                            extentions = ".bmp";
                        }
                        if (extentions == ".emf")
                        {
                            // GetHenhmetafile hands the metafile contents over as a native handle.
                            // It is copied to the file name and then deleted, so only the copy on
                            // disk remains.
                            IntPtr hemf = mf.GetHenhmetafile();
                            MetaFileImage.CopyEnhMetaFile(hemf, dlg.FileName);
                            MetaFileImage.DeleteEnhMetaFile(hemf);
                        }
                        if (extentions == ".png")
                        {
                            // For ".png", the recorded metafile is rendered and saved again in PNG
                            // format at the same path.
                            mf.Save(dlg.FileName, ImageFormat.Png);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    // Repaints the chart after export, since the legend's location and border were
                    // changed for the image.
                    beltaVia1.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        protected void frm_PlotTimeSeries_Activated(object sender, EventArgs e)
        {

        }
        protected void picLegend_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Zooms the axes around the cursor with the mouse wheel, keeping the data point under the
        /// cursor fixed.
        /// </summary>
        protected void beltaVia1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (! initiated)
            {
                return;
            }
            ChartAxis aXAxis = beltaVia1.PrimaryXAxis();
            ChartAxis aYAxis = beltaVia1.PrimaryYAxis();
            DataPoint mNewPoint = beltaVia1.DataCoords(aXAxis, aYAxis, e.Location);
            double zoom;
            // One wheel notch (Delta 120) gives zoom = 0.9, which shrinks the range. A notch the
            // other way gives 1 / (1 - 0.1), about 1.111, which grows it by the exact inverse, so
            // one notch in and one out return to the start.
            if (e.Delta > 0)
            {
                zoom = 1 - e.Delta / 1200.0;
            }
            else
            {
                zoom = 1 / (1 + e.Delta / 1200.0);
            }
            if (beltaVia1.BottomAxis.Zoomable &&
                !Double.IsInfinity(beltaVia1.BottomAxis.MinVal) &&
                !Double.IsNegativeInfinity(beltaVia1.BottomAxis.MaxVal))
            {
                // Each end moves toward or away from the cursor value by the same factor. Example:
                // range 0..100 with the cursor at 50 and zoom 0.9 gives 5..95; with zoom 1.111 it
                // gives about -5.56..105.56.
                beltaVia1.BottomAxis.MinVal = (1 - zoom) * mNewPoint.X + zoom * beltaVia1.BottomAxis.MinVal;
                beltaVia1.BottomAxis.MaxVal = (1 - zoom) * mNewPoint.X + zoom * beltaVia1.BottomAxis.MaxVal;
                beltaVia1.BottomAxis.AutoScale = false;
                beltaVia1.BottomAxis.UpdateTicks();
            }
            if (beltaVia1.LeftAxis.Zoomable &&
                !Double.IsInfinity(beltaVia1.LeftAxis.MinVal) &&
                !Double.IsNegativeInfinity(beltaVia1.LeftAxis.MaxVal))
            {
                beltaVia1.LeftAxis.MinVal = (1 - zoom) * mNewPoint.Y + zoom * beltaVia1.LeftAxis.MinVal;
                beltaVia1.LeftAxis.MaxVal = (1 - zoom) * mNewPoint.Y + zoom * beltaVia1.LeftAxis.MaxVal;
                beltaVia1.LeftAxis.AutoScale = false;
                beltaVia1.LeftAxis.UpdateTicks();
            }
            if (beltaVia1.RightAxis.Zoomable &&
                !Double.IsInfinity(beltaVia1.RightAxis.MinVal) &&
                !Double.IsNegativeInfinity(beltaVia1.RightAxis.MaxVal))
            {
                beltaVia1.RightAxis.MinVal = (1 - zoom) * mNewPoint.Y + zoom * beltaVia1.RightAxis.MinVal;
                beltaVia1.RightAxis.MaxVal = (1 - zoom) * mNewPoint.Y + zoom * beltaVia1.RightAxis.MaxVal;
                beltaVia1.RightAxis.AutoScale = false;
                beltaVia1.RightAxis.UpdateTicks();
            }
            if (beltaVia1.TopAxis.Zoomable &&
                !Double.IsInfinity(beltaVia1.TopAxis.MinVal) &&
                !Double.IsNegativeInfinity(beltaVia1.TopAxis.MaxVal))
            {
                beltaVia1.TopAxis.MinVal = (1 - zoom) * mNewPoint.X + zoom * beltaVia1.TopAxis.MinVal;
                beltaVia1.TopAxis.MaxVal = (1 - zoom) * mNewPoint.X + zoom * beltaVia1.TopAxis.MaxVal;
                beltaVia1.TopAxis.AutoScale = false;
                beltaVia1.TopAxis.UpdateTicks();
            }
            beltaVia1.Invalidate();
        }
        /// <summary>
        /// Finishes a chart gesture. In RectSelect mode the rectangle from the press point to the
        /// release point becomes the new range of each zoomable axis.
        /// </summary>
        protected void beltaVia1_MouseUp(object sender, MouseEventArgs e)
        {
            m_view_changed = false;
            if (m_active_mode == MouseMode.RectSelect)
            {
                beltaVia1.DrawMode = DrawMode.Disable;
                ChartAxis aXAxis = beltaVia1.PrimaryXAxis();
                ChartAxis aYAxis = beltaVia1.PrimaryYAxis();
                DataPoint LastPoint = beltaVia1.DataCoords(aXAxis, aYAxis, m_prev);
                DataPoint NewPoint = beltaVia1.DataCoords(aXAxis, aYAxis, e.Location);
                // Each axis gets the larger end as MaxVal and the smaller as MinVal, whichever way
                // the drag went. Example: press at X = 30 and release at X = 10 gives 10..30. A
                // release at the press position sets MinVal equal to MaxVal.
                if (beltaVia1.BottomAxis.Zoomable)
                {
                    beltaVia1.BottomAxis.MaxVal = (LastPoint.X - NewPoint.X > 0 ? LastPoint.X : NewPoint.X);
                    beltaVia1.BottomAxis.MinVal = (LastPoint.X - NewPoint.X < 0 ? LastPoint.X : NewPoint.X);
                    beltaVia1.BottomAxis.AutoScale = false;
                    beltaVia1.BottomAxis.UpdateTicks();
                }
                if (beltaVia1.LeftAxis.Zoomable)
                {
                    beltaVia1.LeftAxis.MaxVal = (LastPoint.Y - NewPoint.Y > 0 ? LastPoint.Y : NewPoint.Y);
                    beltaVia1.LeftAxis.MinVal = (LastPoint.Y - NewPoint.Y < 0 ? LastPoint.Y : NewPoint.Y);
                    beltaVia1.LeftAxis.AutoScale = false;
                    beltaVia1.LeftAxis.UpdateTicks();
                }
                if (beltaVia1.RightAxis.Zoomable)
                {
                    beltaVia1.RightAxis.MaxVal = (LastPoint.Y - NewPoint.Y > 0 ? LastPoint.Y : NewPoint.Y);
                    beltaVia1.RightAxis.MinVal = (LastPoint.Y - NewPoint.Y < 0 ? LastPoint.Y : NewPoint.Y);
                    beltaVia1.RightAxis.AutoScale = false;
                    beltaVia1.RightAxis.UpdateTicks();
                }
                if (beltaVia1.TopAxis.Zoomable)
                {
                    beltaVia1.TopAxis.MaxVal = (LastPoint.X - NewPoint.X > 0 ? LastPoint.X : NewPoint.X);
                    beltaVia1.TopAxis.MinVal = (LastPoint.X - NewPoint.X < 0 ? LastPoint.X : NewPoint.X);
                    beltaVia1.TopAxis.AutoScale = false;
                    beltaVia1.TopAxis.UpdateTicks();
                }
                beltaVia1.Invalidate();
            }
            // RectZoom and PolySelect keep their draw state across mouse-up; every other active
            // state is cleared.
            if (m_draw != DrawMode.Disable)
            {
                switch (m_draw)
                {
                    case DrawMode.RectZoom:
                    case DrawMode.PolySelect:
                        {
                            break;
                        }
                    default:
                        {
                            m_draw = DrawMode.Disable;
                            break;
                        }
                }
                beltaVia1.Invalidate();
            }
        }
        /// <summary>
        /// Switches the pointer tool and ends any legend or note drag. RectSelect shows a cross
        /// cursor, Zoom a four-way cursor, and any other value falls back to NoMouse with the
        /// default cursor and "Ready" status.
        /// </summary>
        public void ChangeMouseModeState(MouseMode mode)
        {
            MouseDown = false;
            m_active_mode = mode;
            switch (m_active_mode)
            {
                case MouseMode.RectSelect:
                    {
                        Cursor = Cursors.Cross;
                        toolStripStatusLabel1.Text = "X= 0.0, Y=0.0";
                        // Stores each axis span, as mouse-down does in Zoom mode.
                        beltaVia1.BottomAxis.Delta = beltaVia1.BottomAxis.MaxVal - beltaVia1.BottomAxis.MinVal;
                        beltaVia1.TopAxis.Delta = beltaVia1.TopAxis.MaxVal - beltaVia1.TopAxis.MinVal;
                        beltaVia1.LeftAxis.Delta = beltaVia1.LeftAxis.MaxVal - beltaVia1.LeftAxis.MinVal;
                        beltaVia1.RightAxis.Delta = beltaVia1.RightAxis.MaxVal - beltaVia1.RightAxis.MinVal;
                        break;
                    }
                case MouseMode.Zoom:
                    {
                        Cursor = Cursors.SizeAll;
                        toolStripStatusLabel1.Text = "of No Reading";
                        break;
                    }
                default:
                    {
                        m_active_mode = MouseMode.NoMouse;
                        Cursor = Cursors.Default;
                        toolStripStatusLabel1.Text = "Ready";
                        break;
                    }
            }
        }
        /// <summary>
        /// Unchecks every toolbar ToolStripButton whose Tag is a number greater than zero, the mode
        /// buttons. A button without a Tag converts to 0 and keeps its check. Items that are not
        /// ToolStripButtons, such as the fishnet split button, are skipped.
        /// </summary>
        protected void ResetToggleChecks()
        {
            foreach (object item in btnToolStrip.Items)
            {
                if (item is ToolStripButton)
                {
                    ToolStripButton btn = (ToolStripButton)item;
                    if (Convert.ToInt32(btn.Tag) > 0)
                    {
                        btn.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Shared handler of the mode buttons. It checks the clicked button and uses its Tag number
        /// as the MouseMode value: Rectangle selection has Tag 1 and Zoom has Tag 2. Pan has no
        /// Tag, converts to 0, and sets that mode.
        /// </summary>
        protected void btnSelectObj_Click(object sender, EventArgs e)
        {
            ResetToggleChecks();
            if (sender is ToolStripButton)
            {
                ToolStripButton btn = (ToolStripButton)sender;
                btn.Checked = true;
                int tag = Convert.ToInt32(btn.Tag);
                ChangeMouseModeState((MouseMode)tag);
            }
            if (sender is ToolStripDropDownButton)
            {
                int tag = Convert.ToInt32(((ToolStripDropDownButton)sender).Tag);
                ChangeMouseModeState((MouseMode)tag);
            }
        }
        /// <summary>
        /// Turns on automatic range and tick spacing for all four axes, then lets UpdateAxis fit
        /// each one to the visible series. Virtual, so a derived window can change how the extent
        /// is found.
        /// </summary>
        public virtual void btnZoomExtents_Click(object sender, EventArgs e)
        {
            beltaVia1.RightAxis.AutoScale = true;
            beltaVia1.RightAxis.AutoMajor = true;
            beltaVia1.RightAxis.AutoMinor = true;
            beltaVia1.LeftAxis.AutoScale = true;
            beltaVia1.LeftAxis.AutoMajor = true;
            beltaVia1.LeftAxis.AutoMinor = true;
            beltaVia1.TopAxis.AutoScale = true;
            beltaVia1.TopAxis.AutoMajor = true;
            beltaVia1.TopAxis.AutoMinor = true;
            beltaVia1.BottomAxis.AutoScale = true;
            beltaVia1.BottomAxis.AutoMajor = true;
            beltaVia1.BottomAxis.AutoMinor = true;
            UpdateAxis();
            beltaVia1.Invalidate();
            picLegend.Invalidate();
        }
        /// <summary>
        /// Rebuilds the range, title and visibility of each axis from the visible series. The first
        /// series docked to an axis shows it, sets its title and, under autoscale, its range; later
        /// series widen that range through SetAxisRange. Example: left-docked series with Y in
        /// 0..10 and -5..8 give a left axis of -5..10.
        /// </summary>
        public void UpdateAxis()
        {
            // Per-axis series counts restart at zero on every call, so the first-series test below
            // is valid each time.
            beltaVia1.LeftAxis.nSeries = 0;
            beltaVia1.RightAxis.nSeries = 0;
            beltaVia1.TopAxis.nSeries = 0;
            beltaVia1.BottomAxis.nSeries = 0;
            bool hasSeries = false;
            foreach (ChartSeries series in beltaVia1.Series)
            {
                if (series.Visible)
                {
                    // Series minima and maxima are refreshed only when at least one axis
                    // autoscales, since only autoscaling reads them.
                    if (beltaVia1.RightAxis.AutoScale ||
                        beltaVia1.LeftAxis.AutoScale ||
                        beltaVia1.BottomAxis.AutoScale ||
                        beltaVia1.TopAxis.AutoScale)
                    {
                        series.UpdateMinMax();
                    }
                    if (series.YDockType == System.Windows.Forms.DockStyle.Right)
                    {
                        beltaVia1.RightAxis.Type = DockStyle.Right;
                        beltaVia1.RightAxis.nSeries++;
                        if (beltaVia1.RightAxis.nSeries == 1)
                        {
                            beltaVia1.RightAxis.Visible = true;
                            beltaVia1.RightAxis.Title = series.YAxis.Title;
                            if (beltaVia1.RightAxis.AutoScale)
                            {
                                beltaVia1.RightAxis.MinVal = series.Ymin;
                                beltaVia1.RightAxis.MaxVal = series.Ymax;
                            }
                        }
                        else
                        {
                            SetAxisRange(series);
                        }
                    }
                    if (series.YDockType == System.Windows.Forms.DockStyle.Left)
                    {
                        beltaVia1.LeftAxis.Type = DockStyle.Left;
                        beltaVia1.LeftAxis.nSeries++;
                        if (beltaVia1.LeftAxis.nSeries == 1)
                        {
                            beltaVia1.LeftAxis.Visible = true;
                            beltaVia1.LeftAxis.Title = series.YAxis.Title;
                            if (beltaVia1.LeftAxis.AutoScale)
                            {
                                beltaVia1.LeftAxis.MinVal = series.Ymin;
                                beltaVia1.LeftAxis.MaxVal = series.Ymax;
                            }
                        }
                        else
                        {
                            SetAxisRange(series);
                        }
                    }
                    if (series.XDockType == System.Windows.Forms.DockStyle.Top)
                    {
                        beltaVia1.TopAxis.Type = DockStyle.Top;
                        beltaVia1.TopAxis.nSeries++;
                        if (beltaVia1.TopAxis.nSeries == 1)
                        {
                            beltaVia1.TopAxis.Visible = true;
                            beltaVia1.TopAxis.Title = series.XAxis.Title;
                            if (beltaVia1.TopAxis.AutoScale)
                            {
                                beltaVia1.TopAxis.MinVal = series.Xmin;
                                beltaVia1.TopAxis.MaxVal = series.Xmax;
                            }
                        }
                        else
                        {
                            SetAxisRange(series);
                        }
                    }
                    if (series.XDockType == System.Windows.Forms.DockStyle.Bottom)
                    {
                        beltaVia1.BottomAxis.Type = DockStyle.Bottom;
                        beltaVia1.BottomAxis.nSeries++;
                        if (beltaVia1.BottomAxis.nSeries == 1)
                        {
                            beltaVia1.BottomAxis.Visible = true;
                            beltaVia1.BottomAxis.Title = series.XAxis.Title;
                            if (beltaVia1.BottomAxis.AutoScale)
                            {
                                beltaVia1.BottomAxis.MinVal = series.Xmin;
                                beltaVia1.BottomAxis.MaxVal = series.Xmax;
                            }
                        }
                        else
                        {
                            SetAxisRange(series);
                        }
                    }
                    hasSeries = true;
                }
            }
            // Axes without any series are hidden only when at least one series is visible; with
            // none visible, axis visibility is left as it was.
            if (hasSeries)
            {
                if (beltaVia1.RightAxis.nSeries < 1 && beltaVia1.RightAxis.Visible)
                {
                    beltaVia1.RightAxis.Visible = false;
                }
                if (beltaVia1.LeftAxis.nSeries < 1 && beltaVia1.LeftAxis.Visible)
                {
                    beltaVia1.LeftAxis.Visible = false;
                }
                if (beltaVia1.TopAxis.nSeries < 1 && beltaVia1.TopAxis.Visible)
                {
                    beltaVia1.TopAxis.Visible = false;
                }
                if (beltaVia1.BottomAxis.nSeries < 1 && beltaVia1.BottomAxis.Visible)
                {
                    beltaVia1.BottomAxis.Visible = false;
                }
                beltaVia1.RightAxis.UpdateAxis();
                beltaVia1.LeftAxis.UpdateAxis();
                beltaVia1.BottomAxis.UpdateAxis();
                beltaVia1.TopAxis.UpdateAxis();
            }
            // The legend is matched again to its PictureBox's size and position, because the chart
            // legend can drift from the box while axes are rebuilt.
            beltaVia1.Legend.Size = picLegend.Size;
            beltaVia1.Legend.Location = picLegend.Location;
        }
        /// <summary>
        /// Widens an autoscaling axis so it also covers the given series, never narrowing it. The
        /// left axis wins over the right, and the bottom over the top, if a series docks to both,
        /// which the dock checks allow only one at a time.
        /// </summary>
        private void SetAxisRange(ChartSeries series)
        {
            if (beltaVia1.LeftAxis.AutoScale && series.YDockType == System.Windows.Forms.DockStyle.Left)
            {
                beltaVia1.LeftAxis.MinVal = System.Math.Min(beltaVia1.LeftAxis.MinVal, series.Ymin);
                beltaVia1.LeftAxis.MaxVal = System.Math.Max(beltaVia1.LeftAxis.MaxVal, series.Ymax);
            }
            else if (beltaVia1.RightAxis.AutoScale && series.YDockType == System.Windows.Forms.DockStyle.Right)
            {
                beltaVia1.RightAxis.MinVal = System.Math.Min(beltaVia1.RightAxis.MinVal, series.Ymin);
                beltaVia1.RightAxis.MaxVal = System.Math.Max(beltaVia1.RightAxis.MaxVal, series.Ymax);
            }
            if (beltaVia1.BottomAxis.AutoScale && series.XDockType == System.Windows.Forms.DockStyle.Bottom)
            {
                beltaVia1.BottomAxis.MinVal = System.Math.Min(beltaVia1.BottomAxis.MinVal, series.Xmin);
                beltaVia1.BottomAxis.MaxVal = System.Math.Max(beltaVia1.BottomAxis.MaxVal, series.Xmax);
            }
            else if (beltaVia1.TopAxis.AutoScale && series.XDockType == System.Windows.Forms.DockStyle.Top)
            {
                beltaVia1.TopAxis.MinVal = System.Math.Min(beltaVia1.TopAxis.MinVal, series.Xmin);
                beltaVia1.TopAxis.MaxVal = System.Math.Max(beltaVia1.TopAxis.MaxVal, series.Xmax);
            }
        }

        /// <summary>
        /// Every chart repaint also repaints the legend box, so the legend drawn there stays in
        /// step with the chart.
        /// </summary>
        private void beltaVia1_Paint(object sender, PaintEventArgs e)
        {
            picLegend.Invalidate();
        }
        protected void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        protected void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Starts a legend drag, anchoring it at the press point in the box's own coordinates.
        /// </summary>
        protected void picLegend_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDown = true;
            m_prev = e.Location;
        }
        protected void picLegend_MouseUp(object sender, MouseEventArgs e)
        {
            MouseDown = false;
        }
        /// <summary>
        /// Toolbar alias for the virtual default-layout save, which has an empty body here.
        /// </summary>
        protected void btnSaveAll_Click(object sender, EventArgs e)
        {
            btnSaveAllLayout_Click(sender, e);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            saveLayoutToolStripMenuItem_Click(sender, e);
        }
        protected void btnOpen_Click(object sender, EventArgs e)
        {
            loadLayoutToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// Exports data like the Export menu item, but it keeps its folder under a separate
        /// working-folder group (1) and records a TrackLogs entry. It does not check the dialog
        /// result; a cancelled dialog keeps the chart-Name default and still exports.
        /// </summary>
        public void btnExpor_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    Title = "Export Data",
                    InitialDirectory = FolderSettings.GetWorkingFolderByGroup("", 1, ""),
                    FileName = beltaVia1.Name
                };
                dlg.ShowDialog(this);
                if (dlg.FileName != "")
                {
                    FolderSettings.SetWorkingFolderByGroup("", 1, Path.GetDirectoryName(dlg.FileName));
                    Cursor = Cursors.WaitCursor;
                    ExportToFile(dlg.FileName);
                    Cursor = Cursors.Default;
                    TrackLogs.InsertCode(27011, "");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Form-level preview sends arrows and F5 to the shared handler before normal key handling.
        /// </summary>
        protected void frm_PlotTimeSeries_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ProcessKeyDown(e.KeyCode);
        }
        /// <summary>
        /// Arrow keys on the chart pan the view by a tenth of the axis span; other keys are ignored
        /// here.
        /// </summary>
        protected void beltaVia1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                btnMoveLeft_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Right)
            {
                btnMoveRight_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Up)
            {
                btnMoveUp_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Down)
            {
                btnMoveDown_Click(sender, e);
            }
        }

        protected void toolStripContainer1_TopToolStripPanel_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the marker dialog for all chart markers with none preselected, unlike the
        /// right-click path, which passes the selected marker.
        /// </summary>
        public void btnMarker_Click(object sender, EventArgs e)
        {
            frmMarkerOptions dlg = new frmMarkerOptions(beltaVia1.Markers, beltaVia1);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                beltaVia1.Invalidate();
            }
        }
        /// <summary>
        /// Takes every note box that is currently on the content panel off the panel: its handlers
        /// are detached and it is disposed. Boxes never added (hidden notes) are skipped by the
        /// Contains test. The list itself keeps its entries until InitPicComments clears it.
        /// </summary>
        protected void removeControl()
        {
            if (beltaVia1.Comments != null)
            {
                for (int i = 0; i < picComments.Count; i++)
                {
                    // The loop runs over the boxes, whose count differs from the chart's comments
                    // after the dialog adds or deletes notes.
                    if (picComments != null && picComments.Count > 0 &&
                        i < picComments.Count && toolStripContainer1.ContentPanel.Controls.Contains(picComments[i]))
                    {
                        // Detaching with a new delegate works because delegate equality compares
                        // the target object and the method, not the delegate instance.
                        picComments[i].Paint -= new PaintEventHandler(picComment_Paint);
                        picComments[i].MouseClick -= new MouseEventHandler(picComment_MouseClick);
                        picComments[i].MouseDown -= new MouseEventHandler(picComment_MouseDown);
                        picComments[i].MouseMove -= new MouseEventHandler(picComment_MouseMove);
                        toolStripContainer1.ContentPanel.Controls.Remove(picComments[i]);
                        picComments[i].Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the note boxes from beltaVia1.Comments, one per comment and at the same index.
        /// Boxes of visible notes are sized to their text, placed at the note's location and shown
        /// above the chart; boxes of hidden notes are created but never added to the panel.
        /// </summary>
        protected void InitPicComments()
        {
            if (beltaVia1.Comments != null)
            {
                if (picComments != null)
                {
                    // The list is cleared without disposing its boxes, so removeControl must run
                    // first for the old boxes to be released.
                    picComments.Clear();
                }
                for (int i = 0; i < beltaVia1.Comments.Count; i++)
                {
                    picComments.Add(new PictureBox());
                }

                for (int i = 0; i < beltaVia1.Comments.Count; i++)
                {
                    EVRALIXComment = beltaVia1.Comments[i];
                    if (EVRALIXComment.Visible)
                    {
                        // The text size is measured on the new box's own graphics, so the box fits
                        // its text before its first paint.
                        SizeF sz = picComments[i].CreateGraphics().MeasureString(EVRALIXComment.Text, EVRALIXComment.Font);
                        if (i >= beltaVia1.Comments.Count)
                        {
                            i = beltaVia1.Comments.Count - 1;
                        }
                        picComments[i].BorderStyle = BorderStyle.FixedSingle;
                        picComments[i].TabStop = false;
                        // A note with negative coordinates, or too far right of the chart, is
                        // moved to the chart centre, (400, 200) with the designer size of 800 by
                        // 400, so the box cannot be placed out of reach.
                        if (beltaVia1.Comments[i].Location.X - picLegend.Width >= beltaVia1.cWidth ||
                            beltaVia1.Comments[i].Location.X - picLegend.Height >= beltaVia1.cHeight ||
                            beltaVia1.Comments[i].Location.X < 0 ||
                            beltaVia1.Comments[i].Location.Y < 0)
                        {
                            beltaVia1.Comments[i].Location = new Point(beltaVia1.cWidth / 2, beltaVia1.cHeight / 2);
                        }
                        picComments[i].Location = Point.Round(beltaVia1.Comments[i].Location);
                        picComments[i].Name = "picComment" + (i + 1).ToString();
                        // The Tag index is how the paint, drag and click handlers find this box's
                        // comment.
                        picComments[i].Tag = i;
                        picComments[i].Size = new Size((int)sz.Width, (int)sz.Height);
                        picComments[i].BackColor = Color.White;
                        picComments[i].Show();
                        toolStripContainer1.ContentPanel.Controls.Add(picComments[i]);
                        // The box just added is the panel's last control; bringing it to the front
                        // puts it over the chart, which fills the same panel.
                        toolStripContainer1.ContentPanel.Controls[toolStripContainer1.ContentPanel.Controls.Count - 1].BringToFront();
                    }
                }

                // Handlers are attached to every box, including hidden ones that are never shown.
                for (int i = 0; i < picComments.Count; i++)
                {
                    PictureBox pic = picComments[i];
                    EVRALIXComment = beltaVia1.Comments[i];
                    pic.Paint += new PaintEventHandler(picComment_Paint);
                    pic.MouseMove += new MouseEventHandler(picComment_MouseMove);
                    pic.MouseDown += new MouseEventHandler(picComment_MouseDown);
                    pic.MouseClick += new MouseEventHandler(picComment_MouseClick);
                }
            }
        }
        /// <summary>
        /// Paints one note box from the comment at its Tag index and resizes the box to the
        /// measured text, so edits to the text or font change the box size on its next paint.
        /// </summary>
        protected void picComment_Paint(object sender, PaintEventArgs e)
        {
            PictureBox PicComment = (PictureBox)sender;
            // The Tag is the comment index set by InitPicComments. A box painted after the
            // comments dialog deleted its note, before the boxes are rebuilt, is skipped.
            if ((int)PicComment.Tag >= beltaVia1.Comments.Count)
                return;
            EVRALIXComment = beltaVia1.Comments[(int)PicComment.Tag];
            Graphics g = e.Graphics;
            SizeF sz = g.MeasureString(EVRALIXComment.Text, EVRALIXComment.Font);
            PicComment.Width = Convert.ToInt32(sz.Width);
            PicComment.Height = Convert.ToInt32(sz.Height);
            DrawPicComment(g, EVRALIXComment);
        }
        /// <summary>
        /// Drags a note box the same way the legend is dragged, and writes each new position back
        /// to the comment, so saved layouts and image exports use it.
        /// </summary>
        protected void picComment_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && MouseDown)
            {
                PictureBox theBox = (PictureBox)sender;
                theBox.Location = new Point(theBox.Location.X - ((int)m_prev.X - e.X), theBox.Location.Y - ((int)m_prev.Y - e.Y));
                beltaVia1.Comments[(int)theBox.Tag].Location = theBox.Location;
            }
        }
        /// <summary>
        /// Starts a note drag, anchoring it at the press point in the box's own coordinates.
        /// </summary>
        protected void picComment_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDown = true;
            m_prev = e.Location;
        }
        /// <summary>
        /// A right-click on a note opens the note dialog for that note's index. On OK, all boxes
        /// are rebuilt, because the dialog may have added, removed or edited notes.
        /// </summary>
        protected void picComment_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox theBox = (PictureBox)sender;
            if (e.Button == MouseButtons.Right)
            {
                frmCompanyData dlg = new frmCompanyData(beltaVia1, (int)theBox.Tag);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Removal has to come before InitPicComments, which clears the list that
                    // removeControl walks.
                    removeControl();
                    beltaVia1.Invalidate();
                    InitPicComments();
                    theBox.Invalidate();
                }
            }
        }

        protected void frm_PlotTimeSeries_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the legend box at the chart legend's position when the window is resized.
        /// </summary>
        protected void frm_PlotTimeSeries_Resize(object sender, EventArgs e)
        {
            picLegend.Location = new Point(beltaVia1.Legend.Left, beltaVia1.Legend.Top);
        }

        protected void beltaVia1_KeyPress(object sender, KeyPressEventArgs e)
        {
            ProcessKeyDown((Keys)e.KeyChar);
        }

        public virtual void btnPreviousSeries_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnNextSeries_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnSaveAllLayout_Click(object sender, EventArgs e)
        {
        }
        public virtual void btnApplyStyle_Click(object sender, EventArgs e)
        {

        }

        protected void btnContour_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Toggles the menu item's check and passes the new state on. The receiving method has an
        /// empty body here, so only the check mark changes.
        /// </summary>
        protected void showContourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showContourToolStripMenuItem.Checked = !showContourToolStripMenuItem.Checked;
            showContour_Click(showContourToolStripMenuItem.Checked);
        }
        public void showContour_Click(bool clicked)
        {
            
        }
        public void contourSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        protected void timeControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the note dialog for the whole chart and, on OK, rebuilds all note boxes so added
        /// or deleted notes appear.
        /// </summary>
        public void btnComments_Click(object sender, EventArgs e)
        {
            frmCompanyData dlg = new frmCompanyData(beltaVia1);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                removeControl();
                beltaVia1.Invalidate();
                InitPicComments();
            }
        }

        public void btnAnimation_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the window-controls dialog for the chart, modally and centred on this form; its
        /// result is not used.
        /// </summary>
        public void ManageControls()
        {
            frmWinCtrl dlg = new frmWinCtrl(beltaVia1);
            Utilities.SetControlCenter(this, dlg);
            dlg.ShowDialog(this);
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
        }

        protected void frm_PlotTimeSeries_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Copies the title font and the tick font of tmpAxis to all four axes, as new Font objects
        /// given in points. Nothing happens if no axis properties have been stored in tmpAxis or
        /// its title is null.
        /// </summary>
        public void btnAxisFonts_Click(object sender, EventArgs e)
        {
            if (tmpAxis != null && tmpAxis.Title != null)
            {
                beltaVia1.RightAxis.Title.Font = new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size, tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                beltaVia1.RightAxis.Font = new Font(tmpAxis.Font.Name, tmpAxis.Font.Size, tmpAxis.Font.Style, GraphicsUnit.Point);

                beltaVia1.LeftAxis.Title.Font = new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size, tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                beltaVia1.LeftAxis.Font = new Font(tmpAxis.Font.Name, tmpAxis.Font.Size, tmpAxis.Font.Style, GraphicsUnit.Point);

                beltaVia1.BottomAxis.Title.Font = new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size, tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                beltaVia1.BottomAxis.Font = new Font(tmpAxis.Font.Name, tmpAxis.Font.Size, tmpAxis.Font.Style, GraphicsUnit.Point);

                beltaVia1.TopAxis.Title.Font = new Font(tmpAxis.Title.Font.Name, tmpAxis.Title.Font.Size, tmpAxis.Title.Font.Style, GraphicsUnit.Point);
                beltaVia1.TopAxis.Font = new Font(tmpAxis.Font.Name, tmpAxis.Font.Size, tmpAxis.Font.Style, GraphicsUnit.Point);
                beltaVia1.Invalidate();
                // Records a usage code chosen by chart type; types with no code here record
                // nothing.
                if (Type == ChartType.TimeSeries)
                {
                    TrackLogs.InsertCode(28001, "");
                }
                else if (Type == ChartType.LongitudinalProfile)
                {
                    TrackLogs.InsertCode(36001, "");
                }
            }
        }
        /// <summary>
        /// Raises both the title and tick fonts of each axis to its title size plus one. Example:
        /// title 10 pt and ticks 8 pt both become 11 pt, so differing sizes are made equal on the
        /// first click.
        /// </summary>
        public void btnIncreaseAxisFonts_Click(object sender, EventArgs e)
        {
            UpdateFontAxis(beltaVia1.RightAxis, beltaVia1.RightAxis.Title.Font.Size + 1);
            UpdateFontAxis(beltaVia1.LeftAxis, beltaVia1.LeftAxis.Title.Font.Size + 1);
            UpdateFontAxis(beltaVia1.BottomAxis, beltaVia1.BottomAxis.Title.Font.Size + 1);
            UpdateFontAxis(beltaVia1.TopAxis, beltaVia1.TopAxis.Title.Font.Size + 1);
            beltaVia1.Invalidate();
            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28002, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32001, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36002, "");
            }
        }
        /// <summary>
        /// Lowers both fonts of each axis to its title size minus one. At a 1 pt title the next
        /// click asks for size 0, which the Font constructor rejects with an exception.
        /// </summary>
        public void btndecreaseAxisFonts_Click(object sender, EventArgs e)
        {
            UpdateFontAxis(beltaVia1.RightAxis, beltaVia1.RightAxis.Title.Font.Size - 1);
            UpdateFontAxis(beltaVia1.LeftAxis, beltaVia1.LeftAxis.Title.Font.Size - 1);
            UpdateFontAxis(beltaVia1.BottomAxis, beltaVia1.BottomAxis.Title.Font.Size - 1);
            UpdateFontAxis(beltaVia1.TopAxis, beltaVia1.TopAxis.Title.Font.Size - 1);
            beltaVia1.Invalidate();
            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28003, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32002, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36003, "");
            }
        }
        /// <summary>
        /// Replaces both fonts with new Font objects of the given size, keeping each font's own
        /// family and style; the old Font objects are not disposed here.
        /// </summary>
        public void UpdateFontAxis(ChartAxis axis, float size)
        {
            axis.Title.Font = new Font(axis.Title.Font.Name, size, axis.Title.Font.Style, GraphicsUnit.Point);
            axis.Font = new Font(axis.Font.Name, size, axis.Font.Style, GraphicsUnit.Point);
        }

        /// <summary>
        /// Enlarges the legend's body, title and subtitle fonts by one point each, keeping their
        /// own sizes apart, then repaints both the legend and its box.
        /// </summary>
        public void btnincreaseLegendFonts_Click(object sender, EventArgs e)
        {
            Font fnt;
            fnt = beltaVia1.Legend.Font;
            beltaVia1.Legend.Font = new Font(fnt.Name, fnt.Size + 1, fnt.Style, GraphicsUnit.Point);
            fnt = beltaVia1.Legend.Title.Font;
            beltaVia1.Legend.Title.Font = new Font(fnt.Name, fnt.Size + 1, fnt.Style, GraphicsUnit.Point);
            fnt = beltaVia1.Legend.SubTitle.Font;
            beltaVia1.Legend.SubTitle.Font = new Font(fnt.Name, fnt.Size + 1, fnt.Style, GraphicsUnit.Point);
            beltaVia1.Legend.Invalidate();
            picLegend.Invalidate();
            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28004, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32003, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36004, "");
            }
        }
        /// <summary>
        /// Shrinks the three legend fonts by one point each. As with the axis fonts, a font already
        /// at 1 pt would be asked for size 0 and throw.
        /// </summary>
        public void btndecreaseLegendFonts_Click(object sender, EventArgs e)
        {
            Font fnt;
            fnt = beltaVia1.Legend.Font;
            beltaVia1.Legend.Font = new Font(fnt.Name, fnt.Size - 1, fnt.Style, GraphicsUnit.Point);
            fnt = beltaVia1.Legend.Title.Font;
            beltaVia1.Legend.Title.Font = new Font(fnt.Name, fnt.Size - 1, fnt.Style, GraphicsUnit.Point);
            fnt = beltaVia1.Legend.SubTitle.Font;
            beltaVia1.Legend.SubTitle.Font = new Font(fnt.Name, fnt.Size - 1, fnt.Style, GraphicsUnit.Point);
            beltaVia1.Legend.Invalidate();
            picLegend.Invalidate();
            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28005, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32004, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36005, "");
            }
        }
        /// <summary>
        /// Toggles the chart grid and repaints the chart.
        /// </summary>
        public void btnShowGrid_Click(object sender, EventArgs e)
        {
            beltaVia1.ShowGrid = !beltaVia1.ShowGrid;
            beltaVia1.Invalidate();
        }
    }
}
