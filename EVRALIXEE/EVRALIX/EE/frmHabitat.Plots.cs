/*
 * Event handlers and helpers for the habitat form that pick input files, draw per-step results as
 * charts, and reduce cell time series to daily values. Each plot button calls ShowPlot with a type
 * code. ShowPlot builds a chart dialog, finds the index of m_mapStartTime in m_resultTimes, and
 * passes it as timeOffset to one plot helper. Each helper fills series from the shared per-step
 * arrays such as m_stepArea, m_stepVolume and m_stepHabitatMean. btnCompute_Click reads
 * m_profileTimes and m_profileValues, averages or takes extremes per day, optionally smooths, and
 * passes one series per cell to SaveMap.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace EVRALIX.EE
{
    public partial class frmHabitat : Form
    {
        /// <summary>
        /// Loads every file returned by the dialog as an overlay layer and records it in the form's
        /// parallel lists m_data and m_files.
        /// </summary>
        private void btnOverlay_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212125778);
                ofd.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, HiddenStrings.EEStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060766324));
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    txtOverlayFile.Text = ofd.FileName;

                    foreach (string s in ofd.FileNames)
                    {
                        // The layer number is m_data.Count + 1, taken before the Add. With two
                        // layers already loaded, the first new file gets 3 and the next gets 4, so
                        // m_data and m_files stay aligned by index.
                        EVRALIX.OverlayLayer layer = new EVRALIX.OverlayLayer(m_data.Count + 1, false);
                        layer.ReadFromFile(s, true);
                        m_data.Add(layer);
                        m_files.Add(new EVRALIX.FileItem(s));
                    }

                    // FileName is the first selected file, so the working folder becomes that
                    // file's directory.
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                }
            }
            catch (System.Exception ex)
            {
                // Layers added before an exception stay in m_data and m_files; only the message is
                // shown.
                MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(unchecked(1189073019 + 299803130) ^ 1488874085), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Multiselect is on, but only the first selected name is stored in txtCritIndexFile, and
        /// the working folder follows its directory.
        /// </summary>
        private void btnModelFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = HiddenStrings.EEStrings.Get(-656249745 ^ -656170595);
                fileDialog.Filter = HiddenStrings.EEStrings.Get(91990982 ^ 91907556);
                fileDialog.FilterIndex = 1;
                fileDialog.Multiselect = true;
                fileDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, HiddenStrings.EEStrings.Get(703875731 ^ 703985017));
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtCritIndexFile.Text = fileDialog.FileName;
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fileDialog.FileName));
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(54768780 ^ 54766748), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens in the current working folder and resets that folder to the chosen file's
        /// directory, so the next dialog starts where this one ended.
        /// </summary>
        private void btnWorkingFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = HiddenStrings.EEStrings.Get(279283912 ^ 279269034);
                fileDialog.Filter = HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295394482);
                fileDialog.FilterIndex = 1;
                fileDialog.Multiselect = true;
                fileDialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtWorkingFile.Text = fileDialog.FileName;
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fileDialog.FileName));
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(587445569 ^ -1964034138 ^ -1444111625), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnPlotdTdz_Click(object sender, EventArgs e)
        {
            ShowPlot(3);
        }

        /// <summary>
        /// Plots m_stepArea against result times on a left axis that offers square metres or square
        /// feet.
        /// </summary>
        private void plotVolumeChart(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769077410), new EVRALIX.Units[] { new EVRALIX.UnitAreaSqMeter(), new EVRALIX.UnitAreaSqFoot() });
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92023340), modHabitat.HabitatRun);
            // Values are indexed by i, times by i + timeOffset. With timeOffset 5, m_nSteps 10 and
            // 12 result times, only i = 0 to 6 are plotted, because 7 + 5 is out of range.
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepArea[i]));
            chart.Add(theSeries);
        }
        /// <summary>
        /// Same time alignment as the other helpers, plotting m_stepMeanCriteria on an axis with no
        /// unit choices.
        /// </summary>
        private void plotChlAAreaChart(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-715007528 ^ -715122926), null);
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(unchecked(-602619929 + -708005354) ^ -1310671083));
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepMeanCriteria[i]));
            chart.Add(theSeries);

        }
        /// <summary>
        /// Adds volume and area as two right-axis series, then at most one left-axis criterion
        /// series.
        /// </summary>
        private void plotVolumeAndAreaChart(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Right, true, HiddenStrings.EEStrings.Get(~-1144502855 ^ 1144419676), new EVRALIX.Units[] { new EVRALIX.UnitVolumeCubicMeter(), new EVRALIX.UnitVolumeCubicFoot() });
            theSeries.YDockType = DockStyle.Right;
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718596598));
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepVolume[i]));
            chart.Add(theSeries);

            // theSeries is passed by ref, so after each reassignment the caller's variable refers
            // to the newest series.
            theSeries = new EFDCSeries(chart);
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Right, true, HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841066359), new EVRALIX.Units[] { new EVRALIX.UnitAreaSqMeter(), new EVRALIX.UnitAreaSqFoot() });
            theSeries.YDockType = DockStyle.Right;
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(968233399 ^ 968351293));
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepArea[i]));
            chart.Add(theSeries);
            // This fresh series is added only if some criterion has ShowValues set; otherwise it
            // is left unused.
            theSeries = new EFDCSeries(chart);
            for (int iHab = 0; iHab < modHabitat.nHab; iHab++)
            {
                if (modHabitat.HabitatCriteria[iHab].ShowValues)
                {
                    // The axis takes the parameter's name and units when Par exists, else the
                    // criterion description without units.
                    if (modHabitat.HabitatCriteria[iHab].Par != null)
                        theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, modHabitat.HabitatCriteria[iHab].Par.Name, modHabitat.HabitatCriteria[iHab].Par.Units);
                    else
                        theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, modHabitat.HabitatCriteria[iHab].Desc, null);
                    theSeries.Title = modHabitat.HabitatCriteria[iHab].Desc;
                    // The values come from m_stepHabitatMean whichever criterion matched; the
                    // break below stops after the first criterion with ShowValues.
                    for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepHabitatMean[i]));
                    chart.Add(theSeries);
                    break;
                }
            }

            // The right-axis title is formatted with the unit prefixes of cubic metres and square
            // metres.
            chart.RightAxis.Title.Text = string.Format(HiddenStrings.EEStrings.Get(~-635665781 ^ 635613922), new EVRALIX.UnitVolumeCubicMeter().AsPrefix(), new EVRALIX.UnitAreaSqMeter().AsPrefix());
        }

        private void plotVolume(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-1662198512 ^ -1662184708), new EVRALIX.Units[] { new EVRALIX.UnitVolumeCubicMeter(), new EVRALIX.UnitVolumeCubicFoot() });
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(527848753 ^ 527926573), modHabitat.HabitatRun);
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepVolume[i]));
            chart.Add(theSeries);
        }
        /// <summary>
        /// Needs HabitatCriteria[m_criterionIndex].Par to be non-null, since its Name and Units are
        /// read directly. Adds the modelled profile for m_cellNumber, then one series per entry in
        /// m_cellSeries.
        /// </summary>
        private void plotHabitatChart(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, modHabitat.HabitatCriteria[m_criterionIndex].Par.Name, modHabitat.HabitatCriteria[m_criterionIndex].Par.Units);
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(1191104363 ^ 1191124775) + m_cellNumber.ToString() + HiddenStrings.EEStrings.Get(-111779355 ^ -111737759) + modHabitat.HabitatCriteria[m_criterionIndex].Par.Name);
            int indexWRTS = -1;

            // Finds the series whose id equals m_cellNumber minus 2. If none matches, the model
            // series is not added, but the observed series below still are.
            for (int i = 0; i < m_nCells; i++) if (m_cellIndices[i] == m_cellNumber - 2) { indexWRTS = i; break; }
            if (indexWRTS >= 0)
            {
                for (int i = 0; i < m_nSteps; i++)
                    if (i + timeOffset < m_resultTimes.Length)
                        theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_profileValues[indexWRTS][i]));
                chart.Add(theSeries);

            }
            // The base title is saved because theSeries is replaced in the loop, and each observed
            // series appends its own name to it.
            string origTitle = theSeries.Title;
            foreach (EVRALIX.EFDC.TimeSeriesData ts in m_cellSeries)
            {
                theSeries = new EFDCSeries(chart);
                theSeries.YAxis = new EVRALIX.ChartAxis(chart, System.Windows.Forms.DockStyle.Left, true, modHabitat.HabitatCriteria[m_criterionIndex].Par.Name, modHabitat.HabitatCriteria[m_criterionIndex].Par.Units);
                theSeries.Title = origTitle;
                theSeries.Title += string.Format(HiddenStrings.EEStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181582641), ts.Name);

                // Points of each entry in m_cellSeries are copied as given, not clipped by
                // timeOffset or by m_resultTimes.
                for (int i = 0; i < ts.Data.Count; i++)
                {
                    theSeries.Add(new EVRALIX.DataPoint(ts.Data[i].X, ts.Data[i].Y));
                }

                chart.Add(theSeries);
            }
        }
        /// <summary>
        /// Plots the per-step values in c1RYqcC7kr against time, with the same offset rule as the
        /// other helpers.
        /// </summary>
        private void plotdTdz(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074233576), null);
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(-731545453 ^ -731623371), modHabitat.HabitatRun);
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], c1RYqcC7kr[i]));
            chart.Add(theSeries);
        }
        /// <summary>
        /// Plots area against flow, rather than against time, at each threshold point.
        /// </summary>
        private void plotPlumeTimeSeries(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.XAxis = new EVRALIX.ChartAxis(chart, DockStyle.Bottom, true, HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 319232342), new EVRALIX.Units[] { new EVRALIX.UnitFlowCubicMeterPerSecond(), new EVRALIX.UnitFlowCubicFootPerSecond() });
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(2130271355 ^ 2130219761), new EVRALIX.Units[] { new EVRALIX.UnitAreaSqMeter(), new EVRALIX.UnitAreaSqFoot() });
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110234793), modHabitat.HabitatRun);
            // temp holds area against time only so it can be interpolated; it is never added to
            // the chart.
            EVRALIX.EFDC.TimeSeriesData temp = new EVRALIX.EFDC.TimeSeriesData();
            int iIndex = 0;
            double dValue = 0.0;
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) temp.AddPoint(m_resultTimes[i + timeOffset], m_stepArea[i]);
            // Each entry of m_thresholdPoints supplies a time in X and a flow in Y. The plot uses flow on
            // the X axis against the interpolated value at that time.
            for (int i = 0; i < m_thresholdPoints.Count; i++)
            {
                // iIndex is passed by ref and is not reset, so each call receives the index left
                // by the previous lookup.
                dValue = temp.Interpolate_Array(m_thresholdPoints[i].X, ref iIndex, false);
                theSeries.Add(new EVRALIX.DataPoint(m_thresholdPoints[i].Y, dValue));
            }
            chart.Add(theSeries);
        }
        /// <summary>
        /// Plots m_stepHabitatMean for the selected HabHSC entry.
        /// </summary>
        private void plotHSEachStation(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            // An iParam of 1000 takes a fixed label and no units, so Par is not read in that
            // branch.
            if (modHabitat.HabHSC[m_criterionIndex].iParam == 1000)
            {
                theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-1308978409 ^ -1308933337), null);
                theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(1004576597 ^ 1004610025));
            }
            else
            {
                theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, modHabitat.HabHSC[m_criterionIndex].Par.Name, modHabitat.HabHSC[m_criterionIndex].Par.Units);
                theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(-1662272793 ^ -1662261047), modHabitat.HabHSC[m_criterionIndex].Par.Name);
            }
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepHabitatMean[i]));
            chart.Add(theSeries);

        }
        /// <summary>
        /// Plots m_stepWeight against time.
        /// </summary>
        private void plotDO(EFDCChart chart, ref EFDCSeries theSeries, int timeOffset)
        {
            theSeries.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767392415), new EVRALIX.Units[] { new EVRALIX.UnitVolumeCubicMeter(), new EVRALIX.UnitVolumeCubicMeter() });
            theSeries.Title = string.Format(HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1128867009), modHabitat.HabitatRun);
            // If m_stepWeight is null, no series is added, and ShowPlot then shows its no-data
            // message instead of the dialog.
            if (m_stepWeight == null) return;
            for (int i = 0; i < m_nSteps; i++) if (i + timeOffset < m_resultTimes.Length) theSeries.Add(new EVRALIX.DataPoint(m_resultTimes[i + timeOffset], m_stepWeight[i]));
            chart.Add(theSeries);
        }
        /// <summary>
        /// Builds a time-series dialog and fills it with the helper chosen by iType (0 to 8). Any
        /// other value adds no series.
        /// </summary>
        private void ShowPlot(int iType)
        {
            EVRALIX.frmPlotTS dlg = new EVRALIX.frmPlotTS(this, m_model);
            EFDCChart chart = dlg.EFDC_Chart;
            chart.BottomAxis.Title.Text = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769032470);
            EFDCSeries theSeries = new EFDCSeries(chart);
            theSeries.XAxis = new EVRALIX.ChartAxis(chart, DockStyle.Bottom, true, HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121765003), new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
            // x is the index FindTime returns for m_mapStartTime, with tolerance 1d. Every helper
            // uses it to line step i up with m_resultTimes[i + x].
            int x = m_model.Results.FindTime(m_resultTimes, m_mapStartTime, 1d);
            m_model.Results.FindTime(m_resultTimes, m_mapEndTime, 1d);

            switch (iType)
            {
                case 0: plotVolumeAndAreaChart(chart, ref theSeries, x); break;
                case 1: plotVolumeChart(chart, ref theSeries, x); break;
                case 2: plotVolume(chart, ref theSeries, x); break;
                case 3: plotdTdz(chart, ref theSeries, x); break;
                case 4: plotPlumeTimeSeries(chart, ref theSeries, x); break;
                case 5: plotDO(chart, ref theSeries, x); break;
                case 6: plotHSEachStation(chart, ref theSeries, x); break;
                case 7: plotChlAAreaChart(chart, ref theSeries, x); break;
                case 8: plotHabitatChart(chart, ref theSeries, x); break;
            }
            // An empty chart stops here, so the dialog is never shown.
            if (chart.Series.Count < 1) { MessageBox.Show(HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1687968794)); return; }
            dlg.EFDC_Chart.MainTitle.Text = m_model.Title;
            dlg.EFDC_Chart.Set_Properties(EVRALIX.TS_General.ChartTS, false, false, false, true);
            dlg.UpdateAxis(true, false);
            EVRALIX.Utilities.SetControlCenter(this, dlg);
            // Show is modeless, so this returns at once and the dialog stays open alongside the
            // form.
            dlg.Show();
        }
        private void btnPlotVolume_Click(object sender, EventArgs e)
        {
            ShowPlot(2);
        }
        private void btnPlotDO_Click(object sender, EventArgs e)
        {
            ShowPlot(5);
        }
        private void btnPlotChlAArea_Click(object sender, EventArgs e)
        {
            ShowPlot(7);
        }
        /// <summary>
        /// When a box in grpMaps is checked, every other checkbox in that group whose Tag differs
        /// is unchecked. Unchecking a box changes nothing.
        /// </summary>
        private void chkExclusive_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                foreach (Control rb in grpMaps.Controls)
                {
                    if (rb is CheckBox)
                    {
                        CheckBox b = (CheckBox)rb;
                        // This compares Tags by reference: the sender, and any box sharing its Tag
                        // object, is skipped.
                        if (b.Tag != ((CheckBox)sender).Tag)
                            b.Checked = !((CheckBox)sender).Checked;
                    }
                }
            }
        }
        /// <summary>
        /// Gives the starting accumulator for each averaging mode: 0 for a sum, -10000 for a
        /// running maximum, 10000 for a running minimum. Extremes are only correct while values
        /// stay within that range.
        /// </summary>
        private float GetInitialValue(int iLow)
        {
            switch (iLow)
            {
                case 0: return 0;
                case 1: return -10000;
                case 2: return 10000;
                case 3: return -10000;
                case 4: return 10000;
                default: return 0;
            }
        }
        /// <summary>
        /// Reduces each cell's profile to one value per day using the mode chosen in cboCritAvg. It
        /// optionally smooths the result and saves all series through SaveMap.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            float dScale = 0;
            // A failed parse leaves dScale at 0, which skips smoothing later; only negative scales
            // are rejected.
            float.TryParse(txtScale.Text, out dScale);
            if (dScale < 0)
            {
                MessageBox.Show(HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1688073088));
                return;
            }
            int iLow = cboCritAvg.SelectedIndex;
            m_diag.Text = HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 951671276);
            EVRALIX.EFDC.TimeSeriesData hsiOut = new EVRALIX.EFDC.TimeSeriesData();
            List<EVRALIX.EFDC.TimeSeriesData> Allseries = new List<EVRALIX.EFDC.TimeSeriesData>();
            List<System.Drawing.PointF> points = new List<System.Drawing.PointF>();
            EVRALIX.EFDC.TimeSeriesData plotSeries = new EVRALIX.EFDC.TimeSeriesData();
            int iDate = (int)m_mapStartTime;
            int iCount = 0;
            int iCount2 = 0;
            double dVal = 0, dVal2 = 0, dVal3 = 0;
            double dMax = GetInitialValue(iLow);
            double dMax2 = dMax;
            bool bMax2 = false;
            float noDataValue = -999;
            // A complete map processes every cell row of m_profileTimes and m_profileValues;
            // otherwise only row 0 is processed.
            int iSeries = m_completeMap ? m_nCells : 1;
            for (int iS = 0; iS < iSeries; iS++)
                {
                // All counters, accumulators and hsiOut are reset per cell, so cells do not affect
                // each other.
                iDate = (int)m_mapStartTime;
                iCount = 0;
                iCount2 = 0;
                dMax = GetInitialValue(iLow);
                hsiOut = new EVRALIX.EFDC.TimeSeriesData();
                dMax2 = dMax;
                for (int k = 0; k < m_nSteps; k++)
                    {
                        // A change in the integer day of the step time closes the current day's
                        // bucket before the step is counted into the next one.
                        if (iDate != (int)m_profileTimes[iS][k])
                        {
                            iCount++;
                            // The output point is placed at midday of iDate, for example day 40
                            // gives 40.5.
                            dVal2 = iDate + 12f / 24f;
                            if (iCount2 > 0)
                            {
                                // In modes 3 and 4, dMax holds the first-half extreme and dMax2
                                // the second-half extreme. If both halves were seen, dMax + dMax2
                                // is later divided by iCount2 = 2. For example, maxima 8 and 12
                                // give 10.
                                if (iLow > 2)
                                {
                                    if (bMax2 && iCount2 == 2)
                                        dMax += dMax2;
                                    else if (!bMax2)
                                        dMax = dMax2;
                                }
                                dVal = dMax / iCount2;
                            }
                            else
                                dVal = hsiOut.NoData;

                            // iDate advances by exactly one per closed bucket, whatever day the
                            // current step falls on.
                            iDate++;
                            while (iDate < dVal2)
                                iDate++;
                            iCount2 = 0;
                            dMax = GetInitialValue(iLow);
                            dMax2 = dMax;
                            bMax2 = false;
                            hsiOut.Data.Add(new EVRALIX.DataPoint(dVal2, dVal, dVal3));
                        }

                        // Steps equal to -999 are skipped and do not count toward iCount2.
                        if (m_profileValues[iS][k] != noDataValue)
                        {
                            if (iLow == 0)
                            {
                                iCount2++;
                                dMax += m_profileValues[iS][k];
                            }
                            else if (iLow == 1)
                            {
                                iCount2 = 1;
                                dMax = Math.Max(dMax, m_profileValues[iS][k]);
                            }
                            else if (iLow == 2)
                            {
                                iCount2 = 1;
                                dMax = Math.Min(dMax, m_profileValues[iS][k]);
                            }
                            else if (iLow == 3)
                            {
                                // A fractional day below 0.5 counts as the first half; bMax2
                                // records that at least one first-half value was seen.
                                if (m_profileTimes[iS][k] < (int)m_profileTimes[iS][k] + 0.5)
                                {
                                    iCount2 = 1;
                                    dMax = Math.Max(dMax, m_profileValues[iS][k]);
                                    bMax2 = true;
                                }
                                else
                                {
                                    // iCount2 = 2 marks that a second-half value was seen, so the
                                    // combined half-day extremes are divided by 2.
                                    iCount2 = 2;
                                    dMax2 = Math.Max(dMax2, m_profileValues[iS][k]);
                                }
                            }
                            else if (iLow == 4)
                            {
                                if (m_profileTimes[iS][k] < (int)m_profileTimes[iS][k] + 0.5)
                                {
                                    iCount2 = 1;
                                    dMax = Math.Min(dMax, m_profileValues[iS][k]);
                                    bMax2 = true;
                                }
                                else
                                {
                                    iCount2 = 2;
                                    dMax2 = Math.Min(dMax2, m_profileValues[iS][k]);
                                }
                            }
                        }
                    }
                    // The last day is flushed with the same rules. If its bucket is empty, no
                    // point is added, unlike the NoData points inside the loop.
                    if (iCount2 > 0)
                    {
                        iCount++;
                        if (iLow > 2 && iCount2 == 2)
                            dMax = bMax2 ? dMax + dMax2 : dMax2;

                        dVal = dMax / iCount2;
                        dVal2 = iDate + 12f / 24f;
                        hsiOut.Data.Add(new EVRALIX.DataPoint(dVal2, dVal, dVal3));
                    }

                    // Scales above 1 pass a window of 24 * dScale to Moving_AvgDate, for example
                    // 72 for a scale of 3. Otherwise the daily points are copied unchanged.
                    if (dScale > 1f)
                        TS_General.Moving_AvgDate(hsiOut, 24, 24f * dScale, -999, out points);
                    else
                    {
                        points.Clear();
                        for (int i = 0; i < hsiOut.Data.Count; i++)
                            points.Add(new System.Drawing.PointF((float)hsiOut.Data[i].X, (float)hsiOut.Data[i].Y));
                    }

                    plotSeries = new EVRALIX.EFDC.TimeSeriesData();
                    // The series keeps the scale it was built with, and SaveMap also receives it.
                    plotSeries.Scale = dScale;

                    for (int i = 0; i < points.Count; i++)
                        plotSeries.AddPoint(points[i].X, points[i].Y);

                    Allseries.Add(plotSeries);
                }

            m_diag.Text = HiddenStrings.EEStrings.Get(-1607504012 >> 4 ^ -100456529);
            // Allseries holds one series per processed cell, in row order.
            SaveMap(Allseries, dScale);
        }
    }
}
