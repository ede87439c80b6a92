using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The saved plots of one kind the output generator exports: each is a plot's settings file;
    /// plots are added from files (of EEFilter), removed, and switched on or off.
    /// </summary>
    public class frmSavedPlots : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly EFDC.SavedPlotType m_type;
        readonly CheckedListBox lstPlots;

        public string EEFilter = "All files (*.*)|*.*";
        public List<EFDC.SavedPlot> SavedPlots { get; private set; }

        public frmSavedPlots(Form owner, EFDC.Model model, EFDC.SavedPlotType type, List<EFDC.SavedPlot> plots) : base("Saved Plots")
        {
            m_model = model;
            m_type = type;
            SavedPlots = new List<EFDC.SavedPlot>(plots ?? new List<EFDC.SavedPlot>());
            lstPlots = Row("Plots", new CheckedListBox { Name = "lstPlots", Height = 80 });
            m_row += 2;
            foreach (EFDC.SavedPlot p in SavedPlots) lstPlots.Items.Add(p.Name, p.IsUsed);
            Button add = Row("", new Button { Name = "btnAdd", Text = "Add..." });
            Button remove = Row("", new Button { Name = "btnRemove", Text = "Remove" });
            add.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = EEFilter })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    var plot = new EFDC.SavedPlot { Type = m_type, Name = Path.GetFileNameWithoutExtension(dlg.FileName), FileData = dlg.FileName, IsUsed = true };
                    SavedPlots.Add(plot);
                    lstPlots.Items.Add(plot.Name, true);
                }
            };
            remove.Click += (s, e) =>
            {
                int i = lstPlots.SelectedIndex;
                if (i < 0) return;
                SavedPlots.RemoveAt(i);
                lstPlots.Items.RemoveAt(i);
            };
        }

        protected override bool Apply()
        {
            for (int i = 0; i < SavedPlots.Count; i++) SavedPlots[i].IsUsed = lstPlots.GetItemChecked(i);
            return true;
        }
    }
}
