/*
 * Handles the main MDI window's menu, toolbar and shortcut events. Most handlers first check for a
 * model manager, an active model or a suitable active child window. They then either forward the
 * action to that window or open a dialog centred on this form. ControlsIC sets which cell-editing
 * items are available from the time index, unit system, layer and selection, and OnMapAction makes
 * the menus follow the mouse mode chosen inside a 2D view. UpdateToolLayout places the top tool
 * strips in one row, while the time-based handlers read the current time from timeControl1 and the
 * model from m_manager or ActiveModel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

using EVRALIX.EFDC;
using PelriRio;

namespace EVRALIX.EE
{
    public partial class frmMain : Form
    {
        #region Controls
        /// <summary>
        /// Sets the enabled and checked state of the cell-editing menu items. lyr may be any
        /// object, but only an EFDC_Layer is examined, and selection is compared against 1 to
        /// decide whether the commands for a single target (cell selection, edit values, IDW) stay
        /// available.
        /// </summary>
        public void ControlsIC(int timeIdx, object lyr, int selection = 0)
        {
            // Any positive time index or a unit system other than EnglishUnit takes this branch,
            // for example timeIdx 3 in English units. It disables every editing item, clears the
            // edit and IDW checks and turns off IsEditable on an EFDC layer so the map stops
            // accepting edits.
            if (timeIdx > 0 || m_unit != UnitSystem.EnglishUnit)
            {
                mnuEditCellValues.Enabled = false;
                mnuInterpolateIDW.Enabled = false;
                mnuSetSelectedToZero.Enabled = false;
                mnuFillMissingValues.Enabled = false;
                mnuSetIJSlopes.Enabled = false;
                mnuGeneratePolygon.Enabled = false;
                mnuCreateLineData.Enabled = false;

                mnuEditCellValues.Checked = false;
                mnuInterpolateIDW.Checked = false;

                if (lyr != null && lyr is EFDC_Layer)
                {
                    ((EFDC_Layer)lyr).IsEditable = false;
                    // With the layer no longer editable, the mouse-mode drop-down goes back to the
                    // arrow image.
                    ddMouseMode.Image = mnuMouseArrow.Image;
                }

                // Returning early leaves mnuCellSelection and mnuVolume in whatever state they
                // were already in.
                return;
            }

            // eep (IsEditable called with false) and ept (called with true) both stay false unless
            // the layer is an editable EE_Surface with a parameter. They gate different items
            // below: ept gates editing of cell values, eep gates the rest.
            bool eep = false;
            bool ept = false;
            if (lyr != null && lyr is EFDC_Layer)
            {
                EFDC_Layer weffLayer = (EFDC_Layer)lyr;
                if (weffLayer.Parameter != null)
                {
                    // Volume statistics are enabled only for parameters in the WEFF or WWPP
                    // groups. A layer without a parameter leaves mnuVolume unchanged.
                    mnuVolume.Enabled = weffLayer.Parameter.Group == EFDC.Group.WEFF || weffLayer.Parameter.Group == EFDC.Group.WWPP;

                    // Both flags need the layer's IsEditable set and the layer to be an
                    // EE_Surface. Any other EFDC_Layer leaves them false, which disables every
                    // editing item below.
                    if (weffLayer.IsEditable && lyr is EVRALIX.EFDC.EE_Surface)
                    {
                        eep = EE_EditCell.IsEditable((EVRALIX.EFDC.EE_Surface)lyr, false);
                        ept = EE_EditCell.IsEditable((EVRALIX.EFDC.EE_Surface)lyr, true);
                    }
                }
            }

            // For selection 0 or 1, cell selection, edit and IDW stay available. For selection 2
            // or more they are disabled even on an editable layer, while the remaining items
            // depend on eep alone. Example: eep true, ept true and selection 2 give edit and IDW
            // disabled but set-to-zero and fill-missing enabled.
            mnuCellSelection.Enabled = selection <= 1;
            // The ternary reduces to selection <= 1, so editing cell values needs both ept and a
            // selection no greater than 1.
            mnuEditCellValues.Enabled = ept && !((selection > 1) ? true : false);
            mnuInterpolateIDW.Enabled = eep && !((selection > 1) ? true : false);
            mnuSetSelectedToZero.Enabled = eep;
            mnuFillMissingValues.Enabled = eep;
            mnuSetIJSlopes.Enabled = eep;
            mnuGeneratePolygon.Enabled = eep;
            mnuCreateLineData.Enabled = eep;


            // When nothing is editable the mouse-mode drop-down falls back to the arrow image;
            // otherwise its current image is kept.
            if (!eep)
                ddMouseMode.Image = mnuMouseArrow.Image;

        }

        #endregion

        #region Events

        /// <summary>
        /// Subscribed to a 2D view's onActiveMode event in tsmiLineCalib_Click. It checks the menu
        /// item matching the view's new mouse mode and shows that item's image on the matching
        /// drop-down. Senders other than frmView2D are ignored.
        /// </summary>
        private void OnMapAction(object sender, EventArgs e)
        {
            if (!(sender is frmView2D))
                return;

            frmView2D view2d = sender as frmView2D;

            switch (view2d.ActiveMode)
            {
                case MouseMode.Pan:
                    // Pan only checks its own item. Unlike the selection modes, it leaves the
                    // polygon tool and both drop-down images as they are.
                    mnuMousePan.Checked = true;
                    break;
                case MouseMode.SelectCell:
                    // Each selection mode resets the polygon tool first, then checks its item and
                    // puts that item's image on ddSelection.
                    ResetPolyTool();
                    mnuSelectCells.Checked = true;
                    ddSelection.Image = mnuSelectCells.Image;
                    break;
                case MouseMode.SelectPolygon:
                    ResetPolyTool();
                    mnuSelectPolygon.Checked = true;
                    ddSelection.Image = mnuSelectPolygon.Image;
                    break;
                case MouseMode.SelectVZ:
                    ResetPolyTool();
                    mnuSelectVerticalZone.Checked = true;
                    ddSelection.Image = mnuSelectVerticalZone.Image;
                    break;
                case MouseMode.SelectWind:
                    ResetPolyTool();
                    mnuSelectWindCells.Checked = true;
                    ddSelection.Image = mnuSelectWindCells.Image;
                    break;
                // Modification modes reset the other tool group through ToolbarReset and show the
                // chosen item on ddStatistics.
                case MouseMode.Select2DEQG:
                    ToolbarReset(ddStatistics);
                    mnuStatsGeneral.Checked = true;
                    ddStatistics.Image = mnuStatsGeneral.Image;
                    break;
                case MouseMode.BalanceModification:
                    ToolbarReset(ddStatistics);
                    mnuStatsVolume.Checked = true;
                    ddStatistics.Image = mnuStatsVolume.Image;
                    break;
                case MouseMode.TopoModification:
                    ToolbarReset(ddStatistics);
                    mnuStatsAverageDepth.Checked = true;
                    ddStatistics.Image = mnuStatsAverageDepth.Image;
                    break;
                case MouseMode.WindWaterTransport:
                    ToolbarReset(ddStatistics);
                    mnuStatsArea.Checked = true;
                    ddStatistics.Image = mnuStatsArea.Image;
                    break;
                case MouseMode.ModelingDesign:
                    ToolbarReset(ddStatistics);
                    mnuStatsAreaWeighted.Checked = true;
                    ddStatistics.Image = mnuStatsAreaWeighted.Image;
                    break;
                // These modes change no menu state, so the items checked for the previous mode
                // stay checked.
                case MouseMode.Zoom:
                case MouseMode.SelectPoint:
                case MouseMode.SelectLine:
                case MouseMode.SelectPolyline:
                case MouseMode.SelectRectangle:
                case MouseMode.MeasureDistance:
                case MouseMode.MeasureArea:
                    break;
                // Any mode not listed resets both groups and falls back to the first modification
                // item (mnuStatsGeneral), the same state as Select2DEQG.
                default:
                    ResetPolyTool();
                    ToolbarReset(ddStatistics);
                    mnuStatsGeneral.Checked = true;
                    ddStatistics.Image = mnuStatsGeneral.Image;
                    break;
            }
        }

        /// <summary>
        /// Modifiers must equal Control exactly, so Ctrl+Shift+A does not match. Ctrl+A restores a
        /// minimized active child window and otherwise calls ShowActiveModel(true); without an
        /// active child it does nothing.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A && m_activeChildForm != null)
            {
                if (m_activeChildForm.WindowState == FormWindowState.Minimized)
                {
                    m_activeChildForm.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.ShowActiveModel(true);
                }
            }
        }

        /// <summary>
        /// Reuses an open MDI report window whose Tag is "Shortcut_Keys" instead of opening a
        /// second one. Whether that window is new or reused, the help file is loaded into it again
        /// and the window is shown.
        /// </summary>
        public void ShowShortcutKeys(string helpFile)
        {
            string formname = "Shortcut_Keys";
            frmReport frep = null;
            foreach (Form item in this.MdiChildren)
            {
                // The Tag is type-checked as a string before comparing, so report windows with
                // other Tag values are skipped.
                if (item is frmReport
                    && item.Tag is string
                    && ((string)item.Tag) == formname)
                {
                    frep = (frmReport)item;
                    break;
                }
            }

            if (frep == null)
            {
                frep = new frmReport(this, formname);
            }
                    
            // The Tag is set on both new and reused windows, so the next call finds this one by
            // the same name.
            frep.Tag = formname;
            frep.MdiParent = this;
            // frmReport.DocPath turns the help file name into the path that gets loaded.
            frep.LoadFile(frmReport.DocPath(helpFile));
            frep.Show();
        }


        private void MenuItemRightclick_CopyWorkpath(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ActiveModel != null)
            {
                // Copies the model work path on right-click when a model is loaded.
                CommonLib.ClipboardSetText(ActiveModel.WorkPath);
            }
        }

        private void lblMenuItem_MouseDown_Copy(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Copies the clicked item's own caption to the clipboard. The sender must be a
                // ToolStripMenuItem for the cast to give a usable item.
                Clipboard.SetText((sender as ToolStripMenuItem).Text);
            }
        }
        /// <summary>
        /// Each call ensures a single MouseDown handler, so one right-click copies the text once.
        /// </summary>
        private void ohterDocumentation_MouseClickRightShowMessage(object sender, MouseEventArgs e)
        {
            (sender as ToolStripMenuItem).MouseDown -= new MouseEventHandler(lblMenuItem_MouseDown_Copy);
            (sender as ToolStripMenuItem).MouseDown += new MouseEventHandler(lblMenuItem_MouseDown_Copy);
        }

        private void tsmiMassBalance_Click(object sender, EventArgs e)
        {
            // Needs both a model manager and an active model; without either the click does
            // nothing. The mass balance form opens modeless with this window as owner, while water
            // balance below opens modal.
            if (m_manager == null || ActiveModel == null)
                return;
            EVRALIX.TrackLogs.InsertCode(39004);
            frmMassBalance frmMassBalance = new frmMassBalance(this, ActiveModel);
            Utilities.SetControlCenter(this, frmMassBalance);
            frmMassBalance.Show(this);
        }

        private void tsmiWaterBalance_Click(object sender, EventArgs e)
        {
            if (m_manager == null || ActiveModel == null)
                return;
            frmWaterBalance frmWaterBalance = new frmWaterBalance(this, ActiveModel);
            Utilities.SetControlCenter(this, frmWaterBalance);
            // ShowDialog blocks this window until the water balance dialog closes.
            frmWaterBalance.ShowDialog(this);
        }


        private void tsmiChemicalBalance_Click(object sender, EventArgs e)
        {
            if (m_manager == null || ActiveModel == null)
                return;
            // Chemical balance uses frmMassLoading and, like mass balance, opens modeless with
            // this window as owner.
            frmMassLoading frmMassLoading = new frmMassLoading(this, ActiveModel);
            Utilities.SetControlCenter(this, frmMassLoading);
            frmMassLoading.Show(this);
        }


        private void tsmiTimeSerinesChart_Click(object sender, EventArgs e)
        {
            // Opens an empty time-series plot. TSPlotType is set to BlankTSPlot before showing,
            // and the chart's PrePaint event draws this form's watermark on each paint.
            frmPlotTS frm = new frmPlotTS(this, ActiveModel);
            // The Julian-date handler is subscribed once on the form, so it runs once per toggle.
            frm.OnToggleJulianDates += new EventHandler(this.OnToggleJulianDates);
            ((BeltaVia)frm.EFDC_Chart).PrePaint += new System.EventHandler<PaintEventArgs>((this as frmMain).DrawWaterMark);
            frm.TSPlotType = TimeSeriesPlotType.BlankTSPlot;
            Utilities.SetControlCenter(this, frm);
            frm.Show();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(43002);
            // Shows the splash screen modally as the About box, passing the current license object
            // m_lic.
            frmSplashScreen frm = new frmSplashScreen(m_lic, false);
            frm.ShowDialog(this);
        }

        private void tsmiManageLicense_Click(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(43003);
            // While open, the license manager can refresh the title through UpdateTitle. After it
            // closes, the title, the dongle check and the demo menu are refreshed in that order,
            // so they reflect any license change made in the dialog.
            frmLicMan frmLic = new frmLicMan(m_lic);
            frmLic.UpdateTitle += new EventHandler(UpdateTitle);
            Utilities.SetControlCenter(this, frmLic);
            frmLic.ShowDialog(this);
            SetTitleText();
            CheckDongleWorker();
            CheckDemoMenu();
        }
        /// <summary>
        /// Event adapter that lets frmLicMan refresh this window's title text.
        /// </summary>
        public void UpdateTitle(object sender, EventArgs e)
        {
            SetTitleText();
        }
        private void outputCheck(object sender, EventArgs e)
        {
            // Opens the output check window modeless, with no owner, for the current model
            // manager.
            frmEFDCCheckOutput ff = new frmEFDCCheckOutput(this.m_manager);
            ff.Show();
        }

        /// <summary>
        /// Opens a file that exists with the program stored in the Documentation setting. If that
        /// setting is empty, explorer opens it instead. A file that does not exist is ignored with
        /// no message.
        /// </summary>
        private void Open_Document(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                string defaultProgram = CommonLib.GetSetting("Documentation", string.Empty);
                if (defaultProgram != string.Empty)
                {
                    // The path is wrapped in quotes so a path with spaces reaches the configured
                    // program as a single argument.
                    System.Diagnostics.Process.Start(defaultProgram, "\"" + fileName + "\"");
                }
                else
                {
                    System.Diagnostics.Process.Start("explorer", fileName);
                }
            }
        }

        private void openDocument(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(39001);
            // The menu item's Tag holds the document path. With a model loaded, it is combined
            // with WorkPath: Tag "notes.pdf" becomes WorkPath\notes.pdf, while a rooted Tag is
            // returned unchanged by Path.Combine.
            string doc = Convert.ToString((sender as ToolStripMenuItem).Tag);
            if (ActiveModel != null)
                doc = System.IO.Path.Combine(ActiveModel.WorkPath, doc);
            this.Open_Document(doc);
        }

        private void btnUserFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open Document";
                dlg.Filter = "Documents (*.*)|*.*";
                // The dialog starts in the model folder when a model is loaded, otherwise in the
                // saved working folder.
                if (ActiveModel != null)
                    dlg.InitialDirectory = ActiveModel.WorkPath;
                else
                    dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Open_Document(dlg.FileName);
                    // The chosen file's folder is saved as the working folder, so the next dialog
                    // without a model starts there.
                    FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or from starting the process are shown in a message box
                // instead of being passed to the caller.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards to the active 2D view. It does nothing when the active child is any other kind
        /// of window, as do the handlers that follow.
        /// </summary>
        private void OnGeneratePolyline(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
                (this.ActiveMdiChild as frmView2D).GeneratePolygonFromSelectedCells();
        }

        private void OnCreateLineData(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                (this.ActiveMdiChild as frmView2D).GeneratePolygonFromSelectedCells();
                EVRALIX.TrackLogs.InsertCode(10007);
            }
        }

        /// <summary>
        /// Clears the selected values in the active 2D view, then logs the usage code only when a
        /// 2D view handled the call.
        /// </summary>
        private void OnFillRowColumnWithZero(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                (this.ActiveMdiChild as frmView2D).DeleteSelectedValues();
                EVRALIX.TrackLogs.InsertCode(9004);
            }
        }

        private void OnMKeyAction(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                (this.ActiveMdiChild as frmView2D).FillMissingValues();
            }
        }

        private void OnIKeyAction(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                (this.ActiveMdiChild as frmView2D).SetIJSlopes();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the first MDI child whose runtime type equals type exactly, or null. Subclasses
        /// of type do not match, because the Type objects are compared directly.
        /// </summary>
        public object FindWindow(System.Type type)
        {
            foreach (Form f in this.MdiChildren)
            {
                if (type.Equals(f.GetType()))
                {
                    return f;
                }
            }
            return null;
        }
        /// <summary>
        /// Pushes the time control's current value and play state to every 2D and 3D view. Chart
        /// and report windows are skipped.
        /// </summary>
        public void UpdateAllViewers()
        {
            // update Plan view
            foreach (Form frm in this.MdiChildren)
            {
                if (frm is frmView2D)
                    (frm as frmView2D).UpdateTime(true, timeControl1.Value, timeControl1.Play);
                else if (frm is frmView3D)
                    (frm as frmView3D).UpdateTime(true, timeControl1.Value, timeControl1.Play);
            }
        }
        /// <summary>
        /// Builds the top tool row by hand. Every strip gets a fixed width, and a running x moves
        /// past a strip only when it is visible, so hidden strips leave no gap.
        /// </summary>
        private void UpdateToolLayout(bool showToolForceUpdate = false)
        {
            try
            {
                int gap = 8;
                int x = 0;
                int y = 0;
                int h = this.menuStripMain.Height;
                int TW = 28;
                // Strip height is the label font height plus 6, with TW (28) as the minimum. A 15
                // px font gives 21, raised to 28; a 25 px font gives 31.
                h = this.lblActiveModel.Font.Height + 6; h = h < TW ? TW : h;
                this.toolStripContainerMain.Dock = DockStyle.Top;
                // Layout is suspended while strips are removed, re-added and placed, then resumed
                // once at the end.
                this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
                // Each strip is held to its width below, a hidden one to 1 px, before it joins the row: a
                // panel may lay a strip out at its preferred width, hidden or not, and put a strip that does
                // not fit on a row of its own (Mono does), past the one row the panel shows.
                toolStrip2.MinimumSize = toolStrip2.MaximumSize = new System.Drawing.Size(350, h);
                toolStripPlan.MaximumSize = new System.Drawing.Size(toolStripPlan.Visible ? 495 : 1, h);
                toolStrip3D.MaximumSize = new System.Drawing.Size(toolStrip3D.Visible ? 500 : 1, h);
                toolStripChart.MaximumSize = new System.Drawing.Size(toolStripChart.Visible ? 600 : 1, h);
                toolStripCalibVP.MaximumSize = new System.Drawing.Size(toolStripCalibVP.Visible ? 555 : 1, h);
                // Clearing and re-adding the strips fixes their order in the panel. toolStrip1
                // goes into the content panel instead, and toolStrip2 is then moved to child index
                // 1.
                this.toolStripContainerMain.TopToolStripPanel.Controls.Clear();
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStrip2);
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripPlan);
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStrip3D);
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripChart);
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripCalibVP);
                this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.timeControl1);
                this.toolStripContainerMain.ContentPanel.Controls.Add(this.toolStrip1);
                this.toolStripContainerMain.TopToolStripPanel.Controls.SetChildIndex(this.toolStrip2, 1);

                y = 0;
                toolStrip1.Location = new System.Drawing.Point(3, y);
                toolStrip2.Size = new System.Drawing.Size(350, h);
                toolStrip2.Location = new System.Drawing.Point(3, y);
                toolStrip2.Left = 3;
                // x holds the left edge of the next strip. toolStrip2 spans 3 to 353, so with the
                // 8 px gap the plan strip starts at 361.
                x = toolStrip2.Right + gap;

                toolStripPlan.AutoSize = false;
                toolStripPlan.Location = new System.Drawing.Point(x, y);
                toolStripPlan.Size = new System.Drawing.Size(495, h);
                // A hidden strip is still placed at x but does not advance it, so the next visible
                // strip takes its place. With the plan strip hidden and 3D visible, 3D starts at
                // 361 and the chart at 869.
                if (toolStripPlan.Visible) x = toolStripPlan.Right + gap;

                toolStrip3D.AutoSize = false;
                toolStrip3D.Location = new System.Drawing.Point(x, y);
                toolStrip3D.Size = new System.Drawing.Size(500, h);
                if (toolStrip3D.Visible) x = toolStrip3D.Right + gap;

                toolStripChart.AutoSize = false;
                toolStripChart.Location = new System.Drawing.Point(x, y);
                toolStripChart.Size = new System.Drawing.Size(600, h);
                if (toolStripChart.Visible) x = toolStripChart.Right + gap;

                toolStripCalibVP.AutoSize = false;
                toolStripCalibVP.Location = new System.Drawing.Point(x, y);
                toolStripCalibVP.Size = new System.Drawing.Size(555, h);
                if (toolStripCalibVP.Visible) x = toolStripCalibVP.Right + gap;

                timeControl1.Location = new System.Drawing.Point(x, y);
                timeControl1.Size = new System.Drawing.Size(540, h);
                x = timeControl1.Right + gap;

                this.toolStrip2.Left = 3;
                this.toolStripContainerMain.TopToolStripPanel.ResumeLayout();
            }
            catch { }
        }

        #endregion

        #region View Menu Item Events
        /// <summary>
        /// Re-runs the tool strip layout after logging, as do the toolbar and status bar handlers
        /// below.
        /// </summary>
        private void tsmiDocking_Click(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(39012);
            UpdateToolLayout(false);
        }

        private void tsmiCreateCurvilinearGridGeometryAction_Click(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(4005);
            frmModelNesting frmNesting = new frmModelNesting(m_manager);
            Utilities.SetControlCenter(this, frmNesting);
            frmNesting.ShowDialog(this);
        }

        private void tsmiAreaCurve_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
                (this.ActiveMdiChild as frmView2D).GeneralStatistics();
        }

        private void OnVolume_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
                (this.ActiveMdiChild as frmView2D).GeneralStatisticsVolume();
        }
        private void tsmiToolBar_Click(object sender, EventArgs e)
        {
            UpdateToolLayout(false);
        }

        private void StatusBarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            UpdateToolLayout(false);
        }
       
        /// <summary>
        /// Each arrangement handler applies one MdiLayout to the MDI children and then logs its own
        /// usage code.
        /// </summary>
        private void tileWindowsClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
            EVRALIX.TrackLogs.InsertCode(42001);
        }

        private void tileHorizontallyClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
            EVRALIX.TrackLogs.InsertCode(42002);
        }

        private void tileVerticallyClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
            EVRALIX.TrackLogs.InsertCode(42003);
        }

        private void cascadeClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
            EVRALIX.TrackLogs.InsertCode(42004);
        }

        /// <summary>
        /// Saves the position of the active child under its Name, or of this window under the
        /// application name when no child is active. loadControlCenter_Click reads back the same
        /// keys.
        /// </summary>
        private void tsmiSetCenter_Click(object sender, EventArgs e)
        {
            Form frm = this.ActiveMdiChild;
            if (frm != null)
            {
                EVRALIX.CommonLib.SaveSetting(frm.Name, frm);
            }
            else
            {
                EVRALIX.CommonLib.SaveSetting(EVRALIX.CommonLib.AppName, this);
            }
            MessageBox.Show("The current location of selected window is set to center.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            EVRALIX.TrackLogs.InsertCode(42007);
        }

        /// <summary>
        /// Restores the position saved by tsmiSetCenter_Click for the active child, or for this
        /// window when none is active.
        /// </summary>
        private void loadControlCenter_Click(object sender, EventArgs e)
        {
            Form frm = this.ActiveMdiChild;
            if (frm != null)
            {
                EVRALIX.CommonLib.GetSetting(frm.Name, frm);
            }
            else
            {
                EVRALIX.CommonLib.GetSetting(EVRALIX.CommonLib.AppName, this);
            }
            EVRALIX.TrackLogs.InsertCode(42008);
        }

        #endregion

        #region Execute Menu Events
        /// <summary>
        /// Opens the time-frame dialog for the active longitudinal, vertical or 2D vertical plot.
        /// On OK, the plot rebuilds its frames at the current time. A null model ends the handler
        /// before any dialog, and other window types get no dialog.
        /// </summary>
        private void resetTime(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            if (model == null) return;
            // The time is read before the dialog, relative to the model's base date, so it is the
            // time control value at the moment of the click.
            double time = timeControl1.GetTime(model.Timing.DateBase);
            if (this.ActiveMdiChild is frmPlotLP)
            {
                frmPlotLP frm = this.ActiveMdiChild as frmPlotLP;
                frm_TimeFrame dlg = new frm_TimeFrame(frm, model, frm.TimeFrames, null);
                Utilities.SetControlCenter(frm, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    frm.UpdateTimeFrames(true, time);

                    EVRALIX.TrackLogs.InsertCode(35005);
                }
            }
            else if (this.ActiveMdiChild is frmPlotVP)
            {
                frmPlotVP frm = this.ActiveMdiChild as frmPlotVP;
                frm_TimeFrame dlg = new frm_TimeFrame(frm, model, frm.TimeFrames, null);
                Utilities.SetControlCenter(frm, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    frm.UpdateTimeFrames(true, time);

                    EVRALIX.TrackLogs.InsertCode(31005);
                }
            }

            else if (this.ActiveMdiChild is frmPlot2DVView)
            {
                // For the 2D vertical view one code is logged before the dialog and another after
                // OK.
                EVRALIX.TrackLogs.InsertCode(22005);
                frmPlot2DVView frm = this.ActiveMdiChild as frmPlot2DVView;
                frm_TimeFrame dlg = new frm_TimeFrame(frm, model, frm.TimeFrames, null);
                Utilities.SetControlCenter(frm, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    frm.UpdateTimeFrames(true, time);

                    EVRALIX.TrackLogs.InsertCode(27005);
                }
            }
        }

        /// <summary>
        /// Only turns AutoSize on. UpdateToolLayout sets AutoSize back to false for this strip the
        /// next time it runs.
        /// </summary>
        private void mi_AutoKJ_Click(object sender, EventArgs e)
        {
            toolStripChart.AutoSize = true;
        }

        private void mi_AutoToolStrip_Click(object sender, EventArgs e)
        {
            toolStripCalibVP.AutoSize = true;
        }

        private void lsmiRefreshModelOutput_Click(object sender, EventArgs e)
        {
            EVRALIX.TrackLogs.InsertCode(4003);
            RescanOutput(this.ActiveModel);
        }

        /// <summary>
        /// Rescans the model's output, rebuilds the manager's shared time array and hands it to the
        /// time control starting at index 0. A rescan therefore returns the time position to the
        /// start. The time-step limit report stays enabled only while IsOutputWSReady is true.
        /// </summary>
        public void RescanOutput(EVRALIX.EFDC.Model model)
        {
            if (model == null) return;

            Cursor.Current = Cursors.WaitCursor;
            model.CheckOutput(diag);
            m_manager.UpdateAllTimes();
            this.timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
            this.mnuTimeStepLimitReport.Enabled = model.Results.IsOutputWSReady;
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Render Menu Events

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                EVRALIX.TrackLogs.InsertCode(6010);
                (this.ActiveMdiChild as frmView2D).EditSetting();
            }
        }

        private void tsmiLayout_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                EVRALIX.TrackLogs.InsertCode(6011);
                (this.ActiveMdiChild as frmView2D).ShowLayoutSettings("Plan View files (*.pvw) | *.pvw", false);
            }
        }

        /// <summary>
        /// With a 2D view active, its layout settings open with the true flag. Otherwise, when a
        /// model is loaded, a new 2D view is created and wired to this form's go-to-time,
        /// mouse-mode and time-frame handlers, then shown, and a .pvw settings dialog follows.
        /// </summary>
        private void tsmiLineCalib_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                (this.ActiveMdiChild as frmView2D).ShowLayoutSettings("Plan View files (*.pvw) | *.pvw", true);
                EVRALIX.TrackLogs.InsertCode(6012);
            }
            else if (this.m_manager != null && ActiveModel != null)
            {
                this.ddMouseMode.Image = mnuMouseArrow.Image;
                frmView2D frm = new frmView2D(this, this.m_manager);
                // Calls the new view's time-control check directly, with null sender and args,
                // before the view is shown.
                frm.timeControl1_GlobalCheck(null, null);
                frm.GotoTimeClicked += new EventHandler<EventArgs>(OnGotoTime_Click);
                frm.onActiveMode += new EventHandler(OnMapAction);
                frm.SettingTimeFrameClicked += new EventHandler<EventArgs>(goToTimeStepsToolStripMenuItem_Click);
                frm.StartPosition = FormStartPosition.Manual;
                frm.Show();
                frmSaveLoadSettings dlg = new frmSaveLoadSettings(frm, "Plan View files (*.pvw) | *.pvw", true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    EVRALIX.TrackLogs.InsertCode(25001);
                }
                else
                {
                    // Cancelling the settings dialog closes the view that was just opened, so no
                    // empty view is left behind.
                    frm.Close();
                }
            }
        }
        #endregion

        #region Shortcut Menu Events
        private void ConvertRangeToBlock(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            // The time is captured before the checks, so the warm-start dialog gets the time
            // control value at the moment of the click.
            DateTime now = timeControl1.Value;

            // At least two output times are needed. A null model, missing times or a single time
            // shows an error and stops.
            if (model == null || model.Results.Times == null || model.Results.Times.Length < 2)
            {
                MessageBox.Show("There is no valid model output. Please check the output files and reload.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            EVRALIX.TrackLogs.InsertCode(4004);
            // Demo levels up to 2 pass. Level 3 and above stop here with the demo limits message,
            // after the usage code has already been logged.
            if (Act_Program.DemoLevel > 2)
            {
                MessageBox.Show("This model object is in demo mode.\n Limited from " + Act_Program.DemoLimits + ".");
                return;
            }
            frmCreateWarmStart frm = new frmCreateWarmStart(this, model, now);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog();
        }
        #endregion
    }
}
