using System;
using System.IO;
using EVRALIX.EE;
using Xunit;

namespace MainWindow.Tests
{
    // The program's settings file (report header, date axis, recent models), written at start and
    // exit and read back at the next start.
    public class SettingsTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "mainwin-settings-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(dir);
            EE_Settings.PublicPath = Path.Combine(dir, "settings");
        }

        public void Dispose() { Directory.Delete(dir, true); }

        string ModelFolder(string name, bool withMasterFile)
        {
            string folder = Path.Combine(dir, name);
            Directory.CreateDirectory(folder);
            if (withMasterFile) File.WriteAllText(Path.Combine(folder, "EFDC.INP"), "C1 title\n");
            return folder;
        }

        // The recent models are read back in their order; a folder that no longer holds the master
        // input file is dropped from the list.
        [Fact]
        public void RecentModelsAndOptionsAreReadBack()
        {
            string a = ModelFolder("model a", true), gone = ModelFolder("gone", false), b = ModelFolder("b", true);
            EE_Settings.RecentModels.Models.Clear();
            EE_Settings.RecentModels.Models.AddRange(new[] { a, gone, b });
            EE_Settings.RecentModels.MaxHistory = 12;
            EE_Settings.Company[1] = "22 Harbour Street";
            EE_Settings.UseLogo = false;
            EE_Settings.DefaultDateAxis.MonthlyTick = true;
            EE_Settings.WriteTofile_StreamWriter();

            EE_Settings.RecentModels.Models.Clear();
            EE_Settings.Company[1] = "";
            EE_Settings.UseLogo = true;
            EE_Settings.DefaultDateAxis.MonthlyTick = false;
            EE_Settings.ReadFromFile();

            Assert.Equal(new[] { a, b }, EE_Settings.RecentModels.Models);
            Assert.Equal(12, EE_Settings.RecentModels.MaxHistory);
            Assert.Equal("22 Harbour Street", EE_Settings.Company[1]);
            Assert.False(EE_Settings.UseLogo);
            Assert.True(EE_Settings.DefaultDateAxis.MonthlyTick);
        }
    }
}
