/*
 * Reads text files of time-variable data into chart series, maps the imported series onto the
 * chart's slots, writes the visible series back to a tab-separated file, and computes summaries of
 * what lies inside the primary X axis range. ReadTimeSeriesData and ReadFlowSeriesDataRecord turn
 * lines into EFDCSeries lists, and AddDataSeriesToChart then asks the user where each one goes.
 * The calculate handlers copy EEChart1.Series into m_series and report through both the clipboard
 * and a message box. The moving average keeps state between calls in isToggleKey[0], OrgSeries,
 * m_avgHour1 and m_avgHour2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Linq;

using EVRALIX.EFDC;
using System.Drawing;
using System.Text.RegularExpressions;

namespace EVRALIX
{
    public partial class frmPlotEEChart : System.Windows.Forms.Form
    {
        /// <summary>
        /// Parses the rest of an open reader into series and appends them to series. strLine is the
        /// line the caller has already read. Header lines set the layout. A Series Type above 1
        /// asks the user to choose. With Yes, each titled block becomes one series whose points
        /// hold every value of a row. Otherwise the first title line defines one series per column.
        /// X comes from a leading number or from a time stamp minus refDateValue. When fStart and
        /// fEnd are given, only rows with X in that closed range are kept.
        /// </summary>
        private void ReadTimeSeriesData(System.IO.StreamReader sr, String FilePath, List<EE.EFDCSeries> series, string strLine, double refDateValue, double fStart = -1, double fEnd = -1)
        {
            try
            {
                int L = 0, j;
                double x = 0.0f;
                double y = 0.0f;
                // bHeadRead becomes true once a title line has been seen, and no data row is
                // parsed before then. bMulti marks that a Series Type line was met. bMessageBox
                // holds the user's Yes choice, which selects block mode.
                bool bHeadRead = false, bMulti = false, bMessageBox = false;
                DateTime dt;
                List<EE.EFDCSeries> data = new List<EE.EFDCSeries>();
                EE.EFDCSeries serie = new EE.EFDCSeries(EEChart1);
                serie.FilePath = FilePath;
                ChartAxis axis = EEChart1.PrimaryXAxis();
                ChartAxis ya = EEChart1.PrimaryYAxis();

                // A title line must begin with this exact text, including the run of spaces after
                // the colon.
                string headKey = "Title:          ";
                String[] substrs = null;
                float[] values = null;

                while (!sr.EndOfStream)
                {
                    // Skips empty lines and lines whose first character is in Utilities.Comments,
                    // checking each for header text. The first line that is neither empty nor a
                    // comment ends this loop. It is read only by the header checks below. The data
                    // parse uses the line read after it.
                    while (!sr.EndOfStream && (string.IsNullOrEmpty(strLine) || Utilities.Comments.Contains(strLine[0])))
                    {
                        strLine = sr.ReadLine().Trim();

                        if (!bMulti && strLine.StartsWith("Series Type: "))
                        {
                            // Takes the text after the 13-character prefix as the series count. If
                            // the count fails to parse, it stays 0 and no question is asked.
                            // bMulti is still set, so a later Series Type line is ignored.
                            String pp = strLine.Substring(13, strLine.Length - 13);
                            int ipp = 0;
                            int.TryParse(pp, out ipp);
                            if (ipp > 1)
                            {
                                bMessageBox = MessageBox.Show("Multiple Series Data per plot. Would you like to save data as one series? (Yes as single series;No as multiple series)", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes;
                            }
                            bMulti = true;
                        }
                        // With a series per column only the first title is read; with one series
                        // per block each title starts the next series.
                        if ((!bHeadRead || bMessageBox) && strLine.StartsWith(headKey))
                        {
                            // Splits only at colons that have at least one space on both sides.
                            // The first piece is the title prefix, and each later piece names one
                            // column.
                            substrs = Regex.Split(strLine.Trim(), @"\s*(?:[ ]+:[ ]+|[ ]+:[ ]|[ ]:[ ]+|[ ]:[ ])\s*");

                            if (!bMessageBox)
                            {
                                for (int ii = 1; ii < substrs.Length; ii++)
                                {
                                    // Column mode creates one series per name. Each series gets
                                    // its own X axis, which copies the primary X axis title, and
                                    // its own Y axis, titled with the name.
                                    serie = new EE.EFDCSeries(EEChart1);
                                    serie.FilePath = FilePath;
                                    serie.XAxis = new ChartAxis(EEChart1, System.Windows.Forms.DockStyle.Bottom, true, axis.Title.Text);
                                    if (substrs.Length > 1)
                                    {
                                        serie.Title = substrs[ii].Trim();
                                    }
                                    serie.YAxis = new ChartAxis(EEChart1, System.Windows.Forms.DockStyle.Left, true, serie.Title);

                                    data.Add(serie);
                                }
                            }
                            else
                            {
                                // Block mode closes the current series when a new title starts. A
                                // series without points is dropped. The new title is all text
                                // after the first piece, so it may still contain colons.
                                if (bMessageBox && serie.Points.Count > 0)
                                {
                                    series.Add(serie);
                                }
                                serie = new EE.EFDCSeries(EEChart1);
                                serie.FilePath = FilePath;
                                if (substrs.Length > 1)
                                {
                                    serie.Title = strLine.Substring(substrs[0].Length + 1).Trim();
                                }
                                serie.XAxis = new ChartAxis(EEChart1, System.Windows.Forms.DockStyle.Bottom, true, axis.Title.Text);
                                serie.YAxis = new ChartAxis(EEChart1, System.Windows.Forms.DockStyle.Left, true, serie.Title);
                            }


                            bHeadRead = true;
                        }

                        if (strLine != null && bMulti)
                        {
                            // Once a Series Type line has been seen, text after the first
                            // semicolon of any skipped line replaces the block series title. In
                            // column mode the split has no effect.
                            substrs = Regex.Split(strLine.Trim(), @"\s*(?:[ ];[ ]|[ ];|;[ ]|;)\s*");
                            if (substrs != null)
                            {
                                if (substrs.Length > 1)
                                {
                                    if (bMessageBox)
                                    {
                                        serie.Title = strLine.Substring(substrs[0].Length + 1).Trim();

                                    }
                                }
                            }
                        }
                    }


                    L++;
                    if (!sr.EndOfStream)
                    {
                        // Moves past the line that ended the skip loop. At end of stream strLine
                        // keeps its old value, and that line is parsed again.
                        strLine = sr.ReadLine().Trim();
                    }

                    if (!string.IsNullOrEmpty(strLine) && bHeadRead)
                    {
                        // Without a time stamp, tokens are separated by spaces or commas, and the
                        // first token is X.
                        String[] strings = Regex.Split(strLine.Trim(), @"\s*(?:[ ]|[,])\s*");

                        // A colon marks a time stamp. The cut at S + 3 keeps the two digits after
                        // the last colon, as in HH:mm, and values start at S + 4, past the
                        // following space. Values are split at spaces or colons. If the parse
                        // fails, dt keeps its previous value.
                        int S = strLine.LastIndexOf(':');
                        if (S > 0)
                        {
                            DateTime.TryParse(strLine.Substring(0, S + 3), out dt);
                            strings = Regex.Split(strLine.Substring(S + 4), @"\s*(?:[ ]:[ ]|[ ]:|:[ ]|[ ])\s*");
                            if (bMessageBox)
                            {
                                values = new float[strings.Length];
                            }
                            x = dt.ToOADate() - refDateValue;
                        }
                        else
                        {
                            double.TryParse(strings[0], out x);
                            if (bMessageBox)
                            {
                                values = new float[strings.Length - 1];
                            }
                        }

                        // Block mode stores as many values as the row has. Column mode stores one
                        // value per titled column, whatever the row holds.
                        int count = 0;
                        if (bMessageBox)
                            count = values.Length;
                        else
                            count = data.Count;

                        // With both bounds at -1 every row is kept. With both set, only X between
                        // them, inclusive, is kept. If only one bound is set, no row is kept.
                        if (fStart == -1 && fEnd == -1 || fStart != -1 && fEnd != -1 && x >= fStart && x <= fEnd)
                        {

                            for (j = 0; j < count; j++)
                            {
                                // Time-stamped rows hold values from index 0; plain rows shift by
                                // one past X. When a row has fewer tokens, or a token does not
                                // parse, y keeps the value from the last parse that set it. For
                                // example, row "2 5" with two columns gives (2,5) to both.
                                if (S > 0 && strings.Length > j)
                                    double.TryParse(strings[j], out y);
                                else if (strings.Length > j + 1)
                                    double.TryParse(strings[j + 1], out y);
                                if (!bMessageBox)
                                    data[j].Add(new DataPoint(x, y));
                                else
                                    values[j] = (float)y;

                                if (fEnd != -1 && x > fEnd)
                                    break;
                            }
                            if (bMessageBox)
                            {
                                serie.AddPoint(x, values);
                            }
                        }
                    }
                }

                // The last block is added here, and column series are added only at this point.
                // Any exception stops reading with no message. Column series are then not
                // returned, while blocks completed earlier stay in series.
                if (bMessageBox && serie.Points.Count > 0)
                {
                    series.Add(serie);
                }
                if (!bMessageBox && data.Count > 0)
                {
                    series.AddRange(data);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Parses one line into a point on serie. It returns false for a null line or once X passes
        /// fEnd, which signals the caller to stop; otherwise it returns true. A missing value
        /// becomes serie.InvalidFlag. The fStart and fEnd rules match ReadTimeSeriesData, so rows
        /// outside the range are skipped but still return true unless X exceeds fEnd.
        /// </summary>
        private bool ReadFlowSeriesDataRecord(EE.EFDCSeries serie, String strLine, double refDateValue, double fStart = -1, double fEnd = -1)
        {
            if (strLine == null)
                return false;

            String[] strings = Regex.Split(strLine.Trim(), @"\s*(?:[ ]|[,])\s*");

            DateTime dt;

            DateTime.TryParse(strings[0].ToString(), out dt);


            double x, y;

            // A numeric first token is X itself. For example, "1.5,3" gives the point (1.5, 3).
            if (double.TryParse(strings[0], out x))
            {
                if (strings.Length > 1)
                {
                    double.TryParse(strings[1], out y);
                }
                else
                    y = serie.InvalidFlag;

                if (fStart == -1 && fEnd == -1)
                {
                    serie.Add(new DataPoint(x, y));
                }
                else if (fStart != -1 && fEnd != -1 && x >= fStart && x <= fEnd)
                {

                    serie.Add(new DataPoint(x, y));

                }

                if (fEnd != -1 && x > fEnd)
                    return false;
            }
            else
            {
                // Otherwise the first token is a date. With a colon on the line, the second token
                // is a time joined to it, and the value moves to the third token. Without a colon,
                // dt comes from the parse of the first token alone. In both cases X is days after
                // refDateValue.
                if (strLine.LastIndexOf(':') > 0)
                {
                    DateTime.TryParse(strings[0].ToString() + " " + strings[1].ToString(), out dt);
                    x = dt.ToOADate() - refDateValue;
                    if (strings.Length == 2)
                        y = serie.InvalidFlag;
                    else
                        double.TryParse(strings[2], out y);
                }
                else
                {
                    if (strings.Length == 1)
                        y = serie.InvalidFlag;
                    else
                        double.TryParse(strings[1], out y);

                    x = dt.ToOADate() - refDateValue;
                }

                if (fStart == -1 && fEnd == -1)
                {
                    serie.Add(new DataPoint(x, y));
                }
                else if (fStart != -1 && fEnd != -1 && x >= fStart && x <= fEnd)
                {

                    serie.Add(new DataPoint(x, y));

                }

                if (fEnd != -1 && x > fEnd)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Lets the user place each parsed series by its 1-based chart number. A number past the
        /// current count appends the series. A lower number overwrites that chart series. 0 skips
        /// it. The chosen numbers are stored as one comma-separated entry in SeriesIdx.
        /// </summary>
        private void AddDataSeriesToChart(List<EE.EFDCSeries> series, string FilePath)
        {
            if (series.Count == 0)
            {
                return;
            }

            // EE_General.GenOpts is a shared object that is overwritten here. The dialog reads
            // from it and writes back into its Def array.
            Generic_Options go = EE_General.GenOpts;
            go.Caption = "Import EE-Chart Series Data";
            go.nOpts = series.Count;
            go.Prompt = new string[go.nOpts];
            go.Def = new string[go.nOpts];
            go.DefToolTips = new string[go.nOpts];

            for (int i = 0; i < go.nOpts; i++)
            {
                go.Prompt[i] = series[i].Title;
                // Defaults append after the existing series. With 3 series on the chart and 2
                // imported, the defaults are "4" and "5".
                go.Def[i] = (EEChart1.Series.Count + i + 1).ToString();
            }

            frmOptionView frmGVOData = new frmOptionView(go);
            frmGVOData.Width = 500;
            frmGVOData.AutoScroll = true;
            frmGVOData.ShowDialog();
            if (frmGVOData.DialogResult == DialogResult.OK)
            {
                string Idx = "";
                int id = 0;
                for (int i = 0; i < go.nOpts; i++)
                {
                    // Entries are handled in order, so each append raises Series.Count for the
                    // next check. Any number above the count appends and is recorded as the new
                    // count, so typing 9 with 3 series records 4. An entry that fails to parse
                    // becomes 0, is skipped, and is recorded as 0.
                    id = Utilities.ParseInt(go.Def[i], 0);
                    if (id > 0)
                    {
                        if (id > EEChart1.Series.Count)
                        {
                            EEChart1.Add(series[i]);
                            id = EEChart1.Series.Count; // replace with the new # of series in the chart
                        }
                        else
                        {
                            // Reuses the existing chart series object, so its other settings stay.
                            // Only the title, file path and points are replaced.
                            EEChart1.Series[id - 1].Title = series[i].Title;
                            EEChart1.Series[id - 1].FilePath = FilePath;
                            EEChart1.Series[id - 1].Points.Clear();
                            for (int j = 0; j < series[i].Points.Count; j++)
                            {
                                EEChart1.Series[id - 1].Points.Add(series[i].Points[j]);
                            }
                        }
                    }
                    Idx += ((i == 0) ? "" : ",") + id.ToString();
                }
                EEChart1.SeriesIdx.Add(Idx);
            }

            if (EEChart1.Series.Count < 1)
            {
                MessageBox.Show("No time-variable Series found in model, bathymetry file, cell file or null file", "Huh?!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Writes a tab-separated text export: a header, the count of visible series, then one
        /// block per visible series. Each block gives the base date when a model exists, the X and
        /// Y names and units, the point count and title, and one line per point. Errors are
        /// reported through CommonLib and are not rethrown.
        /// </summary>
        public void ExportToFile(string strFileName)
        {
            try
            {
                string tsFormat = StringConstants.FormatDateTime;
                using (StreamWriter sw = new StreamWriter(strFileName))
                {
                    sw.WriteLine("Exported {0}", DateTime.Now);
                    sw.WriteLine("Version\t5");

                    int j = 0;
                    // Uses the same Visible test as the loop below, so Series_Count equals the
                    // number of blocks written.
                    int i = (from series in EEChart1.Series where series.Visible == true select series).Count();
                    sw.WriteLine("Series_Count\t{0}", i);
                    j = 1;
                    foreach (EE.EFDCSeries serie in EEChart1.Series)
                    {
                        if (serie.Visible)
                        {

                            sw.WriteLine("\nSeries_{0}_Parameters", j++);
                            if (m_model != null)
                                sw.WriteLine("DateTime_Base\t{0}", m_model.Timing.DateBase.ToString(tsFormat));
                            if (serie.XQuantity != null)
                                sw.WriteLine("Xaxis\t{0}\t{1}", serie.XQuantity.Name, serie.XQuantity.DisplayUnits.Abbr);
                            else if (serie.XAxis != null)
                                sw.WriteLine("Xaxis\t{0}\t{1}", serie.XAxis.Title != null ? serie.XAxis.Title.Text : "", serie.XAxis.DisplayUnits != null ? serie.XAxis.DisplayUnits.Abbr : "");
                            if (serie.YQuantity != null)
                                sw.WriteLine("Yaxis\t{0}\t{1}", serie.YQuantity.Name, serie.YQuantity.DisplayUnits.Abbr);
                            else if (serie.YAxis != null)
                                sw.WriteLine("Yaxis\t{0}\t{1}", serie.YAxis.Title != null ? serie.YAxis.Title.Text : "", serie.YAxis.DisplayUnits != null ? serie.YAxis.DisplayUnits.Abbr : "");
                            sw.WriteLine("Length\t{0}\t{1}", serie.Points.Count, serie.Title);
                            // On a DateTime primary X axis, X is stored as days and is written as
                            // the model's base date plus X days. Otherwise X is written as the raw
                            // number.
                            foreach (DataPoint pt in serie.Points)
                                if (EEChart1.PrimaryXAxis().AxisType == TransformationType.DateTime)
                                    sw.WriteLine("{0}\t{1}", m_model.Timing.DateBase.AddDays(pt.X).ToString(tsFormat), pt.Y);
                                else
                                    sw.WriteLine("{0}\t{1}", pt.X, pt.Y);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(strFileName, e, true);
            }
        }

        /// <summary>
        /// Opens the chart options dialog centred on this form. On OK it applies the edited axis,
        /// refreshes the series axes, the axes and the legend visibility, and redraws. It then logs
        /// a usage code chosen by chart type; other chart types log nothing.
        /// </summary>
        public virtual void btnSetting_Click(object sender, EventArgs e)
        {
            BeltaVia chart = EEChart1;
            chart.Legend = EEChart1.Legend;
            frmChartOptions frm = new frmChartOptions(chart);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                tmpAxis.SetProperties(frm.EditedAxis);
                UpdateSeriesAxis();
                UpdateAxis();
                picLegend.Visible = EEChart1.Legend.Visible;
                EEChart1.Invalidate();
                picLegend.Invalidate();

                if (Type == ChartType.TimeSeries)
                {                    
                    TrackLogs.InsertCode(27002, "");
                }
                else if (Type == ChartType.VerticalProfile)
                {
                    TrackLogs.InsertCode(31002, "");
                }
                else if (Type == ChartType.LongitudinalProfile)
                {
                    TrackLogs.InsertCode(35002, "");
                }
            }
        }

        #region Caculate Menu ===================================================
        /// <summary>
        /// Averages each visible series over the primary X axis range, skipping points equal to the
        /// series InvalidFlag. It lists left-docked series first, then the others, and copies the
        /// text to the clipboard before showing it.
        /// </summary>
        public virtual void AveragesSeries(object sender, EventArgs e)
        {
            double[] fTotal = new double[2] { 0, 0 };
            int[] nCount = new int[2] { 0, 0 };
            m_series = EEChart1.Series;

            int[] nSerieCount = new int[m_series.Count];
            double[] fSerieTotal = new double[m_series.Count];
            ChartAxis axis = EEChart1.PrimaryXAxis();
            ChartAxis ya = EEChart1.PrimaryYAxis();

            int p = 0;
            int p2 = 0;
            double val = -999.0;
            foreach (EE.EFDCSeries serie in m_series)
            {
                if (serie.Visible)
                {
                    p = serie.YDockType == DockStyle.Left ? 0 : 1;

                    for (int i = 0; i < serie.Points.Count; i++)
                    {
                        // IsBetween checks X against the current primary axis limits, so zooming
                        // changes what is averaged.
                        if (Utilities.IsBetween(serie.Points[i].X, axis.MinVal, axis.MaxVal) && serie.Points[i].Y != serie.InvalidFlag)
                        {
                            nCount[p]++;
                            fTotal[p] += serie.Points[i].Y;

                            nSerieCount[p2]++;
                            fSerieTotal[p2] += serie.Points[i].Y;
                        }
                    }
                    val = serie.InvalidFlag;
                }
                // p2 follows the position in the chart list, so a hidden series also gets a slot,
                // holding its InvalidFlag. For example, Y values 1, 2 and 3 in range give a count
                // of 3 and an average of 2.00.
                fSerieTotal[p2] = nSerieCount[p2] <= 0 ? serie.InvalidFlag : fSerieTotal[p2] / nSerieCount[p2];
                p2++;
            }
            for (p = 0; p < 2; p++)
                fTotal[p] = nCount[p] <= 0 ? val : fTotal[p] / nCount[p];

            // The text starts with the X range. The first header of each group follows it on the
            // same line, and each header uses the primary Y axis title.
            string strCopy = string.Format("{0}-{1}", axis.MinVal, axis.MaxVal);
            bool bFirst = true;
            // Pass 0 lists left-docked series and pass 1 the rest. Rows are numbered p2 + 1, which
            // matches their position in the chart.
            for (int k = 0; k < 2; k++)
            {
                p2 = 0;
                bFirst = true;
                foreach (EE.EFDCSeries serie in m_series)
                {
                    p = serie.YDockType == DockStyle.Left ? 0 : 1;
                    if (serie.Visible && p == k)
                    {

                        if (bFirst)
                        {
                            strCopy += ya.Title.Text + " Series   Count   Average" + "\n";
                            bFirst = false;
                        }
                        // Each row gives the series number, title, point count and average.
                        strCopy += string.Format("   {0:#}    {1}   {2}   {3:0.00}\n", (p2 + 1).ToString("##"), serie.Title, nSerieCount[p2], fSerieTotal[p2]);
                    }
                    p2++;
                }
            }
            strCopy += "\n";
            CommonLib.ClipboardSetText(strCopy);
            MessageBox.Show(strCopy);
        }

        /// <summary>
        /// Asks for a level, 2.0 by default. For each visible series it gives the percentage of
        /// valid points in the X range whose Y is below that level.
        /// </summary>
        public virtual void ComputeSpecifiedlevel(object sender, EventArgs e)
        {
            m_series = EEChart1.Series;
            ChartAxis axis = EEChart1.PrimaryXAxis();
            ChartAxis ya = EEChart1.PrimaryYAxis();
            float f = 0;
            bool flag = false;
            var result = InputBox.Show("Assign a level :", "Compute dissolved oxygen over specified level(mg/l).", "2.0");
            if (result.ReturnCode == DialogResult.OK && System.Single.TryParse(result.Text, out f))
            {
                flag = true;
            }
            // Cancelling, or entering text that is not a number, leaves the chart untouched and
            // shows nothing.
            if (!flag) return;

            int iTotalNumber = 0;
            int iExceedance = 0;

            string strCopy = string.Format("{0}/{1}-{2}", f, axis.MinVal, axis.MaxVal);
            foreach (EE.EFDCSeries serie in m_series)
            {
                iTotalNumber = 0;
                iExceedance = 0;
                if (serie.Visible)
                {
                    for (int i = 0; i < serie.Points.Count; i++)
                    {
                        if (Utilities.IsBetween(serie.Points[i].X, axis.MinVal, axis.MaxVal) && serie.Points[i].Y != serie.InvalidFlag)
                        {
                            iTotalNumber++;

                            // The test is strictly below, so a point equal to the level does not
                            // count. For example, 2 of 8 valid points below 2.0 gives 25.
                            if (serie.Points[i].Y < f)
                                iExceedance++;
                        }
                    }
                    // A series with no valid points in range is listed by title only, with no
                    // percentage.
                    if (iTotalNumber > 0)
                        strCopy += string.Format("{0}       %{1}", serie.Title, iExceedance / (float)(iTotalNumber) * 100.0f);
                    else
                        strCopy += string.Format("{0}", serie.Title);
                }
            }
            strCopy += "\n";
            CommonLib.ClipboardSetText(strCopy);
            MessageBox.Show(strCopy);
        }

        /// <summary>
        /// Toggles the visible series between moving averages and a saved copy. The first call
        /// saves a copy of the series in OrgSeries, asks for two hours, and replaces each visible
        /// series that has more than one point with its moving average. The next call assigns a
        /// copy of OrgSeries back to the chart.
        /// </summary>
        public virtual void ComputeMovingAverage(object sender, EventArgs e)
        {
            m_series = EEChart1.Series;
            string strVal = "";
            isToggleKey[0] = !isToggleKey[0];
            if (!isToggleKey[0])
            {
                if (OrgSeries != null)
                {
                    m_series = EE.EFDCSeries.CopySeries(OrgSeries);
                }
                EEChart1.Series = m_series;
                isToggleKey[0] = false;
            }
            else
            {
                if (m_series != null)
                {
                    OrgSeries = EE.EFDCSeries.CopySeries(m_series);
                }

                // The last hours used are kept as the next defaults. An invalid pair falls back to
                // 1 and 24.
                if (m_avgHour1 <= 0)
                    m_avgHour1 = 1;
                if (m_avgHour2 <= m_avgHour1)
                    m_avgHour2 = 24;
                strVal = String.Format("{0}, {1}", m_avgHour1, m_avgHour2);

                bool bFlag = false;

                var result = InputBox.Show("Assign 1st and 2nd hours : (separated by comma.)", "Compute moving 24 Hour Average", strVal);
                if (result.ReturnCode == DialogResult.OK)
                {
                    // Splits at spaces, or at a space followed by a semicolon. Exactly two pieces
                    // are needed. The average runs if either piece parses, and the hours must then
                    // be increasing.
                    string[] substrings = Regex.Split(result.Text, @"\s*(?:[ ];|[ ])\s*");
                    if (substrings.Length != 2) return;
                    if (System.Single.TryParse(substrings[0], out m_avgHour1))
                    {
                        bFlag = true;
                    }
                    if (System.Single.TryParse(substrings[1], out m_avgHour2))
                    {
                        bFlag = true;
                    }
                }

                if (!bFlag) return;

                if (m_avgHour2 <= m_avgHour1)
                {
                    MessageBox.Show("2nd hour must be greater than 1st hour.");
                    return;
                }

                List<PointF> pointList = new List<PointF>();

                int j = 0;
                foreach (EE.EFDCSeries serie in m_series)
                {
                    // The points are copied into a TimeSeriesData that uses the chart's base date.
                    // This copy feeds Moving_AvgDate, which returns the averaged points.
                    TimeSeriesData data = new TimeSeriesData(EEChart1.DateBase);
                    foreach (DataPoint pt in serie.Points)
                        data.Data.Add(pt);
                    if (serie.Visible && serie.Points.Count > 1)
                    {
                        TS_General.Moving_AvgDate(data, m_avgHour1, m_avgHour2, (float)serie.InvalidFlag, out pointList);

                        serie.Title = String.Format("{0} Moving Avg({1}H)", m_series[j].Title, m_avgHour2);
                        serie.Points.Clear();
                        foreach (PointF pt in pointList)
                            serie.Points.Add(new DataPoint(pt.X, pt.Y));
                    }
                    else
                    {
                        // A hidden series, or one with fewer than two points, is hidden and
                        // emptied. Only the restore on the next call brings it back.
                        serie.Visible = false;
                        serie.Points.Clear();
                    }
                    j++;
                }
                isToggleKey[0] = true;
            }

            // Rescales the axes to the new values, then redraws the chart and the legend.
            UpdateAxis(true, false);
            EFDC_Chart.Invalidate();
            picLegend.Invalidate();
        }
        #endregion
    }
}
