using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EEMeshPlot;

namespace EVRALIX
{
    /// <summary>
    /// Downloads a field of an online data set at given points (longitude, latitude) for a time
    /// range, as GetOnlineData asks for the grid's cells: the data sets are those of the settings
    /// file FolderSettings.OnlineData\fileName (OnlineDataSet's form, each naming its server), the
    /// overlay choice selects the points (its function gives one flag a point), and Download writes
    /// the values into the caller's result rows (one row a time step, one value a point; rows the
    /// caller gave are filled in place). OK is offered once a download succeeded.
    /// </summary>
    public class frmOnlineData : Form
    {
        readonly float[] m_lng, m_lat;
        readonly float[][] m_given;
        readonly TimeOption m_timeOption;
        readonly DateTime m_time1, m_time2;
        readonly Func<OverlayLayer, bool[]> m_select;
        float[][] m_results;
        DateTime[] m_times;

        readonly ComboBox cmbDataSets = new ComboBox { Name = "cmbDataSets", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        readonly ComboBox cmbFields = new ComboBox { Name = "cmbFields", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        readonly Label lblTimes = new Label { Name = "lblTimes", AutoSize = true };
        readonly Label lblStatus = new Label { Name = "lblStatus", AutoSize = true, Text = "Ready" };
        readonly Button btnDownload = new Button { Name = "btnDownload", Text = "Download", Width = 90 };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Enabled = false, Width = 75 };
        readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75 };

        /// <summary>The data sets offered (those of the settings file, or none).</summary>
        public List<OnlineDataSet> DataSets { get; private set; }
        /// <summary>The times of the downloaded rows.</summary>
        public DateTime[] Times { get { return m_times; } }
        /// <summary>Overlay whose polygons select the points (null: every point).</summary>
        public OverlayLayer Overlay { get; set; }

        public frmOnlineData(string fileName, float[] lng, float[] lat, ref float[][] results, TimeOption timeOpt, DateTime timeBegin, DateTime timeEnd, Func<OverlayLayer, bool[]> select)
        {
            m_lng = lng;
            m_lat = lat;
            m_given = results;
            m_timeOption = timeOpt;
            m_time1 = timeBegin;
            m_time2 = timeEnd;
            m_select = select;
            Text = "Download Online Data";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(440, 190);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(new Label { Text = "Data set", Location = new Point(10, 14), AutoSize = true });
            cmbDataSets.Location = new Point(120, 10);
            Controls.Add(new Label { Text = "Field", Location = new Point(10, 44), AutoSize = true });
            cmbFields.Location = new Point(120, 40);
            lblTimes.Location = new Point(10, 74);
            lblStatus.Location = new Point(10, 100);
            btnDownload.Location = new Point(10, 150);
            btnOK.Location = new Point(270, 150);
            btnCancel.Location = new Point(352, 150);
            Controls.AddRange(new Control[] { cmbDataSets, cmbFields, lblTimes, lblStatus, btnDownload, btnOK, btnCancel });
            lblTimes.Text = timeOpt == TimeOption.None || timeOpt == TimeOption.DataSet
                ? "Time: the data set's own"
                : string.Format("Time: {0} to {1} (GMT)", timeBegin.ToString(StringConstants.FormatDateTime), timeEnd.ToString(StringConstants.FormatDateTime));

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FolderSettings.OnlineData, fileName ?? "");
            DataSets = File.Exists(path) ? OnlineDataSet.LoadFromFile<OnlineDataSet>(path) : new List<OnlineDataSet>();
            cmbDataSets.SelectedIndexChanged += (s, e) =>
            {
                var ds = cmbDataSets.SelectedItem as OnlineDataSet;
                cmbFields.DataSource = ds == null ? null : ds.Fields;
            };
            cmbDataSets.DataSource = DataSets;
            btnDownload.Click += (s, e) => Download();
        }

        /// <summary>Downloads the chosen field at the selected points; true when values came back.</summary>
        public bool Download()
        {
            var ds = cmbDataSets.SelectedItem as OnlineDataSet;
            var field = cmbFields.SelectedItem as DataVariable;
            btnOK.Enabled = false;
            if (ds == null || field == null)
            {
                lblStatus.Text = "No data set or field.";
                return false;
            }
            Cursor = Cursors.WaitCursor;
            lblStatus.Text = "Downloading data...";
            bool[] flags = m_select == null ? null : m_select(Overlay);
            m_results = m_given;
            m_times = null;
            // A field with no time axis ignores the times; the rows the caller gave are filled.
            DateTime t1 = field.TimeOption == TimeOption.None ? DateTime.MinValue : m_time1;
            DateTime t2 = field.TimeOption == TimeOption.None ? DateTime.MaxValue : m_time2;
            bool ok = ds.DownloadData(field, (float[])m_lng.Clone(), (float[])m_lat.Clone(), t1, t2, ref m_times, ref m_results, flags);
            Cursor = Cursors.Default;
            lblStatus.Text = ok ? "Data was successfully downloaded." : (string.IsNullOrEmpty(ds.ErrMsg) ? "Downloading failed!" : ds.ErrMsg);
            btnOK.Enabled = ok;
            return ok;
        }
    }
}
