/*
 * Gives the plotting form three statistics tools that work on the chart's series: a text report of
 * per-bin count, mean, spread and box-whisker values; a toggle that replaces series with
 * cumulative-frequency curves on a normal-probability axis; and a toggle that marks series for
 * box-whisker display over time bins. Each tool first reads the chart's series into m_series. It
 * then asks the user for a bin width or a series choice through InputBox and splits the answer on
 * dashes and whitespace. The two toggles flip an entry of isToggleKey, save a copy of the series
 * in OrgSeries on entry and restore from that copy on exit, so calls must come in pairs to bring
 * the chart back to its prior data. The cumulative conversion is done by
 * SetAllVIsibleToEditedSeriesAndUpdateYAxes, and the box-whisker work is handed to ComputeStats.
 */
using EVRALIX.EE;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    ///     Main plotting form
    /// </summary>
    public partial class frmPlotEEChart : Form
    {
        /// <summary>
        ///     Calculate monthly and annual statistics for the selected data series.
        /// </summary>
        public virtual void StatisticsLines()
        {
            // The series list is read fresh from the chart on each call. With no series there is
            // nothing to bin, so the method returns before any prompt.
            m_series = EEChart1.Series;
            if (m_series == null || m_series.Count < 1)
            {
                return;
            }
            var XAx = EEChart1.PrimaryXAxis();
            var YAx = EEChart1.PrimaryYAxis();

            var goodInput = false;
            var response = "m";
            // The default answer is "m", so pressing OK unchanged gives monthly bins. Cancel or a
            // blank answer ends the method with no report.
            var Input = InputBox.Show("Input Bin width (in decimal days or dd-CP) or enter \"d\", \"w\", \"m\" or \"y\" for daily, weekly, monthly or annual statistics...", "Calculate statistics", response);
            if (Input.ReturnCode == DialogResult.OK && !string.IsNullOrWhiteSpace(Input.Text))
            {
                response = Input.Text;
                goodInput = true;
            }
            if (!goodInput)
            {
                return;
            }

            // parse entered string
            var sArr = Regex.Split(response, @"-|\s");
            // Splitting on a dash or any whitespace turns "2-M" or "2 M" into a count and a unit,
            // and "7" into one part. More than two parts ends the method.
            if (sArr.Length > 2)
            {
                return;
            }

            var buckwidth = 0.0;  // width of time buckets to accumulate data for statistics.
            var timeType = 0;     // 0=custom, 1=hourly, 2=daily, 3=weekly, 4=monthly, 5=annual
            // One part is either a plain number of days or a unit letter alone. A number leaves
            // timeType at 0 (custom). Letters are compared in upper case, so "m" and "M" match
            // alike.
            if (sArr.Length == 1)
            {
                if (!double.TryParse(sArr[0], out buckwidth))
                {
                    if (sArr[0].ToUpper() == "H")
                    {
                        // A twenty-fourth of a day: the hourly width in decimal days.
                        buckwidth = 0.0416666679084301;
                        timeType = 1;
                    }
                    else if (sArr[0].ToUpper() == "D")
                    {
                        buckwidth = 1.0;
                        timeType = 2;
                    }
                    else if (sArr[0].ToUpper() == "W")
                    {
                        buckwidth = 7.0;
                        timeType = 3;
                    }
                    else if (sArr[0].ToUpper() == "M")
                    {
                        // 365.25 / 12 = 30.4375, an average month length used for the bin count.
                        // The monthly loop below steps by real calendar months instead.
                        buckwidth = 30.4375;
                        timeType = 4;
                    }
                    else if (sArr[0].ToUpper() == "Y")
                    {
                        buckwidth = 365.25;
                        timeType = 5;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else if (double.TryParse(sArr[0], out buckwidth)) // must be two elements, number and units, also tested above
            {
                // The number multiplies the unit width, so "3-W" gives 3 * 7 = 21 days and "2-M"
                // gives 60.875 days with timeType 4.
                if (sArr[1].ToUpper() == "H")
                {
                    buckwidth *= 0.0416666679084301;
                    timeType = 1;
                }
                else if (sArr[1].ToUpper() == "D")
                {
                    buckwidth *= 1.0;
                    timeType = 2;
                }
                else if (sArr[1].ToUpper() == "W")
                {
                    buckwidth *= 7.0;
                    timeType = 3;
                }
                else if (sArr[1].ToUpper() == "M")
                {
                    buckwidth *= 30.4375;
                    timeType = 4;
                }
                else if (sArr[1].ToUpper() == "Y")
                {
                    buckwidth *= 365.25;
                    timeType = 5;
                }
                else
                {
                    return;
                }
            }
            // dDays is the DateTime format for the bin-middle date column: month and year for
            // monthly bins, year alone for annual bins, and otherwise day-month-year, with hours
            // and minutes added for hourly bins.
            var dDays = "";
            if (timeType == 4)
            {
                dDays = "MMM-yyyy";
            }
            else if (timeType == 5)
            {
                dDays = "yyyy";
            }
            else
            {
                dDays = "dd-MM-yyyy";
                if (timeType == 1)
                {
                    dDays += " HH:mm";
                }
            }

            var cnt = 0;
            var monthDays = 0;
            var dayMid = 0;
            var day = 12;
            var midMon = 0;
            var cDays = 0.0;
            var sTime = 0.0;
            // minXTime is the calendar date of the axis minimum. It stays at DateBase when the
            // minimum is NaN. Only the 30-to-365-day case below reads it.
            var minXTime = EFDC_Chart.DateBase;
            if (!double.IsNaN(XAx.MinVal))
            {
                minXTime = minXTime.AddDays(XAx.MinVal);
            }
            // bins holds the per-bin results: [0] count, [1] mean (filled by reference), [2]
            // standard deviation, [3] standard error and [4] twice that. BxWk is filled by
            // Stat_BoxWhsk through its ref parameter.
            var bins = new double[5];
            double[] BxWk = null;
            // The reports for all series go into one StringWriter and are shown together in a
            // single window at the end.
            var outStrings = new System.IO.StringWriter();
            foreach (var cSeries in m_series)
            {
                // Hidden series, and series with one point or none, are left out of the report.
                if (!cSeries.Visible || cSeries.Points.Count <= 1)
                {
                    continue;
                }
                // The bin count covers the axis range, plus one for a partial last bin. Example: a
                // range of 0 to 100 with width 30.4375 gives (int)3.285 = 3. Since 3 * 30.4375 =
                // 91.31 is below 100, cnt becomes 4.
                cnt = (int)((XAx.MaxVal - XAx.MinVal) / buckwidth);
                if (cnt * buckwidth + XAx.MinVal < XAx.MaxVal)
                {
                    cnt++;  // last partial bin
                }
                DateTime binTime;
                // Bins longer than a year start on the first of a month. The year comes from
                // GetStartYear, which may also update day by reference.
                if (buckwidth > 365)
                {
                    // midMon is the month of the axis minimum and becomes the month of the first
                    // bin.
                    midMon = EFDC_Chart.DateBase.AddDays(XAx.MinVal).Month;

                    // Start from the year of the first month with the smallest number of days
                    binTime = new DateTime(GetStartYear(EFDC_Chart.DateBase.AddDays(XAx.MinVal), ref day), midMon, 01);
                }
                else if (buckwidth > 30)
                {
                    // Bins between 30 and 365 days start on the first day of the month that holds
                    // the axis minimum.
                    binTime = new DateTime(minXTime.Year, minXTime.Month, 1);
                }
                else
                {
                    // Shorter bins start exactly at the axis minimum.
                    binTime = EFDC_Chart.DateBase.AddDays(XAx.MinVal);
                }

                // sTime is kept in the axis's day units, counted from DateBase, so it can be
                // compared directly with point X values.
                sTime = binTime.ToOADate() - EFDC_Chart.DateBase.ToOADate();
                // dayMid is the index of the next unread point. It only moves forward, so within a
                // series each point falls in at most one bin.
                dayMid = 0;
                // Skips points left of the visible range. A series whose points all lie before the
                // axis minimum gets no bins, and the later series are still reported.
                while (cSeries.Points[dayMid].X < XAx.MinVal)
                {
                    dayMid += 1;
                    if (dayMid >= cSeries.Points.Count)
                    {
                        break;
                    }
                }

                // Each series gets its own header block, closed by an "*END" line after its bins.
                outStrings.WriteLine("Time_History_Statistics on Series \"{0}\"   ", cSeries.Title);
                outStrings.WriteLine(string.Format("User: {0}", AppDomain.CurrentDomain.BaseDirectory) + "   ");
                outStrings.WriteLine("*100 1       {0}        2       3      4     5     25     50     75    95    99      6        7", cSeries.Title);
                outStrings.WriteLine("--------------------------------------------------------------------------------------------------------------------------------------------");
                outStrings.WriteLine("  User Div.    Bin Middle Date&Time     Cnt     Mean    StdDev   Min        Low  Bot_Whsk   Bot_Box    Median     Top_Box    Top_Whsk    High  Max      StdErr  2*SE        ");// middle of bin. Bottom and top if using a boxwhisker
                outStrings.WriteLine("--------------------------------------------------------------------------------------------------------------------------------------------");
                // The mean slot is cleared once per series. Stat_StdDev_S then returns the mean
                // through it by reference.
                bins[1] = 0.0;// for mean
                for (var i = 0; i < cnt; i++)
                {
                    // sTime is moved to the end of the current bin before points are collected, so
                    // a bin takes the points with X below sTime. A monthly bin advances by the
                    // length of the month that contains the day after binTime. For example, a bin
                    // starting on the first of February spans 28 or 29 days.
                    if (timeType == 4)
                    {
                        var nextDay = binTime.AddDays(1.0);
                        monthDays = DateTime.DaysInMonth(nextDay.Year, nextDay.Month);
                        binTime = binTime.AddDays(monthDays);
                        sTime = binTime.ToOADate() - EFDC_Chart.DateBase.ToOADate();
                    }
                    else
                    {
                        sTime += buckwidth;
                    }
                    // Binning stops once a bin's end passes the axis maximum by more than a
                    // quarter of a width. A last bin that overruns the range by less than that is
                    // still reported.
                    if (sTime > XAx.MaxVal + buckwidth / 4)
                    {
                        break;
                    }
                    var dumstat = new List<double>();
                    // Once every point has been read, no more bins are written for this series.
                    if (dayMid >= cSeries.Points.Count)
                    {
                        break;
                    }
                    while (cSeries.Points[dayMid].X < sTime && dayMid < cSeries.Points.Count)
                    {
                        // Points equal to the series' InvalidFlag are skipped, so a bin holding
                        // only flagged values has a count of zero.
                        if (cSeries.Points[dayMid].Y != cSeries.InvalidFlag)
                        {
                            dumstat.Add(cSeries.Points[dayMid].Y);
                        }

                        dayMid += 1;
                        if (dayMid >= cSeries.Points.Count)
                        {
                            break;
                        }
                    }
                    // Empty bins are left out of the report rather than printed as zeros.
                    if (dumstat.Count > 0)
                    {
                        bins[0] = dumstat.Count;
                        bins[2] = Utilities.Stat_StdDev_S(dumstat.ToArray(), dumstat.Count, cSeries.InvalidFlag, ref bins[1]);
                        Utilities.Stat_BoxWhsk(dumstat.ToArray(), dumstat.Count, ref BxWk, true);// get all whiskers
                        bins[3] = Utilities.Stat_StdErr(bins[2], dumstat.Count);
                        bins[4] = 2 * bins[3];
                        // cDays is the bin middle, half a width before its end. For monthly bins
                        // this uses the 30.4375-day average, not the actual month length.
                        cDays = sTime - buckwidth / 2;
                        // When the standard deviation comes back as the invalid flag, the spread
                        // and error columns are written as zero instead of the flag.
                        if (bins[2] == cSeries.InvalidFlag)
                        {
                            bins[2] = 0.0;
                            bins[3] = 0.0;
                            bins[4] = 0.0;
                        }
                        // Columns written: the bin middle in days, its date in the dDays format,
                        // the count, mean and standard deviation, the five box-whisker values from
                        // BxWk, the standard error and 2*SE.
                        outStrings.WriteLine("{0,12:G4} {1} {2,7} {3,10:G4} {4,10:G4} {5,10:G4} {6,10:G4} {7,10:G4} {8,10:G4} {9,10:G4} {10,10:G4} {11,10:G4} ", cDays, EFDC_Chart.DateBase.AddDays(cDays).ToString(dDays), dumstat.Count, bins[1], bins[2], BxWk[0], BxWk[1], BxWk[2], BxWk[3], BxWk[4], bins[3], bins[4]);
                    }
                }
                outStrings.WriteLine("*END                                                                                                                                                                                      ");
            }

            // The report opens as a modal window owned by this form and centred over it.
            var bw = new frmReport(this, "Statistics of data in bins");
            bw.LoadContents(".txt", outStrings);
            Utilities.SetControlCenter(this, bw);
            bw.ShowDialog(this);
        }

        /// <summary>
        ///    Convert to a distribution on P-Scale
        /// </summary>
        public void Show_CDFs()
        {
            // The default answer "0" is offered when the user must pick one series to convert.
            var goodInput = false;
            var response = "0";
            InputBoxResult Input = null;
            var index = 0;

            m_series = EEChart1.Series;

            if (m_series == null || m_series.Count < 1)
            {
                return;
            }
            // Flipping isToggleKey[2] makes each call switch between entering and leaving the
            // cumulative-frequency view.
            isToggleKey[2] = !isToggleKey[2];
            string[] sArr;

            var XAx = EEChart1.PrimaryXAxis();
            var YAx = EEChart1.PrimaryYAxis();

            if (!isToggleKey[2]) // Exiting this mode. Reset stuffs
            {
                // Fixed axis limits saved on entry are put back only when the axis is not
                // auto-scaled. This matches the condition under which they were saved.
                if (!XAx.AutoScale)
                {
                    XAx.MinVal = m_xMin;
                    XAx.MaxVal = m_xMax;
                }

                if (OrgSeries != null)
                {
                    // Restoring works on a copy of OrgSeries, so the saved series remain intact.
                    m_series = EFDCSeries.CopySeries(OrgSeries);
                }

                EEChart1.Series = m_series;
                isToggleKey[2] = false;
                XAx.AxisType = TransformationType.Linear;
                YAx.Title.Text = m_yTitle;
            }
            else // entering this mode
            {
                if (!XAx.AutoScale)
                {
                    // Fixed limits are saved because the conversion changes the axis to
                    // probability scaling.
                    m_xMin = XAx.MinVal;
                    m_xMax = XAx.MaxVal;
                }

                if (m_series != null)
                {
                    // This copy is what the exit branch restores, since the conversion rewrites
                    // the series points.
                    OrgSeries = EFDCSeries.CopySeries(m_series);
                }

                if (m_series.Count >= 1)
                {
                    // The counts of series docked to the top and to the bottom decide whether to
                    // ask which series to convert. The question is asked only when both kinds are
                    // present.
                    var TopCnt = m_series.Where(x => x.YDockType == DockStyle.Top).Count();   // On top axis
                    var BotCnt = m_series.Where(x => x.YDockType == DockStyle.Bottom).Count();   // On bottom axis
                    if (TopCnt > 0 && BotCnt > 0)
                    {
                        Input = InputBox.Show(string.Format("There are {0} series displayed. \nEnter series number to convert to probability distribution. \nOnly 1 series can be converted.", m_series.Count), "Input", response);
                        if (Input.ReturnCode == DialogResult.OK && !string.IsNullOrWhiteSpace(Input.Text))
                        {
                            response = Input.Text;
                            goodInput = true;
                        }

                        if (!goodInput)
                        {
                            return;
                        }

                        // parse entered string
                        sArr = Regex.Split(response, @"-|\s");

                        // The first part must parse as an integer, so "2-x" selects series 2.
                        if (sArr.Length > 0 && !int.TryParse(sArr[0], out index))
                        {
                            return;
                        }

                        // The number must lie between 1 and the series count.
                        if (index < 1 || index > m_series.Count)
                        {
                            return;        // index not valid
                        }
                    }
                }
                else
                {
                    index = 0;
                }
                // The third argument is compared with the integer value of each series' YDockType.
                // In DockStyle, 3 is Left and 4 is Right. So an index of 0 converts the visible
                // left-docked series, and any accepted index converts the right-docked ones.
                SetAllVIsibleToEditedSeriesAndUpdateYAxes(XAx, YAx, (index == 0) ? 3 : 4);

                if (XAx.MinVal < 0)
                {
                    // A negative axis minimum is reported in a message box. By this point the
                    // conversion has already shifted the values by subtracting it.
                    _ = MessageBox.Show(string.Format("EE d3.4 boxChart.frmPlotEEChart.Show_CDFs : negative minVal Info -  the Min Value is: {0} d3-7 ", XAx.MinVal));
                }
                // The old Y title is kept in m_yTitle so the exit branch can put it back.
                m_yTitle = YAx.Title.Text;
                YAx.Title.Text = "Cumulative Frequency, P-Scale (%)";
                XAx.AxisType = TransformationType.NormalProbability;
            }
            // Both branches update the axes and redraw the chart and the legend.
            UpdateAxis(true, false);
            EFDC_Chart.Invalidate();
            picLegend.Invalidate();
        }

        /// <summary>
        ///    show boxwhiskier plot
        /// </summary>
        public void Show_BoxWhisker()
        {
            var goodInput = false;
            string response;
            InputBoxResult Input = null;
            string[] sArr;

            m_series = EEChart1.Series;

            if (m_series == null || m_series.Count < 1)
            {
                return;
            }

            // isToggleKey[1] tracks the box-whisker mode separately from the cumulative mode's
            // flag.
            isToggleKey[1] = !isToggleKey[1];
            if (!isToggleKey[1]) // Exiting this mode. Reset stuffs
            {
                if (OrgSeries != null)
                {
                    m_series = EFDCSeries.CopySeries(OrgSeries);
                }

                foreach (var x in m_series)
                {
                    // isBoxW is cleared on every restored series, so none is drawn as a
                    // box-whisker.
                    x.isBoxW = false;
                }
                EEChart1.Series = m_series;
                isToggleKey[1] = false;
            }
            else // entering this mode
            {
                if (m_series != null)
                {
                    OrgSeries = EFDCSeries.CopySeries(m_series);
                }

                // BoxWisker holds one flag per series. The first is set here, and it is the only
                // selection when there is a single series.
                BoxWisker = new bool[m_series.Count];
                BoxWisker[0] = true;

                if (m_series.Count > 1)
                {
                    // Each series becomes one option row, labelled with its title and defaulting
                    // to "False", except the first.
                    var options = EE_General.GenOpts;

                    options.Caption = "Box Whiskey Plot";
                    options.nOpts = m_series.Count;
                    options.Prompt = new string[options.nOpts];
                    options.Def = new string[options.nOpts];
                    options.DefToolTips = new string[options.nOpts];
                    for (var i = 0; i < options.nOpts; i++)
                    {
                        options.Prompt[i] = m_series[i].Title;
                        options.Def[i] = "False";
                    }

                    options.Def[0] = "True";  // default is first series
                    var vo = new frmOptionView(options, (Form)null)
                    {
                        AutoScroll = true
                    };

                    vo.ShowDialog();

                    BoxWisker[0] = true;

                    // The dialog leaves the choices in options.Def as text, and bool.TryParse
                    // turns it into flags; any text it cannot parse gives false. Cancel ends the
                    // method without computing statistics.
                    if (vo.DialogResult == DialogResult.OK)
                    {
                        for (var i = 0; i < options.nOpts; i++)
                        {
                            bool.TryParse(options.Def[i], out BoxWisker[i]);
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // The default bin width offered is 365 days.
                response = "365";
                Input = InputBox.Show("Input decimal days or dd-CP for bin time width...", "Boxwhisker and mean plot", response);
                if (Input.ReturnCode == DialogResult.OK && !string.IsNullOrWhiteSpace(Input.Text))
                {
                    response = Input.Text;
                    goodInput = true;
                }

                if (!goodInput)
                {
                    return;
                }

                // parse entered string
                sArr = Regex.Split(response, @"-|\s");
                // Up to three parts are accepted here, one more than in StatisticsLines, because
                // the first of three parts also serves as a whisker option.
                if (sArr.Length > 3)
                {
                    return;
                }

                if (sArr.Length > 0)
                {
                    var i = 0;
                    foreach (var x in m_series)
                    {
                        if (BoxWisker[i] && i < sArr.Length)
                        {
                            // Each selected series reads its whisker option from the part at its
                            // own position; a series beyond the entered parts keeps its option.
                            int.TryParse(sArr[i], out m_series[i].whiskerOpt);
                            // Any non-zero number is stored as 1, so whiskerOpt ends up as 0 or 1.
                            m_series[i].whiskerOpt = m_series[i].whiskerOpt == 0 ? 0 : 1;
                        }
                        i++;
                    }
                }

                // One part sets the bin width either as a number of days or as a unit letter, as
                // in StatisticsLines but without a multiplier.
                if (sArr.Length == 1)
                {
                    if (!double.TryParse(sArr[0], out m_boxInterval))
                    {
                        if (sArr[0].ToUpper() == "H")
                        {
                            m_boxInterval = 0.0416666679084301;
                        }
                        else if (sArr[0].ToUpper() == "D")
                        {
                            m_boxInterval = 1.0;
                        }
                        else if (sArr[0].ToUpper() == "W")
                        {
                            m_boxInterval = 7.0;
                        }
                        else if (sArr[0].ToUpper() == "M")
                        {
                            m_boxInterval = 30.4375;
                        }
                        else if (sArr[0].ToUpper() == "Y")
                        {
                            m_boxInterval = 365.25;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else if (sArr.Length == 3 && double.TryParse(sArr[1], out m_boxInterval))
                {
                    // With three parts, the middle number is scaled by the unit in the third part,
                    // so "1-2-W" gives 2 * 7 = 14 days. With two parts, m_boxInterval is not set
                    // here and keeps its earlier value.
                    if (sArr[2].ToUpper() == "H")
                    {
                        m_boxInterval = 0.0416666679084301 * m_boxInterval;
                    }
                    else if (sArr[2].ToUpper() == "D")
                    {
                        m_boxInterval = 1.0 * m_boxInterval;
                    }
                    else if (sArr[2].ToUpper() == "W")
                    {
                        m_boxInterval = 7.0 * m_boxInterval;
                    }
                    else if (sArr[2].ToUpper() == "M")
                    {
                        m_boxInterval = 30.4375 * m_boxInterval;
                    }
                    else if (sArr[2].ToUpper() == "Y")
                    {
                        m_boxInterval = 365.25 * m_boxInterval;
                    }
                    else
                    {
                        return;
                    }
                }

                // ComputeStats is called after m_boxInterval and the whisker options have been
                // set, with the selection flags from the dialog.
                ComputeStats(BoxWisker, true);
            }
            // The chart and the legend are redrawn after both entering and leaving the mode.
            EFDC_Chart.Invalidate();
            picLegend.Invalidate();
        }

        /// <summary>
        ///    Convert the visible series docked on the given axis to cumulative frequency distributions.
        /// </summary>
        /// <param name="XAx">Horizontal axis</param>
        /// <param name="YAx">Vertical axis</param>
        /// <param name="YDockAxis">Selects the series to convert by their docking axis</param>
        private void SetAllVIsibleToEditedSeriesAndUpdateYAxes(ChartAxis XAx, ChartAxis YAx, int YDockAxis)
        {
            var i = 0;
            double d;
            // temp collects the X values and OrgY the Y values. Both lists are reused and cleared
            // for each converted series.
            var temp = new List<double>();
            var OrgY = new List<double>();
            var BarDatas = new List<DataPoint>();

            var tempFloat = 0f;
            foreach (var EFDC_series in m_series)
            {
                // Only visible series whose dock style's integer value equals YDockAxis are
                // converted. All others are left unchanged.
                if (EFDC_series.Visible && (int)EFDC_series.YDockType == YDockAxis)
                {
                    i = 0;
                    // Each series is sampled from its own points alone.
                    temp.Clear();
                    OrgY.Clear();
                    for (; i < EFDC_series.Points.Count; i++)
                    {
                        temp.Add(EFDC_series.Points[i].X); // adding XAx values
                        OrgY.Add(EFDC_series.Points[i].Y); //adding YAx values
                    }
                    // The Y values are sorted so Stat_GetPCT reads percentiles from an ordered
                    // array. The X values are used only for their count.
                    OrgY.Sort();
                    var data = OrgY.ToArray();
                    // The title gains the date range of the current X axis, so the curve shows
                    // which period it summarises.
                    EFDC_series.Title = EFDC_series.Title + string.Format(" range {0} to {1}", EEChart1.DateBase.AddDays(XAx.MinVal).ToString("yyyy-MM-dd"), EEChart1.DateBase.AddDays(XAx.MaxVal).ToString("yyyy-MM-dd"));
                    BarDatas = new List<DataPoint>();
                    // Three loops build 117 points: 0.1 to 0.9 percent in steps of 0.1, 1 to 99
                    // percent in steps of 1, and 99.1 to 99.9 percent, which gives extra detail in
                    // both tails. Each point's X is the data value at that percentile and its Y is
                    // the percentile itself.
                    for (i = 1; i <= 9; i++)
                    {
                        tempFloat = i / 1000.0f;
                        d = Utilities.Stat_GetPCT(temp.Count - 1, tempFloat, data, false);
                        if (XAx.MinVal < 0)
                        {
                            // With a negative axis minimum, each value is measured from that
                            // minimum. For example, a minimum of -5 turns a value of 2 into 7.
                            d -= XAx.MinVal;
                        }

                        BarDatas.Add(new DataPoint(d, i / 10.0f));
                    }

                    for (i = 1; i <= 99; i++)
                    {
                        tempFloat = i / 100.0f;
                        d = Utilities.Stat_GetPCT(temp.Count - 1, tempFloat, data, false);
                        if (XAx.MinVal < 0)
                        {
                            d -= XAx.MinVal;
                        }

                        BarDatas.Add(new DataPoint(d, i));
                    }

                    for (i = 1; i <= 9; i++)
                    {
                        tempFloat = 0.99f + (i / 1000.0f);
                        d = Utilities.Stat_GetPCT(temp.Count - 1, tempFloat, data, false);
                        if (XAx.MinVal < 0)
                        {
                            d -= XAx.MinVal;
                        }

                        BarDatas.Add(new DataPoint(d, 99 + (i / 10.0f)));
                    }

                    // The old points are replaced, not added to.
                    EFDC_series.Points.Clear();
                    EFDC_series.SetRange();  // after points are cleared , we must reset the X , Y range
                    EFDC_series.isBoxW = false;

                    foreach (var cData in BarDatas)
                    {
                        EFDC_series.Add(cData);
                    }
                    // The series axis switches to normal-probability scaling. Its X limits are set
                    // to the new data's Xmin and Xmax and then recalculated.
                    EFDC_series.XAxis.AxisType = TransformationType.NormalProbability;
                    EFDC_series.YAxis.Units = new Units[] { new UnitPercent(), new UnitPercent() };
                    EFDC_series.XAxis.MinVal = EFDC_series.Xmin;
                    EFDC_series.XAxis.MaxVal = EFDC_series.Xmax;
                    EFDC_series.XAxis.UpdateAxis();
                }
            }
        }
    }
}
