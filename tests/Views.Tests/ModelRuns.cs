using System.Diagnostics;
using System.IO;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

/// <summary>A small model written by the program, run by the solver stand-in and opened (the view and plot jobs' model).</summary>
static class ModelRuns
{
    /// <summary>
    /// 3 x 3 water cells of 100 m (columns and rows 3..5, x and y 300..600) in a 7 x 7 map, two
    /// layers, the bed falling to the east; written, run for a day by the solver stand-in and opened.
    /// </summary>
    public static EVRALIX.EFDC.Model Run(string folder)
    {
        string name = Path.GetFileName(folder);
        Directory.CreateDirectory(folder);
        var model = new EVRALIX.EFDC.Model();
        var grid = new Grid(model) { IC = 7, JC = 7 };
        for (int j = 3; j <= 5; j++)
            for (int i = 3; i <= 5; i++)
            {
                Cell cell = null;
                grid.AddCell(i, j, ref cell);
            }
        foreach (Cell cell in grid.Cells)
        {
            double x = 100.0 * cell.Col, y = 100.0 * cell.Row;
            cell.X = new[] { x, x, x + 100, x + 100 };
            cell.Y = new[] { y, y + 100, y + 100, y };
            cell.Xc = x + 50;
            cell.Yc = y + 50;
            cell.DX = cell.DY = 100;
            cell.CUE = cell.CVN = 1;
            cell.BELV = -2 - 0.5f * cell.Col;
            cell.Depth = 1 + 0.25f * cell.Row + 0.5f * cell.Col;
            cell.Rough = 0.02f;
        }
        model.Grid = grid;
        model.Grid.Model = model;
        model.Grid.IsReady = true;
        model.Grid.KC = 2;
        model.WindModule.InitWindSheltering();
        model.ProjectTitle = name;
        model.Timing.NTC = 1;
        model.Timing.NTSPTC = 24;
        model.SaveASCII(folder, new IODiagnostic(), null, null);

        string solver = Path.Combine(Path.GetDirectoryName(typeof(frmView2D).Assembly.Location), "efdc_solver.exe");
        using (var p = Process.Start(new ProcessStartInfo(solver, "-tdstat=0001") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true }))
        {
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }
        EVRALIX.EFDC.Model opened = Open(folder);
        opened.CheckOutput(new IODiagnostic());
        Assert.True(opened.Results.IsOutputWSReady);
        opened.Manager = new ModelManager();
        opened.Manager.Add(opened);
        return opened;
    }

    public static EVRALIX.EFDC.Model Open(string folder)
    {
        var model = new EVRALIX.EFDC.Model();
        var diag = new IODiagnostic { WorkPath = folder };
        model.LoadFromFiles(diag);
        Assert.True(diag.ErrorCount == 0, diag.Errors);
        return model;
    }
}
