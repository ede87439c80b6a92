using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Orientation = BitMiracle.LibTiff.Classic.Orientation;
using BitMiracle.LibTiff.Classic;
using EVRALIX;
using Xunit;

// Files read into the layers the views draw, through the layer manager as the program opens them.
public class LayerTests
{
    static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

    [Fact]
    public void AShapefileIsReadIntoAnOverlayLayer()
    {
        var lines = Ui.OnSta(() =>
        {
            var viewer = new View2D();
            // The program asks which attribute labels the shapes: the first column is taken.
            using (new DialogCloser(f => { if (f is frmShapeAttributes) Ui.Click(f, "button1"); else f.Close(); }))
            {
                var layer = (OverlayLayer)new LayerManager(viewer).LoadLayerFromFile(viewer, LayerType.Shapefile, Data("lines.shp"), new CoordTrans());
                return layer.Objects.OfType<Polyline3D>().ToList();
            }
        });
        Assert.Equal(new[] { "Coast", "Canal" }, lines.Select(l => l.Name.Trim()));
        Assert.Equal(new[] { 3, 2 }, lines.Select(l => l.PointCount));
        // With no .prj the shapes are longitude/latitude, projected into the UTM zone of the first
        // point (48): 105 E 10 N is the zone's false easting and k0 times the meridian arc.
        Assert.Equal(500000.0, lines[0].Points[0].X, 3);
        Assert.Equal(1105412.49, lines[0].Points[0].Y, 1);
        Assert.True(lines[1].Points[1].X > 503000);
    }

    static string Temp(string ext) => Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N") + ext);

