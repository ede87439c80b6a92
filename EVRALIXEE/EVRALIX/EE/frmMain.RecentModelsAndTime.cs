/*
 * Handles menu, toolbar and chart events of the main MDI window. It opens option dialogs for
 * transect and profile charts, predicts tides for selected grid cells, keeps the recent-models
 * menu, and sends time changes to open views. Most handlers read the active model from m_manager
 * and show a modal dialog centered with Utilities.SetControlCenter. They copy the dialog's results
 * back into the model or chart only when it returns OK. EE_Settings.RecentModels.Models stores the
 * recent models oldest first, and the menu built from it shows them newest first.
 */
#pragma warning disable 109

using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Management;

namespace EVRALIX.EE
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Event Handlers

        /// <summary>
        /// The chart comes from the sender: either a chart view setting form's EFDCChart or the
        /// chart itself. The profile dialog starts from the model's LPOpt and IJin and from the
        /// chart's current profile. On OK with at least one profile, its choices go back to both
        /// the model and the chart.
        /// </summary>
        public void ChangeParams2DV(Object sender, EventArgs e)
        {
            EFDCChart dfdc_chart = null;
            if (sender is EVRALIX.frmChartViewSetting) dfdc_chart = ((EVRALIX.frmChartViewSetting)sender).EFDCChart;
            else if (sender is EFDCChart) dfdc_chart = sender as EFDCChart;
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            frmLProfile frm = new frmLProfile(model, m_manager, timeControl1.Index, dfdc_chart, true);
            frm.Text = "Transect Profiles 2DV";
            this.Cursor = Cursors.WaitCursor;

            // iProfile counts from 1 while the dialog's selection counts from 0, so an iProfile of
            // 3 selects index 2.
            frm.SelPrf = dfdc_chart.iProfile - 1;
            frm.setSelectedProfile();
            frm.LPOpt = model.LPOpt;
            frm.IJin = model.IJin;
            //++ It shows the IJ of the grid choosed before.
            EVRALIX.Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK && frm.Profiles != null && frm.Profiles.Count > 0)
            {

                // Writing LPOpt and IJin to both model and chart means a later dialog opened from
                // either one starts from the same settings.
                model.LPOpt = frm.LPOpt;
                model.IJin = frm.IJin;
                dfdc_chart.Profiles = frm.Profiles;
                dfdc_chart.IJin = frm.IJin;
                dfdc_chart.LPOpt = frm.LPOpt;
                dfdc_chart.DrapeFile = frm.Drapfile;
            }
            // The chart repaints whether the dialog was accepted or cancelled.
            dfdc_chart.Invalidate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Chooses an options dialog from the view layer of the chart's current profile. The
        /// branches are grid mask, wind vector, grid, LPT, and a general 2DV properties dialog for
        /// every other parameter. Whichever branch runs, the window's time and profile axes are
        /// refreshed afterwards.
        /// </summary>
        public void ShowPropeties(Object sender, EventArgs e)
        {
            if (!(sender is frmPlotTS)) return;
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            this.Cursor = Cursors.WaitCursor;
            frmPlot2DVView f = (sender as frmPlot2DVView);
            // An iProfile below 1 maps to the first profile. Otherwise it is made 0-based: 0 and 1
            // both give index 0, and 4 gives index 3.
            int pNuM = f.EFDC_Chart.iProfile < 1 ? 0 : f.EFDC_Chart.iProfile - 1;
            ChartProfile prf = f.EFDC_Chart.Profiles[pNuM];
            EFDC_Layer lay = (EFDC_Layer)prf.ViewLayer;
            EVRALIX.EFDC.MaskLayer ql = null;
            if (lay is EVRALIX.EFDC.MaskLayer) ql = ((EVRALIX.EFDC.MaskLayer)prf.ViewLayer);
            // The mask dialog needs both a MaskLayer and the GridMask parameter. A layer that
            // fails either test falls through to the other branches.
            if (ql != null && ql.Parameter.ID == EVRALIX.EFDC.Parameters.GridMask)
            {
                EVRALIX.frmMaskOptions frm = new EVRALIX.frmMaskOptions((EVRALIX.EFDC.MaskLayer)ql);
                EVRALIX.Utilities.SetControlCenter(f, frm);
                // The profile title follows the mask layer's name only when the dialog is accepted
                // and the layer is still visible and still a grid mask.
                if (frm.ShowDialog() == DialogResult.OK && prf != null && lay.IsVisible &&
                    lay.Parameter.ID == EVRALIX.EFDC.Parameters.GridMask)
                {
                    lay = (EVRALIX.EFDC.MaskLayer)ql;
                    prf.Title = ql.Name;
                }
            }
            else if ( lay.Parameter.ID == EFDC.Parameters.WindVector)
            {
                EVRALIX.EFDC.frmVector2DOptions frm = new EVRALIX.EFDC.frmVector2DOptions(prf);
                EVRALIX.Utilities.SetControlCenter(f, frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
            }
            else if (lay.Parameter.ID == EVRALIX.EFDC.Parameters.Grid)
            {
                EVRALIX.EFDC.frmGridOptions_2DV frm = new EVRALIX.EFDC.frmGridOptions_2DV(prf);
                EVRALIX.Utilities.SetControlCenter(f, (Form)frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
            }
            else if (lay.Parameter.ID == EVRALIX.EFDC.Parameters.LPT)
            {
                // The LPT dialog gets the profile's current grid flag. On OK, that flag comes back
                // from isGrid and the title takes the layer name.
                EVRALIX.EFDC.frmLPTOptions frm = new EVRALIX.EFDC.frmLPTOptions((EVRALIX.EFDC.LPTLayer)lay, true, prf.ShowGrid);
                EVRALIX.Utilities.SetControlCenter(f, (Form)frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    prf.Title = lay.Name;
                    prf.ShowGrid = frm.isGrid;
                }
            }
            else
            {
                EVRALIX.EFDC.frm2DVViewPropeties frmc =
                    new EVRALIX.EFDC.frm2DVViewPropeties(prf);
                // Sediment-bed parameters let the user pick a bed layer. The dialog gets the
                // model's KB and the layer's current LayerOption, and the pick is written back on
                // OK.
                if (lay.Parameter.Group == EVRALIX.EFDC.Group.SedimentBed)
                {
                    frmc.SetnudSedLayer(model.KB, lay.LayerOption);
                }
                EVRALIX.Utilities.SetControlCenter(this, frmc);
                if (frmc.ShowDialog(this) == DialogResult.OK)
                {
                    // flag special operation for sediments
                    if (lay.Parameter.Group == EVRALIX.EFDC.Group.SedimentBed)
                    {
                        lay.LayerOption = frmc.GetnudSedLayer();
                    }
                    // A manual color ramp re-applies its own minimum and maximum and resets its
                    // out-of-range colors. This makes the ramp reflect any limits the dialog
                    // changed. Automatic ramps are left alone.
                    if (!prf.ColorRamp.IsAuto)
                    {
                        prf.ColorRamp.SetLimits(prf.ColorRamp.MinValue, prf.ColorRamp.MaxValue);
                        prf.ColorRamp.SetOutOfRangeColors();
                    }
                }
            }
            // Refreshes the window with timeControl1's UseGlobal flag and current value, then
            // redraws the profile axes.
            f.UpdateTime(timeControl1.UseGlobal, timeControl1.Value, false);
            f.UpdateAxis_Profiles(false, false);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The dialog opens only while the window's showLPOpt flag is set. The flag is cleared
        /// before the dialog is shown, so later calls skip it. The chart's profiles are first
        /// rebuilt from LProfiles through GetProfiles, so the dialog starts from the previous
        /// profiles. On OK with at least one layer, the model's LPOpt and IJin and the LProfiles
        /// field are updated.
        /// </summary>
        public void PlotLProfiles(object sender, EventArgs e)
        {
            if (!(sender is frmPlotTS)) return;
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            this.Cursor = Cursors.WaitCursor;
            EVRALIX.frmPlotLP f = (sender as EVRALIX.frmPlotLP);
            if (f.showLPOpt)
            {
                // get the previous profiles for default distance
                f.EFDC_Chart.Profiles = this.GetProfiles(model, LProfiles, false);
                frmLProfile frm = new frmLProfile(model, m_manager, timeControl1.Index, f.EFDC_Chart, false);
                frm.Text = "Transect Profiles LPT";
                this.Cursor = Cursors.WaitCursor;
                // link model's shape files to dialog
                frm.Drapfile = model.DrapeFile;
                frm.LPOpt = model.LPOpt;
                frm.IJin = model.IJin;
                // change the show option flag
                f.showLPOpt = false;
                //++ It shows the IJ of the grid choosed before.
                EVRALIX.Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK && frm.Layers != null && frm.Layers.Count > 0)
                {
                    model.LPOpt = frm.LPOpt;
                    model.IJin = frm.IJin;
                    LProfiles = frm.Profiles;
                }
            }
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Conversion is done entirely by WaterQualityModule; with no active model nothing happens.
        /// </summary>
        private void OnConvert2DVToConcentration(Object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            if (model != null)
            {
                EVRALIX.EFDC.WaterQualityModule.ConvertMassLoadingToConcentration(model);
            }
        }

        /// <summary>
        /// Logs one code when the flux tools dialog opens and a second code only if it is accepted.
        /// </summary>
        private void btnFluxPlume_Click(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            if (model != null)
            {
                EVRALIX.TrackLogs.InsertCode(39003, "");
                frmFluxTools frm = new frmFluxTools(this, model);
                EVRALIX.Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    EVRALIX.TrackLogs.InsertCode(44000, "");
                }
            }
        }

        /// <summary>
        /// The result depends on the active MDI child. A time-series plot with at least one series
        /// opens tidal analysis on its chart. A 2D view opens a co-tidal chart for the active
        /// model. Either window redraws on OK; any other window does nothing.
        /// </summary>
        private void OnAnalyzeTimeSeries(Object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmPlotTS)
            {
                EVRALIX.frmPlotTS f = (EVRALIX.frmPlotTS)this.ActiveMdiChild;
                EFDCChart ch = f.EFDC_Chart;
                if (ch.Series.Count > 0)
                {
                    Form frm = new frmTidalAnalysis(ch);
                    // As in the other calls, the reference form is passed first.
                    EVRALIX.Utilities.SetControlCenter(f, frm);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    { f.Redraw(); return; }
                }
            }
            else if (this.ActiveMdiChild is frmView2D)
            {
                EVRALIX.TrackLogs.InsertCode(6006, "");
                frmView2D f = ((frmView2D)this.ActiveMdiChild);
                EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                frmCoTidalChart frm = new frmCoTidalChart(f, model, null);
                EVRALIX.Utilities.SetControlCenter(f, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    f.ReDraw();
                }
            }
        }

        /// <summary>
        /// Turns each selected grid cell of the 2D view into a tide station, gets harmonics for
        /// them from a dialog, and appends one predicted water-surface series per station to
        /// model.PSER. Selected objects that are not cells are skipped. If no cell is selected the
        /// method returns without a message.
        /// </summary>
        private void OnIntallPredictedTides(Object sender, EventArgs e)
        {
            if (!(this.ActiveMdiChild is frmView2D))
            {
                MessageBox.Show("Please Open Grid Coordinate View and Select some Cell First...",
                    "Sorry", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            EVRALIX.TrackLogs.InsertCode(40002, "");
            frmView2D p = (frmView2D)this.ActiveMdiChild;
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            EVRALIX.Projection proj = new Projection();
            // The projection takes the model's UTM zone before any cell is unprojected, so each
            // station's longitude and latitude depend on that zone.
            proj.Zone = model.UTMZ;

            List<EVRALIX.TideStation> tides = new List<EVRALIX.TideStation>();
            // save the selected cells OM 
            foreach (Object o in p.Selection.Objects)
            {
                if (o is EVRALIX.EFDC.Cell)
                {
                    EVRALIX.EFDC.Cell c = (EVRALIX.EFDC.Cell)o;
                    EVRALIX.TideStation ts = new EVRALIX.TideStation();
                    // A station is named from the cell's column and row; for example, column 12
                    // and row 40 give "Cell(12,40)".
                    ts.Name = string.Format("Cell({0},{1})", c.Col, c.Row);
                    ts.X = c.Xc;
                    ts.Y = c.Yc;
                    proj.Unproject(c.Xc, c.Yc, out ts.Longitude, out ts.Latitude);
                    // Every station covers the model run from TBEGIN for Timing.Length, with a
                    // time step of 60.0.
                    ts.TimeStart = model.Timing.TBEGIN;
                    ts.Duration = model.Timing.Length;
                    ts.TimeStep = 60.0;
                    tides.Add(ts);
                }
            }
            int n = tides.Count;
            if (n == 0) return;
            EVRALIX.frmGetHarmonics frm = new EVRALIX.frmGetHarmonics(tides);
            EVRALIX.Utilities.SetControlCenter(p, frm);
            // Both arrays are passed by ref to each PredictTides call and read right after it by
            // SetData for that station.
            double[] thrs = null, dets = null;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The same zero offset is passed to every station's prediction.
                double offset = 0.0;
                // run predict
                for (int i = 0; i < n; i++)
                {
                    // The constructor argument is computed before this series is added. With 5
                    // series already in PSER, the first new series gets 6 and the next gets 7,
                    // because PSER grows on each pass.
                    EVRALIX.EFDC.WSELDataSeries prediction = new EVRALIX.EFDC.WSELDataSeries(1 + model.PSER.Count);
                    prediction.Name = tides[i].Name;
                    prediction.Longitude = tides[i].Longitude;
                    prediction.Latitude = tides[i].Latitude;
                    prediction.X = tides[i].X;
                    prediction.Y = tides[i].Y;
                    // predict the tides
                    tides[i].PredictTides(model.Timing.DateBase, ref thrs, ref dets, offset);
                    prediction.SetData(thrs, dets);
                    // add tides
                    model.PSER.Add(prediction);
                }
                // Model.Changed runs once, after all stations have been added.
                model.Changed(sender, e);
            }
        }

        /// <summary>
        /// Gives the harmonics dialog an empty station list and, on OK, exports whatever the list
        /// then holds to a text file the user picks. The save dialog opens in the active model's
        /// analysis folder, or in the working folder when no model is active. After a save, the
        /// working folder becomes the file's directory.
        /// </summary>
        private void resetTidePredictionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<TideStation> tides = new List<TideStation>();
            // pass in the harmonic prediction results 
            EVRALIX.frmGetHarmonics frm = new EVRALIX.frmGetHarmonics(tides);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                EVRALIX.TrackLogs.InsertCode(40003, "");
                try
                {
                    // First get the file name
                    SaveFileDialog respond = new SaveFileDialog();
                    respond.Filter = "Text file(*.txt)|*.txt";
                    if (ActiveModel != null) respond.InitialDirectory = ActiveModel.AnalysisPath;
                    else respond.InitialDirectory = FolderSettings.GetWorkingFolder("");

                    if (respond.ShowDialog(this) == DialogResult.OK)
                    {
                     
                        EVRALIX.TidalAnalysis.ExportToFile(tides, respond.FileName);
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(respond.FileName));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the save dialog or the export is shown with its message,
                    // and the method ends.
                    MessageBox.Show(ex.Message, "Unable to Open File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// After an accepted download, the model's control form rebuilds its menu, if the model has
        /// one.
        /// </summary>
        private void OnDownloadData(Object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            if (model != null)
            {
                EVRALIX.TrackLogs.InsertCode(40001, "");
                frmDownloadData f = new frmDownloadData(model);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    frmModelControl c = (frmModelControl)model.Form;
                    if (c != null)
                    {
                        c.UpdateMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Works only for a chart window with at least one series. Each series is cast to
        /// EFDCSeries and collected into a list of ChartSeries. The list goes to the error
        /// statistics dialog together with the chart's DateBase.
        /// </summary>
        private void OnPlotMapStats(Object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmPlotEEChart)
            {
                EVRALIX.TrackLogs.InsertCode(27009, "");
                EVRALIX.frmPlotEEChart f = (EVRALIX.frmPlotEEChart)this.ActiveMdiChild;
                EFDCChart ch = f.EFDC_Chart;
                if (ch.Series.Count >= 1)
                {
                    List<EVRALIX.ChartSeries> lst = new List<EVRALIX.ChartSeries>();
                    foreach (EFDCSeries ts in ch.Series) lst.Add(ts);

                    EVRALIX.frmErrorStats frm = new EVRALIX.frmErrorStats(lst, ch.DateBase);
                    EVRALIX.Utilities.SetControlCenter(f, frm);
                    frm.ShowDialog(this);
                }
            }
        }

        #endregion

        #region RecentModels

        /// <summary>
        /// Any menu item with empty text is hidden as soon as this event reports it.
        /// </summary>
        private void OnCheckDefault(object sender,
        ToolStripItemEventArgs e)
        {
            if (e.Item.Text == "")
            {
                e.Item.Visible = false;
            }
        }

        private void SaveRecentModels(Object sender, EventArgs e) { }

        /// <summary>
        /// Check the input file name
        /// </summary>
        private bool IsDesktop(string str)
        {
            // pattern for drivers
            Regex drvPat = new Regex("[a-zA-Z]:");
            // The first three characters must contain a drive pattern such as "C:". For
            // "D:\Models", the text "D:\" matches.
            if (!drvPat.IsMatch(str.Substring(0, 3)))
            {
                return false;
            }
            // get invalid characters
            string strTheseAreInvalidFileNameChars = new string(Path.GetInvalidPathChars());
            // Extra characters are added to the invalid path set, so the part after the first
            // three characters may not hold a second colon, a forward slash, '?', '*' or '"'.
            strTheseAreInvalidFileNameChars += @":/?*" + "\"";
            // pattern for bad chars
            Regex containsABadCharacter = new Regex("[" + Regex.Escape(strTheseAreInvalidFileNameChars) + "]");
            // check remainder of the file name
            if (containsABadCharacter.IsMatch(str.Substring(3, str.Length - 3)))
            {
                return false;
            }
            // Let Microsoft decide validity (works under regular file systems) 
            DirectoryInfo di = new DirectoryInfo(Path.GetFullPath(str));
            // DirectoryInfo.Exists is false for files, so a path to an existing file also returns
            // false; only an existing directory passes.
            if (!di.Exists)
            {
                return false;
            }
            // str is valid!
            return true;
        }

        /// <summary>
        /// Moves a model path to the end of the recent list, saves the settings, and rebuilds the
        /// menu. An existing entry is removed first, and if the list is full the oldest entry at
        /// index 0 is dropped. A null or empty argument skips the list update, but the settings are
        /// still written and the menu is still rebuilt.
        /// </summary>
        public void UpdateRecentModels(string newest = "")
        {
            // check to add to the list
            if (!string.IsNullOrEmpty(newest))
            {
                int i = EE_Settings.RecentModels.Models.IndexOf(newest);
                if (i >= 0)
                {
                    EE_Settings.RecentModels.Models.RemoveAt(i);
                }
                // With MaxHistory 3 and list [A,B,C]: adding D drops A and gives [B,C,D], while
                // re-adding B gives [A,C] and then [A,C,B] without a drop.
                if(EE_Settings.RecentModels.Models.Count >= EE_Settings.RecentModels.MaxHistory)
                {
                    EE_Settings.RecentModels.Models.RemoveAt(0);
                }
               EE_Settings.RecentModels.Models.Add(newest);
            }
            // save the changes
            EE_Settings.WriteTofile_StreamWriter();
            // rebuild the list
            this.mnuRecentModels.DropDownItems.Clear();
            // The loop walks the list backwards, so the most recently added path appears at the
            // top of the menu. Every item gets the same reopen and copy handlers.
            for (int i = EE_Settings.RecentModels.Models.Count; i > 0; i--)
            {
                ToolStripMenuItem rmdl = new ToolStripMenuItem(EE_Settings.RecentModels.Models[i-1]);
                rmdl.Click += new EventHandler(reOpenModelToolStripMenuItem_Click);
                rmdl.MouseDown += new MouseEventHandler(lblMenuItem_MouseDown_Copy);
                this.mnuRecentModels.DropDownItems.Add(rmdl);
            }
        }

        private void reOpenModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            // An entry only reopens when its folder still holds the master input file, the file
            // the open dialog asks for (nothing writes an EE_Settings.json). Stale entries are
            // silently ignored and stay in the list.
            if (File.Exists(Path.Combine(mi.Text, EVRALIX.EFDC.Constants.FILE_CSC)))
            {
                // If a model with this path is already loaded, its output is rescanned instead,
                // and the recent list is not reordered.
                EVRALIX.TrackLogs.InsertCode(4009, "");
                string name = mi.Text;
                EVRALIX.EFDC.Model dupl = m_manager.FindModel(name);
                if (dupl != null)
                {
                    this.RescanOutput(dupl);
                    return;
                }
                // A fresh model is loaded from the folder, and the entry then moves to the
                // most-recent end of the list.
                this.LoadModel(new EVRALIX.EFDC.Model(), name, false);
                UpdateRecentModels(name);

                EVRALIX.TrackLogs.InsertCode(2003, "");
            }
        }

        #endregion

        #region GUI-Update

        /// <summary>
        /// Sends a time update to every MDI child by its type. A 2D view also refreshes its grid
        /// layers and cell info first. Profile, 2DV and 3D windows get the active model's DateBegin
        /// and the play state of timeControl1. Cell maps only redraw, and model control panes are
        /// left unchanged.
        /// </summary>
        private void OnUpdateTime(Object sender, EventArgs e)
        {
            foreach (Form f in this.MdiChildren)
            {
                if (f is frmModelControl)
                {
                    // just model control pane
                }
                else if (f is frmView2D)
                {
                    EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                    frmView2D fv = (frmView2D)f;
                    fv.UpdateGridLayers();
                    fv.UpdateTime(true, model.Timing.DateBegin, timeControl1.Play);
                    fv.GetCellInfo(true);
                }
                else if (f is frmPlot2DVView)
                {
                    EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                    ((frmPlot2DVView)f).UpdateTime(true, model.Timing.DateBegin, timeControl1.Play);
                }
                else if (f is frmPlotVP)
                {
                    EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                    ((frmPlotVP)f).UpdateTime(true, model.Timing.DateBegin, timeControl1.Play);
                }
                else if (f is frmPlotLP)
                {
                    EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                    ((frmPlotLP)f).UpdateTime(true, model.Timing.DateBegin, timeControl1.Play);
                }
                else if (f is frmView3D)
                {
                    EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                    ((frmView3D)f).UpdateTime(true, model.Timing.DateBegin, timeControl1.Play);
                }
                else if (f is frmCellMap)
                {
                    ((frmCellMap)f).Redraw();
                }
            }
        }

        #endregion

        /// <summary>
        /// Rescans output for the active child's model when that child is a model control pane, and
        /// otherwise for the active model. It then sets the time tolerance, activates the model
        /// chosen in the combo box and reapplies the time options. If any step throws, the
        /// remaining steps are skipped without a message.
        /// </summary>
        private void cbx_ScaleMult_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Form frm = this.ActiveMdiChild;
                if (frm is frmModelControl)
                {
                    this.RescanOutput(((frmModelControl)frm).Model);
                }
                else
                {
                    this.RescanOutput(ActiveModel);
                }
                double tinterv = ActiveModel.Results.GetMinTimeStep();
                // A NaN minimum step gives a tolerance of 1.0; otherwise the tolerance is 1440 ×
                // step / 2. For example, a step of 0.01 gives 7.2.
                m_manager.TimeArray.Tolerance = double.IsNaN(tinterv) ? 1.0 : 1440.0 * tinterv / 2.0;
                EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)cboActiveModels.SelectedItem;
                if (model != null)
                {
                    m_manager.SetActiveModel(model, (object)timeControl1);
                    this.ShowActiveModel(true);
                }
                ChangeTimeOptions(sender, e);
            }
            catch { }
        }

        #region Setting Time

        private void goToTimeStepsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            if (model == null) return;

            EVRALIX.TimeFrame tm = null;
            // A time frame is preselected only when the sender is a MenuItem whose Tag holds a
            // TimeFrame.
            if (sender is MenuItem && ((MenuItem)sender).Tag != null) tm = ((MenuItem)sender).Tag as EVRALIX.TimeFrame;
            // The current time is read relative to DateBase before the dialog opens. After the
            // frames change, the window can return to that same time.
            double curtime = timeControl1.GetTime(model.Timing.DateBase);

            Form f = this.ActiveMdiChild;
            // Each supported window type follows the same pattern: it logs the call, edits that
            // window's TimeFrames in the dialog, and on OK rebuilds its frames around the saved
            // time.
            if (f is frmView2D)
            {
                EVRALIX.TrackLogs.InsertCode(6008, "");
                frmView2D f2d = (frmView2D)f;
                frm_TimeFrame frm = new frm_TimeFrame(f2d, model, f2d.TimeFrames, tm);
                EVRALIX.Utilities.SetControlCenter(f2d, frm);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    f2d.UpdateTimeFrames(true, curtime);
                    EVRALIX.TrackLogs.InsertCode(12001, "");
                    return;
                }
            }
            else if (f is frmView3D)
            {
                EVRALIX.TrackLogs.InsertCode(6008, "");
                frmView3D f3d = (frmView3D)f;
                frm_TimeFrame frm = new frm_TimeFrame(f3d, model, f3d.TimeFrames, tm);
                EVRALIX.Utilities.SetControlCenter(f3d, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    f3d.UpdateTimeFrames(true, curtime);
                    EVRALIX.TrackLogs.InsertCode(12001, "");
                    return;
                }
            }
            else if (f is frmPlotLP)
            {
                EVRALIX.TrackLogs.InsertCode(6008, "");
                frmPlotLP fp = (frmPlotLP)f;
                frm_TimeFrame frm = new frm_TimeFrame(fp, model, fp.TimeFrames, tm);
                EVRALIX.Utilities.SetControlCenter(fp, frm);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    fp.UpdateTimeFrames(true, curtime);
                    EVRALIX.TrackLogs.InsertCode(12001, "");
                    return;
                }
            }
            else if (f is frmPlotVP)
            {
                EVRALIX.TrackLogs.InsertCode(6008, "");
                frmPlotVP fp = (frmPlotVP)f;
                frm_TimeFrame frm = new frm_TimeFrame(fp, model, (fp).TimeFrames, tm);
                EVRALIX.Utilities.SetControlCenter(fp, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    fp.UpdateTimeFrames(true, curtime);
                    EVRALIX.TrackLogs.InsertCode(12001, "");
                    return;
                }
            }
            else if (f is frmPlot2DVView)
            {
                EVRALIX.TrackLogs.InsertCode(6008, "");
                frmPlot2DVView fs = (frmPlot2DVView)f;
                frm_TimeFrame frm = new frm_TimeFrame(fs, model, fs.TimeFrames, tm);
                EVRALIX.Utilities.SetControlCenter(fs, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    (fs).UpdateTimeFrames(true, curtime);
                    EVRALIX.TrackLogs.InsertCode(12001, "");
                }
            }
        }

        /// <summary>
        /// The sender carries the target time. A float counts days after the model's DateBase, so
        /// 1.5 moves 36 hours past it, while a DateTime is used as it is. Any other sender is
        /// ignored. The time control is set before the views are updated.
        /// </summary>
        public void OnGotoTime_Click(Object sender, EventArgs e)
        {
            if (sender is float)
            {
                float d = (float)sender;
                DateTime dt = ((EVRALIX.EFDC.Model)m_manager.ActiveModel).Timing.DateBase.AddDays(d);
                timeControl1.SetTime(dt);
                UpdateTime(dt);
            }
            else if (sender is DateTime)
            {
                DateTime dt = (DateTime)sender;
                timeControl1.SetTime(dt);
                UpdateTime(dt);
            }
        }

        /// <summary>
        /// A chart window's current time is forwarded to its MDI parent, cast to frmMain, through
        /// SetTime.
        /// </summary>
        private void OnTimeChanged(Object sender, EventArgs e)
        {
            if (sender is frmPlotEEChart)
            {
                frmPlotEEChart ch = (frmPlotEEChart)sender;
                ((frmMain)((Form)ch).MdiParent).SetTime(ch.CurTime);
            }
        }

        private void btnSetCurrentTime_Click(Object sender, EventArgs e)
        {
            // The sender is passed on, so a time frame is preselected only when this click comes
            // from a tagged MenuItem.
            goToTimeStepsToolStripMenuItem_Click(sender, e);
        }

        private void btnShowSelected_Click(object sender, EventArgs e)
        {
            // The 2D view is asked to show the selected cells when the item is unchecked and to
            // hide them when it is checked; the item's Checked state itself is not changed here.
            ToolStripMenuItem itm = (ToolStripMenuItem)sender;
            if ((this.ActiveMdiChild is frmView2D))
            {
                ((frmView2D)this.ActiveMdiChild).ShowSelectedCells(!itm.Checked);
                EVRALIX.TrackLogs.InsertCode(11009, "");
            }
        }
        #endregion
    }
}
