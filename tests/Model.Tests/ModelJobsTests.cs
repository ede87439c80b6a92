using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EVRALIX.EFDC;
using Xunit;

namespace Model.Tests
{
    /// <summary>
    /// The model jobs of part 006: a new model from a generated grid is saved with the program's own
    /// writers and opened again; save and save-as give back the same grid, cells and settings; a
    /// folder without the master input file is refused.
    /// </summary>
    public class ModelJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "model-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        string Folder(string name)
        {
            string path = Path.Combine(root, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// A new model as File > New makes it from a generated grid: 3 x 3 water cells of 100 m in a
        /// 7 x 7 map, two layers.
        /// </summary>
        static EVRALIX.EFDC.Model NewModel()
        {
            var model = new EVRALIX.EFDC.Model();
            var grid = new Grid(model);
            grid.IC = 7;
            grid.JC = 7;
            for (int j = 3; j <= 5; j++)
            {
                for (int i = 3; i <= 5; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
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
                cell.Rough = 0.02f;
            }
            model.Grid = grid;
            model.Grid.Model = model;
            model.Grid.IsReady = model.Grid.LC > 0;
            model.Grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.RunID = "EE_1";
            model.ProjectTitle = "Three by three";
            model.RunTitle = "Model tests run";
            model.Timing.NTC = 5;
            model.Timing.TBEGIN = 2.5;
            model.TEMO = 12.5;
            model.HEQT = 0.3;
            // An open boundary on the west side, two cells.
            var west = new BoundaryGroup(model, 1) { Name = "West sea", Type = BoundaryType.West };
            foreach (int row in new[] { 3, 4 })
            {
                var bc = new BcLevelCell(model) { Type = BoundaryType.West, ISPBC = 1 };
                bc.SetCellIndices(model, 3, row);
                west.Cells.Add(bc);
            }
            model.BcGroupLevel.Add(west);
            model.NPBW = 2;
            return model;
        }

        static void Save(EVRALIX.EFDC.Model model, string folder)
        {
            model.SaveASCII(folder, new IODiagnostic(), null, null);
        }

        /// <summary>Opens a folder as LoadASCII does, with the read errors left to the caller.</summary>
        static EVRALIX.EFDC.Model Open(string folder)
        {
            var model = new EVRALIX.EFDC.Model();
            var diag = new IODiagnostic { WorkPath = folder };
            model.LoadFromFiles(diag);
            Assert.True(diag.ErrorCount == 0, diag.Errors);
            return model;
        }

        static void AssertSame(EVRALIX.EFDC.Model expected, EVRALIX.EFDC.Model actual)
        {
            Assert.Equal(expected.Grid.IC, actual.Grid.IC);
            Assert.Equal(expected.Grid.JC, actual.Grid.JC);
            Assert.Equal(expected.Grid.LC, actual.Grid.LC);
            Assert.Equal(expected.Grid.KC, actual.Grid.KC);
            foreach (Cell e in expected.Grid.Cells)
            {
                Cell a = actual.Grid.Cell(e.Col, e.Row);
                Assert.NotNull(a);
                Assert.Equal(e.Code, a.Code);
                Assert.Equal(e.DX, a.DX, 3);
                Assert.Equal(e.DY, a.DY, 3);
                Assert.Equal(e.BELV, a.BELV, 3);
                Assert.Equal(e.Depth, a.Depth, 3);
                Assert.Equal(e.Rough, a.Rough, 5);
                Assert.Equal(e.Xc, a.Xc, 2);
                Assert.Equal(e.Yc, a.Yc, 2);
                for (int k = 0; k < 4; k++)
                {
                    Assert.Equal(e.X[k], a.X[k], 2);
                    Assert.Equal(e.Y[k], a.Y[k], 2);
                }
            }
            Assert.Equal(expected.ProjectTitle, actual.ProjectTitle);
            Assert.Equal(expected.RunTitle, actual.RunTitle);
            Assert.Equal(expected.Timing.NTC, actual.Timing.NTC);
            Assert.Equal(expected.Timing.TBEGIN, actual.Timing.TBEGIN, 4);
            Assert.Equal(expected.IsEFDC_EVRALIX, actual.IsEFDC_EVRALIX);
            Assert.Equal(expected.IsEFDC_GVC, actual.IsEFDC_GVC);
            Assert.Equal(expected.TEMO, actual.TEMO, 4);
            Assert.Equal(expected.HEQT, actual.HEQT, 4);
            Assert.Equal(expected.NPBW, actual.NPBW);
            BoundaryGroup west = actual.BcGroupLevel.Single();
            Assert.Equal("West sea", west.Name);
            Assert.Equal(BoundaryType.West, west.Type);
            Assert.Equal(new[] { "3 3 1", "3 4 1" }, west.Cells.Cast<BcLevelCell>().Select(c => c.IBBC + " " + c.JBBC + " " + c.ISPBC));
        }

        [Fact]
        public void NewModelFromGeneratedGridIsWrittenAndOpens()
        {
            string folder = Folder("new");
            // File > New: the new-grid dialog makes 3 x 3 cells of 100 m (its other defaults), and
            // the new model takes the grid as the main window does.
            Grid grid;
            using (var generator = new EVRALIX.EE.frm_GridGen("tests"))
            {
                Field<System.Windows.Forms.NumericUpDown>(generator, "nudColumns").Value = 3;
                Field<System.Windows.Forms.NumericUpDown>(generator, "nudRows").Value = 3;
                typeof(EVRALIX.EE.frm_GridGen).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(generator, new object[] { null, EventArgs.Empty });
                grid = generator.EFDC_Grid;
            }
            var model = new EVRALIX.EFDC.Model { Grid = grid, RunID = "EE_1" };
            model.Grid.Model = model;
            model.Grid.IsReady = model.Grid.LC > 0;
            model.WindModule.InitWindSheltering();

            Save(model, folder);

            // The master file under the name the open dialog looks for, the grid files under the
            // names of the file inventory.
            Assert.True(File.Exists(Path.Combine(folder, "EFDC.INP")));
            // The C71 grid header holds its C175 value row once.
            string[] master = File.ReadAllLines(Path.Combine(folder, "EFDC.INP"));
            Assert.Single(master, l => l.EndsWith("C175 +1558.00   +0.0000   +654.00   +0.0000   28"));
            foreach (string name in new[] { model.GridFile, model.OBCDynamicOut, model.RSTIFile, model.CellFile })
                Assert.True(File.Exists(Path.Combine(folder, name)), name);
            var opened = Open(folder);
            Assert.Equal(9, opened.Grid.LC);
            Assert.Equal(9, opened.Grid.Cells.Count(c => c.Col >= 3 && c.Col <= 5 && c.Row >= 3 && c.Row <= 5));
            Cell corner = opened.Grid.Cell(5, 5);
            Assert.Equal(100, corner.DX, 3);
            Assert.Equal(250, corner.Xc, 2);
            Assert.Equal(-2, corner.BELV, 3);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void SaveAndSaveAsGiveBackTheSameModel()
        {
            string first = Folder("first"), second = Folder("second");
            var model = NewModel();
            Save(model, first);

            var opened = Open(first);
            AssertSame(model, opened);

            // Save in place, then save as to another folder, and read both back.
            Save(opened, first);
            AssertSame(model, Open(first));
            Save(opened, second);
            AssertSame(model, Open(second));
        }

        [Fact]
        public void FolderWithoutMasterFileIsRefused()
        {
            string folder = Folder("empty");
            var model = new EVRALIX.EFDC.Model { WorkPath = folder };
            var diag = new IODiagnostic { WorkPath = folder };

            Assert.False(InputMaster.ReadFromFile(model, diag));
            Assert.Equal(1, diag.ErrorCount);
            Assert.Contains("EFDC.INP", diag.Errors);
        }

        [Fact]
        public void ModelFieldFileIsWrittenAndReadBackAsOnOpen()
        {
            // A topography field of two snapshots, its times in hours (time scale 3600), saved to
            // the model folder as a binary field file, under the lower-case name the reader opens
            // (file names are case-sensitive here).
            string folder = Folder("field");
            var model = NewModel();
            model.WorkPath = folder;
            var topo = new EVRALIX.EFDC.Fields.EfdcField(model, EVRALIX.EFDC.Fields.FieldDataType.Topography, EVRALIX.EFDC.Fields.FieldFileType.Binary);
            topo.TScale = 3600;
            topo.NT = 2;
            topo.NL = model.Grid.LC;
            topo.Times = new[] { 0.5, 1.5 };
            topo.Data = new EVRALIX.EFDC.Fields.FieldData[2];
            for (int t = 0; t < 2; t++)
            {
                topo.Data[t] = new EVRALIX.EFDC.Fields.FieldData(0, 0, 0) { NL = topo.NL, Values = new float[1][][] };
                topo.Data[t].Values[0] = new float[topo.NL][];
                for (int i = 0; i < topo.NL; i++) topo.Data[t].Values[0][i] = new[] { -2.5f - i - t };
            }
            topo.HandleBinaryOutput(Path.Combine(folder, "bath.efdcfld")).Wait();

            // Opening the model reads the field as LoadFromFiles does: a field for the model's
            // binary flag, read from the model folder.
            var read = new EVRALIX.EFDC.Fields.EfdcField(model, EVRALIX.EFDC.Fields.FieldDataType.Topography, (int)EVRALIX.EFDC.Fields.FieldFileType.Binary, Path.Combine(folder, "Topo.map"));
            read.ReadFromFile();
            Assert.Equal(EVRALIX.EFDC.Fields.FieldFileType.Binary, read.CurrentFileType);
            Assert.Equal(new[] { 0.5, 1.5 }, read.Times);
            Assert.Equal(-3.5f, read.GetData(0.5)[0][1][0], 3);
        }

        [Fact]
        public void OpenBoundaryCountsOfTheSingleFrequencyLayoutAreRead()
        {
            // A master file of the single-frequency layout: the open boundary counts card has no
            // NPFORT mark on its label and no NPFORT column, seven values in all.
            string folder = Folder("single");
            var model = NewModel();
            Save(model, folder);
            string path = Path.Combine(folder, "EFDC.INP");
            var lines = File.ReadAllLines(path);
            int label = Array.FindIndex(lines, l => l.StartsWith("C16 "));
            lines[label] = "C16";
            var values = lines[label + 1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            values.RemoveAt(5);
            lines[label + 1] = "  " + string.Join("  ", values);
            File.WriteAllLines(path, lines);

            AssertSame(model, Open(folder));
        }

        [Fact]
        public void OpenBoundariesOfTheSameNameOnTwoSidesStayApart()
        {
            string folder = Folder("sides");
            var model = NewModel();
            model.BcGroupLevel[0].Name = "Sea";
            var south = new BoundaryGroup(model, 2) { Name = "Sea", Type = BoundaryType.South };
            var bc = new BcLevelCell(model) { Type = BoundaryType.South, ISPBC = 1 };
            bc.SetCellIndices(model, 4, 3);
            south.Cells.Add(bc);
            model.BcGroupLevel.Add(south);
            model.NPBS = 1;
            Save(model, folder);

            var opened = Open(folder);
            Assert.Equal(2, opened.BcGroupLevel.Count);
            Assert.Equal(new[] { "South 4 3", "West 3 3", "West 3 4" },
                opened.BcGroupLevel.SelectMany(g => g.Cells.Cast<BcLevelCell>().Select(c => g.Type + " " + c.IBBC + " " + c.JBBC)).OrderBy(s => s));
        }

        [Fact]
        public void AGvcModelIsSavedWithEachLabelLineOnce()
        {
            // A model of the GVC variant is saved in the older layout of the master file.
            string folder = Folder("gvc");
            var model = NewModel();
            model.IsEFDC_GVC = true;
            Save(model, folder);

            string[] master = File.ReadAllLines(Path.Combine(folder, "EFDC.INP"));
            Assert.Single(master, l => l.Contains("IS2SPLIT"));
        }

        [Fact]
        public void SaveAsWithoutRewritingSeriesKeepsTheSeriesFiles()
        {
            string first = Folder("series"), second = Folder("series-as");
            var model = NewModel();
            var tide = new WSELDataSeries(1) { Name = "Tide" };
            tide.RowCnt = 2;
            tide.Times[1] = 1;
            tide.Values[0, 0] = 0.1f;
            tide.Values[1, 0] = 0.3f;
            model.PSER.Add(tide);
            Save(model, first);
            string[] written = Directory.GetFiles(first).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Contains(written, n => n.ToUpper() == Constants.FILE_WSEL);

            // Save as to another folder with the option that keeps the series files as they are
            // (Overwrite Model, Skip Backup Files): the series files come along.
            var opened = Open(first);
            opened.WriteOption = 1;
            Save(opened, second);
            string[] copied = Directory.GetFiles(second).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(written, copied);
        }

        [Fact]
        public void TheTimeStepCardHeaderHoldsOnlyCommentLines()
        {
            // Between the time-step card's data line and the next card's label the master file
            // holds the next card's header, whose lines are all blank or comments.
            string folder = Folder("header");
            Save(NewModel(), folder);

            string[] master = File.ReadAllLines(Path.Combine(folder, "EFDC.INP"));
            int data = Array.FindIndex(master, l => l.StartsWith("C8 ")) + 1, next = Array.FindIndex(master, l => l == "C9");
            Assert.InRange(data, 1, next - 1);
            Assert.All(master.Skip(data + 1).Take(next - data - 1), l => Assert.True(l == "" || l.StartsWith("C") || l.StartsWith("!"), l));
        }

        [Fact]
        public void AModelWithCohesiveSedimentAloneOpensPastTheBedLoadCard()
        {
            // A model of the older layout with one cohesive class and no sand: the bed-load card
            // has no line to read, and the cards after it are read all the same.
            string folder = Folder("clay");
            var model = NewModel();
            model.IsEFDC_EVRALIX = false;
            model.IsCohesiveOn = true;
            model.NSED = 1;
            model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, 1, 0, -1);
            Save(model, folder);

            // The temperature card comes after the bed-load card.
            var opened = Open(folder);
            Assert.Equal(12.5, opened.TEMO, 4);
            Assert.Equal(0.3, opened.HEQT, 4);
        }

        [Fact]
        public void ACellAddedAtTheLowEdgeSitsNextToItsNeighbour()
        {
            // A cell west of the middle row's first cell: the map grows a column on the west, and
            // the new cell takes the place just west of that cell, which moves one column east.
            var model = NewModel();
            Cell first = model.Grid.Cell(3, 4), added = null;
            int id = model.Grid.AddCell(2, 4, ref added);

            Assert.Equal(8, model.Grid.IC);
            Assert.Same(first, model.Grid.Cell(4, 4));
            Assert.Equal(new[] { 3, 4 }, new[] { model.Grid.Cell(id).Col, model.Grid.Cell(id).Row });
            Assert.Same(model.Grid.Cell(id), model.Grid.Cell(3, 4));
        }

        [Fact]
        public void ChannelLinkOfTypeOneIsSavedAndOpensAgain()
        {
            string folder = Folder("modchan");
            var model = NewModel();
            model.ISCHAN = 1;
            model.ModChan.CM_nLinks = 1;
            model.ModChan.SegChan.Add(new ChannelModifier { MDCHTYP = 1, IMDCHH = 3, JMDCHH = 3, IMDCHU = 4, JMDCHU = 3, IMDCHV = 3, JMDCHV = 4 });
            Save(model, folder);

            var opened = Open(folder);
            ChannelModifier link = Assert.Single(opened.ModChan.SegChan);
            Assert.Equal(new[] { 1, 3, 3, 4, 3, 3, 4 }, new[] { link.MDCHTYP, link.IMDCHH, link.JMDCHH, link.IMDCHU, link.JMDCHU, link.IMDCHV, link.JMDCHV });
        }

        [Fact]
        public void ControlRulesAreSavedAndReadBackWithTheirTriggerRows()
        {
            // A model with one control structure and a rule of two trigger rows, saved to its
            // rules file and read back as the model's open does.
            string folder = Folder("rules");
            var model = NewModel();
            model.NQCTL = 1;
            var rule = new ControlRules { Name = "Gate 2 north" };
            rule.isType[0] = rule.isType[1] = rule.isType[2] = 1;
            rule.Trigger.Add(new OperationData { Threshold = 1.5f, State = 1, Height = 2, Width = 3, Sill = 0.5f, Units = 1, Flow = 0.6f, Rate = 0.25f, CurveID = 2 });
            rule.Trigger.Add(new OperationData { Threshold = 2.5f, Height = 1, Width = 3, Units = 9, CurveID = 3 });
            ControlRules.WriteQCTRULES(model, new System.Collections.Generic.List<ControlRules> { rule }, folder, null);

            ControlRules read = Assert.Single(ControlRules.ReadQCTRULES(model, folder, null));
            Assert.Equal("Gate 2 north", read.Name);
            Assert.Equal(new[] { "1.5 1 2 3 0.5 1 0.6 0.25 2", "2.5 0 1 3 0 9 0 0 3" },
                read.Trigger.Select(o => string.Join(" ", o.Threshold, o.State, o.Height, o.Width, o.Sill, o.Units, o.Flow, o.Rate, o.CurveID)));
            // Each of the gate's height, width and sill flags is kept, whatever the row count.
            Assert.Equal(new[] { 1, 1, 1, 0, 0, 0 }, read.isType);
        }

        [Fact]
        public void AWeightedSeriesHeaderIsReadBackWithItsWeights()
        {
            // A three-layer flow series whose rows split 20, 30 and 50 % over the layers, its
            // header and weight line written and read into a new series.
            var series = new TransportDataSeries(DataSeriesType.Flow, 3, 1) { RowCnt = 2 };
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 3; c++)
                    series.Values[r, c] = (r + 1) * new[] { 0.2f, 0.3f, 0.5f }[c];
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, System.Text.Encoding.ASCII, 1024, true))
                EFDC_Data.WriteSeriesHeader(writer, series);
            stream.Position = 0;

            var read = new TransportDataSeries(DataSeriesType.Flow, 3, 2);
            using (var reader = new StreamReader(stream))
                EFDC_Data.ReadSeriesHeader(reader, reader.ReadLine(), read);
            Assert.Equal(2, read.RowCnt);
            Assert.Equal(new[] { 0.2, 0.3, 0.5 }, read.Weights.Select(w => Math.Round(w, 2)));
        }

