/*
 * Builds calibration chart layouts and batch-generates time series and cross profile comparison
 * plots for calibration stations. Both generators group stations by their positive plot number and
 * create one chart per distinct number in a TS_General list. They reset the loaded flags when
 * reloading, load model results once through the model's Calibration object, and then draw, lay
 * out and optionally export each group in turn. UpdateLayout prepares one MultiChart from a list
 * of layouts, copying series templates from the main MultiChart and reading settings from an INI
 * section, then applies it to the main chart and resizes the form. The isGen flags choose which
 * exports run and the path arrays choose their folders; an escape prompt or flag is checked before
 * each plot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
	public partial class EE_Calibration
	{
        #region General calibration tab

        public static void UpdateLayout(EFDC.Model m_model, MultiChart Mcharts, List<MultiChart> CalLayMT, string Calfilter, string Section, int Idx, frmPlotCalibVP form
            , Form parent
            , EFDC.IODiagnostic diag)
        {
            // Returns without changes unless Idx addresses an existing layout, so valid indexes
            // run from 0 to Count - 1.
            if (CalLayMT.Count < 1 || Idx >= CalLayMT.Count) return;
            MultiChart cmtc = CalLayMT[Idx];
            // First-use setup: a layout with no chart, or whose first chart has no series, gets
            // one new chart holding copies of the series of Mcharts' first chart before settings
            // are exchanged with Mcharts.
            if (!cmtc.IsInit)
            {
                if (cmtc.ListCharts == null || cmtc.ListCharts.Count < 1 || cmtc.ListCharts[0].Series.Count < 1)
                {
                    cmtc.ListCharts = new List<EFDCChart>();
                    EFDCChart c = new EFDCChart();
                    c.Series.Clear();
                    if (Mcharts.ListCharts != null && Mcharts.ListCharts.Count > 0)
                    {
                        // Each source series is copied into a new EFDCSeries through
                        // Set_Properties, so the layout does not share series objects with
                        // Mcharts.
                        foreach (EFDCSeries s in Mcharts.ListCharts[0].Series)
                        { var os = new EFDCSeries(); os.Set_Properties(s, true, true); c.Series.Add(os); }
                    }
                    // The watermark painter is attached only when the owner is the main window.
                    if (parent is frmMain) c.PrePaint += (parent as frmMain).DrawWaterMark;
                    cmtc.ListCharts.Add(c);
                }
                if (cmtc.ListCharts.Count > 0 && cmtc.ListCharts.Count > 0)
                {
                    cmtc.SetSetting(Mcharts, 1, true);
                }
                cmtc.IsInit = true;
            }
            // Settings are read from file only until a read succeeds; if neither section
            // qualifies, IsSettingLoaded stays false and the file is read again on the next call.
            if (!CalLayMT[Idx].IsSettingLoaded)
            {
                if (CalLayMT[Idx].ListCharts == null || CalLayMT[Idx].ListCharts.Count < 1)
                {
                    CalLayMT[Idx].ListCharts = new List<EFDCChart>();
                    EFDCChart c = new EFDCChart();
                    c.Series.Clear();
                    if (parent is frmMain) c.PrePaint += (parent as frmMain).DrawWaterMark;
                    CalLayMT[Idx].ListCharts.Add(c);
                    foreach (EFDCChart Lc in CalLayMT[Idx].ListCharts)
                    {
                        // The chart created just above has no series, so it receives one copy of
                        // each series of Mcharts' first chart.
                        if (Lc.Series.Count < Mcharts.ListCharts[0].Series.Count)
                        {
                            foreach (EFDCSeries s in Mcharts.ListCharts[0].Series)
                            { var os = new EFDCSeries(); os.Set_Properties(s, true, true); Lc.Series.Add(os); }
                        }
                    }
                }
                // The layout file is the Calfilter name inside the Output folder returned by
                // CheckFolder for the model work path.
                string layout = Path.Combine(EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output"), Calfilter);

                IniFile iFile = new IniFile(layout);
                // The requested section is used if it has any entry; otherwise the shared
                // Cal_Layout section is used only with more than 10 entries, so a Cal_Layout of 5
                // entries loads nothing.
                if (iFile.ReadSection(Section).Count > 0)
                {
                    diag.Text = "load layout from " + Section;
                    CalLayMT[Idx].ReadIniFile(iFile, Section, false, true);
                    CalLayMT[Idx].IsSettingLoaded = true;
                }
                else
                {
                    // Reassigning the parameter affects only this call.
                    Section = "Cal_Layout";
                    if (iFile.ReadSection(Section).Count > 10)
                    {
                        CalLayMT[Idx].ReadIniFile(iFile, Section, false, true);
                        CalLayMT[Idx].IsSettingLoaded = true;
                    }
                }
            }

            if (Mcharts.ListCharts != null)
            {
                // Mcharts takes its settings from the chosen layout for all of its charts, and the
                // first chart's main title is then hidden.
                Mcharts.SetSetting(CalLayMT[Idx], Mcharts.ListCharts.Count, true);
                if (Mcharts.ListCharts.Count > 0)  Mcharts.ListCharts[0].MainTitle.Visible = false;
            }
            // The form is sized only when not maximized: width is chart width plus 16, height is
            // chart height plus 120 when top-level or plus 69 when hosted, so 700 by 500 gives 716
            // by 620 or 716 by 569.
            if (form.WindowState != FormWindowState.Maximized)
            {
                if (form.Parent == null)
                { form.Size = new System.Drawing.Size(Mcharts.cWidth + 16, Mcharts.cHeight + 10 + 110); }
                else
                { form.Size = new System.Drawing.Size(Mcharts.cWidth + 16, Mcharts.cHeight + 10 + 59); }
                form.UpdateTicks();
            }
            // The form keeps the whole layout list, then repaints its chart.
            form.CalVP = CalLayMT;
            form.MTChart.Invalidate();
        }
        #endregion
        #region Time series plot generation

        public static void GenAutoPlot_TS(
            Form parent
            , EFDC.Model m_model, bool[] isGen, string[] FilePaths, bool[] Errors, bool isReload, int FileOpt
            , EFDC.IODiagnostic m_diag
            , bool showType = false)
        {
            // Distinct positive plot numbers in first-appearance order: PlotNum values 3, 0, 1, 3
            // give [3, 1] and nPlots 2. Uncalibrated stations count here, so a number may have no
            // calibrated stations later.
            var plots = m_model.CalTS
                .Where(p => p.PlotNum > 0)
                .Select(p => p.PlotNum)
                .Distinct()
                .ToList();
            var nPlots = plots.Count;
            if (nPlots < 1) return;

			frmPlotCalibTS frm = new frmPlotCalibTS(parent, m_model, m_model.Manager);
            frm.LayoutFile = "Calibration";
            frm.Calitype = EFDC.ComparisonType.TS;
            frm.LayoutFilter = "Cal_TimeSeries";
            EFDCChart ch = frm.EFDC_Chart;

            ch.DateBase = m_model.Timing.DateBase;
            ChartAxis axi = ch.PrimaryXAxis();
            ChartAxis ayi = ch.PrimaryYAxis();

            axi.Visible = true;
            ayi.Visible = true;
            // Both entries of the X axis unit array are day units, and the axis is titled Year.
            axi.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            axi.Title.Text = "Year";

            m_diag.Text = "Time series calibration...";

            ColorChart Cchart = new ColorChart(false);
            EFDC.Calibration cal = m_model.Calibration;
            cal.isShowtype = showType;
            // isGen[2] decides whether existing export files are reused instead of regenerated.
            cal.isLoadExisting = isGen[2];

            // The list is replaced with one chart per plot, so its index matches the plot index i
            // passed to UpdateLayoutTS.
            TS_General.CalTS = new List<EFDCChart>();
            Utilities.isEscape = false;
            for (int i = 0; i < nPlots; i++)
            {
                EFDCChart ech = new EFDCChart();
                if (parent is frmMain) ech.PrePaint += (parent as frmMain).DrawWaterMark;
                ech.ShowBox = false;
                ech.UpdateSize = false;
                TS_General.CalTS.Add(ech);
            }
            foreach (EFDC.Station p in m_model.CalTS)
            {
                // A reload clears both flags; otherwise IsModelLoaded is kept and IsDataLoaded
                // takes the already updated IsModelLoaded value.
                p.IsModelLoaded = !isReload && p.IsModelLoaded;
                p.IsDataLoaded = !isReload && p.IsModelLoaded;
            }
            var cTS = m_model.CalTS.Where(p => p.isCalibrated).ToList();
            // Model results for all calibrated stations are loaded once, between TBegin and TEnd,
            // before any plotting.
            cal.CalibrationLoadModel(m_model, cTS, m_diag, EFDC.ComparisonType.TS, m_model.Calibration.TBegin, m_model.Calibration.TEnd, false);

            PlotTimeSeriesGroups(cal, m_model, plots, cTS, isGen, FilePaths, Errors, FileOpt, frm, ch, m_diag, 0, nPlots);
            m_diag.Done();
        }

        /// <summary>
        /// Plots the station groups from index i up to nPlots, exporting graphics and data per time
        /// window, then writes calibration statistics if requested.
        /// </summary>
        private static void PlotTimeSeriesGroups(EFDC.Calibration cal, EFDC.Model m_model, List<int> plots, List<EFDC.Station> cTS, bool[] isGen, string[] FilePaths, bool[] Errors, int FileOpt
	        , frmPlotCalibTS frm
	        , EFDCChart ch, EFDC.IODiagnostic m_diag, int i, int nPlots)
        {
	        string name, name2;

	        List<EFDC.Station> sL = new List<EFDC.Station>();
	        for (; i < nPlots; i++)
	        {
		        // Stopping breaks out of the plot loop only; the statistics export below still
		        // runs.
		        if (Utilities.AskToESC("Do you want to stop this operation?") || Utilities.isEscape) break;

		        var plotNum = plots[i];
		        // The plot number becomes zero-based and is raised by one again wherever it is
		        // compared or named; plot 4 becomes 3 and later yields TS_4.Cal.
		        plotNum = plotNum > 0 ? plotNum - 1 : 0;

		        // Both branches select every calibrated station of this plot group.
		        if (cTS.Where(p => p.PlotNum == plotNum + 1).Select(p => p.StationID).Distinct().Count() > 1)
			        sL = cTS.Where(p => p.PlotNum == plotNum + 1).ToList();
		        else
			        sL = cTS.Where(p => p.PlotNum == plotNum + 1).ToList();

		        // An empty station group is skipped, so later plots and the statistics export at
		        // the end of this method still run.
		        if (sL == null || sL.Count == 0) continue;

		        // The export name is the Output folder string directly followed by the first
		        // station's FileExport.
		        name = EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output") + sL[0].FileExport;
		        var nGrp = 0;
		        // In split mode nGrp is the window count, ceiling of span divided by Duration,
		        // taking the larger of data and result spans; it is overwritten per station, so
		        // the last station decides. Data span 10, result span 25, Duration 10 give max(1,
		        // 3) = 3.
		        if (cal.isSplit)
		        {
			        foreach (EFDC.Station Stn in sL)
			        {
				        double dt = 0f;

				        if (Stn.Data != null && Stn.Data.Data.Count > 0)
				        {
					        dt = Stn.Data.Data[Stn.Data.Data.Count - 1].X - Stn.Data.Data[0].X;
				        }
				        nGrp = (int)Math.Ceiling(dt / cal.Duration);

				        if (Stn.Result != null && Stn.Result.Data.Count > 0)
				        {
					        dt = Stn.Result.Data[Stn.Result.Data.Count - 1].X - Stn.Result.Data[0].X;
				        }
				        nGrp = Math.Max(nGrp, (int)Math.Ceiling(dt / cal.Duration));
			        }
		        }
		        else nGrp = 1;

		        // PlottingStationTS gets the one-based window Nd + 1 and writes nGrp back through
		        // out, so the loop bound can change while the loop runs.
		        for (int Nd = 0; Nd < nGrp; Nd++)
		        {
			        if (cal.isLoadExisting && File.Exists(name))
			        {
				        PlottingStationTS(m_model, sL, EFDC.ComparisonType.TS, ch, i, ref name, m_diag,
					        out nGrp, cal.isSplit, cal.Duration, Nd + 1, false);
				        // A reused group is marked as exported, but both marks on the first
				        // station are cleared again if the chart ends up with no series.
				        sL[0].IsLoadExported = true;
				        if (ch.Series.Count < 1)
				        {
					        sL[0].IsUsed = false;
					        sL[0].IsLoadExported = false;
				        }
			        }
			        else
			        {
				        PlottingStationTS(m_model, sL, EFDC.ComparisonType.TS, ch, i, ref name, m_diag, out nGrp, cal.isSplit,
					        cal.Duration, Nd + 1, false);
			        }
			        // Layout key for this plot, for example \TS_4.Cal.
			        name2 = string.Format(@"\{0}_{1}.Cal", EFDC.ComparisonType.TS, plotNum + 1);

			        string layoutf = "";
			        // With isUseLayout, the first configured layout file is used if it exists,
			        // else Output\Cal_Layout.ini; otherwise an empty path is passed.
			        if (cal.isUseLayout)
			        {
				        layoutf = Path.Combine(EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output"), @"Cal_Layout.ini");
				        string fLayout = cal.LayoutFile[0];
				        layoutf = File.Exists(fLayout) ? fLayout : layoutf;
			        }

			        // Axes are updated before the layout is applied and series axes after it.
			        frm.UpdateAxis(true, false);
			        UpdateLayoutTS(frm, m_model, ch, TS_General.CalTS, layoutf, name2, i, m_diag, false);
					frm.UpdateSeriesAxis();

			        if (isGen[0])
			        {
				        if (m_diag != null)
				        {
					        // The diagnostic prefix carries the comparison type description only
					        // when isShowtype is set.
					        m_diag.Prefix = (cal.isShowtype ? Utilities.GetDescription(EFDC.ComparisonType.TS) + " " : "");
				        }
				        if (m_diag != null)
				        {
					        m_diag.Text = m_diag.Prefix + string.Format("Export graphic {0} of {1}: {2}", i + 1, plots.Count, name);
				        }
                        frm.ExportGraphic(Path.Combine(FilePaths[0], name), false);
			        }

			        if (isGen[1])
			        {
				        // With isGen[5], each station writes its own file named from FileImage
				        // with a .Cal extension; otherwise the form writes one .dat file. Both
				        // reassign name, and the next window's existence check sees the new value.
				        if (isGen[5])
				        {
					        for (int j = 0; j < sL.Count; j++)
					        {
						        var s = sL[j];
						        name = Path.ChangeExtension(s.FileImage, "Cal");
						        m_diag.Text = m_diag.Prefix + string.Format("Export data {0} of {1}: {2}", j + 1, sL.Count, name);
						        s.ExportCalibrationTimeSeries(Path.Combine(FilePaths[1], name));
					        }
				        }
				        else
				        {
					        name = Path.GetFileNameWithoutExtension(name) + ".dat";
					        frm.ExportToFile(Path.Combine(FilePaths[1], name));
					        if (m_diag != null)
					        {
						        m_diag.Text = m_diag.Prefix + string.Format("Export plot data {0} of {1}: {2}", i + 1, plots.Count, name);
					        }
				        }
			        }
		        }
	        }

	        // Statistics cover every calibrated station, not only plotted ones; FileOpt 1 writes
	        // TS_Time_Series_Stat.TXT, any other value TS_Time_Series_Stat_Full.TXT, into
	        // FilePaths[2].
	        if (isGen[3])
	        {
		        EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output");

		        string stC = FileOpt == 1 ? "Time_Series_Stat.TXT" : "Time_Series_Stat_Full.TXT";
		        name = EFDC.ComparisonType.TS + "_" + stC;
		        // The calibration view menu flag is cleared before statistics are computed.
		        m_model.isCalViewMenu = false;
		        List<EFDC.Station> stnL = m_model.CalTS.Where(p => p.isCalibrated).ToList();
		        cal.CalibrationStatistics_TS(m_model, m_diag, stnL, EFDC.ComparisonType.TS,
			        false, 0, m_model.Calibration.TBegin, m_model.Calibration.TEnd);
		        frmReportsOpts l = new frmReportsOpts(m_model, stnL, EFDC.ComparisonType.TS, Errors);
		        l.ExportToFile(Path.Combine(FilePaths[2], name), FileOpt);
		        if (m_diag != null)
		        {
			        m_diag.Text = m_diag.Prefix + "Export statistics " + name + "...";
		        }
	        }
        }

        #endregion
        #region Cross profile plot generation

        /// <summary>
        /// Generates cross profile plots for the same plot groups, exporting only graphics.
        /// </summary>
        public static void GenAutoPlot_CP(
            Form parent
            , EFDC.Model m_model, bool[] isGen, string[] FilePath, bool[] Errors, bool isReload, int FileOpt
            , EFDC.IODiagnostic m_diag
            , bool showType = false)
        {
            // Plot numbers again come from the CalTS station list.
            var plots = m_model.CalTS
                .Where(p => p.PlotNum > 0)
                .Select(p => p.PlotNum)
                .Distinct()
                .ToList();
            var nPlots = plots.Count;
            if (nPlots < 1) return;

			frmPlotCalibTS frm = new frmPlotCalibTS(parent, m_model, m_model.Manager);
            frm.LayoutFile = @"Cal_Layout.ini";
            frm.Calitype = EFDC.ComparisonType.CP;
            frm.LayoutFilter = "Cal_Discharge";
            EFDCChart ch = frm.EFDC_Chart;

            ch.DateBase = m_model.Timing.DateBase;
            ChartAxis axi = ch.PrimaryXAxis();
            ChartAxis ayi = ch.PrimaryYAxis();

            axi.Visible = true;
            ayi.Visible = true;
            axi.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            axi.Title.Text = "Year";

            m_diag.Text = "Time series calibration...";

            ColorChart Cchart = new ColorChart(false);
            string str = "";
            List<EFDC.Station> sL = new List<EFDC.Station>();
            EFDC.Calibration cal = m_model.Calibration;
            cal.isShowtype = showType;
            cal.isLoadExisting = isGen[2];
            var name = "";

            TS_General.CalCP = new List<EFDCChart>();
            // Each new chart receives only the unit systems; the scaling and the 720 by 714 size
            // are set on the form's chart ch on every pass.
            for (int i = 0; i < nPlots; i++)
            {
                EFDCChart ech = new EFDCChart();
                if (parent is frmMain) ech.PrePaint += (parent as frmMain).DrawWaterMark;
                ech.BottomAxis.UnitSystem = m_model.Units;
                ech.LeftAxis.UnitSystem = m_model.Units;
                ch.LeftAxis.AutoScale = false;
                ch.BottomAxis.AutoScale = true;
                ch.BottomAxis.AutoMajor = true;
                ch.BottomAxis.AutoMinor = true;
                ch.UpdateSize = false;
                ch.Width = 720;
                ch.Height = 720 - 6;
                ch.cWidth = 720;
                ch.cHeight = 720 - 6;
                TS_General.CalCP.Add(ech);
            }
            foreach (EFDC.Station p in m_model.CalTS)
            {
                p.IsModelLoaded = !isReload && p.IsModelLoaded;
                p.IsDataLoaded = !isReload && p.IsModelLoaded;
            }
            var cTS = m_model.CalTS.Where(p => p.isCalibrated).ToList();
            cal.CalibrationLoadModel(m_model, cTS, m_diag, EFDC.ComparisonType.CP, m_model.Calibration.TBegin, m_model.Calibration.TEnd, false);
            Utilities.isEscape = false;
            for (int i = 0; i < nPlots; i++)
            {
                if (Utilities.AskToESC("Do you want to stop this operation?") || Utilities.isEscape) break;

                var plotNum = plots[i];
                plotNum = plotNum > 0 ? plotNum - 1 : 0;

                if (cTS.Where(p => p.PlotNum == plotNum + 1).Select(p => p.StationID).Distinct().Count() > 1)
                    sL = cTS.Where(p => p.PlotNum == plotNum + 1).ToList();
                else
                    sL = cTS.Where(p => p.PlotNum == plotNum + 1).ToList();

                // An empty station group is skipped, so later plots still run and the diagnostic
                // is marked done.
                if (sL == null || sL.Count == 0) continue;

                // PlottingStationCP passes back through str the name used for the image export.
                PlottingStationCP(m_model, sL, ch, i, ref str, m_diag);

                // Layout key such as \CP_2.Cal; the second configured layout file is used below.
                name = string.Format(@"\{0}_{1}.Cal", EFDC.ComparisonType.CP, plotNum + 1);

                string layoutf = "";
                if (cal.isUseLayout)
                {
                    layoutf = Path.Combine(EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output"), @"Cal_Layout.ini");
                    string fLayout = cal.LayoutFile[1];
                    layoutf = File.Exists(fLayout) ? fLayout : layoutf;
                }
                frm.UpdateAxis(true, false);

                UpdateLayoutTS(frm, m_model, ch, TS_General.CalCP, layoutf, name, i, m_diag, false);
			    // Picture comments are removed, the chart repainted and the comments set up again
			    // after the layout changes.
			    frm.RemovePicComments();
			    ch.Invalidate();
				frm.InitPicComments();

				frm.UpdateSeriesAxis();
				if (isGen[0])
                {
                    // The image is written to FilePath[0] under the name from PlottingStationCP.
                    frm.ExportGraphic(Path.Combine(FilePath[0], str), false);
                    m_diag.Text = "Export image for " + str;
                }
            }

            m_diag.Done();
        }

		#endregion
	}
}