    static void DeleteAll(string path)
    {
        foreach (string f in Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".*")) File.Delete(f);
    }

    static OverlayLayer Lines(params Point3D[][] lines)
    {
        var layer = new OverlayLayer(1);
        foreach (var pts in lines) layer.Add(new List<Point3D>(pts));
        return layer;
    }

    [Fact]
    public void AShapefileOfPolyLineZKeepsItsZ()
    {
        // One PolyLineZ record (type 13) of three points, with its Z and M arrays.
        double[] x = { 105.0, 105.01, 105.02 }, z = { 1.5, 2.5, 3.5 };
        var content = new MemoryStream();
        using (var w = new BinaryWriter(content))
        {
            w.Write(13);
            foreach (double d in new[] { 105.0, 10.0, 105.02, 10.0 }) w.Write(d);
            w.Write(1); w.Write(3); w.Write(0);
            foreach (double d in x) { w.Write(d); w.Write(10.0); }
            w.Write(1.5); w.Write(3.5); foreach (double d in z) w.Write(d);
            w.Write(0.0); w.Write(0.0); foreach (double d in z) w.Write(0.0);
        }
        byte[] record = content.ToArray();
        Func<int, byte[]> big = v => { var b = BitConverter.GetBytes(v); Array.Reverse(b); return b; };
        string path = Temp(".shp");
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write(big(9994)); w.Write(new byte[20]); w.Write(big((100 + 8 + record.Length) / 2));
            w.Write(1000); w.Write(13);
            foreach (double d in new[] { 105.0, 10.0, 105.02, 10.0, 1.5, 3.5, 0, 0 }) w.Write(d);
            w.Write(big(1)); w.Write(big(record.Length / 2)); w.Write(record);
        }
        try
        {
            var layer = new OverlayLayer(0);
            layer.ReadFromFile(path, false);
            Assert.Equal(z, Assert.Single(layer.Objects.OfType<Polyline3D>()).Points.Select(p => p.Z));
        }
        finally { DeleteAll(path); }
    }

    [Fact]
    public void AShapefileTheOverlayExportsKeepsEachLineApartFromAOnePointLine()
    {
        string path = Temp(".shp");
        try
        {
            var layer = Lines(new[] { new Point3D(0, 0, 0), new Point3D(10, 0, 0) }, new[] { new Point3D(50, 50, 0) },
                new[] { new Point3D(20, 0, 0), new Point3D(30, 0, 0) });
            Assert.True(layer.ExportToFileSHP_Lines(path, 48));
            var read = new OverlayLayer(0);
            read.ReadFromFile(path, false);
            // The one-point line is left out; it does not join the next line.
            Assert.Equal(new[] { 2, 2 }, read.Objects.OfType<Polyline3D>().Select(l => l.PointCount));
        }
        finally { DeleteAll(path); }
    }

    [Fact]
    public void AMifFileTheOverlayExportsIsReadBack()
    {
        string path = Temp(".mif");
        try
        {
            Assert.True(Lines(new[] { new Point3D(300, 300, 0), new Point3D(600, 450, 0), new Point3D(900, 300, 0) }).ExportToFileMIF(path, 48));
            var read = new OverlayLayer(0);
            read.ReadFromFile(path);
            Assert.Equal(new[] { 300.0, 600, 900 }, Assert.Single(read.Objects.OfType<Polyline3D>()).Points.Select(p => p.X));
        }
        finally { DeleteAll(path); }
    }

    [Fact]
    public void AGeoJsonMultiPolygonOfOnePolygonIsRead()
    {
        string path = Temp(".json");
        File.WriteAllText(path, @"{""type"":""FeatureCollection"",""features"":[{""type"":""Feature"",""properties"":{},
            ""geometry"":{""type"":""MultiPolygon"",""coordinates"":[[[[0,0],[100,0],[100,100],[0,0]]]]}}]}");
        try
        {
            var read = new OverlayLayer(0);
            read.ReadFromFile(path);
            Assert.Equal(4, Assert.Single(Assert.Single(read.Objects.OfType<Polygon>()).Rings).PointCount);
        }
        finally { DeleteAll(path); }
    }

    [Fact]
    public void AnOverlayLineExportedToKmlUnderACommaCultureKeepsDotDecimals()
    {
        string path = Temp(".kml");
        var culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // German writes 1,5 for one and a half; KML's tuples are "lon,lat,alt" with dot decimals.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var line = new OverlayLayer(1);
            line.Add(new List<Point3D> { new Point3D(500300.5, 3000300.5, 0), new Point3D(500600.25, 3000600.75, 0) });
            Assert.True(line.ExportToFile(path, 17));
            var kml = new System.Xml.XmlDocument();
            kml.Load(path);
            string[] tuples = kml.GetElementsByTagName("coordinates")[0].InnerText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var prj = new Projection { Zone = 17 };
            prj.Unproject(500300.5, 3000300.5, out double lon, out double lat);
            Assert.Equal(2, tuples.Length);
            Assert.Equal(new[] { Math.Round(lon, 6), Math.Round(lat, 6), 0 },
                tuples[0].Split(',').Select(v => Math.Round(double.Parse(v, CultureInfo.InvariantCulture), 6)));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
            File.Delete(path);
        }
    }

    [Fact]
    public void AGeographicGraticuleInArcMinutesLabelsWestLongitudesBySign()
    {
        var graticule = new GraticuleLayer(1)
        {
            Projection = new Projection { Zone = 31 }, ShowGeographic = true, Units = new UnitArcMinute(),
            Xmin = -1f, Xmax = 0f, DeltaX = 0.5f, Ymin = 27f, Ymax = 28f, DeltaY = 0.5f
        };
        graticule.GenerateLines();
        // The inner meridians -0.5 (0°30' west) and 0, and the parallels 27 to 28.5.
        Assert.Equal(new[] { "-0°30.000'", "0°0.000'", "27°0.000'", "27°30.000'", "28°0.000'", "28°30.000'" },
            graticule.Labels.Select(l => l.Text).Distinct().OrderBy(t => t, StringComparer.Ordinal));
    }

    [Fact]
    public void ALandBoundaryALineExportsIsReadBack()
    {
        string path = Temp(".ldb");
        try
        {
            var line = new Polyline3D();
            line.AddPoints(new List<Point3D> { new Point3D(500000.5, 1100000.25, 0), new Point3D(500100.75, 1100050.5, 0) });
            using (var sw = new StreamWriter(path)) Assert.True(Polyline3D.ExportLdb(sw, line, "Outline 1"));
            var read = new OverlayLayer(0);
            read.ReadFromFile(path);
            var back = Assert.Single(read.Objects.OfType<Polyline3D>());
            Assert.Equal("Outline 1", back.Name);
            Assert.Equal(new[] { 500000.5, 1100000.25, 500100.75, 1100050.5 }, back.Points.SelectMany(p => new[] { p.X, p.Y }));
        }
        finally { DeleteAll(path); }
    }

    [Fact]
    public void AnOverlayLineIsSplitAtOneOfItsPoints()
    {
        var layer = Lines(new[] { new Point3D(0, 0, 0), new Point3D(100, 0, 0), new Point3D(200, 0, 0) });
        layer.SplitAt(new Point3D(100, 0, 0), 1f, true);
        // Both pieces keep the split point.
        Assert.Equal(new[] { "0 100", "100 200" }, layer.Objects.OfType<Polyline3D>().Select(l => string.Join(" ", l.Points.Select(p => p.X))));
    }

    [Fact]
    public void AnAsciiDemIsReadIntoADemLayer()
    {
        var viewer = new View2D();
        var dem = (DemLayer)new LayerManager(viewer).LoadDEMFile(viewer, Data("dem.asc"), "dem", LayerType.DEM_ArcGIS_Ascii, new CoordTrans(), null);
        Assert.Equal(3, dem.NX);
        Assert.Equal(2, dem.NY);
        Assert.Equal(100.0, dem.DX);
        // The no-data cell (-9999) is left out of the limits.
        Assert.Equal(1f, dem.Zmin);
        Assert.Equal(6f, dem.Zmax);
        Assert.Equal(500300.0, dem.Xmax);
    }

    [Fact]
    public void ConvertingADemsHeightsLeavesItsNoDataCells()
    {
        var viewer = new View2D();
        var dem = (DemLayer)new LayerManager(viewer).LoadDEMFile(viewer, Data("dem.asc"), "dem", LayerType.DEM_ArcGIS_Ascii, new CoordTrans(), null);
        dem.ConvertHeight(2f, 10f);
        var z = Ui.Field<float[,]>(dem, "m_data");
        // Rows from the top: the file's second row (4 -9999 6) is row 0.
        Assert.Equal(new[] { 18f, -9999f, 22f }, new[] { z[0, 0], z[0, 1], z[0, 2] });
    }

    [Fact]
    public void ASurfer7DemWithASectionOfAnotherKindIsRead()
    {
        string path = Temp(".grd");
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write(0x42525344); w.Write(4); w.Write(1);                      // header
            w.Write(0x4F464E49); w.Write(12); w.Write(1.5); w.Write(7);       // a section the reader does not use
            w.Write(0x44495247); w.Write(72); w.Write(2); w.Write(3);         // grid: rows, columns
            foreach (double v in new[] { 500000, 1100000, 100, 100, 1, 6, 0, 1.70141e38 }) w.Write(v);
            w.Write(0x41544144); w.Write(48);
            foreach (double v in new double[] { 1, 2, 3, 4, 5, 6 }) w.Write(v);
        }
        try
        {
            var dem = new DemLayer(new View2D(), 1);
            dem.ReadGridSurfer7(path);
            Assert.Equal(new[] { 3, 2 }, new[] { dem.NX, dem.NY });
            Assert.Equal(6f, Ui.Field<float[,]>(dem, "m_data")[1, 2]);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void ScatterPointsExportedAsXyzAreReadBackOnADecimalCommaMachine()
    {
        string path = Temp(".xyz");
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            var viewer = new View2D();
            var scatter = new ScatterLayer(viewer, 1);
            scatter.Objects.Add(new Point3D(500100.5, 1105200.25, -3.75));
            scatter.ExportXYZ(path);
            var back = (ScatterLayer)new LayerManager(viewer).LoadLayerFromFile(viewer, LayerType.ScatterData, path, new CoordTrans());
            var point = (Point3D)back.Objects.Single();
            Assert.Equal(new[] { 500100.5, 1105200.25, -3.75 }, new[] { point.X, point.Y, point.Z });
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            File.Delete(path);
        }
    }

    [Fact]
    public void AGeoTiffIsReadIntoADemLayer()
    {
        string path = Path.Combine(Path.GetTempPath(), "core-dem-" + Guid.NewGuid().ToString("N") + ".tif");
        short[,] z = { { 10, 20, 30 }, { 40, 50, -5 } };
        // The GeoTIFF tags are not among LibTiff's own: they are declared for writing, as a GeoTIFF
        // writer does.
        Tiff.TiffExtendProc parent = null;
        parent = Tiff.SetTagExtender(t =>
        {
            t.MergeFieldInfo(new[] {
                new TiffFieldInfo(TiffTag.GEOTIFF_MODELPIXELSCALETAG, -1, -1, TiffType.DOUBLE, FieldBit.Custom, false, true, "ModelPixelScale"),
                new TiffFieldInfo(TiffTag.GEOTIFF_MODELTIEPOINTTAG, -1, -1, TiffType.DOUBLE, FieldBit.Custom, false, true, "ModelTiepoint") }, 2);
            if (parent != null) parent(t);
        });
        using (Tiff tif = Tiff.Open(path, "w"))
        {
            tif.SetField(TiffTag.IMAGEWIDTH, 3);
            tif.SetField(TiffTag.IMAGELENGTH, 2);
            tif.SetField(TiffTag.BITSPERSAMPLE, 16);
            tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tif.SetField(TiffTag.SAMPLEFORMAT, SampleFormat.INT);
            tif.SetField(TiffTag.ROWSPERSTRIP, 2);
            tif.SetField(TiffTag.ORIENTATION, Orientation.TOPLEFT);
            tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
            tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tif.SetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG, 3, new double[] { 30, 30, 0 });
            tif.SetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG, 6, new double[] { 0, 0, 0, 500000, 1100060, 0 });
            for (int r = 0; r < 2; r++)
            {
                byte[] row = new byte[6];
                Buffer.BlockCopy(new[] { z[r, 0], z[r, 1], z[r, 2] }, 0, row, 0, 6);
                tif.WriteScanline(row, r);
            }
        }
        Tiff.SetTagExtender(parent);
        try
        {
            var dem = new DemLayer(new View2D(), 1);
            dem.ReadGeoTIFF(path);
            Assert.Equal(3, dem.NX);
            Assert.Equal(2, dem.NY);
            Assert.Equal(30.0, dem.DX);
            Assert.Equal(-5f, dem.Zmin);
            Assert.Equal(50f, dem.Zmax);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void AnAdcpEnsembleFileIsReadIntoAnAdcpLayerInMetres()
    {
        // Header: 2 bins. The first ensemble is in centimetres and lists 3 bins (only the header's 2
        // have lines); the second is in metres.
        string path = Temp(".ens");
        const string block = "24 5 1 10 {0} 0 0 {0} 1 0 0 0 20\n0 0 0 0 5 0 0 0 5 5 5 5\n0 0 0 0 0\n10.0 105.0 0 0 0\n0 0 0 0 0 0 0 0 0\n";
        File.WriteAllText(path, "comment\ncomment\n25 10 50 2 1 1.0 1\n"
            + string.Format(block, 1) + "3 CM BT dB 0.43 0.5\n100 50 90 50 0 0 0 1 1 1 1 100 0\n200 50 90 50 0 0 0 1 1 1 1 100 0\n"
            + string.Format(block, 2) + "2 M BT dB 0.43 0.5\n1.5 0.5 90 0.5 0 0 0 1 1 1 1 100 0\n2.5 0.5 90 0.5 0 0 0 1 1 1 1 100 0\n");
        try
        {
            var viewer = new View2D();
            var layer = new LayerManager(viewer).LoadDataFileADCP(viewer, path, "adcp", new CoordTrans(), null);
            var deployment = Assert.IsType<DeploymentData>(Assert.Single(layer.Objects));
            Assert.Equal(2, deployment.Ensembles.Count);
            Assert.Equal(new[] { 1f, 2f }, deployment.Ensembles[0].Depth);
            Assert.Equal(new[] { 1.5f, 2.5f }, deployment.Ensembles[1].Depth);
            Assert.Equal(0.5f, deployment.Ensembles[1].MeanEast);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void AColladaModelIsReadIntoAnOverlayLayer()
    {
        string path = Temp(".dae");
        File.WriteAllText(path, Dae);
        try
        {
            var viewer = new View2D();
            var layer = (OverlayLayer)new LayerManager(viewer).LoadLayerFromFile(viewer, LayerType.Polyline2D, path, new CoordTrans());
            var model = Assert.Single(layer.Objects.OfType<Object3D>());
            // Each triangle gets its own three vertices.
            Assert.Equal(6, model.Vertices.Length);
            Assert.Equal(6, model.Indices.Length);
            Assert.Equal(path, model.FilePath);
        }
        finally { File.Delete(path); }
    }

    // A unit square of two triangles.
    const string Dae = @"<?xml version=""1.0"" encoding=""utf-8""?>
<COLLADA xmlns=""http://www.collada.org/2005/11/COLLADASchema"" version=""1.4.1"">
  <asset><unit meter=""1"" name=""meter""/><up_axis>Z_UP</up_axis></asset>
  <library_geometries>
    <geometry id=""square"" name=""square"">
      <mesh>
        <source id=""square-pos"">
          <float_array id=""square-pos-array"" count=""12"">0 0 0 1 0 0 1 1 0 0 1 0</float_array>
          <technique_common><accessor source=""#square-pos-array"" count=""4"" stride=""3"">
            <param name=""X"" type=""float""/><param name=""Y"" type=""float""/><param name=""Z"" type=""float""/>
          </accessor></technique_common>
        </source>
        <vertices id=""square-vtx""><input semantic=""POSITION"" source=""#square-pos""/></vertices>
        <triangles count=""2""><input semantic=""VERTEX"" source=""#square-vtx"" offset=""0""/><p>0 1 2 0 2 3</p></triangles>
      </mesh>
    </geometry>
  </library_geometries>
  <library_visual_scenes>
    <visual_scene id=""scene"">
      <node id=""n"" name=""n""><matrix>1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1</matrix><instance_geometry url=""#square""/></node>
    </visual_scene>
  </library_visual_scenes>
  <scene><instance_visual_scene url=""#scene""/></scene>
</COLLADA>";

    [Fact]
    public void AColladaModelWithANormalInputAndAMovedParentIsRead()
    {
        // The triangles take a vertex and a normal index each, their list runs over two lines, and
        // the node sits in a parent moved by a translate element.
        string path = Temp(".dae");
        File.WriteAllText(path, Dae
            .Replace(@"<vertices id=""square-vtx"">", @"<source id=""square-nrm""><float_array id=""square-nrm-array"" count=""3"">0 0 1</float_array>
          <technique_common><accessor source=""#square-nrm-array"" count=""1"" stride=""3""><param name=""X"" type=""float""/><param name=""Y"" type=""float""/><param name=""Z"" type=""float""/></accessor></technique_common>
        </source>
        <vertices id=""square-vtx"">")
            .Replace(@"offset=""0""/><p>0 1 2 0 2 3</p>", @"offset=""0""/><input semantic=""NORMAL"" source=""#square-nrm"" offset=""1""/><p>0 0 1 0 2 0
0 0 2 0 3 0</p>")
            .Replace(@"<node id=""n"" name=""n"">", @"<node id=""p"" name=""p""><translate>5 0 0</translate><node id=""n"" name=""n"">")
            .Replace("</node>", "</node></node>"));
        try
        {
            var model = Ui.OnSta(() =>
            {
                using (new DialogCloser())
                {
                    var viewer = new View2D();
                    var layer = (OverlayLayer)new LayerManager(viewer).LoadLayerFromFile(viewer, LayerType.Polyline2D, path, new CoordTrans());
                    return layer.Objects.OfType<Object3D>().SingleOrDefault();
                }
            });
            Assert.NotNull(model);
            // Two triangles over the square's four corners.
            Assert.Equal(6, model.Vertices.Length);
            Assert.Equal(4, model.Vertices.Distinct().Count());
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void AGeoImageLayerIsExportedAsWellFormedKml()
    {
        string path = Temp(".kml");
        try
        {
            Assert.True(new GeoImageLayer(new View2D(), 1).ExportKML(path, 48));
            var kml = System.Xml.Linq.XDocument.Load(path);
            Assert.Equal("sn_shaded_envelope", (string)kml.Root.Elements().Single().Element(kml.Root.Name.Namespace + "Style").Attribute("id"));
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void AnImageIsGeoReferencedByTwoControlPointsAndItsWorldFileReadBack()
    {
        string dir = Path.Combine(Path.GetTempPath(), "core-georef-" + Guid.NewGuid().ToString("N"));
        string png = Path.Combine(dir, "image.png"), pgw = Path.Combine(dir, "image.pgw");
        Directory.CreateDirectory(dir);
        using (var bmp = new System.Drawing.Bitmap(200, 100)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        // The file dialogs open in the working folder (the last one a file was taken from). Mono's
        // dialog, on a machine that has never shown one, starts at the desktop folder, which a new
        // machine may lack (it then shows an error box first).
        FolderSettings.SetWorkingFolder(dir);
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        try
        {
            var read = Ui.OnSta(() =>
            {
                // Tools > Geo-Reference opens the dialog; the user opens the image, picks two points on
                // it with their map coordinates, saves the world file and opens that.
                using (var g = new frmGeoRef())
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    var grid = Ui.Field<DataGridView>(g, "dataGrid");
                    var images = Ui.Field<ListBox>(g, "listBox1");
                    Type fileDialog = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
                    Func<object, string, object> field = (o, name) =>
                    {
                        for (Type t = o.GetType(); ; t = t.BaseType)
                            if (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) != null) return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                    };
                    Action<int, int, string, string> point = (x, y, mapX, mapY) =>
                    {
                        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Field<PictureBox>(g, "pictureBox1"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        grid.SelectedRows[0].Cells[2].Value = mapX;
                        grid.SelectedRows[0].Cells[3].Value = mapY;
                    };
                    // Mono's file dialog makes its images' thumbnails on a thread that holds a lock while it
                    // waits for this thread, and the dialog's Open button takes that lock: the button is
                    // pressed a tick after the thumbnails are all made.
                    BindingFlags inside = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                    Func<Form, bool> thumbnailsMade = d => ((ListView)field(field(d, "owner"), "mwfFileView")).Items.Cast<ListViewItem>()
                        .Select(i => i.GetType().GetProperty("FSEntry", inside)?.GetValue(i)).Where(f => f != null)
                        .All(f => !(bool)f.GetType().GetMethod("IsImageFile", inside).Invoke(f, null) || f.GetType().GetProperty("Image", inside).GetValue(f) != null);
                    int step = 0;
                    bool made = false;
                    timer.Tick += (s, e) =>
                    {
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (fileDialog.IsInstanceOfType(top) && !made)
                            made = thumbnailsMade(top);
                        else if (fileDialog.IsInstanceOfType(top))
                        {
                            made = false;
                            object owner = field(top, "owner");
                            ((ComboBox)field(owner, "fileNameComboBox")).Text = step < 2 ? png : pgw;
                            top.BeginInvoke((Action)((Button)field(owner, "openSaveButton")).PerformClick);
                        }
                        else if (top == g && (step == 0 || (step == 1 && images.Items.Count == 1) || (step == 2 && File.Exists(pgw)) || images.Items.Count == 2))
                        {
                            int now = step++;
                            g.BeginInvoke((Action)(() =>
                            {
                                if (now == 1)
                                {
                                    Ui.Click(g, "buttonReset");
                                    point(10, 20, "1000", "5000");
                                    Ui.Click(g, "buttonAdd");
                                    point(110, 70, "1200", "4900");
                                    Ui.Click(g, "button5");
                                }
                                if (now < 3) Ui.Click(g, now == 1 ? "buttonSave" : "buttonOpen"); else g.Close();
                            }));
                        }
                    };
                    timer.Start();
                    g.ShowDialog();
                    return (GeoImage)images.Items[1];
                }
            });
            Assert.Equal(new[] { "2", "0", "0", "-2", "980", "5040" }, File.ReadAllLines(pgw));
            Assert.Equal(png, read.FileName);
            Assert.Equal(1200.0, read.Affine.XCoord(110, 70), 6);
            Assert.Equal(4900.0, read.Affine.YCoord(110, 70), 6);
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void AWorldFileWithRotationPlacesTheImage()
    {
        // World file order: A, D, B, E, C, F.
        string path = Temp(".tfw");
        File.WriteAllLines(path, new[] { "2", "0.5", "0.25", "-2", "100", "200" });
        try
        {
            var image = new RasterLayer(new View2D(), 1);
            Assert.True(image.LoadWorldFile(path));
            image.ImageToWorld(10, 20, out double x, out double y);
            Assert.Equal(2 * 10 + 0.25 * 20 + 100, x, 6);
            Assert.Equal(0.5 * 10 - 2 * 20 + 200, y, 6);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void AnAdcpTecplotFileIsReadIntoAnAdcpLayer()
    {
        string path = Temp(".dat");
        File.WriteAllLines(path, new[] {
            "Variables = \"X\", \"Y\", \"E\", \"N\", T=\"12:00\", I=2, J=1, ZONETYPE=ORDERED",
            "500000 1100000 0.5 -0.25",
            "500100 1100050 0.1 0.2" });
        try
        {
            var viewer = new View2D();
            var layer = new LayerManager(viewer).LoadDataFileADCP(viewer, path, "adcp", new CoordTrans(), null);
            var deployment = Assert.Single(layer.Objects.OfType<DeploymentData>());
            Assert.Equal(2, deployment.Ensembles.Count);
            Assert.Equal(500100.0, deployment.Ensembles[1].X);
            Assert.Equal(0.2f, deployment.Ensembles[1].MeanNorth);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void ACvlGridIsExportedAndReadBackInBothFormats()
    {
        // Ten columns by three rows: not square, and two full RGF lines of five values per row.
        double[,] x = new double[10, 3], y = new double[10, 3];
        byte[,] code = new byte[10, 3];
        for (int i = 0; i < 10; i++)
            for (int j = 0; j < 3; j++)
            {
                x[i, j] = 501000 + 10 * i + j;
                y[i, j] = 1100000 + i + 20 * j;
                code[i, j] = 5;
            }
        var grid = new CVL_Grid(1);
        grid.SetGridNodes(x, y, code);
        string dir = Path.Combine(Path.GetTempPath(), "core-cvl-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string cvl = Path.Combine(dir, "grid.tb2"), rgf = Path.Combine(dir, "grid.asc");
            grid.WriteToFileCVLGrid(cvl);
            grid.WriteToFileRGFGrid(rgf);
            foreach (string file in new[] { cvl, rgf })
            {
                var read = Ui.OnSta(() =>
                {
                    using (new DialogCloser())
                    {
                        var viewer = new View2D();
                        return (CVL_Grid)new LayerManager(viewer).LoadLayerFromFile(viewer, LayerType.Grid_CVL, file, new CoordTrans());
                    }
                });
                Assert.Equal(10, read.ColCount);
                Assert.Equal(3, read.RowCount);
                foreach (var cell in new[] { new[] { 0, 0 }, new[] { 8, 1 }, new[] { 4, 1 } })
                {
                    Assert.Equal(grid.CellCentroid(cell[0], cell[1]).X, read.CellCentroid(cell[0], cell[1]).X, 6);
                    Assert.Equal(grid.CellCentroid(cell[0], cell[1]).Y, read.CellCentroid(cell[0], cell[1]).Y, 6);
                }
            }
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void AGeoFileNamesItsImageInTheGeoFilesFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "core-geo-" + Guid.NewGuid().ToString("N"));
        string geo = Path.Combine(dir, "image.geo");
        Directory.CreateDirectory(dir);
        File.WriteAllLines(geo, new[] { "---- Header", "Amount: 1", "", "---- Image 01", "File name:image.png",
            "KP1=0,0,1000,5000", "KP2=100,50,1200,4900" });
        try
        {
            // As the Open button does with a geo file picked.
            var image = Ui.OnSta(() =>
            {
                using (var g = new frmGeoRef())
                {
                    g.OpenFileGeo(geo);
                    return Ui.Field<System.Collections.Generic.List<GeoImage>>(g, "m_images").Single();
                }
            });
            Assert.Equal(Path.Combine(dir, "image.png"), image.FileName);
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void AFileDroppedOnTheGeoReferenceDialogThatIsNoImageIsRefusedWithAMessage()
    {
        string txt = Path.Combine(Path.GetTempPath(), "core-drop-" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(txt, "not an image");
        try
        {
            var said = Ui.OnSta(() =>
            {
                using (var g = new frmGeoRef())
                using (var closer = new DialogCloser())
                {
                    g.Show();
                    var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { txt }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                    typeof(frmGeoRef).GetMethod("frmGeoRef_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { g, drop });
                    return closer.Texts;
                }
            });
            Assert.Contains("Open Raster Files", said);
        }
        finally { File.Delete(txt); }
    }

    [Fact]
    public void ALabelAlignedCentreInTheLabelOptionsIsCentred()
    {
        var align = Ui.OnSta(() =>
        {
            var list = new LabelList();
            list.Add(new TextLabel(1, 2, 0, "A"));
            using (var f = new frmLabelOptions(list, null, 0))
            {
                f.Show();
                Ui.Select(Ui.Field<ComboBox>(f, "cboHorizontalAlign"), "Center");
                Ui.Click(f, "cmdApply");
                return f.Labels[0].Style.HAlign;
            }
        });
        Assert.Equal(HorizontalAlignment.Center, align);
    }

    [Fact]
    public void AGraticuleSpanShorterThanItsIntervalGivesAFiniteGeographicInterval()
    {
        string delta = Ui.OnSta(() =>
        {
            using (var f = new frmGratiluceOptions(null))
            {
                f.Show();
                // A 50 m square in UTM zone 1 with a 100 m interval, switched to geographic.
                Ui.Field<TextBox>(f, "txtXmin").Text = "500000";
                Ui.Field<TextBox>(f, "txtXmax").Text = "500050";
                Ui.Field<TextBox>(f, "txtYmin").Text = "1000000";
                Ui.Field<TextBox>(f, "txtYmax").Text = "1000050";
                Ui.Field<TextBox>(f, "txtDelta").Text = "100";
                Ui.Field<CheckBox>(f, "chkGeographic").Checked = true;
                return Ui.Field<TextBox>(f, "txtDelta").Text;
            }
        });
        float d;
        Assert.True(float.TryParse(delta, out d) && d > 0 && d < 0.001f, delta);
    }
}
