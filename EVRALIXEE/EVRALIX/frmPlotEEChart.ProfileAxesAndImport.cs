/*
 * Handles mouse presses on the chart, rebuilds axis ranges and labels from vertical-profile data,
 * and imports or exports chart data as text files. On a left press the handler sets up a zoom
 * rectangle or pan state in the shared m_prev, m_current, m_draw and m_view_changed fields. On a
 * right press it opens an editor for the picked axis, legend, title or marker and then refreshes
 * the axes. UpdateAxis_Profiles counts the profiles on visible layers for each side and takes each
 * side's range and labels from the first profile on it. ImportFromFile parses headers, counted
 * blocks and loose data lines (with ReadProfileSeries for the VST layout and AddPoint for single
 * rows). It then either merges the curves through CheckSeries or appends or restores them by the
 * semicolon-joined index string in SeriesIdx.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using EVRALIX.EFDC;


namespace EVRALIX {

    public partial class frmPlotEEChart: Form {

        #region 鼠标控制

        /// <summary>
        /// Ignored until the form has set initiated. Both buttons share the m_view_changed flag,
        /// and a right press that picks nothing clears it again.
        /// </summary>
        protected void EEChart1_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e) {

            if (!initiated)
                return;

            EEChart1.PrimaryXAxis();
            EEChart1.PrimaryYAxis();

            // Keeps the mode that was active at the moment of the press, before any branch below
            // runs.
            m_prev_mode = m_active_mode;

            if (e.Button == System.Windows.Forms.MouseButtons.Left) {

                // Only vertical-profile charts look up the model cell under the pointer;
                // ptCellInfo keeps where that lookup was made.
                if (EEChart1.ChartType == (int)ChartType.VerticalProfile) {

                    GetCellInfoAtPoint(e.Location);

                    ptCellInfo = e.Location;
                }

                switch (m_active_mode) {

                    // Both corners start at the press point, so the rubber-band rectangle begins
                    // empty and grows as m_current moves.
                    case MouseMode.Zoom:
                        m_draw = DrawMode.Rectangle;
                        m_view_changed = true;
                        m_prev = e.Location;
                        m_current = e.Location;
                        break;

                    case MouseMode.Pan:
                        m_view_changed = true;
                        m_prev = e.Location;
                        m_current = e.Location;

                        // Records each axis's span and starting minimum as they were at the press.
                        // For example, a bottom axis at 10..40 gets Delta 30 and MinPan 10.
                        EEChart1.BottomAxis.Delta = EEChart1.BottomAxis.MaxVal - EEChart1.BottomAxis.MinVal;
                        EEChart1.TopAxis.Delta = EEChart1.TopAxis.MaxVal - EEChart1.TopAxis.MinVal;
                        EEChart1.LeftAxis.Delta = EEChart1.LeftAxis.MaxVal - EEChart1.LeftAxis.MinVal;
                        EEChart1.RightAxis.Delta = EEChart1.RightAxis.MaxVal - EEChart1.RightAxis.MinVal;

                        EEChart1.LeftAxis.MinPan = EEChart1.LeftAxis.MinVal;
                        EEChart1.RightAxis.MinPan = EEChart1.RightAxis.MinVal;
                        EEChart1.BottomAxis.MinPan = EEChart1.BottomAxis.MinVal;
                        EEChart1.TopAxis.MinPan = EEChart1.TopAxis.MinVal;
                        break;
                }
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right) {

                // In Zoom mode with no view change yet, a right press starts a rectangle exactly
                // as a left press does.
                if (!m_view_changed && m_active_mode == MouseMode.Zoom) {
                    m_draw = DrawMode.Rectangle;
                    m_prev = e.Location;
                    m_current = e.Location;
                    m_view_changed = true;
                }

                object picked = EEChart1.Selection;

                if (picked is ChartAxis) {
                    frmChartAxis frm_axis = new frmChartAxis(this.EEChart1, picked as ChartAxis);
                    EVRALIX.Utilities.SetControlCenter(this, frm_axis);

                    if (frm_axis.ShowDialog(this) == DialogResult.OK) {
                        // Copies the edited axis settings into tmpAxis before the axes are
                        // rebuilt.
                        tmpAxis.SetProperties(picked as ChartAxis);

                        if (EEChart1.ChartType == (int)ChartType.VerticalProfile) {
                            // Both false arguments keep the titles, units and unit systems just
                            // set in the dialog from being overwritten by values taken from the
                            // profiles.
                            UpdateProfileAxis(EEChart1);
                            UpdateAxis_Profiles(false, false);
                        } else {
                            // Non-profile charts rebuild their axes from the series instead.
                            UpdateSeriesAxis();
                            UpdateAxis(false, false);
                        }

                        EEChart1.Invalidate();
                        picLegend.Invalidate();
                    }
                } else if (picked is ChartLegend) {

                    // Only the legend panel is repainted after this dialog, because the legend is
                    // drawn in picLegend.
                    frmChartLegend frm_legend = new frmChartLegend(picked as ChartLegend);

                    if (frm_legend.ShowDialog() == DialogResult.OK) {
                        picLegend.Invalidate();
                    }
                } else if (picked is ChartTitle) {

                    frmChartTitle frm_title = new frmChartTitle(picked as ChartTitle, "");
                    EVRALIX.Utilities.SetControlCenter(this, frm_title);

                    if (frm_title.ShowDialog(this) == DialogResult.OK) {
                        EEChart1.Invalidate();
                    }
                } else if (picked is ChartMarker) {

                    // The marker editor gets the chart's whole marker list along with the picked
                    // marker.
                    frmMarkerOptions frm_title = new frmMarkerOptions(EEChart1.Markers, EEChart1, picked as ChartMarker);
                    EVRALIX.Utilities.SetControlCenter(this, frm_title);

                    if (frm_title.ShowDialog(this) == DialogResult.OK) {
                        EEChart1.Invalidate();
                    }

                } else {
                    m_view_changed = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Widens the range of an auto-scaled axis to take in the profile's extents; an axis with
        /// AutoScale off is left as it is. For example, a left axis at 0..5 with a profile having
        /// Ymin -2 and Ymax 3 becomes -2..5. Its only caller here is the bottom-axis branch of
        /// UpdateAxis_Profiles.
        /// </summary>
        private void UpdateMinMaxXY(ChartProfile pr) {

            if (EEChart1.LeftAxis.AutoScale && pr.YAxis.Type == DockStyle.Left) {
                EEChart1.LeftAxis.MinVal = Math.Min(EEChart1.LeftAxis.MinVal, pr.Ymin);
                EEChart1.LeftAxis.MaxVal = Math.Max(EEChart1.LeftAxis.MaxVal, pr.Ymax);
            }
            else if (EEChart1.RightAxis.AutoScale && pr.YAxis.Type == DockStyle.Right) {
                EEChart1.RightAxis.MinVal = Math.Min(EEChart1.RightAxis.MinVal, pr.Ymin);
                EEChart1.RightAxis.MaxVal = Math.Max(EEChart1.RightAxis.MaxVal, pr.Ymax);
            }

            if (EEChart1.BottomAxis.AutoScale && pr.XAxis.Type == DockStyle.Bottom) {
                EEChart1.BottomAxis.MinVal = Math.Min(EEChart1.BottomAxis.MinVal, pr.Xmin);
                EEChart1.BottomAxis.MaxVal = Math.Max(EEChart1.BottomAxis.MaxVal, pr.Xmax);
            }
            else if (EEChart1.TopAxis.AutoScale && pr.XAxis.Type == DockStyle.Top) {
                EEChart1.TopAxis.MinVal = Math.Min(EEChart1.TopAxis.MinVal, pr.Xmin);
                EEChart1.TopAxis.MaxVal = Math.Max(EEChart1.TopAxis.MaxVal, pr.Xmax);
            }
        }

        /// <summary>
        /// Recounts the profiles on each side. The first counted profile on a side sets that side's
        /// range (when AutoScale is on), its unit system (when isUnitSys is true, taken from
        /// m_unit) and its title, units and quantity (when isUpdateUnits is true). Profiles that
        /// are not on an EFDC_Layer, or whose layer is hidden, are skipped entirely.
        /// </summary>
        public void UpdateAxis_Profiles(bool isUpdateUnits = true, bool isUnitSys = false) {

            // The counts are rebuilt from zero on every call, so hidden or removed profiles drop
            // out.
            EEChart1.LeftAxis.nSeries = 0;
            EEChart1.RightAxis.nSeries = 0;
            EEChart1.TopAxis.nSeries = 0;
            EEChart1.BottomAxis.nSeries = 0;

            // Becomes true only when at least one counted profile sits on the bottom axis. Hiding
            // empty sides and recomputing the axes below depend on it, so profiles that all use
            // the top axis leave the axes untouched.
            bool isUpdateUntis = false;
            EFDC_Layer view_layer = null;
            foreach (ChartProfile pr in EEChart1.Profiles) {

                // A view layer that is not an EFDC_Layer yields null through the as-cast and is
                // skipped.
                view_layer = pr.ViewLayer as EFDC_Layer;

                if (view_layer == null)
                    continue;
                if (!view_layer.IsVisible)
                    continue;

                if (pr.YAxis.Type == DockStyle.Right) {
                    EEChart1.RightAxis.nSeries++;

                    // Later profiles on the right, left or top side do not change that side's
                    // range here; only UpdateMinMaxXY widens ranges.
                    if (EEChart1.RightAxis.nSeries == 1) {
                        if (EEChart1.RightAxis.AutoScale) {
                            EEChart1.RightAxis.MinVal = pr.Ymin;
                            EEChart1.RightAxis.MaxVal = pr.Ymax;
                        }

                        // The unit system is also written back onto the profile's own axis, so the
                        // profile keeps it for later calls.
                        if (isUnitSys) {
                            pr.YAxis.UnitSystem = m_unit;
                            EEChart1.RightAxis.UnitSystem = pr.YAxis.UnitSystem;
                        }

                        if (isUpdateUnits) {
                            EEChart1.RightAxis.Title.GetTitle(pr.YAxis.Title);
                            EEChart1.RightAxis.Units = pr.YAxis.Units;
                            EEChart1.RightAxisQuantity = pr.YQuantity;
                        }
                    }
                }

                if (pr.YAxis.Type == DockStyle.Left) {
                    EEChart1.LeftAxis.nSeries++;

                    if (EEChart1.LeftAxis.nSeries == 1) {
                        if (EEChart1.LeftAxis.AutoScale) {
                            EEChart1.LeftAxis.MinVal = pr.Ymin;
                            EEChart1.LeftAxis.MaxVal = pr.Ymax;
                        }

                        if (isUnitSys) {
                            pr.YAxis.UnitSystem = m_unit;
                            EEChart1.LeftAxis.UnitSystem = pr.YAxis.UnitSystem;
                        }

                        if (isUpdateUnits) {
                            EEChart1.LeftAxis.Title.GetTitle(pr.YAxis.Title);
                            EEChart1.LeftAxis.Units = pr.YAxis.Units;
                                EEChart1.LeftAxisQuantity = pr.YQuantity;
                        }
                    }
                }

                if (pr.XAxis.Type == DockStyle.Top) {
                    EEChart1.TopAxis.nSeries++;

                    if (EEChart1.TopAxis.nSeries == 1) {
                        if (EEChart1.TopAxis.AutoScale) {
                            EEChart1.TopAxis.MinVal = pr.Xmin;
                            EEChart1.TopAxis.MaxVal = pr.Xmax;
                        }

                        if (isUnitSys) {
                            pr.XAxis.UnitSystem = m_unit;
                            EEChart1.TopAxis.UnitSystem = pr.XAxis.UnitSystem;
                        }

                        if (isUpdateUnits) {
                            EEChart1.TopAxis.Title.GetTitle(pr.XAxis.Title);
                            EEChart1.TopAxis.Units = pr.XAxis.Units;
                            EEChart1.TopAxisQuantity = pr.XQuantity;
                        }
                    }
                }

                if (pr.XAxis.Type == DockStyle.Bottom) {
                    EEChart1.BottomAxis.nSeries++;

                    if (EEChart1.BottomAxis.nSeries == 1) {

                        if (EEChart1.BottomAxis.AutoScale) {
                            EEChart1.BottomAxis.MinVal = pr.Xmin;
                            EEChart1.BottomAxis.MaxVal = pr.Xmax;
                        }

                        if (isUnitSys) {
                            pr.XAxis.UnitSystem = m_unit;
                            EEChart1.BottomAxis.UnitSystem = pr.XAxis.UnitSystem;
                        }

                        if (isUpdateUnits) {
                            EEChart1.BottomAxis.Title.GetTitle(pr.XAxis.Title);
                            EEChart1.BottomAxis.Units = pr.XAxis.Units;
                            EEChart1.BottomAxisQuantity = pr.XQuantity;
                        }

                    }

                    // Every bottom-docked profile widens the auto-scaled ranges, not only the
                    // first. For example, bottom profiles with X 0..5 and 2..9 give 0..5 from the
                    // first, then min(0,2)=0 and max(5,9)=9.
                    UpdateMinMaxXY(pr);
                    isUpdateUntis = true;
                }
            }

            if (isUpdateUntis) {
                // A side with no counted profile is hidden. This method never turns an axis back
                // on.
                if (EEChart1.RightAxis.nSeries < 1 && EEChart1.RightAxis.Visible) {
                    EEChart1.RightAxis.Visible = false;
                }
                if (EEChart1.LeftAxis.nSeries < 1 && EEChart1.LeftAxis.Visible) {
                    EEChart1.LeftAxis.Visible = false;
                }
                if (EEChart1.TopAxis.nSeries < 1 && EEChart1.TopAxis.Visible) {
                    EEChart1.TopAxis.Visible = false;
                }
                if (EEChart1.BottomAxis.nSeries < 1 && EEChart1.BottomAxis.Visible) {
                    EEChart1.BottomAxis.Visible = false;
                }

                // Recomputes each axis after its range and visibility are final.
                EEChart1.RightAxis.UpdateAxis();
                EEChart1.LeftAxis.UpdateAxis();
                EEChart1.BottomAxis.UpdateAxis();
                EEChart1.TopAxis.UpdateAxis();

            }

            // The chart's legend takes the size and position of the picLegend box only while the
            // legend is shown.
            if (EEChart1.Legend.Visible) {
                EEChart1.Legend.Size = picLegend.Size;
                EEChart1.Legend.Location = picLegend.Location;
            }

        }

        /// <summary>
        /// Counts the visible series on each side from their YDockType alone, then rebuilds the
        /// axes with UpdateSeriesAxis. The right axis is shown when it is auto-scaled and gets its
        /// first series.
        /// </summary>
        private void UpdateAxis_Legacy() {

            // 初始化
            EEChart1.LeftAxis.nSeries = 0;
            EEChart1.RightAxis.nSeries = 0;
            EEChart1.TopAxis.nSeries = 0;
            EEChart1.BottomAxis.nSeries = 0;

            int i = 0;
            for (i = 0; i < EEChart1.Series.Count; i++) {

                ChartSeries sr = EEChart1.Series[i];

                if (sr.Visible && (sr.YDockType == DockStyle.Right)) {
                    EEChart1.RightAxis.nSeries++;

                    if (EEChart1.RightAxis.AutoScale && EEChart1.RightAxis.nSeries == 1 && !EEChart1.RightAxis.Visible) {
                        EEChart1.RightAxis.Visible = true;
                    }
                }
                if (sr.Visible && (sr.YDockType == DockStyle.Left))
                    EEChart1.LeftAxis.nSeries++;

                if (sr.Visible && (sr.YDockType == DockStyle.Top))
                    EEChart1.TopAxis.nSeries++;

                if (sr.Visible && (sr.YDockType == DockStyle.Bottom))
                    EEChart1.BottomAxis.nSeries++;

            }

            // 更新图表

            UpdateSeriesAxis();

        }

        /// <summary>
        /// Opens the series editor over the chart's Series and Legend, with a dialog title that
        /// depends on the chart type. After OK, the legend panel's visibility follows the legend,
        /// and the axes and both views are refreshed.
        /// </summary>
        public virtual void dataSeriesToolStripMenuItem_Click(Object sender, EventArgs e) {

            frmEFDCSeries frm = new frmEFDCSeries(EEChart1.Series, EEChart1.Legend);
            if (Type == ChartType.VerticalProfile || Type == ChartType.LongitudinalProfile) {
                frm.Text = "垂向纵向剖面数据序列";
            }
            else {
                frm.Text = "图表数据序列";
            }
            EVRALIX.Utilities.SetControlCenter(this, frm);

            if (frm.ShowDialog(this) == DialogResult.OK) {

                picLegend.Visible = EEChart1.Legend.Visible;
                UpdateAxis();
                EEChart1.Invalidate();
                picLegend.Invalidate();
            }
        }

        /// <summary>
        /// Starts in the working Data folder stored for the loaded model, keyed by its MD5Hash.
        /// After a successful import it logs a usage code that depends on the chart type and stores
        /// the chosen folder back. Any exception ends in an error message box.
        /// </summary>
        public virtual void importToolStripMenuItem_Click(object sender, EventArgs e) {

            try {
                OpenFileDialog dlg = new OpenFileDialog();

                if (m_model != null)
                    dlg.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(
                        m_model.MD5Hash, (int)FolderItems.Data);

                dlg.Filter = "文本文件 (*.csv;*.txt;*.cht)|*.csv;*.txt;*.cht";

                if (dlg.ShowDialog(this) == DialogResult.OK) {

                    this.Cursor = Cursors.WaitCursor;

                    ImportFromFile(dlg.FileName);

                    UpdateAxis(false);
                    EEChart1.Invalidate();
                    picLegend.Invalidate();

                    this.Cursor = Cursors.Default;

                    // 统计

                    if (Type == ChartType.TimeSeries) {
                        TrackLogs.InsertCode(27010);
                    }
                    else if (Type == ChartType.VerticalProfile) {
                        TrackLogs.InsertCode(31010);
                    }
                    else if (Type == ChartType.LongitudinalProfile) {
                        TrackLogs.InsertCode(35010);
                    }

                    // Only the folder part of the chosen path is saved for the next dialog.
                    if (m_model != null) FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, (int)FolderItems.Data,
                            Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "导入数据出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With a model loaded, it makes sure the EEChart folder exists under the work path and
        /// passes it as the fallback starting folder. The suggested name is the chart file's name
        /// with a .cht extension.
        /// </summary>
        public virtual void exportToolStripMenuItem_Click(object sender, EventArgs e) {

            string folder = "";

            // 是否检查当前文件夹存在
            if (m_model != null) {
                folder = EFDC.FolderEE.CheckFolder(m_model.WorkPath, "EEChart");

            }

            try {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "文本文件 (*.csv;*.txt)|*.csv;*.txt|图表文件 (*.cht)|*.cht";
                dlg.Title = "导出数据";
                if (m_model != null)
                    dlg.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, (int)FolderItems.Data, folder);
                dlg.FileName = Path.GetFileNameWithoutExtension(EFDC_Chart.FileName) + ".cht";

                if (dlg.ShowDialog(this) == DialogResult.OK) {

                    // The folder is saved before the export runs, so it is kept even when
                    // ExportToFile throws.
                    if (m_model != null)
                        FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash,
                            (int)FolderItems.Data, Path.GetDirectoryName(dlg.FileName));

                    this.Cursor = Cursors.WaitCursor;

                    ExportToFile(dlg.FileName);

                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception err) {
                MessageBox.Show(err.Message, "导出数据出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// TBegin and TEnd of -1 mean there is no time window. isCheck true merges the curves by
        /// title through CheckSeries; false appends them, or with a non-empty SeriesIdx loads them
        /// into existing series. A missing file returns without changing anything.
        /// </summary>
        public void ImportFromFile(string fileName, double TBegin = -1, double TEnd = -1, bool isCheck = true, string SeriesIdx = "") {

            // 检查
            if (!File.Exists(fileName))
                return;

            string Header = "";

            double tbase = 0;

            string[] Data = null;
            int i, j, k = 0;

            DateTime dt;

            // The time base defaults to the chart's DateBase; a "Start Day:" or "Start_:" header
            // below replaces it.
            tbase = EEChart1.DateBase.ToOADate();

            EVRALIX.EE.EFDCSeries theseries = new EVRALIX.EE.EFDCSeries(EEChart1);
            theseries.FilePath = fileName;

            ChartAxis xaxis = EEChart1.PrimaryXAxis();
            ChartAxis yaxis = EEChart1.PrimaryYAxis();

            List<EVRALIX.EE.EFDCSeries> theset = new List<EVRALIX.EE.EFDCSeries>();

            string Lunit = "";

            string Xtitle = "";
            string Ztitle = "";

            try {

                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

                    while (!sr.EndOfStream) {

                        // Read the next non-comment line

                        while (!sr.EndOfStream && (string.IsNullOrEmpty(Header) || Utilities.Comments.Contains(Header[0]))) {

                            // Read the next line
                            Header = sr.ReadLine().Trim();

                            // Process Header

                            if (Header.StartsWith("Start Day:")) {
                                // Takes the ten characters starting at index 11 as the date.
                                if (DateTime.TryParse(Header.Substring(11, 10), out dt)) {
                                    tbase = dt.ToOADate();
                                }
                            }
                            else if (Header.StartsWith("Start_:")) {
                                // Takes the ten characters starting at index 10 as the date.
                                if (DateTime.TryParse(Header.Substring(10, 10), out dt)) {
                                    tbase = dt.ToOADate();
                                }
                            }
                            else if (Header.StartsWith("L=")) {
                                // Keeps the three characters at index 8. Once they equal VST,
                                // every later line read in this loop goes to ReadProfileSeries.
                                Lunit = Header.Substring(8, 3);
                            }

                            if (Lunit == "VST")
                            {
                                // ReadProfileSeries reads on to the end of the stream, so this
                                // loop and the outer loop then stop.
                                ReadProfileSeries(sr, theset, Header, tbase, TBegin, TEnd);
                                Header = "";
                            }
                            else
                            {
                                // Each line read in this loop goes through these header checks,
                                // whether it is a comment or the first non-comment line. A series
                                // that already holds points is stored before a fresh one is
                                // started.
                                Data = Regex.Split(Header.Trim(), @"\s+");

                                if (theseries.Points.Count > 0)
                                {
                                    theseries.FilePath = fileName;
                                    theset.Add(theseries);
                                }
                                theseries = new EVRALIX.EE.EFDCSeries(EEChart1);
                                theseries.FilePath = fileName;

                                // Xtitle falls back to the current x-axis title on every pass, so
                                // only an "X :" line changes it. Ztitle, by contrast, is kept
                                // until a counted block ends.
                                Xtitle = xaxis.Title.Text;

                                if (Header.StartsWith("X :"))
                                {
                                    // The title is everything from index 9 to the end of the line.
                                    Xtitle = Header.Substring(9, Header.Length - 9);

                                    // The chart's x title is replaced only while it still has the
                                    // form X坐标[0], built here from 0.ToString().
                                    if (xaxis.Title.Text == (@"X坐标[" + 0.ToString() + "]"))
                                    {
                                        xaxis.Title.Text = Xtitle;
                                    }

                                }
                                else if (Header.StartsWith("Z :"))
                                {
                                    Ztitle = Header.Substring(9, Header.Length - 9);

                                    if (yaxis.Title.Text == "N")
                                    {
                                        yaxis.Title.Text = Ztitle;
                                    }
                                }
                                else if (Data.Length > 1)
                                {
                                    // The series title is the text after the first token. For
                                    // example, "# Station A" splits into ["#","Station","A"] and
                                    // gives "Station A".
                                    theseries.Title = Header.Substring(Data[0].Length + 1).Trim();
                                }

                                theseries.XAxis = new ChartAxis(
                                    EEChart1,
                                    DockStyle.Bottom,
                                    true,
                                    Xtitle,
                                    null);

                                theseries.YAxis = new ChartAxis(
                                    EEChart1,
                                    DockStyle.Left,
                                    true,
                                    Ztitle != "" ? Ztitle : theseries.Title,
                                    null);
                            }
                        }

                        // Parse it

                        Data = Regex.Split(Header.Trim(), @"\s+");

                        // A line whose first token parses as a positive integer starts a counted
                        // block. For example, "3 Flow" makes a series titled "Flow" from the next
                        // three lines.
                        j = 0;
                        if (Data.Length > 0) int.TryParse(Data[0], out j);

                        if (j > 0) {

                            k++;

                            theseries = new EVRALIX.EE.EFDCSeries(EEChart1);
                            theseries.FilePath = fileName;

                            theseries.XAxis = new ChartAxis(
                              EEChart1,
                              DockStyle.Bottom,
                              true,
                              xaxis.Title.Text,
                              null);

                            if (Data.Length > 1) {
                                theseries.Title = Header.Substring(Data[0].Length + 1).Trim();
                            }

                            theseries.YAxis = new ChartAxis(
                            EEChart1,
                            DockStyle.Left,
                            true,
                            Ztitle != "" ? Ztitle : theseries.Title,
                            null);

                            // Reads exactly j lines without checking the end of the stream.
                            // AddPoint drops blank lines and lines that do not parse.
                            for (i = 0; i < j; i++) {

                                Header = sr.ReadLine();

                                AddPoint(theseries, Header, tbase, TBegin, TEnd);

                            }

                            theset.Add(theseries);
                            theseries = new EVRALIX.EE.EFDCSeries(EEChart1);
                            theseries.FilePath = fileName;

                            // Clearing Ztitle and Header makes the next pass read a fresh header
                            // line.
                            Ztitle = "";
                            Header = "";
                        }

                        // Reads the next line. If it is data rather than a comment or blank, it is
                        // added to the current series and parsed again at the top of the loop.
                        if (!sr.EndOfStream) {
                            Header = sr.ReadLine().Trim();
                        }

                        if (!(string.IsNullOrEmpty(Header) || Utilities.Comments.Contains(Header[0]))) {

                            AddPoint(theseries, Header, tbase, TBegin, TEnd);

                        }
                    }

                    // Add the Last One

                    if (theseries.Points.Count > 0) theset.Add(theseries);
                }

                // The file list is created on first use. A file is recorded only on a fresh
                // import, not when series are restored through SeriesIdx.
                if (EEChart1.FilePaths == null) EEChart1.FilePaths = new List<string>();

                if (string.IsNullOrEmpty(SeriesIdx)) EEChart1.FilePaths.Add(fileName);
  
            }
            catch (Exception ex) {
                // After the error is reported, the series gathered so far still go through the
                // steps below.
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }


            if (isCheck)
            {
                CheckSeries(theset, fileName);
            }
            else
            {
                //追加绘图文件

                string newSeriesIdx = "";                       //绘制曲线索引
                // An empty SeriesIdx means a fresh import: every series is appended and its
                // 1-based position recorded. For example, two series added to a chart holding 3
                // give "4;5", stored as one entry of EEChart1.SeriesIdx.
                bool is_empty = string.IsNullOrEmpty(SeriesIdx);
                string[] s_Idx = Regex.Split(SeriesIdx.Trim(), @"[;]");

                //绘制所有曲线
                if (is_empty)
                {
                    foreach (var sr in theset)
                    {
                        EEChart1.Add(sr);
                        newSeriesIdx += (string.IsNullOrEmpty(newSeriesIdx) ? "" : ";");
                        newSeriesIdx += EEChart1.Series.Count.ToString();
                    }

                    EEChart1.SeriesIdx.Add(newSeriesIdx);
                }
                else//恢复绘制曲线
                {
                    // Pairs the i-th index with the i-th imported series, up to the shorter of the
                    // two, and skips indexes that are not positive.
                    int iSeries;
                    for (i = 0; i < s_Idx.Length && i < theset.Count; i++)
                    {
                        iSeries = Utilities.ParseInt(s_Idx[i]);

                        if (iSeries > 0)
                        {
                            // Before settings are loaded, an index past the end appends the
                            // series. After settings are loaded, it is clamped to the last series.
                            // For example, index 7 on a chart of 5 series loads into series 5.
                            if (!EEChart1.IsSettingLoaded && iSeries > EEChart1.Series.Count)
                                EEChart1.Add(theset[i]);
                            else
                            {
                                //绘制曲线数量超过之前绘制总数
                                if (EEChart1.IsSettingLoaded && iSeries > EEChart1.Series.Count)
                                    //指向最后一条曲线
                                    iSeries = EEChart1.Series.Count;

                                // Title and file path are copied only before settings are loaded,
                                // so loaded settings keep their titles.
                                if (!EEChart1.IsSettingLoaded)
                                {
                                    EEChart1.Series[iSeries - 1].Title = theset[i].Title;
                                    EEChart1.Series[iSeries - 1].FilePath = fileName;
                                }

                                //清空图像数据
                                EEChart1.Series[iSeries - 1].Points.Clear();

                                for (k=0; k < theset[i].Points.Count; k++)
                                {
                                    EEChart1.Series[iSeries - 1].Points.Add(theset[i].Points[k]);
                                }
                            }

                        }

                    }
                }
            }
        }

    

        /// <summary>
        /// Reads to the end of the stream. The first "NUMBER OF Z LAYERS" line met while skipping
        /// comments starts the one series filled here, since isTimeSeriesChanged is never reset.
        /// Each row gives an X value and an array of values.
        /// </summary>
        private void ReadProfileSeries(
            StreamReader sr,
            List<EVRALIX.EE.EFDCSeries> theset,
            string thisline,
            double tbase,
            double TBegin = -1,
            double TEnd = -1) {

            int ipos;

            double c = 0;

            double nvar = 0;

            DateTime dt;

            EVRALIX.EE.EFDCSeries theseries = new EVRALIX.EE.EFDCSeries(EEChart1);

            ChartAxis xaxis = EEChart1.PrimaryXAxis();
            ChartAxis zaxis = EEChart1.PrimaryYAxis();

            string Headers = "NUMBER OF Z LAYERS";

            bool isTimeSeriesChanged = false;
            string[] Data;

            float[] pt = null;

            while (!sr.EndOfStream) {

                // Read the next non-comment line
                while (!sr.EndOfStream && (string.IsNullOrEmpty(thisline) || Utilities.Comments.Contains(thisline[0]))) {

                    // Read the next line
                    thisline = sr.ReadLine().Trim();
    
                    if (!isTimeSeriesChanged && thisline.StartsWith(Headers)) {

                        if (theseries.Points.Count > 0) {
                            theset.Add(theseries);
                        }

                        theseries = new EVRALIX.EE.EFDCSeries(EEChart1);

                        theseries.XAxis = new ChartAxis(
                            EEChart1,
                            DockStyle.Bottom,
                            true,
                            xaxis.Title.Text,
                            null);

                        theseries.YAxis = new ChartAxis(
                            EEChart1,
                            DockStyle.Left,
                            true,
                            theseries.Title,
                            null);

                        isTimeSeriesChanged = true;
                    }
                }

                if (sr.EndOfStream) break;

                thisline = sr.ReadLine().Trim();

                Data = Regex.Split(thisline.Trim(), @"\s+");

                if (Data.Length > 1) {
                    // Every line read here overwrites the series title with its text after the
                    // first token, so the last row read sets the final title.
                    theseries.Title = thisline.Substring(Data[0].Length + 1).Trim();
                }

                if (thisline != null && isTimeSeriesChanged) {

                    Data = Regex.Split(thisline.Trim(), @"\s+");

                    // A colon after the first character marks a date-time row. The date runs
                    // through the two characters after the last colon, and the comma-separated
                    // values start four characters past it. X is the number of days since tbase.
                    ipos = thisline.LastIndexOf(':');

                    if (ipos > 0) {

                        DateTime.TryParse(thisline.Substring(0, ipos + 3), out dt);

                        Data = Regex.Split(thisline.Substring(ipos + 4), @",");

                        nvar = ((DateTime)dt).ToOADate() - tbase;

                        pt = new float[Data.Length];
                    }
                    else {
                        // Otherwise the first token is X and the remaining tokens are the values.
                        // For example, "2.5 1.0 2.0 3.0" gives X 2.5 and values [1,2,3].
                        double.TryParse(Data[0], out nvar);
                        pt = new float[Data.Length - 1];
                    }

                    for (int i = 0; i < pt.Length; i++) {

                        if (ipos > 0 && Data.Length > i)
                            double.TryParse(Data[i], out c);
                        else if (Data.Length > i + 1)
                            double.TryParse(Data[i + 1], out c);

                        // A value that fails to parse keeps the value of c from the previous
                        // parse.
                        pt[i] = (float)c;

                        if (TEnd != -1) {
                            if (nvar > TEnd) break;
                        }

                    }

                    // With no window every row is added. With both bounds set, only rows inside
                    // them are added. With just one bound set, no row is added.
                    if (TBegin == -1 && TEnd == -1) {
                        theseries.AddPoint((double)nvar, pt);
                    }
                    else {
                        if (TBegin != -1 && TEnd != -1 && nvar >= TBegin && nvar <= TEnd) {
                            theseries.AddPoint((double)nvar, pt);
                        }
                    }
                }
            }

            // Add the Last One
            if (theseries.Points.Count > 0) {
                theset.Add(theseries);
            }

        }

        /// <summary>
        /// Adds the point of one data line to the series: X is a number or a date and time (as
        /// days after tbase), Y the next value. With both TBegin and TEnd given, a point outside
        /// them is left out; a line that does not parse adds nothing.
        /// </summary>
        private void AddPoint(EVRALIX.EE.EFDCSeries series, string line, double tbase, double TBegin, double TEnd) {

            if (string.IsNullOrWhiteSpace(line))
                return;
            // Splits on runs of whitespace or commas. For example, "1.5, 3.2" gives X 1.5 and Y
            // 3.2.
            string[] data = Regex.Split(line.Trim(), @"[\s,]+");
            double x, y;
            int iy = 1;
            DateTime dt;
            if (!double.TryParse(data[0], out x)) {
                // A date and time in two tokens moves Y to the third token. Requiring more than
                // two tokens ensures a Y token is present.
                if (data.Length > 2 && DateTime.TryParse(data[0] + " " + data[1], out dt)) {
                    x = dt.ToOADate() - tbase;
                    iy = 2;
                }
                else if (DateTime.TryParse(data[0], out dt))
                    x = dt.ToOADate() - tbase;
                else
                    return;
            }
            if (data.Length <= iy || !double.TryParse(data[iy], out y))
                return;
            // Unlike ReadProfileSeries, a single bound set on its own filters nothing here.
            if (TBegin != -1 && TEnd != -1 && (x < TBegin || x > TEnd))
                return;
            series.Add(x, y);
        }

        /// <summary>
        /// Puts imported curves on the chart: a curve of the same title from the same file
        /// already there takes the new points, any other is added.
        /// </summary>
        private void CheckSeries(List<EVRALIX.EE.EFDCSeries> theset, string fileName) {

            foreach (EVRALIX.EE.EFDCSeries sr in theset) {
                // A match needs the same title and the same FilePath. The matching series keeps
                // all its other settings; only its points are replaced.
                EVRALIX.EE.EFDCSeries old = EEChart1.Series.FirstOrDefault(s => s.Title == sr.Title && s.FilePath == fileName);
                if (old == null) {
                    EEChart1.Add(sr);
                }
                else {
                    old.Points.Clear();
                    foreach (DataPoint pt in sr.Points)
                        old.Points.Add(pt);
                }
            }
        }
    }
}