        [Fact]
        public void AGridFileWithAShorterRowOpensWithTheSameCells()
        {
            string folder = Folder("short-row");
            var model = NewModel();
            Save(model, folder);
            // The top row with its trailing land code cut off, as a hand edit leaves it: the
            // missing code is land.
            string file = Path.Combine(folder, model.GridFile);
            string[] lines = File.ReadAllLines(file);
            int top = Array.FindIndex(lines, l => l.StartsWith("007 "));
            Assert.Equal("007   0999990", lines[top]);
            lines[top] = "007   099999";
            File.WriteAllLines(file, lines);

            AssertSame(model, Open(folder));
        }

        [Fact]
        public void NoncohesiveSeriesAreCheckedWithCohesiveSedimentOff()
        {
            // Sand on, clay off: the west boundary's sand series of one record fails the run check.
            var model = NewModel();
            model.IsNoncohesiveOn = true;
            Assert.Equal(EVRALIX.EFDC.Model.CheckEFDCDataResult.OK, model.CheckEFDCData());
            model.SNSER.Add(new ConcentrationDataSeries(DataSeriesType.NonCohesive, 2, 1, 1) { Name = "Sand", RowCnt = 1 });
            ((BcLevelCell)model.BcGroupLevel[0].Cells[0]).ICSER[(int)ConstituentType.NonCohesive] = 1;
            Assert.Equal(EVRALIX.EFDC.Model.CheckEFDCDataResult.ERROR, model.CheckEFDCData());
        }
    }
}
