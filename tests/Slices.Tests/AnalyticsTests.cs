using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Analytics;
using Analytics.DataModels;
using EVRALIX.EFDC;
using Xunit;

namespace Slices.Tests
{
    /// <summary>
    /// No analytics server answers here, so the records go to the offline JSON files.
    /// </summary>
    public class AnalyticsTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "analytics-" + Guid.NewGuid().ToString("N"));

        public AnalyticsTests()
        {
            Session.fileName = Path.Combine(dir, "sessions.json");
            Event.fileName = Path.Combine(dir, "events.json");
            Simulation.fileName = Path.Combine(dir, "simulations.json");
            EeModel.fileName = Path.Combine(dir, "models.json");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // A model of 2 x 2 water cells and three layers.
        static Model NewModel(string title)
        {
            var model = new Model();
            var grid = new Grid(model);
            grid.IC = 7;
            grid.JC = 7;
            for (int j = 3; j <= 4; j++)
                for (int i = 3; i <= 4; i++)
                {
                    Cell cell = null;
                    grid.AddCell(i, j, ref cell);
                }
            model.Grid = grid;
            grid.Model = model;
            grid.KC = 3;
            model.RunTitle = title;
            return model;
        }

        [Fact]
        public void SessionAndSimulationGoToTheOfflineFilesAndAModelIsFoundAgainByItsHash()
        {
            var analytics = Controller.Instance;
            analytics.StartSession("8.1", "PMC single seat", "ACT-1");
            analytics.AddDevice("1080 x 1920");
            var model = NewModel("Run A");
            var run = new Simulation { Cores = 4, EfdcVersion = "efdc.exe", DomainCount = 1 };
            analytics.AddSimulation(run, model);
            analytics.AddModel(model);
            analytics.AddModel(model);           // the same model again: found by its hash
            analytics.AddModel(NewModel("Run B")); // same dimensions, other settings: a new record
            analytics.Close();

            var session = Session.ListFromFile().Single();
            Assert.Equal("8.1", session.Version);
            Assert.True(session.isEvralixUser);
            Assert.True(session.End >= session.Start);
            var device = Event.ListFromFile().Single();
            Assert.Equal("1080 x 1920", device.Target);
            Assert.Equal(session.Id, device.SessionId);

            var models = EeModel.ListFromFile();
            Assert.Equal(2, models.Count);
            Assert.Equal(models[0].Muid, models[1].Muid);
            Assert.NotEqual(models[0].Hash, models[1].Hash);
            Assert.Equal(4, models[0].Cells);
            Assert.Equal(3, models[0].Layers);

            var sim = Simulation.ListFromFile().Single();
            Assert.Equal(4, sim.Cores);
            Assert.Equal(models[0].Hash, sim.Model["hash"].AsString);
        }

        [Fact]
        public void TheRunsTimingsAreReadWithDotDecimalsUnderACommaLocale()
        {
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                var model = NewModel("Run C");
                model.WorkPath = Path.Combine(dir, "run");
                Directory.CreateDirectory(Path.Combine(model.WorkPath, "#output"));
                File.WriteAllLines(Path.Combine(model.WorkPath, "#output", "TIME.CSV"), new[] { "ELAPSED TIME,12.5,,,3.25" });
                File.WriteAllText(Path.Combine(model.WorkPath, "0run"), "");
                var run = new Simulation { Cores = 1 };
                Controller.Instance.AddSimulation(run, model);

                // The end of the run: the solver's run marker is deleted.
                File.Delete(Path.Combine(model.WorkPath, "0run"));
                for (int i = 0; i < 100 && run.ElapsedTime == 0; i++) Thread.Sleep(100);
                Assert.Equal(12.5m, run.ElapsedTime);
                Assert.Equal(3.25m, run.CpuTime);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
        }
    }
}
