using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;
using PelriRio;

namespace EVRALIX.EE
{
    /// <summary>
    /// The main window's state and the helpers that its pieces call and no file of the first commit
    /// declares, written from their callers.
    /// </summary>
    public partial class frmMain
    {
        #region Members
        private ModelManager m_manager;
        private Act_License m_lic;
        private frmLogs log_frm;
        /// <summary>The model control window that was opened or activated last.</summary>
        private frmModelControl m_activeChildForm;
        private IODiagnostic diag;
        private System.DateTime m_time;
        private UnitSystem m_unit;
        /// <summary>The water-surface output times, kept to restore the time control after a layer's own times.</summary>
        private System.DateTime[] m_TimesWS;
        private List<ChartProfile> LProfiles;
        private List<ChartProfile> VSProfiles;
        /// <summary>Height of the menu, toolbars and status strip: the log window sits above it.</summary>
        private int pdY;
        /// <summary>Set while the code itself changes the active model, so the selection handlers do not run again.</summary>
        private bool isLoading;
        private string m_machineInfo;
        private bool[] m_aviLayerVisibility2D;
        private bool[] m_aviLayerVisibility3D;

        /// <summary>The program's own culture (invariant numbers, the project's date patterns), which the options dialog may change.</summary>
        public CultureInfo CultureInfo { get; set; }
        #endregion

        /// <summary>
        /// Opens the model that a command-line argument names: its folder, or a file in it. A folder
        /// without the master input file is not a model (as the open dialog says), and a model that
        /// is already open only has its output rescanned.
        /// </summary>
        public void LoadFile(string path)
        {
            string folder = Directory.Exists(path) ? path : Path.GetDirectoryName(Path.GetFullPath(path));
            if (!File.Exists(Path.Combine(folder, Constants.FILE_CSC)))
            {
                MessageBox.Show("Folder does not contain the model input file '" + Constants.FILE_CSC + "'", "Open File", MessageBoxButtons.OK);
                return;
            }
            Model model = m_manager.FindModel(folder);
            if (model != null)
                RescanOutput(model);
            else
                LoadModel(new Model(), folder, false);
        }

