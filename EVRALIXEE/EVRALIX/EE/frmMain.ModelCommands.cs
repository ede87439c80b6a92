/*
 * Wires the main form's menu and toolbar commands for models: opening the View menu reshapes the
 * chart, plan, 3D and calibration toolbars to match the active MDI child, and other handlers
 * create a model from the grid generator, open, run, delete, export and reload models. Shared
 * state runs through the model manager, the ActiveModel property and the active-models combo box,
 * which is rebound whenever the manager's list changes. An isLoading flag is raised around each
 * ActiveModel assignment so that a nested pass does not assign the model again. Input writing is
 * centralised in CheckoutInputModel, which both plain saves and save-as exports call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using static EVRALIX.EFDC.Constants;
using Newtonsoft.Json;

namespace EVRALIX.EE
{
    public partial class frmMain : Form
    {
        #region Members
        /// <summary>
        /// Every toolbar and button group is hidden first, then only the set for the active child's
        /// type is shown, so nothing from a previously active child stays visible. Only one branch
        /// of the type chain runs.
        /// </summary>
        private void ToolStripMenuItem_View_DropDownOpening(object sender, EventArgs e)
        {
            this.toolStripPlan.Visible = false;
            this.toolStripPlan.AutoSize = true;
            this.toolStrip3D.Visible = false;
            this.toolStripChart.Visible = false;
            this.toolStripCalibVP.Visible = false;
            this.YZe45Xu3IRY.Visible = false;
            this.zGB4ED5BbLY.Visible = false;
            this.Dr74EARsdjx.Visible = false;
            SetCalibrationButtons(false);
            SetView3DFeature(false);
            SetAnimationButtons(false);
            SetView2DButtons(false);
            SetCalibLineButtons(false);

            // Evaluated before the type branches, so the plot feature is on exactly when a 3D view
            // is active, whichever branch follows.
            SetPlotFeature(this.ActiveMdiChild is frmView3D);
            if (this.ActiveMdiChild is frmModelControl)
            {
                // When isLoading is already raised, an ActiveModel assignment is under way and
                // this one is skipped. The flag is lowered right after so later openings can sync
                // again.
                if (!this.isLoading)
                {
                    this.isLoading = true;
                    this.ActiveModel = (this.ActiveMdiChild as frmModelControl).Model;
                    this.isLoading = false;
                }
            }
            else if (ActiveMdiChild is frmView2D)
            {
                if (!this.isLoading)
                {
                    this.isLoading = true;
                    this.ActiveModel = (this.ActiveMdiChild as frmView2D).Model;
                    this.isLoading = false;
                }
                // Plan toolbar visibility decides the 2D output features at the end of the method.
                // It was reset to hidden above, so it is visible only through this branch.
                this.toolStripPlan.Visible = true;
            }
            else if (this.ActiveMdiChild is frmView3D)
            {
                if (!this.isLoading)
                {
                    this.isLoading = true;
                    this.ActiveModel = (this.ActiveMdiChild as frmView3D).Model;
                    this.isLoading = false;
                }
                this.toolStrip3D.Visible = true;
            }
            else if (ActiveMdiChild is EVRALIX.frmPlotCalibTS)
            {
                // Zoom, pan and contour toggles are cleared so the chart opens with none of those
                // modes active.
                this.tbChartZoom.Checked = false;
                this.tbChartPan.Checked = false;
                this.mnuShowContours.Checked = false;
                this.toolStripChart.Visible = true;
                // Station stepping appears only with two or more groups. A null Groups skips it.
                if ((ActiveMdiChild as EVRALIX.frmPlotCalibTS).Groups != null &&
                    (ActiveMdiChild as EVRALIX.frmPlotCalibTS).Groups.Count > 1)
                {
                    this.tbChartPreviousSeries.Visible = true;
                    this.tbChartNextSeries.Visible = true;
                    this.lblChartStation.Visible = true;
                    this.txtChartStation.Visible = true;
                }
                // Interval navigation needs more than one series. The separator before the station
                // controls also needs two or more groups.
                if ((ActiveMdiChild as EVRALIX.frmPlotCalibTS).nSeries > 1)
                {
                    this.btnPreviousInterval.Visible = true;
                    this.btnNextInterval.Visible = true;
                    this.txtCurInterval.Visible = true;
                    if ((ActiveMdiChild as EVRALIX.frmPlotCalibTS).Groups.Count > 1)
                        this.toolStripSeparatorChartStation.Visible = true;
                }

                this.tbChartGrid.Visible = false;
                // The chart toolbar was just made visible, so this passes true.
                SetView2DButtons(this.toolStripChart.Visible);
            }
            else if (ActiveMdiChild is EVRALIX.frmPlotTS)
            {
                this.tbChartZoom.Checked = false;
                this.tbChartPan.Checked = false;
                this.mnuShowContours.Checked = false;
                this.lblChartStation.Visible = true;
                this.tbChartGrid.Visible = false;
                this.tbChartAnimate.Visible = true;
                this.toolStripChart.Visible = true;
                this.tbChartAxisFonts.Visible = true;
                this.tbChartAxisFontUp.Visible = true;
                this.tbChartAxisFontDown.Visible = true;
                // Chart type selects the extra controls. A longitudinal profile gets animation
                // buttons. A vertical 2D view gets the grid button and 3D features but loses the
                // axis-font buttons. A calibration plot gets calibration-line buttons. Any other
                // type hides Animate and uses the 2D buttons.
                if ((ActiveMdiChild as EVRALIX.frmPlotTS).Type == EVRALIX.ChartType.LongitudinalProfile)
                {
                    this.SetAnimationButtons(this.toolStripChart.Visible);
                }
                else if ((ActiveMdiChild as EVRALIX.frmPlotTS).Type == EVRALIX.ChartType.View2DV)
                {
                    this.tbChartGrid.Visible = true;
                    this.tbChartAxisFonts.Visible = false;
                    this.tbChartAxisFontUp.Visible = false;
                    this.tbChartAxisFontDown.Visible = false;
                    this.SetView3DFeature(this.toolStripChart.Visible);
                }
                else if ((ActiveMdiChild as EVRALIX.frmPlotTS).Type == EVRALIX.ChartType.CalibrationPlot)
                {
                    this.SetCalibLineButtons(this.toolStripChart.Visible);
                }
                else
                {
                    this.tbChartAnimate.Visible = false;
                    this.SetView2DButtons(this.toolStripChart.Visible);
                }
            }
            else if(ActiveMdiChild is EVRALIX.frmPlotCalibVP)
            {
                // The calibration vertical-profile toolbar has its own layout rules, handled in
                // SetupCalibPlot.
                this.SetupCalibPlot();
            }
            else if (ActiveMdiChild is EVRALIX.frmPlotEEChart)
            {
                this.tbChartZoom.Checked = false;
                this.tbChartPan.Checked = false;
                this.mnuShowContours.Checked = false;
                this.lblChartStation.Visible = true;
                this.tbChartGrid.Visible = false;
                this.tbChartAnimate.Visible = true;
                this.toolStripChart.Visible = true;
                // The later assignment wins, so the Animate button ends hidden for this chart
                // type.
                this.tbChartAnimate.Visible = false;
                this.tbChartSettings.ToolTipText = Properties.Resources.PlotToolBoxToolTip;
                SetView2DButtons(this.toolStripChart.Visible);
            }

            // EE charts sync ActiveModel outside the type chain but under the same isLoading
            // guard. Focus is then handed to the chart.
            if (this.ActiveMdiChild is EVRALIX.frmPlotEEChart && !this.isLoading)
            {
                this.isLoading = true;
                this.ActiveModel = (this.ActiveMdiChild as EVRALIX.frmPlotEEChart).Model;
                this.isLoading = false;
            }
            if (this.ActiveMdiChild is EVRALIX.frmPlotEEChart)
            {
                (this.ActiveMdiChild as EVRALIX.frmPlotEEChart).SetFocus();
            }
            SetOutput2dFeatures(toolStripPlan.Visible);
            // The navigation label follows the calibration toolbar, which only SetupCalibPlot
            // makes visible.
            lblCalibVPNavigate.Visible = toolStripCalibVP.Visible;
        }

        /// <summary>
        /// Station and chart-page navigation start hidden and are then opened step by step: station
        /// controls for multiple groups, page controls when ShowSeries is set, and cruise-specific
        /// changes when ShowCruise is set. The final check can hide the page controls again, so it
        /// overrides ShowSeries.
        /// </summary>
        private void SetupCalibPlot()
        {
            this.toolStripCalibVP.Visible = true;
            this.bU74RrqUsib.Visible = true;
            this.tbCalibVPPreviousStation.Visible = false;
            this.tbCalibVPNextStation.Visible = false;
            this.tbCalibVPPreviousChart.Visible = false;
            this.tbCalibVPNextChart.Visible = false;
            this.txtCalibVPStation.Visible = false;
            this.lblCalibVPStation.Visible = false;

            EVRALIX.frmPlotCalibVP plot = (EVRALIX.frmPlotCalibVP)this.ActiveMdiChild;
            // Default label text, replaced with the profile-navigation text when ShowCruise is
            // set.
            this.lblCalibVPNavigate.Text = Properties.Resources.PlotToolBoxToolTip;
            // Two or more groups are needed for there to be another station to step to.
            if (plot.Groups.Count > 1)
            {
                this.RAe4R2PgiS8.Visible = true;
                this.tbCalibVPPreviousStation.Visible = true;
                this.tbCalibVPNextStation.Visible = true;
                this.txtCalibVPStation.Visible = true;
                this.lblCalibVPStation.Visible = true;
            }
            if (plot.ShowSeries)
            {
                this.bU74RrqUsib.Visible = true;
                this.RAe4R2PgiS8.Visible = true;
                this.tbCalibVPPreviousChart.Visible = true;
                this.tbCalibVPNextChart.Visible = true;
                this.txtCalibVPPage.Visible = true;
            }
            // The cruise step that follows hides the series buttons regardless of what this call
            // left them as.
            this.SetViewPrevNextButtons(this.toolStripCalibVP.Visible);
            if (plot.ShowCruise)
            {
                this.lblCalibVPNavigate.Text = Properties.Resources.NavigateProfiles;
                this.tbCalibVPPreviousSeries.Visible = false;
                this.tbCalibVPNextSeries.Visible = false;
                this.lblCalibVPProfile.Visible = true;
                this.tbCalibVPLayout.Visible = false;
                this.tbCalibVPGrid.Visible = false;
            }
            // Page controls are pointless when one page holds every chart. For example, 2 rows × 3
            // cols = 6 cells with 5 charts gives 6 ≥ 5, so they are hidden. With 7 charts, 6 ≥ 7
            // fails and they stay as set above.
            if ((plot.MTChart.ListCharts != null &&
                plot.MTChart.nRows * plot.MTChart.nCols >= plot.MTChart.ListCharts.Count))
            {
                this.tbCalibVPPreviousChart.Visible = false;
                this.tbCalibVPNextChart.Visible = false;
                this.txtCalibVPPage.Visible = false;
            }
        }

        /// <summary>
        /// Runs the grid generator dialog modally. Only OK with a non-null grid produces a model,
        /// which is then registered with the manager, bound into the combo box and made active.
        /// </summary>
        private void ToolStripMenuItem_Tool_New_Click(object sender, EventArgs e)
        {
            // Version text handed to the dialog: the product sub-version followed by the release
            // date formatted as MM/dd/yyyy.
            string ver = Act_Program.ProdSubVersion + " " + Act_Program.ReleaseDate.ToString("MM/dd/yyyy");
            frm_GridGen frm = new frm_GridGen(ver);
            frm.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            frm.ShowIcon = true;
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.log_frm.ShowForm();
                EVRALIX.EFDC.Grid grid = frm.EFDC_Grid;
                if (grid != null)
                {
                    EVRALIX.EFDC.Model model = new EVRALIX.EFDC.Model();
                    model.Grid = grid;
                    // Back-reference so the grid can reach its owning model.
                    model.Grid.Model = model;
                    // A grid counts as ready only when LC is positive. An LC of zero leaves it not
                    // ready.
                    model.Grid.IsReady = model.Grid.LC > 0;
                    model.WindModule.InitWindSheltering();
                    model.UTMZ = frm.UtmZone;
                    // A zero UTM zone skips the lat/lon update.
                    if (model.UTMZ != 0)
                        model.UpdateModelLatLon();
                    // The run ID is numbered from the current model count before adding. With two
                    // models loaded, the new one becomes "EE_3".
                    model.RunID = string.Format("EE_{0}", (m_manager.Models.Count + 1));
                    this.m_manager.Add(model);
                    this.EnableFunctions();

                    model.Parameters.AddParameters();

                    // Clearing DataSource first forces a rebind. Assigning the same list instance
                    // again would not refresh the items.
                    this.cboActiveModels.ComboBox.DataSource = null;
                    this.cboActiveModels.ComboBox.DataSource = this.m_manager.Models;

                    this.SetActiveModel(model);
                    this.ShowActiveModel(true);

                    // The null-conditional skips this when no child form is tracked. A minimized
                    // child is restored so the new model is visible.
                    if (this.m_activeChildForm?.WindowState == FormWindowState.Minimized)
                    {
                        this.m_activeChildForm.WindowState = FormWindowState.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// The explorer starts at the last entry in the recent-models list, or at an empty path
        /// when that list is empty.
        /// </summary>
        private void ToolStripButton_OpenModel_Click(object sender, EventArgs e)
        {
            string path = (EE_Settings.RecentModels.Models.Count == 0 ? "" : EE_Settings.RecentModels.Models[EE_Settings.RecentModels.Models.Count - 1]);
            // The diagnostic object is built once and reused by later dialogs.
            if (this.diag == null)
            {
                this.diag = new IODiagnostic(this.statusStrip, this.statusLabel, this.statusBar.ProgressBar, "");
            }
            frmExplorer2 frm = new frmExplorer2(path, this.diag);
            frm.Tag = "Open";
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string newPath = frm.GetPath();
                EVRALIX.EFDC.Model m = this.m_manager.FindModel(newPath);
                // A folder that is already loaded is rescanned for output rather than loaded as a
                // second model.
                if (m != null)
                {
                    this.RescanOutput(m);
                }
                else
                {
                    LoadModel(new EVRALIX.EFDC.Model(), newPath, false);
                    this.ui_UpdateActiveModelFolder(newPath);
                }
                // The chosen folder is recorded whether the model was rescanned or newly loaded.
                FolderSettings.ModelFolder = newPath;
                TrackLogs.InsertCode(2001, "");
            }
         }

        /// <summary>
        /// The run dialog is modal. The refresh timer stays stopped while it is open and restarts
        /// from the OnExited event, which also triggers the output-refresh handler.
        /// </summary>
        private void OnAfterRun(object sender, EventArgs e)
        {
            if (this.m_manager != null && this.ActiveModel != null)
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                frmRun frm = new frmRun((EVRALIX.EFDC.Model)this.m_manager.ActiveModel, UpdatePlots, m_lic);
                frm.parent = this;
                frm.OnExited += new EventHandler(lsmiRefreshModelOutput_Click);
                Utilities.SetControlCenter(this, frm);
                timer_Timer.Stop();
                frm.OnExited += delegate { timer_Timer.Start(); };
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Does nothing without an active model. After a Yes confirmation, the model is removed and
        /// the time control, combo box and enabled functions are refreshed.
        /// </summary>
        private void ToolStripButton_DeleteModel_Click(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model m = this.m_manager.ActiveModel as EVRALIX.EFDC.Model;
            if (m == null)
            {
                return;
            }
            if (MessageBox.Show("Are you sure you want to delete this model?", Properties.Resources.EE_Explorer, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
            {
                Console.WriteLine("Delete model: " + m.WorkPath);
                this.UnselectKmlButtons(m);
                this.m_manager.Remove(m);
                // The time control receives the manager's time array after removal, starting at
                // index 0.
                this.timeControl1.SetTimeArray(this.m_manager, this.m_manager.TimeArray, 0);
                this.cboActiveModels.ComboBox.DataSource = null;
                // With no models left, DataSource stays null and the combo box ends up empty.
                if(this.m_manager.Models.Count > 0)
                    this.cboActiveModels.ComboBox.DataSource = this.m_manager.Models;
                this.ShowActiveModel(true);
                this.EnableFunctions();
            }
        }

        private void ToolStripButton_ViewModelDetail_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(4001, "");
            OpenModelControl((Model)this.m_manager.ActiveModel);
        }

        /// <summary>
        /// An existing control window for the same model is restored from minimized, activated,
        /// made visible and tracked as the active child, and the method returns. A new window is
        /// opened only when none matches and the model is not null.
        /// </summary>
        void OpenModelControl(Model a)
        {
            foreach (Form frm in this.MdiChildren)
            {
                if (frm is frmModelControl && a == (frm as frmModelControl).Model)
                {
                    if (frm.WindowState == FormWindowState.Minimized)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.Activate();
                    if (!frm.Visible)
                    {
                        frm.Visible = true;
                    }
                    this.m_activeChildForm = (frm as frmModelControl);
                    return;
                }
            }
            if (a != null)
                GoToNewModel(a);
        }

        /// <summary>
        /// Writes the active model's inputs to an existing folder: the configuration file under the
        /// model's ConfigurationFileName, the log, SWAN wind settings when waves are on, then the
        /// ASCII files. A null or missing folder returns before anything is written.
        /// </summary>
        void CheckoutInputModel(string folder, bool isSaveAs = false, InputFormat format = default(InputFormat))
        {
            if (folder == null)
            {
                return;
            }
            var model = (this.m_manager.ActiveModel as Model);

            EVRALIX.EFDC.IODiagnostic m_diag = new IODiagnostic(this.statusStrip, this.statusLabel, this.statusBar.ProgressBar, "");
            Cursor.Current = Cursors.WaitCursor;
            if (!Directory.Exists(folder))
                return;
            EE_Config cfg = new EE_Config(model);
            
            Console.WriteLine("write EE input: " + folder);
            cfg.WriteToFile(Path.Combine(folder, model.ConfigurationFileName), format);
            cfg.WriteEFDC_Log(folder);

            string wind_swan = Path.Combine(folder, "WINDSWAN.INP");
            if (model.IsWaveOn)
            {
                // A failure writing WINDSWAN.INP is reported through the shared file-error dialog,
                // and the ASCII save still runs.
                try
                {
                    using (StreamWriter wr = new StreamWriter(wind_swan))
                    {
                        model.WaveModule.SwanModel.WriteSettingSWAN(wr);
                    }
                }
                catch (Exception e)
                {
                    CommonLib.ShowReadWriteFileError(wind_swan, e);
                }
            }
            model.SaveASCII(folder, m_diag, null, null, format);

            // For save-as, the model and the global folder settings are re-pointed to the new
            // folder. A "work" subfolder is created if absent, output is rescanned, and the
            // manager's times and the combo box are refreshed.
            if (isSaveAs)
            {
                // Captured before the combo box is rebound, since clearing DataSource loses the
                // selection.
                int curIndex = this.cboActiveModels.SelectedIndex;
                this.UnselectKmlButtons((Model)this.m_manager.ActiveModel);
                model.RunID = System.IO.Path.GetFileName(folder);
                model.WorkPath = folder;
                EVRALIX.FolderSettings.ModelFolder = folder;
                EVRALIX.FolderSettings.WorkingFolder = System.IO.Path.Combine(folder, "work");
                if (!System.IO.Directory.Exists(EVRALIX.FolderSettings.WorkingFolder))
                {
                    System.IO.Directory.CreateDirectory(EVRALIX.FolderSettings.WorkingFolder);
                }

                ui_UpdateActiveModelFolder(folder);
                
                RescanOutput(model);
                // Result times from the old folder are dropped before the manager's times are
                // updated and passed to the time control at index 0.
                model.Results.Times = null;
                m_manager.UpdateAllTimes();
                this.timeControl1.SetTimeArray(this.m_manager, this.m_manager.TimeArray, 0);
                RefreshModelParameters(model);
                this.cboActiveModels.ComboBox.DataSource = null;
                this.cboActiveModels.ComboBox.DataSource = this.m_manager.Models;
                // If the saved index no longer fits the rebound list, the exception is swallowed
                // and the combo keeps whatever selection rebinding produced.
                try
                {
                    this.cboActiveModels.SelectedIndex = curIndex;
                }
                catch
                {

                }
                OpenModelControl((Model)this.m_manager.ActiveModel);
            }
            TrackLogs.InsertCode(3001, "");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A model with a work folder is written in place. One without a folder is routed to the
        /// export dialog so a location can be chosen.
        /// </summary>
        private void GetActiveModelInput_Click(object sender, EventArgs e)
        {
            if (this.ActiveModel == null)
                return;
            if (!string.IsNullOrEmpty(this.ActiveModel.WorkPath))
            {
                CheckoutInputModel(this.ActiveModel.WorkPath);
                TrackLogs.InsertCode(3001, "");
            }
            else ExportModelAs_Click(sender, e);
        }

        /// <summary>
        /// A target that matches the model's current folder, or a model with no folder yet, gets a
        /// plain write followed by path updates. Any other folder is written as a save-as, after an
        /// overwrite prompt if the folder already holds a model, and is added to the recent models.
        /// </summary>
        private void ExportModelAs_Click(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model m = ActiveModel;
            if (m == null)
            {
                return;
            }
            TrackLogs.InsertCode(3002, "");
            frmExplorer2 frm = new frmExplorer2(m.WorkPath, this.diag, false, m);
            frm.Tag = "Save";
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                DialogResult result = System.Windows.Forms.DialogResult.OK;
                string path = frm.GetPath();
                // Compared case-insensitively through ToLower, so "C:\Models\Bay" and
                // "c:\models\bay" count as the same folder.
                if ((m.WorkPath != null && m.WorkPath.ToLower() == path.ToLower()) || m.WorkPath == null)
                {
                    CheckoutInputModel(path, false, frm.SaveModelFormat);
                    m.WorkPath = path;
                    // Analysis output is placed in an "Analysis" subfolder of the chosen path.
                    m.AnalysisPath = System.IO.Path.Combine(path, "Analysis");
                    m.originalFolder = path;  

                    // The file inventory is created on first use and re-pointed to the new folder
                    // on every save.
                    if (m.fileList == null)
                        m.fileList = new FileInventory(path);
                    m.fileList.WorkPath = path;
                    this.ui_UpdateActiveModelFolder(path);
                    this.log_frm.BringToFront();
                    return;
                }
                else if (System.IO.File.Exists(System.IO.Path.Combine(path, "RUN_EE.BAT")))
                {
                    result = MessageBox.Show("The selected folder: "+ path + "; already has another EE Dynamic model. Do you want to overwrite it?", 
                        Properties.Resources.EE_Explorer, MessageBoxButtons.OKCancel);
                }
                // Cancel on the overwrite prompt leaves the folder and the model's paths
                // untouched.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    CheckoutInputModel(path, true, frm.SaveModelFormat);
                    m.WorkPath = path;
                    m.AnalysisPath = System.IO.Path.Combine(path, "Analysis");
                    m.originalFolder = path;
                    if (m.fileList == null)
                        m.fileList = new FileInventory(path);
                    m.fileList.WorkPath = path;
                    UpdateRecentModels(path);
                    this.ui_UpdateActiveModelFolder(path);
                    this.log_frm.BringToFront();
                }
            }
        }

        /// <summary>
        /// Shows the model folder in the toolbar text box, with the same path repeated in the
        /// tooltip.
        /// </summary>
        void ui_UpdateActiveModelFolder(string path) {
            this.txtActiveGEOMFile.Text = path;
            this.txtActiveGEOMFile.ToolTipText = "Model Folder: " + path + "; click mouse to expland the textbox";
        }

        private void AddKmlTracerStationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cell map tool opens modeless, and its refresh event redraws plots through
            // UpdatePlots.
            if (m_manager != null && ActiveModel != null)
            {
                frmCellMap frmCellMapTool = new frmCellMap(this, m_manager);
                frmCellMapTool.OnRefreshData += new EventHandler(UpdatePlots);
                frmCellMapTool.Show();
                TrackLogs.InsertCode(4002, "");
            }

        }

        private void LoadParameterFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileLoadParameters("Load Parameter Files", true);
            TrackLogs.InsertCode(4007, "");
        }

        private void SaveParameterFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileLoadParameters("Save Parameter Files", false);
            TrackLogs.InsertCode(4008, "");
        }

        /// <summary>
        /// One modal dialog serves both loading and saving, with the flag selecting the mode. The
        /// isLoading parameter hides the form's field of the same name, so the ActiveModel guard
        /// flag is not touched here.
        /// </summary>
        private void FileLoadParameters(string title, bool isLoading)
        {
            frmSaveLoadSettings f = new frmSaveLoadSettings(this, title, isLoading);
            Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);

        }
        #endregion
    }
}
