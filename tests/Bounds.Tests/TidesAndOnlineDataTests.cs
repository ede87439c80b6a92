using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EEMeshPlot;
using EVRALIX;
using OnlineDataStandIn;
using PelriRio;
using Xunit;
using static Ui;

namespace Bounds.Tests
{
    /// <summary>
    /// The tide and online data jobs of part 007 that need no model: astronomical tides predicted
    /// from constituents a station is given in the harmonics dialog, recovered by harmonic
    /// analysis; a field downloaded at points and times from the online data stand-in server by
    /// the download dialog. The licence state is the test's own: an activated licence.
    /// </summary>
    public class TidesAndOnlineDataTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "bounds-tests-" + Guid.NewGuid().ToString("N"));

        public TidesAndOnlineDataTests()
        {
            LicInfo.IsActivated = true;
            LicInfo.FeatFNO = FNO.EEMS_FeatTRIAL;
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            LicInfo.IsActivated = false;
            LicInfo.FeatFNO = "";
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        static Constituent Tide(string name, double amplitude, double phase)
        {
            var c = new Constituent(TideHarmonics.Find(name).ID);
            c.Amplitude = amplitude;
            c.Phase = phase;
            return c;
        }

        [Fact]
        public void TidesPredictedFromImportedConstituentsAreRecoveredByHarmonicAnalysis()
        {
            // A constituent file of one station, read by the harmonics dialog for two stations.
            string file = Path.Combine(root, "constants.txt");
            TidalAnalysis.ExportToFile(new List<Constituent> { Tide("M2", 0.8, 40), Tide("K1", 0.3, 200), Tide("S2", 0.25, 100) }, file, "Gauge", 120.5, 30.25);
            var stations = new List<TideStation>
            {
                new TideStation { Name = "Cell(3,4)", Datum = 1.5, Duration = 30, TimeStep = 3600 },
                new TideStation { Name = "Cell(3,5)", Datum = 1.5, Duration = 30, TimeStep = 3600 },
            };
            OnSta(() => { using (var frm = new frmGetHarmonics(stations)) frm.Import(file); return 0; });
            Assert.All(stations, s => Assert.Equal(new[] { "M2", "K1", "S2" }, s.Tides.Select(c => c.Name)));

            double[] times = null, levels = null;
            stations[0].PredictTides(new DateTime(2020, 1, 1), ref times, ref levels, stations[0].Datum);
            Assert.Equal(30 * 24 + 1, times.Length);
            Assert.Equal(1.5 + 0.8 * Math.Cos(-40 * Math.PI / 180) + 0.3 * Math.Cos(-200 * Math.PI / 180) + 0.25 * Math.Cos(-100 * Math.PI / 180), levels[0], 6);

            var series = new ChartSeries();
            for (int i = 0; i < times.Length; i++) series.Add(times[i], levels[i]);
            var fit = new List<Constituent> { new Constituent(TideHarmonics.Find("M2").ID), new Constituent(TideHarmonics.Find("K1").ID), new Constituent(TideHarmonics.Find("S2").ID) };
            double sigma = 0, energy = 0;
            TidalAnalysis.ComputeHarmonics(fit, series, ref sigma);
            double rms = TidalAnalysis.ComputeError(fit, series, Path.Combine(root, "residuals.txt"), sigma, ref energy);

            Assert.Equal(new[] { 0.8, 0.3, 0.25 }, fit.Select(c => Math.Round(c.Amplitude, 3)));
            Assert.Equal(new[] { 40.0, 200.0, 100.0 }, fit.Select(c => Math.Round(c.Phase, 1)));
            Assert.True(rms < 1e-4 && Math.Abs(energy - 100) < 1, "rms " + rms + ", energy " + energy);
            Assert.Equal(times.Length + 1, File.ReadAllLines(Path.Combine(root, "residuals.txt")).Length);
        }

        [Fact]
        public void TooShortARecordCannotTellCloseConstituentsApart()
        {
            Constituent m2 = Tide("M2", 1, 0), s2 = Tide("S2", 1, 0);
            // M2 and S2 drift one cycle apart in 14.77 days.
            Assert.False(m2.CheckTides(s2, 14));
            Assert.True(m2.CheckTides(s2, 15));
            Assert.True(m2.CheckTides(m2, 1));
            Assert.False(TideHarmonics.Find("SA").CheckLength(300));
        }

        /// <summary>
        /// The tide dialog reads the work folder's station file: a station line with no amplitude
        /// and phase multipliers, after one with them, keeps its own amplitudes.
        /// </summary>
        [Fact]
        public void AStationWithoutMultipliersKeepsItsAmplitudesAfterOneWithThem()
        {
            File.WriteAllText(Path.Combine(root, "ASTRO.NEW"), "2\n  1  0 0 0 0 1 3600 2 1 # North\n    0 M2 0.5 10\n  1  0 0 0 0 # South\n    0 M2 0.4 20\n");
            var model = new EVRALIX.EFDC.Model { WorkPath = root };
            List<TideStation> stations = OnSta(() =>
            {
                using (var frm = new EVRALIX.EE.frmAstroTides(model)) { frm.Show(); return Field<List<TideStation>>(frm, "stations"); }
            });
            Assert.Equal(new[] { 1.0, 0.4 }, stations.Select(s => s.Tides[0].Amplitude));
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// A water level field on a 3 x 3 grid (longitude 100-101, latitude 20-21, half a degree
        /// apart) at three hours: level = hour + column / 10 + row.
        /// </summary>
        string DataFile()
        {
            var sb = new StringBuilder("# stand-in water levels\naxis x: 100, 100.5, 101\naxis y: 20, 20.5, 21\naxis time: 0, 1, 2\nvar zeta time y x:\n");
            for (int t = 0; t < 3; t++)
                for (int j = 0; j < 3; j++)
                    sb.AppendLine(string.Join(", ", Enumerable.Range(0, 3).Select(i => (t + i / 10.0 + j).ToString(CultureInfo.InvariantCulture))));
            string file = Path.Combine(root, "levels.dat");
            File.WriteAllText(file, sb.ToString());
            return file;
        }

        /// <summary>
        /// The data set's settings file, in the folder the download dialog reads, naming the
        /// stand-in as its server; returns the file's path.
        /// </summary>
        static string SaveDataSet(OnlineDataServer server)
        {
            var ds = new OnlineDataSet { Name = "Stand-in levels", Server = server.Url, BaseDate = new DateTime(2020, 1, 1), TimeScale = 3600, TimeOption = TimeOption.Hourly };
            ds.Lng = new DataVariable("x", 3, 100, 101);
            ds.Lat = new DataVariable("y", 3, 20, 21);
            ds.Time = new DataVariable("time", 0, 0, 0);
            ds.Fields.Add(new DataVariable { Name = "zeta", TimeOption = TimeOption.Hourly, Desc = "Water level" });
            string name = "test_levels_" + Guid.NewGuid().ToString("N") + ".dat";
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Online"));
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Online", name);
            OnlineDataSet.SaveToFile(new List<OnlineDataSet> { ds }, settings);
            return settings;
        }

        [Fact]
        public void AFieldIsDownloadedAtPointsAndTimesFromTheStandInServer()
        {
            using (var server = new OnlineDataServer(DataFile(), FreePort()))
            {
                string settings = SaveDataSet(server), name = Path.GetFileName(settings);
                try
                {
                    // Two points at the centres of grid cells, for hours 1 and 2; the caller's
                    // rows are filled in place.
                    float[] lng = { 100.25f, 100.75f }, lat = { 20.25f, 20.75f };
                    var results = new float[2][] { new float[2], new float[2] };
                    bool ok = false;
                    DateTime[] times = null;
                    OnSta(() =>
                    {
                        using (var frm = new frmOnlineData(name, lng, lat, ref results, TimeOption.Hourly, new DateTime(2020, 1, 1, 1, 0, 0), new DateTime(2020, 1, 1, 2, 0, 0), null))
                        {
                            frm.Show();
                            Assert.Single(frm.DataSets);
                            ok = frm.Download();
                            times = frm.Times;
                        }
                        return 0;
                    });
                    Assert.True(ok);
                    Assert.Equal(new[] { new DateTime(2020, 1, 1, 1, 0, 0), new DateTime(2020, 1, 1, 2, 0, 0) }, times);
                    // A cell centre weighs its four corners alike: hour + mean column / 10 + mean row.
                    Assert.Equal(1 + 0.05 + 0.5, results[0][0], 4);
                    Assert.Equal(1 + 0.15 + 1.5, results[0][1], 4);
                    Assert.Equal(2 + 0.15 + 1.5, results[1][1], 4);
                    Assert.Equal(new[] { "time", "zeta[1:1:2][0:1:2][0:1:2]" }, server.Requests);
                }
                finally { File.Delete(settings); }
            }
        }

        [Fact]
        public void APointOnAGridNodeTakesThatNodesValue()
        {
            using (var server = new OnlineDataServer(DataFile(), FreePort()))
            {
                string settings = SaveDataSet(server), name = Path.GetFileName(settings);
                try
                {
                    // The middle node (column 1, row 1) at hour 1.
                    float[] lng = { 100.5f }, lat = { 20.5f };
                    var results = new float[1][] { new float[1] };
                    bool ok = OnSta(() =>
                    {
                        using (var frm = new frmOnlineData(name, lng, lat, ref results, TimeOption.Hourly, new DateTime(2020, 1, 1, 1, 0, 0), new DateTime(2020, 1, 1, 1, 0, 0), null))
                        {
                            frm.Show();
                            return frm.Download();
                        }
                    });
                    Assert.True(ok);
                    Assert.Equal(1 + 0.1 + 1, results[0][0], 4);
                }
                finally { File.Delete(settings); }
            }
        }
    }
}
