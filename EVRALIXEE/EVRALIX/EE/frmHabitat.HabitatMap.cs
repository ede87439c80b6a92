/*
 * Handles the map actions of the habitat form: saving per-cell habitat series to a CSV file,
 * loading a Depth/Z text file into the per-step arrays, building a daily aggregated series for one
 * chosen map cell with optional moving averages, and turning day numbers into date labels. The
 * methods share state through form fields. The loader sets m_nCells, m_nSteps, the map start and
 * end times and the per-step result arrays. Forward_Click reads m_cellIndices, m_profileTimes and
 * m_profileValues, fills m_cellSeries and then calls ShowPlot. Cell numbers the user sees or types
 * are the stored cell index plus 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Text.RegularExpressions;

using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmHabitat : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes a header block, then one row per sample of the first series with one column per
        /// cell. Only the first listed cell is written unless m_completeMap is set. seriesList must
        /// hold at least nCells series, in the same order as m_cellIndices.
        /// </summary>
        void SaveMap(List<EVRALIX.EFDC.TimeSeriesData> seriesList, float criteria)
        {
            string path1 = Path.Combine(FolderSettings.ModelFolder, string.Format("habitat"));
            // The criteria value is formatted with at most two decimals, so 0.5 gives "0.5" and
            // 1.0 gives "1".
            string path2 = string.Format("HabitatMapSaveV100_{0}_{1:D2}.csv", modHabitat.HabitatRun, criteria.ToString("0.##"));

            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.FileName = path2;
                sd.InitialDirectory = path1;

                if (sd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (sd.FileName != "")
                    {
                        try
                        {
                            using (StreamWriter sw = new StreamWriter(sd.FileName))
                            {
                                m_diag.Text = string.Format("writing {0}...hold on...", System.IO.Path.GetFileName(path2));

                                // The day span is truncated, so a start of 10.0 and an end of 15.7
                                // give 5.
                                int nDays = (int)(m_mapEndTime - m_mapStartTime);
                                int nCells = (m_completeMap) ? m_nCells : 1;

                                sw.WriteLine(string.Format("HabitatMapSaveVersion=100 HabitatRun={0}", modHabitat.HabitatRun));
                                sw.WriteLine(string.Format("Critera={0}", criteria));
                                sw.WriteLine(string.Format("Day={0} (-1=all)", nDays));
                                sw.WriteLine(string.Format("nCells={0}", nCells));
                                // Sums DX*DY over the written cells only. With complete map off,
                                // this is the area of the first listed cell alone.
                                double ar = 0.0f;

                                for (int ics = 0; ics < nCells; ics++)
                                {
                                    EVRALIX.EFDC.Cell c1 = m_model.Grid.Cells[m_cellIndices[ics]];
                                    ar += c1.DX * c1.DY;
                                }
                                sw.WriteLine(string.Format("ar={0}", ar));
                                sw.WriteLine();

                                // The first header row lists each cell as index plus 2. The next
                                // row leaves the Day column empty and gives each cell's DX*DY
                                // area.
                                sw.Write("Day");
                                for (int ics = 0; ics < nCells; ics++)
                                {
                                    sw.Write(",{0}", (m_cellIndices[ics] + 2));
                                }
                                sw.WriteLine();
                                sw.Write("{0}", "");
                                for (int ics = 0; ics < nCells; ics++)
                                {
                                    EVRALIX.EFDC.Cell c1 = m_model.Grid.Cells[m_cellIndices[ics]];

                                    sw.Write(",{0}", c1.DX * c1.DY);
                                }
                                sw.WriteLine();
                                sw.WriteLine();
                                sw.WriteLine("D,Z,Sal,T,Vel,");

                                // Guards every access to seriesList[0] when there are no cells to
                                // write.
                                if (nCells > 0)
                                {
                                    // The time column comes from the first series. The other
                                    // series are matched by row position, not by time.
                                    for (int i = 0; i < seriesList[0].Data.Count; i++)
                                    {
                                        sw.Write("{0}", seriesList[0].Data[i].X);
                                        for (int ics = 0; ics < nCells; ics++)
                                        {
                                            // A cell with fewer points than the first series gets
                                            // the -999 filler for the missing rows.
                                            if (i < seriesList[ics].Data.Count)
                                            {
                                                sw.Write(",{0}", seriesList[ics].Data[i].Y);
                                            }
                                            else
                                            {
                                                sw.Write(",{0}", -999);
                                            }
                                        }
                                        sw.WriteLine();
                                    }
                                }

                                m_diag.Text = "finished writing file.";

                                if (nCells > 0)
                                {
                                    // Replaces the "finished" text with the number of rows taken
                                    // from the first series.
                                    m_diag.Text = string.Format("{0} points were written.", seriesList[0].Data.Count);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only read and write errors on the chosen file land here, reported
                            // with its name. Dialog failures reach the outer handler.
                            EVRALIX.CommonLib.ShowReadWriteFileError(sd.FileName, ex, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only stores the chosen path in txtCritSubdomain and remembers its folder as the working
        /// folder. With Multiselect on, FileName is the first selected file.
        /// </summary>
        void btnLoadMap_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();
                d.Title = "Open Time Series File";
                d.Filter = "Map Files (*.csv)|*.csv|All Files (*.*)|*.*";
                d.FilterIndex = 1;
                d.Multiselect = true;
                d.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    txtCritSubdomain.Text = d.FileName;
                    FolderSettings.SetWorkingFolder((Path.GetDirectoryName(d.FileName)));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the daily series for the cell typed in txtCellNumber and plots it with up to
        /// three extra smoothed series. It needs complete map mode and a cell whose number minus 2
        /// appears in the first m_nCells entries of m_cellIndices.
        /// </summary>
        void Forward_Click(object sender, System.EventArgs e)
        {
            if (chkCompleteMap.Checked == false)
            {
                MessageBox.Show("This option available for complete map runs.");
                return;
            }

            int xy = 0;
            // Non-numeric text leaves m_cellNumber at 0. That searches for index -2, finds nothing
            // and returns at the next check.
            int.TryParse(txtCellNumber.Text, out m_cellNumber);

            bool have = false;

            for (xy = 0; xy < m_nCells; xy++)
            {
                if (m_cellIndices[xy] == (m_cellNumber - 2))
                {
                    have = true;
                }
            }

            if (have == false)
            {
                MessageBox.Show("This option only available with Complete Map options.  Cell not in CompleteMap list.");
                return;
            }

            // The aggregation mode from the combo box: 0 average, 1 maximum, 2 minimum, 3 maximum
            // diurnal, 4 minimum diurnal, as the branch comments below mark.
            int ichoice = cboCritAvg.SelectedIndex;

            // Configures the shared GenOpts before showing the dialog. Only entries 1 to 3 are
            // read afterwards, as moving-average settings in days.
            EVRALIX.EE_General.GenOpts.Caption = "Advanced Options";
            EVRALIX.EE_General.GenOpts.nOpts = 4;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = "MovingAverage#Days"; EVRALIX.EE_General.GenOpts.Prompt[1] = "MovingAverageByDays(0.5=12hrs)"; EVRALIX.EE_General.GenOpts.Prompt[2] = "MovingAverage#Days"; EVRALIX.EE_General.GenOpts.Prompt[3] = "MovingAverage#Days";
            EVRALIX.EE_General.GenOpts.Def[0] = "0"; EVRALIX.EE_General.GenOpts.Def[1] = "0"; EVRALIX.EE_General.GenOpts.Def[2] = "0"; EVRALIX.EE_General.GenOpts.Def[3] = "0";
            EVRALIX.frmOptionView f = new frmOptionView(EVRALIX.EE_General.GenOpts, (Form)null);
            EVRALIX.Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);
            if (f.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            m_diag.Text = "Calculating...";

            // Ends on the last criterion with ShowValues set, or on 0 when none is set.
            for (int i = 0; i < modHabitat.nHab; i++)
            {
                if (modHabitat.HabitatCriteria[i].ShowValues || i == 0)
                {
                    m_criterionIndex = i;
                }
            }

            bool have2 = false;
            int iOut = 0;
            // Finds the column iOut of the chosen cell in the profile arrays. If the index appears
            // twice, the later position wins.
            for (int i = 0; i < m_nCells; i++)
            {
                if (m_cellIndices[i] == (m_cellNumber - 2))
                {
                    have2 = true;
                    iOut = i;
                }
            }

            if (have2 == false)
            {
                MessageBox.Show("This option only available with Complete Map options.  Map cell not in Cell list, but was in Map list");
                return;
            }

            // The last and first sample times of the chosen cell are read here. This requires
            // m_nSteps to be at least 1, or the index is out of range.
            double fCheck = m_profileTimes[iOut][m_nSteps - 1];
            double fCheckAvg = m_profileTimes[iOut][0];

            // For cell 45 and a parameter named P, the series is named "Cell45_P".
            string t = string.Format(@"Cell{0}_{1}", m_cellNumber, modHabitat.HabitatCriteria[m_criterionIndex].Par.Name);

            m_diag.Text = "";

            m_cellSeries = new List<EVRALIX.EFDC.TimeSeriesData>();

            EVRALIX.EFDC.TimeSeriesData tsd = new EVRALIX.EFDC.TimeSeriesData();

            List<PointF> dvt = new List<PointF>();
            EVRALIX.EFDC.TimeSeriesData tsd1 = new EVRALIX.EFDC.TimeSeriesData();

            // t0 is the whole day being filled. t2 counts the valid samples in it, or is set to 1
            // or 2 in the max, min and diurnal modes. d3 is the accumulator, d4 holds the
            // second-half extreme in the diurnal modes, and bm records that a first-half sample
            // was seen.
            int t0 = (int)m_mapStartTime;
            int t1 = 0;
            int t2 = 0;

            double d0 = 0.0;
            double d1 = 0.0;
            double d2 = 0.0;
            double d3 = 0.0;
            double d4 = 0.0;

            float f5 = -999f;
            bool bm = false;

            d3 = GetInitialValue(ichoice);
            d4 = d3;
            t1 = 0;
            for (int j = 0; j < m_nSteps; j++)
            {
                // A sample whose whole day differs from t0 closes the current day, which is stored
                // as a point at its midpoint t0 + 0.5.
                if (t0 != (int)m_profileTimes[iOut][j])
                {
                    t1 = t1 + 1;
                    d0 = t0 + 0.5f;
                    // Average example: a day with valid values 2, 4 and 6 gives t2 = 3 and d3 =
                    // 12, so the point is 4. A day with no valid sample is stored as NoData.
                    if (t2 > 0)
                    {
                        // In the diurnal modes, a day with samples in both halves sums the two
                        // half-day extremes and divides by t2 = 2. For example, first-half maximum
                        // 8 and second-half maximum 6 give 7.
                        if (ichoice > 2)
                        {
                            if (bm && t2 == 2)
                            {
                                d3 += d4;
                            }
                            else if (!bm)
                            {
                                d3 = d4;
                            }
                        }

                        d1 = d3 / t2;
                    }
                    else
                    {
                        d1 = tsd.NoData;
                    }

                    // The condition is already false after one increment, so each closed day moves
                    // t0 forward by exactly one day.
                    do { t0++; } while (t0 < (int)d0);

                    t2 = 0;
                    // The accumulators are reset after the closed day's value is computed and
                    // before the current sample is added, so that sample starts the new day.
                    d3 = GetInitialValue(ichoice);
                    d4 = d3;
                    bm = false;
                    tsd.Data.Add(new EVRALIX.DataPoint(d0, (d1), d2));
                }

                // Samples equal to -999 are skipped and count toward nothing.
                if (!(m_profileValues[iOut][j] == f5))
                {
                    if (ichoice == 0)
                    { t2 = t2 + 1; d3 = d3 + m_profileValues[iOut][j]; }                      //Average
                    else if (ichoice == 1)
                    { t2 = 1; d3 = Math.Max(d3, m_profileValues[iOut][j]); }                  //Maximum
                    else if (ichoice == 2)
                    { t2 = 1; d3 = Math.Min(d3, m_profileValues[iOut][j]); }                  //Minimum
                    else if (ichoice == 3)
                    {  //MaximumDiurnal
                        // Splits the day by its fractional part: 12.25 falls in the first half and
                        // 12.75 in the second.
                        if (m_profileTimes[iOut][j] < (int)m_profileTimes[iOut][j] + 0.5f)
                        {
                            t2 = 1; d3 = Math.Max(d3, m_profileValues[iOut][j]);
                            bm = true;
                        }
                        else
                        {
                            t2 = 2; d4 = Math.Max(d4, m_profileValues[iOut][j]);
                        }
                    }
                    else if (ichoice == 4)
                    {  //MinimumDiurnal
                        if (m_profileTimes[iOut][j] < (int)m_profileTimes[iOut][j] + 0.5f)
                        {
                            t2 = 1; d3 = Math.Min(d3, m_profileValues[iOut][j]);
                            bm = true;
                        }
                        else
                        {
                            t2 = 2; d4 = Math.Min(d4, m_profileValues[iOut][j]);
                        }
                    }
                }
            }

            // Flushes the last day, which has no following sample to close it. It is added only if
            // it had at least one valid sample.
            if (t2 > 0)
            {
                t1 = t1 + 1;
                if (ichoice > 2)
                {
                    if (bm && t2 == 2) d3 += d4;
                    else if (!bm) d3 = d4;
                }
                d1 = (double)d3 / t2;
                d0 = t0 + 0.5f;
                tsd.Data.Add(new EVRALIX.DataPoint(d0, d1, d2));
            }

            tsd.Name = t;
            m_cellSeries.Add(tsd);

            // Each of option entries 1 to 3 may add one series. A value above 1 adds a moving
            // average built from the daily series and named by that value. A value from 0 to 1
            // adds a copy of the daily series with Scale set to it. Zero, negative or unparsable
            // values add nothing.
            for (int j = 1; j < 4; j++)
            {
                tsd1 = new EVRALIX.EFDC.TimeSeriesData();

                float fScaleMoving = EVRALIX.Utilities.ParseFlt(EVRALIX.EE_General.GenOpts.Def[j], 0.0f, "");
                if (fScaleMoving > 0)
                {
                    if (fScaleMoving > 1)
                    {
                        // The second window argument is 24 times the option, so 7 gives 168. -999
                        // is passed in the same role as the skipped sample value above.
                        EVRALIX.TS_General.Moving_AvgDate(tsd, 24.0, 24.0f * fScaleMoving, -999.0f, out dvt);

                        tsd1.Name = fScaleMoving.ToString();
                        for (int i = 0; i < dvt.Count; i++)
                        {
                            tsd1.AddPoint(dvt[i].X, dvt[i].Y);
                        }
                        m_cellSeries.Add(tsd1);
                    }
                    else
                    {
                        tsd1.Scale = (fScaleMoving);
                        for (int i = 0; i < tsd.Data.Count; i++)
                        {
                            tsd1.AddPoint(tsd.Data[i].X, tsd.Data[i].Y);
                        }
                        m_cellSeries.Add(tsd1);
                    }

                }
            }

            m_diag.Text = "";

            // m_cellSeries is complete before the plot call; the daily series is always its first
            // entry.
            ShowPlot(8);
        }

        /// <summary>
        /// Loads a Depth/Z text file rather than anything Manning-specific. After leading comment
        /// lines comes a line whose first space-separated token is the cell count, then a skipped
        /// line, then a record count, then start and end times, then one line per record. Failed
        /// numeric parses leave 0.
        /// </summary>
        private void btnLoadManning_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog loadDepthZFile = new System.Windows.Forms.OpenFileDialog();
                loadDepthZFile.InitialDirectory = System.IO.Path.Combine(EVRALIX.FolderSettings.ModelFolder, "Habitat");
                loadDepthZFile.Title = "Open Depth/Z Data";
                loadDepthZFile.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                loadDepthZFile.FilterIndex = 1;

                if (loadDepthZFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    txtDepthZFile.Text = loadDepthZFile.FileName;
                    try
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(loadDepthZFile.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                        {
                            try
                            {
                                string s = "";

                                EVRALIX.EFDC.InputUtilities.SkipLineComments(sr);

                                // Splits on single spaces, so a line with a leading space yields
                                // an empty first token and m_nCells parses as 0.
                                string[] sstrs = Regex.Split(sr.ReadLine(), " ");
                                int.TryParse(sstrs[0], out m_nCells);
                                int nRecords = 0;
                                sr.ReadLine();
                                EVRALIX.EFDC.InputUtilities.ReadDataLine(sr, out sstrs, out s);
                                int.TryParse(sstrs[0], out nRecords);
                                m_nSteps = nRecords;

                                double s0;
                                double s1 = 0.0;

                                EVRALIX.EFDC.InputUtilities.ReadDataLine(sr, out sstrs, out s);
                                double.TryParse(sstrs[0], out s0);
                                double.TryParse(sstrs[1], out s1);

                                m_mapStartTime = s0;
                                m_mapEndTime = s1;

                                // All five per-step arrays are resized to the record count before
                                // the record lines fill them.
                                EVRALIX.ArrayResize.Resize1D<double>(ref m_resultTimes, nRecords);
                                EVRALIX.ArrayResize.Resize1D<double>(ref m_stepHabitatMean, nRecords);
                                EVRALIX.ArrayResize.Resize1D<double>(ref c1RYqcC7kr, nRecords);
                                EVRALIX.ArrayResize.Resize1D<double>(ref m_stepArea, nRecords);
                                EVRALIX.ArrayResize.Resize1D<double>(ref m_stepVolume, nRecords);

                                m_nSteps = nRecords;

                                for (int dm = 0; dm < nRecords; dm++)
                                {
                                    // Splits on runs of whitespace. Fields 1 to 5 fill time,
                                    // habitat mean, c1RYqcC7kr, volume and then area; field 0 is
                                    // not read. A line with fewer than six fields throws and stops
                                    // the load in the inner handler.
                                    sstrs = Regex.Split(sr.ReadLine(), "\\s+");
                                    double.TryParse(sstrs[1], out m_resultTimes[dm]);
                                    double.TryParse(sstrs[2], out m_stepHabitatMean[dm]);
                                    double.TryParse(sstrs[3], out c1RYqcC7kr[dm]);
                                    double.TryParse(sstrs[4], out m_stepVolume[dm]);
                                    double.TryParse(sstrs[5], out m_stepArea[dm]);
                                }

                                // The end time from the header is replaced by the last record's
                                // time. With zero records this indexing throws and the inner
                                // handler shows the message.
                                m_mapEndTime = m_resultTimes[nRecords - 1];
                                MessageBox.Show(string.Format("Z Array loaded... {0} points.", m_nSteps));

                                EVRALIX.FolderSettings.SetWorkingFolder((System.IO.Path.GetDirectoryName(loadDepthZFile.FileName)));
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        EVRALIX.CommonLib.ShowReadWriteFileError(loadDepthZFile.FileName, ex, true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Treats the typed text as a day count after the model's base date and shows the matching
        /// date. Non-numeric text gives 0, which shows the base date itself.
        /// </summary>
        void StartDay_TextChanged(object sender, System.EventArgs e)
        {
            double cnt = 0;
            double.TryParse(txtCritHabStart.Text, out cnt);
            txtCritHabStartDate.Text = m_model.Timing.DateBase.AddDays(cnt).ToString(EVRALIX.StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Same conversion as the start box, writing the end date for the critical-habitat period.
        /// </summary>
        void EndTArea_TextChanged(object sender, System.EventArgs e)
        {
            double cnt = 0;
            double.TryParse(txtCritHabEnd.Text, out cnt);
            txtCritHabEndDate.Text = m_model.Timing.DateBase.AddDays(cnt).ToString(EVRALIX.StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Same conversion, applied to the map start day.
        /// </summary>
        void StationValue_TextChanged(object sender, System.EventArgs e)
        {
            double cnt = 0;
            double.TryParse(txtMapStart.Text, out cnt);
            txtMapDate.Text = m_model.Timing.DateBase.AddDays(cnt).ToString(EVRALIX.StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Same conversion, applied to the map end day.
        /// </summary>
        void StationEndTime_TextChanged(object sender, System.EventArgs e)
        {
            double cnt = 0;
            double.TryParse(txtMapEnd.Text, out cnt);
            txtMapDate.Text = m_model.Timing.DateBase.AddDays(cnt).ToString(EVRALIX.StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Builds a configuration from the current model and asks it to generate the HS images.
        /// </summary>
        private void btnGenHSImages_Click(object sender, System.EventArgs e)
        {
            EE_Config EECfg = new EE_Config(m_model);
            EECfg.GenerateHSImages();
        }

        private void btnMapAdj_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The title-bar help button and F1 (handled below) both open the same help.
        /// </summary>
        private void frmHabitat_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmHabitat_HelpRequested(object sender, HelpEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the request handled stops it from passing on to parent controls.
            e.Handled = true;
        }
    }
}
