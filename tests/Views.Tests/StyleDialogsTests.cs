using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

/// <summary>
/// The style dialogs as their callers open them: the label settings dialog hands back the style
/// picked in it, the wind rose settings' Create rebuilds the classes from the range shown, and the
/// scatter layer's options keep a fill colour picked in its label symbol dialog and the layer visible.
/// </summary>
public class StyleDialogsTests
{
    // An answer that reports what it throws (Mono drops exceptions of a BeginInvoke'd delegate)
    // and closes its dialog then, so the test ends.
    static Action<Form> Reported(List<Exception> errors, Action<Form> answer)
    {
        return f => { try { answer(f); } catch (Exception e) { errors.Add(e); f.Close(); } };
    }

    static Button Find(Control parent, string text)
    {
        foreach (Control c in parent.Controls)
        {
            if (c is Button && ((Button)c).Text.Replace("&", "") == text) return (Button)c;
            Button inner = Find(c, text);
            if (inner != null) return inner;
        }
        return null;
    }

    [Fact]
    public void TheLabelSettingsDialogHandsBackTheFillColourPickedInIt()
    {
        var errors = new List<Exception>();
        var seen = Ui.OnSta(() =>
        {
            using (var form = new frmLabelSettings())
            {
                form.Show();
                Ui.Settle();
                // Fill Color, answered with the colour dialog's OK.
                using (new DialogAnswer(Reported(errors, f => Find(f, "OK").PerformClick())))
                    Ui.Click(form, "btnOk");
                form.Close();
                return new[] { form.DefaultStyle.FillColor, Ui.Field<Control>(form, "richTextBox1").BackColor };
            }
        });
        Assert.Empty(errors);
        Assert.NotEqual(Color.Transparent, seen[0]);
        Assert.Equal(seen[1], seen[0]);
    }

    [Fact]
    public void TheRoseSettingsCreateRebuildsTheClassesFromTheRangeWithoutRetypingTheCount()
    {
        var errors = new List<Exception>();
        var breaks = Ui.OnSta(() =>
        {
            using (var rose = new frmRose())
            {
                float[] angles = { 10, 100, 190, 280 };
                rose.BindData("Wind", angles.Select((a, i) => (double)i).ToArray(), new DateTime(2020, 1, 1), angles.Select(a => 6.0f).ToArray(), angles, 1, RoseType.Wind);
                rose.Show();
                // Settings: a new end of the class range, then Create and OK.
                using (new DialogAnswer(Reported(errors, f =>
                {
                    Ui.Field<TextBox>(f, "txtStartWS").Text = "0";
                    Ui.Field<TextBox>(f, "txtEndWS").Text = "20";
                    Ui.Click(f, "btnCreate");
                    Ui.Click(f, "btnOk");
                })))
                    Ui.Field<ToolStripButton>(rose, "btnSettings").PerformClick();
                return rose.Breaks.Select(b => b.Value).ToArray();
            }
        });
        Assert.Empty(errors);
        Assert.Equal(Break.BeaufortScale(0, 20).Select(b => b.Value), breaks);
    }

    [Fact]
    public void TheScatterOptionsKeepTheFillColourPickedInTheLabelSymbolDialog()
    {
        var errors = new List<Exception>();
        var layer = new ScatterLayer(new View2D(), 1);
        // A visible layer whose label text is hidden.
        layer.LableText.Visible = false;
        Ui.OnSta(() =>
        {
            using (var options = new frmScatterDataOptions(layer))
            {
                // Label symbol: a red fill, applied; then OK.
                using (new DialogAnswer(Reported(errors, f =>
                {
                    if (f is frmSymbolOptions)
                    {
                        Ui.Field<ColorBox>(Ui.Field<SymbolSettings>(f, "symbolSettings"), "fillColorBox").Color = Color.Red;
                        Ui.Click(f, "btCancel");
                        return;
                    }
                    Ui.Click(f, "btnLabelSymbol");
                    Ui.Click(f, "btnOK");
                })))
                    options.ShowDialog();
            }
            return true;
        });
        Assert.Empty(errors);
        Assert.Equal(Color.Red.ToArgb(), layer.ColorPoint.ToArgb());
        Assert.Equal(Color.Red.ToArgb(), layer.LableText.Symbol.FillColor.ToArgb());
        Assert.True(layer.IsVisible);
    }
}
