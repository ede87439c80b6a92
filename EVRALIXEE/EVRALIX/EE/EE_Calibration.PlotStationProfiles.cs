/*
 * Builds profile charts for one calibration station and loads them into a MultiChart.
 * PlottingStationCRP makes up to two charts, one from the station's CruiseData and one from its
 * CruiseResult, and sizes each chart's axes to the extent of its cruise cells. PlottingStationVP
 * finds the grid cell that holds the station, opens the OutputWS and OutputWC result files if they
 * are closed, and builds one chart per VPData profile that has a matching VPResult profile. It
 * then puts every chart on shared axis limits and closes only the files it opened. AddSeries
 * copies a template series' style and axes into a new series for a list of points, and
 * ApplyMovingAverage replaces each usable series' points with a moving average.
 */
namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using EVRALIX;
    using EVRALIX.EFDC;
    using EVRALIX.EFDC.Parameter;

    public partial class EE_Calibration
    {
        /// <summary>
        /// Each series is copied into a TimeSeriesData on the chart's DateBase. Hidden series and
        /// series with zero or one point are hidden and emptied. All others have their points
        /// replaced in place by the result of TS_General.Moving_AvgDate, using the given interval
        /// and station.Ravg.
        /// </summary>
        private static void ApplyMovingAverage(EFDCChart chart, Station station, double interval)
        {
            List<PointF> pointfs = new List<PointF>();
            foreach (EFDCSeries efdcSery in chart.Series)
            {
                TimeSeriesData timeSeriesDatum = new TimeSeriesData(chart.DateBase);
                foreach (DataPoint point in efdcSery.Points)
                {
                    timeSeriesDatum.Data.Add(point);
                }
                // A visible series with a single point is also cleared, because an average needs
                // at least two points.
                if (!efdcSery.Visible || efdcSery.Points.Count <= 1)
                {
                    efdcSery.Visible = false;
                    efdcSery.Points.Clear();
                }
                else
                {
                    // The out argument replaces pointfs on every call, so no points carry over
                    // from an earlier series. The series' InvalidFlag is passed as a float.
                    TS_General.Moving_AvgDate(timeSeriesDatum, interval, station.Ravg, (float)efdcSery.InvalidFlag, out pointfs);
                    // The format receives the series' current title and station.Ravg, and its
                    // result becomes the new title.
                    efdcSery.Title = string.Format(HiddenStrings.EEStrings.Get(-2049530230 ^ -2049454154), efdcSery.Title, station.Ravg);
                    // The old points are removed before the averaged PointF values are added back
                    // as DataPoints, so the series holds only the averaged curve.
                    efdcSery.Points.Clear();
                    foreach (PointF pointF in pointfs)
                    {
                        efdcSery.Points.Add(new DataPoint(pointF.X, pointF.Y));
                    }
                }
            }
        }

        /// <summary>
        /// A null station returns at once and leaves fileName as it was. Otherwise fileName
        /// receives the image file name that UpdateFileName sets for ComparisonType.CRP. Pass 0
        /// charts CruiseData and pass 1 charts CruiseResult, so ListCharts ends up with zero, one
        /// or two charts.
        /// </summary>
        public static void PlottingStationCRP(Model m_model, Station stn, MultiChart Mcharts, Form parent, Cruise m_cruise, int n, ref string fileName, IODiagnostic m_diag)
        {
            if (stn == null)
            {
                return;
            }
            fileName = "";
            stn.UpdateFileName(ComparisonType.CRP, "");
            fileName = stn.FileImage;
            Mcharts.FileName = stn.FileExport;
            Mcharts.ListCharts = new List<EFDCChart>();
            // These locals live outside the loop, so the second pass starts with the values the
            // first pass left in them.
            Units[] units = null;
            string empty = "";
            string str = "";
            for (int i = 0; i < 2; i++)
            {
                EFDCChart eFDCChart = new EFDCChart();
                // The watermark painter is hooked up only when the parent form is frmMain.
                if (parent is frmMain)
                {
                    eFDCChart.PrePaint += new EventHandler<PaintEventArgs>((parent as frmMain).DrawWaterMark);
                }
                eFDCChart.Series.Clear();
                eFDCChart.PrimaryXAxis();
                ChartAxis chartAxi = eFDCChart.PrimaryYAxis();
                eFDCChart.ChartType = 4;
                eFDCChart.cruiseCells = (i == 0 ? stn.CruiseData : stn.CruiseResult);
                // When the cruise data for this pass is null, no chart is added to ListCharts.
                if (eFDCChart.cruiseCells == null)
                {
                    continue;
                }
                if (stn.Parameter != null)
                {
                    chartAxi.UnitSystem = stn.Parameter.UnitSystem;
                }
                // Both unit slots are filled from the parameter. An empty slot first gets a
                // UnitDimensionless so that GetUnits has an object to write into. Both arrays are
                // indexed 0 and 1, so each needs at least two entries.
                if (chartAxi.Units != null && stn.Parameter != null && stn.Parameter.Units != null)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (chartAxi.Units[j] == null)
                        {
                            chartAxi.Units[j] = new UnitDimensionless();
                        }
                        if (stn.Parameter.Units[j] != null)
                        {
                            chartAxi.Units[j].GetUnits(stn.Parameter.Units[j]);
                        }
                    }
                }
                LayerOptions layerOption = Station.GetLayerOption(stn);
                str = EFDC.Calibration.GetClassName(m_model, stn.Parameter, layerOption, true);
                if (stn.Parameter != null)
                {
                    chartAxi.UnitSystem = stn.Parameter.UnitSystem;
                }
                // empty is passed by ref and then overwritten on the next line by GetParName, so
                // the axis title always comes from GetParName or from the ID 1767 override.
                units = Station.GetUnitOptions(stn, stn.SubOpt, ref empty, str);
                empty = EFDC.Calibration.GetParName(m_model, stn, true, false);
                // For a parameter whose ID is 1767, the y-axis title is a fixed string instead of
                // the GetParName result.
                if (stn.Parameter != null && (int)stn.Parameter.ID == 1767)
                {
                    empty = HiddenStrings.EEStrings.Get(~1582417295 ^ -1582342378);
                }
                // This copies the units from GetUnitOptions after the parameter's own units, so
                // for each non-null units[k] these are applied last.
                if (chartAxi.Units != null && units != null)
                {
                    for (int k = 0; k < 2; k++)
                    {
                        if (chartAxi.Units[k] == null)
                        {
                            chartAxi.Units[k] = new UnitDimensionless();
                        }
                        if (units[k] != null)
                        {
                            chartAxi.Units[k].GetUnits(units[k]);
                        }
                    }
                }
                chartAxi.Title.Text = empty;
                // The extent starts at MaxValue and MinValue so the first cell replaces it. For
                // example, cells with X spans 0–50 and 20–120 give a bottom axis of 0 to 120. If
                // cruiseCells is empty, the minimum stays at double.MaxValue and the maximum at
                // double.MinValue.
                double single = double.MaxValue;
                double num = double.MinValue;
                double single1 = double.MaxValue;
                double num1 = double.MinValue;
                for (int l = 0; l < eFDCChart.cruiseCells.Count; l++)
                {
                    if (single > eFDCChart.cruiseCells[l].X.Min())
                    {
                        single = eFDCChart.cruiseCells[l].X.Min();
                    }
                    if (single1 > eFDCChart.cruiseCells[l].Y.Min())
                    {
                        single1 = eFDCChart.cruiseCells[l].Y.Min();
                    }
                    if (num < eFDCChart.cruiseCells[l].X.Max())
                    {
                        num = eFDCChart.cruiseCells[l].X.Max();
                    }
                    if (num1 < eFDCChart.cruiseCells[l].Y.Max())
                    {
                        num1 = eFDCChart.cruiseCells[l].Y.Max();
                    }
                }
                // The left axis takes its unit choices from the Bottom_Elevation parameter. The
                // bottom axis offers meters and feet.
                Parameter item = m_model.GetParameter(Parameters.Bottom_Elevation);
                eFDCChart.BottomAxis = new ChartAxis(eFDCChart, DockStyle.Bottom, true, HiddenStrings.EEStrings.Get(1247486763 ^ 1247431243), new Units[] { new UnitLengthMeter(), new UnitLengthFoot() });
                eFDCChart.LeftAxis = new ChartAxis(eFDCChart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-111779355 ^ -111736687), item.Units);
                eFDCChart.LeftAxisQuantity = item;
                eFDCChart.LeftAxis.Title.Text = HiddenStrings.EEStrings.Get(-942801692 << 5 ^ -104925930);
                // Limits and view are both set to the data extent. AutoScale stays on, so the
                // chart may still adjust them.
                eFDCChart.BottomAxis.MinVal = (double)single;
                eFDCChart.BottomAxis.MaxVal = (double)num;
                eFDCChart.BottomAxis.MinView = single;
                eFDCChart.BottomAxis.MaxView = num;
                // Precision is fixed by the explicit format string instead of being chosen
                // automatically.
                eFDCChart.BottomAxis.AutoPrecision = false;
                eFDCChart.BottomAxis.Format = HiddenStrings.EEStrings.Get(778933192 ^ 778893924);
                eFDCChart.BottomAxis.AutoScale = true;
                eFDCChart.LeftAxis.MinVal = (double)single1;
                eFDCChart.LeftAxis.MaxVal = (double)num1;
                eFDCChart.LeftAxis.MinView = single1;
                eFDCChart.LeftAxis.MaxView = num1;
                eFDCChart.LeftAxis.AutoScale = true;
                eFDCChart.SubTitle.Visible = true;
                // The subtitle tells the two passes apart: one fixed string for the data chart and
                // another for the result chart.
                eFDCChart.SubTitle.Text = (i == 0 ? HiddenStrings.EEStrings.Get(~1582417295 ^ -1582345312) : HiddenStrings.EEStrings.Get(~204069436 ^ -203993993));
                eFDCChart.MainTitle.Visible = false;
                eFDCChart.ShowBox = false;
                eFDCChart.Parent = parent;
                // Each chart keeps a reference to the cruise as its Selection.
                eFDCChart.Selection = m_cruise;
                Mcharts.ListCharts.Add(eFDCChart);
            }
            // A null stn.Parameter leaves the parameter name and units empty in the title.
            Mcharts.MainTitle.Text = string.Format(HiddenStrings.EEStrings.Get(435681046 ^ 435592956), m_model.Title, stn.Parameter == null ? "" : stn.Parameter.Name, stn.Parameter == null ? "" : stn.Parameter.DisplayUnits.Abbr);
            // IsInit is set even when neither cruise list produced a chart.
            Mcharts.MainTitle.Visible = true;
            Mcharts.SubTitle.Visible = false;
            Mcharts.IsInit = true;
            // The diagnostic text names the station and its parameter, or gives an empty name when
            // there is no parameter.
            m_diag.Text = string.Format(HiddenStrings.EEStrings.Get(1496166135 ^ 1496107461), stn.Name, stn.Parameter == null ? "" : stn.Parameter.Name);
        }

        /// <summary>
        /// A null station or a null MultiChart returns without changes to the charts. Three
        /// template series set the styles: a thin blue line for VPData profiles, a thick red line
        /// with yellow rotated-square symbols for VPResult profiles, and a thin black line for the
        /// two horizontal reference lines. AddSeries copies each template's style into new series.
        /// </summary>
        public static void PlottingStationVP(Model m_model, Station stn, MultiChart Mcharts, Form parent, int n, ref string fileName, IODiagnostic m_diag)
        {
            if (stn == null)
            {
                return;
            }
            EFDCSeries eFDCSery = new EFDCSeries();
            EFDCSeries eFDCSery1 = new EFDCSeries();
            EFDCSeries eFDCSery2 = new EFDCSeries()
            {
                LineStyle = new Pen(Color.Black, 1f),
                ShowSymbol = false,
                Title = HiddenStrings.EEStrings.Get(91990982 ^ 91971146)
            };
            eFDCSery1.LineStyle = new Pen(Color.Red, 2f);
            eFDCSery1.ShowSymbol = true;
            eFDCSery1.Symbol.Style = SymbolStyle.RotatedSquare;
            eFDCSery1.Symbol.FillColor = Color.Yellow;
            eFDCSery1.Symbol.Outline.Color = Color.Black;
            eFDCSery1.Symbol.Size = 5f;
            eFDCSery1.Title = HiddenStrings.EEStrings.Get(279283912 ^ 279307716);
            eFDCSery.LineStyle = new Pen(Color.Blue, 1f);
            eFDCSery.Symbol.Style = SymbolStyle.RotatedSquare;
            eFDCSery.ShowSymbol = false;
            eFDCSery.Symbol.FillColor = Color.Yellow;
            eFDCSery.Symbol.Outline.Color = Color.Black;
            eFDCSery.Symbol.Size = 5f;
            eFDCSery.Title = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118084500);
            if (Mcharts == null)
            {
                return;
            }
            // Each chart built below copies this tick count.
            Mcharts.nMajorTick = 8;
            stn.UpdateFileName(ComparisonType.VP, "");
            fileName = stn.FileImage;
            if (eFDCSery.Title == null || eFDCSery.Title == "")
            {
                eFDCSery.Title = HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1128792461);
            }
            if (eFDCSery1.Title == null || eFDCSery1.Title == "")
            {
                eFDCSery1.Title = HiddenStrings.EEStrings.Get(-1565907339 ^ -1565897863);
            }
            List<EFDCChart> eFDCCharts = new List<EFDCChart>();
            // name starts as the parameter name or a fallback string and is passed by ref to
            // GetUnitOptions. It is then replaced by GetParName, or by the fixed string for ID
            // 1767.
            string name = (stn.Parameter == null ? HiddenStrings.EEStrings.Get(-1657897911 ^ -1657929583) : stn.Parameter.Name);
            Units[] unitsArray = null;
            LayerOptions layerOption = Station.GetLayerOption(stn);
            unitsArray = Station.GetUnitOptions(stn, stn.SubOpt, ref name, EFDC.Calibration.GetClassName(m_model, stn.Parameter, layerOption, true));
            name = EFDC.Calibration.GetParName(m_model, stn, true, false);
            if (stn.Parameter != null && (int)stn.Parameter.ID == 1767)
            {
                name = HiddenStrings.EEStrings.Get(1247486763 ^ 1247430221);
            }
            // This takes the first grid cell that contains the station's X and Y. If no cell does,
            // the method returns with only nMajorTick and fileName changed.
            Cell cell = null;
            foreach (Cell cell1 in m_model.Grid.Cells)
            {
                if (!cell1.Contains(stn.X, stn.Y, false))
                {
                    continue;
                }
                cell = cell1;
                break;
            }
            if (cell == null)
            {
                return;
            }
            // With no VPData profiles, the MultiChart keeps its old ListCharts and only the titles
            // below are updated.
            if (stn.VPData.pfDatas.Count > 0)
            {
                new EFDCSeries();
                // These four values gather the bottom and left axis extents over all charts, so
                // every chart can be given the same limits after the loop.
                double num = double.MaxValue;
                double num1 = double.MinValue;
                double single = double.MaxValue;
                double num2 = double.MinValue;
                List<DataPoint> dataPoints = new List<DataPoint>();
                OutputWS oUTWS = m_model.Results.OutputWS;
                if (oUTWS == null)
                {
                    return;
                }
                // isOpened and flag1 record whether each file was already open. Only files opened
                // here are closed, on the normal path, on the empty-list path and in the catch.
                // flag1 is false when OutputWC is null, and the null checks at each close cover
                // that case.
                bool isOpened = oUTWS.IsOpened;
                if (!isOpened && oUTWS != null)
                {
                    oUTWS.Open(false);
                }
                OutputWC oUTWC = m_model.Results.OutputWC;
                bool flag1 = oUTWC != null && oUTWC.IsOpened;
                if (!flag1 && oUTWC != null)
                {
                    oUTWC.Open(false);
                }
                double num3 = 0;
                // On any exception, the catch closes the files this method opened and rethrows.
                try
                {
                for (int i = 0; i < stn.VPData.pfDatas.Count; i++)
                {
                    // A VPData profile with no VPResult profile at the same index produces no
                    // chart.
                    if (i >= stn.VPResult.pfDatas.Count)
                    {
                        continue;
                    }
                    EFDCChart eFDCChart = new EFDCChart();
                    if (parent is frmMain)
                    {
                        eFDCChart.PrePaint += new EventHandler<PaintEventArgs>((parent as frmMain).DrawWaterMark);
                    }
                    ChartAxis chartAxi = eFDCChart.PrimaryXAxis();
                    ChartAxis chartAxi1 = eFDCChart.PrimaryYAxis();
                    chartAxi = eFDCChart.PrimaryXAxis();
                    chartAxi1 = eFDCChart.PrimaryYAxis();
                    chartAxi.AutoScale = true;
                    chartAxi.AutoMajor = true;
                    chartAxi.AutoMinor = true;
                    chartAxi1.AutoScale = true;
                    chartAxi1.AutoMajor = true;
                    chartAxi1.AutoMinor = true;
                    chartAxi.Visible = true;
                    chartAxi1.Visible = true;
                    // The vertical axis uses the Bottom_Elevation parameter's units and title. The
                    // horizontal axis uses the station parameter's name and the units from
                    // GetUnitOptions.
                    Parameter parameter = m_model.Parameters[Parameters.Bottom_Elevation];
                    chartAxi1.UnitSystem = parameter.UnitSystem;
                    if (chartAxi1.Units != null && parameter.Units != null)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (chartAxi1.Units[j] == null)
                            {
                                chartAxi1.Units[j] = new UnitDimensionless();
                            }
                            if (parameter.Units[j] != null)
                            {
                                chartAxi1.Units[j].GetUnits(parameter.Units[j]);
                            }
                        }
                    }
                    chartAxi1.Title.Text = HiddenStrings.EEStrings.Get(2130271355 ^ 2130195949);
                    chartAxi.Title.Text = name;
                    if (stn.Parameter != null)
                    {
                        chartAxi.UnitSystem = stn.Parameter.UnitSystem;
                    }
                    parameter = stn.Parameter;
                    if (chartAxi.Units != null && unitsArray != null)
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            if (chartAxi.Units[k] == null)
                            {
                                chartAxi.Units[k] = new UnitDimensionless();
                            }
                            if (unitsArray[k] != null)
                            {
                                chartAxi.Units[k].GetUnits(unitsArray[k]);
                            }
                        }
                    }
                    eFDCChart.MainTitle.Visible = false;
                    eFDCChart.DateBase = m_model.Timing.DateBase;
                    eFDCChart.nMajorTick = Mcharts.nMajorTick;
                    // The same list is reused for every chart. AddSeries copies the points into
                    // its own series, so clearing the list here doesn't change earlier charts.
                    dataPoints.Clear();
                    // This moves the model results to the time of this profile.
                    m_model.Results.TimeIndex(stn.VPData.Times[i], -1);
                    if (i < stn.VPResult.pfDatas.Count)
                    {
                        // num3 is the Y of the last point in the result profile. Each measured Y
                        // is subtracted from it: with num3 = 12.0, a measured Y of 3.5 is plotted
                        // at 8.5.
                        num3 = stn.VPResult.pfDatas[i][stn.VPResult.pfDatas[i].Count - 1].Y;
                        for (int l = 0; l < stn.VPData.pfDatas[i].Count; l++)
                        {
                            dataPoints.Add(new DataPoint(stn.VPData.pfDatas[i][l].X, num3 - stn.VPData.pfDatas[i][l].Y));
                        }
                        Station station = stn;
                        EFDCChart eFDCChart1 = eFDCChart;
                        List<DataPoint> dataPoints1 = dataPoints;
                        string str = HiddenStrings.EEStrings.Get(-731545453 ^ -731583845);
                        DateTime dateTime = m_model.Timing.DateBase.AddDays(stn.VPData.Times[i]);
                        // The series title is a fixed prefix plus the profile time, computed as
                        // DateBase plus Times[i] days.
                        AddSeries(station, eFDCChart1, dataPoints1, string.Concat(str, dateTime.ToString(HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301546015))), eFDCSery, null);
                        eFDCChart.SubTitle.Text = eFDCChart.Series[0].Title;
                        // The subtitle font is the x-axis title font, two points smaller.
                        eFDCChart.SubTitle.Font = new Font(chartAxi.Title.Font.FontFamily, chartAxi.Title.Font.Size - 2f, chartAxi.Title.Font.Style);
                        // During the loop this template's axes point at the current chart, so
                        // AddSeries titles that chart's axes. The VPData template has no axes yet
                        // during the loop, so its call skips that step.
                        eFDCSery1.XAxis = chartAxi;
                        eFDCSery1.YAxis = chartAxi1;
                        List<DataPoint> dataPoints2 = new List<DataPoint>();
                        // The first and last result points are left out of the curve. The last
                        // point's Y is num3, used for the Bottom_Elevation line, and the first
                        // point's Y is used for the WaterElevation line.
                        for (int ll = 1; ll < stn.VPResult.pfDatas[i].Count - 1; ll++)
                        {
                            dataPoints2.Add(stn.VPResult.pfDatas[i][ll]);
                        }
                        AddSeries(stn, eFDCChart, dataPoints2, string.Concat(HiddenStrings.EEStrings.Get(-1308978409 ^ -1308886769), stn.VPResult.Times[i].ToString(HiddenStrings.EEStrings.Get(-1445686252 ^ -1445593538))), eFDCSery1, null);
                    }
                    List<DataPoint> dataPoints3 = new List<DataPoint>();
                    // Both horizontal lines run from the x axis's current MinVal to its MaxVal.
                    // They are drawn only when a series already exists to set that range.
                    if (eFDCChart.Series.Count > 0)
                    {
                        dataPoints3.Add(new DataPoint(eFDCChart.PrimaryXAxis().MinVal, num3));
                        dataPoints3.Add(new DataPoint(eFDCChart.PrimaryXAxis().MaxVal, num3));
                        AddSeries(stn, eFDCChart, dataPoints3, HiddenStrings.EEStrings.Get(unchecked(1525325642 - -914271059) ^ -1855446865), eFDCSery2, m_model.Parameters[Parameters.Bottom_Elevation]);
                    }
                    dataPoints3.Clear();
                    if (eFDCChart.Series.Count > 0)
                    {
                        dataPoints3.Add(new DataPoint(eFDCChart.PrimaryXAxis().MinVal, stn.VPResult.pfDatas[i][0].Y));
                        dataPoints3.Add(new DataPoint(eFDCChart.PrimaryXAxis().MaxVal, stn.VPResult.pfDatas[i][0].Y));
                        AddSeries(stn, eFDCChart, dataPoints3, HiddenStrings.EEStrings.Get(140242155 ^ 140150437), eFDCSery2, m_model.Parameters[Parameters.WaterElevation]);
                    }
                    // When a second series exists, its title is appended to the subtitle after a
                    // separator.
                    if (eFDCChart.Series.Count > 1)
                    {
                        ChartTitle subTitle = eFDCChart.SubTitle;
                        subTitle.Text = string.Concat(subTitle.Text, HiddenStrings.EEStrings.Get(1247486763 ^ 1247430319), eFDCChart.Series[1].Title);
                    }
                    // The extents are read from each chart's axes after its series are added.
                    num = Math.Min(num, eFDCChart.BottomAxis.MinVal);
                    num1 = Math.Max(num1, eFDCChart.BottomAxis.MaxVal);
                    single = Math.Min(single, eFDCChart.LeftAxis.MinVal);
                    num2 = Math.Max(num2, eFDCChart.LeftAxis.MaxVal);
                    eFDCCharts.Add(eFDCChart);
                }
                }
                catch
                {
                    if (!isOpened && oUTWS != null)
                    {
                        oUTWS.Close();
                    }
                    if (!flag1 && oUTWC != null)
                    {
                        oUTWC.Close();
                    }
                    throw;
                }
                // Every chart gets the same fixed limits with AutoScale off, so the profiles share
                // one scale. The two horizontal-line series, matched by title, are stretched to
                // the shared x range and keep their Y.
                foreach (EFDCChart eFDCCharts1 in eFDCCharts)
                {
                    eFDCCharts1.LeftAxis.AutoScale = false;
                    eFDCCharts1.BottomAxis.AutoScale = false;
                    eFDCCharts1.LeftAxis.MaxVal = num2;
                    eFDCCharts1.LeftAxis.MinVal = single;
                    eFDCCharts1.BottomAxis.MaxVal = num1;
                    eFDCCharts1.BottomAxis.MinVal = num;
                    eFDCCharts1.LeftAxis.MaxView = num2;
                    eFDCCharts1.LeftAxis.MinView = single;
                    eFDCCharts1.BottomAxis.MaxView = num1;
                    eFDCCharts1.BottomAxis.MinView = num;
                    foreach (EFDCSeries series in eFDCCharts1.Series)
                    {
                        if (series.Title == HiddenStrings.EEStrings.Get(unchecked(926649025 + -1612466031) ^ -685889184))
                        {
                            series.Points[0] = new DataPoint(num, series.Points[0].Y);
                            // Points[0] was just rewritten with the same Y, so both ends stay at
                            // one height.
                            series.Points[1] = new DataPoint(num1, series.Points[0].Y);
                        }
                        if (series.Title != HiddenStrings.EEStrings.Get(1812863419 ^ 802984910 ^ 1137958971))
                        {
                            continue;
                        }
                        series.Points[0] = new DataPoint(num, series.Points[0].Y);
                        series.Points[1] = new DataPoint(num1, series.Points[0].Y);
                    }
                }
                // When no chart was built, the files opened here are closed and the method returns
                // before the titles and IsInit are set.
                Mcharts.ListCharts = eFDCCharts;
                if (Mcharts.ListCharts == null || Mcharts.ListCharts.Count < 1)
                {
                    if (!isOpened && oUTWS != null)
                    {
                        oUTWS.Close();
                    }
                    if (!flag1 && oUTWC != null)
                    {
                        oUTWC.Close();
                    }
                    return;
                }
                // After the loop, the VPData and VPResult templates are attached to the first
                // chart's axes.
                eFDCSery.XAxis = Mcharts.ListCharts[0].BottomAxis;
                eFDCSery.YAxis = Mcharts.ListCharts[0].LeftAxis;
                eFDCSery.Parent = Mcharts.ListCharts[0];
                new EFDCSeries();
                eFDCSery1.XAxis = Mcharts.ListCharts[0].BottomAxis;
                eFDCSery1.YAxis = Mcharts.ListCharts[0].LeftAxis;
                eFDCSery1.Parent = Mcharts.ListCharts[0];
                if (!isOpened && oUTWS != null)
                {
                    oUTWS.Close();
                }
                if (!flag1 && oUTWC != null)
                {
                    oUTWC.Close();
                }
            }
            string str1 = string.Concat(HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -117984344), stn.Name, HiddenStrings.EEStrings.Get(87534535 ^ 87474497), stn.I.ToString(), HiddenStrings.EEStrings.Get(~1418312919 ^ -1418254676), stn.J.ToString());
            Mcharts.MainTitle.Text = m_model.Title;
            Mcharts.SubTitle.Text = str1;
            Mcharts.IsInit = true;
            // The diagnostic text names the station and its parameter, or gives an empty name when
            // there is no parameter.
            m_diag.Text = string.Format(HiddenStrings.EEStrings.Get(2001387665 ^ 2001446819), stn.Name, stn.Parameter == null ? "" : stn.Parameter.Name);
        }
        /// <summary>
        /// A null or empty data list adds nothing. Otherwise a new series copies the template's
        /// properties and axes, takes the given title, and takes Par as its Y quantity when Par is
        /// given. The points are copied one by one, so the caller may reuse the list.
        /// </summary>
        public static void AddSeries(Station sta, EFDCChart chart, List<DataPoint> data, string title, EFDCSeries tseries, Parameter Par = null)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            EFDCSeries eFDCSery = new EFDCSeries();
            eFDCSery.Set_Properties(tseries, true,false);
            eFDCSery.Title = title;
            eFDCSery.XAxis = tseries.XAxis;
            eFDCSery.YAxis = tseries.YAxis;
            if (Par != null)
            {
                eFDCSery.YQuantity = Par;
            }
            // Axis titles are set only when the station has a parameter and the template already
            // has a y axis. The x-axis title then becomes the parameter's own name.
            if (sta.Parameter != null && tseries.YAxis != null)
            {
                eFDCSery.YAxis.Title.Visible = true;
                eFDCSery.YAxis.Title.Text = HiddenStrings.EEStrings.Get(-1657897911 ^ -1657858593);
                eFDCSery.XAxis.Title.Text = sta.Parameter.Name;
                eFDCSery.XAxis.Title.Visible = true;
            }
            eFDCSery.Points.Clear();
            // SetRange runs on the emptied series before any point is added.
            eFDCSery.SetRange();
            for (int i = 0; i < data.Count; i++)
            {
                eFDCSery.Add(data[i].X, data[i].Y);
            }
            chart.Add(eFDCSery);
        }
    }
}
