using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        /// A model written with the program's own writers and opened again: 3 x 3 water cells of
        /// 100 m in a 7 x 7 map, two layers, depths and bottoms that differ from cell to cell.
        /// </summary>
        EVRALIX.EFDC.Model OpenedModel()
        {
            string folder = Path.Combine(root, "model");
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
            model.Grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.ProjectTitle = "Params";
            model.SaveASCII(folder, new IODiagnostic(), null, null);

            var opened = new EVRALIX.EFDC.Model();
            var diag = new IODiagnostic { WorkPath = folder };
            opened.LoadFromFiles(diag);
            Assert.True(diag.ErrorCount == 0, diag.Errors);
            opened.CheckOutput(new IODiagnostic());
            return opened;
        }

        [Fact]
        public void ParameterListGivesNameUnitAndValuesPerCell()
        {
            var model = OpenedModel();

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
        public void MissingResultFilesLeaveTheModelWithoutTimes()
        {
            var model = OpenedModel();

            Assert.False(model.Results.IsOutputWSReady);
            Assert.Null(model.Results.OutputWS);
            Assert.Null(model.Results.Times);
            Assert.Equal(0, model.Results.Count);
        }

        [Fact]
        public void NetCDFExportIsReadBackByNcdump()
        {
            var model = OpenedModel();
            string file = Path.Combine(root, "grid.nc");

            // As the export form does it: the variable list first, then the chosen entries.
            NetCDF nc = model.NetCDF;
            nc.InitNCVars();
            nc.Vars[0].Enabled = true;
            DateTime start = model.Timing.DateBase;
            Assert.True(nc.ExportNetCDF(file, start, start, true, false, new IODiagnostic()), nc.ErrorMessage);

            var ncdump = Process.Start(new ProcessStartInfo("ncdump", "-h \"" + file + "\"")
                { RedirectStandardOutput = true, UseShellExecute = false });
            string header = ncdump.StandardOutput.ReadToEnd();
            ncdump.WaitForExit();
            Assert.Equal(0, ncdump.ExitCode);
            Assert.Contains("time = UNLIMITED", header);
            Assert.Contains("row = 3 ;", header);
            Assert.Contains("col = 3 ;", header);
            Assert.Contains("lyr = 2 ;", header);
            foreach (string v in new[] { "xc(row, col)", "yc(row, col)", "sigma(lyr)", "time(time)", "SC(" })
                Assert.Contains(v, header);
        }
    }
}
