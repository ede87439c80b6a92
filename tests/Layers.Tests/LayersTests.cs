using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using OpenTK.Graphics.OpenGL;
using Xunit;

/// <summary>
/// The result layers of part 006 as the views draw them through OpenGL (a GLControl under Xvfb),
/// their export to Tecplot, the 3D clipping dialog, the style dialogs and an oil layer's settings
/// saved and read back.
/// </summary>
public class LayersTests
{
    /// <summary>3 x 3 water cells of 100 m (columns and rows 3..5, x and y 300..600), two layers;
    /// the bed falls 0.5 m a column to the east.</summary>
    static EVRALIX.EFDC.Model NewModel()
    {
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
        model.Grid.CheckCellCorners();
        model.Grid.CheckNeighbourConnections();
        model.Parameters.AddParameters();
        return model;
    }

    /// <summary>A 300 x 300 pixel plan view of the model (1 pixel a metre), as the 2D view sets it up.</summary>
    sealed class PlanView : IDisposable
    {
        public readonly Form Form = new Form { ClientSize = new Size(300, 300) };
        public readonly OpenTK.GLControl Gl = new OpenTK.GLControl { Dock = DockStyle.Fill, VSync = false };
        public readonly View2D Viewer = new View2D();
        public readonly EFDCLayerManager Manager;

        public PlanView()
        {
            Form.Controls.Add(Gl);
            Form.Show();
            Ui.Settle();
            Gl.MakeCurrent();
            Viewer.Bounds.SetLimX(300, 600);
            Viewer.Bounds.SetLimY(300, 600);
            Viewer.SetView(Gl.ClientRectangle);
            Manager = new EFDCLayerManager(Viewer) { Control = Gl, Parent = Form };
        }

        /// <summary>Draws the manager's layers in their order, then the extra drawing, and reads the picture back.</summary>
        public Bitmap Draw(Action extra = null)
        {
            Gl.MakeCurrent();
            GL.ClearColor(Color.White);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            // As the plan view draws them: the last layer first, the first on top.
            foreach (Layer layer in Manager.Layers.OfType<Layer>().Reverse())
            {
                layer.IsReDrawn = false;
                layer.Draw(Viewer);
            }
            extra?.Invoke();
            GL.Finish();
            return WinCapture.OpenGL2Bitmap(Gl, Gl.ClientRectangle);
        }

        public void Dispose() { Form.Dispose(); }
    }

    /// <summary>A 300 x 300 pixel 3D view of the model, looking straight down on it.</summary>
    sealed class TopView : IDisposable
    {
        public readonly Form Form = new Form { ClientSize = new Size(300, 300) };
        public readonly OpenTK.GLControl Gl = new OpenTK.GLControl { Dock = DockStyle.Fill, VSync = false };
        public readonly View3D Viewer = new View3D();

        public TopView()
        {
            Form.Controls.Add(Gl);
            Form.Show();
            Ui.Settle();
            Gl.MakeCurrent();
            Viewer.Bounds.Assign(new Point3D(300, 300, -5), new Point3D(600, 600, 0));
            Viewer.UpdateBounds();
            Viewer.SetView(Gl.ClientRectangle);
            Viewer.LookAt(new OpenTK.Vector3(0, 0, 0), new OpenTK.Vector3(0, 0, 2), true);
        }

        /// <summary>Draws the layer in 3D and reads the picture back.</summary>
        public Bitmap Draw(Layer layer)
        {
            Gl.MakeCurrent();
            GL.ClearColor(Color.White);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            var mvm = Viewer.ViewMatrix;
            GL.LoadMatrix(ref mvm);
            layer.Draw3D(Viewer);
            GL.Finish();
            return WinCapture.OpenGL2Bitmap(Gl, Gl.ClientRectangle);
        }

        public void Dispose() { Form.Dispose(); }
    }

