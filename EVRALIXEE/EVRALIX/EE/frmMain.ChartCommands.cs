/*
 * Routes toolstrip and menu commands from the main window to the active MDI chart window, and
 * creates new plot windows when no chart window is active. Each command is an integer read from
 * the sender's Tag. OptionChartProcessing checks the type of the active child, hooks its
 * go-to-time event, hands it to OptionTSChartProcessing and logs a tracking code.
 * OptionTSChartProcessing uses a switch to forward the command to the chart form's handler,
 * usually after ResetAnimation has unchecked the zoom and pan tools. OptionCalibVPProcessing does
 * the same for calibration vertical-profile windows and keeps the page and station controls on the
 * main toolstrip in step with the form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using EVRALIX.EFDC;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// Main form to host MDI child forms
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs one chart command on the given form. The caller chooses the form from the active
        /// MDI child, and the command code comes from the sender's Tag. For example, a button whose
        /// Tag is "16" zooms in. Codes that match no case, including 0, fall to the default branch
        /// and do nothing.
        /// </summary>
        private void OptionTSChartProcessing(frmPlotEEChart a, object sender, EventArgs e)
        {
            // typ stays 0 for sender types that are not listed below, which lands in the default
            // branch. curpage and npage are used only by the paging cases, 37 to 40.
            int typ = 0;
            int curpage = 0;
            int npage = 0;

            // Only menu items are checked for a null or empty Tag before conversion. For the other
            // control kinds, a null Tag converts to 0, and a Tag that is not numeric makes
            // Convert.ToInt16 throw.
            if (sender is ToolStripButton)
                typ = Convert.ToInt16((sender as ToolStripButton).Tag);
            else if (sender is ToolStripSplitButton)
                typ = Convert.ToInt16((sender as ToolStripSplitButton).Tag);
            else if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag != null && !String.IsNullOrEmpty((sender as ToolStripMenuItem).Tag.ToString()))
                typ = Convert.ToInt16((sender as ToolStripMenuItem).Tag);
            else if (sender is ToolStripTextBox)
                typ = Convert.ToInt16((sender as ToolStripTextBox).Tag);
            // 1 btn Open, 2 btn Save, 3 btn Save all layout, 4 btn Graphical, 5 btn Series Settings, 6 import, 7 export,
            // 8 comments, 9 markers, 10 settings, 11 apply style, 12 left, 13 down, 14 up, 15 right, 16 zoom in, 
            // 17 zoom out, 18 zoom extents, 19 zoom tool, 20 pan tool, 21 run animation, 22 prev series, 23 next series, 
            // 24 prev chart, 25 next chart
            switch (typ)
            {
                case 1:
                    // Most cases follow this pattern: ResetAnimation unchecks both mouse tools and
                    // sets the chart back to no mouse mode, then the original sender and event
                    // args go to the matching handler on the chart form.
                    ResetAnimation(a);
                    a.loadLayoutToolStripMenuItem_Click(sender, e);
                    break;
                case 2:
                    ResetAnimation(a);
                    a.saveLayoutToolStripMenuItem_Click(sender, e);
                    break;
                case 3:
                    ResetAnimation(a);
                    a.btnSaveAllLayout_Click(sender, e);
                    break;
                case 4:
                    ResetAnimation(a);
                    a.btnGraphics_Click(sender, e);
                    break;
                case 5:
                    ResetAnimation(a);
                    // For View2DV charts, series settings open the main window's horizontal grid
                    // properties instead of the chart's data-series dialog.
                    if (a.Type == ChartType.View2DV)
                        ActivateHorizontalGridProperties(a, e);
                    else
                        a.dataSeriesToolStripMenuItem_Click(sender, e);
                    break;
                case 6: // import
                    ResetAnimation(a);
                    a.importToolStripMenuItem_Click(sender, e);
                    break;
                case 7: // export
                    ResetAnimation(a);
                    a.btnExport_Click(sender, e);
                    break;
                case 8:
                    ResetAnimation(a);
                    a.btnComments_Click(sender, e);
                    break;
                case 9: // marker
                    ResetAnimation(a);
                    a.btnMarker_Click(sender, e);
                    break;
                case 10:
                    ResetAnimation(a);
                    a.btnSetting_Click(sender, e);
                    break;
                case 11:
                    ResetAnimation(a);
                    a.btnApplyStyle_Click(sender, e);
                    break;
                case 12:
                    ResetAnimation(a);
                    a.btnMoveLeft_Click(sender, e);
                    break;
                case 13:
                    ResetAnimation(a);
                    a.btnMoveDown_Click(sender, e);
                    break;
                case 14:
                    ResetAnimation(a);
                    a.btnMoveUp_Click(sender, e);
                    break;
                case 15:
                    ResetAnimation(a);
                    a.btnMoveRight_Click(sender, e);
                    break;
                case 16:
                    ResetAnimation(a);
                    a.btnZoomIn_Click(sender, e);
                    break;
                case 17:
                    ResetAnimation(a);
                    a.btnZoomOut_Click(sender, e);
                    break;
                case 18:
                    ResetAnimation(a);
                    a.btnZoomExtents_Click(sender, e);
                    break;
                case 19:
                    // Zoom and pan are exclusive. Checking the zoom tool unchecks the pan control
                    // (tbChartPan) before the chart enters zoom mode. Any other sender, or an
                    // unchecked one, puts the chart back to no mouse mode.
                    if (sender != null && sender is ToolStripMenuItem && (sender as ToolStripMenuItem).CheckState == CheckState.Checked)
                    {
                        tbChartPan.Checked = false;
                        a.ChangeMouseModeState(MouseMode.ZoomTool);
                    }
                    else if (sender != null && sender is ToolStripButton && (sender as ToolStripButton).CheckState == CheckState.Checked)
                    {
                        tbChartPan.Checked = false;
                        a.ChangeMouseModeState(MouseMode.ZoomTool);
                    }
                    else
                        a.ChangeMouseModeState(MouseMode.None);

                    // The tracking code depends on the chart type. Any other chart type, such as
                    // View2DV, logs nothing for this command.
                    if (a.Type == ChartType.LongitudinalProfile)
                        TrackLogs.InsertCode(29003, "");
                    else if (a.Type == ChartType.VerticalProfile)
                        TrackLogs.InsertCode(33003, "");
                    else if (a.Type == ChartType.TimeSeries)
                        TrackLogs.InsertCode(37003, "");
                    break;
                case 20:
                    // This mirrors the zoom case: checking the pan tool unchecks the zoom control
                    // (tbChartZoom).
                    if (sender != null && sender is ToolStripMenuItem && (sender as ToolStripMenuItem).CheckState == CheckState.Checked)
                    {
                        tbChartZoom.Checked = false;
                        a.ChangeMouseModeState(MouseMode.PanTool);
                    }
                    else if (sender != null && sender is ToolStripButton && (sender as ToolStripButton).CheckState == CheckState.Checked)
                    {
                        tbChartZoom.Checked = false;
                        a.ChangeMouseModeState(MouseMode.PanTool);
                    }
                    else
                        a.ChangeMouseModeState(MouseMode.None);

                    // Same per-type logging as the zoom case, with codes that end in 004 in place
                    // of 003.
                    if (a.Type == ChartType.LongitudinalProfile)
                        TrackLogs.InsertCode(29004, "");
                    else if (a.Type == ChartType.VerticalProfile)
                        TrackLogs.InsertCode(33004, "");
                    else if (a.Type == ChartType.TimeSeries)
                        TrackLogs.InsertCode(37004, "");
                    break;
                case 21: // animation
                    ResetAnimation(a);
                    a.btnAnimation_Click(sender, e);
                    // GroupIdx is zero-based and the station box is one-based, so GroupIdx 0 shows
                    // as "1".
                    txtCalibVPStation.Text = (a.GroupIdx + 1).ToString();
                    break;
                case 22: // previous series
                    ResetAnimation(a);
                    a.btnPreviousSeries_Click(sender, e);
                    txtCalibVPStation.Text = (a.GroupIdx + 1).ToString();
                    break;
                case 23: // next series
                    ResetAnimation(a);
                    // Next series leaves the station box unchanged, unlike animation and previous
                    // series.
                    a.btnNextSeries_Click(sender, e);
                    break;
                // 24 prev chart, 25 next chart
                case 29: //btn axis font
                    // No case handles codes 24 to 28 here, so they reach the default branch.
                    ResetAnimation(a);
                    a.btnAxisFonts_Click(sender, e);
                    break;
                case 30: //graph title font
                    ResetAnimation(a);
                    a.btnAxisFonts_Click(sender, e);
                    break;
                case 31: //btn Increment axis
                    ResetAnimation(a);
                    a.btnIncreaseAxisFonts_Click(sender, e);
                    break;
                case 32: //btn Decrement axis
                    ResetAnimation(a);
                    a.btndecreaseAxisFonts_Click(sender, e);
                    break;
                case 33: //btn increment legend
                    ResetAnimation(a);
                    a.btnincreaseLegendFonts_Click(sender, e);
                    break;
                case 34: //btn decrement legend
                    ResetAnimation(a);
                    a.btndecreaseLegendFonts_Click(sender, e);
                    break;
                case 35: //btn Animation
                    // Code 35 calls the same animation handler as code 21 but does not refresh the
                    // station box.
                    ResetAnimation(a);
                    a.btnAnimation_Click(sender, e);
                    break;
                case 36: //btn show grid
                    ResetAnimation(a);
                    a.btnShowGrid_Click(sender, e);
                    break;

                //---------------------TS---------------------//
                case 37: // Previous button Process
                    // The paging cases cast the chart to frmPlotCalibTS, so they assume that form
                    // type. SeriesIdx is zero-based and the page shown is SeriesIdx + 1.
                    ResetAnimation(a);
                    a.btnPreviousInterval_Click(sender, e);
                    curpage = ((frmPlotCalibTS)a).SeriesIdx + 1;
                    npage = ((frmPlotCalibTS)a).nSeries;
                    // Example with nSeries 5: after moving back to SeriesIdx 1, curpage is 2 and
                    // both buttons are enabled. At SeriesIdx 0, curpage is 1, so only Previous is
                    // disabled and Next keeps its current state.
                    if (curpage > 1 && curpage <= npage)
                    {
                        btnPreviousInterval.Enabled = true;
                        btnNextInterval.Enabled = true;
                    }
                    if (curpage <= 1)
                        btnPreviousInterval.Enabled = false;
                    txtCurInterval.Text = curpage.ToString();
                    break;
                case 38: // next button
                    ResetAnimation(a);
                    a.btnNextInterval_Click(sender, e);
                    curpage = ((frmPlotCalibTS)a).SeriesIdx + 1;
                    npage = ((frmPlotCalibTS)a).nSeries;
                    // Example with nSeries 5: reaching curpage 5 disables Next. A curpage of 1
                    // fails the first test, so neither button changes.
                    if (curpage > 1 && curpage < npage)
                    {
                        btnNextInterval.Enabled = true;
                        btnPreviousInterval.Enabled = true;
                    }
                    if (curpage >= npage) btnNextInterval.Enabled = false;
                    txtCurInterval.Text = curpage.ToString();
                    break;
                case 39: //btn Go Click, Update Current Page
                    ResetAnimation(a);
                    // The requested page is parsed from txtCurInterval, with curpage, still 0 at
                    // this point, as the second argument. The form is then moved to that page, and
                    // its leave handler runs.
                    curpage = Utilities.ParseInt(txtCurInterval.Text, curpage);
                    ((frmPlotCalibTS)a).UpdateCurPage(curpage);
                    a.txtCurPage_Leave(sender, e);
                    // The page is read back from SeriesIdx, so the box and the buttons reflect the
                    // page the form actually settled on. Example with nSeries 4: page 4 disables
                    // Next and enables Previous, and page 1 disables Previous without touching
                    // Next.
                    curpage = ((frmPlotCalibTS)a).SeriesIdx + 1;
                    npage = ((frmPlotCalibTS)a).nSeries;
                    if (curpage > 1 && curpage < npage) btnNextInterval.Enabled = true;
                    if (curpage >= npage) btnNextInterval.Enabled = false;
                    if (curpage > 1 && curpage <= npage) btnPreviousInterval.Enabled = true;
                    if (curpage <= 1) btnPreviousInterval.Enabled = false;
                    txtCurInterval.Text = curpage.ToString();
                    break;

                //---------------------VP---------------------//
                case 40: //txtCurStation go button
                    ResetAnimation(a);
                    // The station number typed in txtChartStation goes to the form, and its
                    // station leave handler then runs. curpage is reused here as the value passed,
                    // with 0 as the second argument to the parser.
                    curpage = Utilities.ParseInt(txtChartStation.Text, curpage);
                    a.UpdateCurStation(curpage);
                    a.txtCurStation_Leave(sender, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The option selected is for the active child form
        /// </summary>
        /// <param name="sender">The selected object</param>
        /// <param name="e">The selected event</param>
        private void OptionChartProcessing(object sender, EventArgs e)
        {
            // The specific chart classes are tested before the base class frmPlotEEChart, because
            // each of them can be assigned to frmPlotEEChart and would otherwise match the last
            // chart branch. Each specific branch hooks OnGotoTime_Click to the form's
            // GotoTimeClicked, forwards the command, and then logs its own tracking code.
            frmPlotEEChart custForm = null;
            if (ActiveMdiChild is frmPlot2DVView)
            {
                // 21001
                custForm = (frmPlot2DVView)ActiveMdiChild;
                custForm.GotoTimeClicked += OnGotoTime_Click;
                OptionTSChartProcessing((frmPlot2DVView)custForm, sender, e);
                TrackLogs.InsertCode(21001, "");
            }
            else if (ActiveMdiChild is frmPlotLP)
            {
                // 35001
                custForm = (frmPlotLP)ActiveMdiChild;
                custForm.GotoTimeClicked += OnGotoTime_Click;
                OptionTSChartProcessing((frmPlotLP)custForm, sender, e);
                TrackLogs.InsertCode(35001, "");
            }
            else if (ActiveMdiChild is frmPlotVP)
            {
                // 31001
                custForm = (frmPlotVP)ActiveMdiChild;
                custForm.GotoTimeClicked += OnGotoTime_Click;
                OptionTSChartProcessing((frmPlotVP)custForm, sender, e);
                TrackLogs.InsertCode(31001, "");
            }
            else if (ActiveMdiChild is frmPlotTS)
            {
                custForm = (frmPlotTS)ActiveMdiChild;
                custForm.GotoTimeClicked += OnGotoTime_Click;
                OptionTSChartProcessing((frmPlotTS)custForm, sender, e);
                TrackLogs.InsertCode(27001, "");
            }
            else if (ActiveMdiChild is frmPlotEEChart)
            {
                // Any other chart form gets the command without the GotoTimeClicked hook and logs
                // the same code as the time series branch.
                var chart = (frmPlotEEChart)ActiveMdiChild;
                OptionTSChartProcessing(chart, sender, e);
                TrackLogs.InsertCode(27001, "");
            }
            else
            {
                // With no chart window active, only the four load-plot menu items have an effect,
                // each opening a new plot. Any other sender is ignored.
                if (sender is ToolStripMenuItem)
                {
                    if (sender == mnuLoadPlotTS)
                    {
                        CreatePlotTS(sender, e);
                    }
                    else if (sender == mnuLoadPlotVSlice)
                    {
                        VSPlot(sender, e);
                    }
                    else if (sender == mnuLoadPlotLP)
                    {
                        LPPlot(sender, e);
                    }
                    else if (sender == mnuLoadPlotVP)
                    {
                        CreatePlotVP(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Create a vertical slice plot of the active model
        /// </summary>
        private void VSPlot(object sender, EventArgs e)
        {
            // Returns at once when no model is active. Otherwise it builds the form, wires it to
            // the main window and shows the settings dialog. Cancelling the dialog closes the
            // form, and accepting it checks the profiles before the form's plotting events are
            // wired.
            Model model = (Model)m_manager.ActiveModel;
            if (model == null)
                return;

            // The time index of timeControl1 is saved before the form is built and restored
            // afterwards. This keeps the main window's time selection as it was before the form's
            // construction.
            int index = timeControl1.Index;
            TrackLogs.InsertCode(21001, "");
            // The last constructor argument is passed as -1.
            frmPlot2DVView frm = new frmPlot2DVView(this, model, Manager, -1);
            frm.OnToggleJulianDates += OnToggleJulianDates;
            EFDCChart chart = frm.EFDC_Chart;
            // Every plot window draws the main window's watermark through the chart's PrePaint
            // event.
            chart.PrePaint += DrawWaterMark;
            timeControl1.Index = index;
            // The form's time control check runs only after the main time index has been restored.
            frm.timeControl1_GlobalCheck(sender, e);
            frm.GotoTimeClicked += OnGotoTime_Click;
            frm.SettingTimeFrameClicked += goToTimeStepsToolStripMenuItem_Click;
            frm.Text = frm.ToString();
            // The profiles start from the main window's saved VSProfiles list, so profiles from an
            // earlier slice plot carry over. They are checked again after the dialog returns.
            chart.Profiles = GetProfiles(model, VSProfiles, true);
            string title = "Plan Plot files (*.2dv) | *.2dv";
            // The settings dialog is modal and centred on the main window. Any result other than
            // OK closes the new form.
            frmSaveLoadSettings settings = new frmSaveLoadSettings(frm, title, true);
            Utilities.SetControlCenter(this, settings);
            if (settings.ShowDialog(this) == DialogResult.OK)
            {
                // Empty means either no profiles at all or a first profile with no cells. The list
                // is still stored in VSProfiles for the next call, a message is shown, and the
                // form stays open without the plotting events being wired.
                if (chart.Profiles.Count <= 0 || (chart.Profiles.Count > 0 && chart.Profiles[0].CellProfiles.Count <= 0))
                {
                    VSProfiles = chart.Profiles;
                    MessageBox.Show("No profiles have been defined.");
                    return;
                }
                if (chart.Profiles != null && chart.Profiles.Count > 0)
                {
                    Cursor = Cursors.WaitCursor;
                    VSProfiles = chart.Profiles;
                    // These handlers are attached only when profiles exist, so the main window
                    // reacts to property, plot, change and time requests from this form only in
                    // that case.
                    frm.OnPropeties += ShowPropeties;
                    frm.OnPlot2DVView += Plot2DVView;
                    frm.OnChange += ChangeParams2DV;
                    frm.OnTime += OnGoTime;
                    frm.HDRY = model.HydroModule.HDRY;
                    frm.showLPOpt = false;
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                frm.Close();
            }
        }

        /// <summary>
        /// Create a line profile plot of the active model
        /// </summary>
        private void LPPlot(object sender, EventArgs e)
        {
            // Follows the same steps as the vertical slice plot, with three differences. OnTime is
            // hooked before the dialog, profiles are kept in LProfiles, and the form is made
            // visible as soon as the dialog returns OK.
            Model model = (Model)m_manager.ActiveModel;
            if (model == null)
                return;

            int index = timeControl1.Index;
            TrackLogs.InsertCode(21001, "");
            frmPlotLP frm = new frmPlotLP(this, model, Manager);
            frm.OnToggleJulianDates += OnToggleJulianDates;
            EFDCChart chart = frm.EFDC_Chart;
            chart.PrePaint += DrawWaterMark;
            timeControl1.Index = index;
            frm.timeControl1_GlobalCheck(sender, e);
            frm.GotoTimeClicked += OnGotoTime_Click;
            frm.OnTime += OnGoTime;
            frm.SettingTimeFrameClicked += goToTimeStepsToolStripMenuItem_Click;
            frm.Text = frm.ToString();
            chart.Profiles = GetProfiles(model, LProfiles, true);
            string title = "Longitudinal Profile files (*.lpf) | *.lpf";
            frmSaveLoadSettings settings = new frmSaveLoadSettings(frm, title, true);
            Utilities.SetControlCenter(this, settings);
            if (settings.ShowDialog(this) == DialogResult.OK)
            {
                // Visibility is set before the profile check, so the form is already shown when
                // the "No profiles" message appears.
                frm.Visible = true;
                if (chart.Profiles.Count <= 0 || (chart.Profiles.Count > 0 && chart.Profiles[0].CellProfiles.Count <= 0))
                {
                    LProfiles = chart.Profiles;
                    MessageBox.Show("No profiles have been defined.");
                    return;
                }
                if (chart.Profiles != null && chart.Profiles.Count > 0)
                {
                    Cursor = Cursors.WaitCursor;
                    LProfiles = chart.Profiles;
                    // Only the longitudinal profile plotting event is hooked after the profile
                    // check passes.
                    frm.OnPlotLProfiles += PlotLProfiles;
                    frm.showLPOpt = false;
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                frm.Close();
            }
        }

        /// <summary>
        /// Create a vertical profile plot of the active model
        /// </summary>
        private void CreatePlotVP(object sender, EventArgs e)
        {
            // The tracking code and log entry are written before the model check, so they are
            // recorded even when no model is active.
            TrackLogs.InsertCode(6005, "");
            TrackLogs.InsertLog("Create vertical profile plot");
            Model model = (Model)m_manager.ActiveModel;
            if (model == null)
                return;

            int index = timeControl1.Index;
            // Vertical profile plots take no profile list. The form is only wired to the main
            // window, and it is closed when the settings dialog does not return OK.
            frmPlotVP frm = new frmPlotVP(this, model, Manager);
            frm.OnToggleJulianDates += OnToggleJulianDates;
            frm.EFDC_Chart.PrePaint += DrawWaterMark;
            timeControl1.Index = index;
            frm.timeControl1_GlobalCheck(sender, e);
            frm.GotoTimeClicked += OnGotoTime_Click;
            frm.OnTime += OnGoTime;
            frm.SettingTimeFrameClicked += goToTimeStepsToolStripMenuItem_Click;
            frm.Text = frm.ToString();
            string title = "Vertical Profile files (*.vpf) | *.vpf";
            frmSaveLoadSettings settings = new frmSaveLoadSettings(frm, title, true);
            Utilities.SetControlCenter(this, settings);
            if (settings.ShowDialog(this) != DialogResult.OK)
                frm.Close();
        }

        /// <summary>
        /// Create a time series plot of the active model
        /// </summary>
        private void CreatePlotTS(object sender, EventArgs e)
        {
            // Unlike the other plot creators, this one does not save and restore the main time
            // index and does not run the time control check. On OK it shows and activates the
            // form, and on any other result it closes it.
            Model model = (Model)m_manager.ActiveModel;
            if (model == null)
                return;

            TrackLogs.InsertCode(21001, "");
            frmPlotTS frm = new frmPlotTS(this, model, Manager);
            frm.OnToggleJulianDates += OnToggleJulianDates;
            frm.EFDC_Chart.PrePaint += DrawWaterMark;
            frm.Text = frm.ToString();
            string title = "Time Series files (*.ets) | *.ets";
            frmSaveLoadSettings settings = new frmSaveLoadSettings(frm, title, true);
            Utilities.SetControlCenter(this, settings);
            if (settings.ShowDialog(this) == DialogResult.OK)
            {
                frm.Show();
                frm.Activate();
                return;
            }
            frm.Close();
        }

        /// <summary>
        /// Uncheck the zoom and pan tools and reset the mouse mode of the chart
        /// </summary>
        private void ResetAnimation(Form frm)
        {
            // Called before most chart commands. Both toolstrip mouse tools are unchecked for any
            // form, but the mouse mode is reset only when the form is a chart form; any other Form
            // only gets the buttons cleared.
            tbChartZoom.Checked = false;
            tbChartPan.Checked = false;
            if (frm is frmPlotBeltaVia)
                ((frmPlotEEChart)frm).ChangeMouseModeState(MouseMode.None);
            if (frm is frmPlotEEChart)
                ((frmPlotEEChart)frm).ChangeMouseModeState(MouseMode.None);
        }

        /// <summary>
        /// Handles contour commands for an active time series window and ignores all other windows.
        /// The sender must be a ToolStripMenuItem, because its Tag is read through an "as" cast.
        /// </summary>
        private void OptionCalibProcessing(object sender, EventArgs e)
        {
            if (ActiveMdiChild is frmPlotTS)
            {
                var custForm = (frmPlotTS)ActiveMdiChild;
                // curpage1 holds the command code from the Tag, not a page number: 1 shows or
                // hides contours and 2 opens the contour settings.
                int curpage1 = Convert.ToInt16((sender as ToolStripMenuItem).Tag);

                switch (curpage1)
                {
                    case 1: // show contours
                        ResetAnimation(custForm);
                        // Contours are shown or hidden according to the check state of the
                        // mnuShowContours menu item at the moment of the click.
                        custForm.showContour_Click(mnuShowContours.Checked);
                        break;

                    case 2: // contours Settings
                        ResetAnimation(custForm);
                        custForm.contourSettingsToolStripMenuItem_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Dispatches commands for an active calibration vertical-profile window. The codes follow
        /// their own numbering, so the same Tag value can mean different things here and in
        /// OptionTSChartProcessing.
        /// </summary>
        private void OptionCalibVPProcessing(object sender, EventArgs e)
        {
            if (ActiveMdiChild is frmPlotCalibVP)
            {
                var custForm = (frmPlotCalibVP)ActiveMdiChild;
                int typ = 0;
                int curpage = 0;

                if (sender is ToolStripButton)
                    typ = Convert.ToInt16((sender as ToolStripButton).Tag);
                else if (sender is ToolStripMenuItem)
                    typ = Convert.ToInt16((sender as ToolStripMenuItem).Tag);
                else if (sender is ToolStripTextBox)
                    typ = Convert.ToInt16((sender as ToolStripTextBox).Tag);
                else return;
                // The current page and page count are read once here and read again after each
                // paging step below.
                curpage = custForm.curPage();
                int nPages = custForm.nPages();
                switch (typ)
                {
                    case 1:
                        ResetAnimationTS(custForm);
                        custForm.btnOpen_Click(sender, e);
                        break;
                    case 2:
                        ResetAnimationTS(custForm);
                        custForm.btnSave_Click(sender, e);
                        break;
                    case 3:
                        ResetAnimationTS(custForm);
                        custForm.btnSaveAllLayout_Click(sender, e);
                        break;
                    case 4:
                        ResetAnimationTS(custForm);
                        custForm.btnGraphics_Click(sender, e);
                        break;
                    case 5:
                        ResetAnimationTS(custForm);
                        custForm.btnData_Click(sender, e);
                        break;
                    case 6: // import
                        ResetAnimationTS(custForm);
                        custForm.importToolStripMenuItem_Click(sender, e);
                        break;
                    case 7: // export
                        ResetAnimationTS(custForm);
                        custForm.btnExport_Click(sender, e);
                        break;
                    case 8:
                        ResetAnimationTS(custForm);
                        custForm.btnComments_Click(sender, e);
                        break;
                    case 9: // marker
                        ResetAnimationTS(custForm);
                        custForm.btnMarker_Click(sender, e);
                        break;
                    case 10:
                        ResetAnimationTS(custForm);
                        custForm.btnSetting_Click(sender, e);
                        break;
                    case 11:
                        ResetAnimationTS(custForm);
                        custForm.btnApplyStyle_Click(sender, e);
                        break;
                    case 12:
                        ResetAnimationTS(custForm);
                        // The move commands call the form's MoveLeft, MoveDown, MoveUp and
                        // MoveRight methods directly instead of click handlers.
                        custForm.MoveLeft();
                        break;
                    case 13:
                        ResetAnimationTS(custForm);
                        custForm.MoveDown();
                        break;
                    case 14:
                        ResetAnimationTS(custForm);
                        custForm.MoveUp();
                        break;
                    case 15:
                        ResetAnimationTS(custForm);
                        custForm.MoveRight();
                        break;
                    case 16: // btn zoom in
                        ResetAnimationTS(custForm);
                        custForm.btnZoomIn_Click(sender, e);
                        break;
                    case 17:
                        ResetAnimationTS(custForm);
                        custForm.btnZoomOut_Click(sender, e);
                        break;
                    case 18:
                        ResetAnimationTS(custForm);
                        custForm.btnZoomExtents_Click(sender, e);
                        break;
                    case 19:
                        // Assumes the sender is a ToolStripButton. When it is checked, this clears
                        // tbChartZoom. The form's mouse mode is not changed.
                        if ((sender as ToolStripButton).Checked)
                        {
                            tbChartZoom.Checked = false;
                        }
                        break;
                    case 20: // pantool
                        // Assumes the sender is a ToolStripButton. When it is checked, this clears
                        // tbChartPan. The form's mouse mode is not changed.
                        if ((sender as ToolStripButton).Checked)
                        {
                            tbChartPan.Checked = false;
                        }

                        break;
                    case 21: // previous series
                        ResetAnimationTS(custForm);
                        break;
                    case 22: // next series
                        ResetAnimationTS(custForm);
                        break;
                    case 23: // previous chart
                        ResetAnimationTS(custForm);
                        // After stepping back, Next Chart is enabled if pages remain, and Previous
                        // Chart is disabled at chart index 0. Example: at page 1 of 3 with
                        // ChartIdx 0, Previous is disabled and Next is enabled.
                        custForm.btnPreviousSeries_Click(sender, e);
                        curpage = custForm.curPage();
                        nPages = custForm.nPages();
                        if (curpage < nPages) tbCalibVPNextChart.Enabled = true;
                        if (custForm.MTChart.ChartIdx <= 0) tbCalibVPPreviousChart.Enabled = false;
                        txtCalibVPPage.Text = curpage.ToString();
                        break;
                    case 24: // next chart
                        ResetAnimationTS(custForm);
                        custForm.btnNextSeries_Click(sender, e);
                        curpage = custForm.curPage();
                        nPages = custForm.nPages();
                        // Next Chart is enabled only while curpage < nPages, and Previous Chart is
                        // always enabled after a forward step. Example: page 3 of 3 disables Next.
                        if (curpage < nPages) tbCalibVPNextChart.Enabled = true; else tbCalibVPNextChart.Enabled = false;
                        tbCalibVPPreviousChart.Enabled = true;
                        txtCalibVPPage.Text = curpage.ToString();
                        break;
                    case 25:
                        ResetAnimationTS(custForm);
                        // Previous Station is disabled at group 0, and Next Station is enabled
                        // again. The station box and its label are shown only when there is more
                        // than one group.
                        custForm.btnPreviousStation_Click(sender, e);
                        if (custForm.GroupIdx <= 0) tbCalibVPPreviousStation.Enabled = false;
                        tbCalibVPNextStation.Enabled = true;
                        txtCalibVPStation.Visible = custForm.Groups.Count > 1;
                        lblCalibVPStation.Visible = custForm.Groups.Count > 1;
                        // The page controls are hidden when every chart fits on one page. For
                        // example, a 2 x 2 layout (4 slots) with 3 charts hides them. With 6
                        // charts they are shown, starting on page 1 with Previous disabled and
                        // Next enabled.
                        if (custForm.MTChart.nRows * custForm.MTChart.nCols >= custForm.MTChart.ListCharts.Count)
                        {
                            tbCalibVPPreviousChart.Visible = false;
                            tbCalibVPNextChart.Visible = false;
                            txtCalibVPPage.Visible = false;
                        }
                        else
                        {
                            tbCalibVPNextChart.Visible = true;
                            tbCalibVPPreviousChart.Visible = true;
                            tbCalibVPPreviousChart.Enabled = false;
                            tbCalibVPNextChart.Enabled = true;
                            txtCalibVPPage.Visible = true;
                        }
                        txtCalibVPPage.Text = "1";
                        txtCalibVPStation.Text = (custForm.GroupIdx + 1).ToString();
                        break;
                    case 26:
                        ResetAnimationTS(custForm);
                        custForm.btnNextStation_Click(sender, e);
                        // Next Station is disabled once GroupIdx reaches the last index of
                        // TS_General.CalVP. For example, a count of 3 disables it at GroupIdx 2.
                        // The page controls are then updated in the same way as for the
                        // previous-station command.
                        if (custForm.GroupIdx >= TS_General.CalVP.Count - 1) tbCalibVPNextStation.Enabled = false;
                        tbCalibVPPreviousStation.Enabled = true;
                        txtCalibVPStation.Visible = custForm.Groups.Count > 1;
                        lblCalibVPStation.Visible = custForm.Groups.Count > 1;
                        if (custForm.MTChart.nRows * custForm.MTChart.nCols >= custForm.MTChart.ListCharts.Count)
                        {
                            tbCalibVPPreviousChart.Visible = false;
                            tbCalibVPNextChart.Visible = false;
                            txtCalibVPPage.Visible = false;
                        }
                        else
                        {
                            tbCalibVPNextChart.Visible = true;
                            tbCalibVPPreviousChart.Visible = true;
                            tbCalibVPPreviousChart.Enabled = false;
                            tbCalibVPNextChart.Enabled = true;
                            txtCalibVPPage.Visible = true;
                        }
                        txtCalibVPPage.Text = "1";
                        txtCalibVPStation.Text = (custForm.GroupIdx + 1).ToString();


                        break;
                    case 27: //btn Layout
                        ResetAnimationTS(custForm);
                        custForm.btnLayout_Click(sender, e);
                        break;
                    case 28: //btn showGrid
                        ResetAnimationTS(custForm);
                        custForm.btnShowGrid_Click(sender, e);
                        break;
                    case 29: //txtCurPage leave
                        ResetAnimationTS(custForm);
                        // The Enter key handlers below pass the page and station text boxes as the
                        // sender, so their Tags choose between these two codes.
                        custForm.txtCurPage_Leave(sender, e);
                        break;
                    case 30: //txtCurStation go button
                        ResetAnimationTS(custForm);
                        custForm.txtCurStation_Leave(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Enter in the page box runs the calibration dispatcher with txtCalibVPPage as the sender,
        /// whatever control raised the key event. The KeyEventArgs are passed on as plain
        /// EventArgs, and other keys are ignored.
        /// </summary>
        private void ztb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OptionCalibVPProcessing(txtCalibVPPage, e);
            }
        }

        /// <summary>
        /// Enter in the station box does the same with txtCalibVPStation as the sender.
        /// </summary>
        private void ztbCurStation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OptionCalibVPProcessing(txtCalibVPStation, e);
            }
        }

        /// <summary>
        /// Update the Cur Page, Cur Station in the tool strip
        /// </summary>
        public void ShowCurStation(int ipage, int igrp)
        {
            // ipage is shown as given. igrp is zero-based and is shown plus one, so igrp 0 appears
            // as station "1".
            txtCalibVPPage.Text = ipage.ToString();
            txtCalibVPStation.Text = (igrp + 1).ToString();

        }

        private void ResetAnimationTS(frmPlotCalibVP a)
        {
        }
    }
}
