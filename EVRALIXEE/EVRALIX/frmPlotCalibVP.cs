/*
 * Shows a paged grid of vertical-profile calibration charts held in one MultiChart, where each
 * group (station or component) keeps its own saved chart settings in CalVP. Paging moves
 * iEEChartCrnt in steps of rows × columns. Moving between groups works in three steps: the
 * on-screen settings are copied into CalVP[GroupIdx], an event lets a subscriber load the new
 * group's charts, and then that group's stored settings are applied. Axis edits, series styles,
 * zoom, pan and grid changes are applied to every chart so the panels stay alike. Charts can be
 * written to or read from a plain text layout, and the whole grid can be saved as an EMF or raster
 * image. Groups and CalVP must be filled by the caller before the form loads, because the Load
 * handler and the station buttons read them without checking for null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using EVRALIX.EE;
using EVRALIX.EFDC;

namespace EVRALIX
{
    public class frmPlotCalibVP : Form
    {
        private IContainer components;
        private MenuStrip mmEEChart;
        private StatusStrip ssEEChart;
        private ToolStripContainer tsEEChart;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem toolStripMenuFile;
        private ToolStripMenuItem toolStripMenuChart;
        private ToolStripMenuItem toolStripMenuView;
        private ToolStripMenuItem chartDetailsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem fileOpenToolStripMenuItem;
        private ToolStripMenuItem fileSaveToolStripMenuItem;
        private ToolStripMenuItem layoutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem fromFileToolStripMenuItem;
        private ToolStripMenuItem toFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem showGraphicToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem zoomExtentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem zoomOutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem saveLayoutToolStripMenuItem;
        private ToolStripMenuItem saveTemplateToolStripMenuItem;
        private ToolStripMenuItem loadTemplateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnSaveAllLayout;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton btnClose;
        private ToolStripButton btnGraphics;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton btnData;
        private ToolStripButton btnImport;
        private ToolStripButton btnExport;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton btnComments;
        private ToolStripButton btnMarker;
        private ToolStripButton btnShowGrid;
        private ToolStripButton btnSetting;
        private ToolStripButton btnApplyStyle;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripButton btnLeft;
        private ToolStripButton btnDown;
        private ToolStripButton btnUp;
        private ToolStripButton btnRight;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton btnZoomIn;
        private ToolStripButton btnZoomOut;
        private ToolStripButton btnZoomExtents;
        private ToolStripButton btnZoom2;
        private ToolStripButton btnZoomWin;
        private ToolStripButton btnPan;
        private ToolStripButton btnDataView;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton btnPrev2;
        private ToolStripButton btnNext2;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripButton btnPrevStation;
        private ToolStripButton btnNextStation;
        private ToolStripButton btnLayout;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripTextBox txtCurPage;
        private ToolStripLabel stationLabel;
        private ToolStripTextBox txtCurStation;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripStatusLabel ssMessage;
        private ToolStripStatusLabel ssTime;
        private ToolStripProgressBar ssProgressBar;
        private PictureBox pic;
        private PictureBox pbLegend;
        /// <summary>
        /// The single chart control that draws every panel. Its ListCharts, nRows, nCols and
        /// ChartIdx drive all the paging arithmetic in this form.
        /// </summary>
        private MultiChart mtChart;
        
        /// <summary>
        /// Raised by the previous-station button and by the station text box. Subscribers are
        /// expected to reload ListCharts for the new GroupIdx before stored settings are applied.
        /// </summary>
        public event EventHandler OnPlotPrevPage;
        /// <summary>
        /// Raised by the next-station button after GroupIdx has moved and the old group's settings
        /// were saved.
        /// </summary>
        public event EventHandler OnPlotNextPage;
        public event EventHandler OncurPage;
        public event EventHandler OncurStation;
        /// <summary>
        /// Raised after the layout dialog has changed nRows and nCols and the page controls have
        /// been rebuilt.
        /// </summary>
        public event EventHandler OnLayout;
        /// <summary>
        /// Raised by the Close menu item after the active group and the base layout have received
        /// the current settings.
        /// </summary>
        public event EventHandler OnClose;
        /// <summary>
        /// Raised by SetWindow with null event arguments after the window and the chart's cWidth
        /// and cHeight have been resized.
        /// </summary>
        public event EventHandler OnSize;
        /// <summary>
        /// OnApply and OnReset are raised from the style dialog. SettingOpt holds the chosen option
        /// when either fires.
        /// </summary>
        public event EventHandler OnApply;
        public event EventHandler OnReset;
        /// <summary>
        /// Template load and save are handled entirely by subscribers to these two events.
        /// </summary>
        public event EventHandler OnPlotLoad;
        public event EventHandler OnPlotSave;
        /// <summary>
        /// Raised after every page or group change, once the page and station text boxes have been
        /// updated.
        /// </summary>
        public event EventHandler OnshowcurPage;

        public MultiChart MTChart
        {
            get { return mtChart; }
            set { mtChart = value; }
        }

        /// <summary>
        /// The setter only swaps the model. ChangeBaseDate also pushes the model's date base into
        /// the chart and repaints.
        /// </summary>
        public Model Model
        {
            get { return _model; }
            set { _model = value; }
        }

        private Model _model;
        /// <summary>
        /// The parent passed to the constructor. It is used again only as the owner for the help
        /// window.
        /// </summary>
        private Form _parent;
        private PointF m_down;
        private PointF m_last_scroll;
        /// <summary>
        /// Set by setView when the chart control raises Load. Until then the chart's mouse-down
        /// handler does nothing.
        /// </summary>
        private bool _chartLoaded;
        /// <summary>
        /// Index into both Groups and CalVP for the group on screen. Navigation keeps it in [0,
        /// Groups.Count − 1] except when a typed station number is larger.
        /// </summary>
        public int GroupIdx = 0;
        /// <summary>
        /// Group ids, one per station or component. Its Count decides whether group navigation and
        /// wrapping are offered, and its values name the sections of the saved layout file.
        /// </summary>
        public List<int> Groups = null;
        public int curchar = 0;
        /// <summary>
        /// Index of the first chart shown on the current page. Paging moves it in multiples of
        /// nRows × nCols, so with 8 panels per page it takes the values 0, 8, 16 and so on.
        /// </summary>
        int iEEChartCrnt = 0;
        public string FileName;
        /// <summary>
        /// One stored MultiChart per group, indexed by GroupIdx. It carries that group's chart and
        /// series settings between visits, and chart k of the screen pairs with stored chart k.
        /// </summary>
        public List<MultiChart> CalVP = new List<MultiChart>();
        /// <summary>
        /// When set, the data and right-click editors open the cruise dialog on charts 0 and 1
        /// instead of the series editor, and the data tools are hidden on load.
        /// </summary>
        public bool ShowCruise;
        /// <summary>
        /// ShowSeries enables page buttons and the page part of the title. ShowPage enables the
        /// station buttons when there is more than one group.
        /// </summary>
        public bool ShowSeries;
        public bool ShowPage;
        /// <summary>
        /// Set to true by the style dialog and by Save Layout. It is reset to false each time the
        /// style dialog opens.
        /// </summary>
        protected bool ApplySetting;
        /// <summary>
        /// Set by a left press in zoom or pan mode, or by a right press in zoom mode. It is cleared
        /// when a right click hits nothing editable.
        /// </summary>
        protected bool m_view_changed;
        /// <summary>
        /// Chooses what a left press starts. Zoom records the press point, and Pan records each
        /// axis span of the first chart.
        /// </summary>
        protected MouseMode m_active_mode = MouseMode.Select;
        protected MouseMode m_prev_mode = MouseMode.Select;
        protected PointF m_current = new PointF(0.0F, 0.0F);
        protected DrawMode m_draw;
        /// <summary>
        /// Hides the inherited MouseDown event with a flag of the same name. The legend drag checks
        /// it together with the left button.
        /// </summary>
        protected new bool MouseDown;
        protected PointF m_prev = new PointF(0.0F, 0.0F);
        protected PointF m_last = new PointF(0.0F, 0.0F);
        /// <summary>
        /// CRP widens the clip rectangle by 30 pixels when ExportGraphic draws a bitmap.
        /// </summary>
        public ComparisonType Calitype = ComparisonType.VP;
        public int SettingOpt;
        public string LayoutFile = "";
        public string LayoutFilter = "";

        /// <summary>
        /// Requires nRows and nCols to be at least 1. A zero product makes this integer division
        /// throw.
        /// </summary>
        public int curPage()
        {
            // Converts the index of the first chart on screen into a 1-based page number. With 2
            // rows × 4 columns (8 per page), index 16 gives 16 / 8 + 1 = page 3.
            return iEEChartCrnt / (mtChart.nRows * mtChart.nCols) + 1;
        }
        public int nPages()
        {
            // With no chart list there are no pages. ToString relies on this returning 0 to leave
            // the page part out of the title.
            if (mtChart.ListCharts == null)
                return 0;
            // Rounds the page count up so a partly filled last page still counts. 17 charts at 8
            // per page gives 2 full pages plus a remainder of 1, so 3 pages.
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            if (extra != 0)
                return npages + 1;
            else
                return npages;
        }

        /// <summary>
        /// When the parent is an MDI container, the form's own menu and tool strip are hidden. The
        /// form is then driven from outside through the public events and methods.
        /// </summary>
        public frmPlotCalibVP(Form parent, Model model)
        {
            // Must run first: every line below touches controls that InitializeComponent creates.
            InitializeComponent();

            // A null parent, or one that is not an MDI container, leaves this as a top-level
            // window with its own menu and tool strip.
            if (parent != null && parent.IsMdiContainer)
            {
                this.MdiParent = parent;
                ShowViewChartMenuItem(false);
            }
            _model = model;
            _parent = parent;
            // The data view button is hidden here as well as in the designer, so it stays hidden
            // for every caller.
            this.btnDataView.Visible = false;
            // Groups is still null at this point, so the title carries no component part. A null
            // chart list makes nPages return 0, so it carries no page part either.
            this.Text = ToString();

            // A missing or unreadable icon file only leaves the designer icon in place, so any
            // error here is ignored.
            try
            {
                // Combining a one-element array returns that string unchanged, so the icon is
                // looked for directly in the application's startup folder.
                string strIconfile = Path.Combine(new string[]{Application.StartupPath + string.Format("\\HydroTool{0}.ico", 80)});
                if (File.Exists(strIconfile))
                {
                    Icon = new Icon(strIconfile);
                }
            }
            catch { }
        }
        List<PictureBox> pics = new List<PictureBox>();
        /// <summary>
        /// Hides or shows the File, View and Chart menus together with the whole menu strip and
        /// tool strip. The constructor passes false when the form is an MDI child.
        /// </summary>
        private void ShowViewChartMenuItem(bool show)
        {
            toolStripMenuFile.Visible = show;
            toolStripMenuView.Visible = show;
            toolStripMenuChart.Visible = show;

            mmEEChart.Visible = show;
            toolStrip1.Visible = show;
        }
        #region other functions and properties
        /// <summary>
        /// MainTitle and SubTitle edit the multi-chart's overall titles, not the per-chart ones.
        /// ImportFromFile overwrites SubTitle from the file header.
        /// </summary>
        public string MainTitle
        {
            get { return mtChart.MainTitle.Text; }
            set { mtChart.MainTitle.Text = value; }
        }

        public string SubTitle
        {
            get { return mtChart.SubTitle.Text; }
            set { mtChart.SubTitle.Text = value; }
        }
        protected List<EFDCSeries> m_series = new List<EFDCSeries>();
        /// <summary>
        /// The date base is re-read from the new model so date axes redraw against it.
        /// </summary>
        public void ChangeBaseDate(Model model)
        {
            _model = model;
            mtChart.DateBase = _model.Timing.DateBase;
            MTChart.Invalidate();
        }
        /// <summary>
        /// Shows an axis for each dock side used by any series. The first series of a chart
        /// supplies the bottom and left axis titles.
        /// </summary>
        public void BindingVeticalProfiles()
        {
            int i = 0;
            // ChartIdx is set to the current page start so rebinding does not jump back to page 1.
            mtChart.ChartIdx = iEEChartCrnt;
            foreach (EFDCChart ch in mtChart.ListCharts)
            {
                // The counter restarts for each chart, so "first series" means the first series of
                // that chart.
                i = 0;
                foreach (EFDCSeries ss in ch.Series)
                {
                    i++;
                    if (i == 1)
                    {
                        // Titles are copied only from the first series. A right- or top-docked
                        // series later replaces only the right or top title.
                        ch.BottomAxis.Title = ss.XAxis.Title; ch.LeftAxis.Title = ss.YAxis.Title;
                    }
                    // A right-docked series hides the left axis. A later left-docked series in the
                    // same chart turns it back on, so the series order decides the final
                    // visibility.
                    if (ss.YDockType == DockStyle.Left) //LeftAxis
                        ch.LeftAxis.Visible = true;
                    else if (ss.YDockType == DockStyle.Right) //RightAxis
                    {
                        ch.RightAxis.Visible = true;
                        ch.LeftAxis.Visible = false;
                        ch.RightAxis.Title = ss.YAxis.Title;
                    }
                    if (ss.XDockType == DockStyle.Bottom) //BottomAxis
                        ch.BottomAxis.Visible = true;
                    else if (ss.XDockType == DockStyle.Top) //TopAxis
                    {
                        ch.TopAxis.Visible = true;
                        ch.BottomAxis.Visible = false;
                        ch.TopAxis.Title = ss.XAxis.Title;
                    }
                }
                // The series in m_series can only switch axes on, never off. They are applied
                // after the chart's own series, so they win over a hide done above.
                foreach (var s in m_series)
                {
                    if (s.YDockType == DockStyle.Left) //LeftAxis
                        ch.LeftAxis.Visible = true;
                    if (s.YDockType == DockStyle.Right) //RightAxis
                        ch.RightAxis.Visible = true;
                    if (s.XDockType == DockStyle.Bottom) //BottomAxis
                        ch.BottomAxis.Visible = true;
                    if (s.XDockType == DockStyle.Top) //TopAxis
                        ch.TopAxis.Visible = true;
                }
                // Every chart is forced back to the ordinary type and its per-chart main title is
                // hidden. Only the subtitle then labels each panel.
                ch.ChartType = 0;
                // ChartType is forced to 0 for every chart, which also takes type-4 charts out of
                // the cruise-extent path of SetAxisOptions.
                ch.MainTitle.Visible = false;
            }
            // The repaint uses the ChartIdx set at the start, so the same page is shown.
            MTChart.Invalidate();
        }
        #endregion
        public void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // The dialog opens in the working folder remembered for this model's data group.
                // _model must be non-null, or the resulting exception is shown in the message box
                // below.
                dlg.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(_model.MD5Hash, (int)FolderItems.Data, "");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // ImportFromFile reports read errors itself. Only failures before the file is
                    // opened, such as an empty chart list, reach the catch here.
                    ImportFromFile(dlg.FileName);
                    // charttype is set to 1 on the multi-chart whether the import read every chart
                    // or stopped early.
                    mtChart.charttype = 1;
                    mtChart.Invalidate();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Import Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Replaces all charts with the ones read from a text file. The file holds a header
        /// "nCharts subtitle…". Each chart then has "nSeries …", and each series has "nPoints
        /// title…" followed by one line of x y pairs. This is the layout ExportToFile writes.
        /// </summary>
        public void ImportFromFile(string fileName)
        {
            // A missing file or a null chart list returns with no message and leaves the charts
            // unchanged.
            if (!File.Exists(fileName))
                return;
            if (mtChart.ListCharts == null)
                return;
            string line = "";
            string[] items;
            EFDCSeries series = null;
            // The first existing chart is kept as a style template before the list is cleared. A
            // chart list that is not null but empty makes this index throw before the file is
            // read.
            EFDCChart chart0 = mtChart.ListCharts[0];
            // The template's x axis is captured here so its title font can size the new subtitles
            // after the list is cleared.
            ChartAxis xAxis = chart0.PrimaryXAxis();
            try
            {
                // FileShare.ReadWrite lets the file be read while another program still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The list is cleared only after the file has opened. A file that cannot be
                    // opened leaves the current charts untouched.
                    mtChart.ListCharts.Clear();
                    // Each pass of this loop reads one header and the chart blocks under it, so a
                    // file may hold several header blocks one after another.
                    while (!sr.EndOfStream)
                    {
                        // If the file ends inside the skip loop below, the last line read is used
                        // as the header. A trailing blank line therefore reaches the split as an
                        // empty string.
                        line = sr.ReadLine().Trim();
                        // Blank lines and lines starting with a comment character are skipped only
                        // before a chart-count header, not inside a chart block.
                        while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])))
                            line = sr.ReadLine().Trim();
                        // Splitting an empty string yields one empty token, so a blank line fails
                        // the integer parse below and ends the import.
                        items = Regex.Split(line.Trim(), @"\s+");
                        int nCharts = 0;
                        // A header that is not an integer ends the import. Charts read up to that
                        // point are kept.
                        if (items.Length == 0 || !int.TryParse(items[0], out nCharts))
                            break;
                        // A header count of 0 or less reads no charts. The next line is then taken
                        // as a new header.
                        if (nCharts > 0)
                        {
                            // The words after the count are joined with no separator. A subtitle
                            // "North Bay" therefore comes back as "NorthBay".
                            if (items.Length > 1)
                            {
                                // The multi-chart subtitle is replaced only when the header has
                                // words after the count. A bare count keeps the current subtitle.
                                mtChart.SubTitle.Text = "";
                                for (int k = 1; k < items.Length; k++)
                                    mtChart.SubTitle.Text = mtChart.SubTitle.Text + items[k];
                            }
                            // Each new chart copies the template's properties and primary axes
                            // before its series are read. The per-series Set_Properties call below
                            // then restyles it again.
                            for (int ic = 0; ic < nCharts; ic++)
                            {
                                // A new EFDCChart is built for each block, so charts from the file
                                // never share series with the charts that were cleared.
                                EFDCChart chart = new EFDCChart();
                                chart.SetProperties(chart0, true);
                                chart.BottomAxis = chart0.PrimaryXAxis();
                                chart.LeftAxis = chart0.PrimaryYAxis();
                                // If the file ends before a promised block, ReadLine returns null
                                // and Trim throws. The catch below reports it, and charts already
                                // added stay in the list.
                                line = sr.ReadLine().Trim();
                                items = Regex.Split(line.Trim(), @"\s+");
                                int nSeries = 0;
                                // A malformed series-count line stops reading the charts of this
                                // header. The outer loop then treats the next line as a new
                                // header.
                                if (items.Length == 0 || !int.TryParse(items[0], out nSeries))
                                    break;
                                if (nSeries > 0)
                                {
                                    // Any series the chart took over from the template are
                                    // removed, so only series from the file are drawn.
                                    chart.Series.Clear();
                                    for (int iser = 0; iser < nSeries; iser++)
                                    {
                                        // Series and data lines are not checked for comment
                                        // characters. A comment line here fails the count parse or
                                        // is read as points.
                                        line = sr.ReadLine();
                                        items = Regex.Split(line.Trim(), @"\s+");
                                        int nPoints;
                                        // A bad point-count line ends this chart's series loop.
                                        // Series already added stay in the chart.
                                        if (items.Length == 0 || !int.TryParse(items[0], out nPoints))
                                            break;
                                        // idx walks the data line two tokens at a time, one pair
                                        // per point.
                                        int idx = 0;
                                        // The series is created with its owning chart before
                                        // points are added.
                                        series = new EFDCSeries(chart);
                                        // As with the subtitle, title words are concatenated
                                        // without spaces.
                                        if (items.Length > 1)
                                        {
                                            series.Title = "";
                                            for (int k = 1; k < items.Length; k++)
                                                series.Title = series.Title + items[k];
                                        }
                                        line = sr.ReadLine();
                                        items = Regex.Split(line.Trim(), @"\s+");
                                        // Points are taken as consecutive pairs: point ip reads
                                        // items[2·ip] and items[2·ip+1]. The check is only that
                                        // the line holds more than one token; the data line must
                                        // still carry at least 2 × nPoints values.
                                        for (int ip = 0; ip < nPoints; ip++)
                                        {
                                            // A data line with fewer than 2 × nPoints tokens makes
                                            // items[idx + 1] go past the end. The exception is
                                            // caught below and ends the import.
                                            if (items.Length > 1)
                                            {
                                                // For nPoints 2 and the data line "0.5 10 1.5 12",
                                                // ip 0 reads tokens 0 and 1 as (0.5, 10) and ip 1
                                                // reads tokens 2 and 3 as (1.5, 12).
                                                float x = Utilities.ParseFlt(items[idx], 0f, "");
                                                float y = Utilities.ParseFlt(items[idx + 1], 0f, "");
                                                series.Add(x, y);
                                            }
                                            idx += 2;
                                        }
                                        chart.Add(series);
                                        // Styling is reapplied from the template after each series
                                        // is added, so the new series also take the template's
                                        // look.
                                        chart.Set_Properties(chart0, true, false, false, true);
                                    }
                                    // The panel subtitle is taken from the first series. The font
                                    // is two points smaller than the template's x-axis title.
                                    chart.SubTitle.Text = chart.Series[0].Title;
                                    // A chart block whose every series line failed to parse has no
                                    // Series[0], so this index throws and ends the import through
                                    // the catch.
                                    chart.SubTitle.Font = new Font(xAxis.Title.Font.FontFamily, xAxis.Title.Font.Size - 2f, xAxis.Title.Font.Style);
                                    // A chart whose series count is 0 or less is read but never
                                    // added to the list.
                                    mtChart.ListCharts.Add(chart);
                                }
                            }
                        }
                    }
                }
                // Imported data has its own range, so every axis is switched back to automatic
                // scaling and ticks. SetAxisOptions then fits the axes to the series.
                foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    ch.RightAxis.AutoScale = true;
                    ch.RightAxis.AutoMajor = true;
                    ch.RightAxis.AutoMinor = true;

                    ch.LeftAxis.AutoScale = true;
                    ch.LeftAxis.AutoMajor = true;
                    ch.LeftAxis.AutoMinor = true;

                    ch.TopAxis.AutoScale = true;
                    ch.TopAxis.AutoMajor = true;
                    ch.TopAxis.AutoMinor = true;

                    ch.BottomAxis.AutoScale = true;
                    ch.BottomAxis.AutoMajor = true;
                    ch.BottomAxis.AutoMinor = true;
                    // Runs after every axis of this chart is back on automatic scaling, so the
                    // ranges come from the visible imported series alone.
                    SetAxisOptions(ch);
                }
            }
            catch (Exception ex)
            {
                // Read errors are reported here rather than thrown. Charts added before the
                // failure remain in the list.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        /// <summary>
        /// Writes the text layout read by ImportFromFile. Each data line ends with a trailing space
        /// before the line break.
        /// </summary>
        public void ExportToFile(string strFileName)
        {
            // A null chart list returns before the writer is created, so no file is made or
            // emptied.
            if (mtChart.ListCharts == null)
                return;
            // The StreamWriter constructor that takes a path replaces any existing file of that
            // name.
            using (StreamWriter sw = new StreamWriter(strFileName))
            {
                // The header count is the total number of charts, including type-4 charts whose
                // blocks are not written below.
                sw.WriteLine("{0} {1}", mtChart.ListCharts.Count, mtChart.SubTitle.Text);
                foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    // Charts of type 4 take their extent from cruise cells, not series points, so
                    // no point block is written for them.
                    if (ch.ChartType != 4)
                    {
                        // For example, a chart with one series of three points and subtitle "S1"
                        // writes "1 S1", then "3 Temp", then "0 1 2 3 4 5 " as its data line.
                        sw.WriteLine("{0} {1}", ch.Series.Count, ch.SubTitle.Text);
                        foreach (EFDCSeries s in ch.Series)
                        {
                            sw.WriteLine("{0} {1}", s.Points.Count, s.Title);
                            foreach (DataPoint p in s.Points)
                                sw.Write("{0} {1} ", p.X, p.Y);
                            sw.WriteLine();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the chart options dialog. Only on OK are axis ranges refitted for every chart.
        /// </summary>
        public void btnSetting_Click(object sender, EventArgs e)
        {
            // The dialog is given the live multi-chart, so its changes act on the charts on
            // screen.
            frmChartOptions dlg = new frmChartOptions(mtChart);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK && mtChart.ListCharts != null)
            {
                // Each chart is refitted with SetAxisOptions, which changes only the axes left on
                // automatic scaling.
                for (int i = 0; i < mtChart.ListCharts.Count; i++)
                    SetAxisOptions(mtChart.ListCharts[i]);
                mtChart.Invalidate();
            }
            // The current settings are copied back into the active group's stored MultiChart
            // whether or not the dialog was confirmed.
            if (mtChart.ListCharts != null)
                CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
        }
        /// <summary>
        /// Disposes the designer container and then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the designer layout. The menu strip, status strip and a tool strip container hold
        /// the chart; pic and pbLegend are hidden picture boxes above it, and the chart starts as a
        /// 2 × 4 grid of 800 × 400 pixels. Several menu items reuse toolbar handlers, such as
        /// Details → btnData_Click, Export → btnExport_Click and Settings → btnSetting_Click, with
        /// template load and save going through the underscore wrappers. KeyPreview makes the form
        /// see key presses before its controls, and the chart's Load event runs setView.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlotCalibVP));
            this.mmEEChart = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.showGraphicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuChart = new System.Windows.Forms.ToolStripMenuItem();
            this.chartDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuView = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomExtentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ssEEChart = new System.Windows.Forms.StatusStrip();
            this.ssMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsEEChart = new System.Windows.Forms.ToolStripContainer();
            this.pic = new System.Windows.Forms.PictureBox();
            this.pbLegend = new System.Windows.Forms.PictureBox();
            this.mtChart = new EVRALIX.EE.MultiChart();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAllLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnGraphics = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.btnData = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.btnComments = new System.Windows.Forms.ToolStripButton();
            this.btnMarker = new System.Windows.Forms.ToolStripButton();
            this.btnShowGrid = new System.Windows.Forms.ToolStripButton();
            this.btnSetting = new System.Windows.Forms.ToolStripButton();
            this.btnApplyStyle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLeft = new System.Windows.Forms.ToolStripButton();
            this.btnDown = new System.Windows.Forms.ToolStripButton();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.btnRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnZoomExtents = new System.Windows.Forms.ToolStripButton();
            this.btnZoom2 = new System.Windows.Forms.ToolStripButton();
            this.btnZoomWin = new System.Windows.Forms.ToolStripButton();
            this.btnPan = new System.Windows.Forms.ToolStripButton();
            this.btnDataView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrev2 = new System.Windows.Forms.ToolStripButton();
            this.btnNext2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrevStation = new System.Windows.Forms.ToolStripButton();
            this.btnNextStation = new System.Windows.Forms.ToolStripButton();
            this.btnLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.txtCurPage = new System.Windows.Forms.ToolStripTextBox();
            this.stationLabel = new System.Windows.Forms.ToolStripLabel();
            this.txtCurStation = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mmEEChart.SuspendLayout();
            this.ssEEChart.SuspendLayout();
            this.tsEEChart.ContentPanel.SuspendLayout();
            this.tsEEChart.TopToolStripPanel.SuspendLayout();
            this.tsEEChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLegend)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mmEEChart
            // 
            this.mmEEChart.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mmEEChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuFile,
            this.toolStripMenuChart,
            this.toolStripMenuView});
            this.mmEEChart.Location = new System.Drawing.Point(0, 0);
            this.mmEEChart.Name = "mmEEChart";
            this.mmEEChart.Size = new System.Drawing.Size(1049, 24);
            this.mmEEChart.TabIndex = 0;
            this.mmEEChart.Text = "menuStrip1";
            // 
            // toolStripMenuFile
            // 
            this.toolStripMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileOpenToolStripMenuItem,
            this.fileSaveToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.toolStripSeparator1,
            this.fromFileToolStripMenuItem,
            this.toFileToolStripMenuItem,
            this.toolStripSeparator9,
            this.showGraphicToolStripMenuItem,
            this.toolStripSeparator10,
            this.closeToolStripMenuItem});
            this.toolStripMenuFile.Name = "toolStripMenuFile";
            this.toolStripMenuFile.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuFile.Text = "File";
            // 
            // fileOpenToolStripMenuItem
            // 
            this.fileOpenToolStripMenuItem.Name = "fileOpenToolStripMenuItem";
            this.fileOpenToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.fileOpenToolStripMenuItem.Text = "Open...";
            this.fileOpenToolStripMenuItem.Visible = false;
            // 
            // fileSaveToolStripMenuItem
            // 
            this.fileSaveToolStripMenuItem.Name = "fileSaveToolStripMenuItem";
            this.fileSaveToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.fileSaveToolStripMenuItem.Text = "Save...";
            this.fileSaveToolStripMenuItem.Visible = false;
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            this.layoutToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.layoutToolStripMenuItem.Text = "Layout...";
            this.layoutToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // fromFileToolStripMenuItem
            // 
            this.fromFileToolStripMenuItem.Name = "fromFileToolStripMenuItem";
            this.fromFileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.fromFileToolStripMenuItem.Text = "From File ...";
            this.fromFileToolStripMenuItem.Visible = false;
            // 
            // toFileToolStripMenuItem
            // 
            this.toFileToolStripMenuItem.Name = "toFileToolStripMenuItem";
            this.toFileToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.toFileToolStripMenuItem.Text = "To File ...";
            this.toFileToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(154, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // showGraphicToolStripMenuItem
            // 
            this.showGraphicToolStripMenuItem.Name = "showGraphicToolStripMenuItem";
            this.showGraphicToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.showGraphicToolStripMenuItem.Text = "Export Graphics...";
            this.showGraphicToolStripMenuItem.Click += new System.EventHandler(this.showGraphicToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(154, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripMenuChart
            // 
            this.toolStripMenuChart.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartDetailsToolStripMenuItem,
            this.toolStripSeparator4,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.toolStripMenuChart.Name = "toolStripMenuChart";
            this.toolStripMenuChart.Size = new System.Drawing.Size(43, 20);
            this.toolStripMenuChart.Text = "Chart";
            // 
            // chartDetailsToolStripMenuItem
            // 
            this.chartDetailsToolStripMenuItem.Name = "chartDetailsToolStripMenuItem";
            this.chartDetailsToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.chartDetailsToolStripMenuItem.Text = "Details ...";
            this.chartDetailsToolStripMenuItem.Click += new System.EventHandler(this.btnData_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(128, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.importToolStripMenuItem.Text = "Import...";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.exportToolStripMenuItem.Text = "Export...";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStripMenuView
            // 
            this.toolStripMenuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomExtentsToolStripMenuItem,
            this.toolStripSeparator3,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparator6,
            this.saveLayoutToolStripMenuItem,
            this.saveTemplateToolStripMenuItem,
            this.loadTemplateToolStripMenuItem,
            this.toolStripSeparator7,
            this.settingsToolStripMenuItem});
            this.toolStripMenuView.Name = "toolStripMenuView";
            this.toolStripMenuView.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuView.Text = "View";
            // 
            // zoomExtentsToolStripMenuItem
            // 
            this.zoomExtentsToolStripMenuItem.Name = "zoomExtentsToolStripMenuItem";
            this.zoomExtentsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomExtentsToolStripMenuItem.Text = "Zoom Extents";
            this.zoomExtentsToolStripMenuItem.Click += new System.EventHandler(this.btnZoomExtents_Click_);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.btnZoomIn_Click_);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.btnZoomOut_Click_);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(191, 6);
            // 
            // saveLayoutToolStripMenuItem
            // 
            this.saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            this.saveLayoutToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.saveLayoutToolStripMenuItem.Text = "Save Layout";
            this.saveLayoutToolStripMenuItem.Visible = false;
            this.saveLayoutToolStripMenuItem.Click += new System.EventHandler(this.btnSaveAllLayout_Click);
            // 
            // saveTemplateToolStripMenuItem
            // 
            this.saveTemplateToolStripMenuItem.Name = "saveTemplateToolStripMenuItem";
            this.saveTemplateToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.saveTemplateToolStripMenuItem.Text = "Save Template";
            this.saveTemplateToolStripMenuItem.Click += new System.EventHandler(this.btnSave_Click_);
            // 
            // loadTemplateToolStripMenuItem
            // 
            this.loadTemplateToolStripMenuItem.Name = "loadTemplateToolStripMenuItem";
            this.loadTemplateToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.loadTemplateToolStripMenuItem.Text = "Load Template";
            this.loadTemplateToolStripMenuItem.Click += new System.EventHandler(this.btnOpen_Click_);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(191, 6);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // ssEEChart
            // 
            this.ssEEChart.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssEEChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssMessage,
            this.ssTime,
            this.ssProgressBar});
            this.ssEEChart.Location = new System.Drawing.Point(0, 544);
            this.ssEEChart.Name = "ssEEChart";
            this.ssEEChart.Size = new System.Drawing.Size(1049, 22);
            this.ssEEChart.TabIndex = 1;
            this.ssEEChart.Text = "statusStrip1";
            // 
            // ssMessage
            // 
            this.ssMessage.Name = "ssMessage";
            this.ssMessage.Size = new System.Drawing.Size(10, 17);
            this.ssMessage.Text = "_";
            // 
            // ssTime
            // 
            this.ssTime.AutoSize = false;
            this.ssTime.Name = "ssTime";
            this.ssTime.Size = new System.Drawing.Size(240, 19);
            this.ssTime.Text = "_";
            this.ssTime.Visible = false;
            // 
            // ssProgressBar
            // 
            this.ssProgressBar.Name = "ssProgressBar";
            this.ssProgressBar.Size = new System.Drawing.Size(180, 18);
            this.ssProgressBar.Visible = false;
            // 
            // tsEEChart
            // 
            // 
            // tsEEChart.ContentPanel
            // 
            this.tsEEChart.ContentPanel.Controls.Add(this.pic);
            this.tsEEChart.ContentPanel.Controls.Add(this.pbLegend);
            this.tsEEChart.ContentPanel.Controls.Add(this.mtChart);
            this.tsEEChart.ContentPanel.Size = new System.Drawing.Size(1049, 493);
            this.tsEEChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsEEChart.Location = new System.Drawing.Point(0, 24);
            this.tsEEChart.Name = "tsEEChart";
            this.tsEEChart.Size = new System.Drawing.Size(1049, 520);
            this.tsEEChart.TabIndex = 2;
            this.tsEEChart.Text = "toolStripContainer1";
            // 
            // tsEEChart.TopToolStripPanel
            // 
            this.tsEEChart.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // pic
            // 
            this.pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic.Location = new System.Drawing.Point(228, 184);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(68, 38);
            this.pic.TabIndex = 15;
            this.pic.TabStop = false;
            this.pic.Visible = false;
            // 
            // pbLegend
            // 
            this.pbLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLegend.Location = new System.Drawing.Point(449, 137);
            this.pbLegend.Name = "pbLegend";
            this.pbLegend.Size = new System.Drawing.Size(156, 50);
            this.pbLegend.TabIndex = 14;
            this.pbLegend.TabStop = false;
            this.pbLegend.Visible = false;
            this.pbLegend.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbLegendMouseMoveEvent);
            this.pbLegend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLegendMouseUpEvent);
            // 
            // mtChart
            // 
            this.mtChart.BackgroundColor = System.Drawing.Color.White;
            this.mtChart.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("mtChart.Bitmap")));
            this.mtChart.BottomAxisQuantity = null;
            this.mtChart.ChartIdx = 0;
            this.mtChart.cHeight = 400;
            this.mtChart.Contour = null;
            this.mtChart.cWidth = 800;
            this.mtChart.DateBase = new System.DateTime(0);
            this.mtChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtChart.LeftAxisQuantity = null;
            this.mtChart.Location = new System.Drawing.Point(0, 0);
            this.mtChart.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.mtChart.Name = "mtChart";
            this.mtChart.nCols = 4;
            this.mtChart.nRows = 2;
            this.mtChart.PaddingBottom = 4F;
            this.mtChart.PaddingLeft = 4F;
            this.mtChart.PaddingRight = 4F;
            this.mtChart.PaddingTop = 4F;
            this.mtChart.RightAxisQuantity = null;
            this.mtChart.Size = new System.Drawing.Size(1049, 493);
            this.mtChart.TabIndex = 13;
            this.mtChart.TitleGap = 4F;
            this.mtChart.TitlePadding = 0F;
            this.mtChart.TopAxisQuantity = null;
            this.mtChart.Load += new System.EventHandler(this.setView);
            this.mtChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mtChartMouseDownEvent);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnSaveAllLayout,
            this.toolStripSeparator12,
            this.btnClose,
            this.btnGraphics,
            this.toolStripSeparator13,
            this.btnData,
            this.btnImport,
            this.btnExport,
            this.toolStripSeparator16,
            this.btnComments,
            this.btnMarker,
            this.btnShowGrid,
            this.btnSetting,
            this.btnApplyStyle,
            this.toolStripSeparator29,
            this.btnLeft,
            this.btnDown,
            this.btnUp,
            this.btnRight,
            this.toolStripSeparator17,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnZoomExtents,
            this.btnZoom2,
            this.btnZoomWin,
            this.btnPan,
            this.btnDataView,
            this.toolStripSeparator18,
            this.btnPrev2,
            this.btnNext2,
            this.toolStripSeparator25,
            this.btnPrevStation,
            this.btnNextStation,
            this.btnLayout,
            this.toolStripSeparator32,
            this.txtCurPage,
            this.stationLabel,
            this.txtCurStation,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(554, 27);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(24, 24);
            this.btnOpen.Text = "Open Template";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(24, 24);
            this.btnSave.Text = "Save Template";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAllLayout
            // 
            this.btnSaveAllLayout.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveAllLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveAllLayout.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAllLayout.Image")));
            this.btnSaveAllLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAllLayout.Name = "btnSaveAllLayout";
            this.btnSaveAllLayout.Size = new System.Drawing.Size(24, 24);
            this.btnSaveAllLayout.Text = "Save Layout";
            this.btnSaveAllLayout.Visible = false;
            this.btnSaveAllLayout.Click += new System.EventHandler(this.btnSaveAllLayout_Click_);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 27);
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(24, 24);
            this.btnClose.Text = "Close";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnCloseEEChart_Click);
            // 
            // btnGraphics
            // 
            this.btnGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGraphics.Image = ((System.Drawing.Image)(resources.GetObject("btnGraphics.Image")));
            this.btnGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGraphics.Name = "btnGraphics";
            this.btnGraphics.Size = new System.Drawing.Size(24, 24);
            this.btnGraphics.Text = "Export Graphics";
            this.btnGraphics.Click += new System.EventHandler(this.btnGraphics_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 27);
            // 
            // btnData
            // 
            this.btnData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnData.Image = ((System.Drawing.Image)(resources.GetObject("btnData.Image")));
            this.btnData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnData.Name = "btnData";
            this.btnData.Size = new System.Drawing.Size(24, 24);
            this.btnData.Text = "Series Data";
            this.btnData.Click += new System.EventHandler(this.btnData_Click);
            // 
            // btnImport
            // 
            this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(24, 24);
            this.btnImport.Text = "Import Data";
            this.btnImport.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // btnExport
            // 
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(24, 24);
            this.btnExport.Text = "Export Data";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 27);
            // 
            // btnComments
            // 
            this.btnComments.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnComments.Image = ((System.Drawing.Image)(resources.GetObject("btnComments.Image")));
            this.btnComments.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnComments.Name = "btnComments";
            this.btnComments.Size = new System.Drawing.Size(24, 24);
            this.btnComments.Text = "Comments";
            this.btnComments.Visible = false;
            this.btnComments.Click += new System.EventHandler(this.btnComments_Click);
            // 
            // btnMarker
            // 
            this.btnMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMarker.Image = ((System.Drawing.Image)(resources.GetObject("btnMarker.Image")));
            this.btnMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMarker.Name = "btnMarker";
            this.btnMarker.Size = new System.Drawing.Size(24, 24);
            this.btnMarker.Text = "Marker";
            this.btnMarker.Visible = false;
            this.btnMarker.Click += new System.EventHandler(this.btnMarker_Click);
            // 
            // btnShowGrid
            // 
            this.btnShowGrid.CheckOnClick = true;
            this.btnShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnShowGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnShowGrid.Image")));
            this.btnShowGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowGrid.Name = "btnShowGrid";
            this.btnShowGrid.Size = new System.Drawing.Size(24, 24);
            this.btnShowGrid.Text = "Show grid";
            this.btnShowGrid.Click += new System.EventHandler(this.btnShowGrid_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetting.Image")));
            this.btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(24, 24);
            this.btnSetting.Text = "Settings...";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnApplyStyle
            // 
            this.btnApplyStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnApplyStyle.Image = ((System.Drawing.Image)(resources.GetObject("btnApplyStyle.Image")));
            this.btnApplyStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApplyStyle.Name = "btnApplyStyle";
            this.btnApplyStyle.Size = new System.Drawing.Size(24, 24);
            this.btnApplyStyle.Text = "Layout and Styles Settings";
            this.btnApplyStyle.ToolTipText = "Layout and Styles Settings";
            this.btnApplyStyle.Click += new System.EventHandler(this.btnApplyStyle_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(6, 27);
            // 
            // btnLeft
            // 
            this.btnLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnLeft.Image")));
            this.btnLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(24, 24);
            this.btnLeft.Text = "Move Left";
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 24);
            this.btnDown.Text = "Move Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 24);
            this.btnUp.Text = "Move Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRight
            // 
            this.btnRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRight.Image = ((System.Drawing.Image)(resources.GetObject("btnRight.Image")));
            this.btnRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(24, 24);
            this.btnRight.Text = "Move Right";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 27);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomIn.Image")));
            this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(24, 24);
            this.btnZoomIn.Text = "Zoom In";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
            this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(24, 24);
            this.btnZoomOut.Text = "Zoom Out";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomExtents
            // 
            this.btnZoomExtents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomExtents.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomExtents.Image")));
            this.btnZoomExtents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomExtents.Name = "btnZoomExtents";
            this.btnZoomExtents.Size = new System.Drawing.Size(24, 24);
            this.btnZoomExtents.Text = "Extents";
            this.btnZoomExtents.Click += new System.EventHandler(this.btnZoomExtents_Click);
            // 
            // btnZoom2
            // 
            this.btnZoom2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoom2.Image = ((System.Drawing.Image)(resources.GetObject("btnZoom2.Image")));
            this.btnZoom2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoom2.Name = "btnZoom2";
            this.btnZoom2.Size = new System.Drawing.Size(24, 24);
            this.btnZoom2.Tag = "Zoom";
            this.btnZoom2.Text = "Zoom Mode";
            this.btnZoom2.ToolTipText = "Zoom Mode";
            this.btnZoom2.Visible = false;
            this.btnZoom2.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnZoomWin
            // 
            this.btnZoomWin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomWin.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomWin.Image")));
            this.btnZoomWin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomWin.Name = "btnZoomWin";
            this.btnZoomWin.Size = new System.Drawing.Size(24, 24);
            this.btnZoomWin.Tag = "Window";
            this.btnZoomWin.Text = "Window";
            this.btnZoomWin.Visible = false;
            this.btnZoomWin.Click += new System.EventHandler(this.btnZoomWin_Click);
            // 
            // btnPan
            // 
            this.btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPan.Image = ((System.Drawing.Image)(resources.GetObject("btnPan.Image")));
            this.btnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPan.Name = "btnPan";
            this.btnPan.Size = new System.Drawing.Size(24, 24);
            this.btnPan.Tag = "Pan";
            this.btnPan.Text = "Pan";
            this.btnPan.Visible = false;
            this.btnPan.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // btnDataView
            // 
            this.btnDataView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDataView.Image = ((System.Drawing.Image)(resources.GetObject("btnDataView.Image")));
            this.btnDataView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDataView.Name = "btnDataView";
            this.btnDataView.Size = new System.Drawing.Size(24, 24);
            this.btnDataView.Text = "Data View";
            this.btnDataView.Visible = false;
            this.btnDataView.Click += new System.EventHandler(this.btnDataView_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPrev2
            // 
            this.btnPrev2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrev2.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev2.Image")));
            this.btnPrev2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrev2.Name = "btnPrev2";
            this.btnPrev2.Size = new System.Drawing.Size(24, 24);
            this.btnPrev2.Text = "Previous Series";
            this.btnPrev2.Click += new System.EventHandler(this.btnPreviousSeries_Click);
            // 
            // btnNext2
            // 
            this.btnNext2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext2.Image = ((System.Drawing.Image)(resources.GetObject("btnNext2.Image")));
            this.btnNext2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Size = new System.Drawing.Size(24, 24);
            this.btnNext2.Text = "Next series";
            this.btnNext2.Click += new System.EventHandler(this.btnNextSeries_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPrevStation
            // 
            this.btnPrevStation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevStation.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevStation.Image")));
            this.btnPrevStation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevStation.Name = "btnPrevStation";
            this.btnPrevStation.Size = new System.Drawing.Size(24, 24);
            this.btnPrevStation.Text = "Previous Station";
            this.btnPrevStation.Visible = false;
            this.btnPrevStation.Click += new System.EventHandler(this.btnPreviousStation_Click);
            // 
            // btnNextStation
            // 
            this.btnNextStation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextStation.Image = ((System.Drawing.Image)(resources.GetObject("btnNextStation.Image")));
            this.btnNextStation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextStation.Name = "btnNextStation";
            this.btnNextStation.Size = new System.Drawing.Size(24, 24);
            this.btnNextStation.Text = "Next Station";
            this.btnNextStation.Visible = false;
            this.btnNextStation.Click += new System.EventHandler(this.btnNextStation_Click);
            // 
            // btnLayout
            // 
            this.btnLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLayout.Image = ((System.Drawing.Image)(resources.GetObject("btnLayout.Image")));
            this.btnLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new System.Drawing.Size(24, 24);
            this.btnLayout.Text = "Set Layout...";
            this.btnLayout.Click += new System.EventHandler(this.btnLayout_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(6, 27);
            // 
            // txtCurPage
            // 
            this.txtCurPage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtCurPage.Name = "txtCurPage";
            this.txtCurPage.Size = new System.Drawing.Size(30, 27);
            this.txtCurPage.Text = "0";
            this.txtCurPage.ToolTipText = "Current page";
            this.txtCurPage.Leave += new System.EventHandler(this.txtCurPage_Leave);
            this.txtCurPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurPage_KeyDown);
            // 
            // stationLabel
            // 
            this.stationLabel.Name = "stationLabel";
            this.stationLabel.Size = new System.Drawing.Size(28, 24);
            this.stationLabel.Text = ":/: ";
            this.stationLabel.Visible = false;
            // 
            // txtCurStation
            // 
            this.txtCurStation.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtCurStation.Name = "txtCurStation";
            this.txtCurStation.Size = new System.Drawing.Size(30, 27);
            this.txtCurStation.Text = "0";
            this.txtCurStation.ToolTipText = "Current series";
            this.txtCurStation.Visible = false;
            this.txtCurStation.Leave += new System.EventHandler(this.txtCurStation_Leave);
            this.txtCurStation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurStation_KeyDown);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // frmPlotCalibVP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 566);
            this.Controls.Add(this.tsEEChart);
            this.Controls.Add(this.ssEEChart);
            this.Controls.Add(this.mmEEChart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mmEEChart;
            this.Name = "frmPlotCalibVP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Model Output Simulation Plot Time Series";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_PlotTimeSeries_FormClosed);
            this.Load += new System.EventHandler(this.frm_PlotTimeSeries_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_PlotTimeSeries_VP_KeyDown);
            this.mmEEChart.ResumeLayout(false);
            this.mmEEChart.PerformLayout();
            this.ssEEChart.ResumeLayout(false);
            this.ssEEChart.PerformLayout();
            this.tsEEChart.ContentPanel.ResumeLayout(false);
            this.tsEEChart.TopToolStripPanel.ResumeLayout(false);
            this.tsEEChart.TopToolStripPanel.PerformLayout();
            this.tsEEChart.ResumeLayout(false);
            this.tsEEChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLegend)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Drags the legend box by the mouse offset since the last press, then moves the chart
        /// legend to match. m_prev is set only in the chart's mouse-down handler.
        /// </summary>
        private void pbLegendMouseMoveEvent(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && MouseDown)
            {
                // The box moves by the offset between the press point and the pointer. With
                // m_prev.X 100 and e.X 110, X − (100 − 110) moves it 10 pixels right.
                pbLegend.Location = new Point(pbLegend.Location.X - ((int)m_prev.X - e.X), pbLegend.Location.Y - ((int)m_prev.Y - e.Y));
                // Location, Left and Top are all set from the box so the chart legend and the drag
                // box stay at the same place.
                mtChart.Legend.Location = pbLegend.Location;
                mtChart.Legend.Left = pbLegend.Left;
                mtChart.Legend.Top = pbLegend.Top;
                // The anchor is recomputed after Left and Top change so the legend keeps its new
                // place on the next redraw.
                mtChart.Legend.LocateAnchor();
            }
        }
        /// <summary>
        /// Arrow keys are reported as handled here, so the tool strip and focused controls do not
        /// use them to move focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the bare arrow keys match here. keyData includes modifier bits, so Shift or
            // Ctrl with an arrow falls through to the base handler.
            if (keyData == Keys.Left) { return true; }
            if (keyData == Keys.Right) { return true; }
            if (keyData == Keys.Up) { return true; }
            if (keyData == Keys.Down) { return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Shifts the view of every chart by the same step, so all panels stay aligned.
        /// </summary>
        public void MoveLeft()
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.MoveLeft(ch);
            mtChart.Invalidate();
        }
        private void btnLeft_Click(object sender, EventArgs e)
        {
            MoveLeft();
        }
        /// <summary>
        /// Same pattern as MoveLeft: one shared step per chart, then a single repaint.
        /// </summary>
        public void MoveDown()
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.MoveDown(ch);
            mtChart.Invalidate();
        }
        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveDown();
        }
        /// <summary>
        /// Same pattern as MoveLeft, moving every chart's view upward.
        /// </summary>
        public void MoveUp()
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.MoveUp(ch);
            mtChart.Invalidate();
        }
        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveUp();
        }
        /// <summary>
        /// Same pattern as MoveLeft, moving every chart's view to the right.
        /// </summary>
        public void MoveRight()
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.MoveRight(ch);
            mtChart.Invalidate();
        }
        private void btnRight_Click(object sender, EventArgs e)
        {
            MoveRight();
        }
        /// <summary>
        /// Zoom is applied to all charts, not only the visible page, so every panel keeps the same
        /// scale when paging.
        /// </summary>
        public void btnZoomIn_Click(object sender, EventArgs e)
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.ZoomIn(ch);
            mtChart.Invalidate();
        }
        /// <summary>
        /// Mirrors btnZoomIn_Click. Every chart is zoomed out by the static helper, then one
        /// repaint follows.
        /// </summary>
        public void btnZoomOut_Click(object sender, EventArgs e)
        {
            foreach (EFDCChart ch in mtChart.ListCharts)
                frmPlotEEChart.ZoomOut(ch);
            mtChart.Invalidate();
        }
        /// <summary>
        /// The menu items use these private wrappers, which forward to the public handlers so both
        /// paths behave the same.
        /// </summary>
        private void btnZoomIn_Click_(object sender, EventArgs e)
        {
            btnZoomIn_Click(sender, e);
        }
        private void btnZoomOut_Click_(object sender, EventArgs e)
        {
            btnZoomOut_Click(sender, e);
        }
        private void btnZoomExtents_Click_(object sender, EventArgs e)
        {
            btnZoomExtents_Click(sender, e);
        }

        /// <summary>
        /// The image format follows the chosen file extension. A cancelled dialog saves nothing.
        /// </summary>
        public void btnGraphics_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The filter order decides which format the dialog offers first. The saved format
                // is taken from the extension, not from the filter index.
                dlg.Filter = "All Supported Files|*.emf;*.gif;*.png;*.jpg;*.tif;*.bmp|Enhanced Metafiles(*.emf)|*.emf|GIF(*.gif)|*.gif|PNG(*.png)|*.png|JPEG(*.jpg)|*.jpg|TIFF(*.tif)|*.tif|Bitmaps(*.bmp)|*.bmp";
                dlg.Title = "Save as Image";
                // The suggested name comes from the last exported file, because mtChart.FileName
                // is updated after each export below.
                dlg.FileName = Path.GetFileNameWithoutExtension(mtChart.FileName);
                dlg.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "Graphics");
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // An empty name after OK skips the export and leaves the remembered folder
                // unchanged.
                if (dlg.FileName != "")
                {
                    // The chosen folder becomes the working folder, and the chart remembers the
                    // full path for the next export.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    mtChart.FileName = dlg.FileName;
                    ExportGraphic(mtChart.FileName, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export Graphics", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws the whole multi-chart and its visible comments into an image file. The format
        /// comes from the extension, and a missing extension is treated as EMF.
        /// </summary>
        public void ExportGraphic(string filename, bool showerr, bool isBitmap = false)
        {
            try
            {
                // The extension is lowercased, so "PLOT.PNG" is saved as PNG. An extension outside
                // the handled list draws the chart but writes no file and shows no error.
                string sExt = Path.GetExtension(filename).ToLower();
                MemoryStream ms = null;
                // A screen device context is needed only as the reference device for the metafile.
                // It is released right after the metafile is created.
                Graphics tmp = mtChart.CreateGraphics();
                IntPtr ipHdc = tmp.GetHdc();

                // Every format records its metafile into memory and writes the file from the
                // bitmap or the metafile handle below.
                ms = new MemoryStream();

                // The metafile is recorded into memory against the screen device. Only the EMF
                // path later copies it to disk.
                Metafile MyMetaFile = new Metafile(ms, ipHdc);
                if (sExt == "")
                    sExt = ".emf";

                tmp.ReleaseHdc(ipHdc);
                tmp.Dispose();

                // The image is exactly the size of the chart control in pixels, so an export of a
                // 1049 × 493 control gives a 1049 × 493 bitmap.
                int w = mtChart.Size.Width;
                int h = mtChart.Size.Height;
                Bitmap BMP = new Bitmap(w, h);
                // EMF drawing goes into the metafile, while other formats draw into the bitmap.
                if (sExt != ".emf")
                    tmp = Graphics.FromImage(BMP);
                else
                    tmp = Graphics.FromImage(MyMetaFile);

                // High-quality smoothing, interpolation, pixel offset and compositing apply to
                // both the bitmap and the metafile drawing.
                tmp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                tmp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                tmp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                tmp.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // For example, a metafile header DPI of 120 on a 96-DPI device gives a scale of
                // 1.25 on each axis.
                MetafileHeader mh = MyMetaFile.GetMetafileHeader();
                // For EMF, drawing is scaled by the ratio of the metafile DPI to the device DPI so
                // the chart keeps its on-screen size.
                if (sExt == ".emf")
                    tmp.ScaleTransform(mh.DpiX / tmp.DpiX, mh.DpiY / tmp.DpiY);
                else
                    tmp.ScaleTransform(1.0F, 1.0F);

                tmp.PageUnit = GraphicsUnit.Pixel;
                // Depth comparisons exported as bitmaps get a 30-pixel wider clip so content drawn
                // past the chart's right edge is kept.
                if (isBitmap && Calitype == ComparisonType.CRP)
                    tmp.SetClip(new RectangleF(0.0F, 0.0F, w + 30, h));
                else
                    tmp.SetClip(new RectangleF(0.0F, 0.0F, w, h));
                // The background is cleared to white before drawing, so PNG, TIFF and BMP outputs
                // are opaque inside the clip.
                tmp.Clear(Color.White);

                RectangleF rect = new RectangleF(0.0F, 0.0F, w, h);
                // isBitmap is passed on to the chart, so the chart may draw differently for raster
                // output.
                mtChart.Draw(tmp, rect, isBitmap);

                // The clip is reset to the chart rectangle before comments are drawn, so a comment
                // cannot spill past the image.
                tmp.ResetClip();
                Region mr = new Region(rect);                
                tmp.Clip = mr;                    
                // Only comments marked Visible are drawn, all into the same full-chart rectangle.
                foreach (Comments com in mtChart.Comments)
                {
                    if (com.Visible)
                        com.Draw(tmp, rect);
                }
                // Disposing the Graphics finishes the metafile recording. The metafile handle
                // cannot be taken while it is still open for drawing.
                tmp.Dispose();

                if (sExt == "")
                    sExt = ".emf";

                if (sExt == ".emf")
                {
                    // After this call the Metafile object can no longer be used. The handle is
                    // copied to the file and then freed.
                    IntPtr _enhmetafile = MyMetaFile.GetHenhmetafile(); // invalidates mf
                    // The enhanced metafile handle is copied to the target path and then deleted,
                    // so the handle does not outlive this call.
                    MetaFileImage.CopyEnhMetaFile(_enhmetafile, filename);
                    MetaFileImage.DeleteEnhMetaFile(_enhmetafile);
                }
                if (sExt == ".png")
                {
                    BMP.Save(filename, ImageFormat.Png);
                }
                // JPEG and GIF are drawn onto a white background first, so transparent pixels of
                // the bitmap do not become black or a palette colour.
                if (sExt == ".jpg" || sExt == ".gif")
                {
                    using (Bitmap tempbitmap = new Bitmap(w, h)) {
                        // The white backing bitmap takes the same resolution as the drawn bitmap,
                        // so the saved file carries the same DPI.
                        tempbitmap.SetResolution(BMP.HorizontalResolution, BMP.VerticalResolution);
                        using (Graphics temp = Graphics.FromImage(tempbitmap)) {
                            temp.Clear(Color.White);
                            temp.DrawImageUnscaled(BMP, 0, 0);
                        }
                        if (sExt == ".jpg")
                            tempbitmap.Save(filename, ImageFormat.Jpeg);
                        else
                            tempbitmap.Save(filename, ImageFormat.Gif);
                    }
                }
                // TIFF and BMP are saved straight from the drawn bitmap without a white backing.
                if (sExt == ".tif")
                    BMP.Save(filename, ImageFormat.Tiff);
                if (sExt == ".bmp")
                    BMP.Save(filename, ImageFormat.Bmp);
                // The region, bitmap, metafile and memory stream are released only on the success
                // path.
                mr.Dispose();
                BMP.Dispose();
                MyMetaFile.Dispose();
                ms.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are shown only when asked. With showerr false, a failed export is silent.
                if (showerr)
                    MessageBox.Show(ex.Message);
            }
            mtChart.Invalidate();
            // The legend position is reset to the origin after every export, successful or not.
            mtChart.Legend.Location = new Point(0, 0);
        }

        /// <summary>
        /// Moves forward one page: the first chart index grows by rows × columns. With 8 per page,
        /// index 8 becomes 16.
        /// </summary>
        public void btnNextSeries_Click(object sender, EventArgs e)
        {
            int extra = 0;
            // The index moves one full page forward before any check. For example, with 8 per page
            // it goes from 8 to 16.
            iEEChartCrnt += mtChart.nRows * mtChart.nCols;
            // The date base is refreshed from the model before the null check, so it updates even
            // when there are no charts.
            mtChart.DateBase = _model.Timing.DateBase;
            if (mtChart.ListCharts == null)
                return;
            // With 17 charts at 8 per page, extra is 1 and npages is 2, so maxpages is 3.
            extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            // Past the last chart, the user chooses between wrapping to page 1 and staying on the
            // last page. With 17 charts at 8 per page and No chosen, the index becomes 2 × 8 = 16.
            // With 16 charts (remainder 0) it becomes (2 − 1) × 8 = 8.
            if (iEEChartCrnt >= mtChart.ListCharts.Count)
            {
                // Yes wraps to the first chart. No moves to the start of the last page.
                if (MessageBox.Show("Do you want to start from the beginning?", "Next series", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    iEEChartCrnt = 0;
                else
                    if (extra == 0)
                        iEEChartCrnt = (npages - 1) * mtChart.nRows * mtChart.nCols;
                    else
                        iEEChartCrnt = npages * mtChart.nRows * mtChart.nCols;
            }
            // ChartIdx tells the multi-chart which chart starts the page to draw.
            mtChart.ChartIdx = iEEChartCrnt;
            MTChart.Invalidate();
            this.Text = ToString();
            // Next stays enabled only while the current page is before the last one, compared as
            // 0-based page numbers.
            btnNext2.Enabled = ((iEEChartCrnt / (mtChart.nRows * mtChart.nCols)) < maxpages - 1);
            // Previous is enabled after every forward step, even after wrapping back to index 0.
            btnPrev2.Enabled = true;
            // The page and station boxes are refreshed before subscribers are told about the new
            // page.
            ShowCurStation(iEEChartCrnt, GroupIdx);
            if (OnshowcurPage != null)
                OnshowcurPage(this, e);
        }
        /// <summary>
        /// Switches to the next group (station or component). The current group's charts are saved
        /// first, then the next group's stored settings are loaded.
        /// </summary>
        public void btnNextStation_Click(object sender, EventArgs e)
        {
            // The chart list must be non-null here: its count is read without a check.
            int extra = 0;
            extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);

            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            // Before its settings are copied, the stored MultiChart of the active group is grown
            // so it has at least as many charts, and each chart at least as many series, as the
            // screen. Chart index k on screen pairs with stored chart k. npages and maxpages are
            // reused here as counters.
            if (GroupIdx < CalVP.Count)
            {
                extra = 0;
                foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    // A stored group with no chart list gets an empty one before it is padded.
                    if (CalVP[GroupIdx].ListCharts == null)
                        CalVP[GroupIdx].ListCharts = new List<EFDCChart>();
                    // At most one chart is added per screen chart. A stored count of 1 against 3
                    // on screen grows to 2 and then 3, so index extra always exists when it is
                    // read.
                    if (CalVP[GroupIdx].ListCharts.Count < mtChart.ListCharts.Count)
                        CalVP[GroupIdx].ListCharts.Add(new EFDCChart());
                    EFDCChart tempch = CalVP[GroupIdx].ListCharts[extra];
                    if (tempch.Series.Count < ch.Series.Count)
                    {
                        // For example, a screen chart with 4 series against a stored chart with 1
                        // gets 3 empty EFDCSeries appended.
                        maxpages = ch.Series.Count - tempch.Series.Count;
                        npages = 0;
                        for (; npages < maxpages; npages++)
                            tempch.Series.Add(new EFDCSeries());
                    }
                    extra++;
                }
                // Settings are saved only when there are charts. The previous-station path saves
                // unconditionally.
                if (mtChart.ListCharts.Count > 0)
                    CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
            }

            // Each station starts again on its first page.
            GroupIdx++;
            iEEChartCrnt = 0;
            // Wrapping is offered only when there is more than one group. Answering No stays on
            // the last group and ends here without reloading.
            if (GroupIdx >= Groups.Count && Groups.Count > 1)
            {
                // Only reached when there is more than one group. Yes wraps to group 0 and goes on
                // to reload.
                if (MessageBox.Show("Do you want to start from the beginning?", "Next station", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    GroupIdx = 0;
                else
                {
                    // No keeps the last group and returns before any reload, so the charts and
                    // buttons stay as they were.
                    GroupIdx = Groups.Count - 1;
                    return;
                }
            }
            // Subscribers are expected to load the new group's charts here. The settings applied
            // next are sized by the chart count after that load.
            if (OnPlotNextPage != null)
                OnPlotNextPage(this, e);

            if (GroupIdx < CalVP.Count)
            {
                // The reverse of the save above: the stored settings of the new group are copied
                // onto the freshly loaded charts, sized by their count.
                mtChart.SetSetting(CalVP[GroupIdx], mtChart.ListCharts.Count, true);
                // The window is resized to the stored chart size of the new group unless it is
                // maximized.
                UpdateSize(GroupIdx);
            }
            mtChart.ChartIdx = iEEChartCrnt;
            // Ticks are recomputed for every chart after the new settings have been applied.
            UpdateTicks();
            MTChart.Invalidate();
            // The title is rebuilt so the component number matches the new GroupIdx.
            this.Text = ToString();
            // Next is disabled on the last stored group.
            if (GroupIdx >= CalVP.Count - 1)
                btnNextStation.Enabled = false;
            // Moving forward always leaves a group behind, so Previous is enabled.
            btnPrevStation.Enabled = true;
            // When every chart fits on one page, the page controls are hidden. Otherwise they are
            // shown, with Previous disabled because the index was reset to 0.
            if (mtChart.nRows * mtChart.nCols >= mtChart.ListCharts.Count)
            {
                btnPrev2.Visible = false;
                btnNext2.Visible = false;
                txtCurPage.Visible = false;
            }
            else
            {
                // Each new group starts at index 0, so Previous is disabled and Next is enabled
                // unless the list is empty.
                txtCurPage.Visible = true;
                btnPrev2.Visible = true;
                btnNext2.Visible = true;                
                btnPrev2.Enabled = false;
                btnNext2.Enabled = true;
                if (iEEChartCrnt >= mtChart.ListCharts.Count - 1)
                    btnNext2.Enabled = false;
                if (iEEChartCrnt <= 0)
                    btnPrev2.Enabled = false;
            }

            // The station box shows GroupIdx + 1, and the page box shows 1 because the index was
            // reset.
            ShowCurStation(iEEChartCrnt, GroupIdx);
            if (OnshowcurPage != null)
                OnshowcurPage(this, e);
        }
        /// <summary>
        /// Shows the 1-based page of chart index ipage and the 1-based group number. With 8 per
        /// page, index 8 shows page 2.
        /// </summary>
        public void ShowCurStation(int ipage, int igrp)
        {
            txtCurPage.Text = (ipage / (mtChart.nRows * mtChart.nCols) + 1).ToString();
            // The station number shown is 1-based, so GroupIdx 0 shows "1". txtCurStation_Leave
            // undoes this conversion.
            txtCurStation.Text = (igrp + 1).ToString();
        }
        /// <summary>
        /// Resizes the window to the stored chart size of group iChart plus the frame allowance. A
        /// maximized window is left alone.
        /// </summary>
        public void UpdateSize(int iChart)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                // With no stored groups there is no stored size, so the window keeps its size.
                if (CalVP.Count < 1) return;
                // An index past the stored groups falls back to group 0.
                if (iChart >= CalVP.Count)
                    iChart = 0;
                // A form with no parent control gets a taller allowance than one hosted inside
                // another control.
                if (this.Parent == null)
                    this.Size = new Size(CalVP[iChart].cWidth + 16, CalVP[iChart].cHeight + 120);
                else
                    this.Size = new Size(CalVP[iChart].cWidth + 16, CalVP[iChart].cHeight + 69);
            }
        }
        /// <summary>
        /// Mirrors btnNextStation_Click in the other direction. The current group's charts are
        /// saved into the stored MultiChart, padded to the same counts, before the index moves.
        /// </summary>
        public void btnPreviousStation_Click(object sender, EventArgs e)
        {
            int extra = 0;
            extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);

            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            if (GroupIdx < CalVP.Count)
            {
                extra = 0;
                foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    if (CalVP[GroupIdx].ListCharts == null)
                        CalVP[GroupIdx].ListCharts = new List<EFDCChart>();
                    if (CalVP[GroupIdx].ListCharts.Count < mtChart.ListCharts.Count)
                        CalVP[GroupIdx].ListCharts.Add(new EFDCChart());

                    EFDCChart tempch = CalVP[GroupIdx].ListCharts[extra];
                    if (tempch.Series.Count < ch.Series.Count)
                    {
                        maxpages = ch.Series.Count - tempch.Series.Count;
                        npages = 0;
                        for (; npages < maxpages; npages++)
                            tempch.Series.Add(new EFDCSeries());
                    }
                    extra++;
                }
                // Unlike the next-station path, settings are saved here even when the chart list
                // is empty.
                CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
            }
            // Each move to another group starts again at the first page.
            GroupIdx--;
            iEEChartCrnt = 0;
            // Before the first group, the user chooses between wrapping to the last group and
            // staying on group 0. No ends here without reloading.
            if (GroupIdx < 0)
            {
                // Yes wraps to the last group in Groups. No stays on group 0 and returns before
                // any reload.
                if (MessageBox.Show("Do you want to start from the end?", "Previous station", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    GroupIdx = Groups.Count - 1;
                else
                {
                    GroupIdx = 0;
                    return;
                }
            }
            // Subscribers load the charts of the new GroupIdx here, before its stored settings are
            // applied below.
            if (OnPlotPrevPage != null)
                OnPlotPrevPage(this, e);

            if (GroupIdx < CalVP.Count)
            {
                // Copies the stored settings of the new group onto the charts that were just
                // loaded.
                mtChart.SetSetting(CalVP[GroupIdx], mtChart.ListCharts.Count, true);
                UpdateSize(GroupIdx);
            }

            mtChart.ChartIdx = iEEChartCrnt;
            UpdateTicks();
            MTChart.Invalidate();
            this.Text = ToString();
            // Previous is disabled only on group 0. Next is always enabled after a backward step.
            if (GroupIdx <= 0)
                btnPrevStation.Enabled = false;
            btnNextStation.Enabled = true;
            // The station box and its label are shown even if they were hidden on load.
            txtCurStation.Visible = true; stationLabel.Visible = true;
            // When the whole list fits on one page, the page controls are hidden.
            if (mtChart.nRows * mtChart.nCols >= mtChart.ListCharts.Count)
            {
                btnPrev2.Visible = false;
                btnNext2.Visible = false;
                txtCurPage.Visible = false;
            }
            else
            {
                btnPrev2.Visible = true;
                btnNext2.Visible = true;
                btnPrev2.Enabled = false;
                btnNext2.Enabled = true;
                txtCurPage.Visible = true;
                if (iEEChartCrnt >= mtChart.ListCharts.Count - 1)
                    btnNext2.Enabled = false;
                if (iEEChartCrnt <= 0)
                    btnPrev2.Enabled = false;
            }
            ShowCurStation(iEEChartCrnt, GroupIdx);
            if (OnshowcurPage != null)
                OnshowcurPage(this, e);
        }
        /// <summary>
        /// Mouse handling starts only after the chart has loaded and has at least one chart. Left
        /// button starts zoom or pan; right button opens an editor for whatever is under the
        /// cursor.
        /// </summary>
        private void mtChartMouseDownEvent(object sender, MouseEventArgs e)
        {
            // A press before the chart's Load event, or with no charts, is ignored and changes no
            // tracking state.
            if (!_chartLoaded || mtChart.ListCharts == null || mtChart.ListCharts.Count <= 0)
                return;
            m_prev = e.Location;
            m_last = m_prev;
            m_current = m_prev;
            // The press position is stored in all three tracking points so a following drag
            // measures from here.
            m_prev_mode = m_active_mode;
            // The left button only prepares zoom or pan state here. The actual view change happens
            // in other handlers.
            if (e.Button == MouseButtons.Left)
            {
                switch (m_active_mode)
                {
                    case MouseMode.Zoom:
                        {
                            // Zoom records the press point in m_down as the anchor for the zoom
                            // rectangle.
                            m_draw = DrawMode.PanZoom;
                            m_view_changed = true;
                            m_down.X = e.X;
                            m_down.Y = e.Y;
                        }
                        break;
                    case MouseMode.Pan:
                        {
                            m_view_changed = true;
                            // Pan records each axis span of the first chart only as the reference
                            // delta.
                            mtChart.ListCharts[0].BottomAxis.Delta = mtChart.ListCharts[0].BottomAxis.MaxVal - mtChart.ListCharts[0].BottomAxis.MinVal;
                            mtChart.ListCharts[0].TopAxis.Delta = mtChart.ListCharts[0].TopAxis.MaxVal - mtChart.ListCharts[0].TopAxis.MinVal;
                            mtChart.ListCharts[0].LeftAxis.Delta = mtChart.ListCharts[0].LeftAxis.MaxVal - mtChart.ListCharts[0].LeftAxis.MinVal;
                            mtChart.ListCharts[0].RightAxis.Delta = mtChart.ListCharts[0].RightAxis.MaxVal - mtChart.ListCharts[0].RightAxis.MinVal;
                        }
                        break;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right press in zoom mode also records the press point as the scroll anchor,
                // but only if no view change has started.
                if (!m_view_changed && m_active_mode == MouseMode.Zoom)
                {
                    m_down.X = e.X; m_down.Y = e.Y;
                    m_last_scroll = m_down;
                    m_view_changed = true;
                }

                #region context menus
                // Selection is the fallback target. The hit test below replaces it only when a
                // visible title, axis or plot area is under the cursor.
                object comp = mtChart.Selection;
                // iAxisType codes the axis side that was hit: 1 top, 2 left, 3 right, 4 bottom,
                // and 0 when no axis of a chart was hit.
                int iAxisType = 0;
                // When nothing is hit, curchart stays null. In the series path with ShowCruise
                // off, that clears m_view_changed and opens no editor.
                EFDCChart curchart = null;
                // The hit test checks every chart in order and stops at the first hit. Within a
                // chart it tries the main title, subtitle, top, left, right and bottom axes, then
                // the plot area.
                foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    // Hidden titles and axes are skipped, so a click over a hidden title falls
                    // through to the next test.
                    if (ch.MainTitle.Visible && ch.MainTitle.IsInside(e.Location))
                    {
                        comp = ch.MainTitle;
                        curchart = ch;
                        break;
                    }
                    else if (ch.SubTitle.Visible && ch.SubTitle.IsInside(e.Location))
                    {
                        comp = ch.SubTitle;
                        curchart = ch;
                        break;
                    }
                    else if (ch.TopAxis.Visible && ch.TopAxis.IsInside(e.Location))
                    {
                        comp = ch.TopAxis;
                        iAxisType = 1;
                        curchart = ch;
                        break;
                    }
                    else if (ch.LeftAxis.Visible && ch.LeftAxis.IsInside(e.Location))
                    {
                        comp = ch.LeftAxis;
                        iAxisType = 2;
                        curchart = ch;
                        break;
                    }
                    else if (ch.RightAxis.Visible && ch.RightAxis.IsInside(e.Location))
                    {
                        comp = ch.RightAxis;
                        iAxisType = 3;
                        curchart = ch;
                        break;
                    }
                    else if (ch.BottomAxis.Visible && ch.BottomAxis.IsInside(e.Location))
                    {
                        iAxisType = 4;
                        curchart = ch;
                        comp = ch.BottomAxis;
                        break;
                    }
                    else if (ch.IsInside(e.Location))
                    {
                        curchart = ch;
                        break;
                    }
                }
                // The Selection value is kept when nothing was hit, so an already selected axis,
                // legend or title is still edited.
                bool changed = false;
                if (comp is ChartAxis)
                {
                    // An axis picked up from Selection has no owning chart, so the first chart is
                    // used for the dialog.
                    if (curchart == null)
                        curchart = mtChart.ListCharts[0];
                    // The axis dialog gets both the owning chart and the axis that was hit, or
                    // that came from Selection.
                    frmChartAxis dlg = new frmChartAxis(curchart, comp as ChartAxis);
                    {
                        Utilities.SetControlCenter(this, dlg);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            changed = true;
                    }
                    if (changed)
                    {
                        // An edited axis is copied to the same axis side on every chart so all
                        // panels stay consistent. iAxisType 0 means the side is unknown and
                        // nothing is copied.
                        foreach (EFDCChart ch in mtChart.ListCharts)
                        {
                            // For example, after editing the left axis of chart 3, iAxisType 2
                            // copies its properties to the left axis of every chart, chart 3
                            // included.
                            if (iAxisType == 1)
                                ch.TopAxis.SetProperties(comp as ChartAxis, true, false, false);
                            else if (iAxisType == 2)
                                ch.LeftAxis.SetProperties(comp as ChartAxis, true, false, false);
                            else if (iAxisType == 3)
                                ch.RightAxis.SetProperties(comp as ChartAxis, true, false, false);
                            else if (iAxisType == 4)
                                ch.BottomAxis.SetProperties(comp as ChartAxis, true, false, false);
                        }
                        MTChart.Invalidate();
                        // Returning after a confirmed edit skips the remaining branches and leaves
                        // m_view_changed as it was.
                        return;
                    }
                }
                else if (comp is ChartLegend)
                {
                    // Legend edits change the shared chart legend. Only the legend box is redrawn
                    // after OK.
                    frmChartLegend dlg = new frmChartLegend(comp as ChartLegend);
                    {
                        Utilities.SetControlCenter(this, dlg);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            changed = true;
                    }
                    if (changed)
                    {
                        pbLegend.Invalidate();
                        return;
                    }
                }
                else if (comp is ChartTitle)
                {
                    // Title edits affect only the title that was hit, so they are not copied to
                    // other charts.
                    frmChartTitle dlg = new frmChartTitle(comp as ChartTitle, "");
                    {
                        Utilities.SetControlCenter(this, dlg);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            changed = true;
                    }
                    if (changed)
                    {
                        MTChart.Invalidate();
                        return;
                    }
                }
                else
                    if (ShowCruise)
                    {
                        // The cruise dialog reads the cruise data of charts 0 and 1, so this path
                        // needs at least two charts.
                        frmCruiseOptions dlg = new frmCruiseOptions(mtChart.ListCharts[0].Cruise, mtChart.ListCharts[1].Cruise);
                        {
                            Utilities.SetControlCenter(this, dlg);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                                changed = true;
                        }
                        if (changed)
                        {
                            MTChart.Invalidate();
                            return;
                        }
                    }
                    else if (!ShowCruise && curchart != null)
                    {
                        // The series dialog edits the clicked chart's series together with the
                        // shared legend.
                        frmEFDCSeries dlg = new frmEFDCSeries(curchart.Series, mtChart.Legend, true);
                        {
                            Utilities.SetControlCenter(this, dlg);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                                changed = true;
                        }
                        if (changed)
                        {
                            // Series edits on one chart are copied by position to every other
                            // chart. Charts with fewer series skip the extra ones.
                            for (int j = 0; j < mtChart.ListCharts.Count; j++)
                                if (j != mtChart.ListCharts.IndexOf(curchart))
                                    for (int k = 0; k < curchart.Series.Count; k++)
                                        if (k < mtChart.ListCharts[j].Series.Count)
                                            mtChart.ListCharts[j].Series[k].Set_Properties(curchart.Series[k], true, false);
                            // For example, editing chart 2 with 3 series updates series 0 and 1 of
                            // a chart that has only 2, and all three of a chart that has 3 or
                            // more.
                            MTChart.Invalidate();
                            return;
                        }
                    }
                    else
                        m_view_changed = false;
                #endregion
            }
        }
        /// <summary>
        /// Marks the chart as loaded; mouse presses are ignored until then.
        /// </summary>
        private void setView(object sender, EventArgs e)
        {
            // After this flag is set, mouse presses on the chart start zoom, pan or the editors.
            _chartLoaded = true;
            mtChart.Invalidate();
        }
        /// <summary>
        /// Only the horizontal axes (top and bottom) may be zoomed. Vertical axes stay fixed.
        /// </summary>
        private void frm_PlotTimeSeries_Load(object sender, EventArgs e)
        {
            // With no chart list, nothing is set up and the title gains no component or page part.
            if (mtChart.ListCharts == null)
                return;
            foreach (EFDCChart ch in mtChart.ListCharts)
                {
                    ch.TopAxis.Zoomable = true;
                    ch.LeftAxis.Zoomable = false;
                    ch.RightAxis.Zoomable = false;
                    ch.BottomAxis.Zoomable = true;
                }
            // Group navigation and style buttons appear only when there is more than one group.
            // Page buttons appear only when the charts need more than one page and ShowSeries is
            // set.
            if (Groups.Count > 1)
            {
                // Group navigation is shown only when ShowPage is set, while the style button
                // appears whenever there is more than one group.
                if (ShowPage)
                {
                    btnPrevStation.Visible = true;
                    btnNextStation.Visible = true;
                    txtCurStation.Visible = true; stationLabel.Visible = true;
                }
                btnApplyStyle.Visible = true;

                // Groups must be non-null here: the outer test reads Groups.Count without a check.
                if (mtChart.nRows * mtChart.nCols >= mtChart.ListCharts.Count)
                {
                    btnPrev2.Visible = false;
                    btnNext2.Visible = false;
                    txtCurPage.Visible = false;
                }
                else
                    if (ShowSeries)
                    {
                        btnPrev2.Visible = true;
                        btnNext2.Visible = true;
                        txtCurPage.Visible = true;
                    }
                // Cruise charts hide the Chart menu and the data, import and export buttons, since
                // those tools work on series points.
                if (ShowCruise)
                {
                    toolStripMenuChart.Visible = false;
                    btnData.Visible = false;
                    btnImport.Visible = false;
                    btnExport.Visible = false;
                }
            }
            // Worked out as in nPages. With 10 charts at 8 per page, maxpages is 2.
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            // This uses CalVP.Count, whereas ToString counts Groups for the same component text.
            if (CalVP.Count > 1)
                Text = Text + String.Format(" - component {0} of {1}", GroupIdx + 1, CalVP.Count);
            // Adds the component and page to the title. Since rows × columns is at least 1 here,
            // the page part depends only on ShowSeries.
            if (ShowSeries && mtChart.nRows * mtChart.nCols + 1 > 1)
                Text = Text + String.Format(" - page {0} of {1}", iEEChartCrnt / (mtChart.nRows * mtChart.nCols) + 1, maxpages);

            mtChart.Invalidate();
        }
        private void pbLegendMouseUpEvent(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Series edits are made on the first chart and copied by position to all others. The
        /// result is always saved into the active group, even after Cancel.
        /// </summary>
        public void btnData_Click(object sender, EventArgs e)
        {
            // The cruise dialog is built from the cruise data of charts 0 and 1, so this path
            // needs at least two charts.
            if (ShowCruise)
            {
                frmCruiseOptions dlg = new frmCruiseOptions(mtChart.ListCharts[0].Cruise, mtChart.ListCharts[1].Cruise);
                {
                    Utilities.SetControlCenter(this, dlg);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        MTChart.Invalidate();
                }
            }
            else if (mtChart.ListCharts != null)
            {
                // Editing starts from the first chart's series, so chart 0 is the style source for
                // all others.
                frmEFDCSeries dlg0 = new frmEFDCSeries(mtChart.ListCharts[0].Series, mtChart.Legend, true);
                {
                    Utilities.SetControlCenter(this, dlg0);
                    if (dlg0.ShowDialog(this) == DialogResult.OK)
                    {
                        // For example, with 3 charts whose series counts are 2, 1 and 3, chart 1
                        // gets series 0 and chart 2 gets series 0 and 1.
                        for (int i = 1; i < mtChart.ListCharts.Count; i++)
                            for (int j = 0; j < mtChart.ListCharts[0].Series.Count; j++)
                                if (j < mtChart.ListCharts[i].Series.Count)
                                    mtChart.ListCharts[i].Series[j].Set_Properties(mtChart.ListCharts[0].Series[j], true, false);
                        MTChart.Invalidate();
                    }
                }
            }
            // The chart list is read here even when the branch above skipped a null list.
            CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
        }
        /// <summary>
        /// A new grid size changes how many charts fit on a page, so the page and station controls
        /// are rebuilt and ticks refreshed.
        /// </summary>
        public void btnLayout_Click(object sender, EventArgs e)
        {
            frmSeriesLayout dlg = new frmSeriesLayout(mtChart.nRows, mtChart.nCols);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The new grid takes effect at once. iEEChartCrnt is not realigned to a page start
                // of the new grid.
                mtChart.nRows = dlg.Rows;
                mtChart.nCols = dlg.Cols;
                // Station controls are shown only when more than one group is stored.
                btnNextStation.Visible = CalVP.Count > 1;
                btnPrevStation.Visible = CalVP.Count > 1;
                txtCurStation.Visible = CalVP.Count > 1; stationLabel.Visible = CalVP.Count > 1;
                if (CalVP.Count > 1)
                {
                    // On the last stored group Next is disabled. Previous is enabled even on group
                    // 0.
                    if (GroupIdx >= CalVP.Count - 1)
                        btnNextStation.Enabled = false;
                    btnPrevStation.Enabled = true;
                }
                // For example, switching from 2 × 4 to 3 × 4 with 10 charts fits all 12 slots on
                // one page, so the page controls are hidden.
                if (mtChart.nRows * mtChart.nCols >= mtChart.ListCharts.Count)
                {
                    btnPrev2.Visible = false;
                    btnNext2.Visible = false;
                    txtCurPage.Visible = false;
                }
                else
                {
                    txtCurPage.Visible = true;
                    btnPrev2.Visible = true;
                    btnNext2.Visible = true;
                    btnPrev2.Enabled = false;
                    btnNext2.Enabled = true;
                    if (iEEChartCrnt >= mtChart.ListCharts.Count - 1)
                        btnNext2.Enabled = false;
                    if (iEEChartCrnt <= 0)
                        btnPrev2.Enabled = false;
                }
                // Ticks are recomputed because the panel sizes have changed with the grid.
                UpdateTicks();
                MTChart.Invalidate();
                // Subscribers are told only when the dialog was confirmed.
                if (OnLayout != null)
                    OnLayout(this, e);
            }
            // The title is rebuilt after Cancel too, once a chart list exists.
            if (mtChart.ListCharts == null)
                return;
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            Text = ToString();
        }
        private void btnCloseEEChart_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Recomputes each axis range from the visible series docked on it. Only axes with
        /// AutoScale on are changed. Ticks are refreshed for all four axes at the end.
        /// </summary>
        private void SetAxisOptions(EFDCChart e)
        {
            // num serves as the loop index for both the cruise-cell path and the series path.
            int num = 0;
            // Series counters are reset first because the first series counted on an axis sets the
            // range and later ones only widen it.
            e.LeftAxis.nSeries = 0;
            e.RightAxis.nSeries = 0;
            e.TopAxis.nSeries = 0;
            e.BottomAxis.nSeries=0;
            // Type-4 charts take their extent from the cruise cells' coordinates rather than from
            // series. With no cells the range stays at the starting sentinels of MaxValue and
            // MinValue.
            if (e.ChartType == 4)//cCross)
            {
                // xmin and ymin start at double.MaxValue and xmax and ymax at double.MinValue, so
                // the first cell always replaces them.
                double xmin, xmax, ymin, ymax;
                xmin = double.MaxValue; xmax = double.MinValue; ymin = double.MaxValue; ymax = double.MinValue;
                for (num = 0; num < e.cruiseCells.Count; num++)
                {
                    if (xmin > e.cruiseCells[num].X.Min()) xmin = e.cruiseCells[num].X.Min();
                    if (ymin > e.cruiseCells[num].Y.Min()) ymin = e.cruiseCells[num].Y.Min();
                    if (xmax < e.cruiseCells[num].X.Max()) xmax = e.cruiseCells[num].X.Max();
                    if (ymax < e.cruiseCells[num].Y.Max()) ymax = e.cruiseCells[num].Y.Max();
                }

                // Only the primary x and y axes get the cruise extent. Both the view range and the
                // value range are set to it.
                ChartAxis xAxis, yAxis;
                xAxis = e.PrimaryXAxis();
                yAxis = e.PrimaryYAxis();
                // A primary axis with AutoScale off keeps its current range.
                if (xAxis.AutoScale)
                {
                    xAxis.MinView = xmin;
                    xAxis.MaxView = xmax;
                    xAxis.MinVal = xmin;
                    xAxis.MaxVal = xmax;
                }
                if (yAxis.AutoScale)
                {
                    yAxis.MinView = ymin;
                    yAxis.MaxView = ymax;
                    yAxis.MinVal = ymin;
                    yAxis.MaxVal = ymax;
                }
            }
            else
                for (num = 0; num < e.Series.Count; num++)
                {
                    EFDCSeries s = e.Series[num];
                    // Invisible series are skipped entirely, so they neither count toward nSeries
                    // nor widen any range.
                    if (s.Visible && s.YDockType == DockStyle.Right)
                    {
                        e.RightAxis.nSeries++;
                        if (e.RightAxis.AutoScale)
                        {
                            // For example, series with y in [2, 5] and [1, 4] give a right-axis
                            // range of [1, 5].
                            if (e.RightAxis.nSeries == 1)
                            {
                                e.RightAxis.Visible = true;
                                e.RightAxis.MinView = s.Ymin;
                                e.RightAxis.MaxView = s.Ymax;
                            }
                            else
                            {
                                e.RightAxis.MinView = Math.Min(e.RightAxis.MinView, s.Ymin);
                                e.RightAxis.MaxView = Math.Max(e.RightAxis.MaxView, s.Ymax);
                            }
                            e.RightAxis.MinVal = e.RightAxis.MinView;
                            e.RightAxis.MaxVal = e.RightAxis.MaxView;
                        }
                    }
                    // Unlike the right and top axes, the left and bottom axes are not made visible
                    // here. Their visibility stays as it was.
                    if (s.Visible && s.YDockType == DockStyle.Left)
                    {
                        e.LeftAxis.nSeries++;
                        if (e.LeftAxis.AutoScale)
                        {
                            if (e.LeftAxis.nSeries == 1)
                            {
                                e.LeftAxis.MinView = s.Ymin;
                                e.LeftAxis.MaxView = s.Ymax;
                            }
                            else
                            {
                                e.LeftAxis.MinView = Math.Min(e.LeftAxis.MinView, s.Ymin);
                                e.LeftAxis.MaxView = Math.Max(e.LeftAxis.MaxView, s.Ymax);
                            }
                            e.LeftAxis.MinVal = e.LeftAxis.MinView;
                            e.LeftAxis.MaxVal = e.LeftAxis.MaxView;
                        }
                    }
                    // The first visible top-docked series turns the top axis on and starts its x
                    // range.
                    if (s.Visible && s.XDockType == DockStyle.Top)
                    {
                        e.TopAxis.nSeries++;
                        if (e.TopAxis.AutoScale)
                        {
                            if (e.TopAxis.nSeries == 1)
                            {
                                e.TopAxis.Visible = true;
                                e.TopAxis.MinView = s.Xmin;
                                e.TopAxis.MaxView = s.Xmax;
                            }
                            else
                            {
                                e.TopAxis.MinView = Math.Min(e.TopAxis.MinView, s.Xmin);
                                e.TopAxis.MaxView = Math.Max(e.TopAxis.MaxView, s.Xmax);
                            }
                            e.TopAxis.MinVal = e.TopAxis.MinView;
                            e.TopAxis.MaxVal = e.TopAxis.MaxView;
                        }
                    }
                    // For example, bottom-docked series with x in [0, 10] and [5, 20] give a
                    // bottom range of [0, 20].
                    if (s.Visible && s.XDockType == DockStyle.Bottom)
                    {
                        e.BottomAxis.nSeries++;
                        if (e.BottomAxis.AutoScale)
                        {
                            if (e.BottomAxis.nSeries == 1)
                            {
                                e.BottomAxis.MinView = s.Xmin;
                                e.BottomAxis.MaxView = s.Xmax;
                            }
                            else
                            {
                                e.BottomAxis.MinView = Math.Min(e.BottomAxis.MinView, s.Xmin);
                                e.BottomAxis.MaxView = Math.Max(e.BottomAxis.MaxView, s.Xmax);
                            }
                            e.BottomAxis.MinVal = e.BottomAxis.MinView;
                            e.BottomAxis.MaxVal = e.BottomAxis.MaxView;
                        }
                    }
                }

            // Ticks are refreshed on all four axes, including axes that no series used.
            e.RightAxis.UpdateTicks();
            e.LeftAxis.UpdateTicks();
            e.BottomAxis.UpdateTicks();
            e.TopAxis.UpdateTicks();
        }
        /// <summary>
        /// Turns automatic scaling back on for every axis of every chart and refits the ranges to
        /// the data.
        /// </summary>
        public void btnZoomExtents_Click(object sender, EventArgs e)
        {
            // A null chart list returns before any axis is touched.
            if (mtChart.ListCharts == null)
                return;
            foreach (EFDCChart ch in mtChart.ListCharts)
            {
                ch.RightAxis.AutoScale = true;
                ch.RightAxis.AutoMajor = true;
                ch.RightAxis.AutoMinor = true;

                ch.LeftAxis.AutoScale = true;
                ch.LeftAxis.AutoMajor = true;
                ch.LeftAxis.AutoMinor = true;

                ch.TopAxis.AutoScale = true;
                ch.TopAxis.AutoMajor = true;
                ch.TopAxis.AutoMinor = true;

                ch.BottomAxis.AutoScale = true;
                ch.BottomAxis.AutoMajor = true;
                ch.BottomAxis.AutoMinor = true;
                // Each chart is refitted as soon as its own axes are switched to automatic, and
                // the grid is repainted once at the end.
                SetAxisOptions(ch);
            }
            MTChart.Invalidate();
        }
        /// <summary>
        /// Recomputes ticks on all four axes of every chart without changing any range. A null
        /// chart list is a no-op.
        /// </summary>
        public void UpdateTicks()
        {
            if (mtChart.ListCharts == null)
                return;
            foreach (EFDCChart ch in mtChart.ListCharts)
            {
                ch.RightAxis.UpdateTicks();
                ch.LeftAxis.UpdateTicks();
                ch.BottomAxis.UpdateTicks();
                ch.TopAxis.UpdateTicks();
            }
        }
        /// <summary>
        /// Exports all charts as text in the layout ImportFromFile reads. The folder used is
        /// remembered per model.
        /// </summary>
        public void btnExport_Click(object sender, EventArgs e)
        {
            // insType is "Data" when there is a model and empty otherwise. It picks the working
            // folder group for the dialog.
            string insType = "";
            if (_model != null)
            {
                insType = FolderItems.Data.ToString();
            }
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Text File(s)|*.txt|All Files(*.*)|*.*";
                dlg.Title = "Export Series to Text File(s)";
                // _model is used here even when it was null above, in which case the exception is
                // shown in the message box below.
                dlg.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(_model.MD5Hash, (int)FolderItems.Data, insType);
                // The suggested name takes the chart's file name with a .txt extension.
                dlg.FileName = Path.GetFileNameWithoutExtension(this.MTChart.FileName) + ".txt";
                // The date base is refreshed from the model before the dialog, even if the export
                // is then cancelled.
                MTChart.DateBase = _model.Timing.DateBase;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen folder is remembered for this model's data group only after OK.
                    FolderSettings.SetWorkingFolderByGroup(_model.MD5Hash, (int)FolderItems.Data, Path.GetDirectoryName(dlg.FileName));
                    this.Cursor = Cursors.WaitCursor;
                    ExportToFile(dlg.FileName);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saving is left entirely to OnPlotSave subscribers. With none, the button does nothing.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            if (OnPlotSave != null) OnPlotSave(this, e);
        }

        /// <summary>
        /// Subscribers load a template here. The title is then rebuilt with the component and page.
        /// </summary>
        public void btnOpen_Click(object sender, EventArgs e)
        {
            if (OnPlotLoad != null) OnPlotLoad(this, e);
            // Subscribers must leave a non-null chart list, because its count is read here without
            // a check.
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            Text = ToString();
        }

        /// <summary>
        /// A non-negative choice from the dialog applies a style set; a negative one resets it.
        /// ApplySetting is set in both cases so subscribers can check it.
        /// </summary>
        public void btnApplyStyle_Click(object sender, EventArgs e)
        {
            // Cleared before the dialog opens, so Cancel leaves ApplySetting false.
            ApplySetting = false;
            frmLayoutSettingCalib dlg = new frmLayoutSettingCalib();
            {
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    SettingOpt = dlg.SettingOpt;
                    // For example, option 0 or above raises OnApply, and −1 raises OnReset.
                    // SettingOpt is stored either way once OK is pressed.
                    if (dlg.SettingOpt >= 0)
                    {
                        ApplySetting = true;
                        if (OnApply != null) OnApply(this, e);
                    }
                    else
                    {
                        ApplySetting = true;
                        if (OnReset != null) OnReset(this, e);
                    }
                }
            }
        }
        /// <summary>
        /// These private wrappers are used by the menu items and keyboard shortcuts. They forward
        /// to the public handlers.
        /// </summary>
        private void btnSave_Click_(object sender, EventArgs e)
        {
            btnSave_Click(sender, e);
        }

        private void btnOpen_Click_(object sender, EventArgs e)
        {
            btnOpen_Click(sender, e);
        }
        /// <summary>
        /// Saves the active group's settings first, then writes the stored settings of the groups
        /// to one layout file. Each section is named "Component_" plus the group id.
        /// </summary>
        public void btnSaveAllLayout_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Data Layout(*.dly)|*.dly";
                dlg.FileName = "all_composites.dly";
                dlg.Title = "Save Layout Settings";
                // The dialog starts in the remembered working folder for the model's
                // Graphics\Basecharts path.
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder(Path.Combine(_model.WorkPath, "Graphics\\Basecharts"));
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    // The active group is saved with a count of 1 here, where the navigation
                    // handlers pass the full chart count.
                    CalVP[GroupIdx].SetSetting(mtChart, 1, true);
                    ApplySetting = true;
                    try
                    {
                        using (StreamWriter _file = new StreamWriter(dlg.FileName))
                        {
                            // CalVP is indexed in step with Groups, so CalVP must hold at least
                            // Groups.Count entries.
                            for (int i = 0; i < Groups.Count; i++)
                                CalVP[i].WriteIniFile(_file, "Component_" + Groups[i].ToString(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Write errors are reported through the shared file-error helper. The
                        // outer catch handles errors from the dialog or the settings copy.
                        CommonLib.ShowReadWriteFileError(dlg.FileName, ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Save layout settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves back one page. Before the first page, the user chooses between wrapping to the
        /// last page (computed as in the next-page case) and staying on page 1.
        /// </summary>
        public void btnPreviousSeries_Click(object sender, EventArgs e)
        {
            int extra = 0;
            if (mtChart.ListCharts == null)
                return;
            extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            // The index moves back one full page before any check. For example, from 16 to 8.
            iEEChartCrnt -= mtChart.nRows * mtChart.nCols;
            // Yes on the prompt goes to the last page start: 16 for 17 charts at 8 per page, or 8
            // for 16 charts. No stays at index 0.
            if (iEEChartCrnt < 0)
            {
                if (MessageBox.Show("Do you want to start from the end?", "Previous series", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    if (extra == 0)
                        iEEChartCrnt = (npages - 1) * mtChart.nRows * mtChart.nCols;
                    else
                        iEEChartCrnt = npages * mtChart.nRows * mtChart.nCols;
                else
                    iEEChartCrnt = 0;
            }
            mtChart.ChartIdx = iEEChartCrnt;
            MTChart.Invalidate();
            this.Text = ToString();
            // Next is enabled after any step back that leaves a later chart, and it is never
            // disabled here.
            if (iEEChartCrnt < mtChart.ListCharts.Count - 1)
                btnNext2.Enabled = true;
            // Previous is disabled only at index 0.
            if (iEEChartCrnt <= 0)
                btnPrev2.Enabled = false;
            ShowCurStation(iEEChartCrnt, GroupIdx);
            if (OnshowcurPage != null)
                OnshowcurPage(this, e);
        }

        private void btnSaveAllLayout_Click_(object sender, EventArgs e)
        {
            btnSaveAllLayout_Click(sender, e);
        }

        public void btnMarker_Click(object sender, EventArgs e)
        {
        }

        public void btnComments_Click(object sender, EventArgs e)
        {
        }

        public void btnZoom_Click(object sender, EventArgs e)
        {
        }

        private void btnZoomWin_Click(object sender, EventArgs e)
        {
        }
        private void btnPan_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Asks for the chart size in inches and converts it with the screen DPI. At 96 DPI, 8 × 4
        /// inches becomes 768 × 384 pixels, and the window frame size is added back.
        /// </summary>
        public void SetWindow()
        {
            float paperx, papery;
            // The screen DPI converts between pixels and inches in both directions.
            using (Graphics g = this.CreateGraphics())
            {
                paperx = g.DpiX;
                papery = g.DpiY;
            }

            SizeF mts = MTChart.ClientSize;
            // The gaps are the window frame and toolbars around the chart. They are added back so
            // the chart area alone gets the requested size.
            float widthGap = this.Width - mts.Width;
            float HeightGap = this.Height - mts.Height;
            // The prompt shows the current chart size in inches. At 96 DPI a 768 × 384 chart shows
            // "8, 4".
            float w = mts.Width / paperx, h = mts.Height / papery;
            InputBoxResult ret = InputBox.Show("Chart Window", "Enter width (inches) and height (inches) in the text box below", string.Format(@"{0}, {1}", w, h));
            if (ret.ReturnCode == DialogResult.OK)
            {
                // Commas and spaces both split the input, so "8, 4", "8,4" and "8 4" all give two
                // parts. Any other count of parts leaves the window unchanged.
                string[] whs = ret.Text.Split(new char[]{',', ' '}, StringSplitOptions.RemoveEmptyEntries);
                if (whs.Length == 2)
                {
                    // An unparsable value becomes 0, giving a chart with only the frame size.
                    float.TryParse(whs[0], out w); float.TryParse(whs[1], out h);
                    w *= paperx; h *= papery;
                    // Pixel sizes are truncated to whole numbers when the window size is set.
                    this.Size = new Size((int)(w + widthGap), (int)(h + HeightGap));
                    // The new client size is stored as the chart's own size so it is kept with the
                    // chart settings.
                    MTChart.cHeight = MTChart.Size.Height;
                    // Storing the size in cWidth and cHeight lets UpdateSize restore it when this
                    // group is shown again.
                    MTChart.cWidth = MTChart.Size.Width;
                    MTChart.ClientSize = MTChart.Size;
                    // Subscribers get null event arguments.
                    if (OnSize != null)
                        OnSize(this, null);
                }
            }
        }
        public static string DocPath(string fileName = "")
        {
            // The docs folder is resolved under the application's base directory. A given file
            // name is appended to that folder.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs");
            if (!string.IsNullOrEmpty(fileName))
                return Path.Combine(path, fileName);
            return path;
        }
        private void ShowHelpInfo()
        {
            try
            {
                string fileName = "TSPlots.htm";
                // The help page is shown with the parent form passed to the constructor.
                EVRALIX.EE.frmReport.ShowShortcutKeys(_parent, "GraphicHelp", fileName);
            }
            catch (Exception ex)
            {
                // Help errors are only written to the console, so a missing help page shows
                // nothing to the user.
                Console.WriteLine(Constants.ErrorPrefix + ex.Message);
            }
        }
        /// <summary>
        /// Keyboard shortcuts. PageUp and PageDown move between pages, and with Ctrl held between
        /// stations. E fits all data, minus and plus zoom, W sets the window size, K and L save and
        /// load a template, F1 shows help and F5 redraws.
        /// </summary>
        public void frm_PlotTimeSeries_VP_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.PageUp: //page up
                    // Ctrl with PageUp changes the group; PageUp alone changes the page.
                    if (e.Control)
                        btnPreviousStation_Click(sender, e);
                    else
                        btnPreviousSeries_Click(sender, e);
                    break;
                case Keys.PageDown: //page down
                    if (e.Control)
                        btnNextStation_Click(sender, e);
                    else
                        btnNextSeries_Click(sender, e);
                    break;
                // E refits every chart to its data, the same as the Extents button.
                case Keys.E:
                case Keys.Control:
                    btnZoomExtents_Click(sender, e);
                    break;
                case Keys.Left:
                    btnLeft_Click(sender, e);
                    break;
                case Keys.Right:
                    btnRight_Click(sender, e);
                    break;
                case Keys.Up:
                    btnUp_Click(sender, e);
                    break;
                case Keys.Down:
                    btnDown_Click(sender, e);
                    break;
                case Keys.OemMinus:
                    btnZoomOut_Click(sender, e);
                    break;
                case Keys.Oemplus:
                    btnZoomIn_Click(sender, e);
                    break;
                // W opens the size prompt of SetWindow.
                case Keys.W:
                    SetWindow();
                    break;
                // K goes through the save wrapper to OnPlotSave subscribers. L goes through the
                // load wrapper to OnPlotLoad subscribers.
                case Keys.K: //Save
                case Keys.Alt:
                    btnSave_Click_(sender, e);
                    break;
                case Keys.L: //Load
                    btnOpen_Click_(sender, e);
                    break;
                case Keys.F1:
                    ShowHelpInfo();
                    break;
                // F5 only repaints; it recomputes no ranges or ticks.
                case Keys.F5:
                    MTChart.Invalidate();
                    break;
            }
        }
        private void btnDataView_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The title holds the run id, the component when there is more than one group, and the
        /// page when ShowSeries is set and pages exist.
        /// </summary>
        public override string ToString()
        {
            // A null model leaves out the run id, giving just the fixed base title.
            string title = "Hydrodynamic Calibration Plot" + (_model != null ? " for " + _model.RunID : "");
            // Groups is null until the caller sets it, so the title built in the constructor has
            // no component part.
            if (Groups != null && Groups.Count > 1)
            {
                title += String.Format(" - component {0} of {1}", GroupIdx + 1, Groups.Count);
            }
            // nPages returns 0 for a null chart list, which also removes the page part.
            int npages = nPages();
            // For example, with ShowSeries set, 17 charts at 8 per page and index 8, the title
            // ends " - page 2 of 3".
            if (ShowSeries && npages > 0)
            {
                title += String.Format(" - page {0} of {1}", curPage(), npages);
            }
            return title;
        }

        /// <summary>
        /// Grid visibility follows the first chart. All charts are set to the opposite of its
        /// state, so mixed states end up uniform.
        /// </summary>
        public void btnShowGrid_Click(object sender, EventArgs e)
        {
            // Needs at least one chart. If chart 0 shows its grid, every chart has its grid turned
            // off.
            bool bGrid = mtChart.ListCharts[0].ShowGrid;
            foreach (var ch in mtChart.ListCharts)
                ch.ShowGrid = !bGrid;
            mtChart.Invalidate();
        }

        /// <summary>
        /// On close, the charts on screen are saved back into the active group so their settings
        /// are kept.
        /// </summary>
        private void frm_PlotTimeSeries_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The settings are saved only when GroupIdx is within CalVP and a chart list exists.
            if (CalVP != null)
            {
                if (GroupIdx < CalVP.Count)
                    if (mtChart.ListCharts != null)
                        CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
            }
        }

        private void showGraphicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnGraphics_Click(sender, e);
        }

        /// <summary>
        /// Saves the active group and copies the layout into the shared base layout before
        /// notifying subscribers.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a non-null chart list and a valid GroupIdx, as neither is checked here.
            CalVP[GroupIdx].SetSetting(mtChart, mtChart.ListCharts.Count, true);
            // The layout held by TS_General.BaseMTChartLayout gets the current settings with a
            // count of 1.
            TS_General.BaseMTChartLayout.SetSetting(mtChart, 1, true);
            if (OnClose != null)
                OnClose(this, e);
        }

        /// <summary>
        /// The entered station number is 1-based and is converted to a 0-based group index. Values
        /// below 1 become group 0.
        /// </summary>
        public void txtCurStation_Leave(object sender, EventArgs e)
        {
            // A text that does not parse sets GroupIdx to 0, which becomes −1 and is then raised
            // to 0. "3" selects group 2.
            int.TryParse(sender.ToString(), out GroupIdx);
            GroupIdx--;
            if (GroupIdx < 0)
                GroupIdx = 0;
            // Values above the group count are not capped. The later CalVP.Count check then skips
            // applying stored settings.
            if (OncurStation != null)
                OncurStation(this, e);
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;
            this.Text = ToString();

            // The previous-page event is raised so subscribers load the charts of the chosen group
            // before its stored settings are applied.
            if (OnPlotPrevPage != null)
                OnPlotPrevPage(this, e);
            // The chosen group's stored settings are applied only when GroupIdx is within CalVP.
            if (GroupIdx < CalVP.Count)
            {
                mtChart.SetSetting(CalVP[GroupIdx], mtChart.ListCharts.Count, true);
                UpdateSize(GroupIdx);
            }

            // The page index is not reset when the group changes, so the charts start at the
            // current iEEChartCrnt.
            mtChart.ChartIdx = iEEChartCrnt;
            UpdateTicks();
            MTChart.Invalidate();
            // Previous is disabled on group 0, and Next is always enabled here.
            if (GroupIdx <= 0) btnPrevStation.Enabled = false;
            btnNextStation.Enabled = true;
            txtCurStation.Visible = true; stationLabel.Visible = true;
            // The page controls are shown or hidden by whether the loaded charts fit on one page.
            if (mtChart.nRows * mtChart.nCols >= mtChart.ListCharts.Count)
            {
                btnPrev2.Visible = false;
                btnNext2.Visible = false;
                txtCurPage.Visible = false;
            }
            else
            {
                btnPrev2.Visible = true;
                btnNext2.Visible = true;
                btnPrev2.Enabled = false;
                btnNext2.Enabled = true;
                txtCurPage.Visible = true;
                if (iEEChartCrnt >= mtChart.ListCharts.Count - 1)
                    btnNext2.Enabled = false;
                if (iEEChartCrnt <= 0)
                    btnPrev2.Enabled = false;
            }
        }
        private void txtCurStation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCurStation_Leave(sender, e);
        }
        /// <summary>
        /// Converts a typed 1-based page number into the first chart index of that page. With 8 per
        /// page, page 3 gives (3 − 1) × 8 = 16. Results below 0 go to 0; past the end they go to
        /// the last chart.
        /// </summary>
        public void txtCurPage_Leave(object sender, EventArgs e)
        {
            int extra = mtChart.ListCharts.Count % (mtChart.nRows * mtChart.nCols);
            int npages = mtChart.ListCharts.Count / (mtChart.nRows * mtChart.nCols);
            int maxpages;
            maxpages = extra == 0 ? npages : npages + 1;

            // A text that does not parse gives 0, so (0 − 1) × 8 = −8 is raised to index 0.
            int.TryParse(sender.ToString(), out iEEChartCrnt); iEEChartCrnt = (iEEChartCrnt-1) * (mtChart.nRows * mtChart.nCols);
            if (iEEChartCrnt < 0)
                iEEChartCrnt = 0;
            // With 17 charts, page 5 gives 32, which is capped to 16. With 16 charts it is capped
            // to 15, which is not a page start.
            if (iEEChartCrnt >= mtChart.ListCharts.Count)
                iEEChartCrnt = mtChart.ListCharts.Count - 1;
            mtChart.ChartIdx = iEEChartCrnt;
            this.Text = ToString();
            MTChart.Invalidate();
            // Next stays enabled only when later charts exist and there is more than one page.
            btnNext2.Enabled = ((iEEChartCrnt < mtChart.ListCharts.Count - 1) && maxpages > 1);
            // Previous is enabled on any index above 0.
            btnPrev2.Enabled = (iEEChartCrnt > 0);
         }

        private void txtCurPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCurPage_Leave(sender, e);
        }

        /// <summary>
        /// Hides the border and status bar when the form is embedded without chrome.
        /// </summary>
        public void ChangeFormStyle(bool show)
        {
            // With show false the window loses its border and can no longer be resized by
            // dragging.
            this.FormBorderStyle = show ? FormBorderStyle.Sizable : FormBorderStyle.None;
            // The status strip is hidden together with the border. The menu and tool strips are
            // not changed here.
            ssEEChart.Visible = show;
        }
    }
}
