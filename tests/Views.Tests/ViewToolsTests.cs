using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using PelriRio;
using Xunit;

/// <summary>
/// The view tools' dialogs on a model the program writes, runs and opens (ModelRuns): the cell map
/// editor's resize dialog grows and shrinks the map, which the saved model keeps; the plan view's
/// slope tool fills the bed elevation with a plane and its Delete Values keeps the cells' bed; a drag
/// moves every selected 3D object alike; Ctrl+H on a layer that is no model layer tells so; a cell
/// of several boundary groups has its cell or a group removed from the group chosen in the right-click
/// menu, and the model's flow cell count follows. The licence state is the test's own.
/// </summary>
public class ViewToolsTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "viewtools-tests-" + Guid.NewGuid().ToString("N"));

    public ViewToolsTests()
    {
        LicInfo.IsActivated = true;
        LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
    }

    public void Dispose()
    {
        LicInfo.IsActivated = false;
        LicInfo.FeatFNO = "";
        try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
    }

    static Form Main()
    {
        var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1000, 760) };
        main.Show();
        return main;
    }

    [Fact]
    public void TheResizeDialogAddsColumnsAtTheStartAndRemovesARowAtTheEndAndTheSavedModelKeepsThem()
    {
        string saved = Path.Combine(root, "resized");
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "resize"));
            using (var main = Main())
            {
                var map = new frmCellMap(main, model.Manager);
                map.Show();
                Ui.Settle(600);
                // Two columns added at the west edge, one row taken off the north edge.
                using (new DialogAnswer(f =>
                {
                    Ui.Field<NumericUpDown>(f, "nudColumns").Value = 2;
                    Ui.Field<RadioButton>(f, "rbColumnsStart").Checked = true;
                    Ui.Field<NumericUpDown>(f, "nudRows").Value = 1;
                    Ui.Field<RadioButton>(f, "rbRowsRemove").Checked = true;
                    Ui.Field<RadioButton>(f, "rbRowsEnd").Checked = true;
                    Ui.Click(f, "btnOK");
                }))
                    Ui.Field<ToolStripButton>(map, "resizeMapButton").PerformClick();
                map.Close();
            }
            Assert.Equal(9, model.Grid.IC);
            Assert.Equal(6, model.Grid.JC);
            Directory.CreateDirectory(saved);
            model.SaveASCII(saved, new IODiagnostic(), null, null);
            return true;
        });
        EVRALIX.EFDC.Model opened = ModelRuns.Open(saved);
        Assert.Equal(9, opened.Grid.IC);
        Assert.Equal(6, opened.Grid.JC);
        // The 3 x 3 water cells moved two columns east (columns 5..7, rows 3..5).
        Assert.Equal(9, opened.Grid.Cells.Count(c => c.IsActive));
        Assert.True(opened.Grid.Cells.All(c => c.Col >= 5 && c.Col <= 7 && c.Row >= 3 && c.Row <= 5));
    }

    [Fact]
    public void TheSlopeToolFillsTheBedElevationWithAPlane()
    {
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "slope"));
            using (var main = Main())
            {
                var view = new frmView2D(main, model.Manager);
                view.Show();
                Ui.Settle(600);
                // The plan view's bed elevation layer, shown and made the editable layer.
                var bed = view.LayerManager.OfType<EE_Surface>().First(s => s.Parameter.ID == Parameters.Bottom_Elevation);
                bed.IsVisible = true;
                Ui.Field<LayerControl>(view, "layerControl").SetLayerEditable(bed, true);
                // 10 m at the south-west cell, falling 1 cm a metre eastwards and 2 cm northwards; then the count's message.
                using (new DialogAnswer(f =>
                {
                    if (!(f is frmSlopeIJ)) { f.Close(); return; }
                    Ui.Field<TextBox>(f, "txtBase").Text = (10.0).ToString();
                    Ui.Field<TextBox>(f, "txtSlopeI").Text = (0.01).ToString();
                    Ui.Field<TextBox>(f, "txtSlopeJ").Text = (0.02).ToString();
                    Ui.Click(f, "btnApply");
                }))
                    view.SetIJSlopes();
                view.Close();
            }
            foreach (Cell c in model.Grid.Cells)
                Assert.Equal(10 - (c.Col - 3) - 2 * (c.Row - 3), c.BELV, 3);
            return true;
        });
    }

    static void Call(frmView2D view, string method, params object[] args)
    {
        typeof(frmView2D).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
    }

    [Fact]
    public void DeleteValuesOnTheBedElevationKeepsTheSelectedCellsBed()
    {
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "delete"));
            Cell cell = model.Grid.Cells[4];
            float bed = cell.BELV, depth = cell.Depth;
            using (var main = Main())
            {
                var view = ViewsTests.Plan(main, model);
                var surface = view.LayerManager.OfType<EE_Surface>().First(s => s.Parameter.ID == Parameters.Bottom_Elevation);
                surface.IsVisible = true;
                Ui.Field<LayerControl>(view, "layerControl").SetLayerEditable(surface, true);
                // The cell selected, then the main window's Delete Values, which clears its value on the editable bed surface.
                Ui.Field<Selection>(view, "m_selection").Add(cell);
                view.DeleteSelectedValues();
                view.Close();
            }
            Assert.Equal(bed, cell.BELV);
            Assert.Equal(depth, cell.Depth);
            return true;
        });
    }

    [Fact]
    public void ADragMovesEverySelected3DObjectByTheSameStep()
    {
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "drag"));
            using (var main = Main())
            {
                var view = ViewsTests.Plan(main, model);
                var objects = new[] { new Object3D(1), new Object3D(2) };
                // Two overlay objects selected in object-select mode, the mouse down at (300, 300), then moved 40 pixels right.
                Ui.Field<Selection>(view, "m_selection").AddRange(objects);
                typeof(frmView2D).GetField("m_selectObject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, true);
                typeof(frmView2D).GetField("m_lastLoc", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, new System.Drawing.Point(300, 300));
                Call(view, "glControl_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 340, 300, 0));
                view.Close();
                Assert.True(objects[0].Position.X > 0);
                Assert.Equal(objects[0].Position, objects[1].Position);
            }
            return true;
        });
    }

    [Fact]
    public void CtrlHOnALayerThatIsNoModelLayerSaysNoLayerIsSelected()
    {
        var shown = new List<string>();
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "habitat"));
            using (var main = Main())
            {
                var view = ViewsTests.Plan(main, model);
                var layers = Ui.Field<LayerControl>(view, "layerControl");
                // The layer control's menu > Graticule adds the map grid and selects it.
                Ui.Field<ContextMenu>(layers, "m_menu").MenuItems.Cast<MenuItem>().Single(m => Equals(m.Tag, 6)).PerformClick();
                Assert.IsType<GraticuleLayer>(layers.SelectedLayer);
                using (new DialogAnswer(f => { shown.Add(f.Text); f.Close(); }))
                    Call(view, "frmView2DBC_KeyDown", view, new KeyEventArgs(Keys.Control | Keys.H));
                view.Close();
            }
            return true;
        });
        Assert.Equal(new[] { "No layer" }, shown);
    }

    [Fact]
    public void ACellOfSeveralBoundaryGroupsHasItsCellOrAGroupRemovedFromTheGroupChosenInItsMenu()
    {
        Ui.OnSta(() =>
        {
            var model = ModelRuns.Run(Path.Combine(root, "shared"));
            // Three flow groups share cell (4,4): A also has (5,4), C also has (3,4).
            foreach (var g in new[] { new { Name = "A", Cells = new[] { 4, 5 } }, new { Name = "B", Cells = new[] { 4 } }, new { Name = "C", Cells = new[] { 4, 3 } } })
                using (var add = new frmBcAddGroup(model, g.Cells.Select(i => model.Grid.Cell(i, 4)).ToArray(), null, BoundaryType.Flow))
                {
                    Ui.Field<ComboBox>(add, "cboType").SelectedIndex = (int)BoundaryType.Flow - 1;
                    Ui.Field<TextBox>(add, "textBox1").Text = g.Name;
                    Ui.Click(add, "buttonOK");
                    // The group's type, as the flow editor's OK sets it.
                    model.BcGroupFlow.Last().Type = BoundaryType.Flow;
                }
            EE_BoundaryDataEdit.UpdateBC(model);
            Cell shared = model.Grid.Cell(4, 4);
            using (var main = Main())
            {
                var view = ViewsTests.Plan(main, model);
                var boundaries = view.LayerManager.OfType<BoundaryLayer>().Single();
                boundaries.IsVisible = true;
                Ui.Field<LayerControl>(view, "layerControl").EditingLayer = boundaries;
                Ui.Field<Selection>(view, "m_selection").Add(shared);
                // The cell right-clicked, its item's entry for the group clicked, and a question answered Yes.
                ContextMenu menu = Ui.Field<ContextMenu>(view, "m_menu");
                Action<string, string> choose = (item, group) =>
                {
                    MenuItem chosen = null;
                    EventHandler popup = (s, e) => { chosen = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == item).MenuItems.Cast<MenuItem>().Single(i => i.Text == group); menu.MenuItems.Clear(); };
                    menu.Popup += popup;
                    view.HandleContextMenu(new Point3D(shared.Xc, shared.Yc, 0), System.Drawing.Point.Empty);
                    menu.Popup -= popup;
                    using (new DialogAnswer(f => f.DialogResult = DialogResult.Yes))
                        chosen.PerformClick();
                };
                choose("Add Boundary Condition Group", "C");
                choose("Remove Boundary Cell", "A");
                choose("Remove Boundary Condition Group", "B");
                view.Close();
            }
            Assert.Equal(new[] { "A (5,4)", "C (4,4) (3,4)" },
                model.BcGroupFlow.Select(g => g.Name + string.Concat(g.Cells.Select(c => " " + c.Address(0)))));
            // The flow cell count that the saved model's flow card gives.
            Assert.Equal(3, model.NQSIJ);
            return true;
        });
    }
}
