using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using Xunit;

namespace Modules.Tests
{
    /// <summary>
    /// The model report: the report of a model is built as an HTML page and written to its file,
    /// the file the report view shows (Mono's WebBrowser has no engine here, so the file is the
    /// result).
    /// </summary>
    public class ModelReportTests
    {
        [Fact]
        public void ModelReportIsWrittenAsHtml()
        {
            Model saved = ModuleFilesTests.NewModel();
            saved.IsTemperatureOn = true;
            saved.IsWaterQualityOn = true;
            saved.WQModule.IWQBEN = 1;
            string folder = Path.Combine(Path.GetTempPath(), "model-report-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(folder, "report.html");
            try
            {
                Directory.CreateDirectory(folder);
                ModuleFilesTests.Save(saved, folder);
                Model model = ModuleFilesTests.Open(folder);
                string html = Report.ModelReport(model);
                using (var browser = new WebBrowser())
                    Report.ShowFileReport(browser, html, file);

                string written = File.ReadAllText(file);
                Assert.Contains("<html>", written);
                Assert.Contains("</html>", written);
                Assert.Contains(model.RunTitle, written);
                Assert.Contains("<td class=\"tableCaption\">", written);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The text report: a bed cores file, saved by the program's writer and opened as the
        /// sediment bed dialog opens it, has its summary shown in frmTextReport.
        /// </summary>
        [Fact]
        public void BedCoresReportShowsInTextReport()
        {
            var cores = new EE_BedCoreViewLayer(null, 0) { Name = "Cores" };
            var core = new BedCore(1) { X = 350, Y = 420, Z = -2, Name = "North" };
            var bed = new BedSample(1) { Thickness = 0.2f, Porosity = 0.45f, SpecGrav = 2.65f };
            bed.Data.Add(new SamplePoint(0.1f, 20));
            bed.Data.Add(new SamplePoint(0.5f, 80));
            core.Layers.Add(bed);
            cores.Objects.Add(core);
            string file = Path.Combine(Path.GetTempPath(), "bed-cores-" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                BedSediment.SaveSedimentBedCores(cores, file);
                EE_BedCoreViewLayer read = BedSediment.ReadSedimentBedCores(file);
                using (var report = new EVRALIX.EE.frmTextReport(BedSediment.BedCoresInfo(read)))
                {
                    report.Show();
                    string text = report.Controls.OfType<RichTextBox>().Single().Text;
                    Assert.Contains("Number of Bed Cores: 1", text);
                    Assert.Contains("Core 1: X = 350, Y = 420, Z = -2, Count = 1, Name = North", text);
                    Assert.Contains("Layer 1: Porosity= 0.45, SpecGrav = 2.65,Count = 2", text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