    /// <summary>The pixel of a model point (x, y in metres).</summary>
    static Color At(Bitmap b, double x, double y) { return b.GetPixel((int)(x - 300), (int)(600 - y)); }

    static bool Near(Color a, Color b, int tol = 8)
    {
        return Math.Abs(a.R - b.R) <= tol && Math.Abs(a.G - b.G) <= tol && Math.Abs(a.B - b.B) <= tol;
    }

    static float[] Bed(EVRALIX.EFDC.Model model) { return model.Grid.Cells.Select(c => c.BELV).ToArray(); }

    [Fact]
    public void TheGridASurfaceWithItsLegendVectorsAndTheSelectionDrawInTheView()
    {
        var seen = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new PlanView())
            {
                var surface = new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), Bed(model), false, View3DType.None);
                var grid = new GridLayer(2, model, false);
                // The current eastward everywhere, 1 m/s.
                float[][] velocity = { Enumerable.Repeat(1f, 9).ToArray(), new float[9] };
                var vectors = new EE_Vector2D(3, model, new VelocityVector(model), velocity, View3DType.None);
                view.Manager.AddLayer(surface);
                view.Manager.AddLayer(grid);
                view.Manager.AddLayer(vectors);
                var selection = new Selection();
                selection.Add(model.Grid.Cell(4, 4));

                // The selection is drawn over the layers, as the plan view draws it.
                var picture = view.Draw(() => { GL.LineWidth(2f); GL.Color3(Color.Black); selection.Draw(view.Viewer, 0f, false); });
                picture.Save(Path.Combine(Path.GetTempPath(), "layers-view.png"));
                var legend = new EE_Legend(view.Gl, model, view.Manager, "", view.Viewer);
                var shot = new Bitmap(Math.Max(1, legend.Width), Math.Max(1, legend.Height));
                legend.DrawToBitmap(shot, new Rectangle(0, 0, shot.Width, shot.Height));
                shot.Save(Path.Combine(Path.GetTempPath(), "layers-legend.png"));
                return Tuple.Create(picture, surface, vectors, shot);
            }
        });
        var (b, s, v, legendShot) = (seen.Item1, seen.Item2, seen.Item3, seen.Item4);
        // Each cell in its ramp colour (away from the arrows, which cross the cell centres).
        foreach (var c in new[] { (320.0, 320.0, -3.5f), (420.0, 520.0, -4.0f), (580.0, 380.0, -4.5f) })
            Assert.True(Near(At(b, c.Item1, c.Item2), s.ColorRamp.Interpolate(c.Item3)), $"cell at {c.Item1},{c.Item2}: {At(b, c.Item1, c.Item2)}");
        // Grid lines between the cells.
        Assert.Contains(new[] { 499.0, 500.0, 501.0 }, x => At(b, x, 320).ToArgb() == Color.Silver.ToArgb());
        // The arrows run east through the cell centres.
        Color arrow = At(b, 350 + 20, 350);
        Assert.False(Near(arrow, s.ColorRamp.Interpolate(-3.5f)), "no arrow east of the centre");
        // The selected cell is outlined.
        Assert.True(Near(At(b, 450, 401), Color.Black), "selection " + At(b, 450, 401));
        Assert.True(Near(At(b, 450, 301), s.ColorRamp.Interpolate(-4.0f)), "unselected cell " + At(b, 450, 301));
        // The legend shows the surface's ramp from its lowest to its highest value.
        Func<Color, bool> inLegend = c => Enumerable.Range(0, legendShot.Width).Any(x => Enumerable.Range(0, legendShot.Height).Any(y => Near(legendShot.GetPixel(x, y), c)));
        Assert.True(inLegend(s.ColorRamp.Interpolate(-4.5f)) && inLegend(s.ColorRamp.Interpolate(-3.5f)), "legend ramp");
    }

    [Fact]
    public void TheGridAndAResultAreExportedToTecplot()
    {
        string file = Path.Combine(Path.GetTempPath(), "layers-" + Guid.NewGuid().ToString("N") + ".dat");
        try
        {
            bool written = Ui.OnSta(() =>
            {
                var model = NewModel();
                using (var view = new PlanView())
                {
                    EFDC_Layer layer = null;
                    // The layer as the plan view builds it for the bed elevation.
                    EFDC_Layers.ChangeViewOptions(1, model, Parameters.Bottom_Elevation, 0, 0, 0, null, ref layer, 0);
                    view.Manager.AddLayer(layer);
                    // The export dialog: every time step, no boundary flow in the zone titles.
                    using (new DialogAnswer(f =>
                    {
                        Ui.Field<CheckBox>(f, "CkNoPlot").Checked = true;
                        Ui.Field<ListBox>(f, "lbTime").SetSelected(0, true);
                        Ui.Click(f, "bAll");
                    }))
                        return ((EE_Surface)layer).ExportTecplot(file);
                }
            });
            Assert.True(written);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Variables=X,Y,V", lines[1]);
            // One zone of 9 quadrilaterals with 4 nodes each, as point data.
            Assert.StartsWith("NODES=36, ELEMENTS=9, DATAPACKING=POINT, ZONETYPE=FEQuadrilateral ZONE", lines[2]);
            Assert.Equal(2 + 1 + 36 + 9, lines.Length);
            // The first cell (3, 3): its corners and bed elevation, then its element.
            Assert.Equal(new[] { "300,300,-3.50000000", "300,400,-3.50000000", "400,400,-3.50000000", "400,300,-3.50000000" }, lines.Skip(3).Take(4));
            Assert.Equal("400,300,-4.00000000", lines[7]);
            Assert.Equal("1,2,3,4,", lines[39]);
            Assert.Equal("33,34,35,36,", lines[47]);
        }
        finally { File.Delete(file); }
    }

    /// <summary>Counts the pixels of a colour in a band of columns (fractions of the width).</summary>
    static int Count(Bitmap b, Color c, double from, double to)
    {
        int n = 0;
        for (int x = (int)(from * b.Width); x < (int)(to * b.Width); x++)
            for (int y = 0; y < b.Height; y++)
                if (Near(b.GetPixel(x, y), c, 24)) n++;
        return n;
    }

    [Fact]
    public void TheClipDialogClipsTheGridIn3D()
    {
        var counts = Ui.OnSta(() =>
        {
            var model = NewModel();
            // The 3D view over the model, looking straight down on it.
            using (var view = new TopView())
            {
                var viewer = view.Viewer;
                var manager = new EFDCLayerManager(viewer) { Control = view.Gl, Parent = view.Form };
                // The grid layer as the 3D view makes it.
                var grid = new GridLayer(1, model, true) { ViewType = GridView.Top };
                grid.SetData3D(viewer, null, null);
                grid.Parameter = model.GetParameter(Parameters.Grid);
                grid.GridLine = new Pen(Color.Black, 1);
                manager.AddLayer(grid);
                grid.Update3D(viewer, 0, 0);
                var before = view.Draw(grid);
                before.Save(Path.Combine(Path.GetTempPath(), "layers-clip-before.png"));
                // Clip the columns to I 4..5, so the west column (I = 3) is left out.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<CheckBox>(f, "cbx_clip").Checked = true;
                    Ui.Field<NumericUpDown>(f, "nud_clip_I1").Value = 4;
                    Ui.Click(f, "btn_ok");
                }))
                    grid.ClippingClick(null, EventArgs.Empty);
                var after = view.Draw(grid);
                after.Save(Path.Combine(Path.GetTempPath(), "layers-clip-after.png"));
                return new[] { Count(before, Color.Black, 0, 0.28), Count(before, Color.Black, 0.4, 1), Count(after, Color.Black, 0, 0.28), Count(after, Color.Black, 0.4, 1), grid.Blanking, grid.I1 };
            }
        });
        // Index clipping from column 4 on: the west column's lines are gone, the others stay.
        Assert.Equal(1, counts[4]);
        Assert.Equal(4, counts[5]);
        Assert.True(counts[0] > 50, "west column drawn before");
        Assert.Equal(0, counts[2]);
        Assert.Equal(counts[1], counts[3]);
    }

    [Fact]
    public void GenerateTinFromAScatterLayersMenuAddsASurfaceLayer()
    {
        var type = Ui.OnSta(() =>
        {
            using (var view = new PlanView())
            {
                var scatter = new ScatterLayer(view.Viewer, 1);
                foreach (var p in new[] { new Point3D(350, 350, 1), new Point3D(550, 350, 2), new Point3D(550, 550, 3), new Point3D(350, 550, 4) })
                    scatter.Objects.Add(p);
                view.Manager.AddLayer(scatter);
                scatter.InitContexMenu().MenuItems.Cast<MenuItem>().Single(m => m.Text == "Generate TIN").PerformClick();
                return view.Manager.Layers.OfType<TinLayer>().Single().Type;
            }
        });
        Assert.Equal(LayerType.DEM, type);
    }

    [Fact]
    public void TheGridDialogsOkKeepsAnOutlineColumnView()
    {
        var view3D = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new TopView())
            {
                var manager = new EFDCLayerManager(view.Viewer) { Control = view.Gl, Parent = view.Form };
                var grid = new GridLayer(1, model, true) { ViewType = GridView.WaterColumnOutline };
                grid.SetData3D(view.Viewer, null, null);
                grid.Parameter = model.GetParameter(Parameters.Grid);
                manager.AddLayer(grid);
                grid.Update3D(view.Viewer, 0, 0);
                // Layer properties opened and closed with OK, nothing changed.
                using (new DialogAnswer(f => Ui.Click(f, "okButton")))
                    grid.ChangePropertiesClick(null, EventArgs.Empty);
                return grid.ViewType;
            }
        });
        Assert.Equal(GridView.WaterColumnOutline, view3D);
    }

    [Fact]
    public void AGradientSurfaceIn3DLeavesOutTheClippedColumns()
    {
        var picture = Ui.OnSta(() =>
        {
            var model = NewModel();
            // The 3D view over the model, looking straight down on it.
            using (var view = new TopView())
            {
                // The bed as a gradient surface on the bed, its columns clipped to I 4..5.
                var surface = new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), Bed(model), true, View3DType.BottomGradient) { I1 = 4 };
                surface.Update3D(view.Viewer, 0, 0);
                return view.Draw(surface);
            }
        });
        picture.Save(Path.Combine(Path.GetTempPath(), "layers-gradient-clip.png"));
        // The west column (I = 3, the left third and its margin) is left white; the others are coloured.
        Assert.Equal((int)(0.3 * picture.Width) * picture.Height, Count(picture, Color.White, 0, 0.3));
        Assert.True(Count(picture, Color.White, 0.4, 0.6) < (int)(0.2 * picture.Width) * picture.Height / 2, "clipped-in columns coloured");
    }

    [Fact]
    public void TheContourStyleIsEditedThroughTheSurfaceDialogAndDrawn()
    {
        var seen = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new PlanView())
            {
                var surface = new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), Bed(model), false, View3DType.None);
                view.Manager.AddLayer(surface);
                var before = view.Draw();
                // Layer properties: contours on, and in the contour dialog lines only (no filled bands).
                using (new DialogAnswer(f =>
                {
                    if (f is frmSurfaceOptions)
                    {
                        Ui.Field<CheckBox>(f, "chkContour").Checked = true;
                        Ui.Click(f, "cmdContour");
                        Ui.Click(f, "cmdOK");
                    }
                    else if (f is frmContour)
                    {
                        Ui.Field<CheckBox>(f, "chkFillColor").Checked = false;
                        Ui.Click(f, "cmdOK");
                    }
                }))
                    surface.ChangePropertiesClick(null, EventArgs.Empty);
                var after = view.Draw();
                after.Save(Path.Combine(Path.GetTempPath(), "layers-contour.png"));
                return Tuple.Create(before, after, surface);
            }
        });
        var s = seen.Item3;
        Assert.True(s.IsShowContour);
        Assert.False(s.Contour.FillColor);
        // The bed falls linearly from the middle column's west edge (-3.75 m) to its east edge
        // (-4.25 m), the levels 0.05 m apart (10 m here): the major -4.0 m line runs down the
        // column's centre, over the cells' colour, which shows between the lines.
        Color green = s.ColorRamp.Interpolate(-4.0f);
        Assert.True(Near(At(seen.Item1, 450, 350), green), "before: " + At(seen.Item1, 450, 350));
        Assert.Contains(new[] { 449.0, 450.0, 451.0 }, x => Near(At(seen.Item2, x, 350), s.Contour.MajorLines.Color, 40));
        Assert.True(Near(At(seen.Item2, 435, 350), green), "between the lines: " + At(seen.Item2, 435, 350));
    }

    [Fact]
    public void AFineContourIntervalEnteredWithReturnIsTakenAndKept()
    {
        var seen = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new PlanView())
            {
                var surface = new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), Bed(model), false, View3DType.None);
                view.Manager.AddLayer(surface);
                Exception error = null;
                // In the contour dialog a minor interval of 0.005 m over the 1 m range, Return, then OK.
                using (new DialogAnswer(f =>
                {
                    if (f is frmSurfaceOptions)
                    {
                        Ui.Field<CheckBox>(f, "chkContour").Checked = true;
                        Ui.Click(f, "cmdContour");
                        Ui.Click(f, "cmdOK");
                    }
                    else if (f is frmContour)
                    {
                        TextBox minor = Ui.Field<TextBox>(f, "txtMinorInc");
                        minor.Text = "0.005";
                        try { typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(minor, new object[] { new KeyEventArgs(Keys.Return) }); }
                        catch (Exception e) { error = e; }
                        Ui.Click(f, "cmdOK");
                    }
                }))
                    surface.ChangePropertiesClick(null, EventArgs.Empty);
                return Tuple.Create(error, surface.Contour.MinorInc);
            }
        });
        Assert.Null(seen.Item1);
        Assert.Equal(0.005f, seen.Item2, 4);
    }

    [Fact]
    public void TheVectorStyleIsEditedThroughItsDialogAndDrawn()
    {
        var seen = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new PlanView())
            {
                var surface = new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), Bed(model), false, View3DType.None);
                float[][] velocity = { Enumerable.Repeat(1f, 9).ToArray(), new float[9] };
                var vectors = new EE_Vector2D(2, model, new VelocityVector(model), velocity, View3DType.None);
                view.Manager.AddLayer(surface);
                view.Manager.AddLayer(vectors);
                var before = view.Draw();
                // The arrows' tails on the cell centres instead of their middles.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<NumericUpDown>(f, "nudPosition").Value = 0;
                    Ui.Click(f, "btnOK");
                }))
                    vectors.ChangePropertiesClick(null, EventArgs.Empty);
                var after = view.Draw();
                after.Save(Path.Combine(Path.GetTempPath(), "layers-vectors.png"));
                return Tuple.Create(before, after, surface, vectors);
            }
        });
        Color red = seen.Item3.ColorRamp.Interpolate(-3.5f);
        Assert.Equal(0f, seen.Item4.Position);
        // West of a centre: shaft before, plain cell after; east of it: shaft in both.
        Assert.False(Near(At(seen.Item1, 330, 350), red));
        Assert.True(Near(At(seen.Item2, 330, 350), red));
        Assert.False(Near(At(seen.Item2, 370, 350), red));
    }

    [Fact]
    public void AVectorHeadLengthLeftEmptyInItsDialogKeepsTheLayersLength()
    {
        var lengths = Ui.OnSta(() =>
        {
            var model = NewModel();
            using (var view = new PlanView())
            {
                float[][] velocity = { Enumerable.Repeat(1f, 9).ToArray(), new float[9] };
                var vectors = new EE_Vector2D(1, model, new VelocityVector(model), velocity, View3DType.None);
                view.Manager.AddLayer(vectors);
                float before = vectors.HeadLength;
                using (new DialogAnswer(f =>
                {
                    Ui.Field<TextBox>(f, "txtHeadLength").Text = "";
                    Ui.Click(f, "btnOK");
                }))
                    vectors.ChangePropertiesClick(null, EventArgs.Empty);
                return new[] { before, vectors.HeadLength };
            }
        });
        Assert.Equal(lengths[0], lengths[1], 5);
    }

    [Fact]
    public void AWetCellsWaveValuesEditedInItsCellTableGoToTheQuantitiesTheirRowsName()
    {
        var model = NewModel();
        model.WaveModule = new WaveModule(model);
        WaveModule wave = model.WaveModule;
        Cell cell = model.Grid.Cell(4, 4);
        int l = cell.ID - 1;
        wave.Height[0][l] = 1; wave.Sxx[0][l] = 2; wave.Syy[0][l] = 3; wave.Sxy[0][l] = 4; wave.Dissipation[0][l] = 5; wave.Direction[0][l] = 6;
        var values = Ui.OnSta(() =>
        {
            // The cell table of a wave Sxx layer, as the plan view's cell panel binds and commits it.
            var layer = new EE_Surface(1, model, new WaveStressSxx(model), new float[9], false, View3DType.None);
            var data = new float[9];
            var edit = new EE_EditCell();
            using (var panel = new Panel())
            {
                var table = new DataGridView { Parent = panel };
                table.Columns.Add("Name", "Name");
                table.Columns.Add("Value", "Value");
                edit.BindCell(table, cell, layer, model, data);
                DataGridViewRow sxx = table.Rows.Cast<DataGridViewRow>().Single(r => "Wave_Sxx".Equals(r.Cells[0].Value));
                string shown = sxx.Cells[1].Value.ToString();
                sxx.Cells[1].Value = "7";
                edit.UpdateCell(table, cell, Parameters.WaveSxx, model, data, layer);
                return Tuple.Create(shown, data[l]);
            }
        });
        // The Sxx row shows Sxx, and its new value goes to Sxx alone.
        Assert.Equal("2", values.Item1);
        Assert.Equal(new float[] { 1, 7, 3, 4, 5, 6 }, wave.GetWaveIC(l));
        Assert.Equal(7f, values.Item2);
    }

    [Fact]
    public void ContourLevelsFollowTheDataRangeOrTheDialogsSteps()
    {
        var model = NewModel();
        float[] bed = Bed(model);
        var contour = new EE_Contour(model, new ColorRamp(), 0, bed, model.Grid.GetCornerValues(bed), Parameters.Bottom_Elevation);
        // Automatic: round steps over the data range (-4.5 .. -3.5 m), majors every other level.
        Assert.Equal(-4.5f, contour.Levels.First(), 4);
        Assert.Equal(-3.5f, contour.Levels.Last(), 4);
        Assert.Equal(21, contour.Levels.Length);
        Assert.True(contour.IsMajor(-4.0f));
        Assert.False(contour.IsMajor(-3.95f));
        // The dialog's steps over a range given from high to low (negative steps, as the dialog stores them).
        contour.MajorInc = -0.5f;
        contour.MinorInc = -0.25f;
        contour.UpdateLevels(-3.5f, -4.5f, true);
        Assert.Equal(new[] { -4.5f, -4.25f, -4.0f, -3.75f, -3.5f }, contour.Levels);
        // Values beyond the levels take the end bands' colours, or the missing colour without ClipRange.
        Assert.Contains(contour.CRegions, r => r.Value == -3.5f);
        contour.ClipRange = false;
        contour.UpdateLevels(-4.25f, -3.75f, true);
        Assert.Contains(contour.CRegions, r => float.IsNaN(r.Value));
        Assert.DoesNotContain(contour.CRegions, r => r.Value > -3.75f);
    }

    [Fact]
    public void FlippingTheGridInJPutsEachCellAtItsMirroredRow()
    {
        var model = NewModel();
        Grid grid = model.Grid;
        grid.FlipJ();
        // Each cell is found at its own column and row, and the top row (Yc 550) is now row 3.
        foreach (Cell cell in grid.Cells)
            Assert.Same(cell, grid.Cell(cell.Col, cell.Row));
        Assert.Equal(550, grid.Cell(4, 3).Yc, 3);
    }

    [Fact]
    public void AHeightTypedForACellAddedInTheBlockEditorGoesToThatCell()
    {
        var model = NewModel();
        Cell shown = model.Grid.Cell(3, 3), added = model.Grid.Cell(4, 4);
        Ui.OnSta(() =>
        {
            using (var view = new PlanView())
            {
                var mask = new MaskLayer(1, model);
                view.Manager.AddLayer(mask);
                // The mask layer's editor: cell (3, 3) shown, then cell (4, 4) typed with a west
                // draft of 1.5 and added, then OK.
                using (new DialogAnswer(f =>
                {
                    var key = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Ui.Field<TextBox>(f, "txtCol").Text = "3";
                    Ui.Field<TextBox>(f, "txtRow").Text = "3";
                    key.Invoke(Ui.Field<TextBox>(f, "txtCol"), new object[] { new KeyEventArgs(Keys.Return) });
                    Ui.Field<TextBox>(f, "txtCol").Text = "4";
                    Ui.Field<TextBox>(f, "txtRow").Text = "4";
                    Ui.Field<TextBox>(f, "txtCellId").Text = "";
                    Ui.Field<TextBox>(f, "txtDraftU").Text = "1.5";
                    Ui.Click(f, "btnAdd");
                    Ui.Click(f, "btnOK");
                }))
                    mask.ModifyDataClick_EditMask(null, EventArgs.Empty);
                return 0;
            }
        });
        Assert.Equal(1.5f, added.BLDRAFTU);
        Assert.Equal(0f, shown.BLDRAFTU);
    }

    [Fact]
    public void AnOilLayersBackgroundAndOutlineAreKeptInTheLayerManagersSettingsFile()
    {
        string file = Path.Combine(Path.GetTempPath(), "layers-oil-" + Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            var read = Ui.OnSta(() =>
            {
                var model = NewModel();
                Func<EE_Surface_Oil> oil = () => new EE_Surface_Oil(1, model, model.GetParameter(Parameters.WaterDepth), model.Grid.Cells.Select(c => c.Depth).ToArray(), false) { Name = "Oil" };
                using (var view = new PlanView())
                {
                    // A khaki background and a 3 pixel navy outline saved; read into a new oil layer.
                    var saved = oil();
                    saved.BGColor = Color.Khaki;
                    saved.DomainOutLine = new Pen(Color.Navy, 3);
                    view.Manager.AddLayer(saved);
                    // Its colour key shown, as its menu's Show Color Key shows it.
                    saved.ShowColorBarClick(null, EventArgs.Empty);
                    view.Manager.WriteIniFile(new IniFile(file), "Layers");
                    view.Manager.Remove(saved);
                    var back = oil();
                    view.Manager.AddLayer(back);
                    view.Manager.ReadIniFile(new IniFile(file), "Layers", 1);
                    return back;
                }
            });
            Assert.Equal(Color.Khaki.ToArgb(), read.BGColor.ToArgb());
            Assert.Equal(new[] { Color.Navy.ToArgb(), 3 }, new[] { read.DomainOutLine.Color.ToArgb(), (int)read.DomainOutLine.Width });
        }
        finally { File.Delete(file); }
    }
}