        /// <summary>
        /// Closes the child windows (the model control windows, views and plots); the log window
        /// only hides, so its messages are kept.
        /// </summary>
        private void CloseMDIForms()
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm != log_frm)
                    frm.Close();
            }
        }

        /// <summary>A line describing this machine: its name, system and processors.</summary>
        private string GetMachineInfo()
        {
            return string.Format("{0}; {1}; {2} processors; {3}-bit", Environment.MachineName, Environment.OSVersion,
                Environment.ProcessorCount, Environment.Is64BitProcess ? 64 : 32);
        }

        /// <summary>
        /// The main window holds no compass of its own: the plan and 3D views draw their north arrow
        /// themselves (NorthArrow), so there is nothing to set up here.
        /// </summary>
        private void InitializeCompassPanel()
        {
        }

        /// <summary>The model folder box takes the width left beside the fixed toolbar items.</summary>
        private void TxtActiveGEOMFile_Resize(object sender, EventArgs e)
        {
            // The fixed items are measured on the row (their width follows the font), and the row is laid
            // out again: at its old width the box may have gone to the row's overflow.
            int width = Math.Max(100, toolStrip1.DisplayRectangle.Right - lblActiveGEOMFile.Bounds.Right - txtActiveGEOMFile.Margin.Horizontal);
            txtActiveGEOMFile.TextBox.MinimumSize = txtActiveGEOMFile.TextBox.MaximumSize = new Size(width, 0);
            txtActiveGEOMFile.Size = new Size(width, txtActiveGEOMFile.Height);
            toolStrip1.PerformLayout();
        }

        /// <summary>The model's control window becomes the active one; with show it is also brought forward.</summary>
        private void UpdateForc(Model model, bool show)
        {
            frmModelControl frm = model.Form as frmModelControl;
            if (frm == null)
                return;
            m_activeChildForm = frm;
            if (show)
                frm.Activate();
        }

        /// <summary>
        /// The profile lines are kept for all models in LProfiles and VSProfiles, and each plot takes
        /// those of its own model (GetProfiles) when it opens; no point is set beforehand.
        /// </summary>
        private void SetChartProfilePoints(Model model)
        {
        }

        /// <summary>See SetChartProfilePoints: the reference points of the profile plots are taken when a plot opens.</summary>
        private void SetReferencePoints()
        {
        }

        /// <summary>After a model is loaded: the model commands follow the open models, the plan view buttons show or hide.</summary>
        private void ToggleButtons(bool visible)
        {
            EnableFunctions();
            ToggleToolbarChecks(visible);
        }

        /// <summary>The model's parameter list is built again (after it moved to another folder).</summary>
        private void RefreshModelParameters(Model model)
        {
            model.Parameters.AddParameters();
        }

        /// <summary>The main window has no KML buttons (the views keep their own KML layers): nothing to unselect.</summary>
        private void UnselectKmlButtons(Model model)
        {
        }

        #region Toolbar groups
        /// <summary>The chart's move and zoom buttons.</summary>
        private void SetView2DButtons(bool visible)
        {
            foreach (ToolStripItem item in new ToolStripItem[] { tbChart12, tbChart13, tbChart14, tbChart15, tbChart16, tbChart17, tbChart18, tbChartZoom, tbChartPan })
                item.Visible = visible;
        }

        /// <summary>The chart's contour drop-down (linear time-series charts).</summary>
        private void SetView3DFeature(bool visible)
        {
            ddContours.Visible = visible;
        }

        /// <summary>The chart's animation buttons.</summary>
        private void SetAnimationButtons(bool visible)
        {
            tbChart21.Visible = visible;
            tbChartAnimate.Visible = visible;
        }

        /// <summary>The calibration chart's station navigation.</summary>
        private void SetCalibrationButtons(bool visible)
        {
            foreach (ToolStripItem item in new ToolStripItem[] { tbChartPreviousSeries, tbChartNextSeries, lblChartStation, txtChartStation, toolStripSeparatorChartStation })
                item.Visible = visible;
        }

        /// <summary>The calibration line chart's page navigation.</summary>
        private void SetCalibLineButtons(bool visible)
        {
            btnPreviousInterval.Visible = visible;
            btnNextInterval.Visible = visible;
            txtCurInterval.Visible = visible;
        }

        /// <summary>The 3D view's clip, blanking and flight tools.</summary>
        private void SetPlotFeature(bool visible)
        {
            tb3DClip.Visible = visible;
            tb3DBlanking.Visible = visible;
            tb3DFlight.Visible = visible;
        }

        /// <summary>The plan view commands, which act on the active plan view.</summary>
        private void SetOutput2dFeatures(bool enabled)
        {
            mnuPlan.Enabled = enabled;
        }

        /// <summary>The profile chart's previous and next chart buttons and page box.</summary>
        private void SetViewPrevNextButtons(bool visible)
        {
            tbCalibVPPreviousChart.Visible = visible;
            tbCalibVPNextChart.Visible = visible;
            txtCalibVPPage.Visible = visible;
        }
        #endregion

        /// <summary>A horizontal-grid chart's properties are those of its profile.</summary>
        private void ActivateHorizontalGridProperties(frmPlotEEChart chart, EventArgs e)
        {
            ShowPropeties(chart, e);
        }

        /// <summary>The model's animation (AVI) from the open views, made on the window's own thread.</summary>
        private void exportToAVI(Model model)
        {
            Invoke(new Action(() =>
            {
                ActiveModel = model;
                tsmCreateAnimation_Click(this, EventArgs.Empty);
            }));
        }

        /// <summary>The tracer animation: an animation of the open views, made on the window's own thread.</summary>
        private void CreateTracerAnimation()
        {
            Invoke(new Action(() => tsmCreateAnimation_Click(this, EventArgs.Empty)));
        }

        /// <summary>The background work's end: the status line says so.</summary>
        private void WComplete(object sender, DoWorkEventArgs e)
        {
            BeginInvoke(new Action(() => statusLabel.Text = "Completed"));
        }

        /// <summary>Every report interval: the usage records go to the server.</summary>
        private void reportTimer_Tick(object sender, EventArgs e)
        {
            TrackLogs.SyncData2Server();
        }

        #region Settings file (File > Save/Load Settings)
        private const string SettingsSection = "MainWindow";

        /// <summary>
        /// Writes the main window's layout (bounds, state, log window), its options (unit system)
        /// and the open models, the active one last named.
        /// </summary>
        public void WriteIniFile(StreamWriter fo)
        {
            fo.WriteLine("[{0}]", SettingsSection);
            fo.WriteLine("Window={0},{1},{2},{3},{4}", Visible, Left, Top, Width, Height);
            fo.WriteLine("WindowState={0}", (int)WindowState);
            fo.WriteLine("LogWindow={0},{1},{2},{3},{4}", log_frm.Visible, log_frm.Left, log_frm.Top, log_frm.Width, log_frm.Height);
            fo.WriteLine("UnitSystem={0}", (int)m_unit);
            fo.WriteLine("Models={0}", m_manager.Models.Count);
            for (int i = 0; i < m_manager.Models.Count; i++)
                fo.WriteLine("Model{0}={1}", i + 1, ((Model)m_manager.Models[i]).WorkPath);
            fo.WriteLine("ActiveModel={0}", ActiveModel == null ? "" : ActiveModel.WorkPath);
        }

        /// <summary>
        /// Reads what WriteIniFile wrote: the layout, the options when loadOptions is set, and the
        /// models that are not open yet. The plot windows keep their axis and range settings in their
        /// own settings files, so loadPlotSettings has nothing to read here.
        /// </summary>
        public void ReadIniFile(IniFile fi, bool loadPlotSettings, bool loadOptions)
        {
            WindowState = FormWindowState.Normal;
            fi.ReadControl(this, SettingsSection, "Window", true, false);
            WindowState = (FormWindowState)fi.ReadInteger(SettingsSection, "WindowState", (int)FormWindowState.Normal);
            fi.ReadControl(log_frm, SettingsSection, "LogWindow", true, true);
            log_frm.Position = log_frm.Location;
            if (loadOptions)
                UnitSystem = (UnitSystem)fi.ReadInteger(SettingsSection, "UnitSystem", (int)m_unit);

            int count = fi.ReadInteger(SettingsSection, "Models", 0);
            for (int i = 1; i <= count; i++)
            {
                string folder = fi.ReadString(SettingsSection, "Model" + i, "");
                if (folder.Length > 0 && m_manager.FindModel(folder) == null && File.Exists(Path.Combine(folder, Constants.FILE_CSC)))
                    LoadModel(new Model(), folder, false);
            }
            Model active = m_manager.FindModel(fi.ReadString(SettingsSection, "ActiveModel", ""));
            if (active != null)
                ActiveModel = active;
        }
        #endregion
    }
}
