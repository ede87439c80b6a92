/*
 * Event handlers and helpers on the main window that drive the 2D plan-view child windows: opening
 * views, switching mouse tools, loading selections and polylines, editing cell values and
 * launching conversion and option dialogs. Most handlers act only when the active MDI child is a
 * frmView2D (some also accept a frmCellMap), cast it, call into it, and then record a numeric code
 * with TrackLogs. Tool buttons and menu items carry their MouseMode value in Tag, and the
 * ToolbarReset overloads clear the checked state across the plan toolbar and the three drop-downs
 * before a new tool is turned on. File-based handlers share one pattern: start in the active
 * model's analysis path or the remembered working folder, save the chosen file's directory back
 * afterwards, and show any exception in a message box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmMain : Form
    {
        #region Methods

        /// <summary>
        /// Treats clipboard text as a model folder path and offers to load it. The clipboard is
        /// cleared once read, and all spaces are removed from the path. Any exception anywhere in
        /// the handler is caught and ignored, so a failed load ends without a message.
        /// </summary>
        private void ChangeMouseModeClick(object sender, EventArgs e)
        {
            try
            {
                var oData = Clipboard.GetData(DataFormats.Text);
                if (oData != null)
                {
                    var fileName = oData.ToString();
                    Clipboard.Clear();
                    fileName = fileName.Replace(@" ", "");

                    var sLine1 = @"Would you like to load the model located here ";
                    var sLine2 = @"?";
                    var sMessage = sLine1 + fileName + sLine2;

                    // frmAutoCloseDialog receives 20 as its last argument; loading goes ahead only
                    // when it returns Yes.
                    if (frmAutoCloseDialog.Show(this, sMessage, @"Load Model Request", 20) == DialogResult.Yes)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        //  Check to see if the model was already loaded
                        var bFoundMatch = false;
                        // The path is matched against each loaded model's WorkPath with both sides
                        // lower-cased. For example, "C:\Runs\Bay" matches "c:\runs\bay", so an
                        // already open model has its output re-read and is not loaded a second
                        // time.
                        foreach (Model model in m_manager.Models)
                        {
                            if (model.WorkPath.ToLower() == fileName.ToLower())
                            {
                                model.CheckOutput(diag);
                                // After the existing model's output is re-checked, the manager's
                                // shared time list is rebuilt and the time control is reset to it
                                // starting at index 0.
                                m_manager.UpdateAllTimes();
                                timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);

                                bFoundMatch = true;
                                break;
                            }
                        }

                        // Only when no loaded model matched is a new Model created, and the path
                        // is stored as the model folder.
                        if (bFoundMatch == false)
                        {
                            LoadModel(new Model(), fileName, false);
                            FolderSettings.ModelFolder = fileName;
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch
            {

            }
        }

        private void UnitConvertClick(object sender, EventArgs e)
        {
            // Opens the unit converter modally, centred on this window. The code is logged after
            // the dialog closes, whatever result it returned.
            var f = new frmUnitConvert();
            Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);

            TrackLogs.InsertCode(41001, "");
        }

        private void ClickCoordinateConvertClick(object sender, EventArgs e)
        {
            var model = (Model)m_manager.ActiveModel;
            // The converter starts with the active model's UTMZ value; with no active model it
            // falls back to 10.
            var f = new frmCoordConvert(model == null ? 10 : model.UTMZ);
            Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);

            TrackLogs.InsertCode(41002, "");
        }

        private void ConvertFileClick(object sender, EventArgs e)
        {
            var model = (Model)m_manager.ActiveModel;
            // Same start-up value as the coordinate converter: the active model's UTMZ, or 10 when
            // no model is active. No code is logged for this dialog.
            var f = new frmCoordConvertFile(model == null ? 10 : model.UTMZ);
            Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);
        }

        private void OptionsClick(object sender, EventArgs e)
        {
            // The options form is given this window. Culture, report refresh and logging below
            // apply only when the user confirms with OK.
            var frmOptions = new frmOptions(this);
            Utilities.SetControlCenter(this, frmOptions);
            if (frmOptions.ShowDialog(this) == DialogResult.OK)
            {
                // maintain project's culture info
                // for some operations culture can default back to parent regions settings
                // when ever you need to make parsing operations with string, dates, numbers etc, make sure that you
                // set the culture info accordingly
                CultureInfo = frmOptions.CultureInfo;

                // in case that the user changed the default settings and the output table for currently selected control is open
                // then refresh it without additional actions
                if (m_activeChildForm != null && m_activeChildForm.Visible)
                    m_activeChildForm.RefreshReport();

                // Logged only on OK, after the culture is copied and any open report is refreshed.
                TrackLogs.InsertCode(39011, "");
            }
        }

        private void View2DHClick(object sender, EventArgs e)
        {
            // A 2D plan view opens only when a manager exists and a model is active; otherwise the
            // click does nothing.
            if (m_manager != null && this.ActiveModel != null)
            {
                // The mouse-mode drop-down icon goes back to the arrow tool, because the new view
                // does not start in a selection mode.
                ddMouseMode.Image = mnuMouseArrow.Image;
                var frm = new frmView2D(this, m_manager);
                // Passes the click on to the new view's time-control handler before it is shown,
                // so it starts in step with the global time setting.
                frm.timeControl1_GlobalCheck(sender, e);

                // Time navigation and map-action events from the view are routed back to this
                // window's handlers. The subscriptions are made before Show so no early event is
                // missed.
                frm.GotoTimeClicked += this.OnGotoTime_Click;
                frm.SettingTimeFrameClicked += this.goToTimeStepsToolStripMenuItem_Click;
                frm.onActiveMode += this.OnMapAction;

                // Use manual start position so form positions are retained
                frm.StartPosition = FormStartPosition.Manual;
                frm.Show();

                TrackLogs.InsertCode(5001, "");
            }
        }

        /// <summary>
        /// Unchecks buttons on a toolbar, but only ToolStripButtons whose Tag converts to an
        /// integer above 0. A button with a null Tag converts to 0 and keeps its state; separators,
        /// labels and other item types are skipped.
        /// </summary>
        private void ToolbarReset(ToolStrip toolStrip)
        {
            foreach (var item in toolStrip.Items)
            {
                if (item is ToolStripButton)
                {
                    var toolStripButton = (ToolStripButton)item;
                    if (Convert.ToInt32(toolStripButton.Tag) > 0)
                    {
                        toolStripButton.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every menu item in a drop-down, then shows the first item's image on the
        /// drop-down button, which returns it to its default icon.
        /// </summary>
        private void ToolbarReset(ToolStripDropDownButton toolStripDropDownButton)
        {
            foreach (var item in toolStripDropDownButton.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    (item as ToolStripMenuItem).Checked = false;
                }
            }

            // With an empty drop-down, indexing item 0 throws; the exception is swallowed and the
            // button keeps its current image.
            try
            {
                toolStripDropDownButton.Image = toolStripDropDownButton.DropDownItems[0].Image;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears only the selection drop-down; the plan toolbar and the other drop-downs are left
        /// as they are.
        /// </summary>
        public void ResetPolyTool()
        {
            ToolbarReset(ddSelection);
        }

        /// <summary>
        /// Enables or disables the vertical-profiles menu entry from outside this partial class.
        /// </summary>
        public void ShowVerticalProfile(bool show)
        {
            mnuVerticalProfiles.Enabled = show;
        }
        public void GeneralStatisticsVolumeButton(bool enable) {
            // Enables or disables the volume statistics menu entry.
            mnuVolume.Enabled = enable;
        }
        /// <summary>
        /// Toggles the layer-control panel of the active view and copies its returned visibility
        /// into the menu check mark, so the two stay in sync.
        /// </summary>
        private void ToggleLayerControl2DHClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;

                mnuLayerControl2D.Checked = frm.ToggleLayerControl();

                TrackLogs.InsertCode(6007, "");
            }
            else if (this.ActiveMdiChild is frmCellMap)
            {
                // For a cell map the full extent is applied before the layer control is toggled.
                // No code is logged for this case.
                var frm = (frmCellMap)this.ActiveMdiChild;

                frm.ViewFullExtent();
                mnuLayerControl2D.Checked = frm.ToggleLayerControl();
            }
        }

        /// <summary>
        /// Zooms the active view or cell map to its full extent; only the 2D view logs a code.
        /// </summary>
        private void ViewFullExtent2DHClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                frm.ViewFullExtent();

                TrackLogs.InsertCode(7005, "");
            }
            else if (this.ActiveMdiChild is frmCellMap)
            {
                var frm = (frmCellMap)this.ActiveMdiChild;
                frm.ViewFullExtent();
            }
        }

        /// <summary>
        /// Returns the active view or cell map to its previous extent; only the 2D view logs a
        /// code.
        /// </summary>
        private void ViewPrevious2DHClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                frm.ViewPrevious();

                TrackLogs.InsertCode(7004, "");
            }
            else if (this.ActiveMdiChild is frmCellMap)
            {
                var frm = (frmCellMap)this.ActiveMdiChild;
                frm.ViewPrevious();
            }
        }

        /// <summary>
        /// Toggles a plan-toolbar tool. The sender's Tag holds the MouseMode value, and its current
        /// Checked state tells whether the click turns the tool on or off. Senders other than a
        /// button or a menu item are ignored.
        /// </summary>
        private void ToggleSelectionTool2DHClick(object sender, EventArgs e)
        {
            int iDisplayType = 0;
            bool bOldState;

            if (sender is ToolStripButton)
            {
                var tsb = (ToolStripButton)sender;
                iDisplayType = Convert.ToInt16(tsb.Tag);
                bOldState = tsb.Checked;

                // Only the toolbar-button path logs 7003; the menu-item path logs nothing here.
                TrackLogs.InsertCode(7003, "");
            }
            else if (sender is ToolStripMenuItem)
            {
                var tmItem = (ToolStripMenuItem)sender;
                iDisplayType = Convert.ToInt16(tmItem.Tag);
                bOldState = tmItem.Checked;
            }
            else
            {
                return;
            }

            // Turning on: every toolbar and drop-down is cleared first so at most one tool appears
            // checked. This also unchecks the sender, which is why its check is set again at the
            // end.
            if (!bOldState)
            {
                ToolbarReset(toolStripPlan);
                this.ToolbarReset(ddMouseMode);
                this.ToolbarReset(ddStatistics);
                this.ToolbarReset(ddSelection);

                // A Tag of 0 or less clears the toolbars but leaves the view's mouse mode as it
                // is. For example, Tag "3" puts the view into (MouseMode)3 and the button ends up
                // checked.
                if (iDisplayType > 0 && this.ActiveMdiChild is frmView2D) // turning on (default is arrow tool)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState((MouseMode)iDisplayType);
                    frm.onActiveMode += this.OnMapAction;

                    TrackLogs.InsertCode(7002, "");
                }
                else if (iDisplayType > 0 && this.ActiveMdiChild is frmCellMap)
                {
                    var frm = (frmCellMap)this.ActiveMdiChild;
                    frm.ChangeMouseModeState((MouseMode)iDisplayType);
                }
            }
            else // turning off
            {
                // Turning off always returns a 2D view to the arrow tool. A cell map is not
                // changed when a tool is turned off.
                if (this.ActiveMdiChild is frmView2D)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState(MouseMode.Arrow);
                    frm.onActiveMode += this.OnMapAction;
                }
            }

            // The check state is flipped last, after the resets above, so the tool that was just
            // turned on keeps its check mark.
            if (sender is ToolStripButton)
            {
                ((ToolStripButton)sender).Checked = !bOldState;
            }

            if (sender is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)sender).Checked = !bOldState;
            }
        }

        /// <summary>
        /// Public form of the four resets done when a tool is turned on, so other code can clear
        /// every 2D tool check at once.
        /// </summary>
        public void ResetToolbars2DH()
        {
            ToolbarReset(toolStripPlan);
            this.ToolbarReset(ddMouseMode);
            this.ToolbarReset(ddStatistics);
            this.ToolbarReset(ddSelection);
        }

        /// <summary>
        /// Handles the mouse-mode drop-down items. Unlike the plan-toolbar handler, it clears the
        /// mouse-mode drop-down itself only after it knows a non-arrow mode is being chosen.
        /// </summary>
        private void ToggleSelectionTool2RClick(object sender, EventArgs e)
        {
            int iDisplayType = 0;
            bool bOldState;
            Image img = null;

            ToolbarReset(toolStripPlan);
            this.ToolbarReset(ddStatistics);
            this.ToolbarReset(ddSelection);

            if (sender is ToolStripButton)
            {
                var tsb = (ToolStripButton)sender;
                iDisplayType = Convert.ToInt16(tsb.Tag);
                bOldState = tsb.Checked;
                img = tsb.Image;
            }
            else if (sender is ToolStripMenuItem)
            {
                var tmItem = (ToolStripMenuItem)sender;
                iDisplayType = Convert.ToInt16(tmItem.Tag);
                bOldState = tmItem.Checked;
                img = tmItem.Image;
            }
            else
            {
                return;
            }

            //  Always turn the arrow tool on
            if (iDisplayType == (int)MouseMode.Arrow)
            {
                ddMouseMode.Image = mnuMouseArrow.Image;
                if (this.ActiveMdiChild is frmView2D)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState(MouseMode.Arrow);
                    frm.onActiveMode += this.OnMapAction;
                }
                return;
            }

            //  Turn on the selected menu item
            if (m_manager.TimeIndex == 0)
            {
                // The reset sets the drop-down to its first item's icon, so the chosen item's icon
                // must be assigned after it.
                ToolbarReset(ddMouseMode);
                ddMouseMode.Image = img;

                if (this.ActiveMdiChild is frmView2D)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState((MouseMode)iDisplayType);
                    frm.onActiveMode += this.OnMapAction;
                }
            }

            if (sender is ToolStripButton)
            {
                ((ToolStripButton)sender).Checked = !bOldState;
            }
            if (sender is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)sender).Checked = !bOldState;
            }
        }

        /// <summary>
        /// Handles the statistics tools: it switches the view's mouse mode like the plan toolbar
        /// and also logs which statistic was picked.
        /// </summary>
        private void ExportStatistics_ClickHandler(object sender, EventArgs e)
        {
            int iDisplayType = 0;
            bool bOldState;
            Image img = null;

            if (sender is ToolStripButton)
            {
                var tsb = (ToolStripButton)sender;
                iDisplayType = Convert.ToInt16(tsb.Tag);
                bOldState = tsb.Checked;
                img = tsb.Image;
            }
            else if (sender is ToolStripMenuItem)
            {
                var tmItem = (ToolStripMenuItem)sender;
                iDisplayType = Convert.ToInt16(tmItem.Tag);
                bOldState = tmItem.Checked;
                img = tmItem.Image;
            }
            else
            {
                return;
            }

            if (!bOldState)
            {
                ToolbarReset(toolStripPlan);
                this.ToolbarReset(ddMouseMode);
                this.ToolbarReset(ddStatistics);
                this.ToolbarReset(ddSelection);

                // Assigned after the resets, because ToolbarReset(ddStatistics) puts back the
                // first item's image.
                ddStatistics.Image = img;

                if (iDisplayType > 0 && this.ActiveMdiChild is frmView2D) // turning on (default is arrow tool)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState((MouseMode)iDisplayType);
                    frm.onActiveMode += this.OnMapAction;
                }
            }
            else // turning off
            {
                // Turning off sets the statistics button to image index 5 and returns the view to
                // the arrow tool.
                ddStatistics.ImageIndex = 5;
                if (this.ActiveMdiChild is frmView2D)
                {
                    var frm = (frmView2D)this.ActiveMdiChild;
                    frm.ChangeMouseModeState(MouseMode.Arrow);
                    frm.onActiveMode += this.OnMapAction;
                }
            }

            if (sender is ToolStripButton)
            {
                ((ToolStripButton)sender).Checked = !bOldState;
            }
            if (sender is ToolStripMenuItem)
            {
                var tMenuItem = (ToolStripMenuItem)sender;
                tMenuItem.Checked = !bOldState;

                // Logging keys on the menu item's display text, including its '&' mnemonic marker,
                // so the cases must match the designer text exactly. Text that matches no case
                // logs nothing, and toolbar buttons are never logged here.
                var sName = tMenuItem.Text;
                
                switch (sName) {
                    case @"&Volume":
                        TrackLogs.InsertCode(11001, "");
                        break;
                    case @"&Average Depth":
                        TrackLogs.InsertCode(11002, "");
                        break;
                    case @"Incre&mental":
                        TrackLogs.InsertCode(11003, "");
                        break;
                    case @"&Area":
                        TrackLogs.InsertCode(11004, "");
                        break;
                    case @"Area-&Weighted":
                        TrackLogs.InsertCode(11005, "");
                        break;
                    case @"&General Displayed cells":
                        TrackLogs.InsertCode(11006, "");
                        break;
                    case @"&Selection":
                        TrackLogs.InsertCode(11007, "");
                        break;
                }
            }
        }

        /// <summary>
        /// Selects cells from a polygon or polyline file. Nothing happens unless a 2D view is
        /// active.
        /// </summary>
        private void SelectByPolyButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                try
                {
                    var dlg = new OpenFileDialog();
                    dlg.Title = @"Select Polygon File (K=0)";
                    dlg.Filter = @"Polygon Files|*.poly|Polyline Files|*.spl";
                    // The dialog starts in the active model's analysis folder, or in the
                    // remembered working folder when no model is active.
                    if (this.ActiveModel != null)
                    {
                        dlg.InitialDirectory = this.ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        var frm = (frmView2D)this.ActiveMdiChild;
                        // The selection is applied first and the selection grid refreshed after,
                        // so the grid shows the new cells. The working folder is saved only after
                        // both succeed.
                        frm.SelectByPolygonFile(dlg.FileName);
                        frm.UpdateSelection2DVGrid();
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                        TrackLogs.InsertCode(11007, "");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Select By Polygon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same flow as polygon selection but limited to .spl polyline files; a different tracking
        /// code is logged.
        /// </summary>
        private void SelectByPolyLineButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                try
                {
                    var dlg = new OpenFileDialog();
                    dlg.Title = @"Select Polyline File (K=1)";
                    dlg.Filter = @"Polyline Files|*.spl";
                    if (this.ActiveModel != null)
                    {
                        dlg.InitialDirectory = this.ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        var frm = (frmView2D)this.ActiveMdiChild;
                        frm.SelectByPolylineFile(dlg.FileName);
                        frm.UpdateSelection2DVGrid();
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                        TrackLogs.InsertCode(11006, "");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Select By Polyline", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Selects cells listed in a text file. Same dialog and folder handling as polygon
        /// selection, but no tracking code is logged.
        /// </summary>
        private void SelectByCellNoButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                try
                {
                    var frmDialog = new OpenFileDialog();

                    frmDialog.Title = @"Select Files %X<=%Y (K=2)";
                    frmDialog.Filter = @"Text File|*.txt";

                    if (this.ActiveModel != null)
                    {
                        frmDialog.InitialDirectory = this.ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        frmDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }

                    if (frmDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        var frm = (frmView2D)this.ActiveMdiChild;
                        frm.SelectByXyzFile(frmDialog.FileName);
                        frm.UpdateSelection2DVGrid();
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(frmDialog.FileName));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Select File %I %J", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clears the view's selection and refreshes the selection grid so it shows the empty
        /// selection.
        /// </summary>
        private void ClearSelectionButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                frm.ClearSelection();
                frm.UpdateSelection2DVGrid();

                TrackLogs.InsertCode(11011, "");
            }
        }

        /// <summary>
        /// Clears the plan toolbar, statistics and selection tools before prompting, so no drawing
        /// or statistics tool stays active while the polylines load. The mouse-mode drop-down is
        /// not cleared.
        /// </summary>
        private void LoadPolylineFileButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                ToolbarReset(toolStripPlan);
                this.ToolbarReset(ddStatistics);
                this.ToolbarReset(ddSelection);

                try
                {
                    var dlg = new OpenFileDialog();
                    dlg.Title = @"Select Polyline File to Load (K=3)";
                    dlg.Filter = @"Polyline files|*.btl";
                    if (this.ActiveModel != null)
                    {
                        dlg.InitialDirectory = this.ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        ((frmView2D)this.ActiveMdiChild).LoadPolylines(dlg.FileName);
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                        TrackLogs.InsertCode(10009, "");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Load Polylines", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clears the same toolbars as loading, then asks the view to save its polylines. The view
        /// handles the file choice itself.
        /// </summary>
        private void SavePolylineFileButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                ToolbarReset(toolStripPlan);
                this.ToolbarReset(ddStatistics);
                this.ToolbarReset(ddSelection);
                ((frmView2D)this.ActiveMdiChild).SavePolylines();

                TrackLogs.InsertCode(10010, "");
            }
        }

        /// <summary>
        /// Enables the seven selection menu entries together only when the active view reports its
        /// poly layer as selected, and disables them all otherwise. If no 2D view is active, the
        /// menu states are left untouched.
        /// </summary>
        private void ToggleHandlersForSelection(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                if (((frmView2D)this.ActiveMdiChild).PolyLayerSelected())
                {
                    this.mnuSelectByPolygonFile.Enabled = true;
                    this.mnuSelectVerticalZone.Enabled = true;
                    this.mnuSelectPolygon.Enabled = true;
                    this.mnuSelectWindCells.Enabled = true;
                    this.mnuSelectByPolylineFile.Enabled = true;

                    this.mnuSelectByCellNumberFile.Enabled = true;

                    this.mnuInvertSelection.Enabled = true;
                }
                else
                {
                    this.mnuSelectByPolygonFile.Enabled = false;
                    this.mnuSelectVerticalZone.Enabled = false;
                    this.mnuSelectPolygon.Enabled = false;
                    this.mnuSelectWindCells.Enabled = false;
                    this.mnuSelectByPolylineFile.Enabled = false;

                    this.mnuSelectByCellNumberFile.Enabled = false;

                    this.mnuInvertSelection.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the cell-select dialog for the active view's selection at the manager's current
        /// time index.
        /// </summary>
        private void CellSelectClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                float[] fIValues = null;
                string sLayerName = string.Empty;

                var frm = (frmView2D)this.ActiveMdiChild;
                var model = frm.ActiveModel;
                Selection selection = frm.Selection;

                // Surface data and the layer name are passed only when the selected layer is an
                // EE_Surface. Otherwise the dialog gets null values and an empty name.
                if (frm.SelectedLayer is EE_Surface)
                {
                    EE_Surface layer = frm.SelectedLayer as EE_Surface;

                    fIValues = layer.Data;
                    sLayerName = layer.Name;
                }

                var f = new frmCellSelect(model, selection, fIValues, sLayerName, m_manager.TimeIndex);
                frm.SetControlCenter(f);
                // The view is redrawn and the selection grid refreshed only when the dialog
                // returns OK.
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    frm.Refresh();
                    frm.UpdateSelection2DVGrid();

                    TrackLogs.InsertCode(11008, "");
                }
            }
        }

        /// <summary>
        /// Inverts the active view's selection. The selection grid is not refreshed here.
        /// </summary>
        private void InvertSelectClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                frm.InvertSelection();

                TrackLogs.InsertCode(11010, "");
            }
        }

        /// <summary>
        /// Opens the cell-property editor for the current selection, seeded with the selected
        /// layer's parameter ID when that layer is an EFDC_Layer. Otherwise the ID is null.
        /// </summary>
        private void EditCellValues2DHClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                var model = frm.ActiveModel;
                Selection selection = frm.Selection;
                object oLayer = frm.SelectedLayer;
                object oParameterID = null;
                if (oLayer is EFDC_Layer)
                {
                    oParameterID = ((EFDC_Layer)oLayer).Parameter.ID;
                }

                var f = new frmSelectOpt(model, selection, oParameterID, this);
                // The view listens for data updates from the editor while it is open, so changes
                // can reach the view before the dialog closes.
                f.OnDataUpdated += frm.CellsPropertiesUpdated;
                Utilities.SetControlCenter(frm, f);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK, sediment beds are rebuilt first when sediment is on, then the view
                    // and grid are refreshed. The manager reloads data last so values that depend
                    // on the edited properties are recomputed.
                    if (model.IsSedimentOn)
                    {
                        model.SedimentBed.UpdateSedimentBeds();
                    }

                    frm.Refresh();
                    frm.UpdateSelection2DVGrid();
                    m_manager.RefreshData(); // reload new values for current and future depend parameter properties
                    TrackLogs.InsertCode(9004, "");
                }
            }
        }
        /// <summary>
        /// Interpolates data into the layer being edited, not the selected layer, and only when
        /// that layer is an EE_Surface. Other layer types are ignored silently.
        /// </summary>
        private void SetIDW2DHClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                EFDCLayerManager layerManager = frm.LayerManager;
                object oLayer = frm.EditingLayer;
                if (oLayer is EE_Surface)
                {
                    var lay = oLayer as EE_Surface;
                    var f = new frmInterpData(lay, layerManager, frm.Selection);
                    Utilities.SetControlCenter(frm, f);
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        // The surface is redrawn before the view refreshes, so the view paints the
                        // new values.
                        lay.ReDraw();
                        frm.Refresh();

                        TrackLogs.InsertCode(9007, "");
                    }
                }
            }
        }

        /// <summary>
        /// Saves the active view's selection to a file.
        /// </summary>
        private void SaveSelectionClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                var frm = (frmView2D)this.ActiveMdiChild;
                Model model = frm.ActiveModel;
                Selection selection = frm.Selection;

                try
                {
                    var dlg = new SaveFileDialog();
                    dlg.Title = @"Save Selection";
                    dlg.Filter = @"EE Selections (*.ees)|*.ees";
                    if (this.ActiveModel != null)
                    {
                        dlg.InitialDirectory = this.ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The extension is forced to .ees whatever the user typed; for example,
                        // "zones.txt" is written as "zones.ees". The working folder is then set to
                        // the directory of the chosen path.
                        frm.Selection.SaveSelection(Path.ChangeExtension(dlg.FileName, @"ees"));
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Select By Polygon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion Methods
    }
}
