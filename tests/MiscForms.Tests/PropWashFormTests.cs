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
    /// The prop wash job: the prop wash form turns the module on, imports ship tracks (AIS records)
    /// through the ship-track dialog, edits a ship's details and sets a property of the vessels
    /// chosen by a condition; the ships are saved with the model
    /// and read back.
    /// </summary>
    public class PropWashFormTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "misc-propwash-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // A click on a button the form names but keeps no field for.
        static void ClickNamed(Form form, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls.Find(name, true).Single(), new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ShipTracksAreImportedEditedSavedAndReadBack()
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
                using (var form = new frmPropWash(model, null))
                using (new DialogAnswer(f =>
                {
                    if (f is frmImportPropWashTracks)
                    {
                        typeof(frmImportPropWashTracks).GetField("import_file", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, records);
                        Ui.Field<NumericUpDown>(f, "uiFirstRow").Value = 1;
                        Ui.Field<NumericUpDown>(f, "uiMMSIColumn").Value = 1;
                        Ui.Field<NumericUpDown>(f, "uiUTCColumn").Value = 2;
                        Ui.Field<NumericUpDown>(f, "uiXColumn").Value = 3;
                        Ui.Field<NumericUpDown>(f, "uiYColumn").Value = 4;
                        Ui.Field<NumericUpDown>(f, "uiSpeedColumn").Value = 5;
                        Ui.Field<RadioButton>(f, "rdoMeters").Checked = true;
                        Models.Set(f, "txtSpeedFactor", "0.5");
                        Models.Set(f, "txtBaseDate", "2026-01-01 00:00");
                        Ui.Click(f, "btnOK");
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                        f.Close();
                }))
                {
                    form.Show();
                    Ui.Field<CheckBox>(form, "chkActivatePropWash").Checked = true;
                    Ui.Click(form, "button3");
                    var list = Ui.Field<ListBox>(form, "lstShips");
                    Assert.Equal(2, list.Items.Count);
                    list.SelectedIndex = list.Items.Cast<ShipInfo>().ToList().FindIndex(s => s.mmsi == 366999001);
                    // The vessel page sets a property of every vessel matching a condition.
                    Ui.Field<ComboBox>(form, "cbbVesselInfoProperties").SelectedIndex = 0; // MMSI
                    Ui.Field<ComboBox>(form, "cbbComparator").SelectedIndex = 2; // >
                    Models.Set(form, "txbComparValue", "0");
                    ClickNamed(form, "btnSelectVessels");
                    Assert.Equal("2", Ui.Field<Label>(form, "lblFiltered").Text);
                    Ui.Field<ComboBox>(form, "cbbVesselInfoProperties").SelectedIndex = 10; // propeller diameter
                    Models.Set(form, "txbNewValue", "3.5");
                    ClickNamed(form, "btnSetVesselProperty");
                    Models.Set(form, "txtShipName", "Harbor Tug");
                    Models.Set(form, "txtPropDiam", "2.5");
                    Ui.Click(form, "button1");
                }
                return 0;
            });

            Assert.Equal(2, model.ISPROPWASH);
            Assert.Equal(2, model.PropWash.Ships.Count);
            ShipInfo ship = model.PropWash.Ships.Single(s => s.mmsi == 366999001);
            Assert.Equal("Harbor Tug", ship.name);
            Assert.Equal(2.5f, ship.prop_diam);
            var points = ship.Tracks.Single().track;
            // Sorted by time, in days from the base date, speeds scaled.
            Assert.Equal(new[] { 0.25, 0.5 }, points.Select(p => Math.Round(p.t, 6)));
            Assert.Equal(320, points[0].x);
            Assert.Equal(4f, points[0].s);

            // Saved, and read back when the model is opened.
            Models.Save(model, root);
            Model opened = Models.Open(root);
            Assert.Equal(2, opened.ISPROPWASH);
            PropWashModel read = opened.PropWash;
            Assert.Equal(2, read.Ships.Count);
            ShipInfo readShip = read.Ships.Single(s => s.mmsi == 366999001);
            Assert.Equal("Harbor Tug", readShip.name);
            Assert.Equal(2.5f, readShip.prop_diam);
            Assert.Equal(0.5, readShip.Tracks.Single().track[1].t, 6);
            Assert.Equal(450, readShip.Tracks.Single().track[1].y);
            Assert.Equal(3.5f, read.Ships.Single(s => s.mmsi == 366999002).prop_diam);
        }

        [Fact]
        public void ANineDigitVesselIdSetOnTheVesselPageIsKeptWhole()
        {
            Model model = Models.New();
            model.PropWash = new PropWashModel(model);
            model.PropWash.Ships.Add(new ShipInfo { mmsi = 1 });
            model.PropWash.Ships.Add(new ShipInfo { mmsi = 2 });

            Ui.OnSta(() =>
            {
                using (var form = new frmPropWash(model, null))
                {
                    form.Show();
                    Ui.Field<CheckBox>(form, "chkActivatePropWash").Checked = true;
                    // The second vessel (the ship page shows the first, which Apply writes back).
                    Ui.Field<ListBox>(form, "lbxVessels").SetSelected(1, true);
                    Ui.Field<ComboBox>(form, "cbbVesselInfoProperties").SelectedIndex = 0; // MMSI
                    Models.Set(form, "txbNewValue", "366999123");
                    ClickNamed(form, "btnSetVesselProperty");
                    Ui.Click(form, "button1");
                }
                return 0;
            });

            Assert.Equal(new long[] { 1, 366999123 }, model.PropWash.Ships.Select(s => s.mmsi));
        }

        [Fact]
        public void ShipTracksImportedWithTheSpeedFactorClearedKeepTheirSpeeds()
        {
            Directory.CreateDirectory(root);
            Model model = Models.New();
            string records = Path.Combine(root, "ais.csv");
            File.WriteAllLines(records, new[] { "MMSI,TIME,X,Y,SPEED", "366999001,2026-01-01 06:00:00,320,420,8" });

            Ui.OnSta(() =>
            {
                using (var f = new frmImportPropWashTracks(model))
                {
                    typeof(frmImportPropWashTracks).GetField("import_file", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, records);
                    Ui.Field<NumericUpDown>(f, "uiFirstRow").Value = 1;
                    Ui.Field<NumericUpDown>(f, "uiMMSIColumn").Value = 1;
                    Ui.Field<NumericUpDown>(f, "uiUTCColumn").Value = 2;
                    Ui.Field<NumericUpDown>(f, "uiXColumn").Value = 3;
                    Ui.Field<NumericUpDown>(f, "uiYColumn").Value = 4;
                    Ui.Field<NumericUpDown>(f, "uiSpeedColumn").Value = 5;
                    Ui.Field<RadioButton>(f, "rdoMeters").Checked = true;
                    Models.Set(f, "txtSpeedFactor", "");
                    Models.Set(f, "txtBaseDate", "2026-01-01 00:00");
                    Ui.Click(f, "btnOK");
                }
                return 0;
            });

            // The speed as the file has it, not zero.
            Assert.Equal(8f, model.PropWash.Ships.Single().Tracks.Single().track.Single().s);
        }

        [Fact]
        public void ShipTrackCsvOpenedAsLayerKeepsEveryRowOfAShip()
        {
            Directory.CreateDirectory(root);
            Model model = Models.New();
            model.PropWash = new PropWashModel(model);
            string records = Path.Combine(root, "tracks.csv");
            File.WriteAllLines(records, new[]
            {
                "MMSI,UTC,LON,LAT,SPEED (KNOTS),LENGTH_M",
                "366999001,2026-01-01 00:00:00,-122.40,37.80,10,30",
                "366999001,2026-01-01 01:00:00,-122.41,37.81,12,30",
                "366999001,2026-01-01 02:00:00,-122.42,37.82,14,30",
                "366999002,2026-01-01 00:00:00,-122.50,37.70,4,20",
            });

            // As the plan view's Open Layer from File opens a ship track file.
            Ui.OnSta(() => new ShipTrackLayer(1, model, records, model.Timing.DateBase, model.UTMZ, false));

            Assert.Equal(2, model.PropWash.Ships.Count);
            var points = model.PropWash.Ships.Single(s => s.mmsi == 366999001).Tracks.Single().track;
            Assert.Equal(3, points.Count);
            Assert.Equal(new[] { 5.1444, 6.1733, 7.2022 }, points.Select(p => Math.Round(p.s, 4)));
            Assert.Equal(30f, points[0].d);
        }

        [Fact]
        public void ShipTrackLayerDialogKeepsTheDayLimitsTypedByTheirLabels()
        {
            Directory.CreateDirectory(root);
            Model model = Models.New();
            model.PropWash = new PropWashModel(model);
            string records = Path.Combine(root, "tracks.csv");
            File.WriteAllLines(records, new[]
            {
                "MMSI,UTC,LON,LAT",
                "366999001,2026-01-01 00:00:00,-122.40,37.80",
                "366999001,2026-01-01 01:00:00,-122.41,37.81",
            });

            var days = Ui.OnSta(() =>
            {
                var layer = new ShipTrackLayer(1, model, records, model.Timing.DateBase, model.UTMZ, false);
                using (var form = new frmShipTrackLayer(layer))
                {
                    form.Show();
                    // The box on the row of the label the user reads.
                    Func<string, TextBox> boxBy = text =>
                    {
                        Label label = form.Controls.OfType<Label>().Single(l => l.Text == text);
                        return form.Controls.OfType<TextBox>().Single(t => Math.Abs(t.Top - label.Top) < 10);
                    };
                    boxBy("Maximum days into past:").Text = "3";
                    boxBy("Maximum days into future:").Text = "1";
                    Ui.Click(form, "okButton");
                }
                return new[] { layer.PastDays, layer.FutureDays };
            });

            Assert.Equal(new[] { 3f, 1f }, days);
        }
    }
}
