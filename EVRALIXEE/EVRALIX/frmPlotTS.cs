/*
 * Plots model results as time series on the inherited chart. TimeseriesPlot works through each
 * extraction layer. For each one it finds the start and end time indices, fetches the per-cell
 * data, and passes it to one of four builders (grid, wind, atmospheric or general), which create
 * or refill EFDCSeries. The flag EFDC_Chart.IsSettingLoaded is shared by all of them. When it is
 * false the builders create series with new axes and titles; when it is true they refill the
 * series a layout file restored, found by layer and cell index. WriteIniFile and ReadIniFile save
 * and restore the time range, cells, layers and option flags, and ReadIniFile holds
 * IsSettingLoaded true only while it replots. Files dropped on the chart add series as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using EVRALIX.EFDC;
using EVRALIX.EE;

namespace EVRALIX
{

    /// <summary>
    /// Time-series chart form that keeps the layers, cells and time range of its last plot so a
    /// layout file can rebuild it.
    /// </summary>
    public class frmPlotTS : frmPlotEEChart
    {
        #region Variables
        /// <summary>
        /// Both times stay at -1 until TimeseriesPlot stores its range; WriteIniFile writes them as
        /// StartTime and EndTime.
        /// </summary>
        public double TimeStart;
        public double TimeEnd ;
        protected bool ApplySetting;
        private List<Cell> m_listCell;
        /// <summary>
        /// List of Timeseries <see cref="Cell"/>
        /// </summary>
        public List<Cell> ListCell { get => m_listCell; set => m_listCell = value; }
        /// <summary>
        /// Layers of the last plot. ReadIniFile clears and rebuilds them, and WriteIniFile writes
        /// each one as a LAYER_n section in list order.
        /// </summary>
        public EFDCLayerManager tmpLayers;
        /// <summary>
        /// Written as TimeseriesOption. ReadIniFile rebuilds layers and replots only when the value
        /// read is ExtractResult.
        /// </summary>
        public TimeSeriesPlotType TSPlotType;
        /// <summary>
        /// This field and the option fields below hold the settings of a boundary forcing plot;
        /// ReadIniFile copies them from the file when isBCTS is set.
        /// </summary>
        public DataSeriesType bcSeriesGrpType;
        public int idxBC;
        public int TSType;
        public int LyrOpt;
        public int clsOpt;
        /// <summary>
        /// The three flag arrays start empty, so WriteIniFile can write zero counts before any
        /// plot. Their flags are written with indices starting at 1.
        /// </summary>
        public bool[] isSeries;
        public bool[] isLayer;
        public bool[] isClasses;
        public bool isAVG;
        public bool isSUM;
        /// <summary>
        /// BindingSeriestoChart invalidates the chart only when this is above zero; each
        /// constructor starts it at -1.
        /// </summary>
        private int m_drawCount;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Sets only the field defaults. No model, chart type, drag-drop handlers or icon are set
        /// up here.
        /// </summary>
        public frmPlotTS()
        {
            InitializeComponent();
            m_drawCount = -1;
            TimeStart = -1;
            TimeEnd = -1;

            // An empty manager and empty arrays give WriteIniFile something to count before any
            // plot has run.
            tmpLayers = new EFDCLayerManager();
            isSeries = new bool[0];
            isLayer = new bool[0];
            isClasses = new bool[0];
        }

        /// <summary>
        /// Makes a time-series form for a model. It sets the chart type, accepts dropped files,
        /// hooks key handling, hides the animation button and loads the settings icon.
        /// </summary>
        public frmPlotTS(Form parent, Model model)
            : base(parent, model)
        {
            InitializeComponent();
            m_drawCount = -1;
            TimeStart = -1;
            TimeEnd = -1;
            tmpLayers = new EFDCLayerManager();
            isSeries = new bool[0];
            isLayer = new bool[0];
            isClasses = new bool[0];

            // m_type has to be set first, because the chart receives it as an int on the next
            // line.
            m_type = ChartType.TimeSeries;
            this.EEChart1.ChartType = (int)m_type;

            // Dropping files on the chart reaches EEChart1_DragDrop, which loads each file as a
            // new series.
            this.EEChart1.AllowDrop = true;
            this.EEChart1.DragEnter += new DragEventHandler(EEChart1_DragEnter);
            this.EEChart1.DragDrop += new DragEventHandler(EEChart1_DragDrop);
            this.EEChart1.PreviewKeyDown +=
      new PreviewKeyDownEventHandler(EEChart1_PreviewKeyDown);

            // ToString gives the caption, with the model's RunID appended when a model is set.
            Text = ToString();

            btnAnimation.Visible = false;

            Section = "FrmTimeSeries Settings";

            // The icon is looked up under Resources beside the executable; when the file is
            // missing the default icon stays.
            try
            {
                string iconFile = System.IO.Path.Combine(Application.StartupPath, string.Format("Resources\\{0}", Utilities.SettingsIcon));
                if (File.Exists(iconFile))
                {
                    Icon = new Icon(iconFile);
                }
            }
            catch
            {
            } // do nothing, use default icon
        }

        /// <summary>
        /// Like the model constructor, but it also stores the manager and leaves the chart type and
        /// animation button as they are. TimeseriesPlot reads m_manager for the time tolerance, and
        /// ReadIniFile uses it to find models.
        /// </summary>
        public frmPlotTS(Form parent, Model model, ModelManager manager)
            : base(parent, model)
        {
            InitializeComponent();
            m_drawCount = -1;
            TimeStart = -1;
            TimeEnd = -1;

            tmpLayers = new EFDCLayerManager();
            isSeries = new bool[0];
            isLayer = new bool[0];
            isClasses = new bool[0];

            m_manager = manager;
            this.EEChart1.AllowDrop = true;
            this.EEChart1.DragEnter += new DragEventHandler(EEChart1_DragEnter);
            this.EEChart1.DragDrop += new DragEventHandler(EEChart1_DragDrop);
            this.EEChart1.PreviewKeyDown +=
      new PreviewKeyDownEventHandler(EEChart1_PreviewKeyDown);

            EEChart1.Invalidate();
            picLegend.Invalidate();
            Text = ToString();

            Section = "FrmTimeSeries Settings";

            try
            {
                string iconFile = System.IO.Path.Combine(Application.StartupPath, string.Format("Resources\\{0}", Utilities.SettingsIcon));
                if (File.Exists(iconFile))
                {
                    Icon = new Icon(iconFile);
                }
            }
            catch
            {
            } // do nothing, use default icon
        }


        /// <summary>
        /// Chains to the model constructor, then shows the given series on the chart.
        /// </summary>
        public frmPlotTS(Form parent, Model model, List<EFDCSeries> Series)
            : this(parent, model)
        {
            m_series = Series;
            if (m_series != null)
            {
                // A null list leaves the chart empty; it only sets m_series to null.
                this.BindingSeriestoChart(Series);
            }

            EEChart1.Invalidate();
            picLegend.Invalidate();
            Text = ToString();

            Section = "FrmTimeSeries Settings";

            try
            {
                string iconFile = System.IO.Path.Combine(Application.StartupPath, string.Format("Resources\\{0}", Utilities.SettingsIcon));
                if (File.Exists(iconFile))
                {
                    Icon = new Icon(iconFile);
                }
            }
            catch
            {

            } // do nothing, use default icon
        }

        /// <summary>
        /// Opens the layout dialog in load mode. After OK it rebuilds the comment pictures and puts
        /// the legend picture where the chart legend now is.
        /// </summary>
        public override void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LoadSaveLayout("*.tschart", true))
            {
                // The old comment pictures are removed before the loaded layout is drawn and
                // before InitPicComments creates them again.
                RemovePicComments();

                EEChart1.Invalidate();
                picLegend.Invalidate();

                picLegend.Location = EEChart1.Legend.Location;
                InitPicComments();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the same dialog in save mode with the .tschart filter; the result is ignored.
        /// </summary>
        public override void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadSaveLayout("*.tschart", false);
        }

        /// <summary>
        /// The dialog receives the model, this form, the file filter and the mode, and it is
        /// centred over this form.
        /// </summary>
        public bool LoadSaveLayout(string filter, bool loadSettings)
        {
            frmSaveLoadSettings frmLayout = new frmSaveLoadSettings(m_model, this, filter, loadSettings);

            Utilities.SetControlCenter(this, frmLayout);

            // The dialog is shown modally, so the return value reflects what the user chose.
            return frmLayout.ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// Runs after the series constructor. When getlayout is set it applies the general
        /// time-series chart properties again, and it rescales the axes if any series shows a
        /// contour.
        /// </summary>
        public frmPlotTS(Form parent, Model model, List<EFDCSeries> Series, bool getlayout = true) : this(parent, model, Series)
        {
            if (getlayout)
            {
                EEChart1.Set_Properties(TS_General.ChartTS, false, false, false, true);
            }
            // The axes are rescaled only when at least one series has IsShowContour set.
            if (Series.Where(s => s.IsShowContour).ToList().Count > 0)
            {
                UpdateAxis(true, false);
            }
            EEChart1.Invalidate();
            picLegend.Invalidate();

            Text = ToString();
        }

        /// <summary>
        /// Adds the series straight to the chart, without binding axis titles.
        /// </summary>
        public void AddSeries(EFDCSeries series)
        {
            EEChart1.Add(series);
        }

        /// <summary>
        /// Replaces the chart's series list with the visible series of Series; invisible ones are
        /// not added at all. A series with no LineStyle is given a black pen one pixel wide.
        /// isBinding marks which axes already have a title: index 0 is left, 1 right, 2 bottom and
        /// 3 top.
        /// </summary>
        public void BindingSeriestoChart(List<EFDCSeries> Series)
        {
            int iSeries = 0;
            // Without a model the date base falls back to the OLE Automation zero date.
            EEChart1.DateBase = m_model != null ? m_model.Timing.DateBase : DateTime.FromOADate(0);
            bool[] isBinding = new bool[] { false, false, false, false};
            EEChart1.Series = new List<EFDCSeries>();
            foreach (EFDCSeries s in Series)
            {
                if (!s.Visible)
                {
                    continue;
                }
               

                if (s.LineStyle == null)
                {
                    s.LineStyle = new Pen(Color.Black, 1);
                }

                // Only the first series docked on each side sets that axis title and makes it
                // visible; later series on the same side leave it unchanged.
                if (!isBinding[0] && s.YDockType == DockStyle.Left)
                {
                    EEChart1.LeftAxis.Visible = true;
                    EEChart1.LeftAxis.Title = s.YAxis.Title;
                    isBinding[0] = true;
                }
                else if (!isBinding[1] && s.YDockType == DockStyle.Right)
                {
                    EEChart1.RightAxis.Visible = true;
                    EEChart1.RightAxis.Title = s.YAxis.Title;
                    isBinding[1] = true;
                }

                if (!isBinding[2] && s.XDockType == DockStyle.Bottom)
                {
                    EEChart1.BottomAxis.Visible = true;
                    EEChart1.BottomAxis.Title = s.XAxis.Title;
                    isBinding[2] = true;
                }
                else if (!isBinding[3] && s.XDockType == DockStyle.Top)
                {
                    EEChart1.TopAxis.Visible = true;
                    EEChart1.TopAxis.Title = s.XAxis.Title;
                    isBinding[3] = true;
                }

                EEChart1.Add(s);
                iSeries++;
            }
            
            // Once every series is added, the time-series chart properties are applied and the
            // axes are rescaled to the new data.
            EEChart1.Set_Properties(TS_General.ChartTS, false, false, false, true);
            UpdateAxis(true, false);
            
      
            EEChart1.ChartType = (int)m_type;
            // The chart is invalidated only after m_drawCount has become positive; the legend is
            // always resized and repainted.
            if(m_drawCount > 0)
            {
                EEChart1.Invalidate();
            }
            // The legend size is recomputed from the new series list before the legend picture
            // repaints.
            EEChart1.Legend.UpdateSize();
            picLegend.Invalidate();
        }

        /// <summary>
        /// Each chart repaint also repaints the separate legend picture, so the legend stays in
        /// step with the chart.
        /// </summary>
        public override void EEChart1_Paint(object sender, PaintEventArgs e)
        {
            picLegend.Invalidate();
        }

        /// <summary>
        /// The base class converts the units; both pictures are then repainted to show the new
        /// values.
        /// </summary>
        public override void ChangeUnitSystem(UnitSystem unit_system)
        {
            base.ChangeUnitSystem(unit_system);
            EEChart1.Invalidate();
            picLegend.Invalidate();
        }

        /// <summary>
        /// After the base zoom, UpdateAxis runs with false for both arguments, then both pictures
        /// are repainted.
        /// </summary>
        public override void btnZoomExtents_Click(object sender, EventArgs e)
        {
            base.btnZoomExtents_Click(sender, e);
            UpdateAxis(false, false);
            EEChart1.Invalidate();
            picLegend.Invalidate();
        }

        /// <summary>
        /// Opens the series editor on the chart's own series and legend. Its caption depends on the
        /// chart type. On OK the legend picture's visibility follows the legend, and the axes are
        /// rescaled.
        /// </summary>
        public override void dataSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEFDCSeries dlg = new frmEFDCSeries(this.EEChart1.Series, this.EEChart1.Legend, false);
            if (Type == ChartType.VerticalProfile || Type == ChartType.LongitudinalProfile)
            {
                dlg.Text = "Vertical/Longitudinal Profile Chart Series";
            }
            else
            {
                dlg.Text = "TimeSeries Chart Series";
            }
            Utilities.SetControlCenter(this, dlg);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.picLegend.Visible = EEChart1.Legend.Visible;
                this.UpdateAxis(true, false);
                this.EEChart1.Invalidate();
                this.picLegend.Invalidate();
            }
        }

        #endregion Constructors

        #region methods
        #region Plot
        #region Grid
        /// <summary>
        /// Builds the series for the TimeStep parameter. On a fresh plot it creates a series. While
        /// a layout is loaded it looks the series up by layer ID and cidx, and returns when none
        /// matches. NaN values become InvalidFlag points, so their times stay in the series.
        /// </summary>
        private void GridTimeSeries(float[][][] data, EFDC.Parameter.Parameter defaultPar, EFDC_Layer lyr, bool useRightAxis, int cidx, long i0, long iN, ref bool setvis, IODiagnostic diag = null)
        {
            EFDCSeries series = null;

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series = new EFDCSeries(EFDC_Chart);
            }
            else
            {
                series = FindSeries(lyr.ID, cidx);
            }

            if (series == null)
            {
                return;
            }
            // Points are cleared so a series reused from a layout does not keep its old points.
            series.Points.Clear();

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.layer = lyr;
                // The X axis takes the chart's bottom axis title and day units.
                series.XAxis = new ChartAxis(EEChart1, DockStyle.Bottom, true, EFDC_Chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

                // Find out if right axis yaxis should be used
                if (useRightAxis && defaultPar != null && defaultPar != lyr.Parameter && defaultPar.DisplayUnits != null &&
                     lyr.Parameter.DisplayUnits.Abbr != defaultPar.DisplayUnits.Abbr)
                {
                    series.YDockType = DockStyle.Right;
                    series.YAxis = new ChartAxis(EEChart1, DockStyle.Right, true, lyr.Parameter.Desc, lyr.Parameter.Units);
                    series.YQuantity = lyr.Parameter;

                    // The right axis is used only when useRightAxis is set and defaultPar is
                    // another parameter whose unit abbreviation differs from the layer's. In that
                    // case the chart's right axis takes this parameter and its title.
                    EFDC_Chart.RightAxisQuantity = lyr.Parameter;
                    EFDC_Chart.RightAxis.Title.Text = series.YAxis.Title.Text;
                }
                else
                {
                    series.YDockType = DockStyle.Left;
                    series.YAxis = new ChartAxis(EEChart1, DockStyle.Left, true, lyr.Parameter.Desc, lyr.Parameter.Units);
                    series.YQuantity = lyr.Parameter;
                }
            }
            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.Title = lyr.Name;
            }
            // iN is turned from an end index into a row count. For example, i0 = 10, iN = 14 and
            // 20 rows give 5 points at times[10] to times[14].
            if (data[cidx].Length > 0)
            {
                double[] times = m_model.GetTimes(lyr.Parameter.ID, false, diag);
                iN = Math.Min(iN - i0 + 1, data[cidx].Length);
                for (int i = 0; i < iN; i++)
                {
                    if (data[cidx][i] != null)
                    {
                        if (!float.IsNaN(data[0][i][0]))
                        {
                            series.Add((float)times[i0 + i], data[0][i][0]);
                        }
                        else
                        {
                            series.Add((float)times[i0 + i], series.InvalidFlag);
                        }
                    }
                }
            }
            // Only a newly created series is added; a series found through FindSeries is already
            // on the chart.
            if (!EFDC_Chart.IsSettingLoaded)
            {
                EFDC_Chart.Add(series);
            }

            // setvis is set once a series has been handled, even one with no points, so
            // TimeseriesPlot reports success.
            if (!setvis)
            {
                setvis = true;
            }
        }

        /// <summary>
        /// Builds a series from the model's ASER list in memory. The layer's ClassOption picks the
        /// entry and its LayerOption picks the column. Rows outside TBEGIN to TEND and NaN values
        /// are skipped rather than flagged.
        /// </summary>
        private void HVACTimeSeries(float[][][] data, EFDC.Parameter.Parameter defaultPar, EFDC_Layer lyr, bool useRightAxis, 
            int cidx, long i0, long iN, ref bool setvis)
        {
            // A class option outside the ASER list ends the method without a series, and setvis is
            // left unchanged.
            if (lyr.ClassOption < 0 || lyr.ClassOption >= m_model.AtmModule.ASER.Count)
            {
                return;
            }

            AtmosphericDataSeries aser = m_model.AtmModule.ASER.ToArray()[lyr.ClassOption];
            // A layer option outside the column range falls back to column 0.
            int iL = (lyr.LayerOption >= 0 && lyr.LayerOption < aser.ColCnt) ? lyr.LayerOption : 0;

            EFDCSeries series = null;

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series = new EFDCSeries(EFDC_Chart);
                // The layer ID and cell index are stored, so FindSeries can match this series when
                // a layout is reloaded.
                series.LayerIdx = lyr.ID;
                series.CellIdx = cidx;
            }
            else
            {
                series = FindSeries(lyr.ID, cidx);
            }

            if (series == null)
            {
                return;
            }

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.layer = lyr;

                series.XAxis = new ChartAxis(EEChart1, DockStyle.Bottom, true, EFDC_Chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

                series.YDockType = DockStyle.Left;
                // The Y axis has no title or units of its own; the units go into the series title
                // instead, so a layer "Air" with column units "degC" becomes "Air_(degC)".
                series.YAxis = new ChartAxis(EEChart1, DockStyle.Left, true, "", null);
            }

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.Title = lyr.Name;
                series.Title += "_(" + aser.Units[iL] + ")";
            }

            series.Points.Clear();

            for (int j = 0; j < aser.RowCnt; j++)
            {
                if (aser.Times[j] < m_model.Timing.TBEGIN || aser.Times[j] > m_model.Timing.TEND)
                {
                    continue;
                }
                if (float.IsNaN(aser.Values[j, iL]))
                {
                    continue;
                }
                series.Add(aser.Times[j], aser.Values[j, iL]);
            }

            if (!EFDC_Chart.IsSettingLoaded)
            {
                EFDC_Chart.Add(series);
            }

            if (!setvis)
            {
                setvis = true;
            }
        }

        #endregion Grid
        /// <summary>
        /// General builder, making one series per cell in listCell from data[k], where k follows
        /// the cell order. It first works out the display name and unit array from the layer's
        /// parameter type. Then it decides whether the series belong on the right axis. A series is
        /// added to the chart only when it has at least one point.
        /// </summary>
        private void TimeSeriesPlot(List<Cell> listCell, float[][][] data, EFDC.Parameter.Parameter defaultPar, Units[] unitList, EFDC_Layer lyr, bool useRightAxis, int cidx, long i0, long iN, ref bool setvis, IODiagnostic diag = null)
        {
            if (data == null || listCell == null)
            {
                return;
            }

            // k advances for every cell, including cells whose series gets no points, so data rows
            // and cells stay aligned.
            int k = 0;
            string varName = lyr.Name;
            Units[] unitArray = null;
            EFDC.Parameter.Parameter par = lyr.Parameter;
            // For SEDTOX, WQOption 1 names the series from the vertical aggregation of the layer
            // option and level, and WQOption 2 from the DO cutoff. Any other option keeps the
            // layer name.
            if (par.ID == EVRALIX.EFDC.Parameters.SEDTOX)
            {
                if (lyr.WQOption == 1)
                {
                    varName = "DOC - " + VerticalAggregation.LayerName(lyr.LayerOption, m_model.Grid.KC, lyr.Level);
                }
                else if (lyr.WQOption == 2)
                {
                    varName = string.Format("DO Cutoff = {0}", lyr.DOCutoff);
                }
                unitArray = par.Units;
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
            {
                // These helpers return the display name and pass the matching unit array back
                // through out.
                varName = EFDC.Parameter.ToxicBed.GetToxOpt(lyr.ToxicOption, out unitArray);
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.Toxics)
            {
                varName = EFDC.Parameter.ToxicWC.GetToxOpt(lyr.ToxicOption, out unitArray);
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
            {
                LayerOptions opt = new LayerOptions(lyr);
                varName = EFDC.Parameter.Biota.GetLyrName(m_model, opt, true);
                EFDC.Parameter.Biota.GetUnits((EFDC.WQBioUnitOptions)lyr.WQOption, out unitArray);
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.WQ_Growth_Factor)
            {
                LayerOptions opt = new LayerOptions(lyr);
                varName = EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, opt, true);
                unitArray = par.Units;
            }
            else if (par.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
            {
                varName = EFDC.Parameter.BiotaDensity.GetLyrName(m_model, lyr.ClassOption, true);
                EFDC.Parameter.BiotaDensity.GetUnits((EFDC.WQBioUnitOptions)lyr.WQOption, out unitArray);
            }
            else if (par.ID== EVRALIX.EFDC.Parameters.WQ_Zoo)
            {
                LayerOptions opt = new LayerOptions(lyr);
                varName = EFDC.Parameter.ZooPL.GetLyrName(m_model, opt, true);
                unitArray = par.Units;
            }
            else
            {
                // Other parameters use their own name and units.
                varName = par.Name;
                unitArray = par.Units;
            }

            //Get current variable unit
            Units varUnit = unitArray != null && unitArray.Length > 1 ? unitArray[(int)lyr.Parameter.UnitSystem] : null;
            // The unit in use is the array entry at the parameter's UnitSystem index. A null
            // array, or one with only one entry, gives null and so is never compared.
            Units defaultUnit = unitList != null && unitList.Length > 1 ? unitList[(int)defaultPar.UnitSystem] : null;

            //Use YRight Axis
            bool rightYAxis = useRightAxis && defaultPar != null && (defaultPar.ID != par.ID || (defaultUnit != null && varUnit != null && varUnit.Abbr != defaultUnit.Abbr));

            EFDCSeries series = null;
            // One series per cell. Cell IDs are zero-based here and shown plus one in the title.
            foreach (Cell cell in listCell)
            {
                if (!EFDC_Chart.IsSettingLoaded)
                {
                    series = new EFDCSeries(EFDC_Chart);
                    series.LayerIdx = lyr.ID;
                    series.CellIdx = cell.ID;
                }
                else
                {
                    // While a layout is loaded, the restored series for this layer and cell is
                    // refilled in place.
                    series = FindSeries(lyr.ID, cell.ID);
                    if (series != null)
                    {
                        series.Points.Clear();
                    }
                }

                // When no restored series matches, a new one is built and filled. It is added to
                // the chart only when IsSettingLoaded is false.
                if (series == null)
                {
                    series = new EFDCSeries(EFDC_Chart);
                }
                series.layer = lyr;
                

                if (!EFDC_Chart.IsSettingLoaded)
                {
                    series.XAxis = new ChartAxis(EEChart1, DockStyle.Bottom, true, EFDC_Chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    // rightYAxis holds when useRightAxis and defaultPar are set and either the
                    // parameter IDs differ or both units exist with different abbreviations.
                    // Salinity plotted against a temperature default goes right, and the same
                    // parameter in the same units stays left.
                    if (rightYAxis)
                    {
                        series.YDockType = DockStyle.Right;
                        series.YAxis = new ChartAxis(EEChart1, DockStyle.Right, true, varName, unitArray);

                        EFDC_Chart.RightAxis.Title.Text = series.YAxis.Title.Text;
                    }
                    else
                    {
                        series.YDockType = DockStyle.Left;
                        series.YAxis = new ChartAxis(EEChart1, DockStyle.Left, true, varName, unitArray);
                    }
                    // The Y axis follows the layer parameter's unit system, so its labels match
                    // the values it plots.
                    series.YAxis.UnitSystem = lyr.Parameter.UnitSystem;
                }

                if (!EFDC_Chart.IsSettingLoaded && cell != null)
                {
                    // For example, cell ID 4 at column 10, row 7 with layer "Salinity" gives
                    // "Cell(5),I(10),J(7) _Salinity".
                    series.Title = ("Cell(" + (cell.ID + 1) + ")" + ",I(" + cell.Col + "),J(" + cell.Row + ")" + " _" + lyr.Name);
                }

                // A cell with no rows in data[k] leaves its series empty, so the series is not
                // added below.
                if (data[k].Length > 0)
                {
                    // Full range of times for this parameter
                    double[] timesOfAllData = m_model.GetTimes(lyr.Parameter.ID, false, diag);

                    // iN is the last requested index: the rows from i0 to it, at most the rows
                    // returned.
                    long rows = Math.Min(iN - i0 + 1, data[k].Length);
                    for (int i = 0; i < rows; i++)
                    {
                        // Rows whose time index would pass the end of the time array are skipped.
                        if (data[k][i] != null && i0 + i < timesOfAllData.Length)
                        {
                            // A NaN value is stored as InvalidFlag at its time instead of being
                            // dropped.
                            if (!double.IsNaN(data[k][i][0]))
                            {
                                series.Add(timesOfAllData[(i0 + i)], data[k][i][0]);
                            }
                            else
                            {
                                series.Add(timesOfAllData[(i0 + i)], series.InvalidFlag);
                                continue;
                            }
                        }
                    }
                }

                // only add the series to the graph if there is at least 1 point to be displayed
                // Chart freezes when no data points exist in a series.
                if (series.Points.Count > 0)
                {
                    if (!EFDC_Chart.IsSettingLoaded)
                    {
                        EFDC_Chart.Add(series);
                    }

                    if (!setvis)
                    {
                        setvis = true;
                    }
                }
                k++;
            }
        }

        /// <summary>
        /// Linear search that returns the first chart series matching both indices. A cellIdx of -1
        /// matches only series whose CellIdx is -1.
        /// </summary>
        public EFDCSeries FindSeries(int layerIdx, int cellIdx = -1)
        {
            foreach (EFDCSeries series in EFDC_Chart.Series)
            {
                if (series.LayerIdx == layerIdx && series.CellIdx == cellIdx)
                    return series;
            }
            return null;
        }

        /// <summary>
        /// Builds a series from the model's WSER list in memory, chosen by ClassOption. LayerOption
        /// 0 plots the speed column on the left axis; any other option plots the direction on the
        /// right axis.
        /// </summary>
        private void WindTimeSeries(float[][][] data, EFDC.Parameter.Parameter defaultPar, EFDC_Layer lyr, bool useRightAxis, 
            int cidx, long i0, long iN, ref bool setvis)
        {
            // A class option outside the WSER list ends the method with no series.
            if (lyr.ClassOption < 0 || lyr.ClassOption >= m_model.WindModule.WSER.Count)
            {
                return;
            }
            WindDataSeries wser = m_model.WindModule.WSER.ToArray()[lyr.ClassOption];
            // A column outside the range falls back to column 0, as in the atmospheric builder.
            int iL = (lyr.LayerOption >= 0 && lyr.LayerOption < wser.ColCnt) ? lyr.LayerOption : 0;

            EFDCSeries series = null;

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series = new EFDCSeries(EFDC_Chart);
            }
            else
            {
                series = FindSeries(lyr.ID, cidx);
            }

            if (series == null)
            {
                return;
            }

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.layer = lyr;

                series.XAxis = new ChartAxis(EEChart1, DockStyle.Bottom, true, EFDC_Chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                // Direction goes on the right axis so it does not share a scale with speed.
                if (lyr.LayerOption != 0)
                {
                    series.YDockType = DockStyle.Right;
                    EFDC.Parameter.Parameter par2 = m_model.Parameters[EFDC.Parameters.WindDirection];
                    series.YAxis = new ChartAxis(EEChart1, DockStyle.Right, true, par2.Name, par2.Units);
                    series.YQuantity = m_model.GetParameter(EFDC.Parameters.WindDirection);
                }
                else
                {
                    series.YDockType = DockStyle.Left;
                    EFDC.Parameter.Parameter par1 = m_model.Parameters[EFDC.Parameters.WindSpeed];
                    series.YAxis = new ChartAxis(EEChart1, DockStyle.Left, true, par1.Name, par1.Units);
                    series.YQuantity = m_model.GetParameter(EFDC.Parameters.WindSpeed);
                    defaultPar = m_model.GetParameter(EFDC.Parameters.WindSpeed);
                }
            }

            if (!EFDC_Chart.IsSettingLoaded)
            {
                series.Title = lyr.Name;
            }

            // Should always clear points just in case to avoid point duplications
            series.Points.Clear();

            // Points outside of the model time range are excluded
            for (int j = 0; j < wser.RowCnt; j++)
            {
                if (wser.Times[j] < m_model.Timing.TBEGIN || wser.Times[j] > m_model.Timing.TEND)
                {
                    continue;
                }
                // NaN rows are skipped, so they leave a gap in the times rather than an
                // InvalidFlag point.
                if (!float.IsNaN(wser.Values[j, iL]))
                {
                    series.Add(wser.Times[j], wser.Values[j, iL]);
                }
            }

            // Only a new series is added; a restored one is already on the chart and has just been
            // refilled.
            if (!EFDC_Chart.IsSettingLoaded)
            {
                EFDC_Chart.Add(series);
            }

            if (!setvis)
            {
                setvis = true;
            }
        }

        /// <summary>
        /// Entry point for plotting. The arguments are stored before they are checked, so
        /// WriteIniFile writes them even after an early return. Each layer gets its own time window
        /// from its parameter's times and the manager's tolerance. Then the layer's parameter picks
        /// one of the four builders. Afterwards the chart titles and axes are set and the form is
        /// shown when isShow is set.
        /// </summary>
        public void TimeseriesPlot(EFDCLayerManager TSLayers, List<Cell> lcells, double TStart, double TEnd, IODiagnostic diag, bool isShow = true)
        {

            tmpLayers = TSLayers;
            TimeStart = TStart;
            TimeEnd = TEnd;
            m_listCell = lcells;
            if (TSLayers == null)
            {
                MessageBox.Show("This model has no timeseries extraction layers to display, must wait until routine writes contain data");
                return;
            }
            else if (TStart >= TEnd)
            {
                // An empty or reversed range returns without a message.
                return;
            }
            try
            {
                // These first indices come from the result times; each layer replaces them with
                // indices into its own time list.
                int i0 = m_model.Results.TimeIndex(TStart);
                int iN = m_model.Results.TimeIndex(TEnd);
                if (iN < i0)
                {
                    iN = i0;
                }
                int j0 = iN; //End index of the total times list
                float[][][] data = null;
                bool setvis = false;
                Cursor = Cursors.WaitCursor;

                // The progress total counts the layers plus the cells.
                int progressCount = TSLayers.Count;
                int cellCount = lcells != null ? lcells.Count : 0;
                progressCount += cellCount;
                if (diag != null)
                {
                    diag.Reset(progressCount);
                }

                int lyrIndex = 0;
                int cellIndex;
                EFDC.Parameter.Parameter defaultPar = null;
                bool hasSurfSeries = false;

                // The bottom axis title depends on whether that axis shows dates or indices; a
                // loaded layout keeps its own title.
                if (!EFDC_Chart.IsSettingLoaded)
                {
                    EFDC_Chart.BottomAxis.Title.Text = EFDC_Chart.BottomAxis.AxisType == TransformationType.DateTime ? "Time (d)" : "Data Set Index";
                } 

                Cursor = Cursors.WaitCursor;

                Units[] unitList = null;
                Units[] compareUnits = null;
                Units defaultUnit = new UnitDimensionless();
                Units compareUnit1 = new UnitDimensionless();
                double[] times;

                // A default parameter is chosen only when there are two or more layers, taken from
                // the first layer. With a single layer defaultPar stays null, so no builder
                // chooses the right axis.
                if (TSLayers.Layers.Count > 1)
                {
                    EFDC_Layer lyr = (EFDC_Layer)TSLayers.Layers[0];
                    defaultPar = lyr.Parameter;
                    if (defaultPar.ID == EVRALIX.EFDC.Parameters.Toxics)
                    {
                        EFDC.Parameter.ToxicWC.GetToxOpt(lyr.ToxicOption, out unitList);
                    }
                    else if (defaultPar.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
                    {
                        EFDC.Parameter.ToxicBed.GetToxOpt(lyr.ToxicOption, out unitList);
                    }
                    else if (defaultPar.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
                    {
                        EFDC.Parameter.Biota.GetUnits((EFDC.WQBioUnitOptions)lyr.WQOption, out unitList);
                    }
                    else if (defaultPar.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
                    {
                        EFDC.Parameter.BiotaDensity.GetUnits((EFDC.WQBioUnitOptions)lyr.WQOption, out unitList);
                    }
                    else
                    {
                        unitList = defaultPar.Units;
                    }

                    // The default unit is the entry at the default parameter's unit system index;
                    // an array with fewer than two entries gives null.
                    defaultUnit = unitList != null && unitList.Length > 1 ? unitList[(int)defaultPar.UnitSystem] : null;

                    // All layers are checked, the first one included. hasSurfSeries becomes true
                    // at the first layer whose parameter ID or unit abbreviation differs from the
                    // default. It lets the builders put such layers on the right axis.
                    foreach (EFDC_Layer lyr2 in TSLayers.Layers)
                    {
                        if (lyr2.Parameter.ID == EVRALIX.EFDC.Parameters.Toxics)
                        {
                            EFDC.Parameter.ToxicWC.GetToxOpt(lyr2.ToxicOption, out compareUnits);
                        }
                        else if (lyr2.Parameter.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
                        {
                            EFDC.Parameter.ToxicBed.GetToxOpt(lyr2.ToxicOption, out compareUnits);
                        }
                        else if (lyr2.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
                        {
                            EFDC.Parameter.Biota.GetUnits((EFDC.WQBioUnitOptions)lyr2.WQOption, out compareUnits);
                        }
                        else if (lyr2.Parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
                        {
                            EFDC.Parameter.BiotaDensity.GetUnits((EFDC.WQBioUnitOptions)lyr2.WQOption, out compareUnits);
                        }
                        else
                        {
                            compareUnits = lyr2.Parameter.Units;
                        }
                        compareUnit1 = compareUnits != null && compareUnits.Length > 1 ?
                            compareUnits[(int)lyr2.Parameter.UnitSystem] : null;

                        if (lyr2.Parameter.ID != defaultPar.ID ||
                            (defaultUnit != null && compareUnit1 != null && compareUnit1.Abbr != defaultUnit.Abbr))
                        {
                            hasSurfSeries = true;
                            break;
                        }
                    }
                }

                // A fresh plot starts from an empty chart. While a layout is loaded, the restored
                // series are kept so the builders can refill them.
                if (!EFDC_Chart.IsSettingLoaded)
                {
                    EFDC_Chart.Series.Clear();
                }
                foreach (EFDC_Layer lyr in TSLayers.Layers)
                {
                    // lyrIndex starts at 1 and is the position passed to the progress display.
                    lyrIndex++;
                    cellIndex = 0;
                    if (diag != null)
                    {
                        diag.Text = "";
                    }

                    if (diag != null)
                    {
                        diag.MoveForward(lyrIndex);
                    }
                    // Layers without a parameter are skipped and build nothing.
                    if (lyr.Parameter != null)
                    {
                        //By default assume that the time control is different for this model
                        j0 = iN;
                        // Each parameter has its own time list, so the indices are found again for
                        // each layer.
                        times = m_model.GetTimes(lyr.Parameter.ID, false, diag);

                        // it has been computed for every result layer
                        i0 = m_model.Results.FindTime(times, TStart, m_manager.TimeArray.Tolerance);
                        j0 = m_model.Results.FindTime(times, TEnd, m_manager.TimeArray.Tolerance);
                        // j0 is capped at the last index of the time list. With 100 times, a j0 of
                        // 100 becomes 99.
                        if (times != null && j0 >= times.Length)
                        {
                            j0 = times.Length - 1;
                        }
                        if (j0 < i0)
                        {
                            j0 = i0;
                        }
                        iN = j0; //Preserve the value of the Last timestep for the Plot, Range based on Layers

                        if (diag != null)
                        {
                            diag.Text = "Processing Timeseries ...";
                        }
                        // TimeStep, WSER and ASER have builders of their own; every other
                        // parameter goes through the general builder.
                        if (lyr.Parameter.ID == EVRALIX.EFDC.Parameters.TimeStep)
                        {
                            // GetDataTS takes j0 by ref, and the builder then receives the j0 it
                            // leaves behind.
                            data = EFDC_Layers.GetDataTS(lcells, m_model, lyr.Parameter.ID, times, i0, ref j0, lyr.LayerOption, lyr.Level, lyr, lyr.ClassOption,
                                         lyr.StationId, lyr.BlockTimeId, lyr.ToxicOption, lyr.WQOption, lyr.DOCutoff, lyr.TimeOption, lyr.TimeLen, diag);
                            GridTimeSeries(data, defaultPar, lyr, hasSurfSeries, cellIndex, i0, j0, ref setvis, diag);
                        }
                        else if (lyr.Parameter.ID == EVRALIX.EFDC.Parameters.WSER)
                        {
                            // The wind and atmospheric builders read their values from the model's
                            // WSER and ASER lists, not from data.
                            WindTimeSeries(data, defaultPar, lyr, hasSurfSeries, cellIndex, i0, j0, ref setvis);
                        }
                        else if (lyr.Parameter.ID == EVRALIX.EFDC.Parameters.ASER)
                        {
                            HVACTimeSeries(data, defaultPar, lyr, hasSurfSeries, cellIndex, i0, j0, ref setvis);
                        }
                        else
                        {
                            // A composite layer fetches data for the same times and options from
                            // its base model and its secondary model, then combines them with
                            // AssignData3D. Both calls share j0 by ref, so the second call starts
                            // from whatever value the first one left.
                            if (lyr is CompositeLayer)
                            {
                                CompositeLayer comLyr = (CompositeLayer)(object)lyr;
                                float[][][] data1 = EFDC_Layers.GetDataTS(lcells, comLyr.BaseLayer.Model, lyr.Parameter.ID, times, i0, ref j0,
                                    lyr.LayerOption, lyr.Level, lyr, lyr.ClassOption, lyr.StationId, lyr.BlockTimeId, lyr.ToxicOption, lyr.WQOption, lyr.DOCutoff, lyr.TimeOption, lyr.TimeLen, diag);
                                float[][][] data2 = EFDC_Layers.GetDataTS(lcells, comLyr.SecondaryLayer.Model, lyr.Parameter.ID, times, i0, ref j0,
                                    lyr.LayerOption, lyr.Level, lyr, lyr.ClassOption, lyr.StationId, lyr.BlockTimeId, lyr.ToxicOption, lyr.WQOption, lyr.DOCutoff, lyr.TimeOption, lyr.TimeLen, diag);
                                data = comLyr.AssignData3D(data1, data2);
                            }
                            else
                            {
                                data = EFDC_Layers.GetDataTS(lcells, m_model, lyr.Parameter.ID, times, i0, ref j0, lyr.LayerOption, lyr.Level, lyr, lyr.ClassOption,
                                 lyr.StationId, lyr.BlockTimeId, lyr.ToxicOption, lyr.WQOption, lyr.DOCutoff, lyr.TimeOption, lyr.TimeLen, diag);
                            }

                            TimeSeriesPlot(lcells, data, defaultPar, unitList, lyr, hasSurfSeries, cellIndex, i0, j0, ref setvis, diag);
                        }

                        // The escape flag is checked after each layer. It is reset, and the loop
                        // stops with the series built so far kept.
                        if (Utilities.isEscape)
                        {
                            Utilities.isEscape = false;
                            break;
                        }
                    }
                }

                if (diag != null)
                {
                    diag.Done();
                }

                Cursor = Cursors.Default;

                toolStripProgressBar1.Visible = false;

                // setvis is true once any builder has handled a series; without one, an error
                // message is shown instead of the chart.
                if (setvis)
                {
                    if (TSLayers != null && TSLayers.Count > 0)
                    {
                        // The chart file name comes from the first layer's name.
                        EFDC_Chart.FileName = "Timeseries of " + ((EFDC_Layer)TSLayers.Layers[0]).Name;
                    }
                    if (!EFDC_Chart.IsSettingLoaded)
                    {
                        EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
                    }
                    // Axes are rescaled from the data only on a fresh plot, so a loaded layout
                    // keeps its saved axis settings.
                    UpdateAxis(!EFDC_Chart.IsSettingLoaded, false);
                    if (!EFDC_Chart.IsSettingLoaded)
                    {
                        EFDC_Chart.MainTitle.Text = m_model.Title;
                        EFDC_Chart.SubTitle.Visible = false;
                    }

                    EFDC_Chart.Invalidate();
                    picLegend.Invalidate();
                    // When isShow is false the chart is filled but the form is not shown or
                    // activated.
                    if (isShow)
                    {
                        this.Show();
                        this.Activate();
                    }
                }
                else
                {
                    MessageBox.Show("Error: No valid timeseries found");
                }
            }
            catch (Exception e)
            {
                // Any exception during extraction or plotting is shown in a message box.
                MessageBox.Show(e.Message);
            }
        }
        #endregion Plot
        #region Initialization

        #endregion Initialization

        #region Events
        /// <summary>
        /// Any effect the source allows is accepted, so every drag can reach DragDrop.
        /// </summary>
        private void EEChart1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }
        /// <summary>
        /// Each dropped file is loaded as a series through LoadSeriesFromFile, its bounds are
        /// compared with the current axis range, and the chart is redrawn once at the end.
        /// </summary>
        private void EEChart1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                this.Cursor = Cursors.WaitCursor;

                ChartAxis xAxis = EEChart1.PrimaryXAxis();
                ChartAxis yAxis = EEChart1.PrimaryYAxis();
                double xmin = xAxis.MinVal;
                double xmax = xAxis.MaxVal;
                double ymin = yAxis.MinVal;
                double ymax = yAxis.MaxVal;
                DataPoint ptMin, ptMax;
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string fileName in files)
                {
                    this.LoadSeriesFromFile(fileName, out ptMin, out ptMax);
                    if (xmin > ptMin.X)
                        xmin = ptMin.X;
                    else if (xmax < ptMax.X)
                        xmax = ptMax.X;

                    if (ymin > ptMin.Y)
                        ymin = ptMin.Y;
                    else if (ymax < ptMax.Y)
                        ymax = ptMax.Y;
                }
                Redraw();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads .obs and .out files with the same time-series reader against the model's date
        /// base; the extension is lower-cased first, so ".OBS" works too. Other extensions produce
        /// no data, and the method returns null. In that case ptMin stays at double.MaxValue and
        /// ptMax at double.MinValue.
        /// </summary>
        public virtual EFDCSeries LoadSeriesFromFile(string FileName, out DataPoint ptMin, out DataPoint ptMax)
        {
            EFDCSeries series = null;

            ptMin = new DataPoint(double.MaxValue, double.MaxValue);
            ptMax = new DataPoint(double.MinValue, double.MinValue);

            DateTime dateBase = (m_model != null) ? m_model.Timing.DateBase : DateTime.FromOADate(0);
            EFDC.TimeSeriesData plotData = new EFDC.TimeSeriesData(dateBase);

            string dir = Path.GetDirectoryName(FileName);
            string fileTitle = Path.GetFileNameWithoutExtension(FileName);
            string ext = Path.GetExtension(FileName).ToLower();
            if (ext == ".obs")
            {
                plotData.ReadTimeSeriesFile(FileName, dateBase);
            }
            else if (ext == ".out")
            {
                plotData.ReadTimeSeriesFile(FileName, dateBase);
            }
            else if (ext == ".his")
            {
            }
            // A series is created only when the file gave at least one point, and it is titled
            // with the name the reader found.
            if (plotData.Data != null && plotData.Data.Count > 0)
            {
                series = new EFDCSeries(EEChart1);
                series.FilePath = FileName; // added so that "saved" imports will get their fullpath info recorded
                series.Title = plotData.Name;
                foreach (DataPoint pt in plotData.Data)
                {
                    series.Add(pt);
                    // Each coordinate is tracked on its own. Points (1,5) and (3,2) give ptMin
                    // (1,2) and ptMax (3,5).
                    if (ptMin.X > pt.X)
                        ptMin.X = pt.X;
                    if (ptMax.X < pt.X)
                        ptMax.X = pt.X;

                    if (ptMin.Y > pt.Y)
                        ptMin.Y = pt.Y;
                    if (ptMax.Y < pt.Y)
                        ptMax.Y = pt.Y;

                }
                EEChart1.Add(series);
            }
            return series;
        }
        #endregion Events
        #region Functions
        #endregion Functions
        #region Designer Code
        /// <summary>
        /// Sets the legend picture's place and size and the chart's bitmap from resources. It also
        /// wires FormClosed to the override below and hooks the legend paint handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlotTS));
            ((System.ComponentModel.ISupportInitialize)(this.picLegend)).BeginInit();
            this.SuspendLayout();
            // 
            // picLegend
            // 
            this.picLegend.Location = new System.Drawing.Point(190, 67);
            this.picLegend.Size = new System.Drawing.Size(110, 30);
            this.picLegend.Paint += new System.Windows.Forms.PaintEventHandler(this.picLegend_Paint);
            //
            // EEChart1
            //
            this.EEChart1.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("EEChart1.Bitmap")));
            this.EEChart1.Size = new System.Drawing.Size(890, 315);
            // 
            // frmPlotTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(890, 365);
            this.Name = "frmPlotTS";

            this.FormClosed += new FormClosedEventHandler(this.frmPlotEEChart_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picLegend)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void picLegend_Paint(object sender, PaintEventArgs e)
        {
            // The legend is drawn on the Graphics passed in with the event.
            this.PainPicLegend(e.Graphics);
        }
        #endregion Designer Code


        /// <summary>
        /// Write the Cell and Layer information into INI Layout File
        /// </summary>
        /// <param name="fo"></param>
        /// <param name="Section"></param>
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes everything into the single section named Section, starting with the form's
            // coordinates.
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo, "Coordinates", this);

            int iIndex = 0;
            // The times are written as numbers; a form that never plotted writes -1 for both.
            fo.WriteLine("StartTime = {0}", TimeStart);   //Start Date Time
            fo.WriteLine("EndTime = {0}", TimeEnd);        //End Date Time

            // Cell numbers in the keys start at 1 and count null cells too, so a null cell leaves
            // a gap in the numbering while NCell still counts it.
            if (m_listCell != null)
            {
                // The count covers every list entry, including null cells.
                fo.WriteLine("NCell = {0}", m_listCell.Count);      //How many cells these time series plot base on
                foreach (Cell cellInspected in m_listCell)
                {
                    iIndex++;
                    if (cellInspected != null)
                    {
                        // The stored cell ID is what ReadIniFile passes to m_model.Grid.Cell to
                        // get the cell back.
                        fo.WriteLine("NCELLNAME_INDEX_{0} = {1}", iIndex, cellInspected.ID);
                        fo.WriteLine("NCELLI_INDEX_{0} = {1}", iIndex, cellInspected.Col);
                        fo.WriteLine("NCELLJ_INDEX_{0} = {1}", iIndex, cellInspected.Row);
                    }
                }
            }
            bool isBCTS = false;
            // isBCTS is true when any chart series is boundary forcing data.
            foreach (EFDCSeries ser in EFDC_Chart.Series)
            {
                if (ser.isBcTSData)
                {
                    isBCTS = true;
                    break;
                }
            }

            fo.WriteLine("isBCTS = {0}", isBCTS);  //IsShowBCTS
            // The keys are those ReadIniFile reads; LayerCount is the number of layers of an extraction
            // and the number of layer flags of a boundary forcing plot.
            fo.WriteLine("LayerCount = {0}", isBCTS ? isLayer.Length : tmpLayers.Layers.Count);    //How many layers in this timeseries extraction.
            // The enum options are written as their integer values, and ReadIniFile casts them
            // back.
            fo.WriteLine("TimeseriesOption = {0}", (int)TSPlotType);
            fo.WriteLine("DataSorceOption = {0}", idxBC);
            fo.WriteLine("IsSum = {0}", isSUM);  //IsSum
            fo.WriteLine("IsAvg = {0}", isAVG);  //IsAvg

            fo.WriteLine("LayerOption = {0}", LyrOpt);  //Bot,Mid,Top optional
            fo.WriteLine("ClsOption = {0}", clsOpt);
            fo.WriteLine("bcGroup = {0}", (int)bcSeriesGrpType);
            fo.WriteLine("TimeSeriesType = {0}", TSType);  //ContModel, CaModel...
            fo.WriteLine("SeriesCount = {0}", isSeries.Length);
            // Flags of the boundary forcing plot go out as isClass_n, isSeries_n and isLayer_n,
            // where n starts at 1. So isClass_1 holds isClasses[0].
            if (isClasses != null)
            {
                fo.WriteLine("isClssCount = {0}", isClasses.Length);
            }

            if (isClasses != null)
            {
                for (int i = 0; i < isClasses.Length; i++)
                {
                    fo.WriteLine("isClass_{0} = {1}", i + 1, isClasses[i]);
                }
            }
            for (int i = 0; i < isSeries.Length; i++)
            {
                fo.WriteLine("isSeries_{0} = {1}", i + 1, isSeries[i]);
            }

            for (int i = 0; i < isLayer.Length; i++)
            {
                fo.WriteLine("isLayer_{0} = {1}", i + 1, isLayer[i]);
            }

            // The chart goes on in the same section, as the other plots write it (a second header
            // of the same name would hide its keys from the reader).
            EFDC_Chart.WriteIniFile(fo, Section, false);
            // Layer sections are numbered from 1 in the order of tmpLayers. A composite layer
            // writes its own keys, and all other layers write as EFDC_Layer.
            iIndex = 1;  //Initial for layer number index
            foreach(var lyr in tmpLayers.Layers)
            {
                if (lyr is CompositeLayer)
                {
                    CompositeLayer lyr2 = (CompositeLayer)lyr;
                    lyr2.WriteIniFile(fo, "LAYER_" + (iIndex++).ToString());
                }
                else 
                {
                    EFDC_Layer lyr2 = (EFDC_Layer)lyr;
                    lyr2.WriteIniFile(fo, "LAYER_" + (iIndex++).ToString());

                }

            }
        }

        /// <summary>
        /// Deserialize the current Timeseries setting from chart layout File 
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="Section"></param>
        /// <param name="LoadData"></param>
        public void ReadIniFile(IniFile fi, string Section, bool LoadData = false, bool isLocation = true, bool isShow = true, bool LoadTitle = false, IODiagnostic diag = null)
        {
            // The form's coordinates are read from the COORDINATES_ChartEditor key of the section.
            string cname = "COORDINATES";
            Dictionary<string, string> KeyValues = new Dictionary<string, string>();
            KeyValues = fi.ReadSection(Section);
            // The starting size is kept so that, on the autosize path, the form is resized only if
            // reading the file did not already change it.
            int w0 = this.Width;
            int h0 = this.Height;
            bool autosize = false;
            // When the section is empty, a section named Section_1 is used if it has keys.
            // Otherwise an older "Timeseries Settings" section is handed to the base class in
            // full. A file with neither only shows a message.
            if (KeyValues.Count <= 0)
            {
                if (fi.ReadSection(string.Format("{0}_{1}", Section, 1)).Count > 0)
                {
                    Section = string.Format("{0}_{1}", Section, 1);
                }
                else
                {
                    Section = "Timeseries Settings";
                    KeyValues = fi.ReadSection(Section);
                    if (KeyValues.Count <= 0)
                    {
                        MessageBox.Show("No layout setting in this file yet", "Layout");
                        return;
                    }
                    else
                    {
                        base.ReadIniFile(fi, Section, LoadData, LoadTitle, isLocation, isShow);
                        return;
                    }
                }
                // autosize is set only on the Section_1 path, where no coordinates were read for
                // this form.
                autosize = true;
            }
            else
            {
                // When the section reports tabs and a Section_1 section has keys, the rest is read
                // from Section_1.
                fi.ReadControl(this, Section, cname + "_ChartEditor", isLocation, isShow);
                // where one tab has more then one chart ... ?
                if (fi.ReadInteger(Section, "TabCount", 0) > 0)
                {
                    if (fi.ReadSection(string.Format("{0}_{1}", Section, 1)).Count > 0)
                    {
                        Section = string.Format("{0}_{1}", Section, 1);
                    }
                }
            }

            // The model directory comes from the Info_1 section. A model is looked up only when
            // isLocation is set and the directory exists.
            string key = string.Format("Info_{0}", 1);


            Model srcModel = null;
            string modelDirectory = fi.ReadString(key, "Directory", "");
            if (isLocation && Directory.Exists(modelDirectory))
            {
                srcModel = m_manager.FindModel(modelDirectory);
            }

            

            // With LoadData set, a different model found in the file replaces this form's model,
            // and the time control's base date and the caption follow it.
            if (LoadData && srcModel != null && srcModel != m_model)
            {
                m_model = srcModel;
                this.timeControl1.BaseDate = m_model.Timing.DateBase;
                Text = ToString();
            }
            bool isBCTS = false;
            if (LoadData)
            {
                TSPlotType = (TimeSeriesPlotType)fi.ReadInteger(Section, "TimeseriesOption", 0);
                isBCTS = fi.ReadBoolean(Section, "isBCTS", false);
                fi.ReadBoolean(Section, "IsSurfTS", false);

                // A boundary forcing plot reads its options and flag arrays into BCTSData and
                // copies them onto this form, so a later WriteIniFile writes them back. Its
                // forcing series are loaded before the chart settings are read.
                if (isBCTS)
                {
                    BCTSData data = new BCTSData(this, m_model);
                    data.isSUM = fi.ReadBoolean(Section, "IsSum", false);
                    data.isAVG = fi.ReadBoolean(Section, "IsAvg", false);
                    data.clsOpt = fi.ReadInteger(Section, "ClsOption", 0);
                    data.LyrOpt = fi.ReadInteger(Section, "LayerOption", 0);
                    data.idxBC = fi.ReadInteger(Section, "DataSorceOption", 0);
                    data.bcGroup = (DataSeriesType)fi.ReadInteger(Section, "bcGroup", 0);
                    data.TSType = fi.ReadInteger(Section, "TimeSeriesType", 0);

                    int iLayerCount = fi.ReadInteger(Section, "LayerCount", 0);
                    int iSeriesCount = fi.ReadInteger(Section, "SeriesCount", 0);
                    int iClsCount = fi.ReadInteger(Section, "isClssCount", 0);
                    data.isSeries = new bool[iSeriesCount];
                    data.isLayer = new bool[iLayerCount];
                    data.isClasses = new bool[iClsCount];
                    for (int i = 0; i < data.isClasses.Length; i++)
                    {
                        data.isClasses[i] = fi.ReadBoolean(Section, string.Format("isClass_{0}", i + 1), false);
                    }

                    for (int i = 0; i < data.isSeries.Length; i++)
                    {
                        data.isSeries[i] = fi.ReadBoolean(Section, string.Format("isSeries_{0}", i + 1), false);
                    }

                    for (int i = 0; i < data.isLayer.Length; i++)
                    {
                        data.isLayer[i] = fi.ReadBoolean(Section, string.Format("isLayer_{0}", i + 1), false);
                    }

                    this.isSUM = data.isSUM;
                    this.isAVG = data.isAVG;
                    this.clsOpt = data.clsOpt;
                    this.LyrOpt = data.LyrOpt;
                    this.idxBC = data.idxBC;
                    this.bcSeriesGrpType = data.bcGroup;
                    this.TSType = data.TSType;
                    this.isSeries = data.isSeries;
                    this.isLayer = data.isLayer;
                    this.isClasses = data.isClasses;

                    data.LoadBCForcingData(this, m_model, data.bcGroup);
                    EFDC_Chart.isClearData = false;
                    EFDC_Chart.ReadIniFile(fi, Section, true, LoadTitle);
                }
            }
            // Every other plot reads the chart settings here, loading data only when LoadData is
            // set.
            if (!isBCTS)
            {
                EFDC_Chart.ReadIniFile(fi, Section, LoadData, LoadTitle);
            }

            // While this flag is set the builders refill the series the chart settings restored;
            // it is cleared again once loading is done.
            EFDC_Chart.IsSettingLoaded = true;

            if (LoadData)
            {
                // Only an extraction of results rebuilds cells and layers and replots them.
                if (TSPlotType == TimeSeriesPlotType.ExtractResult)
                {
                    // Result times are read when missing. When the StartTime and EndTime keys are
                    // absent, the first and last result times are used.
                    if (m_model.Results.Times == null)
                    {
                        m_model.Results.ReadTimes(false, null);
                    }
                    if (m_model.Results.Times != null)
                    {
                        TimeStart = fi.ReadFloat(Section, "StartTime", m_model.Results.Times[0]);
                        TimeEnd = fi.ReadFloat(Section, "EndTime", m_model.Results.Times[m_model.Results.Times.Length - 1]);
                    }

                    // Cells for which Grid.Cell returns null are skipped, so m_listCell can be
                    // shorter than NCell.
                    int iNCell = fi.ReadInteger(Section, "NCell", 0);

                    m_listCell = new List<Cell>();

                    for (int i = 0; i < iNCell; i++)
                    {
                        int cellIDZeroBased = fi.ReadInteger(Section, string.Format("NCellName_index_{0}", (i + 1)), -1);
                        Cell cell = m_model.Grid.Cell(cellIDZeroBased);
                        if (cell != null)
                        {
                            m_listCell.Add(cell);
                        }
                    }
                    tmpLayers.Clear();
                    int iLayerCount = fi.ReadInteger(Section, "LayerCount", 0);

                    int lyrId = 0;

                    // Check Layer if they are Atomic Layer (Single Parameter) or Composite Layer i.g. wind speed & wind direction
                    for(int i = 0 ; i < iLayerCount; i++)
                    {

                        // Each layer section is read first as an EFDC_Layer to learn its Type. A
                        // composite layer is then read again from the same section as a
                        // CompositeLayer.
                        EFDC_Layer eLyr = new EFDC_Layer(i, m_model);
                        eLyr.ReadIniFile(fi, "Layer_" + (i+1).ToString());
                        lyrId = eLyr.ID;
                        if (eLyr.Type == LayerType.Composite)
                        {
                            CompositeLayer cLyr = new CompositeLayer(i);
                            cLyr.Model = m_model;
                            cLyr.ReadIniFile(fi, "Layer_" + (i+1).ToString());
                            lyrId = cLyr.ID;
                            // The base and secondary models are looked up only when both
                            // directories exist.
                            if (Directory.Exists(cLyr.BasePath) && Directory.Exists(cLyr.SecondPath))
                            {
                                cLyr.BaseLayer = new EE_Surface(0);
                                cLyr.BaseLayer.Model = m_manager.FindModel(cLyr.BasePath);
                                cLyr.SecondaryLayer = new EE_Surface(0);
                                cLyr.SecondaryLayer.Model = m_manager.FindModel(cLyr.SecondPath);
                            }
                            tmpLayers.AddLayer(cLyr);
                            (tmpLayers.Layers[tmpLayers.Count -1] as Layer).ID = lyrId;
                            cLyr.ID = lyrId;
                            // A composite layer claims the series whose LayerIdx minus 1 equals
                            // its position i. An atomic layer claims the series whose LayerIdx
                            // equals its ID.
                            foreach (EFDCSeries sEFDC in EFDC_Chart.Series)
                            {
                                if (sEFDC.LayerIdx - 1 == i)
                                {
                                    sEFDC.layer = cLyr;
                                }
                            }
                        }
                        else
                        {
                            tmpLayers.AddLayer(eLyr);
                            (tmpLayers.Layers[tmpLayers.Count - 1] as Layer).ID = lyrId;
                            eLyr.ID = lyrId;
                            foreach (EFDCSeries sEFDC in EFDC_Chart.Series)
                            {
                                if (sEFDC.LayerIdx == lyrId)
                                {
                                    sEFDC.layer = eLyr;
                                }
                            }
                        }
                    }
                    this.Cursor = Cursors.WaitCursor;
                    // With no diag argument, the form's own Diag reports progress.
                    if (diag == null )
                    {
                        TimeseriesPlot(tmpLayers, m_listCell, TimeStart, TimeEnd, Diag, isShow);
                    }
                    else
                    {
                        TimeseriesPlot(tmpLayers, m_listCell, TimeStart, TimeEnd, diag, isShow);
                    }
                }
                // Models listed as Model_n, with their ImportedFrom_n source, are imported in turn
                // into the chart.
                int modelCount = fi.ReadInteger(Section, "ModelCount", 0);
                if (modelCount > 0)
                {
                    string modelDescription = "";
                    for (int i = 0; i < modelCount; i++)
                    {
                        modelDescription = fi.ReadString(Section, string.Format("Model_{0}", i + 1), "");

                        string modelDescription2 = fi.ReadString(Section, string.Format("ImportedFrom_{0}", i + 1), "");
                        this.ImportFromFile(modelDescription, -1, -1, false, modelDescription2);
                    }

                    EFDC_Chart.isClearData = false;
                }
                this.Cursor = Cursors.Default;
            }

            // The flag is cleared before the axes are recomputed, so later plots create new series
            // again.
            EFDC_Chart.IsSettingLoaded = false;
            UpdateAxis(false, false);
            UpdateSeriesAxis();
            EEChart1.Invalidate();
            // On the autosize path, if the form kept its first size, it is sized to the chart. A
            // chart of 890 by 315 gives 906 by 435 when the form has no parent, and 906 by 384
            // when it has one.
            if (autosize)
            {
                if (w0 == this.Width && h0 == this.Height)
                {
                    if (this.Parent == null)
                    {
                        this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 120);
                    }
                    else
                    {
                        this.Size = new System.Drawing.Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 69);
                    }
                }
                else
                {
                    this.Size = new System.Drawing.Size(this.Width, this.Height);
                }
            }
        }
        /// <summary>
        /// The override is empty and does not call the base method.
        /// </summary>
        protected override void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// With a model whose RunID is "Run1" this gives "Time Series plot : Run1".
        /// </summary>
        public override string ToString()
        {
            return "Time Series plot" + (m_model != null ? " : " + m_model.RunID : "");
        }

        /// <summary>
        /// show = true gives a sizable border with the time control and status strip visible; false
        /// removes the border and hides both.
        /// </summary>
        public void ChangeFormStyle(bool show)
        {
            FormBorderStyle = show ? System.Windows.Forms.FormBorderStyle.Sizable : System.Windows.Forms.FormBorderStyle.None;
            timeControl1.Visible = show;
            statusStrip1.Visible = show;
        }
        #endregion methods
    }
}
