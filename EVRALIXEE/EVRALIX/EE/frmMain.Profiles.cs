/*
 * Opens the longitudinal-profile, vertical-profile and vertical-slice plot windows from the main
 * form, and handles mouse-mode toggling, window arrangement and small option dialogs. The profile
 * handlers share one pattern: take the active model from m_manager, build the plot form and hook
 * it to main-form events, then seed its chart with the profiles saved for that model in LProfiles
 * or VSProfiles through GetProfiles. They next show a selection dialog modally and, on OK, copy
 * its options back into the model, the chart and the saved-profile field before drawing and
 * showing the plot. On cancel the new plot form is closed. CheckLayerPermission decides whether a
 * layer may be added to the model's vertical-profile layers without duplicating one already there.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EE
{
    using EFDC;
    using static EVRALIX.TrackLogs;
    using EVRALIX.EE.Properties;
    using System.Collections.Generic;
    using System.Collections.Concurrent;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Decides whether ly may be added to the model's TS layer set, or to its VP layer set when
        /// IsVPLayers is true. It first filters by parameter group, then rejects a duplicate of an
        /// existing layer. A layer whose ClassOption is -99 counts as matching every class.
        /// Example: an existing TS layer with PSED, LayerOption 1, Level 2 and ClassOption -99
        /// blocks a new PSED layer with LayerOption 1, Level 2 and ClassOption 3. The same new
        /// layer at Level 3 is not blocked by it.
        /// </summary>
        private bool CheckLayerPermission(EFDC_Layer ly, bool IsVPLayers = false)
        {
            Model model = (Model)m_manager.ActiveModel;

            // Starts as false, so the groups listed in the switch below stay rejected; any other
            // group, including a null group from a null ly, becomes allowed.
            bool allowed = false;
            Group? lyType = ly?.Parameter.Group;

            switch (lyType)
            {
                case Group.Hydrodynamics:
                case Group.LPT:
                case Group.SedimentBed:
                case Group.WaterQuality:
                case Group.FLOCCULATION:
                case Group.MERCURY:
                case Group.CARBON:
                    break;
                default:
                    allowed = true;
                    break;
            }

            // For VP layers, Salinity, SURFACE and Fields are forced to allowed. FIELD and a
            // parameter of None are always rejected, and that test runs last, so it overrides the
            // earlier results.
            if (IsVPLayers)
            {
                switch (lyType)
                {
                    case Group.Salinity:
                    case Group.SURFACE:
                    case Group.Fields:
                        allowed = true;
                        break;
                }
                if (lyType == Group.FIELD || ly.Parameter.ID == Parameters.None)
                    allowed = false;
            }

            // A rejected group returns false directly from the final line; only an allowed layer
            // goes on to the duplicate scan.
            if (allowed)
            {
                // TS duplicates are matched on parameter ID and LayerOption, plus Level when the
                // parameter is PSED. PSED layers at different levels therefore coexist, while
                // other parameters allow only one layer per option and class.
                if (!IsVPLayers)
                {
                    foreach (EFDC_Layer layer in model.TSLayers.Layers)
                    {
                        // Existing composite layers also require the same layer Type. Existing
                        // non-composite layers are compared without looking at Type.
                        if (layer.Type == LayerType.TSCOMPOSITE)
                        {
                            if (layer.Type == ly.Type && layer.Parameter.ID == ly.Parameter.ID && layer.Parameter.ID == Parameters.PSED && layer.LayerOption == ly.LayerOption && layer.Level == ly.Level)
                            {
                                if (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99) return false;
                            }
                            if (layer.Type == ly.Type && layer.Parameter.ID == ly.Parameter.ID && layer.Parameter.ID != Parameters.PSED && layer.LayerOption == ly.LayerOption && (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99)) return false;
                        }
                        else
                        {
                            if (layer.Parameter.ID == ly.Parameter.ID && layer.Parameter.ID == Parameters.PSED && layer.LayerOption == ly.LayerOption && layer.Level == ly.Level)
                            {
                                if (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99) return false;
                            }
                            if (layer.Parameter.ID == ly.Parameter.ID && layer.Parameter.ID != Parameters.PSED && layer.LayerOption == ly.LayerOption && 
                                (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99)) return false;
                        }
                    }
                }
                else
                {
                    // VP duplicates ignore LayerOption and Level. Only the parameter ID and class
                    // matter, plus Type when the existing layer is composite.
                    foreach (EFDC_Layer layer in model.VPLayers.Layers)
                    {
                        if (layer.Type == LayerType.TSCOMPOSITE)
                        {
                            if (layer.Type == ly.Type && 
                                layer.Parameter.ID == ly.Parameter.ID &&
                                (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99)) return false;
                        }
                        else
                        {
                            if (layer.Parameter.ID == ly.Parameter.ID && 
                                (layer.ClassOption == ly.ClassOption || layer.ClassOption == -99)) return false;
                        }
                    }
                }
                // No existing layer matched, so the allowed layer is accepted.
                return true;
            }
            return allowed;
        }

        /// <summary>
        /// Returns a new list holding only the profiles whose view layer belongs to model, keeping
        /// their order; InProfiles itself is not changed. Each profile's ViewLayer is cast to
        /// EFDC_Layer to reach its Model.
        /// </summary>
        public List<ChartProfile> GetProfiles(Model model, List<ChartProfile> InProfiles, bool VPSlice = false)
        {
            List<ChartProfile> profiles = new List<ChartProfile>();
            foreach (ChartProfile profile in InProfiles)
                if (model.Equals(((EFDC_Layer)profile.ViewLayer).Model)) profiles.Add(profile);
            return profiles;
        }

        /// <summary>
        /// Merges InProfiles into OutProfiles in place. A profile found in OutProfiles with ==
        /// receives pf1's settings through ApplySetting; any other profile is appended at the end.
        /// </summary>
        public void UpdateProfile(ref List<ChartProfile> OutProfiles, List<ChartProfile> InProfiles)
        {
            bool Existed = false;
            foreach (ChartProfile pf1 in InProfiles)
            {
                // Reset for each incoming profile so one match does not suppress appending a
                // later, unmatched one.
                Existed = false;
                foreach (ChartProfile pf2 in OutProfiles)
                    if (pf1 == pf2)
                    {
                        pf2.ApplySetting(pf1);
                        Existed = true;
                        break;
                    }
                if (!Existed) OutProfiles.Add(pf1);
            }
        }

        /// <summary>
        /// Builds a longitudinal-profile plot for the active model. It preloads the chart with the
        /// model's saved LProfiles and lets the user pick profiles and cells in frmLProfile. On OK
        /// it draws the plot and stores the selection back in LProfiles.
        /// </summary>
        private void mnuLongitudinalProfiles_Click(object sender, System.EventArgs e)
        {
            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;

            if (model == null) return;

            // The time index is captured before the plot form is built and written back
            // afterwards, so the main time control keeps the step the user was on.
            int ti = timeControl1.Index;

            frmPlotLP frm = new frmPlotLP(this, model, m_manager);
            frm.OnToggleJulianDates += new EventHandler(OnToggleJulianDates);
            EFDCChart chart = frm.EFDC_Chart;

            chart.PrePaint += new EventHandler<PaintEventArgs>(DrawWaterMark);
            Cursor = Cursors.WaitCursor;
            timeControl1.Index = ti;
            frm.Text = Resources.RessouceManager.GetResString(Resources.Messages.LProfiles);
            frm.GotoTimeClicked += new EventHandler<EventArgs>(OnGotoTime_Click);
            frm.SettingTimeFrameClicked += new EventHandler<EventArgs>(goToTimeStepsToolStripMenuItem_Click);
            // Only saved profiles that belong to this model are shown to the selection dialog
            // through the chart.
            chart.Profiles = GetProfiles(model, LProfiles);

            // The dialog is seeded with the model's drape file, LP option and IJin values, so the
            // previous choices appear again.
            frmLProfile frmSel = new frmLProfile(model, m_manager, timeControl1.Index, chart);
            frmSel.Drapfile = model.DrapeFile;
            frmSel.LPOpt = model.LPOpt;
            frmSel.Text = Resources.RessouceManager.GetResString(Resources.Messages.LProfiles);
            frmSel.IJin = model.IJin;
            Utilities.SetControlCenter(this, frmSel);
            if (frmSel.ShowDialog(this) == DialogResult.OK)
            {
                TrackLogs.InsertCode(34002, "");
                // An OK with an empty or null selection shows a message and returns, leaving the
                // plot form unshown.
                if (frmSel.Profiles == null || frmSel.Profiles.Count <= 0)
                {
                    MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoProfiles));
                    return;
                }

                if (frmSel.Profiles != null)
                {
                    // The dialog's choices are saved on the model and the chart, and kept in
                    // LProfiles for the next time this menu is used.
                    model.LPOpt = frmSel.LPOpt;
                    model.IJin = frmSel.IJin;
                    frm.EFDC_Chart.DrapeFile = frmSel.Drapfile;
                    frm.EFDC_Chart.Profiles = frmSel.Profiles;
                    LProfiles = frmSel.Profiles;
                    // Converts the main time control's current position to a Julian time against
                    // the model's date base, so the profile is drawn at the displayed step.
                    double julian = timeControl1.GetTime(model.Timing.DateBase);
                    Cursor = Cursors.WaitCursor;
                    frm.LongitudinalProfiles(model, frm.EFDC_Chart, frmSel.ListCells, julian, frmSel.LPOpt, frmSel.IJin, null);
                    // The main title becomes the project title, and the separator plus the run
                    // title is added when a run title exists. With no project title, the run title
                    // is appended to whatever the chart title already held.
                    if (!string.IsNullOrEmpty(model.ProjectTitle)) frm.EFDC_Chart.MainTitle.Text = model.ProjectTitle;
                    if (!string.IsNullOrEmpty(model.RunTitle)) frm.EFDC_Chart.MainTitle.Text += Resources.Messages.Nh + model.RunTitle;
                    frm.Selcells = frmSel.ListCells;
                    frm.OnPlotLProfiles += new EventHandler(PlotLProfiles);
                    frm.OnTime += new EventHandler(OnGoTime);
                    frm.showLPOpt = false;
                    // showLPOpt is cleared first, so this direct call plots without reopening the
                    // selection dialog.
                    PlotLProfiles(frm, e);

                    frm.EFDC_Chart.SubTitle.Visible = false;

                    // When the major tick interval on the distance axis exceeds 1, automatic
                    // precision is turned off and labels use at most four decimals. Scaling and
                    // tick spacing stay automatic.
                    if (frm.EFDC_Chart.BottomAxis.MajorInterval > 1)
                    {
                        frm.EFDC_Chart.BottomAxis.AutoPrecision = false;
                        frm.EFDC_Chart.BottomAxis.Format = "{0:0.####}";
                        frm.EFDC_Chart.BottomAxis.AutoScale = true;
                        frm.EFDC_Chart.BottomAxis.AutoMajor = true;
                        frm.EFDC_Chart.BottomAxis.AutoMinor = true;
                    }
                    frm.UpdateAxis(true, false);

                    Utilities.SetControlCenter(this, frm);


                    frm.Show();
                    frm.Activate();
                }
                else
                {
                    MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoCells));
                }
            }
            else
            {
                // The plot form was created before the dialog, so it is closed when the user
                // cancels.
                frm.Close();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles a map mouse mode from a toolbar button or menu item. The mode number comes from
        /// the sender's Tag, and the sender's Checked state before the click tells whether the mode
        /// is being switched on or off. Senders of any other type are ignored.
        /// </summary>
        private void mnuChangeMouseMode_Click(object sender, EventArgs e)
        {
            int type = 0;
            bool status;
            Image img = null;
            if (sender is ToolStripButton)
            {
                ToolStripButton button = (ToolStripButton)sender;
                type = Convert.ToInt16(button.Tag);
                status = button.Checked;
                img = button.Image;
            }
            else if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem itm = (ToolStripMenuItem)sender;
                type = Convert.ToInt16(itm.Tag);
                status = itm.Checked;
                img = itm.Image;
            }
            else return;

            // Unchecked means the mode is being turned on. The statistics drop-down takes the
            // sender's image and the other toolbars are reset. A Tag of 0 or less changes no mode.
            if (!status)
            {
                ddStatistics.Image = img;
                ToolbarReset(toolStripPlan);
                ToolbarReset(ddStatistics);
                ToolbarReset(ddSelection);
                if (type > 0 && ActiveMdiChild is frmView2D)
                {
                    frmView2D frm = (frmView2D)ActiveMdiChild;
                    frm.ChangeMouseModeState((MouseMode)type);
                    frm.onActiveMode += new EventHandler(OnMapAction);
                }
            }
            else
            {
                // Turning the mode off shows image 5 on the drop-down and returns the active 2D
                // view to plain interaction.
                ddStatistics.ImageIndex = 5;
                if (ActiveMdiChild is frmView2D)
                {
                    frmView2D frm = (frmView2D)ActiveMdiChild;
                    frm.ChangeMouseModeState(MouseMode.INTERACT);
                    frm.onActiveMode += new EventHandler(OnMapAction);
                }
            }

            // The toggle runs after the toolbar resets, so the sender always ends with the
            // opposite of its earlier checked state.
            if (sender is ToolStripButton) ((ToolStripButton)sender).Checked = !status;
            if (sender is ToolStripMenuItem) ((ToolStripMenuItem)sender).Checked = !status;
        }

        /// <summary>
        /// Adds the layer selected in the active 2D view, when permitted, to the model's
        /// vertical-profile layers. It then asks for cells in frmExtractTS and shows a
        /// vertical-profile plot for them. It exits early if the model has no vertical-profile
        /// quantity groups.
        /// </summary>
        private void mnuVerticalProfiles_Click(object sender, EventArgs e)
        {
            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;

            if (model == null) return;

            if (model.Parameters.QuantityGroupsVP().Count < 1)
            {
                MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoTSPlot));
                return;
            }

            TrackLogs.InsertCode(6005, "");

            object varType = null;
            // Defaults to the model's remembered cell selection; an active 2D view replaces it
            // with its own selected cells and supplies the selected layer.
            List<EFDC.Cell> list = model.ListSelCells;
            if (ActiveMdiChild is frmView2D)
            {
                frmView2D view = (frmView2D)ActiveMdiChild;
                list = view.SelectedCells();
                varType = view.SelectedLayer;
            }

            // The layer is copied into a fresh object with the same ID and settings, not added
            // directly. CompositeLayer and CompositeVector are tested before the general case so
            // each copy keeps its concrete type. Copies that fail CheckLayerPermission, such as a
            // duplicate, are not added.
            if (varType is EFDC_Layer)
            {
                if (varType is CompositeLayer)
                {
                    CompositeLayer clayer = new CompositeLayer(((EFDC_Layer)varType).ID);
                    clayer.UpdateSetting(varType);
                    if (CheckLayerPermission(clayer, true))
                    {
                        model.VPLayers.AddLayer(clayer, true, true);
                    }
                }
                else if (varType is CompositeVector)
                {
                    CompositeVector clayer = new CompositeVector(((EFDC_Layer)varType).ID);
                    clayer.UpdateSetting(varType);
                    if (CheckLayerPermission(clayer, true))
                    {
                        model.VPLayers.AddLayer(clayer, true, true);
                    }
                }
                else
                {
                    EFDC_Layer clayer = new EFDC_Layer(((EFDC_Layer)varType).ID);
                    clayer.UpdateSetting(varType);
                    if (CheckLayerPermission(clayer, true))
                    {
                        model.VPLayers.AddLayer(clayer, true, true);
                    }
                }
            }

            frmPlotVP frm = new frmPlotVP(this, model, m_manager);
            EFDCChart chart = frm.EFDC_Chart;
            frmExtractTS frmSelCells = new frmExtractTS(this, m_manager, model, model.VPLayers, chart, list, true);
            Utilities.SetControlCenter(this, frmSelCells);
            // On cancel the plot form is closed at the end; on OK the method shows the form and
            // returns early.
            if (frmSelCells.ShowDialog(this) == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;

                List<EFDC.Cell> cells = frmSelCells.ListCell;
                int ti = timeControl1.Index;
                frm.OnToggleJulianDates += new EventHandler(OnToggleJulianDates);
                chart.PrePaint += new EventHandler<PaintEventArgs>(DrawWaterMark);
                timeControl1.Index = ti;
                // The chosen cells are also saved on the model, so the next call starts from this
                // selection.
                frm.VPLayers = model.VPLayers;
                model.ListSelCells = cells;
                frm.SelCells = cells;
                frm.TimeIndex = timeControl1.Index;
                double time = timeControl1.GetTime(model.Timing.DateBase);
                frm.GotoTimeClicked += new EventHandler<EventArgs>(OnGotoTime_Click);
                frm.OnTime += new EventHandler(OnGoTime);
                frm.SettingTimeFrameClicked += new EventHandler<EventArgs>(goToTimeStepsToolStripMenuItem_Click);
                frm.UpdateSeriesAxis();
                frm.VerticalProfilesPlot(diag, time, true);

                // Window size is the chart size plus a frame allowance, with a taller allowance
                // when the form has no parent. Example: a chart of 600 by 400 gives 616 by 520
                // without a parent and 616 by 469 with one.
                if (frm.Parent == null)
                    frm.Size = new Size(chart.cWidth + 16, chart.cHeight + 120);
                else
                    frm.Size = new Size(chart.cWidth + 16, chart.cHeight + 69);

                TrackLogs.InsertCode(30002, "");
                Cursor = Cursors.Default;
                Utilities.SetControlCenter(this, frm);
                frm.Show();
                frm.Activate();
                return;
            }
            frm.Close();
        }

        /// <summary>
        /// Places the log form at the left edge of the client area, raised by its own height plus
        /// pdY from the bottom. Example: client height 800, form height 200 and pdY 30 give Y =
        /// 570. Location is assigned from Position after ShowForm.
        /// </summary>
        private void mnuStartFrame_Click(object sender, EventArgs e)
        {
            log_frm.Position = new Point(ClientRectangle.Left, ClientRectangle.Height - log_frm.Height - pdY);
            log_frm.ShowForm();
            log_frm.Location = log_frm.Position;

            TrackLogs.InsertCode(42006, "");

        }

        /// <summary>
        /// Opens the window arrangement dialog. Callers may pass a List&lt;object&gt; as sender to
        /// arrange those items instead of the MDI children. Fewer than two items or children means
        /// nothing to arrange, and the dialog is not shown.
        /// </summary>
        public void mnuArrangeWindows_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(42005, "");
            // The usable area is the client size minus the heights of the menu strip, toolbar
            // container, second toolbar and status strip. Example: 900 - 24 - 50 - 25 - 22 = 779
            // pixels high.
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height - menuStripMain.Height - toolStripContainerMain.Height - toolStrip1.Height - statusStrip.Height);

            frmWinMan frm;
            if (sender is List<object>)
            {
                if ((sender as List<object>).Count() < 2) return;
                frm = new frmWinMan(this, rect, (sender as List<object>).ToArray());
            }
            else
            {
                if (this.MdiChildren.Length < 2) return;
                frm = new frmWinMan(this, rect, null);
            }
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }


        /// <summary>
        /// Passes the request to the active child when it is a 2D view, a time-series plot or a 3D
        /// view; other children get no action.
        /// </summary>
        private void mnuManageControl_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(6009, "");

            if (ActiveMdiChild is frmView2D) ((frmView2D)ActiveMdiChild).ManageControls();

            if (ActiveMdiChild is frmPlotTS) ((frmPlotTS)ActiveMdiChild).ManageControls();

            if (ActiveMdiChild is frmView3D) ((frmView3D)ActiveMdiChild).ManageControls();
        }

        /// <summary>
        /// Shows the georeference dialog modally, centred on the main form.
        /// </summary>
        private void mnuOptionsGeoRef_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(39009, "");
            frmGeoRef fGeoRef = new frmGeoRef();
            Utilities.SetControlCenter(this, fGeoRef);
            fGeoRef.ShowDialog(this);
        }

        /// <summary>
        /// Shows the background colour dialog modally, centred on the main form.
        /// </summary>
        private void mnuOptionBGColor_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(39010, "");
            frmColorEdit fColor = new frmColorEdit();
            Utilities.SetControlCenter(this, fColor);
            fColor.ShowDialog(this);
        }

        /// <summary>
        /// Builds a vertical-slice plot for the active model. It preloads the chart with the
        /// model's saved VSProfiles and lets the user choose profiles in frmLProfile opened in
        /// slice mode. On OK it plots and stores the choice back in VSProfiles.
        /// </summary>
        private void mnuVerticalSlice_Click(object sender, EventArgs e)
        {
            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;

            if (model == null) return;

            int ti = timeControl1.Index;

            TrackLogs.InsertCode(21001, "");

            frmPlot2DVView frm = new frmPlot2DVView(this, model, Manager, -1);
            frm.OnToggleJulianDates += new EventHandler(OnToggleJulianDates);
            EFDCChart chart = frm.EFDC_Chart;

            chart.PrePaint += new EventHandler<PaintEventArgs>(DrawWaterMark);
            timeControl1.Index = ti;

            // The menu's sender and arguments are forwarded so the new plot form can set its time
            // control against the global setting.
            frm.timeControl1_GlobalCheck(sender, e);

            frm.GotoTimeClicked += new EventHandler<EventArgs>(OnGotoTime_Click);
            frm.OnTime += new EventHandler(OnGoTime);
            frm.SettingTimeFrameClicked += new EventHandler<EventArgs>(goToTimeStepsToolStripMenuItem_Click);
            frm.Text = frm.ToString();

            chart.Profiles = GetProfiles(model, VSProfiles, true);

            frmLProfile frmSel = new frmLProfile(model, m_manager, timeControl1.Index, chart, true);
            frmSel.Text = Resources.RessouceManager.GetResString(Resources.Messages.VLProfiles);
            frmSel.Drapfile = model.DrapeFile;
            frmSel.LPOpt = model.LPOpt;
            frmSel.IJin = model.IJin;
            Utilities.SetControlCenter(this, frmSel);

            if (frmSel.ShowDialog(this) == DialogResult.OK)
            {
                // A selection is treated as empty when there are no profiles or the first profile
                // has no cells. It is still saved in VSProfiles before the message, so the empty
                // choice is remembered.
                if (frmSel.Profiles.Count <= 0 || (frmSel.Profiles.Count > 0 && frmSel.Profiles[0].CellProfiles.Count <= 0))
                {
                    VSProfiles = frmSel.Profiles;
                    MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoVSlices));
                    return;
                }

                if (frmSel.Profiles != null && frmSel.Profiles.Count > 0)
                {
                    Cursor = Cursors.WaitCursor;
                    model.LPOpt = frmSel.LPOpt;
                    model.IJin = frmSel.IJin;
                    frm.EFDC_Chart.IJin = frmSel.IJin;
                    frm.EFDC_Chart.LPOpt = frmSel.LPOpt;
                    frm.EFDC_Chart.DrapeFile = frmSel.Drapfile;
                    frm.EFDC_Chart.Profiles = frmSel.Profiles;
                    VSProfiles = frmSel.Profiles;
                    if (frm.EFDC_Chart.Profiles.Count > 0)
                    {
                        frm.OnPropeties += new EventHandler(ShowPropeties);
                        frm.OnPlot2DVView += new EventHandler(Plot2DVView);
                        frm.OnChange += new EventHandler(ChangeParams2DV);
                        // The dry-depth threshold from the hydrodynamic module is handed to the
                        // plot form.
                        frm.HDRY = model.HydroModule.HDRY;
                        frm.showLPOpt = false;
                        // Called with showLPOpt already false, so the selection dialog is not
                        // opened a second time.
                        Plot2DVView(frm, e);
                        Cursor = Cursors.WaitCursor;
                        frm.EFDC_Chart.SubTitle.Visible = false;
                        frm.UpdateTime(timeControl1.UseGlobal, timeControl1.Value, true, null);
                        // Joins the titles with the separator only when both exist. Example:
                        // project "A" and run "B" give "A" + separator + "B", project "A" with no
                        // run gives "A", and no project with run "B" gives "B".
                        frm.EFDC_Chart.MainTitle.Text = (string.IsNullOrEmpty(model.ProjectTitle) || string.IsNullOrEmpty(model.RunTitle)) ? model.ProjectTitle : model.ProjectTitle + Resources.Messages.Nh;
                        frm.EFDC_Chart.MainTitle.Text += model.RunTitle;
                        
                        if (frm.EFDC_Chart.BottomAxis.MajorInterval > 1)
                        {
                            frm.EFDC_Chart.BottomAxis.AutoPrecision = false;
                            frm.EFDC_Chart.BottomAxis.Format = "{0:0.####}";
                            // Unlike the longitudinal plot, axis scaling is switched to manual
                            // here once the major interval exceeds 1.
                            frm.EFDC_Chart.BottomAxis.AutoScale = false;
                        }
                        frm.UpdateAxis_Profiles(true, false);                        
                        frm.Show();
                    }
                    else
                    {
                        MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoVSlices));
                    }
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                // The plot form was created before the dialog, so it is closed when the user
                // cancels.
                frm.Close();
            }
        }

        /// <summary>
        /// Re-runs slice selection for an existing vertical-slice form passed as sender. It repeats
        /// the checks of the vertical-slice menu, but wires no events and sets no title or axis
        /// format. Cancelling leaves the form unchanged, and the usage code is logged before the
        /// sender type is checked.
        /// </summary>
        private void LModeChangeMnu_Click(object sender, System.EventArgs e)
        {
            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;

            if (model == null) return;

            int ti = timeControl1.Index;

            TrackLogs.InsertCode(21001, "");

            if (!(sender is frmPlot2DVView)) return;

            frmPlot2DVView frm = sender as frmPlot2DVView;

            EFDCChart chart = frm.EFDC_Chart;

            timeControl1.Index = ti;

            frm.Text = frm.ToString();

            frmLProfile frmSel = new frmLProfile(model, m_manager, timeControl1.Index, chart, true);
            frmSel.Text = Resources.RessouceManager.GetResString(Resources.Messages.VLProfiles);
            frmSel.Drapfile = model.DrapeFile;
            frmSel.LPOpt = model.LPOpt;
            frmSel.IJin = model.IJin;
            Utilities.SetControlCenter(this, frmSel);

            if (frmSel.ShowDialog(this) == DialogResult.OK)
            {
                if (frmSel.Profiles.Count <= 0 || (frmSel.Profiles.Count > 0 && frmSel.Profiles[0].CellProfiles.Count <= 0))
                {
                    VSProfiles = frmSel.Profiles;
                    MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoVSlices));
                    return;
                }

                if (frmSel.Profiles != null && frmSel.Profiles.Count > 0)
                {
                    Cursor = Cursors.WaitCursor;
                    model.LPOpt = frmSel.LPOpt;
                    model.IJin = frmSel.IJin;
                    frm.EFDC_Chart.IJin = frmSel.IJin;
                    frm.EFDC_Chart.LPOpt = frmSel.LPOpt;
                    frm.EFDC_Chart.DrapeFile = frmSel.Drapfile;
                    frm.EFDC_Chart.Profiles = frmSel.Profiles;
                    VSProfiles = frmSel.Profiles;
                    if (frm.EFDC_Chart.Profiles.Count > 0)
                    {
                        // Replots the existing form with the new profiles, then reapplies the time
                        // and axis settings.
                        Plot2DVView(frm, e);
                        Cursor = Cursors.WaitCursor;
                        frm.UpdateTime(timeControl1.UseGlobal, timeControl1.Value, true, null);
                        frm.UpdateAxis_Profiles(true, false);
                        frm.Show();
                    }
                    else
                    {
                        MessageBox.Show(Resources.RessouceManager.GetResString(Resources.Messages.NoVSlices));
                    }
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Handler for a plot form's replot request. Only senders that are a time-series plot or a
        /// chart settings form are handled. When the form's showLPOpt flag is set, the slice
        /// selection dialog opens on the form's current profile, and on OK the new selection is
        /// written to the model, the chart and VSProfiles.
        /// </summary>
        public void Plot2DVView(object sender, EventArgs e)
        {
            if (!(sender is frmPlotTS) && !(sender is frmChartViewSetting)) return;

            EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;
            frmPlot2DVView frm = sender as frmPlot2DVView;

            if (frm.showLPOpt)
            {
                frmLProfile frmSel = new frmLProfile(model, m_manager, timeControl1.Index, frm.EFDC_Chart, true);
                frmSel.Text = Resources.RessouceManager.GetResString(Resources.Messages.VLProfiles);
                Cursor = Cursors.WaitCursor;
                // The chart's iProfile counts from 1 and the dialog's index from 0, so profile 1
                // selects entry 0.
                frmSel.SelPrf = frm.EFDC_Chart.iProfile - 1;
                frmSel.setSelectedProfile();
                // The flag is cleared before the dialog opens, so the next request skips the
                // dialog unless the form sets it again.
                frm.showLPOpt = false;
                frm.HDRY = model.HydroModule.HDRY;
                Utilities.SetControlCenter(this, frmSel);

                if (frmSel.ShowDialog(this) == DialogResult.OK)
                {
                    // A cancelled dialog, or one returning no profiles, leaves the current
                    // selection in place.
                    if (frmSel.Profiles != null && frmSel.Profiles.Count > 0)
                    {
                        model.LPOpt = frmSel.LPOpt;
                        model.IJin = frmSel.IJin;
                        frm.EFDC_Chart.IJin = frmSel.IJin;
                        frm.EFDC_Chart.LPOpt = frmSel.LPOpt;
                        frm.EFDC_Chart.DrapeFile = frmSel.Drapfile;
                        frm.EFDC_Chart.Profiles = frmSel.Profiles;
                        VSProfiles = frmSel.Profiles;
                    }
                }
            }
            // Restores the cursor even when no dialog was shown; the callers in this file set the
            // wait cursor again after calling this.
            Cursor = Cursors.Default;
        }
    }
}
