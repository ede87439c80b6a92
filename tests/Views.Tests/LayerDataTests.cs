using System;
using System.IO;
using System.Linq;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using Xunit;

/// <summary>
/// The data behind the view layers: a composite surface or velocity field pairs its cells again
/// when its layers or its same-grid setting change, a composite surface pairs every cell of a base
/// grid larger than the secondary's;
/// a surface's data-loading event reloads the time step it names; a habitat layer keeps the cells
/// its criteria or curve file allows.
/// </summary>
public class LayerDataTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "layerdata-tests-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
    }

    /// <summary>An n x n block of 100 m water cells, from column 3 or, shifted, from column 4.</summary>
    static EVRALIX.EFDC.Model Block(int n, bool shifted = false)
    {
        var model = new EVRALIX.EFDC.Model();
        var grid = new Grid(model) { IC = n + 5, JC = n + 4 };
        for (int j = 3; j < 3 + n; j++)
            for (int i = 3; i < 3 + n; i++)
            {
                Cell cell = null;
                grid.AddCell(shifted ? i + 1 : i, j, ref cell);
            }
        foreach (Cell cell in grid.Cells)
        {
            double x = 100.0 * cell.Col, y = 100.0 * cell.Row;
            cell.X = new[] { x, x, x + 100, x + 100 };
            cell.Y = new[] { y, y + 100, y + 100, y };
            cell.Xc = x + 50;
            cell.Yc = y + 50;
            cell.BELV = (float)(cell.Col + 10 * cell.Row);
        }
        model.Grid = grid;
        model.Grid.Model = model;
        model.Grid.IsReady = true;
        model.Parameters.AddParameters();
        return model;
    }

    static EE_Surface Bed(EVRALIX.EFDC.Model model)
    {
        return new EE_Surface(1, model, model.GetParameter(Parameters.Bottom_Elevation), model.Grid.Cells.Select(c => c.BELV).ToArray(), false, View3DType.None);
    }

    [Fact]
    public void ACompositePairsItsCellsAgainWhenItsSurfacesOrItsSameGridSettingChange()
    {
        // Secondary minus base; then a larger grid, its bed doubled less its bed: each cell's bed.
        var composite = new CompositeLayer(1) { Kind = ComposeType.Subtrahend, SameGrid = true };
        composite.AssignData(Bed(Block(3)), Bed(Block(3)));
        var larger = Bed(Block(4));
        var doubled = Bed(Block(4));
        for (int i = 0; i < doubled.Data.Length; i++) doubled[i] *= 2;
        composite.AssignData(larger, doubled);
        Assert.Equal(larger.Data, composite.Data);

        // A block one column east: paired by position once the grids are no longer the same, so
        // the cells both blocks hold give 0 and the base's first column has no partner.
        composite.AssignData(larger, Bed(Block(4, true)));
        composite.SameGrid = false;
        composite.AssignData();
        Assert.All(composite.Data, d => Assert.True(d == 0 || float.IsNaN(d), d.ToString()));
        Assert.Equal(4, composite.Data.Count(float.IsNaN));

        // The same for a composite of velocities, each cell's x component its column: the one
        // column shift, 1 in every cell while the grids are the same, is gone once they are not.
        var vectors = new CompositeVector(1) { Kind = ComposeType.Subtrahend, SameGrid = true };
        vectors.AssignData(Columns(Block(4)), Columns(Block(4, true)));
        Assert.All(vectors.Values, v => Assert.Equal(1, v[1]));
        vectors.SameGrid = false;
        vectors.AssignData();
        Assert.All(vectors.Values, v => Assert.True(v[1] == 0 || float.IsNaN(v[1]), v[1].ToString()));
    }

    static EE_Vector2D Columns(EVRALIX.EFDC.Model model)
    {
        var x = model.Grid.Cells.Select(c => (float)c.Col).ToArray();
        return new EE_Vector2D(1, model, new VelocityVector(model), new[] { x, new float[x.Length] }, View3DType.None);
    }

    [Fact]
    public void ACompositeOverALargerBaseGridPairsEveryBaseCell()
    {
        // A 4 x 4 base over a 3 x 3 secondary in its south-west corner, on different grids: the
        // nine shared cells give 0 and the seven others have no partner.
        var composite = new CompositeLayer(1) { Kind = ComposeType.Subtrahend, SameGrid = false };
        composite.AssignData(Bed(Block(4)), Bed(Block(3)));
        Assert.Equal(9, composite.Data.Count(d => d == 0));
        Assert.Equal(7, composite.Data.Count(float.IsNaN));
    }

    [Fact]
    public void ASurfacesDataLoadingEventReloadsTheTimeStepItNames()
    {
        var model = ModelRuns.Run(Path.Combine(root, "loading"));
        var depth = model.GetParameter(Parameters.WaterDepth);
        // The water depth surface at the first step, as the plan view builds it; then the step of
        // 18:00 loaded through its data-loading event.
        EFDC_Layer layer = null;
        depth.BuildLayer2DH(ref layer, -1, 0, new LayerOptions());
        float[] first = (float[])((EE_Surface)layer).Data.Clone();
        float[] evening = depth.GetPlanViewValues(-1, 18, new LayerOptions())[0];
        Assert.NotEqual(first, evening);
        layer.OnDataLoading(layer, new EFDCDataEventArgs(model, depth, layer.Level, 18, null, layer.ClassOption, layer.LayerOption));
        Assert.Equal(evening, ((EE_Surface)layer).Data);
    }

    [Fact]
    public void AHabitatLayerKeepsTheCellsWhoseBedIsInTheElevationRangeOfItsFile()
    {
        var model = ModelRuns.Run(Path.Combine(root, "habitat"));
        // One criterion, the bottom elevation from -4.2 to -3; the bed is -3.5, -4 and -4.5 in
        // columns 3, 4 and 5.
        string file = Path.Combine(root, "habitat", "bed.hcl");
        string[] bed = { "[VAR1]", "VariableName=Bed", "iParam=-3", "Layer=0", "vMin=-4.2", "vMax=-3" };
        File.WriteAllLines(file, bed.Concat(new[] { "[HCL]", "Variables=1" }));
        // As the plan view wraps the selected surface in a habitat layer, its criteria file chosen.
        EFDC_Layer surface = null;
        model.GetParameter(Parameters.WaterDepth).BuildLayer2DH(ref surface, -1, 0, new LayerOptions());
        var habitat = new HabitatLayer(surface.ID, surface) { Opt = 2 };
        habitat.Critical.TideLine = file;
        habitat.GetData();
        Assert.Equal(model.Grid.Cells.Select(c => c.Col < 5 ? 1f : float.NaN), habitat.Data);

        // With a second criterion over a layer range: the speed over both layers from 0 to 100.
        File.WriteAllLines(file, bed.Concat(new[] { "[VAR2]", "VariableName=Speed", "iParam=-10", "Layer=-1", "KMin=0", "KMax=2", "vMin=0", "vMax=100", "[HCL]", "Variables=2" }));
        habitat.GetData();
        Assert.Equal(model.Grid.Cells.Select(c => c.Col < 5 ? 1f : float.NaN), habitat.Data);

        // A suitability curve file of the same ranges, suitability 1 along each curve.
        habitat.Critical.TideLine = Path.ChangeExtension(file, "hsc");
        File.WriteAllLines(habitat.Critical.TideLine, new[] { "[VAR1]", "VariableName=Bed", "iParam=-3", "HSCData=2", "X1=-4.2", "Y1=1", "X2=-3", "Y2=1",
            "[VAR2]", "VariableName=Speed", "iParam=-10", "Layer=-1", "KMin=0", "KMax=2", "HSCData=2", "X1=0", "Y1=1", "X2=100", "Y2=1", "[HSC]", "Variables=2" });
        habitat.Opt = 3;
        habitat.GetData();
        Assert.Equal(model.Grid.Cells.Select(c => c.Col < 5 ? 1f : float.NaN), habitat.Data);
    }
}
