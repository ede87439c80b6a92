using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using Xunit;

namespace Calib.Tests
{
    /// <summary>
    /// The co-tidal chart job through its dialog (007 frmCoTidalChart), as the 2D view opens it; it
    /// joins the tests when the 2D view is built.
    /// </summary>
    public class CoTidalChartTests
    {
        [Fact]
        public void CoTidalChartMapsEachConstituentsAmplitudeAndPhase()
        {
            using (var jobs = new CalibJobsTests())
            {
                Model model = jobs.RunModel("cotidal");
                var tides = new List<Constituent> { TideHarmonics.Find("M2") };
                EE_Volume added = Ui.OnSta(() =>
                {
                    // The 2D view always has the main window as its parent.
                    using (var main = new Form())
                    using (var view = new frmView2D(main, model.Manager))
                    using (var dialog = new frmCoTidalChart(view, model, tides))
                    {
                        dialog.Show();
                        Ui.Click(dialog, "btnOK");
                        return view.LayerManager.Layers.OfType<EE_Volume>().Single();
                    }
                });
                // The volume layer holds, per cell, the fit's variance and energy, then the M2
                // amplitude and phase (degrees).
                float[][] maps = added.Data;
                Assert.Equal(4, maps.Length);
                Assert.All(maps, m => Assert.Equal(model.Grid.LC, m.Length));
                Assert.All(maps[2], a => Assert.True(a >= 0 && !float.IsNaN(a)));
                Assert.All(maps[3], p => Assert.InRange(p, 0f, 360f));
                Assert.Contains(maps[2], a => a > 0);
            }
        }

        [Fact]
        public void TheSemiDiurnalPresetAddsTheFourSemiDiurnalConstituents()
        {
            string[] names = Ui.OnSta(() =>
            {
                using (var dialog = new frmCoTidalChart(null, null))
                {
                    dialog.Show();
                    Ui.Click(dialog, "btn1");
                    return Ui.Field<List<Constituent>>(dialog, "m_tides").Select(t => t.Name).OrderBy(n => n).ToArray();
                }
            });
            Assert.Equal(new[] { "K2", "M2", "N2", "S2" }, names);
        }
    }
}
