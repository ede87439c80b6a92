/*
 * Builds calibration charts, batch-exports saved plots, and saves and reloads the chart layouts of
 * the calibration windows. PlottingStationCR fills one chart with a station's simulated and
 * observed series and a box of error statistics. The GenAutoSP_* methods walk a model's saved plot
 * lists and write one GIF per usable plot into FilePath[2]; all of them reset and poll the shared
 * Utilities.isEscape flag so the user can cancel. SaveLayoutToFile writes a form's options, group
 * list and per-group chart sections to a file in the model's Layout folder. The UpdateLayout*
 * methods read those sections back into the layout lists, and UpdateLayoutTS then applies a layout
 * to a displayed chart, using the IsInit and IsSettingLoaded flags so each layout is read from
 * file only once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class EE_Calibration
	{
        /// <summary>
        /// Clears the chart and adds the station's simulated and observed series, with axis units
        /// and a title. If the station has both results and data, it also computes error statistics
        /// into stn.Statistics and adds them as a comment box. fileName receives the station's
        /// image file name. A null station returns at once, leaving the chart and fileName
        /// untouched.
        /// </summary>
        public static void PlottingStationCR(Model m_model, Station stn, EFDCChart chart, int n, ref string fileName, IODiagnostic m_diag)
        {
            if (stn == null) { return; }

            chart.PrimaryXAxis();
            ChartAxis av = chart.PrimaryYAxis();
            fileName = "";
            chart.Series.Clear();
            // Refreshes the station's file names for the CR comparison before FileImage and
            // FileExport are read below.
            stn.UpdateFileName(ComparisonType.CR, "");

            if (stn.Parameter != null) { av.UnitSystem = stn.Parameter.UnitSystem; }
            if (stn.Parameter != null && av.Units != null && stn.Parameter.Units != null)
            {
                // Copies both unit slots (0 and 1) from the parameter onto the axis. An empty axis
                // slot first gets a dimensionless unit so GetUnits has a target, and a null
                // parameter slot leaves the axis slot as it is.
                for (int n2 = 0; n2 < 2; n2++)
                {
                    if (av.Units[n2] == null) { av.Units[n2] = new UnitDimensionless(); }
                    if (stn.Parameter.Units[n2] != null) { av.Units[n2].GetUnits(stn.Parameter.Units[n2]); }
                }
            }
            av.Title.Text = Calibration.GetParName(m_model, stn, true);
            if (stn.Parameter != null && stn.Parameter.ID == Parameters.CH4) { av.Title.Text = "Methane"; }

            LayerOptions option = Station.GetLayerOption(stn);
            string cName = Calibration.GetClassName(m_model, stn.Parameter, option, true);
            // A non-empty class name gets the "_[" prefix before it is passed to AddSeries, e.g.
            // "Layer 1" becomes "_[Layer 1".
            if (cName != "") { cName = "_[" + cName; }

            // Simulated is added before observed, so it is always the first series in the chart.
            AddSeries(stn, chart, stn.Result, stn.Name + "_Simulated", cName, stn.Parameter);
            AddSeries(stn, chart, stn.Data, stn.Name + "_Observed", cName, stn.Parameter);

            fileName = stn.FileImage;
            chart.FileName = stn.FileExport;


            // When a parameter is set, this replaces the title chosen above, including the methane
            // label; that earlier title remains only when Parameter is null.
            if (stn.Parameter != null) { av.Title.Text = stn.Parameter.Name; }

            if (stn.Result != null && stn.Data != null)
            {
                // Copies the observed series' base date onto the results before comparing the two.
                stn.Result.BaseDate = stn.Data.BaseDate;
                stn.Result.ErrorStatistics(stn.Data, stn.Parameter, out stn.Statistics);

                Comments text = new Comments(chart);
                // The pair count is the number of observed records, not the number of simulated
                // points.
                string t = String.Format("Number of data pairs: {0}", stn.Data.Data.Count);
                if (stn.Statistics != null)
                {
                    // Statistics are read by fixed index: 16 is shown as Conversion, 5 as RMSE, 6
                    // as its +/- figure, 7 as MAE, 8 as percent bias and 10 as R^2.
                    t += String.Format("{0} Conversion: {1}; RMSE: {2:0.0000}", "XXX"[2], stn.Statistics[16], stn.Statistics[5]);
                    t += String.Format(" +/- {0:0.0000}", stn.Statistics[6]);
                    t += String.Format("; MAE: {0:0.0000}", stn.Statistics[7]);
                    t += String.Format("; % Bias: {0:0.00}", stn.Statistics[8], stn.Statistics[9]);
                    t += String.Format("; R^2: {0:0.00}", stn.Statistics[10]);
                }
                // The text box is anchored at the legend's left edge, 60 pixels down.
                text.Location = new PointF(chart.Legend.Left, 60);
                text.Text = t;
                text.Visible = true;
                chart.Comments.Add(text);
            }

            chart.IsInit = true;
            chart.MainTitle.Text = m_model.Title;
            chart.SubTitle.Text = "Calibration_";
        }

        /// <summary>
        /// For each saved 2D horizontal plot that is marked used and whose data file exists, this
        /// opens a new view form and loads the "Plot_2DH" section. It then sets the time, shows the
        /// form, exports "&lt;name&gt;.gif" into FilePath[2] and closes the form. A plot whose load
        /// fails is closed and skipped. FilePath needs at least three entries.
        /// </summary>
        public static void GenAutoSP_2DH(Form parent, Model m_model, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag)
        {
            if (m_model.SavedPlots_2DH.Count < 1) { return; }
            m_diag.Text = "Auto plotting 2D horizontal...";
            // Clears any earlier cancel so it cannot stop this run; the loop then stops on either
            // an escape prompt or the flag.
            Utilities.isEscape = false;
            foreach (SavedPlot sp in m_model.SavedPlots_2DH)
            {
                if (Utilities.AskToESC("Autoplotting")) { break; }
                if (Utilities.isEscape) { break; }
                // Plots that are unused or whose settings file is missing are skipped without
                // creating a form.
                if (!(sp.IsUsed && File.Exists(sp.FileData))) { continue; }
                frmView2D f = new frmView2D(parent, m_model.Manager);
                f.timeControl1_GlobalCheck(null, null);
                bool b = false;
                using (IniFile iniFile = new IniFile(sp.FileData))
                {
                    m_diag.Text = String.Format("Loading from {0}...", sp.FileData);
                    b = f.LoadIniFile(iniFile, "Plot_2DH", false, true);
                }
                if (!b)
                {
                    f.Close();
                    continue;
                }
                f.StartPosition = FormStartPosition.Manual;
                // sp.Time counts days from the model's base date, e.g. 1.5 gives the base date
                // plus 36 hours.
                f.UpdateTime(true, m_model.Timing.DateBase.AddDays(sp.Time), false);
                f.Show();
                string fn = Path.Combine(FilePath[2], sp.Name + ".gif");
                f.AutoExport(fn);
                f.Close();
            }
            m_diag.Text = "";
        }

        /// <summary>
        /// One 3D view form is reused for every saved plot. It is shown before loading so the load
        /// and export act on a visible form, and it is closed after the loop.
        /// </summary>
        public static void GenAutoSP_3D(Form parent, Model m_model, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag)
        {
            // Returns before creating the form when there are no saved 3D plots. The result of
            // LoadIniFile is not checked here, so every used plot with an existing file is
            // exported.
            if (m_model.SavedPlots_3D.Count < 1) { return; }
            m_diag.Text = "Auto plotting 3D lateral...";
            frmView3D f = new frmView3D(parent, m_model.Manager);
            Utilities.isEscape = false;
            foreach (SavedPlot sp in m_model.SavedPlots_3D)
            {
                if (Utilities.AskToESC("Autoplotting")) { break; }
                if (Utilities.isEscape) { break; }
                if (!(sp.IsUsed && File.Exists(sp.FileData))) { continue; }
                f.StartPosition = FormStartPosition.Manual;
                f.Show();
                using (IniFile iniFile = new IniFile(sp.FileData))
                {
                    m_diag.Text = String.Format("Loading from {0}...", sp.FileData);
                    f.LoadIniFile(iniFile, "Plot_3D", true, false);
                }
                f.SetTime(m_model.Timing.DateBase.AddDays(sp.Time));
                string fn = Path.Combine(FilePath[2], sp.Name + ".gif");
                f.AutoExport(fn);
            }
            // The single form is closed once, whether the loop finishes or is cancelled.
            f.Close();
            m_diag.Text = "";
        }

        /// <summary>
        /// Exports every used 2D vertical saved plot through one reused plot form, which is created
        /// here and closed after the loop. The form is never shown in this method. The section is
        /// read and the time is set while the settings file is open, and each plot then goes to
        /// FilePath[2] as "&lt;name&gt;.gif".
        /// </summary>
        public static void GenAutoSP_2DV(Form parent, Model m_model, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag)
        {
            if (m_model.SavedPlots_2DV.Count < 1) { return; }
            frmPlot2DVView f = new frmPlot2DVView(parent, m_model, m_model.Manager, -1);
            m_diag.Text = "Auto plotting 2D vertical...";
            Utilities.isEscape = false;
            foreach (SavedPlot sp in m_model.SavedPlots_2DV)
            {
                if (Utilities.AskToESC("Autoplotting")) { break; }
                if (Utilities.isEscape) { break; }
                if (!(sp.IsUsed && File.Exists(sp.FileData))) { continue; }
                using (IniFile iniFile = new IniFile(sp.FileData))
                {
                    m_diag.Text = String.Format("Loading from {0}...", sp.FileData);
                    f.ReadIniFile(iniFile, "Plot_2DV", true, false, true, false, null);
                    f.SetTime(false, m_model.Timing.DateBase.AddDays(sp.Time));
                }
                string fn = Path.Combine(FilePath[2], sp.Name + ".gif");
                f.ExportGraphic(fn, false);
            }
            f.Close();
            m_diag.Text = "";
        }

        /// <summary>
        /// Does the same as the 2D vertical exporter for longitudinal plots: one reused form, the
        /// "Plot_LP" section, the time from sp.Time days after the base date, and a GIF per plot in
        /// FilePath[2].
        /// </summary>
        public static void GenAutoSP_LP(Form parent, Model m_model, string[] FilePath, bool[] Errors, bool isReload, int FileOpt, IODiagnostic m_diag)
        {
            if (m_model.SavedPlots_LP.Count < 1) { return; }
            frmPlotLP f = new frmPlotLP(parent, m_model, m_model.Manager);
            m_diag.Text = "Auto plotting longitudinal...";
            Utilities.isEscape = false;
            foreach (SavedPlot sp in m_model.SavedPlots_LP)
            {
                if (Utilities.AskToESC("Autoplotting")) { break; }
                if (Utilities.isEscape) { break; }
                if (!(sp.IsUsed && File.Exists(sp.FileData))) { continue; }
                using (IniFile iniFile = new IniFile(sp.FileData))
                {
                    m_diag.Text = String.Format("Loading from {0}...", sp.FileData);
                    f.ReadIniFile(iniFile, "Plot_LP", true, false, true, false, null);
                    f.SetTime(false, m_model.Timing.DateBase.AddDays(sp.Time));
                }
                string fn = Path.Combine(FilePath[2], sp.Name + ".gif");
                f.ExportGraphic(fn, false);
            }
            f.Close();
            m_diag.Text = "";
        }

        /// <summary>
        /// Writes the time-series calibration layout to CalFile in the model's Layout folder,
        /// replacing any existing file. The file holds the header, the form's Options controls, the
        /// group list and one section per chart. Charts are paired with f.Groups by position, so
        /// CalLay must hold no more charts than there are groups. Any exception is reported as a
        /// file error, and the cursor and status text are reset afterwards.
        /// </summary>
        public static void SaveLayoutToFile(object sender, Model m_model, List<EFDCChart> CalLay, string CalFile, string Section, IODiagnostic m_diag, bool isAsk = false)
        {
            frmPlotCalibTS f = sender as frmPlotCalibTS;
            string fileLayout = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, "Layout"), CalFile);
            int n = 0;

            f.Cursor = Cursors.WaitCursor;
            if (m_diag != null) { m_diag.Text = "Saving to " + Section; }
            try
            {
                // false overwrites rather than appends; the file is written as UTF-16
                // (Encoding.Unicode).
                using (StreamWriter sWriter = new StreamWriter(fileLayout, false, System.Text.Encoding.Unicode))
                {
                    // The header, version and source lines start with a semicolon, the usual INI
                    // comment mark. isAsk leaves out the version and source lines.
                    sWriter.WriteLine(";[{0}]", Section);

                    if (!isAsk)
                    {
                        sWriter.WriteLine(";Version={0}", m_model.RunID);
                        sWriter.WriteLine(";Source={0}", m_model.originalFolder);

                    }
                    IniWriter.WriteControl(sWriter, "Options", f);
                    sWriter.WriteLine("Groups={0}", f.Groups.Count);
                    // Group keys are 1-based, e.g. groups {3, 7} give Group1=3 and Group2=7.
                    for (n = 1; n <= f.Groups.Count; n++)
                    {
                        sWriter.WriteLine("Group{0}={1}", n, f.Groups[n - 1]);
                    }

                    n = 0;
                    foreach (EFDCChart chart in CalLay)
                    {
                        // Each chart's section name is Section, a dot and its group value, e.g.
                        // "Calibration.3"; n advances in step with the chart loop.
                        chart.WriteIniFile(sWriter, String.Format(Section + ".{0}", f.Groups[n++]), true);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileLayout, ex, true);
            }
            if (m_diag != null) { m_diag.Text = ""; }
            f.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Vertical-profile version of the layout writer: the same file layout and error handling,
        /// with MultiChart layouts and the frmPlotCalibVP form's options and groups.
        /// </summary>
        public static void SaveLayoutToFile(object sender, Model m_model, List<MultiChart> CalLay, string CalFile, string Section, IODiagnostic m_diag, bool isAsk = false)
        {
            frmPlotCalibVP f = sender as frmPlotCalibVP;
            string fileLayout = Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, "Layout"), CalFile);
            int n = 0;

            if (m_diag != null) { m_diag.Text = "Saving to " + Section; }
            f.Cursor = Cursors.WaitCursor;
            try
            {
                using (StreamWriter sWriter = new StreamWriter(fileLayout, false, System.Text.Encoding.Unicode))
                {
                    sWriter.WriteLine(";[{0}]", Section);

                    if (!isAsk)
                    {
                        sWriter.WriteLine(";Version={0}", m_model.RunID);
                        sWriter.WriteLine(";Source={0}", m_model.originalFolder);

                    }
                    IniWriter.WriteControl(sWriter, "Options", f);
                    sWriter.WriteLine("Groups={0}", f.Groups.Count);
                    for (n = 1; n <= f.Groups.Count; n++)
                    {
                        sWriter.WriteLine("Group{0}={1}", n, f.Groups[n - 1]);
                    }

                    n = 0;
                    foreach (MultiChart chart in CalLay)
                    {
                        chart.WriteIniFile(sWriter, String.Format(Section + ".{0}", f.Groups[n++]), true);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileLayout, ex, true);
            }
            if (m_diag != null) { m_diag.Text = ""; }
            f.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps a displayed chart in step with the stored layout at index id. While that layout
        /// has no settings loaded, this pads its series to the chart's count and copies the chart
        /// into it once. It then reads Section from the file, or failing that a "Calibration"
        /// section with more than 10 keys. A loaded layout is applied back onto the chart, and the
        /// form's CalTS is set to CalLay.
        /// </summary>
        public static void UpdateLayoutTS(object sender, Model m_model, EFDCChart chart, List<EFDCChart> CalLay, 
            string strFileName, string Section, int id, IODiagnostic m_diag, bool isCP = false)
        {
            frmPlotCalibTS f = sender as frmPlotCalibTS;
            // An index past the end falls back to the first layout.
            if (id >= CalLay.Count) { id = 0; }
            if (!CalLay[id].IsSettingLoaded)
            {
                // expand series in layout
                if (CalLay[id].Series.Count < chart.Series.Count)
                {
                    // Pads the layout with copies of the chart's extra series, e.g. a layout with
                    // 2 series and a chart with 4 gets copies of series 2 and 3.
                    for (int ns = CalLay[id].Series.Count; ns < chart.Series.Count; ns++)
                    {
                        EFDCSeries s1 = new EFDCSeries();
                        s1.Set_Properties(chart.Series[ns], true, true);
                        CalLay[id].Series.Add(s1);
                    }
                }

                // apply chart properties if it's not done yet
                if (!CalLay[id].IsInit)
                {
                    // IsInit is set first, so the chart's properties are copied into this layout
                    // only once.
                    CalLay[id].IsInit = true;
                    CalLay[id].Set_Properties(chart, true, isCP, true, true);
                }

                Dictionary<string, string> RL = new Dictionary<string, string>();
                using (IniFile iniFile = new IniFile(strFileName))
                {
                RL = iniFile.ReadSection(Section);

                // set legend visibility
                if (f != null)
                {
                    // Only the LegendVisible control is read from the Options section here.
                    iniFile.ReadControl(f, "Options", "LegendVisible", false, false);
                }

                // read setting from iniFile
                if (RL.Count > 0)
                {
                    m_diag.Text = "Loading from " + Section;
                    CalLay[id].ReadIniFile(iniFile, Section, false, false);
                    m_diag.Text = "";
                    // Once set, later calls for this layout skip the file and only reapply the
                    // stored settings.
                    CalLay[id].IsSettingLoaded = true;
                    chart.Set_Properties(CalLay[id], true, isCP, true, true);
                }
                else
                {
                    // Section is reassigned, so the status text set further down names
                    // "Calibration" when this fallback is taken.
                    Section = "Calibration";
                    if (iniFile.ReadSection(Section).Count > 10)
                    {
                        CalLay[id].ReadIniFile(iniFile, Section, false, false);
                        m_diag.Text = "";
                        CalLay[id].IsSettingLoaded = true;
                        chart.Set_Properties(CalLay[id], true, isCP, false, true);
                    }
                }
                }
            }

            if (CalLay[id].IsSettingLoaded)
            {
                // Runs on every call once settings are loaded. The last argument is the inverse of
                // TS_General.isApplyStyle.
                chart.Set_Properties(CalLay[id], true, isCP, CalLay[id].IsInit, !TS_General.isApplyStyle);
            }

            if (m_diag != null) { m_diag.Text = "Loading layout " + Section; }


            // expand series in layout
            if (CalLay[id].Series.Count < chart.Series.Count)
            {
                for (int ns = CalLay[id].Series.Count; ns < chart.Series.Count; ns++)
                {
                    EFDCSeries s1 = new EFDCSeries();
                    s1.Set_Properties(chart.Series[ns], true, true);
                    CalLay[id].Series.Add(s1);
                }
                // After padding, the whole chart is copied back into the layout so the new series
                // are stored with it.
                CalLay[id].Set_Properties(chart, true, isCP, true, true);
            }

            // refresh chart and legend panel for correct location
            chart.Legend.Invalidate();
            // The form is refreshed only when maximized; the legend alone is invalidated
            // otherwise.
            if (f.WindowState == FormWindowState.Maximized) { f.Refresh(); }

            // reset calTS
            f.CalTS = CalLay;
        }

        /// <summary>
        /// Reloads every time-series layout chart from a layout file, in list order. Each chart
        /// reads the section "Calibration.Group&lt;n&gt;", where n is m_tsgroups at the same index,
        /// e.g. 3 gives "Calibration.Group3". m_tsgroups needs at least as many entries as CalLay.
        /// The form's ColumnNumber and ScrollBar options are read first.
        /// </summary>
        public static void UpdateLayoutTSfromfile(object sender, Model m_model, List<int> m_tsgroups, List<EFDCChart> CalLay, string strFileName, IODiagnostic m_diag)
        {
            frmPlotCalibTS f = sender as frmPlotCalibTS;
            int id = 0;
            string Section;
            Dictionary<string, string> RL = new Dictionary<string, string>();
            using (IniFile iniFile = new IniFile(strFileName))
            {
            if (f != null)
            {
                iniFile.ReadControl(f, "Options", "ColumnNumber,ScrollBar", false, false);
            }
            foreach (EFDCChart chart in CalLay)
            {
                if (Utilities.AskToESC("Reloading layouts")) { break; }
                // Cancelling stops the reload, leaving the remaining charts with their previous
                // flags.
                if (Utilities.isEscape) { return; }

                Section = String.Format("{0}.Group{1}", "Calibration", m_tsgroups[id]);
                RL = iniFile.ReadSection(Section);

                if (RL.Count > 0 && iniFile.ReadInteger(Section, "Plottype", 0) > 0 && RL.Count <= 0) { Section = "Calibration"; RL = iniFile.ReadSection(Section); }

                // read setting from iniFile
                if (RL.Count > 0)
                {
                    m_diag.Text = "Loading from " + Section;
                    // Lets the window process messages so the status text can paint before the
                    // section is read.
                    System.Windows.Forms.Application.DoEvents();
                    chart.isClearData = true;
                    chart.ReadIniFile(iniFile, Section, true, true);
                    m_diag.Text = "";
                    chart.IsSettingLoaded = true;
                }
                else
                {
                    // A chart without a section is marked unloaded, so the next UpdateLayoutTS for
                    // it reads the file itself.
                    chart.IsSettingLoaded = false;
                }
                id++;
            }
            }
        }

        /// <summary>
        /// Reloads vertical-profile layouts from the "CalibrationVP.Group&lt;n&gt;" sections,
        /// pairing charts with m_tsgroups by index. A multi-chart with a section gets at least one
        /// inner chart before reading and is marked loaded and initialized. Unlike the time-series
        /// reload, charts without a section keep their flags unchanged.
        /// </summary>
        public static void UpdateLayoutVPfromfile(object sender, Model m_model, List<int> m_tsgroups, List<MultiChart> CalLay, string strFileName, IODiagnostic m_diag)
        {
            frmPlotCalibVP f = sender as frmPlotCalibVP;
            int id = 0;
            string Section;
            Dictionary<string, string> RL = new Dictionary<string, string>();
            using (IniFile iniFile = new IniFile(strFileName))
            {
            if (f != null)
            {
                iniFile.ReadControl(f, "Options", "ColumnNumber,ScrollBar", false, false);
            }
            foreach (MultiChart chart in CalLay)
            {
                if (Utilities.AskToESC("Reloading layouts")) { break; }
                if (Utilities.isEscape) { return; }

                Section = String.Format("{0}.Group{1}", "CalibrationVP", m_tsgroups[id]);
                RL = iniFile.ReadSection(Section);

                // read setting from iniFile
                if (RL.Count > 0)
                {
                    m_diag.Text = "Loading from " + Section;
                    if (chart.ListCharts == null || chart.ListCharts.Count < 1)
                    {
                        chart.ListCharts = new List<EFDCChart>();
                        EFDCChart c1 = new EFDCChart();
                        chart.ListCharts.Add(c1);
                    }
                    chart.ReadIniFile(iniFile, Section, true, true);
                    chart.IsSettingLoaded = true;
                    chart.IsInit = true;
                }
                id++;
            }
            }
        }

        /// <summary>
        /// Sets every layout chart to the given size, but only when there is more than one chart
        /// and the user answers Yes. With a single chart nothing changes and no prompt is shown.
        /// The stored cWidth and cHeight, Size and ClientSize all receive the same values.
        /// </summary>
        public static void ApplySize(int cWidth, int cHeight, List<EFDCChart> CalLay)
        {
            if (CalLay.Count > 1 && MessageBox.Show("Apply to all?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (EFDCChart c in CalLay)
                {
                    c.cWidth = cWidth;
                    c.cHeight = cHeight;
                    c.Size = new Size(cWidth, cHeight);
                    c.ClientSize = c.Size;
                }
            }
        }

        /// <summary>
        /// Does the same as ApplySize for multi-chart layouts: it asks only when there are at least
        /// two, and on Yes sets the stored size, Size and ClientSize of each.
        /// </summary>
        public static void ApplySizeMT(int cWidth, int cHeight, List<MultiChart> CalLay)
        {
            if (CalLay.Count > 1 && MessageBox.Show("Apply to all?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (MultiChart c in CalLay)
                {
                    c.cWidth = cWidth;
                    c.cHeight = cHeight;
                    c.Size = new Size(cWidth, cHeight);
                    c.ClientSize = c.Size;
                }
            }
        }
    }
}
