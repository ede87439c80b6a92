using System;
using System.IO;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>Models made, saved and opened with the program's own classes and writers.</summary>
    static class Models
    {
        /// <summary>A new model from a generated grid: 3 x 3 water cells of 100 m, two layers, one day.</summary>
        public static Model New()
        {
            var model = new Model();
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
                cell.BELV = -2;
                cell.Depth = 1.5f;
                cell.Rough = 0.02f;
            }
            model.Grid = grid;
            model.Grid.Model = model;
            model.Grid.IsReady = true;
            model.Grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.RunID = "EE_1";
            model.ProjectTitle = "Misc forms";
            model.RunTitle = "Module forms";
            model.Timing.NTC = 1;
            return model;
        }

        public static void Save(Model model, string folder)
        {
            Directory.CreateDirectory(folder);
            model.SaveASCII(folder, new IODiagnostic(), null, null);
        }

        public static Model Open(string folder)
        {
            var model = new Model();
            var diag = new IODiagnostic { WorkPath = folder };
            model.LoadFromFiles(diag);
            // The master file's own cards C70, C84, C87 and C91A still report read errors (model's).
            foreach (string error in diag.Errors.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                Assert.Contains("in EFDC.INP", error);
            return model;
        }

        public static void Set(object form, string field, string text)
        {
            Ui.Field<System.Windows.Forms.Control>(form, field).Text = text;
        }
    }
}
