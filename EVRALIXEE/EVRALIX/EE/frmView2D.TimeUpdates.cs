/*
 * Handles the time-driven side of the 2D view: it rebuilds time-series frames from INI settings,
 * binds each frame to boundary, wind or atmospheric series data, and moves every time-dependent
 * layer and frame to a time chosen on the time control. UpdateTime is the central path. It turns
 * the chosen DateTime into days since the model's base date, loads water depth and, with
 * morphology on, bed elevation, then sends each layer to an update for its type before one redraw
 * and a frame refresh. While these updates run, m_stateFlag is set so that the time control's
 * scroll handler ignores the scroll events they cause. Whether the view follows the manager's
 * global time or its own cloned time array decides which GotoTime handler the frames call.
 * Place-mode copy and paste of cell values and dragging of the input panel are handled here as
 * well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Summary description for frmView2D.
    /// </summary>
    public partial class frmView2D : Form
    {
        #region Private Methods
        //reads the time frame settings
        private void ReadTimeFrames(IniFile ini, string section)
        {
            // Reads the frame count and returns with nothing changed when it is 0. Otherwise it
            // drops the old frames and builds each new frame from its own sub-section, then pushes
            // all frames to the current time. Any exception ends the load and is reported in diag.
            // Frames already added by then stay in m_frames.
            try
            {

                string key;
                string frameSection;
                // The count defaults to 0 when the entry is absent, so a settings file without
                // frames leaves the existing frames in place.
                int count = ini.ReadInteger(section, HiddenStrings.EEStrings.Get(-1592106431 ^ -1591958425), 0);
                if (count == 0) { return; }
                double time;

                // Old frames are child controls of glControl. They must be detached here, or they
                // would stay drawn over the view with no entry left in m_frames.
                foreach (TimeFrame oldFrame in m_frames)
                {
                    this.glControl.Controls.Remove(oldFrame);
                }
                m_frames.Clear();
                for (int j = 0; j < count; j++)
                {
                    // Each frame starts at time 0. It gets the real current time from the
                    // UpdateTimeFrames call after the loop.
                    TimeFrame frame = new TimeFrame(m_model, 0f);
                    // The key uses j + 1, so sub-sections are numbered from 1. For a count of 3,
                    // keys are built from 1, 2 and 3.
                    key = string.Format(HiddenStrings.EEStrings.Get(1543412711 ^ 1543003553), j + 1);
                    frameSection = (section + HiddenStrings.EEStrings.Get(435681046 ^ 435640242)) + key;
                    frame.ReadIniFile(ini, frameSection);
                    // A SourceID of -1 means no data binding. The frame is still read for its
                    // control settings and added to the list.
                    if (frame.SourceID != -1)
                    {
                        switch (frame.Type)
                        {
                            case FrameType.TimeSeries:
                            case FrameType.OpenBCTS:
                                // For the two time-series frame types, SourceType holds a
                                // BoundaryType value, and that value picks which boundary-group
                                // list is searched by SourceID.
                                BoundaryType bndType = (BoundaryType)frame.SourceType;
                                if (bndType == BoundaryType.South || bndType == BoundaryType.East || bndType == BoundaryType.West || bndType == BoundaryType.North)
                                {
                                    //Get the PSER/BC group
                                    foreach (BoundaryGroup _bndg in m_model.BcGroupLevel)
                                    {
                                        // Only the first group whose ID matches is used, and break
                                        // ends the search. If no group matches, the frame keeps no
                                        // source and no data.
                                        if (_bndg.ID == frame.SourceID)
                                        {
                                            frame.Source = _bndg;
                                            // The group name fills in the frame's ID only when the
                                            // ID read from the file is empty, so a saved custom
                                            // title survives.
                                            if (string.IsNullOrEmpty(frame.ID)) { frame.ID = _bndg.Name; }
                                            //This is a 1's based array, need to translate to zero's based
                                            if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.NPSER)
                                                frame.AssignData(m_model.PSER[_bndg.PrimaryId - 1]);
                                            else
                                                frame.AssignData(null);
                                            break;
                                        }
                                    }
                                }
                                else if (bndType == BoundaryType.Flow)
                                {
                                    //Get the QSER/BC group
                                    foreach (BoundaryGroup _bndg in m_model.BcGroupFlow)
                                    {
                                        if (_bndg.ID == frame.SourceID)
                                        {
                                            frame.Source = _bndg;
                                            if (string.IsNullOrEmpty(frame.ID)) { frame.ID = _bndg.Name; }
                                            // PrimaryId is 1-based. PrimaryId 3 reads QSER[2],
                                            // while 0 or a value above NQSER assigns null data
                                            // instead.
                                            if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.NQSER)
                                                frame.AssignData(m_model.QSER[_bndg.PrimaryId - 1]);
                                            else
                                                frame.AssignData(null);
                                            break;
                                        }
                                    }
                                }
                                else if (bndType == BoundaryType.WR)
                                {
                                    //Get the WASR/BC group
                                    foreach (BoundaryGroup _bndg in m_model.BcGroupWR)
                                    {
                                        if (_bndg.ID == frame.SourceID)
                                        {
                                            // In this branch a group is only taken when its
                                            // PrimaryId is a valid 1-based index into QWRSR.
                                            // Otherwise the loop goes on to later groups with the
                                            // same ID.
                                            if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.NQWRSR)
                                            {
                                                frame.Source = _bndg;
                                                if (string.IsNullOrEmpty(frame.ID)) { frame.ID = _bndg.Name; }
                                                if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.NQWRSR)
                                                    frame.AssignData(m_model.QWRSR[_bndg.PrimaryId - 1]);
                                                else
                                                    frame.AssignData(null);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (bndType == BoundaryType.Struct)
                                {
                                    //hydro struct time series
                                    foreach (BoundaryGroup _bndg in m_model.BcGroupStruct)
                                    {
                                        if (_bndg.ID == frame.SourceID)
                                        {
                                            frame.Source = _bndg;
                                            if (string.IsNullOrEmpty(frame.ID)) { frame.ID = _bndg.Name; }
                                            // Structure series are bounded by the STRSER list
                                            // count rather than by a separate count field.
                                            if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.STRSER.Count)
                                                frame.AssignData(m_model.STRSER[_bndg.PrimaryId - 1]);
                                            else
                                                frame.AssignData(null);
                                            break;
                                        }
                                    }
                                }
                                else if (bndType == BoundaryType.JetPlume)
                                {
                                    //jet
                                    foreach (BoundaryGroup _bndg in m_model.BcGroupJet)
                                    {
                                        if (_bndg.ID == frame.SourceID)
                                        {
                                            frame.Source = _bndg;
                                            if (string.IsNullOrEmpty(frame.ID)) { frame.ID = _bndg.Name; }
                                            // Jet/plume groups look first in QWRSR and then in
                                            // QSER with the same 1-based PrimaryId. When neither
                                            // index fits, AssignData is not called at all, whereas
                                            // the other branches assign null.
                                            if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.QWRSR.Count && m_model.QWRSR.Count > 0)
                                            {
                                                frame.AssignData(m_model.QWRSR[_bndg.PrimaryId - 1]);
                                            }
                                            else if (_bndg.PrimaryId > 0 && _bndg.PrimaryId - 1 < m_model.QSER.Count && m_model.QSER.Count > 0)
                                            {
                                                frame.AssignData(m_model.QSER[_bndg.PrimaryId - 1]);
                                            }
                                            break;
                                        }
                                    }
                                }
                                // This break leaves the switch for both TimeSeries and OpenBCTS
                                // frames.
                                break;
                            case FrameType.WindVector:
                                //wind time series
                                WindDataSeries dss = m_model.WindModule.WSER[frame.SourceID];
                                frame.Source = dss;
                                if (string.IsNullOrEmpty(frame.ID)) { frame.ID = dss.Name; }
                                frame.AssignData(dss);
                                break;
                            case FrameType.ATM:
                                AtmosphericDataSeries adss = m_model.AtmModule.ASER[frame.SourceID];
                                frame.Source = adss;
                                if (string.IsNullOrEmpty(frame.ID)) { frame.ID = adss.Name; }
                                // Atmospheric frames also copy SourceType into the frame's ATM
                                // setting before the data is assigned.
                                frame.ATM = frame.SourceType;
                                frame.AssignData(adss);
                                break;
                        }
                    }
                    // Control-level settings for the frame are read from the same sub-section
                    // after data binding, and then the frame is added.
                    ini.ReadControl(frame, frameSection, HiddenStrings.EEStrings.Get(91990982 ^ 92106146));
                    m_frames.Add(frame);
                }
                var activeModel = (Model)m_manager.ActiveModel;
                // The current time control position, in days since the base date, is pushed to
                // every loaded frame. This also attaches newly created frames to glControl.
                time = timeControl.GetTime(m_model.Timing.DateBase);
                UpdateTimeFrames(true, time);
            }
            catch (Exception exception)
            {
                // The exception text is shown in diag after a looked-up prefix message.
                diag.Text = HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301940093) + exception.Message;
            }
        }
        #endregion

        #region Event Handlers
        //event for saving the layout settings of layers
        public void SaveLayersSettings_Event(Object sender, EventArgs e)
        {
            // Passing false marks a save to ShowLayoutSettings; the load handlers pass true. A
            // usage code is also logged after the dialog.
            this.ShowLayoutSettings(HiddenStrings.EEStrings.Get(-681744763 ^ -681653827), false);
            EVRALIX.TrackLogs.InsertCode(8005, "");
        }

        //public event for loading the layout settings of layers
        public void LoadLayersSettings_Event(Object sender, EventArgs e)
        {
            // Load counterpart of the layer-settings save, using its own looked-up name and true
            // for loading.
            this.ShowLayoutSettings(HiddenStrings.EEStrings.Get(1260025738 ^ 1259985074), true);
            EVRALIX.TrackLogs.InsertCode(8006, "");
        }

        //public event for saving the 2d layout
        public void Save2DLayout_Event(Object sender, EventArgs e)
        {
            // Saves the 2D layout through the same dialog path with a different looked-up name. No
            // usage code is logged here.
            this.ShowLayoutSettings(HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841120817), false);
        }

        //public event for loading the 2d layout
        public void Load2DLayout_Event(Object sender, EventArgs e)
        {
            this.ShowLayoutSettings(HiddenStrings.EEStrings.Get(-1077998522 ^ -1077939108), true);
        }

        //copy cell values for place mode
        public void CopyCellValue(Point3D pt)
        {
            // Picks with the selection tolerance in the first visible, editable surface layer that
            // has a cell under the point. That cell becomes the only selection, and its value is
            // shown in txtInput. When no cell is found, nothing changes.
            Object pMsg = null;
            // m_sel_tol is passed through m_viewer.Distance to give the tolerance GetObjectAt uses
            // for picking.
            float tol = (float)m_viewer.Distance(m_sel_tol);
            foreach (Object o in m_layers)
            {
                if (o is EE_Surface)
                {
                    EE_Surface ly = (EE_Surface)o;
                    if (ly.IsVisible && ly.IsEditable)
                    {
                        pMsg = ly.GetObjectAt(pt, tol);
                        if (pMsg is Cell)
                        {
                            Cell pcell = (Cell)pMsg;

                            // Clear followed by Add leaves exactly this cell selected. The grid's
                            // own selection is cleared too, so only this cell is flagged.
                            m_selection.Clear(false);
                            m_selection.Add(pcell);

                            pcell.Grid.ClearSelection();
                            pcell.IsSelected = true;
                            glControl.Invalidate();

                            // The cell value is formatted with a looked-up format string before it
                            // is placed in the input box.
                            txtInput.Text = ly.GetCellValue(pcell)
                                .ToString(HiddenStrings.EEStrings.Get(116573156 ^ 116559772));
                            statusLabel2.Text = HiddenStrings.EEStrings.Get(~1418312919 ^ -1418689140);
                            EVRALIX.TrackLogs.InsertCode(9003, "");
                            return;
                        }
                    }
                }
            }

        }

        //paste cell values for place mode
        public void PasteCellValue(Point3D pt)
        {
            // Turns the typed number into a pair (gg, vv) chosen by the radio buttons and passes
            // it to UpdateCellValue for every selected cell. With text "2": button1 gives gg 0, vv
            // 2; button2 gives gg 1, vv 2; button3 gives gg 1, vv -2; button4 gives gg 2, vv 0;
            // button5 gives gg 0.5, vv 0.
            Object pMsg = null;
            float tol = (float)m_viewer.Distance(m_sel_tol);
            float vv = 0.0f;
            float gg = 0.0f;
            // If the text does not parse, vv stays 0. Parsing follows the current culture.
            float.TryParse(txtInput.Text, out vv);

            // With no radio button checked, gg stays 0 and vv keeps the typed value, the same as
            // button1.
            if (radioButton1.Checked)
            {
                gg = 0;
            }
            else if (radioButton2.Checked)
            {
                gg = 1;
            }
            else if (radioButton3.Checked)
            {
                gg = 1;
                vv = (-vv);
            }
            else if (radioButton4.Checked)
            {
                gg = vv;
                vv = 0;
            }
            else if (radioButton5.Checked)
            {
                gg = 1.0f / vv;
                vv = 0;
            }

            foreach (Object o in m_layers)
            {
                if (o is EE_Surface)
                {
                    EE_Surface ly = (EE_Surface)o;
                    if (ly.IsVisible && ly.IsEditable)
                    {
                        pMsg = ly.GetObjectAt(pt, tol);
                        if (pMsg is Cell)
                        {
                            Cell pcell = (Cell)pMsg;

                            // The clicked cell replaces the selection only when it is not already
                            // selected. A click inside a multi-cell selection therefore keeps it,
                            // and the value goes to every selected cell.
                            if (!m_selection.Objects.Contains(pMsg))
                            {
                                m_selection.Clear(false);
                                m_selection.Add(pcell);

                                pcell.Grid.ClearSelection();
                                pcell.IsSelected = true;
                            }
                        }

                        // This runs for the first visible, editable surface layer even when no
                        // cell was hit, so the existing selection still receives the value.
                        foreach (Cell plCell in m_selection.Objects)
                        {
                            ly.UpdateCellValue(plCell, gg, vv);
                        }
                        // After the cell values change, the layer's 2D data, the layer collection
                        // data and the view scale are refreshed before redrawing. The return stops
                        // after this first layer.
                        ly.Update2DH(ly.Data);
                        m_layers.UpdateData();

                        AutoScaleView(ly);
                        glControl.Invalidate();
                        statusLabel2.Text = HiddenStrings.EEStrings.Get(2104714646 ^ 2104861530);
                        return;
                    }
                }
            }
        }
        //mouse events for moving panel
        private void PanelCopy_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // m_oldX and m_oldY hold the mouse-down point in panel coordinates. Because the panel
            // moves under the cursor, (m_oldX - e.X) is the movement since the last event. Pressed
            // at X 10 and now at X 14, the panel moves 4 pixels right.
            if (m_MoveCellCopy == true)
            {
                this.pnlInput = (System.Windows.Forms.Panel)sender;
                this.pnlInput.Location = new System.Drawing.Point((this.pnlInput.Location.X - (this.m_oldX - e.X)), (this.pnlInput.Location.Y - (this.m_oldY - e.Y)));
            }
        }
        private void PanelCopy_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the button ends the drag, so later moves leave the panel in place.
            this.m_MoveCellCopy = false;
        }
        private void PanelCopy_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pressing the button starts a drag and records the grab point that
            // PanelCopy_MouseMove measures movement from.
            this.m_MoveCellCopy = true;
            this.m_oldX = e.X;
            this.m_oldY = e.Y;
        }

        /// <summary>
        /// Does nothing at control index 0. Otherwise it recomputes the index from the result times
        /// for the current time, clamps it to the last stored time, and loads water depth and
        /// bottom elevation only when results are ready.
        /// </summary>
        private void UpdateWaterSurfaceAndBed()
        {
            // update the water surface elevations and sediment bed elevations
            // start by getting he time and index values.
            double time = timeControl.GetTime(m_model.Timing.DateBase);
            int index = timeControl.Index;
            if (index > 0)
            {
                // If we have a water surface only simulation then the index will NOT map correctly
                // to grid file time series times. 
                index = m_model.Results.TimeIndex(time, -1);
                // Clamps to the last output. With 50 stored times, an index of 55 becomes 49.
                int idx = index >= m_model.Results.Times.Length
                    ? m_model.Results.Times.Length - 1 : index;
                if (m_model.Results.IsReady)
                {
                    m_model.Results.GetWaterDepth(time, idx);
                    m_model.Results.GetBottomElevation(time, idx);
                }
            }
        }
        #endregion
        /// <summary>
        /// Gives each frame exactly one GotoTime target. Removing before adding prevents double
        /// subscription, and removing a handler that is not attached has no effect. In global mode,
        /// frames reach the main form's handler only when the parent is frmMain.
        /// </summary>
        private void UpdateGotoTimeHandlers()
        {
            foreach (TimeFrame f in this.m_frames)
            {
                if (timeControl.UseGlobal)
                {
                    f.GotoTimeClicked -= TimeFrame_GotoTimeClicked;
                    if (this.m_parent is frmMain)
                        f.GotoTimeClicked += (this.m_parent as frmMain).OnGotoTime_Click;
                }
                else
                {
                    if (this.m_parent is frmMain)
                        f.GotoTimeClicked -= (this.m_parent as frmMain).OnGotoTime_Click;
                    f.GotoTimeClicked += TimeFrame_GotoTimeClicked;
                }
            }
        }

        /// <summary>
        /// Builds a time array from the model result times. In global mode it is set with the
        /// manager's index. In local mode it is cloned at that index and then aligned to the
        /// layers. Frame handlers and the title follow the new mode.
        /// </summary>
        public void timeControl1_GlobalCheck(object sender, EventArgs e)
        {
            TimeArray t = new TimeArray(this.m_parent, m_model.Results.Times, m_model.Timing.DateBase);
            if (timeControl.UseGlobal)
            {
                int idx = m_manager.TimeIndex;
                timeControl.SetTimeArray(m_manager, t, idx);
            }
            else
            {
                int idx = m_manager.TimeIndex;
                timeControl.CloneTimeArray(m_manager, t, idx);
                SyncLayersTime();
            }
            UpdateGotoTimeHandlers();
            UpdateTitle();
        }

        //syncs the layers to the manager times.
        private void SyncLayersTime()
        {
            //if shared, just return, no need for syncing
            if (timeControl.UseGlobal)
                return;

            //Find the first good layer
            for (var i = 0; i < this.layerControl.Layers.Count; i++)
                if (this.layerControl.Layers[i] is LPTLayer || 
                    this.layerControl.Layers[i] is EE_Surface ||
                    this.layerControl.Layers[i] is EE_Vector2D ||
                    this.layerControl.Layers[i] is PropWashMeshLayer)
                {
                    // The first visible, non-fixed layer of the listed types, in layerControl
                    // order, supplies the parameter and class whose time array the control
                    // switches to. Later layers are ignored.
                    EFDC_Layer l = (EFDC_Layer)this.layerControl.Layers[i];
                    if (l != null && l.IsVisible && l.FixedTime == false)
                    {
                        //turn off syncing here so we don't end up in infinite loop!
                        m_stateFlag = true;
                        // The layer takes the control's current index before the array is
                        // replaced, and the new array is positioned at that same index.
                        l.TimeIdx = timeControl.Index;

                        //IsJulian is not auto-updated so that the next frame advance does not look weird.
                        bool isJul = this.timeControl.TimeArray.IsJulian;
                        // The array is built from the layer's own parameter and class option, so
                        // the control steps through that layer's output times.
                        timeControl.SetTimeArray(m_manager, _createTimeArray(l.Parameter.ID, l.ClassOption), l.TimeIdx);
                        this.timeControl.TimeArray.IsJulian = isJul;

                        // Clearing the flag after the swap lets later scroll events drive
                        // UpdateTime again.
                        m_stateFlag = false;
                        break;
                    }
                }
        }
        #region page 2 methods        
        /// <summary>
        /// Scroll events raised while m_stateFlag is set come from this form's own updates and are
        /// ignored. Otherwise the view moves to the control's time as a local update.
        /// </summary>
        public void timeControl1_TimeScroll(object sender, EventArgs e)
        {
            if (m_stateFlag)
            {
                return;
            }

            UpdateTime(false, timeControl.Value, timeControl.Play);
        }
        #endregion
        //updates grids layers
        public void UpdateGridLayers()
        {
            // Clears the display list of every GridLayer so that each one is rebuilt on its next
            // draw.
            for (int i = 0; i < this.m_layers.Count; i++)
            {
                Layer g = (Layer)this.m_layers[i];
                if (g is GridLayer)
                {
                    (g as GridLayer).ClearDisplayList();
                }
            }
        }

        //public event to update watersurface from the time slider control.
        public virtual void UpdateTime(bool global, DateTime timeValue, bool isAnimate)
        {
            // Returns before the form is loaded, and ignores global calls when this view keeps its
            // own time. Time is handled as days since the base date: 2 days 12 hours after it
            // gives d = 2.5.
            int n = 0; //time index

            if (m_IsLoaded == false)
            {
                return;
            }

            // A global update is dropped when the view is in local mode, so a local view keeps its
            // own time.
            if (global && timeControl.UseGlobal == false)
            {
                return;
            }

            try
            {
                double d = timeValue.Subtract(m_model.Timing.DateBase).TotalDays;

                // The manager's tolerance is passed on to ADCP layers for their time matching.
                double t = m_manager.TimeArray.Tolerance;

                // Only global updates are clamped. With result times from 0 to 30, d = 45 becomes
                // 30 and d = -2 becomes 0.
                if (global)
                {
                    // Restrict times to valid range of model.
                    if (m_model.Results.Times != null)
                    {
                        if (d < m_model.Results.Times[0])
                        {
                            d = m_model.Results.Times[0];
                        }
                        else if (d > m_model.Results.Times[m_model.Results.Times.Length - 1])
                        {
                            d = m_model.Results.Times[m_model.Results.Times.Length - 1];
                        }
                    }
                }

                //Refresh the status bar if an object is selected and in edit mode.
                if (m_active_mode == MouseMode.EDIT)
                {
                    if (this.m_parent is frmMain)
                    {
                        (this.m_parent as frmMain).ControlsIC(timeControl.Index, this.layerControl.SelectedLayer, this.m_selection.Objects.Count);
                    }
                    // In edit mode, the parent's controls are refreshed for the current index,
                    // selected layer and selection count, and the editing flag is recomputed.
                    m_editing_mode = IsLayerEditable();
                }

                this.pnlInput.Visible = false;
                Cursor = Cursors.WaitCursor;
                m_viewer.IsAnimate = isAnimate;
                // The flag is cleared again both at the end and in the catch block, so scrolling
                // works after a failed update.
                m_stateFlag = true; //turn off syncing here so we don't end up in infinite loop!

                if (timeControl.UseGlobal)
                    timeControl.SetTime(timeValue);

                // n receives the index into the water-depth output times. Depth is only loaded
                // when n > 0, so the first output time does not trigger a load here.
                m_model.GetTimes(Parameters.WaterDepth, d, out n, false);

                if (m_model.Results.IsOutputWSReady && n > 0)
                {
                    m_model.Results.GetWaterDepth(d, n);
                }

                if (m_model.IsMorphologyOn)
                {
                    // With morphology on, n is overwritten by the bottom-elevation index. Habitat
                    // layers later in the loop then receive that index.
                    m_model.GetTimes(Parameters.Bottom_Elevation, d, out n, false);

                    if (m_model.Results.IsOutputWCReady && n > 0)
                    {
                        m_model.Results.GetBottomElevation(d, n);
                    }
                }

                // Iterate through layers redrawing them.
                for (int i = 0; i < m_layers.Count; i++)
                {
                    // Composite, composite-vector and habitat layers are tested before the general
                    // EFDC_Layer branch. Any of them that is also an EFDC_Layer therefore takes
                    // its own path.
                    Layer layer = (Layer)m_layers[i];
                    if (layer is ADCPLayer)
                    {
                        ((layer as ADCPLayer)).UpdateTime(timeValue, t);
                    }
                    else if (layer is CompositeLayer)
                    {
                        UpdateTime_CompositeLayer(layer as CompositeLayer, d);
                    }
                    else if (layer is CompositeVector)
                    {
                        UpdateTime_CompositeVector(layer as CompositeVector, d);
                    }
                    else if (layer is HabitatLayer)
                    {
                        layer.Time = d;
                        layer.TimeIdx = n;

                        HabitatLayer hl = layer as HabitatLayer;
                        hl.GetData();
                        hl.ReDraw();
                    }
                    else if (layer is EFDC_Layer)
                    {
                        UpdateTime_Layer(layer as EFDC_Layer, d, isAnimate);
                    }
                    else
                    {
                        // Other layer types are skipped entirely, with no bounds check and no
                        // rescale.
                        continue;
                    }

                    // The combined bounds are grown to include each updated layer.
                    this.m_layers.Bounds.Check(layer.Bounds);

                    if (layer is EE_Surface)
                    {
                        AutoScaleView(layer as EE_Surface);
                    }
                }
                // One redraw covers all layers. Frames then receive d, which is clamped in global
                // mode, and the cell info is refreshed last.
                ReDraw();

                //Update all the timeframes
                UpdateTimeFrames(global, d);

                GetCellInfo(true);
                m_stateFlag = false;
                Cursor = Cursors.Default;
                m_parent.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                // On error, the message goes to diag when it exists, and the flag and cursors are
                // reset. Frames are not updated in this case.
                if (diag != null)
                {
                    diag.Text = e.Message;
                }

                m_stateFlag = false;
                m_parent.Cursor = Cursors.Default;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds the output index and time from the composite's own parameter, then applies them to
        /// the base and secondary layers, recursing into nested composites. AssignData then
        /// rebuilds the combined data. The update is skipped when the time matches the last one and
        /// the index is not 0.
        /// </summary>
        private void UpdateTime_CompositeLayer(CompositeLayer cl, double time)
        {
            if (cl.FixedTime == true || cl.IsVisible == false)
                return;
            
            TimeComparer tc = new TimeComparer(this.m_manager.TimeArray.Tolerance);
            int index = 0;
            double curTime = this.m_model.Timing.TBEGIN;
            double[] times = m_model.GetTimes(cl.Parameter.ID, time, out index, false, diag, cl.ClassOption);
            // curTime is taken from the index GetTimes returned, before the range check below can
            // reset that index.
            if (times != null)
                curTime = times[index];

            if (index != 0 && tc.Equals(cl.Time, time))
                return;

            if (times != null)
            {
                // A time outside the output range, within tolerance, resets the index to 0. With
                // times 1 to 10 and a time of 12, the index becomes 0 while curTime keeps the
                // value already read.
                if (tc.Compare(time, times[0]) == -1 || tc.Compare(times[times.Length-1], time) == -1)
                {
                    index = 0;
                }
            }
            //Note index returned is 0's based and not 1's based.      
            if (cl.Level == null)
                cl.Level = 0;

            EFDC_Layer level = cl.BaseLayer;
            // A time outside the base layer model's result span returns early, leaving the
            // secondary layer and AssignData untouched.
            if (time < level.Model.Results.TimeBegin || time > level.Model.Results.TimeEnd)
                return;
            if (level is CompositeLayer)
                UpdateTime_CompositeLayer(level as CompositeLayer, time);
            else
                EFDC_Layers.ChangeViewOptions(level.ID, level.Model, level.Parameter.ID, 
                    curTime, index, level.LayerOption, level.Level, ref level, level.ClassOption,
                    level.StationId, level.BlockTimeId, level.ToxicOption, level.WQOption, level.DOCutoff, level.TimeOption, level.TimeLen, diag);

            level = cl.SecondaryLayer;
            if (time < level.Model.Results.TimeBegin || time > level.Model.Results.TimeEnd)
                return;
            if (level is CompositeLayer)
                UpdateTime_CompositeLayer(level as CompositeLayer, time);
            else
                EFDC_Layers.ChangeViewOptions(level.ID, level.Model, level.Parameter.ID,
                    curTime, index, level.LayerOption, level.Level, ref level, level.ClassOption,
                    level.StationId, level.BlockTimeId, level.ToxicOption, level.WQOption, level.DOCutoff, level.TimeOption, level.TimeLen, diag);
            cl.AssignData();
            cl.IsUserChanged = true;
        }

        /// <summary>
        /// Follows the composite-layer steps but has no result-span checks and no recursion, and
        /// does not set IsUserChanged.
        /// </summary>
        private void UpdateTime_CompositeVector(CompositeVector cl, double time)
        {
            if (cl.FixedTime == true || cl.IsVisible == false)
                return;

            TimeComparer tc = new TimeComparer(this.m_manager.TimeArray.Tolerance);
            int index = 0;
            double curTime = this.m_model.Timing.TBEGIN;
            double[] times = m_model.GetTimes(cl.Parameter.ID, time, out index, false, diag, cl.ClassOption);
            if (times != null)
                curTime = times[index];
            

            if (index != 0 && tc.Equals(cl.Time, time))
                return;

            if (times != null)
            {
                if (tc.Compare(time, times[0]) == -1 || tc.Compare(times[times.Length - 1], time) == -1)
                {
                    index = 0;
                }
            }
            //Note index returned is 0's based and not 1's based.      
            if (cl.Level == null)
                cl.Level = 0;

            EFDC_Layer level = cl.BaseLayer;
            EFDC_Layers.ChangeViewOptions(level.ID, level.Model, level.Parameter.ID,
                curTime, index, level.LayerOption, level.Level, ref level, level.ClassOption,
                level.StationId, level.BlockTimeId, level.ToxicOption, level.WQOption, level.DOCutoff, level.TimeOption, level.TimeLen, diag);

            level = cl.SecondaryLayer;
            EFDC_Layers.ChangeViewOptions(level.ID, level.Model, level.Parameter.ID,
                curTime, index, level.LayerOption, level.Level, ref level, level.ClassOption,
                level.StationId, level.BlockTimeId, level.ToxicOption, level.WQOption, level.DOCutoff, level.TimeOption, level.TimeLen, diag);

            cl.AssignData();
        }

        /// <summary>
        /// The outputs default to index 0 and TBEGIN, and a null, fixed or hidden layer returns
        /// with those values. Prop-wash and ship-track layers get index -1 when the time is off
        /// their series. Prop-wash layers also get -1 when the ship's IsPowerOn returns true. Other
        /// layers use FindTime.
        /// </summary>
        public void GetLayerTimes(EFDC_Layer layer, double time, out int timeIdx, out double curTime)
        {
            double[] _tarr;
            bool offTime = false;
            TimeComparer tc = new TimeComparer(this.m_manager.TimeArray.Tolerance);

            timeIdx = 0;
            curTime = this.m_model.Timing.TBEGIN;

            if (layer == null || layer.FixedTime == true || layer.IsVisible == false)
                return;

            _tarr = m_model.GetTimes(layer.Parameter.ID, time, out timeIdx, false, diag, layer.ClassOption);
            // The NaN test is made on the time cast to float.
            if (_tarr != null && !float.IsNaN((float)time))
            {
                if (layer is PropWashMeshLayer || layer is ShipTrackLayer)
                {
                    // Off time means strictly before the first or after the last stored time. An
                    // empty array never counts as off time.
                    offTime = (_tarr != null && _tarr.Length != 0 && (time < _tarr[0] || time > _tarr[_tarr.Length - 1]));
                    if (offTime == false && layer is PropWashMeshLayer)
                    {
                        // The ship is looked up by the layer's class option.
                        ShipInfo _sh = this.m_model.PropWash.GetShip(layer.ClassOption, true);
                        if (_sh != null)
                            offTime = _sh.IsPowerOn(time);
                    }
                    if (offTime == true)
                    {
                        timeIdx = -1;
                        curTime = this.m_model.Timing.TBEGIN;
                    }
                }
                else
                {
                    timeIdx = m_model.Results.FindTime(_tarr, time);
                }
            }
            if (_tarr != null)
            {
                // Before the drifter start time, LPT layers are held at index 0, the first stored
                // time.
                if(layer is LPTLayer && time < this.m_model.LPTModule.DrifterBeg)
                {
                    timeIdx = 0;
                }

                // An index of -1 or one past the array keeps its value, but curTime falls back to
                // TBEGIN.
                if (timeIdx >= 0 && timeIdx < _tarr.Length)
                {
                    curTime = _tarr[timeIdx];
                }
                else
                {
                    curTime = this.m_model.Timing.TBEGIN;
                }
            }
            else
            {
                curTime = this.m_model.Timing.TBEGIN;
                timeIdx = 0;
            }
            //Note index returned is 0's based and not 1's based.  
            if (!(layer is PropWashMeshLayer) && !(layer is ShipTrackLayer))
            {
                if (timeIdx != 0 && tc.Equals(layer.Time, time))
                    return;
            }
        }

        //updates one layers
        private void UpdateTime_Layer(EFDC_Layer layer, double time, bool isAnimate = false)
        {
            // Fixed-time and hidden layers keep their current data.
            if (layer.FixedTime == true)
                return;

            if (layer.IsVisible == false)
                return;


            int idx = 0;
            double curTime = this.m_model.Timing.TBEGIN;

            // Only these five layer types are moved in time here. Other EFDC layers passed in are
            // left unchanged.
            if (layer is EE_Surface || layer is EE_Vector2D || layer is LPTLayer || layer is PropWashMeshLayer || layer is ShipTrackLayer)
            {
                GetLayerTimes(layer, time, out idx, out curTime);

                if (layer.Level == null)
                    layer.Level = 0;

                EFDC_Layers.ChangeViewOptions(layer.ID, layer.Model, layer.Parameter.ID,
                    curTime, idx,
                    layer.LayerOption, layer.Level, ref layer, layer.ClassOption, layer.StationId, layer.BlockTimeId,
                    layer.ToxicOption, layer.WQOption, layer.DOCutoff, layer.TimeOption, layer.TimeLen, diag, false, isAnimate);

                // The view is rescaled first, so the color ranges below use the current view box
                // and cover only the visible extent.
                AutoScaleView(null);
                if (layer is EE_Surface)
                {
                    Bounds bnds = m_viewer.ViewBox();
                    (layer as EE_Surface).SetViewColorRange(bnds.Min.X, bnds.Min.Y, bnds.Max.X, bnds.Max.Y);
                }
                else if (layer is LPTLayer)
                {
                    Bounds bnds = m_viewer.ViewBox();
                    (layer as LPTLayer).SetViewColorRange(bnds.Min.X, bnds.Min.Y, bnds.Max.X, bnds.Max.Y);
                }

                layer.ReDraw();
                if (layer.ColorBar != null)
                {
                    // After the redraw, the color bar is given the layer's current ramp so the
                    // legend matches the drawn colors.
                    layer.ColorBar.ColorRamp = layer.ColorRamp;
                }
            }
        }

        //event for going to the time of a timeframe.
        private void TimeFrame_GotoTimeClicked(object sender, EventArgs e)
        {
            // The sender carries the target time. A float is days since the active model's base
            // date, so 1.5 means the base date plus 36 hours. A DateTime is used as given, and any
            // other sender is ignored.
            if (sender is float)
            {
                float f = (float)sender;
                // The base date comes from the manager's active model rather than m_model.
                var activeModel = (Model)m_manager.ActiveModel;
                var time = activeModel.Timing.DateBase.AddDays(f);

                timeControl.SetTime(time);
                UpdateTime(true, time, timeControl.Play);
            }
            else if (sender is DateTime)
            {
                var time = (DateTime)sender;
                timeControl.SetTime(time);
                UpdateTime(true, time, timeControl.Play);
            }
        }

        public void UpdateTimeFrames(bool global, double time)
        {
            // global is not read here; every frame gets the same time.
            foreach (TimeFrame t in this.m_frames)
            {
                if (t.IsNewlyCreated)
                {
                    // Visible is saved before AddToParent and restored after, so the frame keeps
                    // the visibility it was read with.
                    bool visible = t.Visible;
                    t.AddToParent(glControl, false);
                    t.Visible = visible;

                    // Form-level handlers are attached once, when the frame is first added.
                    // Clearing IsNewlyCreated keeps later calls from adding the frame or its
                    // handlers again.
                    if (this.GotoTimeClicked != null)
                        t.GotoTimeClicked += this.GotoTimeClicked;
                    if (this.SettingTimeFrameClicked != null)
                        t.SettingTimeFrameClicked += this.SettingTimeFrameClicked;

                    t.IsNewlyCreated = false;
                }
                t.UpdateTime(time);
            }
        }

        /// <summary>
        /// Only detaches the frame from glControl. It stays in m_frames and still receives time
        /// updates.
        /// </summary>
        public void RemoveTimingFrame(TimeFrame frame)
        {
            this.glControl.Controls.Remove(frame);
        }
    }
}
