using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The importer's multi-column mapping: for each column of the series the file column that
    /// fills it (1-based, from the sample line's fields; "(none)" leaves the column out). OK gives
    /// the map in dict: series column (0-based) to file column (1-based).
    /// </summary>
    public class frmImportMultiCol : Form
    {
        readonly string[] m_fields;
        public EFDC.EFDC_DataSeries m_series;
        public string m_file;
        public Dictionary<int, int> dict = new Dictionary<int, int>();

        readonly DataGridView grdMap = new DataGridView { Name = "grdMap", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Width = 75 };
        readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75 };

        public frmImportMultiCol(string[] sampleFields, string fileName)
        {
            m_fields = sampleFields ?? new string[0];
            m_file = fileName;
            Text = "Import Columns";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 300);
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(grdMap);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            grdMap.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSeries", HeaderText = "Series column", ReadOnly = true, Width = 170 });
            grdMap.Columns.Add(new DataGridViewComboBoxColumn { Name = "colFile", HeaderText = "File column", Width = 220 });
            btnOK.Click += (s, e) => TakeMap();
        }

        /// <summary>The file columns offered: "(none)" then "#n: sample value" for each field.</summary>
        List<string> Choices()
        {
            var list = new List<string> { "(none)" };
            for (int i = 0; i < m_fields.Length; i++) list.Add(string.Format("#{0}: {1}", i + 1, m_fields[i]));
            return list;
        }

        /// <summary>Lists the series' columns, the n-th taken from file column n + 1 (after the time) to start with.</summary>
        public void ShowValue()
        {
            grdMap.Rows.Clear();
            var choices = Choices();
            ((DataGridViewComboBoxColumn)grdMap.Columns[1]).DataSource = choices;
            int n = m_series == null ? 0 : m_series.ColCnt;
            for (int c = 0; c < n; c++)
            {
                string name = m_series.Columns != null && c < m_series.Columns.Length && !string.IsNullOrEmpty(m_series.Columns[c]) ? m_series.Columns[c] : "Col-" + (c + 1);
                grdMap.Rows.Add(name, choices[c + 2 < choices.Count ? c + 2 : 0]);
            }
        }

        void TakeMap()
        {
            dict = new Dictionary<int, int>();
            var choices = Choices();
            for (int r = 0; r < grdMap.Rows.Count; r++)
            {
                int file = choices.IndexOf(Convert.ToString(grdMap.Rows[r].Cells[1].Value));
                if (file > 0) dict[r] = file;
            }
        }
    }
}
