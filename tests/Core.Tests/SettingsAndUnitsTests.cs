using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

public class SettingsAndUnitsTests
{
    [Fact]
    public void SettingsWrittenThroughIniFileAreReadBackFromTheFile()
    {
        string path = Path.Combine(Path.GetTempPath(), "core-settings-" + System.Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            using (var ini = new IniFile(path))
            {
                ini.WriteString("Layer", "Name", "Coast line");
                ini.WriteInteger("Layer", "Count", 7);
                ini.WriteFloat("Layer", "Scale", 2.5);
                ini.WriteColor("Layer", "Color", Color.FromArgb(255, 10, 20, 30));
                ini.WriteString("Layer", "Name", "Shore");
            }
            var back = new IniFile(path);
            Assert.Equal("Shore", back.ReadString("Layer", "Name", ""));
            Assert.Equal(7, back.ReadInteger("Layer", "Count", 0));
            Assert.Equal(2.5, back.ReadFloat("Layer", "Scale", 0));
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), back.ReadColor("Layer", "Color").ToArgb());
            Assert.Equal("none", back.ReadString("Layer", "Missing", "none"));
            Assert.Equal(4, back.ReadSection("Layer").Count);
            string text = File.ReadAllText(path);
            Assert.Contains("[Layer]", text);
            Assert.Contains("Name=Shore", text);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void ASymbolWrittenToASettingsFileIsReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), "core-symbol-" + System.Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            var symbol = new SymbolObject(SymbolStyle.Square, Color.Blue) { Size = 14, IsPixels = false, Outline = new Pen(Color.Green, 3) };
            using (var fo = new StreamWriter(path))
            {
                fo.WriteLine("[Layer]");
                symbol.WriteIniFile(fo, "Layer", "Symbol");
            }
            var back = new SymbolObject();
            back.ReadIniFile(new IniFile(path), "Layer", "Symbol");
            Assert.Equal(SymbolStyle.Square, back.Style);
            Assert.Equal(14f, back.Size);
            Assert.False(back.IsPixels);
            Assert.Equal(Color.Blue.ToArgb(), back.FillColor.ToArgb());
            Assert.Equal(3f, back.Outline.Width);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void TheUnitConverterConvertsAValueWithinACategory()
    {
        string shown = Ui.OnSta(() =>
        {
            using (var f = new frmUnitConvert())
            {
                f.Show();
                Ui.Select(Ui.Field<ComboBox>(f, "cboCategory"), "Length");
                var input = Ui.Field<ComboBox>(f, "cboInputUnit");
                var output = Ui.Field<ComboBox>(f, "cboOutputUnit");
                input.SelectedItem = input.Items.Cast<object>().First(u => u is UnitLengthMile);
                output.SelectedItem = output.Items.Cast<object>().First(u => u is UnitLengthFoot);
                Ui.Field<TextBox>(f, "txtInput").Text = "2";
                Ui.Click(f, "btnConvert");
                return Ui.Field<TextBox>(f, "txtOutput").Text;
            }
        });
        Assert.Equal(10560.0, double.Parse(shown), 3);
    }

    [Fact]
    public void TheUnitConverterOffersItsCategoriesEachFillingBothBoxesWithItsUnits()
    {
        string offered = Ui.OnSta(() =>
        {
            using (var f = new frmUnitConvert())
            {
                f.Show();
                var category = Ui.Field<ComboBox>(f, "cboCategory");
                foreach (UnitCategory c in category.Items.Cast<UnitCategory>().ToList())
                {
                    category.SelectedItem = c;
                    foreach (string box in new[] { "cboInputUnit", "cboOutputUnit" })
                    {
                        // (Force and Energy have no unit classes here: their boxes are empty.)
                        Assert.All(Ui.Field<ComboBox>(f, box).Items.Cast<Units>(), u => Assert.Equal(c, u.Category));
                    }
                }
                return string.Join(",", category.Items.Cast<UnitCategory>());
            }
        });
        Assert.Equal(15, offered.Split(',').Length);
        Assert.Contains("Energy", offered);
        Assert.Contains("Radiation", offered);
    }
}

// The data grids' editing keys, on a grid as the program's tables are.
public class DataGridEditingTests
{
    [Fact]
    public void LinesPastedNearTheLastRowAddRowsForAllOfThem()
    {
        var values = Ui.OnSta(() =>
        {
            using (var f = new Form())
            {
                var dgv = new DataGridView { Dock = DockStyle.Fill };
                f.Controls.Add(dgv);
                dgv.Columns.Add("value", "Value");
                for (int i = 0; i < 10; i++) dgv.Rows.Add("x" + i);
                f.Show();
                dgv.CurrentCell = dgv[0, 8];
                // Five lines copied from a spreadsheet (each ends with a line break), Ctrl+V on row 9.
                Clipboard.SetText("1\r\n2\r\n3\r\n4\r\n5\r\n");
                EVRALIX.DataGrid.dgvData_KeyDown(dgv, new KeyEventArgs(Keys.Control | Keys.V), dgv, null);
                return dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
            }
        });
        Assert.Equal(new[] { "x7", "1", "2", "3", "4", "5" }, values.Skip(7));
    }
}

// The wind rose window on a few records, bound as the data windows bind them.
public class WindRoseTests
{
    // The rose with its sector table (the share of the records per speed class and direction).
    sealed class Rose : frmRose
    {
        public float Share(int dir) { return m_pct[m_count - 1, dir]; }
    }

    static Rose Bound(params float[] angles)
    {
        var rose = new Rose();
        rose.BindData("Wind", angles.Select((a, i) => (double)i).ToArray(), new System.DateTime(2020, 1, 1),
            angles.Select(a => 6.0f).ToArray(), angles, 1, RoseType.Wind);
        return rose;
    }

    [Fact]
    public void ASixteenDirectionRoseCountsARecordInTheSectorOfItsBearing()
    {
        // 235 degrees lies in the south-west sector (225 +/- 11.25), not in the next one (247.5).
        float[] shares = Ui.OnSta(() => { using (var rose = Bound(235f, 235f)) return new[] { rose.Share(10), rose.Share(11) }; });
        Assert.Equal(100f, shares[0], 3);
        Assert.Equal(0f, shares[1], 3);
    }

    [Fact]
    public void TheBreakColoursOfSavedRoseSettingsAreReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), "core-rose-" + System.Guid.NewGuid().ToString("N") + ".rose");
        try
        {
            var colours = Ui.OnSta(() =>
            {
                using (var saved = Bound(10f, 100f))
                using (var opened = Bound(10f, 100f))
                {
                    for (int i = 0; i < saved.Breaks.Count; i++) saved.Breaks[i].Color = Color.FromArgb(255, 20 * i, 100, 200);
                    saved.WriteIniFile(path);
                    opened.ReadIniFile(path);
                    return new[] { saved.Breaks.Select(b => b.Color.ToArgb()).ToArray(), opened.Breaks.Select(b => b.Color.ToArgb()).ToArray() };
                }
            });
            Assert.NotEmpty(colours[0]);
            Assert.Equal(colours[0], colours[1]);
        }
        finally { File.Delete(path); }
    }
}
