using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using Xunit;

namespace Params.Tests
{
    /// <summary>
    /// The parameter and result jobs of part 006: after a model is opened, CheckOutput looks for its
    /// result files and builds its parameter list; each parameter gives its name, unit and values per
    /// cell; the model is exported to NetCDF through libnetcdf and ncdump reads it back.
    /// </summary>
    public class ParamsJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "params-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// A model written with the program's own writers: 3 x 3 water cells of 100 m in a 7 x 7
        /// map, two layers (or those given), depths and bottoms that differ from cell to cell, one
        /// day of 24 steps.
        /// With run set, the solver stand-in runs it in its folder first. The folder is then opened
        /// and its results looked for, and it joins the model manager, as the program does after a model
        /// is loaded.
        /// </summary>
        EVRALIX.EFDC.Model OpenedModel(string name, bool run, Action<string> afterRun = null, int layers = 2)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            var model = new EVRALIX.EFDC.Model();
            var grid = new Grid(model);
            grid.IC = 7;
            grid.JC = 7;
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
            model.Grid.Model = model;
            model.Grid.IsReady = true;
            model.Grid.KC = layers;
            model.WindModule.InitWindSheltering();
            model.ProjectTitle = "Params";
            model.Timing.NTC = 1;
            model.Timing.NTSPTC = 24;
            model.Timing.TBEGIN = 0;
            model.SaveASCII(folder, new IODiagnostic(), null, null);

            if (run)
            {
                string solver = Path.Combine(Path.GetDirectoryName(typeof(ParamsJobsTests).Assembly.Location), "efdc_solver.exe");
                var p = Process.Start(new ProcessStartInfo("mono", "\"" + solver + "\"")
                    { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true });
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                afterRun?.Invoke(folder);
            }

