/*
 * Builds calibration time-series charts by comparing each station's modelled series with its
 * observed data, and prepares charts for exported and flux series. PlottingStationTS clears the
 * chart, sets the time axis, and then for each station adds result series, a red observed-data
 * series and optional smoothed series. It relies on AddSeries, AddSeriesBW, AddSeriesFX and
 * ApplyMovingAverage to turn station data into chart series. When style templates are on,
 * GetSeriesName fills in each series title from a template. State carries between stations through
 * the shared chart, its axes and the fileName reference.
 */
namespace EVRALIX.EE
{
    using EVRALIX.EFDC;
    using EVRALIX.EFDC.Parameter;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class EE_Calibration
    {
        /// <summary>
        /// Plots every station in the list onto one chart and returns through fileName the last
        /// station's image file; nsteps reports the page count when isSplit is set, and step picks
        /// which page (1-based) to draw with each page covering dur days. An empty or null list
        /// returns at once with nsteps 0 and leaves the chart untouched.
        /// </summary>
        public static void PlottingStationTS(Model m_model, List<Station> stations, ComparisonType calType, EFDCChart chart, int n, ref string fileName, IODiagnostic m_diag, out int nsteps, bool isSplit = false, float dur = 0f, int step = 0, bool isBoxW = false)
        {
            // Set before the early return because an out parameter must be assigned on every path.
            nsteps = 0;
            if (((stations == null) || (stations.Count == 0)))
            {
                return;
            }
            ChartAxis axisChart = chart.PrimaryXAxis();
            ChartAxis axisChart2 = chart.PrimaryYAxis();
            axisChart.Title.Text = "Time (days)";
            axisChart.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            fileName = "";
            string title = "";
            string name = "";
            string yTitle = "";
            string sName = "";
            chart.Series.Clear();
            // Worked example: TREF 86400 and NPPPH 24 give 86400 / 24 / 3600 = 1.0. The value is
            // only passed to ApplyMovingAverage.
            double num = ((m_model.Timing.TREF / m_model.Linkage.NPPPH) / 3600.0) * 1.0;
            Units[] pUnits_Temp = null;
            if (stations.Count < 1)
                return;
            Units[] units = null;
            // The first station's parameter decides where units come from: the toxic, toxic-bed,
            // biota and biota-density IDs get a unit set from the station's SubOpt through the
            // matching helper, and any other parameter uses its own Units array.
            Parameter c = stations[0].Parameter;
            if (c != null)
            {
                if ((int)c.ID == 1009)
                {
                    ToxicWC.GetToxOpt(stations[0].SubOpt, out units);
                }
                else if ((int)c.ID == 0x525)
                {
                    ToxicBed.GetToxOpt(stations[0].SubOpt, out units);
                }
                else if ((int)c.ID == 0x726)
                {
                    Biota.GetUnits((WQBioUnitOptions)stations[0].SubOpt, out units);
                }
                else if ((int)c.ID == 0x6e8)
                {
                    BiotaDensity.GetUnits((WQBioUnitOptions)stations[0].SubOpt, out units);
                }
                else
                {
                    units = c.Units;
                }
            }
            // One-based count of stations handled so far; the y-axis units are copied only while
            // it equals 1.
            int num2 = 0;
            string seriesName = "";
            foreach (Station station in stations)
            {
                num2++;
                // In split mode the file-name suffix carries the page number, so step 3 gives "_3"
                // and each page writes to its own files.
                if (isSplit)
                {
                    name = string.Format("_{0}", step);
                }
                station.UpdateFileName(calType, name);
                LayerOptions layerOption = Station.GetLayerOption(station);
                title = EFDC.Calibration.GetClassName(m_model, station.Parameter, layerOption, true);
                if (station.Parameter != null)
                {
                    axisChart2.UnitSystem = station.Parameter.UnitSystem;
                }
                pUnits_Temp = Station.GetUnitOptions(station, station.SubOpt, ref yTitle, title);
                // GetParName's result replaces the yTitle that GetUnitOptions filled in and
                // becomes the y-axis title; only the units array from GetUnitOptions is kept.
                yTitle = EFDC.Calibration.GetParName(m_model, station, true, false);
                if ((station.Parameter != null) && ((int)station.Parameter.ID == 0x6e7))
                {
                    yTitle = "Phosphate";
                }
                // Gives a non-empty class name a leading ": " so it can be appended straight to a
                // station name; an empty name stays empty.
                title = ((title == "") ? "" : ": " + title);
                // Only the first station sets the y-axis units. Both the axis Units array and
                // pUnits_Temp must hold at least two entries, and empty axis slots get a
                // dimensionless unit first so GetUnits has an object to fill.
                if ((((axisChart2.Units != null) && (pUnits_Temp != null)) && (num2 == 1)))
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (((axisChart2.Units != null) && (axisChart2.Units[j] == null)))
                        {
                            axisChart2.Units[j] = new UnitDimensionless();
                        }
                        axisChart2.Units[j].GetUnits(pUnits_Temp[j]);
                    }
                }
                // Overwritten on every pass, so the caller and the chart end up with the last
                // station's image and export file names.
                fileName = station.FileImage;
                chart.FileName = station.FileExport;
                axisChart2.Title.Text = yTitle;
                axisChart.AutoScale = true;
                axisChart.AutoMajor = true;
                axisChart.AutoMinor = true;              
                // Replicate-style series (mean, bounds, median, replicate number) are drawn only
                // when the parameter has as many layers as the model grid's KC. The parameter with
                // ID 0x6e8 and a null parameter always take the plain single-series path.
                bool bSkipUQT = false;
                if ((station.Parameter != null) && ((int)station.Parameter.ID == 0x6e8))
                {
                    bSkipUQT = false;
                }
                else if (station.Parameter != null)
                {
                    bSkipUQT = station.Parameter.Layers == m_model.Grid.KC;
                }               
                double num5 = 0.0;
                // The page count is the larger of the observed-data span and the model-result
                // span, each divided by dur and rounded up. Example: data from day 0 to 10 and
                // results from 0 to 12 with dur 3 give ceil(3.33)=4 and ceil(4)=4, so nsteps is 4.
                if (isSplit)
                {
                    if (((station.Data != null) && (station.Data.Data.Count > 0)))
                    {
                        num5 = station.Data.Data[station.Data.Data.Count - 1].X - station.Data.Data[0].X;
                    }
                    nsteps = (int)Math.Ceiling((double)(num5 / ((double)dur)));
                    if (((station.Result != null) && (station.Result.Data.Count > 0)))
                    {
                        num5 = station.Result.Data[station.Result.Data.Count - 1].X - station.Result.Data[0].X;
                    }
                    nsteps = Math.Max(nsteps, (int)Math.Ceiling((double)(num5 / ((double)dur))));
                    // A step outside 1..nsteps ends the whole call here, so later stations are not
                    // plotted and the main and sub titles are not set.
                    if (((step > nsteps) || (step < 1)))
                    {
                        return;
                    }
                }
                if (bSkipUQT)
                {
                    string str3;
                    // K of -6 plots the mean result and also its lower and upper bound series when
                    // they hold points. They are coloured blue, lime green and cyan and take
                    // styles 0, 1 and 2 of MMASeries.
                    if (station.K == -6)
                    {
                        if (((station.Result != null) && (station.Result.Data.Count > 0)))
                        {
                            seriesName = ((station.Name + ": Mean ") + title) + "  Reps.: Mean";
                            AddSeries(station, chart, station.Result, seriesName, title, station.Parameter, false, step, dur, isSplit);
                            if (chart.Series.Count > 0)
                            {
                                chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;
                                if (TS_General.isApplyStyle)
                                {
                                    chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.MMASeries[0], true, false);
                                    chart.Series[chart.Series.Count - 1].Title = GetSeriesName(station, seriesName, title, string.Empty, TS_General.MMASeries[0].Title);
                                }
                            }
                            if ((((station.Result.LBound != null) && (station.Result.LBound.Data.Count > 0))))
                            {
                                seriesName = station.Name + ": Mean " + title + "  Reps.: Lower Bound";
                                AddSeries(station, chart, station.Result.LBound, seriesName, title, station.Parameter, false, step, dur, isSplit);
                                if (chart.Series.Count > 0)
                                {
                                    chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.LimeGreen;
                                    if (TS_General.isApplyStyle)
                                    {
                                        chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.MMASeries[1], true, false);
                                        chart.Series[chart.Series.Count - 1].Title = GetSeriesName(station, seriesName, title, string.Empty, TS_General.MMASeries[1].Title);
                                    }
                                }
                            }
                            if (((station.Result.UBound != null) && (station.Result.UBound.Data.Count > 0)))
                            {
                                seriesName = station.Name + ": Mean " + title + "  Reps.: Upper Bound";
                                AddSeries(station, chart, station.Result.UBound, seriesName, title, station.Parameter, false, step, dur, isSplit);
                                if (chart.Series.Count > 0)
                                {
                                    chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Cyan;
                                    if (TS_General.isApplyStyle)
                                    {
                                        chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.MMASeries[2], true, false);
                                        chart.Series[chart.Series.Count - 1].Title = GetSeriesName(station, seriesName, title, string.Empty, TS_General.MMASeries[2].Title);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        seriesName = station.Name;
                        // Other K values pick the label for the single result series: 0 is the
                        // mean, -4 the upper bound, -2 the lower bound, -3 the median, and any
                        // other value is shown as a replicate number. For example K 5 gives the
                        // suffix "Reps.: 5".
                        switch (station.K)
                        {
                            case 0:
                                seriesName = seriesName + string.Format(": {0} ({1})", title, "Mean");
                                str3 = "Reps.: Mean";
                                break;

                            case -4:
                                seriesName = seriesName + string.Format(": {0} ({1})", title, "Upper Bound");
                                str3 = "Reps.: Upper Bound";
                                break;

                            case -2:
                                seriesName = seriesName + string.Format(": {0} ({1})", title, "Lower Bound");
                                str3 = "Reps.: Lower Bound";
                                break;

                            case -3:
                                seriesName = seriesName + string.Format(": {0} ({1})", title, "Median");
                                str3 = "Reps.: Median";
                                break;

                            default:
                                seriesName = seriesName + string.Format(": {0} (Rep: {1})", title, station.K);
                                str3 = string.Format("Reps.: {0}", station.K);
                                break;
                        }
                        AddSeries(station, chart, station.Result, seriesName, title, station.Parameter, false, step, dur, isSplit);
                        if (chart.Series.Count > 0)
                        {
                            chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;
                            if (TS_General.isApplyStyle)
                            {
                                // The template at index 0 always styles this result series, and
                                // str3 fills its <choice2> slot.
                                chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.DataSeries[0], true, false);
                                chart.Series[chart.Series.Count - 1].Title = GetSeriesName(station, seriesName, title, str3, TS_General.DataSeries[0].Title);
                            }
                        }
                    }
                }
                else
                {
                    // Plain path: one result series titled with the station name and class name.
                    seriesName = station.Name;
                    seriesName = seriesName + string.Format(": {0}", title);
                    AddSeries(station, chart, station.Result, seriesName, title, station.Parameter, false, step, dur, isSplit);
                    if (chart.Series.Count > 0)
                    {
                        chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Blue;
                        if (TS_General.isApplyStyle)
                        {
                            // The style template is picked by the series' position on the chart,
                            // so DataSeries must have at least as many entries as the chart has
                            // series at this point.
                            seriesName = GetSeriesName(station, seriesName, title, "", TS_General.DataSeries[chart.Series.Count - 1].Title);
                            chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.DataSeries[chart.Series.Count - 1], true, false);
                            chart.Series[chart.Series.Count - 1].Title = seriesName;
                        }
                    }
                }
                axisChart.AutoScale = false;
                yTitle = station.Name + ": Data";
                // Observed data is added last for each station and coloured red, so it shows on
                // top of the station's model series.
                AddSeriesBW(station, chart, station.Data, yTitle, station.Parameter, false, step, dur, isSplit);
                if (chart.Series.Count > 0)
                {
                    chart.Series[chart.Series.Count - 1].LineStyle.Color = Color.Red;
                    if (TS_General.isApplyStyle)
                    {
                        // The data series takes its style from MMASeries for K -6 stations and
                        // from DataSeries otherwise, in both cases indexed by its chart position.
                        // The matching array must be long enough for that index.
                        if (station.K == -6)
                        {
                            chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.MMASeries[chart.Series.Count - 1], true, false);
                            yTitle = GetSeriesName(station, yTitle, "", "", TS_General.MMASeries[chart.Series.Count - 1].Title);
                        }
                        else
                        {
                            chart.Series[chart.Series.Count - 1].Set_Properties(TS_General.DataSeries[chart.Series.Count - 1], true, false);
                            yTitle = GetSeriesName(station, yTitle, "", "", TS_General.DataSeries[chart.Series.Count - 1].Title);
                        }
                        chart.Series[chart.Series.Count - 1].Title = yTitle;
                    }
                }
                // The diagnostic text falls back to the description of the station's VarID when
                // the station has no Parameter object.
                sName = (station.Parameter != null) ? station.Parameter.Name : Utilities.GetDescription<Parameters>(station.VarID);
                if (m_diag != null)
                {
                    m_diag.Text = string.Format("Reading {0}\t Parameter:{1}", station.Name, sName);
                }
                // Ravg picks the smoothing: a negative value runs the FFT running-mean filter over
                // the chart's series, a positive value applies ApplyMovingAverage with the time
                // factor, and zero adds nothing. K -6 stations are never smoothed.
                bool flag3 = station.K != -6;
                if ((flag3 && (station.Ravg < 0f)))
                {
                    AddSeriesRunningMeanOrFilter(chart, station);
                }
                else if ((flag3 && (station.Ravg > 0f)))
                {
                    ApplyMovingAverage(chart, station, num);
                }
            }
            chart.IsInit = true;
            // Joins the titles with " - " only when both are present. "P" and "R" give "P - R", ""
            // and "R" give "R", and "P" and "" give "P".
            chart.MainTitle.Text = (string.IsNullOrEmpty(m_model.ProjectTitle) || string.IsNullOrEmpty(m_model.RunTitle)) ? m_model.ProjectTitle : (m_model.ProjectTitle + " - ");
            chart.MainTitle.Text = chart.MainTitle.Text + m_model.RunTitle;
            chart.SubTitle.Text = "Time Series Plot";
        }        

        /// <summary>
        /// Fills a style title template: &lt;stationName&gt; takes the station name,
        /// &lt;choice1&gt; takes parName and &lt;choice2&gt; takes choice2. The choice1 argument is
        /// not read. Text before each placeholder is kept, except text before &lt;choice1&gt; when
        /// parName is filled in. When a value is empty, a ", &lt;placeholder&gt;" pair is dropped
        /// together with its separator.
        /// </summary>
        private static string GetSeriesName(Station s, string choice1, string parName, string choice2, string styleName)
        {
            int startIndex = 0;
            string str = "";
            string newValue = styleName;
            // Without <stationName> the result starts empty and the whole template is carried on
            // in newValue for the later placeholders.
            if (styleName.IndexOf("<stationName>") >= 0)
            {
                str = styleName.Substring(0, styleName.IndexOf("<stationName>"));
                str = str + s.Name;
                if (newValue.Length >= "<stationName>".Length)
                {
                    newValue = styleName.Substring(styleName.IndexOf("<stationName>") + "<stationName>".Length, (styleName.Length - styleName.IndexOf("<stationName>")) - "<stationName>".Length);
                }
            }
            // Worked example: with template "<stationName><choice1>, <choice2>", station "A",
            // parName "Temp" and choice2 "Reps.: Mean", this step gives str "ATemp" and newValue
            // ", <choice2>". The next step then gives "ATemp, Reps.: Mean".
            if (newValue.IndexOf("<choice1>") >= 0)
            {
                startIndex = newValue.IndexOf("<choice1>");
                // When parName is filled in, it is appended and the template resumes after the
                // placeholder; text between the station name and <choice1> is not copied.
                if (!string.IsNullOrEmpty(parName))
                {
                    str = str + parName;
                    if (newValue.Length >= "<choice1>".Length)
                    {
                        newValue = newValue.Substring(newValue.IndexOf("<choice1>") + "<choice1>".Length, (newValue.Length - newValue.IndexOf("<choice1>")) - "<choice1>".Length);
                    }
                }
                else
                {
                    // With no parName, the separator is removed along with the placeholder if the
                    // template has ", <choice1>". Otherwise only the bare placeholder is cut out
                    // and the text before it is kept.
                    startIndex = newValue.IndexOf(", <choice1>");
                    if (startIndex >= 0)
                    {
                        str = str + newValue.Substring(0, startIndex);
                        if (newValue.Length >= ", <choice1>".Length)
                        {
                            newValue = newValue.Substring(newValue.IndexOf(", <choice1>") + ", <choice1>".Length, (newValue.Length - newValue.IndexOf(", <choice1>")) - ", <choice1>".Length);
                        }
                    }
                    else
                    {
                        startIndex = newValue.IndexOf("<choice1>");
                        str = str + newValue.Substring(0, startIndex);
                        if (newValue.Length >= "<choice1>".Length)
                        {
                            newValue = newValue.Substring(newValue.IndexOf("<choice1>") + "<choice1>".Length, (newValue.Length - newValue.IndexOf("<choice1>")) - "<choice1>".Length);
                        }
                    }
                }
            }
            // The same handling applies to <choice2>, except that a filled-in value keeps the text
            // before the placeholder. In the example above this keeps the ", " before "Reps.:
            // Mean".
            if (newValue.IndexOf("<choice2>") >= 0)
            {
                startIndex = newValue.IndexOf("<choice2>");
                if (!string.IsNullOrEmpty(choice2))
                {
                    str = str + newValue.Substring(0, startIndex);
                    str = str + choice2;
                    if (newValue.Length >= "<choice2>".Length)
                    {
                        newValue = newValue.Substring(newValue.IndexOf("<choice2>") + "<choice2>".Length, (newValue.Length - newValue.IndexOf("<choice2>")) - "<choice2>".Length);
                    }
                }
                else
                {
                    // With an empty choice2 and the template ", <choice2>", the result of the
                    // example is just "ATemp".
                    startIndex = newValue.IndexOf(", <choice2>");
                    if (startIndex >= 0)
                    {
                        str = str + newValue.Substring(0, startIndex);
                        if (newValue.Length >= ", <choice2>".Length)
                        {
                            newValue = newValue.Substring(newValue.IndexOf(", <choice2>") + ", <choice2>".Length, (newValue.Length - newValue.IndexOf(", <choice2>")) - ", <choice2>".Length);
                        }
                    }
                    else
                    {
                        startIndex = newValue.IndexOf("<choice2>");
                        str = str + newValue.Substring(0, startIndex);
                        if (newValue.Length >= "<choice2>".Length)
                        {
                            newValue = newValue.Substring(newValue.IndexOf("<choice2>") + "<choice2>".Length, (newValue.Length - newValue.IndexOf("<choice2>")) - "<choice2>".Length);
                        }
                    }
                }
            }
            // Whatever template text follows the last placeholder is appended unchanged.
            return (str + newValue);
        }

        /// <summary>
        /// Sets up axes, units, titles and file names for exported series but adds no series
        /// itself; the chart's series are cleared first. Every station must have a non-null
        /// Parameter, because its UnitSystem and Units are read before any null check.
        /// </summary>
        public static void PlottingStationExported(Model m_model, List<Station> stations, EFDCChart chart, int n, ref string fileName, IODiagnostic m_diag)
        {
            if (((stations == null) || (stations.Count == 0)))
            {
                return;
            }
            ChartAxis axisChart = chart.PrimaryXAxis();
            ChartAxis axisChart2 = chart.PrimaryYAxis();
            axisChart.Title.Text = "Time (days)";
            axisChart.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            fileName = "";
            chart.Series.Clear();
            Units[] pUnits_Temp = null;
            foreach (Station station in stations)
            {
                // Each station overwrites the y-axis unit system and titles, so the last station
                // in the list decides them.
                axisChart2.UnitSystem = station.Parameter.UnitSystem;
                if (axisChart2.Units != null)
                {
                    if (station.Parameter.Units != null)
                    {
                        // The loop copies the first two unit entries into the axis and creates
                        // dimensionless placeholders where the axis slot is empty; the parameter's
                        // Units array must have at least two entries.
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisChart2.Units[i] == null)
                            {
                                axisChart2.Units[i] = new UnitDimensionless();
                            }
                            if (station.Parameter.Units[i] != null)
                            {
                                axisChart2.Units[i].GetUnits(station.Parameter.Units[i]);
                            }
                        }
                    }
                }
                fileName = station.FileImage;
                chart.FileName = station.FileExport;
                if (station.Parameter != null)
                {
                    switch ((int)station.Parameter.ID)
                    {
                        // For the toxic IDs the helper supplies both the axis title and the unit
                        // array. Note that 0x3f1 is the same value as the 1009 tested in
                        // PlottingStationTS.
                        case 0x525:
                            axisChart2.Title.Text = ToxicBed.GetToxOpt(station.SubOpt, out pUnits_Temp);
                            break;

                        case 0x3f1:
                            axisChart2.Title.Text = ToxicWC.GetToxOpt(station.SubOpt, out pUnits_Temp);
                            break;

                        case 0x726:
                            axisChart2.Title.Text = station.Parameter.Name;
                            Biota.GetUnits((WQBioUnitOptions)station.SubOpt, out pUnits_Temp);
                            break;

                        case 0x6e8:
                            axisChart2.Title.Text = station.Parameter.Name;
                            BiotaDensity.GetUnits((WQBioUnitOptions)station.SubOpt, out pUnits_Temp);
                            break;

                        // Other parameters get a new unit array the length of the parameter's
                        // Units, with a dimensionless object filled by GetUnits for each non-null
                        // entry; null entries stay null.
                        default:
                            axisChart2.Title.Text = station.Parameter.Name;
                            pUnits_Temp = null;
                            if (station.Parameter.Units != null)
                            {
                                pUnits_Temp = new Units[station.Parameter.Units.Length];
                                for (int k = 0; k < pUnits_Temp.Length; k++)
                                {
                                    if (station.Parameter.Units[k] != null)
                                    {
                                        pUnits_Temp[k] = new UnitDimensionless();
                                        pUnits_Temp[k].GetUnits(station.Parameter.Units[k]);
                                    }
                                }
                            }
                            break;
                    }
                    // This replaces the axis Units array set up by the loop above, and it can be
                    // null for the default case when the parameter has no units.
                    axisChart2.Units = pUnits_Temp;
                }
                axisChart.AutoScale = true;
                axisChart.AutoMajor = true;
                axisChart.AutoMinor = true;
            }
            chart.MainTitle.Text = (string.IsNullOrEmpty(m_model.ProjectTitle) || string.IsNullOrEmpty(m_model.RunTitle)) ? m_model.ProjectTitle : (m_model.ProjectTitle + " - ");
            chart.MainTitle.Text = chart.MainTitle.Text + m_model.RunTitle;
            chart.SubTitle.Text = "Exported Time Series Plot";
        }

        /// <summary>
        /// Plots flux stations: every entry in a station's FluxData becomes a series, followed by
        /// the station's observed data and optional smoothing. Stations without a Parameter are
        /// skipped, and m_diag must not be null because its text is set without a check.
        /// </summary>
        public static void PlottingStationFX(Model m_model, List<Station> stations, EFDCChart chart, int n, ref string fileName, IODiagnostic m_diag)
        {
            if (((stations == null) || (stations.Count == 0)))
            {
                return;
            }
            ChartAxis axisChart = chart.PrimaryXAxis();
            ChartAxis axisChart2 = chart.PrimaryYAxis();
            axisChart.Title.Text = "Time (days)";
            axisChart.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            fileName = "";
            chart.Series.Clear();
            string yTitle = "";
            // The left axis quantity is set to the model's VelZ parameter for every flux chart,
            // whatever the stations' own parameters are.
            Parameter parameter = m_model.GetParameter(Parameters.VelZ);
            chart.LeftAxisQuantity = parameter;
            // Same factor as in PlottingStationTS; it is only passed on to ApplyMovingAverage.
            double num = ((m_model.Timing.TREF / m_model.Linkage.NPPPH) / 3600.0) * 1.0;
            foreach (Station station in stations)
            {
                station.UpdateFileName(ComparisonType.FX, "");
                if (station.Parameter != null)
                {
                    axisChart2.UnitSystem = station.Parameter.UnitSystem;
                    if (axisChart2.Units != null && station.Parameter.Units != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (axisChart2.Units[i] == null)
                            {
                                axisChart2.Units[i] = new UnitDimensionless();
                            }
                            if (station.Parameter.Units[i] != null)
                            {
                                axisChart2.Units[i].GetUnits(station.Parameter.Units[i]);
                            }
                        }

                    }
                    fileName = station.FileImage;
                    chart.FileName = station.FileExport;
                    if (station.Parameter != null)
                    {
                        axisChart2.Title.Text = station.Parameter.Name;
                    }
                    axisChart.AutoScale = true;
                    LayerOptions layerOption = Station.GetLayerOption(station);
                    string className = EFDC.Calibration.GetClassName(m_model, station.Parameter, layerOption, true);
                    className = (className == "") ? "" : (": " + className);
                    // The first flux series is labelled "<station>: Total" and the second and
                    // third "<station>_<series name>". All of them are added through AddSeriesFX
                    // with the flag set to true.
                    if (station.FluxData != null)
                    {
                        int num3 = 0;
                        foreach (TimeSeriesData data in station.FluxData)
                        {
                            if (num3 == 0)
                            {
                                yTitle = station.Name + ": Total";
                            }
                            else if (num3 == 1 || num3 == 2)
                            {
                                yTitle = station.Name + "_" + data.Name;
                            }
                            AddSeriesFX(station, chart, data, yTitle, station.Parameter, true, 0, 0f, false);
                            num3++;
                        }
                    }
                    // Observed data goes through AddSeries rather than AddSeriesBW and is named
                    // "<station>_DATA", with the class name as its parameter label.
                    AddSeries(station, chart, station.Data, station.Name + "_DATA", className, station.Parameter, false, 0, 0f, false);
                    m_diag.Text = "Reading " + station.Name + "\t Parameter:" + station.Parameter.Name;
                    // The smoothing rule is the same as in PlottingStationTS, but there is no K -6
                    // exclusion here.
                    if (station.Ravg < 0f)
                    {
                        AddSeriesRunningMeanOrFilter(chart, station);
                    }
                    else if (station.Ravg > 0f)
                    {
                        ApplyMovingAverage(chart, station, num);
                    }
                }
            }
            // Unlike the other plots, the main title comes from m_model.Title rather than the
            // project and run titles.
            chart.MainTitle.Text = m_model.Title;
            chart.SubTitle.Text = "Flux Time Series Plot";
            chart.IsInit = true;
        }

        #region Private Methods

        /// <summary>
        /// Adds an FFT-filtered running-mean copy of every series on the chart at call time, using
        /// |Ravg| as the filter width. This includes series from stations plotted earlier and their
        /// own running-mean series.
        /// </summary>
        private static void AddSeriesRunningMeanOrFilter(EFDCChart chart, Station station)
        {
            // A copy is enumerated because chart.Add appends to the chart's series while the loop
            // runs.
            List<EFDCSeries> seriesList = new List<EFDCSeries>(chart.Series);
            foreach (EFDCSeries series in seriesList)
            {
                int count = series.Points.Count;
                double[] xData = new double[count];
                double[] yData = new double[count];
                for (int i = 0; i < count; i++)
                {
                    xData[i] = series.Points[i].X;
                    yData[i] = series.Points[i].Y;
                }

                double[] dOut = null;
                double[] m_dOut = null;
                // The filter returns the output x values in dOut and the filtered y values in
                // m_dOut. The loop below indexes both up to m_dOut's length, so dOut must be at
                // least as long.
                FFTFilter filter = new FFTFilter(xData, yData, (double)Math.Abs(station.Ravg), 1, out dOut, out m_dOut);
                if (m_dOut != null && m_dOut.Length > 0)
                {
                    EFDCSeries series1 = new EFDCSeries(series.Parent);
                    series1.Parent = series.Parent;
                    // Example: a series titled "S1: Data" with Ravg -2 becomes "S1: Data_Running
                    // Mean_-2".
                    series1.Title = string.Format("{0}_{1}_{2}", series.Title, "Running Mean", station.Ravg.ToString());
                    series1.ShowLine = true;
                    for (int j = 0; j < m_dOut.Length; j++)
                    {
                        // Points with infinite or NaN x, or NaN y, are dropped, and the rest are
                        // narrowed to float.
                        if (!double.IsInfinity(dOut[j]) && !double.IsNaN(dOut[j]) && !double.IsNaN(m_dOut[j]))
                        {
                            series1.Add((float)dOut[j], (float)m_dOut[j]);
                        }
                    }
                    // No new series is added when the filter gives no output.
                    chart.Add(series1);
                }
            }
        }
        #endregion Private Methods
    }
}
