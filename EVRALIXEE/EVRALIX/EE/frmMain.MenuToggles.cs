/*
 * Handles actions from the main window's menus and toolbars. These load a saved selection into the
 * active 2D view, open 3D views and their saved layouts, and accept a dropped model folder. They
 * also capture open views to image files or to an AVI animation, switch the 2D map's mouse mode,
 * print the model-control report, and build a time-series plot from the selected cells and layer.
 * Most handlers act on ActiveMdiChild and do nothing when it is not the expected view type or when
 * m_manager or ActiveModel is null. A group of Toggle helpers shows or hides fixed sets of menu
 * items and toolbar buttons in one call. Image capture and animation both composite the chosen
 * forms onto one bitmap at their screen positions relative to a capture rectangle, and a usage
 * code is logged through TrackLogs after each action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Linq;
using Sentry;

using EVRALIX;
using EVRALIX.FileFormats;
using EVRALIX.EFDC;
using AviFile;

namespace EVRALIX.EE
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only a 2D view can take a selection file, so any other active child leaves this handler
        /// with nothing done. Loading happens inside the try, so a failure in the dialog, the file
        /// read or the grid refresh is shown to the user instead of propagating.
        /// </summary>
        private void tsmSelectionLoadSelection_Click(object sender, System.EventArgs e)
        {
            // 2D View
            if (this.ActiveMdiChild is frmView2D)
            {
                frmView2D view2d = (frmView2D)this.ActiveMdiChild;
                EVRALIX.EFDC.Model model = view2d.ActiveModel;
                EVRALIX.Selection selection = view2d.Selection;

                try
                {
                    OpenFileDialog opf = new OpenFileDialog();
                    opf.Title = "Open Selection File";
                    opf.Filter = "Selection file (*.sel)|*.sel";
                    // ActiveModel here is the main window's active model, not the view's; when it
                    // is null the dialog opens in the remembered working folder.
                    if (ActiveModel != null)
                    {
                        opf.InitialDirectory = ActiveModel.AnalysisPath;
                    }
                    else
                    {
                        opf.InitialDirectory = FolderSettings.GetWorkingFolder("");
                    }
                    // Cancelling returns before the selection, the grid and the working folder are
                    // touched.
                    if (opf.ShowDialog(this) != DialogResult.OK) { return; }
                    // The view's model is assigned to the selection before LoadSelection runs,
                    // then the 2D grid is refreshed to show what was loaded.
                    view2d.Selection.Model = view2d.ActiveModel;
                    view2d.Selection.LoadSelection(opf.FileName);
                    view2d.UpdateSelection2DVGrid();


                    // Remembers the chosen file's folder, which later dialogs use when no model is
                    // active.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(opf.FileName));
                    TrackLogs.InsertCode(11012, "");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Explorer v.Beta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        /// <summary>
        /// Only a 2D view has an object-property panel to toggle; the visibility the view reports
        /// through the out parameter is not acted on here.
        /// </summary>
        private void tsmPropertyGrid_Click(object sender, System.EventArgs e)
        {
            if (this.ActiveMdiChild is frmView2D)
            {
                frmView2D f2d = this.ActiveMdiChild as frmView2D;
                bool vis;
                f2d.ToggleObjectProperties(out vis);
            }
        }



        /// <summary>
        /// Sets Visible on every listed toolbar button with one flag; Checked and Enabled are left
        /// as they are.
        /// </summary>
        private void ToggleToolbarChecks(bool visible)
        {
            tsbLayers.Visible = visible;
            tbsView.Visible = visible;
            tsbHelp.Visible = visible;
            tsbSelect.Visible = visible;
            tbsWQ.Visible = visible;
            tsbLPT.Visible = visible;
            tbsStat.Visible = visible;
            tsbSelTS.Visible = visible;
            tbsSelLP.Visible = visible;
            tbsPolyTool.Visible = visible;
            tbsExtrusion.Visible = visible;
            tsbCargo.Visible = visible;
            tbsPlugin.Visible = visible;
            tbsSedZlayer.Visible = visible;

        }

        /// <summary>
        /// Shows or hides the listed menu entries together; tsbTS_Ex is toggled here along with the
        /// menu items rather than with the toolbar buttons.
        /// </summary>
        private void ToggleMenuChecks(bool visible)
        {
            tsmLayerControl.Visible = visible;
            tsmView.Visible = visible;
            tsmControlHelp.Visible = visible;
            tsmWindow.Visible = visible;
            tsmSelectModeAux1.Visible = visible;
            tsmSelectionClear.Visible = visible;
            tsmSelectionCFLError.Visible = visible;
            tsmSelectionFlaggedSeg.Visible = visible;
            tsmSelectionUnncessSegs.Visible = visible;
            tsmStatistics.Visible = visible;
            tsbTS_Ex.Visible = visible;
            tsmSelectionPoint.Visible = visible;
            tsmSelectionLP.Visible = visible;
            tsmSelectionLP_Seg.Visible = visible;
            tsmSelectionLP_Seg7.Visible = visible;
            tsmSelectionLP_Track.Visible = visible;
            tsmPolyToolCreateLand.Visible = visible;
        }

        /// <summary>
        /// The Utilities parent menu is set along with its entries and separators, so calling this
        /// with true restores every listed entry as well as the menu itself.
        /// </summary>
        private void ToggleMenuUtilities(bool visible)
        {
            tsmUtilities.Visible = visible;
            tsmUtilInterpGridFile.Visible = visible;
            tsmUtilInterpStNetCdf.Visible = visible;
            tsmUtilVectorRasterize.Visible = visible;
            tsmUtilCombinePsiFiles.Visible = visible;
            tsmUtilsCreateCombinedPsiFiles.Visible = visible;
            tsmUtilCopyEFDCInputs.Visible = visible;
            tsmUtilCopyRasterDendata.Visible = visible;
            tsmUtilCreateBathyGrid.Visible = visible;
            tsmUtilUpdateCvl.Visible = visible;
            tsmUtilImportWASP7.Visible = visible;
            tsmUtilImportWASP6.Visible = visible;
            tsmUtilExportWASP7forSand.Visible = visible;
            tsmUtilSystemDynSer.Visible = visible;
            tsmUtilCheckCutLink.Visible = visible;
            tsmUtilSeparator1.Visible = visible;
            tsmUtilSeparator2.Visible = visible;
        }

        /// <summary>
        /// Same pattern for the import/export menu: the parent, each listed importer and both
        /// separators follow one flag.
        /// </summary>
        private void ToggleMenuImport(bool visible)
        {
            tsmImportorExport.Visible = visible;
            tsmImportGridFileDelft.Visible = visible;
            tsmImportSourcesDelft.Visible = visible;
            tsmImportControlDelft.Visible = visible;
            tsmImportWestraBoundary.Visible = visible;
            tsmImportWESTRAGridFile.Visible = visible;
            tsmImportWESTRACriteria.Visible = visible;
            tsmImportWESTRAMetrics.Visible = visible;
            tsmImportCormix.Visible = visible;
            tsmImportHECResV.Visible = visible;
            tsmImportGLLVTKGrid.Visible = visible;
            tsmImportLSPCAreaCellInfo.Visible = visible;
            tsmImportMonitoring.Visible = visible;
            tsmImportLSPCFlows.Visible = visible;
            tsmImportGSHHS.Visible = visible;
            tsmImportSeparator1.Visible = visible;
            tsmImportSeparator2.Visible = visible;
        }
        /// <summary>
        /// Same pattern for the export menu and its grid, data, plot-format and NetCDF entries.
        /// </summary>
        private void ToggleMenuExport(bool visible)
        {
            tsmExport.Visible = visible;
            tsmExportControlData.Visible = visible;
            tsmExportGrid_GEO.Visible = visible;
            tsmExportGrid_SIMPLE.Visible = visible;
            tsmExportGrid_WAVE.Visible = visible;
            tsmExportGrid_KML.Visible = visible;
            tsmExportInputDT.Visible = visible;
            tsmExportMonitoringPoints.Visible = visible;
            tsmExportTecPLOTHydro.Visible = visible;
            tsmExportTecPlotWQ.Visible = visible;
            tsmExportWASPMonitoring.Visible = visible;
            tsmExportWESTRASubRegion.Visible = visible;
            tsmExportInputLSPC_GEO.Visible = visible;
            tsmExportWASP_bathy.Visible = visible;
            tsmExportNetCDF.Visible = visible;
        }

        /// <summary>
        /// Same pattern for the grid QA tools menu and its sub-grid entries.
        /// </summary>
        private void ToggleMenuGridTools(bool visible)
        {
            tsmTools.Visible = visible;
            tsmToolsQACorrectGrid.Visible = visible;
            tsmToolsQAQCyclicCFL.Visible = visible;
            tsmToolsQASubGridComparison.Visible = visible;
            tsmToolsQASubGridCopyUpstreamMask.Visible = visible;
            tsmToolsQASubGridMathungeDownstreamMask.Visible = visible;
            tsmToolsQASubGridRotateGrid.Visible = visible;
            tsmToolsQASubGridUpdateDownstreamAsCoarse.Visible = visible;
            tsmToolsQASubGridUpdateDownstreamAsFine.Visible = visible;
            tsmToolsQAEditGridBC.Visible = visible;
        }

        /// <summary>
        /// Same pattern for the boundary tools menu.
        /// </summary>
        private void ToggleMenuBoundaryTools(bool visible)
        {
            tsmBoundaries.Visible = visible;
            tsmBoundaryVectorRasterize.Visible = visible;
            tsmBoundaryLateralTranslate.Visible = visible;
            tsmBoundaryQASaveChangeInVolumeBalance.Visible = visible;
            tsmBoundaryQAQCVolumeBalance.Visible = visible;
            tsmBoundaryReformatRemoveMinusOnes.Visible = visible;
            tsmBoundaryTimeSeriesPeriodicAdjust.Visible = visible;

        }

        /// <summary>
        /// Each call creates a new 3D view; nothing happens unless both the manager and an active
        /// model exist.
        /// </summary>
        private void tsmView3D_Click(object sender, System.EventArgs e)
        {
            if (m_manager != null && ActiveModel != null)
            {
                frmView3D view3d = new frmView3D(this, m_manager);
                // The view's time control is given the original sender and event args before the
                // view is shown.
                view3d.timeControl1_GlobalCheck(sender, e);
                // The view's go-to-time and time-frame events are wired to the main window's
                // handlers, so those requests from the 3D view are handled by the main window.
                view3d.GotoTimeClicked += OnGotoTime_Click;
                view3d.SettingTimeFrameClicked += goToTimeStepsToolStripMenuItem_Click;
                view3d.StartPosition = FormStartPosition.Manual;
                view3d.Show();
                // A menu item and a toolbar button log different codes; the early return keeps the
                // menu case from also reaching the button check, and any other sender logs
                // nothing.
                if (sender is ToolStripMenuItem)
                {
                    TrackLogs.InsertCode(119001, "");
                    return;
                }
                if (sender is ToolStripButton)
                {
                    TrackLogs.InsertCode(119002, "");
                }
            }
        }

        /// <summary>
        /// An active 3D view loads the .3dv layout into itself; otherwise a new 3D view is built
        /// and wired the same way as in tsmView3D_Click and the layout is loaded into that view.
        /// </summary>
        private void tsmLoad3DSettings_Click(object sender, System.EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                ((frmView3D)this.ActiveMdiChild).ShowLayoutSettings("3D View files (*.3dv) | *.3dv", true);
            }
            else if (m_manager != null && ActiveModel != null)
            {
                frmView3D view3d = new frmView3D(this, m_manager);
                view3d.timeControl1_GlobalCheck(sender, e);
                view3d.GotoTimeClicked += OnGotoTime_Click;
                view3d.SettingTimeFrameClicked += goToTimeStepsToolStripMenuItem_Click;
                view3d.StartPosition = FormStartPosition.Manual;
                // The new 3D view is shown before the settings are loaded into it (its drawing
                // needs the shown view); it is closed if the settings dialog is cancelled.
                view3d.Show();
                frmSaveLoadSettings settings = new frmSaveLoadSettings(view3d, "3D View files (*.3dv) | *.3dv", true);
                // On OK the new view keeps the loaded layout; on cancel it is closed, so no
                // unconfigured 3D view is left open.
                if (settings.ShowDialog() == DialogResult.OK)
                {
                    TrackLogs.InsertCode(25001, "");
                }
                else
                {
                    view3d.Close();
                }
            }
            // This log call runs on every path, including when neither branch opened or loaded
            // anything.
            TrackLogs.InsertCode(120011, "");
        }

        /// <summary>
        /// Accepting every effect on enter and over lets any drag show a drop cursor; filtering for
        /// files happens only in frmMain_DragDrop.
        /// </summary>
        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void frmMain_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            // Drops that are not files are ignored, and of several dropped paths only the first is
            // used.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files == null || files.Length == 0)
                    return;

                // The success code is logged only when LoadDroppedModel reports a newly loaded
                // model, not when an already open model was rescanned.
                if (LoadDroppedModel(files[0]))
                {
                    TrackLogs.InsertCode(2006, "");
                }
            }
        }

        /// <summary>
        /// Resolves a dropped path to a model folder. The path itself is used when a file with the
        /// first marker name exists inside it. Otherwise its parent directory is used when that
        /// holds a file with the second marker name, and if neither check passes the method returns
        /// false. For example, a file dropped from inside a model folder fails the first check
        /// because a file path has no children, and its parent folder is then tested.
        /// </summary>
        private bool LoadDroppedModel(string path)
        {
            bool loaded = false;
            string folder = path;
            if (!File.Exists(Path.Combine(folder, "TEXT_03")))
            {
                folder = Path.GetDirectoryName(path);
                if (!File.Exists(Path.Combine(folder, "TEXT_04")))
                    return loaded;
            }

            // A model already open for the folder is rescanned for output and the method returns
            // false; only a model not yet open is loaded, added to the recent list and reported as
            // true.
            EVRALIX.EFDC.Model model = m_manager.FindModel(folder);
            if (model != null)
            {
                RescanOutput(model);
            }
            else
            {
                LoadModel(new EVRALIX.EFDC.Model(), folder, false);
                UpdateRecentModels(folder);
                loaded = true;
            }
            return loaded;
        }

        /// <summary>
        /// Composites one animation frame onto a white 32-bit ARGB bitmap the size of bounds. Forms
        /// are drawn from the last list entry to the first, so where forms overlap the first form
        /// ends up on top. Each image is placed at the form's screen position minus the bounds
        /// origin: a form at screen (300,200) with bounds at (100,50) is drawn at (200,150).
        /// </summary>
        private Bitmap CaptureAnimationFrame(Rectangle bounds, List<object> forms, AviOptions options, int frame, bool restoreLayers)
        {
            Bitmap result = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Bitmap formImage;
            Graphics graphics = Graphics.FromImage(result);
            graphics.Clear(Color.White);
            for (int index = forms.Count - 1; index >= 0; index--)
            {
                Form form = (Form)forms[index];
                if (form is frmView2D)
                {
                    frmView2D view2d = form as frmView2D;
                    // On frame 0 only, the shared field is cleared and passed to the view by
                    // reference. It is handed back after the frame is grabbed only when
                    // restoreLayers is set, and all 2D views in the list share this one field.
                    if (frame == 0)
                    {
                        m_aviLayerVisibility2D = null;
                        view2d.AVILayerIsVisible(ref m_aviLayerVisibility2D);
                    }
                    // AVIInitFrame takes the frame number and options before the bitmap is read,
                    // so the view draws that frame's state.
                    view2d.AVIInitFrame(frame, options);
                    formImage = view2d.GetBitmap(false);
                    if (restoreLayers && m_aviLayerVisibility2D != null)
                        view2d.AVILayerIsVisible(ref m_aviLayerVisibility2D);
                }
                else if (form is frmView3D)
                {
                    frmView3D view3d = form as frmView3D;
                    // The 3D path mirrors the 2D one with its own shared field.
                    if (frame == 0)
                    {
                        m_aviLayerVisibility3D = null;
                        view3d.AVILayerIsVisible(ref m_aviLayerVisibility3D);
                    }
                    view3d.AVIInitFrame(frame, options);
                    formImage = view3d.GetBitmap(false);
                    if (restoreLayers && m_aviLayerVisibility3D != null)
                        view3d.AVILayerIsVisible(ref m_aviLayerVisibility3D);
                }
                else if (form is frmPlotEEChart)
                {
                    // Charts are rendered at the form's size; any other form type is grabbed from
                    // its window handle with PrintWindow.
                    formImage = (form as frmPlotEEChart).GetBitmap(form.Width, form.Height);
                }
                else
                {
                    formImage = WinCapture.PrintWindow(form.Handle, form.Width, form.Height);
                }
                Point location = WinCapture.PointToCurrentScreen(form, Point.Empty);
                graphics.DrawImage(formImage, new Point(location.X - bounds.X, location.Y - bounds.Y));
            }
            graphics.Dispose();
            return result;
        }

        private void tsmCaptureWindows_Click(object sender, System.EventArgs e)
        {
            if (m_manager == null || ActiveModel == null)
                return;

            // The capture dialog is created in a using block, so it is disposed after its export
            // file, form list, capture type and rectangle have been read.
            using (frmWinCapt frm = new frmWinCapt(this, (EVRALIX.EFDC.Model)m_manager.ActiveModel, timeControl1.TimeArray, 0, 0d, 0d))
            {
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    string exportFile = frm.ExportFile;
                    string extension = Path.GetExtension(exportFile);
                    // baseName joins the export folder, a marker string and the file name without
                    // extension, and the numbered per-form names below are built from it.
                    string baseName = Path.GetDirectoryName(exportFile) + "TEXT_05" + Path.GetFileNameWithoutExtension(exportFile);
                    List<object> forms = frm.ExportForms;
                    // Waits 250 ms on the UI thread before any window is grabbed.
                    Thread.Sleep(250);
                    // Capture type 1 writes one image per form; any other type composites all
                    // forms into the dialog's rectangle and saves a single file.
                    if (frm.CapType == 1)
                    {
                        int count = 1;
                        Bitmap bitmap = null;
                        string fileName = baseName + extension;
                        foreach (object form in forms)
                        {
                            // With a single form the plain baseName plus extension is used; with
                            // several, each name carries a counter starting at 1, e.g. the second
                            // of three forms gets count 2.
                            if (forms.Count > 1)
                                fileName = baseName + "TEXT_06" + count.ToString() + extension;

                            if (form is frmCellMap)
                                bitmap = (form as frmCellMap).GetBitmap(false);
                            else if (form is frmView2D)
                                bitmap = (form as frmView2D).GetBitmap(false);
                            else if (form is frmView3D)
                                bitmap = (form as frmView3D).GetBitmap(false);
                            else if (form is frmPlotEEChart)
                            {
                                // A chart is rendered at its own size by passing 0,0, and its
                                // FileName is set to the export path.
                                bitmap = (form as frmPlotEEChart).GetBitmap(0, 0);
                                (form as frmPlotEEChart).EFDC_Chart.FileName = exportFile;
                            }
                            else
                                bitmap = WinCapture.PrintWindow((form as Form).Handle, 0, 0);

                            ImageLib.SaveBitmap(bitmap, fileName);
                            count++;
                        }
                    }
                    else
                    {
                        // The composite path mirrors CaptureAnimationFrame, but forms are drawn in
                        // list order, so later forms end up on top where they overlap.
                        Rectangle bounds = new Rectangle(frm.Rect.Location, frm.Rect.Size);
                        Bitmap composite = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Bitmap formImage = null;
                        Graphics graphics = Graphics.FromImage(composite);
                        graphics.Clear(Color.White);
                        foreach (Form form in forms)
                        {
                            if (form is frmView2D)
                                formImage = (form as frmView2D).GetBitmap(false);
                            else if (form is frmView3D)
                                formImage = (form as frmView3D).GetBitmap(false);
                            else if (form is frmPlotEEChart)
                            {
                                formImage = (form as frmPlotEEChart).GetBitmap(form.Width, form.Height);
                                (form as frmPlotEEChart).EFDC_Chart.FileName = exportFile;
                            }
                            else
                                formImage = WinCapture.PrintWindow(form.Handle, form.Width, form.Height);

                            // Vertical-profile and longitudinal-profile plots each log their own
                            // code as they are drawn.
                            if (form is frmPlotVP)
                                TrackLogs.InsertCode(31012, "");
                            else if (form is frmPlotLP)
                                TrackLogs.InsertCode(35012, "");

                            Point location = WinCapture.PointToCurrentScreen(form, Point.Empty);
                            graphics.DrawImage(formImage, new Point(location.X - bounds.X, location.Y - bounds.Y));
                        }
                        ImageLib.SaveBitmap(composite, exportFile);
                        graphics.Dispose();
                    }
                    this.Cursor = Cursors.Default;
                    TrackLogs.InsertCode(25012, "");
                }
                // This code is logged even when the capture dialog is cancelled.
                TrackLogs.InsertCode(38001, "");
            }
        }

        private void tsmCreateAnimation_Click(object sender, System.EventArgs e)
        {
            if (m_manager == null || ActiveModel == null)
                return;

            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            // The animation covers the active model's output times; without times there is nothing
            // to step through and the user is told so.
            double[] times = m_manager.GetTimes(model);
            if (times == null)
            {
                MessageBox.Show("TEXT_07");
                return;
            }
            TrackLogs.InsertCode(38002, "");
            double startTime = times[0];
            double endTime = times[times.Length - 1];
            // The dialog is opened in mode 2 and preloaded with the first and last output times as
            // the default range.
            frmWinCapt frm = new frmWinCapt(this, model, timeControl1.TimeArray, 2, startTime, endTime);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            AviOptions options = frm.AVI;
            TrackLogs.InsertCode(25013, "");
            // The dialog is hidden and pending messages are processed, so it is off the screen
            // before any frame is grabbed.
            frm.Visible = false;
            Application.DoEvents();
            startTime = options.StartTime;
            endTime = options.EndTime;
            // An empty range would give a single frame, so equal start and end times are rejected.
            if (startTime == endTime)
            {
                MessageBox.Show("TEXT_08", "TEXT_09", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // startIndex becomes the last index whose time is at or below startTime, and endIndex
            // the last index at or below endTime, moved up by one while still below the array
            // length. For example, times {0,1,2,3} with start 0.5 and end 2.5 give startIndex 0
            // and endIndex 3.
            int startIndex = 0;
            int endIndex = times.Length;
            for (int index = 0; index < times.Length; index++)
            {
                if (startTime >= times[index])
                    startIndex = index;
                if (endTime >= times[index])
                    endIndex = index;
            }
            if (endIndex < times.Length)
                endIndex++;

            timeControl1.Play = true;
            List<object> forms = frm.ExportForms;
            timeControl1.Index = startIndex;
            int frame = 0;
            // The first frame is grabbed at startIndex with frame 0, which records layer
            // visibility; its bitmap also sets the video stream's frame format in AddVideoStream.
            Bitmap bitmap = CaptureAnimationFrame(frm.Rect, forms, options, frame, false);
            AviManager aviManager = new AviManager(frm.ExportFile, false);
            VideoStream stream = aviManager.AddVideoStream(options.AviCompressed, options.FrameRate, bitmap);
            // The escape flag is cleared before the loop, which then stops when AskToESC returns
            // true or the flag is set.
            Utilities.isEscape = false;
            try
            {
                // Frames advance by TimeSkip from startIndex + 1 up to and including endIndex,
                // each moving the time control to that index before capture.
                for (int timeIndex = startIndex + 1; timeIndex <= endIndex; timeIndex += options.TimeSkip)
                {
                    frame++;
                    timeControl1.Index = timeIndex;
                    // Layer visibility is restored only on the last frame of the loop. For
                    // example, startIndex 0, endIndex 10 and TimeSkip 3 capture at indices 3, 6
                    // and 9, and only 9 + 3 ≥ 10 is true.
                    bitmap = CaptureAnimationFrame(frm.Rect, forms, options, frame, timeIndex + options.TimeSkip >= endIndex);
                    stream.AddFrame(bitmap);
                    bitmap.Dispose();
                    Application.DoEvents();
                    if (Utilities.AskToESC("TEXT_10") || Utilities.isEscape)
                        break;
                }
                timeControl1.Play = false;
                aviManager.Close();
            }
            catch (Exception ex)
            {
                // On an exception the time control stops playing and the AVI file is closed, and
                // the message is written only to the console.
                timeControl1.Play = false;
                bitmap.Dispose();
                aviManager.Close();
                Console.Write(ex.Message);
            }
        }

        /// <summary>
        /// The mode number comes from the sender's Tag; Convert.ToInt16 gives 0 for a null Tag, and
        /// senders other than buttons and menu items are ignored.
        /// </summary>
        private void tsmMouseMode_Click(object sender, System.EventArgs e)
        {
            int mode = 0;
            bool isChecked;
            if (sender is ToolStripButton)
            {
                ToolStripButton button = (ToolStripButton)sender;
                mode = Convert.ToInt16(button.Tag);
                isChecked = button.Checked;
            }
            else if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                mode = Convert.ToInt16(item.Tag);
                isChecked = item.Checked;
            }
            else
            {
                return;
            }

            // Checked is read before it is flipped below. An unchecked sender is being switched
            // on: the three toolbars are reset and a positive mode is applied to an active 2D
            // view, while mode 0 only resets.
            if (!isChecked)
            {
                ToolbarReset(toolStripPlan);
                ToolbarReset(ddMouseMode);
                ToolbarReset(ddSelection);
                if (mode > 0 && this.ActiveMdiChild is frmView2D)
                {
                    frmView2D view2d = (frmView2D)this.ActiveMdiChild;
                    view2d.ChangeMouseModeState((EVRALIX.MouseMode)mode);
                    view2d.onActiveMode += OnMapAction;
                }
            }
            else if (this.ActiveMdiChild is frmView2D)
            {
                frmView2D view2d = (frmView2D)this.ActiveMdiChild;
                view2d.ChangeMouseModeState(EVRALIX.MouseMode.Select);
                view2d.onActiveMode += OnMapAction;
            }

            // The sender's Checked state is inverted here after the view has been updated.
            if (sender is ToolStripButton)
            {
                ((ToolStripButton)sender).Checked = !isChecked;
            }
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                menuItem.Checked = !isChecked;
                // Each menu text logs its own usage code; other texts log nothing.
                switch (menuItem.Text)
                {
                    case "TEXT_11":
                        TrackLogs.InsertCode(10001, "");
                        break;
                    case "TEXT_12":
                        TrackLogs.InsertCode(10002, "");
                        break;
                    case "TEXT_13":
                        TrackLogs.InsertCode(10003, "");
                        break;
                    case "TEXT_14":
                        TrackLogs.InsertCode(10004, "");
                        break;
                    case "TEXT_15":
                        TrackLogs.InsertCode(10005, "");
                        break;
                    case "TEXT_16":
                        TrackLogs.InsertCode(10006, "");
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the three toolbars, then resets the polygon tool on the active child as a 2D
        /// view.
        /// </summary>
        private void tsmPolyToolReset_Click(object sender, System.EventArgs e)
        {
            ToolbarReset(toolStripPlan);
            ToolbarReset(ddMouseMode);
            ToolbarReset(ddSelection);
            ((frmView2D)this.ActiveMdiChild).ResetPolyTool();
        }

        /// <summary>
        /// The report is requested from the first MDI child as a model-control form; any exception,
        /// including a failed cast when that child is another form, is swallowed.
        /// </summary>
        private void tsmPrintReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.MdiChildren == null || this.MdiChildren.Length == 0)
                    return;
                ((frmModelControl)this.MdiChildren[0]).PrintReport();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as tsmPrintReport_Click but opens a print preview.
        /// </summary>
        private void tsmPrintPreview_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.MdiChildren == null || this.MdiChildren.Length == 0)
                    return;
                ((frmModelControl)this.MdiChildren[0]).PrintReportPreview();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a time-series plot for the active model from the selected cells and, when one is
        /// found, a copy of the current visible layer.
        /// </summary>
        private void CreateTimeSeriesPlot(object sender, System.EventArgs e)
        {
                TrackLogs.InsertCode(26001, "");

                EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
                if (model == null)
                    return;

                List<EVRALIX.EFDC.Cell> selectedCells = null;

                EFDC_Layer currentLayer = null;
                object lyr = null;

                if (this.ActiveMdiChild is frmView2D)
                {
                    frmView2D view2d = (frmView2D)this.ActiveMdiChild;
                    // In a 2D view the cells come from the view and the starting layer is its
                    // selected EFDC layer.
                    selectedCells = view2d.SelectedCells();

                    if (view2d.SelectedLayer is EFDC_Layer)
                        currentLayer = (EFDC_Layer)view2d.SelectedLayer;

                    // The first visible, selected surface layer, or LPT layer when the model's LPT
                    // module reports oil, replaces the selected layer and ends the search.
                    foreach (var l in view2d.LayerManager)
                    {
                        if (l is LPTLayer && model.LPTModule.IsOil())
                        {
                            var lptLayer = (LPTLayer)l;
                            if (lptLayer.IsVisible && lptLayer.IsSelected)
                            {
                                currentLayer = lptLayer;
                                break;
                            }

                        }
                        else if (l is EE_Surface)
                        {
                            if (((EE_Surface)l).IsVisible && ((EE_Surface)l).IsSelected)
                            {
                                currentLayer = (EFDC_Layer)l;
                                break;
                            }
                        }

                    }

                    // The layer is kept only when it is visible; for a child that is not a 2D view
                    // lyr stays null and the cells come from the model's saved list.
                    lyr = currentLayer != null && currentLayer.IsVisible ? currentLayer : null;

                }
                else
                {
                    selectedCells = model.ListSelCells;
                }

                // The layer is copied into a new layer of the same kind, with the same ID and
                // settings, and is added only if CheckLayerPermission passes. Composite layers go
                // to VPLayers; composite vectors and plain layers go to TSLayers.
                if (lyr != null && lyr is EFDC_Layer)
                {
                    if (lyr is CompositeLayer)
                    {
                        EFDC.CompositeLayer tsline = new EFDC.CompositeLayer(((EFDC_Layer)lyr).ID);
                        tsline.UpdateSetting(lyr);
                        if (CheckLayerPermission(tsline, false))
                        {
                            model.VPLayers.AddLayer(tsline, true, true);
                        }
                    }
                    else if(lyr is CompositeVector)
                    {
                        EFDC.CompositeVector tsline = new EFDC.CompositeVector(((EFDC_Layer)lyr).ID);
                        tsline.UpdateSetting(lyr);
                        if (CheckLayerPermission(tsline, false))
                        {
                            model.TSLayers.AddLayer(tsline, true, true);
                        }
                    }
                    else
                    {
                        EFDC_Layer tsline = new EFDC_Layer(((EFDC_Layer)lyr).ID);
                        tsline.UpdateSetting(lyr);
                        if (CheckLayerPermission(tsline, false))
                        {
                            model.TSLayers.AddLayer(tsline, true, true);
                        }
                    }
                }

                // The plot form is created before the extraction dialog, so the dialog can set up
                // that plot's chart along with the model's TSLayers and the selected cells.
                frmPlotTS plotTS = new frmPlotTS(this, model, m_manager);
                plotTS.TSPlotType = TimeSeriesPlotType.ExtractResult;
                EFDCChart chart = plotTS.EFDC_Chart;
                frmExtractTS frm = new frmExtractTS(this, m_manager,  model, model.TSLayers, chart, selectedCells, false);
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK) 
                {
                    plotTS.OnToggleJulianDates += this.OnToggleJulianDates;
                    chart.PrePaint += DrawWaterMark;

                    // The cells chosen in the dialog are stored back on the model; the plot uses
                    // them, and so does the next call made from a child that is not a 2D view.
                    model.ListSelCells = frm.ListCell;
                    this.Cursor = Cursors.WaitCursor;

                    plotTS.UpdateSeriesAxis();
                    plotTS.TimeseriesPlot(model.TSLayers, model.ListSelCells, frm.TimeStart, frm.TimeEnd, this.diag, true);
                    // The window is 16 pixels wider than the chart and 120 pixels taller without a
                    // parent, 69 with one.
                    if (plotTS.Parent == null)
                        plotTS.Size = new Size(chart.cWidth + 16, chart.cHeight + 120);
                    else
                        plotTS.Size = new Size(chart.cWidth + 16, chart.cHeight + 69);


                    this.Cursor = Cursors.Default;

                    TrackLogs.InsertCode(26002, "");

                    Utilities.SetControlCenter(this, plotTS);
                    plotTS.Show();
                    plotTS.Activate();
                }
                else
                {
                    // On cancel the unused plot form is closed, and currentLayer is removed from
                    // TSLayers when that list is not empty.
                    plotTS.Close();

                    if (currentLayer != null && model.TSLayers.Count > 0)
                        model.TSLayers.Remove(currentLayer);

                }

                this.Cursor = Cursors.Default;
        }
    }
}
