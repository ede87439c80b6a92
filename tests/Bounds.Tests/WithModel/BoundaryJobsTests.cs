using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EEMeshPlot;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using OnlineDataStandIn;
using PelriRio;
using Xunit;
using static Ui;

namespace Bounds.Tests.WithModel
{
    /// <summary>
    /// The boundary and forcing data jobs of part 007 on a model the program writes and opens: a
    /// boundary group of each kind added on chosen cells with a time series, saved and read back,
    /// its jet/plume computed flows viewed from Model Control, the open boundary's and the withdrawal/return group's markers drawn in the plan view;
    /// a forcing series imported through the class series form's importer, a malformed line
    /// reported as the importer says; the astronomical tide of an open boundary predicted from
    /// its constituents; online water levels downloaded over the boundary's cells and the model's
    /// times into the model. The licence state is the test's own: an activated licence.
    /// </summary>
    public class BoundaryJobsTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "bounds-model-" + Guid.NewGuid().ToString("N"));

        public BoundaryJobsTests()
        {
            LicInfo.IsActivated = true;
            LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
        }

        public void Dispose()
        {
            LicInfo.IsActivated = false;
            LicInfo.FeatFNO = "";
            Act_Program.PMCBypass = false;
            try { if (Directory.Exists(root)) Directory.Delete(root, true); } catch (IOException) { }
        }

        static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            // A control the form made without keeping it in a field, found by its name.
            Control[] found = owner is Control ? ((Control)owner).Controls.Find(name, true) : new Control[0];
            if (found.Length == 1 && found[0] is T) return (T)(object)found[0];
            throw new ArgumentException(name);
        }

        static void Click(object owner, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(owner, button), new object[] { EventArgs.Empty });
        }

        static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Closes the modal dialogs and message boxes a job shows (on its UI thread), keeping their captions.</summary>
        sealed class DialogCloser : IDisposable
        {
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            public readonly List<string> Captions = new List<string>();

            public DialogCloser(Func<Form, DialogResult> answer = null)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        if (!f.Modal) continue;
                        Captions.Add(f.Text);
                        f.DialogResult = answer == null ? DialogResult.OK : answer(f);
                    }
                };
                timer.Start();
            }

            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>
        /// A model written by the program and opened again: n x n water cells of 100 m from
        /// (300, 300) in UTM zone 50, two layers.
        /// </summary>
        string NewModel(string name, int n)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            var model = new Model();
            var grid = new Grid(model) { IC = n + 4, JC = n + 4 };
            for (int j = 3; j < 3 + n; j++)
                for (int i = 3; i < 3 + n; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            foreach (Cell cell in grid.Cells)
            {
                double x = 300 + 100.0 * (cell.Col - 3), y = 300 + 100.0 * (cell.Row - 3);
                cell.X = new[] { x, x, x + 100, x + 100 };
                cell.Y = new[] { y, y + 100, y + 100, y };
                cell.Xc = x + 50;
                cell.Yc = y + 50;
                cell.DX = cell.DY = 100f;
                cell.CUE = cell.CVN = 1;
                cell.BELV = -3f;
                cell.Depth = 3f;
                cell.Rough = 0.02f;
            }
            model.Grid = grid;
            model.Grid.Model = model;
            model.Grid.IsReady = true;
            model.Grid.KC = 2;
            model.WindModule.InitWindSheltering();
            model.ProjectTitle = name;
            model.SaveASCII(folder, new IODiagnostic(), null, null);
            return folder;
        }

        static Model Open(string folder)
        {
            var model = new Model();
            var diag = new IODiagnostic { WorkPath = folder };
            model.LoadFromFiles(diag);
            // As the main window opens a model: its boundary groups come from the configuration file.
            new EE_Config(model).ReadFromFile(Path.Combine(folder, model.ConfigurationFileName));
            // The master file reader misreads four cards of its own save (C70, C84, C87, C91A: a
            // 006 reader gap, see Model.Tests); every other card must read back.
            string[] errors = (diag.Errors ?? "").Split('\n').Where(l => l.Trim().Length > 0 && !System.Text.RegularExpressions.Regex.IsMatch(l, @"^Card C(70|84|87|91A),")).ToArray();
            Assert.True(errors.Length == 0, string.Join("\n", errors));
            return model;
        }

        Model SaveAndOpen(Model model, string name)
        {
            string saved = Path.Combine(root, name);
            Directory.CreateDirectory(saved);
            // As the main window saves a model: the configuration file, then the input files.
            new EE_Config(model).WriteToFile(Path.Combine(saved, model.ConfigurationFileName));
            model.SaveASCII(saved, new IODiagnostic(), null, null);
            return Open(saved);
        }

        static Cell[] Cells(Model model, params int[] colRows)
        {
            var cells = new Cell[colRows.Length / 2];
            for (int k = 0; k < cells.Length; k++) cells[k] = model.Grid.Cell(colRows[2 * k], colRows[2 * k + 1]);
            return cells;
        }

        /// <summary>Adds a group of the kind on the cells with the program's add dialog.</summary>
        static BoundaryGroup Add(Model model, BoundaryType type, string name, Cell[] cells, List<BoundaryGroup> list)
        {
            using (var add = new frmBcAddGroup(model, cells, null, type))
            {
                Field<ComboBox>(add, "cboType").SelectedIndex = (int)type - 1;
                Field<TextBox>(add, "textBox1").Text = name;
                Click(add, "buttonOK");
            }
            return list[list.Count - 1];
        }

        /// <summary>
        /// The main window's Model > Model Control, Enter on the item's node of its tree and View
        /// in the menu that pops up (taken from it as it pops up: Mono's menu runs a loop of its
        /// own until it is clicked).
        /// </summary>
        static void View(frmMain main, MainMenuItems item)
        {
            ContextMenu menu = null;
            MenuItem view = null;
            EventHandler popup = (s, e) => { view = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "View"); menu.MenuItems.Clear(); };
            Ui.EnterOn(main, item, control => (menu = Field<ContextMenu>(control, "m_menu")).Popup += popup);
            menu.Popup -= popup;
            view.PerformClick();
        }

        /// <summary>Gives a series rows a quarter of a day apart, each column holding the value.</summary>
        static T Fill<T>(T series, params double[] values) where T : EFDC_DataSeries
        {
            series.RowCnt = values.Length;
            for (int i = 0; i < values.Length; i++)
            {
                series.Times[i] = i * 0.25;
                for (int c = 0; c < series.ColCnt; c++) series.Values[i, c] = (float)values[i];
            }
            return series;
        }

        /// <summary>
        /// Answers the layered series editor: types the rows' layer values (leaving the row ends
        /// its edit), keeps the rows of its computed last column, then OK. (Mono's grid makes its
        /// columns anew as it is shown, with the table's names: the column titles are not kept.)
        /// </summary>
        static DialogResult Layered(Form f, float[][] rows, List<float> shown)
        {
            var grid = Field<DataGridView>(f, "dataGridViewSeries1");
            for (int r = 0; r < rows.Length; r++)
                for (int k = 0; k < rows[r].Length; k++) grid.Rows[r].Cells[k + 1].Value = rows[r][k];
            grid.CurrentCell = grid.Rows[rows.Length].Cells[0];
            shown.AddRange(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (float)r.Cells[grid.ColumnCount - 1].Value));
            Click(f, "btnOK");
            return f.DialogResult;
        }

        static void EditSalinity(Form frm)
        {
            // The salinity row's Edit button in the group's time-varying series grid.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<DataGridView>(frm, "dgvTimeVarying"), new object[] { new DataGridViewCellEventArgs(2, 0) });
        }

        [Fact]
        public void BoundaryGroupsOfEachKindWithTheirSeriesAreSavedAndReadBack()
        {
            string folder = NewModel("groups", 6);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.IsSalinityOn = true;
                // The layered series editor's computed column as each group dialog opens it.
                var shown = new List<float>();
                float[][] typed = null;
                using (new DialogCloser(f => f is frmDataLayer ? Layered(f, typed, shown) : DialogResult.Yes))
                {
                    // The series the groups use: a water level, a flow, a withdrawal/return flow,
                    // a salinity and a structure rating table.
                    model.PSER.Add(Fill(new WSELDataSeries(1) { Name = "Tide gauge" }, 0.1, 0.4, 0.2, -0.1, 0.0));
                    model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "River flow A" }, 2.5, 4, 3));
                    model.QWRSR.Add(Fill(new WithdrawlReturnDataSeries(model, 1) { Name = "Plant intake" }, 1.5, 1.5, 2));
                    model.SSER.Add(Fill(new TransportDataSeries(DataSeriesType.Salinity, model.Grid.KC, 1) { Name = "Sea salt" }, 30, 31));
                    var table = new LookupTableDataSeries(1, 1) { Name = "Weir rating" };
                    model.STRSER.Add(table);

                    // Open boundary on the west side, with the level series.
                    BoundaryGroup open = Add(model, BoundaryType.West, "West sea", Cells(model, 3, 4, 3, 5, 3, 6), model.BcGroupLevel);
                    // As the add job opens it: with the side chosen in the add dialog.
                    using (var frm = new frmBcOpen(null, model, open, BoundaryType.West, true, null, true))
                    {
                        Field<ComboBox>(frm, "cboLevel").SelectedIndex = 1;
                        // Its salinity series edited: the first row's layers typed.
                        typed = new[] { new[] { 30f, 34f } };
                        EditSalinity(frm);
                        Click(frm, "btnOK");
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }

                    // Flow boundary with the river series.
                    BoundaryGroup river = Add(model, BoundaryType.Flow, "River inflow", Cells(model, 8, 5), model.BcGroupFlow);
                    using (var frm = new frmBcFlow(null, model, river, null, true))
                    {
                        frm.Show(); // its cell's fields are filled as it is shown
                        Application.DoEvents();
                        Field<RadioButton>(frm, "rbHistorical").Checked = true;
                        Field<ComboBox>(frm, "cbName").SelectedIndex = 1;
                        // The series edited from the dialog: the first row's layers typed.
                        typed = new[] { new[] { 1f, 3f } };
                        Click(frm, "btnSetseries");
                        // The same factor and series for each cell of the group.
                        Field<TextBox>(frm, "tbHorScaleFactorCell").Text = "1";
                        Click(frm, "btnApplyScaledConc");
                        Click(frm, "btnOK");
                    }

                    // Withdrawal at (5,5) returned to (6,6), with the intake series.
                    BoundaryGroup plant = Add(model, BoundaryType.WR, "Plant", Cells(model, 5, 5), model.BcGroupWR);
                    using (var frm = new frmBcWR(null, model, plant, null, true))
                    {
                        Field<TextBox>(frm, "txtReturnI").Text = "6";
                        Field<TextBox>(frm, "txtReturnJ").Text = "6";
                        Field<ComboBox>(frm, "cboSeries").SelectedIndex = 1;
                        Click(frm, "btnOK");
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                    Assert.Equal(BoundaryType.WR, plant.Type);

                    // Jet/plume discharge at (4,7), its nozzle's contraction set in the jet dialog.
                    BoundaryGroup outfall = Add(model, BoundaryType.JetPlume, "Outfall", Cells(model, 4, 7), model.BcGroupJet);
                    using (var frm = new frmBcJetPlume(null, model, outfall, null, true))
                    {
                        Field<TextBox>(frm, "txtCFRD").Text = "0.8";
                        Click(frm, "btnOK");
                    }

                    // Hydraulic structure from (6,3) to (7,3) on its rating table.
                    BoundaryGroup weir = Add(model, BoundaryType.Struct, "Weir", Cells(model, 6, 3), model.BcGroupStruct);
                    using (var frm = new frmBcStructure(null, model, weir, null, true))
                    {
                        Field<ComboBox>(frm, "cbxFccType").SelectedIndex = 2;
                        Field<TextBox>(frm, "fccdowncellcol").Text = "7";
                        Field<TextBox>(frm, "fccdowncellrow").Text = "3";
                        Field<ComboBox>(frm, "cbxCtlStruct").SelectedIndex = 1;
                        Click(frm, "btnOK");
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                }

                // The dialogs set each group's cells and series.
                BcFlowCell fc = model.BcGroupFlow.Single().Cells.Cast<BcFlowCell>().Single();
                Assert.Equal("(8,5)", fc.Address(0));
                Assert.Equal(1, fc.IQSERQ);
                BcWRCell wc = model.BcGroupWR.Single().Cells.Cast<BcWRCell>().Single();
                Assert.Equal(new[] { 5, 5, 6, 6 }, new[] { wc.IWRU, wc.JWRU, wc.IWRD, wc.JWRD });
                Assert.Equal(1, wc.NQW_RQ);
                Assert.Equal("(4,7)", model.BcGroupJet.Single().Cells.Single().Address(0));
                Assert.Equal(0.8f, model.BcGroupJet.Single().Cells.Cast<BcJetPlumeCell>().Single().CFRD);
                BcStructCell sc = model.BcGroupStruct.Single().Cells.Cast<BcStructCell>().Single();
                Assert.Equal(new[] { 6, 3, 7, 3 }, new[] { sc.IQCTLU, sc.JQCTLU, sc.IQCTLD, sc.JQCTLD });
                Assert.Equal(1, sc.NQCTLQ);
                // The editor's last column: the layers' average for salinity, their total for flow.
                Assert.Equal(new float[] { 32, 31, 4, 8, 6 }, shown);

                using (var main = Ui.MainWindow(model))
                {
                    // View > Plan View, its boundaries layer shown: the open boundary's side marker
                    // drawn at the centre of its cell (3,4), and the withdrawal/return group's. The
                    // window shown behind the licence check by the test's own call (the pre-release
                    // state, open today), the model's parameters listed as the window's open lists them.
                    Act_Program.PMCBypass = true;
                    Act_Program.PMCBegin = DateTime.Today.AddDays(-1);
                    Act_Program.PMCEnd = DateTime.Today.AddDays(1);
                    model.Parameters.AddParameters();
                    main.Show();
                    // (A box shown as an error stops the view's load is closed: the test then fails, not hangs.)
                    using (new DialogAnswer(f => f.Close()))
                        Field<ToolStripMenuItem>(main, "viewCellsMap").PerformClick();
                    Ui.Settle(800);
                    var plan = main.MdiChildren.OfType<frmView2D>().Single();
                    Bitmap hidden = plan.GetBitmap();
                    plan.LayerManager.OfType<BoundaryLayer>().Single().IsVisible = true;
                    plan.ReDraw();
                    Ui.Settle(600);
                    Bitmap shown2D = plan.GetBitmap();
                    Field<OpenTK.GLControl>(plan, "glControl").MakeCurrent();
                    // Whether showing the layer changed a pixel in column dx from cell (i,j)'s centre, within 10 rows of it.
                    Func<int, int, Predicate<int>> changedAt = (i, j) =>
                    {
                        PointF centre = Field<View2D>(plan, "m_viewer").WorldToScreen(new Point3D(model.Grid.Cell(i, j).Xc, model.Grid.Cell(i, j).Yc, 0));
                        return dx => Enumerable.Range(-10, 21).Any(dy =>
                            hidden.GetPixel((int)centre.X + dx, (int)centre.Y + dy) != shown2D.GetPixel((int)centre.X + dx, (int)centre.Y + dy));
                    };
                    Assert.Contains(Enumerable.Range(-10, 21), changedAt(3, 4));
                    // The withdrawal/return group's marker at the centre of its cell (5,5), left of it,
                    // where its line to the return cell (6,6) does not run.
                    Assert.Contains(Enumerable.Range(-10, 10), changedAt(5, 5));
                    // The layer made editable, right-click on (3,7) beside the open boundary > Add Boundary
                    // Condition, OK in the add dialog (a flow group) and the flow editor, before any Model Control window.
                    Field<LayerControl>(plan, "layerControl").EditingLayer = plan.LayerManager.OfType<BoundaryLayer>().Single();
                    ContextMenu menu = Field<ContextMenu>(plan, "m_menu");
                    MenuItem add = null;
                    menu.Popup += (s, e) => { add = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Add Boundary Condition"); menu.MenuItems.Clear(); };
                    plan.HandleContextMenu(new Point3D(model.Grid.Cell(3, 7).Xc, model.Grid.Cell(3, 7).Yc, 0), Point.Empty);
                    using (new DialogAnswer(f => { if (f is frmBcAddGroup) Click(f, "buttonOK"); else if (f is frmBcFlow) Click(f, "btnOK"); else f.DialogResult = DialogResult.Yes; }))
                        add.PerformClick();
                    Assert.Equal("(3,7)", model.BcGroupFlow[1].Cells.Single().Address(0));

                    // Model Control > Output > Computed Flows > Jet/Plume > View, for all jets and for
                    // the one (the model has no boundary flow results: no plot opens).
                    View(main, MainMenuItems.JetPlumeOutput);
                    View(main, MainMenuItems.JetPlumeOutput + 1);
                }

                // Read back: the open boundary with its level series. (The flow, jet, structure
                // and withdrawal/return cells and their series counts stand in master cards
                // C23/C24, whose layout marks the reader looks for are hidden strings: they are
                // written but not read back, see README.)
                Model read = SaveAndOpen(model, "groups-saved");
                BoundaryGroup g = read.BcGroupLevel.Single();
                Assert.Equal(BoundaryType.West, g.Type);
                Assert.Equal(new[] { "(3,4)", "(3,5)", "(3,6)" }, g.Cells.Select(c => c.Address(0)));
                Assert.All(g.Cells.Cast<BcLevelCell>(), c => Assert.Equal(1, c.NPSER[0]));
                Assert.Equal(new float[] { 0.1f, 0.4f, 0.2f, -0.1f, 0f }, Enumerable.Range(0, 5).Select(i => read.PSER[0].Values[i, 0]));
                // The edited series: salinity read with the model, and shown again in its editor;
                // the flow file as Model Control's flow file load reads it (its count is in C24),
                // with its name.
                Assert.Equal(new float[] { 30, 34, 31, 31 }, Enumerable.Range(0, 4).Select(i => read.SSER.Single().Values[i / 2, i % 2]));
                shown.Clear();
                typed = new float[0][];
                using (new DialogCloser(f => Layered(f, typed, shown)))
                using (var frm = new frmBcOpen(null, read, g, g.Type, true, null, false))
                    EditSalinity(frm);
                Assert.Equal(new float[] { 32, 31 }, shown);
                var flows = new List<FlowDataSeries>();
                FlowData.ReadFromFile(flows, 2, Path.Combine(root, "groups-saved"), null);
                Assert.Equal(new float[] { 1, 3, 4, 4, 3, 3 }, Enumerable.Range(0, 6).Select(i => flows.Single().Values[i / 2, i % 2]));
                Assert.Equal("River flow A", flows.Single().Name);
                // The withdrawal/return cells line of EFDC.INP (the first naming the group) split into its columns: cells, series, the momentum flags as numbers.
                string[] wr = File.ReadLines(Path.Combine(root, "groups-saved", "EFDC.INP")).First(l => l.EndsWith("\"Plant\"")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { wc.IWRU, wc.JWRU, wc.IWRD, wc.JWRD, wc.NQW_RQ, (int)wc.NQWR_U, (int)wc.NQWR_D }.Select(n => n.ToString()), new[] { 0, 1, 3, 4, 7, 8, 9 }.Select(k => wr[k]));
                // The withdrawal/return series made new, as the program's W/R series file reader reads QWRS.INP.
                var wrs = new List<WithdrawlReturnDataSeries>();
                WithdrawalReturnData.ReadFromFile(read, wrs, Path.Combine(root, "groups-saved"), null);
                Assert.Equal(new float[] { 1.5f, 1.5f, 2 }, Enumerable.Range(0, 3).Select(i => wrs.Single().Values[i, 3]));
                return 0;
            });
        }

        [Fact]
        public void AForcingSeriesEditedInItsDialogIsSavedAndReadBack()
        {
            string folder = NewModel("series", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.PSER.Add(Fill(new WSELDataSeries(1) { Name = "Tide gauge" }, 0.1, 0.4, 0.2));

                // The series dialog as the model control tree opens it: Plot opens the series' plot
                // (closed again), then the second level is edited in its table, then OK.
                PointF[] plotted = null;
                int stage = 0;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var plot = Application.OpenForms.OfType<frmPlotTS>().FirstOrDefault(f => f.Modal);
                    if (plot != null)
                    {
                        plotted = plot.EFDC_Chart.Series.Single().Points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray();
                        plot.Close();
                        return;
                    }
                    var dialog = Application.OpenForms.OfType<frmDataSingle>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    if (stage++ == 0)
                    {
                        dialog.BeginInvoke((Action)(() => Field<ToolStripMenuItem>(dialog, "tsmPlot").PerformClick()));
                        return;
                    }
                    timer.Stop();
                    Field<DataGridView>(dialog, "dgvData").Rows[1].Cells[1].Value = "0.75";
                    Click(dialog, "btnOK");
                };
                timer.Start();
                bool changed;
                WSELDataSeries edited = EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle(null, model, ref model.PSER, DataSeriesType.Level, 1, out changed);
                timer.Dispose();
                Assert.Equal(new[] { new PointF(0, 0.1f), new PointF(0.25f, 0.4f), new PointF(0.5f, 0.2f) }, plotted);
                Assert.NotNull(edited);
                Assert.Same(edited, model.PSER.Single());

                Model read = SaveAndOpen(model, "series-saved");
                WSELDataSeries series = read.PSER.Single();
                Assert.Equal("Tide gauge", series.Name.Trim());
                Assert.Equal(new double[] { 0, 0.25, 0.5 }, Enumerable.Range(0, 3).Select(i => Math.Round(series.Times[i], 4)));
                Assert.Equal(new float[] { 0.1f, 0.75f, 0.2f }, Enumerable.Range(0, 3).Select(i => series.Values[i, 0]));
                return 0;
            });
        }

        [Fact]
        public void AHydraulicControlSeriesIsWrittenWithItsRowsAndReadBack()
        {
            // Three rows, each row's value in all six columns, written to QCTLSER.INP and read as the model's open reads it.
            var model = new Model();
            Directory.CreateDirectory(root);
            HydraulicControlData.WriteToFile(model, new List<ControlDataSeries> { Fill(new ControlDataSeries(1) { Name = "Gate control" }, 1.5, 2, 3.25) }, root, null);
            var read = new List<ControlDataSeries>();
            HydraulicControlData.ReadFromFile(model, read, root, null);
            ControlDataSeries series = read.Single();
            Assert.Equal(3, series.RowCnt);
            Assert.Equal(new double[] { 0, 0.25, 0.5 }, Enumerable.Range(0, 3).Select(i => Math.Round(series.Times[i], 4)));
            for (int c = 0; c < 6; c++)
                Assert.Equal(new float[] { 1.5f, 2, 3.25f }, Enumerable.Range(0, 3).Select(i => series.Values[i, c]));
        }

        [Fact]
        public void AHydraulicControlSeriesAcceptedInItsDialogKeepsItsValues()
        {
            // Its fourth column is the structure number, shown in the dialog's hidden last column.
            string folder = NewModel("control", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.STRSER.Add(new LookupTableDataSeries(1, 1) { Name = "Weir rating" });
                model.QCTLSER.Add(Fill(new ControlDataSeries(1) { Name = "Gate" }, 1, 1));
                bool changed;
                using (new DialogCloser(f => { Click(f, "btnRun"); return f.DialogResult; }))
                    EE_BoundaryDataEdit.EditBoundaryDataSeriesCTL(null, model, ref model.QCTLSER, DataSeriesType.Control, 1, out changed);
                ControlDataSeries kept = model.QCTLSER.Single();
                Assert.Equal(2, kept.RowCnt);
                Assert.Equal(Enumerable.Repeat(1f, 12), Enumerable.Range(0, 12).Select(i => kept.Values[i / 6, i % 6]));
                return 0;
            });
        }

        [Fact]
        public void ControlRulesPickedInTheirDialogKeepTheirOwnTriggers()
        {
            // The rules dialog opened on the second rule, the first picked in its list, then OK.
            OnSta(() =>
            {
                var model = new Model();
                Func<string, float, ControlRules> rule = (name, threshold) => new ControlRules { Name = name, isType = new int[3], Trigger = new List<OperationData> { new OperationData { Threshold = threshold } } };
                model.QCTRULES = new List<ControlRules> { rule("Low", 1), rule("High", 2) };
                using (var frm = new frmBcStrCtrlRules(null, model, 1))
                {
                    frm.Show();
                    Field<ComboBox>(frm, "cboRuleVar").SelectedIndex = 0;
                    Click(frm, "cmdOK");
                }
                Assert.Equal(new float[] { 1, 2 }, model.QCTRULES.Select(r => r.Trigger.Single().Threshold));
                return 0;
            });
        }

        [Fact]
        public void TheAstronomicalTideOfAnOpenBoundaryIsPredictedFromItsConstituentsSavedAndReadBack()
        {
            string folder = NewModel("tide", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.PSER.Add(new WSELDataSeries(1) { Name = "Tide" });
                BoundaryGroup open;
                using (new DialogCloser(f => DialogResult.Yes))
                    open = Add(model, BoundaryType.West, "West sea", Cells(model, 3, 4, 3, 5), model.BcGroupLevel);

                // The open boundary's level series edited from its group dialog: the series
                // dialog's Tides button opens the tide dialog, where a station is added, given M2
                // and K1 with their amplitudes and phases, then its name, datum and an hourly step
                // (adding constituents shows the station's stored fields again); OK predicts the
                // tide into the series, and the series dialog's OK keeps it.
                int stage = 0;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var astro = Application.OpenForms.OfType<frmAstroTides>().FirstOrDefault(f => f.Modal);
                    var single = Application.OpenForms.OfType<frmDataSingle>().FirstOrDefault(f => f.Modal);
                    if (astro != null && stage == 1)
                    {
                        stage = 2;
                        Click(astro, "buttonAddStation");
                        var table = Field<DataGridView>(astro, "dataGridViewConstituents");
                        table.ClearSelection();
                        table.Rows[TideHarmonics.Find("M2").ID].Selected = true;
                        table.Rows[TideHarmonics.Find("K1").ID].Selected = true;
                        Click(astro, "buttonAdd2Station");
                        var tides = Field<DataGridView>(astro, "dataGridViewStationTides");
                        if (tides.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) != 2) { Click(astro, "buttonCancel"); return; }
                        tides.Rows[0].Cells["StationTideAmplitude"].Value = 0.8;
                        tides.Rows[0].Cells["StationTidePhase"].Value = 40.0;
                        tides.Rows[1].Cells["StationTideAmplitude"].Value = 0.3;
                        tides.Rows[1].Cells["StationTidePhase"].Value = 200.0;
                        Field<TextBox>(astro, "textBoxStationName").Text = "West sea tide";
                        Field<TextBox>(astro, "textBoxDatum").Text = "1.5";
                        Field<TextBox>(astro, "textBoxStartTimeStep").Text = "3600";
                        Click(astro, "buttonOK");
                    }
                    else if (astro == null && single != null && stage == 0)
                    {
                        stage = 1;
                        single.BeginInvoke((Action)(() => Click(single, "btnTides")));
                    }
                    else if (astro == null && single != null && stage == 2)
                    {
                        stage = 3;
                        Click(single, "btnOK");
                    }
                };
                timer.Start();
                using (var frm = new frmBcOpen(null, model, open, BoundaryType.West, true, null, false))
                {
                    Field<ComboBox>(frm, "cboLevel").SelectedIndex = 1;
                    Click(frm, "btnEditcboLevel");
                    Click(frm, "btnOK");
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                timer.Dispose();
                Assert.Equal(3, stage);

                // Read back: the boundary's cells on the predicted series, hourly over the run,
                // datum + 0.8 cos(M2 t - 40) + 0.3 cos(K1 t - 200) (speeds in degrees an hour).
                Model read = SaveAndOpen(model, "tide-saved");
                Assert.All(read.BcGroupLevel.Single().Cells.Cast<BcLevelCell>(), c => Assert.Equal(1, c.NPSER[0]));
                WSELDataSeries series = read.PSER.Single();
                Assert.Equal("West sea tide", series.Name.Trim());
                double start = model.Timing.TBEGIN, length = model.Timing.TEND - model.Timing.TBEGIN;
                Assert.Equal((int)Math.Floor(length * 24 + 1e-9) + 1, series.RowCnt);
                for (int i = 0; i < series.RowCnt; i++)
                {
                    double t = start + i / 24.0, hours = 24 * t;
                    Assert.Equal(t, series.Times[i], 4);
                    double level = 1.5 + 0.8 * Math.Cos((28.9841042 * hours - 40) * Math.PI / 180) + 0.3 * Math.Cos((15.0410686 * hours - 200) * Math.PI / 180);
                    Assert.Equal(level, series.Values[i, 0], 1e-3);
                }
                return 0;
            });
        }

        [Fact]
        public void AForcingSeriesLineThatDoesNotMatchTheChosenDateFormatIsReportedAndNotImported()
        {
            string folder = NewModel("import", 4);
            string file = Path.Combine(root, "dye.txt");
            // A comment, the header row (the importer takes the first other line as the series'
            // header) and the data, whose first line's date is written year first: not the
            // month-day-year form chosen.
            File.WriteAllText(file, "# dye at the river mouth\nDate Dye\n2020-01-15 3.5\n01-16-2020 4.0\n");
            OnSta(() =>
            {
                Model model = Open(folder);
                model.IsDyeOn = true;
                var dye = new ConcentrationDataSeries(DataSeriesType.Dye, model.Grid.KC, 1, 1) { Name = "River dye" };
                dye.RowCnt = 2;
                dye.Times[1] = 1;
                dye.Values[0, 0, 0] = dye.Values[0, 0, 1] = 2;
                dye.Values[0, 1, 0] = dye.Values[0, 1, 1] = 3;
                model.DSER.Add(dye);
                // The file dialogs open in the working folder (the last one a file was taken from).
                FolderSettings.SetWorkingFolder(root);

                // The class series dialog's Import: the series holds rows, which the dialog asks
                // to overwrite (Yes); the import dialog's file is chosen in its open file dialog,
                // the time read as a month-day-year date; its OK reports the line's format.
                var messages = new List<string>();
                string preview = null;
                bool importing = false, imported = false;
                string shown = null;
                Type fileDialogForm = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // The dialog on top only.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                    if (f != null)
                    {
                        if (fileDialogForm.IsInstanceOfType(f))
                        {
                            FileDialog dialog = Field<FileDialog>(f, "owner");
                            Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                            Field<Button>(dialog, "openSaveButton").PerformClick();
                        }
                        else if (f.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(Field<string>(f, "msgbox_text"));
                            f.DialogResult = DialogResult.Yes;
                        }
                        else if (f is frmImportData && !imported)
                        {
                            imported = true;
                            f.BeginInvoke((Action)(() =>
                            {
                                Click(f, "btnBrowse");
                                Field<RadioButton>(f, "rdoHourMinuteSecond").Checked = true;
                                var formats = Field<ComboBox>(f, "cboDateFormat");
                                formats.SelectedIndex = formats.Items.Cast<KeyValuePair<string, string>>().ToList().FindIndex(k => k.Key == "MM-dd-yyyy");
                                preview = Convert.ToString(Field<DataGridView>(f, "dgvInfo").Rows[0].Cells[0].Value);
                                Click(f, "btnOK");
                            }));
                        }
                        else if (f is frmImportData && messages.Count == 2)
                        {
                            // The import dialog stays open after reporting the format; it is cancelled.
                            Click(f, "btnCancel");
                        }
                        else if (f is frmDataClass && !importing)
                        {
                            importing = true;
                            f.BeginInvoke((Action)(() => Click(f, "button1")));
                        }
                        else if (f is frmDataParam)
                        {
                            shown = Field<TextBox>(f, "txtSeriesName").Text;
                            f.Close();
                        }
                        else if (f is frmDataClass && imported && shown == null)
                        {
                            // Its Parameters button shows the series' parameters.
                            shown = "";
                            f.BeginInvoke((Action)(() => Field<ToolStripButton>(f, "toolStripButton6").PerformClick()));
                        }
                        else if (f is frmDataClass && imported)
                        {
                            timer.Stop();
                            Click(f, "btnOK");
                        }
                        else if (f is ThreadExceptionDialog) f.Close();
                    }
                };
                timer.Start();
                bool changed;
                EE_BoundaryDataEdit.EditBoundaryClassDataSeries(null, model, ref model.DSER, DataSeriesType.Dye, 1, out changed);
                timer.Dispose();

                Assert.Equal(Constants.ImportSeriesIncorrectDateFormat, preview);
                Assert.Equal("River dye", shown.Trim());
                Assert.Equal(2, messages.Count);
                Assert.Contains(Constants.SeriesIsInitialized, messages[0]);
                Assert.Contains(Constants.DateTimeFormatIncorrect, messages[1]);
                // Nothing is imported: the series keeps its rows, and reads back as it was.
                Model read = SaveAndOpen(model, "import-saved");
                ConcentrationDataSeries kept = read.DSER.Single();
                Assert.Equal("River dye", kept.Name.Trim());
                Assert.Equal(new double[] { 0, 1 }, new[] { kept.Times[0], kept.Times[1] });
                Assert.Equal(new float[] { 2, 3 }, new[] { kept.Values[0, 0, 0], kept.Values[0, 1, 0] });
                return 0;
            });
        }

        /// <summary>
        /// Answers the dialog on top (on the job's UI thread) until disposed: the open file dialog
        /// takes the file, the layer dialog its OK, any other dialog OK.
        /// </summary>
        static System.Windows.Forms.Timer FileAnswer(string file)
        {
            Type fileDialogForm = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm");
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f != null && fileDialogForm.IsInstanceOfType(f))
                {
                    FileDialog dialog = Field<FileDialog>(f, "owner");
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                }
                else if (f is frmEnterVal) Click(f, "btnOK");
                else if (f != null) f.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ASeriesFileEndingInABlankLineImportsOneRowPerDataLine()
        {
            string folder = NewModel("import-blank", 4);
            string file = Path.Combine(root, "level.txt");
            // Windows line ends, and a blank line after the data.
            File.WriteAllText(file, "Time Level\r\n0 1.5\r\n0.5 2.5\r\n\r\n");
            OnSta(() =>
            {
                Model model = Open(folder);
                FolderSettings.SetWorkingFolder(root);
                // The open file dialog takes the file; the other dialogs are answered OK.
                var timer = FileAnswer(file);
                EFDC_DataSeries series;
                using (var frm = new frmImportData(model, DataSeriesType.Level, model.PSER, new WSELDataSeries(1), DataSeriesAction.Import))
                {
                    frm.Show();
                    Click(frm, "btnBrowse");
                    // The level is each line's second field, fields parted by blanks, scaled by 1.
                    Field<TextBox>(frm, "txtDelimiters").Text = @"\s+";
                    Field<NumericUpDown>(frm, "ucRowCol").Value = 2;
                    Field<TextBox>(frm, "txtScaleFactor").Text = "1";
                    Click(frm, "btnOK");
                    series = frm.m_current;
                }
                timer.Dispose();

                // A row for each data line: the blank line adds none.
                Assert.Equal(2, series.RowCnt);
                Assert.Equal(new[] { 0, 0.5 }, series.Times.Take(series.RowCnt));
                Assert.Equal(new[] { 1.5f, 2.5f }, new[] { series.Values[0, 0], series.Values[1, 0] });
                return 0;
            });
        }

        [Fact]
        public void InsertingAFileIntoAFlowSeriesInterpolatesItOntoTheSeriesTimes()
        {
            string folder = NewModel("insert-flow", 4);
            string file = Path.Combine(root, "flow.txt");
            File.WriteAllText(file, "Time Flow\n0 1\n0.5 3\n");
            OnSta(() =>
            {
                Model model = Open(folder);
                FolderSettings.SetWorkingFolder(root);
                // The open file dialog takes the file; the layer dialog keeps 0 (every layer).
                var timer = FileAnswer(file);
                // Insert (the layered series editor's Import/Extract) into a flow series at 0, 0.25 and 0.5 day.
                var flow = Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "River" }, 5, 5, 5);
                using (var frm = new frmImportData(model, DataSeriesType.Flow, model.QSER, flow, DataSeriesAction.Merge))
                {
                    frm.Show();
                    Click(frm, "btnBrowse");
                    Field<TextBox>(frm, "txtDelimiters").Text = @"\s+";
                    Field<NumericUpDown>(frm, "ucRowCol").Value = 2;
                    Click(frm, "btnOK");
                }
                timer.Dispose();

                // Only the time inside the file's range takes the interpolated flow, in both layers.
                Assert.Equal(new[] { 5f, 2f, 5f, 5f, 2f, 5f }, new[] { 0, 1, 2 }.Select(i => flow.Values[i, 0]).Concat(new[] { 0, 1, 2 }.Select(i => flow.Values[i, 1])));
                return 0;
            });
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void WaterLevelsAreDownloadedOverAnOpenBoundaryIntoTheModel()
        {
            string folder = NewModel("download", 6);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.UTMZ = 50;
                BoundaryGroup open;
                using (new DialogCloser(f => DialogResult.Yes))
                    open = Add(model, BoundaryType.West, "West sea", Cells(model, 3, 4, 3, 6), model.BcGroupLevel);

                // Two hours from 1:00 downloaded over the group from the stand-in.
                Download(model, open, FileNames.WaterLevel, 0, new DateTime(2020, 1, 1, 1, 0, 0), frm => { });

                // One level series for the group, at its download times.
                WSELDataSeries series = model.PSER.Single();
                Assert.Same(series, open.Primary);
                Assert.All(open.Cells.Cast<BcLevelCell>(), c => Assert.Equal(1, c.NPSER[0]));
                Assert.Equal(2, series.RowCnt);
                for (int k = 0; k < 2; k++)
                {
                    DateTime time = new DateTime(2020, 1, 1, 1 + k, 0, 0);
                    Assert.Equal(time.Subtract(model.Timing.DateBase).TotalDays, series.Times[k], 6);
                    Assert.Equal(0.5 + 0.25 * (1 + k), series.Values[k, 0], 4);
                }
                return 0;
            });
        }

        [Fact]
        public void DownloadedLevelsMergedBeforeTheSeriesRowsKeepTheTimesInOrder()
        {
            string folder = NewModel("download-merge", 6);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.UTMZ = 50;
                BoundaryGroup open;
                using (new DialogCloser(f => DialogResult.Yes))
                    open = Add(model, BoundaryType.West, "West sea", Cells(model, 3, 4, 3, 6), model.BcGroupLevel);
                // The group's level series holds two rows later in the day than the download.
                DateTime start = new DateTime(2020, 1, 1, 1, 0, 0);
                double day = start.Subtract(model.Timing.DateBase).TotalDays;
                var gauge = new WSELDataSeries(1) { Name = "Gauge", RowCnt = 2 };
                gauge.Times[0] = day + 0.5;
                gauge.Times[1] = day + 0.75;
                model.PSER.Add(gauge);
                open.PrimaryId = 1;

                // Kept with the series' rows (the dialog's default), over two hours.
                Download(model, open, FileNames.WaterLevel, 0, start, frm => Assert.True(Field<RadioButton>(frm, "rbKeepExisting").Checked));

                // The downloaded rows come first, then the series' own.
                Assert.Same(gauge, model.PSER.Single());
                Assert.Equal(4, gauge.RowCnt);
                Assert.Equal(new[] { day, day + 1 / 24.0, day + 0.5, day + 0.75 }.Select(t => Math.Round(t, 6)), gauge.Times.Take(4).Select(t => Math.Round(t, 6)));
                return 0;
            });
        }

        [Fact]
        public void SalinityDownloadedWithASeriesForEachCellGivesEachCellItsOwnSeries()
        {
            string folder = NewModel("download-cells", 6);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.UTMZ = 50;
                BoundaryGroup open;
                using (new DialogCloser(f => DialogResult.Yes))
                    open = Add(model, BoundaryType.West, "West sea", Cells(model, 3, 4, 3, 6), model.BcGroupLevel);
                BcLevelCell[] cells = open.Cells.Cast<BcLevelCell>().ToArray();

                // Salinity, replacing the series, one for each cell.
                Download(model, open, FileNames.Salinity, 1, new DateTime(2020, 1, 1, 1, 0, 0), frm =>
                {
                    Field<RadioButton>(frm, "rbIndividual").Checked = true;
                    Field<CheckBox>(frm, "chkPerLoc").Checked = true;
                });

                // Two salinity series, the first cell's the first and the second cell's the second.
                Assert.Equal(2, model.SSER.Count);
                Assert.Equal(new[] { 1, 2 }, cells.Select(c => c.ICSER[1]));
                return 0;
            });
        }

        /// <summary>
        /// Downloads two hours from the start over the group with the download dialog, from a
        /// stand-in named in the data type's settings file: the same value over nodes around the
        /// group's cells, rising a quarter of a metre an hour from 0.5.
        /// </summary>
        void Download(Model model, BoundaryGroup group, string settingsFile, int dataType, DateTime start, Action<frmDownloadData> options)
        {
            var utm = new Projection { Zone = model.UTMZ };
            double lon, lat;
            Cell first = model.Grid.Cell(((BcLevelCell)group.Cells[0]).IBBC, ((BcLevelCell)group.Cells[0]).JBBC);
            utm.Unproject(first.Xc, first.Yc, out lon, out lat);
            double west = Math.Floor(lon * 100) / 100 - 0.01, south = Math.Floor(lat * 100) / 100 - 0.01;
            Func<double, string> axis = a => string.Join(", ", Enumerable.Range(0, 3).Select(k => (a + 0.01 * k).ToString("F2", CultureInfo.InvariantCulture)));
            var data = new StringBuilder("# stand-in values\n");
            data.AppendLine("axis x: " + axis(west)).AppendLine("axis y: " + axis(south)).AppendLine("axis time: 0, 1, 2").AppendLine("var zeta time y x:");
            for (int t = 0; t < 3; t++)
                for (int j = 0; j < 3; j++)
                    data.AppendLine(string.Join(", ", Enumerable.Repeat((0.5 + 0.25 * t).ToString(CultureInfo.InvariantCulture), 3)));
            string dataFile = Path.Combine(root, "values.dat");
            File.WriteAllText(dataFile, data.ToString());
            using (var server = new OnlineDataServer(dataFile, FreePort()))
            {
                var ds = new OnlineDataSet { Name = "Stand-in", Server = server.Url, BaseDate = new DateTime(2020, 1, 1), TimeScale = 3600, TimeOption = TimeOption.Hourly };
                ds.Lng = new DataVariable("x", 3, (float)west, (float)(west + 0.02));
                ds.Lat = new DataVariable("y", 3, (float)south, (float)(south + 0.02));
                ds.Time = new DataVariable("time", 0, 0, 0);
                ds.Fields.Add(new DataVariable { Name = "zeta", TimeOption = TimeOption.Hourly, Desc = "Value" });
                string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Online", settingsFile);
                Directory.CreateDirectory(Path.GetDirectoryName(settings));
                OnlineDataSet.SaveToFile(new List<OnlineDataSet> { ds }, settings);
                try
                {
                    using (var frm = new frmDownloadData(model))
                    {
                        frm.Show();
                        Field<ComboBox>(frm, "cmbDataType").SelectedIndex = dataType;
                        Field<ComboBox>(frm, "cmbBoundGroup").SelectedItem = group;
                        Field<TextBox>(frm, "txtStart").Text = start.ToString(StringConstants.FormatDateTime);
                        Field<TextBox>(frm, "txtEnd").Text = start.AddHours(1).ToString(StringConstants.FormatDateTime);
                        Field<TextBox>(frm, "txtUTCHours").Text = "0";
                        options(frm);
                        Click(frm, "btnDownload");
                        Assert.True(Field<Button>(frm, "btnOk").Enabled, Field<Label>(frm, "lblProgress").Text);
                        Click(frm, "btnOk");
                    }
                }
                finally { File.Delete(settings); }
            }
        }

        /// <summary>A concentration series of the layers and classes, each row's class values the class's value.</summary>
        static ConcentrationDataSeries Concentration(DataSeriesType type, int layers, params float[] classValues)
        {
            var series = new ConcentrationDataSeries(type, layers, classValues.Length, 0) { Name = "Load" };
            series.RowCnt = 3;
            for (int r = 0; r < 3; r++)
            {
                series.Times[r] = r * 0.5;
                for (int c = 0; c < classValues.Length; c++)
                    for (int k = 0; k < layers; k++) series.Values[c, r, k] = classValues[c];
            }
            return series;
        }

        /// <summary>Writes the series with the program's series file writer and reads the file back.</summary>
        ConcentrationDataSeries WriteAndRead(Model model, ConcentrationDataSeries series, string name)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            BCSeriesData.WriteToFile(model, new List<ConcentrationDataSeries> { series }, series.Type, folder, null);
            var read = new List<ConcentrationDataSeries>();
            BCSeriesData.ReadFromFile(read, series.Type, series.ColCnt, series.ClassCnt, folder, null);
            return read.Single();
        }

        [Fact]
        public void ADyeSeriesWithAValueOffsetKeepsItsValuesWhenReadSavedAndReadAgain()
        {
            string folder = NewModel("offset", 3);
            OnSta(() =>
            {
                Model model = Open(folder);
                ConcentrationDataSeries dye = Concentration(DataSeriesType.Dye, 2, 5f);
                dye.ValueOffset[0] = 2;
                // Read: the offset is in the values; read again after a save, it is not added twice.
                ConcentrationDataSeries read = WriteAndRead(model, dye, "offset-1");
                Assert.Equal(new float[] { 7, 7, 7 }, Enumerable.Range(0, 3).Select(r => read.Values[0, r, 1]));
                ConcentrationDataSeries again = WriteAndRead(model, read, "offset-2");
                Assert.Equal(new float[] { 7, 7, 7 }, Enumerable.Range(0, 3).Select(r => again.Values[0, r, 1]));
                return 0;
            });
        }

        [Fact]
        public void ANewTwoClassSedimentSeriesKeepsBothClassesWhenSavedAndReadBack()
        {
            string folder = NewModel("classes", 3);
            OnSta(() =>
            {
                Model model = Open(folder);
                ConcentrationDataSeries read = WriteAndRead(model, Concentration(DataSeriesType.Cohesive, 2, 4f, 6f), "classes-1");
                Assert.Equal(new float[] { 4, 4, 4 }, Enumerable.Range(0, 3).Select(r => read.Values[0, r, 0]));
                Assert.Equal(new float[] { 6, 6, 6 }, Enumerable.Range(0, 3).Select(r => read.Values[1, r, 0]));
                return 0;
            });
        }

        [Fact]
        public void ALevelSeriesGivesItsInterpolatedLevelInItsLastInterval()
        {
            var model = new Model();
            WSELDataSeries tide = Fill(new WSELDataSeries(1) { Name = "Tide gauge" }, 0.1, 0.4, 0.2);
            // Rows at 0, 0.25 and 0.5 days; no level group, so the level is the series' own.
            Assert.Equal(0.25, BoundaryLayer.Get_CurBCHead(model, tide, null, 0.125, false), 5);
            Assert.Equal(0.3, BoundaryLayer.Get_CurBCHead(model, tide, null, 0.375, false), 5);
            Assert.Equal(0.2, BoundaryLayer.Get_CurBCHead(model, tide, null, 0.5, false), 5);
        }

        [Fact]
        public void AFlowGroupsTotalFlowCountsEachCellsFlowOnce()
        {
            string folder = NewModel("flows", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "River flow A" }, 2, 2, 2));
                BoundaryGroup river;
                using (new DialogCloser(f => DialogResult.Yes))
                    river = Add(model, BoundaryType.Flow, "River inflow", Cells(model, 3, 4, 3, 5), model.BcGroupFlow);
                // As the flow dialog leaves it.
                river.Type = BoundaryType.Flow;
                river.FlowMultiplier = BoundaryFlowMultiplier.BoundaryFlowMultiplier1;
                // The first cell on the series and a constant 0.5, the second on a constant 1 only.
                BcFlowCell[] cells = river.Cells.Cast<BcFlowCell>().ToArray();
                cells[0].IQSERQ = 1;
                cells[0].QSFACTOR = 1;
                cells[0].QSSE = 0.5f;
                cells[1].IQSERQ = 0;
                cells[1].QSSE = 1;
                double[][] perLayer;
                // The series' 2 in each of the two layers, then the two constants.
                Assert.Equal(5.5, BoundaryLayer.GetBC_Flow(model, river, 0.3, out perLayer), 5);
                return 0;
            });
        }

        /// <summary>
        /// A group of the kind on (3,4) and (3,5), its cells on two of three flow (or, for
        /// withdrawal/return, intake) series, rows a quarter of a day apart, four in the first and
        /// three in the second, the third's at 0, 0.1, 0.25 and 0.5; viewed as the group list's
        /// View shows it: the plotted flow has a point at each row time of the two series.
        /// </summary>
        [Theory]
        [InlineData(BoundaryType.Flow, 2, 3, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.WR, 2, 3, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.JetPlume, 2, 3, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.Flow, 3, 2, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.WR, 3, 2, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.JetPlume, 3, 2, new[] { 0, 0.1, 0.25, 0.5 })]
        [InlineData(BoundaryType.Flow, 3, 1, new[] { 0, 0.1, 0.25, 0.5, 0.75 })]
        [InlineData(BoundaryType.WR, 3, 1, new[] { 0, 0.1, 0.25, 0.5, 0.75 })]
        [InlineData(BoundaryType.JetPlume, 3, 1, new[] { 0, 0.1, 0.25, 0.5, 0.75 })]
        public void AGroupOnSeveralSeriesIsPlottedAtEachOfTheirTimes(BoundaryType type, int first, int second, double[] times)
        {
            string folder = NewModel("flow-plot", 4);
            double[] plotted = OnSta(() =>
            {
                Model model = Open(folder);
                foreach (double[] rows in new[] { new double[] { 1, 1, 1, 1 }, new double[] { 2, 2, 2 }, new double[] { 3, 3, 3, 3 } })
                {
                    model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "River" }, rows));
                    model.QWRSR.Add(Fill(new WithdrawlReturnDataSeries(model, 1) { Name = "Intake" }, rows));
                }
                model.QSER[2].Times = model.QWRSR[2].Times = new[] { 0, 0.1, 0.25, 0.5 };
                // Their counts, as the model's series file readers leave them.
                model.NQSER = model.NQWRSR = 3;
                BoundaryGroup group;
                using (new DialogCloser(f => DialogResult.Yes))
                    group = Add(model, type, "Inflow", Cells(model, 3, 4, 3, 5), type == BoundaryType.Flow ? model.BcGroupFlow : type == BoundaryType.WR ? model.BcGroupWR : model.BcGroupJet);
                group.Type = type;
                int[] ids = { first, second };
                for (int k = 0; k < 2; k++)
                {
                    if (group.Cells[k] is BcFlowCell) ((BcFlowCell)group.Cells[k]).IQSERQ = ids[k];
                    else if (group.Cells[k] is BcWRCell) ((BcWRCell)group.Cells[k]).NQW_RQ = ids[k];
                    else ((BcJetPlumeCell)group.Cells[k]).NQSERJP = ids[k];
                }
                EE_Boundary.View_BCGroups(null, model, group, false);
                using (var plot = Application.OpenForms.OfType<frmPlotTS>().Single())
                    return plot.EFDC_Chart.Series[0].Points.Select(p => Math.Round(p.X, 5)).ToArray();
            });
            Assert.Equal(times, plotted);
        }

        /// <summary>
        /// A jet/plume at (4,5) on a two-layer flow series, in a model of varying active layers
        /// where (4,4) has its upper layer only: the viewed flow sums both layers of its own cell.
        /// </summary>
        [Fact]
        public void AJetPlumeGroupInAModelOfVaryingLayersIsPlottedOverItsOwnCellsLayers()
        {
            string folder = NewModel("jet-gvc", 4);
            double[] plotted = OnSta(() =>
            {
                Model model = Open(folder);
                model.IsEFDC_GVC = true;
                model.Grid.Cell(4, 4).KL = 2;
                model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "Plant flow" }, 2, 4, 3));
                model.NQSER = 1;
                BoundaryGroup outfall = Add(model, BoundaryType.JetPlume, "Outfall", Cells(model, 4, 5), model.BcGroupJet);
                // As the jet/plume dialog leaves it, on the series.
                outfall.Type = BoundaryType.JetPlume;
                ((BcJetPlumeCell)outfall.Cells[0]).NQSERJP = outfall.PrimaryId = 1;
                EE_Boundary.View_BCGroups(null, model, outfall, false);
                using (var plot = Application.OpenForms.OfType<frmPlotTS>().Single())
                    return plot.EFDC_Chart.Series[0].Points.Select(p => (double)p.Y).ToArray();
            });
            Assert.Equal(new double[] { 4, 8, 6 }, plotted);
        }

        /// <summary>
        /// A withdrawal/return group at (5,5) on an intake series (flows 1.5, 1.5 and 2; its further
        /// columns, the rises, 10 times their column number in the first row), in a model not yet
        /// run, viewed as the group list's View shows it: each drawn series' first value.
        /// </summary>
        float[] ViewedIntake(string name)
        {
            string folder = NewModel(name, 4);
            return OnSta(() =>
            {
                Model model = Open(folder);
                WithdrawlReturnDataSeries intake = Fill(new WithdrawlReturnDataSeries(model, 1) { Name = "Plant intake" }, 1.5, 1.5, 2);
                for (int c = 1; c < intake.ColCnt; c++) intake.Values[0, c] = 10 * c;
                model.QWRSR.Add(intake);
                model.NQWRSR = 1;
                BoundaryGroup plant = Add(model, BoundaryType.WR, "Plant", Cells(model, 5, 5), model.BcGroupWR);
                plant.Type = BoundaryType.WR;
                ((BcWRCell)plant.Cells[0]).NQW_RQ = 1;
                EE_Boundary.View_BCGroups(null, model, plant, false);
                using (var plot = Application.OpenForms.OfType<frmPlotTS>().Single())
                    return plot.EFDC_Chart.Series.Select(se => se.Points[0].Y).ToArray();
            });
        }

        [Fact]
        public void AWithdrawalReturnGroupIsViewedBeforeItsModelHasResults()
        {
            Assert.Equal(1.5f, ViewedIntake("wr-view")[0]);
        }

        [Fact]
        public void AWithdrawalReturnGroupsViewDrawsEachColumnOfItsSeriesWithItsOwnValues()
        {
            float[] firsts = ViewedIntake("wr-columns");
            Assert.Equal(Enumerable.Range(1, firsts.Length - 1).Select(c => 10f * c), firsts.Skip(1));
        }

        [Fact]
        public void AFlowGroupOnItsSeriesAloneIsSavedFromItsDialog()
        {
            string folder = NewModel("flow-mode", 4);
            DialogResult result = OnSta(() =>
            {
                Model model = Open(folder);
                model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "River flow A" }, 2, 4, 3));
                using (new DialogCloser(f => DialogResult.Yes))
                {
                    BoundaryGroup river = Add(model, BoundaryType.Flow, "River inflow", Cells(model, 3, 4), model.BcGroupFlow);
                    using (var frm = new frmBcFlow(null, model, river, null, true))
                    {
                        frm.Show();
                        // The series-only mode chosen (its constant flow box cleared), the series, then OK.
                        Field<RadioButton>(frm, "rbForcingFunc").Checked = true;
                        Field<RadioButton>(frm, "rbHistorical").Checked = true;
                        Field<ComboBox>(frm, "cbName").SelectedIndex = 1;
                        Click(frm, "btnOK");
                        return frm.DialogResult;
                    }
                }
            });
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void ALevelSeriesWithWaterUseIsSavedAndReadBack()
        {
            string folder = NewModel("series-use", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                // A level series of input type 1 (level and water use), as the series file reader
                // leaves one: two columns, each with its format.
                var series = new WSELDataSeries(1) { Name = "Lake", InType = 1, ColCnt = 2 };
                series.Formats = new[] { series.Formats[0], series.Formats[0] };
                series.MiscData[1] = 2.5f;
                model.PSER.Add(Fill(series, 0.1, 0.4, 0.2));

                WSELDataSeries read = SaveAndOpen(model, "series-use-saved").PSER.Single();
                Assert.Equal(1, read.InType);
                Assert.Equal(2, read.ColCnt);
                Assert.Equal(2.5f, read.MiscData[1]);
                Assert.Equal(new float[] { 0.1f, 0.4f, 0.2f }, Enumerable.Range(0, 3).Select(i => read.Values[i, 1]));
                return 0;
            });
        }

        /// <summary>
        /// A culvert given a length of 0 in the structure dialog (its cross section valid): OK
        /// refuses it, and the structure keeps its length.
        /// </summary>
        [Fact]
        public void TheStructureDialogRefusesACulvertOfNoLength()
        {
            var model = new Model();
            var str = new HydraulicStructure(1) { Name = "Pipe", TYPE = (int)FlowControlType.Culvert, LENGTH = 30, WIDTH = 2, HEIGHT = 1 };
            model.HYDSTR.Add(str);
            DialogResult result = OnSta(() =>
            {
                using (var frm = new frmHydStr(model, FlowControlType.Culvert, "Pipe", str, 0f, 0f))
                {
                    frm.Show();
                    Field<TextBox>(frm, "txtLength").Text = "0";
                    Click(frm, "btnOK");
                    return frm.DialogResult;
                }
            });
            Assert.NotEqual(DialogResult.OK, result);
            Assert.Equal(30, str.LENGTH);
        }

        /// <summary>
        /// The report of a hydraulic structure group whose control names the first of two control
        /// series gives that series' start and end dates.
        /// </summary>
        [Fact]
        public void AStructuresReportGivesTheDatesOfItsControlSeries()
        {
            string folder = NewModel("struct-report", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.QCTLSER.Add(Fill(new ControlDataSeries(1) { Name = "Gate" }, 1, 2, 3));
                model.QCTLSER.Add(Fill(new ControlDataSeries(2) { Name = "Spill" }, 1, 2));
                BoundaryGroup weir = Add(model, BoundaryType.Struct, "Weir", Cells(model, 6, 3), model.BcGroupStruct);
                // As the structure dialog keeps its control series choice (its entry 0 is none).
                ((BcStructCell)weir.Cells[0]).Control.Idx = 1;

                string report = Report.BCGroupReport(model, model.BcGroupStruct, 1);
                Assert.Contains(Report.TableRow("End Date", string.Format("{0:g}", model.Timing.DateBase.AddDays(0.5)), true), report);
                return 0;
            });
        }

        [Fact]
        public void ATotalFlowDistributedOverAJetPlumeGroupGivesEachCellItsShare()
        {
            string folder = NewModel("jet-share", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                BoundaryGroup outfall = Add(model, BoundaryType.JetPlume, "Outfall", Cells(model, 3, 4, 4, 4), model.BcGroupJet);
                using (var frm = new frmBcJetPlume(null, model, outfall, null, true))
                {
                    // Constant discharges (Distribute on), a total of 4 entered, then OK.
                    Field<RadioButton>(frm, "rdoQSER").Checked = true;
                    using (new DialogCloser(f => { Field<TextBox>(f, "txtValue").Text = "4"; Click(f, "btnOK"); return DialogResult.OK; }))
                        Click(frm, "btnDistribute");
                    Click(frm, "btnOK");
                }
                Assert.Equal(new[] { 2f, 2f }, outfall.Cells.Cast<BcJetPlumeCell>().Select(c => c.QQJP));
                return 0;
            });
        }

        [Fact]
        public void AJetPlumeGroupOnConstantDischargesKeepsNoFlowSeriesOnAnyCell()
        {
            string folder = NewModel("jet-series", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                model.QSER.Add(Fill(new FlowDataSeries(model.Grid.KC, 1) { Name = "Plant flow" }, 1, 2));
                BoundaryGroup outfall = Add(model, BoundaryType.JetPlume, "Outfall", Cells(model, 3, 4, 4, 4), model.BcGroupJet);
                foreach (BcJetPlumeCell c in outfall.Cells) c.NQSERJP = c.PrimaryId = 1;
                using (var frm = new frmBcJetPlume(null, model, outfall, null, true))
                {
                    Field<RadioButton>(frm, "rdoQSER").Checked = true;
                    Click(frm, "btnOK");
                }
                Assert.Equal(new[] { 0, 0 }, outfall.Cells.Cast<BcJetPlumeCell>().Select(c => c.NQSERJP));
                return 0;
            });
        }

        [Fact]
        public void AStructureCellKeepsItsHydraulicStructureWhoseNameEndsInSpaces()
        {
            string folder = NewModel("struct-name", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                // A weir named as a fixed-width input file leaves it.
                model.HYDSTR.Add(new HydraulicStructure(0) { Name = "Weir 1    ", TYPE = (int)FlowControlType.Weir });
                BoundaryGroup weir = Add(model, BoundaryType.Struct, "Weir", Cells(model, 3, 4), model.BcGroupStruct);
                weir.FlowControlType = FlowControlType.Weir;
                BcStructCell cell = (BcStructCell)weir.Cells[0];
                cell.SetDownstreamCellIndices(model, 4, 4);
                cell.NQCTLQ = 1;
                using (var frm = new frmBcStructure(null, model, weir, null, false))
                {
                    Click(frm, "btnOK");
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                Assert.Equal(1, cell.NQCTLQ);
                return 0;
            });
        }

        [Fact]
        public void AStructureControlLocationCorrectedAfterABadEntryIsSaved()
        {
            string folder = NewModel("struct-ctl", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                BoundaryGroup weir = Add(model, BoundaryType.Struct, "Weir", Cells(model, 3, 4), model.BcGroupStruct);
                BcStructCell cell = (BcStructCell)weir.Cells[0];
                using (var frm = new frmBcStrCtrlLocation(null, model, weir, cell, ControlType.Upstream))
                {
                    // A column out of the grid typed and left, then the column and row of (5,6).
                    Field<TextBox>(frm, "txtUpI").Text = "99";
                    Call(frm, "txtUpI_Leave", frm, EventArgs.Empty);
                    Field<TextBox>(frm, "txtUpI").Text = "5";
                    Field<TextBox>(frm, "txtUpJ").Text = "6";
                    Call(frm, "txtUpJ_Leave", frm, EventArgs.Empty);
                    Click(frm, "btnOk");
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                Assert.Equal(new[] { 5, 6 }, new[] { cell.Control.IREFUP, cell.Control.JREFUP });
                return 0;
            });
        }

        [Fact]
        public void ARatingTableFlowTypedWithOneLayerShownGoesIntoThatLayer()
        {
            string folder = NewModel("rating", 4);
            OnSta(() =>
            {
                Model model = Open(folder);
                // Two layers' flows at three levels; opened as the structure dialog opens it.
                var table = new LookupTableDataSeries(2, 1) { Name = "Weir rating", InType = 1, RowCnt = 3 };
                for (int i = 0; i < 3; i++) { table.HU[i] = i + 1; table.QCTL[0, i, 0] = 10 + i; table.QCTL[1, i, 0] = 20 + i; }
                model.STRSER.Add(table);
                using (var frm = new frmRatingTable(null, model, 1))
                {
                    frm.BindToDataSeriesComboBox(model.STRSER, table);
                    frm.ShowValues(table);
                    frm.Show();
                    // All Layer unchecked, layer 2 shown, its first flow typed.
                    Field<CheckBox>(frm, "chk_Total").Checked = false;
                    Field<NumericUpDown>(frm, "nudLayer").Value = 2;
                    var grid = Field<DataGridView>(frm, "dgvValues");
                    grid.Rows[0].Cells[1].Value = "25";
                    typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                    Click(frm, "btnOK");
                }
                // Layer 1 as it was, layer 2 with the typed flow (the first two levels).
                Assert.Equal(new float[] { 10, 11, 25, 21 }, new[] { table.QCTL[0, 0, 0], table.QCTL[0, 1, 0], table.QCTL[1, 0, 0], table.QCTL[1, 1, 0] });
                return 0;
            });
        }
    }
}
