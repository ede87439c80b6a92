using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;

/// <summary>
/// The jobs of part 007's views on a model the program writes, runs (the solver stand-in) and opens:
/// the 2D plan view draws the grid and a result at a chosen time and layer with its legend, vectors
/// and an overlay, and a graticule added through the layer control's menu; it zooms, pans and selects cells; the cell map editor adds and removes cells,
/// which the saved model keeps; the 3D view draws the grid's surfaces, its settings dialog
/// changes the drawing and the legend's text and time fonts and its Open Layer from File opens a grid file, Surfer and ArcGIS ASCII grids, a label file and a KML line; a plan view's and a 3D view's layouts, saved through the main window's
/// menus and the view's own Save Layout, are loaded into a new view (also with none open); the view's time steps are captured to an AVI that ffprobe reads (a single
/// image file is not written here: 002 ImageLib picks the format by hidden extension strings); a field is interpolated from scattered points onto the cells. Drawing is read back from
/// OpenGL under Xvfb. The licence state is the test's own: an activated full licence.
/// </summary>
public class ViewsTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "views-tests-" + Guid.NewGuid().ToString("N"));
    // The main window's log takes the console; the next tests get it back.
    readonly TextWriter console = Console.Out;

    public ViewsTests()
    {
        LicInfo.IsActivated = true;
        LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
    }

    public void Dispose()
    {
        LicInfo.IsActivated = false;
        LicInfo.FeatFNO = "";
        Console.SetOut(console);
        try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
    }

    EVRALIX.EFDC.Model RunModel(string name) { return ModelRuns.Run(Path.Combine(root, name)); }

    static EVRALIX.EFDC.Model Open(string folder) { return ModelRuns.Open(folder); }

    static void WaitFor(Func<bool> done, int ms = 20000)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < ms) Application.DoEvents();
        Assert.True(done(), "timed out");
    }

    static bool Near(Color a, Color b, int tol = 12)
    {
        return Math.Abs(a.R - b.R) <= tol && Math.Abs(a.G - b.G) <= tol && Math.Abs(a.B - b.B) <= tol;
    }

    /// <summary>The main window's frame: the views are its MDI children.</summary>
    static Form Main()
    {
        var main = new Form { IsMdiContainer = true, ClientSize = new Size(1000, 760), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
        main.Show();
        return main;
    }

    /// <summary>A 2D plan view of the model, opened and synced with the global time as the main window does.</summary>
    internal static frmView2D Plan(Form main, EVRALIX.EFDC.Model model)
    {
        var view = new frmView2D(main, model.Manager);
        view.timeControl1_GlobalCheck(null, EventArgs.Empty);
        view.Show();
        view.WindowState = FormWindowState.Maximized;
        view.Activate();
        Ui.Settle(600);
        return view;
    }

    /// <summary>Adds a result layer through the layer options dialog, as the layer control's Add does.</summary>
    static EFDC_Layer AddResult(frmView2D view, EVRALIX.EFDC.Model model, Parameters id, int timeIndex, int layer)
    {
        var parameter = model.GetParameter(id);
        EFDC_Layer added = null;
        using (new DialogAnswer(f =>
        {
            var options = (frmViewOpt)f;
            Ui.Field<ComboBox>(options, "cboGroup").SelectedValue = parameter.Group;
            Ui.Field<ComboBox>(options, "cboParameter").SelectedItem = parameter;
            // The dialog's worker reads the parameter's times, then the time bar takes them.
            WaitFor(() => Ui.Field<GroupBox>(options, "m_ModifyGroupBox").Enabled);
            Ui.Field<HScrollBar>(options, "tbrTimes").Value = timeIndex;
            if (layer > 0)
            {
                Ui.Field<ComboBox>(options, "cboLayerOption").SelectedValue = WCOption.ByLayer;
                Ui.Field<NumericUpDown>(options, "nudLayer").Value = layer;
            }
            Ui.Click(options, "btnApply");
            added = options.Layer;
        }))
            view.LayerManager.AddLayerClick(null, EventArgs.Empty);
        Assert.NotNull(added);
        Ui.Settle(400);
        return added;
    }

    static PointF Pixel(frmView2D view, double x, double y)
    {
        var viewer = Ui.Field<View2D>(view, "m_viewer");
        Ui.Field<OpenTK.GLControl>(view, "glControl").MakeCurrent();
        return viewer.WorldToScreen(new EVRALIX.Point3D(x, y, 0));
    }

    [Fact]
    public void ThePlanViewDrawsTheGridAResultAtAChosenTimeAndLayerWithItsLegendVectorsAndAnOverlay()
    {
        string overlay = Path.Combine(Path.GetTempPath(), "views-overlay-" + Guid.NewGuid().ToString("N") + ".ldb");
        File.WriteAllLines(overlay, new[] { "L001", "2 2", "320 390", "580 390" });
        try
        {
            Ui.OnSta(() =>
            {
                var model = RunModel("plan");
                using (var main = Main())
                {
                    var view = Plan(main, model);
                    // The model's own layers: the grid is among them.
                    Assert.Contains(view.LayerManager.OfType<GridLayer>(), g => g.Model == model);

                    // The water depth at noon, then the current of the bottom layer at noon.
                    var depth = (EE_Surface)AddResult(view, model, Parameters.WaterDepth, 12, 0);
                    Assert.Equal(12, depth.TimeIdx);
                    // Each cell in one colour, as the surface options' Interpolate box unchecked draws it.
                    depth.IsInterpolated = false;
                    var vectors = AddResult(view, model, Parameters.VelVec, 12, 1);
                    Assert.Equal(1, vectors.LayerOption);
                    view.LoadPolylines(overlay);
                    view.ReDraw();
                    Ui.Settle(600);

                    Bitmap picture = view.GetBitmap();
                    picture.Save(Path.Combine(Path.GetTempPath(), "views-plan.png"));
                    // Each cell in the colour of its depth at noon (away from the centre, where the
                    // arrow starts).
                    float[] atNoon = model.Parameters.GetParameter(Parameters.WaterDepth).GetPlanViewValues(-1, 12, new LayerOptions())[0];
                    var colours = new HashSet<int>();
                    for (int l = 0; l < model.Grid.LC; l++)
                    {
                        Cell c = model.Grid.Cells[l];
                        PointF p = Pixel(view, c.Xc - 30, c.Yc - 30);
                        Color seen = picture.GetPixel((int)p.X, (int)p.Y);
                        Assert.True(Near(seen, depth.ColorRamp.Interpolate(atNoon[l])), $"cell {c.Col},{c.Row}: {seen} for {atNoon[l]}");
                        colours.Add(seen.ToArgb());
                    }
                    Assert.True(colours.Count > 2, "the depths are drawn in more than two colours");
                    // The overlay line runs along y = 390 over the cells.
                    PointF onLine = Pixel(view, 470, 390);
                    Assert.False(Near(picture.GetPixel((int)onLine.X, (int)onLine.Y), depth.ColorRamp.Interpolate(atNoon[1])), "the overlay line");
                    // The legend stands over the view and shows the depth ramp.
                    var legend = Ui.Field<EE_Legend>(view, "m_legend");
                    Assert.True(legend.Visible);
                    var shot = new Bitmap(legend.Width, legend.Height);
                    legend.DrawToBitmap(shot, new Rectangle(0, 0, shot.Width, shot.Height));
                    Assert.Contains(Enumerable.Range(0, shot.Width), x => Enumerable.Range(0, shot.Height).Any(y => Near(shot.GetPixel(x, y), depth.ColorRamp.Interpolate(atNoon.Max()))));

                    // The layer control's menu > Graticule: the view draws it, and the rest of its frame, with no error.
                    var errors = new List<Exception>();
                    System.Threading.ThreadExceptionEventHandler caught = (s, e) => errors.Add(e.Exception);
                    Application.ThreadException += caught;
                    try
                    {
                        Ui.Field<ContextMenu>(Ui.Field<LayerControl>(view, "layerControl"), "m_menu").MenuItems.Cast<MenuItem>().Single(m => Equals(m.Tag, 6)).PerformClick();
                        view.GetBitmap();
                        Ui.Settle();
                    }
                    finally { Application.ThreadException -= caught; }
                    Assert.Single(view.LayerManager.OfType<GraticuleLayer>());
                    Assert.Empty(errors);
                    view.Close();
                }
                return true;
            });
        }
        finally { File.Delete(overlay); }
    }

    /// <summary>
    /// The main window with the model folder named on its command line, shown behind the licence
    /// check by the test's own call (the program's pre-release state, open today).
    /// </summary>
    static frmMain MainWindow(string folder)
    {
        Act_Program.PMCBypass = true;
        Act_Program.PMCBegin = DateTime.Today.AddDays(-1);
        Act_Program.PMCEnd = DateTime.Today.AddDays(1);
        Act_Program.Init();
        var main = new frmMain(new[] { folder });
        main.Show();
        WaitFor(() => main.ActiveModel != null && main.ActiveModel.Results.IsOutputWSReady);
        return main;
    }

    /// <summary>Opens a view through the main window's View menu item; it becomes the active window.</summary>
    static T OpenView<T>(frmMain main, string item) where T : Form
    {
        Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
        Ui.Settle(800);
        return Assert.IsType<T>(main.ActiveMdiChild);
    }

    // The boxes other than the layout dialog (an error box, say) that Layout closed.
    static readonly List<string> closed = new List<string>();

    /// <summary>Answers the layout settings dialog with the file, Include Layout ticked if asked, and OK; closes any other box.</summary>
    static DialogAnswer Layout(string file, bool include = false)
    {
        return new DialogAnswer(f =>
        {
            if (!(f is EVRALIX.EE.frmSaveLoadSettings)) { closed.Add(f.Text); f.Close(); return; }
            Ui.Field<TextBox>(f, "textBox1").Text = file;
            if (include) Ui.Field<CheckBox>(f, "checkBox1").Checked = true;
            Ui.Click(f, "btnSLOKAsp");
        });
    }

    /// <summary>Loads a layout through the main window's item with no such view open: a new view takes it.</summary>
    static T LoadIntoNewView<T>(frmMain main, string item, string file, bool include = false) where T : Form
    {
        Assert.False(main.ActiveMdiChild is T);
        closed.Clear();
        using (Layout(file, include))
            Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
        Ui.Settle(800);
        Assert.Empty(closed);
        return Assert.IsType<T>(main.ActiveMdiChild);
    }

    [Fact]
    public void APlanViewsLayoutSavedThroughTheMenuLoadsIntoANewPlanView()
    {
        string file = Path.Combine(root, "layout.pvw");
        Ui.OnSta(() =>
        {
            using (var main = MainWindow(RunModel("layout2d").WorkPath))
            {
                // View > Plan View; Plan View > Edit Settings: the legend without its time, the view turned.
                var view = OpenView<frmView2D>(main, "viewCellsMap");
                using (new DialogAnswer(f =>
                {
                    Ui.Field<CheckBox>(f, "cbShowTime").Checked = false;
                    Ui.Field<TextBox>(f, "tbAngle").Text = "0.5";
                    Ui.Click(f, "btnOK");
                }))
                    Ui.Field<ToolStripMenuItem>(main, "mnuEditSettings2D").PerformClick();
                // The layer control's Add: the current of the top layer.
                AddResult(view, view.Model, Parameters.VelVec, 0, 2);
                view.WindowState = FormWindowState.Maximized;
                // Plan View > Layout and Legend saves the layout (the window maximised); the view is closed.
                using (Layout(file))
                {
                    Ui.Field<ToolStripMenuItem>(main, "mnuLayout2D").PerformClick();
                    WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 100);
                }
                view.Close();
                // View > Load Plan View Settings with Include Layout in a new plan view (it opens maximised, as the last one was; the user restores it): the saved result layer and window state too.
                var fresh = OpenView<frmView2D>(main, "viewCellsMap");
                var legend = Ui.Field<EE_Legend>(fresh, "m_legend");
                Assert.True(legend.ShowTime);
                fresh.WindowState = FormWindowState.Normal;
                using (Layout(file, true))
                {
                    Ui.Field<ToolStripMenuItem>(main, "mnuLoadPlanSettings").PerformClick();
                    WaitFor(() => !legend.ShowTime);
                }
                Assert.Equal(0.5f, Ui.Field<View2D>(fresh, "m_viewer").Angle);
                Assert.Equal(FormWindowState.Maximized, fresh.WindowState);
                Assert.Contains(fresh.LayerManager.OfType<EFDC_Layer>(), l => l.Parameter.ID == Parameters.VelVec && l.LayerOption == 2);
                fresh.Close();
                // The same with no plan view open: it opens a new plan view for the layout.
                var opened = LoadIntoNewView<frmView2D>(main, "mnuLoadPlanSettings", file, true);
                Assert.False(Ui.Field<EE_Legend>(opened, "m_legend").ShowTime);
                Assert.Equal(0.5f, Ui.Field<View2D>(opened, "m_viewer").Angle);
                Assert.Contains(opened.LayerManager.OfType<EFDC_Layer>(), l => l.Parameter.ID == Parameters.VelVec && l.LayerOption == 2);
                opened.Close();
            }
            return true;
        });
    }

    [Fact]
    public void ThePlanViewZoomsPansAndSelectsACell()
    {
        Ui.OnSta(() =>
        {
            var model = RunModel("zoom");
            using (var main = Main())
            {
                var view = Plan(main, model);
                var viewer = Ui.Field<View2D>(view, "m_viewer");
                double width = viewer.Bounds.SizeX;
                double centre = viewer.Bounds.Center.X;

                // Ctrl and + zoom in: the view takes 20 % off each side.
                Call.Method(view, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Oemplus));
                Assert.Equal(0.6 * width, viewer.Bounds.SizeX, 3);
                // Shift and left pan the view to the west by a fifth of its width.
                Call.Method(view, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.Left));
                Assert.True(viewer.Bounds.Center.X < centre - 1, "panned west");
                view.ViewFullExtent();

                // In select mode a click on a cell selects it.
                view.ChangeMouseModeState(MouseMode.Select);
                var gl = Ui.Field<OpenTK.GLControl>(view, "glControl");
                Cell target = model.Grid.Cell(4, 5);
                PointF p = Pixel(view, target.Xc, target.Yc);
                var click = new MouseEventArgs(MouseButtons.Left, 1, (int)p.X, (int)p.Y, 0);
                Call.Method(gl, "OnMouseDown", click);
                Call.Method(gl, "OnMouseUp", click);
                Assert.Contains(target, view.Selection.Objects);
                Assert.Equal(1, view.Selection.AsGridCells().Count);
                view.Close();
            }
            return true;
        });
    }

    [Fact]
    public void TheCellMapEditorAddsAndRemovesCellsAndTheSavedModelKeepsThem()
    {
        string saved = Path.Combine(root, "cellmap-saved");
        Ui.OnSta(() =>
        {
            var model = RunModel("cellmap");
            using (var main = Main())
            {
                var map = new frmCellMap(main, model.Manager);
                map.Show();
                map.WindowState = FormWindowState.Maximized;
                Ui.Settle(600);
                var cellMap = Assert.IsType<CellMap>(Ui.Field<LayerControl>(map, "layerControl1").SelectedLayer);
                // Its Load went through to the end (the caption hidden), and the label step is changed in its
                // box, shown at its width on the toolbar.
                Assert.False(Ui.Field<Label>(map, "Caption").Visible);
                Assert.Equal(50, Ui.Field<NumericUpDown>(map, "numStep").Width);
                Ui.Field<NumericUpDown>(map, "numStep").Value = 2;
                Assert.Equal(new[] { 2, 2 }, new[] { cellMap.StepI, cellMap.StepJ });

                // Add Cell at column 7, row 7, beside no water cell, adds none.
                Call.Method(map, "mnuAddCell_Click", new MenuItem { Tag = 7 * 1000000 + 7 }, EventArgs.Empty);
                // A new water cell east of the grid (column 6, row 4), as the map's Add Cell item does.
                var add = new MenuItem { Tag = 4 * 1000000 + 6 };
                Call.Method(map, "mnuAddCell_Click", add, EventArgs.Empty);
                Assert.Null(model.Grid.Cell(7, 7));
                // The north-east cell is picked and deactivated.
                Ui.Field<Selection>(map, "m_selection").Clear(false);
                typeof(frmCellMap).GetField("m_cell", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(map, model.Grid.Cell(5, 5));
                Call.Method(map, "mnuDeactivateCell_Click", null, EventArgs.Empty);
                map.Close();
            }
            Directory.CreateDirectory(saved);
            model.SaveASCII(saved, new IODiagnostic(), null, null);
            return true;
        });
        EVRALIX.EFDC.Model opened = Open(saved);
        Assert.NotNull(opened.Grid.Cell(6, 4));
        Assert.True(opened.Grid.Cell(6, 4).IsActive);
        Cell removed = opened.Grid.Cell(5, 5);
        Assert.True(removed == null || !removed.IsActive);
        Assert.Equal(9, opened.Grid.Cells.Count(c => c.IsActive));
    }

    [Fact]
    public void AClickInZoomModeKeepsTheCellMapsView()
    {
        Ui.OnSta(() =>
        {
            var model = RunModel("cellmap-zoom");
            using (var main = Main())
            {
                var map = new frmCellMap(main, model.Manager);
                map.Show();
                Ui.Settle(600);
                var box = Ui.Field<Control>(map, "DrawBox");
                map.ChangeMouseModeState(MouseMode.ZOOM);
                var click = new MouseEventArgs(MouseButtons.Left, 1, box.Width / 2, box.Height / 2, 0);
                Call.Method(map, "DrawBox_MouseDown", box, click);
                Call.Method(map, "DrawBox_MouseUp", box, click);
                Bounds bounds = Ui.Field<View2D>(map, "m_viewer").Bounds;
                Assert.True(bounds.SizeX > 0 && bounds.SizeY > 0);
                map.Close();
            }
            return true;
        });
    }

    [Fact]
    public void A3DTurnWithANegativeStepStopsAfterOneFullTurn()
    {
        var turn = new AnimateRotationZOptions { Step = -10, Cyclic = false };
        turn.Reset();
        int steps = 1;
        while (turn.Rotate() && steps < 100) steps++;
        Assert.Equal(36, steps);
    }

    [Fact]
    public void The3DViewDrawsTheGridSurfaceAndItsSettingsChangeTheDrawing()
    {
        Ui.OnSta(() =>
        {
            var model = RunModel("view3d");
            using (var main = Main())
            using (var view = new frmView3D(main, model.Manager))
            {
                view.Show();
                view.Size = new Size(700, 600);
                Ui.Settle(800);
                var gl = Ui.Field<OpenTK.GLControl>(view, "glView");
                Func<Bitmap> draw = () => { gl.Invalidate(); gl.Update(); Ui.Settle(300); gl.MakeCurrent(); return WinCapture.OpenGL2Bitmap(gl, gl.ClientRectangle); };

                Bitmap before = draw();
                before.Save(Path.Combine(Path.GetTempPath(), "views-3d.png"));
                Color background = before.GetPixel(2, 2);
                // The surfaces cover the middle of the view.
                Assert.False(Near(before.GetPixel(before.Width / 2, before.Height / 2), background, 4), "the grid's surfaces");

                // The settings dialog: a red background; its Legend font button answered with an
                // underlined font, then its Time font button with a struck-out one.
                var fonts = 0;
                Exception fontError = null;
                using (new DialogAnswer(f =>
                {
                    if (f is frmView3DSettings)
                    {
                        Ui.Field<ColorBox>(f, "cboBackGround").Color = Color.Red;
                        Ui.Click(f, "btnFont");
                        Ui.Click(f, "btnTimeFont");
                        Ui.Click(f, "btnApply");
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    try
                    {
                        var dialog = Ui.Field<CommonDialog>(f, "owner");
                        Func<string, object> part = n => typeof(FontDialog).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                        ((CheckBox)part(fonts++ == 0 ? "underlinedCheckBox" : "strikethroughCheckBox")).Checked = true;
                        ((Button)part("okButton")).PerformClick();
                    }
                    catch (Exception e) { fontError = e; f.Close(); }
                }))
                    view.EditSettings();
                Assert.Null(fontError);
                var legend = Ui.Field<EE_Legend>(view, "m_legend");
                Assert.Equal(new[] { true, false }, new[] { legend.TextFont.Underline, legend.TextFont.Strikeout });
                Assert.Equal(new[] { false, true }, new[] { legend.TimeFont.Underline, legend.TimeFont.Strikeout });
                Bitmap after = draw();
                Color corner = after.GetPixel(2, 2);
                Assert.True(corner.R > 150 && corner.G < 100 && corner.B < 100, "background " + corner);
                Assert.False(Near(after.GetPixel(after.Width / 2, after.Height / 2), Color.Red), "the surfaces stay");

                // The layer control's Open Layer from File: the open dialog's entry of each kind lists its file, picked and opened as a layer
                // of that kind with no error box: a grid file, a Surfer ASCII and an ArcGIS ASCII grid (as the DEM layer's writers write
                // them), a label file the label layer writes (space separated) with a tab and a comma separated line added, and a line the
                // overlay's KML export writes.
                File.WriteAllLines(Path.Combine(root, "grid.asc"), new[] { "* grid", "Coordinate System = Cartesian", "2 2", "0 0 0",
                    " ETA=    1   300   600", " ETA=    2   300   600", " ETA=    1   300   300", " ETA=    2   600   600" });
                File.WriteAllLines(Path.Combine(root, "surfer.asc"), new[] { "DSAA", "3 2", "300 600", "300 600", "1 6", "1 2 3 ", "4 5 6 " });
                File.WriteAllLines(Path.Combine(root, "arcgis.asc"), new[] { "ncols 3", "nrows 2", "xllcorner 300.00000000",
                    "yllcorner 300.00000000", "cellsize 100.00000000", "NODATA_value -999", "1 2 3 ", "4 5 6 " });
                var labels = new LabelLayer(1);
                labels.Add("mouth", 450, 450, 0);
                labels.ExportToFile(Path.Combine(root, "labels.txt"));
                File.AppendAllLines(Path.Combine(root, "labels.txt"), new[] { "300\t600\t2\tgate", "600, 300,river bar" });
                var line = new OverlayLayer(1);
                line.Add(new List<EVRALIX.Point3D> { new EVRALIX.Point3D(300, 300, 0), new EVRALIX.Point3D(600, 600, 0) });
                line.ExportToFileKML(Path.Combine(root, "line.kml"), 17);
                FolderSettings.SetWorkingFolder(root);
                foreach (var pick in new[] { new[] { "Grid", "grid.asc" }, new[] { "Grid", "surfer.asc" }, new[] { "Grid", "arcgis.asc" }, new[] { "Label", "labels.txt" }, new[] { "Google", "line.kml" } })
                {
                    Exception error = null;
                    using (new DialogAnswer(f =>
                    {
                        try
                        {
                            var dialog = Ui.Field<CommonDialog>(f, "owner");
                            Func<string, object> part = n => typeof(FileDialog).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                            var kinds = (ComboBox)part("fileTypeComboBox");
                            kinds.SelectedIndex = kinds.Items.Cast<object>().ToList().FindIndex(k => k.ToString().StartsWith(pick[0]));
                            Ui.Settle();
                            ListViewItem listed = ((ListView)part("mwfFileView")).Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == pick[1]);
                            if (listed != null) listed.Selected = true;
                            ((Button)part(listed != null ? "openSaveButton" : "cancelButton")).PerformClick();
                        }
                        catch (Exception e) { error = e; f.Close(); }
                    }))
                        Ui.Field<ContextMenu>(view.LayerControl, "m_menu").MenuItems.Cast<MenuItem>().Single(m => m.Text.StartsWith("Open Layer")).PerformClick();
                    Assert.Null(error);
                }
                Assert.Contains(view.LayerControl.Layers.OfType<Layer>(), l => l.Name == "grid");
                // Each ASCII grid is a DEM layer of its size and values (Surfer: rows from the bottom; ArcGIS: rows from the top).
                var surfer = view.LayerControl.Layers.OfType<DemLayer>().Single(l => l.Name == "surfer");
                Assert.Equal(new[] { 3, 2 }, new[] { surfer.NX, surfer.NY });
                Assert.Equal(6f, Ui.Field<float[,]>(surfer, "m_data")[1, 2]);
                var arcgis = view.LayerControl.Layers.OfType<DemLayer>().Single(l => l.Name == "arcgis");
                Assert.Equal(new[] { 3, 2 }, new[] { arcgis.NX, arcgis.NY });
                Assert.Equal(6f, Ui.Field<float[,]>(arcgis, "m_data")[0, 2]);
                // The label layer holds the file's three labels: their positions (the tab separated line's Z) and text.
                var read = view.LayerControl.Layers.OfType<LabelLayer>().Single(l => l.Name == "labels").Labels.Labels;
                Assert.Equal(3, read.Count);
                Assert.Equal(new[] { "450 450 0 mouth", "300 600 2 gate", "600 300 0 river bar" },
                    read.Select(l => l.Position.X + " " + l.Position.Y + " " + l.Position.Z + " " + l.Text));
                Assert.Contains(view.LayerControl.Layers.OfType<OverlayLayer>(), l => l.Type == LayerType.Keyhole);
            }
            return true;
        });
    }

    [Fact]
    public void A3DViewsLayoutSavedThroughItsLayerControlLoadsIntoANewView()
    {
        string file = Path.Combine(root, "layout.3dv");
        Ui.OnSta(() =>
        {
            using (var main = MainWindow(RunModel("layout3d").WorkPath))
            {
                // View > 3D View; the toolbar's 3D settings: an exaggeration of 25.
                var view = OpenView<frmView3D>(main, "viewMap3D");
                using (new DialogAnswer(f =>
                {
                    Ui.Field<TextBox>(f, "txtVE").Text = "25";
                    Ui.Click(f, "btnApply");
                    f.DialogResult = DialogResult.OK;
                }))
                    Ui.Field<ToolStripButton>(main, "tb3DSettings").PerformClick();
                // The layer control's Save Layout saves the layout; the view is closed.
                using (Layout(file))
                {
                    Ui.Click(view.LayerControl, "btnSave");
                    WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 100);
                }
                view.Close();
                // View > Load 3D View Settings in a new 3D view.
                var fresh = OpenView<frmView3D>(main, "viewMap3D");
                Assert.NotEqual(25, fresh.Viewer.VerticalExaggeration);
                using (Layout(file))
                {
                    Ui.Field<ToolStripMenuItem>(main, "mnuLoad3DSettings").PerformClick();
                    WaitFor(() => fresh.Viewer.VerticalExaggeration == 25);
                }
                fresh.Close();
                // The same with no 3D view open: it opens a new 3D view for the layout.
                var opened = LoadIntoNewView<frmView3D>(main, "mnuLoad3DSettings", file);
                Assert.Equal(25, opened.Viewer.VerticalExaggeration);
                opened.Close();
            }
            return true;
        });
    }

    [Fact]
    public void TheViewsTimeStepsAreCapturedToAnAviThatFfprobeReads()
    {
        string film = Path.Combine(root, "plan.avi");
        Ui.OnSta(() =>
        {
            var model = RunModel("capture");
            using (var main = Main())
            {
                var view = Plan(main, model);
                AddResult(view, model, Parameters.WaterDepth, 0, 0);
                // The animation: every second step of the day at 5 frames a second, through the export dialog.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<TextBox>(f, "textBox3").Text = film;
                    Ui.Field<TextBox>(f, "textBox1").Text = "5";
                    Ui.Field<TextBox>(f, "textBox2").Text = "2";
                    Ui.Click(f, "btnOK");
                }))
                    view.ExportAVI_Event(null, EventArgs.Empty);
                view.Close();
            }
            return true;
        });
        var ffprobe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=codec_type,width,height,nb_read_frames,avg_frame_rate -of default=nw=1 \"" + film + "\"")
            { RedirectStandardOutput = true, UseShellExecute = false });
        string info = ffprobe.StandardOutput.ReadToEnd();
        ffprobe.WaitForExit();
        Assert.Equal(0, ffprobe.ExitCode);
        Assert.Contains("codec_type=video", info);
        Assert.Contains("avg_frame_rate=5/1", info);
        // 25 records: the first, then every second one from the second to the 24th (13 frames).
        Assert.Contains("nb_read_frames=13", info);
    }

    [Fact]
    public void AnAnimationsStartTimeThatIsNoNumberKeepsItsDialogOpen()
    {
        Ui.OnSta(() =>
        {
            using (var main = MainWindow(RunModel("wincapt").WorkPath))
            {
                var result = DialogResult.Abort;
                Exception error = null;
                // Create Animation: a start time that is no number and OK (its message box closed), then Cancel.
                using (new DialogAnswer(f =>
                {
                    if (!(f is frmWinCapt)) { f.Close(); return; }
                    try { Ui.Field<TextBox>(f, "txtStartTime").Text = "noon"; Ui.Click(f, "btnOK"); result = f.DialogResult; }
                    catch (Exception e) { error = e; }
                    f.DialogResult = DialogResult.Cancel;
                }))
                    Ui.Field<ToolStripMenuItem>(main, "output_CreateAVIMovie").PerformClick();
                Assert.Null(error);
                Assert.Equal(DialogResult.None, result);
            }
            return true;
        });
    }

    [Fact]
    public void AFieldIsInterpolatedFromScatteredPointsOntoTheCells()
    {
        string points = Path.Combine(root, "points.xyz");
        Directory.CreateDirectory(root);
        // Soundings at the corners of the grid and one in the middle cell.
        File.WriteAllLines(points, new[] { "300 300 -1", "600 300 -3", "300 600 -5", "600 600 -7", "450 450 -4" });
        float[] result = Ui.OnSta(() =>
        {
            var model = RunModel("interp");
            float[] bottom = model.Grid.Cells.Select(c => c.BELV).ToArray();
            using (var form = new frmInterp2D(model.Grid, bottom))
            {
                form.Show();
                Ui.Settle();
                // The data file as the Add button lists it; inverse distance from the points.
                Ui.Field<List<FileItem>>(form, "m_files").Add(new FileItem(points));
                Ui.Field<RadioButton>(form, "m_ovrGrad").Checked = true;
                using (new DialogAnswer(f => f.Close()))
                    Ui.Click(form, "m_applyButton");
                Ui.Click(form, "m_okButton");
                return form.Results;
            }
        });
        Assert.Equal(9, result.Length);
        // The middle cell takes its own sounding, every cell lies within the soundings' range.
        int middle = 4;
        Assert.Equal(-4f, result[middle], 1);
        Assert.All(result, z => Assert.InRange(z, -7.01f, -0.99f));
        // The shallow corner's cell is shallower than the deep corner's.
        Assert.True(result[0] > result[8]);
    }

    [Fact]
    public void APlanViewOpenedWithNoModelFinishesItsSetup()
    {
        Ui.OnSta(() =>
        {
            using (var main = Main())
            {
                var view = new frmView2D(main, new ModelManager());
                view.Show();
                Ui.Settle(600);
                // The Load handler ran to its end: the legend it makes last is there.
                Assert.NotNull(Ui.Field<EE_Legend>(view, "m_legend"));
                view.Close();
            }
            return true;
        });
    }

    [Fact]
    public void APlanViewsXScaleLeftBlankInItsSettingsKeepsItsValue()
    {
        Ui.OnSta(() =>
        {
            var model = RunModel("scale");
            using (var main = Main())
            {
                var view = Plan(main, model);
                var viewer = Ui.Field<View2D>(view, "m_viewer");
                float before = viewer.Scale.X;
                Exception error = null;
                // Edit Settings: the X scale box cleared, then OK.
                using (new DialogAnswer(f =>
                {
                    try { Ui.Field<TextBox>(f, "tbSXScale").Text = ""; Ui.Click(f, "btnOK"); }
                    catch (Exception e) { error = e; f.Close(); }
                }))
                    view.EditSetting();
                Assert.Null(error);
                Assert.Equal(before, viewer.Scale.X);
                view.Close();
            }
            return true;
        });
    }

    [Fact]
    public void AnEnteredValueThatIsNoNumberRevisesNoCell()
    {
        float[] bottom = null;
        float[] result = Ui.OnSta(() =>
        {
            var model = RunModel("interp-value");
            bottom = model.Grid.Cells.Select(c => c.BELV).ToArray();
            using (var form = new frmInterp2D(model.Grid, bottom))
            {
                form.Show();
                Ui.Settle();
                // The entered value (the default choice) typed with its unit.
                Ui.Field<TextBox>(form, "m_ovrParam").Text = "2.5 m";
                using (new DialogAnswer(f => f.Close()))
                    Ui.Click(form, "m_applyButton");
                return Ui.Field<float[]>(form, "m_Z");
            }
        });
        Assert.Equal(bottom, result);
    }

    [Fact]
    public void ExitAnsweredNoKeepsTheMainWindowAndItsViewsOpen()
    {
        Ui.OnSta(() =>
        {
            using (var main = MainWindow(RunModel("exit-no").WorkPath))
            {
                var view = OpenView<frmView2D>(main, "viewCellsMap");
                // File > Exit, its question answered No.
                using (new DialogAnswer(f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick()))
                {
                    Ui.Field<ToolStripMenuItem>(main, "mnuExit").PerformClick();
                    Ui.Settle();
                }
                Assert.True(main.Visible);
                Assert.False(view.IsDisposed);
                Assert.Contains(view, main.MdiChildren);
            }
            return 0;
        });
    }

    [Fact]
    public void ARightClickOnTheModelFolderBoxWithNoModelOpenDoesNothing()
    {
        Ui.OnSta(() =>
        {
            using (var main = new frmMain())
                Call.Method(Ui.Field<ToolStripTextBox>(main, "txtActiveGEOMFile"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            return 0;
        });
    }

    [Fact]
    public void AFileRemovedFromTheLayerInterpolationListIsNotUsed()
    {
        Directory.CreateDirectory(root);
        string kept = Path.Combine(root, "kept.xyz"), removed = Path.Combine(root, "removed.xyz");
        File.WriteAllLines(kept, new[] { "300 300 -2", "600 300 -2", "300 600 -2", "600 600 -2" });
        File.WriteAllLines(removed, new[] { "450 450 -9" });
        float[][] result = Ui.OnSta(() =>
        {
            var model = RunModel("interp-layer");
            float[][] values = Enumerable.Range(0, model.Grid.LC).Select(i => new float[model.Grid.KC]).ToArray();
            using (var form = new frmInterpLayer(model.Grid, values))
            {
                form.Show();
                Ui.Settle();
                // Both files as the Open button lists them for the surface source, then the first removed.
                var data = Ui.Field<List<object>>(form, "m_data");
                foreach (string file in new[] { removed, kept })
                {
                    var layer = new OverlayLayer(data.Count + 1, false);
                    layer.ReadFromFile(file, true);
                    data.Add(layer);
                    Ui.Field<List<FileItem>>(form, "m_files").Add(new FileItem(file));
                }
                var list = Ui.Field<ListBox>(form, "lstLayerList");
                list.DataSource = data;
                list.SelectedIndex = 0;
                Ui.Click(form, "btnRemove");
                Ui.Field<RadioButton>(form, "radSurface").Checked = true;
                using (new DialogAnswer(f => f.Close()))
                    Ui.Click(form, "btnApply");
                Ui.Click(form, "btnOK");
                return form.Results;
            }
        });
        Assert.All(result, cell => Assert.Equal(-2f, cell[0], 3));
    }
}

/// <summary>Calls a control's own (non-public) method, as Windows Forms does for its events.</summary>
static class Call
{
    public static object Method(object target, string name, params object[] args)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            var m = t.GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m != null) return m.Invoke(target, args);
        }
        throw new MissingMethodException(target.GetType().Name, name);
    }
}
