using System;
using System.IO;
using System.Windows.Forms;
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
    }
}
