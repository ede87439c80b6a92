/*
 * Hosts an EFDCChart in a Windows Forms window, along with its legend, time frames, menus and
 * toolbars, and connects the chart to a hydrodynamic model. The parameterless constructor sets the
 * mouse modes and defaults and then builds the controls. The model constructor chains to it, joins
 * an MDI parent when there is one, and copies the model's date base and options into the chart.
 * LoadIniTimeFrame rebuilds the shared m_frames list from numbered INI subsections. For each frame
 * it finds the model series that supplies the data, then hands the list to UpdateTimeFrames.
 * UpdateTimeFrames puts new frames on the chart, forwards this form's handlers to them and moves
 * every frame to the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using AviFile;

using EVRALIX.EFDC;
using EVRALIX.EE;

namespace EVRALIX
{
    public partial class frmPlotEEChart : Form
    {
        #region Variables Declaration
        protected bool m_view_changed;

        protected bool m_mouseDown;
        private bool m_dragging;
        protected PointF m_prev;
        protected PointF m_current;
        protected DrawMode m_draw;
        protected MouseMode m_active_mode;
        protected MouseMode m_prev_mode;
        protected ModelManager m_manager;
        protected Model m_model;
        protected UnitSystem m_unit;

        /// data statistics diagnostic
        public IODiagnostic Diag;

        /// <summary>
        /// The default constructor creates this list, so it starts empty rather than null.
        /// </summary>
        protected List<PictureBox> picComments;
        protected Comments EVRALIXComment;

        /// <summary>
        /// The constructors leave both lists null, so code that walks them needs them assigned
        /// first.
        /// </summary>
        protected List<EFDCSeries> m_series;
        public List<ChartProfile> m_lprofs;

        /// <summary>
        /// These are the default settings file name, the file dialog filter in the usual
        /// "description|pattern" form, and the INI section name. The default constructor assigns
        /// the same values again.
        /// </summary>
        public string LayoutFile = "CDOT_Chart_Setting.ini";
        public string LayoutFilter = "Setting File (*.ini)|*.ini";
        public string Section = "Chart Setting";
        public int GroupIdx;
        
        public List<int> Groups;

        protected ChartType m_type;
        public float HDRY;

        protected Form m_parent;

        protected ChartAxis tmpAxis;
        /// <summary>
        /// The constructors never create this list. UpdateTimeFrames and LoadIniTimeFrame iterate
        /// it directly, so it must be assigned, for example through TimeFrames, before either is
        /// called.
        /// </summary>
        protected List<TimeFrame> m_frames;
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting the model through this property only replaces the field. Unlike the model
        /// constructor, it does not update m_unit or the chart's date base and options.
        /// </summary>
        public Model Model { get { return m_model; } set { m_model = value; } }
        public ModelManager Manager { get { return m_manager; } set { m_manager = value; } }
        /// <summary>
        /// The getter hands out the same list object, so changes made by the caller are seen by
        /// this form.
        /// </summary>
        public List<TimeFrame> TimeFrames { get { return m_frames; } set { m_frames = value; } }
        public DateTime CurTime;
        public bool IsProcess;
        public bool[] isToggleKey = new bool[3]; 
        public bool[] BoxWisker;
        string ExportFile = "";
        #region Events
        /// <summary>
        /// Handles Setting Time Frame button click
        /// </summary>
        public event EventHandler<EventArgs> SettingTimeFrameClicked;
        /// <summary>
        /// Handles Goto Time button click
        /// </summary>
        public event EventHandler<EventArgs> GotoTimeClicked;
        /// <summary>
        /// parent and SetTimeGlobal are plain delegate fields, not events. Any holder of the form
        /// can therefore overwrite or invoke them directly.
        /// </summary>
        public event EventHandler OnToggleJulianDates;
        public event EventHandler OnClose;
        public event EventHandler OnTime;
        public EventHandler parent;
        public event EventHandler OncurStation;
        public event EventHandler OnSize;
        public EventHandler SetTimeGlobal;

        #endregion
        /// <summary>
        /// The model constructor sets this to TimeSeries, and no shown code changes it.
        /// </summary>
        public ChartType Type { get { return m_type; } }
        #endregion

        public List<EFDCSeries> OrgSeries;

        private double m_xMin;
        private double m_xMax;
        private float m_zoomFactor;
        private float m_zoomStep;
        private double m_timeOffset;
        public object ptCellInfo;
        public List<Station> CalTrack;
        // Set when the chart has loaded; the mouse handlers do nothing before.
        private bool initiated;
        // The Y title saved while the probability view shows its own.
        private string m_yTitle;
        // The width of a box-and-whisker interval, in days.
        private double m_boxInterval;
        // The 1st and 2nd hours of the moving average.
        private float m_avgHour1;
        private float m_avgHour2;

        #region Constructors
        /// <summary>
        /// Only fields are set before InitializeComponent. The chart, legend box and toolbars do
        /// not exist until that call returns, so code that touches them must come after it.
        /// </summary>
        public frmPlotEEChart()
        { 
            m_prev = new PointF(0, 0);
            m_current = new PointF(0, 0);

            // The current and previous mouse modes both start as zoom selection, so falling back
            // to the previous mode before any change keeps zoom selection.
            m_active_mode = MouseMode.DrawZoomSelection;
            m_prev_mode = MouseMode.DrawZoomSelection;
            picComments = new List<PictureBox>();

            LayoutFile = "CDOT_Chart_Setting.ini";
            LayoutFilter = "Setting File (*.ini)|*.ini";
            Section = "Chart Setting";
            // Other numeric fields, such as m_zoomStep, m_xMin and m_timeOffset, keep the default
            // value zero here.
            m_zoomFactor = 1f;
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() ensures every control exists before the body below configures the
        /// chart.
        /// </summary>
        public frmPlotEEChart(Form parent, Model model) : this()
        {
            // The form joins its parent only when the parent is an MDI container. It then hides
            // its file, view and settings menus, the menu strip and the main toolbar. A parent
            // that is not an MDI container is only stored in m_parent.
            if (parent != null && parent.IsMdiContainer)
            {
                MdiParent = parent;
                ShowToolStripMenu(false);
                this.MainToolStrip.Visible = false;
            }

            m_model = model;
            // With a null model, m_unit keeps its default value. ChangeUnitSystem later compares
            // against that value.
            if (m_model != null) m_unit = m_model.Units;
            m_parent = parent;
            m_type = ChartType.TimeSeries;
            this.timeControl1.Visible = false;
            // The chart takes the model's date base and its LPOpt, IJin and DrapeFile settings
            // only when a model is given. Otherwise it keeps its own.
            if (m_model != null) EEChart1.DateBase = m_model.Timing.DateBase;
            EEChart1.ChartType = (int)m_type;
            EEChart1.Invalidate();
            if (model != null)
            {
                EEChart1.LPOpt = model.LPOpt;
                EEChart1.IJin = model.IJin;
                EEChart1.DrapeFile = model.DrapeFile;
            }
            // The legend is added to the chart and anchored first. Its location is then
            // overwritten with picLegend's current position, so the legend ends up wherever
            // picLegend sits.
            EEChart1.Legend.AddToParent(EEChart1, true);
            EEChart1.Legend.LocateAnchor();

            EEChart1.Legend.Location = this.picLegend.Location;
            this.picLegend.Invalidate();

        }
        #endregion

        /// <summary>
        /// Only the picLegend box moves here. EEChart1.Legend.Location is not changed by this call.
        /// </summary>
        public void UpdateLegendPos(int left, int top)
        {
            picLegend.Left = left;
            picLegend.Top = top;
        }

        #region Unit change
        /// <summary>
        /// Update axis so that proper unit is used.
        /// </summary>
        public virtual void ChangeUnitSystem(UnitSystem unit_system)
        {
            // Returning early when the unit is unchanged avoids a full axis and series rebuild.
            // Otherwise both axes are rebuilt, then the series axes, and the chart and legend are
            // repainted in the new unit.
            if (m_unit == unit_system) return;
            m_unit = unit_system;
            UpdateAxis(true, true);
            UpdateSeriesAxis();
            EEChart1.Invalidate();
            picLegend.Invalidate();
        }

        /// <summary>
        /// A frame still marked newly created is put on the chart and given this form's handlers.
        /// Its flag is then cleared, so calling again does not subscribe the handlers twice.
        /// Handlers added to this form's events later are not passed to frames already attached.
        /// The time defaults to 0.
        /// </summary>
        public void UpdateTimeFrames(bool global, double time = 0)
        {
            foreach (TimeFrame tf in m_frames)
            {
                if (tf.IsNewlyCreated)
                {
                    // The visibility is saved before AddToParent and restored afterwards, so
                    // attaching a frame keeps the visibility that was read for it.
                    bool visible = tf.Visible;
                    tf.AddToParent(EEChart1, false);
                    tf.Visible = visible;
                    if (GotoTimeClicked != null)
                        tf.GotoTimeClicked += GotoTimeClicked;
                    if (SettingTimeFrameClicked != null)
                        tf.SettingTimeFrameClicked += SettingTimeFrameClicked;

                    tf.IsNewlyCreated = false;
                }
                // Every frame, whether new or already attached, is moved to the given time.
                tf.UpdateTime(time);
            }
        }

        /// <summary>
        /// Load Time Frame
        /// </summary>
        public void LoadIniTimeFrame(IniFile fi, string Section)
        {
            // Any exception ends the load without a message. Frames added so far stay in m_frames,
            // but UpdateTimeFrames is not reached, so they are neither put on the chart nor given
            // handlers.
            try
            {
                string name="", m_section="";
                // When the count is missing or 0, the method returns before touching the existing
                // frames, so the current frames stay as they are.
                int count = fi.ReadInteger(Section, "TimeFrameCount", 0);
                if (count == 0) return;
                // Old frames are taken off the chart's control list before the list is cleared, so
                // replaced frames do not stay on screen or keep receiving events.
                foreach (TimeFrame tf in m_frames)
                    EEChart1.Controls.Remove(tf);

                m_frames.Clear();

                for (int i = 0; i < count; i++)
                {
                    TimeFrame f = new TimeFrame(this.m_model, 0f);
                    // Each frame reads its own subsection. For example, with Section "Chart
                    // Setting" and i = 0, it reads "Chart Setting\TimeFrame-1".
                    name = string.Format("TimeFrame-{0}", i + 1);
                    m_section = Section + "\\" + name;
                    f.ReadIniFile(fi, m_section, "");
                    // find source
                    if (f.SourceID != -1)
                    {
                        switch (f.Type)
                        {
                            case FrameType.TimeSeries:
                            case FrameType.OpenBCTS:
                                BoundaryType st = (BoundaryType)f.SourceType;
                                // Frames of an open boundary (its face is the source type) come
                                // from the level boundary groups. The match is on the group's ID,
                                // not on its position in the list.
                                if (st == BoundaryType.South || st == BoundaryType.East || st == BoundaryType.West || st == BoundaryType.North)
                                {
                                    foreach (BoundaryGroup bcg in m_model.BcGroupLevel)
                                        if (bcg.ID == f.SourceID)
                                        {
                                            f.Source = bcg;
                                            f.ID = bcg.Name;
                                            // PrimaryId is 1-based. For example, PrimaryId 3 reads
                                            // PSER[2], which is allowed only when 2 < NPSER. A
                                            // PrimaryId of 0 or one past the series count assigns
                                            // null data.
                                            if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NPSER) f.AssignData(m_model.PSER[bcg.PrimaryId - 1]);
                                            else f.AssignData(null);
                                            break;
                                        }
                                }
                                else if (st == BoundaryType.Flow)
                                {
                                    foreach (BoundaryGroup bcg in m_model.BcGroupFlow)
                                        if (bcg.ID == f.SourceID)
                                        {
                                            f.Source = bcg;
                                            f.ID = bcg.Name;
                                            if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQSER) f.AssignData(m_model.QSER[bcg.PrimaryId - 1]);
                                            else f.AssignData(null);
                                            break;
                                        }
                                }
                                else if (st == BoundaryType.WR)
                                {
                                    // Here a group matches only when its PrimaryId is also within
                                    // NQWRSR. A group with the right ID but an out-of-range series
                                    // is passed over, and the frame's Source stays unset if
                                    // nothing else matches.
                                    foreach (BoundaryGroup bcg in m_model.BcGroupWR)
                                        if (bcg.ID == f.SourceID && bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQWRSR)
                                        {
                                            f.Source = bcg;
                                            f.ID = bcg.Name;
                                            if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQWRSR) f.AssignData(m_model.QWRSR[bcg.PrimaryId - 1]);
                                            else f.AssignData(null);
                                            break;
                                        }
                                }
                                else if (st == BoundaryType.Struct)
                                {
                                    foreach (BoundaryGroup bcg in m_model.BcGroupStruct)
                                        if (bcg.ID == f.SourceID)
                                        {
                                            f.Source = bcg;
                                            f.ID = bcg.Name;
                                            // Structure series are bounded by the STRSER list's
                                            // Count rather than a separate counter.
                                            if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.STRSER.Count) f.AssignData(m_model.STRSER[bcg.PrimaryId - 1]);
                                            else f.AssignData(null);
                                            break;
                                        }
                                }
                                else if (st == BoundaryType.JetPlume)
                                {
                                    foreach (BoundaryGroup bcg in m_model.BcGroupJet)
                                        if (bcg.ID == f.SourceID)
                                        {
                                            f.Source = bcg;
                                            f.ID = bcg.Name;
                                            // A jet plume frame first tries the withdrawal-return
                                            // series and then the flow series, using the same
                                            // 1-based PrimaryId. If neither index is in range,
                                            // AssignData is not called and the frame keeps the
                                            // data it was constructed with.
                                            if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.QWRSR.Count && m_model.QWRSR.Count > 0)
                                                f.AssignData(m_model.QWRSR[bcg.PrimaryId - 1]);
                                            else if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.QSER.Count && m_model.QSER.Count > 0)
                                                f.AssignData(m_model.QSER[bcg.PrimaryId - 1]);
                                            break;
                                        }
                                }
                                // This break leaves the switch. The breaks inside the loops above
                                // only stop the foreach once a group has matched.
                                break;
                            case FrameType.WindVector:
                                // Wind frames index WSER directly by SourceID as a zero-based
                                // position, unlike boundary frames, which match on a group ID. An
                                // out-of-range ID throws, and the catch ends the whole load.
                                WindDataSeries s = m_model.WindModule.WSER[f.SourceID];
                                f.Source = s;
                                f.ID = s.Name;
                                f.AssignData(s);
                                break;
                            case FrameType.ATM:
                                AtmosphericDataSeries ds = m_model.AtmModule.ASER[f.SourceID];
                                f.Source = ds;
                                f.ID = ds.Name;
                                // For atmospheric frames, the source type is also stored in f.ATM.
                                f.ATM = f.SourceType;
                                f.AssignData(ds);
                                break;
                        }
                    }
                    // Control properties are read from the same subsection after the source is
                    // resolved. Only after that is the frame added to the list.
                    fi.ReadControl(f, m_section, "", true, true);
                    m_frames.Add(f);
                }

                // m_manager must be set before this line, or the exception is caught and the
                // loaded frames are never attached to the chart.
                Model activeModel = (Model)m_manager.ActiveModel;
                // The current time is read from the time control against the model's date base and
                // passed on, so every frame, old or new, shows that time.
                double t = timeControl1.GetTime(m_model.Timing.DateBase);
                UpdateTimeFrames(true, t);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Passing true shows the menus and passing false hides them. The model constructor passes
        /// false when it docks into an MDI parent.
        /// </summary>
        protected void ShowToolStripMenu(bool hidden)
        {
            fileToolStripMenuItem1.Visible = hidden;
            viewToolStripMenuItem.Visible = hidden;
            settingsToolStripMenuItem.Visible = hidden;
            MenuToolStrip.Visible = hidden;
        }

        /// <summary>
        /// The base form does nothing on time scroll. A derived form can override this to react.
        /// </summary>
        public virtual void timeControl1_TimeScroll(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The setter only replaces the field reference. It does not place the new chart on the
        /// form or move the legend and frames onto it.
        /// </summary>
        public EFDCChart EFDC_Chart { get { return EEChart1; } set { EEChart1 = value; } }
        /// <summary>
        /// Both titles are read from and written to the chart's title objects directly. No copy is
        /// held here.
        /// </summary>
        public virtual string MainTitle { get { return EEChart1.MainTitle.Text; } set { EEChart1.MainTitle.Text = value; } }

        public virtual string SubTitle { get { return EEChart1.SubTitle.Text; } set { EEChart1.SubTitle.Text = value; } }

        #region Controls
        private MenuStrip tsTitle;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem toolIni;
        private ToolStripMenuItem toolReportMenu;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem toolAnimationMenu;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        protected ToolStripButton btnAnimation;
        private ToolStripButton toolStripButton16;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton18;
        private ToolStripButton toolStripButton19;
        private ToolStripSeparator toolStripSeparator13;
        protected ToolStripButton btnPreviousSeries;
        protected ToolStripButton btnNextSeries;
        protected ToolStripMenuItem btnSaveAllLayout;
        protected ToolStripDropDownButton btnContour;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripSeparator toolStripMenuItem18;
        protected ToolStripButton btnSaveAll;
        protected TimeControl timeControl1;
        private ToolStripButton toolStripButton20;
        private ToolStripButton toolStripButton21;
        private Panel panel1;
        protected PictureBox picLegend;
        private Label label1;
        private PictureBox pictureBox1;
        protected EFDCChart EEChart1;
        private SplitContainer splitContainer1;
        protected StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        protected ToolStripStatusLabel toolStripStatusLabel2;
        protected ToolStripProgressBar toolStripProgressBar1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        protected ToolStripMenuItem toolStripMenuItem24;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripButton toolStripButton22;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripSeparator toolStripSeparator21;
        protected ToolStripButton btnPreviousInterval;
        protected ToolStripButton btnNextInterval;
        protected ToolStripTextBox txtCurPage;
        // The controls InitializeComponent creates that the list above does not hold.
        protected MenuStrip MenuToolStrip;
        protected ToolStripMenuItem viewToolStripMenuItem;
        protected ToolStripMenuItem plotDataToolStripMenuItem;
        protected ToolStripMenuItem zoomConstrolToolStripMenuItem1;
        protected ToolStripMenuItem btnPreviousStation;
        protected ToolStripMenuItem btnNextStation;
        protected ToolStripMenuItem btnStyle;
        protected ToolStripMenuItem plotToolStripMenuItem;
        protected ToolStripMenuItem fileToolStripMenuItem1;
        protected ToolStripMenuItem dataSeriesToolStripMenuItem;
        protected ToolStripMenuItem importToolStripMenuItem;
        protected ToolStripMenuItem exportToolStripMenuItem;
        protected ToolStripMenuItem settingsToolStripMenuItem;
        protected ToolStripMenuItem zoomExtentToolStripMenuItem1;
        protected ToolStripMenuItem zoomInToolStripMenuItem;
        protected ToolStripMenuItem zoomOutToolStripMenuItem;
        protected ToolStripMenuItem saveLayoutToolStripMenuItem;
        protected ToolStripMenuItem loadLayoutToolStripMenuItem;
        protected ToolStripMenuItem settingToolStripMenuItem;
        protected ToolStripContainer ContainerToolStripPanel;
        protected Panel picBackGround;
        protected Label lblCellInfo;
        protected PictureBox picComment;
        protected ToolStripStatusLabel txtPlotType;
        protected ToolStrip MainToolStrip;
        protected ToolStripButton btnOpen;
        protected ToolStripButton btnSave;
        protected ToolStripButton btnPlot;
        protected ToolStripButton btnGraphics;
        protected ToolStripButton btnDataSeries;
        protected ToolStripButton btnImport;
        protected ToolStripButton btnExport;
        protected ToolStripButton btnComments;
        protected ToolStripButton btnMarker;
        protected ToolStripButton btnShowGrid;
        protected ToolStripSplitButton btnAxisFonts;
        protected ToolStripMenuItem AxisMenuItem;
        protected ToolStripMenuItem increaseFontMenuItem;
        protected ToolStripMenuItem decreaseFontMenuItem;
        protected ToolStripMenuItem increaseLegendMenuItem;
        protected ToolStripMenuItem decreaseLengentMenuItem;
        protected ToolStripButton btnSetting;
        protected ToolStripButton btnApplyStyle;
        protected ToolStripButton btnMoveLeft;
        protected ToolStripButton btnMoveDown;
        protected ToolStripButton btnMoveUp;
        protected ToolStripButton btnMoveRight;
        protected ToolStripButton btnZoomIn;
        protected ToolStripButton btnZoomOut;
        protected ToolStripButton btnZoomExtents;
        protected ToolStripButton btnSelectRange;
        protected ToolStripButton btnSelectStation;
        protected ToolStripButton btnSelectCell;
        protected ToolStripTextBox txtCurStation;
        protected ToolStripMenuItem showContourToolStripMenuItem;
        protected ToolStripMenuItem contourSettingsToolStripMenuItem;
        protected MenuStrip ToolStripMenu;
        protected ToolStripMenuItem zoomConstrolToolStripMenuItem;
        protected ToolStripMenuItem zoomInStationToolStripMenuItem;
        protected ToolStripMenuItem zoomOutStationToolStripMenuItem;
        protected ToolStripMenuItem viewLayerRangeToolStripMenuItem;
        protected ToolStripMenuItem layerRangeControlToolStripMenuItem;
        protected ToolStripMenuItem cellControlToolStripMenuItem;
        protected ToolStripMenuItem previousCellToolStripMenuItem;
        protected ToolStripMenuItem nextCellToolStripMenuItem;
        protected ToolStripMenuItem foramtToolStripMenuItem;
        protected ToolStripMenuItem layerToolStripMenuItem;
        protected ToolStripMenuItem previousLayerToolStripMenuItem;
        protected ToolStripMenuItem showGridToolStripMenuItem;
        protected ToolStripMenuItem viewControlToolStripMenuItem;
        protected ToolStripMenuItem previousNextLayerToolStripMenuItem;
        protected ToolStripMenuItem showGridToolStripMenuItem2;
        protected ToolStripMenuItem applyStyleToolStripMenuItem;
        #endregion
    }
}
