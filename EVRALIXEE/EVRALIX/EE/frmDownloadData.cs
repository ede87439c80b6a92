/*
 * Downloads an online time series for the cells of a chosen boundary group and writes it into the
 * model's water-level, salinity or temperature series. Choosing a data type loads that type's
 * service list from a file under the application folder, and choosing a service fills the
 * read-only info boxes. Get Info asks the service for its time range. Download converts each cell
 * centre to latitude and longitude, shifts the typed start and end by the UTC offset, and fills
 * m_times and m_results. OK copies those results into the model only while m_ready is set. m_ready
 * is cleared whenever the group changes or a new download starts, so OK cannot copy results onto a
 * group whose cells were not the ones downloaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmDownloadData : Form
    {
        /// <summary>
        /// Model that receives the series. When null, the group list stays unbound and Download
        /// returns at once.
        /// </summary>
        protected Model m_model;
        protected BoundaryGroup m_grp;
        protected List<OnlineDataSet> m_datasets;
        protected string m_dateFormat;
        /// <summary>
        /// Hours parsed from the UTC Offset box. The typed start and end are read as local to this
        /// offset and shifted to UTC before the request. A failed parse leaves 0.
        /// </summary>
        protected float m_TimeZone = 0f;
        /// <summary>
        /// Indexed [time][cell]. Each row matches the time at the same index in m_times, and each
        /// column follows the order of m_grp.Cells, so m_results[k][i] is the value for cell i at
        /// m_times[k].
        /// </summary>
        protected float[][] m_results;
        protected DateTime[] m_times;
        /// <summary>
        /// Set only when the last download returned non-empty times and a result row for each time.
        /// OK reads it before copying anything.
        /// </summary>
        protected bool m_ready;

        public frmDownloadData(Model model)
        {
            InitializeComponent();

            m_datasets = new List<OnlineDataSet>();

            m_dateFormat = EVRALIX.StringConstants.FormatDateTime;
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Runs after InitializeComponent because binding the group list needs the combo box to
            // exist, and can raise its selection handler.
            AssignModel(model);

            TrackLogs.InsertCode(121019);
        }

        void AssignModel(Model a)
        {
            m_model = a;
            if (m_model == null)
                return;
            cmbBoundGroup.DataSource = m_model.BcGroupLevel;
            // Both boxes are prefilled with the model's run period, in the same format
            // btnDownload_Click parses, so boxes left unedited parse back to that period.
            txtStart.Text = m_model.Timing.DateBegin.ToString(EVRALIX.StringConstants.FormatDateTime);
            txtEnd.Text = m_model.Timing.DateEnd.ToString(EVRALIX.StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Any results already downloaded belong to the previous group's cells, so readiness and OK
        /// are reset here until Download is run again.
        /// </summary>
        void cmbBoundGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_grp = (BoundaryGroup)cmbBoundGroup.SelectedItem;
            m_ready = false;
            btnOk.Enabled = false;

            if (m_grp != null)
            {
                // Setting the source to null first makes the list rebind even if the new group
                // hands back the same Cells list object.
                lstCells.DataSource = null;
                lstCells.DataSource = m_grp.Cells;
            }
        }

        void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string filename = "";
            // Indexes follow the item order set in the designer: water level, salinity,
            // temperature. Any other index leaves the name empty, so the combined path is the
            // folder itself, File.Exists returns false for it, and the fallback branch runs.
            switch (cmbDataType.SelectedIndex)
            {
                case 0: //water level
                    filename = FileNames.WaterLevel;
                    break;
                case 1: //salinity
                    filename = FileNames.Salinity;
                    break;
                case 2: //temperature
                    filename = FileNames.Temperatue;
                    break;
            }

            string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FolderSettings.OnlineData, filename);
            if (File.Exists(filepath))
            {
                m_datasets = OnlineDataSet.LoadFromFile<OnlineDataSet>(filepath);
                cmbServices.DataSource = m_datasets;
            }
            else
            {
                // Without a services file the combo box still gets one default service, so the
                // info handlers have a selected item to read.
                m_datasets = new List<OnlineDataSet>();
                m_datasets.Add(new OnlineDataSet());
                cmbServices.DataSource = m_datasets;
            }
        }

        void cmbServices_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnlineDataSet ods = (OnlineDataSet)cmbServices.SelectedItem;
            if (ods != null)
            {
                txtBaseDate.Text = ods.BaseDate.ToString(m_dateFormat);
                // MinValue and MaxValue mark an unknown range start or end and are shown as blank
                // rather than as extreme dates.
                txtTimeBegin.Text = ods.TimeBegin == DateTime.MinValue ? "" : ods.TimeBegin.ToString(m_dateFormat);
                txtTimeEnd.Text = ods.TimeEnd == DateTime.MaxValue ? "" : ods.TimeEnd.ToString(m_dateFormat);
                // Interval in hours is TimeScale × Interval / 3600. For example, a TimeScale of 60
                // and an Interval of 6 gives 360 / 3600, shown as "0.1". At most three decimals
                // are shown.
                txtInterval.Text = string.Format("{0:0.###}", ods.TimeScale * ods.Interval / 3600.0);
            }
        }

        void chkPerLoc_CheckedChanged(object sender, EventArgs e)
        {
        }

        void btnGetInfo_Click(object sender, EventArgs e)
        {
            OnlineDataSet ods = (OnlineDataSet)cmbServices.SelectedItem;
            // Runs only when the service names a time variable. GetTimes fills Time.Data and the
            // begin and end values. If Data stays null, the boxes keep their previous text.
            if (ods != null && !string.IsNullOrEmpty(ods.Time.Name))
            {
                Cursor = Cursors.WaitCursor;
                lblProgress.Text = "Retrieving information...";

                ods.GetTimes();
                if (ods.Time.Data != null)
                {
                    txtTimeBegin.Text = ods.TimeBegin.ToString(EVRALIX.StringConstants.FormatDateTime);
                    txtTimeEnd.Text = ods.TimeEnd.ToString(EVRALIX.StringConstants.FormatDateTime);
                    // The total shown is the number of time values the service returned.
                    txtTotalCollected.Text = ods.Time.Data.Length.ToString();
                }

                lblProgress.Text = "Ready";
                Cursor = Cursors.Default;
            }

        }

        void btnDownload_Click(object sender, EventArgs e)
        {
            // Results are cleared before the guard below, so a download that returns early or
            // fails can never leave stale results ready for OK.
            m_results = null;
            m_times = null;
            m_ready = false;

            m_grp = (BoundaryGroup)cmbBoundGroup.SelectedItem;
            OnlineDataSet ods = (OnlineDataSet)cmbServices.SelectedItem;

            // Returns silently, with no message. A service with no fields cannot be downloaded
            // because only its first field is requested.
            if (m_model == null || m_grp == null || ods == null || ods.Fields == null || ods.Fields.Count == 0)
                return;

            Cursor = Cursors.WaitCursor;
            lblProgress.Text = "Downloading data...";
            btnOk.Enabled = false;

            DateTime dtStart;
            DateTime dtEnd;
            string qualityCheck = "";

            // Failed parses leave an offset of 0 and dates of DateTime.MinValue. ShiftHours keeps
            // the shift from throwing on those extremes.
            float.TryParse(txtUTCHours.Text, out m_TimeZone);
            DateTime.TryParseExact(txtStart.Text, EVRALIX.StringConstants.FormatDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtStart);
            DateTime.TryParseExact(txtEnd.Text, EVRALIX.StringConstants.FormatDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtEnd);
            // Subtracting the offset converts to UTC. For example, 12:00 typed with an offset of
            // -5 becomes 17:00.
            dtStart = ShiftHours(dtStart, -m_TimeZone);
            dtEnd = ShiftHours(dtEnd, -m_TimeZone);
            // The latitude and longitude arrays run parallel to m_grp.Cells. Each cell's grid
            // indices give its centre in the model's UTM zone, which is unprojected to degrees.
            int locationCnt = m_grp.Cells.Count;

            Projection utmToLatLon = new Projection();
            utmToLatLon.Zone = m_model.UTMZ;

            double lat = 0, lon = 0;
            float[] locationLat = new float[locationCnt];
            float[] locationLon = new float[locationCnt];
            for (int i = 0; i < locationCnt; i++)
            {
                BcLevelCell bc = (BcLevelCell)m_grp.Cells[i];
                Cell c = m_model.Grid.Cell(bc.IBBC, bc.JBBC);
                utmToLatLon.Unproject(c.Xc, c.Yc, out lat, out lon);
                locationLat[i] = (float)lat;
                locationLon[i] = (float)lon;
            }

            // read data series
            bool downloaded = ods.DownloadData(ods.Fields[0], locationLat, locationLon, dtStart, dtEnd, ref m_times, ref m_results, null, qualityCheck);

            // copy download results to the model
            m_ready = (m_times != null && m_results != null && m_times.Length > 0 && m_times.Length == m_results.Length);
            // OK stays disabled unless the time count is non-zero and matches the number of result
            // rows.
            btnOk.Enabled = m_ready;
            if (m_ready)
            {
                lblProgress.Text = "Data was successfully downloaded.";
            }
            else
            {
                lblProgress.Text = "Downloading failed!";
                // The service's own error text replaces the generic message only when DownloadData
                // reported failure and supplied a message.
                if (!downloaded && !string.IsNullOrEmpty(ods.ErrMsg))
                    lblProgress.Text = ods.ErrMsg;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// AddHours throws when the result would fall before DateTime.MinValue or after
        /// DateTime.MaxValue, and the result is clamped to that limit instead. For example, an
        /// unparsed start (MinValue) with an offset of +2 shifts by -2 hours and stays at MinValue.
        /// </summary>
        private static DateTime ShiftHours(DateTime dt, float hours)
        {
            try { return dt.AddHours(hours); }
            catch (ArgumentOutOfRangeException) { return hours > 0 ? DateTime.MaxValue : DateTime.MinValue; }
        }

        /// <summary>
        /// Writes the downloaded water levels into PSER. Series ids are 1-based positions in PSER,
        /// and times are stored as days since the model's base date, so 36 hours after the base is
        /// stored as 1.5.
        /// </summary>
        void CopyWSDataSeries()
        {
            int cnt = m_times.Length;

            if (chkPerLoc.Checked)
            {
                // In per-cell mode the selected group is dropped and each cell gets its own group
                // and series. For example, with 4 series already in PSER, three cells get ids 5, 6
                // and 7. Each cell's series holds its own column of results.
                m_model.BcGroupLevel.Remove(m_grp);

                int seriesId = m_model.PSER.Count;
                int bcId = 0;

                foreach (BcLevelCell c in m_grp.Cells)
                {
                    // create a new time-series
                    WSELDataSeries dataSeries = new WSELDataSeries(seriesId + 1);
                    dataSeries.Name = string.Format("BC {0}_{1}", c.IBBC, c.JBBC);
                    dataSeries.RowCnt = cnt;
                    m_model.PSER.Add(dataSeries);
                    
                    //new group
                    BoundaryGroup group = new BoundaryGroup(m_model, seriesId + 1);
                    group.Name = dataSeries.Name;
                    group.Primary = dataSeries;
                    group.PrimaryId = seriesId + 1;
                    group.Type = c.Type;
                    group.Cells.Add(c);
                    //copy secondary ids
                    c.NPSER[0] = seriesId + 1;
                    // Secondary series ids 1 to 8 are carried over from the cell, so the new
                    // single-cell group keeps the cell's transport links.
                    for (int j = 1; j <= 8; j++)
                        group.ICSER[j] = c.ICSER[j];
                    m_model.BcGroupLevel.Add(group);      

                    //new match
                    for (int k = 0; k < cnt; k++)
                    {
                        dataSeries.Times[k] = m_times[k].Subtract(m_model.Timing.DateBase).TotalDays;
                        dataSeries.Values[k, 0] = m_results[k][bcId];
                    }

                    bcId++;
                    seriesId++;
                }
            }
            else
            {
                Dictionary<double, float> dictionary = new Dictionary<double, float>();
                WSELDataSeries dataSeries = null;
                int seriesId = m_grp.PrimaryId;
                // An existing primary id is used only when it points inside PSER. With Merge
                // selected, its old rows are loaded first. With Replace selected, they are left
                // out and so dropped when the series is rewritten.
                if (seriesId > 0 && seriesId <= m_model.PSER.Count)
                {
                    dataSeries = m_model.PSER[seriesId - 1];
                    if (rbKeepExisting.Checked)
                        for (int k = 0; k < dataSeries.RowCnt; k++)
                            dictionary.Add(dataSeries.Times[k], dataSeries.Values[k, 0]);
                }
                else
                {
                    // When the group has no valid primary series, a new one is appended and linked
                    // to the group and to every cell in it.
                    seriesId = m_model.PSER.Count;
                    dataSeries = new WSELDataSeries(seriesId + 1);
                    dataSeries.Name = m_grp.Name;
                    m_model.PSER.Add(dataSeries);
                    m_grp.Primary = dataSeries;
                    m_grp.PrimaryId = seriesId + 1;
                    foreach (BoundaryCell bc in m_grp.Cells)
                        ((BcLevelCell)bc).NPSER[0] = seriesId + 1;
                }

                for (int i = 0; i < cnt; i++)
                {
                    double date = m_times[i].Subtract(m_model.Timing.DateBase).TotalDays;
                    float value = 0;
                    float valueTotal = 0;
                    for (int c = 0; c < m_results[i].Length; c++)
                    {
                        if (!float.IsNaN(m_results[i][c]))
                        {
                            value += m_results[i][c];
                            valueTotal++;
                        }
                    }
                    // The value stored at each time is the mean over cells that are not NaN. For
                    // example, cells at 1.0, NaN and 2.0 give 1.5. A time where every cell is NaN
                    // adds no row.
                    float valueAverage = (valueTotal > 0) ? value / valueTotal : float.NaN;
                    if (!float.IsNaN(valueAverage))
                    {
                        // A downloaded value overwrites an existing row at the same day value, and
                        // the downloaded values win over the old ones.
                        if (!dictionary.ContainsKey(date))
                            dictionary.Add(date, valueAverage);
                        else
                            dictionary[date] = valueAverage;
                    }
                }

                //insert new series
                List<double> dates = dictionary.Keys.ToList();
                dates.Sort();
                // Rows are written in ascending time order. The series is left untouched unless at
                // least two distinct times exist.
                if (dates.Count > 1)
                {
                    dataSeries.RowCnt = dates.Count;
                    for (int i = 0; i < dates.Count; i++)
                    {
                        dataSeries.Times[i] = dates[i];
                        dataSeries.Values[i, 0] = dictionary[dates[i]];
                    }
                }
            }

            // The model's series count is kept equal to the size of PSER after any series were
            // appended.
            m_model.NPSER = m_model.PSER.Count;
        }

        /// <summary>
        /// Same flow as CopyWSDataSeries for salinity or temperature. boundaryType picks the slot
        /// in ICSER and NCSER (1 or 2 from btnOk_Click). Every one of the grid's KC layers receives
        /// the same value at each time.
        /// </summary>
        void CopyTransportDataSeries(List<TransportDataSeries> seriesColl, int boundaryType, DataSeriesType dataSeriesType)
        {
            int cnt = m_times.Length;
            int layers = m_model.Grid.KC;

            if (chkPerLoc.Checked)
            {
                // disassociate old boundary info
                m_model.BcGroupLevel.Remove(m_grp);
                int seriesId = seriesColl.Count;
                int bcId = 0;

                foreach (BcLevelCell c in m_grp.Cells)
                {
                    // new data series
                    TransportDataSeries dataSeries = new TransportDataSeries(dataSeriesType, layers, seriesId + 1);
                    dataSeries.Name = string.Format("BC {0}_{1}", c.IBBC, c.JBBC);
                    dataSeries.RowCnt = cnt;
                    seriesColl.Add(dataSeries);
                    
                    // new boundary group
                    BoundaryGroup group = new BoundaryGroup(m_model, seriesId + 1);
                    group.Name = dataSeries.Name;
                    // The per-cell groups keep the old group's water-level series and type. Only
                    // the cell's transport slot points at its new series.
                    group.Primary = m_grp.Primary;
                    group.PrimaryId = m_grp.PrimaryId;
                    group.Type = m_grp.Type;
                    c.NPSER[0] = m_grp.PrimaryId;
                    c.ICSER[boundaryType] = seriesId + 1;
                    //copy secondary ids
                    for (int j = 1; j <= 8; j++)
                        group.ICSER[j] = c.ICSER[j];
                    group.Cells.Add(c);
                    m_model.BcGroupLevel.Add(group);

                    // new match
                    for (int k = 0; k < cnt; k++)
                    {
                        dataSeries.Times[k] = m_times[k].Subtract(m_model.Timing.DateBase).TotalDays;
                        for (int lay = 0; lay < layers; lay++)
                        {
                            dataSeries.Values[k, lay] = m_results[k][bcId];
                        }                        
                    }

                    bcId++;
                    seriesId++;
                }
            }
            else
            {
                Dictionary<double, float[]> dictionary = new Dictionary<double, float[]>();
                TransportDataSeries dataSeries = null;
                // The group's current series for this boundary type is reused when its 1-based id
                // is inside the collection. Otherwise the else branch appends a new series and
                // assigns it to the group and to each of its cells.
                int seriesId = m_grp.ICSER[boundaryType];
                if (seriesId > 0 && seriesId <= seriesColl.Count)
                {
                    dataSeries = seriesColl[seriesId - 1];
                    if (rbKeepExisting.Checked)
                    {
                        for (int k = 0; k < dataSeries.RowCnt; k++)
                        {
                            float[] value = new float[layers];
                            for (int lay = 0; lay < value.Length; lay++)
                            {
                                value[lay] = dataSeries.Values[k, lay];
                            }
                            dictionary.Add(dataSeries.Times[k], value);
                        }
                    }
                }
                else
                {
                    seriesId = seriesColl.Count;
                    dataSeries = new TransportDataSeries(dataSeriesType, layers, seriesId + 1);
                    dataSeries.Name = m_grp.Name;
                    seriesColl.Add(dataSeries);
                    m_grp.ICSER[boundaryType] = seriesId + 1;
                    foreach (BoundaryCell bc in m_grp.Cells)
                        ((BcLevelCell)bc).ICSER[boundaryType] = seriesId + 1;
                }

                for (int i = 0; i < cnt; i++)
                {
                    double date = m_times[i].Subtract(m_model.Timing.DateBase).TotalDays;
                    float value = 0;
                    float valueTotal = 0;
                    for (int c = 0; c < m_results[i].Length; c++)
                    {
                        if (!float.IsNaN(m_results[i][c]))
                        {
                            value += m_results[i][c];
                            valueTotal++;
                        }
                    }
                    // Averaging and NaN skipping follow the water-level case. The single mean is
                    // copied into every layer before it is stored.
                    float valueAverage = (valueTotal > 0) ? value / valueTotal : float.NaN;
                    float[] valueLayers = new float[layers];
                    for (int lay=0;lay<layers;lay++)
                        valueLayers[lay] = valueAverage;

                    if (!float.IsNaN(valueAverage))
                    {
                        if (!dictionary.ContainsKey(date))
                            dictionary.Add(date, valueLayers);
                        else
                            dictionary[date] = valueLayers;
                    }
                }

                //insert new series
                List<double> dates = dictionary.Keys.ToList();
                dates.Sort();
                // As with water level, nothing is written unless at least two distinct times
                // exist. RowCnt is set before the sorted rows are copied in.
                if (dates.Count > 1)
                {
                    dataSeries.RowCnt = dates.Count;
                    for (int i = 0; i < dates.Count; i++)
                    {
                        dataSeries.Times[i] = dates[i];
                        float[] valueLayers = dictionary[dates[i]];
                        for (int lay = 0; lay < layers; lay++)
                            dataSeries.Values[i, lay] = valueLayers[lay];
                    }
                }
            }

            // The model's count for this boundary type is kept equal to the collection size.
            m_model.NCSER[boundaryType] = seriesColl.Count;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            if (m_ready)
            {
                // OK's DialogResult closes the form after this handler returns, so the copy into
                // the model finishes first. Without a completed download, the form closes with
                // nothing copied.
                switch (cmbDataType.SelectedIndex)
                {
                    case 0: //water level
                        CopyWSDataSeries();
                        break;
                    case 1: //salinity
                        CopyTransportDataSeries(m_model.SSER, 1, DataSeriesType.Salinity);
                        break;
                    case 2: //temperature
                        CopyTransportDataSeries(m_model.TSER, 2, DataSeriesType.Temp);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Handles both radio buttons. Per-cell mode is offered only with Replace, and going back
        /// to Merge unchecks it, so merging always goes through the single averaged series.
        /// </summary>
        void rbIndividual_CheckedChanged(object sender, EventArgs e)
        {
            chkPerLoc.Enabled = rbIndividual.Checked;
            if (rbKeepExisting.Checked)
                chkPerLoc.Checked = false;
        }
    }
}