            // Opened as the program opens a model folder; the readers' own complaints about the
            // master file's cards are the model's (part 006 model core), not the results'.
            var opened = new EVRALIX.EFDC.Model();
            opened.LoadFromFiles(new IODiagnostic { WorkPath = folder });
            Assert.Equal(9, opened.Grid.LC);
            opened.CheckOutput(new IODiagnostic());
            new ModelManager().Add(opened);
            return opened;
        }

        [Fact]
        public void ParameterListGivesNameUnitAndValuesPerCell()
        {
            var model = OpenedModel("list", false);

            var listed = model.Parameters.GetParametersView2DH();
            Assert.NotEmpty(listed);
            foreach (var p in listed)
            {
                Assert.False(string.IsNullOrEmpty(p.Name), p.ID.ToString());
                Assert.NotNull(p.DisplayUnits);
            }

            // Before any result is read the plan view shows the model's own depths and bottoms.
            var depth = model.Parameters.GetParameter(Parameters.WaterDepth);
            var bottom = model.Parameters.GetParameter(Parameters.Bottom_Elevation);
            Assert.Contains(depth, listed);
            Assert.IsType<UnitLengthMeter>(depth.DisplayUnits);
            float[] depths = depth.GetPlanViewValues(-1, 0, new LayerOptions())[0];
            float[] bottoms = bottom.GetPlanViewValues(-1, 0, new LayerOptions())[0];
            Assert.Equal(9, depths.Length);
            for (int l = 0; l < model.Grid.LC; l++)
            {
                Cell cell = model.Grid.Cells[l];
                Assert.Equal(1 + 0.25f * cell.Row, depths[l], 3);
                Assert.Equal(-2 - 0.5f * cell.Col, bottoms[l], 3);
            }
        }

        [Fact]
        public void ResultsOfARunAreReadPerCellAndLayer()
        {
            var model = OpenedModel("run", true);

            // One record at the start and one each hour of the day.
            Assert.True(model.Results.IsOutputWSReady);
            double[] times = model.Results.Times;
            Assert.Equal(25, times.Length);
            Assert.Equal(0, times[0], 4);
            Assert.Equal(1, times[24], 4);

            // The water levels even out over the day, and the solver keeps the water's volume: the
            // depths read at the last record hold as much water as the model's own depths.
            var depth = model.Parameters.GetParameter(Parameters.WaterDepth);
            float[] last = depth.GetPlanViewValues(-1, 24, new LayerOptions())[0];
            Assert.Equal(model.Grid.Cells.Sum(c => c.Depth), last.Sum(), 2);
            Assert.NotEqual(model.Grid.Cells[0].Depth, last[0], 3);

            // Velocities per component, cell and layer; the solver gives each layer the same.
            float[][][] vel = model.Parameters.GetParameter(Parameters.VelVec).GetValues(-1, 12);
            Assert.Equal(3, vel.Length);
            Assert.Equal(9, vel[0].Length);
            Assert.Contains(vel[0].Concat(vel[1]), v => Math.Abs(v[0]) > 1e-6);
            for (int c = 0; c < 2; c++)
                foreach (float[] layers in vel[c])
                    Assert.Equal(layers[0], layers[1], 6);
        }

        [Fact]
        public void ATruncatedResultFileGivesOnlyItsWholeRecords()
        {
            // The last record of the water surface file is cut in half, as when a run stops while
            // writing it.
            var model = OpenedModel("cut", true, folder =>
            {
                string ws = Path.Combine(folder, "EE_WS.OUT");
                long record = (new FileInfo(ws).Length - 24) / 25;
                using (var f = new FileStream(ws, FileMode.Open)) f.SetLength(f.Length - record / 2);
            });

            Assert.Equal(24, model.Results.Times.Length);
        }

        [Fact]
        public void MissingResultFilesLeaveTheModelWithoutTimes()
        {
            var model = OpenedModel("none", false);

            Assert.False(model.Results.IsOutputWSReady);
            Assert.Null(model.Results.OutputWS);
            Assert.Null(model.Results.Times);
            Assert.Equal(0, model.Results.Count);
        }

        [Fact]
        public void NetCDFExportIsReadBackByNcdump()
        {
            var model = OpenedModel("export", true);
            string file = Path.Combine(root, "results.nc");

            // Through the export form, as the main window opens it: its file box, then Export with
            // the modules it lists all checked; the success message is answered.
            Ui.OnSta(() =>
            {
                using (var form = new frmExportNetCDF(model))
                using (new DialogAnswer(f => f.Close()))
                {
                    form.Show();
                    Ui.Field<TextBox>(form, "txtNCFile").Text = file;
                    Ui.Click(form, "btnSet");
                }
                return 0;
            });
            Assert.True(File.Exists(file));

            var ncdump = Process.Start(new ProcessStartInfo("ncdump", "-h \"" + file + "\"")
                { RedirectStandardOutput = true, UseShellExecute = false });
            string header = ncdump.StandardOutput.ReadToEnd();
            ncdump.WaitForExit();
            Assert.Equal(0, ncdump.ExitCode);
            Assert.Contains("time = UNLIMITED ; // (25 currently)", header);
            Assert.Contains("row = 3 ;", header);
            Assert.Contains("col = 3 ;", header);
            Assert.Contains("lyr = 2 ;", header);
            foreach (string v in new[] { "xc(row, col)", "yc(row, col)", "sigma(lyr)", "time(time)", "SURFACE(time, row, col)", "VELOCITY_X(time, row, col, lyr)" })
                Assert.Contains(v, header);
        }

        [Fact]
        public void TheVelocityFieldOfAllCellsAgreesWithThatOfEachCell()
        {
            var model = OpenedModel("field", true);

            // As the velocity statistics report reads the whole field and the plan view a clicked
            // cell: each is rotated to the cell centres once.
            OutputVel vel = model.Results.OutputVel;
            vel.Open(false);
            float[][][] all = vel.GetVelocityField(model.Grid, 12);
            vel.Close();
            Assert.Contains(all[0].Concat(all[1]), v => Math.Abs(v[0]) > 1e-6);
            for (int l = 0; l < model.Grid.LC; l++)
            {
                vel.Open(false);
                float[][][] one = vel.GetVelocityField(model.Grid, 12, new[] { l });
                vel.Close();
                for (int c = 0; c < 3; c++)
                    for (int k = 0; k < 2; k++)
                        Assert.Equal(one[c][0][k], all[c][l][k], 8);
            }
        }

        [Fact]
        public void BedWetDensityPerCellComesFromTheDryDensityOfASedZljResultFile()
        {
            var model = OpenedModel("zlj", false);
            model.KB = 2;
            int lc = model.Grid.LC, kb = model.KB;

            // A bed result file of the 8400 layout for two bed layers: one class, no toxics, no bed
            // load, two records whose beds have a dry density of 1.325 g/cm3 in every cell and layer.
            string file = Path.Combine(root, "zlj", "EE_SEDZLJ.OUT");
            int field = 4 * (4 * lc * kb + 4 * lc);
            using (var w = new BinaryWriter(File.Create(file)))
            {
                foreach (int v in new[] { 8400, 88, 8 + field, 0, lc, 7, 7, 2, kb, lc, 0, 0, 0, 0, 0, 1, 0, 1, 1, 1, 0, 0 })
                    w.Write(v);
                for (int t = 0; t < 2; t++)
                {
                    w.Write((double)t);
                    for (int n = 0; n < lc * kb; n++) w.Write(1);          // layer flags
                    for (int n = 0; n < lc; n++) w.Write(0f);              // bed shear
                    for (int n = 0; n < lc * kb; n++) w.Write(0.5f);       // layer mass
                    for (int n = 0; n < lc * kb; n++) w.Write(1.325f);     // dry density
                    for (int n = 0; n < lc * kb; n++) w.Write(1f);         // class fraction
                    for (int n = 0; n < 3 * lc; n++) w.Write(0f);          // D50, erosion, deposition
                }
            }

            // Porosity 1 - 1.325 / 2.65 = 0.5 filled with water: 1.825 g/cm3, 1825 kg/m3.
            var bed = new OutputBedZLJ(model, file);
            bed.Open(file, true);
            float[][][] wet = bed.ReadCellBedOut(Parameters.Bed_WetDensity, 1, new[] { 0, 4 });
            bed.Close();
            Assert.Equal(2, wet[0].Length);
            foreach (float[] layers in wet[0])
                foreach (float value in layers)
                    Assert.Equal(1825f, value, 1);
        }

        [Fact]
        public void AWaterColumnFileOfOneRecordIsScanned()
        {
            var model = OpenedModel("wc1", false);
            int lc = model.Grid.LC;

            // A water column file of version 109 whose run wrote a single record: an 80-byte
            // header (no transported constituents, sediment or waves), then the record's time
            // stamp and each cell's bed shear.
            string file = Path.Combine(root, "wc1", "EE_WC.OUT");
            using (var w = new BinaryWriter(File.Create(file)))
            {
                foreach (int v in new[] { 109, 80, model.Grid.KC, 0, lc, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 })
                    w.Write(v);
                w.Write(0f);
                w.Write(0f);
                w.Write(0);
                for (int n = 0; n < lc; n++) w.Write(0.25f);
            }

            var wc = new OutputWC(model, file);
            wc.Open(file, true);
            Assert.True(wc.IsScanned);
            float[][][] shear = wc.ReadData(Parameters.ShearTot, 0);
            wc.Close();
            Assert.Equal(0.25f, shear[0][4][0], 5);
        }

        [Fact]
        public void VegetationValuesComeOnePerCell()
        {
            var model = OpenedModel("veg", false);

            // Component, cell, layer: one layer for each of the nine cells.
            float[][][] values = new EVRALIX.EFDC.Parameter.VegetationHeight(model).GetValues(-1, 0);
            Assert.Single(values);
            Assert.Equal(9, values[0].Length);
            Assert.All(values[0], layers => Assert.Single(layers));
        }

        [Fact]
        public void BedD50IsGivenLayerByLayer()
        {
            var model = OpenedModel("d50", false);
            model.IsCohesiveOn = true;
            model.IsNoncohesiveOn = true;
            model.NSED = 1;
            model.NSND = 1;
            model.KB = 2;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            model.SedimentModule.Classes[0].SEDDIA = 100;
            model.SedimentModule.Classes[1].SEDDIA = 300;
            // Two bed layers of 0.1 m: the first all of the fine class, the second all of the
            // coarse one.
            int lc = model.Grid.LC;
            var sm = model.SedimentModule;
            sm.ThicknessIC = new float[lc][];
            sm.FractionIC = new[] { new float[lc][], new float[lc][] };
            for (int c = 0; c < lc; c++)
            {
                sm.ThicknessIC[c] = new[] { 0.1f, 0.1f };
                sm.FractionIC[0][c] = new[] { 1f, 0f };
                sm.FractionIC[1][c] = new[] { 0f, 1f };
            }

            float[][] d50 = new EVRALIX.EFDC.Parameter.BedSedimentD50(model).GetLayeredValues(-1, 0, new LayerOptions());
            Assert.Equal(lc, d50.Length);
            foreach (float[] layers in d50)
                Assert.Equal(new[] { 100f, 300f }, layers);
        }

        [Fact]
        public void CohesiveSedimentOfSomeCellsLeavesTheInitialConditionsAsTheyAre()
        {
            var model = OpenedModel("sedic", false);
            model.IsCohesiveOn = true;
            model.NSED = 1;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            float[][] ic = model.SedimentModule.IC[0];
            foreach (float[] layers in ic) { layers[0] = 5; layers[1] = 7; }
            // Cell 5's bottom active layer is its second, so its first layer shows no value.
            model.Grid.Cells[4].KL = 2;

            float[][][] values = new EVRALIX.EFDC.Parameter.CohesiveSedimentWC(model).GetValues(-1, 0, new[] { 4 });
            Assert.Equal(new[] { float.NaN, 7f }, values[0][0]);
            Assert.Equal(new[] { 5f, 7f }, ic[4]);
        }

        [Fact]
        public void OilWeightIsShownAsMassPerAreaInEitherUnitSystem()
        {
            var model = OpenedModel("oilweight", false);
            var weight = new EVRALIX.EFDC.Parameter.OilWeight(model);
            foreach (UnitSystem system in new[] { UnitSystem.SI, UnitSystem.English })
            {
                weight.UnitSystem = system;
                Assert.Equal("kg/m2", weight.DisplayUnits.Abbr);
                Assert.Equal(2.5f, weight.DisplayValue(2.5f), 5);
            }
        }

        /// <summary>
        /// A field held in memory with two snapshots, at days 0 and 1, in which each cell holds
        /// value (one layer).
        /// </summary>
        static EVRALIX.EFDC.Fields.EfdcField Field(EVRALIX.EFDC.Model model, float value)
        {
            var field = new EVRALIX.EFDC.Fields.EfdcField(model, EVRALIX.EFDC.Fields.FieldDataType.Ice, EVRALIX.EFDC.Fields.FieldFileType.Ascii);
            field.NT = 2;
            field.Times = new[] { 0.0, 1.0 };
            field.Data = field.Times.Select(t => new EVRALIX.EFDC.Fields.FieldData(0, 0, 0)
                { Values = new[] { Enumerable.Range(0, model.Grid.LC).Select(l => new[] { value }).ToArray() } }).ToArray();
            return field;
        }

        [Fact]
        public void TheSnowfallFieldShowsSnowfall()
        {
            var model = OpenedModel("snowfall", false);
            model.SnowDepth = Field(model, 0.3f);
            model.Snowfall = Field(model, 0.02f);

            float[][][] values = new EVRALIX.EFDC.Parameter.SnowfallField(model).GetValues(0, 0);
            Assert.All(values[0], layers => Assert.Equal(new[] { 0.02f }, layers));
        }

        /// <summary>
        /// A one-layer model's field in the plan view at an elevation inside every cell's water
        /// column is the field's value.
        /// </summary>
        [Fact]
        public void AFieldAtAnElevationInTheWaterColumnIsItsValue()
        {
            var model = OpenedModel("field-level", false, null, 1);
            model.SnowDepth = Field(model, 0.3f);

            var opts = new LayerOptions { LayerOption = LayerOptions.Level_Bottom, Level = -3f };
            float[] values = new EVRALIX.EFDC.Parameter.SnowDepthField(model).GetPlanViewValues(0, 0, opts)[0];
            Assert.All(values, v => Assert.Equal(0.3f, v, 5));
        }

        [Fact]
        public void EachVelocityCodeIsLabelledWithItsOwnQuantity()
        {
            Assert.Equal("Direction", Utilities.GetDescription(Parameter_Codes.VelDir));
            Assert.Equal("X Component", Utilities.GetDescription(Parameter_Codes.VelX));
            Assert.Equal("Y-Component", Utilities.GetDescription(Parameter_Codes.VelY).Trim());
            Assert.Equal("Z-Component", Utilities.GetDescription(Parameter_Codes.VelZ).Trim());
            Assert.Equal("XYZ Magnitude", Utilities.GetDescription(Parameter_Codes.VelF).Trim());
        }

        [Fact]
        public void TheIceStationIsAQuantityOfItsOwn()
        {
            Assert.NotEqual(Parameters.IceWeight, Parameters.IceStation);
            Assert.Equal("Ice Station", Utilities.GetDescription(Parameters.IceStation));
            Assert.Equal("Ice Weight", Utilities.GetDescription(Parameters.IceWeight));
            Assert.Equal(Parameters.IceStation, (Parameters)Enum.Parse(typeof(Parameters), Parameters.IceStation.ToString()));
        }

        [Fact]
        public void AResultFileOfAnotherGridIsRefused()
        {
            // The water surface file names a grid one column wider than the model's (its IC, the
            // fourth int of the header), as the results of another model would.
            var model = OpenedModel("other", true, folder =>
            {
                using (var f = new FileStream(Path.Combine(folder, "EE_WS.OUT"), FileMode.Open))
                {
                    var rd = new BinaryReader(f);
                    f.Position = 12;
                    int ic = rd.ReadInt32();
                    f.Position = 12;
                    new BinaryWriter(f).Write(ic + 1);
                }
            });

            Assert.Equal("Grid Size is Not Matched", model.Results.OutputWS.ErrorMessage);
            Assert.Null(model.Results.Times);
        }

        [Fact]
        public void ReynoldsNumberSeriesGivesTheValuesOfWetCells()
        {
            var model = OpenedModel("reynolds", true);
            var re = model.Parameters.GetParameter(Parameters.ReynoldsNumber);
            int[] cells = { 0, 4 };

            // Every cell stays wet through the run, so each step of the series holds the plan
            // view's value of that cell.
            int end = 12;
            float[][][] series = re.GetTimeSeriesValues(12, ref end, new LayerOptions(), cells);
            float[] plan = re.GetPlanViewValues(-1, 12, new LayerOptions(), cells)[0];
            Assert.Contains(plan, v => v > 0);
            for (int c = 0; c < cells.Length; c++)
                Assert.Equal(plan[c], series[c][0][0], 3);
        }

        [Fact]
        public void SmagorinskyCoefficientIsGivenCellByCell()
        {
            var model = OpenedModel("ahd", false);
            model.HydroModule.AHD = 0.25;

            // As the profile and section views read it: one layer for each of the nine cells.
            float[][] layered = new EVRALIX.EFDC.Parameter.SmagorinskyCoefficient(model).GetLayeredValues(-1, 0, new LayerOptions());
            Assert.Equal(9, layered.Length);
            Assert.All(layered, layers => Assert.Equal(new[] { 0.25f }, layers));
        }

        [Fact]
        public void ThermalThicknessOfSelectedCellsIsThatOfThoseCells()
        {
            var model = OpenedModel("tbedthk", false);
            model.AtmModule.TBedThk = Enumerable.Range(0, model.Grid.LC).Select(l => 0.5f + l).ToArray();

            float[] values = new EVRALIX.EFDC.Parameter.ThermalThickness(model).GetPlanViewValues(-1, 0, new LayerOptions(), new[] { 4, 7 })[0];
            Assert.Equal(new[] { 4.5f, 7.5f }, values);
        }

        [Fact]
        public void AHighFrequencyWaterQualityFileGivesTheVariableAsked()
        {
            var model = OpenedModel("hfwq", false);

            // A high frequency water quality file of version 10300 for one point with all 19
            // variables on (a 120-byte header), then one record in which variable n holds n + 1 in
            // every layer.
            string file = Path.Combine(root, "hfwq", "HFWQ0001.OUT");
            using (var w = new BinaryWriter(File.Create(file)))
            {
                foreach (int v in new[] { 10300, 120, 0, 19, 1, 4, 4 })
                    w.Write(v);
                w.Write(450.0);
                w.Write(450.0);
                for (int n = 0; n < 19; n++) w.Write(1);
                w.Write(0.5);
                for (int k = 0; k < model.Grid.KC; k++)
                    for (int n = 0; n < 19; n++) w.Write(n + 1f);
            }

            // Dissolved oxygen is variable 18.
            var hf = new OutputHF_WQ(model, file);
            hf.Open(file);
            float[][] dox = hf.ReadDataHF(Parameters.WQ_DOX, 0, 1, 0);
            hf.Close();
            Assert.Equal(new[] { 19f, 19f }, dox[0]);
        }

        /// <summary>
        /// A result layer's Time Aggregate with the time integral: the run's water surface
        /// elevations (below the datum) integrated over the day add every record by the trapezoid
        /// rule.
        /// </summary>
        [Fact]
        public void TheTimeIntegralOfALayerAddsEveryRecord()
        {
            var model = OpenedModel("integral", true);
            var level = model.Parameters.GetParameter(Parameters.WaterElevation);
            double[] times = model.Results.Times;
            float[][] records = times.Select((t, n) => level.GetPlanViewValues(t, n, new LayerOptions())[0]).ToArray();
            var layer = new EE_Surface(1, model, level, records[0], false, EVRALIX.EFDC.Parameter.View3DType.None) { Times = times };

            var form = new frmTimeAggregate(null, layer, new TimeArray(null, times, model.Timing.DateBase));
            form.Aggregate(TimeAggregationOption.Integration, 0, times.Length - 1);

            float[] integral = ((EE_Surface)form.Result).Data;
            for (int l = 0; l < model.Grid.LC; l++)
            {
                double expected = 0;
                for (int n = 1; n < times.Length; n++)
                    expected += 0.5 * (records[n][l] + records[n - 1][l]) * (times[n] - times[n - 1]);
                Assert.True(expected < 0);
                Assert.Equal(expected, integral[l], 3);
            }
        }

        /// <summary>
        /// A one-layer model's velocity in the plan view at an elevation between its layer's middle
        /// and the water surface is its layer's velocity.
        /// </summary>
        [Fact]
        public void AOneLayerModelsVelocityAtAnElevationIsItsLayers()
        {
            var model = OpenedModel("one-layer", true, null, 1);
            var velocity = model.Parameters.GetParameter(Parameters.VelX);
            float level = -2.5f;
            float[] u = velocity.GetPlanViewValues(-1, 12, new LayerOptions { LayerOption = LayerOptions.Level_Bottom, Level = level })[0];

            float[] depths = model.Results.GetWaterDepth(-1, 12);
            float[] bottoms = model.Results.GetBottomElevation(-1, 12);
            float[][][] layers = velocity.GetValues(-1, 12);
            int checkedCells = 0;
            for (int l = 0; l < model.Grid.LC; l++)
            {
                if (level <= bottoms[l] + 0.5f * depths[l] || level > bottoms[l] + depths[l]) continue;
                Assert.Equal(layers[0][l][0], u[l], 6);
                checkedCells++;
            }
            Assert.True(checkedCells > 0);
        }

        [Fact]
        public void TheDischargeOfSomeCellsIsThatOfTheWholeGridAtThoseCells()
        {
            var model = OpenedModel("flowcells", true);

            // The plan view's discharge, depth-integrated, for all cells and for two of them.
            var flow = model.Parameters.GetParameter(Parameters.VelFlow);
            var opts = new LayerOptions { LayerOption = LayerOptions.LAYER_2D_INTEGRATED };
            float[] all = flow.GetPlanViewValues(-1, 12, opts)[0];
            Assert.Contains(all, v => v > 1e-6);
            int[] cells = { 4, 7 };
            float[] some = flow.GetPlanViewValues(-1, 12, opts, cells)[0];
            Assert.Equal(cells.Length, some.Length);
            for (int i = 0; i < cells.Length; i++)
                Assert.Equal(all[cells[i]], some[i], 4);
        }

        [Fact]
        public void TheDischargeSeriesAtTheBedIsTheBottomLayersShare()
        {
            var model = OpenedModel("flowbed", true);

            // The solver gives each layer the same velocity, so at an elevation just above the bed
            // the discharge is the bottom layer's share of the depth-integrated one.
            var flow = model.Parameters.GetParameter(Parameters.VelFlow);
            int[] cells = { 4 };
            Cell cell = model.Grid.Cells[4];
            int end = 12;
            float[][][] whole = flow.GetTimeSeriesValues(1, ref end, new LayerOptions { LayerOption = LayerOptions.LAYER_2D_INTEGRATED }, cells);
            end = 12;
            float[][][] bed = flow.GetTimeSeriesValues(1, ref end, new LayerOptions { LayerOption = LayerOptions.LAYER_2D_ATBED, Level = cell.BELV + 0.1f }, cells);
            Assert.Equal(12, end);
            Assert.True(whole[0][11][0] > 1e-6);
            for (int t = 0; t < 12; t++)
                Assert.Equal(whole[0][t][0] * model.Grid.DZC[0], bed[0][t][0], 4);
        }
    }
}
