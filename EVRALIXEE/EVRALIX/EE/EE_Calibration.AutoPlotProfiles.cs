/*
 * Generates calibration plots and accuracy reports in batch for three comparison kinds: time
 * series on calibration track stations (CR), transect profiles for those stations (CRP) and
 * vertical profiles (VP). Each generator returns early when no station is marked used. Otherwise
 * it prepares a plotting form and a fresh static chart list in TS_General, then calls
 * CalibrationLoadModel once for all used stations. It then walks those stations in order, plotting
 * each one, applying a layout file when layouts are enabled and exporting files as isGen asks. An
 * optional last step writes a CSV or HTML statistics table, and m_diag.Done ends the run.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{

    public partial class EE_Calibration
    {
        /// <summary>
        /// Flag arrays are read by position: isGen[0] exports a graphic to FilePath[0], isGen[1]
        /// exports a .dpf file to FilePath[1], isGen[2] becomes calibration.isLoadExisting, and
        /// isGen[3] writes the accuracy report to FilePath[2]. Any of these arrays shorter than
        /// four entries (three for FilePath) throws when that index is read.
        /// </summary>
        public static void GenAutoPlot_CR(Form parent, Model m_model, bool[] isGen, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag, bool showType = false)
        {
            // With no used track station there is nothing to plot, so the method leaves before any
            // form, chart or diagnostic text is created, and m_diag.Done is not called.
            bool v2 = m_model.CalTrack.Where((Station s) => s.IsUsed).ToList().Count < 1;
            if (v2)
            {
                return;
            }
            // One form and its single EFDC_Chart are reused for every station, so each export
            // captures whatever the last PlottingStationCR call drew into it.
            frmPlotCalibTS calCRMap = new frmPlotCalibTS(parent, m_model, m_model.Manager, null);
            calCRMap.LayoutFile = "EE_Calibration_TS.json";
            calCRMap.Calitype = ComparisonType.CR;
            calCRMap.LayoutFilter = "LayoutCalTransect";
            EFDCChart eFDC_Chart = calCRMap.EFDC_Chart;
            // Gives the chart the model's time origin, so the day values on the X axis can be
            // turned into calendar dates.
            eFDC_Chart.DateBase = m_model.Timing.DateBase;
            ChartAxis chartAxis = eFDC_Chart.PrimaryXAxis();
            ChartAxis chartAxis2 = eFDC_Chart.PrimaryYAxis();
            chartAxis.Visible = true;
            chartAxis2.Visible = true;
            // Both unit slots on the X axis are days, matching the "Time (Days)" title set next.
            chartAxis.Units = new Units[2]
            {
                new UnitTimeDay(),
                new UnitTimeDay()
            };
            chartAxis.Title.Text = "Time (Days)";
            m_diag.Text = "Generating calibration plots ...";
            ColorChart colorChart = new ColorChart(false);
            string fTitle = "";
            string fName = "";
            Calibration calibration = m_model.Calibration;
            calibration.isShowtype = showType;
            // A new Cruise replaces any earlier one on the shared Calibration object; station
            // positions are read from CalTrackStationFile only when that file exists, otherwise
            // the Cruise stays as constructed.
            calibration.Cruise = new Cruise(m_model);
            calibration.isLoadExisting = isGen[2];
            bool flag = File.Exists(m_model.CalTrackStationFile);
            if (flag)
            {
                calibration.Cruise.GetStation(m_model.CalTrackStationFile);
            }
            // The static list gets one chart per CalTrack entry, used or not. The loop below
            // indexes it by the position j in the used list, which is never larger than
            // CalTrack.Count, so that index stays in range.
            TS_General.CalCR = new List<EFDCChart>();
            int num = m_model.CalTrack.Count - 1;
            for (int i = 0; i <= num; i++)
            {
                EFDCChart eFDCChart = new EFDCChart();
                eFDCChart.UpdateSize = false;
                bool flag2 = parent is frmMain;
                if (flag2)
                {
                    eFDCChart.PrePaint += (parent as frmMain).DrawWaterMark;
                }
                eFDCChart.ShowBox = false;
                // With AutoPrecision turned off, the day/month/year format set here is kept for
                // the bottom axis labels.
                eFDCChart.BottomAxis.Format = "{0:d/M/yyyy}";
                eFDCChart.BottomAxis.AutoPrecision = false;
                TS_General.CalCR.Add(eFDCChart);
            }
            foreach (Station item in m_model.CalTrack)
            {
                // When isReload is true, both load flags on every track station are set to false
                // before CalibrationLoadModel runs; when it is false, IsModelLoaded keeps its
                // value.
                item.IsModelLoaded = (isReload ? false : item.IsModelLoaded);
                item.IsDataLoaded = (isReload ? false : item.IsModelLoaded);
            }
            eFDC_Chart.Comments.Clear();
            List<Station> used = m_model.CalTrack.Where((Station s) => s.IsUsed).ToList();
            calibration.CalibrationLoadModel(m_model, used, m_diag, ComparisonType.CR, m_model.Calibration.TBegin, m_model.Calibration.TEnd, isLine: true);
            // The escape flag is cleared before the loop so an earlier cancel does not stop this
            // run at once. A cancel breaks out of the station loop, but the report step and
            // m_diag.Done still run.
            Utilities.isEscape = false;
            int num2 = used.Count - 1;
            for (int j = 0; j <= num2; j++)
            {
                bool v3 = Utilities.AskToESC("program");
                if (v3 || Utilities.isEscape)
                {
                    break;
                }
                bool isUsed = used[j].IsUsed;
                if (isUsed)
                {
                    // Output files are numbered from the position in the used list plus one, so
                    // the first used station gives "Time_Series1".
                    int groupID = j;
                    Station stnData = used[groupID];
                    bool v4 = stnData == null;
                    if (v4)
                    {
                        return;
                    }
                    m_diag.Prefix = $"Submodel: {stnData.Name}";
                    m_diag.Prefix = "";
                    eFDC_Chart.Parent = calCRMap;
                    eFDC_Chart.Selection = calibration.Cruise;
                    // fTitle is passed by reference, so the file name used by the exports below
                    // comes from PlottingStationCR for this station.
                    PlottingStationCR(m_model, stnData, eFDC_Chart, j, ref fTitle, m_diag);
                    bool v5 = stnData.Result != null;
                    if (v5)
                    {
                        // Only when the station has results are the picture comments removed, the
                        // chart repainted and the comments rebuilt, in that order.
                        calCRMap.RemovePicComments();
                        eFDC_Chart.Invalidate();
                        calCRMap.InitPicComments();
                    }
                    fName = "Time_Series" + (groupID + 1).ToString();
                    string item2 = "";
                    bool isUseLayout = calibration.isUseLayout;
                    if (isUseLayout)
                    {
                        // The default layout is EE_Calibration_TS.json in the Calibration\Settings
                        // folder under WorkPath. Slot 7 of calibration.LayoutFile replaces it only
                        // when that path exists on disk; with layouts disabled, item2 stays empty.
                        item2 = Path.Combine(EVRALIX.EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Settings"), "EE_Calibration_TS.json");
                        string item3 = calibration.LayoutFile[7];
                        item2 = (File.Exists(item3) ? item3 : item2);
                    }
                    // Axes are updated before the layout is applied, and series axes are updated
                    // after it.
                    calCRMap.UpdateAxis(true);
                    UpdateLayoutTS(calCRMap, m_model, eFDC_Chart, TS_General.CalCR, item2, fName, j, m_diag);
                    calCRMap.UpdateSeriesAxis();
                    bool flag3 = isGen[0];
                    if (flag3)
                    {
                        calCRMap.ExportGraphic(Path.Combine(FilePath[0], fTitle), false);
                        m_diag.Text = $"Created {fTitle} ...";
                    }
                    bool flag4 = isGen[1];
                    if (flag4)
                    {
                        // The .dpf name keeps the base name of the graphic file and swaps its
                        // extension, so "Station_A.png" becomes "Station_A.dpf"; fTitle itself now
                        // holds that new name.
                        fTitle = Path.GetFileNameWithoutExtension(fTitle) + ".dpf";
                        calCRMap.ExportToFile(Path.Combine(FilePath[1], fTitle));
                        m_diag.Text = $"Created {fTitle} ...";
                    }
                }
            }
            bool flag5 = isGen[3];
            if (flag5)
            {
                FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Report");
                // FileOpt 1 selects a CSV table; any other value selects HTML.
                string item4 = (FileOpt == 1) ? "_Table.csv" : "_Table.htm";
                fTitle = "Report_TS_Calibration_Accuracy" + item4;
                m_model.isCalViewMenu = false;
                // Statistics are computed over the same used list and TBegin–TEnd window as the
                // plots before the report form exports them.
                calibration.CalibrationStatistics_TS(m_model, m_diag, used, ComparisonType.CR, false, 0, m_model.Calibration.TBegin, m_model.Calibration.TEnd);
                frmReportsOpts frmReportsOpts = new frmReportsOpts(m_model, used, ComparisonType.CR, Errors);
                frmReportsOpts.ExportToFile(Path.Combine(FilePath[2], fTitle), FileOpt);
                m_diag.Text = $"Created {fTitle} ...";
            }
            m_diag.Done();
        }

        /// <summary>
        /// Follows the same flow as GenAutoPlot_CR for transect profiles. It uses a two-row,
        /// one-column multi-chart and Cruise(m_model, 2), and it writes only graphics per station,
        /// with no .dpf export.
        /// </summary>
        public static void GenAutoPlot_CRProfile(Form parent, Model m_model, bool[] isGen, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag, bool showType = false)
        {
            bool v2 = m_model.CalTrack.Where((Station s) => s.IsUsed).ToList().Count < 1;
            if (v2)
            {
                return;
            }
            frmPlotCalibVP calPro = new frmPlotCalibVP(parent, m_model);
            calPro.LayoutFile = "EE_Calibration_TS.json";
            calPro.Calitype = ComparisonType.CRP;
            calPro.LayoutFilter = "LayoutCalTransect";
            MultiChart mTChart = calPro.MTChart;
            // Each page of the profile form shows two charts stacked vertically.
            mTChart.nRows = 2;
            mTChart.nCols = 1;
            m_diag.Text = "Generating calibration plots ...";
            ColorChart colorChart = new ColorChart(false);
            string fTitle2 = "";
            string fName = "";
            Calibration calibration = m_model.Calibration;
            calibration.isShowtype = showType;
            calibration.isLoadExisting = isGen[2];
            calibration.Cruise = new Cruise(m_model, 2);
            bool flag = File.Exists(m_model.CalTrackStationFile);
            if (flag)
            {
                calibration.Cruise.GetStation(m_model.CalTrackStationFile);
            }
            TS_General.CalCRP = new List<MultiChart>();
            int num = m_model.CalTrack.Count - 1;
            for (int i = 0; i <= num; i++)
            {
                MultiChart multiChart = new MultiChart();
                multiChart.UpdateSize = false;
                bool flag2 = parent is frmMain;
                if (flag2)
                {
                    multiChart.PrePaint += (parent as frmMain).DrawWaterMark;
                }
                multiChart.ShowBox = false;
                // This format string ends with a space, unlike the one used for time series
                // charts.
                multiChart.BottomAxis.Format = "{0:d/M/yyyy} ";
                multiChart.BottomAxis.AutoPrecision = false;
                TS_General.CalCRP.Add(multiChart);
            }
            foreach (Station item in m_model.CalTrack)
            {
                item.IsModelLoaded = (isReload ? false : item.IsModelLoaded);
                item.IsDataLoaded = (isReload ? false : item.IsModelLoaded);
            }
            List<Station> list = m_model.CalTrack.Where((Station s) => s.IsUsed).ToList();
            calibration.CalibrationLoadModel(m_model, list, m_diag, ComparisonType.CRP, m_model.Calibration.TBegin, m_model.Calibration.TEnd, isLine: false);
            Utilities.isEscape = false;
            int num2 = list.Count - 1;
            for (int j = 0; j <= num2; j++)
            {
                bool v3 = Utilities.AskToESC("program");
                if (v3 || Utilities.isEscape)
                {
                    break;
                }
                bool isUsed = list[j].IsUsed;
                if (isUsed)
                {
                    int groupID = j;
                    Station stnData = list[groupID];
                    bool v4 = stnData == null;
                    if (v4)
                    {
                        return;
                    }
                    // Plotting gets the form and the Cruise built above, and it sets fTitle2 by
                    // reference for the graphic export.
                    PlottingStationCRP(m_model, stnData, mTChart, calPro, calibration.Cruise, j, ref fTitle2, m_diag);
                    fName = "Profile" + (groupID + 1).ToString();
                    bool isUseLayout = calibration.isUseLayout;
                    if (isUseLayout)
                    {
                        string item2 = Path.Combine(EVRALIX.EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Settings"), "EE_Calibration_TS.json");
                        // Transect layouts use slot 5 of calibration.LayoutFile, with the same
                        // rule: the per-slot file wins only if it exists, otherwise the Settings
                        // default is used.
                        string item3 = calibration.LayoutFile[5];
                        item2 = (File.Exists(item3) ? item3 : item2);
                        UpdateLayout(m_model, mTChart, TS_General.CalCRP, item2, fName, j, calPro, parent, m_diag);
                    }
                    else
                    {
                        // Without a layout file, the form is handed the static chart list
                        // directly.
                        calPro.CalVP = TS_General.CalCRP;
                    }
                    bool flag3 = isGen[0];
                    if (flag3)
                    {
                        calPro.ExportGraphic(Path.Combine(FilePath[0], fTitle2), false);
                        m_diag.Text = $"Created {fTitle2} ...";
                    }
                }
            }
            bool flag4 = isGen[3];
            if (flag4)
            {
                FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Report");
                string item4 = (FileOpt == 1) ? "_Table.csv" : "_Table.htm";
                fTitle2 = "Report_Transect_Calibration_Accuracy" + item4;
                m_model.isCalViewMenu = false;
                // Transect statistics use CalibrationCruiseStatistics with the Cruise, not the
                // TBegin–TEnd window used by the time series report.
                calibration.CalibrationCruiseStatistics(m_model, m_diag, list, calibration.Cruise, ComparisonType.CRP);
                frmReportsOpts frmReportsOpts = new frmReportsOpts(m_model, list, ComparisonType.CRP, Errors);
                frmReportsOpts.ExportToFile(Path.Combine(FilePath[2], fTitle2), FileOpt);
                m_diag.Text = $"Created {fTitle2} ...";
            }
            m_diag.Done();
        }

        /// <summary>
        /// Generates vertical profile output for the used CalVP stations. Unlike the two track
        /// generators, it creates one chart per used station and can split each station's charts
        /// across several exported pages.
        /// </summary>
        public static void GenAutoPlot_VP(Form parent, Model m_model, bool[] isGen, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag, bool showType = false)
        {
            List<Station> list = m_model.CalVP.Where((Station s) => s.IsUsed).ToList();
            bool flag = list.Count < 1;
            if (flag)
            {
                return;
            }
            frmPlotCalibVP calVP = new frmPlotCalibVP(parent, m_model);
            calVP.LayoutFile = "EE_Calibration_TS.json";
            calVP.Calitype = ComparisonType.VP;
            calVP.LayoutFilter = "LayoutCalVP";
            MultiChart mTChart = calVP.MTChart;
            m_diag.Text = "Generating calibration plots ...";
            ColorChart colorChart = new ColorChart(false);
            string fTitle = "";
            string fName = "";
            Calibration calibration = m_model.Calibration;
            calibration.isShowtype = showType;
            calibration.isLoadExisting = isGen[2];
            TS_General.CalVP = new List<MultiChart>();
            int num = list.Count - 1;
            for (int i = 0; i <= num; i++)
            {
                MultiChart multiChart = new MultiChart();
                multiChart.UpdateSize = false;
                bool flag2 = parent is frmMain;
                if (flag2)
                {
                    multiChart.PrePaint += (parent as frmMain).DrawWaterMark;
                }
                multiChart.ShowBox = false;

                // Automatic scaling is switched off on both axes of every profile chart.
                multiChart.BottomAxis.AutoScale = false;
                multiChart.LeftAxis.AutoScale = false;

                TS_General.CalVP.Add(multiChart);
            }

            foreach (Station item in m_model.CalVP)
            {
                item.IsModelLoaded = (isReload ? false : item.IsModelLoaded);
                item.IsDataLoaded = (isReload ? false : item.IsModelLoaded);
            }

            Utilities.isEscape = false;
            // The filter here is the same one that built list, so the stations loaded match the
            // ones plotted below.
            calibration.CalibrationLoadModel(m_model, m_model.CalVP.Where((Station s) => s.IsUsed).ToList(), m_diag, ComparisonType.VP, m_model.Calibration.TBegin, m_model.Calibration.TEnd, isLine: false);
            int num2 = list.Count - 1;
            for (int j = 0; j <= num2; j++)
            {
                bool v = Utilities.AskToESC("program");
                if (v || Utilities.isEscape)
                {
                    break;
                }
                bool isUsed = list[j].IsUsed;
                if (isUsed)
                {
                    int groupID = j;
                    Station stnData = list[groupID];
                    bool flag3 = stnData == null;
                    if (flag3)
                    {
                        return;
                    }
                    PlottingStationVP(m_model, stnData, mTChart, calVP, j, ref fTitle, m_diag);
                    // The file name is numbered from the form's GroupIdx, read after plotting,
                    // rather than from the loop index j.
                    fName = "Plot3d " + (calVP.GroupIdx + 1).ToString();
                    bool isUseLayout = calibration.isUseLayout;
                    if (isUseLayout)
                    {
                        string item = Path.Combine(EVRALIX.EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Settings"), "EE_Calibration_TS.json");
                        // Vertical profile layouts use slot 2 of calibration.LayoutFile, falling
                        // back to the Settings default when that file does not exist.
                        string item2 = calibration.LayoutFile[2];
                        item = (File.Exists(item2) ? item2 : item);
                        UpdateLayout(m_model, mTChart, TS_General.CalVP, item, fName, calVP.GroupIdx, calVP, parent, m_diag);
                    }
                    else
                    {
                        calVP.CalVP = TS_General.CalVP;
                    }
                    bool flag4 = mTChart.ListCharts != null;
                    if (flag4)
                    {
                        // Page count is the ceiling of charts per page. For example, 7 charts on a
                        // 2×2 grid give remainder 3 and quotient 1, so 2 pages, starting at
                        // ChartIdx 0 and 4.
                        int num3 = mTChart.ListCharts.Count % (mTChart.nRows * mTChart.nCols);
                        int num4 = mTChart.ListCharts.Count / (mTChart.nRows * mTChart.nCols);
                        int num5 = (num3 == 0) ? num4 : (num4 + 1);
                        int num6 = num5 - 1;
                        for (int k = 0; k <= num6; k++)
                        {
                            // Setting ChartIdx to the first chart of page k and repainting makes
                            // the next export capture that page only.
                            calVP.MTChart.ChartIdx = k * (mTChart.nRows * mTChart.nCols);
                            calVP.MTChart.Invalidate();
                            // Each page adds a 1-based suffix before the extension, so "VP.png"
                            // becomes "VP_1.png", "VP_2.png" and so on.
                            string item3 = Path.GetFileNameWithoutExtension(fTitle) + "_" + (k + 1) + Path.GetExtension(fTitle);
                            bool flag5 = isGen[0];
                            if (flag5)
                            {
                                calVP.ExportGraphic(Path.Combine(FilePath[0], item3), false);
                                m_diag.Text = $"Created {item3} ...";
                            }
                            bool flag6 = isGen[1];
                            if (flag6)
                            {
                                // The 3dCharts folder under WorkPath is checked before each .dpf
                                // write; the file itself goes to FilePath[1].
                                FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\3dCharts");
                                item3 = Path.GetFileNameWithoutExtension(item3) + ".dpf";
                                calVP.ExportToFile(Path.Combine(FilePath[1], item3));
                                m_diag.Text = $"Created {item3} ...";
                            }
                        }
                    }
                }
            }
            bool flag7 = isGen[3];
            if (flag7)
            {
                FolderEE.CheckFolder(m_model.WorkPath, "Calibration\\Report");
                string item4 = (FileOpt == 1) ? "_Table.csv" : "_Table.htm";
                fTitle = "Report_Prediction_Calibration" + item4;
                m_model.isCalViewMenu = false;
                // VP statistics take only the station list, and the report is named
                // Report_Prediction_Calibration with the chosen table extension.
                calibration.CalibrationStatistics_VP(m_model, m_diag, list, ComparisonType.VP);
                frmReportsOpts frmReportsOpts = new frmReportsOpts(m_model, list, ComparisonType.VP, Errors);
                frmReportsOpts.ExportToFile(Path.Combine(FilePath[2], fTitle), FileOpt);
                m_diag.Text = $"Created {fTitle} ...";
            }
            m_diag.Done();
            return;
        }
    }
}
