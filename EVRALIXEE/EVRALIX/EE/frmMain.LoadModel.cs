/*
 * Loads an EFDC model folder into the main window and serves the 3D-view toolbar and menu.
 * LoadModel runs the load in a fixed order. It checks the locale, reads the ASCII inputs and
 * output, reads the configuration file and registers the model with m_manager. It then rebinds the
 * active-model combo box, prepares the working folder, saves recent-folder settings and may report
 * usage. The background-worker handlers update the status bar and register the active model the
 * same way once loading completes. Most remaining handlers act only when the active MDI child is a
 * frmView3D, forward the action to it and record a tracking code chosen by the sender type.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using PelriRio;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
 
using System.Management;
using System.Net.Http;
using Sentry;

namespace EVRALIX.EE
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Load a model  
        /// </summary>
        /// <param name="strFolder"></param>
        public void LoadModel(EVRALIX.EFDC.Model model,string strFolder, bool loadINI=false)
        {
            // The wait cursor is set back to the default near the end of the load, just before the
            // model is selected in the combo box.
            Cursor.Current = Cursors.WaitCursor;
            // Only the current culture's decimal separator is compared. Any other separator just
            // shows a warning, and loading goes on.
            if (!System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals("."))
            {
                MessageBox.Show("Workstation is NOT using the correct Region number decimal separator '.' (full stop) \n Go to Microsoft Windows Control Panel->Clock, Language ,and Region->Region to locate this setting.");
            }
            // The diagnostic object is tied to this form's status strip, label and progress bar,
            // and is handed to LoadASCII and CheckOutput below.
            EVRALIX.EFDC.IODiagnostic iod = new IODiagnostic(statusStrip, statusLabel, statusBar.ProgressBar);
            // The configuration object is built from the model now but read only after the ASCII
            // files load.
            EE_Config config = new EE_Config(model);
            log_frm.ShowForm();
            if (log_frm.Visible) {
                log_frm.BringToFront();
            }

            // WorkPath is set before SetEFDC_GVC and before the existence check, which both use
            // the model as set up here.
            model.WorkPath = strFolder;
            model.SetEFDC_GVC();


            // This check runs before LoadASCII, so a missing folder is reported before any read
            // is tried. The message shows the requested folder, strFolder.
            if (!System.IO.Directory.Exists(model.WorkPath))
            {
                Console.WriteLine(string.Format("The model folder '{0}' does not exist.", strFolder));
                MessageBox.Show(string.Format("The model folder '{0}' does not exist.", strFolder));
                return;
            }
            // LoadASCII runs before CheckOutput, and both run before any configuration or results
            // value is used below.
            model.LoadASCII(strFolder, iod);
            model.CheckOutput(iod);

            // Units come from the form's current unit setting, not from the model folder.
            model.Units = this.m_unit;
           
            Console.WriteLine("Reading Parameters from EFDC.Inp");
            // The file path is the model folder joined with the model's ConfigurationFileName; the
            // console message names EFDC.Inp, but the file actually read is whatever that property
            // holds.
            config.ReadFromFile(Path.Combine(strFolder, model.ConfigurationFileName));

            // Run_Log is read from the same config object after ReadFromFile, so it reflects the
            // file just read.
            model.Run_Log = config.ReadLogReport(model);
            
            // Harmonics are set after the configuration is read; LoadModelComplete repeats this
            // call for the background path.
            EE_Boundary.SetHarmonics(model);

            // Determine if model is new and the layout settings must be reset
            this.IsNewModel(strFolder);
            
            // The model is added to the manager only after IsNewModel has decided whether to clear
            // the layout file.
            m_manager.Add(model);
            SetReferencePoints();
            // The tolerance is half the minimum result time step times 1440, or 1 when no step is
            // known (NaN); for example a minimum step of 0.01 gives 1440 * 0.01 / 2 = 7.2.
            double minTime=model.Results.GetMinTimeStep();
            m_manager.TimeArray.Tolerance = (double.IsNaN(minTime) ? 1 : 1440 * minTime / 2);

            try
            {
                // Setting DataSource to null first forces the combo box to rebind, because
                // assigning the same list object again would not refresh its items.
                cboActiveModels.ComboBox.DataSource = null;
                cboActiveModels.ComboBox.DataSource = m_manager.Models;
            }
            catch
            {
            }
            // The true argument lets ValidateModel show messages; it changes anything only for an
            // activated demo licence.
            ValidateModel(model, true); // Check for demo mode
            // Product name and version are joined with no separator.
            model.EEVersion = Act_Program.ProdName + Act_Program.ProdVersion;
            model.EERelease = Act_Program.ReleaseDate;

            // the  work folder is all admin stuff
            EVRALIX.FolderSettings.ModelFolder = strFolder;
            // The working folder is a fixed subfolder, GlobalConstants.WorkingFolder, inside the
            // model folder. If it cannot be created, a stop message is shown but loading still
            // finishes.
            EVRALIX.FolderSettings.WorkingFolder = Path.Combine(EVRALIX.FolderSettings.ModelFolder, GlobalConstants.WorkingFolder);
            if (!System.IO.Directory.Exists(EVRALIX.FolderSettings.WorkingFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(EVRALIX.FolderSettings.WorkingFolder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, GlobalConstants.AppNameLong, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            // IsNewModel has already compared this folder with the recent-models list as it stood
            // before this call.
            UpdateRecentModels(strFolder);
            ToggleButtons(false);

            // The same model folder is saved under two setting keys, the browser folder and the
            // first recent entry.
            EVRALIX.CommonLib.SaveSetting("EFDCBrowserFolder", EVRALIX.FolderSettings.ModelFolder);
            EVRALIX.CommonLib.SaveSetting("MRU_0", EVRALIX.FolderSettings.ModelFolder);

            Cursor.Current = Cursors.Default;
            // The model is selected only after the combo box has been rebound to m_manager.Models,
            // so it is present in the list.
            cboActiveModels.SelectedItem = model;
            // The time-step limit report menu is enabled only when the model's water-surface
            // output is ready.
            mnuTimeStepLimitReport.Enabled = model.Results.IsOutputWSReady;

            // Usage is reported only when the licence asks for it.
            if (LicInfo.IsReportUsage)
            {
                EVRALIX.TrackLogs.UpdateSession(false);

                // A missing SedORG gives a sediment type of 0, and a GVC model gives an EFDC type
                // of 1, otherwise 0.
                int stype = model.SedORG != null ? model.SedORG.ISEDINT : 0;
                int etype = (model.IsEFDC_GVC ? 1 : 0);

                EVRALIX.TrackLogs.InsertSession(m_lic.GetEmail(), model.RunID, model.Grid.Cells.Count, model.Grid.IC, model.Grid.JC, model.Grid.KC, model.Grid.IGRIDV, Act_Program.DemoLevel, etype, stype);

                // Waves count as on when ISWAVE is greater than zero; the other flags are passed
                // as they stand.
                EVRALIX.TrackLogs.InsertParameters(model.IsSalinityOn, model.IsTemperatureOn, model.IsDyeOn, model.IsShellfishOn, model.IsSedimentOn, model.IsToxicsOn, model.IsWaterQualityOn, model.ISWAVE > 0, model.IsLPTOn);
            }
            Console.WriteLine("Model Loaded");
            // The log form is brought to the front again after the combo box and menus are
            // updated.
            log_frm.BringToFront();

        }

        /// <summary>
        /// Clear the layout settings unless the folder is the most recently opened model
        /// </summary>
        /// <param name="strFolder"></param>
        private void IsNewModel(string strFolder)
        {
            // The model counts as not new only when all three hold: the layout settings file
            // exists, the recent list is not empty, and strFolder equals its last entry. The ==
            // comparison is ordinal and case-sensitive, so "C:\M" and "c:\M" count as different
            // folders.
            bool isNew = true;
            if (File.Exists(EE_Settings.LayoutSettingsFile) && EE_Settings.RecentModels.Models.Count > 0 && strFolder == EE_Settings.RecentModels.Models[EE_Settings.RecentModels.Models.Count - 1])
            {
                isNew = false;
            }
            if (isNew)
            {
                // Clearing LayoutSettingsFile is the only effect of this method; it returns
                // nothing.
                EE_Settings.LayoutSettingsFile = "";
            }
        }

        /// <summary>
        /// Check if analysis is for demo only
        /// </summary>
        /// <param name="model"></param>
        private void ValidateModel( EVRALIX.EFDC.Model model, bool showMsg)
        {
            // Both conditions must hold; otherwise DemoLevel and the demo menu stay as they were.
            if (LicInfo.IsActivated && m_lic.IsFeatDemo())
            {
                // DemoLimits is passed by ref, so DemoVersion can update the program-wide limits
                // along with the returned level.
                Act_Program.DemoLevel = model.DemoVersion(ref Act_Program.DemoLimits, showMsg);
                CheckDemoMenu();
            }

        }
    

        /// <summary>
        /// Update some stats of the download
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_MDS_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The label changes only when UserState is exactly a string. The progress bar value is
            // set on every report.
            if (e.UserState.GetType() == typeof(string))
            {
                string message = (string)e.UserState;
                statusLabel.Text = message;
            }
            statusBar.Value = e.ProgressPercentage;

        }

        /// <summary>
        /// Event Handler method executes when the loading of the model has been completed
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The event handlers</param>
        private void LoadModelComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Queue model (It is important to do this in the parent thread, as it raises cross threading errors)
            EVRALIX.EFDC.Model model = (EVRALIX.EFDC.Model)m_manager.ActiveModel;
            // The active model is read before the result is checked. On cancel or error the label
            // is set and nothing is registered.
            if (e.Cancelled)
            {
                statusLabel.Text = "ModelLoading Cancelled";
                return;
            }
            else if (e.Error != null)
            {
                statusLabel.Text = "Error while loading warning";
                return;
            }
            else
            {
                statusLabel.Text = "ModelLoading Complete";
            }

            // On success, the model is registered with the same steps LoadModel uses: harmonics,
            // manager, reference points, then combo rebinding.
            if (model != null)
            {
                EE_Boundary.SetHarmonics(model);
                m_manager.Add(model);
                SetReferencePoints();
                cboActiveModels.ComboBox.DataSource = null;
                cboActiveModels.ComboBox.DataSource = m_manager.Models;
            }
        }

        /// <summary>
        /// Method work to be done by the background worker when loading a model from disk
        /// </summary>
        /// <param name="sender">The background worker</param>
        /// <param name="e">Event arguments</param>
        private void LoadModel_DoWork(object sender, DoWorkEventArgs e)
        {
        }


        /// <summary>
        /// Copy menu item and button event handler
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event handlers</param>
        private void mnu_Copy_Click(object sender, EventArgs e)
        {
            try
            {
                // Only non-empty text is copied, and the confirmation box repeats the copied text.
                if (!string.IsNullOrEmpty(txtActiveGEOMFile.Text))
                {
                    System.Windows.Forms.Clipboard.SetText(txtActiveGEOMFile.Text);
                    System.Windows.Forms.MessageBox.Show(txtActiveGEOMFile.Text + " copied to clipboard.", EE_Config.ApplicationName(),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Event handler for basic model report button click
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void mn_BasicModelReportClick(object sender, EventArgs e)
        {
            Model model = (Model)m_manager.ActiveModel;

            if (model != null)
            {
                // The tracking code is recorded before the report text is built, so it is logged
                // even if building the report fails.
                EVRALIX.TrackLogs.InsertCode(4006, "");
                string message = Report.ModelReport(model);
                frmReport fr = new frmReport(model.RunID, message, model.RunID);
                // Setting MdiParent makes the report open as a child inside the main window.
                fr.MdiParent = this;
                fr.Show();
            }
        }

        /// <summary>
        /// Event handler for toggle layer control button click
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void jpl_ToggleLayerControlClick(object sender, EventArgs e)
        {
            // Nothing happens unless the active child is a 3D view. The toolbar button's checked
            // state follows the value ToggleLayerControl returns.
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                tb3DLayers.Checked = fm.ToggleLayerControl();

                // Menu items and toolbar buttons record different codes; any other sender records
                // none.
                if (sender is ToolStripMenuItem)
                {
                    EVRALIX.TrackLogs.InsertCode(120008, "");
                }
                else if (sender is ToolStripButton)
                {
                    EVRALIX.TrackLogs.InsertCode(121001, "");
                }

            }
        }

        /// <summary>
        /// Event handler for light source edit button click
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        private void jpl_LightOptionsClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;

                frmLightOptions direlement = new frmLightOptions();
                // The dialog's UpdateLight event is wired to the view before ShowDialog, so any
                // update raised while the modal dialog is open reaches this view.
                direlement.UpdateLight += fm.UpdateLight;
                direlement.ShowDialog();

                if (sender is ToolStripMenuItem)
                {
                    EVRALIX.TrackLogs.InsertCode(120009, "");
                }
                else if (sender is ToolStripButton)
                {
                    EVRALIX.TrackLogs.InsertCode(121003, "");
                }
            }
        }

        /// <summary>
        /// Opens the 3D view's settings editor and records one tracking code, whatever the sender
        /// is.
        /// </summary>
        private void SetViewSettings_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                fm.EditSettings();
                EVRALIX.TrackLogs.InsertCode(121002, "");
            }
        }

        /// <summary>
        /// Starts or stops the rotation about Z on the active 3D view, passing the rotate button's
        /// current checked state.
        /// </summary>
        private void jiM_AnimateRotationZClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                // The stop handler is attached only while none is set, so repeated clicks do not
                // attach it twice.
                if (fm.OnRotationZStop == null)
                {
                    fm.OnRotationZStop += j_AnimateRotationZClick;
                }

                fm.AnimateRotationZ(tb3DRotate.Checked);
                EVRALIX.TrackLogs.InsertCode(121016, "");
            }
        }


        /// <summary>
        /// Runs when the view signals that rotation stopped, and unchecks the rotate button to
        /// match.
        /// </summary>
        private void j_AnimateRotationZClick(object sender, EventArgs e)
        {
            tb3DRotate.Checked = false;
        }

        /// <summary>
        /// Zooms the active 3D view to its full extent; menu items and toolbar buttons record
        /// different codes.
        /// </summary>
        private void jfr_ViewFullExtentClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                fm.ViewFullExtent();
                if (sender is ToolStripMenuItem)
                {
                    EVRALIX.TrackLogs.InsertCode(120002, "");
                }
                else if (sender is ToolStripButton)
                {
                    EVRALIX.TrackLogs.InsertCode(121005, "");
                }
            }
        }

        /// <summary>
        /// Event handler for viewFromSide click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _viewFromSideClick(object sender, EventArgs e)
        {
         
            if (this.ActiveMdiChild is frmView3D)
            {
                // inx stays 0 when the sender is neither a button nor a menu item. Convert.ToInt16
                // turns a string Tag such as "3" into 3.
                int inx = 0;
                if (sender is ToolStripButton)
                {
                    inx = Convert.ToInt16(((ToolStripButton)sender).Tag);

                    // Tags 0 to 4 each record their own code. Any other tag records nothing but is
                    // still passed to ViewSide.
                    switch (inx)
                    {
                        case 0:
                            EVRALIX.TrackLogs.InsertCode(120003, "");
                            break;
                        case 1:
                            EVRALIX.TrackLogs.InsertCode(120004, "");
                            break;
                        case 2:
                            EVRALIX.TrackLogs.InsertCode(120005, "");
                            break;
                        case 3:
                            EVRALIX.TrackLogs.InsertCode(120006, "");
                            break;
                        case 4:
                            EVRALIX.TrackLogs.InsertCode(120007, "");
                            break;
                        default:
                            break;
                    }
                }
                else if (sender is ToolStripMenuItem)
                {
                    inx = Convert.ToInt16(((ToolStripMenuItem)sender).Tag);
                    // Menu items map the same tags 0 to 4 to a separate set of codes.
                    switch (inx)
                    {
                        case 0:
                            EVRALIX.TrackLogs.InsertCode(121006, "");
                            break;
                        case 1:
                            EVRALIX.TrackLogs.InsertCode(121007, "");
                            break;
                        case 2:
                            EVRALIX.TrackLogs.InsertCode(121008, "");
                            break;
                        case 3:
                            EVRALIX.TrackLogs.InsertCode(121009, "");
                            break;
                        case 4:
                            EVRALIX.TrackLogs.InsertCode(121010, "");
                            break;
                        default:
                            break;
                    }
                   
                }


                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                fm.ViewSide(inx);
               
               
            }
        }

        /// <summary>
        /// Clipping applies only to the selected layer of the active 3D view. For example, a
        /// selected surface opens the dialog with one argument and is redrawn if OK is chosen.
        /// </summary>
        private void mnu_ClipSelectedLayer_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                object layer = fm.SelectedLayer;
                if (layer is GridLayer)
                {
                    GridLayer g = (GridLayer)layer;
                    frmClip3D direlement = new frmClip3D(g);
                    if (direlement.ShowDialog() == DialogResult.OK)
                    {
                        // After OK, the layer is redrawn at its current Time and TimeIdx so the
                        // new clip shows at once.
                        g.Update3D(null, g.Time, g.TimeIdx);
                    }
                }
                else if (layer is EE_Volume)
                {
                    EE_Volume v = (EE_Volume)layer;
                    // Volumes pass true as a second constructor argument, which grid and surface
                    // layers do not.
                    frmClip3D direlement = new frmClip3D(v, true);
                    if (direlement.ShowDialog() == DialogResult.OK)
                    {
                        v.Update3D(null, v.Time, v.TimeIdx);
                    }
                }
                else if (layer is EE_Surface)
                {
                    EE_Surface s = (EE_Surface)layer;
                    frmClip3D direlement = new frmClip3D(s);
                    if (direlement.ShowDialog() == DialogResult.OK)
                    {
                        s.Update3D(null, s.Time, s.TimeIdx);
                    }
                }
                else
                {
                    // Any other selected layer, including none, gets only this warning.
                    MessageBox.Show("Currently Clipping is only supported for Grid, Surface and Volume Layers.", "Clip", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void AnimateBlankButton_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                // The button's Tag is passed to the blanking dialog with the active model, and
                // blanking is animated only after OK.
                int inx = Convert.ToInt16(((ToolStripButton)sender).Tag);
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                frmAnimateBlanking direlement = new frmAnimateBlanking(fm, this.ActiveModel, inx);
                if (direlement.ShowDialog() == DialogResult.OK)
                {
                    fm.AnimateBlanking();
                }
            }
        }

        /// <summary>
        /// Event handler for animate flight button clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void AnimateFlightButtonClick(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is frmView3D)
            {
                frmView3D fm = (frmView3D)this.ActiveMdiChild;
                // The dialog starts from the view's stored flight path options.
                frmAnimateFlight orbitForm = new frmAnimateFlight(fm, fm.FlighPathOptions);
                orbitForm.ShowDialog();
               
                // OK updates the layer control and runs the flight; Yes updates it and redraws
                // without animating; any other result changes nothing.
                if (orbitForm.DialogResult == DialogResult.OK)
                {
                    fm.UpdateLayerControl();
                    fm.AnimateFlight();
                }
                else if (orbitForm.DialogResult == DialogResult.Yes)
                {
                    fm.UpdateLayerControl();
                    fm.ReDraw(false);
                }
            }
        }

        /// <summary>
        /// Fixed-size layout: AutoSize is turned off on the strip and on each button so the set
        /// heights stay. Buttons are 36 high inside a 40-high strip with 32 by 32 images.
        /// </summary>
        private void UpdateToolBar(ToolStrip ctrl)
        {
            ctrl.AutoSize = false;
            foreach (var item in ctrl.Items)
            {
                // Only ToolStripButton items are resized; separators and other items keep their
                // own sizes.
                if (item is ToolStripButton)
                {
                    var btn = (ToolStripButton)item;
                    btn.AutoSize = false;
                    btn.Height = 36;
                }
            }
            ctrl.ImageScalingSize = new Size(32, 32);
            ctrl.Height = 40;
        }

        private void SetImage(int imageNo, ToolStripItem btn)
        {
            // The image number becomes the resource name, so 12 looks up
            // "EE_Map.Resources.Icons.12.png".
            Bitmap icon = LoadImage(imageNo.ToString());
            // When no resource matches, the item keeps its current image.
            if (icon != null)
            {
                btn.Image = icon;
            }
        }

        public System.Drawing.Bitmap LoadImage(string name)
        {
            string path = $"EE_Map.Resources.Icons.{name}.png";
            // The resource name must match the embedded name exactly; a missing resource gives a
            // null stream and this method returns null.
            System.IO.Stream stIcon = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(path);

            if (stIcon != null)
            {
                // The stream is left open, as Bitmap needs its source stream for the life of the
                // image.
                return new Bitmap(stIcon);
            }

            return null;
        }

    }
}
