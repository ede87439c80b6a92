/*
 * Builds and drives the calibration time-series plot windows for this form, plus a second chart
 * family kept in TS_General.CalCP. GroupsForm first chooses the group numbers (m_tsgroups) and the
 * matching Station entries (m_stations). Plot_TS or BindCalibData then wire frmPlotCalibTS events
 * back to the handlers here, and Plot_cal_TS or Plot_Click draws the current group. The shared
 * static lists TS_General.CalTS and CalCP hold one chart per group, so ApplyAll, Apply_CP and the
 * resize and close handlers all act on every chart at once. GroupsForm must run before plotting,
 * because the plot handlers index m_tsgroups and m_stations.
 */
using EVRALIX.EFDC;
using OpenTK.Graphics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmCalibTS : Form
    {
        /// <summary>
        /// Fills m_tsgroups with 1-based group numbers and m_stations with the stations to plot. It
        /// returns the same list instance it stores in m_tsgroups, so the caller and this form
        /// share one list. The argument is only read in menu mode, where it must be a MenuItem.
        /// </summary>
        private List<int> GroupsForm(object a)
        {
            m_tsgroups = new List<int>();
            m_stations = new List<Station>();
            foreach (var each in m_CalTS)
            {
                // When the reload box is ticked, both loaded flags are cleared so the data is read
                // again. IsDataLoaded is taken from IsModelLoaded as it stands after the line
                // above.
                each.IsModelLoaded = !ckReload.Checked && each.IsModelLoaded;
                each.IsDataLoaded = !ckReload.Checked && each.IsModelLoaded;
            }

            // Outside menu mode, groups are the distinct positive IDs in order of first
            // appearance, and stations are every entry with a positive ID. For example, IDs
            // [1,1,2,0] give groups [1,2] and three stations.
            if (!this.m_model.isCalViewMenu)
            {
                m_tsgroups = m_CalTS.Where(e => e.ID > 0).Select(e => e.ID).Distinct().ToList();
                m_stations = m_CalTS.Where(e => e.ID > 0).ToList();
            }
            else
            {
                m_tsgroups = new List<int>();
                // The menu tag is cast to an int and reduced modulo 10000 to give the entry
                // number; a tag of 20005 gives idx 5.
                idx = (int)(MainMenuItems)(a as MenuItem).Tag % 10000;
                // An entry number of 0 selects every entry already flagged IsUsed. idx is then
                // reset to 1 so it points at a valid first entry.
                if (idx == 0)
                {
                    m_tsgroups = m_CalTS.Where(e => e.IsUsed).Select(e => e.ID).Distinct().ToList();
                    m_stations = m_CalTS.Where(e => e.IsUsed).ToList();
                    idx = 1;
                }
                else
                {
                    // idx is 1-based, so entry idx is read at m_CalTS[idx - 1]. That entry is also
                    // flagged IsUsed so it counts as selected later on.
                    if (idx > 0 && idx <= m_CalTS.Count)
                    {
                        this.m_tsgroups.Add(idx);
                        this.m_CalTS[idx - 1].IsUsed = true;
                        m_stations.Add(this.m_CalTS[idx - 1]);
                    }
                    else if (idx < 0 || idx > m_CalTS.Count)
                    {
                        idx = 1;
                        this.m_tsgroups.Add(idx);
                        this.m_CalTS[idx - 1].IsUsed = true;
                        m_stations.Add(this.m_CalTS[idx - 1]);
                    }
                }
            }
            return m_tsgroups;
        }


        #region Plotting & Saving & Loading
        /// <summary>
        /// Opens a plot window for the selected groups. A null EventArgs selects the constructor
        /// that takes the main form's Manager; any other value builds the window owned by this
        /// form. Nothing is shown if no groups are selected or if the first plot yields no series.
        /// </summary>
        public void Plot_TS(object sender, EventArgs e, EFDC.IODiagnostic diag)
        {
            frmPlotCalibTS form;
            if (e == null)
            {
                form = new frmPlotCalibTS(this.m_parent, this.m_model, ((frmMain)this.m_parent).Manager, null);
            }
            else
            {
                form = new frmPlotCalibTS(this, this.m_model);
            }

            form.Groups = this.GroupsForm(sender);
            if (form.Groups == null || form.Groups.Count == 0)
            {
                return;
            }

            // Replaces the shared chart list with one fresh chart per group. The apply, resize and
            // close handlers index this list in step with m_tsgroups and m_stations.
            TS_General.CalTS = new List<EFDCChart>();
            for (int i = 0; i < m_tsgroups.Count; i++)
            {
                EFDCChart calChart = new EFDCChart();
                calChart.UpdateSize = false;
                // The watermark painter is attached only when the parent is the main form.
                if (this.m_parent is frmMain)
                {
                    calChart.PrePaint += new EventHandler<PaintEventArgs>((this.m_parent as frmMain).DrawWaterMark);
                }
                TS_General.CalTS.Add(calChart);
            }
            // The layout file is the first entry of LayoutFile if that file exists; otherwise it
            // is EE_TSLayout.ini in the EE_TimeSeries work folder.
            if (m_calibration.isUseLayout)
            {
                string folder = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, "EE_TimeSeries"), "EE_TSLayout.ini");
                string filelayout = m_calibration.LayoutFile[0];
                folder = File.Exists(filelayout) ? filelayout : folder;
                EE_Calibration.UpdateLayoutTSfromfile(form, m_model, m_tsgroups, TS_General.CalTS, folder, m_diag);
            }
            form.ShowPage = true;
            m_diag = diag;
            // Next, previous and station changes all re-enter Plot_cal_TS, which reads the
            // window's GroupIdx to decide what to draw.
            form.OnPlotNext += new EventHandler(this.Plot_cal_TS);
            form.OnPlotPrev += new EventHandler(this.Plot_cal_TS);
            form.OncurStation += new EventHandler(this.Plot_cal_TS);
            form.OnSize += new EventHandler(this.Resized);
            form.OnPlotSave += new EventHandler(this.PlotSave);
            form.OnPlotLoad += new EventHandler(this.PlotLoad);
            form.OnClose += new EventHandler(this.ClosePlot);
            form.OnReset += this.PlotTSScript_OnReset;
            form.OnApply += new EventHandler(this.ApplyAll);
            // Draws the first group before the window is shown, so the series count below reflects
            // real data.
            this.Plot_cal_TS(form, e);
            if (form.EFDC_Chart.Series.Count < 1)
            {
                MessageBox.Show("No valid TS data to plot.");
                return;
            }
            // A window with no parent is shown modally and centred on this form; one with a parent
            // is shown modelessly.
            if (form.Parent == null)
            {
                Utilities.SetControlCenter(this, form);
                form.ShowDialog(this);
            }
            else
            {
                form.Show();
            }
        }

        /// <summary>
        /// Applies the sending window's chart size to every chart in TS_General.CalTS. Resize_CP
        /// below does the same for CalCP.
        /// </summary>
        private void Resized(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            EE_Calibration.ApplySize(tmp.EFDC_Chart.cWidth, tmp.EFDC_Chart.cHeight, TS_General.CalTS);
        }

        private void Resize_CP(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            EE_Calibration.ApplySize(tmp.EFDC_Chart.cWidth, tmp.EFDC_Chart.cHeight, TS_General.CalCP);
        }


        /// <summary>
        /// Saves the layout of every chart in CalTS to EE_TSLayout.ini under the "TS" filter, using
        /// the window's Diag. CloseCP does the same for CalCP with EE_CPLayout.ini and "CP".
        /// </summary>
        private void ClosePlot(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            EE_Calibration.SaveLayoutToFile(a, m_model, TS_General.CalTS, "EE_TSLayout.ini", "TS", tmp.Diag, true);
        }

        /// <summary>
        /// Copies the current group's chart settings onto other charts in CalTS. A positive
        /// SettingOpt restricts targets to stations with the same Parameter.ID, and a value of 2
        /// also requires the same ClsID. Zero targets every other chart, and a negative value
        /// copies nothing. Station i and chart i are treated as the same group.
        /// </summary>
        private void ApplyAll(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }
            int groupIdx = (a as frmPlotCalibTS).GroupIdx;

            // An out-of-range group index is clamped to 0, so the first chart becomes the source.
            if (groupIdx < 0 || groupIdx >= m_tsgroups.Count)
            {
                groupIdx = 0;
            }

            if (m_tsgroups[groupIdx] > 0)
            {
                int stationIdx = m_tsgroups[groupIdx];
            }
            frmPlotCalibTS form = (a as frmPlotCalibTS);

            int settingOpt = form.SettingOpt;
            bool isMatching = false;
            int nSerDelt = 0;
            if (settingOpt > 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    // The bounds checks matter because m_stations can hold more entries than there
                    // are charts; for example, two stations sharing one ID give two stations but
                    // one chart.
                    isMatching = i != groupIdx && i < TS_General.CalTS.Count && groupIdx < m_stations.Count && groupIdx < TS_General.CalTS.Count && m_stations[i].Parameter.ID == m_stations[groupIdx].Parameter.ID;
                    if (settingOpt == 2)
                    {
                        isMatching = isMatching && m_stations[i].ClsID == m_stations[groupIdx].ClsID;
                    }

                    if (isMatching)
                    {
                        // The target is padded with empty series until its count matches the
                        // source. For example, a source with 4 series and a target with 2 gets two
                        // new EFDCSeries before Set_Properties runs.
                        if (TS_General.CalTS[i].Series.Count < TS_General.CalTS[groupIdx].Series.Count)
                        {
                            nSerDelt = TS_General.CalTS[groupIdx].Series.Count - TS_General.CalTS[i].Series.Count;
                            for(int ii = 0; ii < nSerDelt; ii++)
                            {
                                TS_General.CalTS[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalTS[i].Set_Properties(TS_General.CalTS[groupIdx], true, false, false, true);
                        TS_General.CalTS[i].IsSettingLoaded = true;
                    }
                }
            }
            else if (settingOpt == 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    if (i != groupIdx && groupIdx < TS_General.CalTS.Count && i < TS_General.CalTS.Count)
                    {
                        if (TS_General.CalTS[i].Series.Count < TS_General.CalTS[groupIdx].Series.Count)
                        {
                            nSerDelt = TS_General.CalTS[groupIdx].Series.Count - TS_General.CalTS[i].Series.Count;
                            for (int ii = 0; ii < nSerDelt; ii++)
                            {
                                TS_General.CalTS[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalTS[i].Set_Properties(TS_General.CalTS[groupIdx], true, false, false, true);
                        TS_General.CalTS[i].IsSettingLoaded = true;
                    }
                }
            }
            // The source chart is always flagged as loaded, even when no other chart matched.
            TS_General.CalTS[groupIdx].IsSettingLoaded = true;
        }
        
        /// <summary>
        /// Works like ApplyAll, but reads and writes the charts in TS_General.CalCP.
        /// </summary>
        private void Apply_CP(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS form = (a as frmPlotCalibTS);
            int groupIdx = form.GroupIdx;
            if (groupIdx < 0 || groupIdx >= m_tsgroups.Count)
            {
                groupIdx = 0;
            }

            int settingOpt = form.SettingOpt;
            bool isMatching = false;
            int nSerDelt = 0;
            if (settingOpt > 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    isMatching = i != groupIdx && i < TS_General.CalCP.Count && groupIdx < m_stations.Count && groupIdx < TS_General.CalCP.Count && m_stations[i].Parameter.ID == m_stations[groupIdx].Parameter.ID;
                    if (settingOpt == 2)
                    {
                        isMatching = isMatching && m_stations[i].ClsID == m_stations[groupIdx].ClsID;
                    }

                    if (isMatching)
                    {
                        if (TS_General.CalCP[i].Series.Count < TS_General.CalCP[groupIdx].Series.Count)
                        {
                            nSerDelt = TS_General.CalCP[groupIdx].Series.Count - TS_General.CalCP[i].Series.Count;
                            for (int ii = 0; ii < nSerDelt; ii++)
                            {
                                TS_General.CalCP[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCP[i].Set_Properties(TS_General.CalCP[groupIdx], true, false, false, true);
                        TS_General.CalCP[i].IsSettingLoaded = true;
                    }
                }
            }
            else if (settingOpt == 0)
            {
                for (int i = 0; i < m_stations.Count; i++)
                {
                    if (i != groupIdx && i < TS_General.CalCP.Count)
                    {
                        if (TS_General.CalCP[i].Series.Count < TS_General.CalCP[groupIdx].Series.Count)
                        {
                            nSerDelt = TS_General.CalCP[groupIdx].Series.Count - TS_General.CalCP[i].Series.Count;
                            for (int ii = 0; ii < nSerDelt; ii++)
                            {
                                TS_General.CalCP[i].Series.Add(new EFDCSeries());
                            }
                        }
                        TS_General.CalCP[i].Set_Properties(TS_General.CalCP[groupIdx], true, false, false, true);
                        TS_General.CalCP[i].IsSettingLoaded = true;
                    }
                }
            }
            TS_General.CalCP[groupIdx].IsSettingLoaded = true;
        }

        private void CloseCP(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            EE_Calibration.SaveLayoutToFile(a, m_model, TS_General.CalCP, "EE_CPLayout.ini", "CP", tmp.Diag, true);
        }

        /// <summary>
        /// Opens the settings dialog modally. The name string depends on whether the window's
        /// Calitype is TS or not. PlotLoad below differs only in passing true as the last
        /// constructor argument.
        /// </summary>
        private void PlotSave(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }
            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            String Nametype = (a as frmPlotCalibTS).Calitype == ComparisonType.TS ? "?TS_Calibration" : "?CP_Calibration";
            frmSaveLoadSettings frm = new frmSaveLoadSettings(tmp, m_model, Nametype, false);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        private void PlotLoad(object a, EventArgs c)
        {
            if (!(a is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS tmp = (a as frmPlotCalibTS);
            String Nametype = (a as frmPlotCalibTS).Calitype == ComparisonType.TS ? "?TS_Calibration" : "?CP_Calibration";
            frmSaveLoadSettings frm = new frmSaveLoadSettings(tmp, m_model, Nametype, true);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Draws the window's current group. It loads model results for m_stations, picks the
        /// stations of that group, plots them into the window's chart, applies the layout, and
        /// writes the chart image. It can also export .plot files. Finally it stores a new list
        /// built from m_CalTS on the model.
        /// </summary>
        private void Plot_cal_TS(object sender, EventArgs cs)
        {
            if (!(sender is frmPlotCalibTS))
            {
                return;
            }

            frmPlotCalibTS calfrm = sender as frmPlotCalibTS;
            int grpidx = calfrm.GroupIdx;
            String legend = "";

            if (grpidx < 0 || grpidx >= m_tsgroups.Count)
            {
                grpidx = 0;
            }
            // Group values are 1-based station numbers, so stationIdx is one less. For example,
            // groups [3,7] with grpidx 1 give stationIdx 6 and section "SEGMENT07". A non-positive
            // group value falls back to 0.
            int stationIdx = grpidx < m_tsgroups.Count && m_tsgroups[grpidx] > 0 ? m_tsgroups[grpidx] - 1 : 0;

            calfrm.LayoutFile = "EE_TSLayout.ini";
            calfrm.Calitype = ComparisonType.TS;

            calfrm.LayoutFilter = "TS";
            calfrm.Section = "SEGMENT" + (stationIdx + 1).ToString("00");
            EFDCChart calChart = calfrm.EFDC_Chart;
            calChart.DateBase = m_model.Timing.DateBase;
            calChart.UpdateSize = false;


            this.Cursor = Cursors.WaitCursor;
            // With a single station, nothing is drawn when its X,Y point lies outside the model
            // grid.
            if (m_stations.Count == 1 && !m_model.Grid.isInside(m_stations[0].X, m_stations[0].Y))
            {
                return;
            }

            m_calibration.CalibrationLoadModel(m_model, m_stations, m_diag, ComparisonType.TS, TBegin, TEnd, false);

            List<Station> stations = new List<Station>();

            // In menu mode the group index selects one station directly. Otherwise, when several
            // distinct IDs exist, the stations with ID stationIdx + 1 are chosen; with only one
            // ID, every positive-ID station is plotted together.
            if (m_model.isCalViewMenu)
            {
                stations.Add(m_stations[grpidx]);
            }
            else if (m_stations.Where(e => e.ID > 0).Select(e => e.ID).Distinct().ToList().Count > 1)
            {
                stations = m_stations.Where(e => e.ID == stationIdx + 1).ToList();
            }
            else
            {
                stations = m_stations.Where(e => e.ID > 0).ToList();
            }

            if (stations == null || stations.Count == 0)
            {
                return;
            }

            float newV = 0.0f;
            // An unparsable duration leaves newV at 0.
            float.TryParse(this.edDuration.Text, out newV);

            int numSer = 0;
            EE_Calibration.PlottingStationTS(m_model, stations, ComparisonType.TS, calChart, grpidx, ref legend, m_diag, out numSer, this.ckSplit.Checked, newV, calfrm.SeriesIdx + 1, false);
            // In split mode the window is told how many series were produced, so it can step
            // through them using SeriesIdx.
            if (ckSplit.Checked) { calfrm.nSeries = numSer; }

            // legend is reused here as the path of the exported image, formed by joining the
            // EE_TimeSeries folder string with the first station's FileExport.
            legend = FolderEE.CheckFolder(m_model.WorkPath, "EE_TimeSeries") + stations[0].FileExport;

            // The first station is flagged as loaded-from-export only when loading existing files
            // is enabled and the image already exists. If the chart has no series, both that flag
            // and IsUsed are cleared.
            if (!stations[0].IsLoadExported && m_calibration.isLoadExisting && File.Exists(legend))
            {
                stations[0].IsLoadExported = true;
                if (calChart.Series.Count < 1)// no valid data
                {
                    stations[0].IsUsed = false;
                    stations[0].IsLoadExported = false;
                }
            }
            if (calChart.Series.Count < 1)
            {
                stations[0].IsUsed = false;
            }

            string aa;
            string layoutfile = "";
            string Section = String.Format("SEGMENT{0}", (stationIdx + 1).ToString("00"));

            if (m_calibration.isUseLayout)
            {
                aa = FolderEE.CheckFolder(m_model.WorkPath, "EE_TimeSeries");
                layoutfile = Path.Combine(aa, "EE_TSLayout.ini");
                string filelayout = m_calibration.LayoutFile[0];
                layoutfile = File.Exists(filelayout) ? filelayout : layoutfile;
            }

            // Axes are updated before the layout is applied and the series axes after it, so
            // layout values from the section for this station are not overwritten by the first
            // update.
            calfrm.UpdateAxis(true, false);
            EE_Calibration.UpdateLayoutTS(sender, m_model, calChart, TS_General.CalTS, layoutfile, Section, grpidx, m_diag, false);
            calfrm.UpdateSeriesAxis();
            aa = FolderEE.CheckFolder(m_model.WorkPath, "EE_TimeSeries");
            calfrm.ExportGraphic(Path.Combine(aa, legend), false);

            if (m_calibration.isGenExported)
            {
                // The export name is derived from the image name; an image named Sta1.png gives
                // Sta1_Deposit.plot in the OutputEE folder.
                legend = Path.GetFileNameWithoutExtension(legend) + "_Deposit.plot";
                aa = FolderEE.CheckFolder(m_model.WorkPath, "OutputEE");

                bool hasValid = false;
                if (calChart.Series != null || calChart.Series.Count > 0)
                {
                    foreach (var each in calChart.Series)
                    {
                        // Export goes ahead only if at least one series has two or more points.
                        if (each.Points.Count > 1)
                        {
                            hasValid = true;
                            break;
                        }
                    }
                }
                if (hasValid)
                {
                    // In multi-column mode each station writes its own file, named from its
                    // FileImage with the extension changed to .plot, so A.png gives A.plot.
                    if (m_calibration.isMultiColumn)
                    {
                        for (int ii = 0; ii < stations.Count; ii++) 
                        {
                            Station sta = stations[ii];
                            legend = Path.ChangeExtension( sta.FileImage, ".plot");
                            m_diag.Text = m_diag.Prefix + String.Format("Export file {0}/{1}: {2}...", ii + 1, stations.Count, legend);
                            sta.ExportCalibrationTimeSeries(Path.Combine(aa, legend));
                        }
                    }
                    else
                    {
                        calfrm.ExportToFile(Path.Combine(aa, legend));
                        m_diag.Text = m_diag.Prefix + String.Format("Export file {0}/{1}: {2}...", grpidx + 1, m_tsgroups.Count, legend);
                        // The option to load existing files is made visible once the exported file
                        // is on disk.
                        if (File.Exists(Path.Combine(aa,legend)))
                        {
                            ckLoadExisting.Visible = true;
                        }
                    }
                }

            }

            calfrm.EFDC_Chart.Invalidate();
            m_diag.Text = "";
            m_diag.Done();
            this.Cursor = Cursors.Default;


            m_model.CalTS = m_CalTS.ToList();
        }
        #endregion Plotting

        #region CP

        /// <summary>
        /// Reattaches a plot window to the groups already in m_tsgroups, without calling
        /// GroupsForm, and redraws it. The isCP flag chooses between the CalCP handlers (Plot_Click
        /// and related) and the CalTS ones. Handlers are wired, and the window shown, only when
        /// isEvent is true.
        /// </summary>
        public void BindCalibData(object sender, EventArgs e, EFDC.IODiagnostic diag, bool isEvent, bool isCP = false)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!(sender is frmPlotCalibTS))
                {
                    return;
                }

                
                frmPlotCalibTS form = sender as frmPlotCalibTS;

                m_stations = new List<Station>();

                // With no groups, the window's GroupIdx is used as a 0-based index into m_CalTS;
                // group values are 1-based and are read at index value - 1.
                if (this.m_tsgroups != null && this.m_tsgroups.Count == 0 && form.GroupIdx < this.m_CalTS.Count)
                {
                    this.m_CalTS[form.GroupIdx].IsUsed = true;
                    m_stations.Add(this.m_CalTS[form.GroupIdx]);
                }
                for (int i = 0; i < this.m_tsgroups.Count; i++)
                {
                    if (this.m_tsgroups[i] >= 0 && this.m_tsgroups[i] <= this.m_CalTS.Count)
                    {
                        this.m_CalTS[this.m_tsgroups[i] - 1].IsUsed = true;
                        m_stations.Add(this.m_CalTS[this.m_tsgroups[i] - 1]);
                    }
                }
                form.Groups = this.m_tsgroups;
                form.ShowPage = true;
                if (isEvent)
                {
                    form.OnPlotSave += new EventHandler(this.PlotSave);
                    form.OnPlotLoad += new EventHandler(this.PlotLoad);
                    if (isCP)
                    {
                        form.OnPlotNext += new EventHandler(this.Plot_Click);
                        form.OnPlotPrev += new EventHandler(this.Plot_Click);
                        form.OncurStation += new EventHandler(this.Plot_Click);
                        form.OnSize += new EventHandler(this.Resize_CP);
                        form.OnClose += new EventHandler(this.CloseCP);
                        form.OnReset += this.PlotTSScript_OnReset;
                        form.OnApply += new EventHandler(this.Apply_CP);
                    }
                    else
                    {
                        form.OnPlotNext += new EventHandler(this.Plot_cal_TS);
                        form.OnPlotPrev += new EventHandler(this.Plot_cal_TS);
                        form.OncurStation += new EventHandler(this.Plot_cal_TS);
                        form.OnSize += new EventHandler(this.Resized);
                        form.OnClose += new EventHandler(this.ClosePlot);
                        form.OnReset += this.PlotTSScript_OnReset;
                        form.OnApply += new EventHandler(this.ApplyAll);
                    }
                }
                if (isCP) 
                { 
                    Plot_Click(form, e); 
                }
                else 
                { 
                    Plot_cal_TS(form, e); 
                }
               

                // The window is not shown when the redraw produced no series.
                if (form.EFDC_Chart.Series.Count < 1)
                {
                    return;
                }
                if (isEvent)
                {
                    if (form.Parent == null)
                    {
                        Utilities.SetControlCenter(this, form);
                        form.ShowDialog(this);
                    }
                    else
                    {
                        form.Show();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads chart settings from the first section that has entries. The order is the requested
        /// section, then GENERAL, then a fallback: "TIMESERIES" becomes "TIMESERIES1", and any
        /// other name becomes the Y-axis range section. If the fallback is empty too, the chart is
        /// left unchanged.
        /// </summary>
        private void ReadIniFile(IniFile a, EFDCChart c, string f, bool e = false)
        {
            if (a.ReadSection(f).Count > 0)
            {
                c.ReadIniFile(a, f, e, false);
            }
            else if (a.ReadSection("GENERAL").Count > 0)
            {
                c.ReadIniFile(a, "GENERAL", e, false);
            }
            else
            {
                if (f == "TIMESERIES")
                {
                    f = string.Format(f + "{0}", 1);
                }
                else
                {
                    f = "CALIBRATION_COMPARE_PLOT_YAXIS_RANGE";
                }
                if (a.ReadSection(f).Count > 0)
                {
                    c.ReadIniFile(a, f, e, false);
                }
            }
        }
        #endregion Plotting
    }
}
