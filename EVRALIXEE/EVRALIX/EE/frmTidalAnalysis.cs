using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Tidal analysis of a plotted water level series: the constituents that the record's length
    /// holds and tells apart are chosen, fitted to the series (TidalAnalysis) and listed with their
    /// amplitude and phase, the share of the series' variance they explain and the residual; the
    /// constituents can be written to a file.
    /// </summary>
    public class frmTidalAnalysis : Form
    {
        private readonly EFDCChart m_chart;
        private List<Constituent> m_tides = new List<Constituent>();
        private ComboBox cboSeries;
        private ListView lvTides;
        private Label lblResult;

        public frmTidalAnalysis(EFDCChart chart)
        {
            InitializeComponent();
            m_chart = chart;
            foreach (EFDCSeries series in chart.Series)
                cboSeries.Items.Add(string.IsNullOrEmpty(series.Title) ? "Series " + (cboSeries.Items.Count + 1) : series.Title);
            if (cboSeries.Items.Count > 0)
                cboSeries.SelectedIndex = 0;
        }

        private EFDCSeries Series
        {
            get { return cboSeries.SelectedIndex < 0 ? null : m_chart.Series[cboSeries.SelectedIndex]; }
        }

        /// <summary>
        /// The table's constituents, in its order, that the record holds a whole cycle of and that
        /// it tells apart from those already chosen.
        /// </summary>
        public static List<Constituent> Choose(double days)
        {
            List<Constituent> chosen = new List<Constituent>();
            foreach (Constituent c in TideHarmonics.Tides)
            {
                if (c.CheckLength(days) && chosen.All(other => c.CheckTides(other, days)))
                    chosen.Add(new Constituent(c.ID));
            }
            return chosen;
        }

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            EFDCSeries series = Series;
            if (series == null || series.Points.Count < 2) return;
            double days = series.Points.Max(p => p.X) - series.Points.Min(p => p.X);
            m_tides = Choose(days);
            double sigma = 0, percent = 0;
            if (TidalAnalysis.ComputeHarmonics(m_tides, series, ref sigma) == null)
            {
                lblResult.Text = "The series is too short for its constituents.";
                return;
            }
            double rms = TidalAnalysis.ComputeError(m_tides, series, string.Empty, sigma, ref percent);
            lvTides.Items.Clear();
            foreach (Constituent c in m_tides)
                lvTides.Items.Add(new ListViewItem(new[] { c.Name, c.Speed.ToString("0.0000000"), c.Amplitude.ToString("0.0000"), c.Phase.ToString("0.00") }));
            lblResult.Text = string.Format("{0} constituents over {1:0.00} days explain {2:0.0} % of the variance; residual RMS {3:0.0000}",
                m_tides.Count, days, percent, rms);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (m_tides.Count == 0 || m_tides.All(c => c.Amplitude == 0)) return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Text file(*.txt)|*.txt", InitialDirectory = FolderSettings.GetWorkingFolder("") })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    TidalAnalysis.ExportToFile(m_tides, dialog.FileName, cboSeries.Text, 0, 0);
            }
        }

        private void InitializeComponent()
        {
            cboSeries = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            lvTides = new ListView { View = View.Details, FullRowSelect = true };
            lblResult = new Label();
            Button btnAnalyze = new Button { Text = "Analyze" };
            Button btnExport = new Button { Text = "Export..." };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            SuspendLayout();
            Controls.Add(new Label { Text = "Series", AutoSize = true, Location = new Point(12, 15) });
            cboSeries.SetBounds(60, 12, 260, 21);
            btnAnalyze.SetBounds(330, 10, 75, 25);
            btnAnalyze.Click += new EventHandler(btnAnalyze_Click);
            lvTides.SetBounds(12, 44, 393, 220);
            foreach (var column in new[] { Tuple.Create("Constituent", 90), Tuple.Create("Speed (deg/h)", 100), Tuple.Create("Amplitude", 90), Tuple.Create("Phase (deg)", 90) })
                lvTides.Columns.Add(column.Item1, column.Item2);
            lblResult.SetBounds(12, 270, 393, 30);
            btnExport.SetBounds(12, 306, 75, 25);
            btnExport.Click += new EventHandler(btnExport_Click);
            btnOK.SetBounds(249, 306, 75, 25);
            btnCancel.SetBounds(330, 306, 75, 25);
            Controls.AddRange(new Control[] { cboSeries, btnAnalyze, lvTides, lblResult, btnExport, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(417, 343);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTidalAnalysis";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tidal Analysis";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
