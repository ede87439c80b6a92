using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Gives tide stations their harmonic constants: the stations are listed, the selected one's
    /// constituents (name, amplitude, phase) are edited in the grid, and a constituent file
    /// (TidalAnalysis' form) gives them by station name, or adds its stations when the list is
    /// empty. "Copy to all" gives every station the selected one's constituents. The list passed in
    /// is edited in place; OK keeps the grid's edits.
    /// </summary>
    public class frmGetHarmonics : Form
    {
        readonly List<TideStation> m_stations;
        readonly ListBox lstStations = new ListBox { Name = "lstStations", Dock = DockStyle.Left, Width = 180, IntegralHeight = false };
        readonly DataGridView grdTides = new DataGridView { Name = "grdTides", Dock = DockStyle.Fill, AllowUserToAddRows = true, RowHeadersWidth = 30 };
        readonly Button btnImport = new Button { Name = "btnImport", Text = "Import...", Width = 90 };
        readonly Button btnCopyAll = new Button { Name = "btnCopyAll", Text = "Copy to all", Width = 90 };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Width = 75 };
        readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75 };
        TideStation m_shown;

        public frmGetHarmonics(List<TideStation> stations)
        {
            m_stations = stations;
            Text = "Tidal Harmonic Constants";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);
            grdTides.Columns.Add(new DataGridViewComboBoxColumn { Name = "colName", HeaderText = "Constituent", DataSource = TideHarmonics.Tides.Select(t => t.Name).ToList(), Width = 110 });
            grdTides.Columns.Add("colAmplitude", "Amplitude");
            grdTides.Columns.Add("colPhase", "Phase (deg)");
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { btnCancel, btnOK, btnCopyAll, btnImport });
            Controls.Add(grdTides);
            Controls.Add(lstStations);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            lstStations.SelectedIndexChanged += (s, e) => ShowStation();
            btnImport.Click += (s, e) => OnImport();
            btnCopyAll.Click += (s, e) => CopyToAll();
            btnOK.Click += (s, e) => TakeGrid();
            FillList();
        }

        void FillList()
        {
            lstStations.DataSource = null;
            lstStations.DataSource = m_stations;
            ShowStation();
        }

        void ShowStation()
        {
            TakeGrid();
            m_shown = lstStations.SelectedItem as TideStation;
            grdTides.Rows.Clear();
            if (m_shown == null) return;
            foreach (Constituent c in m_shown.Tides)
                grdTides.Rows.Add(c.Name, c.Amplitude.ToString("0.######"), c.Phase.ToString("0.####"));
        }

        /// <summary>The grid's rows become the shown station's constituents (rows without a known name are dropped).</summary>
        void TakeGrid()
        {
            if (m_shown == null) return;
            var tides = new List<Constituent>();
            foreach (DataGridViewRow row in grdTides.Rows)
            {
                if (row.IsNewRow) continue;
                Constituent known = TideHarmonics.Find(Convert.ToString(row.Cells[0].Value));
                if (known == null) continue;
                var c = new Constituent(known.ID);
                c.Amplitude = Utilities.ParseDbl(Convert.ToString(row.Cells[1].Value), 0.0, "");
                c.Phase = Utilities.ParseDbl(Convert.ToString(row.Cells[2].Value), 0.0, "");
                tides.Add(c);
            }
            m_shown.Tides = tides;
        }

        void CopyToAll()
        {
            TakeGrid();
            if (m_shown == null) return;
            foreach (TideStation st in m_stations)
                if (st != m_shown)
                    st.Tides = m_shown.Tides.Select(c => new Constituent(c.ID) { Amplitude = c.Amplitude, Phase = c.Phase }).ToList();
        }

        void OnImport()
        {
            using (var dlg = new OpenFileDialog { Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*", InitialDirectory = FolderSettings.GetWorkingFolder("") })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                Import(dlg.FileName);
                FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
            }
        }

        /// <summary>
        /// Takes a constituent file: each listed station gets the constituents of the file's station
        /// with its name, or of the file's first station when none has it; an empty list takes the
        /// file's stations.
        /// </summary>
        public void Import(string fileName)
        {
            TakeGrid();
            List<TideStation> read = TidalAnalysis.ImportFromFile(fileName);
            if (read.Count == 0) return;
            if (m_stations.Count == 0)
                m_stations.AddRange(read);
            else
                foreach (TideStation st in m_stations)
                    st.Tides = (read.FirstOrDefault(r => r.Name == st.Name) ?? read[0]).Tides.ToList();
            m_shown = null;
            FillList();
        }
    }
}
