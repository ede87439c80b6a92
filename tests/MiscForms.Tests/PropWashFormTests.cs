using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace MiscForms.Tests
{
    /// <summary>
    /// The prop wash job: ship tracks (AIS records) are imported through the ship-track dialog into
    /// the model's prop wash ships, which are saved with the model and read back.
    /// </summary>
    public class PropWashFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-propwash-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        [Fact]
        public void ShipTracksAreImportedSavedAndReadBack()
        {
            Models.Save(Models.New(), root);
            Model model = Models.Open(root);
            string records = Path.Combine(root, "ais.csv");
            File.WriteAllLines(records, new[]
            {
                "MMSI,TIME,X,Y,SPEED",
                "366999001,2026-01-01 12:00:00,350,450,10",
                "366999001,2026-01-01 06:00:00,320,420,8",
                "366999002,2026-01-01 00:00:00,500,500,4",
            });

            Ui.OnSta(() =>
            {
                using (var form = new frmImportPropWashTracks(model))
                {
                    form.Show();
                    typeof(frmImportPropWashTracks).GetField("import_file", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, records);
                    Ui.Field<NumericUpDown>(form, "uiFirstRow").Value = 1;
                    Ui.Field<NumericUpDown>(form, "uiMMSIColumn").Value = 1;
                    Ui.Field<NumericUpDown>(form, "uiUTCColumn").Value = 2;
                    Ui.Field<NumericUpDown>(form, "uiXColumn").Value = 3;
                    Ui.Field<NumericUpDown>(form, "uiYColumn").Value = 4;
                    Ui.Field<NumericUpDown>(form, "uiSpeedColumn").Value = 5;
                    Ui.Field<RadioButton>(form, "rdoMeters").Checked = true;
                    Models.Set(form, "txtSpeedFactor", "0.5");
                    Models.Set(form, "txtBaseDate", "2026-01-01 00:00");
                    Ui.Click(form, "btnOK");
                }
                return 0;
            });

            Assert.True(model.IsPropWashOn);
            Assert.Equal(2, model.PropWash.Ships.Count);
            ShipInfo ship = model.PropWash.Ships.Single(s => s.mmsi == 366999001);
            var points = ship.Tracks.Single().track;
            // Sorted by time, in days from the base date, speeds scaled.
            Assert.Equal(new[] { 0.25, 0.5 }, points.Select(p => Math.Round(p.t, 6)));
            Assert.Equal(320, points[0].x);
            Assert.Equal(4f, points[0].s);

            // The prop wash form's OK hands the ships to the model's tracks, then the model is saved.
            model.PropWash.UpdateShips(model.PropWash.Ships);
            Models.Save(model, root);
            var read = new PropWashModel(model);
            read.LoadFromFile(Path.Combine(root, Constants.Default_Tracks_Filename));
            Assert.Equal(2, read.Ships.Count);
            var readPoints = read.Ships.Single(s => s.mmsi == 366999001).Tracks.Single().track;
            Assert.Equal(0.5, readPoints[1].t, 6);
            Assert.Equal(450, readPoints[1].y);
        }
    }
}
