using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

// The coordinate converter (011's program opens frmCoordConvert(48)).
public class CoordConvertTests
{
    [Fact]
    public void TheConverterProgramStartsAndStaysOpen()
    {
        string exe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CoordConvert.exe");
        var psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
        using (var p = System.Diagnostics.Process.Start(psi))
        {
            bool ended = p.WaitForExit(5000);
            if (!ended) p.Kill();
            Assert.False(ended, ended ? p.StandardError.ReadToEnd() : "");
        }
    }

    static double Num(Form f, string box) => double.Parse(Ui.Field<TextBox>(f, box).Text, CultureInfo.CurrentCulture);

    static void Convert(Form f, string system, bool fromGeo, string x, string y, bool toGeo)
    {
        Ui.Select(Ui.Field<ComboBox>(f, "cboSourceCoordSys"), system);
        Ui.Select(Ui.Field<ComboBox>(f, "cboDestCoordSys"), system);
        Ui.Field<RadioButton>(f, fromGeo ? "rbSourceGeo" : "rbSourceUtm").Checked = true;
        Ui.Field<RadioButton>(f, toGeo ? "rbDestGeo" : "rbDestUtm").Checked = true;
        Ui.Field<TextBox>(f, "txtSourceX").Text = x;
        Ui.Field<TextBox>(f, "txtSourceY").Text = y;
        Ui.Click(f, "btnConvert");
    }

    [Fact]
    public void ConvertsGeographicToUtmZone48AndBack()
    {
        var r = Ui.OnSta(() =>
        {
            using (var f = new frmCoordConvert(48))
            {
                f.Show();
                // 105 E is zone 48's central meridian: the easting is the false easting and the
                // northing k0 times the GRS 80 meridian arc to 10 N (1105854.833 m).
                Convert(f, "NAD83", true, "105:00:00", "10:00:00", false);
                double e0 = Num(f, "txtDestX"), n0 = Num(f, "txtDestY");
                Convert(f, "NAD83", true, "106:30:00", "10:45:00", false);
                double e1 = Num(f, "txtDestX"), n1 = Num(f, "txtDestY");
                Convert(f, "NAD83", false, e1.ToString("R"), n1.ToString("R"), true);
                return new[] { e0, n0, e1, Num(f, "txtDestX"), Num(f, "txtDestY") };
            }
        });
        Assert.Equal(500000.0, r[0], 3);
        Assert.Equal(1105412.491, r[1], 2);
        Assert.InRange(r[2], 663000, 665000);
        Assert.Equal(106.5, r[3], 7);
        Assert.Equal(10.75, r[4], 7);
    }

    [Fact]
    public void MatchesThePublishedTransverseMercatorExampleOnClarke1866()
    {
        // Clarke 1866, 40 30 N 73 30 W, central meridian 75 W (zone 18), k0 0.9996:
        // x = 127106.5 m (plus the false easting), y = 4484124.4 m.
        var r = Ui.OnSta(() =>
        {
            using (var f = new frmCoordConvert(18))
            {
                f.Show();
                Convert(f, "NAD27", true, "-73:30:00", "40:30:00", false);
                return new[] { Num(f, "txtDestX"), Num(f, "txtDestY") };
            }
        });
        Assert.Equal(627106.5, r[0], 0);
        Assert.Equal(4484124.4, r[1], 0);
    }

    [Fact]
    public void AnEmptyOrNonNumericEntryIsReadAsZero()
    {
        var shown = Ui.OnSta(() =>
        {
            using (var f = new frmCoordConvert(48))
            {
                f.Show();
                Ui.Field<TextBox>(f, "txtSourceX").Text = "abc";
                Ui.Field<TextBox>(f, "txtSourceY").Text = "12";
                Ui.Field<TextBox>(f, "txtSourceY").Text = "";
                return Ui.Field<TextBox>(f, "txtGeoLon").Text + " " + Ui.Field<TextBox>(f, "txtGeoLat").Text;
            }
        });
        Assert.Equal("0:0:0.000 0:0:0.000", shown);
    }

    [Fact]
    public void APrimeSeparatesTheGroupsAndADotIsTheDecimalPointUnderACommaCulture()
    {
        var shown = Ui.OnSta(() =>
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            using (var f = new frmCoordConvert(48))
            {
                f.Show();
                // 105 degrees 30 minutes typed with the degree and prime signs; 10.75 degrees.
                Ui.Field<TextBox>(f, "txtSourceX").Text = "105\u00b030\u2032";
                Ui.Field<TextBox>(f, "txtSourceY").Text = "10.75";
                return Ui.Field<TextBox>(f, "txtGeoLon").Text + " " + Ui.Field<TextBox>(f, "txtGeoLat").Text;
            }
        });
        Assert.Equal("105:30:0,000 10:45:0,000", shown);
    }
}

public class CoordConvertFileTests
{
    [Fact]
    public void ConvertsATextFileOfPointsFromGeographicToUtmZone48()
    {
        string dir = Path.Combine(Path.GetTempPath(), "core-points-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string input = Path.Combine(dir, "points.xyz"), output = Path.Combine(dir, "utm.xyz"), output2 = Path.Combine(dir, "utm2.xyz");
        File.WriteAllText(input, "105.0,10.0,0\n106.5,10.75,0\n");
        try
        {
            var said = Ui.OnSta(() =>
            {
                using (var f = new frmCoordConvertFile(48))
                {
                    f.Show();
                    Ui.Select(Ui.Field<ComboBox>(f, "cboSourceCoordSys"), "NAD83");
                    Ui.Select(Ui.Field<ComboBox>(f, "cboTargetCoordSys"), "NAD83");
                    // As the Browse button does with the file picked.
                    var layer = new OverlayLayer(0);
                    layer.ReadFromFile(input);
                    typeof(frmCoordConvertFile).GetField("layer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, layer);
                    Ui.Field<Button>(f, "btnConvert").Enabled = layer.Objects.Count > 0;
                    Ui.Field<TextBox>(f, "txtOutputFile").Text = output;
                    // The scale boxes' preset text is hidden (a placeholder here): typed as a user would.
                    Ui.Field<TextBox>(f, "txtSourceScale").Text = "0.9996";
                    Ui.Field<TextBox>(f, "txtTargetScale").Text = "0.9996";
                    using (var closer = new DialogCloser())
                    {
                        Ui.Click(f, "btnConvert");
                        // Convert again, to a second file, from the same loaded points.
                        Ui.Field<TextBox>(f, "txtOutputFile").Text = output2;
                        Ui.Click(f, "btnConvert");
                        return closer.Texts.Count;
                    }
                }
            });
            string[] rows = File.ReadAllLines(output);
            Assert.Equal(2, rows.Length);
            string[] a = rows[0].Split(','), b = rows[1].Split(',');
            Assert.Equal(500000.0, double.Parse(a[0], CultureInfo.InvariantCulture), 2);
            Assert.Equal(1105412.491, double.Parse(a[1], CultureInfo.InvariantCulture), 2);
            Assert.InRange(double.Parse(b[0], CultureInfo.InvariantCulture), 663000, 665000);
            Assert.Equal(rows, File.ReadAllLines(output2));
            Assert.Equal(2, said);
        }
        finally { Directory.Delete(dir, true); }
    }
}
