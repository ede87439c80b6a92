/*
 * Builds two kinds of model-versus-field charts on an EFDCChart from a list of stations.
 * PlottingStationCP draws a computed-against-observed scatter for each station and finds that
 * station's later series by the series count taken just before its scatter is added. It then adds
 * a bounding-box line, a text box of error statistics and a line built from two statistics values,
 * and at the end gives both axes one shared range. PlottingStation plots computed results and
 * field data along a time axis, adding one or three computed series depending on the station's
 * layer option. Both methods clear the chart's series first and overwrite fileName and
 * chart.FileName for each station, so these end with the last station handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EVRALIX.EE
{
    /// <summary>
    /// EE_Calibration class
    /// </summary>
    public partial class EE_Calibration
    {
        /// <summary>
        /// Draws a computed-versus-observed scatter for each station, with a line from the series
        /// extents and a line from the regression statistics. A station's series are indexed from the
        /// count before its scatter: +0 the scatter, +1 the extent line, +2 the statistics line, so
        /// the series must be added in this order.
        /// </summary>
        public static void PlottingStationCP(EFDC.Model m_model, List<EFDC.Station> stations, EFDCChart chart, int n, ref string fileName, EFDC.IODiagnostic m_diag)
        {
            // An empty or null list returns before anything on the chart, including its series, is
            // changed.
            if (stations == null || stations.Count == 0) return;
            ChartAxis axisX = chart.PrimaryXAxis();
            ChartAxis axisY = chart.PrimaryYAxis();
            m_diag.Text = "P";
            // Series and comments are cleared once, before the loop, so each station adds to the
            // same chart.
            chart.Series.Clear();
            chart.Comments.Clear();
            EFDC.Calibration calibration = new EFDC.Calibration();
            // fileName is cleared here and then overwritten for each station, so the caller
            // receives the image name of the last station reached.
            fileName = "";

            for (int j = 0; j < stations.Count; j++)
            {
                stations[j].UpdateFileName(EFDC.ComparisonType.CP, "");
                fileName = stations[j].FileImage;
                chart.FileName = stations[j].FileExport;

                // A station without a Parameter ends the whole method, not just this iteration, so
                // later stations are not drawn and the range and title settings after the loop are
                // not applied.
                if (stations[j].Parameter == null) return;

                // Each axis takes the parameter's unit system and its two units; an empty unit
                // slot is first filled with a dimensionless unit so GetUnits has an object to copy
                // into.
                axisY.UnitSystem = stations[j].Parameter.UnitSystem;
                if (axisY.Units != null && stations[j].Parameter.Units != null)
                    for (int i = 0; i < 2; i++)
                    {
                        if (axisY.Units[i] == null) axisY.Units[i] = new EVRALIX.UnitDimensionless();
                        if (stations[j].Parameter.Units[i] != null)
                        {
                            axisY.Units[i].GetUnits(stations[j].Parameter.Units[i]);
                        }
                    }

                // X takes Y's unit system and the same units because both axes show the same
                // quantity, field values against computed values.
                axisX.UnitSystem = axisY.UnitSystem;
                if (axisX.Units != null && stations[j].Parameter.Units != null)
                    for (int i = 0; i < 2; i++)
                    {
                        if (axisX.Units[i] == null) axisX.Units[i] = new EVRALIX.UnitDimensionless();
                        if (stations[j].Parameter.Units[i] != null)
                        {
                            axisX.Units[i].GetUnits(stations[j].Parameter.Units[i]);
                        }
                    }

                // first marks where this station's series begin: the scatter at first, the extent
                // line at first + 1 and the statistics line at first + 2.
                int first = chart.Series.Count;
                AddSeriesCP(stations[j], chart, stations[j].Data, stations[j].Result, stations[j].Name);

                // If AddSeriesCP added nothing, this station gets no scatter styling and no extent
                // line.
                if (chart.Series.Count > first)
                {
                    EFDCSeries s = chart.Series[first];
                    s.LineStyle.Color = Color.Blue;
                    s.ShowLine = false;
                    s.ShowSymbol = true;
                    s.Symbol.Style = SymbolStyle.XCross;
                    s.Symbol.FillColor = Color.Yellow;
                    s.Symbol.Outline.Color = Color.Black;
                    s.Symbol.Size = 6;
                }

                // With X on a fixed scale, both axes take the union of their view ranges so the
                // plot is square; X 0..10 and Y 2..12 both become 0..12.
                if (axisX.AutoScale == false)
                {
                    axisX.MinView = Math.Min(axisX.MinView, axisY.MinView);
                    axisX.MaxView = Math.Max(axisX.MaxView, axisY.MaxView);
                    axisY.MinView = axisX.MinView;
                    axisY.MaxView = axisX.MaxView;
                }

                EVRALIX.EFDC.TimeSeriesData trend = new EFDC.TimeSeriesData(m_model.Timing.DateBase);
                if (chart.Series.Count > first)
                {
                    // The extent line joins the lower-left and upper-right corners of the
                    // scatter's bounding box, e.g. (1, 3) and (9, 11) when X spans 1..9 and Y
                    // spans 3..11; it is not fitted to the points.
                    trend.AddPoint(chart.Series[first].Xmin, chart.Series[first].Ymin);
                    trend.AddPoint(chart.Series[first].Xmax, chart.Series[first].Ymax);
                }

                if (trend != null && trend.Data.Count > 0)
                {
                    EFDCSeries series = new EFDCSeries(chart);
                    series.Title = "Regression Line";
                    series.isCorrelation = true;
                    series.ShowSymbol = false;
                    series.ShowLine = true;
                    series.Points.Clear();
                    for (int i = 0; i < trend.Data.Count; i++)
                    {
                        series.Add(trend.Data[i].X, trend.Data[i].Y);
                    }
                    chart.Add(series);

                    // Relies on chart.Add having appended this line directly after the scatter;
                    // when the scatter is missing, trend is empty and this block is skipped.
                    series = chart.Series[first + 1];
                    series.LineStyle.Color = Color.Black;
                }

                if (stations[j].Result != null)
                {
                    // ErrorStatistics fills the station's Statistics array through the out
                    // argument; indices 16, 17 and 18 are read below for the label and for the
                    // second line.
                    stations[j].Result.ErrorStatistics(stations[j].Data, stations[j].Parameter, out stations[j].Statistics, false);
                    EVRALIX.Comments comments = new EVRALIX.Comments(chart);
                    string txt = string.Format("Count: {0}", stations[j].Data.Data.Count);
                    if (stations[j].Statistics != null)
                    {
                        // The label shows the square root of Statistics[16]; the extra format
                        // argument is not referenced by the format string.
                        txt += string.Format("\r\nMean Error: {0:0.00}", Math.Sqrt(stations[j].Statistics[16]), stations[j].Statistics[16]);
                        txt += string.Format("\r\nCorrelation: {0:0.000}, Regression: {1:0.000}", stations[j].Statistics[17], stations[j].Statistics[18]);
                    }

                    // Every station's text box uses the same position, the legend's left edge and
                    // 75 down, so with several stations the boxes sit on top of each other.
                    comments.Location = new PointF(chart.Legend.Left, 75);
                    comments.Text = txt;
                    comments.Visible = true;
                    chart.Comments.Add(comments);
                }

                // A new line is built over the same X extents as y = Statistics[17] * x +
                // Statistics[18]; with X 0..10, [17] = 0.9 and [18] = 0.5 the points are (0, 0.5)
                // and (10, 9.5).
                trend = new EVRALIX.EFDC.TimeSeriesData(m_model.Timing.DateBase);
                if (chart.Series.Count > first)
                {
                    trend.AddPoint(chart.Series[first].Xmin, stations[j].Statistics[17] * chart.Series[first].Xmin + stations[j].Statistics[18]);
                    trend.AddPoint(chart.Series[first].Xmax, stations[j].Statistics[17] * chart.Series[first].Xmax + stations[j].Statistics[18]);
                }
                // AddSeries is called even when trend is empty; the check below styles a third
                // series only if one now exists.
                AddSeries(stations[j], chart, trend, "Stability line", "", null, false, 0, 0f, false);

                // Styles and binds the statistics line to the primary axes, assuming AddSeries
                // appended it as the station's third series.
                if (chart.Series.Count > first + 2)
                {
                    EFDCSeries s = chart.Series[first + 2];
                    s.LineStyle.Color = Color.Red;
                    s.ShowSymbol = false;
                    s.ShowLine = true;
                    s.XAxis = axisX;
                    s.YAxis = axisY;
                }

                if (stations[j].Parameter != null)
                {
                    // Both axes report the same parameter because one quantity is compared on
                    // both.
                    chart.BottomAxisQuantity = stations[j].Parameter;
                    chart.LeftAxisQuantity = stations[j].Parameter;

                    // The display name comes from GetParName, with water elevation given a fixed
                    // label, and GetUnitOptions may rewrite it through ref before it goes into
                    // both axis titles.
                    string sname = EFDC.Calibration.GetParName(m_model, stations[j], true, false);
                    if (stations[j].Parameter != null && (int)stations[j].Parameter.ID == (int)EFDC.Parameters.WaterElevation) sname = "Water Surfce Elevation";
                    EVRALIX.Units[] units = null;
                    units = EFDC.Station.GetUnitOptions(stations[j], stations[j].SubOpt, ref sname, "");
                    axisY.Title.Text = string.Format("Modeling Results of {0}", sname);
                    axisX.Title.Text = string.Format("Field Data of {0}", sname);

                    // These units from GetUnitOptions are applied after the parameter's own units
                    // set earlier in the loop, so they are the ones the axes keep.
                    if (axisX.Units != null && units != null)
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisX.Units[i] == null) axisX.Units[i] = new EVRALIX.UnitDimensionless();
                            if (units[i] != null)
                            {
                                axisX.Units[i].GetUnits(units[i]);
                            }
                        }

                    if (axisY.Units != null && units != null)
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisY.Units[i] == null) axisY.Units[i] = new EVRALIX.UnitDimensionless();
                            if (units[i] != null)
                            {
                                axisY.Units[i].GetUnits(units[i]);
                            }
                        }
                }
            }

            // After all stations, Y copies X's range and the left and bottom axes copy the primary
            // ones, so the finished plot has identical scales; left-axis autoscale is turned off
            // so this range is kept.
            chart.LeftAxis.AutoScale = false;
            axisY.MinVal = axisX.MinVal;
            axisY.MaxVal = axisX.MaxVal;
            chart.BottomAxis.MinVal = axisX.MinVal;
            chart.BottomAxis.MaxVal = axisX.MaxVal;
            chart.LeftAxis.MinVal = axisY.MinVal;
            chart.LeftAxis.MaxVal = axisY.MaxVal;

            // UpdateAxis runs only after every range has been assigned, so each axis is refreshed
            // with the final values.
            chart.BottomAxis.UpdateAxis();
            chart.LeftAxis.UpdateAxis();

            chart.MainTitle.Text = m_model.ProjectTitle + ": " + m_model.RunTitle;
            chart.SubTitle.Text = "Comparison of Computed versus Observed Values";
        }


        /// <summary>
        /// 包袱Stations到绘图对象中
        /// </summary>
        public static void PlottingStation(EFDC.Model m_model, List<EFDC.Station> stations, EFDC.ComparisonType Calitype, EFDCChart chart, int n, ref string fileName, EFDC.IODiagnostic m_diag)
        {
            if (stations == null || stations.Count == 0) return;

            ChartAxis axisX = chart.PrimaryXAxis();
            ChartAxis axisY = chart.PrimaryYAxis();
            axisX.Title.Text = "Time";
            // The X axis is time, with days in both unit slots.
            axisX.Units = new Units[2] { new UnitTimeDay(), new UnitTimeDay() };

            fileName = "";
            string cName = "";
            // Only series are cleared here; the chart's comments are left as they are.
            chart.Series.Clear();

            Units[] units = null;
            string pWQ = "";
            // c counts every station, including those skipped for lacking a Parameter; below it
            // limits the Y-unit override to the list's first station.
            int c = 0;

            foreach (EFDC.Station station in stations)
            {
                c++;
                if (station.Parameter != null)
                {
                    station.UpdateFileName(Calitype, "");

                    // Y first follows the parameter's own unit system and units; for the first
                    // station these may be replaced by the GetUnitOptions units further down.
                    axisY.UnitSystem = station.Parameter.UnitSystem;

                    if (axisY.Units != null && station.Parameter.Units != null)
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisY.Units[i] == null) axisY.Units[i] = new EVRALIX.UnitDimensionless();
                            if (station.Parameter.Units[i] != null)
                            {
                                axisY.Units[i].GetUnits(station.Parameter.Units[i]);
                            }
                        }

                    fileName = station.FileImage;
                    chart.FileName = station.FileExport;

                    if (station.Parameter != null) axisY.Title.Text = station.Parameter.Name;
                    // X autoscale is on while the computed series are added and is set back to
                    // false before the field data series is added.
                    axisX.AutoScale = true;
                    axisX.AutoMajor = true;
                    axisX.AutoMinor = true;

                    EVRALIX.LayerOptions option = EFDC.Station.GetLayerOption(station);
                    cName = EFDC.Calibration.GetClassName(m_model, station.Parameter, option, true);
                    if (station.Parameter != null) axisY.UnitSystem = station.Parameter.UnitSystem;
                    // pWQ is passed by ref carrying the previous station's name; whatever
                    // GetUnitOptions leaves in it is replaced by GetParName on the next line.
                    units = EFDC.Station.GetUnitOptions(station, station.SubOpt, ref pWQ, cName);
                    pWQ = EFDC.Calibration.GetParName(m_model, station, true, false);
                    if (station.Parameter != null && (int)station.Parameter.ID == (int)EFDC.Parameters.WaterElevation) pWQ = "Water Surface Elevation";
                    // cName is wrapped twice: a class name "Sand" becomes "(Sand" here and ":
                    // (Sand" below, so a mean title reads "<name> Computed (Mean: (Sand)".
                    cName = cName == "" ? "" : "(" + cName;

                    // Only when c is 1 are these units written into the Y axis, and GetUnits is
                    // called for both slots even when an entry in units is null.
                    if (axisY.Units != null && units != null && c == 1)
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisY.Units != null && axisY.Units[i] == null) axisY.Units[i] = new EVRALIX.UnitDimensionless();
                            axisY.Units[i].GetUnits(units[i]);
                        }

                    fileName = station.FileImage;
                    chart.FileName = station.FileExport;
                    axisY.Title.Text = pWQ;
                    cName = cName == "" ? "" : ": " + cName;

                    bool isOK = false;
                    // Bed change never counts as matching; other parameters match only when their
                    // layer count equals the grid's KC, and only matching ones choose series by
                    // the station's layer option K.
                    if ((int)station.Parameter.ID == (int)EFDC.Parameters.Bed_Change)
                    {
                        isOK = false;
                    }
                    else
                    {
                        isOK = station.Parameter.Layers == m_model.Grid.KC;
                    }

                    if (isOK)
                    {
                        // MinMaxAvg adds three series, the mean from Result, the minimum from
                        // LBound and the maximum from UBound; each is colored right after it is
                        // added by taking the chart's last series.
                        if (station.K == (int)EFDC.WCOption.MinMaxAvg)
                        {
                            AddSeries(station, chart, station.Result, station.Name + " Computed (Mean" + cName + ")", cName, station.Parameter, false, 0, 0f, false);
                            if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;

                            AddSeries(station, chart, station.Result.LBound, station.Name + " Computed (Min" + cName + ")", cName, station.Parameter, false, 0, 0f, false);
                            if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.LimeGreen;

                            AddSeries(station, chart, station.Result.UBound, station.Name + " Computed (Max" + cName + ")", cName, station.Parameter, false, 0, 0f, false);
                            if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Cyan;
                        }
                        else
                        {
                            string title = station.Name;
                            // Only {0} is used in these format strings, so the extra arguments are
                            // ignored; only the fallback case shows K itself.
                            if (station.K == (int)EFDC.WCOption.Surface) title += string.Format("Computed{0} on CELL Surface", cName, "-");
                            else if (station.K == (int)EFDC.WCOption.BotLay) title += string.Format("Computed{0} on CELL Bottom", cName, "T");
                            else if (station.K == (int)EFDC.WCOption.DepthAvg) title += string.Format("Computed{0} on Cell Depth Average", cName, "");
                            else if (station.K == (int)EFDC.WCOption.LayerAverage) title += string.Format("Computed{0} on Cell Layer Average", cName, "");
                            else title += string.Format("Computed{0} on {1}", cName, station.K);
                            AddSeries(station, chart, station.Result, title, cName, station.Parameter, false, 0, 0f, false);
                            if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;
                        }
                    }
                    else
                    {
                        // A parameter that does not match gets one computed series whose title has
                        // no layer wording.
                        string title = station.Name;
                        title += string.Format("Computed{0}", cName);
                        AddSeries(station, chart, station.Result, title, cName, station.Parameter, false, 0, 0f, false);
                        if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;
                    }

                    axisX.AutoScale = false;

                    // The field data series is added after the computed ones, so for each station
                    // the red series comes last.
                    string dataN = station.Name + "Field Data";

                    AddSeries(station, chart, station.Data, dataN, cName, station.Parameter, false, 0, 0f, false);
                    if (chart.Series.Count > 0) chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Red;

                    // Progress text is written only when a diagnostic object is supplied.
                    if (m_diag != null)
                        m_diag.Text = string.Format("Plotting {0}'s {1} ...", station.Name, station.Parameter.Name);
                }
            }
            chart.IsInit = true;
            chart.MainTitle.Text = m_model.ProjectTitle + ": " + m_model.RunTitle;
            chart.SubTitle.Text = "Comparison of Computed versus Observed Values along Time";
        }
    }
}
