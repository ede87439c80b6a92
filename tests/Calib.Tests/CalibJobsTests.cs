using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The calibration, extraction, profile, flux and balance jobs of part 007 on a
    /// model the program writes, the solver stand-in runs and the program opens again.
    /// </summary>
    public class CalibJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "calib-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// 3 x 3 water cells of 100 m in a 7 x 7 map, two layers, depths 1.75, 2 and 2.25 m by row
        /// (18 m in all, 180000 m3), one day of 24 steps; build adds what a test needs (boundary
        /// groups, series).
        /// </summary>
        static Model NewModel(Action<Model> build = null)
        {
            var model = new Model();
            var grid = new Grid(model) { IC = 7, JC = 7 };
            for (int j = 3; j <= 5; j++)
                for (int i = 3; i <= 5; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            foreach (Cell cell in grid.Cells)
            {
                double x0 = 100.0 * cell.Col, y0 = 100.0 * cell.Row;
                cell.X = new[] { x0, x0, x0 + 100, x0 + 100 };
                cell.Y = new[] { y0, y0 + 100, y0 + 100, y0 };
                cell.Xc = x0 + 50;
                cell.Yc = y0 + 50;
                cell.DX = cell.DY = 100;
                cell.CUE = cell.CVN = 1;
                cell.BELV = -2 - 0.5f * cell.Col;
                cell.Depth = 1 + 0.25f * cell.Row;
            }
            model.Grid = grid;
            grid.Model = model;
            grid.IsReady = true;
            grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.ProjectTitle = "Calib";
            model.Timing.NTC = 1;
            model.Timing.NTSPTC = 24;
            model.Timing.TBEGIN = 0;
            build?.Invoke(model);
            return model;
        }

        /// <summary>The model above, run by the solver stand-in in its folder, then opened with its results.</summary>
        internal Model RunModel(string name, Action<Model> build = null)
        {
            string folder = Path.Combine(root, name);
            NewModel(build).SaveASCII(Directory.CreateDirectory(folder).FullName, new IODiagnostic(), null, null);

            string solver = Path.Combine(Path.GetDirectoryName(typeof(CalibJobsTests).Assembly.Location), "efdc_solver.exe");
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + solver + "\"")
                { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);

            var opened = new Model();
            opened.LoadFromFiles(new IODiagnostic { WorkPath = folder });
            opened.CheckOutput(new IODiagnostic());
            new ModelManager().Add(opened);
            Assert.Equal(25, opened.Results.Times.Length);
            return opened;
        }

        /// <summary>
        /// The same model with two flow boundaries: a river at (3,4) on series 1, 1 m3/s in each
        /// layer, and an outlet at (5,4) on series 2 (still 0), the series numbered and counted as
        /// the model's reader does; and a level file for the water balance, rising linearly
        /// by 0.1 m a day.
        /// </summary>
        Model ModelWithFlows(string name, out string levelFile)
        {
            Model model = NewModel(m =>
            {
                m.QSER.Add(Series(new FlowDataSeries(m.Grid.KC, 0) { Name = "River" }, 1f));
                m.QSER.Add(Series(new FlowDataSeries(m.Grid.KC, 1) { Name = "Outlet" }, 0f));
                AddFlow(m, "River", 3, 4, 1);
                AddFlow(m, "Outlet", 5, 4, 2);
                m.NQSER = m.QSER.Count;
            });
            levelFile = Path.Combine(Directory.CreateDirectory(Path.Combine(root, name)).FullName, "level.csv");
            File.WriteAllText(levelFile, "-1.00,-0.100\n2.00,0.200\n");
            return model;
        }

        static FlowDataSeries Series(FlowDataSeries series, float value)
        {
            series.RowCnt = 5;
            for (int i = 0; i < 5; i++)
            {
                series.Times[i] = i * 0.25;
                for (int c = 0; c < series.ColCnt; c++) series.Values[i, c] = value;
            }
            return series;
        }

        /// <summary>A flow boundary group on one cell and series, built as the boundary add form builds it.</summary>
        static void AddFlow(Model model, string name, int col, int row, int series)
        {
            var group = new BoundaryGroup(model, model.BcGroupFlow.Count + 1) { Name = name };
            var cell = new BcFlowCell(model) { Type = BoundaryType.Flow, Group = group, QSFACTOR = 1f, IQSERQ = series };
            cell.SetCellIndices(model, col, row);
            group.Cells.Add(cell);
            model.BcGroupFlow.Add(group);
        }

        internal static string Row(string caption, string value)
        {
            return "<td class=\"tableCaption\">" + caption + "</td>\r\n <td>" + value + "</td>";
        }

        [Fact]
        public void MassBalanceOfTheWaterOverTheRun()
        {
            Model model = RunModel("mass");

            // As the mass balance form hands it to its worker: the water over the whole run.
            string report = MassBalance.ComputeMassBalance(new MassBalanceOption
                { Model = model, ParId = Parameters.WaterDepth, BeginTime = 0, EndTime = 1 }, null, null);

            // The levels even out over the day, but the domain holds the same 180000 m3 of water
            // from the first record to the last; with no boundary nothing comes in or goes out.
            Assert.Contains(Row("MASS @BEGIN OF TIME WINDOW", "0.180 million m3"), report);
            Assert.Contains(Row("MASS @END OF TIME WINDOW", "0.180 million m3"), report);
            Assert.Contains(Row("CHANGE IN MASS IN WATER COLUMN", "0.000 million m3"), report);
            Assert.Contains(Row("DUE TO UPSTREAM FLOWS", "0.000 million m3"), report);
            Assert.Contains("BALANCE ERROR RATE ", report);
        }
    
        [Fact]
        public void TheWaterReportCountsAConstantInflowOverTheWindow()
        {
            // A spring of a constant 2 m3/s (no series) brings 172800 m3 in a day.
            Model model = NewModel(m => AddFlow(m, "Spring", 3, 4, 0));
            ((BcFlowCell)model.BcGroupFlow[0].Cells[0]).QSSE = 2f;
            Assert.Contains(Row("Spring", "0.1728"), MassBalance.MassBalanceWater(model, 0, 1));
        }

        [Fact]
        public void ATimeSeriesReadPastItsLastSampleFollowsItsLastStep()
        {
            // As it does before its first sample.
            var series = new TimeSeries(new double[] { 0, 1, 2 }, new float[] { 1, 3, 4 });
            Assert.Equal(new[] { -1.0, 5.0 }, new[] { series.Interpolate(-1), series.Interpolate(3) });
        }

        /// <summary>
        /// The region's level rises 0.1 m a day over its 90000 m2, 375 m3 an hour, while the
        /// river brings 2 m3/s: the outlet series must take out 2 - 375 / 3600 = 1.896 m3/s each
        /// hour, split over its two layers.
        /// </summary>
        static void AssertOutletTakesTheRest(Model model)
        {
            FlowDataSeries outlet = model.QSER[1];
            Assert.Equal(48, outlet.RowCnt);
            for (int i = 0; i < outlet.RowCnt; i++)
                for (int c = 0; c < 2; c++)
                    Assert.Equal(-1.8958, outlet.Values[i, c] * 2, 3);
            double days = outlet.Times[outlet.RowCnt - 1] - outlet.Times[0];
            Assert.InRange(outlet.Inflow, -1.8959 * 86400 * days, -1.8957 * 86400 * days);
            Assert.Equal(1f, model.QSER[0].Values[1, 0]);
        }

        [Fact]
        public void WaterBalanceOfARegionGivesTheFlowItsLevelNeeds()
        {
            string level;
            Model model = ModelWithFlows("water", out level);
            model.AnalysisPath = Path.GetDirectoryName(level);

            // Through the water balance form: its one region (the whole grid with every flow
            // boundary) gets the level series (its file button's load), the outlet series is
            // chosen to update, the run's window typed in, and Compute runs its worker.
            Ui.OnSta(() =>
            {
                var form = new frmWaterBalance(null, model);
                form.Show();
                BalanceRegion region = (BalanceRegion)Ui.Field<ListBox>(form, "cbRegion").SelectedItem;
                Assert.Equal(90000, region.Area, 3);
                Assert.Equal(2, region.BoundaryGroups.Count);
                Assert.True(region.LoadWaterLevelControlSeries(level));
                Ui.Field<ComboBox>(form, "cbRegionTS").SelectedItem = model.QSER[1];
                Ui.Field<TextBox>(form, "tbTimeStart").Text = "0";
                Ui.Field<TextBox>(form, "tbTimeStop").Text = "1";
                // The worker's report file is its last step (its completion, which opens the report,
                // is not waited for: Mono posts it to the thread of the process's first window).
                string report = Path.Combine(model.AnalysisPath, "mass_error.txt");
                using (new DialogAnswer(f => f.Close()))
                {
                    Ui.Click(form, "btnCompute");
                    for (int i = 0; i < 100 && !File.Exists(report); i++) Ui.Settle(100);
                    Ui.Settle(300);
                }
                if (!form.IsDisposed) form.Close();
                return 0;
            });
            AssertOutletTakesTheRest(model);
            Assert.Contains("Outlet", File.ReadAllText(Path.Combine(model.AnalysisPath, "mass_error.txt")));
        }

        [Fact]
        public void SavedWaterBalanceSettingsUpdateTheSeriesTheyName()
        {
            string level;
            Model model = ModelWithFlows("settings", out level);
            var balance = new WaterBalance(model);
            BalanceRegion region = balance.Regions.Single();
            region.LoadWaterLevelControlSeries(level);
            region.UpdateSeries = model.QSER[1];
            region.UpdateIndex = region.UpdateSeries.ID;

            // Saved and loaded as the form's settings buttons do; the level series is read again.
            balance.UpdateRegions();
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(balance);
            var loaded = Newtonsoft.Json.JsonConvert.DeserializeObject<WaterBalance>(json);
            loaded.SetModel(model);
            loaded.Regions.Single().LoadWaterLevelControlSeries(level);

            Assert.Same(model.QSER[1], loaded.Regions.Single().UpdateSeries);
            Assert.Equal(1, loaded.Compute(0, 1, null));
            AssertOutletTakesTheRest(model);
        }

        [Fact]
        public void ARegionDefinedByTwoPolygonsHasTheGridsArea()
        {
            string level;
            Model model = ModelWithFlows("polygons", out level);
            BalanceRegion region = new WaterBalance(model).Regions.Single();
            // As the region's polygon button reads its file: one polygon round each boundary cell.
            string file = Path.Combine(Path.GetDirectoryName(level), "region.ldb");
            File.WriteAllText(file, "River\n5 2\n300 400\n400 400\n400 500\n300 500\n300 400\n"
                + "Outlet\n5 2\n500 400\n600 400\n600 500\n500 500\n500 400\n");

            Assert.True(region.DefineByPolygon(model, file));
            Assert.Equal(2, region.BoundaryGroups.Count);
            Assert.Equal(90000, region.Area, 3);
        }
    
        [Fact]
        public void CalibrationComparesObservedLevelsWithTheModelAtTheirStation()
        {
            Model model = RunModel("calib");
            string folder = model.WorkPath;

            // Observed water levels at cell (3,3), each 0.1 m above the model's level there.
            var level = model.Parameters.GetParameter(Parameters.WaterElevation);
            int l = model.Grid.Cell(3, 3).ID - 1;
            string observed = Path.Combine(folder, "gauge.dat");
            using (var w = new StreamWriter(observed))
                for (int t = 0; t < 25; t++)
                    w.WriteLine("{0:F6} {1:F6}", t / 24.0, level.GetPlanViewValues(-1, t, new LayerOptions())[0][l] + 0.1);

            // The station added at the cell through the station dialog, as the calibration's add
            // does: its name, the water level quantity, its data file, included.
            Cell at = model.Grid.Cell(3, 3);
            var station = new Station(1) { Type = ComparisonType.TS, Name = "CalSt1", X = at.Xc, Y = at.Yc };
            Ui.OnSta(() =>
            {
                using (var dialog = new frmCalibParams(model, station, ComparisonType.TS))
                {
                    dialog.Show();
                    ComboBox groups = Ui.Field<ComboBox>(dialog, "cbxQuantityGroups");
                    groups.SelectedItem = groups.Items.Cast<KeyValuePair<Group, string>>().Single(g => g.Key == Group.WaterLevel);
                    ComboBox quantities = Ui.Field<ComboBox>(dialog, "cbxVariable");
                    quantities.SelectedItem = quantities.Items.Cast<EVRALIX.EFDC.Parameter.Parameter>().Single(q => q.ID == Parameters.WaterElevation);
                    Ui.Field<TextBox>(dialog, "tStationName").Text = "Gauge";
                    Ui.Field<TextBox>(dialog, "tDatFileName").Text = observed;
                    Ui.Field<CheckBox>(dialog, "chkIncluded").Checked = true;
                    Ui.Click(dialog, "btnOK");
                }
                return 0;
            });
            Assert.Equal(Parameters.WaterElevation, station.Parameter.ID);
            Assert.Equal(observed, station.FileData);
            model.CalTS.Add(station);

            // Loaded and compared as the time-series calibration does, then the summary report.
            Calibration cal = model.Calibration;
            cal.CalibrationStatistics_TS(model, new IODiagnostic(), model.CalTS, ComparisonType.TS, false, 0, 0, 1);
            double[] stats = station.Statistics;
            Assert.Equal(25, stats[0]);
            Assert.Equal(-0.1, stats[5], 4);
            Assert.Equal(0.1, stats[7], 4);
            Assert.Equal(0.1, stats[8], 4);
            Assert.Equal(1, stats[16], 4);

            cal.CalibrationStatistics(model, new IODiagnostic(), model.CalTS, ComparisonType.TS);
            string summary = File.ReadAllText(Path.Combine(folder, "Export", "Summary_TIMESERIES.txt"));
            Assert.Contains("Gauge", summary);
        }

        [Fact]
        public void AStationsObservedSeriesTakesTheNoDataValueOfItsFile()
        {
            Directory.CreateDirectory(root);
            string observed = Path.Combine(root, "gauge.dat");
            File.WriteAllLines(observed, new[] { "*NODATAVALUE -99", "0.25 1.5", "0.5 -99", "0.75 2.5" });
            var station = new Station(1) { Type = ComparisonType.TS, Name = "Gauge", FileData = observed };

            station.LoadObservationData(new DateTime(2020, 1, 1), 5f, -1, -1);

            Assert.Equal(new[] { 1.5f, float.NaN, 2.5f }, station.Data.Data.Select(p => p.Values[0]));
        }

        [Fact]
        public void SavedAutomaticFigureOptionsReadBackAsSet()
        {
            // Options unlike the defaults, written as the model's settings file writes them and read
            // into a new model.
            var model = new Model();
            model.Calibration.chkGeneralOpt[1] = false;
            model.Calibration.chkCalType[2] = false;
            model.Calibration.chkErrors[3] = true;
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, "calibration.inp");
            using (var fo = new StreamWriter(file)) EE_Calibration.Write_AutoGen(fo, model, "AUTO_GEN");
            var read = new Model();
            using (var fi = new IniFile(file)) EE_Calibration.Read_EE_AutoGenPlots(read, fi, "AUTO_GEN");

            Assert.Equal(model.Calibration.chkGeneralOpt, read.Calibration.chkGeneralOpt);
            Assert.Equal(model.Calibration.chkCalType, read.Calibration.chkCalType);
            Assert.Equal(model.Calibration.chkErrors, read.Calibration.chkErrors);
        }

        [Fact]
        public void TheSummaryByParameterPoolsTheStationsMeanAbsoluteAndRmsErrors()
        {
            // Two level stations: mean absolute errors 1 and 3, RMSEs 2 and 4, over 10 and 30 samples.
            var model = new Model();
            model.Parameters.AddParameters();
            var stations = new List<Station>();
            foreach (var s in new[] { (10, 1.0, 2.0), (30, 3.0, 4.0) })
            {
                var stats = new double[20];
                stats[0] = s.Item1;
                stats[7] = s.Item2;
                stats[8] = s.Item3;
                stations.Add(new Station(stations.Count + 1) { Name = "St" + stations.Count, Type = ComparisonType.TS, IsUsed = true, Parameter = model.GetParameter(Parameters.WaterElevation), Statistics = stats });
            }
            Directory.CreateDirectory(root);
            string file = Path.Combine(root, "Summary_TIMESERIES.txt");
            Calibration.ReportErrorStatistics(file, root, "Calib", stations, ComparisonType.TS);

            // The parameter's row: its name, the count, then the columns in the stations' order;
            // the mean absolute error (10 + 90) / 40 and the pooled RMSE sqrt((40 + 480) / 40).
            string[] row = File.ReadLines(file).SkipWhile(l => l != "WaterQualityStatisticsByParameters").Skip(3).First().Split('\t');
            Assert.Equal("40", row[3]);
            Assert.Equal("2.500", row[9]);
            Assert.Equal(Math.Sqrt(13).ToString("F3"), row[10]);
        }
    
        [Fact]
        public void FluxThroughACrossSectionSumsItsFacesFlows()
        {
            Model model = RunModel("flux");

            // A north-south section through the middle column (x = 450 m), as a land boundary file.
            string line = Path.Combine(model.WorkPath, "section.ldb");
            File.WriteAllText(line, "Section\n2 2\n450 310\n450 590\n");

            // As the flux tool runs it: the water's flow through the west faces of the cells the
            // section crosses, at each output step of the run.
            var station = new Station(0) { FXLine = line, Parameter = model.GetParameter(Parameters.WaterDepth) };
            string message = "";
            station.FluxTool(model, 1, model.Results.Times, 0, 24, false, ref message, -1, new IODiagnostic(), "Section");
            TimeSeriesData flow = station.FluxData[0];
            Assert.Equal(25, flow.Data.Count);

            // Each face's flow is its velocity (as the solver writes it, on the cell's west face)
            // times its width and the mean depth of the cells on either side, summed over the
            // layers (each half of the depth).
            var depth = model.Parameters.GetParameter(Parameters.WaterDepth);
            var velocity = (OutputVel)model.Results.OutputVel;
            int[] cells = Enumerable.Range(0, model.Grid.LC).ToArray();
            velocity.Open(false);
            bool moving = false;
            for (int t = 0; t < 25; t++)
            {
                float[] d = depth.GetPlanViewValues(-1, t, new LayerOptions())[0];
                float[][][] u = velocity.ReadCellDataOutput(Parameters.VelVec, t, cells);
                double expected = 0;
                for (int row = 3; row <= 5; row++)
                {
                    Cell c = model.Grid.Cell(4, row);
                    int l = c.ID - 1, w = c.West.ID - 1;
                    expected += 100 * (d[l] + d[w]) / 2 * (u[0][l][0] + u[0][l][1]) / 2;
                }
                Assert.Equal(expected, flow.Data[t].Y, 3);
                moving |= Math.Abs(expected) > 1e-3;
            }
            velocity.Close();
            Assert.True(moving);
        }
    
        [Fact]
        public void LongitudinalProfileAlongAGridColumn()
        {
            Model model = RunModel("profile");

            // As the profile dialog applies a grid column (4) as the profile's line.
            var chart = new EFDCChart();
            model.IJin = 4;
            model.LPOpt = 1;
            chart.UpdateProfile(4, 1);
            double length;
            List<Cell> cells;
            ChartProfile line = ChartProfile.Get_RM(model, chart, "", out length, out cells);
            Assert.Equal(new[] { 3, 4, 5 }, cells.Select(c => c.Row));
            Assert.All(cells, c => Assert.Equal(4, c.Col));
            Assert.Equal(new double[] { 50, 150, 250 }, line.CellProfiles.Select(c => c.RM));
            Assert.Equal(250, length);

            // The water column along it at the end of the run, as the slice view reads it: its
            // layers' thicknesses, which add up to each cell's depth.
            var depth = model.GetParameter(Parameters.WaterDepth);
            var profile = new ChartProfile(chart, 1, model) { ViewLayer = new EFDC_Layer(1, model, depth) };
            foreach (CellProfile c in line.CellProfiles)
                profile.CellProfiles.Add(new CellProfile(c));
            chart.Profiles.Add(profile);
            EE_VPSlides.UpdateTimes(chart, new PictureBox(), model, model.Results.Times[24], new IODiagnostic());
            float[] d = depth.GetPlanViewValues(-1, 24, new LayerOptions())[0];
            Assert.All(profile.CellProfiles, c => Assert.Equal(d[c.cell.ID - 1], c.data.Sum(), 4));
        }

        [Fact]
        public void AVerticalSliceStacksUnequalLayersFromTheBed()
        {
            // The model above with its layers a quarter and three quarters of the depth, sliced
            // along grid column 4 at the cells' own bed and depth (the slice view's record 0).
            Model model = RunModel("slice", m => m.Grid.DZC = new[] { 0.25f, 0.75f });
            var chart = new EFDCChart();
            model.IJin = 4;
            model.LPOpt = 1;
            chart.UpdateProfile(4, 1);
            double length;
            List<Cell> cells;
            ChartProfile line = ChartProfile.Get_RM(model, chart, "", out length, out cells);
            var depth = model.GetParameter(Parameters.WaterDepth);
            var profile = new ChartProfile(chart, 1, model) { ViewLayer = new EFDC_Layer(1, model, depth) };
            foreach (CellProfile c in line.CellProfiles)
                profile.CellProfiles.Add(new CellProfile(c));
            chart.Profiles.Add(profile);
            EE_VPSlides.BindingVerticalSlice(model, chart, 0, 0, false);
            Assert.All(profile.CellProfiles, c =>
            {
                Assert.Equal(2, c.rects.Count);
                Assert.Equal(c.cell.BELV, c.rects[0].Top, 4);
                Assert.Equal(c.cell.BELV + 0.25 * c.cell.Depth, c.rects[1].Top, 4);
                Assert.Equal(0.75 * c.cell.Depth, c.rects[1].Height, 4);
            });
        }
    }
}
