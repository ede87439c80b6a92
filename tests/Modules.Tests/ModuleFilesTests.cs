using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Modules.Tests
{
    /// <summary>
    /// The module jobs of part 006: a model that uses a module is saved with the program's own
    /// writers and opened again, and the module's settings come back as they were written.
    /// </summary>
    public class ModuleFilesTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "modules-tests-" + Guid.NewGuid().ToString("N"));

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

        /// <summary>A new model from a generated grid: 3 x 3 water cells of 100 m, two layers.</summary>
        internal static Model NewModel()
        {
            var model = new Model();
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
            model.ProjectTitle = "Modules";
            model.RunTitle = "Module files";
            model.Timing.NTC = 5;
            return model;
        }

        internal static void Save(Model model, string folder)
        {
            model.SaveASCII(folder, new IODiagnostic(), null, null);
        }

        internal static Model Open(string folder)
        {
            var model = new Model();
            var diag = new IODiagnostic { WorkPath = folder };
            model.LoadFromFiles(diag);
            // Neither the master file nor a module file gives a read error.
            Assert.True(diag.ErrorCount == 0, diag.Errors);
            return model;
        }

        [Fact]
        public void WaterColumnWaterQualityIsWrittenAndReadBack()
        {
            string folder = Folder("wq");
            var model = WaterQualityModel();
            model.NALGAE = 1;
            model.PhytoModule.Classes[0].growth.max_growth_rate = 2.25f;
            WaterQualityModule wq = model.WQModule;
            wq.Title[0] = "Water quality run";
            wq.KRO = 3.25f;
            wq.KTR = 1.017f;
            wq.IWQKA = 2;
            wq.KHCOD = 1.5f;
            wq.KDC = 0.02f;
            wq.FPO4 = 0.3f;
            wq.rNitM = 0.07f;
            wq.Classes[13].ISTRWQ = 1;
            model.ISTOPT[2] = 3;

            Save(model, folder);
            Assert.True(File.Exists(Path.Combine(folder, InputWQ3DWC.TITLE_INFILE)));
            Model opened = Open(folder);
            // Model Control > Initial Condition > Temperature, then > Water Quality, each closed
            // with OK and no changes.
            var shown = new List<string>();
            Ui.OnSta(() =>
            {
                using (var main = Ui.MainWindow(opened))
                using (new DialogAnswer(f =>
                {
                    try { shown.Add(f.GetType().Name); Ui.Click(f, f is frmTemperature ? "buttonOK" : "cmdOK"); }
                    catch (Exception e) { shown.Add(e.ToString()); f.Close(); }
                }))
                {
                    Ui.EnterOn(main, MainMenuItems.TemperatureIC);
                    Ui.EnterOn(main, MainMenuItems.WaterQualityIC);
                }
                return 0;
            });
            Assert.Equal(new[] { "frmTemperature", "frmIC_WQ" }, shown);
            Assert.Equal(3, opened.ISTOPT[2]);
            WaterQualityModule read = opened.WQModule;

            Assert.Equal("Water quality run", read.Title[0]);
            Assert.Equal(3.25f, read.KRO);
            Assert.Equal(1.017f, read.KTR);
            Assert.Equal(2, read.IWQKA);
            Assert.Equal(1.5f, read.KHCOD);
            Assert.Equal(0.02f, read.KDC);
            Assert.Equal(0.3f, read.FPO4);
            Assert.Equal(0.07f, read.rNitM);
            Assert.Equal(1, read.Classes[13].ISTRWQ);
            Assert.Equal(2.25f, opened.PhytoModule.Classes[0].growth.max_growth_rate);
        }
    
        /// <summary>A model with water quality on (which needs temperature).</summary>
        static Model WaterQualityModel()
        {
            var model = NewModel();
            model.IsTemperatureOn = true;
            model.IsWaterQualityOn = true;
            return model;
        }

        [Fact]
        public async Task ZooplanktonGroupIsWrittenAndReadBack()
        {
            string folder = Folder("zoo");
            var model = WaterQualityModel();
            model.NALGAE = 1;
            model.IsZooplanktonOn = true;
            model.NZOOP = 1;
            model.ZoopModule.Classes[0].grazing.maximum_ration = 2.5f;
            model.ZoopModule.Classes[0].death.critical_DO = 3.25f;

            // A save that never returns fails here instead of holding up the run.
            Task save = Task.Run(() => Save(model, folder));
            Assert.True(await Task.WhenAny(save, Task.Delay(TimeSpan.FromMinutes(1))) == save, "Saving a model with zooplankton did not return.");
            await save;
            Model opened = Open(folder);

            Assert.Equal(1, opened.ZoopModule.NZOOP);
            Assert.Equal(2.5f, opened.ZoopModule.Classes[0].grazing.maximum_ration);
            Assert.Equal(3.25f, opened.ZoopModule.Classes[0].death.critical_DO);
        }

        [Fact]
        public void RootedPlantSettingsAreWrittenAndReadBack()
        {
            string folder = Folder("rpem");
            var model = WaterQualityModel();
            model.WQModule.ISRPEM = 1;
            RPEMModule rpem = model.WQModule.RPEM;
            rpem.RPSO = 12.5f;
            rpem.HRPS = 0.35f;
            rpem.rKHI = 4.25f;
            rpem.STOXS = 0.125f;
            rpem.FCRrpr = 0.2f;
            rpem.TR1RPS = 21f;

            Save(model, folder);
            Model opened = Open(folder);

            Assert.Equal(1, opened.WQModule.ISRPEM);
            RPEMModule read = opened.WQModule.RPEM;
            Assert.Equal(12.5f, read.RPSO);
            Assert.Equal(0.35f, read.HRPS);
            Assert.Equal(4.25f, read.rKHI);
            Assert.Equal(0.125f, read.STOXS);
            Assert.Equal(0.2f, read.FCRrpr);
            Assert.Equal(21f, read.TR1RPS);
        }

        [Fact]
        public void SedimentDiagenesisSettingsAreWrittenAndReadBack()
        {
            string folder = Folder("sd");
            var model = WaterQualityModel();
            model.WQModule.IWQBEN = 1;
            SedimentDiagenesisModule sd = model.WQModule.SD;
            sd.KST = 0.03f;
            sd.rM1 = 0.45f;
            sd.CBSt = 0.8f;
            sd.ResizeNSMZArrays(model.WQModule.NSMZ);
            sd.Hsed[0] = 0.12f;
            sd.FNRP2[0] = 0.25f;
            model.NALGAE = 1;
            PhytoplanktonSediment fractions = model.PhytoModule.Classes[0].death.fraction_to_sediment_diagenesis;
            fractions.PON = new[] { 0.5f, 0.25f, 0.25f };
            fractions.POP = new[] { 0.7f, 0.2f, 0.1f };
            fractions.POC = new[] { 0.4f, 0.35f, 0.25f };

            Save(model, folder);
            // The diagenesis parameter file gives the algae class's detrital N, P and C fractions.
            string sdi = File.ReadAllText(Path.Combine(folder, "wq_benthos.sdi"));
            Assert.Contains("0.5 0.25 0.25", sdi);
            Assert.Contains("0.7 0.2 0.1", sdi);
            Assert.Contains("0.4 0.35 0.25", sdi);
            SedimentDiagenesisModule read = Open(folder).WQModule.SD;

            Assert.Equal(0.03f, read.KST);
            Assert.Equal(0.45f, read.rM1);
            Assert.Equal(0.8f, read.CBSt);
            Assert.Equal(0.12f, read.Hsed[0]);
            Assert.Equal(0.25f, read.FNRP2[0]);
        }

        [Fact]
        public void SedimentBedAndToxicInitialConditionsAreWrittenAndReadBack()
        {
            string folder = Folder("sedtox");
            var model = NewModel();
            model.IsCohesiveOn = true;
            model.IsNoncohesiveOn = true;
            model.NSED = 1;
            model.NSND = 1;
            model.KB = 2;
            model.SedORG.ISEDINT = 2;
            model.IsToxicsOn = true;
            model.NTOX = 1;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            model.ToxicModule.ResizeArrays();
            // The classes and bed settings of the master file's sediment cards.
            model.SedimentModule.Classes[0].TAUD = 0.07;
            model.SedimentModule.Classes[0].TAUR = 0.25;
            model.SedimentModule.Classes[1].SEDDIA = 300;
            model.SedimentModule.Classes[1].SBDLDA = 0.8;
            model.SedimentModule.Classes[1].RSNDM = 1.5;
            model.SedimentBed.BEDPORC = 0.45;
            model.SedORG.SEDMDMX = 40000;
            int lc = model.Grid.LC;
            model.SedimentModule.ThicknessIC = new float[lc][];
            for (int c = 0; c < lc; c++)
            {
                model.SedimentModule.ThicknessIC[c] = new float[model.KB];
                for (int k = 0; k < model.KB; k++) model.SedimentModule.ThicknessIC[c][k] = 0.1f * (k + 1) + 0.01f * c;
                for (int k = 0; k < model.Grid.KC; k++) model.ToxicModule.IC[0][c][k] = 2.5f + c + k;
            }

            Save(model, folder);
            Model opened = Open(folder);

            Assert.Equal(0.07, opened.SedimentModule.Classes[0].TAUD, 6);
            Assert.Equal(0.25, opened.SedimentModule.Classes[0].TAUR, 6);
            Assert.Equal(300, opened.SedimentModule.Classes[1].SEDDIA, 3);
            Assert.Equal(0.8, opened.SedimentModule.Classes[1].SBDLDA, 6);
            Assert.Equal(1.5, opened.SedimentModule.Classes[1].RSNDM, 6);
            Assert.Equal(0.45, opened.SedimentBed.BEDPORC, 6);
            Assert.Equal(40000, opened.SedORG.SEDMDMX, 3);
            for (int c = 1; c < model.Grid.LC; c++)
            {
                for (int k = 0; k < model.KB; k++)
                    Assert.Equal(model.SedimentModule.ThicknessIC[c][k], opened.SedimentModule.ThicknessIC[c][k], 4);
                for (int k = 0; k < model.Grid.KC; k++)
                    Assert.Equal(model.ToxicModule.IC[0][c][k], opened.ToxicModule.IC[0][c][k], 4);
            }
        }

        [Fact]
        public void TheBedloadBoundaryFileHoldsTheWestOpenBoundaryCells()
        {
            string folder = Folder("sedblbc");
            var model = NewModel();
            model.IsCohesiveOn = true;
            model.IsNoncohesiveOn = true;
            model.NSED = 1;
            model.NSND = 1;
            model.KB = 2;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            model.SedimentModule.Classes[1].IBEDLD = 1;
            // An open boundary on the west side, two cells, and no flow structures.
            var west = new BoundaryGroup(model, 1) { Name = "West sea", Type = BoundaryType.West };
            foreach (int row in new[] { 3, 4 })
            {
                var bc = new BcLevelCell(model) { Type = BoundaryType.West, ISPBC = 1 };
                bc.SetCellIndices(model, 3, row);
                west.Cells.Add(bc);
            }
            model.BcGroupLevel.Add(west);
            model.NPBW = 2;

            Save(model, folder);

            // After the count line, one line per boundary cell with the east-west flag 1.
            string[] lines = File.ReadAllLines(Path.Combine(folder, "sedblbc.inp"));
            Assert.Equal(new[] { "     2", "    3    3    0    0 1", "    3    4    0    0 1" }, new ArraySegment<string>(lines, lines.Length - 3, 3));
        }

        [Fact]
        public void ToxicBedValuesFollowTheirUnit()
        {
            var model = NewModel();
            model.IsCohesiveOn = true;
            model.NSED = 1;
            model.KB = 2;
            model.IsToxicsOn = true;
            model.NTOX = 1;
            model.ToxicModule.ResizeArrays();
            int lc = model.Grid.LC;
            model.SedimentModule.ThicknessIC = new float[lc][];
            model.SedimentModule.PorosityIC = new float[lc][];
            model.SedimentModule.SSG = new double[] { 2.65 };
            for (int c = 0; c < lc; c++)
            {
                model.SedimentModule.ThicknessIC[c] = new[] { 0.2f, 0.4f };
                model.SedimentModule.PorosityIC[c] = new[] { 0.5f, 0.5f };
            }
            model.ToxicModule.Classes[0].ITXBDUT = 1;
            var edited = model.ToxicModule.CopyToxClasses(model.ToxicModule.Classes);
            edited[0].ITXBDUT = 2;
            var values = new float[1][][];
            values[0] = new float[lc][];
            for (int c = 0; c < lc; c++) values[0][c] = new[] { 10f, 10f };
            var changed = new System.Collections.Generic.List<int> { 1, 2 };

            // 10 ug/g of a bed of porosity 0.5 and specific gravity 2.65 is 13250 ug/l: 2.65 g/m2
            // in a 0.2 m layer, 5.3 g/m2 in a 0.4 m one; the cells not changed keep their values.
            model.ToxicModule.ConvertSLayTox(changed, 0, -1, edited, ref values);
            Assert.Equal(2.65f, values[0][1][0], 4);
            Assert.Equal(5.3f, values[0][2][1], 4);
            Assert.Equal(10f, values[0][3][0]);
            Assert.Equal("(g/m2)", edited[0].UnitLabel);

            // And back, the other way round.
            model.ToxicModule.Classes[0].ITXBDUT = 2;
            edited[0].ITXBDUT = 1;
            model.ToxicModule.ConvertSLayTox(changed, -1, 1, edited, ref values);
            Assert.Equal(2.65f, values[0][1][0], 4);
            Assert.Equal(10f, values[0][2][1], 3);
        }

        [Fact]
        public void WaterColumnPOCKeepsItsValuesWhenToxicFractionsAreShown()
        {
            string folder = Folder("pocw");
            var model = NewModel();
            model.IsCohesiveOn = true;
            model.NSED = 1;
            model.IsToxicsOn = true;
            model.NTOX = 1;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            model.ToxicModule.ResizeArrays();
            model.ToxicModule.Classes[0].ResizeArrays(1, 0);
            model.ToxicModule.Classes[0].FPOCWC[0] = 0.1;
            // Water column POC given cell by cell (POCW.INP): 2 mg/l everywhere, with 10 mg/l of
            // suspended sediment.
            model.ToxicModule.ISTPOCW = 1;
            for (int c = 0; c < model.Grid.LC; c++)
                for (int k = 0; k < model.Grid.KC; k++)
                {
                    model.ToxicModule.POCW[c][k] = 2f;
                    model.SedimentModule.IC[0][c][k] = 10f;
                }

            // The dissolved fraction drawn twice, as on a redraw, then the model saved and opened.
            var toxics = new EVRALIX.EFDC.Parameter.ToxicWC(model) { ToxOpt = 1 };
            toxics.GetValues(-1, 0);
            toxics.GetValues(-1, 0);
            Save(model, folder);
            Model opened = Open(folder);

            for (int c = 0; c < model.Grid.LC; c++)
                for (int k = 0; k < model.Grid.KC; k++)
                    Assert.Equal(2f, opened.ToxicModule.POCW[c][k], 4);
        }

        [Fact]
        public void OpenBoundaryTakesTheCellsInitialWaterQuality()
        {
            var model = WaterQualityModel();
            WaterQualityModule wq = model.WQModule;
            Cell cell = model.Grid.Cell(3, 4);
            float[] layers = wq.IC[3][cell.ID - 1];
            layers[0] = 1.5f;
            layers[layers.Length - 1] = 4.5f;
            var group = new BoundaryGroup(model, 1);
            var bc = new BcLevelCell(model) { Type = BoundaryType.West };
            bc.SetCellIndices(model, 3, 4);
            group.Cells.Add(bc);

            WaterQualityModule.Initialize_WQBC_Open(model, group);

            Assert.Equal(1, wq.NWQOBW);
            Assert.Equal(1.5f, bc.CWQ[0, 2]);
            Assert.Equal(4.5f, bc.CWQ[1, 2]);
        }

        [Fact]
        public void StationWeightsWithDecimalsAreReadWhole()
        {
            // A weight map of two stations: one time block, then a row of I, J and the two
            // stations' weights for each cell.
            var model = NewModel();
            string file = Path.Combine(Folder("weights"), Constants.WindMap);
            var lines = new List<string> { "### WINDMAP.INP: 8.4", "1", "0.0 10.5 1.0 1.0" };
            foreach (Cell cell in model.Grid.Cells)
                lines.Add(string.Format("{0} {1} 0.25 0.75", cell.Col, cell.Row));
            File.WriteAllLines(file, lines);

            var map = new EFDC_Weight(model.Grid, model.Timing, 2, new List<EFDC_DataSeries>());
            Assert.True(map.ReadFromFile(model, 2, file, new IODiagnostic()));
            foreach (Cell cell in model.Grid.Cells)
            {
                Assert.Equal(0.25f, map.Weights(0L, 1)[cell.ID - 1], 4);
                Assert.Equal(0.75f, map.Weights(0L, 2)[cell.ID - 1], 4);
                Assert.Equal(1f, map.Weights(0L, 0)[cell.ID - 1], 4);
            }
        }

        [Fact]
        public void BedTemperaturesOfEveryCellAreWrittenAndReadBack()
        {
            string path = Path.Combine(Folder("temb"), Constants.FILE_BEDTEMP);
            var model = NewModel();
            AtmosphericModule atm = model.AtmModule;
            atm.SetTEMB(10f);
            foreach (Cell cell in model.Grid.Cells)
            {
                atm.TBed[0][cell.ID - 1] = 10f + cell.ID;
                atm.TBedThk[cell.ID - 1] = 1f + 0.5f * cell.ID;
            }

            atm.Write_TEMPBED(path, null);
            var opened = NewModel();
            opened.AtmModule.Read_TEMB(path, null);

            // The last cell's row, at the file's end, too.
            foreach (Cell cell in model.Grid.Cells)
            {
                Assert.Equal(10f + cell.ID, opened.AtmModule.TBed[0][cell.ID - 1], 3);
                Assert.Equal(1f + 0.5f * cell.ID, opened.AtmModule.TBedThk[cell.ID - 1], 3);
            }
        }

        [Fact]
        public void LayeredBedTemperaturesAreWrittenAndReadBackAtTheirCells()
        {
            string path = Path.Combine(Folder("tsed"), Constants.FILE_TEMPBED);
            var model = NewModel();
            model.IsEFDC_GVC = true;
            model.KBH = 3;
            AtmosphericModule atm = model.AtmModule;
            atm.SetTEMB(10f);
            foreach (Cell cell in model.Grid.Cells)
                for (int k = 0; k < model.KBH; k++) atm.TBed[k][cell.ID - 1] = 10f * cell.ID + k;

            atm.Write_TEMPBED(path, null);
            var opened = NewModel();
            opened.IsEFDC_GVC = true;
            opened.KBH = 3;
            opened.AtmModule.Read_TEMB(path, null);

            foreach (Cell cell in model.Grid.Cells)
                for (int k = 0; k < model.KBH; k++)
                    Assert.Equal(10f * cell.ID + k, opened.AtmModule.TBed[k][cell.ID - 1], 3);
        }

        [Fact]
        public void AUniformBedHasTheWetDensityOfItsWaterAndSediment()
        {
            var model = NewModel();
            model.IsCohesiveOn = true;
            model.NSED = 1;
            model.KB = 2;
            model.ResizeModuleArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);
            model.SedimentBed.ResizeArrays(model.Grid.LC, model.KB, model.NSXD);
            model.SedimentModule.Classes[0].SDEN = 1 / 2.65e6;
            model.SedimentModule.Classes[0].SEDBO = 5000;
            model.SedimentBed.BEDPORC = 0.4;

            model.SedimentBed.GenerateUniformBed(model);

            // 40 % water of 1000 kg/m3 and 60 % sediment of 2650 kg/m3.
            foreach (Cell cell in model.Grid.Cells)
                for (int k = 0; k < model.KB; k++)
                    Assert.Equal(1990f, model.SedimentModule.WetDensityIC[cell.ID - 1][k], 1);
        }

        [Fact]
        public void EvergladesCellsAreWrittenAndReadBack()
        {
            string folder = Folder("hmd");
            var model = NewModel();
            HydrodynamicModule hydro = model.HydroModule;
            hydro.ISEVER = 1;
            hydro.HMDCells = new bool[model.Grid.Cells.Count];
            hydro.HMDCells[1] = hydro.HMDCells[4] = true;
            hydro.nHMDCells = 2;
            hydro.Write_MAPHMD(model, Path.Combine(folder, Constants.FILE_MAPMD), null);

            var opened = NewModel();
            opened.HydroModule.ISEVER = 1;
            opened.HydroModule.HMDCells = new bool[opened.Grid.Cells.Count];
            opened.HydroModule.Read_MAPHMD(opened, folder, Constants.FILE_MAPMD, null);
            Assert.Equal(hydro.HMDCells, opened.HydroModule.HMDCells);
        }

        [Fact]
        public void RootedPlantTextFileCardsAreReadAfterTheirHeaderLines()
        {
            string folder = Folder("rpem-text");
            var model = WaterQualityModel();
            model.WQModule.ISRPEM = 1;
            Save(model, folder);
            // Without the JSON files the model's text rooted plant file is read.
            File.Delete(Path.Combine(folder, InputWQRPEM.JSON_FILE));
            File.Delete(Path.Combine(folder, InputWQRPEM.JSON_INFILE));
            File.WriteAllLines(Path.Combine(folder, "rpem.inp"), new[]
            {
                "C1  TITLE",
                "Rooted plant text file",
                "C12  TR1RPS  TR2RPS  KTR1RPS  KTR2RPS  TR1RPR  TR2RPR  KTR1RPR  KTR2RPR",
                "   23.5  30.0  0.1  0.2  22.0  31.0  0.3  0.4",
                "C18  PHOSPHORUS FRACTIONS OF SHOOT RELEASE",
                "C18  FPRrps  FPLrps  FPDrps  FPIrps  FPRLrps  FPLLrps  FPDLrps  FPILrps",
                "   0.15  0.25  0.35  0.25  0.1  0.2  0.3  0.4",
                "C999X",
            });

            RPEMModule read = Open(folder).WQModule.RPEM;
            Assert.Equal(23.5f, read.TR1RPS);
            Assert.Equal(0.4f, read.rKTR2RPR);
            Assert.Equal(0.15f, read.FPRrps);
            Assert.Equal(0.4f, read.FPILrps);
        }

        [Fact]
        public void RootedPlantInitialConditionsByCellAreWrittenAndReadBack()
        {
            string folder = Folder("rpem-ic");
            var model = WaterQualityModel();
            model.WQModule.ISRPEM = 1;
            RPEMModule rpem = model.WQModule.RPEM;
            rpem.INITRPEM = 2;
            rpem.ResizeArrays();
            rpem.nRPEMCells = 2;
            rpem.IRPEM[0] = 3;
            rpem.IRPEM[1] = 7;
            rpem.RP_Shoot[3] = 0.000125f;
            rpem.RP_Root[3] = 12.5f;
            rpem.RP_Epiphyte[3] = 1234.5f;
            rpem.RP_Detritus[3] = 2.5f;
            rpem.RP_Shoot[7] = 42.25f;
            rpem.RP_Root[7] = 0.0625f;
            rpem.RP_Epiphyte[7] = 3.75f;
            rpem.RP_Detritus[7] = 0.3333333f;
            Save(model, folder);

            // The rooted plant dialog's initial condition file, read as its file button reads it.
            Model opened = Open(folder);
            RPEMModule read = opened.WQModule.RPEM;
            InputWQRPEM.ReadFromICFile(opened, read, folder, "wq_rpem_ic.inp", 2);

            Assert.Equal(2, read.nRPEMCells);
            Assert.Equal(new[] { 3, 7 }, new[] { read.IRPEM[0], read.IRPEM[1] });
            Assert.Equal(new[] { 0.000125f, 12.5f, 1234.5f, 2.5f }, new[] { read.RP_Shoot[3], read.RP_Root[3], read.RP_Epiphyte[3], read.RP_Detritus[3] });
            Assert.Equal(new[] { 42.25f, 0.0625f, 3.75f, 0.3333333f }, new[] { read.RP_Shoot[7], read.RP_Root[7], read.RP_Epiphyte[7], read.RP_Detritus[7] });
        }

        [Fact]
        public void OneZoneKineticsFileOfTheOlderLayoutIsRead()
        {
            string folder = Folder("wq-kin");
            var model = WaterQualityModel();
            model.WQModule.IWQZONES = 1;
            model.WQModule.NWQZ = 1;
            Save(model, folder);
            // Without the JSON zone file the older kinetics zone file is read; with one zone its
            // only data line is the last line of the file.
            File.Delete(Path.Combine(folder, InputWQ3DWC_Zone.JSON_ZN_KINETICWQ_INFILE));
            File.WriteAllLines(Path.Combine(folder, "wq_kin.json"), new[]
            {
                "C Modules",
                "C ZONE  IWQKA  KRO  KTR  REAADJ  KDC  KDCALGM  KHRA  OPTDEPTH  KCD  KHCOD",
                "1 2 3.25 1.017 1.5 0.02 0 0 0 0.5 0.25",
            });

            WaterQualityModule read = Open(folder).WQModule;
            Assert.Equal(3.25f, read.KineticZones[1, 0]);
            Assert.Equal(0.5f, read.KineticZones[5, 0]);
        }

        [Fact]
        public void PhytoplanktonZoneFileIsReadAfterAZoneWasAdded()
        {
            string folder = Folder("wq-bio-zn");
            var model = WaterQualityModel();
            model.NALGAE = 1;
            WaterQualityModule wq = model.WQModule;
            wq.NWQZ = 1;
            model.PhytoModule.Classes[0].max_metabolism_zone[0] = 0.5f;
            model.PhytoModule.Classes[0].settling_zone[0] = 0.75f;
            wq.Write_PhytoZoneFile(folder);

            // A second zone is added after the file was written, so its zone arrays hold one value.
            wq.NWQZ = 2;
            model.PhytoModule.Classes[0].max_metabolism_zone[0] = 0;
            model.PhytoModule.Classes[0].settling_zone[0] = 0;
            wq.Read_wq_bio_zones(model, model.PhytoModule, Path.Combine(folder, "wq_bio_zn.inp"), new IODiagnostic());
            Assert.Equal(0.5f, model.PhytoModule.Classes[0].max_metabolism_zone[0]);
            Assert.Equal(0.75f, model.PhytoModule.Classes[0].settling_zone[0]);
        }

        [Fact]
        public void SedimentDiagenesisSettingsAreWrittenIntoAFolderWithCapitals()
        {
            // The writers lower-case the file name only; the folder keeps its case.
            string folder = Folder("Diagenesis");
            var model = WaterQualityModel();
            model.WQModule.IWQBEN = 1;
            model.WQModule.SD.KST = 0.03f;

            Save(model, folder);
            Assert.True(File.Exists(Path.Combine(folder, "wq_benthos.sdi")));
            Assert.Equal(0.03f, Open(folder).WQModule.SD.KST);
        }
}
}
