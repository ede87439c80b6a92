using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelriRio;
using EVRALIX.EE;
using System.Net.Http;
using System.Globalization;
using System.Linq;

namespace EVRALIX.EE
{
    #region Classes

    /// <summary>
    /// The main form of the application.
    /// </summary>
    /// <remarks>
    /// </remarks>
    public partial class frmMain : Form
    {
        #region Public Methods

        /// <summary>
        /// Gets or sets the status strip.
        /// </summary>
        /// <value>The status strip.</value>
        public StatusStrip StatusStrip
        {
            get { return statusStrip; }
            set { statusStrip = value; }
        }
        /// <summary>
        /// Gets or sets the status label.
        /// </summary>
        /// <value>The status label.</value>
        public ToolStripStatusLabel StatusLabel
        {
            get { return statusLabel; }
            set { statusLabel = value; }
        }
        /// <summary>
        /// Gets or sets the status bar.
        /// </summary>
        /// <value>The status bar.</value>
        public ToolStripProgressBar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; }
        }
        /// <summary>
        /// Gets or sets the manager.
        /// </summary>
        /// <value>The manager.</value>
        public ModelManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }
        /// <summary>
        /// Gets or sets the active model.
        /// </summary>
        /// <value>The active model.</value>
        public EFDC.Model ActiveModel
        {
            // Casts the manager's active model to EFDC.Model; the cast throws if the manager holds
            // a model of another type, and yields null when no model is active.
            get { return (EFDC.Model) m_manager.ActiveModel; }
            set
            {
                // Setting the model that is already active does nothing, so the time control and
                // the shown model details are not rebuilt for nothing.
                if (m_manager.ActiveModel != value)
                {
                    // The time array is rebuilt first; ShowActiveModel is then called with false
                    // so that it does not set the same model a second time.
                    SetActiveModel(value);
                    ShowActiveModel(false);
                }
            }
        }
        /// <summary>
        /// Gets or sets the unit system.
        /// </summary>
        /// <value>The unit system.</value>
        public UnitSystem UnitSystem
        {
            get { return m_unit; }
            // Goes through ChangeUnitSystem so that the manager and every open view are converted
            // too, not just the stored value.
            set { ChangeUnitSystem(value); }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="frmMain"/> class.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public frmMain()
        {
            log_frm = new frmLogs();
            // MinValue stands for "no time shown yet", so the first real scroll never matches it
            // and always pushes a time to the views.
            m_time = System.DateTime.MinValue;
            m_manager = new ModelManager();
            // The active-model list is bound to the manager's list, which tells no binding of its
            // changes: its binding is refreshed whenever the manager's models change.
            m_manager.OnChanged += (s, e) => ((CurrencyManager)cboActiveModels.ComboBox.BindingContext[m_manager.Models]).Refresh();

            // The licence object must exist before the splash screen and SetTitleText, since both
            // read it in frmMain_Load.
            m_lic = new Act_License(Act_Program.PMCBypass
            , Act_Program.VersionDate, Act_Program.ReleaseDate
            , Act_Program.ProdName, Act_Program.ProdVersion, Act_Program.ProdSubVersion
            , Act_Program.BetaText);

            LProfiles = new List<ChartProfile>();
            VSProfiles = new List<ChartProfile>();

            InitializeComponent();
            diag = new IODiagnostic(statusStrip, statusLabel, statusBar.ProgressBar, "");

            //
            // read setting
            //
            CommonLib.GetSetting(CommonLib.AppName, this);
            // The app's own culture: an en-US base with invariant number formatting, so decimals
            // always use a dot whatever the Windows locale, and the project's own date and time
            // patterns.
            CultureInfo = new CultureInfo("en-US");
            CultureInfo.NumberFormat = NumberFormatInfo.InvariantInfo;
            CultureInfo.DateTimeFormat.LongDatePattern = StringConstants.FormatDateTime;
            CultureInfo.DateTimeFormat.ShortDatePattern = StringConstants.FormatDate;
            CultureInfo.DateTimeFormat.LongTimePattern = StringConstants.FormatTime;

            AutoScaleMode = AutoScaleMode.Dpi;

            //
            // Set Toolbar Images
            //
            SetToolbarImages();

            //
            // Set Time Control Property
            //
            timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
            timeControl1.ShowGlobal = false;
            timeControl1.UseGlobal = false;     

            timeControl1.TimeScroll += timeControl1_TimeScroll;
            timeControl1.TimeSelelectedLayer += timeControl1_TimeSelelectedLayer;
            timeControl1.OnOption += ChangeTimeOptions;

            // The GEOM file box takes the width left after the fixed toolbar items.
            TxtActiveGEOMFile_Resize(this, EventArgs.Empty);


            //
            // Set the log window position
            //
            log_frm.MdiParent = this;
            // Vertical space taken by the menu, both toolstrips and the status strip, plus 2 px;
            // the log window is placed just above it.
            pdY = menuStripMain.Height + toolStrip2.Height + toolStrip1.Height + StatusStrip.Height + 2;
            // Puts the log window in the bottom-left of the client area. It is hidden until asked
            // for, but its position is already stored for later.
            log_frm.Location = new Point(ClientRectangle.Left, ClientRectangle.Height - log_frm.Height - pdY);
            log_frm.Position = log_frm.Location;
            log_frm.Visible = false;

            int fh = lblActiveModel.Font.Height + 6;
            // The two-row toolbar container is at least 28 px per row; a larger font makes it
            // grow, for example a 25 px font gives 31 px rows, 62 px in all. The top panel is held to
            // the first row: strips that do not fit its width would stack more rows there and leave
            // the second row, the content panel, no height.
            fh = fh < 28 ? 28 : fh;
            toolStripContainerMain.Size = new Size(toolStripContainerMain.ContentPanel.Width, 2*fh);
            toolStripContainerMain.TopToolStripPanel.MaximumSize = new Size(0, fh);

            m_machineInfo = GetMachineInfo();
            UpdateToolLayout(true);
            // The strips are laid out again once the window shows (Mono lays out a strip's items only
            // then) and when the View menu shows the strips of the active window.
            Shown += (s, e) => UpdateToolLayout();
            tsmView.DropDownOpening += (s, e) => UpdateToolLayout();

            InitializeCompassPanel();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmMain"/> class.
        /// </summary>
        /// <param name="args"></param>
        /// <remarks>
        /// </remarks>
        public frmMain(string[] args) : this()
        {
            // Only the last argument is opened, so when several paths are passed on the command
            // line the earlier ones are ignored.
            if (args != null)
                if (args.Length > 0)
                    LoadFile(args[args.Length - 1]);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the toolbar images.
        /// </summary>
        private void SetToolbarImages()
        {
            btnMFile.ImageList = tbImageList;

            btnOpenModel.ImageIndex = 0;
            btnNewModel.ImageIndex = 1;
            btnDebugModel.ImageIndex = 2;
            btnRunModel.ImageIndex = 3;
            importGridMenu.ImageIndex = 4;
            btnSync.ImageIndex = 5;
            // Index 12 is used here on purpose; indices 6 to 11 are given to the image buttons
            // below, so the image list must keep this order.
            toolStripButtonURL.ImageIndex = 12;
            btnOSMWizard.Image = tbImageList.Images[6];
            btnEOSInfo.Image = tbImageList.Images[7];
            ToolbarImportHindcast.Image = tbImageList.Images[8];
            candidateCSTMN.Image = tbImageList.Images[9];
            btnFIS.Image = tbImageList.Images[10];
            btnSEDZLJ.Image = tbImageList.Images[11];

            HideShowButtons();

            //
            // Set the size of the tools
            //
            Utilities.SetControlSize(timeControl1, 24);
            Utilities.SetControlSize(toolStrip2, 24);
            Utilities.SetControlSize(btnMFile, 24);
            Utilities.SetControlSize(toolStripSync, 24);
            Utilities.SetControlSize(toolStripURL, 24);
        }

        /// <summary>
        /// Handles the Load event of the frmMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // The splash screen stays up while the licence check runs and the settings load, and
            // it is closed at the end of this handler.
            frmSplashScreen sscreen = new frmSplashScreen(m_lic, true);
            sscreen.StartPosition = FormStartPosition.CenterScreen;
            sscreen.Show();

            KeyPreview = true;

            //
            // set text bar
            //
            SetTitleText();

            //
            // hide these buttons
            //
            btnMFile.Visible = false;
            model_Open.Visible = false;

            //
            // Header Toolbar
            //
            toolStripSync.Top = btnMFile.Top;
            // The sync and URL toolstrips are placed where the hidden file button was, so they
            // share one place in the header.
            toolStripSync.Left = btnMFile.Left;
            toolStripURL.Top = toolStripSync.Top;
            toolStripURL.Left = toolStripSync.Left;
            toolStripSync.Visible = false;
            toolStripURL.Visible = false;

            //
            // Set the release number for reporting
            //
            EFDC.Report.ProdRelease = Act_Program.ProdSubVersion + @"|" + Act_Program.ReleaseDate.ToString(@"MM/dd/yyyy");

            // Builds with the bypass flag skip licence activation, but they only run between
            // PMCBegin and PMCEnd; outside that window the process ends at once.
            if (Act_Program.PMCBypass)
            {
                var today = System.DateTime.Now;
                if (today < Act_Program.PMCBegin || today > Act_Program.PMCEnd)
                {
                    MessageBox.Show(@"Beta version has expired. Please download a newer version.");
                    Environment.Exit(0);
                }
                else
                {
                    // never report usage during PMC
                    LicInfo.IsReportUsage = false;
                }
            }
            else
            {
                //
                // Activate the product
                //
                var state = m_lic.CheckLicensing(this);
                // Only a check that has finished and ended without activation closes the app; a
                // check still running is left to CheckDongleWorker.
                if (state.IsCompleted && LicInfo.IsActivated == false)
                {
                    // invalid license, close application
                    System.Windows.Forms.MessageBox.Show("EFDC_Explorer requires a licence. Please obtain one from EVRALIX.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Environment.Exit(0);
                }

                //
                // Set Activate timer (stopwatch)
                //
                CheckDongleWorker();
            }

            //
            // Set Title
            //
            SetTitleText();
            backgroundWorkerTelemetry.RunWorkerAsync();

            //
            // Read setting from setting file
            //
            EE_Settings.ReadFromFile();

            //
            // Update recent model, show model
            //
            UpdateRecentModels("");

            //
            // Update time control
            //
            timeControl1.UpdateGlobal(false);

            //
            // Start initial project
            //
            timer_Timer.Interval = 1000;
            // The timer is turned on when the run started from the Run dialog has ended (OnAfterRun).
            timer_Timer.Enabled = false;

            //
            // Keyboard initialize
            //
            KBHelper.Initialize();

            //
            // Start input periodical. insert open program logs
            //
            tmrCounter.Interval = 30000;
            // Enabled is set to false and then Start() is called, and Start turns the timer on, so
            // tmrCounter does run every 30 seconds.
            tmrCounter.Enabled = false;
            tmrCounter.Start();

            //
            // Start periodical program use logs
            //
            if (LicInfo.IsReportUsage)
            {
                // TrackLogs.Interval is in minutes; for example 5 gives 300000 ms. A value of zero
                // or less would make Interval throw.
                reportTimer.Interval = 60000 * TrackLogs.Interval;          // 60000:60 seconds
                reportTimer.Enabled = true;
                reportTimer.Start();
            }

            EnableFunctions();
            sscreen.Close();
        }

        private void EnableFunctions()
        {
            bool isActive;

            // Model-dependent menus and buttons are off while the manager has no models, so
            // commands are not reached with a null active model.
            if (Manager == null || Manager.Models == null || Manager.Models.Count == 0)
                isActive = false;
            else
                isActive = true;

            timeControl1.Enabled = isActive;
            model_Save.Enabled = isActive;
            model_SaveAs.Enabled = isActive;
            menuItem7.Enabled = isActive;
            debug_Model.Enabled = isActive;
            run_Model.Enabled = isActive;
            btn_Model_Initial.Enabled = isActive;
            viewMap3D.Enabled = isActive;
            viewCellsMap.Enabled = isActive;
            viewProfile.Enabled = isActive;
            viewTSEE.Enabled = isActive;
            importWatershed.Enabled = isActive;
            importParameters.Enabled = isActive;
            importHotStart.Enabled = isActive;
            importBoundaryConditions.Enabled = isActive;
            importPointConditions.Enabled = isActive;
            importNextLevel.Enabled = isActive;
            toolStripDropDownButtonImportChannel.Enabled = isActive;
            toolsColorRangePicker.Enabled = isActive;
            toolsDateColorConverter.Enabled = isActive;
            toolsDelineationWizard.Enabled = isActive;
            toolsGridCreator.Enabled = isActive;
            toolsHydroDynAnalysis.Enabled = isActive;
            toolsFPC.Enabled = isActive;
            boundaryConditionPointDataGenerator.Enabled = isActive;
            boundaryConditionsTSPGenerator.Enabled = isActive;
            output_Visualize.Enabled = isActive;
            output_Animate.Enabled = isActive;
            output_CreateAVIMovie.Enabled = isActive;
            output_Transport.Enabled = isActive;
            output_HD_Average.Enabled = isActive;
            btnPlotTS.Enabled = isActive;
            output_HD_ExceedanceHours.Enabled = isActive;
            toolbarParallelControl.Enabled = isActive;
            model_Close.Enabled = isActive;
            output_Export.Enabled = isActive;
        }

        /// <summary>
        /// Sets the title text.
        /// </summary>
        private void SetTitleText()
        {
            if (Act_Program.PMCBypass)
                Text = string.Format("{0} [{1}] - Release Date: {2}", Act_Program.ProdNameVersion, m_lic.LicenseTitle(), Act_Program.ReleaseDate.ToString(@"MM/dd/yyyy"));
            else
                Text = string.Format("{0} [{1}]", Act_Program.ProdNameVersion + Act_Program.BetaText, m_lic.LicenseTitle());
        }

        /// <summary>
        /// Shows the progress.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <remarks>
        /// </remarks>
        public void ShowProgress(bool value)
        {
            statusBar.Visible = value;
            // DoEvents lets the status strip repaint at once when called from long work on the UI
            // thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Reports the progress.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <remarks>
        /// </remarks>
        public void ReportProgress(int value)
        {
            // A value outside the bar's Minimum to Maximum range makes Value throw; it is dropped
            // on purpose, so the bar just keeps its old value.
            try
            {
                statusBar.Value = value;
            }
            catch { }

            this.statusStrip.Refresh();
        }

        /// <summary>
        /// Changes the unit system.
        /// </summary>
        /// <param name="unit_system">The unit_system.</param>
        /// <remarks>
        /// </remarks>
        public void ChangeUnitSystem(UnitSystem unit_system)
        {
            // Setting the same unit again returns early, so views do not convert twice.
            if (m_unit == unit_system) return;

            m_unit = unit_system;
            if (m_manager != null)
                m_manager.ChangeUnitSystem(unit_system);

            foreach (Form frm in MdiChildren)
            {
                // The model control form takes no part in unit changes; any child type not listed
                // here is left as it is.
                if (frm is frmModelControl)
                    continue;
                else if (frm is frmView2D)
                    (frm as frmView2D).ChangeUnitSystem(unit_system);
                else if (frm is frmView3D)
                    (frm as frmView3D).ChangeUnitSystem(unit_system);
                else if (frm is frmPlotCalibTS)
                    (frm as frmPlotCalibTS).ChangeUnitSystem(unit_system);
                else if (frm is frmPlotLP)
                    (frm as frmPlotLP).ChangeUnitSystem(unit_system);
                else if (frm is frmPlotVP)
                    (frm as frmPlotVP).ChangeUnitSystem(unit_system);
                else if (frm is frmPlot2DVView)
                    (frm as frmPlot2DVView).ChangeUnitSystem(unit_system);
                else if (frm is frmPlotTS)
                    (frm as frmPlotTS).ChangeUnitSystem(unit_system);
            }
        }

        /// <summary>
        /// Change Time Options (Event)
        /// </summary>
        public void ChangeTimeOptions(object sender, EventArgs e)
        {
            EFDC.Model m = (EFDC.Model)m_manager.ActiveModel;
            // Nothing happens without an active model, since the time offset needs the model's
            // base date.
            if (m == null) return;

            System.DateTime dtvalue = timeControl1.Value;
            // Writes the chosen time to the console as days after the model base date.
            Console.WriteLine("ENDUSR = {0}", (dtvalue - m.Timing.DateBase).TotalDays);
            foreach (Form frm in MdiChildren)
            {
                if (frm is frmModelControl)
                    continue;
                else if (frm is frmView2D)
                    (frm as frmView2D).UpdateTimeControl(timeControl1.TimeArray);
                else if (frm is frmView3D)
                    (frm as frmView3D).UpdateTimeControl(timeControl1.TimeArray);
                else if (frm is frmPlotCalibTS)
                    continue;
                else if (frm is frmPlotLP)
                    (frm as frmPlotLP).OnChangeTime(dtvalue);
                else if (frm is frmPlotVP)
                    (frm as frmPlotVP).OnChangeTime(dtvalue);
                else if (frm is frmPlot2DVView)
                    (frm as frmPlot2DVView).OnChangeTime(dtvalue);
                else
                    continue;
            }
        }

        /// <summary>
        /// Handles the TimeSelelectedLayer event of the timeControl1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        public void timeControl1_TimeSelelectedLayer(object sender, EventArgs e)
        {
            // The full water-surface time list is cloned once from the manager and kept, so it can
            // be put back after a per-layer time list has replaced the control's times.
            if (m_TimesWS == null)
            {
                if (m_manager == null || m_manager.TimeArray == null || m_manager.TimeArray.Times == null)
                    return;

                m_TimesWS = (System.DateTime[])m_manager.TimeArray.Times.Clone();
            }

            // water surface
            if (timeControl1.TimeArray.IsTimeWS)
                timeControl1.TimeArray.SetTimes(m_TimesWS);

            // variable time
            else if (ActiveMdiChild is frmView2D)
            {
                double[] times = null;
                EFDC.Model m = (EFDC.Model)m_manager.ActiveModel;
                object obj = (ActiveMdiChild as frmView2D).SelectedLayer;
                // A view with no layer selected keeps the current times.
                if (obj == null) return;

                if (obj is EFDC_Layer)
                    times = m.GetTimes((obj as EFDC_Layer).Parameter.ID, false, diag, (obj as EFDC_Layer).ClassOption);

                // When the selected object is not an EFDC_Layer, times stays null and is still
                // passed to SetTimes.
                timeControl1.TimeArray.SetTimes(times, m.Timing.DateBase);
            }

            // variable time
            else if (ActiveMdiChild is frmView3D)
            {
                double[] times = null;
                EFDC.Model m = (EFDC.Model)m_manager.ActiveModel;
                object obj = (ActiveMdiChild as frmView3D).SelectedLayer;
                if (obj == null) return;

                if (obj is EFDC_Layer)
                    times = m.GetTimes((obj as EFDC_Layer).Parameter.ID, false, diag, (obj as EFDC_Layer).ClassOption);

                timeControl1.TimeArray.SetTimes(times, m.Timing.DateBase);
            }
        }

        /// <summary>
        /// Handles the TimeScroll event of the timeControl1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        public void timeControl1_TimeScroll(object sender, EventArgs e)
        {
            System.DateTime dtvalue = timeControl1.Value;
            // Repeat events for the same time are ignored, so a scroll that does not move the time
            // does not redraw every view.
            if (m_time == dtvalue)
                return;

            m_time = dtvalue;

            UpdateTime(dtvalue);

            foreach (Form frm in MdiChildren)
            {
                if (frm is frmView2D)
                    (frm as frmView2D).ControlsIC();
            }
        }

        /// <summary>
        /// Sets the time. (Public)
        /// </summary>
        /// <param name="timevalue">The timevalue.</param>
        /// <remarks>
        /// </remarks>
        public void SetTime(System.DateTime timevalue)
        {
            // m_time is set after the control, so if the control raises TimeScroll the time still
            // differs from m_time and the views update.
            timeControl1.SetTime(timevalue);
            m_time = timevalue;
        }


        /// <summary>
        /// Moves the time control to the time passed as sender.
        /// </summary>
        /// <param name="sender">The time to go to.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        public void OnGoTime(object sender, System.EventArgs e)
        {
            if (sender is System.DateTime)
            {
                System.DateTime timevalue = (System.DateTime)sender;
                timeControl1.SetTime(timevalue);
            }
        }

        /// <summary>
        /// Updates the time control.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public void UpdateTimeControl(TimeArray timeArray)
        {
            timeControl1.UpdateTimeArray(timeArray);
        }

        /// <summary>
        /// Toggles the Julian dates of the open views.
        /// </summary>
        public void ToggleJulianDates()
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is frmView2D)
                    (frm as frmView2D).ToggleJulianDates();
                else if (frm is frmPlotEEChart)
                    (frm as frmPlotEEChart).ToggleJulianDates();
            }
        }

        /// <summary>
        /// Updates the time of the open views.
        /// </summary>
        /// <param name="time">The time.</param>
        public void UpdateTime(System.DateTime time)
        {
            Utilities.isEscape = false;
            foreach (Form frm in MdiChildren)
            {
                // The user can press Escape between views to stop a slow update; the rest of the
                // views keep their old time.
                if (Utilities.AskToESC(string.Empty) || Utilities.isEscape)
                    break;

                if (frm is frmModelControl)
                    continue;
                else if (frm is frmView2D)
                    (frm as frmView2D).UpdateTime(true, time, timeControl1.Play);
                else if (frm is frmView3D)
                    (frm as frmView3D).UpdateTime(true, time, timeControl1.Play);
                else if (frm is frmPlotLP)
                    (frm as frmPlotLP).UpdateTime(true, time, false, diag);
                else if (frm is frmPlotVP)
                    (frm as frmPlotVP).UpdateTime(true, time, false);
                else if (frm is frmPlot2DVView)
                    (frm as frmPlot2DVView).UpdateTime(true, time, false, null);
            }

            // Runs even when the loop was stopped by Escape.
            ControlsIC(m_manager.TimeIndex, null, 0);
        }

        /// <summary>
        /// Enables the vertical profile plot button.
        /// </summary>
        public void EnablebtnPlotVP(bool valid = false)
        {
            btnPlotVP.Enabled = valid;
        }

        /// <summary>
        /// Enables the time series plot button.
        /// </summary>
        public void EnablebtnPlotTS(bool valid = false)
        {
            btnPlotTS.Enabled = valid;
        }

        /// <summary>
        /// Enables the longitudinal profile plot button.
        /// </summary>
        public void EnablebtnPlotLP(bool valid = false)
        {
        }

        /// <summary>
        /// Redraws the open views.
        /// </summary>
        public void UpdatePlots(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is frmModelControl)
                    continue;
                else if (frm is frmView2D)
                    (frm as frmView2D).ReDraw();
                else if (frm is frmView3D)
                    (frm as frmView3D).ReDraw(false);
                else if (frm is frmPlotCalibTS)
                    (frm as frmPlotCalibTS).Redraw();
                else if (frm is frmPlotLP)
                    (frm as frmPlotLP).Redraw();
                else if (frm is frmPlotVP)
                    (frm as frmPlotVP).Redraw();
                else if (frm is frmPlot2DVView)
                    (frm as frmPlot2DVView).Redraw();
                else if (frm is frmPlotTS)
                    (frm as frmPlotTS).Redraw();
            }
        }

        /// <summary>
        /// Handles the Click event of the exitMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        void exitMenu_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(4010, "");

            Close();
        }

        /// <summary>
        /// Handles the Resize event of the frmMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            TxtActiveGEOMFile_Resize(sender, e);

            if (m_activeChildForm != null)
            {
                m_activeChildForm.Location = new Point(0, 0);
                m_activeChildForm.Position = m_activeChildForm.Location;
                m_activeChildForm.ShowForm();
            }

            log_frm.Location = new Point(ClientRectangle.Left, ClientRectangle.Height - log_frm.Height - pdY);
            log_frm.Position = log_frm.Location;
            UpdateToolLayout(false);
        }

        /// <summary>
        /// Handles the Closing event of the frmMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        private void frmMain_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show("Do you want to exit EFDC_Explorer?", Text, MessageBoxButtons.YesNo);
            // The MDI children below are closed and the timer stopped only when the user answers
            // Yes; on No the form stays open as it is.
            e.Cancel = dr == DialogResult.No;
            if (e.Cancel)
                return;

            //
            // Close mdi forms
            //
            CloseMDIForms();

            // stop timer
            if (timer_Timer.Enabled)
                timer_Timer.Stop();
        }

        private void frmMain_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            TrackLogs.UpdateSession(true);
            EE_Settings.WriteTofile_StreamWriter();
            CloseAnalytics();
        }

        /// <summary>
        /// Closes the model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <remarks>
        /// </remarks>
        private void CloseModel( EFDC.Model model )
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is frmModelControl)
                    if (model == ((frmModelControl) frm).Model)
                    {
                        ((frmModelControl) frm).Close();
                        // The view is disposed while MdiChildren is being walked; the array comes
                        // from that property, so closing a form does not change the loop.
                        frm.Dispose();
                    }
                if (frm is frmView2D)
                    if (model == ((frmView2D) frm).Model)
                        ((frmView2D) frm).CloseModel(model);
                if (frm is frmView3D)
                    if (model == ((frmView3D) frm).Model)
                        ((frmView3D) frm).CloseModel(model);
                if (frm is frmCellMap)
                    if (model == ((frmCellMap) frm).Model)
                        ((frmCellMap) frm).CloseModel(model);
                if (frm is frmPlotEEChart)
                    if (model == ((frmPlotEEChart)frm).Model)
                        ((frmPlotEEChart)frm).Close();
                if (frm is frmPlotCalibVP)
                    if (model == ((frmPlotCalibVP)frm).Model)
                        ((frmPlotCalibVP)frm).Close();
            }
        }

        /// <summary>
        /// Updates the information about the active model.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public void UpdateActiveModelInfo()
        {
            EFDC.Model model = (EFDC.Model) m_manager.ActiveModel;
            if (model != null)
            {
                // These are read-only details of the active model shown in the toolbar.
                txtActiveLC.TextBox.Text = model.Grid.LC.ToString();
                txtActiveKC.TextBox.Text = model.Grid.KC.ToString();
                txtActiveKB.TextBox.Text = model.KB.ToString();
                txtActiveTBEGIN.TextBox.Text = model.Timing.TBEGIN.ToString();
                txtActiveTEND.TextBox.Text = model.Timing.TEND.ToString();
                ui_UpdateActiveModelFolder(model.WorkPath);
            }
        }

        /// <summary>
        /// Sets the active model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void SetActiveModel( EFDC.Model model )
        {
            // The current time is kept and put back after the time array is rebuilt, so switching
            // models does not jump to the start.
            System.DateTime dt = timeControl1.Value;
            m_manager.SetActiveModel(model, timeControl1);
            timeControl1.SetTimeArray(model, m_manager.TimeArray, -1);
            timeControl1.SetTime(dt);
        }

        /// <summary>
        /// Show active model.
        /// </summary>
        public void ShowActiveModel(bool isSet = true)
        {
            EFDC.Model m = (EFDC.Model)m_manager.ActiveModel;
            if (m != null)
            {
                if (isSet)
                    SetActiveModel(m);

                cboActiveModels.SelectedItem = m;
                UpdateActiveModelInfo();
                btnGoToFirstTestClicked.Enabled = true;

                if (isSet)
                    SetChartProfilePoints((EFDC.Model)m_manager.ActiveModel);

                UpdateForc(m, false);
            }
            else
            {
                // Here m is null, so this clears the combo box selection.
                cboActiveModels.SelectedItem = m;
                txtActiveLC.TextBox.Text = String.Empty;
                txtActiveKC.TextBox.Text = String.Empty;
                txtActiveKB.TextBox.Text = String.Empty;
                txtActiveTBEGIN.TextBox.Text = String.Empty;
                txtActiveTEND.TextBox.Text = String.Empty;
                txtActiveGEOMFile.TextBox.Text = String.Empty;
                btnGoToFirstTestClicked.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboActiveModels control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <remarks>
        /// </remarks>
        private void cboActiveModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes of selection made by code while loading are ignored, so the model is not set
            // again in a loop.
            if (isLoading)
                return;

            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)cboActiveModels.ComboBox.SelectedItem;
            if (model != null)
            {
                m_manager.SetActiveModel(model, timeControl1);

                ShowActiveModel();

                Form frm = model.Form;
                if (frm != null)
                {
                    if (frm.WindowState == FormWindowState.Minimized)
                        frm.WindowState = FormWindowState.Normal;

                    frm.Activate();
                }

                cboActiveModels.ToolTipText = @"Run ID: " + model.RunID;
            }
        }


        /// <summary>
        /// Gos to new model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <remarks>
        /// </remarks>
        private void GoToNewModel(EVRALIX.EFDC.Model model)
        {
            if (!isLoading)
            {
                // isLoading stops the combo box handler from setting the same model again while
                // ActiveModel updates it.
                isLoading = true;
                ActiveModel = model;
                isLoading = false;
            }

            // A new diagnostic object is made for each new model and passed by ref, so the new
            // control form and later GetTimes calls use the same status bar and label.
            diag = new IODiagnostic(statusStrip, statusLabel, statusBar.ProgressBar, "");

            frmModelControl frm = new frmModelControl(this, model, ref diag);
            frm.MdiParent = this;

            frm.OnRefreshOutput += new EventHandler(lsmiRefreshModelOutput_Click);
            frm.OnRefreshInput  += new EventHandler(UpdatePlots);

            // The form stays hidden while its menus are built, then it is shown and pinned to the
            // top-left corner.
            frm.Visible = false;
            frm.InitiateMenu();
            frm.UpdateMenu();
            frm.Show();
            frm.BringToFront();
            frm.Position = new Point(0, 0);
            frm.ShowForm();

            log_frm.Location = new Point(ClientRectangle.Left, ClientRectangle.Height - log_frm.Height - pdY);
            log_frm.Position = log_frm.Location;

            // save the active model form
            m_activeChildForm = frm;
        }

        /// <summary>
        /// Changes the default base date.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public void ChangeBaseDate()
        {
            // All times are rebuilt from the new base date before the active model is set again,
            // so the time array it gives the time control is up to date.
            m_manager.UpdateAllTimes();
            m_manager.SetActiveModel((EVRALIX.EFDC.Model) m_manager.ActiveModel, timeControl1);

            // A start index of 0 is used after a base-date change; SetActiveModel uses -1 instead.
            timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
            foreach (Form frm in MdiChildren)
            {
                if (frm is frmView2D)
                    (frm as frmView2D).ChangeBaseDate(m_manager);
                else if (frm is frmView3D)
                    (frm as frmView3D).ChangeBaseDate(m_manager);
                else if (frm is frmPlot2DVView)
                    (frm as frmPlot2DVView).ChangeBaseDate(m_manager);
                else if (frm is frmPlotLP)
                    (frm as frmPlotLP).ChangeBaseDate(m_manager);
                else if (frm is frmPlotVP)
                    (frm as frmPlotVP).ChangeBaseDate(m_manager);
                else if (frm is frmPlotCalibTS)
                    (frm as frmPlotCalibTS).ChangeBaseDate(m_manager);
                else if (frm is frmPlotCalibVP)
                    (frm as frmPlotCalibVP).ChangeBaseDate(m_manager.ActiveModel as EFDC.Model);
                else if (frm is frmPlotTS)
                    (frm as frmPlotTS).ChangeBaseDate(m_manager);
            }
        }
        #endregion
    }
    #endregion
}
